/*
 * Event handlers of the import form that start one-off migration, repair and cleanup scripts. Most
 * handlers start a worker method either on a new Thread kept in the shared newThread field or
 * through Task.Run, so the form stays responsive. Some handlers do their work directly on the UI
 * thread: importing one client deposit, loading the chart of accounts, checking bill-to clients
 * and truncating tables. Two handlers collect errors in a list and write it to erreur.log once
 * their task ends. The CSV handlers check the header row before passing every line, header
 * included, to their worker.
 */
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using CsvHelper;
using Google.Cloud.Storage.V1;
using Ionic.Zip;
using Microsoft.VisualBasic;
using MySqlConnector;
using Newtonsoft.Json;
using RENSATIX.CRM;
using RENSATIX.Comptabilite;
using RENSATIX.Comptabilite.NouvelleCompagnie;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;


using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        private void btnAjouterTotauxFactureFournisseur_Click(object sender, EventArgs e)
        {
            // The worker fills this list through its ref parameter. The continuation runs once the
            // task ends, whether it finished normally or threw. BeginInvoke moves the log writing
            // onto the UI thread. The relative path resolves against the current working
            // directory, and each run overwrites the file.
            var erreur = new List<string>();
            Task.Run(() => AjouterTotauxFactureFournisseur(ref erreur)).ContinueWith(tsk => BeginInvoke(new Action(() => {
                using (var sw = new StreamWriter(@".\erreur.log"))
                {
                    erreur.ForEach(l => sw.WriteLine(l));
                    sw.Flush();
                }
            })));
        }

        /// <summary>
        /// Asks for an XML file and passes its path to MigrerPmtObnovo on a background thread.
        /// </summary>
        private void btnMigrerPmtObnovo_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "*.Xml (Xml Files) | *.xml";

            // Cancelling the dialog stops here, before any thread is created.
            if (dlg.ShowDialog().Equals(DialogResult.Cancel)) return;

            // newThread is shared by every handler that starts a thread, so a later click replaces
            // this reference without stopping a thread that is still running.
            newThread = new Thread(() => MigrerPmtObnovo(dlg.FileName));
            newThread.Start();
        }

        /// <summary>
        /// Same error-log pattern as the supplier-invoice totals handler, but this one starts
        /// MigrerFacturesClientTotauxManquant.
        /// </summary>
        private void btnMigrerFacturesClientTotauxManquant_Click(object sender, EventArgs e)
        {
            var erreur = new List<string>();
            Task.Run(() => MigrerFacturesClientTotauxManquant(ref erreur)).ContinueWith(tsk => BeginInvoke(new Action(() => {
                using (var sw = new StreamWriter(@".\erreur.log"))
                {
                    erreur.ForEach(l => sw.WriteLine(l));
                    sw.Flush();
                }
            })));
        }

        private void btnCorrigerFacturesRelieAPlusDuneInsClient_Click(object sender, EventArgs e)
        {
            newThread = new Thread(() => CorrigerFacturesRelieAPlusDuneInsClient());
            newThread.Start();
        }

        private void btnCorrigerFactureAZeroAucuneInsClient_Click(object sender, EventArgs e)
        {
            newThread = new Thread(() => CorrigerFactureAZeroAucuneInsClient());
            newThread.Start();
        }

        private void btnMigerChampReferenceFactFourn_Click(object sender, EventArgs e)
        {
            newThread = new Thread(() => MigrerChampReferenceFactFourn());
            newThread.Start();
        }

        private void btnUTF8_Click(object sender, EventArgs e)
        {
            newThread = new Thread(() => TableToUTF8());
            newThread.Start();
        }

        private void btnImporterUneInscriptionClient_Click(object sender, EventArgs e)
        {
            // Runs synchronously on the UI thread, unlike the neighbouring handlers.
            ImporterUneInscriptionClient();
        }

        private void btnTruncateFirstPart_Click(object sender, EventArgs e)
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                // One command holds several TRUNCATE statements and sends them as a single batch.
                // They empty the GL accounts, fiscal years and periods, suppliers and their
                // sub-tables, tax and tax group tables, payment modes, payables, receivables and
                // payment terms. MySQL TRUNCATE also resets AUTO_INCREMENT counters, and the
                // statements run as soon as the button is clicked.
                cmd.CommandText = @"truncate table comptes_gl;truncate table exercice;truncate table exercice_periode;truncate table fournisseur_s;truncate table fournisseur_s_contact;truncate table fournisseur_s_exemption;truncate table fournisseur_s_note;truncate table fournisseur_s_telephone;truncate table groupetaxes;truncate table groupetaxes_detail;truncate table modalitepaiement;truncate table mode_paiement_s;truncate table modepaiement;truncate table payable;truncate table payable_mode_paiement;truncate table recevable;truncate table recevable_exemption;truncate table recevable_mode_paiement;truncate table taxe; truncate table taxe_s; truncate table taxe_s_groupe; truncate table taxe_s_groupe_detail;truncate table terme_paiement;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }

            MessageBox.Show("Truncate done");
        }

        private void btnImporterDepotClient_Click(object sender, EventArgs e)
        {
            // InputBox returns an empty string when cancelled, so cancelling and entering only
            // blanks both stop here.
            var str_numero = Interaction.InputBox("Veuillez saisir le numéro du dépôt", "", "");
            if (string.IsNullOrWhiteSpace(str_numero)) return;

            // Every step below runs on the UI thread; the AppStarting cursor only signals that
            // work is in progress.
            this.Cursor = Cursors.AppStarting;

            // Clients, periods, receivables and payment modes are loaded in full so the deposit
            // can be matched in memory with Find.
            var lst_client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstClient();
            var lst_periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriode();
            var lst_recevable = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables();
            var lst_mp = Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(false);

            var param = new Parametre();
            var param_compta = new Entites.Parametre.Comptabilite();

            Data.acombax.DevKey = "YOUR_ACOMBA_DEVKEY";
            // Logs in to the accounting system reached through Data.acombax, using the company
            // stored in Parametre.
            Data.acombax.Login("supervisor", "YOUR_ACOMBA_PASSWORD", param.SocieteAcomba);

            // Asks for the receipt whose Number equals the text entered, together with the
            // customer, lines, receivable setup and payment mode that the matching below reads.
            var qp = new QueryParameters<ARReceipt>();
            qp.AddInclude(q => q.Customer);
            qp.AddInclude(q => q.TransactionLines);
            qp.AddInclude(q => q.ARAccountingSetup);
            qp.AddInclude(q => q.PaymentMode);
            qp.AddWhere(q => q.Number == str_numero);

            ARReceipt depot = null;
            try
            {
                // First throws when no receipt matches. The catch puts the cursor back and shows
                // the message.
                depot = Data.acombax.Read(qp).First();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
                return;
            }

            // Matching rules: client by customer number; period whose range holds the deposit
            // date, both ends included and times ignored; receivable by setup number; payment mode
            // whose name matches Name_0 or Name_1, ignoring case.
            var client = lst_client.Find(c => c.Numero == depot.Customer.Number);
            var periode = lst_periode.Find(p => depot.Date.Date >= p.Debut.Date && depot.Date.Date <= p.Fin.Date);
            var recevable = lst_recevable.Find(r => r.Numero == depot.ARAccountingSetup.Number);
            var modepmt = lst_mp.Find(m => m.Nom.ToUpper() == depot.PaymentMode.Name_0.ToUpper() || m.Nom.ToUpper() == depot.PaymentMode.Name_1.ToUpper());

            // When no period covers the deposit date, the period id stays 0 instead of stopping
            // the import.
            var idperiode = 0;
            if (periode != null) idperiode = periode.IdPeriode;

            // A missing payment mode is the only match that stops the import with a message.
            if (modepmt == null)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Mode de paiement introuvable");
                return;
            }


            // Gets the next transaction number and increments it, so each run uses up one number.
            // The transaction is a sales-order type for the active branch and current user, dated
            // on the deposit.
            var trans = new RENSATIX.Entites.Transaction(0, RENSATIX.Entites.Parametre.GetProchainTransactionEtIncrementer(), RENSATIX.Entites.Singleton.GetInstance.SuccursaleActive.numero, Auth.Usager.Id, client.IdClient, RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente, depot.Date);
            trans.ExpedieA1 = "DÉPÔT CLIENT";
            trans.ExpedieA2 = "PROVIENT DE LA MIGRATION";
            trans.IdRecevable = recevable.IdRecevable;
            trans.IdTaxeGroupe = recevable.IdGroupeTaxeDefaut;
            // Must be inserted before the payment, which needs trans.IdTransaction.
            trans.Insert();


            // The payment carries only the unused remainder of the deposit, Amount - UsedAmount; a
            // 500 deposit with 200 used gives 300. The type is depot and it is filed in the
            // matched period, or 0 when none matched.
            var pmt = new RENSATIX.Entites.Transaction.Paiement(0, 0, client.IdClient, recevable.IdRecevable, trans.IdTransaction, null, modepmt.IdModePaiement, Auth.IdSuccursale, false,
                                                                depot.Date, depot.Amount - depot.UsedAmount, null, 0, null, 0, Auth.Usager.Id, RENSATIX.Entites.Transaction.Paiement.Type.depot, idperiode,
                                                                "", null, depot.HasGLImpact, depot.IsCommitedToGL, 0);

            // Inserting assigns IdPaiement, which the detail row below refers to.
            pmt.Insert();

            // The detail row ties the payment to the new transaction for the same remainder and
            // keeps the deposit number as its reference.
            var pmtd = new RENSATIX.Entites.Transaction.Paiement.Detail(0, pmt.IdPaiement, trans.IdTransaction, null, null, depot.Amount - depot.UsedAmount, null, depot.Number);
            pmtd.Insert();

            // The GL account comes from the setup row for this payment mode and receivable pair.
            // The accounting entry for the client payment is then generated against that account.
            var mpr = Singleton.GetInstance.GetDatabase.GetRecevable.GetModePaiementParIdMPEtIdRec(pmt.IdModePaiement, pmt.IdRecevable);
            var cptgl = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(mpr.IdCompteGL);

            MethodesComptabilite.GenererInscriptionPaiementClient(pmt, param_compta, cptgl, null);

            this.Cursor = Cursors.Default;

            MessageBox.Show("Enregistré");
        }

        private void btnImporterContactClientEtatDeCompte_Click(object sender, EventArgs e)
        {
            newThread = new Thread(() => MigrerContactClientEtatDeCompte());
            newThread.Start();
        }

        private void btnMigrerSeulementDepot_Click(object sender, EventArgs e)
        {
            newThread = new Thread(() => MigrerSeulementDepot());
            newThread.Start();
        }

        private void btnFouillerProduitSolvaria_Click(object sender, EventArgs e)
        {
            // A folder and a product code are both required; cancelling either prompt stops the
            // search before a thread starts.
            FolderBrowserDialog browser = new FolderBrowserDialog();

            if (browser.ShowDialog().Equals(DialogResult.Cancel)) return;

            var res = Interaction.InputBox("Veuillez entrer le code de produit à trouver", "", "");
            if (string.IsNullOrEmpty(res)) return;

            newThread = new Thread(() => FouillerProduitSolvaria(browser.SelectedPath, res));
            newThread.Start();
        }

        private void btnEnleverDoublonSolvaria_Click(object sender, EventArgs e)
        {
            newThread = new Thread(() => EnleverDoublonSolvaria());
            newThread.Start();
        }

        private void btnScriptCRM_Click(object sender, EventArgs e)
        {
            // Opens modally, blocking this form until it closes.
            var form = new frmScript();
            form.ShowDialog();
        }

        private void btnMigrerStockBoutiqueEnLigne_Click(object sender, EventArgs e)
        {
            newThread = new Thread(() => MigrerStockBoutiqueEnLigne());
            newThread.Start();
        }

        private void btnImporterContactClientDallenia_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Excel Files | *.xlsx";

            if (dlg.ShowDialog().Equals(DialogResult.Cancel)) return;

            newThread = new Thread(() => ImporterContactClientDallenia(dlg.FileName));
            newThread.Start();
        }

        private void btnScriptSolvaria_Click(object sender, EventArgs e)
        {
            var frm = new frmScriptSolvariaNumero();
            frm.ShowDialog();
        }

        private void btnScriptDesktopLite_Click(object sender, EventArgs e)
        {
            var frm = new frmScriptCloud();
            // Shown without blocking, as a child window of this form's MDI parent.
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }

        /// <summary>
        /// Loads the chart of accounts from Scripts/grandlivre_fr.json under the application
        /// folder, sorted by numero, and inserts one comptes_gl row per entry on the UI thread.
        /// </summary>
        private void qitmImporterCharteGLModele_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;

            var param_compta = new Parametre.Comptabilite();
            var charte_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts", "grandlivre_fr.json");
            var charte_list = new List<RENSATIX.Comptabilite.NouvelleCompagnie.frmGrandLivre.GrandLivreJson>();

            using (StreamReader r = new StreamReader(charte_path))
            {
                string json = r.ReadToEnd();
                charte_list = JsonConvert.DeserializeObject<List<RENSATIX.Comptabilite.NouvelleCompagnie.frmGrandLivre.GrandLivreJson>>(json).OrderBy(d => d.numero).ToList();
            }

            foreach (var ligne in charte_list)
            {
                // Each account gets its own connection, opened and closed around a single insert.
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@id", DbType.Int32).Value = ligne.idcomptes_gl;
                    cmd.Parameters.Add("@num", DbType.String).Value = ligne.numero;
                    cmd.Parameters.Add("@descrip", DbType.String).Value = ligne.description;
                    cmd.Parameters.Add("@cat", DbType.Int16).Value = ligne.categorie;
                    // Every account is inserted active, in the default currency, with deposit
                    // number 1. The boolean flags are stored as 0/1.
                    cmd.Parameters.Add("@actif", DbType.Int16).Value = 1;
                    cmd.Parameters.Add("@idDev", DbType.Int32).Value = param_compta.IdDeviseDefaut;
                    cmd.Parameters.Add("@cmpBancaire", DbType.Int16).Value = Convert.ToInt16(ligne.compte_bancaire);
                    cmd.Parameters.Add("@noCheque", DbType.Int32).Value = ligne.no_cheque;
                    cmd.Parameters.Add("@noDepot", DbType.Int32).Value = 1;
                    cmd.Parameters.Add("@defautDD", DbType.Int16).Value = Convert.ToInt16(ligne.defaut_depot_direct);
                    cmd.Parameters.Add("@idIns", DbType.Int32).Value = ligne.idinstitution_financiere;
                    cmd.Parameters.Add("@idCentrale", DbType.Int32).Value = ligne.idcentrale_traitement;
                    cmd.Parameters.Add("@noOrganisme", DbType.String).Value = ligne.numero_organisme_emetteur;
                    cmd.Parameters.Add("@noSuccursale", DbType.String).Value = ligne.numero_succursale;
                    cmd.Parameters.Add("@noCompte", DbType.String).Value = ligne.numero_compte;
                    cmd.Parameters.Add("@urlTraitement", DbType.String).Value = ligne.url_traitement_en_ligne;
                    cmd.Parameters.Add("@username", DbType.String).Value = ligne.username;
                    cmd.Parameters.Add("@numFichierDDFourn", DbType.Int32).Value = ligne.numero_fichier_dd_fournisseur;
                    // The insert lists no columns, so the values must follow the exact column
                    // order of comptes_gl. The id comes from the file, not from auto-increment.
                    cmd.CommandText = @"insert into comptes_gl values(@id, @num, @descrip, @cat, @actif, @idDev, @cmpBancaire, @noCheque, @noDepot, @defautDD, @idIns, @idCentrale, " +
                        "@noOrganisme, @noSuccursale, @noCompte, @urlTraitement, @username, @numFichierDDFourn);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            this.Cursor = Cursors.Default;
        }

        private void btnRelierPaiementsAuxFactures_Click(object sender, EventArgs e)
        {
            newThread = new Thread(() => RelierPaiementsAuxFactures());
            newThread.Start();
        }

        private void btnEpurerAC_Click(object sender, EventArgs e)
        {
            // The CSV must hold one column of customer numbers for EpurerAC.
            var dlg = new OpenFileDialog() { Filter = "CSV files (*.csv)|*.csv" };

            if (dlg.ShowDialog().Equals(DialogResult.Cancel)) return;

            List<string> lines;
            try
            {
                lines = File.ReadAllLines(dlg.FileName, Encoding.UTF8).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }

            // A count of 0 or 1 means there is no data row beyond the header, so the file is
            // reported as empty.
            if (lines.Count <= 1)
            {
                var msg = "";
                if (Langue.IsAnglais()) msg = "The file is empty"; else msg = "Le fichier est vide";
                MessageBox.Show(msg, "Attention");
                return;
            }

            var header_eng = new string[] { "CUSTOMER NUMBER" };
            var header_fr = new string[] { "NUMERO CLIENT" };

            // The header must match exactly after splitting on commas. For example, "NUMERO
            // CLIENT,SOLDE" splits into two fields and is rejected here.
            if (!lines.First().Split(',').SequenceEqual(header_eng) && !lines.First().Split(',').SequenceEqual(header_fr))
            {
                var msg = "";
                if (Langue.IsAnglais()) msg = "Invalid format"; else msg = "Format invalide";
                MessageBox.Show(msg, "Attention");
                return;
            }

            // The full list, header row included, is passed to EpurerAC on a pool thread without
            // waiting for it.
            Task.Run(() => EpurerAC(lines));
        }

        private void btnAjusterAC_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog() { Filter = "CSV files (*.csv)|*.csv" };

            if (dlg.ShowDialog().Equals(DialogResult.Cancel)) return;

            List<string> lines;
            try
            {
                lines = File.ReadAllLines(dlg.FileName, Encoding.UTF8).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
                return;
            }

            if (lines.Count <= 1)
            {
                var msg = "";
                if (Langue.IsAnglais()) msg = "The file is empty"; else msg = "Le fichier est vide";
                MessageBox.Show(msg, "Attention");
                return;
            }

            // Same checks as EpurerAC, but the header must hold two columns, customer number then
            // balance, in English or French.
            var header_eng = new string[] { "CUSTOMER NUMBER", "BALANCE" };
            var header_fr = new string[] { "NUMERO CLIENT", "SOLDE" };

            if (!lines.First().Split(',').SequenceEqual(header_eng) && !lines.First().Split(',').SequenceEqual(header_fr))
            {
                var msg = "";
                if (Langue.IsAnglais()) msg = "Invalid format"; else msg = "Format invalide";
                MessageBox.Show(msg, "Attention");
                return;
            }

            Task.Run(() => AjusterAC(lines));
        }

        private void btnRechercherFichierProjetsActif_Click(object sender, EventArgs e)
        {
            // These picker handlers each pass their own textbox and file extension to
            // SelectionnerFichier.
            SelectionnerFichier(txtFichierProjetsActif, "csv");
        }

        private void btnFichierTransactionCoutant_Click(object sender, EventArgs e)
        {
            SelectionnerFichier(txtFichierTransactionsCoutant, "csv");
        }

        private void btnFichierTransactionsVendant_Click(object sender, EventArgs e)
        {
            SelectionnerFichier(txtFichierTransactionsVendant, "csv");
        }

        private void btnFichierTECProjet_Click(object sender, EventArgs e)
        {
            SelectionnerFichier(txtFichierTECProjet, "csv");
        }

        private void btnFichierListeProduits_Click(object sender, EventArgs e)
        {
            SelectionnerFichier(txtFichierListeProduits, "txt");
        }

        /// <summary>
        /// Only the active-projects, TEC-project and product-list paths are checked. The cost and
        /// selling transaction files are not checked before the migration starts.
        /// </summary>
        private void btnDemarrerMigrationJALRINEX_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFichierProjetsActif.Text) || !File.Exists(txtFichierProjetsActif.Text))
            {
                MessageBox.Show("Fichier des projets actif introuvable", "Erreur");
                return;
            }

            if (string.IsNullOrWhiteSpace(txtFichierTECProjet.Text) || !File.Exists(txtFichierTECProjet.Text))
            {
                MessageBox.Show("Fichier TEC Projet introuvable", "Erreur");
                return;
            }

            if (string.IsNullOrWhiteSpace(txtFichierListeProduits.Text) || !File.Exists(txtFichierListeProduits.Text))
            {
                MessageBox.Show("Fichier Liste des produits introuvable", "Erreur");
                return;
            }

            Task.Run(() => MigrerCommandeEnCoursJALRINEX());
        }

        private void btnImporterListeProduits_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFichierListeProduits.Text) || !File.Exists(txtFichierListeProduits.Text))
            {
                MessageBox.Show("Fichier Liste des produits introuvable", "Erreur");
                return;
            }

            // Starts ImporterListeDeProduits on a pool thread once the product-list path points to
            // a file that exists.
            Task.Run(() => ImporterListeDeProduits());
        }

        /// <summary>
        /// Writes a semicolon-separated report of clients whose bill-to client in the accounting
        /// system differs from the local IdFacturerA.
        /// </summary>
        private void btnVerifierModifFacturerA_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;

            var param = new Parametre();
            Data.acombax.DevKey = "YOUR_ACOMBA_DEVKEY";
            Data.acombax.Login("supervisor", "YOUR_ACOMBA_PASSWORD", param.SocieteAcomba);

            var qp = new QueryParameters<Customer>();
            qp.AddInclude(x => x.BillToCustomer);
            // Reads every customer with its bill-to customer in one query.
            var acomba_lstclient = Data.acombax.Read(qp).ToList();

            var lst_client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstClient();

            var txt_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "params", "clients-jalrinex.csv");
            // Overwrites params/clients-jalrinex.csv on each run. StreamWriter with Encoding.UTF8
            // writes a byte-order mark first.
            using (StreamWriter str_w = new StreamWriter(txt_path, false, Encoding.UTF8))
            {
                str_w.WriteLine("numero;client;actif;num facturer a;client facturer a;actif");

                foreach (var client_acomba in acomba_lstclient)
                {
                    // Skipped rows: customers without a bill-to, customers or bill-to clients that
                    // are not found locally, and links that already match.
                    if (client_acomba.BillToCustomer == null) continue;

                    var client = lst_client.Find(c => c.Numero == client_acomba.Number);
                    var client_facturer_a = lst_client.Find(c => c.Numero == client_acomba.BillToCustomer.Number);
                    if (client == null || client_facturer_a == null) continue;

                    // Example: customer 100 is billed to 200 in the accounting system; locally, a
                    // null IdFacturerA or one pointing to another client gets a row, while one
                    // equal to client 200's IdClient is skipped.
                    if (client.IdFacturerA.HasValue && client.IdFacturerA.Value == client_facturer_a.IdClient) continue;

                    str_w.WriteLine(client.Numero + ";" + client.Nom + ";" + client.Actif.ToString() + ";" + client_facturer_a.Numero + ";" + client_facturer_a.Nom + ";" + client_facturer_a.Actif.ToString());
                }

                str_w.Flush();
            }

            this.Cursor = Cursors.Default;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-managed components. It is disposed only on an explicit
            // Dispose, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
