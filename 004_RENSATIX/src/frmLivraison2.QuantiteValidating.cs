/*
 * Validates the quantity typed in txtQuantite by parsing it, raising negative values to zero, and
 * then limiting it according to the mode the form was opened in: delivery, transfer with a work
 * order, or direct transfer. In each mode the selected grid row is read from lstDetails or
 * lstTransferts using the selected row's index. That row's type (header or detail) and whether it
 * already carries a shipped or transferred quantity decide which limits apply. A location picked
 * in cmbLocalisation adds per-location limits, and locations of type enCommande are checked
 * against ordered quantities instead of the quantity stored at the location. Apart from the early
 * returns in direct-transfer mode, the adjusted value is written back into the text box, and some
 * limits also show an English or French warning.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Windows.Forms.Tools;


using System.ComponentModel;
using Newtonsoft.Json.Linq;
using System.Drawing.Drawing2D;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    { 
        /// <summary>
        /// e.Cancel is never set, so focus always leaves the box; the only correction the user sees
        /// is the rewritten text plus any message box. The delivery and work-order branches read
        /// dgvDetail.SelectedRows[0], so those modes expect a selected row whose index matches its
        /// position in the backing list.
        /// </summary>
        private void txtQuantite_Validating(object sender, CancelEventArgs e)
        {
            // varQte is the working value that every later step narrows. Most steps only lower it.
            // Some instead reset it to the row's already shipped or transferred quantity, or raise
            // it to the received quantity.
            decimal varQte = Methodes.champDecimal(this.txtQuantite.Text);
            // A negative entry such as -3 becomes 0 before any limit is applied.
            if (varQte < 0M)
            {
                varQte = 0M;
            }
            if (this.appelePar == frmLivraison2.AppelePar.livraison) // livraison
            {
                // The grid row index is used directly as the list index, so lstDetails must stay
                // in the same order as the grid rows.
                VmLivraison varLivraison = this.lstDetails[this.dgvDetail.SelectedRows[0].Index];
                // Ventilated rows are limited by the work order's ordered and delivered figures
                // instead of by stock and reservations.
                if (varLivraison.LivraisonVentile != RENSATIX.VirtualMode.VmLivraison.Detaille.aucuneVentilation) // ventile
                {
                    // A null ordered quantity counts as 0, which limits any entry to 0.
                    decimal varQteCommande = varLivraison.QteComm ?? 0M;
                    decimal varQteEnAttenteCommande = 0M;
                    // The work order for this transaction line decides which delivered total is
                    // read: the installation detail id is tried first, then the control detail id.
                    // If neither is positive, the delivered total stays 0.
                    RENSATIX.Entites.Transaction.BonDeTravail varBonDeTravail = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetBonDeTravail(varLivraison.IdLigneTransaction);

                    if (varBonDeTravail.IdDetailInstallation > 0)
                    {
                        varQteEnAttenteCommande = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetQteLivreParInsDetaille(varBonDeTravail.IdDetailInstallation);
                    }
                    else if (varBonDeTravail.IdDetailControle > 0)
                    {
                        varQteEnAttenteCommande = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetQteLivreParControleIns(varBonDeTravail.IdDetailControle);
                    }
                    // This step removes this row's shipped quantity from the delivered total, then
                    // takes the balance from the ordered quantity. Example: ordered 10, delivered
                    // 7, row shipped 3 gives pending 4 and balance 6.
                    decimal varQteLivree = varQteEnAttenteCommande;
                    decimal varQteExpediee = varLivraison.QteExp ?? 0M;
                    varQteEnAttenteCommande = varQteLivree - varQteExpediee;
                    decimal varBalance = varQteCommande - varQteEnAttenteCommande;
                    // This is the first limit, the ordered quantity. Continuing the example, an
                    // entry of 8 passes this check (8 ≤ 10) but exceeds the balance of 6 below.
                    if (varQte > varQteCommande)
                    {
                        varQte = varQteCommande;
                    }
                    // Exceeding the balance shows the balance with the row's unit, then replaces
                    // the entry with the balance (6 in the example).
                    if (varQte > varBalance)
                    {
                        string varMsg;
                        if (Langue.IsAnglais())
                            varMsg = string.Format("You exceed the balance to be delivered. Balance : {0} {1}", Methodes.DecimalToString(varBalance), varLivraison.UM);
                        else
                            varMsg = string.Format("Vous dépassez la balance à livrer. Balance : {0} {1}", Methodes.DecimalToString(varBalance), varLivraison.UM);
                        MessageBox.Show(varMsg, "Attention");
                        varQte = varBalance;
                    }
                }
                else //Normal
                {
                    // Non-ventilated rows need the transaction detail, its product and the
                    // product's category. The category comes from the cached list LstCategories2
                    // and is null when no category matches.
                    RENSATIX.Entites.Transaction.Detail varDetailTransac = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(this.lstDetails[this.dgvDetail.SelectedRows[0].Index].IdLigneTransaction, null, null, 0, null, null);
                    RENSATIX.Entites.Produit varProd = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(varDetailTransac.IdProduit.Value, null, null, true, 0, null, null);
                    RENSATIX.Entites.Categories varCategorie = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find((RENSATIX.Entites.Categories c) => c.IdCategorie == varProd.categorie);
                    // If there is no category or no reservation mode, only sold minus shipped
                    // applies. Header rows get exactly that limit. Other rows also add back their
                    // own shipped quantity. Example: sold 10, shipped 6, row shipped 2 gives a
                    // header limit of 4 and a detail limit of 6.
                    if (varCategorie == null || varCategorie.ModeDeReservation == RENSATIX.Entites.Categories.ModeReservation.nonApplicable)
                    {
                        if (varLivraison.TypeDeLigne == VmLivraison.TypeLigne.entete && varQte > (varDetailTransac.QteVendue ?? 0M) - (varDetailTransac.QteExpedie ?? 0M))
                        {
                            varQte = (varDetailTransac.QteVendue ?? 0M) - (varDetailTransac.QteExpedie ?? 0M);
                        }
                        else if (varQte > (varDetailTransac.QteVendue ?? 0M) - (varDetailTransac.QteExpedie ?? 0M) + (varLivraison.QteExp ?? 0M))
                        {
                            varQte = (varDetailTransac.QteVendue ?? 0M) - (varDetailTransac.QteExpedie ?? 0M) + (varLivraison.QteExp ?? 0M);
                        }
                        // The early return writes the value itself and skips every stock,
                        // reservation and location check below.
                        this.txtQuantite.Text = Methodes.DecimalToString(varQte);
                        return;
                    }

                    RENSATIX.Entites.Stock varStock = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId((int)varDetailTransac.IdStock, null, null, true, 0, null, null);

                    // AjusterQuantite receives the product, stock and category and may change
                    // varQte through the ref parameter before the limits below are applied.
                    Methodes.AjusterQuantite(varProd, varStock, varCategorie, ref varQte, false, false);

                    // Ajustements des priorités
                    if (varLivraison.TypeDeLigne == VmLivraison.TypeLigne.entete || (varLivraison.TypeDeLigne == VmLivraison.TypeLigne.detail && varLivraison.QteExp == 0m)) // entete
                    {
                        // struc keeps its zeroed default when the product ignores reservations.
                        // Every later read of its fields in this branch is guarded by
                        // !IgnorerReserve.
                        RENSATIX.Entites.GetDatabase.StructPriorite struc = default(RENSATIX.Entites.GetDatabase.StructPriorite);
                        decimal varNewQte = 0;
                        if (!varProd.IgnorerReserve)
                        {
                            // The reserved total for this line is on hand plus on order plus in
                            // transfer. For example, 3 + 2 + 1 allows at most 6.
                            struc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetPrioriteParIdLigneTransac(varDetailTransac.IdLigneTransaction, null, null);
                            varNewQte = struc.enmain + struc.encommande + struc.entransfert;
                        }
                        else
                        {
                            // A product that ignores reservations is limited to sold minus shipped
                            // instead. Convert.ToDecimal turns a null nullable into 0.
                            varNewQte = Convert.ToDecimal(varDetailTransac.QteVendue) - Convert.ToDecimal(varDetailTransac.QteExpedie);
                        }

                        if (varQte > varNewQte)
                        {
                            varQte = varNewQte;
                        }

                        // varLocStock is null when the stock has no record at the chosen location.
                        // Only the physical-location path below checks for that.
                        if (cmbLocalisation.SelectedIndex >= 0)
                        {
                            RENSATIX.Entites.LocalisationStock varLocStock = RENSATIX.Entites.LocalisationStock.GetLocalisationStockParLocalisationetStock((Int32)cmbLocalisation.SelectedValue, (int)varDetailTransac.IdStock);
                            RENSATIX.Entites.Localisation varLocalisation = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation((Int32)cmbLocalisation.SelectedValue, null, null, 0, null, null);

                            if (!varProd.IgnorerReserve)
                            {
                                // ajusement des priorités pour ne pas dépasser ce qui est en main, ou réservé pour cette commande ou ce transfert
                                struc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetPrioriteParIdLigneTransac(varDetailTransac.IdLigneTransaction, varLocalisation.IdSuccursale, null, null);
                                if (varQte > struc.enmain + struc.encommande + struc.entransfert)
                                {
                                    varQte = struc.enmain + struc.encommande + struc.entransfert;
                                }
                            }

                            // At an on-order location, a product that honours reservations cannot
                            // exceed what is on order for this line in that branch.
                            if (varLocalisation.TypeDeLocalisation == RENSATIX.Entites.Localisation.Type.enCommande &&
                                !varProd.IgnorerReserve &&
                                varQte > struc.encommande)
                            {
                                varQte = struc.encommande;
                            }
                            else if (varLocalisation.TypeDeLocalisation == RENSATIX.Entites.Localisation.Type.enCommande &&
                                varProd.IgnorerReserve)
                            {
                                RENSATIX.Entites.GetDatabase.StructInventaire structInv = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc((int)varDetailTransac.IdStock, varLocalisation.IdSuccursale, true, null, null);
                                if (varQte > structInv.encommande)
                                {
                                    if (structInv.encommande > varNewQte)
                                        varQte = varNewQte;
                                    else
                                        varQte = structInv.encommande;
                                }
                            }
                            else if (varLocalisation.TypeDeLocalisation != RENSATIX.Entites.Localisation.Type.enCommande)
                            {
                                if (varLocStock == null)
                                {
                                    varQte = 0M;
                                }
                                else if (varQte > Convert.ToDecimal(varLocStock.quantite))
                                {
                                    varQte = Convert.ToDecimal(varLocStock.quantite);
                                }

                                if (!varProd.IgnorerReserve &&
                                    varQte > struc.enmain)
                                {
                                    varQte = struc.enmain;
                                }
                            }
                        }

                        // ajustements par desktop RM
                        VmLivraison varEntete = null;

                        // A header row is its own header. A detail row looks up the header that
                        // shares its IdLigneTransaction in lstDetails.
                        if (varLivraison.TypeDeLigne == VmLivraison.TypeLigne.entete)
                        {
                            varEntete = varLivraison;
                        }
                        else
                        {
                            varEntete = this.lstDetails.Find((VmLivraison v) => v.IdLigneTransaction == varLivraison.IdLigneTransaction && v.TypeDeLigne == VmLivraison.TypeLigne.entete);
                        }

                        // When the header is flagged OutilConception, the header's QteALiv adds
                        // one more limit. Detail rows reach this branch only when their shipped
                        // quantity is zero, so the added amount is zero here.
                        if (varEntete != null && varEntete.OutilConception)
                        {
                            decimal varExpedieEnPlus = 0;
                            if (varLivraison.TypeDeLigne == VmLivraison.TypeLigne.detail)
                            {
                                varExpedieEnPlus = (decimal)varLivraison.QteExp;
                            }

                            if (varEntete.QteALiv.HasValue && varQte > (decimal)varEntete.QteALiv + varExpedieEnPlus)
                            {
                                varQte = (decimal)varEntete.QteALiv + varExpedieEnPlus;
                            }
                        }
                    }
                    else // ajustements pour détails - on ne peut passer au delà ce qui a déjà été livré
                    {
                        
                        // This path covers detail rows that already carry a shipped quantity;
                        // header rows never reach it. Limits here usually reset the entry back to
                        // the row's shipped quantity instead of lowering it to the limit.
                        if (varLivraison.TypeDeLigne == VmLivraison.TypeLigne.detail && varLivraison.QteExp != 0m)
                        {
                            // This step gathers the line's reserved total, its flat-bill totals
                            // (index 1 is used later), the quantity delivered for the line, and
                            // the quantity returned.
                            RENSATIX.Entites.GetDatabase.StructPriorite struc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetPrioriteParIdLigneTransac(varDetailTransac.IdLigneTransaction, null, null);
                            decimal varTotRes = struc.enmain + struc.encommande + struc.entransfert;

                            decimal[] varTabForfComptable = RENSATIX.Entites.TaxeFacture.DetailForfaitaire.GetTotauxParIdLigneTransac(varDetailTransac.IdLigneTransaction);

                            decimal varQteLivrePourCeProduit = RENSATIX.Entites.LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransac(varDetailTransac.IdLigneTransaction);
                            decimal varRetourne = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetRetour.GetTotalRetourne(varDetailTransac.IdLigneTransaction);

                            // An entry above reserved plus already shipped reverts to the shipped
                            // quantity. Example: reserved 4, shipped 3, entry 9 exceeds 7, so it
                            // goes back to 3.
                            if (!varProd.IgnorerReserve && varQte > varTotRes + varLivraison.QteExp)
                            {
                                varQte = (decimal)varLivraison.QteExp;
                            }
                            else
                            if (varProd.IgnorerReserve && varQte > (decimal)varDetailTransac.QteVendue)
                            {
                                // ajustement par rapport expedie
                                varQte = (decimal)varLivraison.QteExp;
                            }

                            // ajustement par localisation
                            // ajusement des priorités pour ne pas dépasser ce qui est en main, ou réservé pour cette commande ou ce transfert
                            if (cmbLocalisation.SelectedIndex >= 0)
                             
                            {
                                // varLocStockAvant is the row's current location stock and
                                // varLocStockApres the chosen one. Equal ids mean the row stays
                                // where it is, so its own shipped quantity still counts as
                                // available there.
                                RENSATIX.Entites.LocalisationStock varLocStockAvant = RENSATIX.Entites.LocalisationStock.GetLocalisationStockParId(varLivraison.IdLocStock);
                                RENSATIX.Entites.LocalisationStock varLocStockApres = RENSATIX.Entites.LocalisationStock.GetLocalisationStockParLocalisationetStock((Int32)cmbLocalisation.SelectedValue, (int)varDetailTransac.IdStock);

                                RENSATIX.Entites.Localisation varLocalisation = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation((Int32)cmbLocalisation.SelectedValue, null, null, 0, null, null);
                                // Priorities are re-read for the chosen location's branch before
                                // the branch-level limits below.
                                struc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetPrioriteParIdLigneTransac(varDetailTransac.IdLigneTransaction, varLocalisation.IdSuccursale, null, null);
                                if (!varProd.IgnorerReserve &&
                                    varQte > struc.enmain + struc.encommande + struc.entransfert + varLivraison.QteExp)
                                {
                                    varQte = (struc.enmain + struc.encommande + struc.entransfert + Convert.ToDecimal(varLivraison.QteExp));
                                }

                                // For on-order locations, staying put allows on order plus the
                                // row's shipped quantity, otherwise reverting to that shipped
                                // quantity. Moving limits the entry to the quantity on order.
                                if (!varProd.IgnorerReserve && varLocalisation.TypeDeLocalisation == Entites.Localisation.Type.enCommande)
                                {
                                    if (varLocStockAvant.Id == varLocStockApres.Id && varQte > struc.encommande + varLivraison.QteExp)
                                    {
                                        varQte = (decimal)varLivraison.QteExp;
                                    }
                                    else if (varLocStockAvant.Id != varLocStockApres.Id && varQte > struc.encommande)
                                    {
                                        varQte = struc.encommande;
                                    }
                                }
                                else
                                {
                                    // For other locations, or products ignoring reservations, the
                                    // same rule uses the location's stored quantity instead of the
                                    // on-order figure.
                                    if (varLocStockAvant.Id == varLocStockApres.Id && varQte > Convert.ToDecimal(varLocStockApres.quantite) + varLivraison.QteExp)
                                    {
                                        varQte = (decimal)varLivraison.QteExp;
                                    }
                                    else if (varLocStockAvant.Id != varLocStockApres.Id && varQte > Convert.ToDecimal(varLocStockApres.quantite))
                                    {
                                        varQte = Convert.ToDecimal(varLocStockApres.quantite);
                                    }
                                }

                                // Physical locations for reserved products are also limited to
                                // branch on hand plus what the row already shipped.
                                if (varLocalisation.TypeDeLocalisation != Entites.Localisation.Type.enCommande &&
                                    !varProd.IgnorerReserve &&
                                    varQte > struc.enmain + varLivraison.QteExp)
                                {
                                    varQte = struc.enmain + (decimal)varLivraison.QteExp;
                                }
                            }

                            // on ne peut pas livrer plus que la quantité vendue
                            if (varQte + (varQteLivrePourCeProduit - (decimal)varLivraison.QteExp) > (varDetailTransac.QteVendue ?? 0))
                            {
                                varQte = (decimal)varLivraison.QteExp;
                            }

                            // The same OutilConception header limit as in the first branch, here
                            // allowing the row's shipped quantity on top of QteALiv.
                            VmLivraison varEntete = this.lstDetails.Find((VmLivraison v) => v.IdLigneTransaction == varLivraison.IdLigneTransaction && v.TypeDeLigne == VmLivraison.TypeLigne.entete);
                            if (varEntete != null && varEntete.OutilConception)
                            {
                                if (varEntete.QteALiv.HasValue && varQte > (decimal)varEntete.QteALiv + (varLivraison.QteExp ?? 0))
                                {
                                    varQte = (decimal)varEntete.QteALiv + (varLivraison.QteExp ?? 0);
                                }
                            }

                            // This is the line's delivered total after the change. Example:
                            // delivered 8, row 3, entry 4 gives 9.
                            decimal varQteTotLivre = varQteLivrePourCeProduit - (decimal)varLivraison.QteExp + varQte;
                            decimal varPrix = varDetailTransac.Prix ?? 0;
                            decimal varEscompte = varDetailTransac.Escompte ?? 0;
                            // The discounted unit price is rounded to a whole number (Math.Round
                            // without digits, ties to even) before multiplying. The product is
                            // then rounded to cents away from zero. Example: price 12.40 with
                            // discount 0.10 gives 11.16, rounded to 11; 9 units give 99.00.
                            decimal varTotLigneLivrer = Math.Round(varQteTotLivre * Math.Round(varPrix - varPrix * varEscompte), 2, MidpointRounding.AwayFromZero);

                            // On ne peut pas livrer moins que la valeur totale pour les sur forfaitaires
                            if (varTotLigneLivrer < varTabForfComptable[1])
                            {
                                string varMsg1;
                                if (Langue.IsAnglais())
                                    varMsg1 = "You can not deliver less than the total invoiced in the flat bills. Charged for this product : " + varTabForfComptable[1].ToString("C") + ".";
                                else
                                    varMsg1 = "Vous ne pouvez pas livrer moins que le total facturé dans les factures forfaitaires. Facturé pour ce produit : " + varTabForfComptable[1].ToString("C") + ".";
                                MessageBox.Show(varMsg1, "Attention");
                                varQte = (decimal)varLivraison.QteExp;
                            }
                            // On ne peut pas livrer moins que la quantité retournée
                            else if (varQteTotLivre < varRetourne)
                            {
                                string varMsg7;
                                if (Langue.IsAnglais())
                                    varMsg7 = "You can not deliver less than the total returned. Total returned for this product : " + Methodes.DecimalToString(varRetourne) + ".";
                                else
                                    varMsg7 = "Vous ne pouvez pas livrer moins que le total retourné. Total retourné pour ce produit : " + Methodes.DecimalToString(varRetourne) + ".";
                                MessageBox.Show(varMsg7, "Attention");
                                varQte = (decimal)varLivraison.QteExp;
                            }
                        }
                    }
                }
            }
            else if (this.appelePar == frmLivraison2.AppelePar.transfertBv) // transfert avec bon de travaille
            {
                // Transfer-with-work-order mode reads the row from lstTransferts by the same grid
                // index, then loads the transaction detail, the product and the category.
                VmTransfert varTransfert = this.lstTransferts[this.dgvDetail.SelectedRows[0].Index];
                RENSATIX.Entites.Transaction.Detail varDtlTransac = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(varTransfert.IdLigneTransaction, null, null, 0, null, null);
                RENSATIX.Entites.Produit varProd = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(varDtlTransac.IdProduit.Value, null, null, true, 0, null, null);
                RENSATIX.Entites.Categories varCategorie = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find((RENSATIX.Entites.Categories c) => c.IdCategorie == varProd.categorie);
                // When the line has a stock transfer record, IdVieuxStock replaces the detail's
                // stock for the adjustment and for the header location lookup. The detail branch
                // below uses the detail's own IdStock for its location lookup.
                Int32 varIdStock = (int)varDtlTransac.IdStock;
                RENSATIX.Entites.Transfert.Stock varTransfertStk = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetStock(varDtlTransac.IdLigneTransaction);
                if (varTransfertStk != null)
                {
                    varIdStock = varTransfertStk.IdVieuxStock;
                }
                Methodes.AjusterQuantite(varProd, RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(varIdStock, null, null, true, 0, null, null), varCategorie, ref varQte, false, false);
                // Header rows, and detail rows with nothing transferred yet, are treated as new
                // quantities.
                if ((varTransfert.TypeDeLigne == VmTransfert.TypeLigne.entete) ||
                (varTransfert.TypeDeLigne == VmTransfert.TypeLigne.detail && varTransfert.QteTransfere == 0))
                {
                    // The header sharing the transaction line limits the entry to its remaining
                    // QteATransferer.
                    VmTransfert varEntete = this.lstTransferts.Find((VmTransfert d) => d.IdLigneTransaction == varDtlTransac.IdLigneTransaction && d.TypeDeLigne == VmTransfert.TypeLigne.entete);
                    if (varQte > varEntete.QteATransferer)
                    {
                        varQte = varEntete.QteATransferer;
                    }

                    if (this.cmbLocalisation.SelectedIndex >= 0)
                    {
                        RENSATIX.Entites.LocalisationStock varLocStock = RENSATIX.Entites.LocalisationStock.GetLocalisationStockParLocalisationetStock((Int32)this.cmbLocalisation.SelectedValue, varIdStock);
                        RENSATIX.Entites.Localisation varLocalisation = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation((Int32)this.cmbLocalisation.SelectedValue, null, null, 0, null, null);

                        // On-order locations are limited by the inventory on order for the row's
                        // current branch (IdSActuel). Other locations are limited by the quantity
                        // stored at the location.
                        if (varLocalisation.TypeDeLocalisation == RENSATIX.Entites.Localisation.Type.enCommande)
                        {
                            RENSATIX.Entites.GetDatabase.StructInventaire structInv = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(varIdStock, varTransfert.IdSActuel, true, null, null);
                            if (varQte > structInv.encommande)
                            {
                                varQte = structInv.encommande;
                            }
                        }
                        else if (varQte > Convert.ToDecimal(varLocStock.quantite))
                        {
                            varQte = Convert.ToDecimal(varLocStock.quantite);
                        }
                    }
                }
                else if (varTransfert.TypeDeLigne == VmTransfert.TypeLigne.detail && varTransfert.QteTransfere != 0)
                {
                    VmTransfert varEntete = this.lstTransferts.Find((VmTransfert d) => d.IdLigneTransaction == varDtlTransac.IdLigneTransaction && d.TypeDeLigne == VmTransfert.TypeLigne.entete);
                    // The transfer detail record supplies the quantity already received and the
                    // departure location used below.
                    RENSATIX.Entites.Transfert.Detail varDetail = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId(varTransfert.IdDtlTransfert);
                    // The limit is the remaining quantity to transfer plus what this row already
                    // moves. Example: 4 remaining and 2 on the row allows 6.
                    if (varQte > varEntete.QteATransferer + varTransfert.QteTransfere)
                    {
                        varQte = varEntete.QteATransferer + varTransfert.QteTransfere;
                    }

                    // ajustement par localisation
                    // ajusement des priorités pour ne pas dépasser ce qui est en main, ou réservé pour cette commande ou ce transfert
                    if (cmbLocalisation.SelectedIndex >= 0)
                    {
                        RENSATIX.Entites.LocalisationStock varLocStockApres = RENSATIX.Entites.LocalisationStock.GetLocalisationStockParLocalisationetStock((Int32)cmbLocalisation.SelectedValue, (int)varDtlTransac.IdStock);

                        RENSATIX.Entites.Localisation varLocalisation = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation((Int32)cmbLocalisation.SelectedValue, null, null, 0, null, null);
                        
                        // A floor applies here: the entry is raised back to the received quantity
                        // with a warning. Example: received 3, entry 1 becomes 3.
                        if (varQte < Convert.ToDecimal(varDetail.QteRecue))
                        {
                            string varMsg;
                            if (Langue.IsAnglais())
                                varMsg = "You can not transfer less than the amount received";
                            else
                                varMsg = "Vous ne pouvez pas transférer moins que la quantité reçue";
                            MessageBox.Show(varMsg, "Attention");
                            varQte = Convert.ToDecimal(varDetail.QteRecue);
                        }

                        // If the new quantity plus what is already transferred exceeds the branch
                        // quantity on order, the row reverts to its transferred quantity.
                        if (varLocalisation.TypeDeLocalisation == Entites.Localisation.Type.enCommande)
                        {

                            // ajustement pour l'onglet Transfert
                            RENSATIX.Entites.GetDatabase.StructInventaire structInv = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc((int)varDtlTransac.IdStock, varTransfert.IdSActuel, true, null, null);
                            if (varQte + varTransfert.QteTransfere > structInv.encommande)
                            {
                                varQte = varTransfert.QteTransfere;
                            }
                        }
                        else if (varDetail.IdLocalisationDepart == varLocStockApres.idLocalisation && varQte > Convert.ToDecimal(varLocStockApres.quantite) + varTransfert.QteTransfere)
                        {
                            varQte = varTransfert.QteTransfere;
                        }
                        else if (varDetail.IdLocalisationDepart != varLocStockApres.idLocalisation && varQte > Convert.ToDecimal(varLocStockApres.quantite))
                        {
                            varQte = Convert.ToDecimal(varLocStockApres.quantite);
                        }
                    }
                }
            }
            else if (appelePar == AppelePar.transfertDirect) // transfert direct
            {
                // The method returns without writing back, so the text keeps what was typed, when
                // there is no current stock or no source branch selected.
                if (stockEnCours == null || cmbDe.SelectedItem == null)
                    return;

                // The category stays null when no current product is set, and is passed that way
                // to AjusterQuantite.
                Categories varCategorie = null;
                if (this.produitEnCours != null)
                    varCategorie = RENSATIX.Entites.Singleton.GetInstance.LstCategories2.Find((RENSATIX.Entites.Categories c) => c.IdCategorie == this.produitEnCours.categorie);

                Methodes.AjusterQuantite(this.produitEnCours, this.stockEnCours, varCategorie, ref varQte, false, false);
                // With no grid row selected, the entry is a new line pulled from the branch chosen
                // in cmbDe.
                if (dgvDetail.SelectedRows.Count <= 0)
                {
                    RENSATIX.Entites.GetDatabase.StructInventaire structInv = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(this.stockEnCours.id, (Int32)cmbDe.SelectedValue, false, null, null);

                    // pas de transfert de Stock
                    if (structInv.enmain <= 0)
                    {
                        string varMsge;
                        if (Langue.IsAnglais())
                            varMsge = "No inventory to transfer. The quantity on hand is zero.";
                        else
                            varMsge = "Aucun inventaire à transférer. La quantité en main est à zéro.";
                        MessageBox.Show(varMsge, "Attention");
                        return;
                    }

                    // Exceeding the available quantity only warns that reserved stock is being
                    // taken. The quantity is not reduced.
                    if (varQte > structInv.disponible)
                    {
                        string varMsgf;
                        if (Langue.IsAnglais())
                            varMsgf = "Please note, you are transferring stock on hold for the branch " + cmbDe.Text + ". By proceeding with the transfer a notification will be sent to the salesperson.";
                        else
                            varMsgf = "Attention, vous transférez du stock réservé à la succursale " + cmbDe.Text + ". En procédant au transfert une notification sera envoyée au vendeur.";
                        MessageBox.Show(varMsgf, "Attention");
                    }

                    // A selected location without a stock record forces 0. Otherwise the
                    // location's stored quantity is the limit.
                    if (cmbLocalisation.SelectedItem != null)
                    {
                        RENSATIX.Entites.LocalisationStock varLocStock = RENSATIX.Entites.LocalisationStock.GetLocalisationStockParLocalisationetStock((Int32)cmbLocalisation.SelectedValue, this.stockEnCours.id);
                        if (varLocStock == null)
                            varQte = 0;
                        else if (varQte > Convert.ToDecimal(varLocStock.quantite))
                        {
                            varQte = Convert.ToDecimal(varLocStock.quantite);
                        }
                    }
                }
                else
                {
                    VmTransfert varTransfert = this.lstTransferts[dgvDetail.SelectedRows[0].Index];

                    // Header rows linked to a transaction line follow the same header logic as the
                    // work-order mode, including the IdVieuxStock substitution.
                    if (varTransfert.TypeDeLigne == VmTransfert.TypeLigne.entete && varTransfert.IdLigneTransaction > 0)
                    {
                        Entites.Transaction.Detail varDtlTransac = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(varTransfert.IdLigneTransaction, null, null, 0, null, null);

                        VmTransfert varEntete = this.lstTransferts.Find((VmTransfert d) => d.IdLigneTransaction == varDtlTransac.IdLigneTransaction && d.TypeDeLigne == VmTransfert.TypeLigne.entete);
                        if (varQte > varEntete.QteATransferer)
                        {
                            varQte = varEntete.QteATransferer;
                        }

                        Int32 varIdStock = (int)varDtlTransac.IdStock;
                        RENSATIX.Entites.Transfert.Stock varTransfertStk = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetStock(varDtlTransac.IdLigneTransaction);
                        if (varTransfertStk != null)
                        {
                            varIdStock = varTransfertStk.IdVieuxStock;
                        }

                        if (cmbLocalisation.SelectedIndex >= 0)
                        {
                            RENSATIX.Entites.LocalisationStock varLocStock = RENSATIX.Entites.LocalisationStock.GetLocalisationStockParLocalisationetStock((Int32)cmbLocalisation.SelectedValue, varIdStock);
                            RENSATIX.Entites.Localisation varLocalisation = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation((Int32)cmbLocalisation.SelectedValue, null, null, 0, null, null);

                            if (varLocalisation.TypeDeLocalisation == Entites.Localisation.Type.enCommande)
                            {
                                RENSATIX.Entites.GetDatabase.StructInventaire structInv = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(varIdStock, varTransfert.IdSActuel, true, null, null);
                                if (varQte > structInv.encommande)
                                {
                                    varQte = structInv.encommande;
                                }
                            }
                            else if (varQte > System.Convert.ToDecimal(varLocStock.quantite))
                            {
                                varQte = System.Convert.ToDecimal(varLocStock.quantite);
                            }
                        }
                    }
                    else
                    {
                        // ajustement par la quantité recue et par la disponibilité
                        RENSATIX.Entites.Transfert.Detail varDetail = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId(varTransfert.IdDtlTransfert);
                        RENSATIX.Entites.GetDatabase.StructInventaire structInv = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(this.stockEnCours.id, (Int32)cmbDe.SelectedValue, false, null, null);

                        // The warning test adds back what this detail already transfers, so
                        // reusing its own quantity does not trigger the reserved-stock message. As
                        // above, the quantity is not reduced.
                        if (varQte > structInv.disponible + Convert.ToDecimal(varDetail.QteTransfere))
                        {
                            string varMsge;
                            if (Langue.IsAnglais())
                                varMsge = "Please note, you are transferring stock on hold for the branch " + this.cmbDe.Text + ". By proceeding with the transfer a notification will be sent to the salesperson.";
                            else
                                varMsge = "Attention, vous transférez du stock réservé à la succursale " + cmbDe.Text + ". En procédant au transfert une notification sera envoyée au vendeur.";
                            MessageBox.Show(varMsge, "Attention");

                        }

                        // ajustement par localisation
                        if (cmbLocalisation.SelectedIndex >= 0)
                        {
                            // Here the location lookup uses the row's own IdStock.
                            RENSATIX.Entites.LocalisationStock varLocStockApres = RENSATIX.Entites.LocalisationStock.GetLocalisationStockParLocalisationetStock((Int32)cmbLocalisation.SelectedValue, varTransfert.IdStock);
                            RENSATIX.Entites.Localisation varLocalisation = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation((Int32)cmbLocalisation.SelectedValue, null, null, 0, null, null);

                            // As in the work-order branch, the entry cannot drop below the
                            // quantity already received.
                            if (varQte < Convert.ToDecimal(varDetail.QteRecue))
                            {
                                string varMsg;
                                if (Langue.IsAnglais())
                                    varMsg = "You can not transfer less than the amount received";
                                else
                                    varMsg = "Vous ne pouvez pas transférer moins que la quantité reçue";
                                MessageBox.Show(varMsg, "Attention");
                                varQte = Convert.ToDecimal(varDetail.QteRecue);
                            }

                            // The on-order test compares against the source-branch inventory read
                            // above, and reverts to the row's transferred quantity when exceeded.
                            if (varLocalisation.TypeDeLocalisation == Entites.Localisation.Type.enCommande)
                            {
                                if (varQte + varTransfert.QteTransfere > structInv.encommande)
                                {
                                    varQte = varTransfert.QteTransfere;
                                }
                            }
                            else if (varDetail.IdLocalisationDepart == varLocStockApres.idLocalisation &&
                                varQte > Convert.ToDecimal(varLocStockApres.quantite) + varTransfert.QteTransfere)
                            {
                                varQte = varTransfert.QteTransfere;
                            }
                            else if (varDetail.IdLocalisationDepart != varLocStockApres.idLocalisation && varQte > Convert.ToDecimal(varLocStockApres.quantite))
                            {
                                varQte = Convert.ToDecimal(varLocStockApres.quantite);
                            }
                        }
                    }
                }
            }
            // The adjusted quantity is formatted back into the text box; every path that does not
            // return early ends here.
            this.txtQuantite.Text = Methodes.DecimalToString(varQte);
        }
    }
}
