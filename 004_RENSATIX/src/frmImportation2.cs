/*
 * Copies reference data (payment terms and currencies) from an external accounting source, read
 * through Data.acombax, into the local database, and converts every table of the current MySQL
 * database to utf8mb4. Each routine follows the same pattern: read all source rows into a list,
 * call SetMax with the total, insert one local record per row, then call SetProgress and
 * SetQuantite after each insert. The three progress helpers marshal themselves onto the form's UI
 * thread, so a routine can run on a worker thread and still update pbQuantite and lblQuantite.
 */
using WELMEVEX;
using Dapper;
using DevExpress.Spreadsheet;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit.Model.History;
using RENSATIX.Entites;
using RENSATIX.Flickering;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using ClosedXML.Excel.Drawings;
using MySqlConnector;
using DevExpress.XtraBars.Docking2010.Customization;
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;
using Microsoft.VisualBasic.Devices;
using Microsoft.VisualBasic.Logging;
using static System.Net.Mime.MediaTypeNames;
using Microsoft.VisualBasic.FileIO;
using System.Collections.Concurrent;
using DevExpress.XtraSpreadsheet;
using System.Text;
using Qios.DevSuite.Components;
using DevExpress.XtraSpreadsheet.Commands;
using Microsoft.VisualBasic;

namespace RENSATIX
{
    public partial class frmImportation2 : System.Windows.Forms.Form
    {
        private object token;

