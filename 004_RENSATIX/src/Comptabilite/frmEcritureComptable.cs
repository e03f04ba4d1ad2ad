/*
 * Lets the user create, edit, delete, reverse and print balanced journal entries, optionally
 * carried as a cheque with payee details. State lives in fields: ecritureEnCours is the entry
 * loaded from the database (null for a new one), lstDetails feeds the virtual-mode grid and ends
 * with a computed total line, detailEnCours marks the line being edited, and isModify tracks
 * unsaved edits. txtNumero_Validating loads an entry and calls RemplirTbl, and
 * btnAjouterLigne_Click adds or rewrites lines. Enregistrer runs Validation before writing the
 * entry, its cheque and its lines; navigating, clearing, importing a template and closing first
 * offer to save through it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ControlesRensatix;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Flickering;

namespace RENSATIX.Comptabilite
{
    public class frmEcritureComptable : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        // Variable agissant de façon similaire à une variable globale
        //*********************************************************************
        private EcritureComptable ecritureEnCours = null;
        /// <summary>
        /// Line currently loaded into the account, debit and credit boxes for editing. The
        /// double-click handler and tax extraction set it; while it is non-null,
        /// btnAjouterLigne_Click rewrites this line instead of appending one, and
        /// btnReinitialiserLigne_Click sets it back to null.
        /// </summary>
        private EcritureComptable.Detail detailEnCours = null;
        /// <summary>
        /// Backing list of the grid, which runs in virtual mode: row index equals list index, so
        /// the two are rebuilt together through RemplirTbl. Besides ordinary detail lines it holds
        /// saved lines flagged supprimer, kept so Enregistrer can delete them, and, once RemplirTbl
        /// has run on a non-empty list, one total line at the end. Null until the first line is
        /// added or an entry is loaded.
        /// </summary>
        private List<EcritureComptable.Detail> lstDetails = null;
        /// <summary>
        /// Accounting parameters read in Chargement. Enregistrer, txtCompte_Validating,
        /// btnAjouterLigne_Click and the cheque print handler build their own local instance under
        /// the same name, which shadows this field inside those methods.
        /// </summary>
        private Entites.Parametre.Comptabilite param_comp;
        /// <summary>
        /// Bold font that dgvEcritures_CellFormatting applies to the amount cells of the total row.
        /// </summary>
        private Font bFont = null;
        /// <summary>
        /// True once something has changed that is not yet saved. Navigation, clearing, template
        /// import and closing ask whether to save while it is set; ViderEcran, a successful load
        /// and a save that keeps the screen reset it to false.
        /// </summary>
        private bool isModify = false;

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmPremier;
        private Qios.DevSuite.Components.QToolItem qitmPrecedent;
        private Qios.DevSuite.Components.QToolItem qitmSuivant;
        private Qios.DevSuite.Components.QToolItem qitmDernier;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private Qios.DevSuite.Components.QToolItem qitmSupprimer;
        private Qios.DevSuite.Components.QToolItem qitmRenverser;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmQuitter;
        private Qios.DevSuite.Components.QToolItem qitmViderEcran;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrer;
        private Label label1;
        private TextBox txtNumero;
        private Button btnRechercherEcriture;
        private Label label3;
        private RichTextBox txtDescription;
        private Label label4;
        private ChoixDate dtpDate;
        private Button btnRechercherCompte;
        private TextBox txtCompte;
        private Label label5;
        private Label lblDescriptionCompte;
        private TextBox txtDebit;
        private Label lblDebit;
        private TextBox txtCredit;
        private Label lblCredit;
        private Button btnReinitialiserLigne;
        private Button btnAjouterLigne;
        private CustomDataGridView dgvEcritures;
        private TextBox txtNumeroCheque;
        private Label label8;
        private Label lblExplicatifTauxChange;
        private DataGridViewTextBoxColumn ColCompte;
        private DataGridViewTextBoxColumn ColDescription;
        private DataGridViewTextBoxColumn ColDebit;
        private DataGridViewTextBoxColumn ColCredit;
        private DataGridViewTextBoxColumn ColDeviseDefaut;
        private DataGridViewImageColumn ColSupprimer;
        private Label label6;
        private CustomPanel grpCheque;
        private RichTextBox txtCommentaire;
        private Label label17;
        private TextBox txtTelephone;
        private Label label16;
        private TextBox txtCodePostal;
        private ComboBox cmbProvince;
        private Label label14;
        private ComboBox cmbPays;
        private Label label13;
        private Label label11;
        private TextBox txtVille;
        private Label label12;
        private TextBox txtAdresse;
        private Label label10;
        private TextBox txtPersRess;
        private Label label9;
        private TextBox txtNom;
        private CheckBox chkCheque;
        private Label label15;
        private CustomPanel pnlEcriture;
        private Label lblPeriode;
        private Label label19;
        private Qios.DevSuite.Components.QToolBar qToolBar4;
        private Qios.DevSuite.Components.QToolItem qitmEnregistrerModele;
        private Qios.DevSuite.Components.QToolItem qitmImporterModele;
        private Qios.DevSuite.Components.QButton btnExtraireTaxe;
        private Qios.DevSuite.Components.QToolBar qToolBar5;
        private Qios.DevSuite.Components.QToolItem qitmImprimerCheque;
        private Qios.DevSuite.Components.QToolItem qitmImprimerEcriture;
        private Qios.DevSuite.Components.QToolBar qToolBar6;
        private Qios.DevSuite.Components.QToolItem qitmAutresOptions;
        private Qios.DevSuite.Components.QMenuItem qitmChangerCompteBancaire;
        private Qios.DevSuite.Components.QMenuItem qitmAnnulerCheque;
        private Qios.DevSuite.Components.QMenuItem qitmCoordonneesClient;
        private Qios.DevSuite.Components.QMenuItem qitmCoordonneesFournisseur;
        private Qios.DevSuite.Components.QToolItem qitmConsulterArchive;
        private ComboBox cmbSuccursale;
        private Label label18;
        private Qios.DevSuite.Components.QMenuItem qitmEnregistrerEtDepense;
        //*********************************************************************
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Opens an empty form or, when a non-blank number is given, loads that entry through
        /// Chargement. InitializeComponent must run first because translation and loading use the
        /// controls it creates.
        /// </summary>
        public frmEcritureComptable(string numeroEcriture = "")
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement(numeroEcriture);
        }

        /// <summary>
        /// Opens a new, unsaved entry prefilled with the given lines and description. The list
        /// passed in becomes lstDetails itself, so RemplirTbl's removal and appending of the total
        /// line act on the caller's list object. The entry is then flagged as modified, number
        /// lookup is locked and saving is enabled, as if the user had typed the lines.
        /// </summary>
        public frmEcritureComptable(List<EcritureComptable.Detail> lstDtls, string comment)
        {
            InitializeComponent();
            ChargerTraduction();
            // An empty number keeps Chargement from loading anything, so the lines assigned next
            // are not replaced by a loaded entry.
            Chargement(string.Empty);
            lstDetails = lstDtls;
            // Assigning the description fires TextChangedEvent, attached in Chargement, which
            // already sets the same flags as the lines below.
            txtDescription.Text = comment;
            RemplirTbl(false);
            txtNumero.Enabled = false;
            btnRechercherEcriture.Enabled = false;
            isModify = true;
            qitmEnregistrer.Enabled = true;            
        }

        /// <summary>
        /// Keeps Tab inside the line-entry row: Tab on the add button jumps back to the account box
        /// and Shift+Tab on the account box jumps to the add button, so lines can be typed in a
        /// loop. Returning true tells the form the key is handled; every other case falls through
        /// to the default tab order.
        /// </summary>
        protected override bool ProcessTabKey(bool forward)
        {
            if (forward)
            {
                if (btnAjouterLigne.Focused)
                {
                    txtCompte.Focus();
                    return true;
                }
            }
            else
            {
                if (txtCompte.Focused)
                {
                    btnAjouterLigne.Focus();
                    return true;
                }
            }
            return base.ProcessTabKey(forward);
        }

        #region Chargement Formulaire
        //---------------------------------------------
        //Chargement Formulaire
        //---------------------------------------------
        private void ChargerTraduction()
        {
            // Only English texts are set here; the French captions come from InitializeComponent,
            // so a new control needs its French text in the designer and its English text in this
            // block.
            if (RENSATIX.Langue.IsAnglais())
            {
                this.Text = "Entry";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmEnregistrer.Title = "Save";
                qitmSupprimer.Title = "Delete";
                qitmRenverser.Title = "Entry reversal";
                label1.Text = "Entry";
                label8.Text = "Check #";
                label5.Text = "Account";
                lblDebit.Text = "Debit";
                lblCredit.Text = "Credit";
                ColCompte.HeaderText = "Account";
                ColDebit.HeaderText = "Debit";
                ColCredit.HeaderText = "Credit";
                label19.Text = "Period";
                chkCheque.Text = "Check";
                label9.Text = "Name";
                label10.Text = "Contact";
                label11.Text = "City";
                label12.Text = "Address";
                label13.Text = "Country";
                label14.Text = "Region";
                label15.Text = "Zip code";
                label16.Text = "Phone";
                label17.Text = "Comment";
                qitmChangerCompteBancaire.Title = "Change bank account";
                qitmAnnulerCheque.Title = "Cancel this check";
                qitmEnregistrerModele.Title = "Save as template";
                qitmImporterModele.Title = "Import template";
                btnExtraireTaxe.Text = "Extract taxes";
                qitmImprimerCheque.Title = "Print check";
                qitmImprimerEcriture.Title = "Print";
                qitmAutresOptions.Title = "Other options";
                qitmCoordonneesClient.Title = "Import customer coordinates";
                qitmCoordonneesFournisseur.Title = "Import supplier coordinates";
                qitmConsulterArchive.Title = "Consult the archive";
                label18.Text = "Branch";
                qitmEnregistrerEtDepense.Title = "Save && Post an expense";
            }
        }

        /// <summary>
        /// Setup after the controls exist: reads parameters, binds the country and branch lists,
        /// sets the date and period, then attaches the change handlers and finally loads the
        /// requested entry. Because the handlers are attached only after the lists and date are
        /// set, that initial filling does not run TextChangedEvent, cmbPays_SelectedIndexChanged,
        /// cmbSuccursale_SelectedIndexChanged or dtpDate_DateValide.
        /// </summary>
        private void Chargement(string numeroEcriture)
        {
            //Association des contrôles à l'evenement entrer (enter)
            EvenementControle oEvenementControle = new EvenementControle(this);
            oEvenementControle.ActiverEntree(new Control[] { txtNumero, dtpDate.txtDate, txtCompte, txtCredit, txtDebit, txtNumeroCheque, txtNom, txtPersRess, txtAdresse, txtVille, cmbPays, cmbProvince, txtCodePostal, txtTelephone, txtCommentaire });

            //Chargement parametre
            param_comp = new Entites.Parametre.Comptabilite();

            bFont = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold);

            // Starts in the layout without the cheque panel; InitializeComponent places
            // pnlEcriture at the cheque layout (y 336, height 246), and chkCheque_CheckedChanged
            // switches between these two sets of values.
            pnlEcriture.Location = new Point(6, 204);
            pnlEcriture.Size = new Size(1076, 378);
            List<Pays> lstPays = Entites.Singleton.GetInstance.GetDatabase.GetPays.GetLstPays();
            cmbPays.DisplayMember = RENSATIX.Langue.IsAnglais() ? "NomAn" : "NomFr"; ;
            cmbPays.ValueMember = "IdPays";
            cmbPays.DataSource = lstPays;
            // Looks up the branch whose numero equals Auth.IdSuccursale to preselect its country.
            var currentSuccursale = Entites.Singleton.GetInstance.LstSuccursales.Find(
                s => s.numero == Auth.IdSuccursale);
            // cmbPays_SelectedIndexChanged is not attached yet, so selecting the branch country
            // loads no province list, and the selection is cleared again a few lines below.
            cmbPays.SelectedValue = currentSuccursale.IdPays;
            AutoCompleteStringCollection sourcePays = new AutoCompleteStringCollection();
            sourcePays.AddRange(RENSATIX.Langue.IsAnglais() ? lstPays.Select(p => p.NomAn).ToArray() : lstPays.Select(p => p.NomFr).ToArray());
            cmbPays.AutoCompleteCustomSource = sourcePays;
            // Leaves the country blank, so a new cheque starts with no country and no province
            // list until one is picked.
            cmbPays.SelectedIndex = -1;

            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "nom";
            // Only active branches that are not warehouses can be chosen; with DropDownList style
            // the first of them is selected by the binding and becomes the value Enregistrer
            // stores as IdSuccursale.
            cmbSuccursale.DataSource = Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut
                && !s.EstEntrepot);
            // The branch selector is shown only when more than one branch qualifies; with a single
            // branch it stays hidden but still supplies the value saved with the entry.
            if (Entites.Singleton.GetInstance.LstSuccursales.Count(s => s.statut && !s.EstEntrepot) > 
                1)
            {
                label18.Visible = true;
                cmbSuccursale.Visible = true;
            }

            // lblPeriode shows the period's Ordre for a new entry, while txtNumero_Validating
            // shows the Description of a loaded entry's period. When no period covers today the
            // label keeps its empty designer text.
            dtpDate.Date = DateTime.Now;
            RENSATIX.Comptabilite.Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(DateTime.Now);
            if (periode != null) lblPeriode.Text = periode.Ordre.ToString();

            // The cheque fields, the description and both address combo boxes share
            // TextChangedEvent, so an edit in any of them marks the entry as modified.
            txtNumeroCheque.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            txtNom.TextChanged += TextChangedEvent;
            txtPersRess.TextChanged += TextChangedEvent;
            txtAdresse.TextChanged += TextChangedEvent;
            txtVille.TextChanged += TextChangedEvent;
            txtCodePostal.TextChanged += TextChangedEvent;
            txtTelephone.TextChanged += TextChangedEvent;
            txtCommentaire.TextChanged += TextChangedEvent;
            cmbPays.SelectedIndexChanged += TextChangedEvent;
            cmbProvince.SelectedIndexChanged += TextChangedEvent;
            txtDebit.Enter += MethodesComptabilite.DebitCreditEnter;
            txtCredit.Enter += MethodesComptabilite.DebitCreditEnter;
            txtDebit.Leave += MethodesComptabilite.DebitCreditLeave;
            txtCredit.Leave += MethodesComptabilite.DebitCreditLeave;
            cmbPays.SelectedIndexChanged += cmbPays_SelectedIndexChanged;
            cmbSuccursale.SelectedIndexChanged += cmbSuccursale_SelectedIndexChanged;
            dtpDate.DateValide += dtpDate_DateValide;
            // txtNumero_Validating returns at once unless Modified is true, so the flag is set by
            // hand before calling it directly.
            if (!string.IsNullOrWhiteSpace(numeroEcriture)) {
                txtNumero.Text = numeroEcriture;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Returns the form to a blank new-entry state and puts numero in the number box: empty, or
        /// the number txtNumero_Validating failed to find.
        /// </summary>
        private void ViderEcran(string numero)
        {
            ecritureEnCours = null;
            lstDetails = null;
            // lstDetails is set to null first, so dgvEcritures_CellValueNeeded finds no list while
            // the rows are removed.
            dgvEcritures.Rows.Clear();
            txtNumero.Text = numero;
            // Resetting the description and cheque fields fires TextChangedEvent, which disables
            // the number box and sets isModify; the lines further down undo both, so they must
            // stay after these resets.
            txtDescription.ResetText();
            dtpDate.Date = DateTime.Now;
            txtNumeroCheque.ResetText();
            // Unchecking fires chkCheque_CheckedChanged when the box was checked, which hides the
            // cheque panel, restores the taller grid layout and clears the payee fields.
            chkCheque.Checked = false;
            chkCheque.Visible = true;
            // With ecritureEnCours now null, EnableStateField(true) also enables qitmSupprimer and
            // qitmAnnulerCheque; qitmSupprimer is disabled again below, so that line must come
            // after this call.
            this.EnableStateField(true);
            btnReinitialiserLigne_Click(null, null); //Cette ligne va effacer tous les champ associer à un détail
            txtNumero.Enabled = true;
            btnRechercherEcriture.Enabled = true;
            isModify = false;
            qitmEnregistrer.Enabled = false;
            qitmSupprimer.Enabled = false;
            qitmRenverser.Enabled = false;
            qitmImprimerEcriture.Enabled = false;
            qitmConsulterArchive.Visible = false;
            txtNumero.Modified = false;
            this.Text = RENSATIX.Langue.IsAnglais() ? "Entry" : "Écriture comptable";
            // Focus only moves when the box is empty; txtNumero_Validating sets the focus itself
            // after calling this with a number that was not found.
            if (string.IsNullOrWhiteSpace(txtNumero.Text)) txtNumero.Focus();
        }

        /// <summary>
        /// Clears the payee block. Each reset of a non-empty field fires TextChangedEvent and so
        /// marks the entry as modified. Country and province go to no selection, while the province
        /// list keeps its last items.
        /// </summary>
        private void ReinitialiserChampCheque()
        {
            txtNumeroCheque.ResetText();
            txtNom.ResetText();
            txtPersRess.ResetText();
            txtAdresse.ResetText();
            txtVille.ResetText();
            txtCodePostal.ResetText();
            txtTelephone.ResetText();
            txtCommentaire.ResetText();
            cmbPays.SelectedIndex = -1;
            cmbProvince.SelectedIndex = -1;
        }

        /// <summary>
        /// Turns editing of the header, line-entry and cheque controls on or off as a group. The
        /// cancel-cheque item follows its own rule: for a loaded entry that is not cancelled it
        /// stays enabled even when state is false, so a cheque in a closed period can still be
        /// cancelled; for a cancelled entry or a new one it follows state.
        /// </summary>
        private void EnableStateField(bool state)
        {
            qitmSupprimer.Enabled = state;
            txtNumeroCheque.Enabled = state;
            dtpDate.Enabled = state;
            txtDescription.Enabled = state;
            txtCompte.Enabled = state;
            btnRechercherCompte.Enabled = state;
            txtDebit.Enabled = state;
            txtCredit.Enabled = state;
            btnReinitialiserLigne.Enabled = state;
            btnAjouterLigne.Enabled = state;
            chkCheque.Enabled = state;
            qitmChangerCompteBancaire.Enabled = state;
            txtNumeroCheque.Enabled = state;
            txtNom.Enabled = state;
            txtPersRess.Enabled = state;
            txtAdresse.Enabled = state;
            txtVille.Enabled = state;
            cmbPays.Enabled = state;
            cmbProvince.Enabled = state;
            txtCodePostal.Enabled = state;
            txtTelephone.Enabled = state;
            txtCommentaire.Enabled = state;
            btnExtraireTaxe.Enabled = state;
            cmbSuccursale.Enabled = state;
            if (ecritureEnCours != null)
            {
                if (!ecritureEnCours.Annule) qitmAnnulerCheque.Enabled = true;
                else qitmAnnulerCheque.Enabled = state;
            }
            else
            {
                qitmAnnulerCheque.Enabled = state;
            }
        }

        /// <summary>
        /// Shared handler for typed edits: restores the normal background that a failed check may
        /// have set, then locks the number box and its search button and enables saving, so another
        /// entry cannot be opened by typing a number while edits are pending.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;

            txtNumero.Enabled = false;
            btnRechercherEcriture.Enabled = false;
            isModify = true;
            qitmEnregistrer.Enabled = true;            
        }

        /// <summary>
        /// Writes the on-screen entry: derives its type, validates, updates or inserts the header,
        /// writes or deletes the cheque row, then inserts, updates or deletes each line. viderEcran
        /// true clears the form afterwards; false keeps the entry on screen with its number shown.
        /// Returns false only when Validation fails, before anything is written.
        /// </summary>
        private bool Enregistrer(bool viderEcran)
        {
            if (dgvEcritures.IsCurrentCellDirty) dgvEcritures.EndEdit();
            // An empty list lets the type detection run; Validation then rejects the entry as
            // empty.
            if (lstDetails == null) lstDetails = new List<EcritureComptable.Detail>();

            Entites.Parametre.Comptabilite param_comp = new Entites.Parametre.Comptabilite();

            // The type comes from the form: cheque when the box is checked, otherwise depot as
            // soon as one debit detail line is on a bank account, otherwise a plain entry.
            // Example: debit bank 500.00 and credit sales 500.00 gives depot; debit rent 500.00
            // and credit bank 500.00 without the box gives ecriture.
            var typeEcriture = EcritureComptable.TypeEcritureComptable.ecriture;

            if (chkCheque.Checked) typeEcriture = EcritureComptable.TypeEcritureComptable.cheque;
            else
            {
                foreach (var detail in lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit))
                {
                    CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(detail.IdCompte);
                    if (compte.CompteBancaire)
                    {
                        typeEcriture = EcritureComptable.TypeEcritureComptable.depot;
                        break;
                    }
                }
            }

            RENSATIX.Comptabilite.Exercice.Periode periode = null;
            // Validation fills periode from the date; returning here happens before the cursor
            // changes and before anything is written.
            if (!Validation(ref periode)) return false;

            Cursor = Cursors.AppStarting;

            // The number box is filtered to digits when typed, and an empty box becomes 0, meaning
            // a new entry. A loaded entry's own number takes precedence over the text.
            int numero = Convert.ToInt32(string.IsNullOrWhiteSpace(txtNumero.Text) ? 0.ToString() : txtNumero.Text.Trim());
            if (ecritureEnCours != null) numero = ecritureEnCours.Numero;
            // An existing row is updated in place; when no entry has this number the else branch
            // inserts a new one.
            EcritureComptable ecriture = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetEcritureParNumero(numero);
            if (ecriture != null)
            {
                // Opening entries keep their original period; any other entry moves to the period
                // of the date now on screen.
                if (ecriture.TypeEcriture != EcritureComptable.TypeEcritureComptable.ecritureOuverture) ecriture.IdPeriode = periode.IdPeriode;
                ecriture.Date = dtpDate.Date;
                ecriture.Description = txtDescription.Text.Trim();
                // Opening and transfer entries keep their type; every other entry takes the type
                // derived above, so unchecking the box on a saved cheque turns it into an ecriture
                // or a depot.
                if (ecriture.TypeEcriture != EcritureComptable.TypeEcritureComptable.ecritureOuverture && ecriture.TypeEcriture != EcritureComptable.TypeEcritureComptable.transfertClient && ecriture.TypeEcriture != EcritureComptable.TypeEcritureComptable.transfertFournisseur) ecriture.TypeEcriture = typeEcriture;
                ecriture.IdSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
                ecriture.Update();
            }                
            else
            {
                // The new header uses the default currency from the parameters with the chosen
                // period, date, description and branch. The code below reads
                // ecriture.IdEcritureComptable right after Insert to attach the cheque and the
                // lines.
                ecriture = new EcritureComptable(0, 0, periode.IdPeriode, param_comp.IdDeviseDefaut, dtpDate.Date, txtDescription.Text.Trim(), null, EcritureComptable.Module.comptabilite, typeEcriture, false, false, Convert.ToInt32(cmbSuccursale.SelectedValue));
                ecriture.Insert();
            }

            // The cheque row found for this entry is updated, or one is inserted, while the box is
            // checked, and it is deleted when the box is unchecked. Validation has already
            // required a cheque number, so the Convert.ToInt32 calls get non-empty text.
            EcritureComptable.Cheque cheque = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetChequeParEcriture(ecriture.IdEcritureComptable);
            if (chkCheque.Checked)
            {
                if (cheque != null)
                {
                    cheque.NumeroCheque = Convert.ToInt32(txtNumeroCheque.Text);
                    cheque.Nom = txtNom.Text.Trim();
                    cheque.PersRess = txtPersRess.Text.Trim();
                    cheque.Adresse = txtAdresse.Text.Trim();
                    cheque.Ville = txtVille.Text.Trim();
                    // A country or province left unselected is stored as 0.
                    cheque.IdPays = cmbPays.SelectedValue != null ? Convert.ToInt32(cmbPays.SelectedValue) : 0;
                    cheque.IdProvince = cmbProvince.SelectedValue != null ? Convert.ToInt32(cmbProvince.SelectedValue) : 0;
                    cheque.CodePostal = txtCodePostal.Text.Trim();
                    cheque.Telephone = txtTelephone.Text.Trim();
                    cheque.Commentaire = txtCommentaire.Text.Trim();
                    cheque.Update();
                }
                else
                {
                    cheque = new EcritureComptable.Cheque(0, ecriture.IdEcritureComptable, Convert.ToInt32(txtNumeroCheque.Text), txtNom.Text.Trim(), txtPersRess.Text.Trim(), txtAdresse.Text.Trim(), txtVille.Text.Trim(), cmbPays.SelectedValue != null ? Convert.ToInt32(cmbPays.SelectedValue) : 0, cmbProvince.SelectedValue != null ? Convert.ToInt32(cmbProvince.SelectedValue) : 0, txtCodePostal.Text.Trim(), txtTelephone.Text.Trim(), txtCommentaire.Text.Trim());
                    cheque.Insert();
                }
            }
            else
            {
                if (cheque != null) cheque.Delete();
            }

            // The total line is skipped because it exists only for display. Lines flagged
            // supprimer are deleted, lines with IdDetail 0 or less inserted, and loaded lines
            // updated.
            foreach (EcritureComptable.Detail detail in lstDetails.FindAll(d => d.TypeDeLigne != EcritureComptable.Detail.TypeLigne.total))
            {
                if (detail.TypeDeLigne == EcritureComptable.Detail.TypeLigne.supprimer)
                {
                    detail.Delete();
                    continue;
                }

                // Lines added on screen have no entry id yet; they get the id of the header just
                // written.
                if (detail.IdEcriture <= 0) detail.IdEcriture = ecriture.IdEcritureComptable;

                if (detail.IdDetail <= 0)
                {
                    detail.Insert();                    
                    // After inserting the bank credit line with Ordre 1 of a cheque, the bank
                    // account's cheque sequence is advanced with the number used. This happens
                    // only on insert, so saving the same cheque again does not move the sequence.
                    if (chkCheque.Checked && detail.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit && detail.Ordre == 1)
                    {
                        CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(detail.IdCompte);
                        if (compte.CompteBancaire) Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.IncrementNumeroCheque(compte.IdCompteGL, Convert.ToInt32(txtNumeroCheque.Text));
                    }
                }
                else
                {
                    detail.Update();
                }
            }

            // Clearing resets isModify through ViderEcran; otherwise the number is shown and the
            // flags are reset here.
            if (viderEcran)
            {
                ViderEcran(string.Empty);
                txtNumero.Focus();
            }
            else
            {
                txtNumero.Text = ecriture.Numero.ToString();
                txtNumero.Enabled = true;
                btnRechercherEcriture.Enabled = true;
                isModify = false;
                qitmEnregistrer.Enabled = false;
                // After a first save ecritureEnCours points at the new header, so a later save
                // updates it instead of inserting another entry; the template, reverse and
                // save-and-expense actions that call Enregistrer(false) read the entry from it
                // afterwards.
                if (ecritureEnCours == null) ecritureEnCours = ecriture;
            }

            Cursor = Cursors.Default;
            return true;
        }

        /// <summary>
        /// Checks the on-screen entry in a fixed order and stops at the first failure after
        /// highlighting or focusing a field or showing a message. periode is assigned only once the
        /// date check passes, so callers use it only after a true result. Called by Enregistrer and
        /// by the save-and-expense action.
        /// </summary>
        public bool Validation(ref RENSATIX.Comptabilite.Exercice.Periode periode)
        {
            // A typed number must belong to an existing entry; new entries are saved with the box
            // empty. Example: typing 999 when no entry 999 exists fails here, while an empty box
            // passes.
            if (!string.IsNullOrWhiteSpace(txtNumero.Text) && Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetEcritureParNumero(Convert.ToInt32(txtNumero.Text.Trim())) == null)
            {
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
                txtNumero.SelectAll();
                return false;
            }

            // An empty date text or DateTime's minimum date (1 January of year 1) counts as
            // missing.
            if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) || dtpDate.Date.Date == new DateTime(1, 1, 1).Date)
            {
                dtpDate.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpDate.txtDate.Focus();
                return false;
            }

            if (chkCheque.Checked && string.IsNullOrWhiteSpace(txtNumeroCheque.Text))
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = "You must enter a check number";
                else msg = "Vous devez saisir un numéro de chèque";
                MessageBox.Show(msg, "Attention");
                txtNumeroCheque.Focus();
                return false;
            }

            // The period comes from the date on screen and must exist and be open.
            periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date);
            if (periode == null)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                else msg = "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
                MessageBox.Show(msg, "Attention");
                return false;
            }

            if (periode.Fermer)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = string.Format("This period {0} - {1} is closed", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                else msg = string.Format("Cette période {0} - {1} est fermé", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                MessageBox.Show(msg, "Attention");
                dtpDate.txtDate.Focus();
                dtpDate.txtDate.SelectAll();
                return false;
            }

            // Only detail lines count, so a list holding just the total line or lines flagged
            // supprimer is empty.
            if (lstDetails == null || lstDetails.Count(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail) == 0)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = "Your entry is empty";
                else msg = "Votre écriture est vide";
                MessageBox.Show(msg, "Attention");
                txtCompte.Focus();
                return false;
            }

            //Validation des conditions pour un chèque
            //----------------------------------------
            if (chkCheque.Checked)
            {
                // In a cheque every bank credit line must use the same bank account. Example:
                // credits on bank A for 100.00 and 20.00 pass; credits on bank A and bank B fail.
                // The first bank account seen is the reference.
                int idCompteBancaireChequeUtilisee = 0;
                foreach (EcritureComptable.Detail ecritureDetail in lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit))
                {
                    CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(ecritureDetail.IdCompte);
                    if (compte.CompteBancaire && idCompteBancaireChequeUtilisee == 0) idCompteBancaireChequeUtilisee = compte.IdCompteGL;
                    else if (compte.CompteBancaire && idCompteBancaireChequeUtilisee > 0 && idCompteBancaireChequeUtilisee != compte.IdCompteGL)
                    {
                        string msg;
                        if (RENSATIX.Langue.IsAnglais()) msg = "You can not enter different bank accounts when you enter a check";
                        else msg = "Vous ne pouvez pas saisir des comptes bancaires différents lorsque vous saisissez un chèque";
                        MessageBox.Show(msg, "Attention");
                        return false;
                    }
                }
            }

            // The cheque number must be free on each bank account credited; the current entry's
            // id, or 0 for a new entry, is passed so its own cheque does not count as a duplicate.
            if (chkCheque.Checked) //Les conditions ci-dessous seront seulement vérifiées si l'utilisateur a coché la case chèque
            {
                foreach (EcritureComptable.Detail ecritureDetail in lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit))
                {
                    CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(ecritureDetail.IdCompte);
                    if (compte.CompteBancaire)
                    {
                        if (Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.NumeroChequeUtilise(ecritureEnCours != null ? ecritureEnCours.IdEcritureComptable : 0, 0, 0, compte.IdCompteGL, Convert.ToInt32(txtNumeroCheque.Text.Trim())))
                        {
                            string msg;
                            if (RENSATIX.Langue.IsAnglais()) msg = "This check has already been used";
                            else msg = "Ce chèque a déjà été utilisé";
                            MessageBox.Show(msg, "Attention");
                            txtNumeroCheque.Focus();
                            txtNumeroCheque.SelectAll();
                            return false;
                        }
                    }
                }
            }

            // Totals use detail lines only, with GetMontant(true), the same amounts the grid
            // shows. Both totals zero means an empty entry; otherwise they must match exactly.
            // Example: debit 100.00 against credit 99.99 fails with the balance message.
            decimal totalDebit = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(d => d.GetMontant(true));
            decimal totalCredit = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(d => d.GetMontant(true));
            if (totalDebit == 0 && totalCredit == 0)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = "Your entry is empty";
                else msg = "Votre écriture est vide";
                MessageBox.Show(msg, "Attention");
                txtCompte.Focus();
                return false;
            }

            if (totalDebit != totalCredit)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = "Your entry does not balance. The total of the \"Debit\" column must equal the total of the \"Credit\" column.";
                else msg = "Votre écriture ne balance pas. Le total de la colonne « Débit » doit être égal au total de la colonne « Crédit ».";
                MessageBox.Show(msg, "Attention");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the grid from lstDetails. Any previous total line is removed and a new one
        /// computed from detail lines only, so lines flagged supprimer do not count, then appended
        /// last. One grid row is created per list item; values arrive through
        /// dgvEcritures_CellValueNeeded by row index, and the loop here only swaps delete-icon
        /// cells and sets colours.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            //On vide le data grid view
            dgvEcritures.Rows.Clear();

            // Loading from the database needs ecritureEnCours to be set; otherwise the list
            // already in memory is shown.
            if (loadFromDB) lstDetails = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetLstDetailParEcriturePourAffichage(ecritureEnCours.IdEcritureComptable);
            // An empty list leaves the grid empty, with no total row.
            if (lstDetails.Count > 0)
            {
                lstDetails.RemoveAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total);

                // Example: detail debits 50.00 and 65.00 with one credit of 115.00 give TotalDebit
                // 115.00 and TotalCredit 115.00, and the total row turns light green; with a
                // credit of 100.00 it takes the warning colour and shows 15.00 in the delete
                // column.
                EcritureComptable.Detail dtlTotal = new EcritureComptable.Detail(0, 0, 0, 0, EcritureComptable.Detail.DebitCredit.debit, 0, 0, string.Empty, string.Empty, EcritureComptable.Detail.TypeLigne.total);
                dtlTotal.TotalDebit = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(d => d.GetMontant(true));
                dtlTotal.TotalCredit = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(d => d.GetMontant(true));
                lstDetails.Add(dtlTotal);

                dgvEcritures.Rows.Add(lstDetails.Count);
                for (int index = 0; index < dgvEcritures.RowCount; index++)
                {
                    if (lstDetails[index].TypeDeLigne == EcritureComptable.Detail.TypeLigne.total)
                    {
                        // The total row's image cell becomes a text cell, so it shows no delete
                        // icon and can display the imbalance amount instead.
                        dgvEcritures.Rows[index].Cells["ColSupprimer"] = new DataGridViewTextBoxCell();
                        foreach (DataGridViewCell cell in dgvEcritures.Rows[index].Cells)
                            cell.Style.BackColor = lstDetails[index].TotalDebit == lstDetails[index].TotalCredit ? Color.LightGreen : Util.GetCouleurTextbox;
                    }
                    else if (lstDetails[index].TypeDeLigne == EcritureComptable.Detail.TypeLigne.supprimer)
                    {
                        // Lines flagged supprimer stay visible in grey without a delete icon until
                        // the entry is saved.
                        dgvEcritures.Rows[index].Cells["ColSupprimer"] = new DataGridViewTextBoxCell();
                        foreach (DataGridViewCell cell in dgvEcritures.Rows[index].Cells)
                            cell.Style.BackColor = Color.DarkGray;
                    }
                    else if (chkCheque.Checked && lstDetails[index].Ordre == 1)
                        dgvEcritures.Rows[index].Cells["ColSupprimer"] = new DataGridViewTextBoxCell();
                }
            }
            // Clears the default selection so no row appears selected after the rebuild.
            dgvEcritures.ClearSelection();
        }

        /// <summary>
        /// Creates a mirror entry dated now in the given period, with the original's currency,
        /// exchange rate, module and branch. Each line stored in the database is copied with debit
        /// and credit swapped, the same amount and the same Ordre. Example: debit rent 100.00 /
        /// credit bank 100.00 becomes credit rent 100.00 / debit bank 100.00. Lines only on screen
        /// are not used.
        /// </summary>
        private void RenverserEcriture(RENSATIX.Comptabilite.Exercice.Periode periode)
        {
            string msg = RENSATIX.Langue.IsAnglais() ? string.Format("Reversal of entry # {0}", ecritureEnCours.Numero) : string.Format("Renversement de l'écriture # {0}", ecritureEnCours.Numero);
            EcritureComptable ecritureRenverser = new EcritureComptable(0, 0, periode.IdPeriode, ecritureEnCours.IdDevise, DateTime.Now, msg, ecritureEnCours.ExchangeRate, ecritureEnCours.ModuleEcriture, EcritureComptable.TypeEcritureComptable.ecriture, false, false, ecritureEnCours.IdSuccursale);
            ecritureRenverser.Insert();

            foreach (EcritureComptable.Detail detail in Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetLstDetailParEcriture(ecritureEnCours.IdEcritureComptable))
            {
                CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(detail.IdCompte);
                EcritureComptable.Detail detailRenverser = new EcritureComptable.Detail(0, ecritureRenverser.IdEcritureComptable, detail.IdCompte, 0, detail.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit, detail.Ordre, null);
                detailRenverser.SetMontant(detail.GetMontant(false), detailRenverser.EcritureDebitCredit, compte.CategorieDuCompte);
                detailRenverser.Insert();
            }
            // qitmRenverser_MenuItemActivated and qitmAnnulerCheque_MenuItemActivated both read
            // Renverser before reaching this method again.
            ecritureEnCours.RenverserEcriture();
        }
        #endregion Chargement Formulaire        

        #region Header MenuItemClick
        //---------------------------------------------
        //Header - MenuItemClick
        //---------------------------------------------

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Closing raises FormClosing, where the save prompt is shown.
            this.Close();
        }

        /// <summary>
        /// Loads the entry whose number was typed, or clears the form when the box is empty. The
        /// Modified flag makes it run only after a real change, and it is reset first so a direct
        /// call and the later focus change do not load twice. Answering No to the save prompt
        /// discards pending edits; a failed save stops here and keeps them.
        /// </summary>
        private void txtNumero_Validating(object sender, CancelEventArgs e)
        {
            if (!txtNumero.Modified) return;
            txtNumero.Modified = false;

            if (isModify)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = string.Format("Some changes have been made to the current entry (# {0}). Do you want to save?", ecritureEnCours != null ? ecritureEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else msg = string.Format("Certaines modifications ont été apporté à l'écriture en cours (# {0}). Désirez-vous enregistrer?", ecritureEnCours != null ? ecritureEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true)) return;
                }
            }

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                ViderEcran(string.Empty);
                return;
            }

            // A number that cannot be converted, for example 99999999999 which is above
            // Int32.MaxValue, falls back to 0 and is looked up as 0.
            int numero = 0;
            try
            {
                numero = Convert.ToInt32(txtNumero.Text.Trim());
            }
            catch { }

            ecritureEnCours = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetEcritureParNumero(numero);
            if (ecritureEnCours != null)
            {
                // Filling the fields fires TextChangedEvent and the branch and cheque handlers,
                // which set isModify and lock the number box; the flags are restored after
                // RemplirTbl below, so those lines must stay last.
                txtNumero.Text = ecritureEnCours.Numero.ToString();
                txtDescription.Text = ecritureEnCours.Description;
                dtpDate.Date = ecritureEnCours.Date;
                // Selecting the stored branch runs cmbSuccursale_SelectedIndexChanged, one of the
                // changes undone below.
                cmbSuccursale.SelectedValue = ecritureEnCours.IdSuccursale;
                // The window title shows the entry type, with cancelled cheques labelled
                // separately.
                switch (ecritureEnCours.TypeEcriture)
                {
                    case EcritureComptable.TypeEcritureComptable.ajustement: this.Text = RENSATIX.Langue.IsAnglais() ? "Entry - Adjustment" : "Écriture comptable - Ajustement"; break;
                    case EcritureComptable.TypeEcritureComptable.cheque:
                        if (ecritureEnCours.Annule) this.Text = RENSATIX.Langue.IsAnglais() ? "Entry - Canceled check" : "Écriture comptable - Chèque annulé";
                        else this.Text = RENSATIX.Langue.IsAnglais() ? "Entry - Check" : "Écriture comptable - Chèque";
                        break;
                    case EcritureComptable.TypeEcritureComptable.depot: this.Text = RENSATIX.Langue.IsAnglais() ? "Entry - Deposit" : "Écriture comptable - Dépôt"; break;
                    case EcritureComptable.TypeEcritureComptable.ecriture: this.Text = RENSATIX.Langue.IsAnglais() ? "Entry" : "Écriture comptable"; break;
                    case EcritureComptable.TypeEcritureComptable.ecritureOuverture: this.Text = RENSATIX.Langue.IsAnglais() ? "Opening entry" : "Écriture d'ouverture"; break;
                    case EcritureComptable.TypeEcritureComptable.transfertClient: this.Text = RENSATIX.Langue.IsAnglais() ? "Entry - Customer Transfer" : "Écriture comptable - Transfert client"; break;
                    case EcritureComptable.TypeEcritureComptable.transfertFournisseur: this.Text = RENSATIX.Langue.IsAnglais() ? "Entry - Supplier Transfer" : "Écriture comptable - Transfert fournisseur"; break;
                }

                if (ecritureEnCours.TypeEcriture == EcritureComptable.TypeEcritureComptable.cheque)
                {
                    // With ecritureEnCours already set, checking the box only switches to the
                    // cheque layout and enables cancelling; it adds no bank line.
                    chkCheque.Checked = true;
                    EcritureComptable.Cheque cheque = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetChequeParEcriture(ecritureEnCours.IdEcritureComptable);
                    if (cheque != null)
                    {
                        txtNumeroCheque.Text = cheque.NumeroCheque.ToString();
                        txtNom.Text = cheque.Nom;
                        txtPersRess.Text = cheque.PersRess;
                        txtAdresse.Text = cheque.Adresse;
                        txtVille.Text = cheque.Ville;
                        // Country is set before province because selecting a country rebinds the
                        // province list through cmbPays_SelectedIndexChanged, replacing any
                        // province chosen earlier.
                        cmbPays.SelectedValue = cheque.IdPays;
                        cmbProvince.SelectedValue = cheque.IdProvince;
                        txtCodePostal.Text = cheque.CodePostal;
                        txtTelephone.Text = cheque.Telephone;
                        txtCommentaire.Text = cheque.Commentaire;
                    }
                }
                else chkCheque.Checked = false;

                // The period is read by id, not from the date, so an opening entry shows its own
                // period; the label shows the Description rather than the Ordre used for new
                // entries.
                RENSATIX.Comptabilite.Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(ecritureEnCours.IdPeriode);
                lblPeriode.Text = periode.Description;

                RemplirTbl(true);
                txtNumero.Enabled = true;
                btnRechercherEcriture.Enabled = true;
                qitmEnregistrer.Enabled = false;
                isModify = false;

                qitmSupprimer.Enabled = true;
                qitmRenverser.Enabled = true;
                qitmImprimerEcriture.Enabled = true;

                bool periodeFerme = Entites.Singleton.GetInstance.GetDatabase.GetExercice.PeriodeFerme(ecritureEnCours.IdPeriode);

                // Editing is locked for cancelled cheques, opening entries and entries in a closed
                // period; the first matching case wins.
                if (ecritureEnCours.Annule) EnableStateField(false);
                else if (ecritureEnCours.TypeEcriture == EcritureComptable.TypeEcritureComptable.ecritureOuverture) EnableStateField(false);
                else if (periodeFerme) EnableStateField(false);
                else EnableStateField(true);

                // Customer and supplier transfer entries are read-only here and hide the cheque
                // box. When an archive exists its report becomes reachable, and the date alone is
                // re-enabled while the period is open.
                if (ecritureEnCours.TypeEcriture == EcritureComptable.TypeEcritureComptable.transfertClient || ecritureEnCours.TypeEcriture == EcritureComptable.TypeEcritureComptable.transfertFournisseur)
                {
                    EnableStateField(false);
                    chkCheque.Visible = false;
                    if (Entites.Singleton.GetInstance.GetDatabase.GetTransfertClient.ArchiveExistsParEcriture(ecritureEnCours.IdEcritureComptable))
                    {
                        qitmConsulterArchive.Visible = true;
                        if (!periodeFerme) dtpDate.Enabled = true;
                    }
                }
                else qitmConsulterArchive.Visible = false;
            }
            else
            {
                // Not found: the form is cleared but keeps the typed number, highlighted and
                // selected, so it can be corrected.
                ViderEcran(numero.ToString());
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
                txtNumero.SelectAll();
            }
        }

        /// <summary>
        /// Lets only digits and control keys such as Backspace through when typing a number.
        /// </summary>
        private void txtNumero_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)) e.Handled = true;
        }

        /// <summary>
        /// Offers to save pending edits, then clears the form; a failed save leaves the form as it
        /// is.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = string.Format("Some changes have been made to the current entry (# {0}). Do you want to save?", ecritureEnCours != null ? ecritureEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else msg = string.Format("Certaines modifications ont été apporté à l'écriture en cours (# {0}). Désirez-vous enregistrer?", ecritureEnCours != null ? ecritureEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true)) return;
                }
            }

            ViderEcran(string.Empty);
        }

        #endregion Header MenuItemClick        

        #region dgvEcritures
        //---------------------------------------------
        //dgvEcritures
        //---------------------------------------------

        private void dgvEcritures_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || lstDetails == null || e.RowIndex >= lstDetails.Count) return;
            EcritureComptable.Detail detail = lstDetails[e.RowIndex];
            switch (dgvEcritures.Columns[e.ColumnIndex].Name)
            {
                case "ColCompte": if (detail.TypeDeLigne != EcritureComptable.Detail.TypeLigne.total) e.Value = detail.Compte; break;
                case "ColDescription": if (detail.TypeDeLigne != EcritureComptable.Detail.TypeLigne.total) e.Value = detail.DescriptionCompte; break;
                case "ColDebit":
                    {
                        if (detail.TypeDeLigne != EcritureComptable.Detail.TypeLigne.total && detail.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit) e.Value = detail.GetMontant(true).ToString("N2");
                        else if (detail.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total) e.Value = detail.TotalDebit.ToString("N2");
                    }
                    break;

                case "ColCredit":
                    {
                        if (detail.TypeDeLigne != EcritureComptable.Detail.TypeLigne.total && detail.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit) e.Value = detail.GetMontant(true).ToString("N2");
                        else if (detail.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total) e.Value = detail.TotalCredit.ToString("N2");
                    }
                    break;
                // The hidden default-currency column gets no value.
                case "ColDeviseDefaut": break;
                case "ColSupprimer":
                    {
                        if (detail.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total && detail.TotalDebit != detail.TotalCredit) e.Value = Math.Abs(detail.TotalDebit - detail.TotalCredit).ToString("N2");
                    }
                    break;
            }
        }

        /// <summary>
        /// Offers to save, clears the form, then loads the first entry; when there is none the form
        /// stays empty. Modified is set by hand because txtNumero_Validating ignores an unmodified
        /// box.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = string.Format("Some changes have been made to the current entry (# {0}). Do you want to save?", ecritureEnCours != null ? ecritureEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else msg = string.Format("Certaines modifications ont été apporté à l'écriture en cours (# {0}). Désirez-vous enregistrer?", ecritureEnCours != null ? ecritureEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true)) return;
                }
            }
            ViderEcran(string.Empty);
            EcritureComptable ecriture = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetPremiereEcriture();
            if (ecriture != null)
            {
                txtNumero.Text = ecriture.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Same steps as the first-entry action, but loads the last entry.
        /// </summary>
        private void qitmDernier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = string.Format("Some changes have been made to the current entry (# {0}). Do you want to save?", ecritureEnCours != null ? ecritureEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else msg = string.Format("Certaines modifications ont été apporté à l'écriture en cours (# {0}). Désirez-vous enregistrer?", ecritureEnCours != null ? ecritureEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true)) return;
                }
            }
            ViderEcran(string.Empty);
            EcritureComptable ecriture = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetDerniereEcriture();
            if (ecriture != null)
            {
                txtNumero.Text = ecriture.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Moves to the entry before the one shown. It needs the current number in the box and
        /// reads it before ViderEcran empties it; an empty box or an unknown number does nothing.
        /// When the prompt leads to a save, Enregistrer(true) empties the number box, so the method
        /// returns without moving.
        /// </summary>
        private void qitmPrecedent_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = string.Format("Some changes have been made to the current entry (# {0}). Do you want to save?", ecritureEnCours != null ? ecritureEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else msg = string.Format("Certaines modifications ont été apporté à l'écriture en cours (# {0}). Désirez-vous enregistrer?", ecritureEnCours != null ? ecritureEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true)) return;
                }
            }

            EcritureComptable ecriture = null;
            if (string.IsNullOrWhiteSpace(txtNumero.Text)) return;

            ecriture = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetEcritureParNumero(Convert.ToInt32(txtNumero.Text.Trim()));
            if (ecriture == null) return;

            ViderEcran(string.Empty);
            ecriture = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetPrecedenteEcriture(ecriture.Numero);
            if (ecriture != null)
            {
                txtNumero.Text = ecriture.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Moves to the entry after the one shown, with the same conditions as the previous-entry
        /// action.
        /// </summary>
        private void qitmSuivant_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = string.Format("Some changes have been made to the current entry (# {0}). Do you want to save?", ecritureEnCours != null ? ecritureEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else msg = string.Format("Certaines modifications ont été apporté à l'écriture en cours (# {0}). Désirez-vous enregistrer?", ecritureEnCours != null ? ecritureEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true)) return;
                }
            }

            EcritureComptable ecriture = null;
            if (string.IsNullOrWhiteSpace(txtNumero.Text)) return;

            ecriture = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetEcritureParNumero(Convert.ToInt32(txtNumero.Text.Trim()));
            if (ecriture == null) return;

            ViderEcran(string.Empty);
            ecriture = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetSuivanteEcriture(ecriture.Numero);
            if (ecriture != null)
            {
                txtNumero.Text = ecriture.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        #endregion dgvEcritures

        #region Jour
        //---------------------------------------------
        //Jour
        //---------------------------------------------

        private void txtNumero_TextChanged(object sender, EventArgs e)
        {
            // Removes the highlight left by a failed lookup as soon as the number is edited.
            txtNumero.BackColor = SystemColors.Window;
        }
        #endregion Jour

        #region Compte
        //---------------------------------------------
        //Compte
        //---------------------------------------------

        private void txtCompte_Validating(object sender, CancelEventArgs e)
        {
            if (!txtCompte.Modified) return;

            if (string.IsNullOrWhiteSpace(txtCompte.Text))
            {
                lblDescriptionCompte.ResetText();
                return;
            }

            Entites.Parametre.Comptabilite param_comp = new Entites.Parametre.Comptabilite();
            List<int> lstCompteNePourraitPasEtreModifier = MethodesComptabilite.GetLstCompteControle();

            CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompte.Text.Trim());
            if (compte != null)
            {
                if (!compte.Actif)
                {
                    string msg;
                    if (RENSATIX.Langue.IsAnglais()) msg = "This account is inactive";
                    else msg = "Ce compte est inactif";
                    MessageBox.Show(msg, "Attention");
                    txtCompte.BackColor = Util.GetCouleurTextbox;
                    txtCompte.Focus();
                    txtCompte.SelectAll();
                }
                else if (param_comp.BloquerCompteControle && lstCompteNePourraitPasEtreModifier.Exists(c => c == compte.IdCompteGL))
                {
                    string msg;
                    if (RENSATIX.Langue.IsAnglais()) msg = "You can not write to a control account";
                    else msg = "Vous ne pouvez pas effectuer une écriture dans un compte de contrôle";
                    MessageBox.Show(msg, "Attention");
                    txtCompte.BackColor = Util.GetCouleurTextbox;
                    txtCompte.Focus();
                    txtCompte.SelectAll();
                }
                else
                {
                    if (lstCompteNePourraitPasEtreModifier.Exists(c => c == compte.IdCompteGL))
                    {
                        string msg;
                        if (RENSATIX.Langue.IsAnglais()) msg = "*** Warning this is a control account";
                        else msg = "*** Attention vous effectuez une écriture dans un compte de contrôle";
                        MessageBox.Show(msg, "Attention");
                    }
                    txtCompte.Text = compte.Numero;
                    lblDescriptionCompte.Text = compte.Description;
                    // Focus goes to the debit box for actif and depenses accounts and to the
                    // credit box for the other categories.
                    if (compte.CategorieDuCompte == CompteGL.Categorie.actif || compte.CategorieDuCompte == CompteGL.Categorie.depenses) txtDebit.Focus();
                    else txtCredit.Focus();
                }
            }
            else
            {
                lblDescriptionCompte.ResetText();
                txtCompte.BackColor = Util.GetCouleurTextbox;
                txtCompte.Focus();
                txtCompte.SelectAll();
            }
            txtCompte.Modified = false;
        }

        private void txtCompte_TextChanged(object sender, EventArgs e)
        {
            txtCompte.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Opens the account search dialog and, when an account is picked, runs the same checks as
        /// typing it.
        /// </summary>
        private void btnRechercherCompte_Click(object sender, EventArgs e)
        {
            Entites.Parametre.Comptabilite param_comp = new Entites.Parametre.Comptabilite();
            frmRechercheCompteGL frm = new frmRechercheCompteGL(null, true);
            frm.ShowDialog();

            if (frm.CompteSelectionne == null) return;
            txtCompte.Text = frm.CompteSelectionne.Numero;
            txtCompte.Modified = true;
            txtCompte_Validating(null, null);
        }
        #endregion Compte

        #region Débit
        //---------------------------------------------
        //Débit
        //---------------------------------------------

        private void txtDebit_Validating(object sender, CancelEventArgs e)
        {
            if (!txtDebit.Modified) return;

            if (string.IsNullOrWhiteSpace(txtDebit.Text)) return;
            decimal montant = Methodes.champDecimal(txtDebit.Text.Trim());
            if (montant < 0) montant = 0;
            if (montant > 0) txtCredit.ResetText();
            txtDebit.Text = montant.ToString("N2");
            txtDebit.Modified = false;
        }

        #endregion Débit

        #region Crédit
        //---------------------------------------------
        //Crédit
        //---------------------------------------------

        private void txtCredit_Validating(object sender, CancelEventArgs e)
        {
            if (!txtCredit.Modified) return;

            if (string.IsNullOrWhiteSpace(txtCredit.Text)) return;
            decimal montant = Methodes.champDecimal(txtCredit.Text.Trim());
            if (montant < 0) montant = 0;
            if (montant > 0) txtDebit.ResetText();
            txtCredit.Text = montant.ToString("N2");
            txtCredit.Modified = false;
        }

        #endregion Crédit

        #region Button Click
        //---------------------------------------------
        //Button Click
        //---------------------------------------------

        private void btnReinitialiserLigne_Click(object sender, EventArgs e)
        {
            txtCompte.ResetText();
            lblDescriptionCompte.ResetText();
            txtDebit.ResetText();
            txtCredit.ResetText();
            txtCompte.Focus();
            detailEnCours = null;
        }

        /// <summary>
        /// Adds the typed line, or rewrites detailEnCours when set, after checking the account and
        /// the amount. In a cheque the bank line is then recalculated; finally the grid is rebuilt,
        /// the boxes cleared and the entry marked as modified. The tax action calls this directly
        /// after filling the boxes, once per line.
        /// </summary>
        private void btnAjouterLigne_Click(object sender, EventArgs e)
        {
            Entites.Parametre.Comptabilite param_comp = new Entites.Parametre.Comptabilite();
            // The blocked list is built here from the receivables (their receivable and deposit
            // accounts) and the payables, and only when BloquerCompteControle is on;
            // txtCompte_Validating takes its list from MethodesComptabilite.GetLstCompteControle
            // instead.
            List<int> lstCompteNePourraitPasEtreModifier = new List<int>();

            //Validation pour le contrôle
            if (param_comp.BloquerCompteControle)
            {
                foreach (Recevable recv in Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables(true))
                {
                    lstCompteNePourraitPasEtreModifier.Add(recv.IdCompteARecevoir);
                    lstCompteNePourraitPasEtreModifier.Add(recv.IdCompteDepot);
                }

                foreach (Payable pay in Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(true))
                {
                    lstCompteNePourraitPasEtreModifier.Add(pay.IdCompteAPayer);
                }
            }

            // An empty account box is only highlighted, with no message.
            if (string.IsNullOrWhiteSpace(txtCompte.Text))
            {
                txtCompte.BackColor = Util.GetCouleurTextbox;
                txtCompte.Focus();
                return;
            }

            //Validation de la clé primaire
            CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompte.Text.Trim());
            if (compte == null)
            {
                txtCompte.BackColor = Util.GetCouleurTextbox;
                txtCompte.Focus();
                txtCompte.SelectAll();
                return;
            }
            else if (!compte.Actif)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = "This account is inactive";
                else msg = "Ce compte est inactif";
                MessageBox.Show(msg, "Attention");
                txtCompte.BackColor = Util.GetCouleurTextbox;
                txtCompte.Focus();
                txtCompte.SelectAll();
                return;
            }
            else if (param_comp.BloquerCompteControle && lstCompteNePourraitPasEtreModifier.Exists(c => c == compte.IdCompteGL))
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = "You can not write to a control account";
                else msg = "Vous ne pouvez pas effectuer une écriture dans un compte de contrôle";
                MessageBox.Show(msg, "Attention");
                return;
            }

            // At least one of the two boxes must hold a positive amount.
            if (Methodes.champDecimal(txtDebit.Text) <= decimal.Zero && Methodes.champDecimal(txtCredit.Text) <= decimal.Zero)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = "You must enter an amount in the column \"Debit\" or \"Credit\"";
                else msg = "Vous devez saisir un montant dans la colonne « Débit » ou « Crédit »";
                MessageBox.Show(msg, "Attention");
                txtDebit.Focus();
                return;
            }

            // Moving an edited line to another account first lists the bank reconciliations that
            // contain it and, after a Yes, removes it from them; answering No leaves everything
            // unchanged. A line kept on the same account is not checked.
            if (detailEnCours != null && detailEnCours.IdCompte != compte.IdCompteGL)
            {
                List<ConciliationBancaire> lstConciliation = Entites.Singleton.GetInstance.GetDatabase.GetConciliationBancaire.GetConciliationParDetailEcriture(detailEnCours.IdDetail);
                if (lstConciliation.Count > 0)
                {
                    string msg;
                    if (RENSATIX.Langue.IsAnglais()) msg = "Please note, this entry will be deleted from these reconciliations : ";
                    else msg = "Attention, cette écriture sera supprimée des conciliations suivantes : ";
                    msg = msg + Environment.NewLine + Environment.NewLine;
                    bool premier = true;
                    lstConciliation.ForEach(c =>
                    {
                        if (!premier) msg = msg + ", ";
                        msg = msg + c.Date.ToShortDateString() + " " + c.Compte;
                        premier = false;
                    });
                    msg = msg + Environment.NewLine + Environment.NewLine;
                    if (RENSATIX.Langue.IsAnglais()) msg = msg + "Do you wish to continue ?";
                    else msg = msg + "Désirez-vous continuer ?";
                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                    detailEnCours.RetirerDesConciliations();
                }
            }

            if (lstDetails == null) lstDetails = new List<EcritureComptable.Detail>();
            // Credit wins when the credit box holds a positive amount; otherwise the line is a
            // debit. Example: debit empty and credit 50.00 gives a 50.00 credit line.
            EcritureComptable.Detail.DebitCredit debitCredit = EcritureComptable.Detail.DebitCredit.debit;
            if (Methodes.champDecimal(txtCredit.Text) > decimal.Zero) debitCredit = EcritureComptable.Detail.DebitCredit.credit;
            decimal montant = 0;
            if (debitCredit == EcritureComptable.Detail.DebitCredit.debit) montant = Methodes.champDecimal(txtDebit.Text.Trim());
            else if (debitCredit == EcritureComptable.Detail.DebitCredit.credit) montant = Methodes.champDecimal(txtCredit.Text.Trim());

            if (detailEnCours != null)
            {
                detailEnCours.IdCompte = compte.IdCompteGL;
                detailEnCours.EcritureDebitCredit = debitCredit;
                detailEnCours.SetMontant(montant, debitCredit, compte.CategorieDuCompte);
                // Any foreign-currency amount of the edited line is dropped; the typed amount is
                // the one kept.
                detailEnCours.MtnDeviseEtrangere = null;
                detailEnCours.Compte = compte.Numero;
                detailEnCours.DescriptionCompte = compte.Description;
            }
            else
            {
                // A new line's Ordre is one more than the number of detail lines. Example: with
                // three detail lines the new one gets Ordre 4. Lines flagged supprimer are not
                // counted.
                EcritureComptable.Detail detail = new EcritureComptable.Detail(0, 0, compte.IdCompteGL, 0, debitCredit, lstDetails.Count(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail) + 1, null, compte.Numero, compte.Description, EcritureComptable.Detail.TypeLigne.detail);
                detail.SetMontant(montant, debitCredit, compte.CategorieDuCompte);
                lstDetails.Add(detail);
            }

            if (chkCheque.Checked)
            {
                EcritureComptable.Detail detail = lstDetails.Find(d => d.Ordre == 1);
                // When a cheque is being entered and the line with Ordre 1 is a bank account, its
                // credit is forced to (all debits − all other credits), so the entry always
                // balances. Example: debits 115.00, other credits 0 → bank credit 115.00.
                CompteGL compteCheque = detail != null ? Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(detail.IdCompte) : null;

                decimal debit = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(d => d.GetMontant(true));
                decimal credit = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.Ordre != 1 && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(d => d.GetMontant(true));

                // Nothing is recalculated when no line has Ordre 1 or its account is not a bank
                // account.
                if (compteCheque != null && compteCheque.CompteBancaire) detail.SetMontant(debit - credit, EcritureComptable.Detail.DebitCredit.credit, compteCheque.CategorieDuCompte);
            }

            // Rebuilding the grid also recomputes the total row from the updated lines.
            RemplirTbl(false);
            // Clearing the boxes also resets detailEnCours, so each call handles one line.
            btnReinitialiserLigne_Click(null, null);
            txtNumero.Enabled = false;
            btnRechercherEcriture.Enabled = false;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }
        #endregion Button Click

        #region Evenement divers
        //---------------------------------------------
        //Evenement divers
        //---------------------------------------------

        private void dgvEcritures_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Shows the total row's debit, credit and imbalance cells in bold.
        /// </summary>
        private void dgvEcritures_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex <= -1 || lstDetails == null || e.RowIndex >= lstDetails.Count) return;
            if (lstDetails[e.RowIndex].TypeDeLigne == EcritureComptable.Detail.TypeLigne.total && (dgvEcritures.Columns[e.ColumnIndex].Name == "ColDebit" || dgvEcritures.Columns[e.ColumnIndex].Name == "ColCredit" || dgvEcritures.Columns[e.ColumnIndex].Name == "ColSupprimer")) e.CellStyle.Font = bFont;
        }

        /// <summary>
        /// Runs when dtpDate reports a valid date. A date with no period only shows a message and
        /// keeps the date. A closed period is refused only for a new entry, whose date goes back to
        /// today; a loaded entry keeps the date and Validation then stops its save. Otherwise the
        /// period's Ordre is shown and the entry marked as modified.
        /// </summary>
        private void dtpDate_DateValide(object sender, EventArgs e)
        {
            dtpDate.txtDate.BackColor = SystemColors.Window;

            RENSATIX.Comptabilite.Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date);
            if (periode == null)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                else msg = "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
                MessageBox.Show(msg, "Attention");
            }
            else if (ecritureEnCours == null && periode != null && periode.Fermer)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = string.Format("This period {0} - {1} is closed", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                else msg = string.Format("Cette période {0} - {1} est fermé", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                MessageBox.Show(msg, "Attention");
                dtpDate.txtDate.Focus();
                dtpDate.txtDate.SelectAll();
                dtpDate.Date = DateTime.Now;
            }
            else
            {
                if (periode != null) lblPeriode.Text = periode.Ordre.ToString();

                txtNumero.Enabled = false;
                btnRechercherEcriture.Enabled = false;
                isModify = true;
                qitmEnregistrer.Enabled = true;
            }
        }

        /// <summary>
        /// Does nothing when e.Expanded is set; the item also opens a sub-menu holding
        /// qitmEnregistrerEtDepense, and saving happens on a plain activation.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (e.Expanded) return;
            Enregistrer(true);
        }

        /// <summary>
        /// Lets only digits and control keys such as Backspace into the cheque number.
        /// </summary>
        private void txtNumeroCheque_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)) e.Handled = true;
        }

        /// <summary>
        /// Loads the double-clicked detail line into the entry boxes so btnAjouterLigne_Click
        /// rewrites it. The grid selects one whole row at a time, so the selected row is the
        /// clicked one. A cheque's bank line, a closed period for the date on screen, and
        /// cancelled, opening, closed-period or transfer entries are refused, some with a message
        /// and some silently.
        /// </summary>
        private void dgvEcritures_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || lstDetails == null || dgvEcritures.SelectedRows.Count != 1) return;
            if (lstDetails[dgvEcritures.SelectedRows[0].Index].TypeDeLigne != EcritureComptable.Detail.TypeLigne.detail) return;

            if (chkCheque.Checked && lstDetails[dgvEcritures.SelectedRows[0].Index].Ordre == 1)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = "You can not change the bank account";
                else msg = "Vous ne pouvez pas modifier le compte bancaire";
                MessageBox.Show(msg, "Attention");
                return;
            }

            RENSATIX.Comptabilite.Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date);
            if (periode != null && periode.Fermer)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = string.Format("This period {0} - {1} is closed", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                else msg = string.Format("Cette période {0} - {1} est fermé", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                MessageBox.Show(msg, "Attention");
                return;
            }

            if (ecritureEnCours != null)
            {
                if (ecritureEnCours.Annule) return;
                if (ecritureEnCours.TypeEcriture == EcritureComptable.TypeEcritureComptable.ecritureOuverture) return;
                if (Entites.Singleton.GetInstance.GetDatabase.GetExercice.PeriodeFerme(ecritureEnCours.IdPeriode)) return;
                if (ecritureEnCours.TypeEcriture == EcritureComptable.TypeEcritureComptable.transfertClient)
                {
                    string msg;
                    if (RENSATIX.Langue.IsAnglais()) msg = "You must go through the customer module in order to modify the entity to which this entry refers";
                    else msg = "Vous devez passer par le module client afin de modifier l'entité auquel cette écriture fait référence";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
                else if (ecritureEnCours.TypeEcriture == EcritureComptable.TypeEcritureComptable.transfertFournisseur)
                {
                    string msg;
                    if (RENSATIX.Langue.IsAnglais()) msg = "You must go through the supplier module in order to modify the entity to which this entry refers";
                    else msg = "Vous devez passer par le module fournisseur afin de modifier l'entité auquel cette écriture fait référence";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
            }

            detailEnCours = lstDetails[dgvEcritures.SelectedRows[0].Index];
            txtCompte.Text = detailEnCours.Compte;
            lblDescriptionCompte.Text = detailEnCours.DescriptionCompte;
            if (detailEnCours.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
            {
                // A positive MtnDeviseEtrangere is shown instead of GetMontant(true). Example: a
                // debit line with MtnDeviseEtrangere 80.00 shows 80.00; with null or 0 it shows
                // GetMontant(true).
                txtDebit.Text = (detailEnCours.MtnDeviseEtrangere ?? 0) > 0 ? detailEnCours.MtnDeviseEtrangere.Value.ToString("N2") : detailEnCours.GetMontant(true).ToString("N2");
                txtCredit.ResetText();
            }
            else if (detailEnCours.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
            {
                txtCredit.Text = (detailEnCours.MtnDeviseEtrangere ?? 0) > 0 ? detailEnCours.MtnDeviseEtrangere.Value.ToString("N2") : detailEnCours.GetMontant(true).ToString("N2");
                txtDebit.ResetText();
            }
        }

        /// <summary>
        /// Deletes a detail line when its delete-column cell is clicked, after the same refusals as
        /// editing and a confirmation. A line never saved is removed from the list; a saved one is
        /// flagged supprimer so Enregistrer deletes it and the grid shows it in grey. Remaining
        /// lines keep their Ordre values.
        /// </summary>
        private void dgvEcritures_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || lstDetails == null || dgvEcritures.SelectedRows.Count != 1 || lstDetails[dgvEcritures.SelectedRows[0].Index].TypeDeLigne != EcritureComptable.Detail.TypeLigne.detail || dgvEcritures.Columns[e.ColumnIndex].Name != "ColSupprimer") return;
            string msg;

            if (chkCheque.Checked && lstDetails[dgvEcritures.SelectedRows[0].Index].Ordre == 1)
            {
                if (RENSATIX.Langue.IsAnglais()) msg = "You can not delete the bank account";
                else msg = "Vous ne pouvez pas supprimer le compte bancaire";
                MessageBox.Show(msg, "Attention");
                return;
            }

            RENSATIX.Comptabilite.Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date);
            if (periode != null && periode.Fermer)
            {
                if (RENSATIX.Langue.IsAnglais()) msg = string.Format("This period {0} - {1} is closed", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                else msg = string.Format("Cette période {0} - {1} est fermé", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                MessageBox.Show(msg, "Attention");
                return;
            }

            if (ecritureEnCours != null)
            {
                if (ecritureEnCours.Annule) return;
                if (ecritureEnCours.TypeEcriture == EcritureComptable.TypeEcritureComptable.ecritureOuverture) return;
                if (Entites.Singleton.GetInstance.GetDatabase.GetExercice.PeriodeFerme(ecritureEnCours.IdPeriode)) return;
                if (ecritureEnCours.TypeEcriture == EcritureComptable.TypeEcritureComptable.transfertClient)
                {
                    if (RENSATIX.Langue.IsAnglais()) msg = "You must go through the customer module in order to delete the entity to which this entry refers";
                    else msg = "Vous devez passer par le module client afin de détruire l'entité auquel cette écriture fait référence";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
                else if (ecritureEnCours.TypeEcriture == EcritureComptable.TypeEcritureComptable.transfertFournisseur)
                {
                    if (RENSATIX.Langue.IsAnglais()) msg = "You must go through the supplier module in order to delete the entity to which this entry refers";
                    else msg = "Vous devez passer par le module fournisseur afin de détruire l'entité auquel cette écriture fait référence";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
            }

            if (RENSATIX.Langue.IsAnglais()) msg = "Do you want to delete this entry?";
            else msg = "Désirez-vous supprimer cette entrée?";
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            if (lstDetails[dgvEcritures.SelectedRows[0].Index].IdDetail <= 0) lstDetails.RemoveAt(dgvEcritures.SelectedRows[0].Index);
            else lstDetails[dgvEcritures.SelectedRows[0].Index].TypeDeLigne = EcritureComptable.Detail.TypeLigne.supprimer;

            // In a cheque the bank line is recalculated as debits minus the other credits, here
            // taking a positive MtnDeviseEtrangere in place of GetMontant(true). Example: debits
            // 100.00 and 15.00 with the 15.00 line deleted leave a bank credit of 100.00.
            if (chkCheque.Checked)
            {
                EcritureComptable.Detail detail = lstDetails.Find(d => d.Ordre == 1);
                CompteGL compteCheque = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(detail.IdCompte);

                decimal debit = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(d => (d.MtnDeviseEtrangere ?? 0) > 0 ? d.MtnDeviseEtrangere.Value : d.GetMontant(true));
                decimal credit = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.Ordre != 1 && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(d => (d.MtnDeviseEtrangere ?? 0) > 0 ? d.MtnDeviseEtrangere.Value : d.GetMontant(true));

                detail.SetMontant(debit - credit, EcritureComptable.Detail.DebitCredit.credit, compteCheque.CategorieDuCompte);
            }

            RemplirTbl(false);
            txtNumero.Enabled = false;
            btnRechercherEcriture.Enabled = false;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Offers to save before closing; when the save fails the close is cancelled so the edits
        /// stay, while No closes without saving.
        /// </summary>
        private void frmEcritureComptable_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = string.Format("Some changes have been made to the current entry (# {0}). Do you want to save?", ecritureEnCours != null ? ecritureEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else msg = string.Format("Certaines modifications ont été apporté à l'écriture en cours (# {0}). Désirez-vous enregistrer?", ecritureEnCours != null ? ecritureEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true)) e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Warns when the typed cheque number is already used on the bank account of the first bank
        /// credit line; the loop stops at that line. The warning does not cancel validation, and
        /// Validation repeats the check on save. Modified is cleared on every path except an empty
        /// box.
        /// </summary>
        private void txtNumeroCheque_Validating(object sender, CancelEventArgs e)
        {
            if (!txtNumeroCheque.Modified) return;

            if (string.IsNullOrWhiteSpace(txtNumeroCheque.Text)) return;
            if (lstDetails != null)
            {
                foreach (EcritureComptable.Detail ecritureDetail in lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit))
                {
                    CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(ecritureDetail.IdCompte);
                    if (compte.CompteBancaire)
                    {
                        if (Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.NumeroChequeUtilise(ecritureEnCours != null ? ecritureEnCours.IdEcritureComptable : 0, 0, 0, compte.IdCompteGL, Convert.ToInt32(txtNumeroCheque.Text.Trim())))
                        {
                            string msg;
                            if (RENSATIX.Langue.IsAnglais()) msg = "This check has already been used";
                            else msg = "Ce chèque a déjà été utilisé";
                            MessageBox.Show(msg, "Attention");
                            txtNumeroCheque.Focus();
                            txtNumeroCheque.SelectAll();
                        }
                        break;
                    }
                }
            }
            txtNumeroCheque.Modified = false;
        }

        #endregion Evenement divers        

        #region Extensions

        /// <summary>
        /// Opens the entry search and loads the chosen entry through txtNumero_Validating, which
        /// also offers to save pending edits.
        /// </summary>
        private void btnRechercherEcriture_Click(object sender, EventArgs e)
        {
            frmRechercheEcritureComptable frm = new frmRechercheEcritureComptable(frmRechercheEcritureComptable.AppelePar.ecriture);
            frm.ShowDialog();

            if (frm.EcritureSelectionnee == null) return;
            txtNumero.Text = frm.EcritureSelectionnee.Numero.ToString();
            txtNumero.Modified = true;
            txtNumero_Validating(null, null);
        }

        /// <summary>
        /// Deletes the loaded entry after a confirmation, unless the period covering its date is
        /// closed or it is a transfer entry. The period is found from the entry's date, not from
        /// IdPeriode. ViderEcran resets isModify, so unsaved edits are dropped without a save
        /// prompt.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (ecritureEnCours == null) return;

            string msg;
            RENSATIX.Comptabilite.Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(ecritureEnCours.Date);
            if (periode.Fermer)
            {
                if (RENSATIX.Langue.IsAnglais()) msg = string.Format("This period {0} - {1} is closed. You can not delete this entry.", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                else msg = string.Format("Cette période {0} - {1} est fermé. Vous ne pouvez pas supprimer cette écriture.", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                MessageBox.Show(msg, "Attention");
                return;
            }
            else if (ecritureEnCours.TypeEcriture == EcritureComptable.TypeEcritureComptable.transfertClient)
            {
                if (RENSATIX.Langue.IsAnglais()) msg = "You must go through the customer module in order to delete the entity to which this entry refers";
                else msg = "Vous devez passer par le module client afin de détruire l'entité auquel cette écriture fait référence";
                MessageBox.Show(msg, "Attention");
                return;
            }
            else if (ecritureEnCours.TypeEcriture == EcritureComptable.TypeEcritureComptable.transfertFournisseur)
            {
                if (RENSATIX.Langue.IsAnglais()) msg = "You must go through the supplier module in order to delete the entity to which this entry refers";
                else msg = "Vous devez passer par le module fournisseur afin de détruire l'entité auquel cette écriture fait référence";
                MessageBox.Show(msg, "Attention");
                return;
            }

            if (RENSATIX.Langue.IsAnglais()) msg = "Do you want to delete this entry?";
            else msg = "Désirez-vous supprimer cette écriture?";
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            ecritureEnCours.Delete();
            ViderEcran(string.Empty);
        }

        /// <summary>
        /// Reverses the loaded entry into today's period. The entry is reloaded to read a fresh
        /// Renverser flag, and an entry already reversed is refused. Transfer entries are sent back
        /// to their own module.
        /// </summary>
        private void qitmRenverser_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (ecritureEnCours == null) return;

            //On valide si la période est fermé
            RENSATIX.Comptabilite.Exercice.Periode periodeActuel = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(ecritureEnCours.IdPeriode);
            // While the entry's own period is open it is saved first with the screen kept, so the
            // reversal copies the lines now shown; that save comes before the checks and the
            // confirmation and stays even when the answer is No. A closed period skips the save,
            // which Validation would refuse.
            if (!periodeActuel.Fermer && !Enregistrer(false)) return;

            ecritureEnCours = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetEcritureParId(ecritureEnCours.IdEcritureComptable);

            string msg;
            if (ecritureEnCours.Renverser)
            {
                if (RENSATIX.Langue.IsAnglais()) msg = "This entry has already been reversed";
                else msg = "Cette ecriture a déjà été renversé";
                MessageBox.Show(msg, "Attention");
                return;
            }

            // The reversal goes into the period covering today, which must exist and be open,
            // whatever the period of the original entry.
            RENSATIX.Comptabilite.Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(DateTime.Now);
            if (periode == null)
            {
                if (RENSATIX.Langue.IsAnglais()) msg = "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                else msg = "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
                MessageBox.Show(msg, "Attention");
                return;
            }

            if (periode.Fermer)
            {
                if (RENSATIX.Langue.IsAnglais()) msg = string.Format("This period {0} - {1} is closed", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                else msg = string.Format("Cette période {0} - {1} est fermé", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                MessageBox.Show(msg, "Attention");
                return;
            }

            if (ecritureEnCours.TypeEcriture == EcritureComptable.TypeEcritureComptable.transfertClient)
            {
                if (RENSATIX.Langue.IsAnglais()) msg = "You must go through the customer module in order to reverse the entity to which this entry refers";
                else msg = "Vous devez passer par le module client afin de renverser l'entité auquel cette écriture fait référence";
                MessageBox.Show(msg, "Attention");
                return;
            }
            else if (ecritureEnCours.TypeEcriture == EcritureComptable.TypeEcritureComptable.transfertFournisseur)
            {
                if (RENSATIX.Langue.IsAnglais()) msg = "You must go through the supplier module in order to reverse the entity to which this entry refers";
                else msg = "Vous devez passer par le module fournisseur afin de renverser l'entité auquel cette écriture fait référence";
                MessageBox.Show(msg, "Attention");
                return;
            }

            if (RENSATIX.Langue.IsAnglais()) msg = "Do you want to reverse this entry?";
            else msg = "Désirez-vous renverser cette écriture?";
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            RenverserEcriture(periode);
            ViderEcran(string.Empty);
        }

        /// <summary>
        /// Switches the cheque layout on or off. For a new entry, checking the box also makes the
        /// bank account from GetCompteBancaire the line with Ordre 1, filling the next cheque
        /// number when a new bank line is added and the number box is empty. A loaded entry only
        /// gets the layout and the cancel item.
        /// </summary>
        private void chkCheque_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCheque.Checked)
            {
                pnlEcriture.Location = new Point(6, 336);
                pnlEcriture.Size = new Size(1076, 246);
                grpCheque.Visible = true;
                qitmImprimerCheque.Visible = true;

                if (ecritureEnCours == null)
                {
                    this.Text = RENSATIX.Langue.IsAnglais() ? "Entry - Check" : "Écriture comptable - Chèque";
                    if (lstDetails == null) lstDetails = new List<EcritureComptable.Detail>();

                    CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteBancaire();
                    if (compte != null && !lstDetails.Exists(d => d.IdCompte == compte.IdCompteGL))
                    {
                        //Permet de récupérer la prochaine séquence numérique d'un chèque
                        if (string.IsNullOrWhiteSpace(txtNumeroCheque.Text)) txtNumeroCheque.Text = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetProchainNumeroCheque(compte.IdCompteGL).ToString();

                        // Existing lines move down one place so the bank line can take Ordre 1. It
                        // is appended to the list, so the grid shows it just above the total;
                        // btnAjouterLigne_Click and the delete handler later recompute its credit
                        // from the other lines.
                        lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail).ForEach(d => d.Ordre += 1);
                        EcritureComptable.Detail detail = new EcritureComptable.Detail(0, 0, compte.IdCompteGL, 0, EcritureComptable.Detail.DebitCredit.credit, 1, 0, compte.Numero, compte.Description, EcritureComptable.Detail.TypeLigne.detail);
                        lstDetails.Add(detail);
                        RemplirTbl(false);
                    }
                    else if (compte != null && lstDetails.Exists(d => d.IdCompte == compte.IdCompteGL))
                    {
                        // When the bank account is already among the lines, every line moves down
                        // one, the bank line is set to 1 and the list sorted by Ordre. Example:
                        // expense 1 and bank 2 become expense 2 and bank 3, then bank 1 and
                        // expense 2, with the bank line first. The cheque number is not filled in
                        // this case.
                        lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail).ForEach(d => d.Ordre += 1);
                        lstDetails.Find(d => d.IdCompte == compte.IdCompteGL).Ordre = 1;
                        lstDetails = lstDetails.OrderBy(d => d.Ordre).ToList();
                        RemplirTbl(false);
                    }

                    txtNumeroCheque.Focus();
                    // A new cheque has nothing to cancel yet.
                    qitmAnnulerCheque.Enabled = false;
                }
                else qitmAnnulerCheque.Enabled = true;
            }
            else
            {
                // Unchecking keeps the bank line in lstDetails; it only hides the panel and clears
                // the payee fields.
                grpCheque.Visible = false;
                qitmImprimerCheque.Visible = false;
                pnlEcriture.Location = new Point(6, 204);
                pnlEcriture.Size = new Size(1076, 378);
                if (ecritureEnCours == null) this.Text = RENSATIX.Langue.IsAnglais() ? "Entry" : "Écriture comptable";
                ReinitialiserChampCheque();
            }
        }

        private void txtCommentaire_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) e.Handled = true;
        }

        /// <summary>
        /// Rebinds the province list for the chosen country, with autocomplete names in the
        /// interface language. Clearing the country (index -1) leaves the previous province list in
        /// place. Binding a new list replaces any province chosen before, which is why callers set
        /// the country before the province.
        /// </summary>
        private void cmbPays_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPays.SelectedIndex <= -1) return;
            List<RENSATIX.Comptabilite.Province> lstProvinces = Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetLstProvincesParPays(Convert.ToInt32(cmbPays.SelectedValue));
            cmbProvince.DisplayMember = RENSATIX.Langue.IsAnglais() ? "NomAn" : "NomFr"; ;
            cmbProvince.ValueMember = "IdProvince";
            cmbProvince.DataSource = lstProvinces;
            AutoCompleteStringCollection sourceProvince = new AutoCompleteStringCollection();
            sourceProvince.AddRange(RENSATIX.Langue.IsAnglais() ? lstProvinces.Select(p => p.NomAn).ToArray() : lstProvinces.Select(p => p.NomFr).ToArray());
            cmbProvince.AutoCompleteCustomSource = sourceProvince;
        }

        /// <summary>
        /// Rewrites a changed, non-empty phone number through Methodes.formatTelephone.
        /// </summary>
        private void txtTelephone_Validating(object sender, CancelEventArgs e)
        {
            if (!txtTelephone.Modified) return;
            if (string.IsNullOrWhiteSpace(txtTelephone.Text)) return;

            txtTelephone.Text = Methodes.formatTelephone(txtTelephone.Text.Trim());
            txtTelephone.Modified = false;
        }

        /// <summary>
        /// Creates a template from the current entry. A loaded entry that already has one is
        /// refused with a note, and a description is required. After a Yes the entry is saved with
        /// the screen kept, creating it when new; its number is read back, from ecritureEnCours set
        /// by that save, and a Modele row linked to the entry's id is inserted.
        /// </summary>
        private void qitmEnregistrerModele_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            string msg;
            if (ecritureEnCours != null && ecritureEnCours.ModeleExist())
            {
                if (RENSATIX.Langue.IsAnglais()) msg = "A model already exists for this entry. When you save an entry, his template changes to reflect the new changes.";
                else msg = "Un modèle existe déjà pour cette écriture. Lorsque vous enregistrez une écriture, son modèle se modifie afin de reflèter les nouveaux changements.";
                MessageBox.Show(msg, "Attention");
            }
            else if (string.IsNullOrWhiteSpace(txtDescription.Text))
            {
                if (RENSATIX.Langue.IsAnglais()) msg = "You must enter a description";
                else msg = "Vous devez saisir une description";
                MessageBox.Show(msg, "Attention");
            }
            else
            {
                if (RENSATIX.Langue.IsAnglais()) msg = "*** Warning, a template is generated from an existing entry. If the current entry does not exist, it will be created. Do you want to create a template from this current entry?";
                else msg = "*** Attention, un modèle est généré à partir d'une écriture existante. Si l'écriture en cours n'existe pas elle sera créée. Désirez-vous créer un modèle à partir de l'écriture en cours?";
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                if (!Enregistrer(false)) return;
                int numero = Convert.ToInt32(string.IsNullOrWhiteSpace(txtNumero.Text) ? 0.ToString() : txtNumero.Text.Trim());
                if (ecritureEnCours != null) numero = ecritureEnCours.Numero;
                EcritureComptable ecriture = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetEcritureParNumero(numero);
                EcritureComptable.Modele modele = new EcritureComptable.Modele(0, ecriture.IdEcritureComptable);
                modele.Insert();
                if (RENSATIX.Langue.IsAnglais()) msg = "Template saved";
                else msg = "Modèle enregistré";
                MessageBox.Show(msg, "Attention");
            }
        }

        /// <summary>
        /// Starts a new entry from a template. The template is picked first, then pending edits are
        /// offered for saving; the form is cleared and the template's description and display lines
        /// copied with entry and line ids set to 0, so Enregistrer inserts them as new lines of a
        /// new entry. Assigning the description fires TextChangedEvent, which marks the new entry
        /// as modified.
        /// </summary>
        private void qitmImporterModele_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmRechercheEcritureComptable frm = new frmRechercheEcritureComptable(frmRechercheEcritureComptable.AppelePar.modele);
            frm.ShowDialog();

            if (frm.EcritureSelectionnee == null) return;
            if (isModify)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = string.Format("Some changes have been made to the current entry (# {0}). Do you want to save?", ecritureEnCours != null ? ecritureEnCours.Numero.ToString() : txtNumero.Text.Trim());
                else msg = string.Format("Certaines modifications ont été apporté à l'écriture en cours (# {0}). Désirez-vous enregistrer?", ecritureEnCours != null ? ecritureEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true)) return;
                }
            }

            ViderEcran(string.Empty);
            EcritureComptable ecriture = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetEcritureParId(frm.EcritureSelectionnee.IdEcritureComptable);
            txtDescription.Text = ecriture.Description;
            lstDetails = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetLstDetailParEcriturePourAffichage(ecriture.IdEcritureComptable);
            lstDetails.ForEach(d =>
            {
                d.IdEcriture = 0;
                d.IdDetail = 0;
            });

            if (ecriture.TypeEcriture == EcritureComptable.TypeEcritureComptable.cheque)
            {
                // The handler is detached while checking the box so it neither adds another bank
                // line nor renumbers the copied lines, which already hold their bank line; the
                // layout it would apply is set by hand below.
                chkCheque.CheckedChanged -= chkCheque_CheckedChanged;
                chkCheque.Checked = true;
                chkCheque.CheckedChanged += chkCheque_CheckedChanged;
                pnlEcriture.Location = new Point(6, 336);
                pnlEcriture.Size = new Size(1076, 246);
                grpCheque.Visible = true;

                EcritureComptable.Cheque cheque = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetChequeParEcriture(ecriture.IdEcritureComptable);
                txtNom.Text = cheque.Nom;
                txtPersRess.Text = cheque.PersRess;
                txtAdresse.Text = cheque.Adresse;
                txtVille.Text = cheque.Ville;
                cmbPays.SelectedValue = cheque.IdPays;
                cmbProvince.SelectedValue = cheque.IdProvince;
                txtCodePostal.Text = cheque.CodePostal;
                txtTelephone.Text = cheque.Telephone;
                txtCommentaire.Text = cheque.Commentaire;

                // The cheque number is the next one for the first bank account found among the
                // copied lines, not the template's own number.
                foreach (EcritureComptable.Detail detail in lstDetails)
                {
                    if (Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.EstCompteBancaire(detail.IdCompte))
                    {
                        txtNumeroCheque.Text = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetProchainNumeroCheque(detail.IdCompte).ToString();
                        break;
                    }
                }
            }

            RemplirTbl(false);
        }

        /// <summary>
        /// Adds tax lines, or splits taxes out of the existing lines, for the tax group chosen in
        /// frmExtraireTaxe. Taxes paid work on the debit side and taxes collected on the credit
        /// side. Every line goes through btnAjouterLigne_Click, so each one is checked, counted in
        /// the total and, in a cheque, reflected in the bank line.
        /// </summary>
        private void btnExtraireTaxe_Click(object sender, EventArgs e)
        {
            if (lstDetails == null || lstDetails.Count(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail) <= 0)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = "Your entry is empty";
                else msg = "Votre écriture est vide";
                MessageBox.Show(msg, "Attention");
                txtCompte.Focus();
                return;
            }

            frmExtraireTaxe frm = new frmExtraireTaxe(frmExtraireTaxe.AppelePar.comptabilite);
            frm.ShowDialog();
            if (frm.ActionPosee == frmExtraireTaxe.ActionPose.aucune) return;

            EcritureComptable.Detail.DebitCredit debitCredit = frm.ParametreSelectionne == frmExtraireTaxe.Parametre.taxePaye ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit;
            decimal taxe;
            // total is the total line built by the last RemplirTbl. Each btnAjouterLigne_Click
            // call replaces it in the list, but this variable keeps the old object, so every tax
            // in ajouterTaxe is computed on the total before any tax line was added.
            EcritureComptable.Detail total = lstDetails.Find(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total);

            RENSATIX.Comptabilite.Taxe.Groupe groupeTaxe = frm.GroupeTaxeSelectionne;
            switch (frm.ActionPosee)
            {
                case frmExtraireTaxe.ActionPose.ajouterTaxe:
                    {
                        foreach (RENSATIX.Comptabilite.Taxe taxeCourante in groupeTaxe.LstTaxes)
                        {
                            // Example: TotalDebit 200.00 with rates 0.05 and 0.09975 gives tax
                            // lines of 10.00 and 19.95, each rounded to cents with midpoint values
                            // rounded away from zero.
                            taxe = Math.Round(Math.Abs(debitCredit == EcritureComptable.Detail.DebitCredit.debit ? total.TotalDebit * taxeCourante.Taux : total.TotalCredit * taxeCourante.Taux), 2, MidpointRounding.AwayFromZero);
                            CompteGL compte;
                            if (frm.ParametreSelectionne == frmExtraireTaxe.Parametre.taxePaye) compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(taxeCourante.IdComptePaye);
                            else compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(taxeCourante.IdComptePercue);
                            txtCompte.Text = compte.Numero;
                            if (debitCredit == EcritureComptable.Detail.DebitCredit.debit) txtDebit.Text = taxe.ToString();
                            else txtCredit.Text = taxe.ToString();
                            btnAjouterLigne_Click(null, null);
                        }
                    }
                    break;

                case frmExtraireTaxe.ActionPose.extraireTaxe:
                    {
                        // The divisor is 1 plus the sum of the rates, so dividing a tax-included
                        // amount gives the amount before tax. Example: rates 0.05 and 0.09975 give
                        // 1.14975.
                        decimal diviseur = 0;
                        foreach (RENSATIX.Comptabilite.Taxe taxeCourante in groupeTaxe.LstTaxes) diviseur += taxeCourante.Taux;
                        diviseur += 1;

                        Dictionary<int, decimal> dctTaxe = new Dictionary<int, decimal>();
                        foreach (RENSATIX.Comptabilite.Taxe taxeCourante in groupeTaxe.LstTaxes) dctTaxe.Add(taxeCourante.IdTaxe, 0);

                        // Each line on the chosen side, in Ordre, is reduced by its rounded taxes,
                        // and the taxes are summed per rate for the tax lines created afterwards.
                        // The loop walks the separate list returned by FindAll, so lines added
                        // during it do not join it.
                        foreach (EcritureComptable.Detail detail in lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == debitCredit).OrderBy(d => d.Ordre))
                        {
                            // Example: a 114.98 line gives 114.98 / 1.14975 ≈ 100.0043, rounded to
                            // 100.00; taxes 5.00 and 9.975 rounded to 9.98 total 14.98, and the
                            // line becomes 114.98 − 14.98 = 100.00. Reducing by the taxes rather
                            // than setting the rounded net keeps the side's total unchanged once
                            // the tax lines are added.
                            decimal mtnHorsTaxe = Math.Round(detail.GetMontant(true) / diviseur, 2, MidpointRounding.AwayFromZero);
                            decimal mtnTaxe = 0;
                            foreach (RENSATIX.Comptabilite.Taxe taxeCourante in groupeTaxe.LstTaxes)
                            {
                                decimal taxeTmp = Math.Round(mtnHorsTaxe * taxeCourante.Taux, 2, MidpointRounding.AwayFromZero);
                                mtnTaxe += taxeTmp;
                                dctTaxe[taxeCourante.IdTaxe] += taxeTmp;
                            }

                            // Setting detailEnCours makes the following add rewrite this line in
                            // place; the account is unchanged, so the reconciliation check there
                            // is skipped.
                            detailEnCours = detail;
                            CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(detail.IdCompte);
                            txtCompte.Text = compte.Numero;
                            if (debitCredit == EcritureComptable.Detail.DebitCredit.debit) txtDebit.Text = (detail.GetMontant(true) - mtnTaxe).ToString();
                            else txtCredit.Text = (detail.GetMontant(true) - mtnTaxe).ToString();
                            btnAjouterLigne_Click(null, null);
                        }

                        foreach (RENSATIX.Comptabilite.Taxe taxeCourante in groupeTaxe.LstTaxes)
                        {
                            taxe = dctTaxe[taxeCourante.IdTaxe];
                            CompteGL compte;
                            if (frm.ParametreSelectionne == frmExtraireTaxe.Parametre.taxePaye) compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(taxeCourante.IdComptePaye);
                            else compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(taxeCourante.IdComptePercue);
                            txtCompte.Text = compte.Numero;
                            if (debitCredit == EcritureComptable.Detail.DebitCredit.debit) txtDebit.Text = taxe.ToString();
                            else txtCredit.Text = taxe.ToString();
                            btnAjouterLigne_Click(null, null);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Saves the entry with the screen kept, then prints its cheque. The item is visible only
        /// while the cheque box is checked, and Enregistrer then writes the cheque row, so it can
        /// be read back. The amount is the sum of the bank credit lines stored in the database,
        /// printed as an absolute value.
        /// </summary>
        private void qitmImprimerCheque_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (!Enregistrer(false)) return;
            if (string.IsNullOrWhiteSpace(txtNumero.Text)) return;
            EcritureComptable ecriture = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetEcritureParNumero(Convert.ToInt32(txtNumero.Text.Trim()));
            EcritureComptable.Cheque cheque = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetChequeParEcriture(ecriture.IdEcritureComptable);

            decimal montant = 0;
            // This local list, read from the database, shadows the field lstDetails inside the
            // method.
            List<EcritureComptable.Detail> lstDetails = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetLstDetailParEcriture(ecriture.IdEcritureComptable);
            lstDetails.ForEach(d =>
            {
                CompteGL compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(d.IdCompte);
                if (compte.CompteBancaire && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit) montant += d.GetMontant(false);
            });
            RENSATIX.Comptabilite.Pays pays = Entites.Singleton.GetInstance.GetDatabase.GetPays.GetPaysParId(cheque.IdPays);
            RENSATIX.Comptabilite.Province province = Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(cheque.IdProvince);

            RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque.Cheque pChq = new RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque.Cheque();
            pChq.Adresse = cheque.Adresse;
            pChq.Beneficiaire = cheque.Nom;
            pChq.ChequeAnnule = ecriture.Annule;
            pChq.CodePostal = cheque.CodePostal;
            pChq.Commentaire = cheque.Commentaire;
            pChq.DatePaiement = ecriture.Date;
            pChq.NumeroCheque = cheque.NumeroCheque.ToString();
            pChq.NumeroPaiement = ecriture.Numero.ToString();
            if (pays != null) pChq.Pays = RENSATIX.Langue.IsAnglais() ? pays.NomAn : pays.NomFr;
            // The province's ISO code is preferred; its name in the interface language is used
            // when the code is blank.
            if (province != null) pChq.Province = !string.IsNullOrWhiteSpace(province.IsoCode) ? province.IsoCode : RENSATIX.Langue.IsAnglais() ? province.NomAn : province.NomFr;
            pChq.Telephone = cheque.Telephone;
            pChq.TotalCheque = Math.Abs(montant);
            pChq.Ville = cheque.Ville;

            DevExpress.XtraReports.UI.XtraReport report;
            Entites.Parametre.Comptabilite param_comp = new Entites.Parametre.Comptabilite();
            // With a default cheque template set in the parameters, the report class follows the
            // template's language and its layout is loaded from the stored XML bytes; otherwise
            // the interface language picks a built-in report.
            if (param_comp.IdChequeEcritureDefaut > 0)
            {
                RENSATIX.Comptabilite.Template modele = Entites.Singleton.GetInstance.GetDatabase.GetTemplate.GetTemplate(param_comp.IdChequeEcritureDefaut);
                if (modele.Langue == Entites.Parametre.Langue.anglais)
                    report = new RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque.XtraChequeAn(pChq);
                else
                    report = new RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque.XtraChequeFr(pChq);

                using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(modele.Fichier))
                {
                    report.LoadLayoutFromXml(memoryStream);
                }
            }
            else
            {
                if (RENSATIX.Langue.IsAnglais())
                    report = new RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque.XtraChequeAn(pChq);
                else
                    report = new RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque.XtraChequeFr(pChq);
            }

            report.CreateDocument();
            frmPrint frm = new frmPrint(report);
            frm.ShowDialog();
        }

        /// <summary>
        /// Prints the entry. It is saved first, screen kept, unless its date falls in a closed
        /// period, where Validation would refuse the save; the printout then shows the lines on
        /// screen. When no period covers the date the save is attempted and fails, so nothing is
        /// printed.
        /// </summary>
        private void qitmImprimerEcriture_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            RENSATIX.Comptabilite.Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date);
            if (periode == null || (periode != null && !periode.Fermer))
            {
                if (!Enregistrer(false)) return;
            }
            if (string.IsNullOrWhiteSpace(txtNumero.Text)) return;
            EcritureComptable ecriture = Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.GetEcritureParNumero(Convert.ToInt32(txtNumero.Text.Trim()));
            // This local report list shadows the field, which the loop below reaches through
            // this.lstDetails.
            List<EcritureComptable.Imp> lstDetails = new List<EcritureComptable.Imp>();

            // This uses the form's lines, not the reloaded ones. Lines marked supprimer are
            // skipped along with the total line.
            foreach (EcritureComptable.Detail det in this.lstDetails)
            {
                if (det.TypeDeLigne != EcritureComptable.Detail.TypeLigne.detail) continue;

                EcritureComptable.Imp imp = new EcritureComptable.Imp();
                imp.NumeroCompte = det.Compte;
                imp.DescriptionCompte = det.DescriptionCompte;

                if (det.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                {
                    imp.Debit = det.GetMontant(true);
                }
                else if (det.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                {
                    imp.Credit = det.GetMontant(true);
                }

                lstDetails.Add(imp);

            }

            RENSATIX.Comptabilite.XtraRapportComptabilite.XtraEcritureComptable report = new RENSATIX.Comptabilite.XtraRapportComptabilite.XtraEcritureComptable(ecriture, lstDetails);
            report.CreateDocument();
            frmPrint frm = new frmPrint(report);
            frm.Show();
        }

        /// <summary>
        /// Moves the cheque to another bank account. An account already used by a line is ignored.
        /// The line with Ordre 1 is retargeted with its amount unchanged, and the cheque number
        /// becomes the next one for the new account; that text change runs TextChangedEvent when
        /// the number differs, marking the entry as modified.
        /// </summary>
        private void qitmChangerCompteBancaire_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmRechercheCompteGL frm = new frmRechercheCompteGL(true);
            frm.ShowDialog();

            if (frm.CompteSelectionne == null) return;
            if (lstDetails.Exists(d => d.IdCompte == frm.CompteSelectionne.IdCompteGL)) return;
            txtNumeroCheque.Text = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetProchainNumeroCheque(frm.CompteSelectionne.IdCompteGL).ToString();
            EcritureComptable.Detail detail = lstDetails.Find(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.Ordre == 1);
            detail.IdCompte = frm.CompteSelectionne.IdCompteGL;
            detail.Compte = frm.CompteSelectionne.Numero;
            detail.DescriptionCompte = frm.CompteSelectionne.Description;
            RemplirTbl(false);
        }

        /// <summary>
        /// Cancels the loaded cheque for good. In a closed period a reversal entry is created in
        /// today's period, which must exist and be open, unless the entry is already reversed; in
        /// an open period ChequeAZero is called instead. In both cases the entry is then marked
        /// cancelled and the form cleared.
        /// </summary>
        private void qitmAnnulerCheque_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (ecritureEnCours == null) return;

            string msg;
            if (ecritureEnCours.Annule)
            {
                if (RENSATIX.Langue.IsAnglais()) msg = "This check has already been canceled";
                else msg = "Ce chèque a déjà été annulé";
                MessageBox.Show(msg, "Attention");
                return;
            }

            RENSATIX.Comptabilite.Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(ecritureEnCours.IdPeriode);
            if (periode.Fermer)
            {
                if (RENSATIX.Langue.IsAnglais()) msg = "This check will be canceled and you will not be able to reactivate it. A reversal entry will be generated since this period is closed. Do you want to continue?";
                else msg = "Ce chèque sera annulé et vous ne pourrez plus le réactiver. Une écriture de renversement sera générée puisque la période est fermée. Désirez-vous continuer?";
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

                //On valide si l'écriture a été renverser (une écriture peux seulement être renverser 1 fois)
                if (!ecritureEnCours.Renverser)
                {
                    RENSATIX.Comptabilite.Exercice.Periode periodeActuelle = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(DateTime.Now);
                    if (periodeActuelle == null)
                    {
                        if (RENSATIX.Langue.IsAnglais()) msg = "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                        else msg = "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    if (periodeActuelle.Fermer)
                    {
                        if (RENSATIX.Langue.IsAnglais()) msg = string.Format("This period {0} - {1} is closed", periodeActuelle.Debut.ToShortDateString(), periodeActuelle.Fin.ToShortDateString());
                        else msg = string.Format("Cette période {0} - {1} est fermé", periodeActuelle.Debut.ToShortDateString(), periodeActuelle.Fin.ToShortDateString());
                        MessageBox.Show(msg, "Attention");
                        return;
                    }

                    RenverserEcriture(periodeActuelle);
                }
            }
            else
            {
                if (RENSATIX.Langue.IsAnglais()) msg = "This check will be canceled and you will not be able to reactivate it. Do you want to continue?";
                else msg = "Ce chèque sera annulé et vous ne pourrez plus le réactiver. Désirez-vous continuer?";
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                ecritureEnCours.ChequeAZero();
            }

            ecritureEnCours.AnnuleEcriture();
            ViderEcran(string.Empty);
        }

        /// <summary>
        /// Copies a customer's name and address into the payee fields: companies use Nom alone,
        /// others Prenom followed by Nom. The contact person and comment are left as they are, and
        /// the country is set before the province.
        /// </summary>
        private void qitmCoordonneesClient_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmRechercheClient frm = new frmRechercheClient(false, true);
            frm.ShowDialog();

            if (frm.ClientSelectionne == null) return;
            Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(frm.ClientSelectionne.IdClient);
            txtNom.Text = client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
            txtAdresse.Text = client.Adresse;
            txtVille.Text = client.Ville;
            cmbPays.SelectedValue = client.IdPays;
            cmbProvince.SelectedValue = client.IdProvince;
            txtCodePostal.Text = client.CodePostal;
            txtTelephone.Text = client.GetTelephonePrincipal();
        }

        /// <summary>
        /// Copies a supplier's name, address and main phone into the payee fields, setting the
        /// country before the province.
        /// </summary>
        private void qitmCoordonneesFournisseur_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false, false, false, false);
            frm.ShowDialog();

            if (frm.FournisseurSelectionne == null) return;
            Fournisseur fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(frm.FournisseurSelectionne.IdFournisseur);
            txtNom.Text = fournisseur.Nom;
            txtAdresse.Text = fournisseur.Adresse;
            txtVille.Text = fournisseur.Ville;
            cmbPays.SelectedValue = fournisseur.IdPays;
            cmbProvince.SelectedValue = fournisseur.IdProvince;
            txtCodePostal.Text = fournisseur.CodePostal;
            txtTelephone.Text = fournisseur.GetTelephonePrincipal();
        }

        /// <summary>
        /// Shows the archive linked to a transfer entry as two reports, customer ledger entries and
        /// customer general ledger, combined in one printout. The shared header's title is changed
        /// between them, after the first report's CreateDocument has run.
        /// </summary>
        private void qitmConsulterArchive_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (ecritureEnCours == null) return;
            EcritureComptable.Archive archive = Entites.Singleton.GetInstance.GetDatabase.GetTransfertClient.GetArchiveParEcriture(ecritureEnCours.IdEcritureComptable);
            if (archive == null)
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = "It is not possible to recover this archive";
                else msg = "Il n'est pas possible de récupérer cette archive";
                MessageBox.Show(msg, "Attention");
            }
            else
            {
                Cursor = Cursors.AppStarting;
                Entites.Parametre.InfoCompagnie info = new Entites.Parametre.InfoCompagnie(null, null, true);
                Rapports.ReportHeader header = new Rapports.ReportHeader();
                if (info != null) header.Company = info.Nom;
                header.FromDate = archive.Date;
                if (RENSATIX.Langue.IsAnglais()) header.Title = string.Format("CUSTOMERS ENTRIES - ARCHIVE # {0}", archive.Numero);
                else header.Title = string.Format("INSCRIPTIONS CLIENTS - ARCHIVE # {0}", archive.Numero);
                List<Client.TransfertClient.InscriptionGL> lstInscription = Entites.Singleton.GetInstance.GetDatabase.GetTransfertClient.GetLstInscriptionGLPourArchive(archive.IdArchive);
                RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraInscriptionsGL reportInscriptions = new RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraInscriptionsGL(header, lstInscription);
                reportInscriptions.CreateDocument();

                List<Client.TransfertClient.GrandLivre> lstGL = Entites.Singleton.GetInstance.GetDatabase.GetTransfertClient.GetGrandLivrePourArchive(archive.IdArchive);
                if (RENSATIX.Langue.IsAnglais()) header.Title = string.Format("CUSTOMER GENERAL LEDGER - ARCHIVE # {0}", archive.Numero);
                else header.Title = string.Format("GRAND LIVRE CLIENT - ARCHIVE # {0}", archive.Numero);
                RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraGrandLivre reportGL = new RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraGrandLivre(header, lstGL);
                reportGL.CreateDocument();

                RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraTransfertClient report = new RENSATIX.Comptabilite.XtraRapportClient.Transfert.xtraTransfertClient(null, null, null, reportInscriptions, reportGL);
                frmPrint frm = new frmPrint(report);
                frm.Show();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Choosing another branch marks the entry as modified; txtNumero_Validating resets the
        /// flag after selecting a loaded entry's branch.
        /// </summary>
        private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Saves the entry and links expenses to it. Validation runs first so the debit total can
        /// be handed to the expense dialog with the description; cancelling the dialog saves
        /// nothing. The entry is then saved with the screen kept, which sets ecritureEnCours, and
        /// each expense the dialog returns is updated with that entry's id over one open connection
        /// before the form is cleared.
        /// </summary>
        private void qitmEnregistrerEtDepense_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            RENSATIX.Comptabilite.Exercice.Periode periode = null;
            if (!Validation(ref periode)) return;
            decimal montantDepot = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(d => d.GetMontant(true));
            
            frmTransaction2AjouterDepense frm =
                new frmTransaction2AjouterDepense(montantDepot, txtDescription.Text.Trim());
            frm.ShowDialog();
            if (frm.ActionPoser == frmTransaction2AjouterDepense.Action.annuler) return;
            if (!this.Enregistrer(false))
            {
                string msg;
                if (RENSATIX.Langue.IsAnglais()) msg = "An error has occurred. Please re-enter your expense.";
                else msg = "Une erreur est survenue. Veuillez comptabiliser votre dépense à nouveau.";
                MessageBox.Show(msg, "Attention");
                return;
            }
            using (Connexion conn = new Connexion(true))
            {
                conn.MySqlCommande.Connection.Open();
                foreach (RENSATIX.Entites.Transaction.Depense dep in frm.DepensesAjouterOuComptabiliser)
                {
                    dep.UpdateEcritureComptable(conn.MySqlCommande, ecritureEnCours.IdEcritureComptable);
                }
                conn.MySqlCommande.Connection.Close();
            }
            this.ViderEcran(string.Empty);
        }
        #endregion Extensions

        //---------------------------------------------
        //Métode standard
        //---------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. dgvEcritures is read-only, in VirtualMode, with single full-row
        /// selection, so its values come only from dgvEcritures_CellValueNeeded and a cell click
        /// selects that whole row. pnlEcriture starts in the cheque layout that Chargement
        /// replaces, qitmEnregistrerEtDepense is a sub-item of qitmEnregistrer, and save, delete,
        /// reverse and print start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEcritureComptable));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmPremier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmPrecedent = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmSuivant = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmDernier = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.qitmSupprimer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmRenverser = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmQuitter = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmViderEcran = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnregistrer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtNumero = new System.Windows.Forms.TextBox();
            this.btnRechercherEcriture = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.RichTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblExplicatifTauxChange = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.chkCheque = new System.Windows.Forms.CheckBox();
            this.dtpDate = new ControlesRensatix.ChoixDate();
            this.lblPeriode = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.qToolBar4 = new Qios.DevSuite.Components.QToolBar();
            this.qitmEnregistrerModele = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImporterModele = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar5 = new Qios.DevSuite.Components.QToolBar();
            this.qitmImprimerEcriture = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmImprimerCheque = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConsulterArchive = new Qios.DevSuite.Components.QToolItem(this.components);
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.pnlEcriture = new RENSATIX.Flickering.CustomPanel();
            this.btnExtraireTaxe = new Qios.DevSuite.Components.QButton();
            this.dgvEcritures = new RENSATIX.CustomCtrl.CustomDataGridView();
            this.ColCompte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDebit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCredit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDeviseDefaut = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColSupprimer = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnAjouterLigne = new System.Windows.Forms.Button();
            this.btnReinitialiserLigne = new System.Windows.Forms.Button();
            this.txtCredit = new System.Windows.Forms.TextBox();
            this.lblCredit = new System.Windows.Forms.Label();
            this.txtDebit = new System.Windows.Forms.TextBox();
            this.lblDebit = new System.Windows.Forms.Label();
            this.lblDescriptionCompte = new System.Windows.Forms.Label();
            this.btnRechercherCompte = new System.Windows.Forms.Button();
            this.txtCompte = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.grpCheque = new RENSATIX.Flickering.CustomPanel();
            this.qToolBar6 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAutresOptions = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmChangerCompteBancaire = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmAnnulerCheque = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmCoordonneesClient = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.qitmCoordonneesFournisseur = new Qios.DevSuite.Components.QMenuItem(this.components);
            this.txtCommentaire = new System.Windows.Forms.RichTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtTelephone = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtCodePostal = new System.Windows.Forms.TextBox();
            this.txtNumeroCheque = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbProvince = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbPays = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtVille = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtAdresse = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtPersRess = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtNom = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.qitmEnregistrerEtDepense = new Qios.DevSuite.Components.QMenuItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.pnlEcriture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEcritures)).BeginInit();
            this.grpCheque.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(1094, 28);
            this.qRibbonCaption1.TabIndex = 41;
            this.qRibbonCaption1.Text = "Écriture comptable";
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Configuration.MinimumItemHeight = 28;
            this.qToolBar3.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qToolBar3.Location = new System.Drawing.Point(711, 27);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(101, 30);
            this.qToolBar3.TabIndex = 46;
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
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(267, 27);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(181, 30);
            this.qToolBar2.TabIndex = 45;
            this.qToolBar2.TabStop = false;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmSupprimer,
            this.qitmRenverser});
            // 
            // qitmSupprimer
            // 
            this.qitmSupprimer.Enabled = false;
            this.qitmSupprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmSupprimer.Icon")));
            this.qitmSupprimer.Title = "Supprimer";
            this.qitmSupprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmSupprimer_MenuItemActivated);
            // 
            // qitmRenverser
            // 
            this.qitmRenverser.Enabled = false;
            this.qitmRenverser.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmRenverser.Icon")));
            this.qitmRenverser.Title = "Renverser";
            this.qitmRenverser.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmRenverser_MenuItemActivated);
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(-2, 27);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(266, 30);
            this.qToolBar1.TabIndex = 44;
            this.qToolBar1.TabStop = false;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmQuitter,
            this.qitmViderEcran,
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
            // qitmEnregistrer
            // 
            this.qitmEnregistrer.Enabled = false;
            this.qitmEnregistrer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrer.Icon")));
            this.qitmEnregistrer.MenuItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmEnregistrerEtDepense});
            this.qitmEnregistrer.Title = "Enregistrer";
            this.qitmEnregistrer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrer_MenuItemActivated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 15);
            this.label1.TabIndex = 47;
            this.label1.Text = "Écriture";
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(99, 75);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(100, 21);
            this.txtNumero.TabIndex = 0;
            this.txtNumero.TextChanged += new System.EventHandler(this.txtNumero_TextChanged);
            this.txtNumero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumero_KeyPress);
            this.txtNumero.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumero_Validating);
            // 
            // btnRechercherEcriture
            // 
            this.btnRechercherEcriture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherEcriture.FlatAppearance.BorderSize = 0;
            this.btnRechercherEcriture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherEcriture.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherEcriture.Location = new System.Drawing.Point(206, 74);
            this.btnRechercherEcriture.Name = "btnRechercherEcriture";
            this.btnRechercherEcriture.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherEcriture.TabIndex = 49;
            this.btnRechercherEcriture.TabStop = false;
            this.btnRechercherEcriture.UseVisualStyleBackColor = true;
            this.btnRechercherEcriture.Click += new System.EventHandler(this.btnRechercherEcriture_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(647, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 15);
            this.label3.TabIndex = 52;
            this.label3.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(650, 74);
            this.txtDescription.MaxLength = 1000;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(432, 73);
            this.txtDescription.TabIndex = 4;
            this.txtDescription.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 106);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 15);
            this.label4.TabIndex = 54;
            this.label4.Text = "Date";
            // 
            // lblExplicatifTauxChange
            // 
            this.lblExplicatifTauxChange.AutoSize = true;
            this.lblExplicatifTauxChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExplicatifTauxChange.Location = new System.Drawing.Point(353, 127);
            this.lblExplicatifTauxChange.Name = "lblExplicatifTauxChange";
            this.lblExplicatifTauxChange.Size = new System.Drawing.Size(0, 13);
            this.lblExplicatifTauxChange.TabIndex = 70;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.DarkRed;
            this.label6.Location = new System.Drawing.Point(2, 108);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(15, 20);
            this.label6.TabIndex = 72;
            this.label6.Text = "*";
            // 
            // chkCheque
            // 
            this.chkCheque.AutoSize = true;
            this.chkCheque.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCheque.Location = new System.Drawing.Point(258, 105);
            this.chkCheque.Name = "chkCheque";
            this.chkCheque.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkCheque.Size = new System.Drawing.Size(75, 19);
            this.chkCheque.TabIndex = 75;
            this.chkCheque.TabStop = false;
            this.chkCheque.Text = "Chèque";
            this.chkCheque.UseVisualStyleBackColor = true;
            this.chkCheque.CheckedChanged += new System.EventHandler(this.chkCheque_CheckedChanged);
            // 
            // dtpDate
            // 
            this.dtpDate.CalendrierOuvert = false;
            this.dtpDate.Date = new System.DateTime(2018, 2, 23, 0, 0, 0, 0);
            this.dtpDate.DateSaisie = null;
            this.dtpDate.DateTexte = null;
            this.dtpDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtpDate.FormatAfficheDate = null;
            this.dtpDate.Location = new System.Drawing.Point(99, 103);
            this.dtpDate.MinimumSize = new System.Drawing.Size(23, 23);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(130, 23);
            this.dtpDate.TabIndex = 1;
            // 
            // lblPeriode
            // 
            this.lblPeriode.AutoSize = true;
            this.lblPeriode.BackColor = System.Drawing.Color.Transparent;
            this.lblPeriode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPeriode.Location = new System.Drawing.Point(96, 132);
            this.lblPeriode.Name = "lblPeriode";
            this.lblPeriode.Size = new System.Drawing.Size(0, 15);
            this.lblPeriode.TabIndex = 76;
            this.lblPeriode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(12, 132);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(50, 15);
            this.label19.TabIndex = 77;
            this.label19.Text = "Période";
            // 
            // qToolBar4
            // 
            this.qToolBar4.Configuration.CanClose = false;
            this.qToolBar4.Configuration.CanCustomize = false;
            this.qToolBar4.Configuration.CanMove = false;
            this.qToolBar4.Location = new System.Drawing.Point(815, 27);
            this.qToolBar4.Name = "qToolBar4";
            this.qToolBar4.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar4.RequestedPosition = 2;
            this.qToolBar4.RowIndex = 0;
            this.qToolBar4.Size = new System.Drawing.Size(266, 30);
            this.qToolBar4.TabIndex = 78;
            this.qToolBar4.TabStop = false;
            this.qToolBar4.Text = "Outils";
            this.qToolBar4.ToolBarIndex = 0;
            this.qToolBar4.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmEnregistrerModele,
            this.qitmImporterModele});
            // 
            // qitmEnregistrerModele
            // 
            this.qitmEnregistrerModele.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnregistrerModele.Icon")));
            this.qitmEnregistrerModele.Title = "Enregistrer modèle";
            this.qitmEnregistrerModele.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrerModele_MenuItemActivated);
            // 
            // qitmImporterModele
            // 
            this.qitmImporterModele.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImporterModele.Icon")));
            this.qitmImporterModele.Title = "Importer modèle";
            this.qitmImporterModele.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImporterModele_MenuItemActivated);
            // 
            // qToolBar5
            // 
            this.qToolBar5.Configuration.CanClose = false;
            this.qToolBar5.Configuration.CanCustomize = false;
            this.qToolBar5.Configuration.CanMove = false;
            this.qToolBar5.Location = new System.Drawing.Point(451, 27);
            this.qToolBar5.Name = "qToolBar5";
            this.qToolBar5.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar5.RequestedPosition = 2;
            this.qToolBar5.RowIndex = 0;
            this.qToolBar5.Size = new System.Drawing.Size(257, 30);
            this.qToolBar5.TabIndex = 79;
            this.qToolBar5.TabStop = false;
            this.qToolBar5.Text = "Outils";
            this.qToolBar5.ToolBarIndex = 0;
            this.qToolBar5.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmImprimerEcriture,
            this.qitmImprimerCheque,
            this.qitmConsulterArchive});
            // 
            // qitmImprimerEcriture
            // 
            this.qitmImprimerEcriture.Enabled = false;
            this.qitmImprimerEcriture.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimerEcriture.Icon")));
            this.qitmImprimerEcriture.Title = "Imprimer";
            this.qitmImprimerEcriture.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimerEcriture_MenuItemActivated);
            // 
            // qitmImprimerCheque
            // 
            this.qitmImprimerCheque.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimerCheque.Icon")));
            this.qitmImprimerCheque.Title = "Imprimer chèque";
            this.qitmImprimerCheque.Visible = false;
            this.qitmImprimerCheque.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmImprimerCheque_MenuItemActivated);
            // 
            // qitmConsulterArchive
            // 
            this.qitmConsulterArchive.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConsulterArchive.Icon")));
            this.qitmConsulterArchive.Title = "Consulter l\'archive";
            this.qitmConsulterArchive.Visible = false;
            this.qitmConsulterArchive.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConsulterArchive_MenuItemActivated);
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(356, 129);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(129, 23);
            this.cmbSuccursale.TabIndex = 80;
            this.cmbSuccursale.Visible = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(255, 132);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(68, 15);
            this.label18.TabIndex = 81;
            this.label18.Text = "Succursale";
            this.label18.Visible = false;
            // 
            // pnlEcriture
            // 
            this.pnlEcriture.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlEcriture.Controls.Add(this.btnExtraireTaxe);
            this.pnlEcriture.Controls.Add(this.dgvEcritures);
            this.pnlEcriture.Controls.Add(this.btnAjouterLigne);
            this.pnlEcriture.Controls.Add(this.btnReinitialiserLigne);
            this.pnlEcriture.Controls.Add(this.txtCredit);
            this.pnlEcriture.Controls.Add(this.lblCredit);
            this.pnlEcriture.Controls.Add(this.txtDebit);
            this.pnlEcriture.Controls.Add(this.lblDebit);
            this.pnlEcriture.Controls.Add(this.lblDescriptionCompte);
            this.pnlEcriture.Controls.Add(this.btnRechercherCompte);
            this.pnlEcriture.Controls.Add(this.txtCompte);
            this.pnlEcriture.Controls.Add(this.label5);
            this.pnlEcriture.Location = new System.Drawing.Point(6, 336);
            this.pnlEcriture.Name = "pnlEcriture";
            this.pnlEcriture.Size = new System.Drawing.Size(1076, 246);
            this.pnlEcriture.TabIndex = 16;
            this.pnlEcriture.TabStop = true;
            // 
            // btnExtraireTaxe
            // 
            this.btnExtraireTaxe.Image = null;
            this.btnExtraireTaxe.Location = new System.Drawing.Point(996, 5);
            this.btnExtraireTaxe.Name = "btnExtraireTaxe";
            this.btnExtraireTaxe.Size = new System.Drawing.Size(79, 23);
            this.btnExtraireTaxe.TabIndex = 65;
            this.btnExtraireTaxe.TabStop = false;
            this.btnExtraireTaxe.Text = "Extraire taxes";
            this.btnExtraireTaxe.Click += new System.EventHandler(this.btnExtraireTaxe_Click);
            // 
            // dgvEcritures
            // 
            this.dgvEcritures.AllowUserToAddRows = false;
            this.dgvEcritures.AllowUserToDeleteRows = false;
            this.dgvEcritures.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEcritures.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvEcritures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvEcritures.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEcritures.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEcritures.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEcritures.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEcritures.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvEcritures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEcritures.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCompte,
            this.ColDescription,
            this.ColDebit,
            this.ColCredit,
            this.ColDeviseDefaut,
            this.ColSupprimer});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEcritures.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvEcritures.EnableHeadersVisualStyles = false;
            this.dgvEcritures.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEcritures.Location = new System.Drawing.Point(9, 32);
            this.dgvEcritures.MultiSelect = false;
            this.dgvEcritures.Name = "dgvEcritures";
            this.dgvEcritures.ReadOnly = true;
            this.dgvEcritures.RowHeadersVisible = false;
            this.dgvEcritures.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEcritures.Size = new System.Drawing.Size(1066, 214);
            this.dgvEcritures.TabIndex = 0;
            this.dgvEcritures.TabStop = false;
            this.dgvEcritures.VirtualMode = true;
            this.dgvEcritures.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEcritures_CellClick);
            this.dgvEcritures.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEcritures_CellDoubleClick);
            this.dgvEcritures.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvEcritures_CellFormatting);
            this.dgvEcritures.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEcritures_CellValueNeeded);
            this.dgvEcritures.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvEcritures_DataError);
            // 
            // ColCompte
            // 
            this.ColCompte.HeaderText = "Compte";
            this.ColCompte.Name = "ColCompte";
            this.ColCompte.ReadOnly = true;
            this.ColCompte.Width = 240;
            // 
            // ColDescription
            // 
            this.ColDescription.HeaderText = "Description";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.ReadOnly = true;
            this.ColDescription.Width = 315;
            // 
            // ColDebit
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDebit.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColDebit.HeaderText = "Débit";
            this.ColDebit.Name = "ColDebit";
            this.ColDebit.ReadOnly = true;
            this.ColDebit.Width = 180;
            // 
            // ColCredit
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColCredit.DefaultCellStyle = dataGridViewCellStyle5;
            this.ColCredit.HeaderText = "Crédit";
            this.ColCredit.Name = "ColCredit";
            this.ColCredit.ReadOnly = true;
            this.ColCredit.Width = 180;
            // 
            // ColDeviseDefaut
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColDeviseDefaut.DefaultCellStyle = dataGridViewCellStyle6;
            this.ColDeviseDefaut.HeaderText = "";
            this.ColDeviseDefaut.Name = "ColDeviseDefaut";
            this.ColDeviseDefaut.ReadOnly = true;
            this.ColDeviseDefaut.Visible = false;
            // 
            // ColSupprimer
            // 
            this.ColSupprimer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColSupprimer.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle()
            {
                Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight,
                NullValue = ((object)(resources.GetObject("dataGridViewCellStyle6.NullValue"))),
                Padding = new System.Windows.Forms.Padding(0, 0, 3, 0), };
            this.ColSupprimer.HeaderText = "";
            this.ColSupprimer.Image = global::RENSATIX.Properties.Resources.supprimer;
            this.ColSupprimer.Name = "ColSupprimer";
            this.ColSupprimer.ReadOnly = true;
            // 
            // btnAjouterLigne
            // 
            this.btnAjouterLigne.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAjouterLigne.FlatAppearance.BorderSize = 0;
            this.btnAjouterLigne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjouterLigne.Image = global::RENSATIX.Properties.Resources.add;
            this.btnAjouterLigne.Location = new System.Drawing.Point(953, 5);
            this.btnAjouterLigne.Name = "btnAjouterLigne";
            this.btnAjouterLigne.Size = new System.Drawing.Size(23, 23);
            this.btnAjouterLigne.TabIndex = 20;
            this.btnAjouterLigne.UseVisualStyleBackColor = true;
            this.btnAjouterLigne.Click += new System.EventHandler(this.btnAjouterLigne_Click);
            // 
            // btnReinitialiserLigne
            // 
            this.btnReinitialiserLigne.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReinitialiserLigne.FlatAppearance.BorderSize = 0;
            this.btnReinitialiserLigne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReinitialiserLigne.Image = global::RENSATIX.Properties.Resources.Undo___petit1;
            this.btnReinitialiserLigne.Location = new System.Drawing.Point(924, 5);
            this.btnReinitialiserLigne.Name = "btnReinitialiserLigne";
            this.btnReinitialiserLigne.Size = new System.Drawing.Size(23, 23);
            this.btnReinitialiserLigne.TabIndex = 64;
            this.btnReinitialiserLigne.TabStop = false;
            this.btnReinitialiserLigne.UseVisualStyleBackColor = true;
            this.btnReinitialiserLigne.Click += new System.EventHandler(this.btnReinitialiserLigne_Click);
            // 
            // txtCredit
            // 
            this.txtCredit.Location = new System.Drawing.Point(838, 5);
            this.txtCredit.Name = "txtCredit";
            this.txtCredit.Size = new System.Drawing.Size(80, 21);
            this.txtCredit.TabIndex = 19;
            this.txtCredit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCredit.Validating += new System.ComponentModel.CancelEventHandler(this.txtCredit_Validating);
            // 
            // lblCredit
            // 
            this.lblCredit.AutoSize = true;
            this.lblCredit.Location = new System.Drawing.Point(747, 8);
            this.lblCredit.Name = "lblCredit";
            this.lblCredit.Size = new System.Drawing.Size(39, 15);
            this.lblCredit.TabIndex = 62;
            this.lblCredit.Text = "Crédit";
            // 
            // txtDebit
            // 
            this.txtDebit.Location = new System.Drawing.Point(659, 5);
            this.txtDebit.Name = "txtDebit";
            this.txtDebit.Size = new System.Drawing.Size(80, 21);
            this.txtDebit.TabIndex = 18;
            this.txtDebit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDebit.Validating += new System.ComponentModel.CancelEventHandler(this.txtDebit_Validating);
            // 
            // lblDebit
            // 
            this.lblDebit.AutoSize = true;
            this.lblDebit.Location = new System.Drawing.Point(566, 8);
            this.lblDebit.Name = "lblDebit";
            this.lblDebit.Size = new System.Drawing.Size(36, 15);
            this.lblDebit.TabIndex = 60;
            this.lblDebit.Text = "Débit";
            // 
            // lblDescriptionCompte
            // 
            this.lblDescriptionCompte.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblDescriptionCompte.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDescriptionCompte.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDescriptionCompte.Location = new System.Drawing.Point(255, 5);
            this.lblDescriptionCompte.Name = "lblDescriptionCompte";
            this.lblDescriptionCompte.Size = new System.Drawing.Size(300, 21);
            this.lblDescriptionCompte.TabIndex = 59;
            this.lblDescriptionCompte.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherCompte
            // 
            this.btnRechercherCompte.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompte.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompte.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompte.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompte.Location = new System.Drawing.Point(200, 4);
            this.btnRechercherCompte.Name = "btnRechercherCompte";
            this.btnRechercherCompte.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherCompte.TabIndex = 58;
            this.btnRechercherCompte.TabStop = false;
            this.btnRechercherCompte.UseVisualStyleBackColor = true;
            this.btnRechercherCompte.Click += new System.EventHandler(this.btnRechercherCompte_Click);
            // 
            // txtCompte
            // 
            this.txtCompte.Location = new System.Drawing.Point(93, 5);
            this.txtCompte.Name = "txtCompte";
            this.txtCompte.Size = new System.Drawing.Size(100, 21);
            this.txtCompte.TabIndex = 17;
            this.txtCompte.TextChanged += new System.EventHandler(this.txtCompte_TextChanged);
            this.txtCompte.Validating += new System.ComponentModel.CancelEventHandler(this.txtCompte_Validating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 15);
            this.label5.TabIndex = 56;
            this.label5.Text = "Compte";
            // 
            // grpCheque
            // 
            this.grpCheque.Controls.Add(this.qToolBar6);
            this.grpCheque.Controls.Add(this.txtCommentaire);
            this.grpCheque.Controls.Add(this.label17);
            this.grpCheque.Controls.Add(this.txtTelephone);
            this.grpCheque.Controls.Add(this.label16);
            this.grpCheque.Controls.Add(this.txtCodePostal);
            this.grpCheque.Controls.Add(this.txtNumeroCheque);
            this.grpCheque.Controls.Add(this.label8);
            this.grpCheque.Controls.Add(this.cmbProvince);
            this.grpCheque.Controls.Add(this.label14);
            this.grpCheque.Controls.Add(this.cmbPays);
            this.grpCheque.Controls.Add(this.label13);
            this.grpCheque.Controls.Add(this.label11);
            this.grpCheque.Controls.Add(this.txtVille);
            this.grpCheque.Controls.Add(this.label12);
            this.grpCheque.Controls.Add(this.txtAdresse);
            this.grpCheque.Controls.Add(this.label10);
            this.grpCheque.Controls.Add(this.txtPersRess);
            this.grpCheque.Controls.Add(this.label9);
            this.grpCheque.Controls.Add(this.txtNom);
            this.grpCheque.Controls.Add(this.label15);
            this.grpCheque.Location = new System.Drawing.Point(0, 156);
            this.grpCheque.Name = "grpCheque";
            this.grpCheque.Size = new System.Drawing.Size(1082, 174);
            this.grpCheque.TabIndex = 5;
            this.grpCheque.Visible = false;
            // 
            // qToolBar6
            // 
            this.qToolBar6.Configuration.CanClose = false;
            this.qToolBar6.Configuration.CanCustomize = false;
            this.qToolBar6.Configuration.CanMove = false;
            this.qToolBar6.Configuration.ExpandOnItemClick = true;
            this.qToolBar6.Location = new System.Drawing.Point(491, 5);
            this.qToolBar6.Name = "qToolBar6";
            this.qToolBar6.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar6.RequestedPosition = 2;
            this.qToolBar6.RowIndex = 0;
            this.qToolBar6.Size = new System.Drawing.Size(138, 30);
            this.qToolBar6.TabIndex = 95;
            this.qToolBar6.TabStop = false;
            this.qToolBar6.Text = "Outils";
            this.qToolBar6.ToolBarIndex = 0;
            this.qToolBar6.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAutresOptions});
            // 
            // qitmAutresOptions
            // 
            this.qitmAutresOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAutresOptions.Icon")));
            this.qitmAutresOptions.MenuItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmChangerCompteBancaire,
            this.qitmAnnulerCheque,
            this.qitmCoordonneesClient,
            this.qitmCoordonneesFournisseur});
            this.qitmAutresOptions.Title = "Autres options";
            // 
            // qitmChangerCompteBancaire
            // 
            this.qitmChangerCompteBancaire.Title = "Changer de compte bancaire";
            this.qitmChangerCompteBancaire.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmChangerCompteBancaire_MenuItemActivated);
            // 
            // qitmAnnulerCheque
            // 
            this.qitmAnnulerCheque.Title = "Annuler ce chèque";
            this.qitmAnnulerCheque.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnulerCheque_MenuItemActivated);
            // 
            // qitmCoordonneesClient
            // 
            this.qitmCoordonneesClient.Title = "Importer les coordonnées d\'un client";
            this.qitmCoordonneesClient.ToolTip = "Importer les coordonnées d\'un client";
            this.qitmCoordonneesClient.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmCoordonneesClient_MenuItemActivated);
            // 
            // qitmCoordonneesFournisseur
            // 
            this.qitmCoordonneesFournisseur.Title = "Importer les coordonnées d\'un fournisseur";
            this.qitmCoordonneesFournisseur.ToolTip = "Importer les coordonnées d\'un fournisseur";
            this.qitmCoordonneesFournisseur.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmCoordonneesFournisseur_MenuItemActivated);
            // 
            // txtCommentaire
            // 
            this.txtCommentaire.Location = new System.Drawing.Point(99, 122);
            this.txtCommentaire.MaxLength = 1000;
            this.txtCommentaire.Name = "txtCommentaire";
            this.txtCommentaire.Size = new System.Drawing.Size(530, 35);
            this.txtCommentaire.TabIndex = 15;
            this.txtCommentaire.Text = "";
            this.txtCommentaire.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCommentaire_KeyDown);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 125);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(82, 15);
            this.label17.TabIndex = 92;
            this.label17.Text = "Commentaire";
            // 
            // txtTelephone
            // 
            this.txtTelephone.Location = new System.Drawing.Point(922, 95);
            this.txtTelephone.MaxLength = 45;
            this.txtTelephone.Name = "txtTelephone";
            this.txtTelephone.Size = new System.Drawing.Size(121, 21);
            this.txtTelephone.TabIndex = 14;
            this.txtTelephone.Validating += new System.ComponentModel.CancelEventHandler(this.txtTelephone_Validating);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(850, 98);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(66, 15);
            this.label16.TabIndex = 91;
            this.label16.Text = "Téléphone";
            // 
            // txtCodePostal
            // 
            this.txtCodePostal.Location = new System.Drawing.Point(721, 95);
            this.txtCodePostal.MaxLength = 45;
            this.txtCodePostal.Name = "txtCodePostal";
            this.txtCodePostal.Size = new System.Drawing.Size(121, 21);
            this.txtCodePostal.TabIndex = 13;
            // 
            // txtNumeroCheque
            // 
            this.txtNumeroCheque.Location = new System.Drawing.Point(99, 14);
            this.txtNumeroCheque.Name = "txtNumeroCheque";
            this.txtNumeroCheque.Size = new System.Drawing.Size(100, 21);
            this.txtNumeroCheque.TabIndex = 6;
            this.txtNumeroCheque.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumeroCheque_KeyPress);
            this.txtNumeroCheque.Validating += new System.ComponentModel.CancelEventHandler(this.txtNumeroCheque_Validating);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(58, 15);
            this.label8.TabIndex = 67;
            this.label8.Text = "# chèque";
            // 
            // cmbProvince
            // 
            this.cmbProvince.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbProvince.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbProvince.FormattingEnabled = true;
            this.cmbProvince.Location = new System.Drawing.Point(922, 68);
            this.cmbProvince.Name = "cmbProvince";
            this.cmbProvince.Size = new System.Drawing.Size(121, 23);
            this.cmbProvince.TabIndex = 12;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(850, 71);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(54, 15);
            this.label14.TabIndex = 86;
            this.label14.Text = "Province";
            // 
            // cmbPays
            // 
            this.cmbPays.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbPays.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cmbPays.FormattingEnabled = true;
            this.cmbPays.Location = new System.Drawing.Point(721, 68);
            this.cmbPays.Name = "cmbPays";
            this.cmbPays.Size = new System.Drawing.Size(121, 23);
            this.cmbPays.TabIndex = 11;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(647, 71);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(33, 15);
            this.label13.TabIndex = 84;
            this.label13.Text = "Pays";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(647, 44);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(30, 15);
            this.label11.TabIndex = 83;
            this.label11.Text = "Ville";
            // 
            // txtVille
            // 
            this.txtVille.Location = new System.Drawing.Point(721, 41);
            this.txtVille.MaxLength = 500;
            this.txtVille.Name = "txtVille";
            this.txtVille.Size = new System.Drawing.Size(322, 21);
            this.txtVille.TabIndex = 10;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(12, 98);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(51, 15);
            this.label12.TabIndex = 81;
            this.label12.Text = "Adresse";
            // 
            // txtAdresse
            // 
            this.txtAdresse.Location = new System.Drawing.Point(99, 95);
            this.txtAdresse.MaxLength = 1000;
            this.txtAdresse.Name = "txtAdresse";
            this.txtAdresse.Size = new System.Drawing.Size(530, 21);
            this.txtAdresse.TabIndex = 9;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 71);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(64, 15);
            this.label10.TabIndex = 79;
            this.label10.Text = "Pers. ress.";
            // 
            // txtPersRess
            // 
            this.txtPersRess.Location = new System.Drawing.Point(99, 68);
            this.txtPersRess.MaxLength = 500;
            this.txtPersRess.Name = "txtPersRess";
            this.txtPersRess.Size = new System.Drawing.Size(530, 21);
            this.txtPersRess.TabIndex = 8;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 44);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 15);
            this.label9.TabIndex = 77;
            this.label9.Text = "Nom";
            // 
            // txtNom
            // 
            this.txtNom.Location = new System.Drawing.Point(99, 41);
            this.txtNom.MaxLength = 500;
            this.txtNom.Name = "txtNom";
            this.txtNom.Size = new System.Drawing.Size(530, 21);
            this.txtNom.TabIndex = 7;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(647, 98);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 15);
            this.label15.TabIndex = 89;
            this.label15.Text = "Code postal";
            // 
            // qitmEnregistrerEtDepense
            // 
            this.qitmEnregistrerEtDepense.Title = "Enregistrer && Comptabiliser une dépense";
            this.qitmEnregistrerEtDepense.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnregistrerEtDepense_MenuItemActivated);
            // 
            // frmEcritureComptable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1094, 594);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.cmbSuccursale);
            this.Controls.Add(this.chkCheque);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.lblPeriode);
            this.Controls.Add(this.lblExplicatifTauxChange);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnRechercherEcriture);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.pnlEcriture);
            this.Controls.Add(this.grpCheque);
            this.Controls.Add(this.qToolBar4);
            this.Controls.Add(this.qToolBar5);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEcritureComptable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Écriture comptable";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEcritureComptable_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.pnlEcriture.ResumeLayout(false);
            this.pnlEcriture.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEcritures)).EndInit();
            this.grpCheque.ResumeLayout(false);
            this.grpCheque.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
