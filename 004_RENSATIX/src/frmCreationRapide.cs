/*
 * Quick-creation form for a new product code and its first stock record. The fields can be filled
 * by hand, from an existing product found by code, barcode or style, or from a supplier or
 * internal catalog entry. Validating the code box sets produitEnCours, and Enregistrer needs that
 * field before it saves anything. Enregistrer runs its checks, calls Creer to write the product,
 * stock, branch minimums and sync records, can print a label, and then resets through ViderDetail.
 * The handlers share produitEnCours, stockEnCours, fournisseurEnCours, produitFournisseur and
 * enregistre, so any of them can change what the next save writes.
 */
using Interfaces;
using Syncfusion.Windows.Forms.Tools;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using RENSATIX.Entites;
using RENSATIX.CatalalogueProduitFournisseur;
using static RENSATIX.Comptabilite.Fournisseur;
using static RENSATIX.Entites.Produit;
using Traduction = RENSATIX.Strings.en_CA;

namespace RENSATIX
{
    public partial class frmCreationRapide : QRibbonForm
    {
        /// <summary>
        /// Supplier for the product being entered. It is set by the supplier search, supplier
        /// validation, catalog loading, and the code and style lookups, and ViderDetail clears it.
        /// txtFournisseur_Validating compares its Numero with the text box so it can skip a second
        /// lookup.
        /// </summary>
        private Comptabilite.Fournisseur fournisseurEnCours;
        /// <summary>
        /// Product being created. While it is null, Enregistrer refuses to save and the cost, price
        /// and web-link handlers do nothing. It is set by txtCodeProduit_Validating,
        /// btnCombiner_Click and ViderDetail(p).
        /// </summary>
        private Entites.Produit produitEnCours;
        /// <summary>
        /// Stock row for the product. Creer sets it after saving, and the code lookup sets it to
        /// the product's latest stock. Label printing reads it, and ViderDetail sets it back to
        /// null.
        /// </summary>
        private Entites.Stock stockEnCours;
        /// <summary>
        /// Saved-state flag. It is true after construction, a save, a reset or an existing-product
        /// load. When it is false, the reset and quit handlers offer to save before they continue.
        /// </summary>
        private bool enregistre;
        /// <summary>
        /// Purchase units in the same order as cmboxUAchat. That combo has an extra blank first
        /// item, so list index i matches combo index i + 1.
        /// </summary>
        private List<Entites.UAchat> lstUAchat;
        /// <summary>
        /// Categories shown in cmboxCategorie, after sorting and the visibility filter in
        /// Chargement.
        /// </summary>
        private List<Entites.Categories> lstCategories;
        /// <summary>
        /// Catalog product last loaded by ChargerDetails. cmboxUVente_SelectedIndexChanged uses it
        /// to recompute cost and price while the code box still shows its code.
        /// </summary>
        private CatalalogueProduitFournisseur.CatalogueProduit.Product produitFournisseur;
        private Label lblInfoMode;
        private QToolBar qToolBar4;
        private QToolItem qitmEtiquettes;
        private QToolBar qToolBar1;
        private QToolItem qitmQuit;
        private QToolItem qitmEnregistrer;
        private QRibbonCaption qRibbonCaption1;
        private Panel grpChampsObligatoires;
        private TextBox txtMarquePrive;
        private Label label5;
        private TextBox txtDescription;
        private Label label4;
        private TextBox txtCouleur;
        private Label label3;
        private TextBox txtStyle;
        private Label label2;
        private TextBox txtCodeProduit;
        private Label label1;
        private TextBox txtFournisseur;
        private Label label6;
        private PictureBox btnRechercheFournisseur;
        private Label label7;
        private ComboBox cmboxUVente;
        private Label label8;
        private ComboBox cmboxCategorie;
        private TextBox txtCout;
        private Label label9;
        private TextBox txtPrixDetail;
        private Label label10;
        private CheckBox chboxProduitActif;
        private Label label15;
        private TextBox txtCup;
        private GroupBox grpDimension;
        private TextBox txtQteParContenant;
        private Label label17;
        private ComboBox cmboxUAchat;
        private TextBox txtLargeur;
        private Label label18;
        private TextBox txtLongueur;
        private Label label19;
        private QToolItem btnViderDetail;
        private Label lblNomFournisseur;
        private ToolTip toolTip1;
        private Label lblMargeProfit;
        private Label label14;
        private PictureBox cmdRechercheProduit;
        private Label label16;
        private Label label22;
        private Label label23;
        private Label lblAsterixCout;
        private Label label24;
        private Label label25;
        private Label label26;
        private Panel grpImpression;
        private ComboBox cmbImprimante;
        private Label label30;
        private ComboBox cmbModele;
        private Label label29;
        private RadioButton rdnImpressionManuelle;
        private RadioButton rdnAutomatique;
        private Label label27;
        private Button btnCombiner;
        private TextBox txtPiedCarreTotal;
        private Label lblPiedCarreTotal;
        private Label label11;
        /// <summary>
        /// One row per branch: column 0 holds the branch name and column 1 the minimum quantity as
        /// text. Creer inserts a minimum only for rows above zero.
        /// </summary>
        private RENSATIX.CustomCtrl.CustomDataGridView dgvMinimum;
        private DataGridViewTextBoxColumn ColSuccursale;
        private DataGridViewTextBoxColumn ColMin;
        private CheckBox chkBoiteComplete;
        private Button btnLienExterne;
        /// <summary>
        /// Read back after the image-link dialog, which is given this form, closes. Its value then
        /// becomes produitEnCours.URL, which Creer copies into the saved product.
        /// </summary>
        public string LeURL { get => leURL; set => leURL = value; }
        private string leURL = "";
        private TextBox txtDescriptionAnglaise;
        private Label label86;
        private CheckBox chkMultipleDe;
        private Label label20;
        private Label label21;
        private RENSATIX.CustomCtrl.CustomTabCtrl panelInfos;
        private TabPageAdv tabInformationAdditionnelles;
        private TabPageAdv tabAcomba;
        private Label label28;
        private TextBox txtNumeroAcomba;
        private Label label31;
        private Label label33;
        private TextBox txtDescriptionAcomba;
        private Label label34;
        private Label label32;
        private TextBox txtDescriptionAcombaAn;
        private Label label35;
        private TextBox txtCollection;
        private Label label36;
        private CheckBox chkProduitNonTaxable;
        private TextBox txtEpaisseur;
        private Label lblEpaisseur;
        private TextBox txtPoid;
        private ComboBox cmbPoid;
        private Label lblPoids;
        private TextBox txtMultipleDe;
        private TextBox txtNbreBoiteParPalette;
        private Label label12;
        private QToolBar qToolBar6;
        private QToolItem qToolItem1;
        private Label label13;
        private ComboBox cmbFabricant;
        private Label label37;
        private TextBox txtCouvrance;
        private TextBox txtFacteurMultipleProcede;
        private Label label55;
        private Button btnHelpFacteurMultipleProcedes;

        /// <summary>
        /// Order matters: the controls must exist before ChargerTraduction sets their text and
        /// before Chargement fills them and hooks events. enregistre starts true so closing an
        /// untouched form asks nothing.
        /// </summary>
        public frmCreationRapide()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
            enregistre = true;
        }

        /// <summary>
        /// Clears every input and resets the minimum grid. It makes p the current product, or none
        /// when p is null, and drops the stock, supplier and catalog product. It runs on reset,
        /// after a save, when a code lookup is refused, and before catalog details are loaded.
        /// </summary>
        private void ViderDetail(Entites.Produit p)
        {
            // The cost asterisk shows again because the category it depends on is being cleared.
            lblAsterixCout.Visible = true;
            txtStyle.ResetText();
            txtCouleur.ResetText();
            txtDescription.ResetText();
            txtMarquePrive.ResetText();
            txtDescriptionAnglaise.ResetText();
            txtFournisseur.ResetText();
            cmboxCategorie.SelectedIndex = -1;
            cmboxUVente.SelectedIndex = -1;
            txtCout.ResetText();
            txtPrixDetail.ResetText();
            txtCup.ResetText();
            txtCollection.ResetText();
            txtQteParContenant.ResetText();
            txtNbreBoiteParPalette.ResetText();
            txtLongueur.ResetText();
            txtLargeur.ResetText();
            lblNomFournisseur.ResetText();
            cmboxUAchat.SelectedIndex = -1;
            lblMargeProfit.ResetText();
            txtCodeProduit.ResetText();
            txtPiedCarreTotal.ResetText();
            txtMultipleDe.ResetText();
            txtDescriptionAcomba.ResetText();
            txtDescriptionAcombaAn.ResetText();
            txtNumeroAcomba.ResetText();
            txtPoid.ResetText();
            // SelectedValue -1 selects the blank row with ID -1 that Chargement puts first in the
            // weight-unit table.
            cmbPoid.SelectedValue = -1;
            txtEpaisseur.ResetText();
            txtCouvrance.ResetText();
            txtFacteurMultipleProcede.ResetText();
            chkBoiteComplete.Checked = false;
            chkMultipleDe.Checked = false;
            chkProduitNonTaxable.Checked = false;
            cmbFabricant.ResetText();
            // Only the number comes from p. The caller fills the other fields from produitEnCours
            // afterward.
            if (p != null)
                txtCodeProduit.Text = p.numero;
            produitEnCours = p;
            stockEnCours = null;
            fournisseurEnCours = null;
            produitFournisseur = null;
            txtCodeProduit.Focus();
            // The branch rows stay in place and only each minimum goes back to zero. The "F"
            // format gives text such as "0.00" in the current culture.
            for (int i = 0; i < dgvMinimum.RowCount; i++)
            {
                dgvMinimum.Rows[i].Cells[1].Value = 0.ToString("F");
            }
        }

