#region

using ControlesRensatix;
using DevExpress.XtraEditors;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

#endregion

namespace RENSATIX.Comptabilite
{
    public partial class frmTransfertClient : QRibbonForm
    {
        #region VARIABLES

        /// <summary>
        /// The five lists below hold the rows previewed in the five tabs: invoices, general ledger
        /// entries, sales journal, payments and general ledger totals. Each list matches one grid.
        /// </summary>
        private List<Client.TransfertClient.Inscription> lstInscriptions;
        private List<Client.TransfertClient.InscriptionGL> lstInscriptionsGL;
        private List<Client.TransfertClient.JournalVente> lstJournalVente;
        private List<Client.TransfertClient.Paiement> lstPaiements;
        private List<Client.TransfertClient.GrandLivre> lstGrandLivre;
        /// <summary>
        /// bFont and rFont are kept as fields so the same Font objects can be reused instead of
        /// being created again for each cell.
        /// </summary>
        private Font bFont;
        private Font rFont;
        /// <summary>
        /// The timer starts as null. It exists only once something assigns it, so code that uses it
        /// has to check for null first.
        /// </summary>
        System.Threading.Timer timer = null;
        /// <summary>
        /// token is a plain object field with no value set in the constructor. It stays null until
        /// assigned.
        /// </summary>
        private object token;
        #endregion
        #region CONTROLES

#if false // déjà déclaré dans frmTransfertClient.Controles.Designer.cs
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private System.Windows.Forms.RadioButton rdnTransfererSelonPeriode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbExercice;
        private System.Windows.Forms.ComboBox cmbPeriode;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblPeriode;
        private System.Windows.Forms.Label lblEtLesFactures;
        private ControlesRensatix.ChoixDate dtpInscription;
        private System.Windows.Forms.Label lblToutesFacturesSaisies;
        private System.Windows.Forms.RadioButton rdnTransfererSelonDate;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdnEcritureSommaire;
        private System.Windows.Forms.RadioButton rdnEcritureDetaille;
        private System.Windows.Forms.Label label1;
        private Qios.DevSuite.Components.QToolItem qitmConsulter;
        private Qios.DevSuite.Components.QToolItem qitmTransferer;
        private CustomCtrl.CustomTabCtrl customTabCtrl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabInscriptions;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabInscriptionsGL;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabJournalVentes;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPaiements;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabGrandLivre;
        private CustomCtrl.CustomDataGridView dgvInscriptions;
        private CustomCtrl.CustomDataGridView dgvInscriptionsGL;
        private CustomCtrl.CustomDataGridView dgvJournalVente;
        private CustomCtrl.CustomDataGridView dgvPaiements;
        private System.Windows.Forms.Button btnImprimerListeFactures;
        private System.Windows.Forms.Button btnImprimerJournalVente;
        private System.Windows.Forms.Button btnImprimerListePaiements;
        private System.Windows.Forms.Button btnImprimerInscriptions;
        private System.Windows.Forms.Button btnImprimerGrandLivre;
        private System.Windows.Forms.CheckBox chkInclureReglementEscompte;
        private System.Windows.Forms.CheckBox chkInclureInscriptionPaiement;
        private System.Windows.Forms.CheckBox chkInclureInscriptionTransaction;
        private System.Windows.Forms.CheckBox chkInclureGainsPertes;
        private System.Windows.Forms.Label label4;
        private CustomCtrl.CustomDataGridView dgvGrandLivre;
        private DevExpress.XtraEditors.ProgressBarControl proBar;
        private System.Windows.Forms.Label lblRecevable;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmArchive;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRecevableJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCategorieJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFactureJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProduitJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStockJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompteVenteJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMtnVenteJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompteAchatJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMtnAchatJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMajorationJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProfitBruteJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDeviseJournal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRecevableInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroFactureInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClientInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroCompteInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompteInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMontantInscriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDeviseInscriptionGL;
        private System.Windows.Forms.ComboBox cmbDeviseLstFactures;
        private System.Windows.Forms.TextBox txtTotalLstFactures;
        private System.Windows.Forms.TextBox txtTVPLstFactures;
        private System.Windows.Forms.TextBox txtTPSLstFactures;
        private System.Windows.Forms.TextBox txtSousTotalLstFactures;
        private System.Windows.Forms.TextBox txtVendeurLstFactures;
        private System.Windows.Forms.TextBox txtClientLstFactures;
        private System.Windows.Forms.TextBox txtReferenceLstFactures;
        private System.Windows.Forms.TextBox txtDateLstFactures;
        private System.Windows.Forms.TextBox txtFactureLstFactures;
        private System.Windows.Forms.ComboBox cmbTypeLstFactures;
        private System.Windows.Forms.ComboBox cmbRecevableLstFactures;
        private System.Windows.Forms.ComboBox cmbDeviseJournalVente;
        private System.Windows.Forms.TextBox txtAchatMtnJournalVente;
        private System.Windows.Forms.TextBox txtAchatJournalVente;
        private System.Windows.Forms.TextBox txtVenteMtnJournalVente;
        private System.Windows.Forms.TextBox txtVenteJournalVente;
        private System.Windows.Forms.TextBox txtStockJournalVente;
        private System.Windows.Forms.TextBox txtProduitJournalVente;
        private System.Windows.Forms.TextBox txtFactureJournalVente;
        private System.Windows.Forms.ComboBox cmbCategorieJournalVente;
        private System.Windows.Forms.ComboBox cmbRecevableJournalVente;
        private System.Windows.Forms.TextBox txtMontantLstPaiements;
        private System.Windows.Forms.TextBox txtDatePayeLstPaiements;
        private System.Windows.Forms.TextBox txtClientLstPaiements;
        private System.Windows.Forms.TextBox txtDateRefLstPaiements;
        private System.Windows.Forms.TextBox txtReferenceLstPaiements;
        private System.Windows.Forms.TextBox txtFactureLstPaiements;
        private System.Windows.Forms.ComboBox cmbTypeLstPaiements;
        private System.Windows.Forms.ComboBox cmbRecevableLstPaiements;
        private System.Windows.Forms.TextBox txtUsagerLstPaiements;
        private System.Windows.Forms.ComboBox cmbModePaiementLstPaiements;
        private System.Windows.Forms.ComboBox cmbDeviseLstPaiements;
        private System.Windows.Forms.TextBox txtNoCompteInscription;
        private System.Windows.Forms.TextBox txtClientInscription;
        private System.Windows.Forms.TextBox txtDateInscription;
        private System.Windows.Forms.TextBox txtFactureInscription;
        private System.Windows.Forms.TextBox txtNumeroInscription;
        private System.Windows.Forms.ComboBox cmbTypeInscription;
        private System.Windows.Forms.ComboBox cmbRecevableInscription;
        private System.Windows.Forms.TextBox txtMontantInscription;
        private System.Windows.Forms.TextBox txtCompteInscription;
        private System.Windows.Forms.ComboBox cmbDeviseInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCompteGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescriptionGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDeviseEtrangere;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDebitGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCreditGL;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDeviseGL;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtNumeroClientPaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRecevablePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFacturePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReferencePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateRefPaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroClientPaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClientPaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDatePayePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMontantPaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDevisePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColModePaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUsagerPaiement;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRecevableInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColNumeroInscriptions;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDateInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColReferenceInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColClientInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColVendeurInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSousTotalInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTPSInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTVPInscription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTypeVente;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColProfit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDeviseInscription;
        private System.Windows.Forms.ComboBox cmbTypeVente;
        private Qios.DevSuite.Components.QMenuItem qitmTransfererSeulementFacture;
        private Qios.DevSuite.Components.QMenuItem qitmTransfererSeulementPaiement;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbSuccursale;
        private System.Windows.Forms.CheckBox chkTotalPaiementParJour;
        /// <summary>
        /// This is the designer's component container. It starts as null and is filled by
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
#endif
        #endregion
        #region CONSTRUCTEURS

