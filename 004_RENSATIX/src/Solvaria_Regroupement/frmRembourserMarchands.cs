/*
 * Turns the Shopify payments chosen on an earlier screen into merchant refunds, lets the user pick
 * one supplier invoice per payment and adjust date, payment method and cheque number, then writes
 * one supplier payment per selected invoice. The grid runs in virtual mode: RemplirTbl rebuilds
 * the remboursements list, with a header row per payment followed by its invoice rows or a single
 * no-invoice row, and CellValueNeeded reads each cell from that list by row index. Click and menu
 * handlers edit the list in memory and repaint. Handlers that open other windows call RemplirTbl
 * again, which rebuilds everything from the database. qitmRembourser checks periods and settings,
 * asks for confirmation, and only then inserts payments, accounting entries and refund links.
 */
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ShopifySync.Poco;
using static ShopifySync.Synchronisation;
using Microsoft.SqlServer.Server;
using Qios.DevSuite.Components;
using RENSATIX.Entites;
using RENSATIX.Rapports;
using RENSATIX.Comptabilite;
using ModePaiement = RENSATIX.Comptabilite.ModePaiement;
using Parametre = RENSATIX.Entites.Parametre;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmRembourserMarchands : QRibbonForm
    {
        /// <summary>
        /// Payments passed in by the caller. RemplirTbl turns each one into a header row, so the
        /// grid's groups follow this list's order.
        /// </summary>
        List<frmPaiementsShopify.PaiementShopify> paiements_precedemment_selectionner;
        /// <summary>
        /// Backing list for the virtual grid, where index n is grid row n. For each payment it
        /// holds one entete row followed by either its detail rows (one per open supplier invoice)
        /// or a single aucunDetail row. Every RemplirTbl call rebuilds it from scratch, which drops
        /// edits made only in memory.
        /// </summary>
        List<Remboursement> remboursements;
        /// <summary>
        /// Settings read by the commission and net columns. RemplirTbl loads them, and the
        /// Paramètres handler reloads them after its dialog.
        /// </summary>
        private ParametreSolvaria param_solvaria;
        /// <summary>
        /// All payment methods. They are looked up by IdModePaiement to get the type (cheque or
        /// not) and the display name.
        /// </summary>
        List<ModePaiement> modes_paiement;
        /// <summary>
        /// Links each merchant client (IdClient) to its supplier (IdFournisseur). Every payment's
        /// merchant must appear here, or the lookups in RemplirTbl, the click handler and
        /// qitmRembourser get null.
        /// </summary>
        List<Comptabilite.Client.Regroupement.Fournisseur> marchands_fourns;
        List<Comptabilite.Fournisseur> fournisseurs;
        List<Payable> payables;
        /// <summary>
        /// Payment methods allowed per payable, each tied to a GL account (IdCompteGL). That
        /// account drives cheque numbering and the refund entry.
        /// </summary>
        List<Payable.ModePaiement> modes_paiement_payable;
        /// <summary>
        /// In-memory cheque counters, one per payable and cheque method. Handlers hand out the
        /// current number and then increment it, so orders sharing a payable and method get
        /// consecutive numbers.
        /// </summary>
        List<NumeroChequeParPayable> numero_cheque_par_payable;
        /// <summary>
        /// Date range from the caller, used only for the report header. A null value or a date of
        /// 0001-01-01 counts as unset.
        /// </summary>
        DateTime? du, au;
        /// <summary>
        /// Fonts built once in Chargement. iFont styles the merchant cell of aucunDetail rows in
        /// CellFormatting.
        /// </summary>
        Font iFont;
        Font bFont;

        /// <summary>
        /// Only stores the inputs and sets up texts and fonts; there is no database access here.
        /// The grid is filled on the first Shown event, so remboursements stays null until then.
        /// </summary>
        public frmRembourserMarchands(List<frmPaiementsShopify.PaiementShopify> paiements, List<Comptabilite.Client.Regroupement.Fournisseur> marchands_fourns, DateTime? du, DateTime? au)
        {
            InitializeComponent();
            // Replaces the designer's alternating style with an empty one, so rows do not
            // alternate one by one. RemplirTbl shades whole payment groups instead.
            this.dgvPaiements.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.marchands_fourns = marchands_fourns;
            this.paiements_precedemment_selectionner = paiements;
            this.du = du;
            this.au = au;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// When the application language is English, overrides the designer's French texts.
        /// Otherwise nothing changes.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Refund Merchants";
                this.qitmAnnuler.Title = "Cancel";
                this.qitmRapport.Title = "Report";
                this.qitmRembourser.Title = "Refund";
                this.qitmModifierDate.Title = "Change payment date";
                this.qitmModifierModePaiement.Title = "Change payment method";
                this.qitmGenererInscriptionsManquantes.Title = "Generate missing entries";
                this.qitmParametres.Title = "Settings";
                this.label1.Text = "You must select a supplier entry to pay per Shopify order. It is also possible to modify the payment date or the payment method using the options for this purpose. Then click on \"Reimburse\". One supplier payment will be generated per Shopify order.";
                this.ColMarchand.HeaderText = "Merchant";
                this.ColCommShopify.HeaderText = "Shopify order";
                this.ColDatePaiement.HeaderText = "Payment date";
                this.ColPaiement.HeaderText = "Payment";
                this.ColNumeroCheque.HeaderText = "# check";
                this.ColModePaiement.HeaderText = "Payment method";
                this.ColCommission.HeaderText = "Fee";
                this.ColPaiementNet.HeaderText = "Net payment";
                this.ColFacture.HeaderText = "Invoice";
                this.ColTotalFacture.HeaderText = "Invoice total";
                this.ColCommentaire.HeaderText = "Comment";
            }
        }

        /// <summary>
        /// Creates the two fonts once, owned by the form, so formatting calls reuse them instead of
        /// building a font per cell.
        /// </summary>
        private void Chargement()
        {
            iFont = new Font("Microsoft Sans Serif", 8, FontStyle.Italic | FontStyle.Underline);
            bFont = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
        }

        /// <summary>
        /// Reloads reference data and settings on one connection and rebuilds remboursements from
        /// the payments passed in. It then sizes the virtual grid and styles rows by their kind.
        /// Because the list is rebuilt, any date, method, cheque number or selection changed in the
        /// grid is lost. Only selections already saved as refund links come back checked, and
        /// cheque counters restart from the database.
        /// </summary>
        private void RemplirTbl()
        {
            this.Cursor = Cursors.AppStarting;
            // Clears first so that row count and per-cell styles from the previous fill do not mix
            // with the new list.
            this.dgvPaiements.Rows.Clear();
            using (Connexion conn = new Connexion(true))
            {
                MySqlConnector.MySqlCommand commande = conn.MySqlCommande;
                commande.Connection.Open();
                param_solvaria = Entites.Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetParametre(commande);
                modes_paiement = Entites.Singleton.GetInstance.GetDatabase2.GetModePaiement.GetLstModePaiement(commande, true);
                fournisseurs = Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetLstFournisseur(commande, false);
                payables = Entites.Singleton.GetInstance.GetDatabase2.GetPayable.GetLstPayables(commande, true);
                modes_paiement_payable = Entites.Singleton.GetInstance.GetDatabase2.GetPayable.GetLstModePaiementPayable(commande, true);
                List<Comptabilite.Client.Regroupement.CommandeECommerce.RemboursementMarchand> existe = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLstRegroupementRemboursementMarchand(commande);
                // Must run after modes_paiement, payables and modes_paiement_payable are loaded
                // above, because it reads all three to seed the cheque counters.
                this.InitialiserNumeroChequeParPayable(conn.MySqlCommande);

                this.remboursements = new List<Remboursement>();

                foreach (frmPaiementsShopify.PaiementShopify pmt in paiements_precedemment_selectionner)
                {
                    // ToRemboursement gives the group's first row. Other handlers look up the
                    // entete row for each transaction id, and entete is the enum's default value.
                    Remboursement remb = pmt.ToRemboursement();
                    // Follows the chain merchant client → supplier → payable. A merchant or
                    // supplier missing from these lists makes the lookups return null.
                    Comptabilite.Client.Regroupement.Fournisseur marchand_fourn = marchands_fourns.Find(m => m.IdClient == remb.IdMarchand);
                    Comptabilite.Fournisseur fourn = fournisseurs.Find(f => f.IdFournisseur == marchand_fourn.IdFournisseur);
                    remb.IdPayable = fourn.IdPayable;
                    // The supplier's own payment method wins when it is set and positive.
                    // Otherwise the first method registered for its payable is used, and First
                    // throws InvalidOperationException when the payable has none.
                    if (fourn.IdModePaiement.HasValue && fourn.IdModePaiement.Value > 0)
                        remb.IdModePaiement = fourn.IdModePaiement.Value;
                    else
                    {
                        Payable payable = payables.Find(p => p.IdPayable == fourn.IdPayable);
                        List<Payable.ModePaiement> modes_par_payable = modes_paiement_payable.FindAll(p => p.IdPayable == payable.IdPayable);
                        remb.IdModePaiement = modes_par_payable.First().IdModePaiement;
                    }

                    ModePaiement mode_pmt = modes_paiement.Find(m => m.IdModePaiement == remb.IdModePaiement);
                    // For cheque methods, takes the current counter value for this payable and
                    // method and advances it. Example: with the counter at 1042, this order gets
                    // "1042" and a second order with the same payable and method gets "1043".
                    if (mode_pmt.TypeDePaiement == ModePaiement.Type.cheque)
                    {
                        NumeroChequeParPayable cheque = numero_cheque_par_payable.Find(n => n.IdPayable == fourn.IdPayable && n.IdModePaiement == mode_pmt.IdModePaiement);
                        remb.NumeroCheque = cheque.NumeroCheque.ToString();
                        cheque.NumeroCheque += 1;
                    }

                    // The header is added before its details so each group starts with its header,
                    // which the styling loop below relies on.
                    this.remboursements.Add(remb);

                    // Open supplier invoices for this merchant's supplier. The query runs once per
                    // payment, even when two payments share a merchant.
                    List<Comptabilite.Fournisseur.FactureFournisseur> factures_fourn = Entites.Singleton.GetInstance.GetDatabase2.GetFactureFournisseur.GetLstFacturesParFournisseurPourPaiement(commande, fourn.IdFournisseur, 0);
                    // With no invoice, a single aucunDetail row carries a message in Marchand plus
                    // the transaction id. Clicking it, or using the generate-missing-entries
                    // button, finds the header through that id and creates the missing supplier
                    // entry.
                    if (factures_fourn.Count <= 0)
                    {
                        Remboursement aucun_dtl = new Remboursement();
                        aucun_dtl.IDOrderTransactionShopify = remb.IDOrderTransactionShopify;
                        aucun_dtl.Marchand = (Langue.IsAnglais() ? "No invoices to pay for this supplier" : "Aucunes factures à payer pour ce fournisseur");
                        aucun_dtl.TypeDeLigne = Remboursement.TypeLigne.aucunDetail;
                        this.remboursements.Add(aucun_dtl);
                        continue;
                    }

                    // One detail row per invoice, linked to its header only by
                    // IDOrderTransactionShopify.
                    foreach (Comptabilite.Fournisseur.FactureFournisseur fact in factures_fourn)
                    {
                        Remboursement dtl = new Remboursement();
                        dtl.IDOrderTransactionShopify = remb.IDOrderTransactionShopify;
                        dtl.IdFacture = fact.IdFacture;
                        dtl.Facture = fact.Numero;
                        dtl.TotalFacture = fact.Total;
                        dtl.Commentaire = fact.Commentaire;
                        dtl.TypeDeLigne = Remboursement.TypeLigne.detail;
                        // Pre-checks an invoice already recorded as refunded for this Shopify
                        // transaction, so a reload keeps selections that were saved.
                        if (existe.Exists(p => p.ShopifyPaymentId == pmt.IDOrderTransactionShopify && p.IdFactureFournisseur == fact.IdFacture))
                            dtl.Selectionner = true;

                        this.remboursements.Add(dtl);
                    }
                }

                // In virtual mode this only creates empty rows. CellValueNeeded then supplies each
                // cell from remboursements at the same index.
                this.dgvPaiements.Rows.Add(this.remboursements.Count);
                // cpt counts payment groups, not rows, and drives the shading of whole groups
                // below.
                int cpt = 0;
                for (int v = 0; v < this.dgvPaiements.RowCount; v++)
                {
                    // The last row of each group except the final one (its next row is a header)
                    // gets extra height and top alignment, leaving space before the next group.
                    if ((remboursements[v].TypeDeLigne == Remboursement.TypeLigne.detail || remboursements[v].TypeDeLigne == Remboursement.TypeLigne.aucunDetail) && v + 1 < this.dgvPaiements.RowCount && remboursements[v + 1].TypeDeLigne == Remboursement.TypeLigne.entete)
                    {
                        this.dgvPaiements.Rows[v].MinimumHeight = 45;
                        this.dgvPaiements.Rows[v].Cells["ColMarchand"].Style.Alignment = DataGridViewContentAlignment.TopLeft;
                        this.dgvPaiements.Rows[v].Cells["ColFacture"].Style.Alignment = DataGridViewContentAlignment.TopLeft;
                        this.dgvPaiements.Rows[v].Cells["ColTotalFacture"].Style.Alignment = DataGridViewContentAlignment.TopRight;
                        this.dgvPaiements.Rows[v].Cells["ColCommentaire"].Style.Alignment = DataGridViewContentAlignment.TopLeft;
                        this.dgvPaiements.Rows[v].Cells["ColSelectionner"].Style.Alignment = DataGridViewContentAlignment.TopCenter;
                    }
                    // Header rows get 7 pixels of top padding to separate them from the previous
                    // group.
                    if (remboursements[v].TypeDeLigne == Remboursement.TypeLigne.entete)
                    {
                        foreach (DataGridViewCell item in this.dgvPaiements.Rows[v].Cells)
                            item.Style.Padding = new Padding(0, 7, 0, 0);
                    }
                    // Non-detail rows swap the checkbox for a read-only text cell, so only invoice
                    // rows can be checked. This is why CellValueNeeded tests the cell type.
                    if (remboursements[v].TypeDeLigne != Remboursement.TypeLigne.detail)
                    {
                        this.dgvPaiements.Rows[v].Cells["ColSelectionner"] = new DataGridViewTextBoxCell();
                        this.dgvPaiements.Rows[v].Cells["ColSelectionner"].ReadOnly = true;
                    }
                    // Shades odd groups. Example: rows H, D, D, H, A keep cpt 0 for rows 0 to 2,
                    // cpt becomes 1 after row 2, and rows 3 and 4 are shaded.
                    if (cpt % 2 > 0)
                    {
                        foreach (DataGridViewCell item in this.dgvPaiements.Rows[v].Cells)
                            item.Style.BackColor = SystemColors.GradientInactiveCaption;
                    }
                    // Advances the group counter only after styling a group's last row, so the
                    // next header starts the next group.
                    if (v + 1 < this.dgvPaiements.RowCount && remboursements[v + 1].TypeDeLigne == Remboursement.TypeLigne.entete)
                        cpt++;
                }

                commande.Connection.Close();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Seeds one counter per payable and cheque-type method with the next cheque number of that
        /// method's GL account; non-cheque methods get no counter. Calling it again discards the
        /// numbers handed out in memory and restarts from the database values.
        /// </summary>
        private void InitialiserNumeroChequeParPayable(MySqlConnector.MySqlCommand commande)
        {
            this.numero_cheque_par_payable = new List<NumeroChequeParPayable>();
            foreach (Payable payable in this.payables)
            {
                List<Payable.ModePaiement> payables_mode_pmt = this.modes_paiement_payable.FindAll(m => m.IdPayable == payable.IdPayable);
                foreach (Payable.ModePaiement mode_pmt_pay in payables_mode_pmt)
                {
                    ModePaiement mode_pmt = this.modes_paiement.Find(m => m.IdModePaiement == mode_pmt_pay.IdModePaiement);
                    if (mode_pmt.TypeDePaiement == ModePaiement.Type.cheque)
                    {
                        int numero_cheque = Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.GetProchainNumeroCheque(commande, mode_pmt_pay.IdCompteGL);
                        this.numero_cheque_par_payable.Add(new NumeroChequeParPayable(payable.IdPayable, mode_pmt.IdModePaiement, numero_cheque));
                    }
                }
            }
        }

        /// <summary>
        /// Closes without writing anything, so edits made only in memory are dropped.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the settings dialog modally, then reloads the settings and repaints. The
        /// commission and net columns are recomputed with any new percentage.
        /// </summary>
        private void qitmParametres_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmPaiementShopifyParametre f_param = new frmPaiementShopifyParametre();
            f_param.ShowDialog();
            this.param_solvaria = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetParametre(null, null, true);
            this.dgvPaiements.Refresh();
        }

        /// <summary>
        /// Supplies every cell on demand from remboursements. Each column is filled only for the
        /// row kind it belongs to, and other cells stay empty. Row indices outside the list are
        /// ignored.
        /// </summary>
        private void dgvPaiements_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= this.remboursements.Count)
                return;

            Remboursement remb = remboursements[e.RowIndex];
            switch (dgvPaiements.Columns[e.ColumnIndex].Name)
            {
                case "ColMarchand":
                    if (remb.TypeDeLigne == Remboursement.TypeLigne.entete || remb.TypeDeLigne == Remboursement.TypeLigne.aucunDetail)
                        e.Value = remb.Marchand;
                    break;

                case "ColCommShopify":
                    if (remb.TypeDeLigne == Remboursement.TypeLigne.entete)
                        e.Value = remb.CommandeShopify;
                    break;

                case "ColDatePaiement":
                    if (remb.TypeDeLigne == Remboursement.TypeLigne.entete)
                        e.Value = remb.DatePaiement.ToShortDateString();
                    break;

                case "ColPaiement":
                    if (remb.TypeDeLigne == Remboursement.TypeLigne.entete)
                        e.Value = remb.Paiement.ToString("C");
                    break;

                case "ColNumeroCheque":
                    if (remb.TypeDeLigne == Remboursement.TypeLigne.entete)
                        e.Value = remb.NumeroCheque;
                    break;

                case "ColModePaiement":
                    // Needs a positive method id. An id missing from modes_paiement makes Find
                    // return null.
                    if (remb.TypeDeLigne == Remboursement.TypeLigne.entete && remb.IdModePaiement > 0)
                        e.Value = modes_paiement.Find(m => m.IdModePaiement == remb.IdModePaiement).Nom.ToLowerFirstLetterCapitalize();
                    break;

                case "ColCommission":
                    // Commission and net are recomputed on every paint from param_solvaria, so
                    // they follow a settings change once the grid refreshes.
                    if (remb.TypeDeLigne == Remboursement.TypeLigne.entete)
                        e.Value = remb.GetCommission(this.param_solvaria).ToString("C");
                    break;

                case "ColPaiementNet":
                    if (remb.TypeDeLigne == Remboursement.TypeLigne.entete)
                        e.Value = remb.GetPaiementNet(this.param_solvaria).ToString("C");
                    break;

                case "ColFacture":
                    if (remb.TypeDeLigne == Remboursement.TypeLigne.detail)
                        e.Value = remb.Facture;
                    break;

                case "ColTotalFacture":
                    if (remb.TypeDeLigne == Remboursement.TypeLigne.detail)
                        e.Value = remb.TotalFacture.ToString("C");
                    break;

                case "ColCommentaire":
                    if (remb.TypeDeLigne == Remboursement.TypeLigne.detail)
                        e.Value = remb.Commentaire;
                    break;

                case "ColSelectionner":
                    // Only detail rows keep a DataGridViewCheckBoxCell. The text cells set by
                    // RemplirTbl receive no value.
                    if (dgvPaiements.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewCheckBoxCell))
                        e.Value = remb.Selectionner;
                    break;
            }
        }

        /// <summary>
        /// Dispatches clicks by column and row kind. The merchant cell on a no-invoice row
        /// generates the missing entry, and the order and invoice cells open detail windows. The
        /// date, cheque number and method cells edit the header in memory. Clicks on any other row
        /// kind return without action.
        /// </summary>
        private void dgvPaiements_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= this.remboursements.Count)
                return;
            string msg;
            Remboursement remb = remboursements[e.RowIndex];
            switch (dgvPaiements.Columns[e.ColumnIndex].Name)
            {
                case "ColMarchand":
                    if (remb.TypeDeLigne != Remboursement.TypeLigne.aucunDetail)
                        return;

                    // Settings are read fresh here instead of using param_solvaria, so a change
                    // made in Paramètres counts right away.
                    ParametreSolvaria solvaria_param = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetParametre(null, null, true);
                    if (solvaria_param.IdCompteAPayer.HasValue == false || solvaria_param.IdCompteAPayer.Value <= 0 || solvaria_param.IdCompteBancaire.HasValue == false || solvaria_param.IdCompteBancaire.Value <= 0)
                    {
                        msg = (Langue.IsAnglais() ? "You must have set up an account to pay and a bank account to be able to generate a supplier registration. Shopify orders from merchants with no invoices to pay will be ignored and will not be refunded." : "Vous devez obligatoirement avoir paramétré un compte à payer et un compte bancaire pour pouvoir générer une inscription fournisseur. À partir de cette fenêtre, accéder aux paramètres en cliquant sur le bouton \"Paramètres\" situé dans le coin supérieur droit.");
                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    // The aucunDetail row carries only the transaction id; its header holds the
                    // merchant and the Shopify order.
                    var remb_shopify = remboursements.Find(r => r.IDOrderTransactionShopify == remb.IDOrderTransactionShopify && r.TypeDeLigne == Remboursement.TypeLigne.entete);
                    using (Connexion conn = new Connexion(true))
                    {
                        conn.MySqlCommande.Connection.Open();
                        Comptabilite.Client.Regroupement.Fournisseur marchand_fourn = marchands_fourns.Find(m => m.IdClient == remb_shopify.IdMarchand);
                        if (Langue.IsAnglais())
                            msg = "Do you want to generate a supplier entry for the Shopify payment ?";
                        else
                            msg = "Désirez-vous générer une inscription fournisseur pour le paiement Shopify ?";

                        // Answering No returns before any database write.
                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        {
                            this.Cursor = Cursors.Default;
                            return;
                        }

                        this.Cursor = Cursors.AppStarting;

                        // Converts the stored GraphQL node to an order and picks the transaction
                        // whose id matches this payment. Both feed the supplier entry generated
                        // for this merchant's supplier.
                        Comptabilite.MethodesComptabilite.GenererInscriptionPaiementMarchand(conn.MySqlCommande, solvaria_param, marchand_fourn.IdFournisseur, remb_shopify.ShopifyGraphQLOrder.ToOrder(), remb_shopify.ShopifyGraphQLOrder.ToOrder().transactions.ToList().Find(t => t.id == remb_shopify.IDOrderTransactionShopify));

                        conn.MySqlCommande.Connection.Close();
                    }

                    // Reloads so the new invoice appears as detail rows in place of the no-invoice
                    // row.
                    this.RemplirTbl();
                    this.Cursor = Cursors.Default;
                    break;

                case "ColCommShopify":
                    if (remb.TypeDeLigne != Remboursement.TypeLigne.entete)
                        return;

                    // Fetches the online order by its legacy numeric id, then attaches the GraphQL
                    // order already held by the row before showing it.
                    CommandeEnLigne cmd_en_ligne = Entites.Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetCommandeEnLigne(Convert.ToInt64(remb.LegacyIDOrderShopify), new Parametre(null, null, true), default(ShopifySync.Synchronisation.Boutique));
                    cmd_en_ligne.ShopifyGraphQLOrder = remb.ShopifyGraphQLOrder.ToOrder();
                    frmInfoCommandeEnLigne f_info_cmd_shopify = new frmInfoCommandeEnLigne(cmd_en_ligne);
                    f_info_cmd_shopify.ShowDialog();
                    // The reload after the dialog also resets edits made only in memory.
                    this.RemplirTbl();
                    break;

                case "ColDatePaiement":
                    if (remb.TypeDeLigne != Remboursement.TypeLigne.entete)
                        return;

                    frmChangerDeDate f_change_date = new frmChangerDeDate(remb.DatePaiement);
                    f_change_date.ShowDialog();
                    // A returned date of 0001-01-01 means no date was picked.
                    if (f_change_date.DateSelectionner.Date == new DateTime(1, 1, 1).Date)
                        return;

                    // Only this header changes, and the time part is dropped.
                    remb.DatePaiement = f_change_date.DateSelectionner.Date;

                    break;

                case "ColNumeroCheque":
                    if (remb.TypeDeLigne != Remboursement.TypeLigne.entete)
                        return;

                    // Cheque numbers can be edited only when the row's method is a cheque method.
                    ModePaiement mode_pmt = modes_paiement.Find(m => m.IdModePaiement == remb.IdModePaiement);
                    if (mode_pmt.TypeDePaiement != ModePaiement.Type.cheque)
                        return;

                    string titre;
                    if (Langue.IsAnglais())
                    {
                        titre = "Check number";
                        msg = "Please enter a check number";
                    }
                    else
                    {
                        titre = "Numéro de chèque";
                        msg = "Veuillez saisir un numéro de chèque";
                    }
                    frmInputBox f_numero_cheque = new frmInputBox(titre, msg, remb.NumeroCheque);
                    f_numero_cheque.ShowDialog();
                    // An empty or blank answer leaves the number unchanged.
                    if (string.IsNullOrWhiteSpace(f_numero_cheque.StrAnswer))
                        return;

                    int num_cheque = 0;
                    try
                    {
                        // Parses as unsigned, so negative input is rejected. "-5" raises
                        // OverflowException and "12a" raises FormatException; both show the same
                        // message.
                        num_cheque = (int)Convert.ToUInt32(f_numero_cheque.StrAnswer);
                    }
                    catch (FormatException)
                    {
                        if (Langue.IsAnglais())
                            msg = "Invalid check number";
                        else
                            msg = "Numéro de chèque invalide";
                        MessageBox.Show(msg, "Attention");
                        return;
                    }
                    catch (OverflowException)
                    {
                        if (Langue.IsAnglais())
                            msg = "Invalid check number";
                        else
                            msg = "Numéro de chèque invalide";
                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    // The number is checked against this payable's method GL account, and one
                    // already recorded there in the ledger is rejected.
                    Payable.ModePaiement mode_pmt_payable = modes_paiement_payable.Find(m => m.IdPayable == remb.IdPayable && m.IdModePaiement == mode_pmt.IdModePaiement);
                    if (Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.NumeroChequeUtilise(0, 0, 0, mode_pmt_payable.IdCompteGL, num_cheque))
                    {
                        if (Langue.IsAnglais())
                            msg = "This check has already been used";
                        else
                            msg = "Ce chèque a déjà été utilisé";
                        MessageBox.Show(msg, "Attention");
                        return;
                    }
                    // Also rejects a number held by another order in the grid. Rows of the same
                    // order are excluded by LegacyIDOrderShopify, so entering the current number
                    // again passes.
                    if (remboursements.Exists(r => r.LegacyIDOrderShopify != remb.LegacyIDOrderShopify && r.NumeroCheque == num_cheque.ToString()))
                    {
                        if (Langue.IsAnglais())
                            msg = "This check number is currently being used for another Shopify order";
                        else
                            msg = "Ce numéro de chèque est présentement utilisé pour une autre commande Shopify";
                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    // Stored in memory only. qitmRembourser writes it to the payment and passes it
                    // to the GL cheque counter update.
                    remb.NumeroCheque = num_cheque.ToString();
                    break;

                case "ColModePaiement":
                    if (remb.TypeDeLigne != Remboursement.TypeLigne.entete)
                        return;

                    // The search is limited to this header's payable.
                    frmRechercheModePaiement f_mode_paiement = new frmRechercheModePaiement(remb.IdPayable);
                    f_mode_paiement.ShowDialog();
                    if (f_mode_paiement.ModePaiementSelectionne == null)
                        return;

                    ModePaiement mode = f_mode_paiement.ModePaiementSelectionne;
                    remb.IdModePaiement = mode.IdModePaiement;
                    // Switching to a cheque method draws a fresh number from the counter, even if
                    // the row already had one. Any other method clears the number.
                    if (mode.TypeDePaiement == ModePaiement.Type.cheque)
                    {
                        NumeroChequeParPayable cheque = numero_cheque_par_payable.Find(n => n.IdPayable == remb.IdPayable && n.IdModePaiement == mode.IdModePaiement);
                        remb.NumeroCheque = cheque.NumeroCheque.ToString();
                        cheque.NumeroCheque += 1;
                    }
                    else
                        remb.NumeroCheque = string.Empty;

                    break;

                case "ColFacture":
                    if (remb.TypeDeLigne != Remboursement.TypeLigne.detail)
                        return;

                    // Opens the invoice modally. The reload afterwards picks up any change made to
                    // it.
                    Form f_facture = new frmFactureFournisseur(remb.IdFacture);
                    f_facture.MdiParent = this.MdiParent;
                    f_facture.ShowDialog();
                    this.RemplirTbl();
                    break;
            }
        }

        /// <summary>
        /// Applies one chosen date to every row in the list, detail rows included. Only header
        /// dates are shown and used for payments.
        /// </summary>
        private void qitmModifierDate_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmChangerDeDate f_change_date = new frmChangerDeDate(DateTime.Now);
            f_change_date.ShowDialog();
            if (f_change_date.DateSelectionner.Date == new DateTime(1, 1, 1).Date)
                return;

            foreach (Remboursement remb in this.remboursements)
                remb.DatePaiement = f_change_date.DateSelectionner.Date;

            this.dgvPaiements.Refresh();
        }

        /// <summary>
        /// Applies the chosen method to every row whose payable accepts it; rows whose payable
        /// lacks it keep their method. For a cheque method the counters are first reseeded from the
        /// database, then numbers are handed out in row order.
        /// </summary>
        private void qitmModifierModePaiement_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmRechercheModePaiement f_mode_paiement = new frmRechercheModePaiement(0);
            f_mode_paiement.ShowDialog();
            if (f_mode_paiement.ModePaiementSelectionne == null)
                return;

            ModePaiement mode = f_mode_paiement.ModePaiementSelectionne;
            if (mode.TypeDePaiement == ModePaiement.Type.cheque)
            {
                using (Connexion conn = new Connexion(true))
                {
                    conn.MySqlCommande.Connection.Open();
                    // Reseeding restarts numbering from the database values, so this batch gets
                    // consecutive numbers from there.
                    InitialiserNumeroChequeParPayable(conn.MySqlCommande);
                    conn.MySqlCommande.Connection.Close();
                }
            }

            foreach (Remboursement remb in this.remboursements)
            {
                List<Payable.ModePaiement> mode_pmts_payable = modes_paiement_payable.FindAll(p => p.IdPayable == remb.IdPayable);
                if (mode_pmts_payable.Exists(m => m.IdModePaiement == mode.IdModePaiement))
                {
                    remb.IdModePaiement = mode.IdModePaiement;
                    if (mode.TypeDePaiement == ModePaiement.Type.cheque)
                    {
                        NumeroChequeParPayable cheque = numero_cheque_par_payable.Find(n => n.IdPayable == remb.IdPayable && n.IdModePaiement == mode.IdModePaiement);
                        remb.NumeroCheque = cheque.NumeroCheque.ToString();
                        cheque.NumeroCheque += 1;
                    }
                    else
                        remb.NumeroCheque = string.Empty;
                }
            }
        }

        /// <summary>
        /// Restyles only the merchant cell of no-invoice rows: red, italic, underlined text with a
        /// left indent marks the message that CellClick reacts to.
        /// </summary>
        private void dgvPaiements_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= this.remboursements.Count)
                return;

            Remboursement remb = this.remboursements[e.RowIndex];
            switch (this.dgvPaiements.Columns[e.ColumnIndex].Name)
            {
                case "ColMarchand":
                    if (remb.TypeDeLigne == Remboursement.TypeLigne.aucunDetail)
                    {
                        e.CellStyle.Font = this.iFont;
                        e.CellStyle.ForeColor = Color.Red;
                        e.CellStyle.Padding = new Padding(7, 0, 0, 0);
                    }
                    break;
            }
        }

        /// <summary>
        /// Loads data on Shown instead of in the constructor. The first Refresh paints the form
        /// before the database work starts.
        /// </summary>
        private void frmRembourserMarchands_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            this.RemplirTbl();
        }

        /// <summary>
        /// Left empty so the grid's default data-error dialog does not appear.
        /// </summary>
        private void dgvPaiements_DataError(object sender, DataGridViewDataErrorEventArgs e) { }

        /// <summary>
        /// Receives checkbox changes. Checking an invoice first unchecks every detail row of the
        /// same Shopify transaction, so each payment has at most one selected invoice. Unchecking
        /// only clears this row.
        /// </summary>
        private void dgvPaiements_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= this.dgvPaiements.RowCount)
                return;

            Remboursement remb = this.remboursements[e.RowIndex];
            switch (this.dgvPaiements.Columns[e.ColumnIndex].Name)
            {
                case "ColSelectionner":
                    bool selectionner = Convert.ToBoolean(e.Value);
                    if (selectionner)
                    {
                        this.remboursements.FindAll(r => r.IDOrderTransactionShopify == remb.IDOrderTransactionShopify && r.TypeDeLigne == Remboursement.TypeLigne.detail).ForEach(rr => rr.Selectionner = false);
                    }
                    remb.Selectionner = selectionner;
                    this.dgvPaiements.Refresh();
                    break;
            }
        }

        private void dgvPaiements_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores clicks outside the checkbox column.
            if (e.RowIndex <= -1 || e.RowIndex >= this.dgvPaiements.RowCount || this.dgvPaiements.Columns[e.ColumnIndex].Name != "ColSelectionner")
                return;

            // Commits the checkbox edit right away, so CellValuePushed runs on the click instead
            // of when the cell loses focus.
            this.dgvPaiements.EndEdit();
        }

        /// <summary>
        /// Validates the selections, periods and settings, then asks for confirmation. For each
        /// selected invoice it inserts one supplier payment, its detail, the accounting entry and
        /// the refund link, then closes the form.
        /// </summary>
        private void qitmRembourser_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            using (Connexion conn = new Connexion(true))
            {
                conn.MySqlCommande.Connection.Open();
                // The current user's permissions decide below whether non-cheque payments start
                // authorised.
                Entites.Permission.Comptabilite perms = Entites.Singleton.GetInstance.GetDatabase2.GetPermission.GetPermissionComptable(conn.MySqlCommande, Auth.Usager.Id);
                List<string> commande_non_rembourse = new List<string>();
                bool pas_de_detail = false;
                // Checks each header. No invoices means the order is listed as skipped; invoices
                // with none selected stops the whole refund, and the loop breaks at the first such
                // header.
                foreach (Remboursement remb in this.remboursements.FindAll(r => r.TypeDeLigne == Remboursement.TypeLigne.entete))
                {
                    List<Remboursement> detail_remb = this.remboursements.FindAll(r => r.IDOrderTransactionShopify == remb.IDOrderTransactionShopify && r.TypeDeLigne == Remboursement.TypeLigne.detail);
                    if (detail_remb.Count <= 0) // aucune facture à payer pour ce marchand
                    {
                        commande_non_rembourse.Add(remb.CommandeShopify);
                        continue;
                    }
                    if (detail_remb.Count(f => f.Selectionner) <= 0)
                    {
                        pas_de_detail = true;
                        break;
                    }
                }
                string msg;
                if (pas_de_detail)
                {
                    if (Langue.IsAnglais())
                        msg = "You must select one invoice to pay per Shopify order. Shopify orders from merchants with no invoices to pay will be ignored and will not be refunded.";
                    else
                        msg = "Vous devez obligatoirement sélectionner une facture à payer par commande Shopify. Les commandes Shopify des marchands n'ayant aucune facture à payer seront ignorées et ne seront pas remboursées.";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
                if (commande_non_rembourse.Count > 0)
                {
                    if (Langue.IsAnglais())
                        msg = "Shopify orders from merchants with no invoices to pay will be ignored and will not be refunded. Ignored Shopify orders : ";
                    else
                        msg = "Les commandes Shopify des marchands n'ayant aucune facture à payer seront ignorées et ne seront pas remboursées. Commandes Shopify ignorées : ";
                    string commandes = string.Empty;
                    // Joins the skipped order names with commas. Skipped orders are only reported,
                    // and the refund goes on.
                    commande_non_rembourse.ForEach(f => {
                        if (string.IsNullOrWhiteSpace(commandes))
                            commandes = f;
                        else
                            commandes += ", " + f;
                    });
                    msg += commandes;
                    MessageBox.Show(msg, "Attention");
                }

                // Headers are grouped by payment date, so each distinct date is checked once for
                // an existing, open accounting period.
                var groupe = this.remboursements.FindAll(r => r.TypeDeLigne == Remboursement.TypeLigne.entete).GroupBy(rr => rr.DatePaiement);
                foreach (var a in groupe)
                {
                    // A null period means no fiscal year covers the date, and the user must create
                    // one before refunding.
                    var periode = Entites.Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(conn.MySqlCommande, a.Key);
                    if (periode == null)
                    {
                        if (Langue.IsAnglais())
                            msg = "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                        else
                            msg = "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";

                        MessageBox.Show(msg, "Attention");
                        conn.MySqlCommande.Connection.Close();
                        conn.MySqlCommande.Connection.Close();
                        return;
                    }

                    if (periode.Fermer)
                    {
                        if (Langue.IsAnglais())
                            msg = string.Format("This period {0} - {1} is closed", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                        else
                            msg = string.Format("Cette période {0} - {1} est fermé", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());

                        MessageBox.Show(msg, "Attention");
                        conn.MySqlCommande.Connection.Close();
                        return;
                    }
                }

                // Fresh settings for the amounts and entries below. The check that follows and the
                // commission check read the cached param_solvaria.
                ParametreSolvaria solvaria_param = Entites.Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetParametre(conn.MySqlCommande);
                // A missing payables account stops the refund before the confirmation.
                if (this.param_solvaria.IdCompteAPayer.HasValue == false || param_solvaria.IdCompteAPayer.Value <= 0)
                {
                    if (Langue.IsAnglais())
                        msg = "You must set up a payable account. From this window, access the settings by clicking on the \"Settings\" button located in the upper right corner.";
                    else
                        msg = "Vous devez obligatoirement configurer un compte à payer. À partir de cette fenêtre, accéder aux paramètres en cliquant sur le bouton \"Paramètres\" situé dans le coin supérieur droit.";
                    MessageBox.Show(msg, "Attention");
                    conn.MySqlCommande.Connection.Close();
                    return;
                }

                bool commission_valide = true;
                // A missing commission account triggers a warning and clears commission_valide,
                // so no commission is deducted below.
                if ((this.param_solvaria.IdCompteCommission.HasValue == false || this.param_solvaria.IdCompteCommission.Value <= 0) && (this.param_solvaria.PourcentageCommission.HasValue && this.param_solvaria.PourcentageCommission.Value > 0))
                {
                    if (Langue.IsAnglais())
                        msg = "If you want to take commissions into account, you must set up an income account for commissions. From this window, access the settings by clicking on the \"Settings\" button located in the upper right corner. Otherwise the commissions will be ignored.";
                    else
                        msg = "Si vous désirez prendre en compte les commissions vous devez obligatoirement configurer un compte de revenu pour les commissions. À partir de cette fenêtre, accéder aux paramètres en cliquant sur le bouton \"Paramètres\" situé dans le coin supérieur droit. Autrement les commissions seront ignorées.";
                    MessageBox.Show(msg, "Attention");
                    commission_valide = false;
                }

                if (Langue.IsAnglais())
                    msg = "One supplier payment will be generated per Shopify order. Would you like to refund Shopify orders ?";
                else
                    msg = "Un paiement fournisseur sera généré par commande Shopify. Désirez-vous procéder aux remboursements des commandes Shopify ?";

                // Nothing is written before this answer.
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                this.Cursor = Cursors.AppStarting;
                // Génération des paiements
                foreach (Remboursement fact in this.remboursements.FindAll(r => r.Selectionner == true))
                {
                    // Only detail rows can be selected. The row's header gives the merchant,
                    // payable, method, date and cheque number.
                    Remboursement remb = this.remboursements.Find(r => r.IDOrderTransactionShopify == fact.IDOrderTransactionShopify && r.TypeDeLigne == Remboursement.TypeLigne.entete);
                    Comptabilite.Client.Regroupement.Fournisseur marchand_fourn = marchands_fourns.Find(m => m.IdClient == remb.IdMarchand);
                    Comptabilite.Fournisseur fourn = fournisseurs.Find(f => f.IdFournisseur == marchand_fourn.IdFournisseur);
                    Payable payable = payables.Find(p => p.IdPayable == remb.IdPayable);
                    ModePaiement mode_pmt = modes_paiement.Find(m => m.IdModePaiement == remb.IdModePaiement);
                    Payable.ModePaiement mode_pmt_pay = modes_paiement_payable.Find(m => m.IdPayable == remb.IdPayable && m.IdModePaiement == remb.IdModePaiement);
                    // The date's period was validated above, so this lookup finds an open period.
                    Comptabilite.Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(conn.MySqlCommande, remb.DatePaiement);
                    // GL account of the method for this payable, passed to the refund entry.
                    CompteGL mode_pmt_compte = Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(conn.MySqlCommande, mode_pmt_pay.IdCompteGL);

                    // An empty cheque number gives 0, and so does a non-numeric one, because the
                    // exception is swallowed.
                    int numero_cheque = 0;
                    try
                    {
                        if (string.IsNullOrWhiteSpace(remb.NumeroCheque) == false)
                            numero_cheque = (int)Convert.ToUInt32(remb.NumeroCheque);
                    }
                    catch (Exception)
                    { }

                    // on génère un paiement par remboursement de facture de marchand
                    Comptabilite.Fournisseur.Paiement paiement = new Comptabilite.Fournisseur.Paiement(0, 0);
                    paiement.IdFournisseur = fourn.IdFournisseur;
                    paiement.IdPayable = fourn.IdPayable;
                    paiement.IdPeriode = periode.IdPeriode;
                    paiement.IdModePaiement = remb.IdModePaiement;
                    paiement.Date = remb.DatePaiement;
                    // The amount and discount use solvaria_param, read from the database just
                    // above, and not the cached param_solvaria shown in the grid.
                    paiement.Montant = commission_valide ? remb.GetPaiementNet(solvaria_param) : remb.Paiement;
                    // When commission is valid, the amount is the net and the commission becomes
                    // the discount. Example: Paiement 123.45 at a 0.05 rate gives Montant 117.28
                    // and Escompte 6.17. Otherwise the full payment is used with no discount.
                    paiement.Escompte = commission_valide ? remb.GetCommission(solvaria_param) : 0.0m;
                    paiement.Description = (Langue.IsAnglais() ? "Shopify Order " + remb.CommandeShopify + " refund to merchant" : "Remboursement de la commande Shopify " + remb.CommandeShopify + " au marchand");
                    paiement.IdUsager = Auth.Usager.Id;
                    paiement.TypePaiement = Comptabilite.Fournisseur.Paiement.Type.paiement;
                    paiement.IdDevise = payable.IdDevise;
                    // For users without AutoriserPmtAttente, payments are created as not
                    // authorised.
                    if (perms.AutoriserPmtAttente == false)
                        paiement.PaiementAutorise = false;
                    else
                        paiement.PaiementAutorise = true;
                    // TypePaiement was set to paiement above, so this branch depends only on the
                    // method. Cheque payments carry the number and are always authorised; others
                    // get no number.
                    if (paiement.TypePaiement != Comptabilite.Fournisseur.Paiement.Type.remboursement && mode_pmt.TypeDePaiement == ModePaiement.Type.cheque)
                    {
                        paiement.NumeroCheque = numero_cheque;
                        paiement.PaiementAutorise = true;
                    }
                    else
                        paiement.NumeroCheque = null;

                    // Insert2 must run before the detail and link rows, which use
                    // paiement.IdPaiement.
                    paiement.Insert2(conn.MySqlCommande);
                    // Passes the cheque number just used to the GL account's cheque counter
                    // update.
                    if (paiement.TypePaiement != Comptabilite.Fournisseur.Paiement.Type.remboursement && mode_pmt.TypeDePaiement == ModePaiement.Type.cheque)
                        Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.IncrementNumeroCheque(conn.MySqlCommande, mode_pmt_pay.IdCompteGL, numero_cheque);

                    // Applies the whole payment amount and discount to the selected invoice.
                    Comptabilite.Fournisseur.Paiement.Detail pmt_dtl = new Comptabilite.Fournisseur.Paiement.Detail(0, paiement.IdPaiement, fact.IdFacture, paiement.Montant, paiement.Escompte);
                    pmt_dtl.Insert(conn.MySqlCommande);

                    // Generates the accounting entry for this refund with the supplier, the fresh
                    // settings and the method's GL account.
                    Comptabilite.MethodesComptabilite.GenererInscriptionRemboursementMarchand(conn.MySqlCommande, paiement, fourn, solvaria_param, mode_pmt_compte);

                    // Links the Shopify transaction to the new supplier payment. An existing link
                    // is updated, so refunding the same transaction again points it at the latest
                    // payment. RemplirTbl reads these links to pre-check invoices.
                    Comptabilite.Client.Regroupement.CommandeECommerce.RemboursementMarchand remb_mkt = new Comptabilite.Client.Regroupement.CommandeECommerce.RemboursementMarchand(remb.IDOrderTransactionShopify, remb.LegacyIDOrderShopify);
                    remb_mkt.IdPaiementFournisseur = paiement.IdPaiement;
                    if (remb_mkt.Exist(conn.MySqlCommande))
                        remb_mkt.UpdatePaiementFournisseur(conn.MySqlCommande);
                    else
                        remb_mkt.Insert(conn.MySqlCommande);
                }
                conn.MySqlCommande.Connection.Close();
                // Closes the form once every selected invoice has been paid; the grid is not
                // reloaded.
                this.Close();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the printable report from header rows only, using settings read fresh instead of
        /// param_solvaria.
        /// </summary>
        private void qitmRapport_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            Parametre.InfoCompagnie info_cmpg = new Parametre.InfoCompagnie(null, null, true);
            ParametreSolvaria param = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetParametre(null, null, true);
            ReportHeader header = new ReportHeader();
            if (info_cmpg != null)
                header.Company = info_cmpg.Nom;

            if (Langue.IsAnglais())
                header.Title = "REFUNDS TO MERCHANTS";
            else
                header.Title = "REMBOURSEMENTS AUX MARCHANDS";

            // Builds the reference line from du and au. Both set gives a range, only one set gives
            // an open-ended phrase, and neither leaves it empty.
            if (this.du != null && this.du.Value != new DateTime(1, 1, 1).Date && this.au != null && this.au.Value != new DateTime(1, 1, 1).Date)
            {
                if (Langue.IsAnglais())
                    header.Reference = "From " + du.Value.ToLongDateString() + " to " + au.Value.ToLongDateString();
                else
                    header.Reference = "Du " + du.Value.ToLongDateString() + " au " + au.Value.ToLongDateString();
            }
            else if (this.du != null && this.du.Value != new DateTime(1, 1, 1).Date)
            {
                if (Langue.IsAnglais())
                    header.Reference = "From the " + du.Value.ToLongDateString();
                else
                    header.Reference = "À partir du " + du.Value.ToLongDateString();
            }
            else if (this.au != null && this.au.Value != new DateTime(1, 1, 1).Date)
            {
                if (Langue.IsAnglais())
                    header.Reference = "Until " + au.Value.ToLongDateString();
                else
                    header.Reference = "Jusqu'au " + au.Value.ToLongDateString();
            }

            // FindAll returns a new list holding the same objects, so the Imp properties are
            // written onto the rows of the grid's list. This local hides the field of the same
            // name.
            List<Remboursement> remboursements = this.remboursements.FindAll(r => r.TypeDeLigne == Remboursement.TypeLigne.entete);
            remboursements.ForEach(r => {
                ModePaiement mode_pmt = this.modes_paiement.Find(m => m.IdModePaiement == r.IdModePaiement);
                // The Imp fields fix the method name, commission and net for printing.
                r.ImpModePaiement = mode_pmt.Nom;
                r.ImpCommission = r.GetCommission(param);
                r.ImpPaiementNet = r.GetPaiementNet(param);
            });

            Impressions.xtraRembourserMarchand xtra = new Solvaria_Regroupement.Impressions.xtraRembourserMarchand(header, remboursements);
            xtra.CreateDocument();
            frmPrint f_print = new frmPrint(xtra);
            f_print.Show();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Batch version of the merchant-cell click: generates a supplier entry for every
        /// no-invoice row, then reloads.
        /// </summary>
        private void qitmGenererInscriptionsManquantes_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            ParametreSolvaria solvaria_param = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetParametre(null, null, true);
            if (solvaria_param.IdCompteAPayer.HasValue == false || solvaria_param.IdCompteAPayer.Value <= 0 || solvaria_param.IdCompteBancaire.HasValue == false || solvaria_param.IdCompteBancaire.Value <= 0)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "You must have set up an account to pay and a bank account to be able to generate a supplier registration. Shopify orders from merchants with no invoices to pay will be ignored and will not be refunded.";
                else
                    msg = "Vous devez obligatoirement avoir paramétré un compte à payer et un compte bancaire pour pouvoir générer une inscription fournisseur. À partir de cette fenêtre, accéder aux paramètres en cliquant sur le bouton \"Paramètres\" situé dans le coin supérieur droit.";
                MessageBox.Show(msg, "Attention");
                return;
            }

            // Each aucunDetail row stands for one payment whose supplier had no invoices to pay.
            List<Remboursement> remb_dtls = this.remboursements.FindAll(r => r.TypeDeLigne == Remboursement.TypeLigne.aucunDetail);
            if (remb_dtls.Count <= 0)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Rensatix found no supplier entries to generate";
                else
                    msg = "Rensatix n'a détecté aucune inscription fournisseur à générer";
                MessageBox.Show(msg, "Attention");
                return;
            }

            string message;
            if (Langue.IsAnglais())
                message = "Do you want to generate a supplier entry for all Shopify payments where there is no supplier entries ?";
            else
                message = "Désirez-vous générer une inscription fournisseur pour tous les paiements Shopify où il n'y a pas d'inscription fournisseur ?";

            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                this.Cursor = Cursors.Default;
                return;
            }

            this.Cursor = Cursors.AppStarting;

            using (Connexion conn = new Connexion(true))
            {
                conn.MySqlCommande.Connection.Open();
                // One Yes covers every row, with no per-row confirmation.
                foreach (Remboursement dtl in remb_dtls)
                {
                    Remboursement remb = this.remboursements.Find(r => r.IDOrderTransactionShopify == dtl.IDOrderTransactionShopify && r.TypeDeLigne == Remboursement.TypeLigne.entete);
                    Comptabilite.Client.Regroupement.Fournisseur marchand_fourn = marchands_fourns.Find(m => m.IdClient == remb.IdMarchand);
                    Comptabilite.MethodesComptabilite.GenererInscriptionPaiementMarchand(conn.MySqlCommande, solvaria_param, marchand_fourn.IdFournisseur, remb.ShopifyGraphQLOrder.ToOrder(), remb.ShopifyGraphQLOrder.ToOrder().transactions.ToList().Find(t => t.id == remb.IDOrderTransactionShopify));
                }
                conn.MySqlCommande.Connection.Close();
            }

            // The reload turns the generated invoices into detail rows.
            this.RemplirTbl();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// One type for all three row kinds, and which properties matter depends on TypeDeLigne.
        /// Headers use the merchant, order, date, amount, method, payable and cheque number. Detail
        /// rows use the invoice fields and Selectionner, and aucunDetail rows use Marchand for
        /// their message. Every row carries IDOrderTransactionShopify, which ties it to its header.
        /// </summary>
        public class Remboursement
        {
            /// <summary>
            /// entete has value 0, the default, so a new instance counts as a header until
            /// TypeDeLigne is set.
            /// </summary>
            public enum TypeLigne { entete, detail, aucunDetail }

            public string IDOrderShopify { get; set; }
            public long LegacyIDOrderShopify { get; set; }
            public string IDOrderTransactionShopify { get; set; }
            public int IdMarchand { get; set; }
            public int IdModePaiement { get; set; }
            public int IdFacture { get; set; }
            public int IdPayable { get; set; }
            public string Marchand { get; set; }
            public string CommandeShopify { get; set; }
            public DateTime DatePaiement { get; set; }
            /// <summary>
            /// Kept as a string: empty for non-cheque methods, parsed back to a number when paying.
            /// </summary>
            public string NumeroCheque { get; set; }
            public decimal Paiement { get; set; }
            public string Facture { get; set; }
            public decimal TotalFacture { get; set; }
            public string Commentaire { get; set; }
            public bool Selectionner { get; set; }
            public TypeLigne TypeDeLigne { get; set; }
            public ShopifySync.Poco.GraphQL.Orders.Node ShopifyGraphQLOrder { get; set;}

            // Pour l'impression seulement
            public string ImpModePaiement { get; set; }
            /// <summary>
            /// Filled only by qitmRapport before printing.
            /// </summary>
            public decimal ImpCommission { get; set; }
            public decimal ImpPaiementNet { get; set; }

            /// <summary>
            /// Multiplies Paiement by PourcentageCommission as a plain factor and rounds to cents,
            /// with halves going away from zero. Example: 123.45 × 0.05 = 6.1725 gives 6.17, and
            /// 10.10 × 0.05 = 0.505 gives 0.51. A null, zero or negative rate gives 0.
            /// </summary>
            public decimal GetCommission(ParametreSolvaria param)
            {
                decimal commission = 0.0m;
                if (param.PourcentageCommission.HasValue && param.PourcentageCommission > 0.0m)
                    commission = Math.Round(this.Paiement * param.PourcentageCommission.Value, 2, MidpointRounding.AwayFromZero);

                return commission;
            }

            /// <summary>
            /// Payment minus the rounded commission, e.g. 123.45 − 6.17 = 117.28. With no rate it
            /// equals Paiement.
            /// </summary>
            public decimal GetPaiementNet(ParametreSolvaria param)
            {
                return this.Paiement - this.GetCommission(param);
            }
        }

        /// <summary>
        /// Mutable counter. Handlers get it by reference through Find and increment NumeroCheque in
        /// place, so the next lookup sees the advanced value.
        /// </summary>
        public class NumeroChequeParPayable
        {
            public int IdPayable;
            public int IdModePaiement;
            public int NumeroCheque;

            public NumeroChequeParPayable(int idPayable, int idModePmt, int numeroCheque)
            {
                this.IdPayable = idPayable;
                this.IdModePaiement = idModePmt;
                this.NumeroCheque = numeroCheque;
            }
        }
    }
}
