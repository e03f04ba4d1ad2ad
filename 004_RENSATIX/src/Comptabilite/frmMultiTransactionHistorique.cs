using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.Comptabilite
{
    // Historique (suivi) d'une multi-transaction : date, usager, action, valeur et montants.
    public partial class frmMultiTransactionHistorique : QRibbonForm
    {
        public frmMultiTransactionHistorique(int idMultiTransaction, int reference)
        {
            InitializeComponent();
            bool an = Langue.IsAnglais();
            Text = (an ? "History - " : "Historique - ") + reference;
            if (an) { ColUsager.HeaderText = "User"; ColSuccursale.HeaderText = "Branch"; ColProduit.HeaderText = "Product"; ColValeur.HeaderText = "Value"; ColSousTotal.HeaderText = "Subtotal"; ColTotalPaye.HeaderText = "Total paid"; }
            using (var cnx = new RENSATIX.Connexion(true))
            {
                var cmd = cnx.MySqlCommande;
                cmd.Connection.Open();
                foreach (var s in Entites.Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetHistoriqueDeLaTransaction(cmd, idMultiTransaction, reference, null, null, -1, null, null))
                    dgvHistorique.Rows.Add(s.Date, s.Usager, s.Succursale, s.ActionPoser, s.CodeProduit + " " + s.Produit, s.NouvelleValeur, s.SousTotal.ToString("C"), s.TotalPaye.ToString("C"));
                cmd.Connection.Close();
            }
        }
    }
}
