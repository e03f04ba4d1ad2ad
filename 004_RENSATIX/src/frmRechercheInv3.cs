using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CatalalogueProduitFournisseur;
using RENSATIX.Entites;

namespace RENSATIX
{
    /// <summary>
    /// Recherche de produits en inventaire (et, sur demande, dans les catalogues des fournisseurs) :
    /// ProduitSelectionne, StockSelectionne et SuccursaleSelectionne, ou ProduitFournisseurSelectionne,
    /// restent nuls si l'usager ferme sans choisir.
    /// </summary>
    public partial class frmRechercheInv3 : QRibbonForm
    {
        public class Produit
        {
            public int IdProduit { get; set; }
            public string CodeProduit { get; set; }
            public string DescriptionFr { get; set; }
            public string DescriptionAn { get; set; }
            public string MarquePriveeFr { get; set; }
            public string MarquePriveeAn { get; set; }
            public string CategorieFr { get; set; }
            public string CategorieAn { get; set; }
            public string UM { get; set; }
            public string Style { get; set; }
            public string Couleur { get; set; }
            public decimal EnMain { get; set; }
            public decimal Reserve { get; set; }
            public decimal Commande { get; set; }
            public decimal Longueur { get; set; }
            public decimal Largeur { get; set; }
            public DateTime PromotionDu { get; set; }
            public DateTime PromotionAu { get; set; }
            public bool EnLigne { get; set; }
            public decimal PrixPromo { get; set; }
            public Categories.ModeReservation ModeReservation { get; set; }
            public decimal? PrixLiquidation { get; set; }
            public string Collection { get; set; }
            public bool Retire { get; set; }
            public bool Discontinue { get; set; }
            public DateTime? DateRetrait { get; set; }
            public decimal EscomptePromotion { get; set; }
            public decimal PrixDetail { get; set; }
            public string EmplacementPlancher { get; set; }
            public string DescriptionProduit => Langue.IsAnglais() ? DescriptionAn : DescriptionFr;
        }

        public class Stock
        {
            /// <summary>succursale : ligne d'en-tête d'une succursale (Localisation porte son nom).</summary>
            public enum Type { succursale = 0, stock = 1 }
            public int IdSuccursale { get; set; }
            public int IdStock { get; set; }
            public int NumeroStock { get; set; }
            public string DyeLot { get; set; }
            public string Localisation { get; set; }
            public decimal EnMain { get; set; }
            public decimal Reserve { get; set; }
            public decimal Commande { get; set; }
            public decimal Prix { get; set; }
            public string Fournisseur { get; set; }
            public decimal? PrixLiquidation { get; set; }
            public Type TypeLigne { get; set; }
            public decimal Disponible => EnMain - Reserve;
        }

        public Produit ProduitSelectionne;
        public Stock StockSelectionne;
        public Succursale SuccursaleSelectionne;
        public CatalogueProduit.Product ProduitFournisseurSelectionne;

        private List<Produit> lstProduits = new List<Produit>();
        private List<CatalogueProduit.Product> lstProduitsFournisseur = new List<CatalogueProduit.Product>();
        private List<Stock> lstStocks = new List<Stock>();
        private List<Comptabilite.Fournisseur.CatalogueFournisseur> lstCatalogues = new List<Comptabilite.Fournisseur.CatalogueFournisseur>();
        private bool ignorerProduitsInactifs;

        public frmRechercheInv3(string produit = null, bool bloquerChamps = false, bool listeInventaire = false, bool ignorerProduitsInactifs = false)
            : this(false, false, produit, bloquerChamps, listeInventaire, ignorerProduitsInactifs) { }

        public frmRechercheInv3(bool rechercheCatalogue, bool catalogueParDefaut, string produit = null, bool bloquerChamps = false, bool listeInventaire = false, bool ignorerProduitsInactifs = false)
        {
            InitializeComponent();
            this.ignorerProduitsInactifs = ignorerProduitsInactifs;
            ChargerTraduction();

            List<Succursale> lstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut);
            lstSucc.Insert(0, new Succursale { numero = 0, nom = Langue.IsAnglais() ? "All" : "Toutes" });
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DataSource = lstSucc;

