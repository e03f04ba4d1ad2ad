/*
 * Hooks KeyDown on each given control so that Enter sends a Tab keystroke, which moves focus to
 * the next control in tab order. Null entries are skipped.
 */
using System.Windows.Forms;

namespace ShopifySync
{
    // La touche Entrée passe au contrôle suivant, comme RENSATIX.EvenementControle.
    class EvenementControle
    {
        private Form parent;

        public EvenementControle(Form parent)
        {
            this.parent = parent;
        }

        public void ActiverEntree(Control[] ctrls)
        {
            foreach (Control c in ctrls)
            {
                if (c != null)
                    c.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Return) SendKeys.Send("{tab}"); };
            }
        }
    }
}
