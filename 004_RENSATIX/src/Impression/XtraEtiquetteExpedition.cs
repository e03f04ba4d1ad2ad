/*
 * Fills a shipping label report from a delivery and its order, with English or French text chosen
 * by the anglais flag.
 */
using System;
using RENSATIX.Entites;

namespace RENSATIX.Impression
{
    public partial class XtraEtiquetteExpedition : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraEtiquetteExpedition(Livraisons livraison, Transaction transaction, decimal nombrePalettes, bool anglais, int idSuccursale, string database = null, string address = null)
        {
            InitializeComponent();
            lblTitre.Text = anglais ? "SHIPPING LABEL" : "ÉTIQUETTE D'EXPÉDITION";
            // Null address lines are joined as empty strings, so the four-line block keeps its
            // blank lines.
            lblExpedieA.Text = string.Join(Environment.NewLine, new[] { transaction.ExpedieA1, transaction.ExpedieA2, transaction.ExpedieA3, transaction.ExpedieA4 });
            lblReference.Text = (anglais ? "Order: " : "Commande : ") + transaction.Reference + "   " + (anglais ? "Delivery: " : "Livraison : ") + livraison.Numero;
            lblDate.Text = livraison.Date.ToString("yyyy-MM-dd");
            // A count of zero or less leaves the label blank; "0.##" prints 2.50 as 2.5 and 3 as
            // 3.
            lblPalettes.Text = nombrePalettes > 0 ? (anglais ? "Pallets: " : "Palettes : ") + nombrePalettes.ToString("0.##") : "";
            lblCommentaire.Text = livraison.Commentaire;
            DisplayName = livraison.Numero;
        }
    }
}
