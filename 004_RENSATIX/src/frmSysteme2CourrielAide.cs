using System.Drawing;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Fenêtre d'aide vide de la configuration du courriel (le texte d'aide d'origine n'est pas connu).
    public class frmSysteme2CourrielAide : QRibbonForm
    {
        public frmSysteme2CourrielAide(bool hoteSmtp, bool authentificationModerne)
        {
            Name = "frmSysteme2CourrielAide";
            Text = Langue.IsAnglais() ? "Help" : "Aide";
            ClientSize = new Size(500, 400);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        }
    }
}
