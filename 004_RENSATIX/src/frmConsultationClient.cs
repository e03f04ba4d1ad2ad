/*
 * A Windows Forms window for looking up one product and browsing its stock entries and per-branch
 * inventory. The constructor builds the controls, routes column-header drawing to a shared helper,
 * applies translated captions, then runs Chargement, which fills the branch list and inventory
 * groups and opens a modal product search. The chosen code is fed to txtRecherche_KeyDown as a
 * synthetic Enter press. That handler resolves a product or stock, fills the product fields and
 * builds the stock list with RemplirListeStock. Selecting a stock row loads its details and calls
 * RemplirInventaire, which adds per-branch quantity and location rows. The fields produitEnCours,
 * stockEnCours and lstSuccursales carry that state between handlers, and ViderChamps and
 * ViderChampsStock reset it.
 */
#region

using DevExpress.Utils;
using DevExpress.XtraEditors;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraBars.Alerter;
using System.Linq;

#endregion

namespace RENSATIX
{
    public class frmConsultationClient : QRibbonForm
    {
        /// <summary>
        /// Product currently shown; null until a lookup succeeds and after ViderChamps. The
        /// checkbox and external-link handlers return early while it is null.
        /// </summary>
        private Produit produitEnCours;
        /// <summary>
        /// Stock entry whose inventory is listed. A search that matches a stock code sets it
        /// directly, and a row selection replaces it. RemplirListeStock uses it to reselect the
        /// matching row, and ViderChampsStock resets it.
        /// </summary>
        private Stock stockEnCours;
        /// <summary>
        /// Branches loaded once in Chargement; RemplirInventaire matches the combo text against
        /// each nom, so names are expected to be distinct.
        /// </summary>
        private List<Succursale> lstSuccursales;
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmQuit;
        private QToolItem qitmVider;
        private Label label1;
        private TextBox txtRecherche;
        private Button btnRechercher;
        private Label label2;
        private TextBox txtCodeProduit;
        private TextBox txtDescriptionFr;
        private Label label3;
        private TextBox txtDescriptionAn;
        private Label label4;
        private TextBox txtMarquePriveeFr;
        private Label label5;
        private TextBox txtMarquePriveeAn;
        private Label label6;
        private Label label7;
        private TextBox txtCategorie;
        private TextBox txtUniteVente;
        private Label label8;
        private TextBox txtCup;
        private Label label9;
        private Label lblStatut;
        private TextBox txtNoStock;
        private Label label10;
        private TextBox txtCouleur;
        private Label label11;
        private TextBox txtStyle;
        private Label label12;
        private TextBox txtLargeur;
        private Label label13;
        private TextBox txtLongueur;
        private Label label14;
        private TextBox txtLotTeinture;
        private Label lblLotTeinture;
        private TextBox txtTypeContenant;
        private TextBox txtPiedCarreTotal;
        private TextBox txtNbreUnite;
        private Label lblPiedCarreTotal;
        private Label label18;
        private TextBox txtFournisseur;
        private Label label17;
        private ListView lstViewStock;
        private ColumnHeader ColStock;
        private ColumnHeader ColFourn;
        private ColumnHeader ColPrix;
        private ListView lstViewInventaire;
        private ColumnHeader ColLocalisation;
        private ColumnHeader ColEnMain;
        private ColumnHeader ColReserve;
        private ColumnHeader ColEnCommande;
        private ColumnHeader ColDisponible;
        private CheckBox chkIgnoreQuantite;
        private Label label19;
        private ComboBox cmbSuccursale;
        private ToolTip toolTip1;
        private Button btnLienExterne;
        private ColumnHeader ColPromo;
        private TextBox txtPDSF;
        private Label label15;
        private System.ComponentModel.IContainer components = null;

        public frmConsultationClient()
        {
            InitializeComponent();

            // Both lists are owner-drawn in the designer; only headers get custom painting here,
            // while items fall back to default drawing in the DrawItem handlers further down.
            lstViewInventaire.DrawColumnHeader += Methodes.ListView_DrawColumnHeader;
            lstViewStock.DrawColumnHeader += Methodes.ListView_DrawColumnHeader;

            ChargerTraductions();

            // Runs after the captions are set because it may close the form or immediately display
            // a product.
            Chargement();
        }

        /// <summary>
        /// Most captions come from the Strings.en_CA resource class whatever the language. The few
        /// English texts below are set only when Langue.IsAnglais; otherwise the French designer
        /// text stays.
        /// </summary>
        private void ChargerTraductions()
        {
            label1.Text = Strings.en_CA.ConsultationClient.Recherche;
            label2.Text = Strings.en_CA.ConsultationClient.CodeProd;
            label3.Text = Strings.en_CA.ConsultationClient.Description;
            label4.Text = Strings.en_CA.ConsultationClient.DescriptionAn;
            label5.Text = Strings.en_CA.ConsultationClient.MarquePrive;
            label6.Text = Strings.en_CA.ConsultationClient.MarquePriveAn;
            label7.Text = Strings.en_CA.ConsultationClient.Categorie;
            label8.Text = Strings.en_CA.ConsultationClient.UniteVente;
            label10.Text = Strings.en_CA.ConsultationClient.NoStock;
            label11.Text = Strings.en_CA.ConsultationClient.Couleur;
            label12.Text = Strings.en_CA.ConsultationClient.Style;
            lblLotTeinture.Text = Strings.en_CA.ConsultationClient.LotTeinture;
            label17.Text = Strings.en_CA.ConsultationClient.Fournisseur;
            label14.Text = Strings.en_CA.ConsultationClient.Longueur;
            label13.Text = Strings.en_CA.ConsultationClient.Largeur;
            label19.Text = Strings.en_CA.ConsultationClient.Succursale;

            if (Langue.IsAnglais())
            {
                btnLienExterne.Text = "Product info";
                label18.Text = "No. of units / Packaging";
                label9.Text = "UPC / Bar code";
                label15.Text = "MSRP";
                Text = "Customer consultation";
            }
        }

