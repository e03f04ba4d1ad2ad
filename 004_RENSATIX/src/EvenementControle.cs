/*
 * Turns the Enter key into a Tab keystroke in a WinForms form: each registration overload attaches
 * the same KeyDown handler to the given controls and skips nulls, and that handler sends Tab when
 * Return is pressed.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENSATIX
{
    class EvenementControle
    {
        private Form parent;

        public EvenementControle(Form parent)
        {
            this.parent = parent;    
        }

        public void ActiverEntree(params Control[] ctrls)
        {
            // Registering a control twice attaches the handler twice, so one Enter press then
            // sends two Tabs.
            foreach (Control c in ctrls)
            {
                if(c != null)
                    c.KeyDown += EvenementEntree;
            }
        }

        public void ActiverEntreeTextBox(List<Control> ctrls)
        {
            foreach (Control c in ctrls)
            {
                if (c != null)
                    c.KeyDown += EvenementEntree;
            }
        }

        public void ActiverEntree(Control ctrl)
        {
            // A null control is skipped, as in the group overloads (frmClient passes a ribbon item's EditValue, null until it is set).
            if (ctrl != null)
                ctrl.KeyDown += EvenementEntree;
        }

        private void EvenementEntree(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                if (sender is Control)
                {
                    // SendKeys sends to the active application rather than to sender, so focus
                    // advances one tab stop.
                    SendKeys.Send("{tab}");
                }
            }

        }
    }
}
