using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmLivraisonNonSortiOuvrirTransactionOuLivraison
    {
        private Label lblMessage;
        private Button btnTransaction, btnLivraison, btnAnnuler;

        private void InitializeComponent()
        {
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(330, 30), Name = "lblMessage", Text = "Quel document voulez-vous ouvrir ?" };
            btnTransaction = new Button { Location = new Point(12, 50), Size = new Size(106, 25), Name = "btnTransaction", Text = "Transaction" };
            btnLivraison = new Button { Location = new Point(124, 50), Size = new Size(106, 25), Name = "btnLivraison", Text = "Livraison" };
            btnAnnuler = new Button { Location = new Point(236, 50), Size = new Size(106, 25), Name = "btnAnnuler", Text = "Annuler" };
            btnTransaction.Click += btnTransaction_Click;
            btnLivraison.Click += btnLivraison_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            ClientSize = new Size(354, 87);
            Controls.AddRange(new Control[] { lblMessage, btnTransaction, btnLivraison, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmLivraisonNonSortiOuvrirTransactionOuLivraison";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Ouvrir";
        }
    }
}
