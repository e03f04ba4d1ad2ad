/*
 * Shows a dialog of extra inventory-search filters and hands the chosen values back through its
 * public fields. The caller passes the current filters to the constructor, which copies them into
 * the fields and the checkboxes, translates the captions when English is active, and then runs
 * Chargement. Chargement wires the quantity checkboxes, shows the optional checkboxes allowed by
 * the singleton settings, fills every combo box from the database over one connection, and
 * reselects the values that were passed in. Clicking OK copies every control back into the fields
 * and closes the form. The fields keep the incoming values if the form is closed any other way.
 */
using System;
using System.Linq;

namespace RENSATIX
{
    public class frmRechercheInv3ExtraFiltre : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Filter state the caller reads after the form closes. It is set from the constructor
        /// arguments and overwritten only in qitmOK_Click.
        /// </summary>
        public bool avecQteEnMain;
        public bool avecQteEnReserve;
        public bool avecQteEnCommande;
        public bool avecQteDispo;
        public bool PromoSeulement;
        public bool IgnorerProduitsInactifs;
        public bool VendusEnLigneSeulement;
        public bool VendusEnLotSeulement;

        /// <summary>
        /// These four flags match checkboxes that stay hidden unless Chargement shows them. Their
        /// values are still stored and copied back even while hidden.
        /// </summary>
        public bool RetireSeulement;
        public bool DiscontinueSeulement;
        public bool ExclureRetireDiscontinue;
        public bool ProduitBanniereSeulement;
        public bool IgnorerProduitMaster;

        /// <summary>
        /// String filters that come from DropDownList combo boxes. An empty string comes back when
        /// the blank first entry is selected or when nothing is selected.
        /// </summary>
        public string EmplacementPlancher;
        public string TypeVente;
        public string Fabricant;
        public string Importateur;
        public string Essence;
        public string Grade;
        public string Modele;
        public string Surface;
        public string Attache;
        public string Etat;
        /// <summary>
        /// Country id matched against the IdPays member of the bound list. A value of 0 stands for
        /// the blank first entry, and Chargement only reselects a country when this is above 0.
        /// </summary>
        public int IdPaysOrigine;

        /// <summary>
        /// Designer-created controls; their layout and most event wiring are in
        /// InitializeComponent.
        /// </summary>
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.CheckBox chkQteDispo;
        private System.Windows.Forms.CheckBox chkPromoSeulement;
        private System.Windows.Forms.CheckBox chkIgnorerProduitsInactifs;
        private Qios.DevSuite.Components.QButton qitmOK;
        private System.Windows.Forms.CheckBox chkVendusEnLigneSeulement;
        private System.Windows.Forms.CheckBox chkVendusEnLotSeulement;
        private System.Windows.Forms.CheckBox chkQteEnMain;
        private System.Windows.Forms.CheckBox chkQteEnReserve;
        private System.Windows.Forms.CheckBox chkQteEnCommande;
        private Qios.DevSuite.Components.QButton btnExclureQteAZero;
        private System.Windows.Forms.CheckBox chkRetire;
        private System.Windows.Forms.CheckBox chkDiscontinue;
        private System.Windows.Forms.CheckBox chkExclureRetireDiscontinue;
        private System.Windows.Forms.CheckBox chkAfficherProduitBanniere;
        private System.Windows.Forms.CheckBox chkIgnorerProduitMaster;
        private System.Windows.Forms.ComboBox cmbImportateurOuAgent;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox cmbFabricant;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox cmbPays;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.ComboBox cmbTypeVente;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox cmbEmplacementPlancher;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox cmbEtat;
        private System.Windows.Forms.ComboBox cmbAttache;
        private System.Windows.Forms.ComboBox cmbSurface;
        private System.Windows.Forms.ComboBox cmbModele;
        private System.Windows.Forms.ComboBox cmbGrade;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.ComboBox cmbEssence;
        private System.Windows.Forms.Label label56;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The order matters: InitializeComponent must create the controls before they are touched,
        /// and the checkboxes are set before Chargement attaches the quantity handlers.
        /// </summary>
        public frmRechercheInv3ExtraFiltre(bool avecQteEnMain, bool avecQteEnReserve, bool avecQteEnCommande, bool avecQteDispo, bool promoSeulement, bool ignorerProduitsInactifs, bool vendusEnLigneSeulement, bool vendusEnLotSeulement,
                                            bool retireseul, bool discontinueseul, bool exclureretirediscontinue, bool produitBanniereSeul, bool ignorerProduitMaster,
                                            string emplacementPlancher, string typeVente, int idPaysOrigine, string fabricant, string importateur, string essence, string grade, string modele, string surface, string attache, string etat)
        {
            this.InitializeComponent();

            this.avecQteEnMain = avecQteEnMain;
            this.avecQteEnReserve = avecQteEnReserve;
            this.avecQteEnCommande = avecQteEnCommande;
            this.avecQteDispo = avecQteDispo;
            this.PromoSeulement = promoSeulement;
            this.IgnorerProduitsInactifs = ignorerProduitsInactifs;
            this.VendusEnLigneSeulement = vendusEnLigneSeulement;
            this.VendusEnLotSeulement = vendusEnLotSeulement;
            this.RetireSeulement = retireseul;
            this.DiscontinueSeulement = discontinueseul;
            this.ExclureRetireDiscontinue = exclureretirediscontinue;
            this.ProduitBanniereSeulement = produitBanniereSeul;
            this.IgnorerProduitMaster = ignorerProduitMaster;

            this.EmplacementPlancher = emplacementPlancher;
            this.TypeVente = typeVente;
            this.IdPaysOrigine = idPaysOrigine;
            this.Fabricant = fabricant;
            this.Importateur = importateur;
            this.Essence = essence;
            this.Grade = grade;
            this.Modele = modele;
            this.Surface = surface;
            this.Attache = attache;
            this.Etat = etat;


            // The quantity checkboxes have no CheckedChanged handler yet, so these assignments do
            // not update the button. Chargement calls CheckChangedEvent once afterwards instead.
            this.chkQteEnMain.Checked = avecQteEnMain;
            this.chkQteEnReserve.Checked = avecQteEnReserve;
            this.chkQteEnCommande.Checked = avecQteEnCommande;
            this.chkQteDispo.Checked = avecQteDispo;
            this.chkPromoSeulement.Checked = promoSeulement;
            this.chkIgnorerProduitsInactifs.Checked = ignorerProduitsInactifs;
            this.chkVendusEnLigneSeulement.Checked = vendusEnLigneSeulement;
            this.chkVendusEnLotSeulement.Checked = vendusEnLotSeulement;
            // The retire, discontinue and exclude handlers are already wired, so these assignments
            // interact. If retireseul and exclureretirediscontinue are both true, checking
            // chkRetire first clears chkExclureRetireDiscontinue, and checking the exclude box
            // next clears chkRetire. Only the exclude box ends up checked, while RetireSeulement
            // stays true until OK is clicked.
            this.chkRetire.Checked = retireseul;
            this.chkDiscontinue.Checked = discontinueseul;
            this.chkExclureRetireDiscontinue.Checked = exclureretirediscontinue;
            this.chkAfficherProduitBanniere.Checked = produitBanniereSeul;
            this.chkIgnorerProduitMaster.Checked = ignorerProduitMaster;

            // The designer text is French, so only the English case needs replacing.
            ChargerTraduction();

            this.Chargement();
        }

