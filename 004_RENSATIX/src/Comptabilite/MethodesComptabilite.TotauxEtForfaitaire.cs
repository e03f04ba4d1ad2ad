/*
 * Computes invoice totals and spreads flat-rate (forfaitaire) amounts over transaction lines. The
 * three tax helpers read a tax group, keep its first two rates, zero any rate the client or
 * receivable is exempt from, and apply each rate to the taxable subtotal. They do this either
 * through an open MySqlCommand or through a database/address pair. GetTotauxParInscription
 * rebuilds the same totals from the posted detail lines of an inscription rather than from rates.
 * The CalculerDetailForfaitaire overloads sort the lines with ObtenirPrioriteDetailForfaitaire and
 * work out what part of each line is not yet invoiced. They draw that part from a shrinking budget
 * through RepartirMontantForfaitaire and store each share as a DetailForfaitaire record keyed by
 * invoice and transaction line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySqlConnector;

namespace RENSATIX.Comptabilite
{
    public static partial class MethodesComptabilite
    {
        /// <summary>
        /// Every lookup runs on the caller's command, so its connection must already be open. st is
        /// passed back unchanged; only sttaxable is taxed.
        /// </summary>
        public static Entites.GetDatabase.StructTotaux GetTotauxParSousTotal2(MySqlCommand commande, decimal st, decimal sttaxable, int idTaxeGroupe, int idClient, int idRecevable)
        {
            Entites.GetDatabase2 db = new Entites.GetDatabase2();
            #region variables
            decimal taux1 = default(Decimal);
            decimal taux2 = default(Decimal);
            string abrev1 = string.Empty;
            string abrev2 = string.Empty;
            #endregion

            #region Calculer la taxe
            // When no group is found, both rates stay at zero and both abbreviations stay empty,
            // so both tax amounts come out as 0.
            Taxe.Groupe groupeTaxe = db.GetTaxe.GetGroupeParId(commande, idTaxeGroupe);
            if (groupeTaxe != null)
            {
                // The tax list is loaded only when the group arrives without one; the two other
                // variants always reload it.
                if (groupeTaxe.LstTaxes == null) groupeTaxe.GetLstTaxeMobile2(commande);

                // Only the first two taxes of the group fill the slots. The loop still walks any
                // later entries, but they change nothing.
                for (int i = 0; i < groupeTaxe.LstTaxes.Count; i++)
                {
                    if (i == 0)
                    {
                        taux1 = groupeTaxe.LstTaxes[i].Taux;
                        abrev1 = groupeTaxe.LstTaxes[i].Abreviation;
                    }
                    else if (i == 1)
                    {
                        taux2 = groupeTaxe.LstTaxes[i].Taux;
                        abrev2 = groupeTaxe.LstTaxes[i].Abreviation;
                    }
                }
            }
            //-Regarder si le client a une exemption par taxe
            foreach (RENSATIX.Comptabilite.Client.Exemption exp in db.GetClient.GetLstExemptionParClient(commande, idClient))
            {
                // Exemptions are matched by abbreviation, not by id, against the two slots filled
                // above. An exempt tax that is not in either slot has no effect.
                Taxe taxe = db.GetTaxe.GetTaxeParId(commande, exp.IdTaxe);

                if (taxe.Abreviation == abrev1) taux1 = 0;
                else if (taxe.Abreviation == abrev2) taux2 = 0;

            }

            //-Regarder si le recevable a une exemption par taxe
            foreach (RENSATIX.Comptabilite.Recevable.Exemption exp in db.GetRecevable.GetLstExemptionParRecevable(commande, idRecevable))
            {
                // Receivable exemptions are applied after client exemptions. Both can only set a
                // rate to zero, so their order does not change the result.
                Taxe taxe = db.GetTaxe.GetTaxeParId(commande, exp.IdTaxe);

                if (taxe.Abreviation == abrev1) taux1 = 0;
                else if (taxe.Abreviation == abrev2) taux2 = 0;
            }
            // Each tax is rounded to cents on its own, with halves rounded away from zero. For
            // example, 100.00 at a rate of 0.09975 gives 9.975, which becomes 9.98.
            decimal montantTaxe1 = Math.Round(sttaxable * taux1, 2, MidpointRounding.AwayFromZero);
            decimal montantTaxe2 = Math.Round(sttaxable * taux2, 2, MidpointRounding.AwayFromZero);
            #endregion
            return new Entites.GetDatabase.StructTotaux(st, montantTaxe1, montantTaxe2, abrev1, abrev2);
        }

        /// <summary>
        /// Same calculation as GetTotauxParSousTotal2, but the tax group, client and receivable ids
        /// come from the transaction read by idTransac. Every lookup goes through database and
        /// address instead of a shared command.
        /// </summary>
        public static Entites.GetDatabase.StructTotaux GetTotauxParSousTotalMobile(decimal st, decimal sttaxable, int idTransac, string database, string address)
        {
            Entites.GetDatabase db = new Entites.GetDatabase();
            var transaction = db.GetFacturation.GetTransactionParId(idTransac, database, address, true);

            #region variables
            decimal taux1 = default(Decimal);
            decimal taux2 = default(Decimal);
            string abrev1 = string.Empty;
            string abrev2 = string.Empty;
            #endregion

            #region Calculer la taxe
            Taxe.Groupe groupeTaxe = db.GetTaxe.GetGroupeParId(transaction.IdTaxeGroupe, database, address);
            if (groupeTaxe != null)
            {
                // Unlike GetTotauxParSousTotal2, the tax list is always reloaded here, even if the
                // group already carries one.
                groupeTaxe.GetLstTaxeMobile(database, address);

                for (int i = 0; i < groupeTaxe.LstTaxes.Count; i++)
                {
                    if (i == 0)
                    {
                        taux1 = groupeTaxe.LstTaxes[i].Taux;
                        abrev1 = groupeTaxe.LstTaxes[i].Abreviation;
                    }
                    else if (i == 1)
                    {
                        taux2 = groupeTaxe.LstTaxes[i].Taux;
                        abrev2 = groupeTaxe.LstTaxes[i].Abreviation;
                    }
                }
            }
            //-Regarder si le client a une exemption par taxe
            foreach (RENSATIX.Comptabilite.Client.Exemption exp in db.GetClient.GetLstExemptionParClient(transaction.IdClient, database, address))
            {
                Taxe taxe = db.GetTaxe.GetTaxeParId(exp.IdTaxe, database, address);

                if (taxe.Abreviation == abrev1) taux1 = 0;
                else if (taxe.Abreviation == abrev2) taux2 = 0;
            }

            //-Regarder si le recevable a une exemption par taxe
            foreach (RENSATIX.Comptabilite.Recevable.Exemption exp in db.GetRecevable.GetLstExemptionParRecevable(transaction.IdRecevable, database, address))
            {
                Taxe taxe = db.GetTaxe.GetTaxeParId(exp.IdTaxe, database, address);

                if (taxe.Abreviation == abrev1) taux1 = 0;
                else if (taxe.Abreviation == abrev2) taux2 = 0;
            }
            decimal montantTaxe1 = Math.Round(sttaxable * taux1, 2, MidpointRounding.AwayFromZero);
            decimal montantTaxe2 = Math.Round(sttaxable * taux2, 2, MidpointRounding.AwayFromZero);
            #endregion

            return new Entites.GetDatabase.StructTotaux(st, montantTaxe1, montantTaxe2, abrev1, abrev2);
        }

        /// <summary>
        /// Same as GetTotauxParSousTotalMobile: the ids come from the transaction. The difference
        /// is that every read runs on the caller's open command.
        /// </summary>
        public static Entites.GetDatabase.StructTotaux GetTotauxParSousTotalMobile2(MySqlCommand commande, decimal st, decimal sttaxable, int idTransac)
        {
            Entites.GetDatabase2 db = new Entites.GetDatabase2();
            var transaction = db.GetFacturation.GetTransactionParId(commande, idTransac);

            #region variables
            decimal taux1 = default(Decimal);
            decimal taux2 = default(Decimal);
            string abrev1 = string.Empty;
            string abrev2 = string.Empty;
            #endregion

            #region Calculer la taxe
            Taxe.Groupe groupeTaxe = db.GetTaxe.GetGroupeParId(commande, transaction.IdTaxeGroupe);
            if (groupeTaxe != null)
            {
                groupeTaxe.GetLstTaxeMobile2(commande);

                for (int i = 0; i < groupeTaxe.LstTaxes.Count; i++)
                {
                    if (i == 0)
                    {
                        taux1 = groupeTaxe.LstTaxes[i].Taux;
                        abrev1 = groupeTaxe.LstTaxes[i].Abreviation;
                    }
                    else if (i == 1)
                    {
                        taux2 = groupeTaxe.LstTaxes[i].Taux;
                        abrev2 = groupeTaxe.LstTaxes[i].Abreviation;
                    }
                }
            }
            //-Regarder si le client a une exemption par taxe
            foreach (RENSATIX.Comptabilite.Client.Exemption exp in db.GetClient.GetLstExemptionParClient(commande, transaction.IdClient))
            {
                Taxe taxe = db.GetTaxe.GetTaxeParId(commande, exp.IdTaxe);

                if (taxe.Abreviation == abrev1) taux1 = 0;
                else if (taxe.Abreviation == abrev2) taux2 = 0;
            }

            //-Regarder si le recevable a une exemption par taxe
            foreach (RENSATIX.Comptabilite.Recevable.Exemption exp in db.GetRecevable.GetLstExemptionParRecevable(commande, transaction.IdRecevable))
            {
                Taxe taxe = db.GetTaxe.GetTaxeParId(commande, exp.IdTaxe);

                if (taxe.Abreviation == abrev1) taux1 = 0;
                else if (taxe.Abreviation == abrev2) taux2 = 0;
            }
            decimal montantTaxe1 = Math.Round(sttaxable * taux1, 2, MidpointRounding.AwayFromZero);
            decimal montantTaxe2 = Math.Round(sttaxable * taux2, 2, MidpointRounding.AwayFromZero);
            #endregion

            return new Entites.GetDatabase.StructTotaux(st, montantTaxe1, montantTaxe2, abrev1, abrev2);
        }

        /// <summary>
        /// Rebuilds the subtotal and two tax amounts from the posted detail lines of an
        /// inscription, so the taxes are the amounts actually recorded rather than amounts
        /// recomputed from rates.
        /// </summary>
        public static Entites.GetDatabase.StructTotaux GetTotauxParInscription(int idIns, string database = null, string address = null)
        {
            List<RENSATIX.Comptabilite.Client.InscriptionClient.Detail> lstDetail;
            List<Taxe> lstTaxes;

            // The detail lines are read on a connection that lives only for this block. The tax
            // list is read afterwards through the database/address overload.
            using (Connexion cnn = new Connexion(database, address, true))
            {
                cnn.MySqlCommande.Connection.Open();
                lstDetail = new Entites.GetDatabase2().GetInscriptionClient.GetLstDetailParInscription(cnn.MySqlCommande, idIns);
            }

            // Each tax carries an Ordre, which later decides whether its collected-tax account
            // feeds taxe1 or taxe2.
            lstTaxes = new Entites.GetDatabase().GetTaxe.GetLstTaxeAvecOrdre(database, address);

            decimal totalCredit = 0, totalDebit = 0;
            Dictionary<int, decimal> dicTaxes = new Dictionary<int, decimal>();
            // Only lines of the detail type are counted; other line types take no part in the
            // totals.
            foreach (var detail in lstDetail.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail))
            {
                // A line with Ordre 1 is left out of both the subtotal and the taxes. Otherwise, a
                // line posted to the collected account of some tax is added, through
                // GetMontant(false), to that account's entry. This happens only while the account
                // is already tracked or fewer than two accounts are tracked. A third distinct tax
                // account falls through to the subtotal like any other line.
                if (detail.Ordre == 1) continue;
                else if (lstTaxes.Count(t => t.IdComptePercue == detail.IdCompte) > 0 && (dicTaxes.ContainsKey(detail.IdCompte) || dicTaxes.Count < 2))
                {
                    if (dicTaxes.ContainsKey(detail.IdCompte)) dicTaxes[detail.IdCompte] += detail.GetMontant(false);
                    else dicTaxes.Add(detail.IdCompte, detail.GetMontant(false));
                }
                else
                {
                    // Lines that are not tax lines use GetMontant(true) and are summed by side, so
                    // the subtotal can be taken as credits minus debits.
                    if (detail.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit) totalDebit += detail.GetMontant(true);
                    else if (detail.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit) totalCredit += detail.GetMontant(true);
                }
            }

            Entites.GetDatabase.StructTotaux totaux = new Entites.GetDatabase.StructTotaux();
            // For example, credits of 250.00 and debits of 50.00 give a subtotal of 200.00.
            totaux.soustotal = totalCredit - totalDebit;

            // Each tracked account goes to taxe1 or taxe2 according to the Ordre of a tax in the
            // list that collects into it. It is then removed so the pass below does not count it
            // again.
            foreach (var taxe in lstTaxes)
            {
                if (dicTaxes.ContainsKey(taxe.IdComptePercue))
                {
                    if (taxe.Ordre == 1) totaux.taxe1 += dicTaxes[taxe.IdComptePercue];
                    else if (taxe.Ordre == 2) totaux.taxe2 += dicTaxes[taxe.IdComptePercue];
                    if (taxe.Ordre == 1 || taxe.Ordre == 2) dicTaxes.Remove(taxe.IdComptePercue);
                }
            }

            // Accounts still left belong to taxes whose Ordre is neither 1 nor 2. The first one
            // enumerated is added to taxe1 and any other to taxe2, on top of what the pass above
            // already placed there.
            var numero = 1;
            foreach (var taxe in dicTaxes)
            {
                if (numero == 1) totaux.taxe1 += taxe.Value;
                else totaux.taxe2 += taxe.Value;
                numero++;
            }
            return totaux;
        }

        /// <summary>
        /// The price net of discount is rounded to cents before it is multiplied by the quantity,
        /// and the product is rounded again. A missing price or discount counts as 0. Example:
        /// price 12.35 with discount 0.15 gives 12.35 − 1.8525 = 10.4975, rounded to 10.50; three
        /// units give 31.50.
        /// </summary>
        private static decimal CalculerMontantDetailForfaitaire(Entites.Transaction.Detail detail, decimal quantite)
        {
            decimal prix = detail.Prix.GetValueOrDefault();
            decimal escompte = detail.Escompte.GetValueOrDefault();

            return Math.Round(quantite * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Used as an ascending sort key. 0 means the line's sign is opposite to the amount being
        /// spread; a zero or positive amount counts as positive, so a negative line gets 0 even
        /// when the amount is zero. 1 means the line is zero. 2 means the line has the same sign.
        /// Opposite-sign lines therefore come first.
        /// </summary>
        private static int ObtenirPrioriteDetailForfaitaire(decimal montantDetail, decimal montantARepartir)
        {
            if (montantDetail == 0) return 1;
            if ((montantARepartir >= 0 && montantDetail < 0) || (montantARepartir < 0 && montantDetail > 0))
                return 0;
            return 2;
        }

        /// <summary>
        /// Takes from montantRestant at most what the line holds, in the direction of the remaining
        /// sign, and lowers montantRestant by the share. With 50 left, a line of 30 takes 30 and
        /// leaves 20, and the next line of 30 takes 20 and leaves 0. A line of −20 with 100 left
        /// takes −20 and raises the remainder to 120, which is why opposite-sign lines are handled
        /// first.
        /// </summary>
        private static decimal RepartirMontantForfaitaire(decimal montantDetail, ref decimal montantRestant)
        {
            if (montantRestant == 0)
                return 0;

            decimal repartition = montantRestant > 0
                ? Math.Min(montantDetail, montantRestant)
                : Math.Max(montantDetail, montantRestant);

            montantRestant -= repartition;
            return repartition;
        }

        /// <summary>
        /// Spreads a materials budget (coutMat, prixMat) and an installation budget (coutIns,
        /// prixIns) over the lines of one transaction for invoice facture. The four parameters are
        /// local copies passed by ref to RepartirMontantForfaitaire, so each line draws from what
        /// earlier lines left over.
        /// </summary>
        public static void CalculerDetailForfaitaire(MySqlCommand commande, int idTransaction, decimal coutMat, decimal prixMat, decimal coutIns, decimal prixIns, string facture, List<Entites.Categories> lstCategories = null)
        {
            #region ini
            Entites.GetDatabase2 db = new Entites.GetDatabase2();
            // Without an explicit list, categories come from the shared singleton.
            if (lstCategories == null) lstCategories = Entites.Singleton.GetInstance.LstCategories2;
            var lstDetails = db.GetFacturation.GetLstDetailParTransac(commande, idTransaction)
                .Select(detail =>
                {
                    // A product is read for every line that has one, so this projection issues one
                    // query per such line before the loop starts.
                    Entites.Produit produit = detail.IdProduit.HasValue ? db.GetProduit.GetProduitParId(commande, detail.IdProduit.Value) : null;
                    Entites.Categories categorie = produit != null ? lstCategories.Find(c => c.IdCategorie == produit.categorie) : null;
                    // A line counts as material when its category uses reservations or is not
                    // inventory-managed, or when its product is forced into materials. The loop
                    // below repeats this exact test to choose its branch.
                    bool estmateriaux = (categorie != null && (categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)) ||
                                        (produit != null && produit.ENFacturationForfaitaire == Entites.Produit.FacturationForfaitaire.inclureDansMateriaux);
                    // Material lines priced through their category use the shipped quantity.
                    // Products forced into materials, and all other lines, use the sold quantity.
                    decimal quantite = estmateriaux && (produit == null || produit.ENFacturationForfaitaire != Entites.Produit.FacturationForfaitaire.inclureDansMateriaux)
                        ? detail.QteExpedie.GetValueOrDefault()
                        : detail.QteVendue.GetValueOrDefault();
                    decimal montantDetail = CalculerMontantDetailForfaitaire(detail, quantite);

                    // Priority is measured against the selling budget of the branch the line will
                    // take. This way, lines whose sign is opposite to that budget widen it before
                    // same-sign lines use it up.
                    return new
                    {
                        Detail = detail,
                        Produit = produit,
                        Categorie = categorie,
                        Priorite = ObtenirPrioriteDetailForfaitaire(montantDetail, estmateriaux ? prixMat : prixIns)
                    };
                })
                .OrderBy(d => d.Priorite)
                .ThenBy(d => d.Detail.Ligne)
                .ToList();
            #endregion

            foreach (var item in lstDetails)
            {
                #region valeurs
                Entites.Transaction.Detail detail = item.Detail;
                Entites.Produit produit = item.Produit;
                Entites.Categories categorie = item.Categorie;
                #endregion

                #region détail est matériaux
                // Lines that are neither material nor installation are passed over, and no record
                // is written for them.
                if ((categorie != null && (categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)) ||
                    (produit != null && produit.ENFacturationForfaitaire == Entites.Produit.FacturationForfaitaire.inclureDansMateriaux))
                {
                    // A material line is skipped once both materials budgets are spent, or when
                    // they were zero from the start.
                    if (coutMat == 0 && prixMat == 0) continue;

                    #region ini
                    // This invoice's existing record for the line, if any. Its shares are added
                    // back below, so running the same invoice again does not count them twice.
                    Entites.TaxeFacture.DetailForfaitaire exist = db.GetForfaitaire.GetDetailForfaitaire(commande, facture, detail.IdLigneTransaction);
                    decimal vendantApplique, coutApplique;
                    decimal qteVendue = detail.QteVendue.HasValue ? detail.QteVendue.Value : 0;
                    decimal qteExpedie = detail.QteExpedie.HasValue ? detail.QteExpedie.Value : 0;
                    decimal cout = detail.Cout.HasValue ? detail.Cout.Value : 0;
                    decimal prix = detail.Prix.HasValue ? detail.Prix.Value : 0;
                    decimal escompte = detail.Escompte.HasValue ? detail.Escompte.Value : 0;
                    decimal provisionTransport = detail.ProvisionTransport.HasValue ? detail.ProvisionTransport.Value : 0;
                    #endregion

                    #region calcul
                    // The quantity chosen here matches the one used for priority: sold for forced
                    // products and shipped otherwise. The cost includes the transport provision.
                    if (produit != null && produit.ENFacturationForfaitaire == Entites.Produit.FacturationForfaitaire.inclureDansMateriaux)
                    {
                        vendantApplique = Math.Round(qteVendue * Math.Round((prix - (prix * escompte)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                        coutApplique = Math.Round(qteVendue * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        vendantApplique = Math.Round(qteExpedie * Math.Round((prix - (prix * escompte)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                        coutApplique = Math.Round(qteExpedie * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);
                    }

                    // Totals already assigned to this transaction line across invoices: index 1 is
                    // the selling side and index 0 the cost side. Example: a line selling 500.00,
                    // with 300.00 already assigned of which 100.00 came from this invoice, has 500
                    // − 300 + 100 = 200.00 available.
                    decimal[] totauxApplique = db.GetForfaitaire.GetTotauxParIdLigneTransac(commande, detail.IdLigneTransaction);
                    if (totauxApplique != null && totauxApplique.Length >= 2)
                    {
                        vendantApplique -= totauxApplique[1];
                        coutApplique -= totauxApplique[0];
                    }
                    if (exist != null)
                    {
                        vendantApplique += exist.VendantFacture;
                        coutApplique += exist.CoutantFacture;
                    }

                    // Nothing is left on this line, so its record, if any, is not touched.
                    if (vendantApplique == 0 && coutApplique == 0)
                        continue;

                    // Selling and cost are split independently. When only one side's budget is
                    // spent, an existing record keeps its previous value on that side and is
                    // written back unchanged for it.
                    if (vendantApplique != 0 && prixMat != 0)
                    {
                        decimal repartitionVendant = RepartirMontantForfaitaire(vendantApplique, ref prixMat);
                        if (exist == null) exist = new Entites.TaxeFacture.DetailForfaitaire(facture, detail.IdLigneTransaction);
                        else exist.VendantFacture = 0;
                        exist.VendantFacture = repartitionVendant;
                    }

                    if (coutApplique != 0 && coutMat != 0)
                    {
                        decimal repartitionCout = RepartirMontantForfaitaire(coutApplique, ref coutMat);
                        if (exist == null) exist = new Entites.TaxeFacture.DetailForfaitaire(facture, detail.IdLigneTransaction);
                        else exist.CoutantFacture = 0;
                        exist.CoutantFacture = repartitionCout;
                    }

                    // Upsert: the record is updated if it already exists in storage for this
                    // invoice and line; otherwise it is inserted.
                    if (exist != null)
                    {
                        if (exist.Exist(commande)) exist.Update(commande);
                        else exist.Insert(commande);
                    }
                    #endregion
                }
                #endregion

                #region détail est installation
                else if ((categorie != null && categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.installation) ||
                    (produit != null && produit.ENFacturationForfaitaire == Entites.Produit.FacturationForfaitaire.inclureDansInstallation))
                {
                    // Installation lines always use the sold quantity and leave out the transport
                    // provision.
                    if (coutIns == 0 && prixIns == 0) continue;

                    #region ini
                    decimal qteVendue = detail.QteVendue.HasValue ? detail.QteVendue.Value : 0;
                    decimal cout = detail.Cout.HasValue ? detail.Cout.Value : 0;
                    decimal prix = detail.Prix.HasValue ? detail.Prix.Value : 0;
                    decimal escompte = detail.Escompte.HasValue ? detail.Escompte.Value : 0;
                    Entites.TaxeFacture.DetailForfaitaire exist = db.GetForfaitaire.GetDetailForfaitaire(commande, facture, detail.IdLigneTransaction);
                    #endregion

                    #region calcul
                    decimal vendantApplique = Math.Round(qteVendue * Math.Round((prix - (prix * escompte)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                    decimal coutApplique = Math.Round(qteVendue * cout, 2, MidpointRounding.AwayFromZero);
                    decimal[] totauxApplique = db.GetForfaitaire.GetTotauxParIdLigneTransac(commande, detail.IdLigneTransaction);
                    // Unlike the material branch, this indexes without checking for null or
                    // length. This invoice's previous share is added back.
                    vendantApplique -= totauxApplique[1];
                    coutApplique -= totauxApplique[0];

                    if (exist != null)
                    {
                        vendantApplique += exist.VendantFacture;
                        coutApplique += exist.CoutantFacture;
                    }

                    if (vendantApplique == 0 && coutApplique == 0)
                        continue;

                    // Same split as the materials branch, but drawn from the installation budgets.
                    if (vendantApplique != 0 && prixIns != 0)
                    {
                        decimal repartitionVendant = RepartirMontantForfaitaire(vendantApplique, ref prixIns);
                        if (exist == null) exist = new Entites.TaxeFacture.DetailForfaitaire(facture, detail.IdLigneTransaction);
                        else exist.VendantFacture = 0;
                        exist.VendantFacture = repartitionVendant;
                    }

                    if (coutApplique != 0 && coutIns != 0)
                    {
                        decimal repartitionCout = RepartirMontantForfaitaire(coutApplique, ref coutIns);
                        if (exist == null) exist = new Entites.TaxeFacture.DetailForfaitaire(facture, detail.IdLigneTransaction);
                        else exist.CoutantFacture = 0;
                        exist.CoutantFacture = repartitionCout;
                    }

                    if (exist != null)
                    {
                        if (exist.Exist(commande)) exist.Update(commande);
                        else exist.Insert(commande);
                    }
                    #endregion
                }
                #endregion
                
                // Stops early once all four budgets are used up. Lines not yet reached get no
                // record from this call.
                if (coutMat == 0 && prixMat == 0 && coutIns == 0 && prixIns == 0)
                    break;
            }
        }

        /// <summary>
        /// Spreads selling and cost amounts over the lines of a group when estUnGroupe is true,
        /// otherwise over the lines of a transaction set, for invoice facture.
        /// </summary>
        public static void CalculerDetailForfaitaire(MySqlCommand commande, int idTransaction, int idEnsembleOuIdGroupe, string facture, decimal montantARepartir, decimal coutantARepartir, bool estUnGroupe)
        {
            #region ini
            if (montantARepartir == 0 && coutantARepartir == 0) return;
            Entites.GetDatabase2 db = new Entites.GetDatabase2();
            // Priority uses the sold quantity and only the sign of montantARepartir; the cost
            // amount plays no part in the order.
            var lstDetails = (estUnGroupe
                        ? db.GetFacturation.GetLstDetailParIdGroupe(commande, idEnsembleOuIdGroupe)
                        : db.GetFacturation.GetLstDetailParIdTransactionEnsemble(commande, idEnsembleOuIdGroupe))
                    .OrderBy(d => ObtenirPrioriteDetailForfaitaire(CalculerMontantDetailForfaitaire(d, d.QteVendue.GetValueOrDefault()), montantARepartir))
                    .ThenBy(d => d.Ligne)
                    .ToList();
            // Despite their names, these hold what is still left to distribute, and
            // RepartirMontantForfaitaire lowers them line by line.
            decimal vendantDejaApplique = montantARepartir;
            decimal coutDejaApplique = coutantARepartir;
            #endregion

            foreach (Entites.Transaction.Detail detail in lstDetails)
            {
                if (vendantDejaApplique == 0 && coutDejaApplique == 0)
                {
                    break;
                }

                #region ini
                decimal qteVendue = detail.QteVendue.HasValue ? detail.QteVendue.Value : 0;
                decimal cout = detail.Cout.HasValue ? detail.Cout.Value : 0;
                decimal prix = detail.Prix.HasValue ? detail.Prix.Value : 0;
                decimal escompte = detail.Escompte.HasValue ? detail.Escompte.Value : 0;
                decimal provisionTransport = detail.ProvisionTransport.HasValue ? detail.ProvisionTransport.Value : 0;
                // Works out each line's remaining amount the same way as the materials branch of
                // the first overload, except that it always uses the sold quantity and includes
                // the transport provision.
                decimal vendantApplique = Math.Round(qteVendue * Math.Round((prix - (prix * escompte)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                decimal coutApplique = Math.Round(qteVendue * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);
                Entites.TaxeFacture.DetailForfaitaire exist = db.GetForfaitaire.GetDetailForfaitaire(commande, facture, detail.IdLigneTransaction);
                decimal[] totauxApplique = db.GetForfaitaire.GetTotauxParIdLigneTransac(commande, detail.IdLigneTransaction);
                if (totauxApplique != null && totauxApplique.Length >= 2)
                {
                    vendantApplique -= totauxApplique[1];
                    coutApplique -= totauxApplique[0];
                }
                if (exist != null)
                {
                    vendantApplique += exist.VendantFacture;
                    coutApplique += exist.CoutantFacture;
                }

                if (vendantApplique == 0 && coutApplique == 0)
                    continue;
                #endregion
                
                #region calcul repartition
                // Selling and cost draw on separate budgets. Once the cost budget runs out, a line
                // can still receive a selling share alongside a zero cost share.
                decimal repartitionVendant = RepartirMontantForfaitaire(vendantApplique, ref vendantDejaApplique);
                decimal repartitionCout = RepartirMontantForfaitaire(coutApplique, ref coutDejaApplique);
                #endregion

                // Both shares are always written, replacing whatever this invoice held for the
                // line before, even when a share is 0.
                if(exist == null) exist = new Entites.TaxeFacture.DetailForfaitaire(facture, detail.IdLigneTransaction);
                exist.VendantFacture = repartitionVendant;
                exist.CoutantFacture = repartitionCout;
                if (exist.Exist(commande)) exist.Update(commande);
                else exist.Insert(commande);
            }
        }

        /// <summary>
        /// Spreads only a selling amount over one transaction's lines. Each line's cost share
        /// follows in proportion to the selling share the line receives.
        /// </summary>
        public static void CalculerDetailForfaitaire(MySqlCommand commande, int idTransaction, string facture, decimal montantARepartir, decimal coutantARepartir = 0)
        {
            #region ini
            // Only the selling amount decides whether to return early.
            if (montantARepartir == 0) return;
            Entites.GetDatabase2 db = new Entites.GetDatabase2();
            // Without ToList the ordering is deferred; it runs, with its per-line amount
            // calculations, when the loop starts.
            var lstDetails = db.GetFacturation.GetLstDetailParTransac(commande, idTransaction)
                    .OrderBy(d => ObtenirPrioriteDetailForfaitaire(CalculerMontantDetailForfaitaire(d, d.QteVendue.GetValueOrDefault()), montantARepartir))
                    .ThenBy(d => d.Ligne);
            decimal vendantDejaApplique = montantARepartir;
            #endregion

            foreach (Entites.Transaction.Detail detail in lstDetails)
            {
                if (vendantDejaApplique == 0)
                {
                    break;
                }

                #region ini
                decimal qteVendue = detail.QteVendue.HasValue ? detail.QteVendue.Value : 0;
                decimal cout = detail.Cout.HasValue ? detail.Cout.Value : 0;
                decimal prix = detail.Prix.HasValue ? detail.Prix.Value : 0;
                decimal escompte = detail.Escompte.HasValue ? detail.Escompte.Value : 0;
                decimal provisionTransport = detail.ProvisionTransport.HasValue ? detail.ProvisionTransport.Value : 0;
                decimal vendantApplique = Math.Round(qteVendue * Math.Round((prix - (prix * escompte)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                decimal coutApplique = Math.Round(qteVendue * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero);
                Entites.TaxeFacture.DetailForfaitaire exist = db.GetForfaitaire.GetDetailForfaitaire(commande, facture, detail.IdLigneTransaction);
                decimal[] totauxApplique = db.GetForfaitaire.GetTotauxParIdLigneTransac(commande, detail.IdLigneTransaction);
                if (totauxApplique != null && totauxApplique.Length >= 2)
                {
                    vendantApplique -= totauxApplique[1];
                    coutApplique -= totauxApplique[0];
                }
                if (exist != null)
                {
                    vendantApplique += exist.VendantFacture;
                    coutApplique += exist.CoutantFacture;
                }

                if (vendantApplique == 0 && coutApplique == 0)
                    continue;

                // Lines whose only remainder is on the cost side are skipped, because the cost
                // share is derived from the selling share.
                if (vendantApplique == 0) continue;
                #endregion

                #region calcul repartition
                var repartitionVendant = RepartirMontantForfaitaire(vendantApplique, ref vendantDejaApplique);
                Decimal repartitionCout = 0;
                if (vendantApplique != 0)
                {
                    // The line's remaining cost is scaled by the fraction of its selling remainder
                    // it received. Example: remaining selling 200.00, remaining cost 120.00 and a
                    // selling share of 50.00 give 120 × 50 / 200 = 30.00.
                    repartitionCout = Math.Round(coutApplique * (repartitionVendant / vendantApplique), 2, MidpointRounding.AwayFromZero);
                }
                #endregion

                if(exist == null) exist = new Entites.TaxeFacture.DetailForfaitaire(facture, detail.IdLigneTransaction);
                exist.VendantFacture = repartitionVendant;
                exist.CoutantFacture = repartitionCout;
                if (exist.Exist(commande)) exist.Update(commande);
                else exist.Insert(commande);
            }
        }
    }
}