        /// <summary>
        /// Saves the form as a new product through a chain of checks. Each failed check highlights
        /// a field or shows a message and returns before anything is written. Once the checks pass,
        /// Creer writes the data. An optional label print follows, then the form resets for the
        /// next code.
        /// </summary>
        private void Enregistrer()
        {
            // produitEnCours stays null until a code has been validated or combined, so nothing
            // can be saved before then.
            if (produitEnCours == null)
            {
                System.Windows.Forms.MessageBox.Show(Langue.IsAnglais() ? "This product is invalid" : "Ce produit est invalide", "Attention");
                return;
            }
            if (string.IsNullOrWhiteSpace(txtCodeProduit.Text))
            {
                // The highlight colour marks the missing field. The TextChanged handlers restore
                // the normal colour once the user types.
                txtCodeProduit.BackColor = Util.GetCouleurTextbox;
                return;
            }

            // Rejects a description another product already uses. The query receives the current
            // product's id along with the text.
            if (Singleton.GetInstance.GetDatabase.GetProduit.IsExistParDescription(txtDescription.Text, produitEnCours.id))
            {
                System.Windows.Forms.MessageBox.Show(Langue.GetChaine("DescriptionExistante"), Langue.GetChaine("erreur"));
                txtDescription.BackColor = Util.GetCouleurTextbox;
                return;
            }
            if (string.IsNullOrWhiteSpace(txtDescription.Text))
            {
                txtDescription.BackColor = Util.GetCouleurTextbox;
                return;
            }

            // A category and a sales unit are both required, because Creer and the cost rule below
            // look them up by their displayed text.
            if (cmboxCategorie.SelectedIndex == -1 || cmboxUVente.SelectedIndex == -1)
            {
                System.Windows.Forms.MessageBox.Show(Langue.GetChaine("CategorieUVenteExiges"), Langue.GetChaine("erreur"));
                return;
            }

            // A product sold by the box needs a total above zero. For example, with the box
            // checked and a total of "0", the save stops and focus moves to the total field.
            if (chkBoiteComplete.Checked && Methodes.champDouble(txtPiedCarreTotal.Text) <= 0)
            {
                System.Windows.Forms.MessageBox.Show(Langue.IsAnglais() ? "The parameter \"Sells to the box\" is checked and therefore it is mandatory to enter the total square foot for this product" : "Le paramètre « Se vend à la boîte » est coché et donc il est obligatoire de saisir le pied carré total pour ce produit", "Attention");
                txtPiedCarreTotal.Focus();
                txtPiedCarreTotal.BackColor = Util.GetCouleurTextbox;
                return;
            }
            if (chkMultipleDe.Checked && Methodes.champDouble(txtMultipleDe.Text) <= 0)
            {
                System.Windows.Forms.MessageBox.Show(Langue.IsAnglais() ? "The parameter \"Sells in multiples of\" is checked and therefore it is mandatory to enter the multiple quantity for this product" : "Le paramètre « Se vend en multiple » est coché et donc il est obligatoire de saisir la quantité en multiple pour ce produit", "Attention");
                txtMultipleDe.Focus();
                txtMultipleDe.BackColor = Util.GetCouleurTextbox;
                return;
            }

            // The category is found by its display text, matched against both the English and
            // French descriptions, so the match works whichever language filled the combo.
            Entites.Categories categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.DescriptionAn == (string)cmboxCategorie.SelectedItem || c.DescriptionFr == (string)cmboxCategorie.SelectedItem);
            // Cost becomes required when the category has a reservation mode other than
            // nonApplicable, or when it is flagged nonGestionInventaire. A blank cost or one of
            // zero or less then blocks the save.
            if (categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
            {
                if (string.IsNullOrWhiteSpace(txtCout.Text) || Methodes.champDouble(txtCout.Text) <= 0)
                {
                    txtCout.BackColor = Util.GetCouleurTextbox;
                    return;
                }
            }
            // If the code box still has focus, its Validating handler is run directly. That way
            // produitEnCours matches the typed code before the existence test below.
            if (txtCodeProduit.Focused)
            {
                txtCodeProduit_Validating(null, null);
            }
            // The validation just run may have cleared the box, for example when the code is
            // already used as a product set.
            if (string.IsNullOrWhiteSpace(txtCodeProduit.Text))
            {
                return;
            }
            // Only products that do not exist yet can be created here.
            if (produitEnCours.IsExisting())
            {
                System.Windows.Forms.MessageBox.Show(Langue.GetChaine("ProduitExistant"), "Attention");
                return;
            }

            // The sales-quantity rule check happens only when the typed supplier number matches a
            // supplier.
            Comptabilite.Fournisseur f = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text);
            if (f != null)
            {
                // A rule may be stored for this category and supplier pair. Without one, the
                // form's own check boxes are used as they are.
                Entites.Categories.ControleQteVendueFournisseur controle = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetControleQteVendue(categorie.IdCategorie, f.IdFournisseur);
                if (controle != null)
                {
                    // The form's current rule comes from the two check boxes. Box sale wins when
                    // both are checked; with neither checked the rule is aucun.
                    Entites.Produit.ControleDeLaQuantite quantite = Entites.Produit.ControleDeLaQuantite.aucun;
                    if (chkBoiteComplete.Checked)
                        quantite = Entites.Produit.ControleDeLaQuantite.seVendALaBoite;
                    else if (chkMultipleDe.Checked)
                        quantite = Entites.Produit.ControleDeLaQuantite.seVendEnMultipleDe;

                    // When the stored rule differs, the user decides. Answering No keeps the
                    // form's setting and the save goes on.
                    if (quantite != controle.ControleQteVendue)
                    {
                        string msg = "Le fournisseur sélectionné a été configuré pour que le contrôle de la quantité vendue de la catégorie choisie soit « " + Entites.Produit.ControleDeLaQuantiteVendueToString(controle.ControleQteVendue) + " » , désirez-vous l'appliquer?";
                        if (Langue.IsAnglais())
                            msg = "The selected supplier  has been configured so that the control of the quantity sold of the chosen category is \" " + Entites.Produit.ControleDeLaQuantiteVendueToString(controle.ControleQteVendue) + " \" , would you like to apply it?";
                        if (System.Windows.Forms.MessageBox.Show(msg, "Attention", System.Windows.Forms.MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.Yes))
                        {
                            if (controle.ControleQteVendue == Entites.Produit.ControleDeLaQuantite.aucun)
                            {
                                chkBoiteComplete.Checked = false;
                                chkMultipleDe.Checked = false;
                            }
                            else if (controle.ControleQteVendue == Entites.Produit.ControleDeLaQuantite.seVendALaBoite)
                            {
                                // The handler is detached so that setting Checked does not trigger
                                // its focus and highlight logic. It is reattached on both exit
                                // paths so later clicks still reach it.
                                chkBoiteComplete.CheckedChanged -= chkBoiteComplete_CheckedChanged;
                                chkBoiteComplete.Checked = true;
                                chkMultipleDe.Checked = false;
                                // A box rule needs a positive total. When the total is missing,
                                // the save stops here so the user can enter it.
                                if (Methodes.champDouble(txtPiedCarreTotal.Text) <= 0)
                                {
                                    txtPiedCarreTotal.Focus();
                                    txtPiedCarreTotal.BackColor = Util.GetCouleurTextbox;
                                    chkBoiteComplete.CheckedChanged += chkBoiteComplete_CheckedChanged;
                                    return;
                                }
                                chkBoiteComplete.CheckedChanged += chkBoiteComplete_CheckedChanged;
                            }
                            else if (controle.ControleQteVendue == Entites.Produit.ControleDeLaQuantite.seVendEnMultipleDe)
                            {
                                // The multiple-of handler is detached like the box handler above.
                                // Because that handler normally enables txtMultipleDe, the field
                                // is enabled by hand here.
                                chkMultipleDe.CheckedChanged -= chkMultipleDe_CheckedChanged;
                                chkMultipleDe.Checked = true;
                                chkBoiteComplete.Checked = false;
                                txtMultipleDe.Enabled = true;
                                if (Methodes.champDouble(txtMultipleDe.Text) <= 0)
                                {
                                    txtMultipleDe.Focus();
                                    txtMultipleDe.BackColor = Util.GetCouleurTextbox;
                                    chkMultipleDe.CheckedChanged += chkMultipleDe_CheckedChanged;
                                    return;
                                }
                                chkMultipleDe.CheckedChanged += chkMultipleDe_CheckedChanged;
                            }
                        }
                    }
                }
            }
            // Creer writes the product and stock and sets stockEnCours. The label code below reads
            // stockEnCours, not the returned product.
            Entites.Produit creation = Creer();
            // Automatic printing needs a stock-at-location record. It is built for the branch's
            // default location with quantity 0.
            if (rdnAutomatique.Checked)
            {
                Entites.LocalisationStock etSt = new Entites.LocalisationStock();
                Entites.Localisation loc = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParDefault(Auth.IdSuccursale));
                etSt.idLocalisation = loc.Id;
                etSt.idStock = stockEnCours.id;
                etSt.idSuccursale = loc.IdSuccursale;
                etSt.nom = loc.Nom;
                etSt.quantite = 0;
                // With both a printer and a model selected, the label is printed on a background
                // task. Otherwise the label dialog opens modally for a manual choice.
                if (cmbImprimante.SelectedIndex > -1 && cmbModele.SelectedIndex > -1)
                {
                    string imprimante = (string)cmbImprimante.SelectedItem;
                    string modele = (string)cmbModele.SelectedItem;
                    // Processe gets the stock object before ViderDetail sets stockEnCours to null,
                    // so it keeps that object.
                    Processe process = new Processe(imprimante, Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParNom(modele), stockEnCours, etSt);

                    // Printing runs on a thread-pool task, so the form resets without waiting for
                    // it to finish.
                    Task.Run(() =>
                     {
                         process.ImprimerNouvelleEtiquette();
                     });
                }
                else
                {
                    frmEtiquette formEtiquette = new frmEtiquette(stockEnCours, etSt);
                    formEtiquette.ShowDialog();
                }
            }

            // ViderDetail(null) leaves no current product, so the next save needs a new code
            // first.
            ViderDetail(null);
            txtCodeProduit.ResetText();
            txtCodeProduit.Focus();
            enregistre = true;
        }

        /// <summary>
        /// Builds a product from the fields and saves it when its number is new. It then re-reads
        /// the id by number, adds the sync records, saves the first stock row with the branch
        /// minimums and transport provision, and reloads stockEnCours. It returns null when there
        /// is no current product.
        /// </summary>
        private Entites.Produit Creer()
        {
            if (produitEnCours == null)
                return null;
            Entites.Produit p;
            Entites.Stock st = new Entites.Stock();
            bool creationNouveau = false;
            // The lookup uses the code text as typed, while the number stored at the next step is
            // trimmed. When a product is found it is updated in memory but not saved again below.
            p = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtCodeProduit.Text);
            if (p == null)
            {
                p = new Entites.Produit();
                creationNouveau = true;
            }
            p.numero = txtCodeProduit.Text.Trim();
            p.descriptionFr = txtDescription.Text;
            // A blank English description falls back to the French text.
            if (string.IsNullOrWhiteSpace(txtDescriptionAnglaise.Text))
                p.descriptionAn = txtDescription.Text;
            else
                p.descriptionAn = txtDescriptionAnglaise.Text.Trim();
            p.marquePriveeFr = txtMarquePrive.Text;
            // One private-brand value is used for both languages.
            p.marquePriveeAn = txtMarquePrive.Text;
            // The URL comes from produitEnCours, where the web-link button stores it, because the
            // form has no field for it.
            p.URL = produitEnCours.URL;
            p.Style = txtStyle.Text.Trim();
            p.Couleur = txtCouleur.Text.Trim();
            p.Longueur = Methodes.champFloat(txtLongueur.Text);
            p.Largeur = Methodes.champFloat(txtLargeur.Text);
            // The purchase unit id is resolved from the selected text only when the combo has a
            // selection.
            if (cmboxUAchat.SelectedItem != null)
                p.IdUniteAchat = Entites.UAchat.GetIdParDesc((string)cmboxUAchat.SelectedItem);
            p.Poid = Methodes.champDecimal(txtPoid.Text.Trim());
            // SelectedValue is the table's ID column. The blank row gives -1, which is cast to
            // MesurePoid.
            p.UniteMesurePoid = (MesurePoid)Convert.ToInt16(cmbPoid.SelectedValue);
            p.Epaisseur = Methodes.champDecimal(txtEpaisseur.Text.Trim());
            p.EnMultipleDe = Methodes.champDecimal(txtMultipleDe.Text.Trim());
            p.Fabricant = cmbFabricant.Text.Trim();
            p.Couvrance = Methodes.champDecimal(txtCouvrance.Text.Trim());
            p.FacteurMultipleProcede = Methodes.champDecimal(txtFacteurMultipleProcede.Text.Trim());
            if (p.URL == null)
                p.URL = string.Empty;
            // Maps the check boxes to a rule, checking box sale before multiple-of.
            if (!chkBoiteComplete.Checked && !chkMultipleDe.Checked)
                p.ControleQuantite = ControleDeLaQuantite.aucun;
            else if (chkBoiteComplete.Checked)
                p.ControleQuantite = ControleDeLaQuantite.seVendALaBoite;
            else if (chkMultipleDe.Checked)
                p.ControleQuantite = ControleDeLaQuantite.seVendEnMultipleDe;

            // The sales unit is resolved by its displayed description. If none is found, unit 0 is
            // stored.
            Entites.Mesure uniteVente = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParDesc((string)cmboxUVente.SelectedItem);
            if (uniteVente != null)
            {
                p.uniteMesure = uniteVente.Id;
            }
            else
            {
                p.uniteMesure = 0;
            }
            // The same display-text category match as in Enregistrer. If none is found, category 0
            // is stored.
            Entites.Categories c = Entites.Singleton.GetInstance.LstCategories2.Find(c1 => c1.DescriptionAn == (string)cmboxCategorie.SelectedItem || c1.DescriptionFr == (string)cmboxCategorie.SelectedItem);
            if (c != null)
            {
                p.categorie = c.IdCategorie;
            }
            else
            {
                p.categorie = 0;
            }
            p.coutMoyen = Methodes.champDouble(txtCout.Text);
            p.CUP = txtCup.Text.Trim();
            p.Collection = txtCollection.Text.Trim();
            p.actif = chboxProduitActif.Checked;
            // The external product number is copied only when that singleton flag is on.
            if (Singleton.GetInstance.GetSiegeSolvariaActif)
                p.CodeSolvaria = txtNumeroAcomba.Text;
            p.EstNonTaxable = chkProduitNonTaxable.Checked;
            // Only a new product is written here. An existing number keeps its stored record.
            if (creationNouveau)
            {
                Entites.Produit.EnregistrerProduit(p);
            }
            // Reading the id back by number gives p a valid id in both cases, which the rows below
            // need.
            int idProduit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParNumProduit(p.numero);
            p.id = idProduit;
            // Records a new-product change entry, but only at a group head office with product
            // sync turned on.
            if (Singleton.GetInstance.EstSiegeSocialRegroupement && Singleton.GetInstance.SynchronisationProduitRegroupement)
            {
                Produit.ProduitSolvariaChangement pfc = new Produit.ProduitSolvariaChangement(p.id, "1", Produit.ProduitSolvariaChangement.TypeChangement.NouveauProduit);
                pfc.Insert();
            }

            Parametre.Configuration configSucc = new Parametre.Configuration(null, null, true);
            if (Singleton.GetInstance.SynchronisationProduitRegroupement)
            {
                // With product sync on, a status row is inserted for the product. Its head-office
                // flag comes from the singleton.
                Produit.ProduitSolvaria solvaria = new Produit.ProduitSolvaria(p.id, Produit.StatutSolvaria.nonApplicable, null, false, false, Singleton.GetInstance.EstSiegeSocialRegroupement, false);
                solvaria.Insert();
            }
            st.idProduit = idProduit;
            // Stock number 1 is used when the category generates stock and 0 otherwise. The same
            // number is used to find the saved row again below.
            if (c != null && c.ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
            {
                st.numero = 1;
            }
            else
            {
                st.numero = 0;
            }
            // Inserts a branch minimum only for rows above zero. For example, rows "0.00" and
            // "5.00" produce one insert with minimum 5, for the branch whose id matches the name
            // in column 0.
            for (int i = 0; i < dgvMinimum.RowCount; i++)
            {
                if (Methodes.champDouble((string)dgvMinimum.Rows[i].Cells[1].Value) > 0)
                {
                    Entites.SuccursaleProduit sp = new Entites.SuccursaleProduit(Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)dgvMinimum.Rows[i].Cells[0].Value), p.id);
                    sp.Minimum = Methodes.champDouble((string)dgvMinimum.Rows[i].Cells[1].Value);
                    sp.Insert();
                }
            }
            // The transport provision comes from the supplier's agreement for this category. Only
            // a positive unit provision is copied onto the stock.
            Comptabilite.Fournisseur fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text);
            if (fournisseur != null)
            {
                Entente.Detail ent = Entites.Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetDetail(fournisseur.IdFournisseur, p.categorie);

                if (ent != null && ent.ProvisionUnitaire > 0)
                    st.prixTransport = ent.ProvisionUnitaire;
            }
            // The first stock starts empty: quantity 0, blank lot, label and order number. The
            // purchase cost also becomes the last cost.
            st.dateDebut = DateTime.Now;
            st.lotTeinture = "";
            st.etiquette = "";
            st.PrixDetail = Methodes.champDouble(txtPrixDetail.Text);
            st.quantiteDebut = 0;
            st.bonCommande = string.Empty;
            st.fournisseur = txtFournisseur.Text;
            st.coutAchat = Methodes.champDouble(txtCout.Text);
            st.IdSuccursale = Auth.IdSuccursale;
            st.DernierCout = st.coutAchat;
            st.NbreUnite = Methodes.champDecimal(txtQteParContenant.Text.Trim());
            st.ContenantTotal = Methodes.champDecimal(txtPiedCarreTotal.Text.Trim());
            st.BoiteParPalette = Methodes.champDecimal(txtNbreBoiteParPalette.Text.Trim());
            Entites.Stock.EnregistrerStock(st);
            // The saved row is read back by stock number and product id, which gives stockEnCours
            // its database id.
            stockEnCours = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduitetNumStock(st.numero, idProduit);
            // Builds an inventory movement for the creation, with quantity 0, the creationCode
            // source and the creer action.
            Entites.MouvementInv mvi = new Entites.MouvementInv(p.id, stockEnCours.id, string.Empty, string.Empty, 0, MouvementInv.Provenance.creationCode, MouvementInv.ActionPosee.creer, Auth.IdSuccursale, 0);

            return p;
        }

        /// <summary>
        /// Prints a label for the product's latest stock at the branch's default location. It uses
        /// the printer and model tied to the branch's default model id, and when no printer name is
        /// found it prints nothing.
        /// </summary>
        private void ImpressionAutomatique(Entites.Produit p)
        {
            Entites.Stock st = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(p.id);
            Entites.LocalisationStock etSt = new Entites.LocalisationStock();
            Entites.Localisation loc = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParDefault(Auth.IdSuccursale));
            etSt.idLocalisation = loc.Id;
            etSt.idStock = st.id;
            etSt.idSuccursale = loc.IdSuccursale;
            etSt.nom = loc.Nom;
            etSt.quantite = 0;

            // PrinterSettings only carries the printer name to the empty-name test and the print
            // call.
            PrinterSettings printerSettings = new PrinterSettings();
            printerSettings.PrinterName = Singleton.GetInstance.GetDatabase.GetEtiquette.GetNomImprimanteEtiquetteParId(Singleton.GetInstance.SuccursaleActive.ModeleDefaut);
            if (string.IsNullOrWhiteSpace(printerSettings.PrinterName))
            {
            }
            else
                Methodes.ImprimerEtiquette(st, etSt, Entites.Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParId(Entites.Singleton.GetInstance.SuccursaleActive.ModeleDefaut), printerSettings.PrinterName);
        }

        /// <summary>
        /// Fills the combos, the minimum grid, the weight-unit table, the manufacturer list and the
        /// catalog menu. It also hooks the shared entry behaviour and select-all clicks. The
        /// constructor calls it once.
        /// </summary>
        private void Chargement()
        {
            // Categories are sorted by their description in the active language, which is also the
            // text added to the combo.
            lstCategories = Entites.Singleton.GetInstance.LstCategories2.OrderBy(c => Langue.IsAnglais() ? c.DescriptionAn : c.DescriptionFr).ToList();
            List<Entites.Mesure> lstMesures = Entites.Singleton.GetInstance.GetDatabase.GetUniteVente.GetLstUniteVente().OrderBy(c => c.Code).ToList();
            List<Entites.UAchat> lstUnitesAchat = Entites.UAchat.GetListe();
            // The visibility filter applies only at a group head office. A Regroupement or
            // SiegeSocial user sees only categories with the same visibility; other users keep the
            // full list.
            if (Entites.Singleton.GetInstance.EstSiegeSocialRegroupement)
            {
                if (Auth.Usager.VisibiliteUsager == Entites.Usager.Visibilite.Regroupement)
                    lstCategories = lstCategories.FindAll(c => c.VisibiliteCategorie == Entites.Categories.Visibilite.Regroupement);
                else if (Auth.Usager.VisibiliteUsager == Entites.Usager.Visibilite.SiegeSocial)
                    lstCategories = lstCategories.FindAll(c => c.VisibiliteCategorie == Entites.Categories.Visibilite.SiegeSocial);
            }

            foreach (Entites.Categories cat in lstCategories)
            {
                if (Langue.IsAnglais())
                {
                    cmboxCategorie.Items.Add(cat.DescriptionAn);
                }
                else
                {
                    cmboxCategorie.Items.Add(cat.DescriptionFr);
                }
            }
            foreach (Entites.Mesure m in lstMesures)
            {
                if (Langue.IsAnglais())
                {
                    // Sales units are shown in upper case, and every later selection by text also
                    // upper-cases the description so it matches.
                    cmboxUVente.Items.Add(m.DescriptionAn.ToUpper());
                }
                else
                {
                    cmboxUVente.Items.Add(m.Description.ToUpper());
                }
            }

            // The blank first item lets the purchase unit stay empty. lstUAchat gets no blank
            // entry, which causes the one-item offset.
            lstUAchat = new List<Entites.UAchat>();
            cmboxUAchat.Items.Add(string.Empty);
            foreach (Entites.UAchat ac in lstUnitesAchat)
            {
                if (Langue.IsAnglais())
                {
                    lstUAchat.Add(ac);
                    cmboxUAchat.Items.Add(ac.descriptionAn.ToUpper());
                }
                else
                {
                    lstUAchat.Add(ac);
                    cmboxUAchat.Items.Add(ac.descriptionFr.ToUpper());
                }
            }
            // Lists the printers installed on this machine.
            foreach (string imprimante in PrinterSettings.InstalledPrinters)
            {
                cmbImprimante.Items.Add(imprimante);
            }
            // The default label printer is stored per branch and user. The counter user is used
            // when one is logged in, otherwise the main user. When there is no default, the first
            // printer is selected.
            string imprimanteDefaut = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetImprimanteEtiquetteDefaut(Entites.Singleton.GetInstance.SuccursaleActive.numero, Auth.UsagerComptoir == null ? Auth.Usager.Id : Auth.UsagerComptoir.Id);
            if (!string.IsNullOrWhiteSpace(imprimanteDefaut))
                cmbImprimante.SelectedItem = imprimanteDefaut;
            else if (cmbImprimante.Items.Count > 0)
                cmbImprimante.SelectedIndex = 0;
            List<Etiquettes.ModeleEtiquette> lstModele = Entites.Singleton.GetInstance.GetDatabase.GetEtiquette.GetLstModeleEtiquettes();

            foreach (Etiquettes.ModeleEtiquette m in lstModele)
            {
                cmbModele.Items.Add(m.NomModele);
            }
            // The branch's default model is preselected. If it is not in the list, the first model
            // is used.
            Etiquettes.ModeleEtiquette et = lstModele.Find(e => e.IdModele == Singleton.GetInstance.SuccursaleActive.ModeleDefaut);
            if (et != null)
                cmbModele.SelectedItem = et.NomModele;
            if (cmbModele.SelectedItem == null && cmbModele.Items.Count > 0)
                cmbModele.SelectedIndex = 0;
            // These controls are registered with EvenementControle on this form.
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(txtCodeProduit, txtCouleur, txtCout, txtCup, txtDescription, txtFournisseur, txtLargeur, txtLongueur, txtMarquePrive,
                        txtPrixDetail, txtQteParContenant, txtStyle, cmboxCategorie, cmboxUAchat, cmboxUVente, txtPiedCarreTotal, txtCollection,
                        cmbPoid, txtPoid, txtEpaisseur, txtMultipleDe, txtNbreBoiteParPalette, cmbFabricant, txtCouvrance, txtFacteurMultipleProcede);
            // A click selects all the text, so a new value replaces the old one.
            txtCodeProduit.Click += SelectAllEvent;
            txtCout.Click += SelectAllEvent;
            txtPrixDetail.Click += SelectAllEvent;
            txtQteParContenant.Click += SelectAllEvent;
            txtLongueur.Click += SelectAllEvent;
            txtLargeur.Click += SelectAllEvent;
            txtMultipleDe.Click += SelectAllEvent;
            txtNbreBoiteParPalette.Click += SelectAllEvent;
            txtCouvrance.Click += SelectAllEvent;
            txtFacteurMultipleProcede.Click += SelectAllEvent;
            toolTip1.SetToolTip(btnCombiner, "Combiner le style et la couleur pour un nouveau code de produit");
            // One grid row per branch name, each starting at a minimum of "0.00".
            List<String> succursales = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetListeNomSuccursale();
            foreach (string s in succursales)
            {
                int index = dgvMinimum.Rows.Add();
                dgvMinimum.Rows[index].Cells[0].Value = s;
                dgvMinimum.Rows[index].Cells[1].Value = 0.ToString("F");
            }
            // The weight-unit combo is bound to a table with a blank row (ID -1) followed by one
            // row per MesurePoid value. The enum value sits in the Description column and displays
            // as its name.
            var datasource = new DataTable();
            datasource.Columns.Add("ID", typeof(int));
            datasource.Columns.Add("Description");
            datasource.Rows.Add(-1, string.Empty);
            foreach (Entites.Produit.MesurePoid code in Enum.GetValues(typeof(Entites.Produit.MesurePoid)).Cast<Entites.Produit.MesurePoid>())
            {
                datasource.Rows.Add((int)code, code);
            }
            cmbPoid.ValueMember = "ID";
            cmbPoid.DisplayMember = "Description";
            cmbPoid.DataSource = datasource;
            // When the manufacturing module is off, the process-factor label, box and help button
            // are hidden.
            if (!Entites.Singleton.GetInstance.GetModuleFabricationActif)
            {
                label55.Visible = txtFacteurMultipleProcede.Visible = btnHelpFacteurMultipleProcedes.Visible = false;
            }
            // The manufacturer list uses its own connection, which is opened and closed around the
            // query. The same distinct names fill the combo items and its autocomplete source.
            using (Connexion bd = new Connexion(true))
            {
                bd.MySqlCommande.Connection.Open();

                string[] fabriquants = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetFabricantDistinct(bd.MySqlCommande, "");
                cmbFabricant.Items.AddRange(fabriquants);
                cmbFabricant.AutoCompleteCustomSource.AddRange(fabriquants);
                cmbFabricant.SelectedIndex = -1;

                bd.MySqlCommande.Connection.Close();
            }
            // The supplier catalog menu is enabled unless the client runs in lite POS mode.
            if (Entites.Singleton.GetInstance.GetClientLitePOS == false)
                qToolItem1.Enabled = true;
            List<CatalogueFournisseur> configs = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstConfigurationCatalogueFournisseur();
            // Builds one menu item per supplier type, sorted by display name. It skips aucun and
            // interne, and skips non-distributor types when the distributor module is on. It also
            // skips types without a usable configuration: types that need a login require a
            // username, password and customer number, and the others require an activation key.
            foreach (CatalogueFournisseur.FournisseurType type in Enum.GetValues(typeof(CatalogueFournisseur.FournisseurType)).Cast<CatalogueFournisseur.FournisseurType>().OrderBy(t => CatalogueFournisseur.TypeFournisseurToString(t)))
            {
                if (type == CatalogueFournisseur.FournisseurType.aucun || type == CatalogueFournisseur.FournisseurType.interne)
                    continue;
                if (Singleton.GetInstance.GetModuleDistributeurActif && !CatalogueFournisseur.FournisseurPourNosDistributeurs(type))
                    continue;
                if (!(CatalogueFournisseur.FournisseurLumen(type) || configs.Find(c => c.TypeFournisseur == type && !string.IsNullOrWhiteSpace(c.CleActivation)) != null)
                    || (CatalogueFournisseur.FournisseurLumen(type) && configs.Find(c => c.TypeFournisseur == type && !string.IsNullOrWhiteSpace(c.UsernameFournisseur)
                    && !string.IsNullOrWhiteSpace(c.PasswordFournisseur) && !string.IsNullOrWhiteSpace(c.NumeroClientFournisseur)) == null))
                    continue;
                QToolItem item = new QToolItem(components);
                item.Title = CatalogueFournisseur.TypeFournisseurToString(type);
                // The item name is the prefix plus the type name.
                // qitmCatalogueFournisseur_MenuItemActivated removes the prefix to get the type
                // back.
                item.ItemName = "qitmCatalogueFournisseur" + type.ToString();
                item.MenuItemActivated += new QMenuEventHandler(qitmCatalogueFournisseur_MenuItemActivated);
                qToolItem1.MenuItems.Add(item);
            }
            // Internal-catalog companies get an item named with their database, so the same
            // handler receives the database name.
            if (Singleton.GetInstance.GetModuleCatalogueInterneActif)
            {
                List<RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit.Compagnie> lstCompagnie = RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit.GetLstCompagnieAvecCatalogueInterne();
                lstCompagnie.ForEach(c =>
                {
                    QToolItem item = new QToolItem(components);
                    item.Title = c.NomCompagnie;
                    item.ItemName = "qitmCatalogueFournisseur" + c.Database;
                    item.MenuItemActivated += new QMenuEventHandler(qitmCatalogueFournisseur_MenuItemActivated);
                    qToolItem1.MenuItems.Add(item);
                });
            }
        }

        /// <summary>
        /// Shared by the numeric boxes hooked in Chargement. The sender must be a TextBox.
        /// </summary>
        private void SelectAllEvent(object sender, EventArgs e)
        {
            TextBox t = (TextBox)sender;
            t.SelectAll();
        }

        /// <summary>
        /// Sets the labels from the Traduction strings. When English is active, it then writes
        /// fixed English text into the labels the strings do not cover; otherwise those labels keep
        /// their current text.
        /// </summary>
        private void ChargerTraduction()
        {
            Text = Traduction.CreationDesCode.CreationCode;
            grpChampsObligatoires.Text = Traduction.CreationDesCode.ChampsObligatoire;
            label21.Text = Traduction.CreationDesCode.ChampsObligatoire;
            label25.Text = Traduction.CreationDesCode.ChampsPrecede;
            lblInfoMode.Text = Traduction.CreationDesCode.CreationCode;
            label1.Text = Traduction.CreationDesCode.CodeProd;
            chboxProduitActif.Text = Traduction.CreationDesCode.Actif;
            label2.Text = Traduction.CreationDesCode.Style;
            label3.Text = Traduction.CreationDesCode.Couleur;
            label4.Text = Traduction.CreationDesCode.Description;
            label5.Text = Traduction.CreationDesCode.MarquePrive;
            label6.Text = Traduction.CreationDesCode.Fournisseur;
            label7.Text = Traduction.CreationDesCode.Categorie;
            label8.Text = Traduction.CreationDesCode.UniteMesure;
            label9.Text = Traduction.CreationDesCode.Cout;
            label10.Text = Traduction.CreationDesCode.PrixDetail;
            grpDimension.Text = Traduction.CreationDesCode.Contenant;
            label17.Text = Traduction.CreationDesCode.NbreUnite;
            label27.Text = Traduction.CreationDesCode.Type;
            label19.Text = Traduction.CreationDesCode.Longueur;
            label18.Text = Traduction.CreationDesCode.Largeur;
            chkBoiteComplete.Text = Traduction.CreationDesCode.VendBoite;
            grpImpression.Text = Traduction.CreationDesCode.ImpEtiquette;
            label20.Text = Traduction.CreationDesCode.ImpEtiquette;
            label29.Text = Traduction.CreationDesCode.Modele;
            label30.Text = Traduction.CreationDesCode.Imprimante;
            rdnAutomatique.Text = Traduction.CreationDesCode.Automatique;
            rdnImpressionManuelle.Text = Traduction.CreationDesCode.Manuelle;
            label11.Text = Traduction.CreationDesCode.GestionQteMinimum;
            dgvMinimum.Columns[0].HeaderText = Traduction.CreationDesCode.Succursale;
            dgvMinimum.Columns[1].HeaderText = Traduction.CreationDesCode.Minimum;
            if (Langue.IsAnglais())
            {
                btnLienExterne.Text = "Web link";
                chkMultipleDe.Text = "Sells in multiples of";
                label14.Text = "Markup";
                tabInformationAdditionnelles.Text = "Additional informations";
                label31.Text = "Acomba product number";
                label34.Text = "Acomba description";
                label35.Text = "Acomba english description";
                lblEpaisseur.Text = "Thickness";
                lblPoids.Text = "Weight";
                chkProduitNonTaxable.Text = "Tax free product";
                label12.Text = "Number of box / pallet";
                qToolItem1.Title = "Supplier catalog";
                qToolItem1.ToolTip = "Import from your suppliers products catalog";
                label86.Text = "English description";
                label15.Text = "UPC / Bar code";
                label13.Text = "Manufacturer";
                label37.Text = "Coverage";
                label55.Text = "Process factor";
            }
        }

        /// <summary>
        /// Fills the form from a catalog product after clearing it. Optional values are copied only
        /// when present or positive. ViderDetail(null) leaves produitEnCours null until
        /// txtCodeProduit_Validating runs on the loaded code.
        /// </summary>
        private void ChargerDetails(CatalalogueProduitFournisseur.CatalogueProduit.Product produitFournisseur, int idfournisseur)
        {
            ViderDetail(null);
            // this is needed because the parameter has the same name as the field.
            this.produitFournisseur = produitFournisseur;
            txtCodeProduit.Text = produitFournisseur.CodeProduitCompagnie;
            // Cost and MSRP are shown in currency format, the same format the cost and price
            // handlers write back.
            txtCout.Text = produitFournisseur.Cout.ToString("C");
            if (produitFournisseur.MSRP > 0)
                txtPrixDetail.Text = produitFournisseur.MSRP.ToString("C");
            txtDescription.Text = produitFournisseur.TitleFr.ToUpper();
            txtDescriptionAnglaise.Text = produitFournisseur.TitleAn.ToUpper();
            if (!string.IsNullOrEmpty(produitFournisseur.Style))
                txtStyle.Text = produitFournisseur.Style.ToUpper();
            if (!string.IsNullOrEmpty(produitFournisseur.Couleur))
                txtCouleur.Text = produitFournisseur.Couleur.ToUpper();
            if (!string.IsNullOrEmpty(produitFournisseur.CodeBarre))
                txtCup.Text = produitFournisseur.CodeBarre.ToUpper();
            if (!string.IsNullOrWhiteSpace(produitFournisseur.Collection))
                txtCollection.Text = produitFournisseur.Collection.ToUpper();
            if (produitFournisseur.NbreUnite > 0)
                txtQteParContenant.Text = Methodes.DecimalToString(produitFournisseur.NbreUnite);

            if (produitFournisseur.QteTotal > 0)
            {
                txtPiedCarreTotal.Text = Methodes.DecimalToString(produitFournisseur.QteTotal);
            }
            if (produitFournisseur.NbreBoiteParPalette > 0)
                txtNbreBoiteParPalette.Text = Methodes.DecimalToString(produitFournisseur.NbreBoiteParPalette);
            decimal longueur = produitFournisseur.Longueur;
            decimal largeur = produitFournisseur.Largeur;
            // The supplier is loaded by id, so its number and name can be shown even though the
            // user never typed them.
            fournisseurEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idfournisseur);
            if (fournisseurEnCours != null)
            {
                lblNomFournisseur.Text = fournisseurEnCours.Nom;
                txtFournisseur.Text = fournisseurEnCours.Numero;
                var config = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseur(idfournisseur);
                // For the cerodem type, length and width are divided by 25.4 and rounded away from
                // zero to two decimals. For example, 254 becomes 10.00 and 100 becomes 3.94.
                if (config != null && config.TypeFournisseur == CatalogueFournisseur.FournisseurType.cerodem)
                {
                    longueur = Math.Round((longueur / 25.4m), 2, MidpointRounding.AwayFromZero);
                    largeur = Math.Round((largeur / 25.4m), 2, MidpointRounding.AwayFromZero);
                }
            }
            // The tests use the catalog's raw values, and the text uses the converted ones.
            if (produitFournisseur.Longueur > 0)
                txtLongueur.Text = Methodes.DecimalToString(longueur);
            if (produitFournisseur.Largeur > 0)
                txtLargeur.Text = Methodes.DecimalToString(largeur);
            if (produitFournisseur.Epaisseur > 0)
                txtEpaisseur.Text = Methodes.DecimalToString(produitFournisseur.Epaisseur);
            if (produitFournisseur.Poids > 0)
                txtPoid.Text = Methodes.DecimalToString(produitFournisseur.Poids);
            if (produitFournisseur.UniteMesurePoids.HasValue)
                cmbPoid.SelectedValue = (int)produitFournisseur.UniteMesurePoids.Value;
            // The sales unit is the first measure matching on code, description in either
            // language, or measure type. A type match alone is enough to select a unit.
            Entites.Mesure uniteVente = Singleton.GetInstance.LstMesures.Find(c => c.Code == produitFournisseur.CodeUmFr || c.CodeAn == produitFournisseur.CodeUmAn || c.Code == produitFournisseur.CodeUmAn || c.CodeAn == produitFournisseur.CodeUmFr ||
                (c.Description == produitFournisseur.UmDescriptionFr || c.Description == produitFournisseur.UmDescriptionAn || c.DescriptionAn == produitFournisseur.UmDescriptionFr || c.DescriptionAn == produitFournisseur.UmDescriptionAn)
                || c.TypeMesure == produitFournisseur.TypeMesure);
            if (uniteVente != null)
            {
                if (Langue.IsAnglais())
                    cmboxUVente.SelectedItem = uniteVente.DescriptionAn.ToUpper();
                else
                    cmboxUVente.SelectedItem = uniteVente.Description.ToUpper();
            }
        }

        /// <summary>
        /// Recomputes cost from the retail price when the price box loses focus. It clamps
        /// negatives to zero and calls DeterminerMargeProfit with the price marked as the valid
        /// amount. Cost is replaced only by a positive result, and the price is always rewritten in
        /// currency format.
        /// </summary>
        private void txtPrixDetail_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (produitEnCours == null)
                return;
            decimal prixDetail = Methodes.champDecimal(txtPrixDetail.Text.Trim());
            if (prixDetail < 0)
                prixDetail = 0;
            Entites.Categories categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.DescriptionAn == (string)cmboxCategorie.SelectedItem || c.DescriptionFr == (string)cmboxCategorie.SelectedItem);
            if (categorie != null)
            {
                var resultat = Methodes.DeterminerMargeProfit(Methodes.champDecimal(txtCout.Text.Trim()), prixDetail, 0, categorie.IdCategorie, txtFournisseur.Text.Trim(), Methodes.MontantValide.prix, true, Produit.TypeConversion.na, cmbFabricant.Text);
                decimal cout = resultat.Item1;
                decimal prix = resultat.Item2;
                if (cout > 0)
                    txtCout.Text = cout.ToString("C");
            }
            txtPrixDetail.Text = prixDetail.ToString("C");
            // Clearing Modified marks the reformatted text as unchanged.
            txtPrixDetail.Modified = false;
        }

        /// <summary>
        /// Opens the product URL with the system shell. Any exception from the launch is caught and
        /// ignored.
        /// </summary>
        private void lblURL_Click(object sender, EventArgs e)
        {
            if (produitEnCours != null)
            {
                if (!string.IsNullOrWhiteSpace(produitEnCours.URL))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(produitEnCours.URL);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Removes the missing-field highlight once the user edits the code.
        /// </summary>
        private void txtCodeProduit_TextChanged(object sender, EventArgs e)
        {
            if (txtCodeProduit.BackColor == Util.GetCouleurTextbox)
            {
                txtCodeProduit.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        private void txtCout_TextChanged(object sender, EventArgs e)
        {
            if (txtCout.BackColor == Util.GetCouleurTextbox)
            {
                txtCout.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        /// <summary>
        /// Prints a label for the current stock at the branch's default location. Unlike the save
        /// path it runs synchronously, and it does nothing when no stock is loaded.
        /// </summary>
        private void qitmEtiquettes_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (stockEnCours == null)
                return;
            Entites.LocalisationStock etSt = new Entites.LocalisationStock();
            Entites.Localisation loc = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParDefault(Auth.IdSuccursale));
            etSt.idLocalisation = loc.Id;
            etSt.idStock = stockEnCours.id;
            etSt.idSuccursale = loc.IdSuccursale;
            etSt.nom = loc.Nom;
            etSt.quantite = 0;
            // With both a printer and a model selected it prints directly; otherwise the label
            // dialog lets the user choose.
            if (cmbImprimante.SelectedIndex > -1 && cmbModele.SelectedIndex > -1)
            {
                Methodes.ImprimerEtiquette(stockEnCours, etSt, Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParNom((string)cmbModele.SelectedItem), (string)cmbImprimante.SelectedItem);
            }
            else
            {
                frmEtiquette f = new frmEtiquette(stockEnCours, etSt);
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the inventory search dialog. A catalog result is refused when its code is already
        /// a product and loaded otherwise; an internal product result goes through the code
        /// validation. Closing with no choice changes nothing.
        /// </summary>
        private void cmdRechercheProduit_Click(object sender, EventArgs e)
        {
            frmRechercheInv3 f = new frmRechercheInv3(true, true);
            f.ShowDialog();
            if (f.ProduitSelectionne == null && f.ProduitFournisseurSelectionne == null)
                return;
            if (f.ProduitFournisseurSelectionne != null)
            {
                Entites.Produit existant = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(f.ProduitFournisseurSelectionne.CodeProduitCompagnie);
                if (existant != null)
                {
                    string msg = "Le code du produit sélectionné existe déjà, il est impossible de créer ce produit";
                    if (Langue.IsAnglais())
                        msg = "The product code already exists, it is impossible to create the selected item";
                    System.Windows.Forms.MessageBox.Show(msg, "Attention");
                    return;
                }
                ChargerDetails(f.ProduitFournisseurSelectionne, f.ProduitFournisseurSelectionne.IdFournisseur);
            }
            else
            {
                // Putting the code in the box and validating it directly runs the same lookup as
                // leaving the box.
                txtCodeProduit.Text = f.ProduitSelectionne.CodeProduit;
                txtCodeProduit_Validating(null, null);
            }
        }

        /// <summary>
        /// F1 in the code box opens the product search.
        /// </summary>
        private void txtCodeProduit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F1)
            {
                cmdRechercheProduit_Click(null, null);
            }
        }

        /// <summary>
        /// Rewrites the length with two decimals, for example "12.5" becomes "12.50" in the current
        /// culture.
        /// </summary>
        private void txtLongueur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            txtLongueur.Text = Methodes.champDouble(txtLongueur.Text).ToString("F");
        }

        private void txtLargeur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            txtLargeur.Text = Methodes.champDouble(txtLargeur.Text).ToString("F");
        }

        /// <summary>
        /// The toolbar save runs the same path as a save offered from reset or quit.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Enregistrer();
        }

        /// <summary>
        /// Recomputes the retail price from an edited cost. Unmodified text is skipped, so
        /// reformatting does not loop. Cost is clamped at zero, DeterminerMargeProfit runs with
        /// cost as the valid amount, and only a positive price replaces the retail box.
        /// </summary>
        private void txtCout_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (produitEnCours == null)
                return;
            if (!txtCout.Modified)
                return;
            decimal cout = Methodes.champDecimal(txtCout.Text.Trim());
            if (cout < 0)
                cout = 0;
            Entites.Categories categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.DescriptionAn == (string)cmboxCategorie.SelectedItem || c.DescriptionFr == (string)cmboxCategorie.SelectedItem);
            if (categorie != null)
            {
                var resultat = Methodes.DeterminerMargeProfit(cout, Methodes.champDecimal(txtPrixDetail.Text.Trim()), 0, categorie.IdCategorie, txtFournisseur.Text.Trim(), Methodes.MontantValide.cout, true, Produit.TypeConversion.na, cmbFabricant.Text);
                decimal actuel = resultat.Item1;
                decimal prix = resultat.Item2;
                if (prix > 0)
                    txtPrixDetail.Text = prix.ToString("C");
            }
            txtCout.Text = cout.ToString("C");
            // Clearing Modified means a later focus change skips recomputation until the user
            // types again.
            txtCout.Modified = false;
        }

        /// <summary>
        /// Checks the typed supplier number against the database. An unknown or inactive supplier
        /// clears the box and returns focus to it, with a warning only for the inactive case. A
        /// valid one shows its name.
        /// </summary>
        private void txtFournisseur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Methodes.IsEmpty(txtFournisseur)) { }
            else
            {
                // The same supplier already loaded needs no new lookup.
                if (fournisseurEnCours != null && fournisseurEnCours.Numero == txtFournisseur.Text)
                {
                    return;
                }
                fournisseurEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text);
                if (fournisseurEnCours == null || !fournisseurEnCours.Actif)
                {
                    if (fournisseurEnCours != null && !fournisseurEnCours.Actif)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = "This vendor is inactive";
                        else
                            msg = "Ce fournisseur est inactif";
                        System.Windows.Forms.MessageBox.Show(msg, "Attention");
                        fournisseurEnCours = null;
                    }
                    txtFournisseur.ResetText();
                    txtFournisseur.Focus();
                }
                else
                    lblNomFournisseur.Text = fournisseurEnCours.Nom;
            }
        }

        /// <summary>
        /// Resets the form, first offering to save when enregistre is false. The reset happens
        /// whatever the answer.
        /// </summary>
        private void btnViderDetail_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (enregistre == false)
            {
                DialogResult rep = System.Windows.Forms.MessageBox.Show(Langue.GetChaine("msgEnrModifie"), "Attention", MessageBoxButtons.YesNo);
                if (rep == DialogResult.Yes)
                {
                    Enregistrer();
                }
            }
            ViderDetail(null);
            enregistre = true;
        }

        /// <summary>
        /// Closes the form. An existing product closes at once. For a new one, the user is asked to
        /// save when enregistre is false, and the form then closes whatever the answer.
        /// </summary>
        private void qitmQuit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (produitEnCours != null)
            {
                if (produitEnCours.IsExisting())
                {
                    Close();
                    return;
                }
                if (enregistre == false)
                {
                    DialogResult rep = System.Windows.Forms.MessageBox.Show(Langue.GetChaine("msgEnrModifie"), "Attention", MessageBoxButtons.YesNo);

                    if (rep == DialogResult.Yes)
                    {
                        Enregistrer();
                    }
                }
            }
            Close();
        }
        
        /// <summary>
        /// F1 in the supplier box opens the supplier search.
        /// </summary>
        private void txtFournisseur_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == (Keys.F1))
                btnRechercheFournisseur_Click(null, null);
        }

        /// <summary>
        /// A supplier picked in the search dialog is reloaded by id and shown. Closing the dialog
        /// without a choice clears the current supplier.
        /// </summary>
        private void btnRechercheFournisseur_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheFournisseur f = new Comptabilite.frmRechercheFournisseur(false, false, false, false);
            f.ShowDialog();
            if (f.FournisseurSelectionne != null)
            {
                fournisseurEnCours = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(f.FournisseurSelectionne.IdFournisseur);
                lblNomFournisseur.Text = fournisseurEnCours.Nom;
                txtFournisseur.Text = fournisseurEnCours.Numero;
            }
            else
            {
                fournisseurEnCours = null;
                lblNomFournisseur.ResetText();
                txtFournisseur.ResetText();
            }
        }

        /// <summary>
        /// Turns the typed code into the current product. An empty box does nothing, and the same
        /// number, compared case-insensitively, is not looked up again. An existing product is
        /// refused; a found but not-existing product fills the form; an unknown code starts a new
        /// product.
        /// </summary>
        private void txtCodeProduit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Methodes.IsEmpty(txtCodeProduit)) { }
            else
            {
                if (produitEnCours != null && produitEnCours.numero.ToUpper() == txtCodeProduit.Text.ToUpper())
                {
                    return;
                }
                Entites.Produit p;
                Entites.Stock s;
                // A code containing "-%-" is a stock reference. For example, "1234-%-5" loads
                // stock 1234 and then that stock's product. txtCodeProduit_KeyPress refuses '%'
                // and '*' typed as keys.
                if (txtCodeProduit.Text.Contains("-%-"))
                {
                    s = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(Convert.ToInt32(txtCodeProduit.Text.Remove(txtCodeProduit.Text.IndexOf("-%-"))));
                    p = s == null ? null : Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(s.idProduit);
                }
                else
                {
                    // Otherwise the barcode is tried first and the product number second.
                    p = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParCup(txtCodeProduit.Text.Trim());
                    if (p == null)
                        p = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtCodeProduit.Text);
                }
                // A code already used as a product set cannot become a product, so the form is
                // reset.
                if (Entites.Singleton.GetInstance.GetDatabase.GetEnsembleProduit.EnsembleProduitExisteParCodeEnsemble(txtCodeProduit.Text.Trim()))
                {
                    string msgCodeEnsemble = "Le code de produit saisi existe déjà comme un ensemble de produits";
                    if (Langue.IsAnglais())
                        msgCodeEnsemble = "The product code already exists as a set of products";
                    System.Windows.Forms.MessageBox.Show(msgCodeEnsemble, "Attention");
                    ViderDetail(null);
                    return;
                }
                // For an unknown code, a new product is created. If one already exists, its object
                // and URL are kept but its id goes back to 0; Creer reads the number from the box.
                if (p == null)
                {
                    if (produitEnCours == null)
                    {
                        produitEnCours = new Entites.Produit();
                        produitEnCours.numero = txtCodeProduit.Text;
                    }
                    else
                        produitEnCours.id = 0;
                }
                else
                {
                    // A product the database reports as existing cannot be recreated, so the form
                    // is reset after the message.
                    if (p.IsExisting())
                    {
                        System.Windows.Forms.MessageBox.Show(Langue.GetChaine("ProduitExistant"), "Attention");
                        ViderDetail(null);
                    }
                    else
                    {
                        // ViderDetail resets the fields and makes p the current product, so the
                        // fields below are filled from it.
                        ViderDetail(p);
                        // The latest stock supplies the supplier and, in the check below, the cost
                        // and price.
                        stockEnCours = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(produitEnCours.id);
                        Entites.Categories c = Entites.Singleton.GetInstance.LstCategories2.Find(c1 => c1.IdCategorie == produitEnCours.categorie);
                        Entites.Mesure uniteVente = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(produitEnCours.uniteMesure);
                        if (Langue.IsAnglais())
                        {
                            txtDescription.Text = produitEnCours.descriptionAn;
                            txtMarquePrive.Text = produitEnCours.marquePriveeAn;
                            if (c != null)
                                cmboxCategorie.SelectedItem = c.DescriptionAn;
                            if (uniteVente != null)
                                cmboxUVente.SelectedItem = uniteVente.DescriptionAn.ToUpper();
                        }
                        else
                        {
                            txtDescription.Text = produitEnCours.descriptionFr;
                            txtMarquePrive.Text = produitEnCours.marquePriveeFr;
                            if (c != null)
                                cmboxCategorie.SelectedItem = c.DescriptionFr;
                            if (uniteVente != null)
                                cmboxUVente.SelectedItem = uniteVente.Description.ToUpper();
                        }
                        txtCup.Text = p.CUP;
                        txtCollection.Text = p.Collection;
                        if (stockEnCours != null)
                            fournisseurEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(stockEnCours.fournisseur);
                        if (fournisseurEnCours != null)
                        {
                            lblNomFournisseur.Text = fournisseurEnCours.Nom;
                            txtFournisseur.Text = fournisseurEnCours.Numero;
                        }
                        // Cost and price are copied from the last stock when there is one.
                        // ViderDetail(p) put p's number in the code box, so the number test always
                        // passes, for a match by barcode or stock id too.
                        if (stockEnCours != null && produitEnCours.numero.ToUpper() == txtCodeProduit.Text.ToUpper())
                        {
                            txtCout.Text = stockEnCours.coutAchat.ToString("C");
                            txtPrixDetail.Text = stockEnCours.PrixDetail.ToString("C");
                        }
                        // Loading an existing product counts as saved, so reset and quit do not
                        // prompt.
                        enregistre = true;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the category's profit rate and updates the cost asterisk. When both cost and rate
        /// are positive, it recomputes the retail price through CalculDetail.
        /// cmboxUVente_SelectedIndexChanged also calls it directly.
        /// </summary>
        private void cmboxCategorie_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmboxCategorie.SelectedIndex == -1)
                return;
            Entites.Categories c = Entites.Singleton.GetInstance.LstCategories2.Find(c1 => c1.DescriptionFr == (string)cmboxCategorie.SelectedItem || c1.DescriptionAn == (string)cmboxCategorie.SelectedItem);
            // The rate is shown as a percentage, for example CalculProfit 0.35 gives "35.00%". A
            // rate of zero or less leaves the label as it was.
            if (c.CalculProfit > 0)
                lblMargeProfit.Text = ((c.CalculProfit) * 100).ToString("F") + "%";
            // The asterisk is hidden for any category whose AucuneIncidenceEnInv is not
            // nonApplicable.
            if (c.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.nonApplicable)
                lblAsterixCout.Visible = false;
            else
                lblAsterixCout.Visible = true;
            double cout1 = Methodes.champDouble(txtCout.Text);
            if (cout1 > 0 && c.CalculProfit > 0)
            {
                decimal cout = Methodes.champDecimal(txtCout.Text.Trim());
                txtPrixDetail.Text = Methodes.CalculDetail(cout, c.CalculProfit, 0).ToString("C");
            }
        }

        /// <summary>
        /// Clamps the quantity per container at zero and normalises its text.
        /// </summary>
        private void txtQteParContenant_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            decimal quantite = Methodes.champDecimal(txtQteParContenant.Text.Trim());
            if (quantite < 0)
                quantite = 0;
            txtQteParContenant.Text = Methodes.DecimalToString(quantite);
        }

        /// <summary>
        /// Takes the radio buttons out of the tab order and removes the grid's initial selection.
        /// </summary>
        private void frmCreationRapide_Shown(object sender, EventArgs e)
        {
            rdnAutomatique.TabStop = false;
            rdnImpressionManuelle.TabStop = false;
            dgvMinimum.ClearSelection();
        }

        private void rdnAutomatique_CheckedChanged(object sender, EventArgs e)
        {
            rdnAutomatique.TabStop = false;
            rdnImpressionManuelle.TabStop = false;
        }

        /// <summary>
        /// Any edit removes the highlight set by the duplicate or missing description check.
        /// </summary>
        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            txtDescription.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// When another product has the same style, its dimensions, multiple, brand, category,
        /// sales and purchase units are copied. If it has a latest stock, that stock's cost, price,
        /// supplier, unit count, total and boxes per pallet are copied too. An unknown style
        /// changes nothing.
        /// </summary>
        private void txtStyle_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtStyle.Text))
                return;
            Entites.Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParStyle(txtStyle.Text.Trim());
            if (produit != null)
            {
                txtStyle.Text = produit.Style;
                txtLongueur.Text = produit.Longueur.ToString("F");
                txtLargeur.Text = produit.Largeur.ToString("F");
                if (produit.EnMultipleDe.HasValue)
                    txtMultipleDe.Text = Methodes.DecimalToString(produit.EnMultipleDe.Value);
                Entites.Categories c = Entites.Singleton.GetInstance.LstCategories2.Find(c1 => c1.IdCategorie == produit.categorie);
                Entites.Mesure uniteVente = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(produit.uniteMesure);
                Entites.UAchat u = Entites.UAchat.GetUMesureParId(produit.IdUniteAchat);
                if (Langue.IsAnglais())
                {
                    txtMarquePrive.Text = produit.marquePriveeAn;
                    if (c != null)
                        cmboxCategorie.SelectedItem = c.DescriptionAn;
                    if (uniteVente != null)
                        cmboxUVente.SelectedItem = uniteVente.DescriptionAn.ToUpper();
                    if (u != null)
                        cmboxUAchat.SelectedItem = u.descriptionAn.ToUpper();
                }
                else
                {
                    txtMarquePrive.Text = produit.marquePriveeFr;
                    if (c != null)
                        cmboxCategorie.SelectedItem = c.DescriptionFr;
                    if (uniteVente != null)
                        cmboxUVente.SelectedItem = uniteVente.Description.ToUpper();
                    if (u != null)
                        cmboxUAchat.SelectedItem = u.descriptionFr.ToUpper();
                }
                Entites.Stock stock = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(produit.id);
                if (stock != null)
                {
                    txtCout.Text = stock.coutAchat.ToString("C");
                    txtPrixDetail.Text = stock.PrixDetail.ToString("C");
                    fournisseurEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(stock.fournisseur);
                    txtQteParContenant.Text = Methodes.DecimalToString(stock.NbreUnite);
                    txtPiedCarreTotal.Text = Methodes.DecimalToString(stock.ContenantTotal);
                    if (stock.BoiteParPalette.HasValue)
                        txtNbreBoiteParPalette.Text = Methodes.DecimalToString(stock.BoiteParPalette.Value);
                    if (fournisseurEnCours != null)
                    {
                        lblNomFournisseur.Text = fournisseurEnCours.Nom;
                        txtFournisseur.Text = fournisseurEnCours.Numero;
                    }
                }

            }
        }

        /// <summary>
        /// Builds the code by joining style and colour, for example "AB12" + "RED" gives "AB12RED".
        /// It also starts a new produitEnCours, so a URL set earlier is not kept.
        /// </summary>
        private void btnCombiner_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtStyle.Text) || string.IsNullOrWhiteSpace(txtCouleur.Text))
                return;
            txtCodeProduit.Text = txtStyle.Text + txtCouleur.Text;
            produitEnCours = new Entites.Produit();
            produitEnCours.numero = txtCodeProduit.Text;
        }

        /// <summary>
        /// Only the minimum column is normalised. The value is stored back as text, which Creer's
        /// string cast expects.
        /// </summary>
        private void dgvMinimum_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 1)
                return;
            dgvMinimum.Rows[e.RowIndex].Cells[1].Value = Methodes.DecimalToString(Methodes.champDecimal((string)dgvMinimum.Rows[e.RowIndex].Cells[1].Value));
        }

        /// <summary>
        /// Renames the total label after the unit's code. For a catalog product whose code is still
        /// in the box, and with a catalog module active, it also converts cost and price to the
        /// chosen unit. Cancelling the conversion dialog leaves cost and price unchanged.
        /// </summary>
        private void cmboxUVente_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmboxUVente.SelectedIndex == -1)
                return;
            Entites.Mesure m = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParDesc((string)cmboxUVente.SelectedItem);
            if (m != null)
                lblPiedCarreTotal.Text = m.Code + " total";
            if ((Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Singleton.GetInstance.GetModuleCatalogueInterneActif) && m != null && produitFournisseur != null && produitFournisseur.CodeProduitCompagnie.ToUpper() == txtCodeProduit.Text.ToUpper())
            {
                // A copy holding the needed fields is what gets passed by ref, so
                // produitFournisseur keeps its catalog values for later unit changes.
                CatalalogueProduitFournisseur.CatalogueProduit.Product prod = new CatalalogueProduitFournisseur.CatalogueProduit.Product();
                prod.CodeUM = produitFournisseur.CodeUM;
                prod.MSRP = produitFournisseur.MSRP;
                prod.Cout = produitFournisseur.Cout;
                prod.QteTotal = produitFournisseur.QteTotal;
                prod.CodeProduitCompagnie = produitFournisseur.CodeProduitCompagnie;
                prod.Largeur = produitFournisseur.Largeur;

                // When the catalog unit type differs, the conversion dialog gives a new total. A
                // linear-foot unit on either side also updates the width.
                if (m != null && produitFournisseur.TypeMesure != m.TypeMesure)
                {
                    frmConversionPrixCout f = new frmConversionPrixCout(Methodes.champDecimal(txtLargeur.Text), Methodes.champDecimal(txtPiedCarreTotal.Text),
                         lblPiedCarreTotal.Text, m.TypeMesure, produitFournisseur.TypeMesure, Langue.IsAnglais() ? m.CodeAn : m.Code, produitFournisseur.CodeUM);
                    f.ShowDialog();
                    if (f.Cancel)
                        return;
                    txtPiedCarreTotal.Text = Methodes.DecimalToString(f.QteTotale);
                    if (produitFournisseur.TypeMesure == Entites.Mesure.TypeUniteMesure.piedlineraire || m.TypeMesure == Entites.Mesure.TypeUniteMesure.piedlineraire)
                    {
                        txtLargeur.Text = Methodes.DecimalToString(f.Largeur);
                    }
                }
                // Cost comes from the converted copy. With no category, price is the converted
                // MSRP; otherwise the category handler recomputes price from the new cost.
                Methodes.GetReelCostEtPrix(ref prod, prod.CodeUM, m, Methodes.champDecimal(txtPiedCarreTotal.Text), Methodes.champDecimal(txtLargeur.Text), produitFournisseur.TypeMesure);
                txtCout.Text = prod.Cout.ToString("C2");
                if (cmboxCategorie.SelectedIndex == -1)
                    txtPrixDetail.Text = prod.MSRP.ToString("C2");
                else
                    cmboxCategorie_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// Choosing a label model also selects that model's default printer, if it has one.
        /// </summary>
        private void cmbModele_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbModele.SelectedItem == null)
                return;
            Etiquettes.ModeleEtiquette modele = Entites.Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParNom((string)cmbModele.SelectedItem);
            if (modele != null && !string.IsNullOrWhiteSpace(modele.ImprimanteDefaut))
                cmbImprimante.SelectedItem = modele.ImprimanteDefaut;
        }

        /// <summary>
        /// Opens the image-link dialog for the current product once a code is entered, and stores
        /// the resulting LeURL on produitEnCours.
        /// </summary>
        private void btnLienExterne_Click(object sender, EventArgs e)
        {
            if (produitEnCours == null)
                return;
            if (!Methodes.IsEmpty(txtCodeProduit))
            {
                frmInputImage f = new frmInputImage(this, produitEnCours.URL);
                f.ShowDialog();
                produitEnCours.URL = this.LeURL;
            }
        }

        /// <summary>
        /// Box sale and multiple-of exclude each other. Checking box sale with no positive total
        /// moves focus to the total and highlights it.
        /// </summary>
        private void chkBoiteComplete_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoiteComplete.Checked)
                chkMultipleDe.Checked = false;
            if (chkBoiteComplete.Checked && Methodes.champDouble(txtPiedCarreTotal.Text) <= 0)
            {
                txtPiedCarreTotal.Focus();
                txtPiedCarreTotal.BackColor = Util.GetCouleurTextbox;
            }
        }

        /// <summary>
        /// Any edit clears the missing-total highlight.
        /// </summary>
        private void txtPiedCarreTotal_TextChanged(object sender, EventArgs e)
        {
            txtPiedCarreTotal.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Clamps the total at zero and normalises its text.
        /// </summary>
        private void txtPiedCarreTotal_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            decimal pcTotal = Methodes.champDecimal(txtPiedCarreTotal.Text.Trim());
            if (pcTotal < 0)
                pcTotal = 0;
            txtPiedCarreTotal.Text = Methodes.DecimalToString(pcTotal);
        }

        /// <summary>
        /// '*' and '%' typed as keys are refused in the code box.
        /// </summary>
        private void txtCodeProduit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '*' || e.KeyChar == '%')
                e.Handled = true;
        }

        /// <summary>
        /// Checking multiple-of unchecks box sale and enables the quantity box; unchecking disables
        /// it. A missing quantity gets focus and a highlight.
        /// </summary>
        private void chkMultipleDe_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMultipleDe.Checked)
            {
                chkBoiteComplete.Checked = false;
                txtMultipleDe.Enabled = true;
            }
            else
                txtMultipleDe.Enabled = false;
            if (chkMultipleDe.Checked && Methodes.champDouble(txtMultipleDe.Text) <= 0)
            {
                txtMultipleDe.Focus();
                txtMultipleDe.BackColor = Util.GetCouleurTextbox;
            }
        }

        /// <summary>
        /// Only an edited thickness is normalised, with negatives clamped at zero.
        /// </summary>
        private void txtEpaisseur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtEpaisseur.Modified)
                return;
            txtEpaisseur.Modified = true;
            decimal epaisseur = Methodes.champDecimal(txtEpaisseur.Text.Trim());
            if (epaisseur < 0)
                epaisseur = 0;
            txtEpaisseur.Text = Methodes.DecimalToString(epaisseur);
        }

        /// <summary>
        /// "N2" keeps two decimals with group separators, for example 1234.5 becomes "1,234.50" in
        /// an English culture.
        /// </summary>
        private void txtPoid_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            txtPoid.Text = Methodes.champDecimal(txtPoid.Text).ToString("N2");
        }

        /// <summary>
        /// Any edit clears the missing-multiple highlight.
        /// </summary>
        private void txtMultipleDe_TextChanged(object sender, EventArgs e)
        {
            txtMultipleDe.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Clamps the multiple at zero and normalises its text.
        /// </summary>
        private void txtMultipleDe_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            decimal valeur = Methodes.champDecimal(txtMultipleDe.Text.Trim());
            if (valeur < 0)
                valeur = 0;
            txtMultipleDe.Text = Methodes.DecimalToString(valeur);
        }

        /// <summary>
        /// Clamps the number of boxes per pallet at zero and normalises its text.
        /// </summary>
        private void txtNbreBoiteParPalette_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            decimal valeur = Methodes.champDecimal(txtNbreBoiteParPalette.Text.Trim());
            if (valeur < 0)
                valeur = 0;
            txtNbreBoiteParPalette.Text = Methodes.DecimalToString(valeur);
        }

        /// <summary>
        /// Opens the supplier catalog named by the menu item. The text after the prefix is a type
        /// name or a company database name. Without the catalog module, only interne opens; other
        /// types show the subscription dialog. A supplier without the required login or activation
        /// key gets a message instead of the catalog.
        /// </summary>
        private void qitmCatalogueFournisseur_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string expression = e.MenuItem.ItemName.Replace("qitmCatalogueFournisseur", "");

            CatalogueFournisseur.FournisseurType type = CatalogueFournisseur.GetTypeFournisseurParCompagnie(expression);
            if (!Singleton.GetInstance.GetModuleCatalogueFournisseurActif && type != CatalogueFournisseur.FournisseurType.interne)
            {
                CatalalogueProduitFournisseur.frmAbonnementCatalogueProduit f = new CatalalogueProduitFournisseur.frmAbonnementCatalogueProduit();
                f.ShowDialog();
            }
            else
            {
                CatalogueFournisseur config = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(expression, type);

                // Types that need a login require a username, password and customer number. The
                // other types, except grandeurflooring, require an activation key.
                if (CatalogueFournisseur.FournisseurLumen(type))
                {
                    if (config == null || string.IsNullOrWhiteSpace(config.UsernameFournisseur) || string.IsNullOrWhiteSpace(config.PasswordFournisseur) || string.IsNullOrWhiteSpace(config.NumeroClientFournisseur))
                    {
                        string msgErr = "Ce fournisseur n'a pas été configuré pour le catalogue de produits. Veuillez vous rendre dans sa fiche fournisseur, onglet « Catalogue de produit », et entrer les informations d'accès Lumen (usager, mot de passe et numéro client).";
                        if (Langue.IsAnglais())
                        {
                            msgErr = "This supplier has not been configured for the product catalog. Please go to the supplier record, \"Product Catalog\" tab, and enter the Lumen access information (username, password and customer number).";
                        }
                        System.Windows.Forms.MessageBox.Show(msgErr, "Attention");
                        return;
                    }
                }
                else
                {
                    if (type != CatalogueFournisseur.FournisseurType.grandeurflooring && (config == null || string.IsNullOrWhiteSpace(config.CleActivation)))
                    {
                        string msgErr = "Vous n'avez pas configuré la clé d'activation pour le fournisseur sélectionné. Veuillez communiquer avec le fournisseur pour obtenir votre clé d'activation et l'activer dans sa fiche fournisseur, onglet « Catalogue de produit »";
                        if (Langue.IsAnglais())
                            msgErr = "You have not configured the activation key for the selected supplier. Please contact the supplier to obtain your activation key and activate it in their supplier record, \"Product Catalog\" tab";
                        System.Windows.Forms.MessageBox.Show(msgErr, "Attention");
                        return;
                    }

                }
                // The catalog dialog opens with the current code text and the name taken from the
                // menu item.
                frmCatalogueFournisseur f = new frmCatalogueFournisseur(true, type, txtCodeProduit.Text, expression);
                f.ShowDialog();
                if (f.ProduitSelectionne != null)
                {
                    // A catalog code that is already a product number cannot be created, so
                    // nothing is loaded.
                    Entites.Produit existant = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(f.ProduitSelectionne.CodeProduitCompagnie);
                    if (existant != null)
                    {
                        string msg = "Le code du produit sélectionné existe déjà, il est impossible de créer ce produit";
                        if (Langue.IsAnglais())
                            msg = "The product code already exists, it is impossible to create the selected item";
                        System.Windows.Forms.MessageBox.Show(msg, "Attention");
                        return;
                    }
                    // The supplier id comes from the catalog configuration, and ChargerDetails
                    // shows that supplier.
                    ChargerDetails(f.ProduitSelectionne, config.IdFournisseur);
                }
            }
        }

        /// <summary>
        /// A chosen manufacturer recomputes cost from the retail price, as when the price loses
        /// focus. This needs a category, and only a positive cost is written.
        /// </summary>
        private void cmbFabricant_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(cmbFabricant.Text))
                return;
            Entites.Categories categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.DescriptionAn == (string)cmboxCategorie.SelectedItem || c.DescriptionFr == (string)cmboxCategorie.SelectedItem);
            if (categorie != null)
            {
                var resultat = Methodes.DeterminerMargeProfit(Methodes.champDecimal(txtCout.Text.Trim()), Methodes.champDecimal(txtPrixDetail.Text.Trim()), 0, categorie.IdCategorie, txtFournisseur.Text.Trim(), Methodes.MontantValide.prix, true, Produit.TypeConversion.na, cmbFabricant.Text);
                decimal cout = resultat.Item1;
                decimal prix = resultat.Item2;
                if (cout > 0)
                    txtCout.Text = cout.ToString("C");
            }
        }

        /// <summary>
        /// Explains the process factor in the active language.
        /// </summary>
        private void btnHelpFacteurMultipleProcedes_Click(object sender, EventArgs e)
        {
            string msg = "Nombre de fois qu’un procédé de fabrication doit être appliqué à ce produit lors de la facturation. Le coût et le prix des procédés seront multipliés par ce facteur.";
            if (Langue.IsAnglais())
                msg = "Number of times a manufacturing process must be applied to this product during billing. The cost and price of the processes will be multiplied by this factor.";
            MessageBox.Show(msg, "Attention", MessageBoxButtons.OK,  MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Only an edited coverage is normalised, with negatives clamped at zero.
        /// </summary>
        private void txtCouvrance_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtCouvrance.Modified)
                return;
            txtCouvrance.Modified = true;
            decimal valeur = Methodes.champDecimal(txtCouvrance.Text.Trim());
            if (valeur < 0)
                valeur = 0;
            txtCouvrance.Text = Methodes.DecimalToString(valeur);
        }

        /// <summary>
        /// Only an edited process factor is normalised, with negatives clamped at zero.
        /// </summary>
        private void txtFacteurMultipleProcede_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtFacteurMultipleProcede.Modified)
                return;
            txtFacteurMultipleProcede.Modified = true;
            decimal valeur = Methodes.champDecimal(txtFacteurMultipleProcede.Text.Trim());
            if (valeur < 0)
                valeur = 0;
            txtFacteurMultipleProcede.Text = Methodes.DecimalToString(valeur);
        }
    }
}
