/*
 * Two background routines of the main menu form. The first keeps a per-product stock balance from
 * the previous poll, re-runs the same query every 30 minutes, and raises a stock-out notification
 * when a balance goes from zero or more to below zero. The second imports XML price files from a
 * configured folder. It skips files that are already recorded or not yet in effect, records each
 * import, archives the file, removes its CTRL companions, and passes every Records element to
 * per-product processing while a progress bar advances through BeginInvoke. Archived XML older
 * than a year is then deleted.
 */
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{

    /// <summary>
    /// Menu Principal de l'application
    /// </summary>
    public partial class menu : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Fait une verification a chaque 30 minutes si des produit du magasinage sont rupture de stock ou non
        /// </summary>
        private void ThProduitEnNegatif()
        {
            // Baseline balances from the first read. No notification comes from this read, so a
            // product already negative at startup only triggers after it returns to zero or more
            // and then drops again.
            Dictionary<int, decimal> dicResultat = new Dictionary<int, decimal>();


            // For each active product with ignorer_reserve = 1, the balance is stock summed over
            // all locations, minus sold-but-unshipped quantities on type 2 transactions, plus
            // ordered-but-unreceived quantities on open non-service order lines whose
            // est_backorder is not 3. Example: 10 in stock, 4 sold with 1 shipped, 2 on order
            // gives 10 − 3 + 2 = 9.
            string cmd = @"select p.id, ifnull((select sum(cast(ls.quantite as decimal(12,4))) from stock as stck join localisationstock as ls on ls.idstock = stck.id where stck.idproduit = p.id), 0) - ifnull((select sum(ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0)) from transactions_detail as dtl join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 where dtl.idproduit = p.id), 0) + ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idproduit = p.id and dtl.service = 0 and dtl.est_backorder <> 3), 0) from produit as p where p.actif = 1 and p.ignorer_reserve = 1;";


            using (Connexion bd = new Connexion(false))
            {
                MySqlCommand MySqlCommande = bd.MySqlCommande;
                MySqlCommande.CommandText = cmd;
                MySqlCommande.Connection.Open();
                MySqlDataReader dr = MySqlCommande.ExecuteReader();

                while (dr.Read())
                {
                    // Dictionary.Add throws if the same id is returned twice.
                    dicResultat.Add(dr.GetInt32(0), dr.GetDecimal(1));
                }
                MySqlCommande.Connection.Close();
            }

            // IsAlive is true for the thread running this code, so the loop only ends when the
            // thread is stopped from outside or the process exits.
            while (Thread.CurrentThread.IsAlive)
            {
                // The sleep comes before each check, so the first comparison happens 30 minutes
                // after the baseline.
                Thread.Sleep(1800000); // 30 minutes


                using (Connexion bd = new Connexion(false))
                {
                    MySqlCommand cmdBD = bd.MySqlCommande;
                    cmdBD.CommandText = cmd;
                    cmdBD.Connection.Open();
                    MySqlDataReader dr = cmdBD.ExecuteReader();
                    Dictionary<int, decimal> dicCheck = new Dictionary<int, decimal>();

                    while (dr.Read())
                        dicCheck.Add(dr.GetInt32(0), dr.GetDecimal(1));
                    cmdBD.Connection.Close();

                    foreach (KeyValuePair<int, decimal> kp in dicCheck)
                    {
                        // A product seen for the first time, for example newly activated, gets a
                        // baseline of 0. It is notified at once if its balance is already
                        // negative.
                        if (!dicResultat.ContainsKey(kp.Key))
                            dicResultat.Add(kp.Key, 0);

                        // Only the crossing is reported. A balance going from 2 to −1 notifies,
                        // while one going from −1 to −3 does not.
                        if (dicResultat[kp.Key] >= 0 && kp.Value < 0)
                        {
                            Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(kp.Key);

                            Notification notif = new Notification();
                            if (Langue.IsAnglais())
                                notif.Commentaire = string.Format("{0} is out of stock", prod.descriptionAn);
                            else
                                notif.Commentaire = string.Format("{0} est en rupture de stock", prod.descriptionFr);

                            notif.AGroupeUsager = Notification.GroupNotification.commande;
                            notif.Date = DateTime.Now;
                            // The notification is attributed to the user logged in when the check
                            // runs.
                            notif.DeUsager = Auth.Usager.Id;
                            notif.ValeurModifie = kp.Key;
                            notif.typeNotification = Notification.TypeNotification.ruptureDeStock;

                            // Insertion is skipped when a stock-out notification already exists
                            // for this product, so a product that goes negative repeatedly does
                            // not pile up notifications.
                            if (!Singleton.GetInstance.GetDatabase.GetNotification.ExistParIdProduitEtTypeNotif(kp.Key, Notification.TypeNotification.ruptureDeStock))
                                notif.Insert(false);
                        }

                        // The baseline always takes the latest value. Products that stop appearing
                        // in the query keep their last value.
                        dicResultat[kp.Key] = kp.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Solvaria
        /// </summary>
        private void SolvaRia()
        {
            List<RENSATIX.Entites.Categories> lstCat = new List<Entites.Categories>();
            List<Entites.Mesure> lstMesure = new List<Entites.Mesure>();
            List<Fournisseur> lstFournisseur = new List<Fournisseur>();
            List<Entites.SolvaRia.Referencement> lstRef = new List<Entites.SolvaRia.Referencement>();

            InfoCompagnie info = new InfoCompagnie();

            // With no folder configured, nothing runs: no import, no archive cleanup, no UI
            // change.
            if (string.IsNullOrWhiteSpace(info.RepertoireSolvaRia))
                return;

            string repertArchive = string.Format(@"{0}\archive", info.RepertoireSolvaRia);
            Entites.SolvaRia flor;

            string[] fichiers;
            FileInfo info_fichier; XmlDocument xdoc;
            string nomFournisseur;
            DateTime? dtDebutPrixPromo, dtFinPrixPromo, dtDebutPrixAuDetail, dtFinPrixAudetail;
            bool avenir;


            // Only .xml files directly in the import folder are read, not subfolders.
            fichiers = Directory.GetFiles(info.RepertoireSolvaRia, "*.xml");

            if (fichiers.Length > 0)
            {
                // The reference lists are loaded once, and only when there is at least one file.
                // They are shared by every product processed in this run.
                lstCat = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategorie();
                lstMesure = Singleton.GetInstance.GetDatabase.GetUniteVente.GetLstUniteVente();
                lstFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(false);
                lstRef = Singleton.GetInstance.GetDatabase.GetSolvaRia.GetLstReferencement();


                // BeginInvoke queues the change on the thread that owns the controls instead of
                // touching them from the calling thread.
                this.lblImportationSolvaRia.BeginInvoke(
                   new Action(() =>
                   {
                       lblImportationSolvaRia.Visible = true;
                   }
                   ));
                this.proBar.BeginInvoke(new Action(() =>
                {
                    proBar.Visible = true;
                    proBar.Refresh();
                }));
            }

            foreach (string fichier in fichiers)
            {
                info_fichier = new FileInfo(fichier);

                // The check is by file name only. The Insert below records the name, which is what
                // makes later runs skip the file.
                if (Singleton.GetInstance.GetDatabase.GetSolvaRia.FichierTraite(info_fichier.Name))
                    continue; //si le fichier a deja ete traite...

                xdoc = new XmlDocument();
                // With no resolver, loading does not fetch external resources referenced by the
                // document.
                xdoc.XmlResolver = null;
                xdoc.Load(fichier);

                //lecture de l'entete du document xml
                nomFournisseur = string.Empty;
                dtDebutPrixPromo = null;
                dtFinPrixPromo = null;
                dtDebutPrixAuDetail = null;
                dtFinPrixAudetail = null;
                avenir = false;


                // The header reader fills the ref variables. A file rejected here stays in the
                // folder and is read again on every run.
                if (Entites.SolvaRia.LireEnteteXml(xdoc, ref nomFournisseur, ref dtDebutPrixAuDetail, ref dtFinPrixAudetail, ref dtDebutPrixPromo, ref dtFinPrixPromo, ref avenir) == false)
                    continue; //si l'entete est invalide...

                // When the avenir flag is set, the file waits until its retail end date has
                // arrived; otherwise it waits until its retail start date. A skipped file stays in
                // place, so a file starting tomorrow is picked up by a later run.
                if (avenir && dtFinPrixAudetail.Value.Date > DateTime.Now.Date)
                    continue; //si le fichier n'aura d'effet que dans un avenir prochain...

                if (avenir == false && dtDebutPrixAuDetail.Value.Date > DateTime.Now.Date)
                    continue; //si le fichier n'aura d'effet que dans un avenir prochain...



                //insertion dans la BD - repertoire Archive - table "IMPORTATION"

                flor = new Entites.SolvaRia(0, DateTime.Now, nomFournisseur, info_fichier.Name);
                // The import is recorded before the move. A file whose move fails is still
                // processed now and is skipped by name on later runs.
                flor.Insert();

                try
                {
                    if (!System.IO.Directory.Exists(repertArchive))
                        System.IO.Directory.CreateDirectory(repertArchive);

                    System.IO.File.Move(fichier, string.Format(@"{0}\{1}", repertArchive, info_fichier.Name));

                    //suppression des fichiers CTRL
                    string nom = info_fichier.Name.Replace(info_fichier.Extension, ".CTRL");
                    System.IO.File.Delete(string.Format(@"{0}\{1}", info.RepertoireFichierCTRL, nom));
                    System.IO.File.Delete(string.Format(@"{0}\{1}", info.RepertoireSolvaRia, nom));
                }
                catch (Exception ex)
                {
                    // The error is only displayed. Processing continues with the document already
                    // loaded in memory.
                    MessageBox.Show(ex.Message, "Erreur - Importation Produits Solvaria");
                }

                //lecture des details
                XmlNodeList lstDetails = xdoc.GetElementsByTagName("Records");
                // The bar is reset for each file and its maximum set to that file's number of
                // Records elements.
                proBar.BeginInvoke(new Action(() =>
                {
                    proBar.EditValue = 0;
                    proBar.Properties.Maximum = lstDetails.Count;
                }));


                foreach (XmlElement element in lstDetails)
                {
                    // Each product is processed with the import record and the header dates read
                    // for this file.
                    Entites.SolvaRia.TraiterProduit(element, flor, lstCat, lstFournisseur, lstMesure, avenir, dtFinPrixAudetail, dtDebutPrixPromo, dtFinPrixPromo, dtDebutPrixAuDetail, lstRef);
                    proBar.BeginInvoke(new Action(() =>
                    {
                        proBar.PerformStep();
                        proBar.Update();
                    }));
                }
            }

            //suppresion des vieilles archives - past 1 year du fichier
            try
            {
                fichiers = Directory.GetFiles(repertArchive, "*.xml");

                foreach (string fichier in fichiers)
                {
                    info_fichier = new FileInfo(fichier);

                    // The comparison is by calendar date. A file last written 13 months ago is
                    // deleted, while one written 11 months ago is kept.
                    if (info_fichier.LastWriteTime.Date < DateTime.Now.AddYears(-1).Date)
                        System.IO.File.Delete(fichier);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erreur - Importation Produits Solvaria");
            }


            // Hiding happens on every run that gets this far, whether or not the label and bar
            // were shown.
            this.lblImportationSolvaRia.BeginInvoke(
                  new Action(() =>
                  {
                      lblImportationSolvaRia.Visible = false;
                  }
                  ));

            this.proBar.BeginInvoke(new Action(() =>
            {
                proBar.Visible = false;
            }));
        }


    }
}
