/*
 * Lets the user search archived supplier direct-deposit files by file number, date and
 * institution, and pick one or act on one. Typing in a filter box starts a one-shot 500 ms timer
 * whose thread-pool callback marshals a database reload onto the UI thread, so a query runs only
 * once typing pauses. The grid runs in virtual mode: RemplirTbl only sets the row count, and
 * CellValueNeeded reads each value from lstArchives by row index, so sorting reorders that list
 * itself. Choosing a row stores it in ArchiveSelectionnee and closes the form, while the two
 * link-styled columns print payment notices or regenerate the deposit file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite
{
    public partial class frmRechercheArchiveDDFournisseur : QRibbonForm
    {
        /// <summary>
        /// Backs the virtual grid: row i shows lstArchives[i]. It stays null until the first
        /// RemplirTbl(true) runs from Shown.
        /// </summary>
        private List<Fournisseur.ArchiveDepotDirect> lstArchives;
        /// <summary>
        /// Milliseconds to wait after the last keystroke before querying the database.
        /// </summary>
        const int VALIDATION_DELAY = 500;
        /// <summary>
        /// At most one pending timer exists; each text change replaces it, and it is disposed as
        /// soon as it fires.
        /// </summary>
        private System.Threading.Timer timer = null;
        /// <summary>
        /// Stays null unless the user selects a row; the caller reads it after the form closes.
        /// </summary>
        public Fournisseur.ArchiveDepotDirect ArchiveSelectionnee;

        public frmRechercheArchiveDDFournisseur()
        {
            // Controls must exist before ChargerTraduction rewrites their titles and before
            // Chargement hooks their events; no data is loaded until the Shown event.
            InitializeComponent();

            ChargerTraduction();

            Chargement();
        }
        private void ChargerTraduction()
        {
            // Only the English case overrides text; in French the designer strings stay, and the
            // Date and Institution headers are never changed.
            if (Langue.IsAnglais())
            {
                this.Text = "Archive - Direct Deposit";
                this.qitmQuitter.Title = "Close";
                this.qitmViderEcran.Title = "Empty screen";
                this.qitmSelectionner.Title = "Select";
                this.ColNumeroFichier.HeaderText = "File number";
                this.label1.Text = "(YYYYMMDD)";
            }
        }

        private void Chargement()
        {
            EvenementControle eControle = new RENSATIX.EvenementControle(this);
            eControle.ActiverEntree(this.txtDate, this.txtInstitution, this.txtNumeroFichier);

            // The handlers are attached after InitializeComponent, so text set in the designer
            // starts no reload.
            txtNumeroFichier.TextChanged += new EventHandler(this.TextChangedEvent);
            txtDate.TextChanged += new EventHandler(this.TextChangedEvent);
            txtInstitution.TextChanged += new EventHandler(this.TextChangedEvent);
        }

        /// <summary>
        /// Rebuilds the grid rows. With loadFromDB false it reuses lstArchives as it stands (for
        /// example, just after a sort) without querying again. The filter values are trimmed before
        /// they are passed to the query.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            this.Cursor = Cursors.AppStarting;
            this.dgvArchives.Rows.Clear();

            if(loadFromDB)
                lstArchives = Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstArchivesDepotDirect(this.txtNumeroFichier.Text.Trim(), this.txtDate.Text.Trim(), this.txtInstitution.Text.Trim());

            // An empty result leaves the grid with no rows. In virtual mode Rows.Add(count) only
            // creates count blank rows, whose values are then pulled through CellValueNeeded.
            if (lstArchives.Count > 0)
            {
                this.dgvArchives.Rows.Add(lstArchives.Count);
                // No cell starts selected, so Select does nothing until the user clicks a cell.
                this.dgvArchives.ClearSelection();
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs on a thread-pool thread, not on the UI thread.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            // Se débarasser du Timer, cela prend soin aussi de l'arrêter
            // (on veut juste que ça arrive une fois après un texte modifié)
            DisposeTimer();

            // On doit utiliser Invoke pour rafraîchir l'affichage des erreurs puisque 
            // ce traitement est exécuté dans le thread du Timer, pas le thread de 
            // l'interface graphique. 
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
        /// Invoke blocks the timer thread until the reload has finished on the UI thread. The check
        /// and the Invoke can race with the form closing; in that case the resulting
        /// InvalidOperationException is swallowed, and it is rethrown only while the form is still
        /// alive.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            try
            {
                if (!this.IsDisposed && this.IsHandleCreated)
                    this.Invoke(new Action(() => this.RemplirTbl(true)));
            }
            catch (InvalidOperationException)
            {
                // The form was closed before the pending reload could run.
                if (!this.IsDisposed && this.IsHandleCreated)
                    throw;
            }
        }

        /// <summary>
        /// Debounce: typing "ABC" with less than 500 ms between keys creates three timers, each
        /// disposing the one before, so a single query runs 500 ms after the "C". The period
        /// argument has no effect beyond the first tick, because TimerElapsed disposes the timer.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;

            // Text that changes while the box does not contain focus starts no reload.
            if (!ctrl.ContainsFocus)
                return;

            // Clean up any pending timer
            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The index check keeps row indexes inside lstArchives. The date is formatted with the
        /// current culture's short date pattern, and the two link columns show fixed text in the
        /// active language.
        /// </summary>
        private void dgvArchives_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstArchives.Count)
            {

                Fournisseur.ArchiveDepotDirect archive = lstArchives[e.RowIndex];

                switch (this.dgvArchives.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumeroFichier":
                        e.Value = archive.NumeroFichier;
                        break;
                    case "ColDate":
                        e.Value = archive.Date.ToShortDateString();
                        break;
                    case "ColInstitution":
                        e.Value = archive.Institution;
                        break;
                    case "ColAvisPaiement":
                        e.Value = Langue.IsAnglais() ? "Print pmt notice" : "Imprimer les avis de pmt";
                        break;
                    case "ColRetransmettreDD":
                        e.Value = Langue.IsAnglais() ? "Retransmit direct deposit" : "Retransmettre le dépôt direct";
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Refresh paints the form before the query runs. The size handler is then called directly
        /// with null arguments, which it does not use, to line the filter boxes up with the
        /// columns.
        /// </summary>
        private void frmRechercheArchiveDDFournisseur_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            RemplirTbl(true);
            this.frmRechercheArchiveDDFournisseur_SizeChanged(null, null);
        }

        /// <summary>
        /// ColAvisPaiement is NotSortable and so ignores clicks. A first click, or a click on any
        /// column not currently ascending, sorts it ascending; a second click sorts it descending.
        /// The glyphs on all other columns are cleared.
        /// </summary>
        private void dgvArchives_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.dgvArchives.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool sortOrderAscending = false;

                if (this.dgvArchives.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    sortOrderAscending = true;
                    this.dgvArchives.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                    this.dgvArchives.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;

                foreach (DataGridViewColumn col in this.dgvArchives.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;

                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // The list itself is reordered so that row indexes used by CellValueNeeded, Select
                // and the link clicks all follow the new order; RemplirTbl(false) then redraws the
                // grid without a query.
                switch (this.dgvArchives.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumeroFichier":
                        if (sortOrderAscending)
                            lstArchives = lstArchives.OrderBy(r => r.NumeroFichier).ToList();
                        else
                            lstArchives = lstArchives.OrderByDescending(r => r.NumeroFichier).ToList();
                        break;
                    case "ColDate":
                        if (sortOrderAscending)
                            lstArchives = lstArchives.OrderBy(r => r.Date).ToList();
                        else
                            lstArchives = lstArchives.OrderByDescending(r => r.Date).ToList();
                        break;
                    case "ColInstitution":
                        if (sortOrderAscending)
                            lstArchives = lstArchives.OrderBy(r => r.Institution).ToList();
                        else
                            lstArchives = lstArchives.OrderByDescending(r => r.Institution).ToList();
                        break;
                    default:
                        break;
                }

                RemplirTbl(false);
            }
        }

        /// <summary>
        /// Since MultiSelect is off and selection is by cell, exactly one selected cell is needed;
        /// its row index picks the archive.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (this.dgvArchives.SelectedCells.Count != 1)
                return;

            ArchiveSelectionnee = lstArchives[this.dgvArchives.SelectedCells[0].RowIndex];

            this.Close();
        }

        private void dgvArchives_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click on a column header reports row -1 and is ignored.
            if (e.RowIndex <= -1)
                return;

            this.qitmSelectionner_MenuItemActivated(null, null);
        }

        private void dgvArchives_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Places the filter boxes left to right, each 2 px narrower than its column and separated
        /// by 2 px gaps; txtNumeroFichier keeps its designer X of 12. Example: with
        /// ColNumeroFichier at 80 and ColDate at 90, txtDate starts at X 12+78+2=92 with width 88,
        /// txtInstitution starts at 92+88+2=182, and the label starts at 102. ColInstitution fills
        /// the remaining width, so txtInstitution grows and shrinks with the form.
        /// </summary>
        private void frmRechercheArchiveDDFournisseur_SizeChanged(object sender, EventArgs e)
        {
            this.txtNumeroFichier.Width = dgvArchives.Columns["ColNumeroFichier"].Width - 2;

            this.txtDate.Width = dgvArchives.Columns["ColDate"].Width - 2;
            this.txtDate.Location = new Point(this.txtNumeroFichier.Location.X + this.txtNumeroFichier.Width + 2, 69);

            this.txtInstitution.Width = dgvArchives.Columns["ColInstitution"].Width - 2;
            this.txtInstitution.Location = new Point(this.txtDate.Location.X + this.txtDate.Width + 2, 69);

            this.label1.Location = new Point(this.txtDate.Location.X + 10, this.label1.Location.Y);
        }

        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Clearing the boxes starts a reload only for a box that contains focus when it
            // changes.
            this.txtDate.ResetText();
            this.txtInstitution.ResetText();
            this.txtNumeroFichier.ResetText();
        }

        private void dgvArchives_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstArchives.Count)
            {
                Fournisseur.ArchiveDepotDirect archive = lstArchives[e.RowIndex];

                switch (this.dgvArchives.Columns[e.ColumnIndex].Name)
                {
                    case "ColAvisPaiement":
                        // Maps each supplier to its payments in this archive: details are grouped
                        // by supplier id, with one supplier lookup per group and one payment
                        // lookup per detail. Example: details (F1,P1),(F1,P2),(F2,P3) become
                        // {F1:[P1,P2], F2:[P3]}.
                        Dictionary<Fournisseur, List<Fournisseur.Paiement>> dicFournisseurPaiement = new Dictionary<Fournisseur, List<Fournisseur.Paiement>>();

                        List<Fournisseur.ArchiveDepotDirect.Detail> lstDetails = Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstArchiveDetailParArchive(archive.IdArchive);

                        var grp = lstDetails.GroupBy(d => d.IdFournisseur);

                        foreach (var w in grp)
                        {
                            Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(w.Key,true,null,null);
                            List<Fournisseur.Paiement> lstPaiements = new List<Fournisseur.Paiement>();

                            foreach (var wDetail in w.ToList())
                                lstPaiements.Add(Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetPaiementParId(wDetail.IdPaiement));

                            dicFournisseurPaiement.Add(fournisseur, lstPaiements);
                        }

                        frmEnvoyerCourrielAutomatique frmEnvoyerCourriel = new frmEnvoyerCourrielAutomatique(dicFournisseurPaiement, frmEnvoyerCourrielAutomatique.Entities.fournisseur, frmEnvoyerCourrielAutomatique.PieceJointe.avisDePaiement,archive,null);
                        frmEnvoyerCourriel.ShowDialog();
                        break;
                    case "ColRetransmettreDD":

                        // Gathers one payment per archive detail and loads the GL account. Its
                        // direct-deposit fields are then overwritten with the file number,
                        // institution, processing centre and currency stored in the archive before
                        // the account is passed to EnvoyerDepotDirect.
                        this.Cursor = Cursors.AppStarting;

                        List<Fournisseur.Paiement> lstPaiement = new List<Fournisseur.Paiement>();

                        List<Fournisseur.ArchiveDepotDirect.Detail> lstArchiveDetail = Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetLstArchiveDetailParArchive(archive.IdArchive);

                        foreach (var w in lstArchiveDetail)
                            lstPaiement.Add(Singleton.GetInstance.GetDatabase.GetPaiementFournisseur.GetPaiementParId(w.IdPaiement));

                        CompteGL compteGL = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(archive.IdCompteGL, null, null);
                        compteGL.NumeroFichierDDFournisseur = archive.NumeroFichier;
                        compteGL.IdInstitutionFinanciere = archive.IdInstitutionFinanciere;
                        compteGL.IdCentraleDeTraitement = archive.IdCentraleTraitement;
                        compteGL.IdDevise = archive.IdDevise;

                        string filePath = string.Empty;

                        // On false, only the cursor is restored and no message is shown; on
                        // success, filePath is filled through the ref argument.
                        if (!MethodesComptabilite.EnvoyerDepotDirect(compteGL, lstPaiement, ref filePath))
                        {
                            this.Cursor = Cursors.Default;
                            return;
                        }

                        this.Cursor = Cursors.Default;


                        // The file path is put on the clipboard as well as shown in the message.
                        Clipboard.SetText(filePath);

                        string formatString;
                        if (Langue.IsAnglais())
                            formatString = string.Format(
               "Your file has been successfully generated and is accessible from clipboard or this location : {0}. All you have to do is send it using your financial institution's web portal.",
               filePath);
                        else
                            formatString = string.Format(
                "Votre fichier a été généré avec succès et est accessible à partir du presse-papiers ou de cette emplacement : {0} . Il ne vous reste plus qu'à l'envoyer à l'aide du portail web de votre institution financière.",
                filePath);

                        string caption;
                        if (Langue.IsAnglais())
                            caption = "Successful operation";
                        else
                            caption = "Opération réussie";

                        MessageBox.Show(formatString, caption);

                        // The portal is opened only when a URL is set, with the username appended
                        // as the code_usager query parameter when one exists. Any error from
                        // Process.Start is shown in a message box instead of being thrown.
                        if (!string.IsNullOrWhiteSpace(compteGL.UrlTraitementEnLigne))
                        {
                            try
                            {
                                if(string.IsNullOrWhiteSpace(compteGL.UsernameDepotDirect))
                                    System.Diagnostics.Process.Start(compteGL.UrlTraitementEnLigne);
                                else
                                    System.Diagnostics.Process.Start(string.Format("{0}?code_usager={1}", compteGL.UrlTraitementEnLigne,compteGL.UsernameDepotDirect));
                            }
                            catch(Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }

                        break;
                    default:
                        break;
                }

                
            }
        }
    }
}
