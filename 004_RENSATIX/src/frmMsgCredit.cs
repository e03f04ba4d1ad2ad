using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmMsgCredit : QRibbonForm
    {
        // Transaction à afficher à la place de l'originale; 0 = l'originale.
        public int IdTransactionSelectionne { get; private set; }

        // Oui = afficher la transaction retournée (DialogResult.Yes), Non = rester.
        public frmMsgCredit(int idFacture, int idClient, int idTransaction)
        {
            InitializeComponent();
            var facture = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParIdTransaction(idTransaction);
            string numero = facture != null ? facture.Numero : idFacture.ToString();
            if (Langue.IsAnglais())
            {
                Text = "Credit";
                lblMessage.Text = string.Format("The return of invoice {0} has been credited. Do you want to display the transaction?", numero);
                btnOui.Text = "Yes"; btnNon.Text = "No";
            }
            else
                lblMessage.Text = string.Format("Le retour de la facture {0} a été crédité. Voulez-vous afficher la transaction ?", numero);
        }
    }
}
