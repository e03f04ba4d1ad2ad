/*
 * Holds the filter settings for the shipping dashboard window passed to the constructor. Each
 * control change copies its value into the matching dashboard property and calls ChargerTbl(false)
 * to reload the table. Chargement loads defaults and the branch list before attaching most change
 * handlers, so the initial values trigger no reload. The public SetFiltre* methods apply preset
 * combinations of filters. They detach checkbox handlers, set the checkboxes and the dashboard
 * together, reattach the handlers, then cause one reload. Typing in the client box is delayed by a
 * thread-pool timer that marshals back to the UI thread, and a user close only hides the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmFiltrerShippingDashboard : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Target of every filter value on this form; each handler writes one of its properties and
        /// then asks it to reload.
        /// </summary>
        private readonly frmLivraisonNonSorti dashboard;

        /// <summary>
        /// Milliseconds between the last keystroke in the client box and the search; used as both
        /// the due time and the period of the timer.
        /// </summary>
        private static int VALIDATION_DELAY = 500;
        /// <summary>
        /// Null when no client search is pending; each qualifying keystroke replaces it.
        /// </summary>
        private System.Threading.Timer timer = null;

        /// <summary>
        /// InitializeComponent must run first, because both ChargerTraduction and Chargement read
        /// and change the designer-created controls.
        /// </summary>
        public frmFiltrerShippingDashboard(frmLivraisonNonSorti dashboard)
        {
            InitializeComponent();
            this.dashboard = dashboard;
            ChargerTraduction();
            Chargement();
        }

        #region public method
        /// <summary>
        /// When valeur is true, clears the B.L.-issued, ready-to-ship, ready-and-invoiced and
        /// undelivered filters on both the checkboxes and the dashboard. Their handlers are
        /// detached, so these assignments do not each cause a reload. The pickup checkbox's own
        /// handler stays attached throughout.
        /// </summary>
        public void SetFiltreCeuillette(bool valeur)
        {
            chkExclureBLEmis.CheckedChanged -= new System.EventHandler(chkExclureBLEmis_CheckedChanged);
            chkExclurePrepFact.CheckedChanged -= new System.EventHandler(chkExclurePrepFact_CheckedChanged);
            chkExclurePrepare.CheckedChanged -= new System.EventHandler(chkExclurePrepare_CheckedChanged);
            chkNonLivre.CheckedChanged -= new System.EventHandler(chkNonLivre_CheckedChanged);

            if (valeur)
            {
                chkExclureBLEmis.Checked = false;
                dashboard.ExclureBLEmis = false;

                // SeulementEMIS has no checkbox on this form; only the dashboard state is reset.
                dashboard.SeulementEMIS = false;

                // The chained assignment runs right to left, so all four values become false in
                // one statement.
                chkExclurePrepFact.Checked = chkExclurePrepare.Checked = dashboard.ExclurePrepFact = dashboard.ExclurePrepare = false;

                chkNonLivre.Checked = false;
                dashboard.SeulementNonLivres = false;
            }

            chkExclureBLEmis.CheckedChanged += new System.EventHandler(chkExclureBLEmis_CheckedChanged);
            chkExclurePrepFact.CheckedChanged += new System.EventHandler(chkExclurePrepFact_CheckedChanged);
            chkExclurePrepare.CheckedChanged += new System.EventHandler(chkExclurePrepare_CheckedChanged);
            chkNonLivre.CheckedChanged += new System.EventHandler(chkNonLivre_CheckedChanged);

            // Set after the handlers are back on, so if the value changes,
            // chkExclureCueillette_CheckedChanged stores it and triggers the single reload; if it
            // was already on, the other filters were cleared above, so the reload is requested here.
            if (valeur && chkExclureCueillette.Checked)
                dashboard.ChargerTbl(false);
            else
                chkExclureCueillette.Checked = valeur;
        }

        /// <summary>
        /// Same pattern as SetFiltreCeuillette, but for the undelivered filter; chkNonLivre keeps
        /// its handler attached. The last assignment therefore stores the value and reloads
        /// whenever the checked state actually changes.
        /// </summary>
        public void SetFiltreNonLivres(bool valeur)
        {
            chkExclureCueillette.CheckedChanged -= new System.EventHandler(chkExclureCueillette_CheckedChanged);
            chkExclureBLEmis.CheckedChanged -= new System.EventHandler(chkExclureBLEmis_CheckedChanged);
            chkExclurePrepFact.CheckedChanged -= new System.EventHandler(chkExclurePrepFact_CheckedChanged);
            chkExclurePrepare.CheckedChanged -= new System.EventHandler(chkExclurePrepare_CheckedChanged);

            // Undelivered-only is exclusive of the pickup, B.L.-issued and ready-to-ship filters,
            // so all of them are cleared first.
            if (valeur)
            {
                chkExclureCueillette.Checked = false;
                dashboard.SeulementCueillette = false;

                chkExclureBLEmis.Checked = false;
                dashboard.ExclureBLEmis = false;

                dashboard.SeulementEMIS = false;

                chkExclurePrepFact.Checked = chkExclurePrepare.Checked = dashboard.ExclurePrepFact = dashboard.ExclurePrepare = false;
            }

            chkExclureCueillette.CheckedChanged += new System.EventHandler(chkExclureCueillette_CheckedChanged);
            chkExclureBLEmis.CheckedChanged += new System.EventHandler(chkExclureBLEmis_CheckedChanged);
            chkExclurePrepFact.CheckedChanged += new System.EventHandler(chkExclurePrepFact_CheckedChanged);
            chkExclurePrepare.CheckedChanged += new System.EventHandler(chkExclurePrepare_CheckedChanged);

            chkNonLivre.Checked = valeur;
        }

        /// <summary>
        /// All six checkbox handlers are detached, so the explicit ChargerTbl at the end is the
        /// only reload, even if no value changed. When true: shipped and B.L.-issued slips are
        /// excluded, and every other filter is cleared. When false: only the B.L.-issued and
        /// ready-to-ship flags are cleared; shipped, undelivered and pickup filters are left as
        /// they were.
        /// </summary>
        public void SetFiltrePAP(bool valeur)
        {
            chkExclureLivSorties.CheckedChanged -= new System.EventHandler(chkExclureLivSorties_CheckedChanged);
            chkExclureBLEmis.CheckedChanged -= new System.EventHandler(chkExclureBLEmis_CheckedChanged);
            chkExclurePrepFact.CheckedChanged -= new System.EventHandler(chkExclurePrepFact_CheckedChanged);
            chkExclurePrepare.CheckedChanged -= new System.EventHandler(chkExclurePrepare_CheckedChanged);
            chkNonLivre.CheckedChanged -= new System.EventHandler(chkNonLivre_CheckedChanged);
            chkExclureCueillette.CheckedChanged -= new System.EventHandler(chkExclureCueillette_CheckedChanged);

            if (valeur)
            {
                chkExclureLivSorties.Checked = true;
                dashboard.ExclureExpedie = true;

                chkExclureBLEmis.Checked = true;
                dashboard.ExclureBLEmis = true;

                dashboard.SeulementEMIS = false;

                chkExclurePrepFact.Checked = chkExclurePrepare.Checked = dashboard.ExclurePrepFact = dashboard.ExclurePrepare = false;
                
                chkNonLivre.Checked = false;
                dashboard.SeulementNonLivres = false;

                chkExclureCueillette.Checked = false;
                dashboard.SeulementCueillette = false;
            }
            else
            {
                chkExclureBLEmis.Checked = false;
                dashboard.ExclureBLEmis = false;
                
                chkExclurePrepFact.Checked = chkExclurePrepare.Checked = dashboard.ExclurePrepFact = dashboard.ExclurePrepare = false;
            }

            chkExclureLivSorties.CheckedChanged += new System.EventHandler(chkExclureLivSorties_CheckedChanged);
            chkExclureBLEmis.CheckedChanged += new System.EventHandler(chkExclureBLEmis_CheckedChanged);
            chkExclurePrepFact.CheckedChanged += new System.EventHandler(chkExclurePrepFact_CheckedChanged);
            chkExclurePrepare.CheckedChanged += new System.EventHandler(chkExclurePrepare_CheckedChanged);
            chkNonLivre.CheckedChanged += new System.EventHandler(chkNonLivre_CheckedChanged);
            chkExclureCueillette.CheckedChanged += new System.EventHandler(chkExclureCueillette_CheckedChanged);

            dashboard.ChargerTbl(false);
        }

        /// <summary>
        /// Mirrors SetFiltrePAP with one reload at the end. When true: shipped and both
        /// ready-to-ship variants are excluded, while B.L.-issued, undelivered, pickup and the
        /// dashboard-only SeulementPAP are cleared. When false: only the B.L.-issued and
        /// ready-to-ship flags are reset.
        /// </summary>
        public void SetFiltreEmis(bool valeur)
        {
            chkExclureLivSorties.CheckedChanged -= new System.EventHandler(chkExclureLivSorties_CheckedChanged);
            chkExclureBLEmis.CheckedChanged -= new System.EventHandler(chkExclureBLEmis_CheckedChanged);
            chkExclurePrepFact.CheckedChanged -= new System.EventHandler(chkExclurePrepFact_CheckedChanged);
            chkExclurePrepare.CheckedChanged -= new System.EventHandler(chkExclurePrepare_CheckedChanged);
            chkNonLivre.CheckedChanged -= new System.EventHandler(chkNonLivre_CheckedChanged);
            chkExclureCueillette.CheckedChanged -= new System.EventHandler(chkExclureCueillette_CheckedChanged);

            if (valeur)
            {
                chkExclureLivSorties.Checked = true;
                dashboard.ExclureExpedie = true;

                chkExclureBLEmis.Checked = false;
                dashboard.ExclureBLEmis = false;

                // Unlike the other presets, this chain sets all four values to true.
                chkExclurePrepFact.Checked = chkExclurePrepare.Checked = dashboard.ExclurePrepFact = dashboard.ExclurePrepare = true;
                
                // SeulementPAP lives only on the dashboard; there is no checkbox here to keep in
                // step.
                dashboard.SeulementPAP = false;
                
                chkNonLivre.Checked = false;
                dashboard.SeulementNonLivres = false;

                chkExclureCueillette.Checked = false;
                dashboard.SeulementCueillette = false;
            }
            else
            {
                chkExclureBLEmis.Checked = false;
                dashboard.ExclureBLEmis = false;

                chkExclurePrepFact.Checked = chkExclurePrepare.Checked = dashboard.ExclurePrepFact = dashboard.ExclurePrepare = false;
            }

            chkExclureLivSorties.CheckedChanged += new System.EventHandler(chkExclureLivSorties_CheckedChanged);
            chkExclureBLEmis.CheckedChanged += new System.EventHandler(chkExclureBLEmis_CheckedChanged);
            chkExclurePrepFact.CheckedChanged += new System.EventHandler(chkExclurePrepFact_CheckedChanged);
            chkExclurePrepare.CheckedChanged += new System.EventHandler(chkExclurePrepare_CheckedChanged);
            chkNonLivre.CheckedChanged += new System.EventHandler(chkNonLivre_CheckedChanged);
            chkExclureCueillette.CheckedChanged += new System.EventHandler(chkExclureCueillette_CheckedChanged);

            dashboard.ChargerTbl(false);
        }
        #endregion

        #region private method
        /// <summary>
        /// Only English replaces texts; otherwise the French texts from the designer stay as they
        /// are.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Filter the shipping dashboard";
                label1.Text = "Branch";
                label3.Text = "Month(s)";
                label5.Text = "Show";
                label2.Text = "Show last";
                label4.Text = "Day(s) following today's date";
                chkExclureLivSorties.Text = "Exclude delivery slips that are shipped";
                chkExclurePrepFact.Text = "Exclude \"Ready to ship\" and invoiced delivery slips";
                chkExclureBLEmis.Text = "Exclude \"D.S. issued\" delivery slips";
                chkExclurePrepare.Text = "Exclude \"Ready to ship\" delivery slips";
                chkExclureCueillette.Text = "Show only pickups";
                chkNonLivre.Text = "Show undelivered materials from delivery trucks";
            }
        }

        private void Chargement()
        {
            EvenementControle ctr = new EvenementControle(this);
            ctr.ActiverEntree(numDernierMois, numJourSuivant, cmbSuccursale, txtClient);

            // on met les valeurs par défaut
            numDernierMois.Value = Singleton.GetInstance.SuccursaleActive.NbreDernierMoisDefault;
            
            // This checkbox is hidden in the designer, yet its default still comes from the active
            // branch and is pushed to the dashboard when it changes.
            chkJourSuivantActif.Checked = Singleton.GetInstance.SuccursaleActive.JourSuivantActiverDefault;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum. The
            // designer leaves the standard 0 to 100, so a branch default of, say, 120 months or
            // days would fail here.
            numJourSuivant.Value = Singleton.GetInstance.SuccursaleActive.NbreJourSuivantDefault;

            // Attached only after the defaults are set, so loading them neither writes to the
            // dashboard nor reloads.
            numDernierMois.ValueChanged += new System.EventHandler(numDernierMois_ValueChanged);

            chkJourSuivantActif.CheckedChanged += new System.EventHandler(chkJourSuivantActif_CheckedChanged);
            numJourSuivant.ValueChanged += new System.EventHandler(numJourSuivant_ValueChanged);

            // First list entry for all branches; only its display name is set, and its numero is
            // whatever a new Succursale holds.
            Succursale succursaleTous = new Succursale();

            if (Langue.IsAnglais())
                succursaleTous.nom = "All branches";
            else
                succursaleTous.nom = "Toutes les succursales";

            List<Succursale> lstSuccursales = new List<Succursale>();
            lstSuccursales.Add(succursaleTous);
            // Only branches whose statut is true are offered after the all-branches entry.
            lstSuccursales.AddRange(Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true));

            // DisplayMember and ValueMember are set before DataSource so the binding shows nom and
            // SelectedValue returns numero.
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DataSource = lstSuccursales;
            // Preselects the signed-in user's branch by matching its numero.
            cmbSuccursale.SelectedValue = Auth.IdSuccursale;

            // Attached after the binding and preselection, so filling the combo does not reload
            // the dashboard.
            cmbSuccursale.SelectedIndexChanged += new System.EventHandler(cmbSuccursale_SelectedIndexChanged);
            txtClient.TextChanged += TextChangedEventSearch;
        }

        /// <summary>
        /// Runs on a thread-pool thread. The timer was created with a period, so it is disposed
        /// first to stop it firing again every 500 ms.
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
        /// Invoke moves the work to the UI thread, because both reading txtClient.Text and
        /// reloading the dashboard touch controls. The timer thread waits until the work is done.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            Invoke(new MethodInvoker(() =>
            {
                dashboard.Client = txtClient.Text;
                dashboard.ChargerTbl(false);
            }));
        }
        #endregion

        #region general event
        private void TextChangedEventSearch(object sender, EventArgs e)
        {
            // Only edits made while the box has focus start a search, so text set by code does
            // not.
            Control ctrl = sender as Control;
            if (!ctrl.ContainsFocus) return;

            // Each keystroke restarts the delay. For example, three characters typed 200 ms apart
            // fire one search 500 ms after the third one, not three searches.
            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        /// <summary>
        /// Any other close reason, such as application exit or the owner closing, lets the form
        /// close normally.
        /// </summary>
        private void frmFiltrerShippingDashboard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close only hides the window, so the same instance and its filter choices survive
            // to be shown again; the dashboard's keyword box gets focus back.
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            dashboard.FocusMotsCles();
            Hide();
        }
        #endregion

        #region event control
        /// <summary>
        /// Convert.ToInt32 rounds a decimal, but with no decimal places set the control only holds
        /// whole numbers.
        /// </summary>
        private void numDernierMois_ValueChanged(object sender, EventArgs e)
        {
            dashboard.NbreDernierMois = Convert.ToInt32(numDernierMois.Value);
            dashboard.ChargerTbl(false);
        }

        private void chkJourSuivantActif_CheckedChanged(object sender, EventArgs e)
        {
            dashboard.JourSuivantActif = chkJourSuivantActif.Checked;
            dashboard.ChargerTbl(false);
        }

        private void numJourSuivant_ValueChanged(object sender, EventArgs e)
        {
            dashboard.NbreJourSuivant = Convert.ToInt32(numJourSuivant.Value);
            dashboard.ChargerTbl(false);
        }

        /// <summary>
        /// This handler and the checkbox handlers below copy exactly one value each and reload once
        /// per user change. The SetFiltre* methods detach them to avoid cascades of reloads.
        /// </summary>
        private void chkExclureLivSorties_CheckedChanged(object sender, EventArgs e)
        {
            dashboard.ExclureExpedie = chkExclureLivSorties.Checked;
            dashboard.ChargerTbl(false);
        }

        private void chkExclureBLEmis_CheckedChanged(object sender, EventArgs e)
        {
            dashboard.ExclureBLEmis = chkExclureBLEmis.Checked;
            dashboard.ChargerTbl(false);
        }

        private void chkExclurePrepFact_CheckedChanged(object sender, EventArgs e)
        {
            dashboard.ExclurePrepFact = chkExclurePrepFact.Checked;
            dashboard.ChargerTbl(false);
        }

        private void chkExclurePrepare_CheckedChanged(object sender, EventArgs e)
        {
            dashboard.ExclurePrepare = chkExclurePrepare.Checked;
            dashboard.ChargerTbl(false);
        }

        /// <summary>
        /// A checked box sets SeulementCueillette to true, meaning pickups only, as the control's
        /// text says.
        /// </summary>
        private void chkExclureCueillette_CheckedChanged(object sender, EventArgs e)
        {
            dashboard.SeulementCueillette = chkExclureCueillette.Checked;
            dashboard.ChargerTbl(false);
        }


        /// <summary>
        /// SelectedValue is the numero of the chosen Succursale; for the all-branches entry, that
        /// entry's numero is passed on unchanged.
        /// </summary>
        private void cmbSuccursale_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            dashboard.IdSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
            dashboard.ChargerTbl(false);
        }
        #endregion

        /// <summary>
        /// A checked box shows only undelivered materials; SetFiltreNonLivres clears the
        /// conflicting filters before setting this box.
        /// </summary>
        private void chkNonLivre_CheckedChanged(object sender, EventArgs e)
        {
            dashboard.SeulementNonLivres = chkNonLivre.Checked;
            dashboard.ChargerTbl(false);
        }

        private void txtClient_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
