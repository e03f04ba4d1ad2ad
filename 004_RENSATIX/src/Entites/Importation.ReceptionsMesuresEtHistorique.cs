/*
 * Imports four flat, '~'-separated text exports into MySQL: receptions with their locations,
 * measurement requests, invoice history and cutting orders. Each method empties its target tables,
 * reads the file line by line through a memory-mapped view, turns codes in the file into database
 * ids with lookups, and reports progress to the frmImportation form. Reception, cutting-order and
 * history rows are gathered as '|'-separated lines in temporary files under params. Receptions and
 * cutting orders are then bulk-loaded with LOAD DATA LOCAL INFILE, while measurement requests are
 * saved one at a time through BonDeMesure.Enregistrer. In the two-level files, a line starting
 * with '*' belongs to the last header line above it and is linked to it by a running count of
 * headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using MySqlConnector;
using System.IO.MemoryMappedFiles;
using RENSATIX.Properties;
using static RENSATIX.CustomExceptions;

namespace RENSATIX.Entites
{
    internal partial class Importation
    {
        /// <summary>
        /// Rebuilds reception and reception_loc from the file. A header line (no leading '*')
        /// describes one received order line, and each '*' line after it gives a quantity stored at
        /// a location for that reception. A header's reception row is built only when the next
        /// header arrives, or after the loop for the last one, because its price and lot come from
        /// the '*' lines beneath it.
        /// </summary>
        public static void ImporterReception(string FilePath, frmImportation frm)
        {

            // Both tables are emptied before the file is even opened, so an exception later in the
            // method leaves them empty.
            ConnexionMySQL connect = new ConnexionMySQL();
            connect.Commande.CommandText = "TRUNCATE TABLE reception; TRUNCATE TABLE reception_loc";
            connect.ExecuteNonQuery();
            connect.Fermer();

            // One connection and command serve every lookup. All parameters are declared once
            // here, and only their values change from line to line.
            MySqlConnection cs = new MySqlConnection(Util.GetConnectionString());
            MySqlCommand cmd = new MySqlCommand();
            cmd.Connection = cs;
            cmd.Parameters.Add("@nom", MySqlDbType.String);
            cmd.Parameters.Add("@idSuccursale", MySqlDbType.Int32);
            cmd.Parameters.Add("@prod", MySqlDbType.String);
            cmd.Parameters.Add("@numero", MySqlDbType.Int32);
            cmd.Parameters.Add("@idproduit", MySqlDbType.Int32);
            cmd.Parameters.Add("@reference", MySqlDbType.Int32);
            cmd.Parameters.Add("@idTransaction", MySqlDbType.Int32);
            cmd.Parameters.Add("@sequence", MySqlDbType.Int32);
            cmd.Parameters.Add("@noCommande", MySqlDbType.String);
            cmd.Parameters.Add("@idCommande", MySqlDbType.Int32);
            cmd.Parameters.Add("@idDtlTransac", MySqlDbType.Int32);
            cmd.Parameters.Add("@idStock", MySqlDbType.Int32);

            cmd.Connection.Open();

            // The whole file is read once here only to count lines for the progress maximum; it is
            // then read a second time for the import.
            int total = File.ReadLines(FilePath).Count();
            frm.SetMax(total);

            int noLigne = 0;
            string ligne = "";
            // _numRec counts the header lines read so far. Each '*' line uses it as the
            // idReception of its reception_loc row, so the first header's locations get 1 and the
            // second's get 2, matching the order in which reception rows are written.
            Int32 _numRec = 0;
            // _prix and _lotTeinture belong to the current header. They are cleared at each header
            // and then filled from the first '*' line that gives a non-empty value.
            string _lotTeinture = "";
            string _prix = "";
            string noCommande = "";
            string lignecom = "";
            string noProduit = "";
            string numStock = "";
            string qte = "";
            string rayon = "";
            string section = "";
            string fournisseur = "";
            string _date = "";
            string _freight = "";
            string succursale = "";
            string quebec = "";
            int idProduit = 0;
            int idStock = 0;
            // idSuccursale starts at 1 and is replaced by each header's succursale number. The '*'
            // lines use the value from the header above them to scope their location lookups.
            int idSuccursale = 1;
            int IsQuebec = 0;
            // prixRec is parsed from _prix on every '*' line, so it stays 0 for a header that has
            // no '*' lines.
            double prixRec = 0f;

            List<string> lstReception = new List<string>();
            List<string> lstReceptionloc = new List<string>();

            // The file is read through a mapped view decoded as UTF-7. A view can run past the end
            // of the text with zero bytes, so each line has '\0' removed and empty lines are
            // skipped.
            using (var mappedFile1 = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream ms = mappedFile1.CreateViewStream();
                using (StreamReader sr = new StreamReader(ms, Encoding.UTF7))
                {
                    // The loop also stops when isClosing is set; the rows gathered up to that
                    // point are still written and loaded after it.
                    while ((ligne = sr.ReadLine()) != null && !isClosing)
                    {
                        noLigne += 1;
                        ligne = ligne.Replace("\0", "");
                        if (ligne != "")
                        {
                            // A leading '*' marks a location line for the latest header. The
                            // fields used are the quantity (2), the price (3), the lot (4) and two
                            // location names (5 and 6).
                            if (ligne.Substring(0, 1) == "*")
                            {
                                frm.SetProgress(noLigne);
                                frm.SetQuantite(noLigne + "/" + total);

                                string[] champs = ligne.Split('~');
                                string date = champs[0].Trim().Replace("*", "");
                                string noRec = champs[1].Trim();
                                string qteLoc = champs[2].Trim();
                                if (_prix == "") _prix = champs[3].Trim();
                                if (_lotTeinture == "") _lotTeinture = champs[4].Trim();
                                string nomLoc = champs[5].Trim();
                                string nomLoc2 = champs[6].Trim();

                                // Quantity and price are parsed with the invariant culture, so the
                                // file must use '.' as the decimal separator; "12.5" gives 12.5.
                                // The quantity is written back the same way.
                                double quantite = Convert.ToDouble(qteLoc, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                prixRec = Convert.ToDouble(_prix, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);

                                if (date.Length != 8) date = "00010101";
                                date = date.Substring(0, 4) + "-" + date.Substring(4, 2) + "-" + date.Substring(6, 2) + " 00:00:00";

                                int _loc = 0;
                                int _loc2 = 0;

                                // When only the second name is filled, it is moved to the first
                                // slot so that the lookups below treat it as the main location.
                                if (nomLoc2 != "" && nomLoc == "")
                                {
                                    nomLoc = nomLoc2;
                                    nomLoc2 = "";
                                }

                                // Names are matched with LIKE within the current succursale.
                                // ExecuteScalar returns the id of the first matching row, or null
                                // when nothing matches, and in that case the id stays 0.
                                if (nomLoc != "")
                                {
                                    cmd.Parameters["@nom"].Value = nomLoc;
                                    cmd.Parameters["@idSuccursale"].Value = idSuccursale;

                                    cmd.CommandText = "SELECT id FROM localisation WHERE nometagere like @nom and idsuccursale = @idSuccursale";
                                    object res = cmd.ExecuteScalar();
                                    if (res != null) _loc = (Int32)res;
                                }

                                if (nomLoc2 != "")
                                {
                                    cmd.Parameters["@nom"].Value = nomLoc2;
                                    cmd.Parameters["@idSuccursale"].Value = idSuccursale;


                                    cmd.CommandText = "SELECT id FROM localisation WHERE nometagere like @nom and idsuccursale = @idSuccursale";
                                    object res = cmd.ExecuteScalar();
                                    if (res != null) _loc2 = (Int32)res;
                                }

                                // The location is chosen in this order: the first name's id, else
                                // the second name's id, else the id of the location named LOC1 in
                                // the same succursale. If none of these exists, the row gets
                                // location 0.
                                if (_loc2 > 0 && _loc == 0)
                                {
                                    _loc = _loc2;
                                }
                                if (_loc == 0)
                                {
                                    cmd.Parameters["@nom"].Value = "LOC1";
                                    cmd.Parameters["@idSuccursale"].Value = idSuccursale;

                                    cmd.CommandText = "SELECT id FROM localisation WHERE nometagere like @nom and idsuccursale = @idSuccursale";
                                    object res = cmd.ExecuteScalar();
                                    if (res != null) _loc = (Int32)res;
                                }

                                // reception_loc row in column order: id 0, idReception = _numRec,
                                // idLocalisation, quantite, transfere 0. A '*' line that comes
                                // before any header gets idReception 0.
                                lstReceptionloc.Add("0" + "|" + _numRec + "|" + _loc + "|" + quantite.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + "|0");
                            }
                            else
                            {
                                // A new header closes the previous one. That header's row is built
                                // from the values still held from it and its '*' lines before they
                                // are overwritten below. The check skips this step for the very
                                // first header.
                                if (_numRec > 0)
                                {
                                    if (_prix == "") _prix = "0";
                                    // Field order matches the LOAD DATA column list: idReception
                                    // 0, numero, idligne, date, idStock, cout, lotteinture,
                                    // fraistransport 0, type 0.
                                    lstReception.Add("0" + "|" + noCommande + "|" + lignecom + "|" + _date + "|" + idStock.ToString() + "|" + prixRec.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + "|" + _lotTeinture + "|0|0");
                                }
                                frm.SetProgress(noLigne);
                                frm.SetQuantite(noLigne + "/" + total);
                                // The header fields used are the order number (0), the order line
                                // (1), the product number (2), the stock number (3), the date (8)
                                // and the succursale (11). The line needs at least 13 fields
                                // because index 12 is read.
                                string[] champs = ligne.Split('~');
                                // Leading zeros are removed from the order number, so "0001234"
                                // becomes "1234".
                                noCommande = champs[0].TrimStart('0').Trim();
                                lignecom = champs[1].Trim();
                                noProduit = champs[2].Trim();
                                numStock = champs[3].Trim();
                                qte = champs[4].Trim();
                                rayon = champs[5].Trim();
                                section = champs[6].Trim();
                                fournisseur = champs[7].Trim();
                                _date = champs[8].Trim();
                                _freight = champs[10].Trim();
                                succursale = champs[11].Trim();
                                quebec = champs[12].Trim();
                                // Price, lot and prixRec are cleared so that values from the
                                // previous header's '*' lines cannot carry over to this one.
                                _prix = "";
                                _lotTeinture = "";
                                prixRec = 0f;

                                // An empty stock number defaults to 0 and an empty succursale to 1
                                // before they are parsed.
                                if (numStock == "") numStock = "0";
                                if (succursale == "") succursale = "1";

                                cmd.Parameters["@prod"].Value = noProduit;
                                cmd.CommandText = "select id from produit where numero like @prod;";
                                object idprod = cmd.ExecuteScalar();
                                // On a failed lookup idProduit is 0. The same holds for
                                // idStock below.
                                idProduit = idprod != null ? (Int32)idprod : 0;
                                // numStock must hold integer text for Convert.ToInt32; an empty
                                // value was already turned into 0 above.
                                cmd.Parameters["@numero"].Value = Convert.ToInt32(numStock);
                                cmd.Parameters["@idproduit"].Value = idProduit;
                                cmd.CommandText = "select id from stock where numero = @numero and idproduit = @idproduit;";
                                object idst = cmd.ExecuteScalar();
                                idStock = idst != null ? (Int32)idst : 0;

                                // An order number with a dash is resolved through a transaction.
                                // The part before the first dash is the transaction reference
                                // ("1234-2" gives 1234), and the file's line number is the
                                // detail_transaction sequence. The detail_commande line of the
                                // named order whose sequence_bv equals that detail id then
                                // replaces lignecom.
                                if (noCommande.Contains("-"))
                                {
                                    var reference = noCommande.Remove(noCommande.IndexOf('-'));
                                    int idTransaction = 0;
                                    cmd.Parameters["@reference"].Value = Convert.ToInt32(reference);
                                    cmd.CommandText = "select id from transaction where reference = @reference;";
                                    object id = cmd.ExecuteScalar();
                                    if (id != null) idTransaction = (Int32)id;

                                    int idDetailTransaction = 0;
                                    cmd.Parameters["@sequence"].Value = Convert.ToInt32(lignecom);
                                    cmd.Parameters["@idTransaction"].Value = idTransaction;
                                    cmd.CommandText = "select idlignetransaction from detail_transaction where sequence = @sequence and idtransaction = @idTransaction;";
                                    object idSt = cmd.ExecuteScalar();
                                    if (idSt != null) idDetailTransaction = (Int32)idSt;

                                    int idCom = 0;
                                    cmd.Parameters["@noCommande"].Value = noCommande;
                                    cmd.CommandText = "select id from commande where nocommande like @noCommande;";
                                    object idcom = cmd.ExecuteScalar();
                                    if (idcom != null) idCom = (Int32)idcom;

                                    cmd.Parameters["@idDtlTransac"].Value = idDetailTransaction;
                                    cmd.Parameters["@idCommande"].Value = idCom;
                                    cmd.CommandText = "select idlignecommande from detail_commande where sequence_bv = @idDtlTransac and idcommande = @idCommande";
                                    object si = cmd.ExecuteScalar();
                                    if (si != null) lignecom = si.ToString();
                                }
                                else
                                {
                                    // Without a dash, the order line is found from the order id,
                                    // the product id and the stock id.
                                    int idcom = 0;
                                    cmd.Parameters["@noCommande"].Value = noCommande;
                                    cmd.CommandText = "select id from commande where nocommande like @noCommande;";
                                    object id = cmd.ExecuteScalar();
                                    if (id != null) idcom = (Int32)id;
                                    cmd.Parameters["@idCommande"].Value = idcom;
                                    cmd.Parameters["@idProduit"].Value = idProduit;
                                    cmd.Parameters["@idStock"].Value = idStock;
                                    cmd.CommandText = "select idlignecommande from detail_commande where idcommande = @idCommande and idproduit = @idProduit and idstock = @idStock;";
                                    object dc = cmd.ExecuteScalar();
                                    if (dc != null) lignecom = dc.ToString();
                                }

                                // lignecom holds the detail_commande id when a lookup matched, and
                                // otherwise the line number read from the file. An empty value
                                // becomes 0.
                                if (lignecom == "") lignecom = "0";

                                // Dates arrive as yyyyMMdd and are rewritten as yyyy-MM-dd
                                // 00:00:00. Any value that is not exactly 8 characters is first
                                // replaced by a fixed placeholder, so Substring never goes out of
                                // range.
                                if (_date.Length != 8) _date = "00010101";
                                _date = _date.Substring(0, 4) + "-" + _date.Substring(4, 2) + "-" + _date.Substring(6, 2) + " 00:00:00";

                                if (succursale == "") succursale = "0";
                                // idSuccursale is reset to 1 before parsing, so a non-numeric
                                // succursale falls back to 1 rather than keeping the previous
                                // header's value.
                                idSuccursale = 1;
                                try
                                {
                                    idSuccursale = Convert.ToInt32(succursale);
                                }
                                catch
                                {
                                }

                                if (quebec == "") quebec = "0";
                                IsQuebec = 0;
                                try
                                {
                                    IsQuebec = Convert.ToInt32(quebec);

                                }
                                catch
                                {
                                }

                                // The counter is raised after the header is processed, so the '*'
                                // lines that follow see this header's position.
                                _numRec++;
                            }
                        }
                        if (noLigne % 1000 == 0)
                        {
                            ms.Flush();
                        }
                    }

                    // The lookup connection is closed before the last row is added, because only
                    // list and file work remains.
                    cs.Close();
                    // The last header has no later header to close it, so its row is added here.
                    // This also runs when the file held no header, giving one row built from
                    // whatever values are held, which are empty or zero when nothing was read.
                    lstReception.Add("0" + "|" + noCommande + "|" + lignecom + "|" + _date + "|" + idStock.ToString() + "|" + prixRec.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + "|" + _lotTeinture + "|0|0");

                    // The files are written without a byte-order mark so that LOAD DATA reads the
                    // first field cleanly. File.WriteAllLines ends each line with the platform
                    // newline, which on Windows is the '\r\n' the statements expect.
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPRECLOC.txt", lstReceptionloc.ToArray(), new UTF8Encoding(false));
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPRECEPTION.txt", lstReception.ToArray(), new UTF8Encoding(false));

                    ConnexionMySQL cs2 = new ConnexionMySQL();
                    string chemin = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPRECEPTION.txt";
                    // Both LOAD DATA statements go into one command. Each column list maps the '|'
                    // fields in order, and the leading id field of every row is 0.
                    cs2.Commande.CommandText = $"LOAD DATA LOCAL INFILE \"{chemin}\"INTO TABLE reception FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idReception,numero,idligne,date,idStock,cout,lotteinture,fraistransport,type);";
                    chemin = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPRECLOC.txt";
                    cs2.Commande.CommandText += $"LOAD DATA LOCAL INFILE \"{chemin}\"INTO TABLE reception_loc FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idReception_loc,idReception,idLocalisation,quantite,transfere);";
                    // Backslashes in the Windows paths are doubled because MySQL reads a backslash
                    // inside a quoted string as an escape. The '\r\n' in the statements are real
                    // CR and LF characters, so the replace leaves them unchanged.
                    cs2.Commande.CommandText = cs2.Commande.CommandText.Replace("\\", "\\\\");
                    cs2.ExecuteNonQuery();

                    frm.SetProgress(total);
                    frm.SetQuantite(total + "/" + total);
                    sr.Close();
                }
                frm.SetButtons(1);
                // isFinished is set only when the method reaches this point; an exception above
                // leaves it as it was.
                isFinished = true;
            }
        }

        /// <summary>
        /// Rebuilds bondemesure by saving one BonDeMesure per line. Each line is handled inside its
        /// own try, so a bad line is logged and skipped instead of ending the import.
        /// </summary>
        public static void ImporterMSurface(string FilePath, frmImportation frm)
        {
            isFinished = false;
            int total = File.ReadLines(FilePath).Count();
            int noLigne = 0;
            string ligne = "";
            frm.SetMax(total);

            string messageError = "";

            try
            {
                // A throwaway mapping checks that the file can be opened and mapped before
                // anything is changed. On failure the message is shown and the method returns.
                MemoryMappedFile.CreateFromFile(FilePath).Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            ConnexionMySQL connect = new ConnexionMySQL();
            // The table is cleared after the file is probed, so a file that cannot be opened
            // leaves bondemesure untouched.
            connect.Commande.CommandText = "TRUNCATE TABLE bondemesure;";
            connect.ExecuteNonQuery();
            connect.Fermer();

            using (var mappedFile1 = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream ms = mappedFile1.CreateViewStream();
                using (StreamReader sr = new StreamReader(ms, Encoding.UTF7))
                {
                    List<Categorie> lstCat = Categorie.GetListeCategorie();

                    while ((ligne = sr.ReadLine()) != null && !isClosing)
                    {

                        try
                        {
                            noLigne += 1;
                            ligne = ligne.Replace("\0", "");
                            if (ligne != "")
                            {
                                frm.SetProgress(noLigne);
                                frm.SetQuantite(noLigne + "/" + total);

                                // The fields are used untrimmed: transaction reference (0),
                                // sequence (1), fournisseur code or number (2), request date (3),
                                // print date (4) and remark (5).
                                string[] champs = ligne.Split('~');
                                string numTransac = champs[0];
                                string sequence = champs[1];
                                string fournisseur = champs[2];
                                string date = champs[3];
                                string dateImpr = champs[4];
                                string remarque = champs[5];

                                int idTransaction = 0;
                                int idFrDetailTransaction = 0;
                                // The detail id is looked up only when the transaction exists;
                                // otherwise both ids stay 0. Non-numeric reference or sequence
                                // text throws, and the catch below records it as a malformed line.
                                Transactionsss tt = Transactionsss.GetTransactionParReference(Convert.ToInt32(numTransac));
                                if (tt != null)
                                {
                                    idTransaction = tt.Id;
                                    DetailTransaction dt = DetailTransaction.GetDetailTrParSequenceEtIdTransaction(Convert.ToInt32(sequence), idTransaction);
                                    if (dt != null)
                                    {
                                        idFrDetailTransaction = dt.IdLigneTransaction;
                                    }
                                }
                                int idFourn = 0;

                                // idFourn stays 0 when no fournisseur service matches.
                                FournisseurService fourn = FournisseurService.GetFournisseurServiceParCodeOuNo(fournisseur);
                                if (fourn != null)
                                {
                                    idFourn = fourn.Id;
                                }

                                // A date that is not exactly 8 characters gets a placeholder. An
                                // 8-character value that is not a valid yyyyMMdd date makes
                                // ParseExact throw, and the line is logged as malformed.
                                if (date.Length != 8) date = "00010101";
                                if (dateImpr.Length != 8) dateImpr = "00010101";

                                BonDeMesure bdm = new BonDeMesure();
                                bdm.idDetailFacture = idFrDetailTransaction;
                                bdm.idTransaction = idTransaction;
                                bdm.idFournisseurService = idFourn;
                                bdm.commentaire = remarque;
                                bdm.dateDemande = System.DateTime.ParseExact(date, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                                bdm.dateImpression = System.DateTime.ParseExact(dateImpr, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                                // Each record is saved as soon as it is built, so the lines before
                                // a failure remain saved.
                                bdm.Enregistrer();

                                frm.SetProgress(noLigne);
                                frm.SetQuantite(noLigne + "/" + total);
                            }

                            if (noLigne % 1000 == 0)
                            {
                                ms.Flush();
                            }
                        }
                        catch (CorruptedPermissionException ex)
                        {
                            // CorruptedPermissionException keeps its own message. Any other
                            // exception, such as too few fields or bad numbers, is logged as a
                            // malformed line. Each log entry is the line text followed by the
                            // reason.
                            messageError += "\r\n" + ligne + "\r\n" + ex.Message;
                        }

                        catch (Exception ex)
                        {
                            messageError += "\r\n" + ligne + "\r\nLa ligne était mal formée.(" + ex.Message + ")";
                        }
                    }
                }

                frm.SetButtons(1);
                // The collected errors are written once, after the loop. An empty file means no
                // line raised an exception.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogRabais.txt", messageError);
                messageError = "";
                isFinished = true;
            }
        }
        /// <summary>
        /// Rebuilds historique_facture from the file, one history entry per line, and writes the
        /// rows to params\TEMPHIST.txt.
        /// </summary>
        public static void ImporterHistorique(string FilePath, frmImportation frm)
        {

            // The table is emptied before the file is opened.
            ConnexionMySQL connect = new ConnexionMySQL();
            connect.Commande.CommandText = "TRUNCATE TABLE historique_facture;";
            connect.ExecuteNonQuery();
            connect.Fermer();

            int total = File.ReadLines(FilePath).Count();
            frm.SetMax(total);
            int noLigne = 0;

            string ligne = "";
            string messageError = "";

            List<string> lstHistorique = new List<string>();

            using (var mappedFile1 = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream ms = mappedFile1.CreateViewStream();
                using (StreamReader sr = new StreamReader(ms, Encoding.UTF7))
                {
                    while ((ligne = sr.ReadLine()) != null && !isClosing)
                    {
                        noLigne += 1;
                        ligne = ligne.Replace("\0", "");
                        if (ligne != "")
                        {
                            frm.SetProgress(noLigne);
                            frm.SetQuantite(noLigne + "/" + total);

                            // The fields used are the transaction number (0), date (1), time (2),
                            // user name (4), type (5), reason (6) and two flags (7 and 8); field 3
                            // is skipped. Every non-empty line needs at least nine fields.
                            string[] champs = ligne.Split('~');

                            string _numTransac = champs[0].Trim();
                            string date = champs[1].Trim();
                            string heure = champs[2].Trim();
                            string usager = champs[4].Trim();
                            string type = champs[5].Trim();
                            string tRaison = champs[6].Trim();
                            string isSauve = champs[7].Trim();
                            string isFact = champs[8].Trim();

                            if (date.Length != 8) date = "00010101";
                            date = date.Substring(0, 4) + "-" + date.Substring(4, 2) + "-" + date.Substring(6, 2);

                            // The time becomes HH:mm:ss. Colons are removed and exactly six digits
                            // are expected, so "14:05:09" becomes "140509" and then "14:05:09",
                            // while "9:05" leaves three characters and becomes 00:00:00.
                            heure = heure.Replace(":", "");
                            if (heure.Length != 6) heure = "000000";
                            heure = heure.Substring(0, 2) + ":" + heure.Substring(2, 2) + ":" + heure.Substring(4, 2);
                            string _date = date + " " + heure;

                            // Padding to 50 characters keeps Substring(0, 3) and Substring(4) in
                            // range for short types. The padding is trimmed off again below.
                            type = type.PadRight(50);

                            int loc = 0;
                            int _trasac = 1;
                            int _subtrans = 0;
                            // A type may start with a three-character number and a separator, as
                            // in "012 BON DE VENTE". When Methodes.estNumerique accepts those
                            // three characters, 12 becomes loc and the rest, "BON DE VENTE", is
                            // the type.
                            string umo = type.Substring(0, 3);
                            if (Methodes.estNumerique(umo))
                            {
                                loc = Convert.ToInt32(umo);
                                type = type.Substring(4);
                            }
                            type = type.Trim();
                            // The upper-cased type selects the _trasac and _subtrans codes, and a
                            // type not listed keeps the defaults 1 and 0. Matching is on the exact
                            // text, including accents and trailing periods.
                            switch (type.ToUpper())
                            {
                                case "INSTAL. ASSIGNATION":
                                    _trasac = 7;
                                    _subtrans = 0;
                                    break;
                                case "CHANGÉ LE VENDEUR":
                                    _trasac = 1;
                                    _subtrans = 21;
                                    break;
                                case "BON DE VENTE":
                                    _trasac = 1;
                                    _subtrans = 0;
                                    break;
                                case "L. ENREGISTRÉE":
                                    _trasac = 1;
                                    _subtrans = 6;
                                    break;
                                case "INSTAL. COPIÉ L'ASSIGNATION":
                                    _trasac = 7;
                                    _subtrans = 4;
                                    break;
                                case "CH. PRODUIT":
                                    _trasac = 1;
                                    _subtrans = 16;
                                    break;
                                case "COMMANDE":
                                    _trasac = 4;
                                    _subtrans = 0;
                                    break;
                                case "BON DE COMMANDE":
                                    _trasac = 4;
                                    _subtrans = 0;
                                    break;
                                case "FACTURE PROGRESSIVE":
                                    _trasac = 1;
                                    _subtrans = 9;
                                    break;
                                case "QTÉ MODIF.":
                                    _trasac = 1;
                                    _subtrans = 11;
                                    break;
                                case "PRIX MODIF.":
                                    _trasac = 1;
                                    _subtrans = 12;
                                    break;
                                case "PIÈCE MODIF.":
                                    _trasac = 1;
                                    _subtrans = 6;
                                    break;
                                case "L. DÉTRUITE":
                                    _trasac = 1;
                                    _subtrans = 7;
                                    break;
                                case "PROFITABILITÉ":
                                    _trasac = 1;
                                    _subtrans = 12;
                                    break;
                                case "DÉTRUIRE LIV.":
                                    _trasac = 6;
                                    _subtrans = 7;
                                    break;
                                case "FACTURE GLOBALE":
                                    _trasac = 1;
                                    _subtrans = 10;
                                    break;
                                case "ESC. MODIF.":
                                    _trasac = 1;
                                    _subtrans = 15;
                                    break;
                                case "LIV. CH. QTÉ":
                                    _trasac = 6;
                                    _subtrans = 11;
                                    break;
                                case "VENTE COMPTANT":
                                    _trasac = 2;
                                    _subtrans = 0;
                                    break;
                                case "SOUMISSION":
                                    _trasac = 0;
                                    _subtrans = 0;
                                    break;
                                case "INSTAL. CH. MODE LIVRAISON":
                                    _trasac = 7;
                                    _subtrans = 3;
                                    break;
                                case "INSTAL. CHANGÉ LA DATE":
                                    _trasac = 8;
                                    _subtrans = 18;
                                    break;
                                case "FOUR. MODIFIÉ":
                                    _trasac = 1;
                                    _subtrans = 3;
                                    break;
                            }

                            // Row layout: id 0, transaction number, datetime, user id from
                            // Usager.GetUsagerIdParNom, _trasac, _subtrans, reason, the two flags,
                            // an empty field, loc, and 1.
                            lstHistorique.Add("0" + "|" + _numTransac + "|" + _date + "|" + Usager.GetUsagerIdParNom(usager).ToString() + "|" + _trasac + "|" + _subtrans.ToString() + "|" + tRaison + "|" + isSauve + "|" + isFact + "||" + loc.ToString() + "|" + "1");
                        }
                        if (noLigne % 1000 == 0)
                        {
                            ms.Flush();
                        }
                    }
                    // Like the other temporary files, this one is written without a byte-order
                    // mark.
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPHIST.txt", lstHistorique.ToArray(), new UTF8Encoding(false));

                    frm.SetProgress(total);
                    frm.SetQuantite(total + "/" + total);
                    sr.Close();
                }

                frm.SetButtons(1);
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogHistorique.txt", messageError);
                messageError = "";
                isFinished = true;
            }
        }

        /// <summary>
        /// Rebuilds bondecoupe and bondecoupe_detail. A header line describes one cutting order,
        /// and each '*' line after it is one of its detail lines. Header rows are added at once
        /// because nothing from the details feeds back into them.
        /// </summary>
        public static void ImporterBonsDeCoupe(string FilePath, frmImportation frm)
        {
            // The tables are truncated only after this probe, so a file that cannot be opened
            // leaves them untouched.
            try
            {
                MemoryMappedFile.CreateFromFile(FilePath).Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            ConnexionMySQL connect = new ConnexionMySQL();

            connect.Commande.CommandText = "TRUNCATE TABLE bondecoupe; TRUNCATE TABLE bondecoupe_detail";
            connect.ExecuteNonQuery();
            connect.Fermer();

            int total = File.ReadLines(FilePath).Count();
            frm.SetMax(total);
            int noLigne = 0;

            string ligne = "";
            // noDetail counts the header lines read so far. Each '*' line uses it as IdBonDeCoupe,
            // so details under the first header point to 1 and those under the second point to 2,
            // in the order headers are written to TEMPCOUPE.txt. A '*' line before any header gets
            // 0.
            int noDetail = 0;

            string messageError = "";
            List<string> lstCoupe = new List<string>();
            List<string> lstCoupeDetail = new List<string>();

            // One connection and command serve every lookup; the parameters are declared once, and
            // only their values change.
            MySqlConnection cs = new MySqlConnection(Util.GetConnectionString());
            MySqlCommand cmd = new MySqlCommand();
            cmd.Connection = cs;

            cmd.Parameters.Add("@produit", MySqlDbType.String);
            cmd.Parameters.Add("@stock", MySqlDbType.Int32);
            cmd.Parameters.Add("@idProd", MySqlDbType.Int32);
            cmd.Parameters.Add("@fourn", MySqlDbType.String);
            cmd.Connection.Open();

            using (var mappedFile1 = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream ms = mappedFile1.CreateViewStream();
                using (StreamReader sr = new StreamReader(ms, Encoding.UTF7))
                {
                    while ((ligne = sr.ReadLine()) != null && !isClosing)
                    {
                        noLigne += 1;
                        ligne = ligne.Replace("\0", "");
                        if (ligne != "")
                        {
                            if (ligne.Substring(0, 1) == "*")
                            {
                                frm.SetProgress(noLigne);
                                frm.SetQuantite(noLigne + "/" + total);

                                // Detail fields: a number after the '*' (0), the product number
                                // (1), the stock number (2), the quantity (3) and the remark (4).
                                string[] champs = ligne.Split('~');
                                string noCoupe = champs[0].Trim().Replace("*", "");
                                string produit = champs[1].Trim();
                                string stock = champs[2].Trim();
                                string qte = champs[3].Trim();
                                string remarque = champs[4].Trim();

                                // An empty or non-numeric number becomes 0, and the empty catch
                                // keeps a bad value from ending the import.
                                if (noCoupe == "") noCoupe = "0";
                                int _noCoupe = 0;
                                try
                                {
                                    _noCoupe = Convert.ToInt32(noCoupe);

                                }
                                catch
                                {
                                }

                                // Commas become dots, so a quantity such as "2,5" is written as
                                // "2.5". The text goes to LOAD DATA without being parsed.
                                qte = qte.Replace(",", ".");
                                int idProduit = 0;
                                int idStock = 0;

                                if (stock == "") stock = "0";

                                cmd.Parameters["@produit"].Value = produit;
                                cmd.Parameters["@stock"].Value = stock;
                                cmd.CommandText = "SELECT Id FROM produit WHERE Numero like @produit;";
                                object prod = cmd.ExecuteScalar();
                                // Product and stock ids stay 0 when the lookups find nothing. In
                                // that case the stock lookup searches with idproduit 0.
                                if (prod != null) idProduit = (Int32)prod;

                                cmd.Parameters["@idProd"].Value = idProduit;
                                cmd.CommandText = "SELECT Id FROM stock WHERE numero = @stock and idproduit = @idProd;";
                                object sto = cmd.ExecuteScalar();
                                if (sto != null) idStock = (Int32)sto;

                                // Detail row in column order: Id 0, IdBonDeCoupe = noDetail, Ligne
                                // = the number from field 0, IdProduit, IdStock, Quantite,
                                // Remarque.
                                lstCoupeDetail.Add("0" + "|" + noDetail.ToString() + "|" + _noCoupe.ToString() + "|" + idProduit.ToString() + "|" + idStock.ToString() + "|" + qte + "|" + remarque);
                            }
                            else
                            {
                                frm.SetProgress(noLigne);
                                frm.SetQuantite(noLigne + "/" + total);

                                // The header fields used are the date (2), fournisseur (3), user
                                // number (4), dateLiv (7) and comment (8). The line needs at least
                                // nine fields.
                                string[] champs = ligne.Split('~');
                                string noCoupe = champs[0].Trim();
                                string date = champs[2].Trim();
                                string fournisseur = champs[3].Trim();
                                string usager = champs[4].Trim();
                                string dateLiv = champs[7].Trim();
                                string commentaire = champs[8].Trim();


                                if (noCoupe == "") noCoupe = "0";
                                int _noCoupe = 0;
                                try
                                {
                                    _noCoupe = Convert.ToInt32(noCoupe);
                                }
                                catch
                                {
                                }


                                // Both dates become yyyy-MM-dd 00:00:00, with a placeholder for
                                // any value that is not 8 characters long.
                                if (date.Length != 8) date = "00010101";
                                if (dateLiv.Length != 8) dateLiv = "00010101";

                                date = (date.Substring(0, 4) + "-" + date.Substring(4, 2) + "-" + date.Substring(6, 2) + " 00:00:00");
                                dateLiv = (dateLiv.Substring(0, 4) + "-" + dateLiv.Substring(4, 2) + "-" + dateLiv.Substring(6, 2) + " 00:00:00");

                                int idUsager = 0;
                                // The user is matched on NoVendeur against the in-memory list from
                                // Singleton.GetInstance rather than the database. When no user
                                // matches, idUsager stays 0.
                                Usager us = Singleton.GetInstance.LstUsagers.Find(u => u.NoVendeur == usager);
                                if (us != null)
                                    idUsager = us.Id;

                                int idFournisseur = 0;
                                cmd.Parameters["@fourn"].Value = fournisseur;
                                // The fournisseur is matched with LIKE on either Code or
                                // nofournisseur. The first matching id is taken, or 0 when nothing
                                // matches.
                                cmd.CommandText = "SELECT id FROM fournisseurservice WHERE Code like @fourn or nofournisseur like @fourn;";
                                object fourn = cmd.ExecuteScalar();
                                if (fourn != null) idFournisseur = (Int32)fourn;

                                // Header row in column order: Id 0, date, FournisseurService,
                                // Usager, Commentaire, DateLivraison, Succursale 1.
                                lstCoupe.Add("0" + "|" + date + "|" + idFournisseur.ToString() + "|" + idUsager.ToString() + "|" + commentaire + "|" + dateLiv + "|1");
                                // The count is raised after the row is added, so the '*' lines
                                // that follow carry this header's position.
                                noDetail++;
                            }
                        }
                        if (noLigne % 1000 == 0)
                            ms.Flush();
                    }
                    // The lookup connection is closed before the files are written and then loaded
                    // through a separate connection.
                    cmd.Connection.Close();
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPCOUPEDETAIL.txt", lstCoupeDetail.ToArray(), new UTF8Encoding(false));
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPCOUPE.txt", lstCoupe.ToArray(), new UTF8Encoding(false));

                    ConnexionMySQL cs2 = new ConnexionMySQL();
                    string chemin = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPCOUPE.txt";
                    // This is the same bulk load as for receptions: two statements in one command,
                    // with the backslashes in the paths doubled for MySQL string escaping.
                    cs2.Commande.CommandText = $"LOAD DATA LOCAL INFILE \"{chemin}\"INTO TABLE bondecoupe FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(Id,date,FournisseurService,Usager,Commentaire,DateLivraison,Succursale);";
                    chemin = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPCOUPEDETAIL.txt";
                    cs2.Commande.CommandText += $"LOAD DATA LOCAL INFILE \"{chemin}\"INTO TABLE bondecoupe_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(Id,IdBonDeCoupe,Ligne,IdProduit,IdStock,Quantite,Remarque);";
                    cs2.Commande.CommandText = cs2.Commande.CommandText.Replace("\\", "\\\\");
                    cs2.ExecuteNonQuery();

                    frm.SetProgress(total);
                    frm.SetQuantite(total + "/" + total);
                    sr.Close();
                }

                frm.SetButtons(1);
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogBonCoupe.txt", messageError);
                messageError = "";
                // isFinished is set only when the method reaches its end.
                isFinished = true;
            }
        }
    }
}
