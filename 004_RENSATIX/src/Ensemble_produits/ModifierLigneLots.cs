// Drapeau lu par frmCreationEnsemble avant de trier la grille (suite de clics ou molette) ; aucun code du projet ne le lève, il reste donc faux.
namespace RENSATIX.Ensemble_produits
{
    public static class ModifierLigneLots
    {
        public static bool userHasClickedManyTimesOrWheele;
    }
}
