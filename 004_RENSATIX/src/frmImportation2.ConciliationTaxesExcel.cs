/*
 * Imports reconciliation sessions and tax-box settings read through Data.acombax, plus GL accounts
 * and customers from comma-separated lines whose first line is a header, into the application's
 * own tables. Source records are tied to local CompteGL rows by matching account numbers, and a
 * record whose account has no local match is skipped. Each method calls SetMax with the item count
 * before its loop, then SetProgress and SetQuantite as it goes. The customer import uses one MySQL
 * connection and a single transaction, and works in two passes over the same lines: the first
 * inserts and the second sets the "depuis" dates.
 */
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CompteGLDeclaration = RENSATIX.Comptabilite.Comptabilite.DeclarationDesTaxes.CompteGL;
using ParametresDeclaration = RENSATIX.Comptabilite.Comptabilite.DeclarationDesTaxes.Parametres;
using Province = RENSATIX.Comptabilite.Province;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
        /// <summary>
        /// Loads all local accounts, entries and entry lines once, so the nested loops search
        /// memory with Find and FindAll rather than the database. Sessions are walked in date
        /// order. Each matched session gets a new ConciliationBancaire header, plus one detail per
        /// matching local entry line, flagged with NestPlusEnCirculation.
        /// </summary>
        private void MigrerConciliationBancaire()
        {
            List<CompteGL> accounts = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();
            List<EcritureComptable> transactions = Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetLstEcriture();
            List<EcritureComptable.Detail> lines = Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetLstDetail();

            // The login has to come before the Read calls below; the company comes from new
            // Parametre().SocieteAcomba.
            Data.acombax.DevKey = "YOUR_ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "YOUR_ACOMBA_PASSWORD", new Parametre().SocieteAcomba);

            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ReconciliationSession> parameters = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.ReconciliationSession>();
            // Both includes are needed: conciliation.Account.Number is read at the account lookup
            // and TransactionLines drives the inner loop.
            parameters.AddInclude(q => q.TransactionLines);
            parameters.AddInclude(q => q.Account);

            List<WELMEVEX.Acomba.PocoContext.ReconciliationSession> lstReconciliations = new List<WELMEVEX.Acomba.PocoContext.ReconciliationSession>();
            // If the session read throws, its message is shown and the method returns before
            // anything is written.
            try
            {
                lstReconciliations = Data.acombax.Read(parameters).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            // count tallies local entries that match by number and date but have no line on the
            // transaction line's account; only this total is shown at the end.
            int count = 0;
            int progress = 0;

            SetMax(lstReconciliations.Count);

            foreach (WELMEVEX.Acomba.PocoContext.ReconciliationSession conciliation in lstReconciliations.OrderBy(c => c.Date))
            {
                // progress is incremented before the skip check, so it stays equal to the
                // session's position in the list. The display only refreshes for sessions that are
                // processed.
                progress++;

                CompteGL compte = accounts.Find(c => c.Numero == conciliation.Account.Number);
                if (compte == null)
                    continue;

                // Built with id 0, the matched local account id, the session date and its balance;
                // the other constructor arguments are passed as 0.
                ConciliationBancaire conciliationBancaire = new ConciliationBancaire(
                    0,
                    compte.IdCompteGL,
                    0,
                    conciliation.Date,
                    conciliation.Balance,
                    0
                );

                // The header is inserted first, because each detail below is built with
                // conciliationBancaire.IdConciliationBancaire.
                conciliationBancaire.Insert();

                foreach (WELMEVEX.Acomba.PocoContext.TransactionLine line in conciliation.TransactionLines)
                {
                    // Each transaction line needs two separate reads, one for its account and one
                    // for its transaction, each filtered by id.
                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Account> param = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Account>();
                    param.AddWhere(q => q.Id == line.AccountId);

                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.AccountingTransaction> param1 = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.AccountingTransaction>();
                    param1.AddWhere(q => q.Id == line.AccountingTransactionId);

                    WELMEVEX.Acomba.PocoContext.AccountingTransaction entry = Data.acombax.Read(param1).First();

                    // Transactions with status "010_DELETED" or no Number are skipped, since local
                    // entries are matched on that Number.
                    if (entry.TransactionStatus == "010_DELETED" || entry.Number == null)
                        continue;

                    WELMEVEX.Acomba.PocoContext.Account compte1 = Data.acombax.Read(param).First();
                    // The line's own account, not the session's account, picks which local entry
                    // lines are marked; an account absent locally skips the line.
                    CompteGL compte2 = accounts.Find(c => c.Numero == compte1.Number);
                    if (compte2 == null)
                        continue;

                    // Several local entries can share one source number, so all of them are
                    // examined.
                    List<EcritureComptable> ecritures = transactions.FindAll(e => e.Numero == entry.Number);

                    foreach (EcritureComptable ecriture in ecritures)
                    {
                        // Only the date parts are compared. For a session dated the 14th, an entry
                        // posted at any time on the 14th is kept, while one on the 15th is
                        // skipped.
                        if (ecriture.Date.Date > conciliation.Date.Date)
                            continue;

                        List<EcritureComptable.Detail> details = lines.FindAll(d => d.IdEcriture == ecriture.IdEcritureComptable && d.IdCompte == compte2.IdCompteGL);

                        // FindAll returns an empty list rather than null, so the Count test
                        // decides. The entry is counted and no detail is created for it.
                        if (details == null || details.Count <= 0)
                            count++;

                        foreach (EcritureComptable.Detail detail in details)
                        {
                            // Each detail links one local entry line to the new header and is
                            // marked with NestPlusEnCirculation = true before it is inserted.
                            ConciliationBancaire.Detail detailConciliation = new ConciliationBancaire.Detail(0, conciliationBancaire.IdConciliationBancaire);
                            detailConciliation.IdEcritureComptableDetail = detail.IdDetail;
                            detailConciliation.NestPlusEnCirculation = true;

                            detailConciliation.Insert();
                        }
                    }
                }

                SetProgress(progress);
                // Shows position over total, for example "3/10".
                SetQuantite($"{progress.ToString()}/{lstReconciliations.Count.ToString()}");
            }

            MessageBox.Show(count.ToString());
        }

        /// <summary>
        /// Reads every account tax-box parameter and sets one flag on the local CompteGLDeclaration
        /// record of the matched account. The record is inserted if it does not exist yet;
        /// otherwise only that flag is updated. Box numbers outside the switch leave the account
        /// untouched.
        /// </summary>
        private void MigrerParametrageDeclarationTaxe()
        {
            List<CompteGL> accounts = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();

            Data.acombax.DevKey = "YOUR_ACOMBA_DEV_KEY";
            Data.acombax.Login("supervisor", "YOUR_ACOMBA_PASSWORD", new Parametre().SocieteAcomba);

            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.GTAccountTaxParameter> parameters = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.GTAccountTaxParameter>();
            // Account is included so its Number can be matched to a local CompteGL.
            parameters.AddInclude(q => q.Account);

            List<WELMEVEX.Acomba.PocoContext.GTAccountTaxParameter> lstParameters = Data.acombax.Read(parameters).ToList();

            int progress = 0;

            SetMax(lstParameters.Count);

            foreach (WELMEVEX.Acomba.PocoContext.GTAccountTaxParameter param in lstParameters)
            {
                progress++;

                CompteGL compte = accounts.Find(c => c.Numero == param.Account.Number);
                if (compte == null)
                    continue;

                // Built from the account id alone; Exist then tells whether a declaration row for
                // that account is already stored.
                CompteGLDeclaration compteDeclaration = new CompteGLDeclaration(compte.IdCompteGL);

                // One account can appear under several boxes. For boxes 101 then 104, the first
                // pass inserts the record with ChiffreAffaires true. The second finds it existing
                // and updates only redressementsTPS, so both flags end up set.
                switch (param.BoxNumber)
                {
                    case 101:
                        if (!compteDeclaration.Exist())
                        {
                            compteDeclaration.ChiffreAffaires = true;
                            compteDeclaration.Insert();
                        }
                        else
                        {
                            compteDeclaration.Update(ParametresDeclaration.chiffreAffaires, true);
                        }
                        break;
                    case 104:
                        if (!compteDeclaration.Exist())
                        {
                            compteDeclaration.RedressementsTPS = true;
                            compteDeclaration.Insert();
                        }
                        else
                        {
                            compteDeclaration.Update(ParametresDeclaration.redressementsTPS, true);
                        }
                        break;
                    case 204:
                        if (!compteDeclaration.Exist())
                        {
                            compteDeclaration.RedressementsTVQ = true;
                            compteDeclaration.Insert();
                        }
                        else
                        {
                            compteDeclaration.Update(ParametresDeclaration.redressementTVQ, true);
                        }
                        break;
                    case 107:
                        if (!compteDeclaration.Exist())
                        {
                            compteDeclaration.AutresRedressementsTPS = true;
                            compteDeclaration.Insert();
                        }
                        else
                        {
                            compteDeclaration.Update(ParametresDeclaration.autresRedressementsTPS, true);
                        }
                        break;
                    case 207:
                        if (!compteDeclaration.Exist())
                        {
                            compteDeclaration.AutresRedressementsTVQ = true;
                            compteDeclaration.Insert();
                        }
                        else
                        {
                            compteDeclaration.Update(ParametresDeclaration.autresRedressementTVQ, true);
                        }
                        break;
                    case 114:
                        if (!compteDeclaration.Exist())
                        {
                            compteDeclaration.ImmeubleTPS = true;
                            compteDeclaration.Insert();
                        }
                        else
                        {
                            compteDeclaration.Update(ParametresDeclaration.immeubleTPS, true);
                        }
                        break;
                    case 214:
                        if (!compteDeclaration.Exist())
                        {
                            compteDeclaration.ImmeubleTVQ = true;
                            compteDeclaration.Insert();
                        }
                        else
                        {
                            compteDeclaration.Update(ParametresDeclaration.immeubleTVQ, true);
                        }
                        break;
                    // Box 115 sets FournitureImporteTPS on insert, and the Update path uses the
                    // fournitureImportee parameter.
                    case 115:
                        if (!compteDeclaration.Exist())
                        {
                            compteDeclaration.FournitureImporteTPS = true;
                            compteDeclaration.Insert();
                        }
                        else
                        {
                            compteDeclaration.Update(ParametresDeclaration.fournitureImportee, true);
                        }
                        break;
                }

                SetProgress(progress);
                SetQuantite($"{progress.ToString()}/{lstParameters.Count.ToString()}");
            }
        }

        /// <summary>
        /// lines[0] is treated as a header and skipped, and each remaining line is split on commas.
        /// Cells 0 and 1 go straight to the CompteGL constructor; cell 2 gives the category, cell 3
        /// a currency ISO code and cell 4 the budget flag.
        /// </summary>
        private void MigrerGLAccountsExcel(List<string> lines)
        {
            int progress = 0;

            // The maximum excludes the header line, matching the GetRange(1, Count - 1) below.
            SetMax(lines.Count - 1);

            Parametre.Comptabilite comptabilite = new Parametre.Comptabilite();

            foreach (string line in lines.GetRange(1, lines.Count - 1))
            {
                string[] cells = line.Split(',');

                // The category starts as actif and is only replaced on an exact, case-sensitive
                // match. "Revenu" becomes revenus, but "revenue" or an unknown word stays actif.
                CompteGL.Categorie categorie = CompteGL.Categorie.actif;
                if (cells[2] == "Actif" || cells[2] == "Assets")
                    categorie = CompteGL.Categorie.actif;
                else if (cells[2] == "Passif" || cells[2] == "Liabilities")
                    categorie = CompteGL.Categorie.passif;
                else if (cells[2] == "Capital")
                    categorie = CompteGL.Categorie.capitaux;
                else if (cells[2] == "Income" || cells[2] == "Revenu")
                    categorie = CompteGL.Categorie.revenus;
                else if (cells[2] == "Expenses" || cells[2] == "Depense")
                    categorie = CompteGL.Categorie.depenses;

                // The currency defaults to the accounting default and is replaced only when cell 3
                // is non-blank and GetDeviseParIsoCode finds a Devise.
                int IdDevise = comptabilite.IdDeviseDefaut;

                Devise devise = null;
                if (!string.IsNullOrWhiteSpace(cells[3]))
                    devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(cells[3]);

                if (devise != null)
                    IdDevise = devise.IdDevise;

                bool budget = false;
                // Budget is true only for exactly "Yes" or "Oui"; any other text, including "yes",
                // leaves it false.
                if (!string.IsNullOrWhiteSpace(cells[4]) && (cells[4] == "Yes" || cells[4] == "Oui"))
                    budget = true;

                // Each account is created active (true), with its two trailing arguments null, and
                // inserted one row at a time.
                CompteGL compte = new CompteGL(0, cells[0], cells[1], categorie, true, IdDevise, budget, null, null);
                compte.Insert();

                progress++;

                SetProgress(progress);
                SetQuantite($"{progress.ToString()}/{lines.Count - 1}");
            }
        }

        /// <summary>
        /// Opens one connection, loads countries, provinces and company settings, then runs every
        /// write through one transaction that is committed only after both passes. If the using
        /// block is left without Commit, for example through an exception, the transaction is
        /// disposed uncommitted.
        /// </summary>
        private void MigrerCustomerExcel(List<string> lines)
        {
            using (Connexion c = new Connexion())
            {
                c.MySqlCommande.Connection.Open();

                List<Pays> lstPays = Singleton.GetInstance.GetDatabase2.GetPays.GetLstPays(c.MySqlCommande, false);
                List<Province> lstProvinces = Singleton.GetInstance.GetDatabase2.GetProvince.GetLstProvinces(c.MySqlCommande);

                Parametre.Comptabilite comptabilite = new Parametre.Comptabilite(c.MySqlCommande);
                Parametre.InfoCompagnie info_cie = new Parametre.InfoCompagnie(c.MySqlCommande);

                // The company's own country and province serve as defaults when a customer's
                // values are not recognized.
                Pays defaut_pays = lstPays.Find(p => p.IdPays == info_cie.IdPays);
                Province defaut_prov = lstProvinces.Find(p => p.IdProvince == info_cie.IdProvince);

                using (var transaction = c.MySqlCommande.Connection.BeginTransaction())
                {
                    // Assigning the transaction to the shared command makes every Insert below
                    // that uses c.MySqlCommande part of it.
                    c.MySqlCommande.Transaction = transaction;

                    int progress = 0;

                    SetMax(lines.Count - 1);

                    // l drops the header and is reused by the second pass, so both passes see the
                    // same rows in the same order.
                    List<string> l = lines.GetRange(1, lines.Count - 1);

                    foreach (string line in l)
                    {
                        string[] cells = line.Split(',');

                        Client.TypeClient type = Client.TypeClient.particulier;
                        // The comparison ignores case on both sides; anything other than Company
                        // or Compagnie gives particulier.
                        if (cells[1].ToUpper() == "Company".ToUpper() || cells[1].ToUpper() == "Compagnie".ToUpper())
                            type = Client.TypeClient.compagnie;

                        Parametre.Langue langue = Parametre.Langue.francais;
                        if (cells[2].ToUpper() == "English".ToUpper() || cells[2].ToUpper() == "Anglais".ToUpper())
                            langue = Parametre.Langue.anglais;

                        // The country in cell 7 matches either the French or the English name,
                        // ignoring case. A null NomAn makes that half false, and when nothing
                        // matches, the company's country is used.
                        Pays pays_client = lstPays.Find(p => p.NomFr.ToUpper() == cells[7].ToUpper() || p.NomAn?.ToUpper() == cells[7].ToUpper());
                        if (pays_client == null)
                            pays_client = defaut_pays;

                        string str_prov = cells[8];
                        // The province in cell 8 must belong to the chosen country, so a name that
                        // only matches in another country falls back to the company's province.
                        Province prov = lstProvinces.Find(p => p.IdPays == pays_client.IdPays && (p.NomFr.ToUpper() == str_prov.ToUpper() || p.NomAn?.ToUpper() == str_prov.ToUpper()));
                        
                        if (prov == null)
                            prov = defaut_prov;


                        // IdCredit is 4 unless cell 19 exactly matches one of the three French or
                        // English labels, which give 3, 2 or 1.
                        int IdCredit = 4;
                        if (!string.IsNullOrWhiteSpace(cells[19]) && (cells[19] == "Aucun" || cells[19] == "None"))
                            IdCredit = 3;
                        else if (!string.IsNullOrWhiteSpace(cells[19]) && (cells[19] == "Avec vérification" || cells[19] == "Upon verification"))
                            IdCredit = 2;
                        else if (!string.IsNullOrWhiteSpace(cells[19]) && (cells[19] == "Sur autorisation" || cells[19] == "Upon authorization"))
                            IdCredit = 1;

                        // The customer number is cell 0 cut to at most 45 characters; the second
                        // pass rebuilds it the same way to find the client again.
                        Client client = new Client(0, cells[0].Substring(0, Math.Min(cells[0].Length, 45)));

                        // A number that already exists is skipped whole, with no phones, contacts
                        // or note, but progress still advances. The second pass can still update
                        // its date.
                        if (client.Exist(c.MySqlCommande))
                        {
                            progress++;

                            SetProgress(progress);
                            SetQuantite($"{progress.ToString()}/{lines.Count - 1}");

                            continue;
                        }

                        client.Actif = true;
                        client.TypeDeClient = type;
                        client.LangueDuClient = langue;
                        client.Prenom = cells[3].ToUpper();
                        client.Nom = cells[4].ToUpper();
                        client.Adresse = cells[5].ToUpper();
                        client.Ville = cells[6].ToUpper();
                        // Both ternaries fall back to the company's ids if a lookup and its
                        // default both came out null.
                        client.IdPays = pays_client != null ? pays_client.IdPays : info_cie.IdPays;
                        client.IdProvince = prov != null ? prov.IdProvince : info_cie.IdProvince;
                        client.CodePostal = cells[9].ToUpper();
                        client.CleTri = cells[10].ToUpper();
                        client.Courriel = cells[11];
                        client.SiteWeb = cells[12];
                        client.IdRecevable = comptabilite.IdRecevableDefaut;
                        client.ImprimerCodeProduit = true;
                        client.NumeroDOS = string.Empty;
                        client.IdCredit = IdCredit;
                        // The credit limit in cell 20 is converted by Methodes.champDecimal.
                        client.LimiteCredit = Methodes.champDecimal(cells[20]);

                        // Phones, contacts and the note below all use client.IdClient, so they are
                        // inserted only after the client.
                        client.Insert(c.MySqlCommande);

                        // Phone 1 uses cells 13 to 15 and phone 2 cells 16 to 18. The number is
                        // cut to 45 characters, and the type defaults to telephone unless the
                        // third cell says Cellulaire, Mobile or Fax.
                        if (!string.IsNullOrWhiteSpace(cells[13]))
                        {
                            Parametre.TypeTelephone type_tel = Parametre.TypeTelephone.telephone;
                            if (!string.IsNullOrWhiteSpace(cells[15]) && (cells[15] == "Cellulaire" || cells[15] == "Mobile"))
                                type_tel = Parametre.TypeTelephone.cellulaire;
                            else if (!string.IsNullOrWhiteSpace(cells[15]) && cells[15] == "Fax")
                                type_tel = Parametre.TypeTelephone.fax;

                            Client.Telephone t = new Client.Telephone(0, client.IdClient, cells[13].Substring(0, Math.Min(cells[13].Length, 45)), cells[14], type_tel);
                            t.Insert(c.MySqlCommande);
                        }

                        if (!string.IsNullOrWhiteSpace(cells[16]))
                        {
                            Parametre.TypeTelephone type_tel = Parametre.TypeTelephone.telephone;
                            if (!string.IsNullOrWhiteSpace(cells[18]) && (cells[18] == "Cellulaire" || cells[18] == "Mobile"))
                                type_tel = Parametre.TypeTelephone.cellulaire;
                            else if (!string.IsNullOrWhiteSpace(cells[18]) && cells[18] == "Fax")
                                type_tel = Parametre.TypeTelephone.fax;

                            Client.Telephone t = new Client.Telephone(0, client.IdClient, cells[16].Substring(0, Math.Min(cells[16].Length, 45)), cells[17], type_tel);
                            t.Insert(c.MySqlCommande);
                        }

                        // Up to three contacts are read in groups of five cells (21-25, 26-30,
                        // 31-35). A group is created when any of its first three cells is
                        // non-blank, and its last cell is passed to GetTypeContact.
                        if (!string.IsNullOrWhiteSpace(cells[21]) ||
                            !string.IsNullOrWhiteSpace(cells[22]) ||
                            !string.IsNullOrWhiteSpace(cells[23]))
                        {
                            Client.Contact ct = new Client.Contact(0, client.IdClient, cells[21], cells[23].Substring(0, Math.Min(cells[23].Length, 45)), cells[24], cells[22], GetTypeContact(cells[25]));
                            ct.Insert(c.MySqlCommande);
                        }

                        if (!string.IsNullOrWhiteSpace(cells[26]) ||
                            !string.IsNullOrWhiteSpace(cells[27]) ||
                            !string.IsNullOrWhiteSpace(cells[28]))
                        {
                            Client.Contact ct = new Client.Contact(0, client.IdClient, cells[26], cells[28].Substring(0, Math.Min(cells[28].Length, 45)), cells[29], cells[27], GetTypeContact(cells[30]));
                            ct.Insert(c.MySqlCommande);
                        }

                        if (!string.IsNullOrWhiteSpace(cells[31]) ||
                            !string.IsNullOrWhiteSpace(cells[32]) ||
                            !string.IsNullOrWhiteSpace(cells[33]))
                        {
                            Client.Contact ct = new Client.Contact(0, client.IdClient, cells[31], cells[33].Substring(0, Math.Min(cells[33].Length, 45)), cells[34], cells[32], GetTypeContact(cells[35]));
                            ct.Insert(c.MySqlCommande);
                        }

                        // A note in cell 36 creates a completed activity dated now for the
                        // logged-in user, with DateDu cleared. A Note linked to it through
                        // a.IdActivite is then inserted.
                        if (!string.IsNullOrWhiteSpace(cells[36]))
                        {
                            Client.Activite a = new Client.Activite(0, 0, client.IdClient, Client.Activite.Category.note, Client.Activite.Status.complete, Client.Activite.TypeActivite.activiteGenerales, DateTime.Now, Auth.Usager.Id);
                            a.DateDu = null;
                            a.Details_note = cells[36];

                            a.Insert2(c.MySqlCommande);

                            Client.Note n = new Client.Note(0, a.IdUsager, "NOTE", cells[36], DateTime.Now, Client.Note.Type.note, false, a.IdActivite, null, Client.Activite.Status.complete, a.Categorie);
                            n.Statut = true;
                            n.Insert2(c.MySqlCommande);
                        }

                        progress++;

                        SetProgress(progress);
                        SetQuantite($"{progress.ToString()}/{lines.Count - 1}");
                    }

                    // The second pass restarts the counter at 0 against the same maximum.
                    progress = 0;

                    SetProgress(progress);
                    SetQuantite($"{progress.ToString()}/{lines.Count - 1}");

                    // The list is read on the same command and transaction, so clients inserted in
                    // the first pass, though not yet committed, are included.
                    List<Client> lstClients = Singleton.GetInstance.GetDatabase2.GetClient.GetLstClient(c.MySqlCommande);

                    foreach (string line in l)
                    {
                        string[] cells = line.Split(',');

                        string numero = cells[0].Substring(0, Math.Min(cells[0].Length, 45));

                        Client client = lstClients.Find(cl => cl.Numero == numero);
                        DateTime? depuis = null;

                        // Cell 37 is first parsed as a full date. On FormatException it is retried
                        // with "-01-01" appended, so a bare "2015" becomes 1 January 2015, and a
                        // second failure leaves depuis null.
                        if (!string.IsNullOrWhiteSpace(cells[37]))
                        {
                            try
                            {
                                depuis = Convert.ToDateTime(cells[37]);
                            }
                            catch (System.FormatException)
                            {
                                try
                                {
                                    depuis = Convert.ToDateTime(cells[37] + "-01-01");
                                }
                                catch (System.FormatException)
                                { }
                            }

                            // Nothing is written when parsing failed, or when the value equals the
                            // default DateTime date.
                            if (depuis.HasValue && depuis.Value.Date != new DateTime().Date)
                                client.UpdateClientDepuis(c.MySqlCommande, depuis.Value);
                        }

                        progress++;

                        SetProgress(progress);
                        SetQuantite($"{progress.ToString()}/{lines.Count - 1}");
                    }

                    // The commit comes last, so the inserts and date updates from both passes are
                    // saved together.
                    transaction.Commit();
                }

                c.MySqlCommande.Connection.Close();
            }
        }
    }
}
