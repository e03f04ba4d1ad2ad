// Flèche de tri dans l'en-tête d'une ListView (écrite d'après ses appelants ; ajoutée au texte de la colonne).
using System.Windows.Forms;

namespace RENSATIX
{
    public static class ListViewExtensions
    {
        public static void SetSortIcon(this ListView listView, int columnIndex, SortOrder order)
        {
            foreach (ColumnHeader col in listView.Columns)
            {
                string texte = col.Text.TrimEnd('▲', '▼').TrimEnd();
                if (col.Index == columnIndex && order != SortOrder.None)
                    texte += order == SortOrder.Ascending ? " ▲" : " ▼";
                col.Text = texte;
            }
        }
    }
}
