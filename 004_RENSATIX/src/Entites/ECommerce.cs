/*
 * Groups the enumerations and data classes used by the e-commerce module. ProcessusToString and
 * VariablesToString turn enum values into display labels, checking Langue.IsAnglais() on each call
 * to choose English or French text. Order holds one order line with its billing, shipping,
 * product, price and status data, all set by a single constructor. The constructor parses the tax
 * rate from the text before the first colon. DeterminerIdTaxe compares that rate with each tax
 * group's summed rates to find the matching group id.
 */
using System;
using System.Linq;

namespace RENSATIX.Entites
{
    public class ECommerce
    {

        #region Enumerations

        /// <summary>
        /// Members have implicit values starting at 0 for enAttente, so inserting or reordering
        /// members changes the numbers of every member after the change.
        /// </summary>
        public enum Processus
        {
            enAttente,
            bonDeVenteDemarre,
            blEmis,
            expedie,
            complete,
            facture,
            annule,
            commandeRequise,
            commandePrepare
        }

        /// <summary>
        /// A value cast from an integer outside the declared members, such as (Processus)42,
        /// reaches the default case and gives an empty string rather than throwing.
        /// </summary>
        public static string ProcessusToString(Processus processus)
        {
            switch (processus)
            {
                case Processus.enAttente: return Langue.IsAnglais() ? "Pending transaction" : "Transaction en attente";
                case Processus.bonDeVenteDemarre: return Langue.IsAnglais() ? "Purchase agreement started" : "Bon de vente démarrée";
                case Processus.blEmis: return Langue.IsAnglais() ? "Delivery slip issued" : "Bon de livraison émis";
                case Processus.expedie: return Langue.IsAnglais() ? "Delivery slip shipped" : "Bon de livraison expédié";
                case Processus.complete: return Langue.IsAnglais() ? "Completed delivery" : "Livraison complétée";
                case Processus.facture: return Langue.IsAnglais() ? "Billed transaction" : "Transaction facturée";
                case Processus.annule: return Langue.IsAnglais() ? "Canceled transaction" : "Transaction annulée";
                case Processus.commandeRequise: return Langue.IsAnglais() ? "Required order" : "Commande requise";
                case Processus.commandePrepare: return Langue.IsAnglais() ? "Prepared customer order" : "Commande du client préparée";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Values are implicit, from couleur = 0 to format = 3.
        /// </summary>
        public enum Variables
        {
            couleur,
            fini,
            texture,
            format
        }

        public static string VariablesToString(Variables variable)
        {
            switch (variable)
            {
                case Variables.couleur: return Langue.IsAnglais() ? "Color" : "Couleur";
                case Variables.fini: return Langue.IsAnglais() ? "Finish" : "Fini";
                // Texture and Format are spelled the same in both languages, so these two cases
                // skip the language check.
                case Variables.texture: return "Texture";
                case Variables.format: return "Format";
                default: return string.Empty;
            }
        }

        #endregion

        #region Sous classes

        /// <summary>
        /// Read-only after construction: the three properties have getters only and are set once in
        /// the constructor.
        /// </summary>
        public class DetailLivraison
        {
            public int DetailLivraisonID { get; }
            public string Name { get; }
            public int DisplayOrder { get; }

            public DetailLivraison(int dtlLivID, string name, int order)
            {
                DetailLivraisonID = dtlLivID;
                Name = name;
                DisplayOrder = order;
            }
        }

        /// <summary>
        /// Représente une commande du module e-commerce.
        /// </summary>
        public class Order
        {
            /// <summary>
            /// Énumérations des différents états des commandes qui sont supporté par RENSATIX.
            /// </summary>
            public enum OrderStatus
            {
                /// <summary>
                /// The values are explicit and spaced by 10. Casting an integer outside 10, 20, 30
                /// and 40 yields an unnamed status, and default(OrderStatus) is 0, which is not a
                /// named member.
                /// </summary>
                pending = 10,
                processing = 20,
                complete = 30,
                cancelled = 40
            }

            /// <summary>
            /// Les différents états de paiements d'une commande.
            /// </summary>
            public enum PaymentStatus
            {
                /// <summary>
                /// This enum follows the same spacing as OrderStatus, and its default of 0 is
                /// likewise unnamed.
                /// </summary>
                pending = 10,
                authorized = 20,
                paid = 30
            }

            /// <summary>
            /// detail is 0, so it is the default value for any field of this type that is never
            /// assigned.
            /// </summary>
            public enum TypeLigne
            {
                detail,
                entete
            }

            public int OrderID { get; set; }
            public string OrderNumber { get; set; }
            public DateTime Date { get; set; }
            public string ShippingMethod { get; set; }

            #region Facturation
            public string BillingCustomer { get; set; }
            public string BillingEmail { get; set; }
            public string BillingPhone { get; set; }
            public string BillingAddress { get; set; }
            public string BillingFirstName { get; set; }
            public string BillingLastName { get; set; }
            public string BillingCity { get; set; }
            public string BillingShortAddress { get; set; }
            public string BillingZipCode { get; set; }
            public string BillingCountry { get; set; }
            public string BillingProvince { get; set; }
            #endregion

            #region Livraison
            public string ShippingCustomer { get; set; }
            public string ShippingEmail { get; set; }
            public string ShippingPhone { get; set; }
            public string ShippingAddress { get; set; }

            #endregion

            #region Sujet

            /// <summary>
            /// Id du produit original dans RENSATIX
            /// </summary>
            public int RensatixStockID { get; set; }
            public string Sku { get; set; }

            /// <summary>
            ///  Le nom du produit stylisé pour l'e-commerce.
            /// </summary>
            public string ProductName { get; set; }

            /// <summary>
            /// Quantité du produit en unité du commerce.
            /// </summary>
            public decimal Quantity { get; set; }

            /// <summary>
            /// Le prix du produit en unité du commerce
            /// </summary>
            public decimal UnitPrice { get; set; }
            /// <summary>
            /// Unité de mesure du prix unitaire du commerce.
            /// </summary>
            public int RensatixUnitOfMeasureID { get; set; }

            /// <summary>
            /// Taux total des taxes appliqués pour ce produit.
            /// <code> Calcul = Sum(Taux) * 100 </code>
            /// </summary>
            public decimal TaxRate { get; set; }

            #endregion

            #region Prix final

            public decimal ShippingCharged { get; set; }

            #endregion

            public OrderStatus Status { get; set; }
            public int RensatixTransactionID { get; set; }
            /// <summary>
            /// The constructor does not set DernierCourrielEnvoye, Selectionner or TypeDeLigne. A
            /// new Order therefore starts with null, false and TypeLigne.detail, until the caller
            /// assigns them.
            /// </summary>
            public string DernierCourrielEnvoye { get; set; }
            public bool Selectionner { get; set; }
            public TypeLigne TypeDeLigne { get; set; }
            public PaymentStatus OrderPaymentStatus { get; set; }

            /// <summary>
            /// The constructor copies each argument into its property. The exception is txRate,
            /// which arrives as a string and is converted to a decimal. A null txRate throws a
            /// NullReferenceException at the split, so the properties assigned after that point are
            /// never set.
            /// </summary>
            public Order(int orderID, string number, DateTime date, string sMethod,
                string bCustomer, string bEmail, string bPhone, string bAdr,
                string bFirstName, string bLastName, string bCity, string bShortAdr, string bZipCode, string bCountry, string bProvince,
                string sCustomer, string sEmail, string sPhone, string sAdr, int surfStockID, string sku, string productName,
                decimal qty, decimal unitPrice, int idUM, string txRate, decimal shippingCharged,
                OrderStatus status, int surfTransactionID, PaymentStatus pmtStatus)
            {
                OrderID = orderID;
                OrderNumber = number;
                Date = date;
                ShippingMethod = sMethod;

                BillingCustomer = bCustomer;
                BillingEmail = bEmail;
                BillingPhone = bPhone;
                BillingAddress = bAdr;
                BillingFirstName = bFirstName;
                BillingLastName = bLastName;
                BillingCity = bCity;
                BillingShortAddress = bShortAdr;
                BillingZipCode = bZipCode;
                BillingCountry = bCountry;
                BillingProvince = bProvince;

                ShippingCustomer = sCustomer;
                ShippingEmail = sEmail;
                ShippingPhone = sPhone;
                ShippingAddress = sAdr;

                RensatixStockID = surfStockID;
                Sku = sku;
                ProductName = productName;
                Quantity = qty;
                UnitPrice = unitPrice;
                RensatixUnitOfMeasureID = idUM;
                // Only the text before the first colon is converted. For example,
                // "14.975:anything" gives "14.975", and a string with no colon is passed whole to
                // Methodes.champDecimal.
                TaxRate = Methodes.champDecimal(txRate.Split(':')[0]);

                ShippingCharged = shippingCharged;

                Status = status;
                RensatixTransactionID = surfTransactionID;
                OrderPaymentStatus = pmtStatus;
            }

            /// <summary>
            /// Associe le <see cref="TaxRate"/> en référence avec un <see cref="Comptabilite.Taxe.Groupe.IdGroupe"/>.
            /// </summary>
            /// <returns>L'id du groupe de taxe correspondant.</returns>
            public int DeterminerIdTaxe()
            {
                // The groups are scanned in the order GetLstGroupeTaxe returns them. The first
                // group whose rate matches wins, so if two groups have the same total, the later
                // one is never chosen.
                foreach (Comptabilite.Taxe.Groupe groupe in Singleton.GetInstance.GetDatabase.GetTaxe.GetLstGroupeTaxe(true, null, null))
                {
                    // Le taux doit être multiplié par 100.
                    decimal tauxGroupeTaxe = Math.Round(groupe.LstTaxes.Sum(t => t.Taux), 5, MidpointRounding.AwayFromZero) * 100;

                    // The comparison is exact decimal equality with no tolerance, so a TaxRate of
                    // 14.98 does not match a group totalling 14.975. Trailing zeros do not matter,
                    // because 14.9750 equals 14.975 as a decimal.
                    if (tauxGroupeTaxe == TaxRate)
                    {
                        return groupe.IdGroupe;
                    }
                }

                // Returns 0 when no group's total equals TaxRate, including when the group list is
                // empty.
                return 0;
            }
        }

        #endregion
    }
}
