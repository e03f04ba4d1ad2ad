using DevExpress.Spreadsheet;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraReports.UI;
using MailKit.Search;
using MimeKit;
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.Fournisseur;
using static RENSATIX.Entites.CommandeFournisseur;
using static RENSATIX.Entites.Parametre;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmBonDeCommande : QRibbonForm
    {
#if false // déjà déclaré dans frmBonDeCommande.cs
        private bool consultation;

        private CommandeFournisseur commandeEnCours;
        private List<DetailCommande> detailsCommande;
        List<CatalogueFournisseur> lstClesCatalogueFournisseur;
        private Fournisseur fournisseurEnCours;
        Provenance provenance;
        public bool CommandeCreer;


        private bool isModify;
        bool syncToSupplier;

        DeviseSelectionner deviseSelectionner;
        CatalalogueProduitFournisseur.CatalogueProduit.Product produitFournisseurSelectionne;
#endif

        #region enregistrer

        private bool EnregistrerEntete()
        {
            using (Connexion con = new Connexion(true))
            {
                con.MySqlCommande.Connection.Open();

                RENSATIX.Entites.Parametre.Comptabilite parametreComptabilite = new Entites.Parametre.Comptabilite(con.MySqlCommande);
                bool deviseEtrangere = false;
                // The order counts as foreign-currency whenever the chosen currency differs from
                // the accounting default; only then is an exchange rate required and stored.
                if (Convert.ToInt32(cmbDevise.SelectedValue) != parametreComptabilite.IdDeviseDefaut) deviseEtrangere = true;
                // A foreign-currency order cannot be saved with a zero or negative rate; the
                // currency tab is opened and the rate box focused so the user can correct it.
                if (deviseEtrangere && Methodes.champDecimal(txtTauxChange.Text) <= 0)
                {
                    con.MySqlCommande.Connection.Close();
                    string message;
                    if (Langue.IsAnglais())
                        message = "You must enter a currency exchange rate";
                    else
                        message = "Vous devez saisir un taux de change";
                    MessageBox.Show(message, "Attention");
                    customTabCtrl1.SelectedTab = tabDevise;
                    txtTauxChange.Focus();
                    return false;
                }

                // External orders receive their number only at save time, and only if they do not
                // have one yet.
                if (provenance == Provenance.externe)
                {
                    if (string.IsNullOrWhiteSpace(txtVendeur.Text))
                        txtVendeur.BackColor = Util.GetCouleurTextbox;


                    //Pour les externe on doit assigner seulment a la sauvegarde
                    if (string.IsNullOrWhiteSpace(commandeEnCours.NoCommande))
                    {
                        // If VerifierDetailExiste reports true, the save stops before a number is
                        // drawn, and the form is marked unmodified.
                        if (VerifierDetailExiste(con.MySqlCommande))
                        {
                            isModify = false;
                            con.MySqlCommande.Connection.Close();
                            return false;
                        }
                        // The external number is built from the order's ReferenceRensatix, so that
                        // value must be set before this point.
                        commandeEnCours.NoCommande = RENSATIX.Entites.CommandeFournisseur.GetNumProchaineCommandeAvecBonVente2(con.MySqlCommande, commandeEnCours.ReferenceRensatix.ToString());
                    }
                }

                // Every later step reads fournisseurEnCours, so the save stops here and only
                // highlights the supplier box when none is selected.
                if (fournisseurEnCours == null)
                {
                    txtFournisseur.BackColor = Util.GetCouleurTextbox;
                    con.MySqlCommande.Connection.Close();
                    return false;
                }

                // A shipping method of 0 means none was chosen; the list is dropped open so the
                // user picks one.
                if (Convert.ToInt16(cmbAdresseExpedition.SelectedValue) == 0)
                {
                    con.MySqlCommande.Connection.Close();
                    string message = "Veuillez spécifier le mode d'expédition";
                    if (Langue.IsAnglais())
                        message = "Please select the shipping method";
                    MessageBox.Show(message, "Attention");
                    cmbAdresseExpedition.DroppedDown = true;
                    return false;
                }

                // Shipping methods 3 and 4 are the only ones allowed to have an empty delivery
                // address; every other method requires the first address line.
                if (Convert.ToInt16(cmbAdresseExpedition.SelectedValue) != 3
                    && Convert.ToInt16(cmbAdresseExpedition.SelectedValue) != 4
                    && string.IsNullOrWhiteSpace(txtAdresseLivraison.Text))
                {
                    con.MySqlCommande.Connection.Close();
                    string message = "Veuillez spécifier l'adresse de livraison";
                    if (Langue.IsAnglais())
                        message = "Please fill the delivery address";
                    MessageBox.Show(message, "Attention");
                    customTabCtrl1.SelectedTab = tabDetailSuite;
                    txtAdresseLivraison.BackColor = Util.GetCouleurTextbox;
                    txtAdresseLivraison.Focus();
                    return false;
                }

                // The detail entry fields are cleared before the header is written, so no
                // half-typed line stays on screen after the save.
                btnViderChampsDetails_Click(null, null);

                // Internal and report orders take the next number from the parameters table, which
                // also increments the counter; an order that already has a number keeps it, so
                // saving again draws no new number.
                if (((provenance == Provenance.interne) || (provenance == Provenance.rapport))
                    && string.IsNullOrWhiteSpace(commandeEnCours.NoCommande))
                    commandeEnCours.NoCommande = RENSATIX.Entites.Parametre.GetProchainCommandeEtIncrementer2(con.MySqlCommande).ToString();

                if (fournisseurEnCours != null)
                    commandeEnCours.Fournisseur = fournisseurEnCours.Numero;
                else
                {
                    if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                        commandeEnCours.Fournisseur = txtFournisseur.Text;
                }

                commandeEnCours.Commentaire = txtCommentaire.Text;
                commandeEnCours.FraisFixe = Methodes.champDouble(txtFraisFixe.Text);
                commandeEnCours.Confirme = chkCommandeConfirme.Checked;
                commandeEnCours.IdDevise = Convert.ToInt32(cmbDevise.SelectedValue);
                // A rate of 0 is stored for default-currency orders, whatever is left in the rate
                // box.
                commandeEnCours.ExchangeRate = deviseEtrangere ? Methodes.champDecimal(txtTauxChange.Text.Trim()) : 0;

                // Tax group lookup order: the supplier's own group, then the payable's default
                // group (or the parameter default when accounting is handled by Acomba), and
                // finally the in-memory default parameter if every lookup came back empty.
                Taxe.Groupe grTaxe = null;
                if (fournisseurEnCours.IdTaxeGroupe.HasValue) grTaxe = Entites.Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(con.MySqlCommande, fournisseurEnCours.IdTaxeGroupe.Value);
                if (grTaxe == null)
                {
                    Parametre param = new Parametre(con.MySqlCommande, null, null, true);
                    if (param.GestionDeLaComptabilite != GestionComptabilite.acomba)
                    {
                        Payable payable = Singleton.GetInstance.GetDatabase2.GetPayable.GetPayableParId(con.MySqlCommande, fournisseurEnCours.IdPayable);
                        grTaxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(con.MySqlCommande, payable.IdGroupeTaxeDefaut);
                    }
                    else
                        grTaxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(con.MySqlCommande, param.NoGroupeTaxeDefaut);
                }
                if (grTaxe != null)
                    commandeEnCours.IdGrTaxes = grTaxe.IdGroupe;
                else
                    commandeEnCours.IdGrTaxes = Entites.Singleton.GetInstance.Parametre.NoGroupeTaxeDefaut;

                commandeEnCours.NomPrepose = txtPrepose.Text;
                commandeEnCours.ReferenceFournisseur = txtFacture.Text;

                // A number without a dash has no linked ReferenceRensatix, so the reference is
                // reset to 0 and import is enabled; numbers with a dash keep their reference.
                if (!commandeEnCours.NoCommande.Contains('-'))
                {
                    commandeEnCours.ReferenceRensatix = 0;
                    qImporter.Enabled = true;
                }

                // Only non-external orders take their branch from the branch box; an unknown
                // branch name (id 0) falls back to the logged-in user's branch.
                if (provenance != Provenance.externe)
                {
                    commandeEnCours.IdSuccursale = Singleton.GetInstance.GetDatabase2.GetSuccursale.GetIdSuccursaleParNom(con.MySqlCommande, (string)cmboxSuccursaleActive.SelectedItem);
                    if (commandeEnCours.IdSuccursale == 0)
                        commandeEnCours.IdSuccursale = Auth.IdSuccursale;
                }
                else
                    qImporterLigne.Enabled = true;

                // An empty seller box is stored as seller 0; otherwise the number is resolved to a
                // user id.
                if (string.IsNullOrWhiteSpace(txtVendeur.Text))
                    commandeEnCours.Vendeur = 0;
                else
                    commandeEnCours.Vendeur = Entites.Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerIdParNumero(con.MySqlCommande, txtVendeur.Text.Trim());


                // The send channels are checked in this order, so when several boxes are ticked
                // email wins, then phone, then portal.
                if (chkParCourriel.Checked)
                    commandeEnCours.CommandeEnvoyerPar = RENSATIX.Entites.CommandeFournisseur.EnvoyerPar.courriel;
                else if (chkParTelephone.Checked)
                    commandeEnCours.CommandeEnvoyerPar = RENSATIX.Entites.CommandeFournisseur.EnvoyerPar.telephone;
                else if (chkParPortail.Checked)
                    commandeEnCours.CommandeEnvoyerPar = RENSATIX.Entites.CommandeFournisseur.EnvoyerPar.portail;
                else
                    commandeEnCours.CommandeEnvoyerPar = RENSATIX.Entites.CommandeFournisseur.EnvoyerPar.inconnu;

                commandeEnCours.CommentaireExpedition = txtCommentaireExpedition.Text;
                commandeEnCours.ModeExpedition = ((CommandeFournisseur.ModeDExpedition)Convert.ToInt16(cmbAdresseExpedition.SelectedValue));

                // A new order gets its date and user here, then is inserted;
                // AttribuerIdApresCreation must follow so that commandeEnCours.Id is valid for the
                // delivery address and detail steps below.
                if (!RENSATIX.Entites.CommandeFournisseur.IsExisteParId(con.MySqlCommande, commandeEnCours.Id))
                {
                    commandeEnCours.Date = DateTime.Now;
                    txtDateCommande.Text = DateTime.Now.ToLongDateString();
                    commandeEnCours.Usager = Auth.Usager.Id;
                    commandeEnCours.Enregistrer(con.MySqlCommande);
                    commandeEnCours.AttribuerIdApresCreation(con.MySqlCommande);
                    CommandeCreer = true;

                }
                else
                    commandeEnCours.Enregistrer(con.MySqlCommande);


                // A delivery combo value of -1 or 0 is stored as is; any other value is resolved
                // through the delivery address table to its IdAdresseLivraison.
                int acheterAIdAdr = 0;
                if (Convert.ToInt32(cmbAdresseLivraison.SelectedValue) == -1)
                {
                    acheterAIdAdr = -1;
                }
                else if (Convert.ToInt32(cmbAdresseLivraison.SelectedValue) == 0)
                {
                    acheterAIdAdr = 0;
                }
                else
                {
                    var adrLiv = Singleton.GetInstance.GetDatabase2.GetAdresseLivraison.GetAdrLivraison(con.MySqlCommande, Convert.ToInt32(cmbAdresseLivraison.SelectedValue));
                    acheterAIdAdr = adrLiv.IdAdresseLivraison;
                }

                // Address lines are stored in upper case.
                string adr1 = txtAdresseLivraison.Text.ToUpper();
                string adr2 = txtAdresseLivraison2.Text.ToUpper();
                string adr3 = txtAdresseLivraison3.Text.ToUpper();


                // The order has a single delivery address row: it is inserted on the first save
                // and updated on later saves.
                var adrCmdFrs = Singleton.GetInstance.GetDatabase2.GetCommandeFournisseur.GetAdresseLivraison(con.MySqlCommande, commandeEnCours.Id);
                if (adrCmdFrs == null)
                {
                    adrCmdFrs = new CommandeFournisseur.AdresseLivraison(commandeEnCours.Id, acheterAIdAdr, adr1, adr2, adr3);
                    adrCmdFrs.Insert(con.MySqlCommande);
                }
                else
                {
                    adrCmdFrs.IdAdresseLivraison = acheterAIdAdr;
                    adrCmdFrs.AdresseLivraison1 = adr1;
                    adrCmdFrs.AdresseLivraison2 = adr2;
                    adrCmdFrs.AdresseLivraison3 = adr3;
                    adrCmdFrs.Update(con.MySqlCommande);
                }


                txtFournisseur.TabStop = false;
                txtPrepose.TabStop = false;
                txtFacture.TabStop = false;
                txtCommentaire.TabStop = false;
                cmboxSuccursaleActive.TabStop = false;
                txtVendeur.TabStop = false;
                txtNo.TabStop = false;

                // Detail editing is opened only when the form is not in view-only mode.
                if (!consultation)
                {
                    dgvItem.Enabled = true;
                    groupBox2.Enabled = true;
                    txtFraisFixe.Enabled = true;
                    btnRechercheProduit.Enabled = true;
                }

                if (Langue.IsAnglais())
                    lblIdCommande.Text = "# of purchase order : " + commandeEnCours.NoCommande;
                else
                    lblIdCommande.Text = "No. de commande : " + commandeEnCours.NoCommande;


                // Orders whose number contains a dash cannot have products added by hand, so
                // product entry is turned off after the enabling above.
                if (commandeEnCours.NoCommande.Contains('-'))
                {
                    txtProduit.Enabled = false;
                    btnRechercheProduit.Enabled = false;
                }

                InitialiserDetailCommande2(con.MySqlCommande);
                qToolActivite.Enabled = true;
                isModify = false;
                con.MySqlCommande.Connection.Close();
            }
            return true;
        }

        /// <summary>
        /// Called after detail lines change: it locks the branch and currency controls, recomputes
        /// the totals and redraws the grid from the database.
        /// </summary>
        private void RafraichirApresEnregistrementDetail(MySqlConnector.MySqlCommand commande, bool deviseEtrangere)
        {
            cmboxSuccursaleActive.Enabled = false;

            if (deviseEtrangere)
            {
                deviseSelectionner = DeviseSelectionner.deviseEtrangere;
                SwitchDevise(null, null);
            }

            List<DetailCommande> lstDetail = Singleton.GetInstance.GetDatabase2.GetCommandeFournisseur.GetLstDetailPourAffichage(commande, commandeEnCours.Id, GetIdFournisseur());

            // The totals use the order's stored tax group first, then the supplier's group, then
            // the payable's default; if all are missing, grTaxe stays null for the calculation.
            Taxe.Groupe grTaxe = null;
            if (commandeEnCours.IdGrTaxes > 0) grTaxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, commandeEnCours.IdGrTaxes);
            if (grTaxe == null)
            {
                Fournisseur fourn = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParNumero(commande, commandeEnCours.Fournisseur);
                if (fourn != null && fourn.IdTaxeGroupe.HasValue) grTaxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, fourn.IdTaxeGroupe.Value);

                if (fourn != null && grTaxe == null)
                {
                    Payable payable = Singleton.GetInstance.GetDatabase2.GetPayable.GetPayableParId(commande, fourn.IdPayable);
                    grTaxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, payable.IdGroupeTaxeDefaut);
                }
            }
            // Totals are always computed in the foreign-currency view, whatever currency the order
            // uses.
            CommandeFournisseur.stTotaux ttlCommande = Methodes.CalculerTotauxCommande2(commandeEnCours, lstDetail, grTaxe, DeviseSelectionner.deviseEtrangere);
            txtSousTotal.Text = ttlCommande.SousTotal.ToString("C");
            txtTransport.Text = ttlCommande.Provision.ToString("C");

            txtTotalTaxe1.Text = ttlCommande.Taxe1.ToString("C");
            txtTotalTaxe2.Text = ttlCommande.Taxe2.ToString("C");
            // The grand total comes from CalculerTotal, not from ttlCommande.
            txtTotal.Text = CalculerTotal().ToString("C");

            if (commandeEnCours.NoCommande.Contains('-'))
            {
                txtProduit.Enabled = false;
                btnRechercheProduit.Enabled = false;
            }

            cmbDevise.Enabled = false;
            txtTauxChange.Enabled = false;
            btnTauxActuel.Enabled = false;

            ViderDetail();
            AfficherDetail(lstDetail);

            // The supplier catalog counts as active for Lumen suppliers only with a username, a
            // password and a customer number, for Fenvevio with a username and password, and for
            // all others with an activation key.
            if (Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Singleton.GetInstance.GetModuleCatalogueInterneActif)
            {
                CatalogueFournisseur clesCatalogueFournisseur = lstClesCatalogueFournisseur.Find(c => c.IdFournisseur == fournisseurEnCours.IdFournisseur);
                if (clesCatalogueFournisseur != null)
                {
                    bool utilisateurNomEtMotPasse = !string.IsNullOrWhiteSpace(clesCatalogueFournisseur.UsernameFournisseur) && !string.IsNullOrWhiteSpace(clesCatalogueFournisseur.PasswordFournisseur);
                    bool fournisseurLumen = CatalogueFournisseur.FournisseurLumen(clesCatalogueFournisseur.TypeFournisseur);
                    bool fournisseurFenvevio = clesCatalogueFournisseur.TypeFournisseur == CatalogueFournisseur.FournisseurType.fenvevio;

                    bool activer;
                    if (fournisseurLumen)
                        activer = utilisateurNomEtMotPasse && !string.IsNullOrWhiteSpace(clesCatalogueFournisseur.NumeroClientFournisseur);
                    else if (fournisseurFenvevio)
                        activer = utilisateurNomEtMotPasse;
                    else
                        activer = !string.IsNullOrWhiteSpace(clesCatalogueFournisseur.CleActivation);

                    if (activer)
                    {


                        // When the order has already been sent to the distributor, the user is
                        // reminded to sync it again; Fenvevio orders get no reminder.
                        CommandeDistributeur deja = Singleton.GetInstance.GetDatabase2.GetCommande.GetCommandeDistributeurParId(commande, commandeEnCours.Id);
                        if (deja != null && clesCatalogueFournisseur.TypeFournisseur != CatalogueFournisseur.FournisseurType.fenvevio)
                        {
                            string message = "N'oubliez pas de synchroniser de nouveau cette commande à la fin de toutes vos modifications apportées sur la commande.";
                            if (Langue.IsAnglais())
                            {
                                message = "Don't forget to sync this order again after all your changes to the order are complete.";
                            }
                            MessageBox.Show(message, "Attention");
                        }
                        syncToSupplier = true;
                    }
                }

            }
        }
        #endregion


        #region Import

        /// <summary>
        /// Appends backorder lines to the in-memory details; if the order is already saved, the
        /// saved detail is reloaded before the grid is redrawn.
        /// </summary>
        public void ImporterBo(List<VirtualMode.VmBackorder> lstBo)
        {
            Connexion con = new Connexion(true);
            con.MySqlCommande.Connection.Open();

            if (detailsCommande == null) detailsCommande = new List<DetailCommande>();

            foreach (VirtualMode.VmBackorder item in lstBo)
            {
                DetailCommande det = new DetailCommande();
                det.Produit = item.Produit;
                det.idProduit = item.IdProduit;
                det.idStock = item.IdStck;
                det.DescriptionProduitAn = item.DescriptionAn;
                det.DescriptionProduitFr = item.DescriptionFr;
                det.ACommander = item.ACommander;
                // A required date of 01/01/0001 (the default DateTime) means no date, so no
                // planned delivery date is set.
                if (item.DateRequise.Date != new DateTime(01, 01, 01).Date) det.dateLivraisonPrevue = item.DateRequise;

                // Cost, freight and stock number come from the stock row; when no stock row is
                // found, the line keeps its default values.
                Stock stk = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(item.IdStck);
                if (stk != null)
                {
                    det.cout = stk.coutAchat;
                    det.fraisTransport = stk.prixTransport;
                    det.NumeroStock = stk.numero;

                }
                detailsCommande.Add(det);
            }

            if (commandeEnCours != null && commandeEnCours.Id > 0) InitialiserDetailCommande2(con.MySqlCommande);

            AfficherDetail(detailsCommande);
            con.MySqlCommande.Connection.Close();
            con.Dispose();
        }

        /// <summary>
        /// Like ImporterBo, but the stock is found by product code in stock number 0, and the
        /// line's stock id is taken from that row.
        /// </summary>
        public void ImporterMinimale(List<RENSATIX.Entites.QteMinimale> lstQte, bool selonEnMain)
        {
            Connexion con = new Connexion(true);
            con.MySqlCommande.Connection.Open();

            if (detailsCommande == null) detailsCommande = new List<DetailCommande>();

            foreach (RENSATIX.Entites.QteMinimale item in lstQte)
            {
                DetailCommande det = new DetailCommande();
                det.idProduit = item.IdProduit;
                det.Produit = item.Produit;
                det.DescriptionProduitAn = item.ProdDescriptionAn;
                det.DescriptionProduitFr = item.ProdDescriptionFr;
                det.ACommander = item.ACommander;

                Stock stk = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParCodeProduitetNumStock(con.MySqlCommande, 0, item.Produit);
                if (stk != null)
                {
                    det.cout = stk.coutAchat;
                    det.fraisTransport = stk.prixTransport;
                    det.idStock = stk.id;
                    det.NumeroStock = stk.numero;

                }
                detailsCommande.Add(det);
            }

            if (commandeEnCours != null && commandeEnCours.Id > 0) InitialiserDetailCommande2(con.MySqlCommande);

            AfficherDetail(detailsCommande);
            con.MySqlCommande.Connection.Close();
            con.Dispose();
        }

        #endregion

        #region Menu
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // An expand event on the menu item does not trigger a save.
            if (e != null && e.Expanded) return;
            if (commandeEnCours == null) return;

            EnregistrerEntete();
        }

        private void qitmCommanderTout_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (commandeEnCours == null) return;
            // The header must save successfully before anything is ordered.
            if (!EnregistrerEntete()) return;

            if (detailsCommande == null)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Your order is empty, so nothing has been ordered. You must add your products from the \"Product\" field.";
                else
                    message = "Votre commande est vide donc rien n'a été commandé. Vous devez ajouter vos produits à partir du champ \"Produit\".";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                AfficherDetail(Singleton.GetInstance.GetDatabase.GetCommande.GetLstDetailPourAffichage(commandeEnCours.Id, Langue.IsAnglais(), GetIdFournisseur(), null, null));

                // Only coded products (idProduit > 0) go to the confirmation form; the uncoded
                // ones are reported below and must be ordered by hand.
                frmConfirmerReceptionPrevue frmConfirmeRecPrev = new frmConfirmerReceptionPrevue(detailsCommande.FindAll(c => c.idProduit > 0), commandeEnCours, frmConfirmerReceptionPrevue.Fonction.commanderTout);
                frmConfirmeRecPrev.ShowDialog();

                // Cancelling the confirmation leaves the totals and grid as they were.
                if (frmConfirmeRecPrev.Resultat == frmConfirmerReceptionPrevue.ActionPrise.annule)
                    return;

                if (detailsCommande.Count(c => c.idProduit <= 0) > 0)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "Uncoded products have not been ordered. You must order them manually.";
                    else
                        message = "Les produits non codés non pas été commandés. Vous devez les commander manuellement.";
                    MessageBox.Show(message, "Attention");
                }

                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.Connection.Open();
                    var parametreComptabilite = new Parametre.Comptabilite(con.MySqlCommande);
                    var deviseEtrangere = false;
                    // Recomputes whether the currency is foreign, the same way the save does, so
                    // RafraichirApresEnregistrementDetail can switch the display.
                    if (Convert.ToInt32(cmbDevise.SelectedValue) != parametreComptabilite.IdDeviseDefaut) deviseEtrangere = true;

                    RafraichirApresEnregistrementDetail(con.MySqlCommande, deviseEtrangere);
                    con.MySqlCommande.Connection.Close();
                }
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }
        #endregion
        #region Valider les controls

        private void txtFournisseur_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnFrmRecherche_Click(null, null);

            if (e.KeyCode == Keys.Up) txtNo.Focus();
        }
        #endregion

        private void btnRechercheProduit_Click(object sender, EventArgs e)
        {
            frmRechercheInv3 frm = new frmRechercheInv3(true, false, txtDescription.Text);
            frm.ShowDialog();
            // The search form can return an inventory product or a supplier catalog product; the
            // inventory one takes priority for the code.
            if (frm.ProduitSelectionne == null && frm.ProduitFournisseurSelectionne == null) return;

            if (frm.ProduitSelectionne != null)
                txtProduit.Text = frm.ProduitSelectionne.CodeProduit;
            else if (frm.ProduitFournisseurSelectionne != null)
                txtProduit.Text = frm.ProduitFournisseurSelectionne.CodeProduitCompagnie;

            produitFournisseurSelectionne = frm.ProduitFournisseurSelectionne;

            // Modified is set so that the validation called next processes the code.
            txtProduit.Modified = true;
            txtProduit_Validating(null, null);
        }

        private void txtProduit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnRechercheProduit_Click(null, null);
        }
    }
}
