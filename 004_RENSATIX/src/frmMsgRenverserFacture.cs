using System;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmMsgRenverserFacture : QRibbonForm
    {
        public enum Action { annule, renverser, renverserEtCopier }
        public Action ActionPosee { get; private set; }
        // Client de la nouvelle facture quand la facture renversée est copiée.
        public Comptabilite.Client ClientSelectionne { get; private set; }

        public frmMsgRenverserFacture(string numeroFacture)
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = "Reverse invoice";
                lblMessage.Text = string.Format("Invoice {0} will be reversed by a credit note. Do you also want to copy it to a new invoice for a customer?", numeroFacture);
                btnRenverser.Text = "Reverse"; btnRenverserEtCopier.Text = "Reverse and copy"; btnAnnuler.Text = "Cancel";
            }
            else
                lblMessage.Text = string.Format("La facture {0} sera renversée par une note de crédit. Voulez-vous aussi la copier sur une nouvelle facture pour un client ?", numeroFacture);
        }

        private void btnRenverser_Click(object sender, EventArgs e) { ActionPosee = Action.renverser; Close(); }

        private void btnRenverserEtCopier_Click(object sender, EventArgs e)
        {
            var frm = new Comptabilite.frmRechercheClient();
            frm.ShowDialog();
            if (frm.ClientSelectionne == null) return;
            ClientSelectionne = frm.ClientSelectionne;
            ActionPosee = Action.renverserEtCopier;
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) { ActionPosee = Action.annule; Close(); }
    }
}
