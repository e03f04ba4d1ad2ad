/*
 * Builds the customer ledger entry for an invoice: a header, one detail line per sales account,
 * one line per non-zero tax, and a balancing receivable line. GenererInscriptionClientMobile runs
 * every read and insert through the caller's command. It inserts the header first, then builds
 * detail lines that carry the header's id, and inserts them all at the end.
 * ModifierInscriptionClient reloads the header already tied to the invoice, updates its type and
 * exchange rate as needed, then, inside its own transaction, deletes the old detail lines and
 * rebuilds them with the same rules. In both methods sales and tax lines start at sequence 2
 * because the receivable line takes sequence 1, and amounts bound for default-currency accounts
 * are divided by the exchange rate when the receivable uses another currency.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using RENSATIX.Entites;
using RENSATIX;
using Newtonsoft.Json;

namespace RENSATIX.Comptabilite
{
    public static partial class MethodesComptabilite
    {
        #region Inscription Client
        /// <summary>
        /// Every lookup and insert uses the given command, so the work joins whatever connection
        /// and transaction the caller set on it. lstCategories is the list searched for a product's
        /// sales account. exchRate is read with .Value whenever the receivable's currency differs
        /// from the default, so it must have a value in that case. Returns the header after its
        /// insert.
        /// </summary>
        public static Client.InscriptionClient GenererInscriptionClientMobile(MySqlCommand commande, Transaction transaction, Transaction.Facture facture, decimal? exchRate, List<Categories> lstCategories)
        {
            // Every read below goes through this accessor, passing the same command.
            GetDatabase2 db = new GetDatabase2();

            Parametre paramSys = new Parametre(commande, null, null, true);
            Parametre.Comptabilite param = new Parametre.Comptabilite(commande, null, null);

            Recevable recevable = db.GetRecevable.GetRecevableParId(commande, transaction.IdRecevable);
            // The accounting period is the one containing the invoice date, and the header is
            // filed under it.
            Exercice.Periode periode = db.GetExercice.GetPeriodeParDate(commande, facture.Date);
            // The client is read only for its bill-to id, used when the header is built.
            Client client = db.GetClient.GetClientParId(commande, transaction.IdClient);

            // L'état actuel de l'application ne prend pas en charge un mélange de devise
            bool tranferExchRate = false;
            // A receivable in any currency other than the default turns on conversion. Amounts
            // bound for default-currency accounts are then divided by exchRate, and the receivable
            // total multiplies them back when the receivable account is in the receivable's
            // currency.
            if (recevable.IdDevise != param.IdDeviseDefaut)
                tranferExchRate = true;
            // The four ship-to fields are joined with single spaces, and empty ones still leave
            // their separator. For example, "12 rue X" followed by three empty fields gives "12
            // rue X" with three trailing spaces.
            string adresse = string.Format("{0} {1} {2} {3}", transaction.ExpedieA1, transaction.ExpedieA2, transaction.ExpedieA3, transaction.ExpedieA4);

            // Both flags are true only when the GL impact setting is immediate. Any other setting
            // leaves the entry marked as neither started nor complete.
            bool bCommenceADte = (param.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat);
            bool bIsComplete = (param.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat);//Si on est immédiat on considère que le traitement est complété

            // The invoice totals set the entry type from the sub-total and supply the two tax
            // amounts posted further down.
            GetDatabase.StructTotaux totaux = db.GetFacturation.GetTotauxPourFacture(commande, facture.Numero);

            Client.InscriptionClient.Type typeInscription = Client.InscriptionClient.Type.facture;
            // A negative sub-total makes the entry a credit, while zero or a positive sub-total
            // keeps it an invoice.
            if (totaux.soustotal < 0)
                typeInscription = Client.InscriptionClient.Type.credit;
            
            // Both zeros are handed to the constructor as the header's sequence and id before the
            // insert.
            int NoSequence = 0;
            int IdInscriptionClient = 0;

            

            // The bill-to client is the customer's IdFacturerA when it is set and above zero.
            // Otherwise the transaction's own client is used.
            Client.InscriptionClient inscription = new Client.InscriptionClient(
                NoSequence,
                IdInscriptionClient,
                transaction.IdClient,
                facture.IdFacture,
                periode.IdPeriode,
                transaction.IdTermePaiement,
                (client.IdFacturerA is null || client.IdFacturerA <= 0) ? transaction.IdClient : client.IdFacturerA.Value,
                transaction.IdRecevable,
                facture.Date,
                adresse,
                bCommenceADte,
                bIsComplete,
                exchRate,
                typeInscription,
                false,
                transaction.IdSuccursale
                );

            // With no transaction on the command the plain insert runs; otherwise the
            // transaction-aware insert runs, so the header joins the caller's transaction.
            if (commande.Transaction == null)
                inscription.Insert2(commande);
            else
                inscription.Insert2AvecMySqlTransaction(commande);

            // Sequence 1 is held back for the receivable line added at the end. Sales and tax
            // lines are numbered from 2 upward, in the order they are first created.
            int noSequence = 2;

            // Collects every detail line; none is written until the insert loop at the end.
            List<Client.InscriptionClient.Detail> lstDetails = new List<Client.InscriptionClient.Detail>();

            #region Valeurs/Matériaux/Entrepôts

            /* Logique:
            * on commence par prendre tous les détails de la facture
            * Pour chaque détail, on vérifie la catégorie du produit, si le produit appartient à une catégorie,
            * on prend le compte de vente associé pour ce détail.   Sinon, on prend le compte de vente par défaut,
            * sauf si le détail est une retenue contractuelle, où on utilise le compte de la retenue contractuelle
            */
            if (facture.Type != Transaction.Facture.TypeDeFacture.forfaitaire)
            {
                List<Transaction.Detail> lstDetail = db.GetFacturation.GetLstDetailParFacture(commande, facture.IdFacture);

                 foreach (Transaction.Detail dtl in lstDetail)
                {
                    decimal qte = dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0;
                    decimal prix = dtl.Prix.HasValue ? dtl.Prix.Value : 0;
                    decimal escompte = dtl.Escompte.HasValue ? dtl.Escompte.Value : 0;
                    // The discount is a fraction of the unit price. The net unit price is rounded
                    // to cents, multiplied by the quantity, and the result is rounded again.
                    // Example: price 19.99 with discount 0.15 gives 16.9915, rounded to 16.99; at
                    // a quantity of 2.5 that gives 42.475, rounded away from zero to 42.48. A
                    // missing quantity, price or discount counts as zero.
                    decimal montant = Math.Round(qte * Math.Round((prix - prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                    if (montant == 0)//On saute les produits sans prix ont sait que ceux ci ne seront pas dans a facturation alors inutile de toucher du coté comptabilité aussi
                        continue;

                    #region Variable

                    Produit prod = null;
                    Categories categorie = null;
                    
                    #endregion
                    
                    // Only a positive product id triggers a product lookup. A line without a
                    // product goes to the default account unless it is a contract holdback.
                    if (dtl.IdProduit != null && dtl.IdProduit > 0)
                        prod = db.GetProduit.GetProduitParId(commande, dtl.IdProduit.Value);

                    if (prod != null)
                        categorie = lstCategories.Find(c => c.IdCategorie == prod.categorie);

                    // Account choice order: the product category's sales account wins. Next comes
                    // the receivable's holdback account, for holdback lines, when that id is above
                    // zero. Otherwise the invoice-description default account is used.
                    int idCompteVente = param.IdCompteGLDescriptionFacture;

                    if (categorie != null)
                        idCompteVente = categorie.IdCompteGLVente;
                    else if (dtl.RetenueContractuelle && recevable.IdCompteRetenueContractuelle > 0)
                        idCompteVente = recevable.IdCompteRetenueContractuelle.Value;

                    CompteGL CompteVente = db.GetCompteGL.GetCompteParId(commande, idCompteVente);

                    // On liability or expense accounts the sign is flipped before the side is
                    // chosen, so GetDebitCredit receives the sign that goes with the account's
                    // category.
                    if (CompteVente.CategorieDuCompte == CompteGL.Categorie.passif || CompteVente.CategorieDuCompte == CompteGL.Categorie.depenses)
                        montant *= -1;

                    // The side is taken from the signed amount before the currency conversion
                    // below.
                    EcritureComptable.Detail.DebitCredit dcr = GetDebitCredit(montant, CompteVente);

                    // Only amounts bound for default-currency accounts are converted. Example:
                    // 100.00 at a rate of 1.35 becomes 74.074..., rounded to 74.07.
                    if (tranferExchRate && CompteVente.IdDevise == param.IdDeviseDefaut)
                    {
                        montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }

                    #region Inscription
                    // Lines sharing a sales account merge into one section. The first line creates
                    // it with the next sequence number and its own side; later lines add to it
                    // through SetMontantConcatene.
                    Client.InscriptionClient.Detail section = lstDetails.Find(c => c.IdCompte == idCompteVente);

                    if (section == null)
                    {
                        section = new Client.InscriptionClient.Detail(
                            0,
                            inscription.IdInscriptionClient,
                            idCompteVente,
                            noSequence,
                            0,
                            dcr);


                        lstDetails.Add(section);
                        noSequence++;
                    }

                    section.SetMontantConcatene(montant, dcr, CompteVente.CategorieDuCompte);
                    #endregion
                }
            }
            else
            {
                // Flat-rate invoices take their lines from the flat-rate table instead, and the
                // account depends on each line's type.
                List<Transaction.Forfaitaire> lstDetail = db.GetForfaitaire.GetLstDtlForfaitaireParFacture(commande, facture.IdFacture);

                foreach(Transaction.Forfaitaire dtl in lstDetail)
                {
                    // Zero-price lines are skipped, in line with the zero-amount rule for regular
                    // lines.
                    if (dtl.Prix == 0)
                        continue;

                    #region Varaibles
                    
                    int idCompteVente = 0;

                    #endregion

                    // Materials and installation lines use their configured flat-rate accounts.
                    // Holdback lines use the receivable's holdback account when that id is
                    // positive. Anything else, including a holdback without such an account, uses
                    // the line's own sales account if positive, else the default account.
                    if (dtl.TypeForfaitaire == Transaction.Forfaitaire.Type.materiaux)
                        idCompteVente = param.IdCompteGLMatForfaitaire;
                    else if (dtl.TypeForfaitaire == Transaction.Forfaitaire.Type.installation)
                        idCompteVente = param.IdCompteGLInsForfaitaire;
                    else if (dtl.TypeForfaitaire == Transaction.Forfaitaire.Type.retenueContractuelle && recevable.IdCompteRetenueContractuelle > 0)
                        idCompteVente = recevable.IdCompteRetenueContractuelle.Value;
                    else
                    {
                        if (dtl.IdGlVente != null && dtl.IdGlVente > 0)
                            idCompteVente = dtl.IdGlVente.Value;
                        else
                            idCompteVente = param.IdCompteGLDescriptionFacture;
                    }

                    CompteGL CompteVente = db.GetCompteGL.GetCompteParId(commande, idCompteVente);

                    // The sign flip and the conversion are written back into dtl.Prix. After this
                    // loop the loaded flat-rate objects hold the posted amount, not the original
                    // price.
                    if (CompteVente.CategorieDuCompte == CompteGL.Categorie.passif || CompteVente.CategorieDuCompte == CompteGL.Categorie.depenses)
                        dtl.Prix *= -1;

                    EcritureComptable.Detail.DebitCredit dcr = GetDebitCredit(dtl.Prix, CompteVente);

                    if (tranferExchRate && CompteVente.IdDevise == param.IdDeviseDefaut)
                    {
                        dtl.Prix = Math.Round(dtl.Prix / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }

                    #region Inscription

                    // Merging by account works as for regular lines: one section per account, and
                    // its sequence is set on first use.
                    Client.InscriptionClient.Detail section = lstDetails.Find(c => c.IdCompte == idCompteVente);

                    if (section == null)
                    {
                        section = new Client.InscriptionClient.Detail(
                            0,
                            inscription.IdInscriptionClient,
                            idCompteVente,
                            noSequence,
                            0,
                            dcr);

                        lstDetails.Add(section);
                        noSequence++;
                    }
                    
                    section.SetMontantConcatene(dtl.Prix, dcr, CompteVente.CategorieDuCompte);
                    #endregion

                }
            }

            // After merging, each section's side is recomputed from its accumulated amount and its
            // account. A section whose merged lines net to the opposite sign therefore ends on the
            // side of the net amount, not on the first line's side.
            lstDetails.ForEach(d => d.EcritureDebitCredit = GetDebitCredit(d.GetMontant(false), db.GetCompteGL.GetCompteParId(commande, d.IdCompte)));
            #endregion

            #region Taxes
            //Calcul des taxes
            Taxe.Groupe groupe = db.GetTaxe.GetGroupeParId(commande, transaction.IdTaxeGroupe);

            // If no tax group is found, no tax lines are posted and the receivable covers the
            // sales lines alone.
            if (groupe != null)
            {
                // The group's tax list is loaded with the same command before LstTaxes is
                // enumerated.
                groupe.GetLstTaxeMobile2(commande);

                foreach (Taxe taxe in groupe.LstTaxes)
                {
                    // Only taxes of order 1 and 2 are posted, matched to taxe1 and taxe2 of the
                    // invoice totals, and a zero total posts nothing. Each tax gets its own line
                    // and is never merged into another.
                    if (taxe.Ordre == 1 && totaux.taxe1 != 0)
                    {
                        CompteGL Compte = db.GetCompteGL.GetCompteParId(commande, taxe.IdComptePercue);

                        // Here the conversion comes before the sign flip. The result matches the
                        // sales order because rounding away from zero is symmetric around zero.
                        if (tranferExchRate && Compte.IdDevise == param.IdDeviseDefaut)
                        {
                            totaux.taxe1 = Math.Round(totaux.taxe1 / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        }

                        // Tax on an asset account is negated, whereas sales amounts are negated
                        // for liability and expense accounts.
                        if (Compte.CategorieDuCompte == CompteGL.Categorie.actif)
                            totaux.taxe1 *= -1;


                        Client.InscriptionClient.Detail inscriptionTaxe = new Client.InscriptionClient.Detail(
                        0,
                        inscription.IdInscriptionClient,
                        Compte.IdCompteGL,
                        noSequence,
                        0,
                        GetDebitCredit(totaux.taxe1, Compte));

                        // SetMontant sets the amount outright, since the tax line was created just
                        // above and is not shared.
                        inscriptionTaxe.SetMontant(totaux.taxe1, inscriptionTaxe.EcritureDebitCredit, Compte.CategorieDuCompte);

                        lstDetails.Add(inscriptionTaxe);
                        noSequence++;
                    }
                    else if (taxe.Ordre == 2 && totaux.taxe2 != 0)
                    {
                        CompteGL Compte = db.GetCompteGL.GetCompteParId(commande, taxe.IdComptePercue);

                        if (tranferExchRate && Compte.IdDevise == param.IdDeviseDefaut)
                        {
                            totaux.taxe2 = Math.Round(totaux.taxe2 / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        }

                        if (Compte.CategorieDuCompte == CompteGL.Categorie.actif)
                            totaux.taxe2 *= -1;

                        Client.InscriptionClient.Detail inscriptionTaxe = new Client.InscriptionClient.Detail(
                        0,
                        inscription.IdInscriptionClient,
                        Compte.IdCompteGL,
                        noSequence,
                        0,
                        GetDebitCredit(totaux.taxe2, Compte));

                        inscriptionTaxe.SetMontant(totaux.taxe2, inscriptionTaxe.EcritureDebitCredit, Compte.CategorieDuCompte);

                        lstDetails.Add(inscriptionTaxe);
                        noSequence++;
                    }
                }
            }
            #endregion

            #region COMPTE ARECEVOIR

            decimal montRec = 0;
            // The receivable line balances the entry with credits minus debits over every line
            // built so far. Example: a sales credit of 100.00 and a tax credit of 15.00 give
            // 115.00.
            CompteGL compteARecev = db.GetCompteGL.GetCompteParId(commande, recevable.IdCompteARecevoir);

            // When the receivable is foreign and its GL account is in the receivable's currency,
            // amounts stored in default currency are multiplied back by the rate before they are
            // summed. Example: 74.07 at 1.35 gives 99.9945, rounded to 99.99, so the round trip
            // can be a cent away from the starting amount.
            if (tranferExchRate && compteARecev.IdDevise == recevable.IdDevise)
            {
                foreach (Client.InscriptionClient.Detail details in lstDetails)
                {
                    CompteGL Compte = db.GetCompteGL.GetCompteParId(commande, details.IdCompte);

                    if (tranferExchRate && Compte.IdDevise == param.IdDeviseDefaut)
                    {
                        if (details.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            montRec += Math.Round(details.GetMontant(true) * exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        else if (details.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            montRec -= Math.Round(details.GetMontant(true) * exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        // Lines on non-default-currency accounts are summed as stored.
                        if (details.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            montRec += details.GetMontant(true);
                        else if (details.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            montRec -= details.GetMontant(true);
                    }
                }
            }
            else
            {
                // Credit sides add and debit sides subtract; GetMontant(true) supplies each line's
                // figure.
                montRec = lstDetails.FindAll(detail => detail.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(d => d.GetMontant(true)) -
                            lstDetails.FindAll(detail => detail.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(d => d.GetMontant(true));
            }

            // The receivable's side comes from the net amount and the receivable account, as for
            // every other line.
            EcritureComptable.Detail.DebitCredit typ = GetDebitCredit(montRec, compteARecev);

            //Insère une compagnie qui doit de l'argent
            Client.InscriptionClient.Detail recevClient = new Client.InscriptionClient.Detail(
                0,
                inscription.IdInscriptionClient,
                compteARecev.IdCompteGL,
                1,
                0,
                typ);

            // This line takes sequence 1, the number held back when the other lines started at 2,
            // even though it is added last.
            recevClient.SetMontant(montRec, typ, compteARecev.CategorieDuCompte);

            lstDetails.Add(recevClient);
            #endregion

            // The details, receivable line included, are written only now, each through the
            // caller's command and after the header insert.
            lstDetails.ForEach(d => d.Insert2(commande));

            return inscription;
        }
        #endregion
        #region Modification
        /// <summary>
        /// Rebuilds the detail lines of the entry already tied to the invoice. It uses the
        /// singleton database and its cached category list instead of a passed command and list.
        /// The header row is kept, and only its type and exchange rate may change. The header
        /// updates are called before the transaction below is opened.
        /// </summary>
        public static void ModifierInscriptionClient(Transaction transaction, Transaction.Facture facture, decimal? exchRate)
        {
            Parametre param = new Parametre(null, null, true);
            Parametre.Comptabilite paramCompta = new Parametre.Comptabilite(null, null);

            Recevable recevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(transaction.IdRecevable);
            
            // L'état actuel de l'application ne prend pas en charge un mélange de devise
            bool tranferExchRate = false;
            // The same currency test as when generating decides whether conversion applies.
            if (recevable.IdDevise != paramCompta.IdDeviseDefaut)
                tranferExchRate = true;
            
            // The totals are looked up by invoice number, while the entry is looked up by invoice
            // id.
            GetDatabase.StructTotaux totaux = Singleton.GetInstance.GetDatabase.GetFacturation.GetTotauxPourFacture(facture.Numero);
            Client.InscriptionClient inscription = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParIdFacture(facture.IdFacture);

            Client.InscriptionClient.Type typeInscription = Client.InscriptionClient.Type.facture;
            if (totaux.soustotal < 0)
                typeInscription = Client.InscriptionClient.Type.credit;

            // The type is rewritten only when the recomputed type differs. For example, an invoice
            // edited down to a negative sub-total becomes a credit.
            if (typeInscription != inscription.TypeInscription)
            {
                inscription.TypeInscription = typeInscription;

                inscription.UpdateType();
            }

            // The stored rate is updated only for a foreign-currency receivable; otherwise the
            // header keeps the rate it has.
            if(tranferExchRate)
                inscription.UpdateTauxChange(exchRate);


            // Old detail lines are removed before the new ones are built, in one transaction with
            // their inserts, so a failure after this point keeps the old lines.
            using Connexion connexion = new Connexion(true);
            MySqlCommand commande = connexion.MySqlCommande;
            // The connection must be open before BeginTransaction runs.
            commande.Connection.Open();
            using MySqlTransaction mySqlTransaction = commande.Connection.BeginTransaction();
            // Setting the transaction on the command makes the delete and every detail insert
            // below run inside it.
            commande.Transaction = mySqlTransaction;
            inscription.DeleteDetail2(commande);
            
            // As when generating, sequence 1 is held back for the receivable line.
            int noSequence = 2;
            
            // The list starts empty because the old detail lines are deleted rather than updated.
            List<Client.InscriptionClient.Detail> lstDetails = new List<Client.InscriptionClient.Detail>();
            #region Valeurs/Matériaux/Entrepôts

            /* Logique:
            * on commence par prendre tous les détails de la facture
            * Pour chaque détail, on vérifie la catégorie du produit, si le produit appartient à une catégorie,
            * on prend le compte de vente associé pour ce détail.   Sinon, on prend le compte de vente par défaut,
            * sauf si le détail est une retenue contractuelle, où on utilise le compte de la retenue contractuelle
            */
            if (facture.Type != Transaction.Facture.TypeDeFacture.forfaitaire)
            {
                List<Transaction.Detail> lstDetail = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParFacture(facture.IdFacture);
                foreach(Transaction.Detail dtl in lstDetail)
                {
                    decimal qte = dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0;
                    decimal prix = dtl.Prix.HasValue ? dtl.Prix.Value : 0;
                    decimal escompte = dtl.Escompte.HasValue ? dtl.Escompte.Value : 0;
                    // Same rounding as when generating: the net unit price is rounded to cents,
                    // then the line total is rounded to cents.
                    decimal montant = Math.Round(qte * Math.Round((prix - prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                    if (montant == 0)//On saute les produits sans prix ont sait que ceux ci ne seront pas dans a facturation alors inutile de toucher du coté comptabilité aussi
                        continue;

                    #region Variable

                    Produit prod = null;
                    Categories categorie = null;

                    #endregion

                    if (dtl.IdProduit != null && dtl.IdProduit > 0)
                        prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit.Value);

                    if (prod != null)
                        categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                    // The account order is the same: the category's sales account, then the
                    // holdback account for holdback lines, else the default description account.
                    int idCompteVente = paramCompta.IdCompteGLDescriptionFacture;

                    if (categorie != null)
                        idCompteVente = categorie.IdCompteGLVente;
                    else if (dtl.RetenueContractuelle && recevable.IdCompteRetenueContractuelle > 0)
                        idCompteVente = recevable.IdCompteRetenueContractuelle.Value;

                    CompteGL CompteVente = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(idCompteVente);

                    // The sign flip comes before the side is chosen, and the conversion comes
                    // after, in the same order as when generating, so unchanged data rebuilds into
                    // the same amounts.
                    if (CompteVente.CategorieDuCompte == CompteGL.Categorie.passif || CompteVente.CategorieDuCompte == CompteGL.Categorie.depenses)
                        montant *= -1;

                    EcritureComptable.Detail.DebitCredit dcr = GetDebitCredit(montant, CompteVente);

                    if (tranferExchRate && CompteVente.IdDevise == paramCompta.IdDeviseDefaut)
                    {
                        montant = Math.Round(montant / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }

                    #region Inscription
                    // Lines sharing a sales account merge into one section, numbered from 2 on
                    // first use.
                    Client.InscriptionClient.Detail section = lstDetails.Find(c => c.IdCompte == idCompteVente);

                    if (section == null)
                    {
                        section = new Client.InscriptionClient.Detail(
                            0,
                            inscription.IdInscriptionClient,
                            idCompteVente,
                            noSequence,
                            0,
                            dcr);


                        lstDetails.Add(section);
                        noSequence++;
                    }

                    section.SetMontantConcatene(montant, dcr, CompteVente.CategorieDuCompte);
                    #endregion
                }
            }
            else
            {
                // Flat-rate invoices take their lines from the flat-rate table, as when
                // generating.
                List<Transaction.Forfaitaire> lstDetail = Singleton.GetInstance.GetDatabase.GetForfaitaire.GetLstDtlForfaitaireParFacture(facture.IdFacture);
                foreach(Transaction.Forfaitaire dtl in lstDetail)
                {
                    if (dtl.Prix == 0)
                        continue;

                    #region Varaibles

                    int idCompteVente = 0;


                    #endregion

                    // Materials, installation and holdback lines take their special accounts;
                    // other lines use their own sales account or the default.
                    if (dtl.TypeForfaitaire == Transaction.Forfaitaire.Type.materiaux)
                        idCompteVente = paramCompta.IdCompteGLMatForfaitaire;
                    else if (dtl.TypeForfaitaire == Transaction.Forfaitaire.Type.installation)
                        idCompteVente = paramCompta.IdCompteGLInsForfaitaire;
                    else if (dtl.TypeForfaitaire == Transaction.Forfaitaire.Type.retenueContractuelle && recevable.IdCompteRetenueContractuelle > 0)
                        idCompteVente = recevable.IdCompteRetenueContractuelle.Value;
                    else
                    {
                        if (dtl.IdGlVente != null && dtl.IdGlVente > 0)
                            idCompteVente = dtl.IdGlVente.Value;
                        else
                            idCompteVente = paramCompta.IdCompteGLDescriptionFacture;
                    }

                    CompteGL CompteVente = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(idCompteVente);

                    // dtl.Prix is overwritten with the signed and converted amount, as in the
                    // generating method.
                    if (CompteVente.CategorieDuCompte == CompteGL.Categorie.passif || CompteVente.CategorieDuCompte == CompteGL.Categorie.depenses)
                        dtl.Prix *= -1;


                    EcritureComptable.Detail.DebitCredit dcr = GetDebitCredit(dtl.Prix, CompteVente);

                    if (tranferExchRate && CompteVente.IdDevise == paramCompta.IdDeviseDefaut)
                    {
                        dtl.Prix = Math.Round(dtl.Prix / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }

                    #region Inscription

                    // One section per account, created on first use with the next sequence number.
                    Client.InscriptionClient.Detail section = lstDetails.Find(c => c.IdCompte == idCompteVente);

                    if (section == null)
                    {
                        section = new Client.InscriptionClient.Detail(
                            0,
                            inscription.IdInscriptionClient,
                            idCompteVente,
                            noSequence,
                            0,
                            dcr);


                        lstDetails.Add(section);
                        noSequence++;
                    }

                    section.SetMontantConcatene(dtl.Prix, dcr, CompteVente.CategorieDuCompte);
                    #endregion

                }
            }

            // Sides are recomputed from each merged section's net amount and its account.
            lstDetails.ForEach(d => d.EcritureDebitCredit = GetDebitCredit(d.GetMontant(false), Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(d.IdCompte)));
            #endregion

            #region Taxes
            //Calcul des taxes
            Taxe.Groupe groupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(transaction.IdTaxeGroupe);

            // LstTaxes is enumerated as GetGroupeParId returns it, with no separate load call.
            if (groupe != null)
            {
                foreach (Taxe taxe in groupe.LstTaxes)
                {
                    // Orders 1 and 2 are matched to taxe1 and taxe2, and each non-zero total gets
                    // its own line with the next sequence number.
                    if (taxe.Ordre == 1 && totaux.taxe1 != 0)
                    {
                        CompteGL Compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(taxe.IdComptePercue);

                        if (tranferExchRate && Compte.IdDevise == paramCompta.IdDeviseDefaut)
                        {
                            totaux.taxe1 = Math.Round(totaux.taxe1 / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        }
                        // Tax on an asset account takes the negated amount.
                        if (Compte.CategorieDuCompte == CompteGL.Categorie.actif)
                            totaux.taxe1 *= -1;


                        Client.InscriptionClient.Detail inscriptionTaxe = new Client.InscriptionClient.Detail(
                    0,
                    inscription.IdInscriptionClient,
                    Compte.IdCompteGL,
                    noSequence,
                    0,
                    GetDebitCredit(totaux.taxe1, Compte));

                        inscriptionTaxe.SetMontant(totaux.taxe1, inscriptionTaxe.EcritureDebitCredit, Compte.CategorieDuCompte);

                        lstDetails.Add(inscriptionTaxe);
                        noSequence++;
                    }
                    else if (taxe.Ordre == 2 && totaux.taxe2 != 0)
                    {
                        // The second tax follows the same steps as the first: conversion, then the
                        // asset sign flip, then its own line.
                        CompteGL Compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(taxe.IdComptePercue);

                        if (tranferExchRate && Compte.IdDevise == paramCompta.IdDeviseDefaut)
                        {
                            totaux.taxe2 = Math.Round(totaux.taxe2 / exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        }
                        if (Compte.CategorieDuCompte == CompteGL.Categorie.actif)
                            totaux.taxe2 *= -1;

                        Client.InscriptionClient.Detail inscriptionTaxe = new Client.InscriptionClient.Detail(
                    0,
                    inscription.IdInscriptionClient,
                    Compte.IdCompteGL,
                    noSequence,
                    0,
                    GetDebitCredit(totaux.taxe2, Compte));

                        inscriptionTaxe.SetMontant(totaux.taxe2, inscriptionTaxe.EcritureDebitCredit, Compte.CategorieDuCompte);

                        lstDetails.Add(inscriptionTaxe);
                        noSequence++;
                    }
                }
            }
            #endregion

            #region COMPTE ARECEVOIR

            decimal montRec = 0;
            // The receivable line balances the rebuilt lines the same way, with credits minus
            // debits.
            CompteGL compteARecev = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(recevable.IdCompteARecevoir);

            // Default-currency amounts are multiplied back by the rate when the receivable account
            // is in the receivable's currency.
            if (tranferExchRate && compteARecev.IdDevise == recevable.IdDevise)
            {
                foreach (Client.InscriptionClient.Detail details in lstDetails)
                {
                    CompteGL Compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(details.IdCompte);

                    if (tranferExchRate && Compte.IdDevise == paramCompta.IdDeviseDefaut)
                    {
                        if (details.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            montRec += Math.Round(details.GetMontant(true) * exchRate.Value, 2, MidpointRounding.AwayFromZero);
                        else if (details.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            montRec -= Math.Round(details.GetMontant(true) * exchRate.Value, 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        if (details.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            montRec += details.GetMontant(true);
                        else if (details.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            montRec -= details.GetMontant(true);
                    }
                }
            }
            else
            {
                montRec = lstDetails.FindAll(detail => detail.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(d => d.GetMontant(true)) -
                            lstDetails.FindAll(detail => detail.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(d => d.GetMontant(true));
            }

            // The side follows the sign of the net amount on the receivable account.
            EcritureComptable.Detail.DebitCredit typ = GetDebitCredit(montRec, compteARecev);

            //Insère une compagnie qui doit de l'argent
            Client.InscriptionClient.Detail recevClient = new Client.InscriptionClient.Detail(
                0,
                inscription.IdInscriptionClient,
                compteARecev.IdCompteGL,
                1,
                0,
                typ);

            // The receivable line again takes sequence 1.
            recevClient.SetMontant(montRec, typ, compteARecev.CategorieDuCompte);

            lstDetails.Add(recevClient);
            #endregion

            // Every detail, receivable line included, is inserted through the transaction's
            // command before anything is committed.
            lstDetails.ForEach(d => d.Insert2(commande));
            mySqlTransaction.Commit();
        }
        #endregion
    }
}
