/*
 * Declares the empty parameterless constructor of the nested RapportFournisseur partial class
 * inside GetDatabase.
 */
namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class RapportFournisseur
        {
            #region Constructeur

            public RapportFournisseur()
            {
            }

            #endregion Constructeur
        }
    }
}
