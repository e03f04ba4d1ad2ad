/*
 * Prepares the delivery and transfer form when it opens and supplies helpers that build lists of
 * stock locations. Chargement reads the fields appelePar and action and picks one of three setups:
 * editing deliveries of a transaction, creating a delivery for a transaction, or any other caller,
 * which is a branch-transfer screen. With idTransac set, it first loads the transaction and client
 * and fills the shared fields adresse2 and adresse3, either from the shipping lines or from the
 * client's address and phones. ViderChampsEntete clears the delivery header and zeroes both
 * occurrence ids. The GetLstLocalisation helpers turn a transaction line or a stock and branch
 * into Localisation objects by resolving each stock-location id one at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using MySqlConnector;
using RENSATIX.Rapports;
using DevExpress.XtraReports.UI;

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    {
        /// <summary>
        /// Run once during form setup: attaches label handlers, loads transaction data and
        /// configures controls. Later handlers rely on fields set here, such as typeTransac,
        /// adresse2 and adresse3.
        /// </summary>
        private void Chargement()
        {
            // Empecher le changement de couleur dans les lignes
            dgvDetail.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvInventaire.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();

            // Gestion de l'événement Keyup
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(new Control[] { txtNoTransfert,
                                                           txtProduit,
                                                           cmbA,
                                                           cmbDe,
                                                           cmbLocalisation,
                                                           txtQuantite,
                                                           cmbSuccDepart,
                                                           dtpDateTransfert.txtDate,
                                                           txtFsTransfert,
                                                           cmbModeLivraison,
                                                           cmbSuccDestination  });

            // Kept in fields so other members of the form can switch labels between a bold
            // underlined 9-point look and a regular 9-point look.
            fclickable = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Bold | FontStyle.Underline);
            fdefault = new System.Drawing.Font("Microsoft Sans Serif", 9f, FontStyle.Regular);

            // Initialiser la date du tranfert à la date du jour
            dtpDateTransfert.Date = DateTime.Now;
            // Date is set to today first, then the inner text box is cleared, so the visible text
            // starts empty.
            dtpDateTransfert.txtDate.ResetText();

            // Both labels open the same RechercherFS search, and all four header labels send text
            // changes to the one TextChangedEvent handler.
            lblLivreur.Click += RechercherFS;
            lblFournisseurService.Click += RechercherFS;
            lblDateLivraison2.Click += SelectionnerDateUniquement;
            lblLivreur.TextChanged += TextChangedEvent; ;
            lblDateLivraison2.TextChanged += TextChangedEvent;
            lblFournisseurService.TextChanged += TextChangedEvent;
            lblDateIns2.TextChanged += TextChangedEvent;


            RENSATIX.Entites.Transaction transaction = null;

            // Only a positive idTransac loads a transaction. With zero or less, the reference,
            // client and address fields are left as they are.
            if (idTransac > 0)
            {
                transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac);
                lblReference.Text = transaction.Reference.ToString();
                typeTransac = transaction.TypeTransaction;
                Comptabilite.Client clt = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient);
                // A company shows Nom alone and an individual shows "Prenom Nom". Any other client
                // type leaves lblClient1 unchanged.
                if (clt.TypeDeClient == Comptabilite.Client.TypeClient.compagnie)
                    lblClient1.Text = clt.Nom;
                else if (clt.TypeDeClient == Comptabilite.Client.TypeClient.particulier)
                    lblClient1.Text = clt.Prenom + " " + clt.Nom;

                // Afficher l' adresse de livraison du BL plutot que l'adresse du client
                if (!(string.IsNullOrWhiteSpace(transaction.ExpedieA1) && string.IsNullOrWhiteSpace(transaction.ExpedieA2) && string.IsNullOrWhiteSpace(transaction.ExpedieA3)))
                {
                    // Reached when at least one of ExpedieA1 to ExpedieA3 has text. ExpedieA4 is
                    // not part of that test, but it is still copied into the list.
                    var lstAdresselivraison = new List<string>
                    {
                        transaction.ExpedieA1,
                        transaction.ExpedieA2,
                        transaction.ExpedieA3,
                        transaction.ExpedieA4
                    };
                    // Blank lines are removed first, so the loop below takes the shipping lines in
                    // order and skips gaps. For example, with A1 blank and A2 filled, A2 becomes
                    // adresse2.
                    lstAdresselivraison.RemoveAll(str => string.IsNullOrWhiteSpace(str));
                    // At most three passes, and the loop stops early when the list runs out.
                    for (int i = 0; i < 3 && lstAdresselivraison.Count > 0; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                adresse2 = lstAdresselivraison[0];
                                break;
                            case 1:
                                adresse3 = lstAdresselivraison[0];
                                break;
                            case 2:
                                adresse3 = lstAdresselivraison[0];
                                break;
                        }
                        // Removing the consumed line each pass keeps the next remaining line at
                        // index 0, which every case reads.
                        lstAdresselivraison.RemoveAt(0);
                    }
                }
                else //Afficher les informations de contact du client
                {
                    bool a = false;
                    // Line breaks are removed so the address fits on one line. The parts are
                    // joined with no separator added.
                    if (clt.Adresse.Contains("\r\n"))
                        clt.Adresse = clt.Adresse.Replace("\r\n", "");

                    // Builds "Adresse, Ville CodePostal" from the client record.
                    adresse2 = clt.Adresse + ", " + clt.Ville + " " + clt.CodePostal;

                    // Every phone of the client is formatted and joined with ", ". The first
                    // number is assigned only while adresse3 is blank, so two numbers give "n1,
                    // n2".
                    foreach (Comptabilite.Client.Telephone telephone in Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(clt.IdClient))
                    {
                        if (string.IsNullOrWhiteSpace(adresse3))
                            adresse3 = Methodes.formatTelephone(telephone.Numero, ref a);
                        else
                            adresse3 += string.Format(", {0}", Methodes.formatTelephone(telephone.Numero, ref a));
                    }
                }
            }

            // Editing deliveries of a transaction: the list starts with an "All" entry ("Tous" in
            // French) at index 0, followed by each delivery number of the transaction.
            if (appelePar == AppelePar.detailTransaction && action == Action.modification)
            {
                if(!Langue.IsAnglais())
                    cmbListeLivraison.Items.Add("Tous");
                else
                    cmbListeLivraison.Items.Add("All");

                foreach (string str in Entites.Livraisons.GetLstNumLivraisonPourTransaction(idTransac))
                {
                    cmbListeLivraison.Items.Add(str);
                }
                lblListeBonLivraison.Visible = true;
                cmbListeLivraison.Visible = true;
                // The branch column is hidden when exactly one branch has statut true, since it
                // would show the same branch on every row.
                if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) == 1)
                    dgvDetail.Columns["ColSuccursale"].Visible = false;

                // The service-provider and installation-date labels are emptied and shown, ready
                // for a selected delivery.
                lblFournisseurService.ResetText();
                lblFournisseurService.Visible = true;
                libeleInstallation.Visible = true;
                lblDateIns.ResetText();
                lblDateIns.Visible = true;
                lblDateIns2.ResetText();
                lblDateIns2.Visible = true;
            }
            else if (appelePar == AppelePar.detailTransaction && action == Action.creation )
            {
                // New delivery for a transaction: the deliver-all, cancel-all and save actions
                // start disabled, and only import is enabled.
                btnLivrerTout.Enabled = false;
                btnAnnulerTout.Enabled = false;
                qitmImporter.Enabled = true;
                qitmEnregistrer.Enabled = false;

                if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) == 1)
                    dgvDetail.Columns["ColSuccursale"].Visible = false;

                // The transport agreement is read only when the distributor module is on. It uses
                // its own connection, which is opened and closed inside the using block.
                if (Singleton.GetInstance.GetModuleDistributeurActif)
                {
                    using (Connexion connection = new Connexion(true))
                    {
                        connection.MySqlCommande.Connection.Open();
                        RENSATIX.Entites.Transaction.Transport entente = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransportPourAffichage(connection.MySqlCommande, idTransac);
                        if(entente != null)
                        {
                            // English text is used only when FrequenceAn has text. Otherwise the
                            // French text is used if FrequenceFr has text, even for an English
                            // user.
                            if (Langue.IsAnglais() && !string.IsNullOrWhiteSpace(entente.FrequenceAn))
                                txtCommentaire.Text = "Transport Agreement : " + entente.FrequenceAn;
                            else if (!string.IsNullOrWhiteSpace(entente.FrequenceFr))
                                txtCommentaire.Text = "Entente de transport : " + entente.FrequenceFr;

                            // The payment mode goes on a new line after any text already in the
                            // comment. If no agreement text was set, the comment starts with that
                            // line break.
                            if (entente.ModePaiement.HasValue)
                            {
                                txtCommentaire.Text += Environment.NewLine;
                                if (Langue.IsAnglais())
                                    txtCommentaire.Text += "Payment Method : ";
                                else
                                    txtCommentaire.Text += "Mode de paiement : "; ;

                                txtCommentaire.Text += Comptabilite.Client.EntenteTransport.ModeDePaiementToString(entente.ModePaiement.Value);
                            }
                        }
                        connection.MySqlCommande.Connection.Close();
                    }
                }
            }
            else if(appelePar != AppelePar.detailTransaction)
            {
                qToolBar3.ToolItems.Add(qitmEtiquette);

                if (appelePar == AppelePar.transfertBv)
                {
                    qitmImporter.Enabled = true;
                    if (action == Action.creation)
                        qitmViderEcran.Enabled = false;
                }


                // Branch combos show the branch nom and return its numero as the selected value.
                qitmEnregistrer.Enabled = true;
                cmbA.DisplayMember = "nom";
                cmbA.ValueMember = "numero";
                cmbDe.DisplayMember = "nom";
                cmbDe.ValueMember = "numero";
                cmbSuccDepart.DisplayMember = "nom";
                cmbSuccDepart.ValueMember = "numero";

                if (Langue.IsAnglais())
                    cmbModeLivraison.DisplayMember = "Anglais";
                else
                    cmbModeLivraison.DisplayMember = "Francais";

                cmbModeLivraison.ValueMember = "IdModeLivraison";

                // GetRange(0, Count) gives each combo its own list. Combos bound to the same list
                // object share one CurrencyManager, so choosing a branch in one would move the
                // others.
                cmbA.DataSource = Singleton.GetInstance.LstSuccursales.GetRange(0, Singleton.GetInstance.LstSuccursales.Count);
                cmbDe.DataSource = Singleton.GetInstance.LstSuccursales.GetRange(0, Singleton.GetInstance.LstSuccursales.Count);
                cmbSuccDepart.DataSource = Singleton.GetInstance.LstSuccursales.GetRange(0, Singleton.GetInstance.LstSuccursales.Count);
                // Only active delivery modes are offered.
                cmbModeLivraison.DataSource = Singleton.GetInstance.LstModeLivraison.FindAll(m => m.Actif);
                // Binding selects the first item automatically, so each combo is reset to show no
                // selection.
                cmbA.SelectedIndex = -1;
                cmbSuccDepart.SelectedIndex = -1;
                cmbDe.SelectedIndex = -1;
                cmbModeLivraison.SelectedIndex = -1;

                if (action == Action.modification)
                {
                    qitmImprimer.Enabled = true;
                    qitmCourriel.Enabled = true;
                    qitmEtiquette.Enabled = true;
                    // In edit mode the existing transfer is loaded by idLivraison.
                    RENSATIX.Entites.Transfert transfert = Singleton.GetInstance.GetDatabase.GetTransfert.GetTransfertParId(idLivraison);

                    // Products can be added by hand only when the transfer has no linked
                    // transaction, meaning IdTransaction is zero or less.
                    if (!(transfert.IdTransaction > 0))
                    {
                        txtProduit.Enabled = true;
                        btnRechercherProduit.Enabled = true;
                    }

                    if (Langue.IsAnglais())
                        lblNumLivraison.Text = "Transfer : " + transfert.Numero;
                    else
                        lblNumLivraison.Text = "Transfert : " + transfert.Numero;

                    dtpDateTransfert.Date = transfert.Date;
                    txtCommentaire.Text = transfert.Commentaire;

                    Comptabilite.Fournisseur fs = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(transfert.IdFournisseurService);
                    // When the supplier is not found the text box is left empty. The Validating
                    // handler is then called directly with null arguments to run its lookup on
                    // that number.
                    txtFsTransfert.Text = fs != null ? fs.Numero : string.Empty;
                    txtFsTransfert_Validating(null, null);

                    // Save is turned off again after loading, even though it was enabled above for
                    // every transfer caller.
                    qitmEnregistrer.Enabled = false;
                }

                // In transfer mode the client and reference labels are moved 7 pixels to the left.
                lblClient4.Location = new Point(lblClient4.Location.X - 7, lblClient4.Location.Y);
                lblClient3.Location = new Point(lblClient3.Location.X - 7, lblClient3.Location.Y);
                lblClient2.Location = new Point(lblClient2.Location.X - 7, lblClient2.Location.Y);
                lblClient1.Location = new Point(lblClient1.Location.X - 7, lblClient1.Location.Y);
                lblReference.Location = new Point(lblReference.Location.X - 7, lblReference.Location.Y);
                this.Icon = Properties.Resources.transfert_entre_les_succurcales_16_x_16;
            }
        }

        /// <summary>
        /// Returns the delivery header to an empty state. It clears texts, tags and tooltips, hides
        /// the delivery-date and driver labels, unchecks both hand-over boxes and sets both
        /// occurrence ids to 0.
        /// </summary>
        private void ViderChampsEntete()
        {
            lblDateLivraison2.ResetText();
            lblDateIns.ResetText();
            lblDateIns2.ResetText();
            libeleInstallation.ResetText();
            lblFournisseurService.Tag = null;
            toolTip1.SetToolTip(lblFournisseurService, string.Empty);
            lblFournisseurService.ResetText();
            lblLivreur.Tag = null;
            lblLivreur.ResetText();
            toolTip1.SetToolTip(lblLivreur, string.Empty);
            lblLivreur.Visible = false;
            txtCommentaire.ResetText();
            lblDateLivraison.Visible = false;
            lblDateLivraison2.Visible = false;
            libeleLivreur.Visible = false;
            lblStatut.ResetText();
            lblNumLivraison.ResetText();
            chkDocRemisPoseur.Checked = false;
            chkMaterielRemisSurPlace.Checked = false;
            lblStatutLivraison.ResetText();
            lblTypeLivraison.ResetText();
            idOccurenceInstallation = 0;
            idOccurenceLivraison = 0;
        }

        /// <summary>
        /// Shows or hides the delivery, supplier and date columns together. The columns are looked
        /// up by name, and an unknown name returns null, which would throw here.
        /// </summary>
        private void ColumnVisible(bool visible)
        {
            dgvDetail.Columns["ColLivraison"].Visible = visible;
            dgvDetail.Columns["ColFs"].Visible = visible;
            dgvDetail.Columns["ColDate"].Visible = visible;
        }


        /// <summary>
        /// Lists where a transaction line's quantity is held, based on its priority rows. Rows are
        /// grouped by reservation type and branch so each pair is handled once. For example, two
        /// inventory rows on branch 1 and one order row on branch 2 give two groups: branch 1's
        /// stock locations, then branch 2's on-order location.
        /// </summary>
        private List<RENSATIX.Entites.Localisation> GetLstLocalisation(Entites.Transaction.Detail dtlTransac)
        {
            // Les localisations du produit s'il y en a copmme En stock, En commande , et En transfert
            List<Entites.Transaction.Priorite> lstPriorite = Singleton.GetInstance.GetDatabase.GetPriorite.GetPrioriteParIdLigneTransac(dtlTransac.IdLigneTransaction, null);

            // Reserver sur la même succursale
            var results = lstPriorite.GroupBy(g => new { g.QteReserveSur, g.IdSuccursale });

            List<Entites.Localisation> lst = new List<Entites.Localisation>();
            // Si le produit est réserver sur la même succursale 
            foreach (var grouping in results)
            {
                switch (grouping.Key.QteReserveSur)
                {
                    // Dans tous les cas, on prend les quantité sur le stock
                    case Entites.Transaction.Priorite.ReserveSur.inventaire:
                        // Inventory reservations add every stock location of that branch that is
                        // neither on order nor in transfer. IdStock must have a value, or .Value
                        // throws.
                        List<Entites.LocalisationStock> lsts = Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLstLocalisationStockParIdStckEtSuccursaleSansEnCommandeEtTransfert(dtlTransac.IdStock.Value, grouping.Key.IdSuccursale, true);
                        foreach (var item in lsts)
                        {
                            lst.Add(Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(item.idLocalisation));
                        }
                        break;
                    case Entites.Transaction.Priorite.ReserveSur.commande:
                        // Order and transfer reservations each add the single location of that
                        // type for the branch.
                        lst.Add(Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParType(Entites.Localisation.Type.enCommande, grouping.Key.IdSuccursale));
                        break;
                    case Entites.Transaction.Priorite.ReserveSur.transfert:
                        lst.Add(Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParType(Entites.Localisation.Type.enTransfert, grouping.Key.IdSuccursale));
                        break;
                }
            }

            return lst;
        }

        /// <summary>
        /// Récupérer une liste de localisation sans prendre en consideration les réservations, En commande et en transfert
        /// </summary>
        /// <param name="dtlTransac"></param>
        /// <returns></returns>
        private List<RENSATIX.Entites.Localisation> GetLstLocalisationIgnorerReserve(Entites.Transaction.Detail dtlTransac)
        {
            // A branch that is greater than zero in the returned record limits both the stock
            // locations and the on-order locations to that branch.
            Entites.Transaction.Detail.IgnorerReserve reserve = Singleton.GetInstance.GetDatabase.GetFacturation.GetSuccursaleReserve(dtlTransac.IdLigneTransaction);

            // All stock locations of the product except on-order ones are resolved one by one.
            // IdStock must have a value.
            List<Entites.LocalisationStock> listLocStock = Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLstLocStockParIdStckSansEnCommande(dtlTransac.IdStock.Value, true, false);
            List<Entites.Localisation> lst = new List<Entites.Localisation>();
            Entites.Localisation localisation;
            foreach (Entites.LocalisationStock locStock in listLocStock)
            {
                localisation = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(locStock.idLocalisation);
                if (reserve != null && reserve.IdSuccursale > 0 && localisation.IdSuccursale != reserve.IdSuccursale)
                    continue;

                lst.Add(localisation);
            }
            List<RENSATIX.Entites.Succursale> lstSucc;

            // The active branches are filtered to the reserved branch when there is one, and all
            // active branches are kept otherwise.
            if (reserve != null && reserve.IdSuccursale > 0)
                lstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut && s.numero == reserve.IdSuccursale);
            else
                lstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut);

            foreach (Succursale suc in lstSucc)
            {
                // A branch's on-order location is added only when its inventory shows encommande
                // greater than 0. For example, with no reservation and only branch 2 having 3 on
                // order, the list ends with branch 2's on-order location.
                if (Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(dtlTransac.IdStock.Value, suc.numero, true).encommande > 0)
                    lst.Add(Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParType(Entites.Localisation.Type.enCommande, suc.numero));
            }
            return lst;
        }

        /// <summary>
        /// Récupérer les localisations de la succursale receptionnaire autre que En transit
        /// </summary>
        /// <param name="idStck"></param>
        /// <returns></returns>
        private List<RENSATIX.Entites.Localisation> GetLstLocalisationTransfert(int idStck, int idSucc)
        {
            // idSucc picks the branch, and on-order stock rows are left out. Each remaining
            // stock-location id is resolved to its Localisation in the order returned.
            List<Entites.LocalisationStock> listLocStock = Entites.LocalisationStock.GetLstLocalisationStockParIdStckEtSuccursaleSansEnCommande(idStck, idSucc, true);
            List<Entites.Localisation> lst = new List<Entites.Localisation>();

            foreach (Entites.LocalisationStock locStock in listLocStock)
            {
                lst.Add(Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(locStock.idLocalisation));
            }
            return lst;
        }
    }
}
