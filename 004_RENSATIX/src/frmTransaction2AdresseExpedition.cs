/*
 * Lists the client's shipping addresses in a grid, keeping each address object in its row's Tag.
 * Select copies the current row's object into adresseSelectionner and closes the form, while
 * Cancel only closes it, so after the form closes the caller reads that field and finds null when
 * nothing was chosen.
 */
using System;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using AdresseExpedition = RENSATIX.Comptabilite.Client.AdresseExpedition;

namespace RENSATIX
{
    // Choix d'une adresse d'expédition du client : celle choisie est rendue dans adresseSelectionner.
    public partial class frmTransaction2AdresseExpedition : QRibbonForm
    {
        /// <summary>
        /// Stays null unless Select ran with a current row that carries an address.
        /// </summary>
        public AdresseExpedition adresseSelectionner;

        public frmTransaction2AdresseExpedition(int idClient, int idTransaction = 0)
        {
            InitializeComponent();
            if (Langue.IsAnglais()) { Text = "Shipping addresses"; btnSelectionner.Text = "Select"; btnAnnuler.Text = "Cancel"; }
            // Rows.Add returns the new row's index, which is used right away to attach the address
            // object to that row.
            foreach (var a in Singleton.GetInstance.GetDatabase.GetClient.GetLstAdresseExpeditionPourAffichage(idClient))
                dgvAdresses.Rows[dgvAdresses.Rows.Add(a.Adresse, a.Ville, a.Province, a.CodePostal)].Tag = a;
        }

        private void btnSelectionner_Click(object sender, EventArgs e)
        {
            // With no current row or an untagged row, nothing is stored and the form stays open.
            if (dgvAdresses.CurrentRow?.Tag == null) return;
            adresseSelectionner = (AdresseExpedition)dgvAdresses.CurrentRow.Tag;
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
