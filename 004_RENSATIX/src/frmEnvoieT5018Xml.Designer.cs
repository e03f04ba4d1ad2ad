using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmEnvoieT5018Xml
    {
        private Label lblRepresentant, lblIdentification, lblLangue, lblNom, lblIndicatif, lblTelephone, lblCourriel;
        private TextBox txtRepresentant, txtIdentification, txtNom, txtIndicatif, txtTelephone, txtCourriel;
        private ComboBox cmbLangue;
        private Button btnEnvoyer, btnAnnuler;

        private void InitializeComponent()
        {
            Label L(string n, string t, int y) => new Label { Location = new Point(12, y + 3), Size = new Size(150, 20), Name = n, Text = t };
            TextBox T(string n, int y, int l) => new TextBox { Location = new Point(168, y), Size = new Size(220, 21), Name = n, MaxLength = l };
            lblRepresentant = L("lblRepresentant", "No de représentant", 12); txtRepresentant = T("txtRepresentant", 12, 8);
            lblIdentification = L("lblIdentification", "Identification du fichier", 39); txtIdentification = T("txtIdentification", 39, 8);
            lblLangue = L("lblLangue", "Langue", 66); cmbLangue = new ComboBox { Location = new Point(168, 66), Size = new Size(60, 21), Name = "cmbLangue", DropDownStyle = ComboBoxStyle.DropDownList };
            lblNom = L("lblNom", "Personne-ressource", 93); txtNom = T("txtNom", 93, 22);
            lblIndicatif = L("lblIndicatif", "Indicatif régional", 120); txtIndicatif = T("txtIndicatif", 120, 3);
            lblTelephone = L("lblTelephone", "Téléphone", 147); txtTelephone = T("txtTelephone", 147, 8);
            lblCourriel = L("lblCourriel", "Courriel", 174); txtCourriel = T("txtCourriel", 174, 60);
            btnEnvoyer = new Button { Location = new Point(232, 205), Size = new Size(75, 25), Name = "btnEnvoyer", Text = "Créer" };
            btnAnnuler = new Button { Location = new Point(313, 205), Size = new Size(75, 25), Name = "btnAnnuler", Text = "Annuler" };
            btnEnvoyer.Click += btnEnvoyer_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            ClientSize = new Size(400, 242);
            Controls.AddRange(new Control[] { lblRepresentant, txtRepresentant, lblIdentification, txtIdentification, lblLangue, cmbLangue, lblNom, txtNom, lblIndicatif, txtIndicatif, lblTelephone, txtTelephone, lblCourriel, txtCourriel, btnEnvoyer, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmEnvoieT5018Xml";
            StartPosition = FormStartPosition.CenterParent;
            Text = "T5018 - Transmetteur";
        }
    }
}