            // Le catalogue des fournisseurs n'est offert qu'aux appelants qui savent créer un
            // produit à partir d'un produit fournisseur.
            lblCatalogue.Visible = cmbCatalogue.Visible = rechercheCatalogue;
            if (rechercheCatalogue)
            {
                lstCatalogues = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstConfigurationCatalogueFournisseur();
                cmbCatalogue.Items.Add(Langue.IsAnglais() ? "(Inventory)" : "(Inventaire)");
                foreach (var c in lstCatalogues)
                    cmbCatalogue.Items.Add(Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(c.IdFournisseur, false)?.Nom ?? c.TypeFournisseur.ToString());
                cmbCatalogue.SelectedIndex = catalogueParDefaut && lstCatalogues.Count > 0 ? 1 : 0;
            }
            qitmImprimer.Visible = listeInventaire;
            if (!string.IsNullOrWhiteSpace(produit))
            {
                txtCode.Text = produit;
                txtCode.ReadOnly = bloquerChamps;
            }
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = qRibbonCaption1.Text = "Inventory search";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmRechercher.Title = "Search";
                qitmSelectionner.Title = "Select";
                qitmImprimer.Title = "Print";
                lblMotsCles.Text = "Keywords";
                lblCode.Text = "Product code";
                lblSuccursale.Text = "Branch";
                lblCatalogue.Text = "Catalogue";
                chkAvecQteEnMain.Text = "With quantity on hand";
                ColCode.HeaderText = "Product";
                ColCategorie.HeaderText = "Category";
                ColEnMain.HeaderText = "On hand";
                ColReserve.HeaderText = "Reserved";
                ColCommande.HeaderText = "On order";
                ColPrix.HeaderText = "Price";
                ColStckLocalisation.HeaderText = "Location";
                ColStckEnMain.HeaderText = "On hand";
                ColStckReserve.HeaderText = "Reserved";
                ColStckCommande.HeaderText = "On order";
                ColStckDisponible.HeaderText = "Available";
                ColStckPrix.HeaderText = "Price";
                ColStckFournisseur.HeaderText = "Supplier";
            }
        }

        private void frmRechercheInv3_Shown(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtCode.Text))
                Rechercher();
            txtMotsCles.Focus();
        }

        private bool ModeCatalogue => cmbCatalogue.Visible && cmbCatalogue.SelectedIndex > 0;

        private int? IdSuccursale => Convert.ToInt32(cmbSuccursale.SelectedValue) > 0 ? Convert.ToInt32(cmbSuccursale.SelectedValue) : (int?)null;

        private void Rechercher()
        {
            Cursor = Cursors.AppStarting;
            dgvProduits.Rows.Clear();
            dgvStocks.Rows.Clear();
            lstStocks.Clear();
            if (ModeCatalogue)
            {
                var c = lstCatalogues[cmbCatalogue.SelectedIndex - 1];
                lstProduitsFournisseur = CatalogueProduit.GetLstProduitsFournisseur(c.TypeFournisseur, txtCode.Text.Trim(), txtMotsCles.Text.Trim(), 0, c.CleActivation, 0, string.Empty, Langue.IsAnglais(),
                    null, c.UsernameFournisseur, c.PasswordFournisseur, c.NumeroClientFournisseur) ?? new List<CatalogueProduit.Product>();
                foreach (var p in lstProduitsFournisseur)
                {
                    p.IdFournisseur = c.IdFournisseur;
                    dgvProduits.Rows.Add(string.IsNullOrWhiteSpace(p.CodeProduitCompagnie) ? p.CodeProduit : p.CodeProduitCompagnie, Langue.IsAnglais() ? p.TitleAn : p.TitleFr,
                        Langue.IsAnglais() ? p.CategorieAn : p.CategorieFr);
                }
            }
            else
            {
                lstProduits = Singleton.GetInstance.GetDatabase.GetInventaire.GetLstProduitsPourRecherche(0, chkAvecQteEnMain.Checked, false, false, false, ignorerProduitsInactifs, false,
                    txtMotsCles.Text.Trim(), txtCode.Text.Trim(), null, null, null, null, null, null, null, null, 0, 0, null, IdSuccursale, false, false, false, false, false, false, false, null,
                    null, 0, null, null, null, null, null, null, null, null);
                foreach (var p in lstProduits)
                    dgvProduits.Rows.Add(p.CodeProduit, p.DescriptionProduit, Langue.IsAnglais() ? p.CategorieAn : p.CategorieFr, Methodes.DecimalToString(p.EnMain),
                        Methodes.DecimalToString(p.Reserve), Methodes.DecimalToString(p.Commande), p.PrixDetail.ToString("C"));
            }
            lblResultat.Text = (Langue.IsAnglais() ? "Products found : " : "Produits trouvés : ") + dgvProduits.RowCount;
            if (dgvProduits.RowCount > 0)
                dgvProduits.Rows[0].Selected = true;
            Cursor = Cursors.Default;
        }

        private void RemplirStocks()
        {
            dgvStocks.Rows.Clear();
            lstStocks.Clear();
            if (ModeCatalogue || dgvProduits.CurrentRow == null || dgvProduits.CurrentRow.Index >= lstProduits.Count) return;
            Produit p = lstProduits[dgvProduits.CurrentRow.Index];
            lstStocks = Singleton.GetInstance.GetDatabase.GetInventaire.GetLstStockParProduit(p.IdProduit, chkAvecQteEnMain.Checked, false, false, false, false, false);
            if (IdSuccursale.HasValue)
                lstStocks.RemoveAll(s => s.IdSuccursale != IdSuccursale.Value);
            // Une succursale sans stock ne garde pas sa ligne d'en-tête.
            lstStocks.RemoveAll(s => s.TypeLigne == Stock.Type.succursale && !lstStocks.Any(x => x.TypeLigne == Stock.Type.stock && x.IdSuccursale == s.IdSuccursale));
            foreach (var s in lstStocks)
            {
                if (s.TypeLigne == Stock.Type.succursale)
                {
                    int i = dgvStocks.Rows.Add(null, s.Localisation);
                    dgvStocks.Rows[i].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ButtonFace;
                }
                else
                    dgvStocks.Rows.Add(s.NumeroStock, s.Localisation, Methodes.DecimalToString(s.EnMain), Methodes.DecimalToString(s.Reserve), Methodes.DecimalToString(s.Commande),
                        Methodes.DecimalToString(s.Disponible), s.Prix.ToString("C"), s.Fournisseur);
            }
            dgvStocks.ClearSelection();
        }

        private void Selectionner(bool avecStock)
        {
            if (dgvProduits.CurrentRow == null) return;
            int i = dgvProduits.CurrentRow.Index;
            if (ModeCatalogue)
            {
                if (i < lstProduitsFournisseur.Count)
                    ProduitFournisseurSelectionne = lstProduitsFournisseur[i];
            }
            else if (i < lstProduits.Count)
            {
                ProduitSelectionne = lstProduits[i];
                if (avecStock && dgvStocks.SelectedRows.Count > 0 && lstStocks[dgvStocks.SelectedRows[0].Index].TypeLigne == Stock.Type.stock)
                {
                    StockSelectionne = lstStocks[dgvStocks.SelectedRows[0].Index];
                    SuccursaleSelectionne = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == StockSelectionne.IdSuccursale);
                }
            }
            else return;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (!txtCode.ReadOnly) txtCode.ResetText();
            txtMotsCles.ResetText();
            dgvProduits.Rows.Clear();
            dgvStocks.Rows.Clear();
            lstProduits.Clear();
            lstStocks.Clear();
            lblResultat.ResetText();
        }

        private void qitmRechercher_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Rechercher();
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Selectionner(true);
        }

        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (lstProduits.Count == 0) return;
            Rapports.ReportHeader header = new Rapports.ReportHeader();
            header.Title = Langue.IsAnglais() ? "INVENTORY LIST" : "LISTE D'INVENTAIRE";
            header.Company = new Parametre.InfoCompagnie().Nom;
            header.ToDate = DateTime.Now;
            new frmRechercheInv3Impression(lstProduits, new frmTrierPar.SortedResult(SortOrder.Ascending, Usager.RapportColonne.ListeInventaire.numeroProduit), IdSuccursale,
                chkAvecQteEnMain.Checked, false, false, false, false, false, header).ShowDialog();
        }

        private void txtRecherche_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                Rechercher();
            }
        }

        private void dgvProduits_SelectionChanged(object sender, EventArgs e)
        {
            // Closing the form disposes the stock grid before the product grid lets go of its rows.
            if (!Disposing && !IsDisposed)
                RemplirStocks();
        }

        private void dgvProduits_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1) Selectionner(false);
        }

        private void dgvStocks_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1) Selectionner(true);
        }
    }
}
