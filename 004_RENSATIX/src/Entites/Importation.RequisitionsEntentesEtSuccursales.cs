/*
 * Three importers read '~'-separated text files and replace the contents of MySQL tables:
 * requisitions with their detail lines, supplier agreement details, and branches. Each one empties
 * its target table or tables, then reads the file line by line through a memory-mapped view. It
 * updates the form, collects each failing line with its exception message into an error log in the
 * application directory, and sets isFinished at the end. Requisitions resolve their ids through
 * one open command, then write pipe-separated temp files and bulk-load them with LOAD DATA LOCAL
 * INFILE. Agreements are inserted one by one through Entente.Detail, and branches are added or
 * updated as Succursale objects. isClosing is read before each line and lets a caller stop any of
 * the loops early.
 */
using System;
using Ionic.Zip;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MySqlConnector;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq.Expressions;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace RENSATIX.Entites
{
    internal partial class Importation
    {
        /// <summary>
        /// Read before each line in all three import loops. Once it is true, the loop stops at its
        /// next check, and whatever was gathered so far is still handled as for a finished file.
        /// For requisitions, that means it is still written and bulk-loaded into the tables that
        /// were just truncated.
        /// </summary>
        public static bool isClosing { get; set; } = false;

        /// <summary>
        /// Set to false at the start of each importer and to true only after its error log is
        /// written. It stays false when an importer returns at the mapping check or an exception
        /// escapes.
        /// </summary>
        public static bool isFinished { get; set; } = false;

        /// <summary>
        /// Requisition import in two phases. While reading, each valid line becomes one
        /// pipe-separated header row and up to five detail rows held in memory, with ids resolved
        /// by scalar queries on one connection. After the loop, the rows go to TEMPREQ.txt and
        /// TEMPDTLREQ.txt in the params folder and are bulk-loaded. A line is all or nothing: if
        /// any step throws, neither its header nor its details are kept.
        /// </summary>
        public static void importerRequisition(string FilePath, frmImportation frm)
        {
            isFinished = false;
            // Counts every line, blank ones included, only to size the progress bar. The displayed
            // "n/total" counts only kept non-blank lines, so it can end below the total.
            int lineCount = File.ReadLines(FilePath).Count();
            // Running count of non-blank lines that have not failed. Besides driving the progress
            // display, it is the 1-based position of the current header row in TEMPREQ.txt, and it
            // is written into each detail row as its requisition reference.
            int stock = 0;

            // Holds the line being parsed so the catch block can copy it into the error log.
            string info1 = "";

            try
            {
                // Mapping the file once and releasing it checks up front that it can be mapped; a
                // zero-length file, for one, cannot. A failure here shows its message and returns
                // before the tables are truncated, and isFinished stays false.
                MemoryMappedFile file = MemoryMappedFile.CreateFromFile(FilePath);
                file.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            // Header rows, one per kept line, in the column order of the first LOAD DATA statement
            // below.
            List<string> requisitionLines = new List<string>();
            // Detail rows, zero to five per kept line, in the column order of the second LOAD DATA
            // statement.
            List<string> requisitionDtlLines = new List<string>();

            // The range is the raw line count, blank lines included, while progress only advances
            // on kept lines.
            frm.SetMax(lineCount);

            String erreur = "";

            ConnexionMySQL cnn = new ConnexionMySQL();
            // Both tables are emptied before any line is read, so the import replaces their
            // contents. When lines fail or the loop is stopped, the tables hold only what was
            // kept.
            cnn.Commande.CommandText = "TRUNCATE TABLE requisitions; TRUNCATE TABLE requisitions_detail;";
            cnn.ExecuteNonQuery();

            // A separate connection, held open for the whole loop, serves every lookup through the
            // single cmd object. Its parameters are declared once; only their values and
            // CommandText change per query.
            MySqlConnection _cnnInfo = new MySqlConnection(Util.GetConnectionString());

            MySqlCommand cmd = new MySqlCommand();
            cmd.Connection = _cnnInfo;

            // Each lookup sets only the parameter its query names. The others keep values from
            // earlier queries, which the current query text does not reference.
            cmd.Parameters.Add("@fourn", MySqlDbType.String);
            cmd.Parameters.Add("@noComm", MySqlDbType.String);
            cmd.Parameters.Add("@produit", MySqlDbType.String);
            cmd.Parameters.Add("@stock", MySqlDbType.Int32);
            cmd.Parameters.Add("@facture", MySqlDbType.String);

            cmd.Connection.Open();

            // The file is mapped again for reading. The mapping stays open until after both bulk
            // loads, which run inside this block.
            using (MemoryMappedFile file = MemoryMappedFile.CreateFromFile(FilePath))
            {
                // The view stream's size is rounded up to whole memory pages, so past the file's
                // end it yields zero bytes. These show up as '\0' characters in the last line
                // read.
                Stream stream = file.CreateViewStream();

                using (StreamReader sr = new StreamReader(stream, Encoding.UTF7))
                {
                    string line;


                    // Stops at the end of the stream or as soon as isClosing is set. Rows already
                    // gathered are still written and loaded after the loop.
                    while ((line = sr.ReadLine()) != null && !isClosing)
                    {
                        // Removes the zero padding of the memory-mapped view. A tail made only of
                        // padding becomes empty and is skipped by the next check.
                        line = line.Replace("\0", "");

                        // Blank lines are not counted in stock, so they neither reach the temp
                        // files nor shift the header positions used by the detail rows.
                        if (line != "")
                        {
                            // Incremented before parsing and decremented in the catch block, so
                            // after each line it equals the number of header rows added so far.
                            stock++;
                            frm.SetProgress(stock);
                            frm.SetQuantite(stock.ToString() + "/" + lineCount.ToString());

                            info1 = line;

                            // A line needs at least 43 fields. A shorter line throws, and the
                            // line is logged and skipped.
                            try
                            {
                            // Fields are positional: 0 is the id, 1 the supplier number, 2 to 21
                            // header data, 22 to 31 stock numbers, 32 to 36 quantities, 37 to 41
                            // costs, and 42 the description, which is not trimmed. Fields past 42
                            // are not read.
                            string[] info = info1.Split('~');

                            /// requisition

                            //idRequisition
                            string id_r = info[0].Trim();
                            //idFournisseur
                            string noFournisseur = info[1].Trim();
                            string noReq = info[2].Trim();
                            string noFacture = info[3].Trim();
                            string vendeur = info[4].Trim();
                            string typeRetour = info[5].Trim();
                            string noCommande = info[6].Trim();
                            string fraisRetour = info[7].Trim();
                            string fraisTransport = info[8].Trim();
                            string taux_taxe1 = info[9].Trim();
                            string taxe1 = info[10].Trim();
                            string taxe2 = info[11].Trim();
                            string taux_taxe2 = info[12].Trim();
                            string ajustement = info[13].Trim();
                            string noCredit = info[14].Trim();
                            string noRetour = info[15].Trim();
                            string dateOuverture = info[16].Trim();
                            string statut = info[17].Trim();
                            string ajustePar = info[18].Trim();
                            string noOuverture = info[19].Trim();
                            string moyenRetour = info[20].Trim();
                            string dateFermeture = info[21].Trim();
                            string noStock1 = info[22].Trim();
                            string noStock2 = info[23].Trim();
                            string noStock3 = info[24].Trim();
                            string noStock4 = info[25].Trim();
                            string noStock5 = info[26].Trim();
                            string noStock6 = info[27].Trim();
                            string noStock7 = info[28].Trim();
                            string noStock8 = info[29].Trim();
                            string noStock9 = info[30].Trim();
                            string noStock10 = info[31].Trim();
                            string qte1 = info[32].Trim();
                            string qte2 = info[33].Trim();
                            string qte3 = info[34].Trim();
                            string qte4 = info[35].Trim();
                            string qte5 = info[36].Trim();
                            string cout1 = info[37].Trim();
                            string cout2 = info[38].Trim();
                            string cout3 = info[39].Trim();
                            string cout4 = info[40].Trim();
                            string cout5 = info[41].Trim();
                            string description = info[42];

                            Int32 iId = 0;

                            try
                            { iId = Convert.ToInt32(id_r); }
                            catch { }

                            /// detail 

                            Int32 statutInt = 0;

                            // A status code shifts down by one: 1 becomes 0, 2 becomes 1, 3
                            // becomes 2. A non-numeric status becomes 0, and any other number,
                            // such as 0 or 4, passes through unchanged.
                            try
                            { statutInt = Convert.ToInt32(statut); }
                            catch { }

                            if (statutInt == 1)
                                statutInt = 0;
                            else if (statutInt == 2)
                                statutInt = 1;
                            else if (statutInt == 3)
                                statutInt = 2;

                            Int32 iIdFournisseur = 0;

                            // The supplier is matched with LIKE, so '%' or '_' in the number act
                            // as wildcards; without them the match is exact. With several matches
                            // ExecuteScalar returns the first column of the first row, and no
                            // match leaves the id at 0.
                            cmd.Parameters["@fourn"].Value = noFournisseur;
                            cmd.CommandText = $"select idfournisseur from fournisseur where numero like @fourn;";

                            var objFournisseur = cmd.ExecuteScalar();

                            // ExecuteScalar returns null when no row matches. A NULL column value
                            // comes back as DBNull instead, which fails the cast, so the line is
                            // logged and skipped.
                            if (objFournisseur != null)
                                iIdFournisseur = (Int32) objFournisseur;

                            // An empty seller number becomes "0" before the lookup, so it can
                            // match a user whose NoVendeur is "0". The adjuster number gets no
                            // such default.
                            if (vendeur == "")
                            {
                                vendeur = "0";
                            }

                            Int32 iIdVendeur = 0;

                            // Users are looked up in the in-memory list held by the singleton, not
                            // in the database. No match leaves the id at 0.
                            Usager usager = Singleton.GetInstance.LstUsagers.Find(u => u.NoVendeur == vendeur);

                            if (usager != null) iIdVendeur = usager.Id;

                            Int32 iIdAjustePar = 0;

                            usager = Singleton.GetInstance.LstUsagers.Find(u => u.NoVendeur == ajustePar);

                            if (usager != null) iIdAjustePar = usager.Id;

                            Int32 iIdCommande = 0;

                            // The order and invoice lookups run only for non-empty numbers;
                            // otherwise their ids stay 0.
                            if (noCommande != "")
                            {
                                cmd.Parameters["@noComm"].Value = noCommande;
                                cmd.CommandText = $"select id from commande where nocommande like @noComm;";
         
                                var objComm = cmd.ExecuteScalar();

                                if (objComm != null)
                                    iIdCommande = (Int32)objComm;
                            }

                            Int32 iIdTransaction = 0;
                            if (noFacture != "")
                            {
                                cmd.Parameters["@facture"].Value = noFacture;
                                // An invoice number can appear on several detail_transaction rows.
                                // LIMIT 1 keeps one row, whichever the server returns first.
                                cmd.CommandText = $"select idtransaction from detail_transaction where nofacture = @facture limit 1;";
                                var iIdTransactionObj = cmd.ExecuteScalar();

                                if (iIdTransactionObj != null)
                                    iIdTransaction = (Int32)iIdTransactionObj;
                            }

                            Int32 iTypeOper = 0;

                            // "F" gives 2, "T" gives 1, and any other return type gives 0.
                            if (typeRetour == "F")
                            {
                                iTypeOper = 2;
                            }
                            else if (typeRetour == "T")
                            {
                                iTypeOper = 1;
                            }

                            double dFraisRetour = 0;
                            // The invariant culture makes "12.50" read as 12.5 whatever the
                            // machine's locale is. An empty or non-numeric field throws here, and
                            // the line is logged and skipped.
                            dFraisRetour = Convert.ToDouble(fraisRetour, CultureInfo.InvariantCulture.NumberFormat);

                            double dFraisTransport = 0;
                            dFraisTransport = Convert.ToDouble(fraisTransport, CultureInfo.InvariantCulture.NumberFormat);

                            double dTx1 = 0;
                            dTx1 = Convert.ToDouble(taux_taxe1, CultureInfo.InvariantCulture.NumberFormat);

                            double dTx2 = 0;
                            dTx2 = Convert.ToDouble(taux_taxe2, CultureInfo.InvariantCulture.NumberFormat);

                            double dAjustement = 0;
                            dAjustement = Convert.ToDouble(ajustement, CultureInfo.InvariantCulture.NumberFormat);

                            // Quantities and costs go through the same strict parse, so all five
                            // slots must hold numbers even when their stock number is empty. An
                            // empty quantity field fails the whole line.
                            double dQte1 = 0;
                            dQte1 = Convert.ToDouble(qte1, CultureInfo.InvariantCulture.NumberFormat);

                            double dQte2 = 0;
                            dQte2 = Convert.ToDouble(qte2, CultureInfo.InvariantCulture.NumberFormat);

                            double dQte3 = 0;
                            dQte3 = Convert.ToDouble(qte3, CultureInfo.InvariantCulture.NumberFormat);

                            double dQte4 = 0;
                            dQte4 = Convert.ToDouble(qte4, CultureInfo.InvariantCulture.NumberFormat);

                            double dQte5 = 0;
                            dQte5 = Convert.ToDouble(qte5, CultureInfo.InvariantCulture.NumberFormat);

                            double dCout1 = 0;
                            dCout1 = Convert.ToDouble(cout1, CultureInfo.InvariantCulture.NumberFormat);

                            double dCout2 = 0;
                            dCout2 = Convert.ToDouble(cout2, CultureInfo.InvariantCulture.NumberFormat);

                            double dCout3 = 0;
                            dCout3 = Convert.ToDouble(cout3, CultureInfo.InvariantCulture.NumberFormat);

                            double dCout4 = 0;
                            dCout4 = Convert.ToDouble(cout4, CultureInfo.InvariantCulture.NumberFormat);

                            double dCout5 = 0;
                            dCout5 = Convert.ToDouble(cout5, CultureInfo.InvariantCulture.NumberFormat);

                            int chfacture = 0;

                            // A non-numeric return method becomes 0 and anything above 1 is capped
                            // at 1, while negatives pass through: "3" gives 1 and "-1" stays -1.
                            try
                            { chfacture = Convert.ToInt32(moyenRetour); }
                            catch { }

                            if (chfacture > 1)
                            {
                                chfacture = 1;
                            }

                            int exempTaxe1 = 0;

                            // The two tax exemption flags follow the same rule: "2" becomes 1 and
                            // "x" becomes 0.
                            try
                            { exempTaxe1 = Convert.ToInt32(taxe1); }
                            catch { }

                            if (exempTaxe1 > 1)
                            {
                                exempTaxe1 = 1;
                            }

                            int exempTaxe2 = 0;

                            try
                            { exempTaxe2 = Convert.ToInt32(taxe2); }
                            catch { }

                            if (exempTaxe2 > 1)
                            {
                                exempTaxe2 = 1;
                            }

                            // Dates are expected as eight characters in yyyyMMdd form. Any other
                            // length becomes "00010101", which parses to DateTime.MinValue and is
                            // written as 0001-01-01. An eight-character value that is not a date,
                            // such as "ABCDEFGH", still throws in ParseExact, and the line is
                            // logged.
                            if (dateOuverture.Length != 8)
                            {
                                dateOuverture = "00010101";

                            }

                            if (dateFermeture.Length != 8)
                            {
                                dateFermeture = "00010101";

                            }

                            if (noOuverture.Length != 8)
                            {
                                noOuverture = "00010101";

                            }

                            // Only the first five stock slots are resolved and written. A slot
                            // whose id stays 0 produces no detail row.
                            Int32 iIdStock1 = 0;
                            Int32 iIdStock2 = 0;
                            Int32 iIdStock3 = 0;
                            Int32 iIdStock4 = 0;
                            Int32 iIdStock5 = 0;

                            if (noStock1 != "")
                            {
                                // A value longer than 20 characters keeps only what follows its
                                // 20th character, trimmed. For example, a 26-character field
                                // holding a 20-character code, a space and "12345" becomes
                                // "12345".
                                if (noStock1.Length > 20)
                                    noStock1 = noStock1.Substring(20).Trim();

                                // A value that Methodes.estNumerique accepts is first tried as a
                                // stock number, then, if no stock row matches, as a product
                                // number. Other values go straight to the product lookup.
                                if (Methodes.estNumerique(noStock1.Trim()))
                                {
                                    cmd.Parameters["@stock"].Value = noStock1.Trim();
                                    cmd.CommandText = $"select id from stock where numero = @stock;";

                                    object objStock = null;

                                    try
                                    {
                                        objStock = cmd.ExecuteScalar();

                                        if (objStock != null)
                                            iIdStock1 = (Int32)objStock;
                                        else
                                        {
                                            cmd.Parameters["@produit"].Value = noStock1.Trim();
                                            // The product query joins stock on idproduit and
                                            // returns the first matching stock id. LIKE again
                                            // treats '%' and '_' as wildcards.
                                            cmd.CommandText = $"select stck.id from produit as p join stock as stck on stck.idproduit = p.id where p.numero like @produit;";
                                            objStock = cmd.ExecuteScalar();

                                            if (objStock != null)
                                                iIdStock1 = (Int32)objStock;
                                        }
                                    }
                                    catch (OverflowException)
                                    {
                                        // An OverflowException from the stock-number query falls
                                        // back to the same product-number query used when no stock
                                        // row matches.
                                        cmd.Parameters["@produit"].Value = noStock1.Trim();
                                        cmd.CommandText = $"select stck.id from produit as p join stock as stck on stck.idproduit = p.id where p.numero like @produit;";
                                        objStock = cmd.ExecuteScalar();

                                        if (objStock != null)
                                            iIdStock1 = (Int32)objStock;
                                    }
                                }
                                else
                                {
                                    cmd.Parameters["@produit"].Value = noStock1.Trim();
                                    cmd.CommandText = $"select stck.id from produit as p join stock as stck on stck.idproduit = p.id where p.numero like @produit;";
                                    var objStock1 = cmd.ExecuteScalar();

                                    if (objStock1 != null)
                                        iIdStock1 = (Int32)objStock1;
                                }
                            }

                            // Slot 2 follows exactly the same steps as slot 1.
                            if (noStock2 != "")
                            {
                                if (noStock2.Length > 20)
                                    noStock2 = noStock2.Substring(20).Trim();

                                if (Methodes.estNumerique(noStock2.Trim()))
                                {
                                    cmd.Parameters["@stock"].Value = noStock2.Trim();
                                    cmd.CommandText = $"select id from stock where numero = @stock;";

                                    object objStock = null;

                                    try
                                    {
                                        objStock = cmd.ExecuteScalar();

                                        if (objStock != null)
                                            iIdStock2 = (Int32)objStock;
                                        else
                                        {
                                            cmd.Parameters["@produit"].Value = noStock2.Trim();
                                            cmd.CommandText = $"select stck.id from produit as p join stock as stck on stck.idproduit = p.id where p.numero like @produit;";
                                            objStock = cmd.ExecuteScalar();

                                            if (objStock != null)
                                                iIdStock2 = (Int32)objStock;
                                        }
                                    }
                                    catch (OverflowException)
                                    {
                                        cmd.Parameters["@produit"].Value = noStock2.Trim();
                                        cmd.CommandText = $"select stck.id from produit as p join stock as stck on stck.idproduit = p.id where p.numero like @produit;";
                                        objStock = cmd.ExecuteScalar();

                                        if (objStock != null)
                                            iIdStock2 = (Int32)objStock;
                                    }
                                }
                                else
                                {
                                    cmd.Parameters["@produit"].Value = noStock2.Trim();
                                    cmd.CommandText = $"select stck.id from produit as p join stock as stck on stck.idproduit = p.id where p.numero like @produit;";
                                    var objStock2 = cmd.ExecuteScalar();

                                    if (objStock2 != null)
                                        iIdStock2 = (Int32)objStock2;
                                }
                            }

                            if (noStock3 != "")
                            {
                                if (noStock3.Length > 20)
                                    noStock3 = noStock3.Substring(20).Trim();

                                if (Methodes.estNumerique(noStock3.Trim()))
                                {
                                    cmd.Parameters["@stock"].Value = noStock3.Trim();
                                    cmd.CommandText = $"select id from stock where numero = @stock;";


                                    // For slots 3 to 5, a numeric value that finds no stock row is
                                    // not retried as a product number. Only an OverflowException
                                    // falls back to the product query; otherwise the id stays 0
                                    // and the slot produces no detail row.
                                    try
                                    {
                                        object objId = cmd.ExecuteScalar();

                                        if (objId != null)
                                            iIdStock3 = (Int32)objId;
                                    }
                                    catch (OverflowException)
                                    {
                                        cmd.Parameters["@produit"].Value = noStock3.Trim();
                                        cmd.CommandText = $"select stck.id from produit as p join stock as stck on stck.idproduit = p.id where p.numero like @produit;";
                                        object objStock = cmd.ExecuteScalar();

                                        if (objStock != null)
                                            iIdStock3 = (Int32)objStock;
                                    }
                                }
                                else
                                {
                                    cmd.Parameters["@produit"].Value = noStock3.Trim();
                                    cmd.CommandText = $"select stck.id from produit as p join stock as stck on stck.idproduit = p.id where p.numero like @produit;";
                                    var objStock3 = cmd.ExecuteScalar();

                                    if (objStock3 != null)
                                        iIdStock3 = (Int32)objStock3;
                                }
                            }

                            // Slot 4 follows the same steps as slot 3.
                            if (noStock4 != "")
                            {
                                if (noStock4.Length > 20)
                                    noStock4 = noStock4.Substring(20).Trim();

                                if (Methodes.estNumerique(noStock4.Trim()))
                                {
                                    cmd.Parameters["@stock"].Value = noStock4.Trim();
                                    cmd.CommandText = $"select id from stock where numero = @stock;";

                                    try
                                    {
                                        object objId = cmd.ExecuteScalar();

                                        if (objId != null)
                                            iIdStock4 = (Int32)objId;
                                    }
                                    catch (OverflowException)
                                    {
                                        cmd.Parameters["@produit"].Value = noStock4.Trim();
                                        cmd.CommandText = $"select stck.id from produit as p join stock as stck on stck.idproduit = p.id where p.numero like @produit;";
                                        object objStock = cmd.ExecuteScalar();

                                        if (objStock != null)
                                            iIdStock4 = (Int32)objStock;
                                    }
                                }
                                else
                                {
                                    cmd.Parameters["@produit"].Value = noStock4.Trim();
                                    cmd.CommandText = $"select stck.id from produit as p join stock as stck on stck.idproduit = p.id where p.numero like @produit;";
                                    var objStock4 = cmd.ExecuteScalar();

                                    if (objStock4 != null)
                                        iIdStock4 = (Int32)objStock4;
                                }
                            }

                            // Slot 5 follows the same steps as slot 3.
                            if (noStock5 != "")
                            {
                                if (noStock5.Length > 20)
                                    noStock5 = noStock5.Substring(20).Trim();

                                if (Methodes.estNumerique(noStock5.Trim()))
                                {
                                    cmd.Parameters["@stock"].Value = noStock5.Trim();
                                    cmd.CommandText = $"select id from stock where numero = @stock;";

                                    try
                                    {
                                        object objId = cmd.ExecuteScalar();

                                        if (objId != null)
                                            iIdStock5 = (Int32)objId;
                                    }
                                    catch (OverflowException)
                                    {
                                        cmd.Parameters["@produit"].Value = noStock5.Trim();
                                        cmd.CommandText = $"select stck.id from produit as p join stock as stck on stck.idproduit = p.id where p.numero like @produit;";
                                        object objStock = cmd.ExecuteScalar();

                                        if (objStock != null)
                                            iIdStock5 = (Int32)objStock;
                                    }
                                }
                                else
                                {
                                    cmd.Parameters["@produit"].Value = noStock5.Trim();
                                    cmd.CommandText = $"select stck.id from produit as p join stock as stck on stck.idproduit = p.id where p.numero like @produit;";
                                    var objStock5 = cmd.ExecuteScalar();

                                    if (objStock5 != null)
                                        iIdStock5 = (Int32)objStock5;
                                }
                            }

                            // DateTime.ParseExact runs while the row is built, so a bad date
                            // throws before anything is added. The fields are, in order: 0 for
                            // idrequisitions, the raw id text as numero, supplier, transaction, 0
                            // for idappel_service, order, seller, both dates as yyyy-MM-dd,
                            // status, credit number, return method, return number, both fees,
                            // fixed rates 0.05 and 0.09975, both exemption flags, four single
                            // spaces for expedie1 to expedie4, then description.
                            requisitionLines.Add(0.ToString() + "|" + id_r + "|" + iIdFournisseur.ToString() + "|" + iIdTransaction.ToString() + "|" + 0 + "|" + iIdCommande.ToString() + "|" + iIdVendeur.ToString()
                                + "|" + DateTime.ParseExact(dateOuverture, "yyyyMMdd", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                                + "|" + DateTime.ParseExact(dateFermeture, "yyyyMMdd", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                                + "|" + statutInt.ToString() + "|" + noCredit + "|" + chfacture.ToString() + "|" + noRetour + "|" + dFraisRetour.ToString(CultureInfo.InvariantCulture.NumberFormat)+ "|" + dFraisTransport.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                + "|" + 0.05.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + 0.09975.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + exempTaxe1.ToString() + "|" + exempTaxe2.ToString() + "|" + " " + "|" + " " + "|" + " " + "|" + " " + "|" + description);

                            // Detail fields are: 0 for idrequisitions_detail, stock as the header
                            // reference, the stock id, the cost, 0 for deduit, the quantity and 1
                            // for succursale. The reference is the header's position in
                            // TEMPREQ.txt, so the third kept line's details carry 3. Numbers use
                            // the invariant culture, so a cost of 12.5 is written as "12.5" on any
                            // locale.
                            if (iIdStock1 > 0)
                                requisitionDtlLines.Add(0.ToString() + "|" + stock.ToString() + "|" + iIdStock1.ToString() + "|" + dCout1.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + 0.ToString() + "|" + dQte1.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + 1);

                            if (iIdStock2 > 0)
                                requisitionDtlLines.Add(0.ToString() + "|" + stock.ToString() + "|" + iIdStock2.ToString() + "|" + dCout2.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + 0.ToString() + "|" + dQte2.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + 1);

                            if (iIdStock3 > 0)
                                requisitionDtlLines.Add(0.ToString() + "|" + stock.ToString() + "|" + iIdStock3.ToString() + "|" + dCout3.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + 0.ToString() + "|" + dQte3.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + 1);

                            if (iIdStock4 > 0)
                                requisitionDtlLines.Add(0.ToString() + "|" + stock.ToString() + "|" + iIdStock4.ToString() + "|" + dCout4.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + 0.ToString() + "|" + dQte4.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + 1);

                            if (iIdStock5 > 0)
                                requisitionDtlLines.Add(0.ToString() + "|" + stock.ToString() + "|" + iIdStock5.ToString() + "|" + dCout5.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + 0.ToString() + "|" + dQte5.ToString(CultureInfo.InvariantCulture.NumberFormat) + "|" + 1);
                            }
                            catch (Exception ex)
                            {
                                // Undoes the increment so the next kept line takes this position.
                                // The failing line and the exception message are appended to the
                                // log text.
                                stock--;
                                erreur += "\r\n" + info1 + "\r\n" + ex.Message;
                            }

                            frm.SetProgress(stock);
                            frm.SetQuantite(stock.ToString() + "/" + lineCount.ToString());
                        }

                        // Evaluated after every line read, blank or failed ones included. It fires
                        // whenever the count sits on a multiple of 1000, which includes 0 before
                        // the first kept line.
                        if (stock % 1000 == 0)
                        {
                            stream.Flush();
                        }
                    }

                    // The lookup connection is closed before the bulk load, which goes through its
                    // own ConnexionMySQL.
                    cmd.Connection.Close();

                    // UTF8Encoding(false) writes no byte-order mark, which LOAD DATA would
                    // otherwise read as part of the first field. WriteAllLines ends rows with
                    // Environment.NewLine, "\r\n" on Windows, matching the LINES TERMINATED BY
                    // clause. Each run overwrites the previous temp files.
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPREQ.txt", requisitionLines, new UTF8Encoding(false));
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPDTLREQ.txt", requisitionDtlLines, new UTF8Encoding(false));

                    ConnexionMySQL cnnMain = new ConnexionMySQL();

                    var FilePath2 = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPREQ.txt";
                    // LOAD DATA LOCAL reads the file from the client machine, so both the server
                    // and the connection must allow local infile. The column list takes the 24
                    // pipe-separated fields of each header row in order.
                    cnnMain.Commande.CommandText = "LOAD DATA LOCAL INFILE \"" + FilePath2 + @"""" + " INTO TABLE requisitions FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'" +
                    "(idrequisitions,numero,idfournisseur,idtransaction,idappel_service,idcommande,idvendeur,date_ouverture,date_fermeture,statut,no_credit,mode_retour,no_retour,frais_retour,frais_transport,taux_taxe1,taux_taxe2,taxe1_exempter,taxe2_exempter,expedie1,expedie2,expedie3,expedie4,description);";
                    // MySQL treats a backslash in a quoted string as an escape, so each backslash
                    // in the path is doubled. C:\App\params\TEMPREQ.txt becomes
                    // C:\\App\\params\\TEMPREQ.txt, which the server reads back as the original
                    // path. The terminator '\r\n' is already a real CR LF pair in the C# string,
                    // so it is left unchanged.
                    cnnMain.Commande.CommandText = cnnMain.Commande.CommandText.Replace(@"\", @"\\");
                    cnnMain.ExecuteNonQuery();

                    FilePath2 = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPDTLREQ.txt";
                    // The detail file is loaded second, with seven columns per row, matching the
                    // fields built for requisitionDtlLines.
                    cnnMain.Commande.CommandText = "LOAD DATA LOCAL INFILE \"" + FilePath2 + @"""" + " INTO TABLE requisitions_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'" +
                    "(idrequisitions_detail,idrequisitions,idstock,cout,deduit,quantite,succursale);";
                    cnnMain.Commande.CommandText = cnnMain.Commande.CommandText.Replace(@"\", @"\\");
                    cnnMain.ExecuteNonQuery();
                }


                frm.SetButtons(1);
                // The log is written on every run, even when empty, and replaces the previous one.
                // Each entry is a line break, the raw input line, another line break, then the
                // exception message.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogRequisition.txt", erreur);
                erreur = "";

                isFinished = true;
            }
        }

        /// <summary>
        /// Agreement import: after the table is emptied, each non-blank line becomes an
        /// Entente.Detail inserted on its own, with category and frequency resolved through
        /// existing lookups and the supplier fetched with Fournisseur.GetFourn. A failing line is
        /// logged and the loop moves on. Here stock counts every line read, blank and failed ones
        /// included, and is never decremented.
        /// </summary>
        public static void importerEntente(string FilePath, frmImportation frm)
        {
            isFinished = false;
            int lineCount = File.ReadLines(FilePath).Count();
            int stock = 0;

            string info1 = "";

            try
            {
                // Same mapping check as the requisition import: a failure shows its message and
                // returns before the table is truncated.
                MemoryMappedFile file = MemoryMappedFile.CreateFromFile(FilePath);
                file.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            frm.SetMax(lineCount);

            String erreur = "";

            ConnexionMySQL cnn = new ConnexionMySQL();
            cnn.Commande.CommandText = "TRUNCATE TABLE entente_fournisseur_detail";
            cnn.ExecuteNonQuery();

            using (MemoryMappedFile file = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream stream = file.CreateViewStream();

                using (StreamReader sr = new StreamReader(stream, Encoding.UTF7))
                {
                    string line;

                    while ((line = sr.ReadLine()) != null && !isClosing)
                    {
                        // The try covers the whole line, including the counter and the periodic
                        // flush. An exception anywhere is logged with the last non-blank line held
                        // in info1, and reading goes on.
                        try
                        {
                            stock++;
                            line = line.Replace("\0", "");

                            if (line != "")
                            {
                                frm.SetProgress(stock);
                                frm.SetQuantite(stock.ToString() + "/" + lineCount.ToString());

                                info1 = line;

                                // Six positional fields: supplier number, category code, unit
                                // provision, fixed provision, frequency description and provision
                                // date. With fewer than six fields the indexing throws and the
                                // line is logged.
                                string[] info = info1.Split('~');

                                string noFournisseur = info[0].Trim();
                                string categorie = info[1].Trim();
                                string ftxdistribution = info[2].Trim();
                                string ftxMf = info[3].Trim();
                                string frequence = info[4].Trim();
                                string dateProvision = info[5].Trim();

                                float provisionUnitaire = 0.0F;
                                // The value from Methodes.champDouble is narrowed to float, so
                                // only single precision is kept, about seven significant digits.
                                provisionUnitaire = Convert.ToSingle(Methodes.champDouble(ftxdistribution));

                                float provisionFixe = 0.0F;
                                provisionFixe = Convert.ToSingle(Methodes.champDouble(ftxMf));

                                // Same date rule as the requisition import: any length other than
                                // eight becomes 00010101, which is DateTime.MinValue.
                                if (dateProvision.Length != 8)
                                {
                                    dateProvision = "00010101";

                                }

                                Int32 iIdCategorie = 0;

                                // A category or frequency that is not found leaves its id at 0,
                                // and the row is still inserted.
                                Categorie cttCategorie = Categorie.GetCategorieParCode(categorie);

                                if (cttCategorie != null)
                                {
                                    iIdCategorie = cttCategorie.id;
                                }

                                Int32 idFournisseur = 0;

                                Fournisseur frsFournisseur = Fournisseur.GetFourn(noFournisseur);

                                if (noFournisseur != null)
                                    idFournisseur = frsFournisseur.IdFournisseur;

                                Int32 iIdFrequence = 0;

                                // The frequency is matched by its description text among entity
                                // types of kind FrequenceEF, not by a code.
                                TypeEntite tEntite = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetEntiteParDescription(TypesEntite.FrequenceEF, frequence);

                                if (tEntite != null)
                                {
                                    iIdFrequence = tEntite.Id;
                                }


                                // The row is inserted here through Insert before the next line is
                                // read. A line that throws earlier inserts nothing.
                                Entente.Detail eDetail = new Entente.Detail(idFournisseur, iIdCategorie);
                                eDetail.ProvisionUnitaire = provisionUnitaire;
                                eDetail.ProvisionFixe = provisionFixe;
                                eDetail.IdFrequence = iIdFrequence;
                                eDetail.Date = DateTime.ParseExact(dateProvision, "yyyyMMdd", CultureInfo.InvariantCulture);
                                eDetail.Insert();

                                frm.SetProgress(stock);
                                frm.SetQuantite(stock.ToString() + "/" + lineCount.ToString());
                            }

                            // Same periodic flush as the requisition loop, except that stock here
                            // counts blank lines too.
                            if (stock % 1000 == 0)
                            {
                                stream.Flush();
                            }
                        }
                        catch (Exception ex)
                        {
                            // On failure, Fermer is called on the connection that ran the
                            // TRUNCATE, then the line and message are logged and the loop
                            // continues.
                            cnn.Fermer();
                            erreur += "\r\n" + info1 + "\r\n" + ex.Message;
                        }
                    }
                }

                frm.SetButtons(1);
                // Written to errorlogEntente.txt, replaced on each run, in the same format as the
                // requisition log.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogEntente.txt", erreur);
                erreur = "";

                isFinished = true;
            }
        }

        /// <summary>
        /// Branch import: each non-blank line adds a branch, or updates the one GetSuccursaleParId
        /// returns for its number. The form gets its progress range and final button state, but no
        /// per-line progress.
        /// </summary>
        public static void ImporterSuccursales(string FilePath, frmImportation frm)
        {
            isFinished = false;
            int lineCount = File.ReadLines(FilePath).Count();
            int stock = 0;

            string info1 = "";

            frm.SetMax(lineCount + 1);

            String erreur = "";

            ConnexionMySQL cnn = new ConnexionMySQL();
            // The table is emptied before the file is mapped, so an exception from the mapping
            // below leaves succursale empty and escapes to the caller.
            cnn.Commande.CommandText = "TRUNCATE TABLE succursale;";
            cnn.ExecuteNonQuery();

            using (MemoryMappedFile file = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream stream = file.CreateViewStream();

                using (StreamReader sr = new StreamReader(stream, Encoding.UTF7))
                {
                    string line;

                    while ((line = sr.ReadLine()) != null && !isClosing)
                    {
                        try
                        {
                            stock++;
                            line = line.Replace("\0", "");

                            if (line != "")
                            {
                                info1 = line;

                                // Fields are used untrimmed: 0 is the number, 1 the name, 2 and 3
                                // the address lines, 6 the phone; fields 4 and 5 are not read. A
                                // line with fewer than seven fields throws and is logged.
                                string[] info = info1.Split('~');

                                string snum = info[0];
                                string snom = info[1];
                                string sadresse1 = info[2];
                                string sadresse2 = info[3];
                                string tel1 = info[6];

                                // An empty number becomes "1", and a non-numeric one leaves doNum
                                // at its initial 1. So "", "A3" and "1" all resolve to branch
                                // number 1.
                                if (snum == "")
                                {
                                    snum = "1";
                                }

                                Int32 doNum = 1;

                                try
                                { doNum = Convert.ToInt32(snum); }
                                catch
                                { }

                                // The two address lines are joined by a line break, then trimmed
                                // so an empty second line leaves no trailing break. "A" and ""
                                // give "A"; two empty lines give "".
                                string adresse = (sadresse1 + Environment.NewLine + sadresse2).Trim();

                                Succursale s = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleParId(doNum);
                                // A new branch gets the file's number, name, address and phone and
                                // is marked active. Its other text settings are set to empty
                                // strings and its company logo to null before Ajouter saves it.
                                if (s == null)
                                {
                                    s = new Succursale();
                                    s.numero = doNum;
                                    s.nom = snom;
                                    s.adresse = adresse;
                                    s.telephone = tel1;
                                    s.statut = true;
                                    s.impCeuillette = string.Empty;
                                    s.impLivraison = string.Empty;
                                    s.folio = string.Empty;
                                    s.nomCaisseMembre = string.Empty;
                                    s.nomMembre = string.Empty;
                                    s.numIdCaisse = string.Empty;
                                    s.LogoPrincipal = string.Empty;
                                    s.LogoSecondaire = string.Empty;
                                    s.ImprimanteDefautEtiquette = string.Empty;
                                    s.SiteWeb = string.Empty;
                                    s.LogoCompagnie = null;
                                    s.Ajouter();
                                }
                                else
                                {
                                    // An existing branch has only its name, address and phone
                                    // replaced and is reactivated. Its other settings are kept
                                    // when Modifier saves it.
                                    s.nom = snom;
                                    s.adresse = adresse;
                                    s.telephone = tel1;
                                    s.statut = true;

                                    s.Modifier();
                                }
                            }

                            if (stock % 1000 == 0)
                            {
                                stream.Flush();
                            }
                        }
                        catch (Exception ex)
                        {
                            // The line and message are logged and the loop continues. stock counts
                            // every line read here and is never decremented.
                            erreur += "\r\n" + info1 + "\r\n" + ex.Message;
                        }
                    }
                }

                frm.SetButtons(1);
                // Written to errorlogBat.txt, replaced on each run, in the same format as the
                // other two logs.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogBat.txt", erreur);
                erreur = "";

                isFinished = true;
            }
        }
    }
}
