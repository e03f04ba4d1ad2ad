using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;


using Microsoft.VisualBasic;


using Qios.DevSuite.Components.Ribbon;

using RENSATIX.Entites;


namespace RENSATIX
{
    public partial class frmProduitACommander : QRibbonForm
    {
        private List<Entites.Transaction.ProduitACommander> lstProduitACommander;
        private List<Entites.Transaction.ProduitACommander> lstProduitACommanderSelectionner;
        private List<Entites.Transaction.ProduitACommander> lstAReserveChezFourn;
        /// <summary>
        /// Working list of lines to transfer, which may be null; the unfiltered copy below keeps
        /// the full set so filters can be reapplied.
        /// </summary>
        private List<Entites.Transaction.ProduitATransferer.Detail> lstProduitATransferer = null;
        private List<Entites.Transaction.ProduitATransferer.Detail> lstProduitATransfererSansFiltre = null;
        private List<Entites.CommandeEnLigne> lstCommandesEnLigne;
        /// <summary>
        /// Starts empty rather than null, so it can be added to or enumerated before the first
        /// load.
        /// </summary>
        private List<Entites.CommandeEnLigne> lstCommandesEnLigneGlobal = new List<CommandeEnLigne>();

        /// <summary>
        /// Shared object meant for lock statements, kept separate from any list so that reassigning
        /// a list does not change the lock.
        /// </summary>
        private object token = new object();

        /// <summary>
        /// Public so the calling form can read the transfers chosen here.
        /// </summary>
        public List<RENSATIX.VirtualMode.VmTransfert> lstTransfertSelectionne = null;
        private List<Entites.Usager.CategoriesDeCommande> lstRestrictionsParCategorie;

#if false // déjà déclaré dans frmProduitACommander.EvenementsTransactions.cs
        enum ModeTransaction
        {
            entete,
            detail
        }
#endif
        /// <summary>
        /// The screen starts in header mode.
        /// </summary>
        ModeTransaction modeencours = ModeTransaction.entete;
        /// <summary>
        /// Stays false until loading has finished, so handlers that fire during setup can tell and
        /// skip their work.
        /// </summary>
        bool initializedDone = false;
        /// <summary>
        /// Set while the transfer filter lists are being filled, so their change events do not
        /// filter again half-way.
        /// </summary>
        bool chargementFiltresTransfert = false;

        private List<Entites.Transaction> lstTransaction;
        private List<Entites.CommandeFournisseur> lstCommandeEnCours;

        /// <summary>
        /// Created on demand; a System.Threading timer calls back on a pool thread, so any control
        /// access from it must be marshalled to the UI thread.
        /// </summary>
        System.Threading.Timer timer = null;

        /// <summary>
        /// Designer positions of the two text boxes, kept so they can be put back after being
        /// moved.
        /// </summary>
        private Point startingLocationTxtDateReq;
        private Point startingLocationTxtFourn;

        private bool commandeUrgente = false;

        private Mode mode;

        private System.Drawing.Font bFont;
        private System.Drawing.Font refFont;

        /// <summary>
        /// Value of the "all" choice in the filter lists; a filter set to it applies no
        /// restriction.
        /// </summary>
        private const string FILTRE_TOUS = "Tous";

