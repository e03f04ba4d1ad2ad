/*
 * Shows the online-store payments of grouped orders in a virtual-mode grid, filtered by a From/To
 * date range, and lets the user pick payments to pay back to merchants. When the form is shown it
 * loads the local orders, merchants, suppliers, merchant refunds and in-store payments. Search
 * then builds one PaiementShopify per kept API transaction or in-store payment, joins each to its
 * merchant, and filters and sorts them into paiementsShopify. Grid row i always shows element i of
 * that list: values are read in CellValueNeeded and checkbox changes are written back in
 * CellValuePushed. Sorting, refunding and reloading all end by rebuilding the rows.
 */
using ClosedXML.Excel;
using Qios.DevSuite.Components;
using ShopifySync;
using static ShopifySync.Synchronisation;
using static RENSATIX.Comptabilite.Client.Regroupement;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Rapports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Succursale = RENSATIX.Comptabilite.Client.Regroupement.Succursale;
using Fournisseur = RENSATIX.Comptabilite.Client.Regroupement.Fournisseur;

namespace RENSATIX.Solvaria_Regroupement
{
    /// <summary>
    /// Ribbon form. Every grid handler indexes paiementsShopify by row index, so the list order and
    /// the grid rows must change together.
    /// </summary>
    public class frmPaiementsShopify : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Backing list for the virtual grid. It is null until the first search, and each reorder
        /// must be followed by RemplirTbl(false) so the read-only cells match the new positions.
        /// </summary>
        private List<PaiementShopify> paiementsShopify;
        /// <summary>
        /// Local grouped orders. API orders are matched to them by ShopifyId == legacyResourceId to
        /// find the merchant, and a payment with no match keeps IdMarchand 0.
        /// </summary>
        private List<CommandeECommerce> commandes_regroupement;
        /// <summary>
        /// Existing merchant refunds, matched to transactions by ShopifyPaymentId. A positive
        /// IdPaiementFournisseur marks a payment as already refunded. The list is reloaded after
        /// the refund form closes.
        /// </summary>
        private List<CommandeECommerce.RemboursementMarchand> remboursements_marchand;
        /// <summary>
        /// Merchants, keyed by IdClient. Orders point to them through IdMarchand, and the refund
        /// action uses them to name merchants that have no supplier.
        /// </summary>
        private List<Succursale> marchands;
        /// <summary>
        /// Suppliers, linked to a merchant when their IdClient equals the merchant's IdClient. The
        /// list is refreshed after new associations are made.
        /// </summary>
        private List<Fournisseur> fournisseurs;
        /// <summary>
        /// In-store payments. Only entries with PmtEnMagasin set and a Date become rows.
        /// </summary>
        private List<CommandeECommerce.PaiementEnMagasin> paiements_enmagasin;

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrInventaireSolvaria;
        private QToolBar qtbASRecherche;
        private QToolItem qitmFermer;
        private CustomDataGridView dgvPaiements;
        private Label label1;
        private ControlesRensatix.ChoixDate dtpDu;
        private ControlesRensatix.ChoixDate dtpAu;
        private Label label2;
        private QButton btnRechercher;
        private ImageList imgColumnHeader;
        private QToolBar qToolBar1;
        private QToolItem qitmParametres;
        private QToolItem qitmRapport;
        private DataGridViewTextBoxColumn ColCommandeShopify;
        private DataGridViewTextBoxColumn ColDateCommande;
        private DataGridViewTextBoxColumn ColTotalCommande;
        private DataGridViewTextBoxColumn ColDatePaiement;
        private DataGridViewTextBoxColumn ColMtnPaiement;
        private DataGridViewTextBoxColumn ColTypePaiement;
        private DataGridViewTextBoxColumn ColStatutPaiement;
        private DataGridViewTextBoxColumn ColMarchand;
        private DataGridViewCheckBoxColumn ColSelectionner;
        private QToolItem qitmRembourser;
        private Label label3;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because the other two calls touch its controls. No
        /// data is loaded here; that waits for the Shown event.
        /// </summary>
        public frmPaiementsShopify()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Overwrites the French designer texts with English ones when the language is English;
        /// otherwise the designer texts stay.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais() == true)
            {
                Text = "Shopify Payments";
                qitmRapport.Title = "Report";
                qitmRembourser.Title = "Refund selected payments";
                qitmParametres.Title = "Settings";

                label3.Text = "Find Shopify payments for the desired time period";
                label1.Text = "From";
                label2.Text = "To";
                btnRechercher.Text = "Search";

                ColCommandeShopify.HeaderText = "Shopify order";
                ColDateCommande.HeaderText = "Order date";
                ColDatePaiement.HeaderText = "Payment date";
                ColMtnPaiement.HeaderText = "Payment amount";
                ColTypePaiement.HeaderText = "Payment type";
                ColStatutPaiement.HeaderText = "Payment status";
                ColMarchand.HeaderText = "Merchant";
            }
        }

        /// <summary>
        /// Hands both date text boxes to EvenementControle.ActiverEntree. It then sets both dates
        /// to now and clears their text. Blank text is what every date filter treats as "no bound",
        /// so a first search has no date limits.
        /// </summary>
        private void Chargement()
        {
            EvenementControle evc = new EvenementControle(this);

            evc.ActiverEntree(dtpDu.txtDate, dtpAu.txtDate);
            dtpDu.Date = DateTime.Now;
            dtpAu.Date = DateTime.Now;
            dtpDu.txtDate.ResetText();
            dtpAu.txtDate.ResetText();
        }

        /// <summary>
        /// With loadFromDB true, rebuilds paiementsShopify from the API and the lists loaded in
        /// frmPaiementsShopify_Shown, which must already be filled. With false, it only rebuilds
        /// the grid rows from the current list order, for example after a sort.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            Cursor = Cursors.AppStarting;
            // Clearing first makes Rows.Add(count) below leave exactly one row per list element.
            dgvPaiements.Rows.Clear();

            if (loadFromDB == true)
            {
                // A new list drops every previous Selectionner check, so a search always starts
                // with nothing selected.
                paiementsShopify = new List<PaiementShopify>();

                // Liste des paiements shopify des commandes qui ont été synchonisées par regroupement
                List<ShopifySync.Poco.GraphQL.Orders.Node> lstpmts = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetLstPaiementsRegroupement();

                // One order can yield several rows, one for each transaction it keeps.
                foreach (ShopifySync.Poco.GraphQL.Orders.Node order in lstpmts)
                {
                    foreach (ShopifySync.Poco.GraphQL.Transaction transaction in order.transactions)
                    {
                        // On ne s'occupe pas des autorisations de paiement ni paiement d'achats et aux caisse
                        if (transaction.kind == "AUTHORIZATION" || transaction.gateway == "manual") continue;

                        // Every skipped transaction adds no row, so row count can be lower than
                        // the transaction count.
                        PaiementShopify pmt = new PaiementShopify();

                        pmt.IDOrderShopify = order.id;
                        pmt.LegacyIDOrderShopify = order.legacyResourceId;
                        pmt.IDOrderTransactionShopify = transaction.id;
                        pmt.Kind = transaction.kind;

                        // Commande
                        pmt.OrderCreatedAt = order.createdAt;
                        pmt.OrderNumber = order.name;

                        // Paiement
                        pmt.Payment = Convert.ToDecimal(transaction.amountSet.presentmentMoney.amount, CultureInfo.InvariantCulture);
                        pmt.PaymentCreatedAt = transaction.createdAt;
                        pmt.Status = transaction.status;
                                                                           
                        // Total
                        pmt.Total = Convert.ToDecimal(order.totalPriceSet.presentmentMoney.amount, CultureInfo.InvariantCulture);
                        // The net amount is compared with Payment when the row is checked, to warn
                        // about orders already refunded to the customer.
                        pmt.TotalPaymentNet = Convert.ToDecimal(order.netPaymentSet.presentmentMoney.amount, CultureInfo.InvariantCulture);

                        // Grph QL classes pour actionner le remboursement
                        pmt.ShopifyGraphQLOrder = order;

                        // Origine du paiement Shopify
                        pmt.ProvenancePaiement = PaiementShopify.Provenance.shopify;


                        // Cherche le marchand
                        CommandeECommerce commande = commandes_regroupement.Find(c => c.ShopifyId == order.legacyResourceId);
                        // Without a local order the payment keeps IdMarchand 0 and an empty
                        // merchant name, and later becomes non-selectable.
                        if (commande != null)
                        {
                            // Only a positive supplier payment id is copied, so 0 keeps meaning
                            // "not yet refunded to the merchant".
                            CommandeECommerce.RemboursementMarchand remb = remboursements_marchand.Find(p => p.ShopifyPaymentId == transaction.id);
                            if (remb != null && remb.IdPaiementFournisseur.HasValue && remb.IdPaiementFournisseur.Value > 0) pmt.IdPaiementFournisseur = remb.IdPaiementFournisseur.Value;

                            // A local order whose merchant id is not in marchands also leaves
                            // IdMarchand at 0.
                            Succursale marchand = marchands.Find(m => m.IdClient == commande.IdMarchand);
                            if (marchand != null)
                            {
                                pmt.IdMarchand = marchand.IdClient;
                                pmt.Marchand = marchand.NomSurShopify;
                            }
                        }

                        // Rows are added before the date filter; out-of-range ones are removed
                        // further down.
                        paiementsShopify.Add(pmt);
                    }
                }

                #region paiement en magasin

                // Liste des paiements et remboursements en magasin
                foreach (CommandeECommerce.PaiementEnMagasin pmt_magasin in paiements_enmagasin.FindAll(p => p.PmtEnMagasin && p.Date.HasValue && (string.IsNullOrWhiteSpace(dtpDu.txtDate.Text) || dtpDu.Date.Date == new DateTime(1, 1, 1).Date || p.Date.Value.Date >= dtpDu.Date.Date) && (string.IsNullOrWhiteSpace(dtpAu.txtDate.Text) || dtpAu.Date.Date == new DateTime(1, 1, 1).Date || p.Date.Value.Date <= dtpAu.Date.Date)))
                {
                    // The in-store list was filtered before this loop: an entry needs PmtEnMagasin
                    // and a Date within the From/To bounds, where blank text or a year-1 date
                    // means no bound. Here each entry is linked to the API order whose
                    // legacyResourceId equals its ShopifyOrderId. If there is no such order, the
                    // order fields stay at their defaults and ShopifyGraphQLOrder is null, so
                    // clicking its order cell does nothing.
                    ShopifySync.Poco.GraphQL.Orders.Node order = lstpmts.Find(o => o.legacyResourceId == pmt_magasin.ShopifyOrderId);
                    PaiementShopify pmt = new PaiementShopify();

                    // Commande
                    if (order != null)
                    {
                        pmt.IDOrderShopify = order.id;
                        pmt.LegacyIDOrderShopify = order.legacyResourceId;
                        pmt.OrderNumber = order.name;
                        pmt.OrderCreatedAt = order.createdAt;
                        pmt.Total = Convert.ToDecimal(order.totalPriceSet.presentmentMoney.amount, CultureInfo.InvariantCulture);
                        pmt.TotalPaymentNet = Convert.ToDecimal(order.netPaymentSet.presentmentMoney.amount, CultureInfo.InvariantCulture);
                    }

                    // Paiement
                    pmt.Kind = Langue.IsAnglais() == true ? "IN-STORE" : "EN MAGASIN";
                    // A missing amount shows as 0. A missing date can't reach this point because
                    // of the filter, but would fall back to year 1.
                    pmt.Payment = pmt_magasin.Montant ?? 0;
                    pmt.PaymentCreatedAt = pmt_magasin.Date ?? new DateTime(1, 1, 1);

                    // Grph QL classes pour actionner le remboursement
                    pmt.ShopifyGraphQLOrder = order;

                    // Origine du paiement Shopify
                    pmt.ProvenancePaiement = PaiementShopify.Provenance.magasin;


                    // Cherche le marchand
                    CommandeECommerce commande = commandes_regroupement.Find(c => c.ShopifyId == pmt_magasin.ShopifyOrderId);
                    // Only the merchant is looked up here, with no refund lookup, because in-store
                    // rows are never made selectable.
                    if (commande != null)
                    {
                        Succursale marchand = marchands.Find(m => m.IdClient == commande.IdMarchand);
                        if (marchand != null)
                        {
                            pmt.IdMarchand = marchand.IdClient;
                            pmt.Marchand = marchand.NomSurShopify;
                        }
                    }

                    // In-store rows carry no Status, so StatusToString shows the raw empty value
                    // for them.
                    paiementsShopify.Add(pmt);
                }

                #endregion

                // On enlève les paiements qui ne sont pas dans la période demandée.
                if (!string.IsNullOrWhiteSpace(dtpDu.txtDate.Text) && dtpDu.Date.Date != new DateTime(1, 1, 1).Date) paiementsShopify.RemoveAll(p => p.PaymentCreatedAt.Date < dtpDu.Date.Date);
                if (!string.IsNullOrWhiteSpace(dtpAu.txtDate.Text) && dtpAu.Date.Date != new DateTime(1, 1, 1).Date) paiementsShopify.RemoveAll(p => p.PaymentCreatedAt.Date > dtpAu.Date.Date);

                // The default order is ascending payment date; header clicks reorder it later.
                paiementsShopify = paiementsShopify.OrderBy(p => p.PaymentCreatedAt).ToList();
            }


            if (paiementsShopify.Count > 0)
            {
                // In virtual mode this only creates empty rows; each displayed value is then asked
                // for through CellValueNeeded.
                dgvPaiements.Rows.Add(paiementsShopify.Count);

                // RowCount equals paiementsShopify.Count here, so index i addresses the same
                // payment in both.
                for(int i = 0; i < dgvPaiements.RowCount; i++)
                {
                    PaiementShopify pmt = paiementsShopify[i];

                    // On ne permet pas le remboursement du marchand si:
                    //      - Échoué
                    //      - Remboursement
                    //      - Aucun marchand
                    //      - Déjà remboursé au marchand
                    //      - Paiement en magasin
                    if (pmt.Status == "FAILURE" || pmt.Kind == "REFUND" || pmt.IdMarchand <= 0 || pmt.IdPaiementFournisseur > 0 || pmt.ProvenancePaiement == PaiementShopify.Provenance.magasin)
                    {
                        // Replacing the checkbox cell with a read-only text cell hides the box on
                        // that row. CellValueNeeded and the header double-click tell selectable
                        // rows apart by checking whether the cell is still a
                        // DataGridViewCheckBoxCell. Because rows are cleared on every rebuild, the
                        // swap is redone for the new positions each time.
                        dgvPaiements.Rows[i].Cells["ColSelectionner"] = new DataGridViewTextBoxCell();
                        dgvPaiements.Rows[i].Cells["ColSelectionner"].ReadOnly = true;
                    }
                }

                // Rows.Add would otherwise leave a cell highlighted.
                dgvPaiements.ClearSelection();
            }

            Cursor = Cursors.Default;
        }

        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Virtual-mode value source. It picks the field by column Name from the list element at
        /// the row index, and the bounds check ignores rows outside the list.
        /// </summary>
        private void dgvPaiements_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < paiementsShopify.Count)
            {
                PaiementShopify pmt = paiementsShopify[e.RowIndex];

                switch (dgvPaiements.Columns[e.ColumnIndex].Name)
                {
                    case "ColCommandeShopify": e.Value = pmt.OrderNumber; break;
                    case "ColDateCommande": e.Value = pmt.OrderCreatedAt.ToShortDateString(); break;
                    case "ColTotalCommande": e.Value = pmt.Total.ToString("C"); break;
                    case "ColDatePaiement": e.Value = pmt.PaymentCreatedAt.ToShortDateString(); break;
                    // Refunds are shown negative in current-culture currency: a REFUND of 25 is
                    // displayed as -25.00 with the local symbol. The stored Payment stays
                    // positive, so sorting by this column orders by the unsigned amount.
                    case "ColMtnPaiement": e.Value = $"{ (pmt.Kind == "REFUND" ? pmt.Payment * (-1) : pmt.Payment).ToString("C")}"; break;
                    case "ColTypePaiement": e.Value = pmt.KindToString; break;
                    case "ColStatutPaiement": e.Value = pmt.StatusToString; break;
                    case "ColMarchand": e.Value = pmt.Marchand; break;
                    case "ColSelectionner":
                        // Rows whose checkbox was swapped for a text cell get no value and show an
                        // empty cell.
                        if (dgvPaiements.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewCheckBoxCell)) e.Value = pmt.Selectionner;
                        break;
                }
            }
        }

        /// <summary>
        /// Always reloads from the API so that the current From/To text is applied.
        /// </summary>
        private void btnRechercher_Click(object sender, EventArgs e)
        {
            RemplirTbl(true);
        }

        /// <summary>
        /// Colors the amount and type of REFUND rows dark red; other columns and rows keep their
        /// default style.
        /// </summary>
        private void dgvPaiements_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < paiementsShopify.Count)
            {
                PaiementShopify pmt = paiementsShopify[e.RowIndex];

                switch (dgvPaiements.Columns[e.ColumnIndex].Name)
                {
                    case "ColMtnPaiement":
                    case "ColTypePaiement":
                        if (pmt.Kind == "REFUND")
                            e.CellStyle.ForeColor = Color.DarkRed;
                        break;
                }
            }
        }

        /// <summary>
        /// Attaching any handler stops the grid from showing its default data-error dialog, and
        /// this one does nothing further with the error.
        /// </summary>
        private void dgvPaiements_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            
        }

        /// <summary>
        /// Sorts paiementsShopify for the clicked header, then redraws. ColSelectionner is a
        /// checkbox column, which is NotSortable by default, so clicks on it are left to the
        /// double-click handler.
        /// </summary>
        private void dgvPaiements_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && paiementsShopify != null)
            {
                if (dgvPaiements.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    // SORT

                    bool asc = false;

                    // Check current column sorted
                    if (dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                    {
                        // A column not yet ascending, including one just clicked for the first
                        // time, sorts ascending. A second click on the same column sorts
                        // descending.
                        asc = true;
                        dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    // Descending sorted
                    else { dgvPaiements.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending; }

                    // Clear other column sort
                    foreach (DataGridViewColumn col in dgvPaiements.Columns) 
                    { 
                        // Only the clicked column keeps a glyph, so the glyph always names the
                        // active sort.
                        if (col.Index == e.ColumnIndex) continue;
                        col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;    
                    }

                    switch (dgvPaiements.Columns[e.ColumnIndex].Name)
                    {
                        case "ColCommandeShopify":
                            if(asc)
                                paiementsShopify = paiementsShopify.OrderBy(r => r.OrderNumber).ToList();
                            else
                                paiementsShopify = paiementsShopify.OrderByDescending(r => r.OrderNumber).ToList();
                            break;
                        case "ColDateCommande":
                            if (asc)
                                paiementsShopify = paiementsShopify.OrderBy(r => r.OrderCreatedAt).ToList();
                            else
                                paiementsShopify = paiementsShopify.OrderByDescending(r => r.OrderCreatedAt).ToList();
                            break;
                        case "ColTotalCommande":
                            if (asc)
                                paiementsShopify = paiementsShopify.OrderBy(r => r.Total).ToList();
                            else
                                paiementsShopify = paiementsShopify.OrderByDescending(r => r.Total).ToList();
                            break;
                        case "ColDatePaiement":
                            if (asc)
                                paiementsShopify = paiementsShopify.OrderBy(r => r.PaymentCreatedAt).ToList();
                            else
                                paiementsShopify = paiementsShopify.OrderByDescending(r => r.PaymentCreatedAt).ToList();
                            break;
                        case "ColMtnPaiement":
                            if (asc)
                                paiementsShopify = paiementsShopify.OrderBy(r => r.Payment).ToList();
                            else
                                paiementsShopify = paiementsShopify.OrderByDescending(r => r.Payment).ToList();
                            break;
                        // Type and status sort by their displayed text, so the order follows the
                        // text returned for the current language.
                        case "ColTypePaiement":
                            if (asc)
                                paiementsShopify = paiementsShopify.OrderBy(r => r.KindToString).ToList();
                            else
                                paiementsShopify = paiementsShopify.OrderByDescending(r => r.KindToString).ToList();
                            break;
                        case "ColStatutPaiement":
                            if (asc)
                                paiementsShopify = paiementsShopify.OrderBy(r => r.StatusToString).ToList();
                            else
                                paiementsShopify = paiementsShopify.OrderByDescending(r => r.StatusToString).ToList();
                            break;
                        case "ColMarchand":
                            if (asc)
                                paiementsShopify = paiementsShopify.OrderBy(r => r.Marchand).ToList();
                            else
                                paiementsShopify = paiementsShopify.OrderByDescending(r => r.Marchand).ToList();
                            break;
                    }

                    // Selections survive the sort because Selectionner lives on the payment
                    // objects, not on the rows.
                    RemplirTbl(false);
                }
            }
        }

        /// <summary>
        /// Draws image 0 of imgColumnHeader over the empty header of the checkbox column in place
        /// of text. For example, a 30-pixel cell and a 16-pixel image give a left offset of 7.
        /// </summary>
        private void dgvPaiements_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if(e.RowIndex == -1 && dgvPaiements.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);
                Point pt = e.CellBounds.Location;  // Position in the cell.

                int offset = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                pt.X += offset;
                // Header height halved, less 7, sets the top edge; a 24-pixel header puts the
                // image 5 pixels down.
                pt.Y += (dgvPaiements.Columns["ColSelectionner"].HeaderCell.Size.Height / 2) - 7;
                this.imgColumnHeader.Draw(e.Graphics, pt, 0);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Virtual-mode write-back of the checkbox into the matching PaiementShopify.
        /// </summary>
        private void dgvPaiements_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < paiementsShopify.Count)
            {
                PaiementShopify pmt = paiementsShopify[e.RowIndex];
                bool check;

                switch (dgvPaiements.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":
                        check = Convert.ToBoolean(e.Value);
                        // Checking a payment larger than its order's net total asks for
                        // confirmation. For example, a payment of 100 with a net of 60 after
                        // customer refunds shows the prompt. Answering No leaves Selectionner
                        // unchanged, so the box reverts on the next repaint. Unchecking never
                        // asks.
                        if (check && pmt.TotalPaymentNet < pmt.Payment)
                        {
                            string message;
                            if (Langue.IsAnglais() == true) message = "This order has been fully or partially refunded. Would you like to return the money to the merchant ?";
                            else message = "Cette commande a été entièrement ou partiellement remboursée. Désirez-vous remettre l'argent au marchand ?";

                            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes)) pmt.Selectionner = check;
                        }
                        else pmt.Selectionner = check;
                        break;
                }
            }
        }

        /// <summary>
        /// Ending the edit on the click itself makes CellValuePushed fire at once, rather than only
        /// when the cell loses focus.
        /// </summary>
        private void dgvPaiements_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex > -1 && e.RowIndex < paiementsShopify.Count && dgvPaiements.Columns[e.ColumnIndex].Name == "ColSelectionner")
                dgvPaiements.EndEdit();
        }

        /// <summary>
        /// A double-click on the checkbox header sets every selectable row to the opposite of the
        /// first selectable row's state. For example, if the first selectable row is checked, all
        /// rows become unchecked. Read-only rows are left alone.
        /// </summary>
        private void dgvPaiements_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (dgvPaiements.Columns[e.ColumnIndex].Name == "ColSelectionner" && paiementsShopify != null && paiementsShopify.Count > 0)
                {
                    bool check = false;
                    foreach (PaiementShopify pmt in paiementsShopify)
                    {
                        // IndexOf works as a row index because each element appears once and row i
                        // shows element i.
                        if (dgvPaiements.Rows[paiementsShopify.IndexOf(pmt)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                        {
                            check = !pmt.Selectionner;
                            break;
                        }
                    }

                    foreach (PaiementShopify pmt in paiementsShopify)
                        if (dgvPaiements.Rows[paiementsShopify.IndexOf(pmt)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                            pmt.Selectionner = check;

                    // Repainting asks CellValueNeeded again, so the new states become visible.
                    dgvPaiements.Refresh();
                }
            }
        }

        /// <summary>
        /// Clicking an order number opens its detail window. Rows without an API order, which can
        /// only be in-store ones, do nothing.
        /// </summary>
        private void dgvPaiements_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < paiementsShopify.Count)
            {
                switch (dgvPaiements.Columns[e.ColumnIndex].Name)
                {
                    case "ColCommandeShopify":

                        PaiementShopify pmt = paiementsShopify[e.RowIndex];
                        if (pmt.ShopifyGraphQLOrder == null) break;

                        // Get shopify online commande
                        CommandeEnLigne c = Entites.Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetCommandeEnLigne(Convert.ToInt64(pmt.LegacyIDOrderShopify), new Parametre(), Boutique.SOLVARIA);
                        // Attaches the GraphQL order already held by the row, converted with
                        // ToOrder.
                        c.ShopifyGraphQLOrder = pmt.ShopifyGraphQLOrder.ToOrder();

                        // Ouvrir la fenêtre des informations de la commande
                        frmInfoCommandeEnLigne info = new frmInfoCommandeEnLigne(c);
                        info.ShowDialog();

                        break;
                }
            }
        }

        /// <summary>
        /// Loads the five reference lists through one connection that is opened and closed around
        /// the reads. Refresh paints the form first, because these reads block the UI thread until
        /// they finish.
        /// </summary>
        private void frmPaiementsShopify_Shown(object sender, EventArgs e)
        {
            Refresh(); Cursor = Cursors.AppStarting;

            using (Connexion con = new Connexion(true))
            {
                con.MySqlCommande.Connection.Open();

                commandes_regroupement = Singleton.GetInstance.GetDatabase2.GetShopifyAPI.GetLstCommandeECommerce(con.MySqlCommande);
                marchands = Singleton.GetInstance.GetDatabase2.GetClient.GetLstRegroupementSuccursaleJoinClientSRegroupement(con.MySqlCommande);
                fournisseurs = Singleton.GetInstance.GetDatabase2.GetClient.GetLstRegroupementFournisseur(con.MySqlCommande);
                remboursements_marchand = Singleton.GetInstance.GetDatabase2.GetClient.GetLstRegroupementRemboursementMarchand(con.MySqlCommande);
                paiements_enmagasin = Singleton.GetInstance.GetDatabase2.GetClient.GetLstRegroupementPaiementEnMagasin(con.MySqlCommande);

                con.MySqlCommande.Connection.Close();
            }

            Cursor = Cursors.Default;
        }

        private void qitmParametres_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmPaiementShopifyParametre paramForm = new frmPaiementShopifyParametre();
            paramForm.ShowDialog();
        }

        /// <summary>
        /// Builds the report from paiementsShopify in its current sort order, so the report matches
        /// the grid.
        /// </summary>
        private void qitmRapport_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Cursor = Cursors.AppStarting;

            Parametre.InfoCompagnie infoCompagnie = new Parametre.InfoCompagnie();
            ReportHeader header = new ReportHeader();

            if (infoCompagnie != null)
                header.Company = infoCompagnie.Nom;

            if (Langue.IsAnglais() == true)
                header.Title = "SHOPIFY PAYMENTS";
            else
                header.Title = "PAIEMENTS SHOPIFY";

            // The period line checks only whether each date's text is blank, and gives one of
            // three wordings or none.
            if (!string.IsNullOrWhiteSpace(dtpDu.txtDate.Text) && !string.IsNullOrWhiteSpace(dtpAu.txtDate.Text))
            {
                if (Langue.IsAnglais() == true)
                    header.Reference = "From " + dtpDu.Date.ToLongDateString() + " to " + dtpAu.Date.ToLongDateString();
                else
                    header.Reference = "Du " + dtpDu.Date.ToLongDateString() + " au " + dtpAu.Date.ToLongDateString();

            }
            else if (!string.IsNullOrWhiteSpace(dtpDu.txtDate.Text))
            {
                if (Langue.IsAnglais() == true)
                    header.Reference = "From the " + dtpDu.Date.ToLongDateString();
                else
                    header.Reference = "À partir du " + dtpDu.Date.ToLongDateString();
            }
            else if (!string.IsNullOrWhiteSpace(dtpAu.txtDate.Text))
            {
                if (Langue.IsAnglais() == true)
                    header.Reference = "Until " + dtpAu.Date.ToLongDateString();
                else
                    header.Reference = "Jusqu'au " + dtpAu.Date.ToLongDateString();
            }

            Impressions.XtraPaiementsShopify xtraReport = new Impressions.XtraPaiementsShopify(header, paiementsShopify);
            xtraReport.CreateDocument();

            frmPrint frmP = new frmPrint(xtraReport);
            frmP.Show();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Refund flow. It needs at least one selected payment, then makes sure each merchant
        /// involved has a linked supplier. Next it opens the refund form with the selected payments
        /// and date bounds, and finally reloads the merchant refunds and the whole table.
        /// </summary>
        private void qitmRembourser_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string message;
            if (paiementsShopify == null || paiementsShopify.Count(p => p.Selectionner == true) <= 0)
            {
                if (Langue.IsAnglais() == true) message = "You must select at least one payment from the table below";
                else message = "Vous devez sélectionner au moins un paiement du tableau ci-bas";
                MessageBox.Show(message, "Attention");
                return;
            }

            List<PaiementShopify> lstpmts = paiementsShopify.FindAll(p => p.Selectionner == true);

            // Vérifie si le ou les marchand(s) on un fournisseur associé
            List<Succursale> lstSucsMarchandFournisseurAsocied = new List<Succursale>();
            // Payments are grouped by merchant so that each merchant without a supplier is asked
            // about only once.
            foreach (var pmt in lstpmts.GroupBy(p => p.IdMarchand).ToList())
            {
                Fournisseur fournisseur = fournisseurs.Find(f => f.IdClient == pmt.Key);
                if (fournisseur == null) lstSucsMarchandFournisseurAsocied.Add(marchands.Find(m => m.IdClient == pmt.Key));
            }

            if (lstSucsMarchandFournisseurAsocied.Count > 0)
            {
                if (Langue.IsAnglais() == true) message = "No supplier is associated with this merchant. You must associate a supplier with the merchant to proceed with the refund. This step is done once per merchant only.";
                else message = "Aucun fournisseur n'est associé à ce marchand. Vous devez obligatoirement associer un fournisseur au marchand pour procéder au remboursement. Cette étape se fait une fois par marchand seulement.";

                foreach (var marchand in lstSucsMarchandFournisseurAsocied)
                {
                    frmAssocierFournisseurAUnClient formAssoc = new frmAssocierFournisseurAUnClient(marchand, message);
                    formAssoc.ShowDialog();
                    // Cancelling any association, which leaves IdFournisseur at 0 or less, stops
                    // the whole refund before the refund form opens.
                    if (formAssoc.IdFournisseur <= 0) return;
                }

                // Reloaded so that the refund form receives the suppliers just associated.
                fournisseurs = Singleton.GetInstance.GetDatabase.GetClient.GetLstRegroupementFournisseur();
            }

            // On envoie au formulaire de remboursement
            DateTime? du = null;
            DateTime? au = null;
            // A bound is passed as null when its text is blank or its date is year 1, the same
            // rule the search uses.
            if (!string.IsNullOrWhiteSpace(dtpDu.txtDate.Text) && dtpDu.Date.Date != new DateTime(1, 1, 1).Date) du = dtpDu.Date;
            if (!string.IsNullOrWhiteSpace(dtpAu.txtDate.Text) && dtpAu.Date.Date != new DateTime(1, 1, 1).Date) au = dtpAu.Date;
            frmRembourserMarchands frmRemb = new frmRembourserMarchands(lstpmts, fournisseurs, du, au);
            frmRemb.ShowDialog();

            // On reload les info les remboursements marchands
            using (Connexion con = new Connexion(true))
            {
                con.MySqlCommande.Connection.Open();
                // Fresh refund records let the reload below give positive IdPaiementFournisseur
                // values to payments just refunded, which marks them as refunded and read-only.
                remboursements_marchand = Singleton.GetInstance.GetDatabase2.GetClient.GetLstRegroupementRemboursementMarchand(con.MySqlCommande);
                con.MySqlCommande.Connection.Close();
            }


            // On recharge le tableau des paiements shopify
            RemplirTbl(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid runs in VirtualMode, so its values come from the handlers
        /// wired below. ColSelectionner is the only column not marked ReadOnly, and the designer
        /// dates are replaced in Chargement.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPaiementsShopify));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            this.qrInventaireSolvaria = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qtbASRecherche = new QToolBar();
            this.qitmFermer = new QToolItem(this.components);
            this.qitmRapport = new QToolItem(this.components);
            this.qitmRembourser = new QToolItem(this.components);
            this.label1 = new Label();
            this.dtpDu = new ControlesRensatix.ChoixDate();
            this.dtpAu = new ControlesRensatix.ChoixDate();
            this.label2 = new Label();
            this.btnRechercher = new QButton();
            this.imgColumnHeader = new ImageList(this.components);
            this.qToolBar1 = new QToolBar();
            this.qitmParametres = new QToolItem(this.components);
            this.dgvPaiements = new CustomDataGridView();
            this.ColCommandeShopify = new DataGridViewTextBoxColumn();
            this.ColDateCommande = new DataGridViewTextBoxColumn();
            this.ColTotalCommande = new DataGridViewTextBoxColumn();
            this.ColDatePaiement = new DataGridViewTextBoxColumn();
            this.ColMtnPaiement = new DataGridViewTextBoxColumn();
            this.ColTypePaiement = new DataGridViewTextBoxColumn();
            this.ColStatutPaiement = new DataGridViewTextBoxColumn();
            this.ColMarchand = new DataGridViewTextBoxColumn();
            this.ColSelectionner = new DataGridViewCheckBoxColumn();
            this.label3 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.qrInventaireSolvaria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).BeginInit();
            this.SuspendLayout();
            // 
            // qrInventaireSolvaria
            // 
            this.qrInventaireSolvaria.Location = new Point(0, 0);
            this.qrInventaireSolvaria.Name = "qrInventaireSolvaria";
            this.qrInventaireSolvaria.Size = new Size(992, 28);
            this.qrInventaireSolvaria.TabIndex = 21;
            this.qrInventaireSolvaria.TabStop = false;
            this.qrInventaireSolvaria.Text = "Paiements Shopify";
            // 
            // qtbASRecherche
            // 
            this.qtbASRecherche.Configuration.CanClose = false;
            this.qtbASRecherche.Configuration.CanCustomize = false;
            this.qtbASRecherche.Configuration.CanMove = false;
            this.qtbASRecherche.Location = new Point(-1, 27);
            this.qtbASRecherche.Name = "qtbASRecherche";
            this.qtbASRecherche.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qtbASRecherche.RequestedPosition = 2;
            this.qtbASRecherche.RowIndex = 0;
            this.qtbASRecherche.Size = new Size(396, 30);
            this.qtbASRecherche.TabIndex = 24;
            this.qtbASRecherche.TabStop = false;
            this.qtbASRecherche.ToolBarIndex = 0;
            this.qtbASRecherche.ToolItems.AddRange(new QMenuItem[] {
            this.qitmFermer,
            this.qitmRapport,
            this.qitmRembourser});
            // 
            // qitmFermer
            // 
            this.qitmFermer.Icon = ((Icon)(resources.GetObject("qitmFermer.Icon")));
            this.qitmFermer.Title = RENSATIX.Strings.en_CA.RechercheAppelsService.Fermer;
            this.qitmFermer.MenuItemActivated += new QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // 
            // qitmRapport
            // 
            this.qitmRapport.Icon = ((Icon)(resources.GetObject("qitmRapport.Icon")));
            this.qitmRapport.Title = "Rapport";
            this.qitmRapport.MenuItemActivated += new QMenuEventHandler(this.qitmRapport_MenuItemActivated);
            // 
            // qitmRembourser
            // 
            this.qitmRembourser.Icon = ((Icon)(resources.GetObject("qitmRembourser.Icon")));
            this.qitmRembourser.Title = "Rembourser les paiements sélectionnés";
            this.qitmRembourser.MenuItemActivated += new QMenuEventHandler(this.qitmRembourser_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 102);
            this.label1.Name = "label1";
            this.label1.Size = new Size(23, 15);
            this.label1.TabIndex = 25;
            this.label1.Text = "Du";
            // 
            // dtpDu
            // 
            this.dtpDu.CalendrierOuvert = false;
            this.dtpDu.Date = new DateTime(2023, 4, 13, 0, 0, 0, 0);
            this.dtpDu.DateSaisie = null;
            this.dtpDu.DateTexte = null;
            this.dtpDu.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.dtpDu.FormatAfficheDate = null;
            this.dtpDu.Location = new Point(55, 100);
            this.dtpDu.MinimumSize = new Size(23, 23);
            this.dtpDu.Name = "dtpDu";
            this.dtpDu.Size = new Size(150, 23);
            this.dtpDu.TabIndex = 26;
            // 
            // dtpAu
            // 
            this.dtpAu.CalendrierOuvert = false;
            this.dtpAu.Date = new DateTime(2023, 4, 13, 0, 0, 0, 0);
            this.dtpAu.DateSaisie = null;
            this.dtpAu.DateTexte = null;
            this.dtpAu.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.dtpAu.FormatAfficheDate = null;
            this.dtpAu.Location = new Point(249, 100);
            this.dtpAu.MinimumSize = new Size(27, 23);
            this.dtpAu.Name = "dtpAu";
            this.dtpAu.Size = new Size(150, 23);
            this.dtpAu.TabIndex = 28;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(222, 102);
            this.label2.Name = "label2";
            this.label2.Size = new Size(21, 15);
            this.label2.TabIndex = 27;
            this.label2.Text = "Au";
            // 
            // btnRechercher
            // 
            this.btnRechercher.Image = null;
            this.btnRechercher.Location = new Point(423, 98);
            this.btnRechercher.Name = "btnRechercher";
            this.btnRechercher.Size = new Size(96, 23);
            this.btnRechercher.TabIndex = 29;
            this.btnRechercher.Text = "Rechercher";
            this.btnRechercher.Click += new EventHandler(this.btnRechercher_Click);
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // qToolBar1
            // 
            this.qToolBar1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new Point(870, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new Size(110, 30);
            this.qToolBar1.TabIndex = 30;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new QMenuItem[] {
            this.qitmParametres});
            // 
            // qitmParametres
            // 
            this.qitmParametres.Icon = ((Icon)(resources.GetObject("qitmParametres.Icon")));
            this.qitmParametres.Title = "Paramètres";
            this.qitmParametres.MenuItemActivated += new QMenuEventHandler(this.qitmParametres_MenuItemActivated);
            // 
            // dgvPaiements
            // 
            this.dgvPaiements.AllowUserToAddRows = false;
            this.dgvPaiements.AllowUserToDeleteRows = false;
            this.dgvPaiements.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = SystemColors.GradientInactiveCaption;
            this.dgvPaiements.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPaiements.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgvPaiements.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPaiements.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvPaiements.BorderStyle = BorderStyle.None;
            this.dgvPaiements.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvPaiements.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPaiements.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPaiements.Columns.AddRange(new DataGridViewColumn[] {
            this.ColCommandeShopify,
            this.ColDateCommande,
            this.ColTotalCommande,
            this.ColDatePaiement,
            this.ColMtnPaiement,
            this.ColTypePaiement,
            this.ColStatutPaiement,
            this.ColMarchand,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dgvPaiements.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPaiements.EnableHeadersVisualStyles = false;
            this.dgvPaiements.GridColor = SystemColors.ButtonHighlight;
            this.dgvPaiements.Location = new Point(12, 140);
            this.dgvPaiements.MultiSelect = false;
            this.dgvPaiements.Name = "dgvPaiements";
            this.dgvPaiements.RowHeadersVisible = false;
            this.dgvPaiements.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvPaiements.Size = new Size(968, 582);
            this.dgvPaiements.TabIndex = 0;
            this.dgvPaiements.TabStop = false;
            this.dgvPaiements.VirtualMode = true;
            this.dgvPaiements.CellClick += new DataGridViewCellEventHandler(this.dgvPaiements_CellClick);
            this.dgvPaiements.CellContentClick += new DataGridViewCellEventHandler(this.dgvPaiements_CellContentClick);
            this.dgvPaiements.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvPaiements_CellFormatting);
            this.dgvPaiements.CellPainting += new DataGridViewCellPaintingEventHandler(this.dgvPaiements_CellPainting);
            this.dgvPaiements.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvPaiements_CellValueNeeded);
            this.dgvPaiements.CellValuePushed += new DataGridViewCellValueEventHandler(this.dgvPaiements_CellValuePushed);
            this.dgvPaiements.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgvPaiements_ColumnHeaderMouseClick);
            this.dgvPaiements.ColumnHeaderMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dgvPaiements_ColumnHeaderMouseDoubleClick);
            this.dgvPaiements.DataError += new DataGridViewDataErrorEventHandler(this.dgvPaiements_DataError);
            // 
            // ColCommandeShopify
            // 
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = SystemColors.HotTrack;
            this.ColCommandeShopify.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColCommandeShopify.HeaderText = "Commande Shopify";
            this.ColCommandeShopify.Name = "ColCommandeShopify";
            this.ColCommandeShopify.ReadOnly = true;
            this.ColCommandeShopify.Width = 110;
            // 
            // ColDateCommande
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ColDateCommande.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColDateCommande.HeaderText = "Date commande";
            this.ColDateCommande.Name = "ColDateCommande";
            this.ColDateCommande.ReadOnly = true;
            this.ColDateCommande.Width = 110;
            // 
            // ColTotalCommande
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.ColTotalCommande.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColTotalCommande.HeaderText = "Total";
            this.ColTotalCommande.Name = "ColTotalCommande";
            this.ColTotalCommande.ReadOnly = true;
            this.ColTotalCommande.Width = 80;
            // 
            // ColDatePaiement
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.ColDatePaiement.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColDatePaiement.HeaderText = "Date paiement";
            this.ColDatePaiement.Name = "ColDatePaiement";
            this.ColDatePaiement.ReadOnly = true;
            // 
            // ColMtnPaiement
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ColMtnPaiement.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColMtnPaiement.HeaderText = "Montant paiement";
            this.ColMtnPaiement.Name = "ColMtnPaiement";
            this.ColMtnPaiement.ReadOnly = true;
            this.ColMtnPaiement.Width = 115;
            // 
            // ColTypePaiement
            // 
            this.ColTypePaiement.HeaderText = "Type paiement";
            this.ColTypePaiement.Name = "ColTypePaiement";
            this.ColTypePaiement.ReadOnly = true;
            this.ColTypePaiement.Width = 120;
            // 
            // ColStatutPaiement
            // 
            this.ColStatutPaiement.HeaderText = "Statut paiement";
            this.ColStatutPaiement.Name = "ColStatutPaiement";
            this.ColStatutPaiement.ReadOnly = true;
            this.ColStatutPaiement.Width = 110;
            // 
            // ColMarchand
            // 
            this.ColMarchand.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColMarchand.HeaderText = "Marchand";
            this.ColMarchand.Name = "ColMarchand";
            this.ColMarchand.ReadOnly = true;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(12, 75);
            this.label3.Name = "label3";
            this.label3.Size = new Size(380, 15);
            this.label3.TabIndex = 31;
            this.label3.Text = "Rechercher les paiements Shopify pour la période désirée";
            // 
            // frmPaiementsShopify
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(992, 734);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnRechercher);
            this.Controls.Add(this.dtpAu);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpDu);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvPaiements);
            this.Controls.Add(this.qrInventaireSolvaria);
            this.Controls.Add(this.qtbASRecherche);
            this.Controls.Add(this.qToolBar1);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPaiementsShopify";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Paiements Shopify";
            this.Shown += new EventHandler(this.frmPaiementsShopify_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qrInventaireSolvaria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPaiements)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }



        /// <summary>
        /// One grid row: either an API transaction or an in-store payment, with its order, merchant
        /// and selection state.
        /// </summary>
        public class PaiementShopify
        {
            /// <summary>
            /// Source of a row; only shopify rows can be selected for a merchant refund.
            /// </summary>
            public enum Provenance
            {
                shopify = 0,
                magasin = 1,
            }

            public Provenance ProvenancePaiement;

            public string IDOrderShopify { get; set; }
            public long LegacyIDOrderShopify { get; set; }
            public string IDOrderTransactionShopify { get; set; }
            /// <summary>
            /// Stays 0 when no merchant was found, which makes the row non-selectable.
            /// </summary>
            public int IdMarchand { get; set; }
            /// <summary>
            /// A positive value means the payment was already refunded to the merchant.
            /// </summary>
            public int IdPaiementFournisseur { get; set; }

            public string OrderNumber { get; set; }
            public DateTime OrderCreatedAt { get; set; }
            public decimal Total { get; set; }
            /// <summary>
            /// Order net payment; when it is below Payment, checking the row asks for confirmation.
            /// </summary>
            public decimal TotalPaymentNet { get; set; }

            public decimal Payment { get; set; }
            public DateTime PaymentCreatedAt { get; set; }
            /// <summary>
            /// API transaction kind, or the localized in-store label for in-store rows.
            /// </summary>
            public string Kind { get; set; }
            public string Status { get; set; }

            public string Marchand { get; set; }
            /// <summary>
            /// Checkbox state, written through CellValuePushed and the header double-click.
            /// </summary>
            public bool Selectionner { get; set; }

            /// <summary>
            /// The row's GraphQL order, null for an in-store row with no matching API order.
            /// </summary>
            public ShopifySync.Poco.GraphQL.Orders.Node ShopifyGraphQLOrder { get; set; }

            /// <summary>
            /// A payment already refunded to the merchant shows that status whatever its API
            /// Status. Otherwise SUCCESS and FAILURE are translated and any other value is shown as
            /// is.
            /// </summary>
            public string StatusToString
            {
                get 
                {
                    if (IdPaiementFournisseur > 0) return Langue.IsAnglais() == true ? "Refunded to merchant" : "Remboursé au marchand";
                    else switch (Status) 
                    {
                            case "SUCCESS": return Langue.IsAnglais() == true ? "Allowed" : "Autorisé";
                            case "FAILURE": return Langue.IsAnglais() == true ? "Failure" : "Erreur";
                            default: return Status;
                    }
                }
            }

            /// <summary>
            /// Returns Kind unchanged for every value, REFUND included.
            /// </summary>
            public string KindToString
            {
                get
                {
                    switch (Kind)
                    {
                        case "REFUND": return Kind;
                        default: return Kind;
                    }
                }
            }

            /// <summary>
            /// Converts the row into a header-type refund line for frmRembourserMarchands.
            /// DatePaiement is set to the current time rather than PaymentCreatedAt.
            /// </summary>
            public frmRembourserMarchands.Remboursement ToRemboursement()
            {
                frmRembourserMarchands.Remboursement remb = new frmRembourserMarchands.Remboursement();

                remb.IDOrderShopify = IDOrderShopify;
                remb.LegacyIDOrderShopify = LegacyIDOrderShopify;
                remb.IDOrderTransactionShopify = IDOrderTransactionShopify;
                remb.IdMarchand = IdMarchand;
                remb.Marchand = Marchand;
                remb.CommandeShopify = OrderNumber;
                remb.DatePaiement = DateTime.Now;
                remb.Paiement = Payment;
                remb.ShopifyGraphQLOrder = ShopifyGraphQLOrder;
                remb.TypeDeLigne = frmRembourserMarchands.Remboursement.TypeLigne.entete;

                return remb;
            }
        }
    }
}
