/*
 * Adds sorting to BindingList so a bound grid can sort by a column. ApplySortCore reorders the
 * underlying list in place and records the property and direction, which the grid reads back
 * through the Core properties.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RENSATIX
{
    /// <summary>
    /// BindingList que les colonnes d'une grille peuvent trier (clic sur l'entête).
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool estTrie;
        private ListSortDirection direction;
        private PropertyDescriptor propriete;

        public SortableBindingList() { }

        public SortableBindingList(IEnumerable<T> liste) : base(liste.ToList()) { }

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => estTrie;
        protected override ListSortDirection SortDirectionCore => direction;
        protected override PropertyDescriptor SortPropertyCore => propriete;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection dir)
        {
            List<T> items = (List<T>)Items;
            Comparer<object> comparateur = Comparer<object>.Default;
            // Descending multiplies each comparison by -1. Comparer<object>.Default puts nulls
            // first in ascending order and throws on values that are not comparable, and List.Sort
            // does not keep the order of equal values.
            items.Sort((a, b) => (dir == ListSortDirection.Ascending ? 1 : -1) * comparateur.Compare(prop.GetValue(a), prop.GetValue(b)));
            propriete = prop;
            direction = dir;
            estTrie = true;
            // A Reset with index -1 makes bound controls reload every row.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // The items keep their last sorted order; only the sort state is cleared.
            estTrie = false;
            propriete = null;
        }
    }
}
