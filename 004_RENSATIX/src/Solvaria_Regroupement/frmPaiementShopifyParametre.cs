/*
 * Lets the user pick the payable, bank and commission ledger accounts and enter a commission
 * percentage, then writes them to the shared parametre record. The constructor loads that record
 * once and shows each account through Afficher, which keeps the account id in the text box Tag.
 * The search buttons only change those boxes. The save button copies the Tags and the percentage
 * back into parametre and calls Update, so Cancel leaves the record untouched.
 */
using System;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;

namespace RENSATIX.Solvaria_Regroupement
{
    // Comptes des paiements Shopify aux marchands : à payer, banque, commission, et pourcentage de commission.
    public partial class frmPaiementShopifyParametre : QRibbonForm
    {
        private readonly ParametreSolvaria parametre;

        public frmPaiementShopifyParametre()
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = "Shopify payments - Settings"; lblCompteAPayer.Text = "Payable account"; lblCompteBancaire.Text = "Bank account";
                lblCompteCommission.Text = "Commission account"; lblCommission.Text = "Commission (%)"; btnEnregistrer.Text = "Save"; btnAnnuler.Text = "Cancel";
            }
            parametre = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetParametre(null, null, true);
            Afficher(txtCompteAPayer, parametre.IdCompteAPayer);
            Afficher(txtCompteBancaire, parametre.IdCompteBancaire);
            Afficher(txtCompteCommission, parametre.IdCompteCommission);
            // The percentage is stored as a fraction and shown times 100 with at most two
            // decimals, so 0.025 shows as 2.5; a null value shows an empty box.
            txtCommission.Text = parametre.PourcentageCommission.HasValue ? (parametre.PourcentageCommission.Value * 100).ToString("0.##") : string.Empty;
        }

        private static void Afficher(System.Windows.Forms.TextBox txt, int? idCompte)
        {
            // A null, zero or negative id fails the lifted comparison, so the box is cleared and
            // its Tag becomes null, which saves back as no account.
            CompteGL compte = idCompte > 0 ? Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(idCompte.Value) : null;
            txt.Tag = compte?.IdCompteGL;
            txt.Text = compte != null ? compte.Numero + " - " + compte.Description : string.Empty;
        }

        private void Rechercher(System.Windows.Forms.TextBox txt, bool bancaire)
        {
            var frm = bancaire ? new frmRechercheCompteGL(true) : new frmRechercheCompteGL(null, false);
            frm.ShowDialog();
            // Closing the search without a selection keeps the account already shown.
            if (frm.CompteSelectionne != null) Afficher(txt, frm.CompteSelectionne.IdCompteGL);
        }

        private void btnCompteAPayer_Click(object sender, EventArgs e) => Rechercher(txtCompteAPayer, false);
        private void btnCompteBancaire_Click(object sender, EventArgs e) => Rechercher(txtCompteBancaire, true);
        private void btnCompteCommission_Click(object sender, EventArgs e) => Rechercher(txtCompteCommission, false);

        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            parametre.IdCompteAPayer = (int?)txtCompteAPayer.Tag;
            parametre.IdCompteBancaire = (int?)txtCompteBancaire.Tag;
            parametre.IdCompteCommission = (int?)txtCompteCommission.Tag;
            // Reverses the display scaling, so 2.5 typed here is stored as 0.025.
            parametre.PourcentageCommission = Methodes.champDecimal(txtCommission.Text.Trim()) / 100m;
            parametre.Update();
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
