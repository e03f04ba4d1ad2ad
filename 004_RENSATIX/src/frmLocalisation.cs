using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    // Localisations d'une succursale : liste, création, modification et suppression.
    public partial class frmLocalisation : QRibbonForm
    {
        public frmLocalisation()
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = "Locations"; lblSuccursale.Text = "Branch"; lblNom.Text = "Name"; lblAnglais.Text = "English name"; chkBloqueVente.Text = "Blocked for sale"; chkPos.Text = "POS location";
                chkOverStock.Text = "Overstock"; chkPrioritaire.Text = "Priority"; chkNonInventorie.Text = "Not counted"; btnNouveau.Text = "New"; btnEnregistrer.Text = "Save"; btnSupprimer.Text = "Delete";
            }
            cmbSuccursale.DisplayMember = "NomAffichage"; cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DataSource = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut);
            if (Auth.IdSuccursale > 0) cmbSuccursale.SelectedValue = Auth.IdSuccursale;
            cmbSuccursale.SelectedIndexChanged += (s, e) => Charger();
            Charger();
        }

        private int IdSuccursale => Convert.ToInt32(cmbSuccursale.SelectedValue ?? 0);

        private void Charger()
        {
            lstLocalisations.Items.Clear();
            using (var c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                foreach (var l in Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLstLocalisationsParSuccursale(c.MySqlCommande, IdSuccursale, true))
                    lstLocalisations.Items.Add(l);
                c.MySqlCommande.Connection.Close();
            }
            btnNouveau_Click(null, null);
        }

        private Localisation Selection => lstLocalisations.SelectedItem as Localisation;

        private void lstLocalisations_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Selection == null) return;
            var l = Selection;
            txtNom.Text = l.Nom; txtAnglais.Text = l.Anglais == l.Nom ? string.Empty : l.Anglais;
            chkBloqueVente.Checked = l.BloqueALaVente; chkPos.Checked = l.LocalisationPOS; chkOverStock.Checked = l.LocalisationOverStock;
            chkPrioritaire.Checked = l.LocalisationPrioritaire; chkNonInventorie.Checked = l.LocalisationNonInventorie;
        }

        private void btnNouveau_Click(object sender, EventArgs e)
        {
            lstLocalisations.ClearSelected();
            txtNom.Text = txtAnglais.Text = string.Empty;
            chkBloqueVente.Checked = chkPos.Checked = chkOverStock.Checked = chkPrioritaire.Checked = chkNonInventorie.Checked = false;
            txtNom.Focus();
        }

        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNom.Text) || IdSuccursale <= 0)
            {
                MessageBox.Show(Langue.IsAnglais() ? "Enter a name and a branch" : "Saisissez un nom et une succursale", "Attention");
                return;
            }
            var l = Selection;
            Localisation.Enregistrer(new Localisation(l?.Id ?? 0, IdSuccursale, txtNom.Text.Trim(), l?.TypeDeLocalisation ?? Localisation.Type.localisation, txtAnglais.Text.Trim(),
                chkBloqueVente.Checked, l?.IdVehicule, chkPos.Checked, chkOverStock.Checked, chkPrioritaire.Checked, chkNonInventorie.Checked));
            Charger();
        }

        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            if (Selection == null) return;
            if (MessageBox.Show(Langue.IsAnglais() ? "Delete this location?" : "Supprimer cette localisation ?", Text, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            Selection.Delete();
            Charger();
        }
    }
}
