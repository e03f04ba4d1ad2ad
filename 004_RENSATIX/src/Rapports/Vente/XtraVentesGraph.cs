/*
 * Builds one bar per value of the first chosen group: the group's enum value picks an
 * InvoiceDetail property, the lines are grouped on it by reflection, and each group's sales and
 * profit are summed. A second pass draws each bar in '#' characters, because a bar's length
 * depends on the largest group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Rapports.Vente
{
    public partial class XtraVentesGraph : DevExpress.XtraReports.UI.XtraReport
    {
        public bool GroupeParProduit { get; set; }

        public XtraVentesGraph(ReportHeader header, List<InvoiceDetail> lst, List<frmStatistiqueVente2.Group> groupes)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            // One bar per value of the chosen group: its sales, its profit and its share of the sales.
            frmStatistiqueVente2.Group groupe = groupes.FirstOrDefault();
            string[] champs = { "AucunGrouping", "Vendeur", "Succursale", "Annee", "Mois", "Semaine", "Jour", "CodePostal", "Client", "TypeVenteFr", "NomProjet", "NumeroFacture", "Fournisseur", "CategorieFr", "Description", "BanniereFr", "Format", "Province" };
            // Positions follow the numbers of enumGroup. With no group, or with a number past the
            // end of the array, the field falls back to AucunGrouping. Count is checked first, so
            // groupe is read only when a group exists.
            string champ = groupes.Count > 0 && (int)groupe.enumGroup < champs.Length ? champs[(int)groupe.enumGroup] : "AucunGrouping";
            decimal total = lst.Sum(i => i.Sale);
            decimal maximum = 0;
            List<Barre> barres = new List<Barre>();
            foreach (IGrouping<object, InvoiceDetail> paquet in lst.GroupBy(i => typeof(InvoiceDetail).GetProperty(champ).GetValue(i)))
            {
                decimal ventes = paquet.Sum(i => i.Sale);
                maximum = Math.Max(maximum, Math.Abs(ventes));
                barres.Add(new Barre { Libelle = Convert.ToString(paquet.Key), Ventes = ventes, Profit = paquet.Sum(i => i.Profit), Proportion = total == 0 ? 0 : ventes / total });
            }
            foreach (Barre barre in barres)
                barre.Graphique = new string('#', maximum == 0 ? 0 : (int)Math.Round(40 * Math.Abs(barre.Ventes) / maximum));
            DataSource = barres;
        }

        public class Barre
        {
            public string Libelle { get; set; }
            public decimal Ventes { get; set; }
            public decimal Profit { get; set; }
            public decimal Proportion { get; set; }
            public string Graphique { get; set; }
        }
    }
}
