using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    partial class frmRapportFournisseur
    {
        private RadioButton rdbFactures, rdbPaiements;
        private Label lblDu, lblAu, lblFournDe, lblFournA;
        private DateTimePicker dtpDu, dtpAu;
        private TextBox txtFournDe, txtFournA;
        private Button btnGenerer;

        private void InitializeComponent()
        {
            rdbFactures = new RadioButton { Location = new Point(12, 12), Size = new Size(150, 20), Name = "rdbFactures", Text = "Liste des factures", Checked = true };
            rdbPaiements = new RadioButton { Location = new Point(168, 12), Size = new Size(150, 20), Name = "rdbPaiements", Text = "Liste des paiements" };
            lblDu = new Label { Location = new Point(12, 45), Size = new Size(90, 20), Name = "lblDu", Text = "Du" };
            dtpDu = new DateTimePicker { Location = new Point(108, 42), Size = new Size(120, 21), Name = "dtpDu", Format = DateTimePickerFormat.Short };
            lblAu = new Label { Location = new Point(240, 45), Size = new Size(30, 20), Name = "lblAu", Text = "Au" };
            dtpAu = new DateTimePicker { Location = new Point(276, 42), Size = new Size(120, 21), Name = "dtpAu", Format = DateTimePickerFormat.Short };
            lblFournDe = new Label { Location = new Point(12, 72), Size = new Size(90, 20), Name = "lblFournDe", Text = "Fournisseur de" };
            txtFournDe = new TextBox { Location = new Point(108, 69), Size = new Size(120, 21), Name = "txtFournDe" };
            lblFournA = new Label { Location = new Point(240, 72), Size = new Size(30, 20), Name = "lblFournA", Text = "à" };
            txtFournA = new TextBox { Location = new Point(276, 69), Size = new Size(120, 21), Name = "txtFournA" };
            btnGenerer = new Button { Location = new Point(306, 100), Size = new Size(90, 25), Name = "btnGenerer", Text = "Générer" };
            btnGenerer.Click += btnGenerer_Click;
            ClientSize = new Size(410, 137);
            Controls.AddRange(new Control[] { rdbFactures, rdbPaiements, lblDu, dtpDu, lblAu, dtpAu, lblFournDe, txtFournDe, lblFournA, txtFournA, btnGenerer });
            Name = "frmRapportFournisseur";
            Text = "Rapports fournisseurs";
        }
    }
}
