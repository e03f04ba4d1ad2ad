namespace RENSATIX
{
    public static class Constantes
    {
        /// <summary>
        /// Index des colonnes de la grille de détail de frmHistorique (ordre du designer).
        /// </summary>
        public enum eColDetail
        {
            NoTransaction, Date, Ligne, ProduitStock, Description, ValeurModifiée, QteDemandée, QteExpédiée, QteRestante,
            UM, Coût, PrixUnitaire, Escompte, TaxeFédérale, Statut, Action, Usager, Succursale
        }
    }
}
