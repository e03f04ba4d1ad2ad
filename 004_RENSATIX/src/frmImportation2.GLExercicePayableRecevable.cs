/*
 * Copies the chart of accounts, the fiscal years with their periods, and the receivable and
 * payable setups from an Acomba company into the local database. There is one method per
 * migration, and each reports progress through SetMax, SetProgress and SetQuantite. Each method
 * sets the developer key and logs in, reads source entities with QueryParameters, resolves related
 * records one query at a time, and inserts local entities. Accounts are matched across the two
 * systems by account number, currencies by ISO code and payment modes by name. So MigrerCompteGL
 * must run before MigrerRecevable and MigrerPayable, and the currencies must already exist
 * locally.
 */
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using MySqlConnector;
using RENSATIX.Comptabilite;
using static RENSATIX.Entites.Singleton;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
        // ================================================================
        // === Migration CompteGL depuis Acomba
        // ================================================================

        private void MigrerCompteGL()
        {
            // Default currency id, used for any account that has no currency or whose currency
            // code has no local match.
            int idDeviseDefaut = new Entites.Parametre.Comptabilite().IdDeviseDefaut;

            // The key is set before Login. Each migration method repeats this pair so it can run
            // without the others.
            Data.acombax.DevKey = "YOUR_ACOMBA_DEV_KEY";
            // Logs into the company named in the local parameters, and the session is used for
            // every read in this method.
            Data.acombax.Login("supervisor", "YOUR_ACOMBA_PASSWORD", new Entites.Parametre(null, null, true).SocieteAcomba);

            QueryParameters<Account> accountParam = new QueryParameters<Account>();
            // Including Currency loads each account's currency in the same read, so c.Currency
            // below is filled without a query per account.
            accountParam.AddInclude(q => q.Currency);
            List<Account> lstComptes = Data.acombax.Read(accountParam).ToList();

            int counter = 0;
            // The progress maximum is one step per account.
            SetMax(lstComptes.Count);

            foreach (Account c in lstComptes)
            {
                int? idDevise = null;
                // An account without a currency, or with a code unknown locally, leaves idDevise
                // null, and the default id is used at construction.
                if (c.Currency != null)
                {
                    Devise devise = GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(c.Currency.Code);
                    if (devise != null)
                        idDevise = devise.IdDevise;
                }

                CompteGL.Categorie categorie;
                // Maps the source category code to a local category, so "400_INCOME" gives
                // revenus. Any unrecognised code, null included, becomes actif.
                switch (c.Category)
                {
                    case "100_ASSETS": categorie = CompteGL.Categorie.actif; break;
                    case "200_LIABILITIES": categorie = CompteGL.Categorie.passif; break;
                    case "300_CAPITAL": categorie = CompteGL.Categorie.capitaux; break;
                    case "400_INCOME": categorie = CompteGL.Categorie.revenus; break;
                    case "500_EXPENSES": categorie = CompteGL.Categorie.depenses; break;
                    default: categorie = CompteGL.Categorie.actif; break;
                }

                // Description_0 is preferred, and a blank or whitespace-only value falls back to
                // Description_1.
                string description = c.Description_0;

                if (string.IsNullOrWhiteSpace(description))
                    description = c.Description_1;

                // The cheque number is 0 when absent. A value outside the int range throws
                // OverflowException, which is caught, so the account still migrates with 0.
                int chequeNumber = 0;
                if (c.ChequeNumber != null)
                {
                    try
                    {
                        chequeNumber = Convert.ToInt32(c.ChequeNumber.Value);
                    }
                    catch (OverflowException)
                    {
                        // ignore, keep 0
                    }
                }

                // Built with id 0. A missing deposit number becomes 0, as the cheque number does.
                CompteGL compte = new CompteGL(0, c.Number, description, categorie, c.IsActive,
                    idDevise.HasValue ? idDevise.Value : idDeviseDefaut, c.IsBank, chequeNumber,
                    c.DepositNumber != null ? Convert.ToInt32(c.DepositNumber.Value) : 0);

                // Once inserted, the account can be found by number in the currency pass below and
                // in the SQL update at the end.
                compte.Insert();

                counter++;
                SetProgress(counter);
                // Shows a count such as 12/340 next to the progress bar.
                SetQuantite(counter.ToString() + "/" + lstComptes.Count.ToString());
            }

            // This pass over currencies runs after every account exists locally and links each
            // currency to its exchange gain/loss and variation accounts.
            QueryParameters<Currency> currencyParam = new QueryParameters<Currency>();
            currencyParam.AddInclude(q => q.ForeignExchGainLossControlAccount);
            currencyParam.AddInclude(q => q.ForeignExchVariationControlAccount);
            List<Currency> lstDevises = Data.acombax.Read(currencyParam).ToList();

            foreach (Currency devise in lstDevises)
            {
                // Currencies with neither control account are left untouched, and so are those
                // with no local currency of the same ISO code.
                if (devise.ForeignExchGainLossControlAccount == null && devise.ForeignExchVariationControlAccount == null)
                    continue;

                Devise d = GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(devise.Code);
                if (d == null)
                    continue;

                int idCompteGLGain = 0;
                int idCompteGLVariation = 0;

                if (devise.ForeignExchGainLossControlAccount != null)
                {
                    QueryParameters<Account> param = new QueryParameters<Account>();
                    // Resolves the control account's id to the source account to get its number,
                    // then maps that number to the local account inserted above.
                    param.AddWhere(q => q.Id == devise.ForeignExchGainLossControlAccount.AccountId);

                    // First() throws InvalidOperationException if no account has this id.
                    Account c = Data.acombax.Read(param).First();
                    CompteGL compte = GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(c.Number);

                    idCompteGLGain = compte.IdCompteGL;
                }

                if (devise.ForeignExchVariationControlAccount != null)
                {
                    QueryParameters<Account> param = new QueryParameters<Account>();
                    param.AddWhere(q => q.Id == devise.ForeignExchVariationControlAccount.AccountId);

                    Account c = Data.acombax.Read(param).First();
                    CompteGL compte = GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(c.Number);

                    idCompteGLVariation = compte.IdCompteGL;
                }

                // Either id stays 0 when that control account is absent. The variation id is
                // passed first and the gain id second.
                d.ActiverDevise(idCompteGLVariation, idCompteGLGain);
            }

            using (Connexion db = new Connexion(true))
            {
                try
                {
                    MySqlCommand cmd = db.MySqlCommande;
                    // Sets each local category's sale and purchase GL ids from the grandlivre row
                    // whose groupeacomba equals the category's categorie_acomba, by looking up
                    // gl.vente and gl.achat as numbers in comptes_gl. A number with no account
                    // gives 0 through ifnull. Categories without a matching grandlivre row are not
                    // touched, because of the inner join.
                    cmd.CommandText = @"update categories as c join grandlivre as gl on gl.groupeacomba = c.categorie_acomba set idcompte_gl_vente = ifnull((select c2.idcomptes_gl from comptes_gl as c2 where c2.numero = gl.vente), 0), idcompte_gl_achat = ifnull((select c2.idcomptes_gl from comptes_gl as c2 where c2.numero = gl.achat), 0);";
                    // The connection is opened and closed explicitly around the single statement.
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
                catch (Exception ex)
                {
                    // A failure is only shown to the user. The accounts and currency links written
                    // earlier stay in place.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        // ================================================================
        // === Migration Exercice/Periodes depuis Acomba
        // ================================================================

        private void MigrerExerciseAndPeriod()
        {
            Data.acombax.DevKey = "YOUR_ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "YOUR_ACOMBA_PASSWORD", new Entites.Parametre(null, null, true).SocieteAcomba);

            QueryParameters<Exercise> exerciseParam = new QueryParameters<Exercise>();
            // Periods are included so that each exercise arrives with its periods.
            exerciseParam.AddInclude(p => p.Periods);
            List<Exercise> lstExercise = Data.acombax.Read(exerciseParam).ToList();

            // With no exercise, the user is told and the method returns early, before the Logout
            // at the end.
            if (lstExercise.Count <= 0)
            {
                MessageBox.Show("Aucun Exercise");
                return;
            }

            int counter = 0;
            // The progress total is the number of exercises times the period count of the first
            // one, so 3 exercises with 12 periods give 36.
            int nb = lstExercise.Count * lstExercise[0].Periods.Count;
            SetMax(nb);

            foreach (Exercise e in lstExercise)
            {
                // The name falls back from Name_0 to Name_1 when Name_0 is blank.
                string name = e.Name_0;
                if (string.IsNullOrWhiteSpace(name))
                    name = e.Name_1;

                // The next adjustment number and next opening entry number are converted to int.
                // The exercise is created with id 0 and stored through the migration-specific
                // insert.
                Exercice ex = new Exercice(0, e.Number, name, e.StartDate, e.EndDate, Convert.ToInt32(e.NextAdjustmentNumber), Convert.ToInt32(e.NextOpeningEntryNumber), e.IsClosed);
                ex.InsertPourMigration();

                // Periods are inserted after their exercise, so each one carries ex.IdExercice as
                // it stands after InsertPourMigration rather than the 0 given at construction.
                foreach (Period p in e.Periods)
                {
                    string namePeriode = p.Description_0;
                    if (string.IsNullOrWhiteSpace(namePeriode))
                        namePeriode = p.Description_1;
                    // A period name becomes an empty string rather than null when both
                    // descriptions are missing.
                    if (namePeriode == null)
                        namePeriode = string.Empty;

                    // A missing start or end date becomes DateTime(1,1,1), the smallest DateTime
                    // value.
                    Exercice.Periode periode = new Exercice.Periode(0, ex.IdExercice, p.PeriodNumber, p.StartDate.HasValue ? p.StartDate.Value : new DateTime(1, 1, 1), p.EndDate.HasValue ? p.EndDate.Value : new DateTime(1, 1, 1), namePeriode, p.IsClosed);

                    periode.Insert();

                    counter++;
                    SetProgress(counter);
                    SetQuantite(counter.ToString() + "/" + nb.ToString());
                }
            }

            // Closes the session opened at the top of this method.
            Data.acombax.Logout();
        }

        // ================================================================
        // === Migration Recevable depuis Acomba
        // ================================================================

        private void MigrerRecevable()
        {
            // Loaded once before the loop, since every source payment mode is matched against this
            // list by name.
            List<RENSATIX.Comptabilite.ModePaiement> lstModePaiement = GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(false);

            Data.acombax.DevKey = "YOUR_ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "YOUR_ACOMBA_PASSWORD", new Entites.Parametre(null, null, true).SocieteAcomba);

            QueryParameters<ARAccountingSetup> arAccountingSetupParam = new QueryParameters<ARAccountingSetup>();
            arAccountingSetupParam.AddInclude(q => q.Currency);
            arAccountingSetupParam.AddInclude(q => q.ARControlAccounts);
            arAccountingSetupParam.AddInclude(q => q.ARPaymentAccounts);

            // The includes bring the currency and both account collections with each setup. The
            // referenced control accounts, accounts and payment modes are still read one query at
            // a time.
            List<ARAccountingSetup> lstArAccountingSetup = Data.acombax.Read(arAccountingSetupParam).ToList();

            int counter = 0;
            SetMax(lstArAccountingSetup.Count);
            foreach (ARAccountingSetup item in lstArAccountingSetup)
            {
                // Each GL id stays 0 when the setup has no control account of that type.
                int idCompteGLReceivable = 0, idCompteGLPaymentDiscount = 0, idCompteGLInterest = 0, idCompteGLDeposit = 0, idCompteGLPennyRounding = 0;

                foreach (ARControlAccount arCtrlAccount in item.ARControlAccounts)
                {
                    QueryParameters<ControlAccount> controlAccountParam = new QueryParameters<ControlAccount>();
                    controlAccountParam.AddWhere(q => q.Id == arCtrlAccount.ControlAccountId);

                    // First() throws InvalidOperationException if the id matches nothing.
                    ControlAccount ctrlAccount = Data.acombax.Read(controlAccountParam).First();

                    // skip shipping and other revenue
                    if (ctrlAccount.Type == "060_SHIPPING" || ctrlAccount.Type == "110_OTHERREVENUE")
                        continue;

                    QueryParameters<Account> param = new QueryParameters<Account>();
                    param.AddWhere(q => q.Id == ctrlAccount.AccountId);

                    Account account = Data.acombax.Read(param).First();

                    // The local account is found by the source account number, so the accounts
                    // must already have been migrated.
                    CompteGL compte = GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(account.Number);

                    // Types other than these five are ignored, and a repeated type overwrites the
                    // earlier id.
                    switch (ctrlAccount.Type)
                    {
                        case "010_ACCOUNTRECEIVABLE": idCompteGLReceivable = compte.IdCompteGL; break;
                        case "030_PAYMENTDISCOUNT": idCompteGLPaymentDiscount = compte.IdCompteGL; break;
                        case "040_INTEREST": idCompteGLInterest = compte.IdCompteGL; break;
                        case "050_DEPOSIT": idCompteGLDeposit = compte.IdCompteGL; break;
                        case "270_PENNYROUNDING": idCompteGLPennyRounding = compte.IdCompteGL; break;
                    }
                }

                // The setup's currency must exist locally under the same ISO code.
                Devise devise = GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(item.Currency.Code);

                // Description_0 is used as it is here, with no fallback to Description_1.
                Recevable recevable = new Recevable(0, item.Number, item.Description_0, idCompteGLReceivable, idCompteGLPaymentDiscount, idCompteGLInterest, idCompteGLDeposit, idCompteGLPennyRounding, devise.IdDevise, item.IsActive, null, 0, 0, 0);

                // The insert comes before the payment mode loop so that each link can use
                // recevable.IdRecevable.
                recevable.InsertMigration();

                foreach (ARPaymentAccount arPaymentAccount in item.ARPaymentAccounts)
                {
                    // Inactive payment accounts are not migrated.
                    if (!arPaymentAccount.IsActive)
                        continue;

                    QueryParameters<ControlAccount> controlAccountParam = new QueryParameters<ControlAccount>();
                    controlAccountParam.AddWhere(q => q.Id == arPaymentAccount.ControlAccountId);

                    ControlAccount ctrlAccount = Data.acombax.Read(controlAccountParam).First();

                    QueryParameters<Account> accountParam = new QueryParameters<Account>();
                    accountParam.AddWhere(q => q.Id == ctrlAccount.AccountId);

                    Account account = Data.acombax.Read(accountParam).First();

                    QueryParameters<PaymentMode> paymentParam = new QueryParameters<PaymentMode>();
                    paymentParam.AddWhere(q => q.Id == arPaymentAccount.PaymentModeId);

                    PaymentMode variablePayment = Data.acombax.Read(paymentParam).First();

                    string nomModePaiement = variablePayment.Name_0;
                    if (string.IsNullOrWhiteSpace(nomModePaiement))
                        nomModePaiement = variablePayment.Name_1;

                    // The match ignores case by upper-casing both names, so source "Cheque"
                    // matches local "CHEQUE". A mode with no local match is skipped.
                    RENSATIX.Comptabilite.ModePaiement mp = lstModePaiement.Find(m => m.Nom.ToUpper() == nomModePaiement.ToUpper());

                    if (mp == null)
                        continue;

                    CompteGL compte = GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(account.Number);

                    // Every migrated link is created with true as its last argument.
                    Recevable.ModePaiement recMP = new Recevable.ModePaiement(recevable.IdRecevable, mp.IdModePaiement, compte.IdCompteGL, true);

                    recMP.Insert();

                }

                counter++;
                SetProgress(counter);
                // Progress counts setups, not payment links.
                SetQuantite(counter.ToString() + "/" + lstArAccountingSetup.Count.ToString());
            }
        }

        // ================================================================
        // === Migration Payable depuis Acomba
        // ================================================================

        private void MigrerPayable()
        {
            // Loaded once. Source payment modes are matched against it by name, as for
            // receivables.
            List<RENSATIX.Comptabilite.ModePaiement> lstModePaiement = GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(false);

            Data.acombax.DevKey = "YOUR_ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "YOUR_ACOMBA_PASSWORD", new Entites.Parametre(null, null, true).SocieteAcomba);

            QueryParameters<APAccountingSetup> apAccountingSetupParam = new QueryParameters<APAccountingSetup>();
            apAccountingSetupParam.AddInclude(q => q.Currency);
            apAccountingSetupParam.AddInclude(q => q.APControlAccounts);
            apAccountingSetupParam.AddInclude(q => q.APPaymentAccounts);

            List<APAccountingSetup> lstApAccountingSetup = Data.acombax.Read(apAccountingSetupParam).ToList();

            int counter = 0;
            SetMax(lstApAccountingSetup.Count);
            foreach (APAccountingSetup item in lstApAccountingSetup)
            {
                // The names mirror the receivable method. Here they hold the 020_ACCOUNTPAYABLE,
                // 250_APPAYMENTDISCOUNT and 260_APSHIPPING accounts.
                int idCompteGLReceivable = 0, idCompteGLPaymentDiscount = 0, idCompteGLInterest = 0;

                foreach (APControlAccount arCtrlAccount in item.APControlAccounts)
                {
                    QueryParameters<ControlAccount> controlAccountParam = new QueryParameters<ControlAccount>();
                    controlAccountParam.AddWhere(q => q.Id == arCtrlAccount.ControlAccountId);

                    ControlAccount ctrlAccount = Data.acombax.Read(controlAccountParam).First();

                    // skip shipping and other revenue
                    if (ctrlAccount.Type == "060_SHIPPING" || ctrlAccount.Type == "110_OTHERREVENUE")
                        continue;

                    QueryParameters<Account> param = new QueryParameters<Account>();
                    param.AddWhere(q => q.Id == ctrlAccount.AccountId);

                    Account account = Data.acombax.Read(param).First();

                    // The account is looked up by number, so MigrerCompteGL must have run first.
                    CompteGL compte = GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(account.Number);

                    // Only these three types are kept, and any other type is read and then
                    // ignored.
                    switch (ctrlAccount.Type)
                    {
                        case "020_ACCOUNTPAYABLE": idCompteGLReceivable = compte.IdCompteGL; break;
                        case "250_APPAYMENTDISCOUNT": idCompteGLPaymentDiscount = compte.IdCompteGL; break;
                        case "260_APSHIPPING": idCompteGLInterest = compte.IdCompteGL; break;
                    }
                }

                // The currency must exist locally under the same ISO code.
                Devise devise = GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(item.Currency.Code);

                // Built from the three ids and the currency, with Description_0 used without
                // fallback.
                Payable payable = new Payable(0, item.Number, item.Description_0, idCompteGLReceivable, idCompteGLPaymentDiscount, idCompteGLInterest, 0, devise.IdDevise, 0, item.IsActive);

                // Inserted before the payment links so that they can use payable.IdPayable.
                payable.InsertMigration();

                foreach (APPaymentAccount arPaymentAccount in item.APPaymentAccounts)
                {
                    // Inactive payment accounts are skipped.
                    if (!arPaymentAccount.IsActive)
                        continue;

                    QueryParameters<ControlAccount> controlAccountParam = new QueryParameters<ControlAccount>();
                    controlAccountParam.AddWhere(q => q.Id == arPaymentAccount.ControlAccountId);

                    ControlAccount ctrlAccount = Data.acombax.Read(controlAccountParam).First();

                    QueryParameters<Account> accountParam = new QueryParameters<Account>();
                    accountParam.AddWhere(q => q.Id == ctrlAccount.AccountId);

                    Account account = Data.acombax.Read(accountParam).First();

                    QueryParameters<PaymentMode> paymentParam = new QueryParameters<PaymentMode>();
                    paymentParam.AddWhere(q => q.Id == arPaymentAccount.PaymentModeId);

                    PaymentMode variablePayment = Data.acombax.Read(paymentParam).First();

                    string nomModePaiement = variablePayment.Name_0;
                    if (string.IsNullOrWhiteSpace(nomModePaiement))
                        nomModePaiement = variablePayment.Name_1;

                    // The same case-insensitive name match as for receivables, and unmatched modes
                    // are skipped.
                    RENSATIX.Comptabilite.ModePaiement mp = lstModePaiement.Find(m => m.Nom.ToUpper() == nomModePaiement.ToUpper());

                    if (mp == null)
                        continue;

                    CompteGL compte = GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(account.Number);

                    // Links the payable, the local payment mode and the GL account resolved from
                    // the control account.
                    Payable.ModePaiement recMP = new Payable.ModePaiement(payable.IdPayable, mp.IdModePaiement, compte.IdCompteGL, true);

                    recMP.Insert();
                }

                counter++;
                SetProgress(counter);
                // Progress counts setups, with one step per APAccountingSetup.
                SetQuantite(counter.ToString() + "/" + lstApAccountingSetup.Count.ToString());
            }
        }
    }
}
