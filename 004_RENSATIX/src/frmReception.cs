using ControlesRensatix;
using Dapper;
using DevExpress.Data;
using Qios.DevSuite.Components;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using RENSATIX.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static RENSATIX.Entites.DetailCommande;
using TypeLigne = RENSATIX.Entites.DetailCommande.TypeLigne;

namespace RENSATIX
{
    public partial class frmReception : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        //Entites
#if false // déjà déclaré dans frmReception.ValiderItem.cs
        private List<DetailCommande> details_commande;
#endif
        private List<LivraisonsLocalisation> livraisons;
#if false // déjà déclaré dans frmReception.ValiderItem.cs
        private CommandeFournisseur commandeEnCours;
        private Transfert transfertEnCours;
#endif

        private System.Threading.Timer timer = null;
        private System.ComponentModel.IContainer components = null;
        
        //Polices de caractères
        private Font fclickable;
        private Font fdefault;
        
        //Variables de stockage
        private bool refreshDataSource = false;

        //Publiques
        public Font fLink = null;

        private QToolBar qToolBar4;
        private QToolItem qitmEtiquettes;
        private QToolItem qImprimer;
        private QToolBar qToolBar1;
        private QToolItem qitmQuit;
        private QToolItem qitmVider;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;


        #region [ Constructeur(s) ]
        public frmReception()
        {
            InitializeComponent();
            // Alternating row colours are removed because rows get their own background colour
            // from the reception state.
            dgvItem.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvInventaire.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            Chargement();
        }

        // Pour ouvrir directement le formulaire de réception à partir du calendrier de livraison d'un fournisseur
        public frmReception(string numReception)
        {
            InitializeComponent();
            dgvItem.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvInventaire.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            Chargement();
            txtNoCommande.Text = numReception;
            // The validating handler is called with null arguments to load the order as if the
            // user had typed its number; it must not rely on sender or e.
            txtNoCommande_Validating(null, null);
        }
        private TextBox txtNoCommande;
        private Label lblBonCommande;
        private Button btnRechercherCommande;
        private Button btnRechercherTransfert;
        private TextBox txtNoTransfert;
        private Label lblNoTransfert;
        private Label lblLieuDeCommande;
        private Label lblLieuCommandeEntete;
        private Label lblNomFournisseur;
        private Label lblFournEntete;
        private Label lblReference;
        private Label lblPrepose;
        private Label lblVendeur;
        private Label lblUsagerEntete;
        private Label lblCommentaireEntete;
        private Label lblUsager;
        private Label lblVendeurEntete;
        private Label lblReferenceEntete;
        private Label lblDateEntete;
        private Label lblPreposeEntete;
        
        private GroupBox grpInfoProduit;
        private Label lblInventaire;
        private Label lblLivraison;
        private CustomDataGridView dgvLivraison;
        private Label lblRefLivraison;
        private CustomDataGridView dgvInventaire;
        private Label lblPrixVenteSugg;
        private Label lblLongueur;
        private Label lblLargeurEntete;
        private Label lblLongueurEntete;
        private Label lblLargeur;
        private Label lblUAchat;
        private Label lblQteParContenant;
        private Label lblNbreUniteEntete;
        private Label lblUVente;
        private Label lblUniteMesureEntete;
        private Label lblDateReceptionPrevue;
        private Label lblDescription;
        private Label lblNoStock;
        private Label lblCode;
        private Label lblLigne;
        private Label lblNoStockEntete;
        private Label lblLigneEntete;
        private Label lblCodeEntete;
        private Label lblMarquePriveeEntete;
        private Label lblDescriptionEntete;
        private Label lblPrixVenteEntete;
        private TextBox txtEtiquette;
        private Label lblEtiquette;
        private TextBox txtFraisTransport;
        private Label lblProvisionTransport;
        private ComboBox cmbSuccursale;
        private Label lblQteCommande;
        private Button cmdViderChampsDetails;
        private TextBox txtQuantite;
        private Button cmdValiderItem;
        private CheckBox chkboxReceptionFinale;
        private Label lblQtePlace;
        private Label lblQtePlaceeEntete;
        private TextBox txtLotTeinture;
        private Label lblLotTeinture;
        private TextBox txtCout;
        private Label lblSuccursaleRecue;
        private ComboBox cmboxLocalisation;
        private Label lblCout;
        private Label lblQteAPlacer;
        private Label lblLocalisation;
        private TextBox txtQteRecu;
        private Label lblQteRecue;
        private CustomDataGridView dgvItem;
        private Label lblTotalRecuEntete;
        private Label lblTotalRecu;
        private Label lblQteCommandee;
        private ToolTip toolTip1;
        private RichTextBox lblCommentaireCommande;
        private Label lblDateCommande;
        private Label lblNo;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem ctxImprimerEtiquette;
        private DataGridViewTextBoxColumn ColNumLivraison;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn colonneEmplacement;
        private DataGridViewTextBoxColumn colonneQuantite;
        private DataGridViewTextBoxColumn colonneReserve;
        private DataGridViewTextBoxColumn colonneMinimum;
        private DataGridViewTextBoxColumn QteCommandee;
        private DataGridViewTextBoxColumn disponible;

