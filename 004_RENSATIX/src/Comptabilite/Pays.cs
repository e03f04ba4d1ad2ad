/*
 * Holds one country's id, ISO code, French and English names and telephone calling code, each set
 * once by the constructor and read-only afterwards.
 */
namespace RENSATIX.Comptabilite
{
    public class Pays
    {
        public int IdPays { get; }
        public string IsoCode { get; }
        public string NomFr { get; }
        public string NomAn { get; }
        public int IndicatifTelephone { get; }

        public Pays(int idPays, string isoCode, string nomFr, string nomAn, int indTel)
        {
            this.IdPays = idPays;
            this.IsoCode = isoCode;
            this.NomFr = nomFr;
            this.NomAn = nomAn;
            this.IndicatifTelephone = indTel;
        }
    }
}
