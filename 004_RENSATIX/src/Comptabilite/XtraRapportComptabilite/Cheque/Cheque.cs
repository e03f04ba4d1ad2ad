/*
 * Holds the data shown for one cheque in the accounting report: payment identifiers, payee address
 * and phone, totals, a cancelled flag and one computed address line.
 */
using System;

namespace RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque
{
    public class Cheque
    {
        public string NumeroCheque { get; set; }
        public string NumeroPaiement { get; set; }
        public DateTime DatePaiement { get; set; }
        public string Beneficiaire { get; set; }
        public string Adresse { get; set; }
        public string Ville { get; set; }
        public string Province { get; set; }
        public string Pays { get; set; }
        public string CodePostal { get; set; }
        public string Telephone { get; set; }
        public string Commentaire { get; set; }
        public decimal TotalCheque { get; set; }
        public decimal TotalEscompte { get; set; }
        public decimal TotalPaiementPlusEscompte { get; set; }
        public bool ChequeAnnule { get; set; }
        /// <summary>
        /// Joins city, province, postal code and country in that order with single spaces; a null
        /// part becomes empty but keeps its separator, so "A", null, "B", "C" gives "A  B C".
        /// </summary>
        public string VilleProvinceCodePostal => string.Join(" ", new[] { Ville, Province, CodePostal, Pays });
    }
}
