/*
 * Binds a combo box to one of two singleton lists of TypeEntite: buildings for typeDeVente,
 * transfer statuses otherwise. Each entry shows its description in the user's language and uses
 * its Id as the value. The caller checks Annuler, which stays true until a choice is confirmed,
 * before it reads IdSelectionne.
 */
using System;
using System.Collections.Generic;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Choix d'un type de vente (bâtiment) ou d'un statut de transfert dans une liste.
    public partial class frmSelectionnerTypeDeVente : QRibbonForm
    {
        public enum Selection { typeDeVente, statutTransfert }
        public bool Annuler { get; private set; } = true;
        public int IdSelectionne { get; private set; }

        public frmSelectionnerTypeDeVente(Selection selection)
        {
            InitializeComponent();
            bool an = Langue.IsAnglais();
            // Any value other than typeDeVente selects the transfer-status list.
            List<Entites.TypeEntite> lst = selection == Selection.typeDeVente ? Entites.Singleton.GetInstance.LstBatiments : Entites.Singleton.GetInstance.LstStatutTransfert;
            // DisplayMember and ValueMember name TypeEntite properties, so both are set before
            // DataSource binds the list.
            cmbChoix.DisplayMember = an ? "DescriptionAn" : "DescriptionFr";
            cmbChoix.ValueMember = "Id";
            cmbChoix.DataSource = lst;
            if (selection == Selection.typeDeVente)
                Text = lblChoix.Text = an ? "Sale type" : "Type de vente";
            else
                Text = lblChoix.Text = an ? "Transfer status" : "Statut du transfert";
            if (an) { btnSelectionner.Text = "Select"; btnAnnuler.Text = "Cancel"; }
        }

        private void btnSelectionner_Click(object sender, EventArgs e)
        {
            // An empty list leaves SelectedValue null, so the button then does nothing, the form
            // stays open and Annuler stays true.
            if (cmbChoix.SelectedValue == null) return;
            IdSelectionne = (int)cmbChoix.SelectedValue;
            Annuler = false;
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
