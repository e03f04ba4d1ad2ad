using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    // Recherche dans le catalogue d'un fournisseur (par code ou mots clés, page par page) et choix d'un produit.
    public partial class frmCatalogueFournisseur : QRibbonForm
    {
        public CatalogueProduit.Product ProduitSelectionne { get; private set; }
        private readonly CatalogueFournisseur.FournisseurType type;
        private readonly string compagnie;
        private readonly CatalogueFournisseur config;
        private List<CatalogueProduit.Product> lstProduits = new List<CatalogueProduit.Product>();
        private int page;

        public frmCatalogueFournisseur(bool selectionner, CatalogueFournisseur.FournisseurType type, string recherche, string compagnie, string sku = "")
        {
            InitializeComponent();
            this.type = type;
            this.compagnie = compagnie;
            config = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(compagnie, type);
            btnSelectionner.Visible = selectionner;
            bool an = Langue.IsAnglais();
            Text = (an ? "Supplier catalogue - " : "Catalogue fournisseur - ") + compagnie;
            if (an) { lblRecherche.Text = "Search"; btnRechercher.Text = "Search"; btnPrecedent.Text = "Previous"; btnSuivant.Text = "Next"; btnSelectionner.Text = "Select"; btnFermer.Text = "Close"; }
            dgvProduits.AutoGenerateColumns = false;
            dgvProduits.Columns.AddRange(
                new DataGridViewTextBoxColumn { Name = "ColCode", HeaderText = an ? "Code" : "Code", DataPropertyName = "CodeProduitCompagnie", Width = 150 },
                new DataGridViewTextBoxColumn { Name = "ColDescription", HeaderText = "Description", DataPropertyName = "Description", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            txtRecherche.Text = recherche;
            txtSku.Text = sku;
            if (!string.IsNullOrWhiteSpace(recherche) || !string.IsNullOrWhiteSpace(sku)) Shown += (s, e) => Rechercher(0);
        }

        private void Rechercher(int nouvellePage)
        {
            if (nouvellePage < 0) return;
            Cursor = Cursors.WaitCursor;
            try
            {
                page = nouvellePage;
                lstProduits = CatalogueProduit.GetLstProduitsFournisseur(type, txtSku.Text.Trim(), txtRecherche.Text.Trim(), page, config?.CleActivation, 0, compagnie, Langue.IsAnglais(), null,
                    config?.UsernameFournisseur, config?.PasswordFournisseur, config?.NumeroClientFournisseur) ?? new List<CatalogueProduit.Product>();
                dgvProduits.DataSource = lstProduits;
                lblPage.Text = "Page " + (page + 1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Attention");
            }
            finally { Cursor = Cursors.Default; }
        }

        private void btnRechercher_Click(object sender, EventArgs e) => Rechercher(0);
        private void btnPrecedent_Click(object sender, EventArgs e) => Rechercher(page - 1);
        private void btnSuivant_Click(object sender, EventArgs e) => Rechercher(page + 1);

        private void btnSelectionner_Click(object sender, EventArgs e)
        {
            if (!btnSelectionner.Visible || dgvProduits.CurrentRow == null || dgvProduits.CurrentRow.Index >= lstProduits.Count) return;
            ProduitSelectionne = lstProduits[dgvProduits.CurrentRow.Index];
            Close();
        }

        private void btnFermer_Click(object sender, EventArgs e) => Close();
    }
}
