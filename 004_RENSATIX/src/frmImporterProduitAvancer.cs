/*
 * Defines a WinForms ribbon form that imports products from an Excel workbook with four
 * worksheets: Master, Produits, Documents and Produits complémentaires. The user first picks a
 * supplier. ValiderFournisseur accepts only an active supplier and shows the Prosol catalogue
 * controls when that supplier owns the Prosol catalogue configuration. LireFichierExcel loads the
 * workbook from the path shown in lblFichier. ValiderFormatFichierExcel then checks the sheets in
 * a fixed order, stopping at the first sheet whose name or header row fails. Master and Produits
 * expect their fixed headers followed by two columns for each characteristic filter read from the
 * database.
 */
using Dapper;
using DevExpress.Spreadsheet;
using DevExpress.XtraEditors;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using static RENSATIX.Entites.Parametre;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SW = Syncfusion.Windows.Forms;

namespace RENSATIX
{
    public partial class frmImporterProduitAvancer : QRibbonForm
    {
        /// <summary>
        /// Sheet names are compared with == against each worksheet's Name, so the match is exact,
        /// including case and accents. The same strings are then used as the indexer key to fetch
        /// the sheet.
        /// </summary>
        private const string WORKSHEET_MASTER = "Master";
        private const string WORKSHEET_PRODUIT = "Produits";
        private const string WORKSHEET_DOCUMENT = "Documents";
        private const string WORKSHEET_COMPLEMENTAIRE = "Produits complémentaires";

        /// <summary>
        /// Number of fixed Master columns, A through AC (26 single letters plus AA, AB, AC = 29).
        /// It must equal the length of MASTER_HEADER, because the header loop reads exactly this
        /// many cells before the characteristic columns.
        /// </summary>
        private const int MASTER_COLUMNCOUNT = 29;

        /// <summary>
        /// Number of fixed Produits columns, A through AS (26 + 19 = 45), matching the 45 entries
        /// of PRODUIT_HEADER.
        /// </summary>
        private const int PRODUIT_COLUMNCOUNT = 45;

        /// <summary>
        /// The Documents sheet has only these 4 fixed columns and no characteristic columns.
        /// </summary>
        private const int DOCUMENT_COLUMNCOUNT = 4;

        /// <summary>
        /// The Produits complémentaires sheet has only these 2 fixed columns and no characteristic
        /// columns.
        /// </summary>
        private const int COMPLEMENTAIRE_COLUMNCOUNT = 2;

