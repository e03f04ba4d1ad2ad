namespace RENSATIX
{
    partial class frmControleRensatixImp
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmControleRensatixImp));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qitmAnnuler = new Qios.DevSuite.Components.QButton();
            this.btnGenererStatistiquesIntegrales = new Qios.DevSuite.Components.QButton();
            this.btnGenererFacturationAnnuelle = new Qios.DevSuite.Components.QButton();
            this.btnMsgHelpIntegrale = new System.Windows.Forms.Button();
            this.btnMsgHelpFacturationAnnuelle = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(350, 28);
            this.qRibbonCaption1.TabIndex = 43;
            this.qRibbonCaption1.Text = "Statistiques";
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Image = null;
            this.qitmAnnuler.Location = new System.Drawing.Point(134, 126);
            this.qitmAnnuler.Name = "qitmAnnuler";
            this.qitmAnnuler.Size = new System.Drawing.Size(75, 23);
            this.qitmAnnuler.TabIndex = 45;
            this.qitmAnnuler.TabStop = false;
            this.qitmAnnuler.Text = "Annuler";
            this.qitmAnnuler.Click += new System.EventHandler(this.qitmAnnuler_Click);
            // 
            // btnGenererStatistiquesIntegrales
            // 
            this.btnGenererStatistiquesIntegrales.Image = null;
            this.btnGenererStatistiquesIntegrales.Location = new System.Drawing.Point(12, 46);
            this.btnGenererStatistiquesIntegrales.Name = "btnGenererStatistiquesIntegrales";
            this.btnGenererStatistiquesIntegrales.Size = new System.Drawing.Size(304, 23);
            this.btnGenererStatistiquesIntegrales.TabIndex = 46;
            this.btnGenererStatistiquesIntegrales.Text = "Générer les statistiques intégrales";
            this.btnGenererStatistiquesIntegrales.Click += new System.EventHandler(this.btnGenererStatistiquesIntegrales_Click);
            // 
            // btnGenererFacturationAnnuelle
            // 
            this.btnGenererFacturationAnnuelle.Image = null;
            this.btnGenererFacturationAnnuelle.Location = new System.Drawing.Point(12, 75);
            this.btnGenererFacturationAnnuelle.Name = "btnGenererFacturationAnnuelle";
            this.btnGenererFacturationAnnuelle.Size = new System.Drawing.Size(304, 23);
            this.btnGenererFacturationAnnuelle.TabIndex = 47;
            this.btnGenererFacturationAnnuelle.Text = "Générer les statistiques pour la facturation annuelle";
            this.btnGenererFacturationAnnuelle.Click += new System.EventHandler(this.btnGenererFacturationAnnuelle_Click);
            // 
            // btnMsgHelpIntegrale
            // 
            this.btnMsgHelpIntegrale.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMsgHelpIntegrale.FlatAppearance.BorderSize = 0;
            this.btnMsgHelpIntegrale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMsgHelpIntegrale.Image = global::RENSATIX.Properties.Resources.help16x16;
            this.btnMsgHelpIntegrale.Location = new System.Drawing.Point(322, 46);
            this.btnMsgHelpIntegrale.Name = "btnMsgHelpIntegrale";
            this.btnMsgHelpIntegrale.Size = new System.Drawing.Size(23, 23);
            this.btnMsgHelpIntegrale.TabIndex = 48;
            this.btnMsgHelpIntegrale.TabStop = false;
            this.btnMsgHelpIntegrale.UseVisualStyleBackColor = true;
            this.btnMsgHelpIntegrale.Click += new System.EventHandler(this.btnMsgHelpIntegrale_Click);
            // 
            // btnMsgHelpFacturationAnnuelle
            // 
            this.btnMsgHelpFacturationAnnuelle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMsgHelpFacturationAnnuelle.FlatAppearance.BorderSize = 0;
            this.btnMsgHelpFacturationAnnuelle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMsgHelpFacturationAnnuelle.Image = global::RENSATIX.Properties.Resources.help16x16;
            this.btnMsgHelpFacturationAnnuelle.Location = new System.Drawing.Point(322, 75);
            this.btnMsgHelpFacturationAnnuelle.Name = "btnMsgHelpFacturationAnnuelle";
            this.btnMsgHelpFacturationAnnuelle.Size = new System.Drawing.Size(23, 23);
            this.btnMsgHelpFacturationAnnuelle.TabIndex = 49;
            this.btnMsgHelpFacturationAnnuelle.TabStop = false;
            this.btnMsgHelpFacturationAnnuelle.UseVisualStyleBackColor = true;
            this.btnMsgHelpFacturationAnnuelle.Click += new System.EventHandler(this.btnMsgHelpFacturationAnnuelle_Click);
            // 
            // frmControleRensatixImp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 161);
            this.Controls.Add(this.btnMsgHelpFacturationAnnuelle);
            this.Controls.Add(this.btnMsgHelpIntegrale);
            this.Controls.Add(this.btnGenererFacturationAnnuelle);
            this.Controls.Add(this.btnGenererStatistiquesIntegrales);
            this.Controls.Add(this.qitmAnnuler);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmControleRensatixImp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Statistiques";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QButton qitmAnnuler;
        private Qios.DevSuite.Components.QButton btnGenererStatistiquesIntegrales;
        private Qios.DevSuite.Components.QButton btnGenererFacturationAnnuelle;
        private System.Windows.Forms.Button btnMsgHelpIntegrale;
        private System.Windows.Forms.Button btnMsgHelpFacturationAnnuelle;
    }
}
