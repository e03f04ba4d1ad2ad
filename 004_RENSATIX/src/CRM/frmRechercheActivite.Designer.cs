using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace RENSATIX.CRM
{
    public class frmRechercheActivite : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private List<Activite> lstActivites;
        private int idClient;
        private bool maskClient;

        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmSelectionner;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private CustomCtrl.CustomDataGridView dgvActivites;

        #region Reconnaissance de l'activité des contrôles
        private System.Threading.Timer timer = null;
        private static int VALIDATION_DELAY = 500; // 500 millisecond delay
        #endregion

        #region Construction , chargement et resize du formulaire
        /// <summary>
        /// Initializes the component.
        /// </summary>
        public frmRechercheActivite(int idclient,bool mask)
        {
            this.idClient = idclient;
            this.maskClient = mask;

            InitializeComponent();
            this.ChargerTraduction();
            this.Chargement();
        }

        private void ChargerTraduction()
        {
        }

        private void Chargement()
        {
            EvenementControle evt = new EvenementControle(this);
            evt.ActiverEntree(new Control[] { this.txtActiviteId, this.txtTransaction, this.txtDetail, this.txtClient, this.txtUsager });

            txtActiviteId.TextChanged += TextChangedEvent;
            txtTransaction.TextChanged += TextChangedEvent;
            txtDetail.TextChanged += TextChangedEvent;
            txtClient.TextChanged += TextChangedEvent;
            txtUsager.TextChanged += TextChangedEvent;

            if (maskClient)
            {
                txtClient.Enabled  = false;
            }
        }
        #endregion

        #region Fonctions

        private void RemplirTbl(bool loadFromDB)
        {
            this.Cursor = Cursors.AppStarting;

            this.dgvActivites.Rows.Clear();

            if(lstActivites != null && lstActivites.Count > 0) this.dgvActivites.Rows.Add(lstActivites.Count);

            this.dgvActivites.ClearSelection();

            this.Cursor = Cursors.Default;

        }


        private void TimerElapsed(Object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        private void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        private void CheckSyntaxAndReport()
        {
            if (this.IsDisposed || this.Disposing || !this.IsHandleCreated) return;
            this.Invoke(new Action(() =>
            {
                RemplirTbl(true);
            }));
        }

        #endregion

        #region Evenements

        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control txt = sender as Control;

            if (!txt.ContainsFocus) return;
   
            DisposeTimer();

            timer = new System.Threading.Timer(new System.Threading.TimerCallback(TimerElapsed), null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }
     
        #endregion

        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {

            txtUsager.ResetText();
            txtClient.ResetText();
            txtDetail.ResetText();
            txtTransaction.ResetText();
            txtActiviteId.ResetText();
        }


        #region Eléments générés par Windows Form Designer
        private  System.Windows.Forms.TextBox txtActiviteId;
        private System.Windows.Forms.TextBox txtTransaction;
        private  System.Windows.Forms.TextBox txtClient;
        private  System.Windows.Forms.TextBox txtDetail;
        private  System.Windows.Forms.TextBox txtUsager;
        private System.Windows.Forms.DataGridViewTextBoxColumn colidActivite;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRefTransaction;
        private System.Windows.Forms.DataGridViewTextBoxColumn colidClient;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetail;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNomUsager;

        public Activite ActiviteSelectionne { get; set; }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyez les ressources uniques.
        /// </summary>
        /// <param name="disposing">Valeur true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeTimer();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode nécessaire pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheActivite));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSelectionner = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.dgvActivites = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.txtActiviteId = new System.Windows.Forms.TextBox();
            this.txtTransaction = new System.Windows.Forms.TextBox();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.txtDetail = new System.Windows.Forms.TextBox();
            this.txtUsager = new System.Windows.Forms.TextBox();
            this.colidActivite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRefTransaction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colidClient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNomUsager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActivites)).BeginInit();
            this.SuspendLayout();
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 24);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(264, 30);
            this.qToolBar1.TabIndex = 42;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmSelectionner});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = "Vider écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmSelectionner
            // 
            this.qitmSelectionner.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSelectionner.Icon")));
            this.qitmSelectionner.Title = "Sélectionner";
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(894, 28);
            this.qRibbonCaption1.TabIndex = 43;
            this.qRibbonCaption1.Text = "Recherche des activités";
            // 
            // dgvActivites
            // 
            this.dgvActivites.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvActivites.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvActivites.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvActivites.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvActivites.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvActivites.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvActivites.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvActivites.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvActivites.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvActivites.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colidActivite,
            this.colRefTransaction,
            this.colidClient,
            this.colDetail,
            this.colNomUsager});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvActivites.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvActivites.EnableHeadersVisualStyles = false;
            this.dgvActivites.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvActivites.Location = new System.Drawing.Point(12, 87);
            this.dgvActivites.MultiSelect = false;
            this.dgvActivites.Name = "dgvActivites";
            this.dgvActivites.RowHeadersVisible = false;
            this.dgvActivites.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvActivites.Size = new System.Drawing.Size(870, 595);
            this.dgvActivites.TabIndex = 0;
            this.dgvActivites.TabStop = false;
            this.dgvActivites.VirtualMode = true;
            // 
            // txtActiviteId
            // 
            this.txtActiviteId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtActiviteId.Location = new System.Drawing.Point(12, 60);
            this.txtActiviteId.Name = "txtActiviteId";
            this.txtActiviteId.Size = new System.Drawing.Size(79, 21);
            this.txtActiviteId.TabIndex = 44;
            // 
            // txtTransaction
            // 
            this.txtTransaction.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTransaction.Location = new System.Drawing.Point(97, 60);
            this.txtTransaction.Name = "txtTransaction";
            this.txtTransaction.Size = new System.Drawing.Size(84, 21);
            this.txtTransaction.TabIndex = 45;
            // 
            // txtClient
            // 
            this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Location = new System.Drawing.Point(187, 60);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(202, 21);
            this.txtClient.TabIndex = 46;
            // 
            // txtDetail
            // 
            this.txtDetail.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDetail.Location = new System.Drawing.Point(395, 60);
            this.txtDetail.Name = "txtDetail";
            this.txtDetail.Size = new System.Drawing.Size(308, 21);
            this.txtDetail.TabIndex = 47;
            // 
            // txtUsager
            // 
            this.txtUsager.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUsager.Location = new System.Drawing.Point(709, 60);
            this.txtUsager.Name = "txtUsager";
            this.txtUsager.Size = new System.Drawing.Size(173, 21);
            this.txtUsager.TabIndex = 48;
            // 
            // colidActivite
            // 
            this.colidActivite.HeaderText = "Activité";
            this.colidActivite.Name = "colidActivite";
            this.colidActivite.ReadOnly = true;
            this.colidActivite.Width = 80;
            // 
            // colRefTransaction
            // 
            this.colRefTransaction.HeaderText = "Transaction";
            this.colRefTransaction.Name = "colRefTransaction";
            this.colRefTransaction.ReadOnly = true;
            this.colRefTransaction.Width = 90;
            // 
            // colidClient
            // 
            this.colidClient.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colidClient.FillWeight = 30F;
            this.colidClient.HeaderText = "Client";
            this.colidClient.Name = "colidClient";
            this.colidClient.ReadOnly = true;
            // 
            // colDetail
            // 
            this.colDetail.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDetail.FillWeight = 45F;
            this.colDetail.HeaderText = "Détails";
            this.colDetail.Name = "colDetail";
            this.colDetail.ReadOnly = true;
            // 
            // colNomUsager
            // 
            this.colNomUsager.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colNomUsager.FillWeight = 25F;
            this.colNomUsager.HeaderText = "Usager";
            this.colNomUsager.Name = "colNomUsager";
            this.colNomUsager.ReadOnly = true;
            // 
            // frmRechercheActivite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 694);
            this.Controls.Add(this.txtUsager);
            this.Controls.Add(this.txtDetail);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.txtTransaction);
            this.Controls.Add(this.txtActiviteId);
            this.Controls.Add(this.dgvActivites);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmRechercheActivite";
            this.Text = "Recherche des activités";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActivites)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
    }
}
