/*
 * Lets a user request stock transfers for a sale transaction, and review the requests and
 * transfers it already has. The constructor picks one of two modes: with a detail list it shows
 * only the sale-lines tab, where quantities are chosen per line and then written to the database
 * on send. Without one (null) it hides that tab and fills two read grids from the database. All
 * three grids run in virtual mode. Each grid's row count is set from a list field, CellValueNeeded
 * reads that list by row index, and CellValuePushed writes edits back into it. The target-branch
 * combo drives the transferable quantities, so changing it rebuilds the sale-lines list.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmTransfertBV : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Attributs
        /// <summary>
        /// Transaction whose id scopes every query here; its branch is the target branch
        /// preselected at load and is recorded in tracking entries.
        /// </summary>
        Transaction transactionEnCours;

        /// <summary>
        /// Backing list for dgvProduits: item i is grid row i. It is rebuilt by RemplirTblDetail
        /// and stays null in review mode, so any handler that reads it must check the row index
        /// against Count first.
        /// </summary>
        List<Transaction.DemandeTransfert> lstDemandeTransfert = null;
        /// <summary>
        /// Backing list for dgvATransferer. It mixes detail-type rows, which carry the notification
        /// date, required date and target branch, with priorite-type rows, which carry the line
        /// number and situation.
        /// </summary>
        List<Transaction.ProduitATransferer.Detail> lstATransferer = null;
        /// <summary>
        /// Backing list for dgvTransfert; entete-type rows carry the status and are shaded as group
        /// headers.
        /// </summary>
        List<Transfert.Detail> lstTransferts = null;
        /// <summary>
        /// Sale lines passed to the constructor; null selects the review mode in Chargement.
        /// </summary>
        List<Transaction.Detail> lstDetailsTransaction = null;

        /// <summary>
        /// Created in Chargement and applied by dgvProduits_CellFormatting to the
        /// quantity-to-transfer cells.
        /// </summary>
        Font boldFont = null;
        #endregion

        #region Constructeur
        /// <summary>
        /// Constructeur pour envoyer au bureau des transferts
        /// </summary>
        /// <param name="lstDtlTransac"></param>
        public frmTransfertBV(Transaction transac, List<Transaction.Detail> lstDtlTransac)
        {
            // Must run before ChargerTraduction and Chargement, which both address designer
            // controls and columns by name.
            InitializeComponent();

            // The designer texts are French; this only overrides them when the language is
            // English.
            ChargerTraduction();

            transactionEnCours = transac;
            lstDetailsTransaction = lstDtlTransac;
            // Reads transactionEnCours and lstDetailsTransaction, so both fields must be assigned
            // before this call.
            Chargement();
        }
        #endregion

        #region Méthodes privées
        /// <summary>
        /// Headers are looked up by column name, so renaming a column in the designer makes the
        /// string indexer return null and this method throw.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Transfer";

                qTabTransfert.Text = "Transfer";
                qTabATransferer.Text = "To transfer";

                dgvTransfert.Columns["ColTransfert"].HeaderText = "Number";
                dgvTransfert.Columns["ColSuccDepart"].HeaderText = "Leaving from";
                dgvTransfert.Columns["ColLigneTransfert"].HeaderText = "Line";
                dgvTransfert.Columns["ColProduitTransfert"].HeaderText = "Product / Stock";
                dgvTransfert.Columns["ColQteTransfere"].HeaderText = "Transferred qty";
                dgvTransfert.Columns["ColQteRecue"].HeaderText = "Received qty";
                dgvTransfert.Columns["ColDateReception"].HeaderText = "Reception date";
                dgvTransfert.Columns["ColSuccursaleDestination"].HeaderText = "Destination branch";
                dgvTransfert.Columns["ColResponsable"].HeaderText = "In charge";

                dgvATransferer.Columns["ColDateNotif"].HeaderText = "Notification date";
                dgvATransferer.Columns["ColCommentaire"].HeaderText = "Comment / Special instruction";
                dgvATransferer.Columns["ColLigneATrans"].HeaderText = "Line";
                dgvATransferer.Columns["ColProduitExistant"].HeaderText = "Product / Stock";
                dgvATransferer.Columns["ColQteATransfererExistant"].HeaderText = "Qty to transfer";
                dgvATransferer.Columns["ColDateRequise"].HeaderText = "Required date";
                dgvATransferer.Columns["ColSuccursaleExistant"].HeaderText = "Actual branch";
                dgvATransferer.Columns["ColCommandeExistant"].HeaderText = "Purchase order";
                dgvATransferer.Columns["ColSuccursaleCible"].HeaderText = "Desired branch";

                qitmEnvoyer.Title = "Send to the transfer desk";

                qTabDtl.Text = "Purchase agreement";
                label1.Text = "Required date";
                label2.Text = "Desired transfer branch";
                label3.Text = "Comment";

                dgvProduits.Columns["ColOrdre"].HeaderText = "Order";
                dgvProduits.Columns["ColLigne"].HeaderText = "Line";
                dgvProduits.Columns["ColProduit"].HeaderText = "Product / Stock";
                dgvProduits.Columns["ColDescription"].HeaderText = "Description";
                dgvProduits.Columns["ColInstruction"].HeaderText = "Special instruction";
                dgvProduits.Columns["ColQteVendue"].HeaderText = "Sold qty";
                dgvProduits.Columns["ColQtePrioriser"].HeaderText = "Transferable qty";
                dgvProduits.Columns["ColQteATransferer"].HeaderText = "Qty to transfer";
                dgvProduits.Columns["ColSuccursale"].HeaderText = "Actual branch";
                dgvProduits.Columns["ColCommande"].HeaderText = "Purchase order";

                ColStatut.HeaderText = "Status";
            }
        }

        private void Chargement()
        {
            EvenementControle evenement = new EvenementControle(this);
            evenement.ActiverEntree(dtpDateRequise.txtDate, cmbSuccursaleCible);

            boldFont = new Font("Microsoft Sans Serif", 9.0F, FontStyle.Bold);

            // Setting today and then clearing the text leaves the date field visibly empty;
            // qitmEnvoyer refuses to send while that text is blank, so the user must type a date.
            dtpDateRequise.Date = DateTime.Now;
            dtpDateRequise.txtDate.ResetText();

            // Unhooked while the combo is bound, so assigning DataSource does not run
            // RemplirTblDetail before DisplayMember and ValueMember are set.
            cmbSuccursaleCible.SelectedIndexChanged -= cmbSuccursaleCible_SelectedIndexChanged;
            cmbSuccursaleCible.DisplayMember = "nom";
            cmbSuccursaleCible.ValueMember = "numero";
            // Only active branches (statut true) can be chosen as target.
            cmbSuccursaleCible.DataSource = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true);
            cmbSuccursaleCible.SelectedIndexChanged += cmbSuccursaleCible_SelectedIndexChanged;

            // Runs after the handler is rehooked, so a change of index here already triggers
            // RemplirTblDetail with the transaction's own branch as target.
            cmbSuccursaleCible.SelectedValue = transactionEnCours.IdSuccursale;


            // A null detail list means review mode: only the pending-request and transfer grids
            // are shown, and sending is hidden.
            if (lstDetailsTransaction == null)
            {
                qTabDtl.TabVisible = false;
                qitmEnvoyer.Visible = false;

                RemplirTblATransferer();
                RemplirTblTransfert();
            }
            else
            {
                if (Langue.IsAnglais())
                    this.Text = "Confirm quantities to be transferred"; else
                    this.Text = "Confirmer les quantités à transférer";

                qTabTransfert.TabVisible = false;
                qTabATransferer.TabVisible = false;

                // Rebuilds the lines even though the combo change above may already have done so,
                // so the grid is filled whatever SelectedIndexChanged did.
                RemplirTblDetail();

                // A synthetic left double-click on the ColSelectionner header at row -1; the
                // button and click count are set because the handler checks both.
                DataGridViewCellMouseEventArgs fake = new DataGridViewCellMouseEventArgs(
                    dgvProduits.Columns["ColSelectionner"].Index,
                    -1,
                    0,
                    0,
                    new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)
                );

                // Flips every line to the opposite of the first line's selection state, filling or
                // zeroing their quantities through CellValuePushed.
                dgvProduits_ColumnHeaderMouseDoubleClick(null, fake);
            }
        }

        /// <summary>
        /// Builds one request per sale line that still has quantity left to transfer toward the
        /// chosen branch, then sizes the virtual grid to match. New request objects replace the old
        /// ones, so quantities and instructions entered earlier are lost.
        /// </summary>
        private void RemplirTblDetail()
        {
            Cursor = Cursors.AppStarting;

            dgvProduits.Rows.Clear();

            // The rows are cleared before this return, so in review mode the grid stays empty and
            // lstDemandeTransfert keeps its previous value.
            if (lstDetailsTransaction == null) return;
            lstDemandeTransfert = new List<Transaction.DemandeTransfert>();

            int intTransactionEns = 0;
            int ligneSeqEns = 0;

            foreach (Transaction.Detail dtl in lstDetailsTransaction)
            {
                decimal quantite = 0;

                #region quantité total des priorités transférables
                // With the reserve in use, the transferable amount is the sum of this line's
                // priority quantities held by branches other than the target, e.g. 5 + 3 = 8 when
                // the target holds a further 4.
                if (dtl.IgnorerLaReserve == false)
                {
                    var lstPriorite = Singleton.GetInstance.GetDatabase.GetPriorite.GetPrioriteParIdLigneTransac(dtl.IdLigneTransaction, null);
                    quantite = lstPriorite.FindAll(p => p.IdSuccursale != Convert.ToInt32(cmbSuccursaleCible.SelectedValue)).Sum(p => p.Quantite);
                }
                else if (dtl.IdStock.HasValue)
                {
                    // When the reserve is ignored, the on-hand plus on-order stock of every active
                    // branch except the target counts. A line without a stock id counts no stock.
                    foreach (Succursale succ in Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true))
                    {
                        if (succ.numero == Convert.ToInt32(cmbSuccursaleCible.SelectedValue)) continue;

                        GetDatabase.StructInventaire strInfos = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(dtl.IdStock.Value, succ.numero, false);
                        quantite += strInfos.enmain + strInfos.encommande;
                    }
                }
                #endregion

                //éviter de transférer trop de quantité :
                if (quantite > (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0) - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0)) quantite = (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0) - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0);

                // Before this, the total is capped at sold minus shipped (sold 10, shipped 4 gives
                // a cap of 6 even when the branches offer 8). Quantity already in pending requests
                // is then removed: with 2 pending, 4 remains. A line is dropped when nothing is
                // left.
                quantite -= Singleton.GetInstance.GetDatabase.GetTransfert.GetQteATransferer(dtl.IdLigneTransaction);
                if (quantite <= 0) continue;



                // Stays empty outside ensembles, in which case the grid shows the plain line
                // number.
                string numLignePourTrans = string.Empty;

                #region Gestion des numéros de ligne pour les transactions en ensemble
                // Sequence numbers restart whenever the ensemble id changes from the previous kept
                // line. Three kept lines of ensemble 7 with Ligne 5 show 5.1, 5.2 and 5.3, and a
                // following ensemble 9 restarts at .1. Lines skipped by the quantity check above
                // do not use up a number.
                if (dtl.IdTransactionEnsemble.HasValue && dtl.IdTransactionEnsemble.Value > 0 && dtl.IdTransactionEnsemble.Value != intTransactionEns)
                {
                    intTransactionEns = dtl.IdTransactionEnsemble.Value;
                    ligneSeqEns = 0;
                }

                if (dtl.IdTransactionEnsemble.HasValue && dtl.IdTransactionEnsemble.Value > 0)
                {
                    ligneSeqEns++;

                    numLignePourTrans = $"{dtl.Ligne}.{ligneSeqEns}";
                }
                #endregion

                // The instruction starts empty, QteTransferable receives the remaining quantity
                // computed above, and a missing product or stock id is stored as 0.
                lstDemandeTransfert.Add(new Transaction.DemandeTransfert(
                    dtl.IdLigneTransaction,
                    dtl.Ligne,
                    dtl.ProduitStock,
                    dtl.Description,
                    string.Empty,
                    dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0,
                    quantite,
                    dtl.UM,
                    dtl.IdProduit.HasValue ? dtl.IdProduit.Value: 0,
                    dtl.IdStock.HasValue ? dtl.IdStock.Value : 0,
                    numLignePourTrans
                ));
            }

            // Rows.Add(int) throws for a count of zero, hence the guard; in virtual mode the new
            // rows are filled through dgvProduits_CellValueNeeded.
            if (lstDemandeTransfert.Count > 0)
            {
                dgvProduits.Rows.Add(lstDemandeTransfert.Count);
            }

            dgvProduits.ClearSelection();

            Cursor = Cursors.Default;
        }


        /// <summary>
        /// Remplir la gride des items à transférer en liste
        /// </summary>
        private void RemplirTblATransferer()
        {
            // Reloads the pending requests of this transaction from the database and rebuilds the
            // grid around them.
            dgvATransferer.Rows.Clear();
            lstATransferer = Singleton.GetInstance.GetDatabase.GetTransfert.GetLstATransfererParTransac(transactionEnCours.IdTransaction);

            if (lstATransferer.Count > 0)
            {
                // The tab shows a warning icon only while pending requests exist.
                qTabATransferer.Image = Properties.Resources.exclamationico.ToBitmap();
                dgvATransferer.Rows.Add(lstATransferer.Count);

                for (int i = 0; i < dgvATransferer.RowCount; i++)
                {
                    if (lstATransferer[i].TypeDeLigne == Transaction.ProduitATransferer.Detail.TypeLigne.detail)
                    {
                        // Detail rows get a text cell in place of the delete image, so no delete
                        // icon is drawn there; dgvATransferer_CellClick also ignores delete clicks
                        // on those rows.
                        dgvATransferer.Rows[i].Cells["ColSupprimer"] = new DataGridViewTextBoxCell();

                        foreach (DataGridViewCell cell in dgvATransferer.Rows[i].Cells)
                            cell.Style.BackColor = SystemColors.GradientInactiveCaption;

                        // A thicker divider under the previous row visually separates each group;
                        // the first row has nothing above it.
                        if (i > 0)
                            dgvATransferer.Rows[i - 1].DividerHeight = 3;
                    }
                }
            }
            else
                qTabATransferer.Image = null;

            dgvATransferer.ClearSelection();
        }

        /// <summary>
        /// Remplir la gride des items déjà tranférés
        /// </summary>
        private void RemplirTblTransfert()
        {
            // Reloads existing transfers for this transaction; entete rows are shaded and
            // separated the same way as in RemplirTblATransferer.
            dgvTransfert.Rows.Clear();
            lstTransferts = Singleton.GetInstance.GetDatabase.GetTransfert.GetLstTransfertPourAffParTransac(transactionEnCours.IdTransaction);

            if (lstTransferts.Count > 0)
            {
                qTabTransfert.Image = Properties.Resources.exclamationico.ToBitmap();
                dgvTransfert.Rows.Add(lstTransferts.Count);

                for (int i = 0; i < dgvTransfert.RowCount; i++)
                {
                    if (lstTransferts[i].TypeDeLigne == Transfert.Detail.TypeLigne.entete)
                    {
                        foreach (DataGridViewCell cell in dgvTransfert.Rows[i].Cells)
                            cell.Style.BackColor = SystemColors.GradientInactiveCaption;

                        if (i > 0)
                            dgvTransfert.Rows[i - 1].DividerHeight = 3;
                    }
                }
            }
            else
                qTabTransfert.Image = null;

            dgvTransfert.ClearSelection();
        }
        #endregion

        #region Événements privés
        private void frmTransfertBV_Shown(object sender, EventArgs e)
        {
            dgvProduits.ClearSelection();
            dtpDateRequise.txtDate.Focus();
        }

        private void dgvProduits_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The upper bound also guards against a rebuild that shrank the list before the grid
            // repainted.
            if (e.RowIndex <= -1 || e.RowIndex >= lstDemandeTransfert.Count) return;

            Transaction.DemandeTransfert demande = (Transaction.DemandeTransfert)lstDemandeTransfert[e.RowIndex];
            switch (dgvProduits.Columns[e.ColumnIndex].Name)
            {
                case "ColLigne":
                    // LigneAffichage holds the ensemble form such as 5.2; otherwise the plain line
                    // number is shown.
                    if (string.IsNullOrWhiteSpace(demande.LigneAffichage))
                        e.Value = demande.Ligne;
                    else
                        e.Value = demande.LigneAffichage;
                    break;

                case "ColProduit":
                    e.Value = demande.ProduitStock;
                    break;

                case "ColDescription":
                    e.Value = demande.Description;
                    break;

                case "ColQteVendue":
                    e.Value = string.Format("{0} {1}", Methodes.DecimalToString(demande.QteVendue), demande.UM);
                    break;

                case "ColQtePrioriser":
                    e.Value = string.Format("{0} {1}", Methodes.DecimalToString(demande.QteTransferable), demande.UM);
                    break;

                case "ColQteATransferer":
                    // A zero quantity leaves the cell blank rather than showing 0.
                    if (demande.QteATransferer > 0) e.Value = string.Format("{0} {1}", Methodes.DecimalToString(demande.QteATransferer), demande.UM);
                    break;

                case "ColSelectionner":
                    e.Value = demande.Selectionner;
                    break;
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        private void dgvProduits_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dgvProduits_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstDemandeTransfert.Count) return;

            switch (dgvProduits.Columns[e.ColumnIndex].Name)
            {
                case "ColQteATransferer":
                    e.CellStyle.Font = boldFont;
                    break;
            }
        }

        /// <summary>
        /// Receives edits from the three editable columns and stores them on the matching request.
        /// A quantity or check-box change keeps QteATransferer and Selectionner consistent with
        /// each other.
        /// </summary>
        private void dgvProduits_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstDemandeTransfert.Count) return;

            Transaction.DemandeTransfert demande = (Transaction.DemandeTransfert)lstDemandeTransfert[e.RowIndex];

            decimal qte;
            Categories categorie;
            Stock stock;

            switch (dgvProduits.Columns[e.ColumnIndex].Name)
            {
                #region Modifier quantité à transférer
                case "ColQteATransferer":
                    // Negative input is raised to 0 before any adjustment.
                    qte = Methodes.champDecimal(e.Value);
                    if (qte < 0) qte = 0;

                    categorie = null;
                    // The product and stock are loaded only to be passed to
                    // Methodes.AjusterQuantite; categorie stays null when the product is not
                    // found.
                    Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(demande.IdProduit, null, null, true);
                    stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(demande.IdStock, null, null, true);

                    if (produit != null)
                        categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.id);

                    // AjusterQuantite may change qte by reference. The cap is applied afterwards,
                    // so the stored value never exceeds QteTransferable: 12 after adjustment with
                    // 8 transferable stores 8.
                    Methodes.AjusterQuantite(produit, stock, categorie, ref qte, false, false);

                    if (qte > demande.QteTransferable) qte = demande.QteTransferable;
                    demande.QteATransferer = qte;

                    // Typing a positive quantity ticks the line and typing 0 unticks it, so the
                    // send step only needs to look at Selectionner.
                    if (demande.QteATransferer > 0)
                        demande.Selectionner = true;
                    else
                        demande.Selectionner = false;

                    // Refresh makes the virtual grid ask again for every value, so the check box
                    // and quantity cells both show the new state.
                    dgvProduits.Refresh();
                    break;
                #endregion

                #region Modifier item sélectionné
                case "ColSelectionner":
                    // Ticking requests the full transferable quantity; unticking drops it to 0.
                    if ((bool)e.Value)
                    {
                        demande.QteATransferer = demande.QteTransferable;
                        demande.Selectionner = true;
                    }
                    else
                    {
                        demande.QteATransferer = 0;
                        demande.Selectionner = false;
                    }

                    dgvProduits.Refresh();
                    break;
                #endregion

                #region Modifier instruction spéciale
                case "ColInstruction":
                    if (e.Value == null)
                    {
                        demande.InstructionSpeciale = null;
                        break;
                    }

                    string str = (string)e.Value;
                    // The warning is shown and the text is then cut one character at a time down
                    // to 500, e.g. 503 characters become the first 500. The result is stored in
                    // upper case.
                    if (str.Length > 500)
                    {
                        string message;

                        if (Langue.IsAnglais())
                            message = "A special instruction can not exceed 500 characters";
                        else
                            message = "Un instruction spéciale ne peut pas dépasser 500 caractères";

                        MessageBox.Show(message, "Attention");

                        for (; str.Length > 500; str = str.Remove(str.Length - 1)) { }
                    }

                    demande.InstructionSpeciale = str.ToUpper();
                    break;

                    #endregion
            }
        }

        /// <summary>
        /// Committing on click sends a check-box change to CellValuePushed at once, instead of when
        /// the cell loses focus.
        /// </summary>
        private void dgvProduits_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstDemandeTransfert.Count) return;

            if (dgvProduits.Columns[e.ColumnIndex].Name == "ColSelectionner")
                dgvProduits.EndEdit();
        }

        /// <summary>
        /// Transferable quantities depend on the target branch, so the lines are rebuilt and any
        /// entered quantities are discarded.
        /// </summary>
        private void cmbSuccursaleCible_SelectedIndexChanged(object sender, EventArgs e)
        {
            RemplirTblDetail();
        }

        /// <summary>
        /// Clears the highlight that qitmEnvoyer puts on the date field when the date is missing.
        /// </summary>
        private void dtpDateRequise_DateValide(object sender, EventArgs e)
        {
            dtpDateRequise.txtDate.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Detail rows show the notification date, required date and target branch. Priorite rows
        /// show the line number and situation. Both kinds show comment, product, description,
        /// positive quantity and current branch.
        /// </summary>
        private void dgvATransferer_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstATransferer.Count) return;

            Transaction.ProduitATransferer.Detail dtl = (Transaction.ProduitATransferer.Detail)lstATransferer[e.RowIndex];
            switch (dgvATransferer.Columns[e.ColumnIndex].Name)
            {
                case "ColDateNotif":
                    if (dtl.TypeDeLigne == Transaction.ProduitATransferer.Detail.TypeLigne.detail) e.Value = dtl.DateNotif.ToShortDateString();
                    break;

                case "ColCommentaire":
                    e.Value = dtl.CommentaireInstruction;
                    break;

                case "ColLigneATrans":
                    if (dtl.TypeDeLigne == Transaction.ProduitATransferer.Detail.TypeLigne.priorite) e.Value = dtl.Ligne;
                    break;

                case "ColProduitExistant":
                    e.Value = dtl.Produit;
                    break;

                case "ColDescriptionExistant":
                    e.Value = dtl.Description;
                    break;

                case "ColQteATransfererExistant":
                    if (dtl.Quantite > 0) e.Value = string.Format("{0} {1}", Methodes.DecimalToString(dtl.Quantite), dtl.UM);
                    break;

                case "ColDateRequise":
                    if (dtl.TypeDeLigne == Transaction.ProduitATransferer.Detail.TypeLigne.detail) e.Value = dtl.DateRequise.ToShortDateString();
                    break;

                case "ColSituationExistant":
                    if (dtl.TypeDeLigne == Transaction.ProduitATransferer.Detail.TypeLigne.priorite) e.Value = dtl.ReserveSurToString();
                    break;

                case "ColSuccursaleExistant":
                    e.Value = dtl.SuccursalePriorite;
                    break;

                case "ColSuccursaleCible":
                    if (dtl.TypeDeLigne == Transaction.ProduitATransferer.Detail.TypeLigne.detail) e.Value = dtl.SuccursaleCible;
                    break;
            }
        }

        private void dgvATransferer_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// An edited comment is saved to the database at once through UpdateCommentaire, without
        /// waiting for a send step. The confirmation text depends on whether the row is a detail or
        /// a priorite row.
        /// </summary>
        private void dgvATransferer_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstATransferer.Count) return;

            switch (dgvATransferer.Columns[e.ColumnIndex].Name)
            {
                case "ColCommentaire":
                    if (e.Value == null)
                        lstATransferer[e.RowIndex].CommentaireInstruction = null;
                    else
                        lstATransferer[e.RowIndex].CommentaireInstruction = Convert.ToString(e.Value);

                    lstATransferer[e.RowIndex].UpdateCommentaire();

                    if (lstATransferer[e.RowIndex].TypeDeLigne == Transaction.ProduitATransferer.Detail.TypeLigne.detail)
                    {
                        if (Langue.IsAnglais())
                            lblEnregistre.Text = "Comment saved!";
                        else
                            lblEnregistre.Text = "Commentaire enregistré!";
                    }
                    else
                    {
                        if (Langue.IsAnglais())
                            lblEnregistre.Text = "Special instruction saved!";
                        else
                            lblEnregistre.Text = "Instruction spéciale enregistrée!";
                    }
                    
                    lblEnregistre.Visible = true;
                    // A background task waits 3 seconds, then hides the label through BeginInvoke
                    // on the UI thread; when the label's handle no longer exists the hide is
                    // skipped.
                    Task.Run(() =>
                    {
                        Thread.Sleep(3000);
                        if (lblEnregistre.IsHandleCreated)
                        {
                            lblEnregistre.BeginInvoke((Action)(() =>
                            {
                                lblEnregistre.Visible = false;
                            }));
                        }
                    });


                    break;
            }
        }

        /// <summary>
        /// Clicks on two columns act immediately on the database: the required-date cell of a
        /// priorite row, and the delete icon of a non-detail row.
        /// </summary>
        private void dgvATransferer_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string message;

            if (e.RowIndex <= -1 || e.RowIndex >= lstATransferer.Count) return;

            switch (dgvATransferer.Columns[e.ColumnIndex].Name)
            {

                #region Déplacer
                case "ColDateRequise":
                    // Only priorite rows react to a click on this column.
                    if (lstATransferer[e.RowIndex].TypeDeLigne != Transaction.ProduitATransferer.Detail.TypeLigne.priorite) return;

                    frmChangerDeDate frm = new frmChangerDeDate(lstATransferer[e.RowIndex].DateRequise);
                    frm.ShowDialog();

                    // The dialog's DateSelectionner equal to DateTime's default (1/1/0001) is
                    // taken as no choice, and nothing is saved.
                    if (frm.DateSelectionner.Date == new DateTime(1, 1, 1).Date) return;

                    // Saved immediately, but the grid is not reloaded, so the new date appears
                    // only when the cell is repainted.
                    lstATransferer[e.RowIndex].DateRequise = frm.DateSelectionner;
                    lstATransferer[e.RowIndex].UpdateDateRequise();


                    if (Langue.IsAnglais())
                        lblEnregistre.Text = "Required date saved!";
                    else
                        lblEnregistre.Text = "Date requise enregistrée!";

                    lblEnregistre.Visible = true;
                    Task.Run(() =>
                    {
                        Thread.Sleep(3000);
                        if (lblEnregistre.IsHandleCreated)
                        {
                            lblEnregistre.BeginInvoke((Action)(() =>
                            {
                                lblEnregistre.Visible = false;
                            }));
                        }
                    });
                    break;
                #endregion

                #region Supprimer
                case "ColSupprimer":
                    // Detail rows have no delete icon and are ignored here.
                    if (lstATransferer[e.RowIndex].TypeDeLigne == Transaction.ProduitATransferer.Detail.TypeLigne.detail) return;

                    if (Langue.IsAnglais())
                        message = "This product will be removed from the list of products to transfer and a notification of cancellation will be sent to the personnel in charge of transfers. Would you like to continue?";
                    else
                        message = "Ce produit sera retiré de la liste des produits à transférer et une notification d'annulation sera envoyée aux personnels responsables des transferts. Désirez-vous continuer?";

                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                    // The request is deleted first. The in-memory row is still read below for the
                    // description and line id, so the grid refill must stay after the notification
                    // is built.
                    lstATransferer[e.RowIndex].DeleteDemande();

                    // Reloaded from the database to get the reference number and branch for the
                    // notification.
                    Transaction transac = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(transactionEnCours.IdTransaction);

                    Notification notif = new Notification();
                    notif.AGroupeUsager = Notification.GroupNotification.commande;
                    // Addressed to the commande group, with AUsager set to 0 and typed as a
                    // cancelled transfer.
                    notif.AUsager = 0;

                    if (Langue.IsAnglais())
                        notif.Commentaire = string.Format("this product {0} has been removed from the list of products to transfer because it is need to be modified or deleted", lstATransferer[e.RowIndex].Description);
                    else
                        notif.Commentaire = string.Format("Ce produit {0} a été retiré de la liste des produits à transférer puisqu'il a besoin d'être modifié ou supprimé", lstATransferer[e.RowIndex].Description);

                    notif.commentaireGlobal = string.Empty;
                    notif.Date = DateTime.Now;
                    notif.DeUsager = Auth.Usager.Id;
                    notif.numReference = transac.Reference.ToString();
                    notif.idLigneTransaction = lstATransferer[e.RowIndex].IdLigneTransaction;
                    notif.typeNotification = Notification.TypeNotification.transfertAnnule;
                    notif.IdSuccursale = transac.IdSuccursale;

                    notif.Insert(true);

                    
                    // RemplirTblDetail clears its grid and returns in review mode, so only the
                    // pending list actually changes there.
                    RemplirTblATransferer();
                    RemplirTblDetail();
                    break;
                   #endregion
            }
        }

        private void dgvTransfert_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstTransferts.Count) return;

            Transfert.Detail dtl = lstTransferts[e.RowIndex];
            switch (dgvTransfert.Columns[e.ColumnIndex].Name)
            {
                case "ColTransfert":
                    e.Value = dtl.NumeroTransfert;
                    break;

                case "ColStatut":
                    // Status text is only set on entete rows, found in LstStatutTransfert by
                    // IdStatut, in the UI language.
                    if (dtl.TypeDeLigne == Transfert.Detail.TypeLigne.entete)
                    {
                        var Status = Singleton.GetInstance.LstStatutTransfert.Find(s => s.Id == dtl.IdStatut);

                        if (Langue.IsAnglais())
                            e.Value = Status.DescriptionAn;
                        else
                            e.Value = Status.DescriptionFr;
                    }

                    break;

                case "ColSuccDepart":
                    e.Value = dtl.SuccursaleDepart;
                    break;

                case "ColLigneTransfert":
                    if (dtl.Ligne > 0) e.Value = dtl.Ligne;
                    break;

                case "ColProduitTransfert":
                    e.Value = dtl.Produit;
                    break;

                case "ColDescriptionTransfert":
                    e.Value = dtl.Description;
                    break;

                case "ColQteTransfere":
                    // The float quantities are converted to decimal for formatting; zero leaves
                    // the cell blank, as does the received quantity below.
                    if (dtl.QteTransfere > 0F) e.Value = string.Format("{0} {1}", Methodes.DecimalToString(Convert.ToDecimal(dtl.QteTransfere)), dtl.UM);
                    break;

                case "ColQteRecue":
                    if (dtl.QteRecue > 0F) e.Value = string.Format("{0} {1}", Methodes.DecimalToString(Convert.ToDecimal(dtl.QteRecue)), dtl.UM);
                    break;

                case "ColDateReception":
                    // A default DateTime means no planned date and leaves the cell empty.
                    if (dtl.DateReceptionPrevue.Date != new DateTime(1, 1, 1).Date) e.Value = dtl.DateReceptionPrevue.ToShortDateString();
                    break;

                case "ColSuccursaleDestination":
                    e.Value = dtl.SuccursaleDestination;
                    break;

                case "ColResponsable":
                    e.Value = dtl.Responsable;
                    break;
            }
        }

        /// <summary>
        /// Clears any selection in the three grids when the active tab page changes.
        /// </summary>
        private void qTabTransfertEnCours_ActivePageChanged(object sender, Qios.DevSuite.Components.QTabPageChangeEventArgs e)
        {
            dgvATransferer.ClearSelection();
            dgvProduits.ClearSelection();
            dgvTransfert.ClearSelection();
        }

        /// <summary>
        /// Creates one request header and then one detail row plus one tracking entry per chosen
        /// line, then closes the form. Nothing is written if the date is missing or no line is
        /// selected.
        /// </summary>
        private void qitmEnvoyer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            string message;

            #region Validation de la gride
            // A value still being typed in a cell is committed first, so it reaches
            // CellValuePushed before the selection is counted.
            if (dgvProduits.IsCurrentCellDirty) dgvProduits.EndEdit();
            #endregion

            #region Validation pre-envoi
            // An empty text or the default date highlights and focuses the field, and sending
            // stops.
            if (string.IsNullOrWhiteSpace(dtpDateRequise.txtDate.Text) || dtpDateRequise.Date.Date == new DateTime(1, 1, 1).Date)
            {
                dtpDateRequise.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpDateRequise.txtDate.Focus();
                return;
            }

            if (lstDemandeTransfert.Count(d => d.Selectionner) <= 0)
            {
                if (Langue.IsAnglais())
                    message = "You must select at least one product to be transferred";
                else
                    message = "Vous devez sélectionner au moins un produit à transférer";

                MessageBox.Show(message, "Attention");
                return;
            } 
            #endregion

            // The header carries the target branch, now as notification date, the required date
            // and the trimmed comment. It is inserted before the details, which reference
            // prodATrans.IdDemande.
            Transaction.ProduitATransferer prodATrans = new Transaction.ProduitATransferer(0, transactionEnCours.IdTransaction, Convert.ToInt32(cmbSuccursaleCible.SelectedValue), DateTime.Now, dtpDateRequise.Date, txtCommentaire.Text.Trim());
            prodATrans.Insert();

            // Lines must be both ticked and have a positive quantity.
            foreach (Transaction.DemandeTransfert demande in lstDemandeTransfert.FindAll(p => p.Selectionner == true && p.QteATransferer > 0))
            {
                var candidat = new Transaction.ProduitATransferer.Detail(0,prodATrans.IdDemande, demande.IdLigneTransaction, demande.QteATransferer, demande.InstructionSpeciale, false);
                candidat.Insert();

                // Each request line is also logged as an aTransferer action by the current user,
                // against the transaction's own branch.
                var suivi = new SuiviTransaction.Detail(DateTime.Now, demande.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.aTransferer, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                suivi.Insert();
            }

            this.Close();
        }

        /// <summary>
        /// Replaces the empty header of the check-box column with the first image of
        /// imgColumnHeader. The image is centred across the width and placed 3 pixels below the
        /// top: a 30-pixel cell with a 16-pixel image gets an offset of 7.
        /// </summary>
        private void dgvProduits_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1 || dgvProduits.Columns[e.ColumnIndex].Name != "ColSelectionner") return;

            e.PaintBackground(e.ClipBounds, false);

            Point pictLocation = e.CellBounds.Location;

            int offsetX = (e.CellBounds.Width - this.imgColumnHeader.ImageSize.Width) / 2;
            pictLocation.X += offsetX;
            pictLocation.Y += 3;

            imgColumnHeader.Draw(e.Graphics, pictLocation, 0);

            // Marking the event handled stops the default header painting from drawing over the
            // icon.
            e.Handled = true;
        }

        private void dgvProduits_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            if (e.Button == MouseButtons.Left && e.Clicks == 2 && lstDemandeTransfert != null && lstDemandeTransfert.Count > 0)
            {
                var OgValue = lstDemandeTransfert[0];

                bool state = !OgValue.Selectionner;

                // Each line goes through CellValuePushed, so quantities follow the check box
                // exactly as for a manual click. Row indexes come from IndexOf on the same list.
                lstDemandeTransfert.ForEach(p =>
                {
                    var fake = new DataGridViewCellValueEventArgs(
                        dgvProduits.Columns["ColSelectionner"].Index,
                        lstDemandeTransfert.IndexOf(p)
                    );

                    fake.Value = state;

                    dgvProduits_CellValuePushed(null, fake);
                });

                // Refresh makes the grid fetch every row's values again after the bulk change.
                dgvProduits.Refresh();

            }
        }
        #endregion
    }
}
