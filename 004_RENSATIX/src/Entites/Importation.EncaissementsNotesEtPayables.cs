/*
 * Imports tilde-separated text exports into MySQL tables for payments received, notes,
 * attachments, supplier payables and installer payables. Most methods follow the same path: they
 * empty the target tables, count the file's lines to size the progress display on frm, and read
 * the file through a memory-mapped view one line at a time. They split each non-empty line on '~',
 * turn references into database ids through lookups, and collect pipe-separated rows in memory.
 * They then write those rows to temporary files under params and bulk insert them with LOAD DATA
 * LOCAL INFILE, except ImporterPJ, which saves each row as it reads it. All of them share the
 * static flags isClosing, which is checked before each line to stop early, and isFinished, which
 * is set once the work is done.
 */
using DevExpress.XtraPrinting.Native;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Globalization;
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
        /// Replaces the whole encaissement table with the rows of the file. Each line is turned
        /// into one pipe-separated row, and all rows are bulk loaded in a single statement after
        /// the loop. A line whose amounts do not parse is logged to errorlogEncaissement.txt and
        /// skipped.
        /// </summary>
        public static void ImporterEncaissement(string FilePath, frmImportation frm)
        {
            // The table is emptied before the file is read, so a run that fails later leaves
            // encaissement empty or partly loaded.
            ConnexionMySQL cn = new ConnexionMySQL();
            cn.Commande.CommandText = "TRUNCATE TABLE encaissement;";
            cn.ExecuteNonQuery();
            cn.Fermer();
            // The count includes blank lines, so it matches the line counter below and the
            // progress display reaches the total exactly.
            int totalLignes = File.ReadLines(FilePath).Count();
            frm.SetMax(totalLignes);
            Int32 ligne = 0;
            String line = "";
            String errors = "";

            // Maps each payment mode's upper-cased French description to its id, so modes from the
            // file are matched case-insensitively. The empty key maps to 0. SortedList.Add throws
            // on a duplicate key, so two modes whose descriptions match once upper-cased would
            // stop the import here.
            SortedList<String, Int32> modePaiement = new SortedList<string, int>();
            List<ModePaiement> listemodePaiement = ModePaiement.GetListeModePaiement();
            modePaiement.Add("", 0);

            foreach (ModePaiement mp in listemodePaiement)
            {
                modePaiement.Add(mp.DescriptionFr.ToUpper(), mp.IdModePaiement);
            }


            List<String> infileenc = new List<String>();

            // CreateFromFile throws on an empty file, because a zero-length mapping cannot be
            // created.
            using (MemoryMappedFile mmf = MemoryMappedFile.CreateFromFile(FilePath))
            {
                using (System.IO.Stream stream = mmf.CreateViewStream())
                using (StreamReader m_stream = new StreamReader(stream, Encoding.UTF7))
                {
                    string sline;
                    while ((sline = m_stream.ReadLine()) != null)
                    {
                        if (isClosing) { break; }
                        ligne = ligne + 1;
                        // The view stream is rounded up to a whole memory page, and the bytes past
                        // the end of the file read as zero. Removing '\0' turns that padding into
                        // an empty line, which the next test skips.
                        sline = sline.Replace("\0", "");
                        if (sline != "")
                        {
                            frm.SetProgress(ligne);
                            frm.SetQuantite(ligne.ToString() + "/" + totalLignes.ToString());
                            line = sline;
                            // Field positions used below: 0 reference, 1 date, 3 invoice, 4
                            // payment mode, 5 amount, 6 user, 7 transferred flag, 8 cancellation
                            // reason, 9 discount, 10 modified discount. Field 2 is not read. A
                            // line with fewer than 11 fields throws here, and nothing in this
                            // method catches it.
                            string[] values = line.Split('~');

                            string 
                                Reference, 
                                Date, 
                                Facture, 
                                ModePaiement,     
                                Usager, 
                                Transfere,
                                RaisonAnnulation, 
                                Escompte, 
                                EscompteModifie,
                                Montantsss;

                            int inAnnule = 0;
                            int iIndex = 0;
                            Double dMont;
                            Double dMontAppliquer;
                            Double dMontReelAppqliquer;
                            String DateCreation;
                            String DateEncaissement;
                            Reference = values[0].Trim();
                            Date = values[1].Trim();
                            Facture = values[3].Trim();
                            ModePaiement = values[4].Trim();
                      
                            Montantsss= values[5].Trim();
                            Transfere = values[7].Trim();
                            Escompte = values[9].Trim();
                            EscompteModifie = values[10].Trim();

                            Usager = values[6].Trim();
                            RaisonAnnulation = values[8].Trim();

                            // Dates are expected as yyyyMMdd. Any other length falls back to
                            // "00010101", which the next line turns into "0001-01-01 00:00:00".
                            if (Date.Length != 8)
                            {
                                Date = "00010101";
                            }
                            DateEncaissement = Date.Substring(0, 4) + "-" + Date.Substring(4, 2) + "-" + Date.Substring(6, 2) + " 00:00:00";

                            int userssss = 0;

                            // The user is matched by exact, case-sensitive name. An unknown or
                            // empty name leaves the user id at 0.
                            var userssdsdsaas = Singleton.GetInstance.LstUsagers.Find(u => u.NomUsager== Usager);
                            if (userssdsdsaas != null)
                                userssss = userssdsdsaas.Id;

                            // The amounts are read with the invariant culture, so the source file
                            // must use '.' as the decimal separator. An empty or malformed field
                            // is written to the error log and the line is skipped.
                            try
                            {
                                dMont = Convert.ToDouble(Escompte, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                dMontAppliquer = Convert.ToDouble(EscompteModifie, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                dMontReelAppqliquer = Convert.ToDouble(Montantsss, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                            }
                            catch (Exception ex)
                            {
                                errors = errors + "\r\n" + line + "\r\n" + ex.Message;
                                continue;
                            }
                        
                            // Maps the spellings found in the files to the descriptions stored for
                            // payment modes, so that the lookup below finds them. A mode that
                            // matches nothing keeps its text, and its id stays 0.
                            if (ModePaiement.ToUpper() == "Cheque".ToUpper() || ModePaiement.ToUpper() == "Chéeque".ToUpper() )
                            {
                                ModePaiement = "Chèque";
                            }
                            else if (ModePaiement.ToUpper().Equals("Direct".ToUpper()))
                                ModePaiement = "Paiement direct";
                            else if (ModePaiement.ToUpper().Equals("Master Card".ToUpper()))
                                ModePaiement = "MasterCard";

                            if (modePaiement.ContainsKey(ModePaiement.ToUpper()))
                                iIndex = modePaiement[ModePaiement.ToUpper()];

                            // Any non-empty cancellation reason marks the payment as cancelled.
                            if (RaisonAnnulation != "")
                            {
                                inAnnule = 1;
                            }

                            DateCreation = "00010101";
                           
                            // DateCreation is always the fixed value, so this column always
                            // receives "0001-01-01 00:00:00".
                            DateCreation = DateCreation.Substring(0, 4) + "-" + DateCreation.Substring(4, 2) + "-" + DateCreation.Substring(6, 2) + " 00:00:00";


                            double montR = 0;

                            // The used amount equals the payment amount only when the transferred
                            // flag is exactly "1". Any other value, including " 1" before trimming
                            // or "true", gives 0.
                            if ("1" == Transfere)
                                montR = dMontReelAppqliquer;

                            // Each row has 18 fields, in the order of the column list in the LOAD
                            // DATA statement: id 0, reference, date, invoice, mode id, amount,
                            // user id, transferred, cancelled, reason, discount, modified
                            // discount, mode text, cancelling user 0, cancellation date, a blank
                            // field, used amount and branch 1. A '|' inside any text field from
                            // the file would shift the fields that follow it.
                            infileenc.Add(0.ToString() + "|" +
                                      Reference + "|" +
                                      DateEncaissement + "|" +
                                      Facture + "|" +
                                      iIndex.ToString() + "|" +
                                      dMontReelAppqliquer.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + "|" +
                                      userssss.ToString() + "|" +
                                      Transfere + "|" +
                                      inAnnule.ToString() +"|" +
                                      RaisonAnnulation + "|" +
                                      dMont.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + "|" +
                                      dMontAppliquer.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + "|" +
                                      ModePaiement + "|" +
                                      "0|" +
                                      DateCreation + "| |" + montR.ToString(System.Globalization.CultureInfo.InvariantCulture.NumberFormat)+ "|1");
                        }
                        // ligne also counts blank lines, so this runs at every multiple of 1000
                        // lines read, whatever those lines contain.
                        if (ligne % 1000 == 0)
                        {
                            stream.Flush();
                        }
                    }
                    // WriteAllLines ends each line with the platform newline, "\r\n" on Windows,
                    // which matches LINES TERMINATED BY in the statement below. UTF-8 is written
                    // without a byte order mark so that the first field of the first row has no
                    // extra bytes in front of it.
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPMT.txt", infileenc, new UTF8Encoding(false));
                    ConnexionMySQL cnn = new ConnexionMySQL();
                    String DataFields = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPMT.txt";
                    // LOAD DATA fills the columns by position from the list at the end, so this
                    // list and the row built above must stay in the same order. MySqlConnector
                    // only sends a local file when the connection allows local infile.
                    cnn.Commande.CommandText = "LOAD DATA LOCAL INFILE \"" + DataFields + "\"" + "INTO TABLE encaissement FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(Id,Reference,Date,Facture,modePaiement,Montant,Usager,Transfere,Annule,RaisonAnnulation,Escompte,EscompteModifie,TypePaiement,UsagerAnnulation,DateAnnulation,factureacomba,used_amount,idsuccursale);";
                    // The "\r\n" in the C# literal is already a real carriage return and line
                    // feed, so only the backslashes of the Windows path are doubled. This keeps
                    // the path intact once MySQL reads it as an escaped string.
                    cnn.Commande.CommandText = cnn.Commande.CommandText.Replace("\\", "\\\\");
                    cnn.ExecuteNonQuery();
                    // The progress is set to the full total even when the loop stopped early
                    // because isClosing was set.
                    frm.SetProgress(totalLignes);
                    frm.SetQuantite(totalLignes.ToString() + "/" + totalLignes.ToString());

                    m_stream.Close();
                }
                frm.SetButtons(1);
                // The log is overwritten on every run and is empty when every line parsed.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogEncaissement.txt", errors);
                errors = "";
                isFinished = true;
            }
        }
        /// <summary>
        /// Replaces the note_pj table with one note per line of the file. Each note is linked to
        /// the transaction whose reference matches the line's invoice number. Rows are bulk loaded
        /// after the loop, and lines that fail are logged to errorlogNote.txt.
        /// </summary>
        public static void ImporterNotes(String FilePath, frmImportation frm)
        {
            isFinished = false;
            Int32 totalLignes = File.ReadLines(FilePath).Count();
            Int32 ligne = 0;
            String line = "";
            String errors = "";
            // Mapping and then releasing the file checks that it exists, is not empty and can be
            // opened before anything is changed. On failure the message is shown and the method
            // returns with note_pj untouched.
            try
            {
                MemoryMappedFile mmf = MemoryMappedFile.CreateFromFile(FilePath);
                mmf.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

      
            frm.SetMax(totalLignes);
            errors = "";

            // Unlike the other ConnexionMySQL uses in this file, this one is not closed after the
            // truncate; it is only closed inside the catch below.
            ConnexionMySQL cn = new ConnexionMySQL();
            cn.Commande.CommandText = "TRUNCATE TABLE note_pj;";
            cn.ExecuteNonQuery();

            List<String> infilenotes = new List<String>();
            // Fixed text written as the title of every imported note.
            String TransInfo = "Transféré de Rensatix 5";

            // One connection and one parameterised command are opened before the loop and reused
            // for the lookup on every line. They are closed after the loop, before the bulk load.
            MySqlConnection _connection = new MySqlConnection();
            _connection.ConnectionString = Util.GetConnectionString(null, true, null);
            MySqlCommand _cmd = new MySqlCommand();


            _cmd.Connection = _connection;
            _cmd.Parameters.Add("@ref", MySqlDbType.Int32);


            _cmd.Connection.Open();

            using (MemoryMappedFile mmf = MemoryMappedFile.CreateFromFile(FilePath))
            {
                using (System.IO.Stream stream = mmf.CreateViewStream())
                using (StreamReader m_stream = new StreamReader(stream, Encoding.UTF7))
                {
                    string sline;
                    while ((sline = m_stream.ReadLine()) != null)
                    {
                        if (isClosing) { break; }
                        // Each line has its own try block, so a short line or a failed lookup only
                        // adds the line and its message to errors. The row is added after the
                        // lookup, so a failing line adds no row.
                        try
                        {
                            ligne = ligne + 1;
                            sline = sline.Replace("\0", "");
                            if (sline != "")
                            {
                                frm.SetProgress(ligne);
                                frm.SetQuantite(ligne.ToString() + "/" + totalLignes.ToString());
                                line = sline;
                                string[] values = line.Split('~');
                                // Field 0 is the invoice reference and field 1 is the note text.
                                // Any further fields are ignored.
                                String noFacture = values[0].Trim();
                                String commentaire = values[1].Trim();

                                int idsss = 0;

                                _cmd.Parameters["@ref"].Value = noFacture;

                                _cmd.CommandText = "SELECT id FROM transaction WHERE Reference=@ref;";
                                // ExecuteScalar returns null when no transaction has this
                                // reference, and the id then stays 0. The cast requires the id
                                // column to come back as an int.
                                var qsdsd= _cmd.ExecuteScalar();
                                if (qsdsd != null)
                                    idsss = (int)qsdsd;

                                // Formatting today as yyyyMMdd, parsing it back and reformatting
                                // it gives today's date as yyyy-MM-dd, with no time part.
                                String d = DateTime.Today.ToString("yyyyMMdd");

                                // By position, the fields fill idnotepj with the transaction id,
                                // id with 0, titre with the fixed text and note with the comment.
                                // They then fill cheminpiecejointe with a blank, datenote with
                                // today, typenote with 3 and afficher with 0.
                                infilenotes.Add(
                                    idsss.ToString() + "|0|" +
                                    TransInfo + "|" +
                                    commentaire + "| |" +
                                    DateTime.ParseExact(d, "yyyyMMdd", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "|3|0");


                                frm.SetProgress(ligne);
                                frm.SetQuantite(ligne.ToString() + "/" + totalLignes.ToString());
                            }
                            if (ligne % 1000 == 0)
                            {
                                stream.Flush();
                            }
                        }
                        catch (System.Exception ex)
                        {
                            cn.Fermer();
                            errors = errors + "\r\n" + line + "\r\n" + ex.Message;
                        }
                    }

                    _cmd.Connection.Close();

                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPNOTES.txt", infilenotes, new UTF8Encoding(false));
                    ConnexionMySQL cnn = new ConnexionMySQL();
                    String DataFields = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPNOTES.txt";
                    // The column order here must match the eight fields of each row built above.
                    cnn.Commande.CommandText = "LOAD DATA LOCAL INFILE \"" + DataFields + "\"" + "INTO TABLE note_pj FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(" +
                        "idnotepj" + "," +
                        "id" + "," +
                        "titre" + "," +
                        "note" + "," +
                        "cheminpiecejointe" + "," +
                        "datenote" + "," +
                        "typenote" + "," +
                        "afficher" + ");";
                    // Doubles the backslashes of the file path so that it survives MySQL string
                    // escaping, as in ImporterEncaissement.
                    cnn.Commande.CommandText = cnn.Commande.CommandText.Replace("\\", "\\\\");
                    cnn.ExecuteNonQuery();

                    m_stream.Close();
                }
                frm.SetButtons(1);
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogNote.txt", errors);
                errors = "";
                isFinished = true;
            }
        }

        /// <summary>
        /// Adds one attachment note per line through Note_PJ.EnregistrerNote, so each row is
        /// written to the database while the file is read. There is no truncate and no bulk load
        /// here. Rows saved before a stop or a failure stay in the database.
        /// </summary>
        public static void ImporterPJ(String FilePath, frmImportation frm)
        {
            isFinished = false;
            Int32 totalLignes = File.ReadLines(FilePath).Count();
            Int32 ligne = 0;
            String line = "";
            try
            {
                // Checks that the file can be mapped before any lookup connection is opened. On
                // failure the message is shown and the method returns.
                MemoryMappedFile mmf = MemoryMappedFile.CreateFromFile(FilePath);
                mmf.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

           
            frm.SetMax(totalLignes);

            MySqlConnection _connection = new MySqlConnection();
            _connection.ConnectionString = Util.GetConnectionString(null, true, null);
            MySqlCommand _cmd = new MySqlCommand();

            _cmd.Connection = _connection;
            _cmd.Parameters.Add("@ref", MySqlDbType.Int32);
            // The command text and its single parameter are set once here. Only the parameter
            // value changes from one line to the next.
            _cmd.CommandText = "select id from transaction where reference = @ref;";
            _cmd.Connection.Open();

            using (MemoryMappedFile mmf = MemoryMappedFile.CreateFromFile(FilePath))
            {
                using (System.IO.Stream stream = mmf.CreateViewStream())
                using (StreamReader m_stream = new StreamReader(stream, Encoding.UTF7))
                {
                    string sline;
                    while ((sline = m_stream.ReadLine()) != null)
                    {
                        if (isClosing) { break; }
                        ligne = ligne + 1;
                        sline = sline.Replace("\0", "");
                        if (sline != "")
                        {
                            frm.SetProgress(ligne);
                            frm.SetQuantite(ligne.ToString() + "/" + totalLignes.ToString());
                            line = sline;
                            // Field positions: 0 invoice reference, 2 title, 3 note text, 4
                            // attachment path. Field 1 is not read. Nothing in the loop catches
                            // exceptions, so a short line or a non-numeric reference leaves the
                            // method. In that case the lookup connection is not closed and
                            // isFinished is not set.
                            string[] values = line.Split('~');
                            string noFacture = values[0].Trim();
                            string nom = values[2].Trim();
                            string note = values[3].Trim();
                            string filePath = values[4].Trim();
                            int idsss = 0;

                            // Convert.ToInt32 throws a FormatException for a reference that is not
                            // a whole number, such as "A12".
                            _cmd.Parameters["@ref"].Value = Convert.ToInt32(noFacture);

                            // A reference with no matching transaction gives null, and the id then
                            // stays 0.
                            var id = _cmd.ExecuteScalar();
                            if (id != null)
                                idsss = (int)id;

                            String d = DateTime.Today.ToString("yyyyMMdd");

                            
                            Note_PJ pj = new Note_PJ();
                            pj.idNotePJ = idsss;
                            pj.titre = nom;
                            pj.note = note;
                            pj.path = filePath;
                            // The note's date is always today's date at midnight, whatever the
                            // file contains.
                            pj.dateNote =  DateTime.ParseExact(d, "yyyyMMdd", CultureInfo.InvariantCulture);
                            pj.typeNote = Convert.ToInt32(Note_PJ.TypeNote.Facture);
                            Note_PJ.EnregistrerNote(pj);



                            frm.SetProgress(ligne);
                            frm.SetQuantite(ligne.ToString() + "/" + totalLignes.ToString());
                        }
                        if (ligne % 1000 == 0)
                        {
                            stream.Flush();
                        }
                    }
                }
                _cmd.Connection.Close();

                frm.SetButtons(1);

                isFinished = true;
            }
        }
        /// <summary>
        /// Replaces the supplier payment tables with the contents of a file that mixes header lines
        /// and detail lines. Lines starting with '*' are details. Every other non-empty line is a
        /// header, and each detail belongs to the last header read before it. Both lists are
        /// written to temporary files and loaded with one command: headers first, then details.
        /// </summary>
        public static void importerPayable1(string FilePath, frmImportation frm)
        {
            try
            {
                MemoryMappedFile mmf = MemoryMappedFile.CreateFromFile(FilePath);
                mmf.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            ConnexionMySQL cn = new ConnexionMySQL();
            // Both tables are emptied in a single command text that holds two statements.
            cn.Commande.CommandText = "TRUNCATE TABLE paiement_fournisseur; TRUNCATE TABLE detail_paiement_fournisseurs";
            cn.ExecuteNonQuery();
            cn.Fermer();

            Int32 totalLignes = File.ReadLines(FilePath).Count();
            frm.SetMax(totalLignes);

            Int32 ligne = 0;
            String line = "";
            // Counts the headers read so far, and each detail row stores the current count. After
            // the third header, for example, the details that follow carry 3. Details that come
            // before any header carry 0.
            int idFact = 0;
            String errors = "";

            List<string> entete = new List<string>();
            List<string> Detail = new List<string>();


            using (MemoryMappedFile mmf = MemoryMappedFile.CreateFromFile(FilePath))
            {
                using (System.IO.Stream stream = mmf.CreateViewStream())
                using (StreamReader m_stream = new StreamReader(stream, Encoding.UTF7))
                {
                    string sline;
                    while ((sline = m_stream.ReadLine()) != null)
                    {
                        if (isClosing) { break; }
                        ligne = ligne + 1;
                        sline = sline.Replace("\0", "");
                        if (sline != "")
                        {
                            // Substring(0, 1) is safe here because the line is known to be
                            // non-empty.
                            if (sline.Substring(0, 1) == "*")
                            {
                                frm.SetProgress(ligne);
                                frm.SetQuantite(ligne.ToString() + "/" + totalLignes.ToString());
                                line = sline;
                                // Detail field positions: 0 transaction number marked with '*', 1
                                // sequence, 2 price, 3 quantity, 4 stock number, 5 transfer flag,
                                // 6 modified price, 7 received quantity, 8 product code,
                                // optionally followed by "(stock)". Nothing in this method catches
                                // a parse error, so a malformed number leaves the method before
                                // any temporary file is written.
                                string[] values = line.Split('~');

                                String noTransaction = values[0].Trim().Replace("*", "");
                                String seq = values[1].Trim();
                                // The value is parsed with the invariant culture but printed with
                                // the current culture, so under a French culture 12.5 becomes
                                // "12,5". The replacements further down turn the comma back into
                                // '.' for MySQL.
                                String prix = double.Parse(values[2].Trim(),CultureInfo.InvariantCulture.NumberFormat).ToString();
                                String qte = double.Parse(values[3].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();
                                String noStock = values[4];
                                String facFour = values[5];
                                String prixM = double.Parse(values[6].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();
                                String qteR = double.Parse(values[7].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();
                                String prod = values[8].Trim();
                                String numstk = "";
                                // Leading zeros are removed, so "*000123" becomes "123" before the
                                // order lookup.
                                noTransaction = noTransaction.TrimStart('0');
                                // A product written as "ABC (2)" splits into product "ABC" and
                                // stock number "2". IndexOf must be greater than 0, so a '(' in
                                // the first position is not treated as a stock suffix.
                                if (prod.IndexOf('(') > 0)
                                {
                                    string[] stock = prod.Split('(');
                                    numstk = stock[1].Replace(")", "").Trim();
                                    prod = stock[0].Trim();
                                }

                                prix = prix.Replace(",", ".");
                                prixM = prixM.Replace(",", ".");
                                qteR = qteR.Replace(",", ".");
                                qte = qte.Replace(",", ".");
                                int facid = 0;
                                int id_produit = 0;
                                int idStock = 0;
                                // With no stock number in the product field, stock number 0 is
                                // used for the lookup.
                                if(string.IsNullOrWhiteSpace(numstk) )
                                    numstk = "0";//Aller chercher le stock par défault


                                facid = CommandeFournisseur.GetIdCommandeParNoCommande(noTransaction);
                              
                                id_produit = Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParNumProduit(prod);

                                // Only a FormatException is caught, which leaves the stock id at
                                // 0. An overflowing stock number still throws.
                                try
                                {
                                    idStock = Stock.GetIdStockParNumeroStockEtIdProduit(Convert.ToInt32(numstk), id_produit);
                                }
                                catch (FormatException ex)
                                {
                                    idStock = 0;
                                }

                                // A transaction number containing '-' is resolved through the
                                // transaction line. For "123-4", reference 123 and the sequence
                                // give the transaction line, which then gives the order line.
                                // Without '-', the order line is found from the order, the product
                                // and the stock.
                                if (noTransaction.Contains("-"))//employe
                                {
                                    int ident = DetailTransaction.GetIdLigneTransactionParSequenceEtIdtransaction
                                        (Convert.ToInt32(seq),
                                        Transactionsss.GetIdTransactionParRef(Convert.ToInt32(noTransaction.Remove(noTransaction.IndexOf('-')))));

                                    seq=DetailCommande.GetIdDtlCommParIdDtlTransacEtIdCommande(ident, facid).ToString();

                                }
                                else//magasin
                                {
                                    seq=DetailCommande.GetIdDtlCommParIdCommandeEtIdProduitEtIdStock(facid, id_produit, idStock).ToString();
                                }

                                // A transfer flag of "0" is stored as "2". Every other value is
                                // kept as read.
                                if (facFour.Equals("0"))
                                    facFour = "2";
                                

                                // The nine fields fill, in order, id, IdPaiementFournisseur,
                                // QteRecue, CoutUnit, CoutUnitMod, idCommande, idLigneCommande,
                                // TransfertAcomba and Confirme of the detail load below.
                                Detail.Add(
                                    0.ToString() + "|" + 
                                    idFact.ToString() + "|" +
                                    qte + "|" +
                                    prix + "|" +
                                    prixM + "|" +
                                    facid.ToString() + "|" +
                                    seq + "|" +
                                    facFour + "|" +
                                    noStock);

                                frm.SetProgress(ligne);
                                frm.SetQuantite(ligne.ToString() + "/" + totalLignes.ToString());
                            }
                            else
                            {
                                frm.SetProgress(ligne);
                                frm.SetQuantite(ligne.ToString() + "/" + totalLignes.ToString());
                                line = sline;
                                // Header field positions: 0 supplier number, 1 invoice, 2 date
                                // (yyyyMMdd), 3 TPS, 4 TVP, 5 amount, 6 transport, 7 modified TPS,
                                // 8 modified TVP, 9 discount, 10 and 11 exemptions, 12 transfer
                                // flag, 13 comment.
                                string[] values = line.Split('~');
                                string noFour = values[0].Trim();
                                string noFacture = values[1].Trim();
                                string dateFacture = values[2].Trim();
                                string tps = double.Parse(values[3].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();
                                string tvp = double.Parse(values[4].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();
                                string montant = double.Parse(values[5].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();
                                string transport = double.Parse(values[6].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();
                                string extps = double.Parse(values[7].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();
                                string extvp = double.Parse(values[8].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();
                                string comm = double.Parse(values[9].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();
                                string fac = values[10].Trim();
                                string exemptionTvp = values[11].Trim();
                                string ancien = values[12].Trim();
                                string commentaire = values[13].Trim();
                                int ancy = 2;
                                // A blank transfer flag is written as "2". Any other text is
                                // written exactly as read.
                                if (string.IsNullOrWhiteSpace(ancien))
                                    ancien = "2";
                                try
                                {
                                    ancy = Convert.ToInt32(ancien);
                                }
                                catch
                                {

                                }

                                if (ancy == 0)
                                    ancy = 2;

                                // A date that is not exactly eight characters becomes "0001-01-01
                                // 00:00:00".
                                if (dateFacture.Length != 8)
                                {
                                    dateFacture = "00010101";
                                }
                                dateFacture = dateFacture.Substring(0, 4) + "-" + dateFacture.Substring(4, 2) + "-" + dateFacture.Substring(6, 2) + " 00:00:00";

                                tps = tps.Replace(",", ".");
                                tvp = tvp.Replace(",", ".");
                                montant = montant.Replace(",", ".");
                                transport = transport.Replace(",", ".");
                                extps = extps.Replace(",", ".");
                                extvp = extvp.Replace(",", ".");
                                comm = comm.Replace(",", ".");


                                // The 15 fields follow the column list of the paiement_fournisseur
                                // load: id 0, supplier, invoice, date, comment, transport,
                                // modified TPS, modified TVP, discount, the two exemptions, TPS,
                                // TVP, amount and transfer flag.
                                entete.Add(
                                    0.ToString() + "|" +
                                    noFour + "|" +
                                    noFacture + "|" +
                                    dateFacture + "|" +
                                    commentaire + "|" +
                                    transport + "|" +
                                    extps + "|" +
                                    extvp + "|" +
                                    comm + "|" +
                                    fac + "|" +
                                    exemptionTvp + "|" +
                                    tps + "|" +
                                    tvp + "|" +
                                    montant + "|" + ancien);
                                // The count goes up after the header is added, so the details that
                                // follow this header store its position in the file, counted from
                                // 1.
                                idFact++;
                                frm.SetProgress(ligne);
                                frm.SetQuantite(ligne.ToString() + "/" + totalLignes.ToString());
                            }

                        }
                        if (ligne % 1000 == 0)
                        {
                            stream.Flush();
                        }
                    }
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPDETAILP1.txt", Detail, new UTF8Encoding(false));
                    // The header file has the same name as the one importerPayable2 writes, so
                    // each run replaces the other's file.
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPENTETEP2.txt", entete, new UTF8Encoding(false));
                    ConnexionMySQL cnn = new ConnexionMySQL();
                    String DataFields = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPENTETEP2.txt";
                    // The column list in this statement is in the same order as the fields
                    // written into each header line above. LOAD DATA fills the columns by
                    // position, so changing either side moves values into different columns.
                    cnn.Commande.CommandText = "LOAD DATA LOCAL INFILE \"" + DataFields + "\"" + "INTO TABLE paiement_fournisseur FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'("+
                        "id"+","+
                        "No_Fournisseur" + ","+
                        "No_Facture" + ","+
                        "Date_Facture" + ","+
                        "Commentaire"+ ","+
                        "Transport" + ","+
                        "Tps_Mod" + ","+
                        "Tvp_Mod" + ","+
                        "Escompte" + ","+
                        "Exemption_Tps" + ","+
                        "Exemption_Tvp" + ","+
                        "TPS" + ","+
                        "TVP" + ","+
                        "Montant" + ","+
                        "transfere"+");";


                    DataFields = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPDETAILP1.txt";
                    // The detail load is appended to the same command text, so one ExecuteNonQuery
                    // call runs both statements, headers first.
                    cnn.Commande.CommandText += "LOAD DATA LOCAL INFILE \"" + DataFields + "\"" + "INTO TABLE detail_paiement_fournisseurs FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'("+
                        "id" + ","+
                        "IdPaiementFournisseur" + ","+
                        "QteRecue" + ","+
                        "CoutUnit" + ","+
                        "CoutUnitMod" + ","+
                        "idCommande"+ ","+
                        "idLigneCommande" + ","+
                        "TransfertAcomba" + ","+
                        "Confirme" + ");";
                    // Doubles the backslashes in both file paths so that they survive MySQL string
                    // escaping.
                    cnn.Commande.CommandText = cnn.Commande.CommandText.Replace("\\", "\\\\");
                    cnn.ExecuteNonQuery();
                }
                frm.SetButtons(1);
                // Nothing in this method adds to errors, so this log file is always written empty.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogp1.txt", errors);
                isFinished = true;

            }


        }
        /// <summary>
        /// Replaces the installer payment tables with the contents of a file of header lines and
        /// '*' detail lines, in the same layout rule as importerPayable1. Each detail is linked by
        /// number to the last header read before it. Each line has its own try block, so a bad line
        /// is skipped and the rest of the file is still imported.
        /// </summary>
        public static void importerPayable2(string FilePath, frmImportation frm)
        {
            try
            {
                MemoryMappedFile mmf = MemoryMappedFile.CreateFromFile(FilePath);
                mmf.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            ConnexionMySQL cn = new ConnexionMySQL();
            // Both installer tables are emptied in one command before the file is read.
            cn.Commande.CommandText = "TRUNCATE TABLE paiement_poseur; TRUNCATE TABLE detail_paiement_poseur";
            cn.ExecuteNonQuery();
            cn.Fermer();

            Int32 totalLignes = File.ReadLines(FilePath).Count();
            frm.SetMax(totalLignes);

            Int32 ligne = 0;
            // Counts the headers read so far, and each detail row stores the current count. It
            // goes up before the header is parsed, so a header that fails to parse still uses up a
            // number, and the details that follow point to a number with no header row.
            Int32 commentaire = 0;
            String data = "";
            String po = "";
            String errors = "";

            List<string> entete = new List<string>();
            List<string> detail = new List<string>();

            using (MemoryMappedFile mmf = MemoryMappedFile.CreateFromFile(FilePath))
            {
                using (System.IO.Stream stream = mmf.CreateViewStream())
                using (StreamReader m_stream = new StreamReader(stream, Encoding.UTF7))
                {
                    string sline;
                    while ((sline = m_stream.ReadLine()) != null)
                    {
                        if (isClosing) { break; }
                        try
                        {
                            ligne = ligne + 1;
                            sline = sline.Replace("\0", "");
                            if (sline != "")
                            {
                                if (sline.Substring(0, 1) == "*")
                                {
                                    frm.SetProgress(ligne);
                                    frm.SetQuantite(ligne.ToString() + "/" + totalLignes.ToString());
                                    data = sline;
                                    // Detail field positions: 0 transaction reference marked with
                                    // '*', 1 sequence, 3 price, 4 modified price, 6 amount paid.
                                    // Of the parsed values, only the amount is written to the row.
                                    string[] values = data.Split('~');

                                    string id_transaction = values[0].Trim().Replace("*", "");
                                    string seq = values[1].Trim();
                                    string prix = double.Parse(values[3].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();
                                    string prix_modifie = double.Parse(values[4].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();
                                    string montant = double.Parse(values[6].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();
                                    prix = prix.Replace(",", ".");
                                    prix_modifie = prix_modifie.Replace(",", ".");
                                    montant = montant.Replace(",", ".");

                                    // The reference gives the transaction, the sequence within
                                    // that transaction gives the line, and the line gives the
                                    // product. All three ids are written to the detail row.
                                    int idTransaction = Transactionsss.GetIdTransactionParRef(Convert.ToInt32(id_transaction));
                                     int idLigne = DetailTransaction.GetIdLigneTransactionParSequenceEtIdtransaction(Convert.ToInt32(seq), idTransaction);
                                     int idProduit = DetailTransaction.GetIdProduit(idLigne, idTransaction);
                                    // The six fields fill iddetail_paiement_poseur with 0, then
                                    // the header number, the transaction id, the line id, the
                                    // product id and the amount paid.
                                    detail.Add(
                                        0.ToString() + "|" +
                                        commentaire.ToString() + "|" +
                                        idTransaction.ToString() + "|" +
                                        idLigne.ToString() + "|" +
                                        idProduit.ToString() + "|" +
                                        montant);

                                    frm.SetProgress(ligne);
                                    frm.SetQuantite(ligne.ToString() + "/" + totalLignes.ToString());
                                }
                                else
                                {
                                    commentaire++;
                                    frm.SetProgress(ligne);
                                    frm.SetQuantite(ligne.ToString() + "/" + totalLignes.ToString());
                                    data = sline;
                                    // Header field positions: 1 invoice, 0 installer code, 2 date,
                                    // 3 first tax, 4 second tax, 5 subtotal, 6 discount, 9
                                    // transfer flag, 10 comment.
                                    string[] values = data.Split('~');
                                    string facture = values[1].Trim();
                                    string poseur = values[0].Trim();
                                    string d = values[2].Trim();
                                    string taxe1 = double.Parse(values[3].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();
                                    double dtps = double.Parse(values[4].Trim(), CultureInfo.InvariantCulture.NumberFormat);
                                    // The second tax is stored divided by 100, so a field of "950"
                                    // becomes 9.5.
                                    string tvp = (dtps / 100).ToString();
                                    string sousTotal = double.Parse(values[5].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();
                                    string escompte = double.Parse(values[6].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();
                                    string anc = values[9].Trim();
                                    string comm = values[10].Trim();
                                    int ancy = 2;
                                    // The flag ends up as 2 when it is blank, not a number or 0,
                                    // and as the parsed number otherwise. For example, "1" gives 1
                                    // and "x" gives 2.
                                    if (string.IsNullOrWhiteSpace(anc))
                                        anc = "2";
                                    try
                                    {
                                        ancy = Convert.ToInt32(anc);
                                    }
                                    catch
                                    {

                                    }

                                    if (ancy == 0)
                                        ancy = 2;

                                    // A date that is not exactly eight characters becomes
                                    // "0001-01-01 00:00:00".
                                    if (d.Length != 8)
                                    {
                                        d = "00010101";
                                    }
                                    d = d.Substring(0, 4) + "-" + d.Substring(4, 2) + "-" + d.Substring(6, 2) + " 00:00:00";
                                    int idpaie = 0;
                                    // The installer is looked up by code or number. If it is not
                                    // found, the header stores installer id 0.
                                    FournisseurService poseurId = FournisseurService.GetFournisseurServiceParCodeOuNo(poseur);
                                    if (poseurId != null)
                                    {
                                        idpaie = poseurId.Id;
                                    }
                                    taxe1 = taxe1.Replace(",", ".");
                                    tvp = tvp.Replace(",", ".");
                                    sousTotal = sousTotal.Replace(",", ".");
                                    escompte = escompte.Replace(",", ".");
                                    // The row ends with '|', which leaves an empty 13th field for
                                    // the ajustement column. TPS and TVP are fixed labels written
                                    // into the two tax abbreviation columns.
                                    entete.Add(
                                        0.ToString() + "|" +
                                        idpaie.ToString() + "|" +
                                        facture + "|" +
                                        d + "|" +
                                        sousTotal + "|" +
                                        escompte + "|" +
                                        taxe1 + "|" +
                                        tvp + "|" +
                                        ancy.ToString() + "|" +
                                        comm + "|TPS|TVP|");
                                    po = facture;
                                    frm.SetProgress(ligne);
                                    frm.SetQuantite(ligne.ToString() + "/" + totalLignes.ToString());
                                }
                            }
                            if (ligne % 1000 == 0)
                            {
                                stream.Flush();
                            }
                        }
                        catch (Exception ex)
                        {
                            // data holds the last line read, so each entry pairs the failing line
                            // with its error message. The collected text is not written to a file
                            // by this method.
                            errors = errors + "\r\n" + data + "\r\n" + ex.Message;
                        }
                    }
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPDETAILP2.txt", detail, new UTF8Encoding(false));
                    // This file name is shared with importerPayable1, so each run overwrites the
                    // other's header file.
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPENTETEP2.txt", entete, new UTF8Encoding(false));
                    ConnexionMySQL cnn = new ConnexionMySQL();
                    String DataFields = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPENTETEP2.txt";
                    cnn.Commande.CommandText = "LOAD DATA LOCAL INFILE \"" + DataFields + "\"" + "INTO TABLE paiement_poseur FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(" +
                        "idpaiement_poseur" + "," +
                        "idposeur" + "," +
                        "facture_poseur" + "," +
                        "Date_facture" + "," +
                        "sous_total" + "," +
                        "escompte" + "," +
                        "taxe1" + "," +
                        "taxe2" + "," +
                        "transfere_acomba" + "," +
                        "commentaire" + "," +
                        "taxe1abr" + "," +
                        "taxe2abr" + "," +
                        "ajustement" + ");";
                    DataFields = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPDETAILP2.txt";
                    // Appended to the header load so that both statements run in one call, headers
                    // first.
                    cnn.Commande.CommandText += "LOAD DATA LOCAL INFILE \"" + DataFields + "\"" + "INTO TABLE detail_paiement_poseur FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(" +
                        "iddetail_paiement_poseur" + "," +
                        "idpaiement_poseur" + "," +
                        "idtransaction" + "," +
                        "idlignetransaction" + "," +
                        "idproduit" + "," +
                        "montant_paye" + ");";
                    cnn.Commande.CommandText = cnn.Commande.CommandText.Replace("\\", "\\\\");
                    cnn.ExecuteNonQuery();
                }
                frm.SetButtons(1);
                isFinished = true;

            }

            
        }

        /// <summary>
        /// Only the exact string "1" gives true. "true", " 1", an empty string and null all give
        /// false.
        /// </summary>
        private static bool SafeConvertToBool(string v)
        {
            if (v == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
