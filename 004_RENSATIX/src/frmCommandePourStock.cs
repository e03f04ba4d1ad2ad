/*
 * Shows the open purchase orders for one product or stock line in a virtual-mode grid, with a
 * branch filter and a checkbox for supplier reserves. The constructor translates the labels, fills
 * the branch combo and then loads the grid, either directly or by setting the branch, which fires
 * the combo's change handler. RemplirTbl queries the order list into lstEnCommande and only
 * creates that many empty rows; CellValueNeeded then reads each cell from the list by row index.
 * Header clicks reorder the list and rebuild the rows, and clicking an order number opens that
 * order in a modal window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public class frmCommandePourStock : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Stock line id; the title and the per-stock query use it only when it is above zero, and
        /// the query passes it only when pourTousLesStocks is false.
        /// </summary>
        private int idStck;
        private int idProduit;
        /// <summary>
        /// Backing list for the virtual grid: row i shows element i, so any change to the list must
        /// be followed by rebuilding the row count.
        /// </summary>
        private List<BO.EnCommande> lstEnCommande;
        /// <summary>
        /// When true, the query is made by product id with a stock id of zero; when false, by stock
        /// id with a product id of zero.
        /// </summary>
        private bool pourTousLesStocks;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private CustomCtrl.CustomDataGridView dgvCommandes;
        private Label lblDescription;
        private CheckBox chkAffResFournisseur;
        private System.ComponentModel.IContainer components = null;

        #region Constructeur
        /// <summary>
        /// idSucc preselects a branch; zero or less keeps "All branches" selected.
        /// </summary>
        public frmCommandePourStock(int idStck, int idProd, int idSucc, bool pourTousLesStocks = false)
        {
            InitializeComponent();
            this.idStck = idStck;
            this.idProduit = idProd;
            this.pourTousLesStocks = pourTousLesStocks;

            ChargerTraduction();
            Chargement();
            // Setting a value different from the current 0 changes the index and fires
            // SelectedIndexChanged, which loads the grid, so RemplirTbl is called here only in the
            // other branch.
            if (idSucc > 0)
                cmbSuccursale.SelectedValue = idSucc;
            else
                RemplirTbl();
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Purchase orders";
                qitmQuit.Title = "Close";
                chkAffResFournisseur.Text = "Show Reserve at supplier's place";

                label1.Text = "Branch";

                dgvCommandes.Columns["colCommande"].HeaderText = "Purchase order";
                dgvCommandes.Columns["colFournisseur"].HeaderText = "Supplier";
                dgvCommandes.Columns["colReception"].HeaderText = "Reception scheduled on";
                dgvCommandes.Columns["colARecevoir"].HeaderText = "To receive";
                dgvCommandes.Columns["colStatut"].HeaderText = "Status";
                dgvCommandes.Columns["colModeLivraison"].HeaderText = "Delivery method";
            }
        }
        #endregion

        #region Méthodes
        private void Chargement()
        {
            // Copies the shared branch list so the extra "All branches" entry is not inserted into
            // the application-wide list.
            List<Entites.Succursale> lstSucc = Entites.Singleton.GetInstance.LstSuccursales.GetRange(0, Entites.Singleton.GetInstance.LstSuccursales.Count);
            lstSucc.Insert(0, new Entites.Succursale(0, (Langue.IsAnglais() ? "All branches" : "Toutes les succursales")));

            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DataSource = lstSucc;
            // Hooked after DataSource is assigned, so binding the list does not trigger a grid
            // load before the constructor decides how to load it.
            cmbSuccursale.SelectedIndexChanged += new EventHandler(SelectedIndexChanged);
            // With exactly one active branch the filter is pointless and is hidden; the grid then
            // stays on "All branches" (value 0).
            if (Entites.Singleton.GetInstance.LstSuccursales.Count(s => s.statut) == 1)
            {
                cmbSuccursale.Visible = false;
                label1.Visible = false;
            }

            //Afficher le titre
            Entites.Produit produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idProduit);
            Entites.Stock stock = null;
            if (idStck > 0)
                stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(idStck);
            // The stock number prefixes the title only for numbers above 1, e.g. stock 3 gives "3
            // - " followed by the product description.
            if (stock != null && stock.numero > 1)
                lblDescription.Text = string.Format("{0} - ", stock.numero);
            if (Langue.IsAnglais())
                lblDescription.Text += produit.descriptionAn;
            else
                lblDescription.Text += produit.descriptionFr;
        }

        private void RemplirTbl()
        {
            // Shows the busy cursor while the query runs and restores the default one at the end.
            this.Cursor = Cursors.AppStarting;
            // Clearing the rows first makes the grid drop cells that pointed at the previous list.
            dgvCommandes.Rows.Clear();
            if (!pourTousLesStocks)
            {
                // Branch value 0 comes from the "All branches" entry; the supplier-reserve
                // checkbox state is passed through as the last argument.
                lstEnCommande = Entites.Singleton.GetInstance.GetDatabase.GetRapportCommande.GetLstEnCommande(0, string.Empty,
                    0, new DateTime(1, 1, 1), new DateTime(1, 1, 1), -1, 0, Convert.ToInt32(cmbSuccursale.SelectedValue), idStck, chkAffResFournisseur.Checked);
            }
            else
            {
                lstEnCommande = Entites.Singleton.GetInstance.GetDatabase.GetRapportCommande.GetLstEnCommande(idProduit, string.Empty,
                    0, new DateTime(1, 1, 1), new DateTime(1, 1, 1), -1, 0, Convert.ToInt32(cmbSuccursale.SelectedValue), 0, chkAffResFournisseur.Checked);
            }
            // Rows are added only as empty placeholders; with VirtualMode on, their values are
            // requested through CellValueNeeded.
            if (lstEnCommande.Count > 0)
                dgvCommandes.Rows.Add(lstEnCommande.Count);
            dgvCommandes.ClearSelection();
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Événements sur les contrôles
        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            RemplirTbl();
        }

        private void qitmQuit_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        private void frmCommandePourStock_Shown(object sender, EventArgs e)
        {
            // Clears the row that the grid selects on its own when the form first appears, so no
            // order looks chosen.
            dgvCommandes.ClearSelection();
        }

        private void dgvCommandes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Skips the header row (-1) and any index beyond the current list, which can happen
            // while rows are being rebuilt.
            if (e.RowIndex > -1 && e.RowIndex < lstEnCommande.Count)
            {
                var commande = lstEnCommande[e.RowIndex];
                switch (dgvCommandes.Columns[e.ColumnIndex].Name)
                {
                    case "colCommande":
                        e.Value = commande.Numero;
                        break;
                    case "colFournisseur":
                        e.Value = commande.Fournisseur;
                        break;
                    case "colReception":
                        // DateTime(1,1,1) marks an order with no planned date; such cells stay
                        // blank.
                        if (commande.DtpPrevueLe.Date != new DateTime(1, 1, 1))
                            e.Value = commande.DtpPrevueLe.ToShortDateString();
                        break;
                    case "colARecevoir":
                        // Quantity plus unit, e.g. ARecevoir 12.5 with UM "kg" becomes the
                        // formatted 12.5, a space, then "kg".
                        e.Value = string.Format("{0} {1}",
                            Methodes.DecimalToString(Convert.ToDecimal(commande.ARecevoir)), commande.UM);
                        break;
                    case "colStatut":
                        e.Value = commande.StatutToString();
                        break;
                    case "colModeLivraison":
                        // Looks the mode id up in the shared list; when no mode matches, the cell
                        // is left empty.
                        var mode = Entites.Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == commande.ModeLivraison);
                        if (mode != null)
                        {
                            e.Value = Langue.IsAnglais() ? mode.Anglais : mode.Francais;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        private void dgvCommandes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to clicks on the underlined order-number column of a data row.
            if (e.RowIndex > -1 && e.RowIndex < lstEnCommande.Count
                && dgvCommandes.Columns[e.ColumnIndex].Name == "colCommande")
            {
                // The order is fetched again by number, so the modal window works on the stored
                // order and not on the row snapshot.
                frmBonDeCommande frm = new frmBonDeCommande(
                    Entites.CommandeFournisseur.GetCommandeParNumero(lstEnCommande[e.RowIndex].Numero), frmBonDeCommande.Provenance.historique,
                    !Auth.Usager.Permissions.CommandeDirecte);
                frm.ShowDialog();
            }
        }

        private void dgvCommandes_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool triASC = false;
                // The glyph stores the current direction: any state other than Ascending switches
                // to ascending, so successive clicks go ascending, descending, ascending.
                if (dgvCommandes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    triASC = true;
                    dgvCommandes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvCommandes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Only the clicked column keeps a sort glyph, so the next click on another column
                // starts with ascending.
                foreach (DataGridViewColumn c in dgvCommandes.Columns)
                    if (c.Index != e.ColumnIndex)
                        c.HeaderCell.SortGlyphDirection = SortOrder.None;

                switch (dgvCommandes.Columns[e.ColumnIndex].Name)
                {
                    case "colCommande":
                        if (triASC)
                            lstEnCommande = lstEnCommande.OrderBy(r => r.Commande).ToList();
                        else
                            lstEnCommande = lstEnCommande.OrderByDescending(r => r.Commande).ToList();
                        break;
                    case "colFournisseur":
                        if (triASC)
                            lstEnCommande = lstEnCommande.OrderBy(r => r.Fournisseur).ToList();
                        else
                            lstEnCommande = lstEnCommande.OrderByDescending(r => r.Fournisseur).ToList();
                        break;
                    case "colReception":
                        if (triASC)
                            lstEnCommande = lstEnCommande.OrderBy(r => r.DtpPrevueLe).ToList();
                        else
                            lstEnCommande = lstEnCommande.OrderByDescending(r => r.DtpPrevueLe).ToList();
                        break;
                    case "colARecevoir":
                        if (triASC)
                            lstEnCommande = lstEnCommande.OrderBy(r => r.ARecevoir).ToList();
                        else
                            lstEnCommande = lstEnCommande.OrderByDescending(r => r.ARecevoir).ToList();
                        break;
                    case "colStatut": 
                        if (triASC)
                            lstEnCommande = lstEnCommande.OrderBy(r => r.Statut).ToList();
                        else
                            lstEnCommande = lstEnCommande.OrderByDescending(r => r.Statut).ToList();
                        break;
                    case "colModeLivraison":
                        if (triASC)
                            lstEnCommande = lstEnCommande.OrderBy(r => r.ModeLivraison).ToList();
                        else
                            lstEnCommande = lstEnCommande.OrderByDescending(r => r.ModeLivraison).ToList();
                        break;
                    default:
                        break;
                }

                // Rebuilding the row count forces the virtual grid to ask again for every cell
                // from the reordered list.
                dgvCommandes.Rows.Clear();
                if (lstEnCommande.Count > 0)
                    dgvCommandes.Rows.Add(lstEnCommande.Count);
                dgvCommandes.ClearSelection();
            }
        }

        private void chkAffResFournisseur_CheckedChanged(object sender, EventArgs e)
        {
            RemplirTbl();
        }
        #endregion
        #region Code généré par le Concepteur Windows Form

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds only the items created with it, such as the quit tool item; the
            // grid and other controls are released by the base form through Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCommandePourStock));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            qitmQuit = new Qios.DevSuite.Components.QToolItem(components);
            dgvCommandes = new CustomCtrl.CustomDataGridView();
            colCommande = new DataGridViewTextBoxColumn();
            colFournisseur = new DataGridViewTextBoxColumn();
            colReception = new DataGridViewTextBoxColumn();
            colARecevoir = new DataGridViewTextBoxColumn();
            colStatut = new DataGridViewTextBoxColumn();
            colModeLivraison = new DataGridViewTextBoxColumn();
            lblDescription = new Label();
            chkAffResFournisseur = new CheckBox();
            label1 = new Label();
            cmbSuccursale = new ComboBox();
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvCommandes).BeginInit();
            SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new System.Drawing.Size(891, 28);
            qRibbonCaption1.TabIndex = 288;
            qRibbonCaption1.Text = "Commandes";
            // 
            // qToolBar1
            // 
            qToolBar1.Configuration.CanClose = false;
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.Configuration.CanMove = false;
            qToolBar1.Location = new System.Drawing.Point(-2, 27);
            qToolBar1.Name = "qToolBar1";
            qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar1.RequestedPosition = 2;
            qToolBar1.RowIndex = 0;
            qToolBar1.Size = new System.Drawing.Size(83, 30);
            qToolBar1.TabIndex = 289;
            qToolBar1.Text = "Outils";
            qToolBar1.ToolBarIndex = 0;
            qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qitmQuit });
            // 
            // qitmQuit
            // 
            qitmQuit.Icon = (System.Drawing.Icon)resources.GetObject("qitmQuit.Icon");
            qitmQuit.Title = RENSATIX.Strings.en_CA.EntreeDesDonnees.Fermer;
            qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(qitmQuit_MenuItemActivated);
            // 
            // dgvCommandes
            // 
            dgvCommandes.AllowUserToAddRows = false;
            dgvCommandes.AllowUserToDeleteRows = false;
            dgvCommandes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dgvCommandes.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            dgvCommandes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvCommandes.Columns.AddRange(new DataGridViewColumn[] { colCommande, colFournisseur, colReception, colARecevoir, colStatut, colModeLivraison });
            dgvCommandes.Location = new System.Drawing.Point(12, 88);
            dgvCommandes.MultiSelect = false;
            dgvCommandes.Name = "dgvCommandes";
            dgvCommandes.ReadOnly = true;
            dgvCommandes.RowHeadersVisible = false;
            dgvCommandes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvCommandes.Size = new System.Drawing.Size(867, 294);
            dgvCommandes.TabIndex = 290;
            dgvCommandes.TabStop = false;
            dgvCommandes.VirtualMode = true;
            dgvCommandes.CellClick += new DataGridViewCellEventHandler(dgvCommandes_CellClick);
            dgvCommandes.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvCommandes_CellValueNeeded);
            dgvCommandes.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgvCommandes_ColumnHeaderMouseClick);
            // 
            // colCommande
            // 
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.HotTrack;
            colCommande.DefaultCellStyle = dataGridViewCellStyle2;
            colCommande.HeaderText = "Commande";
            colCommande.Name = "colCommande";
            colCommande.ReadOnly = true;
            // 
            // colFournisseur
            // 
            colFournisseur.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colFournisseur.HeaderText = "Fournisseur";
            colFournisseur.Name = "colFournisseur";
            colFournisseur.ReadOnly = true;
            // 
            // colReception
            // 
            colReception.HeaderText = "Réc. prévue le";
            colReception.Name = "colReception";
            colReception.ReadOnly = true;
            // 
            // colARecevoir
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            colARecevoir.DefaultCellStyle = dataGridViewCellStyle3;
            colARecevoir.HeaderText = "À recevoir";
            colARecevoir.Name = "colARecevoir";
            colARecevoir.ReadOnly = true;
            // 
            // colStatut
            // 
            colStatut.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colStatut.HeaderText = "Statut";
            colStatut.Name = "colStatut";
            colStatut.ReadOnly = true;
            // 
            // colModeLivraison
            // 
            colModeLivraison.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colModeLivraison.HeaderText = "Mode de livraison";
            colModeLivraison.Name = "colModeLivraison";
            colModeLivraison.ReadOnly = true;
            // 
            // lblDescription
            // 
            lblDescription.AutoSize = true;
            lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblDescription.Location = new System.Drawing.Point(87, 34);
            lblDescription.Name = "lblDescription";
            lblDescription.Size = new System.Drawing.Size(0, 17);
            lblDescription.TabIndex = 291;
            // 
            // chkAffResFournisseur
            // 
            chkAffResFournisseur.AutoSize = true;
            chkAffResFournisseur.Location = new System.Drawing.Point(12, 63);
            chkAffResFournisseur.Name = "chkAffResFournisseur";
            chkAffResFournisseur.Size = new System.Drawing.Size(240, 19);
            chkAffResFournisseur.TabIndex = 292;
            chkAffResFournisseur.TabStop = false;
            chkAffResFournisseur.Text = "Afficher les réserves chez le fournisseur";
            chkAffResFournisseur.UseVisualStyleBackColor = true;
            chkAffResFournisseur.CheckedChanged += new EventHandler(chkAffResFournisseur_CheckedChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(625, 66);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(68, 15);
            label1.TabIndex = 293;
            label1.Text = "Succursale";
            // 
            // cmbSuccursale
            // 
            cmbSuccursale.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSuccursale.FormattingEnabled = true;
            cmbSuccursale.Location = new System.Drawing.Point(699, 63);
            cmbSuccursale.Name = "cmbSuccursale";
            cmbSuccursale.Size = new System.Drawing.Size(180, 23);
            cmbSuccursale.TabIndex = 294;
            cmbSuccursale.TabStop = false;
            // 
            // frmCommandePourStock
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(891, 394);
            Controls.Add(cmbSuccursale);
            Controls.Add(label1);
            Controls.Add(chkAffResFournisseur);
            Controls.Add(lblDescription);
            Controls.Add(dgvCommandes);
            Controls.Add(qRibbonCaption1);
            Controls.Add(qToolBar1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "frmCommandePourStock";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Commandes";
            Shown += new EventHandler(frmCommandePourStock_Shown);
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvCommandes).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private Label label1;
        private ComboBox cmbSuccursale;
        /// <summary>
        /// The Name values of these columns are the keys used in ChargerTraduction, CellValueNeeded
        /// and the sort switch; renaming one sends it to the default branch, leaving its cells
        /// blank and its header unsortable.
        /// </summary>
        private DataGridViewTextBoxColumn colCommande;
        private DataGridViewTextBoxColumn colFournisseur;
        private DataGridViewTextBoxColumn colReception;
        private DataGridViewTextBoxColumn colARecevoir;
        private DataGridViewTextBoxColumn colStatut;
        private DataGridViewTextBoxColumn colModeLivraison;

        #endregion
    }
}
