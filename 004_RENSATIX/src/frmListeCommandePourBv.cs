/*
 * Shows four virtual-mode grids for one transaction, fed from four lists that ChargerTbl reloads:
 * orders, reserves at the supplier, products to order, and products to reserve. The constructor
 * stores the transaction id and then calls ChargerTbl, which fetches the lists and adds exactly
 * one grid row per list item. From then on, row index x always means list item x. The
 * CellValueNeeded handlers read cell values from the list items, and the CellValuePushed handlers
 * write edits back to them. Click handlers, date changes, deletions and the toolbar confirm change
 * the data, send notifications, then call ChargerTbl again so the lists and grids match once more.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using Qios.DevSuite.Components;
using DevExpress.XtraReports.Parameters;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace RENSATIX
{
    public partial class frmListeCommandePourBv : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Transaction id passed to each of the four list queries in ChargerTbl and to
        /// GetTransactionParId when a deletion notification is built; it is set once in the
        /// constructor.
        /// </summary>
        int idTransaction;
        /// <summary>
        /// Backs dgvACommander row for row: grid row x reads and writes lstProduitACommander[x]. It
        /// is replaced on every ChargerTbl call, so indexes taken before a reload point to the old
        /// list.
        /// </summary>
        List<ProduitACommander> lstProduitACommander;
        /// <summary>
        /// Backs dgvAResChezFourn with the same row-equals-index rule as lstProduitACommander.
        /// </summary>
        List<ProduitACommander> lstProduitAResChezFourn;
        /// <summary>
        /// Backs dgvCommandes: header (entete) items and detail items are interleaved in display
        /// order, and each item becomes one grid row.
        /// </summary>
        List<VMCommandes> lstCommandes;
        /// <summary>
        /// Backs dgvResChezFourn; its detail items also carry the Selectionner flag that the
        /// confirm toolbar item reads.
        /// </summary>
        List<VMCommandes> lstResChezFourn;

        /// <summary>
        /// The order matters: controls must exist before ChargerTraduction renames them, and
        /// idTransaction must be set before Chargement, because ChargerTbl queries with it.
        /// </summary>
        public frmListeCommandePourBv(int idTransac)
        {
            InitializeComponent();
            ChargerTraduction();
            idTransaction = idTransac;
            Chargement();
        }

        /// <summary>
        /// Overwrites the designer's French texts with English ones only when Langue.IsAnglais is
        /// true; otherwise the designer texts stay. Columns are found by their Name string, so a
        /// column renamed in the designer must be renamed here too, or the indexer finds no column
        /// and setting HeaderText throws.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Purchase orders";
                qitmConfirmerCommande.Title = "Confirm selected orders";

                label2.Text = "Pending order";
                label3.Text = "Reserved at supplier's place. Must be order.";

                qTabCommandes.Text = "Purchase orders";
                dgvCommandes.Columns["ColNoCommande"].HeaderText = "Order #";
                dgvCommandes.Columns["ColFournisseurComm"].HeaderText = "Supplier";
                dgvCommandes.Columns["ColDateCommande"].HeaderText = "Order date";
                dgvCommandes.Columns["ColConfirme"].HeaderText = "Confirmed";
                dgvCommandes.Columns["ColLigneComm"].HeaderText = "Line";
                dgvCommandes.Columns["ColProduitComm"].HeaderText = "Product";
                dgvCommandes.Columns["ColQteComm"].HeaderText = "Ordered qty";
                dgvCommandes.Columns["ColQteRecue"].HeaderText = "Received qty";
                dgvCommandes.Columns["ColDateReception"].HeaderText = "Reception date";
                dgvCommandes.Columns["ColStatutComm"].HeaderText = "Status";
                dgvCommandes.Columns["ColResponsable"].HeaderText = "In charge";
                dgvCommandes.Columns["ColSuccursale"].HeaderText = "Branch";

                qTabACommander.Text = "To order";
                dgvACommander.Columns["ColDateNotif"].HeaderText = "Notification date";
                dgvACommander.Columns["ColCommentaire"].HeaderText = "Comment / Special instruction";
                dgvACommander.Columns["ColLigne"].HeaderText = "Line";
                dgvACommander.Columns["ColProduit"].HeaderText = "Product";
                dgvACommander.Columns["ColQte"].HeaderText = "Qty to order";
                dgvACommander.Columns["ColDateRequise"].HeaderText = "Required date";
                dgvACommander.Columns["ColFournisseur"].HeaderText = "Supplier";

                qTabReserveChezFourn.Text = "Reserved at supplier's place";
                dgvResChezFourn.Columns["ColCommResFourn"].HeaderText = "Order #";
                dgvResChezFourn.Columns["ColFournisseurResFourn"].HeaderText = "Supplier";
                dgvResChezFourn.Columns["ColDateReserveFourn"].HeaderText = "Reserved date";
                dgvResChezFourn.Columns["ColConfirmeResFourn"].HeaderText = "Confirmed";
                dgvResChezFourn.Columns["ColLigneResFourn"].HeaderText = "Line";
                dgvResChezFourn.Columns["ColProduitResFourn"].HeaderText = "Product";
                dgvResChezFourn.Columns["ColQteCommResFourn"].HeaderText = "Ordered qty";
                dgvResChezFourn.Columns["ColResponsableResFourn"].HeaderText = "In charge";
                dgvResChezFourn.Columns["ColSuccResFourn"].HeaderText = "Branch";

                qTabAReserveChezFourn.Text = "To reserved at supplier's place";
                dgvAResChezFourn.Columns["ColDateNotifFourn"].HeaderText = "Notification date";
                dgvAResChezFourn.Columns["ColCommentFourn"].HeaderText = "Comment / Special instruction";
                dgvAResChezFourn.Columns["ColLigneFourn"].HeaderText = "Line";
                dgvAResChezFourn.Columns["ColProduitFourn"].HeaderText = "Product";
                dgvAResChezFourn.Columns["ColQteACommFourn"].HeaderText = "Qty to order";
                dgvAResChezFourn.Columns["ColDateReqFourn"].HeaderText = "Required date";
                dgvAResChezFourn.Columns["ColFournisseurFourn"].HeaderText = "Supplier";
            }
        }

        /// <summary>
        /// label3 takes the colour that ChargerTbl uses for À commander rows whose status is
        /// qteConfirme, so the label works as a legend for those rows; label2 keeps the designer's
        /// LightGreen, which is the default colour for in-progress rows.
        /// </summary>
        private void Chargement()
        {
            label3.BackColor = Util.GetCouleurTextbox;
            ChargerTbl();
        }

        /// <summary>
        /// Rebuilds all four grids from fresh data. Each grid is cleared, its list is fetched
        /// again, then list.Count empty rows are added and styled by row type; no cell values are
        /// set here, because virtual mode asks for them through CellValueNeeded.
        /// </summary>
        private void ChargerTbl()
        {
            this.Cursor = Cursors.AppStarting;

            // Rows.Add(count) appends rows, so without these clears every reload would stack new
            // rows under the old ones, and the extra rows would have no list item behind them.
            dgvCommandes.Rows.Clear();
            dgvACommander.Rows.Clear();
            dgvAResChezFourn.Rows.Clear();
            dgvResChezFourn.Rows.Clear();
            // All four queries take the same transaction id; each returns a list in display order,
            // with header items followed by their detail items.
            lstCommandes = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstCommandePourBv(idTransaction);
            lstResChezFourn = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstReserveChezFournPourBv(idTransaction);
            lstProduitACommander = Singleton.GetInstance.GetDatabase.GetProduitACommander.GetLstProduitsACommanderPourBv(idTransaction);
            lstProduitAResChezFourn = Singleton.GetInstance.GetDatabase.GetProduitACommander.GetLstProduitsAResChezFournPourBv(idTransaction);

            #region Commande

            // Rows.Add(int) rejects a count below 1, so an empty list skips the whole block and
            // leaves the grid with no rows.
            if (lstCommandes.Count > 0)
            {
                dgvCommandes.Rows.Add(lstCommandes.Count);

                // RowCount equals lstCommandes.Count here because AllowUserToAddRows is false, so
                // there is no extra new-row placeholder and lstCommandes[x] is always in range.
                for (int x = 0; x < dgvCommandes.RowCount; x++)
                {
                    // A header row gets the shaded background, and the row above it gets a 3-pixel
                    // divider to separate groups. Example: items [entete, detail, detail, entete,
                    // detail] give row 2 the thick divider, because row 3 is a header. The x > 0
                    // test skips the divider for a header in row 0.
                    if (lstCommandes[x].TypeDeLigne == VMCommandes.TypeLigne.entete)
                    {
                        foreach (DataGridViewCell _cell in dgvCommandes.Rows[x].Cells)
                            _cell.Style.BackColor = SystemColors.GradientInactiveCaption;
                        if (x > 0)
                            dgvCommandes.Rows[x - 1].DividerHeight = 3;
                    }
                    else if(lstCommandes[x].TypeDeLigne == VMCommandes.TypeLigne.detail)
                    {
                        // Swapping the checkbox cell for a text cell on detail rows stops an empty
                        // checkbox from being drawn; dgvCommandes_CellValueNeeded supplies
                        // Confirme only for header rows.
                        dgvCommandes.Rows[x].Cells["ColConfirme"] = new DataGridViewTextBoxCell();
                    }
                }
                // Clears the default selection so no row shows as selected when the grid first
                // appears.
                dgvCommandes.ClearSelection();
            }
            
            #endregion

            #region Reservé chez le Fournisseur

            // The exclamation image on the tab shows that reserves exist; the else branch clears
            // it so a reload that empties the list also removes the image.
            if (lstResChezFourn.Count > 0)
            {
                qTabReserveChezFourn.Image = Properties.Resources.exclamationico.ToBitmap();
                dgvResChezFourn.Rows.Add(lstResChezFourn.Count);

                for (int x = 0; x < dgvResChezFourn.RowCount; x++)
                {
                    if (lstResChezFourn[x].TypeDeLigne == VMCommandes.TypeLigne.entete)
                    {
                        // Header rows lose the selection checkbox and detail rows lose the
                        // Confirmée checkbox, so each row shows only the checkbox that
                        // dgvResChezFourn_CellValueNeeded fills for its row type.
                        dgvResChezFourn.Rows[x].Cells["ColSelectionerResFourn"] = new DataGridViewTextBoxCell();
                        foreach (DataGridViewCell _cell in dgvResChezFourn.Rows[x].Cells)
                            _cell.Style.BackColor = SystemColors.GradientInactiveCaption;
                        if (x > 0)
                            dgvResChezFourn.Rows[x - 1].DividerHeight = 3;
                    }
                    else if (lstResChezFourn[x].TypeDeLigne == VMCommandes.TypeLigne.detail)
                    {
                        dgvResChezFourn.Rows[x].Cells["ColConfirmeResFourn"] = new DataGridViewTextBoxCell();
                    }
                }
                dgvResChezFourn.ClearSelection();
            }
            else
                qTabReserveChezFourn.Image = null;


            #endregion

            #region A commander

            // Same pattern for products to order: header rows are shaded, and detail rows whose
            // CommandeEnCours is true get a status colour.
            if (lstProduitACommander.Count > 0)
            {
                qTabACommander.Image = Properties.Resources.exclamationico.ToBitmap();
                dgvACommander.Rows.Add(lstProduitACommander.Count);

                for (int x = 0; x < dgvACommander.RowCount; x++)
                {
                    if (lstProduitACommander[x].TypeDeLigne == ProduitACommander.TypeLigne.entete)
                    {
                        foreach (DataGridViewCell _cell in dgvACommander.Rows[x].Cells)
                            _cell.Style.BackColor = SystemColors.GradientInactiveCaption;
                        if (x > 0)
                            dgvACommander.Rows[x - 1].DividerHeight = 3;
                    }
                    else if (lstProduitACommander[x].TypeDeLigne == ProduitACommander.TypeLigne.detail)
                        if (lstProduitACommander[x].CommandeEnCours())
                        {
                            // An in-progress detail row gets a read-only comment, so
                            // dgvACommander_CellValuePushed cannot change it. Header rows and
                            // detail rows not in progress stay editable.
                            dgvACommander.Rows[x].Cells["ColCommentaire"].ReadOnly = true;

                            Color _couleur = Color.LightGreen;
                            // Chooses the colour: LightGreen unless Statut is qteConfirme, in
                            // which case it is Util.GetCouleurTextbox. These are the same colours
                            // as label2 and label3, which qTabControl1_SelectedIndexChanged shows
                            // on this tab.
                            if (lstProduitACommander[x].Statut == Entites.Transaction.Detail.Statut.qteConfirme)
                                _couleur = Util.GetCouleurTextbox;
                            foreach (DataGridViewCell _cell in dgvACommander.Rows[x].Cells)
                                _cell.Style.BackColor = _couleur;
                        }                      
                }
                dgvACommander.ClearSelection();
            }
            else
                qTabACommander.Image = null;
            #endregion

            #region A réserver chez le Fournisseur

            // Products to reserve follow the same header and in-progress rules, but every
            // in-progress detail row is coloured LightGreen, with no check on Statut.
            if (lstProduitAResChezFourn.Count > 0)
            {
                qTabAReserveChezFourn.Image = Properties.Resources.exclamationico.ToBitmap();
                dgvAResChezFourn.Rows.Add(lstProduitAResChezFourn.Count);

                for (int x = 0; x < dgvAResChezFourn.RowCount; x++)
                {
                    if (lstProduitAResChezFourn[x].TypeDeLigne == ProduitACommander.TypeLigne.entete)
                    {
                        foreach (DataGridViewCell _cell in dgvAResChezFourn.Rows[x].Cells)
                            _cell.Style.BackColor = SystemColors.GradientInactiveCaption;
                        if (x > 0)
                            dgvAResChezFourn.Rows[x - 1].DividerHeight = 3;
                    }
                    else if (lstProduitAResChezFourn[x].TypeDeLigne == ProduitACommander.TypeLigne.detail)
                        if (lstProduitAResChezFourn[x].CommandeEnCours())
                        {
                            dgvAResChezFourn.Rows[x].Cells["ColCommentFourn"].ReadOnly = true;
                            foreach (DataGridViewCell _cell in dgvAResChezFourn.Rows[x].Cells)
                                _cell.Style.BackColor = Color.LightGreen;
                        }
                }
                dgvAResChezFourn.ClearSelection();
            }
            else
                qTabAReserveChezFourn.Image = null;
            #endregion

            // Puts back the normal cursor that was replaced at the start of the reload.
            this.Cursor = Cursors.Default;
        }


        /// <summary>
        /// Closes the form from the toolbar item.
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Value source for dgvACommander (the designer wires it to that grid). RowIndex -1 is the
        /// column header, and the upper bound keeps rows without a list item from being read.
        /// Header items fill only the two date columns, detail items fill the product columns, and
        /// both fill the comment.
        /// </summary>
        private void dgvDemande_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstProduitACommander.Count)
            {
                ProduitACommander _produit = lstProduitACommander[e.RowIndex];

                switch (dgvACommander.Columns[e.ColumnIndex].Name)
                {
                    case "ColDateNotif":
                        if (_produit.TypeDeLigne == ProduitACommander.TypeLigne.entete)
                            e.Value = _produit.DateNotif.ToShortDateString();
                        break;
                    case "ColCommentaire":
                        e.Value = _produit.Commentaire;
                        break;
                    case "ColLigne":
                        if (_produit.TypeDeLigne == ProduitACommander.TypeLigne.detail)
                            e.Value = _produit.Ligne;
                        break;
                    case "ColProduit":
                        if (_produit.TypeDeLigne == ProduitACommander.TypeLigne.detail)
                            e.Value = _produit.Produit;
                        break;
                    case "ColDescription":
                        if (_produit.TypeDeLigne == ProduitACommander.TypeLigne.detail)
                            e.Value = _produit.Description;
                        break;
                    case "ColQte":
                        // The quantity is shown as the DecimalToString text of Qte, a space, then
                        // UM, so the cell is plain text rather than a number.
                        if (_produit.TypeDeLigne == ProduitACommander.TypeLigne.detail)
                            e.Value = string.Format("{0} {1}", Methodes.DecimalToString(_produit.Qte), _produit.UM);
                        break;
                    case "ColDateRequise":
                        if (_produit.TypeDeLigne == ProduitACommander.TypeLigne.entete)
                            e.Value = _produit.DateRequise.ToShortDateString();
                        break;
                    case "ColFournisseur":
                        if (_produit.TypeDeLigne == ProduitACommander.TypeLigne.detail)
                            e.Value = _produit.Fournisseur;
                        break;
                    case "ColSupprimerAComm":
                        // The delete icon appears only on detail rows that are not in progress,
                        // which are the same rows dgvACommander_CellClick will delete. Other rows
                        // get no value, and the column's null NullValue makes those cells draw
                        // empty instead of showing a placeholder image.
                        if (_produit.TypeDeLigne == ProduitACommander.TypeLigne.detail && !_produit.CommandeEnCours())
                            e.Value = Properties.Resources.supprimer;
                        break;
                }
            }
        }

        /// <summary>
        /// Value source for dgvCommandes. Order number, supplier, product, description, person in
        /// charge and branch are given for every row. Order date and Confirmé are given only for
        /// header items; line, quantities, expected reception and status only for detail items.
        /// </summary>
        private void dgvCommandes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstCommandes.Count)
            {
                VMCommandes _commande = lstCommandes[e.RowIndex];

                switch (dgvCommandes.Columns[e.ColumnIndex].Name)
                {
                    case "ColNoCommande":
                        e.Value = _commande.NoCommande;
                        break;
                    case "ColFournisseurComm":
                        e.Value = _commande.Fournisseur;
                        break;
                    case "ColDateCommande":
                        if (_commande.TypeDeLigne == VMCommandes.TypeLigne.entete)
                            e.Value = _commande.DateCommande.ToShortDateString();
                        break;                 
                    case "ColConfirme":
                        // A header row still has its checkbox cell, so the Confirme value drives
                        // the checkbox. Detail rows have text cells from ChargerTbl and get
                        // nothing here.
                        if (_commande.TypeDeLigne == VMCommandes.TypeLigne.entete)
                            e.Value = _commande.Confirme;
                        break;
                    case "ColLigneComm":
                        if (_commande.TypeDeLigne == VMCommandes.TypeLigne.detail)
                            e.Value = _commande.Ligne;
                        break;
                    case "ColProduitComm":
                        e.Value = _commande.Produit;
                        break;
                    case "ColDescriptionComm":
                        e.Value = _commande.Description;
                        break;
                    case "ColQteComm":
                        if (_commande.TypeDeLigne == VMCommandes.TypeLigne.detail)
                            e.Value = string.Format("{0} {1}", Methodes.DecimalToString(_commande.QteCommande), _commande.UM);
                        break;
                    case "ColQteRecue":
                        if (_commande.TypeDeLigne == VMCommandes.TypeLigne.detail)
                            e.Value = string.Format("{0} {1}", Methodes.DecimalToString(_commande.QteRecue), _commande.UM);
                        break;
                    case "ColDateReception":
                        if (_commande.TypeDeLigne == VMCommandes.TypeLigne.detail)
                            e.Value = _commande.DateReceptionPrevue.ToShortDateString();
                        break;
                    case "ColStatutComm":  
                        if (_commande.TypeDeLigne == VMCommandes.TypeLigne.detail)
                            e.Value = _commande.StatutToString();
                        break;
                    case "ColResponsable":
                        e.Value = _commande.Responsable;
                        break;
                    case "ColSuccursale":
                        e.Value = _commande.Succursale;
                        break;
                }
            }
        }

        /// <summary>
        /// Value source for dgvAResChezFourn. Its column cases match dgvDemande_CellValueNeeded one
        /// for one, read from lstProduitAResChezFourn.
        /// </summary>
        private void dgvAResChezFourn_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstProduitAResChezFourn.Count)
            {
                ProduitACommander _produit = lstProduitAResChezFourn[e.RowIndex];

                switch (dgvAResChezFourn.Columns[e.ColumnIndex].Name)
                {
                    case "ColDateNotifFourn":
                        if (_produit.TypeDeLigne == ProduitACommander.TypeLigne.entete)
                            e.Value = _produit.DateNotif.ToShortDateString();
                        break;
                    case "ColCommentFourn":
                        e.Value = _produit.Commentaire;
                        break;
                    case "ColLigneFourn":
                        if (_produit.TypeDeLigne == ProduitACommander.TypeLigne.detail)
                            e.Value = _produit.Ligne;
                        break;
                    case "ColProduitFourn":
                        if (_produit.TypeDeLigne == ProduitACommander.TypeLigne.detail)
                            e.Value = _produit.Produit;
                        break;
                    case "ColDescriptionFourn":
                        if (_produit.TypeDeLigne == ProduitACommander.TypeLigne.detail)
                            e.Value = _produit.Description;
                        break;
                    case "ColQteACommFourn":
                        if (_produit.TypeDeLigne == ProduitACommander.TypeLigne.detail)
                            e.Value = string.Format("{0} {1}", Methodes.DecimalToString(_produit.Qte), _produit.UM);
                        break;
                    case "ColDateReqFourn":
                        if (_produit.TypeDeLigne == ProduitACommander.TypeLigne.entete)
                            e.Value = _produit.DateRequise.ToShortDateString();
                        break;
                    case "ColFournisseurFourn":
                        if (_produit.TypeDeLigne == ProduitACommander.TypeLigne.detail)
                            e.Value = _produit.Fournisseur;
                        break;
                    case "ColSupprimerFourn":
                        // The delete icon follows the same rule as in À commander: detail rows
                        // only, and only when CommandeEnCours is false.
                        if (_produit.TypeDeLigne == ProduitACommander.TypeLigne.detail && !_produit.CommandeEnCours())
                            e.Value = Properties.Resources.supprimer;
                        break;
                }
            }
        }

        /// <summary>
        /// Handles two click actions on À commander: changing the required date on a header row,
        /// and deleting a detail row that is not in progress. Clicks on other columns do nothing.
        /// </summary>
        private void dgvACommander_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstProduitACommander.Count)
            {
                switch (dgvACommander.Columns[e.ColumnIndex].Name)
                {
                    case "ColDateRequise":
                        if (lstProduitACommander[e.RowIndex].TypeDeLigne == ProduitACommander.TypeLigne.entete)
                        {
                            // The date dialog is modal. It opens on the current required date, and
                            // a returned date equal to 1/1/0001 (DateTime(1,1,1)) is treated as no
                            // choice, so the method returns before anything changes.
                            frmChangerDeDate _dlgModif = new frmChangerDeDate(lstProduitACommander[e.RowIndex].DateRequise);
                            _dlgModif.ShowDialog();
                            if (_dlgModif.DateSelectionner.Date == new DateTime(1, 1, 1).Date)
                                return;

                            // The list item gets the new date before UpdateDateRequise is called
                            // on it, so the item already holds the chosen date when that call
                            // runs.
                            lstProduitACommander[e.RowIndex].DateRequise = _dlgModif.DateSelectionner;
                            lstProduitACommander[e.RowIndex].UpdateDateRequise();
                            if (Langue.IsAnglais())
                                lblEnregistre.Text = "Required date saved!";
                            else
                                lblEnregistre.Text = "Date requise enregistrée!";

                            // The label is set visible, then a background task waits 3000 ms and
                            // sets Visible to false. The change goes through BeginInvoke because a
                            // control may only be changed from the thread that created it. The
                            // IsHandleCreated test skips this when the label has no window handle.
                            lblEnregistre.Visible = true;
                            Task.Run(() =>
                            {
                                System.Threading.Thread.Sleep(3000);
                                if (lblEnregistre.IsHandleCreated)
                                {
                                    lblEnregistre.BeginInvoke(new Action(() =>
                                    {
                                        lblEnregistre.Visible = false;
                                    }));
                                }
                            });
                        }
                        break;
                    case "ColSupprimerAComm":
                        // Header rows show no delete icon and are ignored here, and in-progress
                        // rows are ignored as well, so only rows that show the icon can be
                        // deleted.
                        if (!(lstProduitACommander[e.RowIndex].TypeDeLigne == ProduitACommander.TypeLigne.entete))
                        {
                            if (!lstProduitACommander[e.RowIndex].CommandeEnCours())
                            {
                                string _message;
                                if (Langue.IsAnglais())
                                    _message = "This product will be removed from the list of products to be ordered and a notice of cancellation will be sent to the order desk. Would you like to continue?";
                                else
                                    _message = "Ce produit sera retiré de la liste des produits à commander et une notification d'annulation sera envoyée au bureau des commandes. Désirez-vous continuer?";
                                // Choosing No returns before DeleteDemande, so nothing is removed
                                // and no notification is sent.
                                if (MessageBox.Show(_message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                    return;

                                lstProduitACommander[e.RowIndex].DeleteDemande();
                                // The transaction is read only to fill the notification's
                                // reference number and branch.
                                Entites.Transaction _transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransaction);

                                // The notification goes to the commande group as a commandeAnnulee
                                // type and is linked to the deleted line through
                                // IdLigneTransaction. The list item is read again for its
                                // description and line id; that works because the list is not
                                // replaced until ChargerTbl runs below.
                                Notification _notification = new Notification();
                                if (Langue.IsAnglais())
                                    _notification.Commentaire = string.Format("this product {0} has been removed from the list of products to order because it is need to be modified or deleted", lstProduitACommander[e.RowIndex].Description);
                                else
                                    _notification.Commentaire = string.Format("Ce produit {0} a été retiré de la liste des produits à commander puisqu'il a besoin d'être modifié ou supprimé", lstProduitACommander[e.RowIndex].Description);
                                _notification.AGroupeUsager = Notification.GroupNotification.commande;
                                _notification.AUsager = 0;
                                _notification.commentaireGlobal = String.Empty;
                                _notification.Date = DateTime.Now;
                                _notification.DeUsager = Auth.Usager.Id;
                                _notification.idLigneTransaction = lstProduitACommander[e.RowIndex].IdLigneTransaction;
                                _notification.numReference = _transaction.Reference.ToString();
                                _notification.typeNotification = Notification.TypeNotification.commandeAnnulee;
                                _notification.IdSuccursale = _transaction.IdSuccursale;
                                _notification.Insert(true);

                                // The reload comes last, because it replaces lstProduitACommander;
                                // reading lstProduitACommander[e.RowIndex] after it could return a
                                // different item.
                                ChargerTbl();
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Mirrors dgvACommander_CellClick for products to reserve. The date change works the same
        /// way, and a deletion sends a commandeReserveChezFournAnnule notification instead of
        /// commandeAnnulee.
        /// </summary>
        private void dgvAResChezFourn_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstProduitAResChezFourn.Count)
            {
                switch (dgvAResChezFourn.Columns[e.ColumnIndex].Name)
                {
                    case "ColDateReqFourn":
                        if (lstProduitAResChezFourn[e.RowIndex].TypeDeLigne == ProduitACommander.TypeLigne.entete)
                        {
                            // As in À commander, a returned date of 1/1/0001 means the dialog gave
                            // no date, and nothing is saved.
                            frmChangerDeDate _dlgModif = new frmChangerDeDate(lstProduitAResChezFourn[e.RowIndex].DateRequise);
                            _dlgModif.ShowDialog();
                            if (_dlgModif.DateSelectionner.Date == new DateTime(1, 1, 1).Date)
                                return;

                            lstProduitAResChezFourn[e.RowIndex].DateRequise = _dlgModif.DateSelectionner;
                            lstProduitAResChezFourn[e.RowIndex].UpdateDateRequise();
                            if (Langue.IsAnglais())
                                lblEnregistre.Text = "Required date saved!";
                            else
                                lblEnregistre.Text = "Date requise enregistrée!";

                            lblEnregistre.Visible = true;
                            // Same 3000 ms hide task as the other save messages, sent back to the
                            // UI thread through BeginInvoke.
                            Task.Run(() =>
                            {
                                System.Threading.Thread.Sleep(3000);
                                if (lblEnregistre.IsHandleCreated)
                                {
                                    lblEnregistre.BeginInvoke(new Action(() =>
                                    {
                                        lblEnregistre.Visible = false;
                                    }));
                                }
                            });
                        }
                        break;
                    case "ColSupprimerFourn":
                        // Only the CommandeEnCours test decides whether the deletion goes ahead in
                        // this grid.
                        if (!lstProduitAResChezFourn[e.RowIndex].CommandeEnCours())
                        {
                            string _message;
                            if (Langue.IsAnglais())
                                _message = "This product will be removed from the list of products to reserve and a notice of cancellation will be sent to the order desk. Would you like to continue?";
                            else
                                _message = "Ce produit sera retiré de la liste des produits à réserver et une notification d'annulation sera envoyée au bureau des commandes. Désirez-vous continuer?";
                            if (MessageBox.Show(_message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                return;

                            lstProduitAResChezFourn[e.RowIndex].DeleteDemande();
                            // Reference number and branch for the notification come from the
                            // transaction of this form.
                            Entites.Transaction _transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransaction);

                            Notification _notification = new Notification();
                            if (Langue.IsAnglais())
                                _notification.Commentaire = string.Format("this product {0} has been removed from the list of products to reserve because it is need to be modified or deleted", lstProduitAResChezFourn[e.RowIndex].Description);
                            else
                                _notification.Commentaire = string.Format("Ce produit {0} a été retiré de la liste des produits à réserver puisqu'il a besoin d'être modifié ou supprimé", lstProduitAResChezFourn[e.RowIndex].Description);
                            _notification.AGroupeUsager = Notification.GroupNotification.commande;
                            _notification.AUsager = 0;
                            _notification.commentaireGlobal = String.Empty;
                            _notification.Date = DateTime.Now;
                            _notification.DeUsager = Auth.Usager.Id;
                            _notification.idLigneTransaction = lstProduitAResChezFourn[e.RowIndex].IdLigneTransaction;
                            _notification.numReference = _transaction.Reference.ToString();
                            _notification.typeNotification = Notification.TypeNotification.commandeReserveChezFournAnnule;
                            _notification.IdSuccursale = _transaction.IdSuccursale;
                            _notification.Insert(true);

                            // Reloads after the notification, since the notification still reads
                            // the deleted item from the current list.
                            ChargerTbl();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// In virtual mode the grid does not keep edited values itself; it raises this event so the
        /// edit can be stored. Only the comment column is handled, because the other columns are
        /// read-only.
        /// </summary>
        private void dgvACommander_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if(e.RowIndex > -1 && e.RowIndex < lstProduitACommander.Count)
            {
                if (dgvACommander.Columns[e.ColumnIndex].Name == "ColCommentaire")
                {
                    // Convert.ToString(null) returns an empty string, so the explicit null branch
                    // keeps a cleared comment as null rather than "".
                    if (e.Value == null)
                        lstProduitACommander[e.RowIndex].Commentaire = null;
                    else
                        lstProduitACommander[e.RowIndex].Commentaire = Convert.ToString(e.Value);

                    lstProduitACommander[e.RowIndex].UpdateCommentaire();

                    // The same comment column means a comment on a header row and a special
                    // instruction on a detail row, so the message is chosen by row type.
                    if (lstProduitACommander[e.RowIndex].TypeDeLigne == ProduitACommander.TypeLigne.entete)
                    {
                        if (Langue.IsAnglais())
                            lblEnregistre.Text = "Comment saved!";
                        else
                            lblEnregistre.Text = "Commentaire enregistré!";
                    }
                    else{
                        if (Langue.IsAnglais())
                            lblEnregistre.Text = "Special instruction saved!";
                        else
                            lblEnregistre.Text = "Instruction spéciale enregistrée!";
                    }
                    lblEnregistre.Visible = true;

                    // Hides the save message after 3000 ms through BeginInvoke, as in the date
                    // handlers.
                    Task.Run(() =>
                    {
                        System.Threading.Thread.Sleep(3000);
                        if (lblEnregistre.IsHandleCreated)
                        {
                            lblEnregistre.BeginInvoke(new Action(() =>
                            {
                                lblEnregistre.Visible = false;
                            }));
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Same storage rule for the products-to-reserve grid: only ColCommentFourn is stored, null
        /// stays null, and the message depends on whether the row is a header or a detail.
        /// </summary>
        private void dgvAResChezFourn_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstProduitAResChezFourn.Count)
            {
                if (dgvAResChezFourn.Columns[e.ColumnIndex].Name == "ColCommentFourn")
                {
                    if (e.Value == null)
                        lstProduitAResChezFourn[e.RowIndex].Commentaire = null;
                    else
                        lstProduitAResChezFourn[e.RowIndex].Commentaire = Convert.ToString(e.Value);

                    lstProduitAResChezFourn[e.RowIndex].UpdateCommentaire();

                    if (lstProduitAResChezFourn[e.RowIndex].TypeDeLigne == ProduitACommander.TypeLigne.entete)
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

                    Task.Run(() =>
                    {
                        System.Threading.Thread.Sleep(3000);
                        if (lblEnregistre.IsHandleCreated)
                        {
                            lblEnregistre.BeginInvoke(new Action(() =>
                            {
                                lblEnregistre.Visible = false;
                            }));
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Value source for dgvResChezFourn. It follows the dgvCommandes layout but adds, for
        /// detail rows only, the selection checkbox value and a delete icon; unlike the other
        /// grids, the icon is not limited by CommandeEnCours.
        /// </summary>
        private void dgvResChezFourn_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstResChezFourn.Count)
            {
                VMCommandes _commande = lstResChezFourn[e.RowIndex];

                switch (dgvResChezFourn.Columns[e.ColumnIndex].Name)
                {
                    case "ColCommResFourn":
                        e.Value = _commande.NoCommande;
                        break;
                    case "ColFournisseurResFourn":
                        e.Value = _commande.Fournisseur;
                        break;
                    case "ColDateReserveFourn":
                        if (_commande.TypeDeLigne == VMCommandes.TypeLigne.entete)
                            e.Value = _commande.DateCommande.ToShortDateString();
                        break;
                    case "ColConfirmeResFourn":
                        if (_commande.TypeDeLigne == VMCommandes.TypeLigne.entete)
                            e.Value = _commande.Confirme;
                        break;
                    case "ColLigneResFourn":
                        if (_commande.TypeDeLigne == VMCommandes.TypeLigne.detail)
                            e.Value = _commande.Ligne;
                        break;
                    case "ColProduitResFourn":
                        e.Value = _commande.Produit;
                        break;
                    case "ColDescriptionResFourn":
                        e.Value = _commande.Description;
                        break;
                    case "ColQteCommResFourn":
                        if (_commande.TypeDeLigne == VMCommandes.TypeLigne.detail)
                            e.Value = string.Format("{0} {1}", Methodes.DecimalToString(_commande.QteCommande), _commande.UM);
                        break;
                    case "ColResponsableResFourn":
                        e.Value = _commande.Responsable;
                        break;
                    case "ColSuccResFourn":
                        e.Value = _commande.Succursale;
                        break;
                    case "ColSelectionerResFourn":
                        if (_commande.TypeDeLigne == VMCommandes.TypeLigne.detail)
                            e.Value = _commande.Selectionner;
                        break;
                    case "ColSupprimerResFourn":
                        if (_commande.TypeDeLigne == VMCommandes.TypeLigne.detail)
                            e.Value = Properties.Resources.supprimer;
                        break;
                }
            }
        }

        /// <summary>
        /// Because DataError has a handler, DataGridView does not show its default error dialog for
        /// bad cell values; this empty body means those errors are dropped without notice.
        /// </summary>
        private void dgvResChezFourn_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Stores edits from the editable cells of dgvResChezFourn: the ordered quantity and the
        /// selection checkbox.
        /// </summary>
        private void dgvResChezFourn_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstResChezFourn.Count)
            {
                VMCommandes _commande = lstResChezFourn[e.RowIndex];

                switch (dgvResChezFourn.Columns[e.ColumnIndex].Name)
                {
                    case "ColQteCommResFourn":
                        // champDecimal turns the typed value into a decimal; zero or a negative
                        // result returns at once, so QteCommande keeps its old value.
                        decimal _qte = Methodes.champDecimal(e.Value);
                        if (_qte <= 0)
                            return;

                        Categories _groupe = null;
                        Produit _produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(_commande.IdProduit);
                        Entites.Stock _stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(_commande.IdStock);
                        // The product's category is looked up in LstCategories2. If there is no
                        // product, _groupe stays null, the genereStock test below is false, and
                        // _produit.id is never read.
                        if (_produit != null)
                            _groupe = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == _produit.categorie);

                        // When the line has no stock and the category's mode is genereStock, the
                        // latest stock for the product is used instead, so AjusterQuantite has a
                        // stock to work with.
                        if(_stock == null && _groupe != null && _groupe.ModeDeReservation == Categories.ModeReservation.genereStock)
                            _stock = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(_produit.id);

                        // AjusterQuantite takes the quantity by ref and may replace it. The value
                        // after that call, not the typed one, is what gets stored.
                        Methodes.AjusterQuantite(_produit, _stock, _groupe, ref _qte);

                        // Only the in-memory item changes here; this handler does not call any
                        // update method on it.
                        _commande.QteCommande = _qte;
                        break;
                    case "ColSelectionerResFourn":
                        // The checkbox value is turned into a bool and stored on the item, so the
                        // confirm action later finds this row selected.
                        _commande.Selectionner = Convert.ToBoolean(e.Value);
                        break;
                }
            }
        }

        /// <summary>
        /// As with dgvResChezFourn, handling DataError turns off the default error dialog for
        /// dgvCommandes.
        /// </summary>
        private void dgvCommandes_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Confirms the selected reserves. Each selected detail row is confirmed, an optional
        /// catalogue step runs, and one notification per row goes to the commande group. After all
        /// rows are done, the tables are reloaded once.
        /// </summary>
        private void qitmConfirmerCommande_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // A checkbox click leaves the cell dirty until the edit is committed. EndEdit commits
            // it, so CellValuePushed sets Selectionner before the FindAll below; otherwise the
            // last checkbox clicked would not count.
            if(dgvResChezFourn.IsCurrentCellDirty)
                dgvResChezFourn.EndEdit();

            string _message;
            // Header items are left out even if flagged, so only detail lines are confirmed. An
            // empty result shows a message and stops.
            List<VMCommandes> _lstSelectionne = lstResChezFourn.FindAll(r => r.Selectionner && r.TypeDeLigne == VMCommandes.TypeLigne.detail);
            if(_lstSelectionne.Count <= 0)
            {
                if (Langue.IsAnglais())
                    _message = "You must select at least one product";
                else
                    _message = "Vous devez sélectionner au moins un produit";
                MessageBox.Show(_message, "Attention");
                return;
            }

            if (Langue.IsAnglais())
                _message = "The selected products will be sent to the order desk and subsequently ordered from the supplier. Would you like to continue?";
            else
                _message = "Les produits sélectionnés seront envoyés au bureau des commandes et par la suite commandés chez le fournisseur. Désirez-vous continuer?";
            // Choosing No stops before any row is confirmed.
            if (MessageBox.Show(_message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            _lstSelectionne.ForEach(r => 
            {
                r.ConfirmerQte();
                // The extra TraiterDemandeModificationAnnulation call runs only when the
                // distributed catalogue module is active, with the flags (true, false) for this
                // line.
                if (Singleton.GetInstance.GetModuleCatalogueDistribueActif)
                    Methodes.TraiterDemandeModificationAnnulation(true, false, r.IdLigneTransaction);

                string _fournisseur = string.Empty;
                string _numReference = string.Empty;
                // The supplier and reference number come from the header item with the same
                // IdCommande. If no header is found, both stay empty strings in the message.
                VMCommandes _entete = lstResChezFourn.Find(en => en.IdCommande == r.IdCommande && en.TypeDeLigne == VMCommandes.TypeLigne.entete);
                if(_entete != null)
                {
                    _fournisseur = _entete.Fournisseur;
                    _numReference = _entete.NoCommande;
                }

                Notification _notification = new Notification();
                if (Langue.IsAnglais())
                    _notification.Commentaire = string.Format("Reserve at {0} for this product {1} has been confirmed by the salesperson. You can now proceed with the order.", _fournisseur, r.Description);                   
                else
                    _notification.Commentaire = string.Format("La réserve chez {0} pour ce produit {1} a été confirmé par le vendeur. Vous pouvez maintenant procéder à la commande.", _fournisseur, r.Description);
                _notification.AGroupeUsager = Notification.GroupNotification.commande;
                _notification.Date = System.DateTime.Now;
                // The notification's required date is the detail line's expected reception date,
                // and its type is commandeConfirmeParVendeur.
                _notification.DateRequise = r.DateReceptionPrevue;
                _notification.DeUsager = Auth.Usager.Id;
                _notification.idLigneTransaction = r.IdLigneTransaction;
                _notification.numReference = _numReference;
                _notification.typeNotification = Notification.TypeNotification.commandeConfirmeParVendeur;
                _notification.Insert(true);
            });

            // A single reload after the loop, because reloading inside ForEach would replace
            // lstResChezFourn while the header lookups still read it.
            ChargerTbl();
        }

        /// <summary>
        /// Deletes a reserved line from the Réservé grid; only the delete column of detail rows
        /// does anything. The steps are: ask, DeleteDemande, load the detail and its transaction,
        /// optional catalogue call, delete the detail, remove the stock priority for sales orders,
        /// clean up groups and renumber lines, notify, then reload.
        /// </summary>
        private void dgvResChezFourn_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            if (e.RowIndex > -1 && e.RowIndex < lstResChezFourn.Count && lstResChezFourn[e.RowIndex].TypeDeLigne != VMCommandes.TypeLigne.entete)
            {
                string _message;
                switch (dgvResChezFourn.Columns[e.ColumnIndex].Name)
                {
                    case "ColSupprimerResFourn":
                        if (Langue.IsAnglais())
                            _message = "This product will be removed from your purchase agreement and a notification will be sent to the order desk to cancel the reservation at the supplier. Would you like to continue?";
                        else
                            _message = "Ce produit sera supprimé de votre bon de vente et une notification sera envoyée à l'approvisionnement afin d'annuler la réserve chez le fournisseur. Désirez-vous continuer?";
                        if (MessageBox.Show(_message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;

                        lstResChezFourn[e.RowIndex].DeleteDemande();

                        // The detail is loaded by the row's IdLigneTransaction, and its
                        // IdTransaction gives the transaction whose type and branch are used
                        // below.
                        Detail _detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(lstResChezFourn[e.RowIndex].IdLigneTransaction);
                        Entites.Transaction _transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(_detail.IdTransaction);
                        
                        // With the distributed catalogue module active, the line goes through
                        // TraiterDemandeModificationAnnulation with the flags (false, true) before
                        // the detail is deleted.
                        if(Singleton.GetInstance.GetModuleCatalogueDistribueActif)
                            Methodes.TraiterDemandeModificationAnnulation(false, true, _detail.IdLigneTransaction);

                        _detail.Delete();

                        // The stock priority is removed only for a bonDeVente transaction whose
                        // detail has a stock id; the null test makes the (int) cast safe.
                        if (_transac.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente && _detail.IdStock != null)
                            _detail.DeletePriorite((int)_detail.IdStock, _transac.IdSuccursale);
                        // After the line is deleted, DeleteGroupeInutilise and
                        // ResequencerNumeroDeLigne run on the same transaction, in that order.
                        Singleton.GetInstance.GetDatabase.GetFacturation.DeleteGroupeInutilise(_transac.IdTransaction);
                        Singleton.GetInstance.GetDatabase.GetFacturation.ResequencerNumeroDeLigne(_transac.IdTransaction);
                        
                        // The item is taken from the old list, which ChargerTbl has not yet
                        // replaced, so its description, line id and reception date still describe
                        // the deleted line.
                        VMCommandes _commande = lstResChezFourn[e.RowIndex];

                        string _fournisseur = string.Empty;
                        string _numReference = string.Empty;
                        VMCommandes _entete = lstResChezFourn.Find(en => en.IdCommande == _commande.IdCommande && en.TypeDeLigne == VMCommandes.TypeLigne.entete);
                        if (_entete != null)
                        {
                            _fournisseur = _entete.Fournisseur;
                            _numReference = _entete.NoCommande;
                        }

                        Notification _notification = new Notification();
                        if (Langue.IsAnglais())
                            _notification.Commentaire = string.Format("The reserve at {0} for this product {1} has been canceled by the salesperson. You must cancel the reservation at supplier's place and in the pending purchase order.", _fournisseur, _commande.Description);
                        else
                            _notification.Commentaire = string.Format("La réserve chez {0} pour ce produit {1} a été annulé par le vendeur. Vous devez annuler la réserve chez le fournisseur et dans le bon de commande en attente.", _fournisseur, _commande.Description);
                        _notification.AGroupeUsager = Notification.GroupNotification.commande;
                        _notification.Date = System.DateTime.Now;
                        _notification.DateRequise = _commande.DateReceptionPrevue;
                        _notification.DeUsager = Auth.Usager.Id;
                        _notification.idLigneTransaction = _commande.IdLigneTransaction;
                        _notification.numReference = _numReference;
                        // The cancellation notice uses the commandeReserveChezFournAnnule type,
                        // the same type used by the products-to-reserve deletion.
                        _notification.typeNotification = Notification.TypeNotification.commandeReserveChezFournAnnule;
                        _notification.Insert(true);

                        ChargerTbl();
                        break;
                }
            }
        }

        /// <summary>
        /// Hides the toolbar confirm item and both colour legends first, then shows only what the
        /// new tab needs, so nothing from the previous tab stays visible. The form title also
        /// changes with the tab.
        /// </summary>
        private void qTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            qitmConfirmerCommande.Visible = false;
            label2.Visible = false;
            label3.Visible = false;
            if (qTabControl1.SelectedTab == qTabCommandes)
            {
                if (Langue.IsAnglais())
                    this.Text = "Purchase orders list";
                else
                    this.Text = "Liste des commandes";
            }
            else if (qTabControl1.SelectedTab == qTabACommander)
            {
                if (Langue.IsAnglais())
                    this.Text = "Purchase orders list sent to the order desk";
                else
                    this.Text = "Liste des commandes envoyées à l'approvisionnement";
                // The legends are shown only on À commander, because only that grid uses both the
                // LightGreen and the qteConfirme colours.
                label2.Visible = true;
                label3.Visible = true;
            }
            else if (qTabControl1.SelectedTab == qTabReserveChezFourn)
            {
                if (Langue.IsAnglais())
                    this.Text = "Reserves list at supplier's place";
                else
                    this.Text = "Liste des réserves chez le fournisseur";
                // The confirm item is shown only on the Réservé tab, because it acts on
                // lstResChezFourn.
                qitmConfirmerCommande.Visible = true;
            }
            else if (qTabControl1.SelectedTab == qTabAReserveChezFourn)
            {
                if (Langue.IsAnglais())
                    this.Text = "Reserves list sent to the order desk";
                else
                    this.Text = "Liste des réserves envoyées à l'approvisionnement";
            }
        }

        /// <summary>
        /// Replaces the empty header of the selection column with image 0 of imgColumnHeader. The
        /// background is painted without the selection highlight, the image is centred across the
        /// width, and it is placed 8 pixels above the header's vertical middle. Example: a
        /// 30-pixel-wide, 30-pixel-high header and a 16-pixel-wide image give X offset (30 − 16) /
        /// 2 = 7 and Y offset 30 / 2 − 8 = 7. Handled = true stops the default header painting from
        /// drawing over the image.
        /// </summary>
        private void dgvResChezFourn_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvResChezFourn.Columns[e.ColumnIndex].Name == "ColSelectionerResFourn")
            {
                e.PaintBackground(e.ClipBounds, false);
                Point _pt = e.CellBounds.Location;
                int _offsetX = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                _pt.X += _offsetX;

                _pt.Y += (dgvResChezFourn.Columns["ColSelectionerResFourn"].HeaderCell.Size.Height / 2) - 8;

                imgColumnHeader.Draw(e.Graphics, _pt, 0);
                e.Handled = true;
            }
        }

        /// <summary>
        /// A left double-click on any column header of dgvResChezFourn flips the selection of every
        /// detail row to the opposite of the first detail row's state. Example: if the first detail
        /// is unselected, all details become selected, even ones that already were.
        /// </summary>
        private void dgvResChezFourn_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2 && lstResChezFourn != null && lstResChezFourn.Count > 0)
            {
                if (lstResChezFourn.Count <= 0)
                    return;

                bool _etat = !lstResChezFourn.First(r => r.TypeDeLigne == VMCommandes.TypeLigne.detail).Selectionner;
                lstResChezFourn.FindAll(r => r.TypeDeLigne == VMCommandes.TypeLigne.detail).ForEach(r => r.Selectionner = _etat);
                // Refresh repaints the grid, and in virtual mode the repaint reads the new
                // Selectionner values through CellValueNeeded.
                dgvResChezFourn.Refresh();
            }
        }
    }
}
