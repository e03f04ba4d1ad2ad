/*
 * Sets the look and behaviour of every grid in its constructor. It gives blue headers, an
 * alternating row colour, borderless cells and no row headers. Selection is one full row at a
 * time, and Tab never stops on the grid. Rows size to their content and the user cannot resize
 * them. Painting is double-buffered.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ShopifySync
{
    // Grille aux couleurs de Rensatix, comme RENSATIX.CustomCtrl.CustomDataGridView.
    class CustomDataGridView : DataGridView
    {
        public CustomDataGridView()
        {
            // Must be false, or the system visual style draws the headers and ignores the colours
            // set on the next line.
            EnableHeadersVisualStyles = false;
            ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft, BackColor = Color.FromArgb(22, 165, 220), Font = new Font("Microsoft Sans Serif", 9F),
                ForeColor = SystemColors.Window, SelectionBackColor = SystemColors.Highlight, SelectionForeColor = SystemColors.HighlightText, WrapMode = DataGridViewTriState.False
            };
            AllowUserToResizeRows = false;
            AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle { BackColor = SystemColors.GradientInactiveCaption };
            // Selected cells use the plain control colours instead of the highlight colours.
            DefaultCellStyle.SelectionBackColor = SystemColors.Control;
            DefaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            BackgroundColor = SystemColors.ButtonHighlight;
            BorderStyle = BorderStyle.None;
            CellBorderStyle = DataGridViewCellBorderStyle.None;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            GridColor = SystemColors.ButtonHighlight;
            MultiSelect = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            TabStop = false;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