        /// <summary>
        /// Construction order: the designer builds the controls first, then the grid sizes are
        /// fixed, then the text is translated, then the data setup runs. Changing this order can
        /// let designer values or later setup overwrite the steps before them.
        /// </summary>
        public frmTransfertClient()
        {
            InitializeComponent();
            // These sizes are applied after InitializeComponent, so they override whatever the
            // designer set for the grids. Any grid size changed in the designer is replaced here,
            // and changes must be made in this constructor.
            dgvInscriptions.Size = new Size(1066, 338);
            // The entries grid is 13 pixels shorter than the other four grids (325 against 338).
            dgvInscriptionsGL.Size = new Size(1066, 325);
            // Alternating rows are given the same plain window colour as ordinary rows, so this
            // grid shows no row striping.
            dgvInscriptionsGL.AlternatingRowsDefaultCellStyle.BackColor = SystemColors.Window;
            dgvJournalVente.Size = new Size(1066, 338);
            dgvPaiements.Size = new Size(1066, 338);
            dgvGrandLivre.Size = new Size(1066, 338);
            // Translation runs before Chargement. Any text Chargement sets on these controls is
            // written after the English labels and is not replaced by them.
            ChargerTraduction();
            Chargement();
        }

        #endregion
        #region METHODES

        /// <summary>
        /// Switches the captions, labels, menu titles and column headers to English only when
        /// Langue.IsAnglais() is true. When it is false, nothing is touched and the designer text
        /// stays in place. There is no branch that writes the other language back. Calling this
        /// again after the language changes does not restore text that was already switched.
        /// </summary>
        private void ChargerTraduction()
        {
            // The check runs once per call, so English text is only applied when the language is
            // already English at the time the form is built.
            if (Langue.IsAnglais())
            {
                Text = "General Ledger Transfer - Customer";
                qitmQuitter.Title = "Close";
                qitmConsulter.Title = "Report";
                qitmTransferer.Title = "Transfer to general ledger";
                // This label and the one set on the next line frame the date picker
                // dtpInscription. Together they read as one sentence around the chosen cut-off
                // date, so their wording has to stay consistent with each other.
                lblToutesFacturesSaisies.Text = "All entries entered as of";
                lblEtLesFactures.Text = "and entries before this date will be transferred to the general ledger";
                // The two radio buttons choose the period rule. One uses each entry's own date to
                // place it in the matching period. The other forces everything into the period
                // picked in cmbExercice and cmbPeriode.
                rdnTransfererSelonDate.Text = "Transfer according to the date of entry in the appropriate period";
                rdnTransfererSelonPeriode.Text = "Transfer in the desired period";
                // label2 and label3 caption the fiscal year and period combo boxes, which are used
                // by the period-based transfer option.
                label2.Text = "Exercise";
                label3.Text = "Period";
                label1.Text = "Type of entry generated";
                // The summary and detailed radio buttons choose how entries are generated. Summary
                // gives one entry per receivable with totals per general ledger account. Detailed
                // gives one entry per transaction.
                rdnEcritureSommaire.Text = "Summary entry (1 entry per receivable including totals per general ledger account)";
                rdnEcritureDetaille.Text = "Detailed entry (1 entry per transaction)";
                // Only the headers listed here are translated. Columns left out of this method
                // keep their designer header in both languages. For example, ColDateInscription,
                // ColTotal and ColProfit in the invoices grid are not touched here.
                tabInscriptions.Text = "Invoices list";
                ColRecevableInscription.HeaderText = "Receivable";
                ColNumeroInscriptions.HeaderText = "Invoice";
                ColReferenceInscription.HeaderText = "Reference";
                ColClientInscription.HeaderText = "Customer";
                ColVendeurInscription.HeaderText = "Salesperson";
                ColSousTotalInscription.HeaderText = "Subtotal";
                ColTPSInscription.HeaderText = "GST";
                ColTVPInscription.HeaderText = "PST";
                ColDeviseInscription.HeaderText = "Currency";
                tabJournalVentes.Text = "Sales journal";
                ColRecevableJournal.HeaderText = "Receivable";
                ColCategorieJournal.HeaderText = "Category";
                ColFactureJournal.HeaderText = "Invoice";
                ColProduitJournal.HeaderText = "Product";
                ColCompteVenteJournal.HeaderText = "Sale";
                ColMtnVenteJournal.HeaderText = "Sale - Amount";
                ColCompteAchatJournal.HeaderText = "Purchase";
                ColMtnAchatJournal.HeaderText = "Purchase - Amount";
                ColMajorationJournal.HeaderText = "Markup";
                ColProfitBruteJournal.HeaderText = "Gross profit";
                ColDeviseJournal.HeaderText = "Currency";
                tabPaiements.Text = "Payments list";
                ColRecevablePaiement.HeaderText = "Receivable";
                ColFacturePaiement.HeaderText = "Invoice";
                ColReferencePaiement.HeaderText = "Reference";
                ColDateRefPaiement.HeaderText = "Transac. date";
                ColClientPaiement.HeaderText = "Customer";
                ColDatePayePaiement.HeaderText = "Paid date";
                ColMontantPaiement.HeaderText = "Payment amount";
                ColDevisePaiement.HeaderText = "Currency";
                ColModePaiement.HeaderText = "Payment method";
                ColUsagerPaiement.HeaderText = "User";
                tabInscriptionsGL.Text = "Entries";
                // label4 introduces the three checkboxes that decide which kinds of entries are
                // shown. These are payments, deposits and discounts; settlements and cash
                // discrepancies; and exchange gains and losses.
                label4.Text = "Entries : ";
                // In Windows Forms control text, "&&" displays as a single ampersand. A lone "&"
                // marks the next character as a keyboard mnemonic instead.
                chkInclureInscriptionPaiement.Text = "Payments, Deposits && Prompt payment discount";
                chkInclureReglementEscompte.Text = "Settlements && Cash discrepancy";
                chkInclureGainsPertes.Text = "Exchange Rate Gains & Losses";
                // The entries grid headers are set here. ColTypeInscriptionGL and
                // ColDateInscriptionGL are not set, so they keep their designer text.
                ColRecevableInscriptionGL.HeaderText = "Receivable";
                ColNumeroInscriptionGL.HeaderText = "Number";
                ColNumeroFactureInscriptionGL.HeaderText = "Invoice";
                ColClientInscriptionGL.HeaderText = "Customer";
                ColNumeroCompteInscriptionGL.HeaderText = "Account number";
                ColCompteInscriptionGL.HeaderText = "Account";
                ColMontantInscriptionGL.HeaderText = "Amount";
                ColDeviseInscriptionGL.HeaderText = "Currency";
                tabGrandLivre.Text = "General ledger";
                // ColDescriptionGL is not renamed, so the general ledger grid keeps its designer
                // header for that column.
                ColCompteGL.HeaderText = "Account";
                ColDeviseEtrangere.HeaderText = "Foreign currency";
                ColDebitGL.HeaderText = "Debit";
                ColCreditGL.HeaderText = "Credit";
                ColDeviseGL.HeaderText = "Currency";
                // These four labels show the date format hint next to the date filter boxes. The
                // same text is used in both languages.
                label8.Text = "(YYYYMMDD)";
                label7.Text = "(YYYYMMDD)";
                label6.Text = "(YYYYMMDD)";
                label5.Text = "(YYYYMMDD)";
                // The payments grid customer-number column is translated separately from the other
                // payment headers above. ColTypePaiement is still not translated.
                ColNumeroClientPaiement.HeaderText = "Customer #";
                ColTypeVente.HeaderText = "Sale type";
                // These two menu items limit a transfer to invoices only or to payments only. This
                // is the alternative to the full transfer offered by qitmTransferer.
                qitmTransfererSeulementFacture.Title = "Transfer only invoices";
                qitmTransfererSeulementPaiement.Title = "Transfer only payments";
                // label9 captions cmbSuccursale, where the branch used for the transfer is chosen.
                label9.Text = "Transfer branch";
                // chkTotalPaiementParJour is the option to group payments by day.
                chkTotalPaiementParJour.Text = "Group payments by day";
            }
        }
        #endregion
    }
}
