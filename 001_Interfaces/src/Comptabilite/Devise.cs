/*
 * Immutable currency record: the constructor sets every property once and none has a setter.
 */
namespace Interfaces.Comptabilite
{
    public class Devise
    {
        public int IdDevise { get; }
        public string IsoCode { get; }
        public string Symbol { get; }
        public string DescriptionFr { get; }
        public string DescriptionAn { get; }
        /// <summary>
        /// These two account ids are nullable, so callers must handle null before using either one
        /// as an account key.
        /// </summary>
        public int? IdCompteVariation { get; }
        public int? IdCompteGainsPertes { get; }
        public bool Activer { get; }

        public Devise(int idDev, string iso, string symbol, string descripFr, string descripAn, int? idCompteVar,
            int? idCompteGainsPertes, bool activer)
        {
            IdDevise = idDev;
            IsoCode = iso;
            Symbol = symbol;
            DescriptionFr = descripFr;
            DescriptionAn = descripAn;
            IdCompteVariation = idCompteVar;
            IdCompteGainsPertes = idCompteGainsPertes;
            Activer = activer;
        }
    }

}
