/*
 * Hosts the user interface for synchronising the local MySQL database with one or two online
 * stores, and shows how many categories and products a run would cover. Each start button disables
 * the controls through FormaterControlPourLaDebutSynchro. It then starts Spinner_EnCours and a
 * background task that runs the chosen Synchronisation job on the main store. Only when
 * UrlBoutique2 is set and TypeSyncBoutique2 is parLeMarchand does that task go on to the second
 * store. HandleTask waits for that task, sets termine under the lock on token, restores the
 * controls and reports success or the error. A serialized Cache file in the temp directory lets a
 * failed run resume from its saved indexes. The produitsShopifyIgnores list, guarded by the same
 * lock, feeds the virtual grid and the CSV export.
 */
using MySqlConnector;
using ShopifySync.Poco;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dapper;
using CsvHelper.Configuration;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using CsvHelper;

namespace ShopifySync
{
    public partial class frmSynchronisation : QRibbonForm
    {
        /// <summary>
        /// Loaded once in Chargement and sorted by the description in the interface language. It is
        /// the check list's data source, and lblReprendreSynchro_Click uses it to turn cached
        /// category IDs back into names.
        /// </summary>
        private List<CategorieRensatix> categories;
        /// <summary>
        /// Built once in the constructor with the list view, progress bar and entity label, so the
        /// background jobs update those controls through this object. Every start button goes
        /// through this single instance.
        /// </summary>
        private Synchronisation synchro = null;
        /// <summary>
        /// The inner exception of the last failed task, set in HandleTask. It stays null until a
        /// run fails, and the support email only gets a body when it is set.
        /// </summary>
        private Exception exception = null;
        private string surf_connectionstring = null;
        /// <summary>
        /// Stays 0 unless the form is started with "1" as the first argument, in which case it
        /// comes from the fourth argument.
        /// </summary>
        private int idClientRensatix;
        /// <summary>
        /// True whenever no job is running. Spinner_EnCours and frmSynchronisation_FormClosing read
        /// it under the lock on token. It is set to true in the constructor so the form can be
        /// closed before any run starts.
        /// </summary>
        private bool termine = false;
        private bool isAnglais = false;
        /// <summary>
        /// Copied from the online parameters in Chargement. When true, the inventory-only panel
        /// replaces the standard one, and the ignored-products grid replaces the list view during a
        /// run.
        /// </summary>
        private bool synchroniserSeulementInventaire = false;
        /// <summary>
        /// Lock object shared by the spinner, the HandleTask continuation, the grid's value
        /// callback and StartInventaireSeulementEnBatch. That last one receives it so it can add to
        /// produitsShopifyIgnores under the same lock that the UI thread uses to read the list.
        /// </summary>
        private object token = null;
        /// <summary>
        /// Null until the first inventory-by-SKU run, then replaced by a new empty list on each
        /// such run. It backs both the virtual grid rows and the CSV export.
        /// </summary>
        private List<ProduitsShopifyIgnores> produitsShopifyIgnores = null;

        /// <summary>
        /// Needs at least four arguments when args[0] is "1". For example, {"1", cs, "1", "42"}
        /// gives the connection string cs, English texts (Convert.ToInt16("1") is 1, so true) and
        /// client ID 42. Any other first argument, or no arguments, keeps the built-in connection
        /// string and French texts.
        /// </summary>
        public frmSynchronisation(string[] args)
        {
            InitializeComponent();
            if (args.Length == 0 || args[0] != "1")
            {
                surf_connectionstring = "---;";
                isAnglais = false;
            }
            else
            {
                surf_connectionstring = args[1];
                isAnglais = Convert.ToBoolean(Convert.ToInt16(args[2]));
                idClientRensatix = Convert.ToInt32(args[3]);
            }            
            // La fenêtre garde la largeur du concepteur, mise à l'échelle de la police comme ses contrôles (sous Mono, la police qui
            // remplace Microsoft Sans Serif les élargit de 8/7 : une largeur fixe de 1060 laissait « Tags » hors de la fenêtre) ;
            // seule sa hauteur est réduite.
            Height = 561;
            // The inventory-only panel takes the exact size and position of the standard panel.
            // Chargement then only has to toggle which one is visible, and they occupy the same
            // spot.
            pnlSynchroSeulementInventaire.Size = pnlSynchroStandard.Size;
            pnlSynchroSeulementInventaire.Location = pnlSynchroStandard.Location;            
            termine = true;
            // Must be created before Chargement, which reads the categories and online parameters
            // through it.
            synchro = new Synchronisation(surf_connectionstring, listView1, progressBar1, lblEntiteEnCours, idClientRensatix);
            // Created before any task can start. A lock on a null token would throw in the
            // spinner, the continuation and the closing handler.
            token = new object();
            // Translation runs before Chargement, but the two do not depend on each other.
            // Chargement picks its display member and tooltip from isAnglais on its own.
            ChargerTraduction();
            Chargement();
        }        

        /// <summary>
        /// Replaces control texts only when isAnglais is true. Otherwise the texts set at design
        /// time are left as they are.
        /// </summary>
        private void ChargerTraduction()
        {
            if (isAnglais)
            {
                Text = "Synchronization of your online store";
                label1.Text = "Synchronization options";
                label4.Text = "Number of categories included in the sync";
                label5.Text = "Number of products included in the sync";
                label6.Text = "Synchronization can easily take over 2 hours for a store of 1000 or more products. We invite you to start your sync at the end of the day or in the evening in order to take advantage of less busy bandwidth. Note, however, that there is no problem working in Rensatix in parallel with a synchronization in progress. You can also use the options available to you to more precisely target the categories and / or products to synchronize and thus benefit from a faster synchronization.";
                btnSynchroCategorie.Text = "Synchronize only product categories";
                btnSynchroCategorieEtProduit.Text = "Synchronize product categories && products";
                label3.Text = "Synchronize only these categories and their products";   
                // Assumes listView1 has at least two items: index 0 for categories and index 1 for
                // products. FormaterControlPourLaDebutSynchro resets their icons by the same
                // indexes.
                listView1.Items[0].Text = "Product Categories";
                listView1.Items[1].Text = "Products";
                lblErreur.Text = "Unfortunately an error has occurred ...\n\nPlease contact Rensatix Support to resolve this issue.\n\nSupport: support@rensatix.com";
                lblEnvoyerErreur.Text = "Send an email to support with the error attached";
                lblCourrielEnvoye.Text = "Email sent";
                lblNousVousReviendrons.Text = "We will get back to you as soon as possible";
                btnUnpublishedOutOfStock.Text = "Remove products out of stock";
                btnSynchroNouveauProduit.Text = "Synchronize new products only";
                btnSynchroPrixPromotion.Text = "Synchronize prices and promotions only";
                label8.Text = "Number of new products (to synchronize)";
                lblReprendreSynchro.Text = "Resume synchronization where it failed";
                btnSynchroSuccursalesMarchand.Text = "Synchronize merchant branches";
                lblPourFournisseur.Text = "Supplier";
                btnSynchroInventaire.Text = "Synchronize product inventory only";
                label7.Text = "Synchronization options";
                btnSynchroInventaireParSku.Text = "Synchronize product inventory only";
                lblProduitsShopifyIgnores.Text = "Ignored Shopify Products";
                ColCodeProduit.HeaderText = "Shopify Sku";
                ColProduit.HeaderText = "Product";
            }
        }

