using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraReports.UI;


using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using System.Collections.Concurrent;
using MySqlConnector;
using Newtonsoft.Json;
using SQLite;
using RENSATIX.VirtualMode;

namespace RENSATIX
{
    public partial class frmBonPreparation : QRibbonForm
    {
        #region Variables
        AppelePar appelePar;

        List<VmLivraison> lstDetails;  // liste des details chargées 

        int idTransac = 0;
        int idLivraison = 0;
        int idOccurenceInstallation = 0;
        int idOccurenceLivraison = 0;
        int idSuccursale = 0; // succursale de l'utilisateur

        Action action; // enregistre l'action en cours l'ors du chargement du formulaire
        Entites.Transaction.TypeDeTransaction typeTransac; // type de la transaction
        bool chargement = false; // en cours de chargement

        Entites.Livraisons.TypeLivraison typeLivraisonEnCours;

        Entites.Stock? stockEnCours = null;
        Entites.Produit? produitEnCours = null;
        Entites.Notification? notification = null;

        bool outilConception = false;
        bool sauterLivrerTout = false;
        int idProjetGroupe = 0; // quand appelé via la généraliation de projet !
        bool importationEnCours = false; // si importation via P.A. en cours ou non ..

        Font fclickable; // reservé pour les libelles clickable
        Font fdefault; // reservé pour les libelles clickable

        string adresse1, adresse2, adresse3, adresse4;

        #endregion
        #region Controles
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar3;
        private QToolItem qitmFermer;
        private QToolItem qitmViderEcran;
        private QToolItem qitmEnregistrer;
        private QToolItem qitmImprimer;
        private QToolItem qitmCourriel;
        private QToolItem qitmHoraireTransaction;
        private QToolItem qitmEtiquette;
        private QToolItem qitmImporter;
        private QToolBar qToolBar1;
        private QMenuItem qitmBonDeTravail;
        private QMenuItem qitmCommandeFS;
        private CustomDataGridView dgvDetail;
        private QToolItem qitmAnnulerTout;
        private Label lblStatutLivraison;
        private Label lblTypeLivraison;
        private Flickering.CustomPanel pnlLivraisonLieHoraire;
        private Label libeleLivreur;
        private Label lblDateLivraison;
        private Label libeleInstallation;
        private Label lblDateIns;
        private Label lblDateLivraison2;
        private Label lblDateIns2;
        private Label lblLivreur;
        private Label lblFournisseurService;
        private Button btnSelectionLivreur;
        private Button btnDateLivraison;
        private Button btnDateInstallation;
        private Button btnSelectionInstalleur;
        private TextBox txtNumero;
        private Button btnRechercherBonPreparation;
        private Label label1;
        private RichTextBox txtCommentaire;
        private Label label7;
        private CheckBox chkMaterielRemisSurPlace;
        private CheckBox chkDocRemisPoseur;
        private Label lblNbreUnites;
        private TextBox txtNbreUnites;
        private TextBox txtEtages;
        private Label label2;
        private TextBox txtHeuresReserve;
        private Label label3;
        private ComboBox cmbSuccursale;
        private Label lblSuccursale;
        private ToolTip toolTip1;
        private Label label4;
        private Label lblAxterixDateIns;
        private Label lblAxterixInstallation;
        private Label lblStatut;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem mnuModifierPriorite;
        private ToolStripMenuItem mnuSupprimerPieces;
        private DataGridViewCheckBoxColumn ColSelectionne;
        private DataGridViewTextBoxColumn ColLigne;
        private DataGridViewTextBoxColumn ColProd;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColLivraison;
        private DataGridViewTextBoxColumn ColQteCommande;
        private DataGridViewTextBoxColumn ColQteExpedie;
        private DataGridViewTextBoxColumn ColQteALivrer;
        private DataGridViewTextBoxColumn ColLocalisation;
        private DataGridViewTextBoxColumn ColFs;
        private DataGridViewTextBoxColumn ColDetails;
        private DataGridViewTextBoxColumn ColNote;
        private DataGridViewTextBoxColumn ColDate;
        private DataGridViewTextBoxColumn ColSuccursale;
        private DataGridViewImageColumn ColSupprimer;
        private ImageList imgColumnHeader;
        private Flickering.CustomPanel pnlLegende;
        private Label label9;
        private Label label8;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private Label label5;
        private IContainer components = null;
        #endregion
        #region enum
        public enum Action
        {
            creation, modification, inconnue
        }

#if false // déjà déclaré dans frmBonPreparation.Enumerations.cs
        public enum AppelePar
        {
            livraison, facturationAssembler, inconnue
        }
#endif
        #endregion
        #region Constructeurs

