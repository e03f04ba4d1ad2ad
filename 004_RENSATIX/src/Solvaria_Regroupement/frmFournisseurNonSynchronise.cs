/*
 * Lets the user tick which suppliers of the client's group are excluded from product
 * synchronization, and posts each changed tick to a web service. Nothing is loaded in the
 * constructor: the Shown handler fetches the full list once into lstFournsQuery, and RemplirTbl
 * filters it into lstFourns. The virtual-mode grid reads its cells from lstFourns through
 * CellValueNeeded. Typing in the filter box restarts a pool-thread timer that refills the grid on
 * the UI thread. A checkbox click flips the flag on both lists. Save sends only changed entries,
 * and closing with unsaved changes offers to save first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.Net.Http;
using RENSATIX.CatalalogueProduitFournisseur;
using static RENSATIX.Comptabilite.Client;
using System.Threading;
using System.Text.RegularExpressions;
using static RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmFournisseurNonSynchronise : QRibbonForm
    {
        /// <summary>
        /// Debounce timer for the filter box. It is replaced on every focused keystroke and
        /// disposed when it fires.
        /// </summary>
        private System.Threading.Timer timer = null;
        /// <summary>
        /// In milliseconds, used as both the due time and the period. TimerElapsed disposes the
        /// timer before doing any work.
        /// </summary>
        private static int VALIDATION_DELAY = 500;
        /// <summary>
        /// Full supplier list, sorted by name on load. It is the filter source and the list that
        /// Save and FormClosing compare against the saved values.
        /// </summary>
        private List<FournisseurNonSynchronise> lstFournsQuery;
        /// <summary>
        /// Rows currently shown: grid row i displays lstFourns[i]. With an empty filter this is the
        /// same list object as lstFournsQuery.
        /// </summary>
        private List<FournisseurNonSynchronise> lstFourns;
        private int idclientEnCours;
        private bool provientFicheClient;
        /// <summary>
        /// InitializeComponent must run first, because ChargerTraduction and Chargement write to
        /// designer controls.
        /// </summary>
        public frmFournisseurNonSynchronise(bool fromFicheClient, int idclient)
        {
            InitializeComponent();
            idclientEnCours = idclient;
            provientFicheClient = fromFicheClient;
            ChargerTraduction();
            Chargement(fromFicheClient);

        }
        /// <summary>
        /// Replaces the French designer texts when the interface language is English.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Exclude suppliers from products synchronization";
                label74.Text = "Please select the suppliers whose products you do not want to synchronize from the banner updates.";
                qitmQuitter.Title = "Close";
                qitmViderChamps.Title = "Empty screen";
                qitmEnregistrer.Title = "Save";
            }
        }
        /// <summary>
        /// Runs after ChargerTraduction, so its label74 text for the client-file case overrides the
        /// translated default.
        /// </summary>
        private void Chargement(bool fromFicheClient)
        {
            EvenementControle evBtn = new EvenementControle(this);
            evBtn.ActiverEntree(txtFiltre);
            txtFiltre.TextChanged += TextChangedEvent;
            if (fromFicheClient)
            {
                label74.Text = "Veuillez sélectionner les fournisseurs que vous désirez exclure de la synchronisation des produits pour ce client";
                if (Langue.IsAnglais())
                    label74.Text = "Please select the suppliers you wish to exclude from product synchronization for this customer";
            }

        }
        /// <summary>
        /// With loadFromSource true, the filter is re-applied from lstFournsQuery. With false,
        /// lstFourns is redisplayed as it is, for example after a sort.
        /// </summary>
        private void RemplirTbl(bool loadFromSource)
        {
            this.Cursor = Cursors.AppStarting;
            dgvFournisseur.Rows.Clear();
            if (loadFromSource)
            {
                lstFourns = lstFournsQuery;

                if (!string.IsNullOrWhiteSpace(txtFiltre.Text))
                {
                    // Each space-separated word must match, so "ABC DEF" keeps only names
                    // containing both, in any order. A double space yields an empty word, and its
                    // empty pattern matches every name.
                    string[] motsFiltre = txtFiltre.Text.Split(' ');
                    foreach (string mot in motsFiltre)
                    {
                        // Escaping makes characters such as "." or "(" match literally before the
                        // word is passed to AccentInsensitivePattern.
                        string motFiltreEscape = Regex.Escape(mot);
                        lstFourns = lstFourns.Where(h => Regex.IsMatch(h.NomFournisseur, Methodes.AccentInsensitivePattern(motFiltreEscape), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant)).ToList();
                    }
                }
            }

            // DataGridViewRowCollection.Add(int) needs a count of at least one, so an empty result
            // adds no rows. The Rows.Clear above already emptied the grid.
            if (lstFourns.Count > 0)
            {
                dgvFournisseur.Rows.Add(lstFourns.Count);
            }

            dgvFournisseur.ClearSelection();
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Runs on a thread-pool thread. Disposing first stops the periodic timer from firing
        /// again.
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
        /// Invoke needs a window handle, and the grid may only be touched on the UI thread. Without
        /// a handle the refresh is dropped.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            if (IsHandleCreated)
            {
                Invoke(new Action(() =>
                {
                    RemplirTbl(true);
                }));
            }
        }
        /// <summary>
        /// Changes made while the box lacks focus start no timer. Each keystroke cancels the
        /// pending timer, so filtering happens 500 ms after the last keystroke.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            if (!ctrl.ContainsFocus) return;
            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }
        /// <summary>
        /// Blocks on .Result. A send failure surfaces as AggregateException and returns false, as
        /// does any non-success status. The caller passes provientFicheClient as
        /// exclupar_siegesocial.
        /// </summary>
        private bool UpdateFournisseurNonSynchronise(int idfournisseur, bool nepassynchroniser, bool exclupar_siegesocial)
        {
            HttpClient httpClient = CatalogueProduit.BuildHttpClientRensatix(Methodes.GenerateRensatixActivationKeyBanner(idclientEnCours), null);
            string nextPageUrl = httpClient.BaseAddress?.ToString() + "UpdateFournisseurNonSynchronise";
            var data = new { compagnie = ControleRensatix.GetCompagnieSiegeSocialRegroupement(Singleton.GetInstance.RegroupementDuClient), idfournisseur, nepassynchroniser, exclupar_siegesocial };
            HttpResponseMessage response;
            try
            {
                response = httpClient.PostAsJsonAsync(nextPageUrl, data).Result;
            }
            catch (AggregateException)
            {
                return false;
            }
            if (response != null && response.IsSuccessStatusCode)
            {
                return true;
            }
            return false;
        }
        private void dgvFournisseur_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Guards against indexes outside lstFourns while the row count and the list are out of
            // step.
            if (e.RowIndex > -1 && e.RowIndex < lstFourns.Count)
            {
                FournisseurNonSynchronise itemArticle = lstFourns[e.RowIndex];
                switch (dgvFournisseur.Columns[e.ColumnIndex].Name)
                {
                    case ("ColNom"): e.Value = itemArticle.NomFournisseur; break;
                    case ("ColSelection"): e.Value = itemArticle.NePasSynchroniser; break;
                }
            }
        }

        /// <summary>
        /// Loading happens after the form is visible. Refresh repaints it and shows the busy cursor
        /// before the blocking fetch.
        /// </summary>
        private void frmFournisseurNonSynchronise_Shown(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            this.Refresh();
            lstFournsQuery = Methodes.GetLstFournisseurRegroupementPourSynchronisation(idclientEnCours, Singleton.GetInstance.RegroupementDuClient).OrderBy(t => t.NomFournisseur).ToList();
            // Outside the client file, suppliers already excluded by head office are removed from
            // the list.
            if (!provientFicheClient)
            {
                lstFournsQuery.RemoveAll(f => f.ExcluParSiegeSocial);
            }
            this.Cursor = Cursors.Default;
            RemplirTbl(true);
        }

        private void frmFournisseurNonSynchronise_SizeChanged(object sender, EventArgs e)
        {
            txtFiltre.Width = dgvFournisseur.Width;
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ResetText raises TextChanged. The grid is only refiltered through the timer if the box
        /// has focus at that moment.
        /// </summary>
        private void qitmViderChamps_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            txtFiltre.ResetText();
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // If every send succeeds the form closes, and FormClosing then finds nothing unsaved.
            // If any send fails, the form stays open with a message.
            bool erreur = false;
            // Only rows whose tick differs from the value last saved are sent. The saved value is
            // reset only when the call succeeds, so a failed row still counts as unsaved and the
            // close prompt will offer it again.
            foreach (FournisseurNonSynchronise f in lstFournsQuery.FindAll(f => f.NePasSynchroniser != f.NePasSynchroniserDefault))
            {
                if (!UpdateFournisseurNonSynchronise(f.IdFournisseur, f.NePasSynchroniser, provientFicheClient))
                {
                    erreur = true;
                }
                else
                {
                    f.NePasSynchroniserDefault = f.NePasSynchroniser;
                }
            }

            if (!erreur)
            {
                this.Close();
            }
            else
            {
                string msg = "Certaines erreurs sont survenues, impossible d'enregistrer.";
                if (Langue.IsAnglais())
                    msg = "Some errors occurred, unable to save.";
                MessageBox.Show(msg, "Attention");
            }
        }

        private void frmFournisseurNonSynchronise_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both answers let the close go ahead, because e.Cancel is never set. If the save
            // fails, its message is shown and the unsaved ticks are still discarded.
            if (lstFournsQuery.Count(f => f.NePasSynchroniser != f.NePasSynchroniserDefault) > 0)
            {
                string msg = "Désirez-vous enregistrer vos changements?";
                if (Langue.IsAnglais())
                    msg = "Would you like to save your changes?";
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    qitmEnregistrer_MenuItemActivated(null, null);
                }
            }
        }

        private void dgvFournisseur_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgvFournisseur.Columns[e.ColumnIndex].Name != ColNom.Name) return;

            if (e.Button == MouseButtons.Left)
            {
                bool ascending = false;
                // Anything other than Ascending, including None on the first click, sorts
                // ascending. The next click sorts descending.
                if (dgvFournisseur.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascending = true;
                    dgvFournisseur.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvFournisseur.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                foreach (DataGridViewColumn dgc in dgvFournisseur.Columns)
                {
                    if (dgc.Index == e.ColumnIndex) continue;
                    dgc.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                switch (dgvFournisseur.Columns[e.ColumnIndex].Name)
                {
                    case "ColNom":
                        // Only the shown list lstFourns is reordered. The next filter change
                        // rebuilds it from lstFournsQuery, which is in ascending name order, while
                        // the header glyph stays as it was.
                        if (ascending) lstFourns = lstFourns.OrderBy(r => r.NomFournisseur).ToList();
                        else lstFourns = lstFourns.OrderByDescending(r => r.NomFournisseur).ToList();
                        break;
                }
                RemplirTbl(false);
            }
        }
        /// <summary>
        /// The grid and the column are read-only, so the checkbox is toggled by hand here on the
        /// backing item.
        /// </summary>
        private void dgvFournisseur_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstFourns.Count && dgvFournisseur.Columns[e.ColumnIndex].Name == ColSelection.Name)
            {
                FournisseurNonSynchronise itemArticle = lstFourns[e.RowIndex];
                if (itemArticle.NePasSynchroniser) itemArticle.NePasSynchroniser = false;
                else
                {
                    itemArticle.NePasSynchroniser = true;
                }
                // The new flag is copied to the entry with the same IdFournisseur in
                // lstFournsQuery, which is the list Save and FormClosing read.
                lstFournsQuery.Find(fr => fr.IdFournisseur == itemArticle.IdFournisseur).NePasSynchroniser = itemArticle.NePasSynchroniser;
                dgvFournisseur.EndEdit();
            }
        }
    }
}
