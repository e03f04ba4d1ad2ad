/*
 * Lists pending product update files stored in a Google Cloud Storage bucket for the client's
 * grouping, and applies the ones the user selects to the database. RemplirTbl reads each file not
 * yet recorded in the database and deserializes it. It keeps files that are in effect and that
 * name this merchant, and feeds them to a virtual-mode grid through the shared lstInventaires
 * list. Applying runs AppliquerMAJSelectionne on a background task, which hands each selected file
 * to SolvaRia.LireEtTraiterFichier and reports progress through the thread-marshalling setters.
 * HandleTask then reports the outcome on the UI thread and refreshes the list;
 * LireEtTraiterFichier holds a per-product merge routine of its own.
 */
using Google.Cloud.Storage.V1;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.CRM;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmForcerUpdate : QRibbonForm
    {
        /// <summary>
        /// Holds the update headers shown in the grid: row N of dgvUpdate reads element N, so every
        /// reordering must be followed by a redraw. It is rebuilt only by RemplirTbl(true),
        /// reordered by the header-click sort, trimmed by HandleTask after a successful run, and
        /// read from the background task to find the selected entries.
        /// </summary>
        private List<InventaireUpdate> lstInventaires;
        /// <summary>
        /// Delegate signatures used to re-enter the progress and label setters on the UI thread
        /// when they are called from the background synchronization task.
        /// </summary>
        public delegate void myDelegate(int Value);
        public delegate void myLabelDelegate(string Value);
        public delegate void myMaxDelegate(int Value);
        public delegate void myButtonDelegate(int Value);
        /// <summary>
        /// InitializeComponent must run first because the translation step writes to the controls
        /// and column headers it creates. The credential variable is set here so it is already in
        /// place when the grid is filled on Shown and the first StorageClient is built.
        /// </summary>
        public frmForcerUpdate()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
        }

        #region "Methodes"

        /// <summary>
        /// Only the English branch rewrites menu captions and column headers; the French branch
        /// sets only the window title, so the other captions keep their designer text. Both titles
        /// include the name of the client's grouping.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                // The grouping name comes from the Singleton's RegroupementDuClient, the same
                // value that later selects the bucket folder and the synchronize-as-solvaria
                // exception.
                Text = "Synchronize " + ControleRensatix.RegroupementToString(Singleton.GetInstance.RegroupementDuClient) + " updates";
                qitmFermer.Title = "Close";
                qitmAppliquerSelectionne.Title = "Synchronize selected updates";
                ColNumero.HeaderText = "Number";
                ColDateDebut.HeaderText = "Effective date";
                ColFinPromo.HeaderText = "Promo end";
                ColFinCoutant.HeaderText = "Promo cost end";
                ColNbrProduits.HeaderText = "Number of products";
            }
            else
            {
                Text = "Synchroniser les mises à jour " + ControleRensatix.RegroupementToString(Singleton.GetInstance.RegroupementDuClient);
            }
        }

        private void Chargement()
        {
            // The Google client libraries read GOOGLE_APPLICATION_CREDENTIALS to find application
            // default credentials, so every StorageClientBuilder.Build in this form uses the JSON
            // file under the application's params folder. The variable is process-wide and stays
            // set after the form closes.
            Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + @"\params\rensatix-storage.json");
        }

        /// <summary>
        /// With fromServer false, only the grid is redrawn from the current lstInventaires, which
        /// is used after a sort or after applied updates are removed. With true, the list is
        /// rebuilt from the bucket, which costs one listing plus one download per candidate file,
        /// all on the calling (UI) thread.
        /// </summary>
        private void RemplirTbl(bool fromServer)
        {
            Cursor = Cursors.AppStarting;
            // Clearing first matters in virtual mode: rows hold no data themselves, so the later
            // Rows.Add(count) must create exactly one row per list element for CellValueNeeded to
            // fill.
            dgvUpdate.Rows.Clear();
            if (fromServer)
            {
                lstInventaires = new List<InventaireUpdate>();
                // InfoCompagnie supplies IdMarchandRegroupement, the merchant id matched against
                // the client records inside each file and passed to ValiderSiMAJPourClient.
                Parametre.InfoCompagnie info = new Parametre.InfoCompagnie();
                // Files already recorded in the database; a name found here, compared
                // case-insensitively, is treated as handled and is never downloaded again.
                List<SolvaRia> lstFich = Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstFichiersSolvaria();

                // EmulatorOrProduction makes the builder target a storage emulator when the
                // emulator host environment variable is set, and the real service otherwise.
                StorageClient storageService = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();
                List<string> lstFichier = new List<string>();
                // ListObjects pages through every object under the grouping's synchronisation
                // prefix. The trailing slash keeps a sibling folder whose name merely starts with
                // the same text from matching.
                foreach (Google.Apis.Storage.v1.Data.Object obj in storageService.ListObjects("rensatix-storage", "Synchronisation/" + ControleRensatix.GetPathSynchronisationMiseAJour(Singleton.GetInstance.RegroupementDuClient) + "/"))
                {
                    // Stripping the prefix leaves the bare file name that serves as the key
                    // everywhere else, e.g. Synchronisation/P/u12.bin becomes u12.bin. A folder
                    // placeholder object becomes an empty string, which the .bin filter then
                    // drops.
                    lstFichier.Add(obj.Name.Replace("Synchronisation/" + ControleRensatix.GetPathSynchronisationMiseAJour(Singleton.GetInstance.RegroupementDuClient) + "/", ""));
                }

                // A single formatter serves every file. Its binder is the ProduitBinder nested in
                // frmSolvariaErreur, which resolves the serialized type names during Deserialize.
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new frmSolvariaErreur.ProduitBinder();
                // The filter keeps any name containing .bin anywhere, not only as a suffix.
                foreach (string nom in lstFichier.FindAll(n => n.Contains(".bin")))
                {
                    // Recorded files are skipped before any download, so only new files cost
                    // network time.
                    if (lstFich.Find(f => f.Fichier.ToUpper() == nom.ToUpper()) != null)
                        continue;

                    // ValiderSiMAJPourClient decides from the merchant id, file name and grouping
                    // whether the file must be opened. Item2 is the entity number stored for files
                    // that are not opened.
                    var tupleMiseAJour = Methodes.ValiderSiMAJPourClient(info.IdMarchandRegroupement, nom, Singleton.GetInstance.RegroupementDuClient);
                    bool estSolvaria = tupleMiseAJour.Item1;
                    string numeroEntite = tupleMiseAJour.Item2;
                    if (!estSolvaria)
                    {
                        // Files that are not opened are recorded with the returned entity number.
                        // The lookup by name first keeps a second load from inserting the same
                        // name twice.
                        SolvaRia fich = Singleton.GetInstance.GetDatabase.GetSolvaRia.GetFichierSolvaRiaParNomFichier(nom);
                        if (fich == null)
                        {
                            fich = new SolvaRia(0, DateTime.Now, numeroEntite, nom);
                            fich.Insert();
                        }
                    }
                    else
                    {
                        // The object is downloaded whole into memory. The Seek back to 0 is
                        // required because the download leaves the position at the end, and
                        // Deserialize reads from the current position.
                        using (MemoryStream stream = new MemoryStream())
                        {
                            storageService.DownloadObject("rensatix-storage", "Synchronisation/" + ControleRensatix.GetPathSynchronisationMiseAJour(Singleton.GetInstance.RegroupementDuClient) + "/" + nom, stream);
                            stream.Seek(0, SeekOrigin.Begin);
                            // Each file is a flat List<Produit> whose records are told apart by
                            // TypeProduit. The records are an entete header (the first one found
                            // is used), client records naming the merchants concerned, and produit
                            // records carrying the changes.
                            List<Produit> listeProduitEnregistrementsCourant = (List<Produit>)formatter.Deserialize(stream);

                            Produit entete = listeProduitEnregistrementsCourant.Find(p => p.TypeProduit == Produit.TypeProduitSolvaria.entete);

                            if (entete == null)
                                continue;
                            // Only the date part is compared, so a file effective today is listed.
                            // One effective tomorrow is skipped now, and since nothing is recorded
                            // it reappears on a later load once its date arrives.
                            if (DateTime.Now.Date < entete.DateEntreeVigueurSolvaria.Date)
                                continue;
                            // A file with no client record whose IdClient equals this merchant's
                            // id is not listed. Nothing is recorded for it here, so it is examined
                            // again on every load.
                            if (listeProduitEnregistrementsCourant.Find(c => c.TypeProduit == Produit.TypeProduitSolvaria.client && c.IdClient == info.IdMarchandRegroupement) == null)
                            {
                                continue;
                            }
                            else
                            {
                                DateTime? dateDebutPromotion = null;
                                DateTime? dateFinPromotion = null;
                                // Promotion dates are shown only for modification files holding
                                // more than one record. They come from the first produit record,
                                // so if that product has no dates the promo columns stay empty
                                // even when others have dates. The Find can still return null when
                                // the extra records are all client records.
                                if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification && listeProduitEnregistrementsCourant.Count > 1)
                                {
                                    Produit produitPourPromotion = listeProduitEnregistrementsCourant.Find(pr => pr.TypeProduit == Produit.TypeProduitSolvaria.produit);

                                    if (produitPourPromotion != null)
                                    {
                                        // AuPromotion fills the grid's promo-end column and
                                        // FinPromoCoutant the cost-promo-end column, through
                                        // DateFinPromotion and DateFinCoutantPromotion.
                                        dateDebutPromotion = produitPourPromotion.AuPromotion;
                                        dateFinPromotion = produitPourPromotion.FinPromoCoutant;
                                    }
                                }
                                InventaireUpdate inv = new InventaireUpdate(entete.numUpdate, entete.DateGenere, entete.DateEntreeVigueurSolvaria, dateDebutPromotion, dateFinPromotion, entete.DescriptionSolvaria, entete.TypeDeMiseAJour, true, nom, 0, null, null, false, false);
                                // Counts only produit records, excluding the header and client
                                // records, e.g. 1 header, 2 clients and 40 products give 40.
                                inv.NbrProduits = listeProduitEnregistrementsCourant.FindAll(p => p.TypeProduit == Produit.TypeProduitSolvaria.produit).Count;
                                lstInventaires.Add(inv);

                            }
                        }
                    }
                }
                // Orders by effective date, then by update number, so same-day updates appear and
                // are processed in number order. For example, (#7, day 2), (#5, day 3) and (#6,
                // day 2) become #6, #7, #5.
                lstInventaires = lstInventaires.OrderBy(l => l.DateDebut).ThenBy(l => l.IdInventaireUpdate).ToList();
            }
            // Rows.Add(0) would throw ArgumentOutOfRangeException, hence the guard; the added rows
            // are empty and filled on demand by dgvUpdate_CellValueNeeded.
            if (lstInventaires.Count > 0)
                dgvUpdate.Rows.Add(lstInventaires.Count);
            dgvUpdate.ClearSelection();
            Cursor = Cursors.Default;

        }

        /// <summary>
        /// Uses BeginInvoke, so the worker thread queues the update and moves on without waiting.
        /// Values above Maximum are dropped because assigning them to ProgressBar.Value throws,
        /// e.g. with Maximum still 40 from a previous file, a value of 41 is ignored until SetMax
        /// raises the limit.
        /// </summary>
        public void SetProgress(int Value)
        {
            if (this.pbQuantite.InvokeRequired)
            {
                myDelegate md = new myDelegate(SetProgress);
                this.BeginInvoke(md, Value);
            }
            else
            {
                if (Value > pbQuantite.Maximum)
                    return;
                pbQuantite.Value = Value;
                pbQuantite.Update();
            }
        }

        /// <summary>
        /// Invoke blocks the worker until the label has changed, so the message is on screen before
        /// the file it announces is processed. InvokeRequired is read on pbQuantite, which lives on
        /// the same form thread as lblInfo.
        /// </summary>
        private void SetQuantite(string message)
        {
            if (this.pbQuantite.InvokeRequired)
            {
                myLabelDelegate md = new myLabelDelegate(SetQuantite);
                this.Invoke(md, message);
            }
            else
            {
                lblInfo.Text = message;
                lblInfo.Update();
            }
        }

        /// <summary>
        /// Also synchronous through Invoke, so the new Maximum is set before any later SetProgress
        /// message is handled. Messages posted to the UI thread are processed in order.
        /// </summary>
        public void SetMax(int Value)
        {
            if (this.pbQuantite.InvokeRequired)
            {
                myMaxDelegate md = new myMaxDelegate(SetMax);
                this.Invoke(md, Value);
            }
            else
            {
                pbQuantite.Maximum = Value;
                pbQuantite.Update();
            }
        }

        /// <summary>
        /// Applies one update file to the database named by database and address, using reference
        /// lists passed in so that a batch resolves them only once. The file is recorded and its
        /// raw bytes stored. Each produit record is then merged into an existing product or created
        /// as a new one. Finally the file number is stamped and users holding the notification
        /// permission are notified.
        /// </summary>
        public void LireEtTraiterFichier(string nom, string database, string repertoireRensatix,
            List<Categories> lstCategories, List<Mesure> lstUnitesVente, List<Fournisseur> lstFournisseurs, List<Fournisseur> lstFournisseursActif, List<SolvaRia.Referencement> lstReferencements, List<UAchat> lstUachats, Parametre.InfoCompagnie info, string address, List<FournisseurNonSynchronise> lstFournAIgnorer)
        {
            // A fresh GetDatabase instance is used for every read in this method, and each call
            // targets the explicit database and address rather than the Singleton's connection.
            GetDatabase gd = new GetDatabase();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new frmSolvariaErreur.ProduitBinder();
            StorageClient storageService = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();
            using (MemoryStream stream = new MemoryStream())
            {
                storageService.DownloadObject("rensatix-storage", "Synchronisation/" + ControleRensatix.GetPathSynchronisationMiseAJour(Singleton.GetInstance.RegroupementDuClient) + "/" + nom, stream);
                stream.Seek(0, SeekOrigin.Begin);
                // Deserialization happens before any database write, so an unreadable file throws
                // without recording anything.
                List<Produit> listeProduitEnregistrementsCourant = (List<Produit>)formatter.Deserialize(stream);

                Produit entete = listeProduitEnregistrementsCourant.Find(p => p.TypeProduit == Produit.TypeProduitSolvaria.entete);

                // With no header, or a date not yet reached, the method returns without recording
                // the file, so it stays pending and can be offered again later.
                if (entete == null)
                    return;
                if (DateTime.Now.Date < entete.DateEntreeVigueurSolvaria.Date)
                    return;

                // The file row is created on first sight with entity number "0". Its IdSolvaRia
                // keys the stored bytes and every error row inserted below.
                SolvaRia fich = gd.GetSolvaRia.GetFichierSolvaRiaParNomFichier(nom);
                if (fich == null)
                {
                    fich = new SolvaRia(0, DateTime.Now, "0", nom);
                    fich.Insert(database, address);
                }

                // Files that do not name this merchant are closed out at once: only their number
                // is written and no product is touched. numUpdate 12 is stored as "12", while 0 is
                // stored as "01".
                if (listeProduitEnregistrementsCourant.Find(c => c.TypeProduit == Produit.TypeProduitSolvaria.client && c.IdClient == info.IdMarchandRegroupement) == null)
                {
                    string nn = entete.numUpdate.ToString();
                    if (entete.numUpdate == 0)
                        nn = "01";
                    fich.NumeroFichier = nn;
                    fich.UpdateNumeroFichier(database, address);
                    return;
                }

                // Raw bytes are stored once per file. MemoryStream.ToArray returns the whole
                // buffer whatever the current position, so the earlier Deserialize does not
                // shorten it.
                SolvaRia.FichierBin bin = gd.GetSolvaRia.GetFichierBinParIdSolvaria(fich.IdSolvaRia, database, address);
                if (bin == null)
                {
                    bin = new SolvaRia.FichierBin(fich.IdSolvaRia, stream.ToArray(), entete.TypeDeMiseAJour);
                    bin.Insert(database, address);
                }

                // The maximum is the product-record count and count starts at 1, so the bar
                // reaches Maximum on the last product, e.g. 40 products give Maximum 40 and values
                // 1 to 40.
                SetMax(listeProduitEnregistrementsCourant.FindAll(pr => pr.TypeProduit == Produit.TypeProduitSolvaria.produit).Count);
                int count = 1;

                // Fetched once before the loop. The same user list receives the per-product banner
                // notices and the final summary notice.
                List<Usager> lstPermissionNotifRegroupement = gd.GetUsager.GetLstUsagerParPermission("notif_update_regroupement", database, address);
                int idClientRensatix = UserSql.GetIdClientRensatixParDb(database);
                ModuleRensatix modClient = UserSql.GetModuleClient(idClientRensatix);
                // bureauChef is true only when the client's module exists and is flagged
                // EstBureauChefRegroupement. It gates several purchase-cost and online-sale
                // changes below, while retail prices are written without it.
                bool bureauChef = false;
                if (modClient != null && modClient.EstBureauChefRegroupement)
                    bureauChef = true;

                // Only produit records are processed; header and client records in the same list
                // are ignored by this loop.
                foreach (Produit p in listeProduitEnregistrementsCourant.FindAll(pr => pr.TypeProduit == Produit.TypeProduitSolvaria.produit))
                {
                    // Progress is reported before any skip, so skipped products still advance the
                    // bar.
                    SetProgress(count);
                    count++;
                    // Products whose modified supplier number is on the do-not-synchronize list
                    // are skipped, case-insensitively, before any lookup or write. A record
                    // without NumeroFournisseurModifie is never skipped here.
                    if (p.NumeroFournisseurModifie != null && lstFournAIgnorer.Find(f => f.NumeroFournisseur.ToUpper() == p.NumeroFournisseurModifie.ToUpper()) != null)
                    {
                        continue;
                    }
                    Produit prod = null;
                    string numFourn = p.NumeroFournisseur;
                    // For modification files, the product is located under the modified supplier,
                    // e.g. a product moving from supplier A to B is searched among B's product
                    // codes.
                    if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification)
                    {
                        numFourn = p.NumeroFournisseurModifie;
                    }
                    // Active suppliers are matched by number, case-insensitively. When none
                    // matches, a fournisseur-type Referencement maps the file's number to a local
                    // supplier id, which is looked up among all suppliers, active or not.
                    Fournisseur fourn = lstFournisseursActif.Find(f => !string.IsNullOrWhiteSpace(numFourn) && f.Numero.ToUpper() == numFourn.ToUpper());

                    if (fourn == null && !string.IsNullOrWhiteSpace(numFourn))
                    {
                        SolvaRia.Referencement referenceFourn = lstReferencements.Find(r => r.TypeErreur == SolvaRia.Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == numFourn.ToUpper());
                        if (referenceFourn != null)
                            fourn = lstFournisseurs.Find(f => f.IdFournisseur == referenceFourn.IdEntiteRensatix);
                    }

                    if (fourn != null)
                    {
                        // Product resolution first tries the supplier's product code
                        // (ProduitFournisseur). It falls back to the product number, so a product
                        // renumbered locally can still be found through its supplier code.
                        Produit.ProduitFournisseur pf = gd.GetProduit.GetProduitFournisseurParCodeEtIdFournisseur(p.numero, fourn.IdFournisseur, database, address);
                        if (pf != null)
                            prod = gd.GetProduit.GetProduitParId(pf.IdProduit, database, address);
                    }
                    if (prod == null)
                        prod = gd.GetProduit.GetProduitParNumero(p.numero, database, address);

                    // A found product is merged according to the header's update type; a record
                    // with no matching product is created by the final else branch.
                    if (prod != null)
                    {
                        Produit.ProduitSolvaria prodFlor = gd.GetSolvaRia.GetProduitSolvaria(prod.id, database, address);
                        // estBanniereNouvellement becomes true when the ProduitSolvaria record is
                        // created here, or when an existing record had ProduitBanniere false.
                        bool estBanniereNouvellement = false;
                        if (prodFlor == null)
                        {
                            // Created with status nonApplicable and no withdrawal date. For
                            // modification, nouveau and retrait files, the record is read again
                            // and its status set by the type branch below.
                            prodFlor = new Produit.ProduitSolvaria(prod.id, Produit.StatutSolvaria.nonApplicable, null, false, false, true, p.VenduEnLigneModifie);
                            prodFlor.HorsProgramme = p.HorsProgrammeModifie;
                            prodFlor.ConceptF = p.ConceptFModifie;
                            prodFlor.Insert(database, address);
                            estBanniereNouvellement = true;
                        }
                        else
                        {
                            if (!prodFlor.ProduitBanniere)
                            {
                                prodFlor.ProduitBanniere = true;
                                prodFlor.UpdateProduitBanniere(database, address);
                                estBanniereNouvellement = true;
                            }
                        }

                        // Banner-join notices are sent only for numbered updates (numUpdate
                        // greater than 0), one insert per permitted user. The same Notification
                        // object is reused with only the message and recipient changed, and
                        // ValeurModifie is 1 here against 0 for the end-of-file summary.
                        if (entete.numUpdate > 0 && estBanniereNouvellement)
                        {
                            Notification inj = new Notification();
                            inj.typeNotification = Notification.TypeNotification.solvaria;
                            inj.AGroupeUsager = Notification.GroupNotification.aucun;
                            inj.numReference = prod.numero;
                            inj.datePrevue = DateTime.MinValue;
                            inj.DateRequise = DateTime.MinValue;
                            inj.DeUsager = 1;
                            inj.Date = DateTime.Now;
                            inj.IdTransactionRetour = 0;
                            inj.ModificationFaite = false;
                            inj.ValeurModifie = 1f;
                            inj.IdTransacPrincipale = 0;
                            inj.idLigneTransaction = 0;
                            inj.IdSuccursale = 0;
                            inj.idSuccCible = 0;

                            foreach (Usager use in lstPermissionNotifRegroupement)
                            {
                                // Langue converted to true gets the English text built with
                                // DescriptionAnModifie; false gets the French text with
                                // DescriptionFrModifie. Both name the client module's grouping.
                                if (Convert.ToBoolean(use.Langue))
                                    inj.Commentaire = inj.Commentaire = "This product " + prod.numero.ToUpper() + " : " + p.DescriptionAnModifie + string.Format(" will now be updated by the {0} banner.",
                                        ControleRensatix.RegroupementToString((ControleRensatix.Regroupement)modClient.Regroupement));
                                else
                                    inj.Commentaire = "Ce produit " + prod.numero.ToUpper() + " : " + p.DescriptionFrModifie + " sera désormais mis à jour par la bannière " + ControleRensatix.RegroupementToString((ControleRensatix.Regroupement)modClient.Regroupement);
                                // AUsager is set per iteration before each insert, so each user
                                // gets a separate notification row.
                                inj.AUsager = use.Id;
                                inj.InsertDuMobile(1, database, address);
                            }
                        }

                        if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification)
                        {
                            // Modification branch: resolves category, sales unit, supplier and
                            // purchase unit from the file, and writes an error row for each that
                            // cannot be resolved. It then updates stock, supplier agreement,
                            // banner record and product fields, respecting the price and cost
                            // freezes.
                            string numerofournisseur = p.NumeroFournisseur;
                            string categorieFr = p.CategorieModifie;
                            string categorieAn = p.CategorieModifieAn;
                            string unitemesurecode = p.UniteMesureCode;

                            // The category matches on either its French or English description,
                            // and the unit on either code, all case-insensitively.
                            Categories cat = lstCategories.Find(c => c.DescriptionFr.ToUpper() == categorieFr.ToUpper() || c.DescriptionAn.ToUpper() == categorieAn.ToUpper());
                            Mesure unitemesure = lstUnitesVente.Find(u => u.Code.ToUpper() == unitemesurecode.ToUpper() || u.CodeAn.ToUpper() == unitemesurecode.ToUpper());
                            Fournisseur fournisseur = lstFournisseursActif.Find(f => !string.IsNullOrWhiteSpace(numerofournisseur) && f.Numero.ToUpper() == numerofournisseur.ToUpper());
                            UAchat uachat = lstUachats.Find(u => u.descriptionAn.ToUpper() == p.UniteAchatModifie.ToUpper() || u.descriptionFr == p.UniteAchatModifie.ToUpper()); // Est un string a partir d'update V6

                            // This repeats the branch condition, so it holds here. Unit and
                            // supplier are re-resolved from the Modifie fields, replacing the
                            // lookups just made, while the category stays on CategorieModifie.
                            if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification)
                            {
                                numerofournisseur = p.NumeroFournisseurModifie;
                                unitemesurecode = p.UniteMesureModifie;
                                unitemesure = lstUnitesVente.Find(u => u.Code.ToUpper() == p.UniteMesureModifie.ToUpper() || u.CodeAn.ToUpper() == p.UniteMesureModifie.ToUpper());
                                fournisseur = lstFournisseursActif.Find(f => !string.IsNullOrWhiteSpace(p.NumeroFournisseurModifie) && f.Numero.ToUpper() == p.NumeroFournisseurModifie.ToUpper());
                            }
                            // Unmatched values fall back to Referencement mappings, which link a
                            // raw file value (ValeurXml) to a local entity id by error type. The
                            // supplier mapping is tried only for a non-blank number.
                            if (cat == null)
                            {
                                SolvaRia.Referencement referenceCat = lstReferencements.Find(r => r.TypeErreur == SolvaRia.Erreur.Type.categorie && (r.ValeurXml.ToUpper() == categorieFr.ToUpper() || r.ValeurXml.ToUpper() == categorieAn.ToUpper()));
                                if (referenceCat != null)
                                    cat = lstCategories.Find(c => c.IdCategorie == referenceCat.IdEntiteRensatix);
                            }

                            if (unitemesure == null)
                            {
                                SolvaRia.Referencement referenceUm = lstReferencements.Find(r => r.TypeErreur == SolvaRia.Erreur.Type.um && r.ValeurXml.ToUpper() == unitemesurecode.ToUpper());
                                if (referenceUm != null)
                                    unitemesure = lstUnitesVente.Find(u => u.Id == referenceUm.IdEntiteRensatix);
                            }

                            if (fournisseur == null && !string.IsNullOrWhiteSpace(numerofournisseur))
                            {
                                SolvaRia.Referencement referenceFourn = lstReferencements.Find(r => r.TypeErreur == SolvaRia.Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == numerofournisseur.ToUpper());
                                if (referenceFourn != null)
                                    fournisseur = lstFournisseurs.Find(f => f.IdFournisseur == referenceFourn.IdEntiteRensatix);
                            }


                            // One Erreur row is written per unresolved item, keyed by the file's
                            // IdSolvaRia and carrying the raw values; a product missing both
                            // category and unit gets two rows.
                            if (cat == null)
                            {
                                SolvaRia.Erreur Categorieerreur = new SolvaRia.Erreur(0, fich.IdSolvaRia, p.numero, p.descriptionFr, p.descriptionAn, categorieFr, unitemesurecode, numerofournisseur, SolvaRia.Erreur.Type.categorie);
                                Categorieerreur.Insert(database, address);
                            }
                            if (unitemesure == null)
                            {
                                SolvaRia.Erreur UMerreur = new SolvaRia.Erreur(0, fich.IdSolvaRia, p.numero, p.descriptionFr, p.descriptionAn, categorieFr, unitemesurecode, numerofournisseur, SolvaRia.Erreur.Type.um);
                                UMerreur.Insert(database, address);
                            }
                            if (fournisseur == null && !string.IsNullOrWhiteSpace(numerofournisseur))
                            {
                                SolvaRia.Erreur Fourniserreur = new SolvaRia.Erreur(0, fich.IdSolvaRia, p.numero, p.descriptionFr, p.descriptionAn, categorieFr, unitemesurecode, numerofournisseur, SolvaRia.Erreur.Type.fournisseur);
                                Fourniserreur.Insert(database, address);
                            }

                            // Without a category or unit the product is left untouched. A missing
                            // supplier also skips it, except when the client's grouping is
                            // solvaria, where products are updated without one.
                            if (cat == null || unitemesure == null)
                                continue;
                            if (fournisseur == null && Singleton.GetInstance.RegroupementDuClient != ControleRensatix.Regroupement.solvaria)
                            {
                                continue;
                            }
                            // The category changes only if the current one cannot be read or has
                            // the same reservation mode as the new one. Otherwise the product
                            // keeps its category and cat switches to it, so the stock logic
                            // follows the existing mode. For example, current reserveQteDisponible
                            // with file category genereStock leaves the category unchanged.
                            if (prod.categorie != cat.IdCategorie)
                            {
                                Categories catTMP = gd.GetCategorie.GetCategorieParId(prod.categorie, database, address);
                                if (catTMP == null)
                                {
                                    prod.categorie = cat.IdCategorie;
                                }
                                else
                                {
                                    if (catTMP.ModeDeReservation == cat.ModeDeReservation)
                                    {
                                        prod.categorie = cat.IdCategorie;
                                    }
                                    else
                                    {
                                        cat = catTMP;
                                    }
                                }
                            }

                            // Read again here because the banner step above may have just created
                            // the record.
                            Produit.ProduitSolvaria flor = gd.GetSolvaRia.GetProduitSolvaria(prod.id, database, address);
                            Stock stock = gd.GetStock.GetStockParIdProduit(prod.id, database, address);
                            // A positive modified value wins over the base update value, e.g.
                            // PrixModifie 0 with PrixUpdate 19.99 gives 19.99, while PrixModifie
                            // 17.50 gives 17.50.
                            double prix = p.PrixModifie > 0 ? Convert.ToDouble(p.PrixModifie) : Convert.ToDouble(p.PrixUpdate);
                            double cout = p.CoutModifie > 0 ? Convert.ToDouble(p.CoutModifie) : Convert.ToDouble(p.CoutUpdate);


                            //Si Mode reservation prend stock courant
                            if (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable)//Si reserver stock / reserver qte dispo
                            {
                                if (stock == null)
                                {
                                    // For reservation categories the product's current stock row
                                    // is edited in place. When there is none, one is rebuilt from
                                    // the record, the resolved category and supplier, and the
                                    // effective date.
                                    stock = SolvaRia.RecreerStockSiNullParErreur(database, p, prod, cat, fournisseur, entete.DateEntreeVigueurSolvaria.Date, entete.TypeDeMiseAJour, address);
                                }
                                //Mettre le gel des prix actif du produit sur le stock (une seule fois si numupdate= 0). Le gel couts est pris du stock
                                if (entete.numUpdate == 0 && flor != null && stock != null && stock.GelerPrix && !flor.GelerPrix)
                                {
                                    flor.GelerPrix = stock.GelerPrix;
                                    flor.UpdateGelerCoutEtPrix(database, address);

                                }

                                if (flor == null || !flor.GelerCout)
                                {
                                    // Unless costs are frozen, a head-office client outside
                                    // grouping 3 moves the current purchase cost to DernierCout
                                    // before writing the new one. For example, coutAchat 8 and
                                    // cout 9 give DernierCout 8 and coutAchat 9.
                                    if (bureauChef && modClient.Regroupement != 3)
                                    {
                                        stock.DernierCout = stock.coutAchat;
                                        stock.coutAchat = cout;
                                    }
                                }

                                // The retail price is written unless prices are frozen; when no
                                // ProduitSolvaria exists yet, neither freeze applies.
                                if (flor == null || !flor.GelerPrix)
                                    stock.PrixDetail = prix;
                                if (p.ContenantTotal > 0)
                                {
                                    stock.ContenantTotal = p.ContenantTotal;
                                }
                                // For reserveQteDisponible, the average cost is reset to the new
                                // purchase cost only when nothing is on hand or on order, so the
                                // value of existing inventory is not restated.
                                if (cat.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible && prod.coutMoyen != stock.coutAchat)
                                {
                                    if (bureauChef)
                                    {
                                        if ((flor == null || !flor.GelerCout) && modClient.Regroupement != 3)
                                        {
                                            GetDatabase.StructInventaire inv = gd.GetInventaire.GetInventaireParProduit(prod.id, false, database);
                                            if (inv.enmain == 0 && inv.encommande == 0)
                                                prod.coutMoyen = stock.coutAchat;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Non-reservation categories work with numbered stock rows; last
                                // is the most recent row returned by the invoicing lookup.
                                Stock last = gd.GetFacturation.GetDernierStockPourProduit(prod.id, database, address);
                                //Mettre le gel des prix actif du produit sur le stock (une seule fois si numupdate= 0). Le gel couts est pris du stock
                                if (flor != null && ((flor.GelerCout || modClient.Regroupement == 3) && flor.GelerPrix))
                                {
                                    // When both freezes apply (grouping 3 counts as a cost
                                    // freeze), no new row is made: the latest stock is reused, or
                                    // one is rebuilt when there is none.
                                    if (last != null)
                                    {
                                        stock = last;
                                    }
                                    else
                                    {
                                        stock = SolvaRia.RecreerStockSiNullParErreur(database, p, prod, cat, fournisseur, entete.DateEntreeVigueurSolvaria.Date, entete.TypeDeMiseAJour, address);
                                    }
                                }
                                else if (last == null || (last != null && last.numero != 1 && (fournisseur != null && fournisseur.Numero != last.fournisseur)))
                                {
                                    // A new row number 1, starting on the effective date, is made
                                    // when there is no previous stock. It is also made when the
                                    // previous row is not number 1 and a resolved supplier differs
                                    // from its supplier. The new row inherits price and costs from
                                    // the previous row before the file's values apply. A previous
                                    // row number 1 is reused instead, and any other case keeps the
                                    // current stock read earlier.
                                    stock = new Stock();
                                    stock.idProduit = prod.id;
                                    stock.numero = 1;
                                    stock.dateDebut = entete.DateEntreeVigueurSolvaria;
                                    if (last != null)
                                    {
                                        stock.PrixDetail = last.PrixDetail;
                                        stock.coutAchat = last.coutAchat;
                                        stock.DernierCout = last.DernierCout;
                                    }
                                    // A price freeze found on the previous row is copied to the
                                    // banner record only for update number 0.
                                    if (entete.numUpdate == 0 && flor != null && last != null && last.GelerPrix && !flor.GelerPrix)
                                    {
                                        flor.GelerPrix = last.GelerPrix;
                                        flor.UpdateGelerCoutEtPrix(database, address);
                                    }
                                    if (flor == null || !flor.GelerCout)
                                    {
                                        if (modClient.Regroupement != 3)
                                        {
                                            // Here the cost shift needs no head-office check, only
                                            // a grouping other than 3 and no cost freeze.
                                            stock.DernierCout = stock.coutAchat;
                                            stock.coutAchat = cout;
                                        }
                                    }

                                    if (flor == null || !flor.GelerPrix)
                                        stock.PrixDetail = prix;

                                    if (p.ContenantTotal > 0)
                                    {
                                        stock.ContenantTotal = p.ContenantTotal;
                                    }

                                    // This runs after the file's ContenantTotal, so when a
                                    // previous row exists its NbreUnite and ContenantTotal win.
                                    // The modified values applied further down can still replace
                                    // them.
                                    if (last != null)
                                    {
                                        stock.NbreUnite = last.NbreUnite;
                                        stock.ContenantTotal = last.ContenantTotal;
                                    }

                                    // The stock's supplier is taken from numerofournisseur,
                                    // matched exactly (case-sensitive) among active suppliers,
                                    // then through the supplier mapping.
                                    Fournisseur fournTempStock = null;
                                    if (!string.IsNullOrWhiteSpace(numerofournisseur))
                                        fournTempStock = lstFournisseursActif.Find(f => f.Numero == numerofournisseur);
                                    if (fournTempStock == null && !string.IsNullOrWhiteSpace(numerofournisseur))
                                    {
                                        SolvaRia.Referencement referenceFourn = lstReferencements.Find(r => r.TypeErreur == SolvaRia.Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == numerofournisseur.ToUpper());
                                        if (referenceFourn != null)
                                            fournTempStock = lstFournisseurs.Find(f => f.IdFournisseur == referenceFourn.IdEntiteRensatix);
                                    }

                                    if (fournTempStock != null)
                                    {
                                        stock.fournisseur = fournTempStock.Numero;
                                        // The transport provision is looked up for the supplier
                                        // and the product's category, and copied only when it is
                                        // positive.
                                        Entente.Detail provisionTransport = gd.GetProvisionTransport.GetDetail(fournTempStock.IdFournisseur, prod.categorie, database, address);
                                        if (provisionTransport != null && provisionTransport.ProvisionUnitaire > 0)
                                            stock.prixTransport = provisionTransport.ProvisionUnitaire;
                                    }
                                }
                                else if (last != null && last.numero == 1)
                                {
                                    stock = last;
                                }
                                // Reached when the reused row is null or the fall-through kept no
                                // stock; the row is then rebuilt from the record.
                                if (stock == null)
                                {
                                    stock = SolvaRia.RecreerStockSiNullParErreur(database, p, prod, cat, fournisseur, entete.DateEntreeVigueurSolvaria.Date, entete.TypeDeMiseAJour, address);
                                }
                            }

                            // The ProduitAcomba descriptions are overwritten with the file's
                            // modified values, and the row is inserted the first time.
                            Produit.ProduitAcomba pAc = gd.GetSolvaRia.GetProduitAcomba(prod.id, database, address);
                            if (pAc == null)
                            {
                                pAc = new Produit.ProduitAcomba(prod.id, p.DescriptionAcombaFrModifie, p.DescriptionAcombaAnModifie);
                                pAc.Insert(database, address);
                            }
                            else
                            {
                                pAc.DescriptionFr = p.DescriptionAcombaFrModifie;
                                pAc.DescriptionAn = p.DescriptionAcombaAnModifie;
                                pAc.Update(database, address);
                            }
                            // A product with no withdrawal status (nonApplicable) always takes the
                            // file's status. One already withdrawn or discontinued takes it only
                            // when its date is missing or earlier than the file's generation date,
                            // and the description lacks *Auto*. For example, retire dated day 10
                            // with a file generated day 15 is replaced, while a file generated day
                            // 5 keeps it.
                            if (flor == null)
                            {
                                flor = new Produit.ProduitSolvaria(prod.id, p.statut, p.DateRetrait, false, false, true, p.VenduEnLigneModifie);
                                flor.HorsProgramme = p.HorsProgrammeModifie;
                                flor.ConceptF = p.ConceptFModifie;
                                flor.Insert(database, address);
                            }
                            else
                            {
                                if (flor.StatutRetrait != Produit.StatutSolvaria.nonApplicable)
                                {
                                    if ((flor.DateRetrait == null || flor.DateRetrait.Value.Date < entete.DateGenere) && !entete.DescriptionSolvaria.Contains("*Auto*"))
                                    {
                                        flor.StatutRetrait = p.statut;
                                        flor.DateRetrait = p.DateRetrait;
                                    }
                                }
                                else
                                {
                                    flor.StatutRetrait = p.statut;
                                    flor.DateRetrait = p.DateRetrait;
                                }
                                // Every existing product touched by this branch is flagged as a
                                // banner product, with online sale, out-of-program and concept
                                // taken from the file.
                                flor.ProduitBanniere = true;
                                flor.SeVendEnLigne = p.VenduEnLigneModifie;
                                flor.HorsProgramme = p.HorsProgrammeModifie;
                                flor.ConceptF = p.ConceptFModifie;
                                flor.UpdateStatutEtBanniere(database, address);
                            }
                            // Length, colour and style are copied as given. Width, unit count and
                            // total container replace stored values only when positive.
                            prod.Longueur = p.LongueurModifie;
                            if (p.LargeurModifie > 0)
                                prod.Largeur = p.LargeurModifie;
                            prod.Couleur = p.CouleurModifie;
                            prod.Style = p.StyleModifie;
                            if (p.NbrUniteModifie > 0)
                                stock.NbreUnite = p.NbrUniteModifie;
                            if (p.ContenantTotalModifie > 0)
                                stock.ContenantTotal = p.ContenantTotalModifie;

                            // A positive BoiteParPalette replaces the stored one. Otherwise the
                            // stored value takes the modified one only when it still equals the
                            // file's current or former value, so a locally entered count is kept.
                            if (p.BoiteParPaletteModifie > 0)
                                stock.BoiteParPalette = p.BoiteParPaletteModifie;
                            else if (stock.BoiteParPalette != null && (stock.BoiteParPalette == p.BoiteParPalette || stock.BoiteParPalette == p.AncienneBoiteParPalette))
                                stock.BoiteParPalette = p.BoiteParPaletteModifie;

                            // Only a head-office client applies the online-sale flag, and only to
                            // switch it off when the file changes it: true to false is applied,
                            // false to true is not.
                            if (bureauChef && p.VenduEnLigne != p.VenduEnLigneModifie && !p.VenduEnLigneModifie/*a moins de dire false le catalogue est le maitre ici par force de vente en ligne*/)
                                stock.VenduEnLigne = p.VenduEnLigneModifie;

                            if (fournisseur != null)
                            {
                                // The resolved supplier becomes the stock's supplier, and its
                                // positive transport provision for the product's category is
                                // copied.
                                stock.fournisseur = fournisseur.Numero;
                                Entente.Detail provisionTransport = gd.GetProvisionTransport.GetDetail(fournisseur.IdFournisseur, prod.categorie, database, address);
                                if (provisionTransport != null && provisionTransport.ProvisionUnitaire > 0)
                                    stock.prixTransport = provisionTransport.ProvisionUnitaire;
                            }

                            // CodeSolvaria always follows the file; the purchase unit changes only
                            // when one was resolved.
                            prod.CodeSolvaria = p.CodeSolvariaModifie;
                            if (uachat != null)
                                prod.IdUniteAchat = uachat.id;
                            // The sales unit changes only when the product's current unit matches
                            // the file's original code (UniteMesureCode) or its former code
                            // (AncienCodeUm), so a unit changed locally is kept. For example,
                            // current PCE, file original PCE and new BTE switches to BTE; a
                            // current local KG is kept.
                            if (prod.uniteMesure != unitemesure.Id)
                            {
                                Mesure um = gd.GetUniteVente.GetMesureParId(prod.uniteMesure, database, address);
                                if (um != null)
                                {
                                    if ((um.Code.ToUpper() == p.UniteMesureCode.ToUpper() || um.CodeAn.ToUpper() == p.UniteMesureCode.ToUpper()) || (!string.IsNullOrWhiteSpace(p.AncienCodeUm) && (um.Code.ToUpper() == p.AncienCodeUm.ToUpper() || um.CodeAn.ToUpper() == p.AncienCodeUm.ToUpper())))
                                    {
                                        prod.uniteMesure = unitemesure.Id;
                                    }
                                }
                            }

                            // Descriptions are replaced only when the file changes them and the
                            // product still shows the file's previous or former text, compared
                            // case-insensitively.
                            if ((p.descriptionFr.ToUpper() != p.DescriptionFrModifie.ToUpper() && p.descriptionFr.ToUpper() == prod.descriptionFr.ToUpper()) || (!string.IsNullOrWhiteSpace(p.AncienneDescriptionFr) && p.AncienneDescriptionFr.ToUpper() != p.DescriptionFrModifie.ToUpper() && p.AncienneDescriptionFr.ToUpper() == prod.descriptionFr.ToUpper()))
                            {
                                prod.descriptionFr = p.DescriptionFrModifie;
                            }

                            if ((p.descriptionAn.ToUpper() != p.DescriptionAnModifie.ToUpper() && p.descriptionAn.ToUpper() == prod.descriptionAn.ToUpper()) || (!string.IsNullOrWhiteSpace(p.AncienneDescriptionAn) && p.AncienneDescriptionAn.ToUpper() != p.DescriptionAnModifie.ToUpper() && p.AncienneDescriptionAn.ToUpper() == prod.descriptionAn.ToUpper()))
                            {
                                prod.descriptionAn = p.DescriptionAnModifie;
                            }

                            prod.marquePriveeFr = p.MarquePriveeFrModifie;
                            prod.marquePriveeAn = p.MarquePriveeAnModifie;
                            prod.Collection = p.CollectionModifie;
                            prod.ControleQuantite = p.ControleQuantiteModifie;
                            // For seVendEnMultipleDe the selling multiple comes from
                            // ContenantTotalModifie. A blank CUP in the file keeps the current
                            // one.
                            if (prod.ControleQuantite == Produit.ControleDeLaQuantite.seVendEnMultipleDe)
                                prod.EnMultipleDe = p.ContenantTotalModifie;
                            if (!string.IsNullOrWhiteSpace(p.CupModifie))
                                prod.CUP = p.CupModifie;

                            // Price and cost are applied again here, each with its freeze check.
                            if (prix > 0 && !flor.GelerPrix)
                                stock.PrixDetail = prix;
                            if (cout > 0 && !flor.GelerCout)
                            {
                                // A positive unfrozen cost, with a resolved supplier and a
                                // grouping other than 3, sets the supplier agreement's net price;
                                // the agreement is created if missing.
                                if (fournisseur != null && modClient.Regroupement != 3)
                                {
                                    Produit.EntenteFournisseur ententeFournisseur = gd.GetProduit.GetEntenteFournisseur(prod.id, fournisseur.IdFournisseur, database, address, false);
                                    if (ententeFournisseur == null)
                                    {
                                        ententeFournisseur = new Produit.EntenteFournisseur(prod.id, fournisseur.IdFournisseur);
                                        ententeFournisseur.PrixFournisseurNet = Convert.ToDecimal(cout);
                                        ententeFournisseur.Insert(database, address, false);
                                    }
                                    else
                                    {
                                        // An existing agreement is rewritten only when its price
                                        // differs or any date or discount is set. It then has its
                                        // dates and discounts cleared, so the net price stands
                                        // alone.
                                        if (ententeFournisseur.PrixFournisseurNet != Convert.ToDecimal(cout) || ententeFournisseur.DateFin != null
                                    || ententeFournisseur.DateEffective != null || ententeFournisseur.EscompteSurPDSF != null || ententeFournisseur.EscompteAdditionnel != null)
                                        {
                                            ententeFournisseur.PrixFournisseurNet = Convert.ToDecimal(cout);
                                            ententeFournisseur.DateFin = null;
                                            ententeFournisseur.DateEffective = null;
                                            ententeFournisseur.EscompteSurPDSF = null;
                                            ententeFournisseur.EscompteAdditionnel = null;

                                            ententeFournisseur.UpdateEtUpdateDerniereModif(database, address, false);
                                        }
                                    }
                                }

                            }


                            // The final purchase cost for head-office clients is written here,
                            // after the agreement, so it overrides any cost set by the stock
                            // branches above.
                            if (bureauChef && cout > 0 && !flor.GelerCout && modClient.Regroupement != 3)
                            {
                                stock.coutAchat = cout;
                            }

                            // The product is saved before its stock row. For genereStock
                            // categories, the retail price is then pushed to every stock row of
                            // the product.
                            Produit.EnregistrerProduitDB(prod, database, address);
                            Stock.EnregistrerStockDBSolvaria(stock, cat, database, address);

                            if (cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                            {
                                Stock.UpdatePrixDetailSurTousLesStock(prod.id, stock.PrixDetail, database, address);
                            }
                            // The inventory movement is tagged with the update type and number as
                            // text, and with the logged-on branch and user.
                            SolvaRia.InsertMouvementInv(prod, stock, Auth.IdSuccursale, entete.TypeDeMiseAJour, false, info, database, Auth.Usager.Id, entete.numUpdate.ToString(), address);
                        }
                        else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.nouveau)
                        {
                            // Nouveau file for a product that already exists. It follows the same
                            // resolution, error and skip rules as modification, but matches on the
                            // base category descriptions.
                            string numerofournisseur = p.NumeroFournisseur;
                            string categorieFr = p.CategorieDescriptionFrUpdate;
                            string categorieAn = p.CategorieDescriptionAnUpdate;
                            string unitemesurecode = p.UniteMesureCode;

                            Categories cat = lstCategories.Find(c => c.DescriptionFr.ToUpper() == categorieFr.ToUpper() || c.DescriptionAn.ToUpper() == categorieAn.ToUpper());
                            Mesure unitemesure = lstUnitesVente.Find(u => u.Code.ToUpper() == unitemesurecode.ToUpper() || u.CodeAn.ToUpper() == unitemesurecode.ToUpper());
                            Fournisseur fournisseur = lstFournisseursActif.Find(f => !string.IsNullOrWhiteSpace(numerofournisseur) && f.Numero.ToUpper() == numerofournisseur.ToUpper());
                            UAchat uachat = lstUachats.Find(u => u.descriptionAn.ToUpper() == p.UniteAchatModifie.ToUpper() || u.descriptionFr == p.UniteAchatModifie.ToUpper()); // Est un string a partir d'update V6

                            if (cat == null)
                            {
                                SolvaRia.Referencement referenceCat = lstReferencements.Find(r => r.TypeErreur == SolvaRia.Erreur.Type.categorie && (r.ValeurXml.ToUpper() == categorieFr.ToUpper() || r.ValeurXml.ToUpper() == categorieAn.ToUpper()));
                                if (referenceCat != null)
                                    cat = lstCategories.Find(c => c.IdCategorie == referenceCat.IdEntiteRensatix);
                            }

                            if (unitemesure == null)
                            {
                                SolvaRia.Referencement referenceUm = lstReferencements.Find(r => r.TypeErreur == SolvaRia.Erreur.Type.um && r.ValeurXml.ToUpper() == unitemesurecode.ToUpper());
                                if (referenceUm != null)
                                    unitemesure = lstUnitesVente.Find(u => u.Id == referenceUm.IdEntiteRensatix);
                            }

                            if (fournisseur == null && !string.IsNullOrWhiteSpace(numerofournisseur))
                            {
                                SolvaRia.Referencement referenceFourn = lstReferencements.Find(r => r.TypeErreur == SolvaRia.Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == numerofournisseur.ToUpper());
                                if (referenceFourn != null)
                                    fournisseur = lstFournisseurs.Find(f => f.IdFournisseur == referenceFourn.IdEntiteRensatix);
                            }

                            if (cat == null)
                            {
                                SolvaRia.Erreur Categorieerreur = new SolvaRia.Erreur(0, fich.IdSolvaRia, p.numero, p.descriptionFr, p.descriptionAn, categorieFr, unitemesurecode, numerofournisseur, SolvaRia.Erreur.Type.categorie);
                                Categorieerreur.Insert(database, address);
                            }
                            if (unitemesure == null)
                            {
                                SolvaRia.Erreur UMerreur = new SolvaRia.Erreur(0, fich.IdSolvaRia, p.numero, p.descriptionFr, p.descriptionAn, categorieFr, unitemesurecode, numerofournisseur, SolvaRia.Erreur.Type.um);
                                UMerreur.Insert(database, address);
                            }
                            if (fournisseur == null && !string.IsNullOrWhiteSpace(numerofournisseur))
                            {
                                SolvaRia.Erreur Fourniserreur = new SolvaRia.Erreur(0, fich.IdSolvaRia, p.numero, p.descriptionFr, p.descriptionAn, categorieFr, unitemesurecode, numerofournisseur, SolvaRia.Erreur.Type.fournisseur);
                                Fourniserreur.Insert(database, address);
                            }

                            if (cat == null || unitemesure == null)
                                continue;
                            if (fournisseur == null && Singleton.GetInstance.RegroupementDuClient != ControleRensatix.Regroupement.solvaria)
                            {
                                continue;
                            }


                            if (prod.categorie != cat.IdCategorie)
                            {
                                Categories catTMP = gd.GetCategorie.GetCategorieParId(prod.categorie, database, address);
                                if (catTMP == null)
                                {
                                    prod.categorie = cat.IdCategorie;
                                }
                                else
                                {
                                    if (catTMP.ModeDeReservation == cat.ModeDeReservation)
                                    {
                                        prod.categorie = cat.IdCategorie;
                                    }
                                    else
                                    {
                                        cat = catTMP;
                                    }
                                }
                            }

                            // No freeze is consulted in this branch: the retail price is always
                            // written, and the purchase cost changes for head-office clients.
                            Stock stockModif = gd.GetStock.GetStockParIdProduit(prod.id, database, address);
                            double prix = p.PrixModifie > 0 ? Convert.ToDouble(p.PrixModifie) : Convert.ToDouble(p.PrixUpdate);
                            double cout = p.CoutModifie > 0 ? Convert.ToDouble(p.CoutModifie) : Convert.ToDouble(p.CoutUpdate);
                            //Si Mode reservation prend stock courant
                            if (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable)//Si reserver stock / reserver qte dispo
                            {
                                if (stockModif == null)
                                {
                                    stockModif = SolvaRia.RecreerStockSiNullParErreur(database, p, prod, cat, fournisseur, entete.DateEntreeVigueurSolvaria.Date, entete.TypeDeMiseAJour, address);
                                }
                                if (bureauChef)
                                {
                                    stockModif.DernierCout = stockModif.coutAchat;
                                    // The old purchase cost moves to DernierCout before the new
                                    // one, as in the modification branch.
                                    stockModif.coutAchat = cout;
                                }
                                stockModif.PrixDetail = prix;
                                if (p.ContenantTotal > 0)
                                {
                                    stockModif.ContenantTotal = p.ContenantTotal;
                                }
                                if (cat.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible && prod.coutMoyen != stockModif.coutAchat)
                                {
                                    if (bureauChef)
                                    {
                                        // Average cost is reset only when the product has nothing
                                        // on hand or on order.
                                        GetDatabase.StructInventaire inv = gd.GetInventaire.GetInventaireParProduit(prod.id, false, database, address);
                                        if (inv.enmain == 0 && inv.encommande == 0)
                                            prod.coutMoyen = stockModif.coutAchat;
                                    }
                                }
                            }
                            else
                            {
                                Stock last = gd.GetFacturation.GetDernierStockPourProduit(prod.id, database, address);
                                // Same new-row rule as the modification branch, except the new row
                                // always takes the file's cost and price, shifting the inherited
                                // cost to DernierCout.
                                if (last == null || (last != null && last.numero != 1 && (fournisseur != null && fournisseur.Numero != last.fournisseur)))
                                {
                                    stockModif = new Stock();
                                    stockModif.idProduit = prod.id;
                                    stockModif.numero = 1;
                                    stockModif.dateDebut = entete.DateEntreeVigueurSolvaria;
                                    if (last != null)
                                    {
                                        stockModif.PrixDetail = last.PrixDetail;
                                        stockModif.coutAchat = last.coutAchat;
                                        stockModif.DernierCout = last.DernierCout;
                                    }

                                    stockModif.DernierCout = stockModif.coutAchat;
                                    stockModif.coutAchat = cout;
                                    stockModif.PrixDetail = prix;
                                    if (p.ContenantTotal > 0)
                                    {
                                        stockModif.ContenantTotal = p.ContenantTotal;
                                    }
                                    if (last != null)
                                    {
                                        stockModif.NbreUnite = last.NbreUnite;
                                        stockModif.ContenantTotal = last.ContenantTotal;
                                    }



                                    Fournisseur fournTempStock = null;
                                    if (!string.IsNullOrWhiteSpace(numerofournisseur))
                                        fournTempStock = lstFournisseursActif.Find(f => f.Numero == numerofournisseur);
                                    if (fournTempStock == null && !string.IsNullOrWhiteSpace(numerofournisseur))
                                    {
                                        SolvaRia.Referencement referenceFourn = lstReferencements.Find(r => r.TypeErreur == SolvaRia.Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == numerofournisseur.ToUpper());
                                        if (referenceFourn != null)
                                            fournTempStock = lstFournisseurs.Find(f => f.IdFournisseur == referenceFourn.IdEntiteRensatix);
                                    }

                                    if (fournTempStock != null)
                                    {
                                        stockModif.fournisseur = fournTempStock.Numero;
                                        Entente.Detail provisionTransport = gd.GetProvisionTransport.GetDetail(fournTempStock.IdFournisseur, prod.categorie, database, address);
                                        if (provisionTransport != null && provisionTransport.ProvisionUnitaire > 0)
                                            stockModif.prixTransport = provisionTransport.ProvisionUnitaire;
                                    }
                                }
                                else if (last != null && last.numero == 1)
                                {

                                    // A previous row number 1 is reused as is, and the supplier
                                    // and pack values below are applied to it.
                                    stockModif = last;
                                }
                                if (stockModif == null)
                                {
                                    stockModif = SolvaRia.RecreerStockSiNullParErreur(database, p, prod, cat, fournisseur, entete.DateEntreeVigueurSolvaria.Date, entete.TypeDeMiseAJour, address);
                                }
                            }

                            // Positive base pack values from the file replace the stock's values.
                            if (p.NbrUnite > 0)
                                stockModif.NbreUnite = p.NbrUnite;
                            if (p.ContenantTotal > 0)
                                stockModif.ContenantTotal = p.ContenantTotal;
                            if (p.BoiteParPalette > 0)
                                stockModif.BoiteParPalette = p.BoiteParPalette;

                            if (fournisseur != null)
                            {
                                stockModif.fournisseur = fournisseur.Numero;
                                Entente.Detail provisionTransport = gd.GetProvisionTransport.GetDetail(fournisseur.IdFournisseur, prod.categorie, database, address);
                                if (provisionTransport != null && provisionTransport.ProvisionUnitaire > 0)
                                    stockModif.prixTransport = provisionTransport.ProvisionUnitaire;

                                // Unlike the modification branch, the supplier agreement is
                                // written here whatever the grouping and without checking a cost
                                // freeze.
                                if (cout > 0)
                                {
                                    Produit.EntenteFournisseur ententeFournisseur = gd.GetProduit.GetEntenteFournisseur(prod.id, fournisseur.IdFournisseur, database, address, false);
                                    if (ententeFournisseur == null)
                                    {
                                        ententeFournisseur = new Produit.EntenteFournisseur(prod.id, fournisseur.IdFournisseur);
                                        ententeFournisseur.PrixFournisseurNet = Convert.ToDecimal(cout);
                                        ententeFournisseur.Insert(database, address, false);
                                    }
                                    else
                                    {
                                        if (ententeFournisseur.PrixFournisseurNet != Convert.ToDecimal(cout) || ententeFournisseur.DateFin != null
                                    || ententeFournisseur.DateEffective != null || ententeFournisseur.EscompteSurPDSF != null || ententeFournisseur.EscompteAdditionnel != null)
                                        {
                                            ententeFournisseur.PrixFournisseurNet = Convert.ToDecimal(cout);
                                            ententeFournisseur.DateFin = null;
                                            ententeFournisseur.DateEffective = null;
                                            ententeFournisseur.EscompteSurPDSF = null;
                                            ententeFournisseur.EscompteAdditionnel = null;

                                            ententeFournisseur.UpdateEtUpdateDerniereModif(database, address, false);
                                        }
                                    }

                                }
                            }

                            stockModif.PrixDetail = prix;


                            if (bureauChef && cout > 0)
                            {
                                stockModif.coutAchat = cout;
                            }


                            // Stock and movement are written before the product fields below are
                            // edited; the product itself is saved at the end of this branch.
                            Stock.EnregistrerStockDBSolvaria(stockModif, cat, database, address);

                            if (cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                            {
                                Stock.UpdatePrixDetailSurTousLesStock(prod.id, stockModif.PrixDetail, database, address);
                            }
                            SolvaRia.InsertMouvementInv(prod, stockModif, Auth.IdSuccursale, entete.TypeDeMiseAJour, false, info, database, Auth.Usager.Id, entete.numUpdate.ToString(), address);

                            prod.Longueur = p.Longueur;
                            if (p.Largeur > 0)
                                prod.Largeur = p.Largeur;
                            prod.Couleur = p.Couleur;
                            prod.Style = p.Style;
                            // Same sales-unit rule as in the modification branch.
                            if (prod.uniteMesure != unitemesure.Id)
                            {
                                Mesure um = gd.GetUniteVente.GetMesureParId(prod.uniteMesure, database, address);
                                if (um != null)
                                {
                                    if ((um.Code.ToUpper() == p.UniteMesureCode.ToUpper() || um.CodeAn.ToUpper() == p.UniteMesureCode.ToUpper()) || (!string.IsNullOrWhiteSpace(p.AncienCodeUm) && (um.Code.ToUpper() == p.AncienCodeUm.ToUpper() || um.CodeAn.ToUpper() == p.AncienCodeUm.ToUpper())))
                                    {
                                        prod.uniteMesure = unitemesure.Id;
                                    }
                                }
                            }
                            if (uachat != null)
                                prod.IdUniteAchat = uachat.id;
                            prod.Collection = p.Collection;
                            prod.ControleQuantite = p.ControleQuantite;
                            if (prod.ControleQuantite == Produit.ControleDeLaQuantite.seVendEnMultipleDe)
                                prod.EnMultipleDe = p.EnMultipleDe;

                            if ((p.descriptionFr.ToUpper() != p.DescriptionFrModifie.ToUpper() && p.descriptionFr.ToUpper() == prod.descriptionFr.ToUpper()) || (!string.IsNullOrWhiteSpace(p.AncienneDescriptionFr) && p.AncienneDescriptionFr.ToUpper() != p.DescriptionFrModifie.ToUpper() && p.AncienneDescriptionFr.ToUpper() == prod.descriptionFr.ToUpper()))
                            {
                                prod.descriptionFr = p.DescriptionFrModifie;
                            }

                            if ((p.descriptionAn.ToUpper() != p.DescriptionAnModifie.ToUpper() && p.descriptionAn.ToUpper() == prod.descriptionAn.ToUpper()) || (!string.IsNullOrWhiteSpace(p.AncienneDescriptionAn) && p.AncienneDescriptionAn.ToUpper() != p.DescriptionAnModifie.ToUpper() && p.AncienneDescriptionAn.ToUpper() == prod.descriptionAn.ToUpper()))
                            {
                                prod.descriptionAn = p.DescriptionAnModifie;
                            }
                            prod.descriptionFr = p.DescriptionFrModifie;
                            prod.descriptionAn = p.DescriptionAnModifie;
                            prod.marquePriveeFr = p.MarquePriveeFrModifie;
                            prod.marquePriveeAn = p.MarquePriveeAnModifie;
                            prod.CodeSolvaria = p.CodeSolvariaModifie;

                            Produit.ProduitAcomba pAc = gd.GetSolvaRia.GetProduitAcomba(prod.id, database, address);
                            if (pAc == null)
                            {
                                pAc = new Produit.ProduitAcomba(prod.id, p.DescriptionAcombaFrModifie, p.DescriptionAcombaAnModifie);
                                pAc.Insert(database, address);
                            }
                            else
                            {
                                pAc.DescriptionFr = p.DescriptionAcombaFrModifie;
                                pAc.DescriptionAn = p.DescriptionAcombaAnModifie;
                                pAc.Update(database, address);
                            }

                            Produit.ProduitSolvaria flor = gd.GetSolvaRia.GetProduitSolvaria(prod.id, database, address);
                            if (flor == null)
                            {
                                flor = new Produit.ProduitSolvaria(prod.id, p.statut, p.DateRetrait, false, false, true, p.VenduEnLigneModifie);
                                flor.HorsProgramme = p.HorsProgrammeModifie;
                                flor.ConceptF = p.ConceptFModifie;
                                flor.Insert(database, address);
                            }
                            else
                            {
                                if (flor.StatutRetrait != Produit.StatutSolvaria.nonApplicable)
                                {
                                    if ((flor.DateRetrait == null || flor.DateRetrait.Value.Date < entete.DateGenere) && !entete.DescriptionSolvaria.Contains("*Auto*"))
                                    {
                                        flor.StatutRetrait = p.statut;
                                        flor.DateRetrait = p.DateRetrait;
                                    }
                                }
                                else
                                {
                                    flor.StatutRetrait = p.statut;
                                    flor.DateRetrait = p.DateRetrait;
                                }
                                flor.ProduitBanniere = true;
                                flor.SeVendEnLigne = p.VenduEnLigneModifie;
                                flor.HorsProgramme = p.HorsProgrammeModifie;
                                flor.ConceptF = p.ConceptFModifie;
                                flor.UpdateStatutEtBanniere(database, address);
                            }

                            Produit.EnregistrerProduitDB(prod, database, address);
                            // The movement uses the latest stock row read back from the database
                            // rather than stockModif.
                            SolvaRia.InsertMouvementInv(prod, gd.GetStock.GetDernierStockPourUnProduit(prod.id, database, address), Auth.IdSuccursale, entete.TypeDeMiseAJour, false, info, database, Auth.Usager.Id, entete.numUpdate.ToString(), address);
                        }
                        else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.retrait)
                        {
                            // Withdrawal: Discontinue takes precedence over Retire. Either one
                            // sets the status, stamps the effective date and turns online sale
                            // off.
                            Produit.ProduitSolvaria flor = gd.GetSolvaRia.GetProduitSolvaria(prod.id, database, address);
                            if (flor == null)
                            {
                                flor = new Produit.ProduitSolvaria(prod.id, Produit.StatutSolvaria.nonApplicable, null, false, false, true, p.VenduEnLigneModifie);
                                if (p.Discontinue)
                                {
                                    flor.StatutRetrait = Produit.StatutSolvaria.discontinue;
                                    flor.DateRetrait = entete.DateEntreeVigueurSolvaria;
                                    flor.SeVendEnLigne = false;
                                }
                                else if (p.Retire)
                                {
                                    flor.StatutRetrait = Produit.StatutSolvaria.retire;
                                    flor.DateRetrait = entete.DateEntreeVigueurSolvaria;
                                    flor.SeVendEnLigne = false;
                                }

                                flor.HorsProgramme = p.HorsProgrammeModifie;
                                flor.ConceptF = p.ConceptFModifie;
                                flor.Insert(database, address);
                            }
                            else
                            {
                                flor.SeVendEnLigne = p.VenduEnLigneModifie;
                                if (p.Discontinue)
                                {
                                    flor.StatutRetrait = Produit.StatutSolvaria.discontinue;
                                    flor.DateRetrait = entete.DateEntreeVigueurSolvaria;
                                    // For an existing record, a DateRetrait given in the file
                                    // replaces the effective date.
                                    if (p.DateRetrait != null)
                                        flor.DateRetrait = p.DateRetrait;
                                    flor.SeVendEnLigne = false;
                                }
                                else if (p.Retire)
                                {
                                    flor.StatutRetrait = Produit.StatutSolvaria.retire;
                                    flor.DateRetrait = entete.DateEntreeVigueurSolvaria;
                                    if (p.DateRetrait != null)
                                        flor.DateRetrait = p.DateRetrait;
                                    flor.SeVendEnLigne = false;
                                }

                                flor.ProduitBanniere = true;

                                flor.HorsProgramme = p.HorsProgrammeModifie;
                                flor.ConceptF = p.ConceptFModifie;
                                flor.UpdateStatutEtBanniere(database, address);
                            }
                            SolvaRia.InsertMouvementInv(prod, gd.GetStock.GetDernierStockPourUnProduit(prod.id, database, address), Auth.IdSuccursale, entete.TypeDeMiseAJour, false, info, database, Auth.Usager.Id, entete.numUpdate.ToString(), address);
                            // Afterwards, every stock row of the product is marked as not sold
                            // online.
                            gd.GetStock.UpdateEnLigneParIdProduit(prod.id, false, database, address);
                        }
                        else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.promotion)
                        {
                            // Cost falls back to CoutUpdate when CoutModifie is not positive, and
                            // the price is PrixModifie as is. The cost-promotion end falls back to
                            // AuPromotion when FinPromoCoutant is null.
                            prod.UpdatePromotion(p.CoutModifie > 0 ? (float)p.CoutModifie : (float)p.CoutUpdate, (float)p.PrixModifie, p.DuPromotion, p.AuPromotion, p.FinPromoCoutant ?? p.AuPromotion, database, address);
                            SolvaRia.InsertMouvementInv(prod, gd.GetStock.GetDernierStockPourUnProduit(prod.id, database, address), Auth.IdSuccursale, entete.TypeDeMiseAJour, false, info, database, Auth.Usager.Id, entete.numUpdate.ToString(), address);
                        }
                        else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.changementcode)
                        {
                            // A code change is skipped when the new number equals the old one
                            // case-insensitively, or already belongs to a product. The stored
                            // number is upper-cased.
                            if (p.NumeroProduitModifie.ToUpper() == p.numero.ToUpper())
                                continue;

                            if (gd.GetProduit.GetProduitParNumero(p.NumeroProduitModifie, database, address) != null)
                            {
                                continue;
                            }
                            prod.UpdateNumero(p.NumeroProduitModifie.ToUpper(), database, address);
                            SolvaRia.InsertMouvementInv(prod, gd.GetStock.GetDernierStockPourUnProduit(prod.id, database, address), Auth.IdSuccursale, entete.TypeDeMiseAJour, false, info, database, Auth.Usager.Id, entete.numUpdate.ToString(), address);
                        }
                    }
                    else
                    {

                        // No matching product: a new one is built from the file record after the
                        // same resolution and error checks. Modification files use the Modifie
                        // category, unit and supplier.
                        string numerofournisseur = p.NumeroFournisseur;
                        string categorieFr = p.CategorieDescriptionFrUpdate;
                        string categorieAn = p.CategorieDescriptionAnUpdate;
                        string unitemesurecode = p.UniteMesureCode;

                        Categories cat = lstCategories.Find(c => c.DescriptionFr.ToUpper() == categorieFr.ToUpper() || c.DescriptionAn.ToUpper() == categorieAn.ToUpper());
                        Mesure unitemesure = lstUnitesVente.Find(u => u.Code.ToUpper() == unitemesurecode.ToUpper() || u.CodeAn.ToUpper() == unitemesurecode.ToUpper());
                        Fournisseur fournisseur = lstFournisseursActif.Find(f => !string.IsNullOrWhiteSpace(numerofournisseur) && f.Numero.ToUpper() == numerofournisseur.ToUpper());
                        UAchat uachat = lstUachats.Find(u => u.descriptionAn.ToUpper() == p.UniteAchatModifie.ToUpper() || u.descriptionFr == p.UniteAchatModifie.ToUpper()); // Est un string a partir d'update V6
                        if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification)
                        {
                            numerofournisseur = p.NumeroFournisseurModifie;
                            unitemesurecode = p.UniteMesureModifie;
                            unitemesure = lstUnitesVente.Find(u => u.Code.ToUpper() == p.UniteMesureModifie.ToUpper() || u.CodeAn.ToUpper() == p.UniteMesureModifie.ToUpper());
                            fournisseur = lstFournisseursActif.Find(f => !string.IsNullOrWhiteSpace(p.NumeroFournisseurModifie) && f.Numero.ToUpper() == p.NumeroFournisseurModifie.ToUpper());
                            categorieFr = p.CategorieModifie;
                            categorieAn = p.CategorieModifieAn;
                            cat = lstCategories.Find(c => c.DescriptionFr.ToUpper() == p.CategorieModifie.ToUpper() || c.DescriptionAn.ToUpper() == p.CategorieModifieAn.ToUpper());
                        }
                        if (cat == null)
                        {
                            SolvaRia.Referencement referenceCat = lstReferencements.Find(r => r.TypeErreur == SolvaRia.Erreur.Type.categorie && (r.ValeurXml.ToUpper() == categorieFr.ToUpper() || r.ValeurXml.ToUpper() == categorieAn.ToUpper()));
                            if (referenceCat != null)
                                cat = lstCategories.Find(c => c.IdCategorie == referenceCat.IdEntiteRensatix);
                        }

                        if (unitemesure == null)
                        {
                            SolvaRia.Referencement referenceUm = lstReferencements.Find(r => r.TypeErreur == SolvaRia.Erreur.Type.um && r.ValeurXml.ToUpper() == unitemesurecode.ToUpper());
                            if (referenceUm != null)
                                unitemesure = lstUnitesVente.Find(u => u.Id == referenceUm.IdEntiteRensatix);
                        }

                        if (fournisseur == null && !string.IsNullOrWhiteSpace(numerofournisseur))
                        {
                            SolvaRia.Referencement referenceFourn = lstReferencements.Find(r => r.TypeErreur == SolvaRia.Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == numerofournisseur.ToUpper());
                            if (referenceFourn != null)
                                fournisseur = lstFournisseurs.Find(f => f.IdFournisseur == referenceFourn.IdEntiteRensatix);
                        }

                        if (cat == null)
                        {
                            SolvaRia.Erreur Categorieerreur = new SolvaRia.Erreur(0, fich.IdSolvaRia, p.numero, p.descriptionFr, p.descriptionAn, categorieFr, unitemesurecode, numerofournisseur, SolvaRia.Erreur.Type.categorie);
                            Categorieerreur.Insert(database, address);
                        }
                        if (unitemesure == null)
                        {
                            SolvaRia.Erreur UMerreur = new SolvaRia.Erreur(0, fich.IdSolvaRia, p.numero, p.descriptionFr, p.descriptionAn, categorieFr, unitemesurecode, numerofournisseur, SolvaRia.Erreur.Type.um);
                            UMerreur.Insert(database, address);
                        }
                        if (fournisseur == null && !string.IsNullOrWhiteSpace(numerofournisseur))
                        {
                            SolvaRia.Erreur Fourniserreur = new SolvaRia.Erreur(0, fich.IdSolvaRia, p.numero, p.descriptionFr, p.descriptionAn, categorieFr, unitemesurecode, numerofournisseur, SolvaRia.Erreur.Type.fournisseur);
                            Fourniserreur.Insert(database, address);
                        }

                        if (cat == null || unitemesure == null)
                            continue;
                        if (fournisseur == null && Singleton.GetInstance.RegroupementDuClient != ControleRensatix.Regroupement.solvaria)
                        {
                            continue;
                        }
                        prod = new Produit();
                        // The deserialized record itself becomes the product to insert. Its id is
                        // read after EnregistrerProduitDB to link the stock, banner and
                        // description rows.
                        prod = p;
                        prod.DateCreation = DateTime.Now;

                        Produit.ProduitAcomba pAc = new Produit.ProduitAcomba(prod.id, prod.DescriptionFrAcomba, prod.DescriptionAnAcomba);
                        // The banner and description records are built now but inserted only after
                        // the product is saved, once their IdProduit can be set.
                        Produit.ProduitSolvaria pFlor = new Produit.ProduitSolvaria(prod.id, prod.statut, prod.DateRetrait, false, false, true, p.VenduEnLigneModifie);
                        Stock stock = new Stock();
                        // Only genereStock categories start at stock number 1; other modes start
                        // at 0.
                        if (cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                            stock.numero = 1;
                        else
                            stock.numero = 0;
                        stock.dateDebut = entete.DateEntreeVigueurSolvaria;
                        // The new stock starts from the base update values; both purchase cost and
                        // DernierCout take CoutUpdate.
                        stock.PrixDetail = Convert.ToDouble(p.PrixUpdate);
                        stock.coutAchat = Convert.ToDouble(p.CoutUpdate);
                        stock.DernierCout = Convert.ToDouble(p.CoutUpdate);
                        stock.ContenantTotal = p.ContenantTotal;
                        stock.NbreUnite = p.NbrUniteModifie;
                        stock.BoiteParPalette = p.BoiteParPalette;
                        prod.categorie = cat.IdCategorie;
                        prod.uniteMesure = unitemesure.Id;
                        if (fournisseur != null)
                        {
                            stock.fournisseur = fournisseur.Numero;
                            Entente.Detail provisionTransport = gd.GetProvisionTransport.GetDetail(fournisseur.IdFournisseur, prod.categorie, database, address);
                            if (provisionTransport != null && provisionTransport.ProvisionUnitaire > 0)
                                stock.prixTransport = provisionTransport.ProvisionUnitaire;
                        }
                        // Average cost is seeded from the base cost for reserveQteDisponible. The
                        // modification block below can override it with a positive CoutModifie for
                        // any reservation mode.
                        if (cat.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
                            prod.coutMoyen = Convert.ToDouble(p.CoutUpdate);
                        if (uachat != null)
                            prod.IdUniteAchat = uachat.id;
                        else
                            prod.IdUniteAchat = 0;
                        // For modification files, the record's Modifie fields overwrite the base
                        // ones, including width, pack values and CUP, without the positive or
                        // blank checks used for existing products.
                        if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification)
                        {
                            pAc.DescriptionFr = prod.DescriptionAcombaFrModifie;
                            pAc.DescriptionAn = prod.DescriptionAcombaAnModifie;
                            prod.Longueur = prod.LongueurModifie;
                            prod.Largeur = prod.LargeurModifie;
                            prod.Couleur = prod.CouleurModifie;
                            prod.Style = prod.StyleModifie;
                            stock.NbreUnite = p.NbrUniteModifie;
                            stock.ContenantTotal = prod.ContenantTotalModifie;
                            stock.BoiteParPalette = prod.BoiteParPaletteModifie;
                            prod.categorie = cat.IdCategorie;
                            prod.uniteMesure = unitemesure.Id;
                            prod.CodeSolvaria = prod.CodeSolvariaModifie;
                            prod.descriptionFr = prod.DescriptionFrModifie;
                            if (uachat != null)
                                prod.IdUniteAchat = uachat.id;
                            prod.descriptionAn = prod.DescriptionAnModifie;
                            prod.marquePriveeFr = prod.MarquePriveeFrModifie;
                            prod.marquePriveeAn = prod.MarquePriveeAnModifie;
                            prod.Collection = prod.CollectionModifie;
                            prod.ControleQuantite = prod.ControleQuantiteModifie;
                            if (prod.ControleQuantite == Produit.ControleDeLaQuantite.seVendEnMultipleDe)
                                prod.EnMultipleDe = prod.ContenantTotalModifie;
                            prod.CUP = prod.CupModifie;
                            if (p.PrixModifie > 0)
                                stock.PrixDetail = Convert.ToDouble(p.PrixModifie);
                            if (p.CoutModifie > 0)
                            {
                                stock.coutAchat = Convert.ToDouble(p.CoutModifie);
                                if (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                                    prod.coutMoyen = Convert.ToDouble(p.CoutModifie);
                            }


                        }
                        else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.nouveau)
                        {
                            prod.categorie = cat.IdCategorie;
                            prod.uniteMesure = unitemesure.Id;
                            if (uachat != null)
                                prod.IdUniteAchat = uachat.id;
                            prod.descriptionFr = prod.DescriptionFrModifie;
                            prod.descriptionAn = prod.DescriptionAnModifie;
                            prod.marquePriveeFr = prod.MarquePriveeFrModifie;
                            prod.marquePriveeAn = prod.MarquePriveeAnModifie;
                            prod.CodeSolvaria = prod.CodeSolvariaModifie;
                            pAc.DescriptionFr = prod.DescriptionAcombaFrModifie;
                            pAc.DescriptionAn = prod.DescriptionAcombaAnModifie;
                        }
                        else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.retrait)
                        {
                            // Withdrawal of an unknown product still creates it, with the
                            // withdrawal status and its stock not sold online.
                            if (prod.Discontinue)
                            {
                                pFlor.StatutRetrait = Produit.StatutSolvaria.discontinue;
                                pFlor.DateRetrait = entete.DateEntreeVigueurSolvaria;
                                pFlor.SeVendEnLigne = false;
                            }
                            else if (prod.Retire)
                            {
                                pFlor.StatutRetrait = Produit.StatutSolvaria.retire;
                                pFlor.DateRetrait = entete.DateEntreeVigueurSolvaria;
                                pFlor.SeVendEnLigne = false;
                            }
                            else
                            {
                                pFlor.StatutRetrait = Produit.StatutSolvaria.nonApplicable;
                                pFlor.DateRetrait = null;
                            }
                            stock.VenduEnLigne = false;
                        }
                        else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.promotion)
                        {
                            // The promotion values are set on the new product directly, and the
                            // stock starts on the promotion start date.
                            prod.CoutPromotion = p.CoutModifie > 0 ? (float)p.CoutModifie : (float)p.CoutUpdate;
                            prod.PrixPromotion = (float)p.PrixModifie;
                            prod.DuPromotion = p.DuPromotion;
                            prod.AuPromotion = p.AuPromotion;
                            prod.FinPromoCoutant = p.FinPromoCoutant ?? p.AuPromotion;
                            stock.dateDebut = p.DuPromotion;
                        }
                        else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.changementcode)
                        {
                            // A code change on a product that does not exist yet creates it
                            // directly under the new number, unless that number is taken.
                            if (p.NumeroProduitModifie.ToUpper() == p.numero.ToUpper())
                                continue;

                            if (gd.GetProduit.GetProduitParNumero(p.NumeroProduitModifie, database, address) != null)
                            {
                                continue;
                            }
                            prod.numero = p.NumeroProduitModifie.ToUpper();
                        }

                        // The product is saved first, since the stock, banner and description rows
                        // take its id afterwards.
                        Produit.EnregistrerProduitDB(prod, database, address);

                        stock.idProduit = prod.id;
                        Stock.EnregistrerStockDB(stock, database, address);

                        pFlor.IdProduit = prod.id;
                        pFlor.ProduitBanniere = true;
                        pAc.IdProduit = prod.id;
                        pFlor.HorsProgramme = p.HorsProgrammeModifie;
                        pFlor.ConceptF = p.ConceptFModifie;
                        pFlor.Insert(database, address);
                        pAc.Insert(database, address);

                        // The true argument marks the movement as belonging to a newly created
                        // product, unlike the false passed in the branches for existing products.
                        SolvaRia.InsertMouvementInv(prod, stock, Auth.IdSuccursale, entete.TypeDeMiseAJour, true, info, database, Auth.Usager.Id, entete.numUpdate.ToString(), address);

                        if (fournisseur != null)
                        {
                            // The new supplier agreement takes the stock's purchase cost as its
                            // net price.
                            Produit.EntenteFournisseur ententeFournisseur = new Produit.EntenteFournisseur(prod.id, fournisseur.IdFournisseur);
                            ententeFournisseur.PrixFournisseurNet = Convert.ToDecimal(stock.coutAchat);
                            ententeFournisseur.Insert(database, address, false);
                        }

                    }
                }

                // The file number is written only after every product has been handled, with 0
                // stored as "01"; an exception inside the loop leaves it unwritten.
                string nNN = entete.numUpdate.ToString();
                if (entete.numUpdate == 0)
                    nNN = "01";
                fich.NumeroFichier = nNN;
                fich.UpdateNumeroFichier(database, address);

                // For numbered updates, each permitted user gets one summary notice naming the
                // update type in their language; an unknown type leaves the type text empty.
                if (entete.numUpdate > 0)
                {

                    Notification inj = new Notification();
                    inj.typeNotification = Notification.TypeNotification.solvaria;
                    inj.AGroupeUsager = Notification.GroupNotification.aucun;
                    // The reference is the update number, unlike the banner notices, which
                    // reference the product number.
                    inj.numReference = entete.numUpdate.ToString();
                    inj.datePrevue = DateTime.MinValue;
                    inj.DateRequise = DateTime.MinValue;
                    inj.DeUsager = 1;
                    inj.Date = DateTime.Now;
                    inj.IdTransactionRetour = 0;
                    inj.ModificationFaite = false;
                    inj.ValeurModifie = 0f;
                    inj.IdTransacPrincipale = 0;
                    inj.idLigneTransaction = 0;
                    inj.IdSuccursale = 0;
                    inj.idSuccCible = 0;

                    string usine = string.Empty;
                    if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification)
                        usine = " Liste complète / modification de prix ";
                    else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.nouveau)
                        usine = " nouveaux produits ";
                    else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.promotion)
                        usine = " promotion ";
                    else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.retrait)
                        usine = " retrait de produits ";
                    else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.changementcode)
                        usine = " changement de code produit ";

                    string enusine = string.Empty;
                    if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification)
                        enusine = " Full list/ prices edit ";
                    else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.nouveau)
                        enusine = " new products ";
                    else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.promotion)
                        enusine = " promotion ";
                    else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.retrait)
                        enusine = " products withdrawal ";
                    else if (entete.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.changementcode)
                        enusine = " product code edit ";


                    foreach (Usager use in lstPermissionNotifRegroupement)
                    {
                        if (Convert.ToBoolean(use.Langue))
                            inj.Commentaire = "You received a new update of" + enusine + "from Solvaria banner.";
                        else
                            inj.Commentaire = "Vous avez reçu une nouvelle mise à jour de" + usine + "du siège social Solvaria.";
                        inj.AUsager = use.Id;
                        inj.InsertDuMobile(1, database, address);
                    }
                }
            }
        }
        /// <summary>
        /// Attaches to the task started by the apply button. The continuation runs whether the task
        /// succeeds or faults, and BeginInvoke posts the UI work to the form's thread because the
        /// continuation is not bound to it.
        /// </summary>
        private void HandleTask(Task task)
        {
            // continuation will run on the UI thread
            task.ContinueWith(tsk =>
            {
                // check for errors in the task
                this.BeginInvoke(new Action(() =>
                {
                    this.Cursor = Cursors.Default;
                    pbQuantite.Visible = false;
                    lblInfo.Visible = false;
                    // After a failure some files may already be processed, so the list is reloaded
                    // from the bucket. After success the selected entries are removed locally and
                    // the grid redrawn without another download.
                    if (tsk.Status == TaskStatus.Faulted)
                    {
                        string msg = "La synchronisation des produits a eu une ou plusieurs erreurs, si la situation persiste, veuillez communiquer avec le support de Rensatix: support@vendor.example";
                        if (Langue.IsAnglais())
                            msg = "There was one or more errors during product synchronization. If the issue persists, please contact Rensatix support: support@vendor.example";
                        MessageBox.Show(msg, "Attention");
                        RemplirTbl(true);
                    }
                    else
                    {
                        string msg = "La synchronisation des produits s'est effectuée avec succès";
                        if (Langue.IsAnglais())
                            msg = "The Product synchronization was successful";
                        MessageBox.Show(msg, "Attention");
                        lstInventaires.RemoveAll(m => m.Selectionne);
                        RemplirTbl(false);
                    }
                }));
            });
        }
        /// <summary>
        /// Runs on a pool thread through Task.Run and touches controls only through SetQuantite and
        /// the form passed on. Reference data is loaded once for the batch.
        /// </summary>
        private void AppliquerMAJSelectionne()
        {
            Parametre.InfoCompagnie info = new Parametre.InfoCompagnie();
            // A merchant id of zero or less returns at once; the task then completes normally and
            // HandleTask reports success.
            if (info.IdMarchandRegroupement <= 0)
                return;

            List<Categories> lstCategories = new List<Categories>();
            List<Mesure> lstUnitesVente = new List<Mesure>();
            List<Fournisseur> lstFournisseurs = new List<Fournisseur>();
            List<Fournisseur> lstFournisseursActif = new List<Fournisseur>();
            List<SolvaRia.Referencement> lstReferencements = new List<SolvaRia.Referencement>();
            List<UAchat> lstUachats = new List<UAchat>();

            List<SolvaRia> lstFich = new List<SolvaRia>();
            lstCategories = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategorie();
            lstUnitesVente = Singleton.GetInstance.GetDatabase.GetUniteVente.GetLstUniteVente();
            lstFournisseurs = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(false);
            // Active suppliers are a subset of the same list, so mapped lookups in lstFournisseurs
            // can still reach inactive suppliers.
            lstFournisseursActif = lstFournisseurs.FindAll(f => f.Actif);
            lstReferencements = Singleton.GetInstance.GetDatabase.GetSolvaRia.GetLstReferencement();
            lstUachats = Singleton.GetInstance.GetDatabase.GetUniteAchat.GetListeUniteAchat();

            lstFich = Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstFichiersSolvaria();

            // Only grouping suppliers flagged NePasSynchroniser form the skip list passed to each
            // file.
            List<FournisseurNonSynchronise> lstFournAIgnorer = Methodes.GetLstFournisseurRegroupementPourSynchronisation(info.IdMarchandRegroupement, Singleton.GetInstance.RegroupementDuClient).FindAll(fou => fou.NePasSynchroniser);
            VmHistoriqueCourriel.PieceJointe.SetMaxPacket();
            // With 5 selected, the label reads 1 / 5, then 2 / 5, and so on; the counter advances
            // even for files that are then skipped.
            int nombreMiseAJour = lstInventaires.FindAll(m => m.Selectionne).Count;
            int currentMAJ = 1;
            foreach (InventaireUpdate inv in lstInventaires.FindAll(m => m.Selectionne))
            {
                // Re-read before each file, so a file recorded since the batch started is skipped
                // instead of applied twice.
                lstFich = Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstFichiersSolvaria();
                string toDo = currentMAJ + " / " + nombreMiseAJour + " => Mise à jour #" + inv.IdInventaireUpdate + " en cours de traitement...";
                if (Langue.IsAnglais())
                {
                    toDo = currentMAJ + " / " + nombreMiseAJour + " => Processing update #" + inv.IdInventaireUpdate + " ...";
                }
                currentMAJ++;
                SetQuantite(toDo);
                if (lstFich.Find(f => f.Fichier.ToUpper() == inv.NomFichier.ToUpper()) != null)
                    continue;

                // The client module is read again per file and passed on with the logged-on
                // database, the mobile address and this form.
                ModuleRensatix modClient = UserSql.GetModuleClient(Util.IdClientRensatix);
                SolvaRia.LireEtTraiterFichier(inv.NomFichier, Util.DatabaseLoggedOn, string.Empty, lstCategories, lstUnitesVente, lstFournisseurs, lstFournisseursActif, lstReferencements, lstUachats, info, Util.IPMobile, modClient, lstFournAIgnorer, true, this);
            }
        }

        #endregion

        #region "Events"
        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        private void qitmAppliquerSelectionne_MenuItemActivated(object sender, QMenuEventArgs e)
        {

            // Nothing starts without a selection or without a Yes to the confirmation.
            if (lstInventaires.FindAll(m => m.Selectionne).Count <= 0)
            {
                string WordAlert = "Veuillez sélectionner les mises à jour à synchroniser";
                if (Langue.IsAnglais())
                    WordAlert = "Please select updates to synchronizes";
                MessageBox.Show(WordAlert, "Attention");
                return;
            }

            string WordAlerts = "Désirez-vous synchroniser les mises à jour sélectionnées?";
            if (Langue.IsAnglais())
                WordAlerts = "Do you want to synchronize the selected updates?";
            if (MessageBox.Show(WordAlerts, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
            {
                return;
            }
            // The merchant id is checked again before any UI state changes, so a missing grouping
            // leaves the form as it was.
            Parametre.InfoCompagnie info = new Parametre.InfoCompagnie();
            if (info.IdMarchandRegroupement <= 0)
                return;
            this.Cursor = Cursors.AppStarting;
            pbQuantite.Visible = true;
            lblInfo.Visible = true;
            // The cursor and progress controls set above are restored by HandleTask when the task
            // ends.
            HandleTask(Task.Run(() => AppliquerMAJSelectionne()));
        }

        private void dgvUpdate_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Supplies cell values on demand in virtual mode. Indexes outside the list, such as
            // during a redraw after entries were removed, return without a value.
            if (e.RowIndex <= -1 || lstInventaires == null || e.RowIndex >= lstInventaires.Count)
                return;
            InventaireUpdate r = lstInventaires[e.RowIndex];
            switch (dgvUpdate.Columns[e.ColumnIndex].Name)
            {
                case "ColNumero":
                    e.Value = r.IdInventaireUpdate.ToString();
                    break;
                case "ColDescription":
                    e.Value = r.Description;
                    break;
                case "ColType":
                    e.Value = InventaireUpdate.TypeUpdateToString(r.Type);
                    break;
                case "ColDateDebut":
                    e.Value = r.DateDebut.ToShortDateString();
                    break;
                case "ColFinPromo":
                    e.Value = r.DateFinPromotion == null ? string.Empty : r.DateFinPromotion.Value.ToShortDateString();
                    break;
                case "ColFinCoutant":
                    e.Value = r.DateFinCoutantPromotion == null ? string.Empty : r.DateFinCoutantPromotion.Value.ToShortDateString();
                    break;
                case "ColNbrProduits":
                    e.Value = r.NbrProduits;
                    break;
                case "ColSelectionne":
                    e.Value = r.Selectionne;
                    break;
            }
        }

        private void dgvUpdate_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The checkbox column is excluded from sorting; its header double-click toggles every
            // entry instead.
            if (dgvUpdate.Columns[e.ColumnIndex].Name == ColSelectionne.Name)
                return;
            if (e.Button == MouseButtons.Left)
            {
                bool sort = false;
                // A first click on a column, or any click when it is not ascending, sorts
                // ascending; the next click sorts descending. Other columns lose their glyph.
                if (dgvUpdate.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    sort = true;
                    dgvUpdate.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvUpdate.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn c in dgvUpdate.Columns)
                {
                    if (c.Index == e.ColumnIndex)
                        continue;
                    c.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                switch (dgvUpdate.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        if (sort)
                            lstInventaires = lstInventaires.OrderBy(r => r.IdInventaireUpdate).ToList();
                        else
                            lstInventaires = lstInventaires.OrderByDescending(r => r.IdInventaireUpdate).ToList();
                        break;
                    case "ColDescription":
                        if (sort)
                            lstInventaires = lstInventaires.OrderBy(r => r.Description).ToList();
                        else
                            lstInventaires = lstInventaires.OrderByDescending(r => r.Description).ToList();
                        break;
                    case "ColType":
                        if (sort)
                            lstInventaires = lstInventaires.OrderBy(r => InventaireUpdate.TypeUpdateToString(r.Type)).ToList();
                        else
                            lstInventaires = lstInventaires.OrderByDescending(r => InventaireUpdate.TypeUpdateToString(r.Type)).ToList();
                        break;
                    case "ColDateDebut":
                        if (sort)
                            lstInventaires = lstInventaires.OrderBy(r => r.DateDebut).ToList();
                        else
                            lstInventaires = lstInventaires.OrderByDescending(r => r.DateDebut).ToList();
                        break;
                    // Null promotion dates sort before any date in ascending order, by LINQ's
                    // default comparer for nullable values.
                    case "ColFinPromo":
                        if (sort)
                            lstInventaires = lstInventaires.OrderBy(r => r.DateFinPromotion).ToList();
                        else
                            lstInventaires = lstInventaires.OrderByDescending(r => r.DateFinPromotion).ToList();
                        break;
                    case "ColNbrProduits":
                        if (sort)
                            lstInventaires = lstInventaires.OrderBy(r => r.NbrProduits).ToList();
                        else
                            lstInventaires = lstInventaires.OrderByDescending(r => r.NbrProduits).ToList();
                        break;
                    case "ColFinCoutant":
                        if (sort)
                            lstInventaires = lstInventaires.OrderBy(r => r.DateFinCoutantPromotion).ToList();
                        else
                            lstInventaires = lstInventaires.OrderByDescending(r => r.DateFinCoutantPromotion).ToList();
                        break;
                }

                // Redraw only: the list already holds the new order.
                RemplirTbl(false);
            }
        }

        private void dgvUpdate_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.Clicks != 2) return;
            if (dgvUpdate.Columns[e.ColumnIndex].Name == ColSelectionne.Name &&
                lstInventaires != null && lstInventaires.Count > 0)
            {
                // Every entry is set to the inverse of the first entry's state: a first entry
                // ticked unticks all, and a first entry unticked ticks all.
                bool valeurSelect = false;
                foreach (InventaireUpdate r in lstInventaires)
                {
                    valeurSelect = !r.Selectionne;
                    break;
                }
                foreach (InventaireUpdate d in lstInventaires)
                {
                    d.Selectionne = valeurSelect;
                }
                dgvUpdate.EndEdit(); //Force DataGridView to update Read perfo
                dgvUpdate.Refresh();
            }
        }

        private void dgvUpdate_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only the checkbox column's header is custom-painted; every other cell keeps default
            // painting.
            if (e.RowIndex != -1 || dgvUpdate.Columns[e.ColumnIndex].Name != ColSelectionne.Name)
                return;

            e.PaintBackground(e.ClipBounds, false);
            Point pt = e.CellBounds.Location;
            // Centres the first image of imgColumnHeader horizontally, e.g. a cell 40 wide with an
            // image 16 wide gives an offset of 12. Vertically it sits at half the header height
            // minus 4 pixels.
            int offsetx = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
            pt.X += offsetx;
            pt.Y += dgvUpdate.Columns["ColSelectionne"].HeaderCell.Size.Height / 2 - 4;
            imgColumnHeader.Draw(e.Graphics, pt, 0);
            e.Handled = true;
        }

        private void dgvUpdate_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The tick state lives only in the list, so toggling it there is what the next
            // CellValueNeeded reads.
            if (e.RowIndex <= -1 || e.RowIndex >= lstInventaires.Count || dgvUpdate.Columns[e.ColumnIndex].Name != ColSelectionne.Name)
                return;

            InventaireUpdate update = lstInventaires[e.RowIndex];
            if (update.Selectionne)
                update.Selectionne = false;
            else
                update.Selectionne = true;
            dgvUpdate.EndEdit(); //Force DataGridView to update Read perfo
        }

        private void frmForcerUpdate_Shown(object sender, EventArgs e)
        {
            // Filling on Shown rather than in the constructor lets the form appear before the
            // bucket listing and downloads run on the UI thread.
            RemplirTbl(true);
        }

        #endregion

    }
}