        /// <summary>
        /// Column letters for the Master sheet, mostly in French/English pairs. Their order matches
        /// MASTER_HEADER position for position, so a change to one list must be mirrored in the
        /// other.
        /// </summary>
        private const string MASTER_COL_OPTION_01_FR = "A";
        private const string MASTER_COL_OPTION_01_AN = "B";
        private const string MASTER_COL_OPTION_02_FR = "C";
        private const string MASTER_COL_OPTION_02_AN = "D";
        private const string MASTER_COL_OPTION_03_FR = "E";
        private const string MASTER_COL_OPTION_03_AN = "F";
        private const string MASTER_COL_CODE_PRODUIT = "G";
        private const string MASTER_COL_NOM_PRODUIT_FR = "H";
        private const string MASTER_COL_NOM_PRODUIT_AN = "I";
        private const string MASTER_COL_DESCRIPTION_PRODUIT_FR = "J";
        private const string MASTER_COL_DESCRIPTION_PRODUIT_AN = "K";
        private const string MASTER_COL_TEMPLATE_SHOPIFY = "L";
        private const string MASTER_COL_UM_RENSATIX = "M";
        private const string MASTER_COL_CATEGORIE_RENSATIX = "N";
        private const string MASTER_COL_SOUSCATEGORIE_RENSATIX = "O";
        private const string MASTER_COL_TYPE_PRODUIT_FR = "P";
        private const string MASTER_COL_TYPE_PRODUIT_AN = "Q";
        private const string MASTER_COL_FABRICANT = "R";
        private const string MASTER_COL_BULLET_01_FR = "S";
        private const string MASTER_COL_BULLET_01_AN = "T";
        private const string MASTER_COL_BULLET_02_FR = "U";
        private const string MASTER_COL_BULLET_02_AN = "V";
        private const string MASTER_COL_BULLET_03_FR = "W";
        private const string MASTER_COL_BULLET_03_AN = "X";
        private const string MASTER_COL_BULLET_04_FR = "Y";
        private const string MASTER_COL_BULLET_04_AN = "Z";
        private const string MASTER_COL_BULLET_05_FR = "AA";
        private const string MASTER_COL_BULLET_05_AN = "AB";
        private const string MASTER_COL_URL_IMAGE = "AC";
        /// <summary>
        /// Column letters for the Produits sheet. Column A holds the Master product code, and the
        /// letters follow PRODUIT_HEADER position for position up to AS.
        /// </summary>
        private const string PRODUITS_COL_MASTER_CODE = "A";
        private const string PRODUITS_COL_SOUSOPTION_01_FR = "B";
        private const string PRODUITS_COL_SOUSOPTION_01_AN = "C";
        private const string PRODUITS_COL_SOUSOPTION_02_FR = "D";
        private const string PRODUITS_COL_SOUSOPTION_02_AN = "E";
        private const string PRODUITS_COL_SOUSOPTION_03_FR = "F";
        private const string PRODUITS_COL_SOUSOPTION_03_AN = "G";
        private const string PRODUITS_COL_CODE_PRODUIT = "H";
        private const string PRODUITS_COL_NOM_PRODUIT_FR = "I";
        private const string PRODUITS_COL_NOM_PRODUIT_AN = "J";
        private const string PRODUITS_COL_DESCRIPTION_PRODUIT_FR = "K";
        private const string PRODUITS_COL_DESCRIPTION_PRODUIT_AN = "L";
        private const string PRODUITS_COL_TEMPLATE_SHOPIFY = "M";
        private const string PRODUITS_COL_UM_RENSATIX = "N";
        private const string PRODUITS_COL_CATEGORIE_RENSATIX = "O";
        private const string PRODUITS_COL_SOUSCATEGORIE_RENSATIX = "P";
        private const string PRODUITS_COL_TYPE_PRODUIT_FR = "Q";
        private const string PRODUITS_COL_TYPE_PRODUIT_AN = "R";
        private const string PRODUITS_COL_FABRICANT = "S";
        private const string PRODUITS_COL_COUT = "T";
        private const string PRODUITS_COL_PDSF = "U";
        private const string PRODUITS_COL_PRIX_VENTE = "V";
        private const string PRODUITS_COL_CUP = "W";
        private const string PRODUITS_COL_BULLET_01_FR = "X";
        private const string PRODUITS_COL_BULLET_01_AN = "Y";
        private const string PRODUITS_COL_BULLET_02_FR = "Z";
        private const string PRODUITS_COL_BULLET_02_AN = "AA";
        private const string PRODUITS_COL_BULLET_03_FR = "AB";
        private const string PRODUITS_COL_BULLET_03_AN = "AC";
        private const string PRODUITS_COL_BULLET_04_FR = "AD";
        private const string PRODUITS_COL_BULLET_04_AN = "AE";
        private const string PRODUITS_COL_BULLET_05_FR = "AF";
        private const string PRODUITS_COL_BULLET_05_AN = "AG";
        private const string PRODUITS_COL_URL_PRODUIT = "AH";
        private const string PRODUITS_COL_URL_IMAGE = "AI";
        private const string PRODUITS_COL_URL_IMAGE_02 = "AJ";
        private const string PRODUITS_COL_URL_IMAGE_03 = "AK";
        private const string PRODUITS_COL_URL_IMAGE_04 = "AL";
        private const string PRODUITS_COL_URL_IMAGE_05 = "AM";
        private const string PRODUITS_COL_CTRL_QTE_VENDUE = "AN";
        private const string PRODUITS_COL_EMBALLAGE = "AO";
        private const string PRODUITS_COL_NOM_ABREGE = "AP";
        private const string PRODUITS_COL_CONCEPT_F = "AQ";
        private const string PRODUITS_COL_HORS_PROGRAMME = "AR";
        private const string PRODUITS_COL_SYNCHRO_MARCHANDS = "AS";
        /// <summary>
        /// Column letters for the Documents sheet, in the same order as DOCUMENT_HEADER.
        /// </summary>
        private const string DOCUMENTS_COL_CODE_PRODUIT = "A";
        private const string DOCUMENTS_COL_LANGUE = "B";
        private const string DOCUMENTS_COL_TYPE = "C";
        private const string DOCUMENTS_COL_URL_DOCUMENT = "D";
        /// <summary>
        /// Column letters for the Produits complémentaires sheet, in the same order as
        /// COMPLEMENTAIRE_HEADER.
        /// </summary>
        private const string COMPLEMENTAIRES_COL_CODE_PRODUIT = "A";
        private const string COMPLEMENTAIRES_COL_CODE_PRODUIT_COMPLEMENTAIRE = "B";
        /// <summary>
        /// First characteristic column on each sheet, immediately after the last fixed column: AD
        /// follows AC on Master, and AT follows AS on Produits.
        /// </summary>
        private const string MASTER_COL_DEBUT_CARACTERISTIQUE = "AD";
        private const string PRODUITS_COL_DEBUT_CARACTERISTIQUE = "AT";