        #endregion
        private Panel panel1;
        private Label lblPiedCarreBoite;
        private Label lblPiedCarreTotal;
        private Button btnReceptionFinale;
        private GroupBox grpImpression;
        private ComboBox cmbImprimante;
        private Label lblImprimante;
        private ComboBox cmbModele;
        private Label lblModele;
        private RadioButton rdnImpressionManuelle;
        private RadioButton rdnAutomatique;
        private ChoixDate dtpDateReception;
        private Label label1;
        private Label lblNbreBoiteEtUnite;
        private Label label2;
        private Label lblLotTeinture2;
        private Label lblLotTeintureInformation;
        private QButton btnReceptionnerTout;
        private Label lblDateExpiration;
        private ChoixDate dtpDateExpiration;
        private Label lblDeviseCout;
        private Label lblDeviseProvision;
        private DataGridViewTextBoxColumn ColId;
        private DataGridViewTextBoxColumn ligne;
        private DataGridViewTextBoxColumn produit;
        private DataGridViewTextBoxColumn ColDescrip;
        private DataGridViewTextBoxColumn colSuccRes;
        private DataGridViewTextBoxColumn ColLoc;
        private DataGridViewTextBoxColumn commande;
        private DataGridViewTextBoxColumn recu;
        private DataGridViewTextBoxColumn ColARecevoir;
        private DataGridViewTextBoxColumn cout;
        private DataGridViewImageColumn ColSupprimer;
        private Label lblPrixPromo;
        private Label lblPrixPromoEntete;
        private Label lblEpaisseur;
        private Label lblEpaisseurEntete;
        private DevExpress.XtraEditors.MemoEdit txtMotsCles;
        private Label label6;
        private Button btnVideo;
        private PictureBox pcViderMotsCles;
        private QButton btnTallyReception;
        private ToolStripMenuItem ctxDiviserLigne;

