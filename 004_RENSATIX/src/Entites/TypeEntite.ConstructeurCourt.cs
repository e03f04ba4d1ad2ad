namespace RENSATIX.Entites
{
    public partial class TypeEntite
    {
        // Forme courte des appelants : sans numéro, code ni couleur.
        public TypeEntite(int id, string descriptionFr, string descriptionAn, TypesEntite type, int numero = 0, string code = "")
            : this(id, descriptionFr, descriptionAn, type, numero, code, string.Empty) { }
    }
}
