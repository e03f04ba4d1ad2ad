/*
 * Maintenance and migration routines for the import form. Each one gathers candidate rows from
 * MySQL, an XML file or the external accounting data read through Data.acombax, then loops over
 * them to correct or insert records, reporting progress through SetMax, SetProgress and
 * SetQuantite. Together they repair invoice totals and links to client entries, convert table
 * character sets, import a trial balance as one journal entry, copy supplier references into
 * invoice comments, import a single client entry with its lines, and search product XML files for
 * a code. The routines are independent of one another; they share only the progress callbacks, and
 * the two that read Data.acombax each log in before reading.
 */
using ClosedXML.Excel;
using MySqlConnector;
using Qios.DevSuite.Components;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Comptabilite.Exercice;
using static RENSATIX.Comptabilite.Fournisseur;
using static RENSATIX.Entites.Transaction;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using Facture = RENSATIX.Entites.Transaction.Facture;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        /// <summary>
        /// Rebuilds the totals of invoices whose stored subtotal plus both taxes is zero. Each
        /// candidate's totals are recomputed from its client entry by GetTotauxParInscription and
        /// are written back through UpdateTotaux only when their sum equals the entry's
        /// receivable-account amount; otherwise a line describing the gap is added to erreur.
        /// Example: receivable 114.98 with recomputed 100 + 5 + 9.98 is written back, while 100 + 5
        /// + 9 = 114 only produces an error line.
        /// </summary>
        private void MigrerFacturesClientTotauxManquant(ref List<string> erreur)
        {
            // erreur is only appended under lock(token), so the list can be shared with other code
            // that locks the same object.
            lock (token)
            {
                erreur.Add("Erreur :");
            }

            List<Taxe.Groupe> lstGroupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetLstGroupeTaxe(false);
            // The default receivable from the accounting settings supplies the account whose
            // detail amount serves as the reference total.
            Recevable recevableDefaut = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(new Parametre.Comptabilite().IdRecevableDefaut);

            List<stInscriptionClient> lstTransaction = new List<stInscriptionClient>();
            using (Connexion cnn = new Connexion())
            {
                MySqlCommand cmd = cnn.MySqlCommande;
                cmd.Parameters.Add("@idCmp", System.Data.DbType.Int32).Value = recevableDefaut.IdCompteARecevoir;
                // One row comes back per non-zero detail on the default receivable account, for
                // invoices whose subtotal and taxes add up to zero; an invoice reached through
                // several such details appears once per row.
                cmd.CommandText = "SELECT f.idtransactions_facture, ins.idinscription_client, dtl.montant FROM transactions_facture as f " +
                    "join inscription_client as ins on ins.idfacture = f.idtransactions_facture " +
                    "join inscription_client_detail as dtl on dtl.idinscription_client = ins.idinscription_client and dtl.idcompte = @idCmp and dtl.montant <> 0 " +
                    "where f.sous_total + f.taxe1 + f.taxe2 = 0;";
                cmd.Connection.Open();
                MySqlDataReader data = cmd.ExecuteReader();
                while (data.Read())
                {
                    stInscriptionClient stInscriptionClient = new stInscriptionClient();

                    stInscriptionClient.IdFacture = data.GetInt32(0);
                    stInscriptionClient.IdInscriptionClient = data.GetInt32(1);
                    stInscriptionClient.MtnCompteARecevoir = data.GetDecimal(2);

                    lstTransaction.Add(stInscriptionClient);
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }



            // cpt counts every row, matched or reported, so progress ends at lstTransaction.Count.
            int cpt = 0;
            SetMax(lstTransaction.Count);
            foreach (stInscriptionClient record in lstTransaction)
            {
                GetDatabase.StructTotaux totaux = MethodesComptabilite.GetTotauxParInscription(record.IdInscriptionClient);
                // The comparison is exact on decimals with no rounding tolerance, so 114.98
                // against 114.979 is reported rather than written.
                if (totaux.soustotal + totaux.taxe1 + totaux.taxe2 != record.MtnCompteARecevoir)
                {
                    lock (token)
                    {
                        erreur.Add($"St = {totaux.soustotal} Tx1 = {totaux.taxe1} Tx2 = {totaux.taxe2} Montant Compte à Recevoir = {record.MtnCompteARecevoir}");
                    }
                }
                else
                {
                    Facture fct = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(record.IdFacture);
                    fct.UpdateTotaux(totaux.soustotal, totaux.taxe1, totaux.taxe2, totaux.libelleTaxe1, totaux.libelleTaxe2);
                }

                cpt++;
                SetProgress(cpt);
                SetQuantite(cpt.ToString() + "/" + lstTransaction.Count.ToString());
            }
        }


        /// <summary>
        /// Imports a trial balance as a single journal entry with one detail per "ligne" element
        /// whose NUM equals an existing GL account number. The period containing date locates the
        /// fiscal year, whose description becomes the entry's comment; date must therefore have a
        /// value and fall inside a known period.
        /// </summary>
        private void ImporterBalanceXml(string filePath, DateTime? date)
        {
            List<CompteGL> lstCompte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();
            Periode periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(date.Value);
            Exercice exercice = Singleton.GetInstance.GetDatabase.GetExercice.GetExercice(periode.IdExercice);
            // The entry is attached to period number 0 of the fiscal year rather than to the
            // period containing date, while its own date stays date.Value.
            Periode periodeExercice = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(exercice.IdExercice, 0);
            Parametre.Comptabilite comptabiliteParametre = new Parametre.Comptabilite();

            // On charge le fichier
            XmlDocument doc = new XmlDocument();
            doc.Load(filePath);
            string commentaire = exercice.Description;

            // On crée l'écriture comptable
            EcritureComptable ecritureComptable = new EcritureComptable(0, 0, periodeExercice.IdPeriode, comptabiliteParametre.IdDeviseDefaut, date.Value, commentaire, null, EcritureComptable.Module.comptabilite, EcritureComptable.TypeEcritureComptable.ecriture, false, false);
            // The header is inserted before the loop because every detail is built with
            // ecritureComptable.IdEcritureComptable.
            ecritureComptable.Insert();

            XmlNodeList nodeLParagraph = doc.GetElementsByTagName("ligne");
            int ln = 0;
            SetMax(nodeLParagraph.Count);
            // cpt is the detail sequence, starting at 1 and advancing only for inserted lines so
            // sequences stay contiguous when lines are skipped; ln counts every element for
            // progress.
            int cpt = 1;
            foreach (XmlElement element in nodeLParagraph)
            {
                string num_cmp = string.Empty;
                decimal montant = 0;
                EcritureComptable.Detail.DebitCredit DébitCrédit = EcritureComptable.Detail.DebitCredit.debit;

                // When a line holds both DT and CT, the later child sets both the amount and the
                // side; a line with neither stays at 0 as a debit.
                foreach (XmlElement item in element.ChildNodes)
                {
                    if (item.Name == "NUM")
                        num_cmp = item.InnerText.Trim();
                    else if (item.Name == "DT")
                    {
                        montant = Methodes.champDecimal(item.InnerText.Trim());
                        DébitCrédit = EcritureComptable.Detail.DebitCredit.debit;
                    }
                    else if (item.Name == "CT")
                    {
                        montant = Methodes.champDecimal(item.InnerText.Trim());
                        DébitCrédit = EcritureComptable.Detail.DebitCredit.credit;
                    }
                }

                // Account numbers are matched exactly after trimming; an unmatched line only
                // advances progress and inserts nothing.
                CompteGL compte = lstCompte.Find(c => c.Numero == num_cmp);
                if (compte == null)
                {
                    ln++;
                    SetProgress(ln);
                    SetQuantite(ln.ToString() + "/" + nodeLParagraph.Count.ToString());
                    continue;
                }

                EcritureComptable.Detail detail = new EcritureComptable.Detail(0, ecritureComptable.IdEcritureComptable, compte.IdCompteGL, montant, DébitCrédit, cpt, null);
                detail.SetMontant(montant, DébitCrédit, compte.CategorieDuCompte);
                detail.Insert();
                cpt++;
                ln++;
                SetProgress(ln);
                SetQuantite(ln.ToString() + "/" + nodeLParagraph.Count.ToString());
            }
        }


        

        /// <summary>
        /// For each invoice referenced by more than one client entry, keeps one entry and detaches
        /// the invoice from the others through RemoveFacture. An entry qualifies when its client is
        /// the transaction's client and its detail on its receivable's account, read with
        /// GetMontant(false), equals the invoice's full total; when several qualify the last one in
        /// the list is kept, and when none does the invoice is left as it is.
        /// </summary>
        private void CorrigerFacturesRelieAPlusDuneInsClient()
        {

            List<int> lstIdFacture = new List<int>();
            using (Connexion cnn = new Connexion())
            {
                MySqlCommand cmd = cnn.MySqlCommande;
                // Grouping by idfacture with count above 1 yields only invoices shared by two or
                // more client entries.
                cmd.CommandText = "select idfacture, count(idfacture) as c from inscription_client group by idfacture having c > 1;";
                cmd.Connection.Open();
                MySqlDataReader data = cmd.ExecuteReader();
                while (data.Read())
                    lstIdFacture.Add(data.GetInt32(0));

                cmd.Connection.Close();
            }


            int cpt = 0;
            SetMax(lstIdFacture.Count);
            foreach (int idFacture in lstIdFacture)
            {
                Facture facture = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(idFacture);
                Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(facture.IdTransaction, null, null, true);
                List<InscriptionClient> lstInscriptions = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstInscriptionParIdFacture(idFacture);
                // soustotal holds the subtotal plus both taxes, for example 200 + 10 + 19.95 =
                // 229.95, which is the amount a kept entry must show on its receivable account.
                decimal soustotal = facture.SousTotal + facture.Taxe1 + facture.Taxe2;
                int? idInscriptionClientGarder = null;

                foreach (InscriptionClient insClient in lstInscriptions)
                {
                    if (insClient.IdClient != transaction.IdClient) continue;

                    Recevable rec = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(insClient.IdRecevable);
                    List<InscriptionClient.Detail> lstDetail = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstDetailParInscription(insClient.IdInscriptionClient);
                    InscriptionClient.Detail detail = lstDetail.Find(g => g.IdCompte == rec.IdCompteARecevoir);
                    if (detail != null && detail.GetMontant(false) == soustotal)
                        idInscriptionClientGarder = insClient.IdInscriptionClient;
                }

                // Progress advances only for invoices where an entry was kept, so the counter can
                // end below lstIdFacture.Count.
                if (idInscriptionClientGarder != null)
                {
                    foreach (InscriptionClient insClient in lstInscriptions)
                    {
                        if (insClient.IdInscriptionClient == idInscriptionClientGarder) continue;
                        insClient.RemoveFacture();
                    }

                    cpt++;
                    SetProgress(cpt);
                    SetQuantite(cpt.ToString() + "/" + lstIdFacture.Count.ToString());
                }
            }
        }



        /// <summary>
        /// Gives each invoice with a zero subtotal and no client entry an adjustment client entry
        /// for its transaction's client, on the default receivable and dated like the invoice. The
        /// period is the one containing the invoice date, or 0 when no period contains it; invoices
        /// whose transaction cannot be loaded are skipped without advancing progress.
        /// </summary>
        private void CorrigerFactureAZeroAucuneInsClient()
        {
            Parametre.Comptabilite comptabiliteParametre = new Parametre.Comptabilite();
            List<int> lstIdFacture = new List<int>();
            using (Connexion cnn = new Connexion())
            {
                MySqlCommand cmd = cnn.MySqlCommande;
                // The left join with "is null" keeps only invoices with no inscription_client row
                // at all; only sous_total is tested, not the taxes.
                cmd.CommandText = "select idtransactions_facture from transactions_facture as f left join inscription_client as ins on ins.idfacture = f.idtransactions_facture where f.sous_total = 0 and ins.idinscription_client is null;";
                cmd.Connection.Open();
                MySqlDataReader data = cmd.ExecuteReader();
                while (data.Read())
                    lstIdFacture.Add(data.GetInt32(0));

                cmd.Connection.Close();
            }



            int cpt = 0;
            SetMax(lstIdFacture.Count);
            foreach (int idFacture in lstIdFacture)
            {
                Facture facture = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(idFacture);
                Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(facture.IdTransaction, null, null, true);
                if (transaction == null) continue;

                int IdPeriode = 0;
                Periode periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(facture.Date);
                if (periode != null)
                    IdPeriode = periode.IdPeriode;

                // transaction.IdClient is passed in two client positions, and the branch comes
                // from the transaction rather than from the signed-in user.
                InscriptionClient insClient = new InscriptionClient(0, 0, transaction.IdClient, idFacture, IdPeriode, null, transaction.IdClient, comptabiliteParametre.IdRecevableDefaut, facture.Date, string.Empty, false, true, null, InscriptionClient.Type.ajustement, false, transaction.IdSuccursale);
                insClient.Insert();

                cpt++;
                SetProgress(cpt);
                SetQuantite(cpt.ToString() + "/" + lstIdFacture.Count.ToString());
            }
        }


        /// <summary>
        /// Reads every payable entry with its supplier from Data.acombax and, for each one with a
        /// non-blank Reference, finds the local supplier by number, then that supplier's invoice by
        /// invoice number, and appends " Ref: &lt;reference&gt;" to the invoice comment. The
        /// existing comment is not checked, so each run appends another copy.
        /// </summary>
        private void MigrerChampReferenceFactFourn()
        {
            List<FactureFournisseur> lstFourn = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFacture();
            List<Fournisseur> lstFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(false);

            Data.acombax.DevKey = "DEV_KEY_PLACEHOLDER";
            // The login has to happen before any Read; the company comes from
            // Parametre().SocieteAcomba.
            Data.acombax.Login("supervisor", "PASSWORD_PLACEHOLDER", new Parametre().SocieteAcomba);
            var queryParams = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.APEntry>();
            // Including Supplier loads it with each entry so that entry.Supplier.Number can be
            // read in the loop.
            queryParams.AddInclude(q => q.Supplier);


            List<WELMEVEX.Acomba.PocoContext.APEntry> lstAPEntry = Data.acombax.Read(queryParams).ToList();

            int cpt = 0;
            SetMax(lstAPEntry.Count);

            foreach (var entry in lstAPEntry)
            {
                if (string.IsNullOrWhiteSpace(entry.Reference))
                {
                    cpt++;
                    SetProgress(cpt);
                    SetQuantite(cpt.ToString() + "/" + lstAPEntry.Count.ToString());

                    continue;
                }


                // Entries with no local supplier, or later no matching invoice, are skipped
                // without advancing progress.
                Fournisseur fourn = lstFournisseur.Find(f => f.Numero == entry.Supplier.Number);
                if (fourn == null)
                {
                    continue;
                }

                FactureFournisseur fact = lstFourn.Find(f => f.Numero == entry.Number && f.IdFournisseur == fourn.IdFournisseur);
                if (fact == null)
                {
                    continue;
                }

                string commentaire = fact.Commentaire;
                // A null comment becomes empty, so the result then starts with a space: " Ref:
                // 4411"; an existing "Livré" becomes "Livré Ref: 4411".
                if (commentaire == null) commentaire = string.Empty;
                commentaire += $" Ref: {entry.Reference}";

                fact.UpdateCommentaire(commentaire);

                cpt++;
                SetProgress(cpt);
                SetQuantite(cpt.ToString() + "/" + lstAPEntry.Count.ToString());
            }
        }


        /// <summary>
        /// Converts every table of the connected database, except those whose names contain "tec_"
        /// anywhere, to utf8mb4 with utf8mb4_unicode_ci, reusing one open connection and command.
        /// The 45000-second timeout applies to each ALTER, which rewrites the whole table.
        /// </summary>
        private void TableToUTF8()
        {
            using (Connexion cnn = new Connexion())
            {
                MySqlCommand cmd = cnn.MySqlCommande;
                cmd.CommandTimeout = 45000;
                cmd.CommandText = "show tables;";
                cmd.Connection.Open();
                MySqlDataReader data = cmd.ExecuteReader();

                List<string> lstTables = new List<string>();
                while (data.Read())
                {
                    lstTables.Add(data.GetString(0));
                }
                // The reader is disposed before the ALTER statements because a MySqlConnector
                // connection accepts no other command while a reader is open on it.
                data.Dispose();

                int cpt = 0;
                SetMax(lstTables.Count);
                foreach (string table in lstTables)
                {
                    // Skipped tables do not advance cpt, so the counter ends below lstTables.Count
                    // when any are skipped.
                    if (table.Contains("tec_")) continue;
                    // Backticks inside a table name are doubled so the name stays one quoted
                    // identifier.
                    cmd.CommandText = $"ALTER TABLE `{table.Replace("`", "``")}` CONVERT TO CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;";
                    cmd.ExecuteNonQuery();

                    cpt++;
                    SetProgress(cpt);
                    SetQuantite(cpt.ToString() + "/" + lstTables.Count.ToString());
                }

                cmd.Connection.Close();
            }
        }



        /// <summary>
        /// Asks for an entry number, reads the matching receivable entries from Data.acombax and
        /// inserts each one as a local client entry with its transaction lines as details, then
        /// turns placeholder zero or empty columns into NULL across inscription_client. Clients,
        /// periods, receivables, invoices, terms and GL accounts are loaded once and searched in
        /// memory. Blank input returns before anything is loaded.
        /// </summary>
        private void ImporterUneInscriptionClient()
        {
            string str_numero = Microsoft.VisualBasic.Interaction.InputBox("Veuillez saisir le numéro de l'inscription client", "", "");
            if (string.IsNullOrWhiteSpace(str_numero)) return;


            List<string> lstInscDetail = new List<string>();
            List<string> errorList = new List<string>();
            List<Client> lstClient = Singleton.GetInstance.GetDatabase.GetClient.GetLstClient();
            List<Periode> lstPeriode = Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriode();
            List<Recevable> lstRecevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables(false);
            List<Facture> lstFacture = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstFactures();
            List<TermePaiement> lstTerme = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetLstTermePaiement();
            List<CompteGL> lstCompteGL = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();

            Data.acombax.DevKey = "DEV_KEY_PLACEHOLDER";
            Data.acombax.Login("supervisor", "PASSWORD_PLACEHOLDER", new Parametre().SocieteAcomba);
            var queryParams = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.AREntry>();
            queryParams.AddInclude(q => q.Customer);
            queryParams.AddInclude(q => q.BillToCustomer);
            queryParams.AddInclude(q => q.ARAccountingSetup);
            // The number is matched exactly as typed, with no trimming or padding.
            queryParams.AddWhere(q => q.Number == str_numero);

            List<WELMEVEX.Acomba.PocoContext.AREntry> lstArEntry = new List<WELMEVEX.Acomba.PocoContext.AREntry>();
            try
            {
                // When the read fails the message is shown and the list stays empty, so no entry
                // is inserted but the NULL updates at the end still run.
                lstArEntry = Data.acombax.Read(queryParams).ToList();
            }
            catch (Exception ex)
            {
                var mm = ex.Message;
                MessageBox.Show(mm);
            }



            int cpt = 0;
            SetMax(lstArEntry.Count);

            foreach (var entry in lstArEntry)
            {
                cpt++;

                Client client = lstClient.Find(c => c.Numero == entry.Customer.Number);
                Client clientFacture = lstClient.Find(c => c.Numero == entry.BillToCustomer.Number);

                // Both period bounds are inclusive and compared on the date part only; with no
                // matching period IdPeriode stays 0.
                Periode periode = lstPeriode.Find(p => entry.Date.Date >= p.Debut.Date && entry.Date.Date <= p.Fin.Date);
                Recevable recev = lstRecevable.Find(r => r.Numero == entry.ARAccountingSetup.Number);

                int IdPeriode = 0;
                if (periode != null) IdPeriode = periode.IdPeriode;

                int? IdFacture = null;
                if (!string.IsNullOrWhiteSpace(entry.Reference))
                {
                    // Leading zeros are stripped before matching the invoice number, so "000123"
                    // matches invoice "123".
                    Facture facture = lstFacture.Find(f => f.Numero == entry.Reference.TrimStart('0'));
                    if (facture != null) IdFacture = facture.IdFacture;
                }




                int? IdTerme = null;
                if (!string.IsNullOrWhiteSpace(entry.PaymentTermNumber))
                {
                    TermePaiement terme = lstTerme.Find(t => t.Numero == entry.PaymentTermNumber);
                    if (terme != null) IdTerme = terme.IdTermePaiement;
                }

                InscriptionClient.Type type;
                // Each entry type code maps to a local type, and any unknown code falls back to
                // ajustement.
                switch (entry.EntryType)
                {
                    case "040_ADJUSTMENT":
                        type = InscriptionClient.Type.ajustement;
                        break;
                    case "020_CREDIT":
                        type = InscriptionClient.Type.credit;
                        break;
                    case "030_INTERESTCHARGE":
                        type = InscriptionClient.Type.chargeInteret;
                        break;
                    case "010_INVOICE":
                        type = InscriptionClient.Type.facture;
                        break;
                    default:
                        type = InscriptionClient.Type.ajustement;
                        break;
                }

                int id_externe = 0;
                // A non-numeric entry number leaves id_externe at 0.
                try { id_externe = Convert.ToInt32(entry.Number); }
                catch (Exception) { }

                decimal exchange = Convert.ToDecimal(entry.ExchangeRate, CultureInfo.InvariantCulture.NumberFormat);
                InscriptionClient insClient = new InscriptionClient(0, id_externe, client.IdClient, IdFacture, IdPeriode, IdTerme, clientFacture.IdClient, recev.IdRecevable, entry.Date, entry.Description, entry.HasGLImpact, entry.IsCommitedToGL, Convert.ToDecimal(entry.ExchangeRate), type, false, Auth.IdSuccursale);
                // The entry is inserted before its details so that IdInscriptionClient is set when
                // the details are built.
                insClient.InsertPourMigration();

                var queryParamss = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.TransactionLine>();
                queryParamss.AddWhere(q => q.AREntryId == entry.Id);
                List<WELMEVEX.Acomba.PocoContext.TransactionLine> rrr = Data.acombax.Read(queryParamss).ToList();
                foreach (var line in rrr)
                {
                    var queryParams2 = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Account>();
                    queryParams2.AddWhere(a => a.Id == line.AccountId);
                    // Each line costs one more read to fetch its account number; First throws when
                    // no account has that id.
                    var account = Data.acombax.Read(queryParams2).First();

                    CompteGL compte = lstCompteGL.Find(c => c.Numero == account.Number);
                    EcritureComptable.Detail.DebitCredit DébitCrédit = EcritureComptable.Detail.DebitCredit.debit;
                    // The side follows the sign: a negative amount is a credit, while zero or
                    // positive is a debit.
                    if (line.Amount < 0) DébitCrédit = EcritureComptable.Detail.DebitCredit.credit;
                    // For capitaux, passif and revenus accounts the sign is flipped after the side
                    // is chosen: a revenue line of -50 becomes a credit of 50, while an asset line
                    // of -50 stays a credit of -50.
                    if (compte.CategorieDuCompte == CompteGL.Categorie.capitaux || compte.CategorieDuCompte == CompteGL.Categorie.passif || compte.CategorieDuCompte == CompteGL.Categorie.revenus)
                        line.Amount = line.Amount * -1;

                    decimal mtn = Convert.ToDecimal(line.Amount, CultureInfo.InvariantCulture.NumberFormat);
                    // Each text line holds, separated by pipes, an empty field, the entry counter,
                    // the account id, the sequence, the invariant-culture amount and the side as
                    // an integer.
                    lstInscDetail.Add($"{null}|{cpt}|{compte.IdCompteGL}|{line.Sequence}|{mtn.ToString(CultureInfo.InvariantCulture.NumberFormat)}|{(int)DébitCrédit}");

                    InscriptionClient.Detail details = new InscriptionClient.Detail(0, insClient.IdInscriptionClient, compte.IdCompteGL, line.Sequence, line.Amount, DébitCrédit);
                    details.Insert();
                }


                SetProgress(cpt);
                SetQuantite(cpt.ToString() + "/" + lstArEntry.Count.ToString());
            }


            // The four updates run in order on a separate connection, each covering every row of
            // inscription_client rather than only the rows imported here, and progress restarts as
            // four steps.
            Connexion cnnn = new Connexion();
            MySqlCommand cmdd = cnnn.MySqlCommande;
            cmdd.Connection.Open();
            SetMax(4);

            // Permet de rétablir les champs numériques à null s'il y a trop de monde en DB, ça bypasse les problèmes d'index
            cmdd.CommandText = "update inscription_client set idfacture = null where idfacture = 0;";
            cmdd.ExecuteNonQuery();
            SetProgress(1);
            SetQuantite("1" + "/4");

            cmdd.CommandText = "update inscription_client set idterme_paiement = null where idterme_paiement = 0;";
            cmdd.ExecuteNonQuery();
            SetProgress(2);
            SetQuantite("2" + "/4");

            cmdd.CommandText = "update inscription_client set description = null where description = '';";
            cmdd.ExecuteNonQuery();
            SetProgress(3);
            SetQuantite("3" + "/4");


            cmdd.CommandText = "update inscription_client set exchange_rate = null where exchange_rate = 0;";
            cmdd.ExecuteNonQuery();
            SetProgress(4);
            SetQuantite("4" + "/4");

            cmdd.Connection.Close();
        }




        /// <summary>
        /// Scans every *.xml file directly inside folderPath and collects the Records whose trimmed
        /// PrNumber equals productCode exactly, case included. Matches are grouped by the contact
        /// prefix read from each file's header through SolvaRia.LireEnteteXml, then shown together
        /// in a single message box.
        /// </summary>
        private void FouillerProduitSolvaria(string folderPath, string productCode)
        {
            Dictionary<string, List<string>> produit = new Dictionary<string, List<string>>();

            string[] xmlFiles = Directory.GetFiles(folderPath, "*.xml");

            int ln = 0;
            SetMax(xmlFiles.Length);

            foreach (string xmlFile in xmlFiles)
            {
                ln++;
                FileInfo fi = new FileInfo(xmlFile);


                XmlDocument doc = new XmlDocument();
                doc.Load(xmlFile);

                string contactPrefixe = string.Empty;
                DateTime? debutPeriode = null;
                DateTime? finPeriode = null;
                DateTime? dateInitial = null;
                DateTime? dateConversion = null;
                bool asSeuil = false;

                // Of the header values, only contactPrefixe is used here, as the grouping key.
                Entites.SolvaRia.LireEnteteXml(doc, ref contactPrefixe, ref debutPeriode, ref finPeriode, ref dateInitial, ref dateConversion, ref asSeuil);

                XmlNodeList ListItemNode = doc.GetElementsByTagName("Records");
                foreach (XmlElement items in ListItemNode)
                {
                    string PrNumber = string.Empty;
                    string PSCatalogNumber = string.Empty;
                    string SuNumber = string.Empty;
                    string PrDescription1 = string.Empty;
                    string PrDescription2 = string.Empty;

                    foreach (XmlElement item in items.ChildNodes)
                    {
                        if (item.Name == "PrNumber")
                            PrNumber = item.InnerText.Trim();
                        else if (item.Name == "PSCatalogNumber")
                            PSCatalogNumber = item.InnerText.Trim();
                        else if (item.Name == "SuNumber")
                            SuNumber = item.InnerText.Trim();
                        else if (item.Name == "PrDescription1")
                            PrDescription1 = item.InnerText.Trim().ToUpper();
                        else if (item.Name == "PrDescription2")
                            PrDescription2 = item.InnerText.Trim().ToUpper();
                    }



                    if (PrNumber != productCode)
                        continue;

                    // A row holds PrNumber padded to 30 characters, then both uppercased
                    // descriptions, the catalog number and the supplier number, separated by " |
                    // ".
                    string str = PrNumber.PadRight(30, ' ') + " | " + PrDescription1 + " | " + PrDescription2 + " | " + PSCatalogNumber + " | " + SuNumber;

                    if (!produit.ContainsKey(contactPrefixe))
                        produit.Add(contactPrefixe, new List<string>());

                    produit[contactPrefixe].Add(str);
                }

                SetProgress(ln);
                SetQuantite(ln.ToString() + "/" + xmlFiles.Length.ToString());
            }


            string str_err = string.Empty;
            foreach (KeyValuePair<string, List<string>> kv in produit)
            {
                foreach (string s in kv.Value)
                {
                    // Each row is prefixed with a new line and the contact prefix padded to 15, so
                    // the text starts with a blank line and is empty when nothing matched.
                    str_err += Environment.NewLine + kv.Key.PadRight(15, ' ') + " " + s;
                }
            }

            MessageBox.Show(str_err);

        }

    }
}
