/*
 * Pulls customer receivable entries and their transaction lines from Acomba and maps each one to
 * local ids, using lists loaded once before the loop. It then bulk-loads them into the MySQL
 * tables inscription_client and inscription_client_detail. Each entry becomes a pipe-delimited
 * line in TEMPINSCLIENT.txt, and its lines go to TEMPINSCLIENTDTL.txt, joined by a running counter
 * A that serves as the header id. Both files are re-read and sent in chunks of 2000 lines through
 * LOAD DATA LOCAL INFILE, headers before details. Zero or empty placeholders are then set to null,
 * and progress is reported through SetMax, SetProgress and SetQuantite throughout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using WELMEVEX.Acomba.PocoContext;
using System.Globalization;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
        #region INSCANTACOMBA

        /// <summary>
        /// Migration des inscriptions client
        /// </summary>
        private void MigrerInscriptionClient()
        {

            #region OPTIONS

            // date stays null when the box is left blank or the text cannot be parsed; then no
            // date filter is added and every entry is read.
            DateTime? date = null;
            string text = Microsoft.VisualBasic.Interaction.InputBox("Toutes les factures avant cette date ne seront pas importées. Aucune date == toutes les factures.", "");

            if (!string.IsNullOrWhiteSpace(text))
            {
                try
                {
                    // Convert.ToDateTime parses with the current culture, so the expected
                    // day/month order follows the machine's settings.
                    date = Convert.ToDateTime(text);
                }
                catch (FormatException ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            #endregion

            #region INITIALISATION

            // Rows for the header and detail files; each string already has the exact column order
            // of the matching LOAD DATA statement.
            var inscriptionClientTemp = new List<string>();
            var inscriptionClientTempDetail = new List<string>();
            // Every lookup list is loaded once here and searched in memory inside the loop,
            // matching Acomba numbers to local ids.
            var clients = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstClient();
            var periodes = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriode();
            var recevable = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables(false);
            var factures = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFactures();
            var termesPaiement = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetLstTermePaiement();
            var comptes = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();

            Data.acombax.DevKey = "YOUR_ACOMBA_DEV_KEY";
            // The Data.acombax reads below need this session, so the login has to come first.
            Data.acombax.Login("supervisor", "YOUR_ACOMBA_PASSWORD", new Entites.Parametre().SocieteAcomba);

            // The includes bring Customer, BillToCustomer and ARAccountingSetup along with each
            // entry, since the loop reads their Number without further queries.
            var filtreVentes = new WELMEVEX.QueryParameters<AREntry>();
            filtreVentes.AddInclude(q => q.Customer);
            filtreVentes.AddInclude(q => q.BillToCustomer);
            filtreVentes.AddInclude(q => q.ARAccountingSetup);
            if (date != null)
                filtreVentes.AddWhere(q => q.Date >= date.Value);
            var inscriptionsClient = new List<AREntry>();
            try
            {
                // On a read failure the message is shown and the list stays empty, so no entries
                // are processed, but the file and load steps below still run with empty files.
                inscriptionsClient = Data.acombax.Read(filtreVentes).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // A is the 1-based position of the entry; it fills the first header column and the
            // second detail column, which is what ties each detail line to its header.
            int A = 0;
            SetMax(inscriptionsClient.Count);
            #endregion

            foreach (var entry in inscriptionsClient)
            {
                A++;
                #region RECUPERER LES DONNEES

                var client = clients.Find(c => c.Numero == entry.Customer.Number);
                var billToClient = clients.Find(c => c.Numero == entry.BillToCustomer.Number);
                // Period bounds are inclusive at both ends and compared on the date part only;
                // with no matching period, noPeriode stays 0.
                var periode = periodes.Find(p => entry.Date.Date >= p.Debut.Date && entry.Date.Date <= p.Fin.Date);
                var recev = recevable.Find(r => r.Numero == entry.ARAccountingSetup.Number);

                int noPeriode = 0;
                if (periode != null)
                    noPeriode = periode.IdPeriode;

                int? noFacture = null;
                if (!string.IsNullOrWhiteSpace(entry.Reference))
                {
                    // Leading zeros are trimmed before matching, e.g. reference "000457" looks for
                    // a local invoice numbered "457".
                    var facture = factures.Find(f => f.Numero == entry.Reference.TrimStart('0'));
                    if (facture != null)
                        noFacture = facture.IdFacture;
                }
                int? noTermePaiement = null;
                if (!string.IsNullOrWhiteSpace(entry.PaymentTermNumber))
                {
                    var terme = termesPaiement.Find(t => t.Numero == entry.PaymentTermNumber);
                    if (terme != null)
                        noTermePaiement = terme.IdTermePaiement;
                }
                // Unknown EntryType values fall back to ajustement, the same as "040_ADJUSTMENT".
                Client.InscriptionClient.Type type;
                switch (entry.EntryType)
                {
                    case "040_ADJUSTMENT":
                        type = Client.InscriptionClient.Type.ajustement;
                        break;
                    case "020_CREDIT":
                        type = Client.InscriptionClient.Type.credit;
                        break;
                    case "030_INTERESTCHARGE":
                        type = Client.InscriptionClient.Type.chargeInteret;
                        break;
                    case "010_INVOICE":
                        type = Client.InscriptionClient.Type.facture;
                        break;
                    default:
                        type = Client.InscriptionClient.Type.ajustement;
                        break;
                }

                long numero = 0;
                try
                {
                    // Only the digits of the entry number are kept, e.g. "F-00123" gives 123; with
                    // no digits the empty string fails to convert and numero stays 0.
                    numero = Convert.ToInt64(new string(entry.Number.Where(c => char.IsDigit(c)).ToArray()));
                }
                catch (Exception)
                {
                }
                // Parsing and writing with the invariant culture keeps '.' as the decimal
                // separator, so the file content does not depend on the machine's culture.
                var exchangeRate = Convert.ToDecimal(entry.ExchangeRate, CultureInfo.InvariantCulture.NumberFormat);

                // A null noFacture or noTermePaiement formats as an empty field, and bools become
                // 1 or 0 through Convert.ToInt16. The constants 0 and 1 fill renverser and
                // idsuccursale, and the raw entry number goes last into commande_client.
                inscriptionClientTemp.Add(string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}|{12}|{13}|0|1|{14}",
                    A,
                    numero,
                    client.IdClient,
                    noFacture,
                    noPeriode,
                    noTermePaiement,
                    billToClient.IdClient,
                    recev.IdRecevable,
                    entry.Date.ToString("yyyy-MM-dd"),
                    EchapperChamp(entry.Description),
                    Convert.ToInt16(entry.HasGLImpact),
                    Convert.ToInt16(entry.IsCommitedToGL),
                    exchangeRate.ToString(CultureInfo.InvariantCulture.NumberFormat),
                    (int)type,
                    entry.Number));

                #endregion

                #region ENTREECOMPTABLE

                var filtreLinesVentes = new WELMEVEX.QueryParameters<TransactionLine>();
                filtreLinesVentes.AddWhere(q => q.AREntryId == entry.Id);

                // Transaction lines are fetched with one query per entry, filtered on this entry's
                // Id.
                var ventesLines = Data.acombax.Read(filtreLinesVentes).ToList();

                foreach (var line in ventesLines)
                {
                    #region COMPTES
                    var filtreComptes = new WELMEVEX.QueryParameters<Account>();
                    filtreComptes.AddWhere(a => a.Id == line.AccountId);
                    // The Acomba account is read by id only to get its Number, which is then
                    // matched against the local chart of accounts.
                    var account = Data.acombax.Read(filtreComptes).First();
                    var compte = comptes.Find(c => c.Numero == account.Number);

                    // The debit/credit flag comes from the sign before any inversion. For example,
                    // a line of -100 is a credit; on a revenue account its amount then becomes
                    // 100, while on an asset account it stays -100.
                    EcritureComptable.Detail.DebitCredit debitCredit = EcritureComptable.Detail.DebitCredit.debit;

                    if (line.Amount < 0)
                        debitCredit = EcritureComptable.Detail.DebitCredit.credit;

                    //Inverser le montant pour un compte de type capitaux, passif ou revenus
                    if (compte.CategorieDuCompte == CompteGL.Categorie.capitaux ||
                        compte.CategorieDuCompte == CompteGL.Categorie.passif ||
                        compte.CategorieDuCompte == CompteGL.Categorie.revenus)
                        line.Amount *= -1;

                    var montant = Convert.ToDecimal(line.Amount, CultureInfo.InvariantCulture.NumberFormat);
                    
                    // The first field is null, so the detail id column is left empty; A links the
                    // row to the header line written above, and line.Sequence fills ordre.
                    inscriptionClientTempDetail.Add(string.Format("{0}|{1}|{2}|{3}|{4}|{5}", null, A, compte.IdCompteGL, line.Sequence, montant.ToString(CultureInfo.InvariantCulture.NumberFormat), (int)debitCredit));
                    #endregion
                }
                #endregion

                SetProgress(A);
                SetQuantite(A.ToString() + "/" + inscriptionsClient.Count.ToString());
            }

            // Encoding.UTF8 writes a byte order mark; the StreamReader below reads these files
            // back and detects it, so it does not end up in the loaded data.
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPINSCLIENT.txt", inscriptionClientTemp, Encoding.UTF8);
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPINSCLIENTDTL.txt", inscriptionClientTempDetail, Encoding.UTF8);

            #region SQL
            // During loading, progress counts lines within the current 2000-line chunk.
            SetMax(2000);
            string texte = string.Empty;
            string reference = string.Empty;
            int compteur = 0;
            List<string> lines = new List<string>();

            Connexion connexion = new Connexion();
            MySqlConnector.MySqlCommand commande = connexion.MySqlCommande;
            commande.Connection.Open();

            int compteurGlobal = 0;
            // max is an integer quotient, used only as the denominator of the chunk counter shown
            // to the user.
            int max = inscriptionClientTemp.Count / 2000;

            StreamReader sr = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPINSCLIENT.txt");
            while ((texte = sr.ReadLine()) != null)
            {
                lines.Add(texte);
                compteur++;
                SetProgress(compteur);
                SetQuantite(compteur.ToString());
                // Each full chunk of 2000 lines is written to TEMPINSCLIENT2.txt, overwriting the
                // previous chunk, and loaded in one statement.
                if (compteur == 2000)
                {
                    // UTF8Encoding(false) writes no byte order mark, so the first field of the
                    // first line reaches LOAD DATA as plain text.
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPINSCLIENT2.txt", lines, new UTF8Encoding(false));
                    reference = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPINSCLIENT2.txt";
                    // The column list follows the field order of the string.Format in the loop.
                    // The '\r\n' inside the C# literal becomes real CR LF characters, matching the
                    // line ending that File.WriteAllLines writes on Windows.
                    commande.CommandText = "LOAD DATA LOCAL INFILE \"" + reference + "\"INTO TABLE inscription_client FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idinscription_client,numero,idclient,idfacture,idperiode,idterme_paiement,idfacture_a,idrecevable,date,description,impact_au_gl,inscrit_au_gl,exchange_rate,type,renverser,idsuccursale,commande_client);";
                    // Doubling backslashes keeps the Windows path intact inside the SQL string
                    // literal, where a single backslash would start an escape.
                    commande.CommandText = commande.CommandText.Replace("\\", "\\\\");
                    commande.ExecuteNonQuery();
                    lines = new List<string>();
                    compteur = 0;
                    compteurGlobal++;

                    SetQuantite(compteurGlobal.ToString() + "/" + max.ToString());
                }
            }
            sr.Close();
            // The lines left after the last full chunk are loaded here; with an exact multiple of
            // 2000 this file is empty and the load inserts nothing.
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPINSCLIENT2.txt", lines, new UTF8Encoding(false));
            reference = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPINSCLIENT2.txt";
            commande.CommandText = "LOAD DATA LOCAL INFILE \"" + reference + "\"INTO TABLE inscription_client FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idinscription_client,numero,idclient,idfacture,idperiode,idterme_paiement,idfacture_a,idrecevable,date,description,impact_au_gl,inscrit_au_gl,exchange_rate,type,renverser,idsuccursale,commande_client);";
            commande.CommandText = commande.CommandText.Replace("\\", "\\\\");
            commande.ExecuteNonQuery();
            compteurGlobal++;

            SetQuantite(compteurGlobal.ToString() + "/" + max.ToString());

            texte = string.Empty;
            reference = string.Empty;
            compteur = 0;
            lines = new List<string>();
            compteurGlobal = 0;
            // The same chunked load runs for the detail lines after all headers, so each
            // idinscription_client they carry is already in inscription_client.
            max = inscriptionClientTempDetail.Count / 2000;



            sr = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPINSCLIENTDTL.txt");
            while ((texte = sr.ReadLine()) != null)
            {
                lines.Add(texte);
                compteur++;
                SetProgress(compteur);
                SetQuantite(compteur.ToString());
                if (compteur == 2000)
                {
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPINSCLIENTDTL2.txt", lines, new UTF8Encoding(false));
                    reference = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPINSCLIENTDTL2.txt";
                    // idinscription_client_detail receives the empty first field of each detail
                    // line.
                    commande.CommandText = "LOAD DATA LOCAL INFILE \"" + reference + "\"INTO TABLE inscription_client_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idinscription_client_detail, idinscription_client,idcompte,ordre,montant,debit_credit);";
                    commande.CommandText = commande.CommandText.Replace("\\", "\\\\");
                    commande.ExecuteNonQuery();
                    lines = new List<string>();
                    compteur = 0;
                    compteurGlobal++;

                    SetQuantite(compteurGlobal.ToString() + "/" + max.ToString());
                }
            }
            sr.Close();
            // The final partial chunk of detail lines is loaded here, and it can be empty, as with
            // the headers.
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPINSCLIENTDTL2.txt", lines, new UTF8Encoding(false));
            reference = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPINSCLIENTDTL2.txt";
            commande.CommandText = "LOAD DATA LOCAL INFILE \"" + reference + "\"INTO TABLE inscription_client_detail FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idinscription_client_detail, idinscription_client,idcompte,ordre,montant,debit_credit);";
            commande.CommandText = commande.CommandText.Replace("\\", "\\\\");
            commande.ExecuteNonQuery();
            compteurGlobal++;

            SetQuantite(compteurGlobal.ToString() + "/" + max.ToString());

            #region FIXER LES EXCEPTIONS VIDE
            SetMax(4);
            //set null - inscription_client.idfacture
            commande.CommandText = "update inscription_client set idfacture = null where idfacture = 0;";
            commande.ExecuteNonQuery();
            SetProgress(1);
            SetQuantite(1.ToString() + "/" + 4.ToString());
            //set null - inscription_client.idterme_paiement
            commande.CommandText = "update inscription_client set idterme_paiement = null where idterme_paiement = 0;";
            commande.ExecuteNonQuery();
            SetProgress(2);
            SetQuantite(2.ToString() + "/" + 4.ToString());
            //set null - inscription_client.description
            commande.CommandText = "update inscription_client set description = null where description = '';";
            commande.ExecuteNonQuery();
            SetProgress(3);
            SetQuantite(3.ToString() + "/" + 4.ToString());
            //set null - inscription_client.exchange_rate
            commande.CommandText = "update inscription_client set exchange_rate = null where exchange_rate = 0;";
            commande.ExecuteNonQuery();
            SetProgress(4);
            SetQuantite(4.ToString() + "/" + 4.ToString());
            #endregion
            // The connection opened before the header load is closed only here, after every
            // statement has run.
            connexion.MySqlCommande.Connection.Close();
            #endregion
        }

        #endregion
    }
}
