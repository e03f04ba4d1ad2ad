/*
 * Shows the product lines of one price update as a paged, sortable, read-only grid, marks changed
 * fields in red, and prints labels for the products the user checks. The constructor takes a
 * header product and the full list, applies translations, adapts panels and columns to the update
 * type and the client's grouping, removes products of suppliers flagged not to synchronise, then
 * keeps the first 250 products as the current page. The grid runs in virtual mode: RemplirTbl only
 * sets the row count, and CellValueNeeded and CellFormatting read every value from lstProduits by
 * row index, so that list and the row count must always change together. The Shown handler loads
 * the referencing table that the cell lookups need before the first fill. The paging buttons and
 * the page box all go through txtPage_Validating, which slices a new 250-product page from the
 * full list.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Solvaria_Regroupement;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Flickering;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmHistoriqueUpdate : QRibbonForm
    {
        #region Variables
        /// <summary>
        /// Header of the update. Its TypeDeMiseAJour decides which panels and columns appear, which
        /// number ColCode shows and which product number printing looks up. Its dates and
        /// description fill the top labels.
        /// </summary>
        private Produit entete = null;
        /// <summary>
        /// Current page, at most 250 products. Its order is the grid's row order, because in
        /// virtual mode row i reads lstProduits[i]. Sorting replaces it with a reordered copy, and
        /// Rafraichir replaces it with a fresh slice.
        /// </summary>
        private List<Produit> lstProduits;
        /// <summary>
        /// Full product list. It is the same List instance the caller passed, so the supplier
        /// filter in Chargement also removes entries from the caller's list. Page slices share its
        /// Produit objects, so label check marks stay on products across page changes.
        /// </summary>
        private List<Produit> lstProduitsEntier;
        /// <summary>
        /// Zero-based index of the page shown. After construction, only txtPage_Validating changes
        /// it.
        /// </summary>
        private int page;
        /// <summary>
        /// Zero-based index of the last page. It stays 0 when every product fits on one page.
        /// </summary>
        private int nbrpagemax;
        /// <summary>
        /// Referencing entries from the database, filled in the Shown handler. CellValueNeeded uses
        /// them to map category and unit texts that have no direct match. The field is null until
        /// the form is shown.
        /// </summary>
        private List<Entites.SolvaRia.Referencement> lstReferencements;
        #endregion

        #region Constructeur
        /// <summary>
        /// Builds the form from the header and its products, then works out paging. An empty list
        /// is accepted: GetRange(0, 0) returns an empty page, the counts below are equal and the
        /// paging panel is hidden.
        /// </summary>
        public frmHistoriqueUpdate(Produit entete, List<Produit> lst)
        {
            InitializeComponent();
            this.entete = entete;
            lstProduitsEntier = lst;
            int quantite = lst.Count;
            // This first slice comes from the unfiltered list and exists before Chargement runs,
            // because the promotion branch there reads its end dates from lstProduits.
            lstProduits = lst.GetRange(0, (quantite < 250 ? quantite : 250));
            // Translation must run first. Chargement then overrides some of the same texts, such
            // as label3 and the price and cost headers for a promotion. Run in the other order, an
            // English promotion would show "Effective date" and "Price" instead of the promotion
            // captions.
            ChargerTraduction();
            Chargement();
            // Re-slices after Chargement has removed the products of unsynchronised suppliers, so
            // the first page and the count comparison below reflect the filtered list.
            lstProduits = lstProduitsEntier.GetRange(0, Math.Min(lstProduitsEntier.Count, 250));
            page = 0;
            nbrpagemax = 0;
            // Equal counts mean the whole list fits on one page (250 products or fewer), so the
            // paging controls are hidden and nbrpagemax stays 0.
            if (lstProduitsEntier.Count == lstProduits.Count)
                pnlPages.Visible = false;
            else
            {
                // The last page index is the page count minus one. With 600 products, 600 / 250 =
                // 2.4, which rounds up to 3 pages, so nbrpagemax is 2 and pages 0, 1 and 2 exist.
                // The 250d keeps the division in floating point; integer division would give 2 and
                // drop the partial page.
                nbrpagemax = Convert.ToInt32(Math.Ceiling(lstProduitsEntier.Count / 250d)) - 1;
                // The form starts on page 0 with more pages to come, so only Next is usable.
                // Previous stays disabled as set in the designer.
                btnSuivant.Enabled = true;
                // Shows the last zero-based index, not a page count, so 600 products display as "0
                // / 2".
                lblTotalPage.Text = "/ " + nbrpagemax;
                // Seeds the box with 0 so the first Validating call matches the current page and
                // does nothing until the number changes.
                txtPage.Text = page.ToString();
            }
        }
        #endregion

        #region Methodes
        /// <summary>
        /// Switches the form texts to English when the language is English; otherwise the French
        /// texts set in the designer remain. Only captions change here; visibility and layout are
        /// set in Chargement.
        /// </summary>
        public void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "History of price updates";
                label2.Text = "Update type";
                label3.Text = "Effective date";
                label7.Text = "End of the promotion";
                label4.Text = "End of the promo costs";

                ColCode.HeaderText = "Product code";
                ColCategorie.HeaderText = "Product category";
                ColUniteAchat.HeaderText = "Packaging";
                ColFournisseur.HeaderText = "Supplier";
                ColUM.HeaderText = "Unit measure";
                ColCout.HeaderText = "Cost";
                ColPrix.HeaderText = "Price";
                ColRetire.HeaderText = "Retired";
                ColDiscontinue.HeaderText = "Discontinued";
                ColLongueur.HeaderText = "Length";
                ColLargeur.HeaderText = "Width";
                ColCouleur.HeaderText = "Colour";
                ColNbrUnite.HeaderText = "# of units/ Packaging";
                ColPcTotal.HeaderText = "Qty total (ex: in square foot or linear foot)";
                ColDescriptionFr.HeaderText = "French description";
                ColDescriptionAn.HeaderText = "English description";
                ColSolvaria.HeaderText = "Acomba product number";
                // The print tool item sits on the toolbar, not in the grid, but its title is
                // translated here too.
                qitmImpression.Title = "Print labels of selected products";
                ColCup.HeaderText = "UPC / Bar code";
                ColBoiteParPalette.HeaderText = "Box(es) / pallet";
                ColHorsProgramme.HeaderText = "Out of program";
                ColPoids.HeaderText = "Weight";
                ColUmPoids.HeaderText = "U.M. (Weight)";
                ColEpaisseur.HeaderText = "Thickness";
                ColNonTaxable.HeaderText = "Tax free";
                ColEnMultipleDe.HeaderText = "Qty (Multiple of)";
                ColPDSF.HeaderText = "MSRP";
            }
        }

        /// <summary>
        /// Fills the header labels and fits the layout to the client's grouping and the update
        /// type, then removes products whose supplier is flagged not to synchronise. Later branches
        /// can hide columns that earlier lines left visible, but nothing here shows a column again,
        /// so a hide always wins.
        /// </summary>
        public void Chargement()
        {
            EvenementControle evct = new EvenementControle(this);
            evct.ActiverEntree(txtPage);
            // The long date format comes from the current thread culture.
            lblDateEntreeVigueur.Text = entete.DateEntreeVigueurSolvaria.ToLongDateString();
            lblDescription.Text = entete.DescriptionSolvaria;
            // Out-of-program and Concept F columns are shown only for the solvaria grouping.
            if (Singleton.GetInstance.RegroupementDuClient != Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                ColHorsProgramme.Visible = ColConceptF.Visible = false;
            // Buying members of the grouping see neither the cost nor the retail price; both
            // columns are hidden for every update type.
            if (Singleton.GetInstance.RegroupementDuClient == Comptabilite.Client.ControleRensatix.Regroupement.solvariaMembreAcheteur)
            {
                ColCout.Visible = false;
                ColPrix.Visible = false;
            }
            // A full-list modification has no promotion dates. The promotion panel is hidden and
            // the description panel moves to its place at (366, 49), closing the gap. The retired
            // and discontinued flags are hidden for this type.
            if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification)
            {
                lblTypeMiseJour.Text = Langue.IsAnglais() ? "Full list/ prices edit" : "Liste complète / Modification de prix";
                pnlPromotion.Visible = false;
                pnlDescription.Location = new Point(366, 49);
                ColDiscontinue.Visible = ColRetire.Visible = false;
            }
            else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.nouveau)
            {
                // New products use the same layout as a modification; only the type label differs.
                lblTypeMiseJour.Text = Langue.IsAnglais() ? "New products" : "Nouveaux produits";
                pnlPromotion.Visible = false;
                pnlDescription.Location = new Point(366, 49);
                ColDiscontinue.Visible = ColRetire.Visible = false;
            }
            else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.promotion)
            {
                // For a promotion the promotion panel stays visible and the description panel
                // keeps its designer position at (784, 49). The effective-date label is renamed to
                // the promotion start.
                lblTypeMiseJour.Text = "Promotion";
                label3.Text = Langue.IsAnglais() ? "Start of the promotion" : "Début de la promotion";
                // A promotion reads its end dates from the first product on the page. With no
                // product, the end date labels keep their designer text. All products of one
                // promotion are taken to share the same end dates.
                Produit prod = lstProduits.FirstOrDefault();
                // At this point lstProduits is still the slice from the unfiltered list, because
                // the supplier filter at the end of this method has not run yet.
                if (prod != null)
                    lblFinPrixVendant.Text = prod.AuPromotion.ToLongDateString();
                // FinPromoCoutant is nullable. Without a value, the cost end label keeps its
                // designer text, while AuPromotion is always formatted when a product exists.
                if (prod != null && prod.FinPromoCoutant.HasValue)
                    lblFinPrixCoutant.Text = prod.FinPromoCoutant.Value.ToLongDateString();
                // These headers override the English ones from ChargerTraduction, so the price and
                // cost columns read as promotional values in both languages.
                ColPrix.HeaderText = Langue.IsAnglais() ? "Promo price" : "Prix promo";
                ColCout.HeaderText = Langue.IsAnglais() ? "Promo cost" : "Coût promo";
                // A promotion keeps only the label, code, description, category, supplier, unit,
                // cost and price columns. Cost and price can still be hidden for buying members,
                // and ColSolvaria is hidden below.
                ColRetire.Visible = ColDiscontinue.Visible = ColLongueur.Visible = ColLargeur.Visible = ColCouleur.Visible =
                    ColStyle.Visible = ColCollection.Visible = ColNbrUnite.Visible = ColUniteAchat.Visible = ColPcTotal.Visible =
                    ColControleQteVendue.Visible = ColCup.Visible = ColBoiteParPalette.Visible = ColHorsProgramme.Visible =
                    ColConceptF.Visible = ColPoids.Visible = ColUmPoids.Visible = ColEpaisseur.Visible = ColNonTaxable.Visible =
                    ColEnMultipleDe.Visible = ColPDSF.Visible = false;
            }
            else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.retrait)
            {
                // A withdrawal keeps the retired and discontinued flags visible and hides the same
                // descriptive columns as a promotion.
                lblTypeMiseJour.Text = Langue.IsAnglais() ? "Products withdrawal" : "Retrait de produits";
                pnlPromotion.Visible = false;
                pnlDescription.Location = new Point(366, 49);
                ColLongueur.Visible = ColLargeur.Visible = ColCouleur.Visible =
                    ColStyle.Visible = ColCollection.Visible = ColNbrUnite.Visible = ColUniteAchat.Visible = ColPcTotal.Visible =
                    ColControleQteVendue.Visible = ColCup.Visible = ColBoiteParPalette.Visible = ColHorsProgramme.Visible =
                    ColConceptF.Visible = ColPoids.Visible = ColUmPoids.Visible = ColEpaisseur.Visible = ColNonTaxable.Visible =
                    ColEnMultipleDe.Visible = ColPDSF.Visible = false;
            }
            else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.changementcode)
            {
                // A product code change uses the modification layout. ColCode then shows
                // NumeroProduitModifie, and CellFormatting paints it red when it differs from the
                // current number.
                lblTypeMiseJour.Text = Langue.IsAnglais() ? "Product code edit" : "Changement code produit";
                pnlPromotion.Visible = false;
                pnlDescription.Location = new Point(366, 49);
                ColDiscontinue.Visible = ColRetire.Visible = false;
            }
            // The grouping's product number column is hidden for every update type, although
            // CellValueNeeded, CellFormatting and sorting still handle it.
            ColSolvaria.Visible = false;

            // Company settings supply the grouping merchant id used to fetch the supplier list.
            Parametre.InfoCompagnie info = new Parametre.InfoCompagnie();
            List<Comptabilite.Client.FournisseurNonSynchronise> lst = Methodes.GetLstFournisseurRegroupementPourSynchronisation(info.IdMarchandRegroupement, Singleton.GetInstance.RegroupementDuClient);
            // Keeps only the suppliers flagged NePasSynchroniser; their products are the ones
            // removed below.
            lst = lst.FindAll(f => f.NePasSynchroniser == true);
            // Removes from the full list every product whose modified supplier number equals a
            // flagged supplier's number. For example, flagged suppliers "A1" and "B2" remove every
            // product whose NumeroFournisseurModifie is "A1" or "B2". String == is ordinal, so
            // case must match. The constructor re-slices lstProduits after this.
            lst.ForEach(f => lstProduitsEntier.RemoveAll(p => p.NumeroFournisseurModifie == f.NumeroFournisseur));
        }

        /// <summary>
        /// Rebuilds the virtual grid for the current lstProduits. With VirtualMode on, adding rows
        /// only creates empty rows, and the grid then asks CellValueNeeded for each visible cell.
        /// Any change to lstProduits must be followed by this call so that the row count and the
        /// list stay in step.
        /// </summary>
        public void RemplirTbl()
        {
            Cursor = Cursors.AppStarting;
            dgvProduits.Rows.Clear();
            // Rows.Add(int) rejects a count below 1, so an empty page simply leaves the grid with
            // no rows.
            if (lstProduits.Count > 0)
                dgvProduits.Rows.Add(lstProduits.Count);
            // Clears any selection the refill may leave, so no product appears highlighted after
            // the table is rebuilt.
            dgvProduits.ClearSelection();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Slices the current page out of the full list and redraws. Page p starts at index 250 *
        /// p, and the last page takes only what remains: with 600 products and page 2, indmin is
        /// 500, 500 + 250 exceeds 600, so qte is 100. page must lie between 0 and nbrpagemax, which
        /// txtPage_Validating ensures. Any sort order on the previous page is lost because the
        /// slice comes straight from lstProduitsEntier; the header's sort arrow is left as it was.
        /// </summary>
        public void Rafraichir()
        {
            int indmin = 250 * page;
            int qte = 250;
            if (indmin + 250 > lstProduitsEntier.Count)
                qte = lstProduitsEntier.Count - indmin;
            lstProduits = lstProduitsEntier.GetRange(indmin, qte);
            RemplirTbl();
        }
        #endregion

        #region Evenements
        /// <summary>
        /// Ferme la fenêtre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void frmHistoriqueUpdate_Shown(object sender, EventArgs e)
        {
            // Loads the referencing table before the first fill. Rows exist only after RemplirTbl,
            // and CellValueNeeded searches lstReferencements whenever a category or unit cell
            // lacks a direct match, so reversing these steps would call Find on a null list.
            lstReferencements = Singleton.GetInstance.GetDatabase.GetSolvaRia.GetLstReferencement();
            RemplirTbl();
        }

        /// <summary>
        /// Imprimer l'étiquette des produits sélectionnés
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmImpression_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Only check marks on the current page count. Products checked on other pages keep
            // their flag but are neither tested here nor printed.
            if (lstProduits.FindAll(pr => pr.SelectionEtiquette).Count <= 0)
            {
                string msg = "Vous devez sélectionner les produits que vous désirez imprimer";
                if (Langue.IsAnglais())
                    msg = "You must select products you would like to print";
                MessageBox.Show(msg, "Attention");
                return;
            }
            // The AppStarting cursor shows during the per-product database lookups below.
            Cursor = Cursors.AppStarting;
            List<Stock> lstStocks = new List<Stock>();
            foreach (Produit produit in lstProduits.FindAll(pr => pr.SelectionEtiquette))
            {
                // Looks up the stored product by the same number ColCode shows:
                // NumeroProduitModifie for a code change, otherwise the current number. A product
                // that is not found is skipped silently.
                Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.changementcode ? produit.NumeroProduitModifie : produit.numero);
                if (prod == null)
                    continue;
                // Each label is built from the product's most recent stock record.
                Stock stock = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id);
                lstStocks.Add(stock);
            }
            Cursor = Cursors.Default;
            // If none of the checked products is found, no dialog opens and no message is shown.
            if (lstStocks.Count > 0)
            {
                // The label dialog receives the collected stocks and a newly constructed
                // LocalisationStock, and is shown modally.
                frmEtiquette fenetre = new frmEtiquette(lstStocks, new LocalisationStock());
                fenetre.ShowDialog();
            }
        }

        /// <summary>
        /// Permet de gérer le dessin de l'entête de la première colonne pour simuler un checkbutton
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProduits_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have RowIndex -1. Only the label column's header is drawn by hand;
            // every other cell keeps the default painting.
            if (e.RowIndex == -1)
            {
                if (dgvProduits.Columns[e.ColumnIndex].Name == ColEtiquette.Name)
                {
                    // Paints only the header background, without the "Etiquette" caption, which
                    // the icon replaces.
                    e.PaintBackground(e.ClipBounds, false);
                    Point pt = e.CellBounds.Location;
                    // Centres the icon horizontally. With a 30-pixel column and a 16-pixel image,
                    // the offset is (30 - 16) / 2 = 7; integer division drops half pixels.
                    int posImageTopHorzAlign = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                    pt.X += posImageTopHorzAlign;
                    // The icon's top sits at half the header height minus 4 pixels. With a
                    // 24-pixel header it starts 8 pixels down.
                    pt.Y += ((dgvProduits.Columns["ColEtiquette"].HeaderCell.Size.Height / 2) - 4);
                    imgColumnHeader.Draw(e.Graphics, pt, 0);
                    // Handled stops the grid from painting its own header content over the icon.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Permet de cocher séléctionner le checkbutton
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProduits_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Toggling works on the Produit, not on the cell. The grid is read-only and virtual,
            // so the check box shows whatever CellValueNeeded returns from SelectionEtiquette. The
            // bounds check ignores header clicks and any row beyond the current page.
            if (e.RowIndex > -1 && e.RowIndex < lstProduits.Count)
            {
                if (dgvProduits.Columns[e.ColumnIndex].Name == ColEtiquette.Name)
                {
                    Produit prod = lstProduits[e.RowIndex];
                    if (prod.SelectionEtiquette == true)
                        prod.SelectionEtiquette = false;
                    else prod.SelectionEtiquette = true;
                    dgvProduits.EndEdit();
                }
            }
        }

        private void dgvProduits_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                // Double-clicking the label column header checks or unchecks every product on the
                // current page at once. The single-click handler returns early for this column, so
                // the double click does not also sort.
                if (dgvProduits.Columns[e.ColumnIndex].Name == ColEtiquette.Name && lstProduits != null && lstProduits.Count > 0)
                {
                    // The first loop only reads the first product and then breaks: the new state
                    // is the opposite of that product's state. If the first product is checked,
                    // all products become unchecked; if it is unchecked, all become checked,
                    // whatever the others hold.
                    bool isSelected = false;
                    //Gérer deux états coher et décocher
                    foreach (Produit rec in lstProduits)
                    {
                        //Vérifier si la première case est cocher
                        isSelected = !rec.SelectionEtiquette;
                        break;
                    }
                    //Gérer la case à cocher commune
                    foreach (Produit rec in lstProduits)
                    {
                        rec.SelectionEtiquette = isSelected;
                    }
                    //Terminer gestion case à cocher commune
                    dgvProduits.EndEdit();
                    // Refresh repaints the grid, so it asks CellValueNeeded again and the check
                    // boxes show the new flags.
                    dgvProduits.Refresh();
                }
            }
        }

        /// <summary>
        /// Sorts the current page by the clicked column, alternating between ascending and
        /// descending. Only lstProduits is reordered, never the full list, so sorting never moves
        /// products between pages.
        /// </summary>
        private void dgvProduits_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgvProduits.Columns[e.ColumnIndex].Name == ColEtiquette.Name)
                return;
            if (e.Button == MouseButtons.Left)
            {
                bool astcroissant = false;
                // The column's arrow holds the sort state. Anything other than ascending (none on
                // a first click, or descending) leads to ascending; ascending flips to descending.
                if (dgvProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    astcroissant = true;
                    dgvProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvProduits.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                //On cache tout les autres glyphs affichées
                foreach (DataGridViewColumn col in dgvProduits.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;
                    // Other columns lose their arrow, so the next click on any of them starts
                    // again at ascending.
                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                // Every column except the label column has a case. OrderBy and OrderByDescending
                // are stable, so products with equal keys keep their previous relative order.
                switch (dgvProduits.Columns[e.ColumnIndex].Name)
                {
                    case "ColCode":
                        // Sorts by the same value ColCode shows: the new number for a code change,
                        // otherwise the current number.
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.changementcode ? r.NumeroProduitModifie : r.numero).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.changementcode ? r.NumeroProduitModifie : r.numero).ToList();
                        break;
                    case "ColSolvaria":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.CodeSolvariaModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.CodeSolvariaModifie).ToList();
                        break;
                    case "ColDescriptionFr":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.DescriptionFrModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.DescriptionFrModifie).ToList();
                        break;
                    case "ColDescriptionAn":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.DescriptionAnModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.DescriptionAnModifie).ToList();
                        break;
                    case "ColCategorie":
                        // Category sort uses the CategorieModifie text, which CellValueNeeded
                        // rewrites to the local description once a cell is displayed. Rows not yet
                        // shown still hold the imported text.
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.CategorieModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.CategorieModifie).ToList();
                        break;
                    case "ColFournisseur":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.FournisseurModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.FournisseurModifie).ToList();
                        break;
                    case "ColUM":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.UniteMesureModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.UniteMesureModifie).ToList();
                        break;
                    case "ColPrix":
                        // Price and cost sort on the cached strings PrixHistorique and
                        // CoutHistorique, which CellValueNeeded fills only when a cell is
                        // displayed. The order is textual, so "$100.00" comes before "$20.00".
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.PrixHistorique).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.PrixHistorique).ToList();
                        break;
                    case "ColCout":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.CoutHistorique).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.CoutHistorique).ToList();
                        break;
                    case "ColRetire":
                        // Boolean keys order false before true, so an ascending sort lists
                        // products that are not retired first.
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.Retire).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.Retire).ToList();
                        break;
                    case "ColDiscontinue":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.Discontinue).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.Discontinue).ToList();
                        break;
                    case "ColLongueur":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.LongueurModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.LongueurModifie).ToList();
                        break;
                    case "ColLargeur":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.LargeurModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.LargeurModifie).ToList();
                        break;
                    case "ColCouleur":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.CouleurModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.CouleurModifie).ToList();
                        break;
                    case "ColCollection":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.CollectionModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.CollectionModifie).ToList();
                        break;
                    case "ColNbrUnite":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.NbrUniteModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.NbrUniteModifie).ToList();
                        break;
                    case "ColPcTotal":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.ContenantTotalModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.ContenantTotalModifie).ToList();
                        break;
                    case "ColUniteAchat":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.UniteAchatModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.UniteAchatModifie).ToList();
                        break;
                    case "ColStyle":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.StyleModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.StyleModifie).ToList();
                        break;
                    case "ColControleQteVendue":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.ControleQuantiteModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.ControleQuantiteModifie).ToList();
                        break;
                    case "ColCup":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.CupModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.CupModifie).ToList();
                        break;
                    case "ColBoiteParPalette":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.BoiteParPaletteModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.BoiteParPaletteModifie).ToList();
                        break;
                    case "ColHorsProgramme":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.HorsProgrammeModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.HorsProgrammeModifie).ToList();
                        break;
                    case "ColConceptF":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.ConceptFModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.ConceptFModifie).ToList();
                        break;
                    case "ColEnMultipleDe":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.EnMultipleDeModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.EnMultipleDeModifie).ToList();
                        break;
                    case "ColPDSF":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.PDSFModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.PDSFModifie).ToList();
                        break;
                    case "ColEpaisseur":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.EpaisseurModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.EpaisseurModifie).ToList();
                        break;
                    case "ColPoids":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.PoidsModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.PoidsModifie).ToList();
                        break;
                    case "ColUmPoids":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.UniteMesurePoidsModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.UniteMesurePoidsModifie).ToList();
                        break;
                    case "ColNonTaxable":
                        if (astcroissant)
                            lstProduits = lstProduits.OrderBy(r => r.NonTaxableModifie).ToList();
                        else lstProduits = lstProduits.OrderByDescending(r => r.NonTaxableModifie).ToList();
                        break;
                }
                // The row count is unchanged, but clearing and re-adding the rows makes the grid
                // ask for every value again in the new order.
                RemplirTbl();
            }
        }

        /// <summary>
        /// Remplis les cases des colonnes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProduits_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Supplies every cell in virtual mode: row i reads lstProduits[i]. Header requests and
            // rows past the list get no value, which leaves the cell empty.
            if (e.RowIndex > -1 && lstProduits != null && e.RowIndex < lstProduits.Count)
            {
                Produit p = lstProduits[e.RowIndex];
                switch (dgvProduits.Columns[e.ColumnIndex].Name)
                {
                    case "ColEtiquette":
                        // The label column reflects the in-memory flag that the click and
                        // double-click handlers toggle.
                        e.Value = p.SelectionEtiquette;
                        break;
                    case "ColCode":
                        // For a code change the grid shows the new product number, which is also
                        // the number printing looks up.
                        e.Value = entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.changementcode ? p.NumeroProduitModifie : p.numero;
                        break;
                    case "ColSolvaria":
                        e.Value = p.CodeSolvariaModifie;
                        break;
                    case "ColDescriptionFr":
                        e.Value = p.DescriptionFrModifie;
                        break;
                    case "ColDescriptionAn":
                        e.Value = p.DescriptionAnModifie;
                        break;
                    case "ColCategorie":
                        // Resolves the imported category text to a local category, first by its
                        // French or English description ignoring case, then through a referencing
                        // entry of type category whose ValeurXml matches. With no match, e.Value
                        // is not set and the cell stays empty.
                        Entites.Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.DescriptionFr.ToUpper() == p.CategorieModifie.ToUpper() || c.DescriptionAn.ToUpper() == p.CategorieModifie.ToUpper());
                        if (cat == null)
                        {
                            Entites.SolvaRia.Referencement rec = lstReferencements.Find(r => r.TypeErreur == Entites.SolvaRia.Erreur.Type.categorie && r.ValeurXml.ToUpper() == p.CategorieModifie.ToUpper().ToUpper());
                            if (rec != null)
                            {
                                cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == rec.IdEntiteRensatix);
                            }
                        }
                        if (cat != null)
                        {
                            // On a match the product's text becomes cat.Description. This writes
                            // to the Produit shared with lstProduitsEntier, so the resolved text
                            // lasts across page changes and feeds the category sort.
                            p.CategorieModifie = cat.Description;
                            e.Value = p.CategorieModifie;
                        }
                        break;
                    case "ColFournisseur":
                        e.Value = p.FournisseurModifie;
                        break;
                    case "ColUM":
                        // Units follow the same two-step lookup as categories, matching the French
                        // or English code. The stored code is then switched to the form's
                        // language, so a French code can be rewritten to its English one.
                        Entites.Mesure mes = Singleton.GetInstance.LstMesures.Find(m => m.Code.ToUpper() == p.UniteMesureModifie.ToUpper() || m.CodeAn.ToUpper() == p.UniteMesureModifie.ToUpper());
                        if (mes == null)
                        {
                            Entites.SolvaRia.Referencement rec = lstReferencements.Find(r => r.TypeErreur == Entites.SolvaRia.Erreur.Type.um && r.ValeurXml.ToUpper() == p.UniteMesureModifie.ToUpper());
                            if (rec != null)
                            {
                                mes = Singleton.GetInstance.LstMesures.Find(u => u.Id == rec.IdEntiteRensatix);
                            }
                        }
                        if (mes != null)
                        {
                            p.UniteMesureModifie = (Langue.IsAnglais() ? mes.CodeAn : mes.Code);
                            e.Value = p.UniteMesureModifie;
                        }
                        break;
                    case "ColPrix":
                        if (string.IsNullOrWhiteSpace(p.PrixHistorique))
                        {
                            // The modified price is shown when positive, otherwise the update
                            // price. For example, PrixModifie 0 and PrixUpdate 12.5 give "$12.50".
                            // The string is cached in PrixHistorique and computed once per
                            // product. If both prices are zero or less, nothing is cached and the
                            // cell stays empty. N2 adds group separators, so 1234.5 becomes
                            // "$1,234.50" under an English culture.
                            double prix = (p.PrixModifie > 0 ? Convert.ToDouble(p.PrixModifie) : Convert.ToDouble(p.PrixUpdate));
                            if (prix > 0)
                                p.PrixHistorique = "$" + prix.ToString("N2");
                        }
                        e.Value = p.PrixHistorique;
                        break;
                    case "ColCout":
                        if (string.IsNullOrWhiteSpace(p.CoutHistorique))
                        {
                            // Cost follows the same rule with CoutModifie and CoutUpdate, cached
                            // in CoutHistorique.
                            double cout = (p.CoutModifie > 0 ? Convert.ToDouble(p.CoutModifie) : Convert.ToDouble(p.CoutUpdate));
                            if (cout > 0)
                                p.CoutHistorique = "$" + cout.ToString("N2");
                        }
                        e.Value = p.CoutHistorique;
                        break;
                    case "ColRetire":
                        e.Value = p.Retire;
                        break;
                    case "ColDiscontinue":
                        e.Value = p.Discontinue;
                        break;
                    case "ColLongueur":
                        // Dimensions show only when positive, with two decimals; a zero leaves the
                        // cell empty rather than showing 0.00.
                        if (p.LongueurModifie > 0)
                            e.Value = p.LongueurModifie.ToString("N2");
                        break;
                    case "ColLargeur":
                        if (p.LargeurModifie > 0)
                            e.Value = p.LargeurModifie.ToString("N2");
                        break;
                    case "ColCouleur":
                        e.Value = p.CouleurModifie;
                        break;
                    case "ColCollection":
                        e.Value = p.CollectionModifie;
                        break;
                    case "ColNbrUnite":
                        // Counts and quantities go through Methodes.DecimalToString instead of N2
                        // and are likewise blank at zero or below.
                        if (p.NbrUniteModifie > 0)
                            e.Value = Methodes.DecimalToString(p.NbrUniteModifie);
                        break;
                    case "ColPcTotal":
                        if (p.ContenantTotalModifie > 0)
                            e.Value = Methodes.DecimalToString(p.ContenantTotalModifie);
                        break;
                    case "ColUniteAchat":
                        // Purchase units match by English or French description, ignoring case,
                        // and are rewritten in the form's language. Unlike categories and units,
                        // there is no referencing fallback, so an unmatched text leaves the cell
                        // empty.
                        Entites.UAchat achat = Singleton.GetInstance.LstUAchats.Find(u => u.descriptionAn.ToUpper() == p.UniteAchatModifie.ToUpper() || u.descriptionFr.ToUpper() == p.UniteAchatModifie.ToUpper());
                        if (achat != null)
                        {
                            p.UniteAchatModifie = (Langue.IsAnglais() ? achat.descriptionAn : achat.descriptionFr);
                            e.Value = p.UniteAchatModifie;
                        }
                        break;
                    case "ColStyle":
                        e.Value = p.StyleModifie;
                        break;
                    case "ColControleQteVendue":
                        // The cell shows ControleQteVendueStringModifie, while both sorting and
                        // the red marking use ControleQuantiteModifie.
                        e.Value = p.ControleQteVendueStringModifie;
                        break;
                    case "ColCup":
                        e.Value = p.CupModifie;
                        break;
                    case "ColBoiteParPalette":
                        e.Value = p.BoiteParPaletteModifie;
                        break;
                    case "ColHorsProgramme":
                        e.Value = p.HorsProgrammeModifie;
                        break;
                    case "ColConceptF":
                        e.Value = p.ConceptFModifie;
                        break;
                    case "ColNonTaxable":
                        e.Value = p.NonTaxableModifie;
                        break;
                    case "ColEnMultipleDe":
                        if (p.EnMultipleDeModifie > 0)
                            e.Value = Methodes.DecimalToString(p.EnMultipleDeModifie);
                        break;
                    case "ColPDSF":
                        // PDSF is prefixed with "$" and shown only when positive.
                        if (p.PDSFModifie > 0)
                            e.Value = "$" + Methodes.DecimalToString(p.PDSFModifie);
                        break;
                    case "ColEpaisseur":
                        if (p.EpaisseurModifie > 0)
                            e.Value = Methodes.DecimalToString(p.EpaisseurModifie);
                        break;
                    case "ColPoids":
                        if (p.PoidsModifie > 0)
                            e.Value = Methodes.DecimalToString(p.PoidsModifie);
                        break;
                    case "ColUmPoids":
                        // A null weight unit becomes an empty string; otherwise its ToString text
                        // is shown.
                        e.Value = (p.UniteMesurePoidsModifie == null ? string.Empty : p.UniteMesurePoidsModifie.ToString());
                        break;
                }
            }
            return;
        }

        /// <summary>
        /// Change la couleur de la ligne
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvProduits_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Skips header rows, rows beyond the current page and null entries, so lstProduits is
            // never indexed out of range.
            if (e == null || e.RowIndex <= -1 || e.RowIndex >= lstProduits.Count || lstProduits[e.RowIndex] == null)
                return;
            // A cell turns red when the update changes its field. Each column has two tests: the
            // modified value differs from the product's current value, or, for a modification
            // update only, ChangementALaFiche lists the field. That list is a comma-separated set
            // of numbers, matched as exact strings against the field's enum value. If
            // ChangementALaFiche were "3,7" and a field's value were 7, that field's cell would
            // turn red.
            DataGridViewColumn col = dgvProduits.Columns[e.ColumnIndex];
            Produit p = lstProduits[e.RowIndex];
            // The code column is tested on its own and only for code changes, comparing the
            // current and new numbers while ignoring case. It stands outside the else-if chain
            // below.
            if (col.Name == ColCode.Name && entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.changementcode)
            {
                if (p.numero.ToUpper() != p.NumeroProduitModifie.ToUpper())
                {
                    e.CellStyle.ForeColor = Color.Red;
                }
            }
            if (col.Name == ColSolvaria.Name)
            {
                // Text fields compare ToUpper on both sides, so a difference in case alone is not
                // marked.
                if (p.CodeSolvaria.ToUpper() != p.CodeSolvariaModifie.ToUpper())
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.CodeSolvaria).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColDescriptionFr.Name)
            {
                if (p.descriptionFr.ToUpper() != p.DescriptionFrModifie.ToUpper())
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.DescriptionFr).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColDescriptionAn.Name)
            {
                if (p.descriptionAn.ToUpper() != p.DescriptionAnModifie.ToUpper())
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.DescriptionAn).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColCategorie.Name)
            {
                // Category compares p.categorie with IdCategorieModifie rather than the displayed
                // text, so rewriting CategorieModifie in CellValueNeeded does not change the
                // colour.
                if (p.categorie != p.IdCategorieModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.Categorie).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColFournisseur.Name)
            {
                if (p.NumeroFournisseur.ToUpper() != p.NumeroFournisseurModifie.ToUpper())
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.NumeroFournisseur).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColUM.Name)
            {
                // The unit of measure also compares ids, IdUniteMesureModifie against uniteMesure,
                // not the code shown in the cell.
                if (p.IdUniteMesureModifie != p.uniteMesure)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.UniteMesure).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColPrix.Name)
            {
                // Price turns red whenever a positive modified price exists, without comparing it
                // to the current price.
                if (p.PrixModifie > 0)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.Prix).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColCout.Name)
            {
                // Cost uses the same rule as price: any positive CoutModifie marks the cell.
                if (p.CoutModifie > 0)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.Cout).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColLongueur.Name)
            {
                if (p.Longueur != p.LongueurModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.Longueur).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColLargeur.Name)
            {
                if (p.Largeur != p.LargeurModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.Largeur).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColCouleur.Name)
            {
                if (p.Couleur.ToUpper() != p.CouleurModifie.ToUpper())
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.Couleur).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColStyle.Name)
            {
                if (p.StyleModifie.ToUpper() != p.Style.ToUpper())
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.Style).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColCollection.Name)
            {
                if (p.Collection.ToUpper() != p.CollectionModifie.ToUpper())
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.Collection).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColNbrUnite.Name)
            {
                if (p.NbrUnite != p.NbrUniteModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.NbrUnite).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColUniteAchat.Name)
            {
                if (p.IdUniteAchat != p.IdUniteAchatModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.IdUniteAchat).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColPcTotal.Name)
            {
                if (p.ContenantTotal != p.ContenantTotalModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.ContenatTotal).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColControleQteVendue.Name)
            {
                if (p.ControleQuantite != p.ControleQuantiteModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.ControleQuantite).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColCup.Name)
            {
                if (p.CUP != p.CupModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.Cup).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColBoiteParPalette.Name)
            {
                if (p.BoiteParPalette != p.BoiteParPaletteModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.BoiteParPalette).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColHorsProgramme.Name)
            {
                if (p.HorsProgramme != p.HorsProgrammeModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.HorsProgramme).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColConceptF.Name)
            {
                if (p.ConceptF != p.ConceptFModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.ConceptF).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColPoids.Name)
            {
                // A missing current weight counts as 0 through GetValueOrDefault, so it matches a
                // modified weight of 0 and the cell stays unmarked.
                if (p.Poid.GetValueOrDefault() != p.PoidsModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.Poids).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColUmPoids.Name)
            {
                if (p.UniteMesurePoid != p.UniteMesurePoidsModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.UMPoids).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColEpaisseur.Name)
            {
                if (p.Epaisseur.GetValueOrDefault() != p.EpaisseurModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.Epaisseur).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColEnMultipleDe.Name)
            {
                if (p.EnMultipleDe.GetValueOrDefault() != p.EnMultipleDeModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.EnMultipleDe).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColNonTaxable.Name)
            {
                if (p.EstNonTaxable != p.NonTaxableModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.NonTaxable).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
            else if (col.Name == ColPDSF.Name)
            {
                if (p.PDSF.GetValueOrDefault() != p.PDSFModifie)
                    e.CellStyle.ForeColor = Color.Red;
                else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && p.ChangementALaFiche.Split(',').Contains(((int)Interfaces.Euler_EdiPalo.ChampFicheUpdate.PDSF).ToString()))
                    e.CellStyle.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Page précedente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrecedent_Click(object sender, EventArgs e)
        {
            // Moves to the previous page, never below 0. The change goes through
            // txtPage_Validating so the buttons and the page slice update in one place. Passing
            // null arguments works because Validating never reads sender or e.
            int pa = page - 1;
            if (pa < 0)
                pa = 0;
            txtPage.Text = pa.ToString();
            txtPage_Validating(null, null);
        }

        /// <summary>
        /// Page suivante
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSuivant_Click(object sender, EventArgs e)
        {
            // Moves to the next page, never past nbrpagemax. Reaching the last page disables Next
            // here, and Validating then sets the same state again.
            int pa = page + 1;
            if (pa >= nbrpagemax)
            {
                pa = nbrpagemax;
                btnSuivant.Enabled = false;
            }
            txtPage.Text = pa.ToString();
            txtPage_Validating(null, null);
        }

        private void txtPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks every typed character that is not a digit, while control keys such as
            // Backspace still pass, so a minus sign cannot be typed.
            e.Handled = (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar));
        }

        private void txtPage_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An empty box means page 0.
            if (string.IsNullOrWhiteSpace(txtPage.Text))
                txtPage.Text = 0.ToString();
            // Convert.ToInt32 throws if the text is not a valid 32-bit number, such as pasted
            // letters or more than ten digits.
            int numeropage = Convert.ToInt32(txtPage.Text);
            // Asking for the page already shown does nothing, which also ends the recursive calls
            // below.
            if (page != numeropage)
            {
                // Out-of-range numbers are clamped by rewriting the box and validating again. With
                // nbrpagemax 2 and input 9, the box becomes 2 and the second call shows page 2.
                // The recursion goes only one level deep because the clamped value is always in
                // range.
                if (numeropage > nbrpagemax)
                {
                    txtPage.Text = nbrpagemax.ToString();
                    txtPage_Validating(null, null);
                }
                else if (numeropage < 0)
                {
                    txtPage.Text = 0.ToString();
                    txtPage_Validating(null, null);
                }
                else
                {
                    // Previous is usable after page 0, and Next before the last page. On page 0 of
                    // pages 0 to 2, only Next is enabled.
                    if (numeropage > 0)
                        btnPrecedent.Enabled = true;
                    else btnPrecedent.Enabled = false;
                    if (numeropage < nbrpagemax)
                        btnSuivant.Enabled = true;
                    else btnSuivant.Enabled = false;
                    // page is set before Rafraichir because Rafraichir slices the list from it.
                    page = numeropage;
                    Rafraichir();
                }
            }
        }

        /// <summary>
        /// Permet de valider le numéro de page avec la touche entrée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPage_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter applies the typed page at once instead of waiting for focus to leave the box.
            if (e.KeyData.Equals(Keys.Return))
            {
                txtPage_Validating(null, null);
            }
            return;
        }
        #endregion
    }
}
