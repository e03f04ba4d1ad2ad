/*
 * Holds one typed lookup entry: French and English descriptions, a number, a code, a colour and a
 * delivery flag, tagged by the nested TypesEntite kind.
 */
namespace Interfaces.Entites
{
    public class TypeEntite
    {
        public int Id { get; set; }
        public TypesEntite Type { get; set; }
        public string DescriptionFr { get; set; }
        public string DescriptionAn { get; set; }
        public int Numero { get; set; }
        public string Code { get; set; }
        public string Couleur { get; set; }
        public bool EstLivraison { get; set; }
        public TypeEntite(int id)
        {
            Id = id;
        }

        /// <summary>
        /// Every value is set explicitly, so reordering the members does not change them. Aucun is
        /// 0, the default for an unset Type, and casting an unlisted int such as 9 gives an unnamed
        /// value.
        /// </summary>
        public enum TypesEntite
        {   
            AppelService = 1,   
            Batiment = 2,          
            FournisseurService = 3,
            Piece = 4,
            Statut = 5,
            FrequenceEF = 6,
            Aucun = 0,
            StatutInstallation = 7,
            StatutTransfert = 8,
            delaiDeLivraison = 10,
            banniere = 11
        }
    }
}
