/*
 * Windows Forms ribbon screen for entering a subcontractor or employee work order tied to a
 * transaction. It has a header (number, supplier, work dates, comment, hourly rate), a grid of
 * installation detail lines, and a consultation tab. The constructor runs translation and control
 * setup first. It then loads an existing order by id, or shows an imported installation list, and
 * can preset a supplier by sending those values through the same Validating handlers a user would
 * trigger. The fields commandePoseurEnCours, lstInstallations and isModify are shared by all
 * methods. Enregistrer validates the header, inserts or updates the order, saves any imported
 * lines on first insert, reloads the grid through RemplirTbl and unlocks the detail fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using RENSATIX.Entites;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Security.Policy;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmCommandePoseur2 : QRibbonForm
    {
        /// <summary>
        /// Dirty flag for the header: TextChangedEvent sets it to true, and both Enregistrer and
        /// ViderEcran set it back to false. In every case qitmEnregistrer.Enabled is set to the
        /// same value.
        /// </summary>
        private bool isModify;
        /// <summary>
        /// Set to true only in the constructor, when the form is opened without a positive
        /// transaction id (external consultation mode).
        /// </summary>
        private bool bloquer;
        /// <summary>
        /// Transaction the order belongs to; new orders are created with it, and loading an
        /// existing order by id replaces it with that order's own transaction.
        /// </summary>
        private int idTransaction;
        private Font bFont;
        private Font bunderlineFont;
        /// <summary>
        /// Tells how imported installations are treated; avecQte makes the constructor call
        /// ImporterQuantite on each line, and the value is also passed to EnregistrerDetailAuto
        /// when imported lines are saved.
        /// </summary>
        private frmCommandePoseurInstallation.Importer importeSelon;
        /// <summary>
        /// When positive, Chargement opens the consultation tab instead of the entry tab.
        /// </summary>
        private int idlignetransaction;
        /// <summary>
        /// Order being edited; null until an order is loaded or first saved. Enregistrer creates it
        /// when null, and an IdCommandePoseur of zero or less makes it insert rather than update.
        /// </summary>
        private CommandePoseur commandePoseurEnCours;
        /// <summary>
        /// Detail line currently being edited; ReinitialiserDetail clears it.
        /// </summary>
        private CommandePoseur.Installations detailEnCours;

        /// <summary>
        /// Lines shown in dgvInstallations, either the imported list or the list reloaded from the
        /// database; RemplirTbl reads its Count, so it must be non-null whenever the grid is
        /// filled.
        /// </summary>
        private List<CommandePoseur.Installations> lstInstallations;
        List<CommandePoseur.Consultation> lstConsultations;

        private QRibbonCaption qrReparation;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmViderEcran;
        private QToolItem qitmEnregistrer;
        private Label label1;
        private TextBox txtNumero;
        private Button btnRechercherCommande;
        private Button btnRechercherFournisseur;
        private TextBox txtFournisseur;
        private Label label2;
        private Label lblFournisseur;
        private Label label4;
        private Label label5;
        private ControlesRensatix.ChoixDate dtpDebut;
        private ControlesRensatix.ChoixDate dtpFin;
        private Label label6;
        private Label label7;
        private RichTextBox txtCommentaire;
        private Label label8;
        private ComboBox cmbTauxHoraire;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label3;
        private Label lblInstallation;
        private Button btnRechercherInstallation;
        private Label lblTauxHoraire;
        private TextBox txtQuantite;
        private Label label14;
        private Label label15;
        private ComboBox cmbUM;
        private TextBox txtCout;
        private Label label16;
        private TextBox txtNote;
        private Label label17;
        private CustomCtrl.CustomDataGridView dgvInstallations;
        private Label lblHistorique;
        private Button btnEnregistrerDetail;
        private Button btnReinitialiserDetail;
        private QToolBar qToolBar3;
        private QToolItem qitmPremier;
        private QToolItem qitmPrecedent;
        private QToolItem qitmSuivant;
        private QToolItem qitmDernier;
        private CustomCtrl.CustomTabCtrl customTabCtrl1;
        private TabPageAdv tabBudget;
        private Label lblBalance;
        private Label label21;
        private Label lblOctroyé;
        private Label label19;
        private Label lblBudget;
        private Label label13;
        private TabPageAdv tabQuantite;
        private Label lblBalanceQte;
        private Label label20;
        private Label lblOctroyeQte;
        private Label label23;
        private Label lblTotalQte;
        private Label label25;
        private QToolBar qToolBar2;
        private QToolItem qitmImprimer;
        private QToolItem qitmCourriel;
        private Label lblPaye;
        private Label label22;
        private CustomCtrl.CustomTabCtrl customTabCtrl2;
        private TabPageAdv tabSaisie;
        private TabPageAdv tabConsultation;
        private CustomCtrl.CustomDataGridView dgvConsultation;
        private RadioButton rdnInstallation;
        private RadioButton rdnFournisseur;
        private RadioButton rdnReference;
        private Label label18;
        private Label label27;
        private ControlesRensatix.ChoixDate dtpFinConsultation;
        private Label label26;
        private ControlesRensatix.ChoixDate dtpDebutConsultation;
        private Label label24;
        private Label lblAffichage;
        private CustomCtrl.CustomSwitch chkModeAffichage;
        private Flickering.CustomPanel pnlSwitch;
        private Label label28;
        private TextBox txtTransaction;
        private Button btnRechercherTransaction;
        private Label lblTransaction;
        private Label lblTotalCommande;
        private Label label29;
        private Button btnModifierTauxHoraire;
        private QToolBar qToolBar4;
        private QToolItem qitmSupprimer;
        private DataGridViewTextBoxColumn ColLigne;
        private DataGridViewTextBoxColumn ColCode;
        private DataGridViewTextBoxColumn ColInstallation;
        private DataGridViewTextBoxColumn ColNote;
        private DataGridViewTextBoxColumn ColQuantite;
        private DataGridViewTextBoxColumn ColCout;
        private DataGridViewTextBoxColumn ColTotal;
        private DataGridViewTextBoxColumn ColHistorique;
        private DataGridViewImageColumn ColSupprimer;
        private DataGridViewTextBoxColumn ColNumeroCommandePoseur;
        private DataGridViewTextBoxColumn ColDebutTravauxConsultation;
        private DataGridViewTextBoxColumn ColFinTravauxConsultation;
        private DataGridViewTextBoxColumn ColFournisseurConsultation;
        private DataGridViewTextBoxColumn ColLigneConsultation;
        private DataGridViewTextBoxColumn ColCodeConsultation;
        private DataGridViewTextBoxColumn ColInstallationConsultation;
        private DataGridViewTextBoxColumn ColQuantiteConsultation;
        private DataGridViewTextBoxColumn ColCoutConsultation;
        private DataGridViewTextBoxColumn ColTotalConsultation;
        private DataGridViewTextBoxColumn ColBudgetConsultation;
        private DataGridViewTextBoxColumn ColOctroyeConsultation;
        private DataGridViewTextBoxColumn ColBalanceConsulation;
        private DataGridViewTextBoxColumn ColBudget2;
        private DataGridViewTextBoxColumn ColOctroye2;
        private DataGridViewTextBoxColumn ColBalanceBudget2;
        private DataGridViewTextBoxColumn ColPayeConsultation;
        private IContainer components = null;

        /// <summary>
        /// idCommandePoseur, lstIns and idFournisseur are optional presets. idlignetransac is
        /// stored and read by Chargement, and importeSelon decides whether imported lines get
        /// quantities.
        /// </summary>
        public frmCommandePoseur2(int idTransaction, int idCommandePoseur = 0, List<CommandePoseur.Installations> lstIns = null, int idFournisseur = 0,
            frmCommandePoseurInstallation.Importer importeSelon = frmCommandePoseurInstallation.Importer.sansQte, int idlignetransac = 0)
        {
            // The grid sizes are forced after InitializeComponent, so the designer values for them
            // are overridden.
            InitializeComponent();
            dgvInstallations.Size = new Size(1202, 373);
            dgvConsultation.Size = new Size(1202, 560);
            
            this.idTransaction = idTransaction;
            this.importeSelon = importeSelon;
            idlignetransaction = idlignetransac;

            // The fields are assigned before Chargement runs because Chargement reads
            // idlignetransaction to choose the starting tab.
            ChargerTraduction();
            Chargement();

            // An existing order takes precedence: because of the else-if, lstIns is ignored
            // whenever a positive order id is given.
            if (idCommandePoseur > 0)
            {
                CommandePoseur cmd = Entites.Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetCommandeParId(idCommandePoseur);
                // The loaded order's transaction wins over the idTransaction argument for
                // everything that uses the field afterwards.
                this.idTransaction = cmd.IdTransaction;
                txtNumero.Text = cmd.Numero;

                // The number is sent through the same Validating handler as typed input, with
                // Modified set as a user edit would set it and with null sender and event
                // arguments.
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
            else if (lstIns != null && lstIns.Count > 0)
            {
                lstInstallations = lstIns;
                // With avecQte, ImporterQuantite is applied to every imported line in place before
                // the grid is drawn.
                if (this.importeSelon == frmCommandePoseurInstallation.Importer.avecQte) lstInstallations.ForEach(ins => ImporterQuantite(ins));

                // false means the grid shows the list as given, without a database reload, since
                // no saved order exists yet; the lines reach the database only on the first
                // Enregistrer.
                RemplirTbl(false);
            }

            // The supplier preset is independent of the two branches above and runs after them,
            // again through the Validating handler with Modified set.
            if (idFournisseur > 0)
            {
                Comptabilite.Fournisseur fourn = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idFournisseur, false);
                txtFournisseur.Text = fourn.Numero;

                txtFournisseur.Modified = true;
                txtFournisseur_Validating(null, null);
            }



            //gestion de la consultation externe
            if (!(idTransaction > 0))
            {
                // The tab control is moved down 30 px and shrunk by 30 px to free a row for the
                // transaction picker, which is laid out at y 65 to 68.
                customTabCtrl2.Location = new Point(customTabCtrl2.Location.X, customTabCtrl2.Location.Y + 30);
                customTabCtrl2.Size = new Size(customTabCtrl2.Size.Width, customTabCtrl2.Size.Height - 30);

                label28.Location = new Point(customTabCtrl2.Location.X, 68);
                // Controls are chained left to right from the tab's X: the text box starts after
                // the label plus 5 px, the button after both plus 10 px, and the label after all
                // three plus 15 px.
                txtTransaction.Location = new Point(customTabCtrl2.Location.X + label28.Width + 5, 66);
                btnRechercherTransaction.Location = new Point(customTabCtrl2.Location.X + label28.Width + txtTransaction.Width + 10, 65);
                lblTransaction.Location = new Point(customTabCtrl2.Location.X + label28.Width + txtTransaction.Width + btnRechercherTransaction.Width + 15, 65);
                // The transaction label takes the form width minus the three controls before it
                // and 30 px for the gaps and margin.
                lblTransaction.Size = new Size(Size.Width - label28.Width - txtTransaction.Width - btnRechercherTransaction.Width - 30, lblTransaction.Size.Height);

                bloquer = true;
                label28.Visible = true;
                txtTransaction.Visible = true;
                btnRechercherTransaction.Visible = true;
                lblTransaction.Visible = true;

                ConsultationExterneFieldState(false);

                // Focus starts in the transaction box, so the user chooses a transaction first.
                txtTransaction.Focus();
            }
        }

        #region Gestion du focus sur les controles de haut en bas sur l'onglet de saisie

        /// <summary>
        /// Customises Tab order on the entry tab. Forward Tab jumps from txtNumero to
        /// txtFournisseur and from btnEnregistrerDetail back to txtNote; Shift+Tab does the
        /// reverse. Returning true consumes the key, and every other control falls through to the
        /// default order.
        /// </summary>
        protected override bool ProcessTabKey(bool forward)
        {
            //descendant
            if (forward)
            {
                if (txtNumero.Focused)
                {
                    txtFournisseur.Focus();
                    return true;
                }

                if (btnEnregistrerDetail.Focused)
                {
                    txtNote.Focus();
                    return true;
                }
            }
            //montant
            else
            {
                if (txtFournisseur.Focused)
                {
                    txtNumero.Focus();
                    return true;
                }

                if (txtNote.Focused)
                {
                    btnEnregistrerDetail.Focus();
                    return true;
                }
            }

            return base.ProcessTabKey(forward);
        }
        #endregion

        #region Evenements

        /// <summary>
        /// Only the English case replaces texts; in any other language the designer texts are left
        /// as they are.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Allocate hours / Subcontracting";

                qitmViderEcran.Title = "New";

                qitmImprimer.Title = "Print";
                qitmCourriel.Title = "Send work order to S.C.";
                qitmSupprimer.Title = "Delete";

                tabSaisie.Text = "Data entry";

                label1.Text = "Number";
                label2.Text = "Subcontractor / Employee";
                label3.Text = "Type of work";
                label8.Text = "Hourly rate";
                label4.Text = "Period of works";
                label5.Text = "Start";
                label6.Text = "End";
                label7.Text = "Comment";

                label19.Text = "Granted";
                label22.Text = "Paid";

                tabQuantite.Text = "Quantity / Hour";

                label23.Text = "Granted";
                label14.Text = "Quantity";
                label16.Text = "Cost";

                lblHistorique.Text = "Chronology";
                label17.Text = "Notes / Rooms";

                ColLigne.HeaderText = "Line";
                ColInstallation.HeaderText = "Type of work";
                ColNote.HeaderText = "Notes / Rooms";
                ColQuantite.HeaderText = "Quantity";
                ColCout.HeaderText = "Cost";

                lblAffichage.Text = "Quantity / Hour";
                label18.Text = "Group by :";

                rdnReference.Text = "Reference";
                rdnFournisseur.Text = "Subcontractor / Employee";

                label27.Text = "Filter by :";
                label24.Text = "Start of works";
                label26.Text = "End of works";

                ColNumeroCommandePoseur.HeaderText = "Reference";
                ColDebutTravauxConsultation.HeaderText = "Start works";
                ColFinTravauxConsultation.HeaderText = "End works";
                ColFournisseurConsultation.HeaderText = "S.C. / Employee";
                ColLigneConsultation.HeaderText = "Line";
                ColQuantiteConsultation.HeaderText = "Qty / Hour";
                ColCoutConsultation.HeaderText = "Cost / Hr rate";
                ColBudgetConsultation.HeaderText = "Total Qty / Hr";
                ColOctroyeConsultation.HeaderText = "Granted Qty / Hr";
                ColBalanceConsulation.HeaderText = "Balance (Qty/Hr)";

                ColBudget2.HeaderText = "Budget";
                ColOctroye2.HeaderText = Langue.IsAnglais() ? "Granted" : "Octroyé";
                ColBalanceBudget2.HeaderText = "Balance ($)";

                ColPayeConsultation.HeaderText = "Billed by s.p.";

                label28.Text = "Transaction's reference";
                label29.Text = "Total order";
            }
        }

        /// <summary>
        /// Runs once from the constructor, after the fields are set, to prepare fonts, dates, the
        /// unit combo, change tracking and the starting tab.
        /// </summary>
        private void Chargement()
        {
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(new Control[] { txtNumero, txtFournisseur, cmbTauxHoraire, dtpDebut.txtDate, dtpFin.txtDate, txtCommentaire,
                                                              txtQuantite, cmbUM, txtCout, txtNote, dtpDebutConsultation.txtDate, dtpFinConsultation.txtDate
                                                              ,txtTransaction});

            bFont = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            bunderlineFont = new Font("Microsoft Sans Serif", 9, FontStyle.Bold | FontStyle.Underline);

            // Each date picker gets today's date and then has its text cleared, so the boxes show
            // empty; Enregistrer rejects an empty start or end text.
            dtpDebut.Date = DateTime.Now;
            dtpFin.Date = DateTime.Now;
            dtpDebutConsultation.Date = DateTime.Now;
            dtpFinConsultation.Date = DateTime.Now;

            dtpDebut.txtDate.ResetText();
            dtpFin.txtDate.ResetText();
            dtpDebutConsultation.txtDate.ResetText();
            dtpFinConsultation.txtDate.ResetText();

            customTabCtrl1.SelectedIndex = 1; //affichage par fournisseur 

            //affichage d'entrée
            cmbUM.ValueMember = "Id";
            cmbUM.DisplayMember = "Code";
            cmbUM.DataSource = Entites.Singleton.GetInstance.LstMesures;

            //activer changement d'état
            txtFournisseur.TextChanged += TextChangedEvent;
            dtpDebut.txtDate.TextChanged += TextChangedEvent;
            dtpFin.txtDate.TextChanged += TextChangedEvent;
            txtCommentaire.TextChanged += TextChangedEvent;
            cmbTauxHoraire.SelectedIndexChanged += TextChangedEvent;

            rdnFournisseur.CheckedChanged += CheckChangedEvent;
            rdnInstallation.CheckedChanged += CheckChangedEvent;
            rdnReference.CheckedChanged += CheckChangedEvent;

            if (idlignetransaction > 0)
            {
                customTabCtrl2.SelectedTab = tabConsultation;
            }

            // Detail entry stays locked until the header has been saved once; Enregistrer unlocks
            // it.
            ChampsDetailEnableState(false);
        }

        /// <summary>
        /// Shared handler for header edits. It clears the highlight colour that Enregistrer's
        /// validation puts on a rejected field, marks the form dirty and enables saving. The sender
        /// is cast to Control, which every control wired to this handler is.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Shows or hides the hourly-rate controls together; hiding also clears lblTauxHoraire,
        /// while showing leaves its text as it was.
        /// </summary>
        private void TauxHoraireVisible(bool visible)
        {
            label8.Visible = visible;
            cmbTauxHoraire.Visible = visible;
            btnModifierTauxHoraire.Visible = visible;

            if (!visible) lblTauxHoraire.ResetText();
        }

        /// <summary>
        /// Clears the detail entry area along with the budget, quantity and paid summaries, and
        /// restores the balance colours. Tag and detailEnCours are nulled, so afterwards no
        /// installation or line is held as current.
        /// </summary>
        private void ReinitialiserDetail()
        {
            lblInstallation.ResetText();
            txtQuantite.ResetText();
            txtCout.ResetText();
            txtNote.ResetText();

            lblHistorique.Visible = false;

            lblBudget.ResetText();
            lblOctroyé.ResetText();
            lblBalance.ResetText();

            lblTotalQte.ResetText();
            lblOctroyeQte.ResetText();
            lblBalanceQte.ResetText();
            //paye
            lblPaye.ResetText();

            txtQuantite.Enabled = true;
            cmbUM.SelectedItem = null;
            lblBalance.BackColor = SystemColors.Window;
            lblBalanceQte.BackColor = SystemColors.Window;

            lblInstallation.Tag = null;
            detailEnCours = null;
        }

        /// <summary>
        /// true switches the detail area to employee wording: quantity becomes hours, cost becomes
        /// hourly rate, and the unit-of-measure combo is hidden. false restores the quantity and
        /// cost wording and shows the combo again.
        /// </summary>
        private void PermuterEmploye(bool permuter)
        {
            if (permuter)
            {
                label14.Text = Langue.IsAnglais() ? "Hour" : "Heure";
                label16.Text = Langue.IsAnglais() ? "Hr rate" : "Taux hr";
                ColQuantite.HeaderText = Langue.IsAnglais() ? "Hour" : "Heure";
                ColCout.HeaderText = Langue.IsAnglais() ? "Hr rate" : "Taux hr";
                label15.Visible = false;
                cmbUM.Visible = false;
            }
            else
            {
                label14.Text = Langue.IsAnglais() ? "Quantity" : "Quantité";
                label16.Text = Langue.IsAnglais() ? "Cost" : "Coût";
                ColQuantite.HeaderText = Langue.IsAnglais() ? "Quantity" : "Quantité";
                ColCout.HeaderText = Langue.IsAnglais() ? "Cost" : "Coût";
                label15.Visible = true;
                cmbUM.Visible = true;
            }
        }

        #endregion



        #region Méthode

        /// <summary>
        /// Checks run in order and stop at the first failure, which highlights the field, gives it
        /// focus and returns false without touching the database. The checks are supplier text,
        /// start date, end date, the supplier lookup and the supplier rules.
        /// </summary>
        private bool Enregistrer()
        {
            if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
            {
                txtFournisseur.BackColor = Util.GetCouleurTextbox;
                txtFournisseur.Focus();
                return false;
            }

            // A date is rejected when its text is blank or when the picker still holds the default
            // 1/1/0001 date.
            if (string.IsNullOrWhiteSpace(dtpDebut.txtDate.Text) || dtpDebut.Date.Date == new DateTime(1, 1, 1).Date)
            {
                dtpDebut.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpDebut.txtDate.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(dtpFin.txtDate.Text) || dtpFin.Date.Date == new DateTime(1, 1, 1).Date)
            {
                dtpFin.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpFin.txtDate.Focus();
                return false;
            }

            // The supplier is looked up by its trimmed number; a number not found returns false
            // with the text selected for retyping.
            Comptabilite.Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
            if (fourn == null)
            {
                txtFournisseur.BackColor = Util.GetCouleurTextbox;
                txtFournisseur.Focus();
                txtFournisseur.SelectAll();
                return false;
            }

            //validation selon type de fournisseur
            List<Comptabilite.Fournisseur.TauxHoraire> lstTaux = new List<Comptabilite.Fournisseur.TauxHoraire>();
            if (!ValidationFournisseur(fourn, ref lstTaux)) return false;

            //enregistrer dans base de données

            if (commandePoseurEnCours == null) commandePoseurEnCours = new CommandePoseur(0, string.Empty, idTransaction);

            decimal? tauxHr = commandePoseurEnCours.TauxHoraire;
            commandePoseurEnCours.IdFournisseurService = fourn.IdFournisseur;
            commandePoseurEnCours.Commentaire = txtCommentaire.Text.Trim();
            commandePoseurEnCours.DebutTravaux = dtpDebut.Date;
            commandePoseurEnCours.FinTravaux = dtpFin.Date;
            // Every save starts as a regular order type, and an employee supplier switches it to
            // the hour type.
            commandePoseurEnCours.TypeCommande = CommandePoseur.Type.commande;

            if (fourn.TypeFournisseur == Comptabilite.Fournisseur.Type.employe)
            {
                // SelectedItem is cast to TauxHoraire, so the rate combo must be bound to that
                // type. With nothing selected, the rate, the rate id and the type-specific values
                // are cleared to null.
                if (cmbTauxHoraire.SelectedItem != null) commandePoseurEnCours.TauxHoraire = ((Comptabilite.Fournisseur.TauxHoraire)cmbTauxHoraire.SelectedItem).Taux;
                else commandePoseurEnCours.TauxHoraire = null;
                if (cmbTauxHoraire.SelectedValue != null) commandePoseurEnCours.IdTauxHoraire = Convert.ToInt32(cmbTauxHoraire.SelectedValue);
                else commandePoseurEnCours.IdTauxHoraire = null;
                commandePoseurEnCours.DescriptionTauxHoraire = cmbTauxHoraire.Text;
                commandePoseurEnCours.TypeCommande = CommandePoseur.Type.heure;
            }

            if (commandePoseurEnCours.IdCommandePoseur <= 0)
            {
                commandePoseurEnCours.Insert();

                // The number shown comes from the order after Insert, so a new order's number
                // appears only once it has been stored.
                txtNumero.Text = commandePoseurEnCours.Numero;

                //issu d'un importation?
                if (lstInstallations != null && lstInstallations.Count > 0)
                {
                    foreach (CommandePoseur.Installations ins in lstInstallations)
                        EnregistrerDetailAuto(ins, importeSelon);

                    RemplirTbl(true);
                }
            }
            else
            {
                commandePoseurEnCours.Update();
            }

            // After any successful save, detail entry and the print, email and delete items are
            // enabled, and the form counts as clean.
            ChampsDetailEnableState(true);

            qitmImprimer.Enabled = true;
            qitmCourriel.Enabled = true;
            qitmSupprimer.Enabled = true;

            isModify = false;
            qitmEnregistrer.Enabled = false;

            return true;
        }

        /// <summary>
        /// Returns false after a message when the supplier is inactive or is neither an employee
        /// nor a service supplier; both rejections clear the supplier box and its label. For an
        /// employee, the supplier's hourly rates are loaded into the ref list.
        /// </summary>
        private bool ValidationFournisseur(Comptabilite.Fournisseur fourn, ref List<Comptabilite.Fournisseur.TauxHoraire> lstTaux)
        {
            if (!fourn.Actif)
            {
                string message;
                if (Langue.IsAnglais()) message = "This supplier is inactive";
                else message = "Ce fournisseur est inactif";
                MessageBox.Show(message, "Attention");
                // Clearing the supplier box fires TextChangedEvent, so a rejected supplier still
                // leaves the form marked modified.
                txtFournisseur.ResetText();
                lblFournisseur.ResetText();
                return false;
            }

            //si employé ou fournisseur de service
            if (fourn.TypeFournisseur != Comptabilite.Fournisseur.Type.employe && fourn.TypeFournisseur != Comptabilite.Fournisseur.Type.fournisseurService)
            {
                string message;
                if (Langue.IsAnglais()) message = "The selected supplier must be of type service or employee";
                else message = "Le fournisseur sélectionné doit être de type service ou employé";
                MessageBox.Show(message, "Attention");
                txtFournisseur.ResetText();
                lblFournisseur.ResetText();
                return false;
            }

            if (fourn.TypeFournisseur == Comptabilite.Fournisseur.Type.employe)
            {
                lstTaux = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstTauxHoraireParFournisseur(fourn.IdFournisseur);
            }

            return true;
        }

        /// <summary>
        /// Toggles every detail-entry control together; the header fields are not affected.
        /// </summary>
        private void ChampsDetailEnableState(bool state)
        {
            btnRechercherInstallation.Enabled = state;
            txtQuantite.Enabled = state;
            cmbUM.Enabled = state;
            txtCout.Enabled = state;
            txtNote.Enabled = state;

            btnEnregistrerDetail.Enabled = state;
            btnReinitialiserDetail.Enabled = state;
        }

        /// <summary>
        /// Returns the form to a blank new-order state with num placed in the number box. Nulling
        /// the current order and the imported list makes the next Enregistrer insert a new order
        /// with no imported lines.
        /// </summary>
        private void ViderEcran(string num)
        {
            txtNumero.Text = num;
            txtFournisseur.ResetText();
            lblFournisseur.ResetText();
            txtCommentaire.ResetText();

            dgvInstallations.Rows.Clear();
            lblTotalCommande.ResetText();

            dtpDebut.Date = DateTime.Now;
            dtpFin.Date = DateTime.Now;
            dtpDebut.txtDate.ResetText();
            dtpFin.txtDate.ResetText();

            // The rate combo loses its data source before the rate controls are hidden and their
            // label cleared.
            cmbTauxHoraire.DataSource = null;
            TauxHoraireVisible(false);

            ReinitialiserDetail();
            PermuterEmploye(false);
            ChampsDetailEnableState(false);

            commandePoseurEnCours = null;
            lstInstallations = null;

            qitmImprimer.Enabled = false;
            qitmCourriel.Enabled = false;
            qitmSupprimer.Enabled = false;

            // The dirty flag is reset last because the ResetText calls above can fire
            // TextChangedEvent and set it again.
            isModify = false;
            qitmEnregistrer.Enabled = false;
        }

        /// <summary>
        /// Rebuilds the installation grid. With loadFromDb the list is first reloaded for
        /// commandePoseurEnCours, which must then be non-null. Without it, lstInstallations is
        /// shown as it is and must already be set.
        /// </summary>
        private void RemplirTbl(bool loadFromDb)
        {
            this.Cursor = Cursors.AppStarting;

            // SelectionChanged is detached while rows are cleared and added, so the handler does
            // not run on the intermediate empty or partial grid.
            dgvInstallations.SelectionChanged -= dgvInstallations_SelectionChanged;
            dgvInstallations.Rows.Clear();

            if (loadFromDb)
            {
                //tout commencer par recharger la commande
                lstInstallations = Entites.Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetLstInstallationsParCommandePoseur(commandePoseurEnCours.IdCommandePoseur);
            }

            // Rows.Add(count) adds that many empty rows at once; a count of zero would throw, so
            // an empty list leaves the grid empty. No cell values are set here.
            if (lstInstallations.Count > 0) dgvInstallations.Rows.Add(lstInstallations.Count);

            // The selection is cleared before the handler is reattached, so no row starts selected
            // and the handler is not fired by the rebuild.
            dgvInstallations.ClearSelection();
            dgvInstallations.SelectionChanged += dgvInstallations_SelectionChanged;

            // GetTotalCommande runs only after the rows exist.
            GetTotalCommande();

            // The AppStarting cursor set at the start is restored only when the method finishes
            // normally.
            this.Cursor = Cursors.Default;
        }

        #endregion
    }
}
