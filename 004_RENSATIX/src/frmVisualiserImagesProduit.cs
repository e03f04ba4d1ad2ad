/*
 * Shows the products of one chosen category two at a time. Each product gets a row with its stored
 * images, and beside them one cell per sub-option combination holding the images linked to that
 * combination. LoadData fills the shared lists produits, options and images_option. The cursor
 * field marks the first product on the page, and Afficher and AfficherProduit rebuild the table
 * layout from those lists, running a per-product image query on the caller's open command. Add
 * buttons, context menus and drag-and-drop write to the database and then reload only the affected
 * ListView. Paging writes the category id and cursor to a small binary file that Open reads back.
 */
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static RENSATIX.Entites.Image;
using static RENSATIX.Entites.Produit.Option;
using Image = RENSATIX.Entites.Image;

namespace RENSATIX
{
    public class frmVisualiserImagesProduit : QRibbonForm
    {
        /// <summary>
        /// Bold underlined font shared by every product title label. It is created in Chargement,
        /// which the constructor runs before any table is built.
        /// </summary>
        private Font bFont;
        /// <summary>
        /// Products of the current category as loaded by LoadData. It stays null until the first
        /// display, and the paging handlers and lblPage_Click test for null to know whether a
        /// search has run.
        /// </summary>
        private List<ProductResult> produits;
        /// <summary>
        /// Every sub-option combination in the database, not filtered by category. AfficherProduit
        /// keeps only the rows whose IdProduitMaitre equals the product being drawn.
        /// </summary>
        private List<OptionResult> options;
        /// <summary>
        /// Every combination-to-image link row. LoadImagesOption replaces the whole list after each
        /// add, remove or reorder, so ReloadListViewOption reads the current links.
        /// </summary>
        private List<ImageOptionResult> images_option;
        /// <summary>
        /// Zero-based index in produits of the first of the two products on screen. The paging
        /// buttons and the page box keep it even, but a value read from a saved file is used as
        /// stored.
        /// </summary>
        private int cursor;
        private System.Windows.Forms.Label label1;
        private ComboBox cmbCategories;
        private Qios.DevSuite.Components.QButton btnAfficher;
        private CustomTblLayoutPnl customTblLayoutPnl1;
        private Flickering.CustomPanel customPanel1;
        private Label lblPage;
        private Button btnPremier;
        private Button btnDernier;
        private Button btnPrecedent;
        private Button btnSuivant;
        private Label lblOrdreEnregistre;
        private ToolTip toolTip1;
        private Label lblSauvegardeAuto;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.QToolItem qitmOuvrir;
        /// <summary>
        /// Container for the tooltip and tool items, released in Dispose.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The order matters: InitializeComponent creates the controls that ChargerTraduction
        /// relabels and that Chargement binds and decorates.
        /// </summary>
        public frmVisualiserImagesProduit()
        {
            this.InitializeComponent();
            this.ChargerTraduction();
            this.Chargement();
        }