        private void Chargement()
        {
            // Index 0 is the all-branches entry; RemplirInventaire treats index 0 as every branch
            // and any higher index as the single branch with that name.
            if (Langue.IsAnglais())
                cmbSuccursale.Items.Add("Every branches");
            else
                cmbSuccursale.Items.Add("Toutes les succursales");

            lstSuccursales = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales(true, null, null);

            foreach (Succursale succ in lstSuccursales)
            {
                cmbSuccursale.Items.Add(succ.nom);

                // Group key is the branch number as text; QuantiteParSuccursale looks up groups by
                // the same key, so rows land under the right branch header.
                ListViewGroup grp = new(succ.numero.ToString(), succ.nom);
                lstViewInventaire.Groups.Add(grp);
            }

            // Setting the selection raises cmbSuccursale_SelectedIndexChanged. That handler
            // returns at once here because no stock is loaded yet.
            if (Singleton.GetInstance.Parametre.IdSuccursaleCommande > 0)
                cmbSuccursale.SelectedIndex = 0;
            else
                cmbSuccursale.SelectedItem = Singleton.GetInstance.SuccursaleActive.nom;

            var frm = new frmRechercheInv3();
            frm.ShowDialog();

            // With no product picked in the dialog, the form closes during construction.
            if (frm.ProduitSelectionne == null)
                Close();
            else
            {
                txtRecherche.Text = frm.ProduitSelectionne.CodeProduit;
                // A null sender and synthetic Enter reuse the normal lookup path; the search box
                // is non-blank at this point, so the Enter branch runs.
                txtRecherche_KeyDown(null, new KeyEventArgs(Keys.Enter));
            }
        }

        /// <summary>
        /// Clears the product, its fields and the stock list. It then calls ViderChampsStock, so
        /// both produitEnCours and stockEnCours end up null.
        /// </summary>
        private void ViderChamps()
        {
            produitEnCours = null;

            lblStatut.ResetText();
            txtCodeProduit.ResetText();
            txtDescriptionAn.ResetText();
            txtDescriptionFr.ResetText();
            txtMarquePriveeAn.ResetText();
            txtMarquePriveeFr.ResetText();
            txtCategorie.ResetText();
            txtUniteVente.ResetText();
            txtCup.ResetText();
            txtLargeur.ResetText();
            txtLongueur.ResetText();
            txtTypeContenant.ResetText();
            txtStyle.ResetText();
            txtCouleur.ResetText();
            txtPDSF.ResetText();

            // Drops the previous product's URL so the button tooltip does not show a stale link.
            toolTip1.SetToolTip(btnLienExterne, string.Empty);

            // Restores the default caption because a product's category may have renamed this
            // label.
            if (Langue.IsAnglais())
                lblLotTeinture.Text = "Dye lot";
            else
                lblLotTeinture.Text = "Lot de teinture";

            lstViewStock.Items.Clear();

            ViderChampsStock();

            txtRecherche.Focus();
        }

        /// <summary>
        /// Clears only the stock-level fields and the inventory list, leaving the product and stock
        /// list intact; this is called whenever another stock row is chosen.
        /// </summary>
        private void ViderChampsStock()
        {
            stockEnCours = null;

            txtNoStock.ResetText();
            txtFournisseur.ResetText();
            txtLotTeinture.ResetText();
            txtPiedCarreTotal.ResetText();
            txtNbreUnite.ResetText();

            lstViewInventaire.Items.Clear();
        }

        /// <summary>
        /// Requires produitEnCours to be set. When the checkbox is checked (the designer default),
        /// stock comes from Stock.GetLstStockAvecQteParProduit; otherwise it comes from the
        /// database stock query. Each row's Name holds the stock id, which selection and Find rely
        /// on.
        /// </summary>
        private void RemplirListeStock()
        {
            List<Stock> lstStock;
            if (chkIgnoreQuantite.Checked)
                lstStock = Stock.GetLstStockAvecQteParProduit(produitEnCours.id);
            else
                lstStock
                    = Singleton.GetInstance.GetDatabase.GetStock.GetLstStockParProduit(produitEnCours.id, null, null);

            foreach (Stock stk in lstStock)
            {
                // Stock number 1 is never listed; the selection handler likewise shows only
                // numbers above 1.
                if (1 == stk.numero)
                    continue;

                ListViewItem ite = new();
                ite.Name = stk.id.ToString();
                // Zero or negative stock numbers leave the first column blank.
                if (stk.numero > 0)
                    ite.Text = stk.numero.ToString();
                ite.SubItems.Add(stk.fournisseur);
                // The "C" format uses the current culture's currency symbol and decimals.
                ite.SubItems.Add(stk.PrixDetail.ToString("C"));

                // Prenons d'abord le prix de liquidation s'il est non nul :
                string prixPromoLiquid;
                // A positive liquidation price wins over any promotion; zero or null falls through
                // to the promotion dates.
                if (stk.PrixLiquidation.HasValue && (stk.PrixLiquidation.Value > 0))
                    prixPromoLiquid = stk.PrixLiquidation.Value.ToString("C");
                // Sinon le prix de promotion si la date est bonne :
                else
                {
                    // A date equal to year 1, January 1 counts as an unset bound. With both bounds
                    // set, today must fall inside them inclusively. With only a start date, the
                    // promotion runs from that day on; with only an end date, it runs until that
                    // day. With neither, the column stays empty. For example, a start in the past
                    // and no end shows PrixPromotion.
                    if (produitEnCours.DuPromotion.Date != new DateTime(1, 1, 1) && produitEnCours.AuPromotion.Date != new DateTime(1, 1, 1)
                        && DateTime.Now.Date >= produitEnCours.DuPromotion.Date && DateTime.Now.Date <= produitEnCours.AuPromotion.Date)
                        prixPromoLiquid = produitEnCours.PrixPromotion.ToString("C");
                    else if (produitEnCours.DuPromotion.Date != new DateTime(1, 1, 1) && produitEnCours.AuPromotion.Date == new DateTime(1, 1, 1) && DateTime.Now.Date >= produitEnCours.DuPromotion.Date)
                        prixPromoLiquid = produitEnCours.PrixPromotion.ToString("C");
                    else if (produitEnCours.AuPromotion.Date != new DateTime(1, 1, 1) && produitEnCours.DuPromotion.Date == new DateTime(1, 1, 1) && DateTime.Now.Date <= produitEnCours.AuPromotion.Date)
                        prixPromoLiquid = produitEnCours.PrixPromotion.ToString("C");
                    else
                        prixPromoLiquid = String.Empty;
                }
                ite.SubItems.Add(prixPromoLiquid);

                lstViewStock.Items.Add(ite);
            }

            // Reselects the stock the user was on, or the one a stock-code search matched, by its
            // id key. If that row is absent (for example stock number 1), nothing is selected.
            // Selecting a row raises SelectedIndexChanged, which fills the stock fields and
            // inventory.
            if (stockEnCours != null)
            {
                var found = lstViewStock.Items.Find(stockEnCours.id.ToString(), false);
                if (found.Length > 0)
                    found[0].Selected = true;
            }
            else if (lstViewStock.Items.Count > 0)
                lstViewStock.Items[0].Selected = true;
        }

