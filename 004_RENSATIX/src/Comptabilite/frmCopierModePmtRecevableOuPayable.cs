/*
 * Lets the user copy payment methods from another receivable or payable onto the current one. The
 * constructor stores the current id for the chosen module and fills the combo with every other
 * record of that module. The combo's change handler is hooked only after binding, so the first
 * grid load happens in Shown. Each load rebuilds the field list for the active module as the
 * selected record's payment methods minus those the current record already has, then sets that
 * many rows in the virtual-mode grid. The cell events read from and write to that list, and saving
 * inserts one new payment-method record for each checked item.
 */
using Qios.DevSuite.Components;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmCopierModePmtRecevableOuPayable : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        // Variable de l'idRecevable en cours
        private int idRecevableEnCours;
        // Variable du list des modes de paiement
        private List<Recevable.ModePaiement> lstModesPaiementRecevable;

        // Variable de l'idPayable en cours
        private int idPayableEnCours;
        // Variable du list des modes de paiement
        private List<Payable.ModePaiement> lstModesPaiementPayable;

        /// <summary>
        /// Chosen by the caller. It decides which id field and which list field the form uses: only
        /// one list is ever filled, and the other stays null.
        /// </summary>
        public enum Module
        {
            recevable = 0,
            payable = 1
        }
        /// <summary>
        /// Set once in the constructor. Every handler branches on it.
        /// </summary>
        private Module moduleEnCours;

        // Constructeur
        public frmCopierModePmtRecevableOuPayable(int idRecevableOuPayableEnCours, Module moduleEnCours)
        {
            // Must run first, because ChargerTraduction and Chargement write to controls that this
            // call creates.
            InitializeComponent();
            this.moduleEnCours = moduleEnCours;

            // Only the id field of the active module is set. The other one keeps its default of 0.
            if (this.moduleEnCours == Module.recevable)
                idRecevableEnCours = idRecevableOuPayableEnCours;
            else if (this.moduleEnCours == Module.payable)
                idPayableEnCours = idRecevableOuPayableEnCours;

            // Translation runs before Chargement, which then sets the form caption itself, since
            // the caption depends on the module.
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Chargement de la traduction
        /// </summary>
        private void ChargerTraduction()
        {
            // Only English overrides texts; the French texts are the designer defaults. The
            // Description column header is the same in both languages, so it is left as is.
            if (Langue.IsAnglais())
            {
                this.qitmAnnuler.Title = "Cancel";
                this.qitmEnregistrer.Title = "Save selection";

                this.ColModePaiement.HeaderText = "Payment method";
                this.ColCompte.HeaderText = "Associated account";
            }
        }

        /// <summary>
        /// Chargement du formulaire
        /// </summary>
        private void Chargement()
        {
            // Charger les recevables
            if (this.moduleEnCours == Module.recevable)
            {
                // The current receivable is removed from the result so the user cannot pick the
                // record being copied into.
                List<Recevable> lst = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables(false, null, null);
                lst.RemoveAll(r => r.IdRecevable == idRecevableEnCours);
                // DisplayMember and ValueMember are set before DataSource, so binding uses them at
                // once and SelectedValue returns IdRecevable.
                cmbRecevableOuPayable.DisplayMember = "ComboBoxDisplayMember";
                cmbRecevableOuPayable.ValueMember = "IdRecevable";
                cmbRecevableOuPayable.DataSource = lst;

                // Caption is set per module here. The designer text always names the receivable.
                if (Langue.IsAnglais())
                    this.Text = "Copy payment methods according to an existing receivable";
                else
                    this.Text = "Copier les modes de paiement selon un recevable existant";
            }
            // Charger les payables
            else if (this.moduleEnCours == Module.payable)
            {
                // Same steps as the receivable branch, but keyed on IdPayable.
                List<Payable> lst = Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(false);
                lst.RemoveAll(r => r.IdPayable == idPayableEnCours);
                cmbRecevableOuPayable.DisplayMember = "ComboBoxDisplayMember";
                cmbRecevableOuPayable.ValueMember = "IdPayable";
                cmbRecevableOuPayable.DataSource = lst;

                if (Langue.IsAnglais())
                    this.Text = "Copy payment methods according to an existing payable";
                else
                    this.Text = "Copier les modes de paiement selon un payable existant";
            }


            // Attached after DataSource is assigned, so the selection made while binding does not
            // trigger a load. The Shown handler does the first load instead.
            cmbRecevableOuPayable.SelectedIndexChanged += cmbRecevable_SelectedIndexChanged;
        }
        /// <summary>
        /// Rows are cleared first, so no row can ask CellValueNeeded for an index in the list that
        /// is about to be replaced.
        /// </summary>
        private void cmbRecevable_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvModePaiement.Rows.Clear();

            if (this.moduleEnCours == Module.recevable)
            {
                // Récupère les modes de paiement du recevable sélectionné
                lstModesPaiementRecevable = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetLstModePaiementParIdRec(Convert.ToInt32(cmbRecevableOuPayable.SelectedValue), false, null, null).OrderBy(mp => mp.NomModePaiement).ToList();

                // Récupère les modes de paiement du recevable en cours
                List<Recevable.ModePaiement> lstModesPaiement = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetLstModePaiementParIdRec(idRecevableEnCours, false, null, null);
                // Drops from the selected record's sorted list every method the current receivable
                // already has, matched by IdModePaiement. Example: the selected record has Cash,
                // Card and Cheque, and the current one has Card, so the rows are Card-free: Cash
                // and Cheque.
                foreach (Recevable.ModePaiement mp in lstModesPaiement)
                {
                    lstModesPaiementRecevable.RemoveAll(m => m.IdModePaiement == mp.IdModePaiement);
                }

                // Rows.Add(int) adds that many empty rows, with their values supplied by
                // CellValueNeeded. It throws when the count is below 1, hence the guard when
                // nothing is left to copy.
                if (lstModesPaiementRecevable.Count > 0)
                    dgvModePaiement.Rows.Add(lstModesPaiementRecevable.Count);

            }
            else if (this.moduleEnCours == Module.payable)
            {
                // Récupère les modes de paiement du payable sélectionné
                lstModesPaiementPayable = Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetLstModePaiementParIdPayable(Convert.ToInt32(cmbRecevableOuPayable.SelectedValue), false).OrderBy(mp => mp.NomModePaiement).ToList();

                // Récupère les modes de paiement du payable en cours
                List<Payable.ModePaiement> lstModesPaiement = Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetLstModePaiementParIdPayable(idPayableEnCours, false);
                // Same filtering as for receivables, keyed on IdModePaiement.
                foreach (Payable.ModePaiement mp in lstModesPaiement)
                {
                    lstModesPaiementPayable.RemoveAll(m => m.IdModePaiement == mp.IdModePaiement);
                }

                if (lstModesPaiementPayable.Count > 0)
                    dgvModePaiement.Rows.Add(lstModesPaiementPayable.Count);

            }
            // Leaves no row highlighted after the rebuild.
            dgvModePaiement.ClearSelection();
        }
        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Refresh paints the form before the database calls of the first load. When the combo is
        /// empty, SelectedValue is null, so no load happens and both lists stay null.
        /// </summary>
        private void frmCopierModePaiementRecevable_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            if (cmbRecevableOuPayable.SelectedValue != null)
                cmbRecevable_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Virtual mode: the grid stores no data. Row n shows item n of the active list, and the
        /// checkbox shows the item's Selectionner flag.
        /// </summary>
        private void dgvModePaiementRecevable_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // RowIndex -1 is the header row, which has no list item.
            if (e.RowIndex > -1)
            {
                // Modules Recevable
                if (this.moduleEnCours == Module.recevable)
                {
                    // Bounds check keeps a stale row index from reading past the end of the list.
                    if (e.RowIndex < lstModesPaiementRecevable.Count)
                    {
                        Recevable.ModePaiement mp = lstModesPaiementRecevable[e.RowIndex];

                        switch (dgvModePaiement.Columns[e.ColumnIndex].Name)
                        {
                            case "ColModePaiement":
                                e.Value = mp.NomModePaiement;
                                break;
                            case "ColCompte":
                                e.Value = mp.NumeroCompte;
                                break;
                            case "ColDescription":
                                e.Value = mp.DescriptionCompte;
                                break;
                            case "ColSelectionner":
                                e.Value = mp.Selectionner;
                                break;
                        }
                    }
                }
                // Modules Payable
                else if (this.moduleEnCours == Module.payable)
                {
                    if (e.RowIndex < lstModesPaiementPayable.Count)
                    {
                        Payable.ModePaiement mp = lstModesPaiementPayable[e.RowIndex];

                        switch (dgvModePaiement.Columns[e.ColumnIndex].Name)
                        {
                            case "ColModePaiement":
                                e.Value = mp.NomModePaiement;
                                break;
                            case "ColCompte":
                                e.Value = mp.NumeroCompte;
                                break;
                            case "ColDescription":
                                e.Value = mp.DescriptionCompte;
                                break;
                            case "ColSelectionner":
                                e.Value = mp.Selectionner;
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Stores the checkbox state in the list item, so it survives repaints and is read when
        /// saving. Only ColSelectionner reaches this method as an edit, since the other three
        /// columns are ReadOnly.
        /// </summary>
        private void dgvModePaiementRecevable_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // Modules Recevable
            if (this.moduleEnCours == Module.recevable)
            {
                if (e.RowIndex > -1)
                {
                    if (e.RowIndex < lstModesPaiementRecevable.Count)
                    {
                        Recevable.ModePaiement mp = lstModesPaiementRecevable[e.RowIndex];
                        switch (dgvModePaiement.Columns[e.ColumnIndex].Name)
                        {
                            case "ColSelectionner":
                                // The cast assumes the checkbox column pushes a bool value.
                                mp.Selectionner = (bool)e.Value;
                                break;
                        }
                    }
                }
            }
            // Modules Payable
            else if (this.moduleEnCours == Module.payable)
            {
                if (e.RowIndex > -1)
                {
                    if (e.RowIndex < lstModesPaiementPayable.Count)
                    {
                        Payable.ModePaiement mp = lstModesPaiementPayable[e.RowIndex];
                        switch (dgvModePaiement.Columns[e.ColumnIndex].Name)
                        {
                            case "ColSelectionner":
                                mp.Selectionner = (bool)e.Value;
                                break;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Replaces the empty header of the checkbox column with image 0 of imgColumnHeader. The
        /// image is centred horizontally; for example, a 30-pixel cell and a 16-pixel image give an
        /// offset of 7. Vertically it is placed at half the header height minus 7.
        /// </summary>
        private void dgvModePaiementRecevable_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvModePaiement.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);
                Point pt = e.CellBounds.Location;  // where you want the bitmap in the cell
                int nChkBoxWidth = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                pt.X = pt.X + nChkBoxWidth;
                pt.Y = pt.Y + (dgvModePaiement.Columns["ColSelectionner"].HeaderCell.Size.Height / 2 - 7);
                imgColumnHeader.Draw(e.Graphics, pt, 0);
                // Handled stops the grid from painting the default header over the image.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Double-clicking the checkbox header toggles every row at once.
        /// </summary>
        private void dgvModePaiementRecevable_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                if (dgvModePaiement.Columns[e.ColumnIndex].Name == "ColSelectionner")
                {
                    // Modules Recevable
                    if (this.moduleEnCours == Module.recevable)
                    {
                        if (lstModesPaiementRecevable != null && lstModesPaiementRecevable.Count > 0)
                        {
                            // The new state is the inverse of the first row that holds a checkbox
                            // cell. If that row is unchecked, all rows become checked, and the
                            // reverse.
                            bool bChecked = false;
                            foreach (Recevable.ModePaiement mp in lstModesPaiementRecevable)
                            {
                                // IndexOf maps an item to its row, which works because rows were
                                // added one per list item in list order.
                                if (dgvModePaiement.Rows[lstModesPaiementRecevable.IndexOf(mp)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                                {
                                    bChecked = !mp.Selectionner;
                                    break;
                                }
                            }
                            foreach (Recevable.ModePaiement mp in lstModesPaiementRecevable)
                            {
                                if (dgvModePaiement.Rows[lstModesPaiementRecevable.IndexOf(mp)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                                    mp.Selectionner = bChecked;
                            }
                            // Refresh makes the grid ask CellValueNeeded again, so the changed
                            // flags show.
                            dgvModePaiement.Refresh();
                        }
                    }
                    // Modules Payable
                    else if (this.moduleEnCours == Module.payable)
                    {
                        if (lstModesPaiementPayable != null && lstModesPaiementPayable.Count > 0)
                        {
                            // Same toggle logic as the receivable branch.
                            bool bChecked = false;
                            foreach (Payable.ModePaiement mp in lstModesPaiementPayable)
                            {
                                if (dgvModePaiement.Rows[lstModesPaiementPayable.IndexOf(mp)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                                {
                                    bChecked = !mp.Selectionner;
                                    break;
                                }
                            }
                            foreach (Payable.ModePaiement mp in lstModesPaiementPayable)
                            {
                                if (dgvModePaiement.Rows[lstModesPaiementPayable.IndexOf(mp)].Cells["ColSelectionner"].GetType() == typeof(DataGridViewCheckBoxCell))
                                    mp.Selectionner = bChecked;
                            }
                            dgvModePaiement.Refresh();
                        }
                    }
                }
            }
        }
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Commits a checkbox still being edited, so CellValuePushed updates the list before
            // the selection is counted.
            if (dgvModePaiement.IsCurrentCellDirty)
                dgvModePaiement.EndEdit();

            // Warns and keeps the form open when the active list was never loaded or has no
            // checked item.
            if ((this.moduleEnCours == Module.recevable && (lstModesPaiementRecevable == null || lstModesPaiementRecevable.Count(mp => mp.Selectionner) <= 0)) || (this.moduleEnCours == Module.payable && (lstModesPaiementPayable == null || lstModesPaiementPayable.Count(mp => mp.Selectionner) <= 0)))
            {
                string txt;
                if (Langue.IsAnglais())
                    txt = "You must select at least one payment method";
                else
                    txt = "Vous devez sélectionner au moins un mode de paiement";
                MessageBox.Show(txt, "Attention");
            }
            else
            {
                // Each checked item becomes a new link on the current receivable, reusing the
                // item's payment-method id, GL account and Actif flag.
                if (this.moduleEnCours == Module.recevable)
                {
                    List<Recevable.ModePaiement> lstSelected = lstModesPaiementRecevable.FindAll(s => s.Selectionner == true);
                    foreach (Recevable.ModePaiement mp in lstSelected)
                    {
                        Recevable.ModePaiement mrc = new Recevable.ModePaiement(idRecevableEnCours, mp.IdModePaiement, mp.IdCompteGL, mp.Actif);
                        mrc.Insert();
                    }
                }
                else if (this.moduleEnCours == Module.payable)
                {
                    // Same as the receivable branch, but each payable copy is created with false
                    // as its last argument instead of the source item's Actif value.
                    List<Payable.ModePaiement> lstSelected = lstModesPaiementPayable.FindAll(s => s.Selectionner == true);
                    foreach (Payable.ModePaiement mp in lstSelected)
                    {
                        Payable.ModePaiement mrc = new Payable.ModePaiement(idPayableEnCours, mp.IdModePaiement, mp.IdCompteGL, false);
                        mrc.Insert();
                    }
                }
                // The form closes only on the save path.
                this.Close();
            }
        }
    }
}
