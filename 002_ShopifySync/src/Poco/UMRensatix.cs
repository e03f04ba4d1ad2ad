// ReSharper disable InconsistentNaming
namespace ShopifySync.Poco
{
    public class UMRensatix
    {
        /// <summary>
        /// Explicit values 0 to 5 fix the integer each unit type maps to.
        /// </summary>
        public enum TypeUniteMesure
        {
            na = 0,
            chaque = 1,
            boite = 2,
            piedcarre = 3,
            piedlineraire = 4,
            vergecarre = 5
        }

        /// <summary>
        /// A public field, not a property; being an enum, it holds na (0) until assigned.
        /// </summary>
        public TypeUniteMesure TypeMesure;

        public int IDUM { get; set; }
        public string Code { get; set; }
        public string CodeAn { get; set; }
        public string DescriptionFr { get; set; }
        public string DescriptionAn { get; set; }
    }
}