        private void ChargerTraduction()
        {
            if (RENSATIX.Langue.IsAnglais())
            {
                Text = "Extra filter";
                this.btnExclureQteAZero.Text = "Exclude zero quantities";
                this.chkQteEnMain.Text = "With quantity on hand";
                this.chkQteEnReserve.Text = "With quantity in reserve";
                this.chkQteEnCommande.Text = "With quantity on order";
                this.chkQteDispo.Text = "With quantity available";
                this.chkPromoSeulement.Text = "Show promotional and liquidation products only";
                this.chkIgnorerProduitsInactifs.Text = "Ignore inactive products";
                this.chkVendusEnLigneSeulement.Text = "Show products sold online only";
                this.chkVendusEnLotSeulement.Text = "Show products sold in one lot only";
                this.chkRetire.Text = "Show widthdrawn products only";
                this.chkDiscontinue.Text = "Show discontinued products only";
                this.chkExclureRetireDiscontinue.Text = "Exclude widthdrawn and discontinued products";
                this.chkAfficherProduitBanniere.Text = "Show products synced by the banner only";
                this.chkIgnorerProduitMaster.Text = "Ignore products with combinations";

                label37.Text = "Showroom location";
                label38.Text = "Type of sale";
                label40.Text = "Country of origin";
                label39.Text = "Manufacturer";
                label41.Text = "Manufacturing agent or importer";
                label56.Text = "Species";
                label58.Text = "Model";
                label60.Text = "Fastener";
                label61.Text = "State";
            }
        }

