// Constructeur sans argument appelé par PDF/ImpTransac.cs (champ initialisé avant chargement).
namespace RENSATIX.Comptabilite
{
    public partial class Fournisseur
    {
        public Fournisseur() { }
    }
}
