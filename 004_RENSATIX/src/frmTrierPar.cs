/*
 * Lets the user pick a report's sort column and direction, then hands the choice back in
 * SortedResultUser. The column list comes from the enum type passed in, labelled by a matching
 * static method on Usager.RapportColonne when one exists, and sorted by label. Confirm replaces
 * SortedResultUser with the new choice, while Cancel leaves the sort received from the caller in
 * place.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    /// <summary>
    /// Choix de la colonne et du sens du tri d'un rapport; SortedResultUser garde le tri reçu si
    /// l'usager annule.
    /// </summary>
    public partial class frmTrierPar : QRibbonForm
    {
        /// <summary>
        /// Pairs a direction with a column value; Column holds an enum value of the type given to
        /// the form, stored as object.
        /// </summary>
        public class SortedResult
        {
            public SortOrder SortOrder { get; set; }
            public object Column { get; set; }

            public SortedResult(SortOrder sortOrder, object column)
            {
                SortOrder = sortOrder;
                Column = column;
            }

            /// <summary>
            /// Any order other than Ascending, including None, is reported as descending.
            /// </summary>
            public string SortOrderToString()
            {
                if (SortOrder == SortOrder.Ascending)
                    return Langue.IsAnglais() ? "Ascending" : "Croissant";
                return Langue.IsAnglais() ? "Descending" : "Décroissant";
            }
        }

        /// <summary>
        /// Starts as the sort passed in, which may be null, and is replaced only by Confirm.
        /// </summary>
        public SortedResult SortedResultUser;

        public frmTrierPar(SortedResult sortedResult, Type typeColonne)
        {
            InitializeComponent();
            SortedResultUser = sortedResult;
            if (Langue.IsAnglais())
            {
                Text = qRibbonCaption1.Text = "Sort by";
                qitmAnnuler.Title = "Cancel";
                qitmConfirmer.Title = "Confirm";
                rbCroissant.Text = "Ascending";
                rbDecroissant.Text = "Descending";
            }
            // Le libellé de chaque colonne vient de Usager.RapportColonne.<Enum>ToString.
            var libelle = typeof(Entites.Usager.RapportColonne).GetMethod(typeColonne.Name + "ToString", new[] { typeColonne });
            // Each item is a KeyValuePair: the list shows Value, the label, and SelectedValue
            // returns Key, the enum value.
            cmbColonne.DisplayMember = "Value";
            cmbColonne.ValueMember = "Key";
            // Example: for an enum type X, the lookup is a static method XToString(X); if it is
            // absent, the label is the enum name from ToString. Invoke gets a null target because
            // the method is static.
            cmbColonne.DataSource = Enum.GetValues(typeColonne).Cast<object>()
                .Select(v => new System.Collections.Generic.KeyValuePair<object, string>(v, libelle != null ? (string)libelle.Invoke(null, new[] { v }) : v.ToString()))
                .OrderBy(p => p.Value).ToList();
            if (sortedResult != null)
            {
                // Selection is found by matching Key. Ascending is already checked by default, so
                // only the descending case needs to be set here.
                cmbColonne.SelectedValue = sortedResult.Column;
                rbDecroissant.Checked = sortedResult.SortOrder == SortOrder.Descending;
            }
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // With no column selected, Confirm does nothing and the dialog stays open.
            if (cmbColonne.SelectedValue == null) return;
            SortedResultUser = new SortedResult(rbDecroissant.Checked ? SortOrder.Descending : SortOrder.Ascending, cmbColonne.SelectedValue);
            Close();
        }
    }
}
