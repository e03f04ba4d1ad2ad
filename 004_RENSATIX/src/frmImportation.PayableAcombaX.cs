/*
 * Migrates supplier payables from Acomba into the local MySQL tables, in two passes.
 * MigrerPayableAcombaX reads AP entries and their transaction lines and maps them to local
 * suppliers, periods, payables, payment terms and GL accounts. It writes pipe-delimited header and
 * detail rows to text files under params, bulk-loads them in batches of 2000 with LOAD DATA LOCAL
 * INFILE, then turns zero or empty placeholders into NULL. MigrerTotauxPayable then works on
 * invoices fetched back from the database, splitting each one's GL lines into subtotal, transport,
 * discount and taxes. It either saves those totals or, in check mode, only counts mismatches.
 */
using WELMEVEX.Acomba.PocoContext;
using CsvHelper;
using CsvHelper.Configuration;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Storage.v1;
using Google.Cloud.Storage.V1;
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using RENSATIX;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Exercice;
using RENSATIX.Entites;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography.Xml;
using System.Security.Policy;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        #region "Migrer payable"

        /// <summary>
        /// Runs in three phases that must stay in order: build the header and detail rows in
        /// memory, load them batch by batch, then run the NULL clean-up updates. Detail rows point
        /// at headers through the same running counter, so both files must come from one pass.
        /// </summary>
        private void MigrerPayableAcombaX()
        {
            // Stays null when the prompt is left blank or cannot be parsed, and then every entry
            // is read.
            DateTime? dWhere;

            //Une forme de dialogue sera demander pour savoir a partir de qu'elle date on migrera les payables.
            string sInputDate = Microsoft.VisualBasic.Interaction.InputBox("Toutes les factures avant cette date ne seront pas importées. Aucune date == toutes les factures.", "", "", -1, -1);
            dWhere = null;
            if (!string.IsNullOrWhiteSpace(sInputDate))
            {
                try
                {
                    dWhere = Convert.ToDateTime(sInputDate);
                }
                catch (FormatException eFormat)
                {
                    // On a parse error the message is shown and the migration goes on with no date
                    // filter.
                    MessageBox.Show(eFormat.Message);
                }
            }

            //Création et initialisation des listes qui contiendront les données a exporter en csv en attendant l'insertion.
            List<String> lstFactures = new List<String>();
            // Each string is one pipe-delimited row whose field order must match the column list
            // of the matching LOAD DATA command below.
            List<String> lstFacturesDetail = new List<String>();

            // Local reference lists are loaded once and searched in memory for each entry, to
            // avoid a database round trip per lookup.
            List<Comptabilite.Fournisseur> lstFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(false);
            List<Periode> lstPeriode = Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriode();
            List<Payable> lstPayable = Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(false);
            List<TermePaiement> lstTermePaiement = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetLstTermePaiement();
            List<CompteGL> lstCompteGL = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();

            //Connexion a ACOMBAX
            Data.acombax.DevKey = "<ACOMBA_DEV_KEY>";
            Data.acombax.Login("supervisor", "<ACOMBA_PASSWORD>", new Entites.Parametre().SocieteAcomba);

            // The includes pull related supplier, paid-to supplier, accounting setup and
            // transaction lines into each entry, since the loop reads all of them.
            WELMEVEX.QueryParameters<APEntry> query = new WELMEVEX.QueryParameters<APEntry> { };

            query.AddInclude(q => q.Supplier);
            query.AddInclude(q => q.PaidToSupplier);
            query.AddInclude(q => q.APAccountingSetup);
            query.AddInclude(q => q.TransactionLines);

            // With a cutoff, an entry is kept if it is dated on or after the cutoff or is still
            // not fully paid. An older unpaid invoice is therefore still migrated.
            if(dWhere != null) query.AddWhere(q => q.Date >= dWhere.Value || !q.IsAllPaid);

            List<APEntry> entries = new List<APEntry> { };

            entries = Data.acombax.Read<APEntry>(query).ToList();

            int iCount = 0;
            SetMax(entries.Count);

            foreach (APEntry entry in entries)
            {
                // The counter goes up before the skip test, so skipped entries leave gaps in the
                // numbers. It serves as idfacture for the header row and as the link written into
                // each detail row.
                iCount++;
                Comptabilite.Fournisseur fournisseur = lstFournisseur.Find(c => c.Numero == entry.Supplier.Number);
                Comptabilite.Fournisseur payeA = lstFournisseur.Find(c => c.Numero == entry.PaidToSupplier.Number);
                // Picks the first period whose start and end dates, compared by date only, contain
                // the entry date.
                Comptabilite.Exercice.Periode periode = lstPeriode.Find(p => entry.Date.Date >= p.Debut.Date && entry.Date.Date <= p.Fin.Date);

                Comptabilite.Payable payable = lstPayable.Find(r => r.Numero == entry.APAccountingSetup.Number);

                // An entry whose supplier, paid-to supplier or payable setup has no local match is
                // dropped along with all its lines.
                if (fournisseur is null || payeA is null || payable is null) continue;

                // With no matching period this stays 0 and is written as 0. No clean-up update
                // below resets idperiode.
                int? iIdPeriode = 0;
                if (periode != null) iIdPeriode = periode.IdPeriode;

                int? iIdTermePaiement = null;

                // The term number is tried first with an "F" suffix and then as is. If neither
                // matches, the field stays null and is written as an empty field.
                if (!string.IsNullOrWhiteSpace(entry.PaymentTermNumber))
                {
                    Comptabilite.TermePaiement tp = lstTermePaiement.Find(t => t.Numero == entry.PaymentTermNumber + "F");

                    if (tp == null) tp = lstTermePaiement.Find(t => t.Numero == entry.PaymentTermNumber);

                    if (tp != null) iIdTermePaiement = tp.IdTermePaiement;
                }

                decimal exchange_rate = Convert.ToDecimal(entry.ExchangeRate, CultureInfo.InvariantCulture.NumberFormat);

                decimal escompte = Convert.ToDecimal(0, CultureInfo.InvariantCulture.NumberFormat);

                Comptabilite.Fournisseur.FactureFournisseur.Type type = Comptabilite.Fournisseur.FactureFournisseur.Type.facture;

                // Only the entry type "020_APCREDIT" becomes a credit. Every other type is
                // imported as an invoice.
                if (entry.EntryType == "020_APCREDIT") type = Comptabilite.Fournisseur.FactureFournisseur.Type.credit;

                string sDescription = entry.Description;
                if (sDescription == null) sDescription = string.Empty;

                if (!string.IsNullOrWhiteSpace(entry.Reference)) sDescription += " " + entry.Reference;
                // Backslashes are doubled first so the escapes added next are not doubled too.
                // LOAD DATA's default backslash escape then reads \| as a literal pipe and \r, \n
                // as line breaks, so a description cannot split a field or a row.
                sDescription = sDescription.Replace(@"\", @"\\").Replace("|", @"\|").Replace("\r", @"\r").Replace("\n", @"\n");

                // Paid-to supplier data supplies the tax group and purchase account. The zero
                // after the date lands in sous_total. The seven pipes leave transport through
                // libelle_taxe2 empty before commentaire. The Acomba number is written both as
                // numero and numero_acomba, and mode_inscription is 1.
                lstFactures.Add($"{iCount}|{entry.Number}|{fournisseur.IdFournisseur}|{payeA.IdFournisseur}|{payable.IdPayable}|{iIdPeriode}|{iIdTermePaiement}|{payeA.IdTaxeGroupe}|" +
                $"{payeA.IdCompteAchat}|{entry.Date.ToString("yyyy-MM-dd")}|{escompte.ToString(CultureInfo.InvariantCulture.NumberFormat)}" +
                $"|||||||" +
                $"{sDescription}|{Convert.ToInt16(entry.HasGLImpact)}|{Convert.ToInt16(entry.IsCommitedToGL)}|{exchange_rate.ToString(CultureInfo.InvariantCulture.NumberFormat)}|{(int)type}|{entry.Number}|1");

                // Each transaction line becomes one detail row linked to the header by iCount.
                foreach (TransactionLine line in entry.TransactionLines)
                {
                    {
                        // One Acomba query runs per transaction line to resolve its account
                        // number. First throws if the account id is not found.
                        WELMEVEX.QueryParameters<Account> Query = new WELMEVEX.QueryParameters<Account>();
                        Query.AddWhere(a => a.Id == line.AccountId);

                        Account account = Data.acombax.Read<Account>(Query).First();

                        CompteGL compteGL = lstCompteGL.Find(c => c.Numero == account.Number);
                        // A line whose account has no local GL match is skipped alone. The invoice
                        // header is kept.
                        if (compteGL is null) continue;
                        Comptabilite.EcritureComptable.Detail.DebitCredit debitCredit = Comptabilite.EcritureComptable.Detail.DebitCredit.debit;

                        // Debit or credit is decided from the original Acomba sign, before any
                        // sign flip below.
                        if (line.Amount < 0) debitCredit = Comptabilite.EcritureComptable.Detail.DebitCredit.credit;

                        // The condition holds for capitaux, passif and revenus accounts, and for
                        // those the stored amount is negated. For example, a -250 line on a passif
                        // account is marked credit and then stored as 250.
                        if (!(compteGL.CategorieDuCompte != CompteGL.Categorie.capitaux && compteGL.CategorieDuCompte != CompteGL.Categorie.passif) ||
                            compteGL.CategorieDuCompte == CompteGL.Categorie.revenus) line.Amount *= -1;

                        decimal montant = Convert.ToDecimal(line.Amount, CultureInfo.InvariantCulture.NumberFormat);

                        // Interpolating null gives an empty first field, so idfacture_gl is left
                        // empty. The second field carries the header's counter.
                        lstFacturesDetail.Add($"{null}|{iCount}|{compteGL.IdCompteGL}|{line.Sequence}|{montant.ToString(CultureInfo.InvariantCulture.NumberFormat)}" +
                            $"|{(int)debitCredit}");
                    }
                }

                SetProgress(iCount);
                SetQuantite($"{iCount.ToString()}/{entries.Count.ToString()}");
            }

            // WriteAllLines ends each line with the platform newline, which must match the '\r\n'
            // terminator of the LOAD DATA commands.
            File.WriteAllLines(System.AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPFACTUREFOURN.txt", lstFactures, Encoding.UTF8);
            File.WriteAllLines(System.AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPFACTUREFOURNDTL.txt", lstFacturesDetail, Encoding.UTF8);

            // The progress bar now measures rows within the current 2000-row batch, not entries.
            SetMax(2000);

            string sLine = String.Empty;
            string sFile = String.Empty;

            iCount = 0;

            List<String> lines = new List<String>();

            MySqlConnector.MySqlConnection cSql = GetMySqlConnection();

            MySqlConnector.MySqlCommand cSqlCom = GetMySqlCommand();
            cSqlCom.Connection = cSql;
            cSqlCom.Connection.Open();

            int iChunk = 0;
            // Integer division: 4500 rows gives 2, while three batches are loaded (2000, 2000,
            // 500).
            int iIterationTotal = lstFactures.Count / 2000;

            // The file is read back and copied 2000 lines at a time into a batch file, so each
            // LOAD DATA only handles one batch.
            StreamReader sReader = new StreamReader(System.AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPFACTUREFOURN.txt");
            while ((sLine = sReader.ReadLine()) != null)
            {
                lines.Add(sLine);

                iCount++;

                SetProgress(iCount);
                SetQuantite(iCount.ToString());

                if (iCount == 2000)
                {
                    // The batch file is overwritten each time and written without a byte-order
                    // mark, so the first field of the first row is not prefixed by one.
                    File.WriteAllLines(System.AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPFACTUREFOURN2.txt", lines, new UTF8Encoding(false));

                    sFile = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPFACTUREFOURN2.txt";

                    cSqlCom.CommandText = "LOAD DATA LOCAL INFILE " +
                    "\"" + sFile + "\"" +
                    "INTO TABLE fournisseur_s_facture " +
                    "FIELDS TERMINATED BY '|' " +
                    "LINES TERMINATED BY '\r\n'(idfacture,numero,idfournisseur,idpaye_a,idpayable,idperiode,idterme_paiement,idtaxe_groupe,idcompte_achat,date,sous_total,transport,escompte," +
                    "taxe1,taxe2,libelle_taxe1,libelle_taxe2,commentaire,impact_gl,inscrit_gl,exchange_rate,type,numero_acomba,mode_inscription);";
                    // Doubles the backslashes of the Windows path so MySQL reads the quoted file
                    // name correctly. The real CR and LF characters in the terminator clause
                    // contain no backslash and are unchanged.
                    cSqlCom.CommandText = cSqlCom.CommandText.Replace(@"\", @"\\");
                    cSqlCom.ExecuteNonQuery();

                    // Resets the batch and its counter after each load so the next rows start a
                    // new file.
                    lines = new List<String>();
                    iCount = 0;
                    iChunk++;

                    SetQuantite($"{iChunk.ToString()}/{iIterationTotal.ToString()}");
                }
            }
            sReader.Close();

            // Loads the rows left after the last full batch. This runs even when none are left,
            // loading an empty file.
            File.WriteAllLines(System.AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPFACTUREFOURN2.txt", lines, new UTF8Encoding(false));

            sFile = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPFACTUREFOURN2.txt";

            cSqlCom.CommandText = "LOAD DATA LOCAL INFILE " +
            "\"" + sFile + "\"" +
            "INTO TABLE fournisseur_s_facture " +
            "FIELDS TERMINATED BY '|' " +
            "LINES TERMINATED BY '\r\n'(idfacture,numero,idfournisseur,idpaye_a,idpayable,idperiode,idterme_paiement,idtaxe_groupe,idcompte_achat,date,sous_total,transport,escompte," +
            "taxe1,taxe2,libelle_taxe1,libelle_taxe2,commentaire,impact_gl,inscrit_gl,exchange_rate,type,numero_acomba,mode_inscription);";
            cSqlCom.CommandText = cSqlCom.CommandText.Replace(@"\", @"\\");
            cSqlCom.ExecuteNonQuery();

            iChunk++;

            SetQuantite($"{iChunk.ToString()}/{iIterationTotal.ToString()}");

            sLine = String.Empty;
            sFile = String.Empty;

            iCount = 0;

            lines = new List<String>();

            iChunk = 0;
            // Same batching as the header rows, now for the detail rows into
            // fournisseur_s_facture_gl.
            iIterationTotal = lstFacturesDetail.Count / 2000;

            sReader = new StreamReader(System.AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPFACTUREFOURNDTL.txt");
            while ((sLine = sReader.ReadLine()) != null)
            {
                lines.Add(sLine);

                iCount++;

                SetProgress(iCount);
                SetQuantite(iCount.ToString());

                if (iCount == 2000)
                {
                    File.WriteAllLines(System.AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPFACTUREFOURNDTL2.txt", lines, new UTF8Encoding(false));

                    sFile = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPFACTUREFOURNDTL2.txt";

                    cSqlCom.CommandText = "LOAD DATA LOCAL INFILE " +
                    "\"" + sFile + "\"" +
                    "INTO TABLE fournisseur_s_facture_gl " +
                    "FIELDS TERMINATED BY '|' " +
                    "LINES TERMINATED BY '\r\n'(idfacture_gl, idfacture,idcompte,ordre,montant,debit_credit);";
                    cSqlCom.CommandText = cSqlCom.CommandText.Replace(@"\", @"\\");
                    cSqlCom.ExecuteNonQuery();

                    lines = new List<String>();
                    iCount = 0;
                    iChunk++;
                    SetQuantite($"{iChunk.ToString()}/{iIterationTotal.ToString()}");
                }
            }
            sReader.Close();

            // Loads the remaining detail rows after the last full batch.
            File.WriteAllLines(System.AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPFACTUREFOURNDTL2.txt", lines, new UTF8Encoding(false));

            sFile = System.AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPFACTUREFOURNDTL2.txt";

            cSqlCom.CommandText = "LOAD DATA LOCAL INFILE " +
            "\"" + sFile + "\"" +
            "INTO TABLE fournisseur_s_facture_gl " +
            "FIELDS TERMINATED BY '|' " +
            "LINES TERMINATED BY '\r\n'(idfacture_gl, idfacture,idcompte,ordre,montant,debit_credit);";
            cSqlCom.CommandText = cSqlCom.CommandText.Replace(@"\", @"\\");
            cSqlCom.ExecuteNonQuery();

            iChunk++;
            SetQuantite($"{iChunk.ToString()}/{iIterationTotal.ToString()}");

            SetMax(10);

            // These updates apply to the whole table, not just the rows just loaded. Each turns a
            // zero or empty value left by the bulk load into NULL, for example empty term fields
            // loaded as 0.
            cSqlCom.CommandText = $"update fournisseur_s_facture set idterme_paiement = null where idterme_paiement = 0;";
            cSqlCom.ExecuteNonQuery();
            SetProgress(1);
            SetQuantite($"{1.ToString()}/10");

            cSqlCom.CommandText = $"update fournisseur_s_facture set idtaxe_groupe = null where idtaxe_groupe = 0;";
            cSqlCom.ExecuteNonQuery();
            SetProgress(2);
            SetQuantite($"{2.ToString()}/10");

            cSqlCom.CommandText = $"update fournisseur_s_facture set transport = null where transport = 0;";
            cSqlCom.ExecuteNonQuery();
            SetProgress(3);
            SetQuantite($"{3.ToString()}/10");

            cSqlCom.CommandText = $"update fournisseur_s_facture set escompte = null where escompte = 0;";
            cSqlCom.ExecuteNonQuery();
            SetProgress(4);
            SetQuantite($"{4.ToString()}/10");

            cSqlCom.CommandText = $"update fournisseur_s_facture set taxe1 = null where taxe1 = 0;";
            cSqlCom.ExecuteNonQuery();
            SetProgress(5);
            SetQuantite($"{5.ToString()}/10");

            cSqlCom.CommandText = $"update fournisseur_s_facture set taxe2 = null where taxe2 = 0;";
            cSqlCom.ExecuteNonQuery();
            SetProgress(6);
            SetQuantite($"{6.ToString()}/10");

            cSqlCom.CommandText = $"update fournisseur_s_facture set libelle_taxe1 = null where libelle_taxe1 = '';";
            cSqlCom.ExecuteNonQuery();
            SetProgress(7);
            SetQuantite($"{7.ToString()}/10");

            cSqlCom.CommandText = $"update fournisseur_s_facture set libelle_taxe2 = null where libelle_taxe2 = '';";
            cSqlCom.ExecuteNonQuery();
            SetProgress(8);
            SetQuantite($"{8.ToString()}/10");

            cSqlCom.CommandText = $"update fournisseur_s_facture set commentaire = null where commentaire = '';";
            cSqlCom.ExecuteNonQuery();
            SetProgress(9);
            SetQuantite($"{9.ToString()}/10");

            cSqlCom.CommandText = $"update fournisseur_s_facture set exchange_rate = null where exchange_rate = 0;";
            cSqlCom.ExecuteNonQuery();
            SetProgress(10);
            SetQuantite($"{10.ToString()}/10");

            // The connection is closed only here, so an exception earlier in the method leaves it
            // open.
            cSqlCom.Connection.Close();
        }

        /// <summary>
        /// Recomputes the total fields of invoices from their GL lines. Answering CHK at the prompt
        /// only counts invoices whose parts do not add up to the payable amount and saves nothing.
        /// Any other answer saves the totals.
        /// </summary>
        private void MigrerTotauxPayable()
        {
            string sCheck = Microsoft.VisualBasic.Interaction.InputBox("Saisir « CHK » si vous voulez effectuer un check up", "", "", -1, -1);

            List<Comptabilite.Taxe> lstTaxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetLstTaxe();
            List<Comptabilite.CompteGL> lstCompteGL = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();
            List<Comptabilite.Payable> lstPayable = Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(false);

            List<Comptabilite.Fournisseur.FactureFournisseur> lstFactureFournisseur = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFacturePourMigrationTotaux();

            int iCheckUpError = 0;
            int iProgress = 0;
            SetMax(lstFactureFournisseur.Count);
            foreach (Comptabilite.Fournisseur.FactureFournisseur fact in lstFactureFournisseur)
            {
                // Reset so the += sums below start from zero, not from values already stored.
                fact.Transport = 0;
                fact.Escompte = 0;

                // Supplies the payable, transport and discount account ids that sort each GL line
                // below.
                Comptabilite.Payable payable = lstPayable.Find(p => p.IdPayable == fact.IdPayable);

                // Counts tax lines in order of the GL list. Only the first two are kept, as Taxe1
                // and Taxe2.
                int i = 1;
                decimal dSousTotal = 0;
                decimal dAPayer = 0;

                foreach (Comptabilite.Fournisseur.FactureFournisseur.GL gl in Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFactureGL(fact.IdFacture))
                {
                    // Lines on the payable's account add up to the amount owed, used only by the
                    // check.
                    if (gl.IdCompte == payable.IdCompteAPayer)
                    {
                        dAPayer += gl.Montant;
                    }
                    else
                    {
                        // A line counts as tax if its account is the paid or collected account of
                        // any tax.
                        Comptabilite.Taxe taxe = lstTaxe.Find(t => t.IdComptePaye == gl.IdCompte || t.IdComptePercue == gl.IdCompte);

                        if (taxe != null)
                        {
                            Comptabilite.CompteGL compteGL = lstCompteGL.Find(c => c.IdCompteGL == gl.IdCompte);

                            if (i == 1)
                            {
                                // Tax on a passif account is negated, so a -13 line on such an
                                // account gives Taxe1 = 13.
                                fact.Taxe1 = compteGL.CategorieDuCompte == Comptabilite.CompteGL.Categorie.passif ? gl.Montant * -1 : gl.Montant;
                                fact.LibelleTaxe1 = taxe.Abreviation;
                            }
                            else if (i == 2)
                            {
                                fact.Taxe2 = compteGL.CategorieDuCompte == Comptabilite.CompteGL.Categorie.passif ? gl.Montant * -1 : gl.Montant;
                                fact.LibelleTaxe2 = taxe.Abreviation;
                            }
                            i++;
                        }
                        else
                        {
                            if (gl.IdCompte == payable.IdCompteTransport)
                            {
                                fact.Transport += gl.Montant;
                            }
                            else if (gl.IdCompte == payable.IdCompteEscompte || gl.IdCompte == payable.IdCompteEscomptePose)
                            {
                                fact.Escompte += gl.Montant;
                            }
                            else dSousTotal += gl.Montant;
                        }
                    }
                }

                fact.SousTotal = dSousTotal;

                decimal dTransport = fact.Transport == null ? 0 : (decimal)fact.Transport;
                // The discount sum is negated here, and only this negated value is saved below.
                decimal dEscompte = (fact.Escompte == null ? 0 : (decimal)fact.Escompte) * -1;
                decimal dTaxe1 = fact.Taxe1 == null ? 0 : (decimal)fact.Taxe1;
                decimal dTaxe2 = fact.Taxe2 == null ? 0 : (decimal)fact.Taxe2;

                if (sCheck.ToUpper() == "CHK")
                {
                    // Absolute values are compared so opposite signs between the parts and the
                    // amount owed still match. For example, subtotal 100, transport 10, discount
                    // stored as -5 (so dEscompte 5), taxes 5 and 10 give 120, which equals |-120|.
                    if (Math.Abs(fact.SousTotal + dTransport - dEscompte + dTaxe1 + dTaxe2) != Math.Abs(dAPayer))
                    {
                        iCheckUpError++;
                    }
                }
                else
                {
                    // Only when not checking: saves the negated discount, then writes the
                    // recomputed totals through UpdateTotaux.
                    fact.Escompte = dEscompte;
                    fact.UpdateTotaux();
                }

                iProgress++;
                SetProgress(iProgress);
                SetQuantite($"{iProgress.ToString()}/{lstFactureFournisseur.Count.ToString()}");
            }

            // In check mode the only output is the count of mismatched invoices.
            if(sCheck.ToUpper() == "CHK") MessageBox.Show(iCheckUpError.ToString());
        }
        #endregion
    }
}
