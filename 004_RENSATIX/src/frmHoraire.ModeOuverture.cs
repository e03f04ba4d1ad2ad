/*
 * Defines an int-backed enumeration nested inside the partial frmHoraire ribbon form class.
 */
namespace RENSATIX
{
    public partial class frmHoraire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        public enum ModeOuverture : int
        {
            vide, //0
            avecDate, //1
            /// <summary>
            /// No member has the value 2, since numbering jumps to 3 here and the members after it
            /// run up to 7.
            /// </summary>
            avecReference = 3,
            avecReferencePourLivraison = 4,
            avecAppelService = 5,
            avecMesure = 6, //6
            avecCommandePoseur = 7,
        }
    }
}
