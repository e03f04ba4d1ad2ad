/*
 * Adds an expense line with file attachments to a transaction, edits or deletes an existing
 * expense, or picks existing expenses of a transaction and hands them back to the caller for
 * accounting. The first constructor fixes the transaction; if a detail is also passed, Chargement
 * loads that expense in edit mode. The second constructor presets an amount and description and
 * leaves the transaction to be picked. chkMode switches between the add panel and the
 * existing-expenses panel. Both transaction boxes are kept in sync and fill the virtual-mode
 * grids, whose rows are served from pjs and depenses by index. After the dialog closes, the caller
 * reads ActionPoser and DepensesAjouterOuComptabiliser, while isModified decides whether
 * FormClosing asks before discarding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using MySqlConnector;
using Newtonsoft.Json;
using RENSATIX.Entites;

namespace RENSATIX
{

    public partial class frmTransaction2AjouterDepense : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Transaction that receives the expense. It is null when the second constructor is used
        /// until qitmEnregistrer_MenuItemActivated resolves it from the typed reference; the
        /// attachment numbers and notifications read it.
        /// </summary>
        Entites.Transaction transaction;
        /// <summary>
        /// Expense line being edited. When it is non-null, Chargement runs in edit mode, saving
        /// updates instead of inserting, the closing prompt changes wording, and delete and consult
        /// are allowed.
        /// </summary>
        Entites.Transaction.Detail depenseEnCours = null;
        /// <summary>
        /// Attachments shown in dgvPieceJointe, where grid row i is list item i. It stays null
        /// until attachments are loaded or a file is added. Items with IdPJ 0 are not yet stored,
        /// and the edit-mode save inserts only those.
        /// </summary>
        List<Entites.Transaction.Detail.PJ> pjs = null;
        /// <summary>
        /// Expenses listed in dgvDepenses, one row per item in the same order. Selectionner holds
        /// each row's checkbox state, and every reload replaces the whole list, so earlier ticks
        /// are lost.
        /// </summary>
        List<Entites.Transaction.Depense.VirtualMode> depenses = null;
        /// <summary>
        /// Set by any user edit and cleared just before the form closes after a save or delete.
        /// While it is true, FormClosing asks for confirmation.
        /// </summary>
        bool isModified = false;
        /// <summary>
        /// Amount passed to the second constructor; it stays 0 with the first constructor. In
        /// accounting mode a value above 0 is compared with the total of the selected expenses.
        /// </summary>
        decimal depenseImporter;

        /// <summary>
        /// Filled on save for the caller and left null on cancel. Accounting mode appends the
        /// selected expenses, add mode appends the single new Depense record, and edit mode adds
        /// nothing.
        /// </summary>
        public List<Entites.Transaction.Depense> DepensesAjouterOuComptabiliser = null;
        /// <summary>
        /// Stays annuler unless a new expense is inserted (ajouter) or expenses are selected for
        /// accounting (comptabiliser). Saving an edit or deleting leaves it at annuler.
        /// </summary>
        public Action ActionPoser = Action.annuler;

        /// <summary>
        /// Result the caller reads after the dialog closes, to decide what to do with
        /// DepensesAjouterOuComptabiliser.
        /// </summary>
        public enum Action
        {
            annuler,
            ajouter,
            comptabiliser,
        }
        /// <summary>
        /// Opens in add mode fixed to transac, or in edit mode when depense is also given.
        /// </summary>
        public frmTransaction2AjouterDepense(Entites.Transaction transac, Entites.Transaction.Detail depense = null)
        {
            InitializeComponent();

            // The existing-expenses panel is moved to the add panel's row and the form is shrunk
            // from its designer size. Only one of the two panels is visible at a time.
            this.pnlDepenseExistante.Location = new System.Drawing.Point(30, 75);
            this.Size = new System.Drawing.Size(890, 400);

            this.transaction = transac;
            this.depenseEnCours = depense;

            // Translation must run before Chargement, because edit mode then overwrites some of
            // the translated texts, such as the cancel item's title becoming Close.
            ChargerTraduction();
            Chargement();
        }
        /// <summary>
        /// Used when an amount is already known. The amount box is locked to that value, and the
        /// transaction is chosen on the form, so Chargement takes its no-transaction branch.
        /// </summary>
        public frmTransaction2AjouterDepense(decimal depense, string description)
        {
            InitializeComponent();

            this.pnlDepenseExistante.Location = new System.Drawing.Point(30, 75);
            this.Size = new System.Drawing.Size(890, 400);

            // The "C" format uses the current culture's currency symbol and decimals.
            this.txtMontant.Text = depense.ToString("C");
            this.txtMontant.Enabled = false;
            this.txtDescription.Text = description;
            this.depenseImporter = depense;

            ChargerTraduction();
            Chargement();
        }
        /// <summary>
        /// Replaces the French designer texts with English ones only when the interface language is
        /// English; otherwise the French texts stay.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Add an expense";
                this.qitmEnregistrer.Title = "Save";
                this.qitmAnnuler.Title = "Cancel";
                this.qitmSupprimer.Title = "Delete";
                this.label7.Text = "Expense recorded on";
                this.label8.Text = "by";
                this.label2.Text = "Amount";
                this.label1.Text = "Attachment";
                this.btnAjouterPieceJointe.Text = "Add an attachment";
                this.lblMode.Text = "Existing expense";
                this.label5.Text = "Search for the transaction and select the expenses to record";
                this.ColMontant.HeaderText = "Amount";
                this.ColUsager.HeaderText = "User";
                this.chkAffDepenseComptabiliser.Text = "Show expenses already accounted";
            }
        }
        /// <summary>
        /// Sets the panels and texts for the starting mode, then wires the change and lookup
        /// handlers.
        /// </summary>
        private void Chargement()
        {
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(this.txtMontant, this.txtTransaction, this.txtTransaction2);

            // With a known transaction, the accounting panel is hidden and the add panel is locked
            // to that transaction's reference.
            if (transaction != null)
            {
                pnlDepenseExistante.Visible = false;
                if (Langue.IsAnglais())
                    this.lblTitre.Text = "Add an expense to the transaction # " + transaction.Reference.ToString();
                else
                    this.lblTitre.Text = "Ajouter une dépense à la transaction # " + transaction.Reference.ToString();
                // Disabling this box also makes the save skip the reference lookup, because it
                // checks txtTransaction.Enabled.
                this.txtTransaction.Text = transaction.Reference.ToString();
                this.txtTransaction.Enabled = false;
                this.btnRechercherTransaction.Enabled = false;

                // Checked means add mode. The switch and its label are hidden, so the user cannot
                // move to accounting mode for a fixed transaction.
                this.chkMode.Checked = true;
                this.chkMode.Visible = false;
                this.lblMode.Visible = false;

                // mode update
                if (this.depenseEnCours != null)
                {
                    // A null cost is shown as a zero amount.
                    this.txtMontant.Text = (depenseEnCours.Cout.HasValue ? depenseEnCours.Cout.Value : 0).ToString("C");
                    this.txtDescription.Text = this.depenseEnCours.Description;

                    // Stored attachments are loaded here; the edit-mode save skips them because
                    // their IdPJ is above 0.
                    this.pjs = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstPJParDetail(depenseEnCours.IdLigneTransaction);
                    RemplirTblPJ();

                    if (Langue.IsAnglais())
                    {
                        this.Text = "Modify this expense";
                        this.lblTitre.Text = "Modify this expense";
                    }
                    else
                    {
                        this.Text = "Modifier cette dépense";
                        this.lblTitre.Text = "Modifier cette dépense";
                    }

                    this.qitmAnnuler.Icon = Properties.Resources.stop1;
                    this.qitmAnnuler.Title = Langue.IsAnglais() ? "Close" : "Fermer";
                    this.qToolBar2.Visible = true;

                    // The Depense record linked to the line tells whether the expense is already
                    // accounted (supplier invoice or accounting entry) and who recorded it and
                    // when.
                    Entites.Transaction.Depense dep = Singleton.GetInstance.GetDatabase.GetFacturation.GetDepenseParIdLigneTransaction(depenseEnCours.IdLigneTransaction);

                    // consulter la fct ou l'éc
                    if (dep.IdFactureFournisseur != null || dep.IdEcritureComptable != null)
                    {
                        // When both ids are set, the invoice wins, the same order
                        // qitmConsulter_MenuItemActivated uses.
                        if (dep.IdFactureFournisseur != null)
                            this.qitmConsulter.Title = Langue.IsAnglais() ? "Show the invoice" : "Consulter la facture";
                        else
                            this.qitmConsulter.Title = Langue.IsAnglais() ? "Show the entry" : "Consulter l'écriture";
                        this.qToolBar3.Visible = true;
                    }

                    // récupère la date et l'usager qui est lié à la dépense
                    Entites.Usager usa = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(dep.IdUsager, null, null, true);
                    // The history panel shows the recording time and the user's name with
                    // normalized capitalization.
                    lblDate.Text = dep.TimeStamp.ToString("yyyy-MM-dd HH:mm");
                    lblUsager.Text = Methodes.ToLowerFirstLetterCapitalize(usa.Prenom) + " " + Methodes.ToLowerFirstLetterCapitalize(usa.Nom);
                    pnlHistorique.Visible = true;
                }
            }
            else
            {
                // Without a transaction, the add panel is hidden and the titles ask the user to
                // choose a transaction first.
                this.pnlAjouterDepense.Visible = false;
                if (Langue.IsAnglais())
                {
                    this.Text = "Add an expense or record an existing expense";
                    this.lblTitre.Text = "Please select your transaction before recording the expense";
                }
                else
                {
                    this.Text = "Ajouter une dépense ou comptabiliser une dépense existante";
                    this.lblTitre.Text = "Veuillez sélectionner votre transaction avant d'enregistrer la dépense";
                }
            } 

            // These handlers are attached only after the fields are filled, so the texts set above
            // do not mark the form as modified.
            this.txtMontant.TextChanged += TextChangedEvent;
            this.txtDescription.TextChanged += TextChangedEvent;
            // The two transaction boxes share one lookup handler and one search handler, so both
            // panels behave the same way.
            this.txtTransaction.Validating += TransactionValidatingEvent;
            this.txtTransaction2.Validating += TransactionValidatingEvent;
            this.btnRechercherTransaction.Click += RechercherTransactionEvent;
            this.btnRechercherTransaction2.Click += RechercherTransactionEvent;
        }
        /// <summary>
        /// Clears the error background that lookups put on a box, marks the form modified and
        /// enables saving.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = System.Drawing.SystemColors.Window;
            this.isModified = true;
            this.qitmEnregistrer.Enabled = true;
        }
        /// <summary>
        /// When the user leaves a transaction box after typing, this resolves the reference, syncs
        /// both boxes and reloads the expense list. Blank or invalid input clears the list instead.
        /// </summary>
        private void TransactionValidatingEvent(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            // Modified is cleared here so the same text is not looked up again on the next focus
            // change.
            if (!txt.Modified)
                return;
            txt.Modified = false;

            // Blank input clears both boxes and empties the list, so neither panel keeps a stale
            // transaction.
            if (string.IsNullOrWhiteSpace(txt.Text))
            {
                this.dgvDepenses.Rows.Clear();
                this.depenses = new List<Entites.Transaction.Depense.VirtualMode>();
                this.txtTransaction.ResetText();
                this.txtTransaction2.ResetText();
                return;
            }
            // Any text that does not fit an int stays 0. For example, "abc" and "99999999999" are
            // both treated as invalid below.
            int numTransaction = 0;
            try { numTransaction = Convert.ToInt32(txt.Text.Trim()); }
            catch (OverflowException) { }
            catch (FormatException) { }

            // An invalid number empties the list, colours the box and selects its text for
            // correction. e.Cancel is not set, so focus can still move away.
            if (numTransaction == 0)
            {
                this.dgvDepenses.Rows.Clear();
                this.depenses = new List<Entites.Transaction.Depense.VirtualMode>();

                txt.BackColor = Util.GetCouleurTextbox;
                txt.Focus();
                txt.SelectAll();
            }
            else
            {
                // The connection is opened explicitly and closed on every path. The using block
                // disposes it even if a query throws.
                using (Connexion maConnOK = new Connexion(true))
                {
                    maConnOK.MySqlCommande.Connection.Open();
                    Entites.Transaction transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParRef(maConnOK.MySqlCommande, numTransaction);
                    if (transac == null)
                    {
                        // The connection is closed before the modal message box is shown.
                        maConnOK.MySqlCommande.Connection.Close();

                        string message;
                        if (Langue.IsAnglais())
                            message = "No transaction found";
                        else
                            message = "Aucune transaction trouvée";
                        MessageBox.Show(message, "Attention");

                        this.dgvDepenses.Rows.Clear();
                        this.depenses = new List<Entites.Transaction.Depense.VirtualMode>();

                        txt.Focus();
                        txt.SelectAll();
                        return;
                    }
                    //mettre à jour tous les txtbox
                    this.txtTransaction.Text = numTransaction.ToString();
                    this.txtTransaction2.Text = numTransaction.ToString();

                    // The query needs the transaction id, not the reference the user typed.
                    RemplirTblDepenses(maConnOK.MySqlCommande, transac.IdTransaction);
                    maConnOK.MySqlCommande.Connection.Close();
                }
                this.qitmEnregistrer.Enabled = true;
                this.isModified = true;
            }
        }
        /// <summary>
        /// Opens the transaction search as a modal dialog. An IdTransactionSelectionne above 0
        /// means a row was chosen; otherwise nothing changes.
        /// </summary>
        private void RechercherTransactionEvent(object sender, EventArgs e)
        {
            frmRechercheTransaction rechercheTransac = new frmRechercheTransaction(false, false);
            rechercheTransac.ShowDialog();

            if (rechercheTransac.IdTransactionSelectionne > 0)
            {
                using (Connexion maConnOK = new Connexion(true))
                {
                    maConnOK.MySqlCommande.Connection.Open();
                    Entites.Transaction transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(maConnOK.MySqlCommande, rechercheTransac.IdTransactionSelectionne);
                    if (transac == null)
                    {
                        maConnOK.MySqlCommande.Connection.Close();

                        string message;
                        if (Langue.IsAnglais())
                            message = "No transactions found";
                        else
                            message = "Aucune transaction trouvée";
                        MessageBox.Show(message, "Attention");
                        return;
                    }
                    // The boxes show the transaction reference, not the id the search returned, so
                    // later lookups by reference still work.
                    this.txtTransaction.Text = transac.Reference.ToString();
                    this.txtTransaction2.Text = transac.Reference.ToString();
                    RemplirTblDepenses(maConnOK.MySqlCommande, transac.IdTransaction);
                    maConnOK.MySqlCommande.Connection.Close();

                    this.qitmEnregistrer.Enabled = true;
                    this.isModified = true;
                }
            }
        }
        /// <summary>
        /// In virtual mode the grid only holds a row count, and CellValueNeeded supplies the
        /// values. The count check keeps Rows.Add from being called with 0, which DataGridView
        /// rejects. pjs must be non-null here.
        /// </summary>
        private void RemplirTblPJ()
        {
            dgvPieceJointe.Rows.Clear();
            if (pjs.Count > 0)
                this.dgvPieceJointe.Rows.Add(pjs.Count);
            dgvPieceJointe.ClearSelection();
        }
        /// <summary>
        /// Loads the expenses of a transaction into the list and the grid, then marks the rows that
        /// are already accounted.
        /// </summary>
        private void RemplirTblDepenses(MySqlCommand commande, int idTransac)
        {
            depenses = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDepenseParTransactionPourAffichage(commande, idTransac);

            // Unless the checkbox asks for them, expenses already linked to a supplier invoice or
            // an accounting entry are dropped, so only unaccounted ones can be picked.
            if (!chkAffDepenseComptabiliser.Checked)
                depenses.RemoveAll(d => d.IdFactureFournisseur.HasValue || d.IdEcritureComptable.HasValue);

            dgvDepenses.Rows.Clear();
            if (depenses.Count > 0)
                this.dgvDepenses.Rows.Add(depenses.Count);
            dgvDepenses.ClearSelection();
            // Row i maps to depenses[i]. Accounted rows are only still present when
            // chkAffDepenseComptabiliser is checked.
            for (int i = 0; i < dgvDepenses.RowCount; i++)
            {
                if (depenses[i].IdFactureFournisseur == null && depenses[i].IdEcritureComptable == null)
                    continue;
                // The checkbox cell is replaced by a read-only text cell, so accounted expenses
                // cannot be ticked. CellValueNeeded checks the cell type and gives such cells no
                // value.
                dgvDepenses.Rows[i].Cells["ColSelectionner"] = new DataGridViewTextBoxCell();
                dgvDepenses.Rows[i].Cells["ColSelectionner"].ReadOnly = true;
                // Accounted rows are shown in red to match lblLegende. The consult link column
                // keeps its own link-like style.
                foreach (DataGridViewCell c in dgvDepenses.Rows[i].Cells)
                {
                    if (c.ColumnIndex == dgvDepenses.Columns["ColConsulter"].Index)
                        continue;
                    c.Style.ForeColor = System.Drawing.Color.Red;
                }
            }
        }
        /// <summary>
        /// Closing still goes through FormClosing, so unsaved changes are confirmed there.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// After a user edit, the amount is reformatted as currency. A negative result becomes 0,
        /// for example a value parsed as -5 is shown as a zero currency amount.
        /// </summary>
        private void txtMontant_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtMontant.Modified)
                return;

            txtMontant.Modified = false;

            decimal montant = Methodes.champDecimal(txtMontant.Text.Trim());
            if (montant < 0)
                montant = 0;
            // Setting Text raises TextChangedEvent, so a reformatted amount also counts as a
            // change.
            txtMontant.Text = montant.ToString("C");
        }
        /// <summary>
        /// Asks only when isModified is true. Answering No cancels the close. Save and delete clear
        /// isModified before calling Close, so they close without asking.
        /// </summary>
        private void frmTransaction2AjouterDepense_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModified && depenseEnCours == null)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Do you want to cancel the current expense ?";
                else
                    message = "Désirez-vous annuler la dépense en cours ?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    e.Cancel = true;
            }
            else if (isModified && depenseEnCours != null)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Do you want to cancel changes to the current expense ?";
                else
                    message = "Désirez-vous annuler les modifications à la dépense en cours ?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    e.Cancel = true;
            }
        }
        /// <summary>
        /// Validates the input and then either returns the selected expenses for accounting or
        /// writes a new or edited expense to the database, then closes.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Each expense line is inserted with a quantity of 1.
            int qte = 1;

            TextBox txt;
            // The reference is read from the box of the active panel: unchecked means accounting
            // mode, which uses the right panel's box.
            if (!chkMode.Checked)
                txt = txtTransaction2; // partie droite
            else
                txt = txtTransaction; // partie gauche

            // The transaction is resolved from the typed reference when none was passed in, or
            // when the box is editable. A fixed transaction has a disabled box, so this lookup is
            // skipped.
            if (transaction == null || txtTransaction.Enabled)
            {
                if (string.IsNullOrWhiteSpace(txt.Text))
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "You must select the transaction where to record the expense";
                    else
                        message = "Vous devez sélectionner la transaction où enregistrer la dépense";
                    MessageBox.Show(message, "Attention");
                    txt.Focus();
                    return;
                }

                int numTransaction = 0;
                try { numTransaction = Convert.ToInt32(txt.Text.Trim()); }
                catch (OverflowException) { }
                catch (FormatException) { }

                // The <= 0 test catches both unparseable text, which stays 0, and negative
                // references.
                if (numTransaction <= 0)
                {
                    txt.BackColor = Util.GetCouleurTextbox;
                    txt.Focus();
                    txt.SelectAll();
                    return;
                }
                // This overwrites the field, and the later attachment numbers and notifications
                // use the transaction found here.
                transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(numTransaction);
                if (transaction == null)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "No transaction found";
                    else
                        message = "Aucune transaction trouvée";
                    MessageBox.Show(message, "Attention");

                    txt.BackColor = Util.GetCouleurTextbox;
                    txt.Focus();
                    txt.SelectAll();
                    return;
                }
            }

            // mode comptabiliser
            if (!chkMode.Checked)
            {
                // Accounting mode needs at least one ticked expense and writes nothing to the
                // database; the caller handles the accounting.
                if (this.depenses.Count(d => d.Selectionner) <= 0)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "You must select at least one expense to record";
                    else
                        message = "Vous devez sélectionner au minimum une dépense à comptabiliser";
                    MessageBox.Show(message, "Attention");
                    return;
                }
                // Example: selected expenses of 40 and 60 give 100. An imported amount of 100
                // passes silently, while 90 asks the user to confirm.
                decimal total = depenses.FindAll(d => d.Selectionner).Sum(d => d.Prix);
                // With the first constructor depenseImporter is 0, so no comparison is made.
                if (depenseImporter > 0)
                {
                    if (depenseImporter != total)
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "The sum of the selected expenses does not match the amount of the expense recorded in the previous step. Do you want to record these expenses ?";
                        else
                            message = "La somme des dépenses sélectionnées ne correspond pas au montant de la dépense comptabilisée à l'étape précédente. Désirez-vous comptabiliser ces dépenses ?";
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                            return;
                    }
                }

                if (DepensesAjouterOuComptabiliser == null)
                    DepensesAjouterOuComptabiliser = new List<Entites.Transaction.Depense>();

                // Add range
                DepensesAjouterOuComptabiliser.AddRange(depenses.FindAll(d => d.Selectionner));
                this.ActionPoser = Action.comptabiliser;
            }
            else // mode ajout
            {
                // verif saisie écran
                decimal montant = Methodes.champDecimal(this.txtMontant.Text.Trim());
                // Zero is rejected as well as negatives; txtMontant_Validating already turns typed
                // negatives into 0, which then fails here.
                if (montant <= 0)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "You must enter the amount of the expense";
                    else
                        message = "Vous devez saisir le montant de la dépense";
                    MessageBox.Show(message, "Attention");
                    this.txtMontant.Focus();
                    this.txtMontant.SelectAll();
                    return;
                }
                if (string.IsNullOrWhiteSpace(this.txtDescription.Text))
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "You must enter the description of the expense";
                    else
                        message = "Vous devez saisir la description de la dépense";
                    MessageBox.Show(message, "Attention");
                    this.txtDescription.Focus();
                    return;
                }

                // The waiting cursor is set back to Default after the using block.
                this.Cursor = Cursors.AppStarting;

                using (Connexion maConnOK = new Connexion(true))
                {
                    maConnOK.MySqlCommande.Connection.Open();

                    // New expense: inserts the line, its attachments, the Depense record, tracking
                    // entries and notifications, all on the same open command.
                    if (this.depenseEnCours == null) // ajouter un détail pour les dépenses
                    {
                        // recherche un dossier Facture dont la dépense doit se placer dans ce dossier
                        int? idFactc = null;
                        // When EstFactureEnEntier reports true for the transaction, the new line
                        // is attached to the last invoice returned for it. Otherwise its invoice
                        // id stays null.
                        if (Singleton.GetInstance.GetDatabase2.GetFacturation.EstFactureEnEntier(maConnOK.MySqlCommande, transaction.IdTransaction))
                        {
                            List<Entites.Transaction.Facture> factures = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstFacturesParTransaction(maConnOK.MySqlCommande, transaction.IdTransaction);
                            if (factures.Count > 0)
                                idFactc = factures.Last().IdFacture;
                        }

                        Entites.Transaction.Detail depense = new Entites.Transaction.Detail(0, transaction.IdTransaction, idFactc, 0);
                        depense.QteVendue = qte;
                        depense.Cout = montant;
                        // The description is stored trimmed and in upper case.
                        depense.Description = this.txtDescription.Text.Trim().ToUpper();
                        depense.EstUneDepense = true;
                        // The steps below read depense.IdLigneTransaction after Insert2, so they
                        // rely on it holding the new line's id.
                        depense.Insert2(maConnOK.MySqlCommande);

                        // pièce jointe
                        if (pjs != null)
                        {
                            foreach (Entites.Transaction.Detail.PJ p in pjs)
                            {
                                // Attachments picked before the transaction was known have no
                                // Numero yet, so every attachment gets the new line id and the
                                // transaction reference here.
                                p.IdLigneTransaction = depense.IdLigneTransaction;
                                p.Numero = transaction.Reference.ToString();
                                p.Insert2(maConnOK.MySqlCommande);
                            }
                        }

                        // insertion dans la liste des dépenses pour comptabilisation
                        Entites.Transaction.Depense depenseElem = new Entites.Transaction.Depense(0);
                        depenseElem.IdLigneTransaction = depense.IdLigneTransaction;
                        depenseElem.IdUsager = Auth.Usager.Id;
                        depenseElem.TimeStamp = DateTime.Now;
                        depenseElem.Insert(maConnOK.MySqlCommande);

                        if (DepensesAjouterOuComptabiliser == null)
                            DepensesAjouterOuComptabiliser = new List<Entites.Transaction.Depense>();

                        // In add mode the caller receives only this one new record.
                        DepensesAjouterOuComptabiliser.Add(depenseElem);
                        this.ActionPoser = Action.ajouter;

                        // notification
                        Entites.SuiviTransaction.Entete suivEntete = new Entites.SuiviTransaction.Entete(DateTime.Now, this.transaction.IdTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.nouvelleLigne, this.transaction.IdSuccursale, false, null, null);
                        Entites.SuiviTransaction.Detail suivDetail = new Entites.SuiviTransaction.Detail(DateTime.Now, depense.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.nouvelleLigne, this.transaction.IdSuccursale, this.transaction.IdTransaction);
                        suivEntete.Insert2(maConnOK.MySqlCommande);
                        suivDetail.Insert2(maConnOK.MySqlCommande);

                        // avise les comptables
                        string commentaire = "Une nouvelle dépense a été ajoutée au dossier #" + transaction.Reference.ToString() + " par " + Methodes.ToLowerFirstLetterCapitalize(Auth.Usager.Prenom) + " " + Methodes.ToLowerFirstLetterCapitalize(Auth.Usager.Nom) + ". Montant de la dépense : " + montant.ToString("C");
                        if (Langue.IsAnglais())
                        {
                            commentaire = "A new expense has been added to the transaction #" + transaction.Reference.ToString() + " by " + Methodes.ToLowerFirstLetterCapitalize(Auth.Usager.Prenom) + " " + Methodes.ToLowerFirstLetterCapitalize(Auth.Usager.Nom) + ". Amount of the expense : " + montant.ToString("C");
                        }

                        // Every user with the "inscriptions_fournisseur" accounting permission
                        // gets a notification about the new expense, except the user who added it.
                        List<Entites.Usager> lstUsagerComptable = Singleton.GetInstance.GetDatabase2.GetUsager.GetLstUsagerParPermissionComptable(maConnOK.MySqlCommande, "inscriptions_fournisseur");
                        foreach (Entites.Usager usa in lstUsagerComptable)
                        {
                            if (usa.Id == Auth.Usager.Id)
                                continue;

                            Entites.Notification notification = new Entites.Notification();
                            notification.Date = DateTime.Now;
                            notification.typeNotification = Entites.Notification.TypeNotification.nouvelleDepense;
                            notification.DeUsager = Auth.Usager.Id;
                            notification.AUsager = usa.Id;
                            notification.typeTransaction = Entites.Notification.TypeTransactionToTypeTransactionNotification(transaction.TypeTransaction);
                            notification.numReference = transaction.Reference.ToString();
                            notification.idLigneTransaction = depense.IdLigneTransaction;
                            notification.Commentaire = commentaire;
                            notification.Insert2(maConnOK.MySqlCommande);
                        }
                    }
                    else // modifier détail
                    {
                        // Edit mode updates the amount and description in place, and ActionPoser
                        // and the result list stay untouched.
                        depenseEnCours.Cout = montant;
                        depenseEnCours.Description = this.txtDescription.Text.Trim().ToUpper();
                        depenseEnCours.Update2(maConnOK.MySqlCommande);
                        // ajouter une pièce jointe s'il y a lieu 
                        foreach (Entites.Transaction.Detail.PJ p in this.pjs)
                        {
                            if (p.IdPJ > 0)
                                continue;
                            p.IdLigneTransaction = this.depenseEnCours.IdLigneTransaction;
                            p.Insert2(maConnOK.MySqlCommande);
                        }
                    }
                    maConnOK.MySqlCommande.Connection.Close();
                }
                this.Cursor = Cursors.Default;
            }

            // Cleared so that Close below does not trigger the discard prompt.
            isModified = false;
            this.Close();
        }       
        /// <summary>
        /// Reads each chosen file fully into memory as a pending attachment, with its file name,
        /// bytes and a MIME type taken from the extension. Nothing is stored in the database until
        /// the expense is saved.
        /// </summary>
        private void btnAjouterPieceJointe_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;

            if (openFileDialog.ShowDialog().Equals(DialogResult.Cancel))
                return;

            // pjs is created on first use, because it is null until attachments are loaded or a
            // file is added.
            if (this.pjs == null)
                this.pjs = new List<Entites.Transaction.Detail.PJ>();

            foreach (string fileName in openFileDialog.FileNames)
            {
                using (FileStream fsSource = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    // Read the source file into a byte array.
                    byte[] byteArray = new byte[fsSource.Length];
                    int numBytesToRead = (int)fsSource.Length;
                    int numBytesRead = 0;
                    // Read can return fewer bytes than asked, so the loop keeps reading until the
                    // whole length is read or Read returns 0 at end of file.
                    while (numBytesToRead > 0)
                    {
                        // Read may return anything from 0 to numBytesToRead.
                        int n = fsSource.Read(byteArray, numBytesRead, numBytesToRead);

                        // Break when the end of the file is reached.
                        if (n == 0)
                        {
                            break;
                        }

                        numBytesRead += n;
                        numBytesToRead -= n;
                    }

                    FileInfo fi = new FileInfo(fileName);
                    Entites.Transaction.Detail.PJ pj = new Entites.Transaction.Detail.PJ();
                    pj.FileName = fi.Name;
                    pj.File = byteArray;
                    // MimeMapping picks the type from the file name's extension only.
                    pj.MimeType = System.Web.MimeMapping.GetMimeMapping(fileName);
                    // Attachments carry the transaction reference. Without a transaction yet, it is
                    // set when the expense is saved.
                    pj.Numero = transaction != null ? transaction.Reference.ToString() : null;
                    this.pjs.Add(pj);
                }
            }
            // The grid is rebuilt from the updated list, and saving is enabled.
            RemplirTblPJ();
            this.isModified = true;
            this.qitmEnregistrer.Enabled = true;
        }
        /// <summary>
        /// Supplies the icon and file name for each attachment row. The extension match is
        /// case-sensitive, so ".PDF" falls to the default icon. The delete column gets no value and
        /// so shows the column's own image.
        /// </summary>
        private void dgvPieceJointe_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= pjs.Count)
                return;

            Entites.Transaction.Detail.PJ pj = pjs[e.RowIndex];
            switch (dgvPieceJointe.Columns[e.ColumnIndex].Name)
            {
                case "ColImage":
                    string StrExtension = Path.GetExtension(pj.FileName);
                    switch (StrExtension)
                    {
                        case ".pdf":
                            e.Value = imageList1.Images["file_extension_pdf.png"]; break;
                        case ".xlsx":
                        case ".xls":
                            e.Value = imageList1.Images["file_extension_xls.png"]; break;
                        case ".docx":
                        case ".doc":
                            e.Value = imageList1.Images["file_extension_doc.png"]; break;
                        case ".png":
                        case ".jpeg":
                        case ".jpg":
                            e.Value = imageList1.Images["file_extension_bmp.png"]; break;
                        default: e.Value = imageList1.Images["file_extension_lnk.png"]; break;
                    }
                    break;

                case "ColFileName":
                    e.Value = pj.FileName; break;
            }
        }
        /// <summary>
        /// A click on the delete column removes the attachment after confirmation. One already
        /// stored (IdPJ above 0) is deleted from the database right away, even if the form is later
        /// cancelled.
        /// </summary>
        private void dgvPieceJointe_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= pjs.Count)
                return;

            if (dgvPieceJointe.Columns[e.ColumnIndex].Name != "ColSupprimer")
                return;

            string message;
            if (Langue.IsAnglais())
                message = "Do you want to delete this attachment ?";
            else
                message = "Désirez-vous supprimer cette pièce jointe ?";
            DialogResult rep = MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo);
            if (rep.Equals(DialogResult.No))
                return;

            // pièce jointe déjà enregistré, supprimer la db
            Entites.Transaction.Detail.PJ pj = pjs[e.RowIndex];
            if (pj.IdPJ > 0)
                pj.Delete();
            // The row index matches the list index, so the same index is removed from the list
            // before the grid is rebuilt.
            this.pjs.RemoveAt(e.RowIndex);
            RemplirTblPJ();
        }
        /// <summary>
        /// Writes the attachment to the temp folder under its original file name, replacing any
        /// file with that name, and opens it with the program associated with its type. A failure
        /// to open is shown to the user.
        /// </summary>
        private void dgvPieceJointe_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= pjs.Count)
                return;

            Entites.Transaction.Detail.PJ pj = pjs[e.RowIndex];
            string path = System.IO.Path.GetTempPath() + pj.FileName;
            System.IO.File.WriteAllBytes(path, pj.File);

            try
            {
                System.Diagnostics.Process.Start(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Langue.IsAnglais() ? "Error" : "Erreur");
            }
        }
        /// <summary>
        /// Deletes the edited expense line. An already accounted expense needs an administrator or
        /// a granted authorization; otherwise a simple confirmation is enough.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (this.depenseEnCours == null)
                return;
            int idUsagerAutorisation = 0;
            string message;

            Entites.Transaction.Depense dep = Singleton.GetInstance.GetDatabase.GetFacturation.GetDepenseParIdLigneTransaction(depenseEnCours.IdLigneTransaction);
            if (dep.IdFactureFournisseur != null || dep.IdEcritureComptable != null)
            {
                if (!Auth.Usager.Permissions.Administrator)
                {
                    if (Langue.IsAnglais())
                        message = "This expense has already been accounted and cannot be deleted without authorization";
                    else
                        message = "Cette dépense a déjà été comptabilisée et il est impossible de la supprimer sans une autorisation";
                    MessageBox.Show(message, "Attention");

                    // If authorization is refused, nothing is deleted. Otherwise the id of the
                    // user who authorized is recorded in the tracking entries instead of the
                    // current user.
                    if (!frmAutorisation.Autoriser("administrator", ""))
                        return;
                    idUsagerAutorisation = frmAutorisation.AutorisePar;
                }
                else
                {
                    if (Langue.IsAnglais())
                        message = "* Please note, this expense has already been recorded. Do you want to continue and delete this expense ?";

                    else
                        message = "* Attention, cette dépense a déjà été comptabilisée. Désirez-vous continuer et supprimer cette dépense ?";

                    DialogResult rep = MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo);
                    if (rep.Equals(DialogResult.No))
                        return;
                }
            }
            else
            {
                if (Langue.IsAnglais())
                    message = "Do you want to delete this expense ?";
                else
                    message = "Désirez-vous supprimer cette dépense ?";

                DialogResult rep = MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo);
                if (rep.Equals(DialogResult.No))
                    return;
            }

            // Without a separate authorization, the tracking entries are credited to the current
            // user.
            if (idUsagerAutorisation == 0)
                idUsagerAutorisation = Auth.Usager.Id;

            // notification
            Entites.SuiviTransaction.Detail suivDetail = new Entites.SuiviTransaction.Detail(DateTime.Now, this.depenseEnCours.IdLigneTransaction, idUsagerAutorisation, Entites.SuiviTransaction.ActionPosee.ligneDetruite, this.transaction.IdSuccursale, this.transaction.IdTransaction);
            Entites.SuiviTransaction.Entete suivEntete = new Entites.SuiviTransaction.Entete(DateTime.Now, this.transaction.IdTransaction, idUsagerAutorisation, Entites.SuiviTransaction.ActionPosee.ligneDetruite, this.transaction.IdSuccursale, false, null, null);

            Entites.Transaction.Detail a = this.depenseEnCours;
            // The delete and the tracking inserts use Delete and Insert without a shared open
            // command, unlike the Insert2 calls used when saving.
            a.Delete();
            suivEntete.Insert();
            suivDetail.Insert();

            isModified = false;
            this.Close();
        }
        /// <summary>
        /// Serves the cell values of the existing-expenses grid from depenses by row index. The
        /// consult column stays empty for unaccounted expenses.
        /// </summary>
        private void dgvDepenses_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= depenses.Count)
                return;

            Entites.Transaction.Depense.VirtualMode depense = depenses[e.RowIndex];
            switch (dgvDepenses.Columns[e.ColumnIndex].Name)
            {
                case "ColDate":
                    e.Value = depense.TimeStamp.ToString("yyyy-MM-dd HH:mm");
                    break;
                case "ColDescription":
                    e.Value = depense.Description;
                    break;
                case "ColMontant":
                    e.Value = depense.Prix.ToString("C");
                    break;
                case "ColUsager":
                    e.Value = depense.Usager;
                    break;
                case "ColConsulter":
                    if (depense.IdFactureFournisseur != null)
                        e.Value = Langue.IsAnglais() ? "Show the invoice" : "Consulter la facture";
                    else if (depense.IdEcritureComptable != null)
                        e.Value = Langue.IsAnglais() ? "Show the entry" : "Consulter l'écriture";
                    break;
                case "ColSelectionner":
                    // Only real checkbox cells get the Selectionner value; accounted rows hold a
                    // text cell from RemplirTblDepenses and get nothing.
                    if (dgvDepenses.Rows[e.RowIndex].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                        e.Value = depense.Selectionner;
                    break;
            }
        }
        /// <summary>
        /// Unchecked shows the accounting panel and checked shows the add panel. The mode decides
        /// which transaction box and branch qitmEnregistrer_MenuItemActivated uses.
        /// </summary>
        private void chkMode_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkMode.Checked) // mode comptabliser
            {
                lblMode.Text = Langue.IsAnglais() ? "Existing expense" : "Comptabiliser";
                pnlDepenseExistante.Visible = true;
                pnlAjouterDepense.Visible = false;
            }
            else // mode ajouter
            {
                lblMode.Text = Langue.IsAnglais() ? "Add" : "Ajouter";
                pnlDepenseExistante.Visible = false;
                pnlAjouterDepense.Visible = true;
            }
        }
        /// <summary>
        /// Stores a checkbox change back into the matching list item, which is where the save reads
        /// the selection from.
        /// </summary>
        private void dgvDepenses_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= depenses.Count)
                return;

            Entites.Transaction.Depense.VirtualMode d = depenses[e.RowIndex];
            switch (dgvDepenses.Columns[e.ColumnIndex].Name)
            {
                case "ColSelectionner":
                    // Ticking also marks the form modified and enables saving.
                    d.Selectionner = Convert.ToBoolean(e.Value);

                    this.qitmEnregistrer.Enabled = true;
                    this.isModified = true;
                    break;
            }
        }
        private void dgvDepenses_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ending the edit right away commits the checkbox value on the click, so
            // CellValuePushed fires without waiting for the cell to lose focus.
            dgvDepenses.EndEdit();
        }
        /// <summary>
        /// Shows the legend and reloads the list with or without accounted expenses. The reload
        /// uses txtTransaction2, which the lookups keep equal to txtTransaction.
        /// </summary>
        private void chkAffDepenseComptabiliser_CheckedChanged(object sender, EventArgs e)
        {
            this.lblLegende.Visible = chkAffDepenseComptabiliser.Checked;
            if (string.IsNullOrWhiteSpace(txtTransaction.Text) && string.IsNullOrWhiteSpace(txtTransaction2.Text))
                return;
            int numTransaction = 0;
            try { numTransaction = Convert.ToInt32(txtTransaction2.Text.Trim()); }
            catch (OverflowException) { }
            catch (FormatException) { }

            if (numTransaction <= 0)
                return;

            using (Connexion maConnOK = new Connexion(true))
            {
                maConnOK.MySqlCommande.Connection.Open();
                Entites.Transaction transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParRef(maConnOK.MySqlCommande, numTransaction);
                if (transac != null)
                    RemplirTblDepenses(maConnOK.MySqlCommande, transac.IdTransaction);
                maConnOK.MySqlCommande.Connection.Close();
            }
        }
        /// <summary>
        /// Having a handler, even an empty one, keeps DataGridView from showing its default error
        /// dialog on data errors.
        /// </summary>
        private void dgvDepenses_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
        /// <summary>
        /// A click on the consult link opens the linked supplier invoice, or else the accounting
        /// entry, in a modal window. The list is then reloaded from txtTransaction2, which also
        /// clears any ticks.
        /// </summary>
        private void dgvDepenses_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= depenses.Count)
                return;

            if (dgvDepenses.Columns[e.ColumnIndex].Name != "ColConsulter")
                return;

            Entites.Transaction.Depense.VirtualMode depense = depenses[e.RowIndex];
            if (depense.IdFactureFournisseur != null)
            {
                Comptabilite.frmFactureFournisseur frmFctf = new Comptabilite.frmFactureFournisseur((int)depense.IdFactureFournisseur);
                frmFctf.ShowDialog();
            }
            else if (depense.IdEcritureComptable != null)
            {
                Comptabilite.EcritureComptable eco = Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetEcritureParId((int)depense.IdEcritureComptable);
                // The entry form is opened by the entry's number, which is looked up from its id
                // first.
                Comptabilite.frmEcritureComptable frmFctf = new Comptabilite.frmEcritureComptable(eco.Numero.ToString());
                frmFctf.ShowDialog();
            }

            int numTransaction = 0;
            try { numTransaction = Convert.ToInt32(txtTransaction2.Text.Trim()); }
            catch (OverflowException) { }
            catch (FormatException) { }
            if (numTransaction > 0)
            {
                using (Connexion maConnOK = new Connexion(true))
                {
                    maConnOK.MySqlCommande.Connection.Open();
                    Entites.Transaction transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParRef(maConnOK.MySqlCommande, numTransaction);
                    if (transac != null)
                        RemplirTblDepenses(maConnOK.MySqlCommande, transac.IdTransaction);
                    maConnOK.MySqlCommande.Connection.Close();
                }
            }
        }
        /// <summary>
        /// Opens the invoice or entry linked to the edited expense. Each one needs its own
        /// accounting permission, checked by frmAutorisation before the window opens.
        /// </summary>
        private void qitmConsulter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (this.depenseEnCours == null)
                return;
            Entites.Transaction.Depense dep = Singleton.GetInstance.GetDatabase.GetFacturation.GetDepenseParIdLigneTransaction(depenseEnCours.IdLigneTransaction);
            if (dep.IdFactureFournisseur != null)
            {
                if (!frmAutorisation.AutoriserPermissionComptabilite("inscriptions_fournisseur", ""))
                    return;

                Comptabilite.frmFactureFournisseur frmFctf = new Comptabilite.frmFactureFournisseur((int)dep.IdFactureFournisseur);
                frmFctf.ShowDialog();
            }
            else if (dep.IdEcritureComptable != null)
            {
                if (!frmAutorisation.AutoriserPermissionComptabilite("comptabilite_general", ""))
                    return;

                Comptabilite.EcritureComptable eco = Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetEcritureParId((int)dep.IdEcritureComptable);
                Comptabilite.frmEcritureComptable frmFctf = new Comptabilite.frmEcritureComptable(eco.Numero.ToString());
                frmFctf.ShowDialog();
            }
        }
        /// <summary>
        /// A double-click opens a nested instance of this form in edit mode for that expense line.
        /// After it closes, the list is reloaded for the line's transaction, which shows any change
        /// or deletion and clears the ticks.
        /// </summary>
        private void dgvDepenses_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= depenses.Count)
                return;

            Entites.Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParIdLigneTransac(depenses[e.RowIndex].IdLigneTransaction);
            Entites.Transaction.Detail depense = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(depenses[e.RowIndex].IdLigneTransaction);

            frmTransaction2AjouterDepense frmN = new frmTransaction2AjouterDepense(transac, depense);
            frmN.ShowDialog();

            using (Connexion maConnOK = new Connexion(true))
            {
                maConnOK.MySqlCommande.Connection.Open();
                RemplirTblDepenses(maConnOK.MySqlCommande, transac.IdTransaction);
                maConnOK.MySqlCommande.Connection.Close();
            }
        }
    }
}
