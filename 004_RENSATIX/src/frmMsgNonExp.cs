using System;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmMsgNonExp : QRibbonForm
    {
        // Aucune livraison expédiée ne permet le retour de la ligne : le message nomme la transaction.
        public frmMsgNonExp(int idTransaction)
        {
            InitializeComponent();
            int reference = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(idTransaction);
            if (Langue.IsAnglais())
            {
                Text = "Not shipped";
                lblMessage.Text = string.Format("No shipped quantity that can be returned has been detected on transaction {0}. The delivery must be shipped before a return.", reference);
            }
            else
                lblMessage.Text = string.Format("Aucune quantité expédiée pouvant être retournée n'a été détectée sur la transaction {0}. La livraison doit être expédiée avant un retour.", reference);
        }
    }
}
