namespace ControlesRensatix
{
    partial class ChoixDateNullable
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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChoixDate));
            this.txtDate = new System.Windows.Forms.TextBox();
            this.btnCalendrier = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnCalendrier)).BeginInit();
            this.SuspendLayout();
            // 
            // txtDate
            // 
            this.txtDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.txtDate.Location = new System.Drawing.Point(0, 0);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(128, 20);
            this.txtDate.TabIndex = 0;
            this.txtDate.Enter += new System.EventHandler(this.txtDate_Enter);
            this.txtDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDate_KeyDown);
            this.txtDate.Validating += new System.ComponentModel.CancelEventHandler(this.txtDate_Validating);
            this.txtDate.Validated += new System.EventHandler(this.txtDate_Validated);
            // 
            // btnCalendrier
            // 
            this.btnCalendrier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCalendrier.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCalendrier.Image = ((System.Drawing.Image)(resources.GetObject("btnCalendrier.Image")));
            this.btnCalendrier.Location = new System.Drawing.Point(130, 2);
            this.btnCalendrier.Name = "btnCalendrier";
            this.btnCalendrier.Size = new System.Drawing.Size(16, 16);
            this.btnCalendrier.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnCalendrier.TabIndex = 1;
            this.btnCalendrier.TabStop = false;
            this.btnCalendrier.Click += new System.EventHandler(this.btnCalendrier_Click);
            // 
            // ChoixDate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCalendrier);
            this.Controls.Add(this.txtDate);
            this.MinimumSize = new System.Drawing.Size(20, 20);
            this.Name = "ChoixDate";
            this.Size = new System.Drawing.Size(150, 20);
            this.Load += new System.EventHandler(this.ChoixDate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnCalendrier)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox btnCalendrier;
        public System.Windows.Forms.TextBox txtDate;
    }
}
