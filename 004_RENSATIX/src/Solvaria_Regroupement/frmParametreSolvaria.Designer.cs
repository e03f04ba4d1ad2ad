using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX.Solvaria_Regroupement
{
    partial class frmParametreSolvaria
    {
        private Label lblUsername, lblPassword, lblCheminAcomba;
        private TextBox txtUsername, txtPassword, txtCheminAcomba;
        private Button btnCheminAcomba, btnEnregistrer, btnFermer;

        private void InitializeComponent()
        {
            Label L(string n, string t, int y) => new Label { Location = new Point(12, y + 3), Size = new Size(130, 20), Name = n, Text = t };
            TextBox T(string n, int y) => new TextBox { Location = new Point(148, y), Size = new Size(250, 21), Name = n };
            lblUsername = L("lblUsername", "Nom d'usager", 12); txtUsername = T("txtUsername", 12);
            lblPassword = L("lblPassword", "Mot de passe", 39); txtPassword = T("txtPassword", 39); txtPassword.UseSystemPasswordChar = true;
            lblCheminAcomba = L("lblCheminAcomba", "Chemin Acomba", 66); txtCheminAcomba = T("txtCheminAcomba", 66);
            btnCheminAcomba = new Button { Location = new Point(404, 65), Size = new Size(30, 23), Name = "btnCheminAcomba", Text = "..." };
            btnEnregistrer = new Button { Location = new Point(278, 100), Size = new Size(75, 25), Name = "btnEnregistrer", Text = "Enregistrer" };
            btnFermer = new Button { Location = new Point(359, 100), Size = new Size(75, 25), Name = "btnFermer", Text = "Fermer" };
            btnCheminAcomba.Click += btnCheminAcomba_Click;
            btnEnregistrer.Click += btnEnregistrer_Click;
            btnFermer.Click += btnFermer_Click;
            ClientSize = new Size(446, 137);
            Controls.AddRange(new Control[] { lblUsername, txtUsername, lblPassword, txtPassword, lblCheminAcomba, txtCheminAcomba, btnCheminAcomba, btnEnregistrer, btnFermer });
            Name = "frmParametreSolvaria";
            Text = "Paramètres du regroupement";
        }
    }
}
