/*
 * Fills a transfer label report with a transfer's number, date and comment, and titles it in
 * English or French.
 */
using System;
using RENSATIX.Entites;

namespace RENSATIX.Impression
{
    public partial class XtraEtiquetteTransfert : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraEtiquetteTransfert(Transfert transfert, bool anglais)
        {
            InitializeComponent();
            lblTitre.Text = anglais ? "TRANSFER" : "TRANSFERT";
            lblNumero.Text = transfert.Numero;
            // The yyyy-MM-dd pattern keeps the date the same whatever the language flag.
            lblDate.Text = transfert.Date.ToString("yyyy-MM-dd");
            lblCommentaire.Text = transfert.Commentaire;
            DisplayName = transfert.Numero;
        }
    }
}