        // Control references
        private System.Windows.Forms.Button btnUTF8;
        /// <summary>
        /// Shared by SetMax, SetProgress and SetQuantite; its InvokeRequired flag decides, for all
        /// three helpers, whether the call must be marshalled to the UI thread.
        /// </summary>
        public System.Windows.Forms.ProgressBar pbQuantite;
        public System.Windows.Forms.Label lblQuantite;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnMigrerModePmtEtTaxes;
        private System.Windows.Forms.Button btnMigrerPayable;
        private System.Windows.Forms.Button btnMigrerTermePaiement;
        private System.Windows.Forms.Button btnMigrerRecevable;
        private System.Windows.Forms.Button btnMigrerCompteGL;
        private System.Windows.Forms.Button btnMigrerDevise;
        private System.Windows.Forms.Button btnMigrerExerciceEtPeriode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnMigrerChampManquantTaxe;
        private System.Windows.Forms.Button btnMigrerInscriptionClient;
        private System.Windows.Forms.Button btnMigrerecritureComptable;
        private System.Windows.Forms.Button btnMigrerClientRecevable;
        private System.Windows.Forms.CheckBox chkParAnnee;
        private System.Windows.Forms.Button btnAjouterTotauxFactureFournisseur;
        private System.Windows.Forms.Button btnMigrerTermePmtPayable;
        private System.Windows.Forms.Button btnMigrerAgeCompte;
        private System.Windows.Forms.Button btnMigrerPaiementClient;
        private System.Windows.Forms.Button btnMigrerParametrageTaxe;
        private System.Windows.Forms.Button btnMigrerConciliationBancaire;
        private System.Windows.Forms.Button btnMigrerContactDepotDirect;
        private System.Windows.Forms.Button btnMigrerPmtFournisseur;
        private System.Windows.Forms.Button btnMigrerFactureFournisseur;
        private System.Windows.Forms.Button btnMigrerChampManquantFourn;
        private System.Windows.Forms.Button btnAgeDesComptes;
        private System.Windows.Forms.Button btnChangerProduitDeCategorie;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnMigrerGLAccountExcel;
        private System.Windows.Forms.Button btnMigrerClientsExcel;
        private System.Windows.Forms.Button btnMigrerFournisseurExcel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnChangerModeDeReservationCategorie;
        private System.Windows.Forms.Button btnEntentePrixLorribex;
        private System.Windows.Forms.Button btnJumelerStck;
        private System.Windows.Forms.Button btnCorrigerErreur;
        private System.Windows.Forms.Button btnMigrerClientDistributeur;
        private System.Windows.Forms.Button btnUpdateClientDepuis;
        private System.Windows.Forms.Button btnInsertClientRegroupementSuccursale;
        private RENSATIX.Flickering.CustomPanel customPanel1;
        private System.Windows.Forms.Button btnScriptDescriptionProduitEnPlainText;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnAjusterPrixVelvaVan;
        private System.Windows.Forms.Button btnRapportMegaPixelImage;
        private System.Windows.Forms.Button btnImporterModeleDeCharte;
        private System.Windows.Forms.Button btnMAJIdSuccTransactionPriorite;
        private System.Windows.Forms.Button btnMelviTix;
        private System.Windows.Forms.Button btnSyriVikShopify;
        private System.Windows.Forms.Button btnScriptHorsProgramme;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnScriptEvbeVia;
        private System.Windows.Forms.Button btnScriptNomAbreger;
        private System.Windows.Forms.Button btnMettreFournisseurInactif;
        private System.Windows.Forms.Button btnModifierTemplateChequeFournisseur;
        private System.Windows.Forms.Button btnAnnulerBV;
        private System.Windows.Forms.Button btnUpdateIdSuccursaleEchantillonReglement;
        private System.Windows.Forms.Button btnSupprimerProduits;
        private System.Windows.Forms.Button btnSupprimerInventaire;
        private System.Windows.Forms.Button btnCreateNewEvent;
        private System.Windows.Forms.Button btnImporterRegionAdmn;
        private System.Windows.Forms.Button btnCatalogueFourn;
        private System.Windows.Forms.Button btnCorrectionEtiquette;
        private System.Windows.Forms.Button btnSupprimerDoublonLocStck;
        private System.Windows.Forms.Button btnChangerCategorieViaFichierExcel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtNumeroFacture;
        private QButton btnRecalculerFactureForfaitaire;
        private System.Windows.Forms.Button btnIdentifierDoublonEcriture;
        private System.Windows.Forms.Button btnReajusterTransactionPrioriteOriginale;
        private System.Windows.Forms.Button btnUpdateSEOProduits;
        private System.Windows.Forms.Button btnMAJProduitsViaExcel;
        private System.Windows.Forms.Button btnAssocierVendeur;
        /// <summary>
        /// Lookup from country text to a numeric id. Several spellings point to the same id, but
        /// the default comparer is case-sensitive and exact, so "us", "US", "usa" and "USA" each
        /// need their own key; a value such as "Usa" finds nothing.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, int> referencement_pays = new System.Collections.Generic.Dictionary<string, int>
{
    { "Chine", 44 },
    { "Espagne", 205 },
    { "Italie", 107 },
    { "États-Unis", 231 },
    { "Turquie", 223 },

    // us
    { "us", 231 },
    { "usa", 231 },
    { "US", 231 },
    { "USA", 231 },

    // Canada
    { "CANADA", 38 },
};
        /// <summary>
        /// Lookup from province text to a numeric id, built the same way as referencement_pays. The
        /// accented and unaccented upper-case forms and the mixed-case form are listed separately
        /// because matching is exact.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, int> referencement_province = new System.Collections.Generic.Dictionary<string, int>
{
    { "Castellón Province", 3271 },
    { "Uşak Province", 3741 },
    { "Valencia Province", 3315 },
    // Québec
    { "QUEBEC", 673 },
    { "QUÉBEC", 673 },
    { "Québec", 673 },

    // Colombie-Britannique
    { "BC", 664 },
};


        private System.ComponentModel.IContainer components = null;

        public frmImportation2()
        {
            // Must run before anything else, because it creates pbQuantite and lblQuantite, which
            // the progress helpers read.
            InitializeComponent();
            token = new object();
        }

        /// <summary>
		/// Modifie la barre de progression
		/// </summary>
		/// <param name="value">Valeur du progrès</param>
		public void SetProgress(int value)
        {
            // When called from a worker thread, the helper re-posts itself with BeginInvoke, which
            // returns at once. The UI thread then runs the else branch with the same value.
            if (this.pbQuantite.InvokeRequired)
            {
                myDelegate md = new myDelegate(SetProgress);
                // Unlike SetMax and SetQuantite, which use the blocking Invoke, this call is
                // asynchronous. A routine therefore calls SetMax before its loop, so the maximum
                // is in place before any queued progress value is applied.
                this.BeginInvoke(md, new object[] { value });
            }
            else
            {
                // A value above the current Maximum is dropped silently, without raising or
                // clamping. For example, with Maximum 10, a call with 11 leaves the bar where it
                // was.
                if (value <= this.pbQuantite.Maximum)
                {
                    this.pbQuantite.Value = value;
                    // Update forces an immediate repaint, so the bar moves even while a long loop
                    // keeps the UI thread busy.
                    this.pbQuantite.Update();
                }
            }
        }

