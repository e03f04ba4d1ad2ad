/*
 * Describes a branch with its address, printers, logos, day and month defaults, country, province
 * and language. Nested records hold its telephone numbers and the warehouses linked to it. All
 * links use integer ids such as IdSuccursale and IdEntrepotDesservi.
 */
namespace Interfaces.Entites
{
    public class Succursale
    {
        /// <summary>
        /// Only the id is set here. Langue defaults to the zero value of Parametre.Langue, and
        /// LogoCompagnie defaults to null.
        /// </summary>
        public Succursale(int idSucc)
        {
            IdSuccursale = idSucc;
        }

        public int IdSuccursale { get; set; }
        public string Nom { get; set; }
        public string Adresse { get; set; }
        public string StrTelephone { get; set; }
        public bool Statut { get; set; }
        public string ImpCeuillette { get; set; }
        public string ImpLivraison { get; set; }
        public string Folio { get; set; }
        public string NumIdCaisse { get; set; }
        public string NomMembre { get; set; }
        public string NomCaisseMembre { get; set; }
        public string LogoPrincipal { get; set; }
        public string LogoSecondaire { get; set; }
        public string ImprimanteDefautEtiquette { get; set; }
        public int ModeleDefaut { get; set; }
        public string SiteWeb { get; set; }
        public string ImprimanteDefautRecu { get; set; }
        public int NbreJourSuivantDefault { get; set; }
        public int NbreDernierMoisDefault { get; set; }
        public bool JourSuivantActiverDefault { get; set; }
        public bool NePasAfficherInstallationTableauDeBord { get; set; }
        public string Ville { get; set; }
        public int IdPays { get; set; }
        public int IdProvince { get; set; }
        public string CodePostal { get; set; }
        public Parametre.Langue Langue { get; set; }
        public bool ECueilletteNA { get; set; }

        /// <summary>
        /// The property holds a reference to the byte array, so later changes to that array show
        /// through it.
        /// </summary>
        public byte[] LogoCompagnie { get; set; }

        public bool EstEntrepot { get; set; }
    

        public class Telephone
        {
            public Telephone(int idTel, int idSucc, string num, string poste, Parametre.TypeTelephone type)
            {
                IdTelephone = idTel;
                IdSuccursale = idSucc;
                Numero = num;
                Poste = poste;
                TypeTelephone = type;
            }

            public int IdTelephone { get; set; }
            public int IdSuccursale { get; set; }
            public string Numero { get; set; }
            public string Poste { get; set; }
            public Parametre.TypeTelephone TypeTelephone { get; set; }
        }

        /// <summary>
        /// Uses properties for the two ids but public fields for Nom and the flags, so code that
        /// binds or reflects over properties alone misses the fields. The constructor sets no flag,
        /// so Selectionner and SelectionnerOriginale start false and nothing in this class keeps
        /// them in step.
        /// </summary>
        public class EntrepotDesservi
        {
            public EntrepotDesservi(int idsuccursale, int identrepotdesservi)
            {
                IdSuccursale = idsuccursale;
                IdEntrepotDesservi = identrepotdesservi;
            }

            public int IdSuccursale { get; set; }
            public int IdEntrepotDesservi { get; set; }

            public string Nom;
            public bool EstEntrepot;
            public bool Selectionner;
            public bool SelectionnerOriginale;
        }
    }
}
