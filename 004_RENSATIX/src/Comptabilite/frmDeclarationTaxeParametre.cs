/*
 * Lets the user choose which general-ledger accounts count toward one tax-declaration parameter,
 * which is fixed when the form is built. The grid runs in virtual mode: its rows hold no data,
 * CellValueNeeded reads each cell from lstComptes by row index, and CellValuePushed writes
 * checkbox changes back into that same list. The list is first loaded from the database in the
 * Shown handler, and header-click sorting then reorders it in memory and redraws. Saving walks the
 * list, either updating an existing record for the current parameter or setting the matching flag
 * and inserting it. Closing with unsaved changes asks whether to save first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.CustomCtrl;

namespace RENSATIX.Comptabilite
{
    using static RENSATIX.Comptabilite.Comptabilite.DeclarationDesTaxes;
    public class frmDeclarationTaxeParametre : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// The parameter being edited; it selects which flag Enregistrer sets on new accounts, is
        /// passed to Update for existing ones, and is shown in the title and the closing prompt.
        /// </summary>
        private Parametres parametreEnCours;
        /// <summary>
        /// Backing store for the virtual grid, where row i displays lstComptes[i]; sorting replaces
        /// the list with a reordered copy, so row indexes follow the new order.
        /// </summary>
        private List<Comptabilite.DeclarationDesTaxes.CompteGL> lstComptes;
        /// <summary>
        /// Set when a checkbox changes and cleared after saving; FormClosing reads it to decide
        /// whether to prompt.
        /// </summary>
        private bool isModify;

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmEnregistrer;
        private CustomDataGridView dgvCompte;
        private DataGridViewTextBoxColumn colCategorie;
        private DataGridViewTextBoxColumn ColNumero;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColStatut;
        private DataGridViewCheckBoxColumn ColSelectionner;
        private DataGridViewTextBoxColumn ColDevise;
        private System.ComponentModel.IContainer components = null;

        public frmDeclarationTaxeParametre(Parametres param)
        {
            InitializeComponent();
            parametreEnCours = param;
            this.Text = ParametresToString(param);
            ChargerTraduction();
            // The currency column is hidden only when exactly one active currency exists; with
            // zero or several it stays visible.
            List<Devise> lst = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
            if (lst.Count == 1) ColDevise.Visible = false;
        }

        #region "Methods"

        private void ChargerTraduction()
        {
            // The designer sets French texts, so only the English overrides are applied here; the
            // Description header is the same in both languages.
            if (Langue.IsAnglais())
            {
                qitmQuitter.Title = "Close";
                qitmEnregistrer.Title = "Save";
                colCategorie.HeaderText = "Category";
                ColNumero.HeaderText = "Number";
                ColStatut.HeaderText = "Status";
                ColDevise.HeaderText = "Currency";
            }
        }

        private void RemplirTbl(bool loadFromDb)
        {
            this.Cursor = Cursors.AppStarting;
            // Rows are cleared and re-added only as a count, because in virtual mode every cell
            // value is fetched later through CellValueNeeded.
            dgvCompte.Rows.Clear();
            // With false, the current list is reused, as after a sort; that list must already have
            // been loaded, since the field stays null until the first load.
            if (loadFromDb)
                lstComptes = Entites.Singleton.GetInstance.GetDatabase.GetRapportComptabilite.GetLstCompteParametreDeclarationTaxe(parametreEnCours);
            // Rows.Add(int) rejects a count below one, so an empty list leaves the grid with no
            // rows instead of calling it.
            if (lstComptes.Count > 0)
            {
                dgvCompte.Rows.Add(lstComptes.Count);
                dgvCompte.ClearSelection();
            }
            this.Cursor = Cursors.Default;
        }

        private bool Enregistrer()
        {
            // Commits a pending checkbox edit so CellValuePushed copies it into the list before
            // the loop reads Selectionner.
            if (dgvCompte.IsCurrentCellDirty)
                dgvCompte.EndEdit();
            this.Cursor = Cursors.AppStarting;
            foreach (Comptabilite.DeclarationDesTaxes.CompteGL c in lstComptes)
            {
                // Existing records are updated for the current parameter only, while new ones get
                // the property matching that parameter set from Selectionner and are then
                // inserted; a parameter not listed in the switch sets no flag but is still
                // inserted.
                if (c.Exist())
                    c.Update(parametreEnCours, c.Selectionner);
                else
                {
                    switch (parametreEnCours) 
                    {
                        case Parametres.chiffreAffaires:
                            c.ChiffreAffaires = c.Selectionner;break;
                        case Parametres.redressementsTPS:
                            c.RedressementsTPS = c.Selectionner;break;
                        case Parametres.redressementTVQ:
                            c.RedressementsTVQ = c.Selectionner;break;
                        case Parametres.autresRedressementsTPS:
                            c.AutresRedressementsTPS = c.Selectionner;break;
                        case Parametres.autresRedressementTVQ:
                            c.AutresRedressementsTVQ = c.Selectionner;break;
                        case Parametres.immeubleTPS:
                            c.ImmeubleTPS = c.Selectionner;break;
                        case Parametres.immeubleTVQ:
                            c.ImmeubleTVQ = c.Selectionner;break;
                        case Parametres.fournitureImportee:
                            c.FournitureImporteTPS = c.Selectionner;break;
                    }
                    c.Insert();
                }
            }
            isModify = false;
            qitmEnregistrer.Enabled = false;
            this.Cursor = Cursors.Default;
            return true;
        }

        #endregion

        #region "Event Handler"

        #region "Actions"

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Close raises FormClosing, but Enregistrer has already cleared isModify, so the save
            // prompt does not appear a second time.
            if (!Enregistrer()) return;
            Close();
        }

        #endregion

        #region "Dgv Compte"

        private void dgvCompte_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Row indexes outside the list, such as -1 for the header row, are ignored.
            if (e.RowIndex > -1 && e.RowIndex < lstComptes.Count)
            {
                Comptabilite.DeclarationDesTaxes.CompteGL cGl = lstComptes[e.RowIndex];
                // Columns are matched by their Name strings, so renaming a column in the designer
                // requires the same change here and in the other handlers.
                switch (dgvCompte.Columns[e.ColumnIndex].Name) 
                {
                    case "colCategorie":
                        e.Value = CompteGL.CategorieToString(cGl.Categorie, cGl.CompteBancaire);break;
                    case "ColNumero":
                        e.Value = cGl.Numero; break;
                    case "ColDescription":
                        e.Value = cGl.Description; break;
                    case "ColStatut":
                        e.Value = cGl.Actif ? Langue.IsAnglais() ? "Active" : "Actif" : Langue.IsAnglais() ? "Inactive" : "Inactif"; break;
                    case "ColSelectionner":
                        e.Value = cGl.Selectionner; break;
                    case "ColDevise":
                        e.Value = cGl.Devise; break;
                }
            }
        }

        private void dgvCompte_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstComptes.Count)
            {
                Comptabilite.DeclarationDesTaxes.CompteGL cpt = lstComptes[e.RowIndex];
                switch (dgvCompte.Columns[e.ColumnIndex].Name) 
                {
                    // Every other column is ReadOnly, so this checkbox is the only value pushed
                    // back; it marks the form dirty and enables Save.
                    case "ColSelectionner":
                        cpt.Selectionner = Convert.ToBoolean(e.Value);
                        isModify = true;
                        qitmEnregistrer.Enabled = true;
                        break;
                }
            }
        }

        private void dgvCompte_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (dgvCompte.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    // Toggles the direction: a column that is not currently ascending (None or
                    // Descending) sorts ascending, otherwise descending. For example, clicks one,
                    // two and three give ascending, descending, then ascending again.
                    bool asc = false;
                    if (!(dgvCompte.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection == SortOrder.Ascending))
                    {
                        asc = true;
                        dgvCompte.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    else dgvCompte.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    // Clears the glyphs on the other columns so that only the clicked column shows
                    // a direction.
                    foreach (DataGridViewColumn col in dgvCompte.Columns)
                        if (col.Index != e.ColumnIndex) col.HeaderCell.SortGlyphDirection = SortOrder.None;
                    // The checkbox column has no case here because a DataGridViewCheckBoxColumn
                    // defaults to NotSortable, so the check above already filters it out.
                    switch (dgvCompte.Columns[e.ColumnIndex].Name)
                    {
                        case "colCategorie":
                            if (asc) this.lstComptes = this.lstComptes.OrderBy(r => CompteGL.CategorieToString(r.Categorie, r.CompteBancaire)).ToList();
                            else this.lstComptes = this.lstComptes.OrderByDescending(r => CompteGL.CategorieToString(r.Categorie, r.CompteBancaire)).ToList(); break;
                        case "ColNumero":
                            if (asc) this.lstComptes = this.lstComptes.OrderBy(r => r.Numero).ToList();
                            else this.lstComptes = this.lstComptes.OrderByDescending(r => r.Numero).ToList(); break;
                        case "ColDescription":
                            if (asc) this.lstComptes = this.lstComptes.OrderBy(r => r.Description).ToList();
                            else this.lstComptes = this.lstComptes.OrderByDescending(r => r.Description).ToList(); break;
                        case "ColStatut":
                            if (asc) this.lstComptes = this.lstComptes.OrderBy(r => Langue.IsAnglais() ? (r.Actif ? "Active" : "Inactive") : (r.Actif ? "Actif" : "Inactif")).ToList();
                            else this.lstComptes = this.lstComptes.OrderByDescending(r => Langue.IsAnglais() ? (r.Actif ? "Active" : "Inactive") : (r.Actif ? "Actif" : "Inactif")).ToList(); break;
                        case "ColDevise":
                            if (asc) this.lstComptes = this.lstComptes.OrderBy(r => r.Devise).ToList();
                            else this.lstComptes = this.lstComptes.OrderByDescending(r => r.Devise).ToList(); break;
                    }
                    // Redraws from the reordered list without reloading, so unsaved checkbox
                    // choices survive the sort because they live on the list's objects.
                    RemplirTbl(false);
                }
            }
        }

        private void dgvCompte_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstComptes.Count)
            {
                switch (dgvCompte.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":
                        // A checkbox click only marks the cell dirty; ending the edit at once
                        // pushes the value, so Save enables on the click rather than when the cell
                        // loses focus.
                        dgvCompte.EndEdit(); break;
                }
            }
        }

        #endregion

        private void frmDeclarationTaxeParametre_Shown(object sender, EventArgs e)
        {
            // Paints the form before the database load so the window is visible while the accounts
            // are fetched.
            this.Refresh();
            RemplirTbl(true);
        }

        private void frmDeclarationTaxeParametre_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string msg = Langue.IsAnglais() ? string.Format("Some changes have been made to the current parameter ({0}). Do you want to save?", ParametresToString(parametreEnCours))
                 : string.Format("Certaines modifications ont été apporté au paramètre en cours ({0}). Désirez-vous enregistrer?", ParametresToString(parametreEnCours));
                // Answering No closes without saving; answering Yes saves, and the close is
                // cancelled only if Enregistrer returns false.
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer()) e.Cancel = true;
                }
            }
        }

        #endregion

        #region "Designer"

        /// <summary>
        /// Disposing the components container also releases the tool items that were created with
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeclarationTaxeParametre));
            DataGridViewCellStyle styleAlternance = new DataGridViewCellStyle();
            DataGridViewCellStyle styleEntetes = new DataGridViewCellStyle();
            DataGridViewCellStyle styleCellules = new DataGridViewCellStyle();
            DataGridViewCellStyle styleDevise = new DataGridViewCellStyle();
            qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            qToolBar1 = new QToolBar();
            qitmQuitter = new QToolItem(components);
            qitmEnregistrer = new QToolItem(components);
            dgvCompte = new CustomDataGridView();
            colCategorie = new DataGridViewTextBoxColumn();
            ColNumero = new DataGridViewTextBoxColumn();
            ColDescription = new DataGridViewTextBoxColumn();
            ColStatut = new DataGridViewTextBoxColumn();
            ColSelectionner = new DataGridViewCheckBoxColumn();
            ColDevise = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvCompte).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new System.Drawing.Size(725, 28);
            qRibbonCaption1.TabIndex = 39;
            qRibbonCaption1.Text = "frmDeclarationTaxeParametre";
            // 
            // qToolBar1
            // 
            qToolBar1.Configuration.CanClose = false;
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.Configuration.CanMove = false;
            qToolBar1.Location = new System.Drawing.Point(-1, 27);
            qToolBar1.Name = "qToolBar1";
            qToolBar1.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar1.RequestedPosition = 2;
            qToolBar1.RowIndex = 0;
            qToolBar1.Size = new System.Drawing.Size(168, 30);
            qToolBar1.TabIndex = 40;
            qToolBar1.TabStop = false;
            qToolBar1.Text = "Outils";
            qToolBar1.ToolBarIndex = 0;
            qToolBar1.ToolItems.AddRange(new QMenuItem[] { qitmQuitter, qitmEnregistrer });
            // 
            // qitmQuitter
            // 
            qitmQuitter.Icon = (System.Drawing.Icon)resources.GetObject("qitmQuitter.Icon");
            qitmQuitter.Title = "Fermer";
            qitmQuitter.MenuItemActivated += new QMenuEventHandler(qitmQuitter_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            qitmEnregistrer.Enabled = false;
            qitmEnregistrer.Icon = (System.Drawing.Icon)resources.GetObject("qitmEnregistrer.Icon");
            qitmEnregistrer.Title = "Enregistrer";
            qitmEnregistrer.MenuItemActivated += new QMenuEventHandler(qitmEnregistrer_MenuItemActivated);
            // 
            // dgvCompte
            // 
            dgvCompte.AllowUserToAddRows = false;
            dgvCompte.AllowUserToDeleteRows = false;
            dgvCompte.AllowUserToResizeRows = false;
            styleAlternance.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dgvCompte.AlternatingRowsDefaultCellStyle = styleAlternance;
            dgvCompte.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvCompte.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvCompte.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvCompte.BorderStyle = BorderStyle.None;
            dgvCompte.CellBorderStyle = DataGridViewCellBorderStyle.None;
            styleEntetes.Alignment = DataGridViewContentAlignment.MiddleLeft;
            styleEntetes.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            styleEntetes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            styleEntetes.ForeColor = System.Drawing.SystemColors.Window;
            styleEntetes.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            styleEntetes.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            styleEntetes.WrapMode = DataGridViewTriState.False;
            dgvCompte.ColumnHeadersDefaultCellStyle = styleEntetes;
            dgvCompte.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvCompte.Columns.AddRange(new DataGridViewColumn[] { colCategorie, ColNumero, ColDescription, ColStatut, ColSelectionner, ColDevise });
            styleCellules.Alignment = DataGridViewContentAlignment.MiddleLeft;
            styleCellules.BackColor = System.Drawing.SystemColors.Window;
            styleCellules.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            styleCellules.ForeColor = System.Drawing.SystemColors.ControlText;
            styleCellules.SelectionBackColor = System.Drawing.SystemColors.Control;
            styleCellules.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            styleCellules.WrapMode = DataGridViewTriState.False;
            dgvCompte.DefaultCellStyle = styleCellules;
            dgvCompte.EnableHeadersVisualStyles = false;
            dgvCompte.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            dgvCompte.Location = new System.Drawing.Point(12, 72);
            dgvCompte.MultiSelect = false;
            dgvCompte.Name = "dgvCompte";
            dgvCompte.RowHeadersVisible = false;
            dgvCompte.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvCompte.Size = new System.Drawing.Size(700, 650);
            dgvCompte.TabIndex = 0;
            dgvCompte.TabStop = false;
            dgvCompte.VirtualMode = true;
            dgvCompte.CellContentClick += new DataGridViewCellEventHandler(dgvCompte_CellContentClick);
            dgvCompte.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvCompte_CellValueNeeded);
            dgvCompte.CellValuePushed += new DataGridViewCellValueEventHandler(dgvCompte_CellValuePushed);
            dgvCompte.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgvCompte_ColumnHeaderMouseClick);
            // 
            // colCategorie
            // 
            colCategorie.HeaderText = "Catégorie";
            colCategorie.Name = "colCategorie";
            colCategorie.ReadOnly = true;
            // 
            // ColNumero
            // 
            ColNumero.HeaderText = "Numéro";
            ColNumero.Name = "ColNumero";
            ColNumero.ReadOnly = true;
            // 
            // ColDescription
            // 
            ColDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColDescription.HeaderText = "Description";
            ColDescription.Name = "ColDescription";
            ColDescription.ReadOnly = true;
            // 
            // ColStatut
            // 
            ColStatut.HeaderText = "Statut";
            ColStatut.Name = "ColStatut";
            ColStatut.ReadOnly = true;
            ColStatut.Width = 80;
            // 
            // ColSelectionner
            // 
            ColSelectionner.HeaderText = "";
            ColSelectionner.Name = "ColSelectionner";
            ColSelectionner.Width = 30;
            // 
            // ColDevise
            // 
            styleDevise.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColDevise.DefaultCellStyle = styleDevise;
            ColDevise.HeaderText = "Devise";
            ColDevise.Name = "ColDevise";
            ColDevise.ReadOnly = true;
            ColDevise.Width = 60;
            // 
            // frmDeclarationTaxeParametre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(725, 734);
            this.Controls.Add(dgvCompte);
            this.Controls.Add(qRibbonCaption1);
            this.Controls.Add(qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "frmDeclarationTaxeParametre";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "frmDeclarationTaxeParametre";
            this.FormClosing += new FormClosingEventHandler(frmDeclarationTaxeParametre_FormClosing);
            this.Shown += new EventHandler(frmDeclarationTaxeParametre_Shown);
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvCompte).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
