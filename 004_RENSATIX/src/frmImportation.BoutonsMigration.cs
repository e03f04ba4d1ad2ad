/*
 * Buttons on the import form that run data migration and repair jobs against the application's
 * database. The two subtotal handlers first read the matching invoices into a list and close that
 * reader. For each invoice they then recompute the subtotal from its detail lines, get tax amounts
 * for that subtotal, and write the result back on a fresh connection. Most other handlers start a
 * named routine on a new Thread held in the shared newThread field, which only keeps the most
 * recent thread started by any of them. A few handlers do their work directly on the UI thread:
 * the account-age XML exports, the missing-exercise generator, the payable invoice check, the
 * fully-paid supplier invoice routine and the payment-mode and tax script.
 */
namespace RENSATIX
{
    using System.Windows.Forms;
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.IO;
    using static RENSATIX.Comptabilite.Fournisseur;
    using RENSATIX.Comptabilite;
    using Entites;
    using System.Data;
    using System.Data.OleDb;
    using System.Security.Cryptography.X509Certificates;
    using Dapper;
    using static RENSATIX.Entites.Transaction;
    using static RENSATIX.Comptabilite.Exercice;
    using System.Threading;
    using System.Windows;
    using static System.Windows.Forms.VisualStyles.VisualStyleElement;
    using System.Security.Cryptography;
    using Facture = RENSATIX.Entites.Transaction.Facture;

    public partial class frmImportation : Form
    {
        /// <summary>
        /// Rebuilds sous_total, both tax amounts and both tax labels for invoices that the query
        /// finds with a null numero_acomba and a zero sous_total, all on the UI thread.
        /// </summary>
        private void btnRemettreSousTotal_Click(object sender, EventArgs e)
        {
            // AppStarting shows that work is under way while the loop blocks the form; the cursor
            // goes back to Default only after the last update.
            this.Cursor = Cursors.AppStarting;

            // Invoices are collected first so the reader and its connection are closed before the
            // per-invoice lookups and updates open their own connections.
            List<Facture> lstFact = new List<Facture>();

            using (Connexion conn = new Connexion(true))
            {
                // With select *, the reader ordinals below depend on the table's column order, and
                // columns 0 to 13 must line up with the Facture constructor arguments.
                conn.MySqlCommande.CommandText = $"select * from transactions_facture where numero_acomba is null and sous_total = 0;";
                conn.MySqlCommande.Connection.Open();
                var dr = conn.MySqlCommande.ExecuteReader();

                while (dr.Read())
                {
                    string idUsagerCreation = null;
                    // Nullable columns are checked with IsDBNull because the typed getters throw
                    // on DBNull. Columns 0, 1, 2, 4 to 9 and 11 are read directly, so a null in
                    // any of them raises an exception.
                    if (!dr.IsDBNull(3))
                        idUsagerCreation = dr.GetString(3);

                    string note = null;

                    if (!dr.IsDBNull(10))
                        note = dr.GetString(10);

                    bool? convTPS = null;

                    // The TPS conversion flag is stored as a small integer, and Convert.ToBoolean
                    // maps 0 to false and any other value to true.
                    if (!dr.IsDBNull(12))
                        convTPS = Convert.ToBoolean(dr.GetInt16(12));

                    decimal? tauxTaxeTPSAxeComptable = null;

                    if (!dr.IsDBNull(13))
                        tauxTaxeTPSAxeComptable = dr.GetDecimal(13);

                    // The last constructor argument is passed as 0 for every invoice read here.
                    lstFact.Add(new Facture(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), idUsagerCreation, dr.GetDateTime(4), dr.GetDecimal(5), dr.GetDecimal(6), dr.GetDecimal(7), dr.GetString(8), dr.GetString(9), note, (Facture.TypeDeFacture)dr.GetInt16(11), convTPS, tauxTaxeTPSAxeComptable, 0));
                }

                conn.MySqlCommande.Connection.Close();
            }

