/*
 * Sets up a purchases report over a list of Achat rows and puts a filter line in pParam built from
 * the category and product bounds. Callers then shape it: DisableAllGroups removes the seven group
 * headers, and EnableGroupHeader adds chosen ones back by index. AdjustGroupHeaderLevel renumbers
 * them, and SetLayoutProvision or SetLayoutAchat removes columns. SetLayoutAchat reads
 * groupeParProduit, so that flag must be set before it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Gestion
{
    public partial class XtraProvision : DevExpress.XtraReports.UI.XtraReport
    {
        public enum Rapport { provision, achat }

        public bool groupeParProduit;

        public XtraProvision(ReportHeader header, List<Achat> lst, int idSuccursale, bool filtreFournisseur, string categorieDe, string categorieA, string produitDe, string produitA, Rapport rapport)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            List<string> filtres = new List<string>();
            // A range is shown when either bound is non-blank, and a missing bound prints as
            // empty; for example, categorieDe "A" alone gives "Category: A - ".
            if (!string.IsNullOrWhiteSpace(categorieDe) || !string.IsNullOrWhiteSpace(categorieA))
                filtres.Add((Langue.IsAnglais() ? "Category: " : "Catégorie : ") + categorieDe + " - " + categorieA);
            if (!string.IsNullOrWhiteSpace(produitDe) || !string.IsNullOrWhiteSpace(produitA))
                filtres.Add((Langue.IsAnglais() ? "Product: " : "Produit : ") + produitDe + " - " + produitA);
            // pParam keeps its default when there is no filter; two filters are joined with three
            // spaces.
            if (filtres.Count > 0)
                pParam.Value = string.Join("   ", filtres);
            DataSource = lst;
        }

        /// <summary>
        /// Builds a new array on each access, but it always holds the same band objects; its index
        /// order is the id that the methods below take.
        /// </summary>
        public DevExpress.XtraReports.UI.GroupHeaderBand[] Groupes => new[] { GroupHeaderAucun, GroupHeaderAnnee, GroupHeaderMois, GroupHeaderSemaine, GroupHeaderFournisseur, GroupHeaderCategorie, GroupHeaderProduit };

        public void DisableAllGroups()
        {
            foreach (DevExpress.XtraReports.UI.GroupHeaderBand groupe in Groupes)
                Bands.Remove(groupe);
        }

        // 0 none, 1 year, 2 month, 3 week, 4 supplier, 5 category, 6 product.
        public void EnableGroupHeader(int id)
        {
            // Ids outside 0 to 6 are ignored instead of throwing.
            if (id >= 0 && id < Groupes.Length)
                Bands.Add(Groupes[id]);
        }

        public void EnableGroupHeaderPageBreak(int id)
        {
            if (id >= 0 && id < Groupes.Length)
                Groupes[id].PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
        }

        public void AdjustGroupHeaderLevel(int nombreGroupes)
        {
            Gabarit.NumeroterGroupes(this);
        }

        public void DisableAucunFooter()
        {
            Bands.Remove(ReportFooter);
        }

        public void SetLayoutProvision()
        {
            Gabarit.RetirerColonnes(this, Groupes, "Qte", "UM");
        }

        public void SetLayoutAchat()
        {
            // Quantities of different products do not add up: they stay only when grouped by product.
            Gabarit.RetirerColonnes(this, Groupes, "Provision", "Comptabilise");
            if (!groupeParProduit)
                Gabarit.RetirerColonnes(this, Groupes, "Qte", "UM");
        }
    }
}
