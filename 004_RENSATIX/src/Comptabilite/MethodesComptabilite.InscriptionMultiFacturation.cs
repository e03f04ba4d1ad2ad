/*
 * Builds and stores a customer ledger entry for an invoice: a header plus signed debit and credit
 * detail lines. There are two variants. The first works through a shared MySqlCommand for
 * multi-transactions. The second, for the mobile cash module, runs its own lookups using a
 * database name and address. Both follow the same path: derive the currency-conversion flag and
 * the entry type, insert the header, then build revenue lines merged by GL account and numbered
 * from 2. Next comes one line per tax of order 1 or 2, and finally the receivable line, numbered
 * 1, which carries credits minus debits. No detail is written until the receivable line has been
 * appended to the list.
 */
using System.Linq;

namespace RENSATIX.Comptabilite {
    public static partial class MethodesComptabilite {
        // <summary>Inscription client générée par la multi-facturation.
        // Lignes par compte (montants concaténés), une ligne par taxe,
        // compte à recevoir au solde net signé.
        // </summary>
        public static Client.InscriptionClient GenererInscriptionClientPourMultiFacturation(
            MySqlConnector.MySqlCommand commande,
            RENSATIX.Entites.Parametre.Comptabilite comp,
            Recevable rec,
            Client client,
            RENSATIX.Entites.Transaction.MultiTransaction transaction,
            RENSATIX.Entites.Transaction.Facture facture,
            decimal? exchRate) {
            // The category list is read once here and matched in memory for each product, instead
            // of being queried once per detail.
            RENSATIX.Entites.GetDatabase2 db = new RENSATIX.Entites.GetDatabase2();
            System.Collections.Generic.List<RENSATIX.Entites.Categories> lstCategories =
                db.GetCategorie.GetLstCategorie(commande);
            // The period comes from the invoice date, so the entry is posted to whichever period
            // contains facture.Date.
            Exercice.Periode periode = db.GetExercice.GetPeriodeParDate(commande, facture.Date);
            bool effectuerConversion = false;
            // Conversion is on whenever the receivable's currency differs from the default
            // currency. Later it decides which amounts are divided by exchRate and which are
            // multiplied back.
            if (rec.IdDevise != comp.IdDeviseDefaut)
                effectuerConversion = true;
            string adr = string.Format("{0} {1} {2}",
                transaction.ExpedieA1, transaction.ExpedieA2, transaction.ExpedieA3);
            // Both GL-impact flags read the same ImpactGL setting, so the transaction and the
            // payment are either both posted immediately or neither is.
            bool affecterGLImmediatTransaction =
                (comp.ImpactGL == RENSATIX.Entites.Parametre.Comptabilite.ImpactAuGL.immediat);
            bool affecterGLImmediatPaiement =
                (comp.ImpactGL == RENSATIX.Entites.Parametre.Comptabilite.ImpactAuGL.immediat);
            RENSATIX.Entites.GetDatabase.StructTotaux totaux =
                db.GetFacturation.GetTotauxPourFacture(commande, facture.Numero);
            // The type follows the sign of the invoice subtotal: -120 gives a credit, while 0 or
            // 120 stays an invoice.
            Client.InscriptionClient.Type type = Client.InscriptionClient.Type.facture;
            if (totaux.soustotal < 0)
                type = Client.InscriptionClient.Type.credit;
            // The billing party is the client's IdFacturerA when it is set and positive. If it is
            // null or 0, the transaction's own client is used.
            Client.InscriptionClient inscriptionClient = new Client.InscriptionClient(
                0,
                0,
                transaction.IdClient,
                facture.IdFacture,
                periode.IdPeriode,
                transaction.IdTermePaiement,
                // -> rattachement c/o
                (client.IdFacturerA != null && client.IdFacturerA > 0) ? client.IdFacturerA.Value : transaction.IdClient,
                client.IdRecevable,
                facture.Date,
                adr,
                affecterGLImmediatTransaction,
                affecterGLImmediatPaiement,
                exchRate,
                type,
                false,
                transaction.IdSuccursale);

            // The header is stored before any detail is built, because every detail later reads
            // inscriptionClient.IdInscriptionClient. The MySQL-transaction variant is used when
            // the command already carries an open transaction.
            if (commande.Transaction == null)
                inscriptionClient.Insert2(commande);
            else
                inscriptionClient.Insert2AvecMySqlTransaction(commande);

            // Sequence 1 is kept for the receivable line added at the end, so revenue and tax
            // lines are numbered from 2 upward.
            int compteur = 2;
            System.Collections.Generic.List<Client.InscriptionClient.Detail> lstDetail =
                new System.Collections.Generic.List<Client.InscriptionClient.Detail>();

            // Détails (un par compte, montants concaténés)
            foreach (RENSATIX.Entites.Transaction.MultiTransaction.VMRechercheDetailTransac detail
                     in db.GetMultiTransaction.GetDetailsPourAffichage(commande, transaction.IdMultiTransaction)) {
                // Compte GL : celui de la transaction complète (validé) ou, sinon,
                // la catégorie du produit (fallback), puis la retenue contractuelle,
                // puis le compte de description (transaction simple sans catégorie).
                RENSATIX.Entites.Produit produit = null;
                RENSATIX.Entites.Categories categorie = null;
                // The product is looked up only for a positive id. A missing product, or a
                // category absent from lstCategories, leaves categorie null and falls through to
                // the later account choices.
                if (detail.IdProduit > 0)
                    produit = db.GetProduit.GetProduitParId(commande, detail.IdProduit);
                if (produit != null)
                    categorie = lstCategories.Find(c => c.IdCategorie == produit.categorie);
                // The default description account is used unless one of the branches below
                // replaces it.
                int idCompteVente = comp.IdCompteGLDescriptionFacture;
                // A complete transaction uses the detail's own GL account even when the product
                // has a category. If that account is missing, the whole entry stops with an error
                // message in the user's language.
                if (detail.EstTransactionComplete) {
                    if (!detail.IdCompteGL.HasValue)
                        throw new System.InvalidOperationException(Langue.IsAnglais()
                            ? "A revenue GL account is required for each transaction."
                            : "Un compte GL de revenu est requis pour chaque transaction.");
                    idCompteVente = detail.IdCompteGL.Value;
                } else if (categorie != null)
                    idCompteVente = categorie.IdCompteGLVente;
                else if (detail.RetenueContractuelle && rec.IdCompteRetenueContractuelle > 0)
                    idCompteVente = rec.IdCompteRetenueContractuelle.Value;

                // A holdback line bills its unit holdback times the quantity, e.g. 250 × 2 = 500.
                // Any other line takes TotalAFacturer as is.
                decimal montant = detail.RetenueContractuelle
                    ? (detail.RetenueMontant.Value * detail.QuantiteFacturer)
                    : detail.TotalAFacturer;

                CompteGL compteGL = db.GetCompteGL.GetCompteParId(commande, idCompteVente);
                // Only complete transactions are validated: their account must exist, be active
                // and belong to the revenue category. Otherwise the entry is abandoned after the
                // header has already been inserted.
                if (detail.EstTransactionComplete && (compteGL == null
                                                      || !compteGL.Actif
                                                      || compteGL.CategorieDuCompte != CompteGL.Categorie.revenus))
                    throw new System.InvalidOperationException(Langue.IsAnglais()
                        ? "The selected revenue GL account is no longer valid."
                        : "Le compte GL de revenu sélectionné n'est plus valide.");

                // Signe du montant selon la catégorie du compte
                if (compteGL.CategorieDuCompte == CompteGL.Categorie.inconnu
                    || compteGL.CategorieDuCompte == CompteGL.Categorie.depenses)
                    montant *= -1m;

                // The side is chosen from the signed amount before any currency conversion. For
                // example, 80 on an expense account has become -80 by this point.
                EcritureComptable.Detail.DebitCredit ec = GetDebitCredit(montant, compteGL);

                // Compte en devise par défaut : conversion au taux de change (2 décimales)
                if (effectuerConversion && compteGL.IdDevise == comp.IdDeviseDefaut) {
                    // Only accounts kept in the default currency are divided by the rate, rounded
                    // to two decimals with midpoints away from zero. For example, 100 / 1.35 =
                    // 74.074 becomes 74.07.
                    montant = System.Math.Round(montant / exchRate.Value, 2, System.MidpointRounding.AwayFromZero);
                }

                // Details sharing an account are merged into one line. If two details post 100 and
                // 50 to the same account, one line is created at the next sequence number, the
                // second amount is added to it through SetMontantConcatene, and compteur advances
                // only for the new account.
                Client.InscriptionClient.Detail inscriptionClientDetail = lstDetail.Find(c => c.IdCompte == idCompteVente);
                if (inscriptionClientDetail == null) {
                    inscriptionClientDetail = new Client.InscriptionClient.Detail(
                        0,
                        inscriptionClient.IdInscriptionClient,
                        idCompteVente,
                        compteur,
                        0,
                        ec,
                        null);
                    lstDetail.Add(inscriptionClientDetail);
                    compteur++;
                }
                // A new line starts with the side of its first detail. Each later detail is folded
                // in together with its own side and the account's category.
                inscriptionClientDetail.SetMontantConcatene(montant, ec, compteGL.CategorieDuCompte);
            }

            // Déterminer le débit ou le crédit pour les revenus
            lstDetail.ForEach(d => d.EcritureDebitCredit = GetDebitCredit(d.GetMontant(false),
                db.GetCompteGL.GetCompteParId(commande, d.IdCompte)));

            // Taxes : une ligne par taxe (comptes percus du groupe).
            Taxe.Groupe groupeTaxe = db.GetTaxe.GetGroupeParId(commande, transaction.IdGroupeTaxe);
            // Without a tax group no tax lines are added, and the balance is built from the
            // revenue lines alone.
            if (groupeTaxe != null) {
                // GetLstTaxe fills LstTaxes, which the loop below reads.
                groupeTaxe.GetLstTaxe(commande);
                foreach (Taxe unetaxe in groupeTaxe.LstTaxes) {
                    // Taxes are matched by Ordre: order 1 takes the invoice's taxe1 total and
                    // order 2 takes taxe2. Any other order, or a zero total, adds no line. Tax
                    // lines are not merged by account, so each matching tax gets its own sequence
                    // number.
                    if (unetaxe.Ordre == 1 && totaux.taxe1 != 0) {
                        CompteGL comptetaxe1 = db.GetCompteGL.GetCompteParId(commande, unetaxe.IdComptePercue);
                        if (effectuerConversion && comptetaxe1.IdDevise == comp.IdDeviseDefaut) {
                            // The converted value replaces totaux.taxe1, so the line and its side
                            // below use the converted amount.
                            totaux.taxe1 = System.Math.Round(totaux.taxe1 / exchRate.Value, 2, System.MidpointRounding.AwayFromZero);
                        }

                        // On an asset collected-tax account the total is negated before the side
                        // is chosen, e.g. 15 becomes -15.
                        if (comptetaxe1.CategorieDuCompte == CompteGL.Categorie.actif)
                            totaux.taxe1 *= -1m;

                        Client.InscriptionClient.Detail detail2 = new Client.InscriptionClient.Detail(
                            0,
                            inscriptionClient.IdInscriptionClient,
                            comptetaxe1.IdCompteGL,
                            compteur,
                            0,
                            GetDebitCredit(totaux.taxe1, comptetaxe1),
                            null);
                        // SetMontant is used here rather than SetMontantConcatene, because a tax
                        // line always holds exactly one tax total.
                        detail2.SetMontant(totaux.taxe1, detail2.EcritureDebitCredit, comptetaxe1.CategorieDuCompte);
                        lstDetail.Add(detail2);
                        compteur++;
                    } else if (unetaxe.Ordre == 2 && totaux.taxe2 != 0) {
                        CompteGL comptetaxe2 = db.GetCompteGL.GetCompteParId(commande, unetaxe.IdComptePercue);
                        if (effectuerConversion && comptetaxe2.IdDevise == comp.IdDeviseDefaut) {
                            totaux.taxe2 = System.Math.Round(totaux.taxe2 / exchRate.Value, 2, System.MidpointRounding.AwayFromZero);
                        }

                        if (comptetaxe2.CategorieDuCompte == CompteGL.Categorie.actif)
                            totaux.taxe2 *= -1m;

                        Client.InscriptionClient.Detail detail3 = new Client.InscriptionClient.Detail(
                            0,
                            inscriptionClient.IdInscriptionClient,
                            comptetaxe2.IdCompteGL,
                            compteur,
                            0,
                            GetDebitCredit(totaux.taxe2, comptetaxe2),
                            null);
                        detail3.SetMontant(totaux.taxe2, detail3.EcritureDebitCredit, comptetaxe2.CategorieDuCompte);
                        lstDetail.Add(detail3);
                        compteur++;
                    }
                }
            }

            // Solde à encaisser.
            decimal solde = 0m;
            // The receivable account is taken from the receivable, not from the client or the
            // accounting settings.
            CompteGL compteAReceptionner = db.GetCompteGL.GetCompteParId(commande, rec.IdCompteARecevoir);
            // This line-by-line path is used when conversion is on and the receivable account
            // keeps the receivable's currency. Lines on default-currency accounts are multiplied
            // back by exchRate and rounded, e.g. 74.07 × 1.35 = 99.9945 becomes 99.99. The result
            // can therefore differ by a cent from the unconverted 100.
            if (effectuerConversion && compteAReceptionner.IdDevise == rec.IdDevise) {
                foreach (Client.InscriptionClient.Detail detail4 in lstDetail) {
                    CompteGL compte1 = db.GetCompteGL.GetCompteParId(commande, detail4.IdCompte);
                    // Compte en devise par défaut : reconversion dans la devise du recevable
                    if (effectuerConversion && compte1.IdDevise == comp.IdDeviseDefaut) {
                        // Credits raise the balance and debits lower it. A line with neither side
                        // adds nothing.
                        if (detail4.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            solde += System.Math.Round(detail4.GetMontant(true) * exchRate.Value, 2, System.MidpointRounding.AwayFromZero);
                        else if (detail4.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            solde -= System.Math.Round(detail4.GetMontant(true) * exchRate.Value, 2, System.MidpointRounding.AwayFromZero);
                    } else if (detail4.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                        solde += detail4.GetMontant(true);
                    else if (detail4.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                        solde -= detail4.GetMontant(true);
                }
            } else
                solde = lstDetail.FindAll(d => d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            .Sum(d => d.GetMontant(true))
                        - lstDetail.FindAll(d => d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            .Sum(d => d.GetMontant(true));

            // The receivable line takes sequence 1, and its side is whatever GetDebitCredit
            // returns for the net balance. With revenue credited 100 and tax credited 15, the
            // balance is 115.
            Client.InscriptionClient.Detail inscriptionClientDetail4 = new Client.InscriptionClient.Detail(
                0,
                inscriptionClient.IdInscriptionClient,
                compteAReceptionner.IdCompteGL,
                1,
                0,
                GetDebitCredit(solde, compteAReceptionner),
                null);
            inscriptionClientDetail4.SetMontant(solde, inscriptionClientDetail4.EcritureDebitCredit,
                compteAReceptionner.CategorieDuCompte);
            // The receivable line is appended last, so it comes after the revenue and tax lines in
            // the list even though it is numbered 1.
            lstDetail.Add(inscriptionClientDetail4);

            // All details are written in a single pass once the balance is known, each through the
            // same command.
            lstDetail.ForEach(d => d.Insert2(commande));

            // Only the header is returned; the details built here are not attached to it.
            return inscriptionClient;
        }

        // <summary>Écritures client générées depuis le module de caisse mobile.
        // Mêmes règles que GenererInscriptionClientPourMultiFacturation (lignes par compte,
        // montants concaténés, une ligne par taxe, compte à recevoir au solde net signé).</summary>
        public static Client.InscriptionClient GenererInscriptionClientMobile(
            RENSATIX.Entites.Transaction transaction,
            RENSATIX.Entites.Transaction.Facture facture,
            decimal? exchRate,
            System.Collections.Generic.List<RENSATIX.Entites.Categories> lstCategories,
            string database, string address) {
            // This variant loads the settings, receivable, period and client itself through the
            // database and address. Only the category list comes from the caller.
            RENSATIX.Entites.GetDatabase db = new RENSATIX.Entites.GetDatabase();
            RENSATIX.Entites.Parametre.Comptabilite comp = new RENSATIX.Entites.Parametre.Comptabilite(database, address);
            Recevable rec = db.GetRecevable.GetRecevableParId(transaction.IdRecevable, database, address);
            Exercice.Periode periode = db.GetExercice.GetPeriodeParDate(facture.Date, database, address);
            Client client = db.GetClient.GetClientParId(transaction.IdClient, database, address, true);

            bool effectuerConversion = false;
            // The same conversion rule applies as in the multi-transaction variant: a receivable
            // currency different from the default currency turns it on.
            if (rec.IdDevise != comp.IdDeviseDefaut)
                effectuerConversion = true;
            // The mobile address also includes the fourth ship-to line.
            string adr = string.Format("{0} {1} {2} {3}",
                transaction.ExpedieA1, transaction.ExpedieA2, transaction.ExpedieA3, transaction.ExpedieA4);
            bool affecterGLImmediatTransaction =
                (comp.ImpactGL == RENSATIX.Entites.Parametre.Comptabilite.ImpactAuGL.immediat);
            bool affecterGLImmediatPaiement =
                (comp.ImpactGL == RENSATIX.Entites.Parametre.Comptabilite.ImpactAuGL.immediat);
            RENSATIX.Entites.GetDatabase.StructTotaux totaux =
                db.GetFacturation.GetTotauxPourFacture(facture.Numero, database, address);

            Client.InscriptionClient.Type type = Client.InscriptionClient.Type.facture;
            if (totaux.soustotal < 0)
                type = Client.InscriptionClient.Type.credit;
            // The receivable id in the header comes from the transaction, whereas the
            // multi-transaction variant uses the client's receivable.
            Client.InscriptionClient inscriptionClient = new Client.InscriptionClient(
                0,
                0,
                transaction.IdClient,
                facture.IdFacture,
                periode.IdPeriode,
                transaction.IdTermePaiement,
                // -> rattachement c/o
                (client.IdFacturerA != null && client.IdFacturerA > 0) ? client.IdFacturerA.Value : transaction.IdClient,
                transaction.IdRecevable,
                facture.Date,
                adr,
                affecterGLImmediatTransaction,
                affecterGLImmediatPaiement,
                exchRate,
                type,
                false,
                transaction.IdSuccursale);

            // The header is inserted first so that the details built below can read its
            // IdInscriptionClient.
            inscriptionClient.Insert(database, address);

            int compteur = 2;
            System.Collections.Generic.List<Client.InscriptionClient.Detail> lstDetail =
                new System.Collections.Generic.List<Client.InscriptionClient.Detail>();

            // Flat-rate invoices take their amounts from the flat-rate lines. Every other invoice
            // type uses the invoice's detail lines.
            if (facture.Type != RENSATIX.Entites.Transaction.Facture.TypeDeFacture.forfaitaire) {
                System.Collections.Generic.List<RENSATIX.Entites.Transaction.Detail> lstDetailFacture =
                    db.GetFacturation.GetLstDetailParFacture(facture.IdFacture, database, address);

                foreach (RENSATIX.Entites.Transaction.Detail detail in lstDetailFacture) {
                    // A null quantity, price or discount counts as 0, so a line with no quantity
                    // or no price comes out at 0 and is skipped below.
                    decimal quantite = detail.QteVendue != null ? detail.QteVendue.Value : 0m;
                    decimal prix = detail.Prix != null ? detail.Prix.Value : 0m;
                    decimal escompte = detail.Escompte != null ? detail.Escompte.Value : 0m;
                    // The discount is applied as a fraction to the unit price, which is rounded
                    // before being multiplied by the quantity and rounded again. For example,
                    // price 19.99 with discount 0.15 gives 16.9915, rounded to 16.99, and × 3
                    // gives 50.97.
                    decimal montant = System.Math.Round(quantite * System.Math.Round(prix - prix * escompte, 2, System.MidpointRounding.AwayFromZero), 2, System.MidpointRounding.AwayFromZero);
                    // Zero-amount lines add nothing and do not use up a sequence number.
                    if (montant == 0)
                        continue;

                    // Compte GL : catégorie du produit (fallback), sinon retenue
                    // contractuelle, sinon compte de description (SERVICE).
                    RENSATIX.Entites.Produit prod = null;
                    RENSATIX.Entites.Categories categorie = null;
                    // Unlike the multi-transaction variant, this branch has no
                    // complete-transaction account and no validation of the chosen account. It
                    // uses the category first, then the holdback account, then the description
                    // account.
                    if (detail.IdProduit != null && detail.IdProduit > 0)
                        prod = db.GetProduit.GetProduitParId(detail.IdProduit.Value, database, address, true, 0, null, null);
                    if (prod != null)
                        categorie = lstCategories.Find(c => c.IdCategorie == prod.categorie);
                    int idCompteVente = comp.IdCompteGLDescriptionFacture;
                    if (categorie != null)
                        idCompteVente = categorie.IdCompteGLVente;
                    else if (detail.RetenueContractuelle && rec.IdCompteRetenueContractuelle > 0)
                        idCompteVente = rec.IdCompteRetenueContractuelle.Value;

                    // A negative sign is applied for unknown and expense accounts, exactly as in
                    // the multi-transaction variant.
                    CompteGL compteGL = db.GetCompteGL.GetCompteParId(idCompteVente, database, address);
                    // Négation selon la catégorie du compte
                    if (compteGL.CategorieDuCompte == CompteGL.Categorie.inconnu
                        || compteGL.CategorieDuCompte == CompteGL.Categorie.depenses)
                        montant *= -1m;

                    // The side is chosen before conversion, from the signed amount.
                    EcritureComptable.Detail.DebitCredit ec = GetDebitCredit(montant, compteGL);

                    if (effectuerConversion && compteGL.IdDevise == comp.IdDeviseDefaut) {
                        // Only default-currency accounts are converted, dividing by the rate and
                        // rounding to two decimals.
                        montant = System.Math.Round(montant / exchRate.Value, 2, System.MidpointRounding.AwayFromZero);
                    }

                    // Lines are merged by account: an existing line for idCompteVente accumulates
                    // the amount, and a new one takes the next sequence number.
                    Client.InscriptionClient.Detail inscriptionClientDetail = lstDetail.Find(c => c.IdCompte == idCompteVente);
                    if (inscriptionClientDetail == null) {
                        inscriptionClientDetail = new Client.InscriptionClient.Detail(
                            0,
                            inscriptionClient.IdInscriptionClient,
                            idCompteVente,
                            compteur,
                            0,
                            ec,
                            null);
                        lstDetail.Add(inscriptionClientDetail);
                        compteur++;
                    }
                    inscriptionClientDetail.SetMontantConcatene(montant, ec, compteGL.CategorieDuCompte);
                }
            } else {
                System.Collections.Generic.List<RENSATIX.Entites.Transaction.Forfaitaire> lstForfaitaire =
                    db.GetForfaitaire.GetLstDtlForfaitaireParFacture(facture.IdFacture, database, address);

                foreach (RENSATIX.Entites.Transaction.Forfaitaire forfaitaire in lstForfaitaire) {
                    // A flat-rate line bills its price directly, with no quantity or discount
                    // applied. A price of 0 is skipped.
                    decimal montant = forfaitaire.Prix;
                    if (montant == 0)
                        continue;

                    // Compte GL par type forfaitaire
                    int idCompteVente = forfaitaire.IdGlVente > 0 ? forfaitaire.IdGlVente.Value : comp.IdCompteGLDescriptionFacture;
                    // The account depends on the flat-rate type. A type that matches none of
                    // these, or a holdback with no holdback account, keeps the line's own sales
                    // account, or else the default description account.
                    if (forfaitaire.TypeForfaitaire == RENSATIX.Entites.Transaction.Forfaitaire.Type.materiaux)
                        idCompteVente = comp.IdCompteGLMatForfaitaire;
                    else if (forfaitaire.TypeForfaitaire == RENSATIX.Entites.Transaction.Forfaitaire.Type.installation)
                        idCompteVente = comp.IdCompteGLInsForfaitaire;
                    else if (forfaitaire.TypeForfaitaire == RENSATIX.Entites.Transaction.Forfaitaire.Type.retenueContractuelle
                             && rec.IdCompteRetenueContractuelle > 0)
                        idCompteVente = rec.IdCompteRetenueContractuelle.Value;

                    // For the chosen flat-rate account, a negative sign is applied on unknown and
                    // expense accounts before the side is chosen.
                    CompteGL compteGL = db.GetCompteGL.GetCompteParId(idCompteVente, database, address);
                    // Négation selon la catégorie du compte
                    if (compteGL.CategorieDuCompte == CompteGL.Categorie.inconnu
                        || compteGL.CategorieDuCompte == CompteGL.Categorie.depenses)
                        montant *= -1m;

                    EcritureComptable.Detail.DebitCredit ec = GetDebitCredit(montant, compteGL);

                    // The same conversion rule applies: default-currency accounts are divided by
                    // the rate and rounded to two decimals.
                    if (effectuerConversion && compteGL.IdDevise == comp.IdDeviseDefaut) {
                        montant = System.Math.Round(montant / exchRate.Value, 2, System.MidpointRounding.AwayFromZero);
                    }

                    // Flat-rate lines that resolve to the same account are merged in the same way
                    // as invoice detail lines.
                    Client.InscriptionClient.Detail inscriptionClientDetail = lstDetail.Find(c => c.IdCompte == idCompteVente);
                    if (inscriptionClientDetail == null) {
                        inscriptionClientDetail = new Client.InscriptionClient.Detail(
                            0,
                            inscriptionClient.IdInscriptionClient,
                            idCompteVente,
                            compteur,
                            0,
                            ec,
                            null);
                        lstDetail.Add(inscriptionClientDetail);
                        compteur++;
                    }
                    inscriptionClientDetail.SetMontantConcatene(montant, ec, compteGL.CategorieDuCompte);
                }
            }

            // Débit ou crédit pour les revenus
            lstDetail.ForEach(d => d.EcritureDebitCredit = GetDebitCredit(d.GetMontant(false),
                db.GetCompteGL.GetCompteParId(d.IdCompte, database, address)));

            // Taxes : une ligne par taxe (comptes percus du groupe)
            Taxe.Groupe groupeTaxe = db.GetTaxe.GetGroupeParId(transaction.IdTaxeGroupe, database, address);
            // The tax group here comes from the transaction's IdTaxeGroupe, and its taxes are
            // loaded through GetLstTaxeMobile.
            if (groupeTaxe != null) {
                groupeTaxe.GetLstTaxeMobile(database, address);
                foreach (Taxe unetaxe in groupeTaxe.LstTaxes) {
                    // The tax rules match the multi-transaction variant: order 1 uses taxe1 and
                    // order 2 uses taxe2, zero totals are skipped, default-currency accounts are
                    // converted, and asset accounts are negated.
                    if (unetaxe.Ordre == 1 && totaux.taxe1 != 0) {
                        CompteGL comptetaxe1 = db.GetCompteGL.GetCompteParId(unetaxe.IdComptePercue, database, address);
                        if (effectuerConversion && comptetaxe1.IdDevise == comp.IdDeviseDefaut) {
                            totaux.taxe1 = System.Math.Round(totaux.taxe1 / exchRate.Value, 2, System.MidpointRounding.AwayFromZero);
                        }

                        if (comptetaxe1.CategorieDuCompte == CompteGL.Categorie.actif)
                            totaux.taxe1 *= -1m;

                        Client.InscriptionClient.Detail detail2 = new Client.InscriptionClient.Detail(
                            0,
                            inscriptionClient.IdInscriptionClient,
                            comptetaxe1.IdCompteGL,
                            compteur,
                            0,
                            GetDebitCredit(totaux.taxe1, comptetaxe1),
                            null);
                        detail2.SetMontant(totaux.taxe1, detail2.EcritureDebitCredit, comptetaxe1.CategorieDuCompte);
                        lstDetail.Add(detail2);
                        compteur++;
                    } else if (unetaxe.Ordre == 2 && totaux.taxe2 != 0) {
                        CompteGL comptetaxe2 = db.GetCompteGL.GetCompteParId(unetaxe.IdComptePercue, database, address);
                        if (effectuerConversion && comptetaxe2.IdDevise == comp.IdDeviseDefaut) {
                            totaux.taxe2 = System.Math.Round(totaux.taxe2 / exchRate.Value, 2, System.MidpointRounding.AwayFromZero);
                        }

                        if (comptetaxe2.CategorieDuCompte == CompteGL.Categorie.actif)
                            totaux.taxe2 *= -1m;

                        Client.InscriptionClient.Detail detail3 = new Client.InscriptionClient.Detail(
                            0,
                            inscriptionClient.IdInscriptionClient,
                            comptetaxe2.IdCompteGL,
                            compteur,
                            0,
                            GetDebitCredit(totaux.taxe2, comptetaxe2),
                            null);
                        detail3.SetMontant(totaux.taxe2, detail3.EcritureDebitCredit, comptetaxe2.CategorieDuCompte);
                        lstDetail.Add(detail3);
                        compteur++;
                    }
                }
            }

            // Solde à encaisser
            decimal solde = 0m;
            // The balance rule matches the multi-transaction variant. Default-currency lines are
            // multiplied back by exchRate only when conversion is on and the receivable account
            // keeps the receivable's currency.
            CompteGL compteAReceptionner = db.GetCompteGL.GetCompteParId(rec.IdCompteARecevoir, database, address);
            if (effectuerConversion && compteAReceptionner.IdDevise == rec.IdDevise) {
                foreach (Client.InscriptionClient.Detail detail4 in lstDetail) {
                    CompteGL compte1 = db.GetCompteGL.GetCompteParId(detail4.IdCompte, database, address);
                    // Compte en devise par défaut : reconversion dans la devise du recevable
                    if (effectuerConversion && compte1.IdDevise == comp.IdDeviseDefaut) {
                        if (detail4.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            solde += System.Math.Round(detail4.GetMontant(true) * exchRate.Value, 2, System.MidpointRounding.AwayFromZero);
                        else if (detail4.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            solde -= System.Math.Round(detail4.GetMontant(true) * exchRate.Value, 2, System.MidpointRounding.AwayFromZero);
                    } else if (detail4.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                        solde += detail4.GetMontant(true);
                    else if (detail4.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                        solde -= detail4.GetMontant(true);
                }
            } else
                solde = lstDetail.FindAll(d => d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            .Sum(d => d.GetMontant(true))
                        - lstDetail.FindAll(d => d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            .Sum(d => d.GetMontant(true));

            // The receivable line is numbered 1, gets its side from the net balance, and is
            // appended after every revenue and tax line.
            Client.InscriptionClient.Detail inscriptionClientDetail4 = new Client.InscriptionClient.Detail(
                0,
                inscriptionClient.IdInscriptionClient,
                compteAReceptionner.IdCompteGL,
                1,
                0,
                GetDebitCredit(solde, compteAReceptionner),
                null);
            inscriptionClientDetail4.SetMontant(solde, inscriptionClientDetail4.EcritureDebitCredit,
                compteAReceptionner.CategorieDuCompte);
            lstDetail.Add(inscriptionClientDetail4);

            // All details are inserted at the end through the database and address, after the
            // receivable line has been added.
            lstDetail.ForEach(d => d.Insert(database, address));

            return inscriptionClient;
        }
    }
}
