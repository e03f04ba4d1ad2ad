/*
 * Orders ListView rows by the contents of one column, for use as a ListView's item sorter. Compare
 * reads the sub-item at SortColumn on both rows, compares their Tag values when both have one and
 * their Text otherwise, and then applies Order. Both settings are public properties, so the caller
 * sets them before each sort.
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.IO.Ports;


namespace RENSATIX.Entites
{
    public class ColumnSorter : IComparer
    {
        #region Variables locales
        private int sortColumn;
        private SortOrder sortOrder;
        private System.Collections.Comparer listViewItemComparer;
        #endregion

        #region Propriétés
        public int SortColumn { get { return sortColumn; } set { sortColumn = value; } }
        public SortOrder Order { get { return sortOrder; } set { sortOrder = value; } }
        #endregion

        #region Constructeur et méthode
        public ColumnSorter()
        {
            sortColumn = 0;
            sortOrder = SortOrder.None;
            // Culture-aware comparer: strings compare by the current UI culture's rules, and other
            // values through their own IComparable.
            listViewItemComparer = new Comparer(System.Globalization.CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Returns a negative, zero or positive value. Any exception gives 0, so the pair counts as
        /// equal: a non-ListViewItem argument, a SortColumn past a row's sub-items, or Tags that
        /// can't be compared with each other.
        /// </summary>
        public int Compare(object x, object y)
        {
            try
            {
                ListViewItem l = (ListViewItem)x;
                ListViewItem p = (ListViewItem)y;
                int comparisonResult = 0;

                // Tag lets a column sort by its real value (a number or date) instead of its text,
                // where "10" would come before "9". A row with no Tag in this column makes both
                // rows compare by Text.
                if(l.SubItems[sortColumn].Tag != null && p.SubItems[sortColumn].Tag != null)
                {
                    comparisonResult = listViewItemComparer.Compare(l.SubItems[sortColumn].Tag, p.SubItems[sortColumn].Tag);

                }
                else
                {
                    comparisonResult = listViewItemComparer.Compare(l.SubItems[sortColumn].Text, p.SubItems[sortColumn].Text);
                }

                
                // With Order at None, every pair compares equal, which leaves the rows unsorted.
                if (sortOrder == SortOrder.Ascending)
                    return comparisonResult;
                else if (sortOrder == SortOrder.Descending)
                    return (-comparisonResult);
                else
                    return 0;
            }
            catch
            {
                // Return '0' to indicate they are equal
                return 0;
            }
        }

        #endregion
    }
}
