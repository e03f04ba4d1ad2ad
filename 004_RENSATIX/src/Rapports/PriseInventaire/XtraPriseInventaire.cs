/*
 * Prints an inventory count list. When the caller turns them off, the category and dye-lot columns
 * are dropped before the list is bound as data.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.PriseInventaire
{
    public partial class XtraPriseInventaire : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraPriseInventaire(ReportHeader header, List<frmRapportInventaire.PriseInventaire> lst, bool colonneCategorie, bool colonneLotTeinture)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // The name part shared by the header, detail and total cells (hCategorie, cCategorie,
            // tCategorie) selects the column to drop.
            if (!colonneCategorie)
                Gabarit.RetirerColonnes(this, "Categorie");
            if (!colonneLotTeinture)
                Gabarit.RetirerColonnes(this, "LotTeinture");
            DataSource = lst;
        }
    }
}
