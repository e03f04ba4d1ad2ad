/*
 * Holds report parameters and header text as plain settable properties with no logic of their own.
 * Every value is stored exactly as given, with no validation, defaulting or formatting, so any
 * code reading it must handle null strings and null dates itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace RENSATIX.Rapports
{
    public class ReportHeader
    {
        public string Title { get; set; }
        public string Company { get; set; }
        public string CompanyAddress1 { get; set; }
        public string CompanyAddress2 { get; set; }
        public string CompanyPhone { get; set; }
        public string CompanyFullAddress { get; set; }

        /// <summary>
        /// Both dates are nullable and independent: nothing here checks that either is set or that
        /// FromDate comes before ToDate.
        /// </summary>
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }

        public string CategorieDe { get; set; }
        public string CategorieA { get; set; }

        public string Salesperson { get; set; }
        public string Customer { get; set; }
        public string PostalCode { get; set; }
        public string Supplier { get; set; }
        public string SaleType { get; set; }

        public string ProduitDe { get; set; }
        public string ProduitA { get; set; }

        public string Branch { get; set; }

        public string ProjectNumber { get; set; }
        public string ProjectName { get; set; }
        public string ProjectCustomer { get; set; }
        /// <summary>
        /// These integer counts default to zero, so a zero cannot be told apart from a value never
        /// assigned.
        /// </summary>
        public int ProjectDoors { get; set; }
        public int ProjectServiceCalls { get; set; }
        public string Installation { get; set; }
        public string Statut { get; set; }
        public string ServiceProvider { get; set; }

        public string Reference { get; set; }
        public string Ligne { get; set; }

        public string LocalisationDe { get; set; }
        public string LocalisationA { get; set; }
        public string ModeLivraison { get; set; }

        public int IdSuccursale { get; set; }
        public int IdTransaction { get; set; }

        /// <summary>
        /// The flag and the string are assigned separately, and no code here keeps them consistent
        /// with each other.
        /// </summary>
        public bool GenererEnDateDu { get; set; }
        public string StrEnDateDu { get; set; }
        public string Filtre { get; set; }

        public string Banniere { get; set; }

        public string Province { get; set; }

        public string Format { get; set; }

        public string EmplacementPlancher { get; set; }

        public string TypeVenteProduit { get; set; }
        public string PaysOrigine { get; set; }

        public string Fabricant { get; set; }

        public string Importateur { get; set; }

        public bool FiltrerParCompagnie { get; set; }

        public bool InclutSeulementProjet { get; set; }

        /// <summary>
        /// Stays null rather than empty under both constructors, so callers must check for null
        /// before iterating.
        /// </summary>
        public List<string> TypesVente { get; set; }
        public ReportHeader() { }

        /// <summary>
        /// Only Title is set; every other property keeps its default of null, zero or false.
        /// </summary>
        public ReportHeader(string title)
        {
            Title = title;
        }
    }
}
