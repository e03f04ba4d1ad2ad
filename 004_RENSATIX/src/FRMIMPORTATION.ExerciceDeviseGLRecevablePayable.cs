/*
 * Migrates accounting setup from Acomba into Rensatix: fiscal years with their periods,
 * currencies, general ledger accounts, and receivable and payable setups. Each method logs in to
 * Acomba through the shared Data.acombax session, reads one entity type with its related records
 * included, and inserts one Rensatix record per item. Each then advances the form's progress
 * display through SetMax, SetProgress and SetQuantite. Records are linked by natural keys rather
 * than Acomba ids: GL accounts by account number and currencies by ISO code. The GL accounts and
 * currencies must therefore exist in Rensatix before the receivable and payable migrations run, or
 * their lookups return null and those methods throw. MigrerCompteGL also fills in the currency
 * account links and the category GL ids once its accounts are inserted.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using MySqlConnector;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        #region Gestion Exercice

        /// <summary>
        /// Gestion de la migration des exercices et des périodes
        /// </summary>
        private void MigrerExerciseAndPeriod()
        {
            // Connexion à Acomba
            Data.acombax.DevKey = "YOUR-DEV-KEY";
            // The login uses the Acomba company stored in the Rensatix parameters, and the session
            // kept on Data.acombax serves every Read that follows.
            Data.acombax.Login("supervisor", "YOUR-PASSWORD", new Entites.Parametre(null, null, true).SocieteAcomba);

            // Lecture des exercices dans Acomba
            QueryParameters<Exercise> qparam_ex = new QueryParameters<Exercise>();
            // Including Periods loads the periods with each exercise, so item.Periods is filled
            // for the inner loop without a query per exercise.
            qparam_ex.AddInclude(p => p.Periods);
            List<Exercise> exercises = Data.acombax.Read(qparam_ex).ToList();

            // An empty read stops here, before exercises[0] is used to compute the progress total.
            if (exercises.Count <= 0)
            {
                MessageBox.Show("Aucun Exercise");
                return;
            }

            int nbr = 0;
            // The progress total is the exercise count times the period count of the first
            // exercise: 3 exercises whose first has 13 periods give a max of 39.
            int max = exercises.Count * exercises[0].Periods.Count;

            SetMax(max);

            foreach (Exercise item in exercises)
            {
                // Si on a pas de nom, prendre le nom français
                string name = item.Name_0;
                // A null, empty or whitespace Name_0 falls back to Name_1, which is used as is
                // even if it is also blank.
                if (string.IsNullOrWhiteSpace(name))
                    name = item.Name_1;

                // Création de l'exercice dans Rensatix
                Comptabilite.Exercice exerciseRensatix = new Comptabilite.Exercice(0, item.Number, name, item.StartDate, item.EndDate, Convert.ToInt32(item.NextAdjustmentNumber), Convert.ToInt32(item.NextOpeningEntryNumber), item.IsClosed);
                // The exercise must be inserted before its periods, since each period is created
                // with exerciseRensatix.IdExercice, which is read only after this call.
                exerciseRensatix.InsertPourMigration();

                // Périodes de l'exercice
                // ==========================================================

                foreach (Period period in item.Periods)
                {
                    // Periods are created inside the exercise loop, so every period is inserted
                    // right after its own exercise.
                    string description = period.Description_0;

                    // Si on à pas de descripton, prendre le nom français
                    if (string.IsNullOrWhiteSpace(description))
                        description = period.Description_1;
                    // This runs after the fallback, so a period with both descriptions null is
                    // stored with an empty string rather than null.
                    if (description == null) description = string.Empty;

                    // Création
                    // =====================================================

                    Comptabilite.Exercice.Periode periode = new Comptabilite.Exercice.Periode(0, exerciseRensatix.IdExercice, period.PeriodNumber, (period.StartDate == null) ? new DateTime(1, 1, 1) : (DateTime)period.StartDate, (period.EndDate == null) ? new DateTime(1, 1, 1) : (DateTime)period.EndDate, description, period.IsClosed);
                    // A missing start or end date is replaced by new DateTime(1, 1, 1), the same
                    // value as DateTime.MinValue, because the Periode constructor takes
                    // non-nullable dates.
                    periode.Insert();

                    // Affichage progress
                    nbr += 1;
                    // Progress counts periods, not exercises, so with a max of 39 the label reads
                    // 14/39 after the fourteenth period is inserted.
                    SetProgress(nbr);
                    SetQuantite(nbr.ToString() + "/" + max.ToString());
                }
            }

            // Déconnexion d'Acomba
            Data.acombax.Logout();
        }

        #endregion

        #region Gestion Devise

        /// <summary>
        /// Copies each Acomba currency into Rensatix and resolves its two control accounts to
        /// Rensatix GL ids by account number; a link that can't be resolved is stored as null and
        /// the currency is still inserted.
        /// </summary>
        private void MigrerDevise()
        {
            // Connexion à Acomba
            Data.acombax.DevKey = "YOUR-DEV-KEY";
            Data.acombax.Login("supervisor", "YOUR-PASSWORD", new Entites.Parametre(null, null, true).SocieteAcomba);

            // Lecture des devises dans Acomba
            QueryParameters<Currency> qparam = new QueryParameters<Currency>();
            // Only the control account references are included here; the Account record behind
            // each one is fetched by a separate query below to get its number.
            qparam.AddInclude(q => q.ForeignExchGainLossControlAccount);
            qparam.AddInclude(q => q.ForeignExchVariationControlAccount);
            List<Currency> devises = Data.acombax.Read(qparam).ToList();

            //Progress Bar
            int nbr = 0;
            SetMax(devises.Count);

            // Enumeration
            foreach (Currency currency in devises)
            {
                // Conversion compte fourni --> compte rensatix
                int? idcompte_variation_cours = null;
                // These start as null so that a currency without a control account, or one whose
                // account can't be matched, is inserted without that link.
                int? idcompte_gain_perte_cours = null;

                // Compte pour variation de cours
                if (currency.ForeignExchVariationControlAccount != null)
                {
                    QueryParameters<Account> qparam_acc = new QueryParameters<Account>();
                    // The filter uses the Acomba account id, but it is the account's number that
                    // ties it to the Rensatix GL account.
                    qparam_acc.AddWhere(q => q.Id == currency.ForeignExchVariationControlAccount.AccountId);

                    // Any failure in the lookup, including First() throwing when no account has
                    // that id, is swallowed and leaves the id null.
                    try
                    {
                        Account accountAcomba = Data.acombax.Read(qparam_acc).First();
                        // The Acomba account is matched to an Rensatix account by its number, so
                        // the general ledger accounts must already be migrated for this link to be
                        // found; otherwise the id stays null.
                        Comptabilite.CompteGL compteGL = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(accountAcomba.Number);
                        if (compteGL != null)
                            idcompte_variation_cours = compteGL.IdCompteGL;
                    }
                    catch (Exception) { }
                }

                // Compte pour gain / perte de cours
                if (currency.ForeignExchGainLossControlAccount != null)
                {
                    QueryParameters<Account> qparam_acc = new QueryParameters<Account>();
                    qparam_acc.AddWhere(q => q.Id == currency.ForeignExchGainLossControlAccount.AccountId);

                    try
                    {
                        // This resolves the gain/loss account the same way as the variation
                        // account above, with the same null result on any failure.
                        Account accountAcomba = Data.acombax.Read(qparam_acc).First();
                        Comptabilite.CompteGL compteGL = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(accountAcomba.Number);
                        if (compteGL != null)
                            idcompte_gain_perte_cours = compteGL.IdCompteGL;
                    }
                    catch (Exception) { }
                }

                // Création de la nouvelle devise
                Comptabilite.Devise devise = new Comptabilite.Devise(0, currency.Code, currency.Symbol, currency.Name_0, currency.Name_1, idcompte_variation_cours, idcompte_gain_perte_cours, currency.IsActive);
                // Both names are passed through unchanged, and the account ids are given in
                // variation, then gain/loss order.
                devise.Insert();

                // Avancement ProgressBar
                nbr += 1;
                SetProgress(nbr);
                SetQuantite(nbr.ToString() + "/" + devises.Count.ToString());
            }
        }

        #endregion

        #region Gestion Compte GL

        /// <summary>
        /// Inserts every Acomba GL account. Once they exist, it re-reads the currencies to set
        /// their control accounts and runs one SQL update that links categories to sales and
        /// purchase accounts.
        /// </summary>
        private void MigrerCompteGL()
        {
            // Devise par défaut
            int dv = new Entites.Parametre.Comptabilite(null, null).IdDeviseDefaut;

            // Connexion à Acomba
            Data.acombax.DevKey = "YOUR-DEV-KEY";
            // The default currency id read just above, before the login, is used for any account
            // whose currency can't be matched.
            Data.acombax.Login("supervisor", "YOUR-PASSWORD", new Entites.Parametre(null, null, true).SocieteAcomba);

            // Lecture des comptes GL dans Acomba
            QueryParameters<Account> qparam = new QueryParameters<Account>();
            qparam.AddInclude(q => q.Currency);
            // Including Currency makes item.Currency available for the ISO-code match; an account
            // with no currency keeps the default.
            List<Account> compte_gls = Data.acombax.Read(qparam).ToList();

            //Progress Bar
            int nbr = 0;
            SetMax(compte_gls.Count);

            // Inserer comptes GL
            foreach (Account item in compte_gls)
            {
                // Null means no Acomba currency, or one whose ISO code is unknown in Rensatix; the
                // constructor below turns it into the default currency.
                int? iddevise = null; // par defaut compte en devise local

                // Conversion isocode --> deviseID 
                if (item.Currency != null)
                {
                    // The match is by ISO code; a code with no Rensatix currency returns null and
                    // the default currency applies.
                    Comptabilite.Devise devise = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(item.Currency.Code, null, null);

                    if (devise != null)
                        iddevise = devise.IdDevise;
                }

                // Conversion categorie fournie a categorie rensatix
                Comptabilite.CompteGL.Categorie categorie;
                // Any category string outside the five known values, including null, falls to
                // actif through the default branch.
                switch (item.Category)
                {
                    case "100_ASSETS":
                        categorie = Comptabilite.CompteGL.Categorie.actif;
                        break;
                    case "200_LIABILITIES":
                        categorie = Comptabilite.CompteGL.Categorie.passif;
                        break;
                    case "300_CAPITAL":
                        categorie = Comptabilite.CompteGL.Categorie.capitaux;
                        break;
                    case "400_INCOME":
                        categorie = Comptabilite.CompteGL.Categorie.revenus;
                        break;
                    case "500_EXPENSES":
                        categorie = Comptabilite.CompteGL.Categorie.depenses;
                        break;
                    default:
                        categorie = Comptabilite.CompteGL.Categorie.actif;
                        break;
                }

                // Si on a pas de description, prendre l'autre
                string description = item.Description_0;
                // A blank Description_0 falls back to Description_1, which is used even if it is
                // blank too.
                if (string.IsNullOrWhiteSpace(description))
                    description = item.Description_1;

                // Liste Cheque
                int ListCheque = 0;
                // A null ChequeNumber leaves the cheque number at 0.
                if (item.ChequeNumber != null)
                {
                    // Pas de Try Parse. (ValueType)
                    try
                    {
                        // A value beyond the Int32 range throws OverflowException, which is caught
                        // so the cheque number stays 0; any other exception still leaves the
                        // method.
                        ListCheque = Convert.ToInt32(item.ChequeNumber.Value);
                    }
                    catch (OverflowException)
                    {
                    }
                }

                // Création de la nouvelle comptegl
                Comptabilite.CompteGL compteGL = new Comptabilite.CompteGL(0, item.Number, description, categorie, item.IsActive, (iddevise == null) ? dv : (int)iddevise, item.IsBank, ListCheque, (item.DepositNumber == null) ? 0 : Convert.ToInt32(item.DepositNumber.Value));
                // A null iddevise becomes the default currency dv, and a null DepositNumber
                // becomes 0.
                compteGL.Insert();

                // Avancement ProgressBar
                nbr += 1;
                SetProgress(nbr);
                SetQuantite(nbr.ToString() + "/" + compte_gls.Count.ToString());
            }

            // Conversion liaison compte GL dans la table devise
            QueryParameters<Currency> qparam_cur = new QueryParameters<Currency>();
            // This second read of the currencies comes after all GL accounts are inserted, so the
            // number lookups below can find them.
            qparam_cur.AddInclude(q => q.ForeignExchGainLossControlAccount);
            qparam_cur.AddInclude(q => q.ForeignExchVariationControlAccount);
            List<Currency> devises = Data.acombax.Read(qparam_cur).ToList();

            foreach (var devise in devises)
            {
                // Currencies with neither control account are left as MigrerDevise stored them.
                if (devise.ForeignExchGainLossControlAccount == null && devise.ForeignExchVariationControlAccount == null)
                    continue;

                // Conservation de la devise
                Comptabilite.Devise currency = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(devise.Code, null, null);

                // Conversion des liaison de comptes
                int idcompte_gain_perte = 0;
                // An unset link stays 0 here, whereas MigrerDevise leaves it null.
                int idcompte_difference_cours = 0;

                // Compte pour perte et gain de cours
                if (devise.ForeignExchGainLossControlAccount != null)
                {
                    QueryParameters<Account> qparam_acc3 = new QueryParameters<Account>();
                    qparam_acc3.AddWhere(q => q.Id == devise.ForeignExchGainLossControlAccount.AccountId);
                    // First() throws if no Acomba account has that id; nothing in this loop
                    // catches it.
                    Account accountAcomba = Data.acombax.Read(qparam_acc3).First();
                    Comptabilite.CompteGL compteGL = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(accountAcomba.Number);

                    // Unlike the currency migration, a missing Rensatix account throws here
                    // (compteGL is null), and so does a missing currency further down.
                    idcompte_gain_perte = compteGL.IdCompteGL;
                }

                // Compte pour difference de cours
                if (devise.ForeignExchVariationControlAccount != null)
                {
                    QueryParameters<Account> qparam_acc2 = new QueryParameters<Account>();
                    qparam_acc2.AddWhere(q => q.Id == devise.ForeignExchVariationControlAccount.AccountId);
                    Account accountAcomba = Data.acombax.Read(qparam_acc2).First();
                    Comptabilite.CompteGL compteGL = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(accountAcomba.Number);

                    idcompte_difference_cours = compteGL.IdCompteGL;
                }

                // The variation account goes first and the gain/loss account second; a currency
                // with only one link passes 0 for the other.
                currency.ActiverDevise(idcompte_difference_cours, idcompte_gain_perte);
            }

            // Conversion des compte des sous-groupes sur les grand livres dans Acomba
            using (Connexion cnx = new Connexion(true))
            {
                try
                {
                    MySqlCommand cmd = cnx.MySqlCommande;
                    // For each category whose categorie_acomba equals a grandlivre row's
                    // groupeacomba, this sets the sales and purchase GL ids from the comptes_gl
                    // rows whose numero equals gl.vente and gl.achat. ifnull turns an unmatched
                    // number into 0. The statement depends on the accounts inserted above.
                    cmd.CommandText = "update categories as c join grandlivre as gl on gl.groupeacomba = c.categorie_acomba set idcompte_gl_vente = ifnull((select c2.idcomptes_gl from comptes_gl as c2 where c2.numero = gl.vente), 0), idcompte_gl_achat = ifnull((select c2.idcomptes_gl from comptes_gl as c2 where c2.numero = gl.achat), 0);";
                    // The connection is opened for this one command and closed right after it.
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
                catch (Exception ex)
                {
                    // A failed update is shown in a message box and not rethrown, so the method
                    // returns normally.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        #endregion

        #region Gestion Recevable

        /// <summary>
        /// Creates one Rensatix receivable per Acomba AR setup. Its control accounts and active
        /// payment accounts are resolved to GL ids by account number, and its currency by ISO code.
        /// </summary>
        private void MigrerRecevable()
        {
            // Mode de paiement présent
            List<Comptabilite.ModePaiement> liste_mode_paiement = Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(false);

            // Connexion à Acomba
            Data.acombax.DevKey = "YOUR-DEV-KEY";
            // The Rensatix payment modes were loaded just above, before the login, and are matched
            // by name further down.
            Data.acombax.Login("supervisor", "YOUR-PASSWORD", new Entites.Parametre(null, null, true).SocieteAcomba);

            // Lecture des recevables dans Acomba
            QueryParameters<ARAccountingSetup> qparam = new QueryParameters<ARAccountingSetup>();
            qparam.AddInclude(q => q.Currency);
            qparam.AddInclude(q => q.ARControlAccounts);
            qparam.AddInclude(q => q.ARPaymentAccounts);
            // The three includes supply the currency code and the control and payment account
            // references; each referenced record is still read one query at a time.
            List<ARAccountingSetup> recevable = Data.acombax.Read(qparam).ToList();

            //Progress Bar
            int nbr = 0;
            SetMax(recevable.Count);

            // Enumeration
            foreach (ARAccountingSetup item in recevable)
            {
                // Compte systeme
                int idcompte_client = 0;
                int idcompte_escompte = 0;
                int idcompte_interet = 0;
                int idcompte_depot_client = 0;
                // Each id stays 0 when the setup has no control account of that type.
                int idcompte_arrondissement = 0;

                // Enumeration des comptes de contrôle
                foreach (var arCtrlAccount in item.ARControlAccounts)
                {
                    QueryParameters<ControlAccount> qparam_ctrlacc = new QueryParameters<ControlAccount>();
                    qparam_ctrlacc.AddWhere(q => q.Id == arCtrlAccount.ControlAccountId);

                    // First() throws when no control account has that id.
                    ControlAccount ctrlAccount = Data.acombax.Read(qparam_ctrlacc).First();

                    // Si livraison ou autre , on passe.
                    if (ctrlAccount.Type == "060_SHIPPING" || ctrlAccount.Type == "110_OTHERREVENUE")
                        continue;

                    QueryParameters<Account> qparam_acc = new QueryParameters<Account>();
                    qparam_acc.AddWhere(q => q.Id == ctrlAccount.AccountId);

                    // The GL lookup runs for every kept control account, but compteGL is
                    // dereferenced only in the listed cases, so a missing GL account matters only
                    // for those types.
                    Account accAcomba = Data.acombax.Read(qparam_acc).First();

                    // Trouver le compte gl associé au compte controlaccount Acomba
                    Comptabilite.CompteGL compteGL = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(accAcomba.Number);

                    // Only these five types are mapped; if two control accounts share a type, the
                    // later one overwrites the earlier id.
                    switch (ctrlAccount.Type)
                    {
                        case "010_ACCOUNTRECEIVABLE":
                            idcompte_client = compteGL.IdCompteGL;
                            break;
                        case "030_PAYMENTDISCOUNT":
                            idcompte_escompte = compteGL.IdCompteGL;
                            break;
                        case "040_INTEREST":
                            idcompte_interet = compteGL.IdCompteGL;
                            break;
                        case "050_DEPOSIT":
                            idcompte_depot_client = compteGL.IdCompteGL;
                            break;
                        case "270_PENNYROUNDING":
                            idcompte_arrondissement = compteGL.IdCompteGL;
                            break;
                    }
                }

                // Trouver la devise
                Comptabilite.Devise devise = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(item.Currency.Code, null, null);

                // Création du recevable
                Comptabilite.Recevable newARrensatix = new Comptabilite.Recevable(0, item.Number, item.Description_0, idcompte_client, idcompte_escompte, idcompte_interet, idcompte_depot_client, idcompte_arrondissement, devise.IdDevise, item.IsActive, null, 0, 0, 0);
                // It must be inserted first, because the payment modes below are linked through
                // newARrensatix.IdRecevable.
                newARrensatix.InsertMigration();

                // Réception des Compte receivable Payment
                List<Comptabilite.Recevable.ModePaiement> mode_paiement = new List<Comptabilite.Recevable.ModePaiement>();

                // Enumaration
                foreach (var arPaymentAccount in item.ARPaymentAccounts)
                {
                    // An inactive payment account gets no payment mode link.
                    if (arPaymentAccount.IsActive == false)
                        continue;

                    // Lecture du control account
                    QueryParameters<ControlAccount> qparam_ctrlacc = new QueryParameters<ControlAccount>();
                    qparam_ctrlacc.AddWhere(q => q.Id == arPaymentAccount.ControlAccountId);

                    ControlAccount ctrlAccount = Data.acombax.Read(qparam_ctrlacc).First();

                    // Lecture du compte
                    QueryParameters<Account> qparam_acc = new QueryParameters<Account>();
                    qparam_acc.AddWhere(q => q.Id == ctrlAccount.AccountId);

                    Account accAcomba = Data.acombax.Read(qparam_acc).First();

                    // Trouver le mode de paiement corresondant
                    QueryParameters<PaymentMode> qparam_mode_paiment = new QueryParameters<PaymentMode>();
                    qparam_mode_paiment.AddWhere(q => q.Id == arPaymentAccount.PaymentModeId);

                    // First() throws if the payment mode id has no match.
                    PaymentMode modepaiementaccount = Data.acombax.Read(qparam_mode_paiment).First();

                    string nom = modepaiementaccount.Name_0;
                    if (string.IsNullOrWhiteSpace(nom))
                        nom = modepaiementaccount.Name_1;

                    // Both names are upper-cased with the current culture before comparing, so
                    // Cheque in Acomba matches CHEQUE in Rensatix; a name with no match is
                    // skipped.
                    Comptabilite.ModePaiement surf_md = liste_mode_paiement.Find(m => m.Nom.ToUpper() == nom.ToUpper());

                    // Si pas trouver, on passe
                    if (surf_md == null)
                        continue;

                    // Si deja existant, on passe
                    if (mode_paiement.Exists(s => s.IdModePaiement == surf_md.IdModePaiement))
                        continue;

                    // Trouver le compte associé
                    Comptabilite.CompteGL compteGL = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(accAcomba.Number);

                    // Création du compte associé
                    Comptabilite.Recevable.ModePaiement rpa = new Comptabilite.Recevable.ModePaiement(newARrensatix.IdRecevable, surf_md.IdModePaiement, compteGL.IdCompteGL, true);
                    // mode_paiement is rebuilt for each setup and only prevents linking one
                    // Rensatix mode twice to this receivable: two Acomba accounts that both map to
                    // CHEQUE give one link, which uses the first account's GL id.
                    rpa.Insert();

                    // Ajouter a la liste
                    mode_paiement.Add(rpa);
                }

                // Avancement ProgressBar
                nbr += 1;
                // Progress counts AR setups, not payment links.
                SetProgress(nbr);
                SetQuantite(nbr.ToString() + "/" + recevable.Count.ToString());
            }
        }

        #endregion

        #region Gestion Payable

        /// <summary>
        /// Méthode qui permet de récupérer les payable d'Acomba
        /// </summary>
        private void MigrerPayable()
        {
            // Mode de paiement présent
            List<Comptabilite.ModePaiement> liste_mode_paiement = Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(false);

            // Connexion à Acomba
            Data.acombax.DevKey = "YOUR-DEV-KEY";
            // The payment modes were loaded before this login, as in MigrerRecevable.
            Data.acombax.Login("supervisor", "YOUR-PASSWORD", new Entites.Parametre(null, null, true).SocieteAcomba);

            // Lecture des payables dans Acomba
            QueryParameters<APAccountingSetup> qparam = new QueryParameters<APAccountingSetup>();
            qparam.AddInclude(q => q.Currency);
            qparam.AddInclude(q => q.APControlAccounts);
            qparam.AddInclude(q => q.APPaymentAccounts);
            // Each APAccountingSetup becomes one Rensatix payable, with the same control-account
            // and payment-account resolution as the receivable migration.
            List<APAccountingSetup> payable = Data.acombax.Read(qparam).ToList();

            //progress Bar
            int nbr = 0;
            SetMax(payable.Count);

            // Enumeration
            foreach (APAccountingSetup item in payable)
            {
                // Compte systeme
                int idcompte_frnr = 0;
                int idcompte_escompte = 0;
                // Only the supplier, payment discount and shipping ids are mapped; the other
                // numeric constructor arguments below are passed as 0.
                int idcompte_livraison = 0;

                // Enumeration des comptes de contrôle
                foreach (var arCtrlAccount in item.APControlAccounts)
                {
                    QueryParameters<ControlAccount> qparam_ctrlacc = new QueryParameters<ControlAccount>();
                    qparam_ctrlacc.AddWhere(q => q.Id == arCtrlAccount.ControlAccountId);

                    // First() throws if the control account id has no match.
                    ControlAccount ctrlAccount = Data.acombax.Read(qparam_ctrlacc).First();

                    // Si livraison ou autre , on passe.
                    if (ctrlAccount.Type == "060_SHIPPING" || ctrlAccount.Type == "110_OTHERREVENUE")
                        continue;

                    QueryParameters<Account> qparam_acc = new QueryParameters<Account>();
                    qparam_acc.AddWhere(q => q.Id == ctrlAccount.AccountId);

                    Account accAcomba = Data.acombax.Read(qparam_acc).First();

                    // Trouver le compte gl associé au compte controlaccount Acomba
                    Comptabilite.CompteGL compteGL = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(accAcomba.Number);

                    // 060_SHIPPING and 110_OTHERREVENUE are skipped above, while 260_APSHIPPING is
                    // mapped here; a null compteGL throws only for these three types, and a later
                    // entry of the same type overwrites an earlier one.
                    switch (ctrlAccount.Type)
                    {
                        case "020_ACCOUNTPAYABLE":
                            idcompte_frnr = compteGL.IdCompteGL;
                            break;
                        case "250_APPAYMENTDISCOUNT":
                            idcompte_escompte = compteGL.IdCompteGL;
                            break;
                        case "260_APSHIPPING":
                            idcompte_livraison = compteGL.IdCompteGL;
                            break;
                    }
                }

                // Trouver la devise
                Comptabilite.Devise devise = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(item.Currency.Code, null, null);

                // Création du paybale
                Comptabilite.Payable newAPrensatix = new Comptabilite.Payable(0, item.Number, item.Description_0, idcompte_frnr, idcompte_escompte, idcompte_livraison, 0, devise.IdDevise, 0, item.IsActive);
                // Insert before the payment modes, which need newAPrensatix.IdPayable.
                newAPrensatix.InsertMigration();

                // Réception des Compte payable Payment
                foreach (var arPaymentAccount in item.APPaymentAccounts)
                {
                    // An inactive payment account gets no link.
                    if (arPaymentAccount.IsActive == false)
                        continue;

                    // Lecture du control account
                    QueryParameters<ControlAccount> qparam_ctrlacc = new QueryParameters<ControlAccount>();
                    qparam_ctrlacc.AddWhere(q => q.Id == arPaymentAccount.ControlAccountId);

                    ControlAccount ctrlAccount = Data.acombax.Read(qparam_ctrlacc).First();

                    // Lecture du compte
                    QueryParameters<Account> qparam_acc = new QueryParameters<Account>();
                    qparam_acc.AddWhere(q => q.Id == ctrlAccount.AccountId);

                    Account accAcomba = Data.acombax.Read(qparam_acc).First();

                    // Trouver le mode de paiement corresondant
                    QueryParameters<PaymentMode> qparam_mode_paiment = new QueryParameters<PaymentMode>();
                    qparam_mode_paiment.AddWhere(q => q.Id == arPaymentAccount.PaymentModeId);

                    PaymentMode modepaiementaccount = Data.acombax.Read(qparam_mode_paiment).First();


                    string nom = modepaiementaccount.Name_0;
                    if (string.IsNullOrWhiteSpace(nom))
                        nom = modepaiementaccount.Name_1;

                    // The names are compared upper-cased, and an unmatched name is skipped.
                    Comptabilite.ModePaiement surf_md = liste_mode_paiement.Find(m => m.Nom.ToUpper() == nom.ToUpper());

                    // Si pas trouver, on passe
                    if (surf_md == null)
                        continue;

                    // Trouver le compte associé
                    Comptabilite.CompteGL compteGL = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(accAcomba.Number);

                    // Création du compte associé
                    Comptabilite.Payable.ModePaiement rpa = new Comptabilite.Payable.ModePaiement(newAPrensatix.IdPayable, surf_md.IdModePaiement, compteGL.IdCompteGL, true);
                    // No list of modes already linked is kept here, so two active accounts that
                    // map to the same Rensatix mode each insert a link.
                    rpa.Insert();
                }

                // Avancement ProgressBar
                nbr += 1;
                SetProgress(nbr);
                // Progress counts AP setups, giving for example 2/5 after the second of five.
                SetQuantite(nbr.ToString() + "/" + payable.Count.ToString());
            }
        }

        #endregion
    }
}
