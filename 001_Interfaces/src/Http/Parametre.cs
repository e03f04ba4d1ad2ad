/*
 * Response wrapper pairing an entity Parametre in This with its nested Parametre.Comptabilite type
 * in Comptable.
 */
using Interfaces.Entites;

namespace Interfaces.Http
{
    public partial class Response
    {
        public class Parametre
        {

            public Interfaces.Entites.Parametre This { get; set; }
            public Interfaces.Entites.Parametre.Comptabilite Comptable { get; set; }
        }
    }
}