            // Each invoice costs its own detail query, transaction lookup, taxable-total query and
            // update connection, so run time grows linearly with the invoice count.
            foreach (Facture f in lstFact)
            {
                List<Entites.Transaction.Detail> ld = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParFacture(f.IdFacture, null, null);

                // Each detail line adds quantity times discounted unit price. The discounted price
                // is rounded to cents first, and the line total is rounded again. A missing
                // quantity, price or discount counts as 0, and an invoice with no details sums to
                // 0. Example: price 12.35 with discount 0.15 gives 12.35 - 1.8525 = 10.4975, which
                // rounds to 10.50; with quantity 3 the line is 31.50.
                decimal sousTotal = ld.Sum(dd =>
                {
                    decimal qte = dd.QteVendue.HasValue ? dd.QteVendue.Value : 0;
                    decimal prix = dd.Prix.HasValue ? dd.Prix.Value : 0;
                    decimal escompte = dd.Escompte.HasValue ? dd.Escompte.Value : 0;
                    // AwayFromZero sends a trailing half cent up, so 10.005 becomes 10.01, instead
                    // of Math.Round's default rounding to even.
                    return Math.Round(qte * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                });

                // The transaction is loaded only so its IdTransaction can be passed to the tax
                // calculation.
                Entites.Transaction tt = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(f.IdTransaction, null, null, true);
                // The invoice's taxable amount is passed, along with the recomputed subtotal and
                // transaction id, to the calculation that yields the tax amounts and labels.
                decimal taxableAjuste = Singleton.GetInstance.GetDatabase.GetFacturation.GetTotauxTaxableParIdFacture(f.IdFacture, false, null, null);
                Entites.GetDatabase.StructTotaux totaux = Comptabilite.MethodesComptabilite.GetTotauxParSousTotal(sousTotal, taxableAjuste, tt.IdTransaction);

                using (Connexion conn = new Connexion(true))
                {
                    // Each invoice gets a new connection, and its values are bound as parameters
                    // rather than built into the SQL text.
                    conn.MySqlCommande.Parameters.Add("@idFact", System.Data.DbType.Int32).Value = f.IdFacture;
                    conn.MySqlCommande.Parameters.Add("@st", System.Data.DbType.Decimal).Value = sousTotal;
                    conn.MySqlCommande.Parameters.Add("@tx1", System.Data.DbType.Decimal).Value = totaux.taxe1;
                    conn.MySqlCommande.Parameters.Add("@tx2", System.Data.DbType.Decimal).Value = totaux.taxe2;
                    conn.MySqlCommande.Parameters.Add("@lbl1", System.Data.DbType.String).Value = totaux.libelleTaxe1;
                    conn.MySqlCommande.Parameters.Add("@lbl2", System.Data.DbType.String).Value = totaux.libelleTaxe2;

                    conn.MySqlCommande.CommandText = $"update transactions_facture set sous_total = @st, taxe1 = @tx1, taxe2 = @tx2, libelle_taxe1 = @lbl1, libelle_taxe2 = @lbl2 where idtransactions_facture = @idFact;";
                    conn.MySqlCommande.Connection.Open();
                    conn.MySqlCommande.ExecuteNonQuery();
                    conn.MySqlCommande.Connection.Close();
                    // Clearing the parameters after execution leaves the command with no bound
                    // names.
                    conn.MySqlCommande.Parameters.Clear();
                }
            }

            this.Cursor = Cursors.Default;

            // The message appears only after every invoice has been processed. An exception in any
            // step stops the loop, so earlier invoices stay updated and later ones are left as
            // they were.
            MessageBox.Show("Terminé");
        }

