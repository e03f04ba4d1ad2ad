/*
 * Builds a form that, right after its controls are initialized, reads an HTML file from a fixed
 * local path and shows its text in a rich edit control. On disposal it releases its component
 * container.
 */
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RENSATIX
{
    public partial class frmTest : Form
    {
        private IContainer components = null;

        public frmTest()
        {
            InitializeComponent();
            // If the file is missing or unreadable, the exception leaves the constructor and no
            // form is created.
            Chargement();
        }

        private void Chargement()
        {
            // Lire le fichier HTML depuis le disque
            string htmlContent;
            // The using block closes the file even if ReadToEnd throws. StreamReader uses the byte
            // order mark to pick the encoding, or UTF-8 if there is none.
            using (var reader = new StreamReader(@"C:\Users\usager\Desktop\Rensatix - Livraison Planifiée.html"))
            {
                htmlContent = reader.ReadToEnd();
            }

            // Charger le HTML dans le contrôle
            richEditControl1.HtmlText = htmlContent;
        }

        protected override void Dispose(bool disposing)
        {
            // The component container is released only when disposing is true, but base.Dispose
            // always runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
