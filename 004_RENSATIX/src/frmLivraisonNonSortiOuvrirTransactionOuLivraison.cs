using System;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Demande quel document ouvrir pour une livraison : la transaction ou la livraison.
    public partial class frmLivraisonNonSortiOuvrirTransactionOuLivraison : QRibbonForm
    {
        public enum Choix { annuler, transaction, livraison }
        public Choix ChoixSelectionne { get; private set; }

        public frmLivraisonNonSortiOuvrirTransactionOuLivraison()
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = "Open"; lblMessage.Text = "Which document do you want to open?";
                btnTransaction.Text = "Transaction"; btnLivraison.Text = "Delivery"; btnAnnuler.Text = "Cancel";
            }
        }

        private void btnTransaction_Click(object sender, EventArgs e) { ChoixSelectionne = Choix.transaction; Close(); }
        private void btnLivraison_Click(object sender, EventArgs e) { ChoixSelectionne = Choix.livraison; Close(); }
        private void btnAnnuler_Click(object sender, EventArgs e) { ChoixSelectionne = Choix.annuler; Close(); }
    }
}
