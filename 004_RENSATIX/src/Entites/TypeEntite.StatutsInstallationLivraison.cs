namespace RENSATIX.Entites
{
    public partial class TypeEntite
    {
        // Numéros des statuts d'installation et de livraison (typeentite, type 7), comme TypeEntite.Numerotation.
        public enum Installation { annule = 5, installer = 9 }
        public enum Livraison { livrer = 4, annule = 5, livrerPartiellement = 7, collecteEffectuer = 9 }
    }
}
