/*
 * Prints an inventory list with user-chosen columns. Every column is laid out first, the ones the
 * user did not pick are then removed, and the list is bound last. In portrait, the layout is
 * narrowed through the shared template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Inventaire
{
    public partial class XtraListeInventaire2 : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraListeInventaire2(ReportHeader header, List<Entites.Usager.RapportColonne.ListeInventaire> colonnes, List<frmRechercheInv3Impression.IMP> lst, int? idSuccursale, bool paysage)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // This replaces the landscape setting fixed at design time, so the orientation always
            // follows the caller.
            Landscape = paysage;
            // The width is adjusted only for portrait, and this happens before any column is
            // removed.
            if (!paysage) Gabarit.AjusterLargeur(this);
            // Only the columns the user checked stay.
            foreach (Entites.Usager.RapportColonne.ListeInventaire colonne in Enum.GetValues(typeof(Entites.Usager.RapportColonne.ListeInventaire)))
                if (!colonnes.Contains(colonne))
                    Gabarit.RetirerColonnes(this, colonne.ToString());
            DataSource = lst;
        }
    }
}
