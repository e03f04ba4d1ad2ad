using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    partial class frmPayable
    {
        private TextBox txtDescription, txtAPayer, txtEscompte, txtTransport, txtEscomptePose, txtFraisRetour;
        private ComboBox cmbGroupeTaxe;
        private DataGridView dgvModePaiement;

        private void InitializeComponent()
        {
            bool fr = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "fr";
            var lignes = new (string, Control)[]
            {
                (fr ? "Description" : "Description", txtDescription = new TextBox { Name = "txtDescription" }),
                (fr ? "Compte à payer" : "Payable account", txtAPayer = new TextBox { Name = "txtAPayer" }),
                (fr ? "Escompte sur achat" : "Purchase discount", txtEscompte = new TextBox { Name = "txtEscompte" }),
                (fr ? "Transport" : "Freight", txtTransport = new TextBox { Name = "txtTransport" }),
                (fr ? "Escompte sur pose" : "Installation discount", txtEscomptePose = new TextBox { Name = "txtEscomptePose" }),
                (fr ? "Frais de retour" : "Return fees", txtFraisRetour = new TextBox { Name = "txtFraisRetour" }),
                (fr ? "Groupe de taxe par défaut" : "Default tax group", cmbGroupeTaxe = new ComboBox { Name = "cmbGroupeTaxe", DropDownStyle = ComboBoxStyle.DropDownList }),
            };
            int y = 15;
            foreach (var (texte, ctl) in lignes)
            {
                Controls.Add(new Label { Location = new Point(12, y + 3), Size = new Size(170, 20), Text = texte });
                ctl.Location = new Point(190, y); ctl.Size = new Size(250, 21);
                Controls.Add(ctl);
                y += 30;
            }
            dgvModePaiement = new DataGridView { Location = new Point(12, y + 10), Size = new Size(430, 200), Name = "dgvModePaiement", AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            dgvModePaiement.Columns.Add("colMode", fr ? "Mode de paiement" : "Payment method");
            dgvModePaiement.Columns.Add("colCompte", fr ? "Compte GL" : "GL account");
            dgvModePaiement.Columns[0].ReadOnly = true;
            Controls.Add(dgvModePaiement);
            ClientSize = new Size(460, y + 225);
            FormBorderStyle = FormBorderStyle.None; ControlBox = false;
            Name = "frmPayable";
            Text = "Payable";
        }
    }
}
