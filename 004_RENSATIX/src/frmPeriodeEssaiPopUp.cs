using Qios.DevSuite.Components.Ribbon;
using System;

namespace RENSATIX
{
    /// <summary>
    /// Avis de fin de la période d'essai, montré à la connexion avec la date de fin.
    /// </summary>
    public partial class frmPeriodeEssaiPopUp : QRibbonForm
    {
        public frmPeriodeEssaiPopUp(DateTime dateFin)
        {
            InitializeComponent();
            bool terminee = DateTime.Now.Date > dateFin.Date;
            if (Langue.IsAnglais())
            {
                Text = "Trial period";
                lblMessage.Text = (terminee ? "Your trial period ended on " : "Your trial period ends on ") + dateFin.ToString("yyyy-MM-dd") + ".";
            }
            else
                lblMessage.Text = (terminee ? "Votre période d'essai a pris fin le " : "Votre période d'essai se termine le ") + dateFin.ToString("yyyy-MM-dd") + ".";
        }
    }
}
