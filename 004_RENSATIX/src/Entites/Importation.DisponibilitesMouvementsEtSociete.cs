/*
 * Imports three '~'-delimited text exports into MySQL and reports progress on an import form. Each
 * method counts the file's lines for the progress maximum, reads the file through a memory-mapped
 * view line by line, strips NUL characters, splits on '~', and writes the failing lines to an
 * error log in the application folder at the end. Availability rows are saved one at a time.
 * Inventory movements are resolved to product, stock and user ids and collected into a
 * pipe-delimited temporary file instead of being inserted. The company import saves settings rows,
 * then rebuilds branches from a fixed file. Every loop stops early when the shared isClosing flag
 * is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MySqlConnector;
using System.Windows.Forms;
using System.IO.MemoryMappedFiles;
using System.Text;

namespace RENSATIX.Entites
{
    internal partial class Importation
    {
        /// <summary>
        /// Rebuilds the disponibilite table. Fields 0 to 3 of each line are a supplier code or
        /// number, two dates in yyyyMMdd form and a text value. Lines are saved one by one, so a
        /// failing line is logged and the lines after it still import.
        /// </summary>
        public static void ImporterDisponibilites(string FilePath, frmImportation frm)
        {
            // Stays false while the import runs; it is set back to true on the early return below
            // and after the error log is written.
            isFinished = false;
            // Blank lines are counted too, because cpt below is also incremented for blank lines,
            // so cpt reaches max on a full read.
            int max = File.ReadLines(FilePath).Count();
            int cpt = 0;
            string ligneRead = "";
            frm.SetMax(max);
            // Grows by "\r\n<line>\r\n<message>" for each failing line and is written out once
            // after the loop.
            string errorLog = "";

            try
            {
                // Opens and immediately releases a mapping of the file so that a lock or access
                // error shows up as a message before any line is read. On failure the method
                // returns here: no error log is written and isFinished is set back to true. The
                // disponibilite table is left untouched in that case.
                MemoryMappedFile.CreateFromFile(FilePath).Dispose();
            }
            catch (Exception exep)
            {
                MessageBox.Show(exep.Message);
                isFinished = true;
                return;
            }

            // The table is emptied before any line is parsed. A run stopped by isClosing, or one
            // with many failing lines, leaves only the rows saved up to that point.
            ConnexionMySQL cbd = new ConnexionMySQL();
            cbd.Commande.CommandText = "TRUNCATE TABLE disponibilite";
            cbd.ExecuteNonQuery();

            // The loop ends at end of file or as soon as isClosing becomes true between two lines.
            // The error log is still written in either case.
            using (MemoryMappedFile mmf = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream mmf_stream = mmf.CreateViewStream();
                using (StreamReader Reader = new StreamReader(mmf_stream, Encoding.UTF7))
                {

                    string strLine;

                    while ((strLine = Reader.ReadLine()) != null && !isClosing)
                    {
                        try
                        {

                            // Counted before the blank check so that the displayed "cpt/max"
                            // matches the line count taken above.
                            cpt++;
                            // The view stream can run past the file's real end, up to the page
                            // size, and those extra bytes read as NUL characters. Removing them
                            // turns that tail into empty lines, which the check below then skips.
                            strLine = strLine.Replace("\0", "");
                            if (strLine != "")
                            {

                                frm.SetProgress(cpt);
                                frm.SetQuantite(cpt + "/" + max);

                                ligneRead = strLine;
                                // A line with fewer than four fields, or a date that is not
                                // exactly yyyyMMdd (for example seven digits), throws here. The
                                // catch below logs the line and moves on.
                                string[] ligne = ligneRead.Split('~');
                                // The supplier is found from field 0, and its Id is stored with
                                // the two parsed dates and field 3. The last argument is always
                                // passed as false.
                                Disponibilite dispo = new Disponibilite(DateTime.ParseExact(ligne[1], "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture), DateTime.ParseExact(ligne[2], "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture), ligne[3], FournisseurService.GetFournisseurServiceParCodeOuNo(ligne[0]).Id, false);
                                dispo.Enregistrer();
                                frm.SetProgress(cpt);
                                frm.SetQuantite(cpt + "/" + max);
                            }

                            if (cpt % 1000 == 0)
                                mmf_stream.Flush();
                        }
                        catch (Exception ex)
                        {
                            // ligneRead was set to the current line before any parsing, so the log
                            // shows the exact text that failed. That line is not retried.
                            errorLog += "\r\n" + ligneRead + "\r\n" + ex.Message;
                        }
                    }
                }
                // Re-enables the form's buttons once reading stops, whether the file ended or the
                // import was interrupted.
                frm.SetButtons(1);
                // Overwrites the log from any earlier run. If no line failed, the file is written
                // empty.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogDispo.txt", errorLog);
                errorLog = "";
                isFinished = true;
            }
        }
        /// <summary>
        /// Empties mouvementinv, then turns each movement line into a row of ids and normalised
        /// values written to params\TEMPMOUVEMENT.txt. No movement row is inserted by this method.
        /// </summary>
        public static void ImporterMouvementInventaire(string FilePath, frmImportation frm)
        {
            ConnexionMySQL cbd = new ConnexionMySQL();
            cbd.Commande.CommandText = "TRUNCATE TABLE mouvementinv;";
            cbd.ExecuteNonQuery();

            int max = File.ReadLines(FilePath).Count();

            frm.SetMax(max + 10);
            int cpt = 0;
            string ligneRead = "";
            string errorLog = "";
            List<string> lstbulk = new List<string>();

            // One connection and one command serve both id lookups on every line. The parameters
            // are declared once, and only their values change from line to line. The connection
            // stays open until the loop ends.
            MySqlConnection conn = new MySqlConnection(Util.GetConnectionString(null, true));
            MySqlCommand cmd = new MySqlCommand();
            cmd.Connection = conn;
            cmd.Parameters.Add("@produit", MySqlDbType.String);
            cmd.Parameters.Add("@stock", MySqlDbType.Int32);
            cmd.Parameters.Add("@idProd", MySqlDbType.Int32);
            cmd.Connection.Open();

            using (MemoryMappedFile mmf = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream mmf_stream = mmf.CreateViewStream();
                using (StreamReader Reader = new StreamReader(mmf_stream, Encoding.UTF7))
                {
                    string strLine;
                    while ((strLine = Reader.ReadLine()) != null && !isClosing)
                    {
                        cpt++;
                        strLine = strLine.Replace("\0", "");
                        // Lines are trimmed here as well, so lines holding only spaces also count
                        // as blank and are skipped.
                        strLine = strLine.Trim();
                        if (strLine != "")
                        {
                            ligneRead = strLine;
                            string[] ligne = ligneRead.Split('~');

                            // At least 15 fields are needed, up to index 14. Shorter lines are the
                            // only ones this method writes to errorLog.
                            if (ligne.Length < 15)
                            {
                                errorLog += "\r\n" + ligneRead + "\r\n" + "Nombre de colonnes insuffisant";
                                continue;
                            }

                            string produitNo = ligne[0].Trim();
                            string stockInterne = ligne[1].Trim();
                            string date = ligne[2].Trim();
                            string heure = ligne[3].Trim();
                            string quantite = ligne[4].Trim();
                            string prix = ligne[5].Trim();
                            string no = ligne[6].Trim();
                            string coutMoyen = ligne[7].Trim();
                            string prixCout = ligne[8].Trim();
                            string prixCoutMoyen = ligne[9].Trim();
                            string barcode = ligne[10].Trim();
                            string usager = ligne[11].Trim();
                            string titre = ligne[12].Trim();
                            string commentaire = ligne[13].Trim();
                            string facture = ligne[14].Trim();
                            // Lines whose title marks a cancelled document produce no row. Because
                            // continue jumps past the progress update at the end of the loop, the
                            // bar only moves on the next line that reaches it.
                            switch (titre)
                            {
                                case "BV L. annulée":
                                case "Fac. L. annulée":
                                case "Com. L. annulée":
                                case "BV annulé":
                                case "Liv. L. annulée":
                                case "Fac. annulée":
                                    continue;
                            }

                            int idProduit = 0;
                            int idStock = 0;

                            // An empty or non-integer stock number becomes "0". For example, "A3"
                            // becomes "0", while "12" is kept.
                            if (stockInterne == "")
                                stockInterne = "0";

                            if (!int.TryParse(stockInterne, out _))
                                stockInterne = "0";

                            cmd.Parameters["@produit"].Value = produitNo;
                            cmd.Parameters["@stock"].Value = stockInterne;
                            // The product number is matched with LIKE, so any % or _ in it acts as
                            // a wildcard. ExecuteScalar returns the first Id found, and idProduit
                            // stays 0 when nothing matches.
                            cmd.CommandText = "SELECT Id FROM produit WHERE Numero like @produit;";

                            object oProduitId = cmd.ExecuteScalar();
                            if (oProduitId != null)
                                idProduit = (int)oProduitId;

                            cmd.Parameters["@idProd"].Value = idProduit;
                            // The stock is looked up by stock number and resolved product id
                            // together. When the product was not found, the lookup uses product id
                            // 0, and idStock stays 0 when nothing matches.
                            cmd.CommandText = "SELECT Id FROM stock WHERE numero = @stock and idproduit = @idProd;";
                            object oStockId = cmd.ExecuteScalar();
                            if (oStockId != null)
                                idStock = (int)oStockId;

                            // Any date that is not exactly 8 characters becomes "00010101". The
                            // line below turns an 8-character value abcdefgh into abcd-ef-gh, so a
                            // bad date comes out as 0001-01-01.
                            if (date.Length != 8)
                            {
                                date = "00010101";
                            }

                            date = date.Substring(0, 4) + "-" + date.Substring(4, 2) + "-" + date.Substring(6, 2);


                            // Colons are removed first, so "14:30:05" and "143005" both give
                            // "143005", which becomes "14:30:05" again below. A 5-digit time such
                            // as "93005" becomes "00:00:00".
                            heure = heure.Replace(":", "");
                            if (heure.Length != 6)
                            {
                                heure = "000000";
                            }
                            heure = heure.Substring(0, 2) + ":" + heure.Substring(2, 2) + ":" + heure.Substring(4, 2);

                            string dateHeure = date + " " + heure;
                            // Decimal commas become periods, so "12,50" becomes "12.50". quantite
                            // and commentaire go into the row exactly as read.
                            no = no.Replace(",", ".");
                            coutMoyen = coutMoyen.Replace(",", ".");
                            prix = prix.Replace(",", ".");
                            prixCoutMoyen = prixCoutMoyen.Replace(",", ".");
                            prixCout = prixCout.Replace(",", ".");
                            barcode = barcode.Replace(",", ".");

                            int idusager = 0;
                            // User names must match exactly against the cached list. An unknown
                            // name gives user id 0.
                            Usager u = Singleton.GetInstance.LstUsagers.Find(us => us.NomUsager == usager);
                            if (u != null)
                                idusager = u.Id;


                            // An empty invoice number becomes "1". A non-numeric or out-of-range
                            // one, such as "12A", makes the conversion throw; the empty catch
                            // swallows it and leaves nombillet at 1.
                            if (facture == "")
                                facture = "1";
                            int nombillet = 1;

                            try
                            {
                                nombillet = Convert.ToInt32(facture);
                            }
                            catch { }

                            MouvementInv.ActionPosee actionP;
                            MouvementInv.Provenance prov;
                            // Maps the title to a provenance and an action. Only "Nouveau produit"
                            // gives creer. Every other case, including titles not listed, gives
                            // modifier, and unlisted titles fall back to ajustement. Both
                            // spellings of "BV L. détruite", with and without a trailing quote,
                            // map to bv.
                            switch (titre)
                            {
                                case "Livraison":
                                    prov = MouvementInv.Provenance.livraison;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "BV":
                                    prov = MouvementInv.Provenance.bv;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Réception":
                                    prov = MouvementInv.Provenance.reception;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Commande":
                                    prov = MouvementInv.Provenance.commande;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "BV L. détruite":
                                    prov = MouvementInv.Provenance.bv;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "BV L. détruite\"":
                                    prov = MouvementInv.Provenance.bv;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Com. Ligne détruite":
                                    prov = MouvementInv.Provenance.commande;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Liv. Ligne détruite":
                                    prov = MouvementInv.Provenance.livraison;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Liv. L. détruite":
                                    prov = MouvementInv.Provenance.livraison;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Réc. L. annulée":
                                    prov = MouvementInv.Provenance.reception;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Annuel":
                                    prov = MouvementInv.Provenance.annuel;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Aj. réserve":
                                    prov = MouvementInv.Provenance.ajustement;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Fac. L. détruite":
                                    prov = MouvementInv.Provenance.facture;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Aj. main":
                                    prov = MouvementInv.Provenance.ajustement;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Aj. localisation":
                                    prov = MouvementInv.Provenance.ajustement;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Prise d'inventaire":
                                    prov = MouvementInv.Provenance.ajustement;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "An. Prise d'inventaire":
                                    prov = MouvementInv.Provenance.annuel;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Com. L. détruite":
                                    prov = MouvementInv.Provenance.commande;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Nouveau produit":
                                    prov = MouvementInv.Provenance.creationCode;
                                    actionP = MouvementInv.ActionPosee.creer;
                                    break;
                                case "Facture directe":
                                    prov = MouvementInv.Provenance.facture;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Ajustement qté":
                                    prov = MouvementInv.Provenance.ajustement;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Aj. commande":
                                    prov = MouvementInv.Provenance.ajustement;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Aj. cout":
                                    prov = MouvementInv.Provenance.ajustement;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Aj. prix":
                                    prov = MouvementInv.Provenance.ajustement;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Ajustement coût":
                                    prov = MouvementInv.Provenance.ajustement;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Ajustement prix":
                                    prov = MouvementInv.Provenance.ajustement;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Réquisition":
                                    prov = MouvementInv.Provenance.requisition;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "An. localisation":
                                    prov = MouvementInv.Provenance.annuel;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "BV-quantité modifiée":
                                    prov = MouvementInv.Provenance.bv;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                case "Liv. - Qté modifiée":
                                    prov = MouvementInv.Provenance.livraison;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                                default:
                                    prov = MouvementInv.Provenance.ajustement;
                                    actionP = MouvementInv.ActionPosee.modifier;
                                    break;
                            }

                            // Builds one row of 15 '|'-separated fields: a literal 0, product id,
                            // stock id, user id, invoice number, "yyyy-MM-dd HH:mm:ss", quantity,
                            // comment, price, provenance and action as their integer values, no,
                            // average cost, cost price and barcode.
                            lstbulk.Add("0"
                                + "|" + idProduit
                                + "|" + idStock
                                + "|" + idusager
                                + "|" + nombillet
                                + "|" + dateHeure
                                + "|" + quantite
                                + "|" + commentaire
                                + "|" + prix
                                + "|" + ((int)prov)
                                + "|" + ((int)actionP)
                                + "|" + no
                                + "|" + coutMoyen
                                + "|" + prixCout
                                + "|" + barcode);

                        }

                        if (cpt % 1000 == 0)
                            mmf_stream.Flush();

                        frm.SetProgress(cpt);
                        frm.SetQuantite(cpt + "/" + max);
                    }

                    // Closed only after every line has been handled. The lookups above rely on it
                    // being open for the whole loop.
                    cmd.Connection.Close();

                    // The whole list is written in one call after reading ends, one row per line,
                    // in UTF-8 without a byte order mark. This replaces the previous file. An
                    // interrupted run writes only the rows collected so far.
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPMOUVEMENT.txt", lstbulk, new UTF8Encoding(false));

                }

                frm.SetButtons(1);
                // Holds only the lines rejected for having too few columns.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogMouvementInventaire.txt", errorLog);
                errorLog = "";
            }
        }
        /// <summary>
        /// Works in two phases. First it saves one Parametre per line of the given company file.
        /// Then it reads params/IMPORTATION/i_succursale.txt from the application folder and adds
        /// or updates branches.
        /// </summary>
        public static void ImporterSociete(string FilePath, frmImportation frm)
        {
            // These hold fields 28 and 26 of the last company line read. The branch phase uses
            // them as the main and secondary logo paths for branches it creates.
            string filePath = string.Empty;
            string filePath2 = string.Empty;


            isFinished = false;
            int max = File.ReadLines(FilePath).Count();
            int cpt = 0;
            string ligneRead = "";
            frm.SetMax(max);
            string errorLog = "";

            // This loop has no per-line catch, so a conversion error on a company line ends the
            // method before the branch phase runs.
            using (MemoryMappedFile mmf = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream mmf_stream = mmf.CreateViewStream();
                using (StreamReader Reader = new StreamReader(mmf_stream, Encoding.UTF7))
                {
                    string strLine;
                    while ((strLine = Reader.ReadLine()) != null && !isClosing)
                    {
                        cpt++;
                        strLine = strLine.Replace("\0", "");
                        if (strLine != "")
                        {
                            frm.SetProgress(cpt);
                            frm.SetQuantite(cpt + "/" + max);

                            ligneRead = strLine;
                            string[] ligne = ligneRead.Split('~');

                            // Each optional integer field follows the same rule: an empty field
                            // gives 0, and anything else goes through Convert.ToInt32, which
                            // throws on non-numeric text.
                            int typeDocV = 0;
                            if (ligne[0] != "")
                                typeDocV = Convert.ToInt32(ligne[0]);

                            int typeDocC = 0;
                            if (ligne[1] != "")
                                typeDocC = Convert.ToInt32(ligne[1]);

                            int succursaleExp = 0;
                            if (ligne[2] != "")
                                succursaleExp = Convert.ToInt32(ligne[2]);

                            int succursaleRes = 0;
                            if (ligne[3] != "")
                                succursaleRes = Convert.ToInt32(ligne[3]);

                            int ecartDateInv = 0;
                            if (ligne[4] != "")
                                ecartDateInv = Convert.ToInt32(ligne[4]);

                            int jourMarge = 0;
                            if (ligne[5] != "")
                                jourMarge = Convert.ToInt32(ligne[5]);

                            string TypeVentePrix = ligne[6];

                            double pourcentGuarantie = 0;
                            if (ligne[7] != "")
                                pourcentGuarantie = Math.Round((Methodes.champDouble(ligne[7]) - 1), 2, MidpointRounding.AwayFromZero);

                            int compagnie = 0;
                            if (ligne[8] != "")
                                compagnie = Convert.ToInt32(ligne[8]);

                            int jourValiditeCredit = 0;
                            if (ligne[9] != "")
                                jourValiditeCredit = Convert.ToInt32(ligne[9]);

                            int tbFicVentePrixInv = 0;
                            if (ligne[10] != "")
                                tbFicVentePrixInv = Convert.ToInt32(ligne[10]);

                            int typeDoc = 0;
                            if (ligne[12] != "")
                                typeDoc = Convert.ToInt32(ligne[12]);

                            string cheminExpLot = ligne[13];
                            string cheminExpCode = ligne[14];
                            // The tax group id is looked up using the text of field 14.
                            int idTaxes = GroupTaxes.GetIdGroupTaxParAbreviation(cheminExpCode);

                            int idxExpLot = 0;
                            if (ligne[15] != "")
                                idxExpLot = Convert.ToInt32(ligne[15]);

                            int idxExpCode = 0;
                            if (ligne[16] != "")
                                idxExpCode = Convert.ToInt32(ligne[16]);

                            int idxBA = 0;
                            if (ligne[17] != "")
                                idxBA = Convert.ToInt32(ligne[17]);

                            int idxCodeAb = 0;
                            if (ligne[18] != "")
                                idxCodeAb = Convert.ToInt32(ligne[18]);

                            int idxImp8500 = 0;
                            if (ligne[19] != "")
                                idxImp8500 = Convert.ToInt32(ligne[19]);

                            // The flag is inverted. An empty field or "0" becomes 1, so
                            // imprimerSurVente is true; any other number becomes 0, so it is
                            // false.
                            if (idxImp8500 == 0)
                                idxImp8500 = 1;
                            else
                                idxImp8500 = 0;

                            int idCieCarteCadeau = 0;
                            if (ligne[20] != "")
                                idCieCarteCadeau = Convert.ToInt32(ligne[20]);

                            int tarifTable = 0;
                            string nomTarifTable = ligne[21];
                            // If the lookup throws, for instance because no entry has that
                            // description, tarifTable stays 0.
                            try
                            {
                                tarifTable = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetEntiteParDescription(TypesEntite.Batiment, nomTarifTable).Id;
                            }
                            catch { }

                            string formatCodeBarres = ligne[22];
                            bool verifMajSuccDepot = false;

                            // The field is read as an integer and any nonzero value means true.
                            // For example, "2" gives true and "0" gives false.
                            if (ligne[23] != "")
                                verifMajSuccDepot = Convert.ToBoolean(Convert.ToInt32(ligne[23]));

                            double firstQte = Methodes.champDouble(ligne[25]);
                            filePath2 = ligne[26];
                            string GestionColis = ligne[27];
                            filePath = ligne[28];
                            string heureWS = ligne[29];
                            string cheminEtatSucc = ligne[31];
                            string cheminEtat2InvSucc = ligne[32];
                            string caisseSystem = ligne[33];
                            string tablePrintOption = ligne[34];
                            string emailEnvoiChezNous = ligne[36];
                            string scannage = ligne[38];
                            int promo = 1;
                            if (ligne[39] != "")
                                promo = Convert.ToInt32(ligne[39]);

                            int ignorerFinAnnee = 0;
                            if (ligne[40] != "")
                                ignorerFinAnnee = Convert.ToInt32(ligne[40]);

                            int savePrintSucc = 0;
                            if (ligne[41] != "")
                                savePrintSucc = Convert.ToInt32(ligne[41]);

                            int suiviAchat = 0;
                            if (ligne[42] != "")
                                suiviAchat = Convert.ToInt32(ligne[42]);

                            string invSelectAll = ligne[43];
                            string keyOseriTP = ligne[44];
                            string emailName = ligne[45];
                            int pasCouleurFactDirecte = 0;
                            if (ligne[46] != "")
                                pasCouleurFactDirecte = Convert.ToInt32(ligne[46]);

                            int modifierPrixProm = 0;
                            if (ligne[47] != "")
                                modifierPrixProm = Convert.ToInt32(ligne[47]);

                            string tabPrixInvV = ligne[48].Trim();
                            // "0" or an empty field gives p1, and A, B and C give p10, p11 and
                            // p12. Any other text is parsed as a number and cast to the enum, so
                            // "5" gives enum value 5 and a letter such as "D" throws.
                            TabPrix tabletteDefaut = TabPrix.p1;
                            switch (tabPrixInvV)
                            {
                                case "0":
                                case "":
                                    tabletteDefaut = TabPrix.p1;
                                    break;
                                case "A":
                                    tabletteDefaut = TabPrix.p10;
                                    break;
                                case "B":
                                    tabletteDefaut = TabPrix.p11;
                                    break;
                                case "C":
                                    tabletteDefaut = TabPrix.p12;
                                    break;
                                default:
                                    tabletteDefaut = (TabPrix)Convert.ToInt16(tabPrixInvV);
                                    break;
                            }

                            // Each of these flags is true for any nonzero source value.
                            bool imprimerSurVente = Convert.ToBoolean(idxImp8500);
                            bool imprimerLotsPesticide = Convert.ToBoolean(compagnie);
                            bool masquerVerificationDatesProduitsDejaCommande = Convert.ToBoolean(tbFicVentePrixInv);
                            bool suiviAchatActif = Convert.ToBoolean(suiviAchat);

                            // Fields 49 to 54 are read directly, so a company line needs at least
                            // 55 fields or it throws. Many arguments are fixed values rather than
                            // fields from the file.
                            Parametre p = new Parametre(TypeVentePrix, typeDocC, ecartDateInv, succursaleExp, jourMarge, succursaleRes, ignorerFinAnnee
                                , formatCodeBarres, tarifTable, idTaxes, cheminExpLot, masquerVerificationDatesProduitsDejaCommande, imprimerLotsPesticide, imprimerSurVente
                                , GestionColis, heureWS, cheminEtatSucc, cheminEtat2InvSucc, scannage, caisseSystem, tablePrintOption, suiviAchatActif, tablePrintOption
                                , emailEnvoiChezNous, typeDocV, pourcentGuarantie, invSelectAll, keyOseriTP, emailName, pasCouleurFactDirecte.ToString(), 3
                                , modifierPrixProm.ToString(), false, false, string.Empty, false, 0
                                , ligne[49], ligne[50], ligne[51], ligne[52], ligne[53], ligne[54]
                                , string.Empty, string.Empty, string.Empty, string.Empty, string.Empty
                                , Parametre.ImpressionEtiquette.manuelle, false, false, string.Empty, false, false, false
                                , Parametre.ImpressionFournisseurBL.nePasImprimerFourn, false, false
                                , Parametre.GestionComptabilite.acomba);

                            p.Enregistrer();

                            frm.SetProgress(cpt);
                            frm.SetQuantite(cpt + "/" + max);
                        }
                    }
                }
                frm.SetButtons(1);
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogSociete.txt", errorLog);
                errorLog = "";
                isFinished = true;
            }


            // The branch file path is fixed relative to the application folder and does not depend
            // on the FilePath argument.
            FilePath = AppDomain.CurrentDomain.BaseDirectory + @"params/IMPORTATION/i_succursale.txt";



            // The counters and log are reset so this phase reports its own progress and writes its
            // own log.
            isFinished = false;
            max = File.ReadLines(FilePath).Count();
            cpt = 0;
            ligneRead = "";
            frm.SetMax(max + 1);
            errorLog = "";
            // Emptied before the branch file is read, so the table ends up holding only the
            // branches found in that file.
            ConnexionMySQL cbd = new ConnexionMySQL();
            cbd.Commande.CommandText = "TRUNCATE TABLE succursale;";
            cbd.ExecuteNonQuery();


            using (MemoryMappedFile mmf = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream mmf_stream = mmf.CreateViewStream();
                using (StreamReader Reader = new StreamReader(mmf_stream, Encoding.UTF7))
                {
                    string strLine;
                    while ((strLine = Reader.ReadLine()) != null && !isClosing)
                    {
                        // Each branch line is wrapped in its own catch, so one bad line is logged
                        // and the rest are still processed.
                        try
                        {
                            cpt++;
                            strLine = strLine.Replace("\0", "");
                            if (strLine != "")
                            {
                                ligneRead = strLine;
                                string[] ligne = ligneRead.Split('~');

                                // Fields 0 to 3 and field 6 are used: number, name, two address
                                // lines and phone. A line with fewer than 7 fields throws and is
                                // logged.
                                string NumSuccursale = ligne[0];
                                string nomSucc = ligne[1];
                                string adresse1 = ligne[2];
                                string adresse2 = ligne[3];
                                string tel = ligne[6];

                                // An empty number becomes 1. A non-numeric number, such as "B2",
                                // also stays 1 because the conversion error is swallowed, so that
                                // line updates or creates branch 1.
                                if (NumSuccursale == "")
                                {
                                    NumSuccursale = "1";
                                }
                                int SuccNo = 1;
                                try
                                {
                                    SuccNo = Convert.ToInt32(NumSuccursale);
                                }
                                catch { }

                                // The two address lines are joined by a line break and trimmed.
                                // When the second line is empty, the trailing break is removed.
                                string adresseComplete = adresse1 + Environment.NewLine + adresse2;
                                adresseComplete = adresseComplete.Trim();

                                // succursale was emptied above, so when this lookup reads that
                                // table, a match can only be a branch number that already appeared
                                // earlier in this same file.
                                var existante = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleParId(SuccNo);

                                if (existante == null)
                                {
                                    // New branches are marked active, take their logo paths from
                                    // the last company line, and leave every other text field
                                    // empty.
                                    var succ = new Succursale
                                    {
                                        numero = SuccNo,
                                        nom = nomSucc,
                                        adresse = adresseComplete,
                                        telephone = tel,
                                        statut = true,
                                        impCeuillette = string.Empty,
                                        impLivraison = string.Empty,
                                        folio = string.Empty,
                                        nomCaisseMembre = string.Empty,
                                        nomMembre = string.Empty,
                                        numIdCaisse = string.Empty,
                                        LogoPrincipal = filePath,
                                        LogoSecondaire = filePath2,
                                        ImprimanteDefautEtiquette = string.Empty,
                                        SiteWeb = string.Empty,
                                        Ville = string.Empty,
                                        CodePostal = string.Empty
                                    };

                                    // The main logo file is read and compressed into
                                    // LogoCompagnie. If the file cannot be read, the branch is
                                    // still added without that data.
                                    if (!string.IsNullOrWhiteSpace(filePath))
                                    {
                                        try
                                        {
                                            var bytes = File.ReadAllBytes(filePath);
                                            succ.LogoCompagnie = Methodes.CompressByteArray(bytes);
                                        }
                                        catch { /* ignore s’il y a un souci d’accès fichier */ }
                                    }

                                    succ.Ajouter();
                                }
                                else
                                {
                                    // A repeated branch number overwrites only the name, address,
                                    // phone and active flag. The logo paths and other fields keep
                                    // the values from its first line.
                                    existante.nom = nomSucc;
                                    existante.adresse = adresseComplete;
                                    existante.telephone = tel;
                                    existante.statut = true;
                                    existante.Modifier();
                                }



                            }

                            if (cpt % 1000 == 0)
                                mmf_stream.Flush();
                        }
                        catch (Exception ex)
                        {
                            errorLog += "\r\n" + ligneRead + "\r\n" + ex.Message;
                        }
                    }
                }
                frm.SetButtons(1);
                // Overwrites the previous branch log. Each entry is the failing line followed by
                // its exception message.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogBat.txt", errorLog);
                errorLog = "";
                isFinished = true;
            }

        }

    }
}
