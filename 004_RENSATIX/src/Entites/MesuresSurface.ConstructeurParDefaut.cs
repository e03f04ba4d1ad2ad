// Constructeur sans argument appelé par PDF/ImpTransac.cs (champ initialisé avant chargement).
namespace RENSATIX.Entites
{
    public partial class MesuresSurface
    {
        public MesuresSurface() { }
    }
}
