/*
 * Form for preparing the deliveries of a transaction or entering stock transfers between branches,
 * built around a grid of lines (dgvDetail) and an inventory grid (dgvInventaire). Each working
 * constructor runs InitializeComponent, stores the ids and mode it was given, sets the line list,
 * then calls ChargerTraduction and Chargement in that order; the transfer constructors first
 * switch the layout with ControlVisiblePourTransfert. The mode in appelePar decides which texts,
 * columns and panels are used. RemplirTbl and RemplirTblTransfert rebuild dgvDetail from
 * lstDetails or lstTransferts, matching grid row i to list entry i, while BloquerChampEntete and
 * DebloquerChampEntete lock or free the header fields and toolbar items.
 */
using Microsoft.VisualBasic.PowerPacks.Printing.Compatibility.VB6;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Tabs;
using Qios.DevSuite.Components.Tools.VersionInfo;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmLivraison2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Variables Globales

        /// <summary>
        /// Lines for delivery preparation mode; RemplirTbl sorts this list in place and renumbers
        /// its header lines, so its order follows the grid rows.
        /// </summary>
        private List<VmLivraison> lstDetails;
        /// <summary>
        /// Lines for transfer mode; CouleurTransfert reads it by grid row index, so it must hold at
        /// least as many entries as dgvDetail has rows.
        /// </summary>
        private List<VmTransfert> lstTransferts;
        private int idTransac;
        /// <summary>
        /// Id of the delivery that DebloquerChampEntete loads to decide whether the installation
        /// date label may be edited.
        /// </summary>
        private int idLivraison;
        private int idOccurenceInstallation;
        private int idOccurenceLivraison;
        private int idSuccursale;
        /// <summary>
        /// Creation or other action; ControlVisiblePourTransfert reads it to decide whether the
        /// transfer number field starts visible.
        /// </summary>
        private Action action;
        private Entites.Transaction.TypeDeTransaction typeTransac;
        /// <summary>
        /// Held true while RemplirTbl or RemplirTblTransfert rebuilds the grid and reset to false
        /// at the end, so other members can tell a refill from user activity.
        /// </summary>
        private bool chargement;
        /// <summary>
        /// Context the form was opened from; it picks between delivery texts and transfer texts in
        /// ChargerTraduction and enables direct entry in ControlVisiblePourTransfert.
        /// </summary>
        private AppelePar appelePar;
        private Entites.Livraisons.TypeLivraison typeLivraisonEnCours;
        private Stock stockEnCours;
        private Produit produitEnCours;
        /// <summary>
        /// Notification passed in by the transfer constructors and kept for the rest of the form.
        /// </summary>
        private Entites.Notification notification;
        private bool doitEtreReimprime;
        private bool outilConception;
        /// <summary>
        /// Project group id received by the constructor that also sets outilConception.
        /// </summary>
        private int idProjetGroupe;
        private Font fclickable, fdefault;
        private string adresse2, adresse3, adresse4;

        #endregion Variables Globales

        #region Contrôles

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar3;
        private QToolItem qitmAnnuler;
        private QToolItem qitmEnregistrer;
        private QToolItem qitmImprimer;
        private QToolItem qitmImporter;
        private QToolItem qitmEtiquette;
        private System.Windows.Forms.Label lblDateLivraison;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNoTransfert;
        private System.Windows.Forms.Button btnRechercherTransfert;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblReference;
        private System.Windows.Forms.Label lblClient1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lblClient2;
        private System.Windows.Forms.Label lblClient3;
        private System.Windows.Forms.Label lblClient4;
        private System.Windows.Forms.Label lblLivreA;
        private System.Windows.Forms.RichTextBox txtCommentaire;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel grpDetail;
        private System.Windows.Forms.Button btnViderDetail;
        private System.Windows.Forms.Button btnEnregistrerDetail;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbA;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cmbDe;
        private System.Windows.Forms.Label lblQte;
        private System.Windows.Forms.TextBox txtQuantite;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbLocalisation;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtProduit;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblLigne;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Lines grid; which of its columns are shown depends on the mode chosen in
        /// ControlVisiblePourTransfert and on RemplirTbl.
        /// </summary>
        private CustomDataGridView dgvDetail;
        /// <summary>
        /// Inventory grid; ChargerTraduction sets its headers by column index (0, 1, 2, 4, 5), so
        /// reordering its columns changes which header gets which text.
        /// </summary>
        private CustomDataGridView dgvInventaire;
        private System.Windows.Forms.Button btnRechercherProduit;
        private System.Windows.Forms.Label lblNumLivraison;
        private System.Windows.Forms.Label lblListeBonLivraison;
        private System.Windows.Forms.ComboBox cmbListeLivraison;
        private System.Windows.Forms.Button btnAnnulerTout;
        private System.Windows.Forms.Button btnLivrerTout;
        private System.Windows.Forms.Label lblStatutLivraison;
        private System.Windows.Forms.Label lblStatut;
        private DataGridViewTextBoxColumn ColLocalisationInv;
        private DataGridViewTextBoxColumn ColEnMain;
        private DataGridViewTextBoxColumn ColReserve;
        private DataGridViewTextBoxColumn ColMinimum;
        private DataGridViewTextBoxColumn ColCommande;
        private DataGridViewTextBoxColumn ColDisponible;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkDocRemisPoseur;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblLongueur;
        private System.Windows.Forms.Label lblLargeur;
        private System.Windows.Forms.Label lblNbreUnite;
        private System.Windows.Forms.Label lblPiedCarreTotal;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblLibellePiedCarreTotal;
        private QToolItem qitmViderEcran;
        private Flickering.CustomPanel pnlLivraisonLieHoraire;
        private Flickering.CustomPanel pnlTransfert;
        private System.Windows.Forms.Label lblTypeLivraison;
        private System.Windows.Forms.Label lblDateIns;
        private System.Windows.Forms.ComboBox cmbModeLivraison;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblFsTransfert;
        private System.Windows.Forms.Button btnRechercherFsTransfert;
        private System.Windows.Forms.TextBox txtFsTransfert;
        private System.Windows.Forms.Label label4;
        private ControlesRensatix.ChoixDate dtpDateTransfert;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbSuccDepart;
        private System.Windows.Forms.Label label1;
        private QMenuItem qitmCommandeFS;
        private QMenuItem qitmBonDeTravail;
        private System.Windows.Forms.Label lblDateLivraison2;
        private System.Windows.Forms.Label lblDateIns2;
        private System.Windows.Forms.Label lblLivreur;
        private System.Windows.Forms.Label lblFournisseurService;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuModifierPriorite;
        private QToolItem qitmHoraireTransaction;
        private System.Windows.Forms.CheckBox chkMaterielRemisSurPlace;
        private QToolBar qToolBar1;
        private DataGridViewTextBoxColumn ColLigne;
        private DataGridViewTextBoxColumn ColProd;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColLivraison;
        private DataGridViewTextBoxColumn ColQteCommande;
        private DataGridViewTextBoxColumn ColQteExpedie;
        private DataGridViewTextBoxColumn ColQteALivrer;
        private DataGridViewTextBoxColumn ColLocalisation;
        private DataGridViewTextBoxColumn ColFs;
        private DataGridViewTextBoxColumn ColNote;
        private DataGridViewTextBoxColumn ColDate;
        private DataGridViewTextBoxColumn ColSuccursale;
        private DataGridViewTextBoxColumn ColDepart;
        private DataGridViewTextBoxColumn ColQteCommandeTransfert;
        private DataGridViewTextBoxColumn ColTransfere;
        private DataGridViewTextBoxColumn ColQteATransferer;
        private DataGridViewTextBoxColumn ColDestination;
        private DataGridViewImageColumn ColSupprimer;
        private System.Windows.Forms.Label libeleLivreur;
        private System.Windows.Forms.Label libeleInstallation;
        private QToolItem qitmCourriel;
        private System.Windows.Forms.Label lblAxterixDateIns;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmbSuccDestination;
        private System.Windows.Forms.Label label21;
        private System.ComponentModel.IContainer components = null;

        #endregion Contrôles

        /// <summary>
        /// Opens an existing transaction: the lines are loaded from the database by transaction id
        /// before the texts and data are loaded.
        /// </summary>
        public frmLivraison2(int idTransac, Action action, AppelePar appelePar, string num)
        {
            InitializeComponent();
            this.idTransac = idTransac;
            this.action = action;
            this.appelePar = appelePar;
            lstDetails = VmLivraison.GetLstLivraisonParTransac(idTransac);
            ChargerTraduction();

            Chargement();

            // Sélectionner le # de prep désiré
            if (!string.IsNullOrWhiteSpace(num))
                cmbListeLivraison.SelectedItem = num;
        }

        /// <summary>
        /// Starts a new delivery preparation from lines the caller has already built, always in
        /// creation mode and delivery context.
        /// </summary>
        public frmLivraison2(int idTransac, List<VmLivraison> lst)
        {
            InitializeComponent();
            this.idTransac = idTransac;
            action = Action.creation;
            appelePar = AppelePar.livraison;
            lstDetails = lst;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Same as the list constructor but also records the design tool flag and the project group
        /// id.
        /// </summary>
        public frmLivraison2(int idTransac, List<VmLivraison> lst, bool outilConception, int idProjet)
        {
            InitializeComponent();
            this.idTransac = idTransac;
            action = Action.creation;
            appelePar = AppelePar.livraison;
            lstDetails = lst;
            this.outilConception = true;
            this.idProjetGroupe = idProjet;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Starts a new transfer from caller-built transfer lines; the layout is switched to
        /// transfer mode before texts and data are loaded.
        /// </summary>
        public frmLivraison2(int idTransac, List<VmTransfert> lst, AppelePar appelePar, Entites.Notification notif, int idSuccDepart, int idSuccCible)
        {
            InitializeComponent();
            this.idTransac = idTransac;
            action = Action.creation;
            this.appelePar = appelePar;
            notification = notif;
            lstTransferts = lst;
            // Runs while action is already creation, so the transfer number field stays hidden
            // unless the appelePar branch inside shows it.
            ControlVisiblePourTransfert();
            ChargerTraduction();
            Chargement();

            // Branches are assigned only after Chargement has run; the target branch is left
            // untouched when idSuccCible is zero or negative.
            cmbSuccDepart.SelectedValue = idSuccDepart;

            if (idSuccCible > 0)
                cmbSuccDestination.SelectedValue = idSuccCible;
        }

        /// <summary>
        /// Opens a transfer for a single stock or product, optionally locking the departure branch.
        /// </summary>
        public frmLivraison2(AppelePar appelePar, Stock stck, Entites.Notification notif, int? idSuccDepart)
        {
            InitializeComponent();
            this.appelePar = appelePar;
            notification = notif;
            ControlVisiblePourTransfert();
            ChargerTraduction();
            Chargement();

            // Si une succursale est passé en paramètre on l'assigne dans la comboBox
            if (idSuccDepart != null && (int)idSuccDepart > 0)
            {
                cmbSuccDepart.SelectedValue = idSuccDepart;
                cmbSuccDepart.Enabled = false;
            }

            if (stck != null)
            {
                // Holds either the stock itself or, for low stock numbers, the product it belongs
                // to; whichever it ends up holding is what ValiderProduit receives.
                object nProduit = stck;
                txtProduit.Text = stck.numero.ToString();

                // With a stock number of 1 or less the product is resolved from the stock id and
                // its category decides the next step.
                if (!(stck.numero > 1)) // On selectionne toujours 1 car on ne peut pas transferer a la piece dans ce contexte
                {
                    Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(stck.id);
                    Categories newCat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    // An unknown category ends the constructor here, before any validation or
                    // unlocking.
                    if (newCat == null)
                        return;
                    // Categories that generate stock need a real stock chosen, so the user is
                    // warned, the product number is put in the field and the product search is
                    // opened instead of validating.
                    if (newCat.ModeDeReservation == Categories.ModeReservation.genereStock)
                    {
                        string messageErreur;
                        if (Langue.IsAnglais())
                            messageErreur = "Please select a stock";
                        else
                            messageErreur = "Veuillez sélectionner un stock";
                        MessageBox.Show(messageErreur, "Attention");
                        txtProduit.Text = prod.numero;
                        btnRechercherProduit_Click(null, null);
                        return;
                    }
                    nProduit = prod;
                    txtProduit.Text = prod.numero;
                }

                // The form validates the chosen item, then unlocks the header; the lines after
                // this disable printing, email, tags and every detail entry control except the
                // source location.
                ValiderProduit(true, nProduit);
                DebloquerChampEntete();

                ((QMenuItem)qitmImprimer).Enabled = false;
                ((QMenuItem)qitmCourriel).Enabled = false;
                ((QMenuItem)qitmEtiquette).Enabled = false;
                cmbA.Enabled = false;
                cmbLocalisation.Enabled = false;
                txtQuantite.Enabled = false;
                btnViderDetail.Enabled = false;
                btnEnregistrerDetail.Enabled = false;
            }
        }

        /// <summary>
        /// Opens an existing transfer by number: the text is placed in the field and the validating
        /// handler is called directly, loading the transfer as if the user had left the field.
        /// </summary>
        public frmLivraison2(AppelePar appelePar, string noTransfert)
        {
            InitializeComponent();
            this.appelePar = appelePar;
            ControlVisiblePourTransfert();
            ChargerTraduction();
            Chargement();

            this.txtNoTransfert.Text = noTransfert;
            txtNoTransfert_Validating(null, null);
        }

        /// <summary>
        /// Empty transfer entry screen in the given context, with no lines preselected.
        /// </summary>
        public frmLivraison2(AppelePar appelePar)
        {
            InitializeComponent();
            this.appelePar = appelePar;
            ControlVisiblePourTransfert();
            ChargerTraduction();
            Chargement();
        }

        public frmLivraison2()
        {
        }

        #region Events Form

        /// <summary>
        /// Méthode centralisant le basculement des textes et formatages du programme en fonction
        /// de la langue sélectionnée
        /// </summary>
        private void ChargerTraduction()
        {
            // English texts are set for every control; the French texts for delivery mode come
            // from the designer, so only transfer mode needs French overrides below.
            if (Langue.IsAnglais())
            {
                #region Traductions

                ((QMenuItem)qitmAnnuler).Title = "Close";
                ((QMenuItem)qitmEnregistrer).Title = "Save";
                ((QMenuItem)qitmImprimer).Title = "Print";
                ((QMenuItem)qitmCourriel).Title = "Email";
                ((QMenuItem)qitmImporter).Title = "Import from P.A.";
                ((QMenuItem)qitmEtiquette).Title = "Tag";
                lblListeBonLivraison.Text = "Existing Preparation";
                label2.Text = "Transfer #";
                label5.Text = "Reference";
                label25.Text = "Customer";
                lblLivreA.Text = "Address";
                btnAnnulerTout.Text = "Cancel all";
                // Column 3 (minimum) has no English header here and keeps its designer text.
                dgvInventaire.Columns[0].HeaderText = "Location";
                dgvInventaire.Columns[1].HeaderText = "On hand";
                dgvInventaire.Columns[2].HeaderText = "Reserved";
                dgvInventaire.Columns[4].HeaderText = "On order";
                dgvInventaire.Columns[5].HeaderText = "Available";
                label8.Text = "Line";
                label11.Text = "Product/Stock";
                label16.Text = "From (Location)";
                lblQte.Text = "Quantity";
                label14.Text = "Location";
                label17.Text = "To (Location)";
                dgvDetail.Columns["ColLigne"].HeaderText = "Line";
                dgvDetail.Columns["ColProd"].HeaderText = "Product/Stock";
                dgvDetail.Columns["ColQteCommande"].HeaderText = "Qty ordered";
                dgvDetail.Columns["ColQteExpedie"].HeaderText = "Qty prepared";
                dgvDetail.Columns["ColQteALivrer"].HeaderText = "Qty to prepare";
                dgvDetail.Columns["ColLocalisation"].HeaderText = "Location";
                dgvDetail.Columns["ColFs"].HeaderText = "S.P.";
                dgvDetail.Columns["ColNote"].HeaderText = "Rooms / Notes";
                dgvDetail.Columns["ColDate"].HeaderText = "Delivery date";
                dgvDetail.Columns["ColSuccursale"].HeaderText = "Branch";
                dgvDetail.Columns["ColDepart"].HeaderText = "Leaving from";
                dgvDetail.Columns["ColQteCommandeTransfert"].HeaderText = "Qty ordered";
                dgvDetail.Columns["ColTransfere"].HeaderText = "Qty transfered";
                dgvDetail.Columns["ColQteATransferer"].HeaderText = "Qty to transfer";
                label9.Text = "Prepared";
                label10.Text = "The action \"Prepare all\" treats these lines";
                label12.Text = "Retail line from P.A.";
                chkDocRemisPoseur.Text = "Instructions and plans submitted to the service provider";
                chkMaterielRemisSurPlace.Text = "On-site material";
                label18.Text = "Length";
                label19.Text = "Width";
                label22.Text = "No. of units";
                groupBox1.Text = "Legend";
                lblDateIns.Text = "Installation date";
                libeleInstallation.Text = "Installation";
                label4.Text = "Service provider / Employee";
                label1.Text = "Leaving location";
                label20.Text = "Delivery method";
                label3.Text = "Required date";
                label15.Text = "Target location";
                qitmBonDeTravail.Title = "Send work order";
                qitmCommandeFS.Title = "Installations management";
                mnuModifierPriorite.Text = "Edit your priority";
                ((QMenuItem)qitmHoraireTransaction).Title = "Transaction schedule";
                libeleLivreur.Text = "Delivery person";

                #endregion Traductions

                // The second test is the exact complement of the first, so one of the two branches
                // always runs in English.
                if (this.appelePar == AppelePar.livraison)
                {
                    lblDateLivraison.Text = "Delivery date";
                    label7.Text = "Preparation slip comment";
                    btnLivrerTout.Text = "Prepare all";
                    dgvDetail.Columns["ColLivraison"].HeaderText = "Preparation";
                    this.Text = "Preparation Slip";
                }
                else if (this.appelePar != AppelePar.livraison)
                {
                    // In transfer mode the line column shows a reference instead of a line number
                    // and is narrowed to 60 pixels.
                    ColLigne.Width = 60;
                    ColLigne.HeaderText = "Reference";
                    lblDateLivraison.Text = "Required date";
                    label7.Text = "Transfer slip comment";
                    btnLivrerTout.Text = "Transfer all";
                    dgvDetail.Columns["ColLivraison"].HeaderText = "Transfer";
                    this.Text = "Transfer";
                    ((QMenuItem)qitmViderEcran).Title = "Clear screen";
                }
            }
            else if (this.appelePar != AppelePar.livraison)
            {
                ColLigne.Width = 60;
                ColLigne.HeaderText = "Référence";
                lblDateLivraison.Text = "Date requise";
                label7.Text = "Commentaire sur le bon de transfert";
                btnLivrerTout.Text = "Transférer tout";
                dgvDetail.Columns["ColLivraison"].HeaderText = "Transfert";
                this.Text = "Transfert";
            }
        }

        #endregion Event Form

        #region Méthode

        /// <summary>
        /// Turns the delivery layout into the transfer layout: hides the preparation list, the
        /// delivery columns, the bulk buttons, the legend and the schedule panel, and shows the
        /// transfer panel, the from/to location combos and the transfer columns.
        /// </summary>
        private void ControlVisiblePourTransfert()
        {
            // The transfer number search appears up front for any action other than creation; in
            // creation it is shown only for the direct contexts below.
            if (action != Action.creation)
            {
                label2.Visible = true;
                txtNoTransfert.Visible = true;
                btnRechercherTransfert.Visible = true;
            }
            ((QMenuItem)qitmHoraireTransaction).Visible = false;
            pnlLivraisonLieHoraire.Visible = false;
            pnlTransfert.Visible = true;
            label16.Visible = true;
            label17.Visible = true;
            cmbDe.Visible = true;
            cmbA.Visible = true;
            label14.Visible = false;
            lblListeBonLivraison.Visible = false;
            cmbListeLivraison.Visible = false;
            dgvDetail.Columns["ColLivraison"].Visible = false;
            dgvDetail.Columns["ColQteCommande"].Visible = false;
            dgvDetail.Columns["ColQteExpedie"].Visible = false;
            dgvDetail.Columns["ColQteALivrer"].Visible = false;
            dgvDetail.Columns["ColLocalisation"].Visible = false;
            dgvDetail.Columns["ColFs"].Visible = false;
            dgvDetail.Columns["ColNote"].Visible = false;
            dgvDetail.Columns["ColDate"].Visible = false;
            dgvDetail.Columns["ColSuccursale"].Visible = false;
            dgvDetail.Columns["ColDepart"].Visible = true;
            dgvDetail.Columns["ColQteCommandeTransfert"].Visible = true;
            dgvDetail.Columns["ColTransfere"].Visible = true;
            dgvDetail.Columns["ColQteATransferer"].Visible = true;
            dgvDetail.Columns["ColDestination"].Visible = true;
            btnAnnulerTout.Visible = false;
            btnLivrerTout.Visible = false;
            chkDocRemisPoseur.Visible = false;
            chkMaterielRemisSurPlace.Visible = false;
            groupBox1.Visible = false;
            ((QMenuItem)qitmViderEcran).Visible = true;
            qToolBar1.Visible = false;

            // In direct or location transfer contexts the detail area is enabled, but location,
            // quantity and the save/clear detail buttons stay disabled until something else turns
            // them on.
            if (appelePar == AppelePar.transfertDirect || appelePar == AppelePar.transfertLoc)
            {
                label2.Visible = true;
                txtNoTransfert.Visible = true;
                btnRechercherTransfert.Visible = true;
                grpDetail.Enabled = true;
                cmbLocalisation.Enabled = false;
                txtQuantite.Enabled = false;
                btnEnregistrerDetail.Enabled = false;
                btnViderDetail.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds dgvDetail from lstDetails: sorts the list, adds one blank row per entry,
        /// colours each row by line type and prepared quantity, and renumbers header lines that
        /// belong to a set of transactions.
        /// </summary>
        private void RemplirTbl(bool columnVisible = false)
        {
            chargement = true;
            dgvDetail.Rows.Clear();                                 // On supprime les lignes du tableau
            dgvInventaire.Rows.Clear();
            // Applies the column visibility requested by the caller, hidden by default.
            ColumnVisible(columnVisible);
            // Sorted by transaction line, then line id, then the numeric value of the line type
            // enum, so entries of the same line stay together and row order follows list order.
            lstDetails = lstDetails.OrderBy(t => t.LigneTransaction).ThenBy(t => t.IdLigneTransaction).ThenBy(t => Convert.ToInt16(t.TypeDeLigne)).ToList();

            if (lstDetails.Count > 0)
            {
                // Rows are added as a count only; grid row i is then assumed to match
                // lstDetails[i] in the loop below.
                dgvDetail.Rows.Add(lstDetails.Count);               // On ajoute le nbre de ligne du tableau
                int idTrans = 0;
                int cstt = 0;

                for (int i = 0; i < dgvDetail.RowCount; i++)
                {
                    // Headers get the caption colour, details with a prepared quantity above zero
                    // turn green, details at exactly zero stay white; a negative quantity gets no
                    // colour change.
                    if (lstDetails[i].TypeDeLigne == VmLivraison.TypeLigne.entete)
                        dgvDetail.Rows[i].DefaultCellStyle.BackColor = SystemColors.GradientInactiveCaption;
                    else if (lstDetails[i].TypeDeLigne == VmLivraison.TypeLigne.detail && lstDetails[i].QteExp > decimal.Zero)
                        dgvDetail.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                    else if (lstDetails[i].TypeDeLigne == VmLivraison.TypeLigne.detail && lstDetails[i].QteExp == decimal.Zero)
                        dgvDetail.Rows[i].DefaultCellStyle.BackColor = SystemColors.Window;

                    // A thicker divider is drawn under the row just before each header after the
                    // first, separating one line group from the next.
                    if (lstDetails[i].TypeDeLigne == VmLivraison.TypeLigne.entete && i > 0)
                        dgvDetail.Rows[i - 1].DividerHeight = 3;

                    if (lstDetails[i].TypeDeLigne == VmLivraison.TypeLigne.entete)
                    {
                        // The counter restarts whenever a header of a different non-zero set
                        // appears; headers with set 0 do not change the tracked set.
                        if (lstDetails[i].IdTransactionEnsemble != 0)
                        {
                            if (lstDetails[i].IdTransactionEnsemble != idTrans)
                            {
                                idTrans = lstDetails[i].IdTransactionEnsemble;
                                cstt = 0;
                            }
                        }

                        // Only headers inside a set get a suffix: the part after the first dot is
                        // dropped and replaced by the header's position in its set, for example
                        // "3.1" becomes "3.2" for the second header of the same set.
                        if (lstDetails[i].IdTransactionEnsemble > 0)
                        {
                            cstt++;
                            int pos = lstDetails[i].Ligne.IndexOf(".");

                            // Because an existing suffix is stripped first, calling RemplirTbl
                            // again rewrites the number instead of appending ".1.1"; a line with
                            // no dot (or starting with one) just gets ".n" appended.
                            if (pos > 0)
                            {
                                lstDetails[i].Ligne = lstDetails[i].Ligne.Substring(0, pos);
                                lstDetails[i].Ligne += "." + cstt.ToString();
                            }
                            else
                            {
                                lstDetails[i].Ligne += "." + cstt.ToString();
                            }
                        }
                    }
                }
            }
            // Leaves no row highlighted after the refill and only then lowers the loading flag.
            dgvDetail.ClearSelection();
            chargement = false;
        }

        /// <summary>
        /// Transfer counterpart of RemplirTbl: clears both grids, adds one row per transfer line
        /// and colours them, with no sorting or renumbering.
        /// </summary>
        private void RemplirTblTransfert()
        {
            chargement = true;
            dgvDetail.Rows.Clear();                                 // On supprime les lignes du tableau
            dgvInventaire.Rows.Clear();

            if (lstTransferts.Count > 0)
                dgvDetail.Rows.Add(lstTransferts.Count);

            CouleurTransfert();
            dgvDetail.ClearSelection();
            chargement = false;
        }

        /// <summary>
        /// Colours each transfer row from lstTransferts by row index: headers caption colour,
        /// details with a transferred quantity above zero green, details at zero white.
        /// </summary>
        private void CouleurTransfert()
        {
            for (int i = 0; i < dgvDetail.RowCount; i++)
            {
                if (lstTransferts[i].TypeDeLigne == VmTransfert.TypeLigne.entete)
                    dgvDetail.Rows[i].DefaultCellStyle.BackColor = SystemColors.GradientInactiveCaption;
                else if (lstTransferts[i].TypeDeLigne == VmTransfert.TypeLigne.detail && lstTransferts[i].QteTransfere > decimal.Zero)
                    dgvDetail.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                else if (lstTransferts[i].TypeDeLigne == VmTransfert.TypeLigne.detail && lstTransferts[i].QteTransfere == decimal.Zero)
                    dgvDetail.Rows[i].DefaultCellStyle.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Locks the header fields, save/print/email/tag items, bulk buttons and transfer search so
        /// the loaded document can only be viewed; the work order and installation items are left
        /// as they are.
        /// </summary>
        private void BloquerChampEntete()
        {
            ((QMenuItem)qitmHoraireTransaction).Enabled = false;
            lblDateIns2.Enabled = false;
            lblDateLivraison2.Enabled = false;
            lblFournisseurService.Enabled = false;
            lblLivreur.Enabled = false;
            txtCommentaire.Enabled = false;
            ((QMenuItem)qitmEnregistrer).Enabled = false;
            ((QMenuItem)qitmImprimer).Enabled = false;
            ((QMenuItem)qitmCourriel).Enabled = false;
            btnLivrerTout.Enabled = false;
            btnAnnulerTout.Enabled = false;
            ((QMenuItem)qitmEtiquette).Enabled = false;
            chkDocRemisPoseur.Enabled = false;
            chkMaterielRemisSurPlace.Enabled = false;
            txtNoTransfert.Enabled = false;
            btnRechercherTransfert.Enabled = false;
            lblTypeLivraison.Enabled = false;
        }

        /// <summary>
        /// Opposite of BloquerChampEntete, and also enables the work order and installation
        /// management items.
        /// </summary>
        private void DebloquerChampEntete()
        {
            // The installation date stays disabled only for deliveries handed over by the
            // warehouse or by the customer; when no delivery is found for idLivraison it is
            // enabled.
            Livraisons l = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
            if (l != null && (l.TypeDeLivraison == Entites.Livraisons.TypeLivraison.remisParEntrepot || l.TypeDeLivraison == Entites.Livraisons.TypeLivraison.remisParVous))
                lblDateIns2.Enabled = false;
            else
                lblDateIns2.Enabled = true;
            ((QMenuItem)qitmHoraireTransaction).Enabled = true;
            lblDateLivraison2.Enabled = true;
            lblFournisseurService.Enabled = true;
            lblLivreur.Enabled = true;
            txtCommentaire.Enabled = true;
            ((QMenuItem)qitmEnregistrer).Enabled = true;
            ((QMenuItem)qitmImprimer).Enabled = true;
            ((QMenuItem)qitmCourriel).Enabled = true;
            qitmBonDeTravail.Enabled = true;
            qitmCommandeFS.Enabled = true;
            btnLivrerTout.Enabled = true;
            ((QMenuItem)qitmEtiquette).Enabled = true;
            btnAnnulerTout.Enabled = true;
            chkDocRemisPoseur.Enabled = true;
            chkMaterielRemisSurPlace.Enabled = true;
            txtNoTransfert.Enabled = true;
            btnRechercherTransfert.Enabled = true;
            lblTypeLivraison.Enabled = true;
        }

        #endregion Méthode
    }
}
