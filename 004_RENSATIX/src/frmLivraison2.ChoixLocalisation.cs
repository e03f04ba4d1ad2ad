/*
 * Limits or sets the quantity in txtQuantite each time a location is picked in cmbLocalisation,
 * based on what that location and the current line allow. The handler branches on appelePar. For a
 * delivery it combines reservation priorities, location stock and the line's header figures. For a
 * transfer from a sale it uses the source stock of the transaction line, and for a direct transfer
 * it uses stockEnCours. The selected dgvDetail row is mapped by index into lstDetails or
 * lstTransferts, so those lists must follow grid row order.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Properties;
using WELMEVEX;
using System.Drawing;
using RENSATIX.CustomCtrl;

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    {
        private void cmbLocalisation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The background is restored before the early return, so clearing the selection also
            // clears the colour.
            cmbLocalisation.BackColor = SystemColors.Window;
            if (cmbLocalisation.SelectedIndex == -1) return;
            if (appelePar == AppelePar.livraison)
            {
                // The line detail is reloaded from the database through the grid row's
                // IdLigneTransaction rather than taken from the view model.
                Entites.Transaction.Detail dtlTransac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(lstDetails[dgvDetail.SelectedRows[0].Index].IdLigneTransaction, null, null , 0);
                Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value, null, null, true, 0);
                // If the category is not found in the cached list, or is marked serviceCommandee,
                // no clamping happens and the typed quantity stays as is.
                Entites.Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                if (cat != null && cat.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.serviceCommandee)
                {
                    Entites.Localisation localis = (Entites.Localisation)cmbLocalisation.SelectedItem;
                    Entites.GetDatabase.StructPriorite sp = new Entites.GetDatabase.StructPriorite();
                    decimal qteDispo = 0;
                    // When reserves count, the available quantity is on hand plus on order plus in
                    // transit, for example 5 + 3 + 2 = 10. Otherwise it is sold minus shipped,
                    // with null counted as 0.
                    if (prod.IgnorerReserve == false)
                    {
                        sp = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetPrioriteParIdLigneTransac(dtlTransac.IdLigneTransaction, localis.IdSuccursale);
                        qteDispo = sp.enmain + sp.encommande + sp.entransfert;
                    }
                    else qteDispo = (dtlTransac.QteVendue == null ? 0 : dtlTransac.QteVendue.Value) - (dtlTransac.QteExpedie == null ? 0 : dtlTransac.QteExpedie.Value);
                    Entites.LocalisationStock locStock = Entites.LocalisationStock.GetLocalisationStockParLocalisationetStock((int)cmbLocalisation.SelectedValue, dtlTransac.IdStock.Value);
                    // A missing location/stock link is created with quantity 0 and saved under the
                    // location's branch. The caps below then clamp to 0 for that location.
                    if (locStock == null)
                    {
                        locStock = new Entites.LocalisationStock(dtlTransac.IdStock.Value, (int)cmbLocalisation.SelectedValue, 0);
                        Entites.LocalisationStock.Enregistrer(locStock, Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation((int)cmbLocalisation.SelectedValue, null, null, 0).IdSuccursale);
                    }
                    // First ceiling. With qteDispo 10, a typed 12 becomes 10.
                    if (Methodes.champDecimal(txtQuantite.Text) > qteDispo) txtQuantite.Text = Methodes.DecimalToString(qteDispo);
                    VirtualMode.VmLivraison vm;
                    // For a non-order location, further caps apply. Continuing the example,
                    // location stock 8 lowers the value to 8, then on-hand 5 lowers it to 5 when
                    // reserves count.
                    if (localis.TypeDeLocalisation != Entites.Localisation.Type.enCommande)
                    {
                        if (Methodes.champDecimal(txtQuantite.Text) > locStock.quantite) txtQuantite.Text = Methodes.DecimalToString(locStock.quantite);
                        if (!prod.IgnorerReserve && Methodes.champDecimal(txtQuantite.Text) > sp.enmain) txtQuantite.Text = Methodes.DecimalToString(sp.enmain);
                    }
                    else if (localis.TypeDeLocalisation == Entites.Localisation.Type.enCommande && !prod.IgnorerReserve && Methodes.champDecimal(txtQuantite.Text) > sp.encommande)
                        txtQuantite.Text = Methodes.DecimalToString(sp.encommande);
                    else if (localis.TypeDeLocalisation == Entites.Localisation.Type.enCommande && prod.IgnorerReserve)
                    {
                        // When an order location ignores reserves, the ceiling is the branch's
                        // on-order quantity for this stock, but never above qteDispo. On-order 7
                        // with qteDispo 4 gives 4.
                        Entites.GetDatabase.StructInventaire invCurStckMemeSucc = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(dtlTransac.IdStock.Value, localis.IdSuccursale, true);
                        if (Methodes.champDecimal(txtQuantite.Text) > invCurStckMemeSucc.encommande)
                        {
                            if (invCurStckMemeSucc.encommande > qteDispo) txtQuantite.Text = Methodes.DecimalToString(qteDispo);
                            else txtQuantite.Text = Methodes.DecimalToString(invCurStckMemeSucc.encommande);
                        }
                    }
                    vm = lstDetails.Find(v => v.IdLigneTransaction == dtlTransac.IdLigneTransaction && v.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.entete);
                    // For a header line flagged OutilConception, the quantity is capped at the
                    // quantity to deliver plus what was shipped. This value is formatted with N2
                    // instead of DecimalToString.
                    if (vm != null && vm.OutilConception)
                    {
                        if (vm.QteALiv != null && Methodes.champDecimal(txtQuantite.Text) > vm.QteALiv.Value + (vm.QteExp ?? 0)) txtQuantite.Text = (vm.QteALiv.Value + (vm.QteExp ?? 0)).ToString("N2");
                    }
                }
            }
            else
            if (appelePar == AppelePar.transfertBv)
            {
                VirtualMode.VmTransfert vm = lstTransferts[dgvDetail.SelectedRows[0].Index];
                Entites.Transaction.Detail dtlTransac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(vm.IdLigneTransaction, null, null, 0);
                int idStock = dtlTransac.IdStock.Value;
                //pour recuperer le stock de depart où le stock de transaction beneficie d'une une remise
                Entites.Transfert.Stock lsttransfStock = Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetStock(dtlTransac.IdLigneTransaction);
                // When a transfer stock record exists for the line, its IdVieuxStock replaces the
                // line's stock id for the location lookup.
                if (lsttransfStock != null) idStock = lsttransfStock.IdVieuxStock;
                Entites.LocalisationStock locStock = Entites.LocalisationStock.GetLocalisationStockParLocalisationetStock((int)cmbLocalisation.SelectedValue, idStock);
                // With no stock at this location, the field is emptied and nothing else is
                // checked.
                if (locStock == null) { txtQuantite.ResetText(); return; }
                if (vm.TypeDeLigne == VirtualMode.VmTransfert.TypeLigne.entete)
                {
                    // A header line ignores what was typed and sets the smaller of the location
                    // stock and the quantity to transfer. For example, stock 4 against 6 to
                    // transfer gives 4.
                    if (Convert.ToDecimal(locStock.quantite) >= vm.QteATransferer) txtQuantite.Text = Methodes.DecimalToString(vm.QteATransferer);
                    else txtQuantite.Text = Methodes.DecimalToString(locStock.quantite);
                }
                else if (vm.TypeDeLigne == VirtualMode.VmTransfert.TypeLigne.detail)
                {
                    Entites.Transfert.Detail dtlTransf = Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId(vm.IdDtlTransfert);
                    // When the location is the detail's departure location, the quantity this
                    // detail already transferred is added to the ceiling. For example, stock 3
                    // plus 2 already transferred gives 5. Any other location is capped at its
                    // stock alone.
                    if (locStock.idLocalisation == dtlTransf.IdLocalisationDepart && Methodes.champDecimal(txtQuantite.Text) > locStock.quantite + Convert.ToDecimal(dtlTransf.QteTransfere))
                        txtQuantite.Text = Methodes.DecimalToString(locStock.quantite + Convert.ToDecimal(dtlTransf.QteTransfere));
                    else if (locStock.idLocalisation != dtlTransf.IdLocalisationDepart && Methodes.champDecimal(txtQuantite.Text) > locStock.quantite)
                        txtQuantite.Text = Methodes.DecimalToString(locStock.quantite);
                }
            }
            else
            if (appelePar == AppelePar.transfertDirect)
            {
                // Without a current stock, the direct-transfer branch leaves the field untouched.
                if (stockEnCours == null) return;
                Entites.LocalisationStock locStock = Entites.LocalisationStock.GetLocalisationStockParLocalisationetStock((int)cmbLocalisation.SelectedValue, stockEnCours.id);
                if (locStock == null) txtQuantite.ResetText();
                else
                {
                    if (Methodes.champDecimal(txtQuantite.Text) > locStock.quantite) txtQuantite.Text = Methodes.DecimalToString(locStock.quantite);
                    // Pour le transfert soit par ligne ou bon, on passe la qty de la deuxieme colonne, au maximum a tranferer
                    if (dgvDetail.SelectedRows.Count == 1)
                    {
                        VirtualMode.VmTransfert vm = lstTransferts[dgvDetail.SelectedRows[0].Index];
                        // Only a header row tied to a transaction line (a positive id) overrides
                        // the capped value with the smaller of the stock and the quantity to
                        // transfer.
                        if (vm.IdLigneTransaction > 0 && vm.TypeDeLigne == VirtualMode.VmTransfert.TypeLigne.entete)
                        {
                            if (Convert.ToDecimal(locStock.quantite) >= vm.QteATransferer)
                                txtQuantite.Text = Methodes.DecimalToString(vm.QteATransferer);
                            else txtQuantite.Text = Methodes.DecimalToString(locStock.quantite);
                        }
                    }
                }
            }
        }
    }
}
