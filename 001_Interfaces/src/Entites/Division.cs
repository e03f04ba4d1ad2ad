/*
 * Holds a division's contact details, logo and flags, with a nested Telephone class whose
 * IdDivision ties each number to a division.
 */
namespace Interfaces.Entites
{
    public class Division
    {
        public class Telephone
        {
            /// <summary>
            /// The empty constructor lets a Telephone be built and filled property by property. The
            /// other constructor sets all five members at once.
            /// </summary>
            public Telephone()
            { }

            public Telephone(int idTel, int idDivision, string num, string poste, Parametre.TypeTelephone type)
            {
                IdTelephone = idTel;
                IdDivision = idDivision;
                Numero = num;
                Poste = poste;
                TypeTelephone = type;
            }

            public int IdTelephone { get; set; }
            public int IdDivision { get; set; }
            public string Numero { get; set; }
            public string Poste { get; set; }
            public Parametre.TypeTelephone TypeTelephone { get; set; }
        }

        public int IdDivision { get; set; }
        public string Nom { get; set; }
        public string Adresse { get; set; }
        public string Ville { get; set; }
        public int? IdPays { get; set; }
        public int? IdProvince { get; set; }
        public string CodePostal { get; set; }
        public string Courriel { get; set; }
        public string SiteWeb { get; set; }
        /// <summary>
        /// Raw image bytes, which stay null until an array is assigned.
        /// </summary>
        public byte[] Logo { get; set; }
        public bool Actif { get; set; }
        public bool ImprimerNomSurDocument { get; set; }
    }
}
