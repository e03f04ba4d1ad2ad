/*
 * Edits, saves, reverses and deletes customer receivable entries (Client.InscriptionClient) as a
 * list of debit and credit lines, where the line with Ordre 1 is the control line carrying the
 * selected receivable's control account. lstDetails is the one in-memory list behind the
 * virtual-mode grid: RemplirTbl appends a computed total row to it, and
 * dgvEcritures_CellValueNeeded reads each grid row from it by index. Line entry flows from
 * txtCompte, txtDebit and txtCredit into btnAjouterLigne_Click, which adds or updates a detail and
 * then lets CalculerCompteControle set the control line to the difference of the other lines.
 * Loading an entry always runs through txtNumero_Validating, which the constructor, search and
 * navigation handlers reach by setting txtNumero.Modified and calling it directly. Enregistrer
 * checks the form and writes the header and each line to the database, and isModify makes the
 * clearing, navigation, number-change and closing paths offer to save first.
 */
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmInscriptionClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Entry loaded from the database or created by the last Enregistrer(false); null while a
        /// new, unsaved entry is on screen. Many handlers test it to tell a new entry from an
        /// existing one.
        /// </summary>
        Client.InscriptionClient inscriptionEnCours;
        /// <summary>
        /// Detail picked by a double-click or by tax extraction for editing; when set,
        /// btnAjouterLigne_Click overwrites it instead of adding a line, and
        /// btnReinitialiserLigne_Click sets it back to null.
        /// </summary>
        Client.InscriptionClient.Detail detailEnCours;
        /// <summary>
        /// Lines of the entry in grid order: the control line (Ordre 1), other detail lines, lines
        /// flagged supprimer that still await deletion on save, and one total row that RemplirTbl
        /// rebuilds at the end.
        /// </summary>
        List<Client.InscriptionClient.Detail> lstDetails;
        /// <summary>
        /// True once anything on screen has changed since the last load, clear or save; drives the
        /// save prompt and is reset after each programmatic load or clear.
        /// </summary>
        bool isModify;
        /// <summary>
        /// Set only while txtNumero_Validating fills the form, so cmbRecevable_SelectedIndexChanged
        /// leaves the loaded lines alone and does not flag the entry as modified.
        /// </summary>
        bool affichageInscriptionEnCours;
        /// <summary>
        /// Bold font shared by every formatting call for the total row, created once in Chargement
        /// rather than on each CellFormatting event.
        /// </summary>
        Font bFont;

        /// <summary>
        /// Pass an id above zero to open that entry at start; zero or less opens a blank entry with
        /// only the control line. Translation runs before Chargement so later code that rewrites
        /// headers and labels starts from the right language.
        /// </summary>
        public frmInscriptionClient(int idInscription)
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement(idInscription);
        }

        /// <summary>
        /// Keeps Tab cycling inside the line-entry fields: Tab on the add button jumps back to the
        /// account box and Shift+Tab on the account box jumps to the add button, so several lines
        /// can be typed without leaving that row. Returning true tells the form the key was
        /// handled.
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

        /// <summary>
        /// Replaces the French design-time captions with English ones when Langue.IsAnglais() is
        /// true; the French text set in the designer stays otherwise.
        /// </summary>
        void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Customer entry";
                ((Qios.DevSuite.Components.QMenuItem)qitmQuitter).Title = "Close";
                ((Qios.DevSuite.Components.QMenuItem)qitmViderEcran).Title = "Empty screen";
                ((Qios.DevSuite.Components.QMenuItem)qitmEnregistrer).Title = "Save";
                ((Qios.DevSuite.Components.QMenuItem)qitmSupprimer).Title = "Delete";
                ((Qios.DevSuite.Components.QMenuItem)qitmRenverser).Title = "Entry reversal";
                ((Qios.DevSuite.Components.QMenuItem)qitmImprimer).Title = "Print";
                label2.Text = "Customer";
                label3.Text = "Billed to";
                label8.Text = "Payment term";
                lblTauxChange.Text = "Exchange rate";
                btnTauxActuel.Text = "Actual rate";
                label6.Text = "Account";
                lblDebit.Text = "Debit";
                lblCredit.Text = "Credit";
                ColCompte.HeaderText = "Account";
                ColDebit.HeaderText = "Debit";
                ColCredit.HeaderText = "Credit";
                btnExtraireTaxe.Text = "Extract taxes";
                label7.Text = "Branch";
            }
        }

        /// <summary>
        /// Binds the combo boxes, shows the branch picker when needed, wires the change handlers,
        /// and then either loads the requested entry or seeds a blank one with its control line.
        /// Handlers are wired after the initial values are set so those values do not mark the form
        /// as modified.
        /// </summary>
        void Chargement(int idInscription)
        {
            EvenementControle ev = new EvenementControle(this);
            ev.ActiverEntree(new Control[] { txtClient, txtCompte, txtCredit, txtDebit, txtFactureA, txtNumero, txtTauxChange, cmbRecevable, cmbTermePaiement, dtpDate.txtDate, lblDescriptionCompte });

            bFont = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);

            dtpDate.Date = DateTime.Now;

            // A blank term with id 0 is placed at index 0 so the user can choose no term;
            // Enregistrer stores a null term whenever index 0 is selected.
            List<TermePaiement> lstTermePaiement = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetLstTermePaiement();
            lstTermePaiement.Insert(0, new TermePaiement(0, string.Empty, string.Empty, string.Empty, TermePaiement.TypeDeTerme.payableSurLivraison));

            cmbTermePaiement.ValueMember = "IdTermePaiement";
            cmbTermePaiement.DisplayMember = "ComboBoxDisplayMember";
            cmbTermePaiement.DataSource = lstTermePaiement;

            // Receivables come from GetLstRecevables(true) and the company default receivable is
            // preselected; SelectedIndexChanged is not wired yet, so this first selection does not
            // run cmbRecevable_SelectedIndexChanged.
            List<Recevable> lstRecevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables(true);
            cmbRecevable.DisplayMember = "ComboBoxDisplayMember";
            cmbRecevable.ValueMember = "IdRecevable";
            cmbRecevable.DataSource = lstRecevable;
            cmbRecevable.SelectedValue = new Entites.Parametre.Comptabilite().IdRecevableDefaut;

            // The hidden ColDeviseDefaut column is titled with the company default currency's ISO
            // code; it becomes visible only when a foreign-currency receivable is chosen.
            Devise devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(new Entites.Parametre.Comptabilite().IdDeviseDefaut);
            ColDeviseDefaut.HeaderText = devise.IsoCode;

            // Only active branches that are not warehouses are offered; the selected value is
            // saved as the entry's IdSuccursale.
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.DataSource = Entites.Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut && !s.EstEntrepot);

            // With a single eligible branch the picker stays hidden and that branch is saved
            // silently; with two or more the user can choose.
            if (Entites.Singleton.GetInstance.LstSuccursales.Count(s => s.statut && !s.EstEntrepot) > 1)
            {
                label7.Visible = true;
                cmbSuccursale.Visible = true;
            }

            // These text boxes share TextChangedEvent, which marks the entry as modified on any
            // edit, including edits made by code such as ResetText in ViderEcran.
            txtClient.TextChanged += new EventHandler(TextChangedEvent);
            txtFactureA.TextChanged += new EventHandler(TextChangedEvent);
            txtTauxChange.TextChanged += new EventHandler(TextChangedEvent);
            txtDescription.TextChanged += new EventHandler(TextChangedEvent);

            // Focus enter and leave on the amount boxes go to shared handlers in
            // MethodesComptabilite, separate from the validation handlers wired in the designer.
            txtDebit.Enter += new EventHandler(MethodesComptabilite.DebitCreditEnter);
            txtCredit.Enter += new EventHandler(MethodesComptabilite.DebitCreditEnter);

            txtDebit.Leave += new EventHandler(MethodesComptabilite.DebitCreditLeave);
            txtCredit.Leave += new EventHandler(MethodesComptabilite.DebitCreditLeave);

            cmbRecevable.SelectedIndexChanged += new EventHandler(cmbRecevable_SelectedIndexChanged);
            cmbTermePaiement.SelectedIndexChanged += new EventHandler(cmbTermePaiement_SelectedIndexChanged);
            dtpDate.DateValide += new EventHandler(dtpDate_DateValide);

            // An existing entry is loaded by faking a user edit of the number box; otherwise the
            // control line for the default receivable is added so the grid starts with it.
            if (idInscription > 0)
            {
                Client.InscriptionClient inscription = Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParId(idInscription);

                txtNumero.Text = inscription.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
            else
                AjouterCompteRecevable(Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(Convert.ToInt32(cmbRecevable.SelectedValue)));
        }

        /// <summary>
        /// Resets the form to a new entry, keeping the given text in the number box (empty, or an
        /// unknown number the user typed). The resets of isModify and the enabled states come after
        /// the field clears because clearing fields and setting the receivable fire handlers that
        /// flag the entry as modified.
        /// </summary>
        void ViderEcran(string numero)
        {
            inscriptionEnCours = null;
            lstDetails = null;
            dgvEcritures.Rows.Clear();
            
            txtNumero.Text = numero;
            txtClient.ResetText();
            lblClient.ResetText();
            txtFactureA.ResetText();
            lblFactureA.ResetText();
            lblFacture.ResetText();
            txtDescription.ResetText();
            dtpDate.Date = DateTime.Now;
            txtTauxChange.ResetText();
            cmbTermePaiement.SelectedIndex = 0;
            // Changing the selected receivable can fire cmbRecevable_SelectedIndexChanged, which
            // rebuilds the control line and sets isModify; the flags are set back further down.
            cmbRecevable.SelectedValue = new Entites.Parametre.Comptabilite().IdRecevableDefaut;

            // EnableStateField(true) also enables the delete item, so qitmSupprimer is disabled
            // again a few lines below; that order is needed for a blank entry.
            EnableStateField(true);

            // Clears the line-entry boxes and drops any detail selected for editing.
            btnReinitialiserLigne_Click(null, null);

            // ResetText above fires TextChangedEvent, which disables the number box and search
            // button; they are enabled again here so the user can type another number.
            txtNumero.Enabled = true;
            btnRechercherEcriture.Enabled = true;
            isModify = false;

            qitmEnregistrer.Enabled = false;
            qitmSupprimer.Enabled = false;
            qitmRenverser.Enabled = false;

            txtNumero.Modified = false;
            Text = Langue.IsAnglais() ? "Entry" : "Inscription";

            // lstDetails was set to null above, so this creates a fresh control line (Ordre 1,
            // zero amount) for the receivable now selected and redraws the grid.
            AjouterCompteRecevable(Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(Convert.ToInt32(cmbRecevable.SelectedValue)));

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                txtNumero.Focus();
        }

        /// <summary>
        /// Turns all editing controls on or off together; false is used for entries linked to an
        /// invoice, in a closed period under immediate GL impact, or already posted to the general
        /// ledger. It also toggles the delete item.
        /// </summary>
        void EnableStateField(bool state)
        {
            qitmSupprimer.Enabled = state;

            dtpDate.Enabled = state;
            cmbRecevable.Enabled = state;
            cmbTermePaiement.Enabled = state;
            txtTauxChange.Enabled = state;
            txtDescription.Enabled = state;

            txtCompte.Enabled = state;
            btnRechercherCompte.Enabled = state;
            txtDebit.Enabled = state;
            txtCredit.Enabled = state;
            btnReinitialiserLigne.Enabled = state;
            btnAjouterLigne.Enabled = state;

            txtClient.Enabled = state;
            btnRechercherClient.Enabled = state;
            txtFactureA.Enabled = state;
            btnRechercherFactureA.Enabled = state;
            cmbSuccursale.Enabled = state;
        }

        /// <summary>
        /// Validates the form, inserts or updates the header, then inserts, updates or deletes each
        /// line; returns false at the first failed check, leaving focus and a highlight on the
        /// offending field. With viderEcran true the form is cleared after saving; with false the
        /// saved entry stays on screen and becomes inscriptionEnCours if none was loaded.
        /// </summary>
        bool Enregistrer(bool viderEcran)
        {
            // Commits a cell still being edited so its value is part of what gets saved.
            if (dgvEcritures.IsCurrentCellDirty)
                dgvEcritures.EndEdit();

            Recevable rec = null;
            if (cmbRecevable.SelectedValue != null)
                rec = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(Convert.ToInt32(cmbRecevable.SelectedValue));

            if (lstDetails == null)
                lstDetails = new List<Client.InscriptionClient.Detail>();

            Entites.Parametre.Comptabilite c = new Entites.Parametre.Comptabilite();

            // An entry is in a foreign currency when its receivable's currency differs from the
            // company default; this decides whether an exchange rate is required and stored.
            bool deviseEtrangere = false;
            if (rec != null && rec.IdDevise != c.IdDeviseDefaut)
                deviseEtrangere = true;

            // A number that is typed but matches no saved entry blocks the save; a new entry is
            // saved with an empty number box.
            if (!string.IsNullOrWhiteSpace(txtNumero.Text) && Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParNumero(Convert.ToInt32(txtNumero.Text.Trim())) == null)
            {
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
                txtNumero.SelectAll();
                return false;
            }
            else if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) || dtpDate.Date.Date == new DateTime().Date)
            {
                dtpDate.txtDate.BackColor = Util.GetCouleurTextbox;
                dtpDate.txtDate.Focus();
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtClient.Text))
            {
                txtClient.BackColor = Util.GetCouleurTextbox;
                txtClient.Focus();
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtFactureA.Text))
            {
                txtFactureA.BackColor = Util.GetCouleurTextbox;
                txtFactureA.Focus();
                return false;
            }
            else
            {
                // The entry date must fall in an existing fiscal period; that period's id is
                // stored on the header.
                Exercice.Periode periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date);
                if (periode == null)
                {
                    string msg = Langue.IsAnglais() ? "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window." : "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
                    MessageBox.Show(msg, "Attention");
                    return false;
                }
                else if (periode != null && periode.Fermer && dtpDate.Enabled)
                {
                    // A closed period blocks the save only while the date field is enabled; a
                    // locked entry (EnableStateField(false)) passes this check.
                    string msg = Langue.IsAnglais() ? string.Format("This period {0} - {1} is closed", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString()) : string.Format("Cette période {0} - {1} est fermé", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                    MessageBox.Show(msg, "Attention");
                    dtpDate.txtDate.Focus();
                    dtpDate.txtDate.SelectAll();
                    return false;
                }

                // The client and billed-to numbers are looked up again at save time because the
                // text boxes may hold values that failed validation earlier.
                Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
                if (client == null)
                {
                    txtClient.BackColor = Util.GetCouleurTextbox;
                    txtClient.Focus();
                    txtClient.SelectAll();
                    return false;
                }

                Client facturerA = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtFactureA.Text.Trim());
                if (facturerA == null)
                {
                    txtFactureA.BackColor = Util.GetCouleurTextbox;
                    txtFactureA.Focus();
                    txtFactureA.SelectAll();
                    return false;
                }

                // At least one detail line besides the control line (Ordre above 1) is required; a
                // list holding only the control line counts as empty.
                if (lstDetails == null || lstDetails.Count(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.Ordre > 1) == 0)
                {
                    string msg = Langue.IsAnglais() ? "Your entry is empty" : "Votre écriture est vide";
                    MessageBox.Show(msg, "Attention");
                    txtCompte.Focus();
                    return false;
                }

                // The control line must use the selected receivable's control account and carry a
                // non-zero amount; it gets an amount once CalculerCompteControle has run after a
                // line was added or removed.
                if (lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.IdCompte == rec.IdCompteARecevoir && d.Ordre == 1).Sum(d => d.GetMontant(false)) == decimal.Zero)
                {
                    string msg = Langue.IsAnglais() ? "You must assign your control account" : "Vous devez obligatoirement affecter votre compte de contrôle";
                    MessageBox.Show(msg, "Attention");
                    return false;
                }

                // Foreign-currency entries need a positive exchange rate before saving.
                if (deviseEtrangere && Methodes.champDecimal(txtTauxChange.Text) <= decimal.Zero)
                {
                    string msg = Langue.IsAnglais() ? "You must enter a currency exchange rate" : "Vous devez saisir un taux de change";
                    MessageBox.Show(msg, "Attention");
                    txtTauxChange.Focus();
                    return false;
                }

                // Totals use each line's foreign amount when it is above zero and the
                // default-currency amount otherwise, so they compare in the entry's currency; the
                // control line is included. Example: control credit 115, other debits 100 and 15
                // give 115 on each side.
                decimal totalDebit = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(d => d.MtnDeviseEtrangere > decimal.Zero ? d.MtnDeviseEtrangere : d.GetMontant(true));
                decimal totalCredit = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(d => d.MtnDeviseEtrangere > decimal.Zero ? d.MtnDeviseEtrangere : d.GetMontant(true));
                if (totalDebit == decimal.Zero && totalCredit == decimal.Zero)
                {
                    string msg = Langue.IsAnglais() ? "Your entry is empty" : "Votre écriture est vide";
                    MessageBox.Show(msg, "Attention");
                    txtCompte.Focus();
                    return false;
                }

                // The entry must balance to the cent after the two totals above; an unbalanced
                // entry is refused without focusing any field.
                if (totalDebit != totalCredit)
                {
                    string msg = Langue.IsAnglais() ? "Your entry does not balance. The total of the \"Debit\" column must equal the total of the \"Credit\" column." : "Votre écriture ne balance pas. Le total de la colonne « Débit » doit être égal au total de la colonne « Crédit ».";
                    MessageBox.Show(msg, "Attention");
                    return false;
                }

                Cursor = Cursors.AppStarting;

                // Index 0 is the blank placeholder inserted in Chargement, so only a real term is
                // stored.
                int? termePaiement = null;
                if (cmbTermePaiement.SelectedIndex > 0)
                    termePaiement = Convert.ToInt32(cmbTermePaiement.SelectedValue);

                // An empty number box gives -1; when an entry is already loaded its own number is
                // used so the lookup below finds it even if the box was changed.
                int numero = Convert.ToInt32(string.IsNullOrWhiteSpace(txtNumero.Text) ? (-1).ToString() : txtNumero.Text.Trim());
                if (inscriptionEnCours != null) numero = inscriptionEnCours.Numero;

                // Totals of the lines other than the control line decide the entry type.
                decimal totalDebitNoControle = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.Ordre != 1 && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(d => d.MtnDeviseEtrangere > decimal.Zero ? d.MtnDeviseEtrangere : d.GetMontant(true));
                decimal totalCreditNoControle = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.Ordre != 1 && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(d => d.MtnDeviseEtrangere > decimal.Zero ? d.MtnDeviseEtrangere : d.GetMontant(true));

                // When non-control debits are at least equal to non-control credits the entry is
                // typed credit, otherwise facture. Example: one debit line of 100 and no credit
                // gives credit; one credit line of 100 gives facture.
                Client.InscriptionClient.Type type;
                if (totalDebitNoControle >= totalCreditNoControle)
                    type = Client.InscriptionClient.Type.credit;
                else
                    type = Client.InscriptionClient.Type.facture;

                // The lookup by number decides between updating the stored header with the form
                // values and building a new header that is inserted.
                Client.InscriptionClient entree = Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParNumero(numero);
                if (entree != null)
                {
                    entree.IdPeriode = periode.IdPeriode;
                    entree.IdRecevable = rec.IdRecevable;
                    entree.IdClient = client.IdClient;
                    entree.IdFactureA = facturerA.IdClient;
                    entree.IdTermePaiement = termePaiement;
                    entree.Date = dtpDate.Date;
                    entree.Description = txtDescription.Text.Trim();
                    entree.ExchangeRate = deviseEtrangere ? Methodes.champDecimal(txtTauxChange.Text.Trim()) : decimal.Zero;
                    entree.TypeInscription = type;
                    entree.IdSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
                    entree.Update();
                }
                else
                {
                    // The two flags passed from ImpactGL are true only when GL impact is set to
                    // immediate; the exchange rate is stored only for foreign-currency entries and
                    // is zero otherwise.
                    entree = new Client.InscriptionClient(0, 0, client.IdClient, null, periode.IdPeriode, termePaiement, facturerA.IdClient, rec.IdRecevable, dtpDate.Date, txtDescription.Text.Trim(), c.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat ? true : false, c.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat ? true : false, deviseEtrangere ? Methodes.champDecimal(txtTauxChange.Text.Trim()) : decimal.Zero, type, false, Convert.ToInt32(cmbSuccursale.SelectedValue));
                    entree.Insert();
                }

                // The total row is skipped; lines flagged supprimer are deleted from the database
                // and not written again.
                foreach (Client.InscriptionClient.Detail d in lstDetails.FindAll(d => d.TypeDeLigne != EcritureComptable.Detail.TypeLigne.total))
                {
                    if (d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.supprimer)
                    {
                        d.Delete();
                        continue;
                    }

                    if (d.IdCompte == rec.IdCompteARecevoir && d.GetMontant(false) == decimal.Zero && lstDetails.Count(det => det.IdCompte == rec.IdCompteARecevoir) > 1) // Si contrôle à zéro, en présence d'autres compte, on la supprime du détail
                        continue;

                    // New lines have no parent yet and take the id the header holds after Insert
                    // or Update.
                    if (d.IdInscriptionClient <= 0)
                        d.IdInscriptionClient = entree.IdInscriptionClient;

                    // A line with no database id yet is inserted; any other is updated in place.
                    if (d.IdDetail <= 0)
                        d.Insert();
                    else
                        d.Update();
                }

                // After a successful save with clearing, the form starts a new entry; otherwise
                // the header just written is kept as inscriptionEnCours so printing and reversal
                // can use it.
                if (viderEcran)
                {
                    ViderEcran("");
                    txtNumero.Focus();
                }
                else
                {
                    if (inscriptionEnCours == null) inscriptionEnCours = entree;
                }

                Cursor = Cursors.Default;

                return true;
            }
        }

        /// <summary>
        /// Rebuilds the grid from lstDetails, optionally reloading the lines of inscriptionEnCours
        /// first. The grid is in virtual mode: it only gets a row count here and
        /// dgvEcritures_CellValueNeeded reads each row from lstDetails by index, so row i must
        /// always match lstDetails[i].
        /// </summary>
        void RemplirTbl(bool loadFromDB)
        {
            dgvEcritures.Rows.Clear();
            // Reloading replaces lstDetails entirely; it needs inscriptionEnCours to be set.
            if (loadFromDB) lstDetails = Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstDetailParInscriptionPourAffichage(inscriptionEnCours.IdInscriptionClient);
            if (lstDetails.Count > 0)
            {
                // Any previous total row is removed before a new one is appended, so the list
                // holds at most one total, always at the end.
                lstDetails.RemoveAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total);
                Client.InscriptionClient.Detail total = new Client.InscriptionClient.Detail(0, 0, 0, 0, decimal.Zero, RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit, decimal.Zero, string.Empty, string.Empty, EcritureComptable.Detail.TypeLigne.total);

                // Same rule as in Enregistrer: foreign amount when above zero, default-currency
                // amount otherwise, over detail lines only, so deleted lines do not count.
                total.TotalDebit = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(d => d.MtnDeviseEtrangere > decimal.Zero ? d.MtnDeviseEtrangere : d.GetMontant(true));
                total.TotalCredit = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(d => d.MtnDeviseEtrangere > decimal.Zero ? d.MtnDeviseEtrangere : d.GetMontant(true));

                lstDetails.Add(total);
                // Adds as many empty rows as there are list items, total included; their values
                // come from CellValueNeeded.
                dgvEcritures.Rows.Add(lstDetails.Count);

                // The total row, deleted lines and the control line get a plain text cell in
                // ColSupprimer so no delete icon appears on them. The total row is green when
                // balanced and takes the Util.GetCouleurTextbox colour when not; deleted lines are
                // greyed.
                for (int i = 0; i < dgvEcritures.RowCount; i++)
                {
                    if (lstDetails[i].TypeDeLigne == EcritureComptable.Detail.TypeLigne.total)
                    {
                        dgvEcritures.Rows[i].Cells["ColSupprimer"] = new DataGridViewTextBoxCell();
                        foreach (DataGridViewCell c in dgvEcritures.Rows[i].Cells)
                            c.Style.BackColor = lstDetails[i].TotalDebit == lstDetails[i].TotalCredit ? Color.LightGreen : Util.GetCouleurTextbox;
                    }
                    else if (lstDetails[i].TypeDeLigne == EcritureComptable.Detail.TypeLigne.supprimer)
                    {
                        dgvEcritures.Rows[i].Cells["ColSupprimer"] = new DataGridViewTextBoxCell();
                        foreach (DataGridViewCell c in dgvEcritures.Rows[i].Cells)
                            c.Style.BackColor = Color.DarkGray;
                    }
                    else if (lstDetails[i].Ordre == 1) // Premiere ligne
                    {
                        dgvEcritures.Rows[i].Cells["ColSupprimer"] = new DataGridViewTextBoxCell();
                    }
                }
            }

            dgvEcritures.ClearSelection();
        }

        /// <summary>
        /// Shared TextChanged handler: clears an error highlight, locks the number box and its
        /// search so another entry cannot be loaded over unsaved edits, and enables saving.
        /// </summary>
        void TextChangedEvent(object sender, System.EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            txtNumero.Enabled = false;
            btnRechercherEcriture.Enabled = false;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Puts the receivable's control account on the control line (Ordre 1), creating a
        /// zero-amount debit line when none exists, then redraws the grid. An existing control line
        /// keeps its amount and side; only its account fields change.
        /// </summary>
        void AjouterCompteRecevable(Recevable rec)
        {
            CompteGL compteControle = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(rec.IdCompteARecevoir);

            if (lstDetails == null)
                lstDetails = new List<Client.InscriptionClient.Detail>();

            // Only one control line is kept: it is created once and afterwards relabelled in
            // place.
            if (!lstDetails.Exists(c => c.Ordre == 1))
                lstDetails.Add(new Client.InscriptionClient.Detail(0, 0, compteControle.IdCompteGL, 1, decimal.Zero, EcritureComptable.Detail.DebitCredit.debit, decimal.Zero, compteControle.Numero, compteControle.Description, EcritureComptable.Detail.TypeLigne.detail));
            else
            {
                Client.InscriptionClient.Detail controle = lstDetails.Find(d => d.Ordre == 1);
                controle.Compte = compteControle.Numero;
                controle.DescriptionCompte = compteControle.Description;
                controle.IdCompte = compteControle.IdCompteGL;
            }

            RemplirTbl(false);
        }

        /// <summary>
        /// Sets the control line to balance every other detail line. The side is chosen from
        /// default-currency totals, while the foreign amount is taken from the foreign-or-default
        /// totals. Example: other debits 100 and 15, no credits, so debit 115 is at least credit 0;
        /// the control line becomes credit 115.
        /// </summary>
        void CalculerCompteControle(Client.InscriptionClient.Detail controle, CompteGL compteCtrl)
        {
            // Foreign-or-default totals, used for the control line's MtnDeviseEtrangere; for a
            // default-currency entry these equal the default-currency totals below.
            decimal deviseDebit = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.Ordre != 1 && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(d => d.MtnDeviseEtrangere > decimal.Zero ? d.MtnDeviseEtrangere : d.GetMontant(true));
            decimal deviseCredit = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.Ordre != 1 && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(d => d.MtnDeviseEtrangere > decimal.Zero ? d.MtnDeviseEtrangere : d.GetMontant(true));

            decimal debit = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.Ordre != 1 && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(d => d.GetMontant(true));
            decimal credit = lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.Ordre != 1 && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(d => d.GetMontant(true));

            // Equal totals fall into the credit branch with a zero amount. Example: debits 50,
            // credits 80 takes the else branch and makes the control line a debit of 30.
            if (debit >= credit)
            {
                decimal diff = debit - credit;
                decimal dDiff = deviseDebit - deviseCredit;
                
                controle.EcritureDebitCredit = EcritureComptable.Detail.DebitCredit.credit;
                controle.SetMontant(diff, EcritureComptable.Detail.DebitCredit.credit, compteCtrl.CategorieDuCompte);
                controle.MtnDeviseEtrangere = dDiff;
            }
            else
            {
                decimal diff = credit - debit;
                decimal dDiff = deviseCredit - deviseDebit;
                controle.EcritureDebitCredit = EcritureComptable.Detail.DebitCredit.debit;
                controle.SetMontant(diff, EcritureComptable.Detail.DebitCredit.debit, compteCtrl.CategorieDuCompte);
                controle.MtnDeviseEtrangere = dDiff;
            }
        }

        #region Evenements

        /// <summary>
        /// Close raises FormClosing, where pending changes trigger the save prompt.
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Looks up the typed client when the box was edited and fills the name label. An inactive
        /// or unknown client is highlighted and refocused. For a new entry an active client also
        /// sets the receivable and payment term, and an empty billed-to box is filled from the
        /// client.
        /// </summary>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            // Modified is cleared at the end of this handler, so leaving the box again without
            // editing does nothing; callers that set the text by code set Modified first and pass
            // null arguments, which this handler does not read.
            if (!txtClient.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtClient.Text))
            {
                lblClient.ResetText();
            }
            else
            {
                Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
                if (client != null)
                {
                    if (!client.Actif)
                    {
                        string msg = Langue.IsAnglais() ? "This customer is inactive" : "Ce client est inactif";
                        MessageBox.Show(msg, "Attention");
                        lblClient.ResetText();
                        txtClient.BackColor = Util.GetCouleurTextbox;
                        txtClient.Focus();
                        txtClient.SelectAll();
                    }
                    else
                    {
                        // Companies show their name; other client types show first name and last
                        // name.
                        lblClient.Text = (client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom);

                        // Defaults apply only to new entries so a loaded entry's receivable and
                        // term are not replaced; changing the receivable here fires
                        // cmbRecevable_SelectedIndexChanged, which swaps the control account.
                        if (inscriptionEnCours == null)
                        {
                            cmbRecevable.SelectedValue = client.IdRecevable;

                            if (client.IdTermePaiement.HasValue)
                                cmbTermePaiement.SelectedValue = client.IdTermePaiement;
                        }

                        // A client with a billed-to client runs billed-to validation for that
                        // client, whose own receivable then wins for a new entry; otherwise the
                        // client bills itself and its name is copied.
                        if (string.IsNullOrWhiteSpace(txtFactureA.Text))
                        {
                            if (client.IdFacturerA.HasValue && client.IdFacturerA.Value > 0)
                            {
                                Client factA = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(client.IdFacturerA.Value);
                                if (factA != null)
                                {
                                    txtFactureA.Text = factA.Numero;
                                    txtFactureA.Modified = true;
                                    txtFactureA_Validating(null, null);
                                }
                            }
                            else
                            {
                                txtFactureA.Text = client.Numero;
                                lblFactureA.Text = lblClient.Text;
                            }
                        }
                    }
                }
                else
                {
                    lblClient.ResetText();
                    txtClient.BackColor = Util.GetCouleurTextbox;
                    txtClient.Focus();
                    txtClient.SelectAll();
                }

                // Also cleared when the client was inactive or unknown, so the same text is not
                // rechecked on the next leave; Enregistrer looks the client up again.
                txtClient.Modified = false;
            }
        }

        /// <summary>
        /// Only digits and control keys such as Backspace reach the number box, which keeps
        /// Convert.ToInt32 on its trimmed text working for typed input.
        /// </summary>
        private void txtNumero_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Opens the client search dialog and, when a client was chosen, runs the same validation
        /// as a typed number.
        /// </summary>
        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            frmRechercheClient rechClient = new frmRechercheClient(false, true);
            rechClient.ShowDialog();

            if (rechClient.ClientSelectionne == null)
                return;

            txtClient.Text = rechClient.ClientSelectionne.Numero;
            txtClient.Modified = true;
            txtClient_Validating(null, null);
        }

        /// <summary>
        /// Same pattern as txtClient_Validating for the billed-to client: fills its label, rejects
        /// inactive or unknown clients, and for a new entry selects the billed-to client's
        /// receivable.
        /// </summary>
        private void txtFactureA_Validating(object sender, CancelEventArgs e)
        {
            if (!txtFactureA.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtFactureA.Text))
            {
                lblFactureA.ResetText();
            }
            else
            {
                Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtFactureA.Text.Trim());
                if (client != null)
                {
                    if (!client.Actif)
                    {
                        string msg = Langue.IsAnglais() ? "This customer is inactive" : "Ce client est inactif";
                        MessageBox.Show(msg, "Attention");
                        lblFactureA.ResetText();
                        txtFactureA.BackColor = Util.GetCouleurTextbox;
                        txtFactureA.Focus();
                        txtFactureA.SelectAll();
                    }
                    else
                    {
                        lblFactureA.Text = (client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom);

                        // Runs after the client's receivable was set when called from
                        // txtClient_Validating, so the billed-to client's receivable is the one
                        // kept.
                        if (inscriptionEnCours == null)
                        {
                            cmbRecevable.SelectedValue = client.IdRecevable;
                        }
                    }
                }
                else
                {
                    lblFactureA.ResetText();
                    txtFactureA.BackColor = Util.GetCouleurTextbox;
                    txtFactureA.Focus();
                    txtFactureA.SelectAll();
                }

                txtFactureA.Modified = false;
            }
        }

        /// <summary>
        /// Search dialog for the billed-to client; a chosen client goes through the normal
        /// validation.
        /// </summary>
        private void btnRechercherFactureA_Click(object sender, EventArgs e)
        {
            frmRechercheClient rechClient = new frmRechercheClient(false, true);
            rechClient.ShowDialog();

            if (rechClient.ClientSelectionne == null)
                return;

            txtFactureA.Text = rechClient.ClientSelectionne.Numero;
            txtFactureA.Modified = true;
            txtFactureA_Validating(null, null);
        }

        /// <summary>
        /// Shows the selected term's description and flags the entry as modified; selecting the
        /// blank placeholder at index 0 also flags it, with an empty description.
        /// </summary>
        private void cmbTermePaiement_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbTermePaiement.SelectedIndex <= -1)
            {
                lblTermePaiement.ResetText();
            }
            else
            {
                lblTermePaiement.Text = ((TermePaiement)cmbTermePaiement.SelectedItem).Description;
                txtNumero.Enabled = false;
                btnRechercherEcriture.Enabled = false;
                isModify = true;
                qitmEnregistrer.Enabled = true;
            }
        }

        /// <summary>
        /// Loads the entry whose number is in the box, after offering to save pending changes;
        /// declining the save, or a failed save, stops loading. An empty box clears the form and an
        /// unknown number clears it while keeping and highlighting the number.
        /// </summary>
        private void txtNumero_Validating(object sender, CancelEventArgs e)
        {
            if (!txtNumero.Modified)
                return;

            // Answering Yes runs Enregistrer(true); if that fails the load is abandoned and the
            // edits stay on screen.
            if (isModify)
            {
                string msg = Langue.IsAnglais() ? string.Format("Some changes have been made to the current entry (# {0}). Do you want to save?", inscriptionEnCours != null ? inscriptionEnCours.Numero.ToString() : txtNumero.Text.Trim()) : string.Format("Certaines modifications ont été apporté à l'inscription en cours (# {0}). Désirez-vous enregistrer?", inscriptionEnCours != null ? inscriptionEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true))
                        return;
                }
            }

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                ViderEcran("");
            }
            else
            {
                inscriptionEnCours = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParNumero(Convert.ToInt32(txtNumero.Text.Trim()));
                if (inscriptionEnCours != null)
                {
                    // Setting the fields below fires change handlers; the flag keeps
                    // cmbRecevable_SelectedIndexChanged from replacing the loaded control line,
                    // and isModify is reset once loading ends.
                    affichageInscriptionEnCours = true;
                    txtNumero.Text = inscriptionEnCours.Numero.ToString();
                    txtDescription.Text = inscriptionEnCours.Description;
                    dtpDate.Date = inscriptionEnCours.Date;
                    // The rate is shown with ten decimals, the same format
                    // txtTauxChange_Validating writes.
                    txtTauxChange.Text = inscriptionEnCours.ExchangeRate.HasValue ? inscriptionEnCours.ExchangeRate.Value.ToString("N10") : string.Empty;
                    cmbSuccursale.SelectedValue = inscriptionEnCours.IdSuccursale;

                    Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(inscriptionEnCours.IdClient);
                    txtClient.Text = client.Numero;
                    lblClient.Text = (client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom);

                    Client factureA = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(inscriptionEnCours.IdFactureA);
                    txtFactureA.Text = factureA.Numero;
                    lblFactureA.Text = (factureA.TypeDeClient == Client.TypeClient.compagnie ? factureA.Nom : factureA.Prenom + " " + factureA.Nom);

                    TermePaiement terme = null;
                    if (inscriptionEnCours.IdTermePaiement.HasValue)
                        terme = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParId(inscriptionEnCours.IdTermePaiement.Value);
                    if (terme != null)
                        cmbTermePaiement.SelectedValue = terme.IdTermePaiement;
                    else
                        cmbTermePaiement.SelectedIndex = 0;

                    Entites.Transaction.Facture facture = null;
                    if (inscriptionEnCours.IdFacture.HasValue)
                        facture = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(inscriptionEnCours.IdFacture.Value);

                    if (facture != null)
                        lblFacture.Text = Langue.IsAnglais() ? string.Format("Invoice # {0}", facture.Numero) : string.Format("Facture # {0}", facture.Numero);
                    else
                        lblFacture.ResetText();

                    // The window title shows the entry type; types not listed keep the previous
                    // title.
                    switch (inscriptionEnCours.TypeInscription)
                    {
                        case Client.InscriptionClient.Type.ajustement:
                            Text = Langue.IsAnglais() ? "Entry - Adjustment" : "Inscription - Ajustement";
                            break;
                        case Client.InscriptionClient.Type.chargeInteret:
                            Text = Langue.IsAnglais() ? "Entry - Interest" : "Inscription - Intérêt";
                            break;
                        case Client.InscriptionClient.Type.credit:
                            Text = Langue.IsAnglais() ? "Entry - Credit" : "Inscription - Crédit";
                            break;
                        case Client.InscriptionClient.Type.facture:
                            Text = Langue.IsAnglais() ? "Entry - Invoice" : "Inscription - Facture";
                            break;
                    }

                    // The receivable is selected while affichageInscriptionEnCours is true so only
                    // its currency display updates; the lines then come from the database.
                    cmbRecevable.SelectedValue = inscriptionEnCours.IdRecevable;
                    RemplirTbl(true);
                    affichageInscriptionEnCours = false;

                    // Field assignments above fired TextChangedEvent and the term handler, which
                    // locked the number box and set isModify; the loaded entry starts unmodified
                    // and can be deleted or reversed.
                    txtNumero.Enabled = true;
                    btnRechercherEcriture.Enabled = true;
                    qitmEnregistrer.Enabled = false;
                    isModify = false;
                    qitmSupprimer.Enabled = true;
                    qitmRenverser.Enabled = true;

                    Entites.Parametre.Comptabilite c = new Entites.Parametre.Comptabilite();

                    // An entry linked to an invoice is always read-only here. Otherwise, with
                    // immediate GL impact it is locked when its period is closed; with transfer
                    // mode it is locked once posted to the ledger; any other setting leaves it
                    // editable.
                    if (facture != null)
                        EnableStateField(false);
                    else
                    {
                        if (c.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat)
                        {
                            if (Entites.Singleton.GetInstance.GetDatabase.GetExercice.PeriodeFerme(inscriptionEnCours.IdPeriode))
                                EnableStateField(false);
                            else
                                EnableStateField(true);
                        }
                        else if (c.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.transfere)
                        {
                            if (inscriptionEnCours.InscritAuGL)
                                EnableStateField(false);
                            else
                                EnableStateField(true);
                        }
                        else
                            EnableStateField(true);
                    }
                }
                else
                {
                    // An unknown number clears the form but keeps the typed text highlighted so it
                    // can be corrected.
                    ViderEcran(txtNumero.Text.Trim());
                    txtNumero.BackColor = Util.GetCouleurTextbox;
                    txtNumero.Focus();
                    txtNumero.SelectAll();
                    return;
                }

                txtNumero.Modified = false;
            }
        }

        /// <summary>
        /// Supplies each virtual-mode cell from lstDetails by row index; amounts use two decimals.
        /// </summary>
        private void dgvEcritures_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The index check guards requests for rows while the list is null or shorter than the
            // grid, for instance around a Rows.Clear.
            if (e.RowIndex > -1 && lstDetails != null && e.RowIndex < lstDetails.Count)
            {
                Client.InscriptionClient.Detail ligne = lstDetails[e.RowIndex];

                switch (dgvEcritures.Columns[e.ColumnIndex].Name)
                {
                    case "ColCompte":
                        if (ligne.TypeDeLigne != EcritureComptable.Detail.TypeLigne.total)
                            e.Value = ligne.Compte;
                        break;
                    case "ColDescription":
                        if (ligne.TypeDeLigne != EcritureComptable.Detail.TypeLigne.total)
                            e.Value = ligne.DescriptionCompte;
                        break;
                    // A line shows in the column of its own side only, with its foreign amount
                    // when above zero and the default-currency amount otherwise; the total row
                    // shows its computed total.
                    case "ColDebit":
                        if (ligne.TypeDeLigne != EcritureComptable.Detail.TypeLigne.total && ligne.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                        {
                            if (ligne.MtnDeviseEtrangere > decimal.Zero)
                                e.Value = ligne.MtnDeviseEtrangere.ToString("N2");
                            else
                                e.Value = ligne.GetMontant(true).ToString("N2");
                        }
                        else if(ligne.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total)
                            e.Value = ligne.TotalDebit.ToString("N2");
                        
                        break;
                    case "ColCredit":
                        if (ligne.TypeDeLigne != EcritureComptable.Detail.TypeLigne.total && ligne.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                        {
                            if (ligne.MtnDeviseEtrangere > decimal.Zero)
                                e.Value = ligne.MtnDeviseEtrangere.ToString("N2");
                            else
                                e.Value = ligne.GetMontant(true).ToString("N2");
                        }
                        else if (ligne.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total)
                            e.Value = ligne.TotalCredit.ToString("N2");
                        
                        break;
                    // The default-currency column is filled only for lines that carry both a
                    // foreign amount and a positive default amount, so default-currency lines stay
                    // blank there.
                    case "ColDeviseDefaut":
                        if (ligne.TypeDeLigne != EcritureComptable.Detail.TypeLigne.total && ligne.MtnDeviseEtrangere > decimal.Zero && ligne.GetMontant(true) > decimal.Zero)
                            e.Value = ligne.GetMontant(true).ToString("N2");
                        break;
                    // On the total row this column shows the absolute imbalance. Example: total
                    // debit 115.00 and total credit 100.00 give 15.00; a balanced total shows
                    // nothing.
                    case "ColSupprimer":
                        if (ligne.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total && ligne.TotalDebit != ligne.TotalCredit)
                            e.Value = Math.Abs(ligne.TotalDebit - ligne.TotalCredit).ToString("N2");
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Having a DataError handler stops the grid from showing its own error dialog; the error
        /// is otherwise ignored.
        /// </summary>
        private void dgvEcritures_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Clears the line-entry boxes and forgets the detail being edited, so the next add creates
        /// a new line.
        /// </summary>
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
        /// Clears the form after the same save prompt as navigation; a failed save keeps the
        /// current entry.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg = Langue.IsAnglais() ? string.Format("Some changes have been made to the current entry (# {0}). Do you want to save?", inscriptionEnCours != null ? inscriptionEnCours.Numero.ToString() : txtNumero.Text.Trim()) : string.Format("Certaines modifications ont été apporté à l'inscription en cours (# {0}). Désirez-vous enregistrer?", inscriptionEnCours != null ? inscriptionEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true))
                        return;
                }
            }

            ViderEcran("");
        }

        /// <summary>
        /// Removes the red highlight once the number text changes.
        /// </summary>
        private void txtNumero_TextChanged(object sender, EventArgs e)
        {
            txtNumero.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Offers to save, clears the form, then loads the first entry through
        /// txtNumero_Validating; with no entries the form stays blank.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg = Langue.IsAnglais() ? string.Format("Some changes have been made to the current entry (# {0}). Do you want to save?", inscriptionEnCours != null ? inscriptionEnCours.Numero.ToString() : txtNumero.Text.Trim()) : string.Format("Certaines modifications ont été apporté à l'inscription en cours (# {0}). Désirez-vous enregistrer?", inscriptionEnCours != null ? inscriptionEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true))
                        return;
                }
            }

            ViderEcran("");

            Client.InscriptionClient inscription = Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetPremiereInscription();
            if (inscription != null)
            {
                txtNumero.Text = inscription.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Same flow as qitmPremier_MenuItemActivated, loading the last entry.
        /// </summary>
        private void qitmDernier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg = Langue.IsAnglais() ? string.Format("Some changes have been made to the current entry (# {0}). Do you want to save?", inscriptionEnCours != null ? inscriptionEnCours.Numero.ToString() : txtNumero.Text.Trim()) : string.Format("Certaines modifications ont été apporté à l'inscription en cours (# {0}). Désirez-vous enregistrer?", inscriptionEnCours != null ? inscriptionEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true))
                        return;
                }
            }

            ViderEcran("");

            Client.InscriptionClient inscription = Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetDerniereInscription();
            if (inscription != null)
            {
                txtNumero.Text = inscription.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Needs a number in the box that matches a saved entry; otherwise nothing happens. The
        /// form is cleared before loading the entry preceding that number.
        /// </summary>
        private void qitmPrecedent_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg = Langue.IsAnglais() ? string.Format("Some changes have been made to the current entry (# {0}). Do you want to save?", inscriptionEnCours != null ? inscriptionEnCours.Numero.ToString() : txtNumero.Text.Trim()) : string.Format("Certaines modifications ont été apporté à l'inscription en cours (# {0}). Désirez-vous enregistrer?", inscriptionEnCours != null ? inscriptionEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true))
                        return;
                }
            }

            Client.InscriptionClient inscription = null;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                return;
            else
                inscription = Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParNumero(Convert.ToInt32(txtNumero.Text.Trim()));

            if (inscription == null)
                return;

            ViderEcran("");
            inscription = Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetPrecedenteInscription(inscription.Numero);
            if (inscription != null)
            {
                txtNumero.Text = inscription.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Mirror of qitmPrecedent_MenuItemActivated, loading the entry after the current number.
        /// </summary>
        private void qitmSuivant_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string msg = Langue.IsAnglais() ? string.Format("Some changes have been made to the current entry (# {0}). Do you want to save?", inscriptionEnCours != null ? inscriptionEnCours.Numero.ToString() : txtNumero.Text.Trim()) : string.Format("Certaines modifications ont été apporté à l'inscription en cours (# {0}). Désirez-vous enregistrer?", inscriptionEnCours != null ? inscriptionEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true))
                        return;
                }
            }


            Client.InscriptionClient inscription = null;

            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                return;
            else
                inscription = Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParNumero(Convert.ToInt32(txtNumero.Text.Trim()));

            if (inscription == null)
                return;

            ViderEcran("");
            inscription = Entites.Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetSuivanteInscription(inscription.Numero);
            if (inscription != null)
            {
                txtNumero.Text = inscription.Numero.ToString();
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Checks the typed account when it changed: it must exist, be active, not be a blocked
        /// control account, and use the default currency or the receivable's currency. A valid
        /// account fills its description and moves focus to the likely side.
        /// </summary>
        private void txtCompte_Validating(object sender, CancelEventArgs e)
        {
            if (!txtCompte.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtCompte.Text))
            {
                lblDescriptionCompte.ResetText();
            }
            else
            {
                // A receivable must be selected because the currency check below reads its
                // currency.
                if (cmbRecevable.SelectedValue == null)
                {
                    string msg = Langue.IsAnglais() ? "You must select a customer first (billed to)" : "Vous devez sélectionner un client d'abord (facturé à)";
                    MessageBox.Show(msg, "Attention");
                    txtCompte.ResetText();
                    txtFactureA.Focus();
                    return;
                }

                Entites.Parametre.Comptabilite c = new Entites.Parametre.Comptabilite();
                // List of control account ids; used both to refuse them when BloquerCompteControle
                // is on and to warn about them when it is off.
                List<int> controles = MethodesComptabilite.GetLstCompteControle();

                CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompte.Text.Trim());
                if (compte != null)
                {
                    // The three refusals below highlight and refocus the account box without
                    // clearing it, so btnAjouterLigne_Click repeats the existence, activity and
                    // currency checks.
                    Recevable r = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(Convert.ToInt32(cmbRecevable.SelectedValue));
                    if (!compte.Actif)
                    {
                        string msg = Langue.IsAnglais() ? "This account is inactive" : "Ce compte est inactif";
                        MessageBox.Show(msg, "Attention");
                        txtCompte.BackColor = Util.GetCouleurTextbox;
                        txtCompte.Focus();
                        txtCompte.SelectAll();
                    }
                    else if (c.BloquerCompteControle && controles.Exists(id => id == compte.IdCompteGL))
                    {
                        string msg = Langue.IsAnglais() ? "You can not write to a control account" : "Vous ne pouvez pas effectuer une écriture dans un compte de contrôle";
                        MessageBox.Show(msg, "Attention");
                        txtCompte.BackColor = Util.GetCouleurTextbox;
                        txtCompte.Focus();
                        txtCompte.SelectAll();
                    }
                    else if (compte.IdDevise != c.IdDeviseDefaut && compte.IdDevise != r.IdDevise)
                    {
                        string msg = Langue.IsAnglais() ? "The account must be in the currency of the entry or the default currency of the society" : "Le compte doit être dans la devise de l'inscription ou la devise par défaut de la société";
                        MessageBox.Show(msg, "Attention");
                        txtCompte.BackColor = Util.GetCouleurTextbox;
                        txtCompte.Focus();
                        txtCompte.SelectAll();
                    }
                    else
                    {
                        // When control accounts are not blocked, a write to one is allowed with a
                        // warning.
                        if (controles.Exists(id => id == compte.IdCompteGL))
                        {
                            string msg = Langue.IsAnglais() ? "*** warning this is a control account" : "*** Attention vous effectuez une écriture dans un compte de contrôle";
                            MessageBox.Show(msg, "Attention");
                        }

                        txtCompte.Text = compte.Numero;
                        lblDescriptionCompte.Text = compte.Description;

                        // Asset and expense accounts move focus to Debit, all other categories to
                        // Credit.
                        if (compte.CategorieDuCompte == CompteGL.Categorie.actif || compte.CategorieDuCompte == CompteGL.Categorie.depenses)
                            txtDebit.Focus();
                        else
                            txtCredit.Focus();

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
        }

        /// <summary>
        /// The account search is filtered by the receivable's currency; 0 is passed for a
        /// default-currency receivable.
        /// </summary>
        private void btnRechercherCompte_Click(object sender, EventArgs e)
        {
            if (cmbRecevable.SelectedValue == null)
            {
                string msg = Langue.IsAnglais() ? "You must select a customer first (billed to)" : "Vous devez sélectionner un client d'abord (facturé à)";
                MessageBox.Show(msg, "Attention");
                txtFactureA.Focus();
                return;
            }

            Recevable r = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(Convert.ToInt32(cmbRecevable.SelectedValue));
            Entites.Parametre.Comptabilite c = new Entites.Parametre.Comptabilite();

            frmRechercheCompteGL rechCpte = new frmRechercheCompteGL(r.IdDevise == c.IdDeviseDefaut ? 0 : r.IdDevise); 
            rechCpte.ShowDialog();

            if (rechCpte.CompteSelectionne == null)
                return;

            txtCompte.Text = rechCpte.CompteSelectionne.Numero;
            txtCompte.Modified = true;
            txtCompte_Validating(null, null);
        }

        private void txtCompte_TextChanged(object sender, EventArgs e)
        {
            txtCompte.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Normalizes the debit: a negative value becomes zero, a positive one clears the credit so
        /// a line carries only one side, and the text is rewritten with two decimals. Example: -5
        /// gives 0.00 and leaves the credit as it was.
        /// </summary>
        private void txtDebit_Validating(object sender, CancelEventArgs e)
        {
            if (!txtDebit.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtDebit.Text))
                return;

            decimal montant = Methodes.champDecimal(txtDebit.Text.Trim());
            if (montant < decimal.Zero)
                montant = decimal.Zero;

            if (montant > decimal.Zero)
                txtCredit.ResetText();

            txtDebit.Text = montant.ToString("N2");
            txtDebit.Modified = false;
        }

        /// <summary>
        /// Mirror of txtDebit_Validating for the credit box: a positive credit clears the debit.
        /// </summary>
        private void txtCredit_Validating(object sender, CancelEventArgs e)
        {
            if (!txtCredit.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtCredit.Text))
                return;

            decimal montant = Methodes.champDecimal(txtCredit.Text.Trim());
            if (montant < decimal.Zero)
                montant = decimal.Zero;

            if (montant > decimal.Zero)
                txtDebit.ResetText();

            txtCredit.Text = montant.ToString("N2");
            txtCredit.Modified = false;
        }

        /// <summary>
        /// Validates the line-entry fields, converts the amount when needed, then adds a new detail
        /// or updates detailEnCours. The control line is then recomputed, the grid redrawn, the
        /// entry boxes cleared and the entry flagged as modified. Tax extraction calls this
        /// directly after filling the boxes.
        /// </summary>
        private void btnAjouterLigne_Click(object sender, EventArgs e)
        {
            if (cmbRecevable.SelectedValue == null)
            {
                string msg = Langue.IsAnglais() ? "You must select a customer first (billed to)" : "Vous devez sélectionner un client d'abord (facturé à)";
                MessageBox.Show(msg, "Attention");
                txtFactureA.Focus();
                return;
            }

            Recevable r = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(Convert.ToInt32(cmbRecevable.SelectedValue));

            Entites.Parametre.Comptabilite c = new Entites.Parametre.Comptabilite();
            bool deviseEtrangere = false;
            if (r.IdDevise != c.IdDeviseDefaut)
                deviseEtrangere = true;

            // The description box must be filled as well; its text, not the account's stored
            // description, is saved on the line.
            if (string.IsNullOrWhiteSpace(txtCompte.Text))
            {
                txtCompte.BackColor = Util.GetCouleurTextbox;
                txtCompte.Focus();
                return;
            }

            if (string.IsNullOrWhiteSpace(lblDescriptionCompte.Text))
            {
                lblDescriptionCompte.BackColor = Util.GetCouleurTextbox;
                lblDescriptionCompte.Focus();
                return;
            }

            CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompte.Text.Trim());
            if (compte == null)
            {
                txtCompte.BackColor = Util.GetCouleurTextbox;
                txtCompte.Focus();
                txtCompte.SelectAll();
                return;
            }
            else if (!compte.Actif)
            {
                string msg = Langue.IsAnglais() ? "This account is inactive" : "Ce compte est inactif";
                MessageBox.Show(msg, "Attention");
                txtCompte.BackColor = Util.GetCouleurTextbox;
                txtCompte.Focus();
                txtCompte.SelectAll();
                return;
            }
            else if (deviseEtrangere && Methodes.champDecimal(txtTauxChange.Text) <= decimal.Zero)
            {
                // Foreign-currency entries need a rate before any line can be converted.
                string msg = Langue.IsAnglais() ? "You must enter a currency exchange rate" : "Vous devez saisir un taux de change";
                MessageBox.Show(msg, "Attention");
                txtTauxChange.Focus();
                return;
            }
            else if (compte.IdDevise != c.IdDeviseDefaut && compte.IdDevise != r.IdDevise)
            {
                string msg = Langue.IsAnglais() ? "The account must be in the currency of the entry or the default currency of the society" : "Le compte doit être dans la devise de l'inscription ou la devise par défaut de la société";
                MessageBox.Show(msg, "Attention");
                txtCompte.BackColor = Util.GetCouleurTextbox;
                txtCompte.Focus();
                txtCompte.SelectAll();
                return;
            }
            else if (Methodes.champDecimal(txtDebit.Text) <= decimal.Zero && Methodes.champDecimal(txtCredit.Text) <= decimal.Zero)
            {
                // At least one side must hold a positive amount.
                string msg = Langue.IsAnglais() ? "You must enter an amount in the column \"Debit\" or \"Credit\"" : "Vous devez saisir un montant dans la colonne « Débit » ou « Crédit »";
                MessageBox.Show(msg, "Attention");
                txtDebit.Focus();
                return;
            }

            if(lstDetails == null)
                lstDetails = new List<Client.InscriptionClient.Detail>();

            // Credit is used whenever the credit box is positive, otherwise debit; when both boxes
            // were filled by code, credit wins.
            EcritureComptable.Detail.DebitCredit d = EcritureComptable.Detail.DebitCredit.debit;
            if(Methodes.champDecimal(txtCredit.Text) > decimal.Zero)
                d = EcritureComptable.Detail.DebitCredit.credit;

            decimal tauxChange = Methodes.champDecimal(txtTauxChange.Text.Trim());
            decimal montant = decimal.Zero;
            decimal devise = decimal.Zero;
            // With a foreign receivable and a default-currency account, the typed amount is the
            // foreign amount and the default amount is derived by dividing by the rate. Example:
            // typed 130 at rate 1.30 gives 100 in default currency and MtnDeviseEtrangere 130.
            if (deviseEtrangere && compte.IdDevise == c.IdDeviseDefaut)
            {
                if (d == EcritureComptable.Detail.DebitCredit.debit)
                    devise = Methodes.champDecimal(txtDebit.Text.Trim());
                else if (d == EcritureComptable.Detail.DebitCredit.credit)
                    devise = Methodes.champDecimal(txtCredit.Text.Trim());

                montant = devise / tauxChange;
            }
            else
            {
                if (d == EcritureComptable.Detail.DebitCredit.debit)
                    montant = Methodes.champDecimal(txtDebit.Text.Trim());
                else if (d == EcritureComptable.Detail.DebitCredit.credit)
                    montant = Methodes.champDecimal(txtCredit.Text.Trim());
            }

            // Editing replaces account, side, amounts and description of the chosen line; its
            // Ordre and database id stay, so Enregistrer updates that row.
            if (detailEnCours != null)
            {
                detailEnCours.IdCompte = compte.IdCompteGL;
                detailEnCours.EcritureDebitCredit = d;
                detailEnCours.SetMontant(montant, d, compte.CategorieDuCompte);
                detailEnCours.MtnDeviseEtrangere = devise;
                detailEnCours.Compte = compte.Numero;
                detailEnCours.DescriptionCompte = lblDescriptionCompte.Text.Trim();
            }
            else
            {
                // A new line's Ordre is the count of detail lines plus one. Example: control line
                // plus two lines gives Ordre 3.
                Client.InscriptionClient.Detail ligne = new Client.InscriptionClient.Detail(0, 0, compte.IdCompteGL, (lstDetails.Count(det => det.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail) + 1), decimal.Zero, d, devise, compte.Numero, lblDescriptionCompte.Text.Trim(), EcritureComptable.Detail.TypeLigne.detail);
                ligne.SetMontant(montant, d, compte.CategorieDuCompte);

                lstDetails.Add(ligne);
            }

            //Compte de controle
            Client.InscriptionClient.Detail controle = lstDetails.Find(det => det.Ordre == 1);
            // Every add or edit rebalances the control line against all other lines before
            // redrawing, so the total row stays balanced after it.
            CompteGL ctrl = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(controle.IdCompte);

            CalculerCompteControle(controle, ctrl);
            
            RemplirTbl(false);
            // Clears the entry boxes and detailEnCours so the next add does not overwrite the line
            // just edited.
            btnReinitialiserLigne_Click(null, null);

            txtNumero.Enabled = false;
            btnRechercherEcriture.Enabled = false;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Raised by the date picker once a date is accepted. A missing period only warns; a closed
        /// period for a new entry warns and resets the date to today; any other date flags the
        /// entry as modified.
        /// </summary>
        private void dtpDate_DateValide(object sender, EventArgs e)
        {
            dtpDate.txtDate.BackColor = SystemColors.Window;

            Exercice.Periode periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date);
            if (periode == null)
            {
                string msg = Langue.IsAnglais() ? "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window." : "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
                MessageBox.Show(msg, "Attention");
            }
            else if (inscriptionEnCours == null && periode != null && periode.Fermer)
            {
                string msg = Langue.IsAnglais() ? string.Format("This period {0} - {1} is closed", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString()) : string.Format("Cette période {0} - {1} est fermé", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                MessageBox.Show(msg, "Attention");
                dtpDate.txtDate.Focus();
                dtpDate.txtDate.SelectAll();
                // Existing entries skip this reset; Enregistrer refuses a closed period only while
                // the date field is enabled.
                dtpDate.Date = DateTime.Now;
            }
            else
            {
                txtNumero.Enabled = false;
                btnRechercherEcriture.Enabled = false;
                isModify = true;
                qitmEnregistrer.Enabled = true;
            }
        }

        /// <summary>
        /// Saves and clears the form on success.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Enregistrer(true);
        }

        /// <summary>
        /// A Yes answer that fails to save cancels the closing; a No answer lets the form close
        /// without saving.
        /// </summary>
        private void frmInscriptionClient_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string msg = Langue.IsAnglais() ? string.Format("Some changes have been made to the current entry (# {0}). Do you want to save?", inscriptionEnCours != null ? inscriptionEnCours.Numero.ToString() : txtNumero.Text.Trim()) : string.Format("Certaines modifications ont été apporté à l'inscription en cours (# {0}). Désirez-vous enregistrer?", inscriptionEnCours != null ? inscriptionEnCours.Numero.ToString() : txtNumero.Text.Trim());
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer(true))
                        e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Loads the double-clicked detail line into the entry boxes for editing;
        /// btnAjouterLigne_Click then writes the changes back into that same object.
        /// </summary>
        private void dgvEcritures_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstDetails != null && dgvEcritures.SelectedRows.Count == 1 && lstDetails[dgvEcritures.SelectedRows[0].Index].TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail)
            {
                if (lstDetails[dgvEcritures.SelectedRows[0].Index].Ordre == 1)
                {
                    string msg = Langue.IsAnglais() ? "You can not edit the control account" : "Vous ne pouvez pas modifier le compte de contrôle";
                    MessageBox.Show(msg, "Attention");
                    return;
                }

                // Lines of an entry linked to an existing invoice are changed from the invoice,
                // not here.
                if (inscriptionEnCours != null && inscriptionEnCours.IdFacture != null)
                {
                    Entites.Transaction.Facture f = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(inscriptionEnCours.IdFacture.Value);
                    if (f != null)
                    {
                        string msg = Langue.IsAnglais() ? "You can not edit this entry. You must go through the invoice." : "Vous ne pouvez pas modifier cette inscription. Vous devez passer par la facture.";
                        MessageBox.Show(msg, "Attention");
                        return;
                    }
                }

                Entites.Parametre.Comptabilite c = new Entites.Parametre.Comptabilite();

                // With immediate GL impact the period is taken from the current date field; with
                // transfer mode a ledger-posted entry is refused.
                if (c.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat)
                {
                    Exercice.Periode p = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date);
                    if (p != null && p.Fermer)
                    {
                        string msg = Langue.IsAnglais() ? string.Format("This period {0} - {1} is closed", p.Debut.ToShortDateString(), p.Fin.ToShortDateString()) : string.Format("Cette période {0} - {1} est fermé", p.Debut.ToShortDateString(), p.Fin.ToShortDateString());
                        MessageBox.Show(msg, "Attention");
                        return;
                    }
                }
                else if (c.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.transfere)
                {
                    if (inscriptionEnCours != null && inscriptionEnCours.InscritAuGL)
                    {
                        string msg = Langue.IsAnglais() ? "This entry can not be changed as it is registered in the ledger" : "Cette inscription ne peut pas être modifié car elle est inscrite au grand livre";
                        MessageBox.Show(msg, "Attention");
                        return;
                    }
                }

                // The amount is shown in the entry's currency, foreign when present, matching what
                // btnAjouterLigne_Click expects to convert back.
                detailEnCours = lstDetails[dgvEcritures.SelectedRows[0].Index];
                txtCompte.Text = detailEnCours.Compte;
                lblDescriptionCompte.Text = detailEnCours.DescriptionCompte;

                if (detailEnCours.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                    txtDebit.Text = detailEnCours.MtnDeviseEtrangere > decimal.Zero ? detailEnCours.MtnDeviseEtrangere.ToString("N2") : detailEnCours.GetMontant(true).ToString("N2");
                else if (detailEnCours.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                    txtCredit.Text = detailEnCours.MtnDeviseEtrangere > decimal.Zero ? detailEnCours.MtnDeviseEtrangere.ToString("N2") : detailEnCours.GetMontant(true).ToString("N2");
            }
        }

        /// <summary>
        /// Acts only on a click in ColSupprimer of a detail row; the control line, invoice-linked
        /// entries, closed periods and ledger-posted entries are refused before asking for
        /// confirmation.
        /// </summary>
        private void dgvEcritures_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || lstDetails == null || dgvEcritures.SelectedRows.Count != 1 || lstDetails[dgvEcritures.SelectedRows[0].Index].TypeDeLigne != EcritureComptable.Detail.TypeLigne.detail || dgvEcritures.Columns[e.ColumnIndex].Name != "ColSupprimer")
                return;

            if (lstDetails[dgvEcritures.SelectedRows[0].Index].Ordre == 1)
            {
                string msg = Langue.IsAnglais() ? "You can not delete the control account" : "Vous ne pouvez pas supprimer le compte de contrôle";
                MessageBox.Show(msg, "Attention");
                return;
            }

            if (inscriptionEnCours != null && inscriptionEnCours.IdFacture != null)
            {
                Entites.Transaction.Facture f = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(inscriptionEnCours.IdFacture.Value);
                if (f != null)
                {
                    string msg = Langue.IsAnglais() ? "You can not delete this entry. You must go through the invoice." : "Vous ne pouvez pas supprimer cette inscription. Vous devez passer par la facture.";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
            }

            Entites.Parametre.Comptabilite c = new Entites.Parametre.Comptabilite();

            if (c.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat)
            {
                Exercice.Periode p = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date);
                if (p != null && p.Fermer)
                {
                    string msg = Langue.IsAnglais() ? string.Format("This period {0} - {1} is closed", p.Debut.ToShortDateString(), p.Fin.ToShortDateString()) : string.Format("Cette période {0} - {1} est fermé", p.Debut.ToShortDateString(), p.Fin.ToShortDateString());
                    MessageBox.Show(msg, "Attention");
                    return;
                }
            }
            else if (c.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.transfere)
            {
                if (inscriptionEnCours != null && inscriptionEnCours.InscritAuGL)
                {
                    string msg = Langue.IsAnglais() ? "This entry can not be deleted as it is registered in the ledger" : "Cette inscription ne peut pas être supprimée car elle est inscrite au grand livre";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
            }


            string message = Langue.IsAnglais() ? "Do you want to delete this entry?" : "Désirez-vous supprimer cette entrée?";
            if(MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
            
            // A line not yet saved is simply removed from the list; a saved one is flagged
            // supprimer so Enregistrer deletes it from the database.
            if (lstDetails[dgvEcritures.SelectedRows[0].Index].IdDetail <= 0)
                lstDetails.RemoveAt(dgvEcritures.SelectedRows[0].Index);
            else
                lstDetails[dgvEcritures.SelectedRows[0].Index].TypeDeLigne = EcritureComptable.Detail.TypeLigne.supprimer;

            //Compte de controle
            Client.InscriptionClient.Detail controle = lstDetails.Find(d => d.Ordre == 1);
            // The control line is rebalanced without the removed line before the grid is redrawn.
            CompteGL ctrl = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(controle.IdCompte);

            CalculerCompteControle(controle, ctrl);

            RemplirTbl(false);

            txtNumero.Enabled = false;
            btnRechercherEcriture.Enabled = false;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Fetches the current rate from the default currency to the receivable's currency through
        /// MethodesComptabilite.GetExchangeRate and offers it; OK copies it into the rate box and
        /// runs the rate validation.
        /// </summary>
        private void btnTauxActuel_Click(object sender, EventArgs e)
        {
            Recevable rec = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(Convert.ToInt32(cmbRecevable.SelectedValue));
            Devise devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(rec.IdDevise);
            Entites.Parametre.Comptabilite c = new Entites.Parametre.Comptabilite();
            Devise defaut = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(c.IdDeviseDefaut);
            MethodesComptabilite.stExchangeRate? obj = MethodesComptabilite.GetExchangeRate(c.IdDeviseDefaut, devise.IdDevise);

            if (obj != null)
            {
                string txt = Langue.IsAnglais() ? string.Format("Here is the current exchange rate : 1 {0} = {1} {2}", defaut.IsoCode, obj.Value.Rate.ToString("N10"), devise.IsoCode) : string.Format("Voici le taux de change actuel : 1 {0} = {1} {2}", defaut.IsoCode, obj.Value.Rate.ToString("N10"), devise.IsoCode);
                // The dialog caption shows when the rate was last refreshed, to the hour.
                if (MessageBox.Show(txt, string.Format("{0} - {1}", Langue.IsAnglais() ? "Exchange rate" : "Taux de change", obj.Value.LastRefreshed.ToString("yyyy-MM-dd HH:00")), MessageBoxButtons.OKCancel).Equals(DialogResult.OK))
                {
                    txtTauxChange.Text = obj.Value.Rate.ToString("N10");
                    txtTauxChange.Modified = true;
                    txtTauxChange_Validating(null, null);
                }
            }
        }

        /// <summary>
        /// Normalizes the rate to ten decimals (negatives become zero), updates the explanation
        /// label, and recomputes the default-currency amount of every line whose account is in the
        /// default currency.
        /// </summary>
        private void txtTauxChange_Validating(object sender, CancelEventArgs e)
        {
            if (!txtTauxChange.Modified)
                return;

            decimal montant = Methodes.champDecimal(txtTauxChange.Text.Trim());
            if (montant < decimal.Zero)
                montant = decimal.Zero;

            txtTauxChange.Text = montant.ToString("N10");
            txtTauxChange.Modified = false;

            Recevable rec = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(Convert.ToInt32(cmbRecevable.SelectedValue));
            Devise devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(rec.IdDevise);
            Entites.Parametre.Comptabilite c = new Entites.Parametre.Comptabilite();
            Devise defaut = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(c.IdDeviseDefaut);

            lblExplicatifTauxChange.Text = string.Format("1 {0} = {1} {2}", defaut.IsoCode, montant.ToString("N10"), devise.IsoCode);

            if (lstDetails != null && lstDetails.Count > 0)
            {
                foreach (Client.InscriptionClient.Detail ligne in lstDetails)
                {
                    if (ligne.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total)
                        continue;

                    // Default-currency lines get foreign amount divided by the new rate; a zero
                    // rate sets them to zero. Example: a 130 foreign line at rate 1.25 becomes 104
                    // in default currency. Lines in the foreign currency keep their amounts.
                    CompteGL compteCtrl = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(ligne.IdCompte);
                    if (compteCtrl.IdDevise == c.IdDeviseDefaut)
                        ligne.SetMontant(montant > decimal.Zero ? ligne.MtnDeviseEtrangere / montant : decimal.Zero, ligne.EcritureDebitCredit, compteCtrl.CategorieDuCompte);
                }

                RemplirTbl(false);
            }
        }

        /// <summary>
        /// Deletes the loaded entry after checks: not in a closed period under immediate GL impact,
        /// not posted to the ledger under transfer mode, and with no payment attached.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (inscriptionEnCours == null)
                return;

            Entites.Parametre.Comptabilite c = new Entites.Parametre.Comptabilite();

            if (c.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat)
            {
                Exercice.Periode p = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(inscriptionEnCours.Date);
                if (p != null && p.Fermer)
                {
                    string msg = Langue.IsAnglais() ? string.Format("This period {0} - {1} is closed. You can not delete this entry.", p.Debut.ToShortDateString(), p.Fin.ToShortDateString()) : string.Format("Cette période {0} - {1} est fermé. Vous ne pouvez pas supprimer cette inscription.", p.Debut.ToShortDateString(), p.Fin.ToShortDateString());
                    MessageBox.Show(msg, "Attention");
                    return;
                }
            }
            else if (c.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.transfere)
            {
                if (inscriptionEnCours.InscritAuGL)
                {
                    string msg = Langue.IsAnglais() ? "This entry can not be deleted as it is registered in the ledger" : "Cette inscription ne peut pas être supprimée car elle est inscrite au grand livre";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
            }

            // Payments tied to the entry block deletion in every GL mode.
            if (Singleton.GetInstance.GetDatabase.GetInscriptionClient.PaiementExistParInscription(inscriptionEnCours.IdInscriptionClient))
            {
                string msg = Langue.IsAnglais() ? "You can not delete this entry because one or more payments are associated with it" : "Vous ne pouvez pas supprimer cette inscription car un ou plusieurs paiement y sont associés";
                MessageBox.Show(msg, "Attention");
                return;
            }

            string message = Langue.IsAnglais() ? "Do you want to delete this entry?" : "Désirez-vous supprimer cette inscription?";
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            inscriptionEnCours.Delete();
            ViderEcran("");
        }

        /// <summary>
        /// Creates a reversing entry dated today with every line moved to the opposite side, marks
        /// the original as reversed and clears the form. Pending edits are saved first when the
        /// original period is open; a failed save stops the reversal.
        /// </summary>
        private void qitmRenverser_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (inscriptionEnCours == null)
                return;

            Exercice.Periode periode = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(inscriptionEnCours.IdPeriode);
            // Closed original periods skip the save because Enregistrer would not allow writing
            // into them.
            if (periode != null && !periode.Fermer)
            {
                if (!Enregistrer(false))
                    return;
            }
            // Reloaded from the database so the invoice and reversed checks below read stored
            // values.
            inscriptionEnCours = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParId(inscriptionEnCours.IdInscriptionClient);

            if (inscriptionEnCours.IdFacture != null && inscriptionEnCours.IdFacture > 0)
            {
                string msg = Langue.IsAnglais() ? "You must reverse from the invoice" : "Vous devez renverser à partir de la facture";
                MessageBox.Show(msg, "Attention");
                return;
            }

            if (inscriptionEnCours.Renverser)
            {
                string msg = Langue.IsAnglais() ? "This entry has already been reversed" : "Cette inscription a déjà été renversé";
                MessageBox.Show(msg, "Attention");
                return;
            }

            // The reversal lives in today's period, which must exist and be open.
            Exercice.Periode p = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(DateTime.Now);
            if (p == null)
            {
                string msg = Langue.IsAnglais() ? "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window." : "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";
                MessageBox.Show(msg, "Attention");
                return;
            }
            else if(p != null && p.Fermer)
            {
                string msg = Langue.IsAnglais() ? string.Format("This period {0} - {1} is closed", p.Debut.ToShortDateString(), p.Fin.ToShortDateString()) : string.Format("Cette période {0} - {1} est fermé", p.Debut.ToShortDateString(), p.Fin.ToShortDateString());
                MessageBox.Show(msg, "Attention");
                return;
            }

            string message = Langue.IsAnglais() ? "Do you want to reverse this entry?" : "Désirez-vous renverser cette inscription?";
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            string desc = Langue.IsAnglais() ? string.Format("Reversal of entry # {0}", inscriptionEnCours.Numero) : string.Format("Renversement de l'inscription # {0}", inscriptionEnCours.Numero);
            // The reversal uses the opposite type: facture becomes credit, and any other type
            // becomes facture.
            Client.InscriptionClient reversement = new Client.InscriptionClient(0, 0, inscriptionEnCours.IdClient, null, p.IdPeriode, null, inscriptionEnCours.IdClient, inscriptionEnCours.IdRecevable, DateTime.Now, desc, false, false, inscriptionEnCours.ExchangeRate, inscriptionEnCours.TypeInscription == Client.InscriptionClient.Type.facture ? Client.InscriptionClient.Type.credit : Client.InscriptionClient.Type.facture, false, inscriptionEnCours.IdSuccursale);
            reversement.Insert();

            foreach (Client.InscriptionClient.Detail d in Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstDetailParInscription(inscriptionEnCours.IdInscriptionClient))
            {
                CompteGL c = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(d.IdCompte);

                // Each stored line is copied with the same account, Ordre and amount on the
                // opposite side; the total row is not among the stored lines.
                Client.InscriptionClient.Detail dr = new Client.InscriptionClient.Detail(0, reversement.IdInscriptionClient, d.IdCompte, d.Ordre, decimal.Zero, d.EcritureDebitCredit == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit ? RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit : RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit, d.DescriptionCompte);
                dr.SetMontant(d.GetMontant(false), dr.EcritureDebitCredit, c.CategorieDuCompte);
                dr.Insert();
            }

            inscriptionEnCours.RenverserInscription();
            ViderEcran("");
        }

        /// <summary>
        /// Opens the entry search and loads the chosen entry through the normal number validation.
        /// </summary>
        private void btnRechercherEcriture_Click(object sender, EventArgs e)
        {
            frmRechercheInscriptionClient rech = new frmRechercheInscriptionClient();
            rech.ShowDialog();

            if (rech.InscriptionSelectionnee == null)
                return;

            txtNumero.Text = rech.InscriptionSelectionnee.Numero.ToString();
            txtNumero.Modified = true;
            txtNumero_Validating(null, null);
        }

        /// <summary>
        /// Opens the document behind the invoice linked to this entry, as a sibling child of the
        /// same MDI parent: a single transaction form, or a multi-transaction form for users with
        /// that permission.
        /// </summary>
        private void lblFacture_Click(object sender, EventArgs e)
        {
            if (inscriptionEnCours == null || (inscriptionEnCours != null && inscriptionEnCours.IdFacture == null))
                return;

            Entites.Transaction.Facture fact = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(inscriptionEnCours.IdFacture.Value);
            if (fact == null)
                return;

            if (fact.IdTransaction > 0)
            {
                frmTransaction2 frm = new frmTransaction2(fact.IdTransaction);
                frm.MdiParent = MdiParent;
                frm.Show();
            }
            else if (fact.IdMultiTransaction > 0)
            {
                if (!frmAutorisation.AutoriserPermissionComptabilite("facturation_multitransaction")) return;

                frmMultiTransaction multiTrans = new frmMultiTransaction(fact.IdMultiTransaction);
                multiTrans.MdiParent = MdiParent;
                multiTrans.Show();
            }
        }

        /// <summary>
        /// Total-row amounts and the imbalance figure are drawn in bold.
        /// </summary>
        private void dgvEcritures_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && lstDetails != null && e.RowIndex < lstDetails.Count)
            {
                if(lstDetails[e.RowIndex].TypeDeLigne == EcritureComptable.Detail.TypeLigne.total && (dgvEcritures.Columns[e.ColumnIndex].Name == "ColDebit" || dgvEcritures.Columns[e.ColumnIndex].Name == "ColCredit" || dgvEcritures.Columns[e.ColumnIndex].Name == "ColSupprimer"))
                    e.CellStyle.Font = bFont;
            }
        }

        /// <summary>
        /// Focus goes to the client box once the form is shown, since a new entry starts with the
        /// client.
        /// </summary>
        private void frmInscriptionClient_Shown(object sender, EventArgs e)
        {
            txtClient.Focus();
        }

        /// <summary>
        /// Saves without clearing so inscriptionEnCours refers to the saved entry, then prints the
        /// invoice's transaction when one is linked or the entry itself otherwise.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (!Enregistrer(false))
                return;

            if (inscriptionEnCours.IdFacture.HasValue && inscriptionEnCours.IdFacture.Value > 0)
            {
                Entites.Transaction transaction = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParIdFacture(inscriptionEnCours.IdFacture.Value);

                frmImpTransaction impTrans = new frmImpTransaction(transaction, inscriptionEnCours.IdFacture.Value, false, false, null);
                impTrans.ShowDialog();
            }
            else
            {
                frmImpTransaction impTrans = new frmImpTransaction(inscriptionEnCours);
                impTrans.ShowDialog();
            }
        }

        /// <summary>
        /// Removes the highlight set when the add button found the description empty.
        /// </summary>
        private void lblDescriptionCompte_TextChanged(object sender, EventArgs e)
        {
            lblDescriptionCompte.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Adds tax lines computed from the entry total, or splits the total into a pre-tax amount
        /// and taxes, for the tax group chosen in frmExtraireTaxe. Each generated line is typed
        /// into the entry boxes and added through btnAjouterLigne_Click, so it is validated,
        /// converted and rebalanced like a typed line.
        /// </summary>
        private void btnExtraireTaxe_Click(object sender, EventArgs e)
        {
            if (lstDetails == null || lstDetails.Count(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail) == 0)
            {
                string msg = Langue.IsAnglais() ? "Your entry is empty" : "Votre écriture est vide";
                MessageBox.Show(msg, "Attention");
                txtCompte.Focus();
                return;
            }

            frmExtraireTaxe extTax = new frmExtraireTaxe(frmExtraireTaxe.AppelePar.client);
            extTax.ShowDialog();

            if (extTax.ActionPosee == frmExtraireTaxe.ActionPose.aucune)
                return;

            // Taxes go on the side opposite to the control line: debit when the control line is a
            // credit, credit otherwise.
            EcritureComptable.Detail.DebitCredit EurD = EcritureComptable.Detail.DebitCredit.credit;
            if (lstDetails.Find(l => l.Ordre == 1).EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                EurD = EcritureComptable.Detail.DebitCredit.debit;

            decimal montTaxe = decimal.Zero;
            // This reference keeps pointing at the total found now; each btnAjouterLigne_Click
            // builds a new total row, so every tax is computed on the same starting total.
            Client.InscriptionClient.Detail total = lstDetails.Find(l => l.TypeDeLigne == EcritureComptable.Detail.TypeLigne.total);

            Taxe.Groupe groupe = extTax.GroupeTaxeSelectionne;
            switch (extTax.ActionPosee)
            {
                case frmExtraireTaxe.ActionPose.ajouterTaxe:
                    foreach (Taxe t in groupe.LstTaxes)
                    {
                        // Each tax is the side total times its rate, rounded to two decimals away
                        // from zero. Example: total 99.99 at rate 0.05 gives 4.9995, stored as
                        // 5.00.
                        montTaxe = Math.Round(Math.Abs((EurD == EcritureComptable.Detail.DebitCredit.debit ? total.TotalDebit * t.Taux : total.TotalCredit * t.Taux)), 2, MidpointRounding.AwayFromZero);

                        CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(t.IdComptePercue);

                        txtCompte.Text = compte.Numero;
                        lblDescriptionCompte.Text = compte.Description;

                        if (EurD == EcritureComptable.Detail.DebitCredit.debit)
                            txtDebit.Text = montTaxe.ToString();
                        else
                            txtCredit.Text = montTaxe.ToString();

                        // The add uses whatever account and amount were just written into the
                        // boxes; detailEnCours is null after each add, so each tax becomes a new
                        // line.
                        btnAjouterLigne_Click(null, null);
                    }

                    break;
                case frmExtraireTaxe.ActionPose.extraireTaxe:
                    decimal montSelonTaux = decimal.Zero;
                    foreach (Taxe t in groupe.LstTaxes)
                        montSelonTaux += t.Taux;

                    // The divisor is one plus the sum of the group's rates. Example: rates 0.05
                    // and 0.10 give 1.15.
                    montSelonTaux += (decimal)1.00;

                    // Pre-tax amount is the side total divided by that divisor, rounded to cents.
                    // Example: total 115.00 over 1.15 gives 100.00, so taxes are 5.00 and 10.00
                    // and diff ends at 15.00.
                    decimal montAvantTaxe = Math.Round(Math.Abs(EurD == EcritureComptable.Detail.DebitCredit.debit ? total.TotalDebit / montSelonTaux : total.TotalCredit / montSelonTaux), 2, MidpointRounding.AwayFromZero);

                    decimal diff = decimal.Zero;
                    foreach (Taxe t in groupe.LstTaxes)
                    {
                        montTaxe = Math.Round(Math.Abs(montAvantTaxe * t.Taux), 2, MidpointRounding.AwayFromZero);
                        diff += montTaxe;

                        CompteGL compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(t.IdComptePercue);

                        txtCompte.Text = compte.Numero;
                        lblDescriptionCompte.Text = compte.Description;

                        if (EurD == EcritureComptable.Detail.DebitCredit.debit)
                            txtDebit.Text = montTaxe.ToString();
                        else
                            txtCredit.Text = montTaxe.ToString();

                        btnAjouterLigne_Click(null, null);
                    }

                    // The first line on the tax side, by Ordre, whose amount covers the summed
                    // taxes is reduced by that sum so the entry still balances; if no line is
                    // large enough, none is reduced.
                    foreach (Client.InscriptionClient.Detail d in lstDetails.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.EcritureDebitCredit == EurD).OrderBy(d => d.Ordre))
                    {
                        // Compares the amount in the entry's currency (foreign when present), the
                        // same figure written below as the typed amount for btnAjouterLigne_Click.
                        decimal montantLigne = d.MtnDeviseEtrangere > decimal.Zero ? d.MtnDeviseEtrangere : d.GetMontant(true);
                        if (montantLigne < diff)
                            continue;

                        // Selecting the line as detailEnCours makes the add below update it rather
                        // than create a new line. Example: a 115.00 line becomes 100.00 after
                        // 15.00 of taxes.
                        detailEnCours = d;
                        CompteGL c = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(d.IdCompte);

                        txtCompte.Text = c.Numero;
                        lblDescriptionCompte.Text = c.Description;

                        if (EurD == EcritureComptable.Detail.DebitCredit.debit)
                            txtDebit.Text = (montantLigne - diff).ToString();
                        else
                            txtCredit.Text = (montantLigne - diff).ToString();

                        btnAjouterLigne_Click(null, null);
                        break;
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows or hides the exchange-rate controls for the chosen receivable's currency and
        /// labels the amount fields with its ISO code. Outside of loading, it also moves the
        /// control line to the new receivable's control account and flags the entry as modified.
        /// </summary>
        private void cmbRecevable_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbRecevable.SelectedIndex <= -1)
            {
                lblTauxChange.Visible = false;
                txtTauxChange.Visible = false;
                btnTauxActuel.Visible = false;
                lblExplicatifTauxChange.Visible = false;
                label12.Visible = false;
            }
            else
            {
                Entites.Parametre.Comptabilite c = new Entites.Parametre.Comptabilite();
                Recevable r = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(Convert.ToInt32(cmbRecevable.SelectedValue));
                Devise devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(r.IdDevise);

                // A default-currency receivable hides the rate, its explanation and the
                // default-currency column, and restores plain Debit and Credit captions.
                if (devise.IdDevise == c.IdDeviseDefaut)
                {
                    lblTauxChange.Visible = false;
                    txtTauxChange.Visible = false;
                    btnTauxActuel.Visible = false;
                    lblExplicatifTauxChange.Visible = false;
                    ColDeviseDefaut.Visible = false;
                    label12.Visible = false;

                    lblDebit.Text = Langue.IsAnglais() ? "Debit" : "Débit";
                    lblCredit.Text = Langue.IsAnglais() ? "Credit" : "Crédit";
                    ColDebit.HeaderText = Langue.IsAnglais() ? "Debit" : "Débit";
                    ColCredit.HeaderText = Langue.IsAnglais() ? "Credit" : "Crédit";
                }
                else
                {
                    lblTauxChange.Visible = true;
                    txtTauxChange.Visible = true;
                    btnTauxActuel.Visible = true;
                    lblExplicatifTauxChange.Visible = true;
                    ColDeviseDefaut.Visible = true;
                    label12.Visible = true;

                    lblDebit.Text = string.Format("{0} ({1})", Langue.IsAnglais() ? "Debit" : "Débit", devise.IsoCode);
                    lblCredit.Text = string.Format("{0} ({1})", Langue.IsAnglais() ? "Credit" : "Crédit", devise.IsoCode);
                    ColDebit.HeaderText = string.Format("{0} ({1})", Langue.IsAnglais() ? "Debit" : "Débit", devise.IsoCode);
                    ColCredit.HeaderText = string.Format("{0} ({1})", Langue.IsAnglais() ? "Credit" : "Crédit", devise.IsoCode);

                    Devise d = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(c.IdDeviseDefaut);
                    // The explanation reads as one unit of the default currency equals the rate in
                    // the receivable's currency, using the current text of the rate box.
                    lblExplicatifTauxChange.Text = string.Format("1 {0} = {1} {2}", d.IsoCode, Methodes.champDecimal(txtTauxChange.Text).ToString("N10"), devise.IsoCode);
                }

                // While an entry is being loaded its stored control line is kept as is.
                if (affichageInscriptionEnCours)
                    return;

                AjouterCompteRecevable(r);

                txtNumero.Enabled = false;
                btnRechercherEcriture.Enabled = false;
                isModify = true;
                qitmEnregistrer.Enabled = true;
            }
        }

        #endregion
    }
}
