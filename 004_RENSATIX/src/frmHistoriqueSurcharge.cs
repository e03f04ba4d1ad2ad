/*
 * Shows a read-only dialog with the purchase surcharge history for one supplier and one category.
 * The constructor builds the controls, switches the captions to English when Langue reports
 * English, fills the two labels and then calls Chargement. Chargement gets the history entries
 * through the singleton's GetProvisionTransport and adds one grid row per entry. An entry with no
 * end date is shown as active and tinted green. The Close toolbar item closes the form.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    public class frmHistoriqueSurcharge : QRibbonForm
    {
        #region " Champs "

        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmFermer;
        private Label lblFournisseur;
        private Label lblCategorie;
        private CustomCtrl.CustomDataGridView dgvHistorique;
        private DataGridViewTextBoxColumn ColSurcharge;
        private DataGridViewTextBoxColumn ColDateDebut;
        private DataGridViewTextBoxColumn ColDateFin;
        private IContainer components = null;
     
        #endregion

        #region " Constructeur "

        public frmHistoriqueSurcharge(int idFournisseur, string nomFournisseur, int idCategorie, string descriptionCategorie)
        {
            // Must run first: the English captions, the labels and Chargement all write to
            // controls that only exist after this call.
            InitializeComponent();

            if (Langue.IsAnglais())
            {
                Text = "Purchase surcharge history";
                qRibbonCaption1.Text = "Purchase surcharge history";
                qitmFermer.Title = "Close";

                ColSurcharge.HeaderText = "Purchase surcharge";
                ColDateDebut.HeaderText = "Start date";
                ColDateFin.HeaderText = "End date";
            }

            var txtFourn = Langue.IsAnglais() ? "Supplier : " : "Fournisseur : ";
            var txtCat   = Langue.IsAnglais() ? "Category : " : "Catégorie : ";
            lblFournisseur.Text = txtFourn + nomFournisseur;
            lblCategorie.Text   = txtCat   + descriptionCategorie;

            Chargement(idFournisseur, idCategorie);
        }

        #endregion

        #region " Méthodes privées "

        private void Chargement(int idFournisseur, int idCategorie)
        {
            // Clearing first keeps a repeated call from adding duplicate rows.
            dgvHistorique.Rows.Clear();

            var lst = Singleton.GetInstance.GetDatabase.GetProvisionTransport
                       .GetLstDetailHistorique(idFournisseur, idCategorie);

            string txtActif = Langue.IsAnglais() ? "Active" : "Actif";

            foreach (var detail in lst)
            {
                int idx = dgvHistorique.Rows.Add();
                // "P2" treats the value as a fraction: 0.125 is shown as 12.50 %, in the current
                // culture's format.
                dgvHistorique.Rows[idx].Cells["ColSurcharge"].Value = detail.SurchargeAchat.ToString("P2");
                dgvHistorique.Rows[idx].Cells["ColDateDebut"].Value = detail.DateDebut.ToShortDateString();
                // A null DateFin marks the current entry, so the localized "Active" text is shown
                // instead of a date.
                dgvHistorique.Rows[idx].Cells["ColDateFin"].Value =
                    detail.DateFin.HasValue ? detail.DateFin.Value.ToShortDateString() : txtActif;

                // Surlignage vert pour l'entrée active
                if (!detail.DateFin.HasValue)
                {
                    // The row's own style takes precedence over the alternating-row colour. The
                    // darker selection colour keeps an active row green when it is selected.
                    dgvHistorique.Rows[idx].DefaultCellStyle.BackColor =
                        System.Drawing.Color.FromArgb(220, 240, 220);
                    dgvHistorique.Rows[idx].DefaultCellStyle.SelectionBackColor =
                        System.Drawing.Color.FromArgb(180, 220, 180);
                }
            }

            // Leaves no row highlighted after filling.
            dgvHistorique.ClearSelection();
        }

        #endregion

        #region " Contrôles "

        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        #endregion

        #region " Code généré par le Concepteur Windows Form "

        protected override void Dispose(bool disposing)
        {
            // components owns the Close tool item, so it is disposed with the form.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column Name values set here must match the strings Chargement uses to look up cells.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(frmHistoriqueSurcharge));
            DataGridViewCellStyle dgvCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dgvCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dgvCellStyle3 = new DataGridViewCellStyle();
            qRibbonCaption1 = new QRibbonCaption();
            qToolBar1       = new QToolBar();
            qitmFermer      = new QToolItem(components);
            lblFournisseur  = new System.Windows.Forms.Label();
            lblCategorie    = new System.Windows.Forms.Label();
            dgvHistorique   = new CustomCtrl.CustomDataGridView();
            ColSurcharge    = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColDateDebut    = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ColDateFin      = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvHistorique).BeginInit();
            SuspendLayout();

            // ── Titre QRibbonCaption ──────────────────────────────────────────
            qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new System.Drawing.Size(560, 28);
            qRibbonCaption1.TabIndex = 0;
            qRibbonCaption1.TabStop = false;
            qRibbonCaption1.Text = "Historique de surcharge d'achat";

            // ── Barre d'outils ────────────────────────────────────────────────
            qToolBar1.Configuration.CanClose     = false;
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.Configuration.CanMove      = false;
            qToolBar1.Location = new System.Drawing.Point(0, 28);
            qToolBar1.Name = "qToolBar1";
            qToolBar1.PersistGuid = new System.Guid("9a11cb21-1e3f-4d81-bc22-0f2e35a1224d");
            qToolBar1.RequestedPosition = 2;
            qToolBar1.RowIndex = 0;
            qToolBar1.Size = new System.Drawing.Size(87, 30);
            qToolBar1.TabIndex = 1;
            qToolBar1.TabStop = false;
            qToolBar1.ToolItems.AddRange(new QMenuItem[] { qitmFermer });

            // ── Bouton Fermer ─────────────────────────────────────────────────
            qitmFermer.Icon  = (Icon)resources.GetObject("qitmFermer.Icon");
            qitmFermer.Title = "Fermer";
            qitmFermer.MenuItemActivated += qitmFermer_MenuItemActivated;

            // ── Label Fournisseur ─────────────────────────────────────────────
            lblFournisseur.Font     = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            lblFournisseur.Location = new System.Drawing.Point(12, 68);
            lblFournisseur.Name     = "lblFournisseur";
            lblFournisseur.Size     = new System.Drawing.Size(536, 18);
            lblFournisseur.TabIndex = 2;

            // ── Label Catégorie ───────────────────────────────────────────────
            lblCategorie.Font     = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            lblCategorie.Location = new System.Drawing.Point(12, 88);
            lblCategorie.Name     = "lblCategorie";
            lblCategorie.Size     = new System.Drawing.Size(536, 18);
            lblCategorie.TabIndex = 3;

            // ── DataGridView ──────────────────────────────────────────────────
            dgvHistorique.AllowUserToAddRows      = false;
            dgvHistorique.AllowUserToDeleteRows   = false;
            dgvHistorique.AllowUserToResizeRows   = false;
            dgvCellStyle1.BackColor               = System.Drawing.SystemColors.GradientInactiveCaption;
            dgvHistorique.AlternatingRowsDefaultCellStyle = dgvCellStyle1;
            dgvHistorique.Anchor                  = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            dgvHistorique.AutoSizeRowsMode        = DataGridViewAutoSizeRowsMode.AllCells;
            dgvHistorique.BackgroundColor         = System.Drawing.SystemColors.ButtonHighlight;
            dgvHistorique.BorderStyle             = System.Windows.Forms.BorderStyle.None;
            dgvHistorique.CellBorderStyle         = DataGridViewCellBorderStyle.None;
            dgvCellStyle2.BackColor               = System.Drawing.Color.FromArgb(22, 165, 220);
            dgvCellStyle2.Font                    = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dgvCellStyle2.ForeColor               = System.Drawing.SystemColors.Window;
            dgvCellStyle2.WrapMode                = DataGridViewTriState.False;
            dgvHistorique.ColumnHeadersDefaultCellStyle = dgvCellStyle2;
            dgvHistorique.ColumnHeadersHeightSizeMode   = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvHistorique.Columns.AddRange(new DataGridViewColumn[] { ColSurcharge, ColDateDebut, ColDateFin });
            dgvCellStyle3.Alignment               = DataGridViewContentAlignment.MiddleLeft;
            dgvCellStyle3.BackColor               = System.Drawing.SystemColors.Window;
            dgvCellStyle3.Font                    = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dgvCellStyle3.ForeColor               = System.Drawing.SystemColors.ControlText;
            dgvCellStyle3.SelectionBackColor      = System.Drawing.SystemColors.Control;
            dgvCellStyle3.SelectionForeColor      = System.Drawing.SystemColors.ControlText;
            dgvCellStyle3.WrapMode                = DataGridViewTriState.False;
            dgvHistorique.DefaultCellStyle        = dgvCellStyle3;
            dgvHistorique.EnableHeadersVisualStyles = false;
            dgvHistorique.GridColor               = System.Drawing.SystemColors.ButtonHighlight;
            dgvHistorique.Location                = new System.Drawing.Point(12, 112);
            dgvHistorique.MultiSelect             = false;
            dgvHistorique.Name                    = "dgvHistorique";
            dgvHistorique.ReadOnly                = true;
            dgvHistorique.RowHeadersVisible       = false;
            dgvHistorique.SelectionMode           = DataGridViewSelectionMode.FullRowSelect;
            dgvHistorique.Size                    = new System.Drawing.Size(536, 340);
            dgvHistorique.TabIndex                = 4;
            dgvHistorique.TabStop                 = false;

            // ── Colonnes ──────────────────────────────────────────────────────
            ColSurcharge.HeaderText  = "Surcharge d'achat";
            ColSurcharge.Name        = "ColSurcharge";
            ColSurcharge.ReadOnly    = true;
            ColSurcharge.SortMode    = DataGridViewColumnSortMode.NotSortable;
            ColSurcharge.Width       = 150;

            ColDateDebut.HeaderText  = "Date de début";
            ColDateDebut.Name        = "ColDateDebut";
            ColDateDebut.ReadOnly    = true;
            ColDateDebut.SortMode    = DataGridViewColumnSortMode.NotSortable;
            ColDateDebut.Width       = 150;

            ColDateFin.AutoSizeMode  = DataGridViewAutoSizeColumnMode.Fill;
            ColDateFin.HeaderText    = "Date de fin";
            ColDateFin.Name          = "ColDateFin";
            ColDateFin.ReadOnly      = true;
            ColDateFin.SortMode      = DataGridViewColumnSortMode.NotSortable;

            // ── Formulaire ────────────────────────────────────────────────────
            AutoScaleDimensions     = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode           = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize              = new System.Drawing.Size(560, 464);
            Controls.Add(dgvHistorique);
            Controls.Add(lblCategorie);
            Controls.Add(lblFournisseur);
            Controls.Add(qRibbonCaption1);
            Controls.Add(qToolBar1);
            Font                    = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            Icon                    = (Icon)resources.GetObject("$this.Icon");
            MinimumSize             = new System.Drawing.Size(420, 320);
            Name                    = "frmHistoriqueSurcharge";
            StartPosition           = System.Windows.Forms.FormStartPosition.CenterParent;
            Text                    = "Historique de surcharge d'achat";
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvHistorique).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
