/*
 * Event handlers for the order form's grids and tab control. On the supplier grid, a header click
 * re-sorts lstAReserveChezFourn itself and redraws through ChargerTblCommande. A double-click on a
 * detail row with an order in progress loads that order from the database singleton and opens it
 * as an MDI child in frmBonDeCommande. A header double-click sets every selectable row to one
 * state, and a custom header image replaces the selection checkbox column header. The online-order
 * grid gets its cell values on demand from lstCommandesEnLigne, and reads of those entries happen
 * inside lock(token). Changing tab resets the ribbon items and panels, sets the title, text and
 * icon for the new tab, and then refreshes the data once initializedDone is set.
 */
using CsvHelper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmProduitACommander : QRibbonForm
    {
        #region Gestion des événements

        /// <summary>
        /// clic sur une colonne du tableau
        /// Tri le DataGridView en fonction de la colonne cliqué
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvFournisseur_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left-button clicks sort; any other button leaves both the glyph and the list
            // order unchanged.
            if (e.Button == MouseButtons.Left)
            {
                // A NotSortable column returns early, so neither its glyph nor the list is
                // touched.
                if (dgvFournisseur.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable)
                    return;


                // affichage du petit triange dans le header
                bool asc = false;                
                // The direction comes from the column's current glyph. None or Descending becomes
                // Ascending, and Ascending becomes Descending, so the first click on a newly
                // clicked column always sorts ascending.
                if (dgvFournisseur.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvFournisseur.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvFournisseur.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                // reset du triangle des autres colonnes
                foreach (DataGridViewColumn c in dgvFournisseur.Columns)
                {
                    // The clicked column is skipped and every other column's glyph is cleared, so
                    // only one header shows a sort triangle.
                    if (c.Index == e.ColumnIndex) { }
                    else
                        c.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                // The sort is applied to the backing list, not to the grid. A column name not
                // listed below still gets its glyph changed and the grid reloaded, but the row
                // order stays the same. In every case the ties are broken by IdDemande and then by
                // the integer value of TypeDeLigne, both ascending, so rows of the same request
                // stay together whichever direction the main key uses.
                switch (dgvFournisseur.Columns[e.ColumnIndex].Name)
                {
                    case "ColReferenceFourn":
                        if (asc)
                            lstAReserveChezFourn = lstAReserveChezFourn.OrderBy(r => r.Reference).ThenBy(r=>r.IdDemande).ThenBy(r=>(int)r.TypeDeLigne).ToList();
                        else
                            lstAReserveChezFourn = lstAReserveChezFourn.OrderByDescending(r => r.Reference).ThenBy(r => r.IdDemande).ThenBy(r => (int)r.TypeDeLigne).ToList();
                        break;
                    case "ColVendeurFourn":
                        if (asc)
                            lstAReserveChezFourn = lstAReserveChezFourn.OrderBy(r => r.Vendeur).ThenBy(r => r.IdDemande).ThenBy(r => (int)r.TypeDeLigne).ToList();
                        else
                            lstAReserveChezFourn = lstAReserveChezFourn.OrderByDescending(r => r.Vendeur).ThenBy(r => r.IdDemande).ThenBy(r => (int)r.TypeDeLigne).ToList();
                        break;                    
                    case "ColDateRequiseFourn":
                        if (asc)
                            lstAReserveChezFourn = lstAReserveChezFourn.OrderBy(r => r.DateRequise).ThenBy(r => r.IdDemande).ThenBy(r => (int)r.TypeDeLigne).ToList();
                        else
                            lstAReserveChezFourn = lstAReserveChezFourn.OrderByDescending(r => r.DateRequise).ThenBy(r => r.IdDemande).ThenBy(r => (int)r.TypeDeLigne).ToList();
                        break; 
                }
                // The grid is reloaded from the reordered list so the rows follow the new order.
                ChargerTblCommande(false);
            }
        }

        /// <summary>
        /// Opens the supplier order behind a product line. It acts only in ACommander mode and only
        /// for a detail row whose CommandeEnCours() is true. The bounds check rejects header
        /// double-clicks, which give RowIndex -1, and any index past the list.
        /// </summary>
        private void dgvProduit_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (mode == Mode.ACommander)
            {
                if (e.RowIndex > -1 && e.RowIndex < lstProduitACommander.Count && lstProduitACommander[e.RowIndex].TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail &&
                    lstProduitACommander[e.RowIndex].CommandeEnCours())
                {
                    // l'id est extrait de la ligne transaction
                    int idcommande = lstProduitACommander[e.RowIndex].GetIdCommandeEnCours();

                    // An id of zero or less opens nothing.
                    if (idcommande > 0)
                    {
                        // If the lookup returns null, the handler ends quietly without showing a
                        // message.
                        Entites.CommandeFournisseur commande = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(idcommande, null, null, true);

                        if (commande != null)
                        {
                            // The order form is opened with Provenance.historique.
                            frmBonDeCommande bonCommande = new frmBonDeCommande(commande, frmBonDeCommande.Provenance.historique, false);
                            // When the line has a modification request, meaning anything other
                            // than na, its IdLigneTransaction is handed to the order form through
                            // IdLigneTransactionAModifier.
                            if (lstProduitACommander[e.RowIndex].DemandeDeModification != Entites.Transaction.DemandeCommande.DemandeModification.na)
                                bonCommande.IdLigneTransactionAModifier = lstProduitACommander[e.RowIndex].IdLigneTransaction;
                            // The order form becomes a child of this form's MDI parent and is
                            // shown modeless, so this form stays usable.
                            bonCommande.MdiParent = MdiParent;
                            bonCommande.Show();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works the same way as the product-grid double-click, but with no mode check and without
        /// passing a line to modify.
        /// </summary>
        private void dgvFournisseur_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstAReserveChezFourn.Count && lstAReserveChezFourn[e.RowIndex].TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail &&
                    lstAReserveChezFourn[e.RowIndex].CommandeEnCours())
            {
                // l'id est extrait de la ligne transaction
                int idcommande = lstAReserveChezFourn[e.RowIndex].GetIdCommandeEnCours();

                if (idcommande > 0)
                {
                    Entites.CommandeFournisseur commande = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(idcommande, null, null, true);

                    if (commande != null)
                    {               
                        frmBonDeCommande bonCommande = new frmBonDeCommande(commande, frmBonDeCommande.Provenance.historique, false);                     
                        bonCommande.MdiParent = MdiParent;
                        bonCommande.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Only the header cell (RowIndex -1) of ColSelectionner is drawn by hand. The image is
        /// centered horizontally: with a cell 60 pixels wide and an image 16 wide, the offset is
        /// (60 - 16) / 2 = 22.
        /// </summary>
        private void dgvProduit_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvProduit.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                //Configure le dessin de base
                e.PaintBackground(e.ClipBounds, false);
                //dessine la checkbox, j'utilise une image pour le customiser
                Point pt = e.CellBounds.Location;  // Où le dessiner                            
                int myWidth = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                pt.X += myWidth;
                // The vertical offset is half the header height minus 8. For example, a 40-pixel
                // header puts the image 12 pixels below the top.
                pt.Y += dgvProduit.Columns["ColSelectionner"].HeaderCell.Size.Height / 2 - (8);
                //Pour les dessins dans un datagridview il faut utiliser e.graphics
                imgColumnHeader.Draw(e.Graphics, pt, 0); //Dessine 
                // Setting Handled stops the grid's default header painting from drawing over the
                // image.
                e.Handled = true;
            }
        }

        private void dgvFournisseur_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Same header drawing as in dgvProduit_CellPainting, applied to the
            // ColSelectionnerFourn column of the supplier grid.
            if (e.RowIndex == -1 && dgvFournisseur.Columns[e.ColumnIndex].Name == "ColSelectionnerFourn")
            {
                //Configure le dessin de base
                e.PaintBackground(e.ClipBounds, false);
                //dessine la checkbox, j'utilise une image pour le customiser
                Point pt = e.CellBounds.Location;  // Où le dessiner                            
                int myWidth = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                pt.X += myWidth;
                pt.Y += dgvFournisseur.Columns["ColSelectionnerFourn"].HeaderCell.Size.Height / 2 - (8);
                //Pour les dessins dans un datagridview il faut utiliser e.graphics
                imgColumnHeader.Draw(e.Graphics, pt, 0); //Dessine 
                e.Handled = true;
            }
        }

        /// <summary>
        /// Double cliquer sur l'entête d'une colonne
        /// sert à tout sélectionner ou désélectionner
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProduit_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // On the online tab when orders are loaded, and on the received-orders and
            // supplier-orders tabs, a header double-click does nothing. Otherwise the current mode
            // decides what gets toggled.
            if ((qTabControl1.SelectedTab == tabEnLigne && lstCommandesEnLigne != null && lstCommandesEnLigne.Count > 0))
            {
            }
            else if (qTabControl1.SelectedTab == tabCommandeRecu || qTabControl1.SelectedTab == tabCommandeFournisseur)
            {
            }
            else
                switch (mode)
                {
                    case Mode.ACommander:                       
                        if (lstProduitACommander != null && lstProduitACommander.Count > 0)
                        {
                            // The selected list is created the first time it is needed.
                            if (lstProduitACommanderSelectionner == null)
                                lstProduitACommanderSelectionner = new List<Entites.Transaction.ProduitACommander>();

                            // The new state is the inverse of the first detail row that has no
                            // purchase order number, so a mixed selection is forced to a single
                            // state. Nothing changes if no detail row without a number exists, for
                            // example when every detail line is already on an order.
                            Entites.Transaction.ProduitACommander prod = lstProduitACommander.FirstOrDefault(p => p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail && string.IsNullOrWhiteSpace(p.NumeroCommande));
                            if (prod == null)
                                break;
                            // Every detail row receives this one state, including rows that
                            // already have an order number, even though only rows without a number
                            // decide it.
                            bool etat = !prod.Selectionne;

                            // A row being cleared is removed from lstProduitACommanderSelectionner
                            // by matching IdLigneTransaction, and a row being set is appended to
                            // it.
                            lstProduitACommander.FindAll(p => p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail).ForEach(p =>
                            {
                                p.Selectionne = etat;
                                if (!etat)
                                    lstProduitACommanderSelectionner.RemoveAll(pp=>pp.IdLigneTransaction == p.IdLigneTransaction);
                                else
                                    lstProduitACommanderSelectionner.Add(p);
                            });
                            // Refresh repaints the grid so the checkboxes show the new Selectionne
                            // values.
                            dgvProduit.Refresh();
                        }
                        break;
                    // Both transfer modes share the same toggle logic.
                    case Mode.ATransferer:
                    case Mode.importerDansTransfert:
                        if (lstProduitATransferer != null && lstProduitATransferer.Count > 0)
                        {
                            // Only "priorite" rows can be selected in transfer mode. Nothing
                            // changes if the list has none.
                            Entites.Transaction.ProduitATransferer.Detail prod = lstProduitATransferer.FirstOrDefault(p => p.TypeDeLigne == Entites.Transaction.ProduitATransferer.Detail.TypeLigne.priorite);
                            if (prod == null)
                                break;
                            bool etat = !prod.Selectionner;
                            // Only the Selectionner flag of "priorite" rows is changed; in this
                            // mode no separate list of selected rows is kept.
                            lstProduitATransferer.FindAll(p => p.TypeDeLigne == Entites.Transaction.ProduitATransferer.Detail.TypeLigne.priorite).ForEach(p => p.Selectionner = etat);
                            dgvProduit.Refresh();
                        }
                        break;
                }
        }

        /// <summary>
        /// Double cliquer sur l'entête d'une colonne
        /// sert à tout sélectionner ou désélectionner
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvFournisseur_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The supplier grid toggles selection only in ACommander mode.
            if (mode == Mode.ACommander)
            {
                if (lstAReserveChezFourn != null && lstAReserveChezFourn.Count > 0)
                {
                    // The new state is the inverse of the first detail row's Selectionne value and
                    // is applied to every detail row. No separate list of selected rows is updated
                    // here.
                    Entites.Transaction.ProduitACommander prod = lstAReserveChezFourn.First(p => p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail);                   
                    bool etat = !prod.Selectionne;                   
                    lstAReserveChezFourn.FindAll(p => p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail).ForEach(p => p.Selectionne = etat);
                    dgvFournisseur.Refresh();
                }
            }
        }

        /// <summary>
        /// Supplies each cell's value on demand, by column name, from the order at the same row
        /// index. The product, description and quantity columns get no value here, so those cells
        /// stay empty.
        /// </summary>
        private void dgvEnLigne_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            
            if (e.RowIndex > -1 && e.RowIndex < lstCommandesEnLigne.Count)
            {
                // The read happens inside the same lock(token) that dgvEnLigne_CellDoubleClick
                // uses while polling ThreadCompleted.
                lock (token)
                {
                    Entites.CommandeEnLigne commande = lstCommandesEnLigne[e.RowIndex];
                    switch (dgvEnLigne.Columns[e.ColumnIndex].Name)
                    {                     
                        case "ColNoCommandeEnLigne":                           
                                e.Value = commande.Numero;
                            break;
                        case "ColDateEnLigne":
                                // ToShortDateString formats the date with the current culture.
                                e.Value = commande.Date.ToShortDateString();
                            break;
                        case "ColStatutLivraison":
                                e.Value = commande.MethodeExpedition;
                            break;
                        case "ColClientEnLigne":
                                e.Value = commande.Client;
                            break;
                        case "ColMarchandEnLigne":
                            e.Value = commande.Marchand;
                            break;
                        case "ColSuccursaleMarchandEnLigne":
                                e.Value = commande.VilleMarchand; 
                            break;
                        case "ColAdresseEnLigne":
                                e.Value = commande.Adresse;
                            break;
                        case "ColEmail":
                                e.Value = commande.Courriel;
                            break;
                        case "ColTelephoneEnLigne":
                                e.Value = commande.Telephone;
                            break;
                        case "ColProduitEnLigne":                          
                            break;
                        case "ColDescriptionEnLigne":                           
                            break; 
                        case "ColQteAcheteEnLigne":                            
                            break;
                        case "ColTotal":
                                // The "C" format shows the total in the current culture's currency
                                // format.
                                e.Value =  commande.Total.ToString("C");
                            break;
                        case "ColDateLivraison":
                                // An order with no delivery date shows an empty cell.
                                e.Value = commande.DateLivraison != null ? commande.DateLivraison.Value.ToShortDateString() : null;
                            break;
                        case "ColStatut":
                            // A null status leaves the cell empty; any other status is shown in
                            // upper case.
                            if (commande.StrStatus != null)
                                e.Value = commande.StrStatus.ToUpper();
                            break;
                        case "ColSelectionnerEnLigne":
                            e.Value = commande.Selectionner;
                            break;
                       
                    }
                }                
            }
        }

        /// <summary>
        /// Having a DataError handler, even an empty one, stops the DataGridView from showing its
        /// default error dialog when a cell value cannot be displayed.
        /// </summary>
        private void dgvEnLigne_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Changement d'onglet de produit
        /// </summary>
        private void qTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every tab-specific panel and ribbon item is hidden first, then the branch for the
            // selected tab shows only what that tab needs.
            pnlMotsClesCC.Visible = false;
            pnlLegendeCommandes.Visible = false;
            pnlLegendeCommandeClient.Visible = false;
            customPanel4.Visible = false;
            qitmCompleterCommande.Visible = false;
            qitmAnnulerCommande.Visible = false;
           
            // Each branch sets the ribbon button title and the window text in English or French,
            // according to Langue.IsAnglais(), and then sets the matching icons.
            if (qTabControl1.SelectedTab == tabEnLigne)
            {
                if (Langue.IsAnglais())
                {
                    qitmCreerBonCommande.Title = "Generate a purchase agreement";
                    Text = "Orders received online";
                }
                else
                {
                    qitmCreerBonCommande.Title = "Générer un bon de vente";
                    Text = "Commandes reçues en ligne";
                }
                Icon = RENSATIX.Properties.Resources.cash_stack16x16;
                qitmCreerBonCommande.Icon = RENSATIX.Properties.Resources.cash_stack16x16;
                ChangeFieldsVisibleState(false);

                customPanel4.Visible = true;
                qitmCompleterCommande.Visible = true;
                qitmAnnulerCommande.Visible = true; 
            }
            else if (qTabControl1.SelectedTab == tabCommandeRecu)
            {           
                // modeencours becomes detaille as soon as lstTransaction holds at least one detail
                // line; it becomes entete when the list is null or has no detail lines.
                if (lstTransaction != null && lstTransaction.Count(c => c.TypeDeLigne == Entites.Transaction.TypeLigne.detail) > 0)
                    modeencours = ModeTransaction.detaille;
                else
                    modeencours = ModeTransaction.entete;

                if (Langue.IsAnglais())
                {
                    qitmCreerBonCommande.Title = "Open the purchase agreement";
                    Text = "Orders received from customers";
                }
                else
                {
                    qitmCreerBonCommande.Title = "Consulter le bon de vente";
                    Text = "Commandes reçues des clients";
                }
                Icon = RENSATIX.Properties.Resources.cash_stack16x16;
                qitmCreerBonCommande.Icon = RENSATIX.Properties.Resources.cash_stack16x16;
                ChangeFieldsVisibleState(false);

                customPanel3.Visible = false;
                pnlMotsClesCC.Visible = true;
                // The customer-order legend appears only when the distributed catalogue module is
                // active.
                if (Entites.Singleton.GetInstance.GetModuleCatalogueDistribueActif)
                    pnlLegendeCommandeClient.Visible = true;

                // The size-changed handler is called directly, with a null sender and null
                // arguments, after the panel visibility changes.
                frmProduitACommander_SizeChanged(null, null);
            }
            else if (qTabControl1.SelectedTab == tabCommandeFournisseur)
            {
                // Uses the same rule as the received-orders tab, applied to detail lines in
                // lstCommandeEnCours.
                if(lstCommandeEnCours != null && lstCommandeEnCours.Count(c => c.TypeDeLigne == Entites.CommandeFournisseur.TypeLigne.detail) > 0)
                    modeencours = ModeTransaction.detaille;
                else
                    modeencours = ModeTransaction.entete;
               
                if (Langue.IsAnglais())
                {
                    qitmCreerBonCommande.Title = "Open the purchase order";
                    Text = "Supplier orders in progress";
                }
                else
                {
                    qitmCreerBonCommande.Title = "Consulter le bon de commande";
                    Text = "Commandes fournisseur en cours";                   
                }
                Icon = Properties.Resources.wishlist_add16x16;
                qitmCreerBonCommande.Icon = Properties.Resources.wishlist_add16x16;

                ChangeFieldsVisibleState(false);
                customPanel3.Visible = false;
                // The supplier-order legend appears when either the supplier catalogue module or
                // the internal catalogue module is active.
                if(Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif|| Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif) 
                    pnlLegendeCommandes.Visible = true;

                // Supplier orders are loaded on the first visit to this tab after initialization,
                // while lstCommandeEnCours is still null.
                if(lstCommandeEnCours == null && initializedDone)
                    ChargerTblCommandeEnCours(true);

                frmProduitACommander_SizeChanged(null, null);
                // The qitmViderEcran item is made visible in this branch.
                qitmViderEcran.Visible = true;
            }
            else
            {
               if(Langue.IsAnglais())
                {
                    qitmCreerBonCommande.Title = "Create a purchase order";
                    Text = "Products to order";
                }
                else
                {
                    qitmCreerBonCommande.Title = "Créer un bon de commande";
                    Text = "Produits à commander";                   
                }

                Icon = RENSATIX.Properties.Resources.wishlist_add16x16;
                qitmCreerBonCommande.Icon = RENSATIX.Properties.Resources.wishlist_add16x16;
               
                // This is the only branch that passes true to ChangeFieldsVisibleState; every
                // other tab passes false.
                ChangeFieldsVisibleState(true);
            }
          
            // The refresh runs only after initialization, so tab changes made during setup do not
            // reload data.
            if (initializedDone)
                qitmRafrachir_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Opens the details of an online order. The UI thread spins in a loop until the row's
        /// ThreadCompleted flag becomes true, reading it inside lock(token), and shows the
        /// AppStarting cursor while it waits.
        /// </summary>
        private void dgvEnLigne_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstCommandesEnLigne.Count)
            {             
                Cursor = Cursors.AppStarting;
                bool cont;
                do
                {
                    lock(token)
                    {
                       cont = lstCommandesEnLigne[e.RowIndex].ThreadCompleted;                       
                    }
                } while (!cont) ;
                Cursor = Cursors.Default;
                // The details form receives the same order object that the grid reads from.
                frmInfoCommandeEnLigne frmInfoCommande = new frmInfoCommandeEnLigne(lstCommandesEnLigne[e.RowIndex]);
                // Because ShowDialog is modal, the refresh below runs only after the details form
                // closes.
                frmInfoCommande.ShowDialog();

                // The refresh reloads the data so that any changes made in the details form appear
                // in the grid.
                qitmRafrachir_MenuItemActivated(null, null);
            }            
        }
        #endregion
    }
}
