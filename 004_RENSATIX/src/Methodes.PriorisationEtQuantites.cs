using DevExpress.Data.Filtering;
using DevExpress.Entity.Model;
using DevExpress.XtraEditors;
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.GetDatabase;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.Categories;
using static RENSATIX.Entites.Mesure;
using static RENSATIX.Entites.Parametre;
using static RENSATIX.Entites.Produit;
using static RENSATIX.Entites.Transaction.Detail;
using static RENSATIX.Entites.Transaction.Priorite;
using Produit = RENSATIX.Entites.Produit;
using Stock = RENSATIX.Entites.Stock;
using Succursale = RENSATIX.Entites.Succursale;
using Image = System.Drawing.Image;
using Priorite = RENSATIX.Entites.Transaction.Priorite;
using Devise = RENSATIX.Comptabilite.Devise;
using static RENSATIX.Langue;

namespace RENSATIX
{
    public static partial class Methodes
    {
        #region Autres

        /// <summary>
        /// This runs after a detail's quantity changes. It adds to or removes from the priority and
        /// reservation records by comparing the new QteVendue with qteVendueOriginal, according to
        /// the category's ModeDeReservation. Only the first matching case runs.
        /// </summary>
        public static void QteAprioriserPourDetailExistant2(
            MySqlCommand commande, StructInventaire inv, Detail dtl, Stock stck, Categories categorie, int? idStockOriginal, decimal? qteVendueOriginal,
            int idSucc, int idSuccursaleTransaction, int referenceTransaction)
        {
            // si la nouvelle qte vendue est null il faut mettre 0
            if (!dtl.QteVendue.HasValue) dtl.QteVendue = 0;

            // Si le detail est une priorisation sur une autre succursale, il faut ajouter l'inventaire de la succ qui vas desservir pour permettre
            // autant quantifier le besoin de priorisation stock
            if (idSuccursaleTransaction > 0 && idSucc == idSuccursaleTransaction) // vas ajouter l'inventaire de la tierce succursale
                inv.disponible += Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtAutresSuccursaleDesservi(
                commande, dtl.IdStock.GetValueOrDefault(), idSuccursaleTransaction, true).disponible;

            // A new detail on a stock numbered above 1 requests priority for the whole unshipped
            // quantity, whatever the category's reservation mode. This test runs before any
            // comparison with the original quantity.
            if (stck.numero > 1 && !idStockOriginal.HasValue) // Si nouveau detail: il faut ajouter au besoin de priorisation la quantité totale de se detail
            {
                // The quantity is QteVendue minus QteExpedie, so a line that is already partly
                // shipped only asks for what remains. A null QteExpedie counts as 0.
                EnregistrerPriorite2(commande, dtl.IdLigneTransaction, dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0), dtl.IdStock.Value, idSucc, referenceTransaction);
            }
            // si la nouvelle qte vendue est plus élévé que la qte vendue original
            // il faut alors générer le besoin de priorisation (adresse) relié a l'augmentation de la quantité qui ne retire pas du
            // stock qui est déjà réservé sur un autre detail du même doc. (Le stock est juste transferé) (pour les nouveaux detail)
            // On doit analyser le mode de reservation des stocks de la categorie pour determiner si l'augmentation de la qte doit generer un
            // nouveau besoin de priorisation (By adresse)
            else if (dtl.QteVendue.Value > (qteVendueOriginal.HasValue ? qteVendueOriginal.Value : 0))
            {
                // Only the increase is prioritised. Example: original 10 and new 15 give 5. A
                // missing original counts as 0, so the whole quantity is prioritised.
                decimal qtepriorise = dtl.QteVendue.Value - (qteVendueOriginal.HasValue ? qteVendueOriginal.Value : 0);
                if (categorie.ModeDeReservation == ModeReservation.genereStock)
                {
                    //generer besoin de priorisation pour la nouvelle qte
                    EnregistrerPriorite2(commande, dtl.IdLigneTransaction, qtepriorise, dtl.IdStock.Value, idSucc, referenceTransaction);
                }
                else if (categorie.ModeDeReservation == ModeReservation.reserveQteDisponible)
                {
                    // With no reservation yet on the line, the increase is replaced by the full
                    // unshipped quantity, so the first reservation covers the whole line and not
                    // just the change.
                    if (!dtl.QteReserve.HasValue) qtepriorise = dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0);
                    if (qtepriorise > 0)
                    {
                        if (inv.disponible > 0) // Reserver seulement s'il y a du disponible dans l'inventaire
                        {
                            decimal enmain = 0;
                            // The reservation is capped at what is available. Example: 8 wanted
                            // and 5 available records 5. When nothing is available, nothing is
                            // recorded and no deficit is kept.
                            if (inv.disponible > qtepriorise) //priorisation
                                enmain = qtepriorise;//priorisation
                            else //reservation
                                enmain = inv.disponible;  //priorisation
                            EnregistrerPriorite2(commande, dtl.IdLigneTransaction, enmain, dtl.IdStock.Value, idSucc, referenceTransaction);
                        }
                    }
                }
            }

