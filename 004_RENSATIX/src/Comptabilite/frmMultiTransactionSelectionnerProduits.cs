using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using VMRechercheDetailTransac = RENSATIX.Entites.Transaction.MultiTransaction.VMRechercheDetailTransac;

namespace RENSATIX.Comptabilite
{
    // Choix des lignes de transactions à ajouter à une multi-facturation (recherche par client, référence, projet) : rendues dans DetailsSelectionner.
    public partial class frmMultiTransactionSelectionnerProduits : QRibbonForm
    {
        public List<VMRechercheDetailTransac> DetailsSelectionner { get; private set; }
        private readonly int idProjet;

        public frmMultiTransactionSelectionnerProduits(int idProjet)
        {
            InitializeComponent();
            this.idProjet = idProjet;
            if (Langue.IsAnglais()) { Text = "Select products"; btnRechercher.Text = "Search"; btnAjouter.Text = "Add"; }
            if (idProjet > 0) Rechercher();
        }

        private void Rechercher()
        {
            dgvDetails.Rows.Clear();
            using (var c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                foreach (var d in Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetDetailsTransactionPourRecherche(c.MySqlCommande, txtClient.Text.Trim(), txtReference.Text.Trim(), string.Empty, txtProjet.Text.Trim(), idProjet, string.Empty, 0))
                    dgvDetails.Rows[dgvDetails.Rows.Add(false, d.Reference, d.Client, d.Projet, d.CodeProduit, d.QuantiteVendue.ToString("N2"), d.QuantiteTotalFacturer.ToString("N2"), d.Total.ToString("C"))].Tag = d;
                c.MySqlCommande.Connection.Close();
            }
        }

        private void btnRechercher_Click(object sender, EventArgs e) => Rechercher();

        private void btnAjouter_Click(object sender, EventArgs e)
        {
            dgvDetails.EndEdit();
            DetailsSelectionner = dgvDetails.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToBoolean(r.Cells[0].Value)).Select(r => (VMRechercheDetailTransac)r.Tag).ToList();
            Close();
        }
    }
}
