/*
 * Drives an activity dashboard: a virtual-mode grid of client activities and transactions that
 * match the header filters (user, client, reference, date range, transaction kind, category,
 * status, type, branch, hide-completed flag and an extra order-user login). Nearly every filter
 * handler ends in remplirTbl, which queries the database into lstTransactionActivite, adds that
 * many empty rows and lets dgvActivites_CellValueNeeded pull each cell from the list by row index,
 * so the list order is the display order. CellFormatting colours the flag column and marks
 * clickable category cells, and header clicks reload and then re-sort the list. Clicks on
 * reference, category or flag cells open the linked document or a note dialog, and the
 * todayImportant flag decides whether the next reload restores the colour/date ordering.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;

namespace RENSATIX.CRM
{
    public partial class frmActivite : QRibbonForm
    {
        /// <summary>
        /// Mixed list of Comptabilite.Client.Activite and Transaction objects. Row i of the virtual
        /// grid displays element i, so reordering or replacing this list changes what the grid
        /// paints on its next redraw. Every grid handler checks the row index against Count before
        /// reading from it.
        /// </summary>
        private List<object> lstTransactionActivite;

        /// <summary>
        /// Client chosen in txtClient and set only by txtClient_Validating; null means remplirTbl
        /// sends a null client number to the query.
        /// </summary>
        private Client clientEnCours;
        /// <summary>
        /// User chosen in txtUsager and set by txtUsager_Validating; null makes remplirTbl send
        /// user id 0.
        /// </summary>
        private Usager usagerEnCours;
        /// <summary>
        /// When true, remplirTbl reorders the loaded list by colour and then due date. A header
        /// click sets it to false so that the column sort survives its own reload. Opening a
        /// document, completing a note or refreshing sets it back to true.
        /// </summary>
        private bool todayImportant;

        /// <summary>
        /// Last dates accepted by the two date pickers. The DateValide handlers compare the new
        /// date against these, so a reload happens only when the calendar date really changed.
        /// </summary>
        private DateTime currentDateDu;
        private DateTime currentDateAu;
        /// <summary>
        /// Underlined font built once in Chargement and reused by CellFormatting for the category
        /// cells that react to a click.
        /// </summary>
        private Font catFont;

        /// <summary>
        /// Login of an order-responsible user, set by txtUsager_Validating or by the extra-filter
        /// dialog. remplirTbl resolves it to a user id for the query and sends 0 when it is empty
        /// or unknown.
        /// </summary>
        private String UsagerCommande;

        public frmActivite()
        {
            // Order matters: the designer controls must exist before translation, and Chargement
            // fills the combos with their handlers detached. Only after that is the logged-in user
            // pushed through txtUsager_Validating, which performs the first database load.
            InitializeComponent();

            todayImportant = true;
            ChargerTraduction();
            Chargement();

            // load usager connecté au système
            txtUsager.Text = Auth.Usager.NomUsager;
            // txtUsager_Validating returns at once unless Modified is true. The flag is forced
            // here before the handler is called directly with null arguments.
            txtUsager.Modified = true;
            txtUsager_Validating(null, null);
        }

        /// <summary>
        /// Charger la langue selon la traduction sélectionné
        /// </summary>
        private void ChargerTraduction()
        {
            // Only English gets replacement text; otherwise the French captions from the designer
            // stay. Grid headers are looked up by column name, so renaming a column in the
            // designer requires the same change here.
            if (Langue.IsAnglais())
            {
                this.Text = "Activities dashboard";
                label2.Text = "Customer";
                label1.Text = "User";
                label5.Text = "Reference";
                label3.Text = "From";
                label4.Text = "To";
                rdnTous.Text = "All";
                rdnSoumission.Text = "Quotation";
                rdnBonVente.Text = "Purchase agreement";

                qitmFermer.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmRafraichir.Title = "Refresh";

                chkActiviteComplete.Text = "Hide completed and no further action activities";

                this.dgvActivites.Columns["ColReference"].HeaderText = "Ref.";
                this.dgvActivites.Columns["ColDateRequise"].HeaderText = "Activity date";
                this.dgvActivites.Columns["ColClient"].HeaderText = "Customer / Supplier";
                this.dgvActivites.Columns["ColDetails"].HeaderText = "Details";
                this.dgvActivites.Columns["ColCategorie"].HeaderText = "Category";
                this.dgvActivites.Columns["ColStatut"].HeaderText = "Status";
                this.dgvActivites.Columns["ColUsager"].HeaderText = "User";
                this.dgvActivites.Columns["ColRetard"].HeaderText = "Delay";
                this.ColTransaction.HeaderText = "Type";

                label7.Text = "Due today";
                label8.Text = "Overdue";
                label9.Text = "Coming";
                label10.Text = "Completed / No further action";

                label11.Text = "Branch";

                qitmPlusFiltre.Title = "Extra filter";
            }
        }

        /// <summary>
        /// Charger des derrénières données
        /// </summary>
        private void Chargement()
        {
            new EvenementControle(this).ActiverEntree(this.txtUsager, this.txtClient, this.chxDateAu.txtDate, this.chxDateDu.txtDate, this.txtReference);

            // The filter handlers are detached while data sources and default selections are set.
            // Assigning DataSource, SelectedValue or Checked raises these change events, and each
            // one would otherwise trigger its own database reload. They are reattached at the end
            // of this method.
            this.cmbCategorie.SelectedIndexChanged -= new System.EventHandler(this.cmbCategorie_SelectedIndexChanged);
            this.cmbStatut.SelectedIndexChanged -= new System.EventHandler(this.cmbStatut_SelectedIndexChanged);
            this.cmbType.SelectedIndexChanged -= new System.EventHandler(this.cmbType_SelectedIndexChanged);
            this.chkActiviteComplete.CheckedChanged -= new System.EventHandler(this.chkActiviteComplete_CheckedChanged);
            this.chxDateAu.DateValide -= new System.EventHandler(this.chxDateAu_DateValide);
            this.chxDateDu.DateValide -= new System.EventHandler(this.chxDateDu_DateValide);
            this.cmbSuccursale.SelectedIndexChanged -= new System.EventHandler(this.cmbSuccursale_SelectedIndexChanged);

            // The default window runs 30 days either side of now, keeping the time of day. For
            // example, a current day D gives a range of D-30 to D+30.
            DateTime dateToday = DateTime.Now;
            DateTime dateDefautDu = dateToday.AddDays(-30);
            DateTime dateDefautAu = dateToday.AddDays(30);

            this.chxDateAu.txtDate.Modified = false;
            this.chxDateAu.txtDate.Modified = false;

            this.chxDateDu.Date = dateDefautDu;
            this.chxDateAu.Date = dateDefautAu;
            // Seeding the stored dates with the picker values means the first DateValide event
            // reloads only on a real change.
            this.currentDateAu = chxDateAu.Date;
            this.currentDateDu = chxDateDu.Date;

            // font pour les catégories du dataGrid
            this.catFont = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline);

            #region Combobox : Catégorie

            // Each filter combo gets an ID/Description table. Its first row, (-1, empty text),
            // stands for no filter, and -1 is what remplirTbl passes for an empty selection.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");

            // row vide
            dt.Rows.Add(-1, "");

            // One row per Category enum member, with the display text that TypeCategory returns
            // for it.
            foreach (var item in Enum.GetValues(typeof(Comptabilite.Client.Activite.Category)).Cast<Comptabilite.Client.Activite.Category>())
            { dt.Rows.Add((int)item, Comptabilite.Client.Activite.TypeCategory(item)); }

            // config du cmbCat
            cmbCategorie.DisplayMember = "Description";
            cmbCategorie.ValueMember = "ID";

            // retirer les doublons
            dt.DefaultView.Sort = "Description";
            // ToTable(true) keeps distinct rows over both columns, in the view's Description
            // order. Only rows identical in both ID and text collapse, so two members sharing a
            // label stay separate. The empty-text row sorts first.
            dt = dt.DefaultView.ToTable(true);

            // remplir le cmbCat
            cmbCategorie.DataSource = dt;

            #endregion Combobox : Catégorie

            #region Combobox : Statut

            dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");

            // row vide
            dt.Rows.Add(-1, "");

            // Status rows are built the same way, with text from TypeStatut, and go through the
            // same distinct, sorted copy below.
            foreach (var item in Enum.GetValues(typeof(Comptabilite.Client.Activite.Status)).Cast<Comptabilite.Client.Activite.Status>())
            { dt.Rows.Add((int)item, Comptabilite.Client.Activite.TypeStatut(item)); }

            // config du cmbStatut
            cmbStatut.DisplayMember = "Description";
            cmbStatut.ValueMember = "ID";

            // retirer les doublons
            dt.DefaultView.Sort = "Description";
            dt = dt.DefaultView.ToTable(true);

            // remplir le cmbStatut
            cmbStatut.DataSource = dt;

            #endregion Combobox : Statut

            #region Combobox : Type

            dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");

            // row vide
            dt.Rows.Add(-1, "");

            foreach (var item in Enum.GetValues(typeof(Comptabilite.Client.Activite.TypeActivite)).Cast<Comptabilite.Client.Activite.TypeActivite>())
            {
                // The customer return-slip type appears in the type filter only when the
                // distributor module is active; every other type is always listed.
                if (!Singleton.GetInstance.GetModuleDistributeurActif
                    && item == Comptabilite.Client.Activite.TypeActivite.bonRetourClient)
                    continue;
                else dt.Rows.Add((int)item, Comptabilite.Client.Activite.TypeActiviteString(item));
            }

            // config du cmb
            cmbType.DisplayMember = "Description";
            cmbType.ValueMember = "ID";

            // retirer les doublons
            dt.DefaultView.Sort = "Description";
            dt = dt.DefaultView.ToTable(true);

            // remplir le cmbType
            cmbType.DataSource = dt;

            #endregion Combobox : Type

            // Hide-completed starts checked. The date panel is hidden below to match what
            // chkActiviteComplete_CheckedChanged would do, because that handler is detached at
            // this point.
            chkActiviteComplete.Checked = true;

            pnlDate.Visible = false;
            // Selecting -1 puts each filter combo on its empty row, so the first query has no
            // category, status or type filter.
            cmbType.SelectedValue = -1;
            cmbCategorie.SelectedValue = -1;
            cmbStatut.SelectedValue = -1;

            // The shared branch list is copied so that inserting the all-branches entry, number 0,
            // leaves the singleton's list unchanged. Selecting that entry sends branch 0 to the
            // query.
            List<Succursale> _lstvm = Singleton.GetInstance.LstSuccursales.GetRange(0, Singleton.GetInstance.LstSuccursales.Count); // copie de la liste
            _lstvm.Insert(0, new Succursale(0, Langue.IsAnglais() ? "All branches" : "Toutes les succursales"));
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DataSource = _lstvm;
            cmbSuccursale.SelectedValue = 0;

            // Handlers are reattached only after every default is in place, so none of the
            // assignments above caused a reload.
            this.chkActiviteComplete.CheckedChanged += new System.EventHandler(this.chkActiviteComplete_CheckedChanged);
            this.chxDateAu.DateValide += new System.EventHandler(this.chxDateAu_DateValide);
            this.chxDateDu.DateValide += new System.EventHandler(this.chxDateDu_DateValide);
            this.cmbCategorie.SelectedIndexChanged += new System.EventHandler(this.cmbCategorie_SelectedIndexChanged);
            this.cmbStatut.SelectedIndexChanged += new System.EventHandler(this.cmbStatut_SelectedIndexChanged);
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            this.cmbSuccursale.SelectedIndexChanged += new System.EventHandler(this.cmbSuccursale_SelectedIndexChanged);
        }

        /// <summary>
        /// Ramplir le dataGrid view selon les information sélectionner dans l'entête
        /// </summary>
        /// <param name="loadFromDb"></param>
        private void remplirTbl(bool loadFromDb)
        {
            // Rebuilds the grid. With loadFromDb true, lstTransactionActivite is re-queried from
            // the current filters; with false, the existing list is reused. The current row and
            // the first visible row are captured before clearing, then restored afterwards so a
            // refresh keeps the user's place when that row index still exists.
            this.Cursor = Cursors.AppStarting;

            // vérifier la ligne en surbrillance
            Int32 indexLigne = -1;
            Int32 firstDispayedLigne = -1;

            // CurrentCell is null when the grid has no rows or no cell has been chosen; in that
            // case indexLigne stays -1 and no row is restored.
            if (dgvActivites.CurrentCell != null)
                indexLigne = dgvActivites.CurrentCell.RowIndex;

            if (dgvActivites.FirstDisplayedScrollingRowIndex >= 0)
                firstDispayedLigne = dgvActivites.FirstDisplayedScrollingRowIndex;

            // vider le tableau
            dgvActivites.Rows.Clear();

            if (loadFromDb)
            {
                // Clearing the start date sets it to DateTime.MinValue. If the end date's text was
                // not edited, the query would cover every activity, so the user is asked first.
                // Answering No returns before the query, leaving the grid empty.
                if (this.chxDateDu.Date == DateTime.MinValue && !this.chxDateAu.txtDate.Modified)
                {
                    String msg;

                    if (Langue.IsAnglais())
                        msg = "You are about to display a list of all activities and transactions, would you like to continue? ";
                    else msg = "Vous êtes sur le point d'afficher une liste contenant toutes les activités et transactions, voudriez vous continuez?";

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) { return; }
                }

                // déterminer le type de transaction à prendre
                VirtualMode.VmListeTransactions.Selection selection = VirtualMode.VmListeTransactions.Selection.tous;
                // The radio buttons map to the selection passed to the query, with tous as the
                // starting value when none is checked.
                if (rdnBonVente.Checked) selection = VirtualMode.VmListeTransactions.Selection.bonDeVente;
                else if (rdnSoumission.Checked) selection = VirtualMode.VmListeTransactions.Selection.soumission;
                else if (rdnTous.Checked) selection = VirtualMode.VmListeTransactions.Selection.tous;


                Int32 idUsager = 0;
                String numClient = null;
                Int32 idTransac = 0;

                // Unset filters go to the query as user id 0, a null client number and transaction
                // id 0.
                if (usagerEnCours != null) { idUsager = usagerEnCours.Id; }
                if (clientEnCours != null) { numClient = clientEnCours.Numero; }
                // Reference text is converted to an int and resolved to its transaction id. A
                // blank box leaves idTransac at 0.
                if (txtReference != null && !string.IsNullOrWhiteSpace(txtReference.Text))
                {
                    idTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(Convert.ToInt32(txtReference.Text.ToString()));
                }

                //charger l'idusager de l'usager inderterminé ayant pour login la UsagerCommande

                int idUsagerCommande = 0;
                // UsagerCommande holds a login. It is resolved to a user id here, and the id stays
                // 0 when the login is empty or no user is found.
                if (!string.IsNullOrWhiteSpace(UsagerCommande))
                {
                    Usager usagerCmd = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(UsagerCommande);
                    if (usagerCmd != null)
                        idUsagerCommande = usagerCmd.Id;
                }

                // obtenir la liste de transactions selon la sélection
                this.lstTransactionActivite = Singleton.GetInstance.GetDatabase.GetClient.GetLstActiviteTransactionUpdate(idUsager, numClient, this.chxDateDu.Date, this.chxDateAu.Date, selection, Convert.ToInt32(this.cmbCategorie.SelectedValue), Convert.ToInt32(this.cmbStatut.SelectedValue), idTransac, Convert.ToInt32(this.cmbType.SelectedValue), chkActiviteComplete.Checked, Convert.ToInt32(cmbSuccursale.SelectedValue), idUsagerCommande);
            }

            // In virtual mode, Rows.Add(count) only creates empty rows, and CellValueNeeded fills
            // their cells on demand from the list. The current cell is placed on row 0, column 1,
            // which is the colour column.
            if (this.lstTransactionActivite.Count > 0)
            {
                // ajouter le nombre de ligne équivalent à la liste
                dgvActivites.Rows.Add(lstTransactionActivite.Count);
                dgvActivites.CurrentCell = dgvActivites[1, 0];
            }

            // repositionner l'affichage sur l'élément initiale avant le rafraichissement
            if (indexLigne >= 0 && indexLigne < dgvActivites.RowCount)
            {
                // Reselecting the previous row and restoring the scroll index can throw when the
                // new row set differs. Any exception is ignored so that the refresh still
                // completes.
                try
                {
                    dgvActivites.Rows[indexLigne].Cells[0].Selected = true;

                    if (firstDispayedLigne >= 0)
                        dgvActivites.FirstDisplayedScrollingRowIndex = firstDispayedLigne;
                    else
                        dgvActivites.FirstDisplayedScrollingRowIndex = indexLigne;
                }
                catch (Exception) { }
            }
            else
                dgvActivites.ClearSelection();

            // mettre l'exclamation et toute les activités de jour au debut
            if (todayImportant)
                this.lstTransactionActivite = (from items in lstTransactionActivite orderby ((Comptabilite.Client.Activite)items).DateDu orderby ((Comptabilite.Client.Activite)items).Couleur select items).ToList();

            // Before the cursor resets, todayImportant reorders the list. In query syntax the
            // second orderby replaces the first, so the list is sorted by Couleur with ties kept
            // in DateDu order, because OrderBy is stable. Cells are pulled from the list on
            // demand, so the grid shows this order even though its rows were added before the
            // sort.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Fonction permettant de faire en sorte que le dgv commence avec le rendez-vous du jour s'il y en a un sinon les exclamations en allant vers l'arrière et en se finissant avec les tâches marquées complétées
        /// </summary>
        private void todayEstImportant()
        {
            // Three passes each move matching activities to the front. A later pass lands ahead of
            // an earlier one, so the final order is priority items, then open items due today,
            // then open overdue items, then everything else. Completed and cancelled items never
            // move.
            if (todayImportant)
            {
                // First pass: open activities whose due date falls before today.
                for (int i = 0; i < lstTransactionActivite.Count; i++)
                {
                    if (lstTransactionActivite[i] is Comptabilite.Client.Activite)
                    {
                        if (((Comptabilite.Client.Activite)lstTransactionActivite[i]).DateDu.HasValue)
                        {
                            if (((Comptabilite.Client.Activite)lstTransactionActivite[i]).DateDu.Value.Date < DateTime.Now.Date && ((Comptabilite.Client.Activite)lstTransactionActivite[i]).Statut != Comptabilite.Client.Activite.Status.complete && ((Comptabilite.Client.Activite)lstTransactionActivite[i]).Statut != Comptabilite.Client.Activite.Status.annule)
                            {
                                var t = lstTransactionActivite[i];
                                // Removing at i and reinserting at 0 shifts items 0..i-1 up by
                                // one. The next unchecked item stays at i+1, so none is skipped.
                                // Matches end up in reverse of their earlier order: overdue items
                                // at positions 2 and 5 finish as the item from 5 first, then the
                                // one from 2.
                                lstTransactionActivite.Remove(lstTransactionActivite[i]);
                                lstTransactionActivite.Insert(0, t);
                            }
                        }
                    }
                }

                // Second pass: open activities due today are moved ahead of the overdue ones
                // placed by the first pass.
                for (int i = 0; i < lstTransactionActivite.Count; i++)
                {
                    if (lstTransactionActivite[i] is Comptabilite.Client.Activite)
                    {
                        if (((Comptabilite.Client.Activite)lstTransactionActivite[i]).DateDu.HasValue)
                        {
                            if (((Comptabilite.Client.Activite)lstTransactionActivite[i]).DateDu.Value.Date == DateTime.Now.Date && ((Comptabilite.Client.Activite)lstTransactionActivite[i]).Statut != Comptabilite.Client.Activite.Status.complete && ((Comptabilite.Client.Activite)lstTransactionActivite[i]).Statut != Comptabilite.Client.Activite.Status.annule)
                            {
                                var t = lstTransactionActivite[i];
                                lstTransactionActivite.Remove(lstTransactionActivite[i]);
                                lstTransactionActivite.Insert(0, t);
                            }
                        }
                    }
                }

                // Last pass: priority status items go ahead of everything, whatever their date.
                for (int i = 0; i < lstTransactionActivite.Count; i++)
                {
                    if (lstTransactionActivite[i] is Comptabilite.Client.Activite)
                    {
                        if (((Comptabilite.Client.Activite)lstTransactionActivite[i]).Statut == Comptabilite.Client.Activite.Status.prioritaire)
                        {
                            var t = lstTransactionActivite[i];
                            lstTransactionActivite.Remove(lstTransactionActivite[i]);
                            lstTransactionActivite.Insert(0, t);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fermer la fenêtre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Vérifie que le client est valide pour afficher les transactions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            // Runs on focus loss, and when called directly after a client search. The Modified
            // guard stops a reload when the text was not edited.
            if (!txtClient.Modified) return;

            if (string.IsNullOrWhiteSpace(txtClient.Text)) // nom nulle? on vide
            {
                lblClient.ResetText();
                clientEnCours = null;
                txtClient.Modified = false;
                // An empty box removes the client filter and reloads with every client.
                remplirTbl(true);
            }
            else // sinon on valide
            {
                // The trimmed text is looked up as a client number. txtClient upper-cases input,
                // so the lookup receives capitals.
                Client c = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());

                if (c != null)
                {
                    // notifier
                    this.clientEnCours = c;

                    //afficher son nom
                    if (c.TypeDeClient == Comptabilite.Client.TypeClient.compagnie)
                        lblClient.Text = c.Nom;
                    else
                        lblClient.Text = c.Prenom + " " + c.Nom;

                    // Modified is cleared before the reload, so a later focus loss does not repeat
                    // the lookup.
                    this.txtClient.Modified = false;
                    remplirTbl(true);
                }
                else
                {
                    // Unknown number: the text, label and filter are cleared and a message is
                    // shown. The grid is not reloaded, so it still shows the rows of the previous
                    // filter until another change.
                    txtClient.Modified = false;
                    clientEnCours = null;
                    lblClient.ResetText();
                    txtClient.ResetText();

                    String msg;
                    if (Langue.IsAnglais())
                        msg = "The customer name or ID entered is invalid";
                    else msg = "Le nom du client ou ID saisi n'est pas valide";

                    MessageBox.Show(msg, "Attention");
                }
            }
        }

        /// <summary>
        /// Vider l'affichage de la recherche
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Resets the header filters to their startup defaults and reloads once at the end. The
            // branch combo, the hide-completed box and UsagerCommande keep their values. Handlers
            // stay attached here, so a combo or radio reset that actually changes a selection can
            // also trigger its own reload before the final one.
            dgvActivites.Rows.Clear();
            // A fresh empty list gives the grid handlers' bounds checks a Count of 0 while the
            // rows are gone.
            lstTransactionActivite = new List<object>();

            // Modified flags are cleared first so that the validating handlers ignore the boxes
            // being emptied here.
            this.txtUsager.Modified = false;
            this.txtReference.Modified = false;
            this.txtClient.Modified = false;

            txtClient.ResetText();
            txtUsager.ResetText();
            txtReference.ResetText();

            DateTime dateToday = DateTime.Now;
            DateTime dateDefautDu = dateToday.AddDays(-30);
            DateTime dateDefautAu = dateToday.AddDays(30);

            this.chxDateAu.txtDate.Modified = false;
            this.chxDateAu.txtDate.Modified = false;

            // The 30-day window is rebuilt as in Chargement, and the stored dates are updated with
            // it.
            this.chxDateDu.Date = dateDefautDu;
            this.chxDateAu.Date = dateDefautAu;
            this.currentDateAu = chxDateAu.Date;
            this.currentDateDu = chxDateDu.Date;

            lblClient.ResetText();
            lblUsager.ResetText();

            this.cmbCategorie.SelectedValue = -1;
            this.cmbStatut.SelectedValue = -1;
            this.cmbType.SelectedValue = -1;
            this.rdnTous.Checked = true;

            // Dropping the stored user and client makes the final reload unfiltered on both,
            // matching the now-empty boxes.
            usagerEnCours = null;
            clientEnCours = null;
            this.todayImportant = true;

            remplirTbl(true);
        }

        /// <summary>
        /// Valider la validité du nom de login entré
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtUsager_Validating(object sender, CancelEventArgs e)
        {
            // Same flow as txtClient_Validating. An empty box also drops UsagerCommande so that
            // the order-user filter goes with it.
            if (!txtUsager.Modified) return;

            if (string.IsNullOrWhiteSpace(txtUsager.Text)) // nom nulle? on vide
            {
                lblUsager.ResetText();
                usagerEnCours = null;
                txtUsager.Modified = false;
                UsagerCommande = string.Empty;
                remplirTbl(true);
            }
            else // sinon on valide
            {
                // The trimmed text is looked up with GetUsagerIndetermine. On success the box is
                // rewritten with the stored login and the label shows the first and last name.
                Usager u = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsager.Text.Trim());
                if (u != null)
                {
                    // notifier
                    usagerEnCours = u;

                    //afficher son nom
                    txtUsager.Text = u.NomUsager;
                    lblUsager.Text = u.Prenom + " " + u.Nom;
                    this.txtUsager.Modified = false;

                    // A user flagged as responsible for orders also becomes UsagerCommande, which
                    // adds their id as the order-user argument of the query. Any other user clears
                    // it.
                    if (Singleton.GetInstance.GetDatabase.GetCrm.UsagerEstResponsableCommande(u.Id))
                        UsagerCommande = u.NomUsager;
                    else
                        UsagerCommande = string.Empty;

                    remplirTbl(true);
                }
                else
                {
                    // Unknown login: everything is cleared and a message shown, without a reload.
                    txtUsager.Modified = false;
                    usagerEnCours = null;
                    txtUsager.ResetText();
                    lblUsager.ResetText();

                    String msg;
                    if (Langue.IsAnglais())
                        msg = "The user or ID entered is invalid";
                    else msg = "Le nom d'usager ou ID saisi n'est pas valide";

                    MessageBox.Show(msg, "Attention");
                }
            }
        }

        /// <summary>
        /// Rechercher un client
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            // Modal search. On a selection, the client number is written into the box and run
            // through the same validation, which needs Modified set to true.
            frmRechercheClient recherche = new frmRechercheClient(false, true);
            recherche.ShowDialog();

            // A null selection, such as a cancelled search, leaves the filter unchanged.
            if (recherche.ClientSelectionne != null)
            {
                txtClient.Text = recherche.ClientSelectionne.Numero;
                txtClient.Modified = true;
                txtClient_Validating(null, null);
            }
        }

        /// <summary>
        /// Rechercher un usager
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRechercherUsager_Click(object sender, EventArgs e)
        {
            // Modal user search, followed by the same Modified-then-validate sequence as the
            // client search.
            frmRechercheUsagers recherche = new frmRechercheUsagers();
            recherche.ShowDialog();

            if (recherche.usagerSelectionne != null)
            {
                txtUsager.Text = recherche.usagerSelectionne.NomUsager;
                txtUsager.Modified = true;
                txtUsager_Validating(null, null);
            }
        }

        /// <summary>
        /// Remplir informations dans le dataGrid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvActivites_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Verification si on est dans les bonnes donnees
            if (e.RowIndex <= -1 || e.RowIndex >= this.lstTransactionActivite.Count) return;

            // Routine pour remplir dgv
            switch (dgvActivites.Columns[e.ColumnIndex].Name)
            {
                // Values are built per column name from the list element at the same row index; a
                // column or item type with no case leaves the cell empty. For the reference
                // column, only activities with IdTypeActivite above 0 show one, taken from
                // ReferenceTransaction when that is not blank.
                case "ColReference":
                    // Remplir les reference
                    if (this.lstTransactionActivite[e.RowIndex] is Comptabilite.Client.Activite)
                    {
                        if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite > 0)
                        {
                            if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.transaction)
                            {
                                if (!string.IsNullOrWhiteSpace((((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).ReferenceTransaction)))
                                    e.Value = ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).ReferenceTransaction;
                            }
                            else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetour)
                            {
                                if (!string.IsNullOrWhiteSpace((((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).ReferenceTransaction)))
                                    e.Value = ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).ReferenceTransaction;
                            }
                            else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetourClient)
                            {
                                if (!string.IsNullOrWhiteSpace((((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).ReferenceTransaction)))
                                    e.Value = ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).ReferenceTransaction;
                            }
                            else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.appelService)
                            {
                                if (!string.IsNullOrWhiteSpace((((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).ReferenceTransaction)))
                                    e.Value = ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).ReferenceTransaction;
                            }
                            else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.echantillon)
                            {
                                // Samples have no stored reference, so the activity id itself is
                                // shown. It is also written back into ReferenceTransaction, which
                                // the reference header sort orders on.
                                e.Value = ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite.ToString();
                                ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).ReferenceTransaction = e.Value.ToString().Trim();
                            }
                            else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande)
                            {
                                if (!string.IsNullOrWhiteSpace((((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).ReferenceTransaction)))
                                    e.Value = ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).ReferenceTransaction;
                            }
                        }
                        else
                        {
                            // An activity with no linked document, meaning an IdTypeActivite of 0
                            // or less, shows an empty reference.
                            e.Value = "";
                        }
                    }

                    break;

                // Shows an activity's due date or a transaction's required date as a short date.
                // The date is also copied into DateDuVm or DateReq, with DateTime.MinValue when
                // there is none.
                case "ColDateRequise":
                    // Remplir les dates requise
                    if (this.lstTransactionActivite[e.RowIndex] is Comptabilite.Client.Activite)
                    {
                        if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).DateDu.HasValue)
                        {
                            e.Value = ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).DateDu.Value.ToShortDateString();
                            ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).DateDuVm = ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).DateDu;
                        }
                        else
                        {
                            ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).DateDuVm = DateTime.MinValue;
                        }
                    }
                    else
                    {
                        // Any element that is not an Activite is treated as a Transaction in this
                        // column.
                        if (((Transaction)this.lstTransactionActivite[e.RowIndex]).DateRequise.HasValue)
                        {
                            e.Value = ((Transaction)this.lstTransactionActivite[e.RowIndex]).DateRequise.Value.ToShortDateString();
                            ((Transaction)this.lstTransactionActivite[e.RowIndex]).DateReq = ((Transaction)this.lstTransactionActivite[e.RowIndex]).DateRequise;
                        }
                        else
                        {
                            ((Transaction)this.lstTransactionActivite[e.RowIndex]).DateReq = DateTime.MinValue;
                        }
                    }

                    break;

                // A blank NomClient is set to an empty string only for activities that are neither
                // purchase orders nor linked to a client id. Otherwise the name is shown as
                // stored, blank or not.
                case "ColClient":
                    // Remplir les noms des clients
                    if (this.lstTransactionActivite[e.RowIndex] is Comptabilite.Client.Activite)
                    {
                        if (string.IsNullOrWhiteSpace(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).NomClient))
                        {
                            if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande)
                                e.Value = ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).NomClient;
                            else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdClient != 0)
                                e.Value = ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).NomClient;
                            else
                            {
                                e.Value = "";
                                ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).NomClient = "";
                            }
                        }
                        else
                        {
                            e.Value = ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).NomClient;
                        }
                    }

                    break;

                case "ColDetails":
                    // Remplir les détails
                    if (this.lstTransactionActivite[e.RowIndex] is Comptabilite.Client.Activite)
                    {
                        // Details text comes straight from the note body of the activity's current
                        // note.
                        e.Value = ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).Details_note;
                    }

                    break;

                // Type label of the row. A transaction activity uses its own TypeTransaction text,
                // other linked types use the enum label, and activities with IdTypeActivite of 0
                // or less are labelled as general activities.
                case "ColTransaction":
                    // Remplir la transaction
                    if (this.lstTransactionActivite[e.RowIndex] is Comptabilite.Client.Activite)
                    {
                        if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite > 0)
                        {
                            if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.transaction)
                            {
                                if (!string.IsNullOrWhiteSpace((((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeTransaction)))
                                    e.Value = ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeTransaction;
                            }
                            else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetour)
                            {
                                e.Value = Comptabilite.Client.Activite.TypeActiviteString(Comptabilite.Client.Activite.TypeActivite.bonRetour);
                            }
                            else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetourClient)
                            {
                                e.Value = Comptabilite.Client.Activite.TypeActiviteString(Comptabilite.Client.Activite.TypeActivite.bonRetourClient);
                            }
                            else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.appelService)
                            {
                                e.Value = Comptabilite.Client.Activite.TypeActiviteString(Comptabilite.Client.Activite.TypeActivite.appelService);
                            }
                            else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.echantillon)
                            {
                                e.Value = Comptabilite.Client.Activite.TypeActiviteString(Comptabilite.Client.Activite.TypeActivite.echantillon);
                            }
                            else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                            {
                                e.Value = Comptabilite.Client.Activite.TypeActiviteString(Comptabilite.Client.Activite.TypeActivite.activiteGenerales);
                            }
                            else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande)
                            {
                                e.Value = Comptabilite.Client.Activite.TypeActiviteString(Comptabilite.Client.Activite.TypeActivite.boncommande);
                            }
                        }
                        else
                        {
                            e.Value = Comptabilite.Client.Activite.TypeActiviteString(Comptabilite.Client.Activite.TypeActivite.activiteGenerales);
                        }
                    }

                    break;

                case "ColCategorie":
                    // Remplir les categorie
                    if (this.lstTransactionActivite[e.RowIndex] is Comptabilite.Client.Activite)
                    {
                        // Category and status cells, below, show the translated label for the enum
                        // value; the header sort orders on the same text.
                        e.Value = Comptabilite.Client.Activite.TypeCategory(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).Categorie);
                    }

                    break;

                case "ColStatut":
                    // Remplir les statuts
                    if (this.lstTransactionActivite[e.RowIndex] is Comptabilite.Client.Activite)
                    {
                        e.Value = Comptabilite.Client.Activite.TypeStatut(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).Statut);
                    }

                    break;

                case "ColUsager":
                    // Remplir l'usager
                    if (this.lstTransactionActivite[e.RowIndex] is Comptabilite.Client.Activite)
                    {
                        // The user column stays empty when the activity has no user name.
                        if (!string.IsNullOrWhiteSpace(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).Usager))
                            e.Value = ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).Usager;
                    }

                    break;

                case "ColRetard":
                    // Retard, calcul la difference entre aujourd'hui et la date du jour
                    if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).DateDu.HasValue)
                    {
                        // The delay is counted in whole days from the due date at midnight to now.
                        // For example, a date three days back with the time now mid-afternoon
                        // gives 3 days 15 hours, so Days is 3 and the cell shows "3 Jours" or "3
                        // Days". A date of today or later gives 0 or less and an empty cell.
                        Int32 nbJourRetard = (DateTime.Now - ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).DateDu.Value.Date).Days;

                        if (nbJourRetard > 0)
                            e.Value = nbJourRetard.ToString() + (Langue.IsAnglais() ? " Days" : " Jours");
                        else
                            e.Value = string.Empty;

                        ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).Retard = e.Value.ToString();
                    }
                    else
                    {
                        e.Value = "";
                        ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).Retard = "";
                    }

                    break;

                // The open follow-up count is shown only when it is two or more. CellFormatting
                // adds the colour and a tooltip repeating the count, and CellClick reacts only to
                // these rows.
                case "ColRedGreen":
                    // Alerte plusieurs suivis en cours
                    if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).NbrSuivisNonCompletes > 1)
                    {
                        e.Value = ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).NbrSuivisNonCompletes;
                    }
                    break;
            }
        }

        private void chxDateDu_Validating(object sender, CancelEventArgs e)
        {
        }

        private void chxDateAu_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Each filter change reloads from the database using the current values of all filters
        /// together, not just the one that changed.
        /// </summary>
        private void cmbCategorie_SelectedIndexChanged(object sender, EventArgs e)
        {
            remplirTbl(true);
        }

        private void cmbStatut_SelectedIndexChanged(object sender, EventArgs e)
        {
            remplirTbl(true);
        }

        private void chxDateAu_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void chxDateDu_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Radio clicks reload with the selection that remplirTbl derives from whichever button is
        /// now checked.
        /// </summary>
        private void rdnTous_Click(object sender, EventArgs e)
        {
            remplirTbl(true);
        }

        private void rdnSoumission_Click(object sender, EventArgs e)
        {
            remplirTbl(true);
        }

        private void rdnBonVente_Click(object sender, EventArgs e)
        {
            remplirTbl(true);
        }

        /// <summary>
        /// Action en cliquant dans le dataGrid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvActivites_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Verification si on est dans les bonnes donnees
            if (e.RowIndex <= -1 || e.RowIndex >= this.lstTransactionActivite.Count) return;

            // Three columns react to a single click: the reference opens the linked document, the
            // category completes or edits the current note, and the colour column opens details
            // when several follow-ups are open. Clicks on other columns do nothing.
            if (dgvActivites.Columns[e.ColumnIndex].Name == "ColReference")
            {
                if (this.lstTransactionActivite[e.RowIndex] is Transaction)
                {
                    // A transaction item opens its form by its own IdTransaction.
                    frmTransaction2 frmTransaction = new frmTransaction2(((Transaction)this.lstTransactionActivite[e.RowIndex]).IdTransaction);
                    frmTransaction.MdiParent = MdiParent;
                    frmTransaction.Show();

                    // Document forms open as non-modal MDI children, so no reload happens here.
                    // todayImportant is set so that the next reload, such as the one from
                    // frmActivite_Enter, restores the priority ordering.
                    todayImportant = true;
                }
                else
                {
                    // Activities open the document whose id is IdTypeActivite, chosen by TypeAct.
                    // A value of 0 or less means no linked document, and nothing opens.
                    if (((Comptabilite.Client.Activite)lstTransactionActivite[e.RowIndex]).IdTypeActivite > 0)
                    {
                        if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.transaction)
                        {
                            frmTransaction2 frmTransaction = new frmTransaction2(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite);
                            frmTransaction.MdiParent = MdiParent;
                            frmTransaction.Show();

                            todayImportant = true;
                        }
                        else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetour)
                        {
                            // Return slips are opened by requisition number, which is looked up
                            // from the stored id.
                            frmRequisition2 frmReq = new frmRequisition2((Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite)).Numero, false);
                            frmReq.MdiParent = MdiParent;
                            frmReq.Show();

                            todayImportant = true;
                        }
                        else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetourClient)
                        {
                            frmRequisitionFournisseur frmReq = new frmRequisitionFournisseur(Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite));
                            frmReq.MdiParent = MdiParent;
                            frmReq.Show();

                            todayImportant = true;
                        }
                        else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.appelService)
                        {
                            // Service calls in the meeting category open with two extra flags,
                            // true and false. Other categories use the two-argument constructor
                            // with false.
                            if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).Categorie == Comptabilite.Client.Activite.Category.rencontre)
                            {
                                frmAppelService frmAppel = new frmAppelService(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite, true, false);
                                frmAppel.MdiParent = MdiParent;
                                frmAppel.Show();

                                todayImportant = true;
                            }
                            else
                            {
                                frmAppelService frmAppel = new frmAppelService(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite, false);
                                frmAppel.MdiParent = MdiParent;
                                frmAppel.Show();

                                todayImportant = true;
                            }
                        }
                        else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.echantillon)
                        {
                            // Samples are opened with the activity's document id converted to
                            // text.
                            frmEchantillons frmEchantillons = new frmEchantillons(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite.ToString());
                            frmEchantillons.MdiParent = MdiParent;
                            frmEchantillons.Show();

                            todayImportant = true;
                        }
                        else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande)
                        {
                            CommandeFournisseur cmd = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite);
                            // Purchase orders open from history. The last argument is the inverse
                            // of the current user's direct-order permission.
                            frmBonDeCommande frmBon = new frmBonDeCommande(cmd, frmBonDeCommande.Provenance.historique, !Auth.Usager.Permissions.CommandeDirecte);
                            frmBon.MdiParent = MdiParent;
                            frmBon.Show();

                            todayImportant = true;
                        }
                    }
                }
            }
            else if (dgvActivites.Columns[e.ColumnIndex].Name == this.ColCategorie.Name)
            {
                // Which dialog opens depends on type and category. For example, a general activity
                // in a follow-up category completes its note in the first branch. A nouveauLead
                // category reaches the lead dialog only for the other types, such as service calls
                // and return slips, because the first branch catches the four listed types.
                Comptabilite.Client.Activite transActivite = (Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex];

                //voir si on peut éditer une note selon la catégorie sélectionnée
                if ((transActivite.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales ||
                    transActivite.TypeAct == Comptabilite.Client.Activite.TypeActivite.transaction ||
                    transActivite.TypeAct == Comptabilite.Client.Activite.TypeActivite.echantillon ||
                    transActivite.TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande)
                    && transActivite.Categorie != Comptabilite.Client.Activite.Category.rencontre
                    && transActivite.Categorie != Comptabilite.Client.Activite.Category.aucun)
                {
                    #region traitement changement de note

                    //obtenir la note de l'activite avec sont idNote
                    Note note = Singleton.GetInstance.GetDatabase.GetClient.GetNoteParIdNote(transActivite.IdNote, null, null);

                    // If other users still have uncompleted notes on this activity, no completion
                    // happens here. The client's notes form opens modally on this activity
                    // instead, and the grid reloads afterwards.
                    if (Singleton.GetInstance.GetDatabase.GetClient.ExisteNotesParAutreUsagerNonCompletees(Auth.Usager.Id, transActivite.IdActivite, note.IdNote))
                    {
                        frmClient frmClient = new frmClient(frmClient.Module.notesEtSuivis, Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdClient), (Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex], frmClient.ActionApresEnregistrement.aucun);
                        frmClient.ShowDialog();

                        todayImportant = true;
                        remplirTbl(true);
                    }
                    else
                    {
                        // Otherwise the user completes the note in a modal dialog. Afterwards the
                        // row is rebuilt from what the database now holds for the activity, not
                        // from the dialog.
                        frmCompletionSuivi frmSuivi = new frmCompletionSuivi(note, true);
                        frmSuivi.ShowDialog();

                        // The activity's next note, if any, becomes what the row shows. With none
                        // left, the activity is marked complete and shows its last note with no
                        // due date.
                        Note prochaineNote = Singleton.GetInstance.GetDatabase.GetClient.GetProchaineNoteParIdActivite(transActivite.IdActivite);

                        // For activities linked to a document, the owner is re-read from the
                        // stored activity. For general activities it is taken from whichever note
                        // is chosen below.
                        if (transActivite.TypeAct != Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                            transActivite.IdUsager = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(transActivite.IdActivite).IdUsager;

                        if (prochaineNote != null)
                        {
                            transActivite.Statut = prochaineNote.StatutNote;
                            transActivite.DateDu = prochaineNote.DateNote;
                            transActivite.Details_note = prochaineNote.Corps;
                            transActivite.IdNote = prochaineNote.IdNote;
                            transActivite.Categorie = prochaineNote.CategoryNote;
                            if (transActivite.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                            {
                                transActivite.IdUsager = prochaineNote.IdUsager;
                            }
                        }
                        else
                        {
                            transActivite.Statut = Comptabilite.Client.Activite.Status.complete;
                            transActivite.DateDu = null;
                            Note derniereNote = Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(transActivite.IdActivite);
                            transActivite.Details_note = derniereNote.Corps;
                            transActivite.IdNote = derniereNote.IdNote;
                            transActivite.Categorie = derniereNote.CategoryNote;
                            if (transActivite.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                            {
                                transActivite.IdUsager = derniereNote.IdUsager;
                            }
                        }

                        //sauvegarder les changements apporter à l'activité et sa note associée
                        transActivite.DateModification = DateTime.Now;
                        // The rebuilt activity is persisted with its modification time before the
                        // grid reloads, so the reload sees the new status and note.
                        transActivite.Update();

                        todayImportant = true;

                        remplirTbl(true);
                    }

                    #endregion traitement changement de note
                }
                else if (transActivite.Categorie == Comptabilite.Client.Activite.Category.nouveauLead)
                {
                    // A new lead opens its completion dialog on the current note; the reload
                    // afterwards picks up whatever it saved.
                    Note note = Singleton.GetInstance.GetDatabase.GetClient.GetNoteParIdNote(transActivite.IdNote, null, null);
                    frmCompletionLead frmLead = new frmCompletionLead(note);
                    frmLead.ShowDialog();

                    todayImportant = true;
                    remplirTbl(true);
                }
                else if (transActivite.Categorie == Comptabilite.Client.Activite.Category.rencontre && transActivite.Statut == Comptabilite.Client.Activite.Status.avenir)
                {
                    Note note = Singleton.GetInstance.GetDatabase.GetClient.GetNoteParIdNote(transActivite.IdNote, null, null);
                    frmModifierRendezvous frmRdv = new frmModifierRendezvous(note);
                    frmRdv.ShowDialog();

                    // After editing, the next appointment date is read back. DateTime.MinValue
                    // means none remains, so the activity is closed with no date, no details and
                    // IdNote 0.
                    DateTime date = Singleton.GetInstance.GetDatabase.GetClient.getProchainDatePourRDV(transActivite.IdActivite);
                    if (date == DateTime.MinValue)
                    {
                        transActivite.DateDu = null;
                        transActivite.Details_note = "";
                        transActivite.IdNote = 0;
                        transActivite.Statut = Comptabilite.Client.Activite.Status.complete;
                        transActivite.Update();
                    }
                    else
                    {
                        // Otherwise the row points at the next appointment's note, with its text
                        // upper-cased, and keeps the avenir status so it stays clickable.
                        transActivite.DateDu = date;
                        Note noteProchRdv = Singleton.GetInstance.GetDatabase.GetCrm.getNoteProchainRendezvous(transActivite.IdActivite);
                        transActivite.Details_note = noteProchRdv.Corps.ToUpper();
                        transActivite.IdNote = noteProchRdv.IdNote;
                        transActivite.Statut = Comptabilite.Client.Activite.Status.avenir;
                        if (transActivite.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                        {
                            transActivite.IdUsager = noteProchRdv.IdUsager;
                        }
                        transActivite.Update();
                    }

                    todayImportant = true;
                    remplirTbl(true);
                }
            }
            else if (dgvActivites.Columns[e.ColumnIndex].Name == ColRedGreen.Name)
            {
                // Colour-column click: acts only when the cell shows a count, meaning at least two
                // open follow-ups.
                Comptabilite.Client.Activite activiteCompletion = (Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex];

                //on conserve le suivi hardcored, cest juste la couleur ou l'on clique qui enlève le suivi multiples
                if (activiteCompletion.NbrSuivisNonCompletes < 2)
                {
                    return;
                }

                // Service calls and both kinds of return slip open their own document form. Every
                // other type opens the client's notes and follow-ups form on this activity as an
                // MDI child.
                if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.appelService)
                {
                    if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).Categorie == Comptabilite.Client.Activite.Category.rencontre)
                    {
                        frmAppelService frmAppel = new frmAppelService(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite, true, false);
                        frmAppel.MdiParent = MdiParent;
                        frmAppel.Show();

                        todayImportant = true;
                    }
                    else
                    {
                        frmAppelService frmAppel = new frmAppelService(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite, false);
                        frmAppel.MdiParent = MdiParent;
                        frmAppel.Show();

                        todayImportant = true;
                    }
                }
                else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetour)
                {
                    frmRequisition2 frmReq = new frmRequisition2((Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite)).Numero, false);
                    frmReq.MdiParent = MdiParent;
                    frmReq.Show();

                    todayImportant = true;
                }
                else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetourClient)
                {
                    frmRequisitionFournisseur frmReq = new frmRequisitionFournisseur(Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite));
                    frmReq.MdiParent = MdiParent;
                    frmReq.Show();

                    todayImportant = true;
                }
                else
                {
                    frmClient frmClient = new frmClient(frmClient.Module.notesEtSuivis, Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdClient), (Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex], frmClient.ActionApresEnregistrement.aucun);
                    frmClient.MdiParent = MdiParent;
                    frmClient.Show();

                    todayImportant = true;
                }
            }
        }

        /// <summary>
        /// Trier les données selon la colonne sélectionnée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvActivites_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Turning off the priority ordering lets the reload below keep the query's order as
            // the base for the column sort. Because the list is reloaded before each sort, one
            // sort never builds on a previous one; ties keep the query's order, since OrderBy is
            // stable.
            todayImportant = false;

            remplirTbl(true);

            // Columns whose SortMode is NotSortable, and clicks with other mouse buttons, skip the
            // sort but still get the reload above.
            if (e.Button == MouseButtons.Left && dgvActivites.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool ordreAscendant = false;

                // inversion d'ordre à chaque click du header
                if (dgvActivites.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    // A column whose glyph is not Ascending, either none or descending, sorts
                    // ascending. Clicking the same column again sorts descending.
                    ordreAscendant = true;
                    dgvActivites.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                    dgvActivites.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;

                // effacer les autres sens d'ordre
                foreach (DataGridViewColumn col in dgvActivites.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;
                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // Each case orders the list by the value its column displays, ascending, and then
                // reverses it for descending. For example, ColStatut orders by the translated
                // status text rather than by the enum value.
                switch (dgvActivites.Columns[e.ColumnIndex].Name)
                {
                    case "ColReference":
                        lstTransactionActivite = (from r in lstTransactionActivite orderby ((Comptabilite.Client.Activite)r).ReferenceTransaction select r).ToList();
                        if (!ordreAscendant) lstTransactionActivite.Reverse();
                        break;

                    case "ColDateRequise":
                        lstTransactionActivite = (from r in lstTransactionActivite orderby ((Comptabilite.Client.Activite)r).DateDu select r).ToList();
                        if (!ordreAscendant) lstTransactionActivite.Reverse();
                        break;

                    case "ColClient":
                        lstTransactionActivite = (from r in lstTransactionActivite orderby ((Comptabilite.Client.Activite)r).NomClient.Trim() select r).ToList();
                        if (!ordreAscendant) lstTransactionActivite.Reverse();
                        break;

                    case "ColDetails":
                        lstTransactionActivite = (from r in lstTransactionActivite orderby ((Comptabilite.Client.Activite)r).Details_note.Trim() select r).ToList();
                        if (!ordreAscendant) lstTransactionActivite.Reverse();
                        break;
                    case "ColCategorie":
                        // Category and type sorts, like status, compare the display labels, so
                        // their order follows the current language's text.
                        lstTransactionActivite = (from r in lstTransactionActivite orderby Comptabilite.Client.Activite.TypeCategory(((Comptabilite.Client.Activite)r).Categorie) select r).ToList();
                        if (!ordreAscendant) lstTransactionActivite.Reverse();
                        break;

                    case "ColStatut":
                        lstTransactionActivite = (from r in lstTransactionActivite orderby Comptabilite.Client.Activite.TypeStatut(((Comptabilite.Client.Activite)r).Statut) select r).ToList();
                        if (!ordreAscendant) lstTransactionActivite.Reverse();
                        break;

                    case "ColUsager":
                        lstTransactionActivite = (from r in lstTransactionActivite orderby ((Comptabilite.Client.Activite)r).Usager select r).ToList();
                        if (!ordreAscendant) lstTransactionActivite.Reverse();
                        break;

                    case "ColRetard":
                        // Delay sorts on the Retard text that CellValueNeeded stores on each
                        // activity, compared as strings.
                        lstTransactionActivite = (from r in lstTransactionActivite orderby ((Comptabilite.Client.Activite)r).Retard select r).ToList();
                        if (!ordreAscendant) lstTransactionActivite.Reverse();
                        break;
                    case "ColTransaction":
                        lstTransactionActivite = (from r in lstTransactionActivite orderby Comptabilite.Client.Activite.TypeActiviteString(((Comptabilite.Client.Activite)r).TypeAct) select r).ToList();
                        if (!ordreAscendant) lstTransactionActivite.Reverse();
                        break;
                }
            }

            // Rows are recreated to match the reordered list. Selection is cleared because a
            // previous row index no longer points at the same item.
            dgvActivites.Rows.Clear();

            if (lstTransactionActivite.Count > 0)
                dgvActivites.Rows.Add(lstTransactionActivite.Count);

            dgvActivites.ClearSelection();
        }

        /// <summary>
        /// Afficher une fenetre selon l'élément selectionné
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvActivites_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Verification si on est dans les bonnes donnees
            if (e.RowIndex <= -1 || e.RowIndex >= this.lstTransactionActivite.Count) return;

            // Double-clicks on the reference column are left to the single-click handler, which
            // already opened the document. Transaction items open nothing here.
            if (dgvActivites.Columns[e.ColumnIndex].Name != "ColReference")
            {
                if (this.lstTransactionActivite[e.RowIndex] is Comptabilite.Client.Activite)
                {
                    if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.appelService)
                    {
                        if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).Categorie == Comptabilite.Client.Activite.Category.rencontre)
                        {
                            frmAppelService frmAppel = new frmAppelService(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite, true, false);
                            frmAppel.MdiParent = MdiParent;
                            frmAppel.Show();

                            todayImportant = true;
                        }
                        else
                        {
                            frmAppelService frmAppel = new frmAppelService(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite, false);
                            frmAppel.MdiParent = MdiParent;
                            frmAppel.Show();

                            todayImportant = true;
                        }
                    }
                    else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetour)
                    {
                        frmRequisition2 frmReq = new frmRequisition2(Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite).Numero, false);
                        frmReq.MdiParent = MdiParent;
                        frmReq.Show();

                        todayImportant = true;
                    }
                    else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetourClient)
                    {
                        frmRequisitionFournisseur frmReqF = new frmRequisitionFournisseur(Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdTypeActivite));
                        frmReqF.MdiParent = MdiParent;
                        frmReqF.Show();

                        todayImportant = true;
                    }
                    else
                    {
                        // Every other activity type, such as general, sample, transaction or
                        // purchase order, opens the client's notes and follow-ups form on this
                        // activity.
                        frmClient frmClient = new frmClient(frmClient.Module.notesEtSuivis, Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdClient), (Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex], frmClient.ActionApresEnregistrement.aucun);
                        frmClient.MdiParent = MdiParent;
                        frmClient.Show();

                        todayImportant = true;
                    }
                }
            }
        }

        /// <summary>
        /// Formatter des cellules selon la couleur propre à chaque entrée
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvActivites_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Verification si on est dans les bonnes donnees
            if (e.RowIndex <= -1 || e.RowIndex >= this.lstTransactionActivite.Count) return;

            // Colour column: the fill follows the header legend, with red for due today and yellow
            // for overdue. Green covers upcoming items and also any completed or cancelled item
            // that has a date.
            if (dgvActivites.Columns[e.ColumnIndex].Name == "ColRedGreen")
            {
                if (this.lstTransactionActivite[e.RowIndex] is Comptabilite.Client.Activite)
                {
                    // Bold underline shows that the cell can be clicked when it carries a
                    // follow-up count.
                    e.CellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold | FontStyle.Underline);
                    e.CellStyle.ForeColor = Color.Black;

                    Comptabilite.Client.Activite act = (Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex];
                    DataGridViewCell cell = dgvActivites.Rows[e.RowIndex].Cells[e.ColumnIndex];

                    if (act.NbrSuivisNonCompletes > 1)
                    {
                        if (Langue.IsAnglais())
                        {
                            // The tooltip repeats the open follow-up count shown in the cell; rows
                            // with fewer than two get no text from here.
                            cell.ToolTipText = act.NbrSuivisNonCompletes.ToString() + " follow-ups in progress for this activity, click to consult them";
                        }
                        else
                        {
                            cell.ToolTipText = act.NbrSuivisNonCompletes.ToString() + " suivis en cours pour ce dossier, veuillez cliquer pour les consulter";
                        }
                    }

                    if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetourClient || act.TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetour)
                    {
                        // Return slips use their precomputed Couleur: 1 is red, 2 is yellow, 3 is
                        // green, and any other value gets the application colour.
                        if (act.Couleur == 1)
                        {
                            e.CellStyle.BackColor = Color.Red;
                        }
                        else if (act.Couleur == 2)
                        {
                            e.CellStyle.BackColor = Color.Yellow;
                        }
                        else if (act.Couleur == 3)
                        {
                            e.CellStyle.BackColor = Color.Green;
                        }
                        else
                        {
                            e.CellStyle.BackColor = Methodes.GetCouleurRensatix();
                        }
                    }
                    else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).Statut == Comptabilite.Client.Activite.Status.prioritaire)
                    {
                        // Priority status is red whatever the date.
                        e.CellStyle.BackColor = Color.Red;
                    }
                    else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).DateDu.HasValue)
                    {
                        // Dates are compared by calendar day. An open item due today is red and an
                        // open item due earlier is yellow; later, completed or cancelled items are
                        // green.
                        if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).DateDu.Value.Date == DateTime.Now.Date && ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).Statut != Comptabilite.Client.Activite.Status.complete && ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).Statut != Comptabilite.Client.Activite.Status.annule)
                        {
                            e.CellStyle.BackColor = Color.Red;
                        }
                        else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).DateDu.Value.Date < DateTime.Now.Date && ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).Statut != Comptabilite.Client.Activite.Status.complete && ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).Statut != Comptabilite.Client.Activite.Status.annule)
                        {
                            e.CellStyle.BackColor = Color.Yellow;
                        }
                        else
                        {
                            e.CellStyle.BackColor = Color.Green;
                        }
                    }
                    else if (((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).Couleur == 1 && ((Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex]).IdUsager_Destination > 0)
                    {
                        // An undated activity is red only when Couleur is 1 and it has a
                        // destination user id above 0. Any other undated activity gets the
                        // application colour.
                        e.CellStyle.BackColor = Color.Red;
                    }
                    else
                    {
                        e.CellStyle.BackColor = Methodes.GetCouleurRensatix();
                    }
                }
                else if (this.lstTransactionActivite[e.RowIndex] is Transaction)
                {
                    // Transactions use their required date in the same way, but without a status
                    // check. A missing date counts as green.
                    if (((Transaction)this.lstTransactionActivite[e.RowIndex]).DateRequise.HasValue)
                    {
                        if (((Transaction)this.lstTransactionActivite[e.RowIndex]).DateRequise.Value.Date == DateTime.Now.Date)
                        {
                            e.CellStyle.BackColor = Color.Red;
                        }
                        else if (((Transaction)this.lstTransactionActivite[e.RowIndex]).DateRequise.Value.Date < DateTime.Now.Date)
                        {
                            e.CellStyle.BackColor = Color.Yellow;
                        }
                        else
                        {
                            e.CellStyle.BackColor = Color.Green;
                        }
                    }
                    else
                    {
                        e.CellStyle.BackColor = Color.Green;
                    }
                }
            }
            else if (dgvActivites.Columns[e.ColumnIndex].Name == this.ColCategorie.Name)
            {
                // Category cells of the four note-driven types are drawn as links, matching the
                // types that CellClick handles. Meetings not in the avenir status keep the default
                // style, because a click on them does nothing.
                Comptabilite.Client.Activite transActivite = (Comptabilite.Client.Activite)this.lstTransactionActivite[e.RowIndex];

                //voir si on peut éditer une note selon la catégorie sélectionnée
                if (transActivite.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales ||
                    transActivite.TypeAct == Comptabilite.Client.Activite.TypeActivite.transaction ||
                    transActivite.TypeAct == Comptabilite.Client.Activite.TypeActivite.echantillon ||
                    transActivite.TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande)
                {
                    if (transActivite.Statut != Comptabilite.Client.Activite.Status.avenir && transActivite.Categorie == Comptabilite.Client.Activite.Category.rencontre)
                        return;

                    e.CellStyle.Font = catFont;
                    e.CellStyle.ForeColor = SystemColors.HotTrack;
                }
            }
        }

        /// <summary>
        /// Rechercher la référence de transaction
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRechercherRef_Click(object sender, EventArgs e)
        {
            // rechercher une transaction
            frmRechercheTransaction recherche = new frmRechercheTransaction(false, false);
            // Modal transaction search. A positive selected id is turned into its reference number
            // and then validated like typed text.
            recherche.ShowDialog();

            // afficher la ref sélectionnée
            if (recherche.IdTransactionSelectionne > 0)
            {
                txtReference.Text = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(recherche.IdTransactionSelectionne).ToString();
                txtReference.Modified = true;
                txtReference_Validating(null, null);
            }
        }

        /// <summary>
        /// Valider la validité de la référence transaction
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtReference_Validating(object sender, CancelEventArgs e)
        {
            // A reference must be numeric and match a transaction. Otherwise a message is shown
            // and Modified stays true, so the next focus loss checks again. A blank box reloads
            // with no reference filter, because remplirTbl sends transaction id 0 for blank text.
            if (!txtReference.Modified) return;

            if (!string.IsNullOrWhiteSpace(txtReference.Text.Trim()))
            {
                try
                {
                    // Convert.ToInt32 throws on non-numeric or too-large text, such as "12A". The
                    // catch below shows the same message as an unknown reference, and no reload
                    // happens.
                    if (Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(txtReference.Text.ToString())) == null)
                    {
                        String msg;

                        if (Langue.IsAnglais())
                            msg = "You must enter a valid transaction reference";
                        else msg = "Vous devez saisir une référence de transaction valide";

                        MessageBox.Show(msg, "Attention");
                        return;
                    }
                    else
                    {
                        // Modified is cleared before the reload, so leaving the box again does not
                        // repeat the lookup.
                        txtReference.Modified = false;
                        remplirTbl(true);
                    }
                }
                catch (Exception)
                {
                    String msg;

                    if (Langue.IsAnglais())
                        msg = "You must enter a valid transaction reference";
                    else msg = "Vous devez saisir une référence de transaction valide";

                    MessageBox.Show(msg, "Attention");
                }
            }
            else
            {
                remplirTbl(true);
            }
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            remplirTbl(true);
        }

        private void frmActivite_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the filter combos aligned over their grid columns, at a fixed y of 148 and 2
            // px narrower than the column. With the designer widths, cmbStatut sits at x 8 + 80 +
            // 20 = 108, over ColStatut.
            cmbStatut.Width = dgvActivites.Columns["ColStatut"].Width - 2;
            cmbStatut.Location = new Point(dgvActivites.Location.X + dgvActivites.Columns["ColRetard"].Width + dgvActivites.Columns["ColRedGreen"].Width, 148);

            cmbType.Width = dgvActivites.Columns["ColTransaction"].Width - 2;
            // cmbType is offset by the widths of every column between Statut and Type. ColDetails
            // fills the remaining width, so this position moves when the form is resized.
            cmbType.Location = new Point(cmbStatut.Location.X + dgvActivites.Columns["ColStatut"].Width + dgvActivites.Columns["ColDateRequise"].Width + dgvActivites.Columns["ColClient"].Width + dgvActivites.Columns["ColDetails"].Width + dgvActivites.Columns["ColReference"].Width, 148);

            cmbCategorie.Width = dgvActivites.Columns["ColCategorie"].Width - 2;
            // The category combo follows the type combo with a 2 px gap, which places it over
            // ColCategorie.
            cmbCategorie.Location = new Point(cmbType.Location.X + cmbType.Width + 2, 148);
        }

        private void chxDateDu_DateValide(object sender, EventArgs e)
        {
            // Only a change of calendar date reloads. A cleared box becomes DateTime.MinValue,
            // meaning no lower bound, with Modified set. remplirTbl then asks for confirmation if
            // the end date's text was not edited, and Modified is reset after the reload.
            if (chxDateDu.Date != this.currentDateDu.Date)
            {
                this.currentDateDu = chxDateDu.Date;
                if (string.IsNullOrWhiteSpace(chxDateDu.txtDate.Text))
                {
                    this.chxDateDu.txtDate.Modified = true;
                    this.chxDateDu.Date = DateTime.MinValue;
                }

                remplirTbl(true);

                chxDateDu.txtDate.Modified = false;
            }
        }

        private void chxDateAu_DateValide(object sender, EventArgs e)
        {
            // Same flow for the end date. Here the cleared box's Modified flag is what stops the
            // all-activities prompt in remplirTbl when the start date is also empty.
            if (chxDateAu.Date != this.currentDateAu.Date)
            {
                this.currentDateAu = chxDateAu.Date;
                if (string.IsNullOrWhiteSpace(chxDateAu.txtDate.Text))
                {
                    this.chxDateAu.txtDate.Modified = true;
                    this.chxDateAu.Date = DateTime.MinValue;
                }

                remplirTbl(true);
                chxDateAu.txtDate.Modified = false;
            }
        }

        private void qitmRafraichir_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Manual refresh restores the priority ordering that a header sort may have switched
            // off.
            todayImportant = true;
            remplirTbl(true);
        }

        private void chkActiviteComplete_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecked shows the date range panel. The flag itself is sent to the query, and the
            // dates are sent whether or not the panel is visible.
            if (chkActiviteComplete.Checked)
            {
                this.pnlDate.Visible = false;
            }
            else
            {
                this.pnlDate.Visible = true;
            }

            remplirTbl(true);
        }

        private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The branch value comes from the copied list built in Chargement; 0 is the
            // all-branches entry.
            remplirTbl(true);
        }

        private void qitmPlusFiltre_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The dialog is seeded with the current login. The grid reloads only when the returned
            // login differs, ignoring case.
            frmActiviteExtraFiltre frmExtra = new frmActiviteExtraFiltre(UsagerCommande);
            frmExtra.ShowDialog();

            if (frmExtra.UsagerCommande.ToUpper() != UsagerCommande.ToUpper())
            {
                UsagerCommande = frmExtra.UsagerCommande;
                remplirTbl(true);
            }
        }

        private void frmActivite_Enter(object sender, EventArgs e)
        {
            // Reloads each time the form is entered, so changes made in document or note forms
            // opened from the grid appear when the user comes back.
            remplirTbl(true);
        }
    }
}