        #region [ Chargement ]
        void ChargerTraductions()
        {
            this.Text = Strings.en_CA.Reception.ReceptionMarchandise;
            lblUsagerEntete.Text = Strings.en_CA.Reception.Usager;
            lblVendeurEntete.Text = Strings.en_CA.Reception.Vendeur;
            lblFournEntete.Text = Strings.en_CA.Reception.Fournisseur;
            lblReferenceEntete.Text = Strings.en_CA.Reception.Reference;
            lblLieuCommandeEntete.Text = Strings.en_CA.Reception.LieuCommande;
            lblPreposeEntete.Text = Strings.en_CA.Reception.Prepose;
            lblCommentaireEntete.Text = Strings.en_CA.Reception.Commentaire;
            lblDateEntete.Text = Strings.en_CA.Reception.Date;
            lblBonCommande.Text = Strings.en_CA.Reception.BonCommande;
            lblNoTransfert.Text = Strings.en_CA.Reception.NoTransfert;
            lblQteRecue.Text = Strings.en_CA.Reception.QteRecue;
            lblQteAPlacer.Text = Strings.en_CA.Reception.QtePlacer;
            lblSuccursaleRecue.Text = Strings.en_CA.Reception.SuccursaleRecu;
            lblLocalisation.Text = Strings.en_CA.Reception.Localisation;
            lblTotalRecuEntete.Text = Strings.en_CA.Reception.TotalRecu;
            lblQtePlaceeEntete.Text = Strings.en_CA.Reception.QtePlace;
            lblQteCommandee.Text = Strings.en_CA.Reception.QteComm;
            lblProvisionTransport.Text = Strings.en_CA.Reception.ProvTransport;
            lblCout.Text = Strings.en_CA.Reception.Cout;
            lblLotTeinture.Text = Strings.en_CA.Reception.LotTeinture;
            lblEtiquette.Text = Strings.en_CA.Reception.Etiquette;
            chkboxReceptionFinale.Text = Strings.en_CA.Reception.ReceptionFinale;
            grpInfoProduit.Text = Strings.en_CA.Reception.InfoProduit;
            lblLigneEntete.Text = Strings.en_CA.Reception.Ligne;
            lblCodeEntete.Text = Strings.en_CA.Reception.Code;
            lblNoStockEntete.Text = Strings.en_CA.Reception.NoStock;
            lblDescriptionEntete.Text = Strings.en_CA.Reception.Description;
            lblLongueurEntete.Text = Strings.en_CA.Reception.Longueur;
            lblLargeurEntete.Text = Strings.en_CA.Reception.Largeur;
            lblUniteMesureEntete.Text = Strings.en_CA.Reception.UniteMesure;
            lblPrixVenteEntete.Text = Strings.en_CA.Reception.PrixSugg;
            lblNbreUniteEntete.Text = Strings.en_CA.Reception.NbreUnite;
            lblInventaire.Text = Strings.en_CA.Reception.Inventaire;
            btnReceptionFinale.Text = Strings.en_CA.Reception.AnnulerQte;
            this.produit.HeaderText = Strings.en_CA.Reception.ProduitStock;
            this.ColARecevoir.HeaderText = Strings.en_CA.Reception.ARecevoir;

            // Resource strings cover most labels. These few have only an English text here, so in
            // French they keep their designer text.
            if (Langue.IsAnglais())
            {
                this.label1.Text = "Date of reception";
                this.grpImpression.Text = "Printing labels";
                this.lblModele.Text = "Template";
                this.lblImprimante.Text = "Printer";
                this.ligne.HeaderText = "Ref.";
                this.label2.Text = "Number of boxes and units";
                this.lblLotTeintureInformation.Text = "Dye lot";
                this.lblMarquePriveeEntete.Text = "Expected reception";
                this.btnReceptionnerTout.Text = "Receive everything";
                this.lblDateExpiration.Text = "Expiration date";
                this.lblLivraison.Text = "Preparation Slip";
                this.lblEpaisseurEntete.Text = "Thickness";
                this.lblPrixPromoEntete.Text = "Promo price";
                this.label6.Text = "Search";
                this.txtMotsCles.ToolTip = "Product code / Stock number / Description / UPC";
                this.txtMotsCles.Properties.NullText = "Product code / Stock number / Description / UPC";
                this.ctxDiviserLigne.Text = "Split the ordered item";
            }
        }

        #endregion [ Chargement ]
        #region [ Régions ]

        #region [ Events de base ]
       

        #endregion [ Events de base ]
        #region [ Entrées au clavier/souris ]
        /// <summary>
        /// Sélection de tout le contenu du TextBox.
        /// </summary>
        private void SelectAllEvent(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Typing in a field removes any warning colour given to it during validation.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((TextBox)sender).BackColor = SystemColors.Window;
        }
        #endregion
        #region [ Gestion des couleurs ]

      
        #endregion
        #region [ ToolBar ]

        #endregion [ ToolBar ]
        #region [ Méthodes déléguées ]

