/*
 * Edits the regroupement settings (user name, password and Acomba folder) held in the single
 * parametre_solvaria row. The constructor loads that row, or an empty record with id 0 when none
 * exists. The save button copies the boxes into the record, first inserting row 1 when the id is
 * 0, then calls Update and closes.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.Solvaria_Regroupement
{
    // Paramètres du regroupement : accès à l'API du regroupement et chemin Acomba.
    public partial class frmParametreSolvaria : QRibbonForm
    {
        private readonly ParametreSolvaria parametre;

        public frmParametreSolvaria()
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = "Group settings"; lblUsername.Text = "User name"; lblPassword.Text = "Password"; lblCheminAcomba.Text = "Acomba path";
                btnEnregistrer.Text = "Save"; btnFermer.Text = "Close";
            }
            // Une compagnie sans ligne parametre_solvaria part de paramètres vides (id 0) : l'enregistrement crée la ligne 1.
            parametre = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetParametre(null, null, true)
                ?? new ParametreSolvaria(0, string.Empty, string.Empty, string.Empty);
            txtUsername.Text = parametre.Username;
            txtPassword.Text = parametre.Password;
            txtCheminAcomba.Text = parametre.CheminAcomba;
        }

        private void btnCheminAcomba_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current path, and only an OK result replaces it.
            using (var dlg = new FolderBrowserDialog { SelectedPath = txtCheminAcomba.Text })
                if (dlg.ShowDialog() == DialogResult.OK) txtCheminAcomba.Text = dlg.SelectedPath;
        }

        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            parametre.Username = txtUsername.Text.Trim();
            // The password is kept exactly as typed, spaces included, while the user name and path
            // are trimmed.
            parametre.Password = txtPassword.Text;
            parametre.CheminAcomba = txtCheminAcomba.Text.Trim();
            if (parametre.IdParametre == 0)
            {
                // La ligne unique que GetParametre relit (clé 1).
                using (Connexion cn = new Connexion(true))
                {
                    cn.MySqlCommande.Parameters.Add("@idparametre", MySqlConnector.MySqlDbType.Int32).Value = 1;
                    cn.MySqlCommande.CommandText = "insert into parametre_solvaria (idparametre_solvaria) values (@idparametre)";
                    cn.MySqlCommande.Connection.Open();
                    cn.MySqlCommande.ExecuteNonQuery();
                }
                // Without this, the record would still carry id 0 when Update runs instead of the
                // key of the row just inserted.
                parametre.IdParametre = 1;
            }
            parametre.Update();
            Close();
        }

        private void btnFermer_Click(object sender, EventArgs e) => Close();
    }
}
