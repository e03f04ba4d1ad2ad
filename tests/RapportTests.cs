using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using RENSATIX.Rapports;
using RENSATIX.Rapports.Gestion;
using Xunit;

namespace Tests
{
    // 004: a report (DevExpress) built from rows, exported to PDF as frmPrint's "Enregistrer en PDF" does.
    public class RapportTests
    {
        static IEnumerable<string> Textes(CObject o) =>
            o is CString s ? new[] { s.Value } : o is CSequence q ? q.SelectMany(Textes) : o is COperator op ? op.Operands.SelectMany(Textes) : Enumerable.Empty<string>();

        [Fact]
        public void XtraProvision_exporte_ses_lignes_et_le_total_en_pdf()
        {
            var achats = new List<Achat>
            {
                new Achat { ProduitID = 1, NumeroProduit = "TAP-1", ProduitFr = "Tapis rouge", Cout = 100.50m, Provision = 12.25m },
                new Achat { ProduitID = 2, NumeroProduit = "TAP-2", ProduitFr = "Tapis bleu", Cout = 200.25m, Provision = 30.00m },
            };
            // As frmRapportGestion2 does for the transport provision without grouping.
            var xtra = new XtraProvision(new ReportHeader { Title = "Provision transport", Company = "Compagnie test" }, achats, 1, false, "", "", "", "", XtraProvision.Rapport.provision);
            xtra.DisableAllGroups();
            xtra.SetLayoutProvision();
            xtra.EnableGroupHeader(0);
            xtra.DisableAucunFooter();
            xtra.CreateDocument();
            var pdf = new MemoryStream();
            xtra.ExportToPdf(pdf);

            pdf.Position = 0;
            var doc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import);
            // One text per cell, in reading order: each line must have the columns of the header (Coût, Provision, Comptabilisé).
            string texte = string.Join("|", doc.Pages.Cast<PdfPage>().SelectMany(p => Textes(ContentReader.ReadContent(p))));
            Assert.Contains("Provision transport", texte);
            Assert.Contains("Coût|Provision|Comptabilisé", texte);
            Assert.Contains(string.Join("|", "Tapis rouge", 100.50m.ToString("n2"), 12.25m.ToString("n2")), texte);
            Assert.Contains(string.Join("|", "Tapis bleu", 200.25m.ToString("n2"), 30m.ToString("n2")), texte);
            Assert.Contains(string.Join("|", "Total", 300.75m.ToString("n2"), 42.25m.ToString("n2")), texte);
        }
    }
}