        /// <summary>
        /// Via livraisons
        /// </summary>
        /// <param name="idTransac"></param>
        /// <param name="action"></param>
        /// <param name="appelePar"></param>
        /// <param name="num"></param>
        public frmBonPreparation(int idTransac, Action action, AppelePar appelePar, string? num)
        {
            InitializeComponent();
            this.idTransac = idTransac;
            this.action = action;
            this.appelePar = appelePar;
            this.lstDetails = VirtualMode.VmLivraison.GetLstLivraisonParTransac(idTransac);

            ChargerTraduction();
            Chargement();

            // Fills in the slip number and runs its validation as if the user had typed it.
            // Modified must be true first, because the validating handler is called with null
            // sender and args.
            if (!string.IsNullOrWhiteSpace(num))
            {
                txtNumero.Text = num;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }

        }

        /// <summary>
        /// Via outil de facturation, en mode creation
        /// </summary>
        /// <param name="idTransac"></param>
        /// <param name="lst"></param>
        public frmBonPreparation(int idTransac, List<VmLivraison> lst, Entites.Livraisons.TypeLivraison typeLivraison)
        {
            InitializeComponent();
            this.idTransac = idTransac;
            this.action = Action.creation;
            this.appelePar = AppelePar.livraison;
            this.lstDetails = lst;
            this.typeLivraisonEnCours = typeLivraison;

            ChargerTraduction();
            Chargement();
            RemplirTbl(false);

        }

        /// <summary>
        /// Via Outil de conception (mode creation)
        /// </summary>
        /// <param name="idTransac"></param>
        /// <param name="lst"></param>
        /// <param name="idProjet"></param>
        /// <param name="typeLivraison"></param>
        public frmBonPreparation(int idTransac, List<VmLivraison> lst, int idProjet, Entites.Livraisons.TypeLivraison typeLivraison)
        {
            InitializeComponent();
            this.idTransac = idTransac;
            this.action = Action.creation;
            this.appelePar = AppelePar.livraison;
            // Lines from the design tool arrive unselected, so nothing is picked until the user
            // chooses it.
            lst.ForEach(d => d.Selectionne = false);
            this.lstDetails = lst;
            outilConception = true;
            idProjetGroupe = idProjet;
            this.typeLivraisonEnCours = typeLivraison;

            ChargerTraduction();
            Chargement();
        }





        public frmBonPreparation()
        {
        }
        #endregion
        #region methodes
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                qitmFermer.Title = "Close";
                qitmEnregistrer.Title = "Save";

                qitmImprimer.Title = "Print";
                qitmCourriel.Title = "Email";
                qitmImporter.Title = "Import from P.A.";
                qitmEtiquette.Title = "Tag";
                qitmAnnulerTout.Title = "Cancel all";
                dgvDetail.Columns["ColLigne"].HeaderText = "Line";

                #region   columns
                dgvDetail.Columns["ColProd"].HeaderText = "Product/Stock";
                dgvDetail.Columns["ColQteCommande"].HeaderText = "Qty ordered";
                dgvDetail.Columns["ColQteExpedie"].HeaderText = "Qty prepared";
                dgvDetail.Columns["ColQteALivrer"].HeaderText = "Qty to prepare";
                dgvDetail.Columns["ColLocalisation"].HeaderText = "Location";
                dgvDetail.Columns["ColFs"].HeaderText = "S.P.";
                dgvDetail.Columns["ColNote"].HeaderText = "Rooms";
                ColDetails.HeaderText = "Notes";
                dgvDetail.Columns["ColDate"].HeaderText = "Delivery date";
                dgvDetail.Columns["ColSuccursale"].HeaderText = "Branch";

                #endregion
                chkDocRemisPoseur.Text = "Instructions and plans submitted to the service provider";
                chkMaterielRemisSurPlace.Text = "On-site material";
                lblDateIns.Text = "Installation date";
                libeleInstallation.Text = "Installation";
                qitmBonDeTravail.Title = "Send work order";
                qitmCommandeFS.Title = "Installations management";
                mnuModifierPriorite.Text = "Edit your priority";
                mnuSupprimerPieces.Text = "Remove the pieces";
                qitmHoraireTransaction.Title = "Transaction schedule";

