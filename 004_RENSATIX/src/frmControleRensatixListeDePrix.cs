/*
 * Shows, for one client price type at a time, a fixed grid of licences and modules, each with the
 * product, category, revenue GL account and monthly price attached to it, and lets the user attach
 * a product to a row. SetTypeClient is the hub: it clears the grid, lays out one of three row
 * templates, marks the rows that can take a product for that type, then fills them from the price
 * chart read through an open database command. The row constants fix each row's position, and
 * column 0's Tag carries the module value that links a row to chart entries. lblTypeClient.Tag
 * holds the current type; the load, the previous/next buttons and the cell click each open their
 * own connection and call SetTypeClient with it.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Comptabilite.Client.ControleRensatix;
using static RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Image = System.Drawing.Image;

namespace RENSATIX
{
    /// <summary>
    /// Ribbon-styled form that owns the price grid; all its data work goes through SetTypeClient
    /// and the CharteDesPrix calls made on a command whose connection is already open.
    /// </summary>
    public class frmControleRensatixListeDePrix : QRibbonForm
    {
        #region Constante
        // Row
        private const int ROW_ENTETE_PROPRIETAIRE = 0;
        /// <summary>
        /// Row positions inside the full template built by InsertTemplate, which adds exactly 34
        /// rows, so the highest index (33) plus one must equal that count. The ROW_ENTETE rows are
        /// section headers with no Tag in column 0 and are skipped wherever rows are matched or
        /// styled. The two short templates reuse indexes 0, 1 and 2 with other meanings.
        /// </summary>
        private const int ROW_DATA_LIC_PROPRIO = 1;
        private const int ROW_DATA_LIC_PROPRIO_20PLUS = 2;
        private const int ROW_DATA_ACCES_MOBILE_ANNUEL = 3;
        private const int ROW_ENTETE_CLOUD = 4;
        private const int ROW_DATA_LIC_COMPLETE = 5;
        private const int ROW_DATA_LIC_COMPLETE_25ETPLUS = 6;
        private const int ROW_DATA_LIC_LITE = 7;
        private const int ROW_DATA_LIC_LITE_25ETPLUS = 8;
        private const int ROW_DATA_LIC_NOMADE_24ETMOINS = 9;
        private const int ROW_DATA_LIC_NOMADE_50ETMOINS = 10;
        private const int ROW_DATA_LIC_NOMADE_51ETPLUS = 11;
        private const int ROW_DATA_LIC_SOUS_TRAITANT = 12;
        private const int ROW_DATA_STORAGE_CLOUD = 13;
        private const int ROW_ENTETE_MODULES = 14;
        private const int ROW_DATA_CRM = 15;
        private const int ROW_DATA_INV_CAMION = 16;
        private const int ROW_DATA_POS = 17;
        private const int ROW_DATA_EASYPOST = 18;
        private const int ROW_ENTETE_SYNCHRO_SHOPIFY = 19;
        private const int ROW_DATA_SYNCHRO_SHOPIFY_STANDARD = 20;
        private const int ROW_DATA_SYNCHRO_SHOPIFY_SUCC_ADD = 21;
        private const int ROW_DATA_SYNCHRO_SHOPIFY_MULTI_CANAUX = 22;
        private const int ROW_DATA_SYNCHRO_SHOPIFY_CENTRALISER = 23;
        private const int ROW_ENTETE_REGROUPEMENT = 24;
        private const int ROW_DATA_REGROUPEMENT_SYNCHRO_SHOPIFY = 25;
        private const int ROW_DATA_REGROUPEMENT_SYNCHRO_SHOPIFY_10MARCHANDS_PLUS = 26;
        private const int ROW_DATA_REGROUPEMENT_SYNCHRO_SHOPIFY_26MARCHANDS_PLUS = 27;
        private const int ROW_DATA_REGROUPEMENT_SYNCHRO_PRODUIT = 28;
        private const int ROW_DATA_REGROUPEMENT_PASSERELLE_ACOMBA = 29;
        private const int ROW_ENTETE_CATALOGUE_PRODUIT = 30;
        private const int ROW_DATA_ACCES_CATALOGUE_PRODUIT = 31;
        private const int ROW_DATA_PARTAGE_CATALOGUE_PRODUIT = 32;
        private const int ROW_DATA_PARTAGE_CATALOGUE_PRODUIT_CONSULTATION = 33;
        #endregion

        #region Attributs
        /// <summary>
        /// Underlined font given to the product cell of a row that still waits for a product; one
        /// instance is shared by every such cell.
        /// </summary>
        private Font fActiveCell;
        /// <summary>
        /// Regular font put back on a product cell once a chart entry fills it, replacing the
        /// underlined placeholder look.
        /// </summary>
        private Font fActiveProduct;
        #endregion

        #region Constructeur
        /// <summary>
        /// Builds the controls, then loads the first price type so the grid is never empty when
        /// shown.
        /// </summary>
        public frmControleRensatixListeDePrix()
        {
            InitializeComponent();

            // Replaces the alternating-row style set in InitializeComponent with an empty one, so
            // every row starts from the grid's default background and only the header and active
            // styles change colours.
            dgvListeDePrix.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            fActiveCell = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline);
            fActiveProduct = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular);

            Chargement();

        }
        #endregion

        #region Fonctions
        /// <summary>
        /// Picks the first type in display-name order and shows it. The list is sorted by
        /// TypeDePrixToString, the same ordering the navigation buttons rebuild, so positions agree
        /// across calls; types[0] requires the enum to have at least one value.
        /// </summary>
        private void Chargement()
        {
            List<TypePrix> types = Enum.GetValues(typeof(TypePrix)).Cast<TypePrix>().OrderBy(t => TypeDePrixToString(t)).ToList();

            // The connection is opened here and handed to SetTypeClient through the command, which
            // reads the chart on it; closing happens before the using block disposes it.
            using (Connexion myConnection = new Connexion(true))
            {
                myConnection.MySqlCommande.Connection.Open();

                SetTypeClient(myConnection.MySqlCommande, types[0]);

                myConnection.MySqlCommande.Connection.Close();
            }
        }
        /// <summary>
        /// Rebuilds the whole grid for one type: template rows, active product cells, then values
        /// from the chart. Calling it again with the same type is how the grid is refreshed after a
        /// save.
        /// </summary>
        private void SetTypeClient(MySqlConnector.MySqlCommand commande, TypePrix type)
        {
            // Busy cursor for the duration of the rebuild; reset at the end of the method.
            Cursor = Cursors.AppStarting;

            // The type is stored as an int in the label's Tag; the navigation buttons and the cell
            // click read it back to know which type is on screen.
            lblTypeClient.Tag = (int)type;
            lblTypeClient.Text = TypeDePrixToString(type);

            // Clearing first matters because each template adds its rows with Rows.Add and sets
            // them by fixed index; leftover rows would shift nothing but would keep stale values
            // and styles.
            dgvListeDePrix.Rows.Clear();

            // autresFrais and rensatixPOS get short templates (2 and 3 rows); every other type
            // gets the full 34-row layout.
            if (type == TypePrix.autresFrais)
                InsertTemplateAutresFrais();
            else if (type == TypePrix.rensatixPOS)
                InsertTemplateRensatixPOS();
            else
                InsertTemplate(type);

            // Chooses which product cells are clickable for this type. Each index used here must
            // exist in the template chosen above: the two short types only touch rows 1 and 2,
            // which exist in their 2- and 3-row templates.
            switch (type)
            {
                case TypePrix.proprietaireNonCloud:
                    // Only three rows of the owner section and the CRM module can take a product
                    // for this type; all other rows keep their default look and ignore clicks.
                    ActiveCellStyle(new[] { dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO], dgvListeDePrix.Rows[ROW_DATA_ACCES_MOBILE_ANNUEL], dgvListeDePrix.Rows[ROW_DATA_CRM] });
                    break;
                case TypePrix.regulier:
                    // The regular type activates every data row of the licence, module,
                    // synchronisation and catalogue sections but none of the grouping-option rows
                    // 25 to 29.
                    ActiveCellStyle(new[] { dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO], dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO_20PLUS], dgvListeDePrix.Rows[ROW_DATA_LIC_COMPLETE], dgvListeDePrix.Rows[ROW_DATA_LIC_COMPLETE_25ETPLUS], dgvListeDePrix.Rows[ROW_DATA_LIC_LITE],
                    dgvListeDePrix.Rows[ROW_DATA_LIC_LITE_25ETPLUS], dgvListeDePrix.Rows[ROW_DATA_LIC_NOMADE_24ETMOINS], dgvListeDePrix.Rows[ROW_DATA_LIC_NOMADE_50ETMOINS], dgvListeDePrix.Rows[ROW_DATA_LIC_NOMADE_51ETPLUS],
                    dgvListeDePrix.Rows[ROW_DATA_LIC_SOUS_TRAITANT], dgvListeDePrix.Rows[ROW_DATA_STORAGE_CLOUD], dgvListeDePrix.Rows[ROW_DATA_CRM], dgvListeDePrix.Rows[ROW_DATA_INV_CAMION], dgvListeDePrix.Rows[ROW_DATA_POS],
                    dgvListeDePrix.Rows[ROW_DATA_EASYPOST], dgvListeDePrix.Rows[ROW_DATA_SYNCHRO_SHOPIFY_STANDARD], dgvListeDePrix.Rows[ROW_DATA_SYNCHRO_SHOPIFY_SUCC_ADD], dgvListeDePrix.Rows[ROW_DATA_SYNCHRO_SHOPIFY_MULTI_CANAUX],
                    dgvListeDePrix.Rows[ROW_DATA_SYNCHRO_SHOPIFY_CENTRALISER], dgvListeDePrix.Rows[ROW_DATA_ACCES_CATALOGUE_PRODUIT], dgvListeDePrix.Rows[ROW_DATA_PARTAGE_CATALOGUE_PRODUIT], dgvListeDePrix.Rows[ROW_DATA_PARTAGE_CATALOGUE_PRODUIT_CONSULTATION] });
                    break;
                case TypePrix.distributeur:
                    // Distributors get the full and lite cloud licences, three synchronisation
                    // rows and two catalogue rows.
                    ActiveCellStyle(new[] { dgvListeDePrix.Rows[ROW_DATA_LIC_COMPLETE], dgvListeDePrix.Rows[ROW_DATA_LIC_LITE], dgvListeDePrix.Rows[ROW_DATA_SYNCHRO_SHOPIFY_STANDARD], dgvListeDePrix.Rows[ROW_DATA_SYNCHRO_SHOPIFY_SUCC_ADD], dgvListeDePrix.Rows[ROW_DATA_SYNCHRO_SHOPIFY_MULTI_CANAUX], dgvListeDePrix.Rows[ROW_DATA_ACCES_CATALOGUE_PRODUIT], dgvListeDePrix.Rows[ROW_DATA_PARTAGE_CATALOGUE_PRODUIT] });
                    break;
                case TypePrix.distributeurOG:
                    // This distributor variant only prices the full and lite cloud licences.
                    ActiveCellStyle(new[] { dgvListeDePrix.Rows[ROW_DATA_LIC_COMPLETE], dgvListeDePrix.Rows[ROW_DATA_LIC_LITE] });
                    break;
                case TypePrix.solvariaMarchand:
                    // Same as the head-office type below except for the tier row: this one
                    // activates the 26-merchants row, the other the 10-merchants row.
                    ActiveCellStyle(new[] { dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO], dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO_20PLUS], dgvListeDePrix.Rows[ROW_DATA_LIC_COMPLETE], dgvListeDePrix.Rows[ROW_DATA_LIC_LITE], dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_SYNCHRO_SHOPIFY], dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_SYNCHRO_SHOPIFY_26MARCHANDS_PLUS], dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_SYNCHRO_PRODUIT], dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_PASSERELLE_ACOMBA] });
                    break;
                case TypePrix.solvariaBureauChef:
                    ActiveCellStyle(new[] { dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO], dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO_20PLUS], dgvListeDePrix.Rows[ROW_DATA_LIC_COMPLETE], dgvListeDePrix.Rows[ROW_DATA_LIC_LITE], dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_SYNCHRO_SHOPIFY], dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_SYNCHRO_SHOPIFY_10MARCHANDS_PLUS], dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_SYNCHRO_PRODUIT], dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_PASSERELLE_ACOMBA] });
                    break;
                case TypePrix.autresFrais:
                    // In the two-row fees template, row 1 is the monthly payment fee, not an owner
                    // licence; the constant is only used as a position.
                    ActiveCellStyle(new[] { dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO] });
                    break;
                case TypePrix.rensatixPOS:
                    // In the POS template, rows 1 and 2 are the POS licence and the additional POS
                    // licence.
                    ActiveCellStyle(new[] { dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO] });
                    ActiveCellStyle(new[] { dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO_20PLUS] });
                    break;
            }

            // Chart entries for this type; each carries a module value, product, category, GL
            // account and price.
            List<CharteDesPrix> charte = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetChartePourAffichage(commande, type);
            // Each entry is placed by scanning the rows for the one whose column 0 Tag equals its
            // module value. Example: an entry for ModuleEtLicence.crm matches row 15 in the full
            // template and fills columns 1 to 4 there; entries with no matching row are dropped.
            foreach (CharteDesPrix item in charte)
            {
                for (int iRow = 0; iRow < dgvListeDePrix.RowCount; iRow++)
                {
                    // Header rows have a null Tag, and Convert.ToInt32(null) returns 0, so without
                    // this skip a header could match a module whose value is 0.
                    if (iRow == ROW_ENTETE_PROPRIETAIRE || iRow == ROW_ENTETE_CLOUD || iRow == ROW_ENTETE_MODULES || iRow == ROW_ENTETE_SYNCHRO_SHOPIFY || iRow == ROW_ENTETE_REGROUPEMENT || iRow == ROW_ENTETE_CATALOGUE_PRODUIT)
                        continue;

                    // Filling does not check the Active mark, so a row not activated for this type
                    // still shows a chart entry that matches its module.
                    if (Convert.ToInt32(dgvListeDePrix.Rows[iRow].Cells[0].Tag) == (int)item.ModuleLicence)
                    {
                        dgvListeDePrix.Rows[iRow].Cells[1].Value = item.Produit.ToLowerFirstLetterCapitalize();
                        dgvListeDePrix.Rows[iRow].Cells[2].Value = item.Categorie.ToLowerFirstLetterCapitalize();
                        dgvListeDePrix.Rows[iRow].Cells[3].Value = item.GLRevenu.ToLowerFirstLetterCapitalize();
                        // "C" formats with the current culture's currency symbol and decimals.
                        dgvListeDePrix.Rows[iRow].Cells[4].Value = item.Prix.ToString("C");
                        // Overwrites the underlined, coloured placeholder look set by
                        // ActiveCellStyle; the cell's Tag stays "Active", so a filled cell can
                        // still be clicked to change its product.
                        dgvListeDePrix.Rows[iRow].Cells[1].Style.Font = fActiveProduct;
                        dgvListeDePrix.Rows[iRow].Cells[1].Style.ForeColor = SystemColors.ControlText;
                        // Price text sits at the top right, pushed 50 pixels in from the right
                        // edge.
                        dgvListeDePrix.Rows[iRow].Cells[4].Style.Alignment = DataGridViewContentAlignment.TopRight;
                        dgvListeDePrix.Rows[iRow].Cells[4].Style.Padding = new Padding(0, 0, 50, 0);
                    }
                }
            }

            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Lays out the full grid: adds 34 empty rows, writes the labels, tags each data row with
        /// its module value, and styles the six section headers. The type only changes the text of
        /// one catalogue row.
        /// </summary>
        private void InsertTemplate(TypePrix type)
        {
            // Adds 34 blank rows at once; the indexes used below rely on the grid being empty
            // beforehand.
            dgvListeDePrix.Rows.Add(34);

            dgvListeDePrix.Rows[ROW_ENTETE_PROPRIETAIRE].Cells[0].Value = "PROPRIÉTAIRE";
            dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO].Cells[0].Value = "Licence propriétaire";
            dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO_20PLUS].Cells[0].Value = "Licence propriétaire 20 licences et plus";
            dgvListeDePrix.Rows[ROW_DATA_ACCES_MOBILE_ANNUEL].Cells[0].Value = "Accès mobile annuel";
            dgvListeDePrix.Rows[ROW_ENTETE_CLOUD].Cells[0].Value = "CLOUD";
            dgvListeDePrix.Rows[ROW_DATA_LIC_COMPLETE].Cells[0].Value = "Licence complète";
            dgvListeDePrix.Rows[ROW_DATA_LIC_COMPLETE_25ETPLUS].Cells[0].Value = "Licence complète 25 et plus";
            dgvListeDePrix.Rows[ROW_DATA_LIC_LITE].Cells[0].Value = "Licence lite";
            dgvListeDePrix.Rows[ROW_DATA_LIC_LITE_25ETPLUS].Cells[0].Value = "Licence lite 25 et plus";
            dgvListeDePrix.Rows[ROW_DATA_LIC_NOMADE_24ETMOINS].Cells[0].Value = "Licence nomade 24 et moins";
            dgvListeDePrix.Rows[ROW_DATA_LIC_NOMADE_50ETMOINS].Cells[0].Value = "Licence nomade 50 et moins";
            dgvListeDePrix.Rows[ROW_DATA_LIC_NOMADE_51ETPLUS].Cells[0].Value = "Licence nomade 51 et plus";
            dgvListeDePrix.Rows[ROW_DATA_LIC_SOUS_TRAITANT].Cells[0].Value = "Licence sous-traitant";
            dgvListeDePrix.Rows[ROW_DATA_STORAGE_CLOUD].Cells[0].Value = "Storage cloud (prix par tranche de 20 gig supplémentaire)";
            dgvListeDePrix.Rows[ROW_ENTETE_MODULES].Cells[0].Value = "MODULES";
            dgvListeDePrix.Rows[ROW_DATA_CRM].Cells[0].Value = "CRM";
            dgvListeDePrix.Rows[ROW_DATA_INV_CAMION].Cells[0].Value = "Inventaire camion";
            dgvListeDePrix.Rows[ROW_DATA_POS].Cells[0].Value = "POS";
            dgvListeDePrix.Rows[ROW_DATA_EASYPOST].Cells[0].Value = "Easypost";
            dgvListeDePrix.Rows[ROW_ENTETE_SYNCHRO_SHOPIFY].Cells[0].Value = "SYNCHRONISATION SHOPIFY";
            dgvListeDePrix.Rows[ROW_DATA_SYNCHRO_SHOPIFY_STANDARD].Cells[0].Value = "Synchronisation Shopify standard";
            dgvListeDePrix.Rows[ROW_DATA_SYNCHRO_SHOPIFY_SUCC_ADD].Cells[0].Value = "Synchronisation Shopify standard succursale additionnelle";
            dgvListeDePrix.Rows[ROW_DATA_SYNCHRO_SHOPIFY_MULTI_CANAUX].Cells[0].Value = "Synchronisation multi canaux de vente";
            dgvListeDePrix.Rows[ROW_DATA_SYNCHRO_SHOPIFY_CENTRALISER].Cells[0].Value = "Synchronisation centralisée (bureau chef)";
            dgvListeDePrix.Rows[ROW_ENTETE_REGROUPEMENT].Cells[0].Value = "OPTIONS REGROUPEMENT";
            dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_SYNCHRO_SHOPIFY].Cells[0].Value = "Synchronisation Shopify";
            dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_SYNCHRO_SHOPIFY_10MARCHANDS_PLUS].Cells[0].Value = "Synchronisation Shopify 10 marchands et plus";
            dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_SYNCHRO_SHOPIFY_26MARCHANDS_PLUS].Cells[0].Value = "Synchronisation Shopify 26 marchands et plus";
            dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_SYNCHRO_PRODUIT].Cells[0].Value = "Synchronisation des produits aux marchands (mise à jour des prix, promotions, nouveaux produits, produits discontinués etc)";
            dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_PASSERELLE_ACOMBA].Cells[0].Value = "Synchronisation des produits aux marchands Acomba (passerelle Acomba)";
            dgvListeDePrix.Rows[ROW_ENTETE_CATALOGUE_PRODUIT].Cells[0].Value = "CATALOGUE DE PRODUITS";
            dgvListeDePrix.Rows[ROW_DATA_ACCES_CATALOGUE_PRODUIT].Cells[0].Value = "Accès aux catalogues des fournisseurs";
            // Under the regular type this row reads as private intercompany sharing; under every
            // other type it reads as supplying the catalogue to retailers. Its Tag is the same in
            // both cases.
            dgvListeDePrix.Rows[ROW_DATA_PARTAGE_CATALOGUE_PRODUIT].Cells[0].Value = (type == TypePrix.regulier ? "Partage son catalogue intercie (privée)" : "Fourni son catalogue aux détaillants");
            dgvListeDePrix.Rows[ROW_DATA_PARTAGE_CATALOGUE_PRODUIT_CONSULTATION].Cells[0].Value = "Partage son catalogue en consultation seulement";

            // These Tags are the link between a row and the chart: SetTypeClient matches them to
            // each entry's module, and the cell click casts them back to ModuleEtLicence when
            // saving. Header rows get no Tag, which the click handler relies on to ignore them.
            dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO].Cells[0].Tag = (int)ModuleEtLicence.licenceProprietaire;
            dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO_20PLUS].Cells[0].Tag = (int)ModuleEtLicence.licenceProprietaire20EtPlus;
            dgvListeDePrix.Rows[ROW_DATA_ACCES_MOBILE_ANNUEL].Cells[0].Tag = (int)ModuleEtLicence.accesMobileAnnuel;
            dgvListeDePrix.Rows[ROW_DATA_LIC_COMPLETE].Cells[0].Tag = (int)ModuleEtLicence.licenceComplete;
            dgvListeDePrix.Rows[ROW_DATA_LIC_COMPLETE_25ETPLUS].Cells[0].Tag = (int)ModuleEtLicence.licenceComplete25EtPlus;
            dgvListeDePrix.Rows[ROW_DATA_LIC_LITE].Cells[0].Tag = (int)ModuleEtLicence.licenceLite;
            dgvListeDePrix.Rows[ROW_DATA_LIC_LITE_25ETPLUS].Cells[0].Tag = (int)ModuleEtLicence.licenceLite25EtPlus;
            // The 24-and-under nomad row uses the plain licenceNomade value, so chart entries for
            // that value land on this row.
            dgvListeDePrix.Rows[ROW_DATA_LIC_NOMADE_24ETMOINS].Cells[0].Tag = (int)ModuleEtLicence.licenceNomade;
            dgvListeDePrix.Rows[ROW_DATA_LIC_NOMADE_50ETMOINS].Cells[0].Tag = (int)ModuleEtLicence.licenceNomade50EtMoins;
            dgvListeDePrix.Rows[ROW_DATA_LIC_NOMADE_51ETPLUS].Cells[0].Tag = (int)ModuleEtLicence.licenceNomade51EtPlus;
            dgvListeDePrix.Rows[ROW_DATA_LIC_SOUS_TRAITANT].Cells[0].Tag = (int)ModuleEtLicence.licenceSousTraitant;
            dgvListeDePrix.Rows[ROW_DATA_STORAGE_CLOUD].Cells[0].Tag = (int)ModuleEtLicence.storageCloud;
            dgvListeDePrix.Rows[ROW_DATA_CRM].Cells[0].Tag = (int)ModuleEtLicence.crm;
            dgvListeDePrix.Rows[ROW_DATA_INV_CAMION].Cells[0].Tag = (int)ModuleEtLicence.inventaireCamion;
            dgvListeDePrix.Rows[ROW_DATA_POS].Cells[0].Tag = (int)ModuleEtLicence.pos;
            dgvListeDePrix.Rows[ROW_DATA_EASYPOST].Cells[0].Tag = (int)ModuleEtLicence.easypost;
            dgvListeDePrix.Rows[ROW_DATA_SYNCHRO_SHOPIFY_STANDARD].Cells[0].Tag = (int)ModuleEtLicence.synchroShopify;
            dgvListeDePrix.Rows[ROW_DATA_SYNCHRO_SHOPIFY_SUCC_ADD].Cells[0].Tag = (int)ModuleEtLicence.synchroShopifySuccursaleAdditionelle;
            dgvListeDePrix.Rows[ROW_DATA_SYNCHRO_SHOPIFY_MULTI_CANAUX].Cells[0].Tag = (int)ModuleEtLicence.synchroShopifyMultiChannel;
            dgvListeDePrix.Rows[ROW_DATA_SYNCHRO_SHOPIFY_CENTRALISER].Cells[0].Tag = (int)ModuleEtLicence.synchroShopifyCentraliserBF;
            dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_SYNCHRO_SHOPIFY].Cells[0].Tag = (int)ModuleEtLicence.regroupementSynchroShopify;
            dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_SYNCHRO_SHOPIFY_10MARCHANDS_PLUS].Cells[0].Tag = (int)ModuleEtLicence.regroupementSynchroShopify10Plus;
            dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_SYNCHRO_SHOPIFY_26MARCHANDS_PLUS].Cells[0].Tag = (int)ModuleEtLicence.regroupementSynchroShopify26Plus;
            dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_SYNCHRO_PRODUIT].Cells[0].Tag = (int)ModuleEtLicence.synchroBanniere;
            dgvListeDePrix.Rows[ROW_DATA_REGROUPEMENT_PASSERELLE_ACOMBA].Cells[0].Tag = (int)ModuleEtLicence.passerelleAcomba;
            dgvListeDePrix.Rows[ROW_DATA_ACCES_CATALOGUE_PRODUIT].Cells[0].Tag = (int)ModuleEtLicence.accesCatalogueFournisseur;
            dgvListeDePrix.Rows[ROW_DATA_PARTAGE_CATALOGUE_PRODUIT].Cells[0].Tag = (int)ModuleEtLicence.partageCatalogueIntercie;
            dgvListeDePrix.Rows[ROW_DATA_PARTAGE_CATALOGUE_PRODUIT_CONSULTATION].Cells[0].Tag = (int)ModuleEtLicence.catalogueEnConsultationSeulement;

            // Header styling is applied after all rows exist because SetRowHeader also changes the
            // row above each header.
            SetRowHeader(dgvListeDePrix.Rows[ROW_ENTETE_PROPRIETAIRE]);
            SetRowHeader(dgvListeDePrix.Rows[ROW_ENTETE_CLOUD]);
            SetRowHeader(dgvListeDePrix.Rows[ROW_ENTETE_MODULES]);
            SetRowHeader(dgvListeDePrix.Rows[ROW_ENTETE_SYNCHRO_SHOPIFY]);
            SetRowHeader(dgvListeDePrix.Rows[ROW_ENTETE_REGROUPEMENT]);
            SetRowHeader(dgvListeDePrix.Rows[ROW_ENTETE_CATALOGUE_PRODUIT]);
            // Leaves no cell highlighted after the rows are added.
            dgvListeDePrix.ClearSelection();
        }
        /// <summary>
        /// Two-row layout for the fees type: a header at row 0 and a single fee row at row 1 tagged
        /// with the monthly payment fee module.
        /// </summary>
        private void InsertTemplateAutresFrais()
        {
            dgvListeDePrix.Rows.Add(2);

            dgvListeDePrix.Rows[ROW_ENTETE_PROPRIETAIRE].Cells[0].Value = "FRAIS";
            dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO].Cells[0].Value = "Frais administratif pour paiement mensuel";

            dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO].Cells[0].Tag = (int)ModuleEtLicence.fraisPaiementMensuel;

            SetRowHeader(dgvListeDePrix.Rows[ROW_ENTETE_PROPRIETAIRE]);
            dgvListeDePrix.ClearSelection();
        }
        /// <summary>
        /// Three-row layout for the POS type: a header at row 0, then the POS licence and the
        /// additional POS licence at rows 1 and 2, each tagged with its own module.
        /// </summary>
        private void InsertTemplateRensatixPOS()
        {
            dgvListeDePrix.Rows.Add(3);

            dgvListeDePrix.Rows[ROW_ENTETE_PROPRIETAIRE].Cells[0].Value = "CLOUD";
            dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO].Cells[0].Value = "Licence POS";
            dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO_20PLUS].Cells[0].Value = "Licence POS Additionnelle";

            dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO].Cells[0].Tag = (int)ModuleEtLicence.licenceRensatixPOS;
            dgvListeDePrix.Rows[ROW_DATA_LIC_PROPRIO_20PLUS].Cells[0].Tag = (int)ModuleEtLicence.licenceRensatixPOSAdd;

            SetRowHeader(dgvListeDePrix.Rows[ROW_ENTETE_PROPRIETAIRE]);
            dgvListeDePrix.ClearSelection();
        }
        /// <summary>
        /// Gives every non-header product cell the control background colour; header indexes are
        /// skipped by position, as in the fill loop.
        /// </summary>
        private void SetCellInactive()
        {
            foreach (DataGridViewRow row in dgvListeDePrix.Rows)
            {
                if (row.Index == ROW_ENTETE_PROPRIETAIRE || row.Index == ROW_ENTETE_CLOUD || row.Index == ROW_ENTETE_MODULES || row.Index == ROW_ENTETE_SYNCHRO_SHOPIFY || row.Index == ROW_ENTETE_REGROUPEMENT || row.Index == ROW_ENTETE_CATALOGUE_PRODUIT)
                    continue;

                row.Cells[1].Style.BackColor = SystemColors.Control;
            }
        }
        /// <summary>
        /// Styles a section header: taller, bold and on the control colour, with selection colours
        /// equal to the normal ones so clicking a header shows no highlight.
        /// </summary>
        private void SetRowHeader(DataGridViewRow row)
        {
            row.MinimumHeight = 32;
            row.DefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomLeft;
            row.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            row.DefaultCellStyle.BackColor = SystemColors.Control;
            // SelectionForeColor is copied from ForeColor, which this method does not set, so it
            // takes whatever the row style already holds.
            row.DefaultCellStyle.SelectionBackColor = row.DefaultCellStyle.BackColor;
            row.DefaultCellStyle.SelectionForeColor = row.DefaultCellStyle.ForeColor;

            // The first row has no row above it to adjust.
            if (row.Index == 0)
                return;

            // Stretches the last data row of the previous section to at least 80 pixels with top
            // alignment, leaving a gap before the header. Example: the header at row 4 makes row 3
            // (annual mobile access) at least 80 high.
            dgvListeDePrix.Rows[row.Index - 1].MinimumHeight = 80;
            dgvListeDePrix.Rows[row.Index - 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
        }
        /// <summary>
        /// Marks each row's product cell as waiting for a product: the "Active" Tag is what the
        /// click handler checks before opening the search, and the placeholder text stays until a
        /// chart entry overwrites it.
        /// </summary>
        private void ActiveCellStyle(DataGridViewRow[] rows)
        {
            foreach (DataGridViewRow row in rows)
            {
                row.Cells[1].Tag = "Active";
                row.Cells[1].Style.BackColor = SystemColors.ControlLightLight;
                row.Cells[1].Style.Font = fActiveCell;
                row.Cells[1].Style.ForeColor = SystemColors.HotTrack;
                row.Cells[1].Style.SelectionBackColor = SystemColors.HotTrack;
                row.Cells[1].Style.SelectionForeColor = Color.White;
                row.Cells[1].Value = "Sélectionner un produit";
            }
        }
        #endregion

        #region Événements
        /// <summary>
        /// Closes the form from the toolbar's close item.
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Shows the previous type in display-name order, wrapping from the first to the last.
        /// </summary>
        private void btnTypeClientPrecedent_Click(object sender, EventArgs e)
        {
            // Rebuilt with the same ordering as Chargement so index positions match what was shown
            // before.
            List<TypePrix> types = Enum.GetValues(typeof(TypePrix)).Cast<TypePrix>().OrderBy(t => TypeDePrixToString(t)).ToList();
            // The Tag holds a boxed int; Convert.ToInt16 reads it as long as the enum value fits
            // in a short.
            TypePrix type = (TypePrix)Convert.ToInt16(lblTypeClient.Tag);
            int iTypePrecedant = types.IndexOf(type);
            int iTypeAffiche;

            // Wraparound: from index 0 the display moves to Count - 1; otherwise it steps back
            // one.
            if (iTypePrecedant == 0)
                iTypeAffiche = types.Count - 1;
            else
                iTypeAffiche = iTypePrecedant - 1;

            // A fresh connection is opened for the rebuild because SetTypeClient reads the chart
            // through the command it is given.
            using (Connexion myConnection = new Connexion(true))
            {
                myConnection.MySqlCommande.Connection.Open();

                SetTypeClient(myConnection.MySqlCommande, types[iTypeAffiche]);

                myConnection.MySqlCommande.Connection.Close();
            }
        }
        /// <summary>
        /// Mirror of the previous-type handler: steps forward one type, wrapping from the last back
        /// to index 0.
        /// </summary>
        private void btnTypeClientSuivant_Click(object sender, EventArgs e)
        {
            List<TypePrix> types = Enum.GetValues(typeof(TypePrix)).Cast<TypePrix>().OrderBy(t => TypeDePrixToString(t)).ToList();
            TypePrix type = (TypePrix)Convert.ToInt16(lblTypeClient.Tag);
            int iTypePrecedant = types.IndexOf(type);
            int iTypeAffiche;

            // At the last index the display returns to the first type.
            if (iTypePrecedant == types.Count - 1)
                iTypeAffiche = 0;
            else
                iTypeAffiche = iTypePrecedant + 1;

            using (Connexion myConnection = new Connexion(true))
            {
                myConnection.MySqlCommande.Connection.Open();

                SetTypeClient(myConnection.MySqlCommande, types[iTypeAffiche]);

                myConnection.MySqlCommande.Connection.Close();
            }
        }
        /// <summary>
        /// Lets the user pick a product for an active row and saves it to the chart for the
        /// displayed type, then redraws the grid.
        /// </summary>
        private void dgvListeDePrix_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the column header row.
            if (e.RowIndex <= -1)
                return;

            // Only the product column (column 1) reacts; clicks on other columns do nothing.
            if (e.ColumnIndex == 1)
            {
                // Header rows have no Tag in column 0, so they fail this test; data rows always
                // carry a module value.
                if (dgvListeDePrix.Rows[e.RowIndex].Cells[0].Tag != null && Convert.ToInt32(dgvListeDePrix.Rows[e.RowIndex].Cells[0].Tag) >= 0)
                {
                    // Only cells marked by ActiveCellStyle for the current type open the search;
                    // other data rows are display-only.
                    if (dgvListeDePrix.Rows[e.RowIndex].Cells[1].Tag != null && dgvListeDePrix.Rows[e.RowIndex].Cells[1].Tag.ToString() == "Active")
                    {
                        // Modal product search; the handler continues only after the dialog
                        // closes.
                        frmRechercheInv3 frm = new frmRechercheInv3(null, false, false, false);
                        frm.ShowDialog();

                        // Cancelling or closing the search without a choice leaves the chart
                        // unchanged.
                        if (frm.ProduitSelectionne == null)
                            return;

                        // Module from the row's Tag and type from the label's Tag together form
                        // the chart key passed to CharteDesPrix with the chosen product id.
                        ModuleEtLicence module = (ModuleEtLicence)Convert.ToInt32(dgvListeDePrix.Rows[e.RowIndex].Cells[0].Tag);
                        TypePrix type = (TypePrix)Convert.ToInt32(lblTypeClient.Tag);

                        using (Connexion myConnection = new Connexion(true))
                        {
                            myConnection.MySqlCommande.Connection.Open();

                            CharteDesPrix charte = new CharteDesPrix(type, module, frm.ProduitSelectionne.IdProduit);
                            // Replaces the product when an entry already exists for this key,
                            // otherwise adds one.
                            if (charte.Exist(myConnection.MySqlCommande))
                                charte.Update(myConnection.MySqlCommande);
                            else
                                charte.Insert(myConnection.MySqlCommande);

                            // Reloads the same type on the still-open connection so the new
                            // product, category, account and price show at once.
                            SetTypeClient(myConnection.MySqlCommande, type);

                            myConnection.MySqlCommande.Connection.Close();
                        }
                    }
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        /// <summary>
        /// Grid whose column order fixes the cell indexes used throughout: 0 label and module Tag,
        /// 1 product, 2 category, 3 revenue GL account, 4 monthly price.
        /// </summary>
        private CustomDataGridView dgvListeDePrix;
        private Label lblTypeClient;
        private Button btnTypeClientPrecedent;
        private Button btnTypeClientSuivant;
        private Label label1;
        private DataGridViewTextBoxColumn colModuleEtLicences;
        /// <summary>
        /// Despite its name, this column holds the product (cell index 1).
        /// </summary>
        private DataGridViewTextBoxColumn colClientRegulier;
        private DataGridViewTextBoxColumn ColCategorie;
        private DataGridViewTextBoxColumn ColGL;
        private DataGridViewTextBoxColumn ColPrix;

        /// <summary>
        /// Disposes the designer's component container when the form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the caption, toolbar, type navigation controls and the read-only
        /// price grid, and wires the close item, both navigation buttons and the grid's cell click
        /// to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmControleRensatixListeDePrix));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.qRibbonCaption1 = new QRibbonCaption();
            this.qToolBar1 = new QToolBar();
            this.qitmQuitter = new QToolItem(this.components);
            this.lblTypeClient = new Label();
            this.btnTypeClientPrecedent = new Button();
            this.btnTypeClientSuivant = new Button();
            this.label1 = new Label();
            this.dgvListeDePrix = new CustomDataGridView();
            this.colModuleEtLicences = new DataGridViewTextBoxColumn();
            this.colClientRegulier = new DataGridViewTextBoxColumn();
            this.ColCategorie = new DataGridViewTextBoxColumn();
            this.ColGL = new DataGridViewTextBoxColumn();
            this.ColPrix = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListeDePrix)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new Size(1350, 28);
            this.qRibbonCaption1.TabIndex = 43;
            this.qRibbonCaption1.Text = "Charte des prix";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new Point(0, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new Size(87, 30);
            this.qToolBar1.TabIndex = 313;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new QMenuItem[] { this.qitmQuitter });
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // lblTypeClient
            // 
            this.lblTypeClient.BackColor = SystemColors.Window;
            this.lblTypeClient.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTypeClient.ForeColor = SystemColors.ControlText;
            this.lblTypeClient.Location = new Point(471, 54);
            this.lblTypeClient.Name = "lblTypeClient";
            this.lblTypeClient.Size = new Size(350, 26);
            this.lblTypeClient.TabIndex = 314;
            this.lblTypeClient.Text = "Regroupement (bureau chef)";
            this.lblTypeClient.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnTypeClientPrecedent
            // 
            this.btnTypeClientPrecedent.Cursor = Cursors.Hand;
            this.btnTypeClientPrecedent.FlatAppearance.BorderSize = 0;
            this.btnTypeClientPrecedent.FlatStyle = FlatStyle.Flat;
            this.btnTypeClientPrecedent.Image = ((Image)(resources.GetObject("btnTypeClientPrecedent.Image")));
            this.btnTypeClientPrecedent.Location = new Point(433, 51);
            this.btnTypeClientPrecedent.Name = "btnTypeClientPrecedent";
            this.btnTypeClientPrecedent.Size = new Size(32, 32);
            this.btnTypeClientPrecedent.TabIndex = 315;
            this.btnTypeClientPrecedent.UseVisualStyleBackColor = true;
            this.btnTypeClientPrecedent.Click += new EventHandler(this.btnTypeClientPrecedent_Click);
            // 
            // btnTypeClientSuivant
            // 
            this.btnTypeClientSuivant.Cursor = Cursors.Hand;
            this.btnTypeClientSuivant.FlatAppearance.BorderSize = 0;
            this.btnTypeClientSuivant.FlatStyle = FlatStyle.Flat;
            this.btnTypeClientSuivant.Image = ((Image)(resources.GetObject("btnTypeClientSuivant.Image")));
            this.btnTypeClientSuivant.Location = new Point(827, 51);
            this.btnTypeClientSuivant.Name = "btnTypeClientSuivant";
            this.btnTypeClientSuivant.Size = new Size(32, 32);
            this.btnTypeClientSuivant.TabIndex = 316;
            this.btnTypeClientSuivant.UseVisualStyleBackColor = true;
            this.btnTypeClientSuivant.Click += new EventHandler(this.btnTypeClientSuivant_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(589, 37);
            this.label1.Name = "label1";
            this.label1.Size = new Size(106, 16);
            this.label1.TabIndex = 317;
            this.label1.Text = "Type de client";
            // 
            // dgvListeDePrix
            // 
            this.dgvListeDePrix.AllowUserToAddRows = false;
            this.dgvListeDePrix.AllowUserToDeleteRows = false;
            this.dgvListeDePrix.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = SystemColors.GradientInactiveCaption;
            this.dgvListeDePrix.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvListeDePrix.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgvListeDePrix.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvListeDePrix.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgvListeDePrix.BorderStyle = BorderStyle.None;
            this.dgvListeDePrix.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvListeDePrix.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvListeDePrix.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvListeDePrix.Columns.AddRange(new DataGridViewColumn[] {
            this.colModuleEtLicences,
            this.colClientRegulier,
            this.ColCategorie,
            this.ColGL,
            this.ColPrix});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Window;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dgvListeDePrix.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvListeDePrix.EnableHeadersVisualStyles = false;
            this.dgvListeDePrix.GridColor = SystemColors.ControlDarkDark;
            this.dgvListeDePrix.Location = new Point(12, 89);
            this.dgvListeDePrix.MultiSelect = false;
            this.dgvListeDePrix.Name = "dgvListeDePrix";
            this.dgvListeDePrix.ReadOnly = true;
            this.dgvListeDePrix.RowHeadersVisible = false;
            this.dgvListeDePrix.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvListeDePrix.Size = new Size(1326, 691);
            this.dgvListeDePrix.TabIndex = 0;
            this.dgvListeDePrix.TabStop = false;
            this.dgvListeDePrix.CellClick += new DataGridViewCellEventHandler(this.dgvListeDePrix_CellClick);
            // 
            // colModuleEtLicences
            // 
            this.colModuleEtLicences.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colModuleEtLicences.FillWeight = 20F;
            this.colModuleEtLicences.HeaderText = "Module & Licence à charger annuellement";
            this.colModuleEtLicences.Name = "colModuleEtLicences";
            this.colModuleEtLicences.ReadOnly = true;
            this.colModuleEtLicences.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colClientRegulier
            // 
            this.colClientRegulier.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colClientRegulier.FillWeight = 40F;
            this.colClientRegulier.HeaderText = "Produit";
            this.colClientRegulier.Name = "colClientRegulier";
            this.colClientRegulier.ReadOnly = true;
            this.colClientRegulier.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCategorie
            // 
            this.ColCategorie.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.TopLeft;
            this.ColCategorie.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColCategorie.FillWeight = 20F;
            this.ColCategorie.HeaderText = "Catégorie";
            this.ColCategorie.Name = "ColCategorie";
            this.ColCategorie.ReadOnly = true;
            // 
            // ColGL
            // 
            this.ColGL.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            this.ColGL.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColGL.FillWeight = 20F;
            this.ColGL.HeaderText = "Compte G.L. de revenu";
            this.ColGL.Name = "ColGL";
            this.ColGL.ReadOnly = true;
            // 
            // ColPrix
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ColPrix.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColPrix.HeaderText = "Prix mensuel";
            this.ColPrix.Name = "ColPrix";
            this.ColPrix.ReadOnly = true;
            this.ColPrix.Width = 160;
            // 
            // frmControleRensatixListeDePrix
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1350, 792);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnTypeClientSuivant);
            this.Controls.Add(this.btnTypeClientPrecedent);
            this.Controls.Add(this.lblTypeClient);
            this.Controls.Add(this.dgvListeDePrix);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmControleRensatixListeDePrix";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Charte des prix";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListeDePrix)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