        /// <summary>
        /// Fills the category check list and the three counters, then adapts the panels to the
        /// store's parameters. It runs several database queries on the UI thread while the form is
        /// being built.
        /// </summary>
        private void Chargement()
        {
            toolTip1.SetToolTip(btnExportCSV, isAnglais ? "Export to a CSV file" : "Exporter dans un fichier CSV");
            // Passes an empty ID list, so whatever filtering GetLstCategorieRensatix applies to
            // IDs is given nothing to match. The result is reassigned below in sorted order.
            categories = synchro.GetLstCategorieRensatix(new List<int>());
            // Sorts on the same property that becomes DisplayMember, so the check list appears in
            // alphabetical order for the current language.
            categories = categories.OrderBy(c => isAnglais ? c.DescriptionAn : c.DescriptionFr).ToList();
            chkBoxCategories.DataSource = categories;
            chkBoxCategories.ValueMember = "CategorieID";
            chkBoxCategories.DisplayMember = isAnglais ? "DescriptionAn" : "DescriptionFr";
            lblNbreCategorie.Text = categories.Count.ToString();
            // Category 0 means no category join in the count query. The supplier text is normally
            // empty at this point, so these are the store-wide counts.
            lblNbreProduit.Text = GetNbreProduit(0, txtFourn.Text.Trim()).ToString();
            lblNbreNouveauProduits.Text = GetNbreNouveauProduits(0, txtFourn.Text.Trim()).ToString();

            //Permettre les ventes en ligne par le marchand si le module regroupement est actif.
            var moduleRegroupementActif = synchro.GetModuleRegroupementActif();
            // The merchant-branches button is only ever made visible here; nothing in this form
            // hides it again.
            if (moduleRegroupementActif)
            {
                btnSynchroSuccursalesMarchand.Visible = true;
            }
            Poco.Parametre parametre = synchro.GetParametreEnLigne();
            synchroniserSeulementInventaire = parametre.SynchroniserSeulementInventaire;
            // In inventory-only mode the tags and out-of-stock buttons are hidden. The entity
            // label moves to where the list view sits, because FormaterControlPourLaDebutSynchro
            // hides the list view in this mode.
            if (synchroniserSeulementInventaire)
            {
                pnlSynchroStandard.Visible = false;
                pnlSynchroSeulementInventaire.Visible = true;
                btnTags.Visible = false;
                btnUnpublishedOutOfStock.Visible = false;
                lblEntiteEnCours.Location = listView1.Location;
            }
        }

        /// <summary>
        /// Runs on a pool thread because of the one-second Thread.Sleep, and posts each frame to
        /// the UI thread. The suffix cycles ".", "..", "...": after "..." the next append gives
        /// "....", which is reset to "." before it is drawn. The loop stops at the first check
        /// after termine becomes true, so up to about one second after the job ends.
        /// </summary>
        private void Spinner_EnCours()
        {
            string encours = "In progress";
            string spinner = ".";
            if(!isAnglais)
            {
                encours = "En cours";
            }
            while (true)
            {
                if (spinner == "....")
                {
                    spinner = ".";
                }
                // BeginInvoke hands the update to the UI thread without waiting, since the label
                // belongs to that thread.
                lblEnCours.BeginInvoke(new Action(() =>
                {
                    lblEnCours.Text = string.Format("{0} {1}", encours, spinner);
                    lblEnCours.Refresh();
                }));
                System.Threading.Thread.Sleep(1000);
                // Reading termine under the same lock that HandleTask writes it under keeps this
                // loop in step with the end of the job.
                lock (token)
                {
                    if (termine)
                        break;
                }
                spinner += ".";
            }          
        }