        /// <summary>
        /// Needs stockEnCours set. It adds rows without clearing, so callers clear
        /// lstViewInventaire first. A SelectedIndex of -1 adds nothing.
        /// </summary>
        private void RemplirInventaire()
        {
            if (cmbSuccursale.SelectedIndex > 0)
            {
                Succursale succ = lstSuccursales.Find(s => s.nom.Equals((string)cmbSuccursale.SelectedItem));
                QuantiteParSuccursale(succ);
            }
            else if (cmbSuccursale.SelectedIndex == 0)
            {
                foreach (Succursale succ in lstSuccursales)
                    QuantiteParSuccursale(succ);
            }
        }

        /// <summary>
        /// For one branch, adds a highlighted summary row with a blank first column and on-hand,
        /// reserved, on-order and available quantities. It then adds one row per storage location
        /// with its name and quantity, all in that branch's group.
        /// </summary>
        private void QuantiteParSuccursale(Succursale succ)
        {
            var inventaire = Singleton.GetInstance.GetDatabase.GetInventaire
                .GetInventaireParStckEtSucc(stockEnCours.id, succ.numero, false, null, null);

            ListViewItem ite = new(string.Empty, lstViewInventaire.Groups[succ.numero.ToString()]);
            ite.SubItems.Add(Methodes.DecimalToString(inventaire.enmain));
            ite.SubItems.Add(Methodes.DecimalToString(inventaire.reserve));
            ite.SubItems.Add(Methodes.DecimalToString(inventaire.encommande));
            ite.SubItems.Add(Methodes.DecimalToString(inventaire.disponible));
            ite.BackColor = Util.GetCouleurTextbox;
            lstViewInventaire.Items.Add(ite);

            List<LocalisationStock> lstLoca
                = LocalisationStock.GetLstLocalisationStockParIdStckEtSuccursale(stockEnCours.id, succ.numero, false);

            foreach (LocalisationStock loc in lstLoca)
            {
                ite = new(loc.nom, lstViewInventaire.Groups[succ.numero.ToString()]);
                ite.SubItems.Add(loc.quantite.ToString("F"));
                lstViewInventaire.Items.Add(ite);
            }
        }

        private void qitmQuit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Draws a separator under the search area at y = 100, from x = 6 to 20 pixels short of the
        /// form width.
        /// </summary>
        private void frmConsultationClient_Paint(object sender, PaintEventArgs e)
        {
            using (var myPen = new Pen(SystemColors.ControlDarkDark, 1.5f))
                e.Graphics.DrawLine(myPen, 6, 100, Width - 20, 100); // ligne horizontale
        }