        /// <summary>
        /// Expected Master header texts, compared in order and character for character with the
        /// first row of the sheet. The comparison covers accents and upper case, so "CODE CATÉGORIE
        /// RENSATIX" will not match "CODE CATEGORIE RENSATIX".
        /// </summary>
        private readonly string[] MASTER_HEADER = new string[29]{
            "OPTION 01 À LA VENTE",
            "OPTION 01 AN",
            "OPTION 02 À LA VENTE",
            "OPTION 02 AN",
            "OPTION 03 À LA VENTE",
            "OPTION 03 AN",
            "CODE DE PRODUIT",
            "NOM PRODUIT",
            "NOM PRODUIT AN",
            "DESCRIPTION PRODUIT",
            "DESCRIPTION PRODUIT AN",
            "TEMPLATE SHOPIFY",
            "CODE U.M. RENSATIX",
            "CODE CATÉGORIE RENSATIX",
            "SOUS-CATÉGORIE",
            "TYPE DE PRODUIT",
            "TYPE DE PRODUIT AN",
            "FABRICANT",
            "BULLET 1",
            "BULLET 1 AN",
            "BULLET 2",
            "BULLET 2 AN",
            "BULLET 3",
            "BULLET 3 AN",
            "BULLET 4",
            "BULLET 4 AN",
            "BULLET 5",
            "BULLET 5 AN",
            "URL IMAGE"
        };

        /// <summary>
        /// Expected Produits header texts, matched exactly and in order. Any change here also
        /// changes which workbooks pass ValiderFormatFichierExcel.
        /// </summary>
        private readonly string[] PRODUIT_HEADER = new string[45]{
            "MASTER (CODE PRODUIT DU MASTER)",
            "SOUS OPTION 01",
            "SOUS OPTION 01 AN",
            "SOUS OPTION 02",
            "SOUS OPTION 02 AN",
            "SOUS OPTION 03",
            "SOUS OPTION 03 AN",
            "CODE DE PRODUIT",
            "NOM PRODUIT",
            "NOM PRODUIT AN",
            "DESCRIPTION PRODUIT",
            "DESCRIPTION PRODUIT AN",
            "TEMPLATE SHOPIFY",
            "CODE U.M. RENSATIX",
            "CODE CATÉGORIE RENSATIX",
            "SOUS-CATÉGORIE RENSATIX",
            "TYPE DE PRODUIT",
            "TYPE DE PRODUIT AN",
            "FABRICANT",
            "DERNIER PRIX PAYÉ (COÛT)",
            "PDSF",
            "PRIX DE VENTE",
            "CUP",
            "BULLET 1",
            "BULLET 1 AN",
            "BULLET 2",
            "BULLET 2 AN",
            "BULLET 3",
            "BULLET 3 AN",
            "BULLET 4",
            "BULLET 4 AN",
            "BULLET 5",
            "BULLET 5 AN",
            "URL PRODUIT",
            "URL IMAGE",
            "URL IMAGE 02",
            "URL IMAGE 03",
            "URL IMAGE 04",
            "URL IMAGE 05",
            "SE VEND ...",
            "EMBALLAGE",
            "NOM ABRÉGÉ",
            "CONCEPT F",
            "HORS PRORAMME",
            "SYNCHRO AUX MARCHANDS"
        };

