using System;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;
using PdfSharp.Pdf.IO;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    // Remplissage d'un formulaire PDF de fournisseur : un champ par ligne; Enregistrer rend le PDF rempli.
    public partial class frmPdfViewer : QRibbonForm
    {
        // PDF rempli; null si l'usager ferme sans enregistrer.
        public byte[] PDF { get; private set; }
        private readonly PdfDocument document;

        public frmPdfViewer(string cheminFichier, Entites.Transaction.Detail detail, bool copieTemporaire)
        {
            InitializeComponent();
            bool an = Langue.IsAnglais();
            Text = Path.GetFileNameWithoutExtension(cheminFichier);
            if (an) { btnEnregistrer.Text = "Save"; btnFermer.Text = "Close"; ColChamp.HeaderText = "Field"; ColValeur.HeaderText = "Value"; }
            document = PdfReader.Open(new MemoryStream(File.ReadAllBytes(cheminFichier)), PdfDocumentOpenMode.Modify);
            if (copieTemporaire) FormClosed += (s, e) => { try { File.Delete(cheminFichier); } catch (IOException) { } };
            if (document.AcroForm == null) return;
            foreach (string nom in document.AcroForm.Fields.DescendantNames)
            {
                var champ = document.AcroForm.Fields[nom];
                if (champ is PdfTextField || champ is PdfCheckBoxField || champ is PdfComboBoxField)
                    dgvChamps.Rows.Add(nom, champ is PdfCheckBoxField c ? (c.Checked ? "X" : string.Empty) : champ.Value?.ToString().Trim('(', ')'));
            }
        }

        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvChamps.Rows)
            {
                var champ = document.AcroForm.Fields[(string)row.Cells[0].Value];
                string valeur = row.Cells[1].Value?.ToString() ?? string.Empty;
                if (champ is PdfCheckBoxField c) c.Checked = !string.IsNullOrWhiteSpace(valeur);
                else if (!champ.ReadOnly) champ.Value = new PdfString(valeur, PdfStringEncoding.Unicode);
            }
            document.AcroForm.Elements.SetBoolean(PdfAcroForm.Keys.NeedAppearances, true);
            using (var ms = new MemoryStream())
            {
                document.Save(ms, false);
                PDF = ms.ToArray();
            }
            Close();
        }

        private void btnFermer_Click(object sender, EventArgs e) => Close();
    }
}
