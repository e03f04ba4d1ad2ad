/*
 * Lets the user pick one tax from a grid. The constructor builds the controls, switches labels to
 * English when that language is active, and adds one row per tax returned by Taxe.GetLstTaxes. The
 * Select button, a double-click or the Return key each copy the hidden id of the selected row into
 * IdTaxeSelectionnee and close the form. Closing without a selection leaves that field unchanged.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX
{
    public class frmRechercheTaxe : QRibbonForm
    {
        #region Variables
        /// <summary>
        /// Set only by the selection handler; keeps the int default 0 if the form closes without a
        /// choice.
        /// </summary>
        public int IdTaxeSelectionnee;
        #endregion
        #region Pieces

        #region Forms
        QRibbonCaption qRibbonCaption1;
        QToolBar qToolBar1;
        QToolItem qitmFermer;
        QToolItem qitmSelectionner;
        #endregion

        #region Variables
        private CustomCtrl.CustomDataGridView dgvTaxe;
        private DataGridViewTextBoxColumn ColIdTaxe;
        private DataGridViewTextBoxColumn ColTaxe;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColTaux;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #endregion

        #region Methodes

        public frmRechercheTaxe()
        {
            InitializeComponent();
            // Both calls need the grid and tool items created by InitializeComponent, so they must
            // come after it.
            ChargerTraduction();

            Chargement();
        }

        #region Chargement

        private void Chargement()
        {
            var lstTaxes = Entites.GroupTaxes.Taxe.GetLstTaxes();
            foreach (var taxe in lstTaxes)
            {
                var nouvelleRow = dgvTaxe.Rows.Add();
                // Cell indexes follow the column order ColIdTaxe, ColTaxe, ColDescription,
                // ColTaux; cell 0 is the hidden id read back on selection.
                dgvTaxe.Rows[nouvelleRow].Cells[0].Value = taxe.IdTaxe;
                dgvTaxe.Rows[nouvelleRow].Cells[1].Value = taxe.Numero;
                dgvTaxe.Rows[nouvelleRow].Cells[2].Value = taxe.Description;
                // TaxRate is a fraction: 0.05 becomes 5, "F" gives "5.00" (separator per current
                // culture), shown as "5.00%".
                dgvTaxe.Rows[nouvelleRow].Cells[3].Value = string.Format("{0}%", (taxe.TaxRate * 100).ToString("F"));
            }
        }

        private void ChargerTraduction()
        {
            // French labels from the designer are the default; only English overrides them, and
            // the Description header stays the same in both.
            if (Langue.IsAnglais())
            {
                Text = "Tax search";
                qitmFermer.Title = "Close";
                qitmSelectionner.Title = "Select";
                dgvTaxe.Columns[1].HeaderText = "Tax";
                dgvTaxe.Columns[3].HeaderText = "Tax rate";
            }
        }
        #endregion Chargement

        #region Selection

        private void frmRechercheTaxe_Shown(object sender, EventArgs e)
        {
            // Clears the row the grid selects on first display, so Select does nothing until the
            // user picks a row.
            dgvTaxe.ClearSelection();
        }
        #endregion Selection..

        #region Buttons evenements


        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // MultiSelect is false, so at most one row is selected; with none, the form stays
            // open.
            if (dgvTaxe.SelectedRows.Count > 0)
            {
                IdTaxeSelectionnee = (int)dgvTaxe.SelectedRows[0].Cells[0].Value;
                Close();
            }
        }
        #endregion Buttons evenements

        #region DataGridView events

        private void dgvTaxe_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Null sender and args are fine because the handler never reads them.
            qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvTaxe_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }
        #endregion DataGridView events


        #endregion Methodes

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheTaxe));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            qRibbonCaption1 = new QRibbonCaption();
            qToolBar1 = new QToolBar();
            qitmFermer = new QToolItem(components);
            qitmSelectionner = new QToolItem(components);
            dgvTaxe = new CustomCtrl.CustomDataGridView();
            ColIdTaxe = new DataGridViewTextBoxColumn();
            ColTaxe = new DataGridViewTextBoxColumn();
            ColDescription = new DataGridViewTextBoxColumn();
            ColTaux = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)qRibbonCaption1).BeginInit();
            ((ISupportInitialize)dgvTaxe).BeginInit();
            SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            qRibbonCaption1.Location = new Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new Size(646, 28);
            qRibbonCaption1.TabIndex = 1;
            qRibbonCaption1.Text = "Recherche des taxes";
            // 
            // qToolBar1
            // 
            qToolBar1.Configuration.CanClose = false;
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.Configuration.CanMove = false;
            qToolBar1.Location = new Point(0, 28);
            qToolBar1.Name = "qToolBar1";
            qToolBar1.PersistGuid = new Guid("8a669c8e-144a-40dd-976a-8fac1949ef66");
            qToolBar1.Size = new Size(177, 30);
            qToolBar1.TabIndex = 2;
            qToolBar1.Text = "qToolBar1";
            qToolBar1.ToolItems.AddRange(new QMenuItem[] { qitmFermer, qitmSelectionner });
            // 
            // qitmFermer
            // 
            qitmFermer.Icon = (Icon)resources.GetObject("qitmFermer.Icon");
            qitmFermer.Title = "Fermer";
            qitmFermer.MenuItemActivated += qitmFermer_MenuItemActivated;
            // 
            // qitmSelectionner
            // 
            qitmSelectionner.Icon = (Icon)resources.GetObject("qitmSelectionner.Icon");
            qitmSelectionner.Title = "Sélectionner";
            qitmSelectionner.MenuItemActivated += qitmSelectionner_MenuItemActivated;
            // 
            // dgvTaxe
            // 
            dgvTaxe.AllowUserToAddRows = false;
            dgvTaxe.AllowUserToDeleteRows = false;
            dgvTaxe.AllowUserToResizeRows = false;
            dgvTaxe.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvTaxe.Columns.AddRange(new DataGridViewColumn[] { ColIdTaxe, ColTaxe, ColDescription, ColTaux });
            dgvTaxe.Location = new Point(12, 64);
            dgvTaxe.MultiSelect = false;
            dgvTaxe.Name = "dgvTaxe";
            dgvTaxe.ReadOnly = true;
            dgvTaxe.RowHeadersVisible = false;
            dgvTaxe.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvTaxe.Size = new Size(622, 399);
            dgvTaxe.TabIndex = 3;
            dgvTaxe.TabStop = false;
            dgvTaxe.KeyDown += dgvTaxe_KeyDown;
            dgvTaxe.MouseDoubleClick += dgvTaxe_MouseDoubleClick;
            // 
            // ColIdTaxe
            // 
            ColIdTaxe.HeaderText = "IdTaxe";
            ColIdTaxe.Name = "ColIdTaxe";
            ColIdTaxe.ReadOnly = true;
            ColIdTaxe.Visible = false;
            // 
            // ColTaxe
            // 
            ColTaxe.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColTaxe.FillWeight = 0.2F;
            ColTaxe.HeaderText = "Taxe";
            ColTaxe.Name = "ColTaxe";
            ColTaxe.ReadOnly = true;
            // 
            // ColDescription
            // 
            ColDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColDescription.FillWeight = 0.8F;
            ColDescription.HeaderText = "Description";
            ColDescription.Name = "ColDescription";
            ColDescription.ReadOnly = true;
            // 
            // ColTaux
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            ColTaux.DefaultCellStyle = dataGridViewCellStyle3;
            ColTaux.HeaderText = "Taux";
            ColTaux.Name = "ColTaux";
            ColTaux.ReadOnly = true;
            ColTaux.Width = 70;
            // 
            // frmRechercheTaxe
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(646, 475);
            Controls.Add(dgvTaxe);
            Controls.Add(qToolBar1);
            Controls.Add(qRibbonCaption1);
            Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "frmRechercheTaxe";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Recherche des taxes";
            Shown += frmRechercheTaxe_Shown;
            ((ISupportInitialize)qRibbonCaption1).EndInit();
            ((ISupportInitialize)dgvTaxe).EndInit();
            ResumeLayout(false);
        }



        #endregion
    }
}
