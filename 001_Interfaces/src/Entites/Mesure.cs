/*
 * Describes a unit of measure with a bilingual code and description, a Conversion factor, a
 * mass-unit flag and a kind from the nested Type enum.
 */
#region

#endregion

namespace Interfaces.Entites
{
    public class Mesure
    {
        public enum Type
        {
            na,
            chaque,
            boite,
            piedcarre,
            piedlineraire,
            vergecarre
        }

        /// <summary>
        /// Only IdMesure is set, and TypeMesure starts on na.
        /// </summary>
        public Mesure(int idMesure)
        {
            IdMesure = idMesure;
        }

        public int IdMesure { get; set; }
        public string Code { get; set; }
        public string CodeAn { get; set; }
        public string Description { get; set; }
        public string DescriptionAn { get; set; }
        public double Conversion { get; set; }
        public bool UniteDeMasse { get; set; }
        public Type TypeMesure { get; set; }
    }
}
