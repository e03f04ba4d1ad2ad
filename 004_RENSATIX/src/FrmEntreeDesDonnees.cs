/*
 * Drives a product data-entry form: it fills the pick lists, wires the entry controls, and tracks
 * the product being edited between lookups. Both constructors build the designer controls and then
 * call Chargement, which loads the purchase units, filtered categories, sale measures, branches,
 * printers, label models, weight units and manufacturers. Chargement also builds the
 * supplier-catalog submenu from the stored catalog configurations. The notif field must be set
 * before Chargement runs, because Chargement uses it to preload a product from a transaction line
 * and lock the entry controls. ViderChamps resets every field and the per-product state so that
 * another code can be entered.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Fournisseur;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Etiquettes;
using static RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit;
using static RENSATIX.Methodes;
using ModelProduct = RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit.Product;

namespace RENSATIX
{
    public partial class frmEntreeDesDonnees : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Product currently loaded in the form; ViderChamps sets it back to null.
        /// </summary>
        private Produit produitEnCours = null;
        /// <summary>
        /// Stock record tied to the current product; ViderChamps clears it along with the product.
        /// </summary>
        private Stock stockEnCours = null;
        /// <summary>
        /// Flag for unsaved edits to the current product; ViderChamps resets it to false.
        /// </summary>
        private bool isProduitModifie;
        /// <summary>
        /// Notification passed to the second constructor; when it is not null, Chargement loads the
        /// product from its transaction line and locks the form to that product.
        /// </summary>
        private Notification notif = null;
        
        /// <summary>
        /// Bold underlined font built in Chargement, the counterpart of fdefault.
        /// </summary>
        private Font fclickable;
        /// <summary>
        /// Regular font that ViderChamps puts back on the quantity label.
        /// </summary>
        private Font fdefault;
        /// <summary>
        /// Link text for the current product; ViderChamps sets it to an empty string.
        /// </summary>
        private string urlSaisie;
        /// <summary>
        /// Supplier catalog product tied to the current entry; ViderChamps sets it to null.
        /// </summary>
        private ModelProduct produitFournisseur;

        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qCreerLocalisation;
        private Qios.DevSuite.Components.QToolBar qToolBar;
        private Qios.DevSuite.Components.QToolItem qitmPremier;
        private Qios.DevSuite.Components.QToolItem qitmPrecedent;
        private Qios.DevSuite.Components.QToolItem qitmSuivant;
        private Qios.DevSuite.Components.QToolItem qitmDernier;
        private Qios.DevSuite.Components.QToolBar qToolBar4;
        private Qios.DevSuite.Components.QToolItem qitmEtiquettes;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuit;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Qios.DevSuite.Components.QToolItem btnViderDetail;
        private Panel grpChampsObligatoires;
        private TextBox txtFournisseur;
        private Label lblMargeProfit;
        private Label lblMargeProfit1;
        private Label lblNomFournisseur;
        private TextBox txtEtiquette;
        private CheckBox chboxProduitActif;
        private Label lblEtquitte;
        private TextBox txtLotTeinture;
        private Label lblLotTeinture;
        private TextBox txtPrixDetail;
        private Label lblPrixDetail;
        private TextBox txtCout;
        private Label lblCout;
        private ComboBox cmboxUVente;
        private Label lblUniteMesure;
        private ComboBox cmboxCategorie;
        private Label lblCategorie;
        private Label lblFournisseur;
        private TextBox txtMarquePrive;
        private Label lblMarquePrivee;
        private TextBox txtDescription;
        private Label lblDescription;
        private TextBox txtCouleur;
        private Label lblCouleur;
        private TextBox txtStyle;
        private Label lblStyle;
        private TextBox txtCodeProduit;
        private Label lblCodeProduit;
        private Panel grpQuantite;
        private ComboBox cmboxSuccursale;
        private Label lblSuccursale;
        private ComboBox cmboxLocalisation;
        private Label lblLocalisation;
        private TextBox txtQuantite;
        private Label lblQuantite;
        private CustomDataGridView dgvLocStck;
        private Button btnRechercherFourn;
        private Button btnRechercherProduit;
        private Label lblInfoMode;
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Button btnAjouterLocStck;
        private TextBox txtDateCreation;
        private Label lblDateCreation;
        private TextBox txtProvisionTransport;
        private Label lblProvisionTransport;
        private Label lblCUP;
        private TextBox txtCup;
        private TextBox txtLargeur;
        private Label lblLargeur;
        private TextBox txtLongueur;
        private Label lblLongueur;
        private ComboBox cmboxUAchat;
        private TextBox txtQteParContenant;
        private Label lblNbrUnite;
        private Panel grpImpression;
        private RadioButton rdnImpressionManuelle;
        private RadioButton rdnAutomatique;
        private ComboBox cmbImprimante;
        private Label lblImprimante;
        private ComboBox cmbModele;
        private Label lblModele;
        private Label label35;
        private Label label34;
        private Label label33;
        private Label label31;
        private Label label32;
        private Label lblType;
        private Panel groupBox1;
        private CheckBox chkModifier;
        private GroupBox groupBox2;
        private TextBox txtPiedCarreTotal;
        private Label lblPiedCarreTotal;
        private CheckBox chkBoiteComplete;
        private Label lblStock;
        private ComboBox cmbStock;
        private ControlesRensatix.ChoixDate dtpPriseInv;
        private Label lblPriseInventaire;
        private Button btnLienExterne;
        private CheckBox chkMultipleDe;
        private Label label1;
        private Label label2;
        private TextBox txtCollection;
        private Label label36;
        private Qios.DevSuite.Components.QButton btnImprimer;
        private NumericUpDown copies;
        private Label label3;
        private Label lblDateExpiration;
        private ControlesRensatix.ChoixDate dtpDateExpiration;
        private CheckBox chkProduitNonTaxable;
        private DataGridViewTextBoxColumn ColIdLocStckEntree;
        private DataGridViewTextBoxColumn ColIdLoc;
        private DataGridViewTextBoxColumn ColStock;
        private DataGridViewTextBoxColumn ColLocalisation;
        private DataGridViewTextBoxColumn ColLotteinture;
        private DataGridViewTextBoxColumn ColDateExp;
        private DataGridViewTextBoxColumn ColQte;
        private DataGridViewImageColumn ColSupprimer;
        private Label label4;
        private TextBox txtBoiteParPalette;
        private TextBox txtMultipleDe;
        private Qios.DevSuite.Components.QToolBar qToolBar6;
        private Qios.DevSuite.Components.QToolItem qToolItem1;
        private TextBox txtDescriptionAn;
        private Label label86;
        private TextBox txtEpaisseur;
        private Label lblEpaisseur;
        private TextBox txtPoid;
        private ComboBox cmbPoid;
        private Label lblPoids;
        private Label label13;
        private ComboBox cmbFabricant;
        /// <summary>
        /// Container passed to the catalog menu items that Chargement creates at run time, so they
        /// are owned by the form's components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls first, because Chargement fills and wires them.
        /// </summary>
        public frmEntreeDesDonnees()
        {
            InitializeComponent();
            Chargement();
        }

        /// <summary>
        /// Stores the notification before calling Chargement, since Chargement checks notif to
        /// decide whether to preload a product.
        /// </summary>
        public frmEntreeDesDonnees(Notification notif)
        {
            InitializeComponent();
            this.notif = notif;
            Chargement();
        }

        /// <summary>
        /// Assigns every label from the Strings.en_CA.EntreeDesDonnees resources, whatever the
        /// language; the English block below then sets controls not covered here.
        /// </summary>
        private void ChargerTraductions()
        {
            lblPriseInventaire.Text = Strings.en_CA.EntreeDesDonnees.PriseInventaire;
            lblCodeProduit.Text = Strings.en_CA.EntreeDesDonnees.CodeProd;
            lblStyle.Text = Strings.en_CA.EntreeDesDonnees.Style;
            lblDescription.Text = Strings.en_CA.EntreeDesDonnees.Description;
            lblMarquePrivee.Text = Strings.en_CA.EntreeDesDonnees.MarquePrive;
            lblFournisseur.Text = Strings.en_CA.EntreeDesDonnees.Fournisseur;
            lblCategorie.Text = Strings.en_CA.EntreeDesDonnees.Categorie;
            lblUniteMesure.Text = Strings.en_CA.EntreeDesDonnees.UniteMesure;
            lblLotTeinture.Text = Strings.en_CA.EntreeDesDonnees.LotTeinture;
            lblEtquitte.Text = Strings.en_CA.EntreeDesDonnees.Etiquette;
            lblCout.Text = Strings.en_CA.EntreeDesDonnees.Cout;
            lblPrixDetail.Text = Strings.en_CA.EntreeDesDonnees.PrixDetail;
            groupBox1.Text = Strings.en_CA.EntreeDesDonnees.InfoProd;
            chkModifier.Text = Strings.en_CA.EntreeDesDonnees.Modifier;
            lblProvisionTransport.Text = Strings.en_CA.EntreeDesDonnees.ProvTransport;
            lblDateCreation.Text = Strings.en_CA.EntreeDesDonnees.DateCreation;
            lblNbrUnite.Text = Strings.en_CA.EntreeDesDonnees.NbreUnite;
            lblType.Text = Strings.en_CA.EntreeDesDonnees.Type;
            groupBox2.Text = Strings.en_CA.EntreeDesDonnees.Contenant;
            chboxProduitActif.Text = Strings.en_CA.EntreeDesDonnees.Actif;
            chkBoiteComplete.Text = Strings.en_CA.EntreeDesDonnees.VendBoite;
            Text = Strings.en_CA.EntreeDesDonnees.EntreDonnees;
            lblSuccursale.Text = Strings.en_CA.EntreeDesDonnees.Succursale;
            lblStock.Text = Strings.en_CA.EntreeDesDonnees.Stock;
            lblQuantite.Text = Strings.en_CA.EntreeDesDonnees.Quantite;
            lblLocalisation.Text = Strings.en_CA.EntreeDesDonnees.Localisation;
            grpImpression.Text = Strings.en_CA.EntreeDesDonnees.ImpEtiquette;
            lblModele.Text = Strings.en_CA.EntreeDesDonnees.Modele;
            lblImprimante.Text = Strings.en_CA.EntreeDesDonnees.Imprimante;
            rdnAutomatique.Text = Strings.en_CA.EntreeDesDonnees.Automatique;
            rdnImpressionManuelle.Text = Strings.en_CA.EntreeDesDonnees.Manuelle;
            lblLongueur.Text = Strings.en_CA.EntreeDesDonnees.Longueur;
            lblLargeur.Text = Strings.en_CA.EntreeDesDonnees.Largeur;
            lblInfoMode.Text = Strings.en_CA.EntreeDesDonnees.EntreDonnees;
            lblCouleur.Text = Strings.en_CA.EntreeDesDonnees.Couleur;

            // Only in English are these controls overwritten; in any other language they keep
            // their designer text.
            if (Langue.IsAnglais())
            {
                btnLienExterne.Text = "Web link";
                chkMultipleDe.Text = "sells in multiple of";
                label1.Text = "Label printing";
                label2.Text = "Product info";
                lblMargeProfit1.Text = "Markup";
                label3.Text = "Number of copies";
                btnImprimer.Text = "Print";
                ColLotteinture.HeaderText = "Dye lot";
                lblDateExpiration.Text = "Expiration date";
                chkProduitNonTaxable.Text = "Tax free product";
                ColDateExp.HeaderText = "Exp. date";
                qToolItem1.Title = "Supplier catalog";
                qToolItem1.ToolTip = "Import from your suppliers products catalog";
                label4.Text = "Number of box / pallet";
                lblPoids.Text = "Weight";
                lblEpaisseur.Text = "Thickness";
                label86.Text = "English description";
                lblCUP.Text = "UPC / Bar code";
                label13.Text = "Manufacturer";
            }
        }

        private void Chargement()
        {
            // Users without the VoirCoutProduits permission never see the cost box, although it is
            // still filled and registered like the other fields.
            if (!Auth.Usager.Permissions.VoirCoutProduits)
                txtCout.Visible = false;

            // The empty first entry lets the purchase unit be left blank, so the positions in this
            // list are one higher than in the GetNomUAchatFrAn list.
            cmboxUAchat.Items.Add(string.Empty);

            // Each entry is a pair with the French name at index 0 and the English name at index
            // 1.
            foreach (string[] uAchat in UAchat.GetNomUAchatFrAn())
                if (Langue.IsAnglais())
                    cmboxUAchat.Items.Add(uAchat[1]);
                else cmboxUAchat.Items.Add(uAchat[0]);

            // Keeps a category when its reservation mode is anything but nonApplicable, or when it
            // is marked nonGestionInventaire. It then sorts by the description in the active
            // language, which is the same text the combo shows. For example, a nonApplicable
            // category whose inventory is managed is dropped.
            List<Categories> listeCategories = Singleton.GetInstance.LstCategories2
                .FindAll(c => c.ModeDeReservation != Categories.ModeReservation.nonApplicable || c.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                .OrderBy(c => Langue.IsAnglais() ? c.DescriptionAn : c.DescriptionFr).ToList();

            // Visibility filtering applies only at a head-office grouping site; a user whose
            // visibility is neither Regroupement nor SiegeSocial keeps the whole filtered list.
            if (Singleton.GetInstance.EstSiegeSocialRegroupement)
            {
                if (Auth.Usager.VisibiliteUsager == Usager.Visibilite.Regroupement)
                {
                    listeCategories = listeCategories.FindAll(c => c.VisibiliteCategorie == Categories.Visibilite.Regroupement);
                }
                else if (Auth.Usager.VisibiliteUsager == Usager.Visibilite.SiegeSocial)
                {
                    listeCategories = listeCategories.FindAll(c => c.VisibiliteCategorie == Categories.Visibilite.SiegeSocial);
                }
            }
            // The combo holds only the description strings, not the Categories objects.
            foreach (Categories categorie in listeCategories)
            {
                if (Langue.IsAnglais())
                    cmboxCategorie.Items.Add(categorie.DescriptionAn);
                else cmboxCategorie.Items.Add(categorie.DescriptionFr);
            }

            // Sale measures use the same French and English pair layout, but unlike purchase units
            // they get no blank entry.
            foreach (string[] mesure in Mesure.GetNomMesureFrAn())
                if (Langue.IsAnglais())
                    cmboxUVente.Items.Add(mesure[1]);
                else cmboxUVente.Items.Add(mesure[0]);

            foreach (string success in Singleton.GetInstance.GetDatabase.GetSuccursale.GetListeNomSuccursale())
            {
                cmboxSuccursale.Items.Add(success);
            }
            // Preselects the branch the user is logged into, matched by its name.
            cmboxSuccursale.SelectedItem = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(Auth.IdSuccursale);

            // Lists every printer installed on this machine as a label printer choice.
            foreach (string nomImprimante in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                cmbImprimante.Items.Add(nomImprimante);
            }

            // The default label printer is looked up for the active branch and for the counter
            // user when one is set, or for the logged-in user otherwise.
            string nomImprimanteDefaut = Singleton.GetInstance.GetDatabase.GetSuccursale.GetImprimanteEtiquetteDefaut(Singleton.GetInstance.SuccursaleActive.numero,
                Auth.UsagerComptoir == null ? Auth.Usager.Id : Auth.UsagerComptoir.Id);
            // With no stored default, the first installed printer is used; with no printers
            // installed, nothing is selected.
            if (!string.IsNullOrWhiteSpace(nomImprimanteDefaut))
                cmbImprimante.SelectedItem = nomImprimanteDefaut;
            else if (cmbImprimante.Items.Count > 0) cmbImprimante.SelectedIndex = 0;

            List<ModeleEtiquette> lstModeles = Singleton.GetInstance.GetDatabase.GetEtiquette.GetLstModeleEtiquettes();
            foreach (ModeleEtiquette modele in lstModeles)
            {
                cmbModele.Items.Add(modele.NomModele);
            }

            // The branch's default label model is matched by IdModele, and its name is selected.
            ModeleEtiquette modeleDefaut = lstModeles.Find(e => e.IdModele == Singleton.GetInstance.SuccursaleActive.ModeleDefaut);
            if (modeleDefaut != null) cmbModele.SelectedItem = modeleDefaut.NomModele;
            // Falls back to the first model when the branch has no default or no model matched.
            if (cmbModele.SelectedItem == null && cmbModele.Items.Count > 0)
                cmbModele.SelectedIndex = 0;

            // controle quantite
            fclickable = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold | FontStyle.Underline);
            fdefault = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular);
            
            // Clicking one of these boxes selects its whole content, so typing replaces the old
            // value instead of inserting into it.
            txtCout.Click += SelectAllEvent;
            txtPrixDetail.Click += SelectAllEvent;
            txtQuantite.Click += SelectAllEvent;
            txtLargeur.Click += SelectAllEvent;
            txtLongueur.Click += SelectAllEvent;
            txtEpaisseur.Click += SelectAllEvent;
            txtProvisionTransport.Click += SelectAllEvent;
            txtQteParContenant.Click += SelectAllEvent;
            txtCodeProduit.Click += SelectAllEvent;
            txtProvisionTransport.Click += SelectAllEvent;
            txtMultipleDe.Click += SelectAllEvent;

            // Registers the entry controls with EvenementControle for this form; both the
            // expiration date picker and its inner text box are listed.
            var ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] {
                txtCodeProduit, txtCouleur,
                txtCout, txtEtiquette, txtFournisseur, txtLotTeinture, txtMarquePrive, txtPrixDetail, txtQuantite, txtStyle,
                cmboxCategorie,  cmboxLocalisation, cmboxSuccursale, cmboxUVente,
                txtCup, txtDateCreation, txtLargeur, txtLongueur, txtProvisionTransport, cmboxUAchat, txtQteParContenant,
                rdnAutomatique, rdnImpressionManuelle, cmbStock, txtPiedCarreTotal, txtCollection, dtpDateExpiration, dtpDateExpiration.txtDate, txtMultipleDe, cmbPoid, txtPoid, txtEpaisseur, cmbFabricant
            });

            // Both pickers start on today's date, but the expiration text is then cleared so that
            // the field looks empty until the user fills it; ViderChamps repeats these two steps.
            dtpPriseInv.Date = DateTime.Now;
            dtpDateExpiration.Date = DateTime.Now;
            dtpDateExpiration.txtDate.ResetText();
            // The weight-unit list is data bound, so it needs an ID and Description table rather
            // than plain items.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");
            // The first row has ID -1 and an empty description and stands for "no weight unit";
            // ViderChamps returns to it by setting SelectedValue to -1.
            dt.Rows.Add(-1, string.Empty);
            foreach (Produit.MesurePoid m in Enum.GetValues(typeof(Produit.MesurePoid)))
            {
                // Each MesurePoid member becomes a row whose ID is its integer value and whose
                // description is the enum value itself, shown by name.
                dt.Rows.Add((int)m, m);
            }
            // The value and display members are set before DataSource, so binding uses the ID and
            // Description columns.
            cmbPoid.ValueMember = "ID";
            cmbPoid.DisplayMember = "Description";
            cmbPoid.DataSource = dt;

            // Opens its own connection for the manufacturer query and closes it before the using
            // block disposes the Connexion.
            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();
                string[] fabricant = Singleton.GetInstance.GetDatabase2.GetProduit.GetFabricantDistinct(connexion.MySqlCommande);
                // The same distinct manufacturer names feed both the drop-down list and its
                // autocomplete source.
                cmbFabricant.Items.AddRange(fabricant);
                cmbFabricant.AutoCompleteCustomSource.AddRange(fabricant);
                // Clears the selection so that the manufacturer starts blank.
                cmbFabricant.SelectedIndex = -1;
                connexion.MySqlCommande.Connection.Close();
            }



            // The supplier catalog menu is enabled unless GetClientLitePOS is true; a notification
            // disables it again further down.
            if (!Singleton.GetInstance.GetClientLitePOS)
                qToolItem1.Enabled = true;

            List<CatalogueFournisseur> lstConfigurationCatalogues = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstConfigurationCatalogueFournisseur();
            // Adds one submenu item per supplier type, sorted by its display name, and skips types
            // that cannot be used here.
            foreach (CatalogueFournisseur.FournisseurType type in Enum.GetValues(typeof(CatalogueFournisseur.FournisseurType)).Cast<CatalogueFournisseur.FournisseurType>().OrderBy(t => CatalogueFournisseur.TypeFournisseurToString(t)))
            {
                // The aucun and interne types never get an entry of their own; internal catalogs
                // are added per company further down.
                if (type == CatalogueFournisseur.FournisseurType.aucun || type == CatalogueFournisseur.FournisseurType.interne) continue;
                if (Singleton.GetInstance.GetModuleDistributeurActif && !CatalogueFournisseur.FournisseurPourNosDistributeurs(type)) continue; // On ne montre pas les catalogue qui sont pas une de nos banniere si le module distributeur est actif
                
                bool lienFournisseurLumen = CatalogueFournisseur.FournisseurLumen(type);
                
                // Because && binds tighter than ||, a type is skipped when it lacks the
                // configuration its kind needs. A type for which FournisseurLumen is false needs a
                // configuration with a non-blank activation key. A type for which it is true needs
                // a non-blank username, password and client number. For example, a
                // FournisseurLumen type whose only configuration has a blank password gets no menu
                // item.
                if (!(lienFournisseurLumen) && lstConfigurationCatalogues.Find(c => c.TypeFournisseur == type && !string.IsNullOrWhiteSpace(c.CleActivation)) == null ||
                    lienFournisseurLumen && lstConfigurationCatalogues.Find(c => c.TypeFournisseur == type && !string.IsNullOrWhiteSpace(c.UsernameFournisseur) && !string.IsNullOrWhiteSpace(c.PasswordFournisseur) && !string.IsNullOrWhiteSpace(c.NumeroClientFournisseur)) == null)
                    continue;

                // Each item gets a distinct ItemName built from its type, and all items share one
                // MenuItemActivated handler.
                var qToolItem = new Qios.DevSuite.Components.QToolItem(components);
                qToolItem.Title = CatalogueFournisseur.TypeFournisseurToString(type);
                qToolItem.ItemName = $"qitmCatalogueFournisseur{type}";
                qToolItem.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(qitmCatalogueFournisseur_MenuItemActivated);
                qToolItem1.MenuItems.Add(qToolItem);
            }

            // Catalogue interne
            if (Singleton.GetInstance.GetModuleCatalogueInterneActif)
            {
                // When the internal catalog module is on, each company with an internal catalog
                // gets its own item. Its ItemName uses the same prefix followed by the company's
                // Database value, and it uses the same handler.
                List<Compagnie> lstCompagnie = CatalalogueProduitFournisseur.CatalogueProduit.GetLstCompagnieAvecCatalogueInterne();
                lstCompagnie.ForEach(c =>
                {
                    var qToolItem = new Qios.DevSuite.Components.QToolItem(components);
                    qToolItem.Title = c.NomCompagnie;
                    qToolItem.ItemName = $"qitmCatalogueFournisseur{c.Database}";
                    qToolItem.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(qitmCatalogueFournisseur_MenuItemActivated);
                    qToolItem1.MenuItems.Add(qToolItem);
                }
                );
            }

            // Notification
            if (notif != null)
            {
                // Reads the transaction detail line named by the notification and then its
                // product; IdProduit and QteVendue must have values, or .Value throws.
                Entites.Transaction.Detail detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(notif.idLigneTransaction);
                Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.IdProduit.Value);
                txtCodeProduit.Text = prod.numero;
                // Calls the code box's Validating handler directly, with a null sender and null
                // arguments, as if the user had typed the code and left the box.
                txtCodeProduit_Validating(null, null);
                // The quantity is the sold quantity with its sign flipped: a QteVendue of -3 is
                // shown as 3, and one of 2 is shown as -2.
                txtQuantite.Text = Methodes.DecimalToString(detail.QteVendue.Value * -1);
                // Locks the code, quantity, search, clear, save and catalog controls, so the form
                // stays on this product and this quantity.
                txtQuantite.Enabled = false;
                txtCodeProduit.Enabled = false;
                btnRechercherProduit.Enabled = false;
                btnViderDetail.Enabled = false;
                qitmEnregistrer.Enabled = false;
                qToolItem1.Enabled = false;
            }
        }

        /// <summary>
        /// Casts the sender to TextBox, so this handler may only be attached to TextBox controls.
        /// </summary>
        private void SelectAllEvent(object sender, EventArgs e) => ((TextBox)sender).SelectAll();

        /// <summary>
        /// Empties every field and the per-product state, but puts codeProduit into the code box
        /// and re-enables it, so that entry can start again from that code.
        /// </summary>
        private void ViderChamps(string codeProduit)
        {
            txtCodeProduit.Text = codeProduit;
            txtCodeProduit.Enabled = true;
            txtCouleur.ResetText();
            txtCout.ResetText();
            txtDescription.ResetText();
            txtDescriptionAn.ResetText();
            txtEtiquette.ResetText();
            txtFournisseur.ResetText();
            txtLotTeinture.ResetText();
            txtMarquePrive.ResetText();
            txtPrixDetail.ResetText();
            txtQuantite.ResetText();
            txtStyle.ResetText();
            txtCup.ResetText();
            txtCollection.ResetText();
            txtDateCreation.ResetText();
            txtLargeur.ResetText();
            txtLongueur.ResetText();
            txtEpaisseur.ResetText();
            txtPoid.ResetText();
            txtProvisionTransport.ResetText();
            txtQteParContenant.ResetText();
            lblMargeProfit.ResetText();
            lblNomFournisseur.ResetText();
            txtPiedCarreTotal.ResetText();
            txtMultipleDe.ResetText();

            chkBoiteComplete.Checked = false;
            chkMultipleDe.Checked = false;
            chkProduitNonTaxable.Checked = false;

            // Setting SelectedIndex to -1 leaves each list with nothing selected; the weight list
            // instead goes back to its -1 "none" row through SelectedValue.
            cmboxCategorie.SelectedIndex = -1;
            cmboxLocalisation.SelectedIndex = -1;
            cmboxUVente.SelectedIndex = -1;
            cmboxUAchat.SelectedIndex = -1;
            cmbPoid.SelectedValue = -1;
            cmbFabricant.SelectedIndex = -1;
            // The quantity and location group stays disabled until another product is loaded.
            grpQuantite.Enabled = false;

            // Drops the product, catalog product and stock references, together with the location
            // and stock rows shown for them.
            produitEnCours = null;
            produitFournisseur = null;
            stockEnCours = null;
            dgvLocStck.Rows.Clear();

            // A new entry defaults to an active product with no pending changes.
            chboxProduitActif.Checked = true;
            isProduitModifie = false;
            cmbStock.Items.Clear();
            // Restores the quantity label's color, cursor and regular font.
            lblQuantite.ForeColor = SystemColors.ControlText;
            lblQuantite.Cursor = Cursors.Default;
            lblQuantite.Font = fdefault;

            // Same blank-looking expiration date as at startup: the picker holds today's date
            // while its text box is cleared.
            dtpDateExpiration.Date = DateTime.Now;
            dtpDateExpiration.txtDate.ResetText();
            // The category list is disabled after each reset.
            cmboxCategorie.Enabled = false;

            urlSaisie = string.Empty;

            // Puts back the default dye-lot label and column header text for the current language.
            if (!Langue.IsAnglais()) lblLotTeinture.Text = "Lot de teinture"; else lblLotTeinture.Text = "Dye lot";

            if (!Langue.IsAnglais()) ColLotteinture.HeaderText = "Lot de teinture"; else ColLotteinture.HeaderText = "Dye lot";
        }
    }
}
