using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;

namespace RENSATIX
{
    // Recherche des commandes poseur d'une transaction : la commande choisie est rendue dans CommandeSelectionnee.
    public partial class frmRechercheCommandePoseur : QRibbonForm
    {
        public CommandePoseur CommandeSelectionnee { get; private set; }

        public frmRechercheCommandePoseur(int idTransaction)
        {
            InitializeComponent();
            if (Langue.IsAnglais()) { Text = "Installer orders"; btnSelectionner.Text = "Select"; btnAnnuler.Text = "Cancel"; }
            foreach (var c in Singleton.GetInstance.GetDatabase.GetCommandePoseur.GetLstcommandePoseurPourRecherche(idTransaction))
                dgvCommandes.Rows[dgvCommandes.Rows.Add(c.Numero, c.Fournisseur, c.DateLivraison.ToShortDateString(), c.DebutTravaux?.ToShortDateString(), c.FinTravaux?.ToShortDateString())].Tag = c;
        }

        private void btnSelectionner_Click(object sender, EventArgs e)
        {
            if (dgvCommandes.CurrentRow?.Tag == null) return;
            CommandeSelectionnee = (CommandePoseur)dgvCommandes.CurrentRow.Tag;
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
