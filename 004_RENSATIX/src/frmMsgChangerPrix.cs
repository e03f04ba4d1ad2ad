using System;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmMsgChangerPrix : QRibbonForm
    {
        public enum Action { annuler, remplacerPrix, garderPrix }
        public Action ActionSelectionnee { get; private set; }

        public frmMsgChangerPrix()
        {
            InitializeComponent();
            if (Langue.IsAnglais())
            {
                Text = "Price";
                lblMessage.Text = "The price of the product differs from the price of the line. Do you want to replace the price of the line or keep it?";
                btnRemplacer.Text = "Replace price"; btnGarder.Text = "Keep price";
            }
        }

        private void btnRemplacer_Click(object sender, EventArgs e) { ActionSelectionnee = Action.remplacerPrix; Close(); }
        private void btnGarder_Click(object sender, EventArgs e) { ActionSelectionnee = Action.garderPrix; Close(); }
    }
}
