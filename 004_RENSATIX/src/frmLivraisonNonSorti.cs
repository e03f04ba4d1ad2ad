/*
 * Shows the delivery and preparation slips still in progress in a virtual-mode grid. Each delivery
 * is a header row followed by its detail rows, and all of them sit in one flat list whose index
 * matches the grid row. ChargerTbl fetches rows, applies the filter flags, the date range and the
 * keyword terms, moves pickup-type deliveries to the top and sizes the grid. CellValueNeeded then
 * draws every cell from that list, InteractionTbl styles the rows, and ThreadInteractionTbl posts
 * the notification icons afterwards. Typing keywords arms a one-second timer that reloads on the
 * UI thread and switches to a single-delivery view when the text names an existing order, delivery
 * or transaction. Clicks on header cells open linked forms, reassign suppliers, print labels or
 * change the shipping branch, and most of these end by calling ChargerTbl again.
 */
using ControlesRensatix;
using DevExpress.XtraScheduler;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Taxe;
using RENSATIX.Entites;
using RENSATIX.Impression;
using RENSATIX.Properties;
using RENSATIX.VirtualMode;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmLivraisonNonSorti : QRibbonForm
    {
        /// <summary>
        /// Flat row model for the grid: each delivery adds one entete row and, after ChargerTbl
        /// regroups them, its detail rows. Grid row i always reads lstAffLiv[i], so whenever this
        /// list is replaced or reordered the grid rows must be cleared and re-added to the same
        /// count.
        /// </summary>
        private List<RENSATIX.VirtualMode.VmLivraisonNonSorti> lstAffLiv = null;
        /// <summary>
        /// Bold font that InteractionTbl gives to the client/description cell of header rows; it is
        /// created once per form and shared by every such cell.
        /// </summary>
        private Font fClient = null;
        private static int VALIDATION_DELAY = 500;
        /// <summary>
        /// Keyword debounce timer. Its callback runs on a thread-pool thread, so the callback must
        /// marshal to the UI thread before it touches controls; the field is null when nothing is
        /// pending.
        /// </summary>
        private System.Threading.Timer timer = null;
        /// <summary>
        /// Delivery and transaction-line ids given to the second constructor. When idLivraison is
        /// above zero, the Shown handler opens on that delivery instead of the full list.
        /// </summary>
        private int idLivraison = 0;
        private int idLigneTransaction = 0;
        private List<Groupe> lstTaxeGroupe = null;
        private frmFiltrerShippingDashboard frmFiltre;
        /// <summary>
        /// Public filter settings that ChargerTbl reads on every reload. Another form that holds
        /// this instance can change them, and frmFiltre receives this instance. The Shown handler
        /// and qitmParametres reset the period values from the active branch's defaults.
        /// </summary>
        public int NbreDernierMois = 0;
        public int NbreJourSuivant = 0;
        public int IdSuccursale = 0;
        public bool JourSuivantActif = false;
        public bool ExclureExpedie = false;
        public bool SeulementCueillette = false;
        public bool ExclurePrepare = false;
        public bool ExclurePrepFact = false;
        public bool ExclureBLEmis = false;
        public bool SeulementNonLivres = false;
        public bool SeulementEMIS = false;
        public bool SeulementPAP = false;
        public string Client = string.Empty;

        public frmLivraisonNonSorti()
        {
            // Both constructors run the same steps in the same order: controls first, then
            // captions, then Chargement, because the last two address columns that
            // InitializeComponent creates. No rows are loaded here; the first load happens in the
            // Shown handler.
            InitializeComponent();
            // Gives alternating rows an empty style of their own, so row colour comes only from
            // the per-cell styles that InteractionTbl sets.
            dgvLivraison.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            fClient = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Opens the form on one delivery. idLigneTransac is checked later by the Shown handler,
        /// which warns when that product line no longer belongs to the delivery.
        /// </summary>
        public frmLivraisonNonSorti(int idLivraison, int idLigneTransac)
        {
            InitializeComponent();
            dgvLivraison.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            this.idLivraison = idLivraison;
            idLigneTransaction = idLigneTransac;
            fClient = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Chargement du formulaire
        /// </summary>
        private void Chargement()
        {
            // Moves the hidden calendar from its designer position to x 670, y 36, beside lblDate;
            // it stays hidden until btnPlageDate shows it.
            dtpRange.Location = new Point(670, 36);
            // The filter window is built once here with a reference to this form. qitmFiltrer only
            // shows or hides it, so its settings persist between openings.
            frmFiltre = new frmFiltrerShippingDashboard(this);
            //rafraichir les taxes
            lstTaxeGroupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetLstGroupeTaxe(false, null, null);

            // Count only counts branches whose statut is true; with a single active branch the
            // branch column is hidden.
            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut == true) == 1) dgvLivraison.Columns["ColSuccursale"].Visible = false;

            // After the date is set, SelectedRanges is cleared, so the first ChargerTbl sees no
            // selection and applies no date-range filter.
            dtpRange.DateTime = DateTime.Now;
            dtpRange.EditValue = DateTime.Now.Date;
            dtpRange.SelectedRanges.Clear();
            // The shared placeholder-colour handler is hooked and then called once by hand, so the
            // empty box starts with the placeholder look before any EditValueChanged has fired.
            txtMotsCles.EditValueChanged += Methodes.TextEditValueChanged_PlaceholderColor;
            Methodes.TextEditValueChanged_PlaceholderColor(txtMotsCles, null);

            //si le module distri est activé    
            if (Singleton.GetInstance.GetModuleDistributeurActif)
            {
                // In distributor mode ColDateLiv also falls back to the installation date (see
                // CellValueNeeded), so it gets a generic header. ColDateIns becomes a narrow
                // printed column moved to display position 0, and InteractionTbl turns its
                // header-row cells into check boxes.
                this.ColDateLiv.HeaderText = "Date";
                this.ColDateIns.HeaderText = Langue.IsAnglais() ? "Printed" : "Imprimé";
                this.ColDateIns.ToolTipText = Langue.IsAnglais() ? "Preparation slip printed" : "Bon de préparation imprimé";
                this.ColDateIns.DisplayIndex = 0;
                this.ColDateIns.Width = 50;
            }

            // The shipping location dropdown is hidden unless at least two branches are active.
            // Its cells store a branch numero and display the branch nom, so the value that
            // CellValueNeeded supplies must be one of the numero values in LstSuccursales.
            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut == true) <= 1) this.ColEmplacementExpedition.Visible = false;
            this.ColEmplacementExpedition.FlatStyle = FlatStyle.Flat;
            this.ColEmplacementExpedition.ValueMember = "numero";
            this.ColEmplacementExpedition.DisplayMember = "nom";
            this.ColEmplacementExpedition.DataSource = Singleton.GetInstance.LstSuccursales;
        }

        /// <summary>
        /// Méthode servant à charger la datagridview
        /// </summary>
        public void ChargerTbl(bool motsclesmodifies = false)
        {
            // motsclesmodifies is true when the keyword timer calls, and after a status dialog
            // when there is keyword text. In that case an exact match on an order, delivery or
            // transaction number bypasses the normal filtered load.
            Cursor = Cursors.AppStarting;

            // on récupère l'index de la ligne sélectionnée (s'il y a une ligne de séléctionné)
            int indexLigneSelectionnee = -1;
            // The selected row is remembered by position before the rows are cleared, so after a
            // reload the same index can point to a different delivery.
            if (dgvLivraison.CurrentRow != null)
                indexLigneSelectionnee = dgvLivraison.CurrentRow.Index;

            // The grid is emptied first. Rows are added back only once lstAffLiv is final, one row
            // per list entry.
            dgvLivraison.Rows.Clear();
            
            if(motsclesmodifies)
            {
                // Trimmed keyword text. When it is empty or blank, the exact-match path is skipped
                // and the normal filtered list loads.
                string motsCles = Convert.ToString(txtMotsCles.EditValue).Trim();
                if (!string.IsNullOrWhiteSpace(motsCles))
                {
                    // Exact-match path: the text names an existing customer order, delivery or
                    // transaction, so ChargerTbl(string) shows only that data. The filter buttons
                    // stay disabled until a later timer reload or a refresh enables them again.
                    if (VirtualMode.VmLivraisonNonSorti.CommandeClientOuLivraisonOuTransactionExiste(motsCles))
                    {
                        // Disabling qToolBar1 here also changes the quantity column:
                        // CellValueNeeded shows non-delivered quantities only while qToolBar1 is
                        // enabled.
                        ChangeEnableState(false);
                        Cursor = Cursors.AppStarting;
                        ChargerTbl(motsCles);
                        Cursor = Cursors.Default;
                        // When the result holds exactly one delivery header, the status dialog
                        // opens at once, without a click in the grid.
                        if (lstAffLiv.Count(vm => vm.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete) == 1)
                        {
                            // Drops any pending keyword timer before the modal dialogs start
                            // pumping messages, so a leftover tick cannot start a reload behind
                            // them.
                            DisposeTimer();
                            // At a counter station the operator must enter a PIN first. Closing
                            // that dialog without a user returns and leaves the exact-match list
                            // on screen.
                            if (Auth.UsagerComptoir != null)
                            {
                                frmSaisirNip frm2 = new frmSaisirNip();
                                frm2.ShowDialog();
                                if (frm2.UsagerSelectionne == null) return;
                                Auth.Usager = frm2.UsagerSelectionne;
                            }
                            frmLivraisonTraite frmLivraisonTraite = new frmLivraisonTraite(Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(lstAffLiv[0].IdLivraison), Location, SeulementNonLivres);
                            frmLivraisonTraite.ShowDialog();
                            // The status dialog can ask to be reopened. Each pass rebuilds it from
                            // a fresh database read of the delivery whose id is taken from
                            // lstAffLiv[0].
                            while (frmLivraisonTraite.OuvrirDeNouveau)
                            {
                                frmLivraisonTraite = new frmLivraisonTraite(Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(lstAffLiv[0].IdLivraison), Location, SeulementNonLivres);
                                frmLivraisonTraite.ShowDialog();
                            }
                            Cursor = Cursors.AppStarting;
                            // The same keyword is loaded again so that changes made in the dialog
                            // appear. The method then returns without running any of the filter
                            // logic below.
                            ChargerTbl(motsCles);
                            Cursor = Cursors.Default;
                            return;
                        }
                        // Several matches: the list stays as ChargerTbl(string) built it, and
                        // focus goes back to the keyword box.
                        txtMotsCles.Focus();
                        return;
                    }
                }
            }

            //changement de couleur pour le bouton filtrer suivant si seulement les ceillette est checké, ou si show only material non complétement livré
            if (SeulementCueillette)
            {
                // The four quick filters (pickups, not delivered, EMIS, PAP) are handled as
                // mutually exclusive: whichever flag is set unchecks the other three buttons and
                // takes the highlight colour. UncheckFiltresButton ignores a button that is not
                // checked, so it clears a flag only when that flag's button is checked.
                UncheckFiltresButton(this.btnSeulementEMIS);
                UncheckFiltresButton(this.btnSeulementPAP);
                UncheckFiltresButton(this.btnNonLivres);
                this.btnSeulementCueillette.Appearance.Options.UseBackColor = true;
                this.btnSeulementCueillette.Appearance.Options.UseForeColor = true;
                this.btnSeulementCueillette.Appearance.BackColor = Methodes.GetCouleurRensatix2();
                this.btnSeulementCueillette.Appearance.ForeColor = Color.White;
            }
            else
            {
                // Switching off UseBackColor and UseForeColor and resetting the appearance returns
                // the button to its default look.
                this.btnSeulementCueillette.Appearance.Options.UseBackColor = false;
                this.btnSeulementCueillette.Appearance.Options.UseForeColor = false;
                this.btnSeulementCueillette.Appearance.Reset();
            }

            if (SeulementNonLivres)
            {
                // Same pattern for the non-delivered filter. The blocks run in this order, so each
                // block only unchecks buttons that are still checked when it is reached.
                UncheckFiltresButton(this.btnSeulementEMIS);
                UncheckFiltresButton(this.btnSeulementPAP);
                UncheckFiltresButton(this.btnSeulementCueillette);
                this.btnNonLivres.Appearance.Options.UseBackColor = true;
                this.btnNonLivres.Appearance.Options.UseForeColor = true;
                this.btnNonLivres.Appearance.BackColor = Methodes.GetCouleurRensatix2();
                this.btnNonLivres.Appearance.ForeColor = Color.White;
            }
            else
            {
                this.btnNonLivres.Appearance.Options.UseBackColor = false;
                this.btnNonLivres.Appearance.Options.UseForeColor = false;
                this.btnNonLivres.Appearance.Reset();
            }

            //changement de couleur pour le bouton filtrer suivant si seulement les EMIS est checké, ou si show only material non complétement livré
            if (SeulementEMIS)
            {
                // Same pattern for the EMIS filter: the other three buttons are unchecked and this
                // one is highlighted.
                UncheckFiltresButton(this.btnNonLivres);
                UncheckFiltresButton(this.btnSeulementPAP);
                UncheckFiltresButton(this.btnSeulementCueillette);
                this.btnSeulementEMIS.Appearance.Options.UseBackColor = true;
                this.btnSeulementEMIS.Appearance.Options.UseForeColor = true;
                this.btnSeulementEMIS.Appearance.BackColor = Methodes.GetCouleurRensatix2();
                this.btnSeulementEMIS.Appearance.ForeColor = Color.White;
            }
            else
            {
                this.btnSeulementEMIS.Appearance.Options.UseBackColor = false;
                this.btnSeulementEMIS.Appearance.Options.UseForeColor = false;
                this.btnSeulementEMIS.Appearance.Reset();
            }

            //changement de couleur pour le bouton filtrer suivant si seulement les PAP est checké
            if (SeulementPAP)
            {
                // Same pattern for the PAP filter. Everything below depends only on the flags, not
                // on the buttons' appearance.
                UncheckFiltresButton(this.btnNonLivres);
                UncheckFiltresButton(this.btnSeulementEMIS);
                UncheckFiltresButton(this.btnSeulementCueillette);
                this.btnSeulementPAP.Appearance.Options.UseBackColor = true;
                this.btnSeulementPAP.Appearance.Options.UseForeColor = true;
                this.btnSeulementPAP.Appearance.BackColor = Methodes.GetCouleurRensatix2();
                this.btnSeulementPAP.Appearance.ForeColor = Color.White;
            }
            else
            {
                this.btnSeulementPAP.Appearance.Options.UseBackColor = false;
                this.btnSeulementPAP.Appearance.Options.UseForeColor = false;
                this.btnSeulementPAP.Appearance.Reset();
            }



            //le reste ne tient pas compte des changements de filtres
            //changement de couleur pour le bouton filtrer suivant si une plage de date est choisie
            List<DateTime> lstDate = null;
            // A date filter applies only when the calendar has a selection. SelectionEnd is
            // exclusive: picking 3 June alone gives start 3 June 00:00 and end 4 June 00:00, so
            // one day is listed and the label shows a single date. Picking 3 to 5 June lists three
            // days and, through AddDays(-1), labels them 3 June - 5 June. The guard skips a
            // selection that starts on day 1 of year 1 and ends the next day.
            if (dtpRange.SelectedRanges.Count > 0 && dtpRange.SelectionStart.Date != new DateTime(1, 1, 1).Date && dtpRange.SelectionEnd.Date != new DateTime(1, 1, 2).Date)
            {
                lstDate = new List<DateTime>();
                // Every day in the half-open interval from start to end is listed, and the data
                // queries receive this list instead of the two bounds.
                for (DateTime temp = dtpRange.SelectionStart; temp < dtpRange.SelectionEnd; temp = temp.AddDays(1))
                {
                    lstDate.Add(temp);
                }
                if (dtpRange.SelectionStart.Date == dtpRange.SelectionEnd.AddDays(-1).Date)
                {
                    lblDate.Text = dtpRange.SelectionStart.ToLongDateString().ToUpper();
                }
                else
                {
                    lblDate.Text = string.Format("{0} - {1}", dtpRange.SelectionStart.ToLongDateString().ToUpper(),
                        dtpRange.SelectionEnd.AddDays(-1).ToLongDateString().ToUpper());
                }

                // While a range is active the button is highlighted and the clear icon appears;
                // pcAnnulerDate_Click clears the range and reloads.
                this.btnPlageDate.Appearance.Options.UseForeColor = true;
                this.btnPlageDate.Appearance.Options.UseBackColor = true;
                this.btnPlageDate.Appearance.BackColor = Methodes.GetCouleurRensatix2();
                this.btnPlageDate.Appearance.ForeColor = Color.White;
                pcAnnulerDate.Visible = true;
            }
            else
            {
                this.btnPlageDate.Appearance.Options.UseForeColor = false;
                this.btnPlageDate.Appearance.Options.UseBackColor = false;
                this.btnPlageDate.Appearance.Reset();
                lblDate.ResetText();
                pcAnnulerDate.Visible = false;
            }

            // NbreDernierMois sets how far back rows are fetched: with 3 on 15 June the limit is
            // 15 March. With 0 the limit stays null.
            DateTime? dateLimite = null;
            if (NbreDernierMois > 0) dateLimite = DateTime.Now.AddMonths(NbreDernierMois * -1);

            // Non-delivered mode uses a different query and shows the quantities still to deliver
            // instead of the prepared quantities. The partially-completed indicator is hidden in
            // this mode.
            if (SeulementNonLivres)
            {
                picPCompletees.Visible = false;
                // After the fetch, rows of either type whose QteNonLivre is zero or less are
                // dropped. Then any header with no detail still above zero is dropped. The order
                // matters, because headers are judged on the details that survived: details of 0
                // and 2 keep the header and the 2-unit line, while 0 and 0 remove the whole
                // delivery.
                lstAffLiv = VirtualMode.VmLivraisonNonSorti.GetLstLivraisonNonSortiNonLivre(dateLimite, IdSuccursale, lstDate);

                //s'il reste plus rien à livrer ont le supprimes
                lstAffLiv.RemoveAll(vm => vm.QteNonLivre <= 0);
                //si la livraison en entier est null, on la supprime du tableau en entier
                lstAffLiv.RemoveAll(vm => vm.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete && lstAffLiv.FindAll(v => v.IdLivraison == vm.IdLivraison && v.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.detail && v.QteNonLivre > 0).Count == 0);

                //pour la recherche textuel
                string[] split = Convert.ToString(txtMotsCles.EditValue).Split(' ');
                // Keyword search. The text is split on single spaces and each term narrows the
                // list again, so every term must match. A header survives a term when any of its
                // seven text fields contains it, ignoring case. Detail rows always pass and are
                // pruned afterwards if their header was removed. Regex.Escape makes each term
                // literal, so 12.5 does not match 1205. Empty terms are not skipped here, and an
                // empty pattern matches every string, so they filter nothing.
                foreach (string s in split)
                {
                    string test = Regex.Escape(s);
                    lstAffLiv = lstAffLiv.Where(h =>
                        h.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.detail ||
                        (h.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete &&
                        (Regex.IsMatch(h.NumeroClient, test, RegexOptions.IgnoreCase) ||
                        Regex.IsMatch(h.Client, test, RegexOptions.IgnoreCase) ||
                        Regex.IsMatch(h.Vendeur, test, RegexOptions.IgnoreCase) ||
                        Regex.IsMatch(h.LivreA, test, RegexOptions.IgnoreCase) ||
                        Regex.IsMatch(h.CommandeClient, test, RegexOptions.IgnoreCase) ||
                        Regex.IsMatch(h.Numero, test, RegexOptions.IgnoreCase)||
                        Regex.IsMatch(h.FactureTransaction, test, RegexOptions.IgnoreCase)))).ToList();
                }
                //pour enlever les lignes détail qui n'ont pas d'entête car elles ont été enlevé avec des filtres
                lstAffLiv.RemoveAll(vm => vm.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.detail &&
                    lstAffLiv.FindAll(v => v.IdLivraison == vm.IdLivraison && v.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete).Count == 0);

                // The header text follows the quantity that CellValueNeeded shows in this mode.
                if (Langue.IsAnglais()) ColQteLivre.HeaderText = "Qty not delivered";
                else ColQteLivre.HeaderText = "Qté non livrée";
            }
            else
            {
                // In normal mode the indicator shows whenever LivraisonPCompleteeExiste finds
                // partially completed deliveries for the same date limit and day list.
                if(Singleton.GetInstance.GetDatabase.GetLivraison.LivraisonPCompleteeExiste(dateLimite, lstDate))
                {
                    picPCompletees.Visible = true;
                }
                else
                {
                    picPCompletees.Visible = false;
                }

                // Normal-mode query. The horizon, status, pickup and keyword filters below all run
                // in memory on its result.
                lstAffLiv = VirtualMode.VmLivraisonNonSorti.GetLstLivraisonNonSorti(dateLimite, IdSuccursale, lstDate);

                if (Langue.IsAnglais()) ColQteLivre.HeaderText = "Prepared qty by the seller";
                else ColQteLivre.HeaderText = "Qté préparée par le vendeur";

                // Default horizon: with no date range, no NbreJourSuivant and no keyword, future
                // rows are dropped. These are rows whose delivery occurrence is after today, and
                // rows with no occurrence date (year 1) whose installation is after today. Text
                // equal to NullText counts as empty. Any keyword disables the horizon, so searches
                // also reach future deliveries.
                if ((lstDate == null || lstDate.Count <= 0) && NbreJourSuivant == 0 && (string.IsNullOrWhiteSpace(txtMotsCles.Text) || txtMotsCles.Text == txtMotsCles.Properties.NullText))
                    lstAffLiv.RemoveAll(vm =>
                    vm.DateInstallation.Date > DateTime.Now.Date && vm.DateLivraisonOccurence.Date == new DateTime(1, 1, 1).Date ||
                    vm.DateLivraisonOccurence.Date > DateTime.Now.Date);
                else if ((lstDate == null || lstDate.Count <= 0) && NbreJourSuivant > 0 && (string.IsNullOrWhiteSpace(txtMotsCles.Text) || txtMotsCles.Text == txtMotsCles.Properties.NullText))
                {
                    // With NbreJourSuivant days the horizon moves forward: on 15 June with 2, rows
                    // dated up to 17 June stay and rows from 18 June on are removed.
                    var limite = DateTime.Now.AddDays(NbreJourSuivant);
                    lstAffLiv.RemoveAll(vm =>
                    vm.DateInstallation.Date > limite.Date && vm.DateLivraisonOccurence.Date == new DateTime(1, 1, 1).Date ||
                    vm.DateLivraisonOccurence.Date > limite.Date);
                }

                // ExclureExpedie is switched on by the Shown handler, so rows with status 4 or 9
                // are hidden by default; status numbers are compared as stored.
                if (ExclureExpedie) lstAffLiv.RemoveAll(vm => vm.NumeroStatut == 4 || vm.NumeroStatut == 9);
                // The pickup filter keeps only the four pickup-style delivery types, and while it
                // is on it replaces the status exclusions of the else branch. ExclurePrepare takes
                // precedence over ExclurePrepFact, which limits the status 3 exclusion to invoice
                // transactions.
                if (SeulementCueillette) lstAffLiv.RemoveAll(vm => vm.TypeLivraison != RENSATIX.Entites.Livraisons.TypeLivraison.factureDirecte &&
                vm.TypeLivraison != RENSATIX.Entites.Livraisons.TypeLivraison.remisParEntrepot && vm.TypeLivraison != RENSATIX.Entites.Livraisons.TypeLivraison.remisParVous && vm.TypeLivraison != RENSATIX.Entites.Livraisons.TypeLivraison.cueilletteUlterieur);
                else
                {
                    //veux dire que l'exclusion pour prêt saisi des bons à facture direct
                    if (ExclurePrepare) lstAffLiv.RemoveAll(vm => vm.NumeroStatut == 3);
                    else if (ExclurePrepFact) lstAffLiv.RemoveAll(vm => vm.NumeroStatut == 3 && vm.TypeTransaction == RENSATIX.Entites.Notification.TypeTransaction.facture);
                    if (ExclureBLEmis) lstAffLiv.RemoveAll(vm => vm.NumeroStatut == 2);
                }

                //pour la recherche textuel de kes mot clé
                string[] split = Convert.ToString(txtMotsCles.EditValue).Split(' ');
                // Same all-terms matching as the non-delivered branch, except that blank terms are
                // skipped, so double spaces or an empty box leave the list unchanged.
                foreach (string s in split)
                {
                    string test = Regex.Escape(s);
                    if(string.IsNullOrWhiteSpace(test))
                    {
                        continue;
                    }
                    lstAffLiv = lstAffLiv.Where(h =>
                        h.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.detail ||
                        (h.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete &&
                        (Regex.IsMatch(h.NumeroClient, test, RegexOptions.IgnoreCase) ||
                        Regex.IsMatch(h.Client, test, RegexOptions.IgnoreCase) ||
                        Regex.IsMatch(h.Vendeur, test, RegexOptions.IgnoreCase) ||
                        Regex.IsMatch(h.LivreA, test, RegexOptions.IgnoreCase)||
                        Regex.IsMatch(h.Numero, test, RegexOptions.IgnoreCase)||
                        Regex.IsMatch(h.CommandeClient, test, RegexOptions.IgnoreCase)||
                          Regex.IsMatch(h.FactureTransaction, test, RegexOptions.IgnoreCase)))).ToList();
                }

                //pour enlever les lignes détail qui n'ont pas d'entête car elles ont été enlevé avec des filtres
                lstAffLiv.RemoveAll(vm => vm.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.detail &&
                    lstAffLiv.FindAll(v => v.IdLivraison == vm.IdLivraison && v.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete).Count == 0);
            }


            // Regrouping, first pass. Headers of warehouse-handed, direct-invoice and later-pickup
            // deliveries installed today are pulled out with their detail rows, matched on both
            // IdLivraison and IdSuccursale. They are inserted at the top, each header directly
            // followed by its details.
            var lst = lstAffLiv.FindAll(vm => vm.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete && vm.DateInstallation.Date == DateTime.Now.Date &&
            (vm.TypeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.remisParEntrepot || vm.TypeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.factureDirecte || vm.TypeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.cueilletteUlterieur));
            lstAffLiv.RemoveAll(vm => vm.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete && vm.DateInstallation.Date == DateTime.Now.Date &&
            (vm.TypeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.remisParEntrepot || vm.TypeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.factureDirecte || vm.TypeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.cueilletteUlterieur));

            List<VirtualMode.VmLivraisonNonSorti> lstRemisEntrepotAInserer = new List<VirtualMode.VmLivraisonNonSorti>();


            // Each header is added before its details, and the details are removed from lstAffLiv
            // so they are not left behind in their old position.
            lst.ForEach(vm =>
            {
                lstRemisEntrepotAInserer.Add(vm);
                lstRemisEntrepotAInserer.AddRange(lstAffLiv.FindAll(v => v.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.detail && v.IdLivraison == vm.IdLivraison && v.IdSuccursale == vm.IdSuccursale));
                lstAffLiv.RemoveAll(v => v.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.detail && v.IdLivraison == vm.IdLivraison && v.IdSuccursale == vm.IdSuccursale);
            });

            if (lstRemisEntrepotAInserer.Count > 0) lstAffLiv.InsertRange(0, lstRemisEntrepotAInserer);

            // Second pass: every warehouse-handed and direct-invoice header, whatever its date, is
            // pulled out with its details and reinserted at the top in its current order. Today's
            // ones already lead, so they stay first. Resulting order: today's warehouse and
            // direct-invoice deliveries, then older ones of those types, then today's later
            // pickups, then everything else.
            var lst2 = lstAffLiv.FindAll(vm => vm.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete && (vm.TypeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.remisParEntrepot || vm.TypeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.factureDirecte));
            lstAffLiv.RemoveAll(vm => vm.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete && (vm.TypeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.remisParEntrepot || vm.TypeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.factureDirecte));
            // A fresh list is needed because the first pass's list has already been inserted.
            lstRemisEntrepotAInserer = new List<VirtualMode.VmLivraisonNonSorti>();
            lst2.ForEach(vm =>
            {
                lstRemisEntrepotAInserer.Add(vm);
                lstRemisEntrepotAInserer.AddRange(lstAffLiv.FindAll(v => v.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.detail && v.IdLivraison == vm.IdLivraison && v.IdSuccursale == vm.IdSuccursale));
                lstAffLiv.RemoveAll(v => v.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.detail && v.IdLivraison == vm.IdLivraison && v.IdSuccursale == vm.IdSuccursale);
            });

            if (lstRemisEntrepotAInserer.Count > 0) lstAffLiv.InsertRange(0, lstRemisEntrepotAInserer);


            // Detail rows copy LivreA, FS and CommandeClient from their header. CellValueNeeded
            // never shows these fields on detail rows, but sorting on those columns then gives
            // each detail the same key as its header.
            var lstEntete = lstAffLiv.FindAll(vm => vm.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete);
            lstAffLiv.FindAll(vm => vm.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.detail).ForEach(vm =>
            {
                var objEntete = lstAffLiv.Find(v => v.IdLivraison == vm.IdLivraison && v.IdSuccursale == vm.IdSuccursale && v.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete);
                if (objEntete != null)
                {
                    vm.LivreA = objEntete.LivreA;
                    vm.FS = objEntete.FS;
                    vm.CommandeClient = objEntete.CommandeClient;
                }
            });

            // One virtual row per list entry; Add(count) creates empty rows, and CellValueNeeded
            // supplies their content from lstAffLiv.
            if (lstAffLiv.Count > 0) dgvLivraison.Rows.Add(lstAffLiv.Count);
            // Styling runs now, synchronously. The notification icons need extra database queries
            // for each header and are posted afterwards.
            InteractionTbl();
            // Task.Run only moves to a pool thread, and ThreadInteractionTbl BeginInvokes straight
            // back, so its loop runs on the UI thread once this method and the current message
            // have finished.
            Task.Run(() => 
            {
                ThreadInteractionTbl();
            });
            dgvLivraison.ClearSelection();

            //on sélectionne la ligne sélectionnée avant le rafraichissement de la tbl. sinon (et si aucun nouvelle ligne entete détail est ajouté) on a soit une ligne détail soit une ligne Entête qui est sélectionnée
            if (indexLigneSelectionnee >= 0 && indexLigneSelectionnee < this.dgvLivraison.RowCount)
            {
                // The saved index is applied again only while it is still in range;
                // FirstDisplayedScrollingRowIndex scrolls that row to the top.
                dgvLivraison.FirstDisplayedScrollingRowIndex = indexLigneSelectionnee; // pour scroll au bon endroit (en haut si on a la ligne sélectionnée est en haut)
                dgvLivraison.Rows[indexLigneSelectionnee].Selected = true;
            }

            // Focus is left alone while the filter window is open, so it is not pulled away from
            // that window.
            if (!frmFiltre.Visible) txtMotsCles.Focus();
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Loads only the rows returned for one order, delivery or transaction number. It skips
        /// every filter, the date horizon and the regrouping done by ChargerTbl(bool), copies
        /// header fields into details, sets the prepared-quantity header and triggers the same
        /// styling and icon passes. The caller sets the filter buttons' enabled state.
        /// </summary>
        private void ChargerTbl(string numLiv)
        {
            dgvLivraison.Rows.Clear();
            picPCompletees.Visible = false;
            // lstAffLiv is replaced wholesale; the grid was cleared just before, so rows and list
            // stay in step.
            lstAffLiv = VirtualMode.VmLivraisonNonSorti.GetLivraison(numLiv);

            #region Mise en forme de la tbl

            var lstEntete = lstAffLiv.FindAll(vm => vm.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete);
            lstAffLiv.FindAll(vm => vm.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.detail).ForEach(vm =>
            {
                var objEntete = lstAffLiv.Find(v => v.IdLivraison == vm.IdLivraison && v.IdSuccursale == vm.IdSuccursale && v.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete);
                if (objEntete != null)
                {
                    vm.LivreA = objEntete.LivreA;
                    vm.FS = objEntete.FS;
                    vm.CommandeClient = objEntete.CommandeClient;
                }
            });


            #endregion

            // Rows are added only after the list is final, matching the rule kept in
            // ChargerTbl(bool).
            if (lstAffLiv.Count > 0) dgvLivraison.Rows.Add(lstAffLiv.Count);
            if (Langue.IsAnglais()) ColQteLivre.HeaderText = "Prepared qty by the seller";
            else ColQteLivre.HeaderText = "Qté préparée par le vendeur";
            InteractionTbl();
            Task.Run(() =>
            {
                ThreadInteractionTbl();
            });
            dgvLivraison.ClearSelection();
            txtMotsCles.Focus();
        }

        /// <summary>
        /// Styles each grid row from its list entry. It must run after rows are added and again
        /// after any reorder, because cell styles live on the rows and not in lstAffLiv. Cell
        /// indexes follow the column order in InitializeComponent: 5 delivery date, 6 installation
        /// date, 8 status, 9 client/description, 14 label, 15 notification.
        /// </summary>
        private void InteractionTbl()
        {
            for (int i = 0; i < dgvLivraison.RowCount; i++)
            {
                // Only header rows get a check-box cell in the printed column, so the Imprime
                // value that CellValueNeeded supplies shows as a check box there.
                if (Singleton.GetInstance.GetModuleDistributeurActif && lstAffLiv[i].TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete)
                {
                    dgvLivraison.Rows[i].Cells["ColDateIns"] = new DataGridViewCheckBoxCell();
                    dgvLivraison.Rows[i].Cells["ColDateIns"].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                }

                // Base colour: headers grey, details white, and light green for headers of the
                // pickup types (direct invoice, handed by warehouse, handed by you). The balance
                // column is skipped here and coloured separately below.
                var couleurDefaut = SystemColors.GradientInactiveCaption;
                if (lstAffLiv[i].TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.detail) couleurDefaut = SystemColors.Window;
                if (lstAffLiv[i].TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete && (lstAffLiv[i].TypeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.factureDirecte
                    || lstAffLiv[i].TypeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.remisParEntrepot || lstAffLiv[i].TypeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.remisParVous)) couleurDefaut = Color.LightGreen;

                foreach (DataGridViewCell cell in dgvLivraison.Rows[i].Cells)
                {
                    if (cell.ColumnIndex == this.ColSolde.Index) continue;
                    cell.Style.BackColor = couleurDefaut;
                }
                //raye entrée
                if (lstAffLiv[i].TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete)
                {
                    if (lstAffLiv[i].TypeLivraison != RENSATIX.Entites.Livraisons.TypeLivraison.factureDirecte &&
                        lstAffLiv[i].TypeLivraison != RENSATIX.Entites.Livraisons.TypeLivraison.remisParEntrepot && lstAffLiv[i].TypeLivraison != RENSATIX.Entites.Livraisons.TypeLivraison.remisParVous)
                    {
                        // The status cell takes the row's own colour, given as an HTML colour
                        // string. Pickup-type headers with status 2 skip it and keep their green.
                        dgvLivraison.Rows[i].Cells[8].Style.BackColor = ColorTranslator.FromHtml(lstAffLiv[i].Couleur);
                    }
                    else
                    {
                        if (lstAffLiv[i].NumeroStatut != 2)
                        {
                            dgvLivraison.Rows[i].Cells[8].Style.BackColor = ColorTranslator.FromHtml(lstAffLiv[i].Couleur);
                        }
                    }

                    //Ici on change la couleur du background entête des cellules qui ont une date inférieure à la date système.
                    if (lstAffLiv[i].DateLivraisonOccurence.Date != new DateTime(1, 1, 1).Date &&
                        lstAffLiv[i].DateLivraisonOccurence.Date < DateTime.Now.Date &&
                        lstAffLiv[i].NumeroStatut != 4)
                        dgvLivraison.Rows[i].Cells[5].Style.BackColor = Util.GetCouleurTextbox;
                    // Past dates are highlighted unless the status is 4. A past delivery
                    // occurrence highlights column 5. A past installation date highlights column 6
                    // normally, or column 5 in distributor mode, where ColDateLiv falls back to
                    // the installation date. Year 1 means no date and is never highlighted.
                    if (!Singleton.GetInstance.GetModuleDistributeurActif && lstAffLiv[i].DateInstallation.Date != new DateTime(1, 1, 1).Date &&
                        lstAffLiv[i].DateInstallation.Date < DateTime.Now.Date && lstAffLiv[i].NumeroStatut != 4)
                        dgvLivraison.Rows[i].Cells[6].Style.BackColor = Util.GetCouleurTextbox;
                    else if (Singleton.GetInstance.GetModuleDistributeurActif && lstAffLiv[i].DateInstallation.Date != new DateTime(1, 1, 1).Date &&
                        lstAffLiv[i].DateInstallation.Date < DateTime.Now.Date && lstAffLiv[i].NumeroStatut != 4)
                        dgvLivraison.Rows[i].Cells[5].Style.BackColor = Util.GetCouleurTextbox;

                    // The label column gets a tooltip on header rows; on detail rows that cell is
                    // replaced below.
                    if (Langue.IsAnglais()) dgvLivraison.Rows[i].Cells[14].ToolTipText = "Delivery slip tag";
                    else dgvLivraison.Rows[i].Cells[14].ToolTipText = "Étiquette de livraison";
                    // The balance cell takes the text-box colour instead of the row colour it was
                    // skipped for above.
                    dgvLivraison.Rows[i].Cells["ColSolde"].Style.BackColor = Util.GetCouleurTextbox;
                    dgvLivraison.Rows[i].Cells[9].Style.Font = fClient;
                    dgvLivraison.Rows[i].Cells[9].Style.ForeColor = SystemColors.HotTrack;

                    // ModeLivraison is filled here from TypeHoraire and upper-cased;
                    // CellValueNeeded shows it for every type other than the pickup ones.
                    lstAffLiv[i].ModeLivraison = InstallationAssignation.GetTypeToString(lstAffLiv[i].TypeHoraire).ToUpper();
                }
                else if (lstAffLiv[i].TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.detail)
                {
                    // Detail rows lose the branch dropdown and the label image: both cells become
                    // plain text cells, the dropdown one read-only. This means only header rows
                    // can change the shipping branch or print a label.
                    dgvLivraison.Rows[i].Cells[ColEmplacementExpedition.Index] = new DataGridViewTextBoxCell();

                    dgvLivraison.Rows[i].Cells[ColEmplacementExpedition.Index].Style.BackColor = SystemColors.Window;
                    dgvLivraison.Rows[i].Cells[ColEmplacementExpedition.Index].ReadOnly = true;
                    dgvLivraison.Rows[i].Cells[14] = new DataGridViewTextBoxCell();
                    dgvLivraison.Rows[i].Cells[14].Style.BackColor = SystemColors.Window;
                }
            }
        }

        /// <summary>
        /// Applies captions that depend on the language or on the distributor module. Strings.en_CA
        /// supplies some of them and Langue.IsAnglais picks the rest. Chargement runs after this
        /// method, so in distributor mode it overwrites the ColDateLiv and ColDateIns headers set
        /// here.
        /// </summary>
        private void ChargerTraduction()
        {
            this.Text = Strings.en_CA.LivraisonNonSorti.Titre;

            this.qitmAnnuler.Title = Strings.en_CA.LivraisonNonSorti.Fermer;
            this.qitmImprimer.Title = Strings.en_CA.LivraisonNonSorti.Imprimer;

            // Column indexes follow the order in InitializeComponent: 5 delivery date, 8 status,
            // 11 location, 12 branch.
            this.dgvLivraison.Columns[5].HeaderText = Strings.en_CA.LivraisonNonSorti.DateLiv;
            this.dgvLivraison.Columns[8].HeaderText = Strings.en_CA.LivraisonNonSorti.Statut;
            
            this.dgvLivraison.Columns[11].HeaderText = Strings.en_CA.LivraisonNonSorti.Loc;
            this.dgvLivraison.Columns[12].HeaderText = Strings.en_CA.LivraisonNonSorti.Succursale;

            if (Langue.IsAnglais())
            {
                ColLivraison.HeaderText = "Preparation";
                this.dgvLivraison.Columns[2].HeaderText = "Balance";
                this.dgvLivraison.Columns[3].HeaderText = "Delivered to";
                this.dgvLivraison.Columns[6].HeaderText = "Installation date";
                this.dgvLivraison.Columns[9].HeaderText = "Customer / Description";
                qitmRafraichir.Title = "Refresh";
                qitmParametres.Title = "Settings";
                qitmFiltrer.Title = "Filter";
                this.btnPlageDate.Text = "Display a day or a time slot";
                this.btnSeulementCueillette.Text = "Show only pickups";
                this.btnNonLivres.Text = "Show undelivered materials and P.Completed deliveries";
                this.btnSeulementEMIS.Text = "Show preparation slips to prepare";
                this.btnSeulementPAP.Text = "Show preparation slips ready to ship";
                this.ColCommandeClient.HeaderText = "Customer order";
                label6.Text = @"Keyword";
                this.txtMotsCles.Properties.NullText = "Ref. or Prep. # / Customer / Salesperson / Delivery address/ Customer order";
                this.txtMotsCles.ToolTip = "Ref. or Prep. # / Customer / Salesperson / Delivery address/ Customer order";
                qitmOperationsSpeciales.Title = "Special Operations";
                qitmFloatingWindow.Title = "Floating window";
                ColEmplacementExpedition.HeaderText = "Shipping location";
                this.ColFs.HeaderText = Singleton.GetInstance.GetModuleDistributeurActif ? "Delivery / Carrier" : "S.P. / Employee";
            }
            else
            {
                if (Singleton.GetInstance.GetModuleDistributeurActif) this.ColFs.HeaderText = "Livraison / Transporteur";
            }
        }

        #region Validation Text

        /// <summary>
        /// Thread-pool callback of the keyword timer. Disposing the timer first makes the periodic
        /// timer fire only once; otherwise it would tick every period and reload again each time.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        private void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Méthode invoqué en paralléle du formulaire sur le thread de donnée
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            // The form may have closed between the tick and now. Invoke needs a live handle, so
            // the reload is abandoned in that case.
            if (IsDisposed || Disposing || !IsHandleCreated) return;
            // Invoke blocks the timer thread until the UI thread has reloaded. The buttons are
            // enabled before loading, which undoes a previous exact-match view; ChargerTbl(true)
            // may disable them again.
            Invoke(new Action(() =>
            {
                ChangeEnableState(true);
                Cursor = Cursors.AppStarting;
                ChargerTbl(true);
                Cursor = Cursors.Default;
            }));
        }

        #endregion

        /// <summary>
        /// Sets the notification column on header rows: a red exclamation mark when some
        /// modification notifications for the delivery number are not done, a green one when all
        /// are done, or else a flag with a dated tooltip when a follow-up was sent. In virtual
        /// mode, setting Value raises CellValuePushed, which stores the image in
        /// lstAffLiv[i].Image, so the icon survives later repaints and sorts.
        /// </summary>
        private void ThreadInteractionTbl()
        {
            this.BeginInvoke((MethodInvoker)delegate ()
            {
                for (int i = 0; i < dgvLivraison.RowCount; i++)
                {
                    if (lstAffLiv[i].TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.detail) continue;

                    //notification
                    if (lstAffLiv[i].ExisteParNumReferenceEtTypeNotif)
                    {
                        // Example: 3 notifications with 2 marked done gives 2 < 3 and the red
                        // icon; 3 of 3 gives the green one.
                        var lstNotif = Singleton.GetInstance.GetDatabase.GetNotification.GetLstNotificationParNumReferenceEtType(lstAffLiv[i].Numero, RENSATIX.Entites.Notification.TypeNotification.livraisonModifier);

                        //si toutes les notifications ne sont pas éditées elle ne sont pas considérées comme lues et donc on met le point d'exclamation rouge
                        if (lstNotif.Count(n => n.ModificationFaite) < lstNotif.Count)
                            this.dgvLivraison.Rows[i].Cells[15].Value = Resources.exclamation;
                        else this.dgvLivraison.Rows[i].Cells[15].Value = Resources.exclamationgreen;
                    }
                    else if (lstAffLiv[i].DateSuiviLivraison is DateTime datesuivi)
                    {
                        this.dgvLivraison.Rows[i].Cells[15].Value = Resources.flag_flyaway_pointed;
                        if (Langue.IsAnglais()) dgvLivraison.Rows[i].Cells[15].ToolTipText = $"Follow-up notification sent to the salesperson ({datesuivi.ToShortDateString()})";
                        else dgvLivraison.Rows[i].Cells[15].ToolTipText = $"Notification de suivi envoyée au vendeur ({datesuivi.ToShortDateString()})";
                    }
                }
            });
        }

        /// <summary>
        /// Switches the filter and print controls together. False marks the exact-match view, and
        /// CellValueNeeded also reads qToolBar1.Enabled as the flag for that view.
        /// </summary>
        private void ChangeEnableState(bool state)
        {
            qToolBar1.Enabled = state;
            qitmImprimer.Enabled = state;
            btnNonLivres.Enabled = state;
            btnSeulementCueillette.Enabled = state;
            btnSeulementPAP.Enabled = state;
            btnSeulementEMIS.Enabled = state;
            btnPlageDate.Enabled = state;
        }

        /// <summary>
        /// Unchecks one quick-filter button without running its CheckedChanged handler. The handler
        /// is detached, the flag is cleared directly, the button is unchecked and reset, and the
        /// handler is attached again. Without the detach, unchecking would run the handler, which
        /// sends the new state to frmFiltre in the middle of ChargerTbl. A button that is already
        /// unchecked is left untouched, flag included.
        /// </summary>
        private void UncheckFiltresButton(DevExpress.XtraEditors.CheckButton button)
        {
            if (!button.Checked) return;

            if (button == this.btnSeulementEMIS) button.CheckedChanged -= new System.EventHandler(this.btnSeulementEMIS_CheckedChanged);
            else if (button == this.btnSeulementCueillette) button.CheckedChanged -= new System.EventHandler(this.btnSeulementCueillette_CheckedChanged);
            else if (button == this.btnSeulementPAP) button.CheckedChanged -= new System.EventHandler(this.btnSeulementPAP_CheckedChanged);
            else if (button == this.btnNonLivres) button.CheckedChanged -= new System.EventHandler(this.btnNonLivres_CheckedChanged);

            if (button == this.btnSeulementEMIS) SeulementEMIS = false;
            else if (button == this.btnSeulementCueillette) SeulementCueillette = false;
            else if (button == this.btnSeulementPAP) SeulementPAP = false;
            else if (button == this.btnNonLivres) SeulementNonLivres = false;

            button.Checked = false;
            button.Appearance.Options.UseBackColor = false;
            button.Appearance.Options.UseForeColor = false;
            button.Appearance.Reset();

            if (button == this.btnSeulementEMIS) button.CheckedChanged += new System.EventHandler(this.btnSeulementEMIS_CheckedChanged);
            else if (button == this.btnSeulementCueillette) button.CheckedChanged += new System.EventHandler(this.btnSeulementCueillette_CheckedChanged);
            else if (button == this.btnSeulementPAP) button.CheckedChanged += new System.EventHandler(this.btnSeulementPAP_CheckedChanged);
            else if (button == this.btnNonLivres) button.CheckedChanged += new System.EventHandler(this.btnNonLivres_CheckedChanged);
        }


        /// <summary>
        /// Méthode pour le focus des mots clés dans les facturations
        /// </summary>
        public void FocusMotsCles()
        {
            txtMotsCles.Focus();
        }

        #region DataGridVIew Methodes

        /// <summary>
        /// Virtual-mode value source: each cell is computed from lstAffLiv[row] when it is painted,
        /// so a change to the list shows at the next repaint. The bounds check covers rows
        /// requested while the grid and the list differ in size. Most columns show values on header
        /// rows only; detail rows show description, quantity, location and branch.
        /// </summary>
        private void dgvLivraison_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= lstAffLiv.Count) return;

            var objLivnonsortie = lstAffLiv[e.RowIndex];
            switch (dgvLivraison.Columns[e.ColumnIndex].Name)
            {
                case nameof(ColLivraison):
                    if (objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete) e.Value = objLivnonsortie.Numero;
                    break;
                case nameof(ColCommandeClient):
                    if (objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete) e.Value = objLivnonsortie.CommandeClient;
                    break;
                case nameof(ColSolde):
                    if (objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete) e.Value = objLivnonsortie.Solde;
                    break;
                case nameof(ColLivreA):
                    if (objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete) e.Value = objLivnonsortie.LivreA;
                    break;
                case nameof(ColFs):
                    if (objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete)
                    {
                        e.Value = objLivnonsortie.FS;
                        // Deliveries (plain or before installation) with no supplier show the word
                        // DELIVERY instead of a blank cell.
                        if (string.IsNullOrWhiteSpace(objLivnonsortie.FS) && (objLivnonsortie.TypeLivraison == Entites.Livraisons.TypeLivraison.livraison || objLivnonsortie.TypeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation))
                        {
                            if (Langue.IsAnglais()) e.Value = "DELIVERY";
                            else e.Value = "LIVRAISON";
                        }
                    }
                    break;
                // The delivery date comes from the delivery occurrence. In distributor mode the
                // installation date takes its place when there is none. Year 1 stands for no date.
                case nameof(ColDateLiv):
                    //le .date inutile car le date est toujours à 00h00... mais tu sais jamais, si un peu comme dans les autre ici bas
                    if (objLivnonsortie.DateLivraisonOccurence.Date != new DateTime(1, 1, 1).Date && objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete) e.Value = objLivnonsortie.DateLivraisonOccurence.ToShortDateString();
                    else if (objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete && Singleton.GetInstance.GetModuleDistributeurActif)
                    {
                        //le .date inutile car le date est toujours à 00h00
                        if (objLivnonsortie.DateInstallation.Date != new DateTime(1, 1, 1).Date) e.Value = objLivnonsortie.DateInstallation.ToShortDateString();
                    }
                    break;
                case nameof(ColDateIns):
                    // Normally this column shows the installation date; in distributor mode it
                    // carries the printed value for the check-box cells that InteractionTbl
                    // creates.
                    if (!Singleton.GetInstance.GetModuleDistributeurActif)
                    {
                        if (objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete && objLivnonsortie.DateInstallation.Date != new DateTime(1, 1, 1).Date)
                            e.Value = objLivnonsortie.DateInstallation.ToShortDateString();
                    }
                    else
                    {
                        if (objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete) e.Value = objLivnonsortie.Imprime;
                    }
                    break;
                case nameof(ColModeLiv):
                    if (objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete)
                    {
                        // Direct-invoice and warehouse-handed deliveries share one label,
                        // handed-by-you shows pickup, and every other type shows the ModeLivraison
                        // computed in InteractionTbl.
                        if (objLivnonsortie.TypeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.factureDirecte ||
                            objLivnonsortie.TypeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.remisParEntrepot)
                        {
                            if (Langue.IsAnglais()) e.Value = "Given by the warehouse".ToUpper();
                            else e.Value = "Remis par l'entrepôt".ToUpper();
                        }
                        else if (objLivnonsortie.TypeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.remisParVous)
                        {
                            if (Langue.IsAnglais()) e.Value = "Pick up".ToUpper();
                            else e.Value = "Cueillette".ToUpper();
                        }
                        else e.Value = objLivnonsortie.ModeLivraison;
                    }
                    break;
                case nameof(ColStatut):
                    if (objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete)
                    {
                        if (Langue.IsAnglais())
                            e.Value = objLivnonsortie.StatutAn;
                        else e.Value = objLivnonsortie.StatutFr;
                    }
                    break;
                case nameof(ColDescription):
                    if (objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete)
                    {
                        e.Value = objLivnonsortie.Client;
                    }
                    else
                    {
                        if (Langue.IsAnglais()) e.Value = objLivnonsortie.DescriptionAn;
                        else e.Value = objLivnonsortie.DescriptionFr;
                    }
                    break;
                case nameof(ColQteLivre):
                    if (objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.detail)
                    {
                        // Non-delivered quantities are shown only in non-delivered mode while
                        // qToolBar1 is enabled. In the exact-match view the toolbar is disabled,
                        // so prepared quantities appear even if the flag is still set. A zero
                        // quantity leaves the cell empty; otherwise the unit follows the value.
                        if (SeulementNonLivres && this.qToolBar1.Enabled)
                        {
                            if (objLivnonsortie.QteNonLivre != 0) e.Value = $"{Methodes.DecimalToString(objLivnonsortie.QteNonLivre)} {objLivnonsortie.UM}";
                        }
                        else
                        {
                            if (objLivnonsortie.QteLivre != 0) e.Value = $"{Methodes.DecimalToString(objLivnonsortie.QteLivre)} {objLivnonsortie.UM}";
                        }
                    }
                    break;
                case nameof(ColLocalisation):
                    e.Value = objLivnonsortie.Localisation;
                    break;
                case nameof(ColSuccursale):
                    // The branch id is shown on detail rows only, while the shipping branch of the
                    // whole delivery is on the header's dropdown.
                    if (objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.detail) e.Value = objLivnonsortie.IdSuccursale;
                    break;
                case nameof(ColEmplacementExpedition):
                    // The starting-branch id is matched against the dropdown's numero values. The
                    // empty DataError handler stops the grid's error dialog if no branch matches.
                    if (objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete) e.Value = objLivnonsortie.IdSuccursaleDepart;
                    break;
                case nameof(ColEtiquette):
                    // The same tag image appears on every header row; clicking it prints a
                    // shipping label.
                    if (objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete) e.Value = Resources.tag_blue;
                    break;
                case nameof(ColNotifEnvoyer):
                    if (objLivnonsortie.TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete)
                        e.Value = objLivnonsortie.Image;
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Startup. It paints the empty form, loads the period defaults from the active branch and
        /// the user's branch, and turns on the shipped exclusion. It then loads either the full
        /// list or, when opened on one delivery, that delivery's rows, followed by a warning if the
        /// delivery is cancelled or the requested line is gone. The window is maximised last.
        /// </summary>
        private void frmLivraisonNonSorti_Shown(object sender, EventArgs e)
        {
            // Refresh paints the form before the load runs, so the user sees it while the cursor
            // is busy.
            Refresh();
            NbreDernierMois = Singleton.GetInstance.SuccursaleActive.NbreDernierMoisDefault;
            JourSuivantActif = Singleton.GetInstance.SuccursaleActive.JourSuivantActiverDefault;
            NbreJourSuivant = Singleton.GetInstance.SuccursaleActive.NbreJourSuivantDefault;
            IdSuccursale = Auth.IdSuccursale;
            ExclureExpedie = true;
            Client = string.Empty;

            if (idLivraison <= 0)
            {
                Cursor = Cursors.AppStarting;
                ChargerTbl();
                Cursor = Cursors.Default;
            }
            else
            {
                Cursor = Cursors.AppStarting;
                ChargerTbl(Entites.Livraisons.GetNumeroParLivraison(idLivraison));
                Cursor = Cursors.Default;
                var livraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
                if (livraison == null) return;
                // Cancellation is found by comparing the delivery's status id with the id of the
                // status whose Numero equals the cancelled value.
                if (livraison.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationAssignation.Statut.annule).Id)
                {
                    string str;
                    if (Langue.IsAnglais()) str = "This delivery is canceled";
                    else str = "Cette livraison est annulée";
                    MessageBox.Show(str, "Attention");
                }
                else if (!Entites.LivraisonsLocalisation.DetailExistant(idLivraison, idLigneTransaction))
                {
                    // Checked only when the delivery is not cancelled, using the line id passed to
                    // the second constructor.
                    string str;
                    if (Langue.IsAnglais()) str = "This product has been removed from this delivery";
                    else str = "Ce produit a été supprimé de cette livraison";
                    MessageBox.Show(str, "Attention");
                }
            }

            WindowState = FormWindowState.Maximized;
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles clicks on header rows: it opens the slip or transaction, reassigns suppliers,
        /// opens the status dialog, prints a label or lists notifications, depending on the column.
        /// Branches that change data end by reloading the list.
        /// </summary>
        private void dgvLivraison_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks act only on header rows, and only in the number, supplier, status,
            // description, label and notification columns.
            if (e.RowIndex < 0 || (dgvLivraison.Columns[e.ColumnIndex].Name != ColLivraison.Name && dgvLivraison.Columns[e.ColumnIndex].Name != ColFs.Name && dgvLivraison.Columns[e.ColumnIndex].Name != ColStatut.Name && dgvLivraison.Columns[e.ColumnIndex].Name != ColDescription.Name && dgvLivraison.Columns[e.ColumnIndex].Name != ColEtiquette.Name && dgvLivraison.Columns[e.ColumnIndex].Name != ColNotifEnvoyer.Name) || lstAffLiv[e.RowIndex].TypeRequete != VirtualMode.VmLivraisonNonSorti.Type.entete) return;
            if (dgvLivraison.Columns[e.ColumnIndex].Name == ColLivraison.Name)
            {
                // The number cell asks whether to open the sales transaction or the preparation
                // slip. Either one opens as a non-modal child of this form's MDI parent, so the
                // list is not reloaded afterwards.
                frmLivraisonNonSortiOuvrirTransactionOuLivraison frmQuestion = new frmLivraisonNonSortiOuvrirTransactionOuLivraison();
                frmQuestion.ShowDialog();
                txtMotsCles.Focus();
                if (frmQuestion.ChoixSelectionne == frmLivraisonNonSortiOuvrirTransactionOuLivraison.Choix.annuler) return;
                if (frmQuestion.ChoixSelectionne == frmLivraisonNonSortiOuvrirTransactionOuLivraison.Choix.transaction)
                {
                    Cursor = Cursors.AppStarting;
                    frmTransaction2 frmTransaction = new frmTransaction2(lstAffLiv[e.RowIndex].IdTransaction);
                    frmTransaction.MdiParent = MdiParent;
                    frmTransaction.Show();
                    txtMotsCles.Focus();
                    Cursor = Cursors.Default;
                }
                else if (frmQuestion.ChoixSelectionne == frmLivraisonNonSortiOuvrirTransactionOuLivraison.Choix.livraison)
                {
                    // The delivery is read again from the database; if it no longer exists nothing
                    // opens.
                    var objLivraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(lstAffLiv[e.RowIndex].IdLivraison);
                    if (objLivraison == null) return;
                    Cursor = Cursors.AppStarting;
                    frmBonPreparation frmBonPreparation = new frmBonPreparation(objLivraison.IdTransaction, frmBonPreparation.Action.modification, frmBonPreparation.AppelePar.livraison, objLivraison.Numero);
                    frmBonPreparation.MdiParent = MdiParent;
                    frmBonPreparation.Show();
                    txtMotsCles.Focus();
                    Cursor = Cursors.Default;
                }
            }
            else if (dgvLivraison.Columns[e.ColumnIndex].Name == ColFs.Name)
            {
                var objLivraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(lstAffLiv[e.RowIndex].IdLivraison);
                if (objLivraison == null) return;
                // The supplier search needs a date. For a delivery before installation it is the
                // linked delivery occurrence's date, otherwise the delivery's own date. With no
                // date (year 1) the click is ignored.
                var date = new DateTime(1, 1, 1);
                if (objLivraison.TypeDeLivraison == RENSATIX.Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                {
                    var objOccurence = InstallationOccurence.GetOccurenceParId(objLivraison.IdOccurenceLivraison);
                    if (objOccurence != null) date = objOccurence.Date;
                }
                else date = objLivraison.Date;
                if (date.Date == new DateTime(1, 1, 1).Date) return;
                frmRechercheFournService2 frm = new frmRechercheFournService2(true, date, true, frmRechercheFournService2.AppelerPar.autre);
                frm.ShowDialog();
                txtMotsCles.Focus();
                // Cancelling the search or choosing nobody changes nothing; otherwise the chosen
                // suppliers replace the previous ones.
                if (frm.LstFournSelectionne == null || !(frm.LstFournSelectionne.Count > 0)) return;
                if (objLivraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
                {
                    // Before-installation deliveries: the delivery's additional-supplier links are
                    // deleted and created again. Then the occurrence gets its single supplier, or
                    // 0 when several were chosen, and its supplier links are replaced. For
                    // example, picking 3 suppliers gives IdFournService 0 and three link rows.
                    Singleton.GetInstance.GetDatabase.GetLivraison.DeleteFournisseurServiceParLivraison(objLivraison.IdLivraison, Entites.Livraisons.FournisseurService.Type.fournisseurAdditionnelle);
                    foreach (var objFourn in frm.LstFournSelectionne)
                    {
                        var fn = new Entites.Livraisons.FournisseurService(objLivraison.IdLivraison, objFourn.IdFournisseur, Entites.Livraisons.FournisseurService.Type.fournisseurAdditionnelle);
                        fn.Insert();
                    }
                    var objOccurence = InstallationOccurence.GetOccurenceParId(objLivraison.IdOccurenceLivraison);
                    var assignation = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(objOccurence.IdAssignation);
                    if (frm.LstFournSelectionne.Count == 1) objOccurence.IdFournService = frm.LstFournSelectionne[0].IdFournisseur;
                    else objOccurence.IdFournService = 0;
                    objOccurence.UpdateFourn();
                    Singleton.GetInstance.GetDatabase.GetOccurence.DeleteFournisseurParOccurence(objOccurence.Id);
                    foreach (var objFourn in frm.LstFournSelectionne)
                    {
                        var fn = new InstallationOccurence.FournisseurService(objOccurence.Id, objFourn.IdFournisseur);
                        fn.Insert();
                        //envoi notif si l'occurence est aujourd'hui
                        if (DateTime.Now.Date == objOccurence.Date.Date)
                        {                            
                            // When the occurrence is today, each newly linked supplier is
                            // notified; every notification opens its own connection and closes it
                            // right after the call.
                            Connexion cn = new Connexion(true);
                            cn.MySqlCommande.Connection.Open();

                            Methodes.EnvoyerNotificationNouvelleDateHoraire(cn.MySqlCommande, objFourn.IdFournisseur,
                            Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(cn.MySqlCommande, assignation.NoClient));
                            
                            cn.MySqlCommande.Connection.Close();
                            cn.Dispose();
                        }
                    }
                    // The SuiviHoraire is constructed and not kept, so whatever it records about
                    // the supplier change is done in its constructor.
                    new Entites.SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assignation.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assignation.NoClient), assignation.IdUsagerVendeur, objOccurence.IdFournService, objOccurence.Statut, objOccurence.Date, assignation.TypeDAssignation, assignation.IdSuccursale, RENSATIX.Entites.SuiviHoraire.Action.changementFS, Entites.SuiviHoraire.Provenance.livraisonEnCours);
                }
                else
                {
                    // Other delivery types: the same replacement is done on the delivery itself
                    // with default-type links, then on the linked occurrence when IdOccurence is
                    // set.
                    if (frm.LstFournSelectionne.Count == 1) objLivraison.IdFournService = frm.LstFournSelectionne[0].IdFournisseur;
                    else objLivraison.IdFournService = 0;
                    objLivraison.UpdateFournService();
                    Singleton.GetInstance.GetDatabase.GetLivraison.DeleteFournisseurServiceParLivraison(objLivraison.IdLivraison);
                    foreach (var objFourn in frm.LstFournSelectionne)
                    {
                        var fn = new Entites.Livraisons.FournisseurService(objLivraison.IdLivraison, objFourn.IdFournisseur, Entites.Livraisons.FournisseurService.Type.defaut);
                        fn.Insert();
                    }
                    if (objLivraison.IdOccurence > 0)
                    {
                        var objOccurence = InstallationOccurence.GetOccurenceParId(objLivraison.IdOccurence);
                        var assignation = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(objOccurence.IdAssignation);
                        if (frm.LstFournSelectionne.Count == 1) objOccurence.IdFournService = frm.LstFournSelectionne[0].IdFournisseur;
                        else objOccurence.IdFournService = 0;
                        objOccurence.UpdateFourn();
                        Singleton.GetInstance.GetDatabase.GetOccurence.DeleteFournisseurParOccurence(objOccurence.Id);
                        foreach (var objFourn in frm.LstFournSelectionne)
                        {
                            var fn = new InstallationOccurence.FournisseurService(objOccurence.Id, objFourn.IdFournisseur);
                            fn.Insert();
                            //envoi notif si l'occurence est aujourd'hui
                            if (DateTime.Now.Date == objOccurence.Date.Date)
                            {
                                Connexion cn = new Connexion(true);
                                cn.MySqlCommande.Connection.Open();

                                Methodes.EnvoyerNotificationNouvelleDateHoraire(cn.MySqlCommande, objFourn.IdFournisseur,
                                Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(cn.MySqlCommande, assignation.NoClient));
                                
                                cn.MySqlCommande.Connection.Close();
                                cn.Dispose();
                            }
                        }
                        new Entites.SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assignation.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assignation.NoClient), assignation.IdUsagerVendeur, objOccurence.IdFournService, objOccurence.Statut, objOccurence.Date, assignation.TypeDAssignation, assignation.IdSuccursale, RENSATIX.Entites.SuiviHoraire.Action.changementFS, Entites.SuiviHoraire.Provenance.livraisonEnCours);
                        // With exactly one supplier, the records tied to the occurrence through
                        // CommandePoseur and MesuresSurface are moved to that supplier; with
                        // several, they are not touched.
                        if (frm.LstFournSelectionne.Count == 1)
                        {
                            Entites.CommandePoseur.UpdateFourn(objOccurence.Id, frm.LstFournSelectionne[0].IdFournisseur);
                            Entites.MesuresSurface.UpdateFourn(objOccurence.Id, frm.LstFournSelectionne[0].IdFournisseur);
                        }
                    }
                }
                // Reloads with the default false argument, so no exact-match lookup runs even when
                // keywords are present; the keywords still filter the list.
                Cursor = Cursors.AppStarting;
                ChargerTbl();
                Cursor = Cursors.Default;
            }
            else if (dgvLivraison.Columns[e.ColumnIndex].Name == ColStatut.Name)
            {
                // Status dialog, with the same flow as the single-match path of ChargerTbl: a PIN
                // at counter stations, then repeat while the dialog asks to be reopened.
                if (Auth.UsagerComptoir != null)
                {
                    frmSaisirNip frm = new frmSaisirNip();
                    frm.ShowDialog();
                    if (frm.UsagerSelectionne == null) return;
                    Auth.Usager = frm.UsagerSelectionne;
                }
                var frmLivraisonTraite = new frmLivraisonTraite(Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(lstAffLiv[e.RowIndex].IdLivraison), Location, SeulementNonLivres);
                frmLivraisonTraite.ShowDialog();
                // The id is read once, so each reopen rebuilds the dialog from a fresh read of the
                // same delivery.
                var id = lstAffLiv[e.RowIndex].IdLivraison;
                while (frmLivraisonTraite.OuvrirDeNouveau)
                {
                    frmLivraisonTraite = new frmLivraisonTraite(Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(id), Location, SeulementNonLivres);
                    frmLivraisonTraite.ShowDialog();
                }
                Cursor = Cursors.AppStarting;
                // Passes true when there is keyword text, so an exact-match keyword goes back to
                // its single-delivery view and may reopen the dialog when only one delivery
                // matches.
                ChargerTbl(!string.IsNullOrWhiteSpace(txtMotsCles.Text));
                Cursor = Cursors.Default;
            }
            else if (dgvLivraison.Columns[e.ColumnIndex].Name == ColEtiquette.Name)
            {
                PrintDialog frmchoixImprimante = new PrintDialog();
                // The printer dialog starts on the user's shipping-label printer when one is set;
                // Cancel returns before anything is read.
                if (!string.IsNullOrWhiteSpace(Auth.Usager.ImprimanteEtiquetteExpedition)) frmchoixImprimante.PrinterSettings.PrinterName = Auth.Usager.ImprimanteEtiquetteExpedition;
                if (frmchoixImprimante.ShowDialog().Equals(DialogResult.Cancel)) return;

                string input;
                string messageSaisisseInputBox;
                if (Langue.IsAnglais())
                {
                    input = "Number of Pallets";
                    messageSaisisseInputBox = "Please enter the number of pallets on which the order is prepared";
                }
                else
                {
                    input = "Nombre de palette";
                    messageSaisisseInputBox = "Veuillez saisir le nombre de palette sur lesquels la commande est préparée";
                }
                var saisNbrePalette = new frmInputBox(input, messageSaisisseInputBox, "", 1, true);
                saisNbrePalette.ShowDialog();
                txtMotsCles.Focus();
                // The pallet count is passed to the label report; closing the box without an
                // answer gives 0.
                var nbrPalette = saisNbrePalette.Answer.HasValue ? saisNbrePalette.Answer.Value : 0;
                
                var objLivraison = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(lstAffLiv[e.RowIndex].IdLivraison);
                // The label needs both the delivery and its transaction, and both are read again
                // from the database.
                var objTransaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(objLivraison.IdTransaction, null, null, true);
                XtraEtiquetteExpedition xtExp = new XtraEtiquetteExpedition(objLivraison, objTransaction, nbrPalette, Langue.IsAnglais(), Auth.IdSuccursale, null, null);
                xtExp.PrinterName = frmchoixImprimante.PrinterSettings.PrinterName;

                xtExp.CreateDocument();
                // The report is generated once and printed once per requested copy: Copies 3 gives
                // three Print calls.
                decimal nombreDeCopies = frmchoixImprimante.PrinterSettings.Copies;
                while (nombreDeCopies > 0)
                {
                    xtExp.Print(frmchoixImprimante.PrinterSettings.PrinterName);
                    nombreDeCopies -= 1;
                }
            }
            else if (e.ColumnIndex == ColNotifEnvoyer.Index)
            {
                // The icon opens the list of modification notifications only when some exist for
                // the delivery number. The reload afterwards lets ThreadInteractionTbl recompute
                // the red or green icon.
                if (Singleton.GetInstance.GetDatabase.GetNotification.ExistParNumReferenceEtTypeNotif(lstAffLiv[e.RowIndex].Numero, RENSATIX.Entites.Notification.TypeNotification.livraisonModifier))
                {
                    frmLstLivraisonModifie frm = new frmLstLivraisonModifie(lstAffLiv[e.RowIndex].IdLivraison, lstAffLiv[e.RowIndex].Numero);
                    frm.ShowDialog();

                    Cursor = Cursors.AppStarting;
                    ChargerTbl();
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Receives the values the grid writes back in virtual mode. Balance text and notification
        /// images are stored only in lstAffLiv, while a change of shipping location is written to
        /// the database at once.
        /// </summary>
        private void dgvLivraison_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1) return;
            if (dgvLivraison.Columns[e.ColumnIndex].Name == ColSolde.Name && lstAffLiv[e.RowIndex].TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete)
                lstAffLiv[e.RowIndex].Solde = (string)e.Value;
            else if (e.ColumnIndex == ColNotifEnvoyer.Index && lstAffLiv[e.RowIndex].TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete)
                lstAffLiv[e.RowIndex].Image = (Bitmap)e.Value;
            else if (e.ColumnIndex == ColEmplacementExpedition.Index && lstAffLiv[e.RowIndex].TypeRequete == VirtualMode.VmLivraisonNonSorti.Type.entete)
            {
                var obj = lstAffLiv[e.RowIndex];
                // The chosen branch numero updates the list entry, which CellValueNeeded shows in
                // the dropdown, and also the delivery's IdSuccursale, saved with Update and
                // confirmed by a message.
                obj.IdSuccursaleDepart = Convert.ToInt32(e.Value);
                var liv = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(obj.IdLivraison);
                liv.IdSuccursale = Convert.ToInt32(e.Value);
                liv.Update();

                MessageBox.Show(Langue.IsAnglais() ? "Saved!" : "Enregistré!", "Attention");
            }
        }

        /// <summary>
        /// Sorts lstAffLiv itself and then rebuilds the rows, since in virtual mode the grid holds
        /// no data it could sort.
        /// </summary>
        private void dgvLivraison_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            if (lstAffLiv == null || !(lstAffLiv.Count > 0)) return;
            if (e.Button == MouseButtons.Left && dgvLivraison.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                Cursor = Cursors.AppStarting;
                bool ascending = false;
                // A first click on a column sorts ascending; clicking the ascending column again
                // sorts descending. Every other column loses its glyph.
                if (dgvLivraison.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascending = true;
                    dgvLivraison.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvLivraison.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                foreach (DataGridViewColumn column in dgvLivraison.Columns)
                {
                    if (column.Index == e.ColumnIndex) continue;
                    column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                // Only six columns have a sort key; other sortable columns just flip the glyph and
                // rebuild in the current order. The sort covers header and detail rows alike.
                // OrderBy is stable, so rows with equal keys keep their previous relative order.
                switch (dgvLivraison.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColLivraison):
                        if (ascending)
                            lstAffLiv = lstAffLiv.OrderBy(vm => vm.Numero).ToList();
                        else lstAffLiv = lstAffLiv.OrderByDescending(vm => vm.Numero).ToList();
                        break;
                    case nameof(ColCommandeClient):
                        if (ascending)
                            lstAffLiv = lstAffLiv.OrderBy(vm => vm.CommandeClient).ToList();
                        else lstAffLiv = lstAffLiv.OrderByDescending(vm => vm.CommandeClient).ToList();
                        break;
                    case nameof(ColLivreA):
                        if (ascending)
                            lstAffLiv = lstAffLiv.OrderBy(vm => vm.LivreA).ToList();
                        else lstAffLiv = lstAffLiv.OrderByDescending(vm => vm.LivreA).ToList();
                        break;
                    case nameof(ColFs):
                        if (ascending)
                            lstAffLiv = lstAffLiv.OrderBy(vm => vm.FS).ToList();
                        else lstAffLiv = lstAffLiv.OrderByDescending(vm => vm.FS).ToList();
                        break;
                    case nameof(ColDateIns):
                        if (ascending)
                            lstAffLiv = lstAffLiv.OrderBy(vm => vm.DateInstallation).ToList();
                        else lstAffLiv = lstAffLiv.OrderByDescending(vm => vm.DateInstallation).ToList();
                        break;
                    case nameof(ColStatut):
                        if (Langue.IsAnglais())
                        {
                            if (ascending)
                                lstAffLiv = lstAffLiv.OrderBy(vm => vm.StatutAn).ToList();
                            else lstAffLiv = lstAffLiv.OrderByDescending(vm => vm.StatutAn).ToList();
                        }
                        else
                        {
                            if (ascending)
                                lstAffLiv = lstAffLiv.OrderBy(vm => vm.StatutFr).ToList();
                            else lstAffLiv = lstAffLiv.OrderByDescending(vm => vm.StatutFr).ToList();
                        }
                        break;
                }
                // Rows are recreated and restyled without rerunning ThreadInteractionTbl. The
                // notification images remain because they were pushed into lstAffLiv.
                dgvLivraison.Rows.Clear();
                if (lstAffLiv.Count > 0) dgvLivraison.Rows.Add(lstAffLiv.Count);
                InteractionTbl();
                dgvLivraison.ClearSelection();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Prints or previews exactly what lstAffLiv holds, in its current filter and sort order;
        /// nothing happens when the list is empty.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (lstAffLiv != null && lstAffLiv.Count > 0)
            {
                frmImpressionDialog imp;
                if (Langue.IsAnglais()) imp = new frmImpressionDialog(frmImpressionDialog.quelRapport.livraisonNonSorti, "Delivery slips in progress");
                else imp = new frmImpressionDialog(RENSATIX.frmImpressionDialog.quelRapport.livraisonNonSorti, "Bons de livraison en cours");
                imp.ShowDialog();
                txtMotsCles.Focus();
                if (imp.SortieSelectionnee == frmImpressionDialog.Sortie.annule)
                    return;
                // The printer and copy count chosen in the dialog are used only by the printer
                // path; the preview builds its report without them.
                var psettings = new PrinterSettings();
                psettings.PrinterName = imp.ImprimanteChoisie;
                psettings.Copies = imp.NbrCopies;

                if (imp.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
                {
                    ImpRapport rap = new ImpRapport(psettings, ImpRapport.Rapport.livraisonNonSorti);
                    rap.LstLivraisonNonSorti = lstAffLiv;
                    rap.Imprimer();
                }
                else
                {
                    var previewPageDialog = new PrintPreviewDialog();
                    // Disables the first toolbar button in the preview, whichever of the two
                    // toolbar types it contains.
                    foreach (Control c in previewPageDialog.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; // bouton Imprimer
                    previewPageDialog.MdiParent = MdiParent;
                    previewPageDialog.PrintPreviewControl.AutoZoom = false;
                    previewPageDialog.PrintPreviewControl.Zoom = 1.0;
                    previewPageDialog.WindowState = FormWindowState.Maximized;
                    // The report object itself is the preview's document, and the preview opens as
                    // a non-modal MDI child.
                    var rap = new ImpRapport(ImpRapport.Rapport.livraisonNonSorti);
                    rap.LstLivraisonNonSorti = lstAffLiv;
                    previewPageDialog.Document = rap;
                    previewPageDialog.Show();
                }
            }
        }

        private void chkExclureLivSorties_CheckedChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            ChargerTbl();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Restarts the debounce timer at VALIDATION_DELAY for a plain TextBox sender, and only
        /// while that box has focus.
        /// </summary>
        private void txtLivraison_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (!tb.ContainsFocus) return;
            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        /// <summary>
        /// Clears the keywords with the TextChanged handler detached, so no timer starts. It then
        /// reloads the normal list and enables the buttons that an exact-match search may have
        /// disabled.
        /// </summary>
        private void qitmRafraichir_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            txtMotsCles.TextChanged -= new EventHandler(this.txtMotsCles_TextChanged);
            txtMotsCles.ResetText();
            txtMotsCles.TextChanged += new EventHandler(this.txtMotsCles_TextChanged);
            Cursor = Cursors.AppStarting;
            ChargerTbl();
            Cursor = Cursors.Default;
            ChangeEnableState(true);
        }

        /// <summary>
        /// Committing a date hides the calendar and reloads; ChargerTbl reads the selection from
        /// dtpRange.SelectedRanges.
        /// </summary>
        private void dtpRange_DateTimeCommit(object sender, EventArgs e)
        {
            dtpRange.Hide();
            ChargerTbl();
        }

        /// <summary>
        /// Leaving the calendar hides it without a reload.
        /// </summary>
        private void dtpRange_Leave(object sender, EventArgs e)
        {
            dtpRange.Hide();
        }

        private void btnPlageDate_Click(object sender, EventArgs e)
        {
            // The button toggles the calendar. Focus is given to it so that clicking elsewhere
            // raises Leave and hides it.
            if (!dtpRange.Visible)
            {
                dtpRange.Show();
                dtpRange.Focus();
            }
            else dtpRange.Hide();
        }

        /// <summary>
        /// Only records the flag and passes it to frmFiltre; this handler does not reload.
        /// </summary>
        private void btnSeulementCueillette_CheckedChanged(object sender, EventArgs e)
        {
            SeulementCueillette = btnSeulementCueillette.Checked;
            frmFiltre.SetFiltreCeuillette(SeulementCueillette);
        }

        /// <summary>
        /// Same as the pickup handler, for the non-delivered flag.
        /// </summary>
        private void btnNonLivres_CheckedChanged(object sender, EventArgs e)
        {
            SeulementNonLivres = btnNonLivres.Checked;
            frmFiltre.SetFiltreNonLivres(SeulementNonLivres);
        }
        /// <summary>
        /// Each focused change replaces the timer, so the reload runs one second after the last
        /// change: typing abc quickly triggers a single reload. Changes made while the box lacks
        /// focus start nothing.
        /// </summary>
        private void txtMotsCles_TextChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.MemoEdit tb = sender as DevExpress.XtraEditors.MemoEdit;
            if (!tb.ContainsFocus) return;
            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, 1000, 1000);
        }

        /// <summary>
        /// Keeps the memo editor on one line: when the editor's Text contains a line break, the
        /// change is cancelled and focus stays in the box.
        /// </summary>
        private void txtMotsCles_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            string enteredString = this.txtMotsCles.Text.ToString();
            int boxsize = enteredString.IndexOf(Environment.NewLine);
            if (boxsize >= 0)
            {
                e.Cancel = true;
                txtMotsCles.Focus();
            }
        }

        /// <summary>
        /// Handling DataError, even with an empty body, stops the grid from showing its default
        /// error dialog, for example when a dropdown value matches no branch.
        /// </summary>
        private void dgvLivraison_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// With the range cleared, the next ChargerTbl skips the date filter, hides this icon and
        /// resets the date label.
        /// </summary>
        private void pcAnnulerDate_Click(object sender, EventArgs e)
        {
            dtpRange.SelectedRanges.Clear();
            ChargerTbl();
        }

        /// <summary>
        /// Clears the box only when it has content, then focuses it. ChargerTbl is not called here;
        /// any reload depends on txtMotsCles_TextChanged and its focus check.
        /// </summary>
        private void pcViderMotsCles_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(Convert.ToString(txtMotsCles.EditValue)))
            {
                txtMotsCles.ResetText();
                txtMotsCles.EditValue = "";
            }
            txtMotsCles.Focus();
        }

        /// <summary>
        /// The grid reuses one editing control for each cell type. SelectedIndexChanged is attached
        /// each time a dropdown edit starts and removed the first time it fires, so there is only
        /// ever one subscription.
        /// </summary>
        private void dgvLivraison_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewComboBoxEditingControl)
            {
                (e.Control as DataGridViewComboBoxEditingControl).SelectedIndexChanged += comboBoxdgv_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// pour forcer l'enregistrement du datagridview combobox quand on séléctionne un choix à 100%
        /// pour rendre possible la mise a jour de la succursale d'une transaction ou livraison lors du changement de la valeur de la combobox dans la dgv
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxdgv_SelectedIndexChanged(object sender, EventArgs e)
        {
            (dgvLivraison.EditingControl as DataGridViewComboBoxEditingControl).SelectedIndexChanged -= comboBoxdgv_SelectedIndexChanged;
            // EndEdit is posted rather than called inside the combo's own event, so the choice is
            // committed after that event has finished. The commit raises CellValuePushed, which
            // saves the branch.
            dgvLivraison.BeginInvoke((MethodInvoker)delegate ()
            {
                Thread.Sleep(1);
                dgvLivraison.EndEdit();
            });
        }

        /// <summary>
        /// Detaching from the MDI parent waits until the menu event has finished; the form then
        /// becomes a top-level window.
        /// </summary>
        private void qitmFloatingWindow_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            BeginInvoke((MethodInvoker)delegate ()
            {
                MdiParent = null;
            });
        }

        private void btnSeulementEMIS_CheckedChanged(object sender, EventArgs e)
        {
            SeulementEMIS = btnSeulementEMIS.Checked;
            frmFiltre.SetFiltreEmis(SeulementEMIS);
        }

        private void btnSeulementPAP_CheckedChanged(object sender, EventArgs e)
        {
            SeulementPAP = btnSeulementPAP.Checked;
            frmFiltre.SetFiltrePAP(SeulementPAP);
        }

        private void frmLivraisonNonSorti_Click(object sender, EventArgs e)
        {
            // On le cache au cas où il est affiché et que l'événement click se produit sur le form mais en dehors du calendrier
            // (si on est sur le calendrier, on ne cache pas il sera caché avec l'event OnCommit)
            dtpRange.Hide();
        }

        private void chkExclurePrepFact_CheckedChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            ChargerTbl();
            Cursor = Cursors.Default;
        }

        private void chkExclureBLEmis_CheckedChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            ChargerTbl();
            Cursor = Cursors.Default;
        }

        private void chkExclurePrepare_CheckedChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            ChargerTbl();
            Cursor = Cursors.Default;
        }

        private void chkExclureCueillette_CheckedChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            ChargerTbl();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens a fixed web address through the shell; any failure, such as no program for it, is
        /// shown as a message.
        /// </summary>
        private void btnVideo_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://videos.example/livraisons-en-cours");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The filter window persists between openings. It is placed with its right edge at the
        /// mouse and its top just below the caption and toolbar of this form's restored bounds.
        /// </summary>
        private void qitmFiltrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (!frmFiltre.Visible)
            {
                frmFiltre.Show();
                frmFiltre.Location = new Point(MousePosition.X - frmFiltre.Size.Width, RestoreBounds.Y + qRibbonCaption1.Size.Height + qToolBar1.Size.Height);
            }
            else
            {
                // Hiding the filter window returns focus to the keyword box, which ChargerTbl
                // skips while the window is visible.
                frmFiltre.Hide();
                FocusMotsCles();
            }

        }

        /// <summary>
        /// Closes the filter window and drops any pending timer, so no reload tick reaches a form
        /// that is closing.
        /// </summary>
        private void frmLivraisonNonSorti_FormClosing(object sender, FormClosingEventArgs e)
        {
            frmFiltre.Close();
            DisposeTimer();
        }

        /// <summary>
        /// After the settings dialog, the period defaults are read again from the active branch,
        /// frmFiltre is replaced by a new instance bound to this form, and the list is reloaded.
        /// </summary>
        private void qitmParametres_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmParametresLivraisonEnCours frm = new frmParametresLivraisonEnCours();
            frm.ShowDialog();
            NbreDernierMois = Singleton.GetInstance.SuccursaleActive.NbreDernierMoisDefault;
            JourSuivantActif = Singleton.GetInstance.SuccursaleActive.JourSuivantActiverDefault;
            NbreJourSuivant = Singleton.GetInstance.SuccursaleActive.NbreJourSuivantDefault;
            frmFiltre = new frmFiltrerShippingDashboard(this);
            Cursor = Cursors.AppStarting;
            ChargerTbl();
            Cursor = Cursors.Default;
        }
    }
}
