/*
 * Builds client accounting entries. One method rebuilds an invoice's journal entry from its lines,
 * taxes and receivable. The other writes the GL lines for each detail of a client payment, adding
 * an exchange gain or loss line when the receivable is not in the default currency.
 * ModifierInscriptionClientMobile does all its reads and writes through the MySqlCommand it is
 * given. It deletes the entry's existing details, inserts a new set, and computes the receivable
 * line last, as the balance of all the other lines. GenererInscriptionPaiementClient reads through
 * the singleton database and, for each payment detail, posts the settled account against the bank
 * account. The three-argument overload only forwards its arguments to another overload.
 */
using DevExpress.XtraEditors;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using static RENSATIX.Entites.GetDatabase;
using static RENSATIX.Entites.Produit;
using static RENSATIX.Entites.Transaction.Paiement;

namespace RENSATIX.Comptabilite
{
    public static partial class MethodesComptabilite
    {
        /// <summary>
        /// Rebuilds the accounting entry of an invoice in place. It keeps the entry row but
        /// replaces all of its detail lines, so every read and insert goes through the one command.
        /// exchRate must have a value whenever the receivable's currency differs from the default
        /// currency, because every conversion below reads exchRate.Value.
        /// </summary>
        public static void ModifierInscriptionClientMobile(MySqlCommand commande, Entites.Transaction transaction, Entites.Transaction.Facture facture, decimal? exchRate, List<Entites.Categories> lstCats)
        {
            // The database helper and both parameter objects are built on the passed command, so
            // lookups happen on the same connection as the inserts made at the end.
            var db = new Entites.GetDatabase2();
            var parametreGl = new Entites.Parametre(commande);
            var paramCompta = new Entites.Parametre.Comptabilite(commande);
            var rec = db.GetRecevable.GetRecevableParId(commande, transaction.IdRecevable);
            // etr marks a receivable kept in a currency other than the default accounting
            // currency. It switches on every conversion step in this method.
            var etr = false;
            if (rec.IdDevise != paramCompta.IdDeviseDefaut)
            {
                etr = true;
            }

            // The invoice totals supply the subtotal that decides the entry type, and the two tax
            // amounts (taxe1, taxe2) posted further down.
            var totauxFacture = db.GetFacturation.GetTotauxPourFacture(commande, facture.Numero);
            var inscription = db.GetInscriptionClient.GetInscriptionParIdFacture(commande, facture.IdFacture);
            var type = Client.InscriptionClient.Type.facture;
            // A negative subtotal makes the entry a credit rather than an invoice entry. For
            // example, a subtotal of -50.00 gives credit, and 0 or any positive value keeps
            // facture.
            if (totauxFacture.soustotal < 0) type = Client.InscriptionClient.Type.credit;
            // The type is written back only when it changed, which avoids an update when the
            // invoice keeps its sign.
            if (type != inscription.TypeInscription)
            {
                inscription.TypeInscription = type;
                inscription.UpdateType2(commande);
            }

            // The exchange rate is stored on the entry only for a foreign receivable. This is the
            // only case in which the rate is used.
            if (etr) inscription.UpdateTauxChange2(commande, exchRate);
            // Existing details are removed before any new ones are built. The method reinserts the
            // complete set at the end, so skipping this delete would duplicate lines.
            inscription.DeleteDetail2(commande);

            // Line order starts at 2 because order 1 is reserved for the receivable line, which is
            // created last once the other lines are known.
            var ordre = 2;
            var lstDetailsComptable = new List<Client.InscriptionClient.Detail>();
            // Invoices that are not flat-rate are posted from their product lines. Flat-rate
            // invoices are posted from their flat-rate details in the else branch.
            if (facture.Type != Entites.Transaction.Facture.TypeDeFacture.forfaitaire)
            {
                var lstDetails = db.GetFacturation.GetLstDetailParFacture(commande, facture.IdFacture);
                foreach (var element in lstDetails)
                {
                    // A missing quantity, price or discount counts as zero. A line with no
                    // quantity or price therefore gives an amount of 0 and is skipped.
                    var qte = element.QteVendue != null ? element.QteVendue.Value : 0;
                    var prix = element.Prix != null ? element.Prix.Value : 0;
                    var escompte = element.Escompte != null ? element.Escompte.Value : 0;
                    // The discounted unit price is rounded to cents first, and then the extended
                    // amount is rounded again. Example: price 19.99 with discount 0.10 gives 19.99
                    // - 1.999 = 17.991, rounded to 17.99. Three units give 53.97.
                    var montant = Math.Round(qte * Math.Round(prix - prix * escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                    // Zero-amount lines produce no accounting detail.
                    if (montant == 0) continue;
                    Entites.Produit prod = null;
                    Entites.Categories cat = null;
                    // A product is looked up only for a positive id. Without a product, no
                    // category is found and the fallback accounts below apply.
                    if (element.IdProduit != null && element.IdProduit > 0)
                        prod = db.GetProduit.GetProduitParId(commande, element.IdProduit.Value);
                    if (prod != null)
                        cat = lstCats.Find(c => c.IdCategorie == prod.categorie);
                    // The sales account defaults to the invoice-description account from the
                    // accounting parameters. A category's sales account takes precedence over it.
                    var IdCompteVente = paramCompta.IdCompteGLDescriptionFacture;
                    if (cat != null) IdCompteVente = cat.IdCompteGLVente;
                    else
                    {
                        // Without a category, a contractual-holdback line goes to the receivable's
                        // holdback account, but only when that account id is set and positive.
                        // Otherwise the default stays.
                        if (element.RetenueContractuelle && rec.IdCompteRetenueContractuelle != null &&
                            rec.IdCompteRetenueContractuelle > 0)
                            IdCompteVente = rec.IdCompteRetenueContractuelle.Value;
                    }

                    var compteVente = db.GetCompteGL.GetCompteParId(commande, IdCompteVente);
                    // Amounts posted to liability or expense accounts are negated, so their sign
                    // follows that account's normal side.
                    if (compteVente.CategorieDuCompte == CompteGL.Categorie.passif ||
                        compteVente.CategorieDuCompte == CompteGL.Categorie.depenses)
                        montant *= -1;
                    // The debit/credit side is taken from the signed amount in the invoice's own
                    // figures, before any currency conversion.
                    var typeDetailCompteVente = GetDebitCredit(montant, compteVente);
                    // For a foreign receivable, lines on an account kept in the default currency
                    // are divided by the rate. Example: 135.00 at a rate of 1.35 becomes 100.00.
                    if (etr && compteVente.IdDevise == paramCompta.IdDeviseDefaut)
                    {
                        montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }

                    // Lines are grouped by account. A second line on an account already used adds
                    // into the existing detail and takes no new order number.
                    var det = lstDetailsComptable.Find(c => c.IdCompte == IdCompteVente);
                    if (det == null)
                    {
                        // A new detail starts at amount 0 with the side of the first line that
                        // reached its account. The running order number then moves on.
                        det = new Client.InscriptionClient.Detail(0, inscription.IdInscriptionClient, IdCompteVente, ordre, 0, typeDetailCompteVente);
                        lstDetailsComptable.Add(det);
                        ordre++;
                    }

                    // SetMontantConcatene accumulates this line's amount into the account's
                    // detail, using the line's side and the account's category.
                    det.SetMontantConcatene(montant, typeDetailCompteVente, compteVente.CategorieDuCompte);
                }
            }
            else
            {
                // Flat-rate invoices are posted from their flat-rate details. Each detail's type
                // picks the account.
                var lstDtl = db.GetForfaitaire.GetLstDtlForfaitaireParFacture(commande, facture.IdFacture);
                foreach (var dtl in lstDtl)
                {
                    // Flat-rate details with a zero price are skipped.
                    if (dtl.Prix == 0) continue;
                    // Materials and installation types use the flat-rate accounts from the
                    // parameters. A holdback type uses the receivable's holdback account only when
                    // that id is set and positive, and in any other case the id stays 0.
                    var IdCompteVente = 0;
                    if (dtl.TypeForfaitaire == Entites.Transaction.Forfaitaire.Type.materiaux)
                        IdCompteVente = paramCompta.IdCompteGLMatForfaitaire;
                    else if (dtl.TypeForfaitaire == Entites.Transaction.Forfaitaire.Type.installation)
                        IdCompteVente = paramCompta.IdCompteGLInsForfaitaire;
                    else if (dtl.TypeForfaitaire == Entites.Transaction.Forfaitaire.Type.retenueContractuelle &&
                             rec.IdCompteRetenueContractuelle != null && rec.IdCompteRetenueContractuelle > 0)
                        IdCompteVente = rec.IdCompteRetenueContractuelle.Value;

                    // The negation and conversion below write into dtl.Prix itself, so the loaded
                    // detail objects hold the adjusted value after this loop.
                    var compteVente = db.GetCompteGL.GetCompteParId(commande, IdCompteVente);
                    if (compteVente.CategorieDuCompte == CompteGL.Categorie.passif ||
                        compteVente.CategorieDuCompte == CompteGL.Categorie.depenses)
                        dtl.Prix *= -1;
                    // As in the other branch, the side is decided from the signed price before
                    // conversion.
                    var typeDetailCompteVente = GetDebitCredit(dtl.Prix, compteVente);
                    if (etr && compteVente.IdDevise == paramCompta.IdDeviseDefaut)
                    {
                        dtl.Prix = Math.Round(dtl.Prix / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }

                    // Flat-rate lines are grouped by account in the same way as product lines,
                    // sharing the one running order counter.
                    var det = lstDetailsComptable.Find(c => c.IdCompte == IdCompteVente);
                    if (det == null)
                    {
                        det = new Client.InscriptionClient.Detail(0, inscription.IdInscriptionClient, IdCompteVente, ordre, 0, typeDetailCompteVente);
                        lstDetailsComptable.Add(det);
                        ordre++;
                    }

                    det.SetMontantConcatene(dtl.Prix, typeDetailCompteVente, compteVente.CategorieDuCompte);
                }
            }

            // Each grouped detail's side is recomputed from its accumulated amount. Lines of
            // opposite sign merged on one account can leave a net whose side differs from the side
            // the first line gave it.
            lstDetailsComptable.ForEach(d => d.EcritureDebitCredit = GetDebitCredit(d.GetMontant(false),
                db.GetCompteGL.GetCompteParId(commande, d.IdCompte)));

            // A missing tax group yields an empty list, so an invoice without a group gets no tax
            // lines.
            var taxeGroupe = db.GetTaxe.GetGroupeParId(commande, transaction.IdTaxeGroupe);
            if (taxeGroupe != null) taxeGroupe.GetLstTaxeMobile2(commande);
            var taxes = taxeGroupe?.LstTaxes ?? new List<Taxe>();
            foreach (var taxe in taxes)
            {
                // Only taxes with order 1 or 2 are posted, matched to taxe1 and taxe2 in the
                // invoice totals. A zero total posts nothing for that order.
                if (taxe.Ordre == 1 && totauxFacture.taxe1 != 0)
                {
                    var compteTaxe = db.GetCompteGL.GetCompteParId(commande, taxe.IdComptePercue);

                    // Here the tax is converted before its sign is adjusted. For sales lines the
                    // sign is adjusted first, which gives the same number.
                    if (etr && compteTaxe.IdDevise == paramCompta.IdDeviseDefaut)
                    {
                        totauxFacture.taxe1 =
                            Math.Round(totauxFacture.taxe1 / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }

                    // A tax amount on an asset account is negated, so its side follows that
                    // account's normal side.
                    if (compteTaxe.CategorieDuCompte == CompteGL.Categorie.actif) totauxFacture.taxe1 *= -1;
                    var typeD = GetDebitCredit(totauxFacture.taxe1, compteTaxe);
                    // Each tax gets its own detail line with the next order number. Tax lines are
                    // not grouped by account the way sales lines are.
                    var det = new Client.InscriptionClient.Detail(0, inscription.IdInscriptionClient,
                        compteTaxe.IdCompteGL, ordre, 0, typeD);
                    // The amount is set with the side the detail was constructed with, which is
                    // typeD.
                    det.SetMontant(totauxFacture.taxe1, det.EcritureDebitCredit, compteTaxe.CategorieDuCompte);
                    lstDetailsComptable.Add(det);
                    ordre++;
                }
                else if (taxe.Ordre == 2 && totauxFacture.taxe2 != 0)
                {
                    // Same steps as order 1, applied to the second tax total.
                    var compteTaxe = db.GetCompteGL.GetCompteParId(commande, taxe.IdComptePercue);
                    if (etr && compteTaxe.IdDevise == paramCompta.IdDeviseDefaut)
                    {
                        totauxFacture.taxe2 =
                            Math.Round(totauxFacture.taxe2 / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }

                    if (compteTaxe.CategorieDuCompte == CompteGL.Categorie.actif) totauxFacture.taxe2 *= -1;
                    var typeD = GetDebitCredit(totauxFacture.taxe2, compteTaxe);
                    var det = new Client.InscriptionClient.Detail(0, inscription.IdInscriptionClient,
                        compteTaxe.IdCompteGL, ordre, 0, typeD);
                    det.SetMontant(totauxFacture.taxe2, det.EcritureDebitCredit, compteTaxe.CategorieDuCompte);
                    lstDetailsComptable.Add(det);
                    ordre++;
                }
            }

            // montantAR is the balancing amount for the receivable line: credits of all other
            // details minus their debits.
            decimal montantAR = default;
            var comptear = db.GetCompteGL.GetCompteParId(commande, rec.IdCompteARecevoir);
            // Detail amounts are converted back per line only when the receivable is foreign and
            // its receivable account is kept in the receivable's currency.
            if (etr && comptear.IdDevise == rec.IdDevise)
            {
                foreach (var detailCpt in lstDetailsComptable)
                {
                    var compteD = db.GetCompteGL.GetCompteParId(commande, detailCpt.IdCompte);
                    // Details on default-currency accounts were divided by the rate earlier and
                    // are multiplied back here. Example: 100.00 at 1.35 returns to 135.00 before
                    // it joins the balance.
                    if (etr && compteD.IdDevise == paramCompta.IdDeviseDefaut)
                    {
                        // Credits add to the balance and debits subtract from it. A detail with
                        // any other side value is left out.
                        if (detailCpt.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            montantAR += Math.Round(detailCpt.GetMontant(true) * exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        else if (detailCpt.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            montantAR -= Math.Round(detailCpt.GetMontant(true) * exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        if (detailCpt.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            montantAR += detailCpt.GetMontant(true);
                        else if (detailCpt.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            montantAR -= detailCpt.GetMontant(true);
                    }
                }
            }
            else montantAR = lstDetailsComptable.FindAll(d => d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(d => d.GetMontant(true)) -
                      lstDetailsComptable.FindAll(d => d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(d => d.GetMontant(true));

            // The receivable line's side comes from the sign of the net balance against the
            // receivable account.
            var typeDAR = GetDebitCredit(montantAR, comptear);
            // The receivable line takes order 1, ahead of the sales and tax lines numbered from 2.
            var detAR = new Client.InscriptionClient.Detail(0, inscription.IdInscriptionClient, comptear.IdCompteGL, 1,
                0, typeDAR);
            detAR.SetMontant(montantAR, typeDAR, comptear.CategorieDuCompte);
            lstDetailsComptable.Add(detAR);
            // All details, the receivable line included, are inserted only after every amount is
            // final. They are inserted through the same command.
            lstDetailsComptable.ForEach(d => d.Insert2(commande));
        }

        /// <summary>
        /// Writes the GL lines for each detail of a client payment against the given bank account.
        /// For a foreign receivable it converts amounts with the payment's rate, or with the
        /// invoice's stored rate where one exists, and posts the difference to the currency's
        /// gains/losses account. exchRate must have a value whenever the receivable is foreign.
        /// </summary>
        public static void GenererInscriptionPaiementClient(Entites.Transaction.Paiement pmt,
                                                      Entites.Parametre.Comptabilite param,
                                                      CompteGL compteBancaire,
                                                      decimal? exchRate)
        {
            // Unlike the method above, these lookups go through the singleton database, not
            // through a passed command.
            var rec = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(pmt.IdRecevable);
            RENSATIX.Comptabilite.Devise devise = null;
            CompteGL compteEtrDevise = null;
            var etr = false;
            // A foreign receivable needs its currency and that currency's gains/losses account.
            // IdCompteGainsPertes must be set on the currency, because .Value is read here and
            // again on every gain/loss line.
            if (rec.IdDevise != param.IdDeviseDefaut)
            {
                etr = true;
                devise = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(rec.IdDevise);
                compteEtrDevise =
                    Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(devise.IdCompteGainsPertes.Value);
            }

            // Each payment detail is posted on its own, with its own set of lines.
            var lst = Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstDetailPaiement(pmt.IdPaiement);

            foreach (var dtlpmt in lst)
            {
                CompteGL compteDt;

                // A detail tied to neither an invoice nor an entry is posted against the
                // receivable's deposit account.
                if (dtlpmt.IdFacture == null && dtlpmt.IdInscriptionClient == null)
                    compteDt = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(rec.IdCompteDepot);
                else if (dtlpmt.IdFacture != null && rec.IdCompteARecevoir != rec.IdCompteDepot)
                {
                    // This branch applies only when the detail has an invoice and the receivable
                    // keeps separate receivable and deposit accounts. In every other case the
                    // receivable account is used.
                    var fac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(dtlpmt.IdFacture.Value);
                    // Dates are compared without their time parts. A payment dated before its
                    // invoice is treated as a deposit, posted to the deposit account and then
                    // settled against the invoice.
                    if (pmt.Date.Date < fac.Date.Date)
                    {
                        compteDt = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(rec.IdCompteDepot);
                        // This path reads IdInscriptionClient.Value, so a detail that reaches it
                        // must carry an entry id.
                        var inscript =
                            Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParId(dtlpmt
                                .IdInscriptionClient.Value);
                        var trans =
                            Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(fac.IdTransaction, null, null, true);
                        // The deposit settlement is generated with the exchange rate stored on the
                        // entry, not with the payment's rate.
                        MethodesComptabilite.GenererReglementDepot(trans, fac, inscript.ExchangeRate, dtlpmt, false);
                    }
                    else
                        compteDt = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(rec.IdCompteARecevoir);
                }
                
                else compteDt = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(rec.IdCompteARecevoir);


                // In the default currency, the settled account and the bank receive the same
                // amount, so no exchange line is needed.
                if (!etr)
                {
                    // The settled account gets order 1. A positive amount is a credit on it. A
                    // zero or negative amount is a debit.
                    var glComptePaiement = new Entites.Transaction.Paiement.GL(0,
                                                                               pmt.IdPaiement,
                                                                               dtlpmt.IdDetail,
                                                                               compteDt.IdCompteGL,
                                                                               1,
                                                                               0,
                                                                               dtlpmt.Montant > 0 ? 
                                                                               EcritureComptable.Detail.DebitCredit.credit :
                                                                               EcritureComptable.Detail.DebitCredit.debit, true);
                    var montant = dtlpmt.Montant;
                    glComptePaiement.SetMontant(montant, glComptePaiement.EcritureDebitCredit, compteDt.CategorieDuCompte);
                    glComptePaiement.Insert();

                    // The bank line gets order 2 on the opposite side, so the pair balances.
                    var compteBanqueGl = new Entites.Transaction.Paiement.GL(0,
                                                                             pmt.IdPaiement,
                                                                             dtlpmt.IdDetail,
                                                                             compteBancaire.IdCompteGL,
                                                                             2,
                                                                             0,
                                                                             dtlpmt.Montant > 0 ? 
                                                                             EcritureComptable.Detail.DebitCredit.debit :
                                                                             EcritureComptable.Detail.DebitCredit.credit, false);
                    montant = dtlpmt.Montant;
                    compteBanqueGl.SetMontant(montant, compteBanqueGl.EcritureDebitCredit, compteBancaire.CategorieDuCompte);
                    compteBanqueGl.Insert();

                    // Only a detail with a non-zero discount triggers the discount posting.
                    if (dtlpmt.Escompte != null && dtlpmt.Escompte != 0) GenererEscomptePaiementClient(param, dtlpmt, exchRate, rec);
                }
                else
                {
                    // The four branches below cover every pairing of the settled account's
                    // currency and the bank account's currency, so exactly one of them runs.
                    decimal montant;
                    // Both accounts are in the default currency, so both amounts are converted and
                    // may differ.
                    if (compteDt.IdDevise == param.IdDeviseDefaut && compteBancaire.IdDevise == param.IdDeviseDefaut)
                    {
                        var glPaiement = new Entites.Transaction.Paiement.GL(0,
                                                                             pmt.IdPaiement,
                                                                             dtlpmt.IdDetail,
                                                                             compteDt.IdCompteGL,
                                                                             1,
                                                                             0,
                                                                             dtlpmt.Montant > 0 ? 
                                                                             EcritureComptable.Detail.DebitCredit.credit :
                                                                             EcritureComptable.Detail.DebitCredit.debit, true);
                        montant = dtlpmt.Montant;
                        // The settled side is converted at the invoice's stored rate when there is
                        // one, otherwise at the payment rate. Example: 135.00 at an invoice rate
                        // of 1.25 gives 108.00.
                        montant = Math.Round(montant / (dtlpmt.ExchangeRateFacture ?? exchRate.Value),
                                             2,
                                             MidpointRounding.AwayFromZero);
                        glPaiement.SetMontant(montant, glPaiement.EcritureDebitCredit, compteDt.CategorieDuCompte);
                        glPaiement.Insert();
                        // The converted settled amount is kept so the exchange difference can be
                        // taken once the bank amount is known.
                        var montantPaiement = montant;

                        var glBancaire = new Entites.Transaction.Paiement.GL(0,
                                                                             pmt.IdPaiement,
                                                                             dtlpmt.IdDetail,
                                                                             compteBancaire.IdCompteGL,
                                                                             2,
                                                                             0,
                                                                             dtlpmt.Montant > 0 ? 
                                                                             EcritureComptable.Detail.DebitCredit.debit :
                                                                             EcritureComptable.Detail.DebitCredit.credit, false);
                        montant = dtlpmt.Montant;
                        // The bank side always uses the payment rate. Example: 135.00 at 1.35
                        // gives 100.00, so the difference with the 108.00 above is -8.00.
                        montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        glBancaire.SetMontant(montant, glBancaire.EcritureDebitCredit, compteBancaire.CategorieDuCompte);
                        glBancaire.Insert();

                        // A zero or positive difference is posted as a credit, and a negative one
                        // as a debit.
                        var montantggl = montant - montantPaiement;
                        // The gain/loss line takes order 3 on the currency's gains/losses account.
                        var glGgl = new Entites.Transaction.Paiement.GL(0,
                                                                        pmt.IdPaiement,
                                                                        dtlpmt.IdDetail,
                                                                        devise.IdCompteGainsPertes.Value,
                                                                        3,
                                                                        0,
                                                                        montantggl >= 0 ? 
                                                                        EcritureComptable.Detail.DebitCredit.credit : 
                                                                        EcritureComptable.Detail.DebitCredit.debit, false);
                        // The amount is set using the category of the gains/losses account, not
                        // the category of the bank or the settled account.
                        glGgl.SetMontant(montantggl, glGgl.EcritureDebitCredit, compteEtrDevise.CategorieDuCompte);
                        glGgl.Insert();

                        // The discount is posted after the three payment lines for this detail.
                        if (dtlpmt.Escompte != null && dtlpmt.Escompte != 0)
                        {
                            MethodesComptabilite.GenererEscomptePaiementClient(param, dtlpmt, exchRate, rec);
                        }
                    }
                    else if (compteDt.IdDevise == param.IdDeviseDefaut && compteBancaire.IdDevise != param.IdDeviseDefaut)
                    {
                        // The settled account is in the default currency and is converted at the
                        // invoice rate when one is stored, otherwise at the payment rate.
                        var glPaiement = new Entites.Transaction.Paiement.GL(0,
                                                                             pmt.IdPaiement,
                                                                             dtlpmt.IdDetail,
                                                                             compteDt.IdCompteGL,
                                                                             1,
                                                                             0,
                                                                             dtlpmt.Montant > 0 ? 
                                                                             EcritureComptable.Detail.DebitCredit.credit :
                                                                             EcritureComptable.Detail.DebitCredit.debit, true);
                        montant = dtlpmt.Montant;
                        montant = Math.Round(montant / (dtlpmt.ExchangeRateFacture ?? exchRate.Value),
                                             2,
                                             MidpointRounding.AwayFromZero);
                        glPaiement.SetMontant(montant, glPaiement.EcritureDebitCredit, compteDt.CategorieDuCompte);
                        glPaiement.Insert();
                        var montantPaiement = montant;

                        var glBancaire = new Entites.Transaction.Paiement.GL(0,
                                                                             pmt.IdPaiement,
                                                                             dtlpmt.IdDetail,
                                                                             compteBancaire.IdCompteGL,
                                                                             2,
                                                                             0,
                                                                             dtlpmt.Montant > 0 ? 
                                                                             EcritureComptable.Detail.DebitCredit.debit :
                                                                             EcritureComptable.Detail.DebitCredit.credit, false);
                        // The bank account is in the foreign currency and receives the payment
                        // amount unconverted.
                        montant = dtlpmt.Montant;
                        glBancaire.SetMontant(montant, glBancaire.EcritureDebitCredit, compteBancaire.CategorieDuCompte);
                        glBancaire.Insert();

                        // The bank amount is converted at the payment rate before the difference
                        // is taken, so both sides are in the default currency.
                        var montantBanque = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        var montantggl = montantBanque - montantPaiement;
                        // The difference between the converted bank amount and the converted
                        // settled amount is posted on order 3.
                        var glGgl = new Entites.Transaction.Paiement.GL(0,
                                                                        pmt.IdPaiement,
                                                                        dtlpmt.IdDetail,
                                                                        devise.IdCompteGainsPertes.Value,
                                                                        3,
                                                                        0,
                                                                        montantggl >= 0 ? 
                                                                        EcritureComptable.Detail.DebitCredit.credit : 
                                                                        EcritureComptable.Detail.DebitCredit.debit, false);
                        glGgl.SetMontant(montantggl, glGgl.EcritureDebitCredit, compteEtrDevise.CategorieDuCompte);
                        glGgl.Insert();

                        if (dtlpmt.Escompte != null && dtlpmt.Escompte != 0)
                        {
                            MethodesComptabilite.GenererEscomptePaiementClient(param, dtlpmt, exchRate, rec);
                        }
                    }
                    else if (compteDt.IdDevise != param.IdDeviseDefaut && compteBancaire.IdDevise == param.IdDeviseDefaut)
                    {
                        // The settled account is in the foreign currency and receives the payment
                        // amount unconverted.
                        var glPaiement = new Entites.Transaction.Paiement.GL(0,
                                                                             pmt.IdPaiement,
                                                                             dtlpmt.IdDetail,
                                                                             compteDt.IdCompteGL,
                                                                             1,
                                                                             0,
                                                                             dtlpmt.Montant > 0 ? 
                                                                             EcritureComptable.Detail.DebitCredit.credit : 
                                                                             EcritureComptable.Detail.DebitCredit.debit, true);
                        montant = dtlpmt.Montant;
                        glPaiement.SetMontant(montant, glPaiement.EcritureDebitCredit, compteDt.CategorieDuCompte);
                        glPaiement.Insert();

                        var glBancaire = new Entites.Transaction.Paiement.GL(0,
                                                                             pmt.IdPaiement,
                                                                             dtlpmt.IdDetail,
                                                                             compteBancaire.IdCompteGL,
                                                                             2,
                                                                             0,
                                                                             dtlpmt.Montant > 0 ? 
                                                                             EcritureComptable.Detail.DebitCredit.debit : 
                                                                             EcritureComptable.Detail.DebitCredit.credit, false);
                        // The default-currency bank account gets the amount converted at the
                        // payment rate.
                        montant = dtlpmt.Montant;
                        montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        glBancaire.SetMontant(montant, glBancaire.EcritureDebitCredit, compteBancaire.CategorieDuCompte);
                        glBancaire.Insert();

                        // The receivable side is converted at the invoice's rate when one is stored,
                        // so the difference is taken between two default-currency amounts.
                        var montantpaiem = Math.Round(dtlpmt.Montant / (dtlpmt.ExchangeRateFacture ?? exchRate.Value), 2, MidpointRounding.AwayFromZero);
                        var montantggl = montant - montantpaiem;
                        // The gain/loss line posts the difference between the bank amount at the
                        // payment rate and the receivable amount at the invoice rate.
                        var glGgl = new Entites.Transaction.Paiement.GL(0,
                                                                        pmt.IdPaiement,
                                                                        dtlpmt.IdDetail,
                                                                        devise.IdCompteGainsPertes.Value,
                                                                        3,
                                                                        0,
                                                                        montantggl >= 0 ? 
                                                                        EcritureComptable.Detail.DebitCredit.credit : 
                                                                        EcritureComptable.Detail.DebitCredit.debit, false);
                        glGgl.SetMontant(montantggl, glGgl.EcritureDebitCredit, compteEtrDevise.CategorieDuCompte);
                        glGgl.Insert();

                        if (dtlpmt.Escompte != null && dtlpmt.Escompte != 0)
                        {
                            MethodesComptabilite.GenererEscomptePaiementClient(param, dtlpmt, exchRate, rec);
                        }
                    }
                    else if (compteDt.IdDevise != param.IdDeviseDefaut && compteBancaire.IdDevise != param.IdDeviseDefaut)
                    {
                        // Both accounts are in the foreign currency, so both receive the raw
                        // payment amount.
                        var glPaiement = new Entites.Transaction.Paiement.GL(0,
                                                                             pmt.IdPaiement,
                                                                             dtlpmt.IdDetail,
                                                                             compteDt.IdCompteGL,
                                                                             1,
                                                                             0,
                                                                             dtlpmt.Montant > 0 ? 
                                                                             EcritureComptable.Detail.DebitCredit.credit : 
                                                                             EcritureComptable.Detail.DebitCredit.debit, true);
                        montant = dtlpmt.Montant;
                        glPaiement.SetMontant(montant, glPaiement.EcritureDebitCredit, compteDt.CategorieDuCompte);
                        glPaiement.Insert();

                        var glBancaire = new Entites.Transaction.Paiement.GL(0,
                                                                             pmt.IdPaiement,
                                                                             dtlpmt.IdDetail,
                                                                             compteBancaire.IdCompteGL,
                                                                             2,
                                                                             0,
                                                                             dtlpmt.Montant > 0 ? 
                                                                             EcritureComptable.Detail.DebitCredit.debit : 
                                                                             EcritureComptable.Detail.DebitCredit.credit, false);
                        // Since no conversion happens in this case, no gain/loss line is written.
                        // The two lines balance on their own.
                        montant = dtlpmt.Montant;
                        glBancaire.SetMontant(montant, glBancaire.EcritureDebitCredit, compteBancaire.CategorieDuCompte);
                        glBancaire.Insert();

                        // The discount is still posted when the detail carries one.
                        if (dtlpmt.Escompte != null && dtlpmt.Escompte != 0)
                        {
                            MethodesComptabilite.GenererEscomptePaiementClient(param, dtlpmt, exchRate, rec);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overload that takes a command and forwards the payment and rate to the four-argument
        /// overload, adding the result of Langue.IsAnglais() as its last argument.
        /// </summary>
        public static void GenererInscriptionPaiementClient(MySqlCommand commande,
                                                      Entites.Transaction.Paiement pmt,
                                                      decimal? exchRate)
        {
            GenererInscriptionPaiementClient(commande,
                  pmt,
                  exchRate,
                  Langue.IsAnglais());
        }
    }
}
