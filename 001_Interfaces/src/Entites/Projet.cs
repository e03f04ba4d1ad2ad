/*
 * Declares two data holders with no behaviour beyond their constructors. Projet is one project
 * line of a kind given by TypeLigne, with quantity, cost, price, grouping and ordering fields.
 * ProjetContracteur is a numbered, named project tied to a client by id.
 */
namespace Interfaces.Entites
{
    public class Projet
    {
        public enum TypeLigne
        {
            groupe,
            sousgroupe,
            produits,
            note,
            vide,
            total
        }

        public enum TypeCategorie
        {
            materiaux, 
            installation
        }

        public Projet(int idProjet)
        {
            IdProjet = idProjet;
        }

        public int IdProjet { get; set; }
        public string Description { get; set; }
        public decimal Quantite { get; set; }
        public int IdUnite { get; set; }
        public int NbrLogement { get; set; }
        /// <summary>
        /// TypeDeLigne defaults to groupe and TypeDeCategorie defaults to materiaux when not
        /// assigned, since those are their enums' zero values.
        /// </summary>
        public TypeLigne TypeDeLigne { get; set; }
        public int IdGroupe { get; set; }
        public int IdGroupeDerive { get; set; }
        public int IdTransaction { get; set; }
        public int IdProduit { get; set; }
        public string NomGroupe { get; set; }
        public int IdLigneTransaction { get; set; }
        public TypeCategorie TypeDeCategorie { get; set; }
        public int IdSousGroupe { get; set; }
        /// <summary>
        /// QteExpedie is a public field, not a property, initialised to null, so reflection or
        /// binding that reads only properties will not see it.
        /// </summary>
        public decimal? QteExpedie = null;
        public int IdLigneInstallation { get; set; }
        public bool Modifie { get; set; }
        public decimal Cout { get; set; }
        public decimal Prix { get; set; }
        public string Note { get; set; }
        public int OrdreLigne { get; set; }
        public bool GenererDansLaSoumission { get; set; }
        public bool EstUnique { get; set; }

    }

    public class ProjetContracteur
    {
        public ProjetContracteur(int id,string num, string nom,int idClient, int? nbrePorte)
        {
            Id = id;
            Num = num;
            Nom = nom;
            IdClient = idClient;
            NbrePorte = nbrePorte;
        }
        public int Id { get; set; }
        public string Num { get; set; }
        public string Nom { get; set; }
        public int IdClient { get; set; }
        public int? NbrePorte { get; set; }
    }
}
