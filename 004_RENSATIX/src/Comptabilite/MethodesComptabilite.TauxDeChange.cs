namespace RENSATIX.Comptabilite
{
    public static partial class MethodesComptabilite
    {
        /// <summary>
        /// Taux du marché entre deux devises. Aucun service de taux n'est joint au programme : la
        /// réponse est donc « aucun taux disponible » (null), le cas que chaque appelant prévoit,
        /// et le taux se saisit à la main.
        /// </summary>
        public static stExchangeRate? GetExchangeRate(int idDeviseDe, int idDeviseVers)
        {
            return null;
        }
    }
}
