/*
 * Runs one-off maintenance jobs over product data from a WinForms window. Most jobs read a
 * spreadsheet, walk its rows and look products up by number, then rename, deactivate or
 * discontinue them, update stock, or write a report. The folder button sets FichierEnCours and
 * CheminAccess, which LireFichierExcel and the guarded handlers depend on, so a file must be
 * picked before those jobs do anything. The log and deactivate buttons open their own file, and
 * three jobs take their product ids from the database instead. The jobs report progress through
 * SetMax, SetProgress and SetQuantite, which marshal to the UI thread when needed; data access
 * goes through the Entites.Singleton accessors, plus a few direct MySQL queries through Connexion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmScriptSolvariaNumero : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {        
        /// <summary>
        /// Propriete representant le nom du fichier en cours
        /// </summary>
        string FichierEnCours;

        /// <summary>
        /// Propriete permettant d'obtenir le chemin d'accès du fichier
        /// </summary>
        string CheminAccess;

        /// <summary>
        /// Constructeur permettant d'initialiser le formulaire
        /// </summary>
        public frmScriptSolvariaNumero()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fonction permettant de lire un fichier Excel
        /// </summary>
        /// <param name="sheetName">string, contient le nom du Sheet</param>
        /// <param name="path">string, contient le nom du chemin d'accès</param>
        /// <returns>Datatable</returns>
        private DataTable ReadExcelFile(string sheetName, string path)
        {
            // Reads one sheet through the OleDb Excel drivers into a DataTable. The provider
            // follows the file extension: .xls uses Jet 4.0 with Excel 8.0 and .xlsx uses ACE 12.0
            // with Excel 12.0 Xml, while any other extension sets no connection string at all.
            // HDR=YES makes the first sheet row the column names instead of data.
            using (System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection())
            {
                DataTable dt = new DataTable();
                string Import_FileName = path;
                string fileExtension = System.IO.Path.GetExtension(Import_FileName);
                if (fileExtension == ".xls")
                    conn.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Import_FileName + ";" + "Extended Properties='Excel 8.0;HDR=YES;'";
                if (fileExtension == ".xlsx")
                    conn.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Import_FileName + ";" + "Extended Properties='Excel 12.0 Xml;HDR=YES;'";
                using (System.Data.OleDb.OleDbCommand comm = new System.Data.OleDb.OleDbCommand())
                {
                    // OleDb addresses an Excel sheet as a table named with a trailing dollar sign,
                    // so a sheet called Feuil1 is queried as [Feuil1$].
                    comm.CommandText = "Select * from [" + sheetName + "$]";
                    comm.Connection = conn;
                    using (System.Data.OleDb.OleDbDataAdapter da = new System.Data.OleDb.OleDbDataAdapter())
                    {
                        da.SelectCommand = comm;
                        // DbDataAdapter.Fill opens a closed connection itself and closes it after
                        // reading, which is why conn is never opened here.
                        da.Fill(dt);
                        return dt;
                    }

                }
            }
        }

        /// <summary>
        /// Fonction permettant de lire le fichier Excel
        /// </summary>
        /// <returns>Worksheet</returns>
        private DevExpress.Spreadsheet.Worksheet LireFichierExcel()
        {
            // Loads the whole workbook from CheminAccess, so the file picker must have run first;
            // callers only test FichierEnCours, which is set together with CheminAccess. Only the
            // active worksheet is returned, so rows on other sheets of the file are never seen.
            DevExpress.Spreadsheet.Workbook obook = new DevExpress.Spreadsheet.Workbook();
            obook.LoadDocument(CheminAccess);
            return obook.Worksheets.ActiveWorksheet;
        }

        /// <summary>
        /// Fonction permettant de changer la progress bar de position
        /// </summary>
        /// <param name="value">int, contient la valeur de position</param>
        void SetProgress(int value)
        {
            // When called off the UI thread this queues itself with BeginInvoke and returns
            // without waiting, unlike SetQuantite and SetMax, which block on Invoke until the UI
            // thread has run them.
            if (pbQuantite.InvokeRequired)
            {
                myDelegate d =
                    new myDelegate(SetProgress);

                BeginInvoke(d, new object[] { value });
            }
            else
            {
                // Values above Maximum are dropped instead of assigned, since ProgressBar.Value
                // throws outside Minimum to Maximum. The spreadsheet log jobs depend on this:
                // their counter starts at 2 and is raised before each call, so with 10 used rows
                // it reaches 11 on the last row and that update is skipped.
                if (value > pbQuantite.Maximum)
                    return;
                pbQuantite.Value = value;
                // Update forces an immediate repaint, because the click handlers run their whole
                // loops on the UI thread and the bar would otherwise not redraw until the loop
                // ends.
                pbQuantite.Update();
            }
        }

        /// <summary>
        /// Fonction permettant de changer la quantité
        /// </summary>
        /// <param name="message">string, contient la quantité</param>
        void SetQuantite(string message)
        {
            // InvokeRequired is checked on the progress bar rather than on the label; both are
            // controls of this form and share its thread, so the answer is the same.
            if (pbQuantite.InvokeRequired)
            {
                myLabelDelegate d =
                    new myLabelDelegate(SetQuantite);

                Invoke(d, new object[] { message });
            }
            else
            {
                lblQuantite.Text = message;
                lblQuantite.Update();
            }
        }

        /// <summary>
        /// Fonction permettant de changer le maximum de la propriété maximum de la progress bar
        /// </summary>
        /// <param name="value">int, contient la valeur maximale</param>
        void SetMax(int value)
        {
            // Sets the scale used by SetProgress; each job calls it before its loop, since
            // SetProgress discards any value above the current Maximum.
            if (pbQuantite.InvokeRequired)
            {
                myMaxDelegate d =
                    new myMaxDelegate(SetMax);

                Invoke(d, new object[] { value });
            }
            else
            {
                pbQuantite.Maximum = value;
                pbQuantite.Update();
            }
        }

        /// <summary>
        /// Returns the ids of products recorded in produit_update under inventory update 248,
        /// leaving out rows whose id_categorie is 15. Both values are bound as Int32 parameters,
        /// and the list is empty when nothing matches.
        /// </summary>
        private List<int> GetLstProduitMiseAJour248()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlConnector.MySqlCommand command = c.MySqlCommande;

                command.Parameters.Add("@idinventaireupdate", MySqlConnector.MySqlDbType.Int32).Value = 248;
                command.Parameters.Add("@categorie_ignorer", MySqlConnector.MySqlDbType.Int32).Value = 15;
                command.CommandText = "select pu.idproduit from produit_update as pu " +
                                      " where pu.idinventaire_update = @idinventaireupdate and pu.id_categorie != @categorie_ignorer;";
                command.Connection.Open();
                var reader = command.ExecuteReader();

                List<int> ret = new List<int>();
                while (reader.Read())
                {
                    ret.Add(reader.GetInt32(0));
                }

                command.Connection.Close();
                command.Parameters.Clear();
                return ret;
            }
        }


        /// <summary>
        /// Fonction permettant l'obtenir le produit solvaria
        /// </summary>
        /// <param name="idproduit">int, contient l'identifiant du produit cible</param>
        /// <returns>Entites.Produit.ProduitSolvaria</returns>
        private Entites.Produit.ProduitSolvaria GetProduitSolvariaScript(int idproduit, string database = null, string address = null)
        {
            // Reads the single status row of one product from produit_solvaria, on the given
            // database and server, or on Connexion's defaults when both stay null as every caller
            // here leaves them. Returns null when the product has no row, which
            // btnDiscontinueProduit_Click uses to choose between insert and update.
            using (Connexion c = new Connexion(database, address, true))
            {
                MySqlConnector.MySqlCommand command = c.MySqlCommande;

                command.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idproduit;
                command.CommandText = "select * from produit_solvaria where idproduit = @idProd;";
                command.Connection.Open();
                var reader = command.ExecuteReader();

                Entites.Produit.ProduitSolvaria p = null;
                if (reader.Read())
                {
                    // Columns are read by position from select *, so the table must list the
                    // product id, the status, the removal date, then the two freeze flags in that
                    // order; reordering the table changes this mapping. The status is stored as a
                    // small integer and cast to StatutSolvaria.
                    p = new Entites.Produit.ProduitSolvaria();
                    p.IdProduit = reader.GetInt32(0);
                    p.StatutRetrait = (Entites.Produit.StatutSolvaria)reader.GetInt16(1);
                    p.DateRetrait = null;
                    p.GelerCout = reader.GetBoolean(3);
                    p.GelerPrix = reader.GetBoolean(4);

                    // The removal date may be NULL in the table, so it is read only when the cell
                    // is not DBNull; otherwise the null assigned above stays.
                    if (!reader.IsDBNull(2))
                        p.DateRetrait = reader.GetDateTime(2);
                }

                command.Connection.Close();
                return p;
            }
        }

        /// <summary>
        /// Event click du bouton btnVerification
        /// </summary>
        /// <param name="sender">object, contient l'objet source de l'event</param>
        /// <param name="e">EventArgs, contient les args</param>
        private void btnVerification_Click(object sender, EventArgs e)
        {
            // Without a picked file there is nothing to read, so the click does nothing.
            if (String.IsNullOrWhiteSpace(FichierEnCours))
                return;

            var sheet = LireFichierExcel();
            // Each run adds a separator line naming the current file to both logs under the params
            // folder, creating a log that is missing, so results of several files stay grouped
            // within the same two text files.
            if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Solvaria absents.txt"))
            {
                System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Solvaria absents.txt", "--------------------------------------------- " + FichierEnCours + " -----------------------------------------------" + Environment.NewLine);
            }
            else
            {
                System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Solvaria absents.txt", "--------------------------------------------- " + FichierEnCours + " -----------------------------------------------" + Environment.NewLine);
            }

            if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Solvaria doublons.txt"))
            {
                System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Solvaria doublons.txt", "--------------------------------------------- " + FichierEnCours + " -----------------------------------------------" + Environment.NewLine);
            }
            else
            {
                System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Solvaria doublons.txt", "--------------------------------------------- " + FichierEnCours + " -----------------------------------------------" + Environment.NewLine);
            }

            // Compteur and CompteurDoublon number the entries of the absents and duplicates logs
            // from 0 for this run, while NombreProduits drives the progress bar.
            int Compteur = 0;
            int CompteurDoublon = 0;
            int NombreProduits = 0;
            SetMax(sheet.GetUsedRange().RowCount);

            int CompteurMoinsDe5Lignes = 0;
            // Row 0 is treated as the header, so data starts at row 1; with a used range of 100
            // rows, i runs from 1 to 99.
            for (int i = 1; i < sheet.GetUsedRange().RowCount; i++)
            {
                NombreProduits++;
                SetProgress(NombreProduits);
                SetQuantite(NombreProduits + " / " + sheet.GetUsedRange().RowCount);

                // Column Z (index 25) holds the current product number and column A (index 0) the
                // new one; a blank current number becomes null so the row can be counted as empty.
                var numeroSolvaria = sheet[i, 25].Value == null || String.IsNullOrWhiteSpace(sheet[i, 25].Value.ToString()) == true ? null : sheet[i, 25].Value.ToString().Trim();
                var nouveauNumeroSolvaria = sheet[i, 0].Value == null ? null : sheet[i, 0].Value.ToString().Trim();
                
                // The blank counter is never reset by filled rows, so the fifth blank current
                // number anywhere in the sheet ends the scan, and the bar is then pushed to full
                // rather than left partway.
                if (numeroSolvaria == null)
                {
                    CompteurMoinsDe5Lignes++;
                    if (CompteurMoinsDe5Lignes >= 5)
                    {
                        SetProgress(sheet.GetUsedRange().RowCount);
                        SetQuantite(sheet.GetUsedRange().RowCount + " / " + sheet.GetUsedRange().RowCount);
                        break;
                    }

                    continue;
                }

                // Rows whose number does not change, compared without regard to case, need no
                // check.
                if (numeroSolvaria.ToUpper() == nouveauNumeroSolvaria.ToUpper())
                    continue;

                // A current number with no product goes to the absents log along with the
                // description from column E (index 4). A found product is logged as a duplicate
                // when its new number already belongs to some product.
                var produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(numeroSolvaria);

                if (produit == null)
                {
                    System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Solvaria absents.txt", Compteur + ". " + FichierEnCours + ": Numero -> " + numeroSolvaria + " ,Description -> " + Convert.ToString(sheet[i, 4].Value.ToString()) + Environment.NewLine);
                    Compteur++;
                }
                else
                {
                    var produitUpdate = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(nouveauNumeroSolvaria);

                    if (produitUpdate != null)
                    {
                        System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "\\params\\Solvaria doublons.txt", CompteurDoublon + ". " + FichierEnCours + ": Numero -> " + numeroSolvaria + " ,Description -> " + Convert.ToString(sheet[i, 4].Value.ToString()) + " ,Nouveau -> " + nouveauNumeroSolvaria + Environment.NewLine);
                        CompteurDoublon++;
                    }
                }
            }
        }

        /// <summary>
        /// Event click du bouton btnSelectionneFichier
        /// </summary>
        /// <param name="sender">object, contient l'objet source de l'event</param>
        /// <param name="e">EventArgs, contient les args</param>
        private void btnSelectionneFichier_Click(object sender, EventArgs e)
        {
            // SafeFileName holds only the file name, shown in the label and used as the guard and
            // as the log heading, while FileName holds the full path that LireFichierExcel loads.
            // Cancelling keeps the previous selection unchanged.
            OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Multiselect = false;

            if (openFileDialog.ShowDialog().Equals(System.Windows.Forms.DialogResult.Cancel))
                return;

            FichierEnCours = openFileDialog.SafeFileName;
            CheminAccess = openFileDialog.FileName;
            lblFileName.Text = FichierEnCours;
        }

        /// <summary>
        /// Event click du bouton btnMiseAJourNumero
        /// </summary>
        /// <param name="sender">object, contient l'objet source de l'event</param>
        /// <param name="e">EventArgs, contient les args</param>
        private void btnMiseAJourNumero_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(FichierEnCours))
                return;

            // The job changes product numbers in the database, so it asks for confirmation first;
            // the dialog offers only Yes and No, and No cancels.
            if (MessageBox.Show("Désirez-vous exécuter cette action?", "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            var sheet = LireFichierExcel();

            int NombreProduits = 0;
            SetMax(sheet.GetUsedRange().RowCount);

            int CompteurMoinsDe5Lignes = 0;
            // Rows are read as in btnVerification_Click: current number in column Z, new number in
            // column A, row 0 skipped, and the fifth blank current number ends the loop.
            for (int i = 1; i < sheet.GetUsedRange().RowCount; i++)
            {
                NombreProduits++;
                SetProgress(NombreProduits);
                SetQuantite(NombreProduits + " / " + sheet.GetUsedRange().RowCount);

                var numeroSolvaria = sheet[i, 25].Value == null || String.IsNullOrWhiteSpace(sheet[i, 25].Value.ToString()) == true ? null : sheet[i, 25].Value.ToString().Trim();
                var nouveauNumeroSolvaria = sheet[i, 0].Value == null ? null : sheet[i, 0].Value.ToString().Trim();
                
                if (numeroSolvaria == null)
                {
                    CompteurMoinsDe5Lignes++;
                    if (CompteurMoinsDe5Lignes >= 5)
                    {
                        SetProgress(sheet.GetUsedRange().RowCount);
                        SetQuantite(sheet.GetUsedRange().RowCount + " / " + sheet.GetUsedRange().RowCount);
                        break;
                    }

                    continue;
                }

                if (numeroSolvaria.ToUpper() == nouveauNumeroSolvaria.ToUpper())
                    continue;

                // Unknown current numbers are skipped silently. For a match, the new number
                // becomes numero and the old one is kept in CodeSolvaria, and both are written
                // together through UpdateCodeFournisseurEtNumero.
                var produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(numeroSolvaria);

                if (produit == null)
                {
                    continue;
                }
                else
                {
                    produit.numero = nouveauNumeroSolvaria;
                    produit.CodeSolvaria = numeroSolvaria;
                    produit.UpdateCodeFournisseurEtNumero(produit.CodeSolvaria, produit.numero);
                }

            }
        }

        /// <summary>
        /// Event click du bouton btnRetireDiscontinue
        /// </summary>
        /// <param name="sender">object, contient l'objet source de l'event</param>
        /// <param name="e">EventArgs, contient les args</param>
        private void btnRetireDiscontinue_Click(object sender, EventArgs e)
        {
            // Loads the ids of retired and discontinued products and writes a status row for each
            // through InsertScript, retired ones first. Progress is counted over both lists
            // together, so with 30 retired and 20 discontinued ids the bar runs from 1 to 50.
            List<int> retire = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetLstProduitRetire();
            List<int> discontinue = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetLstProduitDiscontinue();

            int TotalProduitModifier = retire.Count + discontinue.Count;
            int NombreProduits = 0;
            SetMax(TotalProduitModifier);

            foreach (int idproduit in retire)
            {
                NombreProduits++;
                SetProgress(NombreProduits);
                SetQuantite(NombreProduits + " / " + TotalProduitModifier);

                // Each row gets the status matching its list, a null removal date, the boolean
                // flags set to false, and the singleton's EstSiegeSocialRegroupement value.
                var produit = new RENSATIX.Entites.Produit.ProduitSolvaria(idproduit, Entites.Produit.StatutSolvaria.retire, null, false, false, Entites.Singleton.GetInstance.EstSiegeSocialRegroupement, false);
                produit.InsertScript();
            }

            foreach (int idproduit in discontinue)
            {
                NombreProduits++;
                SetProgress(NombreProduits);
                SetQuantite(NombreProduits + " / " + TotalProduitModifier);

                var produit = new RENSATIX.Entites.Produit.ProduitSolvaria(idproduit, Entites.Produit.StatutSolvaria.discontinue, null, false, false, Entites.Singleton.GetInstance.EstSiegeSocialRegroupement, false);
                produit.InsertScript();
            }
        }

        /// <summary>
        /// Event click du bouton btnLogProduitsManquants
        /// </summary>
        /// <param name="sender">object, contient l'objet source de l'event</param>
        /// <param name="e">EventArgs, contient les args</param>
        private void btnLogProduitsManquants_Click(object sender, EventArgs e)
        {
            // Asks for its own .xlsx file instead of using the one picked with the folder button,
            // and treats sheet row 1 as the header, so rows 2 through the used row count,
            // inclusive, are scanned.
            OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";

            if (openFileDialog.ShowDialog().Equals(System.Windows.Forms.DialogResult.Cancel))
                return;

            Cursor = Cursors.AppStarting;
            DevExpress.Spreadsheet.Workbook obook = new DevExpress.Spreadsheet.Workbook();
            obook.LoadDocument(openFileDialog.FileName);
            var sheet = obook.Worksheets.ActiveWorksheet;

            int Compteur = 2;
            SetMax(sheet.GetUsedRange().RowCount);

            // Missing products are keyed by number, so a number listed twice is written once,
            // carrying the description of its last occurrence.
            Dictionary<string, string> dicoProduitsManquants = new Dictionary<string, string>();

            //CORE! Boucle des lignes manquantes
            Cursor = Cursors.Default;
            for (int i = 2; i <= sheet.GetUsedRange().RowCount; i++)
            {
                var ligne = i.ToString();
                // Column L holds the product number and column Q its description; cells are
                // addressed A1-style, so loop value i is sheet row i.
                var numero = sheet["L" + i.ToString()].Value.ToString();
                var description = sheet["Q" + i.ToString()].Value.ToString();

                var produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(numero);
                if (produit == null)
                    dicoProduitsManquants[numero] = description;

                //Modification barre chargement
                Compteur++;
                SetProgress(Compteur);
                SetQuantite(Compteur + " / " + sheet.GetUsedRange().RowCount);
            }

            // When anything is missing, a new blank workbook receives one number and description
            // per row starting at A1, with no header row; otherwise only a message is shown and
            // nothing is saved.
            if (dicoProduitsManquants.Count > 0)
            {
                Compteur = 0;
                SetMax(dicoProduitsManquants.Count);

                obook = new DevExpress.Spreadsheet.Workbook();
                sheet = obook.Worksheets.ActiveWorksheet;


                for (int i = 0; i < dicoProduitsManquants.Count; i++)
                {
                    var ligne = (i + 1).ToString();
                    // Keys and Values of an unchanged Dictionary enumerate in matching order, so
                    // ElementAt(i) on each yields the same pair.
                    sheet["A" + ligne].Value = dicoProduitsManquants.Keys.ElementAt(i); // Numero
                    sheet["B" + ligne].Value = dicoProduitsManquants.Values.ElementAt(i); // Description

                    //Modification barre chargement
                    Compteur++;
                    SetProgress(Compteur);
                    SetQuantite(Compteur + " / " + dicoProduitsManquants.Count);
                }

                sheet.Columns["A"].AutoFit();
                sheet.Columns["B"].AutoFit();

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";

                // Cancelling the save discards the report. After saving, Process.Start opens the
                // file with its associated program, and a failure there only shows its message,
                // since the file is already written.
                if (saveFileDialog.ShowDialog().Equals(System.Windows.Forms.DialogResult.Cancel))
                    return;

                Cursor = Cursors.AppStarting;
                obook.SaveDocument(saveFileDialog.FileName);

                try
                {
                    System.Diagnostics.Process.Start(saveFileDialog.FileName);

                    Cursor = Cursors.Default;
                }
                catch (Exception ex)
                {
                    Cursor = Cursors.Default;

                    MessageBox.Show(ex.Message);
                }
            }
            else
                MessageBox.Show("Aucun produits manquants");
        }

        /// <summary>
        /// Event click du bouton btnLogProduitsAvecInventaire
        /// </summary>
        /// <param name="sender">object, contient l'objet source de l'event</param>
        /// <param name="e">EventArgs, contient les args</param>
        private void btnLogProduitsAvecInventaire_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";

            if (openFileDialog.ShowDialog().Equals(System.Windows.Forms.DialogResult.Cancel))
                return;

            Cursor = Cursors.AppStarting;
            DevExpress.Spreadsheet.Workbook obook = new DevExpress.Spreadsheet.Workbook();
            obook.LoadDocument(openFileDialog.FileName);
            var sheet = obook.Worksheets.ActiveWorksheet;

            // The input layout matches the missing-products log: product numbers in column L from
            // row 2. Here numbers without a product are skipped instead of reported.
            int Compteur = 2;
            SetMax(sheet.GetUsedRange().RowCount);

            Cursor = Cursors.Default;
            Dictionary<int, Entites.GetDatabase.StructInventaire> dicoProduitsAvecInventaire = new Dictionary<int, Entites.GetDatabase.StructInventaire>();

            //CORE! Boucle des lignes avec inventaire
            for (int i = 2; i <= sheet.GetUsedRange().RowCount; i++)
            {
                Compteur++;

                //Modification barre chargement
                SetProgress(Compteur);
                SetQuantite(Compteur + " / " + sheet.GetUsedRange().RowCount);


                var ligne = i.ToString();
                var numero = sheet["L" + ligne].Value.ToString();

                var produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(numero);
                if (produit == null)
                    continue;

                var inventaire = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParProduit(produit.id, false);
                // Only products with stock on hand, reserved or on order are kept; a product with
                // all three at zero has nothing to report.
                if (inventaire.enmain == 0 && inventaire.reserve == 0 && inventaire.encommande == 0)
                    continue;

                // Keyed by product id, so a product listed twice in the file is reported once.
                dicoProduitsAvecInventaire[produit.id] = inventaire;
            }

            if (dicoProduitsAvecInventaire.Count > 0)
            {
                obook = new DevExpress.Spreadsheet.Workbook();
                sheet = obook.Worksheets.ActiveWorksheet;

                // The report has a header row styled with the built-in Total style, and data
                // starts at row 2, so dictionary entry i goes to sheet row i plus 2.
                sheet["A1"].Value = "Code de produit";
                sheet["B1"].Value = "Description";
                sheet["C1"].Value = "En main";
                sheet["D1"].Value = "Réservé";
                sheet["E1"].Value = "En commande";

                var style = obook.Styles[DevExpress.Spreadsheet.BuiltInStyleId.Total];
                sheet.Range["A1:E1"].Style = style;

                Compteur = 0;
                SetMax(dicoProduitsAvecInventaire.Count);

                for (int i = 0; i < dicoProduitsAvecInventaire.Count; i++)
                {
                    var ligne = (i + 2).ToString();
                    // The product is fetched again by id to get its number and descriptionFr,
                    // because only the id and the inventory figures were kept in the dictionary.
                    var produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dicoProduitsAvecInventaire.Keys.ElementAt(i), null, null);
                    sheet["A" + ligne].Value = produit.numero;
                    sheet["B" + ligne].Value = produit.descriptionFr;
                    sheet["C" + ligne].Value = dicoProduitsAvecInventaire.Values.ElementAt(i).enmain;
                    sheet["D" + ligne].Value = dicoProduitsAvecInventaire.Values.ElementAt(i).reserve;
                    sheet["E" + ligne].Value = dicoProduitsAvecInventaire.Values.ElementAt(i).encommande;

                    //Modification barre chargement
                    Compteur++;
                    SetProgress(Compteur);
                    SetQuantite(Compteur + " / " + dicoProduitsAvecInventaire.Count);
                }

                sheet.Columns["A"].AutoFit();
                sheet.Columns["B"].AutoFit();
                sheet.Columns["C"].AutoFit();
                sheet.Columns["D"].AutoFit();
                sheet.Columns["E"].AutoFit();

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";

                if (saveFileDialog.ShowDialog().Equals(System.Windows.Forms.DialogResult.Cancel))
                    return;

                Cursor = Cursors.AppStarting;
                obook.SaveDocument(saveFileDialog.FileName);

                try
                {
                    System.Diagnostics.Process.Start(saveFileDialog.FileName);

                    Cursor = Cursors.Default;
                }
                catch (Exception ex)
                {
                    Cursor = Cursors.Default;

                    MessageBox.Show(ex.Message);
                }
            }
            else
                MessageBox.Show("Aucun produits avec quantités");
        }

        /// <summary>
        /// Event click du bouton btnDesactiverProduits
        /// </summary>
        /// <param name="sender">object, contient l'objet source de l'event</param>
        /// <param name="e">EventArgs, contient les args</param>
        private void btnDesactiverProduits_Click(object sender, EventArgs e)
        {
            // Reads product numbers from column L of a chosen .xlsx, rows 2 onward, and
            // deactivates each known product whose on-hand, reserved and on-order quantities are
            // all zero. Products with any quantity and numbers with no product are left as they
            // are; the inventory log above lists exactly the known products that this test keeps
            // active.
            OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";

            if (openFileDialog.ShowDialog().Equals(System.Windows.Forms.DialogResult.Cancel))
                return;
            Cursor = Cursors.AppStarting;
            DevExpress.Spreadsheet.Workbook obook = new DevExpress.Spreadsheet.Workbook();
            obook.LoadDocument(openFileDialog.FileName);
            var sheet = obook.Worksheets.ActiveWorksheet;

            int Compteur = 2;
            SetMax(sheet.GetUsedRange().RowCount);

            Cursor = Cursors.Default;

            //CORE! Boucle des lignes avec retrait des inventaires
            for (int i = 2; i <= sheet.GetUsedRange().RowCount; i++)
            {
                Compteur++;

                //Modification barre chargement
                SetProgress(Compteur);
                SetQuantite(Compteur + " / " + sheet.GetUsedRange().RowCount);


                var ligne = i.ToString();
                var numero = sheet["L" + ligne].Value.ToString();

                var produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(numero);
                if (produit == null)
                    continue;

                var inventaire = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParProduit(produit.id, false);
                if (inventaire.enmain == 0 && inventaire.reserve == 0 && inventaire.encommande == 0)
                    produit.Desactiver();
            }
        }

        /// <summary>
        /// Event click du bouton btnMiseAJour248
        /// </summary>
        /// <param name="sender">object, contient l'objet source de l'event</param>
        /// <param name="e">EventArgs, contient les args</param>
        private void btnMiseAJour248_Click(object sender, EventArgs e)
        {
            // Each product tied to update 248, category 15 excluded, is deactivated and renamed
            // with an inactive marker; ids whose product is no longer found are skipped.
            List<int> lstProduit = GetLstProduitMiseAJour248();

            // Characters appended one at a time when the whole _INAC suffix does not fit within
            // the length limit used below.
            List<string> optionAppend = new List<string> { "_", "I", "N", "A", "C" };
            int i = 0;
            SetMax(lstProduit.Count);

            foreach (int id in lstProduit)
            {
                i++;
                SetProgress(i);
                SetQuantite(i + " / " + lstProduit.Count);

                var produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(id);
                if (produit == null)
                    continue;

                string strAppend = "_INAC";
                string strNumero = produit.numero;

                // A number that starts at 20 characters or fewer ends at 20 at most. Up to 15
                // characters take the whole _INAC suffix, so 15 becomes 20. Longer ones take as
                // many suffix characters as fit before 20: 16 characters gain _INA, 17 gain _IN,
                // 19 gain only the underscore, and 20 or more are left unchanged.
                if (strNumero.Length <= 15)
                {
                    strNumero += strAppend;
                }
                else
                {
                    for (int j = 0; j < optionAppend.Count; j++)
                    {
                        if (strNumero.Length >= 20)
                        {
                            break;
                        }

                        strNumero += optionAppend[j];
                    }
                }

                // The new number and the deactivation are applied together by
                // DesactiverEtUpdateNumero.
                produit.DesactiverEtUpdateNumero(strNumero);
            }
        }

        /// <summary>
        /// Event click du bouton btnChangementDeCode
        /// </summary>
        /// <param name="sender">object, contient l'objet source de l'event</param>
        /// <param name="e">EventArgs, contient les args</param>
        private void btnChangementDeCode_Click(object sender, EventArgs e)
        {
            // Reads a two-column sheet: column A holds the current number and column B the new
            // one, both trimmed. Row 0 is skipped as a header, and the fifth blank current number
            // ends the loop as in the other file jobs.
            if (String.IsNullOrWhiteSpace(FichierEnCours))
                return;

            var sheet = LireFichierExcel();

            int NombreProduits = 0;
            SetMax(sheet.GetUsedRange().RowCount);

            int CompteurMoinsDe5Lignes = 0;
            for (int i = 1; i < sheet.GetUsedRange().RowCount; i++)
            {
                NombreProduits++;
                SetProgress(NombreProduits);
                SetQuantite(NombreProduits + " / " + sheet.GetUsedRange().RowCount);

                var numeroSolvaria = sheet[i, 0].Value == null || String.IsNullOrWhiteSpace(sheet[i, 0].Value.ToString()) == true ? null : sheet[i, 0].Value.ToString().Trim();
                var nouveauNumeroPreverco = sheet[i, 1].Value == null ? null : sheet[i, 1].Value.ToString().Trim();

                if (numeroSolvaria == null)
                {
                    CompteurMoinsDe5Lignes++;
                    if (CompteurMoinsDe5Lignes >= 5)
                    {
                        SetProgress(sheet.GetUsedRange().RowCount);
                        SetQuantite(sheet.GetUsedRange().RowCount + " / " + sheet.GetUsedRange().RowCount);
                        break;
                    }

                    continue;
                }

                // Rows without a new number, or whose new number equals the current one ignoring
                // case, are skipped.
                if (nouveauNumeroPreverco == null)
                    continue;

                if (numeroSolvaria == null || numeroSolvaria.ToUpper() == nouveauNumeroPreverco.ToUpper())
                    continue;

                // Both numbers are looked up. If the new one already belongs to a product the row
                // is skipped, so the rename never takes a number that is already in use; an
                // unknown current number is skipped too.
                var produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(numeroSolvaria);
                var produitNouveau = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(nouveauNumeroPreverco);

                if (produitNouveau != null)
                    continue;

                if (produit != null)
                {
                    // The old number is recorded as a CodeProduit change entry only when the
                    // product has no entry of that type yet, so after repeated runs the entry
                    // still holds the first number the product had. The rename itself happens in
                    // either case.
                    var changement = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetProduitSolvariaChangement(produit.id, (int)Entites.Produit.ProduitSolvariaChangement.TypeChangement.CodeProduit);
                    if (changement == null)
                    {
                        var produitChangement = new Entites.Produit.ProduitSolvariaChangement(produit.id, numeroSolvaria, Entites.Produit.ProduitSolvariaChangement.TypeChangement.CodeProduit);
                        produitChangement.Insert();
                    }

                    produit.UpdateNumero(nouveauNumeroPreverco);

                }

            }
        }

        /// <summary>
        /// Event click du bouton btnUpdateBoitePalettes
        /// </summary>
        /// <param name="sender">object, contient l'objet source de l'event</param>
        /// <param name="e">EventArgs, contient les args</param>
        private void btnUpdateBoitePalettes_Click(object sender, EventArgs e)
        {
            // Column A holds the product number and column R (index 17) the boxes per pallet. Rows
            // without a boxes value are skipped, and blank numbers count toward the five-blank
            // stop.
            if (String.IsNullOrWhiteSpace(FichierEnCours))
                return;

            var sheet = LireFichierExcel();

            int NombreProduits = 0;
            SetMax(sheet.GetUsedRange().RowCount);

            int CompteurMoinsDe5Lignes = 0;
            for (int i = 1; i < sheet.GetUsedRange().RowCount; i++)
            {
                NombreProduits++;
                SetProgress(NombreProduits);
                SetQuantite(NombreProduits + " / " + sheet.GetUsedRange().RowCount);

                var boitesparPalette = sheet[i, 17].Value == null ? null : sheet[i, 17].Value.ToString().Trim();
                var numero = sheet[i, 0].Value == null || String.IsNullOrWhiteSpace(sheet[i, 0].Value.ToString()) == true ? null : sheet[i, 0].Value.ToString().Trim();

                if (numero == null)
                {
                    CompteurMoinsDe5Lignes++;
                    if (CompteurMoinsDe5Lignes >= 5)
                    {
                        SetProgress(sheet.GetUsedRange().RowCount);
                        SetQuantite(sheet.GetUsedRange().RowCount + " / " + sheet.GetUsedRange().RowCount);
                        break;
                    }

                    continue;
                }

                if (boitesparPalette == null)
                    continue;

                var produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(numero);
                if (produit != null)
                {
                    // Only the product's latest stock, as returned by
                    // GetDernierStockPourUnProduit, is updated; products without any stock are
                    // skipped.
                    Entites.Stock stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(produit.id);
                    if (stock != null)
                    {
                        // Convert.ToDecimal follows the current culture's decimal separator, and
                        // any value it cannot parse is swallowed, so bp stays 0. A cell reading
                        // n/a therefore writes 0 boxes per pallet to the stock.
                        decimal bp = 0;

                        try
                        {
                            bp = Convert.ToDecimal(boitesparPalette);
                        }
                        catch
                        {

                        }

                        stock.BoiteParPalette = bp;
                        stock.UpdateBoiteParPalette();
                    }
                
                }
            }
        }

        /// <summary>
        /// Event click du bouton btnDiscontinueProduit
        /// </summary>
        /// <param name="sender">object, contient l'objet source de l'event</param>
        /// <param name="e">EventArgs, contient les args</param>
        private void btnDiscontinueProduit_Click(object sender, EventArgs e)
        {
            // Marks the products listed in column A as discontinued. Rows whose number has no
            // product are skipped, and blank numbers count toward the five-blank stop.
            if (String.IsNullOrWhiteSpace(FichierEnCours))
                return;

            var sheet = LireFichierExcel();

            int NombreProduits = 0;
            SetMax(sheet.GetUsedRange().RowCount);

            int CompteurMoinsDe5Lignes = 0;
            for (int i = 1; i < sheet.GetUsedRange().RowCount; i++)
            {
                NombreProduits++;
                SetProgress(NombreProduits);
                SetQuantite(NombreProduits + " / " + sheet.GetUsedRange().RowCount);

                var numero = sheet[i, 0].Value == null || String.IsNullOrWhiteSpace(sheet[i, 0].Value.ToString()) == true ? null : sheet[i, 0].Value.ToString().Trim();
                if (numero == null)
                {
                    CompteurMoinsDe5Lignes++;
                    if (CompteurMoinsDe5Lignes >= 5)
                    {
                        SetProgress(sheet.GetUsedRange().RowCount);
                        SetQuantite(sheet.GetUsedRange().RowCount + " / " + sheet.GetUsedRange().RowCount);
                        break;
                    }

                    continue;
                }

                var produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(numero);
                if (produit != null)
                {
                    // Called without a database or address, so the status row is read through
                    // Connexion's defaults.
                    var produitSolvaria = GetProduitSolvariaScript(produit.id);

                    var codestatut = Entites.Produit.StatutSolvaria.discontinue;
                    var date = new Nullable<DateTime>(DateTime.Now);

                    // A product without a Solvaria row gets a new discontinued row dated now. A
                    // change record holding the numeric status is then written for history.
                    if (produitSolvaria == null)
                    {
                        produitSolvaria = new Entites.Produit.ProduitSolvaria(produit.id, codestatut, date, false, false, Entites.Singleton.GetInstance.EstSiegeSocialRegroupement, false);
                        
                        produitSolvaria.InsertSansProduitBanniere();

                        if (produitSolvaria.StatutRetrait != Entites.Produit.StatutSolvaria.nonApplicable)
                        {
                            var changement = new Entites.Produit.ProduitSolvariaChangement(produit.id,
                            ((int)produitSolvaria.StatutRetrait).ToString(),
                            Entites.Produit.ProduitSolvariaChangement.TypeChangement.RetireDiscontinue);
                            changement.Insert();
                        }
                    }
                    else
                    {
                        // A product whose status is anything other than nonApplicable is left
                        // untouched, so its earlier status and date are kept; only nonApplicable
                        // rows become discontinued.
                        if (produitSolvaria.StatutRetrait != Entites.Produit.StatutSolvaria.nonApplicable)
                            continue;

                        produitSolvaria.DateRetrait = date;
                        produitSolvaria.StatutRetrait = codestatut;
                        // The changed date and status are saved first, and the history entry is
                        // added after the row is updated.
                        produitSolvaria.Update();

                        if (produitSolvaria.StatutRetrait != Entites.Produit.StatutSolvaria.nonApplicable)
                        {
                            var changement = new Entites.Produit.ProduitSolvariaChangement(produit.id,
                            ((int)produitSolvaria.StatutRetrait).ToString(),
                            Entites.Produit.ProduitSolvariaChangement.TypeChangement.RetireDiscontinue);
                            changement.Insert();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges duplicate stocks of the products listed by
        /// GetLstProduitAvecStockEnDoublePourReserveEninventaire. One stock per product is kept and
        /// given number 0, and each other stock has its references moved to the kept one and is
        /// then deleted.
        /// </summary>
        private void btnSupprimerStockEnDouble_Click(object sender, EventArgs e)
        {
            List<int> liste = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetLstProduitAvecStockEnDoublePourReserveEninventaire();
            SetMax(liste.Count);
            int NombreProduits = 0;

            foreach(int idproduit in liste)
            {
                NombreProduits++;
                SetProgress(NombreProduits);
                SetQuantite(NombreProduits + " / " + liste.Count);

                // Sorting by number, then by id, makes the choice repeatable: the lowest-numbered
                // stock, with the lowest id among equal numbers, is the default keeper.
                var stocks = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetLstStockParProduit(idproduit).OrderBy(s => s.numero).ThenBy(s => s.id).ToList();
                if (stocks.Count == 0)
                    continue;

                Entites.Stock stockagarder = stocks[0];
                // A stock sold online replaces the default keeper when the default is not sold
                // online. With stocks numbered 1 (id 4, not online) and 3 (id 2, online), the
                // sorted list starts with id 4, so id 2 is kept instead.
                if (!stockagarder.VenduEnLigne && stocks.Find(s => s.VenduEnLigne) != null)
                    stockagarder = stocks.First(s => s.VenduEnLigne);

                if (stockagarder == null)
                    continue;

                // The kept stock is renumbered to 0 even when it is the product's only stock,
                // which is why this runs before the single-stock check.
                if (stockagarder.numero != 0)
                {
                    stockagarder.SetNumeroStockAZeroPourScriptSolvaria();
                }

                if (stocks.Count == 1)
                    continue;

                foreach (var stock in stocks.FindAll(s => s.id != stockagarder.id))
                {
                    // Online stocks holding a ShopifyId or ShopifyId2 value are left in place
                    // instead of merged, so a product can still have more than one stock after the
                    // run.
                    if (stock.VenduEnLigne)
                    {
                        var parametreEnLigne = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetParametreEnLigneAvecShopifyIDs(stock.id);

                        if (parametreEnLigne != null && (parametreEnLigne.ShopifyId.HasValue || parametreEnLigne.ShopifyId2.HasValue))
                            continue;
                    }

                    // UpdateStockErroneAuBonStock moves the duplicate's references to the kept
                    // stock first, and only then is the duplicate deleted.
                    Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.UpdateStockErroneAuBonStock(stock.id, stockagarder.id);
                    stock.DeletePourScriptSolvaria();
                }
            }
        }
        /// <summary>
        /// Event click du bouton btnChangerCodeProduitProsol
        /// </summary>
        /// <param name="sender">object, contient l'objet source de l'event</param>
        /// <param name="e">EventArgs, contient les args</param>
        private void btnChangerCodeProduitProsol_Click(object sender, EventArgs e)
        {
            // Renames products on the database reached through GetDatabase2, with column A as the
            // current number and column B as the new one.
            if (String.IsNullOrWhiteSpace(FichierEnCours))
                return;

            var sheet = LireFichierExcel();

            int NombreProduits = 0;
            SetMax(sheet.GetUsedRange().RowCount);

            int CompteurMoinsDe5Lignes = 0;
            // One connection is opened for the whole sheet and its command is passed to every
            // lookup and update, rather than a connection per call; it is closed and disposed
            // after the loop.
            Connexion c = new Connexion(true);
            c.MySqlCommande.Connection.Open();
            for (int i = 1; i < sheet.GetUsedRange().RowCount; i++)
            {
                NombreProduits++;
                SetProgress(NombreProduits);
                SetQuantite(NombreProduits + " / " + sheet.GetUsedRange().RowCount);

                var numero = sheet[i, 0].Value == null || String.IsNullOrWhiteSpace(sheet[i, 0].Value.ToString()) == true ? null : sheet[i, 0].Value.ToString().Trim();
                if (numero == null)
                {
                    CompteurMoinsDe5Lignes++;
                    if (CompteurMoinsDe5Lignes >= 5)
                    {
                        SetProgress(sheet.GetUsedRange().RowCount);
                        SetQuantite(sheet.GetUsedRange().RowCount + " / " + sheet.GetUsedRange().RowCount);
                        break;
                    }

                    continue;
                }

                var nouveauNumero = sheet[i, 1].Value == null ? null : sheet[i, 1].Value.ToString().Trim();
                var nouveauDescriptionEngistre = sheet[i, 2].Value == null ? null : sheet[i, 2].Value.ToString().Trim();
                // Column C acts as a filter: rows where it is blank, YES or OFF, in any case, are
                // skipped, so only rows with another value there are renamed.
                if (String.IsNullOrWhiteSpace(nouveauDescriptionEngistre) || nouveauDescriptionEngistre.ToUpper() == "YES" || nouveauDescriptionEngistre.ToUpper() == "OFF")
                    continue;

                if (String.IsNullOrWhiteSpace(nouveauNumero))
                    continue;

                if (String.IsNullOrWhiteSpace(numero) || numero.ToUpper() == nouveauNumero.ToUpper())
                    continue;

                var produit = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(c.MySqlCommande, numero);
                var produitNew = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(c.MySqlCommande, nouveauNumero);
                // When the new number already belongs to a product, the pair is appended to a text
                // log as old -> new and the row is skipped. Otherwise a found product takes the
                // new number in upper case.
                if (produitNew != null)
                {
                    if (!System.IO.File.Exists(@"C:\Users\utilisateur\Desktop\codes existant.txt"))
                    {
                        System.IO.File.WriteAllText(@"C:\Users\utilisateur\Desktop\codes existant.txt", numero + " -> " + nouveauNumero + Environment.NewLine);
                    }
                    else
                    {
                        System.IO.File.AppendAllText(@"C:\Users\utilisateur\Desktop\codes existant.txt", numero + " -> " + nouveauNumero + Environment.NewLine);
                    }

                    continue;
                }
                else if (produit != null)
                {
                    produit.UpdateNumero(c.MySqlCommande, nouveauNumero.ToUpper());
                }
            }

            c.MySqlCommande.Connection.Close();
            c.Dispose();
        }
        /// <summary>
        /// Event click du bouton btnUpdateMarquePriveeProsol
        /// </summary>
        /// <param name="sender">object, contient l'objet source de l'event</param>
        /// <param name="e">EventArgs, contient les args</param>
        private void btnUpdateMarquePriveeProsol_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(FichierEnCours))
                return;

            var sheet = LireFichierExcel();

            int NombreProduits = 0;
            SetMax(sheet.GetUsedRange().RowCount);

            int CompteurMoinsDe5Lignes = 0;
            // As in the code-change job, one open connection serves all rows through its command
            // and is closed and disposed after the loop.
            Connexion c = new Connexion(true);
            c.MySqlCommande.Connection.Open();
            for (int i = 1; i < sheet.GetUsedRange().RowCount; i++)
            {
                NombreProduits++;
                SetProgress(NombreProduits);
                SetQuantite(NombreProduits + " / " + sheet.GetUsedRange().RowCount);

                var numero = sheet[i, 0].Value == null || String.IsNullOrWhiteSpace(sheet[i, 0].Value.ToString()) == true ? null : sheet[i, 0].Value.ToString().Trim();
                if (numero == null)
                {
                    CompteurMoinsDe5Lignes++;
                    if (CompteurMoinsDe5Lignes >= 5)
                    {
                        SetProgress(sheet.GetUsedRange().RowCount);
                        SetQuantite(sheet.GetUsedRange().RowCount + " / " + sheet.GetUsedRange().RowCount);
                        break;
                    }

                    continue;
                }

                if (sheet[i, 8].Value == null || sheet[i, 9].Value == null)
                    continue;

                var CommandeManufacturiereEnvoyee = sheet[i, 8].Value.ToString().Trim();
                var CommandeManufacturiereRecue = sheet[i, 9].Value.ToString().Trim();

                if (String.IsNullOrWhiteSpace(CommandeManufacturiereEnvoyee) || String.IsNullOrWhiteSpace(CommandeManufacturiereRecue))
                    continue;

                // The product is looked up by column A first. Only when that finds nothing and
                // column B is filled is column B tried as the number, and whichever product is
                // found receives the update; rows matching neither are skipped.
                var produit = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(c.MySqlCommande, numero);

                Entites.Produit produitalt = null;
                if (produit == null && sheet[i, 1].Value != null && String.IsNullOrWhiteSpace(sheet[i, 1].Value.ToString()) != true)
                {
                    var nouveauNumero = sheet[i, 1].Value.ToString().Trim();
                    produitalt = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(c.MySqlCommande, nouveauNumero);
                }

                if (produit != null)
                {
                    produit.UpdateMarquePrivee(c.MySqlCommande, CommandeManufacturiereEnvoyee.ToUpper(), CommandeManufacturiereRecue.ToUpper());
                }
                else if (produitalt != null)
                {
                    produitalt.UpdateMarquePrivee(c.MySqlCommande, CommandeManufacturiereEnvoyee.ToUpper(), CommandeManufacturiereRecue.ToUpper());
                }
            }

            c.MySqlCommande.Connection.Close();
            c.Dispose();
        }
    }
}
