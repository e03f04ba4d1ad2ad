/*
 * Turns an invoice into a customer ledger entry: a header InscriptionClient plus detail lines that
 * are written to the database, one per sales account and one per tax. Both methods follow the same
 * path: read the invoice totals and lines, insert the header, group each sale or flat-rate amount
 * under its sales account, add the tax lines, then add a receivable line worth the credits minus
 * the debits. When the receivable's currency differs from the default one, amounts for
 * default-currency accounts are divided by exchRate and multiplied back for the receivable total.
 * GenererInscriptionClient reads everything itself through GetDatabase, while
 * GenererInscriptionClient2 receives its settings, receivable and client already loaded and runs
 * every read and write on the given MySqlCommand.
 */
using System;
using RENSATIX.Entites;
using static RENSATIX.Comptabilite.EcritureComptable.Detail;
using static RENSATIX.Entites.GetDatabase.Devise;
using System.Linq;
using System.Collections.Generic;

namespace RENSATIX.Comptabilite
{
    public static partial class MethodesComptabilite
    {
        /// <summary>
        /// Génère une inscription client pour une transaction facture
        /// </summary>
        public static Client.InscriptionClient GenererInscriptionClient(Transaction transaction, Transaction.Facture facture, decimal? exchRate)
        {
            Parametre param = new Parametre(pooling: true); //Chargement des paramètres
            Parametre.Comptabilite paramComptabilite = new Parametre.Comptabilite();
            //Chargement du recevable et de la période
            Recevable recevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(transaction.IdRecevable);
            // The accounting period is found from the invoice date.
            Exercice.Periode exercicePeriode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(facture.Date);
            Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient);
            // changementDevise is true whenever the receivable is kept in a currency other than
            // the default one. Every conversion below depends on it, and in those cases exchRate
            // must carry a value, because exchRate.Value on a null rate throws
            // InvalidOperationException.
            bool changementDevise = false;
            if (recevable.IdDevise != paramComptabilite.IdDeviseDefaut)
                changementDevise = true;
            // The four ship-to lines are joined with single spaces. A null part interpolates as an
            // empty string, so its separating space still stays.
            string expediteur = $"{transaction.ExpedieA1} {transaction.ExpedieA2} {transaction.ExpedieA3} {transaction.ExpedieA4}";
            // The account state and the lock flag are both true only when the ledger impact
            // setting is immediat, and both are false for any other setting.
            bool etatCompte = paramComptabilite.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat;
            bool inscriptionVerrouillee = paramComptabilite.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat;
            // The invoice totals are read by invoice number. Their sub-total picks the entry type,
            // and their taxe1 and taxe2 become the tax lines further down.
            GetDatabase.StructTotaux totaux = Singleton.GetInstance.GetDatabase.GetFacturation.GetTotauxPourFacture(facture.Numero);
            Client.InscriptionClient.Type type = Client.InscriptionClient.Type.facture;
            // A negative sub-total records the entry as a credit instead of an invoice, while a
            // sub-total of zero stays an invoice.
            if (totaux.soustotal < 0)
                type = Client.InscriptionClient.Type.credit;
            //Création de l'inscription client
            Client.InscriptionClient inscriptionClient = new Client.InscriptionClient(0,
                0,
                transaction.IdClient,
                facture.IdFacture,
                exercicePeriode.IdPeriode,
                transaction.IdTermePaiement,
                client.IdFacturerA == null ||  client.IdFacturerA <= 0 ? transaction.IdClient : (int)client.IdFacturerA,
                transaction.IdRecevable,
                facture.Date,
                expediteur,
                etatCompte,
                inscriptionVerrouillee,
                exchRate,
                type,
                false,
                transaction.IdSuccursale);
            // The header is inserted before any detail is built, since each detail copies
            // inscriptionClient.IdInscriptionClient when it is constructed.
            inscriptionClient.Insert();
            // Numbering starts at 2 because ordre 1 is kept for the receivable line, which is
            // added last.
            int ordre = 2;
            List<Client.InscriptionClient.Detail> lstEcritures = new List<Client.InscriptionClient.Detail>();
            //Ajout de tous les produits vendus
            if (facture.Type != Transaction.Facture.TypeDeFacture.forfaitaire)
            {
                List<Transaction.Detail> lstDetails = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParFacture(facture.IdFacture);
                foreach (Transaction.Detail d in lstDetails)
                {
                    decimal qte = d.QteVendue.HasValue ? d.QteVendue.Value : 0;
                    decimal prix = d.Prix.HasValue ? d.Prix.Value : 0;
                    decimal escompte = d.Escompte.HasValue ? d.Escompte.Value : 0;
                    // A missing quantity, price or discount counts as zero. The discount is a
                    // fraction of the price: the net unit price is rounded to cents first, then
                    // multiplied by the quantity and rounded again, with halves going away from
                    // zero. Example: qte 3, prix 19.99 and escompte 0.15 give 19.99 - 2.9985 =
                    // 16.9915, which rounds to 16.99, and 16.99 times 3 is 50.97.
                    decimal montant = Math.Round(qte * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                    // Lines worth zero after rounding add nothing, so an account used only by such
                    // lines never gets a detail.
                    if (montant == 0)
                        continue;
                    Produit prod = null;
                    Categories categorie = null;
                    if (d.IdProduit != null && d.IdProduit > 0)
                        prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(d.IdProduit.Value);
                    if (prod != null)
                        categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    // The account is chosen in this order: the category's sales account, else the
                    // receivable's retention account when the line is a contractual retention and
                    // that account is set and positive, else the default invoice-description
                    // account from the settings.
                    int idCompteVente = paramComptabilite.IdCompteGLDescriptionFacture;
                    if (categorie != null)
                        idCompteVente = categorie.IdCompteGLVente;
                    else if (d.RetenueContractuelle && (recevable.IdCompteRetenueContractuelle is int idCompteRetenue && idCompteRetenue > 0))
                        idCompteVente = (int)recevable.IdCompteRetenueContractuelle;
                    CompteGL cg = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(idCompteVente);
                    // Asset and expense accounts take the opposite sign, and the debit or
                    // credit side is worked out from that signed amount.
                    if (cg.CategorieDuCompte == CompteGL.Categorie.actif || cg.CategorieDuCompte == CompteGL.Categorie.depenses)
                        montant *= -1;
                    // This side is worked out for this one line only. The merged total of each
                    // account gets its side again after the loop.
                    EcritureComptable.Detail.DebitCredit debitCredit = GetDebitCredit(montant, cg);
                    if (changementDevise && cg.IdDevise == paramComptabilite.IdDeviseDefaut)
                    {
                        // Only accounts held in the default currency are converted, by dividing by
                        // the rate: with exchRate 1.25, an amount of 100.00 becomes 80.00.
                        // Accounts in any other currency keep the invoice amount.
                        montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }
                    // Lines are grouped by account. The first line for an account creates its
                    // Detail with the next ordre, and later lines for the same account are passed
                    // to SetMontantConcatene on that existing Detail.
                    Client.InscriptionClient.Detail entry = lstEcritures.Find(c => c.IdCompte == idCompteVente);
                    if (entry == null)
                    {
                        entry = new Client.InscriptionClient.Detail(0, inscriptionClient.IdInscriptionClient, idCompteVente, ordre, 0, debitCredit);
                        lstEcritures.Add(entry);
                        ordre += 1;
                    }
                    entry.SetMontantConcatene(montant, debitCredit, cg.CategorieDuCompte);
                }
            }
            else
            {
                //C'est une facture forfaitaire
                List<Transaction.Forfaitaire> lstDetailsForfaitaire = Singleton.GetInstance.GetDatabase.GetForfaitaire.GetLstDtlForfaitaireParFacture(facture.IdFacture);
                // Flat-rate invoices take their lines from the flat-rate table instead of the
                // invoice details. Each line's Prix is used as it stands, with no quantity or
                // discount.
                foreach (Transaction.Forfaitaire f in lstDetailsForfaitaire)
                {
                    if (f.Prix == 0)
                        continue;
                    // Materials and installation go to their accounts from the settings. A
                    // contractual retention goes to the receivable's retention account only when
                    // that account is set and positive. Any other case leaves the account id at 0.
                    int idCompteVente = 0;
                    if (f.TypeForfaitaire == Transaction.Forfaitaire.Type.materiaux)
                        idCompteVente = paramComptabilite.IdCompteGLMatForfaitaire; 
                    else if (f.TypeForfaitaire == Transaction.Forfaitaire.Type.installation)
                        idCompteVente = paramComptabilite.IdCompteGLInsForfaitaire;
                    else if (f.TypeForfaitaire == Transaction.Forfaitaire.Type.retenueContractuelle && (recevable.IdCompteRetenueContractuelle is int idCompteRetenue && idCompteRetenue > 0))
                        idCompteVente = (int)recevable.IdCompteRetenueContractuelle;
                    CompteGL cg = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(idCompteVente);
                    if (cg.CategorieDuCompte == CompteGL.Categorie.actif || cg.CategorieDuCompte == CompteGL.Categorie.depenses)
                        f.Prix *= -1;
                    EcritureComptable.Detail.DebitCredit debitCredit = GetDebitCredit(f.Prix, cg);
                    if (changementDevise && cg.IdDevise == paramComptabilite.IdDeviseDefaut)
                    {
                        f.Prix = Math.Round(f.Prix / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }
                    Client.InscriptionClient.Detail entry = lstEcritures.Find(c => c.IdCompte == idCompteVente);
                    if (entry == null)
                    {
                        entry = new Client.InscriptionClient.Detail(0, inscriptionClient.IdInscriptionClient, idCompteVente, ordre, 0, debitCredit);
                        lstEcritures.Add(entry);
                        ordre += 1;
                    }
                    entry.SetMontantConcatene(f.Prix, debitCredit, cg.CategorieDuCompte);
                }
            }
            //Ici, c'est tous les détails qui ont toutes leurs écritures.
            lstEcritures.ForEach(d => d.EcritureDebitCredit = GetDebitCredit(d.GetMontant(false), Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(d.IdCompte)));
            // Tax lines come from the invoice totals, not from the product lines. A transaction
            // whose tax group is not found gets no tax line.
            Taxe.Groupe taxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(transaction.IdTaxeGroupe);
            if (taxe != null)
            {
                // Only taxes of order 1 and 2 are written, each only when its total is not zero.
                // Each one gets its own Detail and ordre, with no grouping by account.
                foreach (Taxe t in taxe.LstTaxes)
                {
                    if (t.Ordre == 1 && totaux.taxe1 != 0)
                    {
                        CompteGL compteAssocie = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(t.IdComptePercue);
                        if (changementDevise && compteAssocie.IdDevise == paramComptabilite.IdDeviseDefaut)
                        {
                            // Here the conversion comes before the sign change, which gives the
                            // same result because both steps only divide or multiply. Example: a
                            // taxe1 of 10.00 at rate 1.25 on an asset account becomes 8.00, then
                            // -8.00.
                            totaux.taxe1 = Math.Round(totaux.taxe1 / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        }
                        // Unlike the sale lines, only asset accounts flip the tax sign, so an
                        // expense account keeps it.
                        if (compteAssocie.CategorieDuCompte == CompteGL.Categorie.actif)
                            totaux.taxe1 *= -1;
                        Client.InscriptionClient.Detail d = new Client.InscriptionClient.Detail(0, inscriptionClient.IdInscriptionClient, compteAssocie.IdCompteGL, ordre, 0, GetDebitCredit(totaux.taxe1, compteAssocie));
                        // SetMontant is used here instead of SetMontantConcatene because every tax
                        // Detail is new and holds only this amount.
                        d.SetMontant(totaux.taxe1, d.EcritureDebitCredit, compteAssocie.CategorieDuCompte);
                        lstEcritures.Add(d);
                        ordre += 1;
                    }
                    else if (t.Ordre == 2 && totaux.taxe2 != 0)
                    {
                        CompteGL compteAssocie = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(t.IdComptePercue);
                        if (changementDevise && compteAssocie.IdDevise == paramComptabilite.IdDeviseDefaut)
                        {
                            totaux.taxe2 = Math.Round(totaux.taxe2 / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        }
                        if (compteAssocie.CategorieDuCompte == CompteGL.Categorie.actif)
                            totaux.taxe2 *= -1;
                        Client.InscriptionClient.Detail d = new Client.InscriptionClient.Detail(0, inscriptionClient.IdInscriptionClient, compteAssocie.IdCompteGL, ordre, 0, GetDebitCredit(totaux.taxe2, compteAssocie));
                        d.SetMontant(totaux.taxe2, d.EcritureDebitCredit, compteAssocie.CategorieDuCompte);
                        lstEcritures.Add(d);
                        ordre += 1;
                    }
                }
            }
            // envers, the receivable amount, is the sum of the credit lines minus the sum of the
            // debit lines.
            decimal envers = 0;
            CompteGL compteRecevable = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(recevable.IdCompteARecevoir);
            // The receivable account may be kept in the receivable's own foreign currency. In that
            // case the default-currency lines, which were divided by the rate, are multiplied back
            // by exchRate and rounded to cents before they are summed. Example: a credit of 80.00
            // in a default-currency account at rate 1.25 counts as 100.00, and with a 5.00 credit
            // in a foreign account, envers is 105.00.
            if (changementDevise && compteRecevable.IdDevise == recevable.IdDevise)
            {
                foreach (Client.InscriptionClient.Detail d in lstEcritures)
                {
                    CompteGL c = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(d.IdCompte);
                    if (changementDevise && c.IdDevise == paramComptabilite.IdDeviseDefaut)
                    {
                        if (d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            envers += Math.Round(d.GetMontant(true) * exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        else if (d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            envers -= Math.Round(d.GetMontant(true) * exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        if (d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            envers += d.GetMontant(true);
                        else if (d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            envers -= d.GetMontant(true);
                    }
                }
            }
            else
            {
                // In every other case all lines are summed as stored, and a line whose side is
                // neither credit nor debit adds nothing.
                envers = lstEcritures.FindAll(d => d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(d => d.GetMontant(true)) -
                    lstEcritures.FindAll(d => d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(d => d.GetMontant(true));
            }
            // The receivable's side comes from the sign of envers for its account. The line takes
            // ordre 1, so it is numbered before the grouped and tax lines even though it is added
            // last.
            EcritureComptable.Detail.DebitCredit recevableDebitCredit = GetDebitCredit(envers, compteRecevable);
            Client.InscriptionClient.Detail recevableEntry = new Client.InscriptionClient.Detail(0, inscriptionClient.IdInscriptionClient, compteRecevable.IdCompteGL, 1, 0, recevableDebitCredit);
            recevableEntry.SetMontant(envers, recevableDebitCredit, compteRecevable.CategorieDuCompte);
            lstEcritures.Add(recevableEntry);

            // The details are written only here, once all amounts and sides are final. The header
            // was already written near the start.
            lstEcritures.ForEach(d => d.Insert());
            return inscriptionClient;
        }

        /// <summary>
        /// Builds the same entry as GenererInscriptionClient, but takes the accounting settings,
        /// receivable and client from the caller and sends every database read through GetDatabase2
        /// with commande. exchRate defaults to null, so a caller with a foreign-currency receivable
        /// must pass it whenever a default-currency account will be converted.
        /// </summary>
        public static Client.InscriptionClient GenererInscriptionClient2(MySqlConnector.MySqlCommand commande, Parametre.Comptabilite comp, Recevable rec, Client client, Transaction transaction, Transaction.Facture facture, decimal? exchRate = null)
        {
            // This read, like every other read in this method, goes through commande.
            Exercice.Periode exercicePeriode = Singleton.GetInstance.GetDatabase2.GetExercice.GetPeriodeParDate(commande, facture.Date);
            bool changementDevise = false;
            // The foreign-currency case is decided from the receivable passed in, rec, compared
            // with the default currency in comp.
            if (rec.IdDevise != comp.IdDeviseDefaut)
                changementDevise = true;
            string expediteur = $"{transaction.ExpedieA1} {transaction.ExpedieA2} {transaction.ExpedieA3} {transaction.ExpedieA4}";
            bool etatCompte = comp.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat;
            bool inscriptionVerrouillee = comp.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat;
            GetDatabase.StructTotaux totaux = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotauxPourFacture(commande, facture.Numero);
            Client.InscriptionClient.Type type = Client.InscriptionClient.Type.facture;
            if (totaux.soustotal < 0)
                type = Client.InscriptionClient.Type.credit;
            //Création de l'inscription client
            Client.InscriptionClient inscriptionClient = new Client.InscriptionClient(0,
                0,
                transaction.IdClient,
                facture.IdFacture,
                exercicePeriode.IdPeriode,
                transaction.IdTermePaiement,
                client.IdFacturerA == null || client.IdFacturerA <= 0 ? transaction.IdClient : (int)client.IdFacturerA,
                transaction.IdRecevable,
                facture.Date,
                expediteur,
                etatCompte,
                inscriptionVerrouillee,
                exchRate,
                type,
                false,
                transaction.IdSuccursale);
            // The header write depends on whether commande already carries a MySQL transaction:
            // Insert2 is used when it does not, and Insert2AvecMySqlTransaction when it does.
            if (commande.Transaction == null)
                inscriptionClient.Insert2(commande);
            else
                inscriptionClient.Insert2AvecMySqlTransaction(commande);
            // As in GenererInscriptionClient, ordre 1 is kept for the receivable line, which is
            // added last.
            int ordre = 2;
            List<Client.InscriptionClient.Detail> lstEcritures = new List<Client.InscriptionClient.Detail>();
            //Ajout de tous les produits vendus
            if (facture.Type != Transaction.Facture.TypeDeFacture.forfaitaire)
            {
                List<Transaction.Detail> lstDetails = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParFacture(commande, facture.IdFacture);
                foreach (Transaction.Detail d in lstDetails)
                {
                    decimal qte = d.QteVendue.HasValue ? d.QteVendue.Value : 0;
                    decimal prix = d.Prix.HasValue ? d.Prix.Value : 0;
                    decimal escompte = d.Escompte.HasValue ? d.Escompte.Value : 0;
                    // This uses the same two-step rounding. Example: qte 2, prix 10.005 and no
                    // discount give a unit price of 10.01, since halves round away from zero, and
                    // an amount of 20.02.
                    decimal montant = Math.Round(qte * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                    if (montant == 0)
                        continue;
                    Produit prod = null;
                    Categories categorie = null;
                    if (d.IdProduit != null && d.IdProduit > 0)
                        prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, d.IdProduit.Value);
                    if (prod != null)
                        categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    // The account priority is the same: category sales account, then the
                    // receivable's retention account for flagged lines, then the default from
                    // comp.
                    int idCompteVente = comp.IdCompteGLDescriptionFacture;
                    if (categorie != null)
                        idCompteVente = categorie.IdCompteGLVente;
                    else if (d.RetenueContractuelle && (rec.IdCompteRetenueContractuelle is int idCompteRetenue && idCompteRetenue > 0))
                        idCompteVente = (int)rec.IdCompteRetenueContractuelle;
                    CompteGL cg = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, idCompteVente);
                    // Asset and expense accounts take the opposite sign, and the debit or
                    // credit side is worked out from that signed amount.
                    if (cg.CategorieDuCompte == CompteGL.Categorie.actif || cg.CategorieDuCompte == CompteGL.Categorie.depenses)
                        montant *= -1;
                    EcritureComptable.Detail.DebitCredit debitCredit = GetDebitCredit(montant, cg);
                    if (changementDevise && cg.IdDevise == comp.IdDeviseDefaut)
                    {
                        // Conversion applies only to default-currency accounts and needs a
                        // non-null exchRate.
                        montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }
                    // Lines for the same account are merged into one Detail, and only a new Detail
                    // takes the next ordre.
                    Client.InscriptionClient.Detail entry = lstEcritures.Find(c => c.IdCompte == idCompteVente);
                    if (entry == null)
                    {
                        entry = new Client.InscriptionClient.Detail(0, inscriptionClient.IdInscriptionClient, idCompteVente, ordre, 0, debitCredit);
                        lstEcritures.Add(entry);
                        ordre += 1;
                    }
                    entry.SetMontantConcatene(montant, debitCredit, cg.CategorieDuCompte);
                }
            }
            else
            {
                //C'est une facture forfaitaire
                List<Transaction.Forfaitaire> lstDetailsForfaitaire = Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetLstDtlForfaitaireParFacture(commande, facture.IdFacture);
                foreach (Transaction.Forfaitaire f in lstDetailsForfaitaire)
                {
                    if (f.Prix == 0)
                        continue;
                    // An unmatched flat-rate type leaves the account id at 0, exactly as in
                    // GenererInscriptionClient.
                    int idCompteVente = 0;
                    if (f.TypeForfaitaire == Transaction.Forfaitaire.Type.materiaux)
                        idCompteVente = comp.IdCompteGLMatForfaitaire;
                    else if (f.TypeForfaitaire == Transaction.Forfaitaire.Type.installation)
                        idCompteVente = comp.IdCompteGLInsForfaitaire;
                    else if (f.TypeForfaitaire == Transaction.Forfaitaire.Type.retenueContractuelle && (rec.IdCompteRetenueContractuelle is int idCompteRetenue && idCompteRetenue > 0))
                        idCompteVente = (int)rec.IdCompteRetenueContractuelle;
                    CompteGL cg = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, idCompteVente);
                    if (cg.CategorieDuCompte == CompteGL.Categorie.actif || cg.CategorieDuCompte == CompteGL.Categorie.depenses)
                        f.Prix *= -1;
                    EcritureComptable.Detail.DebitCredit debitCredit = GetDebitCredit(f.Prix, cg);
                    if (changementDevise && cg.IdDevise == comp.IdDeviseDefaut)
                    {
                        // As above, the converted value overwrites f.Prix on the loaded object.
                        f.Prix = Math.Round(f.Prix / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }
                    Client.InscriptionClient.Detail entry = lstEcritures.Find(c => c.IdCompte == idCompteVente);
                    if (entry == null)
                    {
                        entry = new Client.InscriptionClient.Detail(0, inscriptionClient.IdInscriptionClient, idCompteVente, ordre, 0, debitCredit);
                        lstEcritures.Add(entry);
                        ordre += 1;
                    }
                    entry.SetMontantConcatene(f.Prix, debitCredit, cg.CategorieDuCompte);
                }
            }
            //Ici, c'est tous les détails qui ont toutes leurs écritures.
            lstEcritures.ForEach(d => d.EcritureDebitCredit = GetDebitCredit(d.GetMontant(false), Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, d.IdCompte)));
            Taxe.Groupe taxe = Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, transaction.IdTaxeGroupe);
            if (taxe != null)
            {
                foreach (Taxe t in taxe.LstTaxes)
                {
                    // Only order 1 and order 2 taxes with a non-zero total produce a line, and
                    // each has its own ordre.
                    if (t.Ordre == 1 && totaux.taxe1 != 0)
                    {
                        CompteGL compteAssocie = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, t.IdComptePercue);
                        if (changementDevise && compteAssocie.IdDevise == comp.IdDeviseDefaut)
                        {
                            totaux.taxe1 = Math.Round(totaux.taxe1 / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        }
                        // Only an asset tax account flips the sign of the tax.
                        if (compteAssocie.CategorieDuCompte == CompteGL.Categorie.actif)
                            totaux.taxe1 *= -1;
                        Client.InscriptionClient.Detail d = new Client.InscriptionClient.Detail(0, inscriptionClient.IdInscriptionClient, compteAssocie.IdCompteGL, ordre, 0, GetDebitCredit(totaux.taxe1, compteAssocie));
                        d.SetMontant(totaux.taxe1, d.EcritureDebitCredit, compteAssocie.CategorieDuCompte);
                        lstEcritures.Add(d);
                        ordre += 1;
                    }
                    else if (t.Ordre == 2 && totaux.taxe2 != 0)
                    {
                        CompteGL compteAssocie = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, t.IdComptePercue);
                        if (changementDevise && compteAssocie.IdDevise == comp.IdDeviseDefaut)
                        {
                            totaux.taxe2 = Math.Round(totaux.taxe2 / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        }
                        if (compteAssocie.CategorieDuCompte == CompteGL.Categorie.actif)
                            totaux.taxe2 *= -1;
                        Client.InscriptionClient.Detail d = new Client.InscriptionClient.Detail(0, inscriptionClient.IdInscriptionClient, compteAssocie.IdCompteGL, ordre, 0, GetDebitCredit(totaux.taxe2, compteAssocie));
                        d.SetMontant(totaux.taxe2, d.EcritureDebitCredit, compteAssocie.CategorieDuCompte);
                        lstEcritures.Add(d);
                        ordre += 1;
                    }
                }
            }
            decimal envers = 0;
            CompteGL compteRecevable = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, rec.IdCompteARecevoir);
            // Default-currency lines are multiplied back by exchRate only when the receivable
            // account is in the receivable's foreign currency. Otherwise the stored amounts are
            // summed as credits minus debits.
            if (changementDevise && compteRecevable.IdDevise == rec.IdDevise)
            {
                foreach (Client.InscriptionClient.Detail d in lstEcritures)
                {
                    CompteGL c = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, d.IdCompte);
                    if (changementDevise && c.IdDevise == comp.IdDeviseDefaut)
                    {
                        if (d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            envers += Math.Round(d.GetMontant(true) * exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        else if (d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            envers -= Math.Round(d.GetMontant(true) * exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        if (d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            envers += d.GetMontant(true);
                        else if (d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            envers -= d.GetMontant(true);
                    }
                }
            }
            else
            {
                envers = lstEcritures.FindAll(d => d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(d => d.GetMontant(true)) -
                    lstEcritures.FindAll(d => d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(d => d.GetMontant(true));
            }
            // The receivable line takes ordre 1 and the side that matches the sign of envers for
            // its account.
            EcritureComptable.Detail.DebitCredit recevableDebitCredit = GetDebitCredit(envers, compteRecevable);
            Client.InscriptionClient.Detail recevableEntry = new Client.InscriptionClient.Detail(0, inscriptionClient.IdInscriptionClient, compteRecevable.IdCompteGL, 1, 0, recevableDebitCredit);
            recevableEntry.SetMontant(envers, recevableDebitCredit, compteRecevable.CategorieDuCompte);
            lstEcritures.Add(recevableEntry);

            // The detail lines are written on commande, in its transaction when it carries one,
            // like the header written above.
            lstEcritures.ForEach(d => d.Insert2(commande));
            // The returned header is the one inserted above. Its details are written separately
            // and are not attached to it here.
            return inscriptionClient;
        }
    }
}
