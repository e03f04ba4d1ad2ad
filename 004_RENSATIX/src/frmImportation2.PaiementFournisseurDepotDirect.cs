/*
 * Copies supplier payments from the accounting source read through Data.acombax into the local
 * MySQL tables, and records suppliers' direct-deposit email addresses as contacts.
 * MigrerPaiementFournisseur reads the payments, matches each one to local supplier, payable,
 * period, payment mode, account and invoice lists, and builds pipe-delimited lines for three text
 * files: headers, GL lines and invoice details. It then bulk-loads each file into its table in
 * chunks of 2000 lines over one open connection, and finally turns zero discounts and empty
 * descriptions into NULL. MigrerContactDepotDirect inserts one contact per direct-deposit email
 * operation it finds. Both methods report progress through SetMax, SetProgress and SetQuantite.
 */
using WELMEVEX.Acomba.PocoContext;
using CsvHelper;
using Microsoft.VisualBasic;
using MySqlConnector;
using Newtonsoft.Json;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Fournisseur;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using static RENSATIX.frmImportation;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using ModePaiement = RENSATIX.Comptabilite.ModePaiement;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
        private void MigrerPaiementFournisseur()
        {
            // A blank answer, or a cancelled box, leaves the date filter off, so every payment is
            // read.
            string date_de = Interaction.InputBox("Toutes les factures avant cette date ne seront pas importées. Aucune date == toutes les factures.", "", "", -1, -1);
            DateTime? date = null;
            if (!string.IsNullOrWhiteSpace(date_de))
            {
                try
                {
                    // Parsing uses the current culture. If the text cannot be parsed, the error is
                    // shown and date stays null, so the import then runs with no filter at all.
                    date = Convert.ToDateTime(date_de);
                }
                catch (FormatException ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            // Each list becomes one file whose pipe-separated columns must match, in order, the
            // column list of its LOAD DATA statement further down.
            List<string> lignes_transactions = new List<string>();
            List<string> lignes_transactions_details = new List<string>();
            List<string> lignes_transactions_gl = new List<string>();
            List<string> lignes_a_migrer = new List<string>();

            // The local reference data is loaded once so that each payment can be matched in
            // memory.
            List<Fournisseur> lstFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(false);
            List<Exercice.Periode> lstPeriode = Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriode();
            List<Payable> lstPayable = Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(false);
            List<ModePaiement> lstModePaiement = Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(false);
            List<CompteGL> lstGL = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();
            List<FactureFournisseur> lstFacture = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFacture();

            Data.acombax.DevKey = "YOUR_ACOMBA_DEVKEY";
            // Read is only called after this login.
            Data.acombax.Login("supervisor", "YOUR_ACOMBA_PASSWORD", new Parametre().SocieteAcomba);

            // The loop dereferences each of these navigation properties, so they must be included
            // here. The date filter is added only when a date was given.
            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.APPayment> Paiements = new();
            Paiements.AddInclude(a => a.Supplier);
            Paiements.AddInclude(q => q.APPaymentLines);
            Paiements.AddInclude(q => q.TransactionLines);
            Paiements.AddInclude(q => q.APAccountingSetup);
            Paiements.AddInclude(q => q.PaymentMode);
            Paiements.AddInclude(q => q.Cheque);
            if (date != null) { Paiements.AddWhere(q => q.Date >= date.Value); }

            List<WELMEVEX.Acomba.PocoContext.APPayment> lstAcombaPaiements1 = new List<WELMEVEX.Acomba.PocoContext.APPayment>();
            try
            {
                // If the read fails, the method returns before any file or database row is
                // written.
                lstAcombaPaiements1 = Data.acombax.Read(Paiements).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            // n counts every payment read, and is incremented before any skip. It is written as
            // idfournisseur_paiement and reused as the parent id in GL and detail lines, which
            // ties child rows to their header. Example: if the second payment is skipped, the
            // third header still gets 3 and its children carry 3.
            int n = 0;
            SetMax(lstAcombaPaiements1.Count);
            foreach (var pmt in lstAcombaPaiements1)
            {
                n++;

                Fournisseur fournisseur = lstFournisseur.Find(c => c.Numero == pmt.Supplier.Number);
                // The period match is inclusive on both ends and compares dates only. With no
                // match, periodeId stays 0.
                Exercice.Periode periode = lstPeriode.Find(p => pmt.Date.Date >= p.Debut.Date && pmt.Date.Date <= p.Fin.Date);
                Payable payable = lstPayable.Find(r => r.Numero == pmt.APAccountingSetup.Number);
                // The mode matches case-insensitively on either of the two names of the payment
                // mode.
                ModePaiement mode = lstModePaiement.Find(m => m.Nom.ToUpper() == pmt.PaymentMode.Name_0.ToUpper() || m.Nom.ToUpper() == pmt.PaymentMode.Name_1.ToUpper());

                if (fournisseur == null) { MessageBox.Show(String.Format("Fournisseur == null ({0})", pmt.Supplier.Number)); }
                if (payable == null) { MessageBox.Show(String.Format("Payable == null ({0})", pmt.APAccountingSetup.Number)); }
                if (mode == null) { MessageBox.Show(String.Format("Mode Pmt == null ({0} ou {1})", pmt.PaymentMode.Name_0.ToUpper(), pmt.PaymentMode.Name_1.ToUpper())); }
                // A box is shown for each missing match before the skip, so one payment can raise
                // up to three messages.
                if (fournisseur == null || payable == null || mode == null) { continue; };

                int periodeId = 0;
                if (periode != null) { periodeId = periode.IdPeriode; }
                int? noCheque;
                noCheque = null;
                int priorite = 0;
                // Only an overflow is caught when the cheque number is converted. In that case
                // noCheque stays null and is written as an empty field. priorite is 1 for a voided
                // cheque and 0 otherwise, and goes to cheque_annule.
                if (pmt.Cheque != null)
                {
                    try
                    {
                        noCheque = Convert.ToInt32(pmt.Cheque.Number);
                    }
                    catch (OverflowException ex) { }
                    priorite = Convert.ToInt32(pmt.IsChequeVoid);
                }

                // There are 19 fields: 16 placeholders, the literal 0 for type, then the cheque
                // number and void flag. paiement_autorise and depot_direct_envoye both get the
                // negation of IsOnHold. Amounts and rate use the invariant culture so the decimal
                // separator is a dot, not the pipe or a comma.
                lignes_transactions.Add(String.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}|{12}|{13}|{14}|{15}|0|{16}|{17}",
                        n,
                        pmt.APPaymentSequence,
                        fournisseur.IdFournisseur,
                        payable.IdPayable,
                        periodeId,
                        mode.IdModePaiement,
                        pmt.Date.ToString("yyyy-MM-dd"),
                        pmt.TotalAmount.ToString(CultureInfo.InvariantCulture.NumberFormat),
                        pmt.TotalDiscount.ToString(CultureInfo.InvariantCulture.NumberFormat),
                        EchapperChamp(pmt.Description),
                        Convert.ToInt16(!pmt.IsOnHold),
                        Convert.ToInt16(!pmt.IsOnHold),
                        Convert.ToInt16(pmt.HasGLImpact),
                        Convert.ToInt16(pmt.IsCommitedToGL),
                        Convert.ToDecimal(pmt.ExchangeRate).ToString(CultureInfo.InvariantCulture.NumberFormat),
                        Auth.Usager.Id,
                        noCheque,
                        priorite
                        ));

                // Each transaction line needs its own read to get its account number. First throws
                // if the id has no account. The code expects a local account with the same number.
                foreach (WELMEVEX.Acomba.PocoContext.TransactionLine line in pmt.TransactionLines)
                {
                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Account> transactionlines = new();
                    transactionlines.AddWhere(a => a.Id == line.AccountId);
                    WELMEVEX.Acomba.PocoContext.Account account = Data.acombax.Read(transactionlines).First();
                    CompteGL compte = lstGL.Find(c => c.Numero == account.Number);
                    // The debit/credit flag is taken from the sign before any flip. For equity,
                    // liability and revenue accounts the amount's sign is then inverted. Example:
                    // -150 on a liability account gives credit and montant 150. 200 on a revenue
                    // account gives debit and montant -200.
                    EcritureComptable.Detail.DebitCredit dc = EcritureComptable.Detail.DebitCredit.debit;
                    if (line.Amount < 0) dc = EcritureComptable.Detail.DebitCredit.credit;
                    if (compte.CategorieDuCompte == CompteGL.Categorie.capitaux || compte.CategorieDuCompte == CompteGL.Categorie.passif
                        || compte.CategorieDuCompte == CompteGL.Categorie.revenus)
                        line.Amount *= -1;
                    decimal rounded = Convert.ToDecimal(line.Amount, CultureInfo.InvariantCulture.NumberFormat);
                    // A null argument formats as an empty field, so idpaiement_gl is left empty.
                    // idpaiement_detail is written as 0, n links the line to its header,
                    // line.Sequence fills ordre, and the enum goes in as its number.
                    string wtf = String.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}", null, n, 0, compte.IdCompteGL, line.Sequence, rounded.ToString(CultureInfo.InvariantCulture.NumberFormat), (int)dc);
                    lignes_transactions_gl.Add(wtf);
                }
                // Each payment line reads its payable entry, then looks for a local invoice with
                // the same number for this same supplier.
                foreach (WELMEVEX.Acomba.PocoContext.APPaymentLine dtl in pmt.APPaymentLines)
                {
                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.APEntry> apentries = new();
                    apentries.AddWhere(q => q.Id == dtl.APEntryId);
                    WELMEVEX.Acomba.PocoContext.APEntry facture_acomba = Data.acombax.Read(apentries).First();
                    FactureFournisseur newFacture = lstFacture.Find(f => f.Numero == facture_acomba.Number && f.IdPayeA == fournisseur.IdFournisseur);
                    // Invoices that cannot be matched are dropped, while the header and GL lines
                    // are still written.
                    if (newFacture == null) { continue; } // Si la facture est introuvable, on n'importe pas
                    lignes_transactions_details.Add(String.Format("{0}|{1}|{2}|{3}|{4}",
                            null,
                            n,
                            newFacture.IdFacture,
                            dtl.Amount.ToString(CultureInfo.InvariantCulture.NumberFormat),
                            dtl.Discount.ToString(CultureInfo.InvariantCulture.NumberFormat)
                            ));
                }

                SetProgress(n);
                SetQuantite(n.ToString() + "/" + lstAcombaPaiements1.Count.ToString());
            }

            // Encoding.UTF8 writes a byte order mark. The StreamReader below strips it on read,
            // and the chunk files are rewritten with UTF8Encoding(false), so the files given to
            // MySQL start without it.
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEUR.txt", lignes_transactions, Encoding.UTF8);
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURGL.txt", lignes_transactions_gl, Encoding.UTF8);
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL.txt", lignes_transactions_details, Encoding.UTF8);

            // The progress bar now counts lines within the current chunk of 2000.
            SetMax(2000);

            string val = string.Empty;
            string temp = string.Empty;
            int i = 0;
            List<string> Inserts = new List<string>();
            // One connection is opened here and shared by every LOAD DATA and UPDATE below. It is
            // closed at the end of the method.
            var hod = new Connexion(pooling: true);
            MySqlCommand con = hod.MySqlCommande;
            con.Connection.Open();
            int d = 0;
            // This is integer division, so the displayed total can be one lower than the real
            // chunk count. Example: 4500 lines give t = 2, but d reaches 3 after the remainder is
            // loaded.
            int t = lignes_transactions.Count / 2000;

            using (StreamReader parDossier = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEUR.txt"))
            {
                while ((val = parDossier.ReadLine()) != null)
                {
                    Inserts.Add(val);
                    i++;
                    SetProgress(i);
                    SetQuantite(i.ToString());
                    // Each full chunk overwrites the same file, is loaded, then the buffer and
                    // counter restart.
                    if (i == 2000)
                    {
                        File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEUR2.txt", Inserts, new UTF8Encoding(false));
                        temp = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEUR2.txt";
                        // LOAD DATA LOCAL reads the file from this machine. The field separator
                        // matches the pipes, and the line terminator matches the CR LF that
                        // File.WriteAllLines writes on Windows.
                        con.CommandText = "LOAD DATA LOCAL INFILE \"" + temp + "\"" + "INTO TABLE fournisseur_s_paiement FIELDS TERMINATED BY '|' " + "LINES TERMINATED BY '\r\n'" +
                            "(idfournisseur_paiement,numero,idfournisseur,idpayable,idperiode,idmode_paiement,date,montant,escompte,description,paiement_autorise,depot_direct_envoye,impact_gl,inscrit_gl,exchange_rate,idusager,type,numero_cheque,cheque_annule);";
                        // Every backslash is doubled because the Windows path sits in a
                        // double-quoted SQL string, where a backslash escapes the next character.
                        con.CommandText = con.CommandText.Replace("\\", "\\\\");
                        con.ExecuteNonQuery();

                        Inserts = new List<string>();
                        i = 0;
                        d++;
                        SetQuantite(d.ToString() + "/" + t.ToString());
                    }
                }
            }

            // The lines left after the last full chunk are loaded here. When the count is an exact
            // multiple of 2000, this loads an empty file.
            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEUR2.txt", Inserts, new UTF8Encoding(false));
            temp = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEUR2.txt";
            con.CommandText = "LOAD DATA LOCAL INFILE \"" + temp + "\"" + "INTO TABLE fournisseur_s_paiement FIELDS TERMINATED BY '|' " + "LINES TERMINATED BY '\r\n'" +
                "(idfournisseur_paiement,numero,idfournisseur,idpayable,idperiode,idmode_paiement,date,montant,escompte,description,paiement_autorise,depot_direct_envoye,impact_gl,inscrit_gl,exchange_rate,idusager,type,numero_cheque,cheque_annule);";
            con.CommandText = con.CommandText.Replace("\\", "\\\\");
            con.ExecuteNonQuery();

            d++;
            SetQuantite(d.ToString() + "/" + t.ToString());

            //////////////////////////
            //      INSERT GL       //
            //////////////////////////
            val = string.Empty;
            temp = string.Empty;
            i = 0;
            Inserts = new List<string>();
            d = 0;
            // The GL file goes through the same 2000-line chunking into fournisseur_s_paiement_gl.
            t = lignes_transactions_gl.Count / 2000;

            using (StreamReader parDossier = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURGL.txt"))
            {
                while ((val = parDossier.ReadLine()) != null)
                {
                    Inserts.Add(val);
                    i++;
                    SetProgress(i);
                    SetQuantite(i.ToString());
                    if (i == 2000)
                    {
                        File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURGL2.txt", Inserts, new UTF8Encoding(false));
                        temp = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURGL2.txt";
                        con.CommandText = "LOAD DATA LOCAL INFILE \"" + temp + "\"" + "INTO TABLE fournisseur_s_paiement_gl FIELDS TERMINATED BY '|' " + "LINES TERMINATED BY '\r\n'" +
                            "(idpaiement_gl,idpaiement,idpaiement_detail,idcompte,ordre,montant,debit_credit);";
                        con.CommandText = con.CommandText.Replace("\\", "\\\\");
                        con.ExecuteNonQuery();

                        Inserts = new List<string>();
                        i = 0;
                        d++;
                        SetQuantite(d.ToString() + "/" + t.ToString());
                    }
                }
            }

            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURGL2.txt", Inserts, new UTF8Encoding(false));
            temp = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURGL2.txt";
            con.CommandText = "LOAD DATA LOCAL INFILE \"" + temp + "\"" + "INTO TABLE fournisseur_s_paiement_gl FIELDS TERMINATED BY '|' " + "LINES TERMINATED BY '\r\n'" +
                "(idpaiement_gl,idpaiement,idpaiement_detail,idcompte,ordre,montant,debit_credit);";
            con.CommandText = con.CommandText.Replace("\\", "\\\\");
            con.ExecuteNonQuery();

            d++;
            SetQuantite(d.ToString() + "/" + t.ToString());
            d++;
            SetQuantite(d.ToString() + "/" + t.ToString());

            //////////////////////////
            //     INSERT DÉTAIL    //
            //////////////////////////
            val = string.Empty;
            temp = string.Empty;
            i = 0;
            Inserts = new List<string>();
            d = 0;
            // The detail file follows the same chunking into fournisseur_s_paiement_detail.
            t = lignes_transactions_details.Count / 2000;

            using (StreamReader parDossier = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL.txt"))
            {
                while ((val = parDossier.ReadLine()) != null)
                {
                    Inserts.Add(val);
                    i++;
                    SetProgress(i);
                    SetQuantite(i.ToString());
                    if (i == 2000)
                    {
                        File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL2.txt", Inserts, new UTF8Encoding(false));
                        temp = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL2.txt";
                        con.CommandText = "LOAD DATA LOCAL INFILE \"" + temp + "\"" + "INTO TABLE fournisseur_s_paiement_detail FIELDS TERMINATED BY '|' " + "LINES TERMINATED BY '\r\n'" +
                            "(idpaiement_detail,idfournisseur_paiement,idfournisseur_facture,montant,escompte);";
                        con.CommandText = con.CommandText.Replace("\\", "\\\\");
                        con.ExecuteNonQuery();

                        Inserts = new List<string>();
                        i = 0;
                        d++;
                        SetQuantite(d.ToString() + "/" + t.ToString());
                    }
                }
            }

            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL2.txt", Inserts, new UTF8Encoding(false));
            temp = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPAIEMENTSFOURNISSEURDETAIL2.txt";
            con.CommandText = "LOAD DATA LOCAL INFILE \"" + temp + "\"" + "INTO TABLE fournisseur_s_paiement_detail FIELDS TERMINATED BY '|' " + "LINES TERMINATED BY '\r\n'" +
                "(idpaiement_detail,idfournisseur_paiement,idfournisseur_facture,montant,escompte);";
            con.CommandText = con.CommandText.Replace("\\", "\\\\");
            con.ExecuteNonQuery();

            d++;
            SetQuantite(d.ToString() + "/" + t.ToString());

            //////////////////////////
            //   Nettoyage des tas  //
            /////// ///////////////////
            SetMax(3);

            // The text files carry 0 and empty strings for missing discounts and descriptions.
            // These updates turn them into NULL after all loads are done.
            con.CommandText = "update fournisseur_s_paiement set escompte = null where escompte = 0;";
            con.ExecuteNonQuery();
            SetProgress(1);
            SetQuantite(1.ToString() + "/3");

            con.CommandText = "update fournisseur_s_paiement set description = null where description = '';";
            con.ExecuteNonQuery();
            SetProgress(2);
            SetQuantite(2.ToString() + "/3");

            con.CommandText = "update fournisseur_s_paiement_detail set escompte = null where escompte = 0;";
            con.ExecuteNonQuery();
            SetProgress(3);
            SetQuantite(3.ToString() + "/3");

            con.Connection.Close();
        }

        private void MigrerContactDepotDirect()
        {
            // The same login as for payments must come before the supplier read.
            Data.acombax.DevKey = "YOUR_ACOMBA_DEVKEY";
            Data.acombax.Login("supervisor", "YOUR_ACOMBA_PASSWORD", new Parametre().SocieteAcomba);

            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Supplier> Supplier = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Supplier>();
            // Both includes are needed because the loop walks sup.Contact.Emails.
            Supplier.AddInclude(q => q.Contact);
            Supplier.AddInclude(q => q.Contact.Emails);
            List<WELMEVEX.Acomba.PocoContext.Supplier> lstSupplier = Data.acombax.Read(Supplier).ToList();

            int n = 0;
            SetMax(lstSupplier.Count);
            foreach (WELMEVEX.Acomba.PocoContext.Supplier sup in lstSupplier)
            {
                foreach (WELMEVEX.Acomba.PocoContext.Email email in sup.Contact.Emails)
                {
                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.EMailOperation> EMailOperation = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.EMailOperation>();
                    // Each email needs a query for its operations of type 020_DIRECTDEPOSIT.
                    // Emails without such an operation add nothing.
                    EMailOperation.AddWhere(q => q.EmailId == email.Id && q.Type == "020_DIRECTDEPOSIT");
                    List<WELMEVEX.Acomba.PocoContext.EMailOperation> lstMailOperation = Data.acombax.Read(EMailOperation).ToList();
                    foreach (WELMEVEX.Acomba.PocoContext.EMailOperation EMail in lstMailOperation)
                    {
                        // The local supplier is fetched by number once per matching operation, so
                        // an email with two such operations yields two identical contacts.
                        RENSATIX.Comptabilite.Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(sup.Number);
                        // The contact gets id 0, the local supplier id, three empty strings, the
                        // email address and the direct-deposit contact type before Insert is
                        // called.
                        RENSATIX.Comptabilite.Fournisseur.Contact con = new Fournisseur.Contact(0, f.IdFournisseur, string.Empty, string.Empty, string.Empty, email.Address, Entites.Parametre.TypeContact.depotDirect);
                        con.Insert();
                    }
                }

                // Progress advances once per supplier, whether or not any contact was added.
                n++;
                SetProgress(n);
                SetQuantite(n.ToString() + "/" + lstSupplier.Count.ToString());
            }
        }
    }
}
