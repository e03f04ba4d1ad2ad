/*
 * Shows categories in a virtual-mode grid and lets the user pick one highlighted row or several
 * checked ones. The constructor builds the controls, applies English captions when needed and
 * decides which check-box column shows, but rows are only loaded from the database in the Shown
 * event. The grid stores no values of its own: lstCategories feeds every cell through
 * CellValueNeeded, header clicks reorder that list and rebuild the row count, and check-box edits
 * are written back to each category's Selectionner flag. The Select button, a cell double-click
 * and the Enter key all run the same handler, which fills the public result fields before closing.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public class frmRechercheCategories : QRibbonForm
    {
        /// <summary>
        /// When true, RemplirTbl drops every category whose EnLigne is false right after loading,
        /// so the list and grid hold only online categories.
        /// </summary>
        private bool seulementEnLigne;
        /// <summary>
        /// Backing list for the virtual grid, where row i shows lstCategories[i]. It is replaced on
        /// each load and each sort, and stays null until the Shown event, which is why the header
        /// handlers test for null.
        /// </summary>
        public List<Entites.Categories> lstCategories;
        /// <summary>
        /// Set only by the single-highlighted-row path of qitmSelectionner_MenuItemActivated; it is
        /// left unchanged when checked boxes are used.
        /// </summary>
        public Entites.Categories CategorieSelectionnee;
        /// <summary>
        /// Null until a choice is confirmed, then holds either every checked category or the one
        /// highlighted category.
        /// </summary>
        public List<Entites.Categories> CategoriesSelectionner;
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmSelectionner;
        private CustomDataGridView dgvCategories;
        private ImageList imgColumnHeader;
        private IContainer components = null;
        private DataGridViewTextBoxColumn ColCode;
        private DataGridViewTextBoxColumn ColCategorie;
        private DataGridViewTextBoxColumn ColGLVente;
        private DataGridViewTextBoxColumn ColGLAchat;
        private DataGridViewTextBoxColumn ColType;
        private DataGridViewCheckBoxColumn ColEnLigne;
        private DataGridViewCheckBoxColumn ColSelectionner;
        /// <summary>
        /// selectionner shows the check-box column for multiple choice, and seulementEnLigne
        /// filters the loaded list. InitializeComponent must run first because the following lines
        /// use the columns it creates.
        /// </summary>
        public frmRechercheCategories(bool selectionner = false, bool seulementEnLigne = false)
        {
            InitializeComponent();
            this.seulementEnLigne = seulementEnLigne;
            ColSelectionner.Visible = selectionner;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Only switches captions to English; otherwise the French text set in InitializeComponent
        /// stays.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Category Search";
                qitmQuitter.Title = "Close";
                qitmSelectionner.Title = "Select";
                ColCategorie.HeaderText = "Category";
                ColEnLigne.HeaderText = "Online";
                ColGLVente.HeaderText = "G.L. sale account";
                ColGLAchat.HeaderText = "G.L. purchase account";
            }

        }

        /// <summary>
        /// The online column and the selection column never show together. In selection mode
        /// ColEnLigne is hidden; otherwise it shows only when Parametre.EnLigne equals
        /// VentesEnLigne.parLeMarchand.
        /// </summary>
        private void Chargement()
        {
            if (ColSelectionner.Visible == false)
            {
                Entites.Parametre cls = new Entites.Parametre(null, null, true);

                if (cls.EnLigne == Entites.Parametre.VentesEnLigne.parLeMarchand)
                    ColEnLigne.Visible = true;
                else
                    ColEnLigne.Visible = false;
            }
            else
            {
                ColEnLigne.Visible = false;
            }
        }

        /// <summary>
        /// With loadFromDB false, the current list and its order are reused, as after a sort. In
        /// virtual mode Rows.Add(count) only sets the number of rows, and the values come from
        /// CellValueNeeded.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            Cursor = Cursors.AppStarting;
            // Clearing first keeps Rows.Add from appending to the old count; otherwise re-showing
            // 12 sorted rows would give 24.
            dgvCategories.Rows.Clear();
            if (loadFromDB)
            {
                lstCategories = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategoriePourRecherche(Langue.IsAnglais(), null, null);
                if (seulementEnLigne)
                    lstCategories.RemoveAll(c => c.EnLigne == false);
            }

            // Rows.Add(int) rejects a count below 1, so an empty list leaves the grid empty.
            // ClearSelection leaves no row highlighted, so Select does nothing until the user
            // picks one.
            if (lstCategories.Count > 0)
            {
                dgvCategories.Rows.Add(lstCategories.Count);
                dgvCategories.ClearSelection();
            }
            Cursor = Cursors.Default;
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Loading here rather than in the constructor lets the form appear first, and Refresh
        /// paints it before the database call blocks.
        /// </summary>
        private void frmRechercheCategories_Shown(object sender, EventArgs e)
        {
            Refresh();
            RemplirTbl(true);
        }

        /// <summary>
        /// The range check ignores row indices outside the list. Columns are matched by their Name
        /// strings, so renaming a column without updating these cases leaves its cells blank.
        /// </summary>
        private void dgvCategories_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstCategories.Count)
            {
                Entites.Categories enr = lstCategories[e.RowIndex];
                switch (dgvCategories.Columns[e.ColumnIndex].Name)
                {
                    case "ColCode":
                        e.Value = enr.Code;
                        break;
                    case "ColCategorie":
                        e.Value = enr.Description;
                        break;
                    case "ColType":
                        // The same expression is used by the ColType sort, so the sort order
                        // matches the text shown.
                        e.Value = Entites.Categories.TypeCategorieToString(enr.ModeDeReservation, enr.AucuneIncidenceEnInv);
                        break;
                    case "ColEnLigne":
                        e.Value = enr.EnLigne;
                        break;
                    case "ColGLVente":
                        e.Value = enr.CompteGLVente;
                        break;
                    case "ColGLAchat":
                        e.Value = enr.CompteGLAchat;
                        break;

                    case "ColSelectionner":
                        e.Value = enr.Selectionner;
                        break;
                }
            }
        }

        /// <summary>
        /// A first click, or a click on a column already sorted descending, sorts ascending; any
        /// other click sorts descending. Check-box columns default to NotSortable, so among them
        /// only ColEnLigne, set to Programmatic, passes this test.
        /// </summary>
        private void dgvCategories_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (lstCategories == null)
                return;

            if (e.Button == MouseButtons.Left && dgvCategories.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                // gauche true means ascending order.
                bool gauche = false;

                if (dgvCategories.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != System.Windows.Forms.SortOrder.Ascending)
                {
                    gauche = true;
                    dgvCategories.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                }
                else
                {
                    dgvCategories.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                }

                // Clearing the other glyphs makes the next click on another column start with
                // ascending order.
                foreach (DataGridViewColumn col in dgvCategories.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                    {
                        continue;
                    }
                    else
                        col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                }

                // Each case builds a new list with ToList. Checked boxes survive sorting because
                // Selectionner lives on the category objects, not on the rows.
                switch (dgvCategories.Columns[e.ColumnIndex].Name)
                {
                    case "ColCode":
                        if (gauche)
                            lstCategories = lstCategories.OrderBy(r => r.Code).ToList();
                        else
                            lstCategories = lstCategories.OrderByDescending(r => r.Code).ToList();
                        break;

                    case "ColCategorie":
                        if (gauche)
                            lstCategories = lstCategories.OrderBy(r => r.Description).ToList();
                        else
                            lstCategories = lstCategories.OrderByDescending(r => r.Description).ToList();
                        break;

                    case "ColGLVente":
                        if (gauche)
                            lstCategories = lstCategories.OrderBy(r => r.CompteGLVente).ToList();
                        else
                            lstCategories = lstCategories.OrderByDescending(r => r.CompteGLVente).ToList();
                        break;
                    case "ColGLAchat":
                        if (gauche)
                            lstCategories = lstCategories.OrderBy(r => r.CompteGLAchat).ToList();
                        else
                            lstCategories = lstCategories.OrderByDescending(r => r.CompteGLAchat).ToList();
                        break;
                    case "ColType":
                        if (gauche)
                            lstCategories = lstCategories.OrderBy(r => Entites.Categories.TypeCategorieToString(r.ModeDeReservation, r.AucuneIncidenceEnInv)).ToList();
                        else
                            lstCategories = lstCategories.OrderByDescending(r => Entites.Categories.TypeCategorieToString(r.ModeDeReservation, r.AucuneIncidenceEnInv)).ToList();
                        break;
                    case "ColEnLigne":
                        if (gauche)
                            lstCategories = lstCategories.OrderBy(r => r.EnLigne).ToList();
                        else
                            lstCategories = lstCategories.OrderByDescending(r => r.EnLigne).ToList();
                        break;
                }
                // Rebuilds the row count so the grid requests every cell again in the new order.
                RemplirTbl(false);
            }
        }

        /// <summary>
        /// Checked categories take priority over the highlighted row. If nothing is checked and no
        /// row is highlighted, the form stays open. The selected row index maps straight into
        /// lstCategories because row order always equals list order.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (lstCategories.Count(c => c.Selectionner == true) > 0)
            {
                CategoriesSelectionner = new List<Entites.Categories>();
                CategoriesSelectionner.AddRange(lstCategories.FindAll(c => c.Selectionner == true));
                Close();
            }
            else if (dgvCategories.SelectedRows.Count == 1)
            {
                CategoriesSelectionner = new List<Entites.Categories>();
                CategorieSelectionnee = lstCategories[dgvCategories.SelectedRows[0].Index];
                CategoriesSelectionner.Add(lstCategories[dgvCategories.SelectedRows[0].Index]);
                Close();
            }
        }

        /// <summary>
        /// Header double-clicks have RowIndex -1 and are excluded here; they are handled by the
        /// header double-click handler.
        /// </summary>
        private void dgvCategories_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvCategories_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Replaces the selection column's header with the first image of imgColumnHeader, centred
        /// horizontally. For example, a 16-pixel image in the 30-pixel column gives a gap of 7.
        /// Vertically it sits at half the header height minus 6. Setting Handled stops the default
        /// header painting.
        /// </summary>
        private void dgvCategories_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvCategories.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);
                Point iconOrigin = e.CellBounds.Location;
                int gap = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                iconOrigin.X += gap;
                iconOrigin.Y += dgvCategories.Columns["ColSelectionner"].HeaderCell.Size.Height / 2 - 6;
                imgColumnHeader.Draw(e.Graphics, iconOrigin, 0);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Toggle-all: the new state is the opposite of the first row's flag, and it is applied to
        /// every row. So if the first row is unchecked, all rows become checked even when some
        /// already were. Refresh makes the grid read the flags again through CellValueNeeded.
        /// </summary>
        private void dgvCategories_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (dgvCategories.Columns[e.ColumnIndex].Name == "ColSelectionner")
                {
                    if (lstCategories != null && lstCategories.Count > 0)
                    {
                        bool cocher = false;
                        foreach (Entites.Categories ligne in lstCategories)
                        {
                            if (dgvCategories.Rows[lstCategories.IndexOf(ligne)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                            {
                                cocher = !ligne.Selectionner;
                                break;
                            }
                        }
                        foreach (Entites.Categories ligne in lstCategories)
                        {
                            if (dgvCategories.Rows[lstCategories.IndexOf(ligne)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                                ligne.Selectionner = cocher;
                        }
                        dgvCategories.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Virtual mode keeps no cell values, so without this write-back a tick would be lost as
        /// soon as the row repaints.
        /// </summary>
        private void dgvCategories_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if ((e.RowIndex > -1 && e.RowIndex < lstCategories.Count))
                if (dgvCategories.Columns[e.ColumnIndex].Name == "ColSelectionner")
                    lstCategories[e.RowIndex].Selectionner = Convert.ToBoolean(e.Value);
        }

        /// <summary>
        /// EndEdit commits the check box at once, so CellValuePushed runs on the click rather than
        /// only when the cell leaves edit mode.
        /// </summary>
        private void dgvCategories_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex > -1 && e.RowIndex < lstCategories.Count))
                if (dgvCategories.Columns[e.ColumnIndex].Name == "ColSelectionner")
                    dgvCategories.EndEdit();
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
        /// Turns on VirtualMode and wires the grid and toolbar events to the handlers above. The
        /// column Name values set here must match the switch cases in the handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheCategories));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.imgColumnHeader = new System.Windows.Forms.ImageList(this.components);
            this.dgvCategories = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColGLVente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColGLAchat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColEnLigne = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColSelectionner = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategories)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(877, 28);
            this.qRibbonCaption1.TabIndex = 41;
            this.qRibbonCaption1.Text = "Recherche des catégories";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(177, 30);
            this.qToolBar1.TabIndex = 42;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmSelectionner});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // 
            // imgColumnHeader
            // 
            this.imgColumnHeader.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColumnHeader.ImageStream")));
            this.imgColumnHeader.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // dgvCategories
            // 
            this.dgvCategories.AllowUserToAddRows = false;
            this.dgvCategories.AllowUserToDeleteRows = false;
            this.dgvCategories.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvCategories.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCategories.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvCategories.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvCategories.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCategories.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCategories.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCategories.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCategories.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCategories.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCode,
            this.ColCategorie,
            this.ColGLVente,
            this.ColGLAchat,
            this.ColType,
            this.ColEnLigne,
            this.ColSelectionner});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCategories.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCategories.EnableHeadersVisualStyles = false;
            this.dgvCategories.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvCategories.Location = new System.Drawing.Point(12, 75);
            this.dgvCategories.MultiSelect = false;
            this.dgvCategories.Name = "dgvCategories";
            this.dgvCategories.RowHeadersVisible = false;
            this.dgvCategories.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCategories.Size = new System.Drawing.Size(853, 607);
            this.dgvCategories.TabIndex = 0;
            this.dgvCategories.TabStop = false;
            this.dgvCategories.VirtualMode = true;
            this.dgvCategories.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCategories_CellContentClick);
            this.dgvCategories.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCategories_CellMouseDoubleClick);
            this.dgvCategories.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvCategories_CellPainting);
            this.dgvCategories.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvCategories_CellValueNeeded);
            this.dgvCategories.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvCategories_CellValuePushed);
            this.dgvCategories.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCategories_ColumnHeaderMouseClick);
            this.dgvCategories.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCategories_ColumnHeaderMouseDoubleClick);
            this.dgvCategories.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvCategories_KeyDown);
            // 
            // ColCode
            // 
            this.ColCode.HeaderText = "Code";
            this.ColCode.Name = "ColCode";
            this.ColCode.ReadOnly = true;
            this.ColCode.Width = 90;
            // 
            // ColCategorie
            // 
            this.ColCategorie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCategorie.FillWeight = 40F;
            this.ColCategorie.HeaderText = "Catégorie";
            this.ColCategorie.Name = "ColCategorie";
            this.ColCategorie.ReadOnly = true;
            // 
            // ColGLVente
            // 
            this.ColGLVente.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColGLVente.FillWeight = 15F;
            this.ColGLVente.HeaderText = "G.L. des ventes";
            this.ColGLVente.Name = "ColGLVente";
            this.ColGLVente.ReadOnly = true;
            // 
            // ColGLAchat
            // 
            this.ColGLAchat.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColGLAchat.FillWeight = 15F;
            this.ColGLAchat.HeaderText = "G.L. des achats";
            this.ColGLAchat.Name = "ColGLAchat";
            this.ColGLAchat.ReadOnly = true;
            // 
            // ColType
            // 
            this.ColType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColType.FillWeight = 30F;
            this.ColType.HeaderText = "Type";
            this.ColType.Name = "ColType";
            this.ColType.ReadOnly = true;
            // 
            // ColEnLigne
            // 
            this.ColEnLigne.HeaderText = "En ligne";
            this.ColEnLigne.Name = "ColEnLigne";
            this.ColEnLigne.ReadOnly = true;
            this.ColEnLigne.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColEnLigne.Width = 30;
            // 
            // ColSelectionner
            // 
            this.ColSelectionner.HeaderText = "";
            this.ColSelectionner.Name = "ColSelectionner";
            this.ColSelectionner.Width = 30;
            // 
            // frmRechercheCategories
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(877, 694);
            this.Controls.Add(this.dgvCategories);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRechercheCategories";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recherche des catégories";
            this.Shown += new System.EventHandler(this.frmRechercheCategories_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCategories)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
