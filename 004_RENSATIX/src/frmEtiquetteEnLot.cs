using System;
using System.Linq;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Étiquettes en lot : produits d'une catégorie, d'un fournisseur ou d'une localisation, imprimés par frmEtiquette.
    public partial class frmEtiquetteEnLot : QRibbonForm
    {
        public class Produit
        {
            public int Id { get; }
            public string DescriptionFr { get; }
            public string DescriptionAn { get; }
            public decimal Quantite { get; }
            public string UM { get; }
            public Produit(int id, string descriptionFr, string descriptionAn, decimal quantite, string um)
            {
                Id = id; DescriptionFr = descriptionFr; DescriptionAn = descriptionAn; Quantite = quantite; UM = um;
            }
        }

        public frmEtiquetteEnLot(int idCategorie, string numeroFournisseur, int idLocalisation, bool seulementAvecInventaire)
        {
            InitializeComponent();
            bool an = Langue.IsAnglais();
            if (an) { Text = "Batch labels"; btnImprimer.Text = "Print"; }
            dgvProduits.DataSource = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetLstProduitPourEtiquetteEnLot(idCategorie, numeroFournisseur, idLocalisation, seulementAvecInventaire);
        }

        private void btnImprimer_Click(object sender, EventArgs e)
        {
            var stocks = dgvProduits.SelectedRows.Cast<System.Windows.Forms.DataGridViewRow>()
                .Select(r => Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(((Produit)r.DataBoundItem).Id)).Where(s => s != null).ToList();
            if (stocks.Count == 0) return;
            new frmEtiquette(stocks, null) { MdiParent = MdiParent }.Show();
        }
    }
}
