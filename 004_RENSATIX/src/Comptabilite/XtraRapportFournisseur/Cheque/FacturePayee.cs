/*
 * Two data holders with the same shape describe one paid invoice, the first with French property
 * names and the second with English ones. Each exposes a computed total that adds the optional
 * discount to the payment.
 */
using System;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur.Cheque
{
    public class FacturePayee
    {
        public string Fournisseur { get; set; }
        public string Facture { get; set; }
        public DateTime DateFacture { get; set; }
        public DateTime DatePaiement { get; set; }
        public decimal Paiement { get; set; }
        public decimal? Escompte { get; set; }
        public decimal SoldeFacture { get; set; }
        public string CommentaireFacture { get; set; }
        /// <summary>
        /// A missing discount counts as zero, so a payment of 100 with no discount gives 100, and
        /// with a discount of 2.50 gives 102.50.
        /// </summary>
        public decimal PaiementPlusEscompte => Paiement + (Escompte.HasValue ? Escompte.Value : 0);
    }
    public class FacturePayeeAn
    {
        public string Supplier { get; set; }
        public string Invoice {  get; set; }
        public DateTime InvoiceDate { get; set; }
        public DateTime PaymentDate { get; set; }
        public decimal Payment { get; set; }
        public decimal? Discount { get; set; }
        public decimal InvoiceBalance { get; set; }
        public string InvoiceComment { get; set; }
        /// <summary>
        /// Treats a null discount as zero, the same way as the French class.
        /// </summary>
        public decimal PaymentPlusDiscount => Payment + (Discount.HasValue ? Discount.Value : 0);
    }
}