        /// <summary>
        /// Applies the same recomputation as btnRemettreSousTotal_Click to a different set of
        /// invoices, and writes only sous_total, taxe1 and taxe2, leaving the label columns
        /// unchanged.
        /// </summary>
        private void button1_Click_2(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;

            List<Facture> lstFact = new List<Facture>();

            using (Connexion conn = new Connexion(true))
            {
                // The subquery repeats the C# line formula, using decimal(10,2) casts in place of
                // Math.Round. An invoice with no details gets a null sum, so the <> test is not
                // true and the invoice is skipped. Invoices also need at least one detail with
                // escompte above 0. A null numero_acomba fails the <> 'N/A' test as well.
                conn.MySqlCommande.CommandText = $"select * from transactions_facture as f " +
                                                 $"where f.sous_total<> " +
                                                 $"(select sum(cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)) )  " +
                                                 $"from transactions_detail as dtl where dtl.idfacture = f.idtransactions_facture) " +
                                                 $"and ifnull((select count(dtl.idtransactions_detail) from transactions_detail as dtl where dtl.idfacture = f.idtransactions_facture and dtl.escompte > 0), 0) > 0 " +
                                                 $"and f.numero_acomba <> 'N/A';";

                conn.MySqlCommande.Connection.Open();
                var dr = conn.MySqlCommande.ExecuteReader();

                while (dr.Read())
                {
                    string idUsagerCreation = null;
                    if (!dr.IsDBNull(3))
                        idUsagerCreation = dr.GetString(3);

                    string note = null;

                    if (!dr.IsDBNull(10))
                        note = dr.GetString(10);

                    bool? convTPS = null;

                    if (!dr.IsDBNull(12))
                        convTPS = Convert.ToBoolean(dr.GetInt16(12));

                    decimal? tauxTaxeTPSAxeComptable = null;

                    if (!dr.IsDBNull(13))
                        tauxTaxeTPSAxeComptable = dr.GetDecimal(13);

                    lstFact.Add(new Facture(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), idUsagerCreation, dr.GetDateTime(4), dr.GetDecimal(5), dr.GetDecimal(6), dr.GetDecimal(7), dr.GetString(8), dr.GetString(9), note, (Facture.TypeDeFacture)dr.GetInt16(11), convTPS, tauxTaxeTPSAxeComptable, 0));
                }

                conn.MySqlCommande.Connection.Close();
            }

            // Shows how many invoices matched; answering No returns before any update is made.
            if (MessageBox.Show(lstFact.Count.ToString(), "Count", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            foreach (Facture f in lstFact)
            {
                List<Entites.Transaction.Detail> ld = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParFacture(f.IdFacture, null, null);

                decimal sousTotal = ld.Sum(dd =>
                {
                    decimal qte = dd.QteVendue.HasValue ? dd.QteVendue.Value : 0;
                    decimal prix = dd.Prix.HasValue ? dd.Prix.Value : 0;
                    decimal escompte = dd.Escompte.HasValue ? dd.Escompte.Value : 0;
                    return Math.Round(qte * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                });

                Entites.Transaction tt = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(f.IdTransaction, null, null, true);
                decimal taxableAjuste = Singleton.GetInstance.GetDatabase.GetFacturation.GetTotauxTaxableParIdFacture(f.IdFacture, false, null, null);
                Entites.GetDatabase.StructTotaux totaux = Comptabilite.MethodesComptabilite.GetTotauxParSousTotal(sousTotal, taxableAjuste, tt.IdTransaction);

                using (Connexion conn = new Connexion(true))
                {
                    conn.MySqlCommande.Parameters.Add("@idFact", System.Data.DbType.Int32).Value = f.IdFacture;
                    conn.MySqlCommande.Parameters.Add("@st", System.Data.DbType.Decimal).Value = sousTotal;
                    conn.MySqlCommande.Parameters.Add("@tx1", System.Data.DbType.Decimal).Value = totaux.taxe1;
                    conn.MySqlCommande.Parameters.Add("@tx2", System.Data.DbType.Decimal).Value = totaux.taxe2;

                    conn.MySqlCommande.CommandText = $"update transactions_facture set sous_total = @st, taxe1 = @tx1, taxe2 = @tx2 where idtransactions_facture = @idFact;";
                    conn.MySqlCommande.Connection.Open();
                    conn.MySqlCommande.ExecuteNonQuery();
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                }
            }

            this.Cursor = Cursors.Default;

            MessageBox.Show("Terminé");
        }

        /// <summary>
        /// Each of these handlers returns at once. A Thread created without setting IsBackground is
        /// a foreground thread, so an unfinished job keeps the process alive after the form closes.
        /// </summary>
        private void btnMigrerExerciceEtPeriode_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerExerciseAndPeriod()
            );

            newThread.Start();
        }

