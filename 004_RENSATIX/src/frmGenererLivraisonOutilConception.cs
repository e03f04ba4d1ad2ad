using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.VirtualMode;

namespace RENSATIX
{
    // Choix des produits d'un groupe de l'outil de conception à mettre dans les bons de préparation (un par logement) : Selectionne sur lstDetails ; Cancel si abandon.
    public partial class frmGenererLivraisonOutilConception : QRibbonForm
    {
        public List<VmLivraison> lstDetails;
        public bool Cancel { get; private set; } = true;

        public frmGenererLivraisonOutilConception(List<VmLivraison> lstDetails, int nbLogements)
        {
            InitializeComponent();
            this.lstDetails = lstDetails;
            bool an = Langue.IsAnglais();
            if (an) { Text = "Preparation slips"; btnGenerer.Text = "Generate"; btnAnnuler.Text = "Cancel"; }
            lblNombre.Text = an ? $"Preparation slips to create: {nbLogements}" : $"Bons de préparation à créer : {nbLogements}";
            foreach (var d in lstDetails)
            {
                d.Selectionne = true;
                dgvProduits.Rows[dgvProduits.Rows.Add(true, d.Produit, d.Description, d.UM, d.QteMaxALiv?.ToString("N2"))].Tag = d;
            }
        }

        private void btnGenerer_Click(object sender, EventArgs e)
        {
            dgvProduits.EndEdit();
            foreach (DataGridViewRow r in dgvProduits.Rows) ((VmLivraison)r.Tag).Selectionne = Convert.ToBoolean(r.Cells[0].Value);
            Cancel = !lstDetails.Exists(d => d.Selectionne);
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
