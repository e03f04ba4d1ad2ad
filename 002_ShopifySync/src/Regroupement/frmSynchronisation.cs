/*
 * Runs, from a Windows form, the push of merchant products from a MySQL database to an online
 * store through a Synchronisation object, for every product or only new ones, optionally limited
 * to the checked categories. The constructor reads the launch arguments, builds the
 * Synchronisation around the progress controls, then loads the categories and the product counts.
 * Each start path disables the inputs and starts two tasks: a spinner loop and the synchronisation
 * itself, whose continuation in HandleTask reports success or failure and turns the inputs back
 * on. The flag termine, guarded by the token lock, is shared by the spinner, that continuation and
 * the closing handler. A cache file in the temp directory, read through a type-limiting binder,
 * lets a failed run be resumed.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MySqlConnector;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;
using System.Windows.Forms;
using ShopifySync.Poco;
using System.Net.Mail;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.Net.Http;
using System.Linq;
using System.Reflection;

namespace ShopifySync.Regroupement
{
    public partial class frmSynchronisation : QRibbonForm
    {
        /// <summary>
        /// Categories sorted by the description in the current language; bound to the checklist and
        /// used again to turn cached category ids into names when asking whether to resume.
        /// </summary>
        private List<CategorieRensatix> categories;
        /// <summary>
        /// Built once in the constructor with the list view, progress bar and entity label, so the
        /// synchronisation can report progress on those controls.
        /// </summary>
        private Synchronisation synchro;
        /// <summary>
        /// Inner exception of the last failed run; HandleTask sets it and the error email puts its
        /// message and stack trace in the body.
        /// </summary>
        private Exception exception;

        /// <summary>
        /// Every count query and the company-name lookup open their own connection with this
        /// string.
        /// </summary>
        private string surf_connectionstring;
        private int idClientRensatix;
        /// <summary>
        /// True while no synchronisation runs. The spinner loop, the task continuation and the
        /// closing handler read or write it under the token lock.
        /// </summary>
        private bool termine;
        private bool isAnglais;
        /// <summary>
        /// Lock object guarding termine between the UI thread and the background tasks.
        /// </summary>
        private readonly object token;

        /// <summary>
        /// Positional launch arguments select the database, the language and the client id.
        /// </summary>
        public frmSynchronisation(string[] args)
        {
            InitializeComponent();

            // Arguments are positional. When the first one is "2", the next three are the
            // connection string, a 0/1 English flag, and the client id. Any other launch leaves
            // idClientRensatix at 0 and uses the "---" connection string.
            if (args.Length > 0 && args[0] == "2")
            {
                // When the first argument is "2", indexes 1 to 3 are read, so such a launch needs
                // at least four arguments.
                this.surf_connectionstring = args[1];
                // The flag arrives as a number and goes through Int16 before bool, so "0" gives
                // French and any other integer gives English; text that is not a number throws
                // here.
                this.isAnglais = Convert.ToBoolean(Convert.ToInt16(args[2]));
                this.idClientRensatix = Convert.ToInt32(args[3]);
            }
            else
            {
                this.surf_connectionstring = "---";
                this.isAnglais = false;
            }

            // Starts idle, so the window can close before any run has begun.
            this.termine = true;
            this.token = new object();

            // Needs the controls built by InitializeComponent, so it must come after that call.
            this.synchro = new Synchronisation(this.surf_connectionstring, this.listView1, this.progressBar1, this.lblEntiteEnCours, this.idClientRensatix);

            ChargerTraduction();
            Chargement();
        }
        /// <summary>
        /// Replaces the designer's French texts with English ones when the English flag is set;
        /// otherwise the designer texts stay.
        /// </summary>
        private void ChargerTraduction()
        {
            if (this.isAnglais)
            {
                this.Text = "Synchronization of merchant products online";
                label1.Text = "Synchronization options";
                label4.Text = "Number of categories included in the sync";
                label5.Text = "Number of products included in the sync";
                label6.Text = "Synchronization can easily take over 2 hours for a store of 1000 or more products. We invite you to start your sync at the end of the day or in the evening in order to take advantage of less busy bandwidth. Note, however, that there is no problem working in Rensatix in parallel with a synchronization in progress. You can also use the options available to you to more precisely target the categories and / or products to synchronize and thus benefit from a faster synchronization.";
                btnSynchroProduits.Text = "Synchronize all products";
                label3.Text = "Synchronize only these categories and their products";
                // The list view holds exactly two designer items, categories at index 0 and
                // products at index 1.
                listView1.Items[0].Text = "Product Categories";
                listView1.Items[1].Text = "Products";
                lblErreur.Text = "Unfortunately an error has occurred ...\n\nPlease contact Rensatix Support to resolve this issue.\n\nSupport: support@rensatix.com";
                lblEnvoyerErreur.Text = "Send an email to support with the error attached";
                lblCourrielEnvoye.Text = "Email sent";
                lblNousVousReviendrons.Text = "We will get back to you as soon as possible";
                btnSynchroNouveauProduit.Text = "Synchronize new products only";
                label8.Text = "Number of new products (to synchronize)";
                lblReprendreSynchro.Text = "Resume synchronization where it failed";
            }
        }
        /// <summary>
        /// Fills the category checklist and the three counters shown before any run.
        /// </summary>
        private void Chargement()
        {
            // Called with an empty id list; whatever it returns is the full set offered in the
            // checklist and counted in lblNbreCategorie.
            this.categories = this.synchro.GetLstCategorieRensatix(new List<int>());
            this.categories = this.categories.OrderBy(c => (isAnglais) ? c.DescriptionAn : c.DescriptionFr).ToList();
            // DataSource is set before ValueMember and DisplayMember, and DisplayMember follows
            // the language used for sorting, so the shown order matches the sort.
            chkBoxCategories.DataSource = this.categories;
            chkBoxCategories.ValueMember = "CategorieID";
            chkBoxCategories.DisplayMember = (isAnglais) ? "DescriptionAn" : "DescriptionFr";

            lblNbreCategorie.Text = this.categories.Count.ToString();
            // An id of 0 skips the category filter in both count queries, giving whole-catalogue
            // figures.
            lblNbreProduit.Text = this.GetNbreProduit(0).ToString();
            lblNbreNouveauProduits.Text = this.GetNbreNouveauProduits(0).ToString();
        }
        /// <summary>
        /// Background loop that animates the status label once a second until termine becomes true.
        /// </summary>
        private void Spinner_EnCours()
        {
            var spinner = ".";
            var encours = (isAnglais) ? "In progress" : "En cours";

            while (true)
            {
                // The dots run ".", "..", "...", then "...." is reset to "." before it is shown,
                // so the label cycles through one, two and three dots.
                if (spinner == "....")
                {
                    spinner = ".";
                }

                // BeginInvoke posts the update to the UI thread without blocking this worker
                // thread.
                this.lblEnCours.BeginInvoke(new Action(() =>
                {
                    lblEnCours.Text = string.Format("{0} {1}", encours, spinner);
                    this.lblEnCours.Refresh();
                }));
                System.Threading.Thread.Sleep(1000);

                // The flag is checked only after the sleep, so the loop ends up to about one
                // second after the run finishes.
                lock (token)
                {
                    if (termine == true)
                    {
                        break;
                    }
                }
                spinner += ".";
            }
        }
        /// <summary>
        /// Attaches one continuation that runs when the synchronisation task ends, whatever its
        /// status, and updates the form from that thread-pool thread through Invoke and
        /// BeginInvoke.
        /// </summary>
        private void HandleTask(Task task)
        {
            task.ContinueWith((tsk) =>
            {
                //si la tache est terminé
                lock (token)
                {
                    // Set first, so the spinner stops and the window may close even if a later
                    // step in this continuation throws.
                    this.termine = true;
                }

                // Only Faulted takes the error branch; any other final status is shown as success.
                if (task.Status == TaskStatus.Faulted)
                {
                    var entite = string.Empty;
                    // Invoke, unlike BeginInvoke, waits for the UI thread, so entite holds the
                    // current entity label text before the log line is written.
                    this.lblEntiteEnCours.Invoke(new Action(() => { entite = this.lblEntiteEnCours.Text; }));
                    this.label2.BeginInvoke(new Action(() => { label2.Visible = true; }));
                    this.lblEnCours.BeginInvoke(new Action(() =>
                        {
                            lblEnCours.Text = (isAnglais) ? "Error ..." : "Erreur ...";
                            lblEnCours.ForeColor = SystemColors.ButtonFace;
                            lblEnCours.BackColor = Color.Firebrick;
                        }));

                    this.lblErreur.BeginInvoke(new Action(() => { lblErreur.Visible = true; }));
                    this.lblEnvoyerErreur.BeginInvoke(new Action(() => { lblEnvoyerErreur.Visible = true; }));
                    this.pnlErreur.BeginInvoke(new Action(() => { pnlErreur.BackColor = Color.Firebrick; }));

                    //enregistrer l'erreur dans le fichier log
                    string path = AppDomain.CurrentDomain.BaseDirectory + "params\\";
                    string nomfile = "onlinestore.log";
                    // Appends a timestamp, the entity being processed, the inner exception's
                    // message and its stack trace, separated by blank lines, to the log file under
                    // the application's params folder; the error email attaches this same file.
                    File.AppendAllText($"{path}\\{nomfile}", string.Format("{0} {1}{2}{3}{4}{5}{6}{7}{8}",
                        DateTime.Now.ToString(), entite, Environment.NewLine, task.Exception.InnerException.Message, Environment.NewLine,
                        Environment.NewLine, task.Exception.InnerException.StackTrace, Environment.NewLine, Environment.NewLine));

                    //on ajoute cette exeption à notre variable
                    this.exception = task.Exception.InnerException;

                    // The synchronisation may have left a cache file during the failed run; if one
                    // can be read, the resume link is offered.
                    if (this.GetCache() != null)
                    {
                        this.lblReprendreSynchro.BeginInvoke((MethodInvoker)(() => { lblReprendreSynchro.Visible = true; }));
                    }
                }
                else
                {
                    this.lblEnCours.BeginInvoke(new Action(() => 
                    { 
                        lblEnCours.Text = (isAnglais) ? "Successfully completed !" : "Terminé avec succès !";
                        lblEnCours.ForeColor = Color.White;
                        lblEnCours.BackColor = Color.LimeGreen;
                    }));
                    this.pnlErreur.BeginInvoke(new Action(() => { pnlErreur.BackColor = Color.LimeGreen; }));
                    // A successful run deletes the resume cache; File.Delete does not throw when
                    // the file is already gone.
                    File.Delete(Path.GetTempPath() + Cache.CACHE_FILE_NAME);
                    this.lblReprendreSynchro.BeginInvoke((MethodInvoker)(() => { lblReprendreSynchro.Visible = false; }));
                }

                //réactiver les controls
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    this.btnSynchroProduits.Enabled = true;
                    this.btnSynchroNouveauProduit.Enabled = true;
                    this.chkBoxCategories.Enabled = true;
                }));
            });
        }
        /// <summary>
        /// Prepares the form for a run on the UI thread: resets colours and the list-view icons,
        /// disables the inputs and shows the progress controls.
        /// </summary>
        private void FormaterControlPourLaDebutSynchro()
        {
            //formater le form afin que (l'utilisateur ne puisse plus appuyer sur le bouton)
            this.termine = false;

            //changement au niveau des labels
            this.pnlErreur.BackColor = SystemColors.Window;
            this.lblEnCours.BackColor = SystemColors.Window;
            this.lblEnCours.ForeColor = Color.SteelBlue;

            //changer l'icon des items dans le list view
            this.listView1.Items[0].ImageIndex = 0;
            this.listView1.Items[1].ImageIndex = 0;

            //changement au niveau des boutons
            this.btnSynchroProduits.Enabled = false;
            this.btnSynchroNouveauProduit.Enabled = false;
            // Disabled inputs prevent a second run while one is going; HandleTask turns them back
            // on.
            this.chkBoxCategories.Enabled = false;

            //label du bas gauche "en cours"
            this.label2.Visible = true;
            this.lblEnCours.Visible = true;

            //progressBar et listView
            this.progressBar1.Visible = true;
            this.listView1.Visible = true;

            //le lbl "reprendre là où la synchro a échoué" (seulement pour la synchro des produits)
            this.lblReprendreSynchro.Visible = false;
        }
        /// <summary>
        /// Recomputes the three counters from the current checked items, querying the database
        /// twice for each checked category.
        /// </summary>
        private void RefreshNbreProduits()
        {
            var nbreCat = 0;
            var nbreProd = 0;
            var nbreNouveauProd = 0;

            foreach (CategorieRensatix item in this.chkBoxCategories.Items)
            {
                // For example, categories with 10 and 5 products checked give 2 and 15; category
                // counts are summed, so a product in two checked categories is counted twice.
                if (this.chkBoxCategories.GetItemChecked(this.chkBoxCategories.Items.IndexOf(item)))
                {
                    nbreCat++;
                    nbreProd += this.GetNbreProduit(item.CategorieID);
                    nbreNouveauProd += this.GetNbreNouveauProduits(item.CategorieID);
                }
            }
            // With nothing checked, the counters fall back to all categories and the
            // whole-catalogue product counts.
            if (nbreCat == 0)
            {
                nbreCat = this.chkBoxCategories.Items.Count;
            }
            // The unfiltered query is used only when the category count equals the total, which
            // includes the nothing-checked case set just above.
            if (nbreProd == 0 && nbreCat == this.chkBoxCategories.Items.Count)
            {
                nbreProd = this.GetNbreProduit(0);
            }
            if (nbreNouveauProd == 0 && nbreCat == this.chkBoxCategories.Items.Count)
            {
                nbreNouveauProd = this.GetNbreNouveauProduits(0);
            }

            this.lblNbreCategorie.Text = nbreCat.ToString();
            this.lblNbreProduit.Text = nbreProd.ToString();
            this.lblNbreNouveauProduits.Text = nbreNouveauProd.ToString();
        }
        /// <summary>
        /// Returns the resume state saved in the temp directory, or null when there is no cache
        /// file.
        /// </summary>
        private Cache GetCache()
        {
            var tempPath = Path.GetTempPath();
            Cache cache = null;

            //existe -t-il un cache..
            if (File.Exists(tempPath + Cache.CACHE_FILE_NAME))
            {
                using (FileStream fs = new FileStream(tempPath + Cache.CACHE_FILE_NAME, FileMode.Open, FileAccess.ReadWrite))
                {
                    BinaryFormatter bin = new BinaryFormatter();
                    // The binder limits which types the stream may create; a rejected type makes
                    // Deserialize throw SerializationException, which reaches the caller.
                    bin.Binder = new CacheBinder();
                    cache = (Cache)bin.Deserialize(fs);
                }
            }

            return cache;
        }
        /// <summary>
        /// Counts merchant products having at least one stock row whose status is approved or
        /// synchronised; an idCat above 0 keeps only products of that category.
        /// </summary>
        private int GetNbreProduit(int idCat)
        {
            // The inner select groups by merchant product, so a product with three matching stock
            // rows counts once.
            var sql = "select ifnull(count(ID),0) from (select stck.idproduit_marchand_stock ID from produit_approuve_stock as stck ";
            if (idCat > 0)
            {
                // The category is filtered inside the join, and @idCat is added to the parameters
                // only in that same case.
                sql += $"join produit_approuve as pa on pa.id_produit_marchand = stck.idproduit_marchand and pa.idcategorie = @idCat ";
            }
            sql += "where stck.statut = @statutApprouve or stck.statut = @statutSynchronise group by stck.idproduit_marchand) x";

            using (IDbConnection db = new MySqlConnection(this.surf_connectionstring))
            {
                DynamicParameters p = null;
                p = new DynamicParameters();
                if (idCat > 0)
                {
                    p.Add("@idCat", idCat, DbType.Int32, ParameterDirection.Input);
                }
                // Enum values go through Int16 to match the Int16 parameter type.
                p.Add("@statutApprouve", Convert.ToInt16(ProduitRensatix.Statut.approuver), DbType.Int16, ParameterDirection.Input);
                p.Add("@statutSynchronise", Convert.ToInt16(ProduitRensatix.Statut.synchroniser), DbType.Int16, ParameterDirection.Input);

                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }

                return Convert.ToInt32(db.ExecuteScalar(sql, p, null, null, CommandType.Text));
            }
        }
        /// <summary>
        /// Counts merchant products whose matching stock row has a null external id, that is,
        /// products the store has not yet received, with the same status and optional category
        /// filters as GetNbreProduit.
        /// </summary>
        private int GetNbreNouveauProduits(int idCat)
        {
            var sql = "select ifnull(count(ID),0) from (select stck.idproduit_marchand_stock ID from produit_approuve_stock as stck ";
            // This join is always present here, because the null-id test sits in its ON clause;
            // the category test is appended to the same ON clause.
            sql += $"join produit_approuve as pa on pa.id_produit_marchand = stck.idproduit_marchand and stck.shopify_id is null ";
            if (idCat > 0)
            {
                sql += $"and pa.idcategorie = @idCat ";
            }
            sql += "where stck.statut = @statutApprouve or stck.statut = @statutSynchronise group by stck.idproduit_marchand) x";

            using (IDbConnection db = new MySqlConnection(this.surf_connectionstring))
            {
                DynamicParameters p = null;
                p = new DynamicParameters();
                if (idCat > 0)
                {
                    p.Add("@idCat", idCat, DbType.Int32, ParameterDirection.Input);
                }
                p.Add("@statutApprouve", Convert.ToInt16(ProduitRensatix.Statut.approuver), DbType.Int16, ParameterDirection.Input);
                p.Add("@statutSynchronise", Convert.ToInt16(ProduitRensatix.Statut.synchroniser), DbType.Int16, ParameterDirection.Input);

                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }

                return Convert.ToInt32(db.ExecuteScalar(sql, p, null, null, CommandType.Text));
            }
        }
        /// <summary>
        /// Reads the company name from the parameter row with id 1; it goes in the error email's
        /// subject.
        /// </summary>
        private string GetNomCompagnie()
        {
            string sql = @"select nom from parametre_compagnie where idparametre_compagnie = @id;";

            using (IDbConnection db = new MySqlConnection(this.surf_connectionstring))
            {
                DynamicParameters p = new DynamicParameters();
                p.Add("@id", 1, DbType.Int32, ParameterDirection.Input);

                if (db.State == ConnectionState.Closed)
                {
                    db.Open();
                }

                // First throws when that row is missing.
                return db.Query<string>(sql, p, buffered: true, commandType: CommandType.Text).First();
            }
        }

        //Form events
        private void frmSynchronisation_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool termination;

            // The flag is read under the lock because the task continuation writes it from another
            // thread.
            lock (token)
            {
                termination = this.termine;
            }

            if (termination == false)
            {
                string msg;
                if (isAnglais)
                {
                    msg = "You must wait for the end of the synchronization";
                }
                else
                {
                    msg = "Vous devez attendre la fin de la synchronisation";
                }

                MessageBox.Show(msg, "Attention");
                // Closing is refused while a run is in progress, because the running tasks keep
                // updating this form.
                e.Cancel = true;
            }
        }

        //controls events
        private void lblEnvoyerErreur_Click(object sender, EventArgs e)
        {
            //cursor = WaitCursor
            this.Cursor = Cursors.AppStarting;

            //constructor du email
            MailAddress envoyerA = null;
            // Both addresses are built inside the try, so a FormatException shows a message and
            // ends the handler before any mail is created.
            MailAddress envoyerDe = null;

            try
            {
                envoyerA = new MailAddress("support@rensatix.com");
                envoyerDe = new MailAddress("support@rensatix.com", "Online Store Error");
            }
            catch (FormatException ex)
            {
                if (ex.InnerException != null)
                {
                    MessageBox.Show(string.Format("{0} support@rensatix.com - {1} {2}", ((isAnglais) ? "To :" : "À :"), ex.Message, ex.InnerException.Message));
                }
                else
                {
                    MessageBox.Show(string.Format("{0} support@rensatix.com - {1}", ((isAnglais) ? "To :" : "À :"), ex.Message));
                }

                return;
            }

            //Aller chercher l'entrée dans le log
            string path = AppDomain.CurrentDomain.BaseDirectory + "params\\";
            string nomfile = "onlinestore.log";
            Attachment attachLOG = null;

            // A missing or locked log file only shows its error; the mail is still sent, without
            // the attachment.
            try
            {
                attachLOG = new Attachment($"{path}\\{nomfile}");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            //pour les diagnostiques, on mais les infos dans le body
            var msg = new MailMessage(envoyerDe, envoyerA);
            msg.Subject = "Online Store Error - " + this.GetNomCompagnie();
            // The body is filled only after a failed run in this session; otherwise the mail holds
            // the subject and any attachment.
            if (this.exception != null)
            {
                msg.Body = string.Format("{0} {1}{2}{3}{4}{5}{6}{7}{8}", DateTime.Now.ToString(), this.lblEntiteEnCours.Text, Environment.NewLine,
                    this.exception.Message, Environment.NewLine, Environment.NewLine, this.exception.StackTrace, Environment.NewLine, Environment.NewLine);
            }
            if (attachLOG != null)
            {
                msg.Attachments.Add(attachLOG);
            }
            // Sends through a fixed SMTP host on port 25 with no SSL and no default credentials.
            var smtpClient = new SmtpClient();
            smtpClient.Port = 25;
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
            smtpClient.UseDefaultCredentials = false;
            smtpClient.EnableSsl = false;
            smtpClient.Host = "smtp.bellnet.ca"; //SMTP Server

            try
            {
                smtpClient.Send(msg);
                // Disposing the message also disposes its attachments, which releases the log file
                // it opened; both paths dispose it.
                msg.Dispose();
                //email envoyé
                this.lblCourrielEnvoye.Visible = true;
                this.lblNousVousReviendrons.Visible = true;
            }
            catch (Exception ex)
            {
                msg.Dispose();

                if (ex.InnerException != null)
                {
                    MessageBox.Show(string.Format("{0} support@rensatix.com - {1} {2}", ((isAnglais) ? "To :" : "À :"), ex.Message, ex.InnerException.Message));
                }
                else
                {
                    MessageBox.Show(string.Format("{0} support@rensatix.com - {1}", ((isAnglais) ? "To :" : "À :"), ex.Message));
                }
            }

            //cursor = defaultCursor
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// ItemCheck fires before the checked state changes, so the clicked item's old state is
        /// skipped and e.NewValue is used for it instead.
        /// </summary>
        private void chkBoxCategories_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            var nbreCat = 0;
            var nbreProd = 0;
            var nbreNouveauProd = 0;

            foreach (CategorieRensatix item in this.chkBoxCategories.Items)
            {
                // Every item except the clicked one counts by its current checked state.
                if (this.chkBoxCategories.Items.IndexOf(item) != e.Index && this.chkBoxCategories.GetItemChecked(this.chkBoxCategories.Items.IndexOf(item)))
                {
                    nbreCat++;
                    nbreProd += this.GetNbreProduit(item.CategorieID);
                    nbreNouveauProd += this.GetNbreNouveauProduits(item.CategorieID);
                }
            }

            if (e.NewValue == CheckState.Checked)
            {
                nbreCat++;
                nbreProd += this.GetNbreProduit(((CategorieRensatix)this.chkBoxCategories.Items[e.Index]).CategorieID);
                nbreNouveauProd += this.GetNbreNouveauProduits(((CategorieRensatix)this.chkBoxCategories.Items[e.Index]).CategorieID);
            }
            // Same fallbacks as RefreshNbreProduits: nothing checked shows all categories and
            // whole-catalogue product counts.
            if (nbreCat == 0)
            {
                nbreCat = this.chkBoxCategories.Items.Count;
            }
            if (nbreProd == 0 && nbreCat == this.chkBoxCategories.Items.Count)
            {
                nbreProd = this.GetNbreProduit(0);
            }
            if (nbreNouveauProd == 0 && nbreCat == this.chkBoxCategories.Items.Count)
            {
                nbreNouveauProd = this.GetNbreNouveauProduits(0);
            }

            this.lblNbreCategorie.Text = nbreCat.ToString();
            this.lblNbreProduit.Text = nbreProd.ToString();
            this.lblNbreNouveauProduits.Text = nbreNouveauProd.ToString();
        }
        /// <summary>
        /// Starts a synchronisation of all merchant products, limited to the checked categories; an
        /// empty list is passed when none are checked.
        /// </summary>
        private void btnSynchroCategorieEtProduit_Click(object sender, EventArgs e)
        {
            FormaterControlPourLaDebutSynchro();

            //recolter les id des catégories cochées dans notre liste
            List<int> categories = new List<int>();
            // Category ids are gathered on the UI thread before the tasks start, so the worker
            // never reads the checklist.
            foreach (CategorieRensatix cat in this.chkBoxCategories.CheckedItems)
            {
                categories.Add(cat.CategorieID);
            }

            //animation
            Task.Run(() => Spinner_EnCours());
            HandleTask(Task.Run(() =>
            {
                //Récolter les paramètres de la 'boutique en ligne'
                Parametre param = this.synchro.GetParametreEnLigne();
                // The third argument is false here, against true for new products only, and -1 is
                // passed where a resume passes the cached product index.
                this.synchro.StartProduitPersonnaliserMarchand(categories, param, false, Cache.Options.produitsMarchands, -1);
            }));
        }
        /// <summary>
        /// Same flow as the all-products button, but with the new-products flag set and its
        /// matching cache option.
        /// </summary>
        private void btnSynchroNouveauProduit_Click(object sender, EventArgs e)
        {
            FormaterControlPourLaDebutSynchro();

            //recolter les id des catégories cochées dans notre liste
            List<int> categories = new List<int>();
            foreach (CategorieRensatix cat in this.chkBoxCategories.CheckedItems)
            {
                categories.Add(cat.CategorieID);
            }

            //animation
            Task.Run(() => Spinner_EnCours());
            HandleTask(Task.Run(() =>
            {
                //Récolter les paramètres de la 'boutique en ligne'
                Parametre param = this.synchro.GetParametreEnLigne();
                this.synchro.StartProduitPersonnaliserMarchand(categories, param, true, Cache.Options.nouveauxProduitsMarchands, -1);
            }));
        }
        /// <summary>
        /// Asks whether to resume the run saved in the cache, then starts it again with the saved
        /// option, categories and product index.
        /// </summary>
        private void lblReprendreSynchro_Click(object sender, EventArgs e)
        {
            Cache cache = this.GetCache();
            string msg;

            //question à l'utilisateur s'il veux reprendre cette synchro inachevée
            if (isAnglais)
            {
                msg = "Do you want to resume synchronization where it failed ?";
            }
            else
            {
                msg = "Désirez-vous reprendre la synchronisation là où elle a échouée ?";
            }

            msg += $"{Environment.NewLine}{Environment.NewLine}";
            msg += Cache.OptionsToString(cache.OptionDeLaSynchro, isAnglais);

            var strCategories = string.Empty;
            // Cached category ids missing from the loaded list are left out of the question text.
            cache.CategoriesFiltrer.ForEach((c) => 
            {
                var categorie = this.categories.Find(cc => cc.CategorieID == c);
                if (categorie != null)
                {
                    if (string.IsNullOrWhiteSpace(strCategories))
                    {
                        strCategories = (this.isAnglais) ? categorie.DescriptionAn : categorie.DescriptionFr;
                    }
                    else
                    {
                        strCategories = $"{strCategories}, {((this.isAnglais) ? categorie.DescriptionAn : categorie.DescriptionFr)}";
                    }
                }
            });
            if (!string.IsNullOrWhiteSpace(strCategories))
            {
                msg += Environment.NewLine;
                msg += $"{((isAnglais) ? "Categories : " : "Catégories : ")}{strCategories}";
            }

            // Answering No leaves the form unchanged.
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }

            //checker les bonnes catégories
            for (int i = 0; i < this.chkBoxCategories.Items.Count; i++)
            {
                var idCat = ((CategorieRensatix)this.chkBoxCategories.Items[i]).CategorieID;
                this.chkBoxCategories.SetItemChecked(i, cache.CategoriesFiltrer.Contains(idCat));
            }


            this.FormaterControlPourLaDebutSynchro();
            Task.Run(() => Spinner_EnCours());

            // Only the two known options start a task.
            switch (cache.OptionDeLaSynchro)
            {
                case Cache.Options.produitsMarchands:
                    HandleTask(Task.Run(() => {
                        Parametre param = this.synchro.GetParametreEnLigne();
                        this.synchro.StartProduitPersonnaliserMarchand(cache.CategoriesFiltrer, param, false, cache.OptionDeLaSynchro, cache.IndexEnCoursProduit);
                    }));
                    break;
                case Cache.Options.nouveauxProduitsMarchands:
                    HandleTask(Task.Run(() => {
                        Parametre param = this.synchro.GetParametreEnLigne();
                        this.synchro.StartProduitPersonnaliserMarchand(cache.CategoriesFiltrer, param, true, cache.OptionDeLaSynchro, cache.IndexEnCoursProduit);
                    }));
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// On first display, offers the resume link when a cache from an earlier run exists.
        /// </summary>
        private void frmSynchronisation_Shown(object sender, EventArgs e)
        {
            if (this.GetCache() != null)
            {
                this.lblReprendreSynchro.BeginInvoke((MethodInvoker)(() => { lblReprendreSynchro.Visible = true; }));
            }
        }
        /// <summary>
        /// Deselects any item as soon as it is selected, so the list view only shows step status.
        /// </summary>
        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            //pour qu'il soit impossible de passer au travers une selection
            if (e.IsSelected)
            {
                e.Item.Selected = false;
            }
        }

        //limite les types lus depuis le fichier cache
        private sealed class CacheBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the name from the stream and throws when the type is unknown or not allowed
            /// by EstPermis.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(Assembly.CreateQualifiedName(assemblyName, typeName), false);
                if (type == null || !EstPermis(type))
                {
                    throw new SerializationException("Type non permis : " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Decides recursively whether a type may be created from the cache file.
            /// </summary>
            private static bool EstPermis(Type type)
            {
                if (type.IsArray)
                {
                    // An array is judged by its element type, so int[] is allowed and an array of
                    // a rejected type is not.
                    return EstPermis(type.GetElementType());
                }
                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime))
                {
                    return true;
                }
                // Any type defined in the same assembly as Cache is accepted.
                if (type.Assembly == typeof(Cache).Assembly)
                {
                    return true;
                }
                if (type.IsGenericType)
                {
                    var definition = type.GetGenericTypeDefinition();
                    // Only List<T> and Nullable<T> are accepted among generics, and only when
                    // every type argument passes: List<int> passes, while Dictionary<int,int>
                    // falls through to false.
                    if (definition == typeof(List<>) || definition == typeof(Nullable<>))
                    {
                        return type.GetGenericArguments().All(EstPermis);
                    }
                }
                return false;
            }
        }
    }
}
