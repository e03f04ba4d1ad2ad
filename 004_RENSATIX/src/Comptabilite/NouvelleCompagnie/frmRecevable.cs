/*
 * Collects the receivables settings of a new company: a description, nine general-ledger accounts
 * entered by number, a tax group, a payment term, and a list of associations between payment modes
 * and accounts. Account numbers are looked up in the ledger list held by the MDI parent's
 * frmGrandLivre. Each account textbox's Validating handler normalizes the number and shows the
 * account description in the label beside it. Each magnifier button opens frmRechercheComptesGL
 * and then runs that same handler. Other forms fill the three combo boxes through the Push
 * methods. Callers are expected to call Validation and, only when it returns true, GetFormData;
 * the lstModePaiement field is shared by the grid, the add and delete handlers and PushModePmt.
 */
namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    using CustomCtrl;
    using Interfaces;

    using static RENSATIX.Comptabilite.Recevable;

    using System;
    using System.Linq;
    using System.Windows.Forms;

    using static RENSATIX.Comptabilite.NouvelleCompagnie.frmGrandLivre;
    using static RENSATIX.Comptabilite.NouvelleCompagnie.frmModesPaiement;
    using static RENSATIX.Comptabilite.NouvelleCompagnie.frmTaxes;
    using static RENSATIX.Comptabilite.NouvelleCompagnie.frmTermePaiement;

    /// <summary>
    /// Classe representant la fenetre du comptes recevables
    /// </summary>
    public partial class frmRecevable : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Classes

        /// <summary>
        /// Classe representant un recevable
        /// </summary>
        public class Recevable
        {
            #region Accesseurs

            /// <summary>
            /// Set by GetFormData from the trimmed text of txtDescription; Validation rejects blank
            /// or whitespace-only text before that point.
            /// </summary>
            public string Description { get; set; }
            /// <summary>
            /// This and the other IdCompte properties hold the idcomptes_gl of the ledger entry
            /// whose numero matches the related textbox, compared after trimming and uppercasing
            /// both sides, for example typed " ab100" against ledger "AB100".
            /// </summary>
            public int IdCompteRecevoir { get; set; }
            public int IdCompteEscPmt { get; set; }
            public int IdCompteChargeInteret { get; set; }
            public int IdCompteDepot { get; set; }
            public int IdCompteEcartCaisse { get; set; }
            public int IdCompteDepotEchantillon { get; set; }
            /// <summary>
            /// Converted from cmbGroupeTaxe.SelectedValue, which is the idtaxe_groupe member
            /// because PushGroupeTaxe sets it as ValueMember.
            /// </summary>
            public int IdGroupeTaxe { get; set; }
            /// <summary>
            /// Converted from cmbTermePmt.SelectedValue, the idterme_paiement member set as
            /// ValueMember by PushTermePmt.
            /// </summary>
            public int IdTermePmt { get; set; }
            /// <summary>
            /// This and the next two accounts are the ones whose Validating handlers also require
            /// the revenus category; the other account fields only require that the number exists.
            /// </summary>
            public int IdCompteDescriptionFacture { get; set; }
            public int IdCompteMateriauxFacture { get; set; }
            public int IdCompteInstallationFacture { get; set; }

            #endregion

            #region Propriétés

            /// <summary>
            /// GetFormData stores the form's own list reference here, not a copy. A later deletion
            /// on the form also shows in this list, but a later addition replaces the form's field
            /// with a newly sorted list, so this reference no longer follows the form.
            /// </summary>
            public System.Collections.Generic.List<ModePaiement> LstModePaiement;

            #endregion
        }

        #endregion Classes

        #region Variables

        /// <summary>
        /// Propriété contenant les modes de paiement possibles
        /// </summary>
        private System.Collections.Generic.List<ModePaiement> lstModePaiement;
        /// <summary>
        /// Two-letter language code read once in Chargement; every message and the default
        /// description use French when it equals "fr" and English for any other value.
        /// </summary>
        private string lang;

        #endregion Variables - Propriétés

        #region Constructeur

        /// <summary>
        /// Constructeur principal
        /// </summary>
        public frmRecevable()
        {
            // The designer controls must exist before Chargement runs, because Chargement reads
            // and subscribes to them.
            InitializeComponent();

            Chargement();
        }

        #endregion Constructeur

        #region Méthodes

        #region Méthodes - Private

        /// <summary>
        /// Methode de chargement des objets controles
        /// </summary>
        private void Chargement()
        {
            // The helper is built for this form and then given the input controls listed below.
            // The list covers all eleven textboxes and three combo boxes of the form, so a new
            // input control must be added here to be handled the same way.
            EvenementControle tmpEvntControl = new EvenementControle(this);

            tmpEvntControl.ActiverEntree(new Control[] { txtARecevoir, txtArrondissement, txtCompteMDRecevable, txtComptePourDescrip, txtComptePourInstallationForfaitaire, txtComptePourMateriauxForfaitaire, txtDepot, txtDepotEchantillon, txtDescription, txtEscPourPaiement, txtInterets, cmbModePaiementRecevable, cmbGroupeTaxe, cmbTermePmt });

            // InstalledUICulture is the language the operating system was installed with, not the
            // thread's current UI culture, so changing the application's culture does not change
            // these messages.
            lang = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
            // Pre-fills the description so that Validation's first check passes unless the user
            // clears the field.
            txtDescription.Text = lang == "fr" ? "Comptes recevables" : "Accounts Receivable";

            // Event Changed
            txtARecevoir.TextChanged += TextChangedEvent;
            // Each account textbox, like txtARecevoir above, gets its background reset to the
            // normal window color as soon as its text changes. This clears the highlight that a
            // failed lookup or a failed add sets. txtDescription and the combo boxes are not
            // subscribed, so a highlight set on cmbModePaiementRecevable is not cleared by typing.
            txtArrondissement.TextChanged += TextChangedEvent;
            txtDepot.TextChanged += TextChangedEvent;
            txtEscPourPaiement.TextChanged += TextChangedEvent;
            txtInterets.TextChanged += TextChangedEvent;
            txtDepotEchantillon.TextChanged += TextChangedEvent;
            txtCompteMDRecevable.TextChanged += TextChangedEvent;
            txtComptePourDescrip.TextChanged += TextChangedEvent;
            txtComptePourMateriauxForfaitaire.TextChanged += TextChangedEvent;
            txtComptePourInstallationForfaitaire.TextChanged += TextChangedEvent;
        }

        /// <summary>
        /// Méthode de récupération des comptes du grand livre
        /// </summary>
        /// <returns>Une liste des GrandLivreJson</returns>
        private System.Collections.Generic.List<frmGrandLivre.GrandLivreJson> GetGrandLivre()
        {
            // The cast requires the form to be shown as an MDI child of menuNouvelleCompagnie. The
            // returned list is the ledger form's own list, so lookups always see its current
            // contents.
            var g = ((menuNouvelleCompagnie)this.MdiParent).frmGrandLivre.grandlivre;
            // A null or empty ledger shows a warning and returns a new empty list, so callers can
            // still call Find or FindAll; Find then returns null. Because every lookup calls this
            // method again, the warning can appear more than once during one user action.
            if (g == null || g.Count <= 0)
            {
                // Built in the detected language; the caption below stays "Attention" in both
                // languages.
                string message;
                if (lang == "fr")
                    message = "Vous devez créer votre charte des comptes dans le grand livre avant de passer à cette étape";
                else
                    message = "You need to create your chart of accounts in the general ledger before moving on to this step";

                MessageBox.Show(message, "Attention");
                // A fresh empty list is returned on each call, so nothing a caller does with it
                // reaches the ledger form.
                return new System.Collections.Generic.List<frmGrandLivre.GrandLivreJson>();
            }
            else
                return g;
        }

        /// <summary>
        /// Methode generique levant un evenement lorsqu'une textbox change de texte
        /// </summary>
        /// <param name="sender">Textbox</param>
        /// <param name="e">Evenement</param>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Methode remplissant le datagridview des modes de paiement
        /// </summary>
        private void RemplirTblModePmt()
        {
            // The grid runs in virtual mode, so its rows hold no data. The method creates one
            // empty row per association, and dgvModePaiementRecevable_CellValueNeeded reads each
            // cell from lstModePaiement by row index. This keeps the grid rows lined up with the
            // list after every rebuild.
            dgvModePaiementRecevable.Rows.Clear();

            // The count is checked first because DataGridViewRowCollection.Add(int) throws for a
            // count below one. An empty list therefore leaves the grid with no rows. The field
            // must already be non-null; the only caller creates the list before calling this
            // method.
            if (lstModePaiement.Count > 0)
                dgvModePaiementRecevable.Rows.Add(lstModePaiement.Count);

            // Clears the selection the grid may place on the new rows, so no association looks
            // selected after a rebuild.
            dgvModePaiementRecevable.ClearSelection();
        }

        #endregion

        #region Métodes - Public

        /// <summary>
        /// Methode pour alimenter la liste des groupes de taxe
        /// </summary>
        /// <param name="lstGroupes"></param>
        public void PushGroupeTaxe(System.Collections.Generic.List<GroupesTaxesJson> lstGroupes)
        {
            // Keeps the current selection so that it can be restored after rebinding. For example,
            // if tax group numero 2 was selected and the new list still has an entry with numero
            // 2, that entry is selected again.
            GroupesTaxesJson groupe = null;

            if (cmbGroupeTaxe.SelectedItem != null)
                groupe = (GroupesTaxesJson)cmbGroupeTaxe.SelectedItem;

            // The combo box is unbound before the value and display members change, and then bound
            // to the new list.
            cmbGroupeTaxe.DataSource = null;
            cmbGroupeTaxe.ValueMember = "idtaxe_groupe";
            cmbGroupeTaxe.DisplayMember = "description";
            // GetRange over the whole list gives the combo box its own shallow copy. Adding or
            // removing items in the caller's list later does not change the choices shown; the
            // item objects themselves are shared.
            cmbGroupeTaxe.DataSource = lstGroupes.GetRange(0, lstGroupes.Count);

            // The match uses numero instead of object identity because the pushed list can hold
            // new objects for the same group. If no entry matches, the selection is left to the
            // binding's default.
            if (groupe != null && ((System.Collections.Generic.List<GroupesTaxesJson>)cmbGroupeTaxe.DataSource).Exists(g => g.numero == groupe.numero))
                cmbGroupeTaxe.SelectedItem = ((System.Collections.Generic.List<GroupesTaxesJson>)cmbGroupeTaxe.DataSource).Find(g => g.numero == groupe.numero);
        }

        /// <summary>
        /// Méthode pour alimenter la liste des termes de paiement
        /// </summary>
        /// <param name="lstTermesPmt"></param>
        public void PushTermePmt(System.Collections.Generic.List<TermesPaiementJson> lstTermesPmt)
        {
            // Same steps as PushGroupeTaxe: remember the selected term, rebind to a copy of the
            // list, then reselect by numero if that term is still present.
            TermesPaiementJson termePmt = null;

            if (cmbTermePmt.SelectedItem != null)
                termePmt = (TermesPaiementJson)cmbTermePmt.SelectedItem;

            cmbTermePmt.DataSource = null;
            cmbTermePmt.ValueMember = "idterme_paiement";
            cmbTermePmt.DisplayMember = "description";
            // Copy of the caller's list, so later changes to that list do not alter the combo box.
            cmbTermePmt.DataSource = lstTermesPmt.GetRange(0, lstTermesPmt.Count);

            // An unmatched term leaves the binding's default selection. Validation rejects the
            // case where the index is -1 or the value is null.
            if (termePmt != null && ((System.Collections.Generic.List<TermesPaiementJson>)cmbTermePmt.DataSource).Exists(t => t.numero == termePmt.numero))
                cmbTermePmt.SelectedItem = ((System.Collections.Generic.List<TermesPaiementJson>)cmbTermePmt.DataSource).Find(t => t.numero == termePmt.numero);
        }

        /// <summary>
        /// Méthode pour alimenter la liste des modes de paiement
        /// </summary>
        /// <param name="lstModesPmt"></param>
        public void PushModePmt(System.Collections.Generic.List<ModesPaiementJson> lstModesPmt)
        {
            // Works on a copy so that removing entries never changes the caller's list. This
            // matters when the caller passes the combo box's current DataSource or the list owned
            // by frmModesPaiement.
            var lst = lstModesPmt.GetRange(0, lstModesPmt.Count);

            // Hides every mode that is already associated. For example, if modes with ids 1, 2 and
            // 3 are pushed and lstModePaiement holds an association for id 2, the combo box offers
            // only 1 and 3. The previous selection is not restored here.
            if (lstModePaiement != null)
                lstModePaiement.ForEach(m => lst.RemoveAll(m2 => m2.idmode_paiement == m.IdModePaiement));

            cmbModePaiementRecevable.DataSource = null;
            cmbModePaiementRecevable.ValueMember = "idmode_paiement";
            cmbModePaiementRecevable.DisplayMember = "nom";
            // Binds the filtered copy. The add handler later casts this DataSource back to a List
            // of ModesPaiementJson, so it must stay that type.
            cmbModePaiementRecevable.DataSource = lst;
        }

        /// <summary>
        /// Méthode pour récupérer les données insérées dans la fenêtre du compte recevable
        /// </summary>
        /// <returns>Un objet Recevable</returns>
        public Recevable GetFormData()
        {
            // Each account is found with a new GetGrandLivre call and a trimmed, case-insensitive
            // Find. A number missing from the ledger makes Find return null, and reading
            // idcomptes_gl then throws NullReferenceException. This is why a true result from
            // Validation has to come first. Convert.ToInt32 turns a null SelectedValue into 0.
            Recevable recevable = new Recevable
            {
                Description = txtDescription.Text.Trim(),
                IdCompteRecevoir = GetGrandLivre().Find(c => c.numero.ToUpper() == txtARecevoir.Text.Trim().ToUpper()).idcomptes_gl,
                IdCompteEscPmt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtEscPourPaiement.Text.Trim().ToUpper()).idcomptes_gl,
                IdCompteChargeInteret = GetGrandLivre().Find(c => c.numero.ToUpper() == txtInterets.Text.Trim().ToUpper()).idcomptes_gl,
                IdCompteDepot = GetGrandLivre().Find(c => c.numero.ToUpper() == txtDepot.Text.Trim().ToUpper()).idcomptes_gl,
                IdCompteEcartCaisse = GetGrandLivre().Find(c => c.numero.ToUpper() == txtArrondissement.Text.Trim().ToUpper()).idcomptes_gl,
                IdCompteDepotEchantillon = GetGrandLivre().Find(c => c.numero.ToUpper() == txtDepotEchantillon.Text.Trim().ToUpper()).idcomptes_gl,
                IdGroupeTaxe = Convert.ToInt32(cmbGroupeTaxe.SelectedValue),
                IdTermePmt = Convert.ToInt32(cmbTermePmt.SelectedValue),
                IdCompteDescriptionFacture = GetGrandLivre().Find(c => c.numero.ToUpper() == txtComptePourDescrip.Text.Trim().ToUpper()).idcomptes_gl,
                IdCompteMateriauxFacture = GetGrandLivre().Find(c => c.numero.ToUpper() == txtComptePourMateriauxForfaitaire.Text.Trim().ToUpper()).idcomptes_gl,
                IdCompteInstallationFacture = GetGrandLivre().Find(c => c.numero.ToUpper() == txtComptePourInstallationForfaitaire.Text.Trim().ToUpper()).idcomptes_gl
            };

            // The field is still null when no association has been added. A new empty list is
            // stored in the field, so the Recevable and the form start out sharing the same
            // instance.
            if (lstModePaiement == null)
                lstModePaiement = new System.Collections.Generic.List<ModePaiement>();

            // The field's reference is assigned, not a copy; see the note on LstModePaiement about
            // later additions and deletions.
            recevable.LstModePaiement = lstModePaiement;

            return recevable;
        }

        /// <summary>
        /// Methode permetant de valider l'integrite des donnees saisies dans la fenetre
        /// </summary>
        /// <returns>True si les donnees sont standard False autrement</returns>
        public bool Validation()
        {
            // The caption follows the language, while the GetGrandLivre warning always uses
            // "Attention".
            var title = "Recevable";
            if (lang != "fr") title = "Receivable";

            // Checks run in two phases and stop at the first failure, which shows one message and
            // returns false. The first phase rejects blank required fields in order: description,
            // the nine accounts, then the two combo boxes. The second phase checks that each
            // account exists. The associated-account textbox and the association list are never
            // checked, so a form with no associations passes.
            if (string.IsNullOrWhiteSpace(txtDescription.Text))
            {
                string message;
                if (lang == "fr")
                    message = "Vous devez saisir une description";
                else
                    message = "You must enter a description";

                MessageBox.Show(message, title);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtARecevoir.Text))
            {
                string message;
                if (lang == "fr")
                    message = "Vous devez avoir un compte à recevoir";
                else
                    message = "You must enter a receivable account";

                MessageBox.Show(message, title);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtEscPourPaiement.Text))
            {
                string message;
                if (lang == "fr")
                    message = "Vous devez avoir un compte escompte pour paiement";
                else
                    message = "You must enter a payment discount account";

                MessageBox.Show(message, title);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtInterets.Text))
            {
                string message;
                if (lang == "fr")
                    message = "Vous devez avoir un compte charge d'intérêts";
                else
                    message = "You must enter a interest expenses account";

                MessageBox.Show(message, title);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtDepot.Text))
            {
                string message;
                if (lang == "fr")
                    message = "Vous devez avoir un compte dépôts client";
                else
                    message = "You must enter a customer deposit account";

                MessageBox.Show(message, title);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtArrondissement.Text))
            {
                string message;
                if (lang == "fr")
                    message = "Vous devez avoir un compte écart de caisse";
                else
                    message = "You must enter a cash discrepancy account";

                MessageBox.Show(message, title);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtDepotEchantillon.Text))
            {
                string message;
                if (lang == "fr")
                    message = "Vous devez avoir un compte dépôt échantillon";
                else
                    message = "You must enter a sample deposit account";

                MessageBox.Show(message, title);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtComptePourDescrip.Text))
            {
                string message;
                if (lang == "fr")
                    message = "Vous devez avoir un compte affecté aux descriptions facturées";
                else
                    message = "You must enter an account assigned to billed descriptions";

                MessageBox.Show(message, title);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtComptePourMateriauxForfaitaire.Text))
            {
                string message;
                if (lang == "fr")
                    message = "Vous devez avoir un compte affecté aux matériaux dans la facturation forfaitaire";
                else
                    message = "You must enter an account assigned to materials in the flat rate billing";

                MessageBox.Show(message, title);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtComptePourInstallationForfaitaire.Text))
            {
                string message;
                if (lang == "fr")
                    message = "Vous devez avoir un compte affecté aux installations dans la facturation forfaitaire";
                else
                    message = "You must enter an account assigned to installations in the flat rate billing";

                MessageBox.Show(message, title);
                return false;
            }
            else if (cmbGroupeTaxe.SelectedIndex == -1 || cmbGroupeTaxe.SelectedValue == null)
            {
                string message;
                if (lang == "fr")
                    message = "Vous devez sélectionner un groupe de taxe";
                else
                    message = "You must select a tax group";

                MessageBox.Show(message, title);
                return false;
            }
            else if (cmbTermePmt.SelectedIndex == -1 || cmbTermePmt.SelectedValue == null)
            {
                string message;
                if (lang == "fr")
                    message = "Vous devez sélectionner un terme de payment";
                else
                    message = "You must select a payment term";

                MessageBox.Show(message, title);
                return false;
            }
            else
            {
                // The second phase is reached only when no required field is blank. Each account
                // is looked up again, this time only for existence, and the same message as for a
                // blank field is reused. For example, with an empty ledger the GetGrandLivre
                // warning appears first, Find returns null, and the receivable-account message
                // follows before false is returned.
                var cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtARecevoir.Text.Trim().ToUpper());
                if (cpt == null)
                {
                    string message;
                    if (lang == "fr")
                        message = "Vous devez avoir un compte à recevoir";
                    else
                        message = "You must enter a receivable account";

                    MessageBox.Show(message, title);
                    return false;
                }

                // As with the receivable account, the category is not checked here. Only the three
                // billed-account Validating handlers enforce the revenus category, and only when
                // the text was modified.
                cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtEscPourPaiement.Text.Trim().ToUpper());
                if (cpt == null)
                {
                    string message;
                    if (lang == "fr")
                        message = "Vous devez avoir un compte escompte pour paiement";
                    else
                        message = "You must enter a payment discount account";

                    MessageBox.Show(message, title);
                    return false;
                }

                cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtInterets.Text.Trim().ToUpper());
                if (cpt == null)
                {
                    string message;
                    if (lang == "fr")
                        message = "Vous devez avoir un compte charge d'intérêts";
                    else
                        message = "You must enter a interest expenses account";

                    MessageBox.Show(message, title);
                    return false;
                }

                cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtDepot.Text.Trim().ToUpper());
                if (cpt == null)
                {
                    string message;
                    if (lang == "fr")
                        message = "Vous devez avoir un compte dépôts client";
                    else
                        message = "You must enter a customer deposit account";

                    MessageBox.Show(message, title);
                    return false;
                }

                cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtArrondissement.Text.Trim().ToUpper());
                if (cpt == null)
                {
                    string message;
                    if (lang == "fr")
                        message = "Vous devez avoir un compte écart de caisse";
                    else
                        message = "You must enter a cash discrepancy account";

                    MessageBox.Show(message, title);
                    return false;
                }

                cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtDepotEchantillon.Text.Trim().ToUpper());
                if (cpt == null)
                {
                    string message;
                    if (lang == "fr")
                        message = "Vous devez avoir un compte dépôt échantillon";
                    else
                        message = "You must enter a sample deposit account";

                    MessageBox.Show(message, title);
                    return false;
                }

                cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtComptePourDescrip.Text.Trim().ToUpper());
                if (cpt == null)
                {
                    string message;
                    if (lang == "fr")
                        message = "Vous devez avoir un compte affecté aux descriptions facturées";
                    else
                        message = "You must enter an account assigned to billed descriptions";

                    MessageBox.Show(message, title);
                    return false;
                }

                cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtComptePourMateriauxForfaitaire.Text.Trim().ToUpper());
                if (cpt == null)
                {
                    string message;
                    if (lang == "fr")
                        message = "Vous devez avoir un compte affecté aux matériaux dans la facturation forfaitaire";
                    else
                        message = "You must enter an account assigned to materials in the flat rate billing";

                    MessageBox.Show(message, title);
                    return false;
                }

                // This is the last account checked. When it passes, GetFormData can read
                // idcomptes_gl from every lookup without a null result.
                cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtComptePourInstallationForfaitaire.Text.Trim().ToUpper());
                if (cpt == null)
                {
                    string message;
                    if (lang == "fr")
                        message = "Vous devez avoir un compte affecté aux installations dans la facturation forfaitaire";
                    else
                        message = "You must enter an account assigned to installations in the flat rate billing";

                    MessageBox.Show(message, title);
                    return false;
                }

                // Every required field is filled and every account number exists in the current
                // ledger.
                return true;
            }
        }

        #endregion

        #region Méthodes - Evénements

        /// <summary>
        /// Méthode exécutée lorsque la propriété compte à recevoir perd le focus
        /// </summary>
        /// <param name="sender">Object txtARecevoir</param>
        /// <param name="e">Evenement</param>
        private void txtARecevoir_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Skips the lookup when the user has not edited the text since the last check. The
            // arguments are never read, which allows the search button to call this handler with
            // null for both.
            if (!txtARecevoir.Modified)
                return;

            // The flag is cleared before the lookup. So after a failed lookup, leaving the box
            // again without typing skips the check: the highlight stays, and Validation reports
            // the unknown number later.
            txtARecevoir.Modified = false;

            // An emptied box clears the description label and accepts the empty value here.
            // Validation reports the blank field later.
            if (string.IsNullOrWhiteSpace(txtARecevoir.Text))
            {
                lblARecevoir.ResetText();
                return;
            }

            // Matching trims and uppercases both sides, so typing "ab100 " finds a ledger account
            // numbered "AB100".
            var cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtARecevoir.Text.Trim().ToUpper());
            if (cpt != null)
            {
                // Replaces the typed text with the ledger's own spelling of the number and shows
                // that account's description in the label.
                txtARecevoir.Text = cpt.numero;
                lblARecevoir.Text = cpt.description;
            }
            else
            {
                // An unknown number keeps its text, gets the highlight color from Util, and is
                // selected with the focus back in the box, ready to be retyped. Cancel is not set,
                // so nothing stops focus from moving on.
                txtARecevoir.BackColor = Util.GetCouleurTextbox;
                txtARecevoir.Focus();
                txtARecevoir.SelectAll();
                lblARecevoir.ResetText();
            }
        }

        /// <summary>
        /// Méthode exécutée lorsque l'utilisateur clique sur le bouton rechercherCompteARecevoir
        /// </summary>
        /// <param name="sender">Object btnRechercherCompteARecevoir</param>
        /// <param name="e">Evenement</param>
        private void btnRechercherCompteARecevoir_Click(object sender, EventArgs e)
        {
            // The picker lists only the actif accounts. Typed numbers are not limited this way,
            // since the Validating handler only checks that the number exists.
            var rcgl = new frmRechercheComptesGL(GetGrandLivre().FindAll(c => c.categorie == (int)CompteGL.Categorie.actif));
            // Shown modally. CompteSelectionne stays null when the user closes the picker without
            // choosing an account.
            rcgl.ShowDialog();

            if (rcgl.CompteSelectionne == null)
                return;

            txtARecevoir.Text = rcgl.CompteSelectionne.numero;
            // Modified is set by hand after the code assigns Text, so the handler called next does
            // not skip the lookup that fills the label.
            txtARecevoir.Modified = true;
            txtARecevoir_Validating(null, null);
        }

        /// <summary>
        /// Méthode exécutée lorsque la propriété compte esc paiement perd le focus
        /// </summary>
        /// <param name="sender">Object txtEscPourPaiement</param>
        /// <param name="e">Evenement</param>
        private void txtEscPourPaiement_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same guard as for the receivable account: unchanged text is not looked up again.
            if (!txtEscPourPaiement.Modified)
                return;

            txtEscPourPaiement.Modified = false;

            if (string.IsNullOrWhiteSpace(txtEscPourPaiement.Text))
            {
                lblEscPourPaiement.ResetText();
                return;
            }

            // The lookup does not restrict the category, even though the picker button offers only
            // revenus accounts.
            var cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtEscPourPaiement.Text.Trim().ToUpper());
            if (cpt != null)
            {
                txtEscPourPaiement.Text = cpt.numero;
                lblEscPourPaiement.Text = cpt.description;
            }
            else
            {
                // Highlight, refocus and select-all so that the unknown number can be retyped; the
                // label is cleared so that it never shows a stale description.
                txtEscPourPaiement.BackColor = Util.GetCouleurTextbox;
                txtEscPourPaiement.Focus();
                txtEscPourPaiement.SelectAll();
                lblEscPourPaiement.ResetText();
            }
        }

        /// <summary>
        /// Méthode exécutée lorsque l'utilisateur clique sur le bouton rechercherCompteEscPaiement
        /// </summary>
        /// <param name="sender">Object btnRechercherCompteEscPaiement</param>
        /// <param name="e">Evenement</param>
        private void btnRechercherCompteEscPaiement_Click(object sender, EventArgs e)
        {
            // The picker offers only the revenus accounts. A chosen number then goes through
            // txtEscPourPaiement_Validating, like a typed one.
            var rcgl = new frmRechercheComptesGL(GetGrandLivre().FindAll(c => c.categorie == (int)CompteGL.Categorie.revenus));
            rcgl.ShowDialog();

            if (rcgl.CompteSelectionne == null)
                return;

            txtEscPourPaiement.Text = rcgl.CompteSelectionne.numero;
            // Needed so that the call below performs the lookup instead of returning at its
            // Modified check.
            txtEscPourPaiement.Modified = true;
            txtEscPourPaiement_Validating(null, null);
        }

        /// <summary>
        /// Méthode exécutée lorsque la propriété compte charge intérêt perd le focus
        /// </summary>
        /// <param name="sender">Object txtInterets</param>
        /// <param name="e">Evenement</param>
        private void txtInterets_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same pattern: edited text only; a blank value clears the label; a match normalizes
            // the text and fills lblInteret; anything else highlights the box.
            if (!txtInterets.Modified)
                return;

            txtInterets.Modified = false;

            if (string.IsNullOrWhiteSpace(txtInterets.Text))
            {
                lblInteret.ResetText();
                return;
            }

            var cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtInterets.Text.Trim().ToUpper());
            if (cpt != null)
            {
                txtInterets.Text = cpt.numero;
                lblInteret.Text = cpt.description;
            }
            else
            {
                txtInterets.BackColor = Util.GetCouleurTextbox;
                txtInterets.Focus();
                txtInterets.SelectAll();
                lblInteret.ResetText();
            }
        }

        /// <summary>
        /// Méthode exécutée lorsque l'utilisateur clique sur le bouton rechercherCompteInteret
        /// </summary>
        /// <param name="sender">Object btnRechercherCompteInteret</param>
        /// <param name="e">Evenement</param>
        private void btnRechercherCompteInteret_Click(object sender, EventArgs e)
        {
            // The picker offers the same revenus filter as the discount account.
            var rcgl = new frmRechercheComptesGL(GetGrandLivre().FindAll(c => c.categorie == (int)CompteGL.Categorie.revenus));
            rcgl.ShowDialog();

            if (rcgl.CompteSelectionne == null)
                return;

            txtInterets.Text = rcgl.CompteSelectionne.numero;
            txtInterets.Modified = true;
            txtInterets_Validating(null, null);
        }

        /// <summary>
        /// Méthode exécutée lorsque la propriété compte dépôt perd le focus
        /// </summary>
        /// <param name="sender">Object txtDepot</param>
        /// <param name="e">Evenement</param>
        private void txtDepot_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same lookup pattern, applied to the customer deposit account and its label lblDepot.
            if (!txtDepot.Modified)
                return;

            txtDepot.Modified = false;

            if (string.IsNullOrWhiteSpace(txtDepot.Text))
            {
                lblDepot.ResetText();
                return;
            }

            var cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtDepot.Text.Trim().ToUpper());
            if (cpt != null)
            {
                txtDepot.Text = cpt.numero;
                lblDepot.Text = cpt.description;
            }
            else
            {
                txtDepot.BackColor = Util.GetCouleurTextbox;
                txtDepot.Focus();
                txtDepot.SelectAll();
                lblDepot.ResetText();
            }
        }

        /// <summary>
        /// Méthode exécutée lorsque l'utilisateur clique sur le bouton rechercherCompteDepot
        /// </summary>
        /// <param name="sender">Object btnRechercherCompteDepot</param>
        /// <param name="e">Evenement</param>
        private void btnRechercherCompteDepot_Click(object sender, EventArgs e)
        {
            // The deposit picker accepts both actif and passif accounts.
            var rcgl = new frmRechercheComptesGL(GetGrandLivre().FindAll(c => c.categorie == (int)CompteGL.Categorie.actif || c.categorie == (int)CompteGL.Categorie.passif));
            rcgl.ShowDialog();

            if (rcgl.CompteSelectionne == null)
                return;

            txtDepot.Text = rcgl.CompteSelectionne.numero;
            txtDepot.Modified = true;
            txtDepot_Validating(null, null);
        }

        /// <summary>
        /// Méthode exécutée lorsque la propriété compte arrondissement perd le focus
        /// </summary>
        /// <param name="sender">Object txtArrondissement</param>
        /// <param name="e">Evenement</param>
        private void txtArrondissement_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same lookup pattern for the account shown under the cash discrepancy caption, with
            // its label lblArrondissement.
            if (!txtArrondissement.Modified)
                return;

            txtArrondissement.Modified = false;

            if (string.IsNullOrWhiteSpace(txtArrondissement.Text))
            {
                lblArrondissement.ResetText();
                return;
            }

            var cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtArrondissement.Text.Trim().ToUpper());
            if (cpt != null)
            {
                txtArrondissement.Text = cpt.numero;
                lblArrondissement.Text = cpt.description;
            }
            else
            {
                txtArrondissement.BackColor = Util.GetCouleurTextbox;
                txtArrondissement.Focus();
                txtArrondissement.SelectAll();
                lblArrondissement.ResetText();
            }
        }

        /// <summary>
        /// Méthode exécutée lorsque l'utilisateur clique sur le bouton rechercherCompteArrondissement
        /// </summary>
        /// <param name="sender">Object btnRechercherCompteArrondissement</param>
        /// <param name="e">Evenement</param>
        private void btnRechercherCompteArrondissement_Click(object sender, EventArgs e)
        {
            // The picker offers only revenus accounts.
            var rcgl = new frmRechercheComptesGL(GetGrandLivre().FindAll(c => c.categorie == (int)CompteGL.Categorie.revenus));
            rcgl.ShowDialog();

            if (rcgl.CompteSelectionne == null)
                return;

            txtArrondissement.Text = rcgl.CompteSelectionne.numero;
            txtArrondissement.Modified = true;
            txtArrondissement_Validating(null, null);
        }

        /// <summary>
        /// Méthode exécutée lorsque la propriété compte depot échantillon perd le focus
        /// </summary>
        /// <param name="sender">Object txtDepotEchantillon</param>
        /// <param name="e">Evenement</param>
        private void txtDepotEchantillon_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same lookup pattern for the sample deposit account. Its description goes to
            // lblDescriptionDepotEchan.
            if (!txtDepotEchantillon.Modified)
                return;

            txtDepotEchantillon.Modified = false;

            if (string.IsNullOrWhiteSpace(txtDepotEchantillon.Text))
            {
                lblDescriptionDepotEchan.ResetText();
                return;
            }

            var cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtDepotEchantillon.Text.Trim().ToUpper());
            if (cpt != null)
            {
                txtDepotEchantillon.Text = cpt.numero;
                lblDescriptionDepotEchan.Text = cpt.description;
            }
            else
            {
                txtDepotEchantillon.BackColor = Util.GetCouleurTextbox;
                txtDepotEchantillon.Focus();
                txtDepotEchantillon.SelectAll();
                lblDescriptionDepotEchan.ResetText();
            }
        }

        /// <summary>
        /// Méthode exécutée lorsque l'utilisateur clique sur le bouton rechercherCompteDepotEchantillon
        /// </summary>
        /// <param name="sender">Object btnRechercherCompteDepotEchantillon</param>
        /// <param name="e">Evenement</param>
        private void btnRechercherDepotEchantillon_Click(object sender, EventArgs e)
        {
            // Like the customer deposit picker, it offers both actif and passif accounts.
            var rcgl = new frmRechercheComptesGL(GetGrandLivre().FindAll(c => c.categorie == (int)CompteGL.Categorie.actif || c.categorie == (int)CompteGL.Categorie.passif));
            rcgl.ShowDialog();

            if (rcgl.CompteSelectionne == null)
                return;

            txtDepotEchantillon.Text = rcgl.CompteSelectionne.numero;
            txtDepotEchantillon.Modified = true;
            txtDepotEchantillon_Validating(null, null);
        }

        /// <summary>
        /// Méthode exécutée lorsque la propriété pour description perd le focus
        /// </summary>
        /// <param name="sender">Object txtComptePourDescrip</param>
        /// <param name="e">Evenement</param>
        private void txtComptePourDescrip_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Follows the shared lookup pattern, with an extra category rule once the account is
            // found.
            if (!txtComptePourDescrip.Modified)
                return;

            txtComptePourDescrip.Modified = false;

            if (string.IsNullOrWhiteSpace(txtComptePourDescrip.Text))
            {
                lblCompteDescription.ResetText();
                return;
            }

            var cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtComptePourDescrip.Text.Trim().ToUpper());
            if (cpt != null)
            {
                // A found account must be in the revenus category. Otherwise the message is shown,
                // the box and the label are cleared, and focus returns to the box. For example,
                // typing the number of an actif account leaves the box empty, whereas an unknown
                // number keeps its text and gets highlighted.
                if (cpt.categorie != (int)CompteGL.Categorie.revenus)
                {
                    string message;
                    if (lang == "fr")
                        message = $"Votre compte doit être de catégorie {CompteGL.CategorieToString(CompteGL.Categorie.revenus, false)}";
                    else
                        message = $"Your account must be of category {CompteGL.CategorieToString(CompteGL.Categorie.revenus, false)}";

                    MessageBox.Show(message, "Attention");
                    // The box is cleared, so Validation reports this field as blank if the user
                    // moves on without entering another number.
                    txtComptePourDescrip.ResetText();
                    lblCompteDescription.ResetText();
                    txtComptePourDescrip.Focus();
                    return;
                }

                txtComptePourDescrip.Text = cpt.numero;
                lblCompteDescription.Text = cpt.description;
            }
            else
            {
                txtComptePourDescrip.BackColor = Util.GetCouleurTextbox;
                txtComptePourDescrip.Focus();
                txtComptePourDescrip.SelectAll();
                lblCompteDescription.ResetText();
            }
        }

        /// <summary>
        /// Méthode exécutée lorsque l'utilisateur clique sur le bouton rechercherCompteDecription
        /// </summary>
        /// <param name="sender">Object btnRechercherComptePourDescrip</param>
        /// <param name="e">Evenement</param>
        private void btnRechercherComptePourDescrip_Click(object sender, EventArgs e)
        {
            // Filtered to revenus, so an account chosen here always passes the category rule in
            // the handler.
            var rcgl = new frmRechercheComptesGL(GetGrandLivre().FindAll(c => c.categorie == (int)CompteGL.Categorie.revenus));
            rcgl.ShowDialog();

            if (rcgl.CompteSelectionne == null)
                return;

            txtComptePourDescrip.Text = rcgl.CompteSelectionne.numero;
            txtComptePourDescrip.Modified = true;
            txtComptePourDescrip_Validating(null, null);
        }

        /// <summary>
        /// Méthode exécutée lorsque la propriété pour matériaux facturé forfaitaire perd le focus
        /// </summary>
        /// <param name="sender">Object txtComptePourMateriauxForfaitaire</param>
        /// <param name="e">Evenement</param>
        private void txtComptePourMateriauxForfaitaire_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same lookup and revenus rule as the billed-description account, applied to the
            // flat-rate materials account.
            if (!txtComptePourMateriauxForfaitaire.Modified)
                return;

            txtComptePourMateriauxForfaitaire.Modified = false;

            if (string.IsNullOrWhiteSpace(txtComptePourMateriauxForfaitaire.Text))
            {
                lblCompteMateriauxForfaitaire.ResetText();
                return;
            }

            var cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtComptePourMateriauxForfaitaire.Text.Trim().ToUpper());
            if (cpt != null)
            {
                // A non-revenus account is rejected and the box cleared, in the same way as for
                // the billed-description account.
                if (cpt.categorie != (int)CompteGL.Categorie.revenus)
                {
                    string message;
                    if (lang == "fr")
                        message = $"Votre compte doit être de catégorie {CompteGL.CategorieToString(CompteGL.Categorie.revenus, false)}";
                    else
                        message = $"Your account must be of category {CompteGL.CategorieToString(CompteGL.Categorie.revenus, false)}";

                    MessageBox.Show(message, "Attention");
                    txtComptePourMateriauxForfaitaire.ResetText();
                    lblCompteMateriauxForfaitaire.ResetText();
                    txtComptePourMateriauxForfaitaire.Focus();
                    return;
                }

                txtComptePourMateriauxForfaitaire.Text = cpt.numero;
                lblCompteMateriauxForfaitaire.Text = cpt.description;
            }
            else
            {
                txtComptePourMateriauxForfaitaire.BackColor = Util.GetCouleurTextbox;
                txtComptePourMateriauxForfaitaire.Focus();
                txtComptePourMateriauxForfaitaire.SelectAll();
                lblCompteMateriauxForfaitaire.ResetText();
            }
        }

        /// <summary>
        /// Méthode exécutée lorsque l'utilisateur clique sur le bouton rechercherCompteDecription
        /// </summary>
        /// <param name="sender">Object btnRechercherComptePourMateriauxForfaitaire</param>
        /// <param name="e">Evenement</param>
        private void btnRechercherComptePourMateriauxForfaitaire_Click(object sender, EventArgs e)
        {
            // The picker offers only revenus accounts, matching the category rule above.
            var rcgl = new frmRechercheComptesGL(GetGrandLivre().FindAll(c => c.categorie == (int)CompteGL.Categorie.revenus));
            rcgl.ShowDialog();

            if (rcgl.CompteSelectionne == null)
                return;

            txtComptePourMateriauxForfaitaire.Text = rcgl.CompteSelectionne.numero;
            txtComptePourMateriauxForfaitaire.Modified = true;
            txtComptePourMateriauxForfaitaire_Validating(null, null);
        }

        /// <summary>
        /// Méthode exécutée lorsque la propriété pour installations facturé forfaitaire perd le focus
        /// </summary>
        /// <param name="sender">Object txtComptePourInstallationForfaitaire</param>
        /// <param name="e">Evenement</param>
        private void txtComptePourInstallationForfaitaire_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same lookup and revenus rule, applied to the flat-rate installations account.
            if (!txtComptePourInstallationForfaitaire.Modified)
                return;

            txtComptePourInstallationForfaitaire.Modified = false;

            if (string.IsNullOrWhiteSpace(txtComptePourInstallationForfaitaire.Text))
            {
                lblCompteInstallationForfaitaire.ResetText();
                return;
            }

            var cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtComptePourInstallationForfaitaire.Text.Trim().ToUpper());
            if (cpt != null)
            {
                // Same rejection of non-revenus accounts: message, box and label cleared, focus
                // returned.
                if (cpt.categorie != (int)CompteGL.Categorie.revenus)
                {
                    string message;
                    if (lang == "fr")
                        message = $"Votre compte doit être de catégorie {CompteGL.CategorieToString(CompteGL.Categorie.revenus, false)}";
                    else
                        message = $"Your account must be of category {CompteGL.CategorieToString(CompteGL.Categorie.revenus, false)}";

                    MessageBox.Show(message, "Attention");
                    txtComptePourInstallationForfaitaire.ResetText();
                    lblCompteInstallationForfaitaire.ResetText();
                    txtComptePourInstallationForfaitaire.Focus();
                    return;
                }

                txtComptePourInstallationForfaitaire.Text = cpt.numero;
                lblCompteInstallationForfaitaire.Text = cpt.description;
            }
            else
            {
                txtComptePourInstallationForfaitaire.BackColor = Util.GetCouleurTextbox;
                txtComptePourInstallationForfaitaire.Focus();
                txtComptePourInstallationForfaitaire.SelectAll();
                lblCompteInstallationForfaitaire.ResetText();
            }
        }

        /// <summary>
        /// Méthode exécutée lorsque l'utilisateur clique sur le bouton rechercherCompteDecription
        /// </summary>
        /// <param name="sender">Object btnRechercherCompteInstallationForfaitaire</param>
        /// <param name="e">Evenement</param>
        private void btnRechercherCompteInstallationForfaitaire_Click(object sender, EventArgs e)
        {
            // Picker limited to revenus accounts, followed by the same validation as a typed
            // number.
            var rcgl = new frmRechercheComptesGL(GetGrandLivre().FindAll(c => c.categorie == (int)CompteGL.Categorie.revenus));
            rcgl.ShowDialog();

            if (rcgl.CompteSelectionne == null)
                return;

            txtComptePourInstallationForfaitaire.Text = rcgl.CompteSelectionne.numero;
            txtComptePourInstallationForfaitaire.Modified = true;
            txtComptePourInstallationForfaitaire_Validating(null, null);
        }

        /// <summary>
        /// Méthode exécutée lorsque la propriété compte mode de paiement perd le focus
        /// </summary>
        /// <param name="sender">Object txtCompteMDRecevable</param>
        /// <param name="e">Evenement</param>
        private void txtCompteMDRecevable_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same lookup pattern for the account to associate with a payment mode. The value is
            // only used by the add button and never reaches GetFormData.
            if (!txtCompteMDRecevable.Modified)
                return;

            txtCompteMDRecevable.Modified = false;

            if (string.IsNullOrWhiteSpace(txtCompteMDRecevable.Text))
            {
                lblCompteMDRecevable.ResetText();
                return;
            }

            // Any category is accepted here, and the picker for this box is not filtered either.
            var cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtCompteMDRecevable.Text.Trim().ToUpper());
            if (cpt != null)
            {
                txtCompteMDRecevable.Text = cpt.numero;
                lblCompteMDRecevable.Text = cpt.description;
            }
            else
            {
                txtCompteMDRecevable.BackColor = Util.GetCouleurTextbox;
                txtCompteMDRecevable.Focus();
                txtCompteMDRecevable.SelectAll();
                lblCompteMDRecevable.ResetText();
            }
        }

        /// <summary>
        /// Méthode exécutée lorsque l'utilisateur clique sur le bouton rechercherCompteMDRecevable
        /// </summary>
        /// <param name="sender">Object btnRechercherCompteMDRecevable</param>
        /// <param name="e">Evenement</param>
        private void btnRechercherCompteMDRecevable_Click(object sender, EventArgs e)
        {
            // The whole ledger is passed unfiltered, so any account can be associated with a
            // payment mode.
            var rcgl = new frmRechercheComptesGL(GetGrandLivre());
            rcgl.ShowDialog();

            if (rcgl.CompteSelectionne == null)
                return;

            txtCompteMDRecevable.Text = rcgl.CompteSelectionne.numero;
            txtCompteMDRecevable.Modified = true;
            txtCompteMDRecevable_Validating(null, null);
        }

        /// <summary>
        /// Methode d'association compte/mode de paiement
        /// </summary>
        /// <param name="sender">Le bouton</param>
        /// <param name="e">L'evenement</param>
        private void btnAjouterModePaiementRecevable_Click(object sender, EventArgs e)
        {
            // A payment mode must be selected first. Otherwise the combo box is highlighted,
            // focused and opened. This also covers an empty combo box after every pushed mode has
            // been associated.
            if (cmbModePaiementRecevable.SelectedIndex <= -1 || cmbModePaiementRecevable.SelectedValue == null)
            {
                cmbModePaiementRecevable.BackColor = Util.GetCouleurTextbox;
                cmbModePaiementRecevable.Focus();
                cmbModePaiementRecevable.DroppedDown = true;
                return;
            }
            else if (string.IsNullOrWhiteSpace(txtCompteMDRecevable.Text))
            {
                txtCompteMDRecevable.BackColor = Util.GetCouleurTextbox;
                txtCompteMDRecevable.Focus();
                return;
            }

            // The account is looked up again instead of relying on the label, because the text may
            // have changed without triggering Validating.
            var cpt = GetGrandLivre().Find(c => c.numero.ToUpper() == txtCompteMDRecevable.Text.Trim().ToUpper());
            if (cpt == null)
            {
                txtCompteMDRecevable.BackColor = Util.GetCouleurTextbox;
                txtCompteMDRecevable.Focus();
                txtCompteMDRecevable.SelectAll();
            }
            else
            {
                // The association is built from the selected mode's id and the account's ledger
                // id. The name, number and description are copied onto it so the grid can show
                // them without further lookups.
                ModePaiement modePaiement = new ModePaiement(0, Convert.ToInt32(cmbModePaiementRecevable.SelectedValue), cpt.idcomptes_gl, true);
                modePaiement.NomModePaiement = ((ModesPaiementJson)cmbModePaiementRecevable.SelectedItem).nom;
                modePaiement.NumeroCompte = cpt.numero;
                modePaiement.DescriptionCompte = cpt.description;
                if (lstModePaiement == null)
                    lstModePaiement = new System.Collections.Generic.List<ModePaiement>();
                // The first association creates the list; later ones are appended to it.
                lstModePaiement.Add(modePaiement);
                // OrderBy builds a new sorted list and stores it in the field. Grid rows are
                // therefore shown by mode name, and any Recevable returned earlier keeps the old
                // list.
                lstModePaiement = lstModePaiement.OrderBy(m => m.NomModePaiement).ToList();
                // Rebinds the combo box from its current, already filtered choices, which also
                // drops the mode just associated. For example, with choices A and B, associating B
                // leaves only A.
                PushModePmt((System.Collections.Generic.List<ModesPaiementJson>)cmbModePaiementRecevable.DataSource);
                // Rebuilds the grid rows so that their count matches the longer list.
                RemplirTblModePmt();
                // Clears the account and its label and returns focus to the mode list, ready for
                // the next association.
                txtCompteMDRecevable.ResetText();
                lblCompteMDRecevable.ResetText();
                cmbModePaiementRecevable.Focus();
            }
        }

        /// <summary>
        /// Methode d'alimentation du datagridview
        /// </summary>
        /// <param name="sender">Le datagridview</param>
        /// <param name="e">L'evenement</param>
        private void dgvModePaiementRecevable_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Skips header cells, whose row index is -1, and any row index beyond the list, so the
            // grid never reads outside lstModePaiement.
            if (e.RowIndex <= -1 || e.RowIndex >= lstModePaiement.Count)
                return;

            var mp = this.lstModePaiement[e.RowIndex];

            // Columns are matched by their designer Name. A renamed or unknown column leaves
            // e.Value unset, and its cells stay empty.
            switch (dgvModePaiementRecevable.Columns[e.ColumnIndex].Name)
            {
                case "ColModePaiementRecevable":
                    e.Value = mp.NomModePaiement;
                    break;
                case "ColCompteModePaiementRecevable":
                    e.Value = mp.NumeroCompte;
                    break;
                case "ColDescriptionModePaiementRecevable":
                    e.Value = mp.DescriptionCompte;
                    break;
                case "ColSupprimerMPRecevable":
                    // Every row shows the same delete icon; clicking it is handled in
                    // dgvModePaiementRecevable_CellClick.
                    e.Value = Properties.Resources.supprimer;
                    break;
            }
        }

        /// <summary>
        /// Methode gerant l'evenement du clic sur une ligne du datagridview
        /// </summary>
        /// <param name="sender">Le datagridview</param>
        /// <param name="e">L'evenement</param>
        private void dgvModePaiementRecevable_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores header clicks (row -1) and rows beyond the list. Only the delete-icon column
            // below reacts.
            if (e.RowIndex <= -1 || e.RowIndex >= lstModePaiement.Count)
                return;

            switch (dgvModePaiementRecevable.Columns[e.ColumnIndex].Name)
            {
                case "ColSupprimerMPRecevable":
                    string message;
                    if (lang == "fr")
                        message = "Désirez-vous supprimer cette association?";
                    else
                        message = "Do you want to delete this association?";

                    // Answering No leaves both the association and the grid unchanged.
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    // The list entry is removed at the clicked index, but the grid drops its last
                    // row instead. In virtual mode, rows hold no data of their own. For example,
                    // with three associations, deleting row 0 leaves two list entries. After the
                    // refresh, grid rows 0 and 1 show what were entries 1 and 2.
                    lstModePaiement.RemoveAt(e.RowIndex);
                    dgvModePaiementRecevable.Rows.RemoveAt(dgvModePaiementRecevable.RowCount - 1);
                    // Forces the remaining rows to fetch their values again through
                    // dgvModePaiementRecevable_CellValueNeeded, so each row shows its shifted
                    // entry.
                    dgvModePaiementRecevable.Refresh();
                    // Rebinds the combo box from the full mode list of the parent's
                    // frmModesPaiement. The deleted mode becomes selectable again, while modes
                    // that are still associated stay hidden.
                    PushModePmt(((menuNouvelleCompagnie)this.MdiParent).frmModesPaiement.GetLstModesPaiement());
                    break;
            }
        }

        #endregion

        #endregion Méthodes
    }
}