        /// <summary>
        /// Expected Documents header texts; the sheet's first four header cells must equal these
        /// exactly.
        /// </summary>
        private readonly string[] DOCUMENT_HEADER = new string[4]{
            "CODE DE PRODUIT",
            "LANGUE",
            "TYPE DE DOCUMENT",
            "URL DU DOCUMENT"
        };

        /// <summary>
        /// Expected Produits complémentaires header texts; the sheet's first two header cells must
        /// equal these exactly.
        /// </summary>
        private readonly string[] COMPLEMENTAIRE_HEADER = new string[2]{
            "CODE DE PRODUIT",
            "CODE DE PRODUIT COMPLÉMENTAIRE (DOIT ÊTRE VENDU EN LIGNE)"
        };

        /// <summary>
        /// Fixed list of three lowercase Shopify template names.
        /// </summary>
        private readonly List<string> TEMPLATE_SHOPIFY = new List<string>()
        {
            "calculator",
            "carpet",
            "custom"
        };

        /// <summary>
        /// One error list per worksheet, matching the four error tabs, the four error grids and the
        /// four count labels declared below.
        /// </summary>
        private List<Erreurs> erreursWsMaster;
        private List<Erreurs> erreursWsProduits;
        private List<Erreurs> erreursWsDocuments;
        private List<Erreurs> erreursWsProduitsComplementaires;
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private Label label1;
        private Label label2;
        private TextBox txtFournisseur;
        private Button btnRechercherFournisseur;
        private Label label3;
        private Label lblFournisseur;
        private QToolItem qitmTelechargerGabarit;
        private Label label4;
        private Label label5;
        private Label lblFichier;
        private Button btnRecupererFichier;
        private QButton btnDemarrerAnalyse;
        private Label label6;
        private QButton btnNon;
        private QButton btnOui;
        /// <summary>
        /// Container for designer-created components; it stays null until InitializeComponent
        /// assigns it.
        /// </summary>
        private IContainer components = null;
        private Label lblEtatProgress;
        private ProgressBar progressBar1;
        private CheckBox chkVenduEnligne;
        private Label label7;
        private CustomTabCtrl customTabCtrl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabWsMaster;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabWsProduits;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabWsDocuments;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabWsProduitsComplementaires;
        private CustomDataGridView dgvErreursWsMaster;
        private Label lblNbreErreurWsMaster;
        private CustomDataGridView dgvErreursWsProduits;
        private Label lblNbreErreursWsProduits;
        private CustomDataGridView dgvErreursWsDocuments;
        private Label lblNbreErreursWsDocuments;
        private CustomDataGridView dgvErreursWsComplementaire;
        private Label lblNbreErreursWsComplementaires;
        private DataGridViewTextBoxColumn ColLigneExcelWsMaster;
        private DataGridViewTextBoxColumn ColCodeProduitWsMaster;
        private DataGridViewTextBoxColumn ColProduitWsMaster;
        private DataGridViewTextBoxColumn ColColonneErronerWsMaster;
        private DataGridViewTextBoxColumn ColValeurErronerWsMaster;
        private DataGridViewTextBoxColumn ColErreurWsMaster;
        private DataGridViewTextBoxColumn ColLigneExcelWsProduits;
        private DataGridViewTextBoxColumn ColCodeProduitWsProduits;
        private DataGridViewTextBoxColumn ColProduitWsProduits;
        private DataGridViewTextBoxColumn ColColonneErronerWsProduits;
        private DataGridViewTextBoxColumn ColValeurErronerWsProduits;
        private DataGridViewTextBoxColumn ColErreurWsProduits;
        private DataGridViewTextBoxColumn ColLigneExcelWsDocuments;
        private DataGridViewTextBoxColumn ColCodeProduitWsDocuments;
        private DataGridViewTextBoxColumn ColProduitWsDocuments;
        private DataGridViewTextBoxColumn ColColonneErronerWsDocuments;
        private DataGridViewTextBoxColumn ColValeurErronerWsDocuments;
        private DataGridViewTextBoxColumn ColErreurWsDocuments;
        private DataGridViewTextBoxColumn ColLigneExcelWsComplementaires;
        private DataGridViewTextBoxColumn ColCodeProduitWsComplementaires;
        private DataGridViewTextBoxColumn ColProduitWsComplementaires;
        private DataGridViewTextBoxColumn ColColonneErronerWsComplementaires;
        private DataGridViewTextBoxColumn ColValeurErronerWsComplementaires;
        private DataGridViewTextBoxColumn ColErreurWsComplementaires;
        private Label lblMsgErreursIgnores;
        private Label lblMsgDesirezVousProceder;
        private QButton btnExporterErreurs;
        private QButton btnTerminer;
        private System.Windows.Forms.Button btnAnnuler;
        private CheckBox chkRecupererCatalogueProsol;
        private Button btnMsgRecupererCatalogueProsol;
        private Button btnMsgProduitVenduEnLigne;

