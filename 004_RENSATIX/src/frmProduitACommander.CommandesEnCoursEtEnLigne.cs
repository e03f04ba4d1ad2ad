/*
 * Loads supplier orders in progress and online orders into two grids, and fills in each order's
 * remote status on a background task. Each load rebuilds a shared list field and adds that many
 * rows to its grid. It then passes a copy of the list to a Task that queries each order's status
 * and writes results back under lock(token). The task stops as soon as the shared list no longer
 * matches its copy, and it redraws the grid through BeginInvoke. Text-box edits are delayed by one
 * shared System.Threading.Timer that later reloads on the UI thread, and a purchase-order form can
 * be opened from selected products.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Qios.DevSuite.Components;
using RENSATIX.CatalalogueProduitFournisseur;
using static RENSATIX.Comptabilite.Fournisseur;
using RENSATIX.Entites;
using static RENSATIX.Entites.ECommerce;

namespace RENSATIX
{
    public partial class frmProduitACommander : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Methods

        /// <summary>
        /// Rebuilds the supplier-order grid, optionally re-querying the database, and keeps the
        /// user's selected row and scroll position when they still fit the new row count.
        /// </summary>
        private void ChargerTblCommandeEnCours(bool GetFromDB)
        {
            // AppStarting is the arrow-with-hourglass cursor; it is set back to Default at the end
            // of the method.
            this.Cursor = Cursors.AppStarting;

            // -1 means "nothing to restore"; both values are read before Rows.Clear resets them.
            int currentRowIndex = -1;
            int FirstDisplayedRow = -1;

            if (dgvCommande.CurrentCell != null) currentRowIndex = dgvCommande.CurrentCell.RowIndex;
            if (dgvCommande.FirstDisplayedScrollingRowIndex >= 0) FirstDisplayedRow = dgvCommande.FirstDisplayedScrollingRowIndex;
            dgvCommande.Rows.Clear();

            // With GetFromDB false, the existing lstCommandeEnCours is shown again as it is, with
            // no filtering or re-sorting.
            if (GetFromDB)
            {
                lstCommandeEnCours = new List<CommandeFournisseur>();
                CommandeFournisseur.StatutCommande? strStatutCom = null;
                // A negative SelectedValue in the status combo means no status filter, so
                // strStatutCom stays null.
                if (Convert.ToInt32(cmbStatutComm.SelectedValue) >= 0) strStatutCom = (CommandeFournisseur.StatutCommande)Convert.ToInt32(cmbStatutComm.SelectedValue);
                DateTime? DateLivraisonDebut = null;
                DateTime? DateLivraisonFin = null;
                // A date bound is used only when its text box holds text; otherwise it stays null
                // and that side of the range is left open.
                if (!string.IsNullOrWhiteSpace(dtpReceptionDu.txtDate.Text)) DateLivraisonDebut = dtpReceptionDu.Date;
                if (!string.IsNullOrWhiteSpace(dtpReceptionAu.txtDate.Text)) DateLivraisonFin = dtpReceptionAu.Date;

                lstCommandeEnCours = Singleton.GetInstance.GetDatabase.GetCommande.GetLstCommandesEnCours(txtFournisseurComm.Text, txtNumeroCommande.Text.Trim(), txtReferenceFournisseur.Text.Trim(), chkExclureCommandeConfirme.Checked, chkSeulementSynchronise.Checked, strStatutCom, DateLivraisonDebut, DateLivraisonFin, Langue.IsAnglais());
                // The same status filter is applied again on the returned list, so only orders
                // whose status equals the combo value remain.
                if (Convert.ToInt32(cmbStatutComm.SelectedValue) >= 0)
                {
                    lstCommandeEnCours.RemoveAll(t => (int)t.StatutDeLaCommande != Convert.ToInt32(cmbStatutComm.SelectedValue));
                }

                //Trier avec le statut attente en premier
                List<CommandeFournisseur> lstAttenteTmp = lstCommandeEnCours.FindAll(t => t.StatutDeLaCommande == CommandeFournisseur.StatutCommande.enattente);
                // Each sort pass pulls one group out with FindAll, removes it and inserts it at
                // index 0, keeping the group's internal order; the last pass therefore ends up on
                // top.
                lstCommandeEnCours.RemoveAll(t => t.StatutDeLaCommande == CommandeFournisseur.StatutCommande.enattente);
                lstCommandeEnCours.InsertRange(0, lstAttenteTmp);

                //Trier avec requete pour modification en premier
                List<CommandeFournisseur> lstRequeteModifTmp = lstCommandeEnCours.FindAll(t => CommandeFournisseur.ContientDemandeModification(DetailCommande.DemandeModification.StatutDemande.demandemodification, t.DemandeModificationString) || CommandeFournisseur.ContientDemandeModification(DetailCommande.DemandeModification.StatutDemande.demandeannulation, t.DemandeModificationString));
                // An order with either a modification request or a cancellation request belongs to
                // this group, even if it was already moved up as a waiting order.
                lstCommandeEnCours.RemoveAll(t => CommandeFournisseur.ContientDemandeModification(DetailCommande.DemandeModification.StatutDemande.demandemodification, t.DemandeModificationString) || CommandeFournisseur.ContientDemandeModification(DetailCommande.DemandeModification.StatutDemande.demandeannulation, t.DemandeModificationString));
                lstCommandeEnCours.InsertRange(0, lstRequeteModifTmp);

                //Trier avec requete pour modification refusee en premier
                List<CommandeFournisseur> lstRequeteModifRefuseeTmp = lstCommandeEnCours.FindAll(t => CommandeFournisseur.ContientDemandeModification(DetailCommande.DemandeModification.StatutDemande.modificationrejette, t.DemandeModificationString) || CommandeFournisseur.ContientDemandeModification(DetailCommande.DemandeModification.StatutDemande.annulationrejette, t.DemandeModificationString));
                lstCommandeEnCours.RemoveAll(t => CommandeFournisseur.ContientDemandeModification(DetailCommande.DemandeModification.StatutDemande.modificationrejette, t.DemandeModificationString) || CommandeFournisseur.ContientDemandeModification(DetailCommande.DemandeModification.StatutDemande.annulationrejette, t.DemandeModificationString));
                // Trace for [A plain, B enattente, C modification request, D rejected request]:
                // after pass 1 [B, A, C, D], after pass 2 [C, B, A, D], after pass 3 [D, C, B, A].
                lstCommandeEnCours.InsertRange(0, lstRequeteModifRefuseeTmp);

                // A fresh load always shows header lines, so RefreshVisuel hides the detail-only
                // columns.
                modeencours = ModeTransaction.entete;
                RefreshVisuel();
            }

            if (lstCommandeEnCours.Count > 0)
            {
                // Adds one row per order in a single call; the rows line up by index with
                // lstCommandeEnCours.
                dgvCommande.Rows.Add(lstCommandeEnCours.Count);
                // The background task gets a copy of the list. The original can be replaced by a
                // reload while the task runs, and a mismatch between the two tells the task
                // to stop.
                List<CommandeFournisseur> commandes = lstCommandeEnCours.GetRange(0, lstCommandeEnCours.Count);

                // Remote supplier statuses are fetched only when one of the two catalogue modules
                // is active; otherwise rows keep their stored status.
                if (Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Singleton.GetInstance.GetModuleCatalogueInterneActif)
                {
                    // The task is not awaited, so the grid is shown at once and later redrawn by
                    // the task when its statuses are in.
                    Task.Run(() => SetStatutCommandeFournisseur(commandes));
                }
                dgvCommande.ClearSelection();
            }

            // The old row index is reused only if it still exists in the reloaded grid; otherwise
            // the selection is cleared.
            if (currentRowIndex >= 0 && currentRowIndex < dgvCommande.RowCount)
            {
                // Any exception from selecting the cell or setting the scroll index is ignored, so
                // a failed restore leaves the grid as it is.
                try
                {
                    dgvCommande.Rows[currentRowIndex].Cells[0].Selected = true;
                    dgvCommande.FirstDisplayedScrollingRowIndex = FirstDisplayedRow >= 0 ? FirstDisplayedRow : currentRowIndex;
                }
                catch (Exception)
                {
                }
            }
            else dgvCommande.ClearSelection();

            // Reruns the form's size-changed handler with null arguments so the layout is
            // recalculated after the row count changed.
            this.frmProduitACommander_SizeChanged(null, null);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs on a worker thread. Only header lines that have a distributor order id and a
        /// configured supplier, with an activation key or of type fenvevio, are queried. Writes go
        /// into the shared list under the token lock.
        /// </summary>
        private void SetStatutCommandeFournisseur(List<CommandeFournisseur> commandes)
        {
            // The supplier catalogue configuration is read once per run and then looked up in
            // memory for each order.
            List<CatalogueFournisseur> lstCatalogue = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstConfigurationCatalogueFournisseur();
            foreach (CommandeFournisseur comm in commandes)
            {
                if (string.IsNullOrWhiteSpace(comm.OrderId_Distributeur) || comm.TypeDeLigne != CommandeFournisseur.TypeLigne.entete) continue;

                CatalogueFournisseur fournisseur = lstCatalogue.Find(c => c.IdFournisseur == comm.IdFournisseur);
                if (fournisseur == null || (fournisseur.TypeFournisseur != CatalogueFournisseur.FournisseurType.fenvevio && string.IsNullOrWhiteSpace(fournisseur.CleActivation))) continue;

                // Convert.ToInt32 throws on a non-numeric OrderId_Distributeur, and with no catch
                // here that ends the task for all remaining orders.
                string strStatus = CatalogueProduit.GetStatutCommande(fournisseur.TypeFournisseur, Convert.ToInt32(comm.OrderId_Distributeur), fournisseur, Langue.IsAnglais());
                CommandeFournisseur.StatutCommande? statut = null;
                if (!string.IsNullOrWhiteSpace(strStatus))
                {
                    // If the remote text can't be mapped to a local status, statut stays null and
                    // the raw remote text is still stored as StatutFournisseur.
                    statut = CommandeFournisseur.GetStatutCommandeFournisseurParDescription(strStatus);
                    if (statut.HasValue)
                    {
                        // A remote enattente or envoyenonconfirme on a locally confirmed order is
                        // ignored: the status text is emptied and the local status is kept.
                        if ((statut.Value == CommandeFournisseur.StatutCommande.enattente || statut.Value == CommandeFournisseur.StatutCommande.envoyenonconfirme) && comm.Confirme)
                        {
                            strStatus = string.Empty;
                            statut = null;
                        }
                        else if (statut.Value == CommandeFournisseur.StatutCommande.enattente && comm.StatutDeLaCommande == CommandeFournisseur.StatutCommande.envoyenonconfirme)
                        {
                            strStatus = string.Empty;
                            statut = null;
                        }
                        else if (comm.StatutDeLaCommande == CommandeFournisseur.StatutCommande.avisera || comm.StatutDeLaCommande == CommandeFournisseur.StatutCommande.backorder || comm.StatutDeLaCommande == CommandeFournisseur.StatutCommande.reservefournisseur)
                        {
                            statut = null;
                            strStatus = string.Empty;
                        }
                        else strStatus = CommandeFournisseur.TypeStatutCommandeToString(statut.Value, Langue.IsAnglais());
                    }
                }

                if (lstCommandeEnCours != null)
                {
                    bool listeCourante = false;
                    // token is the same lock that ChargerTblCommandeEnLigne holds while it
                    // rebuilds its list.
                    lock (token)
                    {
                        // A different count or a different order at the copy's index means the
                        // grid was reloaded since the copy was taken. Indexes from the copy would
                        // then point to the wrong orders, so nothing is written and the loop stops.
                        listeCourante = lstCommandeEnCours.Count == commandes.Count && ReferenceEquals(lstCommandeEnCours[commandes.IndexOf(comm)], comm);
                        if (listeCourante)
                        {
                            lstCommandeEnCours[commandes.IndexOf(comm)].StatutFournisseur = strStatus;
                            // StatutFournisseur is always overwritten, even with an empty string,
                            // but StatutDeLaCommande changes only when a status was kept.
                            if (statut.HasValue) lstCommandeEnCours[commandes.IndexOf(comm)].StatutDeLaCommande = statut.Value;
                        }
                    }
                    // Breaking outside the lock stops the whole run, since every later index would
                    // also refer to a replaced list.
                    if (!listeCourante) break;
                }
            }
            // The task runs off the UI thread, so the redraw is posted with BeginInvoke; without a
            // window handle BeginInvoke can't be used and no redraw is requested.
            if (dgvCommande.IsHandleCreated)
            {
                dgvCommande.BeginInvoke(new Action(() =>
                {
                    dgvCommande.Refresh();
                }));
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Disposing the timer first stops its period from firing
        /// again, so each pause in typing gives a single reload.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        /// <summary>
        /// Same as TimerElapsed, but for the online-orders keyword box.
        /// </summary>
        private void TimerElapsedEnLigne(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReportEnLigne();
        }

        /// <summary>
        /// Both text-change handlers and both elapsed callbacks share this one timer field, so a
        /// new edit in either box cancels the other box's pending reload.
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
        /// Returns at once if the form is closed or has no handle, since Invoke would fail;
        /// otherwise it blocks the timer thread until the reload finishes on the UI thread.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            if (IsDisposed || !IsHandleCreated) return;
            Invoke(new Action(() =>
            {
                // Only the visible tab is reloaded, always from the database; on other tabs the
                // current mode chooses between the order list and the transfer list.
                if (qTabControl1.SelectedTab == tabCommandeRecu)
                {
                    ChargerTblCommandeRecus(true);
                }
                else if (qTabControl1.SelectedTab == tabCommandeFournisseur)
                {
                    ChargerTblCommandeEnCours(true);
                }
                else
                {
                    if (mode == Mode.ACommander) ChargerTblCommande(true);
                    else if (mode == Mode.ATransferer) ChargerTblTransfert(true);
                }
            }));
        }

        /// <summary>
        /// Reloads the online grid with loadFromDB false, so only the keyword filter is applied
        /// again to the cached list, with no new query.
        /// </summary>
        private void CheckSyntaxAndReportEnLigne()
        {
            if (IsDisposed || !IsHandleCreated) return;
            Invoke(new Action(() =>
            {
                ChargerTblCommandeEnLigne(false, new Parametre());
            }));
        }

        /// <summary>
        /// Restarts the delay on each edit; the reload runs VALIDATION_DELAY ms after the last
        /// keystroke. Edits made while the box lacks focus are ignored.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            var textbox = sender as TextBox;
            if (!textbox.ContainsFocus)
                return;

            DisposeTimer();

            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        /// <summary>
        /// Same delay logic as TextChangedEvent, but the timer reloads the online-orders grid.
        /// </summary>
        private void TextChangedEventEnLigne(object sender, EventArgs e)
        {
            var textbox = sender as TextBox;
            if (!textbox.ContainsFocus)
                return;

            DisposeTimer();

            timer = new System.Threading.Timer(TimerElapsedEnLigne, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        /// <summary>
        /// Builds an unsaved supplier order from the selected product lines and opens it in a
        /// purchase-order form. The transaction, the comment and the request id all come from the
        /// first element, so an empty list throws.
        /// </summary>
        private void CreerBonDeCommande(List<Entites.Transaction.ProduitACommander> lstProduitAComm)
        {
            List<Transaction.Detail> lstDtlTransac;
            CommandeFournisseur cmdFourn;
            frmBonDeCommande frm = null;

            using (Connexion helper = new Connexion(true))
            {
                // One connection is opened explicitly and shared by all reads below; it is closed
                // before the form is created.
                helper.MySqlCommande.Connection.Open();

                // The product's Reference is parsed as an integer transaction reference; a
                // non-numeric value throws.
                Transaction transaction = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParRef(helper.MySqlCommande, Convert.ToInt32(lstProduitAComm[0].Reference));
                string commentaire = string.Empty;
                RENSATIX.Entites.Transaction.ProduitACommander produitACommander = null;
                // The comment comes from the header line of the same request, searched first in
                // lstProduitACommander and then in lstAReserveChezFourn; with no header found it
                // stays empty.
                if (lstProduitACommander != null) produitACommander = lstProduitACommander.Find(p => p.IdDemande == lstProduitAComm[0].IdDemande && p.TypeDeLigne == RENSATIX.Entites.Transaction.ProduitACommander.TypeLigne.entete);
                if (produitACommander == null && lstAReserveChezFourn != null) produitACommander = lstAReserveChezFourn.Find(p => p.IdDemande == lstProduitAComm[0].IdDemande && p.TypeDeLigne == RENSATIX.Entites.Transaction.ProduitACommander.TypeLigne.entete);
                if (produitACommander != null) commentaire = produitACommander.Commentaire;
                Entites.Parametre.Comptabilite paramCompta = new Entites.Parametre.Comptabilite(helper.MySqlCommande);
                cmdFourn = new CommandeFournisseur();

                cmdFourn.Date = DateTime.Now;
                cmdFourn.IdGrTaxes = Singleton.GetInstance.Parametre.NoGroupeTaxeDefaut;
                cmdFourn.IdTransaction = transaction.IdTransaction;
                cmdFourn.ReferenceRensatix = transaction.Reference;
                cmdFourn.Commentaire = commentaire;
                cmdFourn.IdDevise = paramCompta.IdDeviseDefaut;
                // A branch configured for orders (id > 0) takes precedence over the transaction's
                // own branch.
                if (Singleton.GetInstance.Parametre.IdSuccursaleCommande > 0) cmdFourn.IdSuccursale = Singleton.GetInstance.Parametre.IdSuccursaleCommande;
                else cmdFourn.IdSuccursale = transaction.IdSuccursale;

                lstDtlTransac = new List<Transaction.Detail>();

                // One detail query per selected product line, in the order of the list.
                lstProduitAComm.ForEach(p => lstDtlTransac.Add(Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(helper.MySqlCommande, p.IdLigneTransaction)));

                helper.MySqlCommande.Connection.Close();
            }

            // The form opens as a non-modal MDI child of this form's parent and receives the order
            // and its detail lines.
            frm = new frmBonDeCommande(cmdFourn, frmBonDeCommande.Provenance.externe, lstDtlTransac);
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }

        /// <summary>
        /// Rebuilds the online-order grid. With loadFromDB it queries pending orders and applies
        /// the status checkboxes; then it always applies the keyword filter to the cached list and
        /// starts the status task.
        /// </summary>
        private void ChargerTblCommandeEnLigne(bool loadFromDB, Parametre param)
        {
            this.Cursor = Cursors.AppStarting;

            dgvEnLigne.Rows.Clear();

            // The whole rebuild holds token, so a status task still writing to the old list waits,
            // and once the new list is in place its staleness check fails.
            lock (token)
            {
                if (loadFromDB)
                {
                    var sync = new ShopifySync.Synchronisation(Util.GetConnectionString(), Util.IdClientRensatix);
                    var shopifyParam = sync.GetParametreEnLigne();
                    // Orders are sorted by Date, oldest first, before any exclusion is applied.
                    lstCommandesEnLigne = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetLstPendingOrder(param, shopifyParam, chkExclureEnLigneComplete.Checked).OrderBy(o => o.Date).ToList();
                    // FulfillementStatus holds the literal string "null" for unfulfilled orders,
                    // as the mapping in SetStatutCommandeEnLigne shows.
                    if (chkExclureEnLigneEnAttente.Checked) lstCommandesEnLigne.RemoveAll(c => c.FulfillementStatus == "null");
                    if (chkExclureEnLigneEnCours.Checked) lstCommandesEnLigne.RemoveAll(c => c.FulfillementStatus == "processing");
                    if (chkExclureEnLigneAnnule.Checked) lstCommandesEnLigne.RemoveAll(c => c.FulfillementStatus == "restocked");
                    // lstCommandesEnLigneGlobal keeps the list filtered by checkboxes only;
                    // keyword filtering always starts again from it.
                    lstCommandesEnLigneGlobal = lstCommandesEnLigne;
                }

                // Repiger pour faire le filtre du texte
                lstCommandesEnLigne = lstCommandesEnLigneGlobal;

                if (!string.IsNullOrWhiteSpace(txtMotsCles.Text) && lstCommandesEnLigneGlobal != null)
                {
                    // Splitting on single spaces can yield empty tokens; an escaped empty pattern
                    // matches every string, so extra spaces filter nothing out.
                    string[] listeMotsCles = txtMotsCles.Text.Split(' ');

                    foreach (string keyword in listeMotsCles)
                    {
                        // Regex.Escape makes each keyword match literally. Keywords combine with
                        // AND, fields with OR: "dupont 514" keeps an order only if some field
                        // contains "dupont" and some field contains "514", ignoring case.
                        string pattern = Regex.Escape(keyword);
                        lstCommandesEnLigne = lstCommandesEnLigne.Where(h =>
                            Regex.IsMatch(h.Adresse ?? string.Empty, pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant) ||
                            Regex.IsMatch(h.Courriel ?? string.Empty, pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant) ||
                            Regex.IsMatch(h.Client ?? string.Empty, pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant) ||
                            Regex.IsMatch(h.Numero ?? string.Empty, pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant) ||
                            Regex.IsMatch(h.Telephone ?? string.Empty, pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant) ||
                            Regex.IsMatch(h.Marchand ?? string.Empty, pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant) ||
                            Regex.IsMatch(h.VilleMarchand ?? string.Empty, pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant) ||
                            Regex.IsMatch(h.MethodeExpedition ?? string.Empty, pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant)).ToList();
                    }
                }

                if (lstCommandesEnLigne != null && lstCommandesEnLigne.Count > 0)
                {
                    dgvEnLigne.Rows.Add(lstCommandesEnLigne.Count);
                    // The status task gets a copy; a later rebuild replaces lstCommandesEnLigne,
                    // which the task detects and then stops.
                    List<CommandeEnLigne> commandes = lstCommandesEnLigne.GetRange(0, lstCommandesEnLigne.Count);
                    Task.Run(() => SetStatutCommandeEnLigne(commandes));
                    dgvEnLigne.ClearSelection();
                    // The tab shows a warning icon whenever at least one online order is listed,
                    // and none when the list is empty.
                    tabEnLigne.Image = RENSATIX.Properties.Resources.exclamationico.ToBitmap();
                }
                else tabEnLigne.Image = null;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Switches between two sets of controls: true shows the ribbon items and the first two
        /// panels and hides the third; false does the reverse.
        /// </summary>
        private void ChangeFieldsVisibleState(bool state)
        {
            qitmImprimer.Visible = state;
            qitmItemNonDispo.Visible = state;
            qitmViderEcran.Visible = state;
            customPanel1.Visible = state;
            customPanel2.Visible = state;
            customPanel3.Visible = !state;
            qitmCreerBonCommande.Visible = state;
        }

        /// <summary>
        /// Visits only header lines with a positive transaction id, reading for each the last email
        /// sent for that transaction.
        /// </summary>
        private void SetStatutLivraisonPourCommandeEnLigne(List<Order> lstCommandes)
        {
            foreach (Order h in lstCommandes.FindAll(c => c.TypeDeLigne == Order.TypeLigne.entete))
            {
                if (h.RensatixTransactionID <= 0) continue;

                Entites.SuiviTransaction.Entete suivi = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierCourrielEnvoye(h.RensatixTransactionID);
            }
        }

        /// <summary>
        /// Runs on a worker thread with one connection open for the whole loop. It maps each
        /// order's fulfilment string to a status, works out a label and delivery date, and copies
        /// them into the shared list.
        /// </summary>
        private void SetStatutCommandeEnLigne(List<CommandeEnLigne> commandes)
        {
            using (var helper = new Connexion(true))
            {
                helper.MySqlCommande.Connection.Open();
                foreach (CommandeEnLigne c in commandes)
                {
                    int idTransaction = 0;
                    // A FulfillementStatus outside these five strings leaves c.Status as it was.
                    switch (c.FulfillementStatus)
                    {
                        case "fulfilled":
                            c.Status = CommandeEnLigne.Processus.fulfilled;
                            break;
                        case "partial":
                            c.Status = CommandeEnLigne.Processus.partiallyFulfilled;
                            break;
                        case "null":   // Pas vraiment null mais egal a null en string
                            c.Status = CommandeEnLigne.Processus.unfulfilled;
                            break;
                        case "processing":
                            c.Status = CommandeEnLigne.Processus.processing;
                            break;
                        case "restocked":
                            c.Status = CommandeEnLigne.Processus.canceled;
                            break;
                    }
                    bool aucunNotificationEnvoyee = false;

                    // When GetSiegeSolvariaActif is set, no transaction lookup or label is done;
                    // idTransaction stays 0 and is written back as 0.
                    if (!Singleton.GetInstance.GetSiegeSolvariaActif)
                    {
                        idTransaction = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetIdtransactionParShopifyID(c.ShopifyOrder.id);

                        // For orders in processing, the label comes from the transaction's
                        // delivery statuses instead of the plain processus name.
                        if (c.Status == CommandeEnLigne.Processus.processing)
                        {
                            TypeEntite statutTransaction = null;
                            DateTime dtLivraison = DateTime.Now;
                            List<KeyValuePair<int, DateTime>> lstIdStatutLivraison = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstIdStatutParTransaction(helper.MySqlCommande, idTransaction);
                            // The first pair is taken as is. A later pair replaces it if its date
                            // is today or later and it is earlier than the current one, or the
                            // current status is numbered 5 or 6. A pair at or after the current
                            // date also replaces a 5 or 6. Today D, pairs (s1, D+3), (s2, D+1),
                            // (s3, D-2): s2 replaces s1, s3 is skipped, result s2 at D+1.
                            foreach (var pair in lstIdStatutLivraison)
                            {
                                // An id missing from LstStatutInstallation gives null; if that
                                // null is chosen, the next pair is handled as if it were the
                                // first.
                                var statutInstall = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == pair.Key);
                                if (statutTransaction == null)
                                {
                                    statutTransaction = statutInstall;
                                    dtLivraison = pair.Value;
                                }
                                else if (((pair.Value.Date < dtLivraison.Date) || (statutTransaction.Numero == 5 || statutTransaction.Numero == 6)) && pair.Value.Date >= DateTime.Now.Date)
                                {
                                    statutTransaction = statutInstall;
                                    dtLivraison = pair.Value;
                                }
                                else if ((statutTransaction.Numero == 5 || statutTransaction.Numero == 6) && pair.Value.Date >= dtLivraison.Date)
                                {
                                    statutTransaction = statutInstall;
                                    dtLivraison = pair.Value;
                                }
                            }
                            // With no delivery status found, the label falls back to the
                            // upper-cased processus name, and DateLivraison keeps its previous
                            // value.
                            if (statutTransaction != null)
                            {
                                c.StrStatus = Langue.IsAnglais() ? statutTransaction.DescriptionAn : statutTransaction.DescriptionFr;
                                c.DateLivraison = dtLivraison;
                            }
                            else c.StrStatus = CommandeEnLigne.ProcessusToString(c.Status).ToUpper();
                        }
                        else c.StrStatus = CommandeEnLigne.ProcessusToString(c.Status).ToUpper();
                    }
                    // The same staleness check as for supplier orders applies here: a reload in
                    // the meantime means nothing is written and the loop stops.
                    if (lstCommandesEnLigne != null)
                    {
                        bool listeCourante = false;
                        lock (token)
                        {
                            // Same staleness guard as for supplier orders: a reload in the
                            // meantime changes the count or the order at the copy's index, so
                            // nothing is written and the task stops.
                            listeCourante = lstCommandesEnLigne.Count == commandes.Count && ReferenceEquals(lstCommandesEnLigne[commandes.IndexOf(c)], c);
                            if (listeCourante)
                            {
                                lstCommandesEnLigne[commandes.IndexOf(c)].IdTransaction = idTransaction;
                                lstCommandesEnLigne[commandes.IndexOf(c)].DateLivraison = c.DateLivraison;
                                lstCommandesEnLigne[commandes.IndexOf(c)].StrStatus = c.StrStatus;
                                lstCommandesEnLigne[commandes.IndexOf(c)].Status = c.Status;
                                lstCommandesEnLigne[commandes.IndexOf(c)].AucuneNotificationEnvoyee = aucunNotificationEnvoyee;
                                // ThreadCompleted is set only for orders actually written back,
                                // marking that this task has filled in their status.
                                lstCommandesEnLigne[commandes.IndexOf(c)].ThreadCompleted = true;
                            }
                        }
                        if (!listeCourante) break;
                    }
                }
                helper.MySqlCommande.Connection.Close();
                helper.Dispose();
            }

            // Posts the redraw to the UI thread, only when the grid has a window handle.
            if (dgvEnLigne.IsHandleCreated)
            {
                dgvEnLigne.BeginInvoke(new Action(() =>
                {
                    dgvEnLigne.Refresh();
                }));
            }
        }

        /// <summary>
        /// A checkbox change reloads the visible tab from the database; other tabs are not
        /// reloaded.
        /// </summary>
        private void CheckChangedEvent(object sender, EventArgs e)
        {
            if (qTabControl1.SelectedTab == tabEnLigne)
            {
                ChargerTblCommandeEnLigne(true, new Parametre());
            }
            else if (qTabControl1.SelectedTab == tabCommandeFournisseur)
            {
                ChargerTblCommandeEnCours(true);
            }
        }

        /// <summary>
        /// In header mode the quantity and delivery columns of the visible grid are hidden; in
        /// detail mode the header becomes "Supplier / Item" or "Customer / Item" and the quantity
        /// columns are shown. The language decides the header text.
        /// </summary>
        private void RefreshVisuel()
        {
            if (qTabControl1.SelectedTab == tabCommandeFournisseur)
            {
                if (modeencours == ModeTransaction.entete)
                {
                    if (Langue.IsAnglais()) ColFournComm.HeaderText = "Supplier";
                    else ColFournComm.HeaderText = "Fournisseur";
                    ColQteComm.Visible = false;
                    ColModeLivraisonComm.Visible = false;
                    ColDateExpeditionComm.Visible = false;
                    ColQtePrixFournComm.Visible = false;
                }
                else
                {
                    if (Langue.IsAnglais()) ColFournComm.HeaderText = "Supplier / Item";
                    else ColFournComm.HeaderText = "Fournisseur / Produit";
                    ColQteComm.Visible = true;
                    ColDateExpeditionComm.Visible = true;
                    ColQtePrixFournComm.Visible = true;
                }
            }
            else if (qTabControl1.SelectedTab == tabCommandeRecu)
            {
                if (modeencours == ModeTransaction.entete)
                {
                    if (Langue.IsAnglais()) colClientCC.HeaderText = "Customer";
                    else colClientCC.HeaderText = "Client";
                    colQteCC.Visible = false;
                    colModeLivraisonCC.Visible = false;
                }
                else
                {
                    if (Langue.IsAnglais()) colClientCC.HeaderText = "Customer / Item";
                    else colClientCC.HeaderText = "Client / Produit";
                    colQteCC.Visible = true;
                    colModeLivraisonCC.Visible = true;
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// Closes the form from its ribbon menu item.
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        #endregion Methods
    }
}
