using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    /// <summary>
    /// Fiche d'inventaire d'un produit : ses stocks et leurs quantités par succursale; en mode
    /// ajustement, l'ajout d'une quantité dans une localisation.
    /// </summary>
    public partial class frmFicheInventaire : QRibbonForm
    {
        public enum Mode { consultation, ajustement, Consultation, Modification, Lecture, LectureEtModif }

        /// <summary>Code du produit à afficher.</summary>
        public string ProduitSelectionne;
        /// <summary>Numéro du stock à afficher ("0" ou vide : tous les stocks).</summary>
        public string StockSelectionne;

        private Mode mode;
        private Produit produit;
        private List<Stock> lstStocks = new List<Stock>();

        /// <summary>Le second argument n'a pas de sens connu chez les appelants; il n'est pas lu.</summary>
        public frmFicheInventaire(Mode mode, bool option)
        {
            InitializeComponent();
            this.mode = mode;
            qitmAjouterQte.Visible = mode == Mode.ajustement || mode == Mode.Modification || mode == Mode.LectureEtModif;
            if (Langue.IsAnglais())
            {
                Text = qRibbonCaption1.Text = "Inventory";
                qitmQuitter.Title = "Close";
                qitmRechercher.Title = "Search";
                qitmAjouterQte.Title = "Add a quantity";
                lblProduit.Text = "Product";
                lblStock.Text = "Stock";
                ColSuccursale.HeaderText = "Branch / stock";
                ColEnMain.HeaderText = "On hand";
                ColReserve.HeaderText = "Reserved";
                ColCommande.HeaderText = "On order";
                ColDisponible.HeaderText = "Available";
            }
        }

        private void frmFicheInventaire_Shown(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(ProduitSelectionne))
            {
                txtProduit.Text = ProduitSelectionne;
                Charger();
            }
            txtProduit.Focus();
        }

        private void Charger()
        {
            produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduit.Text.Trim());
            cmbStock.Items.Clear();
            dgvInventaire.Rows.Clear();
            lstStocks.Clear();
            if (produit == null)
            {
                lblDescription.Text = Langue.IsAnglais() ? "Product not found" : "Produit introuvable";
                return;
            }
            ProduitSelectionne = produit.numero;
            Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
            lblDescription.Text = (Langue.IsAnglais() ? produit.descriptionAn : produit.descriptionFr) + (cat == null ? "" : " (" + (Langue.IsAnglais() ? cat.DescriptionAn : cat.DescriptionFr) + ")");
            if (Auth.Usager.Permissions.VoirCoutProduits)
                lblDescription.Text += (Langue.IsAnglais() ? " - Average cost : " : " - Coût moyen : ") + Convert.ToDecimal(produit.coutMoyen).ToString("C");
            lstStocks = Singleton.GetInstance.GetDatabase.GetStock.GetLstStockParProduit(produit.id);
            cmbStock.Items.Add(Langue.IsAnglais() ? "All" : "Tous");
            foreach (Stock s in lstStocks)
                cmbStock.Items.Add(s.numero);
            int i = lstStocks.FindIndex(s => s.numero.ToString() == StockSelectionne);
            cmbStock.SelectedIndex = i + 1;
        }

        private void AfficherInventaire()
        {
            if (produit == null) return;
            Stock stock = StockEnCours;
            StockSelectionne = stock == null ? "0" : stock.numero.ToString();
            using (Connexion cx = new Connexion(true))
            {
                cx.MySqlCommande.Connection.Open();
                Stock.AfficherInventaireAvecMax(cx.MySqlCommande, dgvInventaire, produit.id, stock == null ? 0 : stock.id, 0);
                cx.MySqlCommande.Connection.Close();
            }
        }

        private Stock StockEnCours => cmbStock.SelectedIndex > 0 ? lstStocks[cmbStock.SelectedIndex - 1] : null;

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmRechercher_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmRechercheInv3 frm = new frmRechercheInv3(txtProduit.Text.Trim());
            frm.ShowDialog();
            if (frm.ProduitSelectionne == null) return;
            txtProduit.Text = frm.ProduitSelectionne.CodeProduit;
            StockSelectionne = frm.StockSelectionne?.NumeroStock.ToString();
            Charger();
        }

        private void qitmAjouterQte_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Stock stock = StockEnCours;
            if (stock == null)
            {
                MessageBox.Show(Langue.IsAnglais() ? "Please select a stock." : "Veuillez sélectionner un stock.", "Attention");
                return;
            }
            new frmChangerLocalisation(stock.id, Auth.IdSuccursale, Convert.ToDecimal(produit.coutMoyen), Convert.ToDecimal(stock.coutAchat)).ShowDialog();
            AfficherInventaire();
        }

        private void txtProduit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            e.SuppressKeyPress = true;
            StockSelectionne = null;
            Charger();
        }

        private void cmbStock_SelectedIndexChanged(object sender, EventArgs e)
        {
            AfficherInventaire();
        }
    }
}
