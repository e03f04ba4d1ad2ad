/*
 * Loads a set of reference tables (statuses, entity types, purchase and measure units, vehicles,
 * conditions, delivery modes, hourly rates, schedule categories, delivery delays) into one grid
 * per tab. It then shows or hides tabs according to the active modules and online-sales settings.
 * The constructor must call InitializeComponent, then ChargerTraductions, then Chargement, and
 * only after that select a starting tab. All tabs share one set of edit fields (French, English,
 * code, colour). SelectionChanged copies the selected grid row into those fields, so they always
 * reflect whichever grid last raised a selection change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Horaire;
using static RENSATIX.Entites.Mesure;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Comptabilite;
using RENSATIX.Flickering;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Windows.Forms.Tools;

namespace RENSATIX
{
    public partial class frmTablesDonnees : QRibbonForm
    {
        private List<TypeEntite> lstDivisions;
        private List<TypeEntite> lstDelaiLivraison;
        /// <summary>
        /// Read by SelectionChanged through the selected row's position, so its order must stay the
        /// same as the row order of dgvCategories.
        /// </summary>
        private List<HoraireCategorie> lstCategoriesHoraire;
        private List<TauxHoraire> lstTauxHoraire;
        private List<CaracteristiqueFiltre> lstcaracteristiquesFiltres;
        private List<TypeEntite> lstBannieres;
        /// <summary>
        /// Holds the tab requested at construction. It is assigned only after Chargement and the
        /// tab switch have run.
        /// </summary>
        private Onglet ongletDefaut;

        private QRibbonCaption qRibbonCaption1;
        private QToolBarHost qToolBarHost1;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        /// <summary>
        /// The French/English text boxes and labels are shared by every tab rather than duplicated
        /// per grid. SelectionChanged overwrites them whenever any grid's selection changes.
        /// </summary>
        private Label lblFrancais;
        private Label lblAnglais;
        private TextBox txtFrancais;
        private TextBox txtAnglais;
        private TabControlAdv tabControlAdv1;
        private TabPageAdv tabAppelService;
        private TabPageAdv tabBatiment;
        private TabPageAdv tabFournisseurService;
        private TabPageAdv tabPiece;
        private TabPageAdv tabFrequencePaiement;
        private TextBox txtCode;
        private Label lblCode;
        private CustomDataGridView dgvAppelService;
        private CustomDataGridView dgvBatiment;
        private CustomDataGridView dgvFourn;
        private CustomDataGridView dgvPieces;
        private CustomDataGridView dgvFrequence;
        private DataGridViewTextBoxColumn ColIdTypeFrequence;
        private DataGridViewTextBoxColumn ColFrancaisFrequence;
        private DataGridViewTextBoxColumn ColAnglaisFrequence;
        private DataGridViewTextBoxColumn ColIdTypeApp;
        private DataGridViewTextBoxColumn ColFrancaisApp;
        private DataGridViewTextBoxColumn ColAnglaisApp;
        private DataGridViewTextBoxColumn ColIdTypeBat;
        private DataGridViewTextBoxColumn ColFrancaisBat;
        private DataGridViewTextBoxColumn ColAnglaisBat;
        private TabPageAdv tabModePaiement;
        private CustomDataGridView dgvModePaiement;
        private QToolItem qbtnEnregistrer;
        private QToolItem qbtnAnnuler;
        private TabPageAdv tabStatut;
        private CustomDataGridView dgvStatut;
        private DataGridViewTextBoxColumn ColIdType;
        private DataGridViewTextBoxColumn ColFrancaisStatut;
        private DataGridViewTextBoxColumn ColAnglaisStatut;
        private DataGridViewTextBoxColumn ColAbr;
        private DataGridViewTextBoxColumn ColCouleur;
        /// <summary>
        /// Shows the selected colour through its BackColor, not its text. SelectionChanged sets it
        /// from the stored HTML colour string, or resets it to SystemColors.Control.
        /// </summary>
        private TextBox txtCouleur;
        private Label lblCouleur;
        /// <summary>
        /// Kept equal to txtCouleur.BackColor whenever a category or colour-bearing row is
        /// selected, so the dialog opens on the current colour.
        /// </summary>
        private ColorDialog colorDialog1;
        private Button btnChoisirCouleur;
        private TabPageAdv tabTypeContenant;
        private CustomDataGridView dgvUniteAchat;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn ColIdTypePiece;
        private DataGridViewTextBoxColumn ColFrancaisPiece;
        private DataGridViewTextBoxColumn ColAnglaisPiece;
        private DataGridViewImageColumn ColSupprimmer;
        private TabPageAdv tabUniteMesure;
        private CustomDataGridView dgvUniteMesure;
        private TabPageAdv tabVehicules;
        private CustomDataGridView dgvVehicules;
        private DataGridViewTextBoxColumn ColIdVehicule;
        private DataGridViewTextBoxColumn ColNom;
        private DataGridViewTextBoxColumn ColSuccursale;
        private Label lblSuccursale;
        private ComboBox cmbSuccursale;
        private TabPageAdv tabConditionsInstallation;
        private CustomDataGridView dgvConditionsInstallation;
        private DataGridViewTextBoxColumn ColIdConditions;
        private DataGridViewTextBoxColumn CloFrancais;
        private DataGridViewTextBoxColumn ColAnglaisConditions;
        private DataGridViewImageColumn ColSupprimer;
        private TabPageAdv tabCommandeFService;
        private CustomDataGridView dgvCommandeFService;
        private DataGridViewTextBoxColumn ColIdConditionsCFS;
        private DataGridViewTextBoxColumn ColConditionCFS;
        private DataGridViewImageColumn ColSupprimerCFS;
        private TabPageAdv tabModeLivraison;
        private CustomDataGridView dgvModeLivraison;
        private QButton btnModeLivParDefault;
        private CheckBox chkEstLivraison;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colFrancais;
        private DataGridViewTextBoxColumn colAnglais;
        private DataGridViewTextBoxColumn colType;
        /// <summary>
        /// Shows Properties.Resources.supprimer for active delivery modes and tick_shield for
        /// inactive ones, as set while loading the grid.
        /// </summary>
        private DataGridViewImageColumn ColSupprimerModePaiement;
        private ComboBox cmbTypeModePaiement;
        private TabPageAdv tabDivisions;
        private CustomDataGridView dgvDivisions;
        private DataGridViewTextBoxColumn ColFrancaisDivision;
        private DataGridViewTextBoxColumn ColAnglaisDivision;
        private TabPageAdv tabCategoriesHoraire;
        private CustomDataGridView dgvCategories;
        private DataGridViewTextBoxColumn ColCategorieFr;
        private DataGridViewTextBoxColumn ColCategorieAn;
        private DataGridViewTextBoxColumn ColCategorieCouleur;
        private DataGridViewImageColumn ColCategorieDelete;
        private TabPageAdv tabTauxHoraire;
        private TextBox txtTauxHoraire;
        private Label label2;
        private TextBox txtDescriptionTauxHoraire;
        private Label label1;
        private CustomDataGridView dgvTauxHoraire;
        private Label label16;
        private Label label3;
        private DataGridViewTextBoxColumn ColDescriptionTauxHoraire;
        private DataGridViewTextBoxColumn ColTauxHoraire;
        private DataGridViewImageColumn ColUpdateTauxHoraire;
        private DataGridViewImageColumn ColSupprimerTauxHoraire;
        private TabPageAdv tabDelaiDeLivraison;
        private CustomDataGridView dgvDelaiLivraison;
        private DataGridViewTextBoxColumn ColFrancaisDelaiLivraison;
        private DataGridViewTextBoxColumn ColAnglaisDelaiLivraison;
        private TabPageAdv tabCaracteristique;
        private CustomDataGridView dgvCaracteristiques;
        private CheckBox chkFiltreShopify;
        private DataGridViewTextBoxColumn ColCaracteristique;
        private DataGridViewTextBoxColumn ColCaracteristiqueAn;
        /// <summary>
        /// Hidden by Chargement when the online filter setting is off. Otherwise it gets a Shopify
        /// filter tooltip.
        /// </summary>
        private DataGridViewCheckBoxColumn ColFiltre;
        private DataGridViewImageColumn ColSupprimerFiltre;
        private CheckBox chkUniteDeMasse;
        private TabPageAdv tabBanniere;
        private CustomDataGridView dgvBannieres;
        private DataGridViewTextBoxColumn ColBanniereFr;
        private DataGridViewTextBoxColumn ColBanniereEn;
        private CustomPanel pnlMesure;
        private ComboBox cmbTypeMesure;
        private Label lblMesure;
        private DataGridViewTextBoxColumn ColIdModeLiv;
        private DataGridViewTextBoxColumn ColFrancaisModeLiv;
        private DataGridViewTextBoxColumn ColAnglaisModeLiv;
        private DataGridViewCheckBoxColumn ColDefaut;
        private DataGridViewCheckBoxColumn ColEstLivraison;
        private DataGridViewTextBoxColumn ColCouleurModeLiv;
        private DataGridViewImageColumn ColSupprimerModeLivraison;
        private DataGridViewTextBoxColumn ColIdUMesure;
        private DataGridViewTextBoxColumn ColCode;
        private DataGridViewTextBoxColumn ColDescriptionFr;
        private DataGridViewTextBoxColumn ColDescriptionAn;
        private DataGridViewTextBoxColumn ColTypeMesure;
        private DataGridViewTextBoxColumn ColIdTypeFourn;
        private DataGridViewTextBoxColumn ColFrancaisFourn;
        private DataGridViewTextBoxColumn ColAnglaisFourn;
        private DataGridViewTextBoxColumn ColCodeFourn;
        private DataGridViewImageColumn ColDeleteTypeFourn;
        private Label label4;
        private Label label5;
        private IContainer components = null;

        /// <summary>
        /// The default Onglet.na leaves the designer's selected tab in place. The two grid sizes
        /// are set right after InitializeComponent, so they replace whatever size the designer
        /// assigned. The banner flag is stored before Chargement runs, so it is already set while
        /// the grids are filled.
        /// </summary>
        public frmTablesDonnees(Onglet ouvrirSurOnglet = Onglet.na, bool pourMAJReferencementBanniere = false)
        {
            InitializeComponent();
            dgvConditionsInstallation.Size = new Size(693, 567);
            dgvCommandeFService.Size = new Size(695, 567);
            this.pourReferencementBanniere = pourMAJReferencementBanniere;
            ChargerTraductions();
            Chargement();
            // Only these four values change the selected tab. Any other Onglet value keeps the
            // default tab.
            switch (ouvrirSurOnglet)
            {
                case Onglet.tauxHoraire: tabControlAdv1.SelectedTab = tabTauxHoraire; break;
                case Onglet.uniteMesure: tabControlAdv1.SelectedTab = tabUniteMesure; break;
                case Onglet.typeFournisseurService: tabControlAdv1.SelectedTab = tabFournisseurService; break;
                case Onglet.vehicule: tabControlAdv1.SelectedTab = tabVehicules; break;
            }
            this.ongletDefaut = ouvrirSurOnglet;
        }
        private bool pourReferencementBanniere;
        private void ChargerTraductions()
        {
            // Captions are read from the Strings.en_CA resource class whatever the current
            // language is.
            this.Text = Strings.en_CA.ParametreTableDonnees.TableDonnees;
            lblFrancais.Text = Strings.en_CA.ParametreTableDonnees.Francais;
            lblAnglais.Text = Strings.en_CA.ParametreTableDonnees.Anglais;
            lblCode.Text = Strings.en_CA.ParametreTableDonnees.Code;
            lblCouleur.Text = Strings.en_CA.ParametreTableDonnees.Couleur;
            lblSuccursale.Text = Strings.en_CA.ParametreTableDonnees.Succursale;
            tabVehicules.Text = Strings.en_CA.ParametreTableDonnees.Vehicules;
            // PadLeft(40) adds leading spaces until the caption is 40 characters long. An
            // 8-character caption gains 32 spaces, and a caption of 40 characters or more is left
            // unchanged.
            tabVehicules.Text = tabVehicules.Text.PadLeft(40);
            // Only the English UI overwrites these two explanatory labels and the status tab
            // caption. In French they keep the text set in the designer.
            if (Langue.IsAnglais())
            {
                label4.Text = "The installation conditions are used in the measurement slip. A measurement slip can be generated from a customer transaction.";
                label5.Text = "The terms and conditions are used in the installer work order. An installer word order can be generated from a customer transaction.";
                tabStatut.Text = "System status";
            }
        }
        private void Chargement()
        {
            traduireOnglets();
            // The tooltip on the update image column follows the UI language.
            if (Langue.IsAnglais()) ColUpdateTauxHoraire.ToolTipText = "Update the hourly rate for all your employees";
            else ColUpdateTauxHoraire.ToolTipText = "Mettre à jour le taux horaire pour tous vos employés";

            #region Statuts
            // Each row stores the entity Id in the first column, which SelectionChanged reads
            // back. The colour column shows the stored HTML colour as its background.
            // SelectionBackColor is set to the same value so that selecting the row does not hide
            // the colour behind the selection highlight.
            foreach (TypeEntite type in Singleton.GetInstance.GetDatabase.GetTypeEntite.GetlstEntiteInstallation())
            {
                int index = dgvStatut.Rows.Add();
                dgvStatut.Rows[index].Cells["ColIdType"].Value = type.Id;
                dgvStatut.Rows[index].Cells["ColFrancaisStatut"].Value = type.DescriptionFr;
                dgvStatut.Rows[index].Cells["ColAnglaisStatut"].Value = type.DescriptionAn;
                dgvStatut.Rows[index].Cells["ColAbr"].Value = type.Code;
                dgvStatut.Rows[index].Cells["ColCouleur"].Style.BackColor = ColorTranslator.FromHtml(type.Couleur);
                dgvStatut.Rows[index].Cells["ColCouleur"].Style.SelectionBackColor = dgvStatut.Rows[index].Cells["ColCouleur"].Style.BackColor;
            }
            #endregion

            #region Types Appel de Service
            // Each entity-type grid puts the Id in its first cell. SelectionChanged converts that
            // cell to an int and reloads the entity by that Id.
            foreach (TypeEntite type in Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.AppelService))
            {
                int index = dgvAppelService.Rows.Add();
                dgvAppelService.Rows[index].Cells["ColIdTypeApp"].Value = type.Id;
                dgvAppelService.Rows[index].Cells["ColFrancaisApp"].Value = type.DescriptionFr;
                dgvAppelService.Rows[index].Cells["ColAnglaisApp"].Value = type.DescriptionAn;
            }
            #endregion

            #region Types Batiment
            foreach (TypeEntite type in Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.Batiment))
            {
                int index = dgvBatiment.Rows.Add();
                dgvBatiment.Rows[index].Cells["ColIdTypeBat"].Value = type.Id;
                dgvBatiment.Rows[index].Cells["ColFrancaisBat"].Value = type.DescriptionFr;
                dgvBatiment.Rows[index].Cells["ColAnglaisBat"].Value = type.DescriptionAn;
            }
            #endregion

            #region Type Fournisseur
            // The supplier-service grid is the only type grid that also shows the Code. Its
            // selection also drives chkEstLivraison in SelectionChanged.
            foreach (TypeEntite type in Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.FournisseurService))
            {
                int index = dgvFourn.Rows.Add();
                dgvFourn.Rows[index].Cells["ColIdTypeFourn"].Value = type.Id;
                dgvFourn.Rows[index].Cells["ColFrancaisFourn"].Value = type.DescriptionFr;
                dgvFourn.Rows[index].Cells["ColAnglaisFourn"].Value = type.DescriptionAn;
                dgvFourn.Rows[index].Cells["ColCodeFourn"].Value = type.Code;
            }
            #endregion

            #region Type Pièce
            foreach (TypeEntite type in Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.Piece))
            {
                int index = dgvPieces.Rows.Add();
                dgvPieces.Rows[index].Cells["ColIdTypePiece"].Value = type.Id;
                dgvPieces.Rows[index].Cells["ColFrancaisPiece"].Value = type.DescriptionFr;
                dgvPieces.Rows[index].Cells["ColAnglaisPiece"].Value = type.DescriptionAn;
            }
            #endregion

            #region Fréquence de Paiement
            foreach (TypeEntite type in Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.FrequenceEF))
            {
                int index = dgvFrequence.Rows.Add();
                dgvFrequence.Rows[index].Cells["ColIdTypeFrequence"].Value = type.Id;
                dgvFrequence.Rows[index].Cells["ColFrancaisFrequence"].Value = type.DescriptionFr;
                dgvFrequence.Rows[index].Cells["ColAnglaisFrequence"].Value = type.DescriptionAn;
            }
            #endregion

            #region Unité d'achat
            // Purchase units are sorted by French description before display, for example "Boîte"
            // before "Caisse". The grid uses the designer's generic column names.
            foreach (UAchat uAchat in UAchat.GetListe().OrderBy(u => u.descriptionFr).ToList())
            {
                int index = dgvUniteAchat.Rows.Add();
                dgvUniteAchat.Rows[index].Cells["dataGridViewTextBoxColumn1"].Value = uAchat.id;
                dgvUniteAchat.Rows[index].Cells["dataGridViewTextBoxColumn2"].Value = uAchat.descriptionFr;
                dgvUniteAchat.Rows[index].Cells["dataGridViewTextBoxColumn3"].Value = uAchat.descriptionAn;
            }


            #endregion

            #region Unité de mesure
            // Units are sorted by Code. For a mass unit the suffix is appended to the cell value,
            // so "Kilogramme" becomes "Kilogramme (UNITÉ DE MASSE)" and its English cell gets "
            // (UNIT OF MASS)". A unit whose TypeMesure is na gets an empty type cell instead of a
            // translated name.
            foreach (Mesure uMesure in Singleton.GetInstance.GetDatabase.GetUniteVente.GetLstUniteVente().OrderBy(x => x.Code).ToList())
            {
                int index = dgvUniteMesure.Rows.Add();
                dgvUniteMesure.Rows[index].Cells["ColIdUMesure"].Value = uMesure.Id;
                dgvUniteMesure.Rows[index].Cells["ColCode"].Value = uMesure.Code;
                dgvUniteMesure.Rows[index].Cells["ColDescriptionFr"].Value = uMesure.Description;
                if (uMesure.UniteDeMasse) dgvUniteMesure.Rows[index].Cells["ColDescriptionFr"].Value += " (UNITÉ DE MASSE)";
                dgvUniteMesure.Rows[index].Cells["ColDescriptionAn"].Value = uMesure.DescriptionAn;
                if (uMesure.UniteDeMasse) dgvUniteMesure.Rows[index].Cells["ColDescriptionAn"].Value += " (UNIT OF MASS)";
                if (uMesure.TypeMesure != TypeUniteMesure.na)
                {
                    dgvUniteMesure.Rows[index].Cells["ColTypeMesure"].Value = TypeMesureToString(uMesure.TypeMesure, Langue.IsAnglais());
                }
                else dgvUniteMesure.Rows[index].Cells["ColTypeMesure"].Value = string.Empty;
            }
            #endregion

            #region Vehicules
            // The branch name is found by matching the vehicle's IdSuccursale against each
            // branch's numero. When no branch matches, the branch cell stays empty instead of
            // raising an error.
            foreach (Vehicule veh in Vehicule.GetLstVehicules())
            {
                int index = dgvVehicules.Rows.Add();
                dgvVehicules.Rows[index].Cells["ColIdVehicule"].Value = veh.IdVehicule;
                dgvVehicules.Rows[index].Cells["ColNom"].Value = veh.Nom;
                Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == veh.IdSuccursale);
                if (succ != null) dgvVehicules.Rows[index].Cells["ColSuccursale"].Value = succ.nom;
            }
            #endregion

            #region Conditions Installation
            // The installation conditions and the supplier-service order conditions come from two
            // different Conditions classes in separate namespaces. That is why the types are fully
            // qualified here.
            foreach (Entites.MesuresSurface.Conditions conditionsInstalation in Entites.MesuresSurface.Conditions.GetLstConditions())
            {
                int index = dgvConditionsInstallation.Rows.Add();
                dgvConditionsInstallation.Rows[index].Cells["ColIdConditions"].Value = conditionsInstalation.IdConditions;
                dgvConditionsInstallation.Rows[index].Cells["CloFrancais"].Value = conditionsInstalation.Nom;
                dgvConditionsInstallation.Rows[index].Cells["ColAnglaisConditions"].Value = conditionsInstalation.NomAnglais;
            }
            #endregion

            #region Conditions Commande FService
            foreach (Entites.CommandePoseur.Conditions conditionsCFS in Entites.CommandePoseur.Conditions.GetLstConditions())
            {
                int index = dgvCommandeFService.Rows.Add();
                dgvCommandeFService.Rows[index].Cells["ColIdConditionsCFS"].Value = conditionsCFS.IdConditions;
                dgvCommandeFService.Rows[index].Cells["ColConditionCFS"].Value = conditionsCFS.Description;
            }
            #endregion

            #region Modes de livraison
            // Delivery modes keep their default and is-delivery flags as checkbox values. The
            // colour is shown only as the cell background, with no text.
            foreach (ModeLivraison modeLiv in ModeLivraison.GetLstModeLivraison())
            {
                int index = dgvModeLivraison.Rows.Add();
                dgvModeLivraison.Rows[index].Cells["ColIdModeLiv"].Value = modeLiv.IdModeLivraison;
                dgvModeLivraison.Rows[index].Cells["ColFrancaisModeLiv"].Value = modeLiv.Francais;
                dgvModeLivraison.Rows[index].Cells["ColAnglaisModeLiv"].Value = modeLiv.Anglais;
                dgvModeLivraison.Rows[index].Cells["ColDefaut"].Value = modeLiv.Defaut;
                dgvModeLivraison.Rows[index].Cells["ColEstLivraison"].Value = modeLiv.EstLivraison;
                dgvModeLivraison.Rows[index].Cells["ColCouleurModeLiv"].Style.BackColor = ColorTranslator.FromHtml(modeLiv.Couleur);
                if (modeLiv.Actif) dgvModeLivraison.Rows[index].Cells["ColSupprimerModeLivraison"].Value = Properties.Resources.supprimer;
                else dgvModeLivraison.Rows[index].Cells["ColSupprimerModeLivraison"].Value = Properties.Resources.tick_shield;
            }
            #endregion

            #region TauxHoraire

            // The hourly-rate, category and delivery-delay grids are filled by separate helper
            // methods rather than inline like the grids above.
            RemplirTblTauxHoraire(true);

            #endregion

            #region Categories
            RemplirCategories();
            #endregion

            #region Delais Livraison
            RemplirTblDelaiLivraison();
            #endregion


            // With the distributor module active, the banner tab is made visible and its grid is
            // filled, and four service/installation tabs are hidden. The statement further down
            // that hides tabBanniere runs after this block, so the tab's final visibility is
            // decided there.
            if (Singleton.GetInstance.GetModuleDistributeurActif)
            {
                tabBanniere.TabVisible = true;
                tabCommandeFService.TabVisible = false;
                tabPiece.TabVisible = false;
                tabConditionsInstallation.TabVisible = false;
                tabFournisseurService.TabVisible = false;
                RemplirTblBannieres();
            }
            #region Succursale

            // Index 0 is always the "None"/"Aucune" entry. The branch at position i in
            // LstSuccursales therefore appears at combo index i + 1, for example the first branch
            // at index 1.
            if (Langue.IsAnglais()) cmbSuccursale.Items.Add("None");
            else cmbSuccursale.Items.Add("Aucune");
            foreach (Succursale succ in Singleton.GetInstance.LstSuccursales) cmbSuccursale.Items.Add(succ.nom);
            cmbSuccursale.SelectedIndex = 0;
            #endregion

            EvenementControle eventCOntrole = new EvenementControle(this);

            eventCOntrole.ActiverEntree(new Control[] { txtAnglais, txtCode, txtFrancais, cmbSuccursale, txtDescriptionTauxHoraire, txtTauxHoraire, cmbTypeMesure});
            // The two hourly-rate text boxes get an extra TextChanged handler on top of the entry
            // handling registered just above.
            txtDescriptionTauxHoraire.TextChanged += TextChangedEvent;
            txtTauxHoraire.TextChanged += TextChangedEvent;

            Parametre p = new Parametre();
            // When online sales are na, the delivery-delay tab is hidden and no online settings
            // are read. The characteristics tab appears only when characteristics are active and
            // online sales are handled by the merchant.
            if (p.EnLigne == Parametre.VentesEnLigne.na) tabDelaiDeLivraison.TabVisible = false;
            else
            {
                ParametreEnLigne paramEngLigne = new ParametreEnLigne();
                if (paramEngLigne.CaracteristiqueActif && p.EnLigne == VentesEnLigne.parLeMarchand)
                {
                    tabCaracteristique.TabVisible = true;
                    RemplirTblCaracteristiqueFiltre();
                }
                if (!paramEngLigne.FiltreActif) ColFiltre.Visible = false;
                else ColFiltre.ToolTipText = Langue.IsAnglais() ? "Used as a Shopify filter" : "Utilisé comme filtre Shopify";
            }

            #region cmbTypeMesure
            // The ID column is typed short and the first row (-1, empty description) serves as the
            // "no measure type" choice. Each enum value is cast to int when added, and the
            // DataTable converts it to the column's type.
            DataTable dtType = new DataTable();
            dtType.Columns.Add("ID", typeof(short));
            dtType.Columns.Add("Description");
            dtType.Rows.Add(-1,"");
            foreach (TypeUniteMesure type in Enum.GetValues(typeof(TypeUniteMesure)))
            {
                // Without the manufacturing module, the two coverage foot types and pmp are
                // skipped and never offered in the combo.
                if (!Singleton.GetInstance.GetModuleFabricationActif && (type == TypeUniteMesure.piedlineairecouvrance || type == TypeUniteMesure.piedcarrecouvrance || type == TypeUniteMesure.pmp))
                    continue;

                dtType.Rows.Add((int)type, TypeMesureToString(type, Langue.IsAnglais()));
            }

            // DisplayMember and ValueMember are set before DataSource, so the combo binds to the
            // Description and ID columns as soon as the table is attached.
            cmbTypeMesure.DisplayMember = "Description";
            cmbTypeMesure.ValueMember = "ID";
            cmbTypeMesure.DataSource = dtType;
            #endregion
            
            // Runs after the distributor block above, so the banner tab ends hidden even when that
            // block made it visible and filled its grid.
            tabBanniere.TabVisible = false;
            //Cacher les tab si Rensatix Lite
            if (Singleton.GetInstance.GetClientLitePOS)
            {
                tabAppelService.TabVisible = false;
                tabPiece.TabVisible = false;
                tabFrequencePaiement.TabVisible = false;
                tabModePaiement.TabVisible = false;
                tabStatut.TabVisible = false;
                tabVehicules.TabVisible = false;
                tabConditionsInstallation.TabVisible = false;
                tabCommandeFService.TabVisible = false;
                tabCategoriesHoraire.TabVisible = false;
            }
        }
        /// <summary>
        /// Shared selection handler for the grids. The category grid is mapped by row position into
        /// lstCategoriesHoraire. Every other grid is mapped by the Id in its first cell, looked up
        /// as a TypeEntite. Both paths write into the same shared edit fields.
        /// </summary>
        private void SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            if (dgv == dgvCategories)
            {
                if (dgv.SelectedRows.Count > 0)
                {
                    // Uses the row index directly as the list index. If the grid were sorted or
                    // filtered, it would pick a category that does not match the row shown.
                    HoraireCategorie cat = lstCategoriesHoraire[dgv.SelectedRows[0].Index];
                    txtFrancais.Text = cat.DescriptionFr;
                    txtAnglais.Text = cat.DescriptionAn;
                    txtCouleur.BackColor = ColorTranslator.FromHtml(cat.Couleur);
                    colorDialog1.Color = txtCouleur.BackColor;
                }
                else
                {
                    txtFrancais.ResetText();
                    txtAnglais.ResetText();
                    txtCouleur.BackColor = SystemColors.Control;
                    colorDialog1.Color = txtCouleur.BackColor;
                }
            }
            else
            {
                // For the other grids, an empty selection returns immediately, so the fields keep
                // the values of the last selected row.
                if (dgv.SelectedRows.Count <= 0) return;

                // The first cell holds the entity Id. Convert.ToInt32 turns a null value into 0,
                // which is then passed to GetEntiteParId.
                int Index = Convert.ToInt32(dgv.SelectedRows[0].Cells[0].Value);
                TypeEntite type = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetEntiteParId(Index);
                txtFrancais.Text = type.DescriptionFr;
                txtAnglais.Text = type.DescriptionAn;
                txtCode.Text = type.Code;
                // The colour is loaded into txtCouleur and the dialog only while the tab at index
                // 6 is selected. On any other tab, txtCouleur's BackColor is reset to Control and
                // colorDialog1 keeps its previous colour.
                if (tabControlAdv1.SelectedIndex == 6)
                {
                    txtCouleur.BackColor = ColorTranslator.FromHtml(type.Couleur);
                    colorDialog1.Color = txtCouleur.BackColor;
                }
                else txtCouleur.BackColor = SystemColors.Control;

                // chkEstLivraison is updated only for supplier-service types. For any other type
                // the checkbox keeps its previous state.
                if (type.Type == TypesEntite.FournisseurService) chkEstLivraison.Checked = type.EstLivraison;
            }
        }
    }
}
