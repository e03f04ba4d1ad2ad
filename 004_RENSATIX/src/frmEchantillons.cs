/*
 * Edits a sample loan: the constructor fills the payment-mode list and, given a positive numeric
 * reference, loads an existing record through Charger. Charger always calls Vider first, so the
 * fields, the product grid and the two state fields (echantillon, client) are rebuilt from the
 * database on every load. Saving writes the header, then the grid rows, then reloads, so new rows
 * get their stored details as Tags. A null echantillon means an unsaved record: Save inserts it,
 * and Return stays inactive until it exists.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    /// <summary>
    /// Échantillons prêtés à un client : client, pièces, dépôt et produits sortis; la recherche
    /// et le retour passent par frmRechercheEchantillon et frmRetourEchantillons.
    /// </summary>
    public partial class frmEchantillons : QRibbonForm
    {
        /// <summary>
        /// Null until a record is loaded or saved; Save uses this to choose between insert and
        /// update.
        /// </summary>
        private Echantillons echantillon;
        /// <summary>
        /// Set by Charger or by validating txtClient; Save refuses to run while it is null.
        /// </summary>
        private Comptabilite.Client client;

        /// <summary>reference : numéro de l'échantillon à ouvrir, ou vide pour un nouveau.</summary>
        public frmEchantillons(string reference)
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = qRibbonCaption1.Text = "Samples";
                qitmQuitter.Title = "Close";
                qitmNouveau.Title = "New";
                qitmRechercher.Title = "Search";
                qitmEnregistrer.Title = "Save";
                qitmRetour.Title = "Return";
                lblClient.Text = "Customer";
                lblPieces.Text = "Pieces";
                lblDepot.Text = "Deposit";
                chkAppele.Text = "Called";
                ColProduit.HeaderText = "Product";
                ColRetour.HeaderText = "Returned";
            }
            // Le dépôt se paie par un mode de paiement du recevable par défaut (comme son remboursement, frmRetourEchantillons).
            cmbModePaiement.DisplayMember = "ComboBoxDisplayMember";
            cmbModePaiement.ValueMember = "IdModePaiement";
            cmbModePaiement.DataSource = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstModePaiementParIdRec(new Parametre.Comptabilite().IdRecevableDefaut, true);
            int id;
            // A blank, non-numeric or zero reference leaves the form empty for a new entry.
            if (int.TryParse(reference, out id) && id > 0)
                Charger(id);
        }

        private void Charger(int idEchantillon)
        {
            Vider();
            echantillon = Singleton.GetInstance.GetDatabase.GetEchantillon.GetEchantillonParId(idEchantillon);
            // An unknown id leaves the form empty, as after Nouveau.
            if (echantillon == null) return;
            client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(echantillon.IdClient);
            txtClient.Text = client?.Numero;
            lblNomClient.Text = client?.Nom;
            txtPieces.Text = echantillon.Pieces;
            txtDepot.Text = echantillon.Depot.ToString("0.00");
            chkAppele.Checked = echantillon.Appele;
            lblNumero.Text = "# " + echantillon.IdEchantillon + " - " + echantillon.Sortie.ToShortDateString();
            foreach (Echantillons.Detail dtl in Singleton.GetInstance.GetDatabase.GetEchantillon.GetLstProduitsParEchantillon(idEchantillon))
            {
                // A return date of year 1 marks a product not yet returned, the value given to new
                // details at save, so it shows as an empty cell.
                int i = dgvProduits.Rows.Add(dtl.Produit, dtl.Retour.Year > 1 ? dtl.Retour.ToShortDateString() : string.Empty);
                // The stored detail kept on the row lets Save tell existing rows (update) from
                // typed ones (insert).
                dgvProduits.Rows[i].Tag = dtl;
            }
        }

        private void Vider()
        {
            echantillon = null;
            client = null;
            txtClient.ResetText();
            lblNomClient.ResetText();
            txtPieces.ResetText();
            txtDepot.ResetText();
            chkAppele.Checked = false;
            lblNumero.ResetText();
            dgvProduits.Rows.Clear();
        }

        private void txtClient_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Blank text clears the client; an unknown number also yields null, and then Save is
            // refused.
            client = string.IsNullOrWhiteSpace(txtClient.Text) ? null : Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
            lblNomClient.Text = client?.Nom;
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmNouveau_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Vider();
        }

        private void qitmRechercher_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmRechercheEchantillon frm = new frmRechercheEchantillon();
            frm.ShowDialog();
            // Only a positive id triggers a load; closing the search with nothing chosen keeps the
            // current record.
            if (frm.IdEchantillon > 0)
                Charger(frm.IdEchantillon);
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            decimal depot = 0;
            // TryParse runs before the payment-mode test, so that test sees the parsed deposit;
            // "$" is stripped, e.g. "12.50 $" gives 12.50, and empty text keeps 0.
            if (client == null || (!string.IsNullOrWhiteSpace(txtDepot.Text) && !decimal.TryParse(txtDepot.Text.Replace("$", "").Trim(), out depot))
                || (echantillon == null && depot > 0 && cmbModePaiement.SelectedValue == null))
            {
                MessageBox.Show(Langue.IsAnglais() ? "Please enter a valid customer and deposit." : "Veuillez saisir un client et un dépôt valides.", "Attention");
                return;
            }
            // Commits a cell still being edited so the loop below reads its value.
            dgvProduits.EndEdit();
            bool nouveau = echantillon == null;
            if (nouveau)
                echantillon = new Echantillons(0, Auth.Usager.Id, DateTime.Now, Auth.IdSuccursale);
            echantillon.IdClient = client.IdClient;
            echantillon.Pieces = txtPieces.Text.Trim();
            echantillon.Depot = depot;
            echantillon.Appele = chkAppele.Checked;
            if (nouveau)
            {
                echantillon.ModePaiement = Convert.ToInt32(cmbModePaiement.SelectedValue);
                echantillon.Insert();
                // The real id is needed by the deposit payment and the detail inserts below.
                echantillon.AttribuerIdApresCreation();
                // The deposit payment is written only when the sample is created; later saves
                // change only the Depot field.
                if (depot > 0)
                    EnregistrerDepot(depot);
            }
            else
                echantillon.Update();
            foreach (DataGridViewRow row in dgvProduits.Rows)
            {
                string produit = Convert.ToString(row.Cells[ColProduit.Index].Value)?.Trim();
                // The grid's new row and blank product cells are skipped, so clearing a cell does
                // not change its stored detail.
                if (row.IsNewRow || string.IsNullOrWhiteSpace(produit)) continue;
                if (row.Tag is Echantillons.Detail dtl)
                {
                    // Unchanged products are not rewritten.
                    if (dtl.Produit == produit) continue;
                    dtl.Produit = produit;
                    dtl.Update();
                }
                else
                {
                    dtl = new Echantillons.Detail(0, echantillon.IdEchantillon) { Produit = produit, Retour = new DateTime(1, 1, 1) };
                    dtl.Insert();
                }
            }
            // Reloading attaches the new details as Tags, so saving again updates them instead of
            // inserting duplicates.
            Charger(echantillon.IdEchantillon);
        }

        /// <summary>
        /// Le dépôt est le paiement positif de l'échantillon (echantillons_paiement) que le retour rembourse; hors
        /// Acomba, il porte sa période et ses écritures, au GL dès maintenant si l'impact au GL est immédiat.
        /// </summary>
        private void EnregistrerDepot(decimal depot)
        {
            Parametre.Comptabilite compta = new Parametre.Comptabilite();
            bool interne = new Parametre().GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba;
            // A period is looked up only when accounting is kept in-house; otherwise 0 is stored.
            Comptabilite.Exercice.Periode periode = interne ? Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(echantillon.Sortie) : null;
            bool immediat = compta.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat;
            Echantillons.Paiement paiement = new Echantillons.Paiement(0, echantillon.IdEchantillon, echantillon.Sortie, Convert.ToInt32(cmbModePaiement.SelectedValue), depot,
                Auth.Usager.Id, false, string.Empty, Auth.IdSuccursale, compta.IdRecevableDefaut, periode?.IdPeriode ?? 0, immediat, immediat);
            using (Connexion con = new Connexion(true))
            {
                // The payment and its entries share one command and open connection.
                con.MySqlCommande.Connection.Open();
                paiement.Insert(con.MySqlCommande);
                if (interne)
                    Comptabilite.MethodesComptabilite.GenererInscriptionPaiementEchantillonClient(con.MySqlCommande, paiement);
            }
        }

        private void qitmRetour_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Return needs a saved sample.
            if (echantillon == null) return;
            new frmRetourEchantillons(echantillon.IdEchantillon).ShowDialog();
            // Reloads to show the return dates set in the return form.
            Charger(echantillon.IdEchantillon);
        }
    }
}
