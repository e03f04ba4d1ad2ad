/*
 * Immutable province record: identifier, owning country id, ISO code and French and English names,
 * all set once by the constructor.
 */
namespace Interfaces.Comptabilite
{
    public class Province
    {
        public int IdProvince { get; }
        public int IdPays { get; }
        public string IsoCode { get; }
        public string NomFr { get; }
        public string NomAn { get; }

        public Province(int idProv, int idPays, string isoCode, string nomFr, string nomAn)
        {
            IdProvince = idProv;
            IdPays = idPays;
            IsoCode = isoCode;
            NomFr = nomFr;
            NomAn = nomAn;
        }
    }
}
