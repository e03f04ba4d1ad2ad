/*
 * Panel that paints itself, double-buffered and in one pass, to reduce flicker.
 */
using System.Windows.Forms;

namespace RENSATIX.Flickering
{
 class CustomPanel : Panel
    {
   public CustomPanel() : base()
    {
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
    }
    }
}
