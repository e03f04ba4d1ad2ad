using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmBoiteMessage2
    {
        private Label lblMessage, lblQuantite, lblSuccursale, lblCommentaire;
        private TextBox txtQuantite, txtCommentaire;
        private ComboBox cmbSuccursale;
        private Button btnCrediter, btnNePasCrediter, btnAnnuler;

        private void InitializeComponent()
        {
            lblMessage = new Label { Location = new Point(12, 12), Size = new Size(430, 45), Name = "lblMessage" };
            lblQuantite = new Label { Location = new Point(12, 66), Size = new Size(100, 20), Name = "lblQuantite", Text = "Quantité" };
            txtQuantite = new TextBox { Location = new Point(118, 63), Size = new Size(100, 21), Name = "txtQuantite", TextAlign = HorizontalAlignment.Right };
            lblSuccursale = new Label { Location = new Point(12, 93), Size = new Size(100, 20), Name = "lblSuccursale", Text = "Succursale" };
            cmbSuccursale = new ComboBox { Location = new Point(118, 90), Size = new Size(200, 21), Name = "cmbSuccursale", DropDownStyle = ComboBoxStyle.DropDownList };
            lblCommentaire = new Label { Location = new Point(12, 120), Size = new Size(100, 20), Name = "lblCommentaire", Text = "Commentaire" };
            txtCommentaire = new TextBox { Location = new Point(118, 117), Size = new Size(324, 50), Name = "txtCommentaire", Multiline = true };
            btnCrediter = new Button { Location = new Point(118, 177), Size = new Size(100, 25), Name = "btnCrediter", Text = "Créditer" };
            btnNePasCrediter = new Button { Location = new Point(224, 177), Size = new Size(118, 25), Name = "btnNePasCrediter", Text = "Ne pas créditer" };
            btnAnnuler = new Button { Location = new Point(348, 177), Size = new Size(94, 25), Name = "btnAnnuler", Text = "Annuler" };
            btnCrediter.Click += btnCrediter_Click;
            btnNePasCrediter.Click += btnNePasCrediter_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            ClientSize = new Size(454, 214);
            Controls.AddRange(new Control[] { lblMessage, lblQuantite, txtQuantite, lblSuccursale, cmbSuccursale, lblCommentaire, txtCommentaire, btnCrediter, btnNePasCrediter, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmBoiteMessage2";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Retour";
        }
    }
}