                libeleLivreur.Text = "Delivery person";
                lblNbreUnites.Text = "Unit number";
                label2.Text = "Floor number";
                label3.Text = "Reserved time on site";
                label5.Text = "Legend";
                label8.Text = "Reserves in another location";
                label9.Text = "Reserves on order";
                lblSuccursale.Text = "Where will the stock be picked up";
                label1.Text = "Preparation";


                // The delivery-specific captions apply only when the form is opened from
                // deliveries. Otherwise the designer text stays.
                if (appelePar == AppelePar.livraison)
                {
                    lblDateLivraison.Text = "Delivery date";
                    label7.Text = "Preparation slip comment";
                    dgvDetail.Columns["ColLivraison"].HeaderText = "Preparation";
                    this.Text = "Preparation Slip";
                }
            }
        }


        private void Chargement()
        {
            // Without this, the alternating row style would cover the per-row colours applied to
            // product lines.
            dgvDetail.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle(); // pour laisser la couleur verte des produits 

            EvenementControle ev = new EvenementControle(this);
            ev.ActiverEntree(txtNumero, txtNbreUnites, txtEtages, txtHeuresReserve, cmbSuccursale, txtCommentaire);

            fclickable = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline);
            fdefault = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular);

            // Editing any of these fields or labels can enable Save, subject to the rule in
            // TextChangedEvent.
            lblLivreur.TextChanged += TextChangedEvent;
            lblDateLivraison2.TextChanged += TextChangedEvent;
            lblFournisseurService.TextChanged += TextChangedEvent;
            lblDateIns2.TextChanged += TextChangedEvent;

            txtCommentaire.TextChanged += TextChangedEvent;
            txtNbreUnites.TextChanged += TextChangedEvent;
            txtEtages.TextChanged += TextChangedEvent;
            txtHeuresReserve.TextChanged += TextChangedEvent;

            chkMaterielRemisSurPlace.CheckedChanged += TextChangedEvent;

            lblStatutLivraison.BackColor = SystemColors.Window;

            // Charger les Succursales A.C. pour facturation !
            var lstS = RENSATIX.Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut);

            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "nom";

            cmbSuccursale.DataSource = lstS;

            // In distributor mode the installation fields are hidden, and the legend, branch
            // selector and grid are moved up and enlarged to fill the freed space. These
            // coordinates depend on the designer layout.
            if (RENSATIX.Entites.Singleton.GetInstance.GetModuleDistributeurActif)
            {
                qToolBar1.Visible = false;
                chkMaterielRemisSurPlace.Visible = chkDocRemisPoseur.Visible = lblNbreUnites.Visible = txtNbreUnites.Visible = txtEtages.Visible = label2.Visible = txtHeuresReserve.Visible = label3.Visible = false;

                pnlLegende.Location = new Point(827, 124);

                lblSuccursale.Location = new Point(408, 183);
                cmbSuccursale.Location = new Point(411, 201);

                dgvDetail.Location = new Point(8, 230);
                dgvDetail.Size = new Size(1233, 537);
            }
            #region gestion en cas de consultation ou de suppression ...

            Entites.Transaction t = null;
            // When idTransac is 0 (the parameterless constructor), no transaction is read and the
            // branch and address fields keep their defaults.
            if (idTransac > 0)// Chargement de Succursale par defaut de la transaction !
            {
                t = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac);
                idSuccursale = t.IdSuccursale;
                // A per-delivery-type default branch replaces the transaction's branch only when
                // creating and when more than one active branch exists. It must also be in the
                // active list, because cmbSuccursale is bound to active branches only and an
                // unlisted SelectedValue would not select anything.
                if (action == Action.creation && lstS.Count > 1)
                {
                    // idSuccursale must already hold t.IdSuccursale here.
                    // GetEmplacementExpeditionDefaut starts from idSuccursale and, while
                    // idLivraison is 0, only looks up defaults when that value is above 0.
                    int idDef = GetEmplacementExpeditionDefaut();

                    if (idDef > 0 && lstS.Find(s => s.numero == idDef) != null)
                    {
                        idSuccursale = idDef;
                    }
                }

                cmbSuccursale.SelectedValue = idSuccursale;

                typeTransac = t.TypeTransaction;
                Client c = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(t.IdClient);
                // adresse1 is set only for the compagnie and particulier client types. For any
                // other type it is left unchanged.
                if (c.TypeDeClient == Client.TypeClient.compagnie)
                    adresse1 = c.Nom;
                else if (c.TypeDeClient == Client.TypeClient.particulier)
                    adresse1 = c.Prenom + ' ' + c.Nom;

                // The client's own address is used only when ExpedieA1, ExpedieA2 and ExpedieA3
                // are all blank. A value only in ExpedieA4 still takes the ship-to branch.
                if (string.IsNullOrWhiteSpace(t.ExpedieA1) && string.IsNullOrWhiteSpace(t.ExpedieA2) && string.IsNullOrWhiteSpace(t.ExpedieA3))
                {
                    bool existeFaxPoste = false;

                    // Line breaks are stripped so the street, city and postal code fit on one
                    // address line. This changes c.Adresse on the loaded client object itself.
                    if (c.Adresse.Contains("\r\n"))
                        c.Adresse = c.Adresse.Replace("\r\n", "");


                    adresse2 = c.Adresse + ", " + c.Ville + " " + c.CodePostal;

                    var lstTel = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(c.IdClient);

                    // Every phone number overwrites adresse3, so only the last number returned for
                    // the client is kept. With no phone numbers, adresse3 keeps its earlier value.
                    foreach (var tel in lstTel)
                    {
                        adresse3 = Methodes.formatTelephone(tel.Numero, ref existeFaxPoste);
                    }
                }
                else
                {
                    // lignes d'expedition non vides, dans l'ordre
                    var lstLignes = new List<string>() { t.ExpedieA1, t.ExpedieA2, t.ExpedieA3, t.ExpedieA4 };
                    // Blank lines are removed first, so a blank ExpedieA1 does not leave an empty
                    // first address line. The next non-blank line moves up instead.
                    lstLignes.RemoveAll(ligne => string.IsNullOrWhiteSpace(ligne));

                    int noLigne = 0;
                    // Copies the non-blank ship-to lines into adresse2, adresse3 and adresse4, in
                    // order. adresse1 stays the client name set above. Each pass moves the head of
                    // lstLignes into the next slot and then removes it. At most three lines are
                    // used, so if ExpedieA1 to ExpedieA4 are all filled, ExpedieA4 is dropped. For
                    // example, lines "A", blank, "B", "C" become adresse2 = "A", adresse3 = "B",
                    // adresse4 = "C".
                    while (noLigne < 3 && lstLignes.Count > 0)
                    {
                        switch (noLigne)
                        {
                            case 0:
                                adresse2 = lstLignes[0];
                                break;
                            case 1:
                                adresse3 = lstLignes[0];
                                break;
                            case 2:
                                adresse4 = lstLignes[0];
                                break;
                        }

                        noLigne++;
                        lstLignes.RemoveAt(0);
                    }
                }
            }

            #endregion
            if (appelePar == AppelePar.livraison && action == Action.modification)
            {
                // The branch column is hidden when only one active branch exists, since every line
                // would show the same branch.
                if (Entites.Singleton.GetInstance.LstSuccursales.Count(s => s.statut) == 1)
                    dgvDetail.Columns["ColSuccursale"].Visible = false;

                lblFournisseurService.ResetText();
                lblFournisseurService.Visible = true;

                libeleInstallation.Visible = true;
                lblDateIns.Visible = true;
                lblDateIns2.ResetText();
                lblDateIns2.Visible = true;
            }
            else if (appelePar == AppelePar.livraison && action == Action.creation)
            {
                // In creation mode Save starts disabled. The first edit enables it through
                // TextChangedEvent.
                qitmAnnulerTout.Enabled = false;
                qitmImporter.Enabled = true;
                qitmEnregistrer.Enabled = false;
                // A new slip has no number yet, so searching by number is turned off.
                txtNumero.Enabled = false;
                btnRechercherBonPreparation.Enabled = false;

                if (Entites.Singleton.GetInstance.LstSuccursales.Count(s => s.statut) == 1)
                    dgvDetail.Columns["ColSuccursale"].Visible = false;
            }



            // For deliveries, the installer selector is relabelled as a carrier picker in both
            // languages. This runs after ChargerTraduction, so it overrides the label set there.
            if (appelePar == AppelePar.livraison)
            {
                if (Langue.IsAnglais())
                {
                    libeleInstallation.Text = "Delivery / Carrier";
                    toolTip1.SetToolTip(btnSelectionInstalleur, "Select your delivery man / Carrier (optional)");
                }
                else
                {
                    libeleInstallation.Text = "Livraison / Transporteur";
                    toolTip1.SetToolTip(btnSelectionInstalleur, "Sélectionner votre livreur / transporteur (optionnel)");
                }

                btnSelectionInstalleur.Image = Properties.Resources.lorry_16x16;
            }
        }


        /// <summary>
        /// Save is enabled only while creating, or while editing a slip that is already loaded
        /// (idLivraison above 0). Edits made before a slip is loaded in modification mode do not
        /// enable it.
        /// </summary>
        private void TextChangedEvent(object? sender, EventArgs e)
        {
            if (action == Action.creation || idLivraison > 0)
                qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Returns the branch that stock is taken from for typeLivraisonEnCours. The search starts
        /// from the transaction's branch, switches to that branch's default location for the
        /// delivery type when one is set (above 0), and falls back to the transaction's branch if
        /// the result is not an active branch. The result is 0 when nothing is known. For example,
        /// with transaction branch 3 and a delivery default of 7: if 7 is active the result is 7,
        /// otherwise it is 3. Types not in the switch keep the transaction's branch.
        /// </summary>
        private int GetEmplacementExpeditionDefaut(bool typeLivraisonModifie = false)
        {
            int idSuccDefaut = idSuccursale;

            // Before a slip is saved (idLivraison 0 or less), the transaction's branch takes
            // priority over idSuccursale.
            if (idLivraison <= 0 && idSuccDefaut > 0)
            {
                Transaction t = null;
                if (idTransac > 0) // Chargement de Succursale par defaut de la transaction !
                {
                    t = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac);
                    if (t != null && t.IdSuccursale > 0)
                        idSuccDefaut = t.IdSuccursale;
                }
                var param = Singleton.GetInstance.GetDatabase.GetSuccursale.GetParametreDefaut(idSuccDefaut);

                if (param != null)
                {
                    switch (typeLivraisonEnCours)
                    {
                        case Entites.Livraisons.TypeLivraison.livraison:
                        case Entites.Livraisons.TypeLivraison.livraisonAvantInstallation:
                            if (param.EmplacementLivraisonDefaut > 0)
                                idSuccDefaut = param.EmplacementLivraisonDefaut;
                            break;
                        case Entites.Livraisons.TypeLivraison.cueilletteUlterieur:
                            if (param.EmplacementCueilletteDefaut > 0)
                                idSuccDefaut = param.EmplacementCueilletteDefaut;
                            break;
                        case Entites.Livraisons.TypeLivraison.installation:
                            if (param.EmplacementInstallationDefaut > 0)
                                idSuccDefaut = param.EmplacementInstallationDefaut;
                            break;
                    }
                }

                // The fallback applies only when the transaction was read. Without it, an inactive
                // default branch is returned as is.
                if (idSuccDefaut > 0 && Singleton.GetInstance.LstSuccursales.Find(s => s.statut && s.numero == idSuccDefaut) == null && t != null)
                {
                    idSuccDefaut = t.IdSuccursale;
                }


            }
            else if ((idSuccDefaut <= 0 || typeLivraisonModifie) && idTransac > 0)
            {
                Transaction t = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac);

                if (t != null && t.IdSuccursale > 0)
                {
                    // A known branch is not overwritten here. A new default location found below
                    // can still replace it.
                    if (idSuccDefaut <= 0)
                        idSuccDefaut = t.IdSuccursale;

                    var param = Singleton.GetInstance.GetDatabase.GetSuccursale.GetParametreDefaut(t.IdSuccursale);

                    if (param != null)
                    {
                        switch (typeLivraisonEnCours)
                        {
                            case Entites.Livraisons.TypeLivraison.livraison:
                            case Entites.Livraisons.TypeLivraison.livraisonAvantInstallation:
                                if (param.EmplacementLivraisonDefaut > 0)
                                    idSuccDefaut = param.EmplacementLivraisonDefaut;
                                break;
                            case Entites.Livraisons.TypeLivraison.cueilletteUlterieur:
                                if (param.EmplacementCueilletteDefaut > 0)
                                    idSuccDefaut = param.EmplacementCueilletteDefaut;
                                break;
                            case Entites.Livraisons.TypeLivraison.installation:
                                if (param.EmplacementInstallationDefaut > 0)
                                    idSuccDefaut = param.EmplacementInstallationDefaut;
                                break;
                        }
                    }

                    if (idSuccDefaut > 0 && Singleton.GetInstance.LstSuccursales.Find(s => s.statut && s.numero == idSuccDefaut) == null)
                    {
                        idSuccDefaut = t.IdSuccursale;
                    }
                }
            }

            return idSuccDefaut;
        }



        #endregion

    }
}