        private System.ComponentModel.IContainer components = null;

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmImprimer;
        private Qios.DevSuite.Components.QToolItem qitmItemNonDispo;
        private Qios.DevSuite.Components.QToolItem qitmCreerBonCommande;
        private Qios.DevSuite.Components.QToolItem qitmRafrachir;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvProduit;
        private System.Windows.Forms.TextBox txtReference;
        private System.Windows.Forms.TextBox txtVendeur;
        private System.Windows.Forms.TextBox txtProduit;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtDateRequise;
        private System.Windows.Forms.TextBox txtFournisseur;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private RENSATIX.CustomCtrl.CustomTabCtrl qTabControl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabACommander;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv qTabAReserveChezFourn;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvFournisseur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReferenceFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColVendeurFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaireFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduitFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateRequiseFourn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseurFourn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionnerFourn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColVendeur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaire;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQte;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateRequise;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournisseur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReserveSur;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursale;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommande;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursaleCible;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionner;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabEnLigne;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvEnLigne;
        private System.Windows.Forms.ImageList imgColumnHeader;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolTip toolTip1;
        private RENSATIX.Flickering.CustomPanel customPanel1;
        private RENSATIX.Flickering.CustomPanel customPanel2;
        private RENSATIX.Flickering.CustomPanel customPanel3;
        private System.Windows.Forms.CheckBox chkExclureEnLigneAnnule;
        private System.Windows.Forms.CheckBox chkExclureEnLigneComplete;
        private System.Windows.Forms.CheckBox chkExclureEnLigneEnCours;
        private System.Windows.Forms.CheckBox chkExclureEnLigneEnAttente;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblLegendeModifDemander;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabCommandeRecu;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvTransactions;
        private RENSATIX.Flickering.CustomPanel pnlMotsClesCC;
        private System.Windows.Forms.Label lblMotsClesCC;
        private System.Windows.Forms.TextBox txtMotsClesCC;
        private System.Windows.Forms.ComboBox cmbStatut;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabCommandeFournisseur;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvCommande;
        private System.Windows.Forms.TextBox txtReferenceFournisseur;
        private System.Windows.Forms.TextBox txtNumeroCommande;
        private System.Windows.Forms.TextBox txtFournisseurComm;
        private System.Windows.Forms.Button btnRechercherFournisseur;
        private System.Windows.Forms.Label lblNomFournisseur;
        private System.Windows.Forms.Label lblFournisseur;
        private System.Windows.Forms.CheckBox chkExclureCommandeConfirme;
        private System.Windows.Forms.ComboBox cmbStatutComm;
        private System.Windows.Forms.Panel grpReception;
        private ControlesRensatix.ChoixDate dtpReceptionAu;
        private System.Windows.Forms.Label lblAu;
        private ControlesRensatix.ChoixDate dtpReceptionDu;
        private System.Windows.Forms.Label lblDu;
        private System.Windows.Forms.Label lblReceptionPrevu;
        private System.Windows.Forms.CheckBox chkSeulementSynchronise;
        private System.Windows.Forms.DataGridViewImageColumn ColPlus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReferenceCC;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCommandeClientCC;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDateCC;
        private System.Windows.Forms.DataGridViewTextBoxColumn colClientCC;
        private System.Windows.Forms.DataGridViewTextBoxColumn colModeLivraisonCC;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQteCC;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCourrielCC;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotalCC;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaireCC;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDateRequiseCC;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatutCC;
        private RENSATIX.Flickering.CustomPanel pnlLegendeCommandes;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private RENSATIX.Flickering.CustomPanel pnlLegendeCommandeClient;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox6;
        private RENSATIX.Flickering.CustomPanel pnlFiltres;
        private System.Windows.Forms.Label lblMotsCles;
        private System.Windows.Forms.TextBox txtMotsCles;
        private RENSATIX.Flickering.CustomPanel customPanel4;
        private System.Windows.Forms.DataGridViewImageColumn ColPlusComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReferenceComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFournComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModeLivraisonComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQteComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQtePrixFournComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateReceptionComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateExpeditionComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCommentaireComm;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEnvoyerPar;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatutComm;
        private Qios.DevSuite.Components.QToolItem qitmCompleterCommande;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNoCommandeEnLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateEnLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClientEnLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMarchandEnLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSuccursaleMarchandEnLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAdresseEnLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTelephoneEnLigne;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatutLivraison;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateLivraison;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatut;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelectionnerEnLigne;
        private Qios.DevSuite.Components.QToolItem qitmAnnulerCommande;
        private System.Windows.Forms.ComboBox cmbSuccursaleDestination;
        private System.Windows.Forms.ComboBox cmbSuccursaleDepart;
        private System.Windows.Forms.ComboBox cmbSituation;
        private Qios.DevSuite.Components.QToolItem qitmExport;
        private Qios.DevSuite.Components.QMenuItem qitmExportTransfertFiltrer;
        private Qios.DevSuite.Components.QMenuItem qitmExportTransfertSelectionner;

        /// <summary>
        /// Opens the purchasing screen; commandeUrgente and mode are kept for the loading step that
        /// follows.
        /// </summary>
        public frmProduitACommander( bool commandeUrgente, Mode mode, bool menucomptoir=false)
        {
            InitializeComponent();

            // Clearing the alternating style leaves row colouring to the base cell style, so
            // per-row colours set later are not overridden on every other row.
            this.dgvFournisseur.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.dgvProduit.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();

            // The form size is set before the tab width, because that width is derived from it:
            // 1190 - 28 = 1162.
            this.Size = new Size(1190, 700);
            customPanel3.Location = new Point(705, 29);
            qTabControl1.Width = this.Width - 28;

            // Only the heights are forced (519 and 494); the designer widths are kept.
            dgvTransactions.Size = new Size(dgvTransactions.Size.Width, 519);
            dgvCommande.Size = new Size(dgvCommande.Size.Width, 494);

            // Translation runs after InitializeComponent, because it overwrites designer texts and
            // looks columns up by name; it does nothing when the language is not English.
            ChargerTraduction();

            // The starting positions are captured after ChargerTraduction and before Chargement,
            // so they reflect the designer layout with translated labels, not any moves made while
            // loading.
            startingLocationTxtDateReq = this.txtDateRequise.Location;
            startingLocationTxtFourn = this.txtFournisseur.Location;

            this.commandeUrgente = commandeUrgente;
            this.mode = mode;

            // Runs after commandeUrgente and mode are assigned, since loading may depend on both.
            Chargement();

            // With menucomptoir set, the refresh handler runs once with null sender and arguments,
            // so it must not rely on either.
            if (menucomptoir) qitmRafrachir_MenuItemActivated(null, null);

        }

