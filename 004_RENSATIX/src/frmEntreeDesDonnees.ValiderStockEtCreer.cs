/*
 * Loads a product by its code into the inventory entry form, fills supplier, price and quantity
 * fields from that product's latest stock, and lists its non-zero stock locations for the selected
 * branch. txtCodeProduit_Validating is the main path: it looks up the code, rejects missing,
 * inactive or non-inventory products, copies the product fields, sets stockEnCours and then calls
 * ValiderStock. btnRechercherProduit_Click either sends an existing product through that same
 * validation, or passes a supplier catalogue item whose code is not yet used to ChargerDetails,
 * which only prefills the form. Creer turns the form into a product and a first stock record, then
 * replaces stockEnCours with the saved stock. The handlers share produitEnCours, stockEnCours,
 * produitFournisseur and isProduitModifie.
 */
using Google.Apis.Storage.v1.Data;
using Interfaces;
using ShopifySync;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.Mail;
using System.Net.Http;
using System.Windows.Forms;
using ByteSizeLib;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit;
using RENSATIX.CatalalogueProduitFournisseur;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using frmRechercheFournisseur = RENSATIX.Comptabilite.frmRechercheFournisseur;

namespace RENSATIX
{
    public partial class frmEntreeDesDonnees : QRibbonForm
    {

        #region Private functions
        /// <summary>
        /// Needs both stockEnCours and produitEnCours to be set, because both are dereferenced
        /// without a check. txtCodeProduit_Validating calls it only after loading both.
        /// </summary>
        private void ValiderStock()
        {
            txtFournisseur.Text = stockEnCours.fournisseur;
            // Calls the handler directly because setting Text does not raise Validating. This
            // refreshes the supplier name and transport provision. For an inactive supplier the
            // handler also clears txtFournisseur.
            txtFournisseur_Validating(null, null);
            txtCout.Text = stockEnCours.coutAchat.ToString("C");
            txtPrixDetail.Text = stockEnCours.PrixDetail.ToString("C");
            // The provision stored on the stock is shown first. The supplier and category
            // agreement below replaces it only when its value is positive.
            txtProvisionTransport.Text = stockEnCours.prixTransport.ToString("C");
            txtQteParContenant.Text = Methodes.DecimalToString(stockEnCours.NbreUnite);
            txtPiedCarreTotal.Text = Methodes.DecimalToString(stockEnCours.ContenantTotal);
            // BoiteParPalette is nullable, and a null count is shown as 0.
            txtBoiteParPalette.Text = Methodes.DecimalToString(stockEnCours.BoiteParPalette ?? 0);
            // The quantity label looks like a link when the stock has a positive container total
            // or the product uses the pmp conversion. Otherwise it gets the plain style back.
            if (stockEnCours.ContenantTotal > 0 || produitEnCours.ConversionMetreCarre == Produit.TypeConversion.pmp)
            {
                lblQuantite.ForeColor = SystemColors.HotTrack;
                lblQuantite.Cursor = Cursors.Hand;
                lblQuantite.Font = fclickable;
            }
            else
            {
                lblQuantite.ForeColor = SystemColors.ControlText;
                lblQuantite.Cursor = Cursors.Default;
                lblQuantite.Font = fdefault;
            }

            Entites.Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produitEnCours.categorie);
            if (categorie != null)
            {
                // The supplier number is read back from the text box, so this lookup sees any
                // reset done by the validation call above.
                Fournisseur fou = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text);
                if (fou != null)
                {
                    Entente.Detail prov = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetDetail(fou.IdFournisseur, categorie.IdCategorie);
                    if (prov != null && prov.ProvisionUnitaire > 0)
                        txtProvisionTransport.Text = prov.ProvisionUnitaire.ToString("C");
                }
            }

