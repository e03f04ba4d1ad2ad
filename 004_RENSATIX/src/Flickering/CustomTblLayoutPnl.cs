/*
 * Table layout panel that does all its painting, double-buffered, to reduce redraw flicker.
 */
using System.Windows.Forms;

namespace RENSATIX.Flickering
{
 class CustomTblLayoutPnl : TableLayoutPanel
    {
   public CustomTblLayoutPnl() : base()
    {
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
    }
    }
}
