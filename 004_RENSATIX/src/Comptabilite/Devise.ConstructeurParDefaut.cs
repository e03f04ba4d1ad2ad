// Constructeur sans argument appelé par PDF/ImpTransac.cs (champ initialisé avant chargement) : la devise par défaut,
// dont le symbole est celui de la culture courante, comme ImpTransac l'imprime sans devise.
namespace RENSATIX.Comptabilite
{
    public partial class Devise
    {
        public Devise() { Symbol = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol; }
    }
}