        /// <summary>
        /// Opens the screen on a given set of lines to transfer; the rest of the setup matches the
        /// first constructor.
        /// </summary>
        public frmProduitACommander(List<Entites.Transaction.ProduitATransferer.Detail> lstProduitATrans, Mode mode)
        {
            InitializeComponent();

            this.dgvFournisseur.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.dgvProduit.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();

            this.Size = new Size(1190, 700);
            customPanel3.Location = new Point(705, 29);
            qTabControl1.Width = this.Width - 28;

            dgvTransactions.Size = new Size(dgvTransactions.Size.Width, 519);
            dgvCommande.Size = new Size(dgvCommande.Size.Width, 494);

            ChargerTraduction();

            // Captured at the same point as in the other constructor so both entry paths share one
            // reference layout.
            startingLocationTxtDateReq = this.txtDateRequise.Location;
            startingLocationTxtFourn = this.txtFournisseur.Location;

            this.mode = mode;

            // The working list keeps the caller's reference, including null; only the unfiltered
            // copy is guaranteed non-null.
            lstProduitATransferer = lstProduitATrans;
            // A null argument still yields an empty unfiltered list, so filters can always be
            // applied to it; a non-null one is copied so filtering the working list leaves the
            // original set intact.
            lstProduitATransfererSansFiltre = (lstProduitATrans == null) ? new List<RENSATIX.Entites.Transaction.ProduitATransferer.Detail>() : lstProduitATrans.ToList();

            // Runs after the transfer lists are set, so loading sees the lines passed in;
            // commandeUrgente keeps its default of false on this path.
            Chargement();
        }

        /// <summary>
        /// Replaces labels with English text only when the language is English; otherwise the
        /// designer texts stay as they are.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Products to order";

                qitmViderEcran.Title = "Empty screen";

                qitmImprimer.Title = "Print";
                qitmItemNonDispo.Title = "Cancel a request";
                qitmCreerBonCommande.Title = "Create a purchase order";
                qitmRafrachir.Title = "Refresh (F5)";

                label2.Text = "Pending order";
                label3.Text = "Reserved at supplier's place. Must be order.";
                // Hint for the date format expected in the required-date box.
                label1.Text = "YYYYMMDD";

                qTabACommander.Text = "To order";
                qTabAReserveChezFourn.Text = "To reserve at supplier's place";

                // Columns are found by their designer names, so renaming a column in the designer
                // makes this lookup fail at run time.
                dgvProduit.Columns["ColReference"].HeaderText = "Reference";
                dgvProduit.Columns["ColVendeur"].HeaderText = "Salesperson";
                dgvProduit.Columns["ColCommentaire"].HeaderText = "Comment / Special instruction";
                dgvProduit.Columns["ColProduit"].HeaderText = "Product";
                dgvProduit.Columns["ColQte"].HeaderText = "Qty to order";
                dgvProduit.Columns["ColDateRequise"].HeaderText = "Required date";
                dgvProduit.Columns["ColFournisseur"].HeaderText = "Supplier";
                dgvProduit.Columns["ColSuccursale"].HeaderText = "Actual branch";
                dgvProduit.Columns["ColCommande"].HeaderText = "Purchase order";
                dgvProduit.Columns["ColSuccursaleCible"].HeaderText = "Desired branch";

                dgvFournisseur.Columns["ColReferenceFourn"].HeaderText = "Reference";
                dgvFournisseur.Columns["ColVendeurFourn"].HeaderText = "Salesperson";
                dgvFournisseur.Columns["ColCommentaireFourn"].HeaderText = "Comment / Special instruction";
                dgvFournisseur.Columns["ColProduitFourn"].HeaderText = "Product";
                dgvFournisseur.Columns["ColQteFourn"].HeaderText = "Qty to order";
                dgvFournisseur.Columns["ColDateRequiseFourn"].HeaderText = "Require date";
                dgvFournisseur.Columns["ColFournisseurFourn"].HeaderText = "Supplier";

