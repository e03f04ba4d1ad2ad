using System.Reflection;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // À propos : version du programme et compagnie ouverte.
    public partial class frmAPropos : QRibbonForm
    {
        public frmAPropos()
        {
            InitializeComponent();
            bool an = Langue.IsAnglais();
            if (an) { Text = "About"; btnOk.Text = "OK"; }
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
            lblCompagnie.Text = (an ? "Company: " : "Compagnie : ") + Util.DatabaseLoggedOn;
        }
    }
}