        /// <summary>
        /// The order in the constructor matters: the grids only exist after InitializeComponent, so
        /// they can be resized only after that call, and the supplier text box must exist before
        /// Chargement attaches its handlers.
        /// </summary>
        public frmImporterProduitAvancer()
        {
            this.InitializeComponent();

            // Définie la taille des dgvErreurs
            dgvErreursWsMaster.Size = new System.Drawing.Size(1238, 455);
            dgvErreursWsProduits.Size = new System.Drawing.Size(1238, 455);
            dgvErreursWsDocuments.Size = new System.Drawing.Size(1238, 455);
            dgvErreursWsComplementaire.Size = new System.Drawing.Size(1238, 455);

            this.ChargerTraductions();
            this.Chargement();
        }

        private void ChargerTraductions()
        {
            if (Langue.IsAnglais())
            {
            }
        }

        private void Chargement()
        {
            // Registers txtFournisseur with the form-wide EvenementControle helper before the
            // form's own TextChanged handler is added below.
            EvenementControle objEvenementControle = new EvenementControle(this);
            objEvenementControle.ActiverEntree(txtFournisseur);

            // Any edit to the supplier number clears the highlight colour that ValiderFournisseur
            // sets (Util.GetCouleurTextbox) when no supplier is found.
            txtFournisseur.TextChanged += new System.EventHandler(TextChangedEvent);
        }

        /// <summary>
        /// Remettre la couleur par défaut du control lorsque son texte change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextChangedEvent(object sender, System.EventArgs e)
        {
            ((Control)sender).BackColor = System.Drawing.SystemColors.Window;
        }

        #region TROUVER LE FOURNISSEUR

