/*
 * Builds a text bar chart from Achat rows. Rows are grouped on the Achat property picked by the
 * first group, and each group's provision or cost is summed. Each bar is then scaled against the
 * largest absolute sum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Gestion
{
    public partial class XtraProvisionGraph : DevExpress.XtraReports.UI.XtraReport
    {
        public enum Rapport { provision, achat }

        public bool GroupeParProduit { get; set; }

        public XtraProvisionGraph(ReportHeader header, List<Achat> lst, List<frmStatistiqueVente2.Group> groupes, Rapport rapport)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            frmStatistiqueVente2.Group groupe = groupes.FirstOrDefault();
            string[] champs = { "AucunGrouping", "Annee", "Mois", "Semaine", "Fournisseur", "Categorie", "Produit" };
            // IdGroup follows the same 0 to 6 order as the group headers; with no group, or too
            // large an id, all rows fall into one AucunGrouping group.
            string champ = groupes.Count > 0 && groupe.IdGroup < champs.Length ? champs[groupe.IdGroup] : "AucunGrouping";
            List<Barre> barres = lst.GroupBy(a => typeof(Achat).GetProperty(champ).GetValue(a))
                .Select(p => new Barre { Libelle = Convert.ToString(p.Key), Valeur = rapport == Rapport.provision ? p.Sum(a => a.Provision) : p.Sum(a => a.Cout) }).ToList();
            decimal maximum = barres.Count == 0 ? 0 : barres.Max(b => Math.Abs(b.Valeur));
            foreach (Barre barre in barres)
                barre.Graphique = new string('#', maximum == 0 ? 0 : (int)Math.Round(40 * Math.Abs(barre.Valeur) / maximum));
            hValeur.Text = rapport == Rapport.provision ? "Provision" : (Langue.IsAnglais() ? "Purchases" : "Achats");
            DataSource = barres;
        }

        public class Barre
        {
            public string Libelle { get; set; }
            public decimal Valeur { get; set; }
            public string Graphique { get; set; }
        }
    }
}
