// Stand-in for DevExpress PDF (not served): PdfDocumentProcessor creates, appends and saves documents by importing pages with PDFsharp.
using System;
using System.Drawing.Printing;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace DevExpress.Pdf
{
    public class PdfPrinterSettings
    {
        public PdfPrinterSettings() : this(new PrinterSettings()) { }
        public PdfPrinterSettings(PrinterSettings settings) { Settings = settings; }
        public PrinterSettings Settings { get; }
    }
    public class PageList : DevExpress.XtraPrinting.PageList
    {
        public PageList() { }
        public PageList(DevExpress.XtraPrinting.Document document) : base(document) { }
    }
    public class PdfDocumentProcessor : IDisposable
    {
        PdfSharp.Pdf.PdfDocument doc; string cible;
        public void CreateEmptyDocument() { doc = new PdfSharp.Pdf.PdfDocument(); cible = null; }
        public void CreateEmptyDocument(string path) { CreateEmptyDocument(); cible = path; }
        /// <summary>
        /// In this stub the stream argument is ignored, so nothing is ever written to it.
        /// DevExpress saves the new document to the given stream.
        /// </summary>
        public void CreateEmptyDocument(Stream stream) { CreateEmptyDocument(); }
        public void LoadDocument(string path) { using (var f = File.OpenRead(path)) LoadDocument(f); }
        public void LoadDocument(Stream stream) { CreateEmptyDocument(); AppendDocument(stream); }
        public void AppendDocument(string path) { using (var f = File.OpenRead(path)) AppendDocument(f); }
        public void AppendDocument(byte[] data) { using (var m = new MemoryStream(data)) AppendDocument(m); }
        public void AppendDocument(Stream stream)
        {
            if (doc == null) CreateEmptyDocument();
            var m = new MemoryStream();
            if (stream.CanSeek) stream.Position = 0;
            stream.CopyTo(m); m.Position = 0;
            using (var src = PdfReader.Open(m, PdfDocumentOpenMode.Import))
                foreach (var p in src.Pages) doc.AddPage(p);
        }
        public void SaveDocument(string path) => File.WriteAllBytes(path, Octets());
        public void SaveDocument(Stream stream) { var b = Octets(); stream.Write(b, 0, b.Length); }
        byte[] Octets()
        {
            if (doc == null) CreateEmptyDocument(); if (doc.PageCount == 0) doc.AddPage();
            var m = new MemoryStream(); doc.Save(m, false); var b = m.ToArray();
            doc = PdfReader.Open(new MemoryStream(b), PdfDocumentOpenMode.Modify); return b;
        }
        public void CloseDocument() { if (doc != null && cible != null && doc.PageCount > 0) File.WriteAllBytes(cible, Octets()); cible = null; }
        public void Dispose() { try { CloseDocument(); } catch (IOException) { } doc = null; }
    }
}
