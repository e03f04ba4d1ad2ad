/*
 * Hosts a web application in a WebView2 control and lets its pages drive native forms through
 * posted JSON messages. When the form is shown, it checks for the WebView2 runtime, creates a
 * browser environment in a writable folder, then navigates to the constructor's address. Failures
 * along that path hand the address to Process.Start and close the form. Messages from the page and
 * from every frame reach one handler, which drops other origins and either opens a native form or
 * stores return values in the public fields for the caller.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENSATIX
{
    public partial class frmApplicationWeb : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// This address is the first navigation target and also the reference origin that
        /// EstOrigineApplication compares incoming messages against.
        /// </summary>
        private string lienwebapp;
        /// <summary>
        /// Checked only in the Load handler, where true closes the form as soon as it loads.
        /// </summary>
        private bool closeForm = false;
        private bool maximizedWindow;
        /// <summary>
        /// When false, a fermetureformulaire message still stores its values and sets Geo_Recu but
        /// leaves the window open.
        /// </summary>
        private bool allowAutoClose = true;
        #region Variables utilisé pour la géolocalisation de l'adresse
        /// <summary>
        /// Id Projet du client
        /// </summary>
        public int IdProjet;
        /// <summary>
        /// Mode utiliser par la géolocalisation (ex: chauffeur)
        /// </summary>
        public string Geo_Mode;
        /// <summary>
        /// L'adresse est-elle en attente?
        /// </summary>
        public bool Geo_EnAttente;
        /// <summary>
        /// Id de la transaction lié par l'adresse
        /// </summary>
        public int Geo_IdTransaction;
        /// <summary>
        /// Id de l'adresse actuelle
        /// </summary>
        public int Geo_IdAdresse;
        /// <summary>
        /// Json contenant la géolocalisation ainsi que le type de géolocalisation
        /// </summary>
        public string Geo_GeoLocalisationJson;
        /// <summary>
        /// Si le point est dans la zone de travail
        /// </summary>
        public bool Geo_PoinconZoneTravail;
        /// <summary>
        /// Si le formulaire a fermé avec des infos de retour
        /// </summary>
        public bool Geo_Recu;
        /// <summary>
        /// Valeurs de retour
        /// </summary>
        public string Retval;
        #endregion
        /// <summary>
        /// Occurences s'aapandant avec l'Id de l'occurence ajouté à l'horaire
        /// </summary>
        public List<int> LstOccurenceAjoutes;
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="urllink"></param>
        /// <param name="titre"></param>
        /// <param name="maximizedWindow"></param>
        public frmApplicationWeb(string urllink, string titre, bool maximizedWindow, bool allowAutoClose = true)
        {
            // The constructor only stores settings. The browser is created later, in the Shown
            // handler.
            InitializeComponent();
            lienwebapp = urllink;
            this.maximizedWindow = maximizedWindow;
            this.allowAutoClose = allowAutoClose;
            if (Langue.IsAnglais())
                Text = "Support && Training";
            Text = titre;
            // The list starts empty, so callers can read it even if no nouvelleoccurencehoraire
            // message arrived. That message replaces it with its own list, which is null when the
            // JSON lacks one.
            LstOccurenceAjoutes = new List<int>();
        }
        #region WebView2
        /// <summary>
        /// The user-data folder goes under LocalApplicationData, or under the temp folder when the
        /// test write there fails. Source is set only after EnsureCoreWebView2Async has completed
        /// with that environment, so navigation uses it.
        /// </summary>
        private async Task InitializeBrowser()
        {
            // on specifie un repetoire où WebView2 peut creer des fichiers temporaire
            // car dans Programme_Files il nous donne des erreurs
            string localPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Rensatix");

            if (HasReadWriteAccess(localPath))
            {
                Directory.CreateDirectory(localPath);
                var env = await CoreWebView2Environment.CreateAsync(null, localPath);
                await webBrowser.EnsureCoreWebView2Async(env);
            }
            else
            {
                string fallbackPath = Path.Combine(Path.GetTempPath(), "Rensatix");
                Directory.CreateDirectory(fallbackPath);
                var env = await CoreWebView2Environment.CreateAsync(null, fallbackPath);
                await webBrowser.EnsureCoreWebView2Async(env);
            }

            // Frames created later get the same handler as the top-level page, so their messages
            // pass through the same origin check.
            webBrowser.CoreWebView2.FrameCreated += WebView_FrameCreatedDOMContentLoaded;
            webBrowser.Source = new Uri(lienwebapp);
        }

        /// <summary>
        /// An exception and a blank version string are both treated as no runtime installed.
        /// </summary>
        private bool CheckIfWebView2Installed()
        {
            string version = null;
            try
            {
                version = CoreWebView2Environment.GetAvailableBrowserVersionString();
            }
            catch (Exception)
            {
                version = null;
            }

            if (string.IsNullOrWhiteSpace(version))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Access is proven by creating the folder if needed, then writing, reading back and
        /// deleting a small file. Any exception in these steps, including from CreateDirectory,
        /// returns false.
        /// </summary>
        private bool HasReadWriteAccess(string folderPath)
        {
            try
            {
                if (!Directory.Exists(folderPath))
                    Directory.CreateDirectory(folderPath);

                string testFile = Path.Combine(folderPath, "permission_test.tmp");
                File.WriteAllText(testFile, "test");
                string readback = File.ReadAllText(testFile);
                File.Delete(testFile);

                return true;
            }
            catch
            {
                return false;
            }
        }

        private void WebView_FrameCreatedDOMContentLoaded(object sender, CoreWebView2FrameCreatedEventArgs args)
        {
            args.Frame.WebMessageReceived += webBrowser_WebMessageReceived;
        }

        /// <summary>
        /// Only scheme, host and port are compared, ignoring case, path and query. A message from
        /// another path on the same server matches, while the same host on another scheme or port
        /// does not. An unparsable source or application address returns false.
        /// </summary>
        private bool EstOrigineApplication(string source)
        {
            Uri uriSource;
            Uri uriApplication;
            if (!Uri.TryCreate(source, UriKind.Absolute, out uriSource) || !Uri.TryCreate(lienwebapp, UriKind.Absolute, out uriApplication))
                return false;
            return Uri.Compare(uriSource, uriApplication, UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /*************************************************
         * Événement CoreWebView2InitializationCompleted
         * @param {Object} sender : WebView2
         * @param {CoreWebView2InitializationCompletedEventArgs} e : CoreWebView2InitializationCompletedEventArgs
         * @return {none}
         *************************************************/
        private void webBrowser_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            // A failed initialization hands the address to Process.Start and closes the window. An
            // exception from InitializeBrowser is handled in the Shown handler instead.
            if (!e.IsSuccess)
            {
                Process.Start(lienwebapp);
                Close();
            }
        }
        #endregion
        /*************************************************
         * Événement Load - Initialisation du formulaire
         * @param {Object} sender : Form
         * @param {EventArgs} e : EventArgs
         * @return {none}
         *************************************************/
        private void frmFormation2_Load(object sender, EventArgs e)
        {
            // Maximizing in Load applies the state before the window first appears.
            if (maximizedWindow)
                WindowState = FormWindowState.Maximized;

            if (closeForm)
                Close();
        }

        /*************************************************
         * Événement NavigationStarting
         * @param {Object} sender : WebView2
         * @param {CoreWebView2NavigationStartingEventArgs} e : CoreWebView2NavigationStartingEventArgs
         * @return {none}
         *************************************************/
        private void webBrowser_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
           
        }

        private void webBrowser_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // A failed navigation, unless it was cancelled, also hands the address to
            // Process.Start, but unlike initialization failures the form stays open.
            if (!e.IsSuccess && e.WebErrorStatus != CoreWebView2WebErrorStatus.OperationCanceled)
            {
                Process.Start(lienwebapp);
            }
        }

        private async void frmFormation2_Shown(object sender, EventArgs e)
        {
            // The runtime check comes first, because creating the environment without a runtime
            // fails.
            if (!CheckIfWebView2Installed())
            {
                Process.Start(lienwebapp);
                Close();
            }
            else
            {
                try
                {
                    await InitializeBrowser();
                }
                catch (Exception)
                {
                    // The initialization event may already have opened the page and closed
                    // this window.
                    if (!IsDisposed && Visible)
                    {
                        Process.Start(lienwebapp);
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Evenement de reception des messages post par le webapp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowser_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            // Messages whose source is not on the application's origin are dropped before any
            // parsing.
            if (!EstOrigineApplication(e.Source))
                return;
            // The page must post the JSON as a string. A message that deserializes to null does
            // nothing.
            PostMessageObject obj = JsonConvert.DeserializeObject<PostMessageObject>(e.TryGetWebMessageAsString());
            if (obj != null)
            {
                switch (obj.typemessage)
                {
                    case PostMessageObject.TypeMessage.ouvrirtransaction:
                        // A non-zero idtransaction is used as is. With 0, the numeric reference
                        // string is looked up instead, so "1234" calls GetTransactionParRef(1234).
                        int id = obj.idtransaction;
                        if (id == 0)
                            id = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(obj.reference), null, null).IdTransaction;
                        // Appel du formulaire de transaction
                        frmTransaction2 transaction = new frmTransaction2(id);
                        // A null MdiParent makes the transaction form a top-level window rather
                        // than an MDI child.
                        transaction.MdiParent = null;
                        // The handler captures obj, so the script from this message runs in the
                        // page after the user closes the form; with a blank script nothing is
                        // sent. The other form-opening cases repeat this pattern.
                        transaction.FormClosed += (sender1, ex) =>
                        {
                            if (!string.IsNullOrWhiteSpace(obj.scripttoexecute))
                            {
                                webBrowser.ExecuteScriptAsync(obj.scripttoexecute);
                            }
                        };
                        transaction.Show();
                        break;
                    case PostMessageObject.TypeMessage.nouvelletransaction:
                        frmTransaction2 nouvelletransaction = new frmTransaction2(obj.typetransaction, obj.idclient, obj.idprojet);
                        nouvelletransaction.MdiParent = null;
                        nouvelletransaction.FormClosed += (sender1, ex) =>
                        {
                            if (!string.IsNullOrWhiteSpace(obj.scripttoexecute))
                            {
                                webBrowser.ExecuteScriptAsync(obj.scripttoexecute);
                            }
                        };
                        nouvelletransaction.Show();
                        break;
                    case PostMessageObject.TypeMessage.ouvrirdemandeservice:
                        // The reference must contain a '-'. The part before the first '-' is
                        // parsed as the transaction reference, so "1234-2" looks up 1234, while
                        // the full string is passed to the form.
                        frmDemandeInstallation demandedeservice = new frmDemandeInstallation(Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(obj.reference.Remove(obj.reference.IndexOf('-'))), null, null), obj.reference);
                        demandedeservice.MdiParent = null;
                        demandedeservice.FormClosed += (sender1, ex) =>
                        {
                            if (!string.IsNullOrWhiteSpace(obj.scripttoexecute))
                            {
                                webBrowser.ExecuteScriptAsync(obj.scripttoexecute);
                            }
                        };
                        demandedeservice.Show();
                        break;
                    case PostMessageObject.TypeMessage.nouvelleoccurencehoraire:
                        // The list is kept in the public field so the caller can read it after the
                        // window closes.
                        LstOccurenceAjoutes = obj.lstoccurencesajoutes;
                        Close();
                        break;
                    case PostMessageObject.TypeMessage.fermetureformulaire:
                        // These fields copy the geolocation data for the caller. Retval packs the
                        // geolocation, address field and zone flag into one JSON string. Geo_Recu
                        // lets the caller tell a message-driven close from the user closing the
                        // window.
                        Geo_Mode = obj.mode;
                        Geo_EnAttente = obj.enAttente;
                        Geo_IdTransaction = obj.idtransaction;
                        Geo_IdAdresse = obj.idadresse;
                        Geo_GeoLocalisationJson = obj.geolocalisation;
                        Geo_PoinconZoneTravail = obj.poinconZoneTravail;
                        Retval = JsonConvert.SerializeObject(new
                        {
                            Geolocalisation = obj.geolocalisation,
                            ChampAdresse = obj.champAdresse,
                            PointDansZoneTravail = obj.poinconZoneTravail
                        });
                        Geo_Recu = true;
                        if (allowAutoClose)
                            Close();
                        break;
                    case PostMessageObject.TypeMessage.ouvrirBonDeCommande:
                        frmBonDeCommande _bonDeCommande = new frmBonDeCommande();
                        // The purchase order joins this form's MDI parent, and any sibling named
                        // frmHoraire is set back to the normal window state.
                        _bonDeCommande.MdiParent = MdiParent;
                        if (MdiParent != null)
                        {
                            foreach (Form frm in MdiParent.MdiChildren)
                            {
                                if (frm.Name == "frmHoraire")
                                    frm.WindowState = FormWindowState.Normal;
                            }
                        }
                        _bonDeCommande.FormClosed += (sender1, ex) =>
                        {
                            if (!string.IsNullOrWhiteSpace(obj.scripttoexecute))
                            {
                                webBrowser.ExecuteScriptAsync(obj.scripttoexecute);
                            }
                        };
                        _bonDeCommande.Show();
                        break;
                    case PostMessageObject.TypeMessage.ouvrirFicheInventaire:
                        // A message without a product code is ignored. The Ajustement permission
                        // selects adjustment mode, otherwise consultation, and numerostock
                        // preselects a stock only when given.
                        if (!string.IsNullOrWhiteSpace(obj.codeproduit))
                        {
                            frmFicheInventaire frmFI;
                            if (Auth.Usager.Permissions.Ajustement)
                                frmFI = new frmFicheInventaire(frmFicheInventaire.Mode.ajustement, true);
                            else
                                frmFI = new frmFicheInventaire(frmFicheInventaire.Mode.consultation, true);
                            frmFI.ProduitSelectionne = obj.codeproduit;
                            if (!string.IsNullOrWhiteSpace(obj.numerostock))
                                frmFI.StockSelectionne = obj.numerostock;
                            frmFI.FormClosed += (sender1, ex) =>
                            {
                                if (!string.IsNullOrWhiteSpace(obj.scripttoexecute))
                                {
                                    webBrowser.ExecuteScriptAsync(obj.scripttoexecute);
                                }
                            };
                            frmFI.Show();
                        }
                        break;
                    case PostMessageObject.TypeMessage.fermerApplicationWeb:
                        Close();
                        break;
                }
            }
        }

        /// <summary>
        /// Holds the JSON posted by the page. Keys a message type does not use keep their defaults:
        /// 0, false or null. typetransaction is a public field rather than a property, and Json.NET
        /// fills it too.
        /// </summary>
        public class PostMessageObject
        {
            /// <summary>
            /// Each member selects one case in webBrowser_WebMessageReceived.
            /// </summary>
            public enum TypeMessage
            {
                ouvrirtransaction,
                nouvelletransaction,
                ouvrirdemandeservice,
                nouvelleoccurencehoraire,
                fermetureformulaire,
                ouvrirBonDeCommande,
                ouvrirFicheInventaire,
                fermerApplicationWeb
            }
            public Entites.Transaction.TypeDeTransaction typetransaction;
            public TypeMessage typemessage { get; set; }
            public string reference { get; set; }
            public int idtransaction { get; set; }
            public string scripttoexecute { get; set; }
            public int idclient { get; set; }
            public int idprojet { get; set; }
            public List<int> lstoccurencesajoutes { get; set; }
            /// <summary>
            /// Pour 'fermetureformulaire'
            /// </summary>
            public string mode { get; set; }
            /// <summary>
            /// Pour 'fermetureformulaire'
            /// </summary>
            public bool enAttente { get; set; }
            /// <summary>
            /// Pour 'fermetureformulaire'
            /// </summary>
            public int idadresse { get; set; }
            /// <summary>
            /// Pour 'fermetureformulaire'
            /// </summary>
            public string geolocalisation { get; set; }
            /// <summary>
            /// Pour 'fermetureformulaire'
            /// </summary>
            public string champAdresse { get; set; }
            /// <summary>
            /// Pour 'fermetureformulaire'
            /// </summary>
            public bool poinconZoneTravail { get; set; }
            /// <summary>
            /// Pour 'ouvrirficheinventaire'
            /// </summary>
            public string codeproduit { get; set; }/// <summary>
            /// Pour 'ouvrirficheinventaire'
            /// </summary>
            public string numerostock { get; set; }
        }
    }
}
