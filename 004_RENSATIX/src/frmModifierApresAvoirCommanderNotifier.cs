using System;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using DemandeCommande = RENSATIX.Entites.Transaction.DemandeCommande;

namespace RENSATIX
{
    // Confirmation d'une demande de modification d'une ligne déjà commandée : écrit la demande pour le bureau des commandes ; Notifier dit si elle est partie.
    public partial class frmModifierApresAvoirCommanderNotifier : QRibbonForm
    {
        public bool Notifier { get; private set; }
        private readonly Transaction.Detail dtlTransac;
        private readonly decimal quantite;
        private readonly DemandeCommande.DemandeModification modification;

        public frmModifierApresAvoirCommanderNotifier(string message, Transaction.Detail dtlTransac, decimal quantite, DemandeCommande.DemandeModification modification)
        {
            InitializeComponent();
            this.dtlTransac = dtlTransac; this.quantite = quantite; this.modification = modification;
            lblMessage.Text = message;
            if (Langue.IsAnglais()) { Text = "Order desk"; lblCommentaire.Text = "Comment"; btnConfirmer.Text = "Confirm"; btnAnnuler.Text = "Cancel"; }
        }

        private void btnConfirmer_Click(object sender, EventArgs e)
        {
            var demande = new DemandeCommande(0, DateTime.Now, DateTime.Now, txtCommentaire.Text.Trim(), dtlTransac.IdTransaction, modification);
            demande.Insert();
            new DemandeCommande.Detail(demande.IdDemande, dtlTransac.IdLigneTransaction, quantite, txtCommentaire.Text.Trim(), false, Transaction.Detail.Statut.aCommander).Insert();
            Notifier = true;
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
