/*
 * Rebuilds the accounting entry lines of a customer invoice entry from the invoice's current
 * contents, in two variants: one that reuses a caller's command and one that opens its own
 * connection and transaction. Both first set the entry type to invoice or credit from the sign of
 * the invoice subtotal and, when the receivable's currency differs from the default one, record
 * the exchange rate. They then delete the old detail lines and build one line per sales account
 * from the invoice lines, add one line per non-zero tax, and finish with a balancing receivable
 * line at position 1. Amounts booked to default-currency accounts are divided by the exchange
 * rate, and the receivable total converts them back.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using static RENSATIX.Comptabilite.EcritureComptable.Detail;
using static RENSATIX.Entites.Parametre;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Comptabilite.Client.InscriptionClient;

namespace RENSATIX.Comptabilite
{
    public static partial class MethodesComptabilite
    {

        /// <summary>
        /// Uses only the given command for reads and writes and never commits, so the deletion and
        /// the inserts run in whatever connection and transaction the caller gave the command.
        /// exchRate must hold a value whenever the receivable currency differs from the default
        /// currency and a booked account is in the default currency, because every conversion reads
        /// exchRate.Value.
        /// </summary>
        public static void ModifierInscriptionClient2(MySqlConnector.MySqlCommand commande, RENSATIX.Entites.Parametre.Comptabilite comp, Recevable rec, InscriptionClient ins, RENSATIX.Entites.Transaction.Facture facture, int idTaxeGroupe, decimal? exchRate)
        {
            // The flag is true only when the receivable is in a foreign currency. It gates the
            // rate update, every per-line conversion and the receivable recomputation below.
            bool calculTauxChange = false;
            if (rec.IdDevise != comp.IdDeviseDefaut)
                calculTauxChange = true;

            // These totals feed two steps: the entry type here and the tax lines further down,
            // which take their amounts from taxe1 and taxe2 rather than from the lines.
            GetDatabase.StructTotaux totaux = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotauxPourFacture(commande, facture.Numero);
            InscriptionClient.Type type = InscriptionClient.Type.facture;
            // A subtotal of exactly 0 stays an invoice; only a negative subtotal makes the entry a
            // credit.
            if (totaux.soustotal < 0)
                type = InscriptionClient.Type.credit;
            // The type is written back only when it changed, which avoids a needless update.
            if (type != ins.TypeInscription)
            {
                ins.TypeInscription = type;
                ins.UpdateType2(commande);
            }

            if (calculTauxChange)
                ins.UpdateTauxChange2(commande, exchRate);

            // The old details are removed before the new ones are built, so running this again
            // replaces the lines instead of adding a second set.
            ins.DeleteDetail2(commande);

            // Sales and tax lines take positions from 2 upward because position 1 is kept for the
            // receivable line created at the end.
            int positionEcriture = 2;
            List<Detail> lstDetail = new List<Detail>();

            // The invoice type selects the line source. Both multi-invoicing types read the
            // multi-transaction details, every other non-flat-rate type reads the invoice's detail
            // lines, and flat-rate invoices read their flat-rate items.
            if (facture.Type == RENSATIX.Entites.Transaction.Facture.TypeDeFacture.multiFacturationParQuantite 
                || facture.Type == RENSATIX.Entites.Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage)
            {
                List<RENSATIX.Entites.Transaction.MultiTransaction.VMRechercheDetailTransac> lst = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetDetailsPourAffichage(commande, facture.IdMultiTransaction);
                foreach (RENSATIX.Entites.Transaction.MultiTransaction.VMRechercheDetailTransac dt in lst)
                {
                    RENSATIX.Entites.Produit prod = null;
                    RENSATIX.Entites.Categories cat = null;
                    // A product id of 0 or less leaves prod and cat null, so the line falls
                    // through to the retainage or default account.
                    if (dt.IdProduit > 0)
                        prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dt.IdProduit);
                    if (prod != null)
                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                    // The account is chosen in a fixed order: the product category's sales
                    // account, then the receivable's retainage account for a retainage line when
                    // that id is above 0, then the default invoice-description account.
                    int idCompteVente = comp.IdCompteGLDescriptionFacture;
                    if (cat != null)
                        idCompteVente = cat.IdCompteGLVente;
                    else
                    {
                        if (dt.RetenueContractuelle && rec.IdCompteRetenueContractuelle > 0)
                            idCompteVente = rec.IdCompteRetenueContractuelle.Value;
                    }

                    // A retainage line is booked at its retainage amount instead of its billable
                    // total. RetenueMontant must have a value there, because .Value on an empty
                    // nullable throws.
                    decimal montant = dt.RetenueContractuelle ? dt.RetenueMontant.Value : dt.TotalAFacturer;
                    CompteGL compte = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, idCompteVente);
                    // Expense and revenue accounts get the amount negated before the side is
                    // chosen. For example, a 500.00 sale to a revenue account goes on as -500.00.
                    if (compte.CategorieDuCompte == CompteGL.Categorie.depenses || compte.CategorieDuCompte == CompteGL.Categorie.revenue)
                        montant *= -1;
                    // The side is taken before any currency conversion. Dividing by a positive
                    // rate does not change the sign, so the side stays valid for the converted
                    // amount.
                    DebitCredit debitCredit = GetDebitCredit(montant, compte);

                    // Only lines booked to a default-currency account are converted. For example,
                    // -100.00 with a rate of 1.35 gives -74.074…, which rounds to -74.07.
                    if (calculTauxChange == true && compte.IdDevise == comp.IdDeviseDefaut)
                    {
                        montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }

                    // Lines that resolve to the same account share one Detail. Positions are
                    // handed out in the order accounts first appear, so a second line to a known
                    // account does not advance positionEcriture.
                    Detail existant = lstDetail.Find(c => c.IdCompte == idCompteVente);
                    if (existant == null)
                    {
                        existant = new Detail(0, ins.IdInscriptionClient, idCompteVente, positionEcriture, 0, debitCredit);
                        lstDetail.Add(existant);
                        positionEcriture++;
                    }
                    // SetMontantConcatene is the call used when several invoice lines can land on
                    // one detail, unlike the SetMontant used later for the single-amount tax and
                    // receivable lines.
                    existant.SetMontantConcatene(montant, debitCredit, compte.CategorieDuCompte);
                }
            }
            else if (facture.Type != RENSATIX.Entites.Transaction.Facture.TypeDeFacture.forfaitaire)
            {
                // Every invoice type that is neither multi-invoicing nor flat-rate ends up here.
                List<RENSATIX.Entites.Transaction.Detail> lstDetailFac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParFacture(commande, facture.IdFacture);
                foreach (RENSATIX.Entites.Transaction.Detail dt in lstDetailFac)
                {
                    decimal qte = dt.QteVendue.HasValue ? dt.QteVendue.Value : 0;
                    decimal prix = dt.Prix.HasValue ? dt.Prix.Value : 0;
                    decimal escompte = dt.Escompte.HasValue ? dt.Escompte.Value : 0;
                    // The discount is a fraction of the price, and rounding happens twice: first
                    // on the discounted unit price, then on the line total. For example, price
                    // 19.99 with discount 0.15 gives 19.99 − 2.9985 = 16.9915, which rounds to
                    // 16.99; three units then give 50.97.
                    decimal montant = Math.Round(qte * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                    // Lines whose computed amount is zero are skipped before any lookup, so they
                    // create no detail and take no position.
                    if (montant == 0)
                        continue;

                    RENSATIX.Entites.Produit prod = null;
                    RENSATIX.Entites.Categories cat = null;
                    // IdProduit is nullable here, so both null and non-positive ids skip the
                    // product lookup.
                    if (dt.IdProduit != null && dt.IdProduit > 0)
                        prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dt.IdProduit.Value);
                    if (prod != null)
                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                    // This uses the same account-selection order as the multi-invoicing branch:
                    // category sales account, then retainage account, then the default.
                    int idCompteVente = comp.IdCompteGLDescriptionFacture;

                    if (cat != null)
                        idCompteVente = cat.IdCompteGLVente;
                    else
                    {
                        if (dt.RetenueContractuelle && rec.IdCompteRetenueContractuelle > 0)
                            idCompteVente = rec.IdCompteRetenueContractuelle.Value;
                    }

                    // The account record supplies both the category used for the sign flip and the
                    // currency used for the conversion test.
                    CompteGL compte = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, idCompteVente);
                    if (compte.CategorieDuCompte == CompteGL.Categorie.depenses || compte.CategorieDuCompte == CompteGL.Categorie.revenue)
                        montant *= -1;
                    DebitCredit debitCredit = GetDebitCredit(montant, compte);

                    if (calculTauxChange == true && compte.IdDevise == comp.IdDeviseDefaut)
                    {
                        montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }

                    // Lines that resolve to an account already in lstDetail are merged into it, as
                    // in the branch above.
                    Detail existant = lstDetail.Find(c => c.IdCompte == idCompteVente);
                    if (existant == null)
                    {
                        existant = new Detail(0, ins.IdInscriptionClient, idCompteVente, positionEcriture, 0, debitCredit);
                        lstDetail.Add(existant);
                        positionEcriture++;
                    }
                    existant.SetMontantConcatene(montant, debitCredit, compte.CategorieDuCompte);
                }
            }
            else
            {
                // Flat-rate invoices are booked from their flat-rate items rather than from priced
                // detail lines.
                List<RENSATIX.Entites.Transaction.Forfaitaire> lstForfaitaire = Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetLstDtlForfaitaireParFacture(commande, facture.IdFacture);
                foreach (RENSATIX.Entites.Transaction.Forfaitaire f in lstForfaitaire)
                {
                    // Items with a zero price are skipped, so they add neither a detail nor a
                    // position.
                    if (f.Prix == 0)
                        continue;

                    // Materials and installation items use the accounting parameters' flat-rate
                    // accounts, and retainage items use the receivable's retainage account when it
                    // is above 0. Any other case leaves the id at 0.
                    int idCompteVente = 0;
                    if (f.TypeForfaitaire == RENSATIX.Entites.Transaction.Forfaitaire.Type.materiaux)
                        idCompteVente = comp.IdCompteGLMatForfaitaire;
                    else if (f.TypeForfaitaire == RENSATIX.Entites.Transaction.Forfaitaire.Type.installation)
                        idCompteVente = comp.IdCompteGLInsForfaitaire;
                    else
                    {
                        if (f.TypeForfaitaire == RENSATIX.Entites.Transaction.Forfaitaire.Type.retenueContractuelle && rec.IdCompteRetenueContractuelle > 0)
                            idCompteVente = rec.IdCompteRetenueContractuelle.Value;
                    }

                    CompteGL compte = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, idCompteVente);
                    if (compte.CategorieDuCompte == CompteGL.Categorie.depenses || compte.CategorieDuCompte == CompteGL.Categorie.revenue)
                        f.Prix *= -1;
                    DebitCredit debitCredit = GetDebitCredit(f.Prix, compte);

                    if (calculTauxChange == true && compte.IdDevise == comp.IdDeviseDefaut)
                    {
                        f.Prix = Math.Round(f.Prix / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }

                    Detail existant = lstDetail.Find(c => c.IdCompte == idCompteVente);
                    if (existant == null)
                    {
                        existant = new Detail(0, ins.IdInscriptionClient, idCompteVente, positionEcriture, 0, debitCredit);
                        lstDetail.Add(existant);
                        positionEcriture++;
                    }
                    existant.SetMontantConcatene(f.Prix, debitCredit, compte.CategorieDuCompte);
                }
            }

            // A merged detail's side was set when its first line was added. This recomputes each
            // side from the detail's net GetMontant(false), because summing lines of opposite sign
            // can change which side the net falls on.
            lstDetail.ForEach(d => d.EcritureDebitCredit = MethodesComptabilite.GetDebitCredit(d.GetMontant(false), RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, d.IdCompte)));

            // Tax lines are added after the side recalculation and are never merged, so each
            // qualifying tax gets its own detail at the next position.
            Taxe.Groupe taxeGrp = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, idTaxeGroupe);
            if (taxeGrp != null)
            {
                foreach (Taxe tax in taxeGrp.LstTaxes)
                {
                    // Only taxes ordered 1 or 2 are booked, and each one only when its invoice
                    // total is non-zero.
                    if (tax.Ordre == 1 && totaux.taxe1 != 0)
                    {
                        CompteGL compte = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, tax.IdComptePercue);

                        // The tax is converted before the sign flip, following the same
                        // default-currency test as the sales lines.
                        if (calculTauxChange == true && compte.IdDevise == comp.IdDeviseDefaut)
                        {
                            totaux.taxe1 = Math.Round(totaux.taxe1 / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        }


                        // Tax accounts of the asset category get the amount negated, so the side
                        // follows the account's nature.
                        if (compte.CategorieDuCompte == CompteGL.Categorie.actif)
                            totaux.taxe1 *= -1;
                        Detail detail = new Detail(0, ins.IdInscriptionClient, compte.IdCompteGL, positionEcriture, 0, MethodesComptabilite.GetDebitCredit(totaux.taxe1, compte));
                        // The side passed here is the one the constructor just received from
                        // GetDebitCredit.
                        detail.SetMontant(totaux.taxe1, detail.EcritureDebitCredit, compte.CategorieDuCompte);
                        lstDetail.Add(detail);
                        positionEcriture++;
                    }
                    else if (tax.Ordre == 2 && totaux.taxe2 != 0)
                    {
                        // This mirrors the first tax using taxe2 and the account that receives the
                        // second tax.
                        CompteGL compte = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, tax.IdComptePercue);
                        if (calculTauxChange == true && compte.IdDevise == comp.IdDeviseDefaut)
                        {
                            totaux.taxe2 = Math.Round(totaux.taxe2 / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        }

                        if (compte.CategorieDuCompte == CompteGL.Categorie.actif)
                            totaux.taxe2 *= -1;
                        Detail detail = new Detail(0, ins.IdInscriptionClient, compte.IdCompteGL, positionEcriture, 0, MethodesComptabilite.GetDebitCredit(totaux.taxe2, compte));
                        detail.SetMontant(totaux.taxe2, detail.EcritureDebitCredit, compte.CategorieDuCompte);
                        lstDetail.Add(detail);
                        positionEcriture++;
                    }
                }
            }

            // The receivable amount is credits minus debits over every line built so far, so the
            // receivable detail balances the entry.
            decimal montantReceivable = 0;
            CompteGL compteReceivable = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, rec.IdCompteARecevoir);
            // When converting and the receivable account is in the receivable's currency, each
            // default-currency line is multiplied back by the rate and rounded one line at a time.
            // Other lines are added unchanged. For example, 74.07 × 1.35 = 99.9945, which rounds
            // to 99.99.
            if (calculTauxChange == true && compteReceivable.IdDevise == rec.IdDevise)
            {
                foreach(var item in lstDetail)
                {
                    CompteGL compte = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, item.IdCompte);

                    // Repeats the currency test used when the lines were built, so exactly the
                    // lines divided earlier are multiplied back here.
                    if (calculTauxChange == true && compte.IdDevise == comp.IdDeviseDefaut)
                    {
                        if (item.EcritureDebitCredit == DebitCredit.credit)
                            montantReceivable += Math.Round(item.GetMontant(true) * exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        else if (item.EcritureDebitCredit == DebitCredit.debit)
                            montantReceivable -= Math.Round(item.GetMontant(true) * exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        if (item.EcritureDebitCredit == DebitCredit.credit)
                            montantReceivable += item.GetMontant(true);
                        else if (item.EcritureDebitCredit == DebitCredit.debit)
                            montantReceivable -= item.GetMontant(true);
                    }
                }
            }
            else
            {
                // Without a conversion, this is a plain difference of GetMontant(true) sums. Lines
                // whose side is neither credit nor debit count in neither sum.
                montantReceivable = lstDetail.FindAll(d => d.EcritureDebitCredit == DebitCredit.credit).Sum(d => d.GetMontant(true)) - 
                    lstDetail.FindAll(d => d.EcritureDebitCredit == DebitCredit.debit).Sum(d => d.GetMontant(true));
            }

            // The receivable's side comes from the sign of the balance and its account, just like
            // every other line.
            DebitCredit debit = GetDebitCredit(montantReceivable, compteReceivable);
            // The receivable line is created last but takes position 1, the position reserved when
            // positionEcriture started at 2.
            Detail detailARecevoir = new Detail(0, ins.IdInscriptionClient, compteReceivable.IdCompteGL, 1, 0, debit);
            detailARecevoir.SetMontant(montantReceivable, debit, compteReceivable.CategorieDuCompte);
            lstDetail.Add(detailARecevoir);

            // All lines go through the same command, so they are written under whatever
            // transaction that command carries.
            lstDetail.ForEach(d => d.Insert2(commande));
        }

        /// <summary>
        /// This variant works from connection strings: it loads the accounting parameters,
        /// receivable, totals and entry itself, and it uses the caller's category list instead of
        /// the shared one. It has no multi-invoicing branch, so those invoice types take the
        /// detail-line path.
        /// </summary>
        public static void ModifierInscriptionClientMobile(Entites.Transaction transaction, RENSATIX.Entites.Transaction.Facture facture, decimal? exchRate, List<RENSATIX.Entites.Categories> lstCats, string database, string address)
        {
            GetDatabase db = new GetDatabase();
            Parametre param = new Parametre(database, address, true);
            RENSATIX.Entites.Parametre.Comptabilite comp = new RENSATIX.Entites.Parametre.Comptabilite(database, address);
            // The receivable comes from the transaction's IdRecevable rather than being passed in.
            Recevable rec = db.GetRecevable.GetRecevableParId(transaction.IdRecevable, database, address);

            bool calculTauxChange = false;
            if (rec.IdDevise != comp.IdDeviseDefaut)
                calculTauxChange = true;

            GetDatabase.StructTotaux totaux = db.GetFacturation.GetTotauxPourFacture(facture.Numero, database, address);
            // The entry to rebuild is found from the invoice id.
            InscriptionClient ins = db.GetInscriptionClient.GetInscriptionParIdFacture(facture.IdFacture, database, address);
            InscriptionClient.Type type = InscriptionClient.Type.facture;
            if (totaux.soustotal < 0)
                type = InscriptionClient.Type.credit;
            if (type != ins.TypeInscription)
            {
                ins.TypeInscription = type;
                // The type and rate updates go through database/address calls issued before the
                // connection and transaction below are opened.
                ins.UpdateType(database, address);
            }

            if (calculTauxChange == true)
                ins.UpdateTauxChange(exchRate, database, address);

            using Connexion connexion = new Connexion(database, address, true);
            // The command comes from this method's own connection. The using declarations dispose
            // the connection and the transaction when the method exits.
            MySqlConnector.MySqlCommand commande = connexion.MySqlCommande;
            commande.Connection.Open();
            using MySqlConnector.MySqlTransaction mySqlTransaction = commande.Connection.BeginTransaction();
            // Attaching the transaction puts the deletion and the inserts in one unit. If an
            // exception stops the method before Commit, disposing the MySqlConnector transaction
            // rolls them back.
            commande.Transaction = mySqlTransaction;
            // The deletion runs inside the transaction, so the old details disappear only together
            // with the inserts at Commit.
            ins.DeleteDetail2(commande);

            int positionEcriture = 2;
            List<Detail> lstDetail = new List<Detail>();
            if (facture.Type != RENSATIX.Entites.Transaction.Facture.TypeDeFacture.forfaitaire)
            {
                // Invoice lines, products and accounts are read through database/address rather
                // than through commande, so those reads do not run on the transaction's command.
                List<RENSATIX.Entites.Transaction.Detail> lstDetailFac = db.GetFacturation.GetLstDetailParFacture(facture.IdFacture, database, address);
                foreach (RENSATIX.Entites.Transaction.Detail dt in lstDetailFac)
                {
                    decimal qte = dt.QteVendue.HasValue ? dt.QteVendue.Value : 0;
                    decimal prix = dt.Prix.HasValue ? dt.Prix.Value : 0;
                    decimal escompte = dt.Escompte.HasValue ? dt.Escompte.Value : 0;
                    // Uses the same two-step rounding as the shared variant; for example, 3 ×
                    // round(19.99 − 2.9985) gives 50.97.
                    decimal montant = Math.Round(qte * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                    if (montant == 0)
                        continue;

                    RENSATIX.Entites.Produit prod = null;
                    RENSATIX.Entites.Categories cat = null;
                    if (dt.IdProduit != null && dt.IdProduit > 0)
                        prod = db.GetProduit.GetProduitParId(dt.IdProduit.Value, database, address, true);
                    if (prod != null)
                        cat = lstCats.Find(c => c.IdCategorie == prod.categorie);

                    // Follows the same account order: category sales account, then retainage
                    // account above 0, then the default invoice-description account.
                    int idCompteVente = comp.IdCompteGLDescriptionFacture;

                    if (cat != null)
                        idCompteVente = cat.IdCompteGLVente;
                    else
                    {
                        if (dt.RetenueContractuelle && rec.IdCompteRetenueContractuelle > 0)
                            idCompteVente = rec.IdCompteRetenueContractuelle.Value;
                    }

                    CompteGL compte = db.GetCompteGL.GetCompteParId(idCompteVente, database, address);
                    if (compte.CategorieDuCompte == CompteGL.Categorie.depenses || compte.CategorieDuCompte == CompteGL.Categorie.revenue)
                        montant *= -1;
                    DebitCredit debitCredit = GetDebitCredit(montant, compte);

                    // Default-currency accounts are divided by the rate; for example, -100.00 at
                    // 1.35 becomes -74.07.
                    if (calculTauxChange == true && compte.IdDevise == comp.IdDeviseDefaut)
                    {
                        montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }

                    // Lines to an account already present merge into its detail, and only a new
                    // account advances positionEcriture.
                    Detail existant = lstDetail.Find(c => c.IdCompte == idCompteVente);
                    if (existant == null)
                    {
                        existant = new Detail(0, ins.IdInscriptionClient, idCompteVente, positionEcriture, 0, debitCredit);
                        lstDetail.Add(existant);
                        positionEcriture++;
                    }
                    existant.SetMontantConcatene(montant, debitCredit, compte.CategorieDuCompte);
                }
            }
            else
            {
                // The flat-rate path picks accounts the same way as the shared variant and is also
                // read through database/address.
                List<RENSATIX.Entites.Transaction.Forfaitaire> lstForfaitaire = db.GetForfaitaire.GetLstDtlForfaitaireParFacture(facture.IdFacture, database, address);
                foreach (RENSATIX.Entites.Transaction.Forfaitaire f in lstForfaitaire)
                {
                    if (f.Prix == 0)
                        continue;

                    int idCompteVente = 0;
                    if (f.TypeForfaitaire == RENSATIX.Entites.Transaction.Forfaitaire.Type.materiaux)
                        idCompteVente = comp.IdCompteGLMatForfaitaire;
                    else if (f.TypeForfaitaire == RENSATIX.Entites.Transaction.Forfaitaire.Type.installation)
                        idCompteVente = comp.IdCompteGLInsForfaitaire;
                    else
                    {
                        if (f.TypeForfaitaire == RENSATIX.Entites.Transaction.Forfaitaire.Type.retenueContractuelle && rec.IdCompteRetenueContractuelle > 0)
                            idCompteVente = rec.IdCompteRetenueContractuelle.Value;
                    }

                    CompteGL compte = db.GetCompteGL.GetCompteParId(idCompteVente, database, address);
                    if (compte.CategorieDuCompte == CompteGL.Categorie.depenses || compte.CategorieDuCompte == CompteGL.Categorie.revenue)
                        f.Prix *= -1;
                    DebitCredit debitCredit = GetDebitCredit(f.Prix, compte);

                    if (calculTauxChange == true && compte.IdDevise == comp.IdDeviseDefaut)
                    {
                        f.Prix = Math.Round(f.Prix / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }

                    Detail existant = lstDetail.Find(c => c.IdCompte == idCompteVente);
                    if (existant == null)
                    {
                        existant = new Detail(0, ins.IdInscriptionClient, idCompteVente, positionEcriture, 0, debitCredit);
                        lstDetail.Add(existant);
                        positionEcriture++;
                    }
                    existant.SetMontantConcatene(f.Prix, debitCredit, compte.CategorieDuCompte);
                }
            }

            // Recomputes each merged detail's side from its net amount, fetching every account
            // again by connection string.
            lstDetail.ForEach(d => d.EcritureDebitCredit = MethodesComptabilite.GetDebitCredit(d.GetMontant(false), db.GetCompteGL.GetCompteParId(d.IdCompte, database, address)));

            // The tax group comes from the transaction's IdTaxeGroupe instead of a parameter.
            Taxe.Groupe taxeGrp = db.GetTaxe.GetGroupeParId(transaction.IdTaxeGroupe, database, address);
            if (taxeGrp != null)
            {
                // GetLstTaxeMobile is called before LstTaxes is walked; the command-based variant
                // iterates LstTaxes directly.
                taxeGrp.GetLstTaxeMobile(database, address);
                foreach (Taxe tax in taxeGrp.LstTaxes)
                {
                    if (tax.Ordre == 1 && totaux.taxe1 != 0)
                    {
                        CompteGL compte = db.GetCompteGL.GetCompteParId(tax.IdComptePercue, database, address);

                        // Converts the tax before the asset-account sign flip, in the same order
                        // as the shared variant.
                        if (calculTauxChange == true && compte.IdDevise == comp.IdDeviseDefaut)
                        {
                            totaux.taxe1 = Math.Round(totaux.taxe1 / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        }


                        if (compte.CategorieDuCompte == CompteGL.Categorie.actif)
                            totaux.taxe1 *= -1;
                        Detail detail = new Detail(0, ins.IdInscriptionClient, compte.IdCompteGL, positionEcriture, 0, MethodesComptabilite.GetDebitCredit(totaux.taxe1, compte));
                        detail.SetMontant(totaux.taxe1, detail.EcritureDebitCredit, compte.CategorieDuCompte);
                        lstDetail.Add(detail);
                        positionEcriture++;
                    }
                    else if (tax.Ordre == 2 && totaux.taxe2 != 0)
                    {
                        CompteGL compte = db.GetCompteGL.GetCompteParId(tax.IdComptePercue, database, address);
                        if (calculTauxChange == true && compte.IdDevise == comp.IdDeviseDefaut)
                        {
                            totaux.taxe2 = Math.Round(totaux.taxe2 / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        }

                        if (compte.CategorieDuCompte == CompteGL.Categorie.actif)
                            totaux.taxe2 *= -1;
                        // Each non-zero second tax gets its own detail at the next free position.
                        Detail detail = new Detail(0, ins.IdInscriptionClient, compte.IdCompteGL, positionEcriture, 0, MethodesComptabilite.GetDebitCredit(totaux.taxe2, compte));
                        detail.SetMontant(totaux.taxe2, detail.EcritureDebitCredit, compte.CategorieDuCompte);
                        lstDetail.Add(detail);
                        positionEcriture++;
                    }
                }
            }



            decimal montantReceivable = 0;
            CompteGL compteReceivable = db.GetCompteGL.GetCompteParId(rec.IdCompteARecevoir, database, address);
            // Converts default-currency lines back at the rate, one line at a time, only when the
            // receivable account is in the receivable's currency.
            if (calculTauxChange == true && compteReceivable.IdDevise == rec.IdDevise)
            {
                foreach (var item in lstDetail)
                {
                    CompteGL compte = db.GetCompteGL.GetCompteParId(item.IdCompte, database, address);

                    if (calculTauxChange == true && compte.IdDevise == comp.IdDeviseDefaut)
                    {
                        if (item.EcritureDebitCredit == DebitCredit.credit)
                            montantReceivable += Math.Round(item.GetMontant(true) * exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        else if (item.EcritureDebitCredit == DebitCredit.debit)
                            montantReceivable -= Math.Round(item.GetMontant(true) * exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        if (item.EcritureDebitCredit == DebitCredit.credit)
                            montantReceivable += item.GetMontant(true);
                        else if (item.EcritureDebitCredit == DebitCredit.debit)
                            montantReceivable -= item.GetMontant(true);
                    }
                }
            }
            else
            {
                // Without a conversion, the balance is the credit sum minus the debit sum over all
                // lines.
                montantReceivable = lstDetail.FindAll(d => d.EcritureDebitCredit == DebitCredit.credit).Sum(d => d.GetMontant(true)) -
                    lstDetail.FindAll(d => d.EcritureDebitCredit == DebitCredit.debit).Sum(d => d.GetMontant(true));
            }
            DebitCredit debit = GetDebitCredit(montantReceivable, compteReceivable);
            // The balancing receivable line takes the reserved position 1.
            Detail detailARecevoir = new Detail(0, ins.IdInscriptionClient, compteReceivable.IdCompteGL, 1, 0, debit);
            detailARecevoir.SetMontant(montantReceivable, debit, compteReceivable.CategorieDuCompte);
            lstDetail.Add(detailARecevoir);

            lstDetail.ForEach(d => d.Insert2(commande));
            // Committing makes the deletion and every insert permanent together. Nothing is
            // written by the transaction until this point.
            mySqlTransaction.Commit();


        }
    }
}
