/*
 * Asks an authorized person to approve an action, either with a four-digit PIN or by picking a
 * user and typing a password. The static entry points first look for the logged-in user
 * (Auth.Usager) in the list of authorized users; if found, they record that user in AutorisePar
 * and return true without showing anything. Otherwise they build the form for the matching kind of
 * permission, show it modally, and return true only when it closes with DialogResult.OK. The
 * shared static AutorisePar carries the approver's id back to the caller and is reset to 0 on
 * refusal. The form opens in PIN mode, and the method button switches between PIN and password.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Notification;

namespace RENSATIX
{
    public partial class frmAutorisation : QRibbonForm
    {
        /// <summary>
        /// Chooses which user query the constructor runs to fill usagersAutorises.
        /// </summary>
        public enum TypePermission { general = 0, comptable = 1, groupenotif = 2 }

        /// <summary>
        /// Combo box item i refers to usagersAutorises[i]; btnSeConnecter_Click depends on this
        /// alignment, so the list and the items must be filled in the same order with the same
        /// filter.
        /// </summary>
        List<Usager> usagersAutorises;
        /// <summary>
        /// Static, so every instance and caller shares it; the success paths write the approver's
        /// id here, and the static Autoriser methods set it to 0 when the dialog is not OK.
        /// </summary>
        public static int AutorisePar;

        /// <summary>
        /// When typePermission is groupenotif, groupenotif must be non-null, because the cast of a
        /// null nullable enum throws InvalidOperationException.
        /// </summary>
        public frmAutorisation(string colPermission, TypePermission typePermission, string titre = "", GroupNotification? groupenotif = null)
        {
            InitializeComponent();
            // Runs before the title suffix is added, so an English title still gets it; for
            // example, titre "Remise" gives "Authorization required - Remise".
            ChargerTraduction();
            if (!string.IsNullOrWhiteSpace(titre)) this.Text = this.Text + " - " + titre;

            if (typePermission == TypePermission.general)
            {
                usagersAutorises = Singleton.GetInstance.GetDatabase.GetUsager.GetLstUsagerParPermission(colPermission, null, null, true).FindAll(u=> u.NomUsager != "supervisor");
            }
            else if (typePermission == TypePermission.comptable)
            {
                usagersAutorises = Singleton.GetInstance.GetDatabase.GetUsager.GetLstUsagerParPermissionComptable(colPermission).FindAll(u => u.NomUsager != "supervisor");
            }
            else if (typePermission == TypePermission.groupenotif)
            {
                usagersAutorises = Singleton.GetInstance.GetDatabase.GetUsager.GetLstUsagerParGroupeNotif((GroupNotification)groupenotif, null, null).FindAll(u => u.NomUsager != "supervisor");
            }

            // Items are added in list order, which keeps each combo index equal to the index in
            // usagersAutorises.
            usagersAutorises.ForEach(x => {if (x.NomUsager != "supervisor") cboNomUtilisateur.Items.Add(x.NomUsager); });

            // Preselects the logged-in user; FindIndex passes -1 when that user is not authorized.
            Methodes.SafeSelectedIndex(cboNomUtilisateur, usagersAutorises.FindIndex(u => u.Id == Auth.Usager.Id));
            // Starts in PIN mode, which also disables the Autoriser button.
            ChangerModeIdentification(false);
        }

        /// <summary>
        /// Only the English texts are set here; the French texts come from InitializeComponent.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Authorization required";
                lblAutorisationRequise.Text = "Special authorization is required to perform this action. Ask an authorized person.";
                lblNomUtilisateur.Text = "Username";
                label2.Text = "Password";
                btnAnnuler.Text = "Cancel";
                btnSeConnecter.Text = "Authorize";
                btnIdentificationMethode.Text = "Authorize with password";
            }
        }

        public static bool Autoriser(string colPermission, string titre = "")
        {
            List<Usager> usagersAutorises = Singleton.GetInstance.GetDatabase.GetUsager.GetLstUsagerParPermission(colPermission, null, null, true); ;
            // If the current user already holds the permission, the dialog is skipped entirely.
            Usager usagersSelectionne = usagersAutorises.Find(u => u.Id == Auth.Usager.Id);

            if (usagersSelectionne != null)
            {
                AutorisePar = usagersSelectionne.Id;
                return true;
            }

            frmAutorisation frmAuto = new frmAutorisation(colPermission, TypePermission.general, titre);
            // OK is set only by ValiderNip or a successful password login, and both also set
            // AutorisePar first.
            if (frmAuto.ShowDialog() == DialogResult.OK)
            {
                return true;
            }

            AutorisePar = 0;
            return false;
        }

        /// <summary>
        /// Same flow as the permission-column version, but the authorized users come from a
        /// notification group, and an empty permission string is passed to the form.
        /// </summary>
        public static bool Autoriser(GroupNotification groupenotif, string titre = "")
        {
            List<Usager> usagersAutorises = Singleton.GetInstance.GetDatabase.GetUsager.GetLstUsagerParGroupeNotif(groupenotif, null, null); ;
            Usager usagersSelectionne = usagersAutorises.Find(u => u.Id == Auth.Usager.Id);

            if (usagersSelectionne != null)
            {
                AutorisePar = usagersSelectionne.Id;
                return true;
            }

            frmAutorisation frmAuto = new frmAutorisation(string.Empty, TypePermission.groupenotif, titre, groupenotif);
            if (frmAuto.ShowDialog() == DialogResult.OK)
            {
                return true;
            }

            AutorisePar = 0;
            return false;
        }

        /// <summary>
        /// Same flow as Autoriser, but it checks accounting permissions.
        /// </summary>
        public static bool AutoriserPermissionComptabilite(string colPermission, string titre = "")
        {
            List<Usager> usagersAutorises = Singleton.GetInstance.GetDatabase.GetUsager.GetLstUsagerParPermissionComptable(colPermission); ;
            Usager usagersSelectionne = usagersAutorises.Find(u => u.Id == Auth.Usager.Id);

            if (usagersSelectionne != null)
            {
                AutorisePar = usagersSelectionne.Id;
                return true;
            }

            frmAutorisation frmAuto = new frmAutorisation(colPermission, TypePermission.comptable, titre);
            if (frmAuto.ShowDialog() == DialogResult.OK)
            {
                return true;
            }

            AutorisePar = 0;
            return false;
        }

        /// <summary>
        /// Checks a given user id instead of the logged-in user and never shows the dialog.
        /// </summary>
        public static bool AutoriserUnUsager(string colPermission, int idUsager, string titre = "")
        {
            List<Usager> usagersAutorises = Singleton.GetInstance.GetDatabase.GetUsager.GetLstUsagerParPermission(colPermission, null, null, true);
            Usager usagersSelectionne = usagersAutorises.Find(u => u.Id == idUsager);

            if (usagersSelectionne != null)
            {
                AutorisePar = usagersSelectionne.Id;
                return true;
            }

            AutorisePar = 0;
            return false;
        }
        //------------------------------------------NIP--------------------------------------->
        private bool ValiderNip(string nip)
        {
            // A result of 0 means that no user has this PIN.
            int idusagerselectionne = Singleton.GetInstance.GetDatabase.GetUsager.GetIdUsagerParNip(nip, true, null, null);

            if (idusagerselectionne == 0)
            {
                string msg;
                if (Langue.IsAnglais()) msg = "The PIN entered does not exist";
                else msg = "Le NIP saisi n'existe pas";

                txtNIP.Focus();
                // The highlight stays visible while the message box is open; ResetText then raises
                // TextChanged, which restores the normal color, so MessageBox.Show must stay
                // before ResetText.
                txtNIP.BackColor = Util.GetCouleurTextbox;
                MessageBox.Show(msg, "Attention");
                txtNIP.ResetText();
                return false;
            }
            else if (usagersAutorises.Count(u => u.Id == idusagerselectionne) <= 0)
            {
                string msgp;
                if (Langue.IsAnglais()) msgp = "You do not have the permissions to authorize this action.";
                else msgp = "Vous ne possédez pas les permissions requises pour autoriser cette action.";

                txtNIP.Focus();
                txtNIP.BackColor = Util.GetCouleurTextbox;
                MessageBox.Show(msgp, "Attention");
                txtNIP.ResetText();
                return false;
            }

            AutorisePar = idusagerselectionne;
            // Setting DialogResult on a modal form closes it, and the caller reads OK.
            DialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>
        /// true shows the password box and false shows the PIN panel; pnlNip sits over the same
        /// spot as txtMotDePasse, so only one of them is visible at a time.
        /// </summary>
        private void ChangerModeIdentification(bool motdepasse)
        {
            if (motdepasse)
            {
                btnSeConnecter.Enabled = true;
                label2.Text = Langue.IsAnglais() ? "Password" : "Mot de passe";
                lblNomUtilisateur.Text = Langue.IsAnglais() ? "Username" : "Nom d'utilisateur";
                pnlNip.Visible = false;
                txtMotDePasse.Visible = true;
                btnIdentificationMethode.Text = Langue.IsAnglais() ? "Authorize with PIN" : "Autoriser avec NIP";
                label2.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);
                txtMotDePasse.Focus();
            }
            else
            {
                // The Autoriser button is disabled in PIN mode because a PIN is checked as soon as
                // its fourth digit is typed.
                btnSeConnecter.Enabled = false;
                label2.Text = Langue.IsAnglais() ? "PIN" : "NIP";
                lblNomUtilisateur.Text = Langue.IsAnglais() ? "Authorized users" : "Usagers autorisés";
                pnlNip.Visible = true;
                txtMotDePasse.Visible = false;
                btnIdentificationMethode.Text = Langue.IsAnglais() ? "Authorize with password" : "Autoriser avec mot de passe";
                label2.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                txtNIP.Focus();
            }
        }

        private void btnSeConnecter_Click(object sender, EventArgs e)
        {
            // Guards the index into usagersAutorises; with no selection (-1), the form simply
            // closes and the result becomes Cancel.
            if (cboNomUtilisateur.SelectedIndex >= 0 && cboNomUtilisateur.SelectedIndex <= usagersAutorises.Count - 1)
            {
                // An empty password, or a selected user with no email, closes the form as a cancel
                // instead of showing an error.
                if (txtMotDePasse.Text.Trim() != "" && !string.IsNullOrWhiteSpace(usagersAutorises[cboNomUtilisateur.SelectedIndex].Courriel))
                {
                    // The user's email is used as the login name for the credential check.
                    string username = usagersAutorises[cboNomUtilisateur.SelectedIndex].Courriel;
                    if (usagersAutorises[cboNomUtilisateur.SelectedIndex].NomUsager == "supervisor")
                        username = "supervisor";
                    UserSql.RootUsager root = UserSql.LoginCredential(username, txtMotDePasse.Text.Trim());

                    // The login succeeds only when a result comes back with a non-blank user name.
                    if (root != null && !string.IsNullOrWhiteSpace(root.NomUsager))
                    {
                        AutorisePar = usagersAutorises[cboNomUtilisateur.SelectedIndex].Id;
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        string msg = "Le mot de passe saisi est invalide";
                        if (Langue.IsAnglais()) msg = "The entered password is invalid";
                        MessageBox.Show(msg, "Attention");
                        txtMotDePasse.Focus();
                        txtMotDePasse.SelectAll();
                    }
                }
                else
                {
                    Close();
                }
            }
            else
            {
                Close();
            }
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Any close that is not already OK, including the title-bar close button, becomes Cancel,
        /// so the Autoriser methods return false.
        /// </summary>
        private void frmAutorisation_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void txtMotDePasse_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the password box works like clicking Autoriser; the handler ignores its
                // arguments, so nulls are fine.
                btnSeConnecter_Click(null, null);
            }
        }

        private void frmAutorisation_Shown(object sender, EventArgs e)
        {
            // Focus is set here because a control cannot take focus before the form is visible.
            txtNIP.Focus();
        }

        private void txtNIP_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only digits and control keys such as Backspace.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void txtNIP_TextChanged(object sender, EventArgs e)
        {
            // Clears the error highlight from ValiderNip as soon as the text changes.
            txtNIP.BackColor = SystemColors.Window;

            string nip = txtNIP.Text.Trim();

            // With MaxLength 4, the check runs on the fourth character; for example, typing 1, 2,
            // 3, 4 validates "1234" on the last keystroke, and a failure empties the box for a new
            // try.
            if (nip.Length == 4)
                if (ValiderNip(nip)) Close();
        }

        private void btnIdentificationMethode_Click(object sender, EventArgs e)
        {
            // In PIN mode pnlNip is visible, so true switches to password mode; in password mode
            // it is hidden, so false switches back to PIN.
            ChangerModeIdentification(pnlNip.Visible);
        }
    }
}
