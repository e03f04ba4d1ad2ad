/*
 * Runs the counter menu form's background polling, its startup setup and its client lookup. When
 * the form is shown, menucomptoir_Shown reads the counter user's group memberships and
 * permissions, enables or hides ribbon items to match, and starts long-running loops on worker
 * threads. notif refreshes the notification badge and the order button icon every ten minutes, and
 * ThProduitEnNegatif compares product quantity snapshots every thirty minutes to raise
 * out-of-stock notifications. These loops never touch controls directly: they queue image changes
 * on the UI thread with BeginInvoke. Client lookup from the ribbon input box and from
 * txtNumeroClient follows one path: load the client by number, fill lblNomClient, then call
 * Afficher; an unknown number offers to create the client after a PIN entry and authorization,
 * then repeats the lookup with the new number.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon.Design.Collections;
using RENSATIX.CRM;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.frmClient;

namespace RENSATIX
{
    public partial class menucomptoir : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Polling loop run on a worker thread started from menucomptoir_Shown. Each pass sets the
        /// notification button image from the notification count. It then sets the order button
        /// image from up to three checks, each run only when its flag is true, and sleeps. The loop
        /// condition holds for as long as the thread runs, so the loop only ends through an
        /// exception.
        /// </summary>
        private void notif(
                    bool responsableDesCommandesEnLigne,
                    bool responsableDesCommandes,
                    bool responsableDesCommandesClients
                )
        {
            ParametreEnLigne enLigne = new ParametreEnLigne();

            while (Thread.CurrentThread.IsAlive)
            {
                // A null list leaves the badge as it was; only a non-null list updates it.
                List<Notification> Lstnotif = Singleton.GetInstance.GetDatabase.GetNotification.RafraichirNotificationMenuComptoir(string.Empty, 0, true);



                //mettre a jour les notifications
                if (Lstnotif != null)
                {
                    // Ten or more notifications share the Notif10 image, so the badge tops out at
                    // ten; for example, 14 notifications shows Notif10.
                    if (Lstnotif.Count >= 10)
                    {
                        Bitmap xmap = new Bitmap(Resources.Notif10);

                        // The button belongs to the UI thread, so the change is queued with
                        // BeginInvoke instead of being set from this worker thread; the call does
                        // not wait for the UI to apply it.
                        btnNotification.BeginInvoke(new Action(() =>
                        {
                            btnNotification.Image = xmap;
                        }));
                    }
                    else
                    {
                        // Notif0 is the starting value, and the switch picks the image matching
                        // counts 0 to 9; for example, 3 notifications selects Notif3.
                        Bitmap map = Resources.Notif0;

                        switch (Lstnotif.Count)
                        {
                            case 0:
                                map = Resources.Notif0;
                                break;
                            case 1:
                                map = Resources.Notif1;
                                break;
                            case 2:
                                map = Resources.Notif2;
                                break;
                            case 3:
                                map = Resources.Notif3;
                                break;
                            case 4:
                                map = Resources.Notif4;
                                break;
                            case 5:
                                map = Resources.Notif5;
                                break;
                            case 6:
                                map = Resources.Notif6;
                                break;
                            case 7:
                                map = Resources.Notif7;
                                break;
                            case 8:
                                map = Resources.Notif8;
                                break;
                            case 9:
                                map = Resources.Notif9;
                                break;
                        }

                        btnNotification.BeginInvoke(new Action(() =>
                        {
                            btnNotification.Image = map;
                        }));
                    }

                }



                //Produit en commande

               

                bool produitCOmmande = false;

         
                // The pending-order check runs only when online sales are not set to
                // na (no online store) and the user is in charge of online orders.
                if (Singleton.GetInstance.Parametre.EnLigne != VentesEnLigne.na && responsableDesCommandesEnLigne == true)
                {
                    // Only reached when online sales are configured and the user handles online
                    // orders; a true result is enough to light the order button.
                    produitCOmmande = Singleton.GetInstance.GetDatabase.GetShopifyAPI.IsPendingOrder();
                }



                // Each flag starts false, so a check skipped for lack of responsibility never
                // lights the button.
                bool responsCommandeTrouve = false;
                if (responsableDesCommandes == true)
                {
                    responsCommandeTrouve = Singleton.GetInstance.GetDatabase.GetProduitACommander.IsProduitACommander();
                }

                bool responsCommandeClientTrouve = false;
                if (responsableDesCommandesClients == true)
                {
                    // Loads the received-order transactions for the counter user; the remaining
                    // arguments are passed as shown.
                    List<Transaction> lst = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstTransactionPourCommandeRecus(null, string.Empty, Auth.UsagerComptoir.Id, null, null, true);
                    // SetStatut runs on every transaction, in the current language, before
                    // StatutDeLaCommande is read on the next line.
                    lst.ForEach(t => t.SetStatut(Langue.IsAnglais()));

                    // Counts transactions that are new orders or carry a cancellation or
                    // modification request; a single match raises the flag.
                    int compte = lst.Count(c => c.StatutDeLaCommande == Transaction.StatutCommande.nouvellecommande || c.DemandeAnnulation == true || c.DemandeModification == true);

                    if (compte > 0)
                        responsCommandeClientTrouve = true;
                }

                // Any of the three checks being true shows the exclamation icon; otherwise the
                // wishlist icon is put back, so the alert clears on a later pass once all checks
                // are false.
                if (responsCommandeTrouve == true || produitCOmmande == true || responsCommandeClientTrouve == true)
                {
                    btnProduitACommander.BeginInvoke(new Action(() =>
                    {
                        btnProduitACommander.Image = Resources.commandes___exclamation;
                    }));
                }
                else
                {
                    btnProduitACommander.BeginInvoke(new Action(() =>
                    {
                        btnProduitACommander.Image = Resources.wishlist;
                    }));
                }

                // 600000 ms is ten minutes between passes, the same delay handed to
                // RelancerApresErreur when this loop is started.
                Thread.Sleep(600000);
            }
        }

        /// <summary>
        /// Background loop that raises out-of-stock notifications. It first takes a baseline
        /// snapshot mapping product id to a computed quantity. Every thirty minutes it takes a new
        /// snapshot and compares each product with its previous value. A product moving from zero
        /// or above to below zero gets a ruptureDeStock notification, unless one already exists for
        /// it.
        /// </summary>
        private void ThProduitEnNegatif()
        {
            Dictionary<int, decimal> prodNeg = new Dictionary<int, decimal>();
            // For each product with actif = 1 and ignorer_reserve = 1, the query computes: stock
            // quantity summed over its stock locations, minus sold-but-not-shipped quantities on
            // transactions with type_transaction = 2, plus ordered-but-not-received quantities on
            // order lines with receptionfinale = 0, service = 0 and est_backorder other than 3.
            // Each subquery falls back to 0 through ifnull. Example: 10 in stock, 12 sold with 0
            // shipped, 1 on order gives 10 - 12 + 1 = -1.
            string qry = "select p.id, ifnull((select sum(cast(ls.quantite as decimal(12,4))) from stock as stck join localisationstock as ls on ls.idstock = stck.id where stck.idproduit = p.id), 0) - ifnull((select sum(ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0)) from transactions_detail as dtl join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 where dtl.idproduit = p.id), 0) + ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idproduit = p.id and dtl.service = 0 and dtl.est_backorder <> 3), 0) from produit as p where p.actif = 1 and p.ignorer_reserve = 1;";

            // The using block disposes the Connexion; the connection is opened and closed
            // explicitly around the read.
            using (Connexion connexion = new Connexion(false))
            {
                var cmd = connexion.MySqlCommande;
                cmd.CommandText = qry;
                cmd.Connection.Open();
                var dtr = cmd.ExecuteReader();

                // Dictionary.Add throws if a product id repeats in the result.
                while (dtr.Read())
                    prodNeg.Add(dtr.GetInt32(0), dtr.GetDecimal(1));

                cmd.Connection.Close();
            }

            while (Thread.CurrentThread.IsAlive)
            {
                // The sleep comes before each new snapshot, so the first comparison with the
                // baseline happens thirty minutes (1800000 ms) after startup.
                Thread.Sleep(1800000);

                using (Connexion connexion = new Connexion(false))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.CommandText = qry;
                    cmd.Connection.Open();
                    var dtr = cmd.ExecuteReader();
                    // Each pass builds a fresh dictionary, and prodNeg keeps the values from
                    // earlier passes for comparison.
                    Dictionary<int, decimal> prodNeg2 = new Dictionary<int, decimal>();

                    while (dtr.Read())
                        prodNeg2.Add(dtr.GetInt32(0), dtr.GetDecimal(1));

                    cmd.Connection.Close();

                    foreach (KeyValuePair<int, decimal> pr in prodNeg2)
                    {
                        // A product missing from the previous snapshot, such as one newly made
                        // active, is seeded with 0 and so counts as previously non-negative; if it
                        // is already below zero, it is notified on its first comparison.
                        if (!prodNeg.ContainsKey(pr.Key))
                            prodNeg.Add(pr.Key, 0);

                        //si le précédent est positif, et l'actuel est négatif, on avise.
                        if (prodNeg[pr.Key] >= 0 && pr.Value < 0)
                        {
                            // The product is loaded only to get its description for the message
                            // text.
                            Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(pr.Key);
                            Notification notif = new Notification();

                            if (Langue.IsAnglais())
                                notif.Commentaire = string.Format("{0} is out of stock", produit.descriptionAn);
                            else
                                notif.Commentaire = string.Format("{0} est en rupture de stock", produit.descriptionFr);

                            notif.AGroupeUsager = Notification.GroupNotification.commande;
                            notif.Date = DateTime.Now;
                            // The notification is attributed to the counter user, and
                            // ValeurModifie holds the product id.
                            notif.DeUsager = Auth.UsagerComptoir.Id;
                            notif.ValeurModifie = pr.Key;
                            notif.typeNotification = Notification.TypeNotification.ruptureDeStock;

                            //si la notif n'existe pas encore pour ce produit, on l'ajoute.
                            if (!Singleton.GetInstance.GetDatabase.GetNotification.ExistParIdProduitEtTypeNotif(pr.Key, Notification.TypeNotification.ruptureDeStock))
                                notif.InsertDuMobile(Auth.UsagerComptoir.Id);
                        }

                        // The current value becomes the previous one for the next pass, whether or
                        // not a notification was sent; products missing from the new snapshot keep
                        // their older value.
                        prodNeg[pr.Key] = pr.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false as soon as an open form of type T is found, after focusing that form and
        /// restoring it if it is minimized; returns true when there is none.
        /// </summary>
        bool estUnique<T>()
        {
            //vérifie qu'il n'y a pas d'instance du formulaire déjà ouvert
            bool ok = true;
            foreach (Form fr in Application.OpenForms)
                if (fr is T)
                {
                    ok = false;
                    fr.Focus();

                    if (fr.WindowState == FormWindowState.Minimized)
                        fr.WindowState = FormWindowState.Normal;
                    // Stops at the first match, so only one existing instance is focused.
                    break;
                }
            return ok;
        }

        /// <summary>
        /// Applies only in lite POS client mode: it hides several tiles and separators, and
        /// disables mnuNouvelleSoum, mnuNouveauBv and their radio buttons.
        /// </summary>
        private void DesactiverFonctionsPourClientLitePos()
        {
            if (Singleton.GetInstance.GetClientLitePOS == true)
            {
                qitmEchantillon.Visible = false;
                qitmTableauActivites.Visible = false;
                qitmLivraisonNonSorti.Visible = false;

                qitmRetourMarchandises.Visible = false;
                qCompositeSeparator8.Visible = false;
                qitmPrix.Visible = false;
                qitmProvisionTransport.Visible = false;
                qCompositeSeparator6.Visible = false;

                mnuNouvelleSoum.Enabled = false;
                mnuNouveauBv.Enabled = false;

                rbSoumission.Enabled = false;
                rbBonVente.Enabled = false;
                // If one of the now-disabled radio buttons was selected, rbFacture is selected
                // instead, so the selection never rests on an unavailable option.
                if (rbSoumission.Checked == true || rbBonVente.Checked == true)
                    rbFacture.Checked = true;
            }
        }

        /// <summary>
        /// Every fifteen minutes, collects the counter user's pending reminders from the CRM layer
        /// into one list of mixed types. These are transaction reminders, supplier notes, supplier
        /// attestations and schedule reminders, plus client notes when the CRM is active. If the
        /// list is not empty, the reminder dialog is opened.
        /// </summary>
        private void GetRappelATraite() {
            while (Thread.CurrentThread.IsAlive) {

                List<Transaction.Rappel> lstTarif = Singleton.GetInstance.GetDatabase.GetCrm.GetLstRappelATraiterParUsager(Auth.UsagerComptoir.Id, false);
                List<Comptabilite.Fournisseur.Note> lstRappelF = Singleton.GetInstance.GetDatabase.GetCrm.GetLstRappelFournisseur(Auth.UsagerComptoir.Id, false);
                List<Comptabilite.Fournisseur.Attestation> lstRappelFA = Singleton.GetInstance.GetDatabase.GetCrm.GetLstRappelAttestationFournisseur(Auth.UsagerComptoir.Id, false);
                List<Horaire.HoraireRappel> lstHoraire = Singleton.GetInstance.GetDatabase.GetCrm.GetLstRappelHoraire(Auth.UsagerComptoir.Id, false);

                List<object> lstObjects = new List<object>();
                lstObjects.AddRange(lstTarif);
                lstObjects.AddRange(lstRappelF);
                lstObjects.AddRange(lstRappelFA);
                lstObjects.AddRange(lstHoraire);

                if (Singleton.GetInstance.GetCrmActif)
                {
                    List<Comptabilite.Client.Note> lstRappelRV = Singleton.GetInstance.GetDatabase.GetCrm.GetLstNoteRV(Auth.UsagerComptoir.Id, false);
                    lstObjects.AddRange(lstRappelRV);
                }

                if (lstObjects.Count > 0) {

                    // BeginInvoke queues the dialog on the UI thread without waiting, so this loop
                    // moves on to its sleep while the dialog is still open.
                    BeginInvoke(new Action(() => {

                        // Auth.Usager is switched to the counter user for the dialog, and the
                        // saved value is put back once the modal dialog closes.
                        Usager usagerSauvegarde = Auth.Usager;
                        Auth.Usager = Auth.UsagerComptoir;

                        CRM.frmRappel frmRappel = new CRM.frmRappel(lstObjects, this);
                        frmRappel.ShowDialog();

                        Auth.Usager = usagerSauvegarde;
                    }));
                }
                // 900000 ms is fifteen minutes between reminder checks.
                Thread.Sleep(900000);
            }
        }

        /// <summary>
        /// Maximizes the form, then works out three responsibility flags from group memberships and
        /// passes them to the notif loop. It starts the other background workers, enables tiles
        /// according to the counter user's permissions, and ends with the lite POS restrictions.
        /// </summary>
        private void menucomptoir_Shown(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
            bool categorieResponsableCommande = false;
            bool categorieResponsableCommandesEnLigne = false;
            bool categorieResponsableCommandesClients = false;

            //Vérifier si usager fait partie du groupe responsable des commandes
            categorieResponsableCommande = GroupeUsager.IsExisteParId(1, Auth.UsagerComptoir.Id);

            //Vérifier si usager fait partie du groupe responsable des commandes en ligne
            categorieResponsableCommandesEnLigne = GroupeUsager.IsExisteParId(9, Auth.UsagerComptoir.Id);

            //Vérifier si usager fait partie du groupe responsable des commandes clients
            if (Singleton.GetInstance.GetModuleDistributeurActif)
            {
                // Client-order responsibility is only checked when the distributor module is
                // active; group 5 is tried first and group 11 only if that fails.
                categorieResponsableCommandesClients = GroupeUsager.IsExisteParId(5, Auth.UsagerComptoir.Id);

                //vérifie aussi par le nouveau groupe.
                if (!categorieResponsableCommandesClients)
                {
                    categorieResponsableCommandesClients = GroupeUsager.IsExisteParId(11, Auth.UsagerComptoir.Id);
                }
            }

            // The lambda captures the three flags, so they stay fixed for the life of the loop;
            // RelancerApresErreur also gets this form and 600000 ms.
            Task.Run(() =>
            {
                Methodes.RelancerApresErreur(this, () => notif(categorieResponsableCommandesEnLigne, categorieResponsableCommande, categorieResponsableCommandesClients), 600000);
            });

            // Only order managers get the button and the negative-stock loop at this point; the
            // button can still be shown further down through groups 9, 5 or 11.
            if (categorieResponsableCommande == true)
            {
                btnProduitACommander.Visible = true;

                Task.Run(() =>
                {
                    Methodes.RelancerApresErreur(this, ThProduitEnNegatif, 1800000);
                });
            }

            // The Shopify thread pool starts only for the parLeMarchand and
            // parLaSuccursalePrincipale modes; any other EnLigne value starts nothing here.
            if (Singleton.GetInstance.Parametre.EnLigne == VentesEnLigne.parLeMarchand || Singleton.GetInstance.Parametre.EnLigne == VentesEnLigne.parLaSuccursalePrincipale)
                Methodes.ShopifyThreadPool();

            // Both checker threads are background threads, so they do not keep the process alive,
            // and each receives this form as its start argument.
            Thread thVerifierSiNouvelleMiseAJour = new Thread(Methodes.thVerifierSiNouvelleMiseAJour1Heure);
            thVerifierSiNouvelleMiseAJour.IsBackground = true;
            thVerifierSiNouvelleMiseAJour.Start(this);

            Thread thVerifierSiUsagerDeconnecte = new Thread(Methodes.thVerifierSiUsagerDeconnecte10Minutes);
            thVerifierSiUsagerDeconnecte.IsBackground = true;
            thVerifierSiUsagerDeconnecte.Start(this);

            //Desactiver les tiles sur les permissions
            if (!Auth.UsagerComptoir.Permissions.FactureDirecte && !Auth.UsagerComptoir.Permissions.Facturation)
                qitmFactureDirect.Enabled = false;

            if (!Auth.UsagerComptoir.Permissions.Echantillons)
                qitmEchantillon.Enabled = false;

            if (!Auth.UsagerComptoir.Permissions.FicheClient)
                qitmFicheClient.Enabled = false;

            if (!Auth.UsagerComptoir.Permissions.ListePrix)
                qitmPrix.Enabled = false;

            if (!Auth.UsagerComptoir.Permissions.ClientProvisionTransport)
                qitmProvisionTransport.Enabled = false;

            if (!Auth.UsagerComptoir.Permissions.GestionEntrepot)
            {
                qitmLivraisonNonSorti.Enabled = false;
                qitmRetourMarchandises.Enabled = false;
                qitmGestionLocalisation.Enabled = false;
                qitmListeTransferts.Enabled = false;
            }
            if (!Auth.UsagerComptoir.Permissions.Reception)
                qitmReception.Enabled = false;

            // Without Facturation, the transaction tiles and new-document menu items are disabled;
            // with it, the transaction panel is shown at once.
            if (!Auth.UsagerComptoir.Permissions.Facturation)
            {
                qitmTransactions.Enabled = false;
                mnuNouevelleFacture.Enabled = false;
                mnuNouvelleSoum.Enabled = false;
                mnuNouveauBv.Enabled = false;
                qitmFactureDirect.Enabled = false;
            }
            else
                pnlTransaction.Visible = true;

            // Runs after the Facturation block, so a user with FactureDirecte but without
            // Facturation gets the tile back. A user with Facturation only keeps whatever state
            // the tile already had.
            if (Auth.UsagerComptoir.Permissions.FactureDirecte)
                qitmFactureDirect.Enabled = true;

            // The transfers list is shown only with more than one active branch, for example two
            // active branches out of three.
            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut == true) > 1)
                qitmListeTransferts.Visible = true;

            // Checked after the branch count, so a lite licence always hides the transfers list.
            if (Auth.UsagerComptoir.Licence == Usager.License.lite)
                qitmListeTransferts.Visible = false;

            if (!Singleton.GetInstance.GetCrmActif)
            {
                qitmTableauActivites.Visible = false;
            }

            // A user with no accounting permission record cannot use the client payments tile;
            // otherwise the tile follows PaiementsClient.
            var permComptable = Singleton.GetInstance.GetDatabase.GetPermission.GetPermissionComptable(Auth.UsagerComptoir.Id);
            if (permComptable == null)
                qitmPaiementsClients.Enabled = false;
            else
                qitmPaiementsClients.Enabled = permComptable.PaiementsClient;

            //Rendre visible le bouton pour afficher les commandes en négatif
            if (GroupeUsager.IsExisteParId(9, Auth.UsagerComptoir.Id))
            {
                btnProduitACommander.Visible = true;
            }
            else
            {
                // Without group 9, the button is shown when the distributor or
                // distributed-catalogue module is active and the user is in group 5 or 11. This
                // check is wider than the one feeding notif, which only looks at the distributor
                // module. Nothing in this method hides the button once shown.
                if ((Singleton.GetInstance.GetModuleDistributeurActif || Singleton.GetInstance.GetModuleCatalogueDistribueActif) &&
                    (GroupeUsager.IsExisteParId(5, Auth.UsagerComptoir.Id) || 
                    GroupeUsager.IsExisteParId(11, Auth.UsagerComptoir.Id)))
                {
                    btnProduitACommander.Visible = true;
                }
            }

            // Called last, and it only hides or disables, so the lite POS restrictions hold
            // whatever the permissions allowed above.
            DesactiverFonctionsPourClientLitePos();
        }

        private void qitmTransactions_ItemActivated(object sender, Qios.DevSuite.Components.QCompositeEventArgs e)
        {
            pnlTransaction.Visible = true;
        }

        private void btnQuitterTransacPanel_Click(object sender, EventArgs e)
        {
            pnlTransaction.Visible = false;
            // Closing the panel also hides frmLstTransac.
            frmLstTransac.Hide();
        }

        private void qmiQuitter_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // Closes the other forms first through the close-all handler, then exits the
            // application.
            qmiFermerTout_ItemActivated(null, null);
            Application.Exit();
        }

        private void qmiFermerTout_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // Forms are gathered into a list first because closing a form while enumerating
            // Application.OpenForms would change that collection during the loop.
            List<Form> lstFormFermer = new List<Form>();
            foreach (Form fr in Application.OpenForms)
            {
                // Every open form that is not a menu is closed; forms of type menu stay open.
                if (fr is not menu)
                {
                    lstFormFermer.Add(fr);
                }
            }
            foreach (Form system in lstFormFermer)
            {
                system.Close();
            }
        }

        private void qitmClient_InputBox_KeyDown(object sender, KeyEventArgs e)
        {
            //cherche un client s'il appuie sur la touche entrer
            if (e.KeyCode == Keys.Return)
            {
                // Only the Return key starts a lookup, and a blank box does nothing.
                if (string.IsNullOrWhiteSpace(qitmClient.InputBox.Text))
                    return;

                // The reference is reset before each lookup, whether or not a client is found.
                txtNoRef.ResetText();
                reference = "0";
                // The number is trimmed; a null result means no client has that number.
                clientEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(qitmClient.InputBox.Text.Trim());

                if (clientEnCours != null)
                {
                    txtNumeroClient.Text = clientEnCours.Numero;
                    // The name part is trimmed so that a client with no first name does not start
                    // with a space; for example, an empty Prenom and a Nom of "Tremblay" gives
                    // "Tremblay". Lines are separated with "\n\r".
                    lblNomClient.Text = (clientEnCours.Prenom + " " + clientEnCours.Nom).Trim() + "\n\r" + clientEnCours.Adresse + ", " + clientEnCours.Ville
                    + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(clientEnCours.IdProvince) + ") "
                    + clientEnCours.CodePostal + "\n\r";

                    // Phones are joined with ", ": the first non-blank formatted number goes in
                    // alone and each later one is prefixed, so two phones give "A, B".
                    bool estPhoto = false;
                    string numerosTelephone = string.Empty;
                    foreach (Comptabilite.Client.Telephone telephone in Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(clientEnCours.IdClient))
                    {
                        if (string.IsNullOrWhiteSpace(numerosTelephone))
                            numerosTelephone = Methodes.formatTelephone(telephone.Numero, ref estPhoto);
                        else
                            numerosTelephone += string.Format(", {0}", Methodes.formatTelephone(telephone.Numero, ref estPhoto));
                    }
                    lblNomClient.Text += numerosTelephone;
                    lblNomClient.Text += " \n\r" + clientEnCours.Courriel;

                    // Afficher runs only after the label is fully filled.
                    Afficher();
                }
                else if (!string.IsNullOrWhiteSpace(qitmClient.InputBox.Text))
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "The entered customer does not exist. Do you want to create it?";
                    else
                        message = "Le client saisi n'existe pas. Voulez-vous le créer?";

                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        frmSaisirNip frmSaisirNip = new frmSaisirNip();
                        frmSaisirNip.ShowDialog();

                        // A null selection means the PIN entry gave no user, so nothing is
                        // created.
                        if (frmSaisirNip.UsagerSelectionne == null)
                            return;
                        else
                        {
                            // A user without the FicheClient permission gets a refusal message and
                            // no client form.
                            if (!frmSaisirNip.UsagerSelectionne.Permissions.FicheClient)
                            {
                                if (Langue.IsAnglais())
                                    message = "Access denied";
                                else
                                    message = "Accès refusé";

                                MessageBox.Show(message, "Attention");
                            }
                            else
                            {
                                // Auth.Usager is set to the PIN user so that Autoriser checks that
                                // user; it is set back to null on refusal and after the client
                                // form closes.
                                Auth.Usager = frmSaisirNip.UsagerSelectionne;
                                if (!frmAutorisation.Autoriser("FicheClient", ""))
                                {
                                    Auth.Usager = null;
                                    return;
                                }

                                // The client form opens in client mode with the typed number
                                // prefilled, and closes after saving.
                                RENSATIX.Comptabilite.frmClient frmClient = new RENSATIX.Comptabilite.frmClient(RENSATIX.Comptabilite.frmClient.Module.client,
                                    qitmClient.InputBox.Text.Trim(), RENSATIX.Comptabilite.frmClient.ActionApresEnregistrement.fermer);
                                frmClient.ShowDialog();

                                // When the client form returns a number, it is put in the box and
                                // this handler calls itself with a synthetic Return, so the new
                                // client loads through the normal path; Auth.Usager is cleared
                                // only after that nested lookup returns.
                                if (!string.IsNullOrWhiteSpace(frmClient.NumeroClientSelectionne))
                                {
                                    qitmClient.InputBox.Text = frmClient.NumeroClientSelectionne;
                                    qitmClient_InputBox_KeyDown(null, new KeyEventArgs(Keys.Return));
                                }
                                Auth.Usager = null;
                            }
                        }
                    }
                    else
                    {
                        // Answering No clears the label and the current client.
                        lblNomClient.ResetText();
                        clientEnCours = null;
                    }
                }
            }
        }

        private void qitmRechercherClient_ItemActivated(object sender, QCompositeEventArgs e)
        {
            // Whatever client the search dialog returns goes through the same Return-key lookup as
            // a typed number.
            RENSATIX.Comptabilite.frmRechercheClient frmRechercheClient = new RENSATIX.Comptabilite.frmRechercheClient(false, true);
            frmRechercheClient.ShowDialog();

            if (frmRechercheClient.ClientSelectionne != null)
            {
                qitmClient.InputBox.Text = frmRechercheClient.ClientSelectionne.Numero;
                qitmClient_InputBox_KeyDown(null, new KeyEventArgs(Keys.Return));
            }
        }



        /// <summary>
        /// Affiche le client selectionné
        /// </summary>
        public void txtNumeroClient_Validating(object sender, CancelEventArgs e)
        {

           
                // Same lookup as the ribbon input box, but driven by txtNumeroClient. An empty
                // number clears the current client and still calls Afficher when txtVendeur has
                // text. sender and e are not read, so the method can be called directly with
                // nulls.
                if (String.IsNullOrWhiteSpace(txtNumeroClient.Text))
                {
                    lblNomClient.ResetText();
                    clientEnCours = null;
                    if (!string.IsNullOrWhiteSpace(txtVendeur.Text)) Afficher();
                }
                else
                {
                    // The reference is reset before each lookup, whether or not a client is found.
                    txtNoRef.ResetText();
                    reference = "0";
                    clientEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtNumeroClient.Text.Trim());

                    if (clientEnCours != null)
                    {
                        lblNomClient.Text = (clientEnCours.Prenom + " " + clientEnCours.Nom).Trim() + "\n\r" + clientEnCours.Adresse + ", " + clientEnCours.Ville
                        + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(clientEnCours.IdProvince) + ") "
                        + clientEnCours.CodePostal + "\n\r";

                        bool estPhoto = false;
                        string numerosTelephone = string.Empty;
                        foreach (Comptabilite.Client.Telephone telephone in Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(clientEnCours.IdClient))
                        {
                            if (string.IsNullOrWhiteSpace(numerosTelephone))
                                numerosTelephone = Methodes.formatTelephone(telephone.Numero, ref estPhoto);
                            else
                                numerosTelephone += string.Format(", {0}", Methodes.formatTelephone(telephone.Numero, ref estPhoto));
                        }
                        lblNomClient.Text += numerosTelephone;
                        lblNomClient.Text += " \n\r" + clientEnCours.Courriel;

                        // Afficher runs only once the label holds the name, address, phones and
                        // email.
                        Afficher();
                    }
                    else if (!string.IsNullOrWhiteSpace(txtNumeroClient.Text.Trim()))
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "The entered customer does not exist. Do you want to create it?";
                        else
                            message = "Le client saisi n'existe pas. Voulez-vous le créer?";

                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            frmSaisirNip frmSaisirNip = new frmSaisirNip();
                            frmSaisirNip.ShowDialog();

                            // A null selection means the PIN entry gave no user, so nothing is
                            // created.
                            if (frmSaisirNip.UsagerSelectionne == null)
                                return;
                            else
                            {
                                if (!frmSaisirNip.UsagerSelectionne.Permissions.FicheClient)
                                {
                                    if (Langue.IsAnglais())
                                        message = "Access denied";
                                    else
                                        message = "Accès refusé";

                                    MessageBox.Show(message, "Attention");
                                }
                                else
                                {
                                    // Auth.Usager holds the PIN user only while authorization and
                                    // the client form run, and is set back to null afterwards.
                                    Auth.Usager = frmSaisirNip.UsagerSelectionne;
                                    if (!frmAutorisation.Autoriser("FicheClient", ""))
                                    {
                                        Auth.Usager = null;
                                        return;
                                    }

                                    RENSATIX.Comptabilite.frmClient frmClient = new RENSATIX.Comptabilite.frmClient(RENSATIX.Comptabilite.frmClient.Module.client,
                                        txtNumeroClient.Text.Trim(), RENSATIX.Comptabilite.frmClient.ActionApresEnregistrement.fermer);
                                    frmClient.ShowDialog();

                                    if (!string.IsNullOrWhiteSpace(frmClient.NumeroClientSelectionne))
                                    {
                                        // The new number is written into the text box, and the
                                        // method reruns itself with null arguments to load the
                                        // created client.
                                        txtNumeroClient.Text = frmClient.NumeroClientSelectionne;
                                        txtNumeroClient_Validating(null, null);
                                    }
                                    Auth.Usager = null;
                                }
                            }
                        }
                        else
                        {
                            // Answering No clears the label and the current client, but leaves the
                            // typed number in place.
                            lblNomClient.ResetText();
                            clientEnCours = null;
                        }
                    }
                }
            
        }
    }
}
