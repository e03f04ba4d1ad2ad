/*
 * Imports three kinds of '~'-delimited text files (schedules, repairs, deliveries). Each routine
 * reads its file line by line through a memory-mapped view and reports progress to the import
 * form. Each routine first empties its target tables, so a run replaces earlier data instead of
 * merging with it. Horaire and importerLivraison turn each line into '|'-separated rows, collect
 * them in lists and write them to text files under params. importerLivraison then bulk-loads its
 * files with LOAD DATA LOCAL INFILE, while importerReparation saves every parsed line at once
 * through Reparation.EnregistrerReparation. All three set the shared isFinished flag to false on
 * entry and true on completion, and stop reading early once isClosing is true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;
using MySqlConnector;
using System.IO.MemoryMappedFiles;
namespace RENSATIX.Entites
{
    partial class Importation
    {       
        /// <summary>
        /// Builds one assignment row and one occurrence row per non-blank line and writes them to
        /// TEMPASSIGN.txt and TEMPOCCUR.txt. Lookups go through one MySQL command whose parameters
        /// are reused for every line. Each line is handled inside its own try, so a bad line is
        /// skipped and recorded in strPrblme while the loop goes on.
        /// </summary>
        public static void Horaire(string FilePath, frmImportation frm)
        {
            isFinished = false;
            // The file is read once here only to count its lines for the progress maximum, and is
            // read again below. ctr counts every line, blank ones included, so it ends equal to
            // valCount.
            int valCount = File.ReadLines(FilePath).Count(); 
            int ctr = 0;
            string strPrblme = "";
            
            string strValeur = "";
            frm.SetMax(valCount);
            CultureInfo ci = CultureInfo.InvariantCulture;
            List<string> lstOccurenceTemp = new List<string>();
            List<string> lstAssignationTemp = new List<string>();
            // Numbers the occurrence rows 1, 2, 3… in order of successfully parsed lines. A line
            // that throws stops before id++ and so uses no number.
            int id = 1;
            try
            {
                // Opening and disposing a mapping up front checks that the file can be mapped at
                // all. On failure the message is shown and the method returns before any table is
                // truncated.
                MemoryMappedFile.CreateFromFile(FilePath).Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            ConnexionMySQL cnnMDF = new ConnexionMySQL();
            // Both tables are emptied before any line is parsed, so from this point a failed run
            // leaves them empty.
            cnnMDF.Commande.CommandText = "TRUNCATE TABLE installationassignation; TRUNCATE TABLE installationoccurence;";
            cnnMDF.ExecuteNonQuery();
            MySqlConnection cnnMySql = new MySqlConnection(Util.GetConnectionString());
            MySqlCommand cmdMySql = new MySqlCommand();
            cmdMySql.Connection = cnnMySql;
            // Each parameter is declared once and only its value changes per line. Every query
            // below sets its own CommandText and uses just one of the three parameters.
            cmdMySql.Parameters.Add("@nomClient",MySqlDbType.String);
            cmdMySql.Parameters.Add("@fourn",MySqlDbType.String);
            cmdMySql.Parameters.Add("@statut",MySqlDbType.Int32);

            // This connection stays open for the whole loop and is closed only after it ends.
            cmdMySql.Connection.Open();

            using (var mmf = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream fluxFichier = mmf.CreateViewStream();
                
                using (StreamReader lectureProduit = new StreamReader(fluxFichier, Encoding.UTF7))
            {
                string _importline;
                // The loop ends at end of file or when isClosing becomes true. In the second case
                // the rows gathered so far are still written out after the loop.
                while ((_importline = lectureProduit.ReadLine()) != null && !isClosing)
                {
                    try
                    {
                        
                        ctr++;                                     
                        // NUL characters are removed before the blank test, so a line made only of
                        // NULs is skipped, though ctr still counts it.
                        _importline = _importline.Replace("\x00", "");
                        if (_importline != "")
                        {
                                frm.SetProgress(ctr);
                                frm.SetQuantite(ctr.ToString() + "/" + valCount.ToString());                              
                                strValeur = _importline.ToString();                                
                                // A line needs at least 14 fields (indices 0–13). With fewer, the
                                // index throws, the catch below records the line, and nothing is
                                // added for it. Field 13 (notes) is deliberately kept untrimmed.
                                string[] valeur = strValeur.Split('~');

                                string dateCreation = valeur[0].Trim();
                                string InfoSupp6 = valeur[1].Trim();
                                string clientAssignation = valeur[2].Trim();
                                string nomclient = valeur[3].Trim();
                                string vendeur = valeur[4].Trim();
                                string InfoSupp1 = valeur[5].Trim();
                                string InfoSupp2 = valeur[6].Trim();
                                string statut = valeur[7].Trim();
                                string dateProchain = valeur[8].Trim();
                                string InfoSupp5 = valeur[9].Trim();
                                string InfoSupp3 = valeur[10].Trim();
                                string plannif = valeur[11].Trim();
                                string InfoSupp8 = valeur[12].Trim();
                                string lesNotes = valeur[13];
                        // An empty quantity becomes "0". Text that Convert.ToInt32 rejects is
                        // swallowed, so intQte stays 0. The same pattern gives qteProduit a
                        // default of 1 and intClient a default of 0.
                        if (InfoSupp2 == "") { InfoSupp2 = "0"; }                               
                                int intQte = 0;
                                try
                                {
                                    intQte = Convert.ToInt32(InfoSupp2);
                                }
                                catch { }

                                if (InfoSupp8 == "") { InfoSupp8 = "1"; }
                            int qteProduit = 1;
                                try
                                {
                                qteProduit = Convert.ToInt32(InfoSupp8);
                                }
                                catch { }
                        if (clientAssignation == "") { clientAssignation = "0"; }
                            int intClient = 0;
                                try
                                {
                                    intClient = Convert.ToInt32(clientAssignation);
                                }
                                catch { }


                                
                                // The client name is matched with LIKE, so '%' or '_' inside it
                                // act as wildcards. On a match, nomclient is replaced by that
                                // client's numero. Otherwise the name from the file goes into the
                                // row unchanged.
                                cmdMySql.Parameters["@nomClient"].Value = nomclient;
                                cmdMySql.CommandText = "select numero from client where nom like @nomClient;";

                                Object valClient = cmdMySql.ExecuteScalar();
                                if(valClient != null)
                                {
                                    nomclient = (string)valClient;
                                }

                                int intFourn = 0;

                                cmdMySql.Parameters["@fourn"].Value = InfoSupp1;
                                // The file value may match either the Code or the nofournisseur
                                // column. With no match, intFourn stays 0 in the occurrence row.
                                cmdMySql.CommandText = "SELECT id FROM fournisseurservice WHERE Code=@fourn or nofournisseur = @fourn;";

                                Object valObject = cmdMySql.ExecuteScalar();
                                if (valObject != null)
                                {
                                    intFourn = (int)valObject;
                                }

                            int intCmd = 0;

                        if(vendeur == "") { vendeur = "0"; }
                            
                            // An empty vendor code becomes "0" before the search in the cached
                            // user list. With no matching NoVendeur, intCmd stays 0.
                            Usager u = Singleton.GetInstance.LstUsagers.Find(p => p.NoVendeur == vendeur);
                            if (u != null) { intCmd = u.Id; }
                            
                            

                            // Dates must be exactly 8 characters (yyyyMMdd), otherwise they become
                            // 00010101. This keeps the Substring calls below in range. An
                            // 8-character value is passed on without being checked as a date.
                            if (dateCreation.Count() != 8)
                            {
                                dateCreation = "00010101";
                                
                            }

                            if (dateProchain.Count() != 8)
                            {
                                dateProchain = "00010101";
                                
                            }

                        if (InfoSupp5.Count() != 8)
                        {
                            InfoSupp5 = "00010101";

                        }


                        // Remaps the file's status codes, for example "2"→3, "3"→4 and "5"→2. Any
                        // other value, including an empty field, keeps the initial 1.
                        int intStatut = 1;

                        switch (statut)
                        {
                            case "1":
                                intStatut = 1;
                                break;
                            case "2":
                                intStatut = 3;
                                break;
                            case "3":
                                intStatut = 4;
                                break;
                            case "4":
                                intStatut = 5;
                                break;
                            case "5":
                                intStatut = 2;
                                break;
                            case "6":
                                intStatut = 6;
                                break;
                           
                        }

                        cmdMySql.Parameters["@statut"].Value = intStatut;
                        // Resolves the mapped status number to a typeentite id among entries of
                        // type 7. When nothing matches, statutId stays 0.
                        cmdMySql.CommandText = "select id from typeentite where type = 7 and numero = @statut;";

                        int statutId = 0;

                        object objStatut = cmdMySql.ExecuteScalar();

                        if (objStatut != null)
                            statutId = (int)objStatut;

                        //Si c'est pas un statut de l'installation, set a A libérer Atelier
                        if (statutId == 0)
                        {
                            // The retry reuses the CommandText still set above and changes only
                            // the parameter to 1. If that also finds nothing, statutId stays 0 in
                            // the row.
                            cmdMySql.Parameters["@statut"].Value = 1;
                            objStatut = cmdMySql.ExecuteScalar();

                            if (objStatut != null)
                                statutId = (int)objStatut;
                        }


                        string periode = "";

                        // An empty planning code counts as "1". That code and any unknown one both
                        // give periode "5"; for example "3" gives "2".
                        if (plannif == "")
                        {
                            plannif = "1";
                        }

                        switch (plannif)
                        {
                            case "1":
                                periode = "5"; //Aucune
                                break;
                            case "2":
                                periode = "1"; //am
                                break;
                            case "3":
                                periode = "2"; //pm
                                break;
                            case "4":
                                periode = "3"; //24 h
                                break;
                            case "5":
                                periode = "4"; //Specifier
                                break;                               
                            default:
                                periode = "5";
                                break;
                        }
                        /*-----------------------------
                         *  PROCESSUS LIGNE PAR LIGNE
                         -----------------------------*/

                            string sqldefaultdate = "00010101 00:00:00";
                            // Always yields "0001-01-01 00:00:00". It fills the three fixed date
                            // columns of each occurrence row.
                            string sqldefaultFormattedDate = sqldefaultdate.Substring(0, 4) + "-" + sqldefaultdate.Substring(4, 2) + "-" + sqldefaultdate.Substring(6, 2) + " 00:00:00";
                            // Turns yyyyMMdd into yyyy-MM-dd 00:00:00 by slicing at positions 0, 4
                            // and 6. A defaulted 00010101 becomes 0001-01-01 00:00:00.
                            string SqlFormattedDate = dateCreation.Substring(0, 4) + "-" + dateCreation.Substring(4, 2) + "-" + dateCreation.Substring(6, 2) + " 00:00:00";
                            string SqlFormattedDateRappel = InfoSupp5.Substring(0, 4) + "-" + InfoSupp5.Substring(4, 2) + "-" + InfoSupp5.Substring(6, 2) + " 00:00:00";
                            string SqlFormattedproChain = dateProchain.Substring(0, 4) + "-" + dateProchain.Substring(4, 2) + "-" + dateProchain.Substring(6, 2) + " 00:00:00";

                        // Every occurrence of that single character is removed from the notes
                        // before they are embedded in the '|'-separated row.
                        if (lesNotes.Contains("\uDB8D"))
                        {
                            lesNotes = lesNotes.Replace("\uDB8D", "");
                        }
                        
                        // Assignment row columns, in order: 0, qteProduit, intQte, intClient,
                        // intCmd, and the client numero or name. Both lists are appended together,
                        // so index i in each list comes from the same input line.
                        lstAssignationTemp.Add("0" + "|" + qteProduit.ToString() + "|" + intQte.ToString() + "|" + intClient.ToString() + "|" + intCmd.ToString() + "|" + nomclient);
                        // Occurrence row columns, in order: 0, id, creation date, the enum name
                        // InstallationTemps.Aucun as text, statutId, periode, notes, and the raw
                        // 8-character creation date. Then come the next date, the reminder date
                        // from field 9, three default dates, the supplier id and 0.
                        lstOccurenceTemp.Add("0" + "|" + id.ToString() + "|" + SqlFormattedDate + "|" + InstallationTemps.Aucun.ToString() + "|" + statutId.ToString() + "|" + periode + "|" + lesNotes + "|" + dateCreation + "|" + SqlFormattedproChain + "|" + SqlFormattedDateRappel + "|" + sqldefaultFormattedDate + "|"
                         + sqldefaultFormattedDate + "|" + sqldefaultFormattedDate + "|" + intFourn.ToString() + "|" + 0.ToString());                        
                        id++;
                        frm.SetProgress(ctr);
                        frm.SetQuantite(ctr.ToString() + "/" + valCount.ToString());
                        
                        }
                            // Every 1000th line, counted whether blank or not, also refreshes the
                            // progress display.
                            if(ctr % 1000 == 0)
                            {
                                fluxFichier.Flush();
                                frm.SetProgress(ctr);
                                frm.SetQuantite(ctr.ToString() + "/" + valCount.ToString());
                            }
                        
                        
                    }
                    catch (Exception err)
                    {
                            // On a failure, cnnMDF is closed and the raw line and error text are
                            // appended to strPrblme. cmdMySql uses its own connection, so the next
                            // line can still query.
                            cnnMDF.Fermer();
                            strPrblme = strPrblme + "\r\n" + strValeur + "\r\n" + err.Message;                        
                    }                    
                }
                    // The lookup connection is closed before the output files are written.
                    cmdMySql.Connection.Close();
                    try
                    {
                        // WriteAllLines overwrites both files, writing UTF-8 without a byte order
                        // mark and one row per line. If writing fails, the message is shown and
                        // the method still finishes normally.
                        File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPASSIGN.txt", lstAssignationTemp, new UTF8Encoding(false));
                        File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPOCCUR.txt", lstOccurenceTemp, new UTF8Encoding(false));
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                    cnnMDF.Fermer();
                    frm.SetProgress(valCount);
                    frm.SetQuantite(valCount.ToString() + "/" + valCount.ToString());
                    lectureProduit.Close();
                }               
                // The form's buttons are re-enabled and isFinished is set even when the loop
                // stopped because of isClosing.
                frm.SetButtons(1);
                strPrblme = "";
                isFinished = true;
            }
        }
        /// <summary>
        /// Parses each repair line into a Reparation and saves it at once, so the rows before a
        /// failing line are already stored. Per-line errors are collected in strPrblme and written
        /// to errorlogReparation.txt at the end.
        /// </summary>
        public static void importerReparation(string FilePath, frmImportation frm)
        {

            isFinished = false;
            int valCount = File.ReadLines(FilePath).Count();
            int ctr = 0;
            string strPrblme = "";

            string strValeur = "";
            frm.SetMax(valCount);
            

            try
            {
                // The same mapping check as in Horaire. A file that cannot be mapped is reported
                // and nothing else happens.
                MemoryMappedFile.CreateFromFile(FilePath).Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            ConnexionMySQL cnnMDF = new ConnexionMySQL();
            // The table is truncated after the file check above, so an unreadable file
            // leaves reparation untouched.
            cnnMDF.Commande.CommandText = "TRUNCATE TABLE reparation";
            cnnMDF.ExecuteNonQuery();
            using (var mmf = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream fluxFichier = mmf.CreateViewStream();
                // The file is decoded as UTF7, the same as in the other two routines.
                using (StreamReader lectureProduit = new StreamReader(fluxFichier, Encoding.UTF7))
                {
                    string _importline;
                    while ((_importline = lectureProduit.ReadLine()) != null && !isClosing)
                    {
                        try
                        {                            
                            ctr++;
                            _importline = _importline.Replace("\x00", "");
                            if (_importline != "")
                            {
                                frm.SetProgress(ctr);
                                frm.SetQuantite(ctr.ToString() + "/" + valCount.ToString());                                
                                strValeur = _importline.ToString();
                                // A line needs at least 12 fields (indices 0–11). The detail text
                                // comes from field 2, read out of order. A short line throws, and
                                // the catch below logs it.
                                string[] valeur = strValeur.Split('~');

                                string appelDeService = valeur[0].Trim();
                                string dateCreation = valeur[1].Trim();
                                string DateRep = valeur[3].Trim();
                                string fournisseurService = valeur[4].Trim();
                                string quantite = valeur[5].Trim();
                                string detailsmat = valeur[6].Trim();
                                string detail = valeur[2].Trim();
                                string clientNumero = valeur[7].Trim();
                                string role = valeur[8].Trim();
                                string noVendeurDetail = valeur[9].Trim();
                                string usager = valeur[10].Trim();
                                // Underscores in field 11 become line breaks, so multi-line detail
                                // text is stored on one physical line in the file.
                                string detailsdetail = valeur[11].Replace("_", Environment.NewLine).Trim();

                                int intAppel = 0;
                                try
                                {
                                    // A service call number that is not a valid integer is stored
                                    // as 0.
                                    intAppel = Convert.ToInt32(appelDeService);
                                }
                                catch { }

                                int fourn = 0;

                                string nofournisseur = "";


                                try
                                {
                                    // If the lookup throws, including when it returns null and
                                    // f.Id then fails, the supplier id stays 0. The raw supplier
                                    // text is then kept in nofournisseur and placed at the start
                                    // of the detail text.
                                    FournisseurService f = FournisseurService.GetFournisseurParNom(fournisseurService);
                                    fourn = f.Id;
                                }
                                catch
                                {
                                    nofournisseur = fournisseurService;
                                }

                                // A date that is not 8 characters becomes 00010101, which
                                // ParseExact below turns into DateTime.MinValue. An 8-character
                                // value that is not a valid yyyyMMdd date makes ParseExact throw,
                                // and that line is logged and skipped.
                                if (DateRep.Count() != 8)
                                {
                                    DateRep = "00010101";

                                }

                                if (dateCreation.Count() != 8)
                                {
                                    dateCreation = "00010101";

                                }


                                double qte = 0;
                                string materiaux = "";
                                if (Methodes.estNumerique(quantite))
                                {
                                    qte = Convert.ToDouble(quantite);
                                }
                                else
                                {
                                    materiaux = quantite;
                                }
                                Reparation r = new Reparation();
                                r.appelDeService = intAppel;
                                r.dateCreation = DateTime.ParseExact(dateCreation, "yyyyMMdd", CultureInfo.InvariantCulture);
                                r.dateReparation = DateTime.ParseExact(DateRep, "yyyyMMdd", CultureInfo.InvariantCulture);
                                r.fournisseurService = fourn;
                                r.quantite = qte;
                                // The material text and detailsmat are always joined by a line
                                // break. For a numeric quantity the stored value therefore starts
                                // with an empty line.
                                r.materiaux = materiaux + Environment.NewLine + detailsmat;
                                r.produit = 0;
                                r.stock = 0;
                                r.deduit = 0;
                                r.detail = nofournisseur + Environment.NewLine + detailsdetail;
                                // Each repair is saved as soon as it is parsed. There is no
                                // batching, so a stop through isClosing keeps every row saved up
                                // to that point.
                                Reparation.EnregistrerReparation(r);
                                
                                frm.SetProgress(ctr);
                                frm.SetQuantite(ctr.ToString() + "/" + valCount.ToString());
                            }
                            if (ctr % 1000 == 0)
                            {
                                // Flushing runs every 1000 counted lines, blank lines included.
                                fluxFichier.Flush();                             
                            }

                        }
                        catch (Exception err)
                        {
                            // A failed line closes cnnMDF and adds the raw line plus the error
                            // message to the log text. The loop then moves to the next line.
                            cnnMDF.Fermer();
                            strPrblme = strPrblme + "\r\n" + strValeur + "\r\n" + err.Message;
                        }
                    }
                }
                frm.SetButtons(1);
                // WriteAllText replaces the log on each run. When every line succeeds, the file is
                // left empty.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogReparation.txt", strPrblme);
                strPrblme = "";
                isFinished = true;
            }
        }
        /// <summary>
        /// Groups delivery lines into headers and details and writes them to three temp files.
        /// Those files are bulk-loaded into livraisons, livraisons_localisation and
        /// localisationstock. The ids are worked out in memory from lists read before the loop, so
        /// row order in the files matters. Lines starting with '*' only move the progress display.
        /// </summary>
        public static void importerLivraison(string FilePath, frmImportation frm)
        {
            // The tables are truncated before the file is counted or opened, so a file that cannot
            // be read still leaves them empty.
            ConnexionMySQL cnnMySql = new ConnexionMySQL();
            cnnMySql.Commande.CommandText = "TRUNCATE TABLE livraisons; TRUNCATE TABLE livraisons_localisation;";
            cnnMySql.ExecuteNonQuery();
            cnnMySql.Fermer();
            int valCount = File.ReadLines(FilePath).Count();
            frm.SetMax(valCount);
            int ctr = 0;
            string strValeur = "";

            // ll counts headers written so far and is used as the delivery id of every detail row.
            // The header rows themselves carry 0 as idlivraisons. The two agree only if the loaded
            // headers receive ids 1, 2, 3… in file order.
            int ll = 0;
            string strAvant = "";
            int ctrA = 0;
            // locStkId starts at the value from LocalisationStock.GetAutoIncrement and is handed
            // out to each location-stock row created in this run. idLocStk is the default location
            // that all new rows point to.
            int locStkId = LocalisationStock.GetAutoIncrement();
            int idLocStk = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParDefault(1);

            List<string> lstLs = new List<string>();
            List<string> lstEntete = new List<string>();
            List<string> lstDetail = new List<string>();
            // Loaded once before the loop, and searched with List.Find on every line. By their use
            // below: product rows are [id, code], stock rows [id, number, product id], transaction
            // rows [id, reference], detail rows [id, transaction id, line], supplier rows [id,
            // code, number], location-stock rows [id, location, stock].
            List<object[]> lstProduit = GetLstProduits();
            List<object[]> lstStock = GetLstStock();
            List<object[]> lstTransac = GetLstTransac();
            List<object[]> lstDtlTransac = GetLstDtlTransac();
            List<object[]> lstfs = GetLstFs();
            List<object[]> lstLocStk = GetLstLocStck();



            using (var mmf = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream fluxFichier = mmf.CreateViewStream();

                using (StreamReader lectureItem = new StreamReader(fluxFichier, Encoding.UTF7))
                {
                    string _importLine;
                    while ((_importLine = lectureItem.ReadLine()) != null && !isClosing)
                    {                        
                        ctr++;
                        _importLine = _importLine.Replace("\x00", "");
                        if (_importLine != "")
                        {
                            // Lines starting with '*' are not parsed. They only update the
                            // progress display and strValeur. Substring(0, 1) is in range because
                            // empty lines are already excluded.
                            if (_importLine.Substring(0, 1) == "*")
                            {
                                frm.SetProgress(ctr);
                                frm.SetQuantite(ctr.ToString() + "/" + valCount.ToString());
                                strValeur = _importLine;
                                frm.SetProgress(ctr);
                                frm.SetQuantite(ctr.ToString() + "/" + valCount.ToString());
                            }
                            else
                            {
                                frm.SetProgress(ctr);
                                frm.SetQuantite(ctr.ToString() + "/" + valCount.ToString());
                                strValeur = _importLine.ToString();
                                // A line needs at least 12 fields (indices 0–11). This loop has no
                                // try/catch, so a short line throws out of importerLivraison after
                                // the tables were truncated.
                                string[] valeur = strValeur.Split('~');

                                string numero = valeur[0].Trim();
                                string ligneReference = valeur[1].Trim();
                                string dt = valeur[2].Trim();
                                string reference = valeur[3].Trim();
                                string produit = valeur[4].Trim();
                                string stock = valeur[5].Trim();
                                string fournisseurService = valeur[6].Trim();
                                string prix = valeur[7].Trim();
                                string coupeRapide = valeur[8].Trim();
                                string imprUsine = valeur[9].Trim();
                                string mode = valeur[10].Trim();
                                string pieces = valeur[11].Trim();

                                
                                // Parsed with the invariant culture, so the file must use '.' as
                                // decimal separator. A value that does not parse leaves the price
                                // at 0, like the other conversions.
                                double prixDoub = 0;
                                try
                                {
                                    prixDoub = Convert.ToDouble(prix, CultureInfo.InvariantCulture.NumberFormat);
                                }
                                catch { }
                                int intLigneReference = 0;
                                try
                                {
                                    intLigneReference = Convert.ToInt32(ligneReference);
                                }
                                catch { }

                                int intImprime = 0;
                                try
                                {
                                    intImprime = Convert.ToInt32(imprUsine);
                                }
                                catch { }
                                    

                                // Any print value above 1 is capped at 1. Values of 0 or below,
                                // including a field that failed to parse, stay as they are.
                                if(intImprime > 1) { intImprime = 1; }
                                if (dt.Count() != 8)
                                {
                                    dt = "00010101";
                                  
                                }
                                // For example, 8 characters yyyyMMdd become yyyy-MM-dd 00:00:00.
                                // Any other length first becomes 00010101 and then 0001-01-01
                                // 00:00:00.
                                dt = dt.Substring(0, 4) + "-" + dt.Substring(4, 2) + "-" + dt.Substring(6, 2) + " 00:00:00";
                                int intProduit = 0;
                                int intStock = 0;
                                // An empty or non-integer stock number becomes "0". This is what
                                // lets Convert.ToInt32(stock) in the stock search below run
                                // without failing.
                                if(stock == "")
                                {
                                    stock = "0";
                                }
                                int iStockTmp;
                                if(!int.TryParse(stock, out iStockTmp))
                                {
                                    stock = "0";
                                }
                                // A product code that is not found leaves intProduit at 0. The
                                // stock search then looks for a stock with that number and product
                                // 0.
                                object[] oProduit = lstProduit.Find(p => (string)p[1] == produit);
                                if (oProduit != null) intProduit = (int)oProduit[0];
                                object[] oStock = lstStock.Find(st => (int)st[1] == Convert.ToInt32(stock) && (int)st[2] == intProduit);
                                if (oStock != null) intStock = (int)oStock[0];
                                int intfs = 0;
                                // The supplier text may match either column 1 or column 2. With no
                                // match the header gets 0.
                                object[] ofs = lstfs.Find(fs => (string)fs[1] == fournisseurService || (string)fs[2] == fournisseurService);

                                if (ofs != null) intfs = (int)ofs[0];

                                if(mode == "")
                                {
                                    mode = "1";
                                }

                                int intMode;

                                // Same code-to-period mapping as the planning code in Horaire:
                                // empty or unknown gives 5, and for example "4" gives 3.
                                switch (mode)
                                {
                                    case "1":
                                        intMode = 5;//aucune
                                        break;
                                    case "2":
                                        intMode = 1; //AM
                                        break;
                                    case "3":
                                        intMode = 2; //PM
                                        break;
                                    case "4":
                                        intMode = 3; //24h
                                        break;
                                    case "5":
                                        intMode = 4; //specifier
                                        break;
                                   
                                    default:
                                        intMode = 5;
                                        break;
                                }
                                    int numtransac = 0;
                                int idDtl = 0;
                                int idLivraison = 0;
                                // An empty or non-numeric reference matches no transaction.
                                int intReference;
                                // The transaction detail is searched only after a transaction
                                // matches, and needs both that transaction's id and the line
                                // number. In every other case numtransac and idDtl stay 0.
                                object[] oTransac = int.TryParse(reference, out intReference) ? lstTransac.Find(tr => (int)tr[1] == intReference) : null;
                                if(oTransac != null)
                                {
                                    numtransac = (int)(oTransac[0]);
                                    object[] oDtl = lstDtlTransac.Find(dtl => (int)dtl[2] == intLigneReference && (int)dtl[1] == numtransac);

                                    if (oDtl != null) idDtl = (int)oDtl[0];
                                }
                                

                                // A header row is added only when numero differs from the previous
                                // data line. Consecutive lines with the same numero share one
                                // delivery. The same numero coming back later, after a different
                                // one, produces a new header and a new ll.
                                if (strAvant != numero)
                                {
                                    lstEntete.Add(idLivraison.ToString() + "|" + numero + "|" + intfs.ToString() + "|" + numtransac.ToString() + "|" + dt + "|" + intMode.ToString() + "|" + intImprime.ToString() + "|" + "" + "|" + 0.ToString());
                                    ll++;
                                }
                                strAvant = numero;
                                ctrA = idDtl;
                                int idLs = 0;

                                object[] oLs = lstLocStk.Find(loc => (int)loc[2] == intStock);

                                // A stock with no location-stock row, or one with a non-positive
                                // id, gets a new row. It is added to the in-memory list so later
                                // lines with the same stock reuse it, and also to lstLs with 0 as
                                // its id. Detail rows refer to it by locStkId, which matches only
                                // if the database assigns the loaded rows ids in that same
                                // sequence.
                                if (oLs == null || !((int)oLs[0] > 0))
                                {
                                    lstLocStk.Add(new object[] { locStkId, idLocStk, intStock });
                                    lstLs.Add(0.ToString() + "|" + idLocStk.ToString() + "|" + intStock.ToString() + "|0");
                                    idLs = locStkId;
                                    locStkId++;
                                }
                                else if(oLs != null && (int)oLs[0] > 0)
                                {
                                    idLs = (int)oLs[0];
                                }

                                // Detail row columns, in order: delivery id (ll), transaction
                                // detail id, location-stock id, price with '.' decimals, quick-cut
                                // text, pieces, and 0.
                                lstDetail.Add(ll.ToString() + "|" + ctrA.ToString() + "|" + idLs.ToString() + "|" + prixDoub.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + coupeRapide + "|" + pieces + "|" + 0.ToString());
           
                                frm.SetProgress(ctr);
                                frm.SetQuantite(ctr.ToString() + "/" + valCount.ToString());
                            }
                        }
                        if(ctr % 1000 == 0)
                        {
                            fluxFichier.Flush();
                        }
                    }
                    // These files are written even when the loop stopped through isClosing, so a
                    // partial import is still loaded.
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPDETAILLIV.txt", lstDetail, new UTF8Encoding(false));
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPENTETELIV.txt", lstEntete, new UTF8Encoding(false));
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPLSLIV.txt", lstLs, new UTF8Encoding(false));

                    cnnMySql = new ConnexionMySQL();
                    
                    string script = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPENTETELIV.txt";
                    // Headers, details and new location-stock rows are loaded in a single batch.
                    // Each column list follows the order in which the '|' fields were built above.
                    // The '\r\n' line terminator matches the line breaks that WriteAllLines writes
                    // on Windows.
                    cnnMySql.Commande.CommandText = "LOAD DATA LOCAL INFILE \"" + script + "\"INTO TABLE livraisons FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idlivraisons,numero,idfourn_service,idtransaction,date,mode,imprime,commentaire,idoccurence);";

                    script = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPDETAILLIV.txt";
                    cnnMySql.Commande.CommandText += "LOAD DATA LOCAL INFILE \"" + script + "\"INTO TABLE livraisons_localisation FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idlivraison,iddetail_transac,idlocalisation_stock,qte_livree,detail_coupe,pieces,avant);";

                    script = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPLSLIV.txt";
                    cnnMySql.Commande.CommandText += "LOAD DATA LOCAL INFILE \"" + script + "\"INTO TABLE localisationstock FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(id,idlocalisation,idstock,quantite);";
                    // Doubles the backslashes of the Windows paths inside the MySQL string
                    // literals, where a single backslash would be read as an escape. The '\r\n' in
                    // the SQL are real control characters, not backslashes, so this replacement
                    // leaves them unchanged.
                    cnnMySql.Commande.CommandText = cnnMySql.Commande.CommandText.Replace("\\", "\\\\");
                    cnnMySql.ExecuteNonQuery();

                    cnnMySql.Fermer();

                    MessageBox.Show("Terminé");
    
                }
                // Reached after the completion message. The buttons come back and isFinished is
                // set once the data has been loaded.
                frm.SetButtons(1);
                isFinished = true;
            }
        }
    }
}
