/*
 * Decides whether the checkbox of one grid column (measure, order, deliver, transfer, invoice,
 * manufacturing or FS order) may be ticked for one transaction line. The installer order handler
 * of this form calls it with the FS order column name to filter assembly detail lines. Columns are
 * told apart by comparing ColName with the Name of the form's column fields. The checks run in a
 * fixed order: early refusals one by one, then the invoice category test, the manufacturing branch
 * with its own database connection, the status loop, and last a manufacturing override on
 * delivery. The database and the cached category list are reached through Singleton.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Properties;
using System;
using System.Linq;
using System.Resources;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace RENSATIX {
    public partial class frmTransaction2 : QRibbonForm {
        /// <summary>
        /// Decides whether the cell of column ColName may be ticked for line dtl. Early checks
        /// refuse outright; after that the answer starts as true and is narrowed by category,
        /// manufacturing and status rules.
        /// </summary>
        bool PeutSelectionne(Transaction.Detail dtl, string ColName)
        {
            // Only the manufacturing branch, the status loop and the final override can change
            // this value. Any column that reaches the end without being touched is allowed. For
            // example, the transfer column with a positive reserve stays true.
            bool reponse = true;

            // A line with no description and no sold quantity is blank and can't be ticked in any
            // column.
            if (string.IsNullOrWhiteSpace(dtl.Description) && dtl.QteVendue == null)
            {
                // For example, a description of only spaces with a null sold quantity is refused
                // here, while a line with a description but a null quantity goes on to the next
                // tests.
                return (false);
            }
            else if ((dtl.Categorie == null && dtl.TypeLigne != Transaction.Detail.TypeDeLigne.ensemble || dtl.Categorie != null && dtl.Categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.installation) && ColName == ColCommandeFS.Name)
            {
                // For the FS order column, a line with no category passes only when it is an
                // assembly header. A line with a category passes only when its inventory incidence
                // is installation. The two conditions are joined by || inside the outer
                // parentheses, so the column test applies to both.
                return (false);
            }
            else if (dtl.PayeCommandeFS != null && dtl.PayeCommandeFS > 0 && dtl.PayeCommandeFS >= Math.Round((dtl.QteVendue == null ? 0 : (decimal)dtl.QteVendue) * (dtl.Cout == null ? 0 : (decimal)dtl.Cout), 2, MidpointRounding.AwayFromZero) && ColName == ColCommandeFS.Name)
            {
                // A line whose FS order is already fully paid can't be ticked again. For example,
                // sold 3 at a cost of 12.345 gives 37.035, which rounds away from zero to 37.04,
                // so a payment of 37.04 or more refuses. With a null quantity or cost the
                // threshold is 0, so any positive payment refuses.
                return (false);
            }
            else if (dtl.InstallationDetaille && dtl.QteLivrerRestante != null && dtl.QteLivrerRestante <= 0 && ColName == ColLivrer.Name)
            {
                // A detailed installation line with nothing left to deliver can't be ticked for
                // delivery. A null remaining quantity passes this test.
                return (false);
            }
            else if (dtl.IgnorerLaReserve == false && (dtl.QteReserve == null || (decimal)dtl.QteReserve <= 0) && ColName == ColTransfert.Name)
            {
                // Transfer needs a positive reserve unless the line ignores the reserve. In that
                // case it passes this test even with no reserve.
                return (false);
            }
            else if (ColName == ColCommander.Name && (string.IsNullOrWhiteSpace(dtl.Description) || dtl.QteVendue == null || (decimal)dtl.QteVendue <= 0))
            {
                // Ordering needs a description and a positive sold quantity. Zero, negative and
                // null quantities are refused.
                return (false);
            }
            else if (ColName == ColCommander.Name && (dtl.QteVendue == null ? 0 : (decimal)dtl.QteVendue) <= (dtl.QteExpedie == null ? 0 : (decimal)dtl.QteExpedie) + (dtl.QteReserve == null ? 0 : (decimal)dtl.QteReserve))
            {
                // Ordering is refused once shipped plus reserved already covers what was sold. For
                // example, sold 10, shipped 4 and reserved 6 gives 10 <= 10 and refuses, while
                // reserved 5 gives 10 <= 9 and goes on.
                return (false);
            }
            else if (ColName == ColCommander.Name && dtl.Categorie != null && dtl.Categorie.ModeDeReservation == Categories.ModeReservation.genereStock && dtl.FaitPartieDuneCommande() == true)
            {
                // For a category that generates stock, a line already part of an order can't be
                // ordered again.
                return (false);
            }
            else if (ColName == ColFacturer.Name && dtl.IdFacture != null && dtl.IdFacture > 0)
            {
                // Invoicing is refused once the line carries a positive invoice id.
                return (false);
            }
            else
            {
                // Both stay null for every column except invoicing, so the category test below can
                // only apply to the invoice column.
                Produit prod = null;
                Categories cat = null;

                // The product and its category are fetched only for the invoice column. The
                // category comes from the cached list, so cat stays null when it isn't found
                // there.
                if (ColName == ColFacturer.Name && dtl.IdProduit != null && dtl.IdProduit > 0)
                    prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId((int)dtl.IdProduit, null, null, true,0, null, null);

                // When the line has no product id or the product isn't found, prod is null and cat
                // stays null, so invoicing falls through to the generic status test.
                if (prod != null)
                    cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                // When the category is known, only these two category checks apply to invoicing.
                // The generic status test below is skipped.
                if (ColName == ColFacturer.Name && cat != null && dtl.StatutEnCours != null)
                {
                    // Reservation-managed categories may be invoiced only once everything sold has
                    // shipped.
                    if (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable && ((dtl.QteExpedie == null ? 0 : (decimal)dtl.QteExpedie) < (dtl.QteVendue == null ? 0 : (decimal)dtl.QteVendue)))
                    {
                        // For example, sold 5 and shipped 3 refuses invoicing. Null quantities
                        // count as 0, so a line with neither quantity set passes this check.
                        return (false);
                    }
                    else if (cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee && dtl.FaitPartieDuneCommande() == false)
                    {
                        // A service-ordered category can be invoiced only once the line is part of
                        // an order.
                        return (false);
                    }
                }
                else if (ColName == ColFacturer.Name && dtl.StatutEnCours != null && dtl.StatutEnCours.Count(s => s != Transaction.Detail.Statut.aucun) > 0)
                {
                    // Any status other than aucun blocks invoicing. An empty list or one that
                    // holds only aucun goes on to the status loop, where aucun has no case, so the
                    // answer stays true. A null status list reaches neither branch and returns
                    // true.
                    return (false);
                }
                else if (ColName == ColFabrication.Name)
                {
                    // The fabrication branch opens its own connection, closes it and returns
                    // directly, so the status loop never applies to ColFabrication.
                    Connexion cnn = new Connexion(true);
                    // The connection is opened here so that both fabrication lookups below run on
                    // the same command.
                    cnn.MySqlCommande.Connection.Open();

                    // Manufacturing is allowed only when the line has procedures to make, either
                    // listed on the line or as the product's default, and manufacturing isn't
                    // finished. A null or zero sold quantity always refuses.
                    if (!((!string.IsNullOrWhiteSpace(dtl.ProcedesAFabriquer) || (dtl.IdProduit != null && Singleton.GetInstance.GetDatabase2.GetFabrication.ExisteProcedeFabricationDefautParProduit(cnn.MySqlCommande, (int)dtl.IdProduit))) && dtl.FabricationTerminee == false) || dtl.QteVendue == null || (decimal)dtl.QteVendue == 0)
                    {
                        // For example, blank procedures and no default procedure for the product
                        // refuses. Procedures present but manufacturing finished refuses. A sold
                        // quantity of 0 refuses even when procedures exist.
                        reponse = false;
                    }

                    // A line already in manufacturing or awaiting approval can't be sent again.
                    if (dtl.StatutEnCours != null && (dtl.StatutEnCours.Contains(Transaction.Detail.Statut.enfabrication) || dtl.StatutEnCours.Contains(Transaction.Detail.Statut.enAttenteApprobationFabrication)))
                        reponse = false;

                    // The lookup of an existing manufacturing product runs only when the answer is
                    // already false.
                    if (reponse == false)
                    {
                        if (Singleton.GetInstance.GetDatabase2.GetFabrication.GetProduitFabricationParIdLigneTransaction(cnn.MySqlCommande, dtl.IdLigneTransaction) != null)
                            reponse = false;
                    }

                    // The connection is closed and disposed before returning, since this branch
                    // leaves the method directly.
                    cnn.MySqlCommande.Connection.Close();
                    cnn.Dispose();

                    // This answer never goes through the status loop or the delivery override at
                    // the end of the method.
                    return (reponse);
                }
                else if (dtl.StatutEnCours != null)
                {
                    // Statuses are read in list order and each case overwrites reponse, so for a
                    // given column the last status that has a branch for it decides. A status with
                    // no branch for that column leaves the earlier value in place, and with an
                    // empty list the answer stays true.
                    foreach (Transaction.Detail.Statut sta in dtl.StatutEnCours)
                    {
                        // Each case sets reponse only for the columns it names. For a column a
                        // case doesn't name, such as invoicing or transfer, reponse keeps the
                        // value from earlier statuses.
                        switch (sta)
                        {
                            // While the line is in manufacturing or awaiting approval, measuring
                            // and delivering are refused and ordering is allowed.
                            case Transaction.Detail.Statut.enfabrication:
                            case Transaction.Detail.Statut.enAttenteApprobationFabrication:
                                if (ColName == ColMesurer.Name)
                                    reponse = false;
                                else if (ColName == ColCommander.Name)
                                    reponse = true;
                                else if (ColName == ColLivrer.Name)
                                    reponse = false;
                                break;
                            // Reserved at the supplier or out of stock: the line may be measured,
                            // but not ordered or delivered.
                            case Transaction.Detail.Statut.reserveChezFournisseur:
                            case Transaction.Detail.Statut.enRupture:
                                if (ColName == ColMesurer.Name)
                                    reponse = true;
                                else if (ColName == ColCommander.Name)
                                    reponse = false;
                                else if (ColName == ColLivrer.Name)
                                    reponse = false;
                                break;
                            // Installation handled by control may only be delivered.
                            case Transaction.Detail.Statut.insGereParControle:
                                if (ColName == ColMesurer.Name)
                                    reponse = false;
                                else if (ColName == ColCommander.Name)
                                    reponse = false;
                                else if (ColName == ColLivrer.Name)
                                    reponse = true;
                                else if (ColName == ColCommandeFS.Name)
                                    reponse = false;
                                break;
                            // These statuses allow delivery only. Measuring and ordering are
                            // refused.
                            case Transaction.Detail.Statut.aucuneIncidenceEnInventaire:
                            case Transaction.Detail.Statut.blPEmisIns:
                            case Transaction.Detail.Statut.installationDetaille:
                                if (ColName == ColMesurer.Name)
                                    reponse = false;
                                else if (ColName == ColCommander.Name)
                                    reponse = false;
                                else if (ColName == ColLivrer.Name)
                                    reponse = true;
                                break;
                            // Closed statuses such as invoiced, returned, credited or complete
                            // block measuring, ordering and delivering.
                            case Transaction.Detail.Statut.blEmis:
                            case Transaction.Detail.Statut.retourne:
                            case Transaction.Detail.Statut.facture:
                            case Transaction.Detail.Statut.crediter:
                            case Transaction.Detail.Statut.expedie:
                            case Transaction.Detail.Statut.complete:
                                if (ColName == ColMesurer.Name)
                                    reponse = false;
                                else if (ColName == ColCommander.Name)
                                    reponse = false;
                                else if (ColName == ColLivrer.Name)
                                    reponse = false;
                                break;
                            case Transaction.Detail.Statut.aCommander:
                                // A line still to be ordered may be delivered only if some of it
                                // is reserved or its category isn't inventory-managed.
                                if (dtl.QteReserve != null && dtl.QteReserve > 0 && ColName == ColLivrer.Name)
                                    reponse = true;
                                else if (dtl.Categorie != null && dtl.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire && ColName == ColLivrer.Name)
                                    reponse = true;
                                else if (ColName == ColLivrer.Name)
                                    reponse = false;
                                else if (ColName == ColMesurer.Name)
                                    reponse = false;
                                else if (ColName == ColCommander.Name)
                                    reponse = false;
                                break;
                            // With a confirmed quantity or a pending supplier reservation,
                            // measuring is allowed and ordering is refused. Delivery is allowed
                            // only for a category without inventory management.
                            case Transaction.Detail.Statut.aReserveChezFournisseur:
                            case Transaction.Detail.Statut.qteConfirme:
                                if (ColName == ColMesurer.Name)
                                    reponse = true;
                                else if (ColName == ColCommander.Name)
                                    reponse = false;
                                else if (dtl.Categorie != null && dtl.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire && ColName == ColLivrer.Name)
                                    reponse = true;
                                else if (ColName == ColLivrer.Name)
                                    reponse = false;
                                break;
                            // A pending line may be measured and ordered. Delivery is allowed only
                            // for a category without inventory management.
                            case Transaction.Detail.Statut.enAttente:
                                if (ColName == ColMesurer.Name)
                                    reponse = true;
                                else if (ColName == ColCommander.Name)
                                    reponse = true;
                                else if (dtl.Categorie != null && dtl.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire && ColName == ColLivrer.Name)
                                    reponse = true;
                                else if (ColName == ColLivrer.Name)
                                    reponse = false;
                                break;
                            // A line to transfer follows the same rules as a pending line: measure
                            // and order are allowed, and delivery only without inventory
                            // management.
                            case Transaction.Detail.Statut.aTransferer:
                                if (ColName == ColMesurer.Name)
                                    reponse = true;
                                else if (ColName == ColCommander.Name)
                                    reponse = true;
                                else if (dtl.Categorie != null && dtl.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire && ColName == ColLivrer.Name)
                                    reponse = true;
                                else if (ColName == ColLivrer.Name)
                                    reponse = false;
                                break;
                            // Reserved or in stock means the line is already covered, so ordering
                            // is refused while measuring and delivering are allowed.
                            case Transaction.Detail.Statut.reserveEnInv:
                            case Transaction.Detail.Statut.reserveEnComm:
                            case Transaction.Detail.Statut.reserveEnTrans:
                            case Transaction.Detail.Statut.enInventaire:
                            case Transaction.Detail.Statut.enCommande:
                            case Transaction.Detail.Statut.pEnInventaire:
                            case Transaction.Detail.Statut.pEnCommande:
                                if (ColName == ColMesurer.Name)
                                    reponse = true;
                                else if (ColName == ColCommander.Name)
                                    reponse = false;
                                else if (ColName == ColLivrer.Name)
                                    reponse = true;
                                break;
                            // Ordered or received lines may still be ordered and delivered, but
                            // not measured.
                            case Transaction.Detail.Statut.commande:
                            case Transaction.Detail.Statut.recu:
                            case Transaction.Detail.Statut.pRecu:
                            case Transaction.Detail.Statut.avisera:
                            case Transaction.Detail.Statut.backorder:
                                if (ColName == ColMesurer.Name)
                                    reponse = false;
                                else if (ColName == ColCommander.Name)
                                    reponse = true;
                                else if (ColName == ColLivrer.Name)
                                    reponse = true;
                                break;
                            case Transaction.Detail.Statut.blPEmis:
                                if (ColName == ColMesurer.Name)
                                    reponse = false;

                                // Service-ordered and non-inventory categories skip the reserve
                                // test and may always be ordered and delivered here.
                                if (dtl.Categorie == null || (dtl.Categorie != null && dtl.Categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee && dtl.Categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire))
                                {
                                    // For example, a reserve of 0 or null opens ordering and
                                    // closes delivery.
                                    if (dtl.QteReserve == null || dtl.QteReserve <= 0)
                                    {
                                        if (ColName == ColCommander.Name)
                                            reponse = true;
                                        else if (ColName == ColLivrer.Name)
                                            reponse = false;
                                    }
                                    else
                                    {
                                        // Part of the line is reserved but the reservation doesn't
                                        // cover it all. For example, sold 10, shipped 2 and
                                        // reserved 5 gives 10 > 7, so the rest may be ordered and
                                        // the reserved part delivered.
                                        if (dtl.QteReserve != null && (decimal)dtl.QteReserve > 0 && dtl.Categorie != null && dtl.Categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable && (dtl.QteVendue == null ? 0 : (decimal)dtl.QteVendue) > (dtl.QteExpedie == null ? 0 : (decimal)dtl.QteExpedie) + (dtl.QteReserve == null ? 0 : (decimal)dtl.QteReserve))
                                        {
                                            if (ColName == ColCommander.Name)
                                                reponse = true;
                                            else if (ColName == ColLivrer.Name)
                                                reponse = true;
                                        }
                                        else
                                        {
                                            // The reservation covers what remains, or the category
                                            // has no reservation mode, so only delivery stays
                                            // open.
                                            if (ColName == ColCommander.Name)
                                                reponse = false;
                                            else if (ColName == ColLivrer.Name)
                                                reponse = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // Service-ordered or non-inventory categories may be ordered
                                    // and delivered whatever the reserve.
                                    if (ColName == ColCommander.Name)
                                        reponse = true;
                                    else if (ColName == ColLivrer.Name)
                                        reponse = true;
                                }

                                break;
                            // These partial or ready statuses refuse measuring. Ordering and
                            // delivery then depend on shipped, sold and reserved quantities.
                            case Transaction.Detail.Statut.Pexpedie:
                            case Transaction.Detail.Statut.pComplete:
                            case Transaction.Detail.Statut.pPretAPartir:
                            case Transaction.Detail.Statut.pretAPartir:
                                if (ColName == ColMesurer.Name)
                                    reponse = false;

                                // When everything sold has shipped, neither ordering nor
                                // delivering is allowed.
                                if ((decimal)dtl.QteExpedie >= (decimal)dtl.QteVendue)
                                {
                                    // For example, sold 10 and shipped 10 closes both ordering and
                                    // delivery.
                                    if (ColName == ColCommander.Name)
                                        reponse = false;
                                    else if (ColName == ColLivrer.Name)
                                        reponse = false;
                                }
                                else if ((dtl.QteReserve == null || dtl.QteReserve <= 0) && dtl.IgnorerLaReserve == false)
                                {
                                    // With no reserve and the reserve not ignored, ordering opens.
                                    // Delivery is allowed only for a category without inventory
                                    // management.
                                    if (ColName == ColCommander.Name)
                                        reponse = true;
                                    else if (dtl.Categorie != null && dtl.Categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire && ColName == ColLivrer.Name)
                                        reponse = true;
                                    else if (ColName == ColLivrer.Name)
                                        reponse = false;

                                }
                                else
                                {
                                    // This is the same test as for blPEmis. For example, sold 10,
                                    // shipped 3 and reserved 4 gives 10 > 7, so both ordering and
                                    // delivery stay open.
                                    if (dtl.QteReserve != null && (decimal)dtl.QteReserve > 0 && dtl.Categorie != null && dtl.Categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable && (dtl.QteVendue == null ? 0 : (decimal)dtl.QteVendue) > (dtl.QteExpedie == null ? 0 : (decimal)dtl.QteExpedie) + (dtl.QteReserve == null ? 0 : (decimal)dtl.QteReserve))
                                    {
                                        if (ColName == ColCommander.Name)
                                            reponse = true;
                                        else if (ColName == ColLivrer.Name)
                                            reponse = true;
                                    }
                                    else
                                    {
                                        // For example, sold 10, shipped 3 and reserved 7 gives 10
                                        // > 10, which is false, so only delivery stays open. The
                                        // same holds when the reserve is ignored and none exists.
                                        if (ColName == ColCommander.Name)
                                            reponse = false;
                                        else if (ColName == ColLivrer.Name)
                                            reponse = true;
                                    }
                                }

                                break;
                            // Transfers in progress or received leave measuring, ordering and
                            // delivering open.
                            case Transaction.Detail.Statut.transfertEnCours:
                            case Transaction.Detail.Statut.transfertRecu:
                            case Transaction.Detail.Statut.transfertPRecu:
                                if (ColName == ColMesurer.Name)
                                    reponse = true;
                                else if (ColName == ColCommander.Name)
                                    reponse = true;
                                else if (ColName == ColLivrer.Name)
                                    reponse = true;
                                break;
                            // A partly reserved line leaves measuring, ordering and delivering
                            // open.
                            case Transaction.Detail.Statut.Preserve:
                                if (ColName == ColMesurer.Name)
                                    reponse = true;
                                else if (ColName == ColCommander.Name)
                                    reponse = true;
                                else if (ColName == ColLivrer.Name)
                                    reponse = true;
                                break;
                        }
                    }

                    // This runs after the status loop so it overrides any status. A line that must
                    // be manufactured can't be delivered until manufacturing is finished.
                    if (dtl.DoitEtreFabriquer == true && dtl.FabricationTerminee == false)
                    {
                        if (ColName == ColLivrer.Name)
                            reponse = false;
                    }
                }
            }

            // Every column that reaches here gets true unless the status loop or the manufacturing
            // override changed it.
            return (reponse);
        }
    }
}
