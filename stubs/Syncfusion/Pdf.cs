// Stand-in for Syncfusion PDF (not to be used): documents, pages and loaded files over PDFsharp 6.2.4.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf.IO;
using Syncfusion.Pdf.Graphics;
using P = PdfSharp.Pdf;

namespace Syncfusion.Pdf
{
    public enum PdfPageOrientation { Portrait, Landscape }

    public sealed class PdfPageSize
    {
        public static readonly SizeF Letter = new SizeF(612, 792), A4 = new SizeF(595, 842);
    }

    public class PdfPageSettings
    {
        public SizeF Size { get; set; } = PdfPageSize.A4;
        public PdfMargins Margins { get; set; } = new PdfMargins { All = 40 };
        public PdfPageOrientation Orientation { get; set; }
    }

    public abstract class PdfDocumentBase : IDisposable
    {
        internal P.PdfDocument Doc;
        internal abstract IEnumerable<PdfPageBase> All { get; }

        public void Save(string path) { using (var f = File.Create(path)) Save(f); }

        byte[] saved;

        public void Save(Stream stream)
        {
            if (saved == null)
            {
                foreach (var p in All) p.End();
                var m = new MemoryStream();
                Doc.Save(m, false);
                saved = m.ToArray();
            }
            stream.Write(saved, 0, saved.Length);
        }

        public void Close() => Close(false);
        /// <summary>
        /// The completely flag is ignored and the document is never released; closing only ends the
        /// pages' drawing, while Syncfusion frees the document when it is true.
        /// </summary>
        public void Close(bool completely) { foreach (var p in All) p.End(); }
        public void Dispose() => Close(true);

        public static PdfDocument Merge(params string[] paths)
        {
            var d = new PdfDocument();
            // The imported pages go only into the underlying document and not into Pages, so the
            // result's Pages stays empty, unlike Syncfusion's merged document.
            foreach (var f in paths)
                foreach (var p in PdfReader.Open(new MemoryStream(File.ReadAllBytes(f)), P.IO.PdfDocumentOpenMode.Import).Pages) d.Doc.AddPage(p);
            return d;
        }
    }

    public class PdfDocument : PdfDocumentBase
    {
        public PdfDocument() { Doc = new P.PdfDocument(); Pages = new PdfPageCollection(this); }
        public PdfPageSettings PageSettings { get; set; } = new PdfPageSettings();
        public PdfPageCollection Pages { get; }
        internal override IEnumerable<PdfPageBase> All => Pages;
    }

    public class PdfPageCollection : IEnumerable<PdfPage>
    {
        readonly PdfDocument d;
        readonly List<PdfPage> l = new List<PdfPage>();
        internal PdfPageCollection(PdfDocument d) { this.d = d; }
        public int Count => l.Count;
        public PdfPage this[int i] => l[i];

        public PdfPage Add()
        {
            var s = d.PageSettings;
            float w = s.Size.Width, h = s.Size.Height;
            if (s.Orientation == PdfPageOrientation.Landscape && w < h) { w = h; h = s.Size.Width; }
            var p = d.Doc.AddPage();
            p.Width = XUnit.FromPoint(w); p.Height = XUnit.FromPoint(h);
            var m = s.Margins;
            var pg = new PdfPage { Page = p, Origin = new PointF(m.Left, m.Top), Client = new SizeF(w - m.Left - m.Right, h - m.Top - m.Bottom) };
            l.Add(pg);
            return pg;
        }

        public IEnumerator<PdfPage> GetEnumerator() => l.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => l.GetEnumerator();
    }

    public abstract class PdfPageBase
    {
        internal P.PdfPage Page;
        internal PointF Origin;
        internal SizeF Client;
        PdfGraphics g;
        public PdfGraphics Graphics => g ?? (g = new PdfGraphics(this));
        public SizeF Size => new SizeF((float)Page.Width.Point, (float)Page.Height.Point);
        internal void End() => g?.End();
    }

    public class PdfPage : PdfPageBase { }
}

namespace Syncfusion.Pdf.Parsing
{
    public class PdfLoadedDocument : PdfDocumentBase
    {
        readonly List<PdfPageBase> l = new List<PdfPageBase>();

        public PdfLoadedDocument(string path) : this(File.ReadAllBytes(path)) { }
        public PdfLoadedDocument(Stream s) : this(ReadAll(s)) { }

        public PdfLoadedDocument(byte[] b)
        {
            Doc = PdfReader.Open(new MemoryStream(b), P.IO.PdfDocumentOpenMode.Modify);
            foreach (var p in Doc.Pages)
                l.Add(new PdfLoadedPage { Page = p, Client = new SizeF((float)p.Width.Point, (float)p.Height.Point) });
        }

        static byte[] ReadAll(Stream s) { var m = new MemoryStream(); s.CopyTo(m); return m.ToArray(); }
        public IList<PdfPageBase> Pages => l;
        internal override IEnumerable<PdfPageBase> All => l;
    }

    public class PdfLoadedPage : PdfPageBase { }
}
