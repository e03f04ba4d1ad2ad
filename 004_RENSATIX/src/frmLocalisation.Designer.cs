using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmLocalisation
    {
        private Label lblSuccursale, lblNom, lblAnglais;
        private ComboBox cmbSuccursale;
        private ListBox lstLocalisations;
        private TextBox txtNom, txtAnglais;
        private CheckBox chkBloqueVente, chkPos, chkOverStock, chkPrioritaire, chkNonInventorie;
        private Button btnNouveau, btnEnregistrer, btnSupprimer;

        private void InitializeComponent()
        {
            lblSuccursale = new Label { Location = new Point(12, 15), Size = new Size(80, 20), Name = "lblSuccursale", Text = "Succursale" };
            cmbSuccursale = new ComboBox { Location = new Point(98, 12), Size = new Size(200, 21), Name = "cmbSuccursale", DropDownStyle = ComboBoxStyle.DropDownList };
            lstLocalisations = new ListBox { Location = new Point(12, 42), Size = new Size(286, 300), Name = "lstLocalisations", DisplayMember = "Nom" };
            lblNom = new Label { Location = new Point(310, 45), Size = new Size(90, 20), Name = "lblNom", Text = "Nom" };
            txtNom = new TextBox { Location = new Point(405, 42), Size = new Size(200, 21), Name = "txtNom" };
            lblAnglais = new Label { Location = new Point(310, 72), Size = new Size(90, 20), Name = "lblAnglais", Text = "Nom anglais" };
            txtAnglais = new TextBox { Location = new Point(405, 69), Size = new Size(200, 21), Name = "txtAnglais" };
            chkBloqueVente = new CheckBox { Location = new Point(310, 100), Size = new Size(200, 20), Name = "chkBloqueVente", Text = "Bloquée à la vente" };
            chkPos = new CheckBox { Location = new Point(310, 124), Size = new Size(200, 20), Name = "chkPos", Text = "Localisation POS" };
            chkOverStock = new CheckBox { Location = new Point(310, 148), Size = new Size(200, 20), Name = "chkOverStock", Text = "Surplus (overstock)" };
            chkPrioritaire = new CheckBox { Location = new Point(310, 172), Size = new Size(200, 20), Name = "chkPrioritaire", Text = "Prioritaire" };
            chkNonInventorie = new CheckBox { Location = new Point(310, 196), Size = new Size(200, 20), Name = "chkNonInventorie", Text = "Non inventoriée" };
            btnNouveau = new Button { Location = new Point(310, 317), Size = new Size(90, 25), Name = "btnNouveau", Text = "Nouveau" };
            btnEnregistrer = new Button { Location = new Point(412, 317), Size = new Size(90, 25), Name = "btnEnregistrer", Text = "Enregistrer" };
            btnSupprimer = new Button { Location = new Point(515, 317), Size = new Size(90, 25), Name = "btnSupprimer", Text = "Supprimer" };
            lstLocalisations.SelectedIndexChanged += lstLocalisations_SelectedIndexChanged;
            btnNouveau.Click += btnNouveau_Click;
            btnEnregistrer.Click += btnEnregistrer_Click;
            btnSupprimer.Click += btnSupprimer_Click;
            ClientSize = new Size(620, 354);
            Controls.AddRange(new Control[] { lblSuccursale, cmbSuccursale, lstLocalisations, lblNom, txtNom, lblAnglais, txtAnglais, chkBloqueVente, chkPos, chkOverStock, chkPrioritaire, chkNonInventorie, btnNouveau, btnEnregistrer, btnSupprimer });
            Name = "frmLocalisation";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Localisations";
        }
    }
}
