/*
 * Lets the user find one sample among all those loaded at start by filtering on seven typed
 * criteria and sorting by any column, then leaves the chosen sample's number in IdEchantillon
 * before the form closes. The grid runs in virtual mode: it holds only a row count, and
 * dgvEchantillons_CellValueNeeded reads each cell from lstAffVmEchantillons by row index, so every
 * change to that list is followed by clearing the rows and adding them back. Each filter box's
 * TextChanged handler picks, from the full list lstVmEchantillons, the samples matching its own
 * text, stores them in filtre under its key with an active flag, and calls Rechercher, which
 * intersects the lists of all active filters. Rows are first added in the Shown handler, after the
 * constructor has loaded the data and reset the filters.
 */
using WELMEVEX;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRechercheEchantillon : QRibbonForm
    {
        #region members

        #region Attributes

        // Liste de tous les échantillons.
        private List<VmEchantillons> lstVmEchantillons;

        // Liste des échantillons affichés.
        private List<VmEchantillons> lstAffVmEchantillons;

        // Filtre de recherche
        // Key = texte du filtre, le tableau de valeur contient en [0] un booléen pour archiver l'utilisation du filtre, 
        // [1] la liste de résultat non filtré par la liste. 
        private SortedList<string, object[]> filtre;

        // Évite un chargement du tableau à chaque initialisation des filtres pendant la rehecherche.
        private bool reinitialisation;

        /// <summary>
        /// Number of the chosen sample, set from column 0 of the selected row just before the form
        /// closes; it keeps the int default of 0 when the form is closed without a selection.
        /// </summary>
        public int IdEchantillon;
        #endregion

        #endregion

        #region constructor

        /// <summary>
        /// InitializeComponent must run first because ChargerTraduction overwrites texts on the
        /// controls it creates and Chargement hooks events on them. No rows are added here;
        /// frmRechercheEchantillon_Shown adds them once the form is displayed.
        /// </summary>
        public frmRechercheEchantillon()
        {
            InitializeComponent();            
            ChargerTraduction();
            Chargement();
        }

        #endregion

        #region fonctions

        #region publiques

        #endregion

        #region privées

        private void ChargerTraduction()
        {
            // Only the English case rewrites the texts; otherwise the texts set in the designer
            // stay as they are.
            if (Langue.IsAnglais())
            {
                this.Text = "Sample search";
                this.qitmQuitter.Title = "Close";
                this.qitmSelectionner.Title = "Select";
                this.qitmViderEcran.Title = "Empty screen";
                this.CloNoEchan.HeaderText = "Sample #";
                this.ColClient.HeaderText = "Customer";
                this.ColTel.HeaderText = "Phones";
                this.ColSortie.HeaderText = "Signed out";
                this.ColProduitEchan.HeaderText = "Product";
                this.ColUsager.HeaderText = "User";
                this.ColSuccursale.HeaderText = "Branch";
            }
        }

        /// <summary>
        /// Initialise la forme.
        /// </summary>
        private void Chargement()
        {
            EvenementControle ctrl = new EvenementControle(this);
            ctrl.ActiverEntree(new Control[] { txtClient, txtNoEchantillon, txtProduit, txtSortie, txtTel, txtUsager, txtSucc });
            // Loaded once for the life of the form, newest Sortie first; every filter searches
            // this list, so filtered results come back in this order too.
            lstVmEchantillons = VmEchantillons.GetLstEchantillons().OrderByDescending(vm => vm.Sortie).ToList();
            // Both fields refer to the same list until a filter or a sort assigns a new one; the
            // header sort always builds a new list with ToList, so the full list keeps its Sortie
            // order.
            lstAffVmEchantillons = lstVmEchantillons;
            // Turns every filter off so that Rechercher and the handlers find a bool in slot 0
            // before any text is typed.
            InitialiserRecherche();

            // Pressing the Down arrow in any filter box moves focus to the grid, where
            // dgvEchantillons_KeyDown handles the way back up.
            txtNoEchantillon.KeyDown += KeyDownEvent;
            txtClient.KeyDown += KeyDownEvent;
            txtTel.KeyDown += KeyDownEvent;
            txtSortie.KeyDown += KeyDownEvent;
            txtProduit.KeyDown += KeyDownEvent;
            txtUsager.KeyDown += KeyDownEvent;
            txtSucc.KeyDown += KeyDownEvent;
        }

        /// <summary>
        /// Rebuilds the virtual grid after lstAffVmEchantillons has changed: clearing and re-adding
        /// the row count makes the grid ask CellValueNeeded again for the visible cells, in the
        /// list's new order.
        /// </summary>
        private void ChargerTbl()
        {
            this.dgvEchantillons.Rows.Clear();

            // Rows.Add(int) needs a count of at least one, so an empty result leaves the grid with
            // no rows.
            if (lstAffVmEchantillons.Count > 0)
                this.dgvEchantillons.Rows.Add(lstAffVmEchantillons.Count);

            CouleurNonRetourne();
            this.dgvEchantillons.ClearSelection();
        }

        /// <summary>
        /// Shades every cell of each row whose sample has NonRetourne set. Row i is matched to
        /// lstAffVmEchantillons[i], which holds because the row count was set from that list and
        /// users cannot add rows; it must run after every reload because the recreated rows come
        /// back with default styles.
        /// </summary>
        private void CouleurNonRetourne()
        {
            for (int i =0; i < this.dgvEchantillons.RowCount; i++)
            {

                if (lstAffVmEchantillons[i].NonRetourne)
                {
                    foreach (DataGridViewCell cell in this.dgvEchantillons.Rows[i].Cells)
                    {
                        cell.Style.BackColor = SystemColors.GradientInactiveCaption;
                    }
                }
            }
        }

        /// <summary>
        /// Réinitialise les filtres de recherches.
        /// </summary>
        private void InitialiserRecherche()
        {
            // Each of the seven keys maps to a two-slot array: slot 0 is the active flag, slot 1
            // the matching list. SortedList keeps the keys in alphabetical order (client, echan,
            // produit, sortie, succ, tel, user), which is the order Rechercher visits them in.
            filtre = new SortedList<string, object[]>(6);
            filtre.Add("echan", new object[2]);
            filtre.Add("client", new object[2]);
            filtre.Add("tel", new object[2]);
            filtre.Add("sortie", new object[2]);
            filtre.Add("produit", new object[2]);
            filtre.Add("user", new object[2]);
            filtre.Add("succ", new object[2]);
            // Slot 0 must hold a bool before any handler runs, since it is unboxed with (bool)
            // everywhere; slot 1 stays null while the filter is off and is not read then.
            filtre["echan"].SetValue(false, 0);
            filtre["client"].SetValue(false, 0);
            filtre["tel"].SetValue(false, 0);
            filtre["sortie"].SetValue(false, 0);
            filtre["produit"].SetValue(false, 0);
            filtre["user"].SetValue(false, 0);
            filtre["succ"].SetValue(false, 0);
        }

        /// <summary>
        /// Recherche dans la collection de tous les échantillons avec les filtres et renvoi une liste de résultats.
        /// </summary>
        private List<VmEchantillons> Rechercher()
        {
            // Intersects the lists of all active filters. The first active key in alphabetical
            // order supplies the starting list and so the result order; each later active list
            // keeps only the samples also found in it, compared with ==. Example: client matches
            // {A, B, C} and tel matches {C, A}; the result is {A, C}, in the client list's order.
            // With no active filter the result is an empty list, which is why the handlers fall
            // back to lstVmEchantillons themselves when every filter is off.
            bool bListVide = true;
            List<VmEchantillons> lstVmResultat = new List<VmEchantillons>();

            foreach (string key in filtre.Keys)
            {
                if ((bool)filtre[key].GetValue(0))
                {
                    if (bListVide)
                    {
                        // When this is the only active filter, its stored list becomes the
                        // displayed list as it is; later steps build new lists in lstTemp rather
                        // than change it.
                        lstVmResultat = (List<VmEchantillons>)filtre[key].GetValue(1);
                        bListVide = false;
                        continue;
                    }

                    List<VmEchantillons> lstTemp = new List<VmEchantillons>();
                    foreach (VmEchantillons vm1 in lstVmResultat)
                    {
                        foreach (VmEchantillons vm2 in (List<VmEchantillons>)filtre[key].GetValue(1))
                        {
                            // The break stops at the first match, so each sample of the running
                            // result is added to lstTemp at most once.
                            if (vm2 == vm1)
                            {
                                lstTemp.Add(vm1);
                                break;
                            }
                        }
                    }
                    lstVmResultat = lstTemp;
                }
            }

            return lstVmResultat;
        }

        #endregion

        #endregion

        #region Events

        private void KeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                dgvEchantillons.Focus();
        }

        /// <summary>
        /// Virtual mode asks for each cell on demand; the column index follows the order of the
        /// designer's Columns.AddRange. The range check matters because the list is replaced before
        /// Rows.Clear runs in ChargerTbl, so for that moment the grid can hold more rows than the
        /// list has items.
        /// </summary>
        private void dgvEchantillons_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstAffVmEchantillons.Count)
            {
                switch (e.ColumnIndex)
                {
                    case 0:
                        e.Value = lstAffVmEchantillons[e.RowIndex].IdEchan;
                        break;
                    case 1:
                        e.Value = lstAffVmEchantillons[e.RowIndex].Client;
                        break;
                    case 2:
                        e.Value = lstAffVmEchantillons[e.RowIndex].Telephones;
                        break;
                    case 3:
                        // The same ToShortDateString text is what the Sortie filter compares
                        // against, so the filter matches what is shown in this column.
                        e.Value = lstAffVmEchantillons[e.RowIndex].Sortie.ToShortDateString();
                        break;
                    case 4:
                        e.Value = lstAffVmEchantillons[e.RowIndex].Produit;
                        break;
                    case 5:
                        e.Value = lstAffVmEchantillons[e.RowIndex].Usager;
                        break;
                    case 6:
                        e.Value = lstAffVmEchantillons[e.RowIndex].Succursale;
                        break;
                }
            }
        }

        /// <summary>
        /// Refresh paints the form and its empty grid before the rows are added. This is the first
        /// place rows are added, so no Rows.Clear is needed here.
        /// </summary>
        private void frmRechercheEchantillon_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            if (lstAffVmEchantillons.Count > 0)
            {
                this.dgvEchantillons.Rows.Add(lstAffVmEchantillons.Count);
                CouleurNonRetourne();
                this.dgvEchantillons.ClearSelection();
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sorts only the displayed list by the clicked column. A column whose glyph is not
        /// Ascending is sorted ascending, otherwise descending, so successive clicks go None,
        /// Ascending, Descending, Ascending. The order lasts until the next filter change, which
        /// rebuilds lstAffVmEchantillons from Rechercher or lstVmEchantillons in their own order.
        /// </summary>
        private void dgvEchantillons_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // True means ascending; it is set when the clicked column was not already
                // ascending.
                bool orderSens = false;
                if (dgvEchantillons.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    orderSens = true;
                    dgvEchantillons.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvEchantillons.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                // Only the clicked column keeps a glyph; every other column is reset to None.
                foreach (DataGridViewColumn col in dgvEchantillons.Columns)
                {
                    if (col.Index != e.ColumnIndex)
                        col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (e.ColumnIndex)
                {
                    case 0:
                        if (orderSens) 
                            lstAffVmEchantillons = lstAffVmEchantillons.OrderBy(r => r.IdEchan).ToList();
                        else 
                            lstAffVmEchantillons = lstAffVmEchantillons.OrderByDescending(r => r.IdEchan).ToList();
                        break;
                    case 1:
                        if (orderSens)
                            lstAffVmEchantillons = lstAffVmEchantillons.OrderBy(r => r.Client).ToList();
                        else
                            lstAffVmEchantillons = lstAffVmEchantillons.OrderByDescending(r => r.Client).ToList();
                        break;
                    case 2:
                        if (orderSens)
                            lstAffVmEchantillons = lstAffVmEchantillons.OrderBy(r => r.Telephones).ToList();
                        else
                            lstAffVmEchantillons = lstAffVmEchantillons.OrderByDescending(r => r.Telephones).ToList();
                        break;
                    case 3:
                        if (orderSens)
                            lstAffVmEchantillons = lstAffVmEchantillons.OrderBy(r => r.Sortie).ToList();
                        else
                            lstAffVmEchantillons = lstAffVmEchantillons.OrderByDescending(r => r.Sortie).ToList();
                        break;
                    case 4:
                        if (orderSens)
                            lstAffVmEchantillons = lstAffVmEchantillons.OrderBy(r => r.Produit).ToList();
                        else
                            lstAffVmEchantillons = lstAffVmEchantillons.OrderByDescending(r => r.Produit).ToList();
                        break;
                    case 5:
                        if (orderSens)
                            lstAffVmEchantillons = lstAffVmEchantillons.OrderBy(r => r.Usager).ToList();
                        else
                            lstAffVmEchantillons = lstAffVmEchantillons.OrderByDescending(r => r.Usager).ToList();
                        break;
                    case 6:
                        if (orderSens)
                            lstAffVmEchantillons = lstAffVmEchantillons.OrderBy(r => r.Succursale).ToList();
                        else
                            lstAffVmEchantillons = lstAffVmEchantillons.OrderByDescending(r => r.Succursale).ToList();
                        break;
                }

                // Re-adding the rows makes CellValueNeeded read the new order; the shading is
                // applied again because the recreated rows have default styles.
                dgvEchantillons.Rows.Clear();
                if (lstAffVmEchantillons.Count > 0)
                    this.dgvEchantillons.Rows.Add(lstAffVmEchantillons.Count);

                dgvEchantillons.ClearSelection();
                CouleurNonRetourne();
            }
        }

        /// <summary>
        /// Filters on the exact sample number. Text that Convert.ToInt32 cannot read, such as "12A"
        /// or only spaces, returns without touching filtre, so the previous number's results stay
        /// on screen.
        /// </summary>
        private void txtNoEchantillon_TextChanged(object sender, EventArgs e)
        {
            // True only while qitmViderEcran_MenuItemActivated clears the boxes; that method
            // reloads the grid once itself.
            if (reinitialisation)
                return;

            // An emptied box turns its filter off. If another filter is still active the remaining
            // ones are intersected again; if none is, the full list is shown, since Rechercher
            // would return an empty list.
            if (txtNoEchantillon.TextLength == 0)
            {
                filtre["echan"].SetValue(false, 0);
                // Rechercher reads slot 1 only when slot 0 is true, so this list is never cast
                // while the filter is off.
                filtre["echan"].SetValue(new List<object>(), 1);

                bool reaffichageAll = true;
                foreach (string key in filtre.Keys)
                {
                    if ((bool)filtre[key].GetValue(0))
                    {
                        reaffichageAll = false;
                        break;
                    }
                }

                if (!reaffichageAll)
                    lstAffVmEchantillons = Rechercher();
                else
                    lstAffVmEchantillons = lstVmEchantillons;

                ChargerTbl();
                return;
            }

            int id;
            try
            {
                id = Convert.ToInt32(txtNoEchantillon.Text.Trim());
            }
            catch (FormatException)
            {
                return;
            }
            catch (OverflowException)
            {
                return;
            }

            // Matches are taken from the full list, not the displayed one, so each filter's list
            // is independent of the others and Rechercher does the combining.
            List<VmEchantillons> lstVmNoEchan = new List<VmEchantillons>(lstVmEchantillons.Where(vm => vm.IdEchan == id));
            filtre["echan"].SetValue(true, 0);
            filtre["echan"].SetValue(lstVmNoEchan, 1);
            lstAffVmEchantillons = Rechercher();
            ChargerTbl();
        }

        /// <summary>
        /// Substring match on the customer name. The box forces upper case and Client is
        /// upper-cased before Contains, so case does not matter; the empty path works as in
        /// txtNoEchantillon_TextChanged.
        /// </summary>
        private void txtClient_TextChanged(object sender, EventArgs e)
        {
            if (reinitialisation)
                return;

            if (txtClient.TextLength == 0)
            {
                filtre["client"].SetValue(false, 0);
                filtre["client"].SetValue(new List<object>(), 1);

                bool reaffichageAll = true;
                foreach (string key in filtre.Keys)
                {
                    if ((bool)filtre[key].GetValue(0))
                    {
                        reaffichageAll = false;
                        break;
                    }
                }

                if (!reaffichageAll)
                    lstAffVmEchantillons = Rechercher();
                else
                    lstAffVmEchantillons = lstVmEchantillons;

                ChargerTbl();
                return;
            }

            // The text is trimmed, so " AB " matches like "AB".
            string client = txtClient.Text.Trim();

            List<VmEchantillons> lstVmClient = new List<VmEchantillons>(lstVmEchantillons.Where(vm => vm.Client.ToUpper().Contains(client)));
            filtre["client"].SetValue(true, 0);
            filtre["client"].SetValue(lstVmClient, 1);
            lstAffVmEchantillons = Rechercher();
            ChargerTbl();
        }

        private void txtTel_TextChanged(object sender, EventArgs e)
        {
            if (reinitialisation)
                return;

            if (txtTel.TextLength == 0)
            {
                filtre["tel"].SetValue(false, 0);
                filtre["tel"].SetValue(new List<object>(), 1);

                bool reaffichageAll = true;
                foreach (string key in filtre.Keys)
                {
                    if ((bool)filtre[key].GetValue(0))
                    {
                        reaffichageAll = false;
                        break;
                    }
                }

                if (!reaffichageAll)
                    lstAffVmEchantillons = Rechercher();
                else
                    lstAffVmEchantillons = lstVmEchantillons;

                ChargerTbl();
                return;
            }

            string tel = txtTel.Text.Trim();
            // Telephones is compared as stored, with no case change.
            List<VmEchantillons> lstVmTel = new List<VmEchantillons>(lstVmEchantillons.Where(vm => vm.Telephones.Contains(tel)));
            filtre["tel"].SetValue(true, 0);
            filtre["tel"].SetValue(lstVmTel, 1);
            lstAffVmEchantillons = Rechercher();
            ChargerTbl();
        }

        /// <summary>
        /// Filters on a prefix of the shown Sortie text and formats the box as the user types,
        /// inserting '-' at index 4 and at index 7.
        /// </summary>
        private void txtSortie_TextChanged(object sender, EventArgs e)
        {
            if (reinitialisation)
                return;

            if (txtSortie.TextLength == 0)
            {
                filtre["sortie"].SetValue(false, 0);
                filtre["sortie"].SetValue(new List<object>(), 1);

                bool reaffichageAll = true;
                foreach (string key in filtre.Keys)
                {
                    if ((bool)filtre[key].GetValue(0))
                    {
                        reaffichageAll = false;
                        break;
                    }
                }

                if (!reaffichageAll)
                    lstAffVmEchantillons = Rechercher();
                else
                    lstAffVmEchantillons = lstVmEchantillons;

                ChargerTbl();
                return;
            }

            // Setting Text here raises TextChanged again, so a nested pass runs on the new text
            // before this one resumes. Example: "12345" has length 5 and Text[4] is '5', so it
            // becomes "1234-5"; the nested pass sees length 6 with '-' already at index 4 and only
            // moves the caret. From "1234-567" (length 8) index 7 gets a dash, giving "1234-56-7".
            char sep = '-';
            int oldPos = txtSortie.TextLength;
            switch (oldPos)
            {
                case 5:
                case 6:
                    if (txtSortie.Text[4] != sep)
                        txtSortie.Text = txtSortie.Text.Insert(4, sep.ToString());
                    // Setting Text moves the caret to the start, so it is put back at the end for
                    // further typing.
                    txtSortie.SelectionStart = txtSortie.TextLength;
                    oldPos += 1;
                    break;
                case 8:
                case 9:
                    if (txtSortie.Text[4] != sep)
                    {
                        txtSortie.Text = txtSortie.Text.Insert(4, sep.ToString());
                        txtSortie.SelectionStart = txtSortie.TextLength;
                        oldPos += 1;
                    }

                    if (txtSortie.Text[7] != sep)
                    {
                        txtSortie.Text = txtSortie.Text.Insert(7, sep.ToString());
                        txtSortie.SelectionStart = txtSortie.TextLength;
                        oldPos += 1;
                    }
                    break;
            }

            // A text longer than ten characters is cut back to ten, e.g. an eleventh character
            // typed after "1234-56-78"; the cut raises a nested pass that filters on the ten kept
            // characters.
            if (oldPos > 10)
            {
                txtSortie.Text = txtSortie.Text.Remove(10);
                txtSortie.SelectionStart = 10;
            }

            // A sample matches when its ToShortDateString text starts with the box text, so the
            // dashes line up only when the current culture's short date has separators at the same
            // positions; the length check keeps Substring in range.
            List<VmEchantillons> lstVmSortie = new List<VmEchantillons>(lstVmEchantillons.Where(vm =>
            vm.Sortie.ToShortDateString().Length >= txtSortie.TextLength && vm.Sortie.ToShortDateString().Substring(0, txtSortie.TextLength) == txtSortie.Text));
            filtre["sortie"].SetValue(true, 0);
            filtre["sortie"].SetValue(lstVmSortie, 1);
            lstAffVmEchantillons = Rechercher();
            ChargerTbl();
        }

        /// <summary>
        /// Substring match on the product, upper-cased on both sides as for the customer filter.
        /// </summary>
        private void txtProduit_TextChanged(object sender, EventArgs e)
        {
            if (reinitialisation)
                return;

            if (txtProduit.TextLength == 0)
            {
                filtre["produit"].SetValue(false, 0);
                filtre["produit"].SetValue(new List<object>(), 1);

                bool reaffichageAll = true;
                foreach (string key in filtre.Keys)
                {
                    if ((bool)filtre[key].GetValue(0))
                    {
                        reaffichageAll = false;
                        break;
                    }
                }

                if (!reaffichageAll)
                    lstAffVmEchantillons = Rechercher();
                else
                    lstAffVmEchantillons = lstVmEchantillons;

                ChargerTbl();
                return;
            }

            string prod = txtProduit.Text.Trim();
            List<VmEchantillons> lstVmProd = new List<VmEchantillons>(lstVmEchantillons.Where(vm => vm.Produit.ToUpper().Contains(prod)));
            filtre["produit"].SetValue(true, 0);
            filtre["produit"].SetValue(lstVmProd, 1);
            lstAffVmEchantillons = Rechercher();
            ChargerTbl();
        }

        /// <summary>
        /// Substring match on the user name, upper-cased on both sides as for the customer filter.
        /// </summary>
        private void txtUsager_TextChanged(object sender, EventArgs e)
        {
            if (reinitialisation)
                return;

            if (txtUsager.TextLength == 0)
            {
                filtre["user"].SetValue(false, 0);
                filtre["user"].SetValue(new List<object>(), 1);

                bool reaffichageAll = true;
                foreach (string key in filtre.Keys)
                {
                    if ((bool)filtre[key].GetValue(0))
                    {
                        reaffichageAll = false;
                        break;
                    }
                }

                if (!reaffichageAll)
                    lstAffVmEchantillons = Rechercher();
                else
                    lstAffVmEchantillons = lstVmEchantillons;

                ChargerTbl();
                return;
            }

            string user = txtUsager.Text.Trim();
            List<VmEchantillons> lstVmUsager = new List<VmEchantillons>(lstVmEchantillons.Where(vm => vm.Usager.ToUpper().Contains(user)));
            filtre["user"].SetValue(true, 0);
            filtre["user"].SetValue(lstVmUsager, 1);
            lstAffVmEchantillons = Rechercher();
            ChargerTbl();
        }

        /// <summary>
        /// Exact branch number match; unreadable text keeps the previous branch filter, as for the
        /// sample number.
        /// </summary>
        private void txtSucc_TextChanged(object sender, EventArgs e)
        {
            if (reinitialisation)
                return;

            if (txtSucc.TextLength == 0)
            {
                filtre["succ"].SetValue(false, 0);
                filtre["succ"].SetValue(new List<object>(), 1);

                bool reaffichageAll = true;
                foreach (string key in filtre.Keys)
                {
                    if ((bool)filtre[key].GetValue(0))
                    {
                        reaffichageAll = false;
                        break;
                    }
                }

                if (!reaffichageAll)
                    lstAffVmEchantillons = Rechercher();
                else
                    lstAffVmEchantillons = lstVmEchantillons;

                ChargerTbl();
                return;
            }

            int succ;
            try
            {
                succ = Convert.ToInt32(txtSucc.Text.Trim());
            }
            catch (FormatException)
            {
                return;
            }
            catch (OverflowException)
            {
                return;
            }

            List<VmEchantillons> lstVmSucc = new List<VmEchantillons>(lstVmEchantillons.Where(vm => vm.Succursale == succ));
            filtre["succ"].SetValue(true, 0);
            filtre["succ"].SetValue(lstVmSucc, 1);
            lstAffVmEchantillons = Rechercher();
            ChargerTbl();
        }

        /// <summary>
        /// Clears every box and shows the full list again. The flag makes the seven TextChanged
        /// handlers raised by ResetText return at once, so the grid is reloaded a single time here,
        /// and InitialiserRecherche replaces filtre to turn every filter off.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            reinitialisation = true;
            txtClient.ResetText();
            txtNoEchantillon.ResetText();
            txtProduit.ResetText();
            txtSortie.ResetText();
            txtSucc.ResetText();
            txtTel.ResetText();
            txtUsager.ResetText();
            InitialiserRecherche();
            lstAffVmEchantillons = lstVmEchantillons;
            dgvEchantillons.Rows.Clear();
            if (lstAffVmEchantillons.Count > 0)
                this.dgvEchantillons.Rows.Add(lstAffVmEchantillons.Count);
            CouleurNonRetourne();
            this.dgvEchantillons.ClearSelection();
            // Reset only after the reload, so typing afterwards filters again.
            reinitialisation = false;
        }

        /// <summary>
        /// Both keys act only when a row is selected: Up on the first row sends focus back to the
        /// sample number box, and Return chooses the selected row through the same path as the
        /// Select item.
        /// </summary>
        private void dgvEchantillons_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgvEchantillons.SelectedRows.Count > 0)
            {
                if (e.KeyCode == Keys.Up && dgvEchantillons.SelectedRows[0].Index == 0)
                {
                    this.txtNoEchantillon.Focus();
                }
                else if (e.KeyCode == Keys.Return)
                    qitmSelectionner_MenuItemActivated(null, null);
            }
        }

        /// <summary>
        /// Reads the number from cell 0 of the selected row, which CellValueNeeded fills with
        /// IdEchan, and unboxes it with (int). With no selected row nothing happens and the form
        /// stays open. The sender and event arguments are not used, so the key and double-click
        /// handlers pass null.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (dgvEchantillons.SelectedRows.Count > 0)
            {
                this.IdEchantillon = (int)dgvEchantillons.SelectedRows[0].Cells[0].Value;
                this.Close();
            }
        }

        /// <summary>
        /// Double-clicking the grid chooses the selected row through the same path as the Select
        /// item.
        /// </summary>
        private void dgvEchantillons_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            qitmSelectionner_MenuItemActivated(null, null);
        }

        #endregion

    }
}