        /// <summary>
        /// Runs once from the constructor, after the stored field values are set, because it uses
        /// them to restore the combo-box selections.
        /// </summary>
        private void Chargement()
        {
            this.chkQteEnMain.CheckedChanged += CheckChangedEvent;
            this.chkQteEnCommande.CheckedChanged += CheckChangedEvent;
            this.chkQteEnReserve.CheckedChanged += CheckChangedEvent;
            this.chkQteDispo.CheckedChanged += CheckChangedEvent;
            // Sets the initial enabled state of the exclude-zero button; the handler ignores its
            // arguments, so null is acceptable here.
            this.CheckChangedEvent(null, null);

            // A single connection serves every lookup below and is closed explicitly before the
            // using block ends.
            using (var connect = new Connexion(true))
            {
                connect.MySqlCommande.Connection.Open();

                // These checkboxes are hidden in InitializeComponent and become visible only when
                // this setting is true.
                if (Entites.Singleton.GetInstance.SynchronisationProduitRegroupement == true)
                {
                    this.chkRetire.Visible = true;
                    this.chkDiscontinue.Visible = true;
                    this.chkExclureRetireDiscontinue.Visible = true;
                    this.chkAfficherProduitBanniere.Visible = true;
                }

                if (Entites.Singleton.GetInstance.Parametre.EnLigne == Entites.Parametre.VentesEnLigne.parLeMarchand)
                {
                    this.chkIgnorerProduitMaster.Visible = true;
                }

                // A Pays with id 0 and empty names is put first, so the country combo can express
                // "no country". DisplayMember and ValueMember are set before DataSource so the
                // binding uses them from the start.
                var pays = Entites.Singleton.GetInstance.GetDatabase2.GetPays.GetLstPays(connect.MySqlCommande, RENSATIX.Langue.IsAnglais());
                pays.Insert(0, new Comptabilite.Pays(0, string.Empty, string.Empty, string.Empty, 0));
                this.cmbPays.DisplayMember = RENSATIX.Langue.IsAnglais() == true ? "NomAn" : "NomFr";
                this.cmbPays.ValueMember = "IdPays";
                this.cmbPays.DataSource = pays;

                // Each distinct-value list gets an empty string at index 0. The DropDownList
                // combos then have a selectable "no filter" entry whose Text is empty.
                var lstEmplacementPlancher = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetEmplacementPlancherDistinct(connect.MySqlCommande).ToList();
                lstEmplacementPlancher.Insert(0, string.Empty);
                this.cmbEmplacementPlancher.Items.AddRange(lstEmplacementPlancher.ToArray());
                var lstTypesDeVente = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetTypeVenteDistinct(connect.MySqlCommande).ToList();
                lstTypesDeVente.Insert(0, string.Empty);
                this.cmbTypeVente.Items.AddRange(lstTypesDeVente.ToArray());
                var lstFabricant = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetFabricantDistinct(connect.MySqlCommande, "").ToList();
                lstFabricant.Insert(0, string.Empty);
                this.cmbFabricant.Items.AddRange(lstFabricant.ToArray());
                var lstEssence = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetEssenceDistinct(connect.MySqlCommande).ToList();
                lstEssence.Insert(0, string.Empty);
                this.cmbEssence.Items.AddRange(lstEssence.ToArray());
                var lstGrades = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetGradeDistinct(connect.MySqlCommande).ToList();
                lstGrades.Insert(0, string.Empty);
                this.cmbGrade.Items.AddRange(lstGrades.ToArray());
                var lstModeles = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetModeleDistinct(connect.MySqlCommande).ToList();
                lstModeles.Insert(0, string.Empty);
                this.cmbModele.Items.AddRange(lstModeles.ToArray());
                var lstSurfaces = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetSurfaceDistinct(connect.MySqlCommande).ToList();
                lstSurfaces.Insert(0, string.Empty);
                this.cmbSurface.Items.AddRange(lstSurfaces.ToArray());
                var lstAttaches = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetAttacheDistinct(connect.MySqlCommande).ToList();
                lstAttaches.Insert(0, string.Empty);
                this.cmbAttache.Items.AddRange(lstAttaches.ToArray());
                var lstEtats = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetEtatDistinct(connect.MySqlCommande).ToList();
                lstEtats.Insert(0, string.Empty);
                this.cmbEtat.Items.AddRange(lstEtats.ToArray());
                var lstImportateurs = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetImportateurDistinct(connect.MySqlCommande).ToList();
                lstImportateurs.Insert(0, string.Empty);
                this.cmbImportateurOuAgent.Items.AddRange(lstImportateurs.ToArray());

                // Blank or whitespace values are skipped, so those combos keep no selection and
                // return empty Text on OK.
                if (string.IsNullOrWhiteSpace(this.EmplacementPlancher) == false)
                    this.cmbEmplacementPlancher.SelectedItem = this.EmplacementPlancher;
                if (string.IsNullOrWhiteSpace(this.TypeVente) == false)
                    this.cmbTypeVente.SelectedItem = this.TypeVente;
                if (string.IsNullOrWhiteSpace(this.Fabricant) == false)
                    this.cmbFabricant.SelectedItem = this.Fabricant;
                if (string.IsNullOrWhiteSpace(this.Importateur) == false)
                    this.cmbImportateurOuAgent.SelectedItem = this.Importateur;
                if (string.IsNullOrWhiteSpace(this.Essence) == false)
                    this.cmbEssence.SelectedItem = this.Essence;
                if (string.IsNullOrWhiteSpace(this.Grade) == false)
                    this.cmbGrade.SelectedItem = this.Grade;
                if (string.IsNullOrWhiteSpace(this.Modele) == false)
                    this.cmbModele.SelectedItem = this.Modele;
                if (string.IsNullOrWhiteSpace(this.Surface) == false)
                    this.cmbSurface.SelectedItem = this.Surface;
                if (string.IsNullOrWhiteSpace(this.Attache) == false)
                    this.cmbAttache.SelectedItem = this.Attache;
                if (string.IsNullOrWhiteSpace(this.Etat) == false)
                    this.cmbEtat.SelectedItem = this.Etat;
                // SelectedValue is compared with IdPays. For example, 12 selects the country whose
                // IdPays is 12, while 0 or less leaves the default selection.
                if (this.IdPaysOrigine > 0)
                    this.cmbPays.SelectedValue = this.IdPaysOrigine;

                connect.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Disables the exclude-zero button when all four quantity boxes are already checked, since
        /// clicking it could change nothing. With three checked it stays enabled, and checking the
        /// fourth disables it.
        /// </summary>
        private void CheckChangedEvent(object sender, EventArgs e)
        {
            if (this.chkQteEnMain.Checked == true && this.chkQteEnCommande.Checked == true && this.chkQteEnReserve.Checked == true && this.chkQteDispo.Checked == true)
                this.btnExclureQteAZero.Enabled = false;
            else
                this.btnExclureQteAZero.Enabled = true;
        }

        /// <summary>
        /// Copies the controls back into the public fields in one pass, so the caller sees the
        /// whole edited set together.
        /// </summary>
        private void qitmOK_Click(object sender, EventArgs e)
        {
            this.avecQteEnMain = this.chkQteEnMain.Checked;
            this.avecQteEnReserve = this.chkQteEnReserve.Checked;
            this.avecQteEnCommande = this.chkQteEnCommande.Checked;
            this.avecQteDispo = this.chkQteDispo.Checked;
            this.PromoSeulement = this.chkPromoSeulement.Checked;
            this.IgnorerProduitsInactifs = this.chkIgnorerProduitsInactifs.Checked;
            this.VendusEnLigneSeulement = this.chkVendusEnLigneSeulement.Checked;
            this.VendusEnLotSeulement = this.chkVendusEnLotSeulement.Checked;
            this.RetireSeulement = this.chkRetire.Checked;
            this.DiscontinueSeulement = this.chkDiscontinue.Checked;
            this.ExclureRetireDiscontinue = this.chkExclureRetireDiscontinue.Checked;
            this.ProduitBanniereSeulement = this.chkAfficherProduitBanniere.Checked;
            this.IgnorerProduitMaster = this.chkIgnorerProduitMaster.Checked;

            // Text is read instead of SelectedItem. Because every combo is a DropDownList, the
            // Text is either an empty string or one of the loaded values.
            this.EmplacementPlancher = this.cmbEmplacementPlancher.Text;
            this.TypeVente = this.cmbTypeVente.Text;
            // A null SelectedValue maps to 0. Selecting the blank first country also yields 0
            // through its id.
            this.IdPaysOrigine = this.cmbPays.SelectedValue != null ? Convert.ToInt32(this.cmbPays.SelectedValue) : 0;
            this.Fabricant = this.cmbFabricant.Text;
            this.Importateur = this.cmbImportateurOuAgent.Text;
            this.Essence = this.cmbEssence.Text;
            this.Grade = this.cmbGrade.Text;
            this.Modele = this.cmbModele.Text;
            this.Surface = this.cmbSurface.Text;
            this.Attache = this.cmbAttache.Text;
            this.Etat = this.cmbEtat.Text;

            // The form closes without setting DialogResult, so the caller reads the fields
            // directly afterwards.
            this.Close();
        }

        /// <summary>
        /// Each assignment fires CheckChangedEvent, and once the fourth box is checked the button
        /// disables itself.
        /// </summary>
        private void btnExclureQteAZero_Click(object sender, EventArgs e)
        {
            this.chkQteEnMain.Checked = true;
            this.chkQteEnCommande.Checked = true;
            this.chkQteEnReserve.Checked = true;
            this.chkQteDispo.Checked = true;
        }

        /// <summary>
        /// Unchecking the two other boxes fires their handlers, but those handlers act only when a
        /// box becomes checked, so the change does not loop back.
        /// </summary>
        private void chkExclureRetireDiscontinue_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkExclureRetireDiscontinue.Checked == true)
            {
                this.chkDiscontinue.Checked = false;
                this.chkRetire.Checked = false;
            }
        }

