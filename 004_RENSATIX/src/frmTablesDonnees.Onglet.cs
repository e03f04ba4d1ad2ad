/*
 * Adds to the partial ribbon form class a nested enumeration of five constants with default
 * numbering.
 */
using Qios.DevSuite.Components.Ribbon;
namespace RENSATIX
{
    public partial class frmTablesDonnees : QRibbonForm
    {
        #region Nested Classes

        #region ONGLET ENUM

        public enum Onglet
        {
            /// <summary>
            /// Implicitly zero, so a default Onglet equals na; the others follow as 1 through 4.
            /// </summary>
            na,
            tauxHoraire,
            uniteMesure,
            typeFournisseurService,
            vehicule,
        } 

        #endregion

        #endregion
    }
}
