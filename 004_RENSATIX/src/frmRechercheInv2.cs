/*
 * Searches the product inventory through a set of independent filters and shows the matches in a
 * virtual product list, with per-branch stock rows for the selected product in a second list
 * below. Each search input owns an entry in filtre that holds an active flag and the products it
 * matches. These lists are built from the in-memory active products, plus the lazily loaded
 * inactive ones when both checkboxes are clear. Rechercher intersects the active entries by
 * reference, and ChargerTbl hands the resulting count to the virtual list, whose rows
 * RetrieveVirtualItem builds on demand. Data loading waits for the Shown event, and a branch
 * change reloads the active products and re-runs every filter through
 * qitmRechercher_MenuItemActivated. Pressing Enter or double-clicking a product or stock row
 * stores the choice in the public fields and closes the form so the caller can read them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.CustomCtrl;
using RENSATIX.VirtualMode;
using RENSATIX.Strings.en_CA;

namespace RENSATIX
{
    public partial class frmRechercheInv2 : QRibbonForm
    {

        #region Déclarations

        /// <summary>
        /// Active products, loaded in frmRechercheInv2_Shown or on a branch change: all branches
        /// when idSuccursale is 0, otherwise one branch. Every filter list holds instances taken
        /// from this list or the inactive one, which is what lets Rechercher intersect them by
        /// reference.
        /// </summary>
        private List<VmRecherche> lstVmRechercheActif;
        /// <summary>
        /// Inactive products, loaded the first time a method needs them and then kept for the life
        /// of the form. The loader takes no branch, so a branch change does not reload this list.
        /// </summary>
        private List<VmRecherche> lstVmRechercheInactif;
        /// <summary>
        /// Rows behind the virtual product list. RetrieveVirtualItem indexes into it, ChargerTbl
        /// sets VirtualListSize from its Count, and printing walks it in display order. Null means
        /// no result has been built yet, and ChargerTbl then substitutes the default set. It can be
        /// the very same reference as lstVmRechercheActif, so it is always replaced by a new list
        /// and never changed in place.
        /// </summary>
        private List<VmRecherche> lstAffVmRecherche;

        /// <summary>
        /// Stock records shared by the stock number, supplier and dye lot filters. They are loaded
        /// on first use and kept for the rest of the form's life, branch changes included.
        /// </summary>
        private List<Stock> lstStock;

        /// <summary>
        /// Criterion table keyed by name. Each value is a two-slot array: slot 0 is a bool saying
        /// whether the criterion is active, and slot 1 is the List&lt;VmRecherche&gt; of its
        /// matches. Slot 1 is read only while slot 0 is true, so clearing a criterion can store an
        /// empty List&lt;object&gt; there without breaking the cast in Rechercher.
        /// </summary>
        private SortedList<string, Object[]> filtre;
        /// <summary>
        /// Branch id used for data loads and stock rows. The value 0 means all branches and matches
        /// entry 0 of cmbSuccursale.
        /// </summary>
        private int idSuccursale;

        /// <summary>
        /// Set by qitmVider_MenuItemActivated while it resets the inputs. The change handlers
        /// raised during that reset return at once instead of rebuilding filters against
        /// half-cleared fields.
        /// </summary>
        private bool reinitialisation;

        /// <summary>
        /// Read by the caller after the form closes. Product and branch are set by either list. The
        /// stock is set by a stock row, or by the product list when the category has a reservation
        /// mode. Annule is set only by the close toolbar item.
        /// </summary>
        public int ProduitSelectionne;
        public int StockSelectionne;
        public int SuccursaleSelectionne;
        public int LocalisationSelectionne;
        public bool Annule;

        /// <summary>
        /// Keeps the current sort column and direction of the product list.
        /// lstViewProduit_ColumnClick toggles it and uses it to choose the ordering applied to
        /// lstAffVmRecherche.
        /// </summary>
        private ColumnSorter columnSorter;
        /// <summary>
        /// Product code received by the constructor. frmRechercheInv2_Shown types it into
        /// txtNoProduit once the data is loaded, so the form opens already filtered on it.
        /// </summary>
        private string ProduitOuverture;

        /// <summary>
        /// Bold font shared by the Disponible cell and the red promotion cells of the product list.
        /// </summary>
        private Font font;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Contructeur
        /// </summary>
        public frmRechercheInv2(string produit, bool bloquerChamps = false)
        {
            // Must run first, because every statement below uses the designer controls.
            InitializeComponent();

            // Localised texts overwrite the designer texts before the form is shown.
            ChargerTraductions();

            // Both lists are owner drawn in the designer, so these shared handlers do all the
            // painting. The stock list gets header and row handlers but no sub-item handler.
            this.lstViewProduit.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(Methodes.ListView_DrawColumnHeader);
            this.lstViewProduit.DrawItem += new DrawListViewItemEventHandler(Methodes.ListViewDrawItem);
            this.lstViewProduit.DrawSubItem += new DrawListViewSubItemEventHandler(Methodes.ListViewDrawSubItem);

            this.lstViewStock.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(Methodes.ListView_DrawColumnHeader);
            this.lstViewStock.DrawItem += new DrawListViewItemEventHandler(Methodes.ListViewDrawItem);

            this.font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            // Moves the checkbox column (En ligne) to the far right on screen. Columns[0] keeps
            // its index, so the width code and the sort switch still refer to it as column 0.
            this.lstViewProduit.Columns[0].DisplayIndex = this.lstViewProduit.Columns.Count - 1;

            //Page dynamique.
            if (bloquerChamps)
            {
                // With bloquerChamps the window only displays: every search input, checkbox and
                // picture button is disabled, as are the clear, print and search items. The close
                // item and both lists stay usable. Setting Text on a disabled box still raises
                // TextChanged, so the opening product is still filtered in Shown.
                this.qitmVider.Enabled = false;
                this.qitmImprimer.Enabled = false;
                this.qitmRechercher.Enabled = false;
                this.txtCouleur.Enabled = false;
                this.txtCUP.Enabled = false;
                this.txtDescription.Enabled = false;
                this.txtFournisseur.Enabled = false;
                this.txtLargeur.Enabled = false;
                this.txtLongueur.Enabled = false;
                this.txtLotDeTeinture.Enabled = false;
                this.txtNoProduit.Enabled = false;
                this.txtNumeroStock.Enabled = false;
                this.txtStyle.Enabled = false;
                this.cmbCategorie.Enabled = false;
                this.cmbLocalisation.Enabled = false;
                this.cmbSuccursale.Enabled = false;
                this.chkAfficherProduitInactif.Enabled = false;
                this.chkQuantites.Enabled = false;
                this.pictureBox2.Enabled = false;
                this.chkProduitPromotion.Enabled = false;
            }

            // Runs while the form has no window handle yet; cmbSuccursale_SelectedIndexChanged
            // relies on that to skip loading data at this point.
            this.Chargement();

            // Only stored here. It is applied in frmRechercheInv2_Shown after the active products
            // have been loaded.
            this.ProduitOuverture = produit;
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Labels take their text from the RechercheInventaire resources. In English, column
        /// headers and toolbar titles are then overwritten with fixed English strings; otherwise
        /// the French designer texts stay.
        /// </summary>
        private void ChargerTraductions()
        {
            this.Text = RechercheInventaire.RechercheInv;
            this.lblLocalisation.Text = RechercheInventaire.Localisation;
            this.lblCodeProduit.Text = RechercheInventaire.CodeProd;
            this.lblNumeroStock.Text = RechercheInventaire.NumStock;
            this.lblFournisseur.Text = RechercheInventaire.Fournisseur;
            this.lblCUP.Text = RechercheInventaire.CUP;
            this.lblCategorie.Text = RechercheInventaire.Categorie;
            this.lblStyle.Text = RechercheInventaire.Style;
            this.lblCouleur.Text = RechercheInventaire.Couleur;
            this.lblLongueur.Text = RechercheInventaire.Longueur;
            this.lblLargeur.Text = RechercheInventaire.Largeur;
            this.lblLotTeinture.Text = RechercheInventaire.LotTeinture;
            this.lblSuccursale.Text = RechercheInventaire.Succursale;

            if (Langue.IsAnglais())
            {
                this.qitmImprimer.Title = "Print";
                this.ColEnLigne.Text = "Online";
                this.ColEnMain.Text = "On hand";
                this.ColReserve.Text = "Reserved";
                // The stock list's ordered column and the product list's ordered column both get
                // the same English title.
                this.ColEnComm.Text = "Ordered";
                this.ColEnCommande.Text = "Ordered";
                this.ColDisponible.Text = "Available";
                this.ColQteNonExp.Text = "Qty not shipped";
                this.lblDescription.Text = "Keywords";
                this.chkProduitPromotion.Text = "Show products in promotion";
                this.ColPrixPromo.Text = "Promo price";
                this.qitmQuitter.Title = "Close";
                this.qitmRechercher.Title = "Search";
                this.ColProduit.Text = "Product";
                this.ColDescription.Text = "Description/Private mark";
                this.ColCategorie.Text = "Category";
                this.ColCouleur.Text = "Colour";
                this.ColEnMainStock.Text = "On hand";
                this.ColReserveStock.Text = "Reserved";
                this.ColDisponibleStock.Text = "Available";
                this.ColPrix.Text = "Price";
                this.ColFournisseur.Text = "Supplier";
                this.qitmVider.Title = "Clear screen";
                this.ColLocalisation.Text = "Location";
                this.ColLotTeinture.Text = "Dye lot";
            }
        }

        /// <summary>
        /// Méthode qui initialise l'écran.
        /// </summary>
        private void Chargement()
        {
            //Activation et désactivation des contrôles.
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(this.txtNoProduit, this.txtNumeroStock, this.txtCUP, this.txtStyle, this.txtCouleur,
                this.txtLongueur, this.txtLargeur, this.txtFournisseur, this.txtDescription, this.cmbCategorie,
                this.txtLotDeTeinture, this.cmbLocalisation);

            //Création d'un objet qui permet de différencier les colonnes.
            this.columnSorter = new ColumnSorter();
            // The reordering itself is done on lstAffVmRecherche in lstViewProduit_ColumnClick;
            // columnSorter mainly keeps the current column and direction between clicks.
            lstViewProduit.ListViewItemSorter = this.columnSorter;

            // The handler is detached while the checkbox takes its saved value. filtre is only
            // built later by InitialiserRecherche, so a search triggered now would fail on the
            // null table.
            this.chkQuantites.CheckedChanged -= chkQuantites_CheckedChanged;
            this.chkQuantites.Checked = Singleton.GetInstance.Parametre.AfficherStockSansQte;
            // chkAfficherProduitInactif has no CheckedChanged handler, so it can be set without
            // detaching anything.
            this.chkAfficherProduitInactif.Checked = Singleton.GetInstance.Parametre.AfficherStockInactifs;
            this.chkQuantites.CheckedChanged += chkQuantites_CheckedChanged;

            //Chargement des catégories.
            List<Categories> lstCategoriesTrie;
            // Categories are sorted and listed by the description of the current language only.
            // cmbCategorie_SelectedIndexChanged later compares the selected text with both
            // language descriptions.
            if (Langue.IsAnglais())
                lstCategoriesTrie = Singleton.GetInstance.LstCategories2.OrderBy(c => c.DescriptionAn).ToList();
            else
                lstCategoriesTrie = Singleton.GetInstance.LstCategories2.OrderBy(c => c.DescriptionFr).ToList();
            // Index 0 is an empty entry meaning no category. The category handler treats index 0
            // and -1 alike and clears the filter for both.
            this.cmbCategorie.Items.Add(string.Empty);

            foreach (Categories cat in lstCategoriesTrie)
            {
                if (Langue.IsAnglais())
                    this.cmbCategorie.Items.Add(cat.DescriptionAn);
                else
                    this.cmbCategorie.Items.Add(cat.DescriptionFr);
            }

            // Entry 0 is the all-branches choice and the branch names start at index 1. Elsewhere
            // SelectedIndex 0 goes with idSuccursale 0, and any higher index is resolved to an id
            // from the displayed name.
            if (Langue.IsAnglais())
            {
                cmbSuccursale.Items.Add("Every branches");
            }
            else
            {
                cmbSuccursale.Items.Add("Toutes les succursales");
            }
            List<string> lstSucc = Singleton.GetInstance.GetDatabase.GetSuccursale.GetListeNomSuccursale();

            foreach (string succ in lstSucc)
            {
                cmbSuccursale.Items.Add(succ);
            }

            // With several branches the form starts on all branches and idSuccursale keeps its
            // default of 0. With one branch or none, the user's own branch name is selected and
            // idSuccursale takes that id, so Shown loads only that branch. Selecting an entry
            // raises cmbSuccursale_SelectedIndexChanged, which fills the locations but loads no
            // products yet.
            if (lstSucc.Count > 1)
                this.cmbSuccursale.SelectedIndex = 0;
            else
            {
                this.cmbSuccursale.SelectedItem = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(Auth.IdSuccursale);
                this.idSuccursale = Auth.IdSuccursale;
            }

            //Chargement du dictionnaire.
            this.InitialiserRecherche();

            // The Down arrow in any text search box moves focus to the product list.
            // lstViewProduit_KeyDown sends Up on the first row back to txtDescription.
            this.txtNoProduit.KeyDown += new KeyEventHandler(this.KeyDownEvent);
            this.txtNumeroStock.KeyDown += new KeyEventHandler(this.KeyDownEvent);
            this.txtCUP.KeyDown += new KeyEventHandler(this.KeyDownEvent);
            this.txtStyle.KeyDown += new KeyEventHandler(this.KeyDownEvent);
            this.txtCouleur.KeyDown += new KeyEventHandler(this.KeyDownEvent);
            this.txtLongueur.KeyDown += new KeyEventHandler(this.KeyDownEvent);
            this.txtLargeur.KeyDown += new KeyEventHandler(this.KeyDownEvent);
            this.txtFournisseur.KeyDown += new KeyEventHandler(this.KeyDownEvent);
            this.txtDescription.KeyDown += new KeyEventHandler(this.KeyDownEvent);
            this.txtLotDeTeinture.KeyDown += new KeyEventHandler(this.KeyDownEvent);
        }

        /// <summary>
        /// Initialise le dictionnaire des filtres de recherche.
        /// </summary>
        private void InitialiserRecherche()
        {
            // Builds one inactive entry for each of the 13 criteria; the 6 is only an initial
            // capacity and the list grows as needed. This runs at load and again from qitmVider to
            // drop every criterion at once. SortedList enumerates its keys in sorted order, which
            // is the order Rechercher visits them.
            this.filtre = new SortedList<string, object[]>(6);
            this.filtre.Add("code", new object[2]);
            this.filtre.Add("description", new object[2]);
            this.filtre.Add("stock", new object[2]);
            this.filtre.Add("fourn", new object[2]);
            this.filtre.Add("cup", new object[2]);
            this.filtre.Add("cat", new object[2]);
            this.filtre.Add("loc", new object[2]);
            this.filtre.Add("style", new object[2]);
            this.filtre.Add("couleur", new object[2]);
            this.filtre.Add("marque", new object[2]);
            this.filtre.Add("longueur", new object[2]);
            this.filtre.Add("largeur", new object[2]);
            this.filtre.Add("lotTeinture", new object[2]);

            // Slot 1 stays null here. It is read only after a handler sets slot 0 to true, and
            // every such handler stores a list at the same time.
            this.filtre["code"].SetValue(false, 0);
            this.filtre["description"].SetValue(false, 0);
            this.filtre["stock"].SetValue(false, 0);
            this.filtre["fourn"].SetValue(false, 0);
            this.filtre["cup"].SetValue(false, 0);
            this.filtre["cat"].SetValue(false, 0);
            this.filtre["loc"].SetValue(false, 0);
            this.filtre["style"].SetValue(false, 0);
            this.filtre["couleur"].SetValue(false, 0);
            this.filtre["marque"].SetValue(false, 0);
            this.filtre["longueur"].SetValue(false, 0);
            this.filtre["largeur"].SetValue(false, 0);
            this.filtre["lotTeinture"].SetValue(false, 0);
        }

        /// <summary>
        /// Retourne l'intersection des résultats de tous les filtres actifs.
        /// </summary>
        private List<VmRecherche> Rechercher()
        {
            // Visits the active criteria in key order. The list of the first active criterion
            // becomes the result as is, the same reference and not a copy. Each further active
            // list keeps only the result items it also holds. Example: cat matches {A,B,C} and
            // code matches {B,C,D}, so the result is {B,C} in cat's order. When no criterion is
            // active, an empty list is returned.
            bool premier = true;
            List<VmRecherche> resultat = new List<VmRecherche>();

            foreach (string cle in this.filtre.Keys)
            {
                if (!(bool)this.filtre[cle].GetValue(0))
                    continue;

                if (premier)
                {
                    // The first active list seeds the result. When it is the only active
                    // criterion, the filter list itself becomes lstAffVmRecherche.
                    resultat = (List<VmRecherche>)this.filtre[cle].GetValue(1);
                    premier = false;
                    continue;
                }

                // Membership uses ReferenceEquals, so two lists overlap only where they hold the
                // very same VmRecherche instances. A list built from a freshly reloaded active
                // list shares nothing with lists built from the previous load until those are
                // rebuilt as well. Each step costs the result size times the size of the other
                // list.
                List<VmRecherche> intersection = new List<VmRecherche>();
                foreach (VmRecherche rech in resultat)
                {
                    foreach (VmRecherche autre in (List<VmRecherche>)this.filtre[cle].GetValue(1))
                    {
                        if (ReferenceEquals(autre, rech))
                        {
                            intersection.Add(rech);
                            break;
                        }
                    }
                }
                resultat = intersection;
            }

            return resultat;
        }

        /// <summary>
        /// Charge le tableau des produits à partir de la liste affichée.
        /// </summary>
        private void ChargerTbl()
        {
            // Stock rows are cleared because the product they describe may no longer be in the new
            // result.
            this.lstViewStock.Items.Clear();

            // A null result, at start or after qitmVider, gets the default set. When either
            // checkbox is checked this is the active products only. Otherwise it is a new list of
            // active products with the inactive ones appended; the copy keeps AddRange from
            // growing lstVmRechercheActif itself.
            if (this.lstAffVmRecherche == null)
            {
                if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                    this.lstAffVmRecherche = this.lstVmRechercheActif;
                else
                {
                    this.lstAffVmRecherche = new List<VmRecherche>(this.lstVmRechercheActif);
                    if (lstVmRechercheInactif == null)
                        lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                    this.lstAffVmRecherche.AddRange(this.lstVmRechercheInactif);
                }
            }

            //Produit en promotion
            if (chkProduitPromotion.Checked)
                this.lstAffVmRecherche = this.lstAffVmRecherche.Where(p => chkProduitPromotion.Checked ? CheckProduitEnPromo(p) : true).ToList();

            // The new count makes the list ask RetrieveVirtualItem for its visible rows. With the
            // promotion box checked, the result was just narrowed to products whose promotion is
            // current; filtering it again removes nothing, so repeated calls give the same rows.
            this.lstViewProduit.VirtualListSize = this.lstAffVmRecherche.Count;
        }

        /// <summary>
        /// Apporter certaines modifications au format des colonnes du tableau client.
        /// </summary>
        /// <param name="tbl">O pour le premier tableau, tout autre chiffre pour le second.</param>
        private void AdjustViewColumns(int tbl)
        {
            // Stretches the columns of one list to its visible width. It walks the columns in
            // index order and subtracts each width from the space available. A column that does
            // not fit is cut to what remains, and every later column is set to 0. The leftover
            // space is then shared out 1:3 between two text columns.
            int lastWidth = 0;

            if (tbl == 0)
            {
                // Available width is the list width minus the vertical scroll bar, and minus 4 or
                // 2 pixels for a 3D or single border. The designer gives both lists BorderStyle
                // None, so no border deduction applies to them.
                lastWidth = lstViewProduit.Size.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;

                switch (lstViewProduit.BorderStyle)
                {
                    case System.Windows.Forms.BorderStyle.Fixed3D:
                        lastWidth -= 4;
                        break;
                    case System.Windows.Forms.BorderStyle.FixedSingle:
                        lastWidth -= 2;
                        break;
                }

                for (int i = 0; i < lstViewProduit.Columns.Count; i++)
                {
                    if (lstViewProduit.Columns[i].Width < lastWidth)
                        lastWidth -= lstViewProduit.Columns[i].Width;
                    else
                    {
                        lstViewProduit.Columns[i].Width = lastWidth;
                        for (int i2 = i + 1; i2 < lstViewProduit.Columns.Count; i2++)
                            lstViewProduit.Columns[i2].Width = 0;
                    }
                }
            }
            else
            {
                lastWidth = lstViewStock.Size.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;

                switch (lstViewStock.BorderStyle)
                {
                    case System.Windows.Forms.BorderStyle.Fixed3D:
                        lastWidth -= 4;
                        break;
                    case System.Windows.Forms.BorderStyle.FixedSingle:
                        lastWidth -= 2;
                        break;
                }

                for (int i = 0; i < lstViewStock.Columns.Count; i++)
                {
                    if (lstViewStock.Columns[i].Width < lastWidth)
                        lastWidth -= lstViewStock.Columns[i].Width;
                    else
                    {
                        lstViewStock.Columns[i].Width = lastWidth;
                        for (int i2 = i + 1; i2 < lstViewStock.Columns.Count; i2++)
                            lstViewStock.Columns[i2].Width = 0;
                    }
                }
            }

            // Example for the product list: width 1500 minus a 17-pixel scroll bar gives 1483. The
            // designer widths add up to 1165, leaving 318, and 318/4 = 79, so Produit gains 79 and
            // Description gains 237; 2 pixels are lost to the integer division. Because the walk
            // starts from the current widths, a second call at the same size finds only those
            // rounding pixels and adds almost nothing.
            lastWidth = lastWidth / 4;
            if (tbl == 0)
            {
                lstViewProduit.Columns[1].Width += lastWidth;
                lstViewProduit.Columns[2].Width += lastWidth * 3;
            }
            else
            {
                // For the stock list the spare space goes to Localisation (index 2) and
                // Fournisseur (index 10) in the same 1:3 split.
                lstViewStock.Columns[2].Width += lastWidth;
                lstViewStock.Columns[10].Width += lastWidth * 3;
            }
        }

        /// <summary>
        /// Déplacer le curseur au tableau lors de la frappe de la flèche du clavier pointant en bas.
        /// </summary>
        private void KeyDownEvent(object sender, KeyEventArgs e)
        {
            // Paired with lstViewProduit_KeyDown, this lets the keyboard move between the search
            // boxes and the result list.
            if (e.KeyCode == Keys.Down)
                lstViewProduit.Focus();
        }

        /// <summary>
        /// Détermine si la promo fait predue d'un produit.
        /// </summary>
        /// <param name="recherche"></param>
        /// <returns></returns>
        private bool CheckProduitEnPromo(VmRecherche recherche)
        {
            // DateTime.MinValue stands for an unset date. The promotion counts when both dates are
            // set and now lies between them, or when only one date is set and now is on the open
            // side of it; two unset dates mean no promotion. Example: start unset and end
            // yesterday gives false. Start tomorrow and end unset also gives false, because the
            // start is after now.
            if (recherche.DebutPromo <= DateTime.MinValue && recherche.FinPromo <= DateTime.MinValue)
                return false;
            else if (recherche.DebutPromo <= DateTime.MinValue && recherche.FinPromo >= DateTime.Now)
                return true;
            else if (recherche.DebutPromo <= DateTime.Now && recherche.FinPromo <= DateTime.MinValue)
                return true;
            else if (recherche.DebutPromo <= DateTime.Now && recherche.FinPromo >= DateTime.Now)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Détermine si la promo fait predue d'un produit.
        /// </summary>
        /// <param name="dateDebut"></param>
        /// <param name="dateFin"></param>
        /// <returns></returns>
        private bool CheckProduitEnPromo(DateTime dateDebut, DateTime dateFin)
        {
            // Same rules applied to raw dates. lstViewProduit_SelectedIndexChanged uses it with
            // the promotion dates of Produit to decide whether a stock row shows the promotion
            // price.
            if (dateDebut <= DateTime.MinValue && dateFin <= DateTime.MinValue)
                return false;
            else if (dateDebut <= DateTime.MinValue && dateFin >= DateTime.Now)
                return true;
            else if (dateDebut <= DateTime.Now && dateFin <= DateTime.MinValue)
                return true;
            else if (dateDebut <= DateTime.Now && dateFin >= DateTime.Now)
                return true;
            else
                return false;
        }

        #endregion

        #region Événements

        private void lstViewProduit_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // Indexes outside lstAffVmRecherche get no item.
            if (e.ItemIndex <= -1 || !(e.ItemIndex < this.lstAffVmRecherche.Count))
                return;

            VmRecherche rech = this.lstAffVmRecherche[e.ItemIndex];

            // The item Text stays empty because column 0 shows only the checkbox bound to EnLigne.
            // Each SubItems.Add below therefore fills the next column in Columns order, from Code
            // in column 1 to Dimension in column 11.
            e.Item = new System.Windows.Forms.ListViewItem();
            // Required for per-cell colours and fonts. Without it, the item style would override
            // the red promotion text and the bold Disponible font.
            e.Item.UseItemStyleForSubItems = false;

            // Name carries the product id; lstViewProduit_SelectedIndexChanged and
            // lstViewProduit_KeyDown read it back from here.
            e.Item.Name = rech.IdProduit.ToString();
            e.Item.Checked = rech.EnLigne;

            //Promo
            if (!chkProduitPromotion.Checked && CheckProduitEnPromo(rech))
                e.Item.SubItems.Add(rech.Code, Color.Red, e.Item.BackColor, font);
            else
                e.Item.SubItems.Add(rech.Code);

            // The description cell holds the description of the current language, then " / " and
            // the private mark when one is present. It gets a " * PROMO *" suffix in red bold when
            // the product is on promotion and the promotion filter is off; with the filter on,
            // every row is a promotion and none is marked. Example: TAPIS with mark LUXE on
            // promotion gives "TAPIS / LUXE * PROMO *".
            if (Langue.IsAnglais())
            {
                //Promo
                if (!chkProduitPromotion.Checked && CheckProduitEnPromo(rech))
                {
                    if (!string.IsNullOrWhiteSpace(rech.MarquePriveAn))
                        e.Item.SubItems.Add(string.Format("{0} / {1}", rech.DescriptionAn, rech.MarquePriveAn) + " * PROMO *",
                            Color.Red, e.Item.BackColor, font);
                    else
                        e.Item.SubItems.Add(rech.DescriptionAn + " * PROMO *", Color.Red, e.Item.BackColor, font);
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(rech.MarquePriveAn))
                        e.Item.SubItems.Add(string.Format("{0} / {1}", rech.DescriptionAn, rech.MarquePriveAn));
                    else
                        e.Item.SubItems.Add(rech.DescriptionAn);
                }
            }
            else
            {
                //Promo
                if (!chkProduitPromotion.Checked && CheckProduitEnPromo(rech))
                {
                    if (!string.IsNullOrWhiteSpace(rech.MarquePriveFr))
                        e.Item.SubItems.Add(string.Format("{0} / {1}", rech.DescriptionFr, rech.MarquePriveFr) + " * PROMO *",
                            Color.Red, e.Item.BackColor, font);
                    else
                        e.Item.SubItems.Add(rech.DescriptionFr + " * PROMO *", Color.Red, e.Item.BackColor, font);
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(rech.MarquePriveFr))
                        e.Item.SubItems.Add(string.Format("{0} / {1}", rech.DescriptionFr, rech.MarquePriveFr));
                    else
                        e.Item.SubItems.Add(rech.DescriptionFr);
                }
            }

            // "F" is the current culture's fixed-point format, so with the usual two default
            // decimals 12 shows as 12.00.
            e.Item.SubItems.Add(rech.EnMain.ToString("F"));
            e.Item.SubItems.Add(rech.Reserve.ToString("F"));
            e.Item.SubItems.Add(rech.EnCommande.ToString("F"));
            // Disponible keeps the row colours but takes the bold font.
            e.Item.SubItems.Add(rech.Disponible.ToString("F"), e.Item.ForeColor, e.Item.BackColor, font);

            if (Langue.IsAnglais())
                e.Item.SubItems.Add(rech.DescriptionCategorieAn);
            else
                e.Item.SubItems.Add(rech.DescriptionCategorieFr);

            e.Item.SubItems.Add(rech.UM);
            e.Item.SubItems.Add(rech.Style);
            e.Item.SubItems.Add(rech.Couleur);

            // A dimension appears only when both values are above 0. Example: length 12.5 and
            // width 3.25 give "12.5 X 3.25" under a culture that uses a period as decimal
            // separator.
            if (rech.Longueur > 0 && rech.Largeur > 0)
                e.Item.SubItems.Add(Math.Round(rech.Longueur, 2).ToString() + " X " + Math.Round(rech.Largeur, 2).ToString());
            else
                e.Item.SubItems.Add(string.Empty);

            //Alternance de couleurs pour ligne de table.
            if ((e.ItemIndex % 2) > 0)
            {
                // Odd positions get the alternate shade, and every cell is painted too because
                // UseItemStyleForSubItems is false. The colour depends on the position and not on
                // the product, so the banding survives sorting.
                e.Item.BackColor = SystemColors.GradientInactiveCaption;
                foreach (ListViewItem.ListViewSubItem sub in e.Item.SubItems)
                    sub.BackColor = SystemColors.GradientInactiveCaption;
            }
        }

        private void cmbCategorie_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Filter handlers do nothing while qitmVider resets the inputs.
            if (this.reinitialisation) return;

            // Index 0 is the empty entry and -1 means no selection, for example after qitmVider;
            // both clear the category criterion.
            if (this.cmbCategorie.SelectedIndex <= 0)
            {
                // This clearing path is the same in every filter handler: deactivate this entry,
                // then intersect the criteria that remain active or, when none is left, restore
                // the default set the same way ChargerTbl builds it.
                this.filtre["cat"].SetValue(false, 0);
                this.filtre["cat"].SetValue((new List<object>()), 1);

                //On vérifie s'il y a d'autres critères de recherche.
                bool b = true;
                foreach (string str in this.filtre.Keys)
                {
                    if ((bool)this.filtre[str].GetValue(0))
                    {
                        b = false;
                        break;
                    }
                }

                if (!b)
                    this.lstAffVmRecherche = this.Rechercher();
                else
                {
                    if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                        this.lstAffVmRecherche = this.lstVmRechercheActif;
                    else
                    {
                        this.lstAffVmRecherche = new List<VmRecherche>(this.lstVmRechercheActif);
                        if (lstVmRechercheInactif == null)
                            lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                        this.lstAffVmRecherche.AddRange(this.lstVmRechercheInactif);
                    }

                }

                this.ChargerTbl();
            }
            else
            {
                List<VmRecherche> lst;

                // A category matches when the selected text equals either language description.
                // With either box checked only active products are searched; with chkQuantites
                // checked they also need Disponible > 0, and both branch-index cases use the same
                // condition. With both boxes clear, the inactive products of the category are
                // appended and no quantity condition applies.
                if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                {

                    if (chkQuantites.Checked && cmbSuccursale.SelectedIndex == 0)
                        lst = this.lstVmRechercheActif.Where(vm => (vm.DescriptionCategorieAn.Equals((string)this.cmbCategorie.SelectedItem)
                        || vm.DescriptionCategorieFr.Equals((string)this.cmbCategorie.SelectedItem)) && vm.Disponible > 0).ToList();
                    else if (chkQuantites.Checked && cmbSuccursale.SelectedIndex > 0)
                        lst = this.lstVmRechercheActif.Where(vm => (vm.DescriptionCategorieAn.Equals((string)this.cmbCategorie.SelectedItem)
                        || vm.DescriptionCategorieFr.Equals((string)this.cmbCategorie.SelectedItem)) && vm.Disponible > 0).ToList();
                    else
                        lst = this.lstVmRechercheActif.Where(vm => vm.DescriptionCategorieAn.Equals((string)this.cmbCategorie.SelectedItem)
                        || vm.DescriptionCategorieFr.Equals((string)this.cmbCategorie.SelectedItem)).ToList();
                }
                else
                {
                    lst = this.lstVmRechercheActif.Where(vm => vm.DescriptionCategorieAn.Equals((string)this.cmbCategorie.SelectedItem)
                    || vm.DescriptionCategorieFr.Equals((string)this.cmbCategorie.SelectedItem)).ToList();
                    if (lstVmRechercheInactif == null)
                        lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                    lst.AddRange(this.lstVmRechercheInactif.Where(vm => vm.DescriptionCategorieAn.Equals((string)this.cmbCategorie.SelectedItem)
                    || vm.DescriptionCategorieFr.Equals((string)this.cmbCategorie.SelectedItem)));
                }

                // The criterion is stored first so that Rechercher includes it in the
                // intersection, then the list is refreshed.
                this.filtre["cat"].SetValue(true, 0);
                this.filtre["cat"].SetValue(lst, 1);
                this.lstAffVmRecherche = this.Rechercher();
                this.ChargerTbl();
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Annule is set only here. Closing through a selection leaves it false.
            this.Annule = true;
            this.Close();
        }

        private void frmRechercheInv2_SizeChanged(object sender, EventArgs e)
        {
            // Above 1218 pixels the columns are stretched to fill the lists. Below that, fixed
            // widths are restored, and AdjustViewColumns starts from them when the form grows
            // again. The fixed widths differ from the designer for Description (285 instead of
            // 230) and for the stock Fournisseur column (195 instead of 400).
            if (this.Size.Width > 1218)
            {
                this.AdjustViewColumns(0);
                this.AdjustViewColumns(1);
            }
            else
            {
                this.lstViewProduit.Columns[0].Width = 55;
                this.lstViewProduit.Columns[1].Width = 120;
                this.lstViewProduit.Columns[2].Width = 285;
                this.lstViewProduit.Columns[3].Width = 80;
                this.lstViewProduit.Columns[4].Width = 80;
                this.lstViewProduit.Columns[5].Width = 80;
                this.lstViewProduit.Columns[6].Width = 80;
                this.lstViewProduit.Columns[7].Width = 120;
                this.lstViewProduit.Columns[8].Width = 80;
                this.lstViewProduit.Columns[9].Width = 80;
                this.lstViewProduit.Columns[10].Width = 80;
                this.lstViewProduit.Columns[11].Width = 80;

                this.lstViewStock.Columns[0].Width = 110;
                this.lstViewStock.Columns[1].Width = 110;
                this.lstViewStock.Columns[2].Width = 140;
                this.lstViewStock.Columns[3].Width = 80;
                this.lstViewStock.Columns[4].Width = 80;
                this.lstViewStock.Columns[5].Width = 80;
                this.lstViewStock.Columns[6].Width = 80;
                this.lstViewStock.Columns[7].Width = 120;
                this.lstViewStock.Columns[8].Width = 85;
                this.lstViewStock.Columns[9].Width = 85;
                lstViewStock.Columns[10].Width = 195;
            }
        }

        private void qitmRechercher_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Cursor = Cursors.AppStarting;

            // Checks whether any criterion is active, which decides between re-running the filters
            // and showing the default set.
            bool filtreVide = true;
            foreach (string str in this.filtre.Keys)
            {
                if ((bool)this.filtre[str].GetValue(0))
                {
                    filtreVide = false;
                    break;
                }
            }

            // Re-runs each filter whose input holds text by calling its handler directly; the
            // handlers ignore sender and e. This rebuilds every active list from the current
            // lstVmRechercheActif and the current checkboxes. Because Rechercher matches by
            // reference, the intersection is only consistent once every list is rebuilt, and the
            // ChargerTbl of the last handler called gives the final display. Category and location
            // run only when an entry past the empty one is selected.
            if (!filtreVide)
            {
                //On réappliqeu les filtre un par un.
                if (!string.IsNullOrWhiteSpace(this.txtDescription.Text)) this.txtDescription_TextChanged(null, null);
                if (!string.IsNullOrWhiteSpace(this.txtNoProduit.Text)) this.txtNoProduit_TextChanged(null, null);
                if (!string.IsNullOrWhiteSpace(this.txtNumeroStock.Text)) this.txtNumeroStock_TextChanged(null, null);
                if (!string.IsNullOrWhiteSpace(this.txtFournisseur.Text)) this.txtFournisseur_Validating(null, null);
                if (!string.IsNullOrWhiteSpace(this.txtCUP.Text)) this.txtCUP_TextChanged(null, null);
                if (!string.IsNullOrWhiteSpace(this.txtCouleur.Text)) this.txtCouleur_TextChanged(null, null);
                if (!string.IsNullOrWhiteSpace(this.txtStyle.Text)) this.txtStyle_TextChanged(null, null);
                if (!string.IsNullOrWhiteSpace(this.txtLotDeTeinture.Text)) this.txtLotDeTeinture_TextChanged(null, null);
                if (!string.IsNullOrWhiteSpace(this.txtLongueur.Text)) this.txtLongueur_TextChanged(null, null);
                if (!string.IsNullOrWhiteSpace(this.txtLargeur.Text)) this.txtLargeur_TextChanged(null, null);
                if (this.cmbCategorie.SelectedIndex > 0) this.cmbCategorie_SelectedIndexChanged(null, null);
                if (this.cmbLocalisation.SelectedIndex > 0) this.cmbLocalisation_SelectedIndexChanged(null, null);
            }
            else
            {
                // With no criterion, the default set is built, products with Disponible ≤ 0 are
                // dropped when chkQuantites is checked, and then promotions are filtered.
                if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                    this.lstAffVmRecherche = this.lstVmRechercheActif;
                else
                {
                    this.lstAffVmRecherche = new List<VmRecherche>(this.lstVmRechercheActif);
                    if (lstVmRechercheInactif == null)
                        lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                    this.lstAffVmRecherche.AddRange(this.lstVmRechercheInactif);
                }

                if (chkQuantites.Checked)
                    this.lstAffVmRecherche = this.lstAffVmRecherche.Where(vm => vm.Disponible > 0).ToList();

                //Produit en promotion
                if (chkProduitPromotion.Checked)
                    this.lstAffVmRecherche = this.lstAffVmRecherche.Where(p => chkProduitPromotion.Checked ? CheckProduitEnPromo(p) : true).ToList();
            }

            // ChargerTbl applies the promotion filter once more; on a list already narrowed to
            // promotions it removes nothing further.
            this.ChargerTbl();

            this.Cursor = Cursors.Default;
        }

        private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The location choices are rebuilt for the new branch, starting with an empty entry
            // that means no location. The same names feed the autocomplete source.
            this.cmbLocalisation.Items.Clear();
            this.cmbLocalisation.ResetText();
            this.cmbLocalisation.AutoCompleteCustomSource.Clear();
            this.cmbLocalisation.Items.Add(string.Empty);

            if (this.cmbSuccursale.SelectedIndex == 0)
            {
                foreach (Localisation l in Singleton.GetInstance.GetDatabase.GetLocalisation.GetLstLocalisationsComplete())
                {
                    this.cmbLocalisation.Items.Add(l.Nom);
                    this.cmbLocalisation.AutoCompleteCustomSource.Add(l.Nom);
                }
            }
            else
            {
                foreach (Localisation l in Singleton.GetInstance.GetDatabase.GetLocalisation.GetLstLocalisationsCompleteParSuccursale(
                    Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)this.cmbSuccursale.SelectedItem)))
                {
                    this.cmbLocalisation.Items.Add(l.Nom);
                    this.cmbLocalisation.AutoCompleteCustomSource.Add(l.Nom);
                }
            }

            // During the constructor no window handle exists yet, so only the location list is
            // built here; loading the products is left to frmRechercheInv2_Shown.
            if (!this.IsHandleCreated)
                return;

            this.Cursor = Cursors.AppStarting;
            // The active products are reloaded for the selected branch, with idSuccursale 0
            // standing for all branches. The full search that follows rebuilds every filter
            // against the new instances, so the reference intersection finds matches again.
            if (this.cmbSuccursale.SelectedIndex == 0)
            {
                this.idSuccursale = 0;
                this.lstVmRechercheActif = VmRecherche.GetLstRechercheActif();
            }
            else
            {
                // The branch id is resolved from the displayed name.
                this.idSuccursale = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)this.cmbSuccursale.SelectedItem);
                this.lstVmRechercheActif = VmRecherche.GetLstRechercheActifParSucc(this.idSuccursale);
            }

            this.qitmRechercher_MenuItemActivated(null, null);
            this.Cursor = Cursors.Default;
        }

        private void txtNoProduit_TextChanged(object sender, EventArgs e)
        {
            if (this.reinitialisation) return;

            // An empty box clears the code criterion.
            if (this.txtNoProduit.TextLength == 0)
            {
                this.filtre["code"].SetValue(false, 0);
                this.filtre["code"].SetValue((new List<object>()), 1);

                //On vérifie s'il y a d'autre filtre.
                bool b = true;
                foreach (string str in this.filtre.Keys)
                {
                    if ((bool)this.filtre[str].GetValue(0))
                    {
                        b = false;
                        break;
                    }
                }

                if (!b)
                    this.lstAffVmRecherche = this.Rechercher();
                else
                {
                    if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                        this.lstAffVmRecherche = this.lstVmRechercheActif;
                    else
                    {
                        this.lstAffVmRecherche = new List<VmRecherche>(this.lstVmRechercheActif);
                        if (lstVmRechercheInactif == null)
                            lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                        this.lstAffVmRecherche.AddRange(this.lstVmRechercheInactif);
                    }
                }

                this.ChargerTbl();
            }
            else
            {
                //Lancer la recherche.            
                string code = this.txtNoProduit.Text.Trim();

                // Prefix match on the product code, ordinal and case-sensitive. The length check
                // keeps Substring from throwing on shorter codes. Example: "AB" matches "AB12" but
                // not "XAB" or "A". Text made only of spaces trims to "", which every code starts
                // with, so the criterion becomes active yet matches everything.
                List<VmRecherche> lst;
                if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                {
                    if (chkQuantites.Checked && cmbSuccursale.SelectedIndex == 0)
                        lst = this.lstVmRechercheActif.Where(vm => vm.Code.Length >= (code.Length) && vm.Code.Substring(0, code.Length) == code && vm.Disponible > 0).ToList();
                    else if (chkQuantites.Checked && cmbSuccursale.SelectedIndex > 0)
                        lst = this.lstVmRechercheActif.Where(vm => vm.Code.Length >= (code.Length) && vm.Code.Substring(0, code.Length) == code && vm.Disponible > 0).ToList();
                    else
                        lst = this.lstVmRechercheActif.Where(vm => vm.Code.Length >= (code.Length) && vm.Code.Substring(0, code.Length) == code).ToList();
                }
                else
                {
                    // With both boxes clear, matching inactive products are appended after the
                    // active ones, without any quantity condition.
                    lst = this.lstVmRechercheActif.Where(vm => vm.Code.Length >= (code.Length) && vm.Code.Substring(0, code.Length) == code).ToList();
                    if (lstVmRechercheInactif == null)
                        lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                    lst.AddRange(new List<VmRecherche>(this.lstVmRechercheInactif.Where(vm => vm.Code.Length >= (code.Length) && vm.Code.Substring(0, code.Length) == code)));
                }

                // The list is stored with the flag set, then intersected with the other criteria
                // and displayed.
                this.filtre["code"].SetValue(true, 0);
                this.filtre["code"].SetValue(lst, 1);
                this.lstAffVmRecherche = this.Rechercher();
                this.ChargerTbl();
            }
        }

        private void lstViewProduit_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click acts exactly like pressing Enter on the selected product.
            this.lstViewProduit_KeyDown(null, new KeyEventArgs(Keys.Return));
        }

        private void lstViewStock_KeyDown(object sender, KeyEventArgs e)
        {
            // Nothing happens without a selected row.
            if (!(this.lstViewStock.SelectedIndices.Count > 0)) return;

            // Branch header rows carry this background and have no Name or Tag, so they are
            // skipped before the stock id and branch number are read from the row.
            if (this.lstViewStock.Items[this.lstViewStock.SelectedIndices[0]].BackColor == Util.GetCouleurTextbox) return;

            if (e.KeyCode == Keys.Return)
            {
                Stock stck;
                LocalisationStock lstck = null;

                // Name holds the stock id written by lstViewProduit_SelectedIndexChanged. The
                // stock is read again to get its product id, and a missing stock leaves the form
                // open.
                stck = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(Convert.ToInt32(this.lstViewStock.Items[this.lstViewStock.SelectedIndices[0]].Name));

                if (stck == null) return;

                this.ProduitSelectionne = stck.idProduit;
                this.StockSelectionne = stck.id;
                // Tag holds the branch number of the row, which is a specific branch even when all
                // branches are listed.
                this.SuccursaleSelectionne = (int)this.lstViewStock.Items[this.lstViewStock.SelectedIndices[0]].Tag;
                if (lstck != null)
                    this.LocalisationSelectionne = lstck.idLocalisation;
                // Annule stays false, so the caller reads the selected product, stock and branch.
                this.Close();
            }
        }

        private void lstViewStock_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.lstViewStock_KeyDown(null, new KeyEventArgs(Keys.Return));
        }

        private void lstViewProduit_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicks are ignored until a result exists.
            if (this.lstAffVmRecherche == null)
                return;

            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == this.columnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (this.columnSorter.Order == SortOrder.Ascending)
                {
                    // Clicking the sorted column again flips its direction; clicking another
                    // column starts it in ascending order.
                    this.columnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    this.columnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted, default to ascending.
                this.columnSorter.SortColumn = e.Column;
                this.columnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            ListViewExtensions.SetSortIcon(this.lstViewProduit, e.Column, this.columnSorter.Order);

            // The sort is applied to lstAffVmRecherche itself, using the property behind each
            // column, with descriptions and categories in the current language. Column 11
            // (Dimension) has no case, so clicking it changes only the arrow and the direction.
            // OrderBy builds new lists, so lstVmRechercheActif is never reordered. The order lasts
            // only until a filter rebuilds the result.
            switch (e.Column)
            {
                case 0:
                    if (this.columnSorter.Order == SortOrder.Ascending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderBy(vm => vm.EnLigne).ToList();
                    else if (this.columnSorter.Order == SortOrder.Descending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderByDescending(vm => vm.EnLigne).ToList();
                    break;
                case 1:
                    if (this.columnSorter.Order == SortOrder.Ascending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderBy(vm => vm.Code).ToList();
                    else if (this.columnSorter.Order == SortOrder.Descending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderByDescending(vm => vm.Code).ToList();
                    break;
                case 2:
                    if (this.columnSorter.Order == SortOrder.Ascending)
                    {
                        if (Langue.IsAnglais())
                            this.lstAffVmRecherche = this.lstAffVmRecherche.OrderBy(vm => vm.DescriptionAn).ToList();
                        else
                            this.lstAffVmRecherche = this.lstAffVmRecherche.OrderBy(vm => vm.DescriptionFr).ToList();
                    }
                    else if (this.columnSorter.Order == SortOrder.Descending)
                    {
                        if (Langue.IsAnglais())
                            this.lstAffVmRecherche = this.lstAffVmRecherche.OrderByDescending(vm => vm.DescriptionAn).ToList();
                        else
                            this.lstAffVmRecherche = this.lstAffVmRecherche.OrderByDescending(vm => vm.DescriptionFr).ToList();
                    }
                    break;
                case 3:
                    if (this.columnSorter.Order == SortOrder.Ascending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderBy(vm => vm.EnMain).ToList();
                    else if (this.columnSorter.Order == SortOrder.Descending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderByDescending(vm => vm.EnMain).ToList();
                    break;
                case 4:
                    if (this.columnSorter.Order == SortOrder.Ascending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderBy(vm => vm.Reserve).ToList();
                    else if (this.columnSorter.Order == SortOrder.Descending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderByDescending(vm => vm.Reserve).ToList();
                    break;
                case 5:
                    if (this.columnSorter.Order == SortOrder.Ascending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderBy(vm => vm.EnCommande).ToList();
                    else if (this.columnSorter.Order == SortOrder.Descending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderByDescending(vm => vm.EnCommande).ToList();
                    break;
                case 6:
                    if (this.columnSorter.Order == SortOrder.Ascending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderBy(vm => vm.Disponible).ToList();
                    else if (this.columnSorter.Order == SortOrder.Descending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderByDescending(vm => vm.Disponible).ToList();
                    break;
                case 7:
                    if (this.columnSorter.Order == SortOrder.Ascending)
                    {
                        if (Langue.IsAnglais())
                            this.lstAffVmRecherche = this.lstAffVmRecherche.OrderBy(vm => vm.DescriptionCategorieAn).ToList();
                        else
                            this.lstAffVmRecherche = this.lstAffVmRecherche.OrderBy(vm => vm.DescriptionCategorieFr).ToList();
                    }
                    else if (this.columnSorter.Order == SortOrder.Descending)
                    {
                        if (Langue.IsAnglais())
                            this.lstAffVmRecherche = this.lstAffVmRecherche.OrderByDescending(vm => vm.DescriptionCategorieAn).ToList();
                        else
                            this.lstAffVmRecherche = this.lstAffVmRecherche.OrderByDescending(vm => vm.DescriptionCategorieFr).ToList();
                    }
                    break;
                case 8:
                    if (this.columnSorter.Order == SortOrder.Ascending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderBy(vm => vm.UM).ToList();
                    else if (this.columnSorter.Order == SortOrder.Descending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderByDescending(vm => vm.UM).ToList();
                    break;
                case 9:
                    if (this.columnSorter.Order == SortOrder.Ascending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderBy(vm => vm.Style).ToList();
                    else if (this.columnSorter.Order == SortOrder.Descending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderByDescending(vm => vm.Style).ToList();
                    break;
                case 10:
                    if (this.columnSorter.Order == SortOrder.Ascending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderBy(vm => vm.Couleur).ToList();
                    else if (this.columnSorter.Order == SortOrder.Descending)
                        this.lstAffVmRecherche = this.lstAffVmRecherche.OrderByDescending(vm => vm.Couleur).ToList();
                    break;
            }

            // The size drops to 0 first so the list discards the rows it showed before ChargerTbl
            // sets the same count again in the new order.
            this.lstViewProduit.VirtualListSize = 0;
            this.ChargerTbl();
        }

        private void txtNumeroStock_TextChanged(object sender, EventArgs e)
        {
            if (this.reinitialisation) return;

            // An empty box clears the stock criterion.
            if (this.txtNumeroStock.TextLength == 0)
            {
                this.filtre["stock"].SetValue(false, 0);
                this.filtre["stock"].SetValue((new List<object>()), 1);

                //On vérifie s'il y a d'autre filtre.
                bool b = true;
                foreach (string str in this.filtre.Keys)
                {
                    if ((bool)this.filtre[str].GetValue(0))
                    {
                        b = false;
                        break;
                    }
                }

                if (!b)
                    this.lstAffVmRecherche = this.Rechercher();
                else
                {
                    if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                        this.lstAffVmRecherche = this.lstVmRechercheActif;
                    else
                    {
                        this.lstAffVmRecherche = new List<VmRecherche>(this.lstVmRechercheActif);
                        if (lstVmRechercheInactif == null)
                            lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                        this.lstAffVmRecherche.AddRange(this.lstVmRechercheInactif);
                    }
                }

                this.ChargerTbl();
            }
            else
            {
                int numero = 0;

                try
                {
                    // Non-numeric text, such as "12a", is treated like an empty box: the criterion
                    // is cleared and the list is rebuilt.
                    numero = Convert.ToInt32(this.txtNumeroStock.Text);
                }
                catch (FormatException)
                {
                    this.filtre["stock"].SetValue(false, 0);
                    this.filtre["stock"].SetValue((new List<object>()), 1);

                    //On vérifie s'il y a d'autre filtre.
                    bool b = true;
                    foreach (string str in this.filtre.Keys)
                    {
                        if ((bool)this.filtre[str].GetValue(0))
                        {
                            b = false;
                            break;
                        }
                    }

                    if (!b)
                        this.lstAffVmRecherche = this.Rechercher();
                    else
                    {
                        if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                            this.lstAffVmRecherche = this.lstVmRechercheActif;
                        else
                        {
                            this.lstAffVmRecherche = new List<VmRecherche>(this.lstVmRechercheActif);
                            if (lstVmRechercheInactif == null)
                                lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                            this.lstAffVmRecherche.AddRange(this.lstVmRechercheInactif);
                        }
                    }

                    this.ChargerTbl();

                    return;
                }


                // Numbers of 1 and below return without touching the criterion, so its previous
                // state stays. Example: typing "15" first passes through "1", which changes
                // nothing, and "15" then searches. Stock number 1 is also the one
                // lstViewProduit_SelectedIndexChanged skips when a product has several stocks.
                if (numero <= 1) return;

                // Stock records are loaded once and shared with the supplier and dye lot filters.
                if (this.lstStock == null)
                    this.lstStock = Stock.GetLstStockPourRecherche();

                // Exact match on the stock number. Each matching stock then leads to its product,
                // so one product can be added once per matching stock.
                List<Stock> lstStck = new List<Stock>(this.lstStock.Where(vm => vm.numero == numero));

                List<VmRecherche> lst = new List<VmRecherche>();
                foreach (Stock stck in lstStck)
                {
                    if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                    {
                        VmRecherche recherche;

                        // With either box checked, only active products are used, and chkQuantites
                        // also requires Disponible > 0; both branch-index cases use the same
                        // condition. A stock whose product fails the condition adds nothing.
                        if (this.chkQuantites.Checked && cmbSuccursale.SelectedIndex == 0)
                            recherche = this.lstVmRechercheActif.Find(vm => vm.IdProduit.Equals(stck.idProduit) && vm.Disponible > 0);
                        else if (this.chkQuantites.Checked && cmbSuccursale.SelectedIndex > 0)
                            recherche = this.lstVmRechercheActif.Find(vm => vm.IdProduit.Equals(stck.idProduit) && vm.Disponible > 0);
                        else
                            recherche = this.lstVmRechercheActif.Find(vm => vm.IdProduit.Equals(stck.idProduit));

                        if (recherche != null)
                            lst.Add(recherche);
                    }
                    else
                    {
                        // With both boxes clear, the product is looked up among the active
                        // products first and then among the inactive ones.
                        VmRecherche recherche = this.lstVmRechercheActif.Find(vm => vm.IdProduit.Equals(stck.idProduit));
                        if (recherche == null)
                        {
                            if (lstVmRechercheInactif == null)
                                lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                            recherche = this.lstVmRechercheInactif.Find(vm => vm.IdProduit.Equals(stck.idProduit));
                        }
                        if (recherche != null)
                            lst.Add(recherche);
                    }

                }

                this.filtre["stock"].SetValue(true, 0);
                this.filtre["stock"].SetValue(lst, 1);
                this.lstAffVmRecherche = this.Rechercher();
                this.ChargerTbl();
                // Repaints the form once the new result is in place.
                this.Refresh();
            }
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            // Opens the supplier search modally. Closing it without a selection leaves the
            // supplier box untouched.
            Comptabilite.frmRechercheFournisseur frmRFourn = new Comptabilite.frmRechercheFournisseur(false, false, false, false);

            frmRFourn.ShowDialog();

            if (frmRFourn.FournisseurSelectionne == null)
                return;

            // Setting Text raises no Validating event, so the handler is called directly to apply
            // the criterion.
            this.txtFournisseur.Text = frmRFourn.FournisseurSelectionne.Numero;

            this.txtFournisseur_Validating(null, null);
        }

        private void txtFournisseur_Validating(object sender, CancelEventArgs e)
        {
            // This criterion is applied when focus leaves the box, not on each keystroke.
            if (reinitialisation) return;

            // An empty box clears the supplier criterion.
            if (txtFournisseur.TextLength == 0)
            {
                filtre["fourn"].SetValue(false, 0);
                filtre["fourn"].SetValue((new List<object>()), 1);

                //On vérifie s'il y a d'autre filtre.
                bool b = true;
                foreach (string str in filtre.Keys)
                {
                    if ((bool)filtre[str].GetValue(0))
                    {
                        b = false;
                        break;
                    }
                }

                if (!b)
                    lstAffVmRecherche = Rechercher();
                else
                {
                    if (chkAfficherProduitInactif.Checked || chkQuantites.Checked)
                        lstAffVmRecherche = lstVmRechercheActif;
                    else
                    {
                        lstAffVmRecherche = new List<VmRecherche>(lstVmRechercheActif);
                        if (lstVmRechercheInactif == null)
                            lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                        lstAffVmRecherche.AddRange(lstVmRechercheInactif);
                    }

                }

                this.ChargerTbl();
            }
            else
            {
                string fourn = this.txtFournisseur.Text.Trim();

                if (this.lstStock == null)
                    this.lstStock = Stock.GetLstStockPourRecherche();

                // Prefix match on the supplier number of each stock, made case-insensitive by
                // upper-casing both sides. Grouping by idProduit gives each product once, even
                // when several of its stocks match. Example: "AB" matches stocks "AB01" and "ab02"
                // of product 7, which yields id 7 a single time.
                var ids = (from stck in this.lstStock where stck.fournisseur.Length >= this.txtFournisseur.TextLength
                           && stck.fournisseur.Substring(0, this.txtFournisseur.TextLength).ToUpper() == fourn.ToUpper()
                           group stck by stck.idProduit into grp select grp.Key);

                List<VmRecherche> lst = new List<VmRecherche>();
                // Each product id is resolved to its search row under the same checkbox rules as
                // the stock number filter.
                foreach (int id in ids)
                {
                    if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                    {
                        VmRecherche recherche;

                        if (this.chkQuantites.Checked && cmbSuccursale.SelectedIndex == 0)
                            recherche = this.lstVmRechercheActif.Find(vm => vm.IdProduit.Equals(id) && vm.Disponible > 0);
                        else if (this.chkQuantites.Checked && cmbSuccursale.SelectedIndex > 0)
                            recherche = this.lstVmRechercheActif.Find(vm => vm.IdProduit.Equals(id) && vm.Disponible > 0);
                        else
                            recherche = this.lstVmRechercheActif.Find(vm => vm.IdProduit.Equals(id));

                        if (recherche != null)
                            lst.Add(recherche);
                    }
                    else
                    {
                        VmRecherche recherche = this.lstVmRechercheActif.Find(vm => vm.IdProduit.Equals(id));
                        if (recherche == null)
                        {
                            if (lstVmRechercheInactif == null)
                                lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                            recherche = this.lstVmRechercheInactif.Find(vm => vm.IdProduit.Equals(id));
                        }

                        if (recherche != null)
                            lst.Add(recherche);
                    }
                }

                this.filtre["fourn"].SetValue(true, 0);
                this.filtre["fourn"].SetValue(lst, 1);
                this.lstAffVmRecherche = this.Rechercher();
                this.ChargerTbl();
            }
        }

        private void frmRechercheInv2_Shown(object sender, EventArgs e)
        {
            // Paints the form before the load so the window is visible while the products are
            // being read.
            this.Refresh();

            this.Cursor = Cursors.AppStarting;
            // idSuccursale was decided by Chargement: 0 when several branches exist, or the user's
            // branch when there is only one.
            if (idSuccursale == 0)
            {
                this.lstVmRechercheActif = VmRecherche.GetLstRechercheActif();
            }
            else
            {
                this.lstVmRechercheActif = VmRecherche.GetLstRechercheActifParSucc(this.idSuccursale);
            }

            // Setting the text raises txtNoProduit_TextChanged, which builds the code criterion
            // and fills the list even when the box is disabled; the first row is then selected.
            // Without an opening product nothing is listed until a search runs, because
            // lstAffVmRecherche stays null and the list size stays 0.
            if (!string.IsNullOrWhiteSpace(this.ProduitOuverture))
            {
                this.txtNoProduit.Text = this.ProduitOuverture;
                if (this.lstViewProduit.Items.Count > 0)
                    this.lstViewProduit.Items[0].Selected = true;
            }

            this.Cursor = Cursors.Default;
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            if (this.reinitialisation) return;

            // An empty box clears the keyword criterion.
            if (this.txtDescription.TextLength == 0)
            {
                this.filtre["description"].SetValue(false, 0);
                this.filtre["description"].SetValue((new List<object>()), 1);

                //On vérifie s'il y a d'autre filtre.
                bool b = true;
                foreach (string str in this.filtre.Keys)
                {
                    if ((bool)this.filtre[str].GetValue(0))
                    {
                        b = false;
                        break;
                    }
                }

                if (!b)
                    this.lstAffVmRecherche = this.Rechercher();
                else
                {
                    if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                        this.lstAffVmRecherche = this.lstVmRechercheActif;
                    else
                    {
                        this.lstAffVmRecherche = new List<VmRecherche>(this.lstVmRechercheActif);
                        if (lstVmRechercheInactif == null)
                            lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                        this.lstAffVmRecherche.AddRange(this.lstVmRechercheInactif);
                    }
                }

                this.ChargerTbl();
            }
            else
            {
                //Lancer la recherche.           
                List<VmRecherche> lst = new List<VmRecherche>();

                // The text is split on spaces into words, dropping empty ones. Text made only of
                // spaces yields no words, which leaves lst empty while the criterion is active, so
                // nothing is shown.
                string[] valeur = this.txtDescription.Text.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                bool premier = true;
                foreach (string str in valeur)
                {
                    // The first word picks candidates from the active list, and from the inactive
                    // one when both boxes are clear. A product matches through either description,
                    // either private mark, or a code prefix. Contains is ordinal and
                    // case-sensitive, and CharacterCasing makes the typed words uppercase.
                    if (premier)
                    {
                        if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                        {
                            if (chkQuantites.Checked && cmbSuccursale.SelectedIndex == 0)
                                lst = this.lstVmRechercheActif.Where(vm => (vm.DescriptionFr.Contains(str) || vm.DescriptionAn.Contains(str) || vm.MarquePriveAn.Contains(str) || vm.MarquePriveFr.Contains(str)
                                || (vm.Code.Length >= (str.Length) && vm.Code.Substring(0, str.Length) == str)) && vm.Disponible > 0).ToList();
                            else if (chkQuantites.Checked && cmbSuccursale.SelectedIndex > 0)
                                lst = this.lstVmRechercheActif.Where(vm => (vm.DescriptionFr.Contains(str) || vm.DescriptionAn.Contains(str) || vm.MarquePriveAn.Contains(str) || vm.MarquePriveFr.Contains(str)
                                || (vm.Code.Length >= (str.Length) && vm.Code.Substring(0, str.Length) == str)) && vm.Disponible > 0).ToList();
                            else
                                lst = this.lstVmRechercheActif.Where(vm => vm.DescriptionFr.Contains(str) || vm.DescriptionAn.Contains(str) || vm.MarquePriveAn.Contains(str) || vm.MarquePriveFr.Contains(str)
                                || (vm.Code.Length >= (str.Length) && vm.Code.Substring(0, str.Length) == str)).ToList();
                        }
                        else
                        {
                            lst = this.lstVmRechercheActif.Where(vm => vm.DescriptionFr.Contains(str) || vm.DescriptionAn.Contains(str) || vm.MarquePriveAn.Contains(str) || vm.MarquePriveFr.Contains(str)
                            || (vm.Code.Length >= (str.Length) && vm.Code.Substring(0, str.Length) == str)).ToList();
                            if (lstVmRechercheInactif == null)
                                lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                            lst.AddRange(new List<VmRecherche>(this.lstVmRechercheInactif.Where(vm => vm.DescriptionFr.Contains(str) || vm.DescriptionAn.Contains(str) || vm.MarquePriveAn.Contains(str) || vm.MarquePriveFr.Contains(str)
                            || (vm.Code.Length >= (str.Length) && vm.Code.Substring(0, str.Length) == str))));
                        }


                        premier = false;
                        continue;
                    }
                    // Each later word narrows the candidates and must appear in a description or a
                    // private mark; a code prefix no longer counts. Example: "TAPIS BLEU" keeps
                    // the products found for TAPIS whose description or mark also contains BLEU.
                    lst = new List<VmRecherche>(lst.Where(vm => vm.DescriptionFr.Contains(str) || vm.DescriptionAn.Contains(str) || vm.MarquePriveAn.Contains(str)
                    || vm.MarquePriveFr.Contains(str)));

                }

                // The keyword list is stored, then intersected with the other criteria.
                this.filtre["description"].SetValue(true, 0);
                this.filtre["description"].SetValue(lst, 1);
                this.lstAffVmRecherche = this.Rechercher();
                this.ChargerTbl();
            }
        }

        private void txtLotDeTeinture_TextChanged(object sender, EventArgs e)
        {
            if (this.reinitialisation) return;

            // An empty box clears the dye lot criterion.
            if (this.txtLotDeTeinture.TextLength == 0)
            {
                this.filtre["lotTeinture"].SetValue(false, 0);
                this.filtre["lotTeinture"].SetValue((new List<object>()), 1);

                //On vérifie s'il y a d'autre filtre.
                bool b = true;
                foreach (string str in this.filtre.Keys)
                {
                    if ((bool)this.filtre[str].GetValue(0))
                    {
                        b = false;
                        break;
                    }
                }

                if (!b)
                    this.lstAffVmRecherche = this.Rechercher();
                else
                {
                    if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                        this.lstAffVmRecherche = this.lstVmRechercheActif;
                    else
                    {
                        this.lstAffVmRecherche = new List<VmRecherche>(this.lstVmRechercheActif);
                        if (lstVmRechercheInactif == null)
                            lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                        this.lstAffVmRecherche.AddRange(this.lstVmRechercheInactif);
                    }
                }

                this.ChargerTbl();
            }
            else
            {
                //Lancer la recherche.               
                string lot = this.txtLotDeTeinture.Text.Trim();

                if (this.lstStock == null)
                    this.lstStock = Stock.GetLstStockPourRecherche();

                // Exact match between the upper-cased lot of each stock and the trimmed input,
                // which CharacterCasing keeps uppercase. Example: a stored "a12" matches "A12",
                // while a partial "A1" matches nothing.
                List<Stock> lstStck = new List<Stock>(this.lstStock.Where(vm => vm.lotTeinture.ToUpper() == lot));

                List<VmRecherche> lst = new List<VmRecherche>();
                // Each matching stock is resolved to its product under the same checkbox rules as
                // the stock number filter.
                foreach (Stock stck in lstStck)
                {
                    if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                    {
                        VmRecherche recherche;

                        if (this.chkQuantites.Checked && cmbSuccursale.SelectedIndex == 0)
                            recherche = this.lstVmRechercheActif.Find(vm => vm.IdProduit.Equals(stck.idProduit) && vm.Disponible > 0);
                        else if (this.chkQuantites.Checked && cmbSuccursale.SelectedIndex > 0)
                            recherche = this.lstVmRechercheActif.Find(vm => vm.IdProduit.Equals(stck.idProduit) && vm.Disponible > 0);
                        else
                            recherche = this.lstVmRechercheActif.Find(vm => vm.IdProduit.Equals(stck.idProduit));

                        if (recherche != null)
                            lst.Add(recherche);
                    }
                    else
                    {
                        VmRecherche recherche = this.lstVmRechercheActif.Find(vm => vm.IdProduit.Equals(stck.idProduit));
                        if (recherche == null)
                        {
                            if (lstVmRechercheInactif == null)
                                lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                            recherche = this.lstVmRechercheInactif.Find(vm => vm.IdProduit.Equals(stck.idProduit));
                        }
                        if (recherche != null)
                            lst.Add(recherche);
                    }
                }

                this.filtre["lotTeinture"].SetValue(true, 0);
                this.filtre["lotTeinture"].SetValue(lst, 1);
                this.lstAffVmRecherche = this.Rechercher();
                this.ChargerTbl();
            }
        }

        private void txtCUP_TextChanged(object sender, EventArgs e)
        {
            if (this.reinitialisation) return;

            // An empty box clears the CUP criterion.
            if (this.txtCUP.TextLength == 0)
            {
                this.filtre["cup"].SetValue(false, 0);
                this.filtre["cup"].SetValue((new List<object>()), 1);

                //On vérifie s'il y a d'autre filtre.
                bool b = true;
                foreach (string str in this.filtre.Keys)
                {
                    if ((bool)this.filtre[str].GetValue(0))
                    {
                        b = false;
                        break;
                    }
                }

                if (!b)
                    this.lstAffVmRecherche = this.Rechercher();
                else
                {
                    if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                        this.lstAffVmRecherche = this.lstVmRechercheActif;
                    else
                    {
                        this.lstAffVmRecherche = new List<VmRecherche>(this.lstVmRechercheActif);
                        if (lstVmRechercheInactif == null)
                            lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                        this.lstAffVmRecherche.AddRange(this.lstVmRechercheInactif);
                    }
                }

                this.ChargerTbl();
            }
            else
            {
                //Lancer la recherche.        
                string code = this.txtCUP.Text.Trim();

                // Prefix match on Cup, ordinal and case-sensitive. This box has no
                // CharacterCasing, so the input is compared as typed. Example: "0623" matches
                // "062345" but not "106230".
                List<VmRecherche> lst;
                if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                {
                    if (chkQuantites.Checked && cmbSuccursale.SelectedIndex == 0)
                        lst = this.lstVmRechercheActif.Where(vm => vm.Cup.Length >= code.Length && vm.Cup.Substring(0, code.Length) == code && vm.Disponible > 0).ToList();
                    else if (chkQuantites.Checked && cmbSuccursale.SelectedIndex > 0)
                        lst = this.lstVmRechercheActif.Where(vm => vm.Cup.Length >= code.Length && vm.Cup.Substring(0, code.Length) == code && vm.Disponible > 0).ToList();
                    else
                        lst = this.lstVmRechercheActif.Where(vm => vm.Cup.Length >= code.Length && vm.Cup.Substring(0, code.Length) == code).ToList();
                }
                else
                {
                    lst = this.lstVmRechercheActif.Where(vm => vm.Cup.Length >= code.Length && vm.Cup.Substring(0, code.Length) == code).ToList();
                    if (lstVmRechercheInactif == null)
                        lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                    lst.AddRange(new List<VmRecherche>(this.lstVmRechercheInactif.Where(vm => vm.Cup.Length >= code.Length && vm.Cup.Substring(0, code.Length) == code)));
                }
                this.filtre["cup"].SetValue(true, 0);
                this.filtre["cup"].SetValue(lst, 1);
                this.lstAffVmRecherche = this.Rechercher();
                this.ChargerTbl();
            }
        }

        private void txtStyle_TextChanged(object sender, EventArgs e)
        {
            if (this.reinitialisation) return;

            // An empty box clears the style criterion.
            if (this.txtStyle.TextLength == 0)
            {
                this.filtre["style"].SetValue(false, 0);
                this.filtre["style"].SetValue((new List<object>()), 1);

                //On vérifie s'il y a d'autre filtre.
                bool b = true;
                foreach (string str in this.filtre.Keys)
                {
                    if ((bool)this.filtre[str].GetValue(0))
                    {
                        b = false;
                        break;
                    }
                }

                if (!b)
                    this.lstAffVmRecherche = this.Rechercher();
                else
                {
                    if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                        this.lstAffVmRecherche = this.lstVmRechercheActif;
                    else
                    {
                        this.lstAffVmRecherche = new List<VmRecherche>(this.lstVmRechercheActif);
                        if (lstVmRechercheInactif == null)
                            lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                        this.lstAffVmRecherche.AddRange(this.lstVmRechercheInactif);
                    }
                }

                this.ChargerTbl();
            }
            else
            {
                //Lancer la recherche.               
                string style = this.txtStyle.Text.Trim();

                // Substring match: the upper-cased style must contain the trimmed input. Example:
                // "LUX" matches a style "deluxe". The usual checkbox rules choose the sources and
                // the quantity condition.
                List<VmRecherche> lst;
                if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                {
                    if (chkQuantites.Checked && cmbSuccursale.SelectedIndex == 0)
                        lst = this.lstVmRechercheActif.Where(vm => vm.Style.ToUpper().Contains(style) && vm.Disponible > 0).ToList();
                    else if (chkQuantites.Checked && cmbSuccursale.SelectedIndex > 0)
                        lst = this.lstVmRechercheActif.Where(vm => vm.Style.ToUpper().Contains(style) && vm.Disponible > 0).ToList();
                    else
                        lst = this.lstVmRechercheActif.Where(vm => vm.Style.ToUpper().Contains(style)).ToList();
                }
                else
                {
                    lst = this.lstVmRechercheActif.Where(vm => vm.Style.ToUpper().Contains(style)).ToList();
                    if (lstVmRechercheInactif == null)
                        lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                    lst.AddRange(new List<VmRecherche>(this.lstVmRechercheInactif.Where(vm => vm.Style.ToUpper().Contains(style))));
                }

                this.filtre["style"].SetValue(true, 0);
                this.filtre["style"].SetValue(lst, 1);
                this.lstAffVmRecherche = this.Rechercher();
                this.ChargerTbl();
            }
        }

        private void txtCouleur_TextChanged(object sender, EventArgs e)
        {
            if (this.reinitialisation) return;

            // An empty box clears the colour criterion.
            if (this.txtCouleur.TextLength == 0)
            {
                this.filtre["couleur"].SetValue(false, 0);
                this.filtre["couleur"].SetValue((new List<object>()), 1);

                //On vérifie s'il y a d'autre filtre.
                bool b = true;
                foreach (string str in this.filtre.Keys)
                {
                    if ((bool)this.filtre[str].GetValue(0))
                    {
                        b = false;
                        break;
                    }
                }

                if (!b)
                    this.lstAffVmRecherche = this.Rechercher();
                else
                {
                    if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                        this.lstAffVmRecherche = this.lstVmRechercheActif;
                    else
                    {
                        this.lstAffVmRecherche = new List<VmRecherche>(this.lstVmRechercheActif);
                        if (lstVmRechercheInactif == null)
                            lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                        this.lstAffVmRecherche.AddRange(this.lstVmRechercheInactif);
                    }
                }

                this.ChargerTbl();
            }
            else
            {
                //Lancer la recherche.              
                string couleur = this.txtCouleur.Text.Trim();

                // Substring match on the upper-cased colour against the trimmed input, which
                // CharacterCasing keeps uppercase. Example: "BLE" matches "Bleu marine".
                List<VmRecherche> lst;
                if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                {
                    if (chkQuantites.Checked && cmbSuccursale.SelectedIndex == 0)
                        lst = this.lstVmRechercheActif.Where(vm => vm.Couleur.ToUpper().Contains(couleur) && vm.Disponible > 0).ToList();
                    else if (chkQuantites.Checked && cmbSuccursale.SelectedIndex > 0)
                        lst = this.lstVmRechercheActif.Where(vm => vm.Couleur.ToUpper().Contains(couleur) && vm.Disponible > 0).ToList();
                    else
                        lst = this.lstVmRechercheActif.Where(vm => vm.Couleur.ToUpper().Contains(couleur)).ToList();
                }
                else
                {
                    lst = this.lstVmRechercheActif.Where(vm => vm.Couleur.ToUpper().Contains(couleur)).ToList();
                    if (lstVmRechercheInactif == null)
                        lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                    lst.AddRange(new List<VmRecherche>(this.lstVmRechercheInactif.Where(vm => vm.Couleur.ToUpper().Contains(couleur))));
                }

                this.filtre["couleur"].SetValue(true, 0);
                this.filtre["couleur"].SetValue(lst, 1);
                this.lstAffVmRecherche = this.Rechercher();
                this.ChargerTbl();
            }
        }

        private void chkQuantites_CheckedChanged(object sender, EventArgs e)
        {
            // Re-runs the full search so every active criterion is rebuilt with or without the
            // quantity condition.
            this.qitmRechercher_MenuItemActivated(null, null);
        }

        private void txtLongueur_TextChanged(object sender, EventArgs e)
        {
            if (this.reinitialisation) return;

            // An empty box clears the length criterion.
            if (this.txtLongueur.TextLength == 0)
            {
                this.filtre["longueur"].SetValue(false, 0);
                this.filtre["longueur"].SetValue((new List<object>()), 1);

                //On vérifie s'il y a d'autre filtre.
                bool b = true;
                foreach (string str in this.filtre.Keys)
                {
                    if ((bool)this.filtre[str].GetValue(0))
                    {
                        b = false;
                        break;
                    }
                }

                if (!b)
                    this.lstAffVmRecherche = this.Rechercher();
                else if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                    this.lstAffVmRecherche = this.lstVmRechercheActif;
                else
                {
                    this.lstAffVmRecherche = new List<VmRecherche>(this.lstVmRechercheActif);
                    if (lstVmRechercheInactif == null)
                        lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                    this.lstAffVmRecherche.AddRange(this.lstVmRechercheInactif);
                }
                this.ChargerTbl();
            }
            else
            {
                //Lancer la recherche.                          
                float longueur = Methodes.champFloat(txtLongueur.Text.Trim());

                // When the parsed value is 0 the handler returns, leaving the length criterion as
                // it was.
                if (longueur == 0)
                    return;

                // Exact equality on the parsed value: "12" matches a length of 12 but not 12.01.
                List<VmRecherche> lst;
                if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                {
                    if (chkQuantites.Checked && cmbSuccursale.SelectedIndex == 0)
                        lst = this.lstVmRechercheActif.Where(vm => vm.Longueur == longueur && vm.Disponible > 0).ToList();
                    else if (chkQuantites.Checked && cmbSuccursale.SelectedIndex > 0)
                        lst = this.lstVmRechercheActif.Where(vm => vm.Longueur == longueur && vm.Disponible > 0).ToList();
                    else
                        lst = this.lstVmRechercheActif.Where(vm => vm.Longueur == longueur).ToList();
                }
                else
                {
                    lst = this.lstVmRechercheActif.Where(vm => vm.Longueur == longueur).ToList();
                    if (lstVmRechercheInactif == null)
                        lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                    lst.AddRange(new List<VmRecherche>(this.lstVmRechercheInactif.Where(vm => vm.Longueur == longueur)));
                }

                this.filtre["longueur"].SetValue(true, 0);
                this.filtre["longueur"].SetValue(lst, 1);
                this.lstAffVmRecherche = this.Rechercher();
                this.ChargerTbl();
            }
        }

        private void txtLargeur_TextChanged(object sender, EventArgs e)
        {
            if (this.reinitialisation) return;

            // An empty box clears the width criterion.
            if (this.txtLargeur.TextLength == 0)
            {
                this.filtre["largeur"].SetValue(false, 0);
                this.filtre["largeur"].SetValue((new List<object>()), 1);

                //On vérifie s'il y a d'autre filtre.
                bool b = true;
                foreach (string str in this.filtre.Keys)
                {
                    if ((bool)this.filtre[str].GetValue(0))
                    {
                        b = false;
                        break;
                    }
                }

                if (!b)
                    this.lstAffVmRecherche = this.Rechercher();
                else if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                    this.lstAffVmRecherche = this.lstVmRechercheActif;
                else
                {
                    this.lstAffVmRecherche = new List<VmRecherche>(this.lstVmRechercheActif);
                    if (lstVmRechercheInactif == null)
                        lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                    this.lstAffVmRecherche.AddRange(this.lstVmRechercheInactif);

                }
                this.ChargerTbl();
            }
            else
            {
                //Lancer la recherche.     
                float largeur = Methodes.champFloat(txtLargeur.Text.Trim());

                // When the parsed value is 0 the handler returns, leaving the width criterion as
                // it was.
                if (largeur == 0)
                    return;

                // Exact equality on the width, under the same checkbox rules as the length filter.
                List<VmRecherche> lst;
                if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                {
                    if (chkQuantites.Checked && cmbSuccursale.SelectedIndex == 0)
                        lst = this.lstVmRechercheActif.Where(vm => vm.Largeur == largeur && vm.Disponible > 0).ToList();
                    else if (chkQuantites.Checked && cmbSuccursale.SelectedIndex > 0)
                        lst = this.lstVmRechercheActif.Where(vm => vm.Largeur == largeur && vm.Disponible > 0).ToList();
                    else
                        lst = this.lstVmRechercheActif.Where(vm => vm.Largeur == largeur).ToList();
                }
                else
                {
                    lst = this.lstVmRechercheActif.Where(vm => vm.Largeur == largeur).ToList();
                    if (lstVmRechercheInactif == null)
                        lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                    lst.AddRange(new List<VmRecherche>(this.lstVmRechercheInactif.Where(vm => vm.Largeur == largeur)));
                }

                this.filtre["largeur"].SetValue(true, 0);
                this.filtre["largeur"].SetValue(lst, 1);
                this.lstAffVmRecherche = this.Rechercher();
                this.ChargerTbl();
            }
        }

        private void cmbLocalisation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.reinitialisation) return;

            // The empty entry and no selection both clear the location criterion.
            if (this.cmbLocalisation.SelectedIndex <= 0)
            {
                this.filtre["loc"].SetValue(false, 0);
                this.filtre["loc"].SetValue((new List<object>()), 1);

                //On vérifie s'il y a d'autre filtre.
                bool b = true;
                foreach (string str in this.filtre.Keys)
                {
                    if ((bool)this.filtre[str].GetValue(0))
                    {
                        b = false;
                        break;
                    }
                }

                if (!b)
                    this.lstAffVmRecherche = this.Rechercher();
                else if (this.chkAfficherProduitInactif.Checked || this.chkQuantites.Checked)
                    this.lstAffVmRecherche = this.lstVmRechercheActif;
                else
                {
                    this.lstAffVmRecherche = new List<VmRecherche>(this.lstVmRechercheActif);
                    if (lstVmRechercheInactif == null)
                        lstVmRechercheInactif = VmRecherche.GetLstRechercheInactif();
                    this.lstAffVmRecherche.AddRange(this.lstVmRechercheInactif);
                }

                this.ChargerTbl();
            }
            else
            {
                List<VmRecherche> lst;

                // The location filter calls the database directly instead of filtering the loaded
                // list. The objects it returns are replaced by the matching instances of
                // lstVmRechercheActif, since Rechercher matches by reference.
                if (this.cmbSuccursale.SelectedIndex <= 0)
                {
                    lst = VmRecherche.GetLstRechercheActifParLoc((string)this.cmbLocalisation.SelectedItem);
                }
                else
                {
                    lst = VmRecherche.GetLstRechercheActifParSuccParLoc(
                       Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)this.cmbSuccursale.SelectedItem),
                       (string)this.cmbLocalisation.SelectedItem);
                }
                // The quantity condition is applied to the records returned for the location,
                // before they are mapped to instances of the loaded list.
                if (this.chkQuantites.Checked)
                    lst = new List<VmRecherche>(lst.Where(vm => vm.Disponible > 0));
                // Products are mapped by id onto lstVmRechercheActif. Inactive products therefore
                // never enter through this criterion, whatever the checkboxes say.
                HashSet<int> idsLoc = new HashSet<int>(lst.Select(vm => vm.IdProduit));
                lst = this.lstVmRechercheActif.Where(vm => idsLoc.Contains(vm.IdProduit)).ToList();
                this.filtre["loc"].SetValue(true, 0);
                this.filtre["loc"].SetValue(lst, 1);
                this.lstAffVmRecherche = this.Rechercher();
                this.ChargerTbl();
            }
        }

        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Nothing is printed for an empty or missing result.
            if (this.lstAffVmRecherche == null || this.lstAffVmRecherche.Count <= 0)
                return;

            // Cancelling the printer dialog stops before any query runs.
            PrintDialog dlgImp = new PrintDialog();
            if (dlgImp.ShowDialog().Equals(DialogResult.Cancel))
                return;

            List<frmRapportInventaire.Inventaire> lstInv = new List<frmRapportInventaire.Inventaire>();

            // One command is reused for every product, with only the @idProd parameter value
            // changing between runs.
            ConnexionMySQL conn = new ConnexionMySQL();

            conn.Commande.Parameters.Add("@idProd", MySqlDbType.Int32);
            // Selects one row per stock of the product. The number shown is the stock number above
            // 1, otherwise the product number. The quantity is the sum over the stock's locations,
            // and the cost is the product's average cost for categories with reservation mode 2,
            // otherwise the stock's purchase cost. The retail price and the sum of
            // transactions_priorite quantities come last.
            conn.Commande.CommandText = "select if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, ifnull((select sum(ls.quantite) from localisationstock as ls where ls.idstock = stck.id), 0) Qte, " +
                "ifnull(f.nom, ''), um.codefr, if (c.mode_reservation = 2, p.coutmoyen, stck.coutachat), stck.prixdetail, ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idstock = stck.id), 0) " +
                "from stock as stck join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit left join fournisseur as f on f.numero = stck.fournisseur join unite_vente as um on um.id = p.unitemesureproduit where p.id = @idProd ";

            // With the quantities box checked, stocks whose location total is 0 are left out. The
            // condition is ≠ 0, so negative totals stay in the report.
            if (this.chkQuantites.Checked)
                conn.Commande.CommandText += "and ifnull((select sum(ls.quantite) from localisationstock as ls where ls.idstock = stck.id), 0) <> 0 ";

            if (Langue.IsAnglais())
                conn.Commande.CommandText += "order by p.numero, stck.numero, c.descriptionan, stck.fournisseur;";
            else
                conn.Commande.CommandText += "order by p.numero, stck.numero, c.descriptionfr, stck.fournisseur;";

            // One query runs per displayed product, in display order, so the report follows the
            // current sort. The connection is opened and closed around each product.
            foreach (VmRecherche vm in lstAffVmRecherche)
            {

                conn.Commande.Parameters["@idProd"].Value = vm.IdProduit;
                conn.Ouvrir();
                MySqlConnector.MySqlDataReader dr = conn.Commande.ExecuteReader();

                while (dr.Read())
                {
                    // The eleven columns are read in select order into an Inventaire row.
                    lstInv.Add(new frmRapportInventaire.Inventaire(dr.GetString(0), dr.GetString(1), dr.GetString(2), dr.GetString(3), dr.GetString(4), dr.GetDecimal(5), dr.GetString(6), dr.GetString(7), dr.GetDecimal(8), dr.GetDecimal(9), dr.GetDecimal(10)));
                }
                conn.Fermer();
            }
            // Parameters are cleared once every product has been queried.
            conn.ViderParametres();

            // The report is printed on the printer chosen in the dialog.
            ImpRapport imp = new ImpRapport(dlgImp.PrinterSettings, ImpRapport.Rapport.listeInventaire, lstInv, false, false);
            imp.Imprimer();
        }

        private void btnRafraichir_Click(object sender, EventArgs e)
        {
            // Re-runs the full search without changing any criterion.
            this.qitmRechercher_MenuItemActivated(null, null);
        }

        private void chkProduitPromotion_CheckedChanged(object sender, EventArgs e)
        {
            // Re-runs the search; ChargerTbl applies or skips the promotion filter according to
            // the box.
            this.qitmRechercher_MenuItemActivated(null, null);
        }

        private void qitmVider_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Raising this flag makes every filter handler return while the fields below are
            // reset, since each reset raises a change event.
            this.reinitialisation = true;

            this.txtNoProduit.ResetText();
            this.txtNumeroStock.ResetText();
            this.txtCUP.ResetText();
            this.txtStyle.ResetText();
            this.txtCouleur.ResetText();
            this.txtLongueur.ResetText();
            this.txtLargeur.ResetText();
            this.txtFournisseur.ResetText();
            this.txtDescription.ResetText();
            // SelectedIndex -1 raises the category and location handlers, which return because of
            // the flag.
            this.cmbCategorie.SelectedIndex = -1;
            this.cmbLocalisation.SelectedIndex = -1;
            this.txtLotDeTeinture.ResetText();
            // The virtual size drops to 0 before the result is nulled, so RetrieveVirtualItem is
            // not asked for rows from a null list.
            this.lstViewProduit.VirtualListSize = 0;
            this.lstViewStock.Items.Clear();
            // Null makes the next ChargerTbl rebuild the default set.
            this.lstAffVmRecherche = null;

            // All criteria become inactive together; txtFournisseur gets no Validating event from
            // ResetText, so its criterion is cleared here.
            this.InitialiserRecherche();
            this.reinitialisation = false;
        }

        private void lstViewProduit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the selection is removed, the stock rows are kept.
            if (!(this.lstViewProduit.SelectedIndices.Count > 0)) return;

            this.lstViewStock.Items.Clear();
            // Reading Items in virtual mode goes through RetrieveVirtualItem, whose Name holds the
            // product id.
            int p = Convert.ToInt32(this.lstViewProduit.Items[this.lstViewProduit.SelectedIndices[0]].Name);

            // The product is read for its promotion dates and promotion price, which are shown on
            // every stock row.
            List<Stock> stock = Singleton.GetInstance.GetDatabase.GetStock.GetLstStockParProduit(p);
            Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(p);

            // Index 0 lists the stocks of every active branch, each group under a header row; any
            // other index lists only idSuccursale.
            if (this.cmbSuccursale.SelectedIndex == 0)
            {
                // Only branches whose statut is true get a group.
                foreach (Succursale succ in Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut))
                {
                    // The banding flag restarts with each branch, so rows go plain, shaded, plain
                    // inside a group.
                    bool couleur = true;
                    // Header row: the branch name lands in the Localisation column, and the
                    // Util.GetCouleurTextbox background is how lstViewStock_KeyDown recognises and
                    // ignores the row. A header still appears when every stock of the branch is
                    // skipped.
                    ListViewItem lvi0 = new ListViewItem();
                    lvi0.SubItems.Add(string.Empty);
                    lvi0.SubItems.Add(succ.nom);
                    lvi0.BackColor = Util.GetCouleurTextbox;
                    this.lstViewStock.Items.Add(lvi0);

                    foreach (Stock stck in stock)
                    {
                        // When a product has several stocks, stock number 1 is skipped; a single
                        // stock numbered 1 is shown.
                        if ((stock.Count > 1) && (stck.numero == 1))
                            continue;

                        // Quantities are read per stock and branch. With chkQuantites checked,
                        // rows with nothing available are skipped.
                        GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(stck.id, succ.numero, false);
                        if (chkQuantites.Checked && inv.disponible <= 0)
                        {
                            continue;
                        }
                        ListViewItem lvi = new ListViewItem();
                        lvi.Name = stck.id.ToString();
                        // Name and Tag carry the stock id and branch number that
                        // lstViewStock_KeyDown returns to the caller.
                        lvi.Tag = succ.numero;
                        // The Stock column shows the stock number only when it is above 1.
                        if (stck.numero > 1)
                            lvi.Text = stck.numero.ToString();
                        lvi.SubItems.Add(stck.lotTeinture);
                        // Location names of the stock within this branch.
                        lvi.SubItems.Add(LocalisationStock.GetLstLocalisationNom(stck.id, succ.numero));
                        lvi.SubItems.Add(inv.enmain.ToString("F"));
                        lvi.SubItems.Add(inv.reserve.ToString("F"));
                        lvi.SubItems.Add(inv.encommande.ToString("F"));
                        lvi.SubItems.Add(inv.disponible.ToString("F"));

                        List<GetDatabase.StructLivraisonNonExpedie> lstLivraison = Singleton.GetInstance.GetDatabase.GetInventaire.GetLstLivraisonNonExpedieParIdStck(stck.id);
                        // Unshipped quantity is the sum of the delivery lines of this stock that
                        // belong to the branch.
                        lvi.SubItems.Add(Methodes.DecimalToString(lstLivraison.FindAll(l => l.IdSuccursale == succ.numero).Sum(l => l.QteNonExpedie)));

                        Comptabilite.Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(stck.fournisseur);
                        lvi.SubItems.Add(stck.PrixDetail.ToString("C"));
                        // The promotion price column is filled from the product's promotion dates,
                        // the same for every stock row.
                        if (CheckProduitEnPromo(prod.DuPromotion, prod.AuPromotion))
                        {
                            lvi.SubItems.Add(prod.PrixPromotion.ToString("C"));
                        }
                        else
                        {
                            lvi.SubItems.Add("");
                        }
                        lvi.SubItems.Add(fourn != null ? fourn.Nom : string.Empty);
                        // The first row of a group stays plain and then the shading alternates;
                        // the flag keeps its value across skipped stocks.
                        if (couleur)
                            couleur = false;
                        else
                        {
                            lvi.BackColor = SystemColors.InactiveCaption;
                            couleur = true;
                        }

                        this.lstViewStock.Items.Add(lvi);
                    }
                }
            }
            else
            {
                // Single-branch listing under the same rules, with idSuccursale used for
                // quantities, locations, unshipped sums and Tag, and no header rows.
                bool couleur = true;
                foreach (Stock stck in stock)
                {
                    if ((stock.Count > 1) && (stck.numero == 1))
                        continue;

                    // Quantities for the single selected branch.
                    GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(stck.id, this.idSuccursale, false);
                    if (chkQuantites.Checked && inv.disponible <= 0)
                    {
                        continue;
                    }
                    ListViewItem lvi = new ListViewItem();
                    lvi.Name = stck.id.ToString();
                    lvi.Tag = this.idSuccursale;
                    if (stck.numero > 1)
                        lvi.Text = stck.numero.ToString();
                    lvi.SubItems.Add(stck.lotTeinture);
                    lvi.SubItems.Add(LocalisationStock.GetLstLocalisationNom(stck.id, this.idSuccursale));
                    lvi.SubItems.Add(inv.enmain.ToString("F"));
                    lvi.SubItems.Add(inv.reserve.ToString("F"));
                    lvi.SubItems.Add(inv.encommande.ToString("F"));
                    lvi.SubItems.Add(inv.disponible.ToString("F"));

                    List<GetDatabase.StructLivraisonNonExpedie> lstLivraison = Singleton.GetInstance.GetDatabase.GetInventaire.GetLstLivraisonNonExpedieParIdStck(stck.id);
                    lvi.SubItems.Add(Methodes.DecimalToString(lstLivraison.FindAll(l => l.IdSuccursale == idSuccursale).Sum(l => l.QteNonExpedie)));

                    Comptabilite.Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(stck.fournisseur);
                    lvi.SubItems.Add(stck.PrixDetail.ToString("C"));
                    if (CheckProduitEnPromo(prod.DuPromotion, prod.AuPromotion))
                    {
                        lvi.SubItems.Add(prod.PrixPromotion.ToString("C"));
                    }
                    else
                    {
                        lvi.SubItems.Add("");
                    }
                    lvi.SubItems.Add(fourn != null ? fourn.Nom : string.Empty);
                    if (couleur)
                        couleur = false;
                    else
                    {
                        lvi.BackColor = SystemColors.InactiveCaption;
                        couleur = true;
                    }

                    this.lstViewStock.Items.Add(lvi);
                }
            }
        }

        private void lstViewProduit_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys do nothing without a selected product.
            if (!(this.lstViewProduit.SelectedIndices.Count > 0)) return;

            // Enter returns the product. Up on the first row moves focus back to txtDescription,
            // pairing with KeyDownEvent.
            if (e.KeyCode == Keys.Return)
            {
                // The product id is read back from the item Name.
                this.ProduitSelectionne = Convert.ToInt32(this.lstViewProduit.Items[this.lstViewProduit.SelectedIndices[0]].Name);
                // With all branches selected, idSuccursale is 0, so the user's own branch is
                // returned instead.
                this.SuccursaleSelectionne = this.idSuccursale;
                if (!(this.SuccursaleSelectionne > 0))
                    this.SuccursaleSelectionne = Auth.IdSuccursale;

                //Sélectionner le dernier stock.
                int idCat = Singleton.GetInstance.GetDatabase.GetProduit.GetIdCategorieParProduit(this.ProduitSelectionne);
                // The category comes from the cached category list. Only categories with a
                // reservation mode other than nonApplicable get a stock selected: the product's
                // last stock. Otherwise StockSelectionne keeps its previous value.
                Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == idCat);
                if (cat != null && cat.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                    this.StockSelectionne = Stock.GetIdDernierStckPourProduit(this.ProduitSelectionne);

                this.Close();
            }
            else if (e.KeyCode == Keys.Up && this.lstViewProduit.SelectedIndices[0] == 0)
                this.txtDescription.Focus();
        }
        #endregion
    }
}
