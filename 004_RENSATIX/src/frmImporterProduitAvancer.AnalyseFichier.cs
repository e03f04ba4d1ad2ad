/*
 * Checks the four worksheets of an Excel product-import workbook (Master, Produits, Documents and
 * complementary products) against reference data from the database, and shows the result on the
 * form. AnalyseDuFichier first loads products, categories, sub-categories, sale units and options
 * in memory. It then reads the sheets in a fixed order, because later sheets accept product codes
 * collected from earlier ones. Each sheet's problems go into its own error-list field, which the
 * analysis continuation later reads to fill labels, grids and tab icons. Both continuations change
 * controls through BeginInvoke, and progress is reported through SetProgressBarMaximum,
 * SetProgressMsg and IncrementProgressBar once per sheet and once per row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.Spreadsheet;
using DevExpress.Data;
using RENSATIX.Entites;
using DevExpress.Spreadsheet.Functions;
using System.Net.Http;
using ShopifySync;
using Newtonsoft.Json.Linq;

namespace RENSATIX
{
    public partial class frmImporterProduitAvancer : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Thread

        /// <summary>
        /// Attaches a continuation that runs whatever way the task ends. It reads the four error
        /// lists that AnalyseDuFichier replaces, so the task passed in must be the one running that
        /// method. Form updates go through BeginInvoke because the continuation may run off the UI
        /// thread.
        /// </summary>
        private void HandleTaskAnalyseFichier(Task task)
        {
            task.ContinueWith(tsk =>
            {
                // Only a fault counts as failure here; any other final status, cancellation
                // included, takes the success branch and shows the counts from the lists.
                if (task.Status == TaskStatus.Faulted)
                {
                    // On failure only the status label changes, to red text; the Oui/Non buttons,
                    // counters and grids are left untouched.
                    this.lblEtatProgress.BeginInvoke(new Action(() =>
                    {
                        this.lblEtatProgress.Text = Langue.IsAnglais() ? "Errors occured during analysis" : "Des erreurs sont survenues durant l'analyse";
                        this.lblEtatProgress.ForeColor = Color.Red;
                    }));
                }
                else
                {
                    // The Oui/Non buttons and the prompt are shown whether or not errors exist;
                    // only lblMsgErreursIgnores and the export button depend on the error count.
                    this.BeginInvoke(new Action(() =>
                    {
                        //Active les boutons Oui / Non pour autoriser l'import du fichier et affiche le message pour demander de procéder
                        this.btnOui.Visible = true;
                        this.btnNon.Visible = true;
                        lblMsgDesirezVousProceder.Visible = true;

                        // The total adds the four sheets, for example 3 Master, 0 Produits, 2
                        // Documents and 1 complementary error give "Analysis completed - 6
                        // errors".
                        int nbreErreursTotal = erreursWsMaster.Count + erreursWsProduits.Count + erreursWsDocuments.Count + erreursWsProduitsComplementaires.Count;

                        if (nbreErreursTotal > 0)
                        {
                            this.lblEtatProgress.Text = Langue.IsAnglais() ? "Analysis completed - " + nbreErreursTotal.ToString() + " errors" : "Analyse terminée - " + nbreErreursTotal.ToString() + " erreurs";
                            lblMsgErreursIgnores.Visible = true;
                            this.btnExporterErreurs.Visible = true;
                        }
                        else
                            this.lblEtatProgress.Text = Langue.IsAnglais() ? "Analysis completed" : "Analyse terminée";

                        // Every tab gets its own counter, including tabs with 0 errors.
                        lblNbreErreurWsMaster.Text = (Langue.IsAnglais() ? "Number of errors : " : "Nombre d'erreurs : ") + erreursWsMaster.Count.ToString();
                        lblNbreErreursWsProduits.Text = (Langue.IsAnglais() ? "Number of errors : " : "Nombre d'erreurs : ") + erreursWsProduits.Count.ToString();
                        lblNbreErreursWsDocuments.Text = (Langue.IsAnglais() ? "Number of errors : " : "Nombre d'erreurs : ") + erreursWsDocuments.Count.ToString();
                        lblNbreErreursWsComplementaires.Text = (Langue.IsAnglais() ? "Number of errors : " : "Nombre d'erreurs : ") + erreursWsProduitsComplementaires.Count.ToString();

                        if (erreursWsMaster.Count > 0)
                        {
                            // Rows.Add with a count appends that many blank rows, one per error;
                            // no cell values are written here. ClearSelection leaves no row
                            // highlighted, and the tab gets the exclamation icon.
                            this.dgvErreursWsMaster.Rows.Add(erreursWsMaster.Count);
                            this.dgvErreursWsMaster.ClearSelection();
                            this.tabWsMaster.Image = Properties.Resources.exclamationico.ToBitmap();
                        }
                        if (erreursWsProduits.Count > 0)
                        {
                            this.dgvErreursWsProduits.Rows.Add(erreursWsProduits.Count);
                            this.dgvErreursWsProduits.ClearSelection();
                            this.tabWsProduits.Image = Properties.Resources.exclamationico.ToBitmap();
                        }
                        if (erreursWsDocuments.Count > 0)
                        {
                            this.dgvErreursWsDocuments.Rows.Add(erreursWsDocuments.Count);
                            this.dgvErreursWsDocuments.ClearSelection();
                            this.tabWsDocuments.Image = Properties.Resources.exclamationico.ToBitmap();
                        }
                        if (erreursWsProduitsComplementaires.Count > 0)
                        {
                            this.dgvErreursWsComplementaire.Rows.Add(erreursWsProduitsComplementaires.Count);
                            this.dgvErreursWsComplementaire.ClearSelection();
                            this.tabWsProduitsComplementaires.Image = Properties.Resources.exclamationico.ToBitmap();
                        }
                    }));
                }
            });
        }

        /// <summary>
        /// Same continuation pattern for the import task: on success the confirmation controls are
        /// hidden and btnTerminer is shown; on fault only the status label turns red.
        /// </summary>
        private void HandleTaskImporterFichier(Task task)
        {
            task.ContinueWith(tsk =>
            {
                // As in the analysis continuation, a cancelled task is handled as success.
                if (task.Status == TaskStatus.Faulted)
                {
                    this.lblEtatProgress.BeginInvoke(new Action(() =>
                    {
                        this.lblEtatProgress.Text = Langue.IsAnglais() ? "Errors occured while importing products" : "Des erreurs sont survenues durant l'importation";
                        this.lblEtatProgress.ForeColor = Color.Red;
                    }));
                }
                else
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        this.btnOui.Visible = false;
                        this.btnNon.Visible = false;
                        lblMsgDesirezVousProceder.Visible = false;
                        lblMsgErreursIgnores.Visible = false;

                        //Remet le bouton Terminer
                        this.btnTerminer.Visible = true;

                        this.lblEtatProgress.Text = Langue.IsAnglais() ? "Import completed" : "Importation terminée";
                    }));
                }
            });
        }

        #endregion

        /// <summary>
        /// Reads each sheet from row 2, treating row 1 as a header, and checks every non-blank row
        /// against the in-memory reference lists. It replaces the four error-list fields with new
        /// lists, so results from a previous run are dropped. Nothing is written to the database
        /// here.
        /// </summary>
        private void AnalyseDuFichier(Workbook workbook)
        {
            List<Entites.Produit> lstProduits;
            List<Entites.Categories> lstCategories;
            List<Entites.Categories.SousCategorie> lstSousCategories;
            List<Entites.Mesure> lstUniteVente;
            List<Entites.Produit.Option> lstOptions;

            // When true, the Produits sheet accepts rows with no product name and rows with no
            // unit; every other check stays the same.
            bool isDestockage = false;

            // All reference lists are loaded once before any row is read and then searched in
            // memory for each row, so the connection is closed before the sheets are processed.
            using (Connexion cnx = new Connexion(true))
            {
                cnx.MySqlCommande.Connection.Open();
                lstProduits = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetLstProduits(cnx.MySqlCommande); //Contient tous les produits
                lstCategories = Entites.Singleton.GetInstance.GetDatabase2.GetCategorie.GetLstCategorie(cnx.MySqlCommande);
                lstSousCategories = Entites.Singleton.GetInstance.GetDatabase2.GetCategorie.GetLstSousCategories(cnx.MySqlCommande);
                lstUniteVente = Entites.Singleton.GetInstance.GetDatabase2.GetUniteVente.GetLstUniteVente(cnx.MySqlCommande);
                lstOptions = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetLstOptions(cnx.MySqlCommande);

                // The supplier is looked up by the number typed in txtFournisseur. If a catalogue
                // configuration of type prosol exists and belongs to that supplier, the file is
                // treated as destockage.
                Comptabilite.Fournisseur fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
                Comptabilite.Fournisseur.CatalogueFournisseur catalogueFournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(string.Empty, Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.prosol);

                if (catalogueFournisseur != null && fournisseur.IdFournisseur == catalogueFournisseur.IdFournisseur)
                    isDestockage = true;

                cnx.MySqlCommande.Connection.Close();
            }

            // The call is asynchronous, so the analysis continues without waiting for the label
            // and progress bar to appear.
            this.BeginInvoke(new Action(() =>
            {
                this.Cursor = Cursors.Default;
                this.lblEtatProgress.Text = Langue.IsAnglais() ? "Content Excel file analysis" : "Analyse du contenu du fichier excel";
                this.progressBar1.Visible = true;
                this.lblEtatProgress.Visible = true;
            }));

            //Liste contenant tous les produits masters à importer, afin de s'en servir pour l'analyse de la feuille Produits
            //Evite de checker dans la bd le code master entré dans la feuille de produit si ce dernier vient juste etre importé
            List<string> lstMasterImporte = new List<string>();
            // Keyed by master code. The value holds the option code from A and the option names
            // from C and E, which the Produits sheet uses to check its sub-option columns. When a
            // code appears twice, the first row's values are kept.
            Dictionary<string, string[]> dictOptionsMaster = new Dictionary<string, string[]>();

            //=======================
            //ANALYSE FEUILLE MASTER
            //=======================
            Worksheet wsMaster = workbook.Worksheets[WORKSHEET_MASTER];
            // The progress maximum is the used row count minus the header. For example, a used
            // range of 11 rows reads rows 2 to 11 and sets a maximum of 10, with one increment per
            // row. The loop bound i < RowCount + 1 makes the last used row inclusive.
            CellRange cellsDataMaster = wsMaster.GetUsedRange();
            SetProgressBarMaximum(cellsDataMaster.RowCount - 1);
            SetProgressMsg(Langue.IsAnglais() ? "Analysis of the Master worksheet" : "Analyse du worksheet Master");

            erreursWsMaster = new List<Erreurs>();

            for (int i = 2; i < cellsDataMaster.RowCount + 1; i++)
            {
                IncrementProgressBar();
                string ligne = i.ToString();
                string codeOption1 = wsMaster["A" + ligne].Value.ToString();
                string nomOption1 = wsMaster["C" + ligne].Value.ToString();
                string nomOption2 = wsMaster["E" + ligne].Value.ToString();
                string codeProduit = wsMaster["G" + ligne].Value.ToString();
                string nomProduit = wsMaster["H" + ligne].Value.ToString();
                string um_excel = wsMaster["M" + ligne].Value.ToString();
                string categorie_excel = wsMaster["N" + ligne].Value.ToString();
                string souscategorie_excel = wsMaster["O" + ligne].Value.ToString();
                string templateShopify = wsMaster["L" + ligne].Value.ToString();

                string htmlFr = wsMaster["R" + ligne].Value.ToString();
                string htmlAn = wsMaster["P" + ligne].Value.ToString();
                string tags = wsMaster["Q" + ligne].Value.ToString();

                //Vérifie que le code produit soit bien rempli, si le nom est également rempli
                if (string.IsNullOrWhiteSpace(codeProduit) && !string.IsNullOrWhiteSpace(nomProduit))
                {
                    // A row with a name but no code is reported and not skipped, so the checks
                    // below still run with an empty code and can add more errors for that row. A
                    // row with neither code nor name counts as blank and is skipped.
                    erreursWsMaster.Add(new Erreurs(i, codeProduit, nomProduit, "G", string.Empty, Erreurs.TypeErreur.codeProduitManquant, 0));
                }
                else if (string.IsNullOrWhiteSpace(codeProduit))
                {
                    continue;
                }
                else
                {
                    //Liste listant les produits à importer pour en vérifier la présence dans la feuille produit
                    lstMasterImporte.Add(codeProduit);
                    //Dictionnaire listant les options pour chaque produit master, utilisé ensuite pour vérifier la colonne sous-option sur la feuille produit
                    if (!dictOptionsMaster.ContainsKey(codeProduit))
                        dictOptionsMaster.Add(codeProduit, new string[] { codeOption1, nomOption1, nomOption2 });
                }

                // The product code may hold at most 40 characters; a 41-character code gives one
                // maximumCaracteresExceder error whose last argument is 40, the limit.
                if (codeProduit.Length > 40)
                {
                    erreursWsMaster.Add(new Erreurs(i, codeProduit, nomProduit, "G", codeProduit, Erreurs.TypeErreur.maximumCaracteresExceder, 40));
                }


                //Vérifie que le nom produit soit bien rempli
                if (string.IsNullOrWhiteSpace(nomProduit))
                {
                    erreursWsMaster.Add(new Erreurs(i, codeProduit, string.Empty, "H", string.Empty, Erreurs.TypeErreur.nomProduitManquant, 0));
                }
                //Vérifie que l'unité de vente soit bien remplie
                if (string.IsNullOrWhiteSpace(um_excel))
                {
                    erreursWsMaster.Add(new Erreurs(i, codeProduit, nomProduit, "M", string.Empty, Erreurs.TypeErreur.umManquant, 0));
                }
                //Vérifie que la catégorie soit remplie 
                if (string.IsNullOrWhiteSpace(categorie_excel))
                {
                    erreursWsMaster.Add(new Erreurs(i, codeProduit, nomProduit, "N", string.Empty, Erreurs.TypeErreur.categorieManquant, 0));
                }

                // The values from R, P and Q are optional, but each one that is filled may hold at
                // most 245 characters.
                if (!string.IsNullOrWhiteSpace(htmlFr) && htmlFr.Length > 245)
                    erreursWsMaster.Add(new Erreurs(i, codeProduit, nomProduit, "R", htmlFr, Erreurs.TypeErreur.maximumCaracteresExceder, 245));
                if (!string.IsNullOrWhiteSpace(htmlAn) && htmlAn.Length > 245)
                    erreursWsMaster.Add(new Erreurs(i, codeProduit, nomProduit, "P", htmlAn, Erreurs.TypeErreur.maximumCaracteresExceder, 245));
                if (!string.IsNullOrWhiteSpace(tags) && tags.Length > 245)
                    erreursWsMaster.Add(new Erreurs(i, codeProduit, nomProduit, "Q", tags, Erreurs.TypeErreur.maximumCaracteresExceder, 245));
                // Every Master row must give an option code in column A.
                if (string.IsNullOrWhiteSpace(codeOption1))
                {
                    erreursWsMaster.Add(new Erreurs(i, codeProduit, nomProduit, "A", string.Empty, Erreurs.TypeErreur.optionManquant, 0));
                }

                // Unit and category are matched by code with case ignored. These lookups also run
                // when the cell is empty. An empty cell therefore adds an invalid-value error next
                // to the missing-value one, unless some reference code is itself empty.
                Mesure unitevente = lstUniteVente.Find(u => u.Code.ToUpper() == um_excel.ToUpper());
                if (unitevente == null)
                    erreursWsMaster.Add(new Erreurs(i, codeProduit, nomProduit, "M", um_excel, Erreurs.TypeErreur.umInvalide, 0));

                Categories categorie = lstCategories.Find(c => c.Code.ToUpper() == categorie_excel.ToUpper());
                if (categorie == null)
                    erreursWsMaster.Add(new Erreurs(i, codeProduit, nomProduit, "N", categorie_excel, Erreurs.TypeErreur.categorieInvalide, 0));

                if (categorie != null)
                {
                    Categories.SousCategorie sousCategorie = null;
                    if (!string.IsNullOrWhiteSpace(souscategorie_excel))
                    {
                        // The sub-category is optional and is checked only when the category
                        // resolved. When given, it must belong to that category and equal its
                        // French or English description, case ignored.
                        sousCategorie = lstSousCategories.Find(c => c.IdCategories == categorie.IdCategorie && (c.DescriptionFr.ToUpper() == souscategorie_excel.ToUpper() || c.DescriptionAn.ToUpper() == souscategorie_excel.ToUpper()));

                        if (sousCategorie == null)
                            erreursWsMaster.Add(new Erreurs(i, codeProduit, nomProduit, "O", souscategorie_excel, Erreurs.TypeErreur.souscategorieInvalide, 0));
                    }
                }

                // The template is optional; when filled, its lower-cased value must appear in
                // TEMPLATE_SHOPIFY.
                if (!string.IsNullOrWhiteSpace(templateShopify) && !TEMPLATE_SHOPIFY.Contains(templateShopify.ToLower()))
                {
                    erreursWsMaster.Add(new Erreurs(i, codeProduit, nomProduit, "L", templateShopify, Erreurs.TypeErreur.templateShopifyInvalide, 0));
                }
            }

            //=========================
            //ANALYSE FEUILLE PRODUITS
            //=========================
            //Liste contenant tous les produits à importer en fonction de la colonne Produit (option + sous-option)
            //Permet de vérifier par la suite si le code produit sur la feuille Documents est bien dans cette liste ou dans la liste des produits existants
            List<string> listeCodeProduit = new List<string>();
            // The same range variable is reused for each sheet's used range.
            Worksheet wsProduit = workbook.Worksheets[WORKSHEET_PRODUIT];
            cellsDataMaster = wsProduit.GetUsedRange();
            SetProgressBarMaximum(cellsDataMaster.RowCount - 1);
            SetProgressMsg(Langue.IsAnglais() ? "Analysis of the Produits worksheet" : "Analyse du worksheet Produits");

            erreursWsProduits = new List<Erreurs>();
            // Uses the same row scheme as Master: rows 2 through the used row count, with one
            // progress step per row.
            for (int i = 2; i < cellsDataMaster.RowCount + 1; i++)
            {
                IncrementProgressBar();
                string ligne = i.ToString();
                string code_master = wsProduit["A" + ligne].Value.ToString();
                string code_sousoption = wsProduit["B" + ligne].Value.ToString();
                string nom_sousoption1 = wsProduit["D" + ligne].Value.ToString();
                string nom_sousoption2 = wsProduit["F" + ligne].Value.ToString();
                string code_produit = wsProduit["H" + ligne].Value.ToString();
                string nom_produit = wsProduit["I" + ligne].Value.ToString();
                string um_excel = wsProduit["N" + ligne].Value.ToString();
                string categorie_excel = wsProduit["O" + ligne].Value.ToString();
                string souscategorie_excel = wsProduit["P" + ligne].Value.ToString();
                string templateShopify = wsProduit["M" + ligne].Value.ToString();

                string htmlFr = wsProduit["S" + ligne].Value.ToString();
                string htmlAn = wsProduit["Q" + ligne].Value.ToString();
                string tags = wsProduit["R" + ligne].Value.ToString();

                // Uses the same blank-row rule as Master. Codes from column H are collected in
                // listeCodeProduit, which the Documents and complementary sheets later treat as
                // known products.
                if (string.IsNullOrWhiteSpace(code_produit) && !string.IsNullOrWhiteSpace(nom_produit))
                {
                    erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "H", string.Empty, Erreurs.TypeErreur.codeProduitManquant, 0));
                }
                else if (string.IsNullOrWhiteSpace(code_produit))
                {
                    continue;
                }
                else
                {
                    listeCodeProduit.Add(code_produit);
                }

                // Both the master code in A and the product code in H are limited to 40
                // characters.
                if (code_master.Length > 40)
                    erreursWsProduits.Add(new Erreurs(i, code_master, nom_produit, "A", code_master, Erreurs.TypeErreur.maximumCaracteresExceder, 40));
                if (code_produit.Length > 40)
                    erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "H", code_produit, Erreurs.TypeErreur.maximumCaracteresExceder, 40));

                // In destockage mode a missing product name is accepted.
                if (string.IsNullOrWhiteSpace(nom_produit) && !isDestockage)
                {
                    erreursWsProduits.Add(new Erreurs(i, code_produit, string.Empty, "I", string.Empty, Erreurs.TypeErreur.nomProduitManquant, 0));
                }

                if (!string.IsNullOrWhiteSpace(htmlFr) && htmlFr.Length > 245)
                    erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "S", htmlFr, Erreurs.TypeErreur.maximumCaracteresExceder, 245));
                if (!string.IsNullOrWhiteSpace(htmlAn) && htmlAn.Length > 245)
                    erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "Q", htmlAn, Erreurs.TypeErreur.maximumCaracteresExceder, 245));
                if (!string.IsNullOrWhiteSpace(tags) && tags.Length > 245)
                    erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "R", tags, Erreurs.TypeErreur.maximumCaracteresExceder, 245));

                // A row that names a master in A must give a sub-option code in B. Rows with an
                // empty A skip this check.
                if (!string.IsNullOrWhiteSpace(code_master) && string.IsNullOrWhiteSpace(code_sousoption))
                {
                    erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "B", string.Empty, Erreurs.TypeErreur.sousOptionManquant, 0));
                }


                // A missing unit is an error unless in destockage mode. A filled unit must match a
                // known code, case ignored, in every mode.
                if (string.IsNullOrWhiteSpace(um_excel) && !isDestockage)
                {
                    erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "N", string.Empty, Erreurs.TypeErreur.umManquant, 0));
                }
                else if (!string.IsNullOrWhiteSpace(um_excel))
                {
                    Mesure uniteMesure = lstUniteVente.Find(u => u.Code.ToUpper() == um_excel.ToUpper());
                    if (uniteMesure == null)
                        erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "N", um_excel, Erreurs.TypeErreur.umInvalide, 0));
                }

                // The category is required in every mode, destockage included. The lookup runs
                // only when the cell is filled, so an empty cell gives exactly one category error
                // here.
                if (string.IsNullOrWhiteSpace(categorie_excel))
                {
                    erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "O", string.Empty, Erreurs.TypeErreur.categorieManquant, 0));
                }
                else
                {
                    Categories categorie = lstCategories.Find(c => c.Code.ToUpper() == categorie_excel.ToUpper());
                    if (categorie == null)
                        erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "O", categorie_excel, Erreurs.TypeErreur.categorieInvalide, 0));

                    if (categorie != null)
                    {
                        Categories.SousCategorie sousCategorie = null;
                        if (!string.IsNullOrWhiteSpace(souscategorie_excel))
                        {
                            sousCategorie = lstSousCategories.Find(c => c.IdCategories == categorie.IdCategorie && (c.DescriptionFr.ToUpper() == souscategorie_excel.ToUpper() || c.DescriptionAn.ToUpper() == souscategorie_excel.ToUpper()));

                            if (sousCategorie == null)
                                erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "P", souscategorie_excel, Erreurs.TypeErreur.souscategorieInvalide, 0));
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(templateShopify) && !TEMPLATE_SHOPIFY.Contains(templateShopify.ToLower()))
                {
                    erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "M", templateShopify, Erreurs.TypeErreur.templateShopifyInvalide, 0));
                }

                // The master code falls into one of three cases. If it is neither in the database
                // (case ignored) nor among this file's masters (exact text), masterIntrouvable is
                // reported. If it is among this file's masters, the sub-option names are compared
                // with that Master row, and this case wins when the code is in both places.
                // Otherwise it is in the database, and they are compared with the stored options.
                if (!string.IsNullOrWhiteSpace(code_master) && !lstProduits.Exists(p => p.numero.ToUpper() == code_master.ToUpper()) && !lstMasterImporte.Contains(code_master)) //Vérifie que le code master soit bien dans la liste des codes produit
                {
                    erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "A", code_master, Erreurs.TypeErreur.masterIntrouvable, 0));
                }
                else if (!string.IsNullOrWhiteSpace(code_master) && lstMasterImporte.Contains(code_master))
                {
                    //Vérifie que le code master se trouve dans la feuille Master, et si oui vérifie si les sous options sont cohérentes
                    string[] valeurs = dictOptionsMaster[code_master];

                    // The dictionary entry always exists here, because every code added to
                    // lstMasterImporte also became a key. A name in D is required when the Master
                    // row has a name in C and forbidden when C is empty; F is checked against E
                    // the same way. For example, a Master row with C filled and E empty needs D
                    // filled and F empty, and a value in F gives sousOptionEnTrop.
                    if (string.IsNullOrWhiteSpace(nom_sousoption1) && !string.IsNullOrWhiteSpace(valeurs[1]))
                        erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "D", string.Empty, Erreurs.TypeErreur.sousOptionManquant, 0));
                    else if (!string.IsNullOrWhiteSpace(nom_sousoption1) && string.IsNullOrWhiteSpace(valeurs[1]))
                        erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "D", nom_sousoption1, Erreurs.TypeErreur.sousOptionEnTrop, 0));

                    if (string.IsNullOrWhiteSpace(nom_sousoption2) && !string.IsNullOrWhiteSpace(valeurs[2]))
                        erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "F", string.Empty, Erreurs.TypeErreur.sousOptionManquant, 0));
                    else if (!string.IsNullOrWhiteSpace(nom_sousoption2) && string.IsNullOrWhiteSpace(valeurs[2]))
                        erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "F", nom_sousoption2, Erreurs.TypeErreur.sousOptionEnTrop, 0));
                }
                else if (!string.IsNullOrWhiteSpace(code_master) && lstProduits.Exists(p => p.numero.ToUpper() == code_master.ToUpper())) //Le code master se trouve dans la base
                {
                    // This cannot return null, because the Exists test above used the same
                    // case-ignoring predicate.
                    Entites.Produit master = lstProduits.Find(p => p.numero.ToUpper() == code_master.ToUpper());

                    // The stored master's options are filtered by its product id. The option with
                    // Ordre 2 is compared with column D and the one with Ordre 3 with column F,
                    // using the same required/forbidden rule as for masters from the sheet.
                    List<Entites.Produit.Option> opt = lstOptions.FindAll(o => o.IdProduit == master.id);
                    Entites.Produit.Option option1 = opt.Find(o => o.Ordre == 2);
                    Entites.Produit.Option option2 = opt.Find(o => o.Ordre == 3);

                    if (string.IsNullOrWhiteSpace(nom_sousoption1) && option1 != null)
                        erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "D", string.Empty, Erreurs.TypeErreur.sousOptionManquant, 0));
                    else if (!string.IsNullOrWhiteSpace(nom_sousoption1) && option1 == null)
                        erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "D", nom_sousoption1, Erreurs.TypeErreur.sousOptionEnTrop, 0));

                    if (string.IsNullOrWhiteSpace(nom_sousoption2) && option2 != null)
                        erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "F", string.Empty, Erreurs.TypeErreur.sousOptionManquant, 0));
                    else if (!string.IsNullOrWhiteSpace(nom_sousoption2) && option2 == null)
                        erreursWsProduits.Add(new Erreurs(i, code_produit, nom_produit, "F", nom_sousoption2, Erreurs.TypeErreur.sousOptionEnTrop, 0));
                }
            }

            //==========================
            //ANALYSE FEUILLE DOCUMENTS
            //==========================
            Worksheet wsDocuments = workbook.Worksheets[WORKSHEET_DOCUMENT];
            // On the Documents sheet, column A holds the product code and D the document URL.
            cellsDataMaster = wsDocuments.GetUsedRange();
            SetProgressBarMaximum(cellsDataMaster.RowCount - 1);
            SetProgressMsg(Langue.IsAnglais() ? "Analysis of the Documents worksheet" : "Analyse du worksheet Documents");

            erreursWsDocuments = new List<Erreurs>();
            for (int i = 2; i < cellsDataMaster.RowCount + 1; i++)
            {
                IncrementProgressBar();
                string ligne = i.ToString();
                string code_produit = wsDocuments["A" + ligne].Value.ToString();
                string url_document = wsDocuments["D" + ligne].Value.ToString();

                // A row with a URL but no code is reported and not skipped. Its product lookup is
                // then skipped because the code is empty, and its URL check passes, so it gets
                // exactly one error.
                if (string.IsNullOrWhiteSpace(code_produit) && !string.IsNullOrWhiteSpace(url_document))
                    erreursWsDocuments.Add(new Erreurs(i, code_produit, string.Empty, "A", string.Empty, Erreurs.TypeErreur.codeProduitManquant, 0));
                else if (string.IsNullOrWhiteSpace(code_produit))
                    continue;

                // The code is accepted when it exists in the database (case ignored), or with
                // exact text among this file's master or product codes. A document can therefore
                // refer to a product created by this same import.
                if (!string.IsNullOrWhiteSpace(code_produit) && !lstProduits.Exists(p => p.numero.ToUpper() == code_produit.ToUpper()) && !lstMasterImporte.Contains(code_produit) && !listeCodeProduit.Contains(code_produit))
                {
                    erreursWsDocuments.Add(new Erreurs(i, code_produit, string.Empty, "A", code_produit, Erreurs.TypeErreur.produitIntrouvable, 0));
                }

                // Every non-blank row must give a URL.
                if (string.IsNullOrWhiteSpace(url_document))
                {
                    erreursWsDocuments.Add(new Erreurs(i, code_produit, string.Empty, "D", string.Empty, Erreurs.TypeErreur.urlDocumentManquant, 0));
                }
            }

            //=====================================
            //ANANLYSE FEUILLE PRODUITS CONNEXES
            //=====================================
            Worksheet wsProduitsComplementaires = workbook.Worksheets[WORKSHEET_COMPLEMENTAIRE];
            // On the complementary sheet, column A holds the product code and B the complementary
            // product code.
            cellsDataMaster = wsProduitsComplementaires.GetUsedRange();
            SetProgressBarMaximum(cellsDataMaster.RowCount - 1);
            SetProgressMsg(Langue.IsAnglais() ? "Analysis of the Produits complémentaires worksheet" : "Analyse du worksheet Produits complémentaires");

            erreursWsProduitsComplementaires = new List<Erreurs>();
            for (int i = 2; i < cellsDataMaster.RowCount + 1; i++)
            {
                IncrementProgressBar();
                string ligne = i.ToString();
                string code_produit = wsProduitsComplementaires["A" + ligne].Value.ToString();
                string code_produit_complementaire = wsProduitsComplementaires["B" + ligne].Value.ToString();

                // Uses the same blank-row rule as Documents: a B value without an A code is
                // reported, and a row with both empty is skipped.
                if (string.IsNullOrWhiteSpace(code_produit) && !string.IsNullOrWhiteSpace(code_produit_complementaire))
                    erreursWsProduitsComplementaires.Add(new Erreurs(i, code_produit, string.Empty, "A", string.Empty, Erreurs.TypeErreur.codeProduitManquant, 0));
                else if (string.IsNullOrWhiteSpace(code_produit))
                    continue;

                // The product in A is resolved against the same three sources as on the Documents
                // sheet.
                if (!string.IsNullOrWhiteSpace(code_produit) && !lstProduits.Exists(p => p.numero.ToUpper() == code_produit.ToUpper()) && !lstMasterImporte.Contains(code_produit) && !listeCodeProduit.Contains(code_produit))
                {
                    erreursWsProduitsComplementaires.Add(new Erreurs(i, code_produit, string.Empty, "A", code_produit, Erreurs.TypeErreur.produitIntrouvable, 0));
                }

                // A missing B gives produitComplementaireManquant. The lookup below runs only for
                // a filled B, so column B adds at most one error per row.
                if (string.IsNullOrWhiteSpace(code_produit_complementaire))
                {
                    erreursWsProduitsComplementaires.Add(new Erreurs(i, code_produit, string.Empty, "B", string.Empty, Erreurs.TypeErreur.produitComplementaireManquant, 0));
                }
                // The complementary code in B is accepted from the database (case ignored) or,
                // with exact text, from this file's master or product codes.
                if (!string.IsNullOrWhiteSpace(code_produit_complementaire) && !lstProduits.Exists(p => p.numero.ToUpper() == code_produit_complementaire.ToUpper()) && !lstMasterImporte.Contains(code_produit_complementaire) && !listeCodeProduit.Contains(code_produit_complementaire))
                    erreursWsProduitsComplementaires.Add(new Erreurs(i, code_produit, string.Empty, "B", code_produit_complementaire, Erreurs.TypeErreur.produitComplementaireIntrouvable, 0));
            }
        }
    }
}