        /// <summary>
        /// Handles three cases. With no supplier, the text box is highlighted, focused and fully
        /// selected so the user can retype, and the name label is cleared. With an inactive
        /// supplier, a warning is shown and both the number and the name are cleared. With an
        /// active supplier, the number and name are filled in, and the Prosol catalogue controls
        /// are shown or hidden.
        /// </summary>
        private void ValiderFournisseur(Fournisseur fourn)
        {
            if (fourn == null)
            {
                txtFournisseur.BackColor = Util.GetCouleurTextbox;
                txtFournisseur.Focus();
                txtFournisseur.SelectAll();
                lblFournisseur.ResetText();
            }
            else
            {
                // In the inactive branch the Prosol checkbox and its help button keep the
                // visibility they already had.
                if (fourn.Actif == false)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "This supplier is inactive";
                    else
                        message = "Ce fournisseur est inactif";

                    MessageBox.Show(message, "Attention");
                    txtFournisseur.ResetText();
                    lblFournisseur.ResetText();
                }
                else
                {
                    txtFournisseur.Text = fourn.Numero;
                    lblFournisseur.Text = fourn.Nom;

                    Fournisseur.CatalogueFournisseur catalogueFournisseur;
                    // Fetches the catalogue configuration whose type is prosol, passing an empty
                    // string as the first argument. The controls are shown only when that
                    // configuration exists and belongs to this supplier's IdFournisseur. A null
                    // configuration hides them.
                    catalogueFournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(string.Empty,
                                                                                                                                                  Fournisseur.CatalogueFournisseur.FournisseurType.prosol);

                    // S'il s'agit du catalogue de Prosol
                    if (catalogueFournisseur != null && fourn.IdFournisseur == catalogueFournisseur.IdFournisseur)
                    {
                        btnMsgRecupererCatalogueProsol.Visible = true;
                        chkRecupererCatalogueProsol.Visible = true;
                    }
                    else
                    {
                        btnMsgRecupererCatalogueProsol.Visible = false;
                        chkRecupererCatalogueProsol.Visible = false;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Lire le ficher Excel
        /// </summary>
        /// <returns></returns>
        private Workbook LireFichierExcel()
        {
            // The busy cursor is shown during the load and reset afterwards. The file path is read
            // from lblFichier, so a file must already have been chosen and shown in that label.
            this.Cursor = Cursors.AppStarting;

            Workbook workbook = new Workbook();
            workbook.LoadDocument(lblFichier.Text);

            this.Cursor = Cursors.Default;
            return workbook;
        }

        /// <summary>
        /// Valider le format du fichier Excel
        /// </summary>
        /// <param name="workbook"></param>
        /// <returns></returns>
        private bool ValiderFormatFichierExcel(Workbook workbook)
        {
            // Reads the characteristic filters from the database once, then checks Master,
            // Produits, Documents and Produits complémentaires in that order. Each check confirms
            // that the sheet exists and that its first header cells joined and split on commas
            // equal the expected list. The first failure shows a French or English message and
            // returns false, so later sheets are not checked.
            string message;

            //Recuper les personalisation de rensatix
            List<CaracteristiqueFiltre> lstCaracteristiquesFiltres = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetCaracteristiquesEtFiltres();

            // Existence is checked with Where and Count before the name indexer is used; the name
            // must match exactly.
            IEnumerable<Worksheet> workSheetsMaster = workbook.Worksheets.Where(w => w.Name == WORKSHEET_MASTER);
            if (workSheetsMaster.Count() <= 0)
            {
                if (Langue.IsAnglais())
                    message = "Invalid format. The worksheet named Master is missing.";
                else
                    message = "Format invalide. Le worksheet nommé Master est manquant.";

                MessageBox.Show(message, "Attention");
                return false;
            }
            else
            {
                Worksheet workSheetMaster = workbook.Worksheets[WORKSHEET_MASTER];
                // range[i] reads cells by position within the sheet's used range. The loop treats
                // the first positions of that range as the header row.
                CellRange range = workSheetMaster.GetUsedRange();

                string strHeader = string.Empty;
                // Reads 29 fixed cells plus 2 per characteristic filter. For example, 3 filters
                // make the loop read 35 cells.
                for (int i = 0; i < MASTER_COLUMNCOUNT + (lstCaracteristiquesFiltres.Count * 2); i++)
                {
                    // A comma is added only after something non-blank has been collected, so
                    // leading blank cells vanish while later blanks stay as empty entries. Trace
                    // with cells "", "A", "", "B": the string goes "" → "A" → "A," → "A,,B", which
                    // splits into 3 items instead of 4. Such a row fails the later sequence
                    // comparison. A header text that contains a comma would also split into extra
                    // items.
                    if (!string.IsNullOrWhiteSpace(strHeader))
                        strHeader += ",";

                    strHeader += range[i].Value.TextValue;
                }

                // Stops here when every header cell read was blank, giving a clearer message than
                // the sequence comparison would.
                if (string.IsNullOrWhiteSpace(strHeader))
                {
                    if (Langue.IsAnglais())
                        message = "Invalid format. Missing column header for the worksheet named Master.";
                    else
                        message = "Format invalide. Entête de colonne manquant pour le worksheet nommé Master.";

                    MessageBox.Show(message, "Attention");
                    return false;
                }

                // The expected list is the fixed Master headers followed by two entries per
                // filter, sorted by French name. A dimension filter adds LONGUEUR and LARGEUR; any
                // other filter adds its upper-cased name and the same name followed by " AN". For
                // example, filters Couleur and Taille (dimension) give "COULEUR", "COULEUR AN",
                // "LONGUEUR", "LARGEUR".
                List<string> lstEnTeteMaster = MASTER_HEADER.ToList();
                List<string> lstEnteteExcel = strHeader.Split(',').ToList();

                foreach (CaracteristiqueFiltre filtre in lstCaracteristiquesFiltres.OrderBy(c => c.NomFrancais))
                {
                    if (filtre.CaracteristiqueDeRensatix == CaracteristiqueFiltre.CaracteristiqueRensatix.dimension)
                    {
                        lstEnTeteMaster.Add("Longueur".ToUpper());
                        lstEnTeteMaster.Add("Largeur".ToUpper());
                    }
                    else
                    {
                        lstEnTeteMaster.Add(filtre.NomFrancais.ToUpper());
                        lstEnTeteMaster.Add(filtre.NomFrancais.ToUpper() + " AN");
                    }
                }

                // SequenceEqual requires the same number of items, the same order and equal
                // strings. An extra, missing or reordered column, or a case difference, therefore
                // rejects the sheet.
                if (!lstEnteteExcel.SequenceEqual(lstEnTeteMaster))
                {
                    if (Langue.IsAnglais())
                        message = "Invalid format for worksheet named Master";
                    else
                        message = "Format invalide pour le worksheet nommé Master";

                    MessageBox.Show(message, "Attention");
                    return false;
                }

                //Verifie que avons un worksheet avec le nom Produits
                workSheetsMaster = workbook.Worksheets.Where(w => w.Name == WORKSHEET_PRODUIT);
                // The workSheetsMaster variable is reused here to hold the result of the Produits
                // sheet lookup.
                if (workSheetsMaster.Count() <= 0)
                {
                    if (Langue.IsAnglais())
                        message = "Invalid format. The worksheet named Produits is missing.";
                    else
                        message = "Format invalide. Le worksheet nommé Produits est manquant.";
                    MessageBox.Show(message, "Attention");
                    return false;
                }
                else
                {
                    Worksheet workSheetProduits = workbook.Worksheets[WORKSHEET_PRODUIT];
                    range = workSheetProduits.GetUsedRange();

                    strHeader = string.Empty;
                    // Reads the same number of characteristic cells as on Master, after the 45
                    // fixed columns. For example, 3 filters make the loop read 51 cells.
                    for (int i = 0; i < PRODUIT_COLUMNCOUNT + (lstCaracteristiquesFiltres.Count * 2); i++)
                    {
                        // Uses the same comma joining as for Master, so leading blank header cells
                        // are dropped here too.
                        if (!string.IsNullOrWhiteSpace(strHeader))
                            strHeader += ",";

                        strHeader += range[i].Value.TextValue;
                    }

                    // Stops here when the Produits header row is entirely blank.
                    if (string.IsNullOrWhiteSpace(strHeader))
                    {
                        if (Langue.IsAnglais())
                            message = "Invalid format. Missing column header for the worksheet named Produits.";
                        else
                            message = "Format invalide. Entête de colonne manquant pour le worksheet nommé Produits.";

                        MessageBox.Show(message, "Attention");
                        return false;
                    }

                    List<string> lstEnTeteProduit = PRODUIT_HEADER.ToList();
                    lstEnteteExcel = strHeader.Split(',').ToList();

                    // Built with the same sort and the same rule as for Master, so the
                    // characteristic columns must appear in the same order on both sheets.
                    foreach (CaracteristiqueFiltre filtre in lstCaracteristiquesFiltres.OrderBy(c => c.NomFrancais))
                    {
                        if (filtre.CaracteristiqueDeRensatix == CaracteristiqueFiltre.CaracteristiqueRensatix.dimension)
                        {
                            lstEnTeteProduit.Add("Longueur".ToUpper());
                            lstEnTeteProduit.Add("Largeur".ToUpper());
                        }
                        else
                        {
                            lstEnTeteProduit.Add(filtre.NomFrancais.ToUpper());
                            lstEnTeteProduit.Add(filtre.NomFrancais.ToUpper() + " AN");
                        }
                    }

                    // The Produits header row must equal the expected list exactly: same count,
                    // same order, same text.
                    if (!lstEnteteExcel.SequenceEqual(lstEnTeteProduit))
                    {
                        if (Langue.IsAnglais())
                            message = "Invalid format for worksheet named Produits";
                        else
                            message = "Format invalide pour le worksheet nommé Produits";

                        MessageBox.Show(message, "Attention");
                        return false;
                    }
                    //Verifie que avons un worksheet avec le nom Documents
                    workSheetsMaster = workbook.Worksheets.Where(w => w.Name == WORKSHEET_DOCUMENT);
                    // Documents is checked only after Master and Produits have both passed.
                    if (workSheetsMaster.Count() <= 0)
                    {
                        if (Langue.IsAnglais())
                            message = "Invalid format. The worksheet named Documents is missing.";
                        else
                            message = "Format invalide. Le worksheet nommé Documents est manquant.";
                        MessageBox.Show(message, "Attention");
                        return false;
                    }
                    else
                    {
                        Worksheet workSheetDocuments = workbook.Worksheets[WORKSHEET_DOCUMENT];
                        range = workSheetDocuments.GetUsedRange();

                        strHeader = string.Empty;
                        // Documents has no characteristic columns, so exactly 4 cells are read.
                        for (int i = 0; i < DOCUMENT_COLUMNCOUNT; i++)
                        {
                            if (!string.IsNullOrWhiteSpace(strHeader))
                                strHeader += ",";

                            strHeader += range[i].Value.TextValue;
                        }

                        if (string.IsNullOrWhiteSpace(strHeader))
                        {
                            if (Langue.IsAnglais())
                                message = "Invalid format. Missing column header for the worksheet named Documents.";
                            else
                                message = "Format invalide. Entête de colonne manquant pour le worksheet nommé Documents.";

                            MessageBox.Show(message, "Attention");
                            return false;
                        }

                        // Compares the split header directly with DOCUMENT_HEADER. A header row
                        // with fewer than 4 non-blank leading entries, or any text difference,
                        // fails here.
                        if (!strHeader.Split(',').SequenceEqual(DOCUMENT_HEADER))
                        {
                            if (Langue.IsAnglais())
                                message = "Invalid format for worksheet named Documents";
                            else
                                message = "Format invalide pour le worksheet nommé Documents";

                            MessageBox.Show(message, "Attention");
                            return false;
                        }
                        //Verifie que avons un worksheet avec le nom Produits complémentaires
                        workSheetsMaster = workbook.Worksheets.Where(w => w.Name == WORKSHEET_COMPLEMENTAIRE);
                        // Produits complémentaires is the last sheet checked.
                        if (workSheetsMaster.Count() <= 0)
                        {
                            if (Langue.IsAnglais())
                                message = "Invalid format. The worksheet named Produits complémentaires is missing.";
                            else
                                message = "Format invalide. Le worksheet nommé Produits complémentaires est manquant.";
                            MessageBox.Show(message, "Attention");
                            return false;
                        }
                        else
                        {
                            Worksheet workSheetComplementaires = workbook.Worksheets[WORKSHEET_COMPLEMENTAIRE];
                            range = workSheetComplementaires.GetUsedRange();

                            strHeader = string.Empty;
                            // Exactly 2 header cells are read for this sheet.
                            for (int i = 0; i < COMPLEMENTAIRE_COLUMNCOUNT; i++)
                            {
                                if (!string.IsNullOrWhiteSpace(strHeader))
                                    strHeader += ",";

                                strHeader += range[i].Value.TextValue;
                            }

                            if (string.IsNullOrWhiteSpace(strHeader))
                            {
                                if (Langue.IsAnglais())
                                    message = "Invalid format. Missing column header for the worksheet named Produits complémentaires.";
                                else
                                    message = "Format invalide. Entête de colonne manquant pour le worksheet nommé Produits complémentaires.";

                                MessageBox.Show(message, "Attention");
                                return false;
                            }

                            // Both header texts must match COMPLEMENTAIRE_HEADER exactly,
                            // including the long parenthesised second header.
                            if (!strHeader.Split(',').SequenceEqual(COMPLEMENTAIRE_HEADER))
                            {
                                if (Langue.IsAnglais())
                                    message = "Invalid format for worksheet named Produits complémentaires";
                                else
                                    message = "Format invalide pour le worksheet nommé Produits complémentaires";

                                MessageBox.Show(message, "Attention");
                                return false;
                            }
                        }
                    }
                }
            }

            // This point is reached only when all four sheets exist and every header row matched
            // its expected list.
            return true;
        }
    }
}
