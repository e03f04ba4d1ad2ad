/*
 * Turns supplier payments and Shopify merchant payments into general-ledger lines. It also works
 * out the subtotal and payment-term suggestion shown on supplier invoices. A supplier payment is
 * posted per detail line: the payable account as order 1 and the bank as order 2. For a
 * foreign-currency payment where exactly one of those two accounts is in the default currency, an
 * exchange gain/loss line is added as order 3, and nonzero discounts then go through the discount
 * routine with the same accounts. The subtotal helpers rebuild an invoice's base from its GL
 * lines, and the payment-term methods fall back on that base when an entry-mode invoice has a zero
 * subtotal. Methods taking a MySqlCommand pass it to most of their reads and inserts, but the
 * Shopify method's period lookup and invoice header insert do not use it.
 */
using MySqlConnector;
using static ShopifySync.Poco.GraphQL;
using RENSATIX.Entites;
using RENSATIX.Solvaria_Regroupement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Transaction = ShopifySync.Poco.GraphQL.Transaction;
using static RENSATIX.Comptabilite.Fournisseur.Paiement;

namespace RENSATIX.Comptabilite
{
    public static partial class MethodesComptabilite
    {
        #region Paiement fournisseur

        /// <summary>
        /// Posts GL lines for each detail of payment pmt, which are read from the database by
        /// IdPaiement. The payable account comes from payable.IdCompteAPayer, and the sign of each
        /// detail's Montant decides the sides: a positive amount debits the payable and credits the
        /// bank, while zero or negative does the reverse. With deviseEtrangere, four branches
        /// compare each account's currency with param.IdDeviseDefaut to decide which amounts are
        /// converted. exchRate is the payment rate and each detail's ExchangeRateFacture is the
        /// invoice rate; both are used as divisors, so neither may be zero where it is used.
        /// </summary>
        public static void GenererInscriptionPaiementFournisseur(MySqlCommand commande, Fournisseur.Paiement pmt, Fournisseur fournisseur, RENSATIX.Entites.Parametre.Comptabilite param, Payable payable, CompteGL compteBancaire, bool deviseEtrangere, decimal exchRate)
        {
            // Looked up once and reused for every detail; its IdDevise picks the currency branch
            // and its CategorieDuCompte is handed to every SetMontant on the payable side.
            var compte = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, payable.IdCompteAPayer);
            Devise devise = null;
            CompteGL compteGainsPertes = null;
            // Only foreign payments load the currency. Otherwise devise and compteGainsPertes stay
            // null and are passed that way to the discount routine, whose non-foreign branch never
            // reads them. IdCompteGainsPertes.Value throws if the currency has no gain/loss
            // account.
            if (deviseEtrangere)
            {
                devise = Singleton.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(commande, pmt.IdDevise);
                compteGainsPertes = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, devise.IdCompteGainsPertes.Value);
            }
            // Each detail produces its own lines tagged with its IdDetail; the order numbers 1, 2
            // and 3 restart for every detail of the same payment.
            foreach (var dtlPmt in Singleton.GetInstance.GetDatabase2.GetPaiementFournisseur.GetLstDetailPaiement(commande, pmt.IdPaiement))
            {
                // Non-foreign payment: both lines carry the raw Montant on opposite sides, so they
                // balance without any gain/loss line.
                if (!deviseEtrangere)
                {
                    Fournisseur.Paiement.GL GLCompteAPayer = new Fournisseur.Paiement.GL(0, pmt.IdPaiement, dtlPmt.IdDetail, compte.IdCompteGL, 1, 0, dtlPmt.Montant > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit);
                    decimal mtn = dtlPmt.Montant;
                    GLCompteAPayer.SetMontant(mtn, GLCompteAPayer.EcritureDebitCredit, compte.CategorieDuCompte);
                    GLCompteAPayer.Insert2(commande);

                    // The bank line always takes the side opposite the payable line of the same
                    // detail, decided by the same sign test.
                    Fournisseur.Paiement.GL GLComptePaiement = new Fournisseur.Paiement.GL(0, pmt.IdPaiement, dtlPmt.IdDetail, compteBancaire.IdCompteGL, 2, 0, dtlPmt.Montant > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit);
                    mtn = dtlPmt.Montant;
                    GLComptePaiement.SetMontant(mtn, GLComptePaiement.EcritureDebitCredit, compteBancaire.CategorieDuCompte);
                    GLComptePaiement.Insert2(commande);

                    // A null or zero discount posts nothing; when present, the discount lines are
                    // written after this detail's payment lines.
                    if (dtlPmt.Escompte.HasValue && dtlPmt.Escompte.Value != 0)
                    {
                        //escompte
                        GenererEscomptePaiementFournisseur(commande, dtlPmt, param, compte, payable, devise, compteGainsPertes, deviseEtrangere, exchRate, fournisseur.TypeFournisseur);
                    }
                }
                else
                {
                    // Both accounts in the default currency: each side is converted from the
                    // foreign amount at its own rate, and the difference goes to the gain/loss
                    // account.
                    if (compte.IdDevise == param.IdDeviseDefaut && compteBancaire.IdDevise == param.IdDeviseDefaut)
                    {
                        //les deux comptes sont en dollars
                        Fournisseur.Paiement.GL GLCompteAPayer = new Fournisseur.Paiement.GL(0, pmt.IdPaiement, dtlPmt.IdDetail, compte.IdCompteGL, 1, 0, dtlPmt.Montant > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit);
                        decimal mtn = dtlPmt.Montant;
                        // Converts at the invoice rate, rounded to cents with halves away from
                        // zero. Example: Montant 100 at rate 0.80 gives 125.00.
                        mtn = Math.Round(mtn / dtlPmt.ExchangeRateFacture, 2, MidpointRounding.AwayFromZero);
                        GLCompteAPayer.SetMontant(mtn, GLCompteAPayer.EcritureDebitCredit, compte.CategorieDuCompte);
                        GLCompteAPayer.Insert2(commande);

                        Fournisseur.Paiement.GL GLComptePaiement = new Fournisseur.Paiement.GL(0, pmt.IdPaiement, dtlPmt.IdDetail, compteBancaire.IdCompteGL, 2, 0, dtlPmt.Montant > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit);
                        decimal mtnPaiement = dtlPmt.Montant;
                        // Converts at the payment rate exchRate instead. Example: Montant 100 at
                        // 0.75 gives 133.33.
                        mtnPaiement = Math.Round(mtnPaiement / exchRate, 2, MidpointRounding.AwayFromZero);
                        GLComptePaiement.SetMontant(mtnPaiement, GLComptePaiement.EcritureDebitCredit, compteBancaire.CategorieDuCompte);
                        GLComptePaiement.Insert2(commande);

                        // Bank side minus payable side: with the numbers above, 133.33 - 125.00 =
                        // 8.33, posted as a debit, while a negative result is posted as a credit.
                        // A zero difference is still inserted, on the debit side.
                        decimal montantGainPerte = mtnPaiement - mtn;
                        Fournisseur.Paiement.GL GLGainPerte = new Fournisseur.Paiement.GL(0, pmt.IdPaiement, dtlPmt.IdDetail, devise.IdCompteGainsPertes.Value, 3, 0, montantGainPerte >= 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit);
                        GLGainPerte.SetMontant(montantGainPerte, GLGainPerte.EcritureDebitCredit, compteGainsPertes.CategorieDuCompte);
                        GLGainPerte.Insert2(commande);

                        if (dtlPmt.Escompte.HasValue && dtlPmt.Escompte.Value != 0)
                        {
                            //escompte
                            GenererEscomptePaiementFournisseur(commande, dtlPmt, param, compte, payable, devise, compteGainsPertes, deviseEtrangere, exchRate, fournisseur.TypeFournisseur);
                        }
                    }
                    else if (compte.IdDevise == param.IdDeviseDefaut && compteBancaire.IdDevise != param.IdDeviseDefaut)
                    {
                        //compte fournisseur en devise par défaut et compte bancaire en devise étrangère
                        Fournisseur.Paiement.GL GLCompteAPayer = new Fournisseur.Paiement.GL(0, pmt.IdPaiement, dtlPmt.IdDetail, compte.IdCompteGL, 1, 0, dtlPmt.Montant > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit);
                        // Payable in the default currency, bank in the foreign one: only the
                        // payable side is converted, at the invoice rate as in the branch above.
                        decimal mtn = dtlPmt.Montant;
                        mtn = Math.Round(mtn / dtlPmt.ExchangeRateFacture, 2, MidpointRounding.AwayFromZero);
                        GLCompteAPayer.SetMontant(mtn, GLCompteAPayer.EcritureDebitCredit, compte.CategorieDuCompte);
                        GLCompteAPayer.Insert2(commande);

                        Fournisseur.Paiement.GL GLComptePaiement = new Fournisseur.Paiement.GL(0, pmt.IdPaiement, dtlPmt.IdDetail, compteBancaire.IdCompteGL, 2, 0, dtlPmt.Montant > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit);
                        decimal mtnPaiement = dtlPmt.Montant;
                        // The bank account here is in the foreign currency, so the payment amount
                        // is posted unconverted. The gain/loss converts it at exchRate before
                        // comparing it with the payable side.
                        GLComptePaiement.SetMontant(mtnPaiement, GLComptePaiement.EcritureDebitCredit, compteBancaire.CategorieDuCompte);
                        GLComptePaiement.Insert2(commande);

                        // Example: Montant 100 at invoice rate 0.80 gives mtn 125.00, and at
                        // payment rate 0.75 gives 133.33, so 8.33 is debited while the bank line
                        // itself stays at 100.
                        decimal montantGainPerte = Math.Round(mtnPaiement / exchRate, 2, MidpointRounding.AwayFromZero) - mtn;
                        Fournisseur.Paiement.GL GLGainPerte = new Fournisseur.Paiement.GL(0, pmt.IdPaiement, dtlPmt.IdDetail, devise.IdCompteGainsPertes.Value, 3, 0, montantGainPerte >= 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit);
                        GLGainPerte.SetMontant(montantGainPerte, GLGainPerte.EcritureDebitCredit, compteGainsPertes.CategorieDuCompte);
                        GLGainPerte.Insert2(commande);

                        if (dtlPmt.Escompte.HasValue && dtlPmt.Escompte.Value != 0)
                        {
                            //escompte
                            GenererEscomptePaiementFournisseur(commande, dtlPmt, param, compte, payable, devise, compteGainsPertes, deviseEtrangere, exchRate, fournisseur.TypeFournisseur);
                        }
                    }
                    else if (compte.IdDevise != param.IdDeviseDefaut && compteBancaire.IdDevise == param.IdDeviseDefaut)
                    {
                        //compte fournisseur en devise étrangère et compte bancaire en devise par défaut
                        Fournisseur.Paiement.GL GLCompteAPayer = new Fournisseur.Paiement.GL(0, pmt.IdPaiement, dtlPmt.IdDetail, compte.IdCompteGL, 1, 0, dtlPmt.Montant > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit);
                        // Payable in the foreign currency, bank in the default one: the payable
                        // line keeps the raw amount and only the bank line is converted at
                        // exchRate.
                        decimal mtn = dtlPmt.Montant;
                        GLCompteAPayer.SetMontant(mtn, GLCompteAPayer.EcritureDebitCredit, compte.CategorieDuCompte);
                        GLCompteAPayer.Insert2(commande);

                        Fournisseur.Paiement.GL GLComptePaiement = new Fournisseur.Paiement.GL(0, pmt.IdPaiement, dtlPmt.IdDetail, compteBancaire.IdCompteGL, 2, 0, dtlPmt.Montant > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit);
                        decimal mtnPaiement = dtlPmt.Montant;
                        mtnPaiement = Math.Round(mtnPaiement / exchRate, 2, MidpointRounding.AwayFromZero);
                        GLComptePaiement.SetMontant(mtnPaiement, GLComptePaiement.EcritureDebitCredit, compteBancaire.CategorieDuCompte);
                        GLComptePaiement.Insert2(commande);

                        // The payable amount is converted at the invoice rate only for this
                        // difference. Example: 100 at 0.75 gives 133.33 on the bank and 100 at
                        // 0.80 gives 125.00, so 8.33 is debited; a negative result is posted as a
                        // credit.
                        decimal montantGainPerte = mtnPaiement - Math.Round(mtn / dtlPmt.ExchangeRateFacture, 2, MidpointRounding.AwayFromZero);
                        Fournisseur.Paiement.GL GLGainPerte = new Fournisseur.Paiement.GL(0, pmt.IdPaiement, dtlPmt.IdDetail, devise.IdCompteGainsPertes.Value, 3, 0, montantGainPerte >= 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit);
                        GLGainPerte.SetMontant(montantGainPerte, GLGainPerte.EcritureDebitCredit, compteGainsPertes.CategorieDuCompte);
                        GLGainPerte.Insert2(commande);

                        if (dtlPmt.Escompte.HasValue && dtlPmt.Escompte.Value != 0)
                        {
                            //escompte
                            GenererEscomptePaiementFournisseur(commande, dtlPmt, param, compte, payable, devise, compteGainsPertes, deviseEtrangere, exchRate, fournisseur.TypeFournisseur);
                        }
                    }
                    else if (compte.IdDevise != param.IdDeviseDefaut && compteBancaire.IdDevise != param.IdDeviseDefaut)
                    {
                        //comptes fournisseur et bancaire en devise étrangère
                        Fournisseur.Paiement.GL GLCompteAPayer = new Fournisseur.Paiement.GL(0, pmt.IdPaiement, dtlPmt.IdDetail, compte.IdCompteGL, 1, 0, dtlPmt.Montant > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit);
                        // Both accounts in the foreign currency: both lines carry the raw Montant
                        // and no gain/loss line is written, whatever the two rates are.
                        decimal mtn = dtlPmt.Montant;
                        GLCompteAPayer.SetMontant(mtn, GLCompteAPayer.EcritureDebitCredit, compte.CategorieDuCompte);
                        GLCompteAPayer.Insert2(commande);

                        Fournisseur.Paiement.GL GLComptePaiement = new Fournisseur.Paiement.GL(0, pmt.IdPaiement, dtlPmt.IdDetail, compteBancaire.IdCompteGL, 2, 0, dtlPmt.Montant > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit);
                        mtn = dtlPmt.Montant;
                        GLComptePaiement.SetMontant(mtn, GLComptePaiement.EcritureDebitCredit, compteBancaire.CategorieDuCompte);
                        GLComptePaiement.Insert2(commande);

                        if (dtlPmt.Escompte.HasValue && dtlPmt.Escompte.Value != 0)
                        {
                            //escompte
                            GenererEscomptePaiementFournisseur(commande, dtlPmt, param, compte, payable, devise, compteGainsPertes, deviseEtrangere, exchRate, fournisseur.TypeFournisseur);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Posts the discount of one payment detail. Order 1 goes on the payable account, order 2
        /// on a discount account chosen by supplier type and, in the foreign branch, order 3 on the
        /// currency's gain/loss account. A positive discount debits the payable and credits the
        /// discount account. Escompte.Value is read, so the detail must carry a discount; the
        /// caller above only calls this for nonzero ones. gainPerte is read only for its category,
        /// and devise only for its gain/loss account id.
        /// </summary>
        public static void GenererEscomptePaiementFournisseur(MySqlCommand commande, Fournisseur.Paiement.Detail dtlPmt, RENSATIX.Entites.Parametre.Comptabilite param, CompteGL compteAPayer, Payable payable, Devise devise, CompteGL gainPerte, bool deviseEtrangere, decimal exchRate, Fournisseur.Type type)
        {
            if (!deviseEtrangere)
            {
                // A zero discount would take the debit side here, but the caller above only passes
                // nonzero discounts.
                Fournisseur.Paiement.GL GLCompteAPayer = new Fournisseur.Paiement.GL(0, dtlPmt.IdPaiement, dtlPmt.IdDetail, compteAPayer.IdCompteGL, 1, 0, dtlPmt.Escompte >= 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit);
                decimal mtn = dtlPmt.Escompte.Value;
                GLCompteAPayer.SetMontant(mtn, GLCompteAPayer.EcritureDebitCredit, compteAPayer.CategorieDuCompte);
                GLCompteAPayer.Insert2(commande);

                //si le fournisseur est de type fournisseurService, le compte d'escompte posé du payable est utilisé, sinon le compte d'escompte
                CompteGL compteEscompte = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, type == Fournisseur.Type.fournisseurService ? payable.IdCompteEscomptePose : payable.IdCompteEscompte);

                Fournisseur.Paiement.GL GLCompteEscompte = new Fournisseur.Paiement.GL(0, dtlPmt.IdPaiement, dtlPmt.IdDetail, compteEscompte.IdCompteGL, 2, 0, dtlPmt.Escompte >= 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit);
                mtn = dtlPmt.Escompte.Value;
                GLCompteEscompte.SetMontant(mtn, GLCompteEscompte.EcritureDebitCredit, compteEscompte.CategorieDuCompte);
                GLCompteEscompte.Insert2(commande);
            }
            else
            {
                // The foreign branches look only at the payable account's currency; the bank
                // account's currency plays no part in the discount lines.
                if (compteAPayer.IdDevise != param.IdDeviseDefaut)
                {
                    //compte fournisseur en devise étrangère
                    Fournisseur.Paiement.GL GLCompteAPayer = new Fournisseur.Paiement.GL(0, dtlPmt.IdPaiement, dtlPmt.IdDetail, compteAPayer.IdCompteGL, 1, 0, dtlPmt.Escompte >= 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit);
                    decimal mtn = dtlPmt.Escompte.Value;
                    GLCompteAPayer.SetMontant(mtn, GLCompteAPayer.EcritureDebitCredit, compteAPayer.CategorieDuCompte);
                    GLCompteAPayer.Insert2(commande);

                    // Looked up again in each branch with the same supplier-type rule as the
                    // non-foreign case.
                    CompteGL compteEscompte = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, type == Fournisseur.Type.fournisseurService ? payable.IdCompteEscomptePose : payable.IdCompteEscompte);
                    Fournisseur.Paiement.GL GLCompteEscompte = new Fournisseur.Paiement.GL(0, dtlPmt.IdPaiement, dtlPmt.IdDetail, compteEscompte.IdCompteGL, 2, 0, dtlPmt.Escompte >= 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit);
                    decimal mtnEscompte = dtlPmt.Escompte.Value;
                    // Uses the payment rate when it is positive and falls back to the detail's
                    // invoice rate otherwise, so a zero exchRate does not divide by zero here.
                    // Example: 20 at 0.75 gives 26.67.
                    mtnEscompte = Math.Round(mtnEscompte / (exchRate > 0 ? exchRate : dtlPmt.ExchangeRateFacture), 2, MidpointRounding.AwayFromZero);
                    GLCompteEscompte.SetMontant(mtnEscompte, GLCompteEscompte.EcritureDebitCredit, compteEscompte.CategorieDuCompte);
                    GLCompteEscompte.Insert2(commande);

                    // The sign is reversed compared with the payment gain/loss: a positive
                    // difference is posted as a credit. Example: 20 at invoice rate 0.75 gives
                    // 26.67, and 26.67 - 25.00 = 1.67 gives a 1.67 credit. This branch inserts
                    // the line even when the difference is zero.
                    decimal montantGainPerte = Math.Round(mtn / dtlPmt.ExchangeRateFacture, 2, MidpointRounding.AwayFromZero) - mtnEscompte;
                    Fournisseur.Paiement.GL GLGainPerte = new Fournisseur.Paiement.GL(0, dtlPmt.IdPaiement, dtlPmt.IdDetail, devise.IdCompteGainsPertes.Value, 3, 0, montantGainPerte >= 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit);
                    GLGainPerte.SetMontant(montantGainPerte, GLGainPerte.EcritureDebitCredit, gainPerte.CategorieDuCompte);
                    GLGainPerte.Insert2(commande);
                }
                else if (compteAPayer.IdDevise == param.IdDeviseDefaut)
                {
                    //compte fournisseur en devise par défaut
                    Fournisseur.Paiement.GL GLCompteAPayer = new Fournisseur.Paiement.GL(0, dtlPmt.IdPaiement, dtlPmt.IdDetail, compteAPayer.IdCompteGL, 1, 0, dtlPmt.Escompte >= 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit);
                    // Payable in the default currency: here the payable line itself is converted
                    // at the invoice rate. Example: discount 20 at 0.80 gives 25.00.
                    decimal mtn = dtlPmt.Escompte.Value;
                    mtn = Math.Round(mtn / dtlPmt.ExchangeRateFacture, 2, MidpointRounding.AwayFromZero);
                    GLCompteAPayer.SetMontant(mtn, GLCompteAPayer.EcritureDebitCredit, compteAPayer.CategorieDuCompte);
                    GLCompteAPayer.Insert2(commande);

                    CompteGL compteEscompte = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, type == Fournisseur.Type.fournisseurService ? payable.IdCompteEscomptePose : payable.IdCompteEscompte);
                    Fournisseur.Paiement.GL GLCompteEscompte = new Fournisseur.Paiement.GL(0, dtlPmt.IdPaiement, dtlPmt.IdDetail, compteEscompte.IdCompteGL, 2, 0, dtlPmt.Escompte >= 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit);
                    decimal mtnEscompte = dtlPmt.Escompte.Value;
                    // Same rate fallback as the foreign-payable branch. Example: 20 at 0.75 gives
                    // 26.67.
                    mtnEscompte = Math.Round(mtnEscompte / (exchRate > 0 ? exchRate : dtlPmt.ExchangeRateFacture), 2, MidpointRounding.AwayFromZero);
                    GLCompteEscompte.SetMontant(mtnEscompte, GLCompteEscompte.EcritureDebitCredit, compteEscompte.CategorieDuCompte);
                    GLCompteEscompte.Insert2(commande);

                    // Payable side minus discount side, the reverse of the payment gain/loss
                    // order. Example: 25.00 - 26.67 = -1.67, which takes the debit side under the
                    // credit-if-positive rule below.
                    decimal montantGainPerte = mtn - mtnEscompte;
                    // Unlike the foreign-payable branch, a zero difference writes no gain/loss
                    // line.
                    if (montantGainPerte != 0)
                    {
                        Fournisseur.Paiement.GL GLGainPerte = new Fournisseur.Paiement.GL(0, dtlPmt.IdPaiement, dtlPmt.IdDetail, devise.IdCompteGainsPertes.Value, 3, 0, montantGainPerte >= 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit);
                        GLGainPerte.SetMontant(montantGainPerte, GLGainPerte.EcritureDebitCredit, gainPerte.CategorieDuCompte);
                        GLGainPerte.Insert2(commande);
                    }
                }
            }
        }
        #endregion

        #region Facture fournisseur
        /// <summary>
        /// Rebuilds an invoice's subtotal from its GL lines as debits minus credits. A line is
        /// dropped if it is order 1, sits on the payable's transport or discount accounts, or sits
        /// on the paid-tax account of any tax. Example: order 1 credit 115, expense debit 100 and
        /// tax debit 15 give 100. Every read goes through the parameterless database singleton,
        /// without a command.
        /// </summary>
        public static decimal GetSousTotalParInscriptionFournisseur(Fournisseur.FactureFournisseur ins)
        {
            Payable payable = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(ins.IdPayable);
            List<Taxe> lstTaxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetLstTaxe();
            List<Fournisseur.FactureFournisseur.GL> lstGL = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFactureGL(ins.IdFacture);
            decimal totalDebit = default(decimal), totalCredit = default(decimal);
            foreach (Fournisseur.FactureFournisseur.GL gl in lstGL)
            {
                // The checks run top to bottom and the first match skips the line; the Shopify
                // entry method below writes its payable line as order 1.
                if (gl.Ordre == 1) continue;
                else if (gl.IdCompte == payable.IdCompteTransport) continue;
                else if (gl.IdCompte == payable.IdCompteEscompte || gl.IdCompte == payable.IdCompteEscomptePose) continue;
                else if (lstTaxe.Count(t => t.IdComptePaye == gl.IdCompte) > 0) continue;
                else
                {
                    // Lines whose side is neither debit nor credit add nothing to either total.
                    if (gl.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                        totalDebit += gl.GetMontant(true);
                    else if (gl.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                        totalCredit += gl.GetMontant(true);
                }
            }
            // Positive when kept debits exceed kept credits; an invoice whose lines are all
            // skipped returns 0.
            decimal sousTotal = totalDebit - totalCredit;
            return sousTotal;
        }
        /// <summary>
        /// Same filtering rule as the overload above, but every read goes through the given command
        /// on a fresh GetDatabase2 instance rather than the shared singleton.
        /// </summary>
        public static decimal GetSousTotalParInscriptionFournisseur(MySqlCommand commande, Fournisseur.FactureFournisseur ins)
        {
            GetDatabase2 getDatabase2 = new GetDatabase2();
            Payable payable = getDatabase2.GetPayable.GetPayableParId(commande, ins.IdPayable);
            List<Taxe> lstTaxe = getDatabase2.GetTaxe.GetLstTaxe(commande);
            List<Fournisseur.FactureFournisseur.GL> lstGL = getDatabase2.GetFactureFournisseur.GetLstFactureGL(commande, ins.IdFacture);
            decimal totalDebit = default(decimal), totalCredit = default(decimal);
            foreach (Fournisseur.FactureFournisseur.GL gl in lstGL)
            {
                if (gl.Ordre == 1) continue;
                else if (gl.IdCompte == payable.IdCompteTransport) continue;
                else if (gl.IdCompte == payable.IdCompteEscompte || gl.IdCompte == payable.IdCompteEscomptePose) continue;
                else if (lstTaxe.Count(t => t.IdComptePaye == gl.IdCompte) > 0) continue;
                else
                {
                    if (gl.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                        totalDebit += gl.GetMontant(true);
                    else if (gl.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                        totalCredit += gl.GetMontant(true);
                }
            }
            decimal sousTotal = totalDebit - totalCredit;
            return sousTotal;
        }
        /// <summary>
        /// Fills, in place, each invoice's suggested payment or suggested discount and its display
        /// text for the given day. A null list is ignored, and the time of day on date is dropped
        /// before the term is evaluated.
        /// </summary>
        public static void AppliquerTermePaiement(List<Fournisseur.FactureFournisseur> lstFacturesFournisseur, DateTime date)
        {
            if (lstFacturesFournisseur == null) return;

            foreach (Fournisseur.FactureFournisseur f in lstFacturesFournisseur)
            {
                // Amount the term is evaluated on: subtotal minus discount, where a missing
                // discount counts as 0, negated for credit notes. Example: a credit note with
                // SousTotal 200 and Escompte 10 gives -190.
                decimal montantAEvaluer = f.TypeFacture == Fournisseur.FactureFournisseur.Type.credit
                                          ? (f.SousTotal - f.Escompte.GetValueOrDefault()) * -1
                                          : f.SousTotal - f.Escompte.GetValueOrDefault();

                // An entry-mode invoice with no stored base falls back to the sum rebuilt from its
                // GL lines; the credit-note negation is not applied to that sum.
                if (montantAEvaluer == 0 && f.ModeInscription)
                {
                    montantAEvaluer = GetSousTotalParInscriptionFournisseur(f);
                }
                // The term result picks one of three outcomes. Periodic payment is tested first,
                // so a result with both flags set only fills the payment suggestion.
                TermePaiement.StResultatTermePaiement stResultatTermePte =
                    AppliquerTermePaiement(f.IdTermePaiement, f.Date, date.Date, montantAEvaluer, f.Total);
                //montant maximale à paiement selon la facture et les paiements partiels déjà effectués
                if (stResultatTermePte.PaiementPeriodique)
                {
                    int intervalle = stResultatTermePte.IntervallePaiement.HasValue ? stResultatTermePte.IntervallePaiement.Value : 0;
                    string uniteDeTemps;
                    // Maps the periodicity to a unit word in the current language; any other value
                    // leaves the unit empty, so the text ends in "/ ".
                    switch (stResultatTermePte.TypePeriodicite)
                    {
                        case TermePaiement.TypeDePeriodicite.deuxSemaine:
                            uniteDeTemps = Langue.IsAnglais() ? "two weeks" : "deux semaines";
                            break;
                        case TermePaiement.TypeDePeriodicite.hebdomadaire:
                            uniteDeTemps = Langue.IsAnglais() ? "week" : "semaine";
                            break;
                        case TermePaiement.TypeDePeriodicite.journaliere:
                            uniteDeTemps = Langue.IsAnglais() ? "days" : "jours";
                            break;
                        case TermePaiement.TypeDePeriodicite.mensuelle:
                            uniteDeTemps = Langue.IsAnglais() ? "month" : "mois";
                            break;
                        case TermePaiement.TypeDePeriodicite.semestrielle:
                            uniteDeTemps = Langue.IsAnglais() ? "semester" : "semestre";
                            break;
                        case TermePaiement.TypeDePeriodicite.trimestrielle:
                            uniteDeTemps = Langue.IsAnglais() ? "quarter" : "trimestre";
                            break;
                        default:
                            uniteDeTemps = string.Empty;
                            break;
                    }
                    // Only PaiementSuggere and the text are set here; EscompteSuggere keeps
                    // whatever value the invoice already had.
                    f.PaiementSuggere = stResultatTermePte.MtnPermis;
                    // MtnPermis is formatted with the current culture's currency format, giving
                    // text such as "Suggested payment 50.00 / month" with the culture's currency
                    // symbol.
                    f.TermePaiement = Langue.IsAnglais() ? string.Format("Suggested payment {0} / {1}", stResultatTermePte.MtnPermis.ToString("C"), uniteDeTemps) : string.Format("Paiement suggéré {0} / {1}", stResultatTermePte.MtnPermis.ToString("C"), uniteDeTemps);
                }
                else if (stResultatTermePte.EscomptePermis)
                {
                    //montant maximale à paiement selon la facture et les paiements partiels déjà effectués
                    f.EscompteSuggere = stResultatTermePte.MtnPermis;
                    // The term abbreviation and the discount deadline are set only in this branch.
                    f.AbrTermePaiement = stResultatTermePte.AbrTermePaiement;
                    f.EscomptePermisJusquau = stResultatTermePte.EscomptePermisJusquau;
                    // Shows the deadline as a short date, then the allowed amount in currency
                    // format.
                    f.TermePaiement = Langue.IsAnglais() ? string.Format("Dis. until {0} - {1}", stResultatTermePte.EscomptePermisJusquau.ToShortDateString(), stResultatTermePte.MtnPermis.ToString("C")) : string.Format("Esc. jusqu'au {0} - {1}", stResultatTermePte.EscomptePermisJusquau.ToShortDateString(), stResultatTermePte.MtnPermis.ToString("C"));
                }
                else
                {
                    // No periodic payment and no discount: the discount suggestion is zeroed and
                    // the text cleared, while AbrTermePaiement, EscomptePermisJusquau and
                    // PaiementSuggere keep their previous values.
                    f.EscompteSuggere = 0;
                    f.TermePaiement = string.Empty;
                }
            }
        }
        /// <summary>
        /// Same logic as the overload above, with the command passed to both the GL subtotal
        /// rebuild and the term evaluation.
        /// </summary>
        public static void AppliquerTermePaiement(MySqlCommand commande, List<Fournisseur.FactureFournisseur> lstFacturesFournisseur, DateTime date)
        {
            if (lstFacturesFournisseur == null) return;

            foreach (Fournisseur.FactureFournisseur f in lstFacturesFournisseur)
            {
                decimal montantAEvaluer = f.TypeFacture == Fournisseur.FactureFournisseur.Type.credit
                                          ? (f.SousTotal - f.Escompte.GetValueOrDefault()) * -1
                                          : f.SousTotal - f.Escompte.GetValueOrDefault();

                if (montantAEvaluer == 0 && f.ModeInscription)
                {
                    montantAEvaluer = GetSousTotalParInscriptionFournisseur(commande, f);
                }
                TermePaiement.StResultatTermePaiement stResultatTermePte =
                    AppliquerTermePaiement(commande, f.IdTermePaiement, f.Date, date.Date, montantAEvaluer, f.Total);
                //montant maximale à paiement selon la facture et les paiements partiels déjà effectués
                if (stResultatTermePte.PaiementPeriodique)
                {
                    int intervalle = stResultatTermePte.IntervallePaiement.HasValue ? stResultatTermePte.IntervallePaiement.Value : 0;
                    string uniteDeTemps;
                    switch (stResultatTermePte.TypePeriodicite)
                    {
                        case TermePaiement.TypeDePeriodicite.deuxSemaine:
                            uniteDeTemps = Langue.IsAnglais() ? "two weeks" : "deux semaines";
                            break;
                        case TermePaiement.TypeDePeriodicite.hebdomadaire:
                            uniteDeTemps = Langue.IsAnglais() ? "week" : "semaine";
                            break;
                        case TermePaiement.TypeDePeriodicite.journaliere:
                            uniteDeTemps = Langue.IsAnglais() ? "days" : "jours";
                            break;
                        case TermePaiement.TypeDePeriodicite.mensuelle:
                            uniteDeTemps = Langue.IsAnglais() ? "month" : "mois";
                            break;
                        case TermePaiement.TypeDePeriodicite.semestrielle:
                            uniteDeTemps = Langue.IsAnglais() ? "semester" : "semestre";
                            break;
                        case TermePaiement.TypeDePeriodicite.trimestrielle:
                            uniteDeTemps = Langue.IsAnglais() ? "quarter" : "trimestre";
                            break;
                        default:
                            uniteDeTemps = string.Empty;
                            break;
                    }
                    f.PaiementSuggere = stResultatTermePte.MtnPermis;
                    f.TermePaiement = Langue.IsAnglais() ? string.Format("Suggested payment {0} / {1}", stResultatTermePte.MtnPermis.ToString("C"), uniteDeTemps) : string.Format("Paiement suggéré {0} / {1}", stResultatTermePte.MtnPermis.ToString("C"), uniteDeTemps);
                }
                else if (stResultatTermePte.EscomptePermis)
                {
                    //montant maximale à paiement selon la facture et les paiements partiels déjà effectués
                    f.EscompteSuggere = stResultatTermePte.MtnPermis;
                    f.AbrTermePaiement = stResultatTermePte.AbrTermePaiement;
                    f.EscomptePermisJusquau = stResultatTermePte.EscomptePermisJusquau;
                    f.TermePaiement = Langue.IsAnglais() ? string.Format("Dis. until {0} - {1}", stResultatTermePte.EscomptePermisJusquau.ToShortDateString(), stResultatTermePte.MtnPermis.ToString("C")) : string.Format("Esc. jusqu'au {0} - {1}", stResultatTermePte.EscomptePermisJusquau.ToShortDateString(), stResultatTermePte.MtnPermis.ToString("C"));
                }
                else
                {
                    f.EscompteSuggere = 0;
                    f.TermePaiement = string.Empty;
                }
            }
        }

        /// <summary>
        /// Records a Shopify merchant payment as a supplier entry. It checks the fiscal period of
        /// the payment date, inserts an entry-mode invoice for supplier idFourn, writes a balanced
        /// payable/bank pair of GL lines and links the payment to the invoice. When the period is
        /// missing or closed it only shows a message box and writes nothing; the caller gets no
        /// exception or return value for that case.
        /// </summary>
        public static void GenererInscriptionPaiementMarchand(MySqlCommand commande, ParametreSolvaria param, int idFourn, Order shopify_order, Transaction shopify_payment)
        {
            var fournisseur = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParId(commande, idFourn, false);
            var payable = Singleton.GetInstance.GetDatabase2.GetPayable.GetPayableParId(commande, fournisseur.IdPayable);
            // The period is found from the payment's creation timestamp through the singleton
            // database, not through the command.
            var periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(shopify_payment.createdAt);

            if (periode == null)
            {
                string msg;
                if (Langue.IsAnglais()) msg = "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window."; else msg = "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
                // Nothing is inserted after this message; the title is the same in both languages.
                MessageBox.Show(msg, "Attention");
            }
            else if (periode.Fermer)
            {
                string msg;
                // The message shows the closed period's start and end as short dates.
                if (Langue.IsAnglais()) msg = string.Format("This period {0} - {1} is closed", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString()); else msg = string.Format("Cette période {0} - {1} est fermé", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                MessageBox.Show(msg, "Attention");
            }
            else
            {
                // The amount is parsed from the presentment-money string; its sign is kept for the
                // GL lines and dropped only for the invoice subtotal.
                decimal mtnTransaction = Methodes.champDecimal(shopify_payment.amountSet.presentmentMoney.amount);
                string commentaire;
                if (Langue.IsAnglais()) commentaire = "Supplier entry for payment received on Shopify order " + shopify_order.name; else commentaire = "Inscription fournisseur pour paiement reçu sur commande Shopify " + shopify_order.name;
                // The invoice number is "shopify-" plus the order name with every '#' removed, so
                // "#1001" gives "shopify-1001". IdPayeA falls back to the supplier itself when no
                // positive pay-to id is set.
                var inscriptionFourn = new Fournisseur.FactureFournisseur(0, "shopify-" + shopify_order.name.Replace("#", ""))
                {
                    IdFournisseur = idFourn,
                    IdPayeA = fournisseur.IdPayeA.HasValue && fournisseur.IdPayeA.Value > 0 ? fournisseur.IdPayeA.Value : idFourn,
                    IdPayable = fournisseur.IdPayable,
                    IdPeriode = periode.IdPeriode,
                    Date = shopify_payment.createdAt,
                    SousTotal = Math.Abs(mtnTransaction),
                    Commentaire = commentaire,
                    IdDevise = payable.IdDevise,
                    ModeInscription = true,
                    TypeFacture = Fournisseur.FactureFournisseur.Type.facture,
                };
                // Inserted without the command; the GL lines and the payment link below read
                // inscriptionFourn.IdFacture after this call.
                inscriptionFourn.Insert();


                // Both accounts come from param rather than from the supplier's payable, and both
                // ids must have values since .Value is read.
                var compteAPayer = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, param.IdCompteAPayer.Value);
                var compteBancaire = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, param.IdCompteBancaire.Value);

                // The payable is credited as order 1 and the bank debited as order 2 with the same
                // signed amount. GetSousTotalParInscriptionFournisseur skips order 1, so it
                // rebuilds this entry's subtotal from the bank line alone.
                Fournisseur.FactureFournisseur.GL GLCompteAPayer = new Fournisseur.FactureFournisseur.GL(0, inscriptionFourn.IdFacture, compteAPayer.IdCompteGL, 1, 0, EcritureComptable.Detail.DebitCredit.credit);
                decimal mtn = mtnTransaction;
                GLCompteAPayer.SetMontant(mtn, GLCompteAPayer.EcritureDebitCredit, compteAPayer.CategorieDuCompte);
                GLCompteAPayer.Insert(commande);

                Fournisseur.FactureFournisseur.GL GLCompteBancaire = new Fournisseur.FactureFournisseur.GL(0, inscriptionFourn.IdFacture, compteBancaire.IdCompteGL, 2, 0, EcritureComptable.Detail.DebitCredit.debit);
                mtn = mtnTransaction;
                GLCompteBancaire.SetMontant(mtn, GLCompteBancaire.EcritureDebitCredit, compteBancaire.CategorieDuCompte);
                GLCompteBancaire.Insert(commande);

                // The link is keyed on the Shopify payment id and the order's legacy id, which
                // must parse as Int64. An existing link is repointed to the new invoice; otherwise
                // a new one is inserted.
                var remboursement = new Client.Regroupement.CommandeECommerce.RemboursementMarchand(shopify_payment.id, Convert.ToInt64(shopify_order.legacyResourceId));
                remboursement.IdFactureFournisseur = inscriptionFourn.IdFacture;
                if (remboursement.Exist(commande))
                    remboursement.UpdateFactureFournisseur(commande);
                else
                    remboursement.Insert(commande);
            }

        }
        #endregion
    }
}