        /// <summary>
        /// Modifie le label pour afficher le nombre d'éléments traités
        /// </summary>
        /// <param name="message">Texte à modifier (qq/qq)</param>
        public void SetQuantite(string message)
        {
            // Tests the progress bar rather than the label. Both are controls on the same form, so
            // the answer about the calling thread is the same.
            if (this.pbQuantite.InvokeRequired)
            {
                myLabelDelegate md = new myLabelDelegate(SetQuantite);
                // Invoke blocks the worker until the label text is set, so the counts shown stay
                // in step with the loop.
                this.Invoke(md, new object[] { message });
            }
            else
            {
                this.lblQuantite.Text = message;
                this.lblQuantite.Update();
            }
        }

        public void SetMax(int value)
        {
            // Runs synchronously through Invoke. The new Maximum is therefore set before the
            // caller's first SetProgress is queued.
            if (this.pbQuantite.InvokeRequired)
            {
                myMaxDelegate md = new myMaxDelegate(SetMax);
                this.Invoke(md, new object[] { value });
            }
            else
            {
                this.pbQuantite.Maximum = value;
                this.pbQuantite.Update();
            }
        }

        private void TableToUTF8()
        {
            // Opens the connection described by the shared Connexion helper. The using block
            // disposes it even if one of the ALTER statements throws partway through.
            using (Connexion bd = new Connexion(true))
            {
                MySqlConnector.MySqlCommand cmd = bd.MySqlCommande;
                // The timeout is 45000 seconds per statement, because converting a large table can
                // take a long time.
                cmd.CommandTimeout = 45000;
                cmd.CommandText = "show tables;";
                cmd.Connection.Open();
                // Every table name is read into memory first, and the reader is disposed before
                // any ALTER runs. The same command and connection are reused afterwards, and they
                // cannot execute a new statement while this reader is still open.
                MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();
                System.Collections.Generic.List<string> nomTables = new System.Collections.Generic.List<string>();
                while (dr.Read())
                {
                    nomTables.Add(dr.GetString(0));
                }
                dr.Dispose();
                int count = 0;
                // The maximum is the table count. With 3 tables, the label reads "1/3", "2/3" and
                // "3/3", and the bar reaches 3.
                SetMax(nomTables.Count);
                foreach (string table in nomTables)
                {
                    // Any backtick inside a table name is doubled, so the name stays one quoted
                    // identifier inside the backtick-delimited SQL. Each table is converted to
                    // utf8mb4 with the utf8mb4_unicode_ci collation.
                    cmd.CommandText = string.Format("ALTER TABLE `{0}` CONVERT TO CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;", table.Replace("`", "``"));
                    cmd.ExecuteNonQuery();
                    count++;
                    SetProgress(count);
                    SetQuantite(count.ToString() + "/" + nomTables.Count.ToString());
                }
                // Runs only when every ALTER succeeded. If one fails, the exception leaves the
                // loop, and the using block disposes the connection instead.
                cmd.Connection.Close();
            }
        }

