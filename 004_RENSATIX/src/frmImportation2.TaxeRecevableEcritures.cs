/*
 * Copies data from Acomba into the local database in three separate passes: tax fields, customer
 * links and accounting entries. Each pass logs into Acomba itself, reads the source records with
 * their related entities, and matches them to local records by number. It then writes the matches
 * with SQL updates or entity inserts. Progress is reported through SetMax, then SetProgress and
 * SetQuantite after each processed record. None of the three methods relies on another having run
 * first, since each performs its own login and loads its own lookup lists.
 */
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using ClosedXML.Excel;
using DevExpress.Docs.Integration;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
        /// <summary>
        /// Cette methode migre les champs manquants des taxes sauvegardee dont les valeurs sont en lecture seule (compte paye et percu)
        /// </summary>
        private void MigrerChampManquantsTaxe()
        {
            // Used only for its default currency id, which is the fallback when a tax has no
            // currency or its ISO code has no active local currency.
            var parametre = new Entites.Parametre.Comptabilite();

            // Active currencies and all GL accounts are loaded once before the loop so each tax is
            // matched in memory by ISO code or account number.
            var lstDevise = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
            var lstCompte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();

            // connexion avec acomba
            Data.acombax.DevKey = "ACOMBA_DEV_KEY";
            // Each migration method logs in again before reading, so it can run on its own without
            // depending on another method's session.
            Data.acombax.Login("supervisor", "ACOMBA_PASSWORD", (new Entites.Parametre(null, null, true)).SocieteAcomba);

            // on recupere les taxes acomba
            var readParam = new QueryParameters<Tax>();
            // Including currency and both control accounts lets the loop test them for null
            // without extra reads; the control accounts are still re-read below to get their
            // account numbers.
            readParam.AddInclude(tx => tx.Currency);
            readParam.AddInclude(tx => tx.DefaultClaimableControlAccount);
            readParam.AddInclude(tx => tx.DefaultCollectedControlAccount);
            List<Tax> lstTaxeAcomba = Data.acombax.Read(readParam).ToList();

            // on recupere les taxes rensatix
            List<Taxe> lstTaxe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetLstTaxe();


            int count = 0;
            // The progress maximum is the local tax count, but taxes with no Acomba counterpart
            // are skipped before the counter moves, so the bar may stop short of the maximum.
            SetMax(lstTaxe.Count);
            foreach (var taxe_surf in lstTaxe)
            {
                // Taxes are paired by Acomba Number against the local Numero; Find returns the
                // first match, so duplicate numbers in Acomba resolve to the earliest one read.
                var taxe_acomba = lstTaxeAcomba.Find(tx => tx.Number == taxe_surf.Numero);
                if (taxe_acomba == null)
                    continue;

                Devise devise = null;
                if (taxe_acomba.Currency != null) devise = lstDevise.Find(d => d.IsoCode == taxe_acomba.Currency.Code);
                // Example: an Acomba tax in a currency whose code is absent from the active local
                // list leaves devise null, so the parameter's default currency id is written.
                int idDevise = parametre.IdDeviseDefaut;
                if (devise != null) idDevise = devise.IdDevise;

                // Zero stays as the written account id when the tax has no control account or its
                // number has no local GL account.
                int idCompteGLCollecte = 0;
                int idCompteGLPaye = 0;

                // The claimable control account is stored as the paid account; the collected one,
                // handled next, goes to the received account.
                if (taxe_acomba.DefaultClaimableControlAccount != null)
                {
                    var readParamPaye = new QueryParameters<Account>();
                    readParamPaye.AddWhere(q => q.Id == taxe_acomba.DefaultClaimableControlAccount.AccountId);
                    // First() throws if Acomba returns no account for the referenced id, which
                    // stops the whole migration.
                    Account accountPaye = Data.acombax.Read(readParamPaye).First();
                    var comptePaye = lstCompte.Find(c => c.Numero == accountPaye.Number);
                    if (comptePaye != null)
                        idCompteGLPaye = comptePaye.IdCompteGL;
                }

                if (taxe_acomba.DefaultCollectedControlAccount != null)
                {
                    var readParamPercue = new QueryParameters<Account>();
                    readParamPercue.AddWhere(q => q.Id == taxe_acomba.DefaultCollectedControlAccount.AccountId);
                    Account accountPercue = Data.acombax.Read(readParamPercue).First();
                    var comptePercue = lstCompte.Find(c => c.Numero == accountPercue.Number);
                    if (comptePercue != null)
                        idCompteGLCollecte = comptePercue.IdCompteGL;
                }

                // Unlike the client migration, each tax opens its own connection and adds fresh
                // parameters, so the Clear at the end must run before the next iteration reuses
                // nothing from this one.
                using (var connexion = new Connexion(true))
                {
                    var commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idTx", MySqlConnector.MySqlDbType.Int32).Value = taxe_surf.IdTaxe;
                    commande.Parameters.Add("@abr", MySqlConnector.MySqlDbType.String).Value = taxe_acomba.Abbreviation;
                    commande.Parameters.Add("@noEntreprise", MySqlConnector.MySqlDbType.String).Value = taxe_acomba.TaxationNumber;
                    commande.Parameters.Add("@idComptePercue", MySqlConnector.MySqlDbType.Int32).Value = idCompteGLCollecte;
                    commande.Parameters.Add("@idComptePaye", MySqlConnector.MySqlDbType.Int32).Value = idCompteGLPaye;
                    commande.Parameters.Add("@idDev", MySqlConnector.MySqlDbType.Int32).Value = idDevise;
                    // Only the abbreviation, company tax number, both accounts and currency are
                    // overwritten; the row is located by the local tax id, not by number.
                    commande.CommandText = "update taxe_s set abbreviation = @abr, numero_taxe_entreprise = @noEntreprise, idCompte_percue = @idComptePercue, idcompte_paye = @idComptePaye, iddevise = @idDev where idtaxe = @idTx;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
                count++;
                // The displayed quantity reads as processed over total, for example 3/10 after the
                // third matched tax.
                SetProgress(count);
                SetQuantite(count.ToString() + "/" + lstTaxe.Count.ToString());
            }
        }

        /// <summary>
        /// Cette methode migre les champ manquants de la table client
        /// </summary>
        private void MigrerClientRecevable()
        {
            // All receivables, clients, tax groups and payment terms are loaded once up front, and
            // every customer is resolved against these in-memory lists.
            var lstRecevableSauv = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables();
            var lstClientSauv = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstClient();
            var lstTaxeGroupeSauv = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetLstGroupeTaxe(false);
            var lstTermePaiementSauv = Entites.Singleton.GetInstance.GetDatabase.GetTermePaiement.GetLstTermePaiement();

            // connexion avec acomba
            Data.acombax.DevKey = "ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "ACOMBA_PASSWORD", (new Entites.Parametre(null, null, true)).SocieteAcomba);

            // on recupere les customers acomba
            var readParam = new QueryParameters<Customer>();
            readParam.AddInclude(q => q.ARAccountingSetup);
            readParam.AddInclude(x => x.TaxGroup);
            readParam.AddInclude(x => x.ARPaymentTerm);
            // Customers are read with their receivable setup, tax group and payment term included
            // so their numbers are available without further Acomba reads.
            List<Customer> lstCustomerAcomba = Data.acombax.Read(readParam).ToList();

            int count = 0;
            // Here the maximum is the Acomba customer count, and the counter advances for every
            // customer, including those with no local client.
            SetMax(lstCustomerAcomba.Count);
            // One connection and one parameterized command serve the whole loop: parameters are
            // declared once without values, and only their values change per client.
            using (var connexion = new Connexion(true))
            {
                var commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32);
                commande.Parameters.Add("@idRec", MySqlConnector.MySqlDbType.Int32);
                commande.Parameters.Add("@idTxGr", MySqlConnector.MySqlDbType.Int32);
                commande.Parameters.Add("@idTerme", MySqlConnector.MySqlDbType.Int32);
                // The statement rewrites the receivable, tax group and payment term of the client
                // row matched by local client id.
                commande.CommandText = "update client_s set idrecevable = @idRec, idtaxe_groupe = @idTxGr, idterme_paiement = @idTerme where idclient = @idClient;";
                commande.Connection.Open();
                foreach (var customer in lstCustomerAcomba)
                {
                    // Customers with no local client of the same number are skipped without any
                    // update.
                    var client = lstClientSauv.Find(c => c.Numero == customer.Number);
                    if (client != null)
                    {
                        int? idTaxeGroupe = null;
                        int? idTermePaiement = null;

                        // The receivable is matched by the number of the customer's receivable
                        // setup. With no local match the client keeps its receivable, since the
                        // column is read as not null.
                        var recevable = lstRecevableSauv.Find(r => r.Numero == customer.ARAccountingSetup.Number);
         
                        // idTaxeGroupe stays null when the customer has no tax group or no local
                        // group carries its number; the payment term below follows the same rule.
                        if (customer.TaxGroup != null)
                            idTaxeGroupe = lstTaxeGroupeSauv.Find(gr => gr.Numero == customer.TaxGroup.Number)?.IdGroupe;
                        if (customer.ARPaymentTerm != null)
                            idTermePaiement = lstTermePaiementSauv.Find(t => t.Numero == customer.ARPaymentTerm.Number)?.IdTermePaiement;

                        commande.Parameters["@idClient"].Value = client.IdClient;
                        commande.Parameters["@idRec"].Value = recevable != null ? recevable.IdRecevable : client.IdRecevable;
                        commande.Parameters["@idTxGr"].Value = idTaxeGroupe;
                        commande.Parameters["@idTerme"].Value = idTermePaiement;
                        commande.ExecuteNonQuery();
                    }
                    count++;
                    SetProgress(count);
                    SetQuantite(count.ToString() + "/" + lstCustomerAcomba.Count.ToString());
                }
                // The connection is opened once before the loop and closed only after all
                // customers are written.
                commande.Connection.Close();
                commande.Parameters.Clear();
            }

        }

        /// <summary>
        /// Imports non-deleted Acomba transactions as local accounting entries with their lines,
        /// adding cheque details for cheque entries and creating any GL account that is missing
        /// locally. Entries that cannot be placed in a local period or currency are listed by
        /// description in one message at the end.
        /// </summary>
        private void MigrerEcritureComptable()
        {
            var parametre = new Entites.Parametre.Comptabilite();
            int idDeviseDefaut = parametre.IdDeviseDefaut;

            // connexion avec acomba
            Data.acombax.DevKey = "ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "ACOMBA_PASSWORD", (new Entites.Parametre(null, null, true)).SocieteAcomba);

            // All exercises are read once so each entry's period can be mapped to its exercise
            // number through Period.ExerciseId.
            var readParamExer = new QueryParameters<Exercise>();
            var lstExerciseAcomba = Data.acombax.Read(readParamExer).ToList();
            
            var readParam = new QueryParameters<AccountingTransaction>();
            // Deleted transactions are excluded at the query, so they never reach the loop or the
            // progress count.
            readParam.AddWhere(e => e.TransactionStatus != "010_DELETED");
            readParam.AddInclude(e => e.Period);
            readParam.AddInclude(e => e.Currency);
            // Including lines and contact lets the loop count the lines and test the contact
            // without another read.
            readParam.AddInclude(e => e.TransactionLines);
            readParam.AddInclude(e => e.Contact);
            List<AccountingTransaction> lstEntryAcomba = Data.acombax.Read(readParam).ToList();

            int count = 0;
            SetMax(lstEntryAcomba.Count);
            List<string> lstEntryNonInsert = new List<string>();
            foreach (var entry in lstEntryAcomba)
            {
                // Entries without a period are recorded by description for the final message and
                // do not advance the progress counter.
                if (entry.Period == null)
                {
                    lstEntryNonInsert.Add(entry.Description);
                    continue;
                }
                // Entries with zero or one line are skipped silently: they are not reported and do
                // not advance the counter.
                if (entry.TransactionLines.Count <= 1)
                    continue;

            

                // on recupere le num d'exercice
                Exercise exercise = lstExerciseAcomba.Find(ex => ex.Id == entry.Period.ExerciseId);
                if (exercise == null)
                {
                    lstEntryNonInsert.Add(entry.Description);
                    continue;
                }
                // on recupere la periode rensatix
                var periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParNumExerciseEtNumPeriode(exercise.Number, entry.Period.PeriodNumber);
                // on recupere la devise rensatix
                var devise = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(entry.Currency.Code);
                if (periode == null || devise == null)
                {
                    lstEntryNonInsert.Add(entry.Description);
                    continue;
                }
                // on recupere le module
                var module = EcritureComptable.Module.comptabilite;
                // Any module value other than the three listed keeps the general ledger module.
                switch (entry.Module)
                {
                    case "020_AP":
                        module = EcritureComptable.Module.fournisseur;
                        break;
                    case "030_AR":
                        module = EcritureComptable.Module.client;
                        break;
                    case "010_GL":
                        module = EcritureComptable.Module.comptabilite;
                        break;
                }
                // on recupere le type
                var type = EcritureComptable.TypeEcritureComptable.ecriture;
                // Any type value not listed keeps the ordinary entry type.
                switch(entry.Type)
                {
                    case "040_ADJUSTMENT":
                        type = EcritureComptable.TypeEcritureComptable.ajustement;
                        break;
                    case "010_CHECK":
                        type = EcritureComptable.TypeEcritureComptable.cheque;
                        break;
                    case "020_DEPOSIT":
                        type = EcritureComptable.TypeEcritureComptable.depot;
                        break;
                    case "030_ENTRY":
                        type = EcritureComptable.TypeEcritureComptable.ecriture;
                        break;
                    case "050_OPENINGENTRY":
                        type = EcritureComptable.TypeEcritureComptable.ecritureOuverture;
                        break;
                }

                // The journal number stays 0 when Acomba has none or when it exceeds the int
                // range, for example 3000000000, whose OverflowException is swallowed.
                int numeroJournal = 0;
                if (entry.Number != null)
                {
                    try
                    {
                        numeroJournal = Convert.ToInt32(entry.Number.Value);
                    }
                    catch (OverflowException)
                    {
                    }
                }

                // creation ecriture comptable
                var ecriture = new EcritureComptable(0, numeroJournal, periode.IdPeriode, devise.IdDevise, entry.Date, entry.Description , Convert.ToDecimal(entry.ExchangeRate), module, type, false, false);
                // ecriture.IdEcritureComptable is read by the cheque and by every detail after
                // this call, so the entry must be inserted before them.
                ecriture.InsertPourMigration();

                // si l'ecriture est un cheque on ajoute son detail
                if (type == EcritureComptable.TypeEcritureComptable.cheque)
                {
                    if (entry.Contact != null)
                    {
                        // The contact is re-read by id to get its addresses and phones; only the
                        // first of each is used, and empty strings fill in when none exist.
                        var readParamAdress = new QueryParameters<Contact>();
                        readParamAdress.AddWhere(q => q.Id == entry.ContactId);
                        readParamAdress.AddInclude(q => q.Addresses);
                        readParamAdress.AddInclude(q => q.Phones);
                        Contact contactAcomba = Data.acombax.Read(readParamAdress).First();
                        Address adresse = null;
                        if (contactAcomba.Addresses.Count > 0)
                            adresse = contactAcomba.Addresses[0];

                        EcritureComptable.Cheque cheque = new EcritureComptable.Cheque(0, ecriture.IdEcritureComptable, numeroJournal, contactAcomba.Name, contactAcomba.FirstNameCareOf, adresse != null ? adresse.StreetAddress : string.Empty, adresse != null ? adresse.City : string.Empty, 0, 0, adresse != null ? adresse.ZipCode : string.Empty, contactAcomba.Phones.Count > 0 ? contactAcomba.Phones[0].Number : string.Empty, entry.CheckRemarks);
                        cheque.Insert();
                    }
                }

                // Each line costs one Acomba read to turn its account id into an account number
                // for the local lookup.
                foreach (var line in entry.TransactionLines)
                {
                    // on recupere le compte comptable acomba
                    var readParamCompte = new QueryParameters<Account>();
                    readParamCompte.AddWhere(a => a.Id == line.AccountId);
                    Account compteAcomba = Data.acombax.Read(readParamCompte).First();
                    // on recupere le compte comptable rensatix
                    var compteRensatix = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(compteAcomba.Number);
                    // si le compte n'est pas encore inserer dans la base on le fait
                    if (compteRensatix == null)
                    {
                        int? idDev = null;
                        if (compteAcomba.Currency != null)
                        {
                            var dev = Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(compteAcomba.Currency.Code);
                            if (dev != null)
                                idDev = dev.IdDevise;
                        }
                        
                        // An unlisted category keeps the asset category.
                        var catAcomba = CompteGL.Categorie.actif;
                        switch (compteAcomba.Category)
                        {
                            case "100_ASSETS":
                                catAcomba = CompteGL.Categorie.actif;
                                break;
                            case "200_LIABILITIES":
                                catAcomba = CompteGL.Categorie.passif;
                                break;
                            case "300_CAPITAL":
                                catAcomba = CompteGL.Categorie.capitaux;
                                break;
                            case "400_INCOME":
                                catAcomba = CompteGL.Categorie.revenus;
                                break;
                            case "500_EXPENSES":
                                catAcomba = CompteGL.Categorie.depenses;
                                break;
                        }

                        // A missing currency falls back to the default currency id; missing cheque
                        // or deposit numbers become 0.
                        compteRensatix = new CompteGL(0, compteAcomba.Number, compteAcomba.Description, catAcomba, compteAcomba.IsActive, idDev == null ? idDeviseDefaut : idDev.Value, compteAcomba.IsBank, compteAcomba.ChequeNumber != null ? Convert.ToInt32(compteAcomba.ChequeNumber) : 0, compteAcomba.DepositNumber != null ? Convert.ToInt32(compteAcomba.DepositNumber) : 0);
                        compteRensatix.Insert();
                    }
                    
                    // Debit or credit is decided from the original sign before any negation: a
                    // negative amount is a credit.
                    var dc = EcritureComptable.Detail.DebitCredit.debit;
                    if (line.Amount < 0)
                        dc = EcritureComptable.Detail.DebitCredit.credit;

                    // For capital, liability and income accounts the stored amount is negated
                    // after the side is chosen. Example: -100 on an income account becomes a
                    // credit of 100, while -100 on an asset account stays a credit of -100.
                    if (compteRensatix.CategorieDuCompte == CompteGL.Categorie.capitaux || compteRensatix.CategorieDuCompte == CompteGL.Categorie.passif || compteRensatix.CategorieDuCompte == CompteGL.Categorie.revenus)
                        line.Amount *= -1;

                    // The line's Acomba sequence is kept as the detail's order within the entry.
                    var detail = new EcritureComptable.Detail(0, ecriture.IdEcritureComptable, compteRensatix.IdCompteGL, line.Amount, dc, line.Sequence, null);
                    detail.Insert();
                }

               
                count++;
                SetProgress(count);
                SetQuantite(count.ToString() + "/" + lstEntryAcomba.Count.ToString());


            }

            // Skipped descriptions are joined one per line; if every one is null or blank the text
            // is only whitespace and no message appears.
            string strEntryNonInsert = string.Empty;
            foreach(var str in lstEntryNonInsert)
            {
                strEntryNonInsert += string.Format("{0}\n", str);
            }

            if (!string.IsNullOrWhiteSpace(strEntryNonInsert)) MessageBox.Show(strEntryNonInsert);

        }

    }
}
