/*
 * Lets the user pick a transaction type: the constructor adds one button per type, a click stores
 * that type in TypeTransaction and closes the form, and closing any other way leaves it null.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using Type = RENSATIX.Entites.Transaction.TypeDeTransaction;

namespace RENSATIX
{
    // Choix du type de la nouvelle transaction (soumission, bon de vente ou facture directe) ; null si annulé.
    public partial class frmChoixTransaction : QRibbonForm
    {
        public Type? TypeTransaction { get; private set; }

        public frmChoixTransaction()
        {
            InitializeComponent();
            if (Langue.IsAnglais()) { Text = "New transaction"; btnAnnuler.Text = "Cancel"; }
            int y = 12;
            // Buttons are stacked 36 pixels apart from y 12, so they land at 12, 48 and 84, each
            // 30 high.
            foreach (var t in new[] { Type.soumission, Type.bonDeVente, Type.factureDirecte })
            {
                var b = new Button { Location = new System.Drawing.Point(12, y), Size = new System.Drawing.Size(200, 30), Text = Entites.Transaction.TypeTransactionToString(t), Tag = t };
                // The type is read back from the clicked button's Tag.
                b.Click += (s, e) => { TypeTransaction = (Type)((Button)s).Tag; Close(); };
                Controls.Add(b);
                y += 36;
            }
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
