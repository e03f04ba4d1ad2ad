/*
 * Handles drag and drop between two group lists, plus a few small form handlers. Dragging from
 * lstViewGroupePossible carries its whole selection, and dropping it on lstViewGroupSelectionne
 * moves those items across. Dragging inside lstViewGroupSelectionne carries a single ListViewItem,
 * and dropping it reorders the selected items at the drop point. The type of the drag data tells
 * the drop handler which case it is in. The date pickers are kept equal in single-day mode, and
 * the help button shows a bilingual hint.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Tables;
using DevExpress.XtraPrinting;
using ControlesRensatix;
using System.Drawing;
using WELMEVEX;
using DevExpress.XtraReports.UI;

namespace RENSATIX
{
	public partial class frmRapportGestion2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region regionsDragDrop

        private void lstViewGroupePossible_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Évite une exception lorsque la liste est vide
            if (lstViewGroupePossible.SelectedItems.Count <= 0)
                return;

            // Start the drag-and-drop dragging movement with the selected ListViewItem objects.
            this.DoDragDrop(lstViewGroupePossible.SelectedItems, DragDropEffects.All);
        }

        private void lstViewGroupSelectionne_DragDrop(object sender, DragEventArgs e)
        {
            // A collection comes only from lstViewGroupePossible_ItemDrag, and a single item only
            // from lstViewGroupSelectionne_ItemDrag, so at most one of these two is non-null.
            ListView.SelectedListViewItemCollection collection = (ListView.SelectedListViewItemCollection)e.Data.GetData(typeof(ListView.SelectedListViewItemCollection));
            ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            if (collection != null)
            {
                // Intéractions entre les listviews
                foreach (ListViewItem itemGlisse in collection)
                {
                    // A ListViewItem can belong to only one ListView at a time, so it is removed
                    // before being added to the other list.
                    lstViewGroupePossible.Items.Remove(itemGlisse);

                    itemGlisse.ImageIndex = 0;

                    lstViewGroupSelectionne.Items.Add(itemGlisse);

                    // The page-break combo is refreshed after each moved item, so it tracks the
                    // selected groups.
                    RafraichirCmbSautDePage();
                }

                btnInclureExclure.Enabled = true;

            } // Gestion de l'ordre des items parmis la même listview Selectionne
            else if (item != null)
            {
                // Get the items from the dropped point.
                Point coordinates = lstViewGroupSelectionne.PointToClient(new Point(e.X, e.Y));
                // GetItemAt returns null when the drop lands on empty space, and that drop is
                // ignored.
                ListViewItem dropItem = lstViewGroupSelectionne.GetItemAt(coordinates.X, coordinates.Y);

                if (dropItem == null)
                    return;

                int dropIndex = dropItem.Index;

                ListViewItem[] selectedItems = new ListViewItem[lstViewGroupSelectionne.SelectedItems.Count];

                for (int i = 0; i <= lstViewGroupSelectionne.SelectedItems.Count - 1; i++)
                {
                    selectedItems[i] = lstViewGroupSelectionne.SelectedItems[i];
                }

                for (int i = 0; i < selectedItems.GetLength(0); i++)
                {
                    ListViewItem draggedItem = selectedItems[i];
                    int itemIndex = dropIndex;
                    // Dropping an item onto itself stops the whole move, and the layout update
                    // below is skipped.
                    if (itemIndex == draggedItem.Index)
                    {
                        return;
                    }

                    // Example with items 0 to 3. Dragging index 1 onto index 3 inserts the clone
                    // at 4, and removing the original leaves it at 3. Dragging index 3 onto 1
                    // inserts the clone at 1.
                    if (draggedItem.Index < itemIndex) itemIndex++;
                    else itemIndex = dropIndex + i;
                    // The clone is inserted before the original is removed, because the same
                    // instance cannot sit in the list twice.
                    ListViewItem insertItem = (ListViewItem)draggedItem.Clone();
                    lstViewGroupSelectionne.Items.Insert(itemIndex, insertItem);
                    lstViewGroupSelectionne.Items.Remove(draggedItem);

                }

                UpdateListviewLayout(lstViewGroupSelectionne);
            }
        }

        // OnDragEnter sets DragDropEffects to Allowed.
        private void lstViewGroupSelectionne_DragEnter(object sender, DragEventArgs e)
        {
            // This accepts whatever the source allowed: All from the possible list, Move from
            // within this list.
            e.Effect = e.AllowedEffect;
        }

        private void lstViewGroupSelectionne_ItemDrag(object sender, ItemDragEventArgs e)
        {
            this.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        #endregion regionsDragDrop

        private void dtpDu_EditValueChanged(object sender, EventArgs e)
        {
            // In single-day mode both pickers hold the same date.
            if (rdnTransactionDuJour.Checked) dtpAu.DateTime = dtpDu.DateTime;
        }

        private void dtpAu_EditValueChanged(object sender, EventArgs e)
        {
            if (rdnTransactionDuJour.Checked) dtpDu.DateTime = dtpAu.DateTime;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            string sMessage;
            // The message language follows Langue.IsAnglais().
            if (Langue.IsAnglais())
                sMessage = "You can change the order of groups and subgroups by dragging & dropping the group to the desired position within the \"Groups included in the report\".";
            else
                sMessage = "Vous pouvez modifier l'ordre des groupes et sous groupes en glissant & déposant le groupe à la position souhaitée à l'intérieur des « Groupes inclus dans le rapport ».";

            MessageBox.Show(sMessage, "Attention");
        }
    }
}
