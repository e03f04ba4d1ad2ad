/*
 * Runs one-off maintenance jobs from the import form's buttons, each reading a user-chosen CSV, a
 * list of company schemas on one MySQL server, or a single invoice number, and writing either to
 * the database or to CSV/log files under the application's params folder. Some handlers do all
 * their work on the UI thread and end with a "Terminé" box. Others only check the input and then
 * pass the parsed lines to a worker started with Task.Run. Progress is reported through SetMax,
 * SetProgress and SetQuantite, which share the form's progress display, so two jobs started
 * together write to the same display.
 */
using DevExpress.Spreadsheet;
using RENSATIX.Comptabilite;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MySqlConnector;
using Dapper;
using RENSATIX.Entites;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Google.Cloud.Storage.V1;
using System.Security.Cryptography.X509Certificates;
using Microsoft.VisualBasic.FileIO;
using ClosedXML.Excel;
using DevExpress.XtraGrid.Columns;
using System.Runtime.Remoting;
using Facture = RENSATIX.Entites.Transaction.Facture;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
        /// <summary>
        /// Builds a per-company count of supplier orders by catalogue supplier type and appends it
        /// as CSV rows to catalogue-fournisseur.log. Each company schema on the server is queried
        /// in turn. All rows are gathered into one list, then grouped by company name, giving one
        /// output line per company.
        /// </summary>
        private void btnCatalogueFourn_Click(object sender, EventArgs e)
        {
            // The log is opened in append mode, so every run adds a fresh header line below the
            // output of earlier runs instead of replacing it.
            using (StreamWriter _sw = new StreamWriter($"{AppDomain.CurrentDomain.BaseDirectory}params\\catalogue-fournisseur.log", true))
            {
                _sw.WriteLine("Client, Prosol, Beaver, Pavigres, Cerodem, Quebois, Etna, Lumen");
                _sw.Flush();
            }

            // The connection string names no database; each query below picks its schema with
            // ChangeDatabase, or reads information_schema.
            string ConnectionString = $"Server=0.0.0.0;Port=3306;Uid=user;Pwd=pwd;" +
                                      $"AllowUserVariables=true;" +
                                      $"ConvertZeroDatetime=True;";

            List<string> lstSchema = new List<string>();
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = conn;
                // A schema counts as a company database when it holds a version_rensatix table, so
                // the list has one entry per company.
                cmd.CommandText = "select table_schema from information_schema.tables where table_name = 'version_rensatix';";
                cmd.Connection.Open();
                MySqlDataReader dr_Data = cmd.ExecuteReader();
                while (dr_Data.Read())
                {
                    lstSchema.Add(dr_Data.GetString(0));
                }
                cmd.Connection.Close();
            }

            int pos = 0;
            // The progress maximum is the schema count minus one, while pos runs from 1 up to the
            // schema count.
            SetMax(lstSchema.Count - 1);

            List<CatalogueFournisseur> lstCatalogueFournisseur = new List<CatalogueFournisseur>();
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = conn;
                // Only orders dated on or after this fixed cutoff are counted; DATE() in the query
                // drops the time part of c.date before the comparison.
                cmd.Parameters.Add("@date", DbType.Date).Value = new
                    DateTime(2025, 1, 1).Date;
                // One row per supplier: company name from parametre_compagnie, its order count,
                // and its catalogue type, with type 5 left out. parametre_compagnie is joined with
                // no condition, so the name column is the same on every row of a schema.
                cmd.CommandText = "select pc.nom, count(c.id), fc.type_fournisseur from commande as c join commande_distributeur as cd on cd.idcommande = c.id join fournisseur_s as f on f.numero = c.fournisseur join fournisseur_s_catalogue as fc on fc.idfournisseur = f.idfournisseur and fc.type_fournisseur <> 5 join parametre_compagnie as pc where date(c.date) >= @date group by c.fournisseur;";
                cmd.Connection.Open();
                foreach (string schema in lstSchema)
                {
                    SetQuantite(schema);
                    pos++;
                    SetProgress(pos);
                    // The demo schema is counted in the progress bar but never queried.
                    if (schema == "demo_rensatix")
                        continue;
                    // The connection and command are opened once and reused across schemas;
                    // ChangeDatabase switches the target so the same SQL text runs against each
                    // company.
                    conn.ChangeDatabase(schema);
                    MySqlDataReader dr_Data = cmd.ExecuteReader();
                    while (dr_Data.Read())
                    {
                        lstCatalogueFournisseur.Add(new CatalogueFournisseur(dr_Data.GetString(0), dr_Data.GetInt32(1),
                            (Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType)dr_Data.GetInt16(2)));
                    }
                    // The reader must be closed before the next ExecuteReader on this connection,
                    // because the connection allows only one open reader at a time.
                    dr_Data.Close();
                }
                cmd.Connection.Close();
            }

            // The connection string and schema list are set again, and a second pass follows that
            // appends its rows to the same lstCatalogueFournisseur.
            ConnectionString = $"Server=0.0.0.0;Port=3306;Uid=user;Pwd=pwd;" +
                              $"AllowUserVariables=true;" +
                              $"ConvertZeroDatetime=True;";

            lstSchema = new List<string>();
            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = conn;
                cmd.CommandText = "select table_schema from information_schema.tables where table_name = 'version_rensatix';";
                cmd.Connection.Open();
                MySqlDataReader dr_Data = cmd.ExecuteReader();
                while (dr_Data.Read())
                {
                    lstSchema.Add(dr_Data.GetString(0));
                }
                cmd.Connection.Close();
            }

            pos = 0;
            SetMax(lstSchema.Count - 1);

            using (MySqlConnection conn = new MySqlConnection(ConnectionString))
            {
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = conn;
                cmd.Parameters.Add("@date", DbType.Date).Value = new
                    DateTime(2025, 1, 1).Date;
                cmd.CommandText = "select pc.nom, count(c.id), fc.type_fournisseur from commande as c join commande_distributeur as cd on cd.idcommande = c.id join fournisseur_s as f on f.numero = c.fournisseur join fournisseur_s_catalogue as fc on fc.idfournisseur = f.idfournisseur and fc.type_fournisseur <> 5 join parametre_compagnie as pc where date(c.date) >= @date group by c.fournisseur;";
                cmd.Connection.Open();
                foreach (string schema in lstSchema)
                {
                    SetQuantite(schema);
                    // Unlike the first pass, the demo schema is skipped inside the if, so pos
                    // still advances for it after the check.
                    if (schema != "demo_rensatix")
                    {
                        conn.ChangeDatabase(schema);
                        MySqlDataReader dr_Data = cmd.ExecuteReader();
                        while (dr_Data.Read())
                        {
                            lstCatalogueFournisseur.Add(new CatalogueFournisseur(dr_Data.GetString(0), dr_Data.GetInt32(1),
                                (Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType)dr_Data.GetInt16(2)));
                        }
                        dr_Data.Close();
                    }
                    pos++;
                    SetProgress(pos);
                }
                cmd.Connection.Close();
            }

            // The list is sorted by company name so the output file comes out in alphabetical
            // order.
            lstCatalogueFournisseur = lstCatalogueFournisseur.OrderBy(l => l.Client).ToList();

            // Within each company group, Find returns only the first row of each supplier type, so
            // any later rows of the same type in that group are not added to the count. A type
            // with no row stays 0.
            foreach (var clientGrp in lstCatalogueFournisseur.GroupBy(g => g.Client))
            {
                int prosol = 0, tapisbeaver = 0, pavigres = 0, cerodem = 0, quebois = 0, etna = 0, lumen = 0, thezainternational = 0;

                var findProsol = clientGrp.ToList().Find(p => p.Fournisseur == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.prosol);
                if (findProsol != null) prosol = findProsol.Count;
                var findbBeaver = clientGrp.ToList().Find(p => p.Fournisseur == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.tapisbeaver);
                if (findbBeaver != null) tapisbeaver = findbBeaver.Count;
                var findPavigres = clientGrp.ToList().Find(p => p.Fournisseur == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.pavigres);
                if (findPavigres != null) pavigres = findPavigres.Count;
                var findCerodem = clientGrp.ToList().Find(p => p.Fournisseur == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.cerodem);
                if (findCerodem != null) cerodem = findCerodem.Count;
                var findQuebois = clientGrp.ToList().Find(p => p.Fournisseur == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.quebois);
                if (findQuebois != null) quebois = findQuebois.Count;
                var findEtna = clientGrp.ToList().Find(p => p.Fournisseur == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.ceramiqueetna);
                if (findEtna != null) etna = findEtna.Count;
                // Lumen is matched through FournisseurLumen rather than by one enum value, and its
                // column takes the count of the first row for which that predicate is true.
                var findLumen = clientGrp.ToList().Find(p => Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurLumen(p.Fournisseur));
                if (findLumen != null) lumen = findLumen.Count;
                var findThezainternational = clientGrp.ToList().Find(p => p.Fournisseur == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.thezainternational);
                if (findThezainternational != null) thezainternational = findThezainternational.Count;

                // One append-mode open per company keeps each finished row on disk as soon as it
                // is written.
                using (StreamWriter _sw = new StreamWriter($"{AppDomain.CurrentDomain.BaseDirectory}params\\catalogue-fournisseur.log", true))
                {
                    // Each row has the company name followed by eight counts in the fixed order
                    // prosol, beaver, pavigres, cerodem, quebois, etna, lumen, thezainternational.
                    _sw.WriteLine($"{clientGrp.Key}," +
                        $"{prosol},{tapisbeaver},{pavigres},{cerodem},{quebois},{etna},{lumen},{thezainternational}");
                    _sw.Flush();
                }
            }

            MessageBox.Show("Terminé");
        }

        /// <summary>
        /// Loads a semicolon-separated CSV of postal codes and region numbers into
        /// region_administrative_qc, with one insert per distinct three-character postal prefix.
        /// </summary>
        private void btnImporterRegionAdmn_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "csv files (*.csv)|*.csv";
            if (ofd.ShowDialog().Equals(DialogResult.Cancel))
                return;

            Cursor = Cursors.AppStarting;

            List<String[]> lstLignes = new List<string[]>();

            using (var sr = new StreamReader(ofd.FileName))
            {
                // The first line is read and discarded as the header.
                sr.ReadLine();
                String s;
                while ((s = sr.ReadLine()) != null)
                {
                    String[] ligne = s.Split(';');
                    // Only the first three characters of the postal code are kept. A first field
                    // shorter than three characters, or a line with no ';', throws and ends the
                    // import before anything is inserted.
                    string codePostal = ligne[0].Substring(0, 3);
                    // Region numbers are left-padded to two digits, e.g. "5" becomes "05" and "12"
                    // stays "12".
                    string region = ligne[1].PadLeft(2, '0');
                    lstLignes.Add(new[] { codePostal, region });
                }
            }

            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand cmd = connexion.MySqlCommande;

                cmd.Parameters.Add("@codePostal", DbType.String);
                cmd.Parameters.Add("@region", DbType.String);
                cmd.CommandText = "insert into region_administrative_qc values(@codePostal,@region);";

                cmd.Connection.Open();

                // Several postal codes can share a prefix. Grouping inserts each prefix once and
                // takes the region from the first line in file order, so later lines with a
                // different region for the same prefix are ignored.
                foreach (var grp in lstLignes.GroupBy(r => r[0]))
                {
                    cmd.Parameters["@codePostal"].Value = grp.Key;
                    cmd.Parameters["@region"].Value = grp.ToList().First()[1];
                    cmd.ExecuteNonQuery();
                }

                cmd.Connection.Close();
                // Parameters are cleared because the command belongs to the Connexion object.
                cmd.Parameters.Clear();
            }

            Cursor = Cursors.Default;
            MessageBox.Show("Terminé");
        }

        private void btnCorrectionEtiquette_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the stock-location duplicate removal on a worker thread, so the button returns at
        /// once.
        /// </summary>
        private void btnSupprimerDoublonLocStck_Click(object sender, EventArgs e)
        {
            Task.Run(() => SupprimerDoublonLocalisationStock());
        }

        /// <summary>
        /// Checks a product-code/category-code CSV on the UI thread, then hands all of its lines,
        /// header included, to ChangerCategorieProduitViaFichierExcel on a worker thread.
        /// </summary>
        private void btnChangerCategorieViaFichierExcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "CSV files (*.csv)|*.csv";
            if (ofd.ShowDialog().Equals(DialogResult.Cancel))
                return;

            List<string> lines;
            try
            {
                lines = File.ReadAllLines(ofd.FileName, Encoding.UTF8).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }

            // A file with only a header line, or no lines at all, counts as empty.
            if (lines.Count <= 1)
            {
                MessageBox.Show(Langue.IsAnglais() ? "The file is empty" : "Le fichier est vide", "Attention");
                return;
            }

            var expectedHeaders = new[] { "PRODUCT CODE", "CATEGORY CODE" };
            var expectedHeaders2 = new[] { "CODE DE PRODUIT", "CODE CATÉGORIE" };
            // The header must split on commas into exactly the two English names or exactly the
            // two French names, with the same case, order and spacing. Any extra column or
            // trailing space rejects the file.
            if (!lines[0].Split(',').SequenceEqual(expectedHeaders) &&
                !lines[0].Split(',').SequenceEqual(expectedHeaders2))
            {
                MessageBox.Show(Langue.IsAnglais() ? "Invalid format" : "Format invalide", "Attention");
                return;
            }

            Task.Run(() => ChangerCategorieProduitViaFichierExcel(lines));
        }

        /// <summary>
        /// Rebuilds the lump-sum breakdown of one invoice. It reads the existing materials and
        /// installation cost and price, deletes the detail rows, and recomputes them with
        /// CalculerDetailForfaitaire, all inside one transaction.
        /// </summary>
        private void btnRecalculerFactureForfaitaire_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNumeroFacture.Text))
                return;

            using (Connexion myConnection = new Connexion(true))
            {
                myConnection.MySqlCommande.Connection.Open();
                using (MySqlTransaction transaction = myConnection.MySqlCommande.Connection.BeginTransaction())
                {
                    myConnection.MySqlCommande.Transaction = transaction;

                    // The invoice lookup runs on the transaction's command, so it sees the same
                    // connection state as the delete and recalculation below.
                    Facture facture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParNumero(myConnection.MySqlCommande, txtNumeroFacture.Text.Trim());

                    if (facture == null)
                    {
                        MessageBox.Show("Aucune facture trouvée avec ce numéro", "Attention");
                        // Returning here disposes the transaction without a commit.
                        return;
                    }
                    if (facture.Type != Facture.TypeDeFacture.forfaitaire)
                    {
                        MessageBox.Show("Cette facture n'est pas une facture forfaitaire", "Attention");
                        return;
                    }

                    Cursor = Cursors.AppStarting;

                    decimal installationCout = 0m;
                    decimal installationPrix = 0m;
                    decimal materiauxCout = 0m;
                    decimal materiauxPrix = 0m;
                    // If more than one row has the same type, the last one read sets the amounts.
                    // A type with no row passes 0 to the recalculation.
                    foreach (Forfaitaire forfaitaire in Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetLstDtlForfaitaireParFacture(myConnection.MySqlCommande, facture.IdFacture))
                    {
                        if (forfaitaire.TypeForfaitaire == Forfaitaire.Type.materiaux)
                        {
                            materiauxCout = forfaitaire.Cout;
                            materiauxPrix = forfaitaire.Prix;
                        }
                        else if (forfaitaire.TypeForfaitaire == Forfaitaire.Type.installation)
                        {
                            installationCout = forfaitaire.Cout;
                            installationPrix = forfaitaire.Prix;
                        }
                    }

                    // The old details are deleted before the recalculation, so both steps must
                    // succeed for the commit to keep the changes. Rows are removed by invoice
                    // number here, while the amounts were read by invoice id.
                    Singleton.GetInstance.GetDatabase2.GetForfaitaire.DeleteDetailForfaitaireParFacture(myConnection.MySqlCommande, facture.Numero);

                    MethodesComptabilite.CalculerDetailForfaitaire(myConnection.MySqlCommande, facture.IdTransaction, materiauxCout, materiauxPrix, installationCout, installationPrix, facture.Numero);

                    transaction.Commit();

                    Cursor = Cursors.Default;
                }
                myConnection.MySqlCommande.Connection.Close();
            }
            MessageBox.Show("Terminé");
        }

        /// <summary>
        /// Finds accounting entries of the client-transfer type within a fixed short date window
        /// that have duplicates, and lists them in doublons-ecriture.csv, one original row followed
        /// by its copies. Only the CSV is written; no entry is deleted.
        /// </summary>
        private void btnIdentifierDoublonEcriture_Click(object sender, EventArgs e)
        {
            // The header is appended on the UI thread before the worker starts, so it always comes
            // before that run's rows.
            using (StreamWriter _sw = new StreamWriter($"{AppDomain.CurrentDomain.BaseDirectory}params\\doublons-ecriture.csv", true))
            {
                _sw.WriteLine("Numéro, Date, Description, Action");
                _sw.Flush();
            }

            Task.Run(() =>
            {
                using (Connexion myConnection = new Connexion(true))
                {
                    myConnection.MySqlCommande.Connection.Open();
                    using (MySqlTransaction transaction = myConnection.MySqlCommande.Connection.BeginTransaction())
                    {
                        myConnection.MySqlCommande.Transaction = transaction;

                        List<EcritureComptable> lstEcritures = Singleton.GetInstance.GetDatabase2.GetEcritureComptable.GetLstEcritureParDate(myConnection.MySqlCommande,
                            new DateTime(2026, 1, 2), new DateTime(2026, 1, 5), EcritureComptable.Module.client, EcritureComptable.TypeEcritureComptable.transfertClient);

                        int iPos = 0;
                        // The progress maximum equals the entry count, and iPos runs from 1 to
                        // that count, so the bar ends full.
                        SetMax(lstEcritures.Count);

                        List<int> lstIdEcritures = new List<int>();

                        foreach (EcritureComptable ecriture in lstEcritures)
                        {
                            iPos++;
                            SetProgress(iPos);
                            SetQuantite(iPos + "/" + lstEcritures.Count);

                            // An entry already listed as another entry's duplicate is skipped, so
                            // each duplicate group is reported only once. Without this, copy B of
                            // A would report A again as its own duplicate.
                            if (lstIdEcritures.Contains(ecriture.IdEcritureComptable))
                                continue;

                            // GetEcritureDoublon is given the entry's date, description and id.
                            // The id is passed so that the entry does not come back as a duplicate
                            // of itself.
                            List<EcritureComptable> lstEcrituresDoublons = Singleton.GetInstance.GetDatabase2.GetEcritureComptable.GetEcritureDoublon(myConnection.MySqlCommande,
                                ecriture.Date, ecriture.Description, ecriture.IdEcritureComptable);
                            if (lstEcrituresDoublons.Count <= 0)
                                continue;
                            lstIdEcritures.AddRange(lstEcrituresDoublons.Select(s => s.IdEcritureComptable));

                            using (StreamWriter sw = new StreamWriter($"{AppDomain.CurrentDomain.BaseDirectory}params\\doublons-ecriture.csv", true))
                            {
                                // Commas and newlines are stripped from descriptions so each entry
                                // stays on one four-column CSV line. The original row leaves the
                                // Action column empty, and each copy is marked "À supprimer".
                                sw.WriteLine($"{ecriture.Numero},{ecriture.Date.ToShortDateString()},{ecriture.Description.Replace(",", "").Replace("\n", "")},");
                                lstEcrituresDoublons.ForEach(d => sw.WriteLine($"{d.Numero},{d.Date.ToShortDateString()},{d.Description.Replace(",", "").Replace("\n", "")},À supprimer"));
                                sw.Flush();
                            }
                        }

                        transaction.Commit();

                        // The message box is shown from the worker thread and gives the number of
                        // duplicate entries found, not the number of groups.
                        MessageBox.Show(lstIdEcritures.Count.ToString());
                    }
                    myConnection.MySqlCommande.Connection.Close();
                }
            });
        }

        /// <summary>
        /// Parses the CSV with CsvHelper rather than a plain Split, so quoted fields that contain
        /// commas stay whole. Every raw record, header included, is passed to UpdateSEOProduits on
        /// a worker thread.
        /// </summary>
        private void btnUpdateSEOProduits_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "CSV files (*.csv)|*.csv";
            if (ofd.ShowDialog().Equals(DialogResult.Cancel))
                return;

            List<string[]> lines = new List<string[]>();
            // The third CsvReader argument controls whether the reader leaves the StreamReader
            // open; it is not a header flag, and no header is skipped here.
            using (StreamReader sr = new StreamReader(ofd.FileName, Encoding.UTF8))
            using (CsvHelper.CsvReader csv = new CsvHelper.CsvReader(sr, System.Globalization.CultureInfo.InvariantCulture, false))
            {
                while (csv.Read())
                {
                    var ligne = csv.Parser.Record;
                    lines.Add(ligne);
                }
            }

            // A file with one record or fewer counts as empty, since the first record is the
            // header.
            if (lines.Count <= 1)
            {
                MessageBox.Show(Langue.IsAnglais() ? "The file is empty" : "Le fichier est vide", "Attention");
                return;
            }

            Task.Run(() => UpdateSEOProduits(lines));
        }

        private void btnReajusterTransactionPrioriteOriginale_Click(object sender, EventArgs e)
        {
            Task.Run(() => ReajusterTransactionPrioriteOriginale());
        }

        /// <summary>
        /// Reads every line of the chosen CSV and hands it, with no header or format check here, to
        /// MAJProduitsViaExcel on a worker thread. A read error is shown, and the job is not
        /// started.
        /// </summary>
        private void btnMAJProduitsViaExcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "CSV files (*.csv)|*.csv";
            if (ofd.ShowDialog().Equals(DialogResult.Cancel))
                return;

            List<string> lines;
            try
            {
                lines = File.ReadAllLines(ofd.FileName, Encoding.UTF8).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }

            Task.Run(() => MAJProduitsViaExcel(lines));
        }

        /// <summary>
        /// Same flow as the product update: all lines of the CSV, unchecked, go to
        /// AssocierVendeurAuClient on a worker thread.
        /// </summary>
        private void btnAssocierVendeur_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "CSV files (*.csv)|*.csv";
            if (ofd.ShowDialog().Equals(DialogResult.Cancel))
                return;

            List<string> lines;
            try
            {
                lines = File.ReadAllLines(ofd.FileName, Encoding.UTF8).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }

            Task.Run(() => AssocierVendeurAuClient(lines));
        }

        /// <summary>
        /// Disposes the designer's component container only on an explicit Dispose, not during
        /// finalization, then lets the base Form release the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
