/*
 * Converts supplier catalogue prices and client order quantities between units of measure (box,
 * each, square foot, square yard, linear foot, metre and foot), and processes client requests to
 * adjust or cancel an order line. One GetReelCostEtPrix overload finds the product, its unit and
 * its latest stock record in the database itself; the other takes the unit, container quantity and
 * width from the caller and makes no lookups. Both change MSRP and Cout on the supplier product
 * object in place. GetQteReelleFournisseur does the matching quantity conversion and reads stock
 * through a MySqlCommand the caller supplies. Container size comes from the latest stock record
 * when it is positive and otherwise from the supplier's QteTotal, and the product's own width is
 * preferred over the supplier's width.
 */
using MySqlConnector;
using RENSATIX.CatalalogueProduitFournisseur;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction.Detail;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using static RENSATIX.Entites.Vehicule;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Loads the client order detail linked to a transaction line and either approves a pending
        /// quantity adjustment or passes a pending cancellation on to the catalogue status update.
        /// When no detail is found for the line, or neither request matches its flag, nothing is
        /// written.
        /// </summary>
        public static void TraiterDemandeModificationAnnulation(bool modification, bool annulation, int idlignetransaction, int? idusagerapprouve = null, string database = null, string address = null)
        {
            Entites.GetDatabase maBd = new Entites.GetDatabase();
            // A null approver falls back to the signed-in user's id, so the Value read further
            // down always has a value.
            if (idusagerapprouve == null) idusagerapprouve = Auth.Usager.Id;
            CommandeClient cmdclient = maBd.GetFacturation.GetDetailCommandeClientParIdLigneTransaction(idlignetransaction, database, address);
            // The adjustment branch is tested first. When an adjustment is pending and
            // modification is true, the cancellation branch is skipped even if the quantity check
            // below fails and nothing gets approved.
            if (cmdclient != null && cmdclient.DemandeAjustement && modification)
            {
                Transaction.Detail oDetail = maBd.GetFacturation.GetDetailParId(idlignetransaction, database, address);
                // Approval needs the sold quantity on the transaction line to equal the requested
                // quantity exactly. A null QteVendue counts as 0, so such a line only matches a
                // request for 0.
                if (oDetail.QteVendue.GetValueOrDefault() == cmdclient.QteACommander)
                {
                    cmdclient.DemandeAjustement = false;
                    cmdclient.AjustementApprouve = true;
                    cmdclient.DateApprouve = DateTime.Now;
                    cmdclient.IdUsagerApprouve = idusagerapprouve.Value;
                    // The detail row is saved as approved before the catalogue status is updated,
                    // and the same detail and client ids are passed on.
                    cmdclient.Update(database, address);
                    CatalogueProduit.UpdateStatutDemandeApprobationClient(oDetail.IdTransaction, true, false, string.Empty, cmdclient.IdDetailCommandeClient, cmdclient.IdUsagerClient.GetValueOrDefault());
                }
            }
            else if (cmdclient != null && cmdclient.DemandeAnnulation && annulation)
            {
                // Cancellation reuses the same status update with the third flag set to true, and
                // the detail row itself is not changed here.
                CatalogueProduit.UpdateStatutDemandeApprobationClient(cmdclient.IdTransaction, true, true, string.Empty, cmdclient.IdDetailCommandeClient, cmdclient.IdUsagerClient.GetValueOrDefault());
            }
        }


        /// <summary>
        /// Turns a supplier's MSRP and Cout from the supplier's unit into the unit of the matching
        /// internal product. The product is found through the supplier's code mapping first and
        /// then by product number. Container sizes come from the latest stock record and widths
        /// from the product. When the product or its unit can't be found, or no branch matches,
        /// both prices are left as they were.
        /// </summary>
        public static void GetReelCostEtPrix(ref CatalogueProduit.Product prodfournisseur, string unitemesureFournisseur, RENSATIX.Entites.Mesure.TypeUniteMesure? typeMesureFournisseur, Fournisseur fourn, string database = null, string address = null)
        {
            Entites.GetDatabase maBd = new Entites.GetDatabase();
            // Without a company product code there is nothing to match, so the prices stay
            // unchanged.
            if (prodfournisseur == null || string.IsNullOrWhiteSpace(prodfournisseur.CodeProduitCompagnie)) return;
            Produit prod = null;
            if (fourn != null)
            {
                // The supplier-specific mapping is tried only when a supplier is given, and it is
                // tried before any lookup by number.
                Produit.ProduitFournisseur prodfourn = maBd.GetProduit.GetProduitFournisseurParCodeEtIdFournisseur(prodfournisseur.CodeProduitCompagnie, fourn.IdFournisseur, database, address, true);
                if (prodfourn != null)
                {
                    prod = maBd.GetProduit.GetProduitParId(prodfourn.IdProduit, database, address, true);
                }
            }
            // Fallback: the company product code is looked up directly as an internal product
            // number.
            if (prod == null) prod = maBd.GetProduit.GetProduitParNumero(prodfournisseur.CodeProduitCompagnie, database, address, true);
            if (prod == null) return;
            // The internal product's unit decides the target of the conversion, so a product with
            // no known unit exits with the prices untouched.
            Mesure mes = maBd.GetUniteVente.GetMesureParId(prod.uniteMesure, database, address, true);
            if (mes == null) return;
            // The supplier unit can arrive as free text instead of a typed unit. These lists hold
            // the text codes treated as containers and as surface quantities.
            List<string> unitemesureSkid = new List<string> { "BTE", "CH", "EA" };
            List<string> unitemesureQte = new List<string> { "VC", "SQYD", "SYD", "PC", "PI2", "SQFT", "SFT" };
            // Only the first matching branch runs. In each test the typed supplier unit and the
            // text code are alternatives (&& binds tighter than ||), so a text code such as "BTE"
            // matches even when the typed unit is null or something else.
            if ((mes.TypeMesure == Mesure.TypeUniteMesure.piedcarre || mes.TypeMesure == Mesure.TypeUniteMesure.vergecarre || mes.TypeMesure == Mesure.TypeUniteMesure.piedlineraire) &&
            (typeMesureFournisseur != null && (typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.boite || typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.chaque) ||
            unitemesureSkid.Contains(unitemesureFournisseur.ToUpper())))
            {
                //divise par le stock
                Stock currentstock = maBd.GetStock.GetDernierStockPourUnProduit(prod.id, database, address, true);
                // The latest stock container total has priority over the supplier's QteTotal. When
                // both are 0 or below, the prices are not divided.
                if (currentstock != null && currentstock.ContenantTotal > 0)
                {
                    // Price per container spread over its contents: MSRP 100.00 with
                    // ContenantTotal 40 gives 2.50. Each price is rounded to 2 decimals away from
                    // zero, so 0.125 becomes 0.13.
                    prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP / currentstock.ContenantTotal, 2, MidpointRounding.AwayFromZero);
                    prodfournisseur.Cout = Math.Round(prodfournisseur.Cout / currentstock.ContenantTotal, 2, MidpointRounding.AwayFromZero);
                }
                else if (prodfournisseur.QteTotal > 0)
                {
                    prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP / prodfournisseur.QteTotal, 2, MidpointRounding.AwayFromZero);
                    prodfournisseur.Cout = Math.Round(prodfournisseur.Cout / prodfournisseur.QteTotal, 2, MidpointRounding.AwayFromZero);
                }
            }
            else if ((mes.TypeMesure == Mesure.TypeUniteMesure.boite || mes.TypeMesure == Mesure.TypeUniteMesure.chaque) &&
            (typeMesureFournisseur != null && (typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedcarre || typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.vergecarre || typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineraire) ||
             unitemesureQte.Contains(unitemesureFournisseur.ToUpper())))
            {
                //multiplie par le stock
                Stock currentstock = maBd.GetStock.GetDernierStockPourUnProduit(prod.id, database, address, true);
                if (currentstock != null && currentstock.ContenantTotal > 0)
                {
                    // The reverse case, a price per surface unit scaled up to a whole container:
                    // Cout 2.50 with ContenantTotal 40 gives 100.00.
                    prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP * currentstock.ContenantTotal, 2, MidpointRounding.AwayFromZero);
                    prodfournisseur.Cout = Math.Round(prodfournisseur.Cout * currentstock.ContenantTotal, 2, MidpointRounding.AwayFromZero);
                }
                else if (prodfournisseur.QteTotal > 0)
                {
                    prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP * prodfournisseur.QteTotal, 2, MidpointRounding.AwayFromZero);
                    prodfournisseur.Cout = Math.Round(prodfournisseur.Cout * prodfournisseur.QteTotal, 2, MidpointRounding.AwayFromZero);
                }
            }
            else if (mes.TypeMesure == Mesure.TypeUniteMesure.piedcarre &&
            (typeMesureFournisseur != null && typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineraire || unitemesureFournisseur.ToUpper() == "PL" || unitemesureFournisseur.ToUpper() == "LF"))
            {
                // The supplier's width is the default, and a positive width on the internal
                // product replaces it. When neither width is positive, the prices stay unchanged.
                decimal largeur = prodfournisseur.Largeur;
                if (prod.Largeur > 0) largeur = Convert.ToDecimal(prod.Largeur);
                if (largeur > 0)
                {
                    // Trace: Cout 3.00 with largeur 144 gives 3.00 × 12 = 36.00.
                    prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP * (largeur / 12), 2, MidpointRounding.AwayFromZero);
                    prodfournisseur.Cout = Math.Round(prodfournisseur.Cout * (largeur / 12), 2, MidpointRounding.AwayFromZero);
                }
            }
            else if (mes.TypeMesure == Mesure.TypeUniteMesure.vergecarre &&
            (typeMesureFournisseur != null && typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineraire || unitemesureFournisseur.ToUpper() == "PL" || unitemesureFournisseur.ToUpper() == "LF"))
            {
                decimal largeur = prodfournisseur.Largeur;
                if (prod.Largeur > 0) largeur = Convert.ToDecimal(prod.Largeur);
                if (largeur > 0)
                {
                    // Same width factor times 9: Cout 3.00 with largeur 144 gives 3.00 × 12 × 9 =
                    // 324.00.
                    prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP * (largeur / 12) * 9, 2, MidpointRounding.AwayFromZero);
                    prodfournisseur.Cout = Math.Round(prodfournisseur.Cout * (largeur / 12) * 9, 2, MidpointRounding.AwayFromZero);
                }
            }
            else if (mes.TypeMesure == Mesure.TypeUniteMesure.piedlineraire &&
            (typeMesureFournisseur != null && typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.vergecarre || unitemesureFournisseur.ToUpper() == "VC" || unitemesureFournisseur.ToUpper() == "SQYD" || unitemesureFournisseur.ToUpper() == "SYD"))
            {
                decimal largeur = prodfournisseur.Largeur;
                if (prod.Largeur > 0) largeur = Convert.ToDecimal(prod.Largeur);
                if (largeur > 0)
                {
                    // Trace: Cout 18.00 with largeur 144 gives 18 / 9 × 12 / 144 ≈ 0.1667, rounded
                    // to 0.17.
                    prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP / 9 * 12 / largeur, 2, MidpointRounding.AwayFromZero);
                    prodfournisseur.Cout = Math.Round(prodfournisseur.Cout / 9 * 12 / largeur, 2, MidpointRounding.AwayFromZero);
                }
            }
            else if (mes.TypeMesure == Mesure.TypeUniteMesure.piedlineraire &&
            (typeMesureFournisseur != null && typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedcarre || unitemesureFournisseur.ToUpper() == "PC" || unitemesureFournisseur.ToUpper() == "PI2" || unitemesureFournisseur.ToUpper() == "SQFT" || unitemesureFournisseur.ToUpper() == "SFT"))
            {
                decimal largeur = prodfournisseur.Largeur;
                if (prod.Largeur > 0) largeur = Convert.ToDecimal(prod.Largeur);
                if (largeur > 0)
                {
                    // Trace: Cout 2.00 with largeur 144 gives 2 × 12 / 144 ≈ 0.1667, rounded to
                    // 0.17.
                    prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP * 12 / largeur, 2, MidpointRounding.AwayFromZero);
                    prodfournisseur.Cout = Math.Round(prodfournisseur.Cout * 12 / largeur, 2, MidpointRounding.AwayFromZero);
                }
            }
            else if (mes.TypeMesure == Mesure.TypeUniteMesure.piedcarre &&
            (typeMesureFournisseur != null && typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.vergecarre || unitemesureFournisseur.ToUpper() == "VC" || unitemesureFournisseur.ToUpper() == "SQYD" || unitemesureFournisseur.ToUpper() == "SYD"))
            {
                // No width or stock is needed between the two surface units. Cout 18.00 becomes
                // 2.00.
                prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP / 9, 2, MidpointRounding.AwayFromZero);
                prodfournisseur.Cout = Math.Round(prodfournisseur.Cout / 9, 2, MidpointRounding.AwayFromZero);
            }
            else if (mes.TypeMesure == Mesure.TypeUniteMesure.vergecarre &&
            (typeMesureFournisseur != null && typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedcarre || unitemesureFournisseur.ToUpper() == "PC" || unitemesureFournisseur.ToUpper() == "PI2" || unitemesureFournisseur.ToUpper() == "SQFT" || unitemesureFournisseur.ToUpper() == "SFT"))
            {
                // The inverse of the branch above: Cout 2.00 becomes 18.00.
                prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP * 9, 2, MidpointRounding.AwayFromZero);
                prodfournisseur.Cout = Math.Round(prodfournisseur.Cout * 9, 2, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Same price conversion as the overload above, but the caller supplies the product's unit,
        /// the container quantity and the width, so no product or stock lookup takes place.
        /// qteTotal takes the stock's place and the supplier's QteTotal is still the fallback.
        /// largeur is used as given, with no fallback.
        /// </summary>
        public static void GetReelCostEtPrix(ref CatalogueProduit.Product prodfournisseur, string unitemesureFournisseur, Mesure mes, decimal qteTotal, decimal largeur, RENSATIX.Entites.Mesure.TypeUniteMesure? typeMesureFournisseur)
        {
            Entites.GetDatabase maBd = new Entites.GetDatabase();
            // A null unit returns early just like a missing product, leaving both prices as they
            // were.
            if (prodfournisseur == null || string.IsNullOrWhiteSpace(prodfournisseur.CodeProduitCompagnie)) return;
            if (mes == null) return;
            // Unlike the other overload, "EA" is not in this container list. Here a text unit of
            // "EA" with no typed unit reaches no branch and changes nothing.
            List<string> unitemesureSkid = new List<string> { "BTE", "CH" };
            List<string> unitemesureQte = new List<string> { "VC", "SQYD", "SYD", "PC", "PI2", "SQFT", "SFT" };
            if ((mes.TypeMesure == Mesure.TypeUniteMesure.piedcarre || mes.TypeMesure == Mesure.TypeUniteMesure.vergecarre || mes.TypeMesure == Mesure.TypeUniteMesure.piedlineraire) &&
            (typeMesureFournisseur != null && (typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.boite || typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.chaque) ||
            unitemesureSkid.Contains(unitemesureFournisseur.ToUpper())))
            {
                //divise par le stock
                if (qteTotal > 0)
                {
                    // Trace: MSRP 100.00 with qteTotal 40 gives 2.50, rounded to 2 decimals away
                    // from zero.
                    prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP / qteTotal, 2, MidpointRounding.AwayFromZero);
                    prodfournisseur.Cout = Math.Round(prodfournisseur.Cout / qteTotal, 2, MidpointRounding.AwayFromZero);
                }
                else if (prodfournisseur.QteTotal > 0)
                {
                    prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP / prodfournisseur.QteTotal, 2, MidpointRounding.AwayFromZero);
                    prodfournisseur.Cout = Math.Round(prodfournisseur.Cout / prodfournisseur.QteTotal, 2, MidpointRounding.AwayFromZero);
                }
            }
            else if ((mes.TypeMesure == Mesure.TypeUniteMesure.boite || mes.TypeMesure == Mesure.TypeUniteMesure.chaque) &&
           (typeMesureFournisseur != null && (typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedcarre || typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.vergecarre || typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineraire) ||
            unitemesureQte.Contains(unitemesureFournisseur.ToUpper())))
            {
                //multiplie par le stock
                if (qteTotal > 0)
                {
                    // Trace: Cout 2.50 with qteTotal 40 gives 100.00. When qteTotal is 0, the
                    // supplier's QteTotal is used the same way.
                    prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP * qteTotal, 2, MidpointRounding.AwayFromZero);
                    prodfournisseur.Cout = Math.Round(prodfournisseur.Cout * qteTotal, 2, MidpointRounding.AwayFromZero);
                }
                else if (prodfournisseur.QteTotal > 0)
                {
                    prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP * prodfournisseur.QteTotal, 2, MidpointRounding.AwayFromZero);
                    prodfournisseur.Cout = Math.Round(prodfournisseur.Cout * prodfournisseur.QteTotal, 2, MidpointRounding.AwayFromZero);
                }
            }
            else if (mes.TypeMesure == Mesure.TypeUniteMesure.piedcarre &&
           (typeMesureFournisseur != null && typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineraire || unitemesureFournisseur.ToUpper() == "PL" || unitemesureFournisseur.ToUpper() == "LF"))
            {
                // Only the caller's width counts here. A width of 0 leaves the linear-to-square
                // conversion undone.
                if (largeur > 0)
                {
                    prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP * (largeur / 12), 2, MidpointRounding.AwayFromZero);
                    prodfournisseur.Cout = Math.Round(prodfournisseur.Cout * (largeur / 12), 2, MidpointRounding.AwayFromZero);
                }
            }
            else if (mes.TypeMesure == Mesure.TypeUniteMesure.vergecarre &&
           (typeMesureFournisseur != null && typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineraire || unitemesureFournisseur.ToUpper() == "PL" || unitemesureFournisseur.ToUpper() == "LF"))
            {
                if (largeur > 0)
                {
                    prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP * (largeur / 12) * 9, 2, MidpointRounding.AwayFromZero);
                    prodfournisseur.Cout = Math.Round(prodfournisseur.Cout * (largeur / 12) * 9, 2, MidpointRounding.AwayFromZero);
                }
            }
            else if (mes.TypeMesure == Mesure.TypeUniteMesure.piedlineraire &&
           (typeMesureFournisseur != null && typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.vergecarre || unitemesureFournisseur.ToUpper() == "VC" || unitemesureFournisseur.ToUpper() == "SQYD" || unitemesureFournisseur.ToUpper() == "SYD"))
            {
                if (largeur > 0)
                {
                    // Trace: MSRP 18.00 with largeur 144 gives 18 / 9 × 12 / 144 ≈ 0.17.
                    prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP / 9 * 12 / largeur, 2, MidpointRounding.AwayFromZero);
                    prodfournisseur.Cout = Math.Round(prodfournisseur.Cout / 9 * 12 / largeur, 2, MidpointRounding.AwayFromZero);
                }
            }
            else if (mes.TypeMesure == Mesure.TypeUniteMesure.piedlineraire &&
           (typeMesureFournisseur != null && typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedcarre || unitemesureFournisseur.ToUpper() == "PC" || unitemesureFournisseur.ToUpper() == "PI2" || unitemesureFournisseur.ToUpper() == "SQFT" || unitemesureFournisseur.ToUpper() == "SFT"))
            {
                if (largeur > 0)
                {
                    prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP * 12 / largeur, 2, MidpointRounding.AwayFromZero);
                    prodfournisseur.Cout = Math.Round(prodfournisseur.Cout * 12 / largeur, 2, MidpointRounding.AwayFromZero);
                }
            }
            else if (mes.TypeMesure == Mesure.TypeUniteMesure.piedcarre &&
           (typeMesureFournisseur != null && typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.vergecarre || unitemesureFournisseur.ToUpper() == "VC" || unitemesureFournisseur.ToUpper() == "SQYD" || unitemesureFournisseur.ToUpper() == "SYD"))
            {
                // Straight ratio of 9 between the two surface units. Cout 18.00 becomes 2.00, and
                // the opposite branch below turns 2.00 into 18.00.
                prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP / 9, 2, MidpointRounding.AwayFromZero);
                prodfournisseur.Cout = Math.Round(prodfournisseur.Cout / 9, 2, MidpointRounding.AwayFromZero);
            }
            else if (mes.TypeMesure == Mesure.TypeUniteMesure.vergecarre &&
           (typeMesureFournisseur != null && typeMesureFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedcarre || unitemesureFournisseur.ToUpper() == "PC" || unitemesureFournisseur.ToUpper() == "PI2" || unitemesureFournisseur.ToUpper() == "SQFT" || unitemesureFournisseur.ToUpper() == "SFT"))
            {
                prodfournisseur.MSRP = Math.Round(prodfournisseur.MSRP * 9, 2, MidpointRounding.AwayFromZero);
                prodfournisseur.Cout = Math.Round(prodfournisseur.Cout * 9, 2, MidpointRounding.AwayFromZero);
            }
        }
        /// <summary>
        /// Converts a quantity ordered in the client's unit into the quantity to order in the
        /// supplier's unit. Stock is read through the caller's MySqlCommand. Unit pairs that no
        /// branch lists, and pairs whose container size or width can't be found, return qte
        /// unchanged.
        /// </summary>
        public static decimal GetQteReelleFournisseur(MySqlCommand commande, RENSATIX.Entites.Mesure.TypeUniteMesure mesClient, RENSATIX.Entites.Mesure.TypeUniteMesure mesFournisseur, CatalogueProduit.Product prodfournisseur, Produit produitrensatix, decimal qte)
        {
            // A zero or negative quantity is returned as is, without any database access.
            if (qte > 0)
            {
                // Goes through the caller's command, so these reads use that command's connection.
                Entites.GetDatabase2 maBd = new Entites.GetDatabase2();
                // Client measures a surface or length, but the supplier sells in boxes or units,
                // so the quantity has to be expressed as a count of containers.
                bool surfaceVersContenant = (mesClient == RENSATIX.Entites.Mesure.TypeUniteMesure.piedcarre || mesClient == RENSATIX.Entites.Mesure.TypeUniteMesure.vergecarre || mesClient == RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineraire) &&
                    (mesFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.boite || mesFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.chaque);
                if (surfaceVersContenant)
                {
                    decimal ContenantTotal = 0, NbreUnite = 0;
                    Stock currentstock = maBd.GetStock.GetDernierStockPourUnProduit(commande, produitrensatix.id);
                    if (currentstock != null && currentstock.ContenantTotal > 0) ContenantTotal = currentstock.ContenantTotal;
                    if (currentstock != null && currentstock.NbreUnite > 0) NbreUnite = currentstock.NbreUnite;
                    // Each stock value falls back to the supplier catalogue separately when it is
                    // not positive.
                    if (ContenantTotal <= 0) ContenantTotal = prodfournisseur.QteTotal;
                    if (NbreUnite <= 0) NbreUnite = prodfournisseur.NbreUnite;
                    // When the supplier sells in a unit other than "CART", its own QteTotal
                    // replaces the stock container total, even if stock had a positive value.
                    if (!string.IsNullOrWhiteSpace(prodfournisseur.UnitVentes) && prodfournisseur.UnitVentes != "CART")
                    {
                        ContenantTotal = prodfournisseur.QteTotal;
                    }
                    if (ContenantTotal > 0)
                    {
                        //verififier si on a des unites en plus comme 316,232unites de 20 pieds sur une palette qui en contient 200
                        stCalcul ogetnbr = CalculDeLaQuantite(ContenantTotal, NbreUnite, qte);
                        // The container count comes from the calculation's Boite. Any leftover
                        // Unite adds one more container, so a partial container is rounded up.
                        qte = ogetnbr.Boite;
                        if (ogetnbr.Unite > 0) qte += 1;
                    }

                }

                else if ((mesClient == RENSATIX.Entites.Mesure.TypeUniteMesure.chaque || mesClient == RENSATIX.Entites.Mesure.TypeUniteMesure.boite) &&
                (mesFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedcarre || mesFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.vergecarre))
                {
                    decimal ContenantTotal = 0;
                    Stock currentstock = maBd.GetStock.GetDernierStockPourUnProduit(commande, produitrensatix.id);
                    if (currentstock != null && currentstock.ContenantTotal > 0) ContenantTotal = currentstock.ContenantTotal;
                    if (ContenantTotal <= 0) ContenantTotal = prodfournisseur.QteTotal;
                    if (ContenantTotal > 0)
                    {
                        // Containers to surface: 3 boxes with ContenantTotal 40 gives 120.0000,
                        // rounded to 4 decimals. A linear-foot supplier unit is not included in
                        // this branch.
                        qte = Math.Round(qte * ContenantTotal, 4, MidpointRounding.AwayFromZero);
                    }
                }

                else if (mesClient == RENSATIX.Entites.Mesure.TypeUniteMesure.piedcarre && mesFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineraire)
                {
                    decimal largeur = prodfournisseur.Largeur;
                    if (produitrensatix.Largeur > 0) largeur = Convert.ToDecimal(produitrensatix.Largeur);
                    if (largeur > 0)
                    {
                        // Trace: 120 square feet with largeur 144 gives 120 × 12 / 144 = 10.00
                        // linear feet.
                        qte = Math.Round(qte * 12 / largeur, 2, MidpointRounding.AwayFromZero);
                    }
                }
                else if (mesClient == RENSATIX.Entites.Mesure.TypeUniteMesure.vergecarre && mesFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineraire)
                {
                    decimal largeur = prodfournisseur.Largeur;
                    if (produitrensatix.Largeur > 0) largeur = Convert.ToDecimal(produitrensatix.Largeur);
                    if (largeur > 0)
                    {
                        // Trace: 10 square yards with largeur 144 gives 10 × 9 × 12 / 144 = 7.50.
                        qte = Math.Round(qte * 9 * 12 / largeur, 2, MidpointRounding.AwayFromZero);
                    }
                }
                else if (mesClient == RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineraire && mesFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.vergecarre)
                {
                    decimal largeur = prodfournisseur.Largeur;
                    if (produitrensatix.Largeur > 0) largeur = Convert.ToDecimal(produitrensatix.Largeur);
                    if (largeur > 0)
                    {
                        // Trace: 9 linear feet with largeur 144 gives 9 × 12 / 9 = 12.00 square
                        // yards.
                        qte = Math.Round(qte * (largeur / 12) / 9, 2, MidpointRounding.AwayFromZero);
                    }
                }
                else if (mesClient == RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineraire && mesFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedcarre)
                {
                    decimal largeur = prodfournisseur.Largeur;
                    if (produitrensatix.Largeur > 0) largeur = Convert.ToDecimal(produitrensatix.Largeur);
                    if (largeur > 0)
                    {
                        // Trace: 10 linear feet with largeur 144 gives 120.00 square feet.
                        qte = Math.Round(qte * (largeur / 12), 2, MidpointRounding.AwayFromZero);
                    }
                }
                else if (mesClient == RENSATIX.Entites.Mesure.TypeUniteMesure.piedcarre && mesFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.vergecarre)
                {
                    // The surface conversions keep 4 decimals where the width-based ones keep 2:
                    // 100 square feet gives 11.1111 square yards.
                    qte = Math.Round(qte / 9, 4, MidpointRounding.AwayFromZero);
                }
                else if (mesClient == RENSATIX.Entites.Mesure.TypeUniteMesure.vergecarre && mesFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.piedcarre)
                {
                    qte = Math.Round(qte * 9, 4, MidpointRounding.AwayFromZero);
                }
                else if (mesClient == RENSATIX.Entites.Mesure.TypeUniteMesure.metre && mesFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.pied)
                {
                    // 3.28084 feet per metre: 10 metres gives 32.8084.
                    qte = Math.Round(qte * 3.28084M, 4, MidpointRounding.AwayFromZero);
                }
                else if (mesClient == RENSATIX.Entites.Mesure.TypeUniteMesure.pied && mesFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.metre)
                {
                    // Trace: 10 feet gives 3.0480 metres.
                    qte = Math.Round(qte / 3.28084M, 4, MidpointRounding.AwayFromZero);
                }
                else if (mesClient == RENSATIX.Entites.Mesure.TypeUniteMesure.chaque && mesFournisseur == RENSATIX.Entites.Mesure.TypeUniteMesure.boite)
                {
                    decimal ContenantTotal = 0;
                    Stock currentstock = maBd.GetStock.GetDernierStockPourUnProduit(commande, produitrensatix.id);
                    if (currentstock != null && currentstock.ContenantTotal > 0)
                    {
                        ContenantTotal = currentstock.ContenantTotal;
                    }
                    if (ContenantTotal <= 0)
                    {
                        ContenantTotal = prodfournisseur.QteTotal;
                    }
                    if (ContenantTotal > 0)
                    {
                        // Unit counts are rounded up to whole boxes: 45 units with ContenantTotal
                        // 20 gives 3. Only this direction is handled, so a box-to-unit pair
                        // returns qte unchanged.
                        qte = Math.Ceiling(qte / ContenantTotal);
                    }
                }
            }
            // A quantity that no branch converted comes back exactly as it was passed in.
            return qte;
        }
    }
}
