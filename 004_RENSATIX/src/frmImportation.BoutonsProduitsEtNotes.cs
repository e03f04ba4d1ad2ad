/*
 * Runs one-off data migration steps from buttons on the import form. Most handlers open their own
 * MySqlConnector connection or read through Data.acombax, read a flat file under
 * params/IMPORTATION or the source records, and write rows into the MySQL tables. The two
 * i_facture.txt passes share one line format: a line without a leading '*' sets the current
 * transaction reference, and the '*' lines after it are that transaction's detail lines, split on
 * '~'. Handlers report through SetMax, SetProgress and SetQuantite, a closing message box or by
 * turning their button green. All handlers run on the UI thread except the last one, which starts
 * MigrationNouveauBV on a separate thread.
 */
using Microsoft.VisualBasic;
using RENSATIX.Entites;
using RENSATIX.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        /// <summary>
        /// Applies discount percentages from i_facture.txt to existing transaction detail lines.
        /// Header lines set the current reference, and each '*' line with a positive discount in
        /// field 4 updates the detail row whose sequence equals its line number, within the
        /// transaction found by that reference.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            // Holds the reference from the most recent header line, so '*' lines that come before
            // any header are matched against 0.
            int id = 0;
            MySqlConnector.MySqlConnection cn = new MySqlConnector.MySqlConnection(Util.GetConnectionString());
            MySqlConnector.MySqlCommand tc = new MySqlConnector.MySqlCommand();
            tc.Connection = cn;
            // Parameters are declared once with their types and only their values change per line,
            // so the same command serves both the lookup and the update.
            tc.Parameters.Add("@ligne", MySqlConnector.MySqlDbType.Int32);
            tc.Parameters.Add("@ref", MySqlConnector.MySqlDbType.Int32);
            tc.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32);
            tc.Parameters.Add("@esc", MySqlConnector.MySqlDbType.Decimal);


            // The connection stays open for the whole file and is closed only after the loop ends.
            tc.Connection.Open();
            // Ouvrir
            using (var mmf = System.IO.MemoryMappedFiles.MemoryMappedFile.CreateFromFile($"{AppDomain.CurrentDomain.BaseDirectory}params/IMPORTATION/i_facture.txt"))
            {
                // A view over a file-backed map can extend to the end of the last memory page, and
                // that tail reads as NUL characters.
                Stream viewStream = mmf.CreateViewStream();
                using (var sr = new StreamReader(viewStream, System.Text.Encoding.UTF7))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Stripping NUL characters turns the padded tail of the view into empty
                        // lines, which the next test skips. It also keeps Substring(0, 1) from
                        // seeing a NUL.
                        line = line.Replace("\0", "");
                        if (line != string.Empty)
                        {
                            // A leading '*' marks a detail line. Any other non-empty line is a
                            // header, and its field 0 must parse as an integer or Convert.ToInt32
                            // throws.
                            if (line.Substring(0, 1) == "*")
                            {
                                string[] trans = line.Split('~');
                                string no_ligne = trans[0].Trim().Replace("*", "");
                                string escompte = trans[4].Trim();
                                // Invariant culture makes '12.5' read as twelve and a half
                                // whatever the machine's decimal separator. A line with fewer than
                                // five '~' fields throws on trans[4].
                                decimal escompte2 = System.Convert.ToDecimal(escompte, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                                // Zero or negative discounts leave the stored detail line
                                // untouched.
                                if (escompte2 > 0 )
                                {
                                    // Chercher la ligne dans la DB

                                    tc.Parameters["@ligne"].Value = no_ligne;
                                    tc.Parameters["@ref"].Value = id;
                                    tc.CommandText = "select id from transaction where reference = @ref;";
                                    // ExecuteScalar yields the first column of the first row, or
                                    // null when no transaction carries this reference, in which
                                    // case the line is skipped.
                                    object result = tc.ExecuteScalar();
                                    if (result != null)
                                    {
                                        // The cast requires the id column to come back as a 32-bit
                                        // integer.
                                        tc.Parameters["@idTransac"].Value = (int)result;
                                        // The percentage is stored as a fraction rounded to two
                                        // places with halves going away from zero. For example,
                                        // 12.5 becomes 0.125 and then 0.13, and 7 becomes 0.07.
                                        tc.Parameters["@esc"].Value = Math.Round( (escompte2 / 100), 2, MidpointRounding.AwayFromZero);
                                        // Sequence is matched against the number taken from the
                                        // '*' line, so detail rows must be numbered the same way
                                        // as the file.
                                        tc.CommandText = "update detail_transaction set escomptepourcentage = @esc where sequence = @ligne and idtransaction = @idtransac;";
                                        tc.ExecuteNonQuery();
                                    }
                                }
                            }
                            else
                            {
                                string[] trans = line.Split('~');
                                id = Convert.ToInt32(trans[0]);
                            }
                        }
                    }
                }
            }
            tc.Connection.Close();
            MessageBox.Show("Terminé");
        }

        /// <summary>
        /// Copies every row of the echantillon table into echantillons and echantillons_detail.
        /// Client name and payment mode text are resolved to ids, and each source row produces one
        /// header row and one detail row.
        /// </summary>
        private void btnEchantillon_Click(object sender, EventArgs e)
        {
            int id = 0;
            // Rows are buffered here because the reader must be closed before the same connection
            // can run the lookups and inserts.
            List<object[]> echan = new List<object[]>();
            MySqlConnector.MySqlConnection cn = new MySqlConnector.MySqlConnection(Util.GetConnectionString());
            MySqlConnector.MySqlCommand tc = new MySqlConnector.MySqlCommand();
            tc.Connection = cn;
            tc.Parameters.Add("@idEchan", MySqlConnector.MySqlDbType.Int32);
            tc.Parameters.Add("@client", MySqlConnector.MySqlDbType.String);
            tc.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32);
            tc.Parameters.Add("@usager", MySqlConnector.MySqlDbType.String);
            tc.Parameters.Add("@sortie", MySqlConnector.MySqlDbType.Date);
            tc.Parameters.Add("@depot", MySqlConnector.MySqlDbType.Decimal);
            tc.Parameters.Add("@pieces", MySqlConnector.MySqlDbType.String);
            tc.Parameters.Add("@idModePaiement", MySqlConnector.MySqlDbType.Int32);
            tc.Parameters.Add("@mtnRemis", MySqlConnector.MySqlDbType.Decimal);
            tc.Parameters.Add("@produit", MySqlConnector.MySqlDbType.String);
            tc.Parameters.Add("@modePaiement", MySqlConnector.MySqlDbType.String);
            tc.Parameters.Add("@retour", MySqlConnector.MySqlDbType.Date);

            tc.CommandText = "select * from echantillon;";
            tc.Connection.Open();
            MySqlConnector.MySqlDataReader dr = tc.ExecuteReader();
            while (dr.Read())
            {
                // Column positions matter: 1 is the client name, 2 the out date, 4 the deposit, 5
                // the product, 6 the payment mode text, 8 the returned flag and 9 the pieces. A
                // NULL in any column read with GetString throws.
                echan.Add(new object[] { dr.GetInt32(0),
                                         dr.GetString(1),
                                         dr.GetDateTime(2),
                                         dr.GetString(3),
                                         dr.GetDouble(4),
                                         dr.GetString(5),
                                         dr.GetString(6),
                                         dr.GetString(7),
                                         dr.GetInt32(8),
                                         dr.GetString(9),
                                         dr.GetString(10),
                                         dr.GetString(11)
                });                
            }
            dr.Close();
            foreach (object[] echanData in echan)
            {
                tc.Parameters["@client"].Value = echanData[1];
                tc.CommandText = "select id from client where nom like @client;";
                object result = tc.ExecuteScalar();
                // A client name with no match gives client id 0 instead of skipping the row.
                // Because LIKE is used, '%' or '_' in a name act as wildcards.
                if (result != null) tc.Parameters["@idClient"].Value = result; else tc.Parameters["@idClient"].Value = 0;  
                tc.Parameters["@sortie"].Value = echanData[2];
                tc.Parameters["@pieces"].Value = echanData[9];
                tc.Parameters["@depot"].Value = System.Convert.ToDecimal(echanData[4]);
                tc.Parameters["@modePaiement"].Value = echanData[6];
                tc.CommandText = "select idmodepaiement from modepaiement where descriptionfr like @modePaiement;";
                result = tc.ExecuteScalar();
                // A payment mode text with no match likewise gives id 0.
                if (result != null) tc.Parameters["@idModePaiement"].Value = result; else tc.Parameters["@idModePaiement"].Value = 0;
                // A non-zero flag in column 8 means the sample was returned, so the returned
                // amount equals the deposit and the return date equals the out date. Otherwise the
                // amount is 0 and the date is DateTime(1, 1, 1).
                bool remis = Convert.ToBoolean(echanData[8]);
                if (remis) tc.Parameters["@mtnRemis"].Value = System.Convert.ToDecimal(echanData[4]); else tc.Parameters["@mtnRemis"].Value = 0;
                if (tc.Parameters["@pieces"].Value == null) tc.Parameters["@pieces"].Value = string.Empty;
                // The insert relies on the table's column order, with null letting the
                // auto-increment key be generated.
                tc.CommandText = $"insert into echantillons values(null, @idClient, @sortie, 1, @pieces, @depot, @idModePaiement, @mtnRemis, 0, 1);";
                tc.ExecuteNonQuery();
                // The detail row's parent id is a running count starting at 1. It points at the
                // right header only when echantillons starts empty and its ids go up by one per
                // insert.
                id++;
                tc.Parameters["@idEchan"].Value = id;
                tc.Parameters["@produit"].Value = echanData[5];
                if (remis) tc.Parameters["@retour"].Value = echanData[2]; else tc.Parameters["@retour"].Value = new DateTime(1, 1, 1).Date;
                tc.CommandText = "insert into echantillons_detail values(null, @idEchan, @produit, @retour, 1, 1);";
                tc.ExecuteNonQuery();
            }
            tc.Connection.Close();
            // Green signals that every row was processed.
            btnEchantillon.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Re-links transaction detail lines to product and stock records using the product numbers
        /// in i_facture.txt, limited to numbers that contain '+'.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {
            int countUpdate = 0;
            MySqlConnector.MySqlConnection cn = new MySqlConnector.MySqlConnection(Util.GetConnectionString());
            MySqlConnector.MySqlCommand tc = new MySqlConnector.MySqlCommand();
            tc.Connection = cn;
            tc.Parameters.Add("@ref", MySqlConnector.MySqlDbType.Int32);
            tc.Parameters.Add("@ligne", MySqlConnector.MySqlDbType.Int32);
            tc.Parameters.Add("@produit", MySqlConnector.MySqlDbType.String);
            tc.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32);
            tc.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32);
           tc.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32);

            
            tc.Connection.Open();
            // Ouvrir
            using (var mmf = System.IO.MemoryMappedFiles.MemoryMappedFile.CreateFromFile($"{AppDomain.CurrentDomain.BaseDirectory}params/IMPORTATION/i_facture.txt"))
            {
                Stream viewStream = mmf.CreateViewStream();
                // This reader uses StreamReader's default UTF-8 decoding.
                using (var sr = new StreamReader(viewStream))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        line = line.Replace("\0", "");
                        if (line != string.Empty)
                        {
                            if (line.Substring(0, 1) == "*")
                            {
                                string[] trans = line.Split('~');
                                string no_ligne = trans[0].Trim().Replace("*", "");
                                string prod = trans[1].Trim();
                                // Only product numbers containing '+' are processed, and all other
                                // detail lines are left as they are.
                                if (prod.IndexOf('+') == -1)
                                    continue;

                                // Trouver le idproduit et le idstock
                                tc.Parameters["@produit"].Value = prod;
                                tc.CommandText = "select id from produit where numero like @produit;";
                                object result = tc.ExecuteScalar();
                                // Each lookup that finds nothing skips the whole line, so a detail
                                // row is updated only when product, stock and transaction all
                                // resolve. When a product has several stock rows, ExecuteScalar
                                // takes the first one returned.
                                if (result != null) tc.Parameters["@idProd"].Value = result; else continue;
                                tc.CommandText = "select id from stock where idproduit = @idProd;";
                                result = tc.ExecuteScalar();
                                if (result != null) tc.Parameters["@idStck"].Value = result; else continue;                                

                                // Chercher la ligne dans la DB
                                tc.CommandText = "select id from transaction where reference = @ref;";
                                result = tc.ExecuteScalar();
                                if (result != null) tc.Parameters["@idTransac"].Value = result; else continue;

                                // Update du code produit
                                tc.Parameters["@ligne"].Value = Convert.ToInt32(no_ligne);                                
                                tc.CommandText = "update detail_transaction set idproduit = @idProd, idstock = @idStck where sequence = @ligne and idtransaction = @idTransac;";
                                tc.ExecuteNonQuery();
                                // Counts update statements run, not rows changed, so an update
                                // that matches no sequence still counts.
                                countUpdate++;
                            }
                            else
                            {
                                string[] trans = line.Split('~');
                                // A header line sets the reference used by the '*' lines that
                                // follow it.
                                tc.Parameters["@ref"].Value = Convert.ToInt32(trans[0]);
                            }
                        }
                    }
                }
            }
            tc.Connection.Close();
            MessageBox.Show("Terminé | Updated : " + countUpdate.ToString());
        }

        /// <summary>
        /// Creates a Facture for each sale read through Data.acombax whose reference is not blank
        /// and not already stored, taking the first two tax lines as TPS and TVQ.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {
            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Sale> parameters = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Sale>();
            parameters.AddInclude(x => x.SaleLines);
            var sales = Data.acombax.Read(parameters).ToList();
            // The progress maximum is the full sale count, while the counter below advances only
            // for sales that get inserted.
            int max = sales.Count;
            SetMax(max);
            int currentSale = 0;
            foreach (var sale in sales)
            {
                if (string.IsNullOrWhiteSpace(sale.Reference))
                    continue;
                RENSATIX.Entites.Facture fact = RENSATIX.Entites.Facture.GetFacture(sale.Reference);
                if (fact != null)
                    continue;
                currentSale++;
                SetProgress(currentSale);
                SetQuantite(currentSale.ToString() + "/" + max.ToString());
                decimal taxTPS = default;
                decimal taxTVQ = default;
                decimal taxTPSPourc = default;
                decimal taxTVQPourc = default;
                string taxTPSText = string.Empty;
                string taxTVQText = string.Empty;
                // The first tax line fills the TPS amount and abbreviation, and the second fills
                // the TVQ ones. The loop stops after index 1, so any further tax lines are
                // ignored, and a sale with a single tax line keeps TVQ at 0 with an empty
                // abbreviation.
                for (int i = 0; i < sale.SaleTaxLines.Count; i++)
                {
                    if (i == 0)
                    {
                        taxTPS = sale.SaleTaxLines[i].Amount;
                        taxTPSText = sale.SaleTaxLines[i].Abbreviation;
                    }
                    else
                    {
                        taxTVQ = sale.SaleTaxLines[i].Amount;
                        taxTVQText = sale.SaleTaxLines[i].Abbreviation;
                    }
                    if (i == 1)
                        break;
                }
                // Rates come from the first sale line only and are turned into fractions: a
                // TaxRate of 5 gives 0.05 and 9.975 gives 0.09975. With no sale lines, both rates
                // stay 0.
                if (sale.SaleLines.Count > 0)
                {
                    for (int i = 0; i < sale.SaleLines[0].SaleAmountTaxLines.Count; i++)
                    {
                        if (i == 0)
                            taxTPSPourc = sale.SaleLines[0].SaleAmountTaxLines[i].TaxRate / 100;
                        else
                            taxTVQPourc = sale.SaleLines[0].SaleAmountTaxLines[i].TaxRate / 100;
                        if (i == 1)
                            break;
                    }
                }
                // sale.Date is passed for both date arguments of the constructor.
                fact = new RENSATIX.Entites.Facture(sale.Reference, sale.Date, sale.SubTotal, taxTPS, taxTVQ, taxTPSPourc, taxTVQPourc, taxTPSText, taxTVQText, sale.Number, sale.Date);
                fact.Insert();
            }
        }

        /// <summary>
        /// Builds product and stock rows from i_produit.txt, writes them to two pipe-separated
        /// temporary files and bulk-loads them with LOAD DATA LOCAL INFILE. Products already
        /// present only receive a new stock row.
        /// </summary>
        private void btnInsererProduitManquant_Click(object sender, EventArgs e)
        {
            MySqlConnector.MySqlConnection cn = new MySqlConnector.MySqlConnection(Util.GetConnectionString());
            MySqlConnector.MySqlCommand tc = new MySqlConnector.MySqlCommand();
            tc.Connection = cn;
            tc.Parameters.Add("@produit", MySqlConnector.MySqlDbType.String);
            tc.Parameters.Add("@stock", MySqlConnector.MySqlDbType.Int32);
            tc.Connection.Open();

            int maxid = 0;
            // The produit table's next AUTO_INCREMENT value is read up front, so new products can
            // be given ids before they exist and their stock rows can refer to them.
            tc.CommandText = "SELECT `AUTO_INCREMENT` FROM information_schema.TABLES WHERE TABLE_NAME = 'produit';";
            maxid = Convert.ToInt32(tc.ExecuteScalar());

            System.Globalization.CultureInfo cpr = System.Globalization.CultureInfo.InvariantCulture;
            List<string> produits = new List<string>();            
            List<string> stocks = new List<string>();
            string[] lignes = System.IO.File.ReadAllLines($"{AppDomain.CurrentDomain.BaseDirectory}params\\IMPORTATION\\i_produit.txt");
            for (int i = 0; i < lignes.Length; i++)
            {
                // A record is read from a line only when the line after it is blank. For lines A,
                // empty, B, C, empty, records A and C are read and B is skipped. A last non-blank
                // line with no blank line after it is never read.
                if (!string.IsNullOrWhiteSpace(lignes[i]) || i == 0 || string.IsNullOrWhiteSpace(lignes[i - 1]))
                    continue;
                // Fields are split on '~' and read by position up to index 29, so a line with
                // fewer fields throws IndexOutOfRangeException.
                string[] t = lignes[i - 1].Split('~');
                string numero = t[0].Trim().ToUpper();
                string isGrille = t[1].Trim().ToUpper();
                if (isGrille == "")
                    isGrille = "0";
                int intIdProduitGrille = 0;
                // A non-numeric grid id leaves 0, since TryParse reports failure instead of
                // throwing.
                Int32.TryParse(isGrille, out intIdProduitGrille);
                string codeCouleur = t[2].Trim().ToUpper();

                string description = t[3].Trim();
                string description_an = t[4].Trim();
                if (description_an == "")
                    description_an = description;
                string marque_prive = t[5].Trim().ToUpper();
                string unite_mesure = t[6].Trim().ToUpper();
                string unite_achat = t[7].Trim().ToUpper();
                string unite_achat_fact = t[8].Trim().ToUpper();
                string unite_vente = t[9].Trim().ToUpper();
                if (unite_vente == "")
                    unite_vente = "CH";
                int idUniteVente = 0;
                try
                {
                    // The empty catch keeps idUniteVente at 0 when the unit lookup fails for any
                    // reason.
                    idUniteVente = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesure(unite_vente).Id;
                }
                catch { }
                
                string categorie = t[10].Trim().ToUpper();
                if (categorie == "")
                    categorie = "0";
                int idCategorie = 0;
                try
                {
                    // The empty catch likewise keeps idCategorie at 0 when the category lookup
                    // fails.
                    idCategorie = RENSATIX.Entites.Categorie.GetCategorieIdParCode(categorie);
                }
                catch { }

                string date_derniere_vente = t[11].Trim();
                string date_derniere_achat = t[12].Trim();
                // Any date not exactly eight characters long becomes 00010101. The text is then
                // cut as yyyyMMdd, so 00010101 becomes 0001-01-01 00:00:00.
                if (date_derniere_vente.Length != 8)
                    date_derniere_vente = "00010101";
                if (date_derniere_achat.Length != 8)
                    date_derniere_achat = "00010101";
                date_derniere_achat = date_derniere_achat.Substring(0, 4) + "-" + date_derniere_achat.Substring(4, 2) + "-" + date_derniere_achat.Substring(6, 2) + " 00:00:00";
                date_derniere_vente = date_derniere_vente.Substring(0, 4) + "-" + date_derniere_vente.Substring(4, 2) + "-" + date_derniere_vente.Substring(6, 2) + " 00:00:00";
                string divers = t[13].Trim().ToUpper();
                string no_client = t[14].Trim().ToUpper();
                string marque = t[15].Trim().ToUpper();
                string actif = t[16].Trim().ToUpper();
                if (actif == "") 
                    actif = "0";
                // Status codes below 2, including an empty field, become active 1, and codes of 2
                // and higher become 0. A non-numeric code throws.
                if (Convert.ToInt32(actif) < 2)
                    actif = "1";
                else
                    actif = "0";
                string date_rajout = t[17].Trim();
                string URL = t[18].Trim();
                // Amounts are parsed with invariant culture, printed with the current culture, and
                // then commas are turned into dots. Under a decimal-comma culture, 12.50 parses to
                // 12.5, prints as 12,5 and ends as 12.5, the form MySQL reads.
                string cout = double.Parse(t[19].Trim(), cpr.NumberFormat).ToString();
                string coutSpecial = Convert.ToDouble(t[20].Trim().ToUpper(), cpr.NumberFormat).ToString();
                string prix_u = Convert.ToDouble(t[21].Trim().ToUpper(), cpr.NumberFormat).ToString();
                string prix_s = Convert.ToDouble(t[22].Trim().ToUpper(), cpr.NumberFormat).ToString();
                string prix_d = Convert.ToDouble(t[23].Trim().ToUpper(), cpr.NumberFormat).ToString();
                string prix_q = Convert.ToDouble(t[24].Trim().ToUpper(), cpr.NumberFormat).ToString();
                string prix_o = Convert.ToDouble(t[25].Trim().ToUpper(), cpr.NumberFormat).ToString();
                string prix_p = Convert.ToDouble(t[26].Trim().ToUpper(), cpr.NumberFormat).ToString();
                string coutBase = Convert.ToDouble(t[27].Trim().ToUpper(), cpr.NumberFormat).ToString();
                string coutMobile = Convert.ToDouble(t[28].Trim().ToUpper(), cpr.NumberFormat).ToString();
                string coutTransport = Convert.ToDouble(t[29].Trim().ToUpper(), cpr.NumberFormat).ToString();
                cout = cout.Replace(",", ".");
                coutSpecial = coutSpecial.Replace(",", ".");
                prix_u = prix_u.Replace(",", ".");
                prix_s = prix_s.Replace(",", ".");
                prix_d = prix_d.Replace(",", ".");
                prix_q = prix_q.Replace(",", ".");
                prix_o = prix_o.Replace(",", ".");
                prix_p = prix_p.Replace(",", ".");
                coutBase = coutBase.Replace(",", ".");
                coutMobile = coutMobile.Replace(",", ".");
                coutTransport = coutTransport.Replace(",", ".");
                         
                int id = 0;
                tc.Parameters["@produit"].Value = numero;
                tc.CommandText = "select id from produit where numero like @produit;";
                object result = tc.ExecuteScalar();
                // An existing product, matched with LIKE on the upper-cased number, keeps its id
                // and only gets a stock row.
                if (result != null) id = (int)result;
                if (id == 0)
                {
                    // The leading 0 goes into the AUTO_INCREMENT id column, which makes MySQL
                    // generate the id unless NO_AUTO_VALUE_ON_ZERO is set. The field order must
                    // stay in step with the column list of the produit LOAD DATA statement.
                    produits.Add($"{0}|{numero}|{description}|{description_an}|{marque_prive}|{marque_prive}|{idUniteVente}|{idCategorie}|{prix_u}|{prix_s}|{URL}|{actif}|0|0|0|{codeCouleur}|{date_derniere_achat}|0|{marque}|{no_client}|0|{coutMobile}|{coutTransport}|0|0|0001-01-01|0001-01-01|0|0");
                    // The predicted id is the current maxid. It matches the generated id only if
                    // rows are inserted in file order from that value and nothing else inserts
                    // into produit in between.
                    id = maxid;
                    maxid++;
                }
                // The stock row points at the product id found or predicted above. Fields are
                // joined unescaped, so no value may contain '|' or a line break.
                stocks.Add($"{0}|{id}|{intIdProduitGrille}|{date_derniere_achat}|{date_derniere_vente}|{unite_achat}|{unite_achat_fact}|{cout}|{prix_o}|{divers}|{unite_mesure}|{prix_d}|{coutSpecial}|1|{coutSpecial}|{coutBase}|{prix_p}");
            }

            // Both files are overwritten on each run. WriteAllLines ends every line with
            // Environment.NewLine, which on Windows is the \r\n that the LOAD DATA statements
            // expect.
            System.IO.File.WriteAllLines($"{AppDomain.CurrentDomain.BaseDirectory}params\\TEMPPRODUIT.txt", produits);
            System.IO.File.WriteAllLines($"{AppDomain.CurrentDomain.BaseDirectory}params\\TEMPSTOCK.txt", stocks, new System.Text.UTF8Encoding(false));

            string toImport = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPRODUIT.txt";
            tc.CommandText = $"LOAD DATA LOCAL INFILE \"{toImport}\"" +
                $"INTO TABLE produit FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'" +
                $"(Id,Numero,DescriptionFr,DescriptionAn,MarquePriveeFr,MarquePriveeAn,UniteMesureProduit,CategorieProduit,CoutCatalogue,CoutMoyen,URL,actif,prix1,prix2,prix3,cup,datecreation,boite_complete,style,couleur,idunite_achat,longueur,largeur,cout_promotion,prix_promotion,du_promotion,au_promotion,ignorer_reserve,facturation_forfaitaire);";
            // Backslashes in the Windows path are doubled because MySQL treats a backslash inside
            // a quoted string as an escape.
            tc.CommandText = tc.CommandText.Replace("\\", "\\\\");
            tc.ExecuteNonQuery();

            toImport = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPSTOCK.txt";
            tc.CommandText = $"LOAD DATA LOCAL INFILE \"{toImport}\"" +
                $"INTO TABLE stock FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'" +
                $"(Id,IdProduit,Numero,DateDebut,DateReception,LotTeinture,Etiquette,PrixDetail,QuantiteDebut,BonCommande,Fournisseur,PrixTransport,CoutAchat,idsuccursale,dernier_cout,nbre_unite,contenant_total);";
            tc.CommandText = tc.CommandText.Replace("\\", "\\\\");
            tc.ExecuteNonQuery();

            tc.Connection.Close();
            btnInsererProduitManquant.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Runs the checked import steps one after another on the UI thread in a fixed order:
        /// btnBatiment_Click, then button5_Click, then btnAppel_Click. Each receives a null sender
        /// and null arguments, and each finishes before the next starts.
        /// </summary>
        private void btnImporterSelection_Click(object sender, EventArgs e)
        {
            if (chkBatiment.Checked)
                btnBatiment_Click(null, null);
            if (chkPiece.Checked)
                button5_Click(null, null);
            if (chkTypeAS.Checked)
                btnAppel_Click(null, null);
        }

        /// <summary>
        /// Writes to noteclients.txt the number of each customer whose note set holds at least one
        /// note, one per line, replacing any earlier file.
        /// </summary>
        private void btnNoteClientAcomba_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer> parameters = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>();
            parameters.AddInclude(x => x.NoteSet);
            parameters.AddInclude(x => x.NoteSet.Notes);
            List<WELMEVEX.Acomba.PocoContext.Customer> customers;
            // If reading fails, the message is shown and the handler returns before the file is
            // opened.
            try
            {
                customers = Data.acombax.Read(parameters).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            StreamWriter sw = new StreamWriter($"{AppDomain.CurrentDomain.BaseDirectory}noteclients.txt");
            // Customers with no note set are filtered out first, so the Notes access below only
            // needs NoteSet to be non-null.
            foreach (var note in customers.FindAll(c => c.NoteSet != null))
            {
                if (note.NoteSet.Notes.Count > 0)
                    sw.WriteLine(note.Number);
            }
            sw.Flush();
            sw.Close();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Copies every note of every customer into Note_PJ records, skipping notes for which Exist
        /// reports a match, and reports how many were saved.
        /// </summary>
        private void btnInsererNoteClient_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer> parameters = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>();
            parameters.AddInclude(x => x.NoteSet);
            parameters.AddInclude(x => x.NoteSet.Notes);
            List<WELMEVEX.Acomba.PocoContext.Customer> customers;
            try
            {
                customers = Data.acombax.Read(parameters).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // The maximum counts customers that have a note set, the same customers the loop
            // iterates, so the progress bar reaches its end.
            int max = customers.Count(c => c.NoteSet != null);
            int aNoteFound = 0;
            int counter = 0;
            SetMax(max);
            // A single off-screen RichTextBox converts each note's plain text to RTF: setting Text
            // and then reading Rtf yields the markup for that text.
            RichTextBox rt = new RichTextBox();
            foreach (WELMEVEX.Acomba.PocoContext.Customer cust in customers.FindAll(c => c.NoteSet != null))
            {
                aNoteFound++;
                foreach (var note in cust.NoteSet.Notes)
                {
                    // A note without a date is stamped with the current time.
                    DateTime date = DateTime.Now;
                    if (note.Date != null)
                        date = (DateTime)note.Date;
                    rt.Text = note.Value;
                    // Backslashes in the RTF are doubled before storing, and the client id is
                    // looked up by customer number once per note.
                    Note_PJ nPJ = new Note_PJ(Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(cust.Number), 0, note.Title, rt.Rtf.Replace("\\", "\\\\"), string.Empty, date, 4, 1, string.Empty, null);
                    // Exist is checked before saving, so running the import again skips notes
                    // already present and counter only counts new ones.
                    if (!nPJ.Exist())
                    {
                        Note_PJ.EnregistrerNote(nPJ);
                        counter++;
                    }
                }
                // Progress advances once per customer, not once per note.
                SetProgress(aNoteFound);
                SetQuantite(aNoteFound.ToString() + "/" + max.ToString());
            }
            this.Cursor = Cursors.Default;
            MessageBox.Show(counter.ToString() + " notes enregistrées");
        }

        /// <summary>
        /// Starts MigrationNouveauBV on a new thread and returns at once, so the form stays
        /// responsive. The newThread field is replaced on each click while any earlier thread keeps
        /// running.
        /// </summary>
        private void btnMigrationAuNouveauBV_Click(object sender, EventArgs e)
        {
            newThread = new Thread(() => MigrationNouveauBV());
            newThread.Start();
        }
    }
}
