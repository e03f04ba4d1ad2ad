/*
 * Prints an English cheque. The report header carries the payment date, cheque number, payee,
 * amount, address, comment and payment number. The detail lists each paid invoice with its
 * payment, discount and their sum, and the report footer totals them. All values come from the
 * passed Cheque and invoice list.
 */
using System.Collections.Generic;
using System.IO;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur.Cheque
{
    public partial class XtraChequeAn : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraChequeAn(bool modele)
        {
            InitializeComponent();
        }

        public XtraChequeAn(List<FacturePayeeAn> lst, int decalageX, int decalageY, int nombreCopies, XtraRapportComptabilite.Cheque.Cheque cheque, byte[] fichier = null)
        {
            InitializeComponent();
            // A stored template replaces the default layout.
            if (fichier != null)
                using (MemoryStream stream = new MemoryStream(fichier))
                    LoadLayoutFromXml(stream);
            // The offsets are applied after any stored layout loads, so they shift that layout's
            // margins; for example, a left margin of 100 with decalageX 5 becomes 105.
            Margins = new DevExpress.Drawing.DXMargins(Margins.Left + decalageX, Margins.Right, Margins.Top + decalageY, Margins.Bottom);
            lblDate.Text = cheque.DatePaiement.ToString("yyyy-MM-dd");
            lblNumeroCheque.Text = cheque.NumeroCheque;
            lblBeneficiaire.Text = cheque.Beneficiaire;
            // Formatted as currency with two decimals in the current culture.
            lblMontant.Text = cheque.TotalCheque.ToString("c2");
            lblAdresse.Text = cheque.Adresse;
            lblVille.Text = cheque.VilleProvinceCodePostal;
            lblCommentaire.Text = cheque.Commentaire;
            lblNumeroPaiement.Text = cheque.NumeroPaiement;
            DisplayName = cheque.NumeroCheque;
            DataSource = lst;
        }
    }
}