        private void btnMigrerDevise_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerDevise()
            );

            newThread.Start();
        }

        private void btnMigrerCompteGL_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerCompteGL()
            );

            newThread.Start();
        }

        private void btnMigrerRecevable_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerRecevable()
            );

            newThread.Start();
        }

        private void btnMigrerPayable_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerPayable()
            );

            newThread.Start();
        }

        private void btnMigrerClientRecevable_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerClientRecevable()
            );

            newThread.Start();
        }

        /// <summary>
        /// chkParAnnee chooses between MigrerEcritureComptable and
        /// MigrerEcritureComptableParExercice; either one runs on its own thread.
        /// </summary>
        private void btnMigrerecritureComptable_Click(object sender, EventArgs e)
        {
            if (!chkParAnnee.Checked)
            {
                newThread = new Thread
                (
                    () => MigrerEcritureComptable()
                );

                newThread.Start();
            }
            else
            {
                newThread = new Thread
                (
                    () => MigrerEcritureComptableParExercice()
                );

                newThread.Start();
            }
        }

        private void btnMigrerInscriptionClient_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerInscriptionClient()
            );

            newThread.Start();
        }

        private void btnPmtInsClientManquant_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerPaiementInscriptionClientManquant()
            );

            newThread.Start();
        }

        private void btnMigrerTermePaiement_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerTermePaiement()
            );

            newThread.Start();
        }

        private void btnChampsManquantTransaction_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerChampManquantsTransactions()
            );

            newThread.Start();
        }

        private void btnMigrerChampManquantTaxe_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerChampManquantsTaxe()
            );

            newThread.Start();
        }

        private void btnMigrerChampsManquantsPaiements_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerChampManquantsPaiement()
            );

            newThread.Start();
        }

        private void btnMigrerFactureNonTrans_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerFactureNonTransfere()
            );

            newThread.Start();
        }

        private void btnGenererGlPaiement_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerGenererGlPaiement()
            );

            newThread.Start();
        }

        /// <summary>
        /// Runs on the UI thread, so the form does not respond to input until AgeDesComptes_Xml
        /// returns.
        /// </summary>
        private void btnAgeDesComptes_Click(object sender, EventArgs e)
        {
            AgeDesComptes_Xml();
        }

        private void btnAgeDesComptes2_Click(object sender, EventArgs e)
        {
            AgeDesComptes_Xml2();
        }

        /// <summary>
        /// AgeDesComptes2 runs on a separate thread, unlike the two XML handlers above.
        /// </summary>
        private void btnMigrerAgeDesComptes2_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => AgeDesComptes2()
            );

            newThread.Start();
        }

        private void btnMigrerChampManquantFourn_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerChampManquantFourn()
            );

            newThread.Start();
        }

        private void btnMigrerFactureFournisseur_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerPayableAcombaX()
            );

            newThread.Start();
        }

        private void btnMigrerFactureRensatix_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerPayableRensatix()
            );

            newThread.Start();
        }

        private void btnMigrerPmtFournisseur_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerPaiementFournisseur()
            );

            newThread.Start();
        }

        private void btnMigrerContactDepotDirect_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerContactDepotDirect()
            );

            newThread.Start();
        }

        private void btmMigrerNumAcombaPayableFourn_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerNumAcombaPayableFourn()
            );

            newThread.Start();
        }

        private void btnInscritGLPayableFourn_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => InscritGLFalsePayableFourn()
            );

            newThread.Start();
        }

        /// <summary>
        /// Checks each payable entry read from the external source against the local suppliers and
        /// supplier invoices, and writes the unmatched ones to a text file. It inserts nothing and
        /// runs on the UI thread.
        /// </summary>
        private void btnMigrerFactureManquantePayableFourn_Click(object sender, EventArgs e)
        {
            // Both local lists are loaded once and searched in memory with Find, which scans the
            // list for every entry.
            List<FactureFournisseur> localLst = Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetLstFacture();
            List<Comptabilite.Fournisseur> lstFourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(false, null, null, true);

            Data.acombax.DevKey = "YOUR_DEV_KEY";
            Data.acombax.Login("supervisor", "YOUR_PASSWORD", new Parametre().SocieteAcomba);
            var query = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.APEntry>();
            // AddInclude loads each entry's Supplier, whose Number is used below for the supplier
            // match.
            query.AddInclude(q => q.Supplier);

            List<WELMEVEX.Acomba.PocoContext.APEntry> lst = new List<WELMEVEX.Acomba.PocoContext.APEntry>();

            // If the read fails, the exception message is shown and the handler ends before any
            // progress update or file output.
            try
            {
                lst = Data.acombax.Read(query).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            

            int i = 0;

            SetMax(lst.Count);

            string erreurs = string.Empty;

            foreach (var entry in lst)
            {
                i++;

                // A supplier matches when its Numero equals the entry's supplier number; Find
                // returns the first such supplier.
                Comptabilite.Fournisseur fourn = lstFourn.Find(f => f.Numero == entry.Supplier.Number);

                if (fourn == null)
                {
                    // An entry with no local supplier is logged as its entry number alone, one per
                    // line.
                    erreurs += string.Format("{0}\n", entry.Number);
                    continue;
                }

                // An invoice matches only when both the supplier id and the invoice number are
                // equal.
                FactureFournisseur fact = localLst.Find(f => f.IdFournisseur == fourn.IdFournisseur && f.Numero == entry.Number);

                if (fact == null)
                {
                    // Example: entry F-1001 from supplier 200, which exists locally but has no
                    // local invoice F-1001, is logged as "F-1001 - 200".
                    erreurs += string.Format("{0} - {1}\n", entry.Number, fourn.Numero);
                    continue;
                }

                // Progress advances only for entries matched on both counts, so the bar stops
                // short of its maximum whenever entries are logged.
                SetProgress(i);
                SetQuantite(i.ToString() + "/" + lst.Count.ToString());
            }

            var saveD = new SaveFileDialog();

            // Cancel discards the report. If every entry matched, an empty file is written.
            if (saveD.ShowDialog().Equals(DialogResult.Cancel))
                return;

            File.WriteAllText(saveD.FileName, erreurs);
        }

        private void btnMigrerConciliationBancaire_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerConciliationBancaire()
            );

            newThread.Start();
        }

        private void btnMigrerParametrageTaxe_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerParametrageDeclarationTaxe()
            );

            newThread.Start();
        }

        private void btnMigrerPaiementClient_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerPaiementClient()
            );

            newThread.Start();
        }

        private void btnMigrerAgeCompte_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => AgeDesComptes()
            );

            newThread.Start();
        }

        private void btnMigrerTotauxPayable_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerTotauxPayable()
            );

            newThread.Start();
        }

        private void btnMigrerFactureManquantInsClient_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => MigrerFactureManquantInscriptionClient()
            );

            newThread.Start();
        }

        private void btnMigrerExerciceManquant_Click(object sender, EventArgs e)
        {
            // InputBox returns an empty string on cancel, so blank or non-integer input ends the
            // handler before anything is created.
            string debut = Microsoft.VisualBasic.Interaction.InputBox("Entrez la première année des exercices manquantes", "", "");

            if (string.IsNullOrWhiteSpace(debut))
                return;

            int premiere;
            if (!int.TryParse(debut, out premiere))
                return;

            // Exercises are sorted by Debut, and the earliest one becomes the model, so at least
            // one exercise must exist.
            List<Comptabilite.Exercice> localLst = Singleton.GetInstance.GetDatabase.GetExercice.GetLstExercice();
            localLst = localLst.OrderBy(ex => ex.Debut).ToList();

            Comptabilite.Exercice modele = localLst[0];

            List<Comptabilite.Exercice.Periode> lstPeriode = Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriodeParExercice(modele.IdExercice);

            // Creates one exercise for each year from premiere up to the year before the model's
            // start; a premiere at or after that year creates none. Example: a model running
            // 2018-04-01 to 2019-03-31 with premiere 2015 gives 2015, 2016 and 2017, with diffAns
            // -3, -2 and -1.
            for (int i = premiere; i < modele.Debut.Year; i++)
            {
                int diffAns = i - modele.Debut.Year;

                // The name uses the shifted start year, in English when Langue.IsAnglais is true
                // and in French otherwise. The dates passed here are replaced on the next two
                // lines.
                Comptabilite.Exercice newExercice = new Comptabilite.Exercice(0, 0, (!Langue.IsAnglais() ? string.Format("Exercice {0}", modele.Debut.AddYears(diffAns).Year) : string.Format("Fiscal year {0}", modele.Debut.AddYears(diffAns).Year)), modele.Debut, modele.Fin, 1, 1, false);
                newExercice.Debut = new DateTime(modele.Debut.AddYears(diffAns).Year, newExercice.Debut.Month, newExercice.Debut.Day);
                // The end day comes from DaysInMonth so a month end stays a month end: a March
                // 2019 end with diffAns -3 becomes 2016-03-31, and a February end in 2016 becomes
                // the 29th.
                newExercice.Fin = new DateTime(modele.Fin.AddYears(diffAns).Year, newExercice.Fin.Month, DateTime.DaysInMonth(modele.Fin.AddYears(diffAns).Year, newExercice.Fin.Month));
                // The periods below are built with newExercice.IdExercice as it stands after this
                // Insert.
                newExercice.Insert();

                // Each model period is copied with its Ordre and Description, and its start is
                // shifted by diffAns.
                foreach (Comptabilite.Exercice.Periode p in lstPeriode)
                {
                    Comptabilite.Exercice.Periode newPeriod = new Comptabilite.Exercice.Periode(0, newExercice.IdExercice, p.Ordre, p.Debut, p.Fin, p.Description, false);
                    newPeriod.Debut = new DateTime(p.Debut.AddYears(diffAns).Year, p.Debut.Month, p.Debut.Day);
                    // Only periods with Ordre above 0 get a shifted month-end Fin; a period with
                    // Ordre 0 keeps the model's Fin as passed to the constructor.
                    if (newPeriod.Ordre > 0)
                        newPeriod.Fin = new DateTime(p.Fin.AddYears(diffAns).Year, p.Fin.Month, DateTime.DaysInMonth(p.Fin.AddYears(diffAns).Year, p.Fin.Month));
                    newPeriod.Insert();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread rather than on newThread.
        /// </summary>
        private void btnMigrerFactFournPayerEnEntier_Click(object sender, EventArgs e)
        {
            MigrerFactFournPayerEnEntier();
        }

        private void btnDoublonNumeroEcritureComptable_Click(object sender, EventArgs e)
        {
            newThread = new Thread
            (
                () => DoublonNumeroEcritureComptable()
            );

            newThread.Start();
        }

        /// <summary>
        /// Shows a pre-migration instruction and copies the same SQL to the clipboard. The first
        /// query lists the names of payment modes used by payments but not linked in
        /// recevable_mode_paiement. The second, inside an SQL comment, lists payment mode ids used
        /// by payments but missing from mode_paiement_s.
        /// </summary>
        private void lblCliquezMoi_Click(object sender, EventArgs e)
        {
            string titre = "Avant migration des écritures comptables pour paiements existant";
            string message = "Doit absolument runner ce script et pour tous modes de paiement trouvés, aller les configurer dans les recevables.\n\nScript (copié dans le clipboard) : \n\nselect mp.nom from transactions_paiement as pmt join mode_paiement_s as mp on mp.idmode_paiement = pmt.idmode_paiement left join recevable_mode_paiement as dtl on dtl.idmode_paiement = pmt.idmode_paiement where dtl.idrecevable is null group by pmt.idmode_paiement;" +
                            $"/*select pmt.idmode_paiement from transactions_paiement as pmt left join mode_paiement_s as mp on mp.idmode_paiement = pmt.idmode_paiement where mp.idmode_paiement is null group by pmt.idmode_paiement;*/";
            MessageBox.Show(message, titre);
            Clipboard.SetText("select mp.nom from transactions_paiement as pmt join mode_paiement_s as mp on mp.idmode_paiement = pmt.idmode_paiement left join recevable_mode_paiement as dtl on dtl.idmode_paiement = pmt.idmode_paiement where dtl.idrecevable is null group by pmt.idmode_paiement;" +
                            $"/*select pmt.idmode_paiement from transactions_paiement as pmt left join mode_paiement_s as mp on mp.idmode_paiement = pmt.idmode_paiement where mp.idmode_paiement is null group by pmt.idmode_paiement;*/");
        }

        private void btnMigrerModePmtEtTaxes_Click(object sender, EventArgs e)
        {
            // Answering No returns before anything touches the database.
            if (MessageBox.Show("Vous devez avoir fait la synchronisation des modes de paiment et taxes acombaX avant ce processus. Désirez-vous continuer?", "*** Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            using (Connexion conn = new Connexion(true))
            {
                // Sends four inserts in one command, and their order matters: taxe_s must be
                // filled before taxe_s_groupe_detail looks up idtaxe by numero, taking the first
                // match with limit 1. Payment type strings map to codes 0 to 7, and an unmatched
                // type gets 5, the same code as Web. An empty French description falls back to
                // DescriptionAn. Because DISTINCT applies to the whole selected row, one tax
                // number listed with different descriptions or rates yields several taxe_s rows.
                conn.MySqlCommande.CommandText = $"insert into mode_paiement_s select idmodepaiement, if (descriptionfr = '', DescriptionAn, descriptionfr), if (type = 'PaymentModeType.Cash', 0, if (type = 'PaymentModeType.Check', 1, if (type = 'PaymentModeType.DirectPayment', 2, if (type = 'PaymentModeType.DirectDeposit', 3, if (type = 'PaymentModeType.CreditCard', 4, if (type = 'PaymentModeType.Web', 5, if (type = 'PaymentModeType.User', 6, if (type = 'PaymentModeType.PreAuthorizedDebit', 7, 5)))))))), 1, 0, NULL from modepaiement;" +
                                                 $"insert into taxe_s(numero, description, abbreviation, numero_taxe_entreprise, taux, idcompte_percue, idcompte_paye, iddevise, inclure_declaration_tps, inclure_declaration_tvq) select distinct(t.numero), t.description, '', null, cast(t.taxrate as decimal(5, 5)), 0, 0, 102, 0, 0 from groupetaxes_detail as t;" +
                                                 $"insert into taxe_s_groupe select idgroupetaxes, abreviation, description, '', 1, 0, null from groupetaxes;" +
                                                 $"insert into taxe_s_groupe_detail select dtl.idgrouptaxes, (select t.idtaxe from taxe_s as t where t.numero = dtl.numero limit 1), dtl.ordre from groupetaxes_detail as dtl;";
                conn.MySqlCommande.Connection.Open();
                conn.MySqlCommande.ExecuteNonQuery();
                conn.MySqlCommande.Connection.Close();
            }

            MessageBox.Show("Script complété");
        }
    }
}
