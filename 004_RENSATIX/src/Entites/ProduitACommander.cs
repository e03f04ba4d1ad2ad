/*
 * Declares an empty nested class with only a parameterless constructor.
 */
namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ProduitACommander
        {
            public ProduitACommander()
            {

            }
        }
    }
}
