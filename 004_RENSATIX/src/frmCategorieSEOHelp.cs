using System.Drawing;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Fenêtre d'aide vide (le texte d'aide d'origine n'est pas connu).
    public class frmCategorieSEOHelp : QRibbonForm
    {
        public frmCategorieSEOHelp()
        {
            Name = "frmCategorieSEOHelp";
            Text = Langue.IsAnglais() ? "Help" : "Aide";
            ClientSize = new Size(500, 400);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        }
    }
}
