using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    /// <summary>
    /// Configuration de la connexion : montre le serveur et le port que Util.GetHost donne, et le
    /// fichier de configuration d'où ils viennent.
    /// </summary>
    public partial class frmAuthentificationConfiguration : QRibbonForm
    {
        public frmAuthentificationConfiguration()
        {
            InitializeComponent();
            Host hote = Util.GetHost();
            System.Configuration.Configuration config = Util.GetConfiguration();
            txtServeur.Text = hote.IPAddress;
            txtPort.Text = hote.Port.ToString();
            txtFichier.Text = config != null ? config.FilePath : "";
        }
    }
}
