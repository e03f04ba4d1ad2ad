/*
 * Loads one transaction by id and sets up a form for building grouped material and installation
 * lines, then decides from the transaction type which controls stay editable. Each constructor
 * runs InitializeComponent, fetches the transaction, applies English captions, runs Chargement and
 * then locks or unlocks controls. Chargement has to run after transactionEnCours is set because it
 * reads its TypeTransaction. The single DataTable dt feeds cmbGroupe for both tabs:
 * RefreshComboBox refills it from the materials or the installation list, depending on the
 * selected tab. dtSousGroupe feeds cmbSousGroupe and is refilled from the installation subgroups
 * of the selected group.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using DevExpress.XtraEditors;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Flickering;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;
using Projet = RENSATIX.Entites.Projet;

namespace RENSATIX
{
    public partial class frmGenererSoumission : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Line lists for the two tabs. RefreshComboBox reads the group lines (TypeDeLigne groupe)
        /// from these lists to fill the group combo box.
        /// </summary>
        private List<Projet> lstProjetsMateriaux;
        private List<Projet> lstProjetsInstallation;
        private List<Projet> lstProjetsInstallationGlobal;
        private List<Projet> lstProjetsVM;
        private List<Projet> lstLignesDetaillesMateriaux;
        private List<Projet> lstLignesDetaillesInstallation;
        private List<int> lstSupprimerLigneTransaction;
        private List<int> lstSupprimerInstallationTransaction;
        private RENSATIX.Entites.Transaction transactionEnCours;
        private Font bfont;
        private Font ufont;
        /// <summary>
        /// Group id that the non-forced RefreshComboBox selects after the group list is rebuilt on
        /// the materials tab. currentCountIns has the same role on the installation tab.
        /// </summary>
        private int currentCount;
        private int currentCountIns;
        /// <summary>
        /// Shared source for cmbGroupe, with an int ID and a Description. Its first row is always
        /// the blank placeholder (-2, ""), so index 0 means no group.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Source for cmbSousGroupe. Its columns are added by name only, so ID is a string column,
        /// and values read back through SelectedValue are passed through Convert.ToInt32.
        /// </summary>
        private DataTable dtSousGroupe;
        private int currentScrollingIndex;
        private int currentScrollingIndexIns;
        private int idTransaction;
        /// <summary>
        /// Set when a new group has been inserted. The non-forced RefreshComboBox rebuilds the
        /// combo box only while this is true for the active tab, and then clears it.
        /// </summary>
        private bool insertedNouveauGroupe;
        private bool insertedNouveauGroupeIns;
        /// <summary>
        /// Holds the same list instance that is bound to ColUnite, so changes made through either
        /// reference show in the materials unit column.
        /// </summary>
        private List<Mesure> lstMesureTotal;
        private List<RENSATIX.Entites.Transaction.Detail> lstDetail;
        private bool remplirLigneDetail;
        private bool remplirLigneDetailMat;
        private bool fermerFenetre;
        private Rectangle dragBoxFromMouseDown;
        private int rowIndexFromMouseDown;
        private int rowIndexOfItemUnderMouseToDrop;
        private Rectangle dragBoxFromMouseDownIns;
        private int rowIndexFromMouseDownIns;
        private int rowIndexOfItemUnderMouseToDropIns;
        private Font noteFont;
        /// <summary>
        /// Set only by the three-argument constructor. The other constructor leaves it at its
        /// default of false.
        /// </summary>
        private bool validation;
        private Font colproduitFont;
        private bool ignorerMessageGenerer;
        /// <summary>
        /// When true, RefreshComboBox recomputes that tab's totals table through
        /// RemplirTblTotalMateriaux or RemplirTblTotalInstallation before it rebuilds the groups.
        /// </summary>
        private bool refreshMateriaux;
        private bool refreshInstallation;
        private bool isModify;
        public bool RafraichirTransaction;
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmFermer;
        private QToolItem qitmGenerer;
        private SplitContainer splitContainer1;
        private SimpleButton btnReproduireGroupe;
        private SimpleButton btnEnregistrerDansLeGroupe;
        private Button btnRechercherProduit;
        private TextBox txtProduit;
        private Label label1;
        private Label label23;
        private ComboBox cmbGroupe;
        private Label label2;
        private CustomPanel customPnlProduit;
        private TextBox txtDescription;
        private Label label4;
        private Label label3;
        private TextBox txtQuantite;
        private Label label5;
        private ComboBox cmbUM;
        private Label label20;
        private TextBox txtLogement;
        private Label label6;
        private CustomDataGridView dgvGroupes;
        private Label label7;
        private Label label8;
        private CustomTabCtrl customTabOutil;
        private TabPageAdv tabMateriau;
        private TabPageAdv tabInstallation;
        private Label lblEnregistreMateriaux;
        private Label lblEnregistreInstallation;
        private CustomDataGridView dgvGroupesIns;
        private QToolItem qitmImprimer;
        private SimpleButton btnEnregistrerDansTousLesGroupes;
        private Label label9;
        private ComboBox cmbSousGroupe;
        private CustomPanel customPnlInstallation;
        private TextBox txtProduitForf;
        private Label label11;
        private Button btnRechercherForf;
        private Label label10;
        private CustomPanel customPnlCout;
        private TextBox txtPrix;
        private Label label12;
        private TextBox txtCout;
        private Label label13;
        private CustomPanel customPnlBoutons;
        private TextBox txtMaj;
        private Label lblMaj;
        public ProgressBar pbQuantite;
        private Label lblEtape;
        private Label label14;
        private RichTextBox txtNotePose;
        private Label label15;
        private RichTextBox txtNote;
        private CheckBox chkAffNotesInstallations;
        private CheckBox chkAffNotesMateriaux;
        private DataGridViewImageColumn ColPlus;
        private DataGridViewTextBoxColumn ColProduitIns;
        private DataGridViewTextBoxColumn ColDescriptionIns;
        private DataGridViewTextBoxColumn ColQuantiteIns;
        private DataGridViewComboBoxColumn ColUniteIns;
        private DataGridViewTextBoxColumn ColLogementIns;
        private DataGridViewTextBoxColumn ColCout;
        private DataGridViewTextBoxColumn ColMaj;
        private DataGridViewTextBoxColumn ColPrix;
        private DataGridViewTextBoxColumn ColTotalIns;
        private DataGridViewImageColumn ColAjoutNoteIns;
        private DataGridViewImageColumn ColSupprimerIns;
        private SimpleButton btnGenererBonLivraison;
        private DataGridViewTextBoxColumn ColProduit;
        private DataGridViewTextBoxColumn ColDescription2;
        private DataGridViewTextBoxColumn ColQuantite;
        private DataGridViewComboBoxColumn ColUnite;
        private DataGridViewTextBoxColumn ColLogement;
        private DataGridViewTextBoxColumn ColCoutMat;
        private DataGridViewTextBoxColumn ColMajMat;
        private DataGridViewTextBoxColumn ColPrixMat;
        private DataGridViewTextBoxColumn ColTotal2;
        private DataGridViewTextBoxColumn ColExpedieMat;
        private DataGridViewImageColumn ColAjoutNoteMat;
        private DataGridViewImageColumn ColSupprimer;
        private IContainer components = null;

        /// <summary>
        /// The order of steps matters here: the transaction must be loaded before Chargement, which
        /// reads its type, and the type-based adjustments come last so they override the defaults
        /// that Chargement sets.
        /// </summary>
        public frmGenererSoumission(int idtransaction, List<RENSATIX.Entites.Transaction.Detail> lst)
        {
            this.InitializeComponent();
            this.dgvGroupes.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.dgvGroupesIns.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.btnEnregistrerDansTousLesGroupes.Enabled = false;
            this.ignorerMessageGenerer = false;
            this.idTransaction = idtransaction;
            this.transactionEnCours = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(this.idTransaction, null, null, true);
            // A null detail list becomes an empty one, so later code can enumerate lstDetail
            // without a null check.
            this.lstDetail = lst == null ? new List<RENSATIX.Entites.Transaction.Detail>() : lst;
            this.ChargerTraduction();
            this.Chargement();
            this.btnReproduireGroupe.Enabled = false;
            this.customPnlInstallation.Enabled = false;
            this.btnGenererBonLivraison.Visible = false;
            // Types whose underlying value is above 2 open as read-only. Entry panels and save
            // buttons are disabled, the delete and note columns are hidden, and the
            // shipped-quantity column is shown.
            if ((int)this.transactionEnCours.TypeTransaction > 2)
            {
                this.customPnlProduit.Enabled = false;
                this.customPnlInstallation.Enabled = false;
                this.btnReproduireGroupe.Enabled = false;
                this.btnEnregistrerDansLeGroupe.Enabled = false;
                this.btnEnregistrerDansTousLesGroupes.Enabled = false;
                // Unsubscribing with a new delegate instance works because delegates compare equal
                // by target and method. Once detached, values pushed from edited cells in virtual
                // mode are no longer stored by these handlers.
                this.dgvGroupes.CellValuePushed -= new DataGridViewCellValueEventHandler(this.dgvGroupes_CellValuePushed);
                this.dgvGroupesIns.CellValuePushed -= new DataGridViewCellValueEventHandler(this.dgvGroupesIns_CellValuePushed);
                this.ColSupprimer.Visible = false;
                this.ColSupprimerIns.Visible = false;
                this.ColAjoutNoteIns.Visible = false;
                this.ColAjoutNoteMat.Visible = false;
                // Both branches place the panels at the same spots: installation above, products
                // below.
                this.customPnlInstallation.Location = new Point(3, 119);
                this.customPnlProduit.Location = new Point(3, 286);
                this.ColExpedieMat.Visible = true;
            }
            else
            {
                // In the editable types, only a bonDeVente shows the shipped-quantity column.
                if (this.transactionEnCours.TypeTransaction == RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente)
                    this.ColExpedieMat.Visible = true;
                else
                    this.ColExpedieMat.Visible = false;
                this.customPnlInstallation.Location = new Point(3, 119);
                this.customPnlProduit.Location = new Point(3, 286);
                this.btnGenererBonLivraison.Visible = false;
            }
        }

        /// <summary>
        /// Same setup as the two-argument constructor, except that it also stores validerProduits
        /// in validation and finishes the editable branch by hiding ColExpedieMat.
        /// </summary>
        public frmGenererSoumission(int idtransaction, List<RENSATIX.Entites.Transaction.Detail> lst, bool validerProduits)
        {
            this.InitializeComponent();
            this.dgvGroupes.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.dgvGroupesIns.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.btnEnregistrerDansTousLesGroupes.Enabled = false;
            this.ignorerMessageGenerer = false;
            this.idTransaction = idtransaction;
            this.transactionEnCours = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(this.idTransaction, null, null, true);
            this.lstDetail = lst == null ? new List<RENSATIX.Entites.Transaction.Detail>() : lst;
            this.ChargerTraduction();
            this.Chargement();
            this.btnReproduireGroupe.Enabled = false;
            this.customPnlInstallation.Enabled = false;
            this.btnGenererBonLivraison.Visible = false;
            if ((int)this.transactionEnCours.TypeTransaction > 2)
            {
                this.customPnlProduit.Enabled = false;
                this.customPnlInstallation.Enabled = false;
                this.btnReproduireGroupe.Enabled = false;
                this.btnEnregistrerDansLeGroupe.Enabled = false;
                this.btnEnregistrerDansTousLesGroupes.Enabled = false;
                this.dgvGroupes.CellValuePushed -= new DataGridViewCellValueEventHandler(this.dgvGroupes_CellValuePushed);
                this.dgvGroupesIns.CellValuePushed -= new DataGridViewCellValueEventHandler(this.dgvGroupesIns_CellValuePushed);
                this.ColSupprimer.Visible = false;
                this.ColSupprimerIns.Visible = false;
                this.ColAjoutNoteIns.Visible = false;
                this.ColAjoutNoteMat.Visible = false;
                this.customPnlInstallation.Location = new Point(3, 119);
                this.customPnlProduit.Location = new Point(3, 286);
                this.ColExpedieMat.Visible = true;
            }
            else
            {
                if (this.transactionEnCours.TypeTransaction == RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente)
                    this.ColExpedieMat.Visible = true;
                else
                    this.ColExpedieMat.Visible = false;
                this.customPnlInstallation.Location = new Point(3, 119);
                this.customPnlProduit.Location = new Point(3, 286);
                this.btnGenererBonLivraison.Visible = false;
                // This runs after the bonDeVente choice just above it, so in this overload the
                // shipped column ends up hidden for every editable type, bonDeVente included.
                this.ColExpedieMat.Visible = false;
            }
            this.validation = validerProduits;
        }

        /// <summary>
        /// Returns at once unless the language is English. In that case the designer captions stay
        /// as they are, and in English mode only the captions set here change.
        /// </summary>
        private void ChargerTraduction()
        {
            if (!Langue.IsAnglais())
                return;
            this.qitmFermer.Title = "Close";
            this.qitmGenerer.Title = "Generate in the quotation";
            this.label1.Text = "Select / create a group";
            this.label7.Text = "Group name";
            this.btnReproduireGroupe.Text = "Clone the selected group";
            this.label8.Text = "Add a product";
            this.label2.Text = "Product";
            this.label5.Text = "Quantity";
            this.label20.Text = "Unit of Meas.";
            this.label6.Text = "Units";
            this.btnEnregistrerDansLeGroupe.Text = "Save in the selected group";
            this.tabMateriau.Text = "Materials";
            // The chained assignment gives the same header to the matching column in both grids.
            this.ColProduit.HeaderText = this.ColProduitIns.HeaderText = "Product";
            this.ColQuantite.HeaderText = this.ColQuantiteIns.HeaderText = "Quantity";
            this.ColUnite.HeaderText = this.ColUniteIns.HeaderText = "Unit of measurement";
            this.ColLogement.HeaderText = this.ColLogementIns.HeaderText = "Units";
            this.ColCout.HeaderText = "Cost";
            this.ColPrix.HeaderText = "Price";
            this.ColCoutMat.HeaderText = "Cost";
            this.ColPrixMat.HeaderText = "Price";
            this.ColMaj.HeaderText = this.ColMajMat.HeaderText = "Markup";
            this.ColTotal2.HeaderText = this.ColTotalIns.HeaderText = "Total";
            this.ColAjoutNoteIns.HeaderText = this.ColAjoutNoteMat.HeaderText = "Add note";
            this.label12.Text = "Price";
            this.label13.Text = "Cost";
            this.Text = "Quotation grid design tool";
            this.qitmImprimer.Title = "Print";
            this.btnEnregistrerDansTousLesGroupes.Text = "Save in every group";
            this.label10.Text = "Detailed installation";
            this.label11.Text = "Flat rate product";
            this.label9.Text = "Flat rate description";
            this.lblMaj.Text = "Markup";
            this.ColMaj.HeaderText = "Markup";
            this.label14.Text = "Flat rate product note";
            this.ColExpedieMat.HeaderText = "Shipped qty";
            this.btnGenererBonLivraison.Text = "Generate preparation slips";
            this.chkAffNotesMateriaux.Text = "Show all notes";
            this.chkAffNotesInstallations.Text = "Show all notes";
        }

        /// <summary>
        /// Creates the working lists and fonts, binds the unit, group and subgroup combo boxes to
        /// their sources, and makes the grids read-only for types that cannot generate. It also
        /// resets the group counters and flags, so it must run once before any RefreshComboBox
        /// call.
        /// </summary>
        private void Chargement()
        {
            // Passes the thirteen input controls, combos, text boxes and both note boxes, to
            // EvenementControle.ActiverEntree as a single array.
            new EvenementControle(this).ActiverEntree(new Control[13]
            {
        (Control) this.cmbUM,
        (Control) this.cmbGroupe,
        (Control) this.txtProduit,
        (Control) this.txtDescription,
        (Control) this.txtQuantite,
        (Control) this.txtLogement,
        (Control) this.txtProduitForf,
        (Control) this.cmbSousGroupe,
        (Control) this.txtCout,
        (Control) this.txtPrix,
        (Control) this.txtMaj,
        (Control) this.txtNote,
        (Control) this.txtNotePose
            });
            this.noteFont = new Font("Microsoft Sans Serif", 7f);
            this.currentScrollingIndex = 0;
            this.currentScrollingIndexIns = 0;
            this.lstProjetsMateriaux = new List<Projet>();
            this.lstProjetsInstallation = new List<Projet>();
            this.lstProjetsVM = new List<Projet>();
            this.lstLignesDetaillesInstallation = new List<Projet>();
            this.lstLignesDetaillesMateriaux = new List<Projet>();
            this.lstSupprimerInstallationTransaction = new List<int>();
            this.lstSupprimerLigneTransaction = new List<int>();
            // The product entry panel starts disabled. The constructors keep it disabled for
            // read-only types.
            this.customPnlProduit.Enabled = false;
            this.remplirLigneDetail = true;
            this.remplirLigneDetailMat = true;
            this.refreshMateriaux = false;
            this.refreshInstallation = false;
            this.lblEtape.Text = "";
            this.pbQuantite.Visible = false;
            this.bfont = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold);
            this.ufont = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular);
            this.colproduitFont = new Font("Microsoft Sans Serif", 9f, FontStyle.Underline);

            // The leading empty Mesure lets a line have no unit. GetRange(0, Count) gives a new
            // list, so adding the blank entry never changes the shared Singleton.LstMesures.
            // Son code vide : sous Mono, une liste montre le nom du type d'un élément au code nul.
            List<Mesure> lstMesure = new List<Mesure>();
            lstMesure.Add(new Mesure { Code = "" });
            lstMesure.AddRange((IEnumerable<Mesure>)Singleton.GetInstance.LstMesures.GetRange(0, Singleton.GetInstance.LstMesures.Count));
            this.cmbUM.ValueMember = "Id";
            this.cmbUM.DisplayMember = "Code";
            this.cmbUM.DataSource = lstMesure;
            List<Mesure> lstUnite = new List<Mesure>();
            lstUnite.Add(new Mesure { Code = "" });
            lstUnite.AddRange((IEnumerable<Mesure>)Singleton.GetInstance.LstMesures.GetRange(0, Singleton.GetInstance.LstMesures.Count));
            // lstUnite is kept in lstMesureTotal as well as bound to ColUnite, so it keeps the
            // blank first entry too.
            this.lstMesureTotal = lstUnite;
            this.ColUnite.ValueMember = "Id";
            this.ColUnite.DisplayMember = "Code";
            this.ColUnite.DataSource = lstUnite;
            // The installation unit column gets its own list holding the same Mesure objects,
            // blank entry included, so the two combo columns are not bound to one list instance.
            List<Mesure> lstUnitedMesurePourIns = new List<Mesure>();
            lstUnitedMesurePourIns.AddRange((IEnumerable<Mesure>)lstUnite);
            this.ColUniteIns.ValueMember = "Id";
            this.ColUniteIns.DisplayMember = "Code";
            this.ColUniteIns.DataSource = lstUnitedMesurePourIns;
            this.dt = new DataTable();
            // ID is typed int so that it matches the -2 placeholder and the IdGroupe values that
            // RefreshComboBox adds.
            this.dt.Columns.Add("ID", typeof(int));
            this.dt.Columns.Add("Description");
            this.cmbGroupe.DisplayMember = "Description";
            this.cmbGroupe.ValueMember = "ID";
            this.cmbGroupe.DataSource = this.dt;
            this.dtSousGroupe = new DataTable();
            this.dtSousGroupe.Columns.Add("ID");
            this.dtSousGroupe.Columns.Add("Description");
            this.cmbSousGroupe.DisplayMember = "Description";
            this.cmbSousGroupe.ValueMember = "ID";
            this.cmbSousGroupe.DataSource = this.dtSousGroupe;
            // Transactions that are neither a soumission nor a bonDeVente cannot be generated: the
            // Generer item is disabled and both grids become read-only. The grids stay enabled, so
            // they can still be scrolled and viewed.
            if (this.transactionEnCours.TypeTransaction != RENSATIX.Entites.Transaction.TypeDeTransaction.soumission && !(this.transactionEnCours.TypeTransaction == RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente))
            {
                this.qitmGenerer.Enabled = false;
                this.dgvGroupes.ReadOnly = true;
                this.dgvGroupesIns.ReadOnly = true;
                this.dgvGroupes.Enabled = true;
                this.dgvGroupesIns.Enabled = true;
            }
            // Counters and insertion flags start at zero and false, so the first non-forced
            // RefreshComboBox does nothing until a group has been inserted.
            this.currentCount = 0;
            this.insertedNouveauGroupe = false;
            this.currentCountIns = 0;
            this.insertedNouveauGroupeIns = false;
            this.isModify = false;
        }

        /// <summary>
        /// Works only on the selected tab, the installation or the materials tab, and returns
        /// without change if neither is selected. With forceReset the group list is rebuilt and the
        /// blank row is selected. Without it, the list is rebuilt only after a group insertion, and
        /// the newly inserted group is selected.
        /// </summary>
        private void RefreshComboBox(bool forceReset)
        {
            if (this.customTabOutil.SelectedTab == this.tabInstallation)
            {
                // The totals are recomputed first, so the group lines read below come from the
                // refreshed list.
                if (this.refreshInstallation)
                    this.RemplirTblTotalInstallation(true, true);
                if (forceReset)
                {
                    this.dt.Clear();
                    // dt.Clear empties the rows but keeps the columns. The blank -2 row is added
                    // back first so that index 0 stays the no-group choice.
                    this.dt.Rows.Add(-2, "");
                    using (List<Projet>.Enumerator enumGroupes = this.lstProjetsInstallation.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.groupe).GetEnumerator())
                    {
                        while (enumGroupes.MoveNext())
                        {
                            Projet current = enumGroupes.Current;
                            this.dt.Rows.Add(current.IdGroupe, current.NomGroupe);
                        }
                    }
                    // Selecting index 0 selects the blank -2 row. For example, with groups 1 and 3
                    // the rows are (-2,""), (1,…), (3,…), and index 0 clears the choice.
                    this.cmbGroupe.SelectedIndex = 0;
                }
                else
                {
                    // Without a pending insertion, the combo box and its current selection are
                    // left alone.
                    if (!this.insertedNouveauGroupeIns)
                        return;
                    this.dt.Clear();
                    this.dt.Rows.Add(-2, "");
                    using (List<Projet>.Enumerator enumGroupes = this.lstProjetsInstallation.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.groupe).GetEnumerator())
                    {
                        while (enumGroupes.MoveNext())
                        {
                            Projet current = enumGroupes.Current;
                            this.dt.Rows.Add(current.IdGroupe, current.NomGroupe);
                        }
                    }
                    // Selects by group id rather than by position. For example, if currentCountIns
                    // is 3, the row whose ID is 3 is selected, wherever it falls in the list.
                    this.cmbGroupe.SelectedValue = this.currentCountIns;
                    this.insertedNouveauGroupeIns = false;
                }
            }
            else
            {
                // Neither tab selected means nothing to refresh.
                if (!(this.customTabOutil.SelectedTab == this.tabMateriau))
                    return;
                if (this.refreshMateriaux)
                    this.RemplirTblTotalMateriaux(true, true);
                if (forceReset)
                {
                    this.dt.Clear();
                    this.dt.Rows.Add(-2, "");
                    using (List<Projet>.Enumerator enumGroupes = this.lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.groupe).GetEnumerator())
                    {
                        while (enumGroupes.MoveNext())
                        {
                            Projet current = enumGroupes.Current;
                            this.dt.Rows.Add(current.IdGroupe, current.NomGroupe);
                        }
                    }
                    this.cmbGroupe.SelectedIndex = 0;
                }
                else
                {
                    if (!this.insertedNouveauGroupe)
                        return;
                    this.dt.Clear();
                    this.dt.Rows.Add(-2, "");
                    using (List<Projet>.Enumerator enumGroupes = this.lstProjetsMateriaux.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.groupe).GetEnumerator())
                    {
                        while (enumGroupes.MoveNext())
                        {
                            Projet current = enumGroupes.Current;
                            this.dt.Rows.Add(current.IdGroupe, current.NomGroupe);
                        }
                    }
                    // Same as the installation branch: the inserted group whose id equals
                    // currentCount is selected, and the flag is then cleared so that later calls
                    // do not rebuild again.
                    this.cmbGroupe.SelectedValue = this.currentCount;
                    this.insertedNouveauGroupe = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the subgroup list for the group selected in cmbGroupe, using installation lines
        /// only. It then either resets the selection to blank or restores the previous choice,
        /// falling back to the last row.
        /// </summary>
        private void RefreshComboBoxSousGroupe(bool resetIndex)
        {
            // The current choice is read before dtSousGroupe.Clear, because clearing the table
            // loses the selection.
            int idSousGroupe = this.cmbSousGroupe.SelectedValue == null ? 0 : Convert.ToInt32(this.cmbSousGroupe.SelectedValue);
            // The saved id is kept only if the selected group still has a subgroup line whose
            // description matches the combo box text, trimmed and compared in upper case. For
            // example, the text "b " matches a subgroup "B". The selected group value goes through
            // Convert.ToInt32, so a null value becomes 0, and the -2 placeholder matches no line.
            if (this.lstProjetsInstallation.Find(p => p.TypeDeLigne == Projet.TypeLigne.sousgroupe && Convert.ToInt32(this.cmbGroupe.SelectedValue) == p.IdGroupe && p.Description.ToUpper() == this.cmbSousGroupe.Text.Trim().ToUpper()) == null)
                idSousGroupe = 0;
            this.dtSousGroupe.Clear();
            // Row 0 with an empty description is the blank choice, so Rows.Count is always at
            // least 1.
            this.dtSousGroupe.Rows.Add(0, "");
            using (List<Projet>.Enumerator enumSousGroupes = this.lstProjetsInstallation.FindAll(p => p.TypeDeLigne == Projet.TypeLigne.sousgroupe && Convert.ToInt32(this.cmbGroupe.SelectedValue) == p.IdGroupe).GetEnumerator())
            {
                while (enumSousGroupes.MoveNext())
                {
                    Projet current = enumSousGroupes.Current;
                    this.dtSousGroupe.Rows.Add(current.IdSousGroupe, current.Description);
                }
            }
            if (resetIndex)
            {
                // With resetIndex the blank subgroup is selected and the flat-rate product text
                // box is cleared.
                this.cmbSousGroupe.SelectedIndex = 0;
                this.txtProduitForf.ResetText();
            }
            else
            {
                if (idSousGroupe > 0)
                {
                    // The saved subgroup is selected again by its id after the rebuild.
                    this.cmbSousGroupe.SelectedValue = idSousGroupe;
                }
                else
                {
                    // Otherwise the last row is selected, which is the last matching subgroup in
                    // list order. For example, subgroups A(5) and B(7) with an unmatched text
                    // select B. With no subgroups, Count - 1 is 0, which selects the blank row.
                    this.cmbSousGroupe.SelectedIndex = this.dtSousGroupe.Rows.Count - 1;
                }
            }
        }
    }
}
