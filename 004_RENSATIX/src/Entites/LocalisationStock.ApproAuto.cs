// Membre lu par frmBonPreparation (tri des localisations)
namespace RENSATIX.Entites
{
    public partial class LocalisationStock
    {
        /// <summary>
        /// Indique une localisation à approvisionnement automatique (tri des localisations proposées à la préparation)
        /// </summary>
        public bool LocalisationAApproAuto { get; set; }
    }
}
