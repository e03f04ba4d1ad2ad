/*
 * Imports supplier orders and service calls from '~'-separated text exports into MySQL tables,
 * replacing whatever those tables held. ImporterCommande reads two exports in turn, in which a
 * line starting with '*' is an order line belonging to the last header line read. It resolves
 * codes to ids through preloaded lists, builds pipe-separated rows in memory, writes them to
 * temporary files and bulk-loads them with LOAD DATA LOCAL INFILE. AppelDeService does the same
 * for service calls, resolving some codes with one SQL query per line and adding each call's
 * follow-up text from its own file. Both methods read the static isClosing flag to stop early, set
 * the static isFinished flag, and report progress to the frmImportation passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using ControlesRensatix;
using System.IO.MemoryMappedFiles;
using MySqlConnector;
namespace RENSATIX.Entites
{
    partial class Importation
    {
        #region Méthodes

        #region Méthodes (Service)
        /// <summary>
        /// Both files feed the same headers and details lists and the same running IdCommande, so
        /// lines of the second file are numbered after those of the first. Nothing is written to
        /// the database until both files are read, and then the two tables are bulk-loaded in one
        /// command.
        /// </summary>
        public static void ImporterCommande(string FilePath1, string FilePath2, frmImportation frm)
        {
            // The tables are emptied before any parsing, so an exception later on leaves commande
            // and detail_commande empty.
            ConnexionMySQL connectionRensatix = new ConnexionMySQL();
            connectionRensatix.Commande.CommandText = "TRUNCATE TABLE commande; TRUNCATE TABLE detail_commande";
            connectionRensatix.ExecuteNonQuery();

            // isFinished is false from here until the last step, so any exception thrown in
            // between leaves it false.
            isFinished = false;
            // This separate pass gives the progress maximum; it counts blank lines too, as
            // Progress does below.
            int count = File.ReadLines(FilePath1).Count();
            frm.SetMax(count);
            int Progress = 0;
            string line = "";
            string refFourn = "";
            // Counts the header lines read so far; a detail line takes the current value, which is
            // the 1-based position of the header just before it.
            int IdCommande = 0;
            // The id of the delivery mode flagged Defaut; every detail row of both files ends with
            // it, in the mode_livraison column.
            int Sequence = Singleton.GetInstance.LstModeLivraison.Find(m => m.Defaut == true).IdModeLivraison;
            string ReferenceFacture = "";
            string erreurs = "";
            // Set by each header from its creation year and read by the detail lines after it; it
            // is not reset between the two files.
            bool isOldDate = false;
            List<string> headers = new List<string>();
            List<string> details = new List<string>();

            // Each list is read once and searched in memory for every line; rows are object arrays
            // whose indexes are given at each lookup below.
            List<object[]> lstProduits = GetLstProduits();
            List<object[]> lstStock = GetLstStock();
            List<object[]> lstTransac = GetLstTransac();
            List<object[]> lstDtlTransac = GetLstDtlTransac();

            MySqlConnection cnn = new MySqlConnection(Util.GetConnectionString());
            MySqlCommand cmd = new MySqlCommand();
            cmd.Connection = cnn;
            cmd.Connection.Open();
            // The file is read through a view of a memory-mapped file and decoded as UTF-7.
            using (var MMF = MemoryMappedFile.CreateFromFile(FilePath1))
            {
                Stream stream = MMF.CreateViewStream();
                using (var sr = new StreamReader(stream, Encoding.UTF7))
                {
                    // When isClosing is set, the loop stops at the next line, and the second loop
                    // below stops at once. The rows gathered so far are still written and loaded
                    // after the truncation.
                    while ((line = sr.ReadLine()) != null && !isClosing)
                    {
                        Progress++;
                        // A view of a mapped file can run past the file's end up to a page
                        // boundary and be filled with NUL characters. Stripping them turns such a
                        // trailing line into an empty one, which is skipped.
                        line = line.Replace("\0", "");
                        if (line != "")
                        {
                            // The empty check above makes Substring safe here; '*' marks an order
                            // line, any other first character a header.
                            if (line.Substring(0, 1) == "*")
                            {
                                // An order line of this file needs at least 12 '~'-separated
                                // fields, or the indexing below throws.
                                string[] fields = line.Split('~');

                                string noligne = fields[0].Trim().Replace("*", "");
                                string produit = fields[1].Trim();
                                string noEntrepot = fields[2].Trim();
                                string qteCommandee = fields[3].Trim();
                                string qteRecue = fields[4].Trim();
                                string prix = fields[5].Trim();
                                string etiquette = fields[6].Trim();
                                string unite = fields[7].Trim();
                                string dateLivraisonReelle = fields[8].Trim();
                                string dateLivraisonPrevue = fields[9].Trim();
                                string dateBO = fields[10].Trim();
                                string prixDetail = fields[11].Trim();

                                // Parsed with the invariant culture, so '.' is the decimal
                                // separator whatever the workstation's settings; an empty or
                                // non-numeric field throws and ends the import.
                                double QteCommandee = Convert.ToDouble(qteCommandee, CultureInfo.InvariantCulture.NumberFormat);
                                double QteRecue = Convert.ToDouble(qteRecue, CultureInfo.InvariantCulture.NumberFormat);
                                double Prix = Convert.ToDouble(prix, CultureInfo.InvariantCulture.NumberFormat);
                                // In this file, the value written as the detail price comes from
                                // field 7 and the transport fee from field 10.
                                double PrixDetail = Convert.ToDouble(unite, CultureInfo.InvariantCulture.NumberFormat);
                                double FraisTransport = Convert.ToDouble(dateBO, CultureInfo.InvariantCulture.NumberFormat);

                                // Any value not exactly 8 characters long is replaced by the
                                // fallback, and yyyyMMdd is then rewritten as yyyy-MM-dd 00:00:00
                                // for the database.
                                if (dateLivraisonPrevue.Length != 8)
                                {
                                    dateLivraisonPrevue = "00010101";
                                }

                                dateLivraisonPrevue = dateLivraisonPrevue.Substring(0, 4) + "-" + dateLivraisonPrevue.Substring(4, 2) + "-" + dateLivraisonPrevue.Substring(6, 2) + " 00:00:00";

                                int intProduit = 0;
                                int IdStock = 0;
                                int IdUm = 0;

                                // An empty or non-numeric warehouse number becomes 0, so the
                                // Convert.ToInt32 in the stock lookup cannot throw.
                                if (noEntrepot == "")
                                {
                                    noEntrepot = "0";
                                }

                                if (!int.TryParse(noEntrepot, out _)) noEntrepot = "0";

                                // Product rows hold the id at [0], the product code at [1] and the
                                // unit of measure id at [2]; an unknown code leaves both ids at 0.
                                object[] foundProduit = lstProduits.Find(obj => (string)obj[1] == produit);
                                if(foundProduit != null)
                                {
                                    intProduit = (int)foundProduit[0];
                                    IdUm = (int)foundProduit[2];
                                }

                                // Stock rows hold the id at [0], the warehouse number at [1] and
                                // the product id at [2]. With an unknown product, the search is
                                // for product 0 in that warehouse.
                                object[] foundStock = lstStock.Find(obj => (int)obj[1] == Convert.ToInt32(noEntrepot) && (int)obj[2] == intProduit);
                                if (foundStock != null)
                                    IdStock = (int)foundStock[0];

                                int es_nouveau = 1;
                                int est_backorder = 0;

                                // The flag is 1 when the received quantity reaches the ordered one
                                // or the current header is old. For example, 5 received of 5
                                // ordered gives 1, and 3 of 5 gives 0 unless the order's year is
                                // 2015 or earlier.
                                if (QteRecue >= QteCommandee | isOldDate)
                                    est_backorder = 1;

                                // LOAD DATA maps these 20 values by position onto the 20 columns
                                // listed for detail_commande below, so adding, removing or moving
                                // one shifts every later column. The leading 0 fills
                                // IdLigneCommande.
                                details.Add("0" + "|" + IdCommande + "|" + es_nouveau + "|" + IdStock + "|" + intProduit + "|" + QteCommandee.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + QteRecue.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + Prix.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + dateLivraisonReelle + "|" + PrixDetail.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + dateLivraisonPrevue + "|" + dateLivraisonPrevue + "|" + IdUm.ToString() + "|" + 0.ToString() + "|" + est_backorder.ToString() + "|" + FraisTransport.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + 0.ToString() + "|" + 0.ToString()+ "|" + 0.ToString()+ "|" + Sequence.ToString());
                                frm.SetProgress(Progress);
                                frm.SetQuantite(Progress.ToString() + "/" + count.ToString());
                            }
                            else
                            {
                                // A header line needs at least 16 '~'-separated fields.
                                string[] fields = line.Split('~');

                                // Going through an int drops leading zeros, so "00042" becomes
                                // "42"; a non-numeric field throws.
                                refFourn = Convert.ToInt32(fields[0]).ToString();
                                string timestamp = fields[1].Trim();
                                string vendeur = fields[2].Trim();
                                string entrepot = fields[3].Trim();
                                string succursale = fields[4].Trim();
                                string dateCreation = fields[5].Trim();
                                string NomPreposé = fields[6].Trim();
                                string source = fields[7].Trim();
                                string groupeTaxe = fields[8].Trim();
                                string TPS = fields[9].Trim();
                                string TVPTVQ = fields[10].Trim();
                                string Fraistransport = fields[11].Trim();
                                string Fraisfixe = fields[12].Trim();
                                string HoraireReception = fields[13].Trim();
                                string Commentaire = fields[14].Trim();
                                Commentaire = Commentaire.Replace("\r\n", string.Empty);
                                string complement = fields[15].Trim();

                                // The five amounts come from fields 9 to 13, in that order,
                                // whatever the names of the string variables.
                                double MontantTPS = Convert.ToDouble(TPS, CultureInfo.InvariantCulture.NumberFormat);
                                double MontantTVP = Convert.ToDouble(TVPTVQ, CultureInfo.InvariantCulture.NumberFormat);
                                double SousTotal = Convert.ToDouble(Fraistransport, CultureInfo.InvariantCulture.NumberFormat);
                                double FraisTransport = Convert.ToDouble(Fraisfixe, CultureInfo.InvariantCulture.NumberFormat);
                                double Fraisfix = Convert.ToDouble(HoraireReception, CultureInfo.InvariantCulture.NumberFormat);

                                // An empty seller code is looked up as "0"; a code matching no
                                // user gives seller id 0.
                                if (vendeur == "")
                                {
                                    vendeur = "0";
                                }

                                int IdVendeur = 0;
                                Usager UsagerTrouver = Singleton.GetInstance.LstUsagers.Find(u => u.NoVendeur == vendeur);
                                if(UsagerTrouver != null) IdVendeur = UsagerTrouver.Id;


                                if (dateCreation.Length != 8)
                                {
                                    dateCreation = "00010101";
                                }

                                dateCreation = dateCreation.Substring(0, 4) + "-" + dateCreation.Substring(4, 2) + "-" + dateCreation.Substring(6, 2) + " 00:00:00";

                                // The year is the first four characters of the formatted date. The
                                // fallback year 1 counts as old, so a header without a valid date
                                // marks all its lines as backorder.
                                if (Convert.ToInt32(dateCreation.Substring(0, 4)) <= 2015)
                                    isOldDate = true; else isOldDate = false;

                                int IdGroupeTaxes = 0;
                                // A tax group abbreviation that matches no group gives id 0.
                                GroupTaxes gTaxeTrouver = Singleton.GetInstance.LstGroupesTaxes.Find(gr => gr.Abreviation == groupeTaxe);
                                if(gTaxeTrouver != null) IdGroupeTaxes = gTaxeTrouver.IdGroupTaxes;

                                int Dev = 1;
                                // These 20 values map by position onto the 20 commande columns
                                // listed below. In this file, the 17th value, ReferenceRensatix,
                                // is always 0, and the user id fills both Usager and vendeur.
                                headers.Add("0" + "|" + Dev.ToString() + "|" + refFourn + "|" + dateCreation + "|" + timestamp + "|" + succursale + "|" + entrepot + "|" + FraisTransport.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + Fraisfix.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + MontantTPS.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + MontantTVP.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + SousTotal.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + NomPreposé + "|" + source + "|" + IdGroupeTaxes.ToString() + "|" + Commentaire + "|0|" + IdVendeur.ToString() + "|" + IdVendeur.ToString() + "|1");

                                // The counter is increased after the header is stored, so the
                                // detail lines that follow carry this header's 1-based position.
                                IdCommande++;
                                frm.SetProgress(Progress);
                                frm.SetQuantite(Progress.ToString() + "/" + count.ToString());
                            }
                        }
                        // Flushes the view stream once every 1000 lines read, blank lines
                        // included.
                        if (Progress % 1000 == 0)
                        {
                            stream.Flush();
                        }
                    }
                }
            }
            // Only the progress count, line and refFourn are reset. IdCommande, isOldDate,
            // ReferenceFacture and both row lists carry over from the first file.
            count = File.ReadLines(FilePath2).Count();
            frm.SetMax(count);
            Progress = 0;
            line = "";
            refFourn = "";
            using (var MMF = MemoryMappedFile.CreateFromFile(FilePath2))
            {
                Stream stream = MMF.CreateViewStream();
                using (var sr = new StreamReader(stream, Encoding.UTF7))
                {
                    while ((line = sr.ReadLine()) != null && !isClosing)
                    {
                        Progress++;
                        line = line.Replace("\0", "");
                        if (line != "")
                        {
                            if (line.Substring(0, 1) == "*")
                            {
                                // An order line of this file needs at least 13 '~'-separated
                                // fields.
                                string[] fields = line.Split('~');

                                string noligne = fields[0].Trim().Replace("*", "");
                                string produit = fields[1].Trim();
                                string noEntrepot = fields[2].Trim();
                                string qteCommandee = fields[3].Trim();
                                string qteRecue = fields[4].Trim();
                                string prix = fields[5].Trim();
                                string etiquette = fields[6].Trim();
                                string unite = fields[7].Trim();
                                string dateLivraisonReelle = fields[8].Trim();
                                string dateLivraisonPrevue = fields[9].Trim();
                                string dateBO = fields[10].Trim();
                                string prixDetail = fields[11].Trim();
                                string sequence = fields[12].Trim();

                                double QteCommandee = Convert.ToDouble(qteCommandee, CultureInfo.InvariantCulture.NumberFormat);
                                double QteRecue = Convert.ToDouble(qteRecue, CultureInfo.InvariantCulture.NumberFormat);
                                double Prix = Convert.ToDouble(prix, CultureInfo.InvariantCulture.NumberFormat);
                                double PrixDetail = Convert.ToDouble(unite, CultureInfo.InvariantCulture.NumberFormat);

                                if (dateLivraisonPrevue.Length != 8)
                                {
                                    dateLivraisonPrevue = "00010101";
                                }

                                // Unlike in the first file, field 10 is a date here; it gets the
                                // same 8-character check and formatting as the planned delivery
                                // date.
                                if (dateBO.Length != 8)
                                {
                                    dateBO = "00010101";
                                }

                                dateLivraisonPrevue = dateLivraisonPrevue.Substring(0, 4) + "-" + dateLivraisonPrevue.Substring(4, 2) + "-" + dateLivraisonPrevue.Substring(6, 2) + " 00:00:00";
                                dateBO = dateBO.Substring(0, 4) + "-" + dateBO.Substring(4, 2) + "-" + dateBO.Substring(6, 2) + " 00:00:00";

                                int intProduit = 0;
                                int IdStock = 0;
                                int IdUm = 0;

                                if (noEntrepot == "")
                                {
                                    noEntrepot = "0";
                                }

                                if (!int.TryParse(noEntrepot, out _)) noEntrepot = "0";

                                object[] foundProduit = lstProduits.Find(obj => (string)obj[1] == produit);
                                if (foundProduit != null)
                                {
                                    intProduit = (int)foundProduit[0];
                                    IdUm = (int)foundProduit[2];
                                }

                                object[] foundStock = lstStock.Find(obj => (int)obj[1] == Convert.ToInt32(noEntrepot) && (int)obj[2] == intProduit);
                                if (foundStock != null)
                                    IdStock = (int)foundStock[0];

                                int IdSuccursale = 1;

                                // An empty line number becomes 0, which skips the lookup of the
                                // matching transaction line; a non-numeric one throws.
                                if (noligne == "")
                                {
                                    noligne = "0";
                                }
                                int IntNoLigne = Convert.ToInt32(noligne);

                                int id = 0;
                                int IdLigneCommande = 0;

                                // A line number above 0 is linked to a line of the transaction
                                // whose invoice number was given by the last header.
                                if (IntNoLigne > 0)
                                {
                                    // ReferenceFacture is the invoice reference of the last header
                                    // read. It is empty only before the first header, and then
                                    // Convert.ToInt32 throws.
                                    object[] foundTransac = lstTransac.Find(tr => (int)tr[1] == Convert.ToInt32(ReferenceFacture));
                                    if(foundTransac != null)
                                        id = (int)foundTransac[0];

                                    // Transaction line rows hold the id at [0], the transaction id
                                    // at [1] and the line number at [2]. When the invoice is
                                    // unknown, id stays 0 and the search is for transaction 0.
                                    object[] foundDtlTransac = lstDtlTransac.Find(dtl => (int)dtl[2] == IntNoLigne && (int)dtl[1] == id);
                                    if(foundDtlTransac != null)
                                        IdLigneCommande = (int)foundDtlTransac[0];
                                }

                                // Until this file's first header is read, isOldDate still holds
                                // the value set by the first file's last header.
                                int est_backorder = 0;

                                if (QteRecue >= QteCommandee | isOldDate)
                                    est_backorder = 1;

                                // Same 20-value layout as the first file's rows. Here the third
                                // value is 1, dateBO and the planned date fill the two date
                                // columns, and the matched transaction line id is the 14th value
                                // instead of 0.
                                details.Add("0" + "|" + IdCommande + "|" + IdSuccursale + "|" + IdStock + "|" + intProduit + "|" + QteCommandee.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + QteRecue.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + Prix.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + dateLivraisonReelle + "|" + PrixDetail.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + dateBO + "|" + dateLivraisonPrevue + "|" + IdUm.ToString() + "|" + IdLigneCommande.ToString() + "|" + est_backorder.ToString() + "|" + 0.ToString() + "|" + 0.ToString() + "|" + 0.ToString() + "|" + 0.ToString() + "|" + Sequence.ToString());
                                frm.SetProgress(Progress);
                                frm.SetQuantite(Progress.ToString() + "/" + count.ToString());
                            }
                            else
                            {
                                string[] fields = line.Split('~');

                                // TrimStart('0') drops leading zeros without parsing, so it never
                                // throws; an all-zero field becomes empty. For example, "00042"
                                // gives "42", and "000" gives "".
                                refFourn = fields[0].TrimStart('0');
                                // Zeros are trimmed before spaces, so leading zeros after a space
                                // are kept; an empty result is replaced by "0".
                                string refFacture = fields[1].TrimStart('0').Trim();
                                if (refFacture == "") refFacture = "0";
                                string vendeur = fields[2].Trim();
                                string entrepot = fields[3].Trim();
                                string succursale = fields[4].Trim();
                                string dateCreation = fields[5].Trim();
                                string NomPreposé = fields[6].Trim();
                                string source = fields[7].Trim();
                                string groupeTaxe = fields[8].Trim();
                                string TPS = fields[9].Trim();
                                string TVPTVQ = fields[10].Trim();
                                string Fraistransport = fields[11].Trim();
                                string Fraisfixe = fields[12].Trim();
                                string HoraireReception = fields[13].Trim();
                                string Commentaire = fields[14].Trim();
                                Commentaire = Commentaire.Replace("\r\n", string.Empty);
                                string complement = fields[15].Trim();

                                if (dateCreation.Length != 8)
                                {
                                    dateCreation = "00010101";
                                }
                                dateCreation = dateCreation.Substring(0, 4) + "-" + dateCreation.Substring(4, 2) + "-" + dateCreation.Substring(6, 2) + " 00:00:00";

                                // Same rule as for the first file: a creation year of 2015 or
                                // earlier, including the fallback year 1, marks the order lines
                                // that follow as backorder.
                                if (Convert.ToInt32(dateCreation.Substring(0, 4)) <= 2015)
                                    isOldDate = true; else isOldDate = false;

                                double MontantTPS = Convert.ToDouble(TPS, CultureInfo.InvariantCulture.NumberFormat);
                                double MontantTVP = Convert.ToDouble(TVPTVQ, CultureInfo.InvariantCulture.NumberFormat);
                                double SousTotal = Convert.ToDouble(Fraistransport, CultureInfo.InvariantCulture.NumberFormat);
                                double FraisTransport = Convert.ToDouble(Fraisfixe, CultureInfo.InvariantCulture.NumberFormat);
                                double Fraisfix = Convert.ToDouble(HoraireReception, CultureInfo.InvariantCulture.NumberFormat);

                                int Dev = 1;

                                // Stored outside the loop so the order lines that follow this
                                // header can find the transaction by its invoice number.
                                ReferenceFacture = refFacture;
                                int EtapeDevis = 0;
                                // Transaction rows hold the id at [0], the invoice number at [1]
                                // and the step at [2]. An unknown invoice leaves EtapeDevis at 0,
                                // and an empty or all-zero reference is looked up as 0.
                                object[] foundTransac = lstTransac.Find(tr => (int)tr[1] == Convert.ToInt32(ReferenceFacture));
                                if (foundTransac != null)
                                    EtapeDevis = (int)foundTransac[2];

                                int IdGroupeTaxes = 0;
                                GroupTaxes gTaxeTrouver = Singleton.GetInstance.LstGroupesTaxes.Find(gr => gr.Abreviation == groupeTaxe);
                                if (gTaxeTrouver != null) IdGroupeTaxes = gTaxeTrouver.IdGroupTaxes;

                                // Unlike the first file, the raw seller code is the fifth value,
                                // the invoice reference fills ReferenceRensatix, and the
                                // transaction step fills both Usager and vendeur.
                                headers.Add("0" + "|" + Dev.ToString() + "|" + refFourn + "|" + dateCreation + "|" + vendeur + "|" + succursale + "|" + entrepot + "|" + FraisTransport.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + Fraisfix.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + MontantTPS.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + MontantTVP.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + SousTotal.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + NomPreposé + "|" + source + "|" + IdGroupeTaxes.ToString() + "|" + Commentaire + "|" + ReferenceFacture + "|" + EtapeDevis.ToString() + "|" + EtapeDevis.ToString() + "|1");

                                // The numbering goes on from the first file, because both files'
                                // headers are loaded as one list in this order.
                                IdCommande++;
                                frm.SetProgress(Progress);
                                frm.SetQuantite(Progress.ToString() + "/" + count.ToString());
                            }
                        }
                        if (Progress % 1000 == 0)
                        {
                            stream.Flush();
                        }
                    }

                    // Closes the connection opened before the first file.
                    cmd.Connection.Close();
                    // The files are written as UTF-8 without a byte order mark, because a mark
                    // would become part of the first field of the first row. WriteAllLines ends
                    // each line with Environment.NewLine, which must match the '\r\n' terminator
                    // in the LOAD DATA statements.
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\"+ "TEMPDETAIL_C.txt", details, new UTF8Encoding(false));
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\" + "TEMPENTETE_C.txt", headers, new UTF8Encoding(false));
                    ConnexionMySQL connectionRensatix2 = new ConnexionMySQL();
                    string FilePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\" + "TEMPENTETE_C.txt";
                    // Headers are loaded first, then the details are appended to the same command
                    // text, so both loads run in a single ExecuteNonQuery.
                    connectionRensatix2.Commande.CommandText = "LOAD DATA LOCAL INFILE \""+ FilePath + "\""
                    + "INTO TABLE commande "
                    + "FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'"
                    + "(Id,IdSuccursale,NoCommande,Date,Fournisseur,ReferenceFournisseur,NomPrepose,"
                    + "FraisFixe,FraisTransport,SousTotal,MontantTPS,MontantTVP,TaxeLibelle_0,TaxeLibelle_1,"
                    + "NoGroupeTaxes,Commentaire,ReferenceRensatix,Usager,vendeur, confirme);";

                    FilePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\" + "TEMPDETAIL_C.txt";
                    connectionRensatix2.Commande.CommandText += "LOAD DATA LOCAL INFILE \"" + FilePath + "\""
                    + "INTO TABLE detail_commande "
                    + "FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'"
                    + "(IdLigneCommande,IdCommande,IdSuccursale,IdStock,idproduit,QteCommande,"
                    + "QteRecu,Cout,Etiquette,FraisTransport,DateReception,DateLivraisonPrevue,"
                    + "IdUmesure,Sequence_bv,ReceptionFinale,acommander,est_backorder,service,prix_detail,mode_livraison);";
                    // Doubles every backslash so that MySQL reads the Windows paths inside the
                    // quoted string literally; otherwise a path segment starting with t or n would
                    // be read as an escape sequence.
                    connectionRensatix2.Commande.CommandText = connectionRensatix2.Commande.CommandText.Replace(@"\", @"\\");
                    connectionRensatix2.ExecuteNonQuery();
                    // Progress is set to the second file's line count, which is the maximum set
                    // last.
                    frm.SetProgress(count);
                    frm.SetQuantite(count.ToString() + "/" + count.ToString());
                    sr.Close();
                }
                // Reached only if both loads succeed; an exception skips it, the log write and the
                // isFinished flag.
                frm.SetButtons(1);
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogCommande.txt", erreurs);
                erreurs = "";
                isFinished = true;
            }
        }

        /// <summary>
        /// Reads one service call per line, resolves the supplier and status with SQL queries and
        /// the representative from the cached users, then bulk-loads all calls into appelservice.
        /// The file is probed before the table is emptied.
        /// </summary>
        public static void AppelDeService(string FilePath,frmImportation frm)
        {
            isFinished = false;
            // The count reads the file before the probe below, so a missing file throws here
            // rather than being reported in a message box.
            int count = File.ReadLines(FilePath).Count();
            int Progress = 0;
            string line = "";

            List<string> headers = new List<string>();

            frm.SetMax(count);


            // Creating and disposing one mapping checks that the file can be mapped before
            // anything is changed. On failure, the message is shown and the method returns with
            // isFinished still false.
            try
            {
                var MMF2 = MemoryMappedFile.CreateFromFile(FilePath);
                MMF2.Dispose();
            }
            catch (Exception dex)
            {
                System.Windows.Forms.MessageBox.Show(dex.Message);
                return;
            }
            ConnexionMySQL connectionRensatix = new ConnexionMySQL();
            // The table is emptied after the probe above, so it is left untouched if the probe fails.
            connectionRensatix.Commande.CommandText = "TRUNCATE TABLE appelservice;";
            connectionRensatix.ExecuteNonQuery();
            // A single connection stays open for the whole loop. Each line runs two scalar lookups
            // on it, reusing one command whose two parameters are set again each time.
            MySqlConnection cnn = new MySqlConnection(Util.GetConnectionString());
            MySqlCommand cmd = new MySqlCommand();
            cmd.Connection = cnn;
            cmd.Parameters.Add("@statut", MySqlDbType.String);
            cmd.Parameters.Add("@fourn", MySqlDbType.String);
            cmd.Connection.Open();
            using (var MMF = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream stream = MMF.CreateViewStream();
                using (var sr = new StreamReader(stream, Encoding.UTF7))
                {
                    // When isClosing is set, the loop stops at the next line, but the rows
                    // gathered so far are still loaded into the emptied table.
                    while ((line = sr.ReadLine()) != null && !isClosing)
                    {
                        #region Code
                        Progress++;
                        line = line.Replace("\0", "");
                        if (line != "")
                        {
                            frm.SetProgress(Progress);
                            frm.SetQuantite(Progress.ToString() + "/" + count.ToString());

                            // A call line needs at least 23 '~'-separated fields, or the indexing
                            // below throws.
                            string[] fields = line.Split('~');
                            string numero = fields[0].Trim();
                            string reference = fields[1].Trim();
                            string client = fields[2].Trim();
                            string typeappel = fields[3].Trim();
                            string statut = fields[4].Trim();
                            string dateouverture = fields[5].Trim();
                            string heureouverture = fields[6].Trim();
                            string datefermeture = fields[7].Trim();
                            string heurefermeture = fields[8].Trim();
                            string representant = fields[9].Trim();
                            string dateremisefournisseur = fields[10].Trim();
                            string dateremisefs = fields[11].Trim();
                            string fournisseur = fields[12].Trim();
                            string fournisseurservice = fields[13].Trim();
                            string assignation = fields[14].Trim();
                            string coutmateriel = fields[15].Trim();
                            string livraisonnom = fields[16].Trim();
                            string livraisonadresse1 = fields[17].Trim();
                            string livraisonadresse2 = fields[18].Trim();
                            string livraisonadresse3 = fields[19].Trim();
                            string datecloture = fields[20].Trim();
                            string reclamation = fields[21].Trim();
                            string noteprivee = fields[22].Trim();

                            if(numero == "")
                            {
                                numero = "0";
                            }

                            // A call number that cannot be parsed is stored as 0, but the raw text
                            // is still used below to name the follow-up file.
                            int Numero = 0;
                            try
                            {
                                Numero = Convert.ToInt32(numero);
                            }
                            catch { }
                            // The material cost has no fallback, so an empty or non-numeric field
                            // throws and ends the import.
                            double CoutMateriel = Convert.ToDouble(coutmateriel, CultureInfo.InvariantCulture.NumberFormat);
                            int FournisseurService = 0;
                            cmd.Parameters["@fourn"].Value = fournisseurservice;
                            // Matches the field against either the code or the supplier number.
                            // When no row matches, ExecuteScalar returns null and the id stays 0.
                            cmd.CommandText = "SELECT id FROM fournisseurservice WHERE Code=@fourn or nofournisseur = @fourn;";
                            object res = cmd.ExecuteScalar();
                            if (res != null) FournisseurService = (int)res;

                            if (representant == "")
                            {
                                representant = "0";
                            }

                            int Representant = 0;
                            // An empty representative code is looked up as "0"; a code matching no
                            // user gives 0.
                            Usager rep = Singleton.GetInstance.LstUsagers.Find(u => u.NoVendeur == representant);
                            if (rep != null) Representant = rep.Id;

                            // A date field not exactly 8 characters long, and below a time field
                            // not exactly 4 characters long, is replaced by its fallback. Each
                            // combined value is therefore 12 characters long, matching the
                            // yyyyMMddHHmm format used by ParseExact.
                            if (dateouverture.Length != 8)
                            {
                                dateouverture = "00010101";
                            }

                            if (datefermeture.Length != 8)
                            {
                                datefermeture = "00010101";
                            }

                            if (dateremisefs.Length != 8)
                            {
                                dateremisefs = "00010101";
                            }

                            if (heureouverture.Length != 4)
                            {
                                heureouverture = "0000";
                            }

                            if (heurefermeture.Length != 4)
                            {
                                heurefermeture = "0000";
                            }

                            // A valid date followed by "0930" gives a value whose hour is 09 and
                            // minute 30; a date that is not a remittance date gets midnight.
                            dateouverture = dateouverture + heureouverture;
                            datefermeture = datefermeture + heurefermeture;
                            dateremisefs = dateremisefs + "0000";
                            // This fixed value is written to the dateremisefournisseur column;
                            // field 10 is not read for it.
                            string dateinitialisation = "000101010000";

                            int TypeAppel = 0;
                            // O gives 0, A gives 1 and F gives 2; any other code, including an
                            // empty one, also gives 0.
                            switch (typeappel)
                            {
                                case "O":
                                    TypeAppel = 0;
                                    break;
                                case "A":
                                    TypeAppel = 1;
                                    break;
                                case "F":
                                    TypeAppel = 2;
                                    break;
                                default:
                                    TypeAppel = 0;
                                    break;
                            }

                            int Statut = 0;
                            cmd.Parameters["@statut"].Value = statut;
                            // The status text may match either the French or the English
                            // description, restricted to entity type 1; no match leaves the status
                            // at 0.
                            cmd.CommandText = "SELECT id FROM typeentite WHERE (DescriptionFr=@statut or DescriptionAn=@statut) and Type=1;";
                            object res2 = cmd.ExecuteScalar();
                            if (res2 != null) Statut = (int)res2;

                            // Holds the content of the call's follow-up file, with the lines
                            // joined without a separator.
                            string suivis = "";
                            // Any error, such as a missing follow-up file or one that cannot be
                            // mapped, is swallowed, and the call is loaded with whatever text was
                            // read before the error.
                            try
                            {
                                // The file is named after the trimmed call number text, with "0"
                                // used when the number is empty.
                                string files = AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/Services/" + numero + ".txt";
                                int countws = File.ReadLines(files).Count();
                                using (var MMFs = MemoryMappedFile.CreateFromFile(files))
                                {
                                    Stream streams = MMFs.CreateViewStream();
                                    using (var srs = new StreamReader(streams, Encoding.UTF7))
                                    {
                                        // Reusing line is harmless, because the outer loop reads
                                        // its next line into it before reading it again. This loop
                                        // also stops when isClosing is set.
                                        while ((line = srs.ReadLine()) != null && !isClosing)
                                        {
                                            try
                                            {
                                                // '|' is the field separator of the load file, so it
                                                // is replaced here; if one were left, every later
                                                // column of the row would shift.
                                                suivis += line.Replace('|', '/');
                                            }
                                            catch { }
                                        }
                                    }
                                }
                            }
                            catch { }

                            // An empty or non-numeric assignment becomes 0.
                            if (assignation == "") { assignation = "0"; }
                            int ass = 0;
                            try
                            {
                                ass = Convert.ToInt32(assignation);
                            }
                            catch { }

                            // There are 26 values, the same count as the appelservice column list
                            // below. The dates are written as yyyy-MM-dd HH:mm:ss, whatever the
                            // workstation's culture. An impossible date such as month 13 makes
                            // ParseExact throw and ends the import.
                            headers.Add("0" + "|" + Numero.ToString() + "|" + client + "|" + reference + "|" + reclamation + "|" + Statut.ToString() + "|" + TypeAppel.ToString() + "|" + DateTime.ParseExact(dateouverture, "yyyyMMddHHmm", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "|" + DateTime.ParseExact(datefermeture, "yyyyMMddHHmm", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "|" + Representant.ToString() + "|" + DateTime.ParseExact(dateinitialisation, "yyyyMMddHHmm", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "|" + DateTime.ParseExact(dateremisefs, "yyyyMMddHHmm", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "|" + FournisseurService.ToString() + "|" + fournisseur + "|" + " " + "|" + CoutMateriel.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + "0" + "|" + livraisonnom + "|" + livraisonadresse1 + "|" + livraisonadresse2 + "|" + livraisonadresse3 + "|" + reclamation + "|" + suivis + "|" + noteprivee + "|" + ass.ToString() + "|0");
                            frm.SetProgress(Progress);
                            frm.SetQuantite(Progress.ToString() + "/" + count.ToString());
                        }
                        #endregion
                        // Flushes the view stream once every 1000 lines read, blank lines
                        // included.
                        if (Progress % 1000 == 0)
                        {
                            stream.Flush();
                        }
                    }
                    // The lookup connection is closed once every line has been read, before the
                    // bulk load opens its own connection.
                    cmd.Connection.Close();
                }
                // Written as UTF-8 without a byte order mark, so the first field of the first row
                // stays clean, and with Environment.NewLine line ends to match the '\r\n'
                // terminator of the load.
                File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\" + "TEMPAS.txt", headers, new UTF8Encoding(false));
                ConnexionMySQL connectionRensatix2 = new ConnexionMySQL();
                string FilePath2 = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\" + "TEMPAS.txt";
                // LOAD DATA maps the 26 values of each row by position onto this column list, so
                // the order of the headers.Add above must follow it.
                connectionRensatix2.Commande.CommandText = "LOAD DATA LOCAL INFILE \"" + FilePath2 + "\" " +
                "INTO TABLE appelservice " +
                "FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'" +
                "(id,numero,client,reference,reclamation,statut,typeappel,dateouverture,datefermeture,representant,dateremisefournisseur,dateremisefs,fournisseurservice,fournisseur,facturefournisseur,coutmateriel,coutmo,livraisonnom,livraisonadresse1,livraisonadresse2,livraisonadresse3,description,suivi,noteprivee,assignation,ouvertpar);";
                // Backslashes in the Windows path are doubled so that MySQL does not read them as
                // escape sequences inside the quoted file name.
                connectionRensatix2.Commande.CommandText = connectionRensatix2.Commande.CommandText.Replace(@"\", @"\\");
                connectionRensatix2.ExecuteNonQuery();
                frm.SetButtons(1);
                // Set only once the load has run, so any exception above leaves isFinished false.
                isFinished = true;
            }
        }
        #endregion

        #endregion
    }
}
