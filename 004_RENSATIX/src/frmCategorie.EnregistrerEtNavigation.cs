/*
 * Saves the category being edited, saves its online subcategory, and moves between categories with
 * first, previous, next and last navigation. Enregistrer checks the required fields according to
 * the accounting mode read from Parametre. It then copies the state of each control onto a
 * Categories entity, which is either loaded by code or created new, inserts or updates it, and
 * stores each queued photo file as a blob image. The navigation handlers share one sequence: if
 * isModify is set, offer to save and stop if saving fails, clear the screen with ViderEcran, then
 * load the target category by writing its code into txtCode, marking it modified and calling
 * txtCode_Validating. Text-change handlers remove a control's error highlight and set the dirty
 * flags that enable the save buttons.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.Properties;
using Image = RENSATIX.Entites.Image;

#endregion

namespace RENSATIX
{
    public partial class frmCategorie : QRibbonForm
    {
        #region Methodes

        /// <summary>
        /// Stops at the first failed check. It either highlights the control with
        /// Util.GetCouleurTextbox and focuses it, or shows a message and switches tab, then returns
        /// false. The navigation handlers treat false as a reason to cancel the move. It returns
        /// true only after the category and its photos are stored and the screen has been cleared.
        /// </summary>
        private bool Enregistrer()
        {
            // The accounting mode decides which checks apply. Any mode other than non needs a
            // valid group code, and any mode other than acomba needs valid sale and purchase GL
            // accounts. So acomba checks only the group, non checks only the accounts, and any
            // other mode checks both.
            var parametre = new Parametre(null, null, true); // à la base pour vérifier si la gestion de la comptabilité est activée
            // These stay null when the GL fields are not checked, and then IdCompteGLVente and
            // IdCompteGLAchat on the entity are left as they were.
            CompteGL compteGlVente = null;
            CompteGL compteGlAchat = null;
            if (string.IsNullOrWhiteSpace(txtCode.Text))
            {
                txtCode.BackColor = Util.GetCouleurTextbox;
                txtCode.Focus();
                return false;
            }

            // One description in either language is enough; only when both are empty are both
            // fields highlighted.
            if (string.IsNullOrWhiteSpace(txtDescription.Text) && string.IsNullOrWhiteSpace(txtDescriptionAn.Text))
            {
                txtDescription.BackColor = Util.GetCouleurTextbox;
                txtDescriptionAn.BackColor = Util.GetCouleurTextbox;
                txtDescription.Focus();
                return false;
            }

            if (parametre.GestionDeLaComptabilite != Parametre.GestionComptabilite.non)
            {
                if (string.IsNullOrWhiteSpace(txtGroupeAcomba.Text))
                {
                    txtGroupeAcomba.BackColor = Util.GetCouleurTextbox;
                    txtGroupeAcomba.Focus();
                    return false;
                }

                // The trimmed group code must resolve to a ledger entry. If it does not, the text
                // is selected so it can be typed again.
                GrandLivre gl = GrandLivre.GetGLParGroupe(txtGroupeAcomba.Text.Trim());
                if (gl == null)
                {
                    txtGroupeAcomba.BackColor = Util.GetCouleurTextbox;
                    txtGroupeAcomba.Focus();
                    txtGroupeAcomba.SelectAll();
                    return false;
                }
            }

            if (parametre.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba)
            {
                if (string.IsNullOrWhiteSpace(txtGLVente.Text))
                {
                    txtGLVente.BackColor = Util.GetCouleurTextbox;
                    txtGLVente.Focus();
                    return false;
                }

                if (string.IsNullOrWhiteSpace(txtGLAchat.Text))
                {
                    txtGLAchat.BackColor = Util.GetCouleurTextbox;
                    txtGLAchat.Focus();
                    return false;
                }

                // Account numbers are trimmed and looked up; an unknown number rejects the save
                // the same way an empty field does.
                compteGlVente = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtGLVente.Text.Trim());
                if (compteGlVente == null)
                {
                    txtGLVente.BackColor = Util.GetCouleurTextbox;
                    txtGLVente.Focus();
                    txtGLVente.SelectAll();
                    return false;
                }

                compteGlAchat = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtGLAchat.Text.Trim());
                if (compteGlAchat == null)
                {
                    txtGLAchat.BackColor = Util.GetCouleurTextbox;
                    txtGLAchat.Focus();
                    txtGLAchat.SelectAll();
                    return false;
                }
            }

            // A category with inventory impact needs at least one reservation mode: automatic
            // stock numbering or reserving the available quantity.
            if (radIncidence.Checked && !chkNumStockAutomatique.Checked && !chkReserveDispo.Checked)
            {
                MessageBox.Show(Langue.IsAnglais()
                        ? "You must select a reservation mode when the category has an inventory impact"
                        : "Vous devez sélectionner un mode de réservation lorsque la catégorie a de l'incidence en inventaire",
                    "Attention");
                qTabControl1.SelectedTab = tabParametres;
                return false;
            }

            // The default markup is parsed with Methodes.champDecimal and must be strictly
            // positive, so both 0 and a negative entry are refused.
            if (radIncidence.Checked && Methodes.champDecimal(txtCalculDeProfit.Text.Trim()) <= 0)
            {
                MessageBox.Show(Langue.IsAnglais()
                        ? "You must enter a markup on net cost (default) when the category has an inventory impact"
                        : "Vous devez saisir une majoration sur le coûtant net (défaut) lorsque la catégorie a de l'incidence en inventaire",
                    "Attention");
                qTabControl1.SelectedTab = tabMargeProfit;
                txtCalculDeProfit.Focus();
                return false;
            }

            Cursor = Cursors.AppStarting;
            // When a category is already loaded, its stored code is used rather than the text box.
            // Otherwise the typed code is looked up, so typing an existing code with nothing
            // loaded updates that record instead of creating a duplicate.
            var code = txtCode.Text.Trim();
            if (categorieEnCours != null) code = categorieEnCours.Code;
            Categories c = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParCode(code);
            // Id 0 marks a new category; the IdCategorie > 0 test further down picks Insert for
            // it.
            if (c == null) c = new Categories(0, code);
            // Percent fields are stored as fractions: typing 25 stores 0.25.
            c.ProfitMinimum = Methodes.champDecimal(txtTauxMinimum.Text) / 100;
            c.CalculProfit = Methodes.champDecimal(txtCalculDeProfit.Text) / 100;
            c.CategorieAcomba = txtGroupeAcomba.Text.Trim();
            c.DescriptionFr = txtDescription.Text.Trim();
            c.DescriptionAn = txtDescriptionAn.Text.Trim();
            // Visibility is reset to Regroupement on every save. Only when both head-office flags
            // are on can SiegeSocial be chosen and the synchronisation flag be written; otherwise
            // that flag keeps its loaded value.
            c.VisibiliteCategorie = Categories.Visibilite.Regroupement;
            if (Singleton.GetInstance.EstSiegeSocialRegroupement && Singleton.GetInstance.SynchronisationProduitRegroupement)
            {
                if (rdxSiegeSocial.Checked) c.VisibiliteCategorie = Categories.Visibilite.SiegeSocial;
                c.SynchroniserMiseAJourRegroupement = chkSynchroniserCategorie.Checked;
            }

            c.EnLigne = chkEnLigne.Checked;
            // Unchecking online immediately updates the online flag of the stock rows for this
            // category id, before the category itself is written.
            if (!c.EnLigne) Singleton.GetInstance.GetDatabase.GetStock.UpdateEnLigneParIdCategorie(c.IdCategorie, c.EnLigne);
            // The checkboxes are tested in priority order, so if both are checked, genereStock
            // wins.
            if (chkNumStockAutomatique.Checked)
                c.ModeDeReservation = Categories.ModeReservation.genereStock;
            else if (chkReserveDispo.Checked)
                c.ModeDeReservation = Categories.ModeReservation.reserveQteDisponible;
            else
                c.ModeDeReservation = Categories.ModeReservation.nonApplicable;
            // The first checked box in this order decides; with none checked the value is
            // nonApplicable.
            if (chkEscompte.Checked)
                c.AucuneIncidenceEnInv = Categories.AucuneIncidenceInv.escompte;
            else if (chkInstallation.Checked)
                c.AucuneIncidenceEnInv = Categories.AucuneIncidenceInv.installation;
            else if (chkTransport.Checked)
                c.AucuneIncidenceEnInv = Categories.AucuneIncidenceInv.transport;
            else if (chkEstService.Checked)
                c.AucuneIncidenceEnInv = Categories.AucuneIncidenceInv.serviceCommandee;
            else if (chkProduitCommandeExpedie.Checked)
                c.AucuneIncidenceEnInv = Categories.AucuneIncidenceInv.nonGestionInventaire;
            else
                c.AucuneIncidenceEnInv = Categories.AucuneIncidenceInv.nonApplicable;

            // The explicit return boxes come first. Otherwise any reservation mode makes the
            // category returnable without stock generation. For example, with chkReserveDispo
            // checked and no return box checked, the result is retournableEtAucuneGenerationStock.
            if (chkRecreerStock.Checked)
                c.RetourEnInv = Categories.Retour.genereStock;
            else if (chkNonRetournable.Checked)
                c.RetourEnInv = Categories.Retour.nonRetournable;
            else if (c.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                c.RetourEnInv = Categories.Retour.retournableEtAucuneGenerationStock;
            else
                c.RetourEnInv = Categories.Retour.nonApplicable;
            // Only one quantity calculation is kept, in the order piece, square foot, square yard;
            // with none checked the value is na.
            if (chkAjusterMorceau.Checked)
                c.CalculQuantite = Categories.CalculDeLaQuantite.ajusterAuMorceau;
            else if (chkVenduAuPiedCarre.Checked)
                c.CalculQuantite = Categories.CalculDeLaQuantite.piedCarreAPiedLineaire;
            else if (chkVenduVergeCarre.Checked)
                c.CalculQuantite = Categories.CalculDeLaQuantite.vergeCarreAPiedLineaire;
            else
                c.CalculQuantite = Categories.CalculDeLaQuantite.na;
            c.InclureDansRapportVente = chkInclureDansRapportSansPose.Checked;
            c.AffNbreBoiteLivraison = chkCalculDeQuantiteParBoite.Checked;
            // The delay combos are read only when they have items, otherwise the entity keeps its
            // previous delay ids.
            if (cmbDetailLivraison.Items.Count > 0) c.EIdDelaiLivraisonAvecQteEnMain = Convert.ToInt32(cmbDetailLivraison.SelectedValue);
            if (cmbDelaiLivSansQte.Items.Count > 0) c.EIdDelaiLivraisonSansQteEnMain = Convert.ToInt32(cmbDelaiLivSansQte.SelectedValue);
            c.EAutoriserBackorder = chkAutoriserBackorderEnLigne.Checked;
            c.EAfficherQuantite = chkAffQteDispoEnLigne.Checked;
            c.ESEOTitleFrancais = txtSEOTitleCategorieFrancais.Text.Trim();
            c.ESEOTitleAnglais = txtSEOTitleCategorieAnglais.Text.Trim();
            c.ESEODescriptionFrancais = txtSEOCategorieDescriptionFrancais.Text.Trim();
            c.ESEODescriptionAnglais = txtSEODescriptionCategorieAnglais.Text.Trim();
            c.ESEOTitleFrancaisProduit = txtSeoProduitTitleFrancais.Text.Trim();
            c.ESEOTitleAnglaisProduit = txtSEOTitleProduitAnglais.Text.Trim();
            c.ESEODescriptionFrancaisProduit = txtSEOProduitDescriptionFrancais.Text.Trim();
            c.ESEODescriptionAnglaisProduit = txtSEODescriptionProduitAnglais.Text.Trim();
            c.EShowOnHomePage = chkAffPageAccueil.Checked;
            c.EAfficherSpecificationsProduit = chkAfficherSpecificationsProduit.Checked;
            c.CategoriePourStoreToile = chkStoreToile.Checked;
            c.ENePasInclureQteEnCommande = chkNePasInclureQteEnCommandeEnLigne.Checked;
            c.ENePasUnpublished = chkNePasUnpublishedEnLigne.Checked;
            // With no template selected, the cast yields null and null is stored.
            c.ShopifyTemplate = (string) cmbTemplateProduitShopify.SelectedItem;
            // There is no branch for when no lot radio button is checked, so TypeDeLot keeps its
            // loaded or default value.
            if (rdnLotTeinture.Checked)
                c.TypeDeLot = Categories.TypeLot.lotteinture;
            else if (rdnLotProduction.Checked)
                c.TypeDeLot = Categories.TypeLot.lotproduction;
            else if (rdnNumeroSerie.Checked)
                c.TypeDeLot = Categories.TypeLot.numeroserie;

            if (compteGlVente != null) c.IdCompteGLVente = compteGlVente.IdCompteGL;
            if (compteGlAchat != null) c.IdCompteGLAchat = compteGlAchat.IdCompteGL;
            // Excluded fields are stored as a comma-separated list of enum integers. For example,
            // checked rows with ID 3 and 7 give "3,7", and no checked rows give an empty string.
            var lstExclureChamp = ChampsSelectionnees();
            if (lstExclureChamp.Count > 0)
            {
                c.ChampExclureMAJRegroupement = string.Join(",", lstExclureChamp.Select(e => ((int) e).ToString()));
            }
            else
            {
                c.ChampExclureMAJRegroupement = string.Empty;
            }

            // The photos below are attached using c.IdCategorie as it stands after this call.
            if (c.IdCategorie > 0)
                c.Update();
            else
                c.Insert();

            // lstPhotoEnLigne holds file paths queued for upload; null is treated as an empty list
            // so the count test further down can run.
            if (lstPhotoEnLigne == null) lstPhotoEnLigne = new List<string>();
            foreach (string s in lstPhotoEnLigne)
                using (var ms = new MemoryStream())
                {
                    // Each file is re-saved into memory in its own raw format. The MIME type comes
                    // from the decoder whose FormatID equals the image's RawFormat Guid; if none
                    // matches, MimeType stays empty.
                    var img = System.Drawing.Image.FromFile(s);
                    ImageCodecInfo? imageCodec = null;
                    var getImageDecoder = ImageCodecInfo.GetImageDecoders();
                    foreach (ImageCodecInfo codec in getImageDecoder)
                        if (img.RawFormat.Guid == codec.FormatID)
                        {
                            imageCodec = codec;
                            break;
                        }

                    img.Save(ms, img.RawFormat);
                    // Each new image is owned by the category, carries the current alt text and is
                    // stored as a blob.
                    var image = new RENSATIX.Entites.Image(0,
                        c.IdCategorie,
                        Image.Entite.categorie,
                        txtAltText.Text.Trim(),
                        0,
                        Image.TypeImage.blob);
                    image.ByteImage = ms.ToArray();
                    image.MimeType = imageCodec != null ? imageCodec.MimeType : string.Empty;
                    image.Insert();
                }

            
            // When no photo was queued, only the alt text of the category's existing image is
            // updated, and only in this online sales mode; newly uploaded photos already receive
            // the alt text.
            if(parametre.EnLigne == Parametre.VentesEnLigne.parLeMarchand && lstPhotoEnLigne.Count == 0) //si le paramètre est par le marchand on peut ajouter le texte associé à l'image sans avoir à refaire l'avatar
            {
                Image? img = Singleton.GetInstance.GetDatabase.GetImage.GetImageParIdEntiteEtType(c.IdCategorie, Image.Entite.categorie);
                if (img != null)
                    img.UpdateAltText(txtAltText.Text.Trim());
            }

            // The upload queue is discarded so the next category does not reuse these files.
            lstPhotoEnLigne = null;
            ViderEcran(string.Empty);
            txtCode.Focus();
            Cursor = Cursors.Default;

            // When ouvrirTabRegroupement is set and tabRegroupement is the visible tab, the search
            // handler is run again with null arguments.
            if (ouvrirTabRegroupement && qTabControl1.SelectedTab == tabRegroupement)
            {
                btnRechercherCategorie_Click(null, null);
            }

            return true;
        }

        /// <summary>
        /// The subcategory must belong to categorieEnCours, and the online checkbox on screen must
        /// be checked. The id in qToolBar5.Tag decides update versus insert. Unlike Enregistrer,
        /// this method does not clear the screen or empty its photo queue.
        /// </summary>
        private bool EnregistrerSousCategorie()
        {
            Categories.SousCategorie? s;
            if (categorieEnCours == null)
            {
                MessageBox.Show(Langue.IsAnglais() ? "Please select a category first" : "Veuillez d'abord sélectionner une catégorie", "Attention");
                btnRechercherCategorie_Click(null, null);
                return false;
            }

            if (chkEnLigne.Checked == false)
            {
                MessageBox.Show(
                    Langue.IsAnglais()
                        ? "Your category " + categorieEnCours.DescriptionAn + " must be able to be sold online. Please tick the box to that effect."
                        : "Votre catégorie " + categorieEnCours.DescriptionFr + " doit pouvoir se vendre en ligne. Veuillez cocher la case à cette effet.", "Attention");
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtDescriptionSousCat.Text) && string.IsNullOrWhiteSpace(txtDescriptionAnglaisSousCat.Text))
            {
                MessageBox.Show(Langue.IsAnglais() ? "Please enter the subcategory description" : "Veuillez saisir la description de la sous-catégorie", "Attention");
                txtDescriptionSousCat.Focus();
                return false;
            }

            // A positive id in qToolBar5.Tag means an existing subcategory is being edited; a
            // missing or 0 tag creates a new one attached to the current category.
            if (qToolBar5.Tag != null && Convert.ToInt32(qToolBar5.Tag) > 0)
                s = Singleton.GetInstance.GetDatabase.GetCategorie.GetSousCategorie(Convert.ToInt32(qToolBar5.Tag));
            else
            {
                s = new Categories.SousCategorie();
                s.IdCategories = categorieEnCours.IdCategorie;
            }

            s.DescriptionFr = txtDescriptionSousCat.Text.Trim();
            s.DescriptionAn = txtDescriptionAnglaisSousCat.Text.Trim();
            // These combos are read without an item check. A null SelectedValue goes through
            // Convert.ToInt32 as 0.
            s.IdDelaiLivraisonAvecQte = Convert.ToInt32(cmbDetailLivSousCat.SelectedValue);
            s.IdDelaiLivraisonSansQte = Convert.ToInt32(cmbDelaiLivSansQteSousCat.SelectedValue);
            s.AutoriserBackorder = chkAutoriserBOSousCat.Checked;
            s.AfficherQuantite = chkAffQteDisponibleSousCat.Checked;
            s.AfficherPageAccueil = chkAffPageAccueilSousCat.Checked;
            s.SEOTitleFr = txtSEOTitleCatSousCat.Text.Trim();
            s.SEOTitleAn = txtSEOTitleAnglaisCatSousCat.Text.Trim();
            s.SEODescriptionFr = txtSEODescripCatSousCat.Text.Trim();
            s.SEODescriptionAn = txtSEODescripAnglaisCatSousCat.Text.Trim();
            s.SEOTitleFrProduit = txtSEOTitleProdSousCat.Text.Trim();
            s.SEOTitleAnProduit = txtSEOTitleAnglaisProdSousCat.Text.Trim();
            s.SEODescriptionFrProduit = txtSEODescripProdSousCat.Text.Trim();
            s.SEODescriptionAnProduit = txtSEODescripAnglaisProdSousCat.Text.Trim();
            if (s.IdSousCategories > 0)
                s.Update();
            else
                s.Insert();
            // This is the same upload as for categories, but the images are owned by the
            // subcategory and carry no alt text.
            if (lstPhotoEnLigneSousCat == null) lstPhotoEnLigneSousCat = new List<string>();
            foreach (var path in lstPhotoEnLigneSousCat)
                using (var ms = new MemoryStream())
                {
                    var img = System.Drawing.Image.FromFile(path);
                    ImageCodecInfo? imageCodec = null;
                    var getImageDecoder = ImageCodecInfo.GetImageDecoders();
                    foreach (ImageCodecInfo codec in getImageDecoder)
                        if (img.RawFormat.Guid == codec.FormatID)
                        {
                            imageCodec = codec;
                            break;
                        }

                    img.Save(ms, img.RawFormat);
                    var image = new Entites.Image(0,
                        s.IdSousCategories,
                        Image.Entite.sousCategorie,
                        null,
                        0,
                        Image.TypeImage.blob);
                    image.ByteImage = ms.ToArray();
                    image.MimeType = imageCodec != null ? imageCodec.MimeType : string.Empty;
                    image.Insert();
                }

            return true;
        }

        #endregion
        #region Methodes d'evenements

        /// <summary>
        /// Any edit to a category field removes the error highlight, sets the dirty flag that the
        /// navigation handlers test, and enables Save.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            // pour changer le background du controle : blanc
            ((Control) sender).BackColor = SystemColors.Window;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// This is the subcategory version: it sets its own dirty flag and enables its own Save
        /// button, separately from the category flag.
        /// </summary>
        private void SousCategorieTextChangedEvent(object sender, EventArgs e)
        {
            // pour changer le background du controle : blanc
            ((Control) sender).BackColor = SystemColors.Window;
            isModifySousCat = true;
            qitmEnregistrerSousCat.Enabled = true;
        }

        /// <summary>
        /// This resets only the colour; it sets no dirty flag and enables no button.
        /// </summary>
        private void FabricantTextChangedEvent(object sender, EventArgs e)
        {
            // pour changer le background du controle : blanc
            ((Control) sender).BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Adds one empty row per entry in lstMarges, so the row index matches the list index. It
        /// reads categorieEnCours without a null check.
        /// </summary>
        private void RemplirTblMarge()
        {
            dgvMargeProfit.Rows.Clear();
            lstMarges = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstMargeProfitParCategorie(categorieEnCours.IdCategorie);
            if (lstMarges.Count > 0) dgvMargeProfit.Rows.Add(lstMarges.Count);
            dgvMargeProfit.ClearSelection();
        }

        /// <summary>
        /// Same row-per-entry layout, with row indexes matching lstControleQteVendue.
        /// </summary>
        private void RemplirTblControleQteVendue()
        {
            dgvControleQteVendue.Rows.Clear();
            lstControleQteVendue = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstControleQteVendue(categorieEnCours.IdCategorie);
            if (lstControleQteVendue.Count > 0)
                dgvControleQteVendue.Rows.Add(lstControleQteVendue.Count);
            dgvControleQteVendue.ClearSelection();
        }

        /// <summary>
        /// Remplis le tableau des procédés de fabrication par défaut de la catégorie en cours
        /// </summary>
        private void RemplirTblProcedeFabricationDefaut()
        {  
            // With no grid the list is not reloaded either.
            if (dgvProcedeFabricationDefaut == null) return; //si il est nul on ne désire pas remplir.
            dgvProcedeFabricationDefaut.Rows.Clear();

            // With no current category the list becomes null and the grid stays empty.
            if (categorieEnCours == null)
            {
                lstProcedeFabricationDefaut = null;
            }
            else
            {
                // The connection is opened and closed explicitly around the query, and its command
                // object is passed to GetDatabase2 together with the current language.
                using (var cnn = new Connexion(true))
                {
                    cnn.MySqlCommande.Connection.Open();
                    lstProcedeFabricationDefaut = Singleton.GetInstance.GetDatabase2.GetCategorie.GetLstProcedeFabricationDefautParCategorie(
                    cnn.MySqlCommande, 
                    categorieEnCours.IdCategorie, 
                    Langue.IsAnglais());
                    cnn.MySqlCommande.Connection.Close();
                }

                if (lstProcedeFabricationDefaut.Count > 0)
                    dgvProcedeFabricationDefaut.Rows.Add(lstProcedeFabricationDefaut.Count);
                dgvProcedeFabricationDefaut.ClearSelection();
            }
        }

        /// <summary>
        /// Each checked item is a DataRowView; its ID column is converted through Int16 to the
        /// enum.
        /// </summary>
        private List<Categories.ChampMAJRegroupement> ChampsSelectionnees()
        {
            List<Categories.ChampMAJRegroupement> lstChamps = new List<Categories.ChampMAJRegroupement>();
            foreach (var item in lstExclureChamps.CheckedItems)
            {
                Categories.ChampMAJRegroupement valeur = (Categories.ChampMAJRegroupement)Convert.ToInt16(((DataRowView)item)["ID"]);
                lstChamps.Add(valeur);
            }
            return lstChamps;
        }

        /// <summary>
        /// Effacer les textes à l'écran pour un nouveau
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmNouveau_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Yes saves and a failed save cancels the reset; No discards the changes and clears
            // the screen.
            if (isModify)
            {
                if (MessageBox.Show(Langue.IsAnglais() ? $"Some changes have been made to the current category (# {(categorieEnCours != null ? categorieEnCours.Code : txtCode.Text.Trim())}). Do you want to save?" :
                        $"Certaines modifications ont été apporté à la catégorie en cours (# {(categorieEnCours != null ? categorieEnCours.Code : txtCode.Text.Trim())}). Désirez-vous enregistrer?",
                        "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    if (!Enregistrer())
                        return;
            }

            ViderEcran(string.Empty);
        }

        private void qitmSuivant_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The code is captured before the prompt because a successful Enregistrer calls
            // ViderEcran.
            var codeCourant = txtCode.Text;
            if (isModify)
            {
                if (MessageBox.Show(Langue.IsAnglais() ? $"Some changes have been made to the current category (# {(categorieEnCours != null ? categorieEnCours.Code : txtCode.Text.Trim())}). Do you want to save?" :
                        $"Certaines modifications ont été apporté à la catégorie en cours (# {(categorieEnCours != null ? categorieEnCours.Code : txtCode.Text.Trim())}). Désirez-vous enregistrer?",
                        "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    if (!Enregistrer())
                        return;
            }

            Categories? c = null;
            // With an empty code or an unknown category the handler stops before clearing the
            // screen, so nothing changes.
            if (string.IsNullOrWhiteSpace(codeCourant)) return;
            c = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParCode(codeCourant.Trim());
            if (c == null) return;
            ViderEcran(string.Empty);
            // The next category is found from the current code. When there is none, the screen
            // stays cleared.
            c = Singleton.GetInstance.GetDatabase.GetCategorie.GetSuivanteCategorie(c.Code);
            if (c != null)
            {
                txtCode.Text = c.Code;
                txtCode.Modified = true;
                // Marking the box modified and calling the validation handler directly loads the
                // category as if its code had been typed.
                txtCode_Validating(null, null);
            }
        }

        private void qitmPrecedent_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // This mirrors the next handler, moving to the category before the current code.
            var codeCourant = txtCode.Text;
            if (isModify)
            {
                if (MessageBox.Show(Langue.IsAnglais() ? $"Some changes have been made to the current category (# {(categorieEnCours != null ? categorieEnCours.Code : txtCode.Text.Trim())}). Do you want to save?" :
                        $"Certaines modifications ont été apporté à la catégorie en cours (# {(categorieEnCours != null ? categorieEnCours.Code : txtCode.Text.Trim())}). Désirez-vous enregistrer?",
                        "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    if (!Enregistrer())
                        return;
            }

            Categories? c = null;
            if (string.IsNullOrWhiteSpace(codeCourant)) return;
            c = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParCode(codeCourant.Trim());
            if (c == null) return;
            ViderEcran(string.Empty);
            // When there is no earlier category, the screen stays cleared.
            c = Singleton.GetInstance.GetDatabase.GetCategorie.GetPrecedenteCategorie(c.Code);
            if (c != null)
            {
                txtCode.Text = c.Code;
                txtCode.Modified = true;
                txtCode_Validating(null, null);
            }
        }

        private void qitmPremier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // No current code is needed; after the save prompt the screen is always cleared before
            // the first category is loaded.
            if (isModify)
            {
                if (MessageBox.Show(Langue.IsAnglais() ? $"Some changes have been made to the current category (# {(categorieEnCours != null ? categorieEnCours.Code : txtCode.Text.Trim())}). Do you want to save?" :
                        $"Certaines modifications ont été apporté à la catégorie en cours (# {(categorieEnCours != null ? categorieEnCours.Code : txtCode.Text.Trim())}). Désirez-vous enregistrer?",
                        "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    if (!Enregistrer())
                        return;
            }
            ViderEcran(string.Empty);
            Categories? c = Singleton.GetInstance.GetDatabase.GetCategorie.GetPremiereCategorie();
            if (c != null)
            {
                txtCode.Text = c.Code;
                txtCode.Modified = true;
                txtCode_Validating(null, null);
            }
        }

        private void qitmDernier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Same as the first handler, loading the last category instead.
            if (isModify)
            {
                if (MessageBox.Show(Langue.IsAnglais() ? $"Some changes have been made to the current category (# {(categorieEnCours != null ? categorieEnCours.Code : txtCode.Text.Trim())}). Do you want to save?" :
                        $"Certaines modifications ont été apporté à la catégorie en cours (# {(categorieEnCours != null ? categorieEnCours.Code : txtCode.Text.Trim())}). Désirez-vous enregistrer?",
                        "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    if (!Enregistrer())
                        return;
            }
            ViderEcran(string.Empty);
            Categories? c = Singleton.GetInstance.GetDatabase.GetCategorie.GetDerniereCategorie();
            if (c != null)
            {
                txtCode.Text = c.Code;
                txtCode.Modified = true;
                txtCode_Validating(null, null);
            }
        }

        /// <summary>
        /// Enregistré dans la base données.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The result is not used; a failed check leaves the form and its highlights as they
            // are.
            Enregistrer();
        }

        /// <summary>
        /// Fermer la fenêtre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }
        #endregion
    }
}
