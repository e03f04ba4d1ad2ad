/*
 * Shows a small top-most progress window that runs one long background job and then closes itself.
 * The constructor that is called stores its inputs in fields and sets typeDeMiseAJour. When the
 * form is first shown, frmMiseAJour_Shown branches on that value and starts the job with Task.Run.
 * A continuation then logs or reports any failure and marshals the cursor reset and Close back to
 * the UI thread through BeginInvoke. The database job reads the version list from
 * params\versions.surf, keeps the versions newer than the client's, and passes them to
 * UserSql.MiseAJourCompagnie; other jobs leave their results in the public fields SuccessFullSend
 * and ProduitsProsol for the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Mail;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using RENSATIX.Entites;
using Qios.DevSuite.Components.Ribbon;
using Version = RENSATIX.Entites.Version;

namespace RENSATIX
{
    public class frmMiseAJour : QRibbonForm
    {
        private string database;
        private string nom_compagnie;
        /// <summary>
        /// Client schema version in the packed integer form built in MiseAJour; MiseAJour raises it
        /// as each newer version is selected.
        /// </summary>
        private int version_client;
        /// <summary>
        /// Packed number of the last version examined in MiseAJour; SendErrorMail quotes it as the
        /// version in error.
        /// </summary>
        private int version_system;
        private string handle_marchand;
        private int idStock;
        private int idProduitMarchandStock;
        private int idClient;
        private Comptabilite.Fournisseur.CatalogueFournisseur catalogueFournisseur;

        /// <summary>
        /// One value per constructor; frmMiseAJour_Shown uses it to choose which job to run.
        /// </summary>
        public enum Type { database, synchroShopify, sendForApproval, synchroProduitPersonnaliser, recupererCatalogueProsol};
        private Type typeDeMiseAJour;
        /// <summary>
        /// Filled only by the supplier catalogue job, which replaces it with a new list before
        /// paging through the results.
        /// </summary>
        public List<CatalalogueProduitFournisseur.CatalogueProduit.Datum> ProduitsProsol;
        private QRibbonCaption qRibbonCaption1;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        /// <summary>
        /// Holds the result of EnvoyerPourApprobation. It is forced back to false when that task
        /// faults, and it stays false when the store has no merchant grouping and the form closes
        /// early.
        /// </summary>
        public bool SuccessFullSend = false;
        private System.ComponentModel.IContainer components = null;

        #region Contructeurs

        /// <summary>
        /// Update Rensatix
        /// </summary>
        public frmMiseAJour(string database, int versionClient, string nomCompagnie)
        {
            InitializeComponent();
            this.database = database;
            this.nom_compagnie = nomCompagnie;
            this.version_client = versionClient;
            this.typeDeMiseAJour = Type.database;
        }

        /// <summary>
        /// Syncro shopify + online store
        /// </summary>
        public frmMiseAJour(int idStock, bool approval = false)
        {
            InitializeComponent();
            this.idStock = idStock;

            // The optional flag selects between sending one stock item for approval and a Shopify
            // synchronisation of that item; each mode gets its own caption and progress text.
            if (approval)
            {
                this.typeDeMiseAJour = Type.sendForApproval;
                this.Text = Langue.IsAnglais() ? "Sending for approval" : "Envoie pour approbation";
                this.progressPanel1.Description = Langue.IsAnglais() ? "Sending ..." : "Envoie en cours ...";
            }
            else
            {
                this.typeDeMiseAJour = Type.synchroShopify;
                Text = "Synchronization with Shopify";
                progressPanel1.Description = "Synchronizing ...";
            }

        }

        /// <summary>
        /// Synchro produit personnaliser marchand
        /// </summary>
        public frmMiseAJour(int idProduitMarchandStock, string handleMarchand, string database_marchand, int id_client)
        {
            InitializeComponent();
            this.typeDeMiseAJour = Type.synchroProduitPersonnaliser;
            this.idProduitMarchandStock = idProduitMarchandStock;
            this.handle_marchand = handleMarchand;
            // The shared database field holds the merchant database here rather than the client
            // company database.
            this.database = database_marchand;
            this.idClient = id_client;
            Text = "Synchronization with Shopify";
            progressPanel1.Description = "Synchronizing ...";

        }

        /// <summary>
        /// Récupération du catalogue du fournisseur Prosol
        /// </summary>
        public frmMiseAJour(Comptabilite.Fournisseur.CatalogueFournisseur cf)
        {
            InitializeComponent();
            this.typeDeMiseAJour = Type.recupererCatalogueProsol;
            this.catalogueFournisseur = cf;
            if (Langue.IsAnglais())
            {
                Text = "Retrieving the supplier catalog (~15 minutes)";
                progressPanel1.Description = "Retrieving ...";
            }
            else
            {
                Text = "Récupération du catalogue fournisseur (~15 minutes)";
                progressPanel1.Description = "Récupération ...";
            }
        }

        #endregion

        #region Mise à jours

        private void MiseAJour()
        {
            // GetSystemVersions swallows read errors and returns null; in that case nothing is
            // applied, no exception is raised, and the continuation closes the form as if the
            // update succeeded.
            List<Version> listeVersions = GetSystemVersions();

            if (listeVersions == null)
            {
                return;
            }

            // Sorting ascending lets version_client ratchet upward, so each selected version is
            // strictly newer than the previous one and they reach MiseAJourCompagnie in order.
            var queryVersionsUpgrade = from v in listeVersions
                                       orderby v.Major, v.Minor, v.Build
                                       select v;

            List<Version> listeVersionsDB = new List<Version>();

            foreach (Version item in queryVersionsUpgrade)
            {
                // Packs the version into one integer: Major 2, Minor 5, Build 7 gives "2" + "5" +
                // "007" = "25007", which is 25007.
                version_system = Convert.ToInt32(
                    $"{item.Major}{item.Minor}{item.Build.ToString().PadLeft(3, '0')}");

                // Only versions strictly above the running client version are kept; advancing
                // version_client right after means a second entry with the same packed number is
                // skipped.
                if (version_client < version_system)
                {
                    listeVersionsDB.Add(item);
                    version_client = version_system;
                }
            }

            // A non-blank string signals failure; throwing here faults the task, so the
            // continuation in frmMiseAJour_Shown logs the error and mails it.
            string erreur = UserSql.MiseAJourCompagnie(database, listeVersionsDB);

            if (!string.IsNullOrWhiteSpace(erreur))
                throw new Exception(erreur);
        }

        private void SendErrorMail(Exception exception)
        {
            MailAddress fromAddress = null;
            MailAddress toAddress = null;

            // MailAddress throws FormatException for a malformed address; the method then shows
            // the reason and sends nothing.
            try
            {
                fromAddress = new MailAddress("updates@mailer.example");
                toAddress = new MailAddress("updates@mailer.example", "Update Error");
            }
            catch (FormatException ex)
            {
                if (ex.InnerException != null)
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} updates@mailer.example - {ex.Message} {ex.InnerException.Message}");
                else
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} updates@mailer.example - {ex.Message} ");
                return;
            }

            string sUpdatePath = AppDomain.CurrentDomain.BaseDirectory + "params\\";

            string sUpdateFileName = "update.log";

            Attachment data = null;

            // The log attachment is optional: if it cannot be opened, the error is shown and the
            // mail is still sent without it.
            try
            {
                data = new Attachment(string.Format("{0}\\{1}", sUpdatePath, sUpdateFileName));
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }

            MailMessage message = new MailMessage(toAddress, fromAddress);

            message.Subject = $"Update Error | {nom_compagnie}";

            // The caller passes the task's AggregateException, so the real error message and stack
            // trace are read from its InnerException.
            if (exception != null)
                message.Body = $"{DateTime.Now.ToString()}{Environment.NewLine}{exception.InnerException.Message}{Environment.NewLine}" +
                    $"{Environment.NewLine}{exception.InnerException.StackTrace}{Environment.NewLine}{Environment.NewLine}Version en erreur : {version_system}";

            if (data != null)
                message.Attachments.Add(data);

            // Plain SMTP on port 25 without SSL or credentials.
            SmtpClient smtp = new SmtpClient();
            smtp.Port = 25;
            smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
            smtp.UseDefaultCredentials = false;
            smtp.EnableSsl = false;
            smtp.Host = "smtp.bellnet.ca";

            // The message is disposed on both paths, which also releases the attachment's handle
            // on update.log.
            try
            {
                smtp.Send(message);
                message.Dispose();
            }
            catch(Exception ex)
            {
                message.Dispose();

                if (ex.InnerException != null)
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} updates@mailer.example - {ex.Message} {ex.InnerException.Message}");
                else
                    MessageBox.Show($"{(Langue.IsAnglais() ? "To :" : "À :")} updates@mailer.example - {ex.Message} ");
            }
        }

        /// <summary>
        /// Returns the highest version in params\versions.surf in the same packed form MiseAJour
        /// uses, or 0 when the file is missing, unreadable or empty.
        /// </summary>
        public static int GetLatestSystemVersion()
        {
            int versionBD = 0;
            List<Version> ListVersion = null;
            try
            {
                using (var fs = new FileStream($"{AppDomain.CurrentDomain.BaseDirectory}\\params\\versions.surf", FileMode.Open, FileAccess.Read))
                {
                    BinaryFormatter bin = new BinaryFormatter();
                    ListVersion = ((List<Version>)bin.Deserialize(fs));
                }
            }
            catch (Exception exc)
            {

            }

            if (ListVersion != null && ListVersion.Count > 0)
            {
                // Descending order on Major, then Minor, then Build puts the newest version first;
                // for example, 3.1.2 sorts ahead of 3.0.9.
                Version lastVersion = ListVersion.OrderByDescending(vs => vs.Major).ThenByDescending(vs => vs.Minor).ThenByDescending(vs => vs.Build).First();

                if (lastVersion != null)
                    versionBD = Convert.ToInt32($"{lastVersion.Major}{lastVersion.Minor}{lastVersion.Build.ToString().PadLeft(3, '0')}");
            }
            return versionBD;
        }

        /// <summary>
        /// Returns null on any read or deserialisation error, so callers must check for null before
        /// using the list.
        /// </summary>
        public static List<Version> GetSystemVersions()
        {
            List<Version> ListVersion = null;
            try
            {
                using (var fs = new FileStream($"{AppDomain.CurrentDomain.BaseDirectory}\\params\\versions.surf", FileMode.Open, FileAccess.Read))
                {
                    BinaryFormatter bin = new BinaryFormatter();
                    ListVersion = ((List<Version>)bin.Deserialize(fs));
                }
            }
            catch (Exception exc)
            {

            }

            return ListVersion;
        }
        #endregion

        //Quand on afficher la form, on va chercher la dernière mise à iour de la bd et on la compare avec la version du client
        #region Évenements
        private void frmMiseAJour_Shown(object sender, EventArgs e)
        {
            // Forces the caption and progress panel to paint before the work starts.
            Refresh();

            Cursor = Cursors.AppStarting;

            if (typeDeMiseAJour == Type.database)
            {
                // MiseAJour runs on a thread-pool thread. The ContinueWith also runs off the UI
                // thread, which is why the cursor reset and Close go through BeginInvoke.
                Task.Run(() => MiseAJour()).ContinueWith(tsk =>
                {
                    if (tsk.Status == TaskStatus.Faulted)
                    {
                        string sUpdatePath = AppDomain.CurrentDomain.BaseDirectory + "params\\";

                        string sUpdateFileName = "update.log";

                        // Each log entry is the timestamp, the inner error message and its stack
                        // trace, separated by blank lines.
                        string input = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}", DateTime.Now.ToString(), Environment.NewLine, tsk.Exception.InnerException.Message, Environment.NewLine, Environment.NewLine, tsk.Exception.InnerException.StackTrace, Environment.NewLine, Environment.NewLine);

                        System.IO.File.AppendAllText(string.Format("{0}\\{1}", sUpdatePath, sUpdateFileName), input);

                        SendErrorMail(tsk.Exception);
                    }

                    // The form closes whether or not the update failed; a failure is reported only
                    // through the log and the mail.
                    BeginInvoke(new Action(() =>
                    {
                        Cursor = Cursors.Default;
                        Close();
                    }));
                });
            }
            else if (typeDeMiseAJour == Type.synchroShopify)
            {
                // Built on the UI thread; only the synchronisation calls run in the background
                // task.
                var synchro = new ShopifySync.Synchronisation(Util.GetConnectionString(), null, null, null, Util.IdClientRensatix);

                Task.Run(() =>
                {
                    var parametre = synchro.GetParametreEnLigne();

                    // The online parameters choose between pushing inventory quantities only and a
                    // full stock synchronisation of the item idStock.
                    if (parametre.SynchroniserSeulementInventaire)
                    {
                        synchro.StartInventaireSeulement(parametre, ShopifySync.Synchronisation.Boutique.Boutique1, 0, idStock);

                        //la synchro d'une boutique2 est differente de null, est doit synchroniser le stock ou les 2 categories
                        if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 != ShopifySync.Poco.Parametre.VentesEnLigne.Categorie)
                            synchro.StartInventaireSeulement(parametre, ShopifySync.Synchronisation.Boutique.Boutique2, 0, idStock);
                    }
                    else
                    {
                        synchro.StartStock(idStock, parametre, ShopifySync.Synchronisation.Boutique.Boutique1);

                        //la synchro d'une boutique2 est differente de null, est doit synchroniser le stock ou les 2 categories
                        if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 != ShopifySync.Poco.Parametre.VentesEnLigne.Categorie)
                            synchro.StartStock(idStock, parametre, ShopifySync.Synchronisation.Boutique.Boutique2);
                    }
                }).ContinueWith(tsk =>
                {
                    BeginInvoke(new Action(() =>
                    {
                        Cursor = Cursors.Default;
                    }));

                    // Failures of online-store jobs go to params\onlinestore.log, prefixed with
                    // the timestamp and idStock, and the generic unhandled-exception dialog is
                    // then shown.
                    if (tsk.Status == TaskStatus.Faulted)
                    {
                        string sUpdatePath = AppDomain.CurrentDomain.BaseDirectory + "params\\";
                        string sUpdateFileName = "onlinestore.log";
                        string input = string.Format("{0} {1}{2}{3}{4}{5}{6}{7}{8}", DateTime.Now.ToString(), idStock, Environment.NewLine, tsk.Exception.InnerException.Message, Environment.NewLine, Environment.NewLine, tsk.Exception.InnerException.StackTrace, Environment.NewLine, Environment.NewLine);

                        System.IO.File.AppendAllText(string.Format("{0}\\{1}", sUpdatePath, sUpdateFileName), input);

                        frmMsgErreurNonGerer frmErr = new frmMsgErreurNonGerer(frmMsgErreurNonGerer.TypeDeMsg.unhandledException, "");

                        frmErr.ShowDialog();
                    }

                    // Close is posted to the UI thread after the error dialog, if any, has been
                    // dismissed.
                    BeginInvoke(new Action(() => Close()));
                });
            }
            else if (typeDeMiseAJour == Type.sendForApproval)
            {
                // R  ecupérer la connexion 
                Connexion helper = new Connexion(true);
                // The connection is opened here and stays open for the background task; only the
                // continuation, or the early exit below, closes it and disposes the helper.
                helper.MySqlCommande.Connection.Open();
                helper.MySqlCommande.CommandTimeout = 240;
                // Recuperer les parametres
                Entites.Parametre.InfoCompagnie info = new Entites.Parametre.InfoCompagnie(helper.MySqlCommande);
                //Verifier si le magasin est marchand Solvaria
                if ( info.IdMarchandRegroupement <= 0)
                {
                    // Early exit for a store with no merchant grouping: SuccessFullSend stays
                    // false and no task is started.
                    helper.MySqlCommande.Connection.Close();
                    helper.Dispose();
                    Close();
                    return;
                }

                // Générer l'envoie pour approbation pour le produit spécifié
                List<Mesure> lstMesures = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetUniteVente.GetLstUniteVente(helper.MySqlCommande);
                // The lookup lists and parameters are loaded on the UI thread over the same
                // command that the background task then reuses.
                List<UAchat> lstUAchats = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetUniteAchat.GetListeUniteAchat(helper.MySqlCommande);
                List<TypeEntite> lstDelaisLivraison = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetListeType(helper.MySqlCommande, RENSATIX.Entites.TypesEntite.delaiDeLivraison);
                List<Categories> lstCategories = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetCategorie.GetLstCategorie(helper.MySqlCommande);
                Parametre param = new Parametre(helper.MySqlCommande, null, null, true);
                // The lambda is an assignment expression, so the task result and SuccessFullSend
                // both receive the boolean returned by EnvoyerPourApprobation.
                Task.Run<bool>(() => this.SuccessFullSend = Solvaria_Regroupement.ProduitMarchand.EnvoyerPourApprobation(helper.MySqlCommande, this.idStock, lstUAchats, lstMesures, lstDelaisLivraison, lstCategories, info, param, Util.DatabaseLoggedOn, true)).ContinueWith(tsk => 
                {
                    BeginInvoke(new Action(() => {
                        Cursor = Cursors.Default;
                    }));

                    // An exception thrown during the send leaves no result, so the flag is reset
                    // to false for the caller.
                    if(tsk.Status == TaskStatus.Faulted)
                    {
                        SuccessFullSend = false;
                    }

                    // The connection is closed only after the task has finished using the shared
                    // command.
                    helper.MySqlCommande.Connection.Close();
                    helper.Dispose();
                    BeginInvoke(new Action(() =>
                    {
                        Close();
                    }));
                });
            }
            else if (typeDeMiseAJour == Type.synchroProduitPersonnaliser)
            {
                var sync = new ShopifySync.Synchronisation(Util.GetConnectionString(),Util.IdClientRensatix);
                // Pushes one merchant custom product to the online store; failures are logged and
                // reported the same way as the stock synchronisation.
                Task.Run(()=>
                {
                    var param = sync.GetParametreEnLigne();
                    sync.StartProduitPersonnaliserMarchand(idProduitMarchandStock, sync.GetParametreEnLigne(), handle_marchand, database, idClient);
                }).ContinueWith(tsk=>
                {
                    BeginInvoke(new Action(() => {
                        Cursor = Cursors.Default;
                    }));

                    if (tsk.Status == TaskStatus.Faulted)
                    {
                        string sUpdatePath = AppDomain.CurrentDomain.BaseDirectory + "params\\";
                        string sUpdateFileName = "onlinestore.log";
                        string input = string.Format("{0} {1}{2}{3}{4}{5}{6}{7}{8}", DateTime.Now.ToString(), idStock, Environment.NewLine, tsk.Exception.InnerException.Message, Environment.NewLine, Environment.NewLine, tsk.Exception.InnerException.StackTrace, Environment.NewLine, Environment.NewLine);

                        System.IO.File.AppendAllText(string.Format("{0}\\{1}", sUpdatePath, sUpdateFileName), input);

                        frmMsgErreurNonGerer frmErr = new frmMsgErreurNonGerer(frmMsgErreurNonGerer.TypeDeMsg.unhandledException, "");

                        frmErr.ShowDialog();
                    }

                    BeginInvoke(new Action(() => Close()));
                });
            }
            else if (typeDeMiseAJour == Type.recupererCatalogueProsol)
            {
                Task.Run(() => 
                {
                    // Replacing the list at the start of each run prevents results from an earlier
                    // run from being mixed in.
                    ProduitsProsol = new List<CatalalogueProduitFournisseur.CatalogueProduit.Datum>();
                    var bc = CatalalogueProduitFournisseur.CatalogueProduit.BuildHttpClient(catalogueFournisseur.CleActivation);
                    // The first request asks for up to 400 products and no page number; its meta
                    // data gives the page count for the loop below.
                    string aURL = $"{bc.BaseAddress?.ToString()}products?limit=400";
                    var aResp = bc.GetAsync(aURL).Result;
                    CatalalogueProduitFournisseur.CatalogueProduit.Rootobject listProduitJson = null;
                    // A non-success HTTP status throws its reason phrase, which faults the task
                    // and sends it to onlinestore.log.
                    if (aResp.IsSuccessStatusCode)
                        listProduitJson = aResp.Content.ReadAsAsync<CatalalogueProduitFournisseur.CatalogueProduit.Rootobject>().Result;
                    else
                        throw new Exception(aResp.ReasonPhrase);

                    ProduitsProsol.AddRange(listProduitJson.data);
                    // Page 1 was fetched above. With last_page = 3 the loop fetches pages 2 and 3;
                    // with last_page = 1 it does not run.
                    int currentPage = 2;
                    int totalPage = (int)listProduitJson.meta.last_page;
                    while(currentPage <= totalPage)
                    {
                        aURL = $"{bc.BaseAddress?.ToString()}products?limit=400&page={currentPage}";
                        aResp = bc.GetAsync(aURL).Result;
                        if (aResp.IsSuccessStatusCode)
                            listProduitJson = aResp.Content.ReadAsAsync<CatalalogueProduitFournisseur.CatalogueProduit.Rootobject>().Result;
                        else
                            throw new Exception(aResp.ReasonPhrase);

                        ProduitsProsol.AddRange(listProduitJson.data);
                        // Each page is appended in request order, so ProduitsProsol keeps the
                        // order the service returns.
                        currentPage += 1;
                    }

                    
                    
                }).ContinueWith(tsk => 
                {
                    BeginInvoke(new Action(() => {
                        Cursor = Cursors.Default;
                    }));

                    if (tsk.Status == TaskStatus.Faulted)
                    {
                        string sUpdatePath = AppDomain.CurrentDomain.BaseDirectory + "params\\";
                        string sUpdateFileName = "onlinestore.log";
                        string input = string.Format("{0} {1}{2}{3}{4}{5}{6}{7}{8}", DateTime.Now.ToString(), idStock, Environment.NewLine, tsk.Exception.InnerException.Message, Environment.NewLine, Environment.NewLine, tsk.Exception.InnerException.StackTrace, Environment.NewLine, Environment.NewLine);

                        System.IO.File.AppendAllText(string.Format("{0}\\{1}", sUpdatePath, sUpdateFileName), input);

                        frmMsgErreurNonGerer frmErr = new frmMsgErreurNonGerer(frmMsgErreurNonGerer.TypeDeMsg.unhandledException, "");

                        frmErr.ShowDialog();
                    }

                    // The form closes even after a failure; ProduitsProsol then holds only the
                    // pages fetched before the error.
                    BeginInvoke(new Action(() => Close()));
                });
            }
            // Runs right after the task is started, without waiting for it, so the progress window
            // gets focus while the work continues.
            Focus();
        }

        #endregion

        /// <summary>
        /// Releases designer components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every constructor calls this first: it builds the caption and progress panel, hides the
        /// control box so the user cannot close the window while a job runs, and wires Shown to
        /// frmMiseAJour_Shown, which starts the job.
        /// </summary>
        private void InitializeComponent()
        {
            this.qRibbonCaption1 = new QRibbonCaption();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(370, 23);
            this.qRibbonCaption1.TabIndex = 1;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Database Update";
            // 
            // progressPanel1
            // 
            this.progressPanel1.AnimationSpeed = 3F;
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.progressPanel1.Description = "Updating ...";
            this.progressPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressPanel1.Location = new System.Drawing.Point(0, 23);
            this.progressPanel1.LookAndFeel.SkinName = "Office 2013";
            this.progressPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(370, 110);
            this.progressPanel1.TabIndex = 2;
            this.progressPanel1.Text = "progressPanel1";
            // 
            // frmMiseAJour
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 133);
            this.ControlBox = false;
            this.Controls.Add(this.progressPanel1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmMiseAJour";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Database Update";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.frmMiseAJour_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
