/*
 * Models a supplier purchase order. The header carries branch, supplier, taxes, currency, send
 * channel and shipping mode. The nested Detail class holds each ordered line with ordered and
 * received quantities, cost, dates and unit. Detail links back to its order only through
 * IdCommande, and neither class holds a reference to the other. Both constructors set just the
 * identifiers and leave everything else at its default.
 */
namespace Interfaces.Entites
{
    public class CommandeFournisseur
    {
        public enum EnvoyerPar
        {
            inconnu,
            courriel,
            telephone,
            portail
        }

        /// <summary>
        /// Numbers are assigned explicitly and do not follow declaration order: cueilletteentrepot
        /// is 3 though listed last, and livraisonHodTransporteur is 4. Any stored integer maps by
        /// these values.
        /// </summary>
        public enum ModeDExpedition
        {
            na = 0,
            livraisonsuccursale = 1,
            livraisonclient = 2,
            livraisonHodTransporteur = 4,
            cueilletteentrepot = 3
        }

        public CommandeFournisseur(int idCommande)
        {
            IdCommande = idCommande;
        }


        public int IdCommande { get; set; }
        public System.DateTime Date { get; set; }
        public int IdSuccursale { get; set; }
        public string NoCommande { get; set; }
        public string ReferenceFournisseur { get; set; }
        public int ReferenceRensatix { get; set; }
        public string Fournisseur { get; set; }
        public string NomPrepose { get; set; }
        public double FraisFixe { get; set; }
        public int IdGroupeTaxes { get; set; }
        public string Commentaire { get; set; }
        public int IdUsager { get; set; }
        public int IdVendeur { get; set; }
        public bool Confirmer { get; set; }
        public int IdDevise { get; set; }
        /// <summary>
        /// Nullable, so an order can carry no exchange rate, unlike IdDevise, which always holds an
        /// int.
        /// </summary>
        public decimal? ExchangeRate { get; set; }
        public EnvoyerPar CommandeEnvoyerPar { get; set; }
        public ModeDExpedition ModeExpedition { get; set; }
        public string CommentaireExpedition { get; set; }

        public class Detail
        {
            public enum Type
            {
                commande,
                backorder,
                avisera,
                reserveChezFourn
            }

            public Detail(int idLigneCommande, int idCommande)
            {
                IdLigneCommande = idLigneCommande;
                IdCommande = idCommande;
            }

            public int IdLigneCommande { get; set; }
            public int IdCommande { get; set; }
            /// <summary>
            /// A plain int field, not the ModeDExpedition enum used on the header, so no conversion
            /// between the two happens here.
            /// </summary>
            public int ModeLivraison;
            public int IdSuccursale { get; set; }
            public int IdStock { get; set; }
            public int IdProduit { get; set; }
            public decimal QteCommande { get; set; }
            public decimal QteRecu { get; set; }
            public double Cout { get; set; }
            public string Etiquette { get; set; }
            public double FraisTransport { get; set; }
            /// <summary>
            /// Non-nullable dates default to DateTime.MinValue when never set, so an unset
            /// reception date holds that value rather than null.
            /// </summary>
            public System.DateTime DateReception { get; set; }
            public System.DateTime DateLivraisonPrevue { get; set; }
            public int SequenceBv { get; set; }
            public int IdUMesure { get; set; }
            public bool ReceptionFinale { get; set; }
            public decimal ACommander { get; set; }
            public Type TypeDeCommande { get; set; }
            public bool Service { get; set; }
            public double PrixDetail { get; set; }
            public decimal? SurchargeAchat { get; set; }
            public decimal? CoutDeviseEtrangere { get; set; }
            public decimal? QuantiteMC { get; set; }
            public bool ConversionMetreCarre { get; set; }
        }
    }
}
