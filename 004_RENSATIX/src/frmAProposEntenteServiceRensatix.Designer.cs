namespace RENSATIX
{
    partial class frmAProposEntenteServiceRensatix
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAProposEntenteServiceRensatix));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.okButton = new Qios.DevSuite.Components.QButton();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.btnAutoriser = new Qios.DevSuite.Components.QButton();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(933, 28);
            this.qRibbonCaption1.TabIndex = 2;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Entente de service";
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.Cursor = System.Windows.Forms.Cursors.Default;
            this.richTextBox1.Location = new System.Drawing.Point(12, 55);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(909, 530);
            this.richTextBox1.TabIndex = 3;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = "";
            // 
            // okButton
            // 
            this.okButton.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.okButton.Image = null;
            this.okButton.Location = new System.Drawing.Point(834, 676);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(87, 27);
            this.okButton.TabIndex = 25;
            this.okButton.Text = "&OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // richTextBox2
            // 
            this.richTextBox2.Location = new System.Drawing.Point(12, 604);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.ReadOnly = true;
            this.richTextBox2.Size = new System.Drawing.Size(450, 99);
            this.richTextBox2.TabIndex = 26;
            this.richTextBox2.Text = "";
            // 
            // btnAutoriser
            // 
            this.btnAutoriser.ColorScheme.ButtonBorder.SetColor("Default", System.Drawing.SystemColors.ControlDarkDark, false);
            this.btnAutoriser.Image = null;
            this.btnAutoriser.Location = new System.Drawing.Point(741, 676);
            this.btnAutoriser.Name = "btnAutoriser";
            this.btnAutoriser.Size = new System.Drawing.Size(87, 27);
            this.btnAutoriser.TabIndex = 27;
            this.btnAutoriser.Text = "Autoriser";
            this.btnAutoriser.Visible = false;
            this.btnAutoriser.Click += new System.EventHandler(this.btnAutoriser_Click);
            // 
            // frmAProposEntenteServiceRensatix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 715);
            this.Controls.Add(this.btnAutoriser);
            this.Controls.Add(this.richTextBox2);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAProposEntenteServiceRensatix";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Entente de service";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private Qios.DevSuite.Components.QButton okButton;
        private System.Windows.Forms.RichTextBox richTextBox2;
        private Qios.DevSuite.Components.QButton btnAutoriser;
    }
}
