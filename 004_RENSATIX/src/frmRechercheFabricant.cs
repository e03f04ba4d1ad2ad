using System;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Recherche d'un fabricant parmi ceux des produits (filtre par mots).
    public partial class frmRechercheFabricant : QRibbonForm
    {
        public string FabricantSelectionner { get; private set; }

        public frmRechercheFabricant()
        {
            InitializeComponent();
            if (Langue.IsAnglais()) { Text = "Manufacturer search"; btnSelectionner.Text = "Select"; btnAnnuler.Text = "Cancel"; }
            Charger();
        }

        private void Charger()
        {
            using (var cn = new Connexion(true))
            {
                cn.MySqlCommande.Connection.Open();
                lstFabricants.Items.Clear();
                lstFabricants.Items.AddRange(Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetFabricantDistinct(cn.MySqlCommande, txtFiltre.Text.Trim()));
            }
        }

        private void txtFiltre_TextChanged(object sender, EventArgs e) => Charger();

        private void btnSelectionner_Click(object sender, EventArgs e)
        {
            if (lstFabricants.SelectedItem == null) return;
            FabricantSelectionner = lstFabricants.SelectedItem.ToString();
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
