/*
 * Collects how returned goods are handled and hands the answer back through read-only properties.
 * The constructor fills the branch list with active branches only, picks a default branch and
 * pre-fills the quantity with the maximum. Choisir is shared by the two credit buttons: it checks
 * the quantity, copies quantity, branch and comment into the properties, then closes. Cancel
 * closes without checking anything. The caller reads ChoixSelectione after the dialog closes;
 * since annuler is the enum's first member, closing the window any other way also leaves annuler.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Retour de marchandise : quantité à retourner, succursale de retour, commentaire, puis créditer ou non.
    public partial class frmBoiteMessage2 : QRibbonForm
    {
        public enum Choix { annuler, crediter, nePasCrediter }
        public Choix ChoixSelectione { get; private set; }
        public decimal ValeurDouble { get; private set; }
        public int IdSuccursale { get; private set; }
        public string Commentaire { get; private set; } = string.Empty;
        private readonly decimal qteMax;

        public frmBoiteMessage2(decimal qteMax, Entites.Produit prod, Entites.Stock stock, int idLigneTransaction, bool qteFixe = false, Entites.Notification notifRetour = null)
        {
            InitializeComponent();
            this.qteMax = qteMax;
            bool an = Langue.IsAnglais();
            var succs = Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut);
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DataSource = succs;
            // The stock's branch is used only when it is among the active branches; otherwise the
            // user's branch is used, so a stock kept in an inactive branch falls back to
            // Auth.IdSuccursale.
            int idSucc = stock != null && succs.Any(s => s.numero == stock.IdSuccursale) ? stock.IdSuccursale : Auth.IdSuccursale;
            // Selecting a value missing from the list is skipped, so the combo keeps the item the
            // binding chose on its own.
            if (succs.Any(s => s.numero == idSucc)) cmbSuccursale.SelectedValue = idSucc;
            // Up to four decimals with no trailing zeros, so a maximum of 2.5000 shows as "2.5".
            txtQuantite.Text = qteMax.ToString("0.####");
            txtQuantite.ReadOnly = qteFixe;
            string produit = prod != null ? prod.numero + " - " + prod.descriptionFr : string.Empty;
            lblMessage.Text = an ? string.Format("Return of {0}. Maximum quantity: {1:0.####}. Do you want to credit the customer?", produit, qteMax)
                                 : string.Format("Retour de {0}. Quantité maximale : {1:0.####}. Voulez-vous créditer le client ?", produit, qteMax);
            if (an)
            {
                Text = "Return"; lblQuantite.Text = "Quantity"; lblSuccursale.Text = "Branch"; lblCommentaire.Text = "Comment";
                btnCrediter.Text = "Credit"; btnNePasCrediter.Text = "Do not credit"; btnAnnuler.Text = "Cancel";
            }
        }

        private void Choisir(Choix choix)
        {
            decimal qte = Methodes.champDecimal(txtQuantite.Text.Trim());
            // The quantity must lie in (0, qteMax]: with a maximum of 3, "0" and "3.5" are
            // rejected, "3" and "0.25" pass.
            if (qte <= 0 || qte > qteMax)
            {
                MessageBox.Show(Langue.IsAnglais() ? "Invalid quantity" : "Quantité invalide", "Attention");
                return;
            }
            ValeurDouble = qte;
            // With an empty branch list, SelectedValue is null and Convert.ToInt32 turns it into
            // 0.
            IdSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
            Commentaire = txtCommentaire.Text.Trim();
            ChoixSelectione = choix;
            Close();
        }

        private void btnCrediter_Click(object sender, EventArgs e) => Choisir(Choix.crediter);
        private void btnNePasCrediter_Click(object sender, EventArgs e) => Choisir(Choix.nePasCrediter);
        /// <summary>
        /// Cancelling skips the quantity check, so the other properties keep their defaults.
        /// </summary>
        private void btnAnnuler_Click(object sender, EventArgs e) { ChoixSelectione = Choix.annuler; Close(); }
    }
}
