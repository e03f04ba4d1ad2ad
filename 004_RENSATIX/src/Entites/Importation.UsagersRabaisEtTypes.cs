/*
 * Imports users with their permissions, client discounts and three kinds of entity types from
 * tilde-separated text files into the MySQL database, while reporting progress to an import form.
 * Every method follows the same pattern: count the file's lines, clear the target rows, read the
 * file through a memory-mapped view one line at a time, then build and save one entity for each
 * nonblank line. A line that fails does not stop the run; its raw text and the error message are
 * added to a log that is written next to the executable when the run ends. The static flags
 * isFinished and isClosing are shared with the rest of the class: isFinished is cleared at the
 * start and set at the end, and isClosing is checked before each line so a run can stop early.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    internal partial class Importation
    {
        /// <summary>
        /// Replaces every user and permission except the row with Id 1 with the contents of the
        /// file, one user per line, each carrying a Permission built from the line's flags.
        /// </summary>
        public static void ImporterUsager(string FilePath, frmImportation frm)
        {
            // Stays false for the whole run. It becomes true only after the error log is written,
            // or at once when the file is empty.
            isFinished = false;
            // Counts the lines in a separate full pass. The count only sets the progress maximum
            // and the "n/total" label, and it includes blank lines, which currentLine also counts,
            // so the last line shows total/total.
            long totalLine = System.Linq.Enumerable.Count(System.IO.File.ReadLines(FilePath));
            int currentLine = 0;
            string r = "";
            frm.SetMax(Convert.ToInt32(totalLine));
            string errorlog = "";
            // An empty file returns before any row is deleted. MemoryMappedFile.CreateFromFile
            // throws on a zero-length file, so this check must come before the mapping.
            if (totalLine == 0)
            {
                frm.SetButtons(1);
                isFinished = true;
                return;
            }

            ConnexionMySQL CnMySQL = new ConnexionMySQL();
            {
                var withBlock = CnMySQL.Commande;
                // Both statements spare Id 1, so that row survives the import. All other users and
                // permissions are deleted before any line is read, so a run stopped by isClosing
                // leaves only the lines read so far.
                withBlock.CommandText = "DELETE FROM usager where Id <> 1; DELETE FROM permission where Id <> 1; ";
                CnMySQL.ExecuteNonQuery();
                CnMySQL.Fermer();
            }

            // The file is mapped and read through a view stream instead of a plain file stream;
            // the view's length is rounded up to a page, which is why NUL characters are stripped
            // below.
            using (MemoryMappedFile memoryMappedFile = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream fluxVue = memoryMappedFile.CreateViewStream();
                // The bytes are decoded as UTF-7, while the count above uses File.ReadLines'
                // default UTF-8. Both passes split on the same line breaks, so the two counts
                // still match.
                using (StreamReader reader = new StreamReader(fluxVue, Encoding.UTF7))
                {
                    string line;

                    // isClosing is read before each line. Once it is set, the remaining lines are
                    // skipped, but the buttons, the log and isFinished are still handled after the
                    // loop.
                    while ((line = reader.ReadLine()) != null && !isClosing)
                    {
                        try
                        {
                            // Counts every line read, blank ones included, so progress stays
                            // aligned with totalLine.
                            currentLine++;
                            // Padding from the mapped view arrives as NUL characters. Removing
                            // them turns a padding-only tail into an empty line, which the check
                            // below skips.
                            line = line.Replace("\0", "");

                            // Call the callback to report progress
                            if (line != "")
                            {
                                // Progress is reported before the line is parsed and again after
                                // the save, so the bar moves even when the line then fails.
                                frm.SetProgress(Convert.ToInt32(currentLine));
                                frm.SetQuantite(currentLine.ToString() + "/" + totalLine.ToString());
                                r = line;
                                // Split keeps empty fields, so "a~~b" gives three values. A user
                                // line must have at least 93 fields (indices 0 to 92). A shorter
                                // line throws IndexOutOfRangeException, which the outer catch logs
                                // as malformed.
                                string[] Values = r.Split('~');
                                string Code = Values[0]; string Type = Values[1];
                                bool Contact = SafeConvertToBool(Values[2]); bool AjustGr = SafeConvertToBool(Values[3]); bool BillGr = SafeConvertToBool(Values[4]);
                                bool ChAdr = SafeConvertToBool(Values[5]); bool ChCond = SafeConvertToBool(Values[6]);
                                bool ChPU = SafeConvertToBool(Values[7]); bool ChPrix = SafeConvertToBool(Values[8]); bool CliFi = SafeConvertToBool(Values[9]); bool CliGr = SafeConvertToBool(Values[10]); bool CliSp = SafeConvertToBool(Values[11]);
                                bool Crédit = SafeConvertToBool(Values[12]); bool Délais = SafeConvertToBool(Values[13]); bool EdtEsc = SafeConvertToBool(Values[14]); bool EdtFact = SafeConvertToBool(Values[15]);


                                bool EditUV = false; bool PasswordUV = false;
                                // Field 16 packs two flags: "1" sets both, "2" sets edit only, "3"
                                // sets neither and "4" sets password only. Any other value, such
                                // as "" or "5", leaves both false, the same as "3".
                                if (Values[16] == "1")
                                {
                                    EditUV = true;
                                    PasswordUV = true;
                                }
                                if (Values[16] == "2")
                                {
                                    EditUV = true;
                                    PasswordUV = false;
                                }
                                if (Values[16] == "3")
                                {
                                    EditUV = false;
                                    PasswordUV = false;
                                }
                                if (Values[16] == "4")
                                {
                                    EditUV = false;
                                    PasswordUV = true;
                                }


                                bool ExécInfo = SafeConvertToBool(Values[17]); bool Actypro = SafeConvertToBool(Values[18]);
                                string FctVisibleM = Values[19]; bool Forcer = SafeConvertToBool(Values[20]); bool FrCons = SafeConvertToBool(Values[21]); bool FrCreation = SafeConvertToBool(Values[22]); bool FrData = SafeConvertToBool(Values[23]); bool FrUtil = SafeConvertToBool(Values[24]);
                                bool Garantie = SafeConvertToBool(Values[25]); bool GÉZ = SafeConvertToBool(Values[26]); bool GMap = SafeConvertToBool(Values[27]); bool GrPv = SafeConvertToBool(Values[28]); bool GrSerV = SafeConvertToBool(Values[29]); bool IdOuv = SafeConvertToBool(Values[30]); bool MntVente = SafeConvertToBool(Values[31]);
                                bool MulPVen = SafeConvertToBool(Values[32]); bool MulServ = SafeConvertToBool(Values[33]); bool MulVT = SafeConvertToBool(Values[34]);
                                bool Poste = SafeConvertToBool(Values[35]); bool PourOut = SafeConvertToBool(Values[36]); bool PrixMin = SafeConvertToBool(Values[37]); 
                                bool RecuCor = SafeConvertToBool(Values[38]); bool RecuMod = SafeConvertToBool(Values[39]); bool RecuVen = SafeConvertToBool(Values[40]);
                                bool TemAchat = SafeConvertToBool(Values[41]); bool TemSoumission = SafeConvertToBool(Values[42]); bool TemVente = SafeConvertToBool(Values[43]);
                                bool TemRepar = SafeConvertToBool(Values[44]); bool TemSub = SafeConvertToBool(Values[45]);
                                bool Utilitaire = SafeConvertToBool(Values[46]); bool Valider = SafeConvertToBool(Values[47]); bool VAchat = SafeConvertToBool(Values[48]); 
                                bool VCouran = SafeConvertToBool(Values[49]); bool VDémo = SafeConvertToBool(Values[50]); bool VenteEv = SafeConvertToBool(Values[51]); bool VisuVisible = SafeConvertToBool(Values[52]);

                                bool VueIF = SafeConvertToBool(Values[53]); bool VueImpr = SafeConvertToBool(Values[54]); bool VueOeil = SafeConvertToBool(Values[55]); bool VueRéal = SafeConvertToBool(Values[56]); 
                                bool VueVisu = SafeConvertToBool(Values[57]); bool Vuisualiser = SafeConvertToBool(Values[58]); bool FctVisible = SafeConvertToBool(Values[59]);
                                bool AjoutCaisse = SafeConvertToBool(Values[60]); bool VueEpargne = SafeConvertToBool(Values[61]); bool GestionSoumissions = SafeConvertToBool(Values[62]); bool GestionTemoignages = SafeConvertToBool(Values[63]);
                                bool GestionFactures = SafeConvertToBool(Values[64]); bool GestionRetour = SafeConvertToBool(Values[65]); 
                                bool VendreProdSousMarge = SafeConvertToBool(Values[66]); bool ShowMarginSummary = SafeConvertToBool(Values[67]); 
                                bool VueBalance = SafeConvertToBool(Values[68]); bool ClotureCaisse = SafeConvertToBool(Values[69]); bool VueSoldes = SafeConvertToBool(Values[70]);
                                bool OuvrirDepend = SafeConvertToBool(Values[71]); bool OuvrirMO = SafeConvertToBool(Values[72]); bool IP_OC = SafeConvertToBool(Values[73]);
                                bool SousCategorie = SafeConvertToBool(Values[74]); bool IPTravaux = SafeConvertToBool(Values[75]); bool IPCreditEtLtr = SafeConvertToBool(Values[76]); bool CreationEntite = SafeConvertToBool(Values[77]);
                                // The seller defaults to 1 when field 79 is empty. A non-numeric
                                // value makes Convert.ToInt32 throw FormatException before the
                                // inner try, so the line is logged as malformed and not as a
                                // permission error.
                                bool OuvrirInfo = SafeConvertToBool(Values[78]); int Vendeur = 1; if (Values[79] != "") { Vendeur = Convert.ToInt32(Values[79]); }
                                bool AfficherPrixAchat = SafeConvertToBool(Values[80]); bool PermSuppQBien = SafeConvertToBool(Values[81]); bool MajCreditAutoInventaire = SafeConvertToBool(Values[82]);
                                bool PermModifierEvenement = SafeConvertToBool(Values[83]); bool PermetEjouer = SafeConvertToBool(Values[84]); bool VoirBalances = SafeConvertToBool(Values[85]);
                                bool AdHocVisibility = SafeConvertToBool(Values[86]); bool BiblioEnrichissement = SafeConvertToBool(Values[87]); bool AffrichierMasquerCodeDepend = SafeConvertToBool(Values[88]);
                                // The text "0" in field 90 becomes an empty string, and any other
                                // text is kept unchanged.
                                bool FrSurfa3DActiver = SafeConvertToBool(Values[89]); string VerifierVendeurSurImpression = Values[90]; if (VerifierVendeurSurImpression.Equals("0")) VerifierVendeurSurImpression = string.Empty;
                                double ClotureCaisseMontant = Methodes.champDouble(Values[91]);

                                string ImpRecuDefaut = Values[92];
                                bool Mde_Conteneur_Small_Commande_Avec_Dimension_Volume = false;
                                // The flag is set only when the code trims to exactly "***". For
                                // example, " *** " matches and "**" does not.
                                if (Code.Trim() == "***")
                                {
                                    Mde_Conteneur_Small_Commande_Avec_Dimension_Volume = true;
                                }

                                bool Commande_Fermeture = false;
                                // This permission is derived rather than read: it is true when any
                                // of fields 41, 44 or 57 converts to true.
                                if (TemAchat || TemRepar || VueVisu)
                                {
                                    Commande_Fermeture = true;
                                }
                                int TypeVue = 0;
                                // Field 19 is compared as text. Exactly "2" gives TypeVue 1;
                                // anything else, including "2 " with a trailing space, gives 0.
                                if (FctVisibleM== "2")
                                {
                                    TypeVue = 1;
                                }
                                // Any exception thrown while building or saving the user is
                                // replaced by CorruptedPermissionException. Database errors are
                                // therefore logged with that exception's message and not with
                                // their own.
                                try
                                {
                                    // The arguments are positional. Apart from the code, the
                                    // seller, the receipt printer, the seller check, the closing
                                    // amount, the type, the view type and OuvrirInfo, every
                                    // argument is a fixed value.
                                    Usager newUsager = new Usager(Code, Vendeur, ImpRecuDefaut, "", true, Mde_Conteneur_Small_Commande_Avec_Dimension_Volume, VerifierVendeurSurImpression, ClotureCaisseMontant, Usager.DefaultMenu.ventes, "", "", Type, false, TypeVue, false, false, OuvrirInfo, 0, false, string.Empty, 0, 1, null, null, null, null, false, null, null);
                                    // Each flag's meaning comes only from its position, so adding,
                                    // removing or moving one argument shifts every flag after it.
                                    // Several parsed values fill more than one slot: FrCreation
                                    // and GrSerV fill three each, Contact fills four, and Crédit
                                    // fills a dozen.
                                    newUsager.Permissions = new Permission(CliSp, true, ChAdr, VDémo, Actypro, true, true, PermSuppQBien, Contact, BillGr, AjustGr, GestionRetour, FctVisible, ExécInfo, ChCond, IPCreditEtLtr, false, false, false, Permission.VendreProduitSousMarge.limite, EditUV, PasswordUV, false, VueImpr, TemSoumission, AdHocVisibility, Commande_Fermeture, VueIF, FrData, FrUtil, FrCons, PrixMin, AfficherPrixAchat, Vuisualiser, GrPv, GÉZ, VendreProdSousMarge, Garantie, false, ChPU, GestionFactures, IP_OC, IPTravaux, FctVisible, OuvrirDepend, Crédit, true, true, VenteEv, false, true, VAchat, Actypro, FrCreation, FrCreation, FrCreation, true, OuvrirMO, true, GrSerV, GrSerV, GrSerV, Contact, Contact, Contact, AjoutCaisse, MulVT, MulVT, Crédit, Crédit, Crédit, Crédit, Crédit, Crédit, Crédit, Crédit, Crédit, Crédit, Crédit, false, false, false, false, false, false, 0f, false, false, false, false, false, false, false, false, false, GMap, false, false, false, false, false, true, true, false, false, false, 0, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);

                                    newUsager.ImprimanteRecuDefault = "";
                                    newUsager.Enregistrer();
                                }
                                catch (Exception ex)
                                {
                                    throw new CustomExceptions.CorruptedPermissionException();
                                }

                                frm.SetProgress(Convert.ToInt32(currentLine));
                                frm.SetQuantite(currentLine.ToString() + "/" + totalLine.ToString());
                            }

                            // Flush the stream periodically to free up buffered data
                            if (currentLine % 1000 == 0)
                            {
                                // Because currentLine includes blank lines, this runs on every
                                // 1000th line read, whether or not that line was imported.
                                fluxVue.Flush();
                            }
                        }
                        catch (CustomExceptions.CorruptedPermissionException ex)
                        {
                            // This catch comes first, so permission failures log the exception's
                            // own message without the malformed-line note.
                            errorlog = errorlog + "\r\n" + r + "\r\n" + ex.Message;
                        }
                        catch (Exception ex)
                        {
                            // Every other failure, mostly short lines or bad numbers, logs the raw
                            // line, the French malformed-line note and the runtime message in
                            // parentheses.
                            errorlog = errorlog + "\r\n" + r + "\r\n" + "La ligne était mal formée." + "(" + ex.Message + ")";
                        }


                    }
                }
                // Reached both when the file is fully read and when isClosing stopped the loop.
                frm.SetButtons(1);
                // The log is overwritten on each run. With no failures it is written empty, which
                // replaces the previous run's log.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogUsagers.txt", errorlog);
                errorlog = "";
                isFinished = true;
            }
        }


        /// <summary>
        /// Rebuilds client discounts. Each line "client~category code~percent" adds one Rabais row
        /// under that client's RabaisEntete header, and the header is created the first time the
        /// client appears.
        /// </summary>
        public static void ImporterRabais(string FilePath, frmImportation frm)
        {
            isFinished = false;
            long totalLine = System.Linq.Enumerable.Count(System.IO.File.ReadLines(FilePath));
            // An empty file skips the whole import: no table is emptied, SetButtons is not called,
            // and isFinished keeps the false value set above.
            if (totalLine == 0)
            {
            }
            else
            {
                int currentLine = 0;
                string r = "";
                frm.SetMax(Convert.ToInt32(totalLine));
                string errorlog = "";

                ConnexionMySQL CnMySQL = new ConnexionMySQL();
                {
                    var withBlock = CnMySQL.Commande;
                    // TRUNCATE empties both discount tables before the file check below, so if the
                    // file cannot be opened, the tables stay empty.
                    withBlock.CommandText = "TRUNCATE TABLE rabaisClient; TRUNCATE TABLE rabaisEntete;";
                    CnMySQL.ExecuteNonQuery();
                }

                try
                {
                    // The mapping is opened and disposed at once only to surface an open failure,
                    // such as a locked file, as a message box. The method then returns without
                    // calling SetButtons or setting isFinished.
                    MemoryMappedFile memoryMappedFile = MemoryMappedFile.CreateFromFile(FilePath);
                    memoryMappedFile.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }

                using (MemoryMappedFile memoryMappedFile = MemoryMappedFile.CreateFromFile(FilePath))
                {
                    Stream fluxVue = memoryMappedFile.CreateViewStream();
                    using (StreamReader reader = new StreamReader(fluxVue, Encoding.UTF7))
                    {
                        string line;

                        List<Categorie> categories = Categorie.GetListeCategorie();

                        while ((line = reader.ReadLine()) != null && !isClosing)
                        {
                            try
                            {
                                currentLine++;
                                line = line.Replace("\0", "");

                                // Call the callback to report progress
                                if (line != "")
                                {
                                    frm.SetProgress(Convert.ToInt32(currentLine));
                                    frm.SetQuantite(currentLine.ToString() + "/" + totalLine.ToString());
                                    r = line;
                                    string[] Values = r.Split('~');
                                    string Client = Values[0];
                                    string CategorieX = Values[1];
                                    string PourcentRabaisClient = Values[2];
                                    double RabaisPourcent = 0d;

                                    RabaisPourcent = Methodes.champDouble(PourcentRabaisClient);

                                    int CategorieId = 0;
                                    // A failed category lookup is swallowed. CategorieId stays 0,
                                    // and the discount is saved with category 0 instead of being
                                    // logged.
                                    try
                                    {
                                        CategorieId = Categorie.GetCategorieIdParCode(CategorieX);
                                    }
                                    catch
                                    {
                                    }
                                    // Lines for the same client share one header. On the first
                                    // line the lookup returns null and a header is created; on
                                    // later lines the header is found, saved again with Modele 0,
                                    // and given another Rabais row.
                                    RabaisEntete UsedRabais = RabaisEntete.GetRabaisEnteteParClient(Client);
                                    if (UsedRabais == null)
                                    {
                                        UsedRabais = new RabaisEntete();
                                    }
                                    
                                    UsedRabais.Client = Client;
                                    UsedRabais.Modele = 0;
                                    RabaisEntete.EnregistrerRabaisEntete(UsedRabais);
                                    // The Id comes from a second lookup by client after saving,
                                    // not from UsedRabais. If that lookup returns null, the
                                    // NullReferenceException is caught and logged.
                                    int Id = RabaisEntete.GetRabaisEnteteParClient(Client).Id;
                                    Rabais newrabais = new Rabais();
                                    {
                                        newrabais.idRabais = Id;
                                        newrabais.Categorie = CategorieId;
                                        // The percentage is stored as a fraction: a field that
                                        // champDouble reads as 15 is saved as 0.15.
                                        newrabais.Pourcent = RabaisPourcent / 100;
                                    }

                                    Rabais.EnregistrerRabais(newrabais);

                                   

                                    frm.SetProgress(Convert.ToInt32(currentLine));
                                    frm.SetQuantite(currentLine.ToString() + "/" + totalLine.ToString());
                                }

                                // Flush the stream periodically to free up buffered data
                                if (currentLine % 1000 == 0)
                                {
                                    fluxVue.Flush();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Failures here log only the raw line and the exception message,
                                // without a malformed-line note.
                                errorlog = errorlog + "\r\n" + r + "\r\n" + ex.Message;
                            }


                        }
                    }
                    frm.SetButtons(1);
                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogRabais.txt", errorlog);
                    errorlog = "";
                    isFinished = true;
                }
            }
        }

        /// <summary>
        /// Replaces the service-call entity types: it deletes the rows with Type 1, then adds one
        /// AppelService TypeEntite per line and passes field 0 as both of its text arguments.
        /// </summary>
        public static void ImporterTypesAS(string FilePath, frmImportation frm)
        {
            isFinished = false;
            long totalLine = System.Linq.Enumerable.Count(System.IO.File.ReadLines(FilePath));
            int currentLine = 0;
            string r = "";
            frm.SetMax(Convert.ToInt32(totalLine));
            string errorlog = "";
            if (totalLine == 0)
            {
                frm.SetButtons(1);
                isFinished = true;
                return;
            }

            ConnexionMySQL CnMySQL = new ConnexionMySQL();
            {
                var withBlock = CnMySQL.Commande;
                // Only rows with Type = 1 are removed; entity types of other kinds are kept.
                withBlock.CommandText = "DELETE FROM typeentite where Type = 1;";
                CnMySQL.ExecuteNonQuery();
            }

            using (MemoryMappedFile memoryMappedFile = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream fluxVue = memoryMappedFile.CreateViewStream();
                using (StreamReader reader = new StreamReader(fluxVue, Encoding.UTF7))
                {
                    string line;

                    while ((line = reader.ReadLine()) != null && !isClosing)
                    {
                        try
                        {
                            currentLine++;
                            line = line.Replace("\0", "");

                            // Call the callback to report progress
                            if (line != "")
                            {
                                frm.SetProgress(Convert.ToInt32(currentLine));
                                frm.SetQuantite(currentLine.ToString() + "/" + totalLine.ToString());
                                r = line;
                                string[] Values = r.Split('~');
                                string Nom = Values[0];
                                // Only field 0 is read, so extra fields are ignored, and a line
                                // with no '~' is still imported as a single field.
                                TypeEntite NewTypes = new TypeEntite(0, Nom, Nom, TypesEntite.AppelService, 0, "", "", false);
                            
                                    NewTypes.Enregistrer();
                            


                                frm.SetProgress(Convert.ToInt32(currentLine));
                                frm.SetQuantite(currentLine.ToString() + "/" + totalLine.ToString());
                            }

                            // Flush the stream periodically to free up buffered data
                            if (currentLine % 1000 == 0)
                            {
                                fluxVue.Flush();
                            }
                        }
                        catch (Exception ex)
                        {
                            errorlog = errorlog + "\r\n" + r + "\r\n" + ex.Message;
                        }


                    }
                }
                frm.SetButtons(1);
                // Each type import writes its log under its own name here, so this log is not
                // mixed with the others.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogTypeAS.txt", errorlog);
                errorlog = "";
                isFinished = true;
            }
        }



        /// <summary>
        /// Replaces the building entity types: it deletes the rows with Type 2, then adds one
        /// Batiment TypeEntite per line, named from field 1.
        /// </summary>
        public static void ImporterTypesBatiment(string FilePath, frmImportation frm)
        {
            isFinished = false;
            long totalLine = System.Linq.Enumerable.Count(System.IO.File.ReadLines(FilePath));
            int currentLine = 0;
            string r = "";
            frm.SetMax(Convert.ToInt32(totalLine));
            string errorlog = "";
            if (totalLine == 0)
            {
                frm.SetButtons(1);
                isFinished = true;
                return;
            }

            ConnexionMySQL CnMySQL = new ConnexionMySQL();
            {
                var withBlock = CnMySQL.Commande;
                // Only rows with Type = 2 are removed before the insert loop.
                withBlock.CommandText = "DELETE FROM typeentite where Type = 2;";
                CnMySQL.ExecuteNonQuery();
            }

            using (MemoryMappedFile memoryMappedFile = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream fluxVue = memoryMappedFile.CreateViewStream();
                using (StreamReader reader = new StreamReader(fluxVue, Encoding.UTF7))
                {
                    string line;

                    while ((line = reader.ReadLine()) != null && !isClosing)
                    {
                        try
                        {
                            currentLine++;
                            line = line.Replace("\0", "");

                            // Call the callback to report progress
                            if (line != "")
                            {
                                frm.SetProgress(Convert.ToInt32(currentLine));
                                frm.SetQuantite(currentLine.ToString() + "/" + totalLine.ToString());
                                r = line;
                                string[] Values = r.Split('~');
                                string Code = Values[0];
                                // The name comes from the second field, so a line needs at least
                                // one '~'. A line without one throws IndexOutOfRangeException and
                                // is logged.
                                string Nom = Values[1];
                                TypeEntite NewTypes = new TypeEntite(0, Nom, Nom, TypesEntite.Batiment, 0, "", "", false);

                                    NewTypes.Enregistrer();
                               


                                frm.SetProgress(Convert.ToInt32(currentLine));
                                frm.SetQuantite(currentLine.ToString() + "/" + totalLine.ToString());
                            }

                            // Flush the stream periodically to free up buffered data
                            if (currentLine % 1000 == 0)
                            {
                                fluxVue.Flush();
                            }
                        }
                        catch (Exception ex)
                        {
                            errorlog = errorlog + "\r\n" + r + "\r\n" + ex.Message;
                        }


                    }
                }
                frm.SetButtons(1);
                // ImporterPiece writes to this same file name, so whichever of the two runs last
                // leaves its log here.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogBat.txt", errorlog);
                errorlog = "";
                isFinished = true;
            }
        }
        /// <summary>
        /// Replaces the room entity types: it deletes the rows with Type 4, then adds one Piece
        /// TypeEntite per line, named from field 0.
        /// </summary>
        public static void ImporterPiece(string FilePath, frmImportation frm)
        {
            isFinished = false;
            long totalLine = System.Linq.Enumerable.Count(System.IO.File.ReadLines(FilePath));
            int currentLine = 0;
            string r = "";
            frm.SetMax(Convert.ToInt32(totalLine));
            string errorlog = "";
            if (totalLine == 0)
            {
                frm.SetButtons(1);
                isFinished = true;
                return;
            }

            ConnexionMySQL CnMySQL = new ConnexionMySQL();
            {
                var withBlock = CnMySQL.Commande;
                withBlock.CommandText = "DELETE FROM typeentite where Type = 4;";
                CnMySQL.ExecuteNonQuery();
            }

            // This trial open runs after the DELETE. A failure shows the message and returns with
            // the Type 4 rows already removed, without calling SetButtons or setting isFinished.
            try
            {
                MemoryMappedFile memoryMappedFile = MemoryMappedFile.CreateFromFile(FilePath);
                memoryMappedFile.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            using (MemoryMappedFile memoryMappedFile = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream fluxVue = memoryMappedFile.CreateViewStream();
                using (StreamReader reader = new StreamReader(fluxVue, Encoding.UTF7))
                {
                    string line;

                    while ((line = reader.ReadLine()) != null && !isClosing)
                    {
                        try
                        {
                            currentLine++;
                            line = line.Replace("\0", "");

                            // Call the callback to report progress
                            if (line != "")
                            {
                                frm.SetProgress(Convert.ToInt32(currentLine));
                                frm.SetQuantite(currentLine.ToString() + "/" + totalLine.ToString());
                                r = line;
                                string[] Values = r.Split('~');
                                string Nom = Values[0];
                                TypeEntite NewTypes = new TypeEntite(0, Nom, Nom, TypesEntite.Piece, 0, "", "", false);

                                NewTypes.Enregistrer();
                            

                                frm.SetProgress(Convert.ToInt32(currentLine));
                                frm.SetQuantite(currentLine.ToString() + "/" + totalLine.ToString());
                            }

                            // Flush the stream periodically to free up buffered data
                            if (currentLine % 1000 == 0)
                            {
                                fluxVue.Flush();
                            }
                        }
                        catch (Exception ex)
                        {
                            errorlog = errorlog + "\r\n" + r + "\r\n" + ex.Message;
                        }
                    }
                }
                frm.SetButtons(1);
                // The log name matches the one in ImporterTypesBatiment, so running this import
                // replaces that method's last log.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogBat.txt", errorlog);
                errorlog = "";
                isFinished = true;
            }
        }
    }
}
