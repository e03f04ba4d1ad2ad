/*
 * Dialog that collects a trimmed note in NoteProduit; only OK sets it, so any other way of closing
 * leaves it empty.
 */
using System;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Saisie de la note d'un produit de soumission; vide si l'usager annule.
    public partial class frmAjouterNote : QRibbonForm
    {
        public string NoteProduit { get; private set; } = string.Empty;

        public frmAjouterNote()
        {
            InitializeComponent();
            // English labels must come after InitializeComponent, which creates the controls.
            if (Langue.IsAnglais()) { Text = "Add a note"; btnOk.Text = "OK"; btnAnnuler.Text = "Cancel"; }
        }

        /// <summary>
        /// A whitespace-only note trims to empty, the same result as cancelling.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) { NoteProduit = txtNote.Text.Trim(); Close(); }
        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
