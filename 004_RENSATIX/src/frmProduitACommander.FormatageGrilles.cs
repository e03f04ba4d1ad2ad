/*
 * Handles the events of the form's grids. Clicking a column header in dgvEnLigne re-sorts the
 * shared lstCommandesEnLigneGlobal inside lock(token) and then redraws the grid. dgvProduit and
 * dgvEnLigne are given extra text or colour while they format. dgvTransactions gets its cell
 * values on demand from lstTransaction, where header rows (entete) and detail rows share one list.
 * The style of those cells depends on the current modeencours. Every handler finds its data by
 * indexing a list with the grid row index, so each list must stay in the same order as its grid's
 * rows.
 */
using RENSATIX.CatalalogueProduitFournisseur;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.CatalalogueProduitFournisseur.frmApprouverDemandeChangement;
using Svc = RENSATIX.Services;

namespace RENSATIX
{
    public partial class frmProduitACommander : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Sorts dgvEnLigne on the clicked column. It turns the header's sort arrow over and clears
        /// the arrows on all other columns. It then replaces lstCommandesEnLigneGlobal with a newly
        /// ordered copy and redraws the grid from it.
        /// </summary>
        private void dgvEnLigne_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only the left button sorts. Any other button leaves the arrows and the order
            // unchanged.
            if (e.Button == MouseButtons.Left)
            {
                // Columns marked NotSortable return before any arrow changes, so their headers
                // never show a sort arrow.
                if (dgvEnLigne.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable)
                    return;

                // The sort is ascending when the current arrow is None or Descending, and
                // descending only when it is already Ascending. A column clicked for the first
                // time therefore always starts ascending, and each later click turns the order
                // over.
                bool ascending = false;

                if (dgvEnLigne.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascending = true;
                    dgvEnLigne.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvEnLigne.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Clears every other column's arrow so only the clicked column shows one. The
                // empty branch leaves the arrow that was just set on the clicked column.
                foreach (DataGridViewColumn c in this.dgvEnLigne.Columns)
                {
                    if (c.Index == e.ColumnIndex)
                    {

                    }
                    else
                        c.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // The list is replaced inside lock(token), so the reassignment runs one at a time
                // with any other block that locks the same object.
                lock (token)
                {
                    // Matches on the column Name, not its header text. A name with no case leaves
                    // the order unchanged, but the grid below is still reloaded.
                    switch (dgvEnLigne.Columns[e.ColumnIndex].Name)
                    {
                        // Each case assigns a new list built by OrderBy or OrderByDescending and
                        // ToList. The sort is stable, so rows with equal keys keep the order left
                        // by the previous sort.
                        case "ColNoCommandeEnLigne":
                            if (ascending)
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderBy(r => r.Numero).ToList();
                            else
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderByDescending(r => r.Numero).ToList();
                            break;

                        case "ColDateEnLigne":
                            if (ascending)
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderBy(r => r.Date).ToList();
                            else
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderByDescending(r => r.Date).ToList();
                            break;

                        // The delivery-status column is ordered by MethodeExpedition.
                        case "ColStatutLivraison":
                            if (ascending)
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderBy(r => r.MethodeExpedition).ToList();
                            else
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderByDescending(r => r.MethodeExpedition).ToList();
                            break;

                        case "ColClientEnLigne":
                            if (ascending)
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderBy(r => r.Client).ToList();
                            else
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderByDescending(r => r.Client).ToList();
                            break;

                        case "ColMarchandEnLigne":
                            if (ascending)
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderBy(r => r.Marchand).ToList();
                            else
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderByDescending(r => r.Marchand).ToList();
                            break;

                        // The merchant-branch column is ordered by VilleMarchand.
                        case "ColSuccursaleMarchandEnLigne":
                            if (ascending)
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderBy(r => r.VilleMarchand).ToList();
                            else
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderByDescending(r => r.VilleMarchand).ToList();
                            break;

                        case "ColAdresseEnLigne":
                            if (ascending)
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderBy(r => r.Adresse).ToList();
                            else
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderByDescending(r => r.Adresse).ToList();
                            break;

                        case "ColEmail":
                            if (ascending)
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderBy(r => r.Courriel).ToList();
                            else
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderByDescending(r => r.Courriel).ToList();
                            break;

                        case "ColTelephoneEnLigne":
                            if (ascending)
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderBy(r => r.Telephone).ToList();
                            else
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderByDescending(r => r.Telephone).ToList();
                            break;

                        case "ColTotal":
                            if (ascending)
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderBy(r => r.Total).ToList();
                            else
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderByDescending(r => r.Total).ToList();
                            break;

                        case "ColDateLivraison":
                            if (ascending)
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderBy(r => r.DateLivraison).ToList();
                            else
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderByDescending(r => r.DateLivraison).ToList();
                            break;

                        // StrStatus is a string, so statuses sort alphabetically and not by any
                        // internal status order.
                        case "ColStatut":
                            if (ascending)
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderBy(r => r.StrStatus).ToList();
                            else
                                lstCommandesEnLigneGlobal = lstCommandesEnLigneGlobal.OrderByDescending(r => r.StrStatus).ToList();
                            break;

                    }
                }

                // Redraws the grid from the reordered global list, passing false and a new, empty
                // Parametre.
                ChargerTblCommandeEnLigne(false, new Entites.Parametre());

            }


        }


        /// <summary>
        /// Every time the form gets focus, it runs the same reload as the refresh menu item, with
        /// null sender and args.
        /// </summary>
        private void frmProduitACommander_Enter(object sender, EventArgs e)
        {
            qitmRafrachir_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Shows the status cell in red for orders where AucuneNotificationEnvoyee is set.
        /// </summary>
        private void dgvEnLigne_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The row index is read against lstCommandesEnLigne, not the global list, and is
            // checked against its count. Grid rows beyond that list keep the default style.
            if (e.RowIndex > -1 && lstCommandesEnLigne != null && e.RowIndex < lstCommandesEnLigne.Count)
                if (lstCommandesEnLigne[e.RowIndex].AucuneNotificationEnvoyee && dgvEnLigne.Columns[e.ColumnIndex].Name == ColStatut.Name)
                {
                    e.CellStyle.ForeColor = Color.Red;
                }
        }

        /// <summary>
        /// Replaces the comment cell of product lines that carry a salesperson's change request
        /// with a sentence in English or French. The sentence is built from the line's quantity,
        /// unit and order number, and the cell is shown in bFont.
        /// </summary>
        private void dgvProduit_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (lstProduitACommander == null)
                return;

            // The row index is checked against lstProduitACommander, whose order must match the
            // grid rows.
            if (e.RowIndex > 0 && e.RowIndex < lstProduitACommander.Count)
            {
                if (dgvProduit.Columns[e.ColumnIndex].Name == "ColCommentaire")
                {
                    Entites.Transaction.ProduitACommander tt = lstProduitACommander[e.RowIndex];

                    // Header lines (entete) never get the generated comment.
                    if (tt.TypeDeLigne != ProduitACommander.TypeLigne.entete)
                    {
                        // The value na means there is no request, so the cell keeps whatever value
                        // the grid already supplied.
                        if (tt.DemandeDeModification != Entites.Transaction.DemandeCommande.DemandeModification.na)
                        {
                            if (tt.DemandeDeModification == Entites.Transaction.DemandeCommande.DemandeModification.ajouterQuantite)
                            {
                                // The quantity goes through Methodes.DecimalToString, followed by
                                // the unit and the order number. For example, the English form
                                // reads "The salesperson asks to add <qty> <UM> to purchase order
                                // # <order>".
                                e.Value = Langue.IsAnglais() ? "The salesperson asks to add " + Methodes.DecimalToString(tt.Qte)
                                    + " " + tt.UM + " to purchase order # " + tt.NumeroCommande
                                    : "Le vendeur demande d'ajouter " + Methodes.DecimalToString(tt.Qte) + " " + tt.UM + " à la commande # " + tt.NumeroCommande;
                            }
                            else if (tt.DemandeDeModification == Entites.Transaction.DemandeCommande.DemandeModification.enleverQuantite)
                            {
                                e.Value = Langue.IsAnglais() ? "The salesperson asks to remove " + Methodes.DecimalToString(tt.Qte)
                                    + " " + tt.UM + " from purchase order # " + tt.NumeroCommande
                                    : "Le vendeur demande d'enlever " + Methodes.DecimalToString(tt.Qte) + " " + tt.UM + " de la commande # " + tt.NumeroCommande;
                            }
                            else if (tt.DemandeDeModification == Entites.Transaction.DemandeCommande.DemandeModification.annulerCommande)
                            {
                                e.Value = Langue.IsAnglais() ? "The salesperson asks to remove this product from purchase order # " + tt.NumeroCommande
                                    : "Le vendeur demande d'annuler ce produit de la commande # " + tt.NumeroCommande;
                            }
                            else if (tt.DemandeDeModification == Entites.Transaction.DemandeCommande.DemandeModification.changementProduit)
                            {
                                // The text ends with an arrow because the product asked for is the
                                // one on this row.
                                e.Value = Langue.IsAnglais() ? "The salesperson asks to change the product of the order for this one ->" : "Le vendeur demande de changer le produit de la commande pour celui-ci ->";
                            }
                            // Bold applies to any request other than na. A request value that
                            // matches none of the four branches keeps its cell value but is still
                            // shown in bold.
                            e.CellStyle.Font = bFont;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Supplies each dgvTransactions cell value on request from lstTransaction by row index.
        /// Each column chooses between header fields and detail fields according to TypeDeLigne.
        /// Cases that set nothing leave the cell blank.
        /// </summary>
        private void dgvTransactions_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstTransaction.Count)
            {
                Entites.Transaction transac = lstTransaction[e.RowIndex];

                switch (dgvTransactions.Columns[e.ColumnIndex].Name)
                {
                    // Only header rows show the arrow. It points down when Expanded is set and
                    // right when it is not, so it shows whether the detail rows are present.
                    case "ColPlus":
                        {
                            if (transac.TypeDeLigne == Entites.Transaction.TypeLigne.entete)
                            {
                                if (transac.Expanded)
                                    e.Value = Properties.Resources.bullet_arrow_down;
                                else
                                    e.Value = Properties.Resources.bullet_arrow_right;
                            }

                        }
                        break;

                    case "ColReferenceCC":
                        {
                            if (transac.TypeDeLigne == Entites.Transaction.TypeLigne.entete)
                                e.Value = transac.Reference;
                        }
                        break;

                    case "colCommandeClientCC":
                        {
                            if (transac.TypeDeLigne == Entites.Transaction.TypeLigne.entete)
                                e.Value = transac.CommandeClient;
                        }
                        break;

                    case "colDateCC":
                        {
                            if (transac.TypeDeLigne == Entites.Transaction.TypeLigne.entete)
                                e.Value = transac.DateTransaction.ToShortDateString();
                        }
                        break;

                    // This column shows the client on header rows and the Details text on detail
                    // rows.
                    case "colClientCC":
                        {
                            if (transac.TypeDeLigne == Entites.Transaction.TypeLigne.entete)
                            {
                                e.Value = transac.Client;
                            }
                            else
                            {
                                e.Value = transac.Details;
                            }
                        }
                        break;

                    // Quantity is shown only on detail rows with a nonzero QteVendue. The unit
                    // code comes from the shared LstMesures, using CodeAn in English and Code
                    // otherwise. If IdUniteMesure is 0 or has no match, the quantity is followed
                    // by a space and no unit.
                    case "colQteCC":
                        {
                            if (transac.TypeDeLigne == Entites.Transaction.TypeLigne.detail)
                            {
                                if (transac.QteVendue != 0)
                                {
                                    Entites.Mesure mesure = null;

                                    if (transac.IdUniteMesure > 0)
                                        mesure = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == transac.IdUniteMesure);

                                    e.Value = Methodes.DecimalToString(transac.QteVendue) + " " + ((mesure != null) ? (Langue.IsAnglais() ? mesure.CodeAn : mesure.Code) : string.Empty);
                                }
                            }
                        }
                        break;

                    case "colModeLivraisonCC":
                        {
                            if (transac.TypeDeLigne == Entites.Transaction.TypeLigne.detail)
                            {
                                if (string.IsNullOrWhiteSpace(transac.ModeLivraison)==false)
                                {
                                    e.Value = transac.ModeLivraison;
                                }
                            }
                        }
                        break;

                    case "colCourrielCC":
                        {
                            if (transac.TypeDeLigne == Entites.Transaction.TypeLigne.entete)
                                e.Value = transac.CourrielClient;
                        }
                        break;

                    // The total appears on any row type that has a SousTotal. The "C" format
                    // follows the current culture's currency.
                    case "colTotalCC":
                        {
                            if (transac.SousTotal != null)
                                e.Value = transac.SousTotal.Value.ToString("C");
                        }
                        break;

                    // On header rows, this column shows the "will advise" text when Avisera is
                    // set, or else the required date if one exists. Detail rows show their Statut
                    // here instead.
                    case "colDateRequiseCC":
                        {
                            if (transac.TypeDeLigne == Entites.Transaction.TypeLigne.entete)
                            {
                                if (transac.Avisera)
                                {
                                    if (Langue.IsAnglais())
                                        e.Value = "WILL ADVISE";
                                    else
                                        e.Value = "AVISERA";
                                }
                                else
                                {
                                    if (transac.DateRequise != null)
                                        e.Value = transac.DateRequise.Value.ToShortDateString();
                                }
                            }

                            else if (transac.TypeDeLigne == Entites.Transaction.TypeLigne.detail)
                                e.Value = transac.Statut;
                        }
                        break;

                    // The comment is shown on header and detail rows alike.
                    case "ColCommentaireCC":
                        {
                            e.Value = transac.Commentaire;
                        }
                        break;

                    // Header rows show Statut. Detail rows show a request label, and a
                    // cancellation request wins over a change request. Detail rows with neither
                    // flag stay blank.
                    case "colStatutCC":
                        {
                            if (transac.TypeDeLigne == Entites.Transaction.TypeLigne.entete)
                                e.Value = transac.Statut;

                            else if (transac.TypeDeLigne == Entites.Transaction.TypeLigne.detail)
                            {
                                if (transac.DemandeAnnulation)
                                {
                                    if (Langue.IsAnglais())
                                        e.Value = "CANCELLATION REQUEST";
                                    else
                                        e.Value = "DEMANDE D'ANNULATION";
                                }
                                else if (transac.DemandeModification)
                                {
                                    if (Langue.IsAnglais())
                                        e.Value = "CHANGE REQUEST";
                                    else
                                        e.Value = "DEMANDE DE MODIFICATION";
                                }

                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Styles dgvTransactions cells. The reference column is drawn link-like with refFont and
        /// the HotTrack colour. In the status column, a cancellation request is styled first, then
        /// a change request, then a header for a new order, then header and detail rows in detailed
        /// mode. Other columns are styled by modeencours and row type.
        /// </summary>
        private void dgvTransactions_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstTransaction.Count)
            {
                Entites.Transaction transac = lstTransaction[e.RowIndex];

                if (dgvTransactions.Columns[e.ColumnIndex].Name == ColReferenceCC.Name)
                {
                    e.CellStyle.Font = refFont;
                    e.CellStyle.ForeColor = SystemColors.HotTrack;
                }

                if (dgvTransactions.Columns[e.ColumnIndex].Name == colStatutCC.Name)
                {
                    if (transac.DemandeAnnulation)
                    {
                        e.CellStyle.BackColor = Util.GetCouleurTextbox;
                        e.CellStyle.Font = refFont;
                        e.CellStyle.ForeColor = SystemColors.HotTrack;
                    }
                    else if (transac.DemandeModification)
                    {
                        e.CellStyle.BackColor = System.Drawing.Color.Yellow;
                        e.CellStyle.Font = refFont;
                        e.CellStyle.ForeColor = SystemColors.HotTrack;
                    }
                    else if (transac.TypeDeLigne == TypeLigne.entete && transac.StatutDeLaCommande == Entites.Transaction.StatutCommande.nouvellecommande)
                    {
                        e.CellStyle.BackColor = System.Drawing.Color.LightGreen;
                    }
                    else if (modeencours == ModeTransaction.detaille && transac.TypeDeLigne == TypeLigne.entete)
                    {
                        e.CellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                        e.CellStyle.BackColor = e.CellStyle.BackColor = SystemColors.GradientInactiveCaption;
                    }
                    else if (modeencours == ModeTransaction.detaille && transac.TypeDeLigne == TypeLigne.detail)
                    {
                        e.CellStyle.BackColor = SystemColors.Window;
                    }
                }
                else
                {
                    // In header mode, header rows get a regular 9-point font. The inner check
                    // keeps refFont on the reference column, which reaches this branch when it is
                    // not the status column.
                    if (modeencours == ModeTransaction.entete && transac.TypeDeLigne == TypeLigne.entete)
                    {
                        if (dgvTransactions.Columns[e.ColumnIndex].Name != ColReferenceCC.Name && dgvTransactions.Columns[e.ColumnIndex].Name != colStatutCC.Name)
                            e.CellStyle.Font = new Font("Microsoft Sans Serif", 9);
                    }
                    else if (modeencours == ModeTransaction.detaille && transac.TypeDeLigne == TypeLigne.entete)
                    {
                        // In detailed mode, header rows are bold except for the reference column,
                        // which keeps refFont. They also get a tinted background that sets them
                        // apart from detail rows, which use the Window colour.
                        if (dgvTransactions.Columns[e.ColumnIndex].Name != ColReferenceCC.Name)
                            e.CellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                        e.CellStyle.BackColor = SystemColors.GradientInactiveCaption;
                    }
                    else if (modeencours == ModeTransaction.detaille && transac.TypeDeLigne == TypeLigne.detail)
                    {
                        e.CellStyle.BackColor = SystemColors.Window;
                    }
                }
            }
        }



        /// <summary>
        /// A click on a header's reference opens that transaction. A click on a status cell that
        /// carries a request either expands the header's detail rows or opens the approval dialog
        /// for one detail line.
        /// </summary>
        private void dgvTransactions_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstTransaction.Count)
            {
                Entites.Transaction transac = lstTransaction[e.RowIndex];

                // The transaction form opens modally. The grid is reloaded with true only after
                // the form closes, so any edits made there show up.
                if (dgvTransactions.Columns[e.ColumnIndex].Name == ColReferenceCC.Name && transac.TypeDeLigne == Entites.Transaction.TypeLigne.entete)
                {
                    frmTransaction2 frmtrans = new frmTransaction2(transac.IdTransaction);
                    frmtrans.ShowDialog();

                    ChargerTblCommandeRecus(true);
                }
                else if (dgvTransactions.Columns[e.ColumnIndex].Name == colStatutCC.Name && (transac.DemandeModification || transac.DemandeAnnulation))
                {
                    // Expands this header. It keeps the scroll position and switches to detailed
                    // mode. It removes every detail row and collapses every header, so only one
                    // header is open at a time. It then inserts this header's fetched details
                    // right after it and reloads with false.
                    if (transac.TypeDeLigne == TypeLigne.entete)
                    {
                        int index = this.dgvTransactions.FirstDisplayedScrollingRowIndex;

                        modeencours = ModeTransaction.detaille;

                        lstTransaction.RemoveAll(d => d.TypeDeLigne == TypeLigne.detail);
                        lstTransaction.ForEach(es =>
                        {
                            if (es.Expanded) es.Expanded = false;
                        });

                        // The index is taken after the removal so it points to the header's
                        // current position. For example, in H1, D1, D2, H2, clicking H2 leaves H1,
                        // H2, so its index is 1 and its details are inserted starting at 2.
                        int indexTrans = lstTransaction.IndexOf(transac);

                        lstTransaction.InsertRange(indexTrans + 1, Entites.Singleton.GetInstance.GetDatabase.GetFacturation
                                                    .GetLstDetailTransactionPourCommandeRecus(transac.IdTransaction, Langue.IsAnglais()));

                        transac.Expanded = true;
                        ChargerTblCommandeRecus(false);

                        // The old first visible row is restored only if it is above 0 and still
                        // inside the new list.
                        if (index > 0 && index < lstTransaction.Count)
                            this.dgvTransactions.FirstDisplayedScrollingRowIndex = index;

                        // Repaints the form, calls RefreshVisuel, and runs the size-change handler
                        // with null args so the layout adjusts to the new row count.
                        this.Refresh();
                        this.RefreshVisuel();
                        frmProduitACommander_SizeChanged(null, null);
                    }
                    else
                    {
                        // For a detail row, its IdTransaction is used to fetch the matching
                        // client-order line. If that line is missing or has no adjustment or
                        // cancellation request, nothing happens.
                        Entites.Transaction.Detail.CommandeClient cc = Entites.Singleton.GetInstance.GetDatabase.GetFacturation
                                                    .GetDetailCommandeClientParIdLigneTransaction(transac.IdTransaction);

                        if (cc == null)
                            return;

                        if (!(cc.DemandeAjustement || cc.DemandeAnnulation))
                            return;

                        // If both flags are set, the cancellation dialog is the one shown. In both
                        // branches the grid is reloaded only when the modal dialog reports
                        // NotificationTraite.
                        if (cc.DemandeAnnulation)
                        {
                            var frmdemande = new frmApprouverDemandeChangement(TypeDemande.annulation, cc);
                            frmdemande.ShowDialog();

                            if (frmdemande.NotificationTraite)
                                ChargerTblCommandeRecus(true);
                        }
                        else if (cc.DemandeAjustement)
                        {
                            var frmdemande = new frmApprouverDemandeChangement(TypeDemande.changement, cc);
                            frmdemande.ShowDialog();

                            if (frmdemande.NotificationTraite)
                                ChargerTblCommandeRecus(true);
                        }

                    }
                }
            }

        }
    }
}
