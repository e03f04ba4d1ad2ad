/*
 * Lets the user choose a payment mode other than the current one, from the values of the
 * ModeDePaiement enum. The constructor builds the modes list, drops the current mode when one is
 * given, and sizes the virtual-mode grid. The grid's CellValueNeeded handler turns each entry into
 * text with ModeDePaiementToString. Choosing by button, double-click or Enter stores the mode in
 * ModeSelectionner, sets DialogResult to OK and closes.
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
using static RENSATIX.Comptabilite.Client.EntenteTransport;

namespace RENSATIX
{
    public class frmTransaction2ModifierModePmt : QRibbonForm
    {
        /* ----- Attributes --------*/
        private List<ModeDePaiement> modes;
        /// <summary>
        /// Not nullable, so it stays at the enum's default value when the dialog closes without a
        /// choice; a caller can check DialogResult (OK only on a real selection) to tell the two
        /// apart.
        /// </summary>
        public RENSATIX.Comptabilite.Client.EntenteTransport.ModeDePaiement ModeSelectionner;

        /* ------ Constructor ------*/
        public frmTransaction2ModifierModePmt(ModeDePaiement? modeEnCours)
        {
            InitializeComponent();
            ChargerTraduction();

            modes = Enum.GetValues(typeof(ModeDePaiement)).Cast<ModeDePaiement>().ToList();

            // A null current mode keeps every enum value; otherwise each entry equal to it is
            // removed.
            if (modeEnCours != null)
                modes.RemoveAll(m => m == modeEnCours);

            // Rows are added in the constructor, so the grid is filled before the form appears,
            // with the text supplied on demand by CellValueNeeded.
            this.dgvModePaiement.Rows.Add(modes.Count);
        }

        /* ------ Functions ------*/
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Modify Payment Method";
                qitmFermer.Title = "Close";
                qitmSelectionner.Title = "Select";
                this.ColModePmt.HeaderText = "Payment Method";
            }
        }

        /* ------ Events ------*/
        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void dgvModePaiement_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Skips the header row (index -1) and any request past the end of the list.
            if (e.RowIndex > -1 && e.RowIndex < modes.Count)
            {
                switch (dgvModePaiement.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColModePmt):
                        e.Value = ModeDePaiementToString(modes[e.RowIndex]);
                        break;
                }
            }
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (dgvModePaiement.SelectedRows.Count == 1)
            {
                ModeSelectionner = modes[dgvModePaiement.SelectedRows[0].Index];
                // Setting OK before Close is what lets a caller tell a real choice from a plain
                // close.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void dgvModePaiement_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-clicking the header row (index -1) must not trigger a selection.
            if (e.RowIndex > -1)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvModePaiement_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        /* ------ Designer ------*/
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmFermer;
        private QToolItem qitmSelectionner;
        private CustomDataGridView dgvModePaiement;
        private DataGridViewTextBoxColumn ColModePmt;
        private IContainer components = null;

        /// <summary>
        /// components owns the two tool items created with it, so disposing it releases them along
        /// with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTransaction2ModifierModePmt));
            DataGridViewCellStyle styleAlternance = new DataGridViewCellStyle();
            DataGridViewCellStyle styleEntetes = new DataGridViewCellStyle();
            DataGridViewCellStyle styleCellules = new DataGridViewCellStyle();
            this.qRibbonCaption1 = new QRibbonCaption();
            this.qToolBar1 = new QToolBar();
            this.qitmFermer = new QToolItem(this.components);
            this.qitmSelectionner = new QToolItem(this.components);
            this.dgvModePaiement = new CustomDataGridView();
            this.ColModePmt = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.qRibbonCaption1).BeginInit();
            ((ISupportInitialize)this.dgvModePaiement).BeginInit();
            this.SuspendLayout();
            // qRibbonCaption1
            this.qRibbonCaption1.LocalFont = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.qRibbonCaption1.Location = new Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new Size(339, 28);
            this.qRibbonCaption1.TabIndex = 19;
            this.qRibbonCaption1.Text = "Modifier le mode de paiement";
            // qToolBar1
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanFloat = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new Point(-1, 28);
            this.qToolBar1.MinimumSize = new Size(117, 29);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new Guid("0a2fe776-cae9-49d1-aefd-0ad3af4055c7");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new Size(176, 30);
            this.qToolBar1.TabIndex = 20;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "qToolBar1";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new QMenuItem[] { this.qitmFermer, this.qitmSelectionner });
            // qitmFermer
            this.qitmFermer.Icon = (Icon)resources.GetObject("qitmFermer.Icon");
            this.qitmFermer.Title = "Fermer";
            this.qitmFermer.MenuItemActivated += new QMenuEventHandler(this.qitmFermer_MenuItemActivated);
            // qitmSelectionner
            this.qitmSelectionner.Icon = (Icon)resources.GetObject("qitmSelectionner.Icon");
            this.qitmSelectionner.Title = "Sélectionner";
            this.qitmSelectionner.ToolTip = "";
            this.qitmSelectionner.MenuItemActivated += new QMenuEventHandler(this.qitmSelectionner_MenuItemActivated);
            // dgvModePaiement
            this.dgvModePaiement.AllowUserToAddRows = false;
            this.dgvModePaiement.AllowUserToDeleteRows = false;
            this.dgvModePaiement.AllowUserToResizeRows = false;
            styleAlternance.BackColor = SystemColors.GradientInactiveCaption;
            this.dgvModePaiement.AlternatingRowsDefaultCellStyle = styleAlternance;
            this.dgvModePaiement.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvModePaiement.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvModePaiement.BorderStyle = BorderStyle.None;
            this.dgvModePaiement.CellBorderStyle = DataGridViewCellBorderStyle.None;
            styleEntetes.Alignment = DataGridViewContentAlignment.MiddleLeft;
            styleEntetes.BackColor = Color.FromArgb(22, 165, 220);
            styleEntetes.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            styleEntetes.ForeColor = SystemColors.Window;
            styleEntetes.SelectionBackColor = SystemColors.Highlight;
            styleEntetes.SelectionForeColor = SystemColors.HighlightText;
            styleEntetes.WrapMode = DataGridViewTriState.False;
            this.dgvModePaiement.ColumnHeadersDefaultCellStyle = styleEntetes;
            this.dgvModePaiement.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvModePaiement.Columns.AddRange(new DataGridViewColumn[] { this.ColModePmt });
            styleCellules.Alignment = DataGridViewContentAlignment.MiddleLeft;
            styleCellules.BackColor = SystemColors.Window;
            styleCellules.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            styleCellules.ForeColor = SystemColors.ControlText;
            styleCellules.SelectionBackColor = SystemColors.Control;
            styleCellules.SelectionForeColor = SystemColors.ControlText;
            styleCellules.WrapMode = DataGridViewTriState.False;
            this.dgvModePaiement.DefaultCellStyle = styleCellules;
            this.dgvModePaiement.EnableHeadersVisualStyles = false;
            this.dgvModePaiement.GridColor = SystemColors.ButtonHighlight;
            this.dgvModePaiement.Location = new Point(26, 87);
            this.dgvModePaiement.MultiSelect = false;
            this.dgvModePaiement.Name = "dgvModePaiement";
            this.dgvModePaiement.ReadOnly = true;
            this.dgvModePaiement.RowHeadersVisible = false;
            this.dgvModePaiement.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvModePaiement.Size = new Size(279, 143);
            this.dgvModePaiement.TabIndex = 0;
            this.dgvModePaiement.TabStop = false;
            this.dgvModePaiement.VirtualMode = true;
            this.dgvModePaiement.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dgvModePaiement_CellMouseDoubleClick);
            this.dgvModePaiement.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvModePaiement_CellValueNeeded);
            this.dgvModePaiement.KeyDown += new KeyEventHandler(this.dgvModePaiement_KeyDown);
            // ColModePmt
            this.ColModePmt.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColModePmt.HeaderText = "Mode de paiement";
            this.ColModePmt.Name = "ColModePmt";
            this.ColModePmt.ReadOnly = true;
            // frmTransaction2ModifierModePmt
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(339, 247);
            this.Controls.Add(this.dgvModePaiement);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "frmTransaction2ModifierModePmt";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Modifier le mode de paiement";
            ((ISupportInitialize)this.qRibbonCaption1).EndInit();
            ((ISupportInitialize)this.dgvModePaiement).EndInit();
            this.ResumeLayout(false);
        }
    }
}