        private void MigrerTermePaiement()
        {
            // Local payment modalities are loaded once. They serve two purposes: they give
            // receivable terms their idModalite, and they tell the payable loop when a term number
            // is already taken.
            System.Collections.Generic.List<ModalitePaiement> modalites = Singleton.GetInstance.LstModalitesPaiement;
            // The dev key is set before Login, and the login happens on every call of this
            // routine, so the routine does not depend on an earlier session.
            Data.acombax.DevKey = "<ACOMBA_DEV_KEY>";
            Data.acombax.Login("supervisor", "<ACOMBA_PASSWORD>", new Parametre(null, null, true).SocieteAcomba);

            // The include loads PaymentTermsParam with each term. Both switch statements below
            // read Type and PeriodicFrequency from it.
            QueryParameters<WELMEVEX.Acomba.PocoContext.ARPaymentTerm> qpRecevable = new QueryParameters<WELMEVEX.Acomba.PocoContext.ARPaymentTerm>();
            qpRecevable.AddInclude(p => p.PaymentTermsParam);
            System.Collections.Generic.List<WELMEVEX.Acomba.PocoContext.ARPaymentTerm> terms = Data.acombax.Read(qpRecevable).ToList();
            QueryParameters<WELMEVEX.Acomba.PocoContext.APPaymentTerm> qpPayable = new QueryParameters<WELMEVEX.Acomba.PocoContext.APPaymentTerm>();
            qpPayable.AddInclude(p => p.PaymentTermsParam);
            System.Collections.Generic.List<WELMEVEX.Acomba.PocoContext.APPaymentTerm> terms2 = Data.acombax.Read(qpPayable).ToList();
            int count = 0;
            // One progress range covers both lists. Receivable terms count from 1, and payable
            // terms continue the same counter. For example, 4 receivable and 3 payable terms show
            // "1/7" up to "7/7".
            SetMax(terms.Count + terms2.Count);
            foreach (WELMEVEX.Acomba.PocoContext.ARPaymentTerm pmtTerm in terms)
            {
                int idModalite = 0;
                // Matching is by the exact term number. With no match, idModalite stays 0.
                ModalitePaiement modalite = modalites.Find(m => m.Modalite == pmtTerm.Number);
                if (modalite != null) idModalite = modalite.IdModalitePaiement;
                int? ecartJours = null;
                int? ecartJoursEscompte = null;
                Comptabilite.TermePaiement.TypeDeTerme type = default;
                // Each source type fills a different pair of day fields. DATE and DAYS set both
                // the due gap and the discount gap; ENDOFMONTH sets only the discount gap;
                // PERIODIC and any unknown type leave both null. An unknown type is stored as
                // payableSurLivraison.
                switch (pmtTerm.PaymentTermsParam.Type)
                {
                    case "030_DATE":
                        type = Comptabilite.TermePaiement.TypeDeTerme.payableSelonDateFixe;
                        ecartJoursEscompte = pmtTerm.PaymentTermsParam.NextMonthDateDiscount;
                        ecartJours = pmtTerm.PaymentTermsParam.NextMonthDateDue;
                        break;
                    case "010_DAYS":
                        type = Comptabilite.TermePaiement.TypeDeTerme.payableSelonDateFacture;
                        ecartJoursEscompte = pmtTerm.PaymentTermsParam.NumberOfDaysDiscount;
                        ecartJours = pmtTerm.PaymentTermsParam.NumberOfDaysDue;
                        break;
                    case "020_ENDOFMONTH":
                        type = Comptabilite.TermePaiement.TypeDeTerme.payableFinDuMois;
                        ecartJoursEscompte = pmtTerm.PaymentTermsParam.EndOfMonthDateDiscount;
                        break;
                    case "040_PERIODIC":
                        type = Comptabilite.TermePaiement.TypeDeTerme.paiementPeriodique;
                        break;
                    default:
                        type = Comptabilite.TermePaiement.TypeDeTerme.payableSurLivraison;
                        break;
                }
                Comptabilite.TermePaiement.TypeDePeriodicite? frequence = null;
                // Any frequency that is missing or not recognised leaves frequence null.
                switch (pmtTerm.PaymentTermsParam.PeriodicFrequency)
                {
                    case "060_BIANNUAL":
                        frequence = Comptabilite.TermePaiement.TypeDePeriodicite.semestrielle;
                        break;
                    case "030_BIWEEKLY":
                        frequence = Comptabilite.TermePaiement.TypeDePeriodicite.deuxSemaine;
                        break;
                    case "010_DAILY":
                        frequence = Comptabilite.TermePaiement.TypeDePeriodicite.journaliere;
                        break;
                    case "040_MONTHLY":
                        frequence = Comptabilite.TermePaiement.TypeDePeriodicite.mensuelle;
                        break;
                    case "050_QUARTERLY":
                        frequence = Comptabilite.TermePaiement.TypeDePeriodicite.trimestrielle;
                        break;
                    case "020_WEEKLY":
                        frequence = Comptabilite.TermePaiement.TypeDePeriodicite.hebdomadaire;
                        break;
                }
                // Falls back to the second description when the first is null, empty or
                // whitespace.
                string description = pmtTerm.Description_0;
                if (String.IsNullOrWhiteSpace(description)) description = pmtTerm.Description_1;
                // The discount is divided by 100 before storing. Only receivable terms pass
                // DailyPaymentInterval; the payable version passes null in that position.
                // InsertPourMigration writes one row per source term.
                Comptabilite.TermePaiement terme = new Comptabilite.TermePaiement(idModalite, pmtTerm.Number, string.Empty, description, type, ecartJours, pmtTerm.PaymentTermsParam.Discount / 100, ecartJoursEscompte, frequence, pmtTerm.PaymentTermsParam.PeriodicNumberOfPayments, pmtTerm.PaymentTermsParam.DailyPaymentInterval, null, null);
                terme.InsertPourMigration();
                count++;
                SetProgress(count);
                SetQuantite(count.ToString() + "/" + (terms.Count + terms2.Count).ToString());
            }
            // Payable terms never look up idModalite; it stays 0 for every row in this loop.
            foreach (WELMEVEX.Acomba.PocoContext.APPaymentTerm pmtTerm in terms2)
            {
                int idModalite = 0;
                string pmtNumber = pmtTerm.Number;
                ModalitePaiement modalite = modalites.Find(m => m.Modalite == pmtTerm.Number);
                // A payable number that already exists as a local modality or as a receivable
                // number gets the suffix "F". For example, receivable "N30" and payable "N30" end
                // up stored as "N30" and "N30F". The check does not look at other payable numbers.
                if (modalite != null || terms.Exists(t => t.Number == pmtTerm.Number))
                {
                    pmtNumber += "F";
                }
                int? ecartJours = null;
                int? ecartJoursEscompte = null;
                Comptabilite.TermePaiement.TypeDeTerme type = default;
                switch (pmtTerm.PaymentTermsParam.Type)
                {
                    case "030_DATE":
                        type = Comptabilite.TermePaiement.TypeDeTerme.payableSelonDateFixe;
                        ecartJoursEscompte = pmtTerm.PaymentTermsParam.NextMonthDateDiscount;
                        ecartJours = pmtTerm.PaymentTermsParam.NextMonthDateDue;
                        break;
                    case "010_DAYS":
                        type = Comptabilite.TermePaiement.TypeDeTerme.payableSelonDateFacture;
                        ecartJoursEscompte = pmtTerm.PaymentTermsParam.NumberOfDaysDiscount;
                        ecartJours = pmtTerm.PaymentTermsParam.NumberOfDaysDue;
                        break;
                    case "020_ENDOFMONTH":
                        type = Comptabilite.TermePaiement.TypeDeTerme.payableFinDuMois;
                        ecartJoursEscompte = pmtTerm.PaymentTermsParam.EndOfMonthDateDiscount;
                        break;
                    case "040_PERIODIC":
                        type = Comptabilite.TermePaiement.TypeDeTerme.paiementPeriodique;
                        break;
                    default:
                        type = Comptabilite.TermePaiement.TypeDeTerme.payableSurLivraison;
                        break;
                }
                Comptabilite.TermePaiement.TypeDePeriodicite? frequence = null;
                switch (pmtTerm.PaymentTermsParam.PeriodicFrequency)
                {
                    case "060_BIANNUAL":
                        frequence = Comptabilite.TermePaiement.TypeDePeriodicite.semestrielle;
                        break;
                    case "030_BIWEEKLY":
                        frequence = Comptabilite.TermePaiement.TypeDePeriodicite.deuxSemaine;
                        break;
                    case "010_DAILY":
                        frequence = Comptabilite.TermePaiement.TypeDePeriodicite.journaliere;
                        break;
                    case "040_MONTHLY":
                        frequence = Comptabilite.TermePaiement.TypeDePeriodicite.mensuelle;
                        break;
                    case "050_QUARTERLY":
                        frequence = Comptabilite.TermePaiement.TypeDePeriodicite.trimestrielle;
                        break;
                    case "020_WEEKLY":
                        frequence = Comptabilite.TermePaiement.TypeDePeriodicite.hebdomadaire;
                        break;
                }
                string description = pmtTerm.Description_0;
                if (String.IsNullOrWhiteSpace(description)) description = pmtTerm.Description_1;
                // Unlike the receivable loop, the renamed pmtNumber is stored, and null is passed
                // where the daily payment interval went.
                Comptabilite.TermePaiement terme = new Comptabilite.TermePaiement(idModalite, pmtNumber, string.Empty, description, type, ecartJours, pmtTerm.PaymentTermsParam.Discount / 100, ecartJoursEscompte, frequence, pmtTerm.PaymentTermsParam.PeriodicNumberOfPayments, null, null, null);
                terme.InsertPourMigration();
                count++;
                SetProgress(count);
                SetQuantite(count.ToString() + "/" + (terms.Count + terms2.Count).ToString());
            }
        }

