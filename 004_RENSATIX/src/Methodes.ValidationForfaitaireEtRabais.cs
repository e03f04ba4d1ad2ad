/*
 * Validation helpers for editing a transaction's detail line. They check that a new line total or
 * cost does not fall below what was already allocated to a flat-rate bill or billed through
 * multi-transaction billing, and that a price typed by the user equals the client's agreement
 * price. One more helper copies a transaction header into a new inserted transaction. The Mobile
 * variants get the language as a parameter and return a message, where an empty string means the
 * line is accepted. The other variants show a MessageBox and return a bool. Amounts are rounded to
 * two decimals with AwayFromZero, first per unit and then per line.
 */
using MySqlConnector;
using Newtonsoft.Json;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.EntentePrixClient;
using Produit = RENSATIX.Entites.Produit;

namespace RENSATIX
{
    public static partial class Methodes
    {
        #region Mobile

        /// <summary>
        /// Returns the localized refusal text, or string.Empty when the new selling total is
        /// accepted. It reads the flat-rate totals through the caller's command and uses tot[1] as
        /// the selling amount allocated to this line.
        /// </summary>
        public static string ValiderPrixInferieurForfaitaireMobile(MySqlCommand commande, int idLigneTransac, decimal qte, decimal prix, decimal esc, bool isAnglais)
        {
            GetDatabase2 getDb2 = new GetDatabase2();

            // The discount is a fraction, and the unit price is rounded before it is multiplied.
            // For example, qte 3, prix 10.00 and esc 0.15 give a unit price of 8.50 and a line
            // total of 25.50.
            decimal totalLigne = Math.Round(qte * Math.Round(prix - (prix * esc), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

            //get les totaux de la facture forfaitaire lié a la ligne de details (ussager)
            decimal[] tot = getDb2.GetForfaitaire.GetTotauxParIdLigneTransac(commande, idLigneTransac);

            //validation du total de la facture forfaitaire avec la nouvelle ligne de details (usager)
            if (tot[1] > 0
                && totalLigne < tot[1])
            {
                // This only runs when something was allocated (tot[1] > 0) and the new total is
                // lower. With 25.50 against an allocated 30.00, the line is refused.
                string msg;
                if (isAnglais)
                    msg = $"You can modify the total of the retail line up to the amount allocated in the flat rate bill. Amount allocated : {tot[1].ToString("C")}";
                else
                    msg = $"Vous pouvez modifier le total de la ligne de détail jusqu'à concurrence du montant attribué lors de la facture forfaitaire. Montant attribué : {tot[1].ToString("C")}";

                return msg;
            }
            else
                return string.Empty;
        }

        #endregion

        /// <summary>
        /// This is the desktop form of the selling-total check. The allocated flat-rate amount
        /// comes in as a parameter instead of being read from the database. A value of zero or less
        /// disables the check.
        /// </summary>
        public static bool ValiderPrixInferieurForfaitaire(int idLigneTransac, decimal qte, decimal prix, decimal esc, decimal vendantFactureForfaitaire)
        {
            decimal totalLigne = Math.Round(qte * Math.Round(prix - (prix * esc), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

            //validation du total de la facture forfaitaire avec la nouvelle ligne de details (usager)
            if (vendantFactureForfaitaire > 0 && totalLigne < vendantFactureForfaitaire)
            {
                string msg;
                if (Langue.IsAnglais())
                        msg = $"You can modify the total of the retail line up to the amount allocated in the flat rate bill. Amount allocated : {vendantFactureForfaitaire.ToString("C")}";
                    else
                        msg = $"Vous pouvez modifier le total de la ligne de détail jusqu'à concurrence du montant attribué lors de la facture forfaitaire. Montant attribué : {vendantFactureForfaitaire.ToString("C")}";
                // The user is warned here, so callers only need the false result to cancel the
                // edit.
                MessageBox.Show(msg, "Attention");


                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Same selling-total check, but the flat-rate totals are read through
        /// TaxeFacture.DetailForfaitaire without a caller's command. The product description is
        /// added to the message so the user can tell which line was refused.
        /// </summary>
        public static bool ValiderPrixInferieurForfaitaireAvecProduit(int idLigneTransac, decimal qte, decimal prix, decimal esc, string descriptionProduit)
        {
            decimal totalLigneCompareAvecForfaitaire = Math.Round(qte * Math.Round(prix - (prix * esc), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

            //get les totaux de la facture forfaitaire lié a la ligne de details (ussager)
            decimal[] tot = TaxeFacture.DetailForfaitaire.GetTotauxParIdLigneTransac(idLigneTransac);

            //validation du total de la facture forfaitaire avec la nouvelle ligne de details (usager)
            if (tot[1] > 0
                && totalLigneCompareAvecForfaitaire < tot[1])
            {
                string msg;
                if (Langue.IsAnglais())
                {
                    msg = $"You can modify the total of the retail line: {descriptionProduit}, up to the amount allocated in the flat rate bill. Amount allocated : {tot[1].ToString("C")}";
                }
                else
                {
                    msg = $"Vous pouvez modifier le total de la ligne de détail: {descriptionProduit}, jusqu'à concurrence du montant attribué lors de la facture forfaitaire. Montant attribué : {tot[1].ToString("C")}";
                }
                MessageBox.Show(msg, "Attention");
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Overload of the check above that reads the flat-rate totals through the caller's
        /// MySqlCommand. This lets it run on the same connection as the caller's other statements.
        /// </summary>
        public static bool ValiderPrixInferieurForfaitaireAvecProduit(MySqlCommand commande, int idLigneTransac, decimal qte, decimal prix, decimal esc, string descriptionProduit)
        {
            GetDatabase2 getDb2 = new GetDatabase2();

            decimal totalLigneCompareAvecForfaitaire = Math.Round(qte * Math.Round(prix - (prix * esc), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

            //get les totaux de la facture forfaitaire lié a la ligne de details (ussager)
            decimal[] tot = getDb2.GetForfaitaire.GetTotauxParIdLigneTransac(commande, idLigneTransac);

            //validation du total de la facture forfaitaire avec la nouvelle ligne de details (usager)
            if (tot[1] > 0
                && totalLigneCompareAvecForfaitaire < tot[1])
            {
                string msg;
                if (Langue.IsAnglais())
                {
                    msg = $"You can modify the total of the retail line: {descriptionProduit}, up to the amount allocated in the flat rate bill. Amount allocated : {tot[1].ToString("C")}";
                }
                else
                {
                    msg = $"Vous pouvez modifier le total de la ligne de détail: {descriptionProduit}, jusqu'à concurrence du montant attribué lors de la facture forfaitaire. Montant attribué : {tot[1].ToString("C")}";
                }
                MessageBox.Show(msg, "Attention");
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Checks the line's cost against the flat-rate cost allocation in tot[0], rather than
        /// against the selling amount.
        /// </summary>
        public static bool ValiderCoutInferieurForfaitaire(int idLigneTransac, decimal qte, decimal cout, decimal ft)
        {
            // Here the extra amount ft is added to the unit cost before multiplying, and only the
            // product is rounded. For example, qte 2, cout 4.25 and ft 0.50 give 9.50.
            decimal totalLigneCompareAvecForfaitaire = Math.Round(qte * (cout + ft), 2, MidpointRounding.AwayFromZero);

            //get les totaux de la facture forfaitaire lié a la ligne de details (ussager)
            decimal[] tot = TaxeFacture.DetailForfaitaire.GetTotauxParIdLigneTransac(idLigneTransac);

            //validation du total de la facture forfaitaire avec la nouvelle ligne de details (usager)
            if (tot[0] > 0
                && totalLigneCompareAvecForfaitaire < tot[0])
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = $"You can modify the cost total of the retail line up to the amount allocated in the flat rate bill. Amount allocated : {tot[0].ToString("C")}";
                else
                    msg = $"Vous pouvez modifier le total du coût de la ligne de détail jusqu'à concurrence du montant attribué lors de la facture forfaitaire. Montant attribué : {tot[0].ToString("C")}";

                MessageBox.Show(msg, "Attention");
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Returns true only when the client's price agreement gives a positive price exactly equal
        /// to prixSaisiParUsager. It returns false when the product, its stock row or its category
        /// cannot be found. Agreements on the product itself take priority. The category agreements
        /// are used only when no product agreement is still in effect today.
        /// </summary>
        public static bool ValiderSiRabaisClientAppliquer(MySqlCommand commande, int idClient, Produit prod, Stock stck, decimal prixSaisiParUsager)
        {
            GetDatabase2 getDb2 = new GetDatabase2();
            // The category is needed for the fallback to category agreements. If it cannot be
            // loaded, the whole method returns false.
            Categories cat = null;

            if (prod != null)
                cat = getDb2.GetCategorie.GetCategorieParId(commande, prod.categorie);

            // When no stock row is supplied, the product's last stock row is loaded, because
            // discount percentages are applied to its PrixDetail.
            if (prod != null && stck == null)
                stck = getDb2.GetFacturation.GetDernierStockPourProduit(commande, prod.id);

            if (prod != null
                && stck != null
                && cat != null)
            {

                decimal prix = 0;

                // The agreements are filtered by date only, on the local date. One that starts
                // tomorrow is dropped. One that ended yesterday is dropped only if it is flagged
                // EntenteExpire and has an end date.
                List<EntentePrixClient.Client> listeRabaisClient = getDb2.GetFacturation.GetEntenteParProduit(commande, idClient, prod.id);
                listeRabaisClient.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
                listeRabaisClient.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);

                if (listeRabaisClient.Count > 0)
                {
                    // A positive special price wins over every other kind of agreement. If several
                    // agreements have one, the lowest applies.
                    if (listeRabaisClient.Count(c => c.PrixSpecial != null && c.PrixSpecial > 0) > 0)
                        prix = listeRabaisClient.FindAll(c => c.PrixSpecial != null && c.PrixSpecial > 0).Min(c => c.PrixSpecial).Value;
                    else if (listeRabaisClient.Count(c => c.Escompte > 0) > 0)
                    {
                        // The largest first discount among the agreements is used, even if it
                        // comes from a different agreement than the later discounts.
                        decimal esc = listeRabaisClient.FindAll(c => c.Escompte != null).Max(c => c.Escompte.Value);
                        // Each discount stage is rounded before the next one is applied. For
                        // example, PrixDetail 100 with 0.10 gives 90.00. Then 0.05 gives 85.50,
                        // and 0.02 gives 83.79.
                        prix = Math.Round(Convert.ToDecimal(stck.PrixDetail) - (Convert.ToDecimal(stck.PrixDetail) * esc), 2, MidpointRounding.AwayFromZero);

                        if (listeRabaisClient.Count(c => c.Escompte02 > 0) > 0)
                        {
                            decimal esc2 = listeRabaisClient.FindAll(c => c.Escompte02 != null).Max(c => c.Escompte02.Value);
                            prix = Math.Round(prix - (prix * esc2), 2, MidpointRounding.AwayFromZero);

                            if (listeRabaisClient.Count(c => c.Escompte03 > 0) > 0)
                            {
                                decimal esc3 = listeRabaisClient.FindAll(c => c.Escompte03 != null).Max(c => c.Escompte03.Value);
                                prix = Math.Round(prix - (prix * esc3), 2, MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                            prix = 0;
                    }

                    else if (listeRabaisClient.Count(c => c.TypePrix != TypeDePrix.na) > 0)
                    {
                        // Slots 0 to 2 hold Prix1 to Prix3 of the product, filled only for the
                        // price types named by some agreement. Slots left at 0 are skipped.
                        decimal[] arrayPrix = new decimal[3];
                        if (listeRabaisClient.Count(c => c.TypePrix == TypeDePrix.prix1) > 0)
                            arrayPrix[0] = Math.Round(Convert.ToDecimal(prod.Prix1), 2, MidpointRounding.AwayFromZero);

                        if (listeRabaisClient.Count(c => c.TypePrix == TypeDePrix.prix2) > 0)
                            arrayPrix[1] = Math.Round(Convert.ToDecimal(prod.Prix2), 2, MidpointRounding.AwayFromZero);

                        if (listeRabaisClient.Count(c => c.TypePrix == TypeDePrix.prix3) > 0)
                            arrayPrix[2] = Math.Round(Convert.ToDecimal(prod.Prix3), 2, MidpointRounding.AwayFromZero);

                        // The lowest filled price is chosen. For example, prix1 and prix3
                        // agreements with Prix1 12.00 and Prix3 10.50 give 10.50.
                        if (arrayPrix.Count(p => p > 0) > 0)
                        {
                            decimal prix2 = arrayPrix.ToList().FindAll(p => p > 0).Min(p => p);

                            if (prix2 > 0)
                                prix = prix2;
                        }

                    }
                }
                else if (cat != null)
                {
                    // Category agreements have no special price. They use the same date filters
                    // and then the same discount and price-type rules as the product agreements.
                    List<EntentePrixClient.Categorie> listeRabaisClientCategorie = getDb2.GetFacturation.GetEntenteParCategorie(commande, idClient, cat.IdCategorie);
                    listeRabaisClientCategorie.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
                    listeRabaisClientCategorie.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);
                    // An agreement tied to a manufacturer is kept only when it matches the
                    // product's manufacturer. A null manufacturer on the product counts as an
                    // empty one. Agreements with a blank manufacturer cover the whole category.
                    listeRabaisClientCategorie.RemoveAll(ent => !string.IsNullOrWhiteSpace(ent.Fabricant) && ent.Fabricant != (prod.Fabricant == null ? string.Empty : prod.Fabricant));

                    // When an agreement names the product's manufacturer exactly, the
                    // category-wide agreements are dropped, so the more specific agreement decides
                    // the discount.
                    if (!string.IsNullOrWhiteSpace(prod.Fabricant)
                        && listeRabaisClientCategorie.Exists(c => c.Fabricant == prod.Fabricant))
                    {
                        listeRabaisClientCategorie.RemoveAll(ent => ent.Fabricant != (prod.Fabricant == null ? string.Empty : prod.Fabricant));
                    }

                    if (listeRabaisClientCategorie.Count > 0)
                    {
                        if (listeRabaisClientCategorie.Count(c => c.Escompte != null && c.Escompte > 0) > 0)
                        {
                            decimal esc = listeRabaisClientCategorie.FindAll(c => c.Escompte != null).Max(c => c.Escompte.Value);
                            prix = Math.Round(Convert.ToDecimal(stck.PrixDetail) - (Convert.ToDecimal(stck.PrixDetail) * esc), 2, MidpointRounding.AwayFromZero);

                            if (listeRabaisClientCategorie.Count(c => c.Escompte2 != null && c.Escompte2 > 0) > 0)
                            {
                                decimal esc2 = listeRabaisClientCategorie.FindAll(c => c.Escompte2 != null).Max(c => c.Escompte2.Value);
                                prix = Math.Round(prix - (prix * esc2), 2, MidpointRounding.AwayFromZero);

                                if (listeRabaisClientCategorie.Count(c => c.Escompte3 != null && c.Escompte3 > 0) > 0)
                                {
                                    decimal esc3 = listeRabaisClientCategorie.FindAll(c => c.Escompte3 != null).Max(c => c.Escompte3.Value);
                                    prix = Math.Round(prix - (prix * esc3), 2, MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                                prix = 0;
                        }
                        else if (listeRabaisClientCategorie.Count(c => c.TypePrix != TypeDePrix.na) > 0)
                        {
                            decimal[] arrayPrix = new decimal[3];
                            if (listeRabaisClientCategorie.Count(c => c.TypePrix == TypeDePrix.prix1) > 0)
                                arrayPrix[0] = Math.Round(Convert.ToDecimal(prod.Prix1), 2, MidpointRounding.AwayFromZero);

                            if (listeRabaisClientCategorie.Count(c => c.TypePrix == TypeDePrix.prix2) > 0)
                                arrayPrix[1] = Math.Round(Convert.ToDecimal(prod.Prix2), 2, MidpointRounding.AwayFromZero);

                            if (listeRabaisClientCategorie.Count(c => c.TypePrix == TypeDePrix.prix3) > 0)
                                arrayPrix[2] = Math.Round(Convert.ToDecimal(prod.Prix3), 2, MidpointRounding.AwayFromZero);

                            if (arrayPrix.Count(p => p > 0) > 0)
                            {
                                decimal prix2 = arrayPrix.ToList().FindAll(p => p > 0).Min(p => p);

                                if (prix2 > 0)
                                    prix = prix2;
                            }
                        }
                    }
                }

                // The comparison is exact on decimals. A price typed as 83.78 against a computed
                // 83.79 gives false, and so does a computed price of 0.
                return prix > 0 && prix == prixSaisiParUsager;
            }
            else
                return false;
        }


        /// <summary>
        /// Mobile form of the cost check. It reads the totals through the caller's command and
        /// returns the refusal text, or string.Empty when tot[0] is zero or the new cost total is
        /// not lower.
        /// </summary>
        public static string ValiderCoutInferieurForfaitaireMobile(MySqlCommand commande, int idLigneTransac, decimal qte, decimal cout, decimal ft, bool isAnglais)
        {
            GetDatabase2 getDb2 = new GetDatabase2();

            decimal totalLigneCompareAvecForfaitaire = Math.Round(qte * (cout + ft), 2, MidpointRounding.AwayFromZero);

            //get les totaux de la facture forfaitaire lié a la ligne de details (ussager)
            decimal[] tot = getDb2.GetForfaitaire.GetTotauxParIdLigneTransac(commande, idLigneTransac);

            //validation du total de la facture forfaitaire avec la nouvelle ligne de details (usager)
            if (tot[0] > 0
                && totalLigneCompareAvecForfaitaire < tot[0])
            {
                string msg;
                if (isAnglais)
                    msg = $"You can modify the cost total of the retail line up to the amount allocated in the flat rate bill. Amount allocated : {tot[0].ToString("C")}";
                else
                    msg = $"Vous pouvez modifier le total du coût de la ligne de détail jusqu'à concurrence du montant attribué lors de la facture forfaitaire. Montant attribué : {tot[0].ToString("C")}";

                return msg;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Refuses an edit that would undercut what multi-transaction billing has already billed
        /// from this line. It returns true at once when nothing was billed. The billing mode is
        /// taken from the first billed entry.
        /// </summary>
        public static bool ValiderPrixInferieurFacturationMultiTransaction(MySqlCommand commande, Transaction.Detail detailEnCours, decimal qteEnCours, decimal prixUnitaireEnCours, decimal escompteEnCours)
        {
            List<Transaction.MultiTransaction.Detail> detailFacture = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetDetailFacturer(commande, detailEnCours.IdLigneTransaction);

            if (detailFacture.Count == 0)
            {
                return true;
            }
            else
            {
                var moi = detailFacture.First().ModeFacturation;
                // In C#, && binds tighter than ||. So any change of price or discount is refused
                // in every mode, while a quantity change is refused here only in percentage mode.
                // Price and discount are compared with the stored values, and null counts as 0.
                if (prixUnitaireEnCours != detailEnCours.Prix.GetValueOrDefault() || escompteEnCours != detailEnCours.Escompte.GetValueOrDefault() || qteEnCours != detailEnCours.QteVendue.GetValueOrDefault() && moi == Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = $"You cannot edit this retail line because it is billed from the multi-transaction billing tool.";
                    else
                        msg = $"Vous ne pouvez pas modifier cette ligne de détail car elle est facturée à partir de l'outil de facturation multi-transaction.";

                    MessageBox.Show(msg, "Attention");
                    return false;
                }
                else
                {
                    if (moi == Transaction.Facture.TypeDeFacture.multiFacturationParQuantite)
                    {
                        // In quantity mode, the new quantity must cover the sum of all billed
                        // quantities. For example, billed 4 and 3 give 7, so a new quantity of 6
                        // is refused.
                        decimal qte = detailFacture.Sum(d => d.QuantiteFacturer);
                        if (qteEnCours < qte)
                        {
                            string msg;
                            if (Langue.IsAnglais())
                                msg = $"You can modify the quantity of the retail line up to the quantity billed in the multi-transaction billing tool. Quantity billed : {DecimalToString(qte)}";
                            else
                                msg = $"Vous pouvez modifier la quantité de la ligne de détail jusqu'à concurrence de la quantité facturée dans l'outil de facturation multi-transaction. Quantité facturée : {DecimalToString(qte)}";

                            MessageBox.Show(msg, "Attention");
                            return false;
                        }
                    }

                    decimal qteDansLaTransaction = detailEnCours.QteVendue ?? 0;
                    decimal prixDansLaTransaction = detailEnCours.Prix ?? 0;
                    // The stored discount is a percentage and is divided by 100. The new discount,
                    // escompteEnCours, is already used as a fraction.
                    decimal escompteDansLaTransaction = (detailEnCours.Escompte ?? 0) / 100;
                    decimal prixApresEscomptePourUneQuantiteCorrespondantALaMultiTransact = Math.Round(prixDansLaTransaction - prixDansLaTransaction * escompteDansLaTransaction, 2, MidpointRounding.AwayFromZero);
                    // Billed amounts are rebuilt from the stored line and not from the new values.
                    // For example, qty 10, price 20 and discount 10 give 18.00 per unit and 180.00
                    // in total.
                    decimal totalDansLaTransaction = Math.Round(qteDansLaTransaction * prixApresEscomptePourUneQuantiteCorrespondantALaMultiTransact, 2, MidpointRounding.AwayFromZero);

                    decimal prixApresEscompteEnCours = Math.Round(prixUnitaireEnCours - prixUnitaireEnCours * escompteEnCours, 2, MidpointRounding.AwayFromZero);
                    decimal totalLigneEnCours = Math.Round(qteEnCours * prixApresEscompteEnCours, 2, MidpointRounding.AwayFromZero);

                    // Each billed entry is converted to money according to its own mode, and the
                    // amounts are summed.
                    decimal totalFactureDansLesMultiTransac = 0;
                    foreach (Transaction.MultiTransaction.Detail multi in detailFacture)
                    {
                        if (multi.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParQuantite)
                        {
                            // A quantity-mode entry is worth its billed quantity times the stored
                            // net unit price. For example, 3 × 18.00 = 54.00.
                            totalFactureDansLesMultiTransac += Math.Round(multi.QuantiteFacturer * prixApresEscomptePourUneQuantiteCorrespondantALaMultiTransact, 2, MidpointRounding.AwayFromZero);
                        }
                        else if (multi.ModeFacturation == Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage)
                        {
                            // In percentage mode QuantiteFacturer holds a percentage of the stored
                            // line total. For example, 25 of 180.00 gives 45.00, which added to
                            // 54.00 makes 99.00.
                            var va = multi.QuantiteFacturer / 100;
                            totalFactureDansLesMultiTransac += Math.Round(totalDansLaTransaction * va, 2, MidpointRounding.AwayFromZero);
                        }
                    }

                    // The new line total must be at least the summed billed amount, so a new total
                    // of 95.00 against 99.00 is refused.
                    if (totalLigneEnCours < totalFactureDansLesMultiTransac)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = $"You can modify the total of the retail line up to the amount billed in the multi-transaction billing tool. Amount billed : {totalFactureDansLesMultiTransac.ToString("C")}";
                        else
                            msg = $"Vous pouvez modifier le total de la ligne de détail jusqu'à concurrence du montant facturé dans l'outil de facturation multi-transaction. Montant facturé : {totalFactureDansLesMultiTransac.ToString("C")}";

                        MessageBox.Show(msg, "Attention");
                        return false;
                    }
                    else
                        return true;
                }
            }
        }

        /// <summary>
        /// Builds and inserts a transaction for idClient with the given type and the current time.
        /// It copies the branch, seller and header fields from the source transaction. Its number
        /// is obtained through the caller's command before the insert.
        /// </summary>
        public static Transaction CreateNewTransaction(MySqlCommand commande, int idClient, Transaction transaction, Transaction.TypeDeTransaction typeTransaction)
        {
            Transaction newTransaction = new Transaction(0, Parametre.GetProchainTransactionEtIncrementerAvecMySqlTransaction(commande), transaction.IdSuccursale, transaction.IdUsagerVendeur, idClient, typeTransaction, DateTime.Now);
            newTransaction.IdTypeVente = transaction.IdTypeVente;
            newTransaction.CommandeClient = transaction.CommandeClient;
            newTransaction.ExpedieA1 = transaction.ExpedieA1;
            newTransaction.ExpedieA2 = transaction.ExpedieA2;
            newTransaction.ExpedieA3 = transaction.ExpedieA3;
            newTransaction.ExpedieA4 = transaction.ExpedieA4;
            newTransaction.ExpediePar = transaction.ExpediePar;
            // The required date is not copied and is left empty on the new transaction.
            newTransaction.DateRequise = null;
            newTransaction.IdRecevable = transaction.IdRecevable;
            newTransaction.IdTaxeGroupe = transaction.IdTaxeGroupe;
            newTransaction.IdTermePaiement = transaction.IdTermePaiement;
            newTransaction.IdDivision = transaction.IdDivision;
            newTransaction.IdProjetContracteur = transaction.IdProjetContracteur;
            newTransaction.IdReferenceClient = transaction.IdReferenceClient;
            newTransaction.IdBanniere = transaction.IdBanniere;
            newTransaction.DoitSePoinconnerDansLaZoneGPS = transaction.DoitSePoinconnerDansLaZoneGPS;
            // The insert goes through the same command used to get the number. The object returned
            // is the one passed to Insert.
            newTransaction.Insert(commande);
            return newTransaction;
        }
    }
}
