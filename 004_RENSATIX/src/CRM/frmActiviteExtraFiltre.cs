/*
 * Shows a dialog for choosing one user whose purchase orders should be listed, and hands the
 * choice back through the public UsagerCommande field. The constructor puts the caller's value in
 * the text box and validates it at once, so the name label is filled on opening. Typing marks the
 * box as modified, and txtUsager_Validating then looks the text up in the database, replacing it
 * with the stored user name or clearing it with a warning. The search button feeds its pick into
 * the same validation, and OK checks the text again before closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX.CRM
{
    public partial class frmActiviteExtraFiltre : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Holds the caller's value on entry; after OK it holds the matched NomUsager, or an empty
        /// string if the box was blank.
        /// </summary>
        public string UsagerCommande;

        public frmActiviteExtraFiltre(string responsablecommande)
        {
            InitializeComponent();
            this.UsagerCommande = responsablecommande;
            ChargerTraduction();
            Chargement();
            this.txtUsager.Text = this.UsagerCommande;
            // Modified must be true or txtUsager_Validating returns early; the handler never reads
            // sender or e, so passing nulls works.
            this.txtUsager.Modified = true;
            this.txtUsager_Validating(null, null);
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Extra filter";
                this.label1.Text = "User";
                this.lblInfo.Text = "Display this user purchase orders";
            }
        }

        private void Chargement()
        {
            EvenementControle evControle = new EvenementControle(this);
            evControle.ActiverEntree(new Control[] { txtUsager });
        }

        private void btnRechercherUsager_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers frm = new frmRechercheUsagers();
            frm.ShowDialog();

            if (frm.usagerSelectionne != null)
            {
                this.txtUsager.Text = frm.usagerSelectionne.NomUsager;
                this.txtUsager.Modified = true;
                this.txtUsager_Validating(null, null);
            }
        }

        private void txtUsager_Validating(object sender, CancelEventArgs e)
        {
            // Skips the database lookup and any repeated warning when the text has not changed
            // since the last check.
            if (!this.txtUsager.Modified) return;

            if (string.IsNullOrWhiteSpace(this.txtUsager.Text))
            {
                this.lblUsager.ResetText();
                this.txtUsager.Modified = false;
            }
            else
            {
                Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(this.txtUsager.Text.Trim(), null, null);
                if (usager != null)
                {
                    this.txtUsager.Text = usager.NomUsager;
                    this.lblUsager.Text = usager.Prenom + " " + usager.Nom;
                    // Cleared only after Text is assigned, because that assignment fires
                    // txtUsager_TextChanged and sets Modified back to true.
                    this.txtUsager.Modified = false;
                }
                else
                {
                    this.txtUsager.Modified = false;
                    this.txtUsager.ResetText();
                    this.lblUsager.ResetText();
                    string message;
                    if (Langue.IsAnglais()) message = "The user or ID entered is invalid";
                    else message = "Le nom d'usager ou ID saisi n'est pas valide";
                    MessageBox.Show(message, "Attention");
                }
            }
        }

        private void qitmOK_Click(object sender, EventArgs e)
        {
            this.UsagerCommande = this.txtUsager.Text.Trim();
            // A blank box skips the lookup and closes the form.
            if(!string.IsNullOrWhiteSpace(this.UsagerCommande))
            {
                Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(this.UsagerCommande, null, null);
                if (usager == null)
                {
                    this.txtUsager.Modified = false;
                    this.txtUsager.ResetText();
                    this.lblUsager.ResetText();
                    string message;
                    if (Langue.IsAnglais()) message = "The user or ID entered is invalid";
                    else message = "Le nom d'usager ou ID saisi n'est pas valide";
                    MessageBox.Show(message, "Attention");
                    // Returning here keeps the dialog open so the user can correct the entry.
                    return;
                }
                else this.UsagerCommande = usager.NomUsager;
            }
            this.Close();
        }

        private void txtUsager_TextChanged(object sender, EventArgs e)
        {
            // Fires on programmatic changes too, which is why callers reset Modified only after
            // writing Text.
            this.txtUsager.Modified = true;
        }
    }
}
