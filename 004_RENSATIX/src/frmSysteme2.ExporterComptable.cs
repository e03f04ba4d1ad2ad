/*
 * Exports the company's accounting records as PDF files into three folder trees under the given
 * path: customer receivables, supplier payables, and accounting entries with financial reports.
 * One MySQL connection is opened at the start, and its command is passed to each load that takes
 * one. Source lists are loaded in bulk before each loop, so the loops only filter them in memory.
 * Receivables and payables are sorted by date and written into year and month subfolders. Entries
 * are written per fiscal year and per closed period, followed by four financial reports for each
 * fiscal year. Progress goes to a status label and a progress bar through BeginInvoke, and the
 * method returns early once the form's window handle no longer exists.
 */
using ClosedXML.Excel;
using ControlesRensatix;
using CsvHelper;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using Ionic.Zip;
using Microsoft.Web.WebView2.WinForms;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Qios.DevSuite.Components.Ribbon;
using ShopifySync;
using Svg;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.ConstrainedExecution;
using System.ServiceModel;
using System.ServiceProcess;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmSysteme2 : QRibbonForm
    {
        /// <summary>
        /// Runs three sections in a fixed order: receivables, payables, then accounting entries. A
        /// section only starts once the previous one has finished. Every folder level is created on
        /// demand, so an existing export tree is reused. Files with the same name are written into
        /// it again.
        /// </summary>
        private void ExporterComptable(string path)
        {
            string path_recevable = path + "//recevable";
            string path_payable = path + "//payable";
            string path_ecriture = path + "//ecriture comptable";
            // Only the receivable and entry folder names change in English. The payable folder
            // keeps the same name in both languages.
            if (Langue.IsAnglais())
            {
                path_recevable = path + "//receivable";
                path_ecriture = path + "//accounting entry";
            }
            // Each Exists check guards a CreateDirectory call, so calling the method again on the
            // same root does not fail on folders that already exist.
            if (!Directory.Exists(path_recevable)) Directory.CreateDirectory(path_recevable);
            if (!Directory.Exists(path_payable)) Directory.CreateDirectory(path_payable);
            if (!Directory.Exists(path_ecriture)) Directory.CreateDirectory(path_ecriture);

            // The connection and its command live for the whole export, across all three sections.
            // The early returns below leave through this using block.
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand mySqlCommand = connexion.MySqlCommande;
                mySqlCommand.Connection.Open();

                // BeginInvoke needs a window handle. Each status or progress update is therefore
                // preceded by this check, and the whole export stops as soon as the form no longer
                // has a handle.
                if (!IsHandleCreated) return;
                // BeginInvoke queues the update on the thread that owns the control and returns at
                // once. The label may change slightly after the code that follows has started.
                lblStatutExportCie.BeginInvoke((MethodInvoker)delegate ()
                {
                    lblStatutExportCie.Text = !Langue.IsAnglais() ? "Chargement..." : "Loading...";
                });

                // Front (recto) templates are loaded through the open command. The verso templates
                // on the next line come from a call that does not take it.
                List<RENSATIX.Comptabilite.Template> lstTemplateClient = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetTemplate.GetLstTemplatesParType(mySqlCommand, RENSATIX.Comptabilite.Template.Type.conditionsDeVente, Auth.Usager.Id);
                List<RENSATIX.Comptabilite.Template> lstTemplateClientVerso = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(RENSATIX.Comptabilite.Template.Type.conditionsDeVenteVerso, Auth.Usager.Id);

                // Each of the four lookups picks the template flagged as the default for its
                // document kind. Sales slips and invoices each get a front and a verso template.
                RENSATIX.Comptabilite.Template templateClientBV = lstTemplateClient.Find(delegate (RENSATIX.Comptabilite.Template a) { return a.AffichageDefault == RENSATIX.Comptabilite.Template.AffichageParDefault.bonDeVente; });
                RENSATIX.Comptabilite.Template templateClientFacture = lstTemplateClient.Find(delegate (RENSATIX.Comptabilite.Template a) { return a.AffichageDefault == RENSATIX.Comptabilite.Template.AffichageParDefault.facture; });
                RENSATIX.Comptabilite.Template templateClientBVVerso = lstTemplateClientVerso.Find(delegate (RENSATIX.Comptabilite.Template a) { return a.AffichageDefault == RENSATIX.Comptabilite.Template.AffichageParDefault.bonDeVente; });
                RENSATIX.Comptabilite.Template templateClientFactureVerso = lstTemplateClientVerso.Find(delegate (RENSATIX.Comptabilite.Template a) { return a.AffichageDefault == RENSATIX.Comptabilite.Template.AffichageParDefault.facture; });
                
                // When no template carries the default flag, the first one in the list is used
                // instead. An empty list leaves the variable null, and the matching id below is
                // then not assigned.
                if (templateClientBV == null && lstTemplateClient.Count > 0) templateClientBV = lstTemplateClient.First();
                if (templateClientFacture == null && lstTemplateClient.Count > 0) templateClientFacture = lstTemplateClient.First();
                if (templateClientBVVerso == null && lstTemplateClientVerso.Count > 0) templateClientBVVerso = lstTemplateClientVerso.First();
                if (templateClientFactureVerso == null && lstTemplateClientVerso.Count > 0) templateClientFactureVerso = lstTemplateClientVerso.First();

                // Sales slips, invoices and registrations feed the receivable export. The full
                // transaction list is only used to resolve credit invoices.
                List<RENSATIX.Entites.Transaction> client_bvs = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstBonsDeVenteDesDixDernieresAnnees(mySqlCommand);
                List<RENSATIX.Entites.Transaction.Facture> client_factures = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstFacturesDixDernieresAnnees(mySqlCommand);
                List<RENSATIX.Comptabilite.Client.InscriptionClient> client_inscriptions = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetLstInscriptionDesDixDernieresAnnees(mySqlCommand);
                List<RENSATIX.Entites.Transaction> client_transactions = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstTransactions(mySqlCommand);

                if (!IsHandleCreated) return;
                pgbExporterCie.BeginInvoke((MethodInvoker)delegate ()
                {
                    pgbExporterCie.Value = 0;
                    pgbExporterCie.Maximum = 0;
                });


                // Each of the three source kinds is wrapped in an Export, which gives them a
                // common Date, Numero, type and id to sort and name files by.
                List<Export> recevable_export = new List<Export>();
                client_bvs.ForEach(delegate (RENSATIX.Entites.Transaction t) { recevable_export.Add(new Export(t)); });
                client_factures.ForEach(delegate (RENSATIX.Entites.Transaction.Facture t) { recevable_export.Add(new Export(t)); });
                client_inscriptions.ForEach(delegate (RENSATIX.Comptabilite.Client.InscriptionClient t) { recevable_export.Add(new Export(t)); });
                // Sorting before grouping matters because GroupBy keeps the order in which keys
                // first appear. Years and months therefore come out ascending, and records inside
                // a month stay in date order.
                recevable_export = recevable_export.OrderBy(t => t.Date).ToList();

                foreach (var eyear in recevable_export.GroupBy(t => t.Date.Year))
                {
                    int year = eyear.Key;
                    // A record dated 2023-03-15 lands in recevable/2023/03. The name is recevable
                    // or receivable depending on the language.
                    string path_year = path_recevable + "//" + year.ToString();
                    if (!Directory.Exists(path_year)) Directory.CreateDirectory(path_year);

                    if (!IsHandleCreated) return;
                    lblStatutExportCie.BeginInvoke((MethodInvoker)delegate ()
                    {
                        lblStatutExportCie.Text = $"{year}";
                    });                    

                    // These five values are declared per year, not per record. A value set by one
                    // record stays in place for later records of the same year until a later case
                    // overwrites it. For example, an Inscription record leaves transaction1 as the
                    // last sales slip or credit invoice resolved before it.
                    int? idCompActiveBV = null;
                    int? idCompVersoBV = null;
                    RENSATIX.Entites.Transaction transaction1 = null;
                    RENSATIX.Comptabilite.Client.InscriptionClient inscription1 = null;
                    int idfacture = 0;
                    foreach (var emonth in eyear.ToList().GroupBy(t => t.Date.Month))
                    {
                        int month = emonth.Key;
                        // Only the month is formatted, so the year in this DateTime has no effect.
                        // Month 3 gives "03", which keeps month folders sorting correctly by name.
                        string path_month = path_year + "//" + new DateTime(2024, month, 1).ToString("MM");
                        if (!Directory.Exists(path_month)) Directory.CreateDirectory(path_month);

                        foreach (Export recevable in emonth.ToList())
                        {
                            switch (recevable.TypeInscription)
                            {
                                case Export.Type.bonDeVente:
                                    // A sales slip is matched by transaction id in the sales slip
                                    // list, and it uses the sales slip templates.
                                    transaction1 = client_bvs.Find(delegate (RENSATIX.Entites.Transaction t) { return t.IdTransaction == recevable.IdTransaction; });
                                    if (templateClientBV != null) idCompActiveBV = templateClientBV.IdTemplate;
                                    if (templateClientBVVerso != null) idCompVersoBV = templateClientBVVerso.IdTemplate;
                                    break;
                                case Export.Type.factureCredit:
                                    // idfacture is only assigned in this case. Other record types
                                    // reuse the last value set earlier in the same year, or 0 if
                                    // none.
                                    idfacture = recevable.IdFacture;
                                    // A credit invoice is matched on its transaction id in the
                                    // full transaction list.
                                    transaction1 = client_transactions.Find(delegate (RENSATIX.Entites.Transaction t) { return t.IdTransaction == recevable.IdTransaction; });
                                    if (templateClientFacture != null) idCompActiveBV = templateClientFacture.IdTemplate;
                                    if (templateClientFactureVerso != null) idCompVersoBV = templateClientFactureVerso.IdTemplate;
                                    break;
                                case Export.Type.Inscription:
                                    // A registration is matched on IdInscriptionClient against the
                                    // Export's IdTransaction. Registrations use the invoice
                                    // templates, the same as credit invoices.
                                    inscription1 = client_inscriptions.Find(delegate (RENSATIX.Comptabilite.Client.InscriptionClient t) { return t.IdInscriptionClient == recevable.IdTransaction; });
                                    if (templateClientFacture != null) idCompActiveBV = templateClientFacture.IdTemplate;
                                    if (templateClientFactureVerso != null) idCompVersoBV = templateClientFactureVerso.IdTemplate;
                                    break;
                            }

                            // The file name is the record date followed by its number. Date
                            // 2023-03-15 with number 1045 gives "20230315-1045", written into the
                            // month folder.
                            Methodes.ImprimerTransaction(transaction1, idfacture, frmImpTransaction.Choix.pdf, false, idCompActiveBV, idCompVersoBV, null, true, true, true, false, false, false, true, false, inscription1, null, path_month, recevable.Date.ToString("yyyyMMdd") + "-" + recevable.Numero);

                            if (!IsHandleCreated) return;
                            pgbExporterCie.BeginInvoke((MethodInvoker)delegate ()
                            {
                                // One step is added per exported receivable, whatever its type.
                                pgbExporterCie.Value += 1;
                            });
                        }
                    }
                }

                if (!IsHandleCreated) return;
                BeginInvoke((MethodInvoker)delegate ()
                {
                    pgbExporterCie.Maximum += 1;
                });


                // Supplier invoices are sorted by date so that the year and month grouping below
                // comes out in ascending order, as in the receivable section.
                List<RENSATIX.Comptabilite.Fournisseur.FactureFournisseur> fourn_transacs = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFactureFournisseur.GetLstFactureDesDixDernieresAnnees(mySqlCommand);
                fourn_transacs = fourn_transacs.OrderBy(f => f.Date).ToList();
                if (!IsHandleCreated) return;
                pgbExporterCie.BeginInvoke((MethodInvoker)delegate ()
                {
                    // The bar's maximum is reset to the number of supplier invoices. This
                    // section's progress therefore counts invoices only.
                    pgbExporterCie.Maximum = fourn_transacs.Count;
                });
                // Details, registration details, payments and the lookup tables are loaded once
                // here. Each invoice then filters them in memory instead of querying per invoice.
                var lFF_Details = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFactureFournisseur.GetLstDetailsFacturePourExportation(mySqlCommand);
                var lFF_Details_INS = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFactureFournisseur.GetLstDetailsInscriptionPourExportation(mySqlCommand);
                var lFF_Paiement = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFactureFournisseur.GetLstPaiementsPourExportation(mySqlCommand);
                var lFournisseur = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFournisseur.GetLstFournisseur(mySqlCommand, false);
                var lTermesPmt = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetLstTermePaiement(mySqlCommand);
                var lCptGl = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.GetLstCompteGL(mySqlCommand);
                var lDevises = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetDevise.GetLstDeviseActive(mySqlCommand);

                foreach (var eyear in fourn_transacs.GroupBy(t => t.Date.Year))
                {
                    int year = eyear.Key;
                    string path_year = path_payable + "//" + year.ToString();
                    if (!Directory.Exists(path_year)) Directory.CreateDirectory(path_year);

                    if (!IsHandleCreated) return;
                     lblStatutExportCie.BeginInvoke((MethodInvoker)delegate ()
                    {
                        lblStatutExportCie.Text = $"{year}";
                    });

                    foreach (var emonth in eyear.ToList().GroupBy(t => t.Date.Month))
                    {
                        int month = emonth.Key;
                        string path_month = path_year + "//" + new DateTime(2024, month, 1).ToString("MM");
                        if (!Directory.Exists(path_month)) Directory.CreateDirectory(path_month);
                                                
                        foreach (var fact in emonth.ToList())
                        {
                            // Rows are matched on IdFacture. An invoice with no details or
                            // payments gets empty lists, and its report is still produced.
                            var details_fact = lFF_Details.FindAll(z => z.IdFacture == fact.IdFacture);
                            var details_ins = lFF_Details_INS.FindAll(z => z.IdFacture == fact.IdFacture);
                            var paiements = lFF_Paiement.FindAll(z => z.IdFacture == fact.IdFacture);
                            // ModeInscription selects the report. A regular invoice uses
                            // xtraFacture with invoice details. A registration-mode invoice uses
                            // XtraInscription with registration details. Both receive the same
                            // payments and lookup lists.
                            if (!fact.ModeInscription)
                            {
                                RENSATIX.Comptabilite.XtraRapportFournisseur.xtraFacture report = new RENSATIX.Comptabilite.XtraRapportFournisseur.xtraFacture(fact, lFournisseur, lTermesPmt, lCptGl, lDevises, details_fact, paiements);
                                // Before the number goes into the file name, forward and back
                                // slashes become spaces and colons are removed. Number "A/12:3" on
                                // 2023-03-15 becomes "20230315-A 123.pdf".
                                report.ExportToPdf(path_month + "//" + fact.Date.ToString("yyyyMMdd") + "-" + fact.Numero.Replace("/", " ").Replace("\\", " ").Replace(":", "") + ".pdf");                                
                            }
                            else
                            {
                                RENSATIX.Comptabilite.XtraRapportFournisseur.XtraInscription report = new RENSATIX.Comptabilite.XtraRapportFournisseur.XtraInscription(fact, lFournisseur, lTermesPmt, lCptGl, lDevises, details_ins, paiements);
                                report.ExportToPdf(path_month + "//" + fact.Date.ToString("yyyyMMdd") + "-" + fact.Numero.Replace("/", " ").Replace("\\", " ").Replace(":", "") + ".pdf");
                            }
                            if (!IsHandleCreated) return;
                            pgbExporterCie.BeginInvoke((MethodInvoker)delegate ()
                            {
                                // One step is added per supplier invoice, in either report mode.
                                pgbExporterCie.Value += 1;
                            });
                        }
                    }                    
                }

                if (!IsHandleCreated) return;
                BeginInvoke((MethodInvoker)delegate ()
                {
                    pgbExporterCie.Maximum += 1;
                });

                // Fiscal years, periods, entries and their detail lines are loaded together. The
                // two parameter objects supply accounting settings and the company name used by
                // the reports below.
                var lExercice = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetExercice.GetLstExerciceDixDernieresAnnees(mySqlCommand);
                var lPeriodes = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetExercice.GetLstPeriode(mySqlCommand);
                var lEcritures = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetEcritureComptable.GetLstEcriture(mySqlCommand);
                var lDetails = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetEcritureComptable.GetLstDetail(mySqlCommand);
                RENSATIX.Entites.Parametre.Comptabilite para = new RENSATIX.Entites.Parametre.Comptabilite(mySqlCommand);
                RENSATIX.Entites.Parametre.InfoCompagnie info = new RENSATIX.Entites.Parametre.InfoCompagnie(mySqlCommand);

                int count = 0;
                // count is the number of fiscal years that have at least one closed period. It
                // becomes the maximum of the progress bar for this section. For example, three
                // years of which two have a closed period give 2.
                lExercice.ForEach(delegate (RENSATIX.Comptabilite.Exercice e) { if (lPeriodes.Exists(p => p.IdExercice == e.IdExercice && p.Fermer)) count++; });

                if (!IsHandleCreated) return;
                pgbExporterCie.BeginInvoke((MethodInvoker)delegate ()
                {
                    pgbExporterCie.Maximum = count;
                });

                // Fiscal years are processed in order of their start date. The financial reports
                // after the period loop are written for every fiscal year, even one with no closed
                // period.
                foreach (var exercice in lExercice.OrderBy(d => d.Debut))
                {
                    if (!IsHandleCreated) return;
                    lblStatutExportCie.BeginInvoke((MethodInvoker)delegate ()
                    {
                        lblStatutExportCie.Text = string.Format(Langue.IsAnglais() ? "Loading {0}" : "Chargement de {0}", exercice.Description);
                    });

                    string path_exo_desc = path_ecriture + "//" + exercice.Description;
                    if (!Directory.Exists(path_exo_desc)) Directory.CreateDirectory(path_exo_desc);
                    // Only closed periods are exported, in their Ordre sequence. A fiscal year
                    // with none gets its folder but no entry files.
                    var periodesFermee = lPeriodes.FindAll(delegate (RENSATIX.Comptabilite.Exercice.Periode p) { return p.IdExercice == exercice.IdExercice && p.Fermer == true; }).OrderBy(p => p.Ordre);
                    foreach (var periode in periodesFermee)
                    {
                        // Ordre is padded to two digits so that folders sort by name. Period 3
                        // named "March" gives "03-March", and period 12 stays "12".
                        string path_exo_desc_periode = path_exo_desc + "//" + periode.Ordre.ToString().PadLeft(2, '0') + "-" + periode.Description;
                        if (!Directory.Exists(path_exo_desc_periode)) Directory.CreateDirectory(path_exo_desc_periode);
                        // Entries in a period are ordered by date, so files are produced
                        // chronologically within each period folder.
                        var ecritures = lEcritures.FindAll(delegate (RENSATIX.Comptabilite.EcritureComptable ec)
                        {
                            // The period belongs to the fiscal year, so matching the period is
                            // enough.
                            return ec.IdPeriode == periode.IdPeriode;
                        }).OrderBy(t => t.Date);
                        foreach (var ecriture in ecritures)
                        {
                            List<RENSATIX.Comptabilite.EcritureComptable.Imp> imps = new List<RENSATIX.Comptabilite.EcritureComptable.Imp>();
                            // Detail lines of one entry are ordered by account id. They are turned
                            // into printable lines that carry the account number and description.
                            foreach (var detail in lDetails.FindAll(delegate (RENSATIX.Comptabilite.EcritureComptable.Detail d) { return d.IdEcriture == ecriture.IdEcritureComptable; }).OrderBy(d => d.IdCompte))
                            {
                                RENSATIX.Comptabilite.EcritureComptable.Imp imp = new RENSATIX.Comptabilite.EcritureComptable.Imp();
                                RENSATIX.Comptabilite.CompteGL cgl = lCptGl.Find(delegate (RENSATIX.Comptabilite.CompteGL g) { return g.IdCompteGL == detail.IdCompte; });
                                // When the account id is not in the chart of accounts, the line
                                // keeps no account number or description but still keeps its
                                // amount.
                                if (cgl != null)
                                {
                                    imp.NumeroCompte = cgl.Numero;
                                    imp.DescriptionCompte = cgl.Description;
                                }
                                // The amount goes either to the debit or to the credit column,
                                // according to the line's side. A line that is neither leaves both
                                // at their defaults.
                                if (detail.EcritureDebitCredit == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit) imp.Debit = detail.GetMontant(true);
                                else if (detail.EcritureDebitCredit == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit) imp.Credit = detail.GetMontant(true);
                                imps.Add(imp);
                            }

                            var report = new RENSATIX.Comptabilite.XtraRapportComptabilite.XtraEcritureComptable(ecriture, imps);
                            // File name is the entry date and number. Entry 88 dated 2023-06-30
                            // gives "20230630-88.pdf" inside the period folder.
                            report.ExportToPdf(path_exo_desc_periode + "//" + ecriture.Date.ToString("yyyyMMdd") + "-" + ecriture.Numero + ".pdf");

                            if (!IsHandleCreated) return;
                            pgbExporterCie.BeginInvoke((MethodInvoker)delegate ()
                            {
                                pgbExporterCie.Value += 1;
                            });
                        }
                    }

                    // The previous fiscal year is taken as the one with the highest IdExercice
                    // below the current one, chosen by id rather than by date. The first fiscal
                    // year has none, so exercicebal stays null.
                    List<RENSATIX.Comptabilite.Exercice> lastExo = lExercice.FindAll(delegate (RENSATIX.Comptabilite.Exercice x) { return x.IdExercice < exercice.IdExercice; }).OrderByDescending(x => x.IdExercice).ToList();
                    RENSATIX.Comptabilite.Exercice exercicebal = null;

                    if (lastExo.Count > 0)
                        exercicebal = lastExo[0];

                    // The four financial reports for each fiscal year go into a subfolder of that
                    // year's folder, named in the current language.
                    string path_fin_rep = path_exo_desc + "//" + (Langue.IsAnglais() ? "financial-reports" : "rapports-financier");
                    if (!Directory.Exists(path_fin_rep)) Directory.CreateDirectory(path_fin_rep);
                    // BALANCE DE VERIFICATION
                    List<RENSATIX.Comptabilite.CompteGL.AffBalance> aff = RENSATIX.Comptabilite.MethodesComptabilite.GenererBalanceVerification(exercice, null, null, null, exercicebal, 0, null, null, null, null, false, para);
                    // One header is shared by all four reports. Reference and Company are set
                    // once, and only Title is overwritten before each report.
                    RENSATIX.Rapports.ReportHeader reportHeader = new RENSATIX.Rapports.ReportHeader();
                    reportHeader.Title = RENSATIX.Comptabilite.Comptabilite.RapportsToString(RENSATIX.Comptabilite.Comptabilite.Rapports.balanceDeVerification).ToUpper();
                    reportHeader.Reference = exercice.Description;
                    reportHeader.Company = info.Nom;
                    RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBalanceVerif.stParametre stParametre = new RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBalanceVerif.stParametre
                    {
                        Date = null,
                        Exercice = exercice,
                        PeriodeDe = null,
                        PeriodeA = null
                    };
                    RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBalanceVerif report1 = new RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBalanceVerif(reportHeader, aff, stParametre);
                    report1.ExportToPdf(path_fin_rep + "//" + (Langue.IsAnglais() ? "trial-balance" : "balance-verification") + ".pdf");

                    //BILAN

                    List<RENSATIX.Comptabilite.Comptabilite.Bilan> bilans = RENSATIX.Comptabilite.MethodesComptabilite.GenererBilan(exercice, null, null, exercicebal, 0, 0, null, null, null, para);
                    // The balance sheet also receives the previous fiscal year and the accounting
                    // settings. No comparative fiscal year is given.
                    reportHeader.Title = RENSATIX.Comptabilite.Comptabilite.RapportsToString(RENSATIX.Comptabilite.Comptabilite.Rapports.bilan).ToUpper();
                    RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBilan.stParametres pa1 = new RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBilan.stParametres
                    {
                        Date = null,
                        Exercice = exercice,
                        ExerciceComparatif = null,
                        Periode = null
                    };
                    RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBilan report2 = new RENSATIX.Comptabilite.XtraRapportComptabilite.XtraBilan(reportHeader, bilans, pa1, 0);
                    report2.ExportToPdf(path_fin_rep + "//" + (Langue.IsAnglais() ? "balance-sheet" : "bilan") + ".pdf");

                    //ETAT DES RESULTATS
                    List<RENSATIX.Comptabilite.Comptabilite.EtatDesResultats> etat = RENSATIX.Comptabilite.MethodesComptabilite.GenererEtatDesResultats(exercice, null, null, null, 0, 0, null, null, null);
                    reportHeader.Title = RENSATIX.Comptabilite.Comptabilite.RapportsToString(RENSATIX.Comptabilite.Comptabilite.Rapports.etatDesResultats).ToUpper();
                    RENSATIX.Comptabilite.XtraRapportComptabilite.XtraEtatDesResultats.stParametres pa2 = new RENSATIX.Comptabilite.XtraRapportComptabilite.XtraEtatDesResultats.stParametres
                    {
                        Date = null,
                        Exercice = exercice,
                        ExerciceComparatif = null,
                        PeriodeA = null,
                        PeriodeAComparatif = null,
                        PeriodeDe = null,
                        PeriodeDeComparatif = null
                    };
                    RENSATIX.Comptabilite.XtraRapportComptabilite.XtraEtatDesResultats report3 = new RENSATIX.Comptabilite.XtraRapportComptabilite.XtraEtatDesResultats(reportHeader, etat, pa2, 0);
                    report3.ExportToPdf(path_fin_rep + "//" + (Langue.IsAnglais() ? "income-statement" : "etat-des-resultats") + ".pdf");

                    //GRAND LIVRE
                    reportHeader.Title = RENSATIX.Comptabilite.Comptabilite.RapportsToString(RENSATIX.Comptabilite.Comptabilite.Rapports.grandLivre).ToUpper();
                    // The general ledger comes back as a ready report built from the shared
                    // header, the current fiscal year and the previous one. It is exported
                    // directly.
                    RENSATIX.Comptabilite.XtraRapportComptabilite.XtraComptesDetailles xtraComptesDetailles = RENSATIX.Comptabilite.MethodesComptabilite.GetGrandLivre(reportHeader, exercice, exercicebal, null, null, null, string.Empty, string.Empty, false, true, true, false, -1, 0);
                    xtraComptesDetailles.ExportToPdf(path_fin_rep + "//" + (Langue.IsAnglais() ? "general-ledger" : "grand-livre") + ".pdf");

                }

                // The connection is closed explicitly once all three sections have finished. Early
                // returns skip this line and leave through the using block.
                mySqlCommand.Connection.Close();
            }

            // The status label is cleared only when the whole export has run to the end. An early
            // return leaves the last status text on screen.
            lblStatutExportCie.BeginInvoke((MethodInvoker)delegate ()
            {
                lblStatutExportCie.Text = String.Empty;
            });
        }
    }
}
