/*
 * Models one sale line for the sales dashboard, deriving a rounded sale total, cost and profit
 * from price, discount, quantity and cost inputs. Cost, transport provision, flat-rate cost
 * quantity and the French and English category and sale-type labels are filled through setter
 * methods. The label getters pick French or English on every read through Langue.IsAnglais().
 * SetCategorieEtTypeVenteMobile copies the chosen labels into plain properties, so it must run
 * after the French and English setters or it copies whatever those fields held before.
 */
using System;
using RENSATIX.Entites;

namespace RENSATIX.CRM.Dashboard
{
    public partial class Dashboard_Ventes2 : DevExpress.DashboardCommon.Dashboard
    {
        public class Vente
        {
            public int IdProduit { get; set; }
            public int IdCategorie { get; set; }

            public DateTime Date { get; set; }

            public decimal PrixUnitaire { get; set; }
            public decimal Escompte { get; set; }
            public decimal Quantite { get; set; }

            private string descriptionCategorieFr { get; set; }
            private string descriptionCategorieAn { get; set; }

            /// <summary>
            /// Reads the language setting on each access, so one object can return different text
            /// if the language changes; it returns null until the matching Set method has been
            /// called.
            /// </summary>
            public string GetDescriptionCategorie
            {
                get
                {
                    if (Langue.IsAnglais())
                        return descriptionCategorieAn;
                    else
                        return descriptionCategorieFr;
                }
            }

            public string GetDescriptionCategorieMobile { get; set; }

            public string Client { get; set; }
            /// <summary>
            /// Escompte is a fraction of the price; the net unit price is rounded to cents before
            /// multiplying, then the product is rounded again, e.g. 19.99 with 0.15 gives 16.9915,
            /// rounded to 16.99, times 3 is 50.97.
            /// </summary>
            public decimal GetTotal { get { return Math.Round((Quantite * Math.Round(PrixUnitaire - (PrixUnitaire * Escompte), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero); } }

            public string Produit { get; set; }
            public void SetDescriptionFr(string descrip) { descriptionCategorieFr = descrip; }
            public void SetDescriptionAn(string descrip) { descriptionCategorieAn = descrip; }

            private decimal cout = 0;
            public void SetCout(decimal cout) { this.cout = cout; }

            private decimal provisionTransport = 0;
            public void SetProvisionTransport(decimal prov) { provisionTransport = prov; }

            /// <summary>
            /// Flat-rate invoices multiply by the quantity given to SetQuantiteCoutForfaitaire
            /// instead of Quantite, so the cost is 0 if that setter was never called; otherwise
            /// cost 4.25 plus provision 0.50 with Quantite 3 gives 14.25.
            /// </summary>
            public decimal GetCoutTotal { get { if (this.TypeFacture == RENSATIX.Entites.Transaction.Facture.TypeDeFacture.forfaitaire) return Math.Round((this.quantite_cout_forfaitaire * (cout + provisionTransport)), 2, MidpointRounding.AwayFromZero); else return Math.Round((Quantite * (cout + provisionTransport)), 2, MidpointRounding.AwayFromZero); } }

            private decimal quantite_cout_forfaitaire = 0;

            /// <summary>
            /// Both operands are already rounded to two decimals, so the difference needs no
            /// further rounding.
            /// </summary>
            public decimal GetProfit { get { return (GetTotal - GetCoutTotal); } }
            private string typeVenteFr { get; set; }
            private string typeVenteAn { get; set; }
            public string GetTypeVente
            {
                get
                {
                    if (Langue.IsAnglais())
                        return typeVenteAn;
                    else
                        return typeVenteFr;
                }
            }
            public string GetTypeVenteMobile { get; set; }

            public void SetTypeVenteFr(string descrip) { typeVenteFr = descrip; }
            public void SetTypeVenteAn(string descrip) { typeVenteAn = descrip; }
            public RENSATIX.Entites.Transaction.Facture.TypeDeFacture TypeFacture { get; set; }
            public string Vendeur { get; set; }
            public string Succursale { get; set; }
            public string Projet { get; set; }
            public string Fournisseur { get; set; }
            public string Collection { get; set; }
            public string Style { get; set; }
            public decimal Longueur { get; set; }
            public decimal Largeur { get; set; }
            public decimal Epaisseur { get; set; }
            /// <summary>
            /// Shows width before length and leaves out Epaisseur; decimals are formatted with the
            /// current culture, and N/A appears only when both dimensions are zero or negative.
            /// </summary>
            public string GetFormat
            {
                get
                {
                    if (Longueur > 0 || Largeur > 0)
                        return string.Format("{0} x {1}", Largeur, Longueur);
                    else
                        return "N/A";
                }
            }
            public void SetQuantiteCoutForfaitaire(decimal qte) 
            {
                quantite_cout_forfaitaire = qte;
            }
            public void SetCategorieEtTypeVenteMobile(bool isAnglais)
            {
                if (isAnglais)
                    this.GetDescriptionCategorieMobile =  this.descriptionCategorieAn;
                else
                    this.GetDescriptionCategorieMobile = this.descriptionCategorieFr;

                if (isAnglais)
                    this.GetTypeVenteMobile = this.typeVenteAn;
                else
                    this.GetTypeVenteMobile = this.typeVenteFr;
            }
        }
    }
}
