/*
 * Holds one assignment at a branch with its order, reference, seller and client number. It is
 * typed by the nested Type enum and tagged with a DispositionMateriel value.
 */
namespace Interfaces.Entites
{
    public class InstallationAssignation
    {
        public InstallationAssignation(int id)
        {
            Id = id;
        }

        public int Id { get; set; }
        public int IdSuccursale { get; set; }
        public int Ordre { get; set; }
        public string NoReference { get; set; }
        public int IdUsagerVendeur { get; set; }
        public string NoClient { get; set; }
        /// <summary>
        /// Type here is the nested enum, not System.Type. A new object starts on installation, and
        /// DispositionDuMateriel starts on na.
        /// </summary>
        public Type TypeDAssignation { get; set; }
        public DispositionMateriel DispositionDuMateriel { get; set; }

        public enum DispositionMateriel
        {
            na,
            materielSurPlace,
            aRamasserParFS
        }

        public enum Type
        {
            installation,
            livraison,
            rendezvous,
            cueillette
        }
    }
}
