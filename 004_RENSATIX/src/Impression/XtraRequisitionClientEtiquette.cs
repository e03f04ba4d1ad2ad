/*
 * Fills a return label from a supplier requisition with its number, four ship-to lines, carrier
 * and product count, in English or French.
 */
using System;
using RENSATIX.Entites;

namespace RENSATIX.Impression
{
    public partial class XtraRequisitionClientEtiquette : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraRequisitionClientEtiquette(RequisitionFournisseur requisition, int nombreProduits, bool anglais)
        {
            InitializeComponent();
            lblTitre.Text = (anglais ? "RETURN # " : "RETOUR # ") + requisition.Numero;
            // Null ship-to lines become empty lines rather than being skipped.
            lblExpedieA.Text = string.Join(Environment.NewLine, new[] { requisition.ExpedieA1, requisition.ExpedieA2, requisition.ExpedieA3, requisition.ExpedieA4 });
            lblTransporteur.Text = requisition.Transporteur;
            lblNombre.Text = (anglais ? "Products: " : "Produits : ") + nombreProduits;
            DisplayName = requisition.Numero.ToString();
        }
    }
}
