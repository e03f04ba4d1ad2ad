using System;
using System.Windows.Forms;

namespace ControlesRensatix
{
    /// <summary>
    /// Zone de texte qui ne déclenche TextChanged qu'une fois la saisie arrêtée pendant une
    /// demi-seconde.
    /// </summary>
    public class DelayTextBox : TextBox
    {
        readonly Timer minuterie = new Timer();
        EventArgs dernier;

        public DelayTextBox()
        {
            minuterie.Interval = 500;
            minuterie.Tick += (s, e) => { minuterie.Stop(); base.OnTextChanged(dernier); };
        }

        protected override void OnTextChanged(EventArgs e)
        {
            dernier = e;
            minuterie.Stop();
            minuterie.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                minuterie.Dispose();
            base.Dispose(disposing);
        }
    }
}
