/*
 * Saves one purchase-order line from the form's detail fields inside a single MySQL transaction
 * opened on the helper's connection. The fields are validated first, each failure returning false
 * with the faulty control focused or highlighted. The checks cover the exchange rate for a foreign
 * currency, product, supplier, quantity, description, reception date, box or multiple quantity,
 * and catalogue unit conversions. When the selected grid row is being edited with a different
 * product, the old line's inventory side is removed and the in-memory line is switched to the new
 * product, with an undo action kept for later failures. The product record is then updated from
 * the form, the line is written through CommanderDetail and its two follow-up parts, the
 * transaction is committed and the form is refreshed on the same connection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.Threading;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmBonDeCommande : QRibbonForm
    {


        /// <summary>
        /// Returns false on any validation failure or when the typed product cannot be loaded, and
        /// true only after the commit and refresh. The caller's genererNouveauStock can be
        /// overridden: it is forced to true for square-to-linear categories when no existing stock
        /// is passed, and to false when the linked sale line already has a stock in a
        /// stock-generating category. stockExistantSelectionner can likewise be replaced by that
        /// sale line's stock.
        /// </summary>
        private bool EnregistrerDetail(bool genererNouveauStock, Stock stockExistantSelectionner = null)
        {
            // Every database call below goes through helper.MySqlCommande, so they all share one
            // connection and, once it is set, one transaction.
            using (Connexion helper = new Connexion(true))
            {
                // The connection must be open before BeginTransaction can start a transaction on
                // it.
                helper.MySqlCommande.Connection.Open();
                bool isConversionDevise = false;

                // Any return before transaction.Commit leaves the transaction uncommitted, so
                // writes already made here, such as the substitution deletes, do not become
                // permanent.
                using (var transaction = helper.MySqlCommande.Connection.BeginTransaction() as MySqlConnector.MySqlTransaction)
                {
                    // MySqlConnector rejects commands on a connection with an active transaction
                    // unless the command's Transaction is set to it, so this must come before the
                    // first query.
                    helper.MySqlCommande.Transaction = transaction;

                    // Only the quantity is checked below; cost, freight and sale price are read
                    // again from their text boxes when the line is ordered.
                    decimal QteEtudiee = Methodes.champDecimal(txtCommande.Text);
                    decimal CoutEtudie = Methodes.champDecimal(txtCout.Text);
                    decimal fraisTransportEtudie = Methodes.champDecimal(txtFraisTransport.Text);
                    decimal prixDeVenteEtCout = Methodes.champDecimal(txtPrixVente.Text);

                    Entites.Parametre.Comptabilite infoCompta = new Entites.Parametre.Comptabilite(helper.MySqlCommande);
                    // A conversion is needed whenever the chosen currency differs from the company
                    // default, for example default id 1 and selected id 2.
                    if (Convert.ToInt32(cmbDevise.SelectedValue) != infoCompta.IdDeviseDefaut)
                        isConversionDevise = true;

                    //si le répertoire devise contient une devise étrangère toujours validé le montant saisit par l'usager si le produit comporte un coût tarif.
                    if (isConversionDevise && (Methodes.champDecimal(txtTauxChange.Text) <= 0))
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "You must enter a currency exchange rate";
                        else
                            message = "Vous devez saisir un taux de change";
                        // Each early exit closes the connection and disposes the helper itself
                        // before returning.
                        helper.MySqlCommande.Connection.Close();
                        helper.Dispose();
                        MessageBox.Show(message, "Attention");
                        txtTauxChange.Focus();
                        return false;
                    }

                    // Without a conversion the rate passed on is 0, and the isConversionDevise
                    // flag tells CommanderDetail to ignore it.
                    decimal tauxDeChange = isConversionDevise ? Methodes.champDecimal(txtTauxChange.Text.Trim()) : 0;

                    // An empty product only highlights and focuses the field; no message is shown.
                    if (Methodes.IsEmpty(txtProduit))
                    {
                        helper.MySqlCommande.Connection.Close();
                        helper.Dispose();
                        txtProduit.BackColor = Util.GetCouleurTextbox;
                        txtProduit.Focus();
                        return false;
                    }

                    // fournisseurEnCours is the supplier chosen on the form; a purchase order line
                    // cannot be saved without one.
                    if (fournisseurEnCours == null)
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "You must choose a supplier for this purchase order";
                        else
                            message = "Vous devez sélectionner un fournisseur pour ce bon de commande";
                        helper.MySqlCommande.Connection.Close();
                        helper.Dispose();
                        MessageBox.Show(message, "Attention");
                        txtFournisseur.Focus();
                        txtFournisseur.BackColor = Util.GetCouleurTextbox;
                        return false;
                    }

                    // A zero or negative quantity fails, and both the quantity and cost boxes are
                    // highlighted while the message is shown.
                    if (QteEtudiee <= 0)
                    {
                        txtCommande.BackColor = Util.GetCouleurTextbox;
                        txtCout.BackColor = Util.GetCouleurTextbox;
                        MessageBox.Show(Langue.GetChaine("QuantiteOuCoutManquant"), Langue.GetChaine("erreur"));
                        // The sleep runs on the UI thread after the message box is closed, holding
                        // the highlight for half a second before the colours return to the window
                        // default.
                        Thread.Sleep(500);
                        txtCommande.BackColor = SystemColors.Window;
                        txtCout.BackColor = SystemColors.Window;
                        helper.MySqlCommande.Connection.Close();
                        helper.Dispose();
                        return false;
                    }

                    // A description made only of spaces counts as missing.
                    if (String.IsNullOrWhiteSpace(txtDescription.Text))
                    {
                        helper.MySqlCommande.Connection.Close();
                        helper.Dispose();
                        txtDescription.BackColor = Util.GetCouleurTextbox;
                        txtDescription.Focus();
                        return false;
                    }

                    // The date is required unless "to be advised" is checked; only the wording of
                    // the message depends on the back order box.
                    if (String.IsNullOrWhiteSpace(chdDateReception.txtDate.Text) && !chkAvisera.Checked)
                    {
                        if (!chkBackOrder.Checked)
                        {
                            if (!Langue.IsAnglais())
                                MessageBox.Show("La date de réception prévue est un champ obligatoire.", "Attention");
                            else
                                MessageBox.Show("The expected reception date is a required field.", "Attention");
                        }
                        else if (chkBackOrder.Checked)
                        {
                            // With back order checked, the same date field is presented as an
                            // approximate date.
                            if (!Langue.IsAnglais())
                                MessageBox.Show("La date approximative est un champ obligatoire.", "Attention");
                            else
                                MessageBox.Show("The approximate date is a required field.", "Attention");
                        }
                        helper.MySqlCommande.Connection.Close();
                        helper.Dispose();
                        return false;
                    }

                    // Selling by the box needs the total square feet per box; zero or a value that
                    // parses to zero fails.
                    if (chkBoiteComplete.Checked && Methodes.champDouble(txtPiedCarreTotal.Text) <= 0)
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "The parameter \"Sells to the box\" is checked and therefore it is mandatory to enter the total square foot for this product";
                        else
                            message = "Le paramètre « Se vend à la boîte » est coché et donc il est obligatoire de saisir le pied carré total pour ce produit";
                        helper.MySqlCommande.Connection.Close();
                        helper.Dispose();
                        MessageBox.Show(message, "Attention");
                        txtPiedCarreTotal.Focus();
                        txtPiedCarreTotal.BackColor = Util.GetCouleurTextbox;
                        return false;
                    }

                    // Selling in multiples needs the multiple quantity to be positive.
                    if (chkMultipleDe.Checked && Methodes.champDouble(txtMultipleDe.Text) <= 0)
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "The parameter \"Sells in multiples of\" is checked and therefore it is mandatory to enter the multiple quantity for this product";
                        else
                            message = "Le paramètre « Se vend en multiple » est coché et donc il est obligatoire de saisir la quantité en multiple pour ce produit";
                        helper.MySqlCommande.Connection.Close();
                        helper.Dispose();
                        MessageBox.Show(message, "Attention");
                        txtMultipleDe.Focus();
                        txtMultipleDe.BackColor = Util.GetCouleurTextbox;
                        return false;
                    }


                    // The sale unit comes from the cached measure list; Find gives null when the
                    // combo value matches no measure, which skips the catalogue checks below.
                    Entites.Mesure mesureSelectionner = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == Convert.ToInt32(cmboxUVente.SelectedValue));
                    // The conversion checks apply only when a catalogue module is active, a sale
                    // unit and a supplier product are known, and the supplier product matches the
                    // product typed, compared in upper case.
                    if ((Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif) && mesureSelectionner != null && produitFournisseurSelectionne != null && Methodes.ProduitFournisseurEnCoursMatchProduitEnCours(helper.MySqlCommande, fournisseurEnCours, produitFournisseurSelectionne.CodeProduitCompagnie.ToUpper(), txtProduit.Text.ToUpper()) == true)
                    {
                        // The block is entered when either unit is an area or linear unit: the
                        // sale unit is square foot, linear foot or square yard, or the supplier
                        // unit is square foot, linear foot or square yard. For example, a sale in
                        // square feet of a supplier product sold by the box enters it.
                        if (!(mesureSelectionner.TypeMesure != Mesure.TypeUniteMesure.piedcarre
                            && mesureSelectionner.TypeMesure != Mesure.TypeUniteMesure.piedlineraire
                            && mesureSelectionner.TypeMesure != Mesure.TypeUniteMesure.vergecarre
                            && produitFournisseurSelectionne.TypeMesure != Mesure.TypeUniteMesure.piedcarre
                            && produitFournisseurSelectionne.TypeMesure != Mesure.TypeUniteMesure.piedlineraire)
                            || produitFournisseurSelectionne.TypeMesure == Mesure.TypeUniteMesure.vergecarre)
                        {
                            // The package quantity is required unless the units are equal or form
                            // a square-foot and square-yard pair in either direction. Example:
                            // sale unit square foot, supplier unit box, total 0 gives the message;
                            // sale unit square foot, supplier unit square yard, total 0 passes.
                            if (Methodes.champDecimal(txtPiedCarreTotal.Text) <= 0
                                && (produitFournisseurSelectionne.TypeMesure != Mesure.TypeUniteMesure.piedcarre
                                || mesureSelectionner.TypeMesure != Mesure.TypeUniteMesure.vergecarre)
                                && (mesureSelectionner.TypeMesure != Mesure.TypeUniteMesure.piedcarre
                                || produitFournisseurSelectionne.TypeMesure != Mesure.TypeUniteMesure.vergecarre)
                                && !(mesureSelectionner.TypeMesure == produitFournisseurSelectionne.TypeMesure))
                            {
                                string message;
                                if (Langue.IsAnglais())
                                    message = "The total quantity per package is required for conversion purposes when synchronizing the order";
                                else
                                    message = "La quantité totale par emballage est obligatoire à des fins de conversion lors de la synchronisation de la commande";
                                helper.MySqlCommande.Connection.Close();
                                helper.Dispose();
                                MessageBox.Show(message, "Attention");
                                txtPiedCarreTotal.Focus();
                                txtPiedCarreTotal.BackColor = Util.GetCouleurTextbox;
                                return false;
                            }
                        }
                        // A width is required when either side is in linear feet and the units
                        // differ, e.g. sale unit linear foot with a supplier unit of square foot
                        // and width 0.
                        if ((mesureSelectionner.TypeMesure == Mesure.TypeUniteMesure.piedlineraire
                            || produitFournisseurSelectionne.TypeMesure == Mesure.TypeUniteMesure.piedlineraire)
                            && Methodes.champDecimal(txtLargeur.Text) <= 0
                            && !(mesureSelectionner.TypeMesure == produitFournisseurSelectionne.TypeMesure))
                        {
                            string message;
                            if (Langue.IsAnglais())
                                message = "The width (inches) is mandatory";
                            else
                                message = "La largeur (en pouces) est obligatoire";
                            helper.MySqlCommande.Connection.Close();
                            helper.Dispose();
                            MessageBox.Show(message, "Attention");
                            txtLargeur.Focus();
                            txtLargeur.BackColor = Util.GetCouleurTextbox;
                            return false;
                        }
                    }


                    // Stays null unless a product substitution happens; the later failure paths
                    // invoke it to put the in-memory line back as it was.
                    Action annulerSubstitution = null;
                    // Substitution is handled only for a selected row while the grid is disabled.
                    if (dgvItem.SelectedRows.Count > 0 && !dgvItem.Enabled)
                    {
                        // The selected row index is used directly as the index into
                        // detailsCommande, so the grid rows and that list must stay in the same
                        // order.
                        Entites.DetailCommande detailActuel = detailsCommande[dgvItem.SelectedRows[0].Index];

                        //Si on est pas dans recherche simple, choix IN INVENTAIRE ou FOURNISSEUR, de deux la, on change le produit dans le detail pour le produit que l'usager veux substitué.
                        //sinon on supprime le detail il sera recalculer dans EnregistrerDetailCommande.
                        int idNouveauProduit = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetIdProduitParNumProduit(helper.MySqlCommande, txtProduit.Text.Trim());
                        // Nothing is substituted when the typed product resolves to the line's
                        // current product id.
                        if (idNouveauProduit.Equals(detailActuel.idProduit) == false)
                        {
                            // The synchronised-order block is checked only when a catalogue module
                            // is active.
                            if (Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif)
                            {
                                //fournisseur synchronisé rensatix ne peut pas sustitué de produit
                                //empêcher l'usager de substitué de produit dans une commande déjà synchronisée seulement pour les fournisseurs rensatix
                                Comptabilite.Fournisseur.CatalogueFournisseur catalogueFournisseurEnCours = lstClesCatalogueFournisseur.Find(c => c.IdFournisseur == fournisseurEnCours.IdFournisseur);

                                // The supplier counts as synchronised when its credentials fit its
                                // type. That means an activation key for ordinary types, username,
                                // password and client number for FournisseurLumen types, and
                                // username and password for fenvevio. The supplier must also be an
                                // Rensatix type.
                                if (catalogueFournisseurEnCours != null
                                    && ((!Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurLumen(catalogueFournisseurEnCours.TypeFournisseur)
                                                && catalogueFournisseurEnCours.TypeFournisseur != Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio
                                                && !String.IsNullOrWhiteSpace(catalogueFournisseurEnCours.CleActivation))
                                            || (Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurLumen(catalogueFournisseurEnCours.TypeFournisseur)
                                                && !String.IsNullOrWhiteSpace(catalogueFournisseurEnCours.UsernameFournisseur)
                                                && !String.IsNullOrWhiteSpace(catalogueFournisseurEnCours.PasswordFournisseur)
                                                && !String.IsNullOrWhiteSpace(catalogueFournisseurEnCours.NumeroClientFournisseur))
                                            || (catalogueFournisseurEnCours.TypeFournisseur == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio
                                                && !String.IsNullOrWhiteSpace(catalogueFournisseurEnCours.UsernameFournisseur)
                                                && !String.IsNullOrWhiteSpace(catalogueFournisseurEnCours.PasswordFournisseur)))
                                    && Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurRensatix(catalogueFournisseurEnCours.TypeFournisseur) == true)
                                {
                                    // For a synchronised Rensatix supplier, the order counts as
                                    // already sent when a distributor order record exists for
                                    // commandeEnCours.Id, and the substitution is then refused.
                                    Entites.CommandeFournisseur.CommandeDistributeur commande =
                                                    Entites.Singleton.GetInstance.GetDatabase2.GetCommande.GetCommandeDistributeurParId(helper.MySqlCommande, commandeEnCours.Id);

                                    if (commande != null)
                                    {
                                        string message = "Vous ne pouvez pas substituer de produit dans une commande déjà synchronisée au fournisseur. Veuillez d'abord supprimer cette ligne puis en saisir une nouvelle.";
                                        if (Langue.IsAnglais())
                                        {
                                            message = "You cannot substitute a product in an order already synchronized to the supplier.Please delete this line first and then enter a new one.";
                                        }
                                        MessageBox.Show(message, "Attention");
                                        helper.MySqlCommande.Connection.Close();
                                        helper.Dispose();
                                        return false;
                                    }
                                }
                            }


                            // The old product id and stored stock value are captured before any
                            // delete, because both the delete calls and the undo action need them.
                            int idProduitAntérieurSubstituer = detailActuel.idProduit;
                            int numStockActuel = detailActuel.idStock;



                            #region section qui supprime le detail coté inventaire, supprime le lien prorité s'il n'a pas de lien avec le stock existant.

                            // A stored stock value means the line is tied to a stock, which is
                            // removed directly. Otherwise the old product's category decides
                            // whether a reserved stock has to be found through that product.
                            if (numStockActuel != 0)
                            {
                                // From here numStockActuel holds what GetStockIdParNumero returns
                                // for the stored value, and that is what the delete calls receive.
                                numStockActuel = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockIdParNumero(helper.MySqlCommande, numStockActuel);
                                // The line is reloaded from the database by its line id; if it is
                                // not found, only the stock link at the end of this branch is
                                // removed.
                                Entites.DetailCommande dcomm = Entites.Singleton.GetInstance.GetDatabase2.GetCommande.GetDetailCommandeParId(helper.MySqlCommande, detailActuel.idLigneCommande);
                                if (dcomm != null)
                                {
                                    // Removes the order line on the inventory side for its branch
                                    // before the linked note, reminder and priorities are cleaned
                                    // up.
                                    Entites.DetailCommande.SupprimerUnDetailCommande2(helper.MySqlCommande, dcomm.idLigneCommande, numStockActuel, dcomm.idSuccursale, null, null);

                                    #region supprimer le lien avec note du detail supprimé
                                    // With CRM active, only a system-generated note tied to the
                                    // line is closed: it is marked complete and active, stamped
                                    // with the current user and time, and its activity is updated.
                                    if (Entites.Singleton.GetInstance.GetCrmActif == true)
                                    {
                                        Comptabilite.Client.Note noteDetail = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetNoteParIdLigneCommande(helper.MySqlCommande, dcomm.idLigneCommande);

                                        if (noteDetail != null && noteDetail.NoteDuSysteme == Comptabilite.Client.Note.NoteSysteme.nonusager)
                                        {
                                            noteDetail.StatutNote = Comptabilite.Client.Activite.Status.complete;
                                            noteDetail.DateDeModification = DateTime.Now;
                                            noteDetail.Statut = true;
                                            noteDetail.IdUsagerModif = Auth.Usager.Id;
                                            noteDetail.Update2(helper.MySqlCommande);

                                            Comptabilite.Client.Activite act = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParId(helper.MySqlCommande, noteDetail.IdActivite);

                                            Entites.Singleton.GetInstance.GetDatabase2.GetCrm.UpdateActivite(helper.MySqlCommande, act);
                                        }
                                    }

                                    #endregion

                                    #region supprimer le lien avec rappel du detail supprimé

                                    // A reminder tied to the deleted line is deleted with it.
                                    Entites.Rappel rdv = Entites.Rappel.GetRappelParDtlComm2(helper.MySqlCommande, dcomm.idLigneCommande);


                                    if (rdv != null)
                                        rdv.Delete2(helper.MySqlCommande);

                                    #endregion

                                    #region supprimer le lien prorité s'il n'a pas de lien avec le stock existant.

                                    // Priorities exist only when the line is linked to a sale
                                    // line, i.e. SequenceBv is above zero; each one is deleted
                                    // with that sale line's billing reference.
                                    if (dcomm.SequenceBv > 0)
                                    {
                                        List<Entites.Transaction.Priorite> lstpriorite2 =
                                        Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneCommandeEtIdLigneTransac(helper.MySqlCommande, dcomm.idLigneCommande, dcomm.SequenceBv);

                                        lstpriorite2.ForEach(p => p.Delete2(helper.MySqlCommande, true, Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetReferenceParIdLigneTransaction(helper.MySqlCommande, dcomm.SequenceBv)));
                                    }
                                    #endregion

                                }

                                // The purchase-order link on the stock is removed even when the
                                // line was not found above.
                                Entites.Stock.SupprimerBonCommandeParIdStock2(helper.MySqlCommande, numStockActuel);


                            }
                            else
                            {
                                // The old product's category, not the one selected on the form,
                                // decides whether a reserved stock has to be cleaned up.
                                Entites.Categories catSel2 = Entites.Singleton.GetInstance.LstCategories2.Find(p => p.IdCategorie == Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetIdCategorieParProduit(helper.MySqlCommande, idProduitAntérieurSubstituer));

                                // Categories whose reservation mode is not applicable have no
                                // stock to remove, so nothing is deleted in that case.
                                if (catSel2 != null && catSel2.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable)
                                {
                                    // Without a stored stock on the line, the stock is looked up
                                    // through the old product id.
                                    numStockActuel = Entites.Stock.GetStockIdParIdProduit2(helper.MySqlCommande, idProduitAntérieurSubstituer);
                                    Entites.DetailCommande dcomm = Entites.Singleton.GetInstance.GetDatabase2.GetCommande.GetDetailCommandeParId(helper.MySqlCommande, detailActuel.idLigneCommande);
                                    if (dcomm != null)
                                    {
                                        // Same clean-up as the other branch, applied to the stock
                                        // found through the product.
                                        Entites.DetailCommande.SupprimerUnDetailCommande2(helper.MySqlCommande, dcomm.idLigneCommande, numStockActuel, dcomm.idSuccursale, null, null);

                                        #region supprimer le lien avec note du detail supprimé
                                        if (Entites.Singleton.GetInstance.GetCrmActif == true)
                                        {
                                            Comptabilite.Client.Note noteDetail = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetNoteParIdLigneCommande(helper.MySqlCommande, dcomm.idLigneCommande);

                                            if (noteDetail != null && noteDetail.NoteDuSysteme == Comptabilite.Client.Note.NoteSysteme.nonusager)
                                            {
                                                noteDetail.StatutNote = Comptabilite.Client.Activite.Status.complete;
                                                noteDetail.DateDeModification = DateTime.Now;
                                                noteDetail.Statut = true;
                                                noteDetail.IdUsagerModif = Auth.Usager.Id;
                                                noteDetail.Update2(helper.MySqlCommande);

                                                Comptabilite.Client.Activite act = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParId(helper.MySqlCommande, noteDetail.IdActivite);

                                                Entites.Singleton.GetInstance.GetDatabase2.GetCrm.UpdateActivite(helper.MySqlCommande, act);
                                            }
                                        }

                                        #endregion

                                        #region supprimer le lien avec rappel du detail supprimé

                                        Entites.Rappel rdv = Entites.Rappel.GetRappelParDtlComm2(helper.MySqlCommande, dcomm.idLigneCommande);


                                        if (rdv != null)
                                            rdv.Delete2(helper.MySqlCommande);

                                        #endregion

                                        #region supprimer le lien prorité s'il n'a pas de lien avec le stock existant.

                                        if (dcomm.SequenceBv > 0)
                                        {
                                            List<Entites.Transaction.Priorite> lstpriorite2 = Entites.Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioriteParIdLigneCommandeEtIdLigneTransac(helper.MySqlCommande, dcomm.idLigneCommande, dcomm.SequenceBv);

                                            lstpriorite2.ForEach(p => p.Delete2(helper.MySqlCommande, true, Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetReferenceParIdLigneTransaction(helper.MySqlCommande, dcomm.SequenceBv)));
                                        }

                                        #endregion
                                    }
                                    // Runs only for categories with a reservation mode, after the
                                    // line clean-up.
                                    Entites.Stock.SupprimerBonCommandeParIdStock2(helper.MySqlCommande, numStockActuel);
                                }
                            }
                            #endregion

                            // The old name, product id and stock are copied into locals so the
                            // undo action restores exactly these values.
                            string produitAnterieur = detailActuel.Produit;
                            int idStockAnterieur = detailActuel.idStock;
                            // Invoked on the later failure returns, where the deletes above stay
                            // uncommitted but the in-memory line would otherwise keep the new
                            // product.
                            annulerSubstitution = () =>
                            {
                                detailActuel.Produit = produitAnterieur;
                                detailActuel.idProduit = idProduitAntérieurSubstituer;
                                detailActuel.idStock = idStockAnterieur;
                            };
                            //modifier la valeur du detail actuel pour mettre le nouveau produit.
                            detailActuel.Produit = txtProduit.Text.Trim();
                            // The stock is reset to 0 because the old stock link was just removed;
                            // the new product gets its stock when the line is ordered again.
                            detailActuel.idProduit = idNouveauProduit;
                            detailActuel.idStock = 0;
                        }


                    }

                    //on vas modifier la quantité dans le but de savoir quelle produit mettre dans "GenerationBonDeCommande"
                    //pour le facturé par pied carré lin, on vas lié le stock au produit
                    bool detailActuelSelectionné = false;
                    // True when an existing stock was passed in, or when the selected line's
                    // category has no reservation and the line already has a stock; it is passed
                    // to CommanderDetail. A line substituted above has idStock 0 and so stays
                    // false.
                    bool detailActuelSelectionnéPourRechercheSimple = false;
                    if (stockExistantSelectionner != null)
                    {
                        detailActuelSelectionné = true;
                        detailActuelSelectionnéPourRechercheSimple = true;
                    }
                    else if (dgvItem.SelectedRows.Count > 0)
                    {
                        Entites.DetailCommande dtl = detailsCommande[dgvItem.SelectedRows[0].Index];
                        detailActuelSelectionné = true;
                        Entites.Categories catSel = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == dtl.IdCategorie);
                        if (catSel != null && catSel.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable && dtl.idStock > 0)
                            detailActuelSelectionnéPourRechercheSimple = true;
                    }

                    // These are filled by CommanderDetail through ref and then passed on to
                    // CommanderDetailPartie3.
                    decimal? PieRestantConv = null;
                    DateTime? DateConv = null;
                    Entites.DetailCommande.Type? typeDetail = null;



                    // The supplier is reloaded from the order's own supplier number; its id is
                    // used for the quantity control and for CommanderDetailPartie3.
                    Comptabilite.Fournisseur fournisseurSelectionner = Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParNumero(helper.MySqlCommande, commandeEnCours.Fournisseur);
                    // Loaded by the trimmed product number; a null result ends the save with a
                    // generic error further down.
                    Produit produitEnCours = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(helper.MySqlCommande, txtProduit.Text.Trim());

                    int idLigneDetail = 0;
                    int idLigneTransacActuel = 0;

                    // With no selected row both ids stay 0, which CommanderDetail receives for a
                    // new line; otherwise they identify the line being edited and its linked sale
                    // line.
                    if (dgvItem.SelectedRows.Count > 0)
                    {
                        idLigneDetail = detailsCommande[dgvItem.SelectedRows[0].Index].idLigneCommande;
                        idLigneTransacActuel = detailsCommande[dgvItem.SelectedRows[0].Index].SequenceBv;

                    }


                    if (produitEnCours != null)
                    {
                        // The category, sale unit and purchase unit chosen on the form are written
                        // onto the product below.
                        int idCategorieSelectionner = Convert.ToInt32(cmboxCategorie.SelectedValue);
                        int idUVSelectionner = Convert.ToInt32(cmboxUVente.SelectedValue);
                        int idUMSelectionner = Convert.ToInt32(cmboxUMesure.SelectedValue);

                        Entites.Categories catSel = Entites.Singleton.GetInstance.GetDatabase2.GetCategorie.GetCategorieParId(helper.MySqlCommande, idCategorieSelectionner);

                        #region Vérifier si le paramètre se vend à la boite ou par multiple de doit changer pour le fournisseur sélectionné par rapport à la catégorie choisie
                        // A quantity control rule exists per category and supplier; without a
                        // supplier none is looked up and the form's choice stands.
                        Entites.Categories.ControleQteVendueFournisseur ctrlQte = null;
                        if (fournisseurSelectionner != null)
                            ctrlQte = Entites.Singleton.GetInstance.GetDatabase2.GetCategorie.GetControleQteVendue(helper.MySqlCommande, idCategorieSelectionner, fournisseurSelectionner.IdFournisseur);

                        if (ctrlQte != null)
                        {
                            // Box takes precedence over multiple when reading the user's choice,
                            // matching how ControleQuantite is set further down.
                            Entites.Produit.ControleDeLaQuantite ctrlFournisseurSaisi = Entites.Produit.ControleDeLaQuantite.aucun;
                            if (chkBoiteComplete.Checked)
                                ctrlFournisseurSaisi = Entites.Produit.ControleDeLaQuantite.seVendALaBoite;
                            else if (chkMultipleDe.Checked)
                                ctrlFournisseurSaisi = Entites.Produit.ControleDeLaQuantite.seVendEnMultipleDe;

                            // The user is asked only when the rule differs from what the check
                            // boxes say; answering No keeps the form's choice.
                            if (ctrlFournisseurSaisi != ctrlQte.ControleQteVendue)
                            {
                                string message = "Le fournisseur sélectionné a été configuré pour que le contrôle de la quantité vendue de la catégorie choisie soit « " + Entites.Produit.ControleDeLaQuantiteVendueToString(ctrlQte.ControleQteVendue) + " » , désirez-vous l'appliquer?";

                                if (Langue.IsAnglais())
                                    message = "The selected supplier  has been configured so that the control of the quantity sold of the chosen category is \" " + Entites.Produit.ControleDeLaQuantiteVendueToString(ctrlQte.ControleQteVendue) + " \" , would you like to apply it?";

                                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                {
                                    // Applying "none" simply clears both boxes, which needs no
                                    // further quantity.
                                    if (ctrlQte.ControleQteVendue == Entites.Produit.ControleDeLaQuantite.aucun)
                                    {
                                        chkBoiteComplete.Checked = false;
                                        chkMultipleDe.Checked = false;
                                    }
                                    else if (ctrlQte.ControleQteVendue == Entites.Produit.ControleDeLaQuantite.seVendALaBoite)
                                    {
                                        // The handler is detached so setting Checked does not run
                                        // chkBoiteComplete_CheckedChanged, and it is reattached on
                                        // both paths out of this block.
                                        chkBoiteComplete.CheckedChanged -= chkBoiteComplete_CheckedChanged;
                                        chkBoiteComplete.Checked = true;
                                        chkMultipleDe.Checked = false;

                                        // After the rule switches to box selling, the total square
                                        // feet must already be positive; otherwise the save stops
                                        // with the undo applied.
                                        if (Methodes.champDouble(txtPiedCarreTotal.Text) <= 0)
                                        {
                                            txtPiedCarreTotal.Focus();
                                            txtPiedCarreTotal.BackColor = Util.GetCouleurTextbox;
                                            chkBoiteComplete.CheckedChanged += chkBoiteComplete_CheckedChanged;
                                            annulerSubstitution?.Invoke();
                                            helper.MySqlCommande.Connection.Close();
                                            helper.Dispose();
                                            return false;
                                        }
                                        chkBoiteComplete.CheckedChanged += chkBoiteComplete_CheckedChanged;
                                    }
                                    else if (ctrlQte.ControleQteVendue == Entites.Produit.ControleDeLaQuantite.seVendEnMultipleDe)
                                    {
                                        // Same handler detach and reattach as for the box, with
                                        // the multiple box enabled for entry.
                                        chkMultipleDe.CheckedChanged -= chkMultipleDe_CheckedChanged;
                                        chkMultipleDe.Checked = true;
                                        chkBoiteComplete.Checked = false;
                                        txtMultipleDe.Enabled = true;
                                        // A multiple of zero or less stops the save after the rule
                                        // forced multiple selling.
                                        if (Methodes.champDouble(txtMultipleDe.Text) <= 0)
                                        {
                                            txtMultipleDe.Focus();
                                            txtMultipleDe.BackColor = Util.GetCouleurTextbox;
                                            chkMultipleDe.CheckedChanged += chkMultipleDe_CheckedChanged;
                                            annulerSubstitution?.Invoke();
                                            helper.MySqlCommande.Connection.Close();
                                            helper.Dispose();
                                            return false;
                                        }
                                        chkMultipleDe.CheckedChanged += chkMultipleDe_CheckedChanged;
                                    }
                                }
                            }
                        }
                        #endregion

                        // The check boxes decide the product's control; if both were checked, box
                        // selling wins.
                        if (!chkBoiteComplete.Checked && !chkMultipleDe.Checked)
                            produitEnCours.ControleQuantite = Produit.ControleDeLaQuantite.aucun;
                        else if (chkBoiteComplete.Checked)
                            produitEnCours.ControleQuantite = Produit.ControleDeLaQuantite.seVendALaBoite;
                        else if (chkMultipleDe.Checked)
                            produitEnCours.ControleQuantite = Produit.ControleDeLaQuantite.seVendEnMultipleDe;


                        // The product record takes the category, units, style, colour, dimensions,
                        // weight, multiple, thickness and coverage from the form before it is
                        // saved.
                        produitEnCours.categorie = idCategorieSelectionner;
                        produitEnCours.uniteMesure = idUVSelectionner;
                        produitEnCours.Style = txtStyle.Text.Trim();
                        produitEnCours.Couleur = txtCouleur.Text.Trim();
                        produitEnCours.IdUniteAchat = idUMSelectionner;
                        produitEnCours.Longueur = Methodes.champFloat(txtLongueur.Text);
                        produitEnCours.Largeur = Methodes.champFloat(txtLargeur.Text);
                        produitEnCours.Poid = Methodes.champDecimal(txtPoid.Text.Trim());
                        produitEnCours.EnMultipleDe = Methodes.champDecimal(txtMultipleDe.Text.Trim());
                        produitEnCours.Epaisseur = Methodes.champDecimal(txtEpaisseur.Text.Trim());
                        produitEnCours.Couvrance = Methodes.champDecimal(txtCouvrance.Text.Trim());

                        // The weight unit is changed only when a value is selected in its combo.
                        if (cmbPoid.SelectedIndex >= 0)
                        {
                            produitEnCours.UniteMesurePoid = (Produit.MesurePoid)Convert.ToInt32(cmbPoid.SelectedValue);
                        }

                        // The description is touched only for categories that are not for blinds
                        // or fabric and that either are not an ordered service or are linked to a
                        // sale line.
                        if (catSel != null && catSel.CategoriePourStoreToile == false && (catSel.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.serviceCommandee || idLigneTransacActuel > 0))
                        {
                            //Modifier la description seulement pour un produit avec une description différente
                            //si on ne fait pas, le produit trouvé dans ce répertoire n'aura pas été modifier et continuera d'utiliser la description du fournisseur
                            //insteade d'utiliser la description personnaliser dans ce répertoire.
                            if (produitEnCours.descriptionFr.ToUpper() != txtDescription.Text.ToUpper().Trim() && produitEnCours.descriptionAn.ToUpper() != txtDescription.Text.ToUpper().Trim())
                            {
                                // The company language decides which description is overwritten,
                                // e.g. an English company gets the text in descriptionAn while
                                // descriptionFr stays unchanged.
                                RENSATIX.Entites.Parametre.InfoCompagnie infoCompagnie = new Entites.Parametre.InfoCompagnie(helper.MySqlCommande);
                                if (infoCompagnie.Langue == RENSATIX.Entites.Parametre.Langue.anglais)
                                    produitEnCours.descriptionAn = txtDescription.Text.Trim();
                                else
                                    produitEnCours.descriptionFr = txtDescription.Text.Trim();

                            }
                        }

                        // The product is saved inside the same transaction, so it is rolled back
                        // with the line if the commit is never reached.
                        Entites.Produit.EnregistrerProduit2(helper.MySqlCommande, produitEnCours);
                    }
                    else
                    {
                        // Without a product the edited line is restored, the detail fields are
                        // cleared and the save stops.
                        string message;
                        if (Langue.IsAnglais())
                            message = "An error has occurred. Please try again.";
                        else
                            message = "Une erreur est survenue. Veuillez recommencer.";
                        MessageBox.Show(message, "Attention");
                        annulerSubstitution?.Invoke();
                        btnViderChampsDetails_Click(null, null);
                        helper.MySqlCommande.Connection.Close();
                        helper.Dispose();
                        return false;
                    }

                    // Left null when no delivery mode is selected.
                    int? modeLivraisonSelectionner = null;
                    if (cmbModeLivraison.SelectedValue != null)
                        modeLivraisonSelectionner = Convert.ToInt32(cmbModeLivraison.SelectedValue);


                    // The date stays null when the field is empty, which the earlier check allows
                    // only with "to be advised".
                    DateTime? dateReception = null;
                    if (!String.IsNullOrWhiteSpace(chdDateReception.txtDate.Text))
                        dateReception = chdDateReception.Date;

                    // The category is taken from the cached list by the id just written on the
                    // product, not by the combo value.
                    Categories categorieSelectionner = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produitEnCours.categorie);

                    // Square-foot or square-yard to linear-foot categories always get a new stock
                    // unless an existing stock was passed in.
                    if ((categorieSelectionner.CalculQuantite == Categories.CalculDeLaQuantite.piedCarreAPiedLineaire
                        || categorieSelectionner.CalculQuantite == Categories.CalculDeLaQuantite.vergeCarreAPiedLineaire)
                        && stockExistantSelectionner == null)
                        genererNouveauStock = true;

                    // Only ordered-service categories send the free-text description; other lines
                    // get null.
                    string descriptionItemSansProduit = categorieSelectionner.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee ? txtDescription.Text : null;

                    if (idLigneTransacActuel > 0 && categorieSelectionner != null && categorieSelectionner.ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
                    {
                        Entites.Transaction.Detail dtlTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(helper.MySqlCommande, idLigneTransacActuel);
                        if (dtlTransac != null && dtlTransac.IdStock.GetValueOrDefault() > 0)
                        {
                            genererNouveauStock = false;
                            stockExistantSelectionner = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(helper.MySqlCommande, dtlTransac.IdStock.Value);
                            detailActuelSelectionnéPourRechercheSimple = true;
                        }
                    }
                    //entrer commande de détail

                    (Entites.DetailCommande detailCommande, Comptabilite.Client.Note note, bool modifierLeDetail) = Entites.DetailCommande.CommanderDetail(
                                            helper.MySqlCommande,
                                            commandeEnCours,
                                            produitEnCours,
                                            isConversionDevise,
                                            tauxDeChange,
                                            idLigneDetail,
                                            idLigneTransacActuel,
                                            Methodes.champDouble(txtCout.Text.Trim()),
                                            Methodes.champDouble(txtPrixVente.Text.Trim()),
                                            Methodes.champDouble(txtFraisTransport.Text.Trim()),
                                            txtEtiquette.Text.Trim(),
                                            Methodes.champDecimal(txtQtePrBoite.Text.Trim()),
                                            Methodes.champDecimal(txtPiedCarreTotal.Text.Trim()),
                                            Methodes.champDecimal(txtNbreBoiteParPalette.Text.Trim()),
                                            fournisseurSelectionner,
                                            Methodes.champDecimal(txtCommande.Text.Trim()),
                                            detailActuelSelectionnéPourRechercheSimple,
                                            chkAvisera.Checked,
                                            chkBackOrder.Checked,
                                            chkResChezFourn.Checked,
                                            genererNouveauStock,
                                            dateReception,
                                            modeLivraisonSelectionner,
                                            txtCommentaireRappel.Text.Trim(),
                                            stockExistantSelectionner,
                                            ref PieRestantConv, ref DateConv, ref typeDetail, descriptionItemSansProduit);

                    // CommanderDetail returns the saved line, a note and whether an existing line
                    // was modified, and fills the ref values. This second part then uses the
                    // returned line id for the reminder date, comment and reminder choice.
                    Entites.DetailCommande.CommanderDetailPartie2(helper.MySqlCommande, detailCommande.idLigneCommande, dtpRappel.Date, txtCommentaireRappel.Text.Trim(), chkAvisera.Checked, chkBackOrder.Checked, cmbDateRappel.SelectedIndex, dateReception, note);
                    // The third part needs the modification flag and ref values from
                    // CommanderDetail as well as the supplier id reloaded above.
                    Entites.DetailCommande.CommanderDetailPartie3(helper.MySqlCommande, detailCommande, produitEnCours, categorieSelectionner, fournisseurSelectionner.IdFournisseur, commandeEnCours.NoCommande, txtCommentaire.Text.Trim(), modifierLeDetail, chkCommandeConfirme.Checked, PieRestantConv, DateConv, typeDetail, commandeEnCours);

                    // This is the only commit; nothing written since BeginTransaction is kept
                    // unless execution reaches here.
                    transaction.Commit();
                }



                // The refresh runs after the transaction block, on a new command from the same
                // still-open connection, so it reads the committed data.
                RafraichirApresEnregistrementDetail(helper.MySqlCommande.Connection.CreateCommand(), isConversionDevise);



                // Focus returns to the product box for the next entry before the connection is
                // closed.
                txtProduit.Focus();
                helper.MySqlCommande.Connection.Close();
            }
            // Reached only after the commit and the refresh.
            return true;
        }


    }
}
