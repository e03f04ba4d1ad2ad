/*
 * Builds the transaction follow-up report for the history form from its filter controls and shows
 * it in two grids that pull cell values on demand. The generate handler turns the reference,
 * period, branch, action, user, product and line-count boxes into ids or sentinel values. It fills
 * the form fields lstAffSuivis and lstAffDtl, then calls ChargerEntete and ChargerDetail. The two
 * CellValueNeeded handlers read those lists by row and column index, so each switch case must
 * match the grid's column order. A header click re-sorts lstAffSuivis into a new list and reloads
 * only the header grid.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ControlesRensatix;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.SuiviTransaction;

namespace RENSATIX
{
    public partial class frmHistorique : QRibbonForm
    {

        #region Evenements

        /// <summary>
        /// Génère le rapport d'historique pour la période spécifié.
        /// Valide qu'une période Du-Au soit fournie si aucune référence de transaction n'est donnée.
        /// </summary>
        private void btnGenererSuivi_Click(object sender, EventArgs e)
        {
            // reference stays 0 when the box is empty, not numeric or beyond Int32, because the
            // catch discards the conversion error; 0 then means "no reference filter". For
            // example, "abc" gives 0, so the full period becomes mandatory.
            int reference = 0;
            try
            {
                reference = Convert.ToInt32(this.txtRefSuivi.Text.Trim());
            }
            catch (Exception ex) { }

            // Vérifie que la période complète est fournie si aucune référence n'est dans le filtre
            if (reference == 0 && (String.IsNullOrWhiteSpace(this.dtpDuSuivi.txtDate.Text) || String.IsNullOrWhiteSpace(this.dtpAuSuivi.txtDate.Text)))
            {
                string message = null;
                // Langue.IsAnglais picks the English or French text; on this path nothing is
                // generated, the lists keep their previous contents and the cursor is left
                // unchanged.
                if (Langue.IsAnglais())
                    message = "You must have entered your From - To period to be able to generate the report";
                else
                    message = "Vous devez obligatoirement avoir saisi votre période Du - Au pour pouvoir générer le rapport";

                    MessageBox.Show(message, "Attention");
            }
            else
            {
                //Cache la colonne de la reference lorsqu'elle est utilisé pour faire la recherche
                if (reference == 0)
                {
                    // Without a reference the rows may span several transactions, so both
                    // reference columns are shown; with a reference the value is already in the
                    // filter box, so they are hidden.
                    this.ColReference.Visible = true; 
                    this.ColReferenceDetail.Visible = true;
                }
                else
                {
                    this.ColReference.Visible = false; 
                    this.ColReferenceDetail.Visible = false;
                }
                // The busy cursor is set before the database calls; both exits below, the early
                // return for an unknown reference and the normal end, set it back to Default.
                this.Cursor = Cursors.AppStarting;
                       

                // Récupère le nombre de ligne à affiché
                int nbr = 0;
                try
                {
                    // nbr stays 0 when the line-count box is empty or not numeric; it is passed
                    // only to Detail.GetLstDetail, not to the header list.
                    nbr = Convert.ToInt32(this.txtLigne.Text.Trim());
                }
                catch (Exception ex) { }


                // Récupère les dates.
                DateTime du = new DateTime(1, 1, 1), au = new DateTime(1, 1, 1);
                // An empty date box leaves its bound at 1/1/0001, and that value is what the list
                // builders receive; both boxes may be empty when a reference is given.
                if (!String.IsNullOrWhiteSpace(this.dtpDuSuivi.txtDate.Text))
                    du = this.dtpDuSuivi.Date;
                if (!String.IsNullOrWhiteSpace(this.dtpAuSuivi.txtDate.Text))
                    au = this.dtpAuSuivi.Date;

                // Récupère l'id de la succursale.
                int idSucc = 0;
                // Index 0 of the branch list is never looked up, so choosing it leaves idSucc at
                // 0; any other entry's displayed name is resolved to an id.
                if (this.cmbSuccSuivi.SelectedIndex > 0)
                    idSucc = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom(this.cmbSuccSuivi.SelectedItem.ToString());

                // Récupère l'actionPosee.
                int action = -1;
                // The action filter uses -1 rather than 0 as its "not set" value, and, as with the
                // branch list, index 0 of the combo leaves it unset.
                if (this.cmbActionSuivi.SelectedIndex > 0)
                    action = (int)SuiviTransaction.GetActionPosee(this.cmbActionSuivi.SelectedItem.ToString());

                // Récupère l'id de l'usager.
                int usager = 0;
                if (!String.IsNullOrWhiteSpace(this.txtUsagerSuivi.Text))
                {
                    // When no user matches the typed text, usager stays 0, the same value as an
                    // empty box, so an unknown name does not narrow the report.
                    Usager usag = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(this.txtUsagerSuivi.Text.Trim());
                    if (usag != null)
                        usager = usag.Id;
                }

                // Récupère l'id du produit stocké.
                int IdProduit = 0;
                int stockId = 0;
                // The one text box feeds two filters: it is looked up as a product number for
                // IdProduit, and it can also be read as a stock number for stockId; both are
                // passed to the list builders.
                if (!String.IsNullOrWhiteSpace(this.txtProduitStckSuivi.Text))
                {
                    IdProduit = Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParNumProduit(this.txtProduitStckSuivi.Text.Trim());
                    try
                    {
                        // A stock id is only derived when the text parses as an integer greater
                        // than 1; text that is not numeric or too large for Int32 derives none.
                        int numeroStock = Convert.ToInt32(this.txtProduitStckSuivi.Text.Trim());

                        // Example: "25" gives Stock.GetStockIdParNumero(25), while "1" or "0"
                        // leaves stockId at 0.
                        if (numeroStock > 1)
                            stockId = Stock.GetStockIdParNumero(numeroStock);
                    }
                    catch (FormatException fex) { }
                    catch (OverflowException) { }
                }

                // Récupère la transaction en fonction du numéro de référence.
                Entites.Transaction transacValide = null;
                // A negative reference skips the period check above, and no transaction is looked
                // up for it.
                if (reference > 0)
                    transacValide = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(reference);

                // Récupère les id de la transaction.
                // Si aucune transaction est spécifié, on va les chercher plus tard en fonction de la période et d'autre paramètre
                int transacId = 0;
                // A reference that matches no transaction empties the report and marks the box,
                // instead of building the lists from the other filters only.
                if (transacValide != null)
                    transacId = transacValide.IdTransaction;
                else if (reference != 0)
                {
                    // The colour flags the unknown reference; txtRefSuivi_TextChanged restores the
                    // normal window colour as soon as the user edits the box.
                    this.txtRefSuivi.BackColor = Util.GetCouleurTextbox;
                    lstAffSuivis = null;
                    lstAffDtl = null;
                    this.ChargerEntete();
                    this.ChargerDetail();
                    this.Cursor = Cursors.Default;
                    return;
                }

                // Génère la liste des suivis pour les entêtes.
                lstAffSuivis = Entete.GetSuiviParTransac(transacId, du, au, idSucc, action, usager, IdProduit, stockId);
                // Génère la liste des suivis pour les détails.
                lstAffDtl = Detail.GetLstDetail(transacId, nbr, du, au, idSucc, action, usager, IdProduit, stockId);


                // Charge les suivis.
                this.ChargerEntete();
                // Both loaders read the fields assigned just above, so the two lists must be set
                // before these calls.
                this.ChargerDetail();

                // Reached only after both grids have been reloaded, so the busy cursor covers the
                // whole query and display.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Remplie le datagridview des entêtes avec les valeurs mis dans la liste avec les colonnes appropriés.
        /// </summary>
        private void dgvEntete_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e){
            // The bounds check against the list count gives blank cells, not an index error, when
            // the grid asks for a row past the list; columns 0 to 11 use the same indices as the
            // sort in dgvEntete_ColumnHeaderMouseClick.
            if (e.RowIndex > -1 && e.RowIndex < this.lstAffSuivis.Count)
            {
                switch (e.ColumnIndex)
                {
                    case 0:
                        e.Value = lstAffSuivis[e.RowIndex].Reference;
                        break;
                    case 1:
                        // The date is shown with the current culture's default format, while
                        // sorting on this column uses the DateTime value itself.
                        e.Value = lstAffSuivis[e.RowIndex].Date.ToString();
                        break;
                    case 2:
                        e.Value = lstAffSuivis[e.RowIndex].Client;
                        break;
                    case 3:
                        e.Value = lstAffSuivis[e.RowIndex].Vendeur;
                        break;	
                    case 4:
                        e.Value = lstAffSuivis[e.RowIndex].Facture;

                        break;
                    case 5:
                        // A zero payment leaves the cell empty rather than showing a formatted
                        // zero amount; "C" uses the current culture's currency format.
                        if (lstAffSuivis[e.RowIndex].Paiement != 0)
                            e.Value = lstAffSuivis[e.RowIndex].Paiement.ToString("C");
                        break;
                    case 6:
                        // Only the email-sent action appends its comment, giving "<action text> -
                        // <comment>"; every other action shows just its text.
                        if (this.lstAffSuivis[e.RowIndex].Action == ActionPosee.courrielEnvoye)
                            e.Value = String.Format("{0} - {1}", this.lstAffSuivis[e.RowIndex].ActionPoseeToString(), this.lstAffSuivis[e.RowIndex].Commentaire);
                        else
                            e.Value = lstAffSuivis[e.RowIndex].ActionPoseeToString();
                        break;
                    case 7:
                        e.Value = lstAffSuivis[e.RowIndex].SousTotal.ToString("C");
                        break;
                    case 8:
                        e.Value = lstAffSuivis[e.RowIndex].TotalPaye.ToString("C");
                        break;
                    case 9:
                        e.Value = lstAffSuivis[e.RowIndex].TypeTransacToString();
                        break;
                    case 10:
                        e.Value = lstAffSuivis[e.RowIndex].Usager;
                        break;
                    case 11:
                        // The branch is shown as its raw id, not as the name used in the branch
                        // filter.
                        e.Value = lstAffSuivis[e.RowIndex].IdSuccursale;
                        break;
                }

            }
        }

        /// <summary>
        /// Reset la couleur de fond du textbox de la référence.
        /// </summary>
        private void txtRefSuivi_TextChanged(object sender, EventArgs e){
            this.txtRefSuivi.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Remplie le datagridview des détails avec les valeurs mis dans la liste avec les colonnes appropriés.
        /// </summary>
        private void dgvDetail_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e){
            // Same bounds check as the header grid, here against lstAffDtl; columns 0 to 17 follow
            // the detail grid's column order.
            if (e.RowIndex > -1 && e.RowIndex < this.lstAffDtl.Count)
            {
                switch (e.ColumnIndex)
                {
                    case 0:
                        e.Value = lstAffDtl[e.RowIndex].Reference;
                        break;
                    case 1:
                        e.Value = lstAffDtl[e.RowIndex].Date.ToString();
                        break;
                    case 2:
                        e.Value = lstAffDtl[e.RowIndex].Ligne;
                        break;
                    case 3:
                        e.Value = lstAffDtl[e.RowIndex].ProduitStock;
                        break;
                    case 4:
                        e.Value = lstAffDtl[e.RowIndex].Description;
                        break;
                    case 5:

                        // A zero modified value leaves the cell empty. Otherwise the action picks
                        // the format: currency for cost, transport and price changes,
                        // Methodes.DecimalToString for quantity-type actions, and a percentage for
                        // discount changes. Any action not listed also leaves the cell empty.
                        if (lstAffDtl[e.RowIndex].ValeurModifie != 0)
                        {
                            switch (this.lstAffDtl[e.RowIndex].Action)
                            {
                                case ActionPosee.changementCout:
                                case ActionPosee.changementFraisTransport:
                                case ActionPosee.changementPrix:
                                    e.Value = lstAffDtl[e.RowIndex].ValeurModifie.ToString("C");
                                    break;
                                case ActionPosee.changementQte:
                                case ActionPosee.ligneDivisee:
                                case ActionPosee.retourMarchandise:
                                case ActionPosee.commanderNonConfirme:
                                case ActionPosee.commanderConfirme:
                                case ActionPosee.commandeRecu:
                                case ActionPosee.transfertEnCours:
                                case ActionPosee.transfertRecu:
                                case ActionPosee.livraison:
                                case ActionPosee.livraisonDetruite:
                                    e.Value = Methodes.DecimalToString(lstAffDtl[e.RowIndex].ValeurModifie);
                                    break;

                                case ActionPosee.changementEscompte:
                                    // The value is shown as stored, with a percent sign and no
                                    // scaling, unlike Escompte in column 12; for example, 12.5
                                    // becomes "12.50%", with the decimal separator set by the
                                    // current culture.
                                    e.Value = lstAffDtl[e.RowIndex].ValeurModifie.ToString("N2") + "%";
                                    break;
                            }

                        }
                        break;
                    case 6:
                        e.Value = Methodes.DecimalToString(lstAffDtl[e.RowIndex].QteComm);
                        break;
                    case 7:
                        e.Value = Methodes.DecimalToString(lstAffDtl[e.RowIndex].QteExp);
                        break;
                    case 8:
                        e.Value = Methodes.DecimalToString(lstAffDtl[e.RowIndex].QteRes);
                        break;
                    case 9:
                        e.Value = lstAffDtl[e.RowIndex].UM;
                        break;
                    case 10:
                        e.Value = lstAffDtl[e.RowIndex].Cout.ToString("C");
                        break;
                    case 11:
                        e.Value = lstAffDtl[e.RowIndex].PrixUnitaire.ToString("C");
                        break;
                    case 12:
                        if (lstAffDtl[e.RowIndex].Escompte != 0)
                            e.Value = (lstAffDtl[e.RowIndex].Escompte * 100).ToString("N2") + "%";
                        break;
                    case 13:
                        // Line total = QteComm (converted to decimal) times the net unit price.
                        // The net price, PrixUnitaire minus PrixUnitaire × Escompte, is rounded to
                        // 2 decimals away from zero before multiplying, and the product is rounded
                        // again. Example: 9.99 with 0.15 gives 9.99 − 1.4985 = 8.4915, rounded to
                        // 8.49; times 3 gives 25.47.
                        e.Value = (Math.Round(Convert.ToDecimal(lstAffDtl[e.RowIndex].QteComm) * Math.Round(lstAffDtl[e.RowIndex].PrixUnitaire - lstAffDtl[e.RowIndex].PrixUnitaire * lstAffDtl[e.RowIndex].Escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero)).ToString("C");
                        break;
                    case 14:
                        e.Value = lstAffDtl[e.RowIndex].Statut;
                        break;
                    case 15:
                        e.Value = lstAffDtl[e.RowIndex].ActionPoseeToString();
                        break;
                    case 16:
                        e.Value = lstAffDtl[e.RowIndex].Usager;
                        break;
                    case 17:
                        e.Value = lstAffDtl[e.RowIndex].IdSuccursale;
                        break;
                }

            }
        }

        /// <summary>
        /// Trie la grille des entêtes par colonne selon la colonne sélectionnée.
        /// </summary>
        private void dgvEntete_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e){
            // A click does nothing until a report has been generated; after an unknown reference
            // the list is null, so clicks are ignored too.
            if (lstAffSuivis != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    bool estAsc = false;
                    // Any state other than Ascending (None or Descending) sorts ascending, so the
                    // first click on a column sorts ascending and further clicks on it alternate.
                    if (this.dgvEntete.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                    {
                        estAsc = true;
                        this.dgvEntete.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    else
                    {
                        this.dgvEntete.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    }

                    // Vide les colonnes qui ne serviront pas au tri.
                    foreach (DataGridViewColumn dgvc in this.dgvEntete.Columns)
                    {
                        // Clearing the other headers means only the sorted column shows an arrow,
                        // and a later click on one of them starts again at ascending.
                        if (dgvc.Index != e.ColumnIndex)
                            dgvc.HeaderCell.SortGlyphDirection = SortOrder.None;
                    }

                    // Tri selon la colonne sélectionnée.
                    switch (e.ColumnIndex)
                    {
                        // Each case sorts by the property its cell displays. The exceptions are
                        // column 6, which sorts by the Action enum value rather than its text, and
                        // column 9, which sorts by TypeDeTransaction rather than
                        // TypeTransacToString; ToList replaces the field with a new list.
                        case 0:
                            if (estAsc) lstAffSuivis = lstAffSuivis.OrderBy(r => r.Reference).ToList();
                            else lstAffSuivis = lstAffSuivis.OrderByDescending(r => r.Reference).ToList();
                            break;
                        case 1:
                            // Sorting by the DateTime value keeps chronological order, which
                            // sorting the displayed strings would not guarantee.
                            if (estAsc) lstAffSuivis = lstAffSuivis.OrderBy(r => r.Date).ToList();
                            else lstAffSuivis = lstAffSuivis.OrderByDescending(r => r.Date).ToList();
                            break;
                        case 2:
                            if (estAsc) lstAffSuivis = lstAffSuivis.OrderBy(r => r.Client).ToList();
                            else lstAffSuivis = lstAffSuivis.OrderByDescending(r => r.Client).ToList();
                            break;
                        case 3:
                            if (estAsc) lstAffSuivis = lstAffSuivis.OrderBy(r => r.Vendeur).ToList();
                            else lstAffSuivis = lstAffSuivis.OrderByDescending(r => r.Vendeur).ToList();
                            break;
                        case 4:
                            if (estAsc) lstAffSuivis = lstAffSuivis.OrderBy(r => r.Facture).ToList();
                            else lstAffSuivis = lstAffSuivis.OrderByDescending(r => r.Facture).ToList();
                            break;
                        case 5:
                            if (estAsc) lstAffSuivis = lstAffSuivis.OrderBy(r => r.Paiement).ToList();
                            else lstAffSuivis = lstAffSuivis.OrderByDescending(r => r.Paiement).ToList();
                            break;
                        case 6:
                            if (estAsc) lstAffSuivis = lstAffSuivis.OrderBy(r => r.Action).ToList();
                            else lstAffSuivis = lstAffSuivis.OrderByDescending(r => r.Action).ToList();
                            break;
                        case 7:
                            if (estAsc) lstAffSuivis = lstAffSuivis.OrderBy(r => r.SousTotal).ToList();
                            else lstAffSuivis = lstAffSuivis.OrderByDescending(r => r.SousTotal).ToList();
                            break;
                        case 8:
                            if (estAsc) lstAffSuivis = lstAffSuivis.OrderBy(r => r.TotalPaye).ToList();
                            else lstAffSuivis = lstAffSuivis.OrderByDescending(r => r.TotalPaye).ToList();
                            break;
                        case 9:
                            if (estAsc) lstAffSuivis = lstAffSuivis.OrderBy(r => r.TypeDeTransaction).ToList();
                            else lstAffSuivis = lstAffSuivis.OrderByDescending(r => r.TypeDeTransaction).ToList();
                            break;
                        case 10:
                            if (estAsc) lstAffSuivis = lstAffSuivis.OrderBy(r => r.Usager).ToList();
                            else lstAffSuivis = lstAffSuivis.OrderByDescending(r => r.Usager).ToList();
                            break;
                        case 11:
                            if (estAsc) lstAffSuivis = lstAffSuivis.OrderBy(r => r.IdSuccursale).ToList();
                            else lstAffSuivis = lstAffSuivis.OrderByDescending(r => r.IdSuccursale).ToList();
                            break;
                    }

                    // Only the header grid is reloaded; lstAffDtl and the detail grid keep their
                    // own order.
                    ChargerEntete();
                }

            }

        }

        #endregion Evenements
    }
}
