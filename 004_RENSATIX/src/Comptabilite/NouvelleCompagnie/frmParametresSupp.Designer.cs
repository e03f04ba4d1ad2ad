using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    partial class frmParametresSupp
    {
        private TextBox txtNumeroTps, txtNumeroTvq, txtLicenceRbq, txtNeq, txtProfitDefaut;

        private void InitializeComponent()
        {
            bool fr = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "fr";
            var lignes = new (string, TextBox)[]
            {
                (fr ? "Numéro de TPS" : "GST number", txtNumeroTps = new TextBox { Name = "txtNumeroTps" }),
                (fr ? "Numéro de TVQ" : "QST number", txtNumeroTvq = new TextBox { Name = "txtNumeroTvq" }),
                (fr ? "Licence RBQ" : "RBQ licence", txtLicenceRbq = new TextBox { Name = "txtLicenceRbq" }),
                ("NEQ", txtNeq = new TextBox { Name = "txtNeq" }),
                (fr ? "Profit par défaut (%)" : "Default profit (%)", txtProfitDefaut = new TextBox { Name = "txtProfitDefaut" }),
            };
            int y = 15;
            foreach (var (texte, txt) in lignes)
            {
                Controls.Add(new Label { Location = new Point(12, y + 3), Size = new Size(170, 20), Text = texte });
                txt.Location = new Point(190, y); txt.Size = new Size(250, 21);
                Controls.Add(txt);
                y += 30;
            }
            ClientSize = new Size(460, y + 10);
            FormBorderStyle = FormBorderStyle.None; ControlBox = false;
            Name = "frmParametresSupp";
            Text = "Paramètres supp.";
        }
    }
}
