namespace ShopifySync
{
    partial class frmMsgErreurNonGerer
    {
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnOk;

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(400, 80);
            this.lblMessage.Text = "Une erreur non gérée est survenue. Le détail est enregistré dans le fichier onlinestore.surf du dossier temporaire.\n\nAn unhandled error occurred. The details are saved in the onlinestore.surf file of the temporary folder.";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(337, 100);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.Text = "OK";
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(424, 137);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMsgErreurNonGerer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Erreur";
            this.ResumeLayout(false);
        }
    }
}
