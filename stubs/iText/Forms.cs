// Stand-in for iText 7 form filling (not served): reader, writer, document and AcroForm fields over PDFsharp 6.2.4.
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;
using PdfSharp.Pdf.IO;

namespace iText.Kernel.Pdf
{
    public class PdfReader
    {
        internal readonly byte[] Bytes;
        public PdfReader(string filename) { Bytes = File.ReadAllBytes(filename); }
        /// <summary>
        /// The flag is ignored in this stub; iText uses it to open owner-password-protected
        /// documents for modification.
        /// </summary>
        public PdfReader SetUnethicalReading(bool unethicalReading) => this;
        public void Close() { }
    }

    public class PdfWriter
    {
        internal readonly Stream S;
        public PdfWriter(Stream os) { S = os; }
        public PdfWriter(string filename) : this(File.Create(filename)) { }
        public void Close() => S.Dispose();
    }

    public class PdfDocument
    {
        internal PdfSharp.Pdf.PdfDocument D;
        readonly PdfWriter w;

        public PdfDocument(PdfReader reader, PdfWriter writer)
        {
            StandIns.LiberationFonts.Init();
            D = PdfSharp.Pdf.IO.PdfReader.Open(new MemoryStream(reader.Bytes), PdfDocumentOpenMode.Modify);
            w = writer;
        }

        public void Close()
        {
            if (D == null) return;
            D.Save(w.S, false);
            D = null;
            w.Close();
        }
    }
}

namespace iText.Forms
{
    public class PdfAcroForm
    {
        readonly PdfSharp.Pdf.AcroForms.PdfAcroForm f;
        PdfAcroForm(PdfSharp.Pdf.AcroForms.PdfAcroForm f) { this.f = f; }
        /// <summary>
        /// Asked to create a missing form, this stub wraps none, unlike iText, which adds one, so
        /// GetField then gives null.
        /// </summary>
        public static PdfAcroForm GetAcroForm(iText.Kernel.Pdf.PdfDocument document, bool createIfNotExist) => document.D.AcroForm == null && !createIfNotExist ? null : new PdfAcroForm(document.D.AcroForm);

        public PdfAcroForm SetGenerateAppearance(bool generateAppearance)
        {
            f?.Elements.SetBoolean(PdfSharp.Pdf.AcroForms.PdfAcroForm.Keys.NeedAppearances, generateAppearance);
            return this;
        }

        public Fields.PdfFormField GetField(string fieldName)
        {
            var a = f?.Fields[fieldName];
            return a == null ? null : new Fields.PdfFormField { F = a };
        }
    }
}

namespace iText.Forms.Fields
{
    public class PdfFormField
    {
        internal PdfAcroField F;

        public PdfFormField SetValue(string value)
        {
            F.Value = new PdfString(value ?? string.Empty, PdfStringEncoding.Unicode);
            return this;
        }
    }
}
