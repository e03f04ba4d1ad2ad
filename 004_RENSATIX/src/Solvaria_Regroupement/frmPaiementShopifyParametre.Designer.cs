using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX.Solvaria_Regroupement
{
    partial class frmPaiementShopifyParametre
    {
        private Label lblCompteAPayer, lblCompteBancaire, lblCompteCommission, lblCommission;
        private TextBox txtCompteAPayer, txtCompteBancaire, txtCompteCommission, txtCommission;
        private Button btnCompteAPayer, btnCompteBancaire, btnCompteCommission, btnEnregistrer, btnAnnuler;

        private void InitializeComponent()
        {
            Label L(string n, string t, int y) => new Label { Location = new Point(12, y + 3), Size = new Size(130, 20), Name = n, Text = t };
            TextBox T(string n, int y) => new TextBox { Location = new Point(148, y), Size = new Size(250, 21), Name = n, ReadOnly = true };
            Button B(string n, int y) => new Button { Location = new Point(404, y - 1), Size = new Size(30, 23), Name = n, Text = "..." };
            lblCompteAPayer = L("lblCompteAPayer", "Compte à payer", 12); txtCompteAPayer = T("txtCompteAPayer", 12); btnCompteAPayer = B("btnCompteAPayer", 12);
            lblCompteBancaire = L("lblCompteBancaire", "Compte bancaire", 39); txtCompteBancaire = T("txtCompteBancaire", 39); btnCompteBancaire = B("btnCompteBancaire", 39);
            lblCompteCommission = L("lblCompteCommission", "Compte de commission", 66); txtCompteCommission = T("txtCompteCommission", 66); btnCompteCommission = B("btnCompteCommission", 66);
            lblCommission = L("lblCommission", "Commission (%)", 93); txtCommission = new TextBox { Location = new Point(148, 93), Size = new Size(80, 21), Name = "txtCommission", TextAlign = HorizontalAlignment.Right };
            btnEnregistrer = new Button { Location = new Point(278, 125), Size = new Size(75, 25), Name = "btnEnregistrer", Text = "Enregistrer" };
            btnAnnuler = new Button { Location = new Point(359, 125), Size = new Size(75, 25), Name = "btnAnnuler", Text = "Annuler" };
            btnCompteAPayer.Click += btnCompteAPayer_Click;
            btnCompteBancaire.Click += btnCompteBancaire_Click;
            btnCompteCommission.Click += btnCompteCommission_Click;
            btnEnregistrer.Click += btnEnregistrer_Click;
            btnAnnuler.Click += btnAnnuler_Click;
            ClientSize = new Size(446, 162);
            Controls.AddRange(new Control[] { lblCompteAPayer, txtCompteAPayer, btnCompteAPayer, lblCompteBancaire, txtCompteBancaire, btnCompteBancaire, lblCompteCommission, txtCompteCommission, btnCompteCommission, lblCommission, txtCommission, btnEnregistrer, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Name = "frmPaiementShopifyParametre";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Paiements Shopify - Paramètres";
        }
    }
}
