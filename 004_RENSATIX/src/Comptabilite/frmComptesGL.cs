/*
 * Edits general ledger accounts one at a time and lists all existing accounts beside the editor.
 * Typing or choosing an account number sends control through txtNumero_Validating, which loads the
 * stored account into the fields, or clears the screen to start a new one. EnregistrerCompte
 * checks the fields, then inserts or updates the record. The isModify flag records unsaved edits
 * and makes every navigation path and form closing ask to save first. A background task fills the
 * per-period balances of the selected fiscal year, sharing compteEnCours, exerciceEnCours and
 * lstCompteBalanceEnCours with the UI thread under the token lock. Both grids run in virtual mode
 * and read their cells from the backing lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using System.Threading.Tasks;
using RENSATIX.Entites;
using RENSATIX.Rapports;
using RENSATIX.Comptabilite.XtraRapportComptabilite;

namespace RENSATIX.Comptabilite
{
    /// <summary>
    /// A ribbon form that holds both the account editor and the read-only views of existing
    /// accounts and period balances.
    /// </summary>
    public class frmComptesGL : global::Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Variables d'instances

        /// <summary>
        /// Dirty flag. Change handlers set it and enable Save; ViderEcran and a finished load clear
        /// it. Every navigation handler reads it to decide whether to ask about saving.
        /// </summary>
        private bool isModify;
        /// <summary>
        /// The account loaded from the database, or null when the screen holds a blank or
        /// not-yet-existing number. When set, saving uses its stored number rather than the
        /// textbox.
        /// </summary>
        private CompteGL compteEnCours;
        /// <summary>
        /// Fiscal year whose balances are shown. Chargement picks it and the previous/next buttons
        /// change it. The background balance task reads it under token.
        /// </summary>
        private Exercice exerciceEnCours;
        /// <summary>
        /// Period balances behind dgvPeriode's virtual rows. Its reference also serves as a version
        /// marker: whoever replaces it under token makes older balance tasks drop their results.
        /// </summary>
        private List<CompteGL.AffBalance> lstCompteBalanceEnCours;
        /// <summary>
        /// Backing list for dgvComptes. Row i of the grid shows element i, so re-sorting the list
        /// reorders the grid.
        /// </summary>
        private List<CompteGL> lstComptesExistants;
        /// <summary>
        /// Lock object guarding the balance state shared between the UI thread and the balance
        /// task.
        /// </summary>
        private object token;

        #endregion


        #region Contrôles

        private global::Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;
        private QToolItem qitmViderEcran;
        private QToolItem qitmEnregistrer;
        private QToolBar qToolBar2;
        private QToolItem qitmSupprimer;
        private QToolItem qitmChangerCode;
        private QToolBar qToolBar3;
        private QToolItem qitmPremier;
        private QToolItem qitmPrecedent;
        private QToolItem qitmSuivant;
        private QToolItem qitmDernier;
        private Label label1;
        private TextBox txtNumero;
        private TextBox txtDescription;
        private Label label2;
        private CheckBox chkActif;
        private Button btnRechercherCompte;
        private Label label3;
        private ComboBox cmbCategorie;
        private Label label4;
        private Label lblOuverture;
        private Label lblSolde;
        private Label label6;
        private ImageList imageList1;
        private global::RENSATIX.CustomCtrl.CustomDataGridView dgvPeriode;
        private ToolTip toolTip1;
        private Label label5;
        private Label label7;
        private Label label8;
        private Label lblExerciceCourant;
        private Button btnExercicePrecedente;
        private Button btnExerciceSuivant;
        private DataGridViewTextBoxColumn ColPeriode;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColCourant;
        private DataGridViewTextBoxColumn ColStatut;
        private Label label9;
        private Label txtDevise;
        private Label lblDescriptionDevise;
        private ComboBox cmbDevise;
        private CheckBox chkCompteBancaire;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private NumericUpDown txtNoCheque;
        private NumericUpDown txtNoDepot;
        private Label label24;
        private global::RENSATIX.CustomCtrl.CustomDataGridView dgvComptes;
        private DataGridViewTextBoxColumn colNumero;
        private DataGridViewTextBoxColumn ColDescriptionComptesExistant;
        private DataGridViewTextBoxColumn ColCategorie;
        private DataGridViewTextBoxColumn ColDevise;
        private global::RENSATIX.CustomCtrl.CustomTabCtrl customTabCtrl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabSolde;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabDepotDirect;
        private Label label14;
        private Label label16;
        private ComboBox cmbCentreTraitementDD;
        private Label label15;
        private ComboBox cmbInstitutionDD;
        private TextBox txtNoOrganismeEmetteur;
        private CheckBox chkDefautDepotDirect;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabDepotDirectSuite;
        private Label label17;
        private TextBox txtUsernameDD;
        private Label label20;
        private TextBox txtUrlDD;
        private Label label19;
        private TextBox txtNoCompteDD;
        private Label label18;
        private TextBox txtNoSuccursaleDD;
        private Label label21;
        private NumericUpDown txtNumFichierDDFourn;
        private Label label22;
        private QToolItem qitmImprimer;
        private IContainer components = null;

        #endregion


        #region Propriétés

        #endregion


        #region Constructeurs

        /// <summary>
        /// A non-blank numeroCompte opens that account right away. InitializeComponent must run
        /// first because every later step touches controls. token must exist before Chargement,
        /// which can reach ViderEcran and RemplirTblPeriode, and both lock on it.
        /// </summary>
        public frmComptesGL(string numeroCompte = "")
        {
            InitializeComponent();
            this.token = new object();
                           
            ChargerTraduction();
            Chargement(numeroCompte);
        }

        #endregion

        #region Fonctions
        
        /// <summary>
        /// Replaces the French texts set in InitializeComponent with English ones when the
        /// interface language is English; otherwise nothing changes.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "General Ledger";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmImprimer.Title = "Print";
                qitmEnregistrer.Title = "Save";
                qitmSupprimer.Title = "Delete";
                qitmChangerCode.Title = "Change number";
                label1.Text = "Number";
                label3.Text = "Category";
                txtDevise.Text = "Currency";                
                chkActif.Text = "Active";
                chkCompteBancaire.Text = "Is a bank account";
                label10.Text = "Check #";
                label11.Text = "Deposit #";
                tabSolde.Text = "Balance";
                label4.Text = "Opening";
                label6.Text = "Balance";
                chkDefautDepotDirect.Text = "Default bank account for supplier direct deposits";
                label14.Text = "Financial institution";
                label15.Text = "Treatment center";
                label16.Text = "Issuing organization number (supplier deposit)";
                label17.Text = "Branch #";
                label18.Text = "Account #";
                label19.Text = "Online processing url";
                label20.Text = "Username";
                label24.Text = "Existing General Ledger accounts";
                lblExerciceCourant.Text = "Exercise : ";
                colNumero.HeaderText = "Number";
                ColCategorie.HeaderText = "Category";
                ColDevise.HeaderText = "Currency";
                ColPeriode.HeaderText = "Period";
                ColCourant.HeaderText = "Current ($)";
                ColStatut.HeaderText = "Status";
                tabDepotDirect.Text = "Direct deposit";
                tabDepotDirectSuite.Text = "Direct deposit (more ...)";
                label21.Text = "File number (direct deposit - supplier)";
                label22.Text = "(next)";
            }
        }
        
        /// <summary>
        /// Binds the combo boxes, selects the current fiscal year and default currency, then
        /// attaches the change handlers that mark the form dirty. The optional account is opened
        /// last.
        /// </summary>
        private void Chargement(string numeroCompte)
        {
            EvenementControle eventControles = new EvenementControle(this);                                    
            eventControles.ActiverEntree(new Control[] { txtNumero,
                                                         cmbCategorie,
                                                         txtDescription,
                                                         cmbDevise,
                                                         txtNoCheque, 
                                                         txtNoDepot,
                                                         cmbInstitutionDD,
                                                         cmbCentreTraitementDD,
                                                         txtNoOrganismeEmetteur,
                                                         txtNoSuccursaleDD,
                                                         txtNoCompteDD,
                                                         txtUrlDD,
                                                         txtUsernameDD,
                                                         txtNumFichierDDFourn});

            // Uses the fiscal year that contains today, and falls back to the last one. If both
            // are null the label keeps its default text, and RemplirTblPeriode returns at once.
            exerciceEnCours = Singleton.GetInstance.GetDatabase.GetExercice.GetExerciceParDate(DateTime.Now);
            if (exerciceEnCours == null)
                exerciceEnCours = Singleton.GetInstance.GetDatabase.GetExercice.GetDerniereExercice();

            if (exerciceEnCours != null) 
            {
                if (Langue.IsAnglais())
                    lblExerciceCourant.Text = string.Format("{0} {1}", exerciceEnCours.Description,
                                                                       exerciceEnCours.Fermer ? "(Closed)" : string.Empty);
                else
                    lblExerciceCourant.Text = string.Format("{0} {1}", exerciceEnCours.Description,
                                                                       exerciceEnCours.Fermer ? "(Fermé)" : string.Empty);
            }

            // Builds one row per enum member, in enum order. The ID column holds the int value,
            // which is why SelectedValue is later converted with Convert.ToInt32 and cast back to
            // CompteGL.Categorie.
            DataTable dtbCategorie = new DataTable();
            dtbCategorie.Columns.Add("ID", typeof(int));
            dtbCategorie.Columns.Add("Description");
            foreach (var item in Enum.GetValues(typeof(CompteGL.Categorie)).Cast<CompteGL.Categorie>())
            {
                dtbCategorie.Rows.Add((int)item, CompteGL.CategorieToString(item, false));
            }

            cmbCategorie.DisplayMember = "Description";
            cmbCategorie.ValueMember = "ID";
            cmbCategorie.DataSource = dtbCategorie;

            cmbDevise.DisplayMember = "ComboBoxDisplayMember";
            cmbDevise.ValueMember = "IdDevise";
            cmbDevise.DataSource = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();

            // Selects the default accounting currency and shows its description.
            // cmbDevise_SelectedIndexChanged is not attached yet, so this selection does not mark
            // the form dirty.
            Devise deviseDefaut = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(new Parametre.Comptabilite().IdDeviseDefaut);
            cmbDevise.SelectedValue = deviseDefaut.IdDevise;
            lblDescriptionDevise.Text = Langue.IsAnglais() ? deviseDefaut.DescriptionAn :
                                                             deviseDefaut.DescriptionFr;
            
            cmbInstitutionDD.ValueMember = "IdInstitution";
            cmbInstitutionDD.DisplayMember = "ComboBoxDisplay";
            cmbInstitutionDD.DataSource = Singleton.GetInstance.GetDatabase.GetInstitutionFinanciere.GetLstInstitutionFinanciere();
            // Starts with no institution selected. An empty selection is saved as a null
            // IdInstitutionFinanciere.
            cmbInstitutionDD.SelectedIndex = -1;
            
            // Hides the cheque number and both direct-deposit tabs until the bank-account box is
            // checked.
            CompteBancaireStateFields(false);
            
            // These handlers are attached only after the defaults above are set, so setting the
            // defaults leaves isModify false. Loading an account later still fires them, and
            // txtNumero_Validating resets the flag at the end of a load.
            txtDescription.TextChanged += new EventHandler(TextChangedEvent);
            cmbCategorie.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            chkActif.CheckedChanged += new EventHandler(TextChangedEvent);
            txtNoCheque.TextChanged += new EventHandler(TextChangedEvent);
            txtNoDepot.TextChanged += new EventHandler(TextChangedEvent);
            txtNoOrganismeEmetteur.TextChanged += new EventHandler(TextChangedEvent);
            txtNoSuccursaleDD.TextChanged += new EventHandler(TextChangedEvent);
            txtNoCompteDD.TextChanged += new EventHandler(TextChangedEvent);
            txtUrlDD.TextChanged += new EventHandler(TextChangedEvent);
            txtUsernameDD.TextChanged += new EventHandler(TextChangedEvent);
            chkDefautDepotDirect.CheckedChanged += new EventHandler(TextChangedEvent);
            txtNumFichierDDFourn.TextChanged += new EventHandler(TextChangedEvent);

            // Changing the institution reloads the processing-centre list, so anything that sets
            // both must set the institution first.
            cmbInstitutionDD.SelectedIndexChanged += new EventHandler(cmbInstitutionDD_SelectedIndexChanged);
            cmbDevise.SelectedIndexChanged += new EventHandler(cmbDevise_SelectedIndexChanged);
            cmbCentreTraitementDD.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            
            // Modified must be set to true, or txtNumero_Validating returns without loading. The
            // handler ignores its arguments, so passing null is allowed.
            if (!string.IsNullOrWhiteSpace(numeroCompte))
            {
                txtNumero.Text = numeroCompte;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }
        
        /// <summary>
        /// Shows the fiscal year label and empties the period grid, then computes the balances on
        /// the thread pool and posts the results back. compteEnCours must be non-null when this
        /// runs: the task reads compte.IdCompteGL with no check. Both callers (a finished load and
        /// the year buttons) guarantee this.
        /// </summary>
        private void RemplirTblPeriode()
        {
            if (exerciceEnCours == null)
                return;

            if (Langue.IsAnglais())
                lblExerciceCourant.Text = string.Format("{0} {1}", exerciceEnCours.Description,
                                                                   exerciceEnCours.Fermer ? "(Closed)" : string.Empty);
            else
                lblExerciceCourant.Text = string.Format("{0} {1}", exerciceEnCours.Description,
                                                                   exerciceEnCours.Fermer ? "(Fermé)" : string.Empty);
            // Emptying the grid first keeps rows of the previous account or year from showing
            // while the new balances load.
            dgvPeriode.Rows.Clear();

            Task.Run(() =>
            {                               
                decimal solde;
                CompteGL compte;
                Exercice exercice;
                CompteGL.AffBalance balance;
                List<CompteGL.AffBalance> lstBalance;

                // Takes a snapshot of the account and year, and installs the new balance list,
                // under one lock. From then on, this task is the current one until another task or
                // ViderEcran replaces the list.
                lock (token)
                {
                    compte = compteEnCours;
                    exercice = exerciceEnCours;
                    lstCompteBalanceEnCours = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstBalanceSansCalculerSoldeOuverture(compte.IdCompteGL, exercice.IdExercice);
                    lstBalance = lstCompteBalanceEnCours;
                    // The entry with Ordre 0 is used as the opening amount. It is removed again
                    // before the rows are shown.
                    balance = lstCompteBalanceEnCours.Find(b => b.Ordre == 0);
                }

                // Revenue and expense accounts keep an opening balance of 0. Other categories use
                // the Ordre 0 entry when present, or else the balance of the previous fiscal year.
                // Example: an asset account with no Ordre 0 entry, whose previous year ended at
                // 1,250.00, shows an opening of 1,250.00.
                decimal solde_ouverture = default(decimal);
                if (compte.CategorieDuCompte != CompteGL.Categorie.depenses 
                    && compte.CategorieDuCompte != CompteGL.Categorie.revenus)
                {
                    if (balance != null)
                        solde_ouverture = balance.GetCourant();

                    else
                    {
                        Exercice exPrecedent = Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exercice.Numero);
                        if (exPrecedent != null)
                            solde_ouverture = Singleton.GetInstance.GetDatabase.GetCompteGL.GetSoldeParCompte(compte.IdCompteGL, exPrecedent);
                    }
                }

                // Revenue and expense accounts use the non-cumulative balance of the year alone.
                // Every other category uses GetSoldeParCompte for the year, which is the same call
                // that gives the previous-year figure above.
                solde = default(decimal);
                if (compte.CategorieDuCompte == CompteGL.Categorie.revenus
                    || compte.CategorieDuCompte == CompteGL.Categorie.depenses)
                    solde = Singleton.GetInstance.GetDatabase.GetCompteGL.GetSoldeParCompteSansCumulatif(compte.IdCompteGL, exercice);

                else
                    solde = Singleton.GetInstance.GetDatabase.GetCompteGL.GetSoldeParCompte(compte.IdCompteGL, exercice);

                // Posting through BeginInvoke needs a created window handle, so the task stops if
                // any target control has none. It also stops if the screen has moved on to another
                // account, year or reload.
                lock (token)
                {
                    if (!lblOuverture.IsHandleCreated ||
                        !lblSolde.IsHandleCreated ||
                        !dgvPeriode.IsHandleCreated ||
                        !EstBalanceCourante(compte, exercice, lstBalance))
                        return; 

                                       
                    // Each posted action checks again on the UI thread, because the user can
                    // switch accounts between the post and the moment the action runs.
                    lblSolde.BeginInvoke(new Action(() =>
                    {
                        if (EstBalanceCourante(compte, exercice, lstBalance))
                            lblSolde.Text = solde.ToString("N2");
                    }));
                            
                    lblOuverture.BeginInvoke(new Action(() =>
                    {
                        if (EstBalanceCourante(compte, exercice, lstBalance))
                            lblOuverture.Text = solde_ouverture.ToString("N2");
                    }));

                    // Removes the opening entry under the lock, so rows map only to periods.
                    // Example: 13 entries including Ordre 0 give 12 rows. Rows.Add(0) would throw,
                    // which is why the count is tested before adding.
                    lstCompteBalanceEnCours.RemoveAll(b => b.Ordre == 0);
                    int nbPeriodes = lstCompteBalanceEnCours.Count;
                    if (nbPeriodes > 0)
                    {
                        // In virtual mode this only creates empty rows. Their cells are filled on
                        // demand by dgvPeriode_CellValueNeeded from the same list.
                        dgvPeriode.BeginInvoke(new Action(() =>
                        {
                            if (!EstBalanceCourante(compte, exercice, lstBalance))
                                return;
                            dgvPeriode.Rows.Add(nbPeriodes);
                            dgvPeriode.ClearSelection();
                        }));
                    }
                }
            });
        }
        
        /// <summary>
        /// True while the account, fiscal year and balance list that a balance task started with
        /// are still the ones on screen, so its results may be shown.
        /// </summary>
        private bool EstBalanceCourante(CompteGL compte, Exercice exercice, List<CompteGL.AffBalance> lstBalance)
        {
            lock (token)
            {
                // Compares by reference. Reloading the same account and year still builds a new
                // list, which makes any older task for it stale.
                return lstCompteBalanceEnCours == lstBalance &&
                       compteEnCours == compte &&
                       exerciceEnCours == exercice;
            }
        }

        /// <summary>
        /// With loadFromDB false, the grid is redrawn from the list in its current order; the
        /// header-sort handler relies on this. Rows.Add with a count of 0 would throw, hence the
        /// guard.
        /// </summary>
        private void RemplirTblComptesExistants(bool loadFromDB)
        {
            dgvComptes.Rows.Clear();

            if(loadFromDB)
                lstComptesExistants = Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGLPourRecherche(true);

            if(lstComptesExistants.Count > 0)
                dgvComptes.Rows.Add(lstComptesExistants.Count);     
            
            dgvComptes.ClearSelection();
        }

        /// <summary>
        /// Resets every field for a new entry. The given number is kept in the box, so an unknown
        /// number typed by the user stays ready to be created.
        /// </summary>
        private void ViderEcran(string numero)
        {
            txtNumero.Text = numero;
            txtDescription.ResetText();
            chkActif.Checked = true;
            // Selecting the first category fires cmbCategorie_SelectedIndexChanged, which unchecks
            // and hides the bank-account box and shows or hides the currency fields for that
            // category.
            cmbCategorie.SelectedIndex = 0;
            cmbCategorie.Enabled = true;
            lblOuverture.ResetText();
            lblSolde.ResetText();
            dgvPeriode.Rows.Clear();
            cmbDevise.SelectedValue = new Parametre.Comptabilite().IdDeviseDefaut;
            cmbDevise.Enabled = true;
            chkCompteBancaire.Checked = false;
            chkDefautDepotDirect.Checked = false;
            cmbInstitutionDD.SelectedIndex = -1;
            cmbCentreTraitementDD.SelectedIndex = -1;
            txtNoOrganismeEmetteur.ResetText();
            txtNoSuccursaleDD.ResetText();
            txtNoCompteDD.ResetText();
            txtUrlDD.ResetText();
            txtUsernameDD.ResetText();
            txtNumFichierDDFourn.Value = 0;
            // The resets above fire the change handlers, which set isModify and enable Save. These
            // flags must therefore be cleared after the resets, not before.
            isModify = false;
            qitmEnregistrer.Enabled = false;
            qitmSupprimer.Enabled = false;
            qitmChangerCode.Enabled = false;
            btnExercicePrecedente.Enabled = false;
            btnExerciceSuivant.Enabled = false;
            // Clears Modified so the next validation of an unchanged box does not reload anything.
            txtNumero.Modified = false;
            compteEnCours = null;
            // Clearing the list under the lock makes a balance task still running skip its UI
            // update, because it checks that its list is still the current one before posting.
            lock (token)
            {
                lstCompteBalanceEnCours = null;
            }

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                txtNumero.Focus();
        }

        /// <summary>
        /// Returns false at the first failed check, after highlighting that control. Callers use
        /// false to abort navigation, clearing or closing. On success the screen is cleared and the
        /// account list is reloaded from the database.
        /// </summary>
        private bool EnregistrerCompte()
        {
            // The number is required only for a new account. When an account is loaded, its stored
            // number is used whatever the box holds.
            if (string.IsNullOrWhiteSpace(txtNumero.Text) && compteEnCours == null)
            {
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtDescription.Text))
            {
                txtDescription.BackColor = Util.GetCouleurTextbox;
                txtDescription.Focus();
                return false;
            }

            if (cmbCategorie.SelectedIndex <= -1 || cmbCategorie.SelectedValue == null)
            {
                cmbCategorie.BackColor = Util.GetCouleurTextbox;
                cmbCategorie.Focus();
                cmbCategorie.DroppedDown = true;
                return false;
            }

            // A bank account is accepted only in the asset category.
            if (chkCompteBancaire.Checked && Convert.ToInt32(cmbCategorie.SelectedValue) != (int)CompteGL.Categorie.actif)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "A bank account must be in the \"Assets\" category";
                else
                    message = "Un compte bancaire doit obligatoirement être de catégorie « Actif »";

                MessageBox.Show(message, "Attention");

                cmbCategorie.BackColor = Util.GetCouleurTextbox;
                cmbCategorie.Focus();
                cmbCategorie.DroppedDown = true;
                return false;
            }

            // A bank account needs a cheque number above zero.
            if (chkCompteBancaire.Checked && txtNoCheque.Value <= decimal.Zero)
            {
                txtNoCheque.BackColor = Util.GetCouleurTextbox;
                txtNoCheque.Focus();
                return false;
            }

            // Rejects a URL longer than 1000 characters. This is the same limit as the textbox
            // MaxLength.
            if (txtUrlDD.TextLength > 1000)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Online processing URL can not exceed 1000 characters";
                else
                    message = "L'Url de traitement en ligne ne peut pas dépasser 1000 caractères";

                MessageBox.Show(message, "Attention");

                return false;
            }

            Cursor = Cursors.AppStarting;

            //Logique du bouton Enregistrer
            string numero = txtNumero.Text.Trim();
            // Saving a loaded account uses its stored number, so text edited in the number box
            // does not redirect the save to another account.
            if (compteEnCours != null)
                numero = compteEnCours.Numero;

            // If the number already exists, the stored record is updated field by field. Otherwise
            // a new CompteGL is built with id 0, which later selects Insert.
            CompteGL monCompte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(numero);
            if (monCompte != null)
            {
                monCompte.Description = txtDescription.Text.Trim();
                monCompte.Actif = chkActif.Checked;
                monCompte.CategorieDuCompte = (CompteGL.Categorie)Convert.ToInt32(cmbCategorie.SelectedValue);
                monCompte.IdDevise = Convert.ToInt32(cmbDevise.SelectedValue);
                monCompte.CompteBancaire = chkCompteBancaire.Checked;
                monCompte.NumeroCheque = Convert.ToInt32(txtNoCheque.Value);
                monCompte.NumeroDepot = Convert.ToInt32(txtNoDepot.Value);
            }
            else
                monCompte = new CompteGL(0, numero,
                                             txtDescription.Text.Trim(),
                                             (CompteGL.Categorie)Convert.ToInt32(cmbCategorie.SelectedValue),
                                             chkActif.Checked,
                                             Convert.ToInt32(cmbDevise.SelectedValue),
                                             chkCompteBancaire.Checked,
                                             Convert.ToInt32(txtNoCheque.Value),
                                             Convert.ToInt32(txtNoDepot.Value));
                       
            // Revenue and expense accounts are always saved in the default currency, matching the
            // hidden currency combo for those categories.
            if (monCompte.CategorieDuCompte == CompteGL.Categorie.depenses
                || monCompte.CategorieDuCompte == CompteGL.Categorie.revenus)
            {
                Parametre.Comptabilite parametreComptabilite = new Parametre.Comptabilite();
                monCompte.IdDevise = parametreComptabilite.IdDeviseDefaut;
            }

            //Dépôt direct
            monCompte.DefautDepotDirect = chkDefautDepotDirect.Checked;
            // A combo with no selection yields a null SelectedValue, which is saved as a null id.
            if (cmbInstitutionDD.SelectedValue != null)
                monCompte.IdInstitutionFinanciere = Convert.ToInt32(cmbInstitutionDD.SelectedValue);
            else
                monCompte.IdInstitutionFinanciere = null;
            if (cmbCentreTraitementDD.SelectedValue != null)
                monCompte.IdCentraleDeTraitement = Convert.ToInt32(cmbCentreTraitementDD.SelectedValue);
            else
                monCompte.IdCentraleDeTraitement = null;
            monCompte.NumeroOrganismeEmetteur = txtNoOrganismeEmetteur.Text.Trim();
            monCompte.NumeroSuccursale = txtNoSuccursaleDD.Text.Trim();
            monCompte.NumeroCompte = txtNoCompteDD.Text.Trim();
            monCompte.UrlTraitementEnLigne = txtUrlDD.Text.Trim();
            monCompte.UsernameDepotDirect = txtUsernameDD.Text.Trim();
            monCompte.NumeroFichierDDFournisseur = Convert.ToInt32(txtNumFichierDDFourn.Value);

            // Runs before Update or Insert, so this account's own default flag is written after
            // DefautDepotDirectToFalse has run.
            if(monCompte.DefautDepotDirect)
                Singleton.GetInstance.GetDatabase.GetCompteGL.DefautDepotDirectToFalse();

            // An id above 0 means the record came from the database and is updated; id 0 means it
            // was built above and is inserted.
            if (monCompte.IdCompteGL > 0)
                monCompte.Update();
            else
                monCompte.Insert(); 
            
            // ViderEcran also drops compteEnCours and the balance list. The reload then shows the
            // new or renamed description in the list.
            ViderEcran(string.Empty);
            txtNumero.Focus();
            RemplirTblComptesExistants(true);
            Cursor = Cursors.Default;

            return true;
        }

        /// <summary>
        /// Shows or hides the cheque number fields and both direct-deposit tabs together. The
        /// deposit-number label and box are not touched here and keep their InitializeComponent
        /// visibility.
        /// </summary>
        private void CompteBancaireStateFields(bool state)
        {
            label10.Visible = state;
            label12.Visible = state;
            txtNoCheque.Visible = state;
            tabDepotDirect.TabVisible = state;
            tabDepotDirectSuite.TabVisible = state;
        }
        #endregion

        #region Événements

        /// <summary>
        /// Shared change handler. It removes the highlight colour that validation puts on a field,
        /// marks the form dirty and enables Save.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }
        
        /// <summary>
        /// The one place that loads an account. It is also called directly with null arguments, so
        /// it must not use sender or e. A failed save during the prompt leaves the screen as it
        /// was.
        /// </summary>
        private void txtNumero_Validating(object sender, CancelEventArgs e)
        {
            if (!txtNumero.Modified)
                return;
            
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current account (# {0}). Do you want to save?", compteEnCours != null ? compteEnCours.Numero : txtNumero.Text.Trim());
                else
                    message = string.Format("Certaines modifications ont été apporté au compte en cours (# {0}). Désirez-vous enregistrer?", compteEnCours != null ? compteEnCours.Numero : txtNumero.Text.Trim());

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // EnregistrerCompte ends by clearing the number box, so the typed number is
                    // kept and put back to load it after the save.
                    string numeroSaisi = txtNumero.Text;
                    if (!EnregistrerCompte())
                        return;
                    txtNumero.Text = numeroSaisi;
                }
            }
            // A blank number clears the screen. A number that is not found clears it but keeps the
            // number, so a new account can be entered.
            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                ViderEcran(string.Empty);
            }
            else
            {
                compteEnCours = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtNumero.Text.Trim());
                if (compteEnCours != null)
                {
                    // Shows the number as stored, which may differ from the trimmed text the user
                    // typed.
                    txtNumero.Text = compteEnCours.Numero;
                    txtDescription.Text = compteEnCours.Description;
                    // Setting the category fires its handler, which unchecks the bank-account box
                    // and may force the default currency. So the currency and the bank flag must
                    // be set after the category, as they are here.
                    cmbCategorie.SelectedValue = (int)compteEnCours.CategorieDuCompte;
                    chkActif.Checked = compteEnCours.Actif;
                    cmbDevise.SelectedValue = compteEnCours.IdDevise;
                    // Checking the box fires chkCompteBancaire_CheckedChanged. When unchecked,
                    // that handler zeroes the cheque and deposit numbers, so the stored numbers
                    // are assigned afterwards.
                    chkCompteBancaire.Checked = compteEnCours.CompteBancaire;
                    txtNoCheque.Value = Convert.ToDecimal(compteEnCours.NumeroCheque);
                    txtNoDepot.Value = Convert.ToDecimal(compteEnCours.NumeroDepot);
                    chkDefautDepotDirect.Checked = compteEnCours.DefautDepotDirect;
                    // The institution must be set before the centre: selecting an institution
                    // reloads the centre list and would discard a centre chosen earlier.
                    if (compteEnCours.IdInstitutionFinanciere.HasValue)
                        cmbInstitutionDD.SelectedValue = compteEnCours.IdInstitutionFinanciere;
                    else
                        cmbInstitutionDD.SelectedIndex = -1;

                    if (compteEnCours.IdCentraleDeTraitement.HasValue)
                        cmbCentreTraitementDD.SelectedValue = compteEnCours.IdCentraleDeTraitement;
                    else
                        cmbCentreTraitementDD.SelectedIndex = -1;

                    txtNoOrganismeEmetteur.Text = compteEnCours.NumeroOrganismeEmetteur;
                    txtNoSuccursaleDD.Text = compteEnCours.NumeroSuccursale;
                    txtNoCompteDD.Text = compteEnCours.NumeroCompte;
                    txtUrlDD.Text = compteEnCours.UrlTraitementEnLigne;
                    txtUsernameDD.Text = compteEnCours.UsernameDepotDirect;
                    if (compteEnCours.NumeroFichierDDFournisseur.HasValue)
                        txtNumFichierDDFourn.Value = compteEnCours.NumeroFichierDDFournisseur.Value;
                    else
                        txtNumFichierDDFourn.Value = decimal.Zero;

                    //Si le compte est utilisé on ne pourra pas changer sa catégorie ni sa devise, cependant il y aura possibiiité du changement de description ou d'autre detail
                    if (compteEnCours.EstUtilise())
                    {
                        cmbCategorie.Enabled = false;
                        cmbDevise.Enabled = false;
                    }
                    else
                    {
                        cmbCategorie.Enabled = true;
                        cmbDevise.Enabled = true;
                    }

                    // Starts the background balance refresh. compteEnCours has just been set,
                    // which the refresh requires.
                    RemplirTblPeriode();
                    // The assignments above fired the change handlers, so the dirty flag and Save
                    // button are reset only at the end of the load.
                    qitmEnregistrer.Enabled = false;
                    isModify = false;
                    qitmSupprimer.Enabled = true;
                    qitmChangerCode.Enabled = true;
                    btnExercicePrecedente.Enabled = true;
                    btnExerciceSuivant.Enabled = true;
                }
                else
                {
                    // The number was not found: the screen is cleared but keeps the trimmed number
                    // for creating a new account.
                    ViderEcran(txtNumero.Text.Trim());
                }

                // Marks the number as handled, so leaving the box again without editing does not
                // reload.
                txtNumero.Modified = false;
            }
        }

        /// <summary>
        /// After an optional save, clears the screen. Answering No drops the edits; a failed save
        /// keeps them on screen.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current account (# {0}). Do you want to save?", compteEnCours != null ? compteEnCours.Numero : txtNumero.Text.Trim());
                else
                    message = string.Format("Certaines modifications ont été apporté au compte en cours (# {0}). Désirez-vous enregistrer?", compteEnCours != null ? compteEnCours.Numero : txtNumero.Text.Trim());

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!EnregistrerCompte())
                        return;
                }
            }
            ViderEcran(string.Empty);
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            EnregistrerCompte();
        }

        /// <summary>
        /// Works from the number in the box, not from compteEnCours, and re-reads the record. An
        /// account reported as used is refused; otherwise the user must confirm.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            CompteGL monCompte = null;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
            }
            else
            {
                monCompte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtNumero.Text.Trim());
                if (monCompte == null)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "This account does not exist";
                    else
                        message = "Ce compte n'existe pas";

                    MessageBox.Show(message, "Attention");
                }
                else if (monCompte.EstUtilise())
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "You can not delete this account because it is used";
                    else
                        message = "Vous ne pouvez pas supprimer ce compte puisqu'il est utilisé";

                    MessageBox.Show(message, "Attention");
                }
                else
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "Do you want to delete this account?";
                    else
                        message = "Désirez-vous supprimer ce compte?";

                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    monCompte.Delete();
                    ViderEcran(string.Empty);
                    RemplirTblComptesExistants(true);
                }
            }
        }

        /// <summary>
        /// Opens the renumbering dialog for the account found by the box number. If the code the
        /// dialog reports differs from the box, the screen is cleared and the list is reloaded so
        /// the new number appears. Otherwise the screen is left as it is.
        /// </summary>
        private void qitmChangerCode_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            CompteGL monCompte = null;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
            }
            else
            {
                monCompte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtNumero.Text.Trim());
                if (monCompte == null)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "This account does not exist";
                    else
                        message = "Ce compte n'existe pas";

                    MessageBox.Show(message, "Attention");
                    return;
                }


                frmChangerCodeProduit frm = new frmChangerCodeProduit(monCompte);
                frm.ShowDialog();
                if (frm.Code != txtNumero.Text.Trim())
                {
                    ViderEcran(string.Empty);
                    RemplirTblComptesExistants(true);
                }
            }
        }

        /// <summary>
        /// After an optional save, clears the screen and loads the first account. If the database
        /// returns none, the screen stays empty.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current account (# {0}). Do you want to save?", compteEnCours != null ? compteEnCours.Numero : txtNumero.Text.Trim());
                else
                    message = string.Format("Certaines modifications ont été apporté au compte en cours (# {0}). Désirez-vous enregistrer?", compteEnCours != null ? compteEnCours.Numero : txtNumero.Text.Trim());

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!EnregistrerCompte())
                        return;
                }
            }

            ViderEcran(string.Empty);

            CompteGL monCompte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetPremierCompteGL();
            if (monCompte != null)
            {
                txtNumero.Text = monCompte.Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Same as the first-account button, but loads the last account.
        /// </summary>
        private void qitmDernier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current account (# {0}). Do you want to save?", compteEnCours != null ? compteEnCours.Numero : txtNumero.Text.Trim());
                else
                    message = string.Format("Certaines modifications ont été apporté au compte en cours (# {0}). Désirez-vous enregistrer?", compteEnCours != null ? compteEnCours.Numero : txtNumero.Text.Trim());

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!EnregistrerCompte())
                        return;
                }
            }

            ViderEcran(string.Empty);

            CompteGL monCompte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetDernierCompteGL();
            if (monCompte != null)
            {
                txtNumero.Text = monCompte.Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// The neighbour is found from the number in the box, so the box must hold an existing
        /// account. With a blank or unknown number nothing happens. When the account has no
        /// predecessor, the screen is left cleared.
        /// </summary>
        private void qitmPrecedent_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current account (# {0}). Do you want to save?", compteEnCours != null ? compteEnCours.Numero : txtNumero.Text.Trim());
                else
                    message = string.Format("Certaines modifications ont été apporté au compte en cours (# {0}). Désirez-vous enregistrer?", compteEnCours != null ? compteEnCours.Numero : txtNumero.Text.Trim());

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // The save clears the number box, so the number is kept and restored to find
                    // the neighbour of the account just saved.
                    string numeroSaisi = txtNumero.Text;
                    if (!EnregistrerCompte())
                        return;
                    txtNumero.Text = numeroSaisi;
                }
            }

            CompteGL monCompte = null;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                return;

            monCompte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtNumero.Text.Trim());
            if (monCompte != null)
            {
                ViderEcran(string.Empty);

                monCompte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetPrecedentCompteGL(monCompte.Numero);
                if (monCompte != null)
                {
                    txtNumero.Text = monCompte.Numero;
                    txtNumero.Modified = true;
                    txtNumero_Validating(null, null);
                }
            }
        }

        /// <summary>
        /// Mirror of the previous-account button, using GetSuivantCompteGL.
        /// </summary>
        private void qitmSuivant_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current account (# {0}). Do you want to save?", compteEnCours != null ? compteEnCours.Numero : txtNumero.Text.Trim());
                else
                    message = string.Format("Certaines modifications ont été apporté au compte en cours (# {0}). Désirez-vous enregistrer?", compteEnCours != null ? compteEnCours.Numero : txtNumero.Text.Trim());

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    string numeroSaisi = txtNumero.Text;
                    if (!EnregistrerCompte())
                        return;
                    txtNumero.Text = numeroSaisi;
                }
            }

            CompteGL monCompte = null;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                return;

            monCompte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtNumero.Text.Trim());
            if (monCompte != null)
            {
                ViderEcran(string.Empty);

                monCompte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetSuivantCompteGL(monCompte.Numero);
                if (monCompte != null)
                {
                    txtNumero.Text = monCompte.Numero;
                    txtNumero.Modified = true;
                    txtNumero_Validating(null, null);
                }
            }
        }

        /// <summary>
        /// A failed save cancels closing so the user can correct the fields. Answering No closes
        /// without saving.
        /// </summary>
        private void frmComptesGL_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current account (# {0}). Do you want to save?", compteEnCours != null ? compteEnCours.Numero : txtNumero.Text.Trim());
                else
                    message = string.Format("Certaines modifications ont été apporté au compte en cours (# {0}). Désirez-vous enregistrer?", compteEnCours != null ? compteEnCours.Numero : txtNumero.Text.Trim());

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!EnregistrerCompte())
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Removes the highlight colour that validation puts on an empty number.
        /// </summary>
        private void txtNumero_TextChanged(object sender, EventArgs e)
        {
            txtNumero.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// A dialog closed without a selection leaves CompteSelectionne null and changes nothing. A
        /// selection goes through the normal load path.
        /// </summary>
        private void btnRechercherCompte_Click(object sender, EventArgs e)
        {
            frmRechercheCompteGL frm = new frmRechercheCompteGL();
            frm.ShowDialog();

            if (frm.CompteSelectionne == null)
                return;

            txtNumero.Text = frm.CompteSelectionne.Numero;
            txtNumero.Modified = true;
            txtNumero_Validating(null, null);
        }

        /// <summary>
        /// Copies the list under the lock so the background task cannot remove entries while cells
        /// are read. The row index is checked against the copy because the grid's row count and the
        /// list can differ for a moment.
        /// </summary>
        private void dgvPeriode_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            List<CompteGL.AffBalance> lstbalance;
            lock (token)
            {
                lstbalance = lstCompteBalanceEnCours.GetRange(0, lstCompteBalanceEnCours.Count);
            }
            if (e.RowIndex <= -1 || e.RowIndex >= lstbalance.Count)
                return;

            CompteGL.AffBalance balanceItem = lstbalance[e.RowIndex];
            switch (dgvPeriode.Columns[e.ColumnIndex].Name)
            {
                case "ColPeriode":
                    // The Ordre value of each entry is shown as the period number.
                    e.Value = balanceItem.Ordre;
                    break;

                case "ColDescription":
                    e.Value = balanceItem.Periode;
                    break;

                case "ColCourant":
                    e.Value = balanceItem.GetCourant().ToString("N2");
                    break;

                case "ColStatut":
                    e.Value = Exercice.StatutToString(balanceItem.Fermer, false);
                    break;
            }
        }

        /// <summary>
        /// Moves to the previous fiscal year and refreshes the balances. Nothing happens without a
        /// loaded account, or when there is no earlier year.
        /// </summary>
        private void btnExercicePrecedente_Click(object sender, EventArgs e)
        {
            if (compteEnCours == null || exerciceEnCours == null)
                return;

            Exercice exercice = Singleton.GetInstance.GetDatabase.GetExercice.GetExercicePrecedent(exerciceEnCours.Numero);
            if (exercice == null)
                return;

            exerciceEnCours = exercice;
            RemplirTblPeriode();
        }

        /// <summary>
        /// Moves to the next fiscal year. With no later year, the current one stays.
        /// </summary>
        private void btnExerciceSuivant_Click(object sender, EventArgs e)
        {
            if (compteEnCours == null || exerciceEnCours == null)
                return;

            Exercice exercice = Singleton.GetInstance.GetDatabase.GetExercice.GetExerciceSuivant(exerciceEnCours.Numero);
            if (exercice == null)
                return;

            exerciceEnCours = exercice;
            RemplirTblPeriode();
        }

        /// <summary>
        /// Also fires when loading an account or changing the category. Index -1 means no currency,
        /// and only clears the description.
        /// </summary>
        private void cmbDevise_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbDevise.BackColor = SystemColors.Window;

            if (cmbDevise.SelectedIndex <= -1)
            {
                lblDescriptionDevise.ResetText();
                return;
            }

            Devise maDevise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(Convert.ToInt32(cmbDevise.SelectedValue));
            lblDescriptionDevise.Text = Langue.IsAnglais() ? maDevise.DescriptionAn :
                                                             maDevise.DescriptionFr;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Unchecking hides the bank fields and zeroes both numbers, so a saved non-bank account
        /// carries 0 for each.
        /// </summary>
        private void chkCompteBancaire_CheckedChanged(object sender, EventArgs e)
        {
            CompteBancaireStateFields(chkCompteBancaire.Checked);
            if (!chkCompteBancaire.Checked)
            {
                txtNoCheque.Value = decimal.Zero;
                txtNoDepot.Value = decimal.Zero;
            }
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }
     
        /// <summary>
        /// Row i shows element i of lstComptesExistants in its current order. The category text
        /// includes the bank-account flag.
        /// </summary>
        private void dgvComptes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= lstComptesExistants.Count)
                return;

            CompteGL item = lstComptesExistants[e.RowIndex];
            switch (dgvComptes.Columns[e.ColumnIndex].Name)
            {
                case "colNumero":
                    e.Value = item.Numero;
                    break;

                case "ColDescriptionComptesExistant":
                    e.Value = item.Description;
                    break;

                case "ColCategorie":
                    e.Value = CompteGL.CategorieToString(item.CategorieDuCompte, item.CompteBancaire);
                    break;

                case "ColDevise":
                    e.Value = item.Devise;
                    break;
            }
        }

        /// <summary>
        /// Refresh paints the form before the account list is loaded from the database, so the
        /// window appears before that load.
        /// </summary>
        private void frmComptesGL_Shown(object sender, EventArgs e)
        {
            Refresh();
            RemplirTblComptesExistants(true);
        }

        /// <summary>
        /// A double-click on the header row (index -1) is ignored. Any other row loads that account
        /// through the normal load path, which includes the save prompt.
        /// </summary>
        private void dgvComptes_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex <= -1)
                return;

            txtNumero.Text = lstComptesExistants[e.RowIndex].Numero;
            txtNumero.Modified = true;
            txtNumero_Validating(null, null);
        }

        /// <summary>
        /// The first click on a column sorts ascending, the next descending, and so on. The other
        /// columns lose their sort arrow. Example: Numero shows no arrow, a click sorts ascending,
        /// a second click sorts descending.
        /// </summary>
        private void dgvComptes_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool sensCroissant = false;
                if (dgvComptes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != System.Windows.Forms.SortOrder.Ascending)
                {
                    sensCroissant = true;
                    dgvComptes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                }
                else
                {
                    dgvComptes.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                }
                foreach (DataGridViewColumn col in dgvComptes.Columns)
                {
                    if (col.Index != e.ColumnIndex)
                        col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                }

                // Sorts the backing list itself. The category column sorts by the same text the
                // grid shows, so bank accounts sort by their own label.
                switch (dgvComptes.Columns[e.ColumnIndex].Name)
                {
                    case "colNumero":
                        if (sensCroissant)
                            lstComptesExistants = (from r in lstComptesExistants orderby r.Numero select r).ToList();
                        else
                            lstComptesExistants = (from r in lstComptesExistants orderby r.Numero descending select r).ToList();
                        break;

                    case "ColDescriptionComptesExistant":
                        if (sensCroissant)
                            lstComptesExistants = (from r in lstComptesExistants orderby r.Description select r).ToList();
                        else
                            lstComptesExistants = (from r in lstComptesExistants orderby r.Description descending select r).ToList();
                        break;

                    case "ColCategorie":
                        if (sensCroissant)
                            lstComptesExistants = (from r in lstComptesExistants orderby CompteGL.CategorieToString(r.CategorieDuCompte, r.CompteBancaire) select r).ToList();
                        else
                            lstComptesExistants = (from r in lstComptesExistants orderby CompteGL.CategorieToString(r.CategorieDuCompte, r.CompteBancaire) descending select r).ToList();
                        break;

                    case "ColDevise":
                        if (sensCroissant)
                            lstComptesExistants = (from r in lstComptesExistants orderby r.Devise select r).ToList();
                        else
                            lstComptesExistants = (from r in lstComptesExistants orderby r.Devise descending select r).ToList();
                        break;
                }

                // Redraws without reading the database so the new order is kept.
                RemplirTblComptesExistants(false);
            }
        }
                    
        /// <summary>
        /// The DataSource is cleared before the members are reassigned, then rebound with the
        /// centres of the selected institution. With no institution selected, SelectedValue is null
        /// and Convert.ToInt32 gives 0, so id 0 is queried.
        /// </summary>
        private void cmbInstitutionDD_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbCentreTraitementDD.DataSource = null;
            cmbCentreTraitementDD.ValueMember = "IdCentrale";
            cmbCentreTraitementDD.DisplayMember = "ComboBoxDisplay";
            cmbCentreTraitementDD.DataSource = Singleton.GetInstance.GetDatabase.GetInstitutionFinanciere.GetLstCentraleParInstitution(Convert.ToInt32(cmbInstitutionDD.SelectedValue));
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// SelectedValue is null while the DataSource is being bound, and the handler then does
        /// nothing. Each category change unchecks the bank-account box. Only the asset category
        /// shows it again.
        /// </summary>
        private void cmbCategorie_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCategorie.SelectedValue == null)
                return;

            chkCompteBancaire.Checked = false;
            chkCompteBancaire.Visible = false;

            CompteGL.Categorie categorie = (CompteGL.Categorie)Convert.ToInt32(cmbCategorie.SelectedValue);
            
            // Revenue and expense accounts hide the currency fields and get the default currency,
            // matching what EnregistrerCompte saves for them.
            if (categorie == CompteGL.Categorie.revenus || categorie == CompteGL.Categorie.depenses)
            {
                Parametre.Comptabilite parametreComptabilite = new Parametre.Comptabilite();
                cmbDevise.SelectedValue = parametreComptabilite.IdDeviseDefaut;
                label9.Visible = false;
                txtDevise.Visible = false;
                cmbDevise.Visible = false;
                lblDescriptionDevise.Visible = false;
            }
            else
            {
                label9.Visible = true;
                txtDevise.Visible = true;
                cmbDevise.Visible = true;
                lblDescriptionDevise.Visible = true;
                if(categorie == CompteGL.Categorie.actif)
                    chkCompteBancaire.Visible = true;
            }           
        }

        /// <summary>
        /// Builds a report header from the chart-of-accounts title and the company name, loads
        /// every account for the chart, renders it, and opens the preview without blocking this
        /// form.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Cursor = Cursors.AppStarting;

            Parametre.InfoCompagnie infoCompagnie = new Parametre.InfoCompagnie();
            ReportHeader reportHeader = new ReportHeader();
            reportHeader.Title = Comptabilite.RapportsToString(Comptabilite.Rapports.charteComptesGL);
            reportHeader.Company = infoCompagnie.Nom;

            List<CompteGL> source = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCharteDesComptes();
            XtraCharteComptesGL report = new XtraCharteComptesGL(reportHeader, source);
            report.CreateDocument();

            frmPrint frm = new frmPrint(report);
            frm.Show();

            Cursor = Cursors.Default;
        }
        #endregion 

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Disposes the component container, which holds the toolbar items, image list and tooltip
        /// created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and attaches part of the handlers: number validation,
        /// category, bank checkbox, grids, toolbar items, closing and Shown. The change handlers
        /// that mark the form dirty are attached in Chargement. Save, Delete, Change number and
        /// both year buttons start disabled. Both grids are in VirtualMode, so their cells come
        /// from the CellValueNeeded handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComptesGL));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmSupprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmChangerCode = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmPremier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmPrecedent = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSuivant = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmDernier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkActif = new System.Windows.Forms.CheckBox();
            this.btnRechercherCompte = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbCategorie = new System.Windows.Forms.ComboBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblExerciceCourant = new System.Windows.Forms.Label();
            this.btnExercicePrecedente = new System.Windows.Forms.Button();
            this.btnExerciceSuivant = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDevise = new System.Windows.Forms.Label();
            this.lblDescriptionDevise = new System.Windows.Forms.Label();
            this.cmbDevise = new System.Windows.Forms.ComboBox();
            this.chkCompteBancaire = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtNoCheque = new System.Windows.Forms.NumericUpDown();
            this.txtNoDepot = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.customTabCtrl1 = new global::RENSATIX.CustomCtrl.CustomTabCtrl();
            this.tabSolde = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.lblSolde = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblOuverture = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tabDepotDirect = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.chkDefautDepotDirect = new System.Windows.Forms.CheckBox();
            this.txtNoOrganismeEmetteur = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cmbCentreTraitementDD = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cmbInstitutionDD = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tabDepotDirectSuite = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtNumFichierDDFourn = new System.Windows.Forms.NumericUpDown();
            this.txtUsernameDD = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtUrlDD = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtNoCompteDD = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtNoSuccursaleDD = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.dgvComptes = new global::RENSATIX.CustomCtrl.CustomDataGridView();
            this.colNumero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescriptionComptesExistant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCategorie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDevise = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPeriode = new global::RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColPeriode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCourant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoCheque)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoDepot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).BeginInit();
            this.customTabCtrl1.SuspendLayout();
            this.tabSolde.SuspendLayout();
            this.tabDepotDirect.SuspendLayout();
            this.tabDepotDirectSuite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumFichierDDFourn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComptes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPeriode)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1094, 28);
            this.qRibbonCaption1.TabIndex = 36;
            this.qRibbonCaption1.Text = "Grand livre";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-1, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(332, 30);
            this.qToolBar1.TabIndex = 37;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
            this.qitmImprimer,
            this.qitmEnregistrer});
            // 
            // qitmQuitter
            // 
            this.qitmQuitter.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmQuitter.Icon")));
            this.qitmQuitter.Title = "Fermer";
            this.qitmQuitter.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmQuitter_MenuItemActivated);
            // 
            // qitmViderEcran
            // 
            this.qitmViderEcran.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmViderEcran.Icon")));
            this.qitmViderEcran.Title = "Vider écran";
            this.qitmViderEcran.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmViderEcran_MenuItemActivated);
            // 
            // qitmImprimer
            // 
            this.qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            this.qitmImprimer.Title = "Imprimer";
            this.qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimer_MenuItemActivated);
            // 
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(490, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(238, 30);
            this.qToolBar2.TabIndex = 38;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmSupprimer,
            this.qitmChangerCode});
            // 
            // qitmSupprimer
            // 
            this.qitmSupprimer.Enabled = false;
            this.qitmSupprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSupprimer.Icon")));
            this.qitmSupprimer.Title = "Supprimer";
            this.qitmSupprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSupprimer_MenuItemActivated);
            // 
            // qitmChangerCode
            // 
            this.qitmChangerCode.Enabled = false;
            this.qitmChangerCode.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmChangerCode.Icon")));
            this.qitmChangerCode.Title = "Changer de numéro";
            this.qitmChangerCode.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmChangerCode_MenuItemActivated);
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Configuration.MinimumItemHeight = 28;
            this.qToolBar3.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qToolBar3.Location = new System.Drawing.Point(734, 27);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(101, 30);
            this.qToolBar3.TabIndex = 39;
            this.qToolBar3.TabStop = false;
            this.qToolBar3.Text = "Outils";
            this.qToolBar3.ToolBarIndex = 0;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmPremier,
            this.qitmPrecedent,
            this.qitmSuivant,
            this.qitmDernier});
            // 
            // qitmPremier
            // 
            this.qitmPremier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPremier.Icon")));
            this.qitmPremier.Title = "";
            this.qitmPremier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPremier_MenuItemActivated);
            // 
            // qitmPrecedent
            // 
            this.qitmPrecedent.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmPrecedent.Icon")));
            this.qitmPrecedent.Title = "";
            this.qitmPrecedent.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmPrecedent_MenuItemActivated);
            // 
            // qitmSuivant
            // 
            this.qitmSuivant.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSuivant.Icon")));
            this.qitmSuivant.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSuivant_MenuItemActivated);
            // 
            // qitmDernier
            // 
            this.qitmDernier.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmDernier.Icon")));
            this.qitmDernier.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmDernier_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 15);
            this.label1.TabIndex = 40;
            this.label1.Text = "Numéro";
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(88, 73);
            this.txtNumero.MaxLength = 45;
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(100, 21);
            this.txtNumero.TabIndex = 0;
            this.txtNumero.TextChanged += new System.EventHandler(this.txtNumero_TextChanged);
            this.txtNumero.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumero_Validating);
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(88, 100);
            this.txtDescription.MaxLength = 500;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(433, 21);
            this.txtDescription.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 15);
            this.label2.TabIndex = 42;
            this.label2.Text = "Description";
            // 
            // chkActif
            // 
            this.chkActif.AutoSize = true;
            this.chkActif.Checked = true;
            this.chkActif.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActif.Location = new System.Drawing.Point(473, 73);
            this.chkActif.Name = "chkActif";
            this.chkActif.Size = new System.Drawing.Size(48, 19);
            this.chkActif.TabIndex = 44;
            this.chkActif.TabStop = false;
            this.chkActif.Text = "Actif";
            this.chkActif.UseVisualStyleBackColor = true;
            // 
            // btnRechercherCompte
            // 
            this.btnRechercherCompte.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompte.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompte.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompte.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompte.Location = new System.Drawing.Point(194, 73);
            this.btnRechercherCompte.Name = "btnRechercherCompte";
            this.btnRechercherCompte.Size = new System.Drawing.Size(21, 21);
            this.btnRechercherCompte.TabIndex = 45;
            this.btnRechercherCompte.TabStop = false;
            this.btnRechercherCompte.UseVisualStyleBackColor = true;
            this.btnRechercherCompte.Click += new System.EventHandler(this.btnRechercherCompte_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 130);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 15);
            this.label3.TabIndex = 46;
            this.label3.Text = "Catégorie";
            // 
            // cmbCategorie
            // 
            this.cmbCategorie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategorie.FormattingEnabled = true;
            this.cmbCategorie.Location = new System.Drawing.Point(88, 127);
            this.cmbCategorie.Name = "cmbCategorie";
            this.cmbCategorie.Size = new System.Drawing.Size(127, 23);
            this.cmbCategorie.TabIndex = 2;
            this.cmbCategorie.SelectedIndexChanged += new System.EventHandler(this.cmbCategorie_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "client_account_template.ico");
            this.imageList1.Images.SetKeyName(1, "reseller_programm.ico");
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.DarkRed;
            this.label5.Location = new System.Drawing.Point(2, 76);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 20);
            this.label5.TabIndex = 54;
            this.label5.Text = "*";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.DarkRed;
            this.label7.Location = new System.Drawing.Point(2, 105);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 20);
            this.label7.TabIndex = 55;
            this.label7.Text = "*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.DarkRed;
            this.label8.Location = new System.Drawing.Point(2, 132);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 20);
            this.label8.TabIndex = 56;
            this.label8.Text = "*";
            // 
            // lblExerciceCourant
            // 
            this.lblExerciceCourant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExerciceCourant.Location = new System.Drawing.Point(656, 227);
            this.lblExerciceCourant.Name = "lblExerciceCourant";
            this.lblExerciceCourant.Size = new System.Drawing.Size(390, 15);
            this.lblExerciceCourant.TabIndex = 57;
            this.lblExerciceCourant.Text = "Exercice : ";
            // 
            // btnExercicePrecedente
            // 
            this.btnExercicePrecedente.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExercicePrecedente.Enabled = false;
            this.btnExercicePrecedente.FlatAppearance.BorderSize = 0;
            this.btnExercicePrecedente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExercicePrecedente.Image = ((System.Drawing.Image)(resources.GetObject("btnExercicePrecedente.Image")));
            this.btnExercicePrecedente.Location = new System.Drawing.Point(627, 224);
            this.btnExercicePrecedente.Name = "btnExercicePrecedente";
            this.btnExercicePrecedente.Size = new System.Drawing.Size(23, 23);
            this.btnExercicePrecedente.TabIndex = 58;
            this.btnExercicePrecedente.TabStop = false;
            this.btnExercicePrecedente.UseVisualStyleBackColor = true;
            this.btnExercicePrecedente.Click += new System.EventHandler(this.btnExercicePrecedente_Click);
            // 
            // btnExerciceSuivant
            // 
            this.btnExerciceSuivant.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExerciceSuivant.Enabled = false;
            this.btnExerciceSuivant.FlatAppearance.BorderSize = 0;
            this.btnExerciceSuivant.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExerciceSuivant.Image = ((System.Drawing.Image)(resources.GetObject("btnExerciceSuivant.Image")));
            this.btnExerciceSuivant.Location = new System.Drawing.Point(1049, 224);
            this.btnExerciceSuivant.Name = "btnExerciceSuivant";
            this.btnExerciceSuivant.Size = new System.Drawing.Size(23, 23);
            this.btnExerciceSuivant.TabIndex = 59;
            this.btnExerciceSuivant.TabStop = false;
            this.btnExerciceSuivant.UseVisualStyleBackColor = true;
            this.btnExerciceSuivant.Click += new System.EventHandler(this.btnExerciceSuivant_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.DarkRed;
            this.label9.Location = new System.Drawing.Point(2, 161);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(15, 20);
            this.label9.TabIndex = 63;
            this.label9.Text = "*";
            // 
            // txtDevise
            // 
            this.txtDevise.AutoSize = true;
            this.txtDevise.Location = new System.Drawing.Point(13, 159);
            this.txtDevise.Name = "txtDevise";
            this.txtDevise.Size = new System.Drawing.Size(44, 15);
            this.txtDevise.TabIndex = 61;
            this.txtDevise.Text = "Devise";
            // 
            // lblDescriptionDevise
            // 
            this.lblDescriptionDevise.BackColor = System.Drawing.SystemColors.Control;
            this.lblDescriptionDevise.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDescriptionDevise.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescriptionDevise.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDescriptionDevise.Location = new System.Drawing.Point(221, 156);
            this.lblDescriptionDevise.Name = "lblDescriptionDevise";
            this.lblDescriptionDevise.Size = new System.Drawing.Size(300, 23);
            this.lblDescriptionDevise.TabIndex = 64;
            this.lblDescriptionDevise.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbDevise
            // 
            this.cmbDevise.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDevise.FormattingEnabled = true;
            this.cmbDevise.Location = new System.Drawing.Point(88, 156);
            this.cmbDevise.Name = "cmbDevise";
            this.cmbDevise.Size = new System.Drawing.Size(127, 23);
            this.cmbDevise.TabIndex = 3;
            // 
            // chkCompteBancaire
            // 
            this.chkCompteBancaire.AutoSize = true;
            this.chkCompteBancaire.Location = new System.Drawing.Point(16, 192);
            this.chkCompteBancaire.Name = "chkCompteBancaire";
            this.chkCompteBancaire.Size = new System.Drawing.Size(155, 19);
            this.chkCompteBancaire.TabIndex = 65;
            this.chkCompteBancaire.TabStop = false;
            this.chkCompteBancaire.Text = "Est un compte bancaire";
            this.chkCompteBancaire.UseVisualStyleBackColor = true;
            this.chkCompteBancaire.CheckedChanged += new System.EventHandler(this.chkCompteBancaire_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(218, 193);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 15);
            this.label10.TabIndex = 66;
            this.label10.Text = "No chèque";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(388, 193);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(57, 15);
            this.label11.TabIndex = 68;
            this.label11.Text = "No dépôt";
            this.label11.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.DarkRed;
            this.label12.Location = new System.Drawing.Point(207, 195);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(15, 20);
            this.label12.TabIndex = 70;
            this.label12.Text = "*";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.DarkRed;
            this.label13.Location = new System.Drawing.Point(377, 195);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(15, 20);
            this.label13.TabIndex = 71;
            this.label13.Text = "*";
            this.label13.Visible = false;
            // 
            // txtNoCheque
            // 
            this.txtNoCheque.Location = new System.Drawing.Point(291, 191);
            this.txtNoCheque.Maximum = new decimal(new int[] {
            1316134912,
            2328,
            0,
            0});
            this.txtNoCheque.Name = "txtNoCheque";
            this.txtNoCheque.Size = new System.Drawing.Size(60, 21);
            this.txtNoCheque.TabIndex = 4;
            this.txtNoCheque.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtNoDepot
            // 
            this.txtNoDepot.Location = new System.Drawing.Point(461, 191);
            this.txtNoDepot.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtNoDepot.Name = "txtNoDepot";
            this.txtNoDepot.Size = new System.Drawing.Size(60, 21);
            this.txtNoDepot.TabIndex = 5;
            this.txtNoDepot.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNoDepot.Visible = false;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(13, 225);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(185, 18);
            this.label24.TabIndex = 84;
            this.label24.Text = "Comptes G.L. existants";
            // 
            // customTabCtrl1
            // 
            this.customTabCtrl1.ActiveTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.customTabCtrl1.BeforeTouchSize = new System.Drawing.Size(441, 176);
            this.customTabCtrl1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.customTabCtrl1.BorderWidth = 3;
            this.customTabCtrl1.CloseButtonForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.CloseButtonHoverForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.CloseButtonPressedForeColor = System.Drawing.Color.Empty;
            this.customTabCtrl1.Controls.Add(this.tabSolde);
            this.customTabCtrl1.Controls.Add(this.tabDepotDirect);
            this.customTabCtrl1.Controls.Add(this.tabDepotDirectSuite);
            this.customTabCtrl1.FocusOnTabClick = false;
            this.customTabCtrl1.InactiveTabColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.Location = new System.Drawing.Point(631, 67);
            this.customTabCtrl1.Name = "customTabCtrl1";
            this.customTabCtrl1.Size = new System.Drawing.Size(441, 176);
            this.customTabCtrl1.TabIndex = 86;
            this.customTabCtrl1.TabPanelBackColor = System.Drawing.Color.Transparent;
            this.customTabCtrl1.TabStop = false;
            this.customTabCtrl1.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            this.customTabCtrl1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // tabSolde
            // 
            this.tabSolde.Controls.Add(this.lblSolde);
            this.tabSolde.Controls.Add(this.label4);
            this.tabSolde.Controls.Add(this.lblOuverture);
            this.tabSolde.Controls.Add(this.label6);
            this.tabSolde.Image = null;
            this.tabSolde.ImageSize = new System.Drawing.Size(16, 16);
            this.tabSolde.Location = new System.Drawing.Point(0, 23);
            this.tabSolde.Name = "tabSolde";
            this.tabSolde.ShowCloseButton = true;
            this.tabSolde.Size = new System.Drawing.Size(441, 153);
            this.tabSolde.TabIndex = 1;
            this.tabSolde.Text = "Solde";
            this.tabSolde.ThemesEnabled = false;
            // 
            // lblSolde
            // 
            this.lblSolde.BackColor = System.Drawing.SystemColors.Control;
            this.lblSolde.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSolde.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSolde.Location = new System.Drawing.Point(77, 39);
            this.lblSolde.Name = "lblSolde";
            this.lblSolde.Size = new System.Drawing.Size(127, 21);
            this.lblSolde.TabIndex = 52;
            this.lblSolde.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 15);
            this.label4.TabIndex = 49;
            this.label4.Text = "Ouverture";
            // 
            // lblOuverture
            // 
            this.lblOuverture.BackColor = System.Drawing.SystemColors.Control;
            this.lblOuverture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblOuverture.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOuverture.Location = new System.Drawing.Point(77, 10);
            this.lblOuverture.Name = "lblOuverture";
            this.lblOuverture.Size = new System.Drawing.Size(127, 21);
            this.lblOuverture.TabIndex = 50;
            this.lblOuverture.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 15);
            this.label6.TabIndex = 51;
            this.label6.Text = "Solde";
            // 
            // tabDepotDirect
            // 
            this.tabDepotDirect.Controls.Add(this.chkDefautDepotDirect);
            this.tabDepotDirect.Controls.Add(this.txtNoOrganismeEmetteur);
            this.tabDepotDirect.Controls.Add(this.label16);
            this.tabDepotDirect.Controls.Add(this.cmbCentreTraitementDD);
            this.tabDepotDirect.Controls.Add(this.label15);
            this.tabDepotDirect.Controls.Add(this.cmbInstitutionDD);
            this.tabDepotDirect.Controls.Add(this.label14);
            this.tabDepotDirect.Image = null;
            this.tabDepotDirect.ImageSize = new System.Drawing.Size(16, 16);
            this.tabDepotDirect.Location = new System.Drawing.Point(0, 23);
            this.tabDepotDirect.Name = "tabDepotDirect";
            this.tabDepotDirect.ShowCloseButton = true;
            this.tabDepotDirect.Size = new System.Drawing.Size(441, 153);
            this.tabDepotDirect.TabIndex = 2;
            this.tabDepotDirect.TabVisible = false;
            this.tabDepotDirect.Text = "Dépôt direct";
            this.tabDepotDirect.ThemesEnabled = false;
            // 
            // chkDefautDepotDirect
            // 
            this.chkDefautDepotDirect.AutoSize = true;
            this.chkDefautDepotDirect.Location = new System.Drawing.Point(14, 9);
            this.chkDefautDepotDirect.Name = "chkDefautDepotDirect";
            this.chkDefautDepotDirect.Size = new System.Drawing.Size(368, 19);
            this.chkDefautDepotDirect.TabIndex = 47;
            this.chkDefautDepotDirect.TabStop = false;
            this.chkDefautDepotDirect.Text = "Compte bancaire par défaut pour les dépôts directs fournisseur";
            this.chkDefautDepotDirect.UseVisualStyleBackColor = true;
            // 
            // txtNoOrganismeEmetteur
            // 
            this.txtNoOrganismeEmetteur.Location = new System.Drawing.Point(182, 100);
            this.txtNoOrganismeEmetteur.MaxLength = 45;
            this.txtNoOrganismeEmetteur.Name = "txtNoOrganismeEmetteur";
            this.txtNoOrganismeEmetteur.Size = new System.Drawing.Size(250, 21);
            this.txtNoOrganismeEmetteur.TabIndex = 46;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(11, 95);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(165, 33);
            this.label16.TabIndex = 45;
            this.label16.Text = "Numéro de l'organisme émetteur (dépôt fournisseur)";
            // 
            // cmbCentreTraitementDD
            // 
            this.cmbCentreTraitementDD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCentreTraitementDD.FormattingEnabled = true;
            this.cmbCentreTraitementDD.Location = new System.Drawing.Point(182, 66);
            this.cmbCentreTraitementDD.Name = "cmbCentreTraitementDD";
            this.cmbCentreTraitementDD.Size = new System.Drawing.Size(250, 23);
            this.cmbCentreTraitementDD.TabIndex = 44;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(11, 69);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(118, 15);
            this.label15.TabIndex = 43;
            this.label15.Text = "Centre de traitement";
            // 
            // cmbInstitutionDD
            // 
            this.cmbInstitutionDD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInstitutionDD.FormattingEnabled = true;
            this.cmbInstitutionDD.Location = new System.Drawing.Point(182, 37);
            this.cmbInstitutionDD.Name = "cmbInstitutionDD";
            this.cmbInstitutionDD.Size = new System.Drawing.Size(250, 23);
            this.cmbInstitutionDD.TabIndex = 42;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(11, 40);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(116, 15);
            this.label14.TabIndex = 41;
            this.label14.Text = "Institution financière";
            // 
            // tabDepotDirectSuite
            // 
            this.tabDepotDirectSuite.Controls.Add(this.label22);
            this.tabDepotDirectSuite.Controls.Add(this.label21);
            this.tabDepotDirectSuite.Controls.Add(this.txtNumFichierDDFourn);
            this.tabDepotDirectSuite.Controls.Add(this.txtUsernameDD);
            this.tabDepotDirectSuite.Controls.Add(this.label20);
            this.tabDepotDirectSuite.Controls.Add(this.txtUrlDD);
            this.tabDepotDirectSuite.Controls.Add(this.label19);
            this.tabDepotDirectSuite.Controls.Add(this.txtNoCompteDD);
            this.tabDepotDirectSuite.Controls.Add(this.label18);
            this.tabDepotDirectSuite.Controls.Add(this.txtNoSuccursaleDD);
            this.tabDepotDirectSuite.Controls.Add(this.label17);
            this.tabDepotDirectSuite.Image = null;
            this.tabDepotDirectSuite.ImageSize = new System.Drawing.Size(16, 16);
            this.tabDepotDirectSuite.Location = new System.Drawing.Point(0, 23);
            this.tabDepotDirectSuite.Name = "tabDepotDirectSuite";
            this.tabDepotDirectSuite.ShowCloseButton = true;
            this.tabDepotDirectSuite.Size = new System.Drawing.Size(441, 153);
            this.tabDepotDirectSuite.TabIndex = 3;
            this.tabDepotDirectSuite.TabVisible = false;
            this.tabDepotDirectSuite.Text = "Dépôt direct (suite ...)";
            this.tabDepotDirectSuite.ThemesEnabled = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(368, 120);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(63, 15);
            this.label22.TabIndex = 51;
            this.label22.Text = "(prochain)";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(11, 118);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(251, 15);
            this.label21.TabIndex = 50;
            this.label21.Text = "Numéro de fichier (dépôt direct - fournisseur)";
            // 
            // txtNumFichierDDFourn
            // 
            this.txtNumFichierDDFourn.Location = new System.Drawing.Point(268, 118);
            this.txtNumFichierDDFourn.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtNumFichierDDFourn.Name = "txtNumFichierDDFourn";
            this.txtNumFichierDDFourn.Size = new System.Drawing.Size(94, 21);
            this.txtNumFichierDDFourn.TabIndex = 49;
            this.txtNumFichierDDFourn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtUsernameDD
            // 
            this.txtUsernameDD.Location = new System.Drawing.Point(162, 91);
            this.txtUsernameDD.MaxLength = 45;
            this.txtUsernameDD.Name = "txtUsernameDD";
            this.txtUsernameDD.Size = new System.Drawing.Size(200, 21);
            this.txtUsernameDD.TabIndex = 48;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(11, 94);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(100, 15);
            this.label20.TabIndex = 47;
            this.label20.Text = "Nom d'utilisateur";
            // 
            // txtUrlDD
            // 
            this.txtUrlDD.Location = new System.Drawing.Point(162, 64);
            this.txtUrlDD.MaxLength = 1000;
            this.txtUrlDD.Name = "txtUrlDD";
            this.txtUrlDD.Size = new System.Drawing.Size(200, 21);
            this.txtUrlDD.TabIndex = 46;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(11, 67);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(145, 15);
            this.label19.TabIndex = 45;
            this.label19.Text = "Url du traitement en ligne";
            // 
            // txtNoCompteDD
            // 
            this.txtNoCompteDD.Location = new System.Drawing.Point(162, 37);
            this.txtNoCompteDD.MaxLength = 45;
            this.txtNoCompteDD.Name = "txtNoCompteDD";
            this.txtNoCompteDD.Size = new System.Drawing.Size(200, 21);
            this.txtNoCompteDD.TabIndex = 44;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(11, 40);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(113, 15);
            this.label18.TabIndex = 43;
            this.label18.Text = "Numéro de compte";
            // 
            // txtNoSuccursaleDD
            // 
            this.txtNoSuccursaleDD.Location = new System.Drawing.Point(162, 10);
            this.txtNoSuccursaleDD.MaxLength = 45;
            this.txtNoSuccursaleDD.Name = "txtNoSuccursaleDD";
            this.txtNoSuccursaleDD.Size = new System.Drawing.Size(200, 21);
            this.txtNoSuccursaleDD.TabIndex = 42;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(11, 13);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(131, 15);
            this.label17.TabIndex = 41;
            this.label17.Text = "Numéro de succursale";
            // 
            // dgvComptes
            // 
            this.dgvComptes.AllowUserToAddRows = false;
            this.dgvComptes.AllowUserToDeleteRows = false;
            this.dgvComptes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvComptes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvComptes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvComptes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvComptes.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvComptes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvComptes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvComptes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvComptes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvComptes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNumero,
            this.ColDescriptionComptesExistant,
            this.ColCategorie,
            this.ColDevise});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvComptes.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvComptes.EnableHeadersVisualStyles = false;
            this.dgvComptes.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvComptes.Location = new System.Drawing.Point(16, 243);
            this.dgvComptes.MultiSelect = false;
            this.dgvComptes.Name = "dgvComptes";
            this.dgvComptes.ReadOnly = true;
            this.dgvComptes.RowHeadersVisible = false;
            this.dgvComptes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvComptes.Size = new System.Drawing.Size(588, 339);
            this.dgvComptes.TabIndex = 85;
            this.dgvComptes.TabStop = false;
            this.dgvComptes.VirtualMode = true;
            this.dgvComptes.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvComptes_CellMouseDoubleClick);
            this.dgvComptes.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvComptes_CellValueNeeded);
            this.dgvComptes.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvComptes_ColumnHeaderMouseClick);
            // 
            // colNumero
            // 
            this.colNumero.HeaderText = "Numéro";
            this.colNumero.Name = "colNumero";
            this.colNumero.ReadOnly = true;
            // 
            // ColDescriptionComptesExistant
            // 
            this.ColDescriptionComptesExistant.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescriptionComptesExistant.FillWeight = 60F;
            this.ColDescriptionComptesExistant.HeaderText = "Description";
            this.ColDescriptionComptesExistant.Name = "ColDescriptionComptesExistant";
            this.ColDescriptionComptesExistant.ReadOnly = true;
            // 
            // ColCategorie
            // 
            this.ColCategorie.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCategorie.FillWeight = 40F;
            this.ColCategorie.HeaderText = "Catégorie";
            this.ColCategorie.Name = "ColCategorie";
            this.ColCategorie.ReadOnly = true;
            // 
            // ColDevise
            // 
            this.ColDevise.HeaderText = "Devise";
            this.ColDevise.Name = "ColDevise";
            this.ColDevise.ReadOnly = true;
            // 
            // dgvPeriode
            // 
            this.dgvPeriode.AllowUserToAddRows = false;
            this.dgvPeriode.AllowUserToDeleteRows = false;
            this.dgvPeriode.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvPeriode.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvPeriode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvPeriode.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvPeriode.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPeriode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPeriode.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPeriode.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvPeriode.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPeriode.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColPeriode,
            this.ColDescription,
            this.ColCourant,
            this.ColStatut});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPeriode.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvPeriode.EnableHeadersVisualStyles = false;
            this.dgvPeriode.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvPeriode.Location = new System.Drawing.Point(631, 243);
            this.dgvPeriode.MultiSelect = false;
            this.dgvPeriode.Name = "dgvPeriode";
            this.dgvPeriode.ReadOnly = true;
            this.dgvPeriode.RowHeadersVisible = false;
            this.dgvPeriode.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPeriode.Size = new System.Drawing.Size(441, 339);
            this.dgvPeriode.TabIndex = 0;
            this.dgvPeriode.TabStop = false;
            this.dgvPeriode.VirtualMode = true;
            this.dgvPeriode.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvPeriode_CellValueNeeded);
            // 
            // ColPeriode
            // 
            this.ColPeriode.HeaderText = "Période";
            this.ColPeriode.Name = "ColPeriode";
            this.ColPeriode.ReadOnly = true;
            this.ColPeriode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColPeriode.Width = 50;
            // 
            // ColDescription
            // 
            this.ColDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            this.ColDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColCourant
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColCourant.DefaultCellStyle = dataGridViewCellStyle7;
            this.ColCourant.HeaderText = "Courant ($)";
            this.ColCourant.Name = "ColCourant";
            this.ColCourant.ReadOnly = true;
            this.ColCourant.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColCourant.Width = 120;
            // 
            // ColStatut
            // 
            dataGridViewCellStyle8.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ColStatut.DefaultCellStyle = dataGridViewCellStyle8;
            this.ColStatut.HeaderText = "Statut";
            this.ColStatut.Name = "ColStatut";
            this.ColStatut.ReadOnly = true;
            // 
            // frmComptesGL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 594);
            this.Controls.Add(this.dgvComptes);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.txtNoDepot);
            this.Controls.Add(this.txtNoCheque);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.chkCompteBancaire);
            this.Controls.Add(this.cmbDevise);
            this.Controls.Add(this.lblDescriptionDevise);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtDevise);
            this.Controls.Add(this.lblExerciceCourant);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dgvPeriode);
            this.Controls.Add(this.cmbCategorie);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnRechercherCompte);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.btnExercicePrecedente);
            this.Controls.Add(this.btnExerciceSuivant);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.chkActif);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.customTabCtrl1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmComptesGL";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Grand livre";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmComptesGL_FormClosing);
            this.Shown += new System.EventHandler(this.frmComptesGL_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoCheque)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoDepot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customTabCtrl1)).EndInit();
            this.customTabCtrl1.ResumeLayout(false);
            this.tabSolde.ResumeLayout(false);
            this.tabSolde.PerformLayout();
            this.tabDepotDirect.ResumeLayout(false);
            this.tabDepotDirect.PerformLayout();
            this.tabDepotDirectSuite.ResumeLayout(false);
            this.tabDepotDirectSuite.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumFichierDDFourn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComptes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPeriode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