        /// <summary>
        /// Enter with non-blank text runs a lookup, and F1 opens the search dialog even when the
        /// box is blank. Every other key is ignored. For example, Enter on an empty box returns at
        /// the first test, while F1 on an empty box passes it.
        /// </summary>
        private void txtRecherche_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode != Keys.Enter && e.KeyCode != Keys.F1)
                || (string.IsNullOrWhiteSpace(txtRecherche.Text) && e.KeyCode != Keys.F1))
                return;

            if (e.KeyCode == Keys.F1)
            {
                btnRechercher_Click(null, null);
                return;
            }

            // Clearing first means the lookup result alone decides which of produitEnCours and
            // stockEnCours is set.
            ViderChamps();

            // The result may be a Produit or a Stock; the exact type comparison below selects
            // which field receives it.
            object obj = Methodes.GetProduitStock(txtRecherche.Text.Trim(), Methodes.TypeDeRecherche.AucuneCondition, false);
            if (obj == null)
                return;

            if (obj.GetType() == typeof(Produit))
                produitEnCours = (Produit)obj;
            else if (obj.GetType() == typeof(Stock))
                stockEnCours = (Stock)obj;

            // A stock match loads its parent product; stockEnCours stays set so RemplirListeStock
            // preselects that stock's row.
            if (stockEnCours != null && produitEnCours == null)
                produitEnCours = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stockEnCours.idProduit);

            if (produitEnCours != null)
            {
                txtCodeProduit.Text = produitEnCours.numero;
                txtDescriptionFr.Text = produitEnCours.descriptionFr;
                txtDescriptionAn.Text = produitEnCours.descriptionAn;
                txtMarquePriveeFr.Text = produitEnCours.marquePriveeFr;
                txtMarquePriveeAn.Text = produitEnCours.marquePriveeAn;
                txtStyle.Text = produitEnCours.Style;
                txtCouleur.Text = produitEnCours.Couleur;
                txtLongueur.Text = produitEnCours.Longueur.ToString("F");
                txtLargeur.Text = produitEnCours.Largeur.ToString("F");
                // A null PDSF is shown as a zero amount.
                txtPDSF.Text = produitEnCours.PDSF.GetValueOrDefault().ToString("C");

                // Type de contenant
                UAchat uach = UAchat.GetUMesureParId(produitEnCours.IdUniteAchat);
                if (uach != null)
                {
                    if (Langue.IsAnglais())
                        txtTypeContenant.Text = uach.descriptionAn;
                    else
                        txtTypeContenant.Text = uach.descriptionFr;
                }

                if (produitEnCours.actif)
                {
                    if (Langue.IsAnglais())
                        lblStatut.Text = "Active";
                    else
                        lblStatut.Text = "Actif";
                }
                else
                {
                    if (Langue.IsAnglais())
                        lblStatut.Text = "Inactive";
                    else
                        lblStatut.Text = "Inactif";
                }

                Categories cat = Singleton.GetInstance.LstCategories2
                    .Find(c => c.IdCategorie == produitEnCours.categorie);
                if (cat != null)
                {
                    if (Langue.IsAnglais())
                        txtCategorie.Text = cat.DescriptionAn;
                    else
                        txtCategorie.Text = cat.DescriptionFr;

                    // The lot caption takes its wording from the category's lot type, in the
                    // active language.
                    lblLotTeinture.Text = Categories.TypeLotToString(cat.TypeDeLot, Langue.IsAnglais());
                }

                var mesure = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(produitEnCours.uniteMesure);
                if (mesure != null)
                {
                    if (Langue.IsAnglais())
                        txtUniteVente.Text = mesure.DescriptionAn;
                    else
                        txtUniteVente.Text = mesure.Description;
                }

                txtCup.Text = produitEnCours.CUP;

                toolTip1.SetToolTip(btnLienExterne, produitEnCours.URL);

                RemplirListeStock();

                // On success the search box is emptied for the next code; on a failed lookup its
                // text is selected so it can be retyped.
                txtRecherche.ResetText();
            }
            else
                txtRecherche.SelectAll();
        }

        private void qitmVider_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            ViderChamps();
        }

        /// <summary>
        /// Selection changes also fire when a row is deselected; those events have no selected item
        /// and are ignored. The row Name is parsed back to the stock id and reloaded from the
        /// database.
        /// </summary>
        private void lstViewStock_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstViewStock.SelectedItems.Count <= 0)
                return;

            ViderChampsStock();

            stockEnCours
                = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(Convert.ToInt32(lstViewStock.SelectedItems[0].Name));

            if (stockEnCours.numero > 1)
                txtNoStock.Text = stockEnCours.numero.ToString();

            txtLotTeinture.Text = stockEnCours.lotTeinture;
            txtNbreUnite.Text = Methodes.DecimalToString(stockEnCours.NbreUnite);
            txtPiedCarreTotal.Text = Methodes.DecimalToString(stockEnCours.ContenantTotal);

            // Resolves the supplier number to a name, falling back to the raw number when no
            // supplier is found.
            Comptabilite.Fournisseur frns
                = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(stockEnCours.fournisseur);
            if (frns != null)
                txtFournisseur.Text = frns.Nom;
            else
                txtFournisseur.Text = stockEnCours.fournisseur;

            RemplirInventaire();
        }

        /// <summary>
        /// Opens the search dialog pre-filtered with the current text; a pick is displayed through
        /// the same synthetic Enter path.
        /// </summary>
        private void btnRechercher_Click(object sender, EventArgs e)
        {
            var frm = new frmRechercheInv3(txtRecherche.Text.Trim());
            frm.ShowDialog();

            if (frm.ProduitSelectionne == null)
                return;

            txtRecherche.Text = frm.ProduitSelectionne.CodeProduit;
            txtRecherche_KeyDown(null, new KeyEventArgs(Keys.Enter));
            txtRecherche.Focus();
        }

        /// <summary>
        /// Switching branch rebuilds the inventory only once a stock row has been loaded.
        /// </summary>
        private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stockEnCours == null)
                return;

            lstViewInventaire.Items.Clear();
            RemplirInventaire();
        }

        /// <summary>
        /// Rebuilds the stock list with the other source. The previously chosen stock stays in
        /// stockEnCours, so RemplirListeStock tries to reselect it.
        /// </summary>
        private void chkIgnoreQuantite_CheckedChanged(object sender, EventArgs e)
        {
            if (produitEnCours == null)
                return;

            lstViewStock.Items.Clear();
            RemplirListeStock();
        }

        /// <summary>
        /// Sets the total caption to the matching unit's code followed by " total", looked up by
        /// the displayed description. Clearing the text leaves the caption unchanged.
        /// </summary>
        private void txtUniteVente_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtUniteVente.Text))
                return;

            var mesure = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParDesc(txtUniteVente.Text.Trim());
            if (mesure != null)
                lblPiedCarreTotal.Text = mesure.Code + " total";
        }

        /// <summary>
        /// Opens the product URL with Process.Start; any exception is reported in a message box.
        /// </summary>
        private void btnLienExterne_Click(object sender, EventArgs e)
        {
            if (produitEnCours == null || string.IsNullOrWhiteSpace(produitEnCours.URL))
                return;

            try
            {
                System.Diagnostics.Process.Start(produitEnCours.URL);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Owner drawing is on only for custom headers; items use the default rendering.
        /// </summary>
        private void lstViewInventaire_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void lstViewStock_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The checkbox starts checked and the branch combo is a
        /// drop-down list, so only listed entries can be selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConsultationClient));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuit = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmVider = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtRecherche = new System.Windows.Forms.TextBox();
            this.btnRechercher = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCodeProduit = new System.Windows.Forms.TextBox();
            this.txtDescriptionFr = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDescriptionAn = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMarquePriveeFr = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMarquePriveeAn = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCategorie = new System.Windows.Forms.TextBox();
            this.txtUniteVente = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtCup = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lblStatut = new System.Windows.Forms.Label();
            this.txtNoStock = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtCouleur = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtStyle = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtLargeur = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtLongueur = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtLotTeinture = new System.Windows.Forms.TextBox();
            this.lblLotTeinture = new System.Windows.Forms.Label();
            this.txtTypeContenant = new System.Windows.Forms.TextBox();
            this.txtPiedCarreTotal = new System.Windows.Forms.TextBox();
            this.txtNbreUnite = new System.Windows.Forms.TextBox();
            this.lblPiedCarreTotal = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtFournisseur = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.lstViewStock = new System.Windows.Forms.ListView();
            this.ColStock = new System.Windows.Forms.ColumnHeader();
            this.ColFourn = new System.Windows.Forms.ColumnHeader();
            this.ColPrix = new System.Windows.Forms.ColumnHeader();
            this.ColPromo = new System.Windows.Forms.ColumnHeader();
            this.lstViewInventaire = new System.Windows.Forms.ListView();
            this.ColLocalisation = new System.Windows.Forms.ColumnHeader();
            this.ColEnMain = new System.Windows.Forms.ColumnHeader();
            this.ColReserve = new System.Windows.Forms.ColumnHeader();
            this.ColEnCommande = new System.Windows.Forms.ColumnHeader();
            this.ColDisponible = new System.Windows.Forms.ColumnHeader();
            this.chkIgnoreQuantite = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnLienExterne = new System.Windows.Forms.Button();
            this.txtPDSF = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1205, 28);
            this.qRibbonCaption1.TabIndex = 1;
            this.qRibbonCaption1.Text = null;
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 28);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = ((byte)(2));
            this.qToolBar1.RowIndex = ((byte)(0));
            this.qToolBar1.Size = new System.Drawing.Size(187, 30);
            this.qToolBar1.TabIndex = 2;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = ((byte)(0));
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuit,
            this.qitmVider});
            // 
            // qitmQuit
            // 
            this.qitmQuit.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuit.Icon")));
            this.qitmQuit.Title = global::RENSATIX.Strings.en_CA.ConsultationClient.Fermer;
            this.qitmQuit.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuit_MenuItemActivated);
            // 
            // qitmVider
            // 
            this.qitmVider.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmVider.Icon")));
            this.qitmVider.Title = global::RENSATIX.Strings.en_CA.ConsultationClient.ViderEcran;
            this.qitmVider.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmVider_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 18);
            this.label1.TabIndex = 3;
            this.label1.Text = "Recherche";
            // 
            // txtRecherche
            // 
            this.txtRecherche.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.txtRecherche.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRecherche.Location = new System.Drawing.Point(156, 67);
            this.txtRecherche.Name = "txtRecherche";
            this.txtRecherche.Size = new System.Drawing.Size(200, 23);
            this.txtRecherche.TabIndex = 0;
            this.txtRecherche.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRecherche_KeyDown);
            // 
            // btnRechercher
            // 
            this.btnRechercher.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercher.FlatAppearance.BorderSize = 0;
            this.btnRechercher.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercher.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercher.Location = new System.Drawing.Point(362, 67);
            this.btnRechercher.Name = "btnRechercher";
            this.btnRechercher.Size = new System.Drawing.Size(32, 23);
            this.btnRechercher.TabIndex = 4;
            this.btnRechercher.TabStop = false;
            this.btnRechercher.UseVisualStyleBackColor = true;
            this.btnRechercher.Click += new System.EventHandler(this.btnRechercher_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 115);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "Code de produit";
            // 
            // txtCodeProduit
            // 
            this.txtCodeProduit.Location = new System.Drawing.Point(156, 112);
            this.txtCodeProduit.Name = "txtCodeProduit";
            this.txtCodeProduit.ReadOnly = true;
            this.txtCodeProduit.Size = new System.Drawing.Size(200, 23);
            this.txtCodeProduit.TabIndex = 5;
            this.txtCodeProduit.TabStop = false;
            // 
            // txtDescriptionFr
            // 
            this.txtDescriptionFr.Location = new System.Drawing.Point(156, 141);
            this.txtDescriptionFr.Name = "txtDescriptionFr";
            this.txtDescriptionFr.ReadOnly = true;
            this.txtDescriptionFr.Size = new System.Drawing.Size(400, 23);
            this.txtDescriptionFr.TabIndex = 7;
            this.txtDescriptionFr.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 18);
            this.label3.TabIndex = 6;
            this.label3.Text = "Description";
            // 
            // txtDescriptionAn
            // 
            this.txtDescriptionAn.Location = new System.Drawing.Point(156, 170);
            this.txtDescriptionAn.Name = "txtDescriptionAn";
            this.txtDescriptionAn.ReadOnly = true;
            this.txtDescriptionAn.Size = new System.Drawing.Size(400, 23);
            this.txtDescriptionAn.TabIndex = 9;
            this.txtDescriptionAn.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 173);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(126, 18);
            this.label4.TabIndex = 8;
            this.label4.Text = "Description anglaise";
            // 
            // txtMarquePriveeFr
            // 
            this.txtMarquePriveeFr.Location = new System.Drawing.Point(156, 199);
            this.txtMarquePriveeFr.Name = "txtMarquePriveeFr";
            this.txtMarquePriveeFr.ReadOnly = true;
            this.txtMarquePriveeFr.Size = new System.Drawing.Size(400, 23);
            this.txtMarquePriveeFr.TabIndex = 11;
            this.txtMarquePriveeFr.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 202);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(92, 18);
            this.label5.TabIndex = 10;
            this.label5.Text = "Marque privée";
            // 
            // txtMarquePriveeAn
            // 
            this.txtMarquePriveeAn.Location = new System.Drawing.Point(156, 228);
            this.txtMarquePriveeAn.Name = "txtMarquePriveeAn";
            this.txtMarquePriveeAn.ReadOnly = true;
            this.txtMarquePriveeAn.Size = new System.Drawing.Size(400, 23);
            this.txtMarquePriveeAn.TabIndex = 13;
            this.txtMarquePriveeAn.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 231);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(144, 18);
            this.label6.TabIndex = 12;
            this.label6.Text = "Marque privée anglaise";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 260);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 18);
            this.label7.TabIndex = 14;
            this.label7.Text = "Catégorie";
            // 
            // txtCategorie
            // 
            this.txtCategorie.Location = new System.Drawing.Point(156, 257);
            this.txtCategorie.Name = "txtCategorie";
            this.txtCategorie.ReadOnly = true;
            this.txtCategorie.Size = new System.Drawing.Size(200, 23);
            this.txtCategorie.TabIndex = 15;
            this.txtCategorie.TabStop = false;
            // 
            // txtUniteVente
            // 
            this.txtUniteVente.Location = new System.Drawing.Point(156, 286);
            this.txtUniteVente.Name = "txtUniteVente";
            this.txtUniteVente.ReadOnly = true;
            this.txtUniteVente.Size = new System.Drawing.Size(200, 23);
            this.txtUniteVente.TabIndex = 17;
            this.txtUniteVente.TabStop = false;
            this.txtUniteVente.TextChanged += new System.EventHandler(this.txtUniteVente_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 289);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(94, 18);
            this.label8.TabIndex = 16;
            this.label8.Text = "Unité de vente";
            // 
            // txtCup
            // 
            this.txtCup.Location = new System.Drawing.Point(156, 315);
            this.txtCup.Name = "txtCup";
            this.txtCup.ReadOnly = true;
            this.txtCup.Size = new System.Drawing.Size(400, 23);
            this.txtCup.TabIndex = 20;
            this.txtCup.TabStop = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 318);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(110, 18);
            this.label9.TabIndex = 19;
            this.label9.Text = "CUP / Code barre";
            // 
            // lblStatut
            // 
            this.lblStatut.AutoSize = true;
            this.lblStatut.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatut.Location = new System.Drawing.Point(498, 112);
            this.lblStatut.Name = "lblStatut";
            this.lblStatut.Size = new System.Drawing.Size(0, 22);
            this.lblStatut.TabIndex = 21;
            // 
            // txtNoStock
            // 
            this.txtNoStock.Location = new System.Drawing.Point(689, 112);
            this.txtNoStock.Name = "txtNoStock";
            this.txtNoStock.ReadOnly = true;
            this.txtNoStock.Size = new System.Drawing.Size(120, 23);
            this.txtNoStock.TabIndex = 23;
            this.txtNoStock.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(577, 115);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(76, 18);
            this.label10.TabIndex = 22;
            this.label10.Text = "No de stock";
            // 
            // txtCouleur
            // 
            this.txtCouleur.Location = new System.Drawing.Point(689, 141);
            this.txtCouleur.Name = "txtCouleur";
            this.txtCouleur.ReadOnly = true;
            this.txtCouleur.Size = new System.Drawing.Size(120, 23);
            this.txtCouleur.TabIndex = 25;
            this.txtCouleur.TabStop = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(577, 144);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(52, 18);
            this.label11.TabIndex = 24;
            this.label11.Text = "Couleur";
            // 
            // txtStyle
            // 
            this.txtStyle.Location = new System.Drawing.Point(888, 141);
            this.txtStyle.Name = "txtStyle";
            this.txtStyle.ReadOnly = true;
            this.txtStyle.Size = new System.Drawing.Size(120, 23);
            this.txtStyle.TabIndex = 27;
            this.txtStyle.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(829, 144);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(36, 18);
            this.label12.TabIndex = 26;
            this.label12.Text = "Style";
            // 
            // txtLargeur
            // 
            this.txtLargeur.Location = new System.Drawing.Point(814, 315);
            this.txtLargeur.Name = "txtLargeur";
            this.txtLargeur.ReadOnly = true;
            this.txtLargeur.Size = new System.Drawing.Size(60, 23);
            this.txtLargeur.TabIndex = 31;
            this.txtLargeur.TabStop = false;
            this.txtLargeur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(755, 318);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 18);
            this.label13.TabIndex = 30;
            this.label13.Text = "Largeur";
            // 
            // txtLongueur
            // 
            this.txtLongueur.Location = new System.Drawing.Point(689, 315);
            this.txtLongueur.Name = "txtLongueur";
            this.txtLongueur.ReadOnly = true;
            this.txtLongueur.Size = new System.Drawing.Size(60, 23);
            this.txtLongueur.TabIndex = 29;
            this.txtLongueur.TabStop = false;
            this.txtLongueur.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(577, 320);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(62, 18);
            this.label14.TabIndex = 28;
            this.label14.Text = "Longueur";
            // 
            // txtLotTeinture
            // 
            this.txtLotTeinture.Location = new System.Drawing.Point(689, 170);
            this.txtLotTeinture.Name = "txtLotTeinture";
            this.txtLotTeinture.ReadOnly = true;
            this.txtLotTeinture.Size = new System.Drawing.Size(120, 23);
            this.txtLotTeinture.TabIndex = 33;
            this.txtLotTeinture.TabStop = false;
            // 
            // lblLotTeinture
            // 
            this.lblLotTeinture.AutoSize = true;
            this.lblLotTeinture.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLotTeinture.Location = new System.Drawing.Point(577, 173);
            this.lblLotTeinture.Name = "lblLotTeinture";
            this.lblLotTeinture.Size = new System.Drawing.Size(94, 18);
            this.lblLotTeinture.TabIndex = 32;
            this.lblLotTeinture.Text = "Lot de teinture";
            // 
            // txtTypeContenant
            // 
            this.txtTypeContenant.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTypeContenant.Location = new System.Drawing.Point(754, 255);
            this.txtTypeContenant.Name = "txtTypeContenant";
            this.txtTypeContenant.ReadOnly = true;
            this.txtTypeContenant.Size = new System.Drawing.Size(120, 23);
            this.txtTypeContenant.TabIndex = 40;
            this.txtTypeContenant.TabStop = false;
            // 
            // txtPiedCarreTotal
            // 
            this.txtPiedCarreTotal.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPiedCarreTotal.Location = new System.Drawing.Point(689, 284);
            this.txtPiedCarreTotal.Name = "txtPiedCarreTotal";
            this.txtPiedCarreTotal.ReadOnly = true;
            this.txtPiedCarreTotal.Size = new System.Drawing.Size(60, 23);
            this.txtPiedCarreTotal.TabIndex = 38;
            this.txtPiedCarreTotal.TabStop = false;
            this.txtPiedCarreTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtNbreUnite
            // 
            this.txtNbreUnite.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNbreUnite.Location = new System.Drawing.Point(689, 255);
            this.txtNbreUnite.Name = "txtNbreUnite";
            this.txtNbreUnite.ReadOnly = true;
            this.txtNbreUnite.Size = new System.Drawing.Size(60, 23);
            this.txtNbreUnite.TabIndex = 36;
            this.txtNbreUnite.TabStop = false;
            this.txtNbreUnite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPiedCarreTotal
            // 
            this.lblPiedCarreTotal.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lblPiedCarreTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPiedCarreTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPiedCarreTotal.Location = new System.Drawing.Point(577, 287);
            this.lblPiedCarreTotal.Name = "lblPiedCarreTotal";
            this.lblPiedCarreTotal.Size = new System.Drawing.Size(76, 20);
            this.lblPiedCarreTotal.TabIndex = 37;
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(577, 248);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(90, 36);
            this.label18.TabIndex = 35;
            this.label18.Text = "Nbre d\'unité / Emballage";
            // 
            // txtFournisseur
            // 
            this.txtFournisseur.Location = new System.Drawing.Point(689, 199);
            this.txtFournisseur.Name = "txtFournisseur";
            this.txtFournisseur.ReadOnly = true;
            this.txtFournisseur.Size = new System.Drawing.Size(319, 23);
            this.txtFournisseur.TabIndex = 36;
            this.txtFournisseur.TabStop = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(577, 202);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(76, 18);
            this.label17.TabIndex = 35;
            this.label17.Text = "Fournisseur";
            // 
            // lstViewStock
            // 
            this.lstViewStock.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstViewStock.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColStock,
            this.ColFourn,
            this.ColPrix,
            this.ColPromo});
            this.lstViewStock.FullRowSelect = true;
            this.lstViewStock.HideSelection = false;
            this.lstViewStock.Location = new System.Drawing.Point(9, 352);
            this.lstViewStock.MultiSelect = false;
            this.lstViewStock.Name = "lstViewStock";
            this.lstViewStock.OwnerDraw = true;
            this.lstViewStock.Size = new System.Drawing.Size(547, 300);
            this.lstViewStock.TabIndex = 38;
            this.lstViewStock.TabStop = false;
            this.lstViewStock.UseCompatibleStateImageBehavior = false;
            this.lstViewStock.View = System.Windows.Forms.View.Details;
            this.lstViewStock.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lstViewStock_DrawItem);
            this.lstViewStock.SelectedIndexChanged += new System.EventHandler(this.lstViewStock_SelectedIndexChanged);
            // 
            // ColStock
            // 
            this.ColStock.Text = global::RENSATIX.Strings.en_CA.ConsultationClient.NoStock;
            this.ColStock.Width = 100;
            // 
            // ColFourn
            // 
            this.ColFourn.Text = global::RENSATIX.Strings.en_CA.ConsultationClient.Fournisseur;
            this.ColFourn.Width = 230;
            // 
            // ColPrix
            // 
            this.ColPrix.Text = global::RENSATIX.Strings.en_CA.ConsultationClient.Prix;
            this.ColPrix.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColPrix.Width = 95;
            // 
            // ColPromo
            // 
            this.ColPromo.Text = "Promo / Liquidation";
            this.ColPromo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColPromo.Width = 95;
            // 
            // lstViewInventaire
            // 
            this.lstViewInventaire.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstViewInventaire.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColLocalisation,
            this.ColEnMain,
            this.ColReserve,
            this.ColEnCommande,
            this.ColDisponible});
            this.lstViewInventaire.FullRowSelect = true;
            this.lstViewInventaire.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstViewInventaire.HideSelection = false;
            this.lstViewInventaire.Location = new System.Drawing.Point(568, 352);
            this.lstViewInventaire.MultiSelect = false;
            this.lstViewInventaire.Name = "lstViewInventaire";
            this.lstViewInventaire.OwnerDraw = true;
            this.lstViewInventaire.Size = new System.Drawing.Size(625, 300);
            this.lstViewInventaire.TabIndex = 39;
            this.lstViewInventaire.TabStop = false;
            this.lstViewInventaire.UseCompatibleStateImageBehavior = false;
            this.lstViewInventaire.View = System.Windows.Forms.View.Details;
            this.lstViewInventaire.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lstViewInventaire_DrawItem);
            // 
            // ColLocalisation
            // 
            this.ColLocalisation.Text = global::RENSATIX.Strings.en_CA.ConsultationClient.Localisation;
            this.ColLocalisation.Width = 205;
            // 
            // ColEnMain
            // 
            this.ColEnMain.Text = global::RENSATIX.Strings.en_CA.ConsultationClient.EnMain;
            this.ColEnMain.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColEnMain.Width = 100;
            // 
            // ColReserve
            // 
            this.ColReserve.Text = global::RENSATIX.Strings.en_CA.ConsultationClient.Reserve;
            this.ColReserve.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColReserve.Width = 100;
            // 
            // ColEnCommande
            // 
            this.ColEnCommande.Text = global::RENSATIX.Strings.en_CA.ConsultationClient.EnComm;
            this.ColEnCommande.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColEnCommande.Width = 100;
            // 
            // ColDisponible
            // 
            this.ColDisponible.Text = global::RENSATIX.Strings.en_CA.ConsultationClient.Disponible;
            this.ColDisponible.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ColDisponible.Width = 100;
            // 
            // chkIgnoreQuantite
            // 
            this.chkIgnoreQuantite.AutoSize = true;
            this.chkIgnoreQuantite.BackColor = System.Drawing.Color.Transparent;
            this.chkIgnoreQuantite.Checked = true;
            this.chkIgnoreQuantite.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIgnoreQuantite.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkIgnoreQuantite.Location = new System.Drawing.Point(580, 69);
            this.chkIgnoreQuantite.Name = "chkIgnoreQuantite";
            this.chkIgnoreQuantite.Size = new System.Drawing.Size(290, 22);
            this.chkIgnoreQuantite.TabIndex = 40;
            this.chkIgnoreQuantite.TabStop = false;
            this.chkIgnoreQuantite.Text = global::RENSATIX.Strings.en_CA.ConsultationClient.IgnorerStock;
            this.chkIgnoreQuantite.UseVisualStyleBackColor = false;
            this.chkIgnoreQuantite.CheckedChanged += new System.EventHandler(this.chkIgnoreQuantite_CheckedChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(990, 50);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(69, 18);
            this.label19.TabIndex = 41;
            this.label19.Text = "Succursale";
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(993, 66);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(200, 26);
            this.cmbSuccursale.TabIndex = 42;
            this.cmbSuccursale.TabStop = false;
            this.cmbSuccursale.SelectedIndexChanged += new System.EventHandler(this.cmbSuccursale_SelectedIndexChanged);
            // 
            // btnLienExterne
            // 
            this.btnLienExterne.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLienExterne.FlatAppearance.BorderSize = 0;
            this.btnLienExterne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLienExterne.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLienExterne.Image = ((System.Drawing.Image)(resources.GetObject("btnLienExterne.Image")));
            this.btnLienExterne.Location = new System.Drawing.Point(1076, 268);
            this.btnLienExterne.Name = "btnLienExterne";
            this.btnLienExterne.Size = new System.Drawing.Size(117, 39);
            this.btnLienExterne.TabIndex = 300;
            this.btnLienExterne.TabStop = false;
            this.btnLienExterne.Text = "Info produit";
            this.btnLienExterne.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLienExterne.UseVisualStyleBackColor = true;
            this.btnLienExterne.Click += new System.EventHandler(this.btnLienExterne_Click);
            // 
            // txtPDSF
            // 
            this.txtPDSF.Location = new System.Drawing.Point(689, 226);
            this.txtPDSF.Name = "txtPDSF";
            this.txtPDSF.ReadOnly = true;
            this.txtPDSF.Size = new System.Drawing.Size(120, 23);
            this.txtPDSF.TabIndex = 302;
            this.txtPDSF.TabStop = false;
            this.txtPDSF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(577, 229);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(36, 18);
            this.label15.TabIndex = 301;
            this.label15.Text = "PDSF";
            // 
            // frmConsultationClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1205, 664);
            this.Controls.Add(this.txtPDSF);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txtTypeContenant);
            this.Controls.Add(this.btnLienExterne);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.txtPiedCarreTotal);
            this.Controls.Add(this.txtNbreUnite);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.lblPiedCarreTotal);
            this.Controls.Add(this.chkIgnoreQuantite);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.lstViewInventaire);
            this.Controls.Add(this.lstViewStock);
            this.Controls.Add(this.txtFournisseur);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.txtLotTeinture);
            this.Controls.Add(this.lblLotTeinture);
            this.Controls.Add(this.txtLargeur);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtLongueur);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtStyle);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtCouleur);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtNoStock);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblStatut);
            this.Controls.Add(this.txtCup);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtUniteVente);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtCategorie);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtMarquePriveeAn);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtMarquePriveeFr);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtDescriptionAn);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtDescriptionFr);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCodeProduit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnRechercher);
            this.Controls.Add(this.txtRecherche);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "frmConsultationClient";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmConsultationClient_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
