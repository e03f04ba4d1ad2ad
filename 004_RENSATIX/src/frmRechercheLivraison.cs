/*
 * Runs a delivery search window whose filter boxes sit above a virtual-mode grid of delivery
 * header rows, each followed by its product detail rows. The constructor pre-fills the filters,
 * then Chargement fills the branch list and attaches change handlers, and the Shown event runs the
 * first search. Each later filter change restarts a thread-pool timer, whose callback marshals
 * RemplirTbl onto the UI thread to query again and rebuild the rows. The grid stores no values:
 * CellValueNeeded, CellFormatting and the selection handlers all read or change lstLivraisons by
 * row index. Confirming a selection leaves the chosen detail rows in LstSelectionne and closes the
 * form, but only when they share one IdTransaction.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRechercheLivraison : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Delay in milliseconds between the last filter change and the search it triggers; used as
        /// both due time and period of the timer.
        /// </summary>
        private static int VALIDATION_DELAY = 500;
        /// <summary>
        /// Set by the Sélectionner action to the checked detail rows; it is reassigned even when
        /// the selection is then refused by a message.
        /// </summary>
        public List<VMLivraison> LstSelectionne;

        /// <summary>
        /// Backing store for the virtual grid: row i of dgvLivraison shows element i; null until
        /// the first RemplirTbl call.
        /// </summary>
        private List<VMLivraison> lstLivraisons;
        /// <summary>
        /// Bold font built once and reused by CellFormatting for header rows, so no new Font is
        /// made per cell.
        /// </summary>
        private Font bFont;
        /// <summary>
        /// Pending debounce timer, or null when no search is waiting; replaced on each filter
        /// change.
        /// </summary>
        private System.Threading.Timer timer = null;

        public frmRechercheLivraison(string client, string vendeur, string fs, string reference, string adrLiv)
        {
            // The filter texts are set before Chargement attaches the TextChanged handlers, so
            // these prefilled values start no timer; the first search runs in the Shown handler.
            InitializeComponent();
            ChargerTraduction();
            bFont = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            txtClient.Text = client;
            txtVendeur.Text = vendeur;
            txtFs.Text = fs;
            txtLivraison.Text = reference;
            txtLivreA.Text = adrLiv;
            Chargement();
        }

        /// <summary>
        /// Overwrites the designer's French captions and column headers when the English check is
        /// true; ColDescription and ColSelectionne keep their designer headers.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Delivery search";
                qitmFermer.Title = "Close";
                qitmSelectionner.Title = "Select";
                label3.Text = "Month(s)";
                label2.Text = "Show last";
                dgvLivraison.Columns["ColLivraison"].HeaderText = "Delivery";
                dgvLivraison.Columns["ColFs"].HeaderText = "Service provider";
                dgvLivraison.Columns["ColDateInstallation"].HeaderText = "Installation date";
                dgvLivraison.Columns["ColClient"].HeaderText = "Customer";
                dgvLivraison.Columns["ColVendeur"].HeaderText = "Salesperson";
                dgvLivraison.Columns["ColLivreA"].HeaderText = "Delivered to";
                dgvLivraison.Columns["ColProduit"].HeaderText = "Product / Stock / UPC";
                dgvLivraison.Columns["ColQuantite"].HeaderText = "Quantity";
                dgvLivraison.Columns["ColSuccursale"].HeaderText = "Branch";
            }
        }

        /// <summary>
        /// The branch column and combo box are hidden when exactly one branch has statut set.
        /// </summary>
        private void Chargement()
        {
            EvenementControle eventControl = new EvenementControle(this);
            eventControl.ActiverEntree(new Control[] { txtLivraison, txtClient, txtDate, txtDescription, txtFs, txtLivreA, txtProduit, txtVendeur, cmbSuccursale });
            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) == 1)
            {
                ColSuccursale.Visible = false;
                cmbSuccursale.Visible = false;
            }
            // GetRange returns a new list, so inserting the extra entry below changes only the
            // combo box's copy and not the shared singleton list.
            List<Succursale> succursales = Singleton.GetInstance.LstSuccursales.GetRange(0, Singleton.GetInstance.LstSuccursales.Count);
            // Extra first entry meaning every branch; only its nom is set, its numero is whatever
            // the Succursale constructor leaves.
            Succursale toutes = new Succursale();
            if (Langue.IsAnglais()) toutes.nom = "All branches"; else toutes.nom = "Toutes les succursales";
            succursales.Insert(0, toutes);
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.DataSource = succursales;
            // The DataSource and SelectedValue assignments above happen before the
            // SelectedIndexChanged handler is attached, so they trigger no search.
            cmbSuccursale.SelectedValue = Auth.IdSuccursale;
            numDernierMois.Value = Singleton.GetInstance.SuccursaleActive.NbreDernierMoisDefault;
            txtLivraison.TextChanged += TextChangedEvent;
            txtFs.TextChanged += TextChangedEvent;
            txtDate.TextChanged += TextChangedEvent;
            txtClient.TextChanged += TextChangedEvent;
            txtVendeur.TextChanged += TextChangedEvent;
            txtLivreA.TextChanged += TextChangedEvent;
            txtProduit.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            cmbSuccursale.SelectedIndexChanged += TextChangedEvent;
            numDernierMois.ValueChanged += TextChangedEvent;
        }

        /// <summary>
        /// Rebuilds the grid from a fresh query using every filter; it must run on the UI thread,
        /// which CheckSyntaxAndReport ensures for timer-driven calls.
        /// </summary>
        private void RemplirTbl()
        {
            Cursor = Cursors.AppStarting;
            dgvLivraison.Rows.Clear();
            DateTime? dernierMois = null;
            // The month window applies only when both the delivery and date filters are blank and
            // the spinner is above zero; a value of 3 passes the moment three months before now,
            // while 0 passes null.
            if (string.IsNullOrWhiteSpace(txtLivraison.Text) && string.IsNullOrWhiteSpace(txtDate.Text) && numDernierMois.Value > 0)
                dernierMois = DateTime.Now.AddMonths(Convert.ToInt32(numDernierMois.Value) * -1);
            lstLivraisons = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonPourRecherche(txtLivraison.Text.Trim(), txtFs.Text.Trim(),
                dernierMois, txtDate.Text.Trim(), txtClient.Text.Trim(), txtVendeur.Text.Trim(), txtLivreA.Text.Trim(), txtProduit.Text.Trim(), txtDescription.Text.Trim(), Convert.ToInt32(cmbSuccursale.SelectedValue));
            if (lstLivraisons.Count > 0)
            {
                // In virtual mode this only creates empty rows; their contents come from
                // CellValueNeeded, so the row count must match lstLivraisons.
                dgvLivraison.Rows.Add(lstLivraisons.Count);
                for (int i = 0; i < dgvLivraison.RowCount; i++)
                {
                    if (lstLivraisons[i].TypeDeLigne == VMLivraison.TypeLigne.entete)
                    {
                        // Header rows get a text cell in place of the check box cell, so no box is
                        // drawn and clicking there does nothing visible.
                        dgvLivraison.Rows[i].Cells["ColSelectionne"] = new DataGridViewTextBoxCell();
                        foreach (DataGridViewCell cell in dgvLivraison.Rows[i].Cells)
                            cell.Style.BackColor = SystemColors.GradientInactiveCaption;
                        // A thicker divider under the row just before each header row separates
                        // one delivery group from the next.
                        if (i > 0) dgvLivraison.Rows[i - 1].DividerHeight = 3;
                    }
                    else
                    {
                        foreach (DataGridViewCell cell in dgvLivraison.Rows[i].Cells)
                            cell.Style.BackColor = SystemColors.Window;
                    }

                }
                dgvLivraison.ClearSelection();
            }
            // Called with null arguments because the handler only realigns the filter boxes and
            // never reads them.
            dgvLivraison_SizeChanged(null, null);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs on a thread-pool thread; the timer is disposed first so its repeating period does
        /// not start a second search.
        /// </summary>
        private void TimerElapsed(Object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        private void DisposeTimer()
        {
            //dispose timer
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        private void CheckSyntaxAndReport()
        {
            // If the form is already closed or has no handle there is nothing to invoke on, so the
            // search is dropped.
            if (IsDisposed || !IsHandleCreated) return;
            try
            {
                // Invoke blocks this pool thread until RemplirTbl finishes on the UI thread.
                Invoke(new MethodInvoker(() =>
                {
                    RemplirTbl();
                }));
            }
            catch (InvalidOperationException)
            {
                // The form can close between the check above and Invoke; the exception is
                // swallowed only in that case and rethrown otherwise.
                if (!IsDisposed && IsHandleCreated)
                    throw;
            }
        }

        /// <summary>
        /// Shared by every filter control; each change cancels the pending timer and starts a new
        /// one, so typing three letters quickly runs one search 500 ms after the last key.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            // Changes made while the control lacks focus, such as values set in code, start no
            // search.
            if (((Control)sender).ContainsFocus == false)
                return;
            DisposeTimer();
            timer = new System.Threading.Timer(new TimerCallback(TimerElapsed), null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        private void qitmFermer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        private void frmRechercheLivraison_Shown(object sender, EventArgs e)
        {
            // Realigns the filter boxes, then Refresh paints the form before the possibly slow
            // first query in RemplirTbl.
            dgvLivraison_SizeChanged(null, null);
            Refresh();
            RemplirTbl();
        }

        /// <summary>
        /// Header rows (entete) supply the delivery fields and detail rows supply product fields;
        /// quantity and branch are shown on any row type.
        /// </summary>
        private void dgvLivraison_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstLivraisons.Count)
            {
                VMLivraison ligne = lstLivraisons[e.RowIndex];
                switch (dgvLivraison.Columns[e.ColumnIndex].Name)
                {
                    case "ColLivraison":
                        if (ligne.TypeDeLigne == VMLivraison.TypeLigne.entete) e.Value = ligne.Livraison;
                        break;
                    case "ColFs":
                        if (ligne.TypeDeLigne == VMLivraison.TypeLigne.entete) e.Value = ligne.FournisseurService;
                        break;
                    case "ColDateInstallation":
                        if (ligne.TypeDeLigne == VMLivraison.TypeLigne.entete) e.Value = ligne.DateInstallation.ToShortDateString();
                        break;
                    case "ColClient":
                        if (ligne.TypeDeLigne == VMLivraison.TypeLigne.entete) e.Value = ligne.Client;
                        break;
                    case "ColVendeur":
                        if (ligne.TypeDeLigne == VMLivraison.TypeLigne.entete) e.Value = ligne.Vendeur;
                        break;
                    case "ColLivreA":
                        if (ligne.TypeDeLigne == VMLivraison.TypeLigne.entete)
                        {
                            // Falls back to the client address when no delivery address is given.
                            if (!string.IsNullOrWhiteSpace(ligne.LivreA)) e.Value = ligne.LivreA;
                            else e.Value = ligne.AdresseClient;
                        }
                        break;
                    case "ColProduit":
                        if (ligne.TypeDeLigne == VMLivraison.TypeLigne.detail)
                        {
                            // A stock number above 1 is shown in place of the product text; 0 or 1
                            // shows Produit.
                            if (ligne.Stock > 1) e.Value = ligne.Stock.ToString(); else e.Value = ligne.Produit;
                        }
                        break;
                    case "ColDescription":
                        if (ligne.TypeDeLigne == VMLivraison.TypeLigne.detail) e.Value = ligne.Description;
                        break;
                    case "ColQuantite":
                        // Zero quantities leave the cell blank; otherwise the formatted number is
                        // followed by the unit, separated by a space.
                        if (ligne.Quantite != 0) e.Value = string.Format("{0} {1}", Methodes.DecimalToString(ligne.Quantite), ligne.Um);
                        break;
                    case "ColSuccursale":
                        e.Value = ligne.Succursale;
                        break;
                    case "ColSelectionne":
                        if (ligne.TypeDeLigne == VMLivraison.TypeLigne.detail) e.Value = ligne.Selectionne;
                        break;
                }
            }
        }

        /// <summary>
        /// Bolds the six delivery columns on every row that is not a detail row, matching the
        /// columns CellValueNeeded fills for header rows.
        /// </summary>
        private void dgvLivraison_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Mettre en gras les entêtes
            if (e.RowIndex > -1 && e.RowIndex < lstLivraisons.Count && lstLivraisons[e.RowIndex].TypeDeLigne != VMLivraison.TypeLigne.detail)
            {
                switch (dgvLivraison.Columns[e.ColumnIndex].Name)
                {
                    case "ColLivraison":
                    case "ColFs":
                    case "ColDateInstallation":
                    case "ColClient":
                    case "ColVendeur":
                    case "ColLivreA":
                        e.CellStyle.Font = bFont;
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps each filter box over its grid column: width is the column width minus 2 and each
        /// box starts 2 pixels after the previous one; with ColFs 127 wide, txtFs is 125 wide and
        /// txtDate starts at 93 + 125 + 2 = 220.
        /// </summary>
        private void dgvLivraison_SizeChanged(object sender, EventArgs e)
        {
            txtFs.Width = dgvLivraison.Columns["ColFs"].Width - 2;
            txtDate.Width = dgvLivraison.Columns["ColDateInstallation"].Width - 2;
            txtDate.Location = new Point(txtFs.Location.X + txtFs.Width + 2, 72);
            txtClient.Width = dgvLivraison.Columns["ColClient"].Width - 2;
            txtClient.Location = new Point(txtDate.Location.X + txtDate.Width + 2, 72);
            txtVendeur.Width = dgvLivraison.Columns["ColVendeur"].Width - 2;
            txtVendeur.Location = new Point(txtClient.Location.X + txtClient.Width + 2, 72);
            txtLivreA.Width = dgvLivraison.Columns["ColLivreA"].Width - 2;
            txtLivreA.Location = new Point(txtVendeur.Location.X + txtVendeur.Width + 2, 72);
            txtProduit.Width = dgvLivraison.Columns["ColProduit"].Width - 2;
            txtProduit.Location = new Point(txtLivreA.Location.X + txtLivreA.Width + 2, 72);
            txtDescription.Width = dgvLivraison.Columns["ColDescription"].Width - 2;
            txtDescription.Location = new Point(txtProduit.Location.X + txtProduit.Width + 2, 72);
            cmbSuccursale.Width = dgvLivraison.Columns["ColSuccursale"].Width - 2;
            // The combo box also skips the width of the quantity column, which has no filter box.
            cmbSuccursale.Location = new Point(txtDescription.Location.X + txtDescription.Width + dgvLivraison.Columns["ColQuantite"].Width + 2, 72);
        }

        /// <summary>
        /// Gathers every checked row and groups them by IdTransaction; one group closes the form,
        /// several groups or no rows show a message and keep it open.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            LstSelectionne = new List<VMLivraison>();
            LstSelectionne = lstLivraisons.FindAll(s => s.Selectionne);
            var listByTransac = from l in LstSelectionne
                                group l by l.IdTransaction;
            if (LstSelectionne.Count > 0)
            {
                if (listByTransac.Count() > 1)
                {
                    string msg;
                    if (Langue.IsAnglais()) msg = "The selected products must belong to the same transaction"; else msg = "Les produits sélectionnés doivent appartenir à la même transaction";
                    MessageBox.Show(msg, "Attention");
                }
                else Close();
            }
            else
            {
                string msg;
                if (Langue.IsAnglais()) msg = "You must select at least one returned product"; else msg = "Vous devez sélectionner au moins un produit retourné";
                MessageBox.Show(msg, "Attention");
            }
        }

        private void dgvLivraison_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgvLivraison_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same path as the Sélectionner toolbar item; the null arguments are
            // not read by that handler.
            if (e.KeyCode == Keys.Return) qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Replaces the empty header of the selection column with the first image of
        /// imgColumnHeader.
        /// </summary>
        private void dgvLivraison_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvLivraison.Columns[e.ColumnIndex].Name == ColSelectionne.Name)
            {
                e.PaintBackground(e.ClipBounds, false);
                Point point = e.CellBounds.Location;
                // Centres the image horizontally; a 30-pixel cell with a 16-pixel image would give
                // an offset of 7.
                int x = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                point.X += x;
                // Vertical position is half the header height minus 4, not a full centring on the
                // image height.
                point.Y += (dgvLivraison.Columns["ColSelectionne"].HeaderCell.Size.Height / 2 - 4);
                imgColumnHeader.Draw(e.Graphics, point, 0);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The grid is read-only and virtual, so a check box click is applied by toggling
        /// Selectionne in lstLivraisons, the value CellValueNeeded returns for that cell.
        /// </summary>
        private void dgvLivraison_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstLivraisons.Count && dgvLivraison.Columns[e.ColumnIndex].Name == ColSelectionne.Name)
            {
                VMLivraison ligne = lstLivraisons[e.RowIndex];
                // Header rows have no check box, so clicks on them are ignored.
                if (ligne.TypeDeLigne == VMLivraison.TypeLigne.detail)
                {
                    if (ligne.Selectionne) ligne.Selectionne = false; else ligne.Selectionne = true;
                    dgvLivraison.EndEdit();
                }
            }
        }

        /// <summary>
        /// Double-clicking the selection column header sets all detail rows to the opposite of the
        /// first detail row's state, so mixed selections become all checked or all cleared.
        /// </summary>
        private void dgvLivraison_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (dgvLivraison.Columns[e.ColumnIndex].Name == ColSelectionne.Name)
                {
                    if (lstLivraisons != null && lstLivraisons.FindAll(m => m.TypeDeLigne == VMLivraison.TypeLigne.detail).Count > 0)
                    {
                        bool Selectionne = false;
                        foreach (VMLivraison ar in lstLivraisons.FindAll(m => m.TypeDeLigne == VMLivraison.TypeLigne.detail))
                        {
                            // Only the first detail row is examined; the break leaves the loop
                            // after it.
                            if (ar.Selectionne) Selectionne = false; else Selectionne = true;
                            break;
                        }
                        foreach (VMLivraison ar in lstLivraisons.FindAll(m => m.TypeDeLigne == VMLivraison.TypeLigne.detail))
                            ar.Selectionne = Selectionne;
                        dgvLivraison.EndEdit();
                        // Refresh makes the grid ask CellValueNeeded again, so the changed check
                        // boxes are redrawn.
                        dgvLivraison.Refresh();
                    }
                }
            }
        }

        private void dgvLivraison_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// One row of the result list, used for both delivery header rows and product detail rows;
        /// TypeDeLigne tells the grid which fields to show.
        /// </summary>
        public class VMLivraison
        {
            public int IdLivraison;
            public int IdLigneTransaction;
            public int IdUM;
            public int IdTransaction;
            public int IdFs;
            public int Stock;
            public int IdStock;
            public int IdProduit;
            public int ReferenceTransac;
            public string Livraison;
            public string FournisseurService;
            public string Client;
            public string Vendeur;
            public string AdresseClient;
            public string LivreA;
            public string Produit;
            public string Description;
            public string Um;
            public string Succursale;
            public decimal Quantite;
            public DateTime DateInstallation;
            public TypeLigne TypeDeLigne;
            public bool Selectionne;

            /// <summary>
            /// Copies every argument into its field; Selectionne is not a parameter and starts
            /// false.
            /// </summary>
            public VMLivraison(int idLiv, int idLigneTransac, string liv, string fs, DateTime dateIns, string client, string vendeur, string adrClient, string livreA, string prod, string descrip, decimal qte, string um, string succursale, int idUm, int idTransac, int idFs, int stck, TypeLigne type, int idstock, int idproduit, int referencetransac)
            {
                IdLivraison = idLiv;
                IdLigneTransaction = idLigneTransac;
                Livraison = liv;
                FournisseurService = fs;
                DateInstallation = dateIns;
                Client = client;
                Vendeur = vendeur;
                AdresseClient = adrClient;
                LivreA = livreA;
                Produit = prod;
                IdStock = idstock;
                Description = descrip;
                Quantite = qte;
                Um = um;
                Succursale = succursale;
                IdUM = idUm;
                IdTransaction = idTransac;
                IdFs = idFs;
                Stock = stck;
                TypeDeLigne = type;
                IdProduit = idproduit;
                ReferenceTransac = referencetransac;
            }

            /// <summary>
            /// entete marks a delivery header row and detail a product row beneath it; only detail
            /// rows can be selected.
            /// </summary>
            public enum TypeLigne
            {
                entete = 0,
                detail = 1
            }
        }
    }
}
