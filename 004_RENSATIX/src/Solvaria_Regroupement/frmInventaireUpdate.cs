/*
 * Sets up the window for preparing a product update that is sent to merchants. The constructor
 * builds the controls and saves the product grid's starting layout. It then works out two folders
 * under the user's local application data, translates the captions and loads the lookups and the
 * supplier-catalogue menus. After that it locks and clears the fields, and only then resets the
 * "modified" state. Chargement fills the type, category and weight-unit lookups from small
 * two-column DataTables, each with a blank or "all" row first. It also wires the text boxes so
 * that typing into the description or date fields marks the form as modified and enables Save. A
 * second constructor only builds the controls and the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Docking;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components.Theme;
using static RENSATIX.Comptabilite.Fournisseur;
using RENSATIX.Entites;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using Google.Cloud.Storage.V1;
using System.Globalization;
using Dapper;
using System.IO;
using System.Threading;
using Svg;
using static RENSATIX.Solvaria_Regroupement.InventaireUpdate;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using RENSATIX.Comptabilite;
using DevExpress.Data;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmInventaireUpdate : QRibbonForm
    {
        /// <summary>
        /// Unsaved-changes flag: TextChangedEvent sets it, and both the constructor and Chargement
        /// clear it so that loading data does not count as an edit.
        /// </summary>
        private bool isModify;

        /// <summary>
        /// Client id passed to the constructor; it defaults to 0 and is stored last, after all
        /// loading is done.
        /// </summary>
        private int idclient;
        private InventaireUpdate inventaireEnCours;
        private List<RENSATIX.Entites.Produit> lstProduits;
        private List<RENSATIX.Entites.Produit> lstProduitsTotal;
        private InventaireUpdateState configEnCours;
        private List<InventaireUpdateState> lstConfigs;
        private List<ProduitUpdate> lstProduitUpdate;
        /// <summary>
        /// Comparer from the invariant culture, so string comparisons made through it do not depend
        /// on the user's regional settings.
        /// </summary>
        CompareInfo info = CultureInfo.InvariantCulture.CompareInfo;
        private bool lockEvents;
        /// <summary>
        /// Snapshot of dgvProduits' layout as set by the designer, taken in the constructor before
        /// any user configuration applies. The lightweight constructor leaves it null.
        /// </summary>
        private System.IO.Stream gridState;

        /// <summary>
        /// Both folders start from LocalApplicationData and get different subfolders with a
        /// trailing backslash, so file names can be appended directly.
        /// </summary>
        string pathAcomba;
        string pathRensatix;

        /// <summary>
        /// Filled through ChargerDictionnaire, which both constructors reach.
        /// </summary>
        private Dictionary<int, string> dictionnaire;

        System.Threading.Timer timer = null;

        /// <summary>
        /// Container that Chargement also passes to each catalogue menu item it creates at run
        /// time, so those items belong to the same container as the designer's components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qrAppelService;
        private Qios.DevSuite.Components.QToolBar qtbASQuitter;
        private Qios.DevSuite.Components.QToolItem qitmFermer;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.QToolItem qitmGenererDetaillant;
        private System.Windows.Forms.ComboBox cmbTypeUpdate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNumero;
        private System.Windows.Forms.PictureBox btnRechercherUpdateInventaire;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblDateDebut;
        private ControlesRensatix.ChoixDate chxDateDebut;
        private System.Windows.Forms.Label label5;
        private ControlesRensatix.ChoixDate chxDateFinPromotion;
        private System.Windows.Forms.Label label6;
        private ControlesRensatix.ChoixDate chxDateFinCoutantPromotion;
        private RENSATIX.Flickering.CustomPanel pnlPromotion;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RichTextBox txtDescription;
        private RENSATIX.Flickering.CustomPanel pnlFerme;
        private System.Windows.Forms.Button btnExpandPanel;
        private RENSATIX.Flickering.CustomPanel pnlDonnees;
        private RENSATIX.Flickering.CustomPanel customPanel3;
        private System.Windows.Forms.Label lblNomDuPanneau;
        private System.Windows.Forms.Button btnCollapsePanel;
        private System.Windows.Forms.Label lblNumero;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView dgvProduits;
        private DevExpress.XtraGrid.Columns.GridColumn ColCode;
        private DevExpress.XtraGrid.Columns.GridColumn ColDescriptionFr;
        private DevExpress.XtraGrid.Columns.GridColumn ColCategorie;
        private DevExpress.XtraGrid.Columns.GridColumn ColUM;
        private DevExpress.XtraGrid.Columns.GridColumn ColPrixVente;
        private DevExpress.XtraGrid.Columns.GridColumn ColPrixPromo;
        private DevExpress.XtraGrid.Columns.GridColumn ColCout;
        private DevExpress.XtraGrid.Columns.GridColumn ColActif;
        private System.Windows.Forms.BindingSource produitBindingSource;
        private System.Windows.Forms.Label Filtres;
        private RENSATIX.Flickering.CustomPanel pnlDescriptionFiltres;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbCategorie;
        private System.Windows.Forms.Label lblFournisseur;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblCategorie;
        private System.Windows.Forms.TextBox txtFournisseur;
        private System.Windows.Forms.Label lblCUP;
        private System.Windows.Forms.TextBox txtCUP;
        private DevExpress.XtraGrid.Columns.GridColumn ColFournisseur;
        private System.Windows.Forms.TextBox txtMotsCles;
        private System.Windows.Forms.Label lblMotsCles;
        private DevExpress.XtraGrid.Columns.GridColumn ColCoutOriginal;
        private System.Windows.Forms.CheckBox chkAfficherModifier;
        private RENSATIX.Flickering.CustomPanel customPanel1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkActif;
        private DevExpress.XtraGrid.Columns.GridColumn ColRetire;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkRetire;
        private DevExpress.XtraGrid.Columns.GridColumn ColDiscontinue;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkDiscontinue;
        /// <summary>
        /// Public so that code outside the form can drive the progress display; the constructor
        /// hides it until there is work to show.
        /// </summary>
        public System.Windows.Forms.ProgressBar pbQuantite;
        public System.Windows.Forms.Label lblQuantite;
        private DevExpress.XtraGrid.Columns.GridColumn ColNouveau;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkNouveau;
        private DevExpress.XtraGrid.Columns.GridColumn ColSelectionPartiel;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSelectionPartiel;
        private DevExpress.XtraGrid.Columns.GridColumn ColModifieFiche;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkModifieFiche;
        private DevExpress.XtraGrid.Columns.GridColumn ColDetails;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnChangements;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnChangementsDisable;
        private System.Windows.Forms.CheckBox chkAfficherModifierInv;
        private DevExpress.XtraGrid.Columns.GridColumn ColLongueur;
        private DevExpress.XtraGrid.Columns.GridColumn ColLargeur;
        private DevExpress.XtraGrid.Columns.GridColumn ColCouleur;
        private DevExpress.XtraGrid.Columns.GridColumn ColStyle;
        private DevExpress.XtraGrid.Columns.GridColumn ColNbrUnite;
        private DevExpress.XtraGrid.Columns.GridColumn ColPcTotal;
        private DevExpress.XtraGrid.Columns.GridColumn ColCodeSolvaria;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private DevExpress.XtraGrid.Columns.GridColumn ColUniteAchat;
        private DevExpress.XtraGrid.Columns.GridColumn ColDescriptionAn;
        private DevExpress.XtraGrid.Columns.GridColumn ColMarquePriveeFr;
        private DevExpress.XtraGrid.Columns.GridColumn ColMarquePriveeAn;
        private DevExpress.XtraGrid.Columns.GridColumn ColDescriptionAcombaFr;
        private DevExpress.XtraGrid.Columns.GridColumn ColDescriptionAcombaAn;
        private DevExpress.XtraGrid.Columns.GridColumn ColCollection;
        private DevExpress.XtraEditors.SimpleButton btnSelectionneTous;
        private System.Windows.Forms.CheckBox chkAfficherPromotion;
        private RENSATIX.Flickering.CustomPanel pnlTecsar;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.SimpleButton btnTestTecsar;
        private System.Windows.Forms.Label lblStatutTecsar;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Button btnAfficherParametres;
        private System.Windows.Forms.Button btnGridState;
        private RENSATIX.Flickering.CustomPanel pnlDashboardsEnregistres;
        private RENSATIX.CustomCtrl.CustomDataGridView dgvConfiguration;
        private System.Windows.Forms.Label label13;
        private Qios.DevSuite.Components.QButton btnEnregistrerConfiguration;
        private System.Windows.Forms.TextBox txtNomConfiguration;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNom;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColDefault;
        private System.Windows.Forms.DataGridViewImageColumn ColSupprimer;
        private DevExpress.XtraEditors.SimpleButton btnRetireTout;
        private DevExpress.XtraGrid.Columns.GridColumn ColNouveauCodeProduit;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private DevExpress.XtraEditors.SimpleButton btnMarchandSelectionnes;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblProduitsSelectionnes;
        private DevExpress.XtraGrid.Columns.GridColumn ColControleQteVendue;
        private DevExpress.XtraGrid.Columns.GridColumn ColCUP;
        private DevExpress.XtraGrid.Columns.GridColumn ColBoiteParPalette;
        private DevExpress.XtraGrid.Columns.GridColumn ColVenduEnLigne;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkVenduEnLigne;
        private System.Windows.Forms.CheckBox chkAfficherProduitEnLigne;
        private DevExpress.XtraGrid.Columns.GridColumn colRetarderSynchro;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkRetarderSynchroEnLigne;
        private DevExpress.XtraGrid.Columns.GridColumn colDateEnVigueurEnLigne;
        /// <summary>
        /// Date editor for the online effective-date column.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit dtpDateEntreeEnVigueur;
        private DevExpress.XtraGrid.Columns.GridColumn ColHorsProgramme;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkHorsProgramme;
        private Qios.DevSuite.Components.QToolItem qitmExporter;
        private DevExpress.XtraGrid.Columns.GridColumn ColConceptF;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkConceptF;
        private Qios.DevSuite.Components.QToolItem qitmMAJCatalogueFournisseur;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkNonTaxable;
        /// <summary>
        /// Lookup editor for the weight unit; Chargement binds it to a table built from
        /// Produit.MesurePoid with a blank first row.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit cmbUmPoids;
        private DevExpress.XtraGrid.Columns.GridColumn ColEpaisseur;
        private DevExpress.XtraGrid.Columns.GridColumn ColMultipleDe;
        private DevExpress.XtraGrid.Columns.GridColumn ColPoids;
        private DevExpress.XtraGrid.Columns.GridColumn ColUmPoids;
        private DevExpress.XtraGrid.Columns.GridColumn ColNonTaxable;
        private DevExpress.XtraGrid.Columns.GridColumn ColPDSF;

        /// <summary>
        /// idclient is optional and defaults to 0. The order matters: controls first, then the
        /// layout snapshot, then translation, loading, locking and clearing, and finally the reset
        /// of the save state.
        /// </summary>
        public frmInventaireUpdate(int idclient = 0)
        {
            InitializeComponent();

            gridState = new MemoryStream();
            // Saving here records the designer's default layout, before any saved configuration is
            // applied to the grid.
            dgvProduits.SaveLayoutToStream(gridState);
            // SaveLayoutToStream leaves the position at the end; rewinding lets a later read
            // restore the layout instead of reading zero bytes.
            gridState.Seek(0, System.IO.SeekOrigin.Begin);

            // The same base folder is read twice because the two paths differ only in the
            // subfolder added below.
            pathAcomba = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            pathRensatix = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            pathAcomba += @"\Solvaria Acomba\";
            pathRensatix += @"\Solvaria Rensatix\";

            // Captions are translated before Chargement builds the lookup tables, which take their
            // own language-dependent texts.
            ChargerTraduction();
            Chargement();
            BloquerChamp();
            ViderEcran();

            ParametreSolvaria parametre = Singleton.GetInstance.GetDatabase.GetSolvaRia.GetParametre();
            // Done after ViderEcran so that any text changes made while clearing the screen do not
            // leave Save enabled or the form marked as modified.
            qitmEnregistrer.Enabled = false;
            isModify = false;
            // Progress bar and its label stay hidden until an operation shows them.
            pbQuantite.Visible = false;
            lblQuantite.Visible = false;
            this.idclient = idclient;
        }

        /// <summary>
        /// Lightweight overload that only builds the controls and loads the dictionary; the
        /// argument's value is not read. Translation, lookups, menus and paths are not set up, and
        /// gridState stays null.
        /// </summary>
        public frmInventaireUpdate(bool dictionnaireSeulement)
        {
            InitializeComponent();
            ChargerDictionnaire();
        }

        /// <summary>
        /// In English every designer caption, column header and button text is replaced. Otherwise
        /// only the tooltips are set, and the French texts from InitializeComponent stay as they
        /// are.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Synchronization of merchant products";
                label2.Text = "Update #";
                label1.Text = "Update type";
                lblDateDebut.Text = "Start date";
                label5.Text = "End of the promotion";
                label6.Text = "End of the promo costs";
                qitmEnregistrer.Title = "Save";
                qitmFermer.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmGenererDetaillant.Title = "Generate to merchants";
                qitmAnnuler.Title = "Cancel";
                qitmExporter.Title = "Export";
                ColCode.Caption = "Product code";
                ColCategorie.Caption = "Product category";
                ColUniteAchat.Caption = "Packaging";
                ColFournisseur.Caption = "Supplier";
                ColUM.Caption = "Unit measure";
                ColPrixPromo.Caption = "Promo price";
                ColPrixVente.Caption = "Price";
                
                ColCout.Caption = "Cost";
                ColCoutOriginal.Caption = "Original cost";
                ColRetire.Caption = "Retired";
                ColDiscontinue.Caption = "Discontinued";
                
                chkAfficherModifier.Text = "Display edited products in this update";
                chkAfficherModifierInv.Text = "Display edited products in the inventory form";
                label4.Text = "Update settings";
                Filtres.Text = "Filters and additionnal information";
                lblMotsCles.Text = "Keywords";
                lblCategorie.Text = "Category";
                lblCUP.Text = "UPC / Bar code";
                lblFournisseur.Text = "Supplier";
                ColActif.Caption = "Active";
                ColSelectionPartiel.Caption = "Select products to transfert";
                // Text displayed for the checked and unchecked values of the "edited in the
                // inventory form" column instead of the check glyph.
                chkModifieFiche.DisplayValueChecked = "Yes";
                chkModifieFiche.DisplayValueUnchecked = "No";
                ColModifieFiche.Caption = "Edited in the inventory form";
                ColDetails.Caption = "Display changes";
                ColDetails.ToolTip = "Display changes made in the inventory form";
                ColCodeSolvaria.Caption = "Acomba product number";
                ColLongueur.Caption = "Length";
                ColLargeur.Caption = "Width";
                ColCouleur.Caption = "Colour";
                ColNbrUnite.Caption = "# of units/ Packaging";
                ColPcTotal.Caption = "Qty total (ex: in square foot or linear foot)";
                ColNouveau.Caption = "New product";
                ColDescriptionFr.Caption = "French description";
                ColDescriptionAn.Caption = "English description";
                ColMarquePriveeFr.Caption = "Private brand french";
                ColMarquePriveeAn.Caption = "Private brand english";
                ColDescriptionAcombaFr.Caption = "Acomba french description";
                ColDescriptionAcombaAn.Caption = "Acomba english description";
                ColNouveauCodeProduit.Caption = "New product code";
                ColControleQteVendue.Caption = "Control of the quantity sold";
                ColCUP.Caption = "UPC / Bar code";
                ColBoiteParPalette.Caption = "Box(es) / pallet";
                ColVenduEnLigne.Caption = "Sells online";
                ColHorsProgramme.Caption = "Out of the program";
                colRetarderSynchro.Caption = "Delay online sync";
                colDateEnVigueurEnLigne.Caption = "Effective date online store";
                ColPoids.Caption = "Weight";
                ColPDSF.Caption = "MSRP";
                ColEpaisseur.Caption = "Thickness";
                ColUmPoids.Caption = "U.M. (weight)";
                ColNonTaxable.Caption = "Tax free";
                ColMultipleDe.Caption = "Qty (multiple of)";
                btnSelectionneTous.Text = "Select all";
                btnRetireTout.Text = "Widthdraw all";

                chkAfficherPromotion.Text = "Display only products in promotion";
                chkAfficherProduitEnLigne.Text = "Display only products sold online";

                label11.Text = "Tecsar ftp server";
                label12.Text = "Status";

                label13.Text = "Load an existing configuration";
                label14.Text = "Configuration name";
                btnEnregistrerConfiguration.Text = "Save";
                qitmAnnuler.ToolTip = "Cancel the current update, this action will delete the update";
                btnMarchandSelectionnes.Text = "Selected merchants";
                label15.Text = "Number of selected products";
                qitmMAJCatalogueFournisseur.Title = "Update from supplier catalog";

                // Tooltips are assigned in code in both languages, since the ToolTip component
                // needs a SetToolTip call for each control.
                toolTip1.SetToolTip(btnAfficherParametres, "Current update settings and filters");
                toolTip1.SetToolTip(btnGridState, "Your grid configurations (save a configuration/ apply your configuration)");
                toolTip1.SetToolTip(btnCollapsePanel, "Minimize the panel");
                toolTip1.SetToolTip(btnExpandPanel, "Maximize the panel");
            }
            else
            {
                toolTip1.SetToolTip(btnAfficherParametres, "Paramètres et filtres de la mise à jour");
                toolTip1.SetToolTip(btnGridState, "Vos configurations de la grille (enregistrer une nouvelle configuration / appliquer une configuration)");
                toolTip1.SetToolTip(btnCollapsePanel, "Minimiser le panneau");
                toolTip1.SetToolTip(btnExpandPanel, "Maximiser le panneau");
                qitmAnnuler.ToolTip = "Annuler la mise à jour actuelle, cette action supprimera la mise à jour";
            }
        }

        /// <summary>
        /// Wires events, builds the supplier-catalogue submenu and fills the three lookups, and
        /// ends by loading the dictionary. It assumes the controls already exist, so it must run
        /// after InitializeComponent.
        /// </summary>
        private void Chargement()
        {
            EvenementControle x = new EvenementControle(this);
            x.ActiverEntree(new Control[] { txtNumero, txtDescription, cmbTypeUpdate, chxDateDebut.txtDate, chxDateFinPromotion.txtDate,
                chxDateFinCoutantPromotion.txtDate, cmbCategorie, txtFournisseur, txtCUP, txtMotsCles, });

            // Sets the variable for the whole process. Google Cloud client libraries read it to
            // find a service-account key file when a client is created without explicit
            // credentials, so a storage client created anywhere afterward uses the key file under
            // params in the application folder.
            Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + @"\params\rensatix-storage.json");

            // Starts empty so configuration handling never works on a null list, even before any
            // saved configuration is loaded.
            lstConfigs = new List<InventaireUpdateState>();

            ColActif.Visible = false;
            // Hiding the column is not enough on its own; removing it from the customization form
            // stops users from bringing it back through the column chooser.
            ColActif.OptionsColumn.ShowInCustomizationForm = false;

            // Description and the three date boxes count as edits of the update
            // (TextChangedEvent). The barcode and keyword boxes are search filters and use a
            // separate handler.
            txtDescription.TextChanged += TextChangedEvent;
            chxDateDebut.txtDate.TextChanged += TextChangedEvent;
            chxDateFinCoutantPromotion.txtDate.TextChanged += TextChangedEvent;
            chxDateFinPromotion.txtDate.TextChanged += TextChangedEvent;
            txtCUP.TextChanged += TextChangedEventSearch;
            txtMotsCles.TextChanged += TextChangedEventSearch;

            // The whole supplier-catalogue menu is hidden when the module is off, but the items
            // below are still built.
            qitmMAJCatalogueFournisseur.Visible = Singleton.GetInstance.GetModuleCatalogueFournisseurActif;

            List<CatalogueFournisseur> lstConfigFournisseurs = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstConfigurationCatalogueFournisseur();

            // Types are ordered by their display name, so the menu items come out alphabetical in
            // the shown language rather than in enum order.
            foreach (CatalogueFournisseur.FournisseurType type in Enum.GetValues(typeof(CatalogueFournisseur.FournisseurType)).Cast<CatalogueFournisseur.FournisseurType>().OrderBy(t => CatalogueFournisseur.TypeFournisseurToString(t)))
            {
                // aucun, interne, prosol and every Lumen type are skipped outright.
                if (type == CatalogueFournisseur.FournisseurType.aucun || type == CatalogueFournisseur.FournisseurType.interne || type == CatalogueFournisseur.FournisseurType.prosol || CatalogueFournisseur.FournisseurLumen(type))
                    continue;

                // Since Lumen types were skipped above, every Lumen test here is false for the
                // types that get this far. An item is added exactly when some configuration of
                // that type has a non-blank activation key; a type with no configuration gets no
                // menu item.
                if ((CatalogueFournisseur.FournisseurLumen(type) ||
                    lstConfigFournisseurs.Find(c => c.TypeFournisseur == type && !String.IsNullOrWhiteSpace(c.CleActivation)) != null) &&
                    !(CatalogueFournisseur.FournisseurLumen(type) && lstConfigFournisseurs.Find(c => c.TypeFournisseur == type && !String.IsNullOrWhiteSpace(c.UsernameFournisseur) && !String.IsNullOrWhiteSpace(c.PasswordFournisseur) && !String.IsNullOrWhiteSpace(c.NumeroClientFournisseur)) == null))
                {
                    // All generated items share one activation handler. Their names carry the enum
                    // value's name after a common prefix, so each item can be told apart by name.
                    QToolItem menu = new QToolItem(components);
                    menu.Title = CatalogueFournisseur.TypeFournisseurToString(type);
                    menu.ItemName = "qitmCatalogueFournisseur" + type.ToString();
                    menu.MenuItemActivated += qitmCatalogueFournisseur_MenuItemActivated;
                    qitmMAJCatalogueFournisseur.MenuItems.Add(menu);
                }
            }

            // Companies with an internal catalogue get items with the same prefix, followed by the
            // company's database name instead of a supplier type name.
            if (Singleton.GetInstance.GetModuleCatalogueInterneActif)
            {
                List<RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit.Compagnie> listeCie = RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit.GetLstCompagnieAvecCatalogueInterne();
                listeCie.ForEach(c =>
                {
                    QToolItem menu = new QToolItem(components);
                    menu.Title = c.NomCompagnie;
                    menu.ItemName = "qitmCatalogueFournisseur" + c.Database;
                    menu.MenuItemActivated += qitmCatalogueFournisseur_MenuItemActivated;
                    qitmMAJCatalogueFournisseur.MenuItems.Add(menu);
                });
            }

            pnlDonnees.Visible = true;
            // Fixed position for the filters panel, placed under the data panel, which is shown
            // here.
            pnlDescriptionFiltres.Location = new Point(1, 146);
            isModify = false;

            // The collapsed-panel strip takes the application's colour.
            pnlFerme.BackColor = GetCouleurRensatix();
            lstProduits = new List<Entites.Produit>();

            // The columns are added without a type, so they are string columns; the ID values are
            // stored as text, for example "-1", and SelectedValue returns them as strings.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");

            // Blank entry with ID -1 so that no type is chosen at first.
            dt.Rows.Add(-1, "");

            foreach (TypeUpdate t in Enum.GetValues(typeof(TypeUpdate)).Cast<TypeUpdate>())
            {
                dt.Rows.Add((int)t, TypeUpdateToString(t));
            }

            // Sorting by Description keeps the blank row at the top, because an empty string sorts
            // before any non-empty one. ToTable copies the rows in that sorted order into a new
            // table that is bound below.
            dt.DefaultView.Sort = "Description";
            dt = dt.DefaultView.ToTable();


            cmbTypeUpdate.DisplayMember = "Description";
            cmbTypeUpdate.ValueMember = "ID";
            cmbTypeUpdate.DataSource = dt;

            dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");

            // Blank first row again, so a product with no weight unit can show an empty choice.
            dt.Rows.Add(-1, "");

            foreach (RENSATIX.Entites.Produit.MesurePoid t in Enum.GetValues(typeof(RENSATIX.Entites.Produit.MesurePoid)).Cast<RENSATIX.Entites.Produit.MesurePoid>())
            {
                // The enum name itself is the displayed text here; it is not translated.
                dt.Rows.Add((int)t, t.ToString());
            }

            cmbUmPoids.DisplayMember = "Description";
            cmbUmPoids.ValueMember = "ID";
            cmbUmPoids.DataSource = dt;
            cmbUmPoids.NullText = "";
            cmbUmPoids.ShowHeader = false;
            // The lookup's columns are replaced with the single Description column, so the
            // dropdown lists only the unit names and hides the ID.
            cmbUmPoids.Columns.Clear();
            cmbUmPoids.Columns.Add(new LookUpColumnInfo("Description"));

            // Only categories flagged for syncing with the group's updates are offered.
            List<Categories> lstCat = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategorie().FindAll(c => c.SynchroniserMiseAJourRegroupement);

            // At head office the list is narrowed to the user's visibility: Regroupement users see
            // only Regroupement categories, SiegeSocial users only SiegeSocial ones. Any other
            // user visibility keeps the full list, as do sites that are not the head office.
            if (Singleton.GetInstance.EstSiegeSocialRegroupement)
            {
                if (Auth.Usager.VisibiliteUsager == Usager.Visibilite.Regroupement)
                    lstCat = lstCat.FindAll(c => c.VisibiliteCategorie == Categories.Visibilite.Regroupement);
                else if (Auth.Usager.VisibiliteUsager == Usager.Visibilite.SiegeSocial)
                    lstCat = lstCat.FindAll(c => c.VisibiliteCategorie == Categories.Visibilite.SiegeSocial);
            }
            
            // Sorted by the description in the shown language, since that is the text displayed.
            if (Langue.IsAnglais())
                lstCat = lstCat.OrderBy(c => c.DescriptionAn).ToList();
            else
                lstCat = lstCat.OrderBy(c => c.DescriptionFr).ToList();

            dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            // The ID -1 "all categories" row is added before the sorted categories and this table
            // is not re-sorted, so it always stays first.
            dt.Rows.Add(-1, Langue.IsAnglais() ? "All categories" : "Toutes les catégories");
            foreach (Categories c in lstCat)
            {
                 dt.Rows.Add(c.IdCategorie, Langue.IsAnglais() ? c.DescriptionAn : c.DescriptionFr);
            }

            cmbCategorie.DisplayMember = "Description";
            cmbCategorie.ValueMember = "ID";
            cmbCategorie.DataSource = dt;

            // Called last, after the lookups are built, in the same way as the lightweight
            // constructor calls it.
            ChargerDictionnaire();
        }

        /// <summary>
        /// Shared handler for the description and date boxes. It restores the normal background,
        /// which undoes any colour set on the field, then marks the form as modified and enables
        /// Save.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }
    }
}
