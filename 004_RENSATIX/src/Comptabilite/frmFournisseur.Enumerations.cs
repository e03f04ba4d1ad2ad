using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.Comptabilite
{
    public partial class frmFournisseur : QRibbonForm
    {
#if false // déjà déclaré dans frmFournisseur.cs
        /// <summary>
        /// Chooses what the window does once a record has been saved.
        /// </summary>
        public enum ActionApresEnregistrement
        {
            aucun,
            fermer
        }
        /// <summary>
        /// Records which kind of record opened this window.
        /// </summary>
        public enum FenetreAppeler
        {
            fournisseur,
            employe,
        }
#endif
    }
}