        /// <summary>
        /// Clearing the exclude box fires its handler with Checked false, which does nothing, so
        /// the discontinued box stays checked.
        /// </summary>
        private void chkDiscontinue_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkDiscontinue.Checked == true)
            {
                this.chkExclureRetireDiscontinue.Checked = false;
            }
        }

        /// <summary>
        /// Works the same way as chkDiscontinue_CheckedChanged: checking "withdrawn only" clears
        /// the exclude box and leaves chkDiscontinue unchanged.
        /// </summary>
        private void chkRetire_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkRetire.Checked == true)
            {
                this.chkExclureRetireDiscontinue.Checked = false;
            }
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for the form. It wires Click for qitmOK and btnExclureQteAZero and
        /// CheckedChanged for the retire, discontinue and exclude boxes, and it sets all combos to
        /// DropDownList and hides the five optional checkboxes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheInv3ExtraFiltre));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.chkQteDispo = new System.Windows.Forms.CheckBox();
            this.chkPromoSeulement = new System.Windows.Forms.CheckBox();
            this.chkIgnorerProduitsInactifs = new System.Windows.Forms.CheckBox();
            this.qitmOK = new Qios.DevSuite.Components.QButton();
            this.chkVendusEnLigneSeulement = new System.Windows.Forms.CheckBox();
            this.chkVendusEnLotSeulement = new System.Windows.Forms.CheckBox();
            this.chkQteEnMain = new System.Windows.Forms.CheckBox();
            this.chkQteEnReserve = new System.Windows.Forms.CheckBox();
            this.chkQteEnCommande = new System.Windows.Forms.CheckBox();
            this.btnExclureQteAZero = new Qios.DevSuite.Components.QButton();
            this.chkRetire = new System.Windows.Forms.CheckBox();
            this.chkDiscontinue = new System.Windows.Forms.CheckBox();
            this.chkExclureRetireDiscontinue = new System.Windows.Forms.CheckBox();
            this.chkAfficherProduitBanniere = new System.Windows.Forms.CheckBox();
            this.chkIgnorerProduitMaster = new System.Windows.Forms.CheckBox();
            this.cmbImportateurOuAgent = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.cmbFabricant = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.cmbPays = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.cmbTypeVente = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.cmbEmplacementPlancher = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.cmbEtat = new System.Windows.Forms.ComboBox();
            this.cmbAttache = new System.Windows.Forms.ComboBox();
            this.cmbSurface = new System.Windows.Forms.ComboBox();
            this.cmbModele = new System.Windows.Forms.ComboBox();
            this.cmbGrade = new System.Windows.Forms.ComboBox();
            this.label61 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.cmbEssence = new System.Windows.Forms.ComboBox();
            this.label56 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(960, 28);
            this.qRibbonCaption1.TabIndex = 136;
            this.qRibbonCaption1.Text = "Extra filtre";
            // 
            // chkQteDispo
            // 
            this.chkQteDispo.AutoSize = true;
            this.chkQteDispo.Location = new System.Drawing.Point(24, 151);
            this.chkQteDispo.Name = "chkQteDispo";
            this.chkQteDispo.Size = new System.Drawing.Size(158, 19);
            this.chkQteDispo.TabIndex = 137;
            this.chkQteDispo.TabStop = false;
            this.chkQteDispo.Text = "Avec quantité disponible";
            this.chkQteDispo.UseVisualStyleBackColor = true;
            // 
            // chkPromoSeulement
            // 
            this.chkPromoSeulement.AutoSize = true;
            this.chkPromoSeulement.Location = new System.Drawing.Point(279, 76);
            this.chkPromoSeulement.Name = "chkPromoSeulement";
            this.chkPromoSeulement.Size = new System.Drawing.Size(335, 19);
            this.chkPromoSeulement.TabIndex = 138;
            this.chkPromoSeulement.TabStop = false;
            this.chkPromoSeulement.Text = "Afficher les produits en promotion / liquidation seulement";
            this.chkPromoSeulement.UseVisualStyleBackColor = true;
            // 
            // chkIgnorerProduitsInactifs
            // 
            this.chkIgnorerProduitsInactifs.AutoSize = true;
            this.chkIgnorerProduitsInactifs.Location = new System.Drawing.Point(24, 201);
            this.chkIgnorerProduitsInactifs.Name = "chkIgnorerProduitsInactifs";
            this.chkIgnorerProduitsInactifs.Size = new System.Drawing.Size(172, 19);
            this.chkIgnorerProduitsInactifs.TabIndex = 139;
            this.chkIgnorerProduitsInactifs.TabStop = false;
            this.chkIgnorerProduitsInactifs.Text = "Ignorer les produits inactifs";
            this.chkIgnorerProduitsInactifs.UseVisualStyleBackColor = true;
            // 
            // qitmOK
            // 
            this.qitmOK.FontScope = Qios.DevSuite.Components.QFontScope.Control;
            this.qitmOK.Image = null;
            this.qitmOK.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qitmOK.Location = new System.Drawing.Point(440, 431);
            this.qitmOK.Name = "qitmOK";
            this.qitmOK.Size = new System.Drawing.Size(100, 32);
            this.qitmOK.TabIndex = 140;
            this.qitmOK.Text = "OK";
            this.qitmOK.Click += new System.EventHandler(this.qitmOK_Click);
            // 
            // chkVendusEnLigneSeulement
            // 
            this.chkVendusEnLigneSeulement.AutoSize = true;
            this.chkVendusEnLigneSeulement.Location = new System.Drawing.Point(279, 101);
            this.chkVendusEnLigneSeulement.Name = "chkVendusEnLigneSeulement";
            this.chkVendusEnLigneSeulement.Size = new System.Drawing.Size(282, 19);
            this.chkVendusEnLigneSeulement.TabIndex = 141;
            this.chkVendusEnLigneSeulement.TabStop = false;
            this.chkVendusEnLigneSeulement.Text = "Afficher les produits vendus en ligne seulement";
            this.chkVendusEnLigneSeulement.UseVisualStyleBackColor = true;
            // 
            // chkVendusEnLotSeulement
            // 
            this.chkVendusEnLotSeulement.AutoSize = true;
            this.chkVendusEnLotSeulement.Location = new System.Drawing.Point(279, 126);
            this.chkVendusEnLotSeulement.Name = "chkVendusEnLotSeulement";
            this.chkVendusEnLotSeulement.Size = new System.Drawing.Size(285, 19);
            this.chkVendusEnLotSeulement.TabIndex = 142;
            this.chkVendusEnLotSeulement.TabStop = false;
            this.chkVendusEnLotSeulement.Text = "Afficher les produits vendus en un lot seulement";
            this.chkVendusEnLotSeulement.UseVisualStyleBackColor = true;
            // 
            // chkQteEnMain
            // 
            this.chkQteEnMain.AutoSize = true;
            this.chkQteEnMain.Location = new System.Drawing.Point(24, 76);
            this.chkQteEnMain.Name = "chkQteEnMain";
            this.chkQteEnMain.Size = new System.Drawing.Size(146, 19);
            this.chkQteEnMain.TabIndex = 143;
            this.chkQteEnMain.TabStop = false;
            this.chkQteEnMain.Text = "Avec quantité en main";
            this.chkQteEnMain.UseVisualStyleBackColor = true;
            // 
            // chkQteEnReserve
            // 
            this.chkQteEnReserve.AutoSize = true;
            this.chkQteEnReserve.Location = new System.Drawing.Point(24, 101);
            this.chkQteEnReserve.Name = "chkQteEnReserve";
            this.chkQteEnReserve.Size = new System.Drawing.Size(158, 19);
            this.chkQteEnReserve.TabIndex = 144;
            this.chkQteEnReserve.TabStop = false;
            this.chkQteEnReserve.Text = "Avec quantité en réserve";
            this.chkQteEnReserve.UseVisualStyleBackColor = true;
            // 
            // chkQteEnCommande
            // 
            this.chkQteEnCommande.AutoSize = true;
            this.chkQteEnCommande.Location = new System.Drawing.Point(24, 126);
            this.chkQteEnCommande.Name = "chkQteEnCommande";
            this.chkQteEnCommande.Size = new System.Drawing.Size(181, 19);
            this.chkQteEnCommande.TabIndex = 145;
            this.chkQteEnCommande.TabStop = false;
            this.chkQteEnCommande.Text = "Avec quantité en commande";
            this.chkQteEnCommande.UseVisualStyleBackColor = true;
            // 
            // btnExclureQteAZero
            // 
            this.btnExclureQteAZero.FontScope = Qios.DevSuite.Components.QFontScope.Control;
            this.btnExclureQteAZero.Image = null;
            this.btnExclureQteAZero.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExclureQteAZero.Location = new System.Drawing.Point(10, 47);
            this.btnExclureQteAZero.Name = "btnExclureQteAZero";
            this.btnExclureQteAZero.Size = new System.Drawing.Size(172, 23);
            this.btnExclureQteAZero.TabIndex = 146;
            this.btnExclureQteAZero.Text = "Exclure les quantités à zéro";
            this.btnExclureQteAZero.Click += new System.EventHandler(this.btnExclureQteAZero_Click);
            // 
            // chkRetire
            // 
            this.chkRetire.AutoSize = true;
            this.chkRetire.Location = new System.Drawing.Point(279, 151);
            this.chkRetire.Name = "chkRetire";
            this.chkRetire.Size = new System.Drawing.Size(230, 19);
            this.chkRetire.TabIndex = 147;
            this.chkRetire.TabStop = false;
            this.chkRetire.Text = "Afficher les produits retirés seulement";
            this.chkRetire.UseVisualStyleBackColor = true;
            this.chkRetire.Visible = false;
            this.chkRetire.CheckedChanged += new System.EventHandler(this.chkRetire_CheckedChanged);
            // 
            // chkDiscontinue
            // 
            this.chkDiscontinue.AutoSize = true;
            this.chkDiscontinue.Location = new System.Drawing.Point(640, 151);
            this.chkDiscontinue.Name = "chkDiscontinue";
            this.chkDiscontinue.Size = new System.Drawing.Size(265, 19);
            this.chkDiscontinue.TabIndex = 148;
            this.chkDiscontinue.TabStop = false;
            this.chkDiscontinue.Text = "Afficher les produits discontinués seulement";
            this.chkDiscontinue.UseVisualStyleBackColor = true;
            this.chkDiscontinue.Visible = false;
            this.chkDiscontinue.CheckedChanged += new System.EventHandler(this.chkDiscontinue_CheckedChanged);
            // 
            // chkExclureRetireDiscontinue
            // 
            this.chkExclureRetireDiscontinue.AutoSize = true;
            this.chkExclureRetireDiscontinue.Location = new System.Drawing.Point(640, 76);
            this.chkExclureRetireDiscontinue.Name = "chkExclureRetireDiscontinue";
            this.chkExclureRetireDiscontinue.Size = new System.Drawing.Size(255, 19);
            this.chkExclureRetireDiscontinue.TabIndex = 149;
            this.chkExclureRetireDiscontinue.TabStop = false;
            this.chkExclureRetireDiscontinue.Text = "Exclure les produits retirés et discontinués";
            this.chkExclureRetireDiscontinue.UseVisualStyleBackColor = true;
            this.chkExclureRetireDiscontinue.Visible = false;
            this.chkExclureRetireDiscontinue.CheckedChanged += new System.EventHandler(this.chkExclureRetireDiscontinue_CheckedChanged);
            // 
            // chkAfficherProduitBanniere
            // 
            this.chkAfficherProduitBanniere.Location = new System.Drawing.Point(640, 101);
            this.chkAfficherProduitBanniere.Name = "chkAfficherProduitBanniere";
            this.chkAfficherProduitBanniere.Size = new System.Drawing.Size(321, 39);
            this.chkAfficherProduitBanniere.TabIndex = 150;
            this.chkAfficherProduitBanniere.TabStop = false;
            this.chkAfficherProduitBanniere.Text = "Afficher uniquement les produits synchronisés par le regroupement";
            this.chkAfficherProduitBanniere.UseVisualStyleBackColor = true;
            this.chkAfficherProduitBanniere.Visible = false;
            // 
            // chkIgnorerProduitMaster
            // 
            this.chkIgnorerProduitMaster.AutoSize = true;
            this.chkIgnorerProduitMaster.Location = new System.Drawing.Point(279, 201);
            this.chkIgnorerProduitMaster.Name = "chkIgnorerProduitMaster";
            this.chkIgnorerProduitMaster.Size = new System.Drawing.Size(262, 19);
            this.chkIgnorerProduitMaster.TabIndex = 151;
            this.chkIgnorerProduitMaster.TabStop = false;
            this.chkIgnorerProduitMaster.Text = "Ignorer les produits avec des combinaisons";
            this.chkIgnorerProduitMaster.UseVisualStyleBackColor = true;
            this.chkIgnorerProduitMaster.Visible = false;
            // 
            // cmbImportateurOuAgent
            // 
            this.cmbImportateurOuAgent.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbImportateurOuAgent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImportateurOuAgent.FormattingEnabled = true;
            this.cmbImportateurOuAgent.Location = new System.Drawing.Point(203, 304);
            this.cmbImportateurOuAgent.Name = "cmbImportateurOuAgent";
            this.cmbImportateurOuAgent.Size = new System.Drawing.Size(300, 23);
            this.cmbImportateurOuAgent.TabIndex = 330;
            // 
            // label41
            // 
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(22, 307);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(140, 30);
            this.label41.TabIndex = 329;
            this.label41.Text = "Importateur ou agent";
            // 
            // cmbFabricant
            // 
            this.cmbFabricant.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbFabricant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFabricant.FormattingEnabled = true;
            this.cmbFabricant.Location = new System.Drawing.Point(203, 362);
            this.cmbFabricant.Name = "cmbFabricant";
            this.cmbFabricant.Size = new System.Drawing.Size(300, 23);
            this.cmbFabricant.TabIndex = 328;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new System.Drawing.Point(22, 365);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(58, 15);
            this.label39.TabIndex = 327;
            this.label39.Text = "Fabricant";
            // 
            // cmbPays
            // 
            this.cmbPays.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbPays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPays.FormattingEnabled = true;
            this.cmbPays.Location = new System.Drawing.Point(203, 333);
            this.cmbPays.Name = "cmbPays";
            this.cmbPays.Size = new System.Drawing.Size(300, 23);
            this.cmbPays.TabIndex = 326;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(22, 333);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(84, 15);
            this.label40.TabIndex = 325;
            this.label40.Text = "Pays d\'origine";
            // 
            // cmbTypeVente
            // 
            this.cmbTypeVente.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbTypeVente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTypeVente.FormattingEnabled = true;
            this.cmbTypeVente.Location = new System.Drawing.Point(203, 275);
            this.cmbTypeVente.Name = "cmbTypeVente";
            this.cmbTypeVente.Size = new System.Drawing.Size(300, 23);
            this.cmbTypeVente.TabIndex = 324;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(22, 278);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(82, 15);
            this.label38.TabIndex = 323;
            this.label38.Text = "Type de vente";
            // 
            // cmbEmplacementPlancher
            // 
            this.cmbEmplacementPlancher.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbEmplacementPlancher.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmplacementPlancher.FormattingEnabled = true;
            this.cmbEmplacementPlancher.Location = new System.Drawing.Point(203, 246);
            this.cmbEmplacementPlancher.Name = "cmbEmplacementPlancher";
            this.cmbEmplacementPlancher.Size = new System.Drawing.Size(300, 23);
            this.cmbEmplacementPlancher.TabIndex = 322;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(22, 249);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(168, 15);
            this.label37.TabIndex = 321;
            this.label37.Text = "Emplacement sur le plancher";
            // 
            // cmbEtat
            // 
            this.cmbEtat.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbEtat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEtat.FormattingEnabled = true;
            this.cmbEtat.Location = new System.Drawing.Point(634, 388);
            this.cmbEtat.Name = "cmbEtat";
            this.cmbEtat.Size = new System.Drawing.Size(300, 23);
            this.cmbEtat.TabIndex = 344;
            // 
            // cmbAttache
            // 
            this.cmbAttache.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbAttache.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAttache.FormattingEnabled = true;
            this.cmbAttache.Location = new System.Drawing.Point(634, 359);
            this.cmbAttache.Name = "cmbAttache";
            this.cmbAttache.Size = new System.Drawing.Size(300, 23);
            this.cmbAttache.TabIndex = 343;
            // 
            // cmbSurface
            // 
            this.cmbSurface.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbSurface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSurface.FormattingEnabled = true;
            this.cmbSurface.Location = new System.Drawing.Point(634, 330);
            this.cmbSurface.Name = "cmbSurface";
            this.cmbSurface.Size = new System.Drawing.Size(300, 23);
            this.cmbSurface.TabIndex = 342;
            // 
            // cmbModele
            // 
            this.cmbModele.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbModele.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModele.FormattingEnabled = true;
            this.cmbModele.Location = new System.Drawing.Point(634, 301);
            this.cmbModele.Name = "cmbModele";
            this.cmbModele.Size = new System.Drawing.Size(300, 23);
            this.cmbModele.TabIndex = 341;
            // 
            // cmbGrade
            // 
            this.cmbGrade.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbGrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGrade.FormattingEnabled = true;
            this.cmbGrade.Location = new System.Drawing.Point(634, 272);
            this.cmbGrade.Name = "cmbGrade";
            this.cmbGrade.Size = new System.Drawing.Size(300, 23);
            this.cmbGrade.TabIndex = 340;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label61.Location = new System.Drawing.Point(552, 393);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(28, 15);
            this.label61.TabIndex = 339;
            this.label61.Text = "État";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.Location = new System.Drawing.Point(552, 361);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(47, 15);
            this.label60.TabIndex = 338;
            this.label60.Text = "Attache";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label59.Location = new System.Drawing.Point(552, 330);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(49, 15);
            this.label59.TabIndex = 337;
            this.label59.Text = "Surface";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label58.Location = new System.Drawing.Point(552, 303);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(49, 15);
            this.label58.TabIndex = 336;
            this.label58.Text = "Modèle";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label57.Location = new System.Drawing.Point(552, 274);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(41, 15);
            this.label57.TabIndex = 335;
            this.label57.Text = "Grade";
            // 
            // cmbEssence
            // 
            this.cmbEssence.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbEssence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEssence.FormattingEnabled = true;
            this.cmbEssence.Location = new System.Drawing.Point(634, 244);
            this.cmbEssence.Name = "cmbEssence";
            this.cmbEssence.Size = new System.Drawing.Size(300, 23);
            this.cmbEssence.TabIndex = 334;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label56.Location = new System.Drawing.Point(552, 242);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(54, 15);
            this.label56.TabIndex = 333;
            this.label56.Text = "Essence";
            // 
            // frmRechercheInv3ExtraFiltre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(960, 471);
            this.Controls.Add(this.cmbEtat);
            this.Controls.Add(this.cmbAttache);
            this.Controls.Add(this.cmbSurface);
            this.Controls.Add(this.cmbModele);
            this.Controls.Add(this.cmbGrade);
            this.Controls.Add(this.label61);
            this.Controls.Add(this.label60);
            this.Controls.Add(this.label59);
            this.Controls.Add(this.label58);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.cmbEssence);
            this.Controls.Add(this.label56);
            this.Controls.Add(this.cmbImportateurOuAgent);
            this.Controls.Add(this.label41);
            this.Controls.Add(this.cmbFabricant);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.cmbPays);
            this.Controls.Add(this.label40);
            this.Controls.Add(this.cmbTypeVente);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.cmbEmplacementPlancher);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.chkIgnorerProduitMaster);
            this.Controls.Add(this.chkAfficherProduitBanniere);
            this.Controls.Add(this.chkExclureRetireDiscontinue);
            this.Controls.Add(this.chkDiscontinue);
            this.Controls.Add(this.chkRetire);
            this.Controls.Add(this.btnExclureQteAZero);
            this.Controls.Add(this.chkQteEnCommande);
            this.Controls.Add(this.chkQteEnReserve);
            this.Controls.Add(this.chkQteEnMain);
            this.Controls.Add(this.chkVendusEnLotSeulement);
            this.Controls.Add(this.chkVendusEnLigneSeulement);
            this.Controls.Add(this.qitmOK);
            this.Controls.Add(this.chkIgnorerProduitsInactifs);
            this.Controls.Add(this.chkPromoSeulement);
            this.Controls.Add(this.chkQteDispo);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRechercheInv3ExtraFiltre";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Extra filtre";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
