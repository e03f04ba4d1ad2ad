/*
 * Sets up the supplier general-ledger transfer screen: the constructor builds the designer
 * controls, resizes the four grids, applies English captions when needed, then calls Chargement to
 * fill every combo box and apply the user's saved choices. Chargement fills the exercise list,
 * selects today's period, hides payable and currency columns when only one is active, and binds
 * each filter combo to a list led by a blank entry. It wires change handlers after binding and
 * builds the branch list. The payables, devises, param_comptabilite and bFont fields are filled
 * there and shared with the rest of the class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;


using DevExpress.XtraReports.UI;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.CustomCtrl;
using static RENSATIX.Comptabilite.Fournisseur;
using static RENSATIX.Comptabilite.Fournisseur.Transfert;
using static RENSATIX.Comptabilite.Fournisseur.FactureFournisseur;
using static RENSATIX.Comptabilite.Fournisseur.Paiement;
using static RENSATIX.Comptabilite.Fournisseur.Transfert.Inscription;
using Facture = RENSATIX.Comptabilite.Fournisseur.Transfert.Facture;
using GrandLivre = RENSATIX.Comptabilite.Fournisseur.Transfert.GrandLivre;

namespace RENSATIX.Comptabilite
{
    public partial class frmTransfertFournisseur : QRibbonForm
    {
        private List<Facture> lstFactures;
        private List<Fournisseur.Transfert.Paiement> lstPaiements;
        private List<Inscription> lstInscriptions;
        private List<GrandLivre> lstGrandLivre;
        /// <summary>
        /// Active payables read in Chargement; when it holds exactly one entry, the payable columns
        /// and payable filter combos are hidden.
        /// </summary>
        private List<Payable> payables;
        /// <summary>
        /// Active currencies read in Chargement; when it holds exactly one entry, every currency
        /// column and currency filter combo is hidden.
        /// </summary>
        private List<Devise> devises;
        /// <summary>
        /// Accounting parameters, built in Chargement with two null arguments.
        /// </summary>
        private Parametre.Comptabilite param_comptabilite;
        /// <summary>
        /// Bold 9-point font created once in Chargement and kept for the life of the form.
        /// </summary>
        private Font bFont;

        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmConsulter;
        private QToolItem qitmTransferer;
        private DevExpress.XtraEditors.ProgressBarControl proBar;
        private QToolBar qToolBar2;
        private QToolItem qitmArchive;
        private Label lblEtLesFactures;
        private ControlesRensatix.ChoixDate dtpInscription;
        private Label lblToutesFacturesSaisies;
        private RadioButton rdnTransfererSelonDate;
        private Label lblPeriode;
        private ComboBox cmbPeriode;
        private Label label3;
        private ComboBox cmbExercice;
        private Label label2;
        private RadioButton rdnTransfererSelonPeriode;
        private Panel panel1;
        private RadioButton rdnEcritureSommaire;
        private RadioButton rdnEcritureDetaille;
        private Label label1;
        private CustomTabCtrl customTabCtrl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabListeFactures;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabListePaiements;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabInscriptions;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabGrandLivre;
        private CustomDataGridView dgvFactures;
        private CustomDataGridView dgvPaiements;
        private CustomDataGridView dgvInscriptions;
        private DataGridViewTextBoxColumn ColPayableInscription;
        private DataGridViewTextBoxColumn ColTypeInscription;
        private DataGridViewTextBoxColumn ColNumeroInscription;
        private DataGridViewTextBoxColumn ColDateInscription;
        private DataGridViewTextBoxColumn ColFournisseurInscription;
        private DataGridViewTextBoxColumn ColNumeroCompteInscription;
        private DataGridViewTextBoxColumn ColCompteInscription;
        private DataGridViewTextBoxColumn ColMontantInscription;
        private DataGridViewTextBoxColumn ColDeviseInscription;
        private CustomDataGridView dgvGrandLivre;
        private DataGridViewTextBoxColumn ColCompteGL;
        private DataGridViewTextBoxColumn ColDescriptionGL;
        private DataGridViewTextBoxColumn ColDeviseEtrangere;
        private DataGridViewTextBoxColumn ColDebitGL;
        private DataGridViewTextBoxColumn ColCreditGL;
        private DataGridViewTextBoxColumn ColDeviseGL;
        private Label lblPayable;
        private ComboBox cmbTypeFacture;
        private ComboBox cmbDeviseFacture;
        private TextBox txtTotal;
        private TextBox txtTaxe2;
        private TextBox txtTaxe1;
        private TextBox txtEscompte;
        private TextBox txtTransport;
        private TextBox txtSousTotal;
        private TextBox txtFournisseurFacture;
        private TextBox txtReferenceFacture;
        private TextBox txtDateFacture;
        private TextBox txtFacture;
        private ComboBox cmbPayableFacture;
        private Label label5;
        private TextBox txtUsagerPaiement;
        private ComboBox cmbModePaiement;
        private ComboBox cmbDevisePaiement;
        private TextBox txtEscomptePaiement;
        private TextBox txtMontantPaiement;
        private TextBox txtDatePayePaiement;
        private TextBox txtFacturePaiement;
        private TextBox txtFournisseurPaiement;
        private TextBox txtNumeroPaiement;
        private ComboBox cmbTypePaiement;
        private ComboBox cmbPayablePaiement;
        private Label label6;
        private CheckBox chkInclureGainsPertes;
        private Label label4;
        private CheckBox chkInclurePaiementDepot;
        private CheckBox chkInclureFactureCredit;
        private ComboBox cmbDeviseInscription;
        private TextBox txtMontantInscription;
        private TextBox txtCompteInscription;
        private TextBox txtNumeroCompteInscription;
        private TextBox txtFournisseurInscription;
        private TextBox txtDateInscription;
        private TextBox txtNumeroInscription;
        private ComboBox cmbTypeInscription;
        private ComboBox cmbPayableInscription;
        private Label label8;
        private Button btnImprimerListeFactures;
        private DataGridViewTextBoxColumn ColPayablePaiement;
        private DataGridViewTextBoxColumn ColTypePaiement;
        private DataGridViewTextBoxColumn ColNumeroPaiement;
        private DataGridViewTextBoxColumn ColFournisseurPaiement;
        private DataGridViewTextBoxColumn ColFacturePaiement;
        private DataGridViewTextBoxColumn ColDatePayePaiement;
        private DataGridViewTextBoxColumn ColMontantPaiement;
        private DataGridViewTextBoxColumn ColEscomptePaiement;
        private DataGridViewTextBoxColumn ColDevisePaiement;
        private DataGridViewTextBoxColumn ColModePaiement;
        private DataGridViewTextBoxColumn ColUsagerPaiement;
        private Button btnImprimerListePaiements;
        private Button btnImprimerInscriptions;
        private Button btnImprimerGrandLivre;
        private QMenuItem qitmTransfererSeulementFacture;
        private QMenuItem qitmTransfererSeulementPaiement;
        private DataGridViewTextBoxColumn ColPayableFacture;
        private DataGridViewTextBoxColumn ColTypeFacture;
        private DataGridViewTextBoxColumn ColNumeroFacture;
        private DataGridViewTextBoxColumn ColDateFacture;
        private DataGridViewTextBoxColumn ColReferenceFacture;
        private DataGridViewTextBoxColumn ColFournisseurFacture;
        private DataGridViewTextBoxColumn ColSousTotalFacture;
        private DataGridViewTextBoxColumn ColTransportFacture;
        private DataGridViewTextBoxColumn ColEscompteFacture;
        private DataGridViewTextBoxColumn ColTPSFacture;
        private DataGridViewTextBoxColumn ColTVPFacture;
        private DataGridViewTextBoxColumn ColTotalFacture;
        private DataGridViewTextBoxColumn ColDeviseFacture;
        private ComboBox cmbSuccursale;
        private Label label9;

        /// <summary>
        /// Starts as null; the shown code never assigns it.
        /// </summary>
        private System.Threading.Timer timer = null;
        /// <summary>
        /// Designer container for components owned by the form.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Order matters here: controls must exist before they are resized or relabelled, and
        /// translation must run before Chargement, which may replace the summary-entry caption.
        /// </summary>
        public frmTransfertFournisseur()
        {
            // Creates every control and column referenced below; touching any grid before this
            // call would throw a NullReferenceException.
            InitializeComponent();

            // mettre taille dgv
            dgvFactures.Size = new Size(1066, 338);
            // The two list grids get the same 1066 x 338 size as the invoice grid, while the
            // entries grid is 13 pixels shorter.
            dgvPaiements.Size = new Size(1066, 338);
            dgvInscriptions.Size = new Size(1066, 325);
            // Alternating rows take the plain window colour, so entry rows show no striping.
            dgvInscriptions.AlternatingRowsDefaultCellStyle.BackColor = SystemColors.Window; // fix a cause du custom ctrl
            dgvGrandLivre.Size = new Size(1066, 338);

            // Runs first so that Chargement can still override rdnEcritureSommaire.Text with the
            // per-branch wording in the right language.
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Only the English case changes text; otherwise the captions set by the designer are left
        /// as they are.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "General Ledger Transfer - Supplier";
                qitmQuitter.Title = "Close";
                qitmConsulter.Title = "Report";
                qitmTransferer.Title = "Transfer to general ledger";
                lblToutesFacturesSaisies.Text = "All entries entered as of";
                lblEtLesFactures.Text = "and entries before this date will be transferred to the general ledger";
                rdnTransfererSelonDate.Text = "Transfer according to the date of entry in the appropriate period";
                rdnTransfererSelonPeriode.Text = "Transfer in the desired period";
                label2.Text = "Exercise";
                label3.Text = "Period";
                label1.Text = "Type of entry generated";
                rdnEcritureSommaire.Text = "Summary entry (1 entry per payable including totals per general ledger account)";
                rdnEcritureDetaille.Text = "Detailed entry (1 entry per transaction)";
                tabListeFactures.Text = "Invoices list";
                ColPayableFacture.HeaderText = "Payable";
                ColNumeroFacture.HeaderText = "Invoice";
                ColReferenceFacture.HeaderText = "Reference";
                ColFournisseurFacture.HeaderText = "Supplier";
                ColSousTotalFacture.HeaderText = "Subtotal";
                ColTransportFacture.HeaderText = "Transport & Return fee";
                ColEscompteFacture.HeaderText = "Discount";
                ColTPSFacture.HeaderText = "GST";
                ColTVPFacture.HeaderText = "PST";
                ColDeviseFacture.HeaderText = "Currency";
                tabListePaiements.Text = "Payments list";
                ColPayablePaiement.HeaderText = "Payable";
                ColNumeroPaiement.HeaderText = "Number";
                ColFacturePaiement.HeaderText = "Invoice";
                ColFournisseurPaiement.HeaderText = "Supplier";
                ColDatePayePaiement.HeaderText = "Paid date";
                ColMontantPaiement.HeaderText = "Payment amount";
                ColEscomptePaiement.HeaderText = "Discount amount";
                ColDevisePaiement.HeaderText = "Currency";
                ColModePaiement.HeaderText = "Payment method";
                ColUsagerPaiement.HeaderText = "User";
                tabInscriptions.Text = "Entries";
                label4.Text = "Entries : ";
                // A single ampersand in a WinForms label marks a mnemonic, so it is doubled here
                // to show one literal ampersand.
                chkInclureFactureCredit.Text = "Invoices && Credits";
                chkInclurePaiementDepot.Text = "Payments && Deposits";
                chkInclureGainsPertes.Text = "Exchange Rate Gains & Losses";
                ColPayableInscription.HeaderText = "Payable";
                ColNumeroInscription.HeaderText = "Number";
                ColFournisseurInscription.HeaderText = "Supplier";
                ColNumeroCompteInscription.HeaderText = "Account number";
                ColCompteInscription.HeaderText = "Account";
                ColMontantInscription.HeaderText = "Amount";
                ColDeviseInscription.HeaderText = "Currency";
                tabGrandLivre.Text = "General ledger";
                ColCompteGL.HeaderText = "Account";
                ColDeviseEtrangere.HeaderText = "Foreign currency";
                ColDebitGL.HeaderText = "Debit";
                ColCreditGL.HeaderText = "Credit";
                ColDeviseGL.HeaderText = "Currency";
                label8.Text = "(YYYYMMDD)";
                label6.Text = "(YYYYMMDD)";
                label5.Text = "(YYYYMMDD)";
                qitmTransfererSeulementFacture.Title = "Transfer only invoices";
                qitmTransfererSeulementPaiement.Title = "Transfer only payments";

                // This caption is shown only when Chargement finds more than one active,
                // non-warehouse branch.
                label9.Text = "Transfer branch";
            }
        }

        /// <summary>
        /// Loads reference data and binds every combo box, then hooks change events and applies
        /// per-user defaults. In each combo, DisplayMember and ValueMember are set before
        /// DataSource, so the binding uses them as soon as the list is attached.
        /// </summary>
        private void Chargement()
        {
            // The same controls passed to ActiverEntree also receive TextChangedEvent or
            // SelectedIndexChanged handlers further down.
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(dtpInscription.txtDate, cmbExercice, cmbPeriode, cmbDeviseFacture, cmbDeviseInscription,
                cmbDevisePaiement, cmbModePaiement, cmbPayableFacture, cmbPayableInscription, cmbPayablePaiement,
                cmbTypeFacture, cmbTypeInscription, cmbTypePaiement, txtCompteInscription, txtDateFacture,
                txtDateInscription, txtDatePayePaiement, txtEscompte, txtEscomptePaiement, txtFacture, txtFacturePaiement,
                txtFournisseurFacture, txtFournisseurInscription, txtFournisseurPaiement, txtMontantInscription,
                txtMontantPaiement, txtNumeroCompteInscription, txtNumeroInscription, txtNumeroPaiement, txtReferenceFacture,
                txtSousTotal, txtTaxe1, txtTaxe2, txtTotal, txtTransport, txtUsagerPaiement);

            // Created once here rather than per use, and reused through the bFont field.
            bFont = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold);

            // The inscription cut-off date defaults to the current moment.
            dtpInscription.Date = DateTime.Now;

            // for combo box exercie
            cmbExercice.DisplayMember = "Description";
            cmbExercice.ValueMember = "IdExercice";
            // Only open exercises are offered, so a closed year cannot be chosen as a target.
            cmbExercice.DataSource = Singleton.GetInstance.GetDatabase.GetExercice.GetLstExerciceOuvert();

            param_comptabilite = new Parametre.Comptabilite(null, null);

            // Looks up the period that contains today; both extra arguments are passed as null.
            Exercice.Periode pe = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(DateTime.Now, null, null);

            // When today falls in no known period, pe is null and both combos keep whatever
            // selection the binding gave them.
            if (pe != null)
            {
                // Exercise and period come from the same period object, so the two selections
                // agree with each other.
                cmbExercice.SelectedValue = pe.IdExercice;
                cmbPeriode.SelectedValue = pe.IdPeriode;
            }

            // pour les payables
            payables = Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(true);
            // A test for exactly one; with zero payables the columns and combos stay visible.
            if (payables.Count == 1)
            {
                ColPayableFacture.Visible = false;
                ColPayableInscription.Visible = false;
                ColPayablePaiement.Visible = false;
                // The chained assignment hides the three payable filter combos in one statement.
                cmbPayableFacture.Visible =
                    cmbPayableInscription.Visible =
                    cmbPayablePaiement.Visible = false;
            }

            // pour les devises
            devises = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
            // Same rule as for payables: only a single active currency hides the columns,
            // including the foreign-currency and ledger-currency columns.
            if (devises.Count == 1)
            {
                ColDeviseInscription.Visible = false;
                ColDeviseFacture.Visible = false;
                ColDevisePaiement.Visible = false;
                ColDeviseEtrangere.Visible = false;
                ColDeviseGL.Visible = false;
                cmbDeviseFacture.Visible =
                    cmbDeviseInscription.Visible =
                    cmbDevisePaiement.Visible = false;
            }

            // Each payable filter combo gets its own fetch, with a placeholder inserted at the
            // front.
            List<Payable> l_payables = Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(true);
            // A payable with id 0 and an empty display acts as the blank "no filter" choice at the
            // top of the list.
            l_payables.Insert(0, new Payable(0, 0, string.Empty, 0, 0, 0, 0, 0, 0, true));

            cmbPayableFacture.ValueMember = "IdPayable";
            cmbPayableFacture.DisplayMember = "ComboBoxDisplayMember";
            cmbPayableFacture.DataSource = l_payables;

            // Invoice-type choices are built in a two-column table; columns added without a type
            // are string columns, so -1 is stored as the text "-1".
            DataTable dt = new DataTable();

            dt.Columns.Add("ID");
            dt.Columns.Add("Description");

            // The leading row with ID -1 and an empty description stands for "any type".
            dt.Rows.Add(-1, string.Empty);

            // Enum.GetValues lists every member of FactureFournisseur.Type, which is then cast to
            // the typed enumeration.
            foreach (FactureFournisseur.Type type in Enum.GetValues(typeof(FactureFournisseur.Type)).Cast<FactureFournisseur.Type>())
            {
                // The inscription type is left out of the invoice filter.
                if (type == FactureFournisseur.Type.inscription)
                    continue;

                // Because inscription is skipped just above, the second argument is false for
                // every row that gets here.
                dt.Rows.Add((int)type, TypeFactureToString(type, type == FactureFournisseur.Type.inscription));
            }

            cmbTypeFacture.ValueMember = "ID";
            cmbTypeFacture.DisplayMember = "Description";
            cmbTypeFacture.DataSource = dt;

            // ajout des devises
            List<Devise> l_devises = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
            // A currency with id 0 and empty strings is the blank choice for the invoice currency
            // filter.
            l_devises.Insert(0, new Devise(0, string.Empty, string.Empty, string.Empty, string.Empty, null, null, true));

            cmbDeviseFacture.ValueMember = "IdDevise";
            cmbDeviseFacture.DisplayMember = "ComboBoxDisplayMember";
            cmbDeviseFacture.DataSource = l_devises;

            // paiement
            l_payables = Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(true);
            l_payables.Insert(0, new Payable(0, 0, string.Empty, 0, 0, 0, 0, 0, 0, true));

            cmbPayablePaiement.ValueMember = "IdPayable";
            cmbPayablePaiement.DisplayMember = "ComboBoxDisplayMember";
            cmbPayablePaiement.DataSource = l_payables;

            // Payment types reuse the ID/Description layout with the same -1 "any type" row.
            dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");

            dt.Rows.Add(-1, string.Empty);

            // Unlike invoice types, no payment type is skipped, so each enum member gets a row.
            foreach (Fournisseur.Paiement.Type type in Enum.GetValues(typeof(Fournisseur.Paiement.Type)).Cast<Fournisseur.Paiement.Type>())
            {
                dt.Rows.Add((int)type, TypeToString(type));
            }

            cmbTypePaiement.ValueMember = "ID";
            cmbTypePaiement.DisplayMember = "Description";
            cmbTypePaiement.DataSource = dt;

            // The payment currency combo gets its own list with the same id-0 blank currency in
            // front.
            l_devises = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
            l_devises.Insert(0, new Devise(0, string.Empty, string.Empty, string.Empty, string.Empty, null, null, true));

            cmbDevisePaiement.ValueMember = "IdDevise";
            cmbDevisePaiement.DisplayMember = "ComboBoxDisplayMember";
            cmbDevisePaiement.DataSource = l_devises;

            // mode de paiement
            List<ModePaiement> l_modePaiements = Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(true);
            // The placeholder mode has id 0 and an empty name, so the first entry of the
            // payment-mode filter shows blank.
            l_modePaiements.Insert(0, new ModePaiement(0, string.Empty, ModePaiement.Type.comptant, true, ModePaiement.TypeDeCarte.na, null));

            cmbModePaiement.ValueMember = "IdModePaiement";
            cmbModePaiement.DisplayMember = "Nom";
            cmbModePaiement.DataSource = l_modePaiements;

            // A third payable fetch, for the entries tab, again led by the id-0 placeholder.
            l_payables = Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(true);
            l_payables.Insert(0, new Payable(0, 0, string.Empty, 0, 0, 0, 0, 0, 0, true));

            cmbPayableInscription.ValueMember = "IdPayable";
            cmbPayableInscription.DisplayMember = "ComboBoxDisplayMember";
            cmbPayableInscription.DataSource = l_payables;

            // Entry types follow the same table layout, with -1 for no filter and one row for each
            // TypeInscription member.
            dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");

            dt.Rows.Add(-1, string.Empty);

            foreach (TypeInscription type in Enum.GetValues(typeof(TypeInscription)).Cast<TypeInscription>())
            {
                dt.Rows.Add((int)type, TypeInscriptionToString(type));
            }

            cmbTypeInscription.ValueMember = "ID";
            cmbTypeInscription.DisplayMember = "Description";
            cmbTypeInscription.DataSource = dt;

            // The entries currency combo gets its own list with the same id-0 blank currency in
            // front.
            l_devises = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
            l_devises.Insert(0, new Devise(0, string.Empty, string.Empty, string.Empty, string.Empty, null, null, true));

            cmbDeviseInscription.ValueMember = "IdDevise";
            cmbDeviseInscription.DisplayMember = "ComboBoxDisplayMember";
            cmbDeviseInscription.DataSource = l_devises;

            // Handlers are attached only after every DataSource is set, because binding a list
            // raises SelectedIndexChanged; attaching them earlier would run TextChangedEvent on
            // each combo while the form is still loading.
            cmbDeviseFacture.SelectedIndexChanged += TextChangedEvent;
            cmbDeviseInscription.SelectedIndexChanged += TextChangedEvent;
            cmbDevisePaiement.SelectedIndexChanged += TextChangedEvent;
            cmbModePaiement.SelectedIndexChanged += TextChangedEvent;
            cmbPayableFacture.SelectedIndexChanged += TextChangedEvent;
            cmbPayableInscription.SelectedIndexChanged += TextChangedEvent;
            cmbPayablePaiement.SelectedIndexChanged += TextChangedEvent;
            cmbTypeFacture.SelectedIndexChanged += TextChangedEvent;
            cmbTypeInscription.SelectedIndexChanged += TextChangedEvent;
            cmbTypePaiement.SelectedIndexChanged += TextChangedEvent;
            // Each text filter box on the three tabs shares the single TextChangedEvent handler.
            txtCompteInscription.TextChanged += TextChangedEvent;
            txtDateFacture.TextChanged += TextChangedEvent;
            txtDateInscription.TextChanged += TextChangedEvent;
            txtDatePayePaiement.TextChanged += TextChangedEvent;
            txtEscompte.TextChanged += TextChangedEvent;
            txtEscomptePaiement.TextChanged += TextChangedEvent;
            txtFacture.TextChanged += TextChangedEvent;
            txtFacturePaiement.TextChanged += TextChangedEvent;
            txtFournisseurFacture.TextChanged += TextChangedEvent;
            txtFournisseurInscription.TextChanged += TextChangedEvent;
            txtFournisseurPaiement.TextChanged += TextChangedEvent;
            txtMontantInscription.TextChanged += TextChangedEvent;
            txtMontantPaiement.TextChanged += TextChangedEvent;
            txtNumeroCompteInscription.TextChanged += TextChangedEvent;
            txtNumeroInscription.TextChanged += TextChangedEvent;
            txtNumeroPaiement.TextChanged += TextChangedEvent;
            txtReferenceFacture.TextChanged += TextChangedEvent;
            txtSousTotal.TextChanged += TextChangedEvent;
            txtTaxe1.TextChanged += TextChangedEvent;
            txtTaxe2.TextChanged += TextChangedEvent;
            txtTotal.TextChanged += TextChangedEvent;
            txtTransport.TextChanged += TextChangedEvent;
            txtUsagerPaiement.TextChanged += TextChangedEvent;

            // Only these two check boxes get CheckedChangedEvent; chkInclureGainsPertes has no
            // handler here.
            chkInclureFactureCredit.CheckedChanged += CheckedChangedEvent;
            chkInclurePaiementDepot.CheckedChanged += CheckedChangedEvent;

            // succursales
            dt = new DataTable();

            // ID is typed int here, unlike the type tables, so SelectedValue comes back as an int
            // and branch numbers can be compared directly with -1.
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");

            // Row -1 means "all branches" and is the first and default choice.
            dt.Rows.Add(-1, Langue.IsAnglais() ? "All branches" : "Toutes les succursales");

            // Loads branches with arguments true, null, null; the count and filter below keep only
            // those with statut set that are not warehouses.
            List<Succursale> l_succursales = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales(true, null, null);

            // The branch choice appears only with two or more active, non-warehouse branches; for
            // example, three branches of which one is a warehouse and one is inactive gives a
            // count of 1, so the selector is hidden.
            if (l_succursales.Count(s => s.statut && !s.EstEntrepot) > 1)
            {
                // Each eligible branch adds a row keyed by its numero and shown by its nom.
                l_succursales.FindAll(s => s.statut && !s.EstEntrepot)
                    .ForEach(s => dt.Rows.Add(s.numero, s.nom));

                // Because this runs after ChargerTraduction, the per-branch summary caption
                // replaces the translated one in either language.
                rdnEcritureSommaire.Text = Langue.IsAnglais() ? "Summary entry (1 entry per payable per branch including totals per general ledger account)" :
                    "Écriture sommaire (1 écriture par payable par succursale incluant les totaux par compte de grand livre)";
            }
            else
            {
                // With a single branch, dt holds only the -1 row, so the hidden combo still
                // reports "all branches".
                label9.Visible = false;
                cmbSuccursale.Visible = false;
            }

            // Bound last, after dt holds its final rows, so the list shows the complete branch
            // set.
            cmbSuccursale.ValueMember = "ID";
            cmbSuccursale.DisplayMember = "Description";
            cmbSuccursale.DataSource = dt;

            // Reads the current user's saved accounting preferences, built with the constant 1 and
            // the signed-in user's id.
            Parametre.Comptabilite.Usager usager = new Parametre.Comptabilite.Usager(1, Auth.Usager.Id);

            // Only the detailed choice is forced; otherwise the radio state set by the designer is
            // kept.
            if (usager.EcritureGenere_f == Parametre.Comptabilite.Usager.EcritureGenere.detaille)
                rdnEcritureDetaille.Checked = true;

            // As above, only the by-date transfer mode is applied from the preference; any other
            // value leaves the designer's choice in place.
            if (usager.TransfereSelon_f == Parametre.Comptabilite.Usager.TransfereSelon.dateInscription)
                rdnTransfererSelonDate.Checked = true;
        }
    }
}
