/*
 * Fills the price agreement report for one client: header parameters from the client and first
 * product row, a category subreport in the report footer, and product rows as detail data.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Entites;

namespace RENSATIX.Impression.Client
{
    public partial class XtraEntentePrix : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraEntentePrix(EntentePrixClient entente, RENSATIX.Comptabilite.Client client, List<EntentePrixClient.ImpProduit> produits, List<EntentePrixClient.ImpCategorie> categories)
        {
            InitializeComponent();
            pTitle.Value = Langue.IsAnglais() ? "PRICE AGREEMENT" : "ENTENTE DE PRIX";
            pCompany.Value = client.Numero + " - " + client.Nom;
            // Only the first row is read for the agreement line; with an empty list pParam keeps
            // its default value.
            EntentePrixClient.ImpProduit premier = produits.Count > 0 ? produits[0] : null;
            if (premier != null)
                pParam.Value = premier.Entente + " - " + premier.DateEntente.ToString("yyyy-MM-dd") + (premier.ValideJusquau.HasValue ? " / " + premier.ValideJusquau.Value.ToString("yyyy-MM-dd") : "");
            sbCategories.ReportSource = new XtraEntentePrixCategorie(categories, client);
            sbCategories.Visible = categories.Count > 0;
            DataSource = produits;
        }
    }
}