        /// <summary>
        /// Replaces the French designer texts with English ones when the interface is in English;
        /// otherwise the designer values stay.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "View product images";
                this.qitmQuit.Title = "Close";
                this.qitmEnregistrer.Title = "Save";
                this.qitmEnregistrer.ToolTip = "Save current page";
                this.qitmOuvrir.Title = "Open";
                this.qitmOuvrir.ToolTip = "Open to last saved page";
                this.label1.Text = "Category";
                this.btnAfficher.Text = "Show";
                this.lblOrdreEnregistre.Text = "Order saved";
                this.lblSauvegardeAuto.Text = "Automatic save";
            }
        }

        /// <summary>
        /// Prepares the shared title font and the page tooltip, then binds the category combo box.
        /// No products are loaded until the Afficher button is pressed.
        /// </summary>
        private void Chargement()
        {
            this.bFont = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold | FontStyle.Underline);
            this.toolTip1.SetToolTip(this.lblPage, Langue.IsAnglais() ? "Go to" : "Sélectionnez une page");
            // Only categories with EnLigne set are offered, sorted by the description in the
            // interface language so the list reads in order for the user.
            List<Categories> lstCategorie = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategorie(null, null, true).FindAll(c => c.EnLigne)
                .OrderBy(c => Langue.IsAnglais() ? c.DescriptionAn : c.DescriptionFr).ToList();
            // With ValueMember set to the id, qitmOuvrir_MenuItemActivated can select a saved
            // category by assigning SelectedValue.
            this.cmbCategories.ValueMember = "IdCategorie";
            this.cmbCategories.DisplayMember = Langue.IsAnglais() ? "DescriptionAn" : "DescriptionFr";
            this.cmbCategories.DataSource = lstCategorie;
        }

        /// <summary>
        /// Builds the table for every product of the category at once rather than two per page: one
        /// 300 px row per product, its images in column 0, and one 170 px column per combination.
        /// Every change to the layout control goes through Invoke, so it can be called from a
        /// worker thread while the queries run on the calling thread.
        /// </summary>
        private void RemplirTbl()
        {
            Categories categorie = null;
            // Invoke blocks until the UI thread has cleared the table and read the selected
            // category, so categorie is set before the query below reads its id.
            this.Invoke(new MethodInvoker(() =>
            {
                // Disposing Controls[0] also removes it from the collection, so the loop ends when
                // the table is empty and the old controls are freed rather than only detached.
                while (this.customTblLayoutPnl1.Controls.Count > 0)
                    this.customTblLayoutPnl1.Controls[0].Dispose();
                this.customTblLayoutPnl1.RowStyles.Clear();
                this.customTblLayoutPnl1.ColumnStyles.Clear();
                this.customTblLayoutPnl1.RowStyles.Add(new RowStyle(SizeType.Absolute));
                this.customTblLayoutPnl1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
                // Column 0 holds the product's own images and is fixed at 450 px; combination
                // columns are added later at 170 px each.
                this.customTblLayoutPnl1.ColumnStyles[0].Width = 450F;
                this.customTblLayoutPnl1.RowCount = 1;
                this.customTblLayoutPnl1.ColumnCount = 1;
                categorie = (Categories)this.cmbCategories.SelectedItem;
            }));
            using (Connexion uneConnexion = new Connexion(true))
            {
                MySqlCommand commande = uneConnexion.MySqlCommande;
                // Both parameters stay on the command and serve the three queries below until the
                // Parameters.Clear further down.
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = categorie.IdCategorie;
                commande.Parameters.Add("@entite", MySqlDbType.Int16).Value = (short)Image.Entite.produit;
                // Returns one row per product of the category that has a stock row with en_ligne =
                // 1; group by p.id folds several such stock rows into one. The fifth column joins
                // the product's image ids with ';' and falls back to '' when there are none, so
                // GetString(4) gets a string.
                commande.CommandText = "select p.id, p.numero, p.DescriptionFr, p.descriptionAn, ifnull((select group_concat(img.idimage separator ';') from image as img where img.identite = p.id and img.entite = @entite),'') " +
                                      "from produit as p join stock as stck on stck.idproduit = p.id and stck.en_ligne = 1 where p.categorieproduit = @idCat group by p.id;";
                commande.Connection.Open();

                MySqlDataReader reader = commande.ExecuteReader();

                List<ProductResult> lst_products = new List<ProductResult>();

                while (reader.Read())
                {
                    ProductResult row = new ProductResult();
                    row.IdProduit = reader.GetInt32(0);
                    row.NumeroProduit = reader.GetString(1);
                    row.DescriptionProduitFr = reader.GetString(2);
                    row.DescriptionProduitAn = reader.GetString(3);
                    row.IdsImage = reader.GetString(4);

                    lst_products.Add(row);
                }
                reader.Dispose();

                // Loads every combination in the database. The left joins keep a combination even
                // when a sub-option row is missing; its names then come back as NULL, which the
                // IsDBNull checks leave unset.
                commande.CommandText = "select cmb.idsous_option_01, cmb.idsous_option_02, cmb.idsous_option_03, opt01.nom_fr, opt01.nom_an, opt02.nom_fr, opt02.nom_an, opt03.nom_fr, opt03.nom_an, cmb.idproduit_maitre " +
                                        "from produit_sous_option_combinaison as cmb " +
                                        "left join produit_sous_option as opt01 on opt01.idsous_option = cmb.idsous_option_01 " +
                                        "left join produit_sous_option as opt02 on opt02.idsous_option = cmb.idsous_option_02 " +
                                        "left join produit_sous_option as opt03 on opt03.idsous_option = cmb.idsous_option_03;";

                reader = commande.ExecuteReader();

                List<OptionResult> lst_options = new List<OptionResult>();

                while (reader.Read())
                {
                    OptionResult row = new OptionResult();
                    row.IdSousOption01 = reader.GetInt32(0);
                    row.IdSousOption02 = reader.GetInt32(1);
                    row.IdSousOption03 = reader.GetInt32(2);
                    if (!reader.IsDBNull(3)) row.Option01Fr = reader.GetString(3);
                    if (!reader.IsDBNull(4)) row.Option01An = reader.GetString(4);
                    if (!reader.IsDBNull(5)) row.Option02Fr = reader.GetString(5);
                    if (!reader.IsDBNull(6)) row.Option02An = reader.GetString(6);
                    if (!reader.IsDBNull(7)) row.Option03Fr = reader.GetString(7);
                    if (!reader.IsDBNull(8)) row.Option03An = reader.GetString(8);
                    row.IdProduitMaitre = reader.GetInt32(9);

                    lst_options.Add(row);
                }
                reader.Dispose();

                // select * is read by position: columns 0 to 2 are the sub-option ids, 3 the image
                // id and 4 the order, read as a 16-bit value.
                commande.CommandText = "select * from produit_sous_option_combinaison_image;";

                reader = commande.ExecuteReader();

                List<ImageOptionResult> lst_opt_image = new List<ImageOptionResult>();

                while (reader.Read())
                {
                    ImageOptionResult row = new ImageOptionResult();
                    row.IdSousOption01 = reader.GetInt32(0);
                    row.IdSousOption02 = reader.GetInt32(1);
                    row.IdSousOption03 = reader.GetInt32(2);
                    row.IdImage = reader.GetInt32(3);
                    row.Ordre = reader.GetInt16(4);

                    lst_opt_image.Add(row);
                }
                reader.Dispose();
                // Clearing drops @idCat and the first @entite, so the per-product image query
                // below starts with only @idProd and @entite.
                commande.Parameters.Clear();

                commande.Parameters.Add("@idProd", MySqlDbType.Int32);
                commande.Parameters.Add("@entite", MySqlDbType.Int16).Value = (short)Image.Entite.produit;

                // Table row of the product being drawn. The Invoke lambdas run synchronously, so
                // they see the current value when they capture it.
                int rowIndex = 0;
                foreach (ProductResult produit in lst_products)
                {
                    this.customTblLayoutPnl1.Invoke(new MethodInvoker(() =>
                    {
                        // Row 0 reuses the row style created when the table was reset; each later
                        // product appends its own 300 px row.
                        if (rowIndex > 0)
                            this.customTblLayoutPnl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 300F));
                        else
                            this.customTblLayoutPnl1.RowStyles[0].Height = 300F;
                    }));
                    Label label1 = new Label();
                    // LabelClick reads the product id back from Tag to open the inventory sheet.
                    label1.Tag = produit.IdProduit;
                    label1.AutoSize = true;
                    label1.Text = produit.NumeroProduit + " - " + (Langue.IsAnglais() ? produit.DescriptionProduitAn : produit.DescriptionProduitFr);
                    label1.Dock = DockStyle.Top;
                    label1.Font = this.bFont;
                    label1.ForeColor = SystemColors.HotTrack;
                    label1.Cursor = Cursors.Hand;
                    label1.Padding = new Padding(3);
                    label1.Click += new EventHandler(this.LabelClick);

                    commande.Parameters["@idProd"].Value = produit.IdProduit;
                    // Columns are read by position: 0 image id, 1 entity id, 2 blob, 3 MIME type,
                    // 4 entity kind, 6 alt text (nullable) and 8 order. This version does not sort
                    // by order.
                    commande.CommandText = "select * from image where identite = @idProd and entite = @entite;";

                    reader = commande.ExecuteReader();
                    List<ImageResult> lst_images = new List<ImageResult>();

                    while (reader.Read())
                    {
                        ImageResult image = new ImageResult();

                        image.IdImage = reader.GetInt32(0);
                        image.IdEntite = reader.GetInt32(1);
                        image.Image = (byte[])reader.GetValue(2);
                        image.MimeType = reader.GetString(3);
                        image.Type = (Image.Entite)reader.GetInt16(4);
                        if (!reader.IsDBNull(6)) image.AltText = reader.GetString(6);
                        image.Ordre = reader.GetInt16(8);

                        lst_images.Add(image);
                    }
                    reader.Dispose();

                    // Each ListView gets its own ImageList, so right after each Add, Images.Count
                    // - 1 is the index the new item must point at.
                    ImageList images_produit = new ImageList();
                    images_produit.ColorDepth = ColorDepth.Depth32Bit;
                    images_produit.ImageSize = new Size(96, 96);

                    ListView listViewProduit = new ListView();
                    listViewProduit.Dock = DockStyle.Fill;
                    listViewProduit.LargeImageList = images_produit;
                    listViewProduit.View = View.LargeIcon;
                    listViewProduit.MultiSelect = false;

                    foreach (ImageResult image in lst_images)
                    {
                        using (MemoryStream stream = new MemoryStream(image.Image))
                        {
                            images_produit.Images.Add(System.Drawing.Image.FromStream(stream));
                            ListViewItem item = new ListViewItem(image.AltText, images_produit.Images.Count - 1);
                            item.Tag = image.IdImage;
                            listViewProduit.Items.Add(item);
                        }
                    }

                    Panel pnl2 = new Panel();
                    pnl2.AutoScroll = true;
                    pnl2.AutoSize = true;
                    pnl2.Dock = DockStyle.Fill;
                    pnl2.Padding = new Padding(5, 5, 0, 0);
                    pnl2.AutoSizeMode = AutoSizeMode.GrowOnly;
                    pnl2.Controls.Add(listViewProduit);
                    // The Fill list is added before the Top label because WinForms docks the
                    // last-added control first. The label therefore takes the top strip and the
                    // list fills the rest.
                    pnl2.Controls.Add(label1);

                    this.customTblLayoutPnl1.Invoke(new MethodInvoker(() =>
                    {
                        this.customTblLayoutPnl1.Controls.Add(pnl2, 0, rowIndex);
                    }));


                    // Combinations whose master product is this one each get the next column to
                    // the right in this product's row.
                    List<OptionResult> lst_opt = lst_options.FindAll(opt => opt.IdProduitMaitre == produit.IdProduit);

                    // Column index for the next combination; it starts at 1 because column 0 holds
                    // the product's own images.
                    int option_count = 1;
                    foreach (OptionResult option in lst_opt)
                    {
                        this.customTblLayoutPnl1.Invoke(new MethodInvoker(() =>
                        {
                            // A 170 px column is added only when the table has fewer than
                            // option_count + 1 columns, so later rows reuse columns made by
                            // earlier rows. Example: with 1 column and option_count 1, 1 - 1 = 0 <
                            // 1, so a second column is added.
                            if ((this.customTblLayoutPnl1.ColumnStyles.Count - 1) < option_count)
                            {
                                this.customTblLayoutPnl1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170F));
                                this.customTblLayoutPnl1.ColumnCount = this.customTblLayoutPnl1.ColumnStyles.Count;
                            }
                        }));

                        // Joins the non-blank names of up to three sub-options with " / ". For
                        // example "Red", blank, "Large" gives "Red / Large"; a name only in the
                        // second slot stands alone; all blank leaves an empty title.
                        string title = string.Empty;
                        if (Langue.IsAnglais())
                        {
                            if (!string.IsNullOrWhiteSpace(option.Option01An))
                                title = option.Option01An;
                            if (!string.IsNullOrWhiteSpace(option.Option02An) && !string.IsNullOrWhiteSpace(title))
                                title += " / " + option.Option02An;
                            else if (!string.IsNullOrWhiteSpace(option.Option02An))
                                title = option.Option02An;
                            if (!string.IsNullOrWhiteSpace(option.Option03An) && !string.IsNullOrWhiteSpace(title))
                                title += " / " + option.Option03An;
                            else if (!string.IsNullOrWhiteSpace(option.Option03An))
                                title = option.Option03An;
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(option.Option01Fr))
                                title = option.Option01Fr;
                            if (!string.IsNullOrWhiteSpace(option.Option02Fr) && !string.IsNullOrWhiteSpace(title))
                                title += " / " + option.Option02Fr;
                            else if (!string.IsNullOrWhiteSpace(option.Option02Fr))
                                title = option.Option02Fr;
                            if (!string.IsNullOrWhiteSpace(option.Option03Fr) && !string.IsNullOrWhiteSpace(title))
                                title += " / " + option.Option03Fr;
                            else if (!string.IsNullOrWhiteSpace(option.Option03Fr))
                                title = option.Option03Fr;
                        }

                        label1 = new Label();
                        label1.AutoSize = true;
                        label1.Text = title;
                        label1.Dock = DockStyle.Top;
                        label1.Padding = new Padding(3);

                        images_produit = new ImageList();
                        images_produit.ColorDepth = ColorDepth.Depth32Bit;
                        images_produit.ImageSize = new Size(96, 96);

                        listViewProduit = new ListView();
                        listViewProduit.Dock = DockStyle.Fill;
                        listViewProduit.LargeImageList = images_produit;
                        listViewProduit.View = View.LargeIcon;
                        listViewProduit.MultiSelect = false;

                        // A link belongs to this combination only when all three sub-option ids
                        // match.
                        List<ImageOptionResult> lst_img_opt = lst_opt_image.FindAll(img => img.IdSousOption01 == option.IdSousOption01 && img.IdSousOption02 == option.IdSousOption02 && img.IdSousOption03 == option.IdSousOption03);
                        foreach (ImageOptionResult image_option in lst_img_opt)
                        {
                            // The link carries only the image id; the blob and alt text come from
                            // this product's images loaded above.
                            ImageResult image = lst_images.Find(img => img.IdImage == image_option.IdImage);
                            using (MemoryStream stream = new MemoryStream(image.Image))
                            {
                                images_produit.Images.Add(System.Drawing.Image.FromStream(stream));
                                ListViewItem item = new ListViewItem(image.AltText, images_produit.Images.Count - 1);
                                item.Tag = image.IdImage;
                                listViewProduit.Items.Add(item);
                            }
                        }

                        pnl2 = new Panel();
                        pnl2.AutoScroll = true;
                        pnl2.AutoSize = true;
                        pnl2.Dock = DockStyle.Fill;
                        pnl2.Padding = new Padding(5, 5, 0, 0);
                        pnl2.AutoSizeMode = AutoSizeMode.GrowOnly;
                        pnl2.Controls.Add(listViewProduit);
                        pnl2.Controls.Add(label1);

                        this.customTblLayoutPnl1.Invoke(new MethodInvoker(() =>
                        {
                            this.customTblLayoutPnl1.Controls.Add(pnl2, option_count, rowIndex);
                        }));

                        option_count++;
                    }
                    rowIndex++;
                }
                commande.Connection.Close();
            }
        }

        /// <summary>
        /// Runs on the UI thread when Afficher is pressed. It fills produits, options and
        /// images_option on one connection, resets the cursor to 0 and draws the first page of up
        /// to two products.
        /// </summary>
        private void LoadData()
        {
            Categories categorie = (Categories)this.cmbCategories.SelectedItem;
            using (Connexion uneConnexion = new Connexion(true))
            {
                MySqlCommand commande = uneConnexion.MySqlCommande;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = categorie.IdCategorie;
                commande.Parameters.Add("@entite", MySqlDbType.Int16).Value = (short)Image.Entite.produit;
                // Same product query as in RemplirTbl plus stck.id as a sixth column, kept in
                // IdStock for the sync button.
                commande.CommandText = "select p.id, p.numero, p.DescriptionFr, p.descriptionAn, ifnull((select group_concat(img.idimage separator ';') from image as img where img.identite = p.id and img.entite = @entite),''), stck.id " +
                                      "from produit as p join stock as stck on stck.idproduit = p.id and stck.en_ligne = 1 where p.categorieproduit = @idCat group by p.id;";
                commande.Connection.Open();

                MySqlDataReader reader = commande.ExecuteReader();

                this.produits = new List<ProductResult>();

                while (reader.Read())
                {
                    ProductResult row = new ProductResult();
                    row.IdProduit = reader.GetInt32(0);
                    row.NumeroProduit = reader.GetString(1);
                    row.DescriptionProduitFr = reader.GetString(2);
                    row.DescriptionProduitAn = reader.GetString(3);
                    row.IdsImage = reader.GetString(4);
                    row.IdStock = reader.GetInt32(5);

                    this.produits.Add(row);
                }
                reader.Dispose();

                commande.CommandText = "select cmb.idsous_option_01, cmb.idsous_option_02, cmb.idsous_option_03, opt01.nom_fr, opt01.nom_an, opt02.nom_fr, opt02.nom_an, opt03.nom_fr, opt03.nom_an, cmb.idproduit_maitre " +
                                        "from produit_sous_option_combinaison as cmb " +
                                        "left join produit_sous_option as opt01 on opt01.idsous_option = cmb.idsous_option_01 " +
                                        "left join produit_sous_option as opt02 on opt02.idsous_option = cmb.idsous_option_02 " +
                                        "left join produit_sous_option as opt03 on opt03.idsous_option = cmb.idsous_option_03;";
                reader = commande.ExecuteReader();

                this.options = new List<OptionResult>();

                while (reader.Read())
                {
                    OptionResult row = new OptionResult();
                    row.IdSousOption01 = reader.GetInt32(0);
                    row.IdSousOption02 = reader.GetInt32(1);
                    row.IdSousOption03 = reader.GetInt32(2);
                    if (!reader.IsDBNull(3)) row.Option01Fr = reader.GetString(3);
                    if (!reader.IsDBNull(4)) row.Option01An = reader.GetString(4);
                    if (!reader.IsDBNull(5)) row.Option02Fr = reader.GetString(5);
                    if (!reader.IsDBNull(6)) row.Option02An = reader.GetString(6);
                    if (!reader.IsDBNull(7)) row.Option03Fr = reader.GetString(7);
                    if (!reader.IsDBNull(8)) row.Option03An = reader.GetString(8);
                    row.IdProduitMaitre = reader.GetInt32(9);

                    this.options.Add(row);
                }
                reader.Dispose();

                // Reads the link table on the same open connection. Its query takes no parameters,
                // so the ones still bound do no harm.
                this.LoadImagesOption(commande);

                // Afficher adds @idProd and @entite to this same command, so the category query's
                // parameters must be gone first.
                commande.Parameters.Clear();

                // The page label is refreshed before drawing, so an empty category shows "Page : 1
                // / 0".
                this.cursor = 0;
                this.AfficherPage();
                
                // The first two products are shown when there are at least two. With one product
                // the second row stays empty; with none the table is only cleared.
                if (this.produits.Count >= 2)
                    this.Afficher(commande, this.produits[0], this.produits[1]);
                else
                if (this.produits.Count == 1)
                    this.Afficher(commande, this.produits[0], null);
                else
                    this.Afficher(commande, null, null);
            }
        }

        /// <summary>
        /// Replaces images_option with every row of the link table, read by position. The caller
        /// must pass a command whose connection is already open.
        /// </summary>
        private void LoadImagesOption(MySqlCommand commande)
        {
            commande.CommandText = "select * from produit_sous_option_combinaison_image;";

            MySqlDataReader reader = commande.ExecuteReader();

            this.images_option = new List<ImageOptionResult>();

            while (reader.Read())
            {
                ImageOptionResult row = new ImageOptionResult();
                row.IdSousOption01 = reader.GetInt32(0);
                row.IdSousOption02 = reader.GetInt32(1);
                row.IdSousOption03 = reader.GetInt32(2);
                row.IdImage = reader.GetInt32(3);
                row.Ordre = reader.GetInt16(4);

                this.images_option.Add(row);
            }
            reader.Dispose();
        }

        private void Afficher(MySqlCommand commande, ProductResult produit01, ProductResult produit02)
        {
            // Disposing the first control also removes it from the table, so the loop empties it
            // and frees the previous page's ListViews and image lists.
            while (this.customTblLayoutPnl1.Controls.Count > 0)
                this.customTblLayoutPnl1.Controls[0].Dispose();
            this.customTblLayoutPnl1.ColumnStyles.Clear();
            this.customTblLayoutPnl1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute));
            this.customTblLayoutPnl1.RowCount = 2;
            this.customTblLayoutPnl1.ColumnCount = 1;

            commande.Parameters.Add("@idProd", MySqlDbType.Int32);
            commande.Parameters.Add("@entite", MySqlDbType.Int16).Value = (short)Image.Entite.produit;

            if (produit01 != null)
                AfficherProduit(commande, produit01, 0);

            if (produit02 != null)
                AfficherProduit(commande, produit02, 1);

            this.customTblLayoutPnl1.RowStyles.Add(new RowStyle(SizeType.Absolute, 300F));
            this.customTblLayoutPnl1.ColumnStyles[0].Width = 450F;
        }

        /// <summary>
        /// Fills one table row. Cell 0 gets a header with the title, an add-image button and a sync
        /// button, above the product's images in stored order. Each combination of the product then
        /// gets its own cell with an add button and its linked images. Tags carry what the handlers
        /// need: the label, add button and ListView hold the product id, the sync button holds
        /// IdStock, items hold image ids, and combination controls hold the OptionResult or
        /// ImageOptionResult.
        /// </summary>
        private void AfficherProduit(MySqlCommand commande, ProductResult produit, int rowIndex)
        {
            Label label1 = new Label();
            label1.Tag = produit.IdProduit;
            label1.AutoSize = true;
            // The title is capped at 380 x 23 so a long description does not push out the two
            // buttons; the tooltip set below shows the full text.
            label1.MaximumSize = new Size(380, 23);
            label1.Text = produit.NumeroProduit + " - " + (Langue.IsAnglais() ? produit.DescriptionProduitAn : produit.DescriptionProduitFr);
            label1.Dock = DockStyle.Left;
            label1.Font = this.bFont;
            label1.ForeColor = SystemColors.HotTrack;
            label1.Cursor = Cursors.Hand;
            label1.Padding = new Padding(3);
            label1.Click += new EventHandler(this.LabelClick);
            this.toolTip1.SetToolTip(label1, label1.Text);

            System.Windows.Forms.Button btnAjouterImage = new Button();
            btnAjouterImage.Dock = DockStyle.Right;
            btnAjouterImage.Size = new Size(23, 23);
            btnAjouterImage.MaximumSize = new Size(23, 23);
            btnAjouterImage.FlatStyle = FlatStyle.Flat;
            btnAjouterImage.FlatAppearance.BorderSize = 0;
            btnAjouterImage.Cursor = Cursors.Hand;
            btnAjouterImage.Text = string.Empty;
            btnAjouterImage.Image = Properties.Resources.add;
            // LabelClickAjouterImage reads the product id from Tag. It finds this cell's ListView
            // as a sibling of the header panel, through Parent.Parent.
            btnAjouterImage.Tag = produit.IdProduit;
            btnAjouterImage.Click += new EventHandler(this.LabelClickAjouterImage);
            this.toolTip1.SetToolTip(btnAjouterImage, Langue.IsAnglais() ? "Add Image" : "Ajouter une image");

            System.Windows.Forms.Button btnSyncProduit = new Button();
            btnSyncProduit.Dock = DockStyle.Right;
            btnSyncProduit.Size = new Size(23, 23);
            btnSyncProduit.MaximumSize = new Size(23, 23);
            btnSyncProduit.FlatStyle = FlatStyle.Flat;
            btnSyncProduit.FlatAppearance.BorderSize = 0;
            btnSyncProduit.Cursor = Cursors.Hand;
            btnSyncProduit.Text = string.Empty;
            btnSyncProduit.Image = Properties.Resources.cart16x16;
            // The sync button carries the stock id, not the product id; LabelClickSync looks the
            // product up by stock.
            btnSyncProduit.Tag = produit.IdStock;
            btnSyncProduit.Click += new EventHandler(this.LabelClickSync);
            this.toolTip1.SetToolTip(btnSyncProduit, Langue.IsAnglais() ? "Synchronize to Shopify" : "Synchroniser vers Shopify");
            
            // Header strip capped at 500 x 23, with the label docked left and the two buttons
            // docked right.
            Panel panel1 = new Panel();
            panel1.MaximumSize = new Size(500, 23);
            panel1.Dock = DockStyle.Top;
            panel1.Controls.Add(label1);
            panel1.Controls.Add(btnAjouterImage);
            panel1.Controls.Add(btnSyncProduit);

            commande.Parameters["@idProd"].Value = produit.IdProduit;
            // Sorting by ordre makes list positions match the stored order. The drop handler then
            // rewrites ordre from those positions.
            commande.CommandText = "select * from image where identite = @idProd and entite = @entite order by ordre;";

            MySqlDataReader reader = commande.ExecuteReader();
            List<ImageResult> lst_images = new List<ImageResult>();

            while (reader.Read())
            {
                ImageResult image = new ImageResult();

                image.IdImage = reader.GetInt32(0);
                image.IdEntite = reader.GetInt32(1);
                image.Image = (byte[])reader.GetValue(2);
                image.MimeType = reader.GetString(3);
                image.Type = (Image.Entite)reader.GetInt16(4);
                if (!reader.IsDBNull(6)) image.AltText = reader.GetString(6);
                image.Ordre = reader.GetInt16(8);

                lst_images.Add(image);
            }
            reader.Dispose();

            ImageList images_produit = new ImageList();
            images_produit.ColorDepth = ColorDepth.Depth32Bit;
            images_produit.ImageSize = new Size(96, 96);

            ListView listViewProduit = new ListView();
            // Product id read back by listViewProduit_DragDrop and BtnDeleteImgProduit to reload
            // this list.
            listViewProduit.Tag = produit.IdProduit;
            listViewProduit.Dock = DockStyle.Fill;
            listViewProduit.LargeImageList = images_produit;
            listViewProduit.View = View.LargeIcon;
            listViewProduit.MultiSelect = false;
            // AllowDrop plus the ItemDrag handler let items be dragged within the list. Drops
            // carrying an item from another ListView are rejected in the drop handler.
            listViewProduit.AllowDrop = true;
            listViewProduit.MouseClick += new MouseEventHandler(this.ListViewProduit_MouseClick);
            listViewProduit.ItemDrag += new ItemDragEventHandler(this.listView_ItemDrag);
            listViewProduit.DragEnter += new DragEventHandler(this.listView_DragEnter);
            listViewProduit.DragOver += new DragEventHandler(this.listView_DragOver);
            listViewProduit.DragLeave += new EventHandler(this.listView_DragLeave);
            listViewProduit.DragDrop += new DragEventHandler(this.listViewProduit_DragDrop);

            foreach (ImageResult image in lst_images)
            {
                using (MemoryStream stream = new MemoryStream(image.Image))
                {
                    System.Drawing.Image img = System.Drawing.Image.FromStream(stream);
                    images_produit.Images.Add(img);

                    // Item text is the order in parentheses followed by the alt text. For example,
                    // order 2 with alt "Front" shows "(2)Front"; a null alt shows only "(2)".
                    ListViewItem item = new ListViewItem("(" + image.Ordre.ToString() + ")" + image.AltText, images_produit.Images.Count - 1);

                    item.Tag = image.IdImage;

                    // Blobs over 20,000,000 bytes stay in the list but are marked: the text
                    // becomes a warning on dark red and the list background changes.
                    if (stream.Length > 20000000)
                    {
                        item.Text = Langue.IsAnglais() ? "* The size exceeds the limit (20 mb)" : "* La taille excède la limite (20 mb)";
                        item.ForeColor = Color.White;
                        item.BackColor = Color.DarkRed;
                        listViewProduit.BackColor = Util.GetCouleurTextbox;
                    }

                    // Integer division truncates to whole megapixels, so only images of 21,000,000
                    // pixels or more exceed 20. A 5000 x 4000 image gives exactly 20 and is not
                    // marked. When both checks hit, this message replaces the size message.
                    int valeur = (img.Width * img.Height) / 1000000;

                    if (valeur > 20)
                    {
                        item.Text = Langue.IsAnglais() ? "Your image cannot exceed 20 mega pixel" : "Votre image ne peut pas dépasser 20 mega pixel";
                        item.ForeColor = Color.White;
                        item.BackColor = Color.DarkRed;
                        listViewProduit.BackColor = Util.GetCouleurTextbox;
                    }

                    listViewProduit.Items.Add(item);
                }
            }

            Panel pnl2 = new Panel();
            pnl2.AutoScroll = true;
            pnl2.AutoSize = true;
            pnl2.Dock = DockStyle.Fill;
            pnl2.Padding = new Padding(5, 5, 0, 0);
            pnl2.AutoSizeMode = AutoSizeMode.GrowOnly;
            pnl2.Controls.Add(listViewProduit);
            pnl2.Controls.Add(panel1);

            this.customTblLayoutPnl1.Controls.Add(pnl2, 0, rowIndex);


            // options covers the whole database, so it is filtered to this product's combinations
            // here.
            List<OptionResult> lst_opt = this.options.FindAll(opt => opt.IdProduitMaitre == produit.IdProduit);

            int option_count = 1;
            foreach (OptionResult option in lst_opt)
            {
                // Same column growth as for any earlier row: a 170 px column is added only when
                // this combination index has no column yet.
                if ((this.customTblLayoutPnl1.ColumnStyles.Count - 1) < option_count)
                {
                    this.customTblLayoutPnl1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170F));
                    this.customTblLayoutPnl1.ColumnCount = this.customTblLayoutPnl1.ColumnStyles.Count;
                }

                string title = string.Empty;
                if (Langue.IsAnglais())
                {
                    if (!string.IsNullOrWhiteSpace(option.Option01An))
                        title = option.Option01An;
                    if (!string.IsNullOrWhiteSpace(option.Option02An) && !string.IsNullOrWhiteSpace(title))
                        title += " / " + option.Option02An;
                    else if (!string.IsNullOrWhiteSpace(option.Option02An))
                        title = option.Option02An;
                    if (!string.IsNullOrWhiteSpace(option.Option03An) && !string.IsNullOrWhiteSpace(title))
                        title += " / " + option.Option03An;
                    else if (!string.IsNullOrWhiteSpace(option.Option03An))
                        title = option.Option03An;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(option.Option01Fr))
                        title = option.Option01Fr;
                    if (!string.IsNullOrWhiteSpace(option.Option02Fr) && !string.IsNullOrWhiteSpace(title))
                        title += " / " + option.Option02Fr;
                    else if (!string.IsNullOrWhiteSpace(option.Option02Fr))
                        title = option.Option02Fr;
                    if (!string.IsNullOrWhiteSpace(option.Option03Fr) && !string.IsNullOrWhiteSpace(title))
                        title += " / " + option.Option03Fr;
                    else if (!string.IsNullOrWhiteSpace(option.Option03Fr))
                        title = option.Option03Fr;
                }

                label1 = new Label();
                label1.AutoSize = true;
                // The combination title is capped at 150 x 23 inside a 200-wide header, with the
                // full text in the tooltip.
                label1.MaximumSize = new Size(150, 23);
                label1.Text = title;
                label1.Dock = DockStyle.Left;
                label1.Padding = new Padding(3);
                this.toolTip1.SetToolTip(label1, label1.Text);


                btnAjouterImage = new Button();
                btnAjouterImage.Dock = DockStyle.Right;
                btnAjouterImage.Size = new Size(23, 23);
                btnAjouterImage.MaximumSize = new Size(23, 23);
                btnAjouterImage.FlatStyle = FlatStyle.Flat;
                btnAjouterImage.FlatAppearance.BorderSize = 0;
                btnAjouterImage.Cursor = Cursors.Hand;
                btnAjouterImage.Text = string.Empty;
                btnAjouterImage.Image = Properties.Resources.add;
                // The whole OptionResult rides on the button, so LabelClickAjouterOption can
                // resolve the combination and reload this list.
                btnAjouterImage.Tag = option;
                btnAjouterImage.Click += new EventHandler(this.LabelClickAjouterOption);
                this.toolTip1.SetToolTip(btnAjouterImage, Langue.IsAnglais() ? "Add Image" : "Ajouter une image");

                panel1 = new Panel();
                panel1.MaximumSize = new Size(200, 23);
                panel1.Dock = DockStyle.Top;
                panel1.Controls.Add(label1);
                panel1.Controls.Add(btnAjouterImage);

                images_produit = new ImageList();
                images_produit.ColorDepth = ColorDepth.Depth32Bit;
                images_produit.ImageSize = new Size(96, 96);

                listViewProduit = new ListView();
                // The ListView also carries the OptionResult; the drop and remove handlers read it
                // to reload with the right combination.
                listViewProduit.Tag = option;
                listViewProduit.Dock = DockStyle.Fill;
                listViewProduit.LargeImageList = images_produit;
                listViewProduit.View = View.LargeIcon;
                listViewProduit.MultiSelect = false;
                listViewProduit.AllowDrop = true;
                listViewProduit.MouseClick += new MouseEventHandler(this.ListViewOption_MouseClick);
                listViewProduit.ItemDrag += new ItemDragEventHandler(this.listView_ItemDrag);
                listViewProduit.DragEnter += new DragEventHandler(this.listView_DragEnter);
                listViewProduit.DragOver += new DragEventHandler(this.listView_DragOver);
                listViewProduit.DragLeave += new EventHandler(this.listView_DragLeave);
                listViewProduit.DragDrop += new DragEventHandler(this.listViewOption_DragDrop);

                // Links for this combination are shown in their own Ordre, which is separate from
                // the product's image order.
                List<ImageOptionResult> lst_img_opt = this.images_option.FindAll(img => img.IdSousOption01 == option.IdSousOption01 && img.IdSousOption02 == option.IdSousOption02 && img.IdSousOption03 == option.IdSousOption03)
                    .OrderBy(img => img.Ordre).ToList();
                foreach (ImageOptionResult image_option in lst_img_opt)
                {
                    ImageResult image = lst_images.Find(img => img.IdImage == image_option.IdImage);
                    using (MemoryStream stream = new MemoryStream(image.Image))
                    {
                        System.Drawing.Image img = System.Drawing.Image.FromStream(stream);
                        images_produit.Images.Add(img);

                        // The prefix is the link's order, not the image's product order. The Tag
                        // is the link row itself, whose three sub-option ids and image id pick the
                        // row that a drop updates or a remove deletes.
                        ListViewItem item = new ListViewItem("(" + image_option.Ordre.ToString() + ")" + image.AltText, images_produit.Images.Count - 1);
                        item.Tag = image_option;

                        if (stream.Length > 20000000)
                        {
                            item.Text = Langue.IsAnglais() ? "* The size exceeds the limit (20 mb)" : "* La taille excède la limite (20 mb)";
                            item.ForeColor = Color.White;
                            item.BackColor = Color.DarkRed;
                            listViewProduit.BackColor = Util.GetCouleurTextbox;
                        }

                        int valeur = (img.Width * img.Height) / 1000000;

                        if (valeur > 20)
                        {
                            item.Text = Langue.IsAnglais() ? "Your image cannot exceed 20 mega pixel" : "Votre image ne peut pas dépasser 20 mega pixel";
                            item.ForeColor = Color.White;
                            item.BackColor = Color.DarkRed;
                            listViewProduit.BackColor = Util.GetCouleurTextbox;
                        }

                        listViewProduit.Items.Add(item);
                    }
                }

                pnl2 = new Panel();
                pnl2.AutoScroll = true;
                pnl2.AutoSize = true;
                pnl2.Dock = DockStyle.Fill;
                pnl2.Padding = new Padding(5, 5, 0, 0);
                pnl2.AutoSizeMode = AutoSizeMode.GrowOnly;
                pnl2.Controls.Add(listViewProduit);
                pnl2.Controls.Add(panel1);

                this.customTblLayoutPnl1.Controls.Add(pnl2, option_count, rowIndex);

                option_count++;
            }
        }

        /// <summary>
        /// Page number is floor(cursor / 2) + 1. Page count is Count / 2 rounded half away from
        /// zero, which is the ceiling for whole counts. Example: 5 products with cursor 4 give 2 +
        /// 1 = 3 and 2.5 rounded to 3, so the label reads "Page : 3 / 3".
        /// </summary>
        private void AfficherPage()
        {
            decimal page_index = Math.Floor((Convert.ToDecimal(this.cursor) / 2) + 1);
            decimal page_count = Math.Round(Convert.ToDecimal(this.produits.Count) / 2, 0, MidpointRounding.AwayFromZero);
            this.lblPage.Text = "Page : " + page_index.ToString() + " / " + page_count.ToString();
        }

        private void ReloadListViewProduit(MySqlCommand commande, int idProduit, ListView lstView)
        {
            lstView.Items.Clear();
            // The old ImageList is detached and a new one attached below, so image indices restart
            // at 0 and match the rebuilt items.
            lstView.LargeImageList = null;

            commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
            commande.Parameters.Add("@entite", MySqlDbType.Int16).Value = (short)Entite.produit;
            commande.CommandText = "select * from image where identite = @idProd and entite = @entite order by ordre;";

            MySqlDataReader reader = commande.ExecuteReader();
            List<ImageResult> lst_images = new List<ImageResult>();

            while (reader.Read())
            {
                ImageResult image = new ImageResult();

                image.IdImage = reader.GetInt32(0);
                image.IdEntite = reader.GetInt32(1);
                image.Image = (byte[])reader.GetValue(2);
                image.MimeType = reader.GetString(3);
                image.Type = (Entite)reader.GetInt16(4);
                if (!reader.IsDBNull(6)) image.AltText = reader.GetString(6);
                image.Ordre = reader.GetInt16(8);

                lst_images.Add(image);
            }
            reader.Dispose();

            ImageList images_produit = new ImageList();
            images_produit.ColorDepth = ColorDepth.Depth32Bit;
            images_produit.ImageSize = new Size(96, 96);
            lstView.LargeImageList = images_produit;

            foreach (ImageResult image in lst_images)
            {
                using (MemoryStream stream = new MemoryStream(image.Image))
                {
                    var picture = System.Drawing.Image.FromStream(stream);
                    images_produit.Images.Add(picture);

                    ListViewItem item = new ListViewItem("(" + image.Ordre.ToString() + ")" + image.AltText, images_produit.Images.Count - 1);
                    item.Tag = image.IdImage;
                    lstView.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Loads every image of the master product, then shows only those linked to the combination
        /// in images_option, ordered by link order. Callers refresh images_option with
        /// LoadImagesOption first; otherwise the list would show the links as they were before the
        /// change.
        /// </summary>
        private void ReloadListViewOption(MySqlCommand commande, int idProduit, OptionResult option, ListView lstView)
        {
            lstView.Items.Clear();
            lstView.LargeImageList = null;

            commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
            commande.Parameters.Add("@entite", MySqlDbType.Int16).Value = (short)Entite.produit;
            commande.CommandText = "select * from image where identite = @idProd and entite = @entite order by ordre;";

            MySqlDataReader reader = commande.ExecuteReader();
            List<ImageResult> lst_images = new List<ImageResult>();

            while (reader.Read())
            {
                ImageResult image = new ImageResult();

                image.IdImage = reader.GetInt32(0);
                image.IdEntite = reader.GetInt32(1);
                image.Image = (byte[])reader.GetValue(2);
                image.MimeType = reader.GetString(3);
                image.Type = (Entite)reader.GetInt16(4);
                if (!reader.IsDBNull(6)) image.AltText = reader.GetString(6);
                image.Ordre = reader.GetInt16(8);

                lst_images.Add(image);
            }
            reader.Dispose();

            ImageList images_produit = new ImageList();
            images_produit.ColorDepth = ColorDepth.Depth32Bit;
            images_produit.ImageSize = new Size(96, 96);
            lstView.LargeImageList = images_produit;

            // The three sub-option ids must all match, the same rule AfficherProduit uses to pick
            // a combination's images.
            List<ImageOptionResult> lstImageOption = this.images_option.FindAll(img => img.IdSousOption01 == option.IdSousOption01 && img.IdSousOption02 == option.IdSousOption02 && img.IdSousOption03 == option.IdSousOption03)
                    .OrderBy(img => img.Ordre).ToList();
            foreach (ImageOptionResult image_option in lstImageOption)
            {
                ImageResult image = lst_images.Find(img => img.IdImage == image_option.IdImage);
                using (MemoryStream stream = new MemoryStream(image.Image))
                {
                    images_produit.Images.Add(System.Drawing.Image.FromStream(stream));
                    ListViewItem item = new ListViewItem("(" + image_option.Ordre.ToString() + ")" + image.AltText, images_produit.Images.Count - 1);
                    item.Tag = image_option;
                    lstView.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Opens the inventory sheet for the product whose id is in the clicked label's Tag. The
        /// sheet opens in adjustment mode when the user holds the Ajustement permission and in
        /// consultation mode otherwise. It is shown modeless, so this window stays usable.
        /// </summary>
        void LabelClick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            frmFicheInventaire frmFicheInventaire;
            if (Auth.Usager.Permissions.Ajustement)
                frmFicheInventaire = new frmFicheInventaire(frmFicheInventaire.Mode.ajustement, true);
            else
                frmFicheInventaire = new frmFicheInventaire(frmFicheInventaire.Mode.consultation, true);

            Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(Convert.ToInt32(((Label)sender).Tag));
            // The sheet is pointed at the stock number returned for the product, together with the
            // product number.
            Stock stock = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(produit.id);
            frmFicheInventaire.StockSelectionne = stock.numero.ToString();
            frmFicheInventaire.ProduitSelectionne = produit.numero;

            frmFicheInventaire.Show();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// After a Yes confirmation, looks up the product by the stock id in the button's Tag and
        /// returns silently when none is found. If the product's category is not reported as
        /// synchronized online, a message asks to sync categories first. Otherwise the update
        /// dialog opens modally for that stock id.
        /// </summary>
        void LabelClickSync(object sender, EventArgs e)
        {
            string message;
            if (Langue.IsAnglais())
                message = "Would you like to sync this product to Shopify ?";
            else
                message = "Désirez-vous synchroniser ce produit vers Shopify ?";

            if (MessageBox.Show(message, "Attention",
                 MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            int idStock = (int)((Button)sender).Tag;
            Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(idStock);
            if (produit == null) return;

            if (!Singleton.GetInstance.GetDatabase.GetCategorie.SynchroniseEnLigne(produit.categorie))
            {
                if (Langue.IsAnglais())
                    message = "The category of this product is not synchronized with your online store. You must first sync your product categories before you can sync the products associated with them.";
                else
                    message = "La catégorie de ce produit n'est pas synchronisée avec votre boutique en ligne. Vous devez tout d'abord synchroniser vos catégories de produit avant de pouvoir synchroniser les produits qui y sont associés.";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                var frmMiseAJour = new frmMiseAJour(idStock, false);
                frmMiseAJour.ShowDialog();
            }
        }

        /// <summary>
        /// Adds one or more picture files to a product. The product id comes from the button's Tag,
        /// and the target ListView is found among the header panel's siblings, because the button
        /// sits in the header panel inside the cell panel. Once all chosen files are handled, the
        /// list is reloaded on a fresh connection.
        /// </summary>
        void LabelClickAjouterImage(object sender, EventArgs e)
        {
            int idProduit = (int)((Button)sender).Tag;

            ListView produitListView = null;
            foreach (Control ctrl in ((Button)sender).Parent.Parent.Controls)
                if (ctrl.GetType() == typeof(ListView))
                {
                    produitListView = (ListView)ctrl;
                    break;
                }

            var openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Image files (*.jpg, *.jpeg, *.jpe, *.jfif, *.png)|*.jpg;*.jpeg;*.jpe;*.jfif;*.png";
            openFileDialog.Multiselect = true;
            if (openFileDialog.ShowDialog().Equals(DialogResult.Cancel))
                return;

            // New images are appended after the current ones. With 3 images the first new file
            // gets order 4; the counter only advances for stored files, so a rejected file leaves
            // no gap.
            int ordre = produitListView.Items.Count + 1;

            foreach (string file in openFileDialog.FileNames)
            {
                string message;
                FileInfo fi = new FileInfo(file);
                // Same 20,000,000-byte limit as the red marking in AfficherProduit. A larger file
                // is refused with a message and the next file is handled.
                if (fi.Length > 20000000)
                {
                    message = file + System.Environment.NewLine + System.Environment.NewLine;
                    if (Langue.IsAnglais())
                        message += "The size of your image cannot exceed 20 MB";
                    else
                        message += "La taille de votre image ne peut pas dépasser 20 MB";
                    MessageBox.Show(message, "Attention");
                }
                else
                {
                    message = file + System.Environment.NewLine + System.Environment.NewLine;
                    if (Langue.IsAnglais())
                        message += "Do you want to enter a short description for the ALT attribute ?";
                    else
                        message += "Désirez-vous saisir une brève description pour l'attribut ALT ?";

                    // Stays null when the user declines to enter alt text; otherwise it takes
                    // whatever the description dialog returns.
                    string alt_text = null;
                    if (MessageBox.Show(message, "Attention",
                    MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        var frmDescription = new frmDescription(string.Empty, RENSATIX.frmDescription.Action.saisieAltText);
                        frmDescription.ShowDialog();
                        alt_text = frmDescription.NouvelleDescription;
                    }


                    using (var stream = new MemoryStream())
                    {
                        System.Drawing.Image img = System.Drawing.Image.FromFile(file);
                        System.Drawing.Imaging.ImageCodecInfo codec = null;
                        // The decoder whose FormatID matches the image's RawFormat supplies the
                        // MIME type; with no match the stored MIME type is an empty string.
                        System.Drawing.Imaging.ImageCodecInfo[] codecEncoders = System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders();

                        foreach (var codecInfo in codecEncoders)
                        {
                            if (img.RawFormat.Guid == codecInfo.FormatID)
                            {
                                codec = codecInfo;
                                break;
                            }
                        }
                        // Saving with RawFormat re-encodes the picture in the format it was read
                        // in, so a JPEG file is stored as JPEG bytes.
                        img.Save(stream, img.RawFormat);

                        // The record is built with the product id, the produit entity kind, the
                        // alt text and the computed order, stored as a blob, then inserted.
                        var image = new Image(0, idProduit, Image.Entite.produit, alt_text, ordre, Image.TypeImage.blob);
                        image.ByteImage = stream.ToArray();
                        image.MimeType = codec != null ? codec.MimeType : string.Empty;
                        image.Insert();
                        ordre++;
                    }
                }
            }

            using (Connexion uneConnexion = new Connexion(true))
            {
                MySqlCommand commande = uneConnexion.MySqlCommande;
                commande.Connection.Open();
                this.ReloadListViewProduit(commande, idProduit, produitListView);
                commande.Connection.Close();
            }
        }

        /// <summary>
        /// Opens the image picker for one combination, passing the current image count of its list.
        /// After the dialog closes, whatever its result, the link list and this ListView are
        /// reloaded.
        /// </summary>
        void LabelClickAjouterOption(object sender, EventArgs e)
        {
            OptionResult option = (OptionResult)((Button)sender).Tag;

            ListView produitListView = null;
            foreach (Control ctrl in ((Button)sender).Parent.Parent.Controls)
                if (ctrl.GetType() == typeof(ListView))
                {
                    produitListView = (ListView)ctrl;
                    break;
                }

            // The combination is resolved from its three sub-option ids, the same key used in the
            // link table.
            RENSATIX.Entites.Produit.Option.Combinaison combinaisonProduit =
                Singleton.GetInstance.GetDatabase.GetProduit.GetCombinaison(option.IdSousOption01, option.IdSousOption02, option.IdSousOption03);

            var frmSelectionnerImage = new frmSelectionnerImage(combinaisonProduit, produitListView.Items.Count);
            frmSelectionnerImage.ShowDialog();

            using (Connexion uneConnexion = new Connexion(true))
            {
                MySqlCommand commande = uneConnexion.MySqlCommande;
                commande.Connection.Open();
                this.LoadImagesOption(commande);
                this.ReloadListViewOption(commande, option.IdProduitMaitre, option, produitListView);
                commande.Connection.Close();
            }
        }

        /// <summary>
        /// Edits the alt text of the single selected product image. The menu item's Tag is the
        /// ListView and the selected item's Tag is the image id. When the image is found, the list
        /// is reloaded using the image's entity id as the product id.
        /// </summary>
        private void BtnEditAltText(object sender, EventArgs e)
        {
            ToolStripItem menuItem = (ToolStripItem)sender;
            ListView lsvProduit = (ListView)menuItem.Tag;

            int idImage = (int)lsvProduit.SelectedItems[0].Tag;
            var image = Singleton.GetInstance.GetDatabase.GetImage.GetImageParIdImage(idImage);

            if (image != null)
            {
                var frmDescription = new frmDescription(image.AltText, RENSATIX.frmDescription.Action.saisieAltText);
                frmDescription.ShowDialog();

                // A null result leaves the stored alt text unchanged; any other value, even an
                // empty one, is written.
                if (frmDescription.NouvelleDescription != null)
                    image.UpdateAltText(frmDescription.NouvelleDescription);

                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand commande = uneConnexion.MySqlCommande;
                    commande.Connection.Open();
                    this.ReloadListViewProduit(commande, image.IdEntite, lsvProduit);
                    commande.Connection.Close();
                }
            }

        }

        /// <summary>
        /// After a Yes confirmation, deletes the selected image. It then renumbers the product's
        /// remaining images 1, 2, 3 and so on in the order GetLstImageEnLigne returns them, and
        /// reloads the list. For example, with orders 1, 2, 3, deleting 2 leaves 1 and 2 when the
        /// list comes back in that order.
        /// </summary>
        private void BtnDeleteImgProduit(object sender, EventArgs e)
        {
            ToolStripItem menuItem = (ToolStripItem)sender;
            ListView lsvProduit = (ListView)menuItem.Tag;

            int idImage = (int)lsvProduit.SelectedItems[0].Tag;
            int idProduit = (int)lsvProduit.Tag;

            string message;
            if (Langue.IsAnglais())
                message = "Do you want to delete this photo?";
            else
                message = "Désirez-vous supprimer cette photo?";
            if (MessageBox.Show(message, "Attention",
                MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            this.Cursor = Cursors.AppStarting;

            Singleton.GetInstance.GetDatabase.GetImage.SupprimerImage(idImage);

            using (Connexion uneConnexion = new Connexion(true))
            {
                MySqlCommand commande = uneConnexion.MySqlCommande;
                // The two parameters are declared once; the loop only changes their values for
                // each image.
                commande.Parameters.Add("@idImg", MySqlDbType.Int32);
                commande.Parameters.Add("@ordre", MySqlDbType.Int16);
                commande.CommandText = "update image set ordre = @ordre where idimage = @idImg;";
                commande.Connection.Open();

                int ordre = 1;
                var lstImage = Singleton.GetInstance.GetDatabase.GetImage.GetLstImageEnLigne(idProduit, Entite.produit);
                foreach (Image image in lstImage)
                {
                    commande.Parameters["@idImg"].Value = image.IdImage;
                    commande.Parameters["@ordre"].Value = ordre;
                    commande.ExecuteNonQuery();
                    ordre++;
                }
                // The update parameters are cleared so ReloadListViewProduit can add its own
                // @idProd and @entite to the same command.
                commande.Parameters.Clear();

                this.ReloadListViewProduit(commande, idProduit, lsvProduit);
                commande.Connection.Close();
                commande.Parameters.Clear();
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Removes only the link between the selected image and this combination, after a Yes
        /// confirmation; the image itself stays on the product. DeleteImage clears its parameters
        /// afterwards, so the reload can reuse the command.
        /// </summary>
        private void BtnRemoveImgOption(object sender, EventArgs e)
        {
            ToolStripItem menuItem = (ToolStripItem)sender;
            ListView lsvProduit = (ListView)menuItem.Tag;

            ImageOptionResult item = (ImageOptionResult)lsvProduit.SelectedItems[0].Tag;
            OptionResult option = (OptionResult)lsvProduit.Tag;

            string message;
            if (Langue.IsAnglais())
                message = "Do you want to remove this image from the combination?";
            else
                message = "Désirez-vous retirer cette image de la combinaison?";
            if (MessageBox.Show(message, "Attention",
                MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            using (Connexion uneConnexion = new Connexion(true))
            {
                MySqlCommand commande = uneConnexion.MySqlCommande;
                commande.Connection.Open();
                option.DeleteImage(commande, item.IdImage);
                this.LoadImagesOption(commande);
                this.ReloadListViewOption(commande, option.IdProduitMaitre, option, lsvProduit);
                commande.Connection.Close();
            }
        }

        /// <summary>
        /// Handles only a single right click with exactly one item selected. A fresh two-entry menu
        /// is built on each click, and each entry's Tag is the clicked ListView for the handler to
        /// read.
        /// </summary>
        private void ListViewProduit_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Clicks != 1 || e.Button != MouseButtons.Right)
                return;

            ListView lstView = (ListView)sender;
            if (lstView.SelectedItems.Count != 1)
                return;

            ContextMenuStrip mnuOptions = new ContextMenuStrip();

            ToolStripButton mnuEditAltText = new ToolStripButton(Langue.IsAnglais() ? "Edit Alt Text" : "Modifier le Alt Text", RENSATIX.Properties.Resources.Modifier);
            ToolStripButton mnuDeleteImage = new ToolStripButton(Langue.IsAnglais() ? "Delete" : "Supprimer", RENSATIX.Properties.Resources.supprimer);

            mnuEditAltText.Tag = sender;
            mnuEditAltText.Click +=new EventHandler(this.BtnEditAltText);
            
            mnuDeleteImage.Tag = sender;
            mnuDeleteImage.Click +=new EventHandler(this.BtnDeleteImgProduit);

            mnuOptions.Items.Add(mnuEditAltText);
            mnuOptions.Items.Add(mnuDeleteImage);

            mnuOptions.Show(Cursor.Position);
        }

        /// <summary>
        /// Same guard as the product list, but the menu has one Remove entry, which unlinks the
        /// image from the combination.
        /// </summary>
        private void ListViewOption_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Clicks != 1 || e.Button != MouseButtons.Right)
                return;

            ListView lstView = (ListView)sender;
            if (lstView.SelectedItems.Count != 1)
                return;

            ContextMenuStrip mnuOptions = new ContextMenuStrip();

            ToolStripButton mnuRemove = new ToolStripButton(Langue.IsAnglais() ? "Remove" : "Retirer", RENSATIX.Properties.Resources.supprimer);

            mnuRemove.Tag = sender;
            mnuRemove.Click +=new EventHandler(this.BtnRemoveImgOption);

            mnuOptions.Items.Add(mnuRemove);

            mnuOptions.Show(Cursor.Position);

        }

        /// <summary>
        /// Starts a move drag carrying the ListViewItem itself; the drop handlers read it back by
        /// type.
        /// </summary>
        void listView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ((ListView)sender).DoDragDrop(e.Item, DragDropEffects.Move);
        }

        void listView_DragEnter(object sender, DragEventArgs e)
        {
            // Accepting the offered effect lets DragOver and DragDrop fire for this list.
            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// Places the insertion mark on the item nearest the pointer, after it when the pointer is
        /// right of the item's horizontal middle. Example: bounds left 100 and width 96 put the
        /// middle at 148, so x = 150 marks after. With no item near, the index is -1 and the mark
        /// is hidden.
        /// </summary>
        void listView_DragOver(object sender, DragEventArgs e)
        {
            Point point = ((ListView)sender).PointToClient(new Point(e.X, e.Y));
            int index = ((ListView)sender).InsertionMark.NearestIndex(point);
            if (index > -1)
            {
                Rectangle itemBounds = ((ListView)sender).GetItemRect(index);
                if (point.X > itemBounds.Left + (itemBounds.Width / 2))
                {
                    ((ListView)sender).InsertionMark.AppearsAfterItem = true;
                }
                else
                {
                    ((ListView)sender).InsertionMark.AppearsAfterItem = false;
                }
            }
            ((ListView)sender).InsertionMark.Index = index;
        }

        /// <summary>
        /// Hides the mark when the drag leaves the list.
        /// </summary>
        void listView_DragLeave(object sender, EventArgs e)
        {
            ((ListView)sender).InsertionMark.Index = -1;
        }

        /// <summary>
        /// Moves the dragged item to the marked spot, then writes each item's position + 1 as its
        /// order and reloads. Example: items A, B, C with A dropped after C give index 3; inserting
        /// the clone yields A, B, C, A', and removing A yields B, C, A', stored as orders 1, 2, 3.
        /// </summary>
        void listViewProduit_DragDrop(object sender, DragEventArgs e)
        {
            int index = ((ListView)sender).InsertionMark.Index;
            // A drop with no insertion mark changes nothing.
            if (index == -1) return;
            this.Cursor = Cursors.AppStarting;

            if (((ListView)sender).InsertionMark.AppearsAfterItem)
            {
                index++;
            }

            ListViewItem draggedItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            // Items dragged from another ListView, or data that is not an item, are rejected
            // before the list is changed.
            if (draggedItem == null || draggedItem.ListView != (ListView)sender)
            {
                this.Cursor = Cursors.Default;
                return;
            }
            ((ListView)sender).Items.Insert(index, (ListViewItem)draggedItem.Clone());
            ((ListView)sender).Items.Remove(draggedItem);

            using (Connexion uneConnexion = new Connexion(true))
            {
                MySqlCommand commande = uneConnexion.MySqlCommande;
                commande.Parameters.Add("@idImg", MySqlDbType.Int32);
                commande.Parameters.Add("@ordre", MySqlDbType.Int16);
                commande.CommandText = "update image set ordre = @ordre where idimage = @idImg;";
                commande.Connection.Open();

                foreach (ListViewItem item in ((ListView)sender).Items)
                {
                    commande.Parameters["@idImg"].Value = (int)item.Tag;
                    // The order is the item's new position plus one, so the list always stores 1
                    // to n with no gaps.
                    commande.Parameters["@ordre"].Value = item.Index + 1;
                    commande.ExecuteNonQuery();
                }
                // Cleared so ReloadListViewProduit can add its own parameters to the same command.
                commande.Parameters.Clear();

                int idProduit = (int)((ListView)sender).Tag;
                this.ReloadListViewProduit(commande, idProduit, (ListView)sender);

                commande.Connection.Close();
                commande.Parameters.Clear();
            }

            // The confirmation label shows at once. A background task waits 3 seconds and hides it
            // through BeginInvoke on the UI thread, and skips that step when the form's handle is
            // gone.
            this.lblOrdreEnregistre.Visible = true;

            Task.Run(() =>
            {
                System.Threading.Thread.Sleep(3000);
                if (this.IsHandleCreated)
                {
                    this.lblOrdreEnregistre.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.lblOrdreEnregistre.Visible = false;
                    }));
                }
            });


            this.Cursor = Cursors.Default;
        }


        /// <summary>
        /// Same reordering as the product list, but the new positions are written to the link
        /// table, keyed by the three sub-option ids and the image id. The links and the list are
        /// then reloaded.
        /// </summary>
        void listViewOption_DragDrop(object sender, DragEventArgs e)
        {
            // The combination is read from the ListView's Tag before the index check, for the
            // reload after the update.
            OptionResult option = (OptionResult)((ListView)sender).Tag;
            int index = ((ListView)sender).InsertionMark.Index;
            if (index == -1) return;
            this.Cursor = Cursors.AppStarting;

            if (((ListView)sender).InsertionMark.AppearsAfterItem)
            {
                index++;
            }

            ListViewItem draggedItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            if (draggedItem == null || draggedItem.ListView != (ListView)sender)
            {
                this.Cursor = Cursors.Default;
                return;
            }
            ((ListView)sender).Items.Insert(index, (ListViewItem)draggedItem.Clone());
            ((ListView)sender).Items.Remove(draggedItem);

            using (Connexion uneConnexion = new Connexion(true))
            {
                MySqlCommand commande = uneConnexion.MySqlCommande;
                commande.Parameters.Add("@idOpt01", MySqlDbType.Int32);
                commande.Parameters.Add("@idOpt02", MySqlDbType.Int32);
                commande.Parameters.Add("@idOpt03", MySqlDbType.Int32);
                commande.Parameters.Add("@idImg", MySqlDbType.Int32);
                commande.Parameters.Add("@ordre", MySqlDbType.Int16);
                commande.CommandText = "update produit_sous_option_combinaison_image set ordre = @ordre where idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03 and idimage = @idImg;";
                commande.Connection.Open();

                foreach (ListViewItem item in ((ListView)sender).Items)
                {
                    ImageOptionResult imgOpt = (ImageOptionResult)item.Tag;
                    commande.Parameters["@idOpt01"].Value = imgOpt.IdSousOption01;
                    commande.Parameters["@idOpt02"].Value = imgOpt.IdSousOption02;
                    commande.Parameters["@idOpt03"].Value = imgOpt.IdSousOption03;
                    commande.Parameters["@idImg"].Value = imgOpt.IdImage;
                    commande.Parameters["@ordre"].Value = item.Index + 1;
                    commande.ExecuteNonQuery();
                }

                this.LoadImagesOption(commande);
                this.ReloadListViewOption(commande, option.IdProduitMaitre, option, (ListView)sender);

                commande.Connection.Close();
                commande.Parameters.Clear();
            }

            this.lblOrdreEnregistre.Visible = true;

            Task.Run(() =>
            {
                System.Threading.Thread.Sleep(3000);
                if (this.IsHandleCreated)
                {
                    this.lblOrdreEnregistre.BeginInvoke(new MethodInvoker(() =>
                    {
                        this.lblOrdreEnregistre.Visible = false;
                    }));
                }
            });

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Writes the category id and the cursor. Without a path, the file goes to the per-category
        /// autosave file in the Rensatix folder.
        /// </summary>
        private void CacheRecherche(string file_path = null, bool auto_save = true)
        {
            // The file holds two Int32 values written in sequence, the category id then the
            // cursor, in the order qitmOuvrir_MenuItemActivated reads them.
            Categories categorie = (Categories)this.cmbCategories.SelectedItem;

            Cache cache = new Cache();
            cache.IdCategorie = categorie.IdCategorie;
            cache.Cursor = this.cursor;

            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Rensatix";

            if(!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);

            // FileMode.Create overwrites an existing file. The autosave name is the category
            // description in the interface language, lowercased, split on invalid file name
            // characters and rejoined with "_". For example "Rings/Gold" gives
            // "autosave-imgviewer-rings_gold.surf".
            using (FileStream fs = new FileStream((!string.IsNullOrWhiteSpace(file_path) ? file_path : folderPath + @"\autosave-imgviewer-" + string.Join("_", (Langue.IsAnglais() ? categorie.DescriptionAn : categorie.DescriptionFr).ToLower().Split(Path.GetInvalidFileNameChars())) + ".surf"), FileMode.Create))
            using (BinaryWriter writer = new BinaryWriter(fs))
            {
                writer.Write(cache.IdCategorie);
                writer.Write(cache.Cursor);
            }

            // auto_save only controls the 3-second notice; an explicit save passes false, so the
            // label stays hidden.
            if (auto_save)
            {
                this.lblSauvegardeAuto.Visible = true;

                Task.Run(() =>
                {
                    System.Threading.Thread.Sleep(3000);
                    if (this.IsHandleCreated)
                    {
                        this.lblSauvegardeAuto.BeginInvoke(new MethodInvoker(() =>
                        {
                            this.lblSauvegardeAuto.Visible = false;
                        }));
                    }
                });
            }
        }

        /// <summary>
        /// Shows the products at cursor and cursor + 1, using null for any index past the end,
        /// which leaves that row empty. The cursor is not clamped here, and nothing is saved;
        /// callers that should autosave call CacheRecherche themselves.
        /// </summary>
        private void Goto(int cursor)
        {
            this.cursor = cursor;
            this.AfficherPage();

            using (Connexion uneConnexion = new Connexion(true))
            {
                MySqlCommand commande = uneConnexion.MySqlCommande;
                commande.Connection.Open();

                Afficher(commande, this.cursor < this.produits.Count ? this.produits.ElementAt(this.cursor): null, (this.cursor + 1) < this.produits.Count ? this.produits.ElementAt(this.cursor + 1): null);
            }
        }

        private void qitmQuit_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Loads the selected category and shows its first page; this does not write the autosave
        /// file.
        /// </summary>
        private void btnAfficher_Click(object sender, EventArgs e)
        {
            this.LoadData();
        }

        /// <summary>
        /// Returns when no search has run. Otherwise it shows the first page and autosaves it.
        /// </summary>
        private void btnPremier_Click(object sender, EventArgs e)
        {
            if (this.produits == null)
                return;

            this.cursor = 0;
            this.AfficherPage();
            
            using (Connexion uneConnexion = new Connexion(true))
            {
                MySqlCommand commande = uneConnexion.MySqlCommande;
                commande.Connection.Open();

                Afficher(commande, this.cursor < this.produits.Count ? this.produits.ElementAt(this.cursor) : null, (this.cursor + 1) < this.produits.Count ? this.produits.ElementAt(this.cursor + 1) : null);
            }

            this.CacheRecherche();
        }

        private void btnPrecedent_Click(object sender, EventArgs e)
        {
            if (this.produits == null)
                return;

            // Steps back one page of two products, stopping at 0.
            this.cursor -= 2;
            if (this.cursor < 0)
                this.cursor = 0;
            this.AfficherPage();

            using (Connexion uneConnexion = new Connexion(true))
            {
                MySqlCommand commande = uneConnexion.MySqlCommande;
                commande.Connection.Open();

                Afficher(commande, this.cursor < this.produits.Count ? this.produits.ElementAt(this.cursor) : null, (this.cursor + 1) < this.produits.Count ? this.produits.ElementAt(this.cursor + 1) : null);
            }

            this.CacheRecherche();
        }

        private void btnSuivant_Click(object sender, EventArgs e)
        {
            if (this.produits == null)
                return;

            // Steps forward one page. Past the end, it goes to the start of the last page: Count -
            // 1 for an odd count, Count - 2 for an even one. Example: 6 products with cursor 4
            // give 6 > 5, so the cursor returns to 4.
            this.cursor += 2;
            if (this.cursor > this.produits.Count - 1)
                this.cursor = this.produits.Count % 2 > 0 ? this.produits.Count - 1 : this.produits.Count - 2;
            // An empty category gives -2 from the clamp above, so the cursor is brought back to 0.
            if (this.cursor < 0)
                this.cursor = 0;
            this.AfficherPage();

            using (Connexion uneConnexion = new Connexion(true))
            {
                MySqlCommand commande = uneConnexion.MySqlCommande;
                commande.Connection.Open();

                Afficher(commande, this.cursor < this.produits.Count ? this.produits.ElementAt(this.cursor) : null, (this.cursor + 1) < this.produits.Count ? this.produits.ElementAt(this.cursor + 1) : null);
            }

            this.CacheRecherche();
        }

        private void btnDernier_Click(object sender, EventArgs e)
        {
            if (this.produits == null)
                return;

            // Start of the last page: for 5 products, 5 % 2 = 1 gives 4; for 6, it gives 4; for 1,
            // it gives 0.
            this.cursor = this.produits.Count % 2 > 0 ? this.produits.Count - 1 : this.produits.Count - 2;
            if (this.cursor < 0)
                this.cursor = 0;
            this.AfficherPage();

            using (Connexion uneConnexion = new Connexion(true))
            {
                MySqlCommand commande = uneConnexion.MySqlCommande;
                commande.Connection.Open();

                Afficher(commande, this.cursor < this.produits.Count ? this.produits.ElementAt(this.cursor) : null, (this.cursor + 1) < this.produits.Count ? this.produits.ElementAt(this.cursor + 1) : null);
            }

            this.CacheRecherche();
        }

        /// <summary>
        /// Writes the category and cursor to a file the user picks; false keeps the autosave notice
        /// hidden.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Rensatix";

            if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = folderPath;
            dialog.Filter = "Surf Files | *.surf";
            dialog.Title = Langue.IsAnglais() ? "Save Current Page" : "Enregistrer la page en cours";

            if (dialog.ShowDialog().Equals(DialogResult.Cancel)) return;

            this.CacheRecherche(dialog.FileName, false);
        }

        /// <summary>
        /// Restores a saved page by reading the two Int32 values in the order CacheRecherche writes
        /// them. The order of steps matters: the category is selected by id, LoadData runs and
        /// resets the cursor to 0, and only then does Goto jump to the saved cursor.
        /// </summary>
        private void qitmOuvrir_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Rensatix";

            if (!Directory.Exists(folderPath)) Directory.CreateDirectory(folderPath);

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = folderPath;
            dialog.Filter = "Surf Files | *.surf";
            dialog.Title = Langue.IsAnglais() ? "Open to last saved page" : "Ouvrir à la dernière page enregistrée";

            if (dialog.ShowDialog().Equals(DialogResult.Cancel)) return;

            Cache cache = null;
            using (FileStream fs = new FileStream(dialog.FileName, FileMode.Open, FileAccess.ReadWrite))
            using (BinaryReader reader = new BinaryReader(fs))
            {
                cache = new Cache();
                cache.IdCategorie = reader.ReadInt32();
                cache.Cursor = reader.ReadInt32();
            }

            // This relies on ValueMember being set to the category id in Chargement.
            this.cmbCategories.SelectedValue = cache.IdCategorie;

            this.btnAfficher_Click(null, null);

            this.Goto(cache.Cursor);
        }

        /// <summary>
        /// Asks for a page number and jumps to it. Valid pages run from 1 to Count / 2 rounded up.
        /// Page p maps to cursor 2p - 2, so page 3 goes to cursor 4. A null answer from the dialog
        /// ends the handler without a jump.
        /// </summary>
        private void lblPage_Click(object sender, EventArgs e)
        {
            if (this.produits == null)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Please start a search first";
                else
                    message = "Veuillez démarrer une recherche d'abord";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                frmInputBox frm = new frmInputBox("Page", Langue.IsAnglais() ? "Please enter page number" : "Veuillez entrez le numéro de page", string.Empty, 1, true);
                frm.ShowDialog();

                if (frm.Answer == null) return;

                int page = Convert.ToInt32(frm.Answer.Value);

                if (page < 1 || page > Math.Round(Convert.ToDecimal(this.produits.Count) / 2, 0, MidpointRounding.AwayFromZero))
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "Invalid Page";
                    else
                        message = "Page invalide";
                    MessageBox.Show(message, "Attention");
                }
                else
                {
                    // Jumping by page also rewrites the autosave file, like the arrow buttons do.
                    this.Goto((page * 2) - 2);
                    this.CacheRecherche();
                }
            }
        }

        /// <summary>
        /// Frees the designer components, including the tooltip and tool items, before the base
        /// form disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with French default texts, which ChargerTraduction replaces in English.
        /// The designer's percent-sized rows and column are replaced whenever a page is drawn.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVisualiserImagesProduit));
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCategories = new System.Windows.Forms.ComboBox();
            this.btnAfficher = new Qios.DevSuite.Components.QButton();
            this.lblPage = new System.Windows.Forms.Label();
            this.btnPremier = new System.Windows.Forms.Button();
            this.btnDernier = new System.Windows.Forms.Button();
            this.btnPrecedent = new System.Windows.Forms.Button();
            this.btnSuivant = new System.Windows.Forms.Button();
            this.lblOrdreEnregistre = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblSauvegardeAuto = new System.Windows.Forms.Label();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmOuvrir = new Qios.DevSuite.Components.QToolItem(this.components);
            this.customPanel1 = new RENSATIX.Flickering.CustomPanel();
            this.customTblLayoutPnl1 = new RENSATIX.CustomCtrl.CustomTblLayoutPnl();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.customPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Catégorie";
            // 
            // cmbCategories
            // 
            this.cmbCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategories.FormattingEnabled = true;
            this.cmbCategories.Location = new System.Drawing.Point(33, 95);
            this.cmbCategories.Name = "cmbCategories";
            this.cmbCategories.Size = new System.Drawing.Size(200, 23);
            this.cmbCategories.TabIndex = 1;
            // 
            // btnAfficher
            // 
            this.btnAfficher.Image = null;
            this.btnAfficher.Location = new System.Drawing.Point(239, 95);
            this.btnAfficher.Name = "btnAfficher";
            this.btnAfficher.Size = new System.Drawing.Size(75, 23);
            this.btnAfficher.TabIndex = 2;
            this.btnAfficher.Text = "Afficher";
            this.btnAfficher.Click += new System.EventHandler(this.btnAfficher_Click);
            // 
            // lblPage
            // 
            this.lblPage.AutoSize = true;
            this.lblPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPage.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblPage.Location = new System.Drawing.Point(632, 98);
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(57, 16);
            this.lblPage.TabIndex = 5;
            this.lblPage.Text = "Page : ";
            this.lblPage.Click += new System.EventHandler(this.lblPage_Click);
            // 
            // btnPremier
            // 
            this.btnPremier.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPremier.FlatAppearance.BorderSize = 0;
            this.btnPremier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPremier.Image = ((System.Drawing.Image)(resources.GetObject("btnPremier.Image")));
            this.btnPremier.Location = new System.Drawing.Point(794, 95);
            this.btnPremier.Name = "btnPremier";
            this.btnPremier.Size = new System.Drawing.Size(23, 23);
            this.btnPremier.TabIndex = 6;
            this.btnPremier.UseVisualStyleBackColor = true;
            this.btnPremier.Click += new System.EventHandler(this.btnPremier_Click);
            // 
            // btnDernier
            // 
            this.btnDernier.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDernier.FlatAppearance.BorderSize = 0;
            this.btnDernier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDernier.Image = ((System.Drawing.Image)(resources.GetObject("btnDernier.Image")));
            this.btnDernier.Location = new System.Drawing.Point(881, 95);
            this.btnDernier.Name = "btnDernier";
            this.btnDernier.Size = new System.Drawing.Size(23, 23);
            this.btnDernier.TabIndex = 7;
            this.btnDernier.UseVisualStyleBackColor = true;
            this.btnDernier.Click += new System.EventHandler(this.btnDernier_Click);
            // 
            // btnPrecedent
            // 
            this.btnPrecedent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrecedent.FlatAppearance.BorderSize = 0;
            this.btnPrecedent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrecedent.Image = ((System.Drawing.Image)(resources.GetObject("btnPrecedent.Image")));
            this.btnPrecedent.Location = new System.Drawing.Point(823, 95);
            this.btnPrecedent.Name = "btnPrecedent";
            this.btnPrecedent.Size = new System.Drawing.Size(23, 23);
            this.btnPrecedent.TabIndex = 8;
            this.btnPrecedent.UseVisualStyleBackColor = true;
            this.btnPrecedent.Click += new System.EventHandler(this.btnPrecedent_Click);
            // 
            // btnSuivant
            // 
            this.btnSuivant.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSuivant.FlatAppearance.BorderSize = 0;
            this.btnSuivant.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSuivant.Image = ((System.Drawing.Image)(resources.GetObject("btnSuivant.Image")));
            this.btnSuivant.Location = new System.Drawing.Point(852, 95);
            this.btnSuivant.Name = "btnSuivant";
            this.btnSuivant.Size = new System.Drawing.Size(23, 23);
            this.btnSuivant.TabIndex = 9;
            this.btnSuivant.UseVisualStyleBackColor = true;
            this.btnSuivant.Click += new System.EventHandler(this.btnSuivant_Click);
            // 
            // lblOrdreEnregistre
            // 
            this.lblOrdreEnregistre.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblOrdreEnregistre.AutoSize = true;
            this.lblOrdreEnregistre.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrdreEnregistre.Location = new System.Drawing.Point(1100, 98);
            this.lblOrdreEnregistre.Name = "lblOrdreEnregistre";
            this.lblOrdreEnregistre.Size = new System.Drawing.Size(129, 17);
            this.lblOrdreEnregistre.TabIndex = 10;
            this.lblOrdreEnregistre.Text = "Ordre enregistré";
            this.lblOrdreEnregistre.Visible = false;
            // 
            // lblSauvegardeAuto
            // 
            this.lblSauvegardeAuto.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblSauvegardeAuto.AutoSize = true;
            this.lblSauvegardeAuto.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSauvegardeAuto.Location = new System.Drawing.Point(1235, 98);
            this.lblSauvegardeAuto.Name = "lblSauvegardeAuto";
            this.lblSauvegardeAuto.Size = new System.Drawing.Size(204, 17);
            this.lblSauvegardeAuto.TabIndex = 11;
            this.lblSauvegardeAuto.Text = "Sauvegarde automatique ..";
            this.lblSauvegardeAuto.Visible = false;
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1449, 28);
            this.qRibbonCaption1.TabIndex = 12;
            this.qRibbonCaption1.Text = "Visualiser images produit";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(259, 30);
            this.qToolBar1.TabIndex = 13;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit,
            this.qitmEnregistrer,
            this.qitmOuvrir});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = RENSATIX.Strings.en_CA.ConsultationEtAjustement.Fermer;
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = RENSATIX.Strings.en_CA.ConsultationEtAjustement.Enregistrer;
            this.qitmEnregistrer.ToolTip = "Enregistrer la page en cours";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qitmOuvrir
            // 
            this.qitmOuvrir.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmOuvrir.Icon")));
            this.qitmOuvrir.Title = "Ouvrir";
            this.qitmOuvrir.ToolTip = "Ouvrir à la dernière page enregistrée";
            this.qitmOuvrir.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmOuvrir_MenuItemActivated);
            // 
            // customPanel1
            // 
            this.customPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.customPanel1.AutoScroll = true;
            this.customPanel1.Controls.Add(this.customTblLayoutPnl1);
            this.customPanel1.Location = new System.Drawing.Point(33, 124);
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(1404, 656);
            this.customPanel1.TabIndex = 4;
            // 
            // customTblLayoutPnl1
            // 
            this.customTblLayoutPnl1.AutoScroll = true;
            this.customTblLayoutPnl1.ColumnCount = 1;
            this.customTblLayoutPnl1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.customTblLayoutPnl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customTblLayoutPnl1.Location = new System.Drawing.Point(0, 0);
            this.customTblLayoutPnl1.Name = "customTblLayoutPnl1";
            this.customTblLayoutPnl1.RowCount = 2;
            this.customTblLayoutPnl1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.customTblLayoutPnl1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.customTblLayoutPnl1.Size = new System.Drawing.Size(1404, 656);
            this.customTblLayoutPnl1.TabIndex = 3;
            // 
            // frmVisualiserImagesProduit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1449, 787);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.lblSauvegardeAuto);
            this.Controls.Add(this.lblOrdreEnregistre);
            this.Controls.Add(this.btnSuivant);
            this.Controls.Add(this.btnPrecedent);
            this.Controls.Add(this.btnDernier);
            this.Controls.Add(this.btnPremier);
            this.Controls.Add(this.lblPage);
            this.Controls.Add(this.btnAfficher);
            this.Controls.Add(this.cmbCategories);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.customPanel1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmVisualiserImagesProduit";
            this.Text = "Visualiser images produit";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.customPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One row of the product query. IdsImage holds image ids joined with ';' or an empty
        /// string, and IdStock is filled only by LoadData.
        /// </summary>
        private class ProductResult
        {
            public int IdProduit { get; set; }
            public string NumeroProduit { get; set; }
            public string DescriptionProduitFr { get; set; }
            public string DescriptionProduitAn { get; set; }
            public string IdsImage { get; set; }
            public int IdStock { get; set; }

            public ProductResult() { }
            
        }

        /// <summary>
        /// One sub-option combination. It is identified by its three sub-option ids, with French
        /// and English names that stay null when the database has none, and the master product it
        /// belongs to.
        /// </summary>
        private class OptionResult
        {
            public int IdSousOption01 { get; set; }
            public int IdSousOption02 { get; set; }
            public int IdSousOption03 { get; set; }
            public string Option01Fr { get; set; }
            public string Option01An { get; set; }
            public string Option02Fr { get; set; }
            public string Option02An { get; set; }
            public string Option03Fr { get; set; }
            public string Option03An { get; set; }
            public int IdProduitMaitre { get; set; }

            public OptionResult() { }

            /// <summary>
            /// Deletes one link row matched by the three sub-option ids and the image id, on the
            /// caller's open connection. It clears the parameters afterwards so the same command
            /// can run the next query.
            /// </summary>
            public void DeleteImage(MySqlCommand commande, int idImage)
            {
                commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = this.IdSousOption01;
                commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = this.IdSousOption02;
                commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = this.IdSousOption03;
                commande.Parameters.Add("@idImg", MySqlDbType.Int32).Value = idImage;
                commande.CommandText = "delete from produit_sous_option_combinaison_image where idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03 and idimage = @idImg;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// One row of the image table as read by position. Image holds the raw encoded bytes that
        /// are decoded into thumbnails.
        /// </summary>
        private class ImageResult
        {
            public int IdImage { get; set; }
            public int IdEntite { get; set; }
            public byte[] Image { get; set; }
            public string MimeType { get; set; }
            public Entite Type { get; set; }
            public string AltText { get; set; }
            public int Ordre { get; set; }

            public ImageResult() { }
        }
         
        /// <summary>
        /// One link between a combination and an image. The three sub-option ids plus IdImage form
        /// the key that the reorder update and the delete match on.
        /// </summary>
        private class ImageOptionResult
        {
            public int IdSousOption01 { get; set; }
            public int IdSousOption02 { get; set; }
            public int IdSousOption03 { get; set; }
            public int IdImage { get; set; }
            public int Ordre { get; set; }

            public ImageOptionResult() { }
        }

        /// <summary>
        /// Holds the two values that CacheRecherche writes and qitmOuvrir_MenuItemActivated reads
        /// back as consecutive Int32s.
        /// </summary>
        [Serializable]
        private class Cache
        {
            public const string CACHE_FILE_NAME = "autosave-imgviewer";

            public int IdCategorie;
            public int Cursor;

            public Cache() { }
        }
    }
}