        #endregion [ Méthodes déléguées ]
        #endregion [ Régions ]
        #region [ Méthodes logiques ]
        /// <summary>
        /// Vider les champs et commande.
        /// </summary>
        private void ViderChamps()
        {
            txtFraisTransport.ResetText();
            txtEtiquette.ResetText();
            lblUsager.ResetText();
            lblVendeur.ResetText();

            cmbSuccursale.SelectedIndex = -1;
            lblPrepose.ResetText();
            lblReference.ResetText();
            lblNomFournisseur.ResetText();
            lblDescription.ResetText();
            lblDateReceptionPrevue.ResetText();
            lblCommentaireCommande.ResetText();
            lblDateCommande.ResetText();

            lblQteCommande.ResetText();
            lblTotalRecu.ResetText();
            txtQteRecu.ResetText();
            txtCout.ResetText();
            txtLotTeinture.ResetText();

            dgvItem.Rows.Clear();
            dgvInventaire.Rows.Clear();
            cmboxLocalisation.SelectedIndex = -1;
            txtQuantite.ResetText();
            lblQtePlace.ResetText();

            lblLigne.ResetText();
            lblCode.ResetText();
            lblNoStock.ResetText();
            lblUVente.ResetText();
            lblQteParContenant.ResetText();
            lblUAchat.ResetText();
            lblLongueur.ResetText();
            lblLargeur.ResetText();
            lblRefLivraison.ResetText();
            lblPiedCarreBoite.ResetText();
            dgvLivraison.Rows.Clear();
            // Delivery lines are dropped along with their grid, so nothing keeps old locations
            // from the previous order.
            livraisons = null;
            lblPrixVenteSugg.ResetText();
            lblEpaisseur.ResetText();
            lblPrixPromo.ResetText();
            lblNo.ResetText();
            lblLieuDeCommande.ResetText();

            // The date is set to today and then its text is cleared. The field shows empty, while
            // the value underneath stays a valid date.
            dtpDateExpiration.Date = DateTime.Now;
            dtpDateExpiration.txtDate.ResetText();

            txtQteRecu.BackColor = SystemColors.Window;

            chkboxReceptionFinale.Checked = false;
            this.btnReceptionnerTout.Enabled = false;

            // The dye lot labels are set back here, since loading a line can change their text.
            if (Langue.IsAnglais())
                this.lblLotTeinture.Text = "Dye lot";
            else
                this.lblLotTeinture.Text = "Lot de teinture";

            if (Langue.IsAnglais())
                this.lblLotTeintureInformation.Text = "Dye lot";
            else
                this.lblLotTeintureInformation.Text = "Lot de teinture";

            TraitementEnCoursDisabled();
            DisableChoixBoite(); 

            // Clearing the order, the transfer and the details last puts the form back to having
            // no order loaded, so the early return in each fill method applies.
            details_commande = null;
            this.commandeEnCours = null;
            transfertEnCours = null;
        }

        /// <summary>
        /// Vider les champs du détail de commande.
        /// </summary>
        private void ViderDetail()
        {
            // Unlike ViderChamps, this keeps the loaded order, its header and its line grid; only
            // the selected line's entry fields and details are cleared.
            lblQteCommande.ResetText();
            lblTotalRecu.ResetText();
            txtQteRecu.ResetText();
            txtCout.ResetText();
            txtFraisTransport.ResetText();
            txtLotTeinture.ResetText();
            this.txtEtiquette.ResetText();
            chkboxReceptionFinale.Checked = false;
            dgvInventaire.Rows.Clear();
            cmboxLocalisation.SelectedIndex = -1;
            txtQuantite.ResetText();
            lblQtePlace.ResetText();

            lblDescription.ResetText();
            lblDateReceptionPrevue.ResetText();
            lblLigne.ResetText();
            lblCode.ResetText();
            lblNoStock.ResetText();
            lblUVente.ResetText();
            lblQteParContenant.ResetText();
            lblUAchat.ResetText();
            lblLongueur.ResetText();
            lblLargeur.ResetText();
            lblPrixVenteSugg.ResetText();
            lblEpaisseur.ResetText();
            lblPrixPromo.ResetText();
            lblRefLivraison.ResetText();
            lblPiedCarreBoite.ResetText();
            lblNbreBoiteEtUnite.ResetText();
            lblLotTeinture2.ResetText();

            dtpDateExpiration.Date = DateTime.Now;
            dtpDateExpiration.txtDate.ResetText();

            dgvLivraison.Rows.Clear();
            livraisons = null;

            txtQteRecu.BackColor = SystemColors.Window;
            cmbSuccursale.SelectedIndex = -1;

            // The currency labels are hidden again, since the next line may belong to an order in
            // the functional currency.
            lblDeviseCout.Visible = false;
            lblDeviseProvision.Visible = false;

            TraitementEnCoursDisabled();
            // The line selection is dropped so that the next line has to be picked on purpose.
            dgvItem.ClearSelection();
            DisableChoixBoite();
        }

