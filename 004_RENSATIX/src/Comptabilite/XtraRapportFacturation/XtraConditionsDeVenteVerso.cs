/*
 * Defines the back-side conditions page, holding a single rich-text box in its detail band. The
 * box and the band are exposed through the getters because the designer fields stay private.
 */
using System;

namespace RENSATIX.Comptabilite.XtraRapportFacturation
{
    public partial class XtraConditionsDeVenteVerso : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraConditionsDeVenteVerso(bool modele)
        {
            InitializeComponent();
        }

        public DevExpress.XtraReports.UI.XRRichText GetRichTextBox()
        {
            return rtfConditions;
        }

        public DevExpress.XtraReports.UI.DetailBand GetDetail()
        {
            return Detail;
        }
    }
}
