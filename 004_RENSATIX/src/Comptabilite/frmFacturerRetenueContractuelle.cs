/*
 * Lists contractual holdbacks in a virtual-mode grid, filtered by date, client, salesperson and
 * project, and bills the ones the user ticks. Every filter change ends in RemplirTbl(true), which
 * reloads the shared retenues list from the database and sizes the grid to it. CellValueNeeded
 * then reads each row from that list by index, and a header sort reorders the list and calls
 * RemplirTbl(false) to redraw without a new query. Ticking a box writes Selectionner back through
 * CellValuePushed and toggles the Bill item. Billing groups the ticked holdbacks and writes one
 * invoice per group inside a single MySQL transaction, then reloads the list and opens each new
 * transaction.
 */
using ControlesRensatix;
using Dapper;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.BO;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Archive = RENSATIX.Entites.Transaction.RetenueContractuelle.Archive;
using Facture = RENSATIX.Entites.Transaction.Facture;

namespace RENSATIX.Comptabilite
{
    using VirtualMode = RENSATIX.Entites.Transaction.RetenueContractuelle.VirtualMode;
    public partial class frmFacturerRetenueContractuelle : QRibbonForm
    {
        #region Variables
        /// <summary>
        /// Backing store for the virtual grid: grid row i shows retenues[i]. It is assigned by
        /// RemplirTbl(true) and by a header sort, which replaces it with a reordered list of the
        /// same objects, so the Selectionner flags survive sorting.
        /// </summary>
        List<VirtualMode> retenues;
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first because ChargerTraduction and Chargement both touch
        /// the designer controls. No data is loaded here; the Shown handler does the first load.
        /// </summary>
        public frmFacturerRetenueContractuelle()
        {
            InitializeComponent();

            ChargerTraduction();

            Chargement();
        }
        /// <summary>
        /// Overwrites the designer's French texts with English ones only when Langue.IsAnglais() is
        /// true. ColSelectionner keeps its empty header because CellPainting draws an icon there
        /// instead.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais() == true)
            {
                Text = "Bill contractual holdbacks";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmFacturer.Title = "Bill";
                label1.Text = "Filter by";
                label3.Text = "Equal to or Less than this date";
                label7.Text = "Project";
                label2.Text = "Customer";
                label5.Text = "Salesperson";
                ColFacture.HeaderText = "Invoice";
                ColDate.HeaderText = "Invoice date";
                ColClient.HeaderText = "Customer";
                ColProjet.HeaderText = "Project";
                ColVendeur.HeaderText = "Salesperson";
                ColRetenue.HeaderText = "Holdback";
            }
        }
        /// <summary>
        /// The three filter text boxes get a handler that only resets their colour. The date box
        /// gets a handler that reloads the list when it is emptied.
        /// </summary>
        private void Chargement()
        {
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(txtClient, txtVendeur, txtProjet, dtpDate.txtDate);

            txtClient.TextChanged += new EventHandler(TextChangedEvent);
            txtVendeur.TextChanged += new EventHandler(TextChangedEvent);
            txtProjet.TextChanged += new EventHandler(TextChangedEvent);
            dtpDate.txtDate.TextChanged += new EventHandler(DateTextChangedEvent);
        }
        /// <summary>
        /// Restores the normal background as soon as the user edits, which clears the highlight
        /// that a failed lookup sets with Util.GetCouleurTextbox.
        /// </summary>
        private void TextChangedEvent(object sender, System.EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
        }
        /// <summary>
        /// Only an emptied date text reloads the list here, which drops the date filter. A typed
        /// date reloads through dtpDate_DateValide instead.
        /// </summary>
        private void DateTextChangedEvent(object sender, System.EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) == true)
                RemplirTbl(true);
        }
        /// <summary>
        /// Shared by the project search button and txtProjet_Validating. Tag holds the project Id,
        /// which is what RemplirTbl filters on, while Text shows the project number. On null the
        /// Tag is cleared and the field is highlighted, but no reload happens, so the grid keeps
        /// its last result.
        /// </summary>
        private void ValiderProjet(ProjetContracteur projet)
        {
            if (projet != null)
            {
                txtProjet.Tag = projet.Id;
                txtProjet.Text = projet.Num;
                lblProjet.Text = Methodes.ToLowerFirstLetterCapitalize(projet.Nom);

                RemplirTbl(true);
            }
            else
            {
                txtProjet.Tag = null;
                lblProjet.ResetText();

                txtProjet.BackColor = Util.GetCouleurTextbox;
                txtProjet.Focus();
                txtProjet.SelectAll();
            }
        }
        /// <summary>
        /// The Bill item is enabled exactly when at least one holdback in the whole list is ticked.
        /// The designer starts it disabled.
        /// </summary>
        private void ValiderFacturerEnableBtnState()
        {
            if (retenues.Count(r => r.Selectionner) > 0)
                qitmFacturer.Enabled = true;
            else
                qitmFacturer.Enabled = false;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// With loadFromDb true the list is queried again with the current filters. With false only
        /// the rows are rebuilt for the list already in memory, which is how a sort is redrawn.
        /// Because the grid is in VirtualMode, the added rows are empty shells whose values are
        /// pulled later by CellValueNeeded.
        /// </summary>
        private void RemplirTbl(bool loadFromDb)
        {
            Cursor = Cursors.AppStarting;

            // Clearing first keeps the grid's row count equal to retenues.Count, which is the
            // range the cell handlers check.
            dgvRetenues.Rows.Clear();

            if (loadFromDb == true)
            {
                using (Connexion cn = new Connexion(true))
                {
                    MySqlCommand commande = cn.MySqlCommande;
                    commande.Connection.Open();

                    DateTime? date = null;

                    // A date is passed only when the text is non-empty, Date has a value, and that
                    // value is not 0001-01-01, the date part of DateTime.MinValue. In every other
                    // case null is passed.
                    if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) == false && dtpDate.Date.HasValue && dtpDate.Date.Value.Date != new DateTime(1, 1, 1).Date)
                        date = dtpDate.Date;

                    // These ids stay 0 when their field is blank or the lookup finds nothing. For
                    // example, an unknown client number leaves idClient at 0.
                    int idClient = 0;
                    int idVendeur = 0;

                    // The project filter comes from Tag, set by ValiderProjet, not from the text.
                    // Text typed but not yet validated therefore has no effect.
                    int idProjet = txtProjet.Tag != null ? Convert.ToInt32(txtProjet.Tag) : 0;

                    if (string.IsNullOrWhiteSpace(txtClient.Text) == false)
                    {
                        Client client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParNumero(commande, txtClient.Text.Trim());
                        if (client != null)
                            idClient = client.IdClient;
                    }

                    if (string.IsNullOrWhiteSpace(txtVendeur.Text) == false)
                    {
                        // Looked up by user name, which matches because txtVendeur_Validating
                        // replaces the typed text with usager.NomUsager.
                        Usager usager = Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParNomUsager(commande, txtVendeur.Text.Trim());
                        if (usager != null)
                            idVendeur = usager.Id;
                    }

                    retenues = Singleton.GetInstance.GetDatabase2.GetRetenueContractuelle.GetLstRetenuesPourAffichage(commande, date, idClient, idVendeur, idProjet);

                    commande.Connection.Close();
                }
            }

            // Rows.Add(count) creates all rows in one call. ClearSelection leaves no cell selected
            // at first. With zero results the grid simply stays empty.
            if (retenues.Count > 0)
            {
                dgvRetenues.Rows.Add(retenues.Count);
                dgvRetenues.ClearSelection();
            }

            Cursor = Cursors.Default;
        }
        #endregion


        #region Événements
        #region Btn
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Opens the archive form modally; the list here is not reloaded when it closes.
        /// </summary>
        private void qitmArchive_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmFacturerRetenueContractuelleArchive frm = new frmFacturerRetenueContractuelleArchive();
            frm.ShowDialog();
        }
        /// <summary>
        /// After a pick, Modified is set so the validating handler does not return early. The
        /// handler is then called directly with null arguments, which it never reads.
        /// </summary>
        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            frmRechercheClient frm = new frmRechercheClient(false, true);
            frm.ShowDialog();

            if (frm.ClientSelectionne != null)
            {
                txtClient.Text = frm.ClientSelectionne.Numero;
                txtClient.Modified = true;
                txtClient_Validating(null, null);
            }
        }
        /// <summary>
        /// The chosen user's NoVendeur is placed in the box. Validation then resolves it through
        /// GetUsagerIndetermine and replaces the text with the user name.
        /// </summary>
        private void btnRechercherVendeur_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers frm = new frmRechercheUsagers(true);
            frm.ShowDialog();

            if (frm.usagerSelectionne != null)
            {
                txtVendeur.Text = frm.usagerSelectionne.NoVendeur;
                txtVendeur.Modified = true;
                txtVendeur_Validating(null, null);
            }
        }
        /// <summary>
        /// An IdProjet of -1 means the search was closed without a choice. Otherwise the project is
        /// loaded and handed to ValiderProjet.
        /// </summary>
        private void btnRechercherProjet_Click(object sender, EventArgs e)
        {
            frmRechercheProjet frm = new frmRechercheProjet(BO.ProjetClientRecherche.TypeProjet.contracteur);
            frm.ShowDialog();

            if (frm.IdProjet == -1)
                return;

            ProjetContracteur projet = Singleton.GetInstance.GetDatabase.GetProjet.GetProjet(frm.IdProjet);
            ValiderProjet(projet);
        }
        #endregion
        #region txt
        /// <summary>
        /// The Modified guard makes leaving an unchanged field do nothing, so no query repeats. The
        /// flag is cleared before any work. e is never cancelled, so focus can still leave the
        /// field after an unknown number.
        /// </summary>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            if (txtClient.Modified == false)
                return;

            txtClient.Modified = false;

            // A blank client removes the client filter and reloads.
            if (string.IsNullOrWhiteSpace(txtClient.Text))
            {
                lblClient.ResetText();
                RemplirTbl(true);
            }
            else
            {
                // A found client shows its name and reloads. A missing one clears the label,
                // highlights and refocuses the box, and does not reload.
                Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());

                if (client != null)
                {
                    lblClient.Text = Methodes.ToLowerFirstLetterCapitalize(client.NomToString);
                    RemplirTbl(true);
                }
                else
                {
                    lblClient.ResetText();
                    txtClient.BackColor = Util.GetCouleurTextbox;
                    txtClient.Focus();
                    txtClient.SelectAll();
                }
            }
        }
        /// <summary>
        /// Same flow as the client. On success the box text is rewritten to NomUsager, because
        /// RemplirTbl looks the salesperson up by user name and not by whatever was typed.
        /// </summary>
        private void txtVendeur_Validating(object sender, CancelEventArgs e)
        {
            if (txtVendeur.Modified == false)
                return;

            txtVendeur.Modified = false;

            if (string.IsNullOrWhiteSpace(txtVendeur.Text))
            {
                lblVendeur.ResetText();
                RemplirTbl(true);
            }
            else
            {
                Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeur.Text.Trim());

                if (usager != null)
                {
                    txtVendeur.Text = usager.NomUsager;
                    lblVendeur.Text = Methodes.ToLowerFirstLetterCapitalize(usager.Prenom + " " + usager.Nom);
                    RemplirTbl(true);
                }
                else
                {
                    lblVendeur.ResetText();
                    txtVendeur.BackColor = Util.GetCouleurTextbox;
                    txtVendeur.Focus();
                    txtVendeur.SelectAll();
                }
            }
        }
        private void txtProjet_Validating(object sender, CancelEventArgs e)
        {
            if (txtProjet.Modified == false)
                return;

            txtProjet.Modified = false;

            // A blank project clears both the label and the Tag, so RemplirTbl stops filtering on
            // it.
            if (string.IsNullOrWhiteSpace(txtProjet.Text))
            {
                lblProjet.ResetText();
                txtProjet.Tag = null;

                RemplirTbl(true);
            }
            else
            {
                // The result, found or null, goes to ValiderProjet, which sets the Tag and number
                // or highlights the field.
                ProjetContracteur projet = Singleton.GetInstance.GetDatabase.GetProjet.GetProjetParNoOuNom(txtProjet.Text.Trim());
                ValiderProjet(projet);
            }
        }
        #endregion
        #region Form
        /// <summary>
        /// Refresh paints the form before the blocking first query, so the user sees it drawn while
        /// the list loads.
        /// </summary>
        private void frmFacturerRetenueContractuelle_Shown(object sender, EventArgs e)
        {
            this.Refresh();

            RemplirTbl(true);
        }
        #endregion
        #region Datagrid
        /// <summary>
        /// Values are read from retenues by row index, and the bounds check skips indexes outside
        /// the list. The date is shown as a short date string. The amount uses the current
        /// culture's currency format, so 1250.5 appears with that culture's currency symbol and two
        /// decimals.
        /// </summary>
        private void dgvRetenues_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < retenues.Count)
            {
                VirtualMode retenue = retenues[e.RowIndex];

                switch (dgvRetenues.Columns[e.ColumnIndex].Name)
                {
                    case "ColFacture":
                        {
                            e.Value = retenue.Facture;
                            break;
                        }
                    case "ColDate":
                        {
                            e.Value = retenue.Date.ToShortDateString();
                            break;
                        }
                    case "ColClient":
                        {
                            e.Value = retenue.Client;
                            break;
                        }
                    case "ColProjet":
                        {
                            e.Value = retenue.Projet;
                            break;
                        }
                    case "ColVendeur":
                        {
                            e.Value = retenue.Vendeur;
                            break;
                        }
                    case "ColRetenue":
                        {
                            e.Value = retenue.RetenueMontant.ToString("C");
                            break;
                        }
                    case "ColSelectionner":
                        {
                            e.Value = retenue.Selectionner;
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Clicking a header whose glyph is not Ascending sorts ascending. Clicking it again while
        /// Ascending sorts descending. All other headers lose their glyph. The list is sorted by
        /// the underlying typed value, such as the DateTime or the decimal amount, not by the
        /// displayed string. The selection column has no case, so the order stays as it is.
        /// </summary>
        private void dgvRetenues_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvRetenues.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool ascending = false;
                if (dgvRetenues.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    ascending = true;
                    dgvRetenues.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                    dgvRetenues.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;

                foreach (DataGridViewColumn col in dgvRetenues.Columns)
                {
                    if (col.Index != e.ColumnIndex)
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                    else continue;
                }

                switch (dgvRetenues.Columns[e.ColumnIndex].Name)
                {
                    case "ColFacture":
                        {
                            if (ascending == true)
                                retenues = retenues.OrderBy(r => r.Facture).ToList();
                            else
                                retenues = retenues.OrderByDescending(r => r.Facture).ToList();

                            break;
                        }
                    case "ColDate":
                        {
                            if (ascending == true)
                                retenues = retenues.OrderBy(r => r.Date).ToList();
                            else
                                retenues = retenues.OrderByDescending(r => r.Date).ToList();

                            break;
                        }
                    case "ColClient":
                        {
                            if (ascending == true)
                                retenues = retenues.OrderBy(r => r.Client).ToList();
                            else
                                retenues = retenues.OrderByDescending(r => r.Client).ToList();

                            break;
                        }
                    case "ColProjet":
                        {
                            if (ascending == true)
                                retenues = retenues.OrderBy(r => r.Projet).ToList();
                            else
                                retenues = retenues.OrderByDescending(r => r.Projet).ToList();

                            break;
                        }
                    case "ColVendeur":
                        {
                            if (ascending == true)
                                retenues = retenues.OrderBy(r => r.Vendeur).ToList();
                            else
                                retenues = retenues.OrderByDescending(r => r.Vendeur).ToList();

                            break;
                        }
                    case "ColRetenue":
                        {
                            if (ascending == true)
                                retenues = retenues.OrderBy(r => r.RetenueMontant).ToList();
                            else
                                retenues = retenues.OrderByDescending(r => r.RetenueMontant).ToList();

                            break;
                        }
                }

                // Rebuilds the rows without a query, so CellValueNeeded reads the new order.
                RemplirTbl(false);
            }
        }
        /// <summary>
        /// Only ColSelectionner is editable, because every other column is ReadOnly. The committed
        /// checkbox value is stored on the holdback object, and the Bill item is re-evaluated.
        /// </summary>
        private void dgvRetenues_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < retenues.Count)
            {
                VirtualMode retenue = retenues[e.RowIndex];

                switch (dgvRetenues.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":
                        {
                            retenue.Selectionner = Convert.ToBoolean(e.Value);
                            ValiderFacturerEnableBtnState();
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// EndEdit commits the checkbox at once, so CellValuePushed and the Bill item update on the
        /// click itself rather than when the cell later loses focus.
        /// </summary>
        private void dgvRetenues_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < retenues.Count)
            {
                if (dgvRetenues.Columns[e.ColumnIndex].Name == "ColSelectionner")
                    dgvRetenues.EndEdit();
            }
        }
        /// <summary>
        /// Replaces the header of the selection column with image 0 of imgColumnHeader. The image
        /// is centred horizontally: a 30-pixel column with a 16-pixel image gives (30 - 16) / 2 =
        /// 7. e.Handled stops the default header text from being drawn over it.
        /// </summary>
        private void dgvRetenues_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvRetenues.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);
                Point pt = e.CellBounds.Location;

                int width = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                pt.X += width;
                pt.Y += (dgvRetenues.Columns["ColSelectionner"].HeaderCell.Size.Height / 2) - 6;
                imgColumnHeader.Draw(e.Graphics, pt, 0);
                e.Handled = true;
            }
        }
        /// <summary>
        /// A double-click on the selection header toggles every row. The first loop takes the
        /// opposite of the first checkbox row's flag: if that row is ticked, all become unticked,
        /// otherwise all become ticked. Rows[IndexOf] works because grid rows match list order one
        /// to one. Refresh then re-reads every flag through CellValueNeeded.
        /// </summary>
        private void dgvRetenues_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (dgvRetenues.Columns[e.ColumnIndex].Name == "ColSelectionner" && retenues != null && retenues.Count > 0)
                {
                    bool isChecked = false;
                    foreach (VirtualMode retenue in retenues)
                    {
                        if (dgvRetenues.Rows[retenues.IndexOf(retenue)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                        {
                            isChecked = retenue.Selectionner == true ? false : true;
                            break;
                        }
                    }

                    foreach (VirtualMode retenue in retenues)
                    {
                        if (dgvRetenues.Rows[retenues.IndexOf(retenue)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                            retenue.Selectionner = isChecked;
                    }

                    ValiderFacturerEnableBtnState();
                    dgvRetenues.Refresh();
                }
            }
        }
        /// <summary>
        /// Clicking an invoice number opens the source document of the original invoice. A plain
        /// transaction opens directly in the same MDI parent. A multi-transaction first needs the
        /// facturation_multitransaction permission, and a refusal restores the cursor and returns.
        /// When neither id is positive, nothing opens.
        /// </summary>
        private void dgvRetenues_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < retenues.Count)
            {
                if (dgvRetenues.Columns[e.ColumnIndex].Name == "ColFacture")
                {
                    Cursor = Cursors.AppStarting;

                    VirtualMode retenue = retenues[e.RowIndex];
                    Facture facture = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(retenue.IdFactureOriginal);
                    if (facture.IdTransaction > 0)
                    {
                        frmTransaction2 frm = new frmTransaction2(facture.IdTransaction);
                        frm.MdiParent = MdiParent;
                        frm.Show();
                    }
                    else if (facture.IdMultiTransaction > 0)
                    {
                        if (frmAutorisation.AutoriserPermissionComptabilite("facturation_multitransaction", "") == false)
                        {
                            Cursor = Cursors.Default;
                            return;
                        }

                        frmMultiTransaction frm = new frmMultiTransaction(facture.IdMultiTransaction);
                        frm.MdiParent = MdiParent;
                        frm.Show();
                    }

                    Cursor = Cursors.Default;
                }
            }
        }
        #endregion
        #region Divers
        /// <summary>
        /// After a valid date the list is reloaded. Focus then moves to the next tab stop, with
        /// nested controls included and wrap-around allowed.
        /// </summary>
        private void dtpDate_DateValide(object sender, EventArgs e)
        {
            RemplirTbl(true);

            SelectNextControl(dtpDate, true, true, false, true);
        }
        /// <summary>
        /// Clears every filter and reloads once. The date handler is detached while its text is
        /// reset, so emptying it does not trigger a second RemplirTbl(true) before the one at the
        /// end.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            txtClient.ResetText();
            lblClient.ResetText();

            txtVendeur.ResetText();
            lblVendeur.ResetText();

            txtProjet.ResetText();
            txtProjet.Tag = null;
            lblProjet.ResetText();

            dtpDate.txtDate.TextChanged -= DateTextChangedEvent;
            dtpDate.txtDate.ResetText();
            dtpDate.txtDate.TextChanged += DateTextChangedEvent;

            RemplirTbl(true);
        }
        private void qitmFacturer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Every detail line gets quantity 1 with a price equal to the holdback amount, so each
            // line total equals that amount.
            int quantiteFacture = 1;

            // This repeats the enabled-state rule at click time and stops before anything is
            // written.
            if (retenues.Count(r => r.Selectionner) <= 0)
            {
                string msg = Langue.IsAnglais() ? "You must select at least one holdback to charge. Please select the holdback(s) from the table." : "Vous devez sélectionner au minimum une retenue à facturer. Veuillez sélectionner la ou les retenues à partir du tableau.";
                MessageBox.Show(msg, "Attention");
            }
            else
            {
                string msg = Langue.IsAnglais() ? "The system will produce one invoice per customer, per division and per project (if applicable) for all selected holdbacks. Do you wish to continue ?" : "Le système produira une facture par client, par division et par projet (si cela s'applique) pour toutes les retenues sélectionnées. Désirez-vous continuer ?";
                // Answering No returns before any connection is opened.
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                Cursor = Cursors.AppStarting;

                // This local copy of the ticked rows shadows the field, and the field itself is
                // left untouched until the reload after billing.
                List<VirtualMode> retenues = this.retenues.FindAll(r => r.Selectionner == true);
                List<RENSATIX.Entites.Transaction> lstTransactionsCree = new List<RENSATIX.Entites.Transaction>();
                using (Connexion cn = new Connexion(true))
                {
                    MySqlCommand commande = cn.MySqlCommande;
                    commande.Connection.Open();
                    // The accounting settings are read once and reused for every client entry
                    // generated below.
                    RENSATIX.Entites.Parametre.Comptabilite configComptabilite = new RENSATIX.Entites.Parametre.Comptabilite(commande);

                    using (MySqlTransaction mysqlTransaction = commande.Connection.BeginTransaction())
                    {
                        // Every call below runs through this command, so the counter increments
                        // and all inserts belong to the same transaction. MySqlConnector requires
                        // the command's Transaction to match the connection's open transaction. If
                        // anything throws, the transaction is disposed without Commit, so nothing
                        // is kept.
                        commande.Transaction = mysqlTransaction;

                        //par client
                        foreach (IGrouping<int, VirtualMode> grpClient in retenues.GroupBy(r => r.IdClient))
                        {
                            // The client is read once per client group and reused by every
                            // invoice below it. The receivable is read again per receivable group.
                            Client client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, grpClient.Key);
                            Recevable recevable = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, client.IdRecevable);

                            //par division
                            foreach (IGrouping<int?, VirtualMode> grpDivision in grpClient.ToList().GroupBy(r => r.IdDivision))
                            {
                                //par projet
                                foreach (IGrouping<int?, VirtualMode> grpProjet in grpDivision.ToList().GroupBy(r => r.IdProjet))
                                {
                                    //par recevable
                                    foreach (IGrouping<int, VirtualMode> grpRecevable in grpProjet.ToList().GroupBy(r => r.IdRecevable))
                                    {
                                        // Each distinct combination of client, division, project,
                                        // receivable and tax group yields one invoice, and null
                                        // division or project values form their own groups. For
                                        // example, three ticked holdbacks of one client that share
                                        // a division, project and receivable, two with tax group 3
                                        // and one with tax group 4, produce two invoices, the
                                        // first with two lines.
                                        recevable = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, grpRecevable.Key);
                                        //par taxe
                                        foreach (IGrouping<int, VirtualMode> grpTaxe in grpRecevable.ToList().GroupBy(r => r.IdTaxeGroupe))
                                        {
                                            // The salesperson is taken from the first holdback of
                                            // the group. An id of 0 falls back to the logged-in
                                            // user.
                                            int idVendeur = grpTaxe.ToList().First().IdVendeur;

                                            if (idVendeur == 0)
                                                idVendeur = Auth.Usager.Id;

                                            // The transaction number comes from a counter that is
                                            // incremented inside the open transaction. The
                                            // transaction is created as a direct invoice for the
                                            // current branch, dated now.
                                            RENSATIX.Entites.Transaction transaction = new RENSATIX.Entites.Transaction(0, Parametre.GetProchainTransactionEtIncrementerAvecMySqlTransaction(commande), Auth.IdSuccursale, idVendeur, grpClient.Key, RENSATIX.Entites.Transaction.TypeDeTransaction.factureDirecte, DateTime.Now);
                                            transaction.IdRecevable = grpRecevable.Key;
                                            // The client's own payment term wins. The group's
                                            // receivable default is used only when the client has
                                            // none.
                                            transaction.IdTermePaiement = client.IdTermePaiement ?? recevable.IdTermePaiementDefaut;
                                            transaction.IdTaxeGroupe = grpTaxe.Key;
                                            transaction.IdDivision = grpDivision.Key;
                                            transaction.IdProjetContracteur = grpProjet.Key;
                                            // Later rows reference transaction.IdTransaction, so
                                            // this insert has to come before them.
                                            transaction.Insert(commande);

                                            RENSATIX.Entites.SuiviTransaction.Entete suiviTransaction = new RENSATIX.Entites.SuiviTransaction.Entete(commande, DateTime.Now, transaction.IdTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleTransaction, transaction.IdSuccursale, false);
                                            suiviTransaction.Insert2(commande);

                                            // The pre-tax total is the sum of the group's holdback
                                            // amounts; holdbacks of 1000 and 500 give 1500. Tax
                                            // amounts and labels are then computed from that total
                                            // for this transaction.
                                            decimal montantHTFacture = grpTaxe.ToList().Sum(r => r.RetenueMontant);
                                            RENSATIX.Entites.GetDatabase.StructTotaux structTotaux = MethodesComptabilite.GetTotauxParSousTotal2(commande, montantHTFacture, montantHTFacture, transaction.IdTransaction);

                                            // The invoice number comes from its own counter, also
                                            // incremented inside the transaction, and the invoice
                                            // is created with type globale.
                                            RENSATIX.Entites.Transaction.Facture facture = new RENSATIX.Entites.Transaction.Facture(0, transaction.IdTransaction, Parametre.GetProchainNoFactureEtIncrementerAvecMySqlTransaction(commande).ToString(), null, DateTime.Now, montantHTFacture, structTotaux.taxe1, structTotaux.taxe2, structTotaux.libelleTaxe1, structTotaux.libelleTaxe2, null, Facture.TypeDeFacture.globale);
                                            facture.Insert2(commande);

                                            foreach (VirtualMode grpRetenueContractuelle in grpTaxe.ToList())
                                            {
                                                // The original invoice number is only used in the
                                                // line description.
                                                string noFactureOriginal = Singleton.GetInstance.GetDatabase2.GetFacturation.GetNumeroParIdFacture(commande, grpRetenueContractuelle.IdFactureOriginal);

                                                // GetProchaineLigne is called for each holdback, so
                                                // every detail gets the next line number of this
                                                // transaction.
                                                RENSATIX.Entites.Transaction.Detail detail = new RENSATIX.Entites.Transaction.Detail(0, transaction.IdTransaction, facture.IdFacture, Singleton.GetInstance.GetDatabase2.GetFacturation.GetProchaineLigne(commande, transaction.IdTransaction));
                                                detail.QteVendue = quantiteFacture;
                                                detail.Cout = grpRetenueContractuelle.RetenueMontant;
                                                detail.Prix = detail.PrixRegulier = grpRetenueContractuelle.RetenueMontant;
                                                // The description is written in the client's
                                                // language: a fixed prefix, the original invoice
                                                // number, then the holdback percentage in
                                                // parentheses.
                                                detail.Description = (client.LangueDuClient == Parametre.Langue.anglais ? "CONTRACTUAL HOLDBACK ON INVOICE #" : "RETENUE CONTRACTUELLE SUR FACTURE #") + noFactureOriginal + " (" + Methodes.PourcentageToString(grpRetenueContractuelle.RetenuePourcentage) + ")";
                                                detail.RetenueContractuelle = true;
                                                detail.Insert2(commande, null, null);

                                                RENSATIX.Entites.SuiviTransaction.Detail suiviDetail = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, detail.IdLigneTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.facture, transaction.IdSuccursale, detail.IdTransaction, commande);
                                                suiviDetail.Insert2(commande);

                                                // Stores the new invoice id and detail line id on
                                                // the holdback through UpdateRetenueFacturer.
                                                grpRetenueContractuelle.UpdateRetenueFacturer(commande, facture.IdFacture, detail.IdLigneTransaction);
                                            }

                                            // Generates the client's accounting entry for this
                                            // invoice, using the group's receivable and the
                                            // settings loaded earlier.
                                            MethodesComptabilite.GenererInscriptionClient2(commande, configComptabilite, recevable, client, transaction, facture);

                                            // One archive row is written per new invoice, carrying
                                            // the group's project key, which may be null.
                                            Archive archive = new Archive(0, facture.IdFacture, DateTime.Now, grpProjet.Key);
                                            archive.Insert(commande);

                                            // Created transactions are collected so their forms
                                            // can be opened after the commit.
                                            lstTransactionsCree.Add(transaction);
                                        }
                                    }
                                }
                            }
                        }

                        // Commit runs only after every group has been written, so either all
                        // invoices are kept or none are.
                        mysqlTransaction.Commit();
                    }

                    commande.Connection.Close();
                }

                Cursor = Cursors.Default;

                msg = Langue.IsAnglais() ? "Billing completed" : "Facturation terminée";
                MessageBox.Show(msg, "Attention");

                Cursor = Cursors.AppStarting;

                // The reload shows the list as it is after billing. Each new transaction then
                // opens in the MDI parent at a system-chosen position, one form per invoice
                // created.
                RemplirTbl(true);

                foreach (RENSATIX.Entites.Transaction transaction in lstTransactionsCree)
                {
                    frmTransaction2 frm = new frmTransaction2(transaction.IdTransaction);
                    frm.StartPosition = FormStartPosition.WindowsDefaultLocation;
                    frm.MdiParent = MdiParent;
                    frm.Show();
                }

                Cursor = Cursors.Default;
            }
        }
        #endregion
        #endregion
    }
}
