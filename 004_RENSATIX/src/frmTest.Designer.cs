// Bloc Designer de frmTest (manquant) : le contrôle que le code utilise.
namespace RENSATIX
{
    partial class frmTest
    {
        private DevExpress.XtraRichEdit.RichEditControl richEditControl1;

        private void InitializeComponent()
        {
            richEditControl1 = new DevExpress.XtraRichEdit.RichEditControl();
            SuspendLayout();
            richEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            richEditControl1.Name = "richEditControl1";
            ClientSize = new System.Drawing.Size(800, 600);
            Controls.Add(richEditControl1);
            Name = "frmTest";
            Text = "frmTest";
            ResumeLayout(false);
        }
    }
}
