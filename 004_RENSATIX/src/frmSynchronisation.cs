using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    /// <summary>
    /// Fenêtre de synchronisation ouverte par frmAuthentification.Updater.
    /// </summary>
    public partial class frmSynchronisation : QRibbonForm
    {
        public frmSynchronisation()
        {
            InitializeComponent();
        }
    }
}
