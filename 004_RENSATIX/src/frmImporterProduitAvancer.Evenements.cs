/*
 * Event handlers for a form that imports products from an Excel workbook in several steps. The
 * form builds a template with one pair of header columns per product characteristic, lets the user
 * choose a file, and then checks the supplier and the file before running the analysis on a
 * background task. Errors for each of four worksheets sit in four lists, which four virtual-mode
 * grids display and which can be exported to a new workbook. The chosen path lives in
 * lblFichier.Text. Both the analysis and the import read and check the workbook again before their
 * task starts.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using static RENSATIX.Entites.Parametre;
using System.Threading.Tasks;
using System.Diagnostics;
using RENSATIX.Comptabilite;
using Google.Apis.Storage.v1.Data;

namespace RENSATIX
{
    public partial class frmImporterProduitAvancer : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Builds a template from "params\gabarit avancé.xlsx" under the application folder and
        /// adds characteristic headers to the master and product sheets. Every characteristic adds
        /// exactly two columns to each sheet. A dimension gives LONGUEUR and LARGEUR. Any other
        /// characteristic gives its upper-cased French name and that name followed by " AN". Both
        /// column indexes advance together, so the two sheets get the same headers in the same
        /// order, each from its own starting column.
        /// </summary>
        private void qitmTelechargerGabarit_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            SaveFileDialog frmTelechargerGabarit_Fichier_Sauvegarder = new SaveFileDialog();
            frmTelechargerGabarit_Fichier_Sauvegarder.Filter = "Excel Files | *.xlsx";
            // Only Cancel stops here; every other dialog result goes on with the chosen FileName.
            if (frmTelechargerGabarit_Fichier_Sauvegarder.ShowDialog().Equals(DialogResult.Cancel))
                return;
            Cursor = Cursors.AppStarting;

            // Créer un classeur excel à partir d'un modèle.
            Workbook workbook = new Workbook();
            // Lancer la lecture du document.
            workbook.LoadDocument(AppDomain.CurrentDomain.BaseDirectory + "params\\gabarit avancé.xlsx");

            Worksheet wsMaster = workbook.Worksheets[WORKSHEET_MASTER];
            Worksheet wsProduits = workbook.Worksheets[WORKSHEET_PRODUIT];

            // Obtenir la position a partir de laquelle  je veux que les caractéristiques soit inscrite.
            string ordinalePositionCaractWsMaster = "$AD$1";
            // Only the column of the absolute reference is used, so row 1 does not matter. With
            // zero-based columns, AD gives 29, so the first master header goes in column 29.
            int indexColoneCaracteristiquesWsMaster = wsMaster.Cells[ordinalePositionCaractWsMaster].ColumnIndex;

            // AT gives index 45 (26 for AA plus 19), so product headers start 16 columns further
            // right than master headers.
            string ordinalePositionCaractWsProduits = "$AT$1";
            int indexColoneCaractWsProduits = wsProduits.Cells[ordinalePositionCaractWsProduits].ColumnIndex;

            // Créer les entêtes des caractéristiques.
            var caracteristiqueFiltres = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetCaracteristiquesEtFiltres();

            // Sorting by French name fixes the column order, and the headers are in the same order
            // on each download. Two normal characteristics "Couleur" and "Poids" give COULEUR,
            // COULEUR AN, POIDS, POIDS AN from AD on the master sheet and from AT on the product
            // sheet.
            foreach (CaracteristiqueFiltre caracteristique in caracteristiqueFiltres.OrderBy(c => c.NomFrancais))
            {
                // A dimension characteristic never writes its own name; it becomes the two fixed
                // LONGUEUR and LARGEUR columns instead.
                if (caracteristique.CaracteristiqueDeRensatix.Equals(CaracteristiqueFiltre.CaracteristiqueRensatix.dimension))
                {
                    wsProduits.Cells[0, indexColoneCaractWsProduits].Value = "Longueur".ToUpper();
                    wsProduits.Cells[0, indexColoneCaractWsProduits].ColumnWidth = 300;

                    wsMaster.Cells[0, indexColoneCaracteristiquesWsMaster].Value = "Longueur".ToUpper();
                    wsMaster.Cells[0, indexColoneCaracteristiquesWsMaster].ColumnWidth = 300;

                    // Each index moves one column after each header so the next header does not
                    // overwrite it; the dimension branch does this twice.
                    indexColoneCaractWsProduits += 1;
                    indexColoneCaracteristiquesWsMaster += 1;

                    wsProduits.Cells[0, indexColoneCaractWsProduits].Value = "Largeur".ToUpper();
                    wsProduits.Cells[0, indexColoneCaractWsProduits].ColumnWidth = 300;

                    wsMaster.Cells[0, indexColoneCaracteristiquesWsMaster].Value = "Largeur".ToUpper();
                    wsMaster.Cells[0, indexColoneCaracteristiquesWsMaster].ColumnWidth = 300;

                    indexColoneCaractWsProduits += 1;
                    indexColoneCaracteristiquesWsMaster += 1;
                }
                else
                {
                    wsProduits.Cells[0, indexColoneCaractWsProduits].Value = caracteristique.NomFrancais.ToUpper();
                    wsProduits.Cells[0, indexColoneCaractWsProduits].ColumnWidth = 300;

                    wsMaster.Cells[0, indexColoneCaracteristiquesWsMaster].Value = caracteristique.NomFrancais.ToUpper();
                    wsMaster.Cells[0, indexColoneCaracteristiquesWsMaster].ColumnWidth = 300;

                    indexColoneCaractWsProduits += 1;
                    indexColoneCaracteristiquesWsMaster += 1;

                    wsProduits.Cells[0, indexColoneCaractWsProduits].Value = caracteristique.NomFrancais.ToUpper() + " AN";
                    wsProduits.Cells[0, indexColoneCaractWsProduits].ColumnWidth = 300;

                    wsMaster.Cells[0, indexColoneCaracteristiquesWsMaster].Value = caracteristique.NomFrancais.ToUpper() + " AN";
                    wsMaster.Cells[0, indexColoneCaracteristiquesWsMaster].ColumnWidth = 300;

                    // After this second step the next characteristic starts two columns to the
                    // right of where this one began.
                    indexColoneCaractWsProduits += 1;
                    indexColoneCaracteristiquesWsMaster += 1;
                }
            }

            // Sauvegarder le document Excel.
            try
            {
                // Saving and opening the file share one try, so an error from either one shows its
                // message with a title in the active language. The cursor is reset on both paths.
                workbook.SaveDocument(frmTelechargerGabarit_Fichier_Sauvegarder.FileName);
                Process.Start(frmTelechargerGabarit_Fichier_Sauvegarder.FileName);
                Cursor = Cursors.Default;
            }
            catch (Exception exc)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(exc.Message, Langue.IsAnglais() ? "Error" : "Erreur");
            }
        }

        /// <summary>
        /// Only records the chosen path in the label; btnDemarrerAnalyse_Click later checks that
        /// this text is not blank.
        /// </summary>
        private void btnRecupererFichier_Click(object sender, EventArgs e)
        {
            OpenFileDialog frmTelechargerGabarit_Fichier_charger = new OpenFileDialog();
            frmTelechargerGabarit_Fichier_charger.Filter = "Excel files (*.xlsx)|*.xlsx";
            if (frmTelechargerGabarit_Fichier_charger.ShowDialog().Equals(DialogResult.Cancel))
                return;
            lblFichier.Text = frmTelechargerGabarit_Fichier_charger.FileName;
        }

        /// <summary>
        /// Checks the supplier first and the file second, and shows one message for the first check
        /// that fails. When both pass, it reads the workbook, checks its format, locks the inputs
        /// and starts the analysis off the UI thread.
        /// </summary>
        private void btnDemarrerAnalyse_Click(object sender, EventArgs e)
        {
            Workbook workbook;

            // Valider que le fournisseur existe.
            Fournisseur fournisseur = null;
            // Text made only of spaces passes this test and is looked up as an empty trimmed
            // number. No lookup happens at all when the text is empty, so fournisseur stays null.
            if (!string.IsNullOrEmpty(txtFournisseur.Text))
                fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());

            // A null supplier covers both an empty box and a number that the lookup does not find.
            if (fournisseur == null)
            {
                string messageBox_Message_FournisseurInexistant;
                if (Langue.IsAnglais())
                    messageBox_Message_FournisseurInexistant = "Please select a supplier";
                else
                    messageBox_Message_FournisseurInexistant = "Veuillez sélectionner un fournisseur";
                MessageBox.Show(messageBox_Message_FournisseurInexistant, "Attention");
            }

            // Valider que le fichier Excel existe
            else if (string.IsNullOrWhiteSpace(lblFichier.Text))
            {
                string messageBox_Message_FichierExcelInexistant;
                if (Langue.IsAnglais())
                    messageBox_Message_FichierExcelInexistant = "Please retrieve the file to import";
                else
                    messageBox_Message_FichierExcelInexistant = "Veuillez récupérer le fichier à importer";
                MessageBox.Show(messageBox_Message_FichierExcelInexistant, "Attention");
            }
            else
            {
                workbook = LireFichierExcel();

                // A format failure returns before the cursor changes and before the controls are
                // disabled, so the form stays usable for another try.
                if (!ValiderFormatFichierExcel(workbook))
                    return;

                Cursor = Cursors.AppStarting;

                // Supplier, file choice and start button are disabled before the task starts, so
                // the inputs cannot change and a second analysis cannot start while this one runs.
                txtFournisseur.Enabled = false;
                btnRechercherFournisseur.Enabled = false;
                btnRecupererFichier.Enabled = false;
                btnDemarrerAnalyse.Enabled = false;

                // call AnalyseDuFichier method as a task.
                HandleTaskAnalyseFichier(Task.Run(() => AnalyseDuFichier(workbook)));
            }
        }

        /// <summary>
        /// Virtual-mode callback: the grid asks for each cell's value, which is read from
        /// erreursWsMaster at the requested row. A row index outside the list leaves e.Value unset,
        /// so the cell shows as empty.
        /// </summary>
        private void dgvErreursWsMaster_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < erreursWsMaster.Count)
            {
                Erreurs erreur = erreursWsMaster[e.RowIndex];
                // Columns are matched by their Name property against nameof of their designer
                // fields. This works only while each column's Name equals its field name; an
                // unmatched column gets no value.
                switch (dgvErreursWsMaster.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColLigneExcelWsMaster):
                        e.Value = erreur.LigneExcel;
                        break;
                    case nameof(ColCodeProduitWsMaster):
                        e.Value = erreur.CodeProduit;
                        break;
                    case nameof(ColProduitWsMaster):
                        e.Value = erreur.NomProduit;
                        break;
                    case nameof(ColColonneErronerWsMaster):
                        e.Value = erreur.ColonneExcelEnErreur;
                        break;
                    case nameof(ColValeurErronerWsMaster):
                        e.Value = erreur.ValeurErroner;
                        break;
                    case nameof(ColErreurWsMaster):
                        // The error text is built again on each request from the error code and
                        // the maximum character count. It is never stored in the list.
                        e.Value = Erreurs.ErreurToString(erreur.Erreur, erreur.MaximumCaracteres);
                        break;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation in the active language and resets the form only on Yes.
        /// </summary>
        private void btnNon_Click(object sender, EventArgs e)
        {
            string messageBox_Message;
            if (Langue.IsAnglais())
                messageBox_Message = "Do you want to cancel the import of this file ?";
            else
                messageBox_Message = "Désirez-vous annuler l'importation de ce fichier ?";
            if (MessageBox.Show(messageBox_Message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
            Reinitialiser();
        }

        /// <summary>
        /// Same virtual-mode lookup as the master grid, fed by erreursWsProduits.
        /// </summary>
        private void dgvErreursWsProduits_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < erreursWsProduits.Count)
            {
                Erreurs erreur = erreursWsProduits[e.RowIndex];
                switch (dgvErreursWsProduits.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColLigneExcelWsProduits):
                        e.Value = erreur.LigneExcel;
                        break;
                    case nameof(ColCodeProduitWsProduits):
                        e.Value = erreur.CodeProduit;
                        break;
                    case nameof(ColProduitWsProduits):
                        e.Value = erreur.NomProduit;
                        break;
                    case nameof(ColColonneErronerWsProduits):
                        e.Value = erreur.ColonneExcelEnErreur;
                        break;
                    case nameof(ColValeurErronerWsProduits):
                        e.Value = erreur.ValeurErroner;
                        break;
                    case nameof(ColErreurWsProduits):
                        e.Value = Erreurs.ErreurToString(erreur.Erreur, erreur.MaximumCaracteres);
                        break;
                }
            }
        }

        /// <summary>
        /// Same virtual-mode lookup, fed by erreursWsDocuments.
        /// </summary>
        private void dgvErreursWsDocuments_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < erreursWsDocuments.Count)
            {
                Erreurs erreur = erreursWsDocuments[e.RowIndex];
                switch (dgvErreursWsDocuments.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColLigneExcelWsDocuments):
                        e.Value = erreur.LigneExcel;
                        break;
                    case nameof(ColCodeProduitWsDocuments):
                        e.Value = erreur.CodeProduit;
                        break;
                    case nameof(ColProduitWsDocuments):
                        e.Value = erreur.NomProduit;
                        break;
                    case nameof(ColColonneErronerWsDocuments):
                        e.Value = erreur.ColonneExcelEnErreur;
                        break;
                    case nameof(ColValeurErronerWsDocuments):
                        e.Value = erreur.ValeurErroner;
                        break;
                    case nameof(ColErreurWsDocuments):
                        e.Value = Erreurs.ErreurToString(erreur.Erreur, erreur.MaximumCaracteres);
                        break;
                }
            }
        }

        /// <summary>
        /// Same virtual-mode lookup, fed by erreursWsProduitsComplementaires and the
        /// Complementaires columns.
        /// </summary>
        private void dgvErreursWsComplementaire_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < erreursWsProduitsComplementaires.Count)
            {
                Erreurs erreur = erreursWsProduitsComplementaires[e.RowIndex];
                switch (dgvErreursWsComplementaire.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColLigneExcelWsComplementaires):
                        e.Value = erreur.LigneExcel;
                        break;
                    case nameof(ColCodeProduitWsComplementaires):
                        e.Value = erreur.CodeProduit;
                        break;
                    case nameof(ColProduitWsComplementaires):
                        e.Value = erreur.NomProduit;
                        break;
                    case nameof(ColColonneErronerWsComplementaires):
                        e.Value = erreur.ColonneExcelEnErreur;
                        break;
                    case nameof(ColValeurErronerWsComplementaires):
                        e.Value = erreur.ValeurErroner;
                        break;
                    case nameof(ColErreurWsComplementaires):
                        e.Value = Erreurs.ErreurToString(erreur.Erreur, erreur.MaximumCaracteres);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the four error lists to a new workbook with one sheet per list, named with the
        /// same constants as the import sheets. Each sheet has a Heading3 header row, and its
        /// errors follow in list order.
        /// </summary>
        private void btnExporterErreurs_Click(object sender, EventArgs e)
        {
            SaveFileDialog frmExportation_Fichier_Sauvegarder = new SaveFileDialog();
            frmExportation_Fichier_Sauvegarder.Filter = "Excel Files | *.xlsx";
            if (frmExportation_Fichier_Sauvegarder.ShowDialog().Equals(DialogResult.Cancel))
                return;
            Cursor = Cursors.AppStarting;

            Workbook workbook = new Workbook();

            // A new workbook starts with one sheet, which is renamed here; the three Add calls
            // then put the other sheets at indexes 1 to 3 in this order.
            workbook.Worksheets[0].Name = WORKSHEET_MASTER;
            workbook.Worksheets.Add(WORKSHEET_PRODUIT);
            workbook.Worksheets.Add(WORKSHEET_DOCUMENT);
            workbook.Worksheets.Add(WORKSHEET_COMPLEMENTAIRE);

            // En tête worksheet master
            InsertColonneExportErreurs(workbook.Worksheets[0], workbook.Styles[BuiltInStyleId.Heading3]);

            // En tête worksheet produits
            InsertColonneExportErreurs(workbook.Worksheets[1], workbook.Styles[BuiltInStyleId.Heading3]);

            // En tête worksheet documents
            InsertColonneExportErreurs(workbook.Worksheets[2], workbook.Styles[BuiltInStyleId.Heading3]);

            // En tête worksheet complementaire
            InsertColonneExportErreurs(workbook.Worksheets[3], workbook.Styles[BuiltInStyleId.Heading3]);

            // Row 0 holds the headers, so data starts at row 1. Three master errors land in rows
            // 1, 2 and 3.
            int numRow = 1;
            foreach (Erreurs erreur in erreursWsMaster)
            {
                InsertRowExportErreurs(workbook.Worksheets[0], erreur, numRow);
                numRow++;
            }

            // The counter is set back to 1 for each sheet because every sheet has its own header
            // row.
            numRow = 1;
            foreach (Erreurs erreur in erreursWsProduits)
            {
                InsertRowExportErreurs(workbook.Worksheets[1], erreur, numRow);
                numRow++;
            }

            numRow = 1;
            foreach (Erreurs erreur in erreursWsDocuments)
            {
                InsertRowExportErreurs(workbook.Worksheets[2], erreur, numRow);
                numRow++;
            }

            numRow = 1;
            foreach (Erreurs erreur in erreursWsProduitsComplementaires)
            {
                InsertRowExportErreurs(workbook.Worksheets[3], erreur, numRow);
                numRow++;
            }

            // The cursor is reset before the save, so it is back to normal on both the success and
            // the error path.
            Cursor = Cursors.Default;

            // Sauvegarder le document Excel.
            try
            {
                workbook.SaveDocument(frmExportation_Fichier_Sauvegarder.FileName);
                Process.Start(frmExportation_Fichier_Sauvegarder.FileName);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Langue.IsAnglais() ? "Error" : "Erreur");
            }
        }

        /// <summary>
        /// Asks for confirmation, then reads the file again from the path in the label and checks
        /// its format before importing. The import therefore works on the file as it is on disk at
        /// the moment of confirmation.
        /// </summary>
        private void btnOui_Click(object sender, EventArgs e)
        {
            string messageBox_Message;
            if (Langue.IsAnglais())
                messageBox_Message = "Do you want to import this file ?";
            else
                messageBox_Message = "Désirez-vous effectuer l'importation de ce fichier ?";
            if (MessageBox.Show(messageBox_Message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            var workbook = LireFichierExcel();

            // A failed format check returns before the cursor changes or any task starts.
            if (!ValiderFormatFichierExcel(workbook))
                return;

            Cursor = Cursors.AppStarting;
            // call ImporterFichier method as a task.
            HandleTaskImporterFichier(Task.Run(() => ImporterFichier(workbook)));
        }

        /// <summary>
        /// Resets the form without asking, unlike btnNon_Click.
        /// </summary>
        private void btnTerminer_Click(object sender, EventArgs e)
        {
            Reinitialiser();
        }

        /// <summary>
        /// Help text for the Prosol catalog option. Both languages list the same nine fields, each
        /// in its own alphabetical order, and state that the catalog only fills fields whose Excel
        /// columns are empty.
        /// </summary>
        private void btnMsgRecupererCatalogueProsol_Click(object sender, EventArgs e)
        {
            string message;
            if (Langue.IsAnglais())
            {
                message = "This parameter, if checked, allows you to retrieve the Prosol catalog and thus obtain the" +
                    $" following information : {Environment.NewLine}{Environment.NewLine}Barcode{Environment.NewLine}Color{Environment.NewLine}Discontinued" +
                    $"{Environment.NewLine}Manufacturer{Environment.NewLine}MSRP{Environment.NewLine}Number of units or total per package{Environment.NewLine}" +
                    $"Product name{Environment.NewLine}Quantity per pallet{Environment.NewLine}Unit of measure" +
                    $"{Environment.NewLine}{Environment.NewLine}If the Excel columns referring to the information listed above are empty, Rensatix will retrieve the information from the Prosol catalog.";
            }
            else
            {
                message = "Ce paramètre, s'il est coché, permet de récupérer le catalogue de Prosol et ainsi obtenir les" +
                    $" informations suivantes : {Environment.NewLine}{Environment.NewLine}Code barre{Environment.NewLine}Couleur{Environment.NewLine}Discontinué" +
                    $"{Environment.NewLine}Fabricant{Environment.NewLine}Nom du produit{Environment.NewLine}Nombre d'unité ou total par emballage{Environment.NewLine}" +
                    $"PDSF{Environment.NewLine}Quantité par palette{Environment.NewLine}Unité de mesure" +
                    $"{Environment.NewLine}{Environment.NewLine}Si les colonnes Excel se référant à l'information énuméré ci-haut sont vides, Rensatix récupérera l'information du catalogue Prosol.";
            }

            MessageBox.Show(message, Langue.IsAnglais() ? "Prosol Catalog" : "Catalogue Prosol", MessageBoxButtons.OK, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Help text for the "sold online" option, stating that a master is always marked as sold
        /// online whatever the setting.
        /// </summary>
        private void btnMsgProduitVenduEnLigne_Click(object sender, EventArgs e)
        {
            string message;
            if (Langue.IsAnglais())
                message = "This setting, if checked, identifies all imported products as \"Sold Online.\"" +
                    " This means they will be included when syncing to Shopify. A master is always identified as \"Sold Online.\"";
            else
                message = "Ce paramètre, s'il est coché, identifie tous les produits importés comme \"Vendu en ligne\"." +
                    " Ce qui signifie qu'ils seront inclus lors des synchronisations vers Shopify. Un master est toujours identifié comme \"Vendu en ligne\".";
            MessageBox.Show(message, Langue.IsAnglais() ? "Sold online" : "Vendu en ligne", MessageBoxButtons.OK, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Designer components are released only when disposing is true and the container exists;
        /// the base class is called in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