                tabEnLigne.Text = "Orders received online";
                tabCommandeRecu.Text = "Orders received from customers";

                chkExclureEnLigneEnAttente.Text = "Exclude pending orders";
                chkExclureEnLigneEnCours.Text = "Exclude processing orders";
                chkExclureEnLigneComplete.Text = "Exclude completed orders";
                chkExclureEnLigneAnnule.Text = "Exclude cancelled orders";

                ColNoCommandeEnLigne.HeaderText = "Order";
                ColStatutLivraison.HeaderText = "Shipping method";
                ColClientEnLigne.HeaderText = "Customer";
                ColAdresseEnLigne.HeaderText = "Address";
                ColEmail.HeaderText = "Email";
                ColTelephoneEnLigne.HeaderText = "Phone";
                this.label5.Text = "*** Double-click on an order to generate a new purchase agreement or to recall the existing one";
                this.label4.Text = "Status of deliveries";

                ColStatut.HeaderText = "Status";
                ColDateLivraison.HeaderText = "Delivery / Pickup Date";

                //Onglet 2
                ColReferenceCC.HeaderText = "Reference";                
                colCommandeClientCC.HeaderText = "Customer order";
                colClientCC.HeaderText = "Customer";
                colCourrielCC.HeaderText = "Email";
                ColTotal.HeaderText = "Total";
                colDateRequiseCC.HeaderText = "Required / ship. date";
                ColCommentaireCC.HeaderText = "Comment / Note";
                colStatutCC.HeaderText = "Status";
                lblMotsClesCC.Text = "Keywords";
                colQteCC.HeaderText = "Quantity";
                colModeLivraisonCC.HeaderText = "Delivery mode";

                //Onglet 3
                tabCommandeFournisseur.Text = "Supplier orders in progress";
                ColNumeroComm.HeaderText = "Order number";
                ColReferenceComm.HeaderText = "Supplier reference";
                ColDateExpeditionComm.HeaderText = "Shipping date";
                ColFournComm.HeaderText = "Supplier";
                ColQteComm.HeaderText = "Quantity";
                ColModeLivraisonComm.HeaderText = "Delivery mode";
                ColQtePrixFournComm.HeaderText = "Qty and price at the supplier";
                ColDateReceptionComm.HeaderText = "Reception scheduled on";
                ColStatutComm.HeaderText = "Status";
                ColDateComm.HeaderText = "Order date";
                ColCommentaireComm.HeaderText = "Comment / Note";
                lblFournisseur.Text = "Supplier";
                chkExclureCommandeConfirme.Text = "Ignore confirmed orders";
                chkSeulementSynchronise.Text = "Show only synchronized orders";
                lblReceptionPrevu.Text = "Reception scheduled on";
                lblAu.Text = "To";
                lblDu.Text = "From";
                lblMotsCles.Text = "Keywords";
                ColEnvoyerPar.HeaderText = "Sending method";


                //Les labels de la légende du 1er onglet
                label8.Text = "Request pending";
                label7.Text = "Request rejected";
                label9.Text = "Request approved";

                //Les labels de la légende du 2ieme onglet
                label10.Text = "Change request";
                label11.Text = "Cancellation request";

                //Les labels de la légende du 3ieme onglet
                label6.Text = "New order";

                //Les entrées du menu action du tableau en ligne
                qitmCompleterCommande.Title = "Complete order";
                qitmAnnulerCommande.Title = "Cancel order";

                //Les messages
                lblLegendeModifDemander.Text = "Modification requested by the salesperson";

                // Libellés du nouveau menu Export (onglet Transfert)
                qitmExport.Title = "Export";
                qitmExportTransfertFiltrer.Title = "Export Filtered Results";
                // The trailing semicolon is part of the displayed title.
                qitmExportTransfertSelectionner.Title = "Export Selected Lines;";

            }
        }

        /// <summary>
        /// Message shown when an export finds no lines, in the current language.
        /// </summary>
        private string GetMessageAucuneLigneExportTransfert()
        {
            return Langue.IsAnglais() ? "There are no lines to export." : "Il n'y a aucune ligne à exporter.";
        }

        /// <summary>
        /// Message shown when exporting the selection with nothing selected.
        /// </summary>
        private string GetMessageAucuneSelectionExportTransfert()
        {
            return Langue.IsAnglais() ? "Please select at least one line to export." : "Veuillez sélectionner au moins une ligne à exporter.";
        }

        /// <summary>
        /// Title for the export warning boxes.
        /// </summary>
        private string GetTitreAttentionExportTransfert()
        {
            return Langue.IsAnglais() ? "Warning" : "Attention";
        }
    }

}
