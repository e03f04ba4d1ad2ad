/*
 * Holds one requisition row with fields for number, dates, product, quantity, supplier, client and
 * status, plus read-only properties that turn the product and status into display text. Each
 * computed property checks Langue.IsAnglais() every time it is read, so the same object yields
 * English or French text depending on the language at that moment. The integer Statut is read by
 * two different status enums, one per text property.
 */
using System;
using System.Data.SqlClient;
using System.Net.Http;
using RENSATIX.Entites;
using System.Windows.Forms;
using RENSATIX;
using Dapper;
using ClosedXMLSG = ClosedXML.Excel;
using DevExpress.XtraReports.UI;

namespace RENSATIX.Rapports.Requisition
{
    public class Requisition
    {
        public int Numero { get; set; }
        public DateTime DateOuverture { get; set; }
        public DateTime? DateEnTransit { get; set; }
        public string ProduitFr { get; set; }
        public string ProduitAn { get; set; }
        /// <summary>
        /// Nothing is cached here: the English or French field is chosen on every read, so a null
        /// in the chosen field comes back as null even if the other language has a value.
        /// </summary>
        public string Produit
        {
            get
            {
                if (Langue.IsAnglais())
                    return ProduitAn;
                else
                    return ProduitFr;
            }
        }
        public decimal Quantite { get; set; }
        public string UM { get; set; }
        public string RMA { get; set; }
        public string Fournisseur { get; set; }
        public string Commentaire { get; set; }
        /// <summary>
        /// Kept as a raw integer so that it can be cast to either Entites.Requisitions.Statut or
        /// RequisitionFournisseur.Status, and its meaning depends on which text property reads it.
        /// </summary>
        public int Statut { get; set; }
        public string Client { get; set; }
        public string StatutToString
        {
            get
            {
                // The cast does not check its value, so an integer that matches none of the four
                // cases below reaches default and gives an empty string, not an error.
                switch ((Entites.Requisitions.Statut)Statut)
                {
                    case Entites.Requisitions.Statut.enTransit:
                        if (Langue.IsAnglais()) 
                        {
                            return "In Transit";
                        }
                        else return "En transit";
                    case Entites.Requisitions.Statut.ferme:
                        if (Langue.IsAnglais())
                        {
                            return "Closed";
                        }
                        else return "Fermé";
                    case Entites.Requisitions.Statut.ouvert:
                        if (Langue.IsAnglais())
                        {
                            return "Open";
                        }
                        else return "Ouvert";
                    case Entites.Requisitions.Statut.encours:
                        {
                            if (Langue.IsAnglais())
                            {
                                return "In Progress";
                            }
                            else return "En cours";
                        }
                    default:
                        return string.Empty;
                }
            }
        }
        public string StatutToStringClient
        {
            get
            {
                // The same Statut integer is read here through RequisitionFournisseur.Status. This
                // property and StatutToString agree for a given value only when both enums give
                // that numeric value to the same-named member.
                switch ((RequisitionFournisseur.Status)Statut)
                {
                    case RequisitionFournisseur.Status.enTransit:
                        if (Langue.IsAnglais())
                        {
                            return "In Transit";
                        }
                        else return "En transit";
                    case RequisitionFournisseur.Status.ferme:
                        if (Langue.IsAnglais())
                        {
                            return "Closed";
                        }
                        else return "Fermé";
                    case RequisitionFournisseur.Status.ouvert:
                        if (Langue.IsAnglais())
                        {
                            return "Open";
                        }
                        else return "Ouvert";
                    case RequisitionFournisseur.Status.encours:
                        {
                            if (Langue.IsAnglais())
                            {
                                return "In Progress";
                            }
                            else return "En cours";
                        }
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
