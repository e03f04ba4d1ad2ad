/*
 * Represents a customer price agreement with its validity dates. Nested Client and Categorie
 * records attach the agreement to a customer, or to a category and manufacturer, each with up to
 * three optional discounts, a price type and its own validity dates.
 */
namespace Interfaces.Entites
{
    public class EntentePrixClient
    {
        public enum TypeDePrix
        {
            na,
            prix1,
            prix2,
            prix3
        }

        public EntentePrixClient(int idEntente)
        {
            IdEntente = idEntente;
        }

        public int IdEntente { get; set; }
        public string Nom { get; set; }
        public System.DateTime Date { get; set; }
        public System.DateTime? ValideJusquau { get; set; }
        public bool EntenteExpire { get; set; }

        public class Client
        {
            public Client(int idEntente, int idClient)
            {
                IdEntente = idEntente;
                IdClient = idClient;
            }

            /// <summary>
            /// Identity members are get-only and fixed by the constructor, so a record cannot be
            /// moved to another agreement or customer after creation.
            /// </summary>
            public int IdEntente { get; }
            public int IdClient { get; }
            public decimal? Escompte { get; set; }
            public decimal? Escompte02 { get; set; }
            public decimal? Escompte03 { get; set; }
            /// <summary>
            /// Starts on na, the zero member, until assigned.
            /// </summary>
            public TypeDePrix TypePrix { get; set; }
            public System.DateTime? ValideJusquau;
            public System.DateTime EntrerEnVigueur;
            public decimal? PrixSpecial;
            public bool EntenteExpire;
        }

        /// <summary>
        /// Inside EntentePrixClient this nested name hides the top-level
        /// Interfaces.Entites.Categorie, so that one has to be written fully qualified here.
        /// </summary>
        public class Categorie
        {
            public Categorie(int idEntente, int idCategorie, string fabricant)
            {
                IdEntente = idEntente;
                IdCategorie = idCategorie;
                Fabricant = fabricant;
            }

            public int IdEntente { get; }
            public int IdCategorie { get; }
            public string Fabricant { get; }
            public decimal? Escompte { get; set; }
            public decimal? Escompte2 { get; set; }
            public decimal? Escompte3 { get; set; }
            public TypeDePrix TypePrix { get; set; }
            public System.DateTime? ValideJusquau;
            public System.DateTime EntrerEnVigueur;
            public bool EntenteExpire;
        }
    }
}
