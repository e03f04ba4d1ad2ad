/*
 * Migrates payment terms and fills in missing columns on transactions, taxes and payments during
 * an import. MigrerTermePaiement reads customer terms (ARPaymentTerm) and supplier terms
 * (APPaymentTerm) through Data.acombax, maps their type and frequency codes onto the TermePaiement
 * enums, and inserts each term. The three MigrerChampManquants methods load local lists once, work
 * out each row's receivable, term, period, currency or account ids in memory, and run one
 * parameterized MySQL UPDATE per row. Each method calls SetMax once with its total, then calls
 * SetProgress and SetQuantite after each processed row, so the display reads count/total. The
 * methods that read through Data.acombax set DevKey and log in before any Read.
 */
using WELMEVEX.Acomba.PocoContext;
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {

        /// <summary>
        /// Inserts one TermePaiement per customer term and then one per supplier term. Both loops
        /// share the same counter and the same total.
        /// </summary>
        private void MigrerTermePaiement()
        {
            // Existing payment modalities. Customer terms use them for their id, and supplier
            // terms use them to detect clashing numbers.
            List<ModalitePaiement> lstModalite = Singleton.GetInstance.LstModalitesPaiement;

            Data.acombax.DevKey = "YOUR_DEV_KEY";
            // The company passed to Login comes from a freshly built Parametre. This session must
            // be open before the two Read calls below.
            Data.acombax.Login("supervisor", "YOUR_PASSWORD", new Parametre(null, null, true).SocieteAcomba);

            WELMEVEX.QueryParameters<ARPaymentTerm> parms1 = new WELMEVEX.QueryParameters<ARPaymentTerm>();
            // Loads PaymentTermsParam with each term, because the switches and the constructor
            // call read Type, frequency, discount and due fields from it.
            parms1.AddInclude(p => p.PaymentTermsParam);
            List<ARPaymentTerm> lstPmtTerm = Data.acombax.Read(parms1).ToList();

            WELMEVEX.QueryParameters<APPaymentTerm> parms2 = new WELMEVEX.QueryParameters<APPaymentTerm>();
            parms2.AddInclude(p => p.PaymentTermsParam);
            List<APPaymentTerm> lstPmtTermFournisseur = Data.acombax.Read(parms2).ToList();

            int count = 0;
            // The total covers both lists, so progress runs continuously across both loops, and
            // count is never reset between them.
            SetMax(lstPmtTerm.Count + lstPmtTermFournisseur.Count);

            foreach (ARPaymentTerm pmtTerm in lstPmtTerm)
            {
                int idmodalite = 0;
                // Links the term to a modality whose Modalite equals the term Number. If none
                // matches, idmodalite stays 0.
                ModalitePaiement modalite = lstModalite.Find(m => m.Modalite == pmtTerm.Number);
                if (modalite != null)
                    idmodalite = modalite.IdModalitePaiement;

                int? dateFixeJour = null;
                int? nbJour = null;
                TermePaiement.TypeDeTerme typeTerme;
                // The type code decides which pair of fields fills dateFixeJour and nbJour. For
                // example, "010_DAYS" with NumberOfDaysDiscount 10 and NumberOfDaysDue 30 gives
                // dateFixeJour 10 and nbJour 30. "020_ENDOFMONTH" sets only the discount day,
                // "040_PERIODIC" sets neither, and any unrecognized code becomes
                // payableSurLivraison with both left null.
                switch (pmtTerm.PaymentTermsParam.Type)
                {
                    case "030_DATE":
                        typeTerme = TermePaiement.TypeDeTerme.payableSelonDateFixe;
                        dateFixeJour = pmtTerm.PaymentTermsParam.NextMonthDateDiscount;
                        nbJour = pmtTerm.PaymentTermsParam.NextMonthDateDue;
                        break;

                    case "010_DAYS":
                        typeTerme = TermePaiement.TypeDeTerme.payableSelonDateFacture;
                        dateFixeJour = pmtTerm.PaymentTermsParam.NumberOfDaysDiscount;
                        nbJour = pmtTerm.PaymentTermsParam.NumberOfDaysDue;
                        break;

                    case "020_ENDOFMONTH":
                        typeTerme = TermePaiement.TypeDeTerme.payableFinDuMois;
                        dateFixeJour = pmtTerm.PaymentTermsParam.EndOfMonthDateDiscount;
                        break;

                    case "040_PERIODIC":
                        typeTerme = TermePaiement.TypeDeTerme.paiementPeriodique;
                        break;

                    default:
                        typeTerme = TermePaiement.TypeDeTerme.payableSurLivraison;
                        break;
                }

                TermePaiement.TypeDePeriodicite? typePeriode = null;
                // Only the six listed frequency codes set a periodicity. Any other value,
                // including a non-periodic term's, leaves typePeriode null.
                switch (pmtTerm.PaymentTermsParam.PeriodicFrequency)
                {
                    case "060_BIANNUAL":
                        typePeriode = TermePaiement.TypeDePeriodicite.semestrielle;
                        break;
                    case "030_BIWEEKLY":
                        typePeriode = TermePaiement.TypeDePeriodicite.deuxSemaine;
                        break;
                    case "010_DAILY":
                        typePeriode = TermePaiement.TypeDePeriodicite.journaliere;
                        break;
                    case "040_MONTHLY":
                        typePeriode = TermePaiement.TypeDePeriodicite.mensuelle;
                        break;
                    case "050_QUARTERLY":
                        typePeriode = TermePaiement.TypeDePeriodicite.trimestrielle;
                        break;
                    case "020_WEEKLY":
                        typePeriode = TermePaiement.TypeDePeriodicite.hebdomadaire;
                        break;
                }

                // Uses Description_1 when Description_0 is null, empty or only whitespace.
                string description = pmtTerm.Description_0;
                if (string.IsNullOrWhiteSpace(description))
                    description = pmtTerm.Description_1;

                // For customer terms the number is kept unchanged, the third argument is always an
                // empty string, DailyPaymentInterval is passed through, and the last two arguments
                // are null.
                TermePaiement term = new TermePaiement(
                    idmodalite,
                    pmtTerm.Number,
                    string.Empty,
                    description,
                    typeTerme,
                    nbJour,
                    pmtTerm.PaymentTermsParam.Discount / 100,
                    dateFixeJour,
                    typePeriode,
                    pmtTerm.PaymentTermsParam.PeriodicNumberOfPayments,
                    pmtTerm.PaymentTermsParam.DailyPaymentInterval, null, null
                );

                // Each term is written individually as soon as it is built. A failure here stops
                // the loop, and the terms already inserted are left in place.
                term.InsertPourMigration();

                count++;
                SetProgress(count);
                // The label shows processed/total across both lists, for example "7/12" after the
                // seventh customer term when 12 terms exist in all.
                SetQuantite(count.ToString() + "/" + (lstPmtTerm.Count + lstPmtTermFournisseur.Count).ToString());
            }

            // Mirrors the customer loop with three differences: idmodalite is always 0, the number
            // may get a suffix, and DailyPaymentInterval is not passed.
            foreach (APPaymentTerm pmtTerm in lstPmtTermFournisseur)
            {
                int idmodalite = 0;

                string numero = pmtTerm.Number;
                // Matches against the modality list loaded at the start. When a supplier number
                // equals an existing modality number, "F" is appended, so supplier term "30" is
                // inserted as "30F".
                ModalitePaiement modalite = lstModalite.Find(m => m.Modalite == pmtTerm.Number);
                if (modalite != null)
                {
                    numero += "F";
                }

                int? dateFixeJour = null;
                int? nbJour = null;
                TermePaiement.TypeDeTerme typeTerme;
                switch (pmtTerm.PaymentTermsParam.Type)
                {
                    case "030_DATE":
                        typeTerme = TermePaiement.TypeDeTerme.payableSelonDateFixe;
                        dateFixeJour = pmtTerm.PaymentTermsParam.NextMonthDateDiscount;
                        nbJour = pmtTerm.PaymentTermsParam.NextMonthDateDue;
                        break;

                    case "010_DAYS":
                        typeTerme = TermePaiement.TypeDeTerme.payableSelonDateFacture;
                        dateFixeJour = pmtTerm.PaymentTermsParam.NumberOfDaysDiscount;
                        nbJour = pmtTerm.PaymentTermsParam.NumberOfDaysDue;
                        break;

                    case "020_ENDOFMONTH":
                        typeTerme = TermePaiement.TypeDeTerme.payableFinDuMois;
                        dateFixeJour = pmtTerm.PaymentTermsParam.EndOfMonthDateDiscount;
                        break;

                    case "040_PERIODIC":
                        typeTerme = TermePaiement.TypeDeTerme.paiementPeriodique;
                        break;

                    default:
                        typeTerme = TermePaiement.TypeDeTerme.payableSurLivraison;
                        break;
                }

                TermePaiement.TypeDePeriodicite? typePeriode = null;
                switch (pmtTerm.PaymentTermsParam.PeriodicFrequency)
                {
                    case "060_BIANNUAL":
                        typePeriode = TermePaiement.TypeDePeriodicite.semestrielle;
                        break;
                    case "030_BIWEEKLY":
                        typePeriode = TermePaiement.TypeDePeriodicite.deuxSemaine;
                        break;
                    case "010_DAILY":
                        typePeriode = TermePaiement.TypeDePeriodicite.journaliere;
                        break;
                    case "040_MONTHLY":
                        typePeriode = TermePaiement.TypeDePeriodicite.mensuelle;
                        break;
                    case "050_QUARTERLY":
                        typePeriode = TermePaiement.TypeDePeriodicite.trimestrielle;
                        break;
                    case "020_WEEKLY":
                        typePeriode = TermePaiement.TypeDePeriodicite.hebdomadaire;
                        break;
                }

                string description = pmtTerm.Description_0;
                if (string.IsNullOrWhiteSpace(description))
                    description = pmtTerm.Description_1;

                // Unlike the customer call, the argument after PeriodicNumberOfPayments is null
                // instead of DailyPaymentInterval.
                TermePaiement term = new TermePaiement(
                    idmodalite,
                    numero,
                    string.Empty,
                    description,
                    typeTerme,
                    nbJour,
                    pmtTerm.PaymentTermsParam.Discount / 100,
                    dateFixeJour,
                    typePeriode,
                    pmtTerm.PaymentTermsParam.PeriodicNumberOfPayments, null, null, null
                );

                term.InsertPourMigration();

                count++;
                SetProgress(count);
                SetQuantite(count.ToString() + "/" + (lstPmtTerm.Count + lstPmtTermFournisseur.Count).ToString());
            }
        }

        /// <summary>
        /// Sets idrecevable and idterme_paiement on every transaction. It starts from the
        /// accounting defaults and replaces each one with the client's value when the client has a
        /// positive id.
        /// </summary>
        private void MigrerChampManquantsTransactions()
        {
            List<Client> lstClient = Singleton.GetInstance.GetDatabase.GetClient.GetLstClient();
            List<Recevable> lstRecevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables();
            // Supplies IdRecevableDefaut, the starting receivable for every transaction.
            Parametre.Comptabilite prm = new Parametre.Comptabilite();

            List<Entites.Transaction> lstTransaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstTransactions();

            int count = 0;
            SetMax(lstTransaction.Count);
            // One connection and one command serve the whole loop. The parameters are declared
            // once here, and only their values change per transaction.
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand cmd = connexion.MySqlCommande;
                cmd.Parameters.Add("@idTr", DbType.Int32);
                cmd.Parameters.Add("@idRec", DbType.Int32);
                cmd.Parameters.Add("@idTerme", DbType.Int32);
                cmd.CommandText = "update transactions set idrecevable = @idRec, idterme_paiement = @idTerme where idtransactions = @idTr;";

                // The connection opens once before the loop instead of once per row.
                cmd.Connection.Open();

                foreach (Entites.Transaction transac in lstTransaction)
                {
                    // A transaction whose IdClient has no client in the list keeps both defaults.
                    Client client = lstClient.Find(c => c.IdClient == transac.IdClient);
                    int idRecevable = prm.IdRecevableDefaut;
                    
                    // The fallback term is the default term of the default receivable, even when
                    // the client overrides the receivable. The default receivable id must exist in
                    // lstRecevable, because the Find result is read directly.
                    int idTermePaiement = lstRecevable.Find(r=>r.IdRecevable == idRecevable).IdTermePaiementDefaut;
                    if (client != null)
                    {
                        // A receivable id of 0 or less on the client counts as unset.
                        if (client.IdRecevable > 0)
                            idRecevable = client.IdRecevable;

                        // For example, a client with IdRecevable 0 and IdTermePaiement 5 gets the
                        // default receivable and term 5. A client with term null or 0 keeps the
                        // default receivable's term.
                        if (client.IdTermePaiement.HasValue && client.IdTermePaiement.Value > 0)
                            idTermePaiement = client.IdTermePaiement.Value;
                    }


                    cmd.Parameters["@idTr"].Value = transac.IdTransaction;
                    cmd.Parameters["@idRec"].Value = idRecevable;
                    cmd.Parameters["@idTerme"].Value = idTermePaiement;

                    cmd.ExecuteNonQuery();

                    count++;
                    SetProgress(count);
                    SetQuantite(count.ToString() + "/" + lstTransaction.Count.ToString());
                }

                // Parameters are cleared after closing, so the command carries no leftover
                // parameters.
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }

        }


        /// <summary>
        /// Rewrites the abbreviation, tax number, collected and claimable accounts, and currency of
        /// each local Taxe from the matching external Tax.
        /// </summary>
        private void MigrerChampManquantsTaxe()
        {
            // Supplies IdDeviseDefaut for taxes whose currency is missing or has no local match.
            Parametre.Comptabilite prm = new Parametre.Comptabilite();
            List<Devise> lstDevise = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
            List<CompteGL> lstCompte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();

            Data.acombax.DevKey = "YOUR_DEV_KEY";
            Data.acombax.Login("supervisor", "YOUR_PASSWORD", new Parametre(null, null, true).SocieteAcomba);

            WELMEVEX.QueryParameters<Tax> parms = new WELMEVEX.QueryParameters<Tax>();
            // The three includes load the currency and both control accounts that the loop
            // dereferences.
            parms.AddInclude(tx => tx.Currency);
            parms.AddInclude(tx => tx.DefaultClaimableControlAccount);
            parms.AddInclude(tx => tx.DefaultCollectedControlAccount);
            List<Tax> lstTaxe = Data.acombax.Read(parms).ToList();

            List<Taxe> lstTaxeSurf = Singleton.GetInstance.GetDatabase.GetTaxe.GetLstTaxe();

            int count = 0;
            // The maximum is the local tax count. Skipped taxes never advance count, so progress
            // can stop short of it.
            SetMax(lstTaxeSurf.Count);

            foreach (Taxe taxe_surf in lstTaxeSurf)
            {
                // Pairs taxes by external Number and local Numero.
                Tax taxe_acomba = lstTaxe.Find(tx => tx.Number == taxe_surf.Numero);
                if (taxe_acomba == null)
                    continue; //hors scope, ou j'aurai du couper le lien de taxe_redirection avant la mise en place d'acomba


                Devise devise = null;
                // Matches the currency by ISO code against active local currencies only.
                if (taxe_acomba.Currency != null)
                    devise = lstDevise.Find(d => d.IsoCode == taxe_acomba.Currency.Code);

                int idDevise = prm.IdDeviseDefaut;
                if (devise != null)
                    idDevise = devise.IdDevise;


                //Numeros de compte mal mapper avec l'importation
                //Recalculer des idcompte pour tous
                int idComptePercue = 0;
                // A value of 0 is written when the tax has no control account or its account
                // number has no local CompteGL.
                int idComptePaye = 0;

                //compte paye
                if (taxe_acomba.DefaultClaimableControlAccount != null)
                {
                    WELMEVEX.QueryParameters<Account> parms1 = new WELMEVEX.QueryParameters<Account>();
                    parms1.AddWhere(q => q.Id == taxe_acomba.DefaultClaimableControlAccount.AccountId);
                    // Issues a separate read per account to get its number. First requires the
                    // account id to exist in the source.
                    Account accountPaye = Data.acombax.Read(parms1).First();
                    // Maps the external account to the local one by account number, not by id.
                    CompteGL compteGL = lstCompte.Find(c => c.Numero == accountPaye.Number);

                    if (compteGL != null)
                        idComptePaye = compteGL.IdCompteGL;
                }

                //compte percue
                if (taxe_acomba.DefaultCollectedControlAccount != null)
                {
                    WELMEVEX.QueryParameters<Account> parms2 = new WELMEVEX.QueryParameters<Account>();
                    parms2.AddWhere(q => q.Id == taxe_acomba.DefaultCollectedControlAccount.AccountId);
                    Account accountPercue = Data.acombax.Read(parms2).First();
                    CompteGL compteGL = lstCompte.Find(c => c.Numero == accountPercue.Number);

                    if (compteGL != null)
                        idComptePercue = compteGL.IdCompteGL;
                }

                // Unlike the other two update methods, this one opens a new connection and command
                // for each tax.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idTx", DbType.Int32).Value = taxe_surf.IdTaxe;
                    cmd.Parameters.Add("@abr", DbType.String).Value = taxe_acomba.Abbreviation_0;
                    cmd.Parameters.Add("@noEntreprise", DbType.String).Value = taxe_acomba.TaxationNumber;
                    cmd.Parameters.Add("@idComptePercue", DbType.Int32).Value = idComptePercue;
                    cmd.Parameters.Add("@idComptePaye", DbType.Int32).Value = idComptePaye;
                    cmd.Parameters.Add("@idDev", DbType.Int32).Value = idDevise;

                    // All five columns are overwritten, including with 0 ids or the default
                    // currency when no match was found.
                    cmd.CommandText = "update taxe_s set abbreviation = @abr, numero_taxe_entreprise = @noEntreprise, idCompte_percue = @idComptePercue, idcompte_paye = @idComptePaye, iddevise = @idDev where idtaxe = @idTx;";
                    cmd.Connection.Open();

                    cmd.ExecuteNonQuery();

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
                count++;
                SetProgress(count);
                SetQuantite(count.ToString() + "/" + lstTaxeSurf.Count.ToString());
            }


        }

        /// <summary>
        /// Sets the receivable, accounting period and inscrit_au_gl flag on every payment. Payment
        /// data is first read into memory, then each payment row is updated.
        /// </summary>
        private void MigrerChampManquantsPaiement()
        {
            Parametre.Comptabilite prm = new Parametre.Comptabilite();
            List<Client> lstClient = Singleton.GetInstance.GetDatabase.GetClient.GetLstClient();
            List<Recevable> lstRecevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables();

            List<Exercice.Periode> lstPeriode = Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriode();

            // Collects the rows before updating, so the reader and the updates never share a
            // connection.
            List<Entites.Transaction.Paiement> lstPaiement = new List<Entites.Transaction.Paiement>();
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand cmd = connexion.MySqlCommande;
                // The join returns one row per payment detail. A payment with several details is
                // listed, and later updated, once per detail.
                cmd.CommandText = "select dtl.idpaiement, p.idclient, dtl.numero_acomba, p.date from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement;";
                cmd.Connection.Open();

                MySqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Entites.Transaction.Paiement paie = new Entites.Transaction.Paiement(dr.GetInt32(0), dr.GetInt32(1));
                    string numeroACOMBA = null;
                    // numero_acomba may be NULL, and in that case NumeroAcomba stays null. Columns
                    // 0, 1 and 3 are read without a null check.
                    if (!dr.IsDBNull(2))
                        numeroACOMBA = dr.GetString(2);

                    paie.NumeroAcomba = numeroACOMBA;
                    paie.Date = dr.GetDateTime(3);

                    lstPaiement.Add(paie);
                }

                // The reader is not disposed explicitly. Closing the connection here ends the read
                // before the second connection opens.
                cmd.Connection.Close();
            }

            int count = 0;
            SetMax(lstPaiement.Count);
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand cmd = connexion.MySqlCommande;
                cmd.Parameters.Add("@idPmt", DbType.Int32);
                cmd.Parameters.Add("@idPer", DbType.Int32);
                cmd.Parameters.Add("@idRec", DbType.Int32);
                cmd.Parameters.Add("@insGL", DbType.Int16);
                cmd.CommandText = "update transactions_paiement set idrecevable = @idRec, idperiode = @idPer, inscrit_au_gl = @insGL where idpaiement = @idPmt;";

                cmd.Connection.Open();

                foreach (Entites.Transaction.Paiement pmt in lstPaiement)
                {
                    // Compares date parts only, with both bounds inclusive, so a payment at any
                    // time on a period's last day falls in that period. The first matching period
                    // wins.
                    Exercice.Periode periode = lstPeriode.Find(p => pmt.Date.Date >= p.Debut.Date && pmt.Date.Date <= p.Fin.Date);

                    Client client = lstClient.Find(c => c.IdClient == pmt.IdClient);

                    // A payment date outside every known period is stored with period 0.
                    int idPeriode = periode != null ? periode.IdPeriode : 0;
                    // Uses the client's receivable only when the client exists and its id is
                    // positive; otherwise the accounting default applies.
                    int idRecevable = client != null && client.IdRecevable > 0 ? client.IdRecevable : prm.IdRecevableDefaut;
                    // A non-blank numero_acomba marks the payment as posted to the general ledger.
                    // Because of the duplicated rows, the last detail processed for a payment
                    // decides its final flag.
                    bool numerosCheque = !string.IsNullOrWhiteSpace(pmt.NumeroAcomba);

                    cmd.Parameters["@idPmt"].Value = pmt.IdPaiement;
                    cmd.Parameters["@idPer"].Value = idPeriode;
                    cmd.Parameters["@idRec"].Value = idRecevable;
                    // Convert.ToInt16 turns true into 1 and false into 0 for the Int16 parameter.
                    cmd.Parameters["@insGL"].Value = Convert.ToInt16(numerosCheque);


                    cmd.ExecuteNonQuery();

                    count++;
                    SetProgress(count);
                    SetQuantite(count.ToString() + "/" + lstPaiement.Count.ToString());
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }
    }



}
