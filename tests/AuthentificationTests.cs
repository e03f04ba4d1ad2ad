/*
 * Opens the login form in the fr-CA culture, types an e-mail and a password, clicks the connect
 * button and lets pending messages run. The tests then read the message label, the e-mail box's
 * colour and whether Auth.Usager was set.
 */
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using RENSATIX;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004: the login form, whose credentials go to the licensing API (its stand-in refuses them all).
    public class AuthentificationTests
    {
        static frmAuthentification Ouvrir(string courriel, string motDePasse)
        {
            // Set before the form is built, so its messages come out in the French compared below.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.GetCultureInfo("fr-CA");
            var f = new frmAuthentification();
            f.Show();
            // Lets the shown form finish its layout before the boxes are filled; the second
            // DoEvents runs what the click queued.
            Application.DoEvents();
            Champ<TextBox>(f, "txtCourriel").Text = courriel;
            Champ<TextBox>(f, "txtMotDePasse").Text = motDePasse;
            Champ<Button>(f, "btnSeConnecter").PerformClick();
            Application.DoEvents();
            return f;
        }

        [Fact]
        public void La_connexion_est_refusee_par_le_serveur_des_licences()
        {
            using (var f = Ouvrir("testeur@exemple.test", "motdepasse1"))
            {
                Assert.True(f.Visible);
                Assert.Equal("Le mot de passe ou le courriel saisi est erroné.", Champ<Label>(f, "lblConnexionMessage").Text);
                Assert.Null(Auth.Usager);
            }
        }

        [Fact]
        public void Un_courriel_vide_est_marque_et_rien_n_est_envoye()
        {
            using (var f = Ouvrir("", "motdepasse1"))
            {
                // An empty e-mail box takes the colour from Util.GetCouleurTextbox, and the
                // message label stays empty because no answer came back.
                Assert.Equal(Util.GetCouleurTextbox, Champ<TextBox>(f, "txtCourriel").BackColor);
                Assert.Equal("", Champ<Label>(f, "lblConnexionMessage").Text);
            }
        }
    }
}