            // si la nouvelle qte vendue est plus petit que la qte vendue original
            // il faut alors retirer les besoins de priorisation (adresse) relié a l'augmentation de la quantité, si la reservation du stock est requise seulement
            else if (qteVendueOriginal.HasValue && dtl.QteVendue.Value < qteVendueOriginal.Value)
            {
                // Si priorisation (adresse), il faut retirer les besoins de priorisation pour le montant de la diminution de la qte
                if (categorie.ModeDeReservation == ModeReservation.genereStock)
                {
                    // In genereStock mode the priority is reduced by exactly the decrease.
                    // Example: 10 down to 6 removes 4.
                    decimal qte = qteVendueOriginal.Value - dtl.QteVendue.Value;
                    // retirer 'qte' a la priorité en cours:
                    dtl.DeletePriorite2(commande, stck.id, qte, idSuccursaleTransaction, referenceTransaction);//priorisation
                }
                // si Reservation, il faut retirer les besoins de priorisation que s'il y avait une reservation faite AVANT
                // Exemple: la qte en main est 50, initialement la qté voulu etait 50, mais si seulement 45 etait en main a ce moment: la reserve etait de 45.
                // Maintenant la qte voulu passe a 20, mais il ne doit pas ajuste les besoins de priorisation reliés a la reserve. Genre on met le client en priorité avant les adresses.
                else if (categorie.ModeDeReservation == ModeReservation.reserveQteDisponible && dtl.QteReserve.HasValue)
                {
                    // Only the reservation beyond the new unshipped need is released. Example:
                    // reserve 45, sold 20 and shipped 0 release 25. With reserve 15 for the same
                    // line, nothing is released.
                    decimal qte = dtl.QteReserve.Value > (dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0)) ? dtl.QteReserve.Value - (dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0)) : 0;
                    if (qte > 0)
                        dtl.DeletePriorite2(commande, stck.id, qte, idSuccursaleTransaction, referenceTransaction); //priorisation
                }
                else if (categorie.ModeDeReservation == ModeReservation.reserveQteDisponible && !dtl.QteReserve.HasValue)
                {
                    // Note: Ceci s'applique pour les transaction actif (bon de cmd & inventaire)
                    if (dtl.QteVendue.Value > 0)
                    {
                        // A line with no reservation yet is reserved here even though its quantity
                        // went down. The amount is capped at the stock available and at the
                        // unshipped quantity.
                        if (inv.disponible > 0 && dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0) > 0) // Reserver seulement s'il y a du disponible dans l'inventaire
                        {
                            decimal enmain = 0;
                            if (inv.disponible > (dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0)))
                                enmain = dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0);
                            else
                                enmain = inv.disponible;
                            EnregistrerPriorite2(commande, dtl.IdLigneTransaction, enmain, dtl.IdStock.Value, idSucc, referenceTransaction);
                        }
                    }
                }
            }
            // si la qte vendue originale est identique a la nouvelle qte vendue
            // Cas spécifique pour la réservation SIMULTANÉ (Shopify)
            else if (qteVendueOriginal.HasValue && dtl.QteVendue.Value == qteVendueOriginal.Value)
            {
                // When the quantity is unchanged, only the part not yet shipped or reserved is
                // looked at. Example: sold 10, shipped 2 and reserved 5 leave 3 still to reserve.
                decimal qte = dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0) - (dtl.QteReserve.HasValue ? dtl.QteReserve.Value : 0); //Voir la réservation restante à assigner
                if (qte > 0)
                {
                    if (inv.disponible > 0) // Reserver seulement s'il y a du disponible dans l'inventaire
                    {
                        decimal enmain = 0;
                        // The rule is the same as above: reserve the smaller of the missing
                        // quantity and the stock available.
                        if (inv.disponible > qte)
                            enmain = qte;
                        else
                            enmain = inv.disponible;
                        EnregistrerPriorite2(commande, dtl.IdLigneTransaction, enmain, dtl.IdStock.Value, idSucc, referenceTransaction);
                    }
                }
            }
        }
        /// <summary>
        /// This follows the same rules as QteAprioriserPourDetailExistant2, but records through the
        /// Mobile methods with the extra context parameters. Unlike the other method, QteVendue is
        /// read without first replacing a null value, so a null quantity throws here.
        /// </summary>
        public static void QteAprioriserPourDetailExistantMobile(MySqlCommand commande, StructInventaire inv, Detail dtl, Stock stck, Categories categorie, int? idStockOriginal, decimal? qteVendueOriginal,
    int idSucc, int idSuccursaleTransaction, int referenceTransaction, Parametre param, List<Succursale> lstSucc, int idusager, string database, string address)

        {
            // A new GetDatabase2 instance is used here instead of the shared Singleton one.
            GetDatabase2 getDatabase = new GetDatabase2();


            // Si le detail est une priorisation sur une autre succursale, il faut ajouter l'inventaire de la succ qui vas desservir pour permettre
            // autant quantifier le besoin de priorisation stock
            if (idSuccursaleTransaction > 0 && idSucc == idSuccursaleTransaction) // vas ajouter l'inventaire de la tierce succursale
                inv.disponible += getDatabase.GetInventaire.GetInventaireParStckEtAutresSuccursaleDesservi(
                commande, dtl.IdStock.GetValueOrDefault(), idSuccursaleTransaction, true).disponible;

            if (stck.numero > 1 && !idStockOriginal.HasValue) // Si nouveau detail: il faut ajouter au besoin de priorisation la quantité totale de se detail
            {
                EnregistrerPrioriteMobile(commande, dtl.IdLigneTransaction, dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0), dtl.IdStock.Value, idSucc, referenceTransaction,
                    param, lstSucc, idusager, database, address);
            }
            // si la nouvelle qte vendue est plus élévé que la qte vendue original
            // il faut alors générer le besoin de priorisation (adresse) relié a l'augmentation de la quantité qui ne retire pas du
            // stock qui est déjà réservé sur un autre detail du même doc. (Le stock est juste transferé) (pour les nouveaux detail)
            // On doit analyser le mode de reservation des stocks de la categorie pour determiner si l'augmentation de la qte doit generer un
            // nouveau besoin de priorisation (By adresse)
            else if (dtl.QteVendue.Value > (qteVendueOriginal.HasValue ? qteVendueOriginal.Value : 0))
            {
                decimal qtepriorise = dtl.QteVendue.Value - (qteVendueOriginal.HasValue ? qteVendueOriginal.Value : 0);
                if (categorie.ModeDeReservation == ModeReservation.genereStock)
                {
                    //generer besoin de priorisation pour la nouvelle qte
                    EnregistrerPrioriteMobile(commande, dtl.IdLigneTransaction, qtepriorise, dtl.IdStock.Value, idSucc, referenceTransaction, param, lstSucc, idusager, database, address);
                }
                else if (categorie.ModeDeReservation == ModeReservation.reserveQteDisponible)
                {
                    // With no reservation yet, the full unshipped quantity is reserved, as in the
                    // non-mobile method.
                    if (!dtl.QteReserve.HasValue) qtepriorise = dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0);
                    if (qtepriorise > 0)
                    {
                        if (inv.disponible > 0) // Reserver seulement s'il y a du disponible dans l'inventaire
                        {
                            decimal enmain = 0;
                            if (inv.disponible > qtepriorise) //priorisation
                                enmain = qtepriorise;//priorisation
                            else //reservation
                                enmain = inv.disponible;  //priorisation
                            EnregistrerPrioriteMobile(commande, dtl.IdLigneTransaction, enmain, dtl.IdStock.Value, idSucc, referenceTransaction, param, lstSucc, idusager, database, address);
                        }
                    }
                }
            }

            // si la nouvelle qte vendue est plus petit que la qte vendue original
            // il faut alors retirer les besoins de priorisation (adresse) relié a l'augmentation de la quantité, si la reservation du stock est requise seulement
            else if (qteVendueOriginal.HasValue && dtl.QteVendue.Value < qteVendueOriginal.Value)
            {
                // Si priorisation (adresse), il faut retirer les besoins de priorisation pour le montant de la diminution de la qte
                if (categorie.ModeDeReservation == ModeReservation.genereStock)
                {
                    decimal qte = qteVendueOriginal.Value - dtl.QteVendue.Value;
                    // retirer 'qte' a la priorité en cours:
                    dtl.DeletePrioriteMobile(commande, stck.id, qte, idSuccursaleTransaction, referenceTransaction, idusager, param, lstSucc, database, address);//priorisation
                }
                // si Reservation, il faut retirer les besoins de priorisation que s'il y avait une reservation faite AVANT
                // Exemple: la qte en main est 50, initialement la qté voulu etait 50, mais si seulement 45 etait en main a ce moment: la reserve etait de 45.
                // Maintenant la qte voulu passe a 20, mais il ne doit pas ajuste les besoins de priorisation reliés a la reserve. Genre on met le client en priorité avant les adresses.
                else if (categorie.ModeDeReservation == ModeReservation.reserveQteDisponible && dtl.QteReserve.HasValue)
                {
                    // This releases only the reservation above the new unshipped need. Example:
                    // reserve 45 and unshipped 20 release 25.
                    decimal qte = dtl.QteReserve.Value > (dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0)) ? dtl.QteReserve.Value - (dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0)) : 0;
                    if (qte > 0)
                        dtl.DeletePrioriteMobile(commande, stck.id, qte, idSuccursaleTransaction, referenceTransaction, idusager, param, lstSucc, database, address); //priorisation
                }
                else if (categorie.ModeDeReservation == ModeReservation.reserveQteDisponible && !dtl.QteReserve.HasValue)
                {
                    // Note: Ceci s'applique pour les transaction actif (bon de cmd & inventaire)
                    if (dtl.QteVendue.Value > 0)
                    {
                        if (inv.disponible > 0 && dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0) > 0) // Reserver seulement s'il y a du disponible dans l'inventaire
                        {
                            decimal enmain = 0;
                            if (inv.disponible > (dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0)))
                                enmain = dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0);
                            else
                                enmain = inv.disponible;
                            EnregistrerPrioriteMobile(commande, dtl.IdLigneTransaction, enmain, dtl.IdStock.Value, idSucc, referenceTransaction, param, lstSucc, idusager, database, address);
                        }
                    }
                }
            }
            // si la qte vendue originale est identique a la nouvelle qte vendue
            // Cas spécifique pour la réservation SIMULTANÉ (Shopify)
            else if (qteVendueOriginal.HasValue && dtl.QteVendue.Value == qteVendueOriginal.Value)
            {
                // Unchanged quantity: the remainder to reserve is sold minus shipped minus
                // reserved, capped at the stock available.
                decimal qte = dtl.QteVendue.Value - (dtl.QteExpedie.HasValue ? dtl.QteExpedie.Value : 0) - (dtl.QteReserve.HasValue ? dtl.QteReserve.Value : 0); //Voir la réservation restante à assigner
                if (qte > 0)
                {
                    if (inv.disponible > 0) // Reserver seulement s'il y a du disponible dans l'inventaire
                    {
                        decimal enmain = 0;
                        if (inv.disponible > qte)
                            enmain = qte;
                        else
                            enmain = inv.disponible;
                        EnregistrerPrioriteMobile(commande, dtl.IdLigneTransaction, enmain, dtl.IdStock.Value, idSucc, referenceTransaction, param, lstSucc, idusager, database, address);
                    }
                }
            }
        }
        /// <summary>
        /// Rounds qte in place to a valid sale quantity. The order of checks matters: a lot sale
        /// comes first, then the box or multiple-of rule, then the piece rule for the category.
        /// </summary>
        public static void AjusterQuantite(Produit produit, Stock stck, Categories categorie, ref decimal qte, bool ignorerSeventEnLot = false, bool ignorerAjustementBoite = false)
        {
            decimal qteParBoite = 0;
            // A configured multiple-of value takes precedence over the stock's box content.
            // Without a product, the box size stays 0 and box rounding is skipped.
            if (produit != null && produit.ControleQuantite == Produit.ControleDeLaQuantite.seVendEnMultipleDe && produit.EnMultipleDe.HasValue) qteParBoite = produit.EnMultipleDe.Value;
            else if (stck != null && produit != null) qteParBoite = stck.ContenantTotal;

            if (!ignorerSeventEnLot && stck != null && stck.SeVendEnLot)
            {
                // For stock sold as a lot, the quantity is forced to everything on hand, whatever
                // was asked for.
                StructInventaire inventaire = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStck(stck.id, false);
                qte = inventaire.enmain;
            }
            else if (produit != null && stck != null && produit.ControleQuantite != Produit.ControleDeLaQuantite.aucun && qteParBoite > 0 && !ignorerAjustementBoite)
            {
                if (ignorerAjustementBoite && stck.NbreUnite > 0)
                {
                    decimal newqte = qte;
                    decimal qteperunite = qteParBoite / stck.NbreUnite;
                    // The quotient is rounded to 4 decimals before Ceiling, so a tiny division
                    // error such as 3.00001 pieces does not add a whole extra piece.
                    decimal dec = (newqte >= 0) ? Math.Ceiling(Math.Round(newqte / qteperunite, 4, MidpointRounding.AwayFromZero)) : Math.Floor(Math.Round(newqte / qteperunite, 4, MidpointRounding.AwayFromZero));
                    dec = dec * qteperunite;
                    qte = Math.Round(dec, 4, MidpointRounding.AwayFromZero);
                }
                else
                {
                    decimal newqte = qte;
                    // Positive quantities round up to whole boxes and negative ones round down, so
                    // returns also move by whole boxes. Example: 23 with a box of 10 gives 30, and
                    // -23 gives -30.
                    decimal dec = (newqte >= 0) ? Math.Ceiling(newqte / qteParBoite) : Math.Floor(newqte / qteParBoite);
                    qte = Math.Round(qteParBoite * dec, 4, MidpointRounding.AwayFromZero);
                }
            }
            else if (categorie != null && categorie.CalculQuantite == Categories.CalculDeLaQuantite.ajusterAuMorceau && produit != null && stck != null &&
                stck.NbreUnite > 0 && stck.ContenantTotal > 0)
            {
                decimal quantite = qte;
                // Piece size is the box content divided by the unit count. Example: 20 per box and
                // 8 pieces gives 2.5, so 6 rounds up to 7.5.
                decimal qteparmorceau = stck.ContenantTotal / stck.NbreUnite;
                decimal dec = (quantite >= 0) ? Math.Ceiling(Math.Round(quantite / qteparmorceau, 4, MidpointRounding.AwayFromZero)) : Math.Floor(Math.Round(quantite / qteparmorceau, 4, MidpointRounding.AwayFromZero));
                dec = dec * qteparmorceau;
                qte = Math.Round(dec, 4, MidpointRounding.AwayFromZero);
            }
        }
        /// <summary>
        /// This does the same as AjusterQuantite but reads inventory through the given command.
        /// Here the box branch also runs when ignorerAjustementBoite is set, and then rounds to
        /// single pieces.
        /// </summary>
        public static void AjusterQuantite2(MySqlCommand commande, Produit produit, Stock stck, Categories categorie, ref decimal qte, bool ignorerSeventEnLot = false, bool ignorerAjustementBoite = false)
        {
            decimal qteParBoite = 0;
            if (produit != null && produit.ControleQuantite == Produit.ControleDeLaQuantite.seVendEnMultipleDe && produit.EnMultipleDe.HasValue) qteParBoite = produit.EnMultipleDe.Value;
            else if (stck != null && produit != null) qteParBoite = stck.ContenantTotal;

            if (!ignorerSeventEnLot && stck != null && stck.SeVendEnLot)
            {
                StructInventaire inventaire = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStck(commande, stck.id, false);
                qte = inventaire.enmain;
            }
            else if (produit != null && stck != null && produit.ControleQuantite != Produit.ControleDeLaQuantite.aucun && qteParBoite > 0)
            {
                // When box adjustment is ignored and the unit count is known, the quantity rounds
                // to whole pieces instead of whole boxes.
                if (ignorerAjustementBoite && stck.NbreUnite > 0)
                {
                    decimal newqte = qte;
                    decimal qteperunite = qteParBoite / stck.NbreUnite;
                    decimal dec = (newqte >= 0) ? Math.Ceiling(Math.Round(newqte / qteperunite, 4, MidpointRounding.AwayFromZero)) : Math.Floor(Math.Round(newqte / qteperunite, 4, MidpointRounding.AwayFromZero));
                    dec = dec * qteperunite;
                    qte = Math.Round(dec, 4, MidpointRounding.AwayFromZero);
                }
                else
                {
                    decimal newqte = qte;
                    decimal dec = (newqte >= 0) ? Math.Ceiling(newqte / qteParBoite) : Math.Floor(newqte / qteParBoite);
                    qte = Math.Round(qteParBoite * dec, 4, MidpointRounding.AwayFromZero);
                }
            }
            else if (categorie != null && categorie.CalculQuantite == Categories.CalculDeLaQuantite.ajusterAuMorceau && produit != null && stck != null &&
                stck.NbreUnite > 0 && stck.ContenantTotal > 0)
            {
                decimal quantite = qte;
                decimal qteparmorceau = stck.ContenantTotal / stck.NbreUnite;
                decimal dec = (quantite >= 0) ? Math.Ceiling(Math.Round(quantite / qteparmorceau, 4, MidpointRounding.AwayFromZero)) : Math.Floor(Math.Round(quantite / qteparmorceau, 4, MidpointRounding.AwayFromZero));
                dec = dec * qteparmorceau;
                // The piece result is kept to 2 decimals here, where the other overload keeps 4.
                qte = Math.Round(dec, 2, MidpointRounding.AwayFromZero);
            }
        }
        /// <summary>
        /// This overload takes the box data as plain values. piedCarreTotal is the box size and
        /// qteParBoite is the piece count used for the piece size.
        /// </summary>
        public static void AjusterQuantite(bool boiteComplete, bool multipleDe, decimal piedCarreTotal, decimal qteParBoite, Categories cat, ref decimal qte, bool ignorerAjustementBoite = false)
        {
            if (boiteComplete | multipleDe && piedCarreTotal > 0) // Selon le cas: loi poussé a la boite complete ou au multiple de, recalculer la quantité achetée 
                                                                  // CAS spécial pour les stock aux morceau: Dans le contexte d'un client générique, il mettre la surface aux morceau, mais on de cosindere pas comme rammessage de boites exact
                                                                  // On doit prendre ce reste pour 1 boite complete.
            {
                if (ignorerAjustementBoite && qteParBoite > 0)
                {
                    decimal qteperunite = piedCarreTotal / qteParBoite;
                    decimal dec = (qte >= 0) ? Math.Ceiling(Math.Round(qte / qteperunite, 4, MidpointRounding.AwayFromZero)) : Math.Floor(Math.Round(qte / qteperunite, 4, MidpointRounding.AwayFromZero));
                    dec = dec * qteperunite;
                    // The piece result is not rounded to 4 decimals here, so any division
                    // remainder is kept.
                    qte = dec;
                }
                else
                {
                    decimal newqte = qte;
                    // Unlike the other overloads, rounding here is always Ceiling, so a negative
                    // quantity moves toward zero. Example: -23 with a box of 10 gives -20.
                    decimal dec = Math.Ceiling(newqte / piedCarreTotal);
                    qte = Math.Round(piedCarreTotal * dec, 4, MidpointRounding.AwayFromZero);
                }
            }
            else if (cat != null && cat.CalculQuantite == Categories.CalculDeLaQuantite.ajusterAuMorceau && piedCarreTotal > 0 && qteParBoite > 0)// Cas spécial pour les stock aux morceau: Dans le contexte d'un client générique, il mettre la surface aux morceau, mais on de cosindere pas comme rammessage de boites exact
            {
                // Piece size is the box size divided by the piece count. Example: 15 and 6 give
                // 2.5 per piece.
                decimal qteperunite = piedCarreTotal / qteParBoite;
                decimal dec = (qte >= 0) ? Math.Ceiling(Math.Round(qte / qteperunite, 4, MidpointRounding.AwayFromZero)) : Math.Floor(Math.Round(qte / qteperunite, 4, MidpointRounding.AwayFromZero));
                dec = dec * qteperunite;
                qte = dec;
            }
        }
        public static void UpdateTotalInstallationDetaille(int idProduit, int idStck, decimal vieuxPrix, decimal nouveauPrix, int idLigneTransac, ProfitabiliteDetail prof)
        {
        }
        public static void QteEnMainModifieReajusterPriorite(int idStck, int idSucc)
        {
            // Quantities are compared in the inventory reservation mode, for this stock and branch
            // only.
            StructInventaire inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(idStck, idSucc, true);
            List<Priorite> priorites = Singleton.GetInstance.GetDatabase.GetPriorite.GetPrioriteParStckEtSucc(idStck, idSucc, Priorite.ReserveSur.inventaire);

            // Nothing changes when the priorities fit within the quantity on hand, or when there
            // are no priorities at all, since an empty sum is 0.
            if (priorites.Sum(p => p.Quantite) > inv.enmain) // Si la somme des priorisation est plus grande, retirer la priorite
            {
                // Excess to release is the sum of the priorities minus the quantity on hand.
                // Example: priorities of 30 and 25 against 40 on hand give 15 to remove.
                decimal nouvelleqte = priorites.Sum(p => p.Quantite) - inv.enmain;
                // Priorities with the highest Ordre are cut first, so those with the lowest Ordre
                // keep their quantity longest.
                priorites = priorites.OrderByDescending(p => p.Ordre).ToList();
                foreach (Priorite prio in priorites)
                {
                    // A priority is deleted only when the remaining excess is strictly greater
                    // than its quantity. When they are equal, it is updated to zero instead of
                    // being deleted.
                    if (nouvelleqte > prio.Quantite)//Supprimer la prio au complet
                    {
                        nouvelleqte -= prio.Quantite;
                        prio.Delete(true);
                    }
                    else // Retirer le nombre exacte
                    {
                        prio.UpdateQte(prio.Quantite - nouvelleqte, true);
                        nouvelleqte = 0;
                    }
                    // The loop stops as soon as the excess is used up, so priorities with a lower
                    // Ordre are never touched.
                    if (nouvelleqte <= 0) break; // vaut mieux calculer qu'attendre la dernière étape a supprimer
                }
            }
        }
        public static stCalcul CalculDeLaQuantite(decimal piedCarreTotal, decimal nbreUnite, decimal quantite)
        {
            var retour = new stCalcul();
            decimal boit = 0;
            decimal unit;
            // With a zero box size, boit stays 0, so the result is 0 boxes and 0 units rather than
            // a division error.
            if (piedCarreTotal != 0) boit = quantite / piedCarreTotal;
            // Whole boxes are truncated toward zero for both signs, then made positive. Example:
            // -2.5 boxes gives Boite 2.
            retour.Boite = (boit >= 0) ? Math.Floor(boit) : Math.Ceiling(boit);
            retour.Boite = Math.Abs(retour.Boite);
            // The fractional box is turned into loose units. Example: 25 over a box of 10 with 8
            // units gives 2 boxes and 0.5 * 8 = 4 units. A negative remainder gives the same
            // absolute unit count.
            decimal d = boit - Math.Truncate(boit);
            unit = Math.Round((d * nbreUnite), 0, MidpointRounding.AwayFromZero);
            // Unit is rounded to a whole count, away from zero at the half.
            retour.Unite = Math.Abs(unit);
            return retour;
        }
        #endregion
        #region Images
        /// <summary>
        /// Permet de connaitre le format de l'image envoyé en paramettre.
        /// </summary>
        /// <param name="img">Image recherché.</param>
        /// <example>ImageFormat imgFormat = GetImageFormat(bmp);
        /// switch (imgFormat) { case ImageFormat.Jpeg: break; }</example>
        public static System.Drawing.Imaging.ImageFormat GetImageFormat(Image img)
        {
            // Formats are matched by RawFormat, in order. Any format not listed falls through to
            // Wmf.
            if (img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg))
                return System.Drawing.Imaging.ImageFormat.Jpeg;
            else if (img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Bmp))
                return System.Drawing.Imaging.ImageFormat.Bmp;
            else if (img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Png))
                return System.Drawing.Imaging.ImageFormat.Png;
            else if (img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Emf))
                return System.Drawing.Imaging.ImageFormat.Emf;
            else if (img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Exif))
                return System.Drawing.Imaging.ImageFormat.Exif;
            else if (img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Gif))
                return System.Drawing.Imaging.ImageFormat.Gif;
            else if (img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Icon))
                return System.Drawing.Imaging.ImageFormat.Icon;
            else if (img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.MemoryBmp))
                return System.Drawing.Imaging.ImageFormat.MemoryBmp;
            else if (img.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Tiff))
                return System.Drawing.Imaging.ImageFormat.Tiff;
            else
                return System.Drawing.Imaging.ImageFormat.Wmf;
        }

        #endregion

        #region Calcul Profit

        /// <summary>
        /// Permet de trouver la marge profit necessaire pour la category/fourn/fab selectionné avec les resultats en double  
        /// </summary>
        /// <param name="profitSurEscompte">True : margeprofitvaleur = escompte et margeprofitpourcentage = marge profit, False : escompte = 0 et marge profit = marge profit</param>
        /// <returns>return Tuple (MargeProfitValeur,  MargeProfitPourcentage</returns>
        public static (decimal prixSurEscompte, decimal marge) DeterminerMargeProfit(decimal cout, decimal prix, decimal provision, int idCategorie, string numeroFournisseur,
            MontantValide mtnValide, bool affMsgInventaire, TypeConversion conversionMetreCarre, string? fabricant, bool deviseEtrangere = false, decimal exchRate = 0, int idproduit = 0)
        {
            // Returns (discounted price, margin). Only one of the two is filled, depending on
            // mtnValide.
            Parametre.Comptabilite? paramComptable = null;
            Devise? devise = null;
            //Le produit entré peut être en devise etrangère, vérifier s'il en est de même avec le fournisseur
            Comptabilite.Fournisseur? fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(numeroFournisseur);
            // A foreign-currency cost is divided by the exchange rate and rounded to cents before
            // any other step. exchRate must not be 0 when deviseEtrangere is true.
            if(deviseEtrangere)
            {
                //Conversion : diviser la valeur par le taux de change et arrondir le résultat (pas besoin de controller le multiplicateur car CAD et 
                // cad est toujours le meme conversion)
                paramComptable = new Parametre.Comptabilite();
                // The default currency is loaded only here, and its IsoCode is used in the
                // prompts. It is left null when the currency is not foreign.
                devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(paramComptable.IdDeviseDefaut);
                cout = Math.Round(cout / exchRate, 2, MidpointRounding.AwayFromZero);
                // For metrecarre, the cost already converted is divided again by 10.764 and
                // rounded to cents, so it is rounded twice.
                if (conversionMetreCarre == TypeConversion.metrecarre) cout = Math.Round(cout / 10.764m, 2, MidpointRounding.AwayFromZero);
            }
            ////Vérifier le pmp et mettre le cout dans la meme unité que le prix pour la bonne insertion des marge prfoit
            if(conversionMetreCarre == TypeConversion.pmp)
            {
                // For pmp, the cost is converted into the product's own unit of measure so it
                // matches the price. The cost is left as is when the product is not found or the
                // conversion fails.
                Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idproduit, null, null, true);
                if(prod != null)
                {
                    (bool, decimal) converti = ConvertirPrix(prod, cout, Mesure.TypeUniteMesure.pmp, Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure);
                    if (converti.Item1) cout = converti.Item2;
                }
            }
            // The user is asked only when a price already exists. Answering No returns (0, 0),
            // which callers cannot tell apart from a computed zero.
            if (mtnValide == MontantValide.cout && prix > 0)
            {
                string message = "";

                if (deviseEtrangere)
                {
                    if(conversionMetreCarre == TypeConversion.metrecarre)
                    {
                        if (IsAnglais())
                            message = $"Do you want to change the retail price{(affMsgInventaire ? " in inventory" : string.Empty)} based on {devise.IsoCode} square feet cost ({cout.ToString("C")})?";
                        else
                            message = $"Voulez-vous modifier le prix de détail{(affMsgInventaire ? " dans l'inventaire" : string.Empty)} basé sur le coût {devise.IsoCode} en pied carré ({cout.ToString("C")})?";

                    }
                    else
                    {
                        if (IsAnglais())
                            message = $"Do you want to change the retail price{(affMsgInventaire ? " in inventory" : string.Empty)} based on {devise.IsoCode} cost ({cout.ToString("C")})?";
                        else
                            message = $"Voulez-vous modifier le prix de détail{(affMsgInventaire ? " dans l'inventaire" : string.Empty)} basé sur le coût {devise.IsoCode} ({cout.ToString("C")})?";

                    }
                }
                else
                {
                    if (IsAnglais())
                        message = $"Do you want to change the retail price{(affMsgInventaire ? " in inventory" : string.Empty)}?";
                    else
                        message = $"Voulez-vous modifier le prix de détail{(affMsgInventaire ? " dans l'inventaire" : string.Empty)}?";
                }
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return (0, 0);
            }

            decimal prixSurEscompte = 0;
            decimal marge = 0;
            Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == idCategorie);
            // Without a supplier, a cost-based margin still uses the category's formula, as in the
            // last branch below.
            if (cat != null && fournisseur != null)
            {
                Categories.MargeProfit? mp = Singleton.GetInstance.GetDatabase.GetCategorie.GetMargeProfit(cat.IdCategorie, fournisseur.IdFournisseur, fabricant!);
                // With no margin row for this category, supplier and maker, the category's own
                // CalculProfit is used.
                if (mp == null && mtnValide == MontantValide.cout)
                {
                    marge = CalculDetail(cout, cat.CalculProfit, provision);
                    // Negative results are clamped to 0, so the caller never receives a negative
                    // margin.
                    if (marge <= 0) marge = 0;
                }
                else if (mp != null)
                {
                    // A positive MajCout on the row overrides the category formula. A zero or
                    // missing value falls back to CalculProfit.
                    if (mtnValide == MontantValide.cout && mp.MajCout.HasValue && mp.MajCout.Value > 0)
                    {
                        marge = CalculDetail(cout, mp.MajCout.Value, provision);
                        if (marge <= 0) marge = 0;
                    }
                    else if (mtnValide == MontantValide.cout)
                    {
                        marge = CalculDetail(cout, cat.CalculProfit, provision);
                        if (marge <= 0) marge = 0;
                    }
                    else if (mtnValide == MontantValide.prix && mp.EscPrix.HasValue)
                    {
                        string message = "";
                        if (IsAnglais())
                            message = $"Do you want to change the cost{(affMsgInventaire ? " in inventory" : string.Empty)}?";
                        else
                            message = $"Voulez-vous modifier le coût{(affMsgInventaire ? " dans l'inventaire" : string.Empty)}?";

                        // The cost prompt is skipped when there is no cost yet.
                        if (cout > 0 && MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return (0, 0);
                        // The first discount is rounded to cents. Example: price 100 with EscPrix
                        // 0.25 gives 75.
                        prixSurEscompte = prix - Math.Round((prix * mp.EscPrix.Value), 2, MidpointRounding.AwayFromZero);
                        if (mp.EscAdditionnel.HasValue && mp.EscAdditionnel.Value > 0)
                            prixSurEscompte -= prixSurEscompte * mp.EscAdditionnel.Value;
                        if (prixSurEscompte <= 0) prixSurEscompte = 0;
                    }
                }
            }
            else if (cat != null && mtnValide == MontantValide.cout)
            {
                marge = CalculDetail(cout, cat.CalculProfit, provision);
                if (marge <= 0) marge = 0;
            }
            return (prixSurEscompte, marge);



        }

        #endregion
    }
}
