using System;
using System.Globalization;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    /// <summary>
    /// Boîte de saisie d'une valeur : Answer donne le nombre saisi, StrAnswer le texte saisi;
    /// les deux restent nuls si l'usager annule.
    /// </summary>
    public partial class frmInputBox : QRibbonForm
    {
        public decimal? Answer;
        public string StrAnswer;
        private bool showMsgInt;

        public frmInputBox(string titre, string message, string unite, decimal? valeur = null, bool showMsgInt = false)
        {
            InitializeComponent();
            this.showMsgInt = showMsgInt;
            Text = qRibbonCaption1.Text = titre;
            lblMessage.Text = message;
            lblUnite.Text = unite;
            if (valeur.HasValue)
                txtValeur.Text = valeur.Value.ToString(showMsgInt ? "0" : "0.##");
            if (Langue.IsAnglais())
            {
                qitmAnnuler.Title = "Cancel";
                qitmConfirmer.Title = "Confirm";
            }
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string texte = txtValeur.Text.Trim();
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            decimal d;
            bool estNombre = decimal.TryParse(texte.Replace("$", "").Replace("%", "").Replace(" ", "").Replace(".", sep).Replace(",", sep), NumberStyles.Number, CultureInfo.CurrentCulture, out d);
            // Un entier est demandé (ex. nombre de copies ou de palettes).
            if (showMsgInt && (!estNombre || d != decimal.Truncate(d)))
            {
                MessageBox.Show(Langue.IsAnglais() ? "Please enter a whole number." : "Veuillez saisir un nombre entier.", "Attention");
                return;
            }
            StrAnswer = texte;
            Answer = estNombre ? d : (decimal?)null;
            Close();
        }

        private void txtValeur_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                qitmConfirmer_MenuItemActivated(null, null);
            else if (e.KeyCode == Keys.Escape)
                Close();
        }
    }
}
