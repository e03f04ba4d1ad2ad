/*
 * Shows a service agreement of the type given to the constructor as read-only text, lists the
 * users who accepted it, and can record the current user's acceptance. The rensatix text comes
 * from a local RTF file chosen by language. The solvaria text is downloaded from Google Cloud
 * Storage, and only that type can reveal the hidden btnAutoriser.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Google.Cloud.Storage.V1;

namespace RENSATIX
{
    public partial class frmAProposEntenteServiceRensatix : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private Entites.Usager.EntenteService.Type typeEntente;
        public frmAProposEntenteServiceRensatix(Entites.Usager.EntenteService.Type typeEntente)
        {
            InitializeComponent();
            // The type must be stored before Chargement runs, because Chargement picks the text
            // source from it.
            this.typeEntente = typeEntente;
            ChargerTraduction();
            Chargement();
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Service Agreement";
            }
        }

        private void Chargement()
        {
            richTextBox1.BackColor = System.Drawing.SystemColors.Window;
            richTextBox2.BackColor = System.Drawing.SystemColors.Window;
            richTextBox2.BorderStyle = BorderStyle.None;
            richTextBox2.Text += Langue.IsAnglais() ? "Accepted by : " : "Accepté par : ";
            richTextBox2.Text += Environment.NewLine + Environment.NewLine;
            if (typeEntente == Entites.Usager.EntenteService.Type.rensatix)
            {
                if (Langue.IsAnglais())
                    richTextBox1.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "params\\esc-an.rtf");
                else
                    richTextBox1.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "params\\esc-fr.rtf");
            }
            else if (typeEntente == Entites.Usager.EntenteService.Type.solvaria)
            {
                // The Google client library reads this variable to locate its credentials, so it
                // has to be set before the StorageClient is built below.
                Environment.SetEnvironmentVariable(
                    "GOOGLE_APPLICATION_CREDENTIALS",
                    AppDomain.CurrentDomain.BaseDirectory + "\\params\\rensatix-storage.json");
                // EmulatorOrProduction connects to a storage emulator when the emulator
                // environment variable is set, and to the production service otherwise.
                StorageClient storage = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();
                string input;
                // Télécharger le contenu du fichier dans un MemoryStream
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    var download = storage.DownloadObject(
                        "courriels-solvaria",
                        "conditions generales donnees marchands.txt",
                        memoryStream);

                    // Réinitialiser la position du stream pour la lecture
                    memoryStream.Seek(0, SeekOrigin.Begin);

                    // Lire le contenu du stream en tant que chaîne de caractères
                    using (StreamReader reader = new StreamReader(memoryStream, System.Text.Encoding.UTF8))
                    {
                        // This reads the whole object as UTF-8 text. Without the rewind above, the
                        // reader would start at the end of the stream and return an empty string.
                        input = reader.ReadToEnd();
                    }
                }
                richTextBox1.Text = input;
                Entites.Usager.EntenteService entente = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetEntenteService(Auth.Usager.Id, Entites.Usager.EntenteService.Type.solvaria);
                // A null result means the current user has no stored acceptance of this type; that
                // is the only case that shows the accept button.
                if (entente == null)
                    btnAutoriser.Visible = true;
            }
            // Each acceptance adds one line: the short date, a tab, then the first and last name
            // passed through ToLowerFirstLetterCapitalize.
            foreach(Entites.Usager.EntenteService EntenteService in Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagersQuiOntAccepterEntenteService(typeEntente))
            {
                richTextBox2.Text += EntenteService.DateAccepter.ToShortDateString() + "\t" +
                    Methodes.ToLowerFirstLetterCapitalize(EntenteService.Prenom) + " " +
                    Methodes.ToLowerFirstLetterCapitalize(EntenteService.Nom);
                richTextBox2.Text += Environment.NewLine;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAutoriser_Click(object sender, EventArgs e)
        {
            string msg;
            DialogResult result = DialogResult.No;
            // Only the solvaria type asks for confirmation. For any other type, result stays No
            // and the method returns without inserting anything.
            if (typeEntente == Entites.Usager.EntenteService.Type.solvaria)
            {
                if (Langue.IsAnglais())
                    msg = "Would you like to authorize the sharing of your data with Solvaria head office ?";
                else
                    msg = "Désirez-vous autoriser le partage de vos données avec le siège social Solvaria ?";
                result = MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo);
            }
            if (result == DialogResult.No)
                return;

            // The acceptance is stamped with the local DateTime.Now and the logged-in user's Id,
            // and it is inserted before the form closes.
            Entites.Usager.EntenteService entente = new Entites.Usager.EntenteService(Auth.Usager.Id, DateTime.Now, typeEntente);
            entente.Insert();

            Close();
        }
    }
}
