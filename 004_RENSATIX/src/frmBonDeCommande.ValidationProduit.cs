/*
 * Validates the product code typed into the purchase-order line editor and loads everything the
 * line needs. It checks the exchange rate, then resolves the text to a product: first by the
 * supplier's own code, then by a product or stock lookup, or else by creating one through
 * frmNouvelItem. It then fills category, units, description, dimensions and costs, drawing on
 * supplier agreements, category margins, catalogue data, promotions, transport provisions and the
 * inventory grid. One Connexion opened at the start carries the database calls and is closed and
 * disposed at the end of each branch. Form fields such as produitFournisseurSelectionne,
 * fournisseurEnCours, commandeEnCours and detailsCommande are read and rewritten along the way.
 * When a new item or replacement code is accepted, the handler sets txtProduit.Modified and calls
 * itself again to reload from the new code.
 */
#region

using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CatalalogueProduitFournisseur;
using static RENSATIX.Comptabilite.Fournisseur;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Forms;
using static RENSATIX.Entites.Produit;
using static RENSATIX.Entites.Singleton;
using static RENSATIX.Entites.Parametre;


#endregion

namespace RENSATIX
{
    /// <summary>
    /// Interface utilisateur affichant les informations propres à un bon de commande
    /// </summary>
    public partial class frmBonDeCommande : QRibbonForm
    {
        /// <summary>
        /// Handles Validating for txtProduit and is also called directly with null arguments.
        /// Neither sender nor e is read, so those direct calls behave like a normal validation. It
        /// never sets e.Cancel, so focus still moves on; a rejected code is signalled by clearing
        /// the text box instead.
        /// </summary>
        private void txtProduit_Validating(object sender, CancelEventArgs e)
        {
            // Returns at once unless the user changed the text since the last run. The flag is
            // cleared further down, and the nested calls set it back to true to force a full
            // reload.
            if (!txtProduit.Modified) return;
            // Blank input is ignored, leaving every line field as it was.
            if (string.IsNullOrWhiteSpace(txtProduit.Text)) return;
            Produit produitEnCours;
            // This single connection serves every query below. Each branch closes and disposes it,
            // including just before the early returns.
            Connexion mysqlconnect = new Connexion(true);
            mysqlconnect.MySqlCommande.Connection.Open();
            // Comptabilite is read here only for IdDeviseDefaut, which decides whether the order
            // currency differs from the default one.
            Entites.Parametre.Comptabilite comptabilite = new Entites.Parametre.Comptabilite(mysqlconnect.MySqlCommande);

            var isNotDefaultCurrency = false;
            // Any currency other than the default turns on conversion. Later the cost and the
            // supplier price are multiplied by the rate typed in txtTauxChange; for example, 10.00
            // at a rate of 1.35 becomes 13.50.
            if (Convert.ToInt32(cmbDevise.SelectedValue) != comptabilite.IdDeviseDefaut) isNotDefaultCurrency = true;
            // With a rate at or below zero, the converted prices would be zero or negative, so
            // validation stops here and the user is sent to the rate box. txtProduit keeps its
            // Modified flag, so the next validation retries the whole load.
            if (isNotDefaultCurrency && Methodes.champDecimal(txtTauxChange.Text) <= 0)
            {
                string message;

                if (Langue.IsAnglais())
                {
                    message = "You must enter a currency exchange rate";
                }
                else message = "Vous devez saisir un taux de change";
                // ------------------------------------ Close connection
                mysqlconnect.MySqlCommande.Connection.Close();
                // The connection is released before the modal message, so it is not held open
                // while the user reads it.
                mysqlconnect.Dispose();
                MessageBox.Show(message, "Attention");

                txtTauxChange.Focus();
            }
            else
            {



                // With a catalogue module active, a previously chosen supplier product whose
                // company code no longer matches the typed text is dropped. This keeps its
                // catalogue data from being applied to a different product.
                if ((Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif) && (produitFournisseurSelectionne != null && !string.IsNullOrWhiteSpace(produitFournisseurSelectionne.CodeProduitCompagnie) && !Methodes.ProduitFournisseurEnCoursMatchProduitEnCours(mysqlconnect.MySqlCommande, fournisseurEnCours, produitFournisseurSelectionne.CodeProduitCompagnie.ToUpper(), txtProduit.Text.ToUpper())))
                    produitFournisseurSelectionne = null;

                // The rate is captured once here. It stays 0 in the default currency, where it is
                // never used.
                var fixedConversionRate = isNotDefaultCurrency ? Methodes.champDecimal(txtTauxChange.Text.Trim()) : 0;
                // Modified is cleared before any dialog or nested call. A later Validating on the
                // same text therefore returns at the guard instead of repeating every lookup.
                txtProduit.Modified = false;
                produitEnCours = null;

                // First lookup treats the text as the current supplier's own product code. It
                // needs both the order and the supplier to be loaded.
                if (commandeEnCours != null && fournisseurEnCours != null)
                {
                    //Instance unique de la classe produit
                    Produit produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParCodeFournisseurEtIdFournisseur(mysqlconnect.MySqlCommande, txtProduit.Text.Trim(), fournisseurEnCours.IdFournisseur);

                    //Si le produit existe on l'affiche pour la modification
                    if (produit != null)
                    {
                        produitEnCours = produit;
                        // The box is rewritten with the internal product number, so later
                        // comparisons work on numero rather than on the supplier code.
                        txtProduit.Text = produitEnCours.numero;
                        // Keeps the selected supplier product's CodeProduit pointing at the
                        // product just found.
                        if (produitFournisseurSelectionne != null) produitFournisseurSelectionne.CodeProduit = produitEnCours.numero;
                    }
                }

                if (produitEnCours == null)
                {
                    // Second lookup by the text itself. The result is an object that may be a
                    // Produit or a Stock, and its runtime type picks the branch below. Any other
                    // result, or null, leaves produitEnCours null.
                    var reponse = Methodes.GetProduitStock2(mysqlconnect.MySqlCommande, txtProduit.Text.Trim(), Methodes.TypeDeRecherche.AucuneCondition, false, false);
                    // Refreshes produitFournisseurSelectionne for the typed text with sequence 0,
                    // before the match test just below uses it.
                    if ((Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif) && fournisseurEnCours != null) SetProduitFournisseurEnCours(mysqlconnect.MySqlCommande, 0, txtProduit.Text.Trim());
                    if (reponse != null && reponse.GetType() == typeof(Produit)) produitEnCours = (Produit)reponse;
                    else if (reponse != null && reponse.GetType() == typeof(Stock))
                    {
                        // A stock hit resolves to its product. The exception is when the selected
                        // supplier product already matches the typed text: produitEnCours then
                        // stays null and the new-item path runs instead.
                        if (produitFournisseurSelectionne == null || !Methodes.ProduitFournisseurEnCoursMatchProduitEnCours(mysqlconnect.MySqlCommande, fournisseurEnCours, produitFournisseurSelectionne.CodeProduitCompagnie.ToUpper(), txtProduit.Text.ToUpper()))
                        {
                            // The box then shows the product number in place of whatever stock
                            // code was typed.
                            produitEnCours = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(mysqlconnect.MySqlCommande, ((Stock)reponse).idProduit);
                            txtProduit.Text = produitEnCours.numero;
                        }
                    }
                }

                // The detail being edited is re-read from the database using the selected row's
                // idLigneCommande. This relies on the grid row index matching the position in
                // detailsCommande. Its SequenceBv and qteCommande steer the new-item form and the
                // catalogue step.
                DetailCommande detailCommandeEditing = null;
                if (dgvItem.SelectedRows.Count > 0)
                {
                    var detailSelectionnee = detailsCommande[dgvItem.SelectedRows[0].Index];
                    if (detailSelectionnee != null) detailCommandeEditing = Entites.Singleton.GetInstance.GetDatabase2.GetCommande.GetDetailCommandeParId(mysqlconnect.MySqlCommande, detailSelectionnee.idLigneCommande);
                }

                if (produitEnCours == null)
                {
                    // No product was found. When a catalogue module is active and a supplier
                    // product is selected, the new-item form opens without asking. Otherwise it
                    // opens only after the user confirms the produitInexistant message, which is
                    // shown only in that second case.
                    if (((Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif) && produitFournisseurSelectionne != null) || Util.ShowMessageConfirmation(Langue.GetChaine("produitInexistant")) == DialogResult.Yes)
                    {
                        // Reloads the supplier product for the typed text, so the form receives
                        // current catalogue data.
                        SetProduitFournisseurEnCours(mysqlconnect.MySqlCommande, 0, txtProduit.Text.Trim());

                        frmNouvelItem nouvelItem;
                        // With no grid row selected, the form is built from the text boxes alone.
                        // With a row selected, it also gets that line's unit code, found in
                        // LstMesures by idUMesure (empty when absent), and the current row's cell
                        // 9 value parsed by champDouble.
                        if (dgvItem.SelectedRows.Count <= 0)
                        {
                            nouvelItem = new frmNouvelItem(txtProduit.Text, txtDescription.Text.Trim(), commandeEnCours.IdSuccursale, commandeEnCours, commandeEnCours.Fournisseur, produitFournisseurSelectionne, detailCommandeEditing != null ? detailCommandeEditing.SequenceBv : 0);
                        }
                        else
                        {
                            var uniteMesure0 = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == detailsCommande[dgvItem.SelectedRows[0].Index].idUMesure);
                            nouvelItem = new frmNouvelItem(txtProduit.Text, commandeEnCours.IdSuccursale, uniteMesure0 != null ? uniteMesure0.Code : string.Empty, txtDescription.Text.Trim(), commandeEnCours, Methodes.champDouble((string)dgvItem.CurrentRow.Cells[9].Value), commandeEnCours.Fournisseur, produitFournisseurSelectionne, detailCommandeEditing != null ? detailCommandeEditing.SequenceBv : 0);
                        }

                        // ShowDialog blocks until the form closes. newProduit is then null when no
                        // product was created, and the box is cleared.
                        nouvelItem.ShowDialog();

                        if (nouvelItem.newProduit == null)
                        {
                            txtProduit.ResetText();
                            // ------------------------------------ Close connection
                            mysqlconnect.MySqlCommande.Connection.Close();
                            mysqlconnect.Dispose();
                        }
                        else
                        {
                            // The new product's number goes into the box and Modified is set, so
                            // the nested call passes the guard. That call runs the whole load for
                            // the created product, using its own connection while this one stays
                            // open.
                            txtProduit.Text = nouvelItem.newProduit.numero;
                            txtProduit.Modified = true;
                            txtProduit_Validating(null, null);
                            txtCommande.Focus();
                            // These lines run after the nested validation returns. The cost from
                            // the new-item form and the suggested price from its PDSF therefore
                            // replace the values that pass wrote.
                            txtCout.Text = nouvelItem.Cout.ToString("C");
                            SetQteDisponibleEtPrixSuggere(nouvelItem.newProduit.PDSF.GetValueOrDefault());
                            // ------------------------------------ Close connection
                            mysqlconnect.MySqlCommande.Connection.Close();
                            mysqlconnect.Dispose();
                        }
                    }
                    else
                    {
                        // Creation was declined, so the text is cleared and focus goes back to the
                        // box until a valid code is entered.
                        txtProduit.ResetText();
                        txtProduit.Focus();
                        // ------------------------------------ Close connection
                        mysqlconnect.MySqlCommande.Connection.Close();
                        mysqlconnect.Dispose();
                    }
                }
                else
                {
                    // Shows the inventory tab, where dgvInventaire is filled later.
                    customTabCtrl2.SelectedTab = tabInventaire;

                    // An inactive product can be used only after the user agrees to reactivate it.
                    // The flag is saved at once through EnregistrerProduit2 on the open
                    // connection. A No answer ends validation with an empty box.
                    if (!produitEnCours.actif)
                    {
                        string message;
                        if (Langue.IsAnglais()) message = "This product is inactive. Do you want to activate it again?"; else message = "Ce produit est inactif. Désirez-vous l'activer de nouveau?";
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        {
                            txtProduit.ResetText();
                            txtProduit.Focus();
                            // ------------------------------------ Close connection
                            mysqlconnect.MySqlCommande.Connection.Close();
                            mysqlconnect.Dispose();
                            return;
                        }

                        produitEnCours.actif = true;
                        // The product is saved before any of its fields are loaded into the form.
                        Produit.EnregistrerProduit2(mysqlconnect.MySqlCommande, produitEnCours);
                    }

                    // The category comes from the cached LstCategories2 and may be null. The unit
                    // of sale is read from the database.
                    Categories categories = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produitEnCours.categorie);
                    Mesure uniteMesure = Singleton.GetInstance.GetDatabase2.GetUniteVente.GetMesureParId(mysqlconnect.MySqlCommande, produitEnCours.uniteMesure);

                    // A product is orderable when its category exists and either has a reservation
                    // mode other than nonApplicable or, with nonApplicable, is marked
                    // serviceCommandee or nonGestionInventaire. Everything after this test uses
                    // categories without a null check.
                    if (categories == null || (categories.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable && categories.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee && !(categories.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)))
                    {
                        MessageBox.Show(Langue.GetChaine("ProduitNonCommandable"), "Attention");
                        txtProduit.ResetText();
                        txtProduit.Focus();
                        // ------------------------------------ Close connection
                        mysqlconnect.MySqlCommande.Connection.Close();
                        mysqlconnect.Dispose();
                    }
                    else
                    {
                        // A code typed as the product's CUP is compared trimmed and
                        // case-insensitively. When it matches and differs from numero, it is
                        // replaced by the product number.
                        if (produitEnCours.CUP.Trim().ToLower() == txtProduit.Text.Trim().ToLower() && produitEnCours.numero != produitEnCours.CUP)
                        {
                            txtProduit.Text = produitEnCours.numero;
                        }

                        // Both boxes are cleared first, so at most one ends up checked, according
                        // to ControleQuantite.
                        chkBoiteComplete.Checked = false;
                        chkMultipleDe.Checked = false;
                        if (produitEnCours.ControleQuantite == Produit.ControleDeLaQuantite.seVendALaBoite) chkBoiteComplete.Checked = true;
                        else if (produitEnCours.ControleQuantite == Produit.ControleDeLaQuantite.seVendEnMultipleDe) chkMultipleDe.Checked = true;
                        cmboxCategorie.SelectedValue = categories.IdCategorie;
                        // The category is set by the product, so the box is locked.
                        cmboxCategorie.Enabled = false;

                        // chargementProduitEnCours is true only while cmboxUVente changes here.
                        // Any handler fired by this assignment can therefore tell that the change
                        // comes from loading the product.
                        chargementProduitEnCours = true;
                        cmboxUVente.SelectedValue = uniteMesure.Id;
                        chargementProduitEnCours = false;
                        cmboxUMesure.SelectedValue = produitEnCours.IdUniteAchat;
                        // The delivery mode goes back to its first entry for every loaded product.
                        cmbModeLivraison.SelectedIndex = 0;

                        // The description language follows the company setting in InfoCompagnie,
                        // while the label wording follows the user interface language. The two can
                        // differ.
                        InfoCompagnie infoSite = new InfoCompagnie(mysqlconnect.MySqlCommande);
                        if (infoSite.Langue == Entites.Parametre.Langue.anglais)
                        {
                            txtDescription.Text = produitEnCours.descriptionAn;

                            lblDescription.Text = Langue.IsAnglais() ? "English description" : "Description anglaise";
                        }
                        else
                        {
                            txtDescription.Text = produitEnCours.descriptionFr;

                            lblDescription.Text = Langue.IsAnglais() ? "French description" : "Description française";
                        }

                        // Length and width use the fixed-point "F" format. The nullable weight,
                        // thickness and coverage fall back to 0 and use "N2", which adds group
                        // separators.
                        txtLongueur.Text = produitEnCours.Longueur.ToString("F");
                        txtLargeur.Text = produitEnCours.Largeur.ToString("F");
                        txtStyle.Text = produitEnCours.Style;
                        txtCouleur.Text = produitEnCours.Couleur;
                        txtPoid.Text = (produitEnCours.Poid.HasValue ? produitEnCours.Poid.Value : 0).ToString("N2");
                        txtEpaisseur.Text = (produitEnCours.Epaisseur.HasValue ? produitEnCours.Epaisseur.Value : 0).ToString("N2");
                        txtCouvrance.Text = (produitEnCours.Couvrance.HasValue ? produitEnCours.Couvrance.Value : 0).ToString("N2");

                        // The notice is shown for any conversion type other than na. metrecarre
                        // and pmp each get their own text, and these same types scale the cost
                        // further down.
                        lblMsgCommandeConvertie.Visible = produitEnCours.ConversionMetreCarre != TypeConversion.na;
                        if (produitEnCours.ConversionMetreCarre == TypeConversion.metrecarre)
                        {
                            lblMsgCommandeConvertie.Text = "Ce produit est convertie en mètre carré à l'impression";
                            if (Langue.IsAnglais()) lblMsgCommandeConvertie.Text = "This product is converted into square meters when printed";
                        }
                        else if (produitEnCours.ConversionMetreCarre == TypeConversion.pmp)
                        {
                            lblMsgCommandeConvertie.Text = "Ce produit est convertie en PMP à l'impression";
                            if (Langue.IsAnglais()) lblMsgCommandeConvertie.Text = "This product is converted into Board foot when printed";
                        }

                        // EnMultipleDe is written only when set, so otherwise the box keeps any
                        // earlier text. A missing weight unit clears the combo with index -1.
                        if (produitEnCours.EnMultipleDe.HasValue) txtMultipleDe.Text = Methodes.DecimalToString(produitEnCours.EnMultipleDe.Value);
                        if (produitEnCours.UniteMesurePoid.HasValue) cmbPoid.SelectedValue = (int)produitEnCours.UniteMesurePoid.Value;
                        else cmbPoid.SelectedIndex = -1;

                        // Stock choice works like this. When a grid row is selected and its line
                        // holds the same product, that line's stock is used and its id kept.
                        // Otherwise the product's last stock is taken, and idstock is forced to 0
                        // for genereStock categories. idstock later tells
                        // AfficherInventaireAvecMax which stock to show.
                        Stock stockEnCours2 = null;
                        var idstock = 0;
                        try
                        {
                            if (dgvItem.SelectedRows.Count > 0)
                            {
                                //Permet de prendre le stock de la ligne sélectionnée dans la liste des détails
                                if (detailsCommande[dgvItem.SelectedRows[0].Index].idProduit == produitEnCours.id)
                                {
                                    var noDepot = dgvItem.SelectedRows[0].Index;
                                    var idStockTemporaire = detailsCommande[noDepot].idStock;
                                    stockEnCours2 = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(mysqlconnect.MySqlCommande, idStockTemporaire);
                                }

                                if (stockEnCours2 == null)
                                {
                                    stockEnCours2 = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(mysqlconnect.MySqlCommande, produitEnCours.id);
                                    // Only a stock found through GetDernierStockPourUnProduit is
                                    // zeroed for genereStock. A stock taken from the selected line
                                    // keeps its id.
                                    if (categories.ModeDeReservation == Categories.ModeReservation.genereStock) idstock = 0;
                                    else if (stockEnCours2 != null) idstock = stockEnCours2.id;
                                }
                                else idstock = stockEnCours2.id;
                            }
                            else
                            {
                                stockEnCours2 = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(mysqlconnect.MySqlCommande, produitEnCours.id);
                                if (categories.ModeDeReservation == Categories.ModeReservation.genereStock) idstock = 0;
                                else if (stockEnCours2 != null) idstock = stockEnCours2.id;
                            }
                        }
                        catch (InvalidCastException ex)
                        {
                            stockEnCours2 = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(mysqlconnect.MySqlCommande, produitEnCours.id);
                            if (categories.ModeDeReservation == Categories.ModeReservation.genereStock) idstock = 0;
                            else if (stockEnCours2 != null) idstock = stockEnCours2.id;
                        }

                        // The order label starts in its plain, non-clickable style. It may switch
                        // to the clickable style once the stock is known.
                        lblCommande.Cursor = Cursors.Default;
                        lblCommande.ForeColor = SystemColors.ControlText;
                        lblCommande.Font = fdefault;

                        var coutInventaire = 0d;
                        // Filling costs, prices and the inventory grid needs a stock record. With
                        // none, those fields keep their previous text and only the category button
                        // logic after this block runs.
                        if (stockEnCours2 != null)
                        {
                            lblFournisseurProduit.Text = stockEnCours2.fournisseur;

                            // Order numbers containing a dash get a label text built from abRef
                            // and ReferenceRensatix.
                            if (commandeEnCours.NoCommande.Contains("-")) txtEtiquette.Text = Langue.GetChaine("abRef") + " -" + commandeEnCours.ReferenceRensatix;

                            // Kept outside this block because the existing-stock check on the
                            // order uses it later.
                            coutInventaire = stockEnCours2.coutAchat;

                            // prixEntente becomes the cost shown in txtCout. prixFournisseur is
                            // the supplier catalogue cost, used only for the mismatch warning.
                            // pdsfTeloverifier records that a catalogue cost was applied, so the
                            // promotion step leaves it alone.
                            decimal prixEntente = 0;
                            decimal prixFournisseur = 0;
                            bool pdsfTeloverifier = false;
                            //Vérifie les ententes fournisseurs
                            decimal prixDeBase = produitEnCours.PDSF.GetValueOrDefault();
                            // The base for every discount is the product's PDSF, or the stock's
                            // retail price when PDSF is missing or zero.
                            if (prixDeBase == 0) prixDeBase = Convert.ToDecimal(stockEnCours2.PrixDetail);
                            Produit.EntenteFournisseur entente = Singleton.GetInstance.GetDatabase2.GetProduit.GetEntenteFournisseur(mysqlconnect.MySqlCommande, produitEnCours.id, fournisseurEnCours.IdFournisseur);
                            // A supplier agreement sets the cost, with a percentage discount on
                            // the base taking priority over a net price. For example, base 100.00
                            // with EscompteSurPDSF 0.15 gives 85.00. An EscompteAdditionnel of
                            // 0.05 then gives 85.00 - 4.25 = 80.75, each step rounded to cents
                            // away from zero.
                            if (entente != null)
                            {
                                if (entente.EscompteSurPDSF != null && entente.EscompteSurPDSF > 0)
                                {
                                    prixEntente = prixDeBase - Math.Round(prixDeBase * entente.EscompteSurPDSF.Value, 2, MidpointRounding.AwayFromZero);

                                    if (entente.EscompteAdditionnel != null)
                                    {
                                        prixEntente = Math.Round(prixEntente - prixEntente * entente.EscompteAdditionnel.Value, 2, MidpointRounding.AwayFromZero);
                                        txtEscompteSuppPerso.Text = entente.EscompteAdditionnel.Value.ToString("P");
                                    }


                                    txtEscomptePerso.Text = entente.EscompteSurPDSF.Value.ToString("P");
                                }
                                else if (entente.PrixFournisseurNet != null && entente.PrixFournisseurNet > 0)
                                {
                                    // A net supplier price is used as it is, with no rounding or
                                    // discount.
                                    prixEntente = entente.PrixFournisseurNet.Value;

                                    txtPrixNetPerso.Text = entente.PrixFournisseurNet.Value.ToString("C");
                                }

                                // An agreement outside its dates gives no price: a start after
                                // today or an end before today resets prixEntente to 0. The
                                // discount and net-price boxes keep the rates already written.
                                if (entente.DateEffective != null && entente.DateEffective.Value.Date > DateTime.Now.Date) prixEntente = 0;
                                if (entente.DateFin != null && entente.DateFin.Value.Date < DateTime.Now.Date) prixEntente = 0;
                            }

                            // Without an agreement price, the category margin for this category,
                            // supplier and manufacturer applies the same two-step discount to the
                            // base. With no margin, or no EscPrix, prixEntente stays 0.
                            if (prixEntente == 0)
                            {
                                //Vérifie si il a une marge de profit sur la catégorie si oui l'applique sur le pdsf pour le produit sinon laisse à Zéro
                                Categories.MargeProfit m = Singleton.GetInstance.GetDatabase2.GetCategorie.GetMargeProfit(mysqlconnect.MySqlCommande, categories.IdCategorie, fournisseurEnCours.IdFournisseur, produitEnCours.Fabricant);
                                if (m != null && m.EscPrix != null)
                                {
                                    // on soustrait l’escompte sur le PDSF
                                    prixEntente = Math.Round(prixDeBase - (prixDeBase * m.EscPrix.Value), 2, MidpointRounding.AwayFromZero);

                                    if (m.EscAdditionnel != null)
                                        prixEntente = Math.Round(prixEntente - prixEntente * m.EscAdditionnel.Value, 2, MidpointRounding.AwayFromZero);
                                }
                            }

                            // The last price paid is shown only when it is positive, next to its
                            // date.
                            var (produitLastPrice, produitDateLastPrice) = Singleton.GetInstance.GetDatabase2.GetCommandeFournisseur.GetDernierPrixPayer(mysqlconnect.MySqlCommande, produitEnCours.id);

                            if (produitLastPrice > 0)
                            {
                                txtDernierPrixPayer.Text = produitLastPrice.ToString("C");
                                txtDateDernierPrixPayer.Text = produitDateLastPrice.ToShortDateString();
                            }

                            // The catalogue step runs only with a catalogue module active. The
                            // AppStarting cursor stays until the step ends or one of the early
                            // returns resets it.
                            if (Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif) //Vérifier si c'est un catalogue
                            {
                                Cursor = Cursors.AppStarting;
                                // New lines, or lines whose ordered quantity is not positive,
                                // query or reuse catalogue data and may change the cost. A line
                                // already ordered goes to the else branch, which only reloads the
                                // supplier product and may offer a code change.
                                if (detailCommandeEditing == null || detailCommandeEditing.qteCommande <= 0)
                                {
                                    // The key for the current supplier may be missing.
                                    // EstCatalogueConfigured decides whether the catalogue can be
                                    // used at all.
                                    var cleCatalogueFournisseur = lstClesCatalogueFournisseur.Find(c => c.IdFournisseur == fournisseurEnCours.IdFournisseur);
                                    if (Methodes.EstCatalogueConfigured(cleCatalogueFournisseur))
                                    {
                                        // Because && binds tighter than ||, the selected supplier
                                        // product is reused without a new lookup when it has a
                                        // positive cost or MSRP and a company code. One of these
                                        // must also hold: the supplier type is the one tested just
                                        // below, its CodeProduit equals the product number, or its
                                        // company code does.
                                        var haveNotSearch = produitFournisseurSelectionne != null && (produitFournisseurSelectionne.Cout > 0 || produitFournisseurSelectionne.MSRP > 0) && !string.IsNullOrWhiteSpace(produitFournisseurSelectionne.CodeProduitCompagnie) && (cleCatalogueFournisseur.TypeFournisseur == CatalogueFournisseur.FournisseurType.grandeurflooring || !string.IsNullOrWhiteSpace(produitFournisseurSelectionne.CodeProduit) && produitFournisseurSelectionne.CodeProduit.ToUpper() == produitEnCours.numero.ToUpper() || produitFournisseurSelectionne.CodeProduitCompagnie.ToUpper() == produitEnCours.numero.ToUpper());

                                        var produitFournisseurCatalogue =
                                            haveNotSearch ? produitFournisseurSelectionne : Methodes.GetProduitFournisseurCatalogue(mysqlconnect.MySqlCommande, cleCatalogueFournisseur.TypeFournisseur, produitEnCours.numero, cleCatalogueFournisseur.CleActivation, cleCatalogueFournisseur.GetCompagnie, fournisseurEnCours, cleCatalogueFournisseur.UsernameFournisseur, cleCatalogueFournisseur.PasswordFournisseur, cleCatalogueFournisseur.NumeroClientFournisseur);

                                        // For that same supplier type, a catalogue entry with no
                                        // cost but a positive MSRP takes the MSRP as its cost.
                                        if (cleCatalogueFournisseur.TypeFournisseur == RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.grandeurflooring && produitFournisseurCatalogue != null && produitFournisseurCatalogue.Cout <= 0 && produitFournisseurCatalogue.MSRP > 0)
                                        {
                                            produitFournisseurCatalogue.Cout = produitFournisseurCatalogue.MSRP;
                                        }

                                        bool replacementCondition = true;
                                        bool stopLookingCondition = false;
                                        // For the regroupement value checked here, a product
                                        // flagged ProduitBanniere with StatutRetrait nonApplicable
                                        // keeps its own data. No replacement code is offered, and
                                        // the catalogue cost, description and dimensions are not
                                        // applied. The supplier cost is still read for the
                                        // mismatch warning.
                                        if (Entites.Singleton.GetInstance.RegroupementDuClient == Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                                        {
                                            Produit.ProduitSolvaria produitSolvaRia = Entites.Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitSolvaria(mysqlconnect.MySqlCommande, produitEnCours.id);
                                            if (produitSolvaRia != null)
                                            {
                                                if (produitSolvaRia.ProduitBanniere == true && produitSolvaRia.StatutRetrait == Produit.StatutSolvaria.nonApplicable)
                                                {
                                                    replacementCondition = false;
                                                    stopLookingCondition = true;
                                                }
                                            }
                                        }

                                        // With no catalogue entry, and unless blocked above,
                                        // frmChangerDeCode lets the user pick a replacement code.
                                        // An empty answer continues with no supplier product. A
                                        // new code is written into the selected order line and the
                                        // box, and a nested validation reloads everything for it
                                        // before this call closes its connection and returns.
                                        if (produitFournisseurCatalogue == null)
                                        {
                                            if (replacementCondition)//We are loking for new product with replacement code
                                            {
                                                frmChangerDeCode ask = new frmChangerDeCode(txtDescription.Text, produitEnCours.numero, cleCatalogueFournisseur.TypeFournisseur, produitEnCours.id, cleCatalogueFournisseur.GetCompagnie);

                                                ask.ShowDialog();

                                                // Reset after the dialog, whatever its result.
                                                annulerProductValidating = false;

                                                if (string.IsNullOrWhiteSpace(ask.NouveauCode))
                                                {
                                                }
                                                else
                                                {
                                                    if (dgvItem.SelectedRows.Count > 0)
                                                    {
                                                        var detailSelectionnee = detailsCommande[dgvItem.SelectedRows[0].Index];

                                                        if (detailSelectionnee != null) detailSelectionnee.Produit = ask.NouveauCode;
                                                    }

                                                    txtProduit.Text = ask.NouveauCode;
                                                    txtProduit.Modified = true;
                                                    txtProduit_Validating(null, null);

                                                    // ------------------------------------ Close connection
                                                    mysqlconnect.MySqlCommande.Connection.Close();
                                                    mysqlconnect.Dispose();

                                                    Cursor = Cursors.Default;

                                                    return;
                                                }
                                            }
                                        }

                                        // A positive catalogue cost replaces the agreement or
                                        // margin price and keeps the promotion step from
                                        // overriding it.
                                        if (!stopLookingCondition)
                                        {
                                            if (produitFournisseurCatalogue != null && produitFournisseurCatalogue.Cout > 0)
                                            {
                                                prixEntente = produitFournisseurCatalogue.Cout; //Mettre valeur à jour  pour le calcul de prix sur la suggestion
                                                pdsfTeloverifier = true;
                                            }
                                        }

                                        // The field now holds the catalogue result, possibly null.
                                        // Later validations and the final match test see this
                                        // entry.
                                        produitFournisseurSelectionne = produitFournisseurCatalogue;
                                        if (produitFournisseurSelectionne != null)
                                        {
                                            // The supplier's title is offered only when it differs
                                            // from the current description in both French and
                                            // English, ignoring case. An accepted title is stored
                                            // upper-case, in the user interface language.
                                            if (!stopLookingCondition && produitFournisseurSelectionne.TitleFr.ToUpper() != txtDescription.Text.ToUpper() && produitFournisseurSelectionne.TitleAn.ToUpper() != txtDescription.Text.ToUpper())
                                            {
                                                var message = $"Désirez-vous mettre à jour la description de ce produit avec celle du fournisseur : {System.Environment.NewLine}{produitFournisseurSelectionne.TitleFr}";
                                                if (Langue.IsAnglais()) message = $"Would you like to update the description of this product with that of the supplier: {System.Environment.NewLine}{produitFournisseurSelectionne.TitleAn}";
                                                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                                {
                                                    if (Langue.IsAnglais()) txtDescription.Text = produitFournisseurSelectionne.TitleAn.ToUpper();
                                                    else txtDescription.Text = produitFournisseurSelectionne.TitleFr.ToUpper();
                                                }
                                            }

                                            if (!stopLookingCondition)
                                            {
                                                // Catalogue style, colour, dimensions, weight and
                                                // weight unit fill only the fields the product
                                                // leaves empty or zero, so stored product data takes
                                                // precedence.
                                                if (!string.IsNullOrEmpty(produitFournisseurSelectionne.Style) && string.IsNullOrWhiteSpace(produitEnCours.Style)) txtStyle.Text = produitFournisseurSelectionne.Style.ToUpper();
                                                if (!string.IsNullOrEmpty(produitFournisseurSelectionne.Couleur) && string.IsNullOrWhiteSpace(produitEnCours.Couleur)) txtCouleur.Text = produitFournisseurSelectionne.Couleur.ToUpper();

                                                // For that supplier type, a catalogue barcode
                                                // overwrites the product's CUP in memory. Nothing in
                                                // this method saves it.
                                                if (cleCatalogueFournisseur != null && cleCatalogueFournisseur.TypeFournisseur == RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.grandeurflooring && !string.IsNullOrEmpty(produitFournisseurSelectionne.CodeBarre)) produitEnCours.CUP = produitFournisseurSelectionne.CodeBarre;

                                                if (produitFournisseurSelectionne.Longueur > 0 && produitEnCours.Longueur <= 0)
                                                {
                                                    var longueur = produitFournisseurSelectionne.Longueur;
                                                    // For this FournisseurType, length and width are
                                                    // divided by 2.54 and rounded to two places; for
                                                    // example, 30.48 becomes 12.00.
                                                    if (cleCatalogueFournisseur.TypeFournisseur == RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.cerodem)
                                                    {
                                                        longueur = Math.Round(longueur / 2.54M, 2, MidpointRounding.AwayFromZero);
                                                    }

                                                    txtLongueur.Text = Methodes.DecimalToString(longueur);
                                                }

                                                if (produitFournisseurSelectionne.Epaisseur > 0 && produitEnCours.Epaisseur.GetValueOrDefault() <= 0) txtEpaisseur.Text = Methodes.DecimalToString(produitFournisseurSelectionne.Epaisseur);
                                                if (produitFournisseurSelectionne.Poids > 0 && produitEnCours.Poid.GetValueOrDefault() <= 0) txtPoid.Text = Methodes.DecimalToString(produitFournisseurSelectionne.Poids);
                                                if (produitFournisseurSelectionne.UniteMesurePoids.HasValue && !produitEnCours.UniteMesurePoid.HasValue) cmbPoid.SelectedValue = (int)produitFournisseurSelectionne.UniteMesurePoids;
                                            }

                                            // These values go into the stock object in memory,
                                            // even in the blocked banner case. They are shown
                                            // later in the quantity, total and pallet boxes.
                                            if (produitFournisseurSelectionne.QteTotal > 0 && stockEnCours2.ContenantTotal <= 0) stockEnCours2.ContenantTotal = produitFournisseurSelectionne.QteTotal;
                                            if (produitFournisseurSelectionne.Largeur > 0 && produitEnCours.Largeur <= 0)
                                            {
                                                var largeur = produitFournisseurSelectionne.Largeur;
                                                if (cleCatalogueFournisseur.TypeFournisseur == RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.cerodem)
                                                {
                                                    largeur = Math.Round(largeur / 2.54M, 2, MidpointRounding.AwayFromZero);
                                                }
                                                txtLargeur.Text = Methodes.DecimalToString(largeur);
                                            }
                                            // Boxes per pallet and units are taken from the
                                            // catalogue only when the stock has no positive value
                                            // of its own.
                                            if (produitFournisseurSelectionne.NbreBoiteParPalette > 0 && stockEnCours2.BoiteParPalette.GetValueOrDefault() <= 0) stockEnCours2.BoiteParPalette = produitFournisseurSelectionne.NbreBoiteParPalette;
                                            if (produitFournisseurSelectionne.NbreUnite > 0 && stockEnCours2.NbreUnite <= 0) stockEnCours2.NbreUnite = produitFournisseurSelectionne.NbreUnite;

                                            // When the catalogue and the product measure in
                                            // different unit types, frmConversionPrixCout asks for
                                            // the missing figures. It asks for a total quantity
                                            // when ContenantTotal is not positive, except between
                                            // square feet and square yards, or for a width when
                                            // either side uses linear feet and the product has
                                            // none. Cancelling keeps the old values.
                                            if (uniteMesure != null && produitFournisseurSelectionne.TypeMesure != uniteMesure.TypeMesure)
                                            {
                                                if ((stockEnCours2.ContenantTotal <= 0 && !(produitFournisseurSelectionne.TypeMesure == Mesure.TypeUniteMesure.piedcarre && uniteMesure.TypeMesure == Mesure.TypeUniteMesure.vergecarre || uniteMesure.TypeMesure == Mesure.TypeUniteMesure.piedcarre && produitFournisseurSelectionne.TypeMesure == Mesure.TypeUniteMesure.vergecarre)) || ((produitFournisseurSelectionne.TypeMesure == Mesure.TypeUniteMesure.piedlineraire || uniteMesure.TypeMesure == Mesure.TypeUniteMesure.piedlineraire) && produitEnCours.Largeur <= 0))
                                                {
                                                    var key = Methodes.ToLowerFirstLetterCapitalize(uniteMesure.Code + " total");
                                                    frmConversionPrixCout frmConversion = new frmConversionPrixCout(Convert.ToDecimal(produitEnCours.Largeur), stockEnCours2.ContenantTotal, key, uniteMesure.TypeMesure, produitFournisseurSelectionne.TypeMesure, Langue.IsAnglais() ? uniteMesure.CodeAn : uniteMesure.Code, produitFournisseurSelectionne.CodeUM);
                                                    frmConversion.ShowDialog();
                                                    if (!frmConversion.Cancel)
                                                    {
                                                        if (produitFournisseurSelectionne.TypeMesure == Mesure.TypeUniteMesure.piedlineraire || uniteMesure.TypeMesure == Mesure.TypeUniteMesure.piedlineraire)
                                                        {
                                                            txtLargeur.Text = Methodes.DecimalToString(frmConversion.Largeur);
                                                        }

                                                        stockEnCours2.ContenantTotal = frmConversion.QteTotale;
                                                    }
                                                }
                                            }
                                            // The supplier product is passed by ref, so this call
                                            // may adjust or replace it. Its inputs are the
                                            // product's unit, ContenantTotal and the width now in
                                            // txtLargeur, and the Cout it leaves behind is used
                                            // below.
                                            Methodes.GetReelCostEtPrix(ref produitFournisseurSelectionne, produitFournisseurSelectionne.CodeUM, uniteMesure, stockEnCours2.ContenantTotal, Methodes.champDecimal(txtLargeur.Text), produitFournisseurSelectionne.TypeMesure);

                                            if (!stopLookingCondition)
                                            {
                                                prixEntente = produitFournisseurSelectionne.Cout;
                                                if (prixEntente > 0) pdsfTeloverifier = true;
                                            }
                                            // prixFournisseur is set even in the blocked case, so
                                            // the warning can still compare the stored cost with
                                            // the supplier's.
                                            prixFournisseur = produitFournisseurSelectionne.Cout;

                                        }
                                    }
                                }
                                else
                                {
                                    //-------------------Set options for current product--------------/

                                    if (produitFournisseurSelectionne == null || (produitFournisseurSelectionne != null && !Methodes.ProduitFournisseurEnCoursMatchProduitEnCours(mysqlconnect.MySqlCommande, fournisseurEnCours, produitFournisseurSelectionne.CodeProduitCompagnie.ToUpper(), txtProduit.Text.Trim().ToUpper())))
                                    {
                                        // For an existing ordered line, the supplier product is
                                        // reloaded using the line's SequenceBv. If it still does
                                        // not match the typed code and the catalogue is
                                        // configured, a code change is offered when
                                        // SynchronisationProduitRegroupement is on. A banner
                                        // product with StatutRetrait nonApplicable is exempt.
                                        // Accepting a code reloads everything through a nested
                                        // validation, then returns.
                                        SetProduitFournisseurEnCours(mysqlconnect.MySqlCommande, detailCommandeEditing == null ? 0 : detailCommandeEditing.SequenceBv, produitEnCours.numero);
                                        var cleCatalogueFournisseur = lstClesCatalogueFournisseur.Find(c => c.IdFournisseur == fournisseurEnCours.IdFournisseur);
                                        if (Methodes.EstCatalogueConfigured(cleCatalogueFournisseur) && (produitFournisseurSelectionne == null || !Methodes.ProduitFournisseurEnCoursMatchProduitEnCours(mysqlconnect.MySqlCommande, fournisseurEnCours, produitFournisseurSelectionne.CodeProduitCompagnie.ToUpper(), txtProduit.Text.Trim().ToUpper())))
                                        {
                                            if (Entites.Singleton.GetInstance.SynchronisationProduitRegroupement)
                                            {
                                                Produit.ProduitSolvaria produitSolvaRia = Entites.Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitSolvaria(mysqlconnect.MySqlCommande, produitEnCours.id);
                                                if (produitSolvaRia == null || produitSolvaRia.ProduitBanniere != true || produitSolvaRia.StatutRetrait != Produit.StatutSolvaria.nonApplicable)
                                                {
                                                    frmChangerDeCode ask = new frmChangerDeCode(txtDescription.Text, produitEnCours.numero, cleCatalogueFournisseur.TypeFournisseur, produitEnCours.id, cleCatalogueFournisseur.GetCompagnie);
                                                    ask.ShowDialog();

                                                    if (!string.IsNullOrWhiteSpace(ask.NouveauCode))
                                                    {
                                                        if (dgvItem.SelectedRows.Count > 0)
                                                        {
                                                            var detailSelectionnee = detailsCommande[dgvItem.SelectedRows[0].Index];

                                                            if (detailSelectionnee != null) detailSelectionnee.Produit = ask.NouveauCode;
                                                        }

                                                        txtProduit.Text = ask.NouveauCode;
                                                        txtProduit.Modified = true;
                                                        txtProduit_Validating(null, null);

                                                        // ------------------------------------ Close connection
                                                        mysqlconnect.MySqlCommande.Connection.Close();
                                                        mysqlconnect.Dispose();

                                                        Cursor = Cursors.Default;

                                                        return;

                                                    }

                                                }

                                            }


                                        }
                                    }
                                }


                                // The suggested price and available quantity are refreshed from
                                // the product's PDSF, or 0 when it is unset.
                                SetQteDisponibleEtPrixSuggere(produitEnCours.PDSF.GetValueOrDefault());

                                Cursor = Cursors.Default;
                            }

                            // A promotion cost applies only in the default currency and when no
                            // catalogue cost was applied. A DuPromotion at DateTime's minimum
                            // value means no promotion. Once started, a promotion runs open-ended
                            // when AuPromotion is unset, or until AuPromotion, or, past that,
                            // until FinPromoCoutant. A CoutPromotion of 0 changes nothing.
                            if (!pdsfTeloverifier && produitEnCours != null && produitEnCours.DuPromotion.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date >= produitEnCours.DuPromotion.Date && isNotDefaultCurrency == false)
                            {
                                if (produitEnCours.AuPromotion.Date == new DateTime(1, 1, 1).Date)
                                {
                                    if (produitEnCours.CoutPromotion > 0) prixEntente = Convert.ToDecimal(produitEnCours.CoutPromotion);
                                }
                                else if (DateTime.Now.Date <= produitEnCours.AuPromotion.Date)
                                {
                                    if (produitEnCours.CoutPromotion > 0) prixEntente = Convert.ToDecimal(produitEnCours.CoutPromotion);
                                }
                                else if (produitEnCours.FinPromoCoutant.HasValue && DateTime.Now.Date <= produitEnCours.FinPromoCoutant.Value.Date)
                                {
                                    if (produitEnCours.CoutPromotion > 0) prixEntente = Convert.ToDecimal(produitEnCours.CoutPromotion);
                                }
                            }

                            // The last fallback is the stock's purchase cost.
                            if (prixEntente == 0) prixEntente = Convert.ToDecimal(stockEnCours2.coutAchat);
                            // Currency conversion comes after the promotion and the fallback, so
                            // whichever source won is converted exactly once. After that, a
                            // metrecarre product is multiplied by 10.764, so 2.00 becomes 21.53. A
                            // pmp product is converted by ConvertirPrix from its unit type and
                            // keeps the old value when that call reports failure.
                            if (isNotDefaultCurrency) prixEntente = Math.Round(prixEntente * fixedConversionRate, 2, MidpointRounding.AwayFromZero);
                            if (isNotDefaultCurrency) prixFournisseur = Math.Round(prixFournisseur * fixedConversionRate, 2, MidpointRounding.AwayFromZero);
                            if (produitEnCours.ConversionMetreCarre == TypeConversion.metrecarre) prixEntente = Math.Round(prixEntente * 10.764M, 2, MidpointRounding.AwayFromZero);
                            if (produitEnCours.ConversionMetreCarre == TypeConversion.metrecarre) prixFournisseur = Math.Round(prixFournisseur * 10.764M, 2, MidpointRounding.AwayFromZero);
                            else if (produitEnCours.ConversionMetreCarre == TypeConversion.pmp)
                            {
                                var (result, value) = Methodes.ConvertirPrix(produitEnCours, prixEntente, Singleton.GetInstance.LstMesures.Find(m => m.Id == produitEnCours.uniteMesure).TypeMesure, Mesure.TypeUniteMesure.pmp, 2);
                                if (result) prixEntente = value;
                                var (resultFournisseur, valueFournisseur) = Methodes.ConvertirPrix(produitEnCours, prixFournisseur, Singleton.GetInstance.LstMesures.Find(m => m.Id == produitEnCours.uniteMesure).TypeMesure, Mesure.TypeUniteMesure.pmp, 2);
                                if (resultFournisseur) prixFournisseur = valueFournisseur;
                            }

                            // A warning appears only when a supplier cost exists. If the computed
                            // cost differs from it, a message is shown. If they are equal but
                            // differ from the stock's purchase cost, pnlMessageCoutProduit is
                            // shown instead.
                            if (prixFournisseur > 0)
                            {
                                if (prixFournisseur != prixEntente)
                                {
                                    var message = $"Veuillez noter que le coût dans votre inventaire {prixEntente.ToString("C2")} ne correspond pas au coût chez le fournisseur {prixFournisseur.ToString("C2")}, assurez-vous de valider votre coûtant chez le fournisseur ";
                                    if (Langue.IsAnglais()) message = $"Please note that the cost in your inventory {prixEntente.ToString("C2")} does not correspond to the cost at the supplier {prixFournisseur.ToString("C2")}, make sure to validate your cost with the supplier";
                                    MessageBox.Show(message, "Attention");
                                }
                                else if (prixFournisseur > 0 && prixFournisseur == prixEntente && prixFournisseur != Convert.ToDecimal(stockEnCours2.coutAchat)) //Il y a un prix plus  avantageux via cette compagnie
                                {
                                    pnlMessageCoutProduit.Visible = true;
                                    pnlMessageCoutProduit.BringToFront();
                                    pnlMessageCoutProduit.Refresh();

                                    // The panel is hidden after five seconds without blocking the
                                    // interface. The wait runs on a pool thread, and the hide is
                                    // posted to the UI thread with BeginInvoke, only if the
                                    // panel's handle exists by then.
                                    Task.Run(() =>
                                    {
                                        Thread.Sleep(5000);
                                        if (pnlMessageCoutProduit.IsHandleCreated)
                                        {
                                            pnlMessageCoutProduit.BeginInvoke(new Action(() =>
                                            {
                                                pnlMessageCoutProduit.Visible = false;
                                                pnlMessageCoutProduit.SendToBack();
                                                pnlMessageCoutProduit.Refresh();
                                            }));
                                        }
                                    });
                                }
                            }

                            // txtCout receives the computed cost, not the stock's purchase cost.
                            // The retail price still comes from the stock.
                            txtCout.Text = prixEntente.ToString("C");
                            txtPrixVente.Text = stockEnCours2.PrixDetail.ToString("C");
                            txtQtePrBoite.Text = Methodes.DecimalToString(stockEnCours2.NbreUnite);

                            // ContenantTotal may already include a catalogue value or a figure
                            // from the conversion dialog.
                            txtPiedCarreTotal.Text = Methodes.DecimalToString(stockEnCours2.ContenantTotal);

                            txtNbreBoiteParPalette.Text = Methodes.DecimalToString(stockEnCours2.BoiteParPalette.HasValue ? stockEnCours2.BoiteParPalette.Value : 0);
                            // The order label becomes clickable when ContenantTotal is positive,
                            // or when the distributor or manufacturing module is active.
                            if (stockEnCours2.ContenantTotal <= 0 && !Entites.Singleton.GetInstance.GetModuleDistributeurActif && !Singleton.GetInstance.GetModuleFabricationActif)
                            {
                                lblCommande.Cursor = Cursors.Default;
                                lblCommande.ForeColor = SystemColors.ControlText;
                                lblCommande.Font = fdefault;
                            }
                            else
                            {
                                lblCommande.Cursor = Cursors.Hand;
                                lblCommande.ForeColor = SystemColors.HotTrack;
                                lblCommande.Font = fclickable;
                            }

                            //---------------------- Provisions  dans le prix -------------//
                            var detailProvisionTransport = Entites.Singleton.GetInstance.GetDatabase2.GetProvisionTransport.GetDetail(mysqlconnect.MySqlCommande, fournisseurEnCours.IdFournisseur, produitEnCours.categorie);
                            // For the transport provision, a positive unit provision from the
                            // supplier and category setting is used first, otherwise the stock's
                            // prixTransport. With no setting at all, prixTransport alone is used.
                            decimal provisionTotal = 0;
                            if (detailProvisionTransport != null)
                            {
                                if (detailProvisionTransport.ProvisionUnitaire > 0)
                                    provisionTotal = Convert.ToDecimal(detailProvisionTransport.ProvisionUnitaire);
                                else provisionTotal = Convert.ToDecimal(stockEnCours2.prixTransport);


                                // The fixed provision amount goes first in the label. The
                                // frequency description from GetDescriptionParId follows, taking
                                // index 1 for English and index 0 for French.
                                if (detailProvisionTransport.ProvisionFixe > 0)
                                {
                                    lblDescriptionFraisFixe.Text = detailProvisionTransport.ProvisionFixe.ToString("C") + " ";
                                }


                                if (Langue.IsAnglais()) lblDescriptionFraisFixe.Text += Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetDescriptionParId(mysqlconnect.MySqlCommande, detailProvisionTransport.IdFrequence)[1];
                                else lblDescriptionFraisFixe.Text += Entites.Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetDescriptionParId(mysqlconnect.MySqlCommande, detailProvisionTransport.IdFrequence)[0];

                            }
                            else
                            {
                                provisionTotal = Convert.ToDecimal(stockEnCours2.prixTransport);
                            }


                            // Only a positive provision is shown, and for pmp products it is
                            // converted the same way as the cost.
                            if (provisionTotal > 0)
                            {
                                //Convertir total provision selon PMP
                                if (produitEnCours.ConversionMetreCarre == TypeConversion.pmp)
                                {
                                    var (result, value) = Methodes.ConvertirPrix(produitEnCours, provisionTotal, Singleton.GetInstance.LstMesures.Find(m => m.Id == produitEnCours.uniteMesure).TypeMesure, Mesure.TypeUniteMesure.pmp, 2);
                                    if (result) provisionTotal = value;
                                }

                                txtFraisTransport.Text = provisionTotal.ToString("C");
                            }

                            //----------------------- FIN PROVISIONS ------------------// 

                            Stock.AfficherInventaireAvecMax(mysqlconnect.MySqlCommande, dgvInventaire, stockEnCours2.idProduit, idstock, -1);

                            // Checks whether the selected supplier product matches this product
                            // under an active catalogue module, with a cost that differs from the
                            // stock's purchase cost but equals the computed cost. In that case
                            // txtCout is marked Modified before txtCout_Validating runs. The
                            // handler itself is called in every case.
                            if ((Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif) && (stockEnCours2 != null && produitFournisseurSelectionne != null && produitEnCours != null && Methodes.ProduitFournisseurEnCoursMatchProduitEnCours(mysqlconnect.MySqlCommande, fournisseurEnCours, produitFournisseurSelectionne.CodeProduitCompagnie.ToUpper(), produitEnCours.numero.ToUpper()) && Convert.ToDecimal(stockEnCours2.coutAchat) != produitFournisseurSelectionne.Cout) && prixEntente == produitFournisseurSelectionne.Cout)
                            {
                                txtCout.Modified = true;
                            }
                            txtCout_Validating(null, null);

                            // The product box and search button are enabled again, and focus moves
                            // to txtCommande.
                            txtProduit.Enabled = true;
                            btnRechercheProduit.Enabled = true;

                            // Runs lblFournisseurProduit_Validating directly, after the supplier
                            // label was set from the stock.
                            lblFournisseurProduit_Validating(null, null);

                            txtCommande.Focus();
                        }

                        // Stock-generating categories, apart from those flagged
                        // CategoriePourStoreToile, show the extra-save button. These lookups go
                        // through GetDatabase and do not use the open command.
                        if (categories.ModeDeReservation == Categories.ModeReservation.genereStock && !categories.CategoriePourStoreToile)
                        {
                            btnEnregistrementSupplementaire.Visible = true;

                            DetailCommande detailSelectionnee = null;
                            if (dgvItem.SelectedRows.Count > 0)
                                detailSelectionnee = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(detailsCommande[dgvItem.SelectedRows[0].Index].idLigneCommande);
                            // The existing-stock check uses this order, the selected line's id (or
                            // 0), the product and the inventory cost captured earlier. The
                            // generate-new-stock button appears only when such a stock exists and
                            // the line has no stock of its own.
                            var stockEnCours =
                                Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetStockExistantSurLaCommande(
                                    commandeEnCours.Id, detailSelectionnee != null ? detailSelectionnee.idLigneCommande : 0, produitEnCours.id,
                                    coutInventaire);
                            if (stockEnCours != null && (detailSelectionnee == null || detailSelectionnee != null && detailSelectionnee.idStock <= 0))
                            {
                                btnEnregistrerEtGenererNouveauStock.Visible = true;
                            }
                            else
                            {
                                btnEnregistrerEtGenererNouveauStock.Visible = false;
                            }

                            // A line linked to an invoice detail through SequenceBv hides the
                            // extra-save button when that detail already has a stock.
                            if (detailSelectionnee != null && detailSelectionnee.SequenceBv > 0)
                            {
                                Transaction.Detail uneLigne = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(detailSelectionnee.SequenceBv);
                                if (uneLigne.IdStock > 0)
                                {
                                    btnEnregistrementSupplementaire.Visible = false;
                                }
                            }
                        }
                        else btnEnregistrementSupplementaire.Visible = false;
                        // ------------------------------------ Close connection
                        mysqlconnect.MySqlCommande.Connection.Close();
                        mysqlconnect.Dispose();
                    }
                }
            }
        }

    }
}
