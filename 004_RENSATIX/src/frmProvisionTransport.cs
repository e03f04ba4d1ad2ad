/*
 * Shows and edits transport provision agreements per supplier: a searchable supplier list on the
 * left and a grid with one row per category on the right. Picking a supplier loads its agreement
 * header into the text fields and its per-category details into the grid. Header fields are saved
 * only by the save button or the unsaved-changes prompt, which relies on isModify. Grid edits, the
 * floating calendar and the menu actions on ticked rows write to the database at once.
 * fournEnCours ties every write to the selected supplier, and the purchase-surcharge controls are
 * shown or hidden by whether a surcharge product id is configured.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.CustomCtrl;
using RENSATIX.Flickering;
using MySqlConnector;

namespace RENSATIX
{
    public partial class frmProvisionTransport : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Id of the supplier whose agreement is on screen. It stays zero until a supplier is
        /// picked, and every handler that writes to the database returns early while it is zero or
        /// less.
        /// </summary>
        private int fournEnCours;
        /// <summary>
        /// Set by the header text boxes, the date picker and the display checkbox, and cleared
        /// after a supplier is loaded or saved. Grid edits never set it because they are written
        /// immediately.
        /// </summary>
        private bool isModify;
        /// <summary>
        /// Grid row whose surcharge date is being picked in the floating calendar. -1 means none;
        /// CellClick sets it and DateSelected consumes and resets it.
        /// </summary>
        private int ligneCalendrierEnCours = -1;


        /// <summary>
        /// InitializeComponent must run first, because every later step reads or rewires the
        /// controls it creates. Translation then overrides texts before Chargement fills the list
        /// and the grid.
        /// </summary>
        public frmProvisionTransport()
        {
            // Calls the auto-generated Visual Studio method that is used to
            // initialize the form into its default state.
            InitializeComponent();
            // Replaces the alternating-row style from InitializeComponent with an empty one, so
            // alternating rows lose their tinted background.
            dgvCategorie.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            // The supplier list has OwnerDraw turned on, so its headers and items are painted only
            // by these shared handlers.
            lstViewFournisseur.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(Methodes.ListView_DrawColumnHeader);
            lstViewFournisseur.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(Methodes.ListViewDrawItem);
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Fills the supplier list, the frequency choices and one grid row per kept category, then
        /// wires change tracking and the surcharge visibility. Change tracking is hooked at the end
        /// so that the initial values written here do not flag the form as modified.
        /// </summary>
        private void Chargement()
        {
            RemplirTblFournisseur();

            EvenementControle ecEvenement = new EvenementControle(this);
            ecEvenement.ActiverEntree(new Control[] { txtDtlEntente, txtJourLivraison, txtPourcent, txtRechercheFournisseur,
            txtSurchargeAchat, chxDateSurcharge.txtDate});
            // Typing in the keyword box reloads the supplier list after a pause; see
            // TextChangedEventSearch.
            txtRechercheFournisseur.TextChanged += TextChangedEventSearch;
            // The language decides both the frequency descriptions loaded into the combo and which
            // category description is shown.
            bool IsAnglais = Langue.IsAnglais();
            ((DataGridViewComboBoxColumn)dgvCategorie.Columns[5]).FlatStyle = FlatStyle.Flat;
            ((DataGridViewComboBoxColumn)dgvCategorie.Columns[5]).Items.Add(string.Empty);
            // Column 5 is the frequency combo. The empty first item makes string.Empty, which
            // ReinitialiserCategorie writes into every row, a valid value for the combo cell.
            foreach (string descr in Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeDescription(TypesEntite.FrequenceEF, IsAnglais))
            {
                ((DataGridViewComboBoxColumn)dgvCategorie.Columns[5]).Items.Add(descr);
            }
            // A category is skipped only when it has no reservation mode and is also not flagged
            // as outside inventory management. Every other category gets a row.
            foreach (Categories categorie in Singleton.GetInstance.LstCategories2)
            {
                if (categorie.ModeDeReservation == Categories.ModeReservation.nonApplicable && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
                {
                    continue;
                }
                // Rows.Add returns the new row's index. Cells by index are 0 id, 1 code, 2
                // description, 3 unit provision, 4 fixed provision, 5 frequency and 6 agreement
                // date.
                int rang = dgvCategorie.Rows.Add();
                dgvCategorie.Rows[rang].Cells[0].Value = categorie.IdCategorie;
                dgvCategorie.Rows[rang].Cells[1].Value = categorie.Code;

                if (IsAnglais) dgvCategorie.Rows[rang].Cells[2].Value = categorie.DescriptionAn;
                else dgvCategorie.Rows[rang].Cells[2].Value = categorie.DescriptionFr;
                // Provisions are shown as culture-formatted currency, and the surcharge as a
                // percentage of a stored fraction.
                dgvCategorie.Rows[rang].Cells[3].Value = 0.ToString("C");
                dgvCategorie.Rows[rang].Cells[4].Value = 0.ToString("C");
                dgvCategorie.Rows[rang].Cells["ColSurcharge"].Value = 0.ToString("P2");
                dgvCategorie.Rows[rang].Cells["ColSelection"].Value = false;
            }
            // Setting Date and then clearing the inner text leaves the picker looking empty.
            // btnEnregistrer_Click treats empty text as having no surcharge date.
            chxDateSurcharge.Date = DateTime.Now;
            chxDateSurcharge.txtDate.ResetText();
            txtDtlEntente.TextChanged += TextChangedModified;
            txtJourLivraison.TextChanged += TextChangedModified;
            txtSurchargeAchat.TextChanged += TextChangedModified;
            chxDateSurcharge.DateValide += TextChangedModified;
            // Selects the whole content on click, so a typed number replaces the old one.
            txtPourcent.Click += SelectAllEvent;
            txtSurchargeAchat.Click += SelectAllEvent;
            MettreAJourVisibiliteSurcharge();
            // With a null NullValue, image cells whose value is null show nothing instead of the
            // grid's placeholder image, which is how the icons are hidden per row.
            ColCalendrierSurcharge.DefaultCellStyle.NullValue = null;
            ColHistorique.DefaultCellStyle.NullValue = null;
        }

        /// <summary>
        /// Clears the header fields before another supplier is shown. Resetting these fields raises
        /// the change events hooked in Chargement, which is why the caller sets isModify back to
        /// false afterwards.
        /// </summary>
        private void ViderChampsEntente()
        {
            lblAdresse1.ResetText();
            lblAdresse3.ResetText();
            lblAdresse4.ResetText();
            lblNom.ResetText();
            chkAfficherEntente.Checked = true;
            txtDtlEntente.ResetText();
            txtJourLivraison.ResetText();
            // Only the prefix is restored; lstViewFournisseur_SelectedIndexChanged appends the
            // stored agreement date to it.
            if (Langue.IsAnglais()) lblDerniereModif.Text = "Last modification : ";
            else lblDerniereModif.Text = "Dernière modification : ";
            txtSurchargeAchat.Text = string.Empty;
            // Same empty-picker technique as in Chargement, so a supplier without a surcharge date
            // shows a blank date.
            chxDateSurcharge.Date = DateTime.Now;
            chxDateSurcharge.txtDate.ResetText();
        }

        /// <summary>
        /// Shared change handler for the header inputs; it only raises the flag that the save
        /// prompts test.
        /// </summary>
        private void TextChangedModified(object sender, EventArgs e)
        {
            isModify = true;
        }

        /// <summary>
        /// Blanks the agreement columns of every row while keeping the id, code and description.
        /// AfficherDtlEntente then fills only the categories that have stored details.
        /// </summary>
        private void ReinitialiserCategorie()
        {
            for (int i = 0; i < dgvCategorie.RowCount; i++)
            {
                dgvCategorie.Rows[i].Cells[3].Value = 0.ToString("C");
                dgvCategorie.Rows[i].Cells[3].Style.BackColor = SystemColors.Window;
                dgvCategorie.Rows[i].Cells[4].Value = 0.ToString("C");
                dgvCategorie.Rows[i].Cells[4].Style.BackColor = SystemColors.Window;
                ((DataGridViewComboBoxCell)dgvCategorie.Rows[i].Cells[5]).Value = string.Empty;
                dgvCategorie.Rows[i].Cells[6].Value = string.Empty;
                dgvCategorie.Rows[i].Cells["ColSurcharge"].Value = string.Empty;
                dgvCategorie.Rows[i].Cells["ColSurcharge"].Style.BackColor = SystemColors.Window;
                dgvCategorie.Rows[i].Cells["ColDateSurcharge"].Value = string.Empty;
                // Null hides the calendar and history icons, because the columns' NullValue was
                // set to null in Chargement.
                dgvCategorie.Rows[i].Cells["ColCalendrierSurcharge"].Value = null;
                dgvCategorie.Rows[i].Cells["ColHistorique"].Value = null;
                dgvCategorie.Rows[i].Cells["ColSelection"].Value = false;
            }
            // Clears the selection so that no cell appears highlighted after the reload.
            dgvCategorie.ClearSelection();
        }

        /// <summary>
        /// The cast assumes a TextBox sender; the handler is attached only to txtPourcent and
        /// txtSurchargeAchat.
        /// </summary>
        private void SelectAllEvent(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Reloads the grid for fournEnCours. It resets every row, then for each stored detail
        /// scans the rows for the matching category id. Non-zero values are shaded, and details
        /// whose category has no row are ignored.
        /// </summary>
        private void AfficherDtlEntente()
        {
            ReinitialiserCategorie();
            foreach (Entente.Detail detailEntente in Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetLstDetailParFourn(fournEnCours))
            {
                for (int i = 0; i < dgvCategorie.RowCount; i++)
                {
                    if ((int)dgvCategorie.Rows[i].Cells[0].Value == detailEntente.IdCategorie)
                    {
                        dgvCategorie.Rows[i].Cells[3].Value = detailEntente.ProvisionUnitaire.ToString("C");
                        if (detailEntente.ProvisionUnitaire != 0) dgvCategorie.Rows[i].Cells[3].Style.BackColor = SystemColors.InactiveCaption;
                        dgvCategorie.Rows[i].Cells[4].Value = detailEntente.ProvisionFixe.ToString("C");
                        if (detailEntente.ProvisionFixe != 0) dgvCategorie.Rows[i].Cells[4].Style.BackColor = SystemColors.InactiveCaption;
                        // GetDescriptionParId is read as a pair here: index 1 holds the English
                        // description and index 0 the French one, matching the text loaded into
                        // the combo items.
                        if (Langue.IsAnglais()) ((DataGridViewComboBoxCell)dgvCategorie.Rows[i].Cells[5]).Value = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(detailEntente.IdFrequence)[1];
                        else ((DataGridViewComboBoxCell)dgvCategorie.Rows[i].Cells[5]).Value = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(detailEntente.IdFrequence)[0];
                        // new DateTime(1, 1, 1) is DateTime.MinValue, which marks an unset date.
                        // Such a date leaves the cell blank instead of showing year 1.
                        if (detailEntente.Date.Date != new DateTime(1, 1, 1).Date) dgvCategorie.Rows[i].Cells[6].Value = detailEntente.Date.ToShortDateString();
                        // The surcharge is stored as a fraction and "P2" multiplies it by 100, so
                        // a stored 0.05 displays as 5.00 % in the current culture's format.
                        dgvCategorie.Rows[i].Cells["ColSurcharge"].Value = detailEntente.SurchargeAchat.HasValue ? detailEntente.SurchargeAchat.Value.ToString("P2") : string.Empty;
                        if (detailEntente.SurchargeAchat.HasValue) dgvCategorie.Rows[i].Cells["ColSurcharge"].Style.BackColor = SystemColors.InactiveCaption;
                        if (detailEntente.DateSurcharge.Date != new DateTime(1, 1, 1).Date) dgvCategorie.Rows[i].Cells["ColDateSurcharge"].Value = detailEntente.DateSurcharge.ToShortDateString();
                        dgvCategorie.Rows[i].Cells["ColCalendrierSurcharge"].Value = detailEntente.SurchargeAchat.HasValue ? ColCalendrierSurcharge.Image : null;
                        dgvCategorie.Rows[i].Cells["ColHistorique"].Value = detailEntente.SurchargeAchat.HasValue ? ColHistorique.Image : null;
                        // Each category has a single row, so the scan stops at the first match.
                        break;
                    }
                }
            }
            dgvCategorie.ClearSelection();
        }

        /// <summary>
        /// Only English needs overrides; the French texts are the ones set in InitializeComponent.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Provision of Transport";
                lblDerniereModif.Text = "Last modification : ";
                label2.Text = "Detail of agreement";
                label3.Text = "Delivery day";
                dgvCategorie.Columns[4].HeaderText = "Transportation agreement";
                dgvCategorie.Columns[5].HeaderText = "Frequency";
                dgvCategorie.Columns[6].HeaderText = "Date of agreement";
                label1.Text = "Increase / Decrease provisions for the selected supplier";
                btnEnregistrer.Text = "Save details of the agreement";
                ColDateSurcharge.HeaderText = "Effective date of surcharge";
                label5.Text = "Keywords";
                ColSurcharge.HeaderText = "Purchase surcharge";
                ((Qios.DevSuite.Components.QMenuItem)qitmActiverSurcharge).Title = "Activate the purchase surcharge";
                ((Qios.DevSuite.Components.QMenuItem)qitmModifierSurcharge).Title = "Edit surcharge code";
                ((Qios.DevSuite.Components.QMenuItem)qitmDesactiverSurcharge).Title = "Deactivate the purchase surcharge";
                ((Qios.DevSuite.Components.QMenuItem)qToolItem1).Title = "Selected product(s)";
                qitmAppliquerDateSurchargeAchat.Title = "Apply the effective date of the purchase surcharge";
                qitmAppliquerSurchargeAchat.Title = "Apply a purchase surcharge (%)";
                qitmAugmenterDiminuerProvision.Title = "Increase/decrease provisions by a percentage";
                label6.Text = "Purchase surcharge";
                label8.Text = "Effective date of surcharge";
            }
        }

        /// <summary>
        /// Reloads the supplier list filtered by the keyword box. Item text is the supplier number,
        /// which the selection handler uses for its lookup. The item Name holds the id, and
        /// suppliers that already have an agreement are shaded.
        /// </summary>
        private void RemplirTblFournisseur()
        {
            lstViewFournisseur.Items.Clear();
            // The busy cursor stays on for the duration of the query and the fill.
            Cursor = Cursors.AppStarting;

            foreach (FournEntente fournisseur in Singleton.GetInstance.GetDatabase.GetProvisionTransport
                .GetLstFournisseurPourAffichage(txtRechercheFournisseur.Text))
            {

                ListViewItem element = new ListViewItem(fournisseur.NumeroFournisseur);
                element.Name = fournisseur.IdFournisseur.ToString();
                element.SubItems.Add(fournisseur.NomFournisseur);
                if (fournisseur.ContientEntente) element.BackColor = SystemColors.GradientInactiveCaption;
                lstViewFournisseur.Items.Add(element);

            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Debounce delay in milliseconds between the last keystroke in the search box and the list
        /// reload.
        /// </summary>
        private static int VALIDATION_DELAY = 500;
        /// <summary>
        /// A System.Threading.Timer, so its callback runs on a thread-pool thread rather than the
        /// UI thread. It is replaced on every keystroke.
        /// </summary>
        private System.Threading.Timer timer = null;

        /// <summary>
        /// Called from the UI thread by TextChangedEventSearch and from the pool thread by
        /// TimerElapsed.
        /// </summary>
        private void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Reloads the supplier list from the timer thread. Invoke marshals the work to the UI
        /// thread, because controls may only be touched there. The guards and the two catches let a
        /// tick that arrives while or after the form closes end quietly.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            if (IsDisposed || !IsHandleCreated) return;
            try
            {
                Invoke(new Action(() =>
                {
                    if (!IsDisposed) RemplirTblFournisseur();
                }));
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) when (IsDisposed || !IsHandleCreated) { }
        }

        /// <summary>
        /// Disposing the timer first turns its periodic schedule into a single tick per pause in
        /// typing.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        /// <summary>
        /// Each keystroke restarts the countdown, so typing three letters less than 500 ms apart
        /// causes one reload 500 ms after the last letter.
        /// </summary>
        private void TextChangedEventSearch(object sender, EventArgs e)
        {
            var control = sender as Control;
            // Text changes made while the box lacks focus, such as programmatic ones, do not start
            // a search.
            if (!control.ContainsFocus) return;
            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        /// <summary>
        /// Shows the activate item when no surcharge product id above zero is configured, and in
        /// that case hides the modify and deactivate items, the two surcharge menu actions, the
        /// surcharge columns and the header surcharge panel. The history column is not changed here
        /// and keeps the visibility set by InitializeComponent.
        /// </summary>
        private void MettreAJourVisibiliteSurcharge()
        {
            Parametre parametres = new(null, null, true);
            // Any product id above zero counts as active, so deactivation is done by storing 0.
            bool surchargeActive = parametres.IdProduitSurchargeAchat > 0;
            ((Qios.DevSuite.Components.QMenuItem)qitmActiverSurcharge).Visible = !surchargeActive;
            ((Qios.DevSuite.Components.QMenuItem)qitmModifierSurcharge).Visible = surchargeActive;
            ((Qios.DevSuite.Components.QMenuItem)qitmDesactiverSurcharge).Visible = surchargeActive;
            qitmAppliquerDateSurchargeAchat.Visible = surchargeActive;
            qitmAppliquerSurchargeAchat.Visible = surchargeActive;
            ColSurcharge.Visible = surchargeActive;
            ColDateSurcharge.Visible = surchargeActive;
            ColCalendrierSurcharge.Visible = surchargeActive;
            pnlSurcharge.Visible = surchargeActive;
        }

        /// <summary>
        /// Lets the user choose the product used for the purchase surcharge. It returns false with
        /// a warning when there are no delivery-fee products, and false when the picker returns an
        /// id of zero or less. Otherwise idProduitChoisi receives the chosen id.
        /// </summary>
        private bool ChoisirProduitSurcharge(out int idProduitChoisi)
        {
            idProduitChoisi = 0;
            List<Produit> lstProduits = Singleton.GetInstance.GetDatabase.GetProduit.GetLstFraisLivraison();
            if (lstProduits == null || lstProduits.Count == 0)
            {
                string messageAucun = Langue.IsAnglais()
                    ? "No transport product found." 
                    : "Aucun produit de transport trouvé.";
                MessageBox.Show(messageAucun, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // The picker starts on the product currently stored in the shared settings.
            int idProduitActuel = Singleton.GetInstance.Parametre.IdProduitSurchargeAchat;
            using (frmSelectionProduitSurcharge frm = new(lstProduits, idProduitActuel))
            {
                frm.ShowDialog(this);
                if (frm.IdProduitChoisi > 0)
                {
                    idProduitChoisi = frm.IdProduitChoisi;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the indexes, in grid order, of rows whose selection cell holds the boolean true.
        /// A null or non-boolean value counts as unticked. CellContentClick commits each tick, so
        /// the values read here are current.
        /// </summary>
        private List<int> GetLignesSelectionnees()
        {
            List<int> lignes = new();
            for (int i = 0; i < dgvCategorie.RowCount; i++)
            {
                if (dgvCategorie.Rows[i].Cells["ColSelection"].Value is bool coche && coche)
                {
                    lignes.Add(i);
                }
            }
            return lignes;
        }

        /// <summary>
        /// Gère l'historique de surcharge d'achat pour un couple (fournisseur, catégorie)
        /// quand une nouvelle surcharge est saisie avec une date de début.
        /// </summary>
        /// <param name="commande">Connexion ouverte à utiliser</param>
        private void EnregistrerHistoriqueSurcharge(MySqlCommand commande, int idFourn, int idCat, decimal nouvelleSurcharge, DateTime nouvelleDateDebut)
        {
            // Dates are cut to midnight so that every comparison below works on whole days. The
            // command must already be open; the caller owns its connection.
            nouvelleDateDebut = nouvelleDateDebut.Date;
            DateTime today = DateTime.Today;

            // Sorting by start date lets FindLast return the latest earlier period and Find return
            // the earliest open period.
            List<Entente.DetailHistorique> lstHisto = Singleton.GetInstance.GetDatabase2.GetProvisionTransport
                .GetLstDetailHistorique(commande, idFourn, idCat);
            lstHisto.Sort((a, b) => a.DateDebut.Date.CompareTo(b.DateDebut.Date));

            // A zero surcharge with no history writes nothing. When history exists, a zero still
            // goes on and records a zero-rate period.
            if (lstHisto.Count == 0 && nouvelleSurcharge == 0)
                return; // rien à enregistrer

            // An open period is one with no end date.
            Entente.DetailHistorique actif = lstHisto.Find(h => !h.DateFin.HasValue);

            // Détermine si la modification remplace une période active débutant aujourd'hui ou plus tard :
            bool auteurCibleActifAuNiveauDuJour = actif != null && actif.DateDebut.Date >= today && nouvelleDateDebut > actif.DateDebut.Date;

            // Worked case: today is day 10 and the open period starts on day 12, so a new start on
            // day 15 takes this branch. The open period is deleted, the last closed period that
            // began before day 12 is extended to day 14, and an open period is inserted from day
            // 15. An open period that started on day 5 would go to the other branch instead.
            if (auteurCibleActifAuNiveauDuJour)
            {
                // Cas 1 : On modifie la période active qui débute aujourd'hui ou plus tard.
                // Au lieu de la fermer (ce qui la mettrait en pause),
                // on la supprime et on recrée une nouvelle période ouverte.

                actif.Delete(commande);

                // Si une période passée précède l'ancien début, on la rallonge jusqu'à la veille du nouveau.
                Entente.DetailHistorique dernierePassee = lstHisto.FindLast(h => h.DateFin.HasValue && h.DateDebut.Date < actif.DateDebut.Date);
                if (dernierePassee != null)
                {
                    // Extending to the day before the new start leaves no gap where the deleted
                    // period used to be.
                    dernierePassee.UpdateDateFin(commande, nouvelleDateDebut.AddDays(-1));
                }

                // Création de la nouvelle période ouverte
                Entente.DetailHistorique nouveau = new Entente.DetailHistorique(idFourn, idCat, nouvelleSurcharge, nouvelleDateDebut, null);
                nouveau.Insert(commande);
            }
            else
            {
                // Cas 2: Modification d'une période future ou ouverture d'une nouvelle période.
                // Gestion classique de l'historique : on retire les périodes qui débutent dans la plage à venir
                // ou on les raccourcit.
                foreach (Entente.DetailHistorique h in lstHisto)
                {
                    // Worked case: there are periods for days 1 to 9 and an open period from day
                    // 10. A new start on day 20 keeps 1 to 9, ends the open period on day 19 and
                    // adds an open period from day 20. A new start on day 5 ends the first period
                    // on day 4 and deletes the period from day 10.
                    DateTime debutH = h.DateDebut.Date;
                    DateTime? finH = h.DateFin?.Date;

                    // Période totalement antérieure à la nouvelle : aucune action
                    bool estAnterieur = finH.HasValue && finH.Value < nouvelleDateDebut;
                    // Only a closed period can be wholly earlier; an open period always reaches
                    // the new start.
                    if (estAnterieur) continue;

                    bool debutAvantNouveau = debutH < nouvelleDateDebut;
                    if (debutAvantNouveau)
                    {
                        // Commence avant la nouvelle : on raccourcit en fin à veille du nouveau
                        h.UpdateDateFin(commande, nouvelleDateDebut.AddDays(-1));
                    }
                    else
                    {
                        // Débute à la date de la nouvelle ou après : on retire de l'historique
                        h.Delete(commande);
                    }
                }

                // The new period is always open-ended; a later call closes or removes it.
                Entente.DetailHistorique nouveau2 = new Entente.DetailHistorique(idFourn, idCat, nouvelleSurcharge, nouvelleDateDebut, null);
                nouveau2.Insert(commande);
            }
        }

        #region Événements

        /// <summary>
        /// Handles clicks on the two image columns. The history column opens a modal history
        /// dialog. The calendar column opens the floating calendar under the clicked cell to choose
        /// the row's surcharge date. Header clicks (row -1) and clicks in other columns are
        /// ignored.
        /// </summary>
        private void dgvCategorie_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            string nomColonne = dgvCategorie.Columns[e.ColumnIndex].Name;

            if (nomColonne == "ColHistorique")
            {
                // Récupérer l'id catégorie
                int idCat = (int)dgvCategorie.Rows[e.RowIndex].Cells[0].Value;

                Entente.Detail detail = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetDetail(fournEnCours, idCat, null, null, true);
                // An unknown supplier gives an empty name instead of a null reference.
                string nomFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(fournEnCours, false)?.Nom ?? string.Empty;

                string descCategorie = (string)dgvCategorie.Rows[e.RowIndex].Cells[2].Value ?? string.Empty;

                using (frmHistoriqueSurcharge frmH = new frmHistoriqueSurcharge(fournEnCours, nomFournisseur, idCat, descCategorie))
                {
                    frmH.ShowDialog(this);
                }
                return;
            }

            if (nomColonne != "ColCalendrierSurcharge") return;

            // Récupérer la catégorie
            int idCategorie = (int)dgvCategorie.Rows[e.RowIndex].Cells[0].Value;
            // Reads the stored detail so the calendar can open on its current surcharge date.
            Entente.Detail detail2 = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetDetail(fournEnCours, idCategorie, null, null, true);

            // Positionner le calendrier sous la cellule
            ligneCalendrierEnCours = e.RowIndex;
            // The cell rectangle is relative to the grid. It is converted to screen coordinates
            // and then to form coordinates, because the calendar is a child of the form. The
            // calendar is placed 150 pixels left of the cell and at its bottom edge.
            Rectangle rectCellule = dgvCategorie.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            Point pos = dgvCategorie.PointToScreen(new Point(rectCellule.Left - 150, rectCellule.Bottom));
            pos = this.PointToClient(pos);

            // Ne pas pouvoir sélectionner une date antérieure à aujourd'hui
            monthCalendar1.MinDate = DateTime.Today;
            // Opens on the stored surcharge date when it is today or later, and on today
            // otherwise. This keeps the start of the selection at or after MinDate.
            monthCalendar1.SelectionStart = (detail2 != null && detail2.DateSurcharge.Date >= DateTime.Today)
                ? detail2.DateSurcharge.Date
                : DateTime.Today;
            monthCalendar1.Location = pos;
            // The calendar and the grid share a location in InitializeComponent, so the calendar
            // has to be raised above the grid to be seen.
            monthCalendar1.BringToFront();
            monthCalendar1.Visible = true;
        }

        private void monthCalendar1_MouseLeave(object sender, EventArgs e)
        {
            // Leaving without picking hides the calendar and leaves ligneCalendrierEnCours set;
            // the next calendar click overwrites it.
            monthCalendar1.Visible = false;
        }

        /// <summary>
        /// Saves the picked date as the surcharge date of the row recorded by CellClick. Only an
        /// existing detail is updated. A category without a stored detail keeps no date, and its
        /// grid cell is left unchanged.
        /// </summary>
        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            monthCalendar1.Visible = false;
            // Stops when no row was recorded or no supplier is loaded.
            if (ligneCalendrierEnCours < 0 || fournEnCours <= 0) return;

            DateTime dateSelectionnee = monthCalendar1.SelectionStart.Date;

            int idCategorie = (int)dgvCategorie.Rows[ligneCalendrierEnCours].Cells[0].Value;
            Entente.Detail detail = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetDetail(fournEnCours, idCategorie, null, null, true);
            if (detail != null)
            {
                detail.DateSurcharge = dateSelectionnee;
                detail.Update();

                dgvCategorie.Rows[ligneCalendrierEnCours].Cells["ColDateSurcharge"].Value = dateSelectionnee.ToShortDateString();
            }
            ligneCalendrierEnCours = -1;
        }

        /// <summary>
        /// A checkbox cell keeps a click as a pending edit until the cell is left. Committing makes
        /// the tick part of the cell value at once, so the bulk actions and the header toggle read
        /// it.
        /// </summary>
        private void dgvCategorie_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && dgvCategorie.Columns[e.ColumnIndex].Name == "ColSelection")
                dgvCategorie.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Clicking the selection header toggles every tick box. If any box is ticked, all are
        /// cleared, so 1 ticked out of 10 gives none; if none is ticked, all become ticked.
        /// </summary>
        private void dgvCategorie_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgvCategorie.Columns[e.ColumnIndex].Name != "ColSelection") return;

            // Si au moins une case est cochée, on décoche tout ; sinon on coche tout
            bool toutCoche = false;
            for (int i = 0; i < dgvCategorie.RowCount; i++)
            {
                if (dgvCategorie.Rows[i].Cells["ColSelection"].Value is bool val && val)
                { toutCoche = true; break; }
            }
            bool nouvelEtat = !toutCoche;
            for (int i = 0; i < dgvCategorie.RowCount; i++)
                dgvCategorie.Rows[i].Cells["ColSelection"].Value = nouvelEtat;
            // Ends any pending edit of the current cell so that it shows the new value.
            dgvCategorie.EndEdit();
        }

        private void qitmEntQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Closing goes through frmProvisionTransport_FormClosing, which offers to save pending
            // header changes.
            Close();
        }

        private void frmProvisionTransport_Shown(object sender, EventArgs e)
        {
            // Removes the first-cell selection the grid applies when the form is first shown.
            dgvCategorie.ClearSelection();
        }

        /// <summary>
        /// The save prompt runs before fournEnCours changes, so answering Yes saves the edits for
        /// the supplier being left. Answering No discards them by clearing the flag. The handler
        /// also fires when the selection only becomes empty; in that case it stops after the
        /// prompt.
        /// </summary>
        private void lstViewFournisseur_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais()) message = "Some changes were made to the current agreement. Do you want to save?";
                else message = "Certaines modifications ont été apportée à l'entente en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    btnEnregistrer_Click(null, null);
                else isModify = false;
            }

            if (lstViewFournisseur.SelectedItems.Count <= 0) return;

            ViderChampsEntente();
            // The supplier is looked up by the item text, which is the supplier number set in
            // RemplirTblFournisseur.
            Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(lstViewFournisseur.SelectedItems[0].Text);
            lblNom.Text = fournisseur.Nom;
            lblFournisseur.Text = fournisseur.Nom;
            lblAdresse3.Text = fournisseur.Adresse;
            // The fourth address label holds the supplier's email.
            lblAdresse4.Text = fournisseur.Courriel;

            Entente entFourn = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetEntenteParFourn(fournisseur.IdFournisseur);
            if (entFourn != null)
            {
                // Appends the stored date to the prefix set by ViderChampsEntente, unless the date
                // is the unset DateTime.MinValue.
                if (entFourn.DateEntente.Date != new DateTime(1, 1, 1).Date) lblDerniereModif.Text += entFourn.DateEntente.ToShortDateString();
                chkAfficherEntente.Checked = entFourn.AfficherProvision;
                txtDtlEntente.Text = entFourn.DetailEntente;
                txtJourLivraison.Text = entFourn.JourLivraison;
                // The stored fraction is shown as a percentage with two decimals, so 0.035 becomes
                // 3.50. A zero or missing surcharge leaves the box empty.
                if (entFourn.SurchargeAchat.HasValue && entFourn.SurchargeAchat.Value != 0)
                    txtSurchargeAchat.Text = (entFourn.SurchargeAchat.Value * 100).ToString("F2");
                // Without a usable date the picker stays blank from ViderChampsEntente.
                if (entFourn.DateSurcharge.HasValue && entFourn.DateSurcharge.Value.Date != new DateTime(1, 1, 1).Date)
                    chxDateSurcharge.Date = entFourn.DateSurcharge.Value;
            }
            fournEnCours = fournisseur.IdFournisseur;
            // Filling the fields above fired the change handlers; clearing the flag here makes a
            // freshly loaded supplier count as unmodified.
            isModify = false;
            // AfficherDtlEntente reads fournEnCours, so the id must be assigned before this call.
            AfficherDtlEntente();
        }

        private void chkAfficherEntente_CheckedChanged(object sender, EventArgs e)
        {
            isModify = true;
        }

        /// <summary>
        /// Offers to save pending header changes. Either answer lets the form close, since the
        /// close is never cancelled here.
        /// </summary>
        private void frmProvisionTransport_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais()) message = "Some changes were made to the current agreement. Do you want to save?";
                else message = "Certaines modifications ont été apportée à l'entente en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    btnEnregistrer_Click(null, null);
            }
        }

        /// <summary>
        /// Writes a grid edit straight to the database for the unit provision (3), fixed provision
        /// (4), frequency (5) and surcharge columns. If the category has no stored detail, one is
        /// created. After the write, a detail left with no value at all is deleted.
        /// </summary>
        private void dgvCategorie_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The user types a percentage and the stored surcharge is a fraction, so an input of
            // 7.5 is saved as 0.075.
            const int multiplicateurSurcharge = 100;
            // Ignores header rows, columns other than these four, and edits made while no supplier
            // is loaded.
            if (e.RowIndex <= -1 || (e.ColumnIndex != 3 && e.ColumnIndex != 4 && e.ColumnIndex != 5 && dgvCategorie.Columns[e.ColumnIndex].Name != "ColSurcharge") || fournEnCours <= 0)
                return;

            int idCategorie = (int)dgvCategorie.Rows[e.RowIndex].Cells[0].Value;
            Entente.Detail detail = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetDetail(fournEnCours, idCategorie, null, null, true);

            if (e.ColumnIndex == 3)
            {
                // Negative amounts become 0. The value is then reformatted as currency, and column
                // 6 shows today as the agreement date.
                float provUnitaire = (float)Methodes.champDouble(dgvCategorie.Rows[e.RowIndex].Cells[3].Value);
                if (provUnitaire < 0) provUnitaire = 0;
                if (detail == null)
                {
                    detail = new(fournEnCours, idCategorie);
                    detail.ProvisionUnitaire = provUnitaire;
                    detail.Date = DateTime.Now;
                    detail.Insert();
                }
                else
                {
                    detail.ProvisionUnitaire = provUnitaire;
                    detail.Date = DateTime.Now;
                    detail.Update();
                }
                dgvCategorie.Rows[e.RowIndex].Cells[3].Value = provUnitaire.ToString("C");
                dgvCategorie.Rows[e.RowIndex].Cells[6].Value = DateTime.Now.ToShortDateString();
            }
            else if (e.ColumnIndex == 4)
            {
                float provFixe = (float)Methodes.champDouble(dgvCategorie.Rows[e.RowIndex].Cells[4].Value);
                if (provFixe < 0) provFixe = 0;
                if (detail == null)
                {
                    detail = new(fournEnCours, idCategorie);
                    detail.ProvisionFixe = provFixe;
                    detail.Date = DateTime.Now;
                    detail.Insert();
                }
                else
                {
                    detail.ProvisionFixe = provFixe;
                    detail.Date = DateTime.Now;
                    detail.Update();
                }
                dgvCategorie.Rows[e.RowIndex].Cells[4].Value = provFixe.ToString("C");
                dgvCategorie.Rows[e.RowIndex].Cells[6].Value = DateTime.Now.ToShortDateString();
            }
            else if (e.ColumnIndex == 5)
            {
                // The combo cell holds the description text, which is converted back to the
                // frequency id before storing.
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgvCategorie.Rows[e.RowIndex].Cells[5];

                int idfrequence = Singleton.GetInstance.GetDatabase.GetTypeEntite
                    .GetIdTypeEntiteParDescription(TypesEntite.FrequenceEF, (string)cell.Value);
                if (detail == null)
                {
                    detail = new(fournEnCours, idCategorie);
                    detail.IdFrequence = idfrequence;
                    detail.Date = DateTime.Now;
                    detail.Insert();
                }
                else
                {
                    detail.IdFrequence = idfrequence;
                    detail.Date = DateTime.Now;
                    detail.Update();
                }
            }
            else if (dgvCategorie.Columns[e.ColumnIndex].Name == "ColSurcharge")
            {
                // An empty cell, or a value that fails to parse, leaves surcharge null, and null
                // clears the category's surcharge.
                decimal? surcharge = null;
                try
                {
                    var cellValue = dgvCategorie.Rows[e.RowIndex].Cells["ColSurcharge"].Value;
                    if (cellValue != null && !string.IsNullOrWhiteSpace(cellValue.ToString()))
                    {
                        surcharge = Methodes.champDecimal(cellValue);
                        if (surcharge < 0) surcharge = 0;
                    }
                }
                catch { /* ignore parse */ }

                // Créer ou mettre à jour le détail
                if (detail == null)
                {
                    detail = new(fournEnCours, idCategorie);
                    // A new detail with a surcharge is dated now; without a surcharge it gets
                    // DateTime.MinValue, which the grid shows as blank.
                    if (surcharge.HasValue) detail.SurchargeAchat = surcharge / multiplicateurSurcharge;
                    detail.DateSurcharge = DateTime.Now;
                    if (!surcharge.HasValue) detail.DateSurcharge = DateTime.MinValue;
                    detail.Insert();
                }
                else
                {
                    if (surcharge.HasValue) detail.SurchargeAchat = surcharge / multiplicateurSurcharge;
                    else detail.SurchargeAchat = null;
                    // An existing detail keeps a surcharge date of today or later and moves only
                    // an earlier date to now. A stored date of today at 09:00 is not before
                    // today's midnight, so it is kept.
                    if (DateTime.Now.Date > detail.DateSurcharge) detail.DateSurcharge = DateTime.Now;
                    if (!surcharge.HasValue) detail.DateSurcharge = DateTime.MinValue;
                    detail.Update();
                }

                // Mettre à jour l'affichage de la ligne courante
                dgvCategorie.Rows[e.RowIndex].Cells["ColCalendrierSurcharge"].Value = detail.SurchargeAchat != 0 ? ColCalendrierSurcharge.Image : null;
                dgvCategorie.Rows[e.RowIndex].Cells["ColHistorique"].Value = detail.SurchargeAchat != 0 ? ColHistorique.Image : null;
                // The cell is rewritten in "P2" form from the stored fraction, so an input of 7.5
                // ends up showing 7.50 %.
                dgvCategorie.Rows[e.RowIndex].Cells["ColSurcharge"].Value = detail.SurchargeAchat.HasValue ? detail.SurchargeAchat.Value.ToString("P2") : string.Empty;
                dgvCategorie.Rows[e.RowIndex].Cells["ColDateSurcharge"].Value = detail.SurchargeAchat.HasValue ? detail.DateSurcharge.ToShortDateString() : string.Empty;
                if (detail.SurchargeAchat.HasValue)
                    dgvCategorie.Rows[e.RowIndex].Cells["ColSurcharge"].Style.BackColor = SystemColors.InactiveCaption;
                else
                    dgvCategorie.Rows[e.RowIndex].Cells["ColSurcharge"].Style.BackColor = SystemColors.Window;
            }

            // Supprimer le détail s'il est vide (toutes valeurs à zéro)
            if (detail.ProvisionFixe == 0 && detail.ProvisionUnitaire == 0 && detail.IdFrequence == 0 && detail.SurchargeAchat == null)
            {
                // SurchargeAchat has to be null, not zero, for the detail to count as empty, so a
                // surcharge set to 0 keeps the record. IdFrequence 0 is treated as having no
                // frequency.
                detail.Delete();
                dgvCategorie.Rows[e.RowIndex].Cells[6].Value = string.Empty;
                dgvCategorie.Rows[e.RowIndex].Cells["ColDateSurcharge"].Value = string.Empty;
            }
        }

        /// <summary>
        /// Asks where the transport report goes. For a printer it uses the chosen printer and copy
        /// count; for the screen it opens a maximized preview at 100 % zoom. Any other result of
        /// the dialog does nothing.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmImpressionDialog frm = new frmImpressionDialog(frmImpressionDialog.quelRapport.transport, Langue.GetChaine("EntentesTransport").ToUpper(), false);

            frm.ShowDialog();

            if (frm.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
            {
                System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();
                settings.PrinterName = frm.ImprimanteChoisie;
                settings.Copies = frm.NbrCopies;

                ImpRapport imp = new ImpRapport(settings, ImpRapport.Rapport.transport);

                imp.Imprimer();
            }
            else if (frm.SortieSelectionnee == frmImpressionDialog.Sortie.ecran)
            {
                PrintPreviewDialog ppd = new PrintPreviewDialog();

                // Handles both the ToolStrip and the older ToolBar forms of the preview toolbar,
                // and disables the first button in either.
                foreach (Control c in ppd.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; // bouton Imprimer

                // The preview opens without blocking, inside the same MDI parent as this form.
                ppd.MdiParent = this.MdiParent;
                ppd.PrintPreviewControl.AutoZoom = false;
                ppd.PrintPreviewControl.Zoom = 1;
                ppd.WindowState = FormWindowState.Maximized;

                System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();

                ImpRapport prnt = new ImpRapport(settings, ImpRapport.Rapport.transport);

                ppd.Document = prnt;

                ppd.Show();
            }
        }

        /// <summary>
        /// Stores the chosen product id in the shared settings and saves it. The visibility refresh
        /// that follows then shows the surcharge controls.
        /// </summary>
        private void qitmActiverSurcharge_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (ChoisirProduitSurcharge(out int idProduit))
            {
                Singleton.GetInstance.Parametre.IdProduitSurchargeAchat = idProduit;
                Singleton.GetInstance.Parametre.UpdateIdProduitSurchargeAchat();
                MettreAJourVisibiliteSurcharge();
                string message = Langue.IsAnglais() ? "Purchase surcharge activated." : "Surcharge d'achat activée.";
                MessageBox.Show(message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Works like activation but only replaces the product id; the surcharge values already
        /// stored per category are untouched.
        /// </summary>
        private void qitmModifierSurcharge_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (ChoisirProduitSurcharge(out int idProduit))
            {
                Singleton.GetInstance.Parametre.IdProduitSurchargeAchat = idProduit;
                Singleton.GetInstance.Parametre.UpdateIdProduitSurchargeAchat();
                MettreAJourVisibiliteSurcharge();
                string message = Langue.IsAnglais() ? "Surcharge product updated." : "Code de surcharge d'achat mis à jour.";
                MessageBox.Show(message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Storing 0 hides the surcharge controls after confirmation. This handler does not touch
        /// stored surcharge values.
        /// </summary>
        private void qitmDesactiverSurcharge_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            string message = Langue.IsAnglais()
                ? "Are you sure you want to deactivate the purchase surcharge?"
                : "Êtes-vous certain de vouloir désactiver la surcharge d'achat?";
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Singleton.GetInstance.Parametre.IdProduitSurchargeAchat = 0;
                Singleton.GetInstance.Parametre.UpdateIdProduitSurchargeAchat();
                MettreAJourVisibiliteSurcharge();
                string messageOk = Langue.IsAnglais() ? "Purchase surcharge deactivated." : "Surcharge d'achat désactivée.";
                MessageBox.Show(messageOk, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Multiplies both provisions of every stored detail of the supplier by 1 plus the
        /// percentage in txtPourcent, so 10 gives 1.1 and -10 gives 0.9. It then reloads the grid.
        /// The button and its text box are hidden by InitializeComponent.
        /// </summary>
        private void btnAugmenter_Click(object sender, EventArgs e)
        {
            if (fournEnCours <= 0) return;

            float pourcentage = (float)(Methodes.champDouble(txtPourcent.Text) / 100 + 1);

            //On récupère les entente de se fournisseur
            List<Entente.Detail> lstDetail = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetLstDetailParFourn(fournEnCours);

            foreach (Entente.Detail detail in lstDetail)
            {
                detail.ProvisionFixe *= pourcentage;
                detail.ProvisionUnitaire *= pourcentage;
                detail.Update();
            }

            AfficherDtlEntente();
        }

        private void txtPourcent_Validating(object sender, CancelEventArgs e)
        {
            // Rewrites the text in fixed-point form with the culture's default number of decimals,
            // so the box always holds a parsable number.
            var valeur = (float)Methodes.champDouble(txtPourcent.Text);
            txtPourcent.Text = valeur.ToString("F");
        }

        /// <summary>
        /// Saves the agreement header of fournEnCours, creating it if needed. The prompt handlers
        /// also call it with null arguments. DateEntente is always set to now, and isModify is
        /// cleared at the end.
        /// </summary>
        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            if (fournEnCours <= 0)
            {
                string message = "Veuillez sélectionner un fournisseur";
                if (Langue.IsAnglais()) message = "Please select a supplier";
                MessageBox.Show(message, "Attention");
                return;
            }

            // The box holds a percentage, so 4.25 is stored as 0.0425. Negative values become 0.
            decimal surchargeAchat = (decimal)Methodes.champDouble(txtSurchargeAchat.Text) / 100;
            if (surchargeAchat < 0) surchargeAchat = 0;

            // An empty date text means no date, even though the picker's Date property still holds
            // a value.
            DateTime? dateSurcharge = string.IsNullOrWhiteSpace(chxDateSurcharge.txtDate.Text)
                ? (DateTime?)null
                : chxDateSurcharge.Date;

            // A positive surcharge without a date is dated now, and the picker shows that date.
            if (surchargeAchat > 0 && !dateSurcharge.HasValue)
            {
                dateSurcharge = DateTime.Now;
                chxDateSurcharge.Date = DateTime.Now;
            }

            Entente entFourn = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetEntenteParFourn(fournEnCours);
            if (entFourn == null)
            {
                entFourn = new(fournEnCours);
                entFourn.DateEntente = DateTime.Now;
                entFourn.AfficherProvision = chkAfficherEntente.Checked;
                entFourn.DetailEntente = txtDtlEntente.Text.Trim();
                entFourn.JourLivraison = txtJourLivraison.Text.Trim();
                // A zero surcharge is stored as 0, not null; on reload it shows as an empty box.
                entFourn.SurchargeAchat = surchargeAchat;
                entFourn.DateSurcharge = dateSurcharge;
                entFourn.Insert();
            }
            else
            {
                entFourn.DateEntente = DateTime.Now;
                entFourn.AfficherProvision = chkAfficherEntente.Checked;
                entFourn.DetailEntente = txtDtlEntente.Text.Trim();
                entFourn.JourLivraison = txtJourLivraison.Text.Trim();
                entFourn.SurchargeAchat = surchargeAchat;
                entFourn.DateSurcharge = dateSurcharge;
                entFourn.Update();
            }
            lblDerniereModif.Text = (Langue.IsAnglais() ? "Last modification : " : "Dernière modification : ")
                + DateTime.Now.ToShortDateString();
            isModify = false;
        }

        private void txtSurchargeAchat_Validating(object sender, CancelEventArgs e)
        {
            // Same normalization as txtPourcent_Validating: any input becomes a formatted number.
            var valeur = (float)Methodes.champDouble(txtSurchargeAchat.Text);
            txtSurchargeAchat.Text = valeur.ToString("F");
        }

        /// <summary>
        /// Asks for an effective date of today or later and writes it as the surcharge date of
        /// every ticked row's stored detail, using one open connection for all rows. Ticked
        /// categories that have no stored detail are skipped. Only the date column of the grid is
        /// refreshed.
        /// </summary>
        private void qitmAppliquerDateSurchargeAchat_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (fournEnCours <= 0)
            {
                string m = "Veuillez sélectionner un fournisseur";
                if (Langue.IsAnglais()) m = "Please select a supplier";
                MessageBox.Show(m, "Attention");
                return;
            }

            List<int> lignes = GetLignesSelectionnees();
            if (lignes.Count == 0)
            {
                string msgAucun = Langue.IsAnglais()
                    ? "Please select at least one category."
                    : "Veuillez sélectionner au moins une catégorie.";
                MessageBox.Show(msgAucun, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Demander la date effective
            DateTime dateEffective = DateTime.Today;
            // The prompt is built in code. Disposing the form also disposes the controls it holds,
            // including on the early return after a cancel.
            using (Form frmDate = new Form())
            {
                frmDate.Text = Langue.IsAnglais() ? "Surcharge effective date" : "Date d'entrée en vigueur de la surcharge";
                frmDate.FormBorderStyle = FormBorderStyle.FixedDialog;
                frmDate.MaximizeBox = false;
                frmDate.MinimizeBox = false;
                frmDate.StartPosition = FormStartPosition.CenterParent;
                frmDate.Size = new Size(310, 150);

                Label lbl = new Label
                {
                    Text = Langue.IsAnglais() ? "Effective date :" : "Date d'entrée en vigueur :",
                    Location = new Point(12, 14),
                    AutoSize = true
                };
                DateTimePicker dtp = new DateTimePicker
                {
                    Value = DateTime.Today,
                    MinDate = DateTime.Today,
                    Format = DateTimePickerFormat.Short,
                    Location = new Point(12, 34),
                    Size = new Size(270, 22)
                };
                Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(130, 64), Size = new Size(70, 28) };
                Button btnAnnuler = new Button { Text = Langue.IsAnglais() ? "Cancel" : "Annuler", DialogResult = DialogResult.Cancel, Location = new Point(210, 64), Size = new Size(70, 28) };

                frmDate.Controls.AddRange(new Control[] { lbl, dtp, btnOk, btnAnnuler });
                // Enter confirms and Escape cancels.
                frmDate.AcceptButton = btnOk;
                frmDate.CancelButton = btnAnnuler;

                if (frmDate.ShowDialog(this) != DialogResult.OK) return;
                dateEffective = dtp.Value.Date;
            }

            MySqlConnector.MySqlCommand commande;
            Connexion conn = new Connexion(true);
            // The connection is opened once here and the same command is passed to every read and
            // update in the loop, then closed and disposed after the loop.
            conn.MySqlCommande.Connection.Open();
            commande = conn.MySqlCommande;

            foreach (int indexLigne in lignes)
            {
                int idCategorie = (int)dgvCategorie.Rows[indexLigne].Cells[0].Value;
                Entente.Detail detail = Singleton.GetInstance.GetDatabase2.GetProvisionTransport.GetDetail(commande, fournEnCours, idCategorie);
                if (detail == null) continue;

                detail.DateSurcharge = dateEffective;
                detail.Update(commande);

                dgvCategorie.Rows[indexLigne].Cells["ColDateSurcharge"].Value = dateEffective.ToShortDateString();
            }

            conn.MySqlCommande.Connection.Close();
            conn.Dispose();
        }

        /// <summary>
        /// Scales both provisions of each ticked row's stored detail by a percentage from an input
        /// dialog. An input of 5 gives a factor of 1.05 and -5 gives 0.95. Rows without a stored
        /// detail are skipped, and updated cells are reshaded by whether they are non-zero.
        /// </summary>
        private void qitmAugmenterDiminuerProvision_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (fournEnCours <= 0)
            {
                string m = "Veuillez sélectionner un fournisseur";
                if (Langue.IsAnglais()) m = "Please select a supplier";
                MessageBox.Show(m, "Attention");
                return;
            }

            List<int> lignes = GetLignesSelectionnees();
            if (lignes.Count == 0)
            {
                string msgAucun = Langue.IsAnglais()
                    ? "Please select at least one category."
                    : "Veuillez sélectionner au moins une catégorie.";
                MessageBox.Show(msgAucun, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            float pourcentage;
            using (frmInputBox dlg = new frmInputBox(
                Langue.IsAnglais() ? "Increase / Decrease provisions (%)" : "Augmenter / Diminuer les provisions (%)",
                Langue.IsAnglais() ? "Percentage (e.g. 5 or -5) :" : "Pourcentage (ex. 5 ou -5) :",
                "%",
                0,
                false))
            {
                dlg.ShowDialog(this);
                // A null answer means the dialog was dismissed without a value.
                if (!dlg.Answer.HasValue) return;
                pourcentage = (float)dlg.Answer.Value;
            }
            pourcentage = (pourcentage / 100) + 1;

            MySqlConnector.MySqlCommand commande;
            Connexion conn = new Connexion(true);
            conn.MySqlCommande.Connection.Open();
            commande = conn.MySqlCommande;

            foreach (int indexLigne in lignes)
            {
                int idCategorie = (int)dgvCategorie.Rows[indexLigne].Cells[0].Value;
                Entente.Detail detail = Singleton.GetInstance.GetDatabase2.GetProvisionTransport.GetDetail(commande, fournEnCours, idCategorie);
                if (detail == null) continue;

                detail.ProvisionFixe *= pourcentage;
                detail.ProvisionUnitaire *= pourcentage;
                detail.Update(commande);

                dgvCategorie.Rows[indexLigne].Cells[3].Value = detail.ProvisionUnitaire.ToString("C");
                dgvCategorie.Rows[indexLigne].Cells[3].Style.BackColor = detail.ProvisionUnitaire != 0 ? SystemColors.InactiveCaption : SystemColors.Window;
                dgvCategorie.Rows[indexLigne].Cells[4].Value = detail.ProvisionFixe.ToString("C");
                dgvCategorie.Rows[indexLigne].Cells[4].Style.BackColor = detail.ProvisionFixe != 0 ? SystemColors.InactiveCaption : SystemColors.Window;
            }

            conn.MySqlCommande.Connection.Close();
            conn.Dispose();
        }

        /// <summary>
        /// Sets the same surcharge on each ticked row's detail, creating the detail when the
        /// category has none, over one shared connection. A negative input becomes 0, and 3 is
        /// stored as 0.03. New details are dated now; existing ones keep a date of today or later,
        /// as in CellEndEdit.
        /// </summary>
        private void qitmAppliquerSurchargeAchat_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (fournEnCours <= 0)
            {
                string m = "Veuillez sélectionner un fournisseur";
                if (Langue.IsAnglais()) m = "Please select a supplier";
                MessageBox.Show(m, "Attention");
                return;
            }

            List<int> lignes = GetLignesSelectionnees();
            if (lignes.Count == 0)
            {
                string msgAucun = Langue.IsAnglais()
                    ? "Please select at least one category."
                    : "Veuillez sélectionner au moins une catégorie.";
                MessageBox.Show(msgAucun, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            float surcharge;
            using (frmInputBox dlg = new frmInputBox(
                Langue.IsAnglais() ? "Apply purchase surcharge (%)" : "Appliquer la surcharge d'achat (%)",
                Langue.IsAnglais() ? "Surcharge percentage :" : "Pourcentage de surcharge :",
                "%",
                0,
                false))
            {
                dlg.ShowDialog(this);
                if (!dlg.Answer.HasValue) return;
                surcharge = (float)dlg.Answer.Value;
                if (surcharge < 0) surcharge = 0;
            }

            // Taux normalisé : valeur / 100
            decimal surchargeNormalisee = (decimal)surcharge / 100;

            MySqlConnector.MySqlCommand commande;
            Connexion conn = new Connexion(true);
            conn.MySqlCommande.Connection.Open();
            commande = conn.MySqlCommande;

            foreach (int indexLigne in lignes)
            {
                int idCategorie = (int)dgvCategorie.Rows[indexLigne].Cells[0].Value;

                Entente.Detail detail = Singleton.GetInstance.GetDatabase2.GetProvisionTransport.GetDetail(commande, fournEnCours, idCategorie);
                if (detail == null)
                {
                    detail = new(fournEnCours, idCategorie);
                    detail.SurchargeAchat = surchargeNormalisee;
                    detail.DateSurcharge = DateTime.Now;
                    detail.Insert(commande);
                }
                else
                {
                    detail.SurchargeAchat = surchargeNormalisee;
                    if (DateTime.Now.Date > detail.DateSurcharge) detail.DateSurcharge = DateTime.Now;
                    detail.Update(commande);
                }

                // The history icon also needs a non-zero rate, while the calendar icon only needs
                // a stored rate.
                dgvCategorie.Rows[indexLigne].Cells["ColSurcharge"].Value =
                    detail.SurchargeAchat.HasValue ? detail.SurchargeAchat.Value.ToString("P2") : string.Empty;
                dgvCategorie.Rows[indexLigne].Cells["ColSurcharge"].Style.BackColor =
                    detail.SurchargeAchat.HasValue ? SystemColors.InactiveCaption : SystemColors.Window;
                dgvCategorie.Rows[indexLigne].Cells["ColDateSurcharge"].Value = detail.DateSurcharge.ToShortDateString();
                dgvCategorie.Rows[indexLigne].Cells["ColCalendrierSurcharge"].Value =
                    detail.SurchargeAchat.HasValue ? ColCalendrierSurcharge.Image : null;
                dgvCategorie.Rows[indexLigne].Cells["ColHistorique"].Value =
                    (detail.SurchargeAchat.HasValue && detail.SurchargeAchat.Value != 0) ? ColHistorique.Image : null;
            }

            conn.MySqlCommande.Connection.Close();
            conn.Dispose();
        }

        #endregion

        /// <summary>
        /// One entry of the supplier list. NumeroFournisseur becomes the item text used for the
        /// later lookup, IdFournisseur goes into the item Name, and ContientEntente shades
        /// suppliers that already have an agreement.
        /// </summary>
        public class FournEntente
        {
            public int IdFournisseur { get; set; }
            public string NumeroFournisseur { get; set; }
            public string NomFournisseur { get; set; }
            public bool ContientEntente { get; set; }
        }
    }
}
