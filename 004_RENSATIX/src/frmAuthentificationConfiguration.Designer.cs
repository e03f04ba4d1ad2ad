namespace RENSATIX
{
    partial class frmAuthentificationConfiguration
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblServeur = new System.Windows.Forms.Label();
            this.txtServeur = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lblFichier = new System.Windows.Forms.Label();
            this.txtFichier = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblServeur.Location = new System.Drawing.Point(12, 15);
            this.lblServeur.Size = new System.Drawing.Size(100, 20);
            this.lblServeur.Text = "Serveur";
            this.txtServeur.Location = new System.Drawing.Point(118, 12);
            this.txtServeur.ReadOnly = true;
            this.txtServeur.Size = new System.Drawing.Size(254, 20);
            this.lblPort.Location = new System.Drawing.Point(12, 41);
            this.lblPort.Size = new System.Drawing.Size(100, 20);
            this.lblPort.Text = "Port";
            this.txtPort.Location = new System.Drawing.Point(118, 38);
            this.txtPort.ReadOnly = true;
            this.txtPort.Size = new System.Drawing.Size(254, 20);
            this.lblFichier.Location = new System.Drawing.Point(12, 67);
            this.lblFichier.Size = new System.Drawing.Size(100, 20);
            this.lblFichier.Text = "Configuration";
            this.txtFichier.Location = new System.Drawing.Point(118, 64);
            this.txtFichier.ReadOnly = true;
            this.txtFichier.Size = new System.Drawing.Size(254, 20);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(297, 95);
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = "OK";
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(384, 132);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblServeur, this.txtServeur, this.lblPort, this.txtPort, this.lblFichier, this.txtFichier, this.btnOK });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAuthentificationConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblServeur;
        private System.Windows.Forms.TextBox txtServeur;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lblFichier;
        private System.Windows.Forms.TextBox txtFichier;
        private System.Windows.Forms.Button btnOK;
    }
}
