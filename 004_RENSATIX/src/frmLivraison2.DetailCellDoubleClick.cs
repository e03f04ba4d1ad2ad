/*
 * Turns a double-click on a row of the detail grid into an edit of that line, in one of three ways
 * set by appelePar: a delivery, a transfer between branches, or a direct transfer. Each way first
 * needs a saved header (idLivraison not 0). It reads the clicked row from lstDetails or
 * lstTransferts by its row index and reloads the matching transaction, product and category from
 * the database. It then refuses with a message when the line may no longer change, for example
 * when it is billed, returned, shipped in full or tied to generated stock. Otherwise it fills
 * lblLigne, lblDescription, txtProduit, txtQuantite and the location and branch combos, enables
 * grpDetail, and disables the grid and header fields so that only this line is edited. The shared
 * state it reads or sets includes idLivraison, idTransac, action, stockEnCours and produitEnCours.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using ControlesRensatix;
using static RENSATIX.Entites.Transaction;
using RENSATIX.VirtualMode;
using static RENSATIX.Entites.TaxeFacture;
using static RENSATIX.Entites.GetDatabase;
using static RENSATIX.Entites.Singleton;
using static RENSATIX.Entites.Transfert;
using Interfaces;
using Produit = RENSATIX.Entites.Produit;
using Localisation = RENSATIX.Entites.Localisation;
using InstallationDetaille = RENSATIX.Entites.Transaction.InstallationDetaille;
using LocalisationStock = RENSATIX.Entites.LocalisationStock;
using TypeEntite = RENSATIX.Entites.TypeEntite;
using Succursale = RENSATIX.Entites.Succursale;
using Transfert = RENSATIX.Entites.Transfert;

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    {
        #region ---------------------- Éveneter évenements ----------------------

        private void dgvDetail_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the column header row in a DataGridView, so a double-click on
            // the headers does nothing.
            if (e.RowIndex > -1)
            {
                // Puts lblQte back to its plain look before any row is loaded. The branches below
                // call ActivateLblQteClick only when the stock has containers (or, for transfers,
                // pmp conversion), so a row without them never keeps the look left by an earlier
                // row.
                lblQte.ForeColor = SystemColors.ControlText;
                lblQte.Cursor = Cursors.Default;
                lblQte.Font = fdefault;

                #region Livraison

                // Delivery mode. The steps below check permissions, find the transaction line
                // behind the row, and then choose one of three editing paths: a failsafe direct
                // edit, a header row with a location choice, or a detail row with its current
                // location.
                if (appelePar == AppelePar.livraison)
                {

                    #region Validations

                    // Nothing happens while the first entry of the delivery list is selected.
                    if (cmbListeLivraison.SelectedIndex == 0) return;

                    #endregion Validations
                    int idSuccursale = 0;
                    decimal qteEnCiel = 0;

                    Produit prod = null;
                    Livraisons livraison;
                    Transaction.Detail dtlTransac = null;
                    Categories cat = null;
                    Localisation loc = null;

                    // An idLivraison of 0 means the delivery has no record yet. Every lookup below
                    // is keyed on it, so the user must save first.
                    if(idLivraison == 0)
                    {
                        MessageBox.Show(Langue.IsAnglais() ? "You must save in order to generate a delivery number" : "Vous devez enregistrer afin de générer un numéro de livraison", "Attention");
                        return;
                    }
                    // The first right is needed for any delivery edit. Once the delivery has been
                    // printed, a second right is also needed; failing either one leaves the form
                    // unchanged.
                    if (!frmAutorisation.Autoriser("FactureBonDeLivraison")) return;

                    livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
                    if (livraison.Imprime)
                    {
                        if (!frmAutorisation.Autoriser("modLivraisonImprimee")) return;
                    }

                    // The row index is used directly on lstDetails, so the grid rows must stay in
                    // the same order as that list. For a ventilated detail row, IdLigneTransaction
                    // is passed to GetBonDeTravail as a work slip id. The transaction line is then
                    // reached through the slip's installation detail or control detail, and
                    // dtlTransac stays null when the slip has neither. For every other row,
                    // IdLigneTransaction is the transaction line itself.
                    var i = lstDetails[e.RowIndex];
                    if (i.TypeDeLigne == VmLivraison.TypeLigne.detail && i.LivraisonVentile !=  VmLivraison.Detaille.aucuneVentilation)
                    {
                        //On cherche la transaction associé
                        BonDeTravail bv = Singleton.GetInstance.GetDatabase.GetLivraison.GetBonDeTravail(i.IdLigneTransaction);

                        if (bv.IdDetailInstallation > 0)
                        {
                            InstallationDetaille dtlInstallationDetailee = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(bv.IdDetailInstallation);
                            dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(dtlInstallationDetailee.IdLigneTransaction);
                        }
                        else if (bv.IdDetailControle > 0)
                        {
                            Transaction.ControleIns.Detail dtlControle = Singleton.GetInstance.GetDatabase.GetControleInstallation.GetDetail(bv.IdDetailControle);
                            dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(dtlControle.IdLigneTransaction);
                        }
                    }
                    else
                    {
                        dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(i.IdLigneTransaction);
                    }


                    // A header row whose transaction line is a detailed installation is handled by
                    // the import dialog. The dialog receives the transaction, the line and the
                    // work slips already in this delivery for that line. It does not use the
                    // location editor.
                    if(i.TypeDeLigne == VmLivraison.TypeLigne.entete && Singleton.GetInstance.GetDatabase.GetFacturation.EstInstallationDetaille(i.IdLigneTransaction))
                    {
                        frmImporterInstallationDetaille frm = new frmImporterInstallationDetaille(idTransac,
                                                                   dtlTransac.IdLigneTransaction,
                                                                   Singleton.GetInstance.GetDatabase.GetLivraison.GetLstDetailParIdLigneTransacEtIdLivraison(dtlTransac.IdLigneTransaction,
                                                                                                                                             idLivraison),
                                                                   frmImporterInstallationDetaille.AppelePar.livraison);
                        frm.ShowDialog();
                        // Closing the dialog with nothing selected ends the double-click with no
                        // change.
                        if (frm.LstSelectionner == null || frm.LstSelectionner.Count == 0) return;
                        foreach (BonDeTravail bv in frm.LstSelectionner)
                        {
                            // Each selected work slip is tied to this delivery before its quantity
                            // to deliver is inserted, so the insert is recorded under idLivraison.
                            bv.IdLivraison = idLivraison;
                            bv.InsertQteALivrer();

                            // The quantity still to transfer is the slip quantity minus what was
                            // already delivered, taken from the installation detail when there is
                            // one and from the control detail otherwise. Example: a slip of 10
                            // with 4 already delivered gives 6.
                            decimal qteTransferer = 0;
                            if (bv.IdDetailInstallation > 0)
                                qteTransferer = bv.Quantite - Singleton.GetInstance.GetDatabase.GetLivraison.GetQteLivreParInsDetaille(bv.IdDetailInstallation);
                            else
                                qteTransferer = bv.Quantite - Singleton.GetInstance.GetDatabase.GetLivraison.GetQteLivreParControleIns(bv.IdDetailControle);

                            lstDetails.Add(new VmLivraison(bv.IdBonDeTravail, -1, dtlTransac.Ligne.ToString(), bv.Produit, bv.Description,
                                                           string.Empty, bv.Quantite, bv.QteALivrer, qteTransferer, string.Empty, string.Empty, string.Empty,
                                                           new DateTime(1, 1, 1), 0, VmLivraison.TypeLigne.detail, string.Empty, 0, bv.UM,
                                                           bv.IdDetailInstallation > 0 ? VmLivraison.Detaille.installationDetaille : VmLivraison.Detaille.controleInstallation));
                        }
                        // The list is reloaded from the database for this delivery, so the grid
                        // shows the quantities just inserted. RemplirTbl(false) then redraws the
                        // grid from lstDetails.
                        lstDetails = VmLivraison.GetLstLivraison(idLivraison);
                        RemplirTbl(false);
                    }
                    else
                    {
                        //Lorsqu'on a pas de localisation de stock j'utilise une localisation par conséquent il y a pas d'ajustement d'effectuer.
                        if (i.LivraisonVentile == VmLivraison.Detaille.aucuneVentilation)
                        {

                            #region Obtenir la localisation de stock courante
                            // The chain is row IdLocStock to LocalisationStock to Localisation to
                            // branch. If either lookup returns null, loc stays null and
                            // idSuccursale stays 0, and that 0 is passed on to GetNonExp and the
                            // branch location fallback.
                            LocalisationStock bvStock = Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLocalisationStockParId(i.IdLocStock);
                            if (bvStock != null)
                                loc = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(bvStock.idLocalisation);

                            if (loc != null)//J'ai besoin de l'identifiant de succursale
                                idSuccursale = loc.IdSuccursale;
                            #endregion Obtenir la localisation de stock courante

                            #region GetLivraisonLocalisation
                            // The non-shipped delivery location record for this delivery, line and
                            // branch is kept for the "shipped in full" check. It may be null, and
                            // the check allows for that.
                            LivraisonsLocalisation.Traite livraisonLocalisationTraite = LivraisonsLocalisation.Traite.GetNonExp(idLivraison,
                                                                                                                                dtlTransac.IdLigneTransaction,
                                                                                                                                idSuccursale);//obtenir totalité ballot dans l'endroit
                            #endregion GetLivraisonLocalisation

                            #region GetModeReservation
                            // IdProduit.Value assumes the transaction line has a product. The
                            // category comes from the cached category list and is null when no
                            // entry matches prod.categorie.
                            prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value);
                            cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                            // When the line's stock has a positive ContenantTotal, the quantity
                            // label is made clickable for this row.
                            if (dtlTransac.IdStock.HasValue)
                            {
                                var stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtlTransac.IdStock.Value);
                                if (stock != null && stock.ContenantTotal > 0)
                                {
                                    ActivateLblQteClick();
                                }
                            }
                            #endregion GetModeReservation

                            #region GetQuantite Réserve
                            // qteEnCiel is the quantity that can still be proposed. When the
                            // product uses the reserve, it is the sum of on hand, on order and in
                            // transfer from the line's priority. Otherwise it is sold minus
                            // shipped, with null counted as 0. Example: 12 sold and 5 shipped
                            // gives 7.
                            if (!prod.IgnorerReserve)
                            {
                                StructPriorite priorite = Singleton.GetInstance.GetDatabase.GetFacturation.GetPrioriteParIdLigneTransac(dtlTransac.IdLigneTransaction);
                                qteEnCiel = priorite.enmain + priorite.encommande + priorite.entransfert;
                            }
                            else
                            {
                                qteEnCiel = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0);
                            }

                            #endregion GetQuantite

                            #region Quantite Facture

                            // A line that already has an invoice id cannot have its delivery
                            // changed.
                            if (dtlTransac.IdFacture.HasValue && dtlTransac.IdFacture.Value > 0)
                            {
                                string message = Langue.IsAnglais() ? "You can not modify this delivery since the line has been billed" : "Vous ne pouvez pas modifier cette livraison puisque la ligne a été facturée";
                                MessageBox.Show(message, "Attention");
                                return;
                            }

                            #endregion Quantite Ballot

                            #region SortieInv

                            // The delivery status is looked up in the cached installation
                            // statuses. The edit is refused only when four things hold: the status
                            // number is 4 or 9, the category's inventory incidence is not
                            // installation, and the form is in modification. The message treats
                            // those statuses as already out of inventory.
                            TypeEntite enteteStatut = Singleton.GetInstance.LstStatutInstallation.Find(st => st.Id == livraison.Statut);
                            if (enteteStatut != null && (enteteStatut.Numero == 4 || enteteStatut.Numero == 9)
                                                     && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.installation
                                                     && action == Action.modification)
                            {
                                string message = Langue.IsAnglais() ? "You can not modify this delivery since it is already out of inventory" : "Vous ne pouvez pas modifier cette livraison puisqu'elle est déjà sorti de l'inventaire";
                                MessageBox.Show(message, "Attention");
                                return;
                            }

                            #endregion SortieInv


                            #region Expédier en entier

                            //On valide si la ligne est expédiée en entier
                            int idExpedieEntier = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id;
                            // The delivery status is compared with the id of the status numbered
                            // 7, the one held in idExpedieEntier. With that status, the edit is
                            // refused when the actual shipped quantity reaches the quantity
                            // delivered for this line in this delivery. Example: 10 shipped
                            // against 10 delivered is refused, and 8 against 10 continues.
                            if (livraison.Statut == idExpedieEntier)
                            {
                                if (livraisonLocalisationTraite != null
                                    && Convert.ToDecimal(livraisonLocalisationTraite.QteReelleExpedie) >=
                                       LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransacEtIdLivraison(i.IdLigneTransaction,
                                                                                                           idLivraison))
                                {
                                    string message = Langue.IsAnglais() ? "You can not change this delivery since it is shipped in full" : "Vous ne pouvez pas modifier cette livraison puisqu'elle est expédiée en entier";
                                    MessageBox.Show(message, "Attention");
                                    return;
                                }
                            }
                            #endregion Expédier en entier

                        }

                        #region Génèrer Inv + Modification de ligne détail failsafe

                        // Failsafe path: the row is ventilated, the category is unknown, or the
                        // category has no reservation mode and is not a ordered service. The
                        // fields are filled straight from the row and no location list is built.
                        if (i.LivraisonVentile != VmLivraison.Detaille.aucuneVentilation
                            || cat == null
                            || (cat.ModeDeReservation == Categories.ModeReservation.nonApplicable
                                && cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee))
                        {
                            // The billing check is repeated here because ventilated rows skipped
                            // the earlier one, and this path is the only one they reach.
                            if (dtlTransac.IdFacture.HasValue && dtlTransac.IdFacture.Value > 0)
                            {
                                string message = Langue.IsAnglais() ? "You can not modify this delivery since the line has been billed" : "Vous ne pouvez pas modifier cette livraison puisque la ligne a été facturée";
                                MessageBox.Show(message, "Attention");
                                return;
                            }
                            #region Mode de reservation
                            lblLigne.Text = i.Ligne.ToString();
                            #endregion

                            lblDescription.Text = i.Description;
                            txtProduit.Text = i.Produit;

                            #region Gestion Quantite UI

                            // A ventilated row shows its own shipped quantity. For a row without
                            // ventilation, the detail row of the same transaction line is looked
                            // up in lstDetails, so a double-click on a header row shows its detail
                            // row's quantity. Null quantities show as 0.
                            if (i.LivraisonVentile != VmLivraison.Detaille.aucuneVentilation)
                                txtQuantite.Text = Methodes.DecimalToString(i.QteExp ?? 0);
                            else if (dtlTransac != null)//pour seulement une livraison sans ventilation
                            {
                                var dtl = lstDetails.Find(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction && d.TypeDeLigne == VmLivraison.TypeLigne.detail);
                                txtQuantite.Text = Methodes.DecimalToString(dtl.QteExp ?? 0);
                            }
                            #endregion Gestion Quantite UI
                        }
                        #endregion Génèrer Inv + Modification de ligne détail failsafe

                        #region Si Ligne Ventile
                        else if (i.TypeDeLigne == VmLivraison.TypeLigne.entete)
                        {
                            #region Validation

                            // A header row can only start a new location split while the shipped
                            // quantity is below the sold quantity, with null counted as 0.
                            // Example: 5 sold and 5 shipped is refused, and 5 sold with 3 shipped
                            // continues.
                            if ((dtlTransac.QteExpedie ?? 0) >= (dtlTransac.QteVendue ?? 0))
                            {
                                string message = Langue.IsAnglais() ? "This retail line is fully delivered" : "Cette ligne de détail est entièrement livrée";
                                MessageBox.Show(message, "Attention");
                                return;
                            }

                            #endregion Validation

                            // The candidate locations depend on whether the product ignores the
                            // reserve. In both cases return locations are left out, as the comment
                            // above says.
                            List<Localisation> lstLocalisations;
                            //Cacher les endroits de retour
                            if (!prod.IgnorerReserve)
                                lstLocalisations = GetLstLocalisation(dtlTransac);
                            else
                                lstLocalisations = GetLstLocalisationIgnorerReserve(dtlTransac);
                            

                            // An empty list means nothing can be drawn from stock. If the category
                            // uses a reservation mode, the product must be ordered. If it has
                            // none, every location of the branch found earlier is offered instead,
                            // and the LocRetourBloque parameter is passed along.
                            if (lstLocalisations.Count == 0 && cat.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                            {
                                string message = Langue.IsAnglais() ? "This product must be ordered" : "Ce produit doit être commandé";
                                MessageBox.Show(message, "Attention");
                                return;
                            }
                            else if (lstLocalisations.Count == 0 && cat.ModeDeReservation == Categories.ModeReservation.nonApplicable)
                                lstLocalisations = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLstLocalisationsParSuccursale(idSuccursale, Singleton.GetInstance.Parametre.LocRetourBloque);

                            //Présenter les localisations avec le nom de succursales
                            if (lstLocalisations.GroupBy(l => l.IdSuccursale).Count() > 1)
                            {
                                // When the locations belong to more than one branch, each one is
                                // given its branch name from the cached branch list, matched on
                                // numero, and the combo shows the combined name. With a single
                                // branch, the English name alone is shown. The names are written
                                // onto the Localisation objects themselves.
                                foreach (Localisation tmp in lstLocalisations)
                                {
                                    Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == tmp.IdSuccursale);
                                    tmp.NomSuccursale = succ.nom;
                                }
                                cmbLocalisation.DisplayMember = "NomAvecSuccursale";
                            }
                            else
                                cmbLocalisation.DisplayMember = "Anglais";

                            // ValueMember is set before DataSource so the binding uses Id at once.
                            // Setting SelectedIndex to -1 then clears the first item that the
                            // binding selects, so the user must choose a location.
                            cmbLocalisation.ValueMember = "Id";
                            cmbLocalisation.DataSource = lstLocalisations;
                            cmbLocalisation.SelectedIndex = -1;

                            lblLigne.Text = i.Ligne.ToString();
                            lblDescription.Text = i.Description;
                            txtProduit.Text = i.Produit;

                            // With exactly one location, it is chosen for the user and the
                            // proposed quantity is the smaller of qteEnCiel and the stock at that
                            // location. Example: 7 still to deliver and 4 at the location gives 4,
                            // and 3 against 4 gives 3. This needs the line to have a stock id.
                            if (lstLocalisations.Count == 1)
                            {
                                LocalisationStock locStock = Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(lstLocalisations[0].Id, dtlTransac.IdStock.Value);

                                decimal quantite = 0;

                                if (qteEnCiel > Convert.ToDecimal(locStock.quantite))
                                    quantite = Convert.ToDecimal(locStock.quantite);
                                else
                                    quantite = qteEnCiel;

                                cmbLocalisation.SelectedValue = lstLocalisations[0].Id;
                                txtQuantite.Text = Methodes.DecimalToString(quantite);
                            }
                        }
                        #endregion Si Ligne Ventile

                        #region Losque pas de ventilation j'ai po de stock par conséquent pas de localisation de stock

                        else if (i.TypeDeLigne == VmLivraison.TypeLigne.detail)
                        {
                            // A detail row without ventilation gets the same filtered location
                            // list. The location it already uses is added back when the filter
                            // removed it, for example when it belongs to another store. That way
                            // the current value can still be shown and kept.
                            List<Localisation> lstLocalisations;
                            //Cacher les endroits de retour
                            if (!prod.IgnorerReserve)
                                lstLocalisations = GetLstLocalisation(dtlTransac);
                            else
                                lstLocalisations = GetLstLocalisationIgnorerReserve(dtlTransac);

                            //Ajouter l'endroit si on modifie une ligne utilisé dans un autre magasin (il est caché précedemment).
                            if (loc != null && lstLocalisations.Count(l => l.Id == loc.Id) <= 0)
                                lstLocalisations.Add(loc);

                            // The display member follows the same rule as for header rows: the
                            // branch name is added only when more than one branch appears in the
                            // list.
                            if (lstLocalisations.GroupBy(l => l.IdSuccursale).Count() > 1)
                            {
                                foreach (Localisation tmp in lstLocalisations)
                                {
                                    Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == tmp.IdSuccursale);
                                    tmp.NomSuccursale = succ.nom;
                                }
                                cmbLocalisation.DisplayMember = "NomAvecSuccursale";
                            }
                            else
                                cmbLocalisation.DisplayMember = "Anglais";

                            cmbLocalisation.ValueMember = "Id";
                            cmbLocalisation.DataSource = lstLocalisations;

                            // Unlike header rows, a detail row comes back with its current
                            // location selected. Nothing is selected only when no location was
                            // found for it.
                            if (loc != null)
                                cmbLocalisation.SelectedValue = loc.Id;
                            else
                                cmbLocalisation.SelectedIndex = -1;

                            // Shipped quantities can be stored as negative values, so the absolute
                            // value is shown; for example, -3 shows as 3. When nothing was
                            // shipped, the quantity to deliver is shown, and that value must not
                            // be null.
                            if ((i.QteExp ?? 0) != 0)
                                txtQuantite.Text = Methodes.DecimalToString(Math.Abs(i.QteExp.Value));
                            else
                                txtQuantite.Text = Methodes.DecimalToString(i.QteALiv.Value);

                            // The line number and description come from the transaction line
                            // rather than from the grid row.
                            lblLigne.Text = dtlTransac.Ligne.ToString();
                            lblDescription.Text = dtlTransac.Description;

                            // For a category that generates stock, the product field shows the
                            // stock number of the line's stock. Otherwise it shows the product
                            // number.
                            if (cat != null && cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                                txtProduit.Text = Singleton.GetInstance.GetDatabase.GetStock.GetNumStockParId(dtlTransac.IdStock.Value).ToString();
                            else
                                txtProduit.Text = prod.numero;
                        }
                        #endregion Losque pas de ventilation j'ai po de stock par conséquent pas de localisation de stock


                        // Focus goes to the location combo. For a header row, the list is also
                        // opened, since no location is selected yet.
                        grpDetail.Enabled = true;
                        cmbLocalisation.Focus();
                        if (i.TypeDeLigne == VmLivraison.TypeLigne.entete)
                            cmbLocalisation.DroppedDown = true;

                        #region Blocage contrôles

                        // The grid, the import item, the delivery list and the header fields are
                        // locked, so the row being edited cannot change until the detail editor is
                        // left.
                        dgvDetail.Enabled = false;
                        qitmImporter.Enabled = false;
                        cmbListeLivraison.Enabled = false;
                        BloquerChampEntete();

                        #endregion Blocage contrôles
                    }
                }
                #endregion

                #region Transfert Entre Centre de Bal

                else if (appelePar == AppelePar.transfertBv)
                {

                    #region Validations
                    // Transfer mode between branches needs a saved transfer slip before any row
                    // can be edited.
                    if (idLivraison == 0)
                    {
                        MessageBox.Show(Langue.IsAnglais() ? "You must save the transfer slip" : "Veuillez enregistrer le bon de transfert", "Attention");
                        return;
                    }
                    #endregion

                    // The row comes from lstTransferts at the same index as in the grid. Its
                    // transaction line, product and category are loaded along with the total
                    // already returned for that line, and the three refusal checks below use them.
                    VmTransfert transfert = lstTransferts[e.RowIndex];
                    Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(transfert.IdLigneTransaction);
                    Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value);
                    Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    decimal qteRepris = Singleton.GetInstance.GetDatabase.GetRetour.GetTotalRetourne(dtlTransac.IdLigneTransaction);

                    #region Quantite Facture
                    // A billed transfer line cannot change.
                    if (dtlTransac.IdFacture.HasValue && dtlTransac.IdFacture.Value > 0)
                    {
                        string message = Langue.IsAnglais() ? "You can not modify this transfer since the line has been billed" : "Vous ne pouvez pas modifier ce transfert puisque la ligne a été facturée";
                        MessageBox.Show(message, "Attention");
                        return;
                    }

                    #endregion Quantite Facture

                    #region Quantite Repris
                    // Any returned quantity, even a partial one, blocks the edit.
                    if (qteRepris > 0)
                    {
                        string message = Langue.IsAnglais() ? "You can not modify this transfer since it has one or more merchandise returns" : "Vous ne pouvez pas modifier ce transfert puisqu'il comporte un ou plusieurs retours de marchandise";
                        MessageBox.Show(message, "Attention");
                        return;
                    }

                    #endregion Quantite Repris

                    #region Forfaitaire
                    // A line that is part of a flat-rate bill cannot change.
                    if (DetailForfaitaire.ExistParIdLigneTransac(dtlTransac.IdLigneTransaction))
                    {
                        string message = Langue.IsAnglais() ? "You can not modify this transfer as it is part of one or more flat rate bills" : "Vous ne pouvez pas modifier ce transfert puisqu'il fait partie d'une ou plusieurs factures forfaitaires";
                        MessageBox.Show(message, "Attention");
                        return;
                    }
                    #endregion Forfaitaire

                    // For a detail row whose category puts returns back into inventory as
                    // generated stock, an existing stock transfer record for the line locks the
                    // quantity.
                    if (transfert.TypeDeLigne == VmTransfert.TypeLigne.detail && cat != null && cat.RetourEnInv == Categories.Retour.genereStock)
                    {
                        Transfert.Stock tr = Singleton.GetInstance.GetDatabase.GetTransfert.GetStock(dtlTransac.IdLigneTransaction);
                        if (tr != null)
                        {
                            string message = Langue.IsAnglais() ? "You can not change this quantity due to the product category : " + cat.DescriptionAn : "Vous ne pouvez pas modifier cette quantité dû à la catégorie du produit : " + cat.DescriptionFr;
                            MessageBox.Show(message, "Attention");
                            return;
                        }
                    }

                    #region Si Ligne Ventile Occurence Unique
                    if (transfert.TypeDeLigne == VmTransfert.TypeLigne.entete)
                    {
                        #region Validation
                        // A header row with nothing left to transfer (0 or less) is refused.
                        if (transfert.QteATransferer <= 0)
                        {
                            string message = Langue.IsAnglais() ? "This retail line is fully transfered" : "Cette ligne de détail est entièrement transférée";
                            MessageBox.Show(message, "Attention");
                            return;
                        }

                        #endregion Validation

                        // The product field shows the number of the old stock recorded by the
                        // stock transfer when one exists. Otherwise it shows the row's product
                        // text.
                        Transfert.Stock stockentid = Singleton.GetInstance.GetDatabase.GetTransfert.GetStock(dtlTransac.IdLigneTransaction);
                        if (stockentid != null)
                            txtProduit.Text = Singleton.GetInstance.GetDatabase.GetStock.GetNumStockParId(stockentid.IdVieuxStock).ToString();
                        else
                            txtProduit.Text = transfert.Produit;

                        lblDescription.Text = transfert.Description;

                        //Obtenir le contenant total s'il y en a un
                        int idVieuxStock = 0;
                        // The stock to inspect is the line's own stock, replaced by the transfer's
                        // old stock when a transfer record exists. It stays 0 when neither is
                        // present, and the lookup for 0 is then expected to return null. The
                        // quantity label is activated for a stock with containers or a product
                        // converted in pmp.
                        if (dtlTransac.IdStock.HasValue)
                            idVieuxStock = dtlTransac.IdStock.Value;
                        if (stockentid != null)//Failsafe
                            idVieuxStock = stockentid.IdVieuxStock;

                        var stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(idVieuxStock);
                        if (stock != null && (stock.ContenantTotal > 0 || prod.ConversionMetreCarre == Produit.TypeConversion.pmp))
                        {
                            ActivateLblQteClick();
                        }
                    }
                    #endregion

                    #region Si Ligne Ventile Stock Multiple
                    else if (transfert.TypeDeLigne == VmTransfert.TypeLigne.detail)
                    {
                        // A detail row edits an existing transfer detail, so its transferred
                        // quantity is loaded and selected for overtyping.
                        Transfert.Detail dtlTransfert = Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId(transfert.IdDtlTransfert);

                        txtQuantite.Text = Methodes.DecimalToString(Convert.ToDecimal(dtlTransfert.QteTransfere));
                        txtQuantite.Focus();
                        txtQuantite.SelectAll();

                        //Cherche entête pour afficher produit et description
                        VmTransfert transfertTemp = lstTransferts.Find(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction
                                                                    && d.TypeDeLigne == VmTransfert.TypeLigne.entete);

                        // The description and product shown come from the header row of the same
                        // transaction line, found in lstTransferts, and not from the detail row.
                        lblDescription.Text = transfertTemp.Description;
                        txtProduit.Text = transfertTemp.Produit;

                        //Obtenir le contenant total s'il y en a un
                        int idVieuxStock = 0;
                        if (dtlTransac.IdStock.HasValue)
                            idVieuxStock = dtlTransac.IdStock.Value;
                        Transfert.Stock stockTemp = Singleton.GetInstance.GetDatabase.GetTransfert.GetStock(dtlTransac.IdLigneTransaction);
                        if (stockTemp != null)
                            idVieuxStock = stockTemp.IdVieuxStock;

                        // The same stock choice as for a header row (line stock, or the transfer's
                        // old stock) decides whether the quantity label is activated.
                        var stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(idVieuxStock);
                        if (stock != null && (stock.ContenantTotal > 0 || prod.ConversionMetreCarre == Produit.TypeConversion.pmp))
                        {
                            ActivateLblQteClick();
                        }
                    }

                    #endregion
                    // The source branch always follows the header's departure branch, and the
                    // destination follows the row's target branch.
                    cmbDe.SelectedValue = cmbSuccDepart.SelectedValue;
                    cmbA.SelectedValue = transfert.IdSCible;
                    lblLigne.Text = transfert.Ligne.ToString();
                    grpDetail.Enabled = true;
                    txtQuantite.Focus();

                    #region Blocage contrôles

                    // The grid, the import item and the header are locked, while the quantity,
                    // location and detail buttons are opened for this edit.
                    dgvDetail.Enabled = false;
                    txtQuantite.Enabled = true;
                    cmbLocalisation.Enabled = true;
                    btnViderDetail.Enabled = true;
                    btnEnregistrerDetail.Enabled = true;
                    qitmImporter.Enabled = false;
                    BloquerChampEntete();

                    #endregion Blocage contrôles

                    //Failsafe pour valider destination à bonne valeur
                    if (transfert.IdSCible == 0)
                    {
                        // When the row has no target branch yet, the header destination is used
                        // and cmbA is locked. If the header has no destination either, cmbA is
                        // left open so the user can pick one.
                        if (cmbSuccDestination.SelectedValue == null)
                        {
                            cmbA.Enabled = true;
                        }
                        else
                        {
                            cmbA.SelectedValue = Convert.ToInt16(cmbSuccDestination.SelectedValue);
                            cmbA.Enabled = false;
                        }
                    }
                }
                #endregion Transfert Entre Centre de Bal

                #region Transfert Direct

                // Direct transfer mode is tested on its own rather than as part of the chain
                // above. Because appelePar holds a single value, it still runs only when neither
                // earlier mode did.
                if (appelePar == AppelePar.transfertDirect)
                {

                    #region Validations

                    // A direct transfer row can only be edited once the header has been saved.
                    if (idLivraison == 0)
                    {
                        MessageBox.Show(Langue.IsAnglais() ? "You must save in order to generate a delivery number" : "Vous devez enregistrer afin de générer un numéro de livraison", "Attention");
                        return;
                    }
                    #endregion Validations

                    // A row linked to a transaction line takes its product from that line. An
                    // unlinked row uses its own product id.
                    VmTransfert transfert = lstTransferts[e.RowIndex];
                    Produit prod = null;
                    if (transfert.IdLigneTransaction > 0)
                    {
                        Transaction.Detail dtlOrigine = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(transfert.IdLigneTransaction);
                        prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlOrigine.IdProduit.Value);
                    }
                    else
                        prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(transfert.IdProduit);

                    Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                    // For a detail row whose category returns generated stock to inventory, an
                    // existing direct stock record for that transfer detail locks the quantity.
                    if (transfert.TypeDeLigne == VmTransfert.TypeLigne.detail && cat != null && cat.RetourEnInv == Categories.Retour.genereStock)
                    {
                        StockDirect stockDirect = Singleton.GetInstance.GetDatabase.GetTransfert.GetStockDirect(transfert.IdDtlTransfert);
                        if (stockDirect != null)
                        {
                            string message = Langue.IsAnglais() ? "You can not change this quantity due to the product category : " + cat.DescriptionAn : "Vous ne pouvez pas modifier cette quantité dû à la catégorie du produit : " + cat.DescriptionFr;
                            MessageBox.Show(message, "Attention");
                            return;
                        }
                    }

                    #region Si une seule occurance
                    if (transfert.TypeDeLigne == VmTransfert.TypeLigne.entete)
                    {

                        // stock is typed as object because it may end up holding either a Stock or
                        // the Produit itself before it is passed to ValiderProduit.
                        object stock = null;

                        // A linked row must still have quantity to transfer. Its stock is the
                        // origin line's stock, replaced by the transfer's old stock when one is
                        // recorded. An unlinked row uses its own stock id.
                        if (transfert.IdLigneTransaction > 0)
                        {
                            #region Validation
                            if (transfert.QteATransferer <= 0)
                            {
                                string message = Langue.IsAnglais() ? "This retail line is fully transfered" : "Cette ligne de détail est entièrement transférée";
                                MessageBox.Show(message, "Attention");
                                return;
                            }

                            #endregion Validation

                            Transaction.Detail dtlOrigine = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(transfert.IdLigneTransaction);
                            int idVieuxStock = dtlOrigine.IdStock.Value;
                            Transfert.Stock stockTemp = Singleton.GetInstance.GetDatabase.GetTransfert.GetStock(dtlOrigine.IdLigneTransaction);
                            if (stockTemp != null)
                                idVieuxStock = stockTemp.IdVieuxStock;

                            stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(idVieuxStock);
                        }
                        else
                        {
                            stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(transfert.IdStock);
                        }


                        // A stock number below 2 is not used as is. If the category generates
                        // stock, the user is asked to choose one and the product search opens,
                        // which ends this handler. Otherwise the product itself replaces the
                        // stock.
                        txtProduit.Text = ((Entites.Stock)stock).numero.ToString();
                        if (((Entites.Stock)stock).numero < 2)
                        {
                            if (cat != null && cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                            {
                                MessageBox.Show(Langue.IsAnglais() ? "Please select a stock" : "Veuillez sélectionner un stock", "Attention");
                                txtProduit.Text = prod.numero;
                                btnRechercherProduit_Click(null, null);
                                return;
                            }
                            else
                            {
                                stock = prod;
                                txtProduit.Text = ((Produit)stock).numero;
                            }
                        }

                        // After validation, the label is activated when stockEnCours has
                        // containers or the product is converted in pmp.
                        ValiderProduit(true, stock);
                        if (stockEnCours != null && (stockEnCours.ContenantTotal > 0 || prod.ConversionMetreCarre == Produit.TypeConversion.pmp))
                        {
                            ActivateLblQteClick();
                        }

                        // A linked row keeps its product, so the product field and search are
                        // locked and the row stays selected. The source branch handler is called
                        // directly once the row's current branch has been set, and the target
                        // branch is set when the row has one.
                        if (transfert.IdLigneTransaction > 0)
                        {
                            txtProduit.Enabled = false;
                            btnRechercherProduit.Enabled = false;
                            dgvDetail.Rows[e.RowIndex].Selected = true;
                            if (transfert.IdSActuel > 0)
                            {
                                cmbDe.SelectedValue = transfert.IdSActuel;
                                cmbDe_SelectedValueChanged(null, null);
                            }
                            if (transfert.IdSCible > 0)
                                cmbA.SelectedValue = transfert.IdSCible;
                        }
                    }

                    #endregion

                    #region Si plusieur occurence
                    else if (transfert.TypeDeLigne == VmTransfert.TypeLigne.detail)
                    {
                        // A detail row sets the form's current product and stock from the row and
                        // loads the transferred quantity of the existing transfer detail.
                        Transfert.Detail dtlTransfert = Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId(transfert.IdDtlTransfert);
                        produitEnCours = prod;
                        stockEnCours = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(transfert.IdStock);

                        txtQuantite.Text = Methodes.DecimalToString(Convert.ToDecimal(dtlTransfert.QteTransfere));
                        txtQuantite.Focus();
                        txtQuantite.SelectAll();

                        // The header row that matches on the same stock and the same current
                        // branch supplies the description and product shown.
                        VmTransfert transfertTemp = lstTransferts.Find(d => d.IdStock == dtlTransfert.Idstock
                                                                     && d.IdSActuel == transfert.IdSActuel
                                                                     && d.TypeDeLigne == VmTransfert.TypeLigne.entete);

                        lblDescription.Text = transfertTemp.Description;
                        txtProduit.Text = transfertTemp.Produit;
                        cmbDe.SelectedValue = transfert.IdSActuel;
                        cmbA.SelectedValue = transfert.IdSCible;

                        txtQuantite.Focus();

                        #region Blocage contrôles

                        // The product stays locked, and the grid and header are locked as well.
                        // The quantity, location and detail buttons are opened for this edit.
                        txtProduit.Enabled = false;
                        btnRechercherProduit.Enabled = false;
                        dgvDetail.Enabled = false;
                        txtQuantite.Enabled = true;
                        cmbLocalisation.Enabled = true;
                        btnViderDetail.Enabled = true;
                        btnEnregistrerDetail.Enabled = true;
                        BloquerChampEntete();

                        #endregion Blocage contrôles

                        // For a detail row, the quantity label is activated from the stock just
                        // loaded, when it has containers or the product is converted in pmp.
                        if (stockEnCours != null && (stockEnCours.ContenantTotal > 0 || prod.ConversionMetreCarre == Produit.TypeConversion.pmp))
                            ActivateLblQteClick();
                    }

                    #endregion
                }
                #endregion Transfert Direct
            }
        }
        #endregion Éveneter évenements

    }
}
