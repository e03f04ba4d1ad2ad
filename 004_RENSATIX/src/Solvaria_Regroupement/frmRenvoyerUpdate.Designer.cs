namespace RENSATIX.Solvaria_Regroupement
{
    partial class frmRenvoyerUpdate
    {
        private System.ComponentModel.IContainer components = null;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label lblInfo;
        public System.Windows.Forms.ProgressBar pbQuantite;
        public System.Windows.Forms.Label lblquantite;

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
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pbQuantite = new System.Windows.Forms.ProgressBar();
            this.lblquantite = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(728, 23);
            this.qRibbonCaption1.TabIndex = 3;
            this.qRibbonCaption1.Text = " ";
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(12, 26);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(704, 43);
            this.lblInfo.TabIndex = 280;
            // 
            // pbQuantite
            // 
            this.pbQuantite.Location = new System.Drawing.Point(21, 79);
            this.pbQuantite.Name = "pbQuantite";
            this.pbQuantite.Size = new System.Drawing.Size(686, 31);
            this.pbQuantite.TabIndex = 281;
            // 
            // lblquantite
            // 
            this.lblquantite.AutoSize = true;
            this.lblquantite.Location = new System.Drawing.Point(27, 80);
            this.lblquantite.Name = "lblquantite";
            this.lblquantite.Size = new System.Drawing.Size(0, 15);
            this.lblquantite.TabIndex = 282;
            // 
            // frmRenvoyerUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(728, 135);
            this.ControlBox = false;
            this.Controls.Add(this.lblquantite);
            this.Controls.Add(this.pbQuantite);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRenvoyerUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " ";
            this.Shown += new System.EventHandler(this.frmRenvoyerUpdate_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
