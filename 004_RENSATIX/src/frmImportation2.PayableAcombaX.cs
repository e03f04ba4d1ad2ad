/*
 * Copies supplier payables from the external accounting system read through Data.acombax into the
 * fournisseur_s_facture and fournisseur_s_facture_gl tables, then rebuilds each imported invoice's
 * totals from its GL lines. MigrerPayableAcombaX maps each entry and its transaction lines to
 * pipe-separated text, writes them to files under params, and bulk-loads them in batches of 2000
 * with LOAD DATA LOCAL INFILE. Header and detail rows share a running counter, which becomes the
 * invoice id and the detail's link to it. AjouterTotauxFactureFournisseur is meant to run after
 * the import: it selects the invoices whose amounts are still empty and fills subtotal, transport,
 * discount and taxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using MySqlConnector;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Exercice;
using RENSATIX.Entites;
using static RENSATIX.Comptabilite.Fournisseur.FactureFournisseur;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
        /// <summary>
        /// Runs in three phases that must stay in order: read and map all entries into the two
        /// string lists, write and bulk-load them from disk, then turn zeros and empty strings back
        /// into NULL.
        /// </summary>
        private void MigrerPayableAcombaX()
        {
            // An empty answer leaves dateFiltre null and every entry is read; an unparsable answer
            // shows the error and also falls back to importing everything.
            string sDate = Interaction.InputBox("Toutes les factures avant cette date ne seront pas importées. Aucune date == toutes les factures.", DefaultResponse: "");
            DateTime? dateFiltre = null;
            if (!string.IsNullOrWhiteSpace(sDate))
            {
                try
                {
                    dateFiltre = Convert.ToDateTime(sDate);
                }
                catch(FormatException ex) { MessageBox.Show(ex.Message); }
            }
            // facture holds one line per invoice header and factureDtl one line per GL line; both
            // use '|' as the field separator expected by the LOAD DATA statements below.
            List<string> facture = new List<string>();
            List<string> factureDtl = new List<string>();
            // Lookups are loaded once into memory so each entry is resolved with List.Find instead
            // of a database round trip.
            List<Fournisseur> lstFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(false,null,null,true);
            List<Periode> lstPeriode = Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriode();
            List<Payable> lstPayable = Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(false);
            List<TermePaiement> lstTP = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetLstTermePaiement();
            List<CompteGL> lstCG = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();
            Data.acombax.DevKey = "<ACOMBA_DEV_KEY>";
            // The session must be open before any Read call on Data.acombax, including the
            // per-line account reads inside the loop.
            Data.acombax.Login("supervisor", "<ACOMBA_PASSWORD>", new Parametre().SocieteAcomba);
            // Supplier, PaidToSupplier, APAccountingSetup and TransactionLines are included
            // because the loop dereferences all four on every entry.
            WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.APEntry> q = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.APEntry>();
            q.AddInclude(q => q.Supplier);
            q.AddInclude(q => q.PaidToSupplier);
            q.AddInclude(q => q.APAccountingSetup);
            q.AddInclude(q => q.TransactionLines);
            // With a date, older entries are still imported if they are not fully paid, so open
            // balances survive the cut-off.
            if (dateFiltre != null)
                q.AddWhere(q => q.Date >= dateFiltre.Value || q.IsAllPaid == false);
            List<WELMEVEX.Acomba.PocoContext.APEntry> acombaEntries = new List<WELMEVEX.Acomba.PocoContext.APEntry>();
            acombaEntries = Data.acombax.Read(q).ToList();
            // compteur is the invoice id written in both files; it is incremented before the skip
            // test, so skipped entries leave gaps in the ids.
            int compteur = 0;
            SetMax(acombaEntries.Count);
            //Sauvegarde dans un fichier
            foreach (var entry in acombaEntries)
            {
                compteur++;
                Fournisseur f = lstFournisseur.Find(c => c.Numero == entry.Supplier.Number);
                Fournisseur pa = lstFournisseur.Find(c => c.Numero == entry.PaidToSupplier.Number);
                // The period is the one whose date range contains the entry date, compared by day;
                // with no match idPeriode stays 0.
                Periode p = lstPeriode.Find(p => entry.Date.Date >= p.Debut.Date && entry.Date.Date <= p.Fin.Date);
                Payable r = lstPayable.Find(r => r.Numero == entry.APAccountingSetup.Number);
                // Entries whose supplier, paid-to supplier or payable setup has no local match are
                // dropped, along with their GL lines.
                if (f == null || pa == null || r == null)
                {
                    continue;
                }
                int idPeriode = 0;
                if (p != null)
                    idPeriode = p.IdPeriode;
                int? idTP = null;
                if (!string.IsNullOrWhiteSpace(entry.PaymentTermNumber))
                {
                    // A term number with 'F' appended is tried first, then the plain number; for
                    // example "30" looks for "30F" before "30", and with neither found idTP stays
                    // null.
                    TermePaiement tParticuliere = lstTP.Find(t => t.Numero == entry.PaymentTermNumber + 'F');
                    if (tParticuliere == null)
                        tParticuliere = lstTP.Find(t => t.Numero == entry.PaymentTermNumber);
                    if (tParticuliere != null)
                        idTP = tParticuliere.IdTermePaiement;
                }

                decimal exchangeRate = Convert.ToDecimal(entry.ExchangeRate, CultureInfo.InvariantCulture.NumberFormat);
                // The discount rate is always zero; it fills the sous_total column, which
                // AjouterTotauxFactureFournisseur later recomputes.
                decimal discountRate = Convert.ToDecimal(0, CultureInfo.InvariantCulture.NumberFormat);
                Fournisseur.FactureFournisseur.Type t1 = Fournisseur.FactureFournisseur.Type.facture;
                // The comment field joins the description and the reference with a space, and
                // EchapperChamp escapes it so it does not break the '|' field layout.
                string brut = entry.Description;
                if (brut == null)
                    brut = string.Empty;
                if (!string.IsNullOrWhiteSpace(entry.Reference))
                    brut += ' ' + entry.Reference;
                brut = EchapperChamp(brut);
                // Only the entry type 020_APCREDIT becomes a credit note; every other type is
                // imported as an invoice.
                if (entry.EntryType == "020_APCREDIT")
                    t1 = Fournisseur.FactureFournisseur.Type.credit;
                // The 23 placeholders plus the trailing 1 line up with the 24 columns of the LOAD
                // DATA list: idfacture, numero, ids, date, sous_total, six empty amount and label
                // fields, commentaire, impact_gl, inscrit_gl, exchange_rate, type, numero_acomba
                // and mode_inscription. A null argument formats as an empty field.
                facture.Add(string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}|{12}|{13}|{14}|{15}|{16}|{17}|{18}|{19}|{20}|{21}|{22}|1",
                    compteur, entry.Number, f.IdFournisseur, pa.IdFournisseur, r.IdPayable, idPeriode, idTP, pa.IdTaxeGroupe, pa.IdCompteAchat,
                    entry.Date.ToString("yyyy-MM-dd"), discountRate.ToString(CultureInfo.InvariantCulture.NumberFormat), null,null,null,null,null,null,brut,
                    Convert.ToInt16(entry.HasGLImpact), Convert.ToInt16(entry.IsCommitedToGL), exchangeRate.ToString(CultureInfo.InvariantCulture.NumberFormat),(int)t1,
                    entry.Number));
                // Each transaction line becomes one detail row tied to the header through the same
                // compteur value.
                foreach(var line in entry.TransactionLines)
                {
                    WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Account> qAccount = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Account>();
                    qAccount.AddWhere(a => a.Id == line.AccountId);
                    // The account is fetched with one query per line; First throws if the account
                    // id is not found.
                    WELMEVEX.Acomba.PocoContext.Account a = Data.acombax.Read(qAccount).First();
                    // Lines whose account number has no local CompteGL are skipped, so an invoice
                    // can be imported with fewer detail rows than in the source.
                    CompteGL c = lstCG.Find(c => c.Numero == a.Number);
                    if (c == null)
                        continue;
                    // Debit or credit is chosen from the sign before any flip: a negative amount
                    // is a credit.
                    EcritureComptable.Detail.DebitCredit dc = EcritureComptable.Detail.DebitCredit.debit;
                    if (line.Amount < 0)
                        dc = EcritureComptable.Detail.DebitCredit.credit;
                    // For equity, liability and revenue accounts the sign is inverted; for example
                    // -100 on a liability gives credit with montant 100, while -50 on an expense
                    // stays credit with -50. This changes line.Amount on the source object itself.
                    if (c.CategorieDuCompte == CompteGL.Categorie.capitaux || c.CategorieDuCompte == CompteGL.Categorie.passif || c.CategorieDuCompte == CompteGL.Categorie.revenus)
                        line.Amount *= -1;
                    decimal montant = Convert.ToDecimal(line.Amount, CultureInfo.InvariantCulture.NumberFormat);
                    // The first field is left empty for idfacture_gl, and the debit/credit flag is
                    // written as dc.GetHashCode().
                    factureDtl.Add(string.Format("{0}|{1}|{2}|{3}|{4}|{5}", null, compteur, c.IdCompteGL, line.Sequence, montant.ToString(CultureInfo.InvariantCulture.NumberFormat), dc.GetHashCode()));
                }
                SetProgress(compteur);
                string sn = compteur.ToString();
                int ile = acombaEntries.Count;
                SetQuantite(sn + "/" + ile.ToString());
            }
            // Both files are written with Encoding.UTF8, which adds a byte-order mark; the
            // StreamReader used below detects it and strips it.
            System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPFACTUREFOURN.txt", facture, Encoding.UTF8);
            System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPFACTUREFOURNDTL.txt", factureDtl, Encoding.UTF8);
            // From here the progress bar counts lines within the current batch of 2000.
            SetMax(2000);
            string sLine = string.Empty;
            string sFile = string.Empty;
            compteur = 0;
            List<string> strsql = new List<string>();
            // The same command and connection serve every LOAD DATA and update below, and the
            // connection is closed only at the very end.
            Connexion cx = new Connexion();
            MySqlCommand cmd = cx.MySqlCommande;
            cmd.Connection.Open();
            int iCountRequete = 0;
            // Integer division, so the displayed total counts only full batches; for example 4500
            // lines show a total of 2 while three loads run.
            int iMaxRequete = facture.Count / 2000;
            StreamReader st = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPFACTUREFOURN.txt");
            while ((sLine = st.ReadLine()) != null)
            {
                strsql.Add(sLine);
                compteur++;
                SetProgress(compteur);
                SetQuantite(compteur.ToString());
                // Each full batch of 2000 lines is rewritten to its own file and loaded, then the
                // list and counter start again.
                if (compteur == 2000)
                {
                    // UTF8Encoding(false) writes no byte-order mark, which would otherwise end up
                    // in the first field of the first row.
                    System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPFACTUREFOURN2.txt", strsql, new UTF8Encoding(false));
                    sFile = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPFACTUREFOURN2.txt";
                    // LOCAL INFILE makes the client send the file, so the path is on this machine;
                    // the \r\n in the C# string are real CR LF characters, which matches the line
                    // ending WriteAllLines uses on Windows.
                    cmd.CommandText = "LOAD DATA LOCAL INFILE \"" + sFile + "\"INTO TABLE fournisseur_s_facture FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idfacture,numero,idfournisseur,idpaye_a,idpayable,idperiode,idterme_paiement,idtaxe_groupe,idcompte_achat,date,sous_total,transport,escompte,taxe1,taxe2,libelle_taxe1,libelle_taxe2,commentaire,impact_gl,inscrit_gl,exchange_rate,type,numero_acomba,mode_inscription);";
                    // Backslashes in the Windows path are doubled because MySQL reads the quoted
                    // file name as an escaped string literal.
                    cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
                    cmd.ExecuteNonQuery();
                    strsql = new List<string>();
                    compteur = 0;
                    iCountRequete++;
                    SetQuantite(iCountRequete.ToString() + "/" + iMaxRequete.ToString());
                }
            }
            st.Close();
            // The remaining lines after the last full batch are loaded here; with an exact
            // multiple of 2000 this writes and loads an empty file.
            System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPFACTUREFOURN2.txt", strsql, new UTF8Encoding(false));
            sFile = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPFACTUREFOURN2.txt";
            cmd.CommandText = "LOAD DATA LOCAL INFILE \"" + sFile + "\"INTO TABLE fournisseur_s_facture FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idfacture,numero,idfournisseur,idpaye_a,idpayable,idperiode,idterme_paiement,idtaxe_groupe,idcompte_achat,date,sous_total,transport,escompte,taxe1,taxe2,libelle_taxe1,libelle_taxe2,commentaire,impact_gl,inscrit_gl,exchange_rate,type,numero_acomba,mode_inscription);";
            cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
            cmd.ExecuteNonQuery();
            iCountRequete++;
            SetQuantite(iCountRequete.ToString() + "/" + iMaxRequete.ToString());
            sLine = string.Empty;
            sFile = string.Empty;
            compteur = 0;
            strsql = new List<string>();
            iCountRequete = 0;
            // The detail file goes through the same batch-and-load cycle into
            // fournisseur_s_facture_gl.
            iMaxRequete = factureDtl.Count / 2000;
            st = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPFACTUREFOURNDTL.txt");
            while ((sLine = st.ReadLine()) != null)
            {
                strsql.Add(sLine);
                compteur++;
                SetProgress(compteur);
                SetQuantite(compteur.ToString());
                if (compteur == 2000)
                {
                    System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPFACTUREFOURNDTL2.txt", strsql, new UTF8Encoding(false));
                    sFile = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPFACTUREFOURNDTL2.txt";
                    cmd.CommandText = "LOAD DATA LOCAL INFILE \"" + sFile + "\"INTO TABLE fournisseur_s_facture_gl FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idfacture_gl, idfacture,idcompte,ordre,montant,debit_credit);";
                    cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
                    cmd.ExecuteNonQuery();
                    strsql = new List<string>();
                    compteur = 0;
                    iCountRequete++;
                    SetQuantite(iCountRequete.ToString() + "/" + iMaxRequete.ToString());
                }
            }
            st.Close();
            System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPFACTUREFOURNDTL2.txt", strsql, new UTF8Encoding(false));
            sFile = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPFACTUREFOURNDTL2.txt";
            cmd.CommandText = "LOAD DATA LOCAL INFILE \"" + sFile + "\"INTO TABLE fournisseur_s_facture_gl FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idfacture_gl, idfacture,idcompte,ordre,montant,debit_credit);";
            cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
            cmd.ExecuteNonQuery();
            iCountRequete++;
            SetQuantite(iCountRequete.ToString() + "/" + iMaxRequete.ToString());

            SetMax(10);
            // These ten updates turn the zero or empty values left in place of the empty fields
            // back into NULL. AjouterTotauxFactureFournisseur relies on transport, escompte, taxe1
            // and taxe2 being NULL to find the invoices to fill.
            cmd.CommandText = "update fournisseur_s_facture set idterme_paiement = null where idterme_paiement = 0;";
            cmd.ExecuteNonQuery();
            SetProgress(1);
            SetQuantite(1.ToString() + "/10");
            cmd.CommandText = "update fournisseur_s_facture set idtaxe_groupe = null where idtaxe_groupe = 0;";
            cmd.ExecuteNonQuery();
            SetProgress(2);
            SetQuantite(2.ToString() + "/10");
            cmd.CommandText = "update fournisseur_s_facture set transport = null where transport = 0;";
            cmd.ExecuteNonQuery();
            SetProgress(3);
            SetQuantite(3.ToString() + "/10");
            cmd.CommandText = "update fournisseur_s_facture set escompte = null where escompte = 0;";
            cmd.ExecuteNonQuery();
            SetProgress(4);
            SetQuantite(4.ToString() + "/10");
            cmd.CommandText = "update fournisseur_s_facture set taxe1 = null where taxe1 = 0;";
            cmd.ExecuteNonQuery();
            SetProgress(5);
            SetQuantite(5.ToString() + "/10");
            cmd.CommandText = "update fournisseur_s_facture set taxe2 = null where taxe2 = 0;";
            cmd.ExecuteNonQuery();
            SetProgress(6);
            SetQuantite(6.ToString() + "/10");
            cmd.CommandText = "update fournisseur_s_facture set libelle_taxe1 = null where libelle_taxe1 = '';";
            cmd.ExecuteNonQuery();
            SetProgress(7);
            SetQuantite(7.ToString() + "/10");
            cmd.CommandText = "update fournisseur_s_facture set libelle_taxe2 = null where libelle_taxe2 = '';";
            cmd.ExecuteNonQuery();
            SetProgress(8);
            SetQuantite(8.ToString() + "/10");
            cmd.CommandText = "update fournisseur_s_facture set commentaire = null where commentaire = '';";
            cmd.ExecuteNonQuery();
            SetProgress(9);
            SetQuantite(9.ToString() + "/10");
            cmd.CommandText = "update fournisseur_s_facture set exchange_rate = null where exchange_rate = 0;";
            cmd.ExecuteNonQuery();
            SetProgress(10);
            SetQuantite(10.ToString() + "/10");

            cmd.Connection.Close();
        }

        /// <summary>
        /// Rebuilds subtotal, transport, return fees, discount and two taxes for each imported
        /// invoice from its GL lines, and adds a line to erreur for every invoice whose parts do
        /// not add up to its payable amount.
        /// </summary>
        private void AjouterTotauxFactureFournisseur(ref List<string> erreur)
        {
            // Every access to erreur is serialized on token.
            lock (token)
            {
                erreur.Add("Erreur :");
            }
            List<Fournisseur.FactureFournisseur> listeFacture = new List<Fournisseur.FactureFournisseur>();
            using (Connexion cx = new Connexion())
            {
                MySqlCommand cmd = cx.MySqlCommande;
                // Selects invoices whose amounts were never filled: zero subtotal and NULL
                // transport, return fees, discount and taxes, which is the state left by
                // MigrerPayableAcombaX.
                cmd.CommandText = "select * from fournisseur_s_facture where /*mode_inscription = 1 and*/ sous_total = 0 and transport is null and frais_retour is null and escompte is null and taxe1 is null and taxe2 is null;";
                cmd.Connection.Open();
                MySqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Columns are read by position, so this mapping depends on the column order of
                    // fournisseur_s_facture; position 25 is not read.
                    Fournisseur.FactureFournisseur facture = new Fournisseur.FactureFournisseur(reader.GetInt32(0), reader.GetString(1));
                    facture.IdFournisseur = reader.GetInt32(2);
                    facture.IdPayeA = reader.GetInt32(3);
                    facture.IdPayable = reader.GetInt32(4);
                    facture.IdPeriode = reader.GetInt32(5);
                    if (!reader.IsDBNull(6))
                        facture.IdTermePaiement = reader.GetInt32(6);
                    if (!reader.IsDBNull(7))
                        facture.IdTaxeGroupe = reader.GetInt32(7);
                    facture.IdCompteAchat = reader.GetInt32(8);
                    facture.Date = reader.GetDateTime(9);
                    facture.SousTotal = reader.GetDecimal(10);
                    if (!reader.IsDBNull(11))
                        facture.Transport = reader.GetDecimal(11);
                    if (!reader.IsDBNull(12))
                        facture.FraisRetour = reader.GetDecimal(12);
                    if (!reader.IsDBNull(13))
                        facture.Escompte = reader.GetDecimal(13);
                    if (!reader.IsDBNull(14))
                        facture.Taxe1 = reader.GetDecimal(14);
                    if (!reader.IsDBNull(15))
                        facture.Taxe2 = reader.GetDecimal(15);
                    if (!reader.IsDBNull(16))
                        facture.LibelleTaxe1 = reader.GetString(16);
                    if (!reader.IsDBNull(17))
                        facture.LibelleTaxe2 = reader.GetString(17);
                    if (!reader.IsDBNull(18))
                        facture.Commentaire = reader.GetString(18);
                    facture.ImpactGL = Convert.ToBoolean(reader.GetInt16(19));
                    facture.InscritGL = Convert.ToBoolean(reader.GetInt16(20));
                    if (!reader.IsDBNull(21))
                        facture.ExchangeRate = reader.GetDecimal(21);

                    facture.TypeFacture = (Fournisseur.FactureFournisseur.Type)reader.GetInt16(22);
                    if (!reader.IsDBNull(23))
                        facture.IdRequisition = reader.GetInt32(23);
                    if (!reader.IsDBNull(24))
                        facture.IdAppelService = reader.GetInt32(24);
                    facture.Renverser = Convert.ToBoolean(reader.GetInt16(26));
                    facture.ModeInscription = Convert.ToBoolean(reader.GetInt16(27));
                    facture.Retenir = Convert.ToBoolean(reader.GetInt16(28));
                    listeFacture.Add(facture);
                }
                cmd.Connection.Close();
            }

            List<Taxe> lstTaxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetLstTaxe();
            int iCountCompte = 0;
            SetMax(listeFacture.Count);
            foreach(Fournisseur.FactureFournisseur f in listeFacture)
            {
                // The payable setup supplies the account ids used to classify each GL line below.
                Payable p = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(f.IdPayable);
                List<GL> lgl = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFactureGL(f.IdFacture);
                decimal sousTotal = 0;
                decimal sousTotalCredit = 0;
                decimal transport = 0;
                decimal fraisRetour = 0;
                decimal escompte = 0;
                decimal totalParLigne = 0;
                decimal totalFacture = 0;
                string libelle1 = string.Empty;
                decimal montant1 = 0;
                string libelle2 = string.Empty;
                decimal montant2 = 0;
                Dictionary<int, decimal> lstGroupTaxeNonUtiliser = new Dictionary<int, decimal>();
                // The line on the payable's accounts-payable account holds the invoice total; it
                // is removed so it is not counted again as a subtotal line.
                GL factureMontantTotal = lgl.Find(c => c.IdCompte == p.IdCompteAPayer);
                if (factureMontantTotal != null)
                {
                    totalFacture = factureMontantTotal.Montant;
                    lgl.Remove(factureMontantTotal);
                }
                foreach (GL l in lgl)
                {
                    // The checks run in order: transport, return fees, either discount account,
                    // tax, and otherwise subtotal. A line is counted in the first bucket that
                    // matches.
                    if (l.IdCompte == p.IdCompteTransport)
                        transport += l.GetMontant(false);
                    else if (l.IdCompte == p.IdCompteFraisRetour)
                        fraisRetour += l.GetMontant(false);
                    else if (l.IdCompte == p.IdCompteEscompte || l.IdCompte == p.IdCompteEscomptePose)
                        escompte += l.GetMontant(false);
                    else if (lstTaxe.Count(t => t.IdComptePaye == l.IdCompte) > 0 && (lstGroupTaxeNonUtiliser.ContainsKey(l.IdCompte) || lstGroupTaxeNonUtiliser.Count < 2))
                    {//unicité des comptes dans le dictionary
                        // At most two distinct tax accounts are kept; the second condition lets an
                        // account already in the dictionary keep adding, but a third distinct tax
                        // account falls through to the subtotal.
                        if (lstGroupTaxeNonUtiliser.ContainsKey(l.IdCompte))
                            lstGroupTaxeNonUtiliser[l.IdCompte] += l.GetMontant(false);
                        else
                            lstGroupTaxeNonUtiliser.Add(l.IdCompte, l.GetMontant(false));
                    }
                    else
                    {
                        // Subtotal lines are summed separately by debit and credit, and the net is
                        // taken below.
                        if (l.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            sousTotal += l.GetMontant(true);
                        else if (l.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            sousTotalCredit += l.GetMontant(true);
                    }
                }

                // For example debits of 120 and a credit of 20 give totalParLigne 100.
                totalParLigne = sousTotal - sousTotalCredit;

                // The invoice's tax group decides which tax is Taxe1 and which is Taxe2 through
                // each tax's Ordre, and provides the labels.
                Taxe.Groupe g = null;
                if (f.IdTaxeGroupe.HasValue && f.IdTaxeGroupe.Value > 0)
                    g = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(f.IdTaxeGroupe.Value);
                if (g != null)
                {
                    foreach (Taxe t in g.LstTaxes)
                    {
                        if (lstGroupTaxeNonUtiliser.ContainsKey(t.IdComptePaye))
                        {
                            if (t.Ordre == 1)
                            {
                                montant1 += lstGroupTaxeNonUtiliser[t.IdComptePaye];
                                libelle1 = t.Abreviation;
                            }
                            else if (t.Ordre == 2)
                            {
                                montant2 += lstGroupTaxeNonUtiliser[t.IdComptePaye];
                                libelle2 = t.Abreviation;
                            }
                            // Taxes matched to the group are removed so that only unmatched tax
                            // accounts remain for the fallback below.
                            lstGroupTaxeNonUtiliser.Remove(t.IdComptePaye);
                        }
                    }
                }
                // Tax accounts not in the group have no label; the first one enumerated goes to
                // Taxe1 and any further one to Taxe2.
                int iCountTaxe = 1;
                foreach (KeyValuePair<int, decimal> kvp in lstGroupTaxeNonUtiliser)
                {
                    if (iCountTaxe == 1)
                        montant1 += kvp.Value;
                    else
                        montant2 += kvp.Value;
                    iCountTaxe++;
                }

                decimal totalCalsule = Math.Abs(totalParLigne) + Math.Abs(transport) - Math.Abs(escompte) + Math.Abs(montant1) + Math.Abs(montant2);
                // Absolute values are compared so that credit notes, whose amounts carry the
                // opposite sign, follow the same rule as invoices.
                if (totalCalsule != Math.Abs(totalFacture))
                {
                    lock (token)
                    {
                        erreur.Add(string.Format("St = {0} Tr = {1} re = {2} Esc = {3} Tx1 = {4} Tx2 = {5} Total = {6}", totalParLigne, transport, fraisRetour, escompte, montant1, montant2, totalFacture));
                    }
                }
                else
                {
                    // All amounts are stored as positive values, and the invoice type already
                    // tells whether it is a credit; UpdateTotaux is reached only when the parts
                    // match the total.
                    f.SousTotal = Math.Abs(totalParLigne);
                    f.Transport = Math.Abs(transport);
                    f.FraisRetour = Math.Abs(fraisRetour);
                    f.Escompte = Math.Abs(escompte);
                    f.Taxe1 = Math.Abs(montant1);
                    f.Taxe2 = Math.Abs(montant2);
                    f.LibelleTaxe1 = libelle1;
                    f.LibelleTaxe2 = libelle2;
                    f.UpdateTotaux();
                }
                iCountCompte++;
                SetProgress(iCountCompte);
                SetQuantite(iCountCompte.ToString() + "/" + listeFacture.Count.ToString());
            }
        }
    }
}
