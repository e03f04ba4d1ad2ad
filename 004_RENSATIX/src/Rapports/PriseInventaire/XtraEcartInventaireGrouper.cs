/*
 * Prints inventory discrepancies with one label column whose expression follows the chosen
 * grouping. Quantity and dollar gaps are totalled over the whole report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.PriseInventaire
{
    public partial class XtraEcartInventaireGrouper : DevExpress.XtraReports.UI.XtraReport
    {
        public enum GrouperPar { categorie, um, fournisseur, umFournisseur }

        public XtraEcartInventaireGrouper(ReportHeader header, List<frmRapportInventaire.EcartInventaire> lst, GrouperPar grouperPar)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // Any value other than the first three takes the combined form, so supplier "A" with
            // unit "kg" prints "A - kg".
            string expression = grouperPar == GrouperPar.categorie ? "[DescriptionFrCat]" : grouperPar == GrouperPar.um ? "[UM]" : grouperPar == GrouperPar.fournisseur ? "[Fournisseur]" : "[Fournisseur] + ' - ' + [UM]";
            cGroupe.ExpressionBindings[0].Expression = expression;
            DataSource = lst;
        }
    }
}
