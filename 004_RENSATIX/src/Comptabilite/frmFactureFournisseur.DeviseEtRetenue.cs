/*
 * Drives the currency, withholding, column-sort and "save with expense" behaviour of the supplier
 * invoice form. Picking a currency shows or hides the exchange-rate controls and relabels debit,
 * credit and total with the ISO code when it differs from the company's default currency. Header
 * clicks reorder lstDetails in memory and rebuild the grid as that many rows, so row index i
 * always maps to lstDetails[i], as CellFormatting relies on. Saving with expenses runs Validation,
 * an expense dialog and Enregistrer in that order, then links each expense to the saved invoice.
 * Several handlers set isModify and enable qitmEnregistrer to flag unsaved changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using RENSATIX.Entites;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Fournisseur = RENSATIX.Entites.Fournisseur;
using System.Drawing;
using System.Linq;
using System.Data.Common;
using MySqlConnector;

namespace RENSATIX.Comptabilite
{
    public partial class frmFactureFournisseur : QRibbonForm
    {
        /// <summary>
        /// Runs only after a user edit. It normalizes the rate, then reads the company parameters
        /// and both currencies over its own connection to show the conversion both ways. Example:
        /// entering 1.25 gives "1 [company] = 1.2500000000 [chosen]" and "1 [chosen] = 0.8000000000
        /// [company]".
        /// </summary>
        private void txtTauxChange_Validating(object sender, CancelEventArgs e)
        {
            if (!txtTauxChange.Modified) return;

            decimal montant = Methodes.champDecimal(txtTauxChange.Text.Trim());

            // A negative rate is clamped to zero rather than rejected, so validation never
            // cancels.
            if (montant < 0) montant = 0;
            txtTauxChange.Text = montant.ToString("N10");

            // Clearing Modified after rewriting the text makes a later Validating without a new
            // edit return at once.
            txtTauxChange.Modified = false;

            using (var connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();

                RENSATIX.Entites.Parametre.Comptabilite _Parametre = new RENSATIX.Entites.Parametre.Comptabilite(connexion.MySqlCommande);

                // Get les devises et le taux
                Devise deviseChoisi = Singleton.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(connexion.MySqlCommande, Convert.ToInt32(cmbDevise.SelectedValue));
                Devise deviseDeLaSociete = Singleton.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(connexion.MySqlCommande, _Parametre.IdDeviseDefaut);

                decimal tauxInverse = 0;
                // A zero rate leaves the inverse at 0 instead of dividing by zero, so the second
                // line then reads "= 0.0000000000".
                if (montant != 0) tauxInverse = 1 / montant;

                lblExplicatifTauxChange.Text = string.Format("1 {0} = {1} {2}", deviseDeLaSociete.IsoCode, montant.ToString("N10"), deviseChoisi.IsoCode);
                lblExplicatifTauxChange.Text += string.Format("{0}1 {1} = {2} {3}", Environment.NewLine, deviseChoisi.IsoCode, tauxInverse.ToString("N10"), deviseDeLaSociete.IsoCode);

                connexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// A cleared selection hides every rate control. A currency equal to the company default
        /// also hides them and restores plain labels. Any other currency shows the controls, tags
        /// labels and headers with its ISO code and rebuilds the first explanatory line from the
        /// rate text as it stands. Every path that reaches the end marks the form modified.
        /// </summary>
        private void cmbDevise_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDevise.SelectedIndex <= -1)
            {
                lblTauxChange.Visible = false;
                txtTauxChange.Visible = false;
                btnTauxActuel.Visible = false;
                lblExplicatifTauxChange.Visible = false;
                label12.Visible = false;
                return;
            }

            // Unlike the rate handler, parameters and currencies here are read through GetDatabase
            // without an explicit command or connection.
            RENSATIX.Entites.Parametre.Comptabilite _Parametre = new RENSATIX.Entites.Parametre.Comptabilite(null, null);

            Devise deviseClient = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(Convert.ToInt32(cmbDevise.SelectedValue));
            if (deviseClient.IdDevise == _Parametre.IdDeviseDefaut)
            {
                lblTauxChange.Visible = false;
                txtTauxChange.Visible = false;
                btnTauxActuel.Visible = false;
                lblExplicatifTauxChange.Visible = false;
                ColDeviseDefaut.Visible = false;
                label12.Visible = false;

                lblDebit.Text = (Langue.IsAnglais()) ? "Debit" : "Débit";
                lblCredit.Text = (Langue.IsAnglais()) ? "Credit" : "Crédit";
                ColDebit.HeaderText = (Langue.IsAnglais()) ? "Debit" : "Débit";
                ColCredit.HeaderText = (Langue.IsAnglais()) ? "Credit" : "Crédit";

                label14.Text = "Total";
            }
            else
            {
                lblTauxChange.Visible = true;
                txtTauxChange.Visible = true;
                btnTauxActuel.Visible = true;
                lblExplicatifTauxChange.Visible = true;

                label12.Visible = true;

                // The company-currency column is shown only for inscription invoices; for other
                // types its visibility is left as it was.
                if (typeFacture == Fournisseur.FactureFournisseur.Type.inscription) ColDeviseDefaut.Visible = true;
                label14.Text = "Total (" + deviseClient.IsoCode + ")";
                lblDebit.Text = string.Format("{0} ({1})", (Langue.IsAnglais()) ? "Debit" : "Débit", deviseClient.IsoCode);
                lblCredit.Text = string.Format("{0} ({1})", (Langue.IsAnglais()) ? "Credit" : "Crédit", deviseClient.IsoCode);
                ColDebit.HeaderText = string.Format("{0} ({1})", (Langue.IsAnglais()) ? "Debit" : "Débit", deviseClient.IsoCode);
                ColCredit.HeaderText = string.Format("{0} ({1})", (Langue.IsAnglais()) ? "Credit" : "Crédit", deviseClient.IsoCode);

                // Calcule du taux de change

                Devise deviseDeLaSociete = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(_Parametre.IdDeviseDefaut);

                // Only the forward direction is written here; the inverse line appears once the
                // rate is validated again.
                lblExplicatifTauxChange.Text = string.Format("1 {0} = {1} {2}", deviseDeLaSociete.IsoCode, Methodes.champDecimal(txtTauxChange.Text).ToString("N10"), deviseClient.IsoCode);

                // Mettre a jour les colonnes qui affiche le prix dans la devise de la societe
                ColDeviseDefaut.HeaderText = deviseDeLaSociete.IsoCode;

                // Index 0 is the entry that qitmEnregistrerEtDepense skips, since it loads tax
                // accounts only when SelectedIndex > 0.
                cmbGroupeTaxe.SelectedIndex = 0;
            }

            // Repaints the grid so cells pick up the changed headers and column visibility.
            dgvDetail.Refresh();

            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Sorting applies only to a left click on a sortable column, and only when the list exists
        /// and holds no line of type detail. The glyph toggles: anything other than ascending
        /// becomes ascending, otherwise descending.
        /// </summary>
        private void dgvDetail_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (lstDetails == null || lstDetails.Count(d => d.TypeDeLigne == Fournisseur.FactureFournisseur.Detail.TypeLigne.detail) > 0) return;

            if (e.Button == MouseButtons.Left && dgvDetail.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                // true means ascending; it is set only when the clicked column was not already
                // ascending.
                bool order = false;
                //La flèche sur la colonnes
                if (dgvDetail.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    order = true;
                    dgvDetail.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvDetail.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                // Clears the arrows on every other column so only one column shows a sort
                // direction.
                foreach (DataGridViewColumn col in dgvDetail.Columns)
                {
                    if (col.Index == e.ColumnIndex) continue;
                    else
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvDetail.Columns[e.ColumnIndex].Name)
                {
                    case "ColReference":
                        if (order) lstDetails = lstDetails.OrderBy(r => r.Reference).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.Reference).ToList();
                        break;

                    case "ColLigne":
                        if (order) lstDetails = lstDetails.OrderBy(r => r.StrLigne).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.StrLigne).ToList();
                        break;

                    case "ColProduit":
                        if (order) lstDetails = lstDetails.OrderBy(r => r.Produit).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.Produit).ToList();
                        break;

                    case "ColDescription":
                        if (order) lstDetails = lstDetails.OrderBy(r => ((Langue.IsAnglais()) ? r.DescriptionAn : r.DescriptionFr)).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => ((Langue.IsAnglais()) ? r.DescriptionAn : r.DescriptionFr)).ToList();
                        break;

                    case "ColQte":
                        // Quantity and total sort keys depend on both the company currency and the
                        // selected one, so the order follows what the grid displays for that
                        // currency.
                        if (order) lstDetails = lstDetails.OrderBy(r => r.GetQuantite(idDeviseDeLaSociete, Convert.ToInt32(cmbDevise.SelectedValue))).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.GetQuantite(idDeviseDeLaSociete, Convert.ToInt32(cmbDevise.SelectedValue))).ToList();
                        break;

                    case "ColCoutUnitaire":
                        // Example: with a foreign currency selected, a line whose
                        // CoutDeviseEtrangere is set sorts by that value; a line without it, or
                        // any line when the company currency is selected, sorts by Cout.
                        if (order) lstDetails = lstDetails.OrderBy(r => (r.CoutDeviseEtrangere != null && Convert.ToInt32(cmbDevise.SelectedValue) != idDeviseDeLaSociete) ? r.CoutDeviseEtrangere : r.Cout).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => (r.CoutDeviseEtrangere != null && Convert.ToInt32(cmbDevise.SelectedValue) != idDeviseDeLaSociete) ? r.CoutDeviseEtrangere : r.Cout).ToList();
                        break;

                    case "ColCoutCorrige":
                    // Both corrected columns share TotalModifie as their key.
                    case "ColTotalCorrige":
                        if (order) lstDetails = lstDetails.OrderBy(r => r.TotalModifie).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.TotalModifie).ToList();
                        break;

                    case "ColTotal":
                        if (order) lstDetails = lstDetails.OrderBy(r => r.GetCoutTotal(idDeviseDeLaSociete, Convert.ToInt32(cmbDevise.SelectedValue))).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.GetCoutTotal(idDeviseDeLaSociete, Convert.ToInt32(cmbDevise.SelectedValue))).ToList();

                        break;
                    case "ColPaye":
                        if (order) lstDetails = lstDetails.OrderBy(r => r.MontantPaye).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.MontantPaye).ToList();

                        break;
                    case "ColAPayer":
                        if (order) lstDetails = lstDetails.OrderBy(r => r.PaiementEnCours).ToList();
                        else lstDetails = lstDetails.OrderByDescending(r => r.PaiementEnCours).ToList();

                        break;

                    // An unlisted column keeps the current order, though its glyph has already
                    // flipped and the grid is still rebuilt below.
                    default:
                        break;
                }

                dgvDetail.Rows.Clear();
                // Rows.Add(int) needs a count of at least 1, so an empty list leaves the grid
                // empty rather than calling it with 0.
                if (lstDetails.Count > 0) dgvDetail.Rows.Add(lstDetails.Count);
                dgvDetail.ClearSelection();
            }
        }

        /// <summary>
        /// Checking the box enables the field and prefills 10 % formatted with no decimals;
        /// unchecking disables it and clears the text.
        /// </summary>
        private void chkAppliquerRetenue_CheckedChanged(object sender, EventArgs e)
        {
            txtRetenue.Enabled = chkAppliquerRetenue.Checked;
            if (txtRetenue.Enabled)
                txtRetenue.Text = (0.1).ToString("P0");
            else
                txtRetenue.ResetText();
        }

        /// <summary>
        /// The entered number is read as a whole percentage and divided by 100 before formatting,
        /// so "15" becomes the string for 0.15.
        /// </summary>
        private void txtRetenue_Validating(object sender, CancelEventArgs e)
        {
            if (!txtRetenue.Modified) return;

            txtRetenue.Modified = false;

            // Modified is reset before this check, so a blank field is accepted and left blank
            // without further validation.
            if (string.IsNullOrWhiteSpace(txtRetenue.Text)) return;

            txtRetenue.Text = Methodes.PourcentageToString((Methodes.champDecimal(txtRetenue.Text.Trim()) / 100));
        }

        /// <summary>
        /// Any failure along the way, whether validation, a cancelled dialog or a failed save,
        /// returns with the screen kept. The screen is cleared only after the invoice is saved and
        /// every expense is linked.
        /// </summary>
        private void qitmEnregistrerEtDepense_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            RENSATIX.Entites.Parametre.Comptabilite Comptabilite = new RENSATIX.Entites.Parametre.Comptabilite(null, null);

            bool isConversionDevise = false;
            // Any currency other than the company default counts as a conversion, which Validation
            // receives as isConversionDevise.
            if (Convert.ToInt32(cmbDevise.SelectedValue) != Comptabilite.IdDeviseDefaut) isConversionDevise = true;

            Fournisseur CompteClient = null;
            Fournisseur CompteFournisseur = null;
            CompteGL CompteRecevable = null;
            CompteGL CompteTaxe1 = null, CompteTaxe2 = null, CompteEcart = null, CompteTaxeIncorporer = null;
            Exercice.Periode periodeChoisi = null;
            Payable _Payable = null;

            #region Groupe de taxes
            if (cmbGroupeTaxe.SelectedIndex > 0)
            {
                Taxe.Groupe Groupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Convert.ToInt32(cmbGroupeTaxe.SelectedValue));
                // Only taxes with order 1 or 2 set an account; if two taxes share an order, the
                // later one in the list wins.
                foreach (Taxe t in Groupe.LstTaxes)
                    if (t.Ordre == 1) CompteTaxe1 = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(t.IdComptePaye);
                    else if (t.Ordre == 2) CompteTaxe2 = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(t.IdComptePaye);
            }
            #endregion

            // The tax accounts go in by value; period, accounts, payable and the gap account are
            // filled through ref, and false stops here.
            if (!Validation(ref periodeChoisi, ref CompteClient, ref CompteFournisseur, ref CompteRecevable, CompteTaxe1, CompteTaxe2, isConversionDevise, ref CompteEcart, Comptabilite, ref _Payable, ref CompteTaxeIncorporer)) return;

            #region dépense

            frmTransaction2AjouterDepense frmTransaction2AjouterDepense = new frmTransaction2AjouterDepense(Methodes.champDecimal(txtTotal.Text.Trim()), txtCommentaire.Text.Trim());
            frmTransaction2AjouterDepense.ShowDialog();

            // Cancelling the dialog returns before Enregistrer, so neither the invoice nor the
            // expenses are written.
            if (frmTransaction2AjouterDepense.ActionPoser == frmTransaction2AjouterDepense.Action.annuler) return;
            #endregion
            if (!Enregistrer(false))
            {
                string msgErreurLngChoisi;
                if (Langue.IsAnglais())
                    msgErreurLngChoisi = "An error has occurred. Please re-enter your expense.";
                else
                    msgErreurLngChoisi = "Une erreur est survenue. Veuillez comptabiliser votre dépense à nouveau.";
                MessageBox.Show(msgErreurLngChoisi, "Attention");
            }
            else
            {
                using (var connexion = new Connexion(true))
                {
                    connexion.MySqlCommande.Connection.Open();
                    // Each expense is tied to factureEnCours.IdFacture as it stands after
                    // Enregistrer, all over one connection.
                    foreach (var depense in frmTransaction2AjouterDepense.DepensesAjouterOuComptabiliser)
                    {
                        depense.UpdateFactureFournisseur(connexion.MySqlCommande, factureEnCours.IdFacture);
                    }
                    connexion.MySqlCommande.Connection.Close();
                }
                ViderEcran(string.Empty, string.Empty, string.Empty, false, true);
            }
        }

        private void dgvDetail_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The bounds check skips grid rows with no matching list entry, such as an index past
            // the end of lstDetails.
            if (e.RowIndex > -1 && lstDetails != null && e.RowIndex < lstDetails.Count)
            {
                Fournisseur.FactureFournisseur.Detail detail = lstDetails[e.RowIndex];

                // Lines whose cost is frozen are drawn in strikeFont in every cell.
                if (detail.CoutGeler) e.CellStyle.Font = strikeFont;
            }
        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose, then defers to the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