        /// <summary>
        /// Attaches a continuation that runs on a pool thread once the job ends, whether it
        /// succeeded or threw. Every control change in it goes through BeginInvoke. Both branches
        /// end by enabling again the same twelve controls that FormaterControlPourLaDebutSynchro
        /// disabled.
        /// </summary>
        private void HandleTask(Task task)
        {
            task.ContinueWith(tsk => {
                // Set first, so the spinner stops and the form may close, whatever happens in the
                // rest of the continuation.
                lock (token)
                {
                    termine = true;
                }
                // A task is Faulted when the job threw. Only the first inner exception of the
                // AggregateException is logged and kept.
                if (task.Status == TaskStatus.Faulted)
                {
                    string entite = string.Empty;
                    lblEntiteEnCours.BeginInvoke(new Action(() =>
                    {
                        entite = lblEntiteEnCours.Text;
                    }));
                    label2.BeginInvoke(new Action(() =>
                    {
                        label2.Visible = true;
                    }));
                    lblEnCours.BeginInvoke(new Action(() =>
                    {
                        lblEnCours.Text = isAnglais ? "Error ..." : "Erreur ...";
                        lblEnCours.ForeColor = SystemColors.ButtonFace;
                        lblEnCours.BackColor = Color.Firebrick;
                    }));

                    lblErreur.BeginInvoke(new Action(() =>
                    {
                        lblErreur.Visible = true;                        
                    }));

                    lblEnvoyerErreur.BeginInvoke(new Action(() =>
                    {
                        lblEnvoyerErreur.Visible = true;
                    }));

                    pnlErreur.BeginInvoke(new Action(() =>
                    {
                        pnlErreur.BackColor = Color.Firebrick;
                    }));

                    // Appends, rather than overwrites, a record to a file in the temp directory:
                    // the time, the entity label text, the message and the stack trace. The file
                    // therefore grows with each failure. The path is built with a backslash
                    // separator.
                    string path = Path.GetTempPath();
                    string filename = "shopify-sync.surf";
                    File.AppendAllText(string.Format("{0}\\{1}",path,filename), string.Format("{0} {1}{2}{3}{4}{5}{6}{7}{8}", DateTime.Now.ToString(), entite, Environment.NewLine, task.Exception.InnerException.Message, Environment.NewLine, Environment.NewLine, task.Exception.InnerException.StackTrace, Environment.NewLine, Environment.NewLine));                    
                    // Kept for lblEnvoyerErreur_Click, which puts its message and stack trace in
                    // the email body.
                    exception = task.Exception.InnerException;
                    // The resume link is offered only when a cache file can be read from the temp
                    // directory. A cache file that fails to deserialize would throw here.
                    if(GetCache() != null)
                    {
                        lblReprendreSynchro.BeginInvoke(new MethodInvoker(() =>
                        {
                            lblReprendreSynchro.Visible = true;
                        }));
                    }                    
                }
                else
                {
                    // Read under the lock because the batch job fills this list from its worker
                    // thread. The export button appears only if at least one store product was
                    // ignored.
                    lock (token)
                    {
                        if (produitsShopifyIgnores != null && produitsShopifyIgnores.Count > 0)
                        {
                            btnExportCSV.BeginInvoke(new Action(() =>
                            {
                                btnExportCSV.Visible = true;
                            }));
                        }
                    }
                    lblEnCours.BeginInvoke(new Action(()=>
                    {
                        lblEnCours.Text = isAnglais ? "Successfully completed !" : "Terminé avec succès !";
                        lblEnCours.ForeColor = Color.White;
                        lblEnCours.BackColor = Color.LimeGreen;
                    }));

                    pnlErreur.BeginInvoke(new Action(() =>
                    {
                        pnlErreur.BackColor = Color.LimeGreen;
                    }));

                    // A successful run removes the cache file, so a resume is no longer offered at
                    // the next start. File.Delete does not throw when the file is already absent.
                    File.Delete(Path.GetTempPath() + Cache.CACHE_FILE_NAME);

                    lblReprendreSynchro.BeginInvoke(new MethodInvoker(() =>
                    {
                        lblReprendreSynchro.Visible = false;
                    }));
                }
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    btnSynchroSuccursalesMarchand.Enabled = true;
                    btnSynchroCategorie.Enabled = true;
                    btnSynchroCategorieEtProduit.Enabled = true;
                    btnSynchroNouveauProduit.Enabled = true;
                    btnSynchroPrixPromotion.Enabled = true;
                    btnSynchroInventaire.Enabled = true;
                    btnSynchroInventaireParSku.Enabled = true;
                    btnTags.Enabled = true;
                    btnUnpublishedOutOfStock.Enabled = true;
                    chkBoxCategories.Enabled = true;
                    txtFourn.Enabled = true;
                    btnRechercherFourn.Enabled = true;
                }));
            });
        }

        /// <summary>
        /// Must run on the UI thread before the spinner starts. termine has to be false first, or
        /// the spinner would stop after one frame and closing would not be blocked. It also hides
        /// any earlier export button and resume link, and resets the colours a previous run left
        /// behind.
        /// </summary>
        private void FormaterControlPourLaDebutSynchro()
        {
            termine = false;
            pnlErreur.BackColor = SystemColors.Window;
            lblEnCours.BackColor = SystemColors.Window;
            lblEnCours.ForeColor = Color.SteelBlue;
            // Image 0 resets the status icons of both list rows before the job updates them.
            listView1.Items[0].ImageIndex = 0;
            listView1.Items[1].ImageIndex = 0;
            btnSynchroSuccursalesMarchand.Enabled = false;
            btnSynchroCategorie.Enabled = false;
            btnSynchroCategorieEtProduit.Enabled = false;
            btnSynchroNouveauProduit.Enabled = false;
            btnSynchroPrixPromotion.Enabled = false;
            btnSynchroInventaire.Enabled = false;
            btnSynchroInventaireParSku.Enabled = false;
            btnTags.Enabled = false;
            btnUnpublishedOutOfStock.Enabled = false;
            chkBoxCategories.Enabled = false;
            txtFourn.Enabled = false;
            btnRechercherFourn.Enabled = false;
            label2.Visible = true;
            lblEnCours.Visible = true;
            progressBar1.Visible = true;
            listView1.Visible = true;
            lblReprendreSynchro.Visible = false;
            btnExportCSV.Visible = false;
            // In inventory-only mode the ignored-products grid and its help button take the list
            // view's place for the run.
            if (synchroniserSeulementInventaire)
            {
                listView1.Visible = false;
                lblProduitsShopifyIgnores.Visible = true;
                dgvProduitsShopifyIgnores.Visible = true;
                btnMsgHelpProduitIgnore.Visible = true;
            }
        }

        /// <summary>
        /// Sums, for each checked category, the product and new-product counts, so it runs two
        /// queries per checked category. When nothing is checked, the category count becomes the
        /// total. The global counts (category 0) replace the sums when a sum is zero with every
        /// category counted, or when a supplier is typed and nothing is checked. Example: 3
        /// categories, none checked, no supplier: nbreCategorie goes 0 → 3, and the product count
        /// is the global one.
        /// </summary>
        private void RefreshNbreProduits()
        {
            int nbreCategorie = 0, nbreProduit = 0, nbreNouveauProduit = 0;
            bool itemCheck = false;
            foreach (var item in chkBoxCategories.Items)
            {
                if (chkBoxCategories.GetItemChecked(chkBoxCategories.Items.IndexOf(item)))
                {
                    itemCheck = true;
                    nbreCategorie++;
                    nbreProduit += GetNbreProduit(((CategorieRensatix)item).CategorieID, txtFourn.Text.Trim());
                    nbreNouveauProduit += GetNbreNouveauProduits(((CategorieRensatix)item).CategorieID, txtFourn.Text.Trim());
                }
            }

            if (nbreCategorie == 0)
                nbreCategorie = chkBoxCategories.Items.Count;
            if ((nbreProduit == 0 && nbreCategorie == chkBoxCategories.Items.Count) || (!string.IsNullOrWhiteSpace(txtFourn.Text) && !itemCheck))
                nbreProduit = GetNbreProduit(0, txtFourn.Text.Trim());
            if ((nbreNouveauProduit == 0 && nbreCategorie == chkBoxCategories.Items.Count) || (!string.IsNullOrWhiteSpace(txtFourn.Text) && !itemCheck))
                nbreNouveauProduit = GetNbreNouveauProduits(0, txtFourn.Text.Trim());
            lblNbreCategorie.Text = nbreCategorie.ToString();
            lblNbreProduit.Text = nbreProduit.ToString();
            lblNbreNouveauProduits.Text = nbreNouveauProduit.ToString();
        }

        /// <summary>
        /// Returns null when no cache file exists in the temp directory. Otherwise it deserializes
        /// a Cache object with BinaryFormatter. A file that was not written that way makes
        /// Deserialize throw, and the exception reaches the caller.
        /// </summary>
        private Cache GetCache()
        {
            string path = Path.GetTempPath();
            Cache cache = null;
            if (File.Exists(path + Cache.CACHE_FILE_NAME))
            {
                using (var stream = new FileStream(path + Cache.CACHE_FILE_NAME, FileMode.Open, FileAccess.ReadWrite))
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    cache = (Cache)formatter.Deserialize(stream);
                }
            }
            return cache;
        }

        /// <summary>
        /// Counts distinct products, not stock rows. The inner query groups online stock rows
        /// (en_ligne = 1) whose online settings have retarder_synchro = 0 by idproduit, and the
        /// outer query counts the groups. A product with three such stock rows counts once. A
        /// supplier filter is appended to the stock_en_ligne join condition. A category above 0
        /// adds a join on produit.
        /// </summary>
        private int GetNbreProduit(int idCat, string fournisseur)
        {
            string query = "select ifnull(count(ID),0) ";
            query += "from (select stck.id ID from stock as stck ";
            query += "join stock_en_ligne as param on param.idstock = stck.id and param.retarder_synchro = 0 ";
            if (!string.IsNullOrWhiteSpace(fournisseur))
            {
                query += " and stck.fournisseur = @fournisseur ";
            }
            if (idCat > 0)
            {
                query += "join produit as p on p.id = stck.idproduit and p.CategorieProduit = @idCat ";
            }
            query += "where stck.en_ligne = 1 group by stck.idproduit) x";

            using MySqlConnection sql_cnn = new MySqlConnection(surf_connectionstring);
            // With no filter, param stays null and Dapper runs the query without parameters. Each
            // placeholder is added only when its clause was appended above, so the SQL and the
            // parameters always match.
            DynamicParameters param = null;
            if (idCat > 0 || !string.IsNullOrWhiteSpace(fournisseur))
            {
                param = new DynamicParameters();
                if (idCat > 0)
                    param.Add("@idCat", idCat, DbType.Int32, ParameterDirection.Input);
                if (!string.IsNullOrWhiteSpace(fournisseur))
                    param.Add("@fournisseur", fournisseur, DbType.String, ParameterDirection.Input);
            }
            // The connection was just created, so it is always closed and is opened here. The
            // using declaration disposes it when the method returns.
            if (sql_cnn.State == ConnectionState.Closed)
                sql_cnn.Open();

            return Convert.ToInt32(sql_cnn.ExecuteScalar(query, param, null, null, CommandType.Text));
        }

        /// <summary>
        /// Like GetNbreProduit, but it keeps only stock whose online settings have no shopify_id
        /// yet and whose product is active. The category filter goes into the produit join instead
        /// of a separate join, so the supplier and category conditions are both part of join
        /// conditions.
        /// </summary>
        private int GetNbreNouveauProduits(int idCat, string fournisseur)
        {
            string query = "select ifnull(count(ID),0) ";
            query += "from(select stck.id ID from stock as stck ";
            query += "join stock_en_ligne as param_stock on param_stock.idstock = stck.id and param_stock.shopify_id is null and param_stock.retarder_synchro = 0 ";
            query += "join produit as p on p.id = stck.idproduit and p.actif = 1 ";
            if (!string.IsNullOrWhiteSpace(fournisseur))
            {
                query += " and stck.fournisseur = @fournisseur ";
            }
            if (idCat > 0)
            {
                query += "and p.CategorieProduit = @idCat ";
            }
            query += "where stck.en_ligne = 1 group by stck.idproduit) x";

            using MySqlConnection sql_cnn = new MySqlConnection(surf_connectionstring);
            DynamicParameters param = null;
            if (idCat > 0 || !string.IsNullOrWhiteSpace(fournisseur))
            {
                param = new DynamicParameters();
                if (idCat > 0)
                    param.Add("@idCat", idCat, DbType.Int32, ParameterDirection.Input);
                if (!string.IsNullOrWhiteSpace(fournisseur))
                    param.Add("@fournisseur", fournisseur, DbType.String, ParameterDirection.Input);
            }
            if (sql_cnn.State == ConnectionState.Closed)
                sql_cnn.Open();

            return Convert.ToInt32(sql_cnn.ExecuteScalar(query, param, null, null, CommandType.Text));
        }

        /// <summary>
        /// Reads the name of the company parameter row with ID 1, for the email subject. First
        /// throws when that row does not exist.
        /// </summary>
        private string GetNomCompagnie()
        {
            string query = "select nom from parametre_compagnie where idparametre_compagnie = @id;";
            using MySqlConnection sql_cnn = new MySqlConnection(surf_connectionstring);
            var param = new DynamicParameters();
            param.Add("@id", 1, DbType.Int32, ParameterDirection.Input);            
            if (sql_cnn.State == ConnectionState.Closed)
                sql_cnn.Open();
            return sql_cnn.Query<string>(query, param, null, true, null, CommandType.Text).First();
        }

        /// <summary>
        /// Copies termine under the lock and cancels the close with a message while a job is
        /// running. Once HandleTask has set termine, closing goes ahead.
        /// </summary>
        private void frmSynchronisation_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool termine;
            lock (token)
            {
                termine = this.termine;
            }
            if (!termine)
            {
                string errMessage;
                if (isAnglais)
                {
                    errMessage = "You must wait for the end of the synchronization";
                }
                else
                {
                    errMessage = "Vous devez attendre la fin de la synchronisation";
                }                
                MessageBox.Show(errMessage, "Attention");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Emails support with the log file from the application's params folder attached (not the
        /// temp file HandleTask appends to) and the last exception as the body. Plain SMTP is used
        /// on port 25, without SSL or credentials. An invalid address shows a message and returns
        /// before anything is sent.
        /// </summary>
        private void lblEnvoyerErreur_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            MailAddress destination = null, expediteur = null;
			try
            {
                destination = new MailAddress("support@rensatix.com");
                expediteur = new MailAddress("support@rensatix.com", "Online Store Error");
            }
            catch (System.FormatException fe)
            {
                if (fe.InnerException != null)
                {
                    MessageBox.Show(string.Format("{0} support@rensatix.com - {1} {2}", isAnglais ? "To :" : "À :", fe.Message, fe.InnerException.Message));
                }
                else
                {
                    MessageBox.Show(string.Format("{0} support@rensatix.com - {1}", isAnglais ? "To :" : "À :", fe.Message));
                }
                return;
            }

            string path = AppDomain.CurrentDomain.BaseDirectory + "params\\", filename = "onlinestore.log";
            Attachment attachment = null;
            try
            {
                // If the log file cannot be opened, the message is shown and the email is still
                // sent without an attachment.
                attachment = new Attachment(string.Format("{0}\\{1}", path, filename));
            }
            catch (Exception fe)
            {
                MessageBox.Show(fe.Message);
            }

            MailMessage courriel = new MailMessage(expediteur, destination)
            {
                Subject = "Online Store Error - " + GetNomCompagnie()
            };

            // The body is filled only after a failure was recorded; otherwise the email goes out
            // with only its subject.
            if (exception != null) courriel.Body = string.Format("{0} {1}{2}{3}{4}{5}{6}{7}{8}", DateTime.Now.ToString(), lblEntiteEnCours.Text, Environment.NewLine, exception.Message, Environment.NewLine, Environment.NewLine, exception.StackTrace, Environment.NewLine, Environment.NewLine);
            if (attachment != null) courriel.Attachments.Add(attachment);

            // Send runs on the UI thread, so the form is unresponsive until the server answers or
            // the send fails.
            SmtpClient server = new SmtpClient
            {
                Port = 25,
                DeliveryMethod = SmtpDeliveryMethod.Network,
                UseDefaultCredentials = false,
                EnableSsl = false,
                Host = "smtp.bellnet.ca"
            };
            try
            {
                server.Send(courriel);
                // The message is disposed on both the success path and the failure path, which
                // also releases the attached log file.
                courriel.Dispose();
                lblCourrielEnvoye.Visible = true;
                lblNousVousReviendrons.Visible = true;
            }
            catch (Exception fe)
            {
                courriel.Dispose();
                if (fe.InnerException != null)
                {
                    MessageBox.Show(string.Format("{0} support@rensatix.com - {1} {2}", isAnglais ? "To :" : "À :", fe.Message, fe.InnerException.Message));
                }
                else
                {
                    MessageBox.Show(string.Format("{0} support@rensatix.com - {1}", isAnglais ? "To :" : "À :", fe.Message));
                }                
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// ItemCheck fires before the item's state changes, so the loop skips e.Index and uses
        /// e.NewValue for that item instead. The fallbacks are the same as in RefreshNbreProduits.
        /// Example: unchecking the only checked category finds nothing checked, so nbreCategorie
        /// becomes the total and the global counts are shown.
        /// </summary>
        private void chkBoxCategories_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int nbreCategorie = 0, nbreProduit = 0, nbreNouveauProduits = 0;
            bool itemCheck = false;
            foreach (var item in chkBoxCategories.Items)
            {
                if (chkBoxCategories.Items.IndexOf(item) != e.Index && chkBoxCategories.GetItemChecked(chkBoxCategories.Items.IndexOf(item)))
                {
                    itemCheck = true;
                    nbreCategorie++;
                    nbreProduit += GetNbreProduit(((CategorieRensatix)item).CategorieID, txtFourn.Text.Trim());
                    nbreNouveauProduits += GetNbreNouveauProduits(((CategorieRensatix)item).CategorieID, txtFourn.Text.Trim());
                }                
            }
            if (e.NewValue == CheckState.Checked)
            {
                itemCheck = true;
                nbreCategorie++;
                nbreProduit += GetNbreProduit(((CategorieRensatix)chkBoxCategories.Items[e.Index]).CategorieID, txtFourn.Text.Trim());
                nbreNouveauProduits += GetNbreNouveauProduits(((CategorieRensatix)chkBoxCategories.Items[e.Index]).CategorieID, txtFourn.Text.Trim());
            }

            if (nbreCategorie == 0)
                nbreCategorie = chkBoxCategories.Items.Count;
            if ((nbreProduit == 0 && nbreCategorie == chkBoxCategories.Items.Count) || (!string.IsNullOrWhiteSpace(txtFourn.Text) && !itemCheck))
                nbreProduit = GetNbreProduit(0, txtFourn.Text.Trim());
            if ((nbreNouveauProduits == 0 && nbreCategorie == chkBoxCategories.Items.Count) || (!string.IsNullOrWhiteSpace(txtFourn.Text) && !itemCheck))
                nbreNouveauProduits = GetNbreNouveauProduits(0, txtFourn.Text.Trim());
            lblNbreCategorie.Text = nbreCategorie.ToString();
            lblNbreProduit.Text = nbreProduit.ToString();
            lblNbreNouveauProduits.Text = nbreNouveauProduits.ToString();
        }

        /// <summary>
        /// The checked category IDs are collected on the UI thread before Task.Run, and the task
        /// captures that list. An empty list is passed as is. The two -1 values sit where a resume
        /// passes the cached category and product indexes.
        /// </summary>
        private void btnSynchroCategorieEtProduit_Click(object sender, EventArgs e)
        {            
            FormaterControlPourLaDebutSynchro();

            List<int> categories = new List<int>();
            foreach (var item in chkBoxCategories.CheckedItems)
            {
                categories.Add(((CategorieRensatix)item).CategorieID);
            }

            Task.Run(() => Spinner_EnCours());
            HandleTask(Task.Run(() =>
            {
                // The parameters are read again inside each task, so settings changed since the
                // form loaded apply to this run.
                Poco.Parametre parametre = synchro.GetParametreEnLigne();
                synchro.Start(txtFourn.Text.Trim(), categories, parametre, Synchronisation.Boutique.boutiquePrincipal, Cache.Options.categoriesProduits, -1, -1);
                // The second store runs only after the main one has finished, in the same task. An
                // exception on the main store therefore skips the second store and faults the
                // task.
                if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                {
                    synchro.Start(txtFourn.Text.Trim(), categories, parametre, Synchronisation.Boutique.deuxiemeBoutique, Cache.Options.categoriesProduits, -1, -1);
                }
            }));
        }

        private void btnSynchroCategorie_Click(object sender, EventArgs e)
        {
            FormaterControlPourLaDebutSynchro();
            
            List<int> categories = new List<int>();
            foreach (var item in chkBoxCategories.CheckedItems)
            {
                categories.Add(((CategorieRensatix)item).CategorieID);
            }
            
            Task.Run(() => Spinner_EnCours());
            HandleTask(Task.Run(() =>
            {
                Poco.Parametre parametre = synchro.GetParametreEnLigne();
                synchro.Start(txtFourn.Text.Trim(), categories, parametre, Synchronisation.Boutique.boutiquePrincipal, Cache.Options.categories, -1, -1);
                if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                {
                    synchro.Start(txtFourn.Text.Trim(), categories, parametre, Synchronisation.Boutique.deuxiemeBoutique, Cache.Options.categories, -1, -1);
                }
            }));
        }

        /// <summary>
        /// Opens the tags dialog modally. A job starts only if the dialog sets StartSynchroTag.
        /// Tags take no category or supplier filter, and -1 sits where a resume passes the cached
        /// product index.
        /// </summary>
        private void btnTags_Click(object sender, EventArgs e)
        {
            frmTags frm = new frmTags(surf_connectionstring, isAnglais, idClientRensatix);
            frm.ShowDialog();
            if (!frm.StartSynchroTag)
                return;

            FormaterControlPourLaDebutSynchro();
            
            Task.Run(() => Spinner_EnCours());
            HandleTask(Task.Run(() =>
            {
                Poco.Parametre parametre = synchro.GetParametreEnLigne();                
                synchro.StartUpdateTags(parametre, Synchronisation.Boutique.boutiquePrincipal, -1);
                if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                {                    
                    synchro.StartUpdateTags(parametre, Synchronisation.Boutique.deuxiemeBoutique, -1);
                }
            }));
        }

        /// <summary>
        /// Looks up the out-of-stock products on the UI thread before anything is disabled. With
        /// none, a message is shown and no job starts. Otherwise the user confirms with the count
        /// in the message.
        /// </summary>
        private void btnUnpublishedOutOfStock_Click(object sender, EventArgs e)
        {
            List<ProduitRensatix> lstPorduits = synchro.GetLstProduitRensatixOutOfStock();
            string errMessage;
            if (lstPorduits.Count <= 0)
            {
                if (isAnglais)
                {
                    errMessage = "There is no product out of stock that does not allow backorder to be removed";
                }
                else
                {
                    errMessage = "Il n'y a aucun produit en rupture de stock et qui ne permet pas les commandes backorder à retirer";
                }

                MessageBox.Show(errMessage, "Attention");
                return;
            }

            if (isAnglais)
            {
                errMessage = "You have " + lstPorduits.Count.ToString() + " product(s) out of stock and that does not allow backorders still displayed on your online store. Do you want to remove them?";
            }
            else
            {
                errMessage = "Vous avez " + lstPorduits.Count.ToString() + " produit(s) en rupture de stock et qui ne permette pas les commandes backorder toujours affiché sur votre boutique en ligne. Désirez-vous les retirer ?";
            }

            var dlgResult = MessageBox.Show(errMessage, "Attention", MessageBoxButtons.YesNo);
            if (dlgResult.Equals(DialogResult.No))
                return;
            
            FormaterControlPourLaDebutSynchro();
            
            Task.Run(() => Spinner_EnCours());
            HandleTask(Task.Run(() =>
            {
                Poco.Parametre parametre = synchro.GetParametreEnLigne();
                synchro.StartUnpublishedOutOfStock(parametre, Synchronisation.Boutique.boutiquePrincipal);
                if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                {
                    synchro.StartUnpublishedOutOfStock(parametre, Synchronisation.Boutique.deuxiemeBoutique);
                }
            }));
        }

        /// <summary>
        /// Same flow as the category-and-product sync, but with the nouveauxProduits option, which
        /// is also the option a cache records for this kind of run.
        /// </summary>
        private void btnSynchroNouveauProduit_Click(object sender, EventArgs e)
        {
            FormaterControlPourLaDebutSynchro();
            
            List<int> categories = new List<int>();
            foreach (var item in chkBoxCategories.CheckedItems)
            {
                categories.Add(((CategorieRensatix)item).CategorieID);
            }

            Task.Run(() => Spinner_EnCours());
            HandleTask(Task.Run(() =>
            {
                Poco.Parametre parametre = synchro.GetParametreEnLigne();
                synchro.Start(txtFourn.Text.Trim(), categories, parametre, Synchronisation.Boutique.boutiquePrincipal, Cache.Options.nouveauxProduits, -1, -1);
                if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                {
                    synchro.Start(txtFourn.Text.Trim(), categories, parametre, Synchronisation.Boutique.deuxiemeBoutique, Cache.Options.nouveauxProduits, -1, -1);
                }
            }));
        }

        /// <summary>
        /// StartPrixPromo takes only a product start index; -1 sits where a resume passes the
        /// cached one.
        /// </summary>
        private void btnSynchroPrixPromotion_Click(object sender, EventArgs e)
        {
            FormaterControlPourLaDebutSynchro();

            List<int> categories = new List<int>();
            foreach (var item in chkBoxCategories.CheckedItems)
            {
                categories.Add(((CategorieRensatix)item).CategorieID);
            }

            Task.Run(() => Spinner_EnCours());
            HandleTask(Task.Run(() =>
            {
                Poco.Parametre parametre = synchro.GetParametreEnLigne();
                synchro.StartPrixPromo(txtFourn.Text.Trim(), categories, parametre, Synchronisation.Boutique.boutiquePrincipal, -1);
                if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                {
                    synchro.StartPrixPromo(txtFourn.Text.Trim(), categories, parametre, Synchronisation.Boutique.deuxiemeBoutique, -1);
                }                
            }));
        }

        /// <summary>
        /// Runs the inventory job with the current supplier and checked categories.
        /// Cache.Options.inventaire is passed so a failure can be resumed under that option.
        /// </summary>
        private void btnSynchroInventaire_Click(object sender, EventArgs e)
        {
            FormaterControlPourLaDebutSynchro();

            List<int> categories = new List<int>();
            foreach (var item in chkBoxCategories.CheckedItems)
            {
                categories.Add(((CategorieRensatix)item).CategorieID);
            }

            Task.Run(() => Spinner_EnCours());
            HandleTask(Task.Run(() =>
            {
                Poco.Parametre parametre = synchro.GetParametreEnLigne();
                synchro.StartInventaireAllProduct(txtFourn.Text.Trim(), categories, parametre, Synchronisation.Boutique.boutiquePrincipal, Cache.Options.inventaire, -1);
                if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                {
                    synchro.StartInventaireAllProduct(txtFourn.Text.Trim(), categories, parametre, Synchronisation.Boutique.deuxiemeBoutique, Cache.Options.inventaire, -1);
                }
            }));
        }

        /// <summary>
        /// Assumes a cache file exists, since the link is only shown when one could be read. The
        /// confirmation lists the cached option and the names of the cached categories that are
        /// still in the list; IDs with no match are left out of the names. The resumed job uses the
        /// cached category IDs and supplier, not whatever is currently checked.
        /// </summary>
        private void lblReprendreSynchro_Click(object sender, EventArgs e)
        {
            var cache = GetCache();
            string errMessage; 

            if (isAnglais)
            {
                errMessage = "Do you want to resume synchronization where it failed ?";
            }
            else
            {
                errMessage = "Désirez-vous reprendre la synchronisation là où elle a échouée ?";
            }
            errMessage += Environment.NewLine + Environment.NewLine;            
            errMessage += Cache.OptionsToString(cache.OptionDeLaSynchro, isAnglais);

            string strCategories = string.Empty;            
            cache.CategoriesFiltrer.ForEach(c => {
                var cat = categories.Find(cc => cc.CategorieID == c);
                if (cat != null)
                {
                    if(string.IsNullOrWhiteSpace(strCategories))
                    {
                        strCategories = isAnglais ? cat.DescriptionAn : cat.DescriptionFr;
                    }
                    else
                    {
                        strCategories += ", " + (isAnglais ? cat.DescriptionAn : cat.DescriptionFr);
                    }
                }                
            });
            if(!string.IsNullOrWhiteSpace(strCategories))
            {
                errMessage += Environment.NewLine;
                errMessage += (isAnglais ? "Categories : " : "Catégories : ") + strCategories;
            }
            var dlgResult = MessageBox.Show(errMessage, "Attention", MessageBoxButtons.YesNo);
            if (dlgResult.Equals(DialogResult.No))
                return;
                        
            // SetItemChecked raises ItemCheck, so each change here runs the count queries again.
            cache.CategoriesFiltrer.ForEach(c =>
            {
                for (int i = 0; i < chkBoxCategories.Items.Count; ++i)
                {
                    if (((CategorieRensatix)chkBoxCategories.Items[i]).CategorieID == c)
                    {
                        chkBoxCategories.SetItemChecked(i, true);
                        continue;
                    }
                    else if (chkBoxCategories.GetItemChecked(i))
                    {
                        chkBoxCategories.SetItemChecked(i, false);
                    }
                }              
            });

            txtFourn.Text = cache.FournisseurFiltrer;
            // Modified is forced to true so txtFourn_Validating does not return early. It then
            // looks up the cached supplier and refreshes the counts.
            txtFourn.Modified = true;
            txtFourn_Validating(null, null);
            
            FormaterControlPourLaDebutSynchro();

            Task.Run(() => Spinner_EnCours());
            // Each case resumes the store recorded in the cache from the saved indexes. After the
            // main store it runs the second store from the start (-1). If the cache names the
            // second store but that store no longer qualifies, no job runs, the task succeeds and
            // the cache file is deleted.
            switch (cache.OptionDeLaSynchro)
            {
                case Cache.Options.categories:
                case Cache.Options.categoriesProduits:
                    {
                        HandleTask(Task.Run(() =>
                        {
                            Poco.Parametre parametre = synchro.GetParametreEnLigne();
                            if (cache.boutiqueEnCours == Synchronisation.Boutique.boutiquePrincipal)
                            {
                                synchro.Start(txtFourn.Text.Trim(), cache.CategoriesFiltrer, parametre, Synchronisation.Boutique.boutiquePrincipal, cache.OptionDeLaSynchro, cache.IndexEnCoursCategorie, cache.IndexEnCoursProduit);
                                if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                                {
                                    synchro.Start(txtFourn.Text.Trim(), cache.CategoriesFiltrer, parametre, Synchronisation.Boutique.deuxiemeBoutique, cache.OptionDeLaSynchro, -1, -1);
                                }
                            }
                            else if (cache.boutiqueEnCours == Synchronisation.Boutique.deuxiemeBoutique && !string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                            {
                                synchro.Start(txtFourn.Text.Trim(), cache.CategoriesFiltrer, parametre, Synchronisation.Boutique.deuxiemeBoutique, cache.OptionDeLaSynchro, cache.IndexEnCoursCategorie, cache.IndexEnCoursProduit);
                            }                            
                        }));
                        break;
                    }                    
                // New-product runs resume only at the category level; the product index is passed
                // as -1 even when one is cached.
                case Cache.Options.nouveauxProduits:
                    {
                        HandleTask(Task.Run(() =>
                        {
                            Poco.Parametre parametre = synchro.GetParametreEnLigne();
                            if (cache.boutiqueEnCours == Synchronisation.Boutique.boutiquePrincipal)
                            {
                                synchro.Start(txtFourn.Text.Trim(), cache.CategoriesFiltrer, parametre, Synchronisation.Boutique.boutiquePrincipal, cache.OptionDeLaSynchro, cache.IndexEnCoursCategorie, -1);
                                if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                                {
                                    synchro.Start(txtFourn.Text.Trim(), cache.CategoriesFiltrer, parametre, Synchronisation.Boutique.deuxiemeBoutique, cache.OptionDeLaSynchro, -1, -1);
                                }
                            }
                            else if (cache.boutiqueEnCours == Synchronisation.Boutique.deuxiemeBoutique && !string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                            {
                                synchro.Start(txtFourn.Text.Trim(), cache.CategoriesFiltrer, parametre, Synchronisation.Boutique.deuxiemeBoutique, cache.OptionDeLaSynchro, cache.IndexEnCoursCategorie, -1);
                            }
                        }));
                        break;
                    }                    
                case Cache.Options.prixPromotions:
                    {
                        HandleTask(Task.Run(() =>
                        {
                            Poco.Parametre parametre = synchro.GetParametreEnLigne();
                            if (cache.boutiqueEnCours == Synchronisation.Boutique.boutiquePrincipal)
                            {
                                synchro.StartPrixPromo(txtFourn.Text.Trim(), cache.CategoriesFiltrer, parametre, Synchronisation.Boutique.boutiquePrincipal, cache.IndexEnCoursProduit);
                                if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                                {
                                    synchro.StartPrixPromo(txtFourn.Text.Trim(), cache.CategoriesFiltrer, parametre, Synchronisation.Boutique.deuxiemeBoutique, -1);
                                }
                            }
                            else if (cache.boutiqueEnCours == Synchronisation.Boutique.deuxiemeBoutique && !string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                            {
                                synchro.StartPrixPromo(txtFourn.Text.Trim(), cache.CategoriesFiltrer, parametre, Synchronisation.Boutique.deuxiemeBoutique, cache.IndexEnCoursProduit);
                            }
                        }));
                        break;
                    }                    
                case Cache.Options.tags:
                    {
                        HandleTask(Task.Run(() =>
                        {
                            Poco.Parametre parametre = synchro.GetParametreEnLigne();
                            if (cache.boutiqueEnCours == Synchronisation.Boutique.boutiquePrincipal)
                            {
                                synchro.StartUpdateTags(parametre, Synchronisation.Boutique.boutiquePrincipal, cache.IndexEnCoursProduit);
                                if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                                {
                                    synchro.StartUpdateTags(parametre, Synchronisation.Boutique.deuxiemeBoutique, -1);
                                }
                            }
                            else if (cache.boutiqueEnCours == Synchronisation.Boutique.deuxiemeBoutique && !string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                            {
                                synchro.StartUpdateTags(parametre, Synchronisation.Boutique.deuxiemeBoutique, cache.IndexEnCoursProduit);
                            }
                        }));
                        break;
                    }                    
                case Cache.Options.inventaire:
                    {
                        HandleTask(Task.Run(() =>
                        {
                            Poco.Parametre parametre = synchro.GetParametreEnLigne();
                            if (cache.boutiqueEnCours == Synchronisation.Boutique.boutiquePrincipal)
                            {
                                synchro.StartInventaireAllProduct(txtFourn.Text.Trim(), cache.CategoriesFiltrer, parametre, Synchronisation.Boutique.boutiquePrincipal, cache.OptionDeLaSynchro, cache.IndexEnCoursProduit);
                                if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                                {
                                    synchro.StartInventaireAllProduct(txtFourn.Text.Trim(), cache.CategoriesFiltrer, parametre, Synchronisation.Boutique.deuxiemeBoutique, cache.OptionDeLaSynchro, -1);
                                }
                            }
                            else if (cache.boutiqueEnCours == Synchronisation.Boutique.deuxiemeBoutique && !string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                            {
                                synchro.StartInventaireAllProduct(txtFourn.Text.Trim(), cache.CategoriesFiltrer, parametre, Synchronisation.Boutique.deuxiemeBoutique, cache.OptionDeLaSynchro, cache.IndexEnCoursProduit);
                            }                            
                        }));
                        break;
                    }                    
            }
        }

        /// <summary>
        /// Offers the resume link as soon as the form appears if a cache file was left by an
        /// earlier failed run.
        /// </summary>
        private void frmSynchronisation_Shown(object sender, EventArgs e)
        {
            if(GetCache() != null)
            {
                lblReprendreSynchro.BeginInvoke(new MethodInvoker(() =>
                {
                    lblReprendreSynchro.Visible = true;
                }));
            }            
        }

        /// <summary>
        /// Runs the merchant-branches job on the main store, then on the second store when it
        /// qualifies. No category or supplier filter applies.
        /// </summary>
        private void btnSynchroSuccursalesMarchand_Click(object sender, EventArgs e)
        {
            FormaterControlPourLaDebutSynchro();

            Task.Run(() => Spinner_EnCours());
            HandleTask(Task.Run(() =>
            {
                Poco.Parametre parametre = synchro.GetParametreEnLigne();
                synchro.StartSuccursaleMarchand(parametre, Synchronisation.Boutique.boutiquePrincipal);
                if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                {
                    synchro.StartSuccursaleMarchand(parametre, Synchronisation.Boutique.deuxiemeBoutique);
                }
            }));
        }

        /// <summary>
        /// Nothing changes if the search dialog closes without a supplier. Otherwise its number
        /// goes into the box and is validated right away, which fills the name label and refreshes
        /// the counts.
        /// </summary>
        private void btnRechercherFourn_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(isAnglais, surf_connectionstring);
            frm.ShowDialog();
            if (frm.FournisseurSelectionne == null)
                return;
            txtFourn.Text = frm.FournisseurSelectionne.Numero;
            txtFourn.Modified = true;
            txtFourn_Validating(null, null);
        }

        /// <summary>
        /// Acts only when Modified is true, so leaving the box without editing does nothing. Blank
        /// text clears the supplier name and recounts without a supplier. An unknown number turns
        /// the box pink, selects its text and leaves the counts unchanged. A known one shows its
        /// name and recounts. The event arguments are never used, so callers pass null.
        /// </summary>
        private void txtFourn_Validating(object sender, CancelEventArgs e)
        {
            if (!txtFourn.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtFourn.Text))
            {
                lblFourn.ResetText();
                RefreshNbreProduits();
                return;
            }

            frmRechercheFournisseur.Fournisseur fournisseur = frmRechercheFournisseur.GetFournisseurParNumero(txtFourn.Text.Trim(), surf_connectionstring);
            if (fournisseur == null)
            {
                lblFourn.ResetText();
                txtFourn.Focus();
                txtFourn.SelectAll();
                txtFourn.BackColor = Color.FromArgb(255, 192, 192);
                return;
            }
            lblFourn.Text = fournisseur.Nom;
            RefreshNbreProduits();
        }

        /// <summary>
        /// Clears the pink error background as soon as the text is edited.
        /// </summary>
        private void txtFourn_TextChanged(object sender, EventArgs e)
        {
            txtFourn.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Enter validates the supplier without leaving the box, the same way as losing focus.
        /// </summary>
        private void txtFourn_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtFourn_Validating(null, null);
            }
        }

        /// <summary>
        /// The grid is emptied and a new list created on the UI thread before the job starts. The
        /// job receives the lock object, the list and the grid, so it can add ignored products
        /// under the lock and show them. Both stores add to the same list.
        /// </summary>
        private void btnSynchroInventaireParSku_Click(object sender, EventArgs e)
        {
            FormaterControlPourLaDebutSynchro();
            lblEntiteEnCours.Text = isAnglais ? "Fetching Shopify Products" : "Récupération des produits Shopify";
            // Vider la datagrid au cas où c'est une nouvelle synchro
            dgvProduitsShopifyIgnores.Rows.Clear();
            produitsShopifyIgnores = new List<ProduitsShopifyIgnores>();
            Task.Run(() => Spinner_EnCours());
            HandleTask(Task.Run(() =>
            {
                Poco.Parametre parametre = synchro.GetParametreEnLigne();
                synchro.StartInventaireSeulementEnBatch(parametre, Synchronisation.Boutique.boutiquePrincipal, token, produitsShopifyIgnores, dgvProduitsShopifyIgnores);
                if (!string.IsNullOrWhiteSpace(parametre.UrlBoutique2) && parametre.TypeSyncBoutique2 == Poco.Parametre.VentesEnLigne.parLeMarchand)
                {
                    synchro.StartInventaireSeulementEnBatch(parametre, Synchronisation.Boutique.deuxiemeBoutique, token, produitsShopifyIgnores, dgvProduitsShopifyIgnores);
                }
            }));
        }

        /// <summary>
        /// Called for each visible cell; the grid only raises it when its VirtualMode is on. A row
        /// index past the end of the list returns without a value, so the cell stays empty. The
        /// item is read under the lock because the job may be adding to the list at that moment.
        /// </summary>
        private void dgvProduitsShopifyIgnores_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if(e.RowIndex < 0 || e.RowIndex >= produitsShopifyIgnores.Count)
            {
                return;
            }
            ProduitsShopifyIgnores produitsShopifyIgnore;
            lock (token)
            {
                produitsShopifyIgnore = produitsShopifyIgnores[e.RowIndex];
            }
            
            // Columns are matched by their design-time names. Any other column gets no value.
            switch (dgvProduitsShopifyIgnores.Columns[e.ColumnIndex].Name)
            {
                case "ColCodeProduit":
                    
                    e.Value = produitsShopifyIgnore.Sku;                    
                    break;

                case "ColProduit":

                    e.Value = produitsShopifyIgnore.Produit;
                    break;

                case "ColVariant":

                    e.Value = produitsShopifyIgnore.Variant;
                    break;
            }
        }

        /// <summary>
        /// Shows a help text explaining why store products end up in the ignored grid.
        /// </summary>
        private void btnMsgHelpProduitIgnore_Click(object sender, EventArgs e)
        {
            string text;
            if (isAnglais)
            {
                text = "Products in this table have been ignored because Rensatix is unable to identify the Rensatix product with the Shopify SKU. The product may not exist in your Rensatix app, or no SKU is recorded in the Shopify product page.";
            }
            else
            {
                text = "Les produits qui se retrouvent dans ce tableau ont été ignorés car Rensatix n'est pas en mesure d'identifier le produit Rensatix avec le sku Shopify. Il se peut que le produit n'existe pas dans votre application Rensatix ou bien aucun sku n'est enregistré dans la fiche produit Shopify.";
            }
            MessageBox.Show(text, isAnglais ? "Ignored Shopify Products" : "Produits Shopify ignorés", MessageBoxButtons.OK, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Writes the ignored products with CsvHelper using the CSVMapping class map and the
        /// invariant culture, then opens the file with the program associated with its extension.
        /// Any failure while writing or opening is shown as a message instead of being thrown.
        /// </summary>
        private void btnExportCSV_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "CSV Files | *.csv";
            var dlgResult = saveDialog.ShowDialog();
            if (dlgResult.Equals(DialogResult.Cancel))
                return;

            try
            {
                using (var writer = new StreamWriter(saveDialog.FileName, false))
                {
                    using (var csv = new CsvWriter(writer, CultureInfo.InvariantCulture))
                    {
                        csv.Context.RegisterClassMap<ProduitsShopifyIgnores.CSVMapping>();
                        csv.WriteRecords(produitsShopifyIgnores);
                    }
                }

                System.Diagnostics.Process.Start(saveDialog.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, isAnglais ? "Error" : "Erreur");
            }
        }

        /// <summary>
        /// Clears any selection as soon as it is made, so the list acts only as a status display.
        /// </summary>
        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
                e.Item.Selected = false;
        }

        /// <summary>
        /// One store product the inventory-by-SKU job could not match to a local product. Its three
        /// strings feed both the grid columns and the CSV rows.
        /// </summary>
        public class ProduitsShopifyIgnores
        {
            public string Sku { get; set; }
            public string Produit { get; set; }
            public string Variant { get; set; }

            public ProduitsShopifyIgnores(string sku, string produit, string variant)
            {
                Sku = sku;
                Produit = produit;
                Variant = variant;
            }

            /// <summary>
            /// Fixes the CSV column order and headers: SKU, Produit, Variant, at indexes 0 to 2.
            /// </summary>
            public class CSVMapping : CsvHelper.Configuration.ClassMap<ProduitsShopifyIgnores>
            {
                public CSVMapping()
                {
                    Map(m => m.Sku).Index(0).Name("SKU");
                    Map(m => m.Produit).Index(1).Name("Produit");
                    Map(m => m.Variant).Index(2).Name("Variant");
                }
            }
        }
    }
}
