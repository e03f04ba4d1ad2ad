using System;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Saisie de l'URL d'une image : rendue dans Url, ou écrite dans LeURL de la création rapide qui l'a ouverte.
    public partial class frmInputImage : QRibbonForm
    {
        public string Url { get; private set; }
        private readonly frmCreationRapide creationRapide;

        public frmInputImage(string url, string message, string titre)
        {
            InitializeComponent();
            Text = titre; lblMessage.Text = message; txtUrl.Text = url;
            if (Langue.IsAnglais()) btnAnnuler.Text = "Cancel";
        }

        public frmInputImage(frmCreationRapide creationRapide, string url)
            : this(url, Langue.IsAnglais() ? "Enter the image URL" : "Veuillez saisir l'URL de l'image", Langue.IsAnglais() ? "External link" : "Lien externe")
        {
            this.creationRapide = creationRapide;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Url = txtUrl.Text.Trim();
            if (creationRapide != null) creationRapide.LeURL = Url;
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) => Close();
    }
}