        /// <summary>
        /// Désactivation des controles de commande
        /// </summary>
        private void TraitementEnCoursEnabled(DetailCommande dtlComm)
        {
            btnTallyReception.Enabled = true;
            if (dtlComm != null)
            {
                // The order is reloaded from the database to learn its currency.
                CommandeFournisseur comm = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(dtlComm.idCommande, null, null, true);
                RENSATIX.Entites.Parametre.Comptabilite paramDevFonctionnelle = new RENSATIX.Entites.Parametre.Comptabilite(null, null);

                // If the order's currency differs from the default functional currency, cost and
                // freight are shown in the functional currency (its ISO code in brackets) and
                // cannot be typed in. When the currency matches, or no line is given, both fields
                // stay editable.
                if (comm.IdDevise != paramDevFonctionnelle.IdDeviseDefaut)
                {
                    Comptabilite.Devise deviseFonctionnelle = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(paramDevFonctionnelle.IdDeviseDefaut, null, null);
                    lblDeviseCout.Text = "(" + deviseFonctionnelle.IsoCode + ")";
                    lblDeviseProvision.Text = "(" + deviseFonctionnelle.IsoCode + ")";
                    lblDeviseCout.Visible = true;
                    lblDeviseProvision.Visible = true;

                    txtCout.Enabled = false;
                    txtFraisTransport.Enabled = false;
                }
                else
                {
                    txtCout.Enabled = true;
                    txtFraisTransport.Enabled = true;
                }
            }
            else
            {
                txtCout.Enabled = true;
                txtFraisTransport.Enabled = true;
            }

            txtQteRecu.Enabled = true;            
            txtLotTeinture.Enabled = true;
            dtpDateExpiration.Enabled = true;
            txtEtiquette.Enabled = true;
            cmdValiderItem.Enabled = true;
            cmdViderChampsDetails.Enabled = true;
            cmboxLocalisation.Enabled = true;
            txtQuantite.Enabled = true;
            cmbSuccursale.Enabled = true;
            // While a line is being entered, the order and transfer lookups and the clear button
            // are locked, so the loaded order cannot be swapped in the middle of an entry.
            txtNoCommande.Enabled = false;
            this.btnRechercherCommande.Enabled = false;
            txtNoTransfert.Enabled = false;
            this.btnRechercherTransfert.Enabled = false;
            qitmVider.Enabled = false;
            btnReceptionFinale.Enabled = true;
            chkboxReceptionFinale.Enabled = true;
        }

        /// <summary>
        /// Activation des controles de commande
        /// </summary>
        private void TraitementEnCoursDisabled()
        {
            // This undoes TraitementEnCoursEnabled field by field: entry fields off, lookups on. A
            // control added to one method must be added to the other.
            btnTallyReception.Enabled = false;
            txtQteRecu.Enabled = false;
            txtCout.Enabled = false;
            txtFraisTransport.Enabled = false;            
            txtLotTeinture.Enabled = false;
            dtpDateExpiration.Enabled = false;
            txtEtiquette.Enabled = false;
            // The final-reception box is turned off here but is not unticked; the clear methods
            // untick it themselves.
            chkboxReceptionFinale.Enabled = false;
            cmdValiderItem.Enabled = false;
            cmdViderChampsDetails.Enabled = false;
            cmboxLocalisation.Enabled = false;
            txtQuantite.Enabled = false;
            cmbSuccursale.Enabled = false;
            txtNoCommande.Enabled = true;
            this.btnRechercherCommande.Enabled = true;
            txtNoTransfert.Enabled = true;
            this.btnRechercherTransfert.Enabled = true;
            qitmVider.Enabled = true;
            btnReceptionFinale.Enabled = false;
        }

