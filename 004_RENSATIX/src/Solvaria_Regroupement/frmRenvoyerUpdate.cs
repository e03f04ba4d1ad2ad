/*
 * Resends a chosen set of inventory updates to merchants once the form is first shown, with a
 * progress bar and a status label. For each update it loads its products from the database and
 * keeps only the rows that match the update type: partial selection, promotion, removal, new
 * product or code change. It then serializes them, with a header row and one client row per
 * Rensatix merchant, into a local .bin file. That file is uploaded to Cloud Storage, the
 * recipients are logged against the update, and the local file is deleted. The storage credentials
 * path is set in the constructor, before any storage client is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System.Linq;
using Google.Cloud.Storage.V1;
using Google.Apis.Storage.v1.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Qios.DevSuite.Components.Ribbon;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmRenvoyerUpdate : QRibbonForm
    {
        /// <summary>
        /// Updates to resend, processed in list order; the count also sets the progress bar
        /// maximum.
        /// </summary>
        private List<InventaireUpdate> lstupdates;
        /// <summary>
        /// Merchants that receive every update: all of them are logged in the history, but only the
        /// Rensatix ones are added as client rows in the file.
        /// </summary>
        private List<Marchand> lstMarchands;
        /// <summary>
        /// Both local folders sit under the user's LocalApplicationData and end with a backslash,
        /// so a file name can be appended directly.
        /// </summary>
        private string pathAcomba;
        private string pathRensatix;
        public delegate void myDelegate(int Value);
        public delegate void myLabelDelegate(string Value);
        public delegate void myButtonDelegate(int Value);
        public delegate void myMaxDelegate(int Value);

        public frmRenvoyerUpdate(List<InventaireUpdate> lstmajs, List<Marchand> lstmarchandselectionnes)
        {
            InitializeComponent();
            lstupdates = lstmajs;
            lstMarchands = lstmarchandselectionnes;
            // Both paths start from the same base folder and differ only by the subfolder appended
            // below.
            pathAcomba = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            pathRensatix = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            pathAcomba += "\\Solvaria Acomba\\";
            pathRensatix += "\\Solvaria Rensatix\\";

            // Must run before any StorageClient is built, since the Google client library reads
            // this variable when it resolves default credentials.
            Chargement();
        }

        private void Chargement()
        {
            // Points Google Application Default Credentials at the JSON key shipped in the
            // application's params folder; this sets it for the whole process.
            Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", System.AppDomain.CurrentDomain.BaseDirectory + "\\params\\rensatix-storage.json");
        }

        /// <summary>
        /// Appends one client-type Produit per merchant whose type is rensatix to the given list,
        /// changing it in place, and returns the same list instance.
        /// </summary>
        private List<Produit> AjouterMarchands(List<Marchand> lstMarchands, List<Produit> lstProds)
        {
            foreach (Marchand m in lstMarchands.FindAll(mr => mr.Type == Marchand.TypeMarchand.rensatix))
            {
                Produit pc = new Produit();
                pc.TypeProduit = Produit.TypeProduitSolvaria.client;
                pc.IdClient = m.IdClient;
                lstProds.Add(pc);
            }
            return lstProds;
        }

        /// <summary>
        /// Same as AjouterMarchands but builds Acomba rows, for the Acomba file format.
        /// </summary>
        private List<InventaireUpdate.Acomba> AjouterMarchandsAcomba(List<Marchand> lstMarchands, List<InventaireUpdate.Acomba> lstProds)
        {
            foreach (Marchand m in lstMarchands.FindAll(mr => mr.Type == Marchand.TypeMarchand.rensatix))
            {
                InventaireUpdate.Acomba pc = new InventaireUpdate.Acomba();
                pc.TypeProduit = Produit.TypeProduitSolvaria.client;
                pc.IdClient = m.IdClient;
                lstProds.Add(pc);
            }
            return lstProds;
        }

        /// <summary>
        /// Marshals to the UI thread when needed; values above the bar maximum are ignored rather
        /// than raising an exception.
        /// </summary>
        private void SetProgress(int value)
        {
            if (pbQuantite.InvokeRequired)
            {
                myDelegate d = new myDelegate(SetProgress);
                // BeginInvoke queues the update without waiting, unlike SetQuantite and SetMax,
                // which block until the UI thread has applied them.
                BeginInvoke(d, new object[] { value });
            }
            else
            {
                // The loop raises cpt before calling this, so with 3 updates it sends 2, 3, then
                // 4; the last value is greater than Maximum 3 and is skipped, leaving the bar at
                // 3.
                if (value <= pbQuantite.Maximum)
                {
                    pbQuantite.Value = value;
                    pbQuantite.Update();
                }
            }
        }

        /// <summary>
        /// Despite its name, this writes the status message into lblInfo, not lblquantite; it is
        /// marshalled with a blocking Invoke.
        /// </summary>
        private void SetQuantite(string message)
        {
            if (pbQuantite.InvokeRequired)
            {
                myLabelDelegate d = new myLabelDelegate(SetQuantite);
                Invoke(d, new object[] { message });
            }
            else
            {
                lblInfo.Text = message;
                lblInfo.Update();
            }
        }
        /// <summary>
        /// Sets the progress bar maximum; must run before SetProgress so that the range check uses
        /// the right bound.
        /// </summary>
        private void SetMax(int value)
        {
            if (pbQuantite.InvokeRequired)
            {
                myMaxDelegate d = new myMaxDelegate(SetMax);
                Invoke(d, new object[] { value });
            }
            else
            {
                pbQuantite.Maximum = value;
                pbQuantite.Update();
            }
        }

        /// <summary>
        /// Creates the local staging folders if they are missing, since FileMode.Create fails when
        /// the parent folder is absent.
        /// </summary>
        private void checkIfFolderExist()
        {
            if (!Directory.Exists(pathAcomba))
            {
                Directory.CreateDirectory(pathAcomba);
            }

            if (!Directory.Exists(pathRensatix))
            {
                Directory.CreateDirectory(pathRensatix);
            }
        }

        /// <summary>
        /// Writes one history row per merchant for the given update; merchant types are converted
        /// by numeric value into InventaireUpdate.Marchand.TypeMarchand.
        /// </summary>
        private void EnregistrerMarchand(List<Marchand> lstMarchands, InventaireUpdate inventaireEnCours)
        {
            foreach (Marchand m in lstMarchands)
            {
                InventaireUpdate.Marchand marchand = new InventaireUpdate.Marchand(inventaireEnCours.IdInventaireUpdate, m.IdClient, (InventaireUpdate.Marchand.TypeMarchand)Convert.ToInt16(m.Type), m.AcombaLicense);
                marchand.Insert(null, null, true);
            }
        }

        /// <summary>
        /// Serializes the products to pathRensatixBin, uploads that file under the regroupement's
        /// synchronisation folder with the name fileNameRensatixBin, logs the recipients, and then
        /// removes the local file.
        /// </summary>
        private void UploadFtpRensatix(InventaireUpdate inventaireEnCours, string pathRensatixBin, string fileNameRensatixBin, List<Produit> lstProduits)
        {
            //Generation du fichier Rensatix
            StorageClient storage;
            // FileMode.Create overwrites a leftover file that has the same name.
            using (Stream stream = new FileStream(pathRensatixBin, FileMode.Create))
            {

                Produit pEntete = new Produit();
                pEntete.DescriptionSolvaria = inventaireEnCours.Description;
                pEntete.TypeDeMiseAJour = inventaireEnCours.Type;
                pEntete.DateEntreeVigueurSolvaria = inventaireEnCours.DateDebut;
                pEntete.DateGenere = DateTime.Now;
                pEntete.TypeProduit = Produit.TypeProduitSolvaria.entete;
                pEntete.numUpdate = inventaireEnCours.IdInventaireUpdate;
                // The header row is appended after the products, and the merchant client rows
                // follow it, so the file order is products, then header, then clients; this also
                // adds to the caller's list.
                lstProduits.Add(pEntete);

                lstProduits = AjouterMarchands(lstMarchands, lstProduits);

                //BinaryFormatter pour l'envoi
                BinaryFormatter formatter1 = new BinaryFormatter();
                // The whole list is written as one BinaryFormatter graph, so whatever reads the
                // file must deserialize a List<Produit> with the same types.
                formatter1.Serialize(stream, lstProduits);
            }

            #region Upload file to storage
            // Instantiates a client
            storage = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();

            using (var f = File.OpenRead(pathRensatixBin))
            {
                // The object key is "Synchronisation/", then the regroupement path returned by
                // ControleRensatix, then the file name; an existing object with the same key is
                // replaced by the upload.
                Google.Apis.Storage.v1.Data.Object outputFile = storage.UploadObject("rensatix-storage", "Synchronisation/" + ControleRensatix.GetPathSynchronisationMiseAJour(Singleton.GetInstance.RegroupementDuClient) + "/" + fileNameRensatixBin, null, f);
            }
            #endregion


            //Sauvegarde des destinataires de la mise à jour dans l'historique
            EnregistrerMarchand(lstMarchands, inventaireEnCours);

            // Runs only after the upload and the history insert have succeeded; if either throws,
            // the local .bin file stays in the folder.
            if (File.Exists(pathRensatixBin))
            {
                File.Delete(pathRensatixBin);
            }
        }


        /// <summary>
        /// Permet de generer le fichier binaire acomba, puis l'envoyer sur le stockage
        /// </summary>
        private void GenererFichierAcombaXRensatix(InventaireUpdate inventaireEnCours, List<InventaireUpdate.Acomba> lstProds)
        {
            //Generation du fichier Acomba

            #region generation nom du fichier acomba
            DateTime aujourdhui = DateTime.Now;
            // Name pattern ACOMB<id>X<yyMMdd>_<hhmmss>.bin; hh is the 12-hour clock, so the time
            // part alone does not tell morning from afternoon.
            string fileNameAcombaDat = "ACOMB" + inventaireEnCours.IdInventaireUpdate.ToString() + "X" + aujourdhui.ToString("yyMMdd") + "_" + aujourdhui.ToString("hhmmss") + ".bin";
            string fullPathAcomba = this.pathAcomba + fileNameAcombaDat;
            #endregion

            StorageClient storage;
            using (Stream stream = new FileStream(fullPathAcomba, FileMode.Create))
            {

                InventaireUpdate.Acomba pEntete = new InventaireUpdate.Acomba();
                pEntete.DescriptionSolvaria = inventaireEnCours.Description;
                pEntete.TypeDeMiseAJour = inventaireEnCours.Type;
                pEntete.DateEntreeVigueurSolvaria = inventaireEnCours.DateDebut;
                pEntete.DateGenere = DateTime.Now;
                pEntete.TypeProduit = Produit.TypeProduitSolvaria.entete;
                pEntete.numUpdate = inventaireEnCours.IdInventaireUpdate;
                // Promotion headers also carry both end dates, with the time stripped; for this
                // type the two nullable dates must have values, or .Value throws.
                if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.promotion)
                {
                    pEntete.DateFinPromo = inventaireEnCours.DateFinPromotion.Value.Date;
                    pEntete.DateFinCoutantFournisseur = inventaireEnCours.DateFinCoutantPromotion.Value.Date;
                }

                lstProds.Add(pEntete);

                lstProds = AjouterMarchandsAcomba(lstMarchands, lstProds);


                //BinaryFormatter pour l'envoi
                BinaryFormatter formatter1 = new BinaryFormatter();
                formatter1.Serialize(stream, lstProds);
            }


            #region Upload file to storage
            // Instantiates a client
            storage = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();


            using (var f = File.OpenRead(fullPathAcomba))
            {
                // Acomba files all go into a single shared "Synchronisation/Acomba/" folder
                // instead of a per-regroupement path.
                Google.Apis.Storage.v1.Data.Object outputFile = storage.UploadObject("rensatix-storage", "Synchronisation/Acomba/" + fileNameAcombaDat, null, f);
            }
            #endregion

            if (File.Exists(fullPathAcomba))
            {
                File.Delete(fullPathAcomba);
            }
        }

        /// <summary>
        /// Runs on the Shown event and processes every update one after another before closing the
        /// form, so the window shows progress only through the explicit Update() calls.
        /// </summary>
        private void GenererMisesAJour()
        {
            checkIfFolderExist();

            Fournisseur fFenvevio = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumeroSeulementRegroupement("Fenvevio2", null, null, true);
            Fournisseur fCentura = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumeroSeulementRegroupement("Centura", null, null, true);

            frmInventaireUpdate f = new frmInventaireUpdate(true);
            this.Cursor = Cursors.AppStarting;
            int cpt = 1;
            // total drives both the "cpt / total" message and the bar maximum.
            int total = lstupdates.Count;
            SetMax(total);
            foreach (InventaireUpdate inv in lstupdates)
            {
                string messages = cpt.ToString() + " / " + total.ToString() + " => Mise à jour #" + inv.IdInventaireUpdate.ToString() + " en cours de traitement...";
                if (Langue.IsAnglais())
                {
                    messages = cpt.ToString() + " / " + total.ToString() + " => Processing update #" + inv.IdInventaireUpdate.ToString() + " ...";
                } 

                // The counter is raised before the message is shown, so the message shows the
                // 1-based position while the bar moves one step ahead.
                cpt += 1;
                SetProgress(cpt);
                SetQuantite(messages);
                // Loads every product linked to the update; the branches below then keep only the
                // rows that matter for its type.
                List<Produit> lstProduits = Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstProduitsPourUpdate(inv.IdInventaireUpdate, (int)inv.Type, inv.UploadedFtp);

                // Each type gets its own one-letter code in the file name: modification S or T,
                // promotion P, removal S, new product N, code change C.
                if (inv.Type == InventaireUpdate.TypeUpdate.modification)
                {
                    ///sélection des produits selectionnés partiellement seulement
                    if (lstProduits.Count > 0)
                    {
                        // The Count test runs on the unfiltered list, so a file with only the
                        // header and client rows is still uploaded when no product is partially
                        // selected.
                        lstProduits = lstProduits.Where(p => p.SelectionnePartiel == true).ToList();
                        #region generation nom du fichier rensatix
                        DateTime aujourdhui = DateTime.Now;
                        string fileNameRensatixBin = "SURF" + inv.IdInventaireUpdate.ToString() + "S" + aujourdhui.ToString("yyMMdd") + "_" + aujourdhui.ToString("hhmmss") + ".bin";
                        string fullPathRensatix = this.pathRensatix + fileNameRensatixBin;
                        #endregion
                        UploadFtpRensatix(inv, fullPathRensatix, fileNameRensatixBin, lstProduits);
                    }
                    else
                    {
                        ///si sélection partial n'a rien, on va chercher un fichier précédemment généré pour les update partielles
                        if (!string.IsNullOrWhiteSpace(inv.NomFichier))
                        {
                            // Fallback: reads a file kept from an earlier partial update, using
                            // the name stored on the update, from the local Rensatix folder.
                            string path = this.pathRensatix + inv.NomFichier;
                            if (System.IO.File.Exists(path))
                            {
                                BinaryFormatter bformatter = new BinaryFormatter();

                                using (MemoryStream ms = new MemoryStream())
                                {
                                    using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read))
                                    {
                                        file.CopyTo(ms);
                                        ms.Seek(0, SeekOrigin.Begin);
                                        try
                                        {
                                            // Only product-type rows are kept, which drops the
                                            // header and the client rows that UploadFtpRensatix
                                            // wrote into the earlier file.
                                            List<Produit> lstBin = (List<Produit>)bformatter.Deserialize(ms);
                                            lstProduits = lstBin.FindAll(pr => pr.TypeProduit == Produit.TypeProduitSolvaria.produit).ToList();
                                        }
                                        catch (Exception)
                                        {
                                            // A file that cannot be deserialized skips this update
                                            // entirely: nothing is uploaded and no history is
                                            // written for it.
                                            continue;
                                        }

                                    }
                                }
                            }
                        }

                        // When there is no stored name or the file is missing, lstProduits is
                        // still the empty list from the database, so nothing is sent.
                        if (lstProduits.Count > 0)
                        {
                            #region generation nom du fichier rensatix
                            DateTime aujourdhui = DateTime.Now;
                            string fileNameRensatixBin = "SURF" + inv.IdInventaireUpdate.ToString() + "T" + aujourdhui.ToString("yyMMdd") + "_" + aujourdhui.ToString("hhmmss") + ".bin";
                            string fullPathRensatix = this.pathRensatix + fileNameRensatixBin;
                            #endregion
                            UploadFtpRensatix(inv, fullPathRensatix, fileNameRensatixBin, lstProduits);
                        }
                    }
 
                }
                else if (inv.Type == InventaireUpdate.TypeUpdate.promotion)
                {
                    //recuperation des produits qui ont des prix modifies ou des coutants modifies
                    lstProduits = lstProduits.Where(p => p.PrixModifie > 0 || p.CoutModifie > 0).ToList();
                    // Every kept product gets the promotion window: it starts on the update's
                    // start date, and the end dates have their time removed.
                    foreach (Produit p in lstProduits)
                    {
                        p.DuPromotion = inv.DateDebut;
                        p.AuPromotion = inv.DateFinPromotion.Value.Date;
                        p.FinPromoCoutant = inv.DateFinCoutantPromotion.Value.Date;
                    }

                    #region generation nom du fichier rensatix
                    DateTime aujourdhui = DateTime.Now;
                    string fileNameRensatixBin = "SURF" + inv.IdInventaireUpdate.ToString() + "P" + aujourdhui.ToString("yyMMdd") + "_" + aujourdhui.ToString("hhmmss") + ".bin";
                    string fullPathRensatix = this.pathRensatix + fileNameRensatixBin;
                    #endregion
                    UploadFtpRensatix(inv, fullPathRensatix, fileNameRensatixBin, lstProduits);
                }
                else if (inv.Type == InventaireUpdate.TypeUpdate.retrait)
                {
                    // Keeps products that are flagged removed or discontinued; the file is
                    // uploaded even if none match.
                    lstProduits = lstProduits.Where(p => p.Retire == true || p.Discontinue).ToList();

                    #region generation nom du fichier rensatix
                    DateTime aujourdhui = DateTime.Now;
                    string fileNameRensatixBin = "SURF" + inv.IdInventaireUpdate.ToString() + "S" + aujourdhui.ToString("yyMMdd") + "_" + aujourdhui.ToString("hhmmss") + ".bin";
                    string fullPathRensatix = this.pathRensatix + fileNameRensatixBin;
                    #endregion
                    UploadFtpRensatix(inv, fullPathRensatix, fileNameRensatixBin, lstProduits);
                }
                else if (inv.Type == InventaireUpdate.TypeUpdate.nouveau)
                {
                    lstProduits = lstProduits.Where(p => p.NouveauProduit == true).ToList();


                    #region generation nom du fichier rensatix
                    DateTime aujourdhui = DateTime.Now;
                    string fileNameRensatixBin = "SURF" + inv.IdInventaireUpdate.ToString() + "N" + aujourdhui.ToString("yyMMdd") + "_" + aujourdhui.ToString("hhmmss") + ".bin";
                    string fullPathRensatix = this.pathRensatix + fileNameRensatixBin;
                    #endregion
                    UploadFtpRensatix(inv, fullPathRensatix, fileNameRensatixBin, lstProduits);
                }
                else if (inv.Type == InventaireUpdate.TypeUpdate.changementcode)
                {
                    // Keeps products whose new number differs from the old one, ignoring case; a
                    // null number on either side throws here.
                    lstProduits = lstProduits.Where(p => p.NumeroProduitModifie.ToUpper() != p.numero.ToUpper()).ToList();

                    if (lstProduits.Count == 0)
                    {
                        // Unlike the other types, a code change with no matching product is
                        // skipped and leaves no history record.
                        continue;
                    }

                    #region generation nom du fichier rensatix
                    DateTime aujourdhui = DateTime.Now;
                    string fileNameRensatixBin = "SURF" + inv.IdInventaireUpdate.ToString() + "C" + aujourdhui.ToString("yyMMdd") + "_" + aujourdhui.ToString("hhmmss") + ".bin";
                    string fullPathRensatix = this.pathRensatix + fileNameRensatixBin;
                    #endregion
                    UploadFtpRensatix(inv, fullPathRensatix, fileNameRensatixBin, lstProduits);
                }
            }
            // Reached only if every update succeeded; an exception leaves the AppStarting cursor
            // in place and stops the remaining updates.
            this.Cursor = Cursors.Default;

            string messagesend = "Les mises à jour ont été renvoyées avec succès.";
            if (Langue.IsAnglais()) messagesend = "The updates were resent successfully";

            // The success message is shown once for the whole batch, even when some updates were
            // skipped by a continue.
            MessageBox.Show(messagesend, "Attention");
            this.Close();
        }

        /// <summary>
        /// Starts the work on Shown instead of Load, so the form is visible before the first status
        /// message is written.
        /// </summary>
        private void frmRenvoyerUpdate_Shown(object sender, EventArgs e)
        {
            GenererMisesAJour();
        }
    }
}
