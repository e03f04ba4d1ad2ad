using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    /// <summary>
    /// Inventaire d'entrepôt : les localisations d'un stock dans une succursale et leurs
    /// quantités; l'ajout d'une quantité dans une localisation. Ouvert depuis un retour de
    /// marchandise, il montre le produit retourné.
    /// </summary>
    public partial class frmInventaireEntrepot : QRibbonForm
    {
        private Produit produit;
        private List<Stock> lstStocks = new List<Stock>();

        public frmInventaireEntrepot(Notification notif = null)
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = qRibbonCaption1.Text = "Warehouse inventory";
                qitmQuitter.Title = "Close";
                qitmRechercher.Title = "Search";
                qitmAjouterQte.Title = "Add a quantity";
                lblProduit.Text = "Product";
                lblSuccursale.Text = "Branch";
                ColLocalisation.HeaderText = "Location";
                ColQuantite.HeaderText = "Quantity";
            }
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DataSource = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut);
            cmbSuccursale.SelectedValue = Auth.IdSuccursale;
            if (notif != null && notif.idLigneTransaction > 0)
            {
                Transaction.Detail dtl = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(notif.idLigneTransaction);
                Produit p = dtl == null ? null : Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit ?? 0);
                if (p != null) Charger(p.numero, dtl.IdStock ?? 0);
            }
        }

        private void Charger(string code, int idStock = 0)
        {
            txtProduit.Text = code;
            produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(code);
            cmbStock.Items.Clear();
            dgvLocalisations.Rows.Clear();
            lstStocks.Clear();
            lblDescription.Text = produit == null ? (Langue.IsAnglais() ? "Product not found" : "Produit introuvable") : (Langue.IsAnglais() ? produit.descriptionAn : produit.descriptionFr);
            if (produit == null) return;
            lstStocks = Singleton.GetInstance.GetDatabase.GetStock.GetLstStockParProduit(produit.id);
            foreach (Stock s in lstStocks)
                cmbStock.Items.Add(s.numero);
            int i = lstStocks.FindIndex(s => s.id == idStock);
            if (lstStocks.Count > 0)
                cmbStock.SelectedIndex = Math.Max(0, i);
        }

        private Stock StockEnCours => cmbStock.SelectedIndex > -1 ? lstStocks[cmbStock.SelectedIndex] : null;

        private void AfficherLocalisations()
        {
            dgvLocalisations.Rows.Clear();
            if (StockEnCours == null || cmbSuccursale.SelectedValue == null) return;
            foreach (LocalisationStock ls in Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLstLocalisationStockParIdStckEtSuccursaleSansType(StockEnCours.id, Convert.ToInt32(cmbSuccursale.SelectedValue), false))
                dgvLocalisations.Rows.Add(ls.nom, Methodes.DecimalToString(ls.quantite));
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmRechercher_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmRechercheInv3 frm = new frmRechercheInv3(txtProduit.Text.Trim());
            frm.ShowDialog();
            if (frm.ProduitSelectionne != null)
                Charger(frm.ProduitSelectionne.CodeProduit, frm.StockSelectionne?.IdStock ?? 0);
        }

        private void qitmAjouterQte_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (StockEnCours == null) return;
            new frmChangerLocalisation(StockEnCours.id, Convert.ToInt32(cmbSuccursale.SelectedValue), Convert.ToDecimal(produit.coutMoyen), Convert.ToDecimal(StockEnCours.coutAchat)).ShowDialog();
            AfficherLocalisations();
        }

        private void txtProduit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            e.SuppressKeyPress = true;
            Charger(txtProduit.Text.Trim());
        }

        private void cmbStockOuSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            AfficherLocalisations();
        }
    }
}
