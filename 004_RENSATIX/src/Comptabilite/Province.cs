/*
 * Holds one province's id, its country id, ISO code and French and English names, each set once by
 * the constructor and read-only afterwards.
 */
namespace RENSATIX.Comptabilite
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
            this.IdProvince = idProv;
            this.IdPays = idPays;
            this.IsoCode = isoCode;
            this.NomFr = nomFr;
            this.NomAn = nomAn;
        }
    }
}
