/*
 * Sets up the category form once and returns its category and subcategory panes to a blank state.
 * Chargement registers the input controls with EvenementControle and fills the delivery-delay
 * combos from the database when the merchant sells online, or else hides the online tabs. It then
 * hooks change events to TextChangedEvent or SousCategorieTextChangedEvent, wires SEO
 * drag-and-drop from the variable lists, and shows fields by accounting mode, grouping and
 * manufacturing settings. ViderEcran and ViderEcranSousCategorie clear the controls, disable the
 * save and delete items, and finish by setting isModify or isModifySousCat to false. ProcessCmdKey
 * reveals hidden image controls on Ctrl+F7.
 */
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Comptabilite.Client;
using Syncfusion.Windows.Forms.Tools;

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmCategorie : QRibbonForm
    {
        #region Methodes

        /// <summary>
        /// Runs the one-time setup of the form; ViderEcran relies on the combo and list contents it
        /// creates.
        /// </summary>
        private void Chargement()
        {
            EvenementControle ctrl = new EvenementControle(this);
            ctrl.ActiverEntree(txtCalculDeProfit, txtCode, txtDescription, txtDescriptionAn, txtDescriptionGrAcomba, txtGLAchat, txtGLVente, txtGroupeAcomba,
                txtTauxMinimum, txtFournisseur, txtMajCoutant, txtEscomptePrix, txtEscompteAdditionnel, txtSEOCategorieDescriptionFrancais, txtSEODescriptionCategorieAnglais,
                txtSEODescriptionProduitAnglais, txtSEOProduitDescriptionFrancais, txtSeoProduitTitleFrancais, txtSEOTitleCategorieAnglais, txtSEOTitleCategorieFrancais,
                txtSEOTitleProduitAnglais, txtDescriptionSousCat, txtDescriptionAnglaisSousCat, cmbDetailLivSousCat, txtSEOTitleCatSousCat, txtSEOTitleAnglaisCatSousCat,
                txtSEODescripCatSousCat, txtSEODescripAnglaisCatSousCat, txtSEOTitleProdSousCat, txtSEOTitleAnglaisProdSousCat, txtSEODescripProdSousCat, txtSEODescripAnglaisProdSousCat,
                cmbDelaiLivSansQte, txtFournisseurControle, cmbTemplateProduitShopify, txtFabricant);

            // The accounting mode tested further down is read from this same instance.
            Parametre param = new Parametre(null, null, true);

            // Delivery combos are bound only when online sales are managed by the merchant and the
            // sync is not limited to inventory; in every other case the online tabs are hidden and
            // the combos stay empty.
            if (param.EnLigne == Parametre.VentesEnLigne.parLeMarchand && !Singleton.GetInstance.Parametre.GetParamEnLigne.SynchroniserSeulementInventaire)
            {

                var lstDetailLivraison = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.delaiDeLivraison, null, null, true);
                // A blank TypeEntite at index 0 is the empty choice that ViderEcran selects. If
                // the database returns 3 delays, each combo holds 4 items and index 0 is blank.
                lstDetailLivraison.Insert(0, new TypeEntite());


                cmbDetailLivraison.ValueMember = "Id";
                cmbDetailLivraison.DisplayMember = "Description";
                cmbDetailLivraison.DataSource = lstDetailLivraison;

                // GetRange(0, Count) makes a separate list holding the same items. Giving each
                // combo its own list stops them from sharing one binding position, so choosing a
                // value in one combo does not change the others.
                var lstDetailLivSansQte = lstDetailLivraison.GetRange(0, lstDetailLivraison.Count);
                cmbDelaiLivSansQte.ValueMember = "Id";
                cmbDelaiLivSansQte.DisplayMember = "Description";
                cmbDelaiLivSansQte.DataSource = lstDetailLivSansQte;

                var lstDetailLivSousCat = lstDetailLivraison.GetRange(0, lstDetailLivraison.Count);
                cmbDetailLivSousCat.ValueMember = "Id";
                cmbDetailLivSousCat.DisplayMember = "Description";
                cmbDetailLivSousCat.DataSource = lstDetailLivSousCat;

                var lstDetailLivSansQteSousCat = lstDetailLivraison.GetRange(0, lstDetailLivraison.Count);
                cmbDelaiLivSansQteSousCat.ValueMember = "Id";
                cmbDelaiLivSansQteSousCat.DisplayMember = "Description";
                cmbDelaiLivSansQteSousCat.DataSource = lstDetailLivSansQteSousCat;

                // The Shopify template picker is shown only under this extra flag, and its first
                // entry is selected.
                if (Singleton.GetInstance.GetSiegeSolvariaActif)
                {
                    lblTemplateProduitShopify.Visible = true;
                    cmbTemplateProduitShopify.Visible = true;
                    cmbTemplateProduitShopify.SelectedIndex = 0;
                }
            }
            else
            {
                // With online sales not managed by the merchant, the online, photo, SEO and
                // subcategory tabs are hidden.
                chkEnLigne.Visible = false;
                tabParametreEnLigne.TabVisible = false;
                tabPhoto.TabVisible = false;
                tabSEOAnglais.TabVisible = false;
                tabSEOFrancais.TabVisible = false;
                tabSousCategorie.TabVisible = false;
            }

            if(Singleton.GetInstance.NonGestionInventaire)
            {
                chkProduitCommandeExpedie.Visible = true;
            }

            // Category controls report edits to TextChangedEvent. chkEnLigne and
            // cmbDetailLivraison are hooked even when hidden. Controls left out, such as
            // chkNumStockAutomatique or chkProduitEnRouleau, do not raise this handler.
            chkCalculDeQuantiteParBoite.CheckedChanged += TextChangedEvent;
            chkInclureDansRapportSansPose.CheckedChanged += TextChangedEvent;
            chkRecreerStock.CheckedChanged += TextChangedEvent;
            chkNonRetournable.CheckedChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            txtDescriptionAn.TextChanged += TextChangedEvent;
            txtTauxMinimum.TextChanged += TextChangedEvent;
            txtCalculDeProfit.TextChanged += TextChangedEvent;
            chkAjusterMorceau.CheckedChanged += TextChangedEvent;
            chkVenduAuPiedCarre.CheckedChanged += TextChangedEvent;
            chkVenduVergeCarre.CheckedChanged += TextChangedEvent;
            chkReserveDispo.CheckedChanged += TextChangedEvent;
            txtGLAchat.TextChanged += TextChangedEvent;
            txtGLVente.TextChanged += TextChangedEvent;
            txtGroupeAcomba.TextChanged += TextChangedEvent;
            
            chkEnLigne.CheckedChanged += TextChangedEvent;
            cmbDetailLivraison.SelectedIndexChanged += TextChangedEvent;

            txtSEOTitleCategorieFrancais.TextChanged += TextChangedEvent;
            txtSEOTitleCategorieAnglais.TextChanged += TextChangedEvent;
            txtSEOCategorieDescriptionFrancais.TextChanged += TextChangedEvent;
            txtSEODescriptionCategorieAnglais.TextChanged += TextChangedEvent;

            txtSeoProduitTitleFrancais.TextChanged += TextChangedEvent;
            txtSEOTitleProduitAnglais.TextChanged += TextChangedEvent;
            txtSEOProduitDescriptionFrancais.TextChanged += TextChangedEvent;
            txtSEODescriptionProduitAnglais.TextChanged += TextChangedEvent;

            chkAffPageAccueil.CheckedChanged += TextChangedEvent;
            rdxRegroupement.CheckedChanged += TextChangedEvent;
            rdxSiegeSocial.CheckedChanged += TextChangedEvent;
            chkAfficherSpecificationsProduit.CheckedChanged += TextChangedEvent;
            chkSynchroniserCategorie.CheckedChanged += TextChangedEvent;
            txtAltText.TextChanged += TextChangedEvent;
            chkStoreToile.CheckedChanged += TextChangedEvent;
            rdnLotTeinture.CheckedChanged += TextChangedEvent;
            rdnLotProduction.CheckedChanged += TextChangedEvent;
            rdnNumeroSerie.CheckedChanged += TextChangedEvent;
            chkNePasInclureQteEnCommandeEnLigne.CheckedChanged += TextChangedEvent;
            chkNePasUnpublishedEnLigne.CheckedChanged += TextChangedEvent;
            cmbTemplateProduitShopify.SelectedIndexChanged += TextChangedEvent;
            txtFabricant.TextChanged += TextChangedEvent;

            chkEscompte.CheckedChanged += TextChangedEvent;
            chkInstallation.CheckedChanged += TextChangedEvent;
            chkTransport.CheckedChanged += TextChangedEvent;
            chkEstService.CheckedChanged += TextChangedEvent;
            chkProduitCommandeExpedie.CheckedChanged += TextChangedEvent;




            // Subcategory tab controls report to a separate handler, so their edits go through
            // SousCategorieTextChangedEvent rather than TextChangedEvent.
            chkAffPageAccueilSousCat.CheckedChanged += SousCategorieTextChangedEvent;
            chkAutoriserBOSousCat.CheckedChanged += SousCategorieTextChangedEvent;
            txtDescriptionSousCat.TextChanged += SousCategorieTextChangedEvent;
            txtDescriptionAnglaisSousCat.TextChanged += SousCategorieTextChangedEvent;
            txtSEOTitleCatSousCat.TextChanged += SousCategorieTextChangedEvent;
            txtSEOTitleAnglaisCatSousCat.TextChanged += SousCategorieTextChangedEvent;
            txtSEODescripCatSousCat.TextChanged += SousCategorieTextChangedEvent;
            txtSEODescripAnglaisCatSousCat.TextChanged += SousCategorieTextChangedEvent;
            txtSEOTitleProdSousCat.TextChanged += SousCategorieTextChangedEvent;
            txtSEOTitleAnglaisProdSousCat.TextChanged += SousCategorieTextChangedEvent;
            txtSEODescripProdSousCat.TextChanged += SousCategorieTextChangedEvent;
            txtSEODescripAnglaisProdSousCat.TextChanged += SousCategorieTextChangedEvent;
            cmbDetailLivSousCat.SelectedIndexChanged += SousCategorieTextChangedEvent;
            cmbDelaiLivSansQteSousCat.SelectedIndexChanged += SousCategorieTextChangedEvent;

            // Only the product SEO title and description boxes, French and English, for the
            // category and for the subcategory, accept drops. The category SEO boxes get no
            // drag-and-drop. All of them share the static handlers in Methodes.
            txtSEOProduitDescriptionFrancais.AllowDrop = true;
            txtSEOProduitDescriptionFrancais.DragEnter += Methodes.SEO_RichTextBox_DragEnter;
            txtSEOProduitDescriptionFrancais.DragDrop += Methodes.SEO_RichTextBox_DragDrop;
            txtSEOProduitDescriptionFrancais.MouseDoubleClick += Methodes.SEO_RichTextBox_MouseDoubleClick;

            txtSeoProduitTitleFrancais.AllowDrop = true;
            txtSeoProduitTitleFrancais.DragEnter += Methodes.SEO_RichTextBox_DragEnter;
            txtSeoProduitTitleFrancais.DragDrop += Methodes.SEO_RichTextBox_DragDrop;
            txtSeoProduitTitleFrancais.MouseDoubleClick += Methodes.SEO_RichTextBox_MouseDoubleClick;

            txtSEOTitleProduitAnglais.AllowDrop = true;
            txtSEOTitleProduitAnglais.DragEnter += Methodes.SEO_RichTextBox_DragEnter;
            txtSEOTitleProduitAnglais.DragDrop += Methodes.SEO_RichTextBox_DragDrop;
            txtSEOTitleProduitAnglais.MouseDoubleClick += Methodes.SEO_RichTextBox_MouseDoubleClick;

            txtSEODescriptionProduitAnglais.AllowDrop = true;
            txtSEODescriptionProduitAnglais.DragEnter += Methodes.SEO_RichTextBox_DragEnter;
            txtSEODescriptionProduitAnglais.DragDrop += Methodes.SEO_RichTextBox_DragDrop;
            txtSEODescriptionProduitAnglais.MouseDoubleClick += Methodes.SEO_RichTextBox_MouseDoubleClick;

            txtSEOTitleProdSousCat.AllowDrop = true;
            txtSEOTitleProdSousCat.DragEnter += Methodes.SEO_RichTextBox_DragEnter;
            txtSEOTitleProdSousCat.DragDrop += Methodes.SEO_RichTextBox_DragDrop;
            txtSEOTitleProdSousCat.MouseDoubleClick += Methodes.SEO_RichTextBox_MouseDoubleClick;

            txtSEOTitleAnglaisProdSousCat.AllowDrop = true;
            txtSEOTitleAnglaisProdSousCat.DragEnter += Methodes.SEO_RichTextBox_DragEnter;
            txtSEOTitleAnglaisProdSousCat.DragDrop += Methodes.SEO_RichTextBox_DragDrop;
            txtSEOTitleAnglaisProdSousCat.MouseDoubleClick += Methodes.SEO_RichTextBox_MouseDoubleClick;

            txtSEODescripProdSousCat.AllowDrop = true;
            txtSEODescripProdSousCat.DragEnter += Methodes.SEO_RichTextBox_DragEnter;
            txtSEODescripProdSousCat.DragDrop += Methodes.SEO_RichTextBox_DragDrop;
            txtSEODescripProdSousCat.MouseDoubleClick += Methodes.SEO_RichTextBox_MouseDoubleClick;

            txtSEODescripAnglaisProdSousCat.AllowDrop = true;
            txtSEODescripAnglaisProdSousCat.DragEnter += Methodes.SEO_RichTextBox_DragEnter;
            txtSEODescripAnglaisProdSousCat.DragDrop += Methodes.SEO_RichTextBox_DragDrop;
            txtSEODescripAnglaisProdSousCat.MouseDoubleClick += Methodes.SEO_RichTextBox_MouseDoubleClick;

            // The three variable lists are drag sources that feed the drop targets wired above.
            lstSEOVariableFrancais.ItemDrag += Methodes.SEO_ListView_ItemDrag;
            lstSEOVariableAnglais.ItemDrag += Methodes.SEO_ListView_ItemDrag;
            lstSEOVariableSousCat.ItemDrag += Methodes.SEO_ListView_ItemDrag;

            // Every ECommerce.Variables value is added to all three lists, in the enum's declared
            // order, as the text returned by VariablesToString.
            foreach (ECommerce.Variables V in Enum.GetValues(typeof(ECommerce.Variables)))
            {
                lstSEOVariableFrancais.Items.Add(ECommerce.VariablesToString(V));
                lstSEOVariableAnglais.Items.Add(ECommerce.VariablesToString(V));
                lstSEOVariableSousCat.Items.Add(ECommerce.VariablesToString(V));
            }

            // Under Acomba, only the Acomba group is used, so the purchase and sales ledger fields
            // are hidden. Under the RENSATIX accounting mode, the Acomba group fields are hidden
            // instead. Any other mode keeps both visible.
            if (param.GestionDeLaComptabilite == Parametre.GestionComptabilite.acomba)
            {
                label15.Visible = false;
                label25.Visible = false;
                label16.Visible = false;
                label26.Visible = false;
                txtGLAchat.Visible = false;
                lblDescripGLAchat.Visible = false;
                btnRechercherGLAchat.Visible = false;
                txtGLVente.Visible = false;
                lblDescripGLVente.Visible = false;
                btnRechercherGLVente.Visible = false;
            }
            else if (param.GestionDeLaComptabilite == Parametre.GestionComptabilite.rensatix)
            {
                label17.Visible = false;
                lblGroupeAcomba.Visible = false;
                txtDescriptionGrAcomba.Visible = false;
                txtGroupeAcomba.Visible = false;
                btnRechercherGrandLivre.Visible = false;
            }

            // The grouping tab is titled with the client's grouping name and is shown only when
            // grouped product sync is on.
            if (Singleton.GetInstance.SynchronisationProduitRegroupement)
            {
                tabRegroupement.TabVisible = true;
                tabRegroupement.Text = ControleRensatix.RegroupementToString(Singleton.GetInstance.RegroupementDuClient);
            }
            // The visibility group and the category sync checkbox need both head-office status and
            // grouped product sync.
            if(Singleton.GetInstance.EstSiegeSocialRegroupement && Singleton.GetInstance.SynchronisationProduitRegroupement)
            {
                grpVisibilite.Visible = true;
                chkSynchroniserCategorie.Visible = true;
            }
            // The manufacturing tab follows the module flag, so it can be hidden as well as shown.
            tabProcedeFabrication.TabVisible = Singleton.GetInstance.GetModuleFabricationActif;
            
            // Columns added by name alone are string columns, so the int cast below is stored as
            // its text and ValueMember gives back strings such as "3", not ints.
            DataTable dtbl = new DataTable();
            dtbl.Columns.Add("ID");
            dtbl.Columns.Add("Description");
            // Rows are sorted by their display text, not by enum value. For example, a value 0
            // shown as "Prix" and a value 1 shown as "Description" are listed as "Description" (1)
            // first and then "Prix" (0).
            foreach (Categories.ChampMAJRegroupement champ in Enum.GetValues(typeof(Categories.ChampMAJRegroupement)).Cast<Categories.ChampMAJRegroupement>().OrderBy(t => Categories.ChampMAJRegroupementToString(t)))
            {
                dtbl.Rows.Add((int)champ, Categories.ChampMAJRegroupementToString(champ));
            }
            lstExclureChamps.DataSource = dtbl;
            lstExclureChamps.ValueMember = "ID";
            lstExclureChamps.DisplayMember = "Description";
        }
        /// <summary>
        /// Ctrl+F7 reveals the image size label and the image save button. The test is an exact
        /// match, so Ctrl+Shift+F7 does nothing. Calling base afterwards still lets the key go
        /// through normal processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.F7 | Keys.Control))
            {
                lblSize.Visible = true;
                btnEnregistrerImage.Visible = true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Blanks every category field and leaves the form ready for a new entry. code goes into
        /// txtCode, so a new category can start with a given code; with an empty or whitespace code
        /// the cursor is placed in txtCode at the end.
        /// </summary>
        private void ViderEcran(string code)
        {
            // afficherCat stays true while the resets below raise the change events wired in
            // Chargement, and it goes back to false once they are done.
            afficherCat = true;
            txtCode.Text = code;
            txtDescription.Text = "";
            txtDescriptionAn.Text = "";
            txtGroupeAcomba.Text = "";

            // ResetText puts each control back to its default text, and this also fires
            // TextChanged on hooked boxes.
            txtTauxMinimum.ResetText();
            txtCalculDeProfit.ResetText();
            chkNumStockAutomatique.Checked = false;
            chkEscompte.Checked = false;
            chkIncidenceSurLesQuantitesEnInventaire.Checked = false;
            chkCalculDeQuantiteParBoite.Checked = false;
            chkInclureDansRapportSansPose.Checked = false;
            chkInstallation.Checked = false;
            chkTransport.Checked = false;
            chkRecreerStock.Checked = false;
            chkNonRetournable.Checked = false;
            chkEstService.Checked = false;
            chkProduitCommandeExpedie.Checked = false;
            chkAjusterMorceau.Checked = false;
            chkProduitEnRouleau.Checked = false;            
            chkReserveDispo.Checked = false;
            txtDescriptionGrAcomba.ResetText();
            txtFournisseur.ResetText();
            lblFournisseur.ResetText();
            txtMajCoutant.ResetText();
            txtEscomptePrix.ResetText();

            txtEscompteAdditionnel.ResetText();

            txtSEOTitleCategorieFrancais.ResetText();
            txtSEOTitleCategorieAnglais.ResetText();
            txtSEOCategorieDescriptionFrancais.ResetText();
            txtSEODescriptionCategorieAnglais.ResetText();
            txtSeoProduitTitleFrancais.ResetText();
            txtSEOTitleProduitAnglais.ResetText();
            txtSEOProduitDescriptionFrancais.ResetText();
            txtSEODescriptionProduitAnglais.ResetText();
            chkAffPageAccueil.Checked = false;
            chkStoreToile.Checked = false;

            // The margin list is dropped and the grid rows are cleared together, so grid and list
            // start out empty at the same time.
            lstMarges = null;
            dgvMargeProfit.Rows.Clear();
            //*Ajout pour procede fabrication
            lstProcedeFabricationDefaut = null;
            // This grid is checked for null before being cleared, unlike the other grids here.
            if (dgvProcedeFabricationDefaut != null) dgvProcedeFabricationDefaut.Rows.Clear();

            txtGLVente.ResetText();
            lblDescripGLVente.ResetText();
            txtGLAchat.ResetText();
            lblDescripGLAchat.ResetText();

            // Setting one radio button selects the default for its group: grouping visibility here
            // and dye lot at 323.
            rdxRegroupement.Checked = true;
            chkBoiteComplete.Checked = false;
            chkMultipleDe.Checked = false;
            lblFournisseurControle.ResetText();
            txtFournisseurControle.ResetText();
            dgvControleQteVendue.Rows.Clear();
            lblSize.ResetText();
            // The controls revealed by Ctrl+F7 are hidden again, so each new category starts with
            // them hidden.
            lblSize.Visible = false;
            btnEnregistrerImage.Visible = false;
            chkSynchroniserCategorie.Checked = false;
            txtAltText.ResetText();
            // The alt-text box starts blank and disabled.
            txtAltText.Enabled = false;
            rdnLotTeinture.Checked = true;

            afficherCat = false;
            // The current category is cleared only after afficherCat is false, so no category is
            // loaded once the reset ends.
            categorieEnCours = null;
                      
            chkAutoriserBackorderEnLigne.Checked = false;
            chkAffQteDispoEnLigne.Checked = false;
            chkEnLigne.Checked = false;
            chkAfficherSpecificationsProduit.Checked = false;
            chkNePasInclureQteEnCommandeEnLigne.Checked = false;
            chkNePasUnpublishedEnLigne.Checked = false;
            // This selects the first template entry even when the Shopify picker is hidden.
            cmbTemplateProduitShopify.SelectedIndex = 0;
            

            // The photo list, the images and the list-view items are all cleared, so no thumbnail
            // is left pointing at a removed image.
            lstPhotoEnLigne = null;
            imgLstPhotoEnLigne.Images.Clear();
            lstViewImgEnLigne.Items.Clear();

            // The guards matter because both combos stay unbound and empty when the online setup
            // in Chargement was skipped; otherwise index 0 is the blank entry.
            if (cmbDetailLivraison.Items.Count > 0)
                cmbDetailLivraison.SelectedIndex = 0;
            if (cmbDelaiLivSansQte.Items.Count > 0)
            cmbDelaiLivSansQte.SelectedIndex = 0;
            // Every excluded-field entry is unchecked, so a new category starts with no field
            // excluded from grouping updates.
            for (int i = 0; i < lstExclureChamps.Items.Count; i++)
            {
                lstExclureChamps.SetItemChecked(i, false);
            }

            // Save, delete and change-code stay disabled until something enables them again.
            qitmEnregistrer.Enabled = false;
            qitmSupprimer.Enabled = false;
            qitmChangerCode.Enabled = false;
            
            if (string.IsNullOrWhiteSpace(txtCode.Text))
                txtCode.Focus();

            // Placed after every reset, so isModify ends false whatever the change handlers fired
            // by those resets did to it.
            isModify = false;
        }

        /// <summary>
        /// Clears the subcategory pane in the same way as ViderEcran, for the subcategory tab only.
        /// </summary>
        private void ViderEcranSousCategorie()
        {
            // Clears whatever the subcategory toolbar's Tag was holding.
            qToolBar5.Tag = null;
            txtDescriptionSousCat.ResetText();
            txtDescriptionAnglaisSousCat.ResetText();
            txtSEOTitleCatSousCat.ResetText();
            txtSEOTitleAnglaisCatSousCat.ResetText();
            txtSEODescripCatSousCat.ResetText();
            txtSEODescripAnglaisCatSousCat.ResetText();
            txtSEOTitleProdSousCat.ResetText();
            txtSEOTitleAnglaisProdSousCat.ResetText();
            txtSEODescripProdSousCat.ResetText();
            txtSEODescripAnglaisProdSousCat.ResetText();
            chkAffPageAccueilSousCat.Checked = false;
            chkAutoriserBOSousCat.Checked = false;
            chkAffQteDisponibleSousCat.Checked = false;
            // Index 0 is the blank delivery-delay entry inserted in Chargement.
            cmbDetailLivSousCat.SelectedIndex = 0;
            cmbDelaiLivSansQteSousCat.SelectedIndex = 0;

            // Subcategory photos are cleared as a set: the list, the image list and the list-view
            // items.
            lstPhotoEnLigneSousCat = null;
            imgLstPhotoEnLigneSousCat.Images.Clear();
            lstViewImgEnLigneSousCat.Items.Clear();

            // The pane caption is set to the user's language.
            label45.Text = Langue.IsAnglais() ? "New sub-category" : "Nouvelle sous-catégorie";
            qitmEnregistrerSousCat.Enabled = false;
            qitmSupprimerSousCat.Enabled = false;
            // Set last so the subcategory flag ends false after the resets above fire
            // SousCategorieTextChangedEvent.
            isModifySousCat = false;
        }


        #endregion
    }
}
