/*
 * Defines a sales-conditions page whose only content is one rich-text box in the detail band.
 * Because those designer fields are private, callers reach the box and the band through the two
 * getters.
 */
using System;

namespace RENSATIX.Comptabilite.XtraRapportFacturation
{
    public partial class XtraConditionsDeVente : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraConditionsDeVente(bool modele)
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