        void ChargerTblItemCommande()
        {
            if (commandeEnCours == null) return;

            // This grid is built from detail lines fetched directly by order id, not from
            // details_commande. It is filled row by row rather than in virtual mode.
            List<DetailCommande> Lst_item = RENSATIX.Entites.DetailCommande.GetDetailCommandeParCommande(commandeEnCours.Id);
            foreach (DetailCommande itm in Lst_item)
            {
                // Lines without a product (id zero or less) are not shown.
                if (itm.idProduit <= 0) continue;

                // Rows.Add returns the index of the new row, and the cells of that row are then
                // set by column position.
                var a = dgvItem.Rows.Add((1));
                // Column 0 holds the order line id on a line row. On the location rows added
                // further down, the same column holds a reception-location id, so code reading it
                // must know which kind of row it is on.
                dgvItem.Rows[a].Cells[0].Value = itm.idLigneCommande;

                Detail det = null;
                // Only a line tied to a sale detail gets a sale reference in column 1; the rest
                // get an empty string.
                if (itm.SequenceBv > 0)
                {
                    det = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(itm.SequenceBv, null, null, 0, null, null);
                    if (det != null) dgvItem.Rows[a].Cells[1].Value = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(det.IdTransaction, null, null, true);
                }
                else dgvItem.Rows[a].Cells[1].Value = string.Empty;

                var prd = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(itm.idProduit, null, null, true, 0, null, null);
                if (prd != null)
                {
                    var c = Singleton.GetInstance.LstCategories2.Find(cat => cat.IdCategorie == prd.categorie);
                    // For categories with a reservation mode, the product number is shown;
                    // otherwise the stock number of the line is shown.
                    if (c.ModeDeReservation != Categories.ModeReservation.genereStock) dgvItem.Rows[a].Cells[2].Value = prd.numero;
                    else dgvItem.Rows[a].Cells[2].Value = Stock.GetNumeroParId(itm.idStock);

                    if (Langue.IsAnglais()) dgvItem.Rows[a].Cells[3].Value = prd.descriptionAn;
                    else dgvItem.Rows[a].Cells[3].Value = prd.descriptionFr;
                }
                // When a sale detail exists, its description replaces the product description set
                // just above.
                if (det != null) dgvItem.Rows[a].Cells[3].Value = det.Description;
                dgvItem.Rows[a].Cells[6].Value = Methodes.DecimalToString(itm.qteCommande);
                dgvItem.Rows[a].Cells[7].Value = Methodes.DecimalToString(itm.qteRecu);
                if (itm.ReceptionFinale)
                {
                    if (Langue.IsAnglais()) dgvItem.Rows[a].Cells[8].Value = "Final";
                    else dgvItem.Rows[a].Cells[8].Value = "Finale";
                }
                else dgvItem.Rows[a].Cells[8].Value = Methodes.DecimalToString(itm.qteCommande - itm.qteRecu);

                dgvItem.Rows[a].Cells[9].Value = itm.cout.ToString("C");

                //Coloration en fonction de l'état de la récpetion
                foreach (DataGridViewCell cell in dgvItem.Rows[a].Cells)
                {
                    cell.Style.BackColor = Util.GetCouleurTextbox;
                }

                // A line with no reception yet stops here: it keeps the order cost and gets no
                // location rows under it.
                Reception reception = Reception.GetReceptionParIdLigne(itm.idLigneCommande, Reception.TypeReception.commande);
                if (reception == null) { continue; }

                // Once received, the cost shown is the reception cost and no longer the ordered
                // cost.
                dgvItem.Rows[a].Cells[9].Value = reception.Cout.ToString("C");
                List<ReceptionLoc> lstrecptionLoc = ReceptionLoc.GetLstReceptionLocParIdReception(reception.IdReception);
                foreach (ReceptionLoc recLoc in lstrecptionLoc)
                {
                    // One extra row is added under the line for each location the received goods
                    // were placed in. It gives the branch, the location, the quantity and a delete
                    // icon.
                    a = dgvItem.Rows.Add((1));
                    dgvItem.Rows[a].Cells[0].Value = recLoc.IdReceptionLoc;
                    int idSuccursale = Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdSuccursaleParIdLoc(recLoc.IdLocalisation);
                    var s = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(idSuccursale, null, null);
                    dgvItem.Rows[a].Cells[4].Value = s;

                    dgvItem.Rows[a].Cells[5].Value = Localisation.GetLocalisationNomParId(recLoc.IdLocalisation);
                    dgvItem.Rows[a].Cells[7].Value = Methodes.DecimalToString(recLoc.Quantite);
                    dgvItem.Rows[a].Cells[10].Value = Resources.supprimer;
                }
            }
            // Adding rows can leave a row selected; clearing the selection keeps a line from
            // looking picked before the user chooses one.
            dgvItem.ClearSelection();
        }

