using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmMsgRenverserFacture
    {
        private Label lblMessage;
        private Button btnRenverser, btnRenverserEtCopier, btnAnnuler;

        private void InitializeComponent()
        {
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(430, 50), Name = "lblMessage" };
            btnRenverser = new Button { Location = new Point(112, 70), Size = new Size(100, 25), Name = "btnRenverser", Text = "Renverser" };
            btnRenverserEtCopier = new Button { Location = new Point(218, 70), Size = new Size(130, 25), Name = "btnRenverserEtCopier", Text = "Renverser et copier" };
            btnAnnuler = new Button { Location = new Point(354, 70), Size = new Size(88, 25), Name = "btnAnnuler", Text = "Annuler" };
            btnRenverser.Click += btnRenverser_Click;
            btnRenverserEtCopier.Click += btnRenverserEtCopier_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            ClientSize = new Size(454, 107);
            Controls.AddRange(new Control[] { lblMessage, btnRenverser, btnRenverserEtCopier, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmMsgRenverserFacture";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Renverser la facture";
        }
    }
}
