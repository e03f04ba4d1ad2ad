/*
 * Imports a product workbook into the MySQL database in four passes, each over one worksheet. The
 * master sheet creates parent products with their options. The product sheet creates further
 * products, which may hang as variants under a parent and may be filled in from a supplier
 * catalogue. The documents sheet attaches URL documents to stocks, and the complementary sheet
 * links pairs of products. Every insert and lookup goes through one shared command on a connection
 * opened at the start and closed at the end. Reference lists are loaded once and searched in
 * memory for each row. Rows already listed in the per-sheet error lists are skipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using MySqlConnector;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmImporterProduitAvancer : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {

        #region Importation
        /// <summary>
        /// Runs the whole import on one connection. The order of the four sheet passes matters,
        /// because the later passes look up by number, in the database, products inserted by the
        /// earlier passes. Rows whose Excel row number appears in erreursWsMaster,
        /// erreursWsProduits, erreursWsDocuments or erreursWsProduitsComplementaires are skipped,
        /// so those lists must already hold the results of checking the same workbook.
        /// </summary>
        private void ImporterFichier(Workbook workbook)
        {
            // The Connexion owns the command used by every helper below; the using block disposes
            // it even if an insert throws part-way through the import.
            using (Connexion connexion = new Connexion(true))
            {
                // The connection is opened explicitly before any loader runs, because the list
                // loaders and every later insert take this command and expect it to be usable.
                connexion.MySqlCommande.Connection.Open();

                // This snapshot of existing products is never refreshed during the import, so
                // codes inserted by this run are tracked separately in lstCreer and lstNonCreer to
                // avoid inserting the same code twice.
                List<Entites.Produit> lstProduit = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetLstProduits(connexion.MySqlCommande);
                List<Entites.Categories> lstCategories = Entites.Singleton.GetInstance.GetDatabase2.GetCategorie.GetLstCategorie(connexion.MySqlCommande);
                List<Entites.Categories.SousCategorie> lstSousCategories = Entites.Singleton.GetInstance.GetDatabase2.GetCategorie.GetLstSousCategories(connexion.MySqlCommande);
                List<Entites.Mesure> lstMesure = Entites.Singleton.GetInstance.GetDatabase2.GetUniteVente.GetLstUniteVente(connexion.MySqlCommande);
                List<Entites.UAchat> lstUAchat = Entites.Singleton.GetInstance.GetDatabase2.GetUniteAchat.GetListeUniteAchat(connexion.MySqlCommande);
                // The current supplier is resolved from the trimmed supplier number typed in the
                // form; every stock inserted below is tied to it.
                Comptabilite.Fournisseur fournisseurEnCours = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.txtFournisseur.Text.Trim(), null, null, 0, null, null);
                // Sorted by English name because each characteristic reads two consecutive
                // spreadsheet columns in this order, so the workbook's characteristic columns must
                // follow the same alphabetical sequence.
                List<Entites.Parametre.CaracteristiqueFiltre> lstCaracteristiques = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetCaracteristiquesEtFiltres(null, null).OrderBy(f => f.NomAnglais).ToList();

                // Loads the catalogue configuration registered for the prosol supplier type; its
                // supplier id is compared with the current supplier to decide whether catalogue
                // enrichment applies at all.
                Comptabilite.Fournisseur.CatalogueFournisseur catalogueFournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(
                    string.Empty, Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.prosol, null, null);


                // Stays empty unless the catalogue dialog runs, so later sku lookups in it then
                // find nothing and no row is enriched.
                List<CatalalogueProduitFournisseur.CatalogueProduit.Datum> lstProduitRecuperer = new List<CatalalogueProduitFournisseur.CatalogueProduit.Datum>();
                // The catalogue is fetched only when a prosol configuration exists, it belongs to
                // the supplier chosen in the form, and the user ticked the retrieval box.
                if (catalogueFournisseur != null && catalogueFournisseur.IdFournisseur == fournisseurEnCours.IdFournisseur && this.chkRecupererCatalogueProsol.Checked == true)
                {
                    frmMiseAJour frmMiseAJour = new frmMiseAJour(catalogueFournisseur);
                    frmMiseAJour.ShowDialog();
                    // The products gathered by the modal update dialog become the source for
                    // filling blank fields on the product sheet, matched by sku.
                    lstProduitRecuperer = frmMiseAJour.ProduitsProsol;
                }

                // BeginInvoke posts the button change to the form's UI thread asynchronously, so
                // it works whichever thread runs this import; the label follows the current
                // language.
                this.BeginInvoke(new Action(() =>
                {
                    this.btnAnnuler.Visible = true;
                    this.btnAnnuler.Text = Langue.IsAnglais() ? "Cancel" : "Annuler";
                }));

                #region Worksheet Master

                // Codes created from the master sheet; consulted again by the product-sheet pass
                // so a code already created here is not created a second time there.
                List<string> lstCreer = new List<string>();
                Worksheet wsProduits = workbook.Worksheets[WORKSHEET_MASTER];
                // The used range gives the row count that bounds the loop; row 1 is taken as the
                // header row.
                CellRange usedRangeOwn = wsProduits.GetUsedRange();

                //Set progress bar maximum
                SetProgressBarMaximum(usedRangeOwn.RowCount - 1);
                // The progress maximum of RowCount - 1 equals the number of data rows visited, one
                // increment per row.
                SetProgressMsg(Langue.IsAnglais() ? "Importing of the Master worksheet" : "Importation du worksheet Master");

                // Rows 2 through RowCount inclusive are read; for RowCount = 10 that is rows 2 to
                // 10, nine rows, matching the progress maximum of 9.
                for (int i = 2; i < usedRangeOwn.RowCount + 1; i++)
                {

                    IncrementProgressBar();

                    // Rows flagged during checking are skipped entirely, including the product
                    // code, so nothing from a flagged row reaches the database.
                    Erreurs trouverVerification = erreursWsMaster.Find(f => f.LigneExcel == i);
                    if (trouverVerification != null)
                    {
                        continue;
                    }

                    string iRowIndex = i.ToString();
                    // Column G holds the product number that identifies the row; columns A to F
                    // hold the three option names in French and English pairs.
                    string code_produit = wsProduits["G" + iRowIndex].Value.ToString();
                    string option_1_fr = wsProduits["A" + iRowIndex].Value.ToString();
                    string option_1_an = wsProduits["B" + iRowIndex].Value.ToString();
                    string option_2_fr = wsProduits["C" + iRowIndex].Value.ToString();
                    string option_2_an = wsProduits["D" + iRowIndex].Value.ToString();
                    string option_3_fr = wsProduits["E" + iRowIndex].Value.ToString();
                    string option_3_an = wsProduits["F" + iRowIndex].Value.ToString();
                    string metaTitle = wsProduits["H" + iRowIndex].Value.ToString();
                    string metaKeyWords = wsProduits["I" + iRowIndex].Value.ToString();
                    string bullet01FR = wsProduits["J" + iRowIndex].Value.ToString();
                    string bullet01AN = wsProduits["K" + iRowIndex].Value.ToString();
                    string descriptionProduit = wsProduits["L" + iRowIndex].Value.ToString();
                    string um_excel = wsProduits["M" + iRowIndex].Value.ToString();
                    string categorie_excel = wsProduits["N" + iRowIndex].Value.ToString();
                    string souscategorie_excel = wsProduits["O" + iRowIndex].Value.ToString();
                    string bullet02FR = wsProduits["P" + iRowIndex].Value.ToString();
                    string bullet02AN = wsProduits["Q" + iRowIndex].Value.ToString();
                    string productName = wsProduits["R" + iRowIndex].Value.ToString();
                    string bullet03FR = wsProduits["S" + iRowIndex].Value.ToString();
                    string bullet03AN = wsProduits["T" + iRowIndex].Value.ToString();
                    string bullet04FR = wsProduits["U" + iRowIndex].Value.ToString();
                    string bullet04AN = wsProduits["V" + iRowIndex].Value.ToString();
                    string bullet05FR = wsProduits["W" + iRowIndex].Value.ToString();
                    string bullet05AN = wsProduits["X" + iRowIndex].Value.ToString();
                    string urlProduit = wsProduits["Y" + iRowIndex].Value.ToString();
                    string urlImage = wsProduits["Z" + iRowIndex].Value.ToString();
                    string shortDescription = wsProduits["AA" + iRowIndex].Value.ToString();
                    string infoSupplementaire = wsProduits["AB" + iRowIndex].Value.ToString();
                    string pic_01 = wsProduits["AC" + iRowIndex].Value.ToString();

                    // Unit codes are compared against the trimmed cell text; the unit found here
                    // supplies the product's default unit id in the insert below.
                    Entites.Mesure um = lstMesure.Find(f => f.Code == um_excel.Trim());
                    // A category matches on either its French or its English description, so the
                    // sheet may use either language.
                    Entites.Categories cat = lstCategories.Find(f => f.DescriptionFr == categorie_excel.Trim() || f.DescriptionAn == categorie_excel.Trim());
                    Entites.Categories.SousCategorie scat = null;
                    // The subcategory is searched only when the cell is non-blank, and it is
                    // compared untrimmed, unlike the category.
                    if (string.IsNullOrWhiteSpace(souscategorie_excel) == false)
                        scat = lstSousCategories.Find(f => f.DescriptionFr == souscategorie_excel || f.DescriptionAn == souscategorie_excel);
                    int? idSousCategories = null;

                    // Rows without a product number are ignored.
                    if (string.IsNullOrWhiteSpace(code_produit) == true)
                        continue;
                    // A code repeated lower in the same sheet is ignored after its first creation.
                    if (lstCreer.Contains(code_produit))
                        continue;

                    // Codes already present in the database before the import are not touched;
                    // this pass only creates new products.
                    Entites.Produit existProduit = lstProduit.Find(f => f.numero == code_produit);
                    if (existProduit != null)
                        continue;



                    if (scat != null) idSousCategories = scat.IdSousCategories;

                    // Creates the product row and returns its new id, which keys every insert that
                    // follows for this row. um.Id is read directly, so this path relies on the
                    // unit code having matched a loaded unit.
                    int idProduit = InsertProduit(connexion.MySqlCommande, code_produit, metaTitle, metaKeyWords, um.Id, cat, productName, Entites.Produit.ControleDeLaQuantite.aucun, decimal.Zero, decimal.Zero, 0, string.Empty);

                    //Insertion des produits en inventaires
                    int idStock = InsertStock(connexion.MySqlCommande, idProduit, cat, fournisseurEnCours, true, decimal.Zero, decimal.Zero);

                    //Insertion des informations des produits en ligne
                    InsertProduitEnLigne(connexion.MySqlCommande, idProduit, bullet01FR, bullet01AN, idSousCategories,
                        descriptionProduit, bullet02FR, bullet02AN, bullet03FR, bullet03AN,
                        bullet04FR, bullet04AN, bullet05FR, bullet05AN, urlProduit, urlImage, shortDescription, infoSupplementaire);

                    //Insertion des informations en lignes pour un stock
                    InsertStockEnLigne(connexion.MySqlCommande, idStock, cat);

                    //Insertion des images des produits
                    if (string.IsNullOrWhiteSpace(pic_01) == false)
                        InsertImage(connexion.MySqlCommande, idProduit, pic_01, 1);

                    //option 1
                    Entites.Produit.Option option1 = new Entites.Produit.Option(0, idProduit);
                    // Option 1 is always created for a master product, even when its names are
                    // blank, so each parent gets an option at order 1.
                    option1.Ordre = 1;
                    option1.NomFr = option_1_fr;
                    option1.NomAn = option_1_an;
                    option1.Insert(connexion.MySqlCommande);

                    // Options are numbered without gaps: with option 2 blank and option 3 filled,
                    // option 3 takes order 2 rather than 3.
                    int prochainOrdre = 2;

                    //option 2
                    if (string.IsNullOrWhiteSpace(option_2_fr) == false)
                    {
                        // Option 2 is created only when its French name is filled; the English
                        // name is copied as is, even if blank.
                        Entites.Produit.Option option2 = new Entites.Produit.Option(0, idProduit);
                        option2.Ordre = prochainOrdre;
                        option2.NomFr = option_2_fr;
                        option2.NomAn = option_2_an;
                        option2.Insert(connexion.MySqlCommande);

                        prochainOrdre++;
                    }

                    //option 3
                    if (string.IsNullOrWhiteSpace(option_3_fr) == false)
                    {
                        // Option 3 likewise depends only on its French name and takes whichever
                        // order is next.
                        Entites.Produit.Option option3 = new Entites.Produit.Option(0, idProduit);
                        option3.Ordre = prochainOrdre;
                        option3.NomFr = option_3_fr;
                        option3.NomAn = option_3_an;
                        option3.Insert(connexion.MySqlCommande);
                    }

                    //Caractéristiques
                    string colonneRowIndex = "$AD$1";
                    // Characteristic columns start at AD, which is zero-based column index 29;
                    // each characteristic then consumes two columns, French then English.
                    int colonneIndex = wsProduits.Cells[colonneRowIndex].ColumnIndex;

                    // Order counts only characteristics actually inserted, so saved orders run 1,
                    // 2, 3 without gaps even when some columns are empty.
                    int ordre = 1;
                    string couleur = string.Empty;
                    string style = string.Empty;
                    string collection = string.Empty;

                    // These summary values stay zero when the matching characteristic is absent or
                    // empty and are written to the product and stock after the loop.
                    decimal poids = decimal.Zero;
                    decimal epaisseur = decimal.Zero;
                    decimal nbreUniteEmballage = decimal.Zero;
                    decimal qteUniteEmballage = decimal.Zero;
                    decimal dimension1 = decimal.Zero;
                    decimal dimension2 = decimal.Zero;
                    decimal nbreBoitePalette = decimal.Zero;
                    // Weight unit defaults to pounds unless the weight text names KG, G or OZ.
                    Entites.Produit.MesurePoid mesurePoid = Entites.Produit.MesurePoid.lb;

                    // Walks every configured characteristic in sorted order, reading its column
                    // pair; with 5 characteristics the loop reads columns 29 through 38.
                    foreach (Entites.Parametre.CaracteristiqueFiltre caracteristique in lstCaracteristiques)
                    {
                        // Cells takes zero-based row indexes, so i - 1 addresses the same sheet
                        // row as the "G" + i references above.
                        string caracFr = wsProduits.Cells[i - 1, colonneIndex].Value.ToString();
                        colonneIndex++;
                        string caracAn = wsProduits.Cells[i - 1, colonneIndex].Value.ToString();
                        colonneIndex++;

                        // A characteristic with both language cells blank is skipped and does not
                        // use up an order number; its two columns were still consumed above.
                        if (string.IsNullOrWhiteSpace(caracFr) == true && string.IsNullOrWhiteSpace(caracAn) == true)
                            continue;

                        // Each filled characteristic is stored against the product with its
                        // trimmed French and English texts.
                        Entites.Produit.Caracteristique carac = new Entites.Produit.Caracteristique(idProduit, caracteristique.IdCaracteristiqueFiltre);
                        carac.NomFr = caracFr.Trim();
                        carac.NomAn = caracAn.Trim();
                        carac.Ordre = ordre;
                        carac.Insert(connexion.MySqlCommande);

                        // The descriptive fields take only the French cell, trimmed; the English
                        // cell is used for nothing except the dimension case.
                        if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.couleur)
                            couleur = caracFr.Trim();
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.style)
                            style = caracFr.Trim();
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.collection)
                            collection = caracFr.Trim();
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.poid)
                        {
                            (decimal number, string text) = SplitNumberAndText(caracFr.Trim());
                            // The numeric part of the weight text becomes the weight; the text
                            // part selects the unit in the switch below.
                            poids = number;
                            string abreviation = text;

                            // The text part is upper-cased before matching, so "kg", "Kg" and "KG"
                            // all select kilograms; any other text leaves the pounds default.
                            switch (abreviation.ToUpper())
                            {
                                case "KG":
                                    mesurePoid = Entites.Produit.MesurePoid.kg;
                                    break;
                                case "G":
                                    mesurePoid = Entites.Produit.MesurePoid.g;
                                    break;
                                case "OZ":
                                    mesurePoid = Entites.Produit.MesurePoid.oz;
                                    break;
                            }
                        }
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.epaisseur)
                        {
                            (decimal number, string text) = SplitNumberAndText(caracFr.Trim());
                            // For thickness and the packaging counts only the numeric part is
                            // kept; the unit text is discarded.
                            epaisseur = number;
                            string abreviation = text;
                        }
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.nbreUniteParEmballage)
                        {
                            (decimal number, string text) = SplitNumberAndText(caracFr.Trim());
                            nbreUniteEmballage = number;
                            string abreviation = text;
                        }
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.QteTotalParEmballage)
                        {
                            (decimal number, string text) = SplitNumberAndText(caracFr.Trim());
                            qteUniteEmballage = number;
                            string abreviation = text;
                        }
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.dimension)
                        {
                            (decimal number, string text) = SplitNumberAndText(caracFr.Trim());
                            // For dimensions the two columns are used as two numbers: the French
                            // cell gives the first dimension and the English cell the second.
                            dimension1 = number;
                            string abreviation = text;

                            (decimal dimen, string abrev) = SplitNumberAndText(caracAn.Trim());
                            dimension2 = dimen;
                            abreviation = abrev;
                        }
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.nbreBoiteParPalette)
                        {
                            (decimal number, string text) = SplitNumberAndText(caracFr.Trim());
                            nbreBoitePalette = number;
                            string abreviation = text;
                        }

                        // Reached only for inserted characteristics, so the next filled
                        // characteristic gets the next order.
                        ordre++;
                    }

                    // Writes the summary values gathered from the characteristics onto the
                    // product, then the packaging counts onto its stock.
                    UpdateInfoProduit(connexion.MySqlCommande, idProduit, couleur, style, collection, poids, mesurePoid, epaisseur, dimension1, dimension2);
                    UpdateInfoStock(connexion.MySqlCommande, idStock, nbreUniteEmballage, qteUniteEmballage, nbreBoitePalette);

                    // The code is recorded only after all of its inserts have run, so later rows
                    // and the next pass treat it as created.
                    lstCreer.Add(code_produit);
                }


                #endregion
                #region worksheet Produits
                // Codes created from the product sheet, used to skip repeats within this pass.
                List<string> lstNonCreer = new List<string>();
                // The product sheet is processed with the same row scheme as the master sheet:
                // header at row 1, data from row 2.
                Worksheet wsProduitsSolvaria = workbook.Worksheets[WORKSHEET_PRODUIT];
                usedRangeOwn = wsProduitsSolvaria.GetUsedRange();

                //Set progress bar maximum
                SetProgressBarMaximum(usedRangeOwn.RowCount - 1);
                SetProgressMsg(Langue.IsAnglais() ? "Importing of the Produits worksheet" : "Importation du worksheet Produits");

                // Same row range and progress bookkeeping as the master pass, reset for this
                // sheet.
                for (int i = 2; i < usedRangeOwn.RowCount + 1; i++)
                {

                    IncrementProgressBar();

                    Erreurs trouverVerification = erreursWsProduits.Find(f => f.LigneExcel == i);
                    if (trouverVerification != null)
                    {
                        continue;
                    }

                    string iRowIndex = i.ToString();
                    // Column H holds the product number here; column A optionally names the parent
                    // product whose options this row extends.
                    string code_produit = wsProduitsSolvaria["H" + iRowIndex].Value.ToString();
                    // A non-blank parent code marks the row as a variant. Its stock is flagged
                    // sold online only when chkVenduEnligne is checked and this cell is blank, and
                    // the parent's options receive sub-options for it.
                    string codeProduitParent = wsProduitsSolvaria["A" + iRowIndex].Value.ToString();
                    string option_1_fr = wsProduitsSolvaria["B" + iRowIndex].Value.ToString();
                    string option_1_an = wsProduitsSolvaria["C" + iRowIndex].Value.ToString();
                    string option_2_fr = wsProduitsSolvaria["D" + iRowIndex].Value.ToString();
                    string option_2_an = wsProduitsSolvaria["E" + iRowIndex].Value.ToString();
                    string option_3_fr = wsProduitsSolvaria["F" + iRowIndex].Value.ToString();
                    string option_3_an = wsProduitsSolvaria["G" + iRowIndex].Value.ToString();
                    string nomfr = wsProduitsSolvaria["I" + iRowIndex].Value.ToString();
                    string nman = wsProduitsSolvaria["J" + iRowIndex].Value.ToString();
                    string bullet01FR = wsProduitsSolvaria["K" + iRowIndex].Value.ToString();
                    string bullet01AN = wsProduitsSolvaria["L" + iRowIndex].Value.ToString();
                    string description = wsProduitsSolvaria["M" + iRowIndex].Value.ToString();
                    string um_excel = wsProduitsSolvaria["N" + iRowIndex].Value.ToString();
                    string cat_excel = wsProduitsSolvaria["O" + iRowIndex].Value.ToString();
                    string scat_excel = wsProduitsSolvaria["P" + iRowIndex].Value.ToString();
                    string bullet02FR = wsProduitsSolvaria["Q" + iRowIndex].Value.ToString();
                    string bullet02AN = wsProduitsSolvaria["R" + iRowIndex].Value.ToString();
                    string lbNbCa = wsProduitsSolvaria["S" + iRowIndex].Value.ToString();
                    string qteMinCommandeExcel = wsProduitsSolvaria["T" + iRowIndex].Value.ToString();
                    string prixDetailExcel = wsProduitsSolvaria["U" + iRowIndex].Value.ToString();
                    string roundValueExcel = wsProduitsSolvaria["V" + iRowIndex].Value.ToString();
                    string codeSkuPersonalise = wsProduitsSolvaria["W" + iRowIndex].Value.ToString();
                    string bullet03FR = wsProduitsSolvaria["X" + iRowIndex].Value.ToString();
                    string bullet03AN = wsProduitsSolvaria["Y" + iRowIndex].Value.ToString();
                    string bullet04FR = wsProduitsSolvaria["Z" + iRowIndex].Value.ToString();
                    string bullet04AN = wsProduitsSolvaria["AA" + iRowIndex].Value.ToString();
                    string bullet05FR = wsProduitsSolvaria["AB" + iRowIndex].Value.ToString();
                    string bullet05AN = wsProduitsSolvaria["AC" + iRowIndex].Value.ToString();
                    string urlProduit = wsProduitsSolvaria["AD" + iRowIndex].Value.ToString();
                    // Columns after AD are addressed through named column constants rather than
                    // letters.
                    string urlImage = wsProduitsSolvaria[PRODUITS_COL_BULLET_04_AN + iRowIndex].Value.ToString();
                    string shortDescription = wsProduitsSolvaria[PRODUITS_COL_BULLET_05_FR + iRowIndex].Value.ToString();
                    string infoSupplementaire = wsProduitsSolvaria[PRODUITS_COL_BULLET_05_AN + iRowIndex].Value.ToString();
                    string pic_01 = wsProduitsSolvaria[PRODUITS_COL_URL_IMAGE + iRowIndex].Value.ToString();
                    string pic_02 = wsProduitsSolvaria[PRODUITS_COL_URL_IMAGE_02 + iRowIndex].Value.ToString();
                    string pic_03 = wsProduitsSolvaria[PRODUITS_COL_URL_IMAGE_03 + iRowIndex].Value.ToString();
                    string pic_04 = wsProduitsSolvaria[PRODUITS_COL_URL_IMAGE_04 + iRowIndex].Value.ToString();
                    string pic_05 = wsProduitsSolvaria[PRODUITS_COL_URL_IMAGE_05 + iRowIndex].Value.ToString();
                    string controlleQte = wsProduitsSolvaria[PRODUITS_COL_CTRL_QTE_VENDUE + iRowIndex].Value.ToString();
                    string emballage = wsProduitsSolvaria[PRODUITS_COL_EMBALLAGE + iRowIndex].Value.ToString();
                    string nomAbrege = wsProduitsSolvaria[PRODUITS_COL_NOM_ABREGE + iRowIndex].Value.ToString();
                    string concept = wsProduitsSolvaria[PRODUITS_COL_CONCEPT_F + iRowIndex].Value.ToString();
                    string horProgramme = wsProduitsSolvaria[PRODUITS_COL_HORS_PROGRAMME + iRowIndex].Value.ToString();
                    string synchronisationMarchands = wsProduitsSolvaria[PRODUITS_COL_SYNCHRO_MARCHANDS + iRowIndex].Value.ToString();

                    // Here the unit is optional: when no unit matches, the default unit id stays 0
                    // and may be filled from the catalogue below.
                    Entites.Mesure um = lstMesure.Find(f => f.Code == um_excel.Trim());
                    int idMesureParDefault = 0;
                    if (um != null)
                        idMesureParDefault = um.Id;
                    // The category is matched as on the master sheet; its ModeDeReservation later
                    // decides whether the minimum order quantity is stored on the product
                    // (non-applicable mode stores zero) while the stock always receives it.
                    Entites.Categories cat = lstCategories.Find(f => f.DescriptionFr == cat_excel.Trim() || f.DescriptionAn == cat_excel.Trim());
                    Entites.Categories.SousCategorie scat = null;
                    if (string.IsNullOrWhiteSpace(scat_excel) == false)
                        scat = lstSousCategories.Find(f => f.DescriptionFr == scat_excel.Trim() || f.DescriptionAn == scat_excel.Trim());
                    int? idSousCategories = null;


                    // A row is skipped when its code is blank, was created by the master pass, was
                    // created earlier in this pass, or existed before the import.
                    if (string.IsNullOrWhiteSpace(code_produit) == true)
                        continue;
                    if (lstCreer.Contains(code_produit))
                        continue;
                    if (lstNonCreer.Contains(code_produit))
                        continue;

                    Entites.Produit existProduit = lstProduit.Find(f => f.numero == code_produit);
                    if (existProduit != null)
                        continue;

                    if (scat != null) idSousCategories = scat.IdSousCategories;
                    // A blank quantity-control cell becomes "N/A", which matches no case below and
                    // so keeps the default of no control.
                    if (string.IsNullOrWhiteSpace(controlleQte) == true)
                        controlleQte = "N/A".ToUpper();

                    //Champ supplémentaire bd
                    Entites.Produit.ControleDeLaQuantite controlDeLaQuantite = Entites.Produit.ControleDeLaQuantite.aucun;
                    // Matching is exact and case-sensitive on the upper-case labels, French or
                    // English; "À la boîte" in mixed case would fall back to no control.
                    switch (controlleQte)
                    {
                        case "À LA BOÎTE":
                        case "TO THE BOX":
                            controlDeLaQuantite = Entites.Produit.ControleDeLaQuantite.seVendALaBoite;
                            break;
                        case "EN MULTIPLE DE":
                        case "IN MULTIPLES OF":
                            controlDeLaQuantite = Entites.Produit.ControleDeLaQuantite.seVendEnMultipleDe;
                            break;
                    }

                    //Champ supplémentaire solvaria
                    decimal quantiteMinCommande = Methodes.champDecimal(qteMinCommandeExcel);
                    // The minimum order quantity, rounding value and retail price come from the
                    // cells through Methodes.champDecimal; the catalogue may replace the price and
                    // rounding value when they are zero or below.
                    decimal roundValue = Methodes.champDecimal(roundValueExcel);
                    // Held as nullable because the catalogue fallback may leave it unset;
                    // GetValueOrDefault turns that into 0 for the rounding value.
                    decimal? prixDeDetail = Methodes.champDecimal(prixDetailExcel);
                    int idEmballage = 0;


                    // The packaging name is matched against purchase units in either language,
                    // trimmed; with no match the packaging id stays 0.
                    if (string.IsNullOrWhiteSpace(emballage) == false)
                    {
                        UAchat unite = lstUAchat.Find(f => f.descriptionFr.Equals(emballage.Trim()) == true || f.descriptionAn.Equals(emballage.Trim()) == true);
                        if (unite != null) idEmballage = unite.id;
                    }

                    //Catalogue prosol
                    Entites.Produit.StatutSolvaria statutSolvaria = Entites.Produit.StatutSolvaria.nonApplicable;
                    // Stays null unless a catalogue product matches; the characteristic loop below
                    // uses it to fill blank cells.
                    CatalalogueProduitFournisseur.CatalogueProduit.Datum produitConcorde = null;

                    // The catalogue is consulted only when it belongs to the current supplier; if
                    // the dialog did not run, the list is empty and no match is found.
                    if (catalogueFournisseur != null && catalogueFournisseur.IdFournisseur == fournisseurEnCours.IdFournisseur)
                    {
                        // Catalogue products are matched when their sku equals the sheet's product
                        // number exactly.
                        produitConcorde = lstProduitRecuperer.Find(f => f.sku == code_produit);
                        if (produitConcorde != null)
                        {
                            // Catalogue values only fill blanks: the French and English names, the
                            // custom SKU from the barcode, and the manufacturer's French name;
                            // filled cells always win.
                            if (string.IsNullOrWhiteSpace(nomfr) && produitConcorde.name != null)
                                nomfr = produitConcorde.name.fr ?? string.Empty;
                            if (string.IsNullOrWhiteSpace(nman) && produitConcorde.name != null)
                                nman = produitConcorde.name.en ?? string.Empty;
                            if (string.IsNullOrWhiteSpace(codeSkuPersonalise))
                                codeSkuPersonalise = produitConcorde.barcode ?? string.Empty;
                            if (string.IsNullOrWhiteSpace(lbNbCa) && produitConcorde.product_manufacturer != null && produitConcorde.product_manufacturer.name != null)
                                lbNbCa = produitConcorde.product_manufacturer.name.fr ?? string.Empty;

                            // A discontinued catalogue product gets the discontinued status;
                            // otherwise the status stays non-applicable.
                            if (produitConcorde.discontinued == true)
                                statutSolvaria = Entites.Produit.StatutSolvaria.discontinue;

                            // Without a sheet unit, the catalogue's pricing unit, or "ea" when it
                            // has none, is mapped to a unit type and the first loaded unit of that
                            // type is used.
                            if (idMesureParDefault <= 0)
                            {
                                string umProsol = "ea";
                                if (produitConcorde.pricing_measure_unit != null)
                                    umProsol = Convert.ToString(produitConcorde.pricing_measure_unit);
                                Entites.Mesure.TypeUniteMesure mesure = CatalalogueProduitFournisseur.CatalogueProduit.Product.GetTypeParCodeUM(umProsol);

                                // If no loaded unit has that type, the whole row is skipped and
                                // nothing is inserted for it.
                                um = lstMesure.Find(f => f.TypeMesure == mesure);
                                if (um != null)
                                    idMesureParDefault = um.Id;
                                else
                                    continue;
                            }

                            // A price of zero or below is replaced by the catalogue's price per
                            // measure when present, else by its plain retail price; with neither,
                            // it stays as read.
                            if (prixDeDetail.HasValue == false || (prixDeDetail.HasValue == true && prixDeDetail.Value <= decimal.Zero))
                            {
                                if (produitConcorde.msrp_by_measure_decimal.HasValue == true)
                                    prixDeDetail = Convert.ToDecimal(produitConcorde.msrp_by_measure_decimal.Value);
                                else if (produitConcorde.msrp_decimal.HasValue == true)
                                    prixDeDetail = Convert.ToDecimal(produitConcorde.msrp_decimal.Value);
                            }

                            // A rounding value of zero or below takes the price; for example a
                            // price of 12.50 and an empty rounding cell give a rounding value of
                            // 12.50.
                            if (roundValue <= decimal.Zero)
                                roundValue = prixDeDetail.GetValueOrDefault();
                        }
                    }


                    //Insertion des produits en inventaires
                    int idProduit = InsertProduit(connexion.MySqlCommande, code_produit, nomfr, nman, idMesureParDefault, cat, lbNbCa, controlDeLaQuantite,
                        cat.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable ? quantiteMinCommande : decimal.Zero,
                        prixDeDetail,
                        idEmballage,
                        codeSkuPersonalise);

                    //Insertion des produits en inventaires
                    int idStock = InsertStock(connexion.MySqlCommande, idProduit, cat, fournisseurEnCours, chkVenduEnligne.Checked == true && string.IsNullOrWhiteSpace(codeProduitParent) == true, quantiteMinCommande, roundValue);

                    //Insertion des informations des produits en ligne
                    InsertProduitEnLigne(connexion.MySqlCommande, idProduit, bullet01FR, bullet01AN, idSousCategories, description, bullet02FR, bullet02AN, bullet03FR,
                        bullet03AN, bullet04FR, bullet04AN, bullet05FR, bullet05AN, urlProduit, urlImage, shortDescription, infoSupplementaire);
                    //Insertion des informations en lignes pour un stock
                    InsertStockEnLigne(connexion.MySqlCommande, idStock, cat);

                    //Insertion des images des produits
                    int positionImage = 1;
                    // Images get consecutive positions starting at 1 in the order pic_01 to
                    // pic_05, skipping blanks; with pic_01 and pic_03 filled they take positions 1
                    // and 2.
                    if (string.IsNullOrWhiteSpace(pic_01) == false)
                    {
                        InsertImage(connexion.MySqlCommande, idProduit, pic_01, positionImage);
                        positionImage++;
                    }

                    if (string.IsNullOrWhiteSpace(pic_02) == false)
                    {
                        InsertImage(connexion.MySqlCommande, idProduit, pic_02, positionImage);
                        positionImage++;
                    }

                    if (string.IsNullOrWhiteSpace(pic_03) == false)
                    {
                        InsertImage(connexion.MySqlCommande, idProduit, pic_03, positionImage);
                        positionImage++;
                    }

                    if (string.IsNullOrWhiteSpace(pic_04) == false)
                    {
                        InsertImage(connexion.MySqlCommande, idProduit, pic_04, positionImage);
                        positionImage++;
                    }

                    if (string.IsNullOrWhiteSpace(pic_05) == false)
                    {
                        InsertImage(connexion.MySqlCommande, idProduit, pic_05, positionImage);
                        positionImage++;
                    }

                    //nombre de configuration
                    int idOption1 = 0;
                    // These hold the sub-option ids created under the parent; they stay 0 when
                    // there is no parent or an option is not created, and they identify the
                    // combination below.
                    int idOption2 = 0;
                    int idOption3 = 0;

                    // The parent is looked up in the database rather than in lstProduit, so a
                    // parent inserted by the master pass of this same import is found.
                    Entites.Produit existParent = null;
                    if (string.IsNullOrWhiteSpace(codeProduitParent) == false)
                        existParent = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(connexion.MySqlCommande, codeProduitParent);
                    if (existParent != null)
                    {
                        //Ajout des options
                        List<Entites.Produit.Option> options = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetOptionsParProduit(connexion.MySqlCommande, existParent.id);
                        // The parent's options are picked by order 1, 2 and 3, matching the orders
                        // the master pass assigns.
                        Entites.Produit.Option option1Parent = options.Find(f => f.Ordre == 1);
                        Entites.Produit.Option option2Parent = options.Find(f => f.Ordre == 2);
                        Entites.Produit.Option option3Parent = options.Find(f => f.Ordre == 3);
                        //option 1
                        if (string.IsNullOrWhiteSpace(option_1_fr) == false && option1Parent != null)
                        {
                            // A sheet option value becomes a sub-option under the parent's option
                            // of the same position, but only when both the value and that parent
                            // option exist.
                            Entites.Produit.Option.SousOption sousoption1 = new Entites.Produit.Option.SousOption(0, option1Parent.IdOption);
                            // The sub-option's order is queried from the database for each row, so
                            // successive variants of one parent are appended after the existing
                            // sub-options.
                            sousoption1.Ordre = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProchainOrdreSousOption(connexion.MySqlCommande, option1Parent.IdOption);
                            sousoption1.NomFr = option_1_fr;
                            sousoption1.NomAn = option_1_an;
                            sousoption1.Insert(connexion.MySqlCommande);
                            // The id is read after Insert, which fills it in; it is needed for the
                            // combination and its characteristics.
                            idOption1 = sousoption1.IdSousOption;

                            // Links this variant product to the parent through the new sub-option;
                            // the position number 1, 2 or 3 tells which option it belongs to.
                            Methodes.CreerCombinaison(connexion.MySqlCommande, sousoption1, existParent.id, 1, idProduit);
                        }

                        //option 2
                        if (string.IsNullOrWhiteSpace(option_2_fr) == false && option2Parent != null)
                        {
                            Entites.Produit.Option.SousOption sousoption2 = new Entites.Produit.Option.SousOption(0, option2Parent.IdOption);
                            sousoption2.Ordre = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProchainOrdreSousOption(connexion.MySqlCommande, option2Parent.IdOption);
                            sousoption2.NomFr = option_2_fr;
                            sousoption2.NomAn = option_2_an;
                            sousoption2.Insert(connexion.MySqlCommande);
                            idOption2 = sousoption2.IdSousOption;

                            Methodes.CreerCombinaison(connexion.MySqlCommande, sousoption2, existParent.id, 2, idProduit);
                        }

                        //option 3
                        if (string.IsNullOrWhiteSpace(option_3_fr) == false && option3Parent != null)
                        {

                            Entites.Produit.Option.SousOption sousoption3 = new Entites.Produit.Option.SousOption(0, option3Parent.IdOption);
                            sousoption3.Ordre = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProchainOrdreSousOption(connexion.MySqlCommande, option3Parent.IdOption);
                            sousoption3.NomFr = option_3_fr;
                            sousoption3.NomAn = option_3_an;
                            sousoption3.Insert(connexion.MySqlCommande);
                            idOption3 = sousoption3.IdSousOption;


                            Methodes.CreerCombinaison(connexion.MySqlCommande, sousoption3, existParent.id, 3, idProduit);
                        }

                        // The variant's first picture is also attached to the parent's combination
                        // for this variant.
                        if (string.IsNullOrWhiteSpace(pic_01) == false)
                        {

                            // An image with the same picture already on the parent is reused;
                            // otherwise it is added to the parent at the parent's next free image
                            // position.
                            int newIdImage = GetIdImage(connexion.MySqlCommande, existParent.id, pic_01);
                            if (newIdImage <= 0)
                                newIdImage = InsertImage(connexion.MySqlCommande, existParent.id, pic_01, Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetOrdreProchainImage(connexion.MySqlCommande, existParent.id));

                            // The combination is identified by the three sub-option ids and the
                            // parent id, and the image is attached to it at position 1.
                            Entites.Produit.Option.Combinaison combi = new Entites.Produit.Option.Combinaison(idOption1, idOption2, idOption3, existParent.id);
                            combi.InsertImage(newIdImage, 1);
                        }

                    }

                    //Caractéristiques
                    string colonneRowIndex = "$AT$1";
                    // On the product sheet the characteristic column pairs start at AT, zero-based
                    // index 45, and follow the same sorted order as on the master sheet.
                    int colonneIndex = wsProduitsSolvaria.Cells[colonneRowIndex].ColumnIndex;

                    int ordre = 1;
                    string couleur01 = string.Empty;
                    string style01 = string.Empty;
                    string collection01 = string.Empty;

                    decimal poids01 = decimal.Zero;
                    decimal epaisseur01 = decimal.Zero;
                    decimal nbreUniteEmballage01 = decimal.Zero;
                    decimal qteUniteEmballage01 = decimal.Zero;
                    decimal dimension01 = decimal.Zero;
                    decimal dimension02 = decimal.Zero;
                    decimal nbreBoitePalette01 = decimal.Zero;
                    Entites.Produit.MesurePoid mesurePoid01 = Entites.Produit.MesurePoid.lb;

                    foreach (Entites.Parametre.CaracteristiqueFiltre caracteristique in lstCaracteristiques)
                    {
                        string caracFr = wsProduitsSolvaria.Cells[i - 1, colonneIndex].Value.ToString();
                        colonneIndex++;
                        string caracAn = wsProduitsSolvaria.Cells[i - 1, colonneIndex].Value.ToString();
                        colonneIndex++;

                        // Before the empty check, blank characteristic cells may be filled from
                        // the matched catalogue product, so a row with empty columns can still get
                        // these characteristics.
                        if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.couleur)
                        {
                            if (produitConcorde != null && string.IsNullOrWhiteSpace(caracFr) == true && produitConcorde.color != null)
                                caracFr = produitConcorde.color.fr ?? string.Empty;
                            if (produitConcorde != null && string.IsNullOrWhiteSpace(caracAn) == true && produitConcorde.color != null)
                                caracAn = produitConcorde.color.en ?? string.Empty;
                        }
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.nbreUniteParEmballage)
                        {
                            // The packaging count comes from the pricing measure only when the
                            // catalogue gives no pricing unit; the English cell gets the same
                            // value if it is blank.
                            if (produitConcorde != null && string.IsNullOrWhiteSpace(caracFr) == true && produitConcorde.pricing_measure_unit == null && produitConcorde.pricing_measure != null)
                            {
                                caracFr = Convert.ToString(produitConcorde.pricing_measure);
                                if (string.IsNullOrWhiteSpace(caracAn) == true)
                                    caracAn = Convert.ToString(produitConcorde.pricing_measure);
                            }
                        }
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.QteTotalParEmballage)
                        {
                            // When both measure and unit are present, the total quantity is built
                            // as measure, a space, then unit, for example "4 L".
                            if (produitConcorde != null && string.IsNullOrWhiteSpace(caracFr) == true && produitConcorde.pricing_measure_unit != null && produitConcorde.pricing_measure != null)
                            {
                                caracFr = Convert.ToString(produitConcorde.pricing_measure) + " " + Convert.ToString(produitConcorde.pricing_measure_unit);
                                if (string.IsNullOrWhiteSpace(caracAn) == true)
                                    caracAn = Convert.ToString(produitConcorde.pricing_measure) + " " + Convert.ToString(produitConcorde.pricing_measure_unit);
                            }
                        }
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.nbreBoiteParPalette)
                        {
                            // Boxes per pallet are taken from the catalogue quantity per skid when
                            // the French cell is blank.
                            if (produitConcorde != null && string.IsNullOrWhiteSpace(caracFr) == true && produitConcorde.qty_per_skid != null)
                            {
                                caracFr = Convert.ToString(produitConcorde.qty_per_skid);
                                if (string.IsNullOrWhiteSpace(caracAn) == true)
                                    caracAn = Convert.ToString(produitConcorde.qty_per_skid);
                            }
                        }

                        // Skipped only if both cells are still blank after the catalogue fill.
                        if (string.IsNullOrWhiteSpace(caracFr) == true && string.IsNullOrWhiteSpace(caracAn) == true)
                            continue;

                        Entites.Produit.Caracteristique carac = new Entites.Produit.Caracteristique(idProduit, caracteristique.IdCaracteristiqueFiltre);
                        carac.NomFr = caracFr.Trim();
                        carac.NomAn = caracAn.Trim();
                        carac.Ordre = ordre;
                        carac.Insert(connexion.MySqlCommande);

                        // A variant that received an option 1 sub-option also gets a copy of each
                        // characteristic on its combination, using the same texts and order.
                        if (idOption1 > 0)
                        {
                            Entites.Produit.Option.Combinaison.Caracteristique combiCarct = new Entites.Produit.Option.Combinaison.Caracteristique(idOption1, idOption2, idOption3, caracteristique.IdCaracteristiqueFiltre);
                            combiCarct.NomFr = caracFr.Trim();
                            combiCarct.NomAn = caracAn.Trim();
                            combiCarct.Ordre = ordre;
                            combiCarct.Insert(connexion.MySqlCommande);
                        }

                        // The summary fields are derived exactly as on the master sheet, from the
                        // French cell, after any catalogue fill.
                        if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.couleur)
                            couleur01 = caracFr.Trim();
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.style)
                            style01 = caracFr.Trim();
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.collection)
                            collection01 = caracFr.Trim();
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.poid)
                        {
                            (decimal number, string text) = SplitNumberAndText(caracFr.Trim());
                            poids01 = number;
                            string abreviation = text;

                            switch (abreviation.ToUpper())
                            {
                                case "KG":
                                    mesurePoid01 = Entites.Produit.MesurePoid.kg;
                                    break;
                                case "G":
                                    mesurePoid01 = Entites.Produit.MesurePoid.g;
                                    break;
                                case "OZ":
                                    mesurePoid01 = Entites.Produit.MesurePoid.oz;
                                    break;
                            }
                        }
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.epaisseur)
                        {
                            (decimal number, string text) = SplitNumberAndText(caracFr.Trim());
                            epaisseur01 = number;
                            string abreviation = text;
                        }
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.nbreUniteParEmballage)
                        {
                            (decimal number, string text) = SplitNumberAndText(caracFr.Trim());
                            nbreUniteEmballage01 = number;
                            string abreviation = text;
                        }
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.QteTotalParEmballage)
                        {
                            (decimal number, string text) = SplitNumberAndText(caracFr.Trim());
                            qteUniteEmballage01 = number;
                            string abreviation = text;
                        }
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.dimension)
                        {
                            (decimal number, string text) = SplitNumberAndText(caracFr.Trim());
                            dimension01 = number;
                            string abreviation = text;

                            (decimal dimen, string abrev) = SplitNumberAndText(caracAn.Trim());
                            dimension02 = dimen;
                            abreviation = abrev;
                        }
                        else if (caracteristique.CaracteristiqueDeRensatix == Entites.Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.nbreBoiteParPalette)
                        {
                            (decimal number, string text) = SplitNumberAndText(caracFr.Trim());
                            nbreBoitePalette01 = number;
                            string abreviation = text;
                        }

                        ordre++;
                    }

                    // Writes the summary values onto the product and its stock, as the master pass
                    // does.
                    UpdateInfoProduit(connexion.MySqlCommande, idProduit, couleur01, style01, collection01, poids01, mesurePoid01, epaisseur01, dimension01, dimension02);
                    UpdateInfoStock(connexion.MySqlCommande, idStock, nbreUniteEmballage01, qteUniteEmballage01, nbreBoitePalette01);

                    #region solvaria

                    // These flags are written with the product's extra record below and stay false
                    // unless their cell text matches exactly.
                    bool doNotSync = false;
                    bool isNouveaute = false;
                    bool horsProgramme = false;

                    // Only the exact texts "Ne pas synchroniser" and "OUI" switch the flags on;
                    // other spellings or case leave them false.
                    if (synchronisationMarchands == "Ne pas synchroniser")
                        doNotSync = true;
                    if (concept == "OUI")
                        isNouveaute = true;
                    if (horProgramme == "OUI")
                        horsProgramme = true;

                    // Adds the product's extra record with the online checkbox, the three flags,
                    // the short name and the catalogue status.
                    InsertProduitSolvaria(connexion.MySqlCommande, idProduit, chkVenduEnligne.Checked, doNotSync, nomAbrege, isNouveaute, horsProgramme, statutSolvaria);

                    #endregion

                    // Recorded at the end so later rows with the same code are skipped.
                    lstNonCreer.Add(code_produit);
                }
                #endregion
                #region worksheet documents

                // The documents sheet attaches URL documents to the stocks of existing products.
                Worksheet wsDocuments = workbook.Worksheets[WORKSHEET_DOCUMENT];
                usedRangeOwn = wsDocuments.GetUsedRange();

                //Set progress bar maximum
                SetProgressBarMaximum(usedRangeOwn.RowCount - 1);
                SetProgressMsg(Langue.IsAnglais() ? "Importing of the Documents worksheet" : "Importation du worksheet Documents");

                // Same row range and progress handling as the earlier passes.
                for (int i = 2; i < usedRangeOwn.RowCount + 1; i++)
                {

                    IncrementProgressBar();

                    Erreurs trouverVerification = erreursWsDocuments.Find(f => f.LigneExcel == i);
                    if (trouverVerification != null)
                    {
                        continue;
                    }

                    string iRowIndex = i.ToString();
                    // Column A names the product whose stock receives the document; blank rows are
                    // ignored.
                    string codeProduit = wsDocuments["A" + iRowIndex].Value.ToString();

                    if (string.IsNullOrWhiteSpace(codeProduit) == true)
                        continue;

                    string langue = wsDocuments["B" + iRowIndex].Value.ToString();
                    string typeDeDoc = wsDocuments["C" + iRowIndex].Value.ToString();
                    string urlDoc = wsDocuments["D" + iRowIndex].Value.ToString();

                    // The stock is looked up in the database, so stocks created by the earlier
                    // passes of this import are found.
                    Entites.Stock stockTrouverCodeProduit = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParCodeProduit(connexion.MySqlCommande, codeProduit);
                    // The language defaults to French and is switched to English only on the
                    // comparison below.
                    Entites.Parametre.Langue langueEnum = Entites.Parametre.Langue.francais;
                    if (langue == PRODUITS_COL_CTRL_QTE_VENDUE)
                        langueEnum = Entites.Parametre.Langue.anglais;

                    // The attachment is stamped with the current time and the signed-in user.
                    Entites.Stock.PieceJointe doc = new Entites.Stock.PieceJointe(0, stockTrouverCodeProduit.id, string.Empty, null, null, DateTime.Now, Auth.Usager.Id);
                    doc.Langue = langueEnum;
                    doc.TypeDeDocument = typeDeDoc;
                    doc.URL = urlDoc;
                    doc.TypePieceJointe = Entites.Stock.PieceJointe.Type.url;

                    // A document is inserted only if no document with the same URL already exists
                    // for it, so re-running the import does not duplicate it.
                    if (doc.ExistParUrl(connexion.MySqlCommande) == false)
                        doc.Insert(connexion.MySqlCommande);
                }
                #endregion
                #region Produits complémentaires
                // The complementary sheet links a product to a suggested add-on product.
                Worksheet worksheetProduitComplementaires = workbook.Worksheets[WORKSHEET_COMPLEMENTAIRE];
                usedRangeOwn = worksheetProduitComplementaires.GetUsedRange();

                //Set progress bar maximum
                SetProgressBarMaximum(usedRangeOwn.RowCount - 1);
                SetProgressMsg(Langue.IsAnglais() ? "Importing of the Produits complémentaires worksheet" : "Importation du worksheet Produits complémentaires");

                for (int i = 2; i < usedRangeOwn.RowCount + 1; i++)
                {

                    IncrementProgressBar();

                    Erreurs trouverVerification = erreursWsProduitsComplementaires.Find(f => f.LigneExcel == i);
                    if (trouverVerification != null)
                    {
                        continue;
                    }

                    string iRowIndex = i.ToString();
                    // Column A is the product shown and column B the product suggested with it;
                    // both must be filled for the row to be used.
                    string zipProduit = worksheetProduitComplementaires["A" + iRowIndex].Value.ToString();
                    string addProduit = worksheetProduitComplementaires["B" + iRowIndex].Value.ToString();

                    if (string.IsNullOrWhiteSpace(zipProduit) == true)
                        continue;
                    if (string.IsNullOrWhiteSpace(addProduit) == true)
                        continue;

                    // Both products are looked up in the database by number, so products created
                    // earlier in this import can be linked.
                    Entites.Produit existZip = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(connexion.MySqlCommande, zipProduit);
                    Entites.Produit existAdd = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(connexion.MySqlCommande, addProduit);

                    Entites.Produit.Suggere suggere = new Entites.Produit.Suggere(existZip.id, existAdd.id);
                    // The pair is inserted only when it does not exist yet, so repeated rows or a
                    // second import add no duplicates.
                    if (suggere.Exist(connexion.MySqlCommande) == false)
                        suggere.Insert(connexion.MySqlCommande);
                }
                #endregion



                // Closes the shared connection after all four passes.
                connexion.MySqlCommande.Connection.Close();
            }


        }

        #endregion

    }
}