            // The grid is rebuilt on every call so rows from a previously shown product do not
            // remain.
            dgvLocStck.Rows.Clear();
            // The branch id comes from the name selected in cmboxSuccursale, so only that branch's
            // locations are listed.
            foreach (LocalisationStock loc in Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLstLocalisationStockParIdProduitEtSuccursale(stockEnCours.idProduit, Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmboxSuccursale.SelectedItem)))
            {
                // Only rows with a zero quantity are skipped, so negative quantities are still
                // listed.
                if (loc.quantite != 0)
                {
                    int i = dgvLocStck.Rows.Add();
                    dgvLocStck.Rows[i].Cells[0].Value = loc.Id;
                    dgvLocStck.Rows[i].Cells[1].Value = loc.idLocalisation;
                    // One stock lookup runs per row. A missing stock leaves the number and expiry
                    // cells empty and puts null in the lot cell.
                    Stock stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(loc.idStock);
                    // A stock number of 0 is left blank, so only positive numbers are shown.
                    if (stock != null && stock.numero > 0)
                        dgvLocStck.Rows[i].Cells[2].Value = stock.numero;
                    dgvLocStck.Rows[i].Cells[3].Value = loc.nom;
                    dgvLocStck.Rows[i].Cells[4].Value = stock?.lotTeinture;
                    if (stock != null && stock.DateExpiration.HasValue)
                        dgvLocStck.Rows[i].Cells[5].Value = stock.DateExpiration.Value.ToShortDateString();
                    dgvLocStck.Rows[i].Cells[6].Value = Methodes.DecimalToString(loc.quantite);
                }
            }
            // Clears the selection after the rows are added, so no row starts out selected.
            dgvLocStck.ClearSelection();
        }

        /// <summary>
        /// Prefills the form from a supplier catalogue item for a code that the caller has already
        /// checked is not in the product table. Fields are cleared first and the item is kept in
        /// produitFournisseur. Catalogue values that are zero or empty leave the cleared fields
        /// untouched.
        /// </summary>
        private void ChargerDetails(CatalogueProduit.Product produitFournisseur, int idfournisseur)
        {
            ViderChamps(String.Empty);
            this.produitFournisseur = produitFournisseur;
            // The code box is disabled so the catalogue code stays fixed. If it were editable,
            // leaving the box would run txtCodeProduit_Validating, which cannot find this code as
            // a product and would clear the form.
            txtCodeProduit.Validating -= txtCodeProduit_Validating;
            txtCodeProduit.Enabled = false;
            txtCodeProduit.Text = produitFournisseur.CodeProduitCompagnie;
            txtCodeProduit.Validating += txtCodeProduit_Validating;
            txtCout.Text = produitFournisseur.Cout.ToString("C");
            // MSRP is used only when it is positive. Otherwise the retail price keeps whatever
            // ViderChamps left there.
            if (produitFournisseur.MSRP > 0)
                txtPrixDetail.Text = produitFournisseur.MSRP.ToString("C");
            // TitleFr and TitleAn must be non-null here. The optional text fields below are copied
            // only when they are not empty.
            txtDescription.Text = produitFournisseur.TitleFr.ToUpper();
            txtDescriptionAn.Text = produitFournisseur.TitleAn.ToUpper();
            if (!String.IsNullOrEmpty(produitFournisseur.Style))
                txtStyle.Text = produitFournisseur.Style.ToUpper();
            if (!String.IsNullOrEmpty(produitFournisseur.Couleur))
                txtCouleur.Text = produitFournisseur.Couleur.ToUpper();
            if (!String.IsNullOrEmpty(produitFournisseur.CodeBarre))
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
                txtBoiteParPalette.Text = Methodes.DecimalToString(produitFournisseur.NbreBoiteParPalette);
            // Dimensions are copied into locals so they can be converted below before display.
            decimal longueur = produitFournisseur.Longueur;
            decimal largeur = produitFournisseur.Largeur;
            Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idfournisseur);
            if (fourn != null)
            {
                lblNomFournisseur.Text = fourn.Nom;
                txtFournisseur.Text = fourn.Numero;

                Fournisseur.CatalogueFournisseur catalogue = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseur(idfournisseur);
                // For the cerodem catalogue type, length and width are divided by 2.54 and rounded
                // to two places away from zero. For example, 30 becomes 11.811… and then 11.81.
                // This happens only when the supplier is found.
                if (catalogue != null && catalogue.TypeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.cerodem)
                {
                    longueur = Math.Round((longueur / 2.54m), 2, MidpointRounding.AwayFromZero);
                    largeur = Math.Round((largeur / 2.54m), 2, MidpointRounding.AwayFromZero);
                }

            }
            // The test uses the raw catalogue value, but the field receives the possibly converted
            // local value.
            if (produitFournisseur.Longueur > 0)
                txtLongueur.Text = Methodes.DecimalToString(longueur);
            if (produitFournisseur.Largeur > 0)
                txtLargeur.Text = Methodes.DecimalToString(largeur);
            if (produitFournisseur.Epaisseur > 0)
                txtEpaisseur.Text = Methodes.DecimalToString(produitFournisseur.Epaisseur);
            if (produitFournisseur.Poids > 0)
                txtPoid.Text = Methodes.DecimalToString(produitFournisseur.Poids);
            // UniteMesurePoids is nullable. It is cast to int so that it matches the combo's
            // SelectedValue.
            if (produitFournisseur.UniteMesurePoids != null)
                cmbPoid.SelectedValue = (int)produitFournisseur.UniteMesurePoids;

            // Takes the first measure in list order that matches any French or English code, any
            // description, or the measure type. An earlier entry that matches only by TypeMesure
            // therefore wins over a later entry whose code matches exactly.
            var mesure = Singleton.GetInstance.LstMesures.Find(c => c.Code == produitFournisseur.CodeUmFr ||
            c.CodeAn == produitFournisseur.CodeUmAn ||
            c.Code == produitFournisseur.CodeUmAn ||
            c.CodeAn == produitFournisseur.CodeUmFr ||

             c.Description == produitFournisseur.UmDescriptionFr ||
             c.Description == produitFournisseur.UmDescriptionAn ||
             c.DescriptionAn == produitFournisseur.UmDescriptionFr ||
             c.DescriptionAn == produitFournisseur.UmDescriptionAn ||

             c.TypeMesure == produitFournisseur.TypeMesure);
            if (mesure != null)
            {
                // The sale-unit combo holds uppercased descriptions in the interface language, so
                // the matching one is selected.
                if (Langue.IsAnglais())
                    cmboxUVente.SelectedItem = mesure.DescriptionAn.ToUpper();
                else
                    cmboxUVente.SelectedItem = mesure.Description.ToUpper();
            }

            // The category is left for the user to pick, and its change handler then computes
            // margin and retail price.
            cmboxCategorie.Enabled = true;
        }

        /// <summary>
        /// Builds a product from the form and saves it only when no product has this code yet. An
        /// existing product keeps its loaded object, with the form values set in memory. It then
        /// creates a first stock record, replaces stockEnCours with the saved stock, and returns
        /// the product with its database id.
        /// </summary>
        private Produit Creer()
        {
            Produit produit;
            Stock stock = new Stock();
            bool nouveau = false;

            produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtCodeProduit.Text);
            if (produit == null)
            {
                produit = new Produit();
                nouveau = true;
            }

            produit.numero = txtCodeProduit.Text.Trim();
            produit.descriptionFr = txtDescription.Text;

            // A blank English description falls back to the French text.
            if (string.IsNullOrWhiteSpace(txtDescriptionAn.Text))
                produit.descriptionAn = txtDescription.Text;
            else
                produit.descriptionAn = txtDescriptionAn.Text.Trim();

            // The single private-brand box fills both the French and English private-brand fields.
            produit.marquePriveeFr = txtMarquePrive.Text;
            produit.marquePriveeAn = txtMarquePrive.Text;
            produit.URL = urlSaisie;
            produit.Style = txtStyle.Text.Trim();
            produit.Couleur = txtCouleur.Text.Trim();
            produit.Longueur = Methodes.champFloat(txtLongueur.Text);
            produit.Largeur = Methodes.champFloat(txtLargeur.Text);
            if (cmboxUAchat.SelectedItem != null)
                produit.IdUniteAchat = UAchat.GetIdParDesc((string)cmboxUAchat.SelectedItem);
            produit.Poid = Methodes.champDecimal(txtPoid.Text.Trim());
            // Convert.ToInt16 on a null SelectedValue yields 0, so the weight unit becomes the
            // enum value 0 when nothing is selected.
            produit.UniteMesurePoid = (Produit.MesurePoid)Convert.ToInt16(cmbPoid.SelectedValue);
            produit.Epaisseur = Methodes.champDecimal(txtEpaisseur.Text.Trim());
            produit.EnMultipleDe = Methodes.champDecimal(txtMultipleDe.Text.Trim());

            // A null urlSaisie is stored as an empty string.
            if (produit.URL == null)
                produit.URL = string.Empty;

            // When both boxes are checked, the full-box rule wins and the product is saved as
            // seVendALaBoite.
            if (!chkBoiteComplete.Checked && !chkMultipleDe.Checked)
                produit.ControleQuantite = Produit.ControleDeLaQuantite.aucun;
            else if (chkBoiteComplete.Checked)
                produit.ControleQuantite = Produit.ControleDeLaQuantite.seVendALaBoite;
            else if (chkMultipleDe.Checked)
                produit.ControleQuantite = Produit.ControleDeLaQuantite.seVendEnMultipleDe;

            // The sale unit is looked up by the selected description. If none is selected or none
            // matches, the unit is saved as 0.
            var uniteMesure = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParDesc((string)cmboxUVente.SelectedItem);
            if (uniteMesure != null)
            {
                produit.uniteMesure = uniteMesure.Id;
            }
            else
            {
                produit.uniteMesure = 0;
            }

            // The selected text may be either the English or the French description. If no
            // category matches, the product gets category 0.
            Entites.Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.DescriptionAn == (string)cmboxCategorie.SelectedItem || c.DescriptionFr == (string)cmboxCategorie.SelectedItem);
            if (cat != null)
            {
                produit.categorie = cat.IdCategorie;
            }
            else
            {
                produit.categorie = 0;
            }
            produit.coutMoyen = Methodes.champDouble(txtCout.Text);
            produit.CUP = txtCup.Text.Trim();
            produit.Collection = txtCollection.Text.Trim();
            produit.actif = chboxProduitActif.Checked;
            produit.EstNonTaxable = chkProduitNonTaxable.Checked;
            produit.Fabricant = cmbFabricant.Text.Trim();

            if (nouveau)
            {
                Produit.EnregistrerProduit(produit);
            }

            // The id is read back by product number so that produit.id is filled for both new and
            // existing products before the dependent inserts.
            int idprod = Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParNumProduit(produit.numero);
            produit.id = idprod;

            // The change record is inserted only at the group headquarters with sync enabled. The
            // ProduitSolvaria row is inserted whenever sync is enabled.
            if (Singleton.GetInstance.EstSiegeSocialRegroupement && Singleton.GetInstance.SynchronisationProduitRegroupement)
            {
                Produit.ProduitSolvariaChangement pfc = new Produit.ProduitSolvariaChangement(produit.id, "1", Produit.ProduitSolvariaChangement.TypeChangement.NouveauProduit);
                pfc.Insert();
            }

            if (Singleton.GetInstance.SynchronisationProduitRegroupement)
            {
                Produit.ProduitSolvaria pflor = new Produit.ProduitSolvaria(produit.id, Produit.StatutSolvaria.nonApplicable, null, false, false, Singleton.GetInstance.EstSiegeSocialRegroupement, false);
                pflor.Insert();
            }

            stock.idProduit = idprod;
            // Categories in genereStock mode get stock number 1 and all others get 0. The same
            // number is used below to read the saved stock back.
            if (cat != null && cat.ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
            {
                stock.numero = 1;
            }
            else
            {
                stock.numero = 0;
            }

            Fournisseur fou = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text);
            // The transport provision is set only when the supplier is found and its agreement for
            // this category is positive. Otherwise the Stock default stays.
            if (fou != null)
            {
                Entente.Detail prov = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetDetail(fou.IdFournisseur, produit.categorie);
                if (prov != null && prov.ProvisionUnitaire > 0)
                    stock.prixTransport = prov.ProvisionUnitaire;
            }

            stock.dateDebut = DateTime.Now;
            stock.lotTeinture = "";
            stock.etiquette = "";

            stock.PrixDetail = Methodes.champDouble(txtPrixDetail.Text);
            // The new stock starts with zero quantity, and its last cost is the purchase cost.
            stock.quantiteDebut = 0;
            stock.bonCommande = String.Empty;
            stock.fournisseur = txtFournisseur.Text;
            stock.coutAchat = Methodes.champDouble(txtCout.Text);
            stock.IdSuccursale = Auth.IdSuccursale;
            stock.DernierCout = stock.coutAchat;
            stock.NbreUnite = Methodes.champDecimal(txtQteParContenant.Text.Trim());
            stock.ContenantTotal = Methodes.champDecimal(txtPiedCarreTotal.Text.Trim());
            stock.BoiteParPalette = Methodes.champDecimal(txtBoiteParPalette.Text.Trim());
            Stock.EnregistrerStock(stock);

            // Reading the stock back by number and product id gives stockEnCours the saved id. The
            // next line dereferences it, so the save above must have succeeded.
            stockEnCours = Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduitetNumStock(stock.numero, idprod);

            // Built with the product id, the saved stock id, a zero quantity and the code-creation
            // provenance. The reference is not kept after construction.
            MouvementInv mouvement = new MouvementInv(produit.id, stockEnCours.id, String.Empty, String.Empty, 0, MouvementInv.Provenance.creationCode, MouvementInv.ActionPosee.creer, Auth.IdSuccursale);

            return produit;
        }

        private void qitmQuit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Blank text clears the form. Re-validating the code already loaded returns early, so
        /// edits on the form survive leaving the box again.
        /// </summary>
        private void txtCodeProduit_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtCodeProduit.Text))
            {
                ViderChamps(String.Empty);
            }
            else
            {
                if (produitEnCours != null && txtCodeProduit.Text.Equals(produitEnCours.numero))
                    return;

                ViderChamps(txtCodeProduit.Text);


                // The lookup may return a Produit or a Stock, and the exact type decides which. A
                // stock is resolved to its product through idProduit.
                var o = Methodes.GetProduitStock(txtCodeProduit.Text.Trim(), Methodes.TypeDeRecherche.AucuneCondition, true);
                if (o != null && o.GetType() == typeof(Produit))
                    produitEnCours = (Produit)o;
                else if (o != null && o.GetType() == typeof(Stock))
                    produitEnCours = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(((Stock)o).idProduit);

                // There are three rejections: unknown product, inactive product, and a category
                // that is not handled as inventory. Each one shows a message and clears the form.
                if (produitEnCours == null)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "This product does not exist. It is therefore impossible to enter inventory. Refer to code creation to create a new item.";
                    else
                        msg = "Ce produit n'existe pas. Il est donc impossible de saisir de l'inventaire. Se référer à la création des codes pour créer un nouveau code de produit.";
                    MessageBox.Show(msg, "Attention");
                    ViderChamps(String.Empty);
                }
                else
                    if (!produitEnCours.actif)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "This product is inactive";
                    else
                        msg = "Ce produit est inactif";
                    MessageBox.Show(msg);
                    ViderChamps(String.Empty);
                }
                else
                {
                    Entites.Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produitEnCours.categorie);
                    // The product is accepted only when its category exists and
                    // AucuneIncidenceEnInv is nonApplicable or nonGestionInventaire. Any other
                    // value, or a missing category, is rejected.
                    if (cat == null || (cat.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.nonApplicable &&
                        cat.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
                    {

                        string msg;
                        if (Langue.IsAnglais())
                            msg = "This product does not affect inventory";
                        else
                            msg = "Ce produit n'a aucune incidence en inventaire";

                        MessageBox.Show(msg, "Attention");
                        ViderChamps(String.Empty);
                    }
                    else
                    {

                        // The stock selector is disabled for reserveQteDisponible or
                        // nonGestionInventaire. For genereStock it lists "new stock" first, then
                        // every other stock number. Other modes leave the selector's state
                        // unchanged.
                        if (cat.ModeDeReservation == Entites.Categories.ModeReservation.reserveQteDisponible ||
                            cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                            cmbStock.Enabled = false;
                        else if (cat.ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
                        {
                            cmbStock.Enabled = true;
                            if (Langue.IsAnglais())
                                cmbStock.Items.Add("New stock");
                            else
                                cmbStock.Items.Add("Nouveau stock");
                            foreach (Stock sck in Singleton.GetInstance.GetDatabase.GetStock.GetLstStockParProduit(produitEnCours.id))
                            {
                                // Stock number 1 is skipped. Creer gives that number to the first
                                // stock of genereStock categories.
                                if (sck.numero == 1)
                                    continue;

                                cmbStock.Items.Add(sck.numero);
                            }
                            cmbStock.SelectedIndex = 0;
                        }

                        lblLotTeinture.Text = Entites.Categories.TypeLotToString(cat.TypeDeLot, Langue.IsAnglais());
                        ColLotteinture.HeaderText = Entites.Categories.TypeLotToString(cat.TypeDeLot, Langue.IsAnglais());

                        txtDescription.Text = produitEnCours.descriptionFr;
                        txtDescriptionAn.Text = produitEnCours.descriptionAn;
                        if (Langue.IsAnglais())
                        {
                            txtMarquePrive.Text = produitEnCours.marquePriveeAn;
                            // The same Find succeeded at 342 with this id, so the result is not
                            // null here. Setting SelectedItem raises
                            // cmboxCategorie_SelectedIndexChanged, which recomputes prices and
                            // sets isProduitModifie.
                            cmboxCategorie.SelectedItem = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produitEnCours.categorie).DescriptionAn;
                            // The second argument is !Langue.IsAnglais(), which is false on this
                            // English branch. The French branch passes true.
                            cmboxUVente.SelectedItem = Mesure.GetDescParId(produitEnCours.uniteMesure, !Langue.IsAnglais());
                            cmboxUAchat.SelectedItem = UAchat.GetDescParId(produitEnCours.IdUniteAchat, !Langue.IsAnglais());
                        }
                        else
                        {
                            txtMarquePrive.Text = produitEnCours.marquePriveeFr;
                            cmboxCategorie.SelectedItem = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produitEnCours.categorie).DescriptionFr;
                            cmboxUVente.SelectedItem = Mesure.GetDescParId(produitEnCours.uniteMesure, true);
                            cmboxUAchat.SelectedItem = UAchat.GetDescParId(produitEnCours.IdUniteAchat, true);
                        }


                        chkBoiteComplete.Checked = false;
                        chkMultipleDe.Checked = false;
                        if (produitEnCours.ControleQuantite == Produit.ControleDeLaQuantite.seVendALaBoite)
                            chkBoiteComplete.Checked = true;
                        else if (produitEnCours.ControleQuantite == Produit.ControleDeLaQuantite.seVendEnMultipleDe)
                            chkMultipleDe.Checked = true;

                        txtCodeProduit.Text = produitEnCours.numero;
                        chboxProduitActif.Checked = produitEnCours.actif;

                        txtCup.Text = produitEnCours.CUP;
                        txtCollection.Text = produitEnCours.Collection;
                        txtStyle.Text = produitEnCours.Style;
                        txtCouleur.Text = produitEnCours.Couleur;
                        // Dimensions are shown in fixed-point format, with the culture's default
                        // number of decimals.
                        txtLongueur.Text = Methodes.champFloat(produitEnCours.Longueur).ToString("F");
                        txtLargeur.Text = Methodes.champFloat(produitEnCours.Largeur).ToString("F");
                        cmbFabricant.Text = produitEnCours.Fabricant;
                        if (produitEnCours.Poid != null)
                            txtPoid.Text = produitEnCours.Poid.Value.ToString("N2");
                        if (produitEnCours.UniteMesurePoid != null)
                            cmbPoid.SelectedValue = (int)produitEnCours.UniteMesurePoid;

                        if (produitEnCours.Epaisseur != null)
                            txtEpaisseur.Text = Methodes.DecimalToString(produitEnCours.Epaisseur.Value);

                        DateTime dateCreation = Singleton.GetInstance.GetDatabase.GetProduit.GetDateCreation(produitEnCours.id);
                        // The default DateTime, year 1, means no creation date was found, so the
                        // field is left as it is.
                        if (dateCreation.Date != new DateTime(1, 1, 1).Date)
                            txtDateCreation.Text = dateCreation.ToLongDateString();

                        if (produitEnCours.EnMultipleDe != null)
                            txtMultipleDe.Text = Methodes.DecimalToString(produitEnCours.EnMultipleDe.Value);
                        chkProduitNonTaxable.Checked = produitEnCours.EstNonTaxable;

                        // The quantity label is reset to the plain style. ValiderStock applies the
                        // clickable style again when the stock calls for it.
                        lblQuantite.ForeColor = SystemColors.ControlText;
                        lblQuantite.Cursor = Cursors.Default;
                        lblQuantite.Font = fdefault;

                        // With no stock for the product, the method returns here. The quantity
                        // group is not enabled and isProduitModifie is not reset.
                        stockEnCours = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(produitEnCours.id);
                        if (stockEnCours == null)
                            return;

                        ValiderStock();

                        grpQuantite.Enabled = true;
                        // Focus goes to the branch combo when more than one branch is active.
                        // Otherwise it goes straight to the location combo.
                        if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) > 1)
                            cmboxSuccursale.Focus();
                        else
                            cmboxLocalisation.Focus();

                        // This reset must come after the category selection above, whose change
                        // handler sets the flag to true during loading.
                        isProduitModifie = false;
                    }
                }
            }
        }

        /// <summary>
        /// The search dialog returns either an existing product or a supplier catalogue item. A
        /// catalogue item whose code is already a product is refused. Otherwise it goes to
        /// ChargerDetails, and an existing product goes through code validation.
        /// </summary>
        private void btnRechercherProduit_Click(object sender, EventArgs e)
        {
            frmRechercheInv3 frminv = new frmRechercheInv3(true, true, null, false, false);
            frminv.ShowDialog();
            if (frminv.ProduitSelectionne == null && frminv.ProduitFournisseurSelectionne == null)
                return;

            if (frminv.ProduitFournisseurSelectionne != null)
            {
                Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(frminv.ProduitFournisseurSelectionne.CodeProduitCompagnie);
                if (produit != null)
                {
                    // The message defaults to French and is replaced when the interface is
                    // English.
                    string msg = "Le code du produit sélectionné existe déjà, il est impossible de créer ce produit";
                    if (Langue.IsAnglais())
                        msg = "The product code already exists, it is impossible to create the selected item";
                    MessageBox.Show(msg, "Attention");
                }
                else
                {
                    ChargerDetails(frminv.ProduitFournisseurSelectionne, frminv.ProduitFournisseurSelectionne.IdFournisseur);
                }
            }
            else
            {
                txtCodeProduit.Text = frminv.ProduitSelectionne.CodeProduit;
                // Calls the handler directly because setting Text does not raise Validating.
                txtCodeProduit_Validating(null, null);
            }
        }

        private void txtCodeProduit_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens the same product search as the button.
            if (e.KeyCode == Keys.F1)
                btnRechercherProduit_Click(null, null);
        }

        /// <summary>
        /// Blank text clears the supplier name. An inactive supplier clears both the name and the
        /// number after a warning, and an unknown number clears only the name. An active supplier
        /// shows its name and refreshes the transport provision when a category is selected.
        /// </summary>
        private void txtFournisseur_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
            {
                lblNomFournisseur.ResetText();
                return;
            }

            var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
            if (fourn != null)
            {
                if (fourn.Actif == false)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "This vendor is inactive";
                    else
                        msg = "Ce fournisseur est inactif";
                    MessageBox.Show(msg, "Attention");
                    lblNomFournisseur.ResetText();
                    txtFournisseur.ResetText();
                }
                else
                {
                    lblNomFournisseur.Text = fourn.Nom;
                    // The provision needs a category, so with none selected only the name is
                    // shown.
                    if (cmboxCategorie.SelectedItem != null)
                    {
                        var cat = Singleton.GetInstance.LstCategories2.Find(c => c.DescriptionAn == (string)cmboxCategorie.SelectedItem || c.DescriptionFr == (string)cmboxCategorie.SelectedItem);
                        if (cat != null)
                        {
                            Entente.Detail prov = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetDetail(fourn.IdFournisseur, cat.IdCategorie);
                            if (prov != null && prov.ProvisionUnitaire > 0)
                                txtProvisionTransport.Text = prov.ProvisionUnitaire.ToString("C");
                        }
                    }
                }
            }
            else
                lblNomFournisseur.ResetText();
        }

        private void btnRechercherFourn_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frmfou = new frmRechercheFournisseur(false, false, false, false);
            frmfou.ShowDialog();
            // Cancelling the search, or closing it with no selection, leaves the supplier fields
            // as they were.
            if (frmfou.FournisseurSelectionne == null)
                return;

            txtFournisseur.Text = frmfou.FournisseurSelectionne.Numero;
            // Runs the same validation as typing the number, including the inactive check.
            txtFournisseur_Validating(null, null);
        }

        private void txtFournisseur_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens the same supplier search as the button.
            if (e.KeyCode == Keys.F1)
                btnRechercherFourn_Click(null, null);
        }

        private void cmboxCategorie_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means the selection was cleared, so there is nothing to compute.
            if (cmboxCategorie.SelectedIndex == -1) return;

            // cat is dereferenced without a check, so every item in the combo must match a
            // category description.
            var cat = Singleton.GetInstance.LstCategories2.Find(c => c.DescriptionAn == (string)cmboxCategorie.SelectedItem || c.DescriptionFr == (string)cmboxCategorie.SelectedItem);

            // CalculProfit is a fraction, so 0.35 is shown as 35 in fixed-point format followed by
            // a percent sign.
            if (cat.CalculProfit > 0)
                lblMargeProfit.Text = (cat.CalculProfit * 100).ToString("F") + "%";
            // The retail price is recomputed only when both cost and profit rate are positive. It
            // uses the provision currently in the box, before the agreement lookup below can
            // change it.
            if (Methodes.champDouble(txtCout.Text) > 0 && cat.CalculProfit > 0)
            {
                decimal cout_decimal = Methodes.champDecimal(txtCout.Text);
                txtPrixDetail.Text = Methodes.CalculDetail(cout_decimal, cat.CalculProfit, Methodes.champDecimal(txtProvisionTransport.Text.Trim())).ToString("C");
            }

            var fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
            if (fourn != null)
            {
                Entente.Detail prov = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetDetail(fourn.IdFournisseur, cat.IdCategorie);
                if (prov != null && prov.ProvisionUnitaire > 0)
                    txtProvisionTransport.Text = prov.ProvisionUnitaire.ToString("C");
            }

            lblLotTeinture.Text = Entites.Categories.TypeLotToString(cat.TypeDeLot, Langue.IsAnglais());
            ColLotteinture.HeaderText = Entites.Categories.TypeLotToString(cat.TypeDeLot, Langue.IsAnglais());
            // The flag is also set by loads done in code, which is why txtCodeProduit_Validating
            // clears it at the end.
            isProduitModifie = true;
        }

        private void txtCout_Validating(object sender, CancelEventArgs e)
        {
            // This runs only with a product loaded and only when the user edited the cost, so
            // programmatic fills do not trigger a recomputation.
            if (produitEnCours == null) return;
            if (!txtCout.Modified) return;

            decimal cout = Methodes.champDecimal(txtCout.Text.Trim());
            //gestion cout négatif
            if (cout < 0)
                cout = 0;

            var cat = Singleton.GetInstance.LstCategories2.Find(c => c.DescriptionAn == (string)cmboxCategorie.SelectedItem || c.DescriptionFr == (string)cmboxCategorie.SelectedItem);
            if (cat != null)
            {
                // The method returns the profit and the retail price. Only the retail price is
                // used, and only when it is positive. A missing category skips the recomputation
                // but still reformats the cost.
                var m = Methodes.DeterminerMargeProfit(cout, Methodes.champDecimal(txtPrixDetail.Text.Trim()), Methodes.champDecimal(txtProvisionTransport.Text.Trim()), cat.IdCategorie, txtFournisseur.Text.Trim(), Methodes.MontantValide.cout, true, RENSATIX.Entites.Produit.TypeConversion.na, cmbFabricant.Text);
                decimal profit = m.Item1;
                decimal detail = m.Item2;
                if (detail > 0)
                    txtPrixDetail.Text = detail.ToString("C");
            }
            // The cost is written back as currency. For example, an entry of -5 is clamped to 0
            // and shown as 0 in currency format. Modified is then reset so that leaving the box
            // again without an edit does nothing.
            txtCout.Text = cout.ToString("C");
            txtCout.Modified = false;
        }
        #endregion
    }
}
