/*
 * Describes a named storage location within a branch, its kind from the nested Type enum, and
 * flags for sales blocking, point-of-sale, overstock and priority use.
 */
namespace Interfaces.Entites
{
    public class Localisation
    {
        public enum Type
        {
            localisation,
            commandePrepare,
            enCommande,
            parDefault,
            retour,
            enTransfert,
            ACommander,
            transfertRecu
        }

        public Localisation(int idLoc)
        {
            IdLocalisation = idLoc;
        }

        /// <summary>
        /// Get-only and set once by the constructor, so a location's id cannot change afterwards.
        /// </summary>
        public int IdLocalisation { get; }
        public int IdSuccursale { get; set; }
        public string Nom { get; set; }
        public string Anglais { get; set; }
        public Type TypeDeLocalisation { get; set; }
        public bool BloqueALaVente { get; set; }
        public int? IdVehicule { get; set; }
        public bool LocalisationPOS { get; set; }
        public bool LocalisationOverStock { get; set; }
        public bool LocalisationPrioritaire { get; set; }
    }
}
