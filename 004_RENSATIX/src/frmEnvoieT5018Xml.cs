using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Renseignements du transmetteur (enregistrement T619) pour le fichier XML T5018 de l'exercice.
    public partial class frmEnvoieT5018Xml : QRibbonForm
    {
        public enum Action { annuler, envoyer }
        public class T619
        {
            public string Representant, IdentificationDuFichier, Langue, Nom, IndicatifRegional, Telephone, Courriel;
        }
        public Action ActionPoserParUsager { get; private set; }
        public T619 T619Remplie { get; private set; }

        public frmEnvoieT5018Xml(Comptabilite.Exercice exercice)
        {
            InitializeComponent();
            bool an = RENSATIX.Langue.IsAnglais();
            cmbLangue.Items.AddRange(new object[] { "F", "E" });
            cmbLangue.SelectedIndex = an ? 1 : 0;
            if (an)
            {
                Text = "T5018 - Transmitter"; lblRepresentant.Text = "Representative ID"; lblIdentification.Text = "Submission reference ID"; lblLangue.Text = "Language";
                lblNom.Text = "Contact name"; lblIndicatif.Text = "Area code"; lblTelephone.Text = "Phone"; lblCourriel.Text = "Email"; btnEnvoyer.Text = "Create"; btnAnnuler.Text = "Cancel";
            }
        }

        private void btnEnvoyer_Click(object sender, EventArgs e)
        {
            foreach (var txt in new[] { txtNom, txtIndicatif, txtTelephone, txtCourriel })
                if (string.IsNullOrWhiteSpace(txt.Text))
                {
                    txt.BackColor = Util.GetCouleurTextbox;
                    txt.Focus();
                    return;
                }
            T619Remplie = new T619
            {
                Representant = txtRepresentant.Text.Trim(), IdentificationDuFichier = txtIdentification.Text.Trim(), Langue = cmbLangue.Text,
                Nom = txtNom.Text.Trim(), IndicatifRegional = txtIndicatif.Text.Trim(), Telephone = txtTelephone.Text.Trim(), Courriel = txtCourriel.Text.Trim()
            };
            ActionPoserParUsager = Action.envoyer;
            Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e) { ActionPoserParUsager = Action.annuler; Close(); }
    }
}
