/*
 * Lists invoices awaiting electronic (EDI) transmission in a virtual-mode grid and turns the
 * user's selection into files for the transfer dialog. The `factures` list is the grid's only
 * data: `RemplirTbl` reloads it from the database (or just redraws it after an in-memory sort),
 * `CellValueNeeded` reads row i from `factures[i]`, and `CellValuePushed` writes the checkbox back
 * into it. Sending groups the selected invoices by banner, writes one pipe-delimited CSV per
 * banner whose format is personnalise/telnotor through `WriteLineDecoSurface`, and adds a product
 * catalogue workbook when such a CSV exists. A non-null `ArchiveARetransmettre` puts the form in
 * retransmission mode, which changes both the query and the toolbar through `SwitchMode`.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Properties;
using MySqlConnector;
using DevExpress.Spreadsheet;
using DevExpress.XtraEditors.Filtering;

namespace RENSATIX
{
    /// <summary>
    /// Ribbon form that drives EDI invoicing, from selection and file generation to handing the
    /// files to `frmFacturationEDIEnvoieFTP`. Most handlers open their own `Connexion`, call
    /// `RemplirTbl` with its command and close it again, so no connection stays open between user
    /// actions.
    /// </summary>
    public class frmFacturationEDI : QRibbonForm
    {
        /// <summary>
        /// Backing store of the virtual grid: row i always shows `factures[i]`, so reordering this
        /// list reorders the grid, and the `Selectionner` flag on each item holds the checkbox
        /// state.
        /// </summary>
        private List<FacturationEDI> factures;
        /// <summary>
        /// Null in normal send mode; when set from the archive dialog, the table lists the invoices
        /// of that archive to retransmit instead of the pending ones.
        /// </summary>
        private FacturationEDI.Archive ArchiveARetransmettre;

        private QRibbonCaption qRibbonCaption1;

        private QToolBar qToolBar1;
        private QToolItem qitmQuitter;

        private QToolBar qToolBar2;
        private QToolItem qitmParametres;

        private CustomDataGridView dgvFactures;
        private ImageList imgColumnHeader;
        private DataGridViewTextBoxColumn ColFacture;
        private DataGridViewTextBoxColumn ColDate;
        private DataGridViewTextBoxColumn ColClient;
        private DataGridViewTextBoxColumn ColBanniere;
        private DataGridViewTextBoxColumn ColNumeroEDI;
        private DataGridViewTextBoxColumn ColFacturationCentraliser;
        private DataGridViewCheckBoxColumn ColSelectionner;
        private QToolItem qitmEnvoyer;
        private ProgressBar progressBar1;
        private Label lblFichierGenerer;
        private QToolBar qToolBar3;
        private QToolItem qitmTestTransmission;
        private QToolItem qitmArchive;
        private Label lblFichier;
        private QToolItem qitmAnnuler;
        private ComboBox cmbBanniere;
        private Label label1;
        private IContainer components = null;

        /// <summary>
        /// Translation runs after `InitializeComponent` because it overwrites the French captions
        /// the designer assigns.
        /// </summary>
        public frmFacturationEDI()
        {
            InitializeComponent();
            ChargerTraduction();
        }

        /// <summary>
        /// French is the designer default; only when the English language is active are the window
        /// title, tool items, column headers and the no-banner notice replaced.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "EDI Invoicing";
                qitmQuitter.Title = "Close";
                qitmAnnuler.Title = "Cancel";
                qitmEnvoyer.Title = "Send";
                qitmTestTransmission.Title = "Transmission test";
                qitmParametres.Title = "Settings";
                ColFacture.HeaderText = "Invoice";
                ColClient.HeaderText = "Customer";
                ColBanniere.HeaderText = "Buying group";
                ColNumeroEDI.HeaderText = "# EDI merchant";
                ColFacturationCentraliser.HeaderText = "Centralized / Direct";
                label1.Text = "There is no buying group set in your system. You must first associate your customers with the desired buying group from the customer record.";
            }
        }

        /// <summary>
        /// Rebuilds the grid rows. With `loadFromDb` true, `factures` is reloaded for the banner
        /// chosen in `cmbBanniere`, either as pending invoices or, in retransmission mode, as
        /// invoices of the archive. With false, the current list is only redrawn, as after a sort.
        /// Cell values are not set here; the grid asks for them through `CellValueNeeded`.
        /// </summary>
        private void RemplirTbl(MySqlCommand commande, bool loadFromDb)
        {
            Cursor = Cursors.AppStarting;
            int iSelectedIndex = -1;
            // The current row index is kept so the same position can be reselected and scrolled to
            // after the rows are cleared and recreated.
            if (dgvFactures.CurrentCell != null)
                iSelectedIndex = dgvFactures.CurrentCell.RowIndex;
            dgvFactures.Rows.Clear();

            // `cmbBanniere.SelectedValue` is converted to an int and passed as the banner filter
            // to both queries.
            if (loadFromDb)
            {
                if (ArchiveARetransmettre != null)
                    factures = Singleton.GetInstance.GetDatabase2.GetFacturationEDI.GetLstFacturesARetransmettre(commande, ArchiveARetransmettre.IdArchive, Convert.ToInt32(cmbBanniere.SelectedValue));
                else
                    factures = Singleton.GetInstance.GetDatabase2.GetFacturationEDI.GetLstFacturesAEnvoyer(commande, Convert.ToInt32(cmbBanniere.SelectedValue));
            }

            // `Rows.Add(int)` rejects a count below 1, so an empty list leaves the grid with no
            // rows instead of calling it with zero.
            if (factures.Count > 0)
                dgvFactures.Rows.Add(factures.Count);

            // An invoice with no EDI merchant number cannot be sent. Its number cell is tinted,
            // and its checkbox is swapped for a read-only text cell so it cannot be ticked. Other
            // handlers recognise selectable rows by checking that the cell is still a
            // `DataGridViewCheckBoxCell`.
            for (int i = 0; i < dgvFactures.RowCount; i++)
            {
                if (string.IsNullOrWhiteSpace(factures[i].NumeroMarchandEDI))
                {
                    dgvFactures.Rows[i].Cells["ColNumeroEDI"].Style.BackColor = Util.GetCouleurTextbox;
                    dgvFactures.Rows[i].Cells["ColSelectionner"] = new DataGridViewTextBoxCell();
                    dgvFactures.Rows[i].Cells["ColSelectionner"].ReadOnly = true;
                }
            }

            // The old index is reused only if it still exists. With 5 rows and a saved index of 7,
            // the selection is cleared instead.
            if (iSelectedIndex >= 0 && iSelectedIndex < dgvFactures.RowCount)
            {
                try
                {
                    dgvFactures.Rows[iSelectedIndex].Cells[0].Selected = true;
                    dgvFactures.FirstDisplayedScrollingRowIndex = iSelectedIndex;
                }
                catch (Exception)
                {
                }
            }
            else
                dgvFactures.ClearSelection();

            // When no banner type is defined, the explanatory label is made visible. Nothing in
            // this form hides it again.
            List<TypeEntite> lstBanniere = Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetListeType(commande, TypesEntite.banniere);

            if (lstBanniere.Count <= 0)
                label1.Visible = true;

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Returns the smaller of the two values and is used as the `Substring` length for each
        /// text field. For a 20-character value and a 7-character limit it gives 7, so the field is
        /// cut to 7 characters. A 4-character value stays whole, since 4 &lt; 7.
        /// </summary>
        private int MaxLength(int character_length, int max)
        {
            if (character_length < max)
                return character_length;
            else
                return max;
        }

        /// <summary>
        /// Appends one record to the CSV for a single detail line of an invoice. Every field is
        /// followed by "|", including the last, and fields with no data are written as a space or
        /// "0". Free text is cut to a fixed width through `MaxLength`, and numbers are printed with
        /// the current culture and then have any comma changed to a dot.
        /// </summary>
        private void WriteLineDecoSurface(StreamWriter sw, FacturationEDI facture, Transaction.Detail dtl, Parametre.Banniere param)
        {
            string text = "";
            // A blank authorization is written as "0".
            if (!string.IsNullOrWhiteSpace(facture.Autorisation))
                text += facture.Autorisation + "|";
            else
                text += "0|";

            // Centralised billing is written as "FC" and direct billing as "FD".
            if (facture.TypeFacturation == Comptabilite.Client.TypeDeFacturation.centraliser)
                text += "FC|";
            else if (facture.TypeFacturation == Comptabilite.Client.TypeDeFacturation.directe)
                text += "FD|";

            // The date is fixed to eight digits, year then month then day, whatever the user's
            // culture.
            text += facture.Date.ToString("yyyyMMdd") + "|";
            // `SenderID` is limited to 7 characters. An ID of 10 characters keeps only its first
            // 7.
            text += param.SenderID.Substring(0, MaxLength(param.SenderID.Length, 7)) + "|";
            text += facture.Facture.Substring(0, MaxLength(facture.Facture.Length, 15)) + "|";
            text += "X|";
            text += " |";
            text += " |";
            text += " |";

            // A zero first tax gives a blank code and "0". Otherwise the code depends on
            // `IdProvince`: 664 gives 42, 666 and 671 give 52, 669 gives 62, and any other id
            // gives 12. The amount follows the code.
            if (facture.Taxe1 == 0)
            {
                text += " |";
                text += "0|";
            }
            else
            {
                if (facture.IdProvince == 664)
                    text += "42|";
                else if (facture.IdProvince == 666)
                    text += "52|";
                else if (facture.IdProvince == 669)
                    text += "62|";
                else if (facture.IdProvince == 671)
                    text += "52|";
                else
                    text += "12|";
                // Under a culture that prints decimals with a comma, 1,05 becomes "1.05" here.
                text += facture.Taxe1.ToString().Replace(',', '.') + "|";
            }

            // The second tax uses the fixed code 22 when it is non-zero, and the same blank/"0"
            // pair when it is zero.
            if (facture.Taxe2 == 0)
            {
                text += " |";
                text += "0|";
            }
            else
            {
                text += "22|";
                text += facture.Taxe2.ToString().Replace(',', '.') + "|";
            }

            text += " |";
            text += "0|";
            text += " |";
            text += " |";
            text += " |";
            // Merchant number (9 characters) and customer order (15 characters) are truncated the
            // same way as the other text fields.
            text += facture.NumeroMarchandEDI.Substring(0, MaxLength(facture.NumeroMarchandEDI.Length, 9)) + "|";
            text += facture.CommandeClient.Substring(0, MaxLength(facture.CommandeClient.Length, 15)) + "|";
            // Maps `IdProvince` to a two-letter code: 664 BC, 666 NB, 671 ON, 673 QC. Any other
            // id, including 669, writes a blank field.
            if (facture.IdProvince == 664)
                text += "BC|";
            else if (facture.IdProvince == 666)
                text += "NB|";
            else if (facture.IdProvince == 671)
                text += "ON|";
            else if (facture.IdProvince == 673)
                text += "QC|";
            else
                text += " |";
            text += facture.Client.Substring(0, MaxLength(facture.Client.Length, 30)) + "|";
            text += " |";
            // A non-blank `ExpedieA1` means the ship-to lines replace the customer's address and
            // city in these two fields. Each field is limited to 30 characters.
            if (!string.IsNullOrWhiteSpace(facture.ExpedieA1))
            {
                text += facture.ExpedieA1.Substring(0, MaxLength(facture.ExpedieA1.Length, 30)) + "|";
                text += facture.ExpedieA2.Substring(0, MaxLength(facture.ExpedieA2.Length, 30)) + "|";
            }
            else
            {
                text += facture.AdresseClient.Substring(0, MaxLength(facture.AdresseClient.Length, 30)) + "|";
                text += facture.VilleClient.Substring(0, MaxLength(facture.VilleClient.Length, 30)) + "|";
            }
            text += " |";
            text += facture.CodePostalClient.Substring(0, MaxLength(facture.CodePostalClient.Length, 10)) + "|";
            text += " |";
            text += " |";
            text += " |";
            // Detail fields: stock product (20 characters), description (100 characters),
            // quantity, unit of measure (3 characters) and price, with quantity and price using
            // dot decimals.
            text += dtl.ProduitStock.Substring(0, MaxLength(dtl.ProduitStock.Length, 20)) + "|";
            text += dtl.Description.Substring(0, MaxLength(dtl.Description.Length, 100)) + "|";
            text += dtl.QteVendue.ToString().Replace(',', '.') + "|";
            text += dtl.UM.Substring(0, MaxLength(dtl.UM.Length, 3)) + "|";
            text += dtl.Prix.ToString().Replace(',', '.') + "|";
            text += " |";
            sw.WriteLine(text);
        }

        /// <summary>
        /// Delegate used to marshal `SetProgress` back to the UI thread.
        /// </summary>
        private delegate void myDelegate(int value);
        /// <summary>
        /// Moves the progress bar. Off the UI thread the call is queued with `BeginInvoke` and
        /// returns at once. On the UI thread, values above `Maximum` are ignored so that assigning
        /// `Value` cannot go out of range.
        /// </summary>
        private void SetProgress(int value)
        {
            if (progressBar1.InvokeRequired)
            {
                myDelegate a = SetProgress;
                this.BeginInvoke(a, value);
            }
            else
            {
                if (value > progressBar1.Maximum)
                    return;

                progressBar1.Value = value;
                progressBar1.Update();
            }
        }

        /// <summary>
        /// Delegate used to marshal `SetMax` to the UI thread.
        /// </summary>
        private delegate void myMaxDelegate(int value);
        /// <summary>
        /// Sets the progress bar's upper bound. Unlike `SetProgress`, it uses the blocking
        /// `Invoke`, so the new maximum is in place before any later `SetProgress` call runs.
        /// </summary>
        private void SetMax(int value)
        {
            if (progressBar1.InvokeRequired)
            {
                myMaxDelegate a = SetMax;
                this.Invoke(a, value);
            }
            else
            {
                progressBar1.Maximum = value;
                progressBar1.Update();
            }
        }

        /// <summary>
        /// Aligns the UI with `ArchiveARetransmettre`. In retransmission mode it shows the archive
        /// file name, relabels Send as Resend, hides the settings and test/archive toolbars, and
        /// shows Cancel. Normal mode reverses each of these. It must be called after every change
        /// to that field.
        /// </summary>
        private void SwitchMode()
        {
            if (ArchiveARetransmettre != null)
            {
                lblFichier.Text = (Langue.IsAnglais() ? "Resend the file " : "Retransmettre le fichier ") + ArchiveARetransmettre.NomFichier;
                lblFichier.Visible = true;
                qitmEnvoyer.Title = Langue.IsAnglais() ? "Resend" : "Retransmettre";
                qToolBar2.Visible = false;
                qToolBar3.Visible = false;
                qitmAnnuler.Visible = true;
            }
            else
            {
                lblFichier.Visible = false;
                qitmEnvoyer.Title = Langue.IsAnglais() ? "Send" : "Envoyer";
                qToolBar2.Visible = true;
                qToolBar3.Visible = true;
                qitmAnnuler.Visible = false;
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// After the modal settings dialog closes, the table is reloaded, since banner parameters
        /// may have changed.
        /// </summary>
        private void qitmParametres_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmFacturationEDIParametre f = new frmFacturationEDIParametre();
            f.ShowDialog();

            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();
                RemplirTbl(connexion.MySqlCommande, true);
                connexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Replaces the empty header of the checkbox column with the first image of
        /// `imgColumnHeader`. `e.Handled` stops the default header painting, so only the background
        /// and the image appear.
        /// </summary>
        private void dgvFactures_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvFactures.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);

                Point point = e.CellBounds.Location;
                // The image is centred horizontally. For a 30-pixel column and a 16-pixel image,
                // it is shifted right by (30-16)/2 = 7.
                int xOffset = ((e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2);
                point.X += xOffset;
                // Vertically the image is placed 7 pixels above the header's midpoint. For a
                // 30-pixel header it starts 15-7 = 8 pixels down.
                point.Y += ((dgvFactures.Columns["ColSelectionner"].HeaderCell.Size.Height / 2) - 7);
                
                imgColumnHeader.Draw(e.Graphics, point, 0);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The first load is done on `Shown` rather than in the constructor, and `Refresh` paints
        /// the empty form before the queries run.
        /// </summary>
        private void frmFacturationEDI_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();

                List<TypeEntite> lstBanniere = Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetListeType(connexion.MySqlCommande, TypesEntite.banniere);
                // A blank `TypeEntite` is inserted at index 0 to give the combo a first entry
                // ahead of the real banners. `qitmArchive` resets the combo to this entry.
                lstBanniere.Insert(0, new TypeEntite());
                cmbBanniere.ValueMember = "Id";
                cmbBanniere.DisplayMember = "Description";
                cmbBanniere.DataSource = lstBanniere;
                // The handler is attached only after `DataSource` is set. Binding the list can
                // raise `SelectedIndexChanged`, and attaching earlier would trigger an extra
                // reload before the explicit one below.
                cmbBanniere.SelectedIndexChanged += cmbBanniere_SelectedIndexChanged;
                RemplirTbl(connexion.MySqlCommande, true);
                connexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Virtual-mode supplier. It maps the column name to a property of `factures[e.RowIndex]`,
        /// and indexes outside the list produce no value.
        /// </summary>
        private void dgvFactures_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < factures.Count)
            {
                FacturationEDI facture = factures[e.RowIndex];
                switch (dgvFactures.Columns[e.ColumnIndex].Name)
                {
                    case "ColFacture":
                        e.Value = facture.Facture;
                        break;
                    case "ColDate":
                        e.Value = facture.Date.ToShortDateString();
                        break;
                    case "ColClient":
                        e.Value = facture.Client;
                        break;
                    case "ColBanniere":
                        e.Value = facture.Banniere;
                        break;
                    case "ColNumeroEDI":
                        e.Value = facture.NumeroMarchandEDI;
                        break;
                    case "ColFacturationCentraliser":
                        e.Value = Comptabilite.Client.TypeFacturationToString(facture.TypeFacturation);
                        break;
                    // Rows whose checkbox was replaced by a text cell in `RemplirTbl` get no
                    // value, so they show blank instead of a checkbox.
                    case "ColSelectionner":
                        if (dgvFactures.Rows[e.RowIndex].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                            e.Value = facture.Selectionner;
                        break;
                }
            }
        }

        /// <summary>
        /// Left-clicking a sortable header switches between ascending and descending: any state
        /// other than Ascending becomes Ascending. Glyphs on the other columns are cleared,
        /// `factures` is reordered in memory, and the grid is redrawn without a database query.
        /// </summary>
        private void dgvFactures_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            bool blnAsc = false;
            if (e.Button == MouseButtons.Left && dgvFactures.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                // `blnAsc` mirrors the new glyph and decides between `OrderBy` and
                // `OrderByDescending` below.
                if (dgvFactures.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    blnAsc = true;
                    dgvFactures.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvFactures.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn column in dgvFactures.Columns)
                {
                    if (column.Index == e.ColumnIndex)
                        continue;
                    column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // The billing-type column sorts by its displayed text, the same string that
                // `CellValueNeeded` shows, so the order matches what the user sees.
                switch (dgvFactures.Columns[e.ColumnIndex].Name)
                {
                    case "ColFacture":
                        factures = blnAsc ? factures.OrderBy(r => r.Facture).ToList() : factures.OrderByDescending(r => r.Facture).ToList();
                        break;
                    case "ColDate":
                        factures = blnAsc ? factures.OrderBy(r => r.Date).ToList() : factures.OrderByDescending(r => r.Date).ToList();
                        break;
                    case "ColClient":
                        factures = blnAsc ? factures.OrderBy(r => r.Client).ToList() : factures.OrderByDescending(r => r.Client).ToList();
                        break;
                    case "ColBanniere":
                        factures = blnAsc ? factures.OrderBy(r => r.Banniere).ToList() : factures.OrderByDescending(r => r.Banniere).ToList();
                        break;
                    case "ColNumeroEDI":
                        factures = blnAsc ? factures.OrderBy(r => r.NumeroMarchandEDI).ToList() : factures.OrderByDescending(r => r.NumeroMarchandEDI).ToList();
                        break;
                    case "ColFacturationCentraliser":
                        factures = blnAsc ? factures.OrderBy(r => Comptabilite.Client.TypeFacturationToString(r.TypeFacturation)).ToList() : factures.OrderByDescending(r => Comptabilite.Client.TypeFacturationToString(r.TypeFacturation)).ToList();
                        break;
                }
                RemplirTbl(null, false);
            }
        }

        /// <summary>
        /// Double-clicking the checkbox header selects or clears every selectable row at once.
        /// </summary>
        private void dgvFactures_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (dgvFactures.Columns[e.ColumnIndex].Name == "ColSelectionner")
                {
                    if (factures != null && factures.Count > 0)
                    {
                        // The new state is the inverse of the first selectable invoice. If that
                        // invoice is ticked, every selectable row is cleared; otherwise every one
                        // is ticked. Rows with a read-only text cell keep their flag.
                        bool state = false;
                        foreach (FacturationEDI facture in factures)
                        {
                            if (dgvFactures.Rows[factures.IndexOf(facture)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                            {
                                state = !facture.Selectionner;
                                break;
                            }
                        }
                        foreach (FacturationEDI facture in factures)
                        {
                            if (dgvFactures.Rows[factures.IndexOf(facture)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                                facture.Selectionner = state;
                        }
                        // `Refresh` makes the virtual grid request the checkbox values again
                        // through `CellValueNeeded`.
                        dgvFactures.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Stores an edited checkbox value back in the invoice. This is the only place where a
        /// click changes `Selectionner`.
        /// </summary>
        private void dgvFactures_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < factures.Count)
            {
                FacturationEDI facture = factures[e.RowIndex];

                switch (dgvFactures.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":
                        facture.Selectionner = Convert.ToBoolean(e.Value);
                        break;
                }
            }
        }

        /// <summary>
        /// Ending the edit on a checkbox click commits the value right away, which raises
        /// `CellValuePushed`. Without it, the tick would reach `factures` only when the cell loses
        /// focus.
        /// </summary>
        private void dgvFactures_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvFactures.Columns[e.ColumnIndex].Name == "ColSelectionner")
                dgvFactures.EndEdit();
        }

        /// <summary>
        /// A click on the invoice or customer column opens that record in a modal form. Afterwards
        /// the list is reloaded from the database, since the record may have been edited.
        /// </summary>
        private void dgvFactures_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < factures.Count)
            {
                FacturationEDI facture = factures[e.RowIndex];
                switch (dgvFactures.Columns[e.ColumnIndex].Name)
                {
                    case "ColFacture":
                        frmTransaction2 f = new frmTransaction2(facture.IdTransaction);
                        f.ShowDialog();
                        break;
                    case "ColClient":
                        Comptabilite.frmClient f2 = new Comptabilite.frmClient(Comptabilite.frmClient.Module.client, facture.NumeroClient,Comptabilite.frmClient.ActionApresEnregistrement.fermer);
                        f2.ShowDialog();
                        break;
                }

                if (dgvFactures.Columns[e.ColumnIndex].Name == "ColFacture" || dgvFactures.Columns[e.ColumnIndex].Name == "ColClient")
                {
                    using (Connexion connexion = new Connexion(true))
                    {
                        connexion.MySqlCommande.Connection.Open();
                        RemplirTbl(connexion.MySqlCommande, true);
                        connexion.MySqlCommande.Connection.Close();
                    }
                }
            }
        }

        private void dgvFactures_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Sends the ticked invoices. It asks for confirmation, writes one CSV per qualifying
        /// banner and an optional catalogue workbook into the temp folder, and shows them in the
        /// transfer dialog. It then leaves retransmission mode and reloads the table.
        /// </summary>
        private void qitmEnvoyer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string text;
            // With nothing ticked, only a warning is shown and no file is created.
            if (factures.Count(f => f.Selectionner) <= 0)
            {
                if (Langue.IsAnglais())
                    text = "You must select at least one invoice from the table below";
                else
                    text = "Vous devez sélectionner au moins une facture du tableau du bas";
                MessageBox.Show(text, "Attention");
            }
            else
            {
                if (Langue.IsAnglais())
                    text = "Do you want to send the selected invoices electronically ?";
                else
                    text = "Désirez-vous transmettre électroniquement les factures sélectionnées ?";
                if (MessageBox.Show(text, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                Cursor = Cursors.AppStarting;
                List<frmFacturationEDIEnvoieFTP.EnvoieFtp> lstFichier = new List<frmFacturationEDIEnvoieFTP.EnvoieFtp>();

                progressBar1.Visible = true;
                this.Refresh();
                using (Connexion connexion = new Connexion(true))
                {
                    connexion.MySqlCommande.Connection.Open();
                    List<TypeEntite> lstBanniere = Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetListeType(connexion.MySqlCommande, TypesEntite.banniere);
                    List<Parametre.Banniere> lstParametreBanniere = Singleton.GetInstance.GetDatabase2.GetFacturationEDI.GetLstParametreBanniere(connexion.MySqlCommande);
                    // Only ticked invoices are processed. The progress bar's maximum is their
                    // count, and it advances once per invoice written.
                    List<FacturationEDI> lstFacture = factures.FindAll(f => f.Selectionner);

                    int iIncrementation = 0;
                    SetMax(lstFacture.Count);
                    // Invoices are grouped by `IdBanniere`, and each group is matched to its
                    // banner parameters. Only groups whose banner uses the personnalise format
                    // with the telnotor variant produce a file here.
                    foreach (var pair in lstFacture.GroupBy(f => f.IdBanniere).ToList())
                    {
                        Parametre.Banniere param = lstParametreBanniere.Find(b => b.IdBanniere == pair.Key);
                        if (param.FormatUtiliser == Parametre.Banniere.Format.personnalise && param.FormatPersonnaliserUtiliser == Parametre.Banniere.FormatPersonnaliser.telnotor)
                        {
                            List<FacturationEDI> lstFactureDuGroupe = pair.ToList();

                            // The file name combines `SenderID` with the time down to
                            // ten-thousandths of a second. With SenderID "S1" at 14:05:09.1234 it
                            // is "FACT_S1_1405091234.csv". It is written to the user's temp
                            // folder.
                            string sFileName = "FACT_" + param.SenderID + "_" + DateTime.Now.ToString("HHmmssffff") + ".csv";
                            string sLocation = Path.GetTempPath() + sFileName;

                            frmFacturationEDIEnvoieFTP.EnvoieFtp _EnvoieFtp = new frmFacturationEDIEnvoieFTP.EnvoieFtp();
                            _EnvoieFtp.IDsFactures = new List<int>();

                            using (StreamWriter sw = new StreamWriter(sLocation, false))
                            {
                                foreach (FacturationEDI fact in lstFactureDuGroupe)
                                {
                                    // Each detail line of the invoice becomes its own CSV record,
                                    // so an invoice with three detail lines gives three lines.
                                    List<Transaction.Detail> lstDetail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParFacturePourEDI(connexion.MySqlCommande, fact.IdFacture);
                                    foreach (Transaction.Detail transaction in lstDetail)
                                    {
                                        WriteLineDecoSurface(sw, fact, transaction, param);
                                    }

                                    _EnvoieFtp.IDsFactures.Add(fact.IdFacture);
                                    // Each invoice is recorded in `IDsFactures` and marked as sent
                                    // through `UpdateEnvoyerEDI` as soon as its lines are written,
                                    // before the transfer dialog opens.
                                    fact.UpdateEnvoyerEDI(connexion.MySqlCommande);

                                    iIncrementation++;
                                    SetProgress(iIncrementation);
                                }

                                sw.Flush();
                                sw.Close();
                            }

                            // The French banner description is used as the display name in the
                            // transfer dialog, and the file keeps the same `param` used to write
                            // it.
                            _EnvoieFtp.Banniere = lstBanniere.Find(b => b.Id == param.IdBanniere).DescriptionFr;
                            _EnvoieFtp.ParamBanniere = param;
                            _EnvoieFtp.Path = sLocation;
                            _EnvoieFtp.Fichier = sFileName;
                            _EnvoieFtp.Etat = Langue.IsAnglais() ? "Sending in progress" : "Envoie en cours";

                            lstFichier.Add(_EnvoieFtp);
                        }
                    }

                    // CATALOGUE DECO SURFACE
                    if (lstFichier.Count(en => en.ParamBanniere.FormatUtiliser == Parametre.Banniere.Format.personnalise && en.ParamBanniere.FormatPersonnaliserUtiliser == Parametre.Banniere.FormatPersonnaliser.telnotor) > 0)
                    {
                        // Built only when at least one telnotor CSV was generated. The workbook
                        // has a header row, then one row per catalogue product with its code, name
                        // and group in the current language.
                        string sFileName = "Catalogue_" + DateTime.Now.ToString("HHmmssffff") + ".xlsx";
                        string sLocation = Path.GetTempPath() + sFileName;

                        List<FacturationEDI.Produit> lstProduit = Singleton.GetInstance.GetDatabase2.GetFacturationEDI.GetCatalogueProduitPourSelnoTra(connexion.MySqlCommande);

                        Workbook workbook = new Workbook();
                        Worksheet worksheet = workbook.Worksheets[0];

                        worksheet[0, 0].Value = "CODE FOURNISSEUR";
                        worksheet[0, 1].Value = "PRODUIT";
                        worksheet[0, 2].Value = "GROUPE DE PRODUIT";

                        int row = 1;
                        foreach (FacturationEDI.Produit produit in lstProduit)
                        {
                            worksheet[row, 0].Value = produit.CodeProduit;
                            worksheet[row, 1].Value = Langue.IsAnglais() ? produit.DescriptionProduitAn : produit.DescriptionProduitFr;
                            worksheet[row, 2].Value = Langue.IsAnglais() ? produit.CategorieAn : produit.CategorieFr;
                            row++;
                        }

                        workbook.SaveDocument(sLocation);

                        frmFacturationEDIEnvoieFTP.EnvoieFtp _EnvoieFtp = new frmFacturationEDIEnvoieFTP.EnvoieFtp();
                        // The catalogue is attached to the parameters of an active banner with the
                        // personnalise format and `FormatPersonnaliserUtiliser` equal to 0, and it
                        // is listed under a fixed banner name.
                        Parametre.Banniere paramBanniere = lstParametreBanniere.Find(b => b.FormatUtiliser == Parametre.Banniere.Format.personnalise && b.FormatPersonnaliserUtiliser == 0 && b.Activer);
                        _EnvoieFtp.Banniere = "DécoSurfaces";
                        _EnvoieFtp.ParamBanniere = paramBanniere;
                        _EnvoieFtp.Path = sLocation;
                        _EnvoieFtp.Fichier = sFileName;
                        _EnvoieFtp.Etat = Langue.IsAnglais() ? "Sending in progress" : "Envoie en cours";

                        lstFichier.Add(_EnvoieFtp);
                    }
                    // END CATALOGUE DECO SURFACE

                    connexion.MySqlCommande.Connection.Close();
                }

                Cursor = Cursors.Default;
                lblFichierGenerer.Visible = true;
                this.Refresh();

                // The transfer dialog receives every generated file, including the catalogue. The
                // form waits here until that dialog is closed.
                frmFacturationEDIEnvoieFTP f = new frmFacturationEDIEnvoieFTP(lstFichier);
                f.ShowDialog();

                // After a resend, the form goes back to normal mode before the reload so the query
                // returns pending invoices again.
                if(ArchiveARetransmettre != null)
                {
                    ArchiveARetransmettre = null;
                    SwitchMode();
                }

                using (Connexion connexion = new Connexion(true))
                {
                    connexion.MySqlCommande.Connection.Open();
                    RemplirTbl(connexion.MySqlCommande, true);
                    connexion.MySqlCommande.Connection.Close();
                }

                progressBar1.Visible = false;
                lblFichierGenerer.Visible = false;
            }
        }

        /// <summary>
        /// Builds a test CSV for each active banner using the telnotor format, from invoices
        /// returned for testing, and hands the files to the transfer dialog flagged as test
        /// transmissions. No invoice is marked as sent.
        /// </summary>
        private void qitmTestTransmission_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            int iQuantite = 1;
            List<frmFacturationEDIEnvoieFTP.EnvoieFtp> lstFichier = new List<frmFacturationEDIEnvoieFTP.EnvoieFtp>();

            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();
                List<TypeEntite> lstBanniere = Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetListeType(connexion.MySqlCommande, TypesEntite.banniere);
                // Only activated banner parameters are used. When none exist, a message points the
                // user to Settings and nothing is generated.
                List<Parametre.Banniere> lstParametreBanniere = Singleton.GetInstance.GetDatabase2.GetFacturationEDI.GetLstParametreBanniereActiver(connexion.MySqlCommande);

                if (lstParametreBanniere.Count <= 0)
                {
                    string text;
                    if (Langue.IsAnglais())
                        text = "You do not have any buying groups activated for EDI billing. Click on the \"Settings\" button to activate the relevant buying groups.";
                    else
                        text = "Vous n'avez aucune bannière activée pour la facturation EDI. Cliquez sur le bouton « Paramètres » afin d'activer les bannières concernées.";
                    MessageBox.Show(text, "Attention");
                    return;
                }

                Cursor = Cursors.AppStarting;
                foreach (Parametre.Banniere param in lstParametreBanniere)
                {
                    if (param.FormatUtiliser == Parametre.Banniere.Format.personnalise && param.FormatPersonnaliserUtiliser == Parametre.Banniere.FormatPersonnaliser.telnotor)
                    {
                        string sFileName = "FACT_" + param.SenderID + "_" + DateTime.Now.ToString("HHmmssffff") + ".csv";
                        string sLocation = Path.GetTempPath() + sFileName;

                        List<FacturationEDI> lstFacture = Singleton.GetInstance.GetDatabase2.GetFacturationEDI.GetLstFacturesPourTestTransmission(connexion.MySqlCommande, param.IdBanniere);
                        using (StreamWriter sw = new StreamWriter(sLocation, false))
                        {
                            foreach (FacturationEDI fact in lstFacture)
                            {
                                // Each test record uses a fixed placeholder product with quantity
                                // 1 and price 1 in place of real detail lines.
                                Transaction.Detail transaction = new Transaction.Detail(0, 0, null, 0);
                                transaction.ProduitStock = "PRODUITTEST";
                                transaction.Description = "DESCRIPTION TEST";
                                transaction.QteVendue = iQuantite;
                                transaction.UM = "CH";
                                transaction.Prix = iQuantite;

                                // The tax amounts and `IdProvince` are overwritten on the loaded
                                // invoice so that each line has non-zero taxes. With 673,
                                // `WriteLineDecoSurface` writes tax codes 12|1.05| and 22|1.1|,
                                // and QC as the two-letter code.
                                fact.Taxe1 = (decimal)1.05;
                                fact.Taxe2 = (decimal)1.1;
                                fact.IdProvince = 673;

                                WriteLineDecoSurface(sw, fact, transaction, param);
                            }

                            sw.Flush();
                            sw.Close();
                        }

                        frmFacturationEDIEnvoieFTP.EnvoieFtp _EnvoieFtp = new frmFacturationEDIEnvoieFTP.EnvoieFtp();
                        _EnvoieFtp.Banniere = lstBanniere.Find(b => b.Id == param.IdBanniere).DescriptionFr;
                        _EnvoieFtp.ParamBanniere = param;
                        _EnvoieFtp.Path = sLocation;
                        _EnvoieFtp.Fichier = sFileName;
                        _EnvoieFtp.Etat = Langue.IsAnglais() ? "Transmit the test file" : "Transmettre le fichier test";
                        // `TestTransmission` marks the entry so the transfer dialog can treat it
                        // as a test file.
                        _EnvoieFtp.TestTransmission = true;

                        lstFichier.Add(_EnvoieFtp);
                    }
                }
                connexion.MySqlCommande.Connection.Close();
            }

            Cursor = Cursors.Default;
            frmFacturationEDIEnvoieFTP f = new frmFacturationEDIEnvoieFTP(lstFichier);
            f.ShowDialog();
        }

        /// <summary>
        /// Opens the archive browser. When an archive is picked, the form switches to
        /// retransmission mode and reloads the table for that archive.
        /// </summary>
        private void qitmArchive_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmFacturationEDIArchive f = new frmFacturationEDIArchive();
            f.ShowDialog();
            if (f.ArchiveARetransmettre != null)
            {
                ArchiveARetransmettre = f.ArchiveARetransmettre;
                SwitchMode();
                // The handler is detached while the combo is reset to its blank first entry, so
                // the reset does not trigger a reload. The single reload below then runs in the
                // new mode.
                cmbBanniere.SelectedIndexChanged -= cmbBanniere_SelectedIndexChanged;
                cmbBanniere.SelectedIndex = 0;
                cmbBanniere.SelectedIndexChanged += cmbBanniere_SelectedIndexChanged;
                using (Connexion connexion = new Connexion(true))
                {
                    connexion.MySqlCommande.Connection.Open();
                    RemplirTbl(connexion.MySqlCommande, true);
                    connexion.MySqlCommande.Connection.Close();
                }
            }
        }

        /// <summary>
        /// After confirmation, it drops the archive being resent, restores normal mode and reloads
        /// the pending invoices.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string text;
            if (Langue.IsAnglais())
                text = "Do you want to cancel retransmission of the file ?";
            else
                text = "Désirez-vous annuler la retransmission du fichier ?";
            if (MessageBox.Show(text, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            ArchiveARetransmettre = null;
            SwitchMode();
            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();
                RemplirTbl(connexion.MySqlCommande, true);
                connexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Keeps the banner filter combo over the Banniere column as the grid resizes. Its width is
        /// the column width minus 2, its x is the grid's left edge plus the widths of the invoice,
        /// date and client columns, and its y stays fixed at 86.
        /// </summary>
        private void frmFacturationEDI_SizeChanged(object sender, EventArgs e)
        {
            cmbBanniere.Width = dgvFactures.Columns["ColBanniere"].Width - 2;
            cmbBanniere.Location = new Point(dgvFactures.Location.X + dgvFactures.Columns["ColFacture"].Width + dgvFactures.Columns["ColDate"].Width + dgvFactures.Columns["ColClient"].Width, 86);
        }

        /// <summary>
        /// Any change of banner reloads the invoices from the database, filtered on the newly
        /// selected banner.
        /// </summary>
        private void cmbBanniere_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();
                RemplirTbl(connexion.MySqlCommande, true);
                connexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Disposes the designer-created components, such as the tool items and image list, before
        /// the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. The grid runs in `VirtualMode`, so its cells hold no
        /// data of their own; every display and edit goes through the handlers wired at the end of
        /// the grid section. The combo's `SelectedIndexChanged` is not wired here but in
        /// `frmFacturationEDI_Shown`.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFacturationEDI));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            qRibbonCaption1 = new QRibbonCaption();
            qToolBar1 = new QToolBar();
            qitmQuitter = new QToolItem(components);
            qitmAnnuler = new QToolItem(components);
            qitmEnvoyer = new QToolItem(components);
            qToolBar2 = new QToolBar();
            qitmParametres = new QToolItem(components);
            imgColumnHeader = new ImageList(components);
            progressBar1 = new ProgressBar();
            lblFichierGenerer = new Label();
            qToolBar3 = new QToolBar();
            qitmTestTransmission = new QToolItem(components);
            qitmArchive = new QToolItem(components);
            lblFichier = new Label();
            cmbBanniere = new ComboBox();
            dgvFactures = new CustomDataGridView();
            ColFacture = new DataGridViewTextBoxColumn();
            ColDate = new DataGridViewTextBoxColumn();
            ColClient = new DataGridViewTextBoxColumn();
            ColBanniere = new DataGridViewTextBoxColumn();
            ColNumeroEDI = new DataGridViewTextBoxColumn();
            ColFacturationCentraliser = new DataGridViewTextBoxColumn();
            ColSelectionner = new DataGridViewCheckBoxColumn();
            label1 = new Label();
            ((ISupportInitialize)qRibbonCaption1).BeginInit();
            ((ISupportInitialize)dgvFactures).BeginInit();
            SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            qRibbonCaption1.Location = new Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new Size(1028, 28);
            qRibbonCaption1.TabIndex = 42;
            qRibbonCaption1.Text = "Facturation EDI";
            // 
            // qToolBar1
            // 
            qToolBar1.Configuration.CanClose = false;
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.Configuration.CanMove = false;
            qToolBar1.Location = new Point(-1, 27);
            qToolBar1.Name = "qToolBar1";
            qToolBar1.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar1.RequestedPosition = 2;
            qToolBar1.RowIndex = 0;
            qToolBar1.Size = new Size(265, 30);
            qToolBar1.TabIndex = 45;
            qToolBar1.TabStop = false;
            qToolBar1.Text = "Outils";
            qToolBar1.ToolBarIndex = 0;
            qToolBar1.ToolItems.AddRange(new QMenuItem[] { qitmQuitter,qitmAnnuler, qitmEnvoyer });
            // 
            // qitmQuitter
            // 
            qitmQuitter.Icon = (Icon)resources.GetObject("qitmQuitter.Icon");
            qitmQuitter.Title = "Fermer";
            qitmQuitter.MenuItemActivated += qitmQuitter_MenuItemActivated;
            // 
            // qitmAnnuler
            // 
            qitmAnnuler.Icon = (Icon)resources.GetObject("qitmAnnuler.Icon");
            qitmAnnuler.Title = "Annuler";
            qitmAnnuler.Visible = false;
            qitmAnnuler.MenuItemActivated += qitmAnnuler_MenuItemActivated;
            // 
            // qitmEnvoyer
            // 
            qitmEnvoyer.Icon = (Icon)resources.GetObject("qitmEnvoyer.Icon");
            qitmEnvoyer.Title = "Envoyer";
            qitmEnvoyer.MenuItemActivated += qitmEnvoyer_MenuItemActivated;
            // 
            // qToolBar2
            // 
            qToolBar2.Anchor =AnchorStyles.Top | AnchorStyles.Right;
            qToolBar2.Configuration.CanClose = false;
            qToolBar2.Configuration.CanCustomize = false;
            qToolBar2.Configuration.CanMove = false;
            qToolBar2.Location = new Point(909, 27);
            qToolBar2.Name = "qToolBar2";
            qToolBar2.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar2.RequestedPosition = 2;
            qToolBar2.RowIndex = 0;
            qToolBar2.Size = new Size(107, 30);
            qToolBar2.TabIndex = 46;
            qToolBar2.TabStop = false;
            qToolBar2.Text = "Outils";
            qToolBar2.ToolBarIndex = 0;
            qToolBar2.ToolItems.AddRange(new QMenuItem[] { qitmParametres });
            // 
            // qitmParametres
            // 
            qitmParametres.Icon = (Icon)resources.GetObject("qitmParametres.Icon");
            qitmParametres.Title = "Paramètres";
            qitmParametres.MenuItemActivated += qitmParametres_MenuItemActivated;
            // 
            // imgColumnHeader
            // 
            imgColumnHeader.ImageStream = (ImageListStreamer)resources.GetObject("imgColumnHeader.ImageStream");
            imgColumnHeader.TransparentColor = Color.Transparent;
            imgColumnHeader.Images.SetKeyName(0, "check_boxes.png");
            // 
            // progressBar1
            // 
            progressBar1.Location = new Point(330, 31);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(300, 23);
            progressBar1.TabIndex = 47;
            progressBar1.Visible = false;
            // 
            // lblFichierGenerer
            // 
            lblFichierGenerer.AutoSize = true;
            lblFichierGenerer.Location = new Point(327, 57);
            lblFichierGenerer.Name = "lblFichierGenerer";
            lblFichierGenerer.Size = new Size(114, 15);
            lblFichierGenerer.TabIndex = 48;
            lblFichierGenerer.Text = "Fichier(s) généré(s)";
            lblFichierGenerer.Visible = false;
            // 
            // qToolBar3
            // 
            qToolBar3.Configuration.CanClose = false;
            qToolBar3.Configuration.CanCustomize = false;
            qToolBar3.Configuration.CanMove = false;
            qToolBar3.Location = new Point(674, 27);
            qToolBar3.Name = "qToolBar3";
            qToolBar3.PersistGuid = new Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar3.RequestedPosition = 2;
            qToolBar3.RowIndex = 0;
            qToolBar3.Size = new Size(229, 30);
            qToolBar3.TabIndex = 320;
            qToolBar3.TabStop = false;
            qToolBar3.Text = "Outils";
            qToolBar3.ToolBarIndex = 0;
            qToolBar3.ToolItems.AddRange(new QMenuItem[] { qitmTestTransmission,qitmArchive });
            // 
            // qitmTestTransmission
            // 
            qitmTestTransmission.Icon = (Icon)resources.GetObject("qitmTestTransmission.Icon");
            qitmTestTransmission.Title = "Test de transmission";
            qitmTestTransmission.MenuItemActivated += qitmTestTransmission_MenuItemActivated;
            // 
            // qitmArchive
            // 
            qitmArchive.Icon = (Icon)resources.GetObject("qitmArchive.Icon");
            qitmArchive.Title = "Archive";
            qitmArchive.MenuItemActivated += qitmArchive_MenuItemActivated;
            // 
            // lblFichier
            // 
            lblFichier.AutoSize = true;
            lblFichier.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblFichier.ForeColor = Color.DarkRed;
            lblFichier.Location = new Point(12, 89);
            lblFichier.Name = "lblFichier";
            lblFichier.Size = new Size(198, 20);
            lblFichier.TabIndex = 321;
            lblFichier.Text = "Retransmettre le fichier";
            lblFichier.Visible = false;
            // 
            // cmbBanniere
            // 
            cmbBanniere.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbBanniere.FormattingEnabled = true;
            cmbBanniere.Location = new System.Drawing.Point(499, 86);
            cmbBanniere.Name = "cmbBanniere";
            cmbBanniere.Size = new System.Drawing.Size(283, 23);
            cmbBanniere.TabIndex = 322;
            // 
            // dgvFactures
            // 
            dgvFactures.AllowUserToAddRows = false;
            dgvFactures.AllowUserToDeleteRows = false;
            dgvFactures.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = SystemColors.GradientInactiveCaption;
            dgvFactures.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvFactures.Anchor =AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvFactures.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvFactures.BackgroundColor = SystemColors.ButtonHighlight;
            dgvFactures.BorderStyle = BorderStyle.None;
            dgvFactures.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(22, 165, 220);
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvFactures.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvFactures.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFactures.Columns.AddRange(new DataGridViewColumn[] { ColFacture, ColDate, ColClient, ColBanniere, ColNumeroEDI, ColFacturationCentraliser, ColSelectionner });
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dgvFactures.DefaultCellStyle = dataGridViewCellStyle3;
            dgvFactures.EnableHeadersVisualStyles = false;
            dgvFactures.GridColor = SystemColors.ButtonHighlight;
            dgvFactures.Location = new Point(12, 111);
            dgvFactures.MultiSelect = false;
            dgvFactures.Name = "dgvFactures";
            dgvFactures.RowHeadersVisible = false;
            dgvFactures.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvFactures.Size = new Size(1004, 611);
            dgvFactures.TabIndex = 0;
            dgvFactures.TabStop = false;
            dgvFactures.VirtualMode = true;
            dgvFactures.CellClick += dgvFactures_CellClick;
            dgvFactures.CellContentClick += dgvFactures_CellContentClick;
            dgvFactures.CellPainting += dgvFactures_CellPainting;
            dgvFactures.CellValueNeeded += dgvFactures_CellValueNeeded;
            dgvFactures.CellValuePushed += dgvFactures_CellValuePushed;
            dgvFactures.ColumnHeaderMouseClick += dgvFactures_ColumnHeaderMouseClick;
            dgvFactures.ColumnHeaderMouseDoubleClick += dgvFactures_ColumnHeaderMouseDoubleClick;
            dgvFactures.DataError += dgvFactures_DataError;
            // 
            // ColFacture
            // 
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline, GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = SystemColors.HotTrack;
            ColFacture.DefaultCellStyle = dataGridViewCellStyle4;
            ColFacture.HeaderText = "Facture";
            ColFacture.Name = "ColFacture";
            ColFacture.ReadOnly = true;
            // 
            // ColDate
            // 
            ColDate.HeaderText = "Date";
            ColDate.Name = "ColDate";
            ColDate.ReadOnly = true;
            // 
            // ColClient
            // 
            ColClient.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline, GraphicsUnit.Point, 0);
            dataGridViewCellStyle5.ForeColor = SystemColors.HotTrack;
            ColClient.DefaultCellStyle = dataGridViewCellStyle5;
            ColClient.HeaderText = "Client";
            ColClient.Name = "ColClient";
            ColClient.ReadOnly = true;
            // 
            // ColBanniere
            // 
            ColBanniere.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ColBanniere.HeaderText = "Bannière";
            ColBanniere.Name = "ColBanniere";
            ColBanniere.ReadOnly = true;
            // 
            // ColNumeroEDI
            // 
            ColNumeroEDI.HeaderText = "# Marchand EDI";
            ColNumeroEDI.Name = "ColNumeroEDI";
            ColNumeroEDI.ReadOnly = true;
            // 
            // ColFacturationCentraliser
            // 
            ColFacturationCentraliser.HeaderText = "Centralisé / Directe";
            ColFacturationCentraliser.Name = "ColFacturationCentraliser";
            ColFacturationCentraliser.ReadOnly = true;
            // 
            // ColSelectionner
            // 
            ColSelectionner.HeaderText = "";
            ColSelectionner.Name = "ColSelectionner";
            ColSelectionner.Width = 30;
            // 
            // label1
            // 
            label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(214, 350);
            label1.Name = "label1";
            label1.Size = new Size(600, 34);
            label1.TabIndex = 323;
            label1.Text = "Il n'y a aucune bannière de paramétrée dans votre système. Vous devez tout d'abord associer vos clients à la bannière désirée à partir de la fiche client.";
            label1.Visible = false;
            // 
            // frmFacturationEDI
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1028, 734);
            Controls.Add(label1);
            Controls.Add(cmbBanniere);
            Controls.Add(lblFichier);
            Controls.Add(lblFichierGenerer);
            Controls.Add(progressBar1);
            Controls.Add(dgvFactures);
            Controls.Add(qRibbonCaption1);
            Controls.Add(qToolBar1);
            Controls.Add(qToolBar2);
            Controls.Add(qToolBar3);
            Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "frmFacturationEDI";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Facturation EDI";
            Shown += frmFacturationEDI_Shown;
            SizeChanged += frmFacturationEDI_SizeChanged;
            ((ISupportInitialize)qRibbonCaption1).EndInit();
            ((ISupportInitialize)dgvFactures).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