        #region [ Remplissage BD]

        /// <summary>
        /// Charger les infos de la BD
        /// </summary>
        void RemplirTblCommande()
        {
            if (commandeEnCours == null) return;

            this.Cursor = System.Windows.Forms.Cursors.AppStarting;
            // In virtual mode the grid holds no values of its own. The rows added below only
            // reserve space, and their cell values are supplied from details_commande as each row
            // is drawn.
            this.dgvItem.VirtualMode = true;
            // The keyword box filters the lines sent back for reception; an empty or blank entry
            // becomes an empty string, which is passed on as is.
            var cup = Convert.ToString(this.txtMotsCles.EditValue).Trim();
            details_commande = Singleton.GetInstance.GetDatabase.GetCommande.GetLstDetailCommandePourReception(commandeEnCours.Id, cup);
            if (details_commande.Count > 0)
            {
                dgvItem.Rows.Add(details_commande.Count);

                //Afficher la couleur de réception pour chaque lignes de l'entete
                dgvItem.ClearSelection();
                // Row i of the grid stands for details_commande[i]. The grid has to be empty when
                // this runs, or the rows and the list go out of step and the wrong lines get
                // coloured.
                for (int i = 0; i < dgvItem.RowCount; i++)
                {
                    // Only header lines are coloured; any other line type keeps the grid's default
                    // style.
                    if (details_commande[i].TypeDeLigne == TypeLigne.entete)
                    {
                        //Coloration en fonction de l'état de la récpetion
                        foreach (DataGridViewCell cell in dgvItem.Rows[i].Cells)
                        {
                            // Nothing received gives the plain field colour, and a full or final
                            // reception gives green. A partial reception gives yellow: 4 received
                            // on 10 ordered shows yellow, 10 or more shows green, and 4 with the
                            // final flag set also shows green.
                            if (details_commande[i].qteRecu <= 0) cell.Style.BackColor = Util.GetCouleurTextbox;
                            else if (details_commande[i].qteRecu >= details_commande[i].qteCommande
                                || details_commande[i].ReceptionFinale) cell.Style.BackColor = Color.LightGreen;
                            else cell.Style.BackColor = Color.Yellow;
                        }
                    }
                }

                // When a search is active and it leaves exactly one header line, and that line's
                // UPC equals the search text (ignoring case), the line is opened at once as if
                // double-clicked. A scanned barcode thus goes straight to its line.
                if (!string.IsNullOrWhiteSpace(cup) && details_commande.Count(t => t.TypeDeLigne == TypeLigne.entete) == 1)
                {
                    var c = details_commande.Find(t => t.TypeDeLigne == TypeLigne.entete);
                    if (!string.IsNullOrWhiteSpace(c.CUP) && c.CUP.ToLower() == cup.ToLower())
                    {
                        dgvItem.Rows[details_commande.IndexOf(c)].Selected = true;
                        // Both arguments are null, so the double-click handler must take its row
                        // from the current selection and not from the event arguments.
                        dgvItem_DoubleClick(null, null);
                    }
                }
            }
            // This only runs if nothing above throws; an exception leaves the busy cursor on.
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        #endregion
        #endregion [ Méthodes logiques ]
    }
}