        private void MigrerDevise()
        {
            // Logs in again, just as MigrerTermePaiement does, so either routine can be run on its
            // own.
            Data.acombax.DevKey = "<ACOMBA_DEV_KEY>";
            Data.acombax.Login("supervisor", "<ACOMBA_PASSWORD>", new Parametre(null, null, true).SocieteAcomba);
            QueryParameters<WELMEVEX.Acomba.PocoContext.Currency> qpDevise = new QueryParameters<WELMEVEX.Acomba.PocoContext.Currency>();
            // Both control-account references are loaded with each currency, so the null checks
            // below can see whether the currency has one.
            qpDevise.AddInclude(q => q.ForeignExchGainLossControlAccount);
            qpDevise.AddInclude(q => q.ForeignExchVariationControlAccount);
            System.Collections.Generic.List<WELMEVEX.Acomba.PocoContext.Currency> currencies = Data.acombax.Read(qpDevise).ToList();
            int count = 0;
            SetMax(currencies.Count);
            foreach (WELMEVEX.Acomba.PocoContext.Currency currency in currencies)
            {
                // Both local account ids start as null and stay null whenever resolution fails, so
                // the currency is still inserted without that account.
                int? idCompteEcartVariation = null;
                int? idCompteGainEcartRgl = null;
                if (currency.ForeignExchVariationControlAccount != null)
                {
                    QueryParameters<WELMEVEX.Acomba.PocoContext.Account> qp = new QueryParameters<WELMEVEX.Acomba.PocoContext.Account>();
                    // The source account is found by its id. It is then matched to a local GL
                    // account by account number, not by id.
                    qp.AddWhere(q => q.Id == currency.ForeignExchVariationControlAccount.AccountId);
                    try
                    {
                        // First throws when the source has no account with that id. The empty
                        // catch turns that failure, like any failure in the number lookup, into a
                        // null id.
                        WELMEVEX.Acomba.PocoContext.Account compteGL = Data.acombax.Read(qp).First();
                        Comptabilite.CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(compteGL.Number);
                        if (compte != null) idCompteEcartVariation = compte.IdCompteGL;
                    }
                    catch (System.Exception)
                    {
                    }
                }
                if (currency.ForeignExchGainLossControlAccount != null)
                {
                    QueryParameters<WELMEVEX.Acomba.PocoContext.Account> qp = new QueryParameters<WELMEVEX.Acomba.PocoContext.Account>();
                    qp.AddWhere(q => q.Id == currency.ForeignExchGainLossControlAccount.AccountId);
                    try
                    {
                        WELMEVEX.Acomba.PocoContext.Account compteGL = Data.acombax.Read(qp).First();
                        // Same resolution as above, for the gain and loss account.
                        // GetCompteParNumero returning null also leaves the id null.
                        Comptabilite.CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(compteGL.Number);
                        if (compte != null) idCompteGainEcartRgl = compte.IdCompteGL;
                    }
                    catch (System.Exception)
                    {
                    }
                }
                // Id 0 is passed for the new local currency. Both language names, both resolved
                // account ids and the active flag are copied from the source, and the counter
                // advances only after Insert returns.
                Comptabilite.Devise devise = new Comptabilite.Devise(0, currency.Code, currency.Symbol, currency.Name_0, currency.Name_1, idCompteEcartVariation, idCompteGainEcartRgl, currency.IsActive);
                devise.Insert();
                count++;
                SetProgress(count);
                SetQuantite(count.ToString() + "/" + currencies.Count.ToString());
            }
        }

    }
}
