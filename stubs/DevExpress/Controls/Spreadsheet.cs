// Stand-in for DevExpress (not served): DevExpress.Spreadsheet Workbook/Worksheet/CellRange over ClosedXML; ExportToPdf draws the used range with PDFsharp.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ClosedXML.Excel;

namespace DevExpress.Spreadsheet
{
    /// <summary>
    /// Maps the DevExpress.Spreadsheet object model onto ClosedXML. Workbook holds an XLWorkbook,
    /// and the worksheet, range and cell wrappers are created fresh on each access. They keep only
    /// the sheet and zero-based bounds, and add one when calling ClosedXML. CellValue turns empty
    /// strings into empty cells and integral numbers into doubles. CSV saving writes the active
    /// sheet's display text. PDF export draws each sheet's used range with PDFsharp, getting font
    /// files through PdfFonts.
    /// </summary>
    public enum DocumentFormat { Undefined, Xlsx, Xls, Csv, Text, Xlsm, OpenXml = Xlsx }
    public enum BuiltInStyleId { Normal, Heading1, Heading2, Heading3, Heading4, Title, Total, Good, Bad, Neutral }
    public enum PageOrientation { Default, Portrait, Landscape }

    public class CellValue
    {
        internal readonly object v;
        internal CellValue(object value) { v = value is string s && s.Length == 0 ? null : value; }
        public static readonly CellValue Empty = new CellValue(null);
        public bool IsEmpty => v == null;
        public bool IsText => v is string;
        public bool IsNumeric => v is double || v is int || v is decimal;
        public bool IsBoolean => v is bool;
        public bool IsDateTime => v is DateTime;
        public string TextValue => v as string;
        public double NumericValue => IsNumeric ? Convert.ToDouble(v) : 0;
        public bool BooleanValue => v is bool b && b;
        public DateTime DateTimeValue => v is DateTime d ? d : DateTime.MinValue;
        public override string ToString() => v is double d ? d.ToString(CultureInfo.CurrentCulture) : Convert.ToString(v, CultureInfo.CurrentCulture) ?? "";
        public static implicit operator CellValue(string s) => new CellValue(s);
        public static implicit operator CellValue(double d) => new CellValue(d);
        public static implicit operator CellValue(int d) => new CellValue((double)d);
        public static implicit operator CellValue(decimal d) => new CellValue((double)d);
        public static implicit operator CellValue(bool b) => new CellValue(b);
        public static implicit operator CellValue(DateTime d) => new CellValue(d);
        public static CellValue FromObject(object o) => o == null || o is DBNull ? Empty : o is CellValue c ? c : o is string || o is bool || o is DateTime ? new CellValue(o) : o is IConvertible && !(o is char) ? new CellValue(Convert.ToDouble(o)) : new CellValue(o.ToString());
    }

    public class Style
    {
        internal BuiltInStyleId Id;
        internal Style(BuiltInStyleId id) { Id = id; }
        public string Name => Id.ToString();
        internal void Apply(IXLStyle s)
        {
            if (Id == BuiltInStyleId.Heading1 || Id == BuiltInStyleId.Heading2 || Id == BuiltInStyleId.Heading3 || Id == BuiltInStyleId.Heading4 || Id == BuiltInStyleId.Title || Id == BuiltInStyleId.Total)
            {
                s.Font.Bold = true;
                s.Font.FontSize = Id == BuiltInStyleId.Heading1 ? 15 : Id == BuiltInStyleId.Heading2 ? 13 : 11;
                s.Border.BottomBorder = Id == BuiltInStyleId.Total ? XLBorderStyleValues.Double : XLBorderStyleValues.Medium;
                if (Id == BuiltInStyleId.Total) s.Border.TopBorder = XLBorderStyleValues.Thin;
            }
        }
    }
    public class StyleCollection
    {
        public Style this[BuiltInStyleId id] => new Style(id);
        public Style this[string name] => Enum.TryParse<BuiltInStyleId>(name, out var id) ? new Style(id) : new Style(BuiltInStyleId.Normal);
    }
    public class SpreadsheetFont
    {
        readonly IXLRange r;
        internal SpreadsheetFont(IXLRange r) { this.r = r; }
        public bool Bold { get => r.Style.Font.Bold; set => r.Style.Font.Bold = value; }
        public bool Italic { get => r.Style.Font.Italic; set => r.Style.Font.Italic = value; }
        public double Size { get => r.Style.Font.FontSize; set => r.Style.Font.FontSize = value; }
        public string Name { get => r.Style.Font.FontName; set => r.Style.Font.FontName = value; }
        /// <summary>
        /// The getter always returns black, unlike DevExpress, which reports the range's font
        /// color; only the setter reaches the file.
        /// </summary>
        public System.Drawing.Color Color { get => System.Drawing.Color.Black; set => r.Style.Font.FontColor = XLColor.FromColor(value); }
    }

    public class CellRange : IEnumerable<Cell>
    {
        internal readonly Worksheet ws; internal readonly int r0, c0, r1, c1;
        internal CellRange(Worksheet ws, int r0, int c0, int r1, int c1) { this.ws = ws; this.r0 = r0; this.c0 = c0; this.r1 = r1; this.c1 = c1; }
        internal IXLRange X => ws.xl.Range(r0 + 1, c0 + 1, r1 + 1, c1 + 1);
        public Worksheet Worksheet => ws;
        public int TopRowIndex => r0;
        public int BottomRowIndex => r1;
        public int LeftColumnIndex => c0;
        public int RightColumnIndex => c1;
        public int RowIndex => r0;
        public int ColumnIndex => c0;
        public int RowCount => r1 - r0 + 1;
        public int ColumnCount => c1 - c0 + 1;
        public Cell this[int index] => new Cell(ws, r0 + index / ColumnCount, c0 + index % ColumnCount);
        public Cell this[int row, int column] => new Cell(ws, r0 + row, c0 + column);
        public virtual CellValue Value { get => this[0].Value; set { foreach (var c in this) c.Value = value; } }
        public void SetValue(object value) => Value = CellValue.FromObject(value);
        public Style Style { set { value.Apply(X.Style); } }
        public SpreadsheetFont Font => new SpreadsheetFont(X);
        public double ColumnWidth { get => ws.xl.Column(c0 + 1).Width * 22; set { for (int c = c0; c <= c1; c++) ws.xl.Column(c + 1).Width = value / 22; } }
        public double RowHeight { get => ws.xl.Row(r0 + 1).Height; set { for (int r = r0; r <= r1; r++) ws.xl.Row(r + 1).Height = value / 4.17; } }
        public string NumberFormat { get => X.Style.NumberFormat.Format; set => X.Style.NumberFormat.Format = value; }
        public string GetReferenceA1() => X.RangeAddress.ToStringRelative();
        public void Merge() => X.Merge();
        public void Clear() => X.Clear();
        public IEnumerator<Cell> GetEnumerator() { for (int r = r0; r <= r1; r++) for (int c = c0; c <= c1; c++) yield return new Cell(ws, r, c); }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
    public class Cell : CellRange
    {
        internal Cell(Worksheet ws, int r, int c) : base(ws, r, c, r, c) { }
        IXLCell XC => ws.xl.Cell(r0 + 1, c0 + 1);
        public override CellValue Value
        {
            get { var c = XC; if (c.IsEmpty()) return CellValue.Empty; var v = c.Value; return v is string s ? new CellValue(s) : CellValue.FromObject(v); }
            set { var c = XC; if (value == null || value.v == null) c.Clear(XLClearOptions.Contents); else c.Value = value.v; }
        }
        public string DisplayText => XC.GetFormattedString();
        public string Formula { get => XC.FormulaA1; set => XC.FormulaA1 = value; }
    }
    public class CellCollection
    {
        readonly Worksheet ws;
        internal CellCollection(Worksheet ws) { this.ws = ws; }
        public Cell this[int row, int column] => new Cell(ws, row, column);
        public Cell this[string a1] { get { var a = ws.xl.Cell(a1).Address; return new Cell(ws, a.RowNumber - 1, a.ColumnNumber - 1); } }
    }
    public class Column : CellRange
    {
        internal Column(Worksheet ws, int c) : base(ws, 0, c, 1048575, c) { }
        public void AutoFit() => ws.xl.Column(c0 + 1).AdjustToContents();
        public bool Visible { get => !ws.xl.Column(c0 + 1).IsHidden; set { if (value) ws.xl.Column(c0 + 1).Unhide(); else ws.xl.Column(c0 + 1).Hide(); } }
        public double Width { get => ColumnWidth; set => ColumnWidth = value; }
    }
    public class ColumnCollection
    {
        readonly Worksheet ws;
        internal ColumnCollection(Worksheet ws) { this.ws = ws; }
        public Column this[int i] => new Column(ws, i);
        public Column this[string letters] => new Column(ws, XLHelper.GetColumnNumberFromLetter(letters) - 1);
        public void AutoFit(int first, int last) { for (int c = first; c <= last; c++) ws.xl.Column(c + 1).AdjustToContents(); }
    }
    public class ConditionalFormattingCollection
    {
        readonly Worksheet ws;
        internal ConditionalFormattingCollection(Worksheet ws) { this.ws = ws; }
        public void Clear() => ws.xl.ConditionalFormats.RemoveAll();
    }
    /// <summary>
    /// These settings are only stored and never written to the sheet, so gridlines stay visible in
    /// the saved file, unlike DevExpress; only ExportToPdf reads Orientation.
    /// </summary>
    public class WorksheetView
    {
        public PageOrientation Orientation { get; set; }
        public bool ShowGridlines { get; set; } = true;
    }

    public class Worksheet
    {
        internal IXLWorksheet xl;
        internal Worksheet(IXLWorksheet xl) { this.xl = xl; }
        public string Name { get => xl.Name; set => xl.Name = value; }
        public int Index => xl.Position - 1;
        public CellCollection Cells => new CellCollection(this);
        public ColumnCollection Columns => new ColumnCollection(this);
        public ConditionalFormattingCollection ConditionalFormattings => new ConditionalFormattingCollection(this);
        public WorksheetView ActiveView { get; } = new WorksheetView();
        public bool Visible { get => xl.Visibility == XLWorksheetVisibility.Visible; set => xl.Visibility = value ? XLWorksheetVisibility.Visible : XLWorksheetVisibility.Hidden; }
        public Cell this[int row, int column] => new Cell(this, row, column);
        public CellRange this[string reference]
        {
            get
            {
                var a = xl.Range(reference).RangeAddress;
                int r0 = a.FirstAddress.RowNumber - 1, c0 = a.FirstAddress.ColumnNumber - 1, r1 = a.LastAddress.RowNumber - 1, c1 = a.LastAddress.ColumnNumber - 1;
                return r0 == r1 && c0 == c1 ? new Cell(this, r0, c0) : new CellRange(this, r0, c0, r1, c1);
            }
        }
        public Worksheet Range => this;
        public CellRange GetUsedRange()
        {
            var lr = xl.LastRowUsed(); var lc = xl.LastColumnUsed();
            return new CellRange(this, 0, 0, Math.Max(0, (lr?.RowNumber() ?? 1) - 1), Math.Max(0, (lc?.ColumnNumber() ?? 1) - 1));
        }
        public void CopyFrom(Worksheet source)
        {
            xl.Clear();
            var used = source.xl.RangeUsed(); if (used == null) return;
            var a = used.RangeAddress.FirstAddress;
            used.CopyTo(xl.Cell(a.RowNumber, a.ColumnNumber));
            foreach (var c in source.xl.ColumnsUsed()) xl.Column(c.ColumnNumber()).Width = c.Width;
        }
        public override string ToString() => Name;
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        readonly Workbook wb;
        internal WorksheetCollection(Workbook wb) { this.wb = wb; }
        IEnumerable<Worksheet> All => wb.xl.Worksheets.Select(w => new Worksheet(w));
        public int Count => wb.xl.Worksheets.Count;
        public Worksheet this[int i] => new Worksheet(wb.xl.Worksheet(i + 1));
        public Worksheet this[string name] => wb.xl.TryGetWorksheet(name, out var w) ? new Worksheet(w) : null;
        public Worksheet Add() { int n = Count + 1; while (wb.xl.Worksheets.Contains("Sheet" + n)) n++; return Add("Sheet" + n); }
        public Worksheet Add(string name) => new Worksheet(wb.xl.Worksheets.Add(name));
        public Worksheet Insert(int index, string name) => new Worksheet(wb.xl.Worksheets.Add(name, index + 1));
        public void RemoveAt(int i) => wb.xl.Worksheet(i + 1).Delete();
        public void Remove(Worksheet w) => w.xl.Delete();
        public bool Contains(string name) => wb.xl.Worksheets.Contains(name);
        public Worksheet ActiveWorksheet
        {
            get { var a = wb.xl.Worksheets.FirstOrDefault(w => w.TabActive) ?? wb.xl.Worksheets.FirstOrDefault(); return a == null ? null : new Worksheet(a); }
            set { foreach (var w in wb.xl.Worksheets) w.TabActive = w == value.xl; }
        }
        public IEnumerator<Worksheet> GetEnumerator() => All.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public interface IWorkbook : IDisposable
    {
        WorksheetCollection Worksheets { get; }
        void SaveDocument(string path);
        bool LoadDocument(string path);
    }

    public class Workbook : IWorkbook
    {
        internal XLWorkbook xl = New();
        static XLWorkbook New() { var w = new XLWorkbook(); w.Worksheets.Add("Sheet1"); return w; }
        public WorksheetCollection Worksheets => new WorksheetCollection(this);
        public StyleCollection Styles { get; } = new StyleCollection();
        /// <summary>
        /// Both update methods do nothing in this stub, whereas DevExpress suspends workbook
        /// updates until EndUpdate; every change here takes effect at once.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public bool LoadDocument(string path) { using (var f = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) return LoadDocument(f); }
        /// <summary>
        /// The format argument is ignored and the content is always read as a ClosedXML workbook,
        /// unlike DevExpress, which parses the named format.
        /// </summary>
        public bool LoadDocument(string path, DocumentFormat format) => LoadDocument(path);
        public bool LoadDocument(Stream stream) { var m = new MemoryStream(); if (stream.CanSeek) stream.Position = 0; stream.CopyTo(m); m.Position = 0; xl = new XLWorkbook(m); return true; }
        public bool LoadDocument(Stream stream, DocumentFormat format) => LoadDocument(stream);
        public bool LoadDocument(byte[] data) => LoadDocument(new MemoryStream(data));
        public bool LoadDocument(byte[] data, DocumentFormat format) => LoadDocument(data);
        public void SaveDocument(string path) { if (Path.GetExtension(path).ToLowerInvariant() == ".csv") SaveCsv(path); else xl.SaveAs(path); }
        public void SaveDocument(string path, DocumentFormat format) { if (format == DocumentFormat.Csv) SaveCsv(path); else xl.SaveAs(path); }
        /// <summary>
        /// The format is ignored and the stream always receives xlsx, unlike DevExpress, which
        /// writes the requested format; the byte-array overload below does the same.
        /// </summary>
        public void SaveDocument(Stream stream, DocumentFormat format) => xl.SaveAs(stream);
        public byte[] SaveDocument(DocumentFormat format) { var m = new MemoryStream(); xl.SaveAs(m); return m.ToArray(); }
        void SaveCsv(string path)
        {
            var ws = Worksheets.ActiveWorksheet; var u = ws.GetUsedRange();
            File.WriteAllLines(path, Enumerable.Range(0, u.RowCount).Select(r => string.Join(",", Enumerable.Range(0, u.ColumnCount).Select(c => { var s = ws[r, c].DisplayText; return s.Contains(",") || s.Contains("\"") ? "\"" + s.Replace("\"", "\"\"") + "\"" : s; }))));
        }
        public void ExportToPdf(string path) { using (var f = File.Create(path)) ExportToPdf(f); }
        /// <summary>
        /// Unlike DevExpress, only cell text and bold weight are drawn, in 8-point Arial, with no
        /// borders, fills or wrapping, and columns past the right margin are dropped.
        /// </summary>
        public void ExportToPdf(Stream stream)
        {
            PdfFonts.Ensure();
            var doc = new PdfSharp.Pdf.PdfDocument();
            var font = new PdfSharp.Drawing.XFont("Arial", 8);
            var bold = new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Bold);
            foreach (var ws in Worksheets)
            {
                var u = ws.GetUsedRange(); bool land = ws.ActiveView.Orientation == PageOrientation.Landscape;
                double m = 30, lh = 12; int cols = u.ColumnCount;
                var widths = Enumerable.Range(0, cols).Select(c => Math.Max(20, ws.xl.Column(c + 1).Width * 5.5)).ToArray();
                PdfSharp.Pdf.PdfPage page = null; PdfSharp.Drawing.XGraphics g = null; double y = 0;
                for (int r = 0; r < u.RowCount; r++)
                {
                    if (page == null || y + lh > page.Height.Point - m)
                    {
                        g?.Dispose(); page = doc.AddPage(); if (land) page.Orientation = PdfSharp.PageOrientation.Landscape;
                        g = PdfSharp.Drawing.XGraphics.FromPdfPage(page); y = m;
                    }
                    double x = m;
                    for (int c = 0; c < cols && x < page.Width.Point - m; c++)
                    {
                        var cell = ws.xl.Cell(r + 1, c + 1); var t = cell.GetFormattedString();
                        if (t.Length > 0) g.DrawString(t, cell.Style.Font.Bold ? bold : font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(x, y, widths[c] - 2, lh), PdfSharp.Drawing.XStringFormats.TopLeft);
                        x += widths[c];
                    }
                    y += lh;
                }
                if (page == null) doc.AddPage();
                g?.Dispose();
            }
            doc.Save(stream, false);
        }
        public void Dispose() => xl?.Dispose();
    }

    sealed class PdfFonts : PdfSharp.Fonts.IFontResolver
    {
        public static void Ensure()
        {
            if (PdfSharp.Fonts.GlobalFontSettings.FontResolver == null) PdfSharp.Fonts.GlobalFontSettings.FontResolver = new PdfFonts();
            else if (PdfSharp.Fonts.GlobalFontSettings.FallbackFontResolver == null) PdfSharp.Fonts.GlobalFontSettings.FallbackFontResolver = new PdfFonts();
        }
        public PdfSharp.Fonts.FontResolverInfo ResolveTypeface(string family, bool bold, bool italic) => new PdfSharp.Fonts.FontResolverInfo(bold ? "B" : "R");
        public byte[] GetFont(string face)
        {
            foreach (var p in new[] { "/usr/share/fonts/truetype/liberation/LiberationSans-", "/usr/share/fonts/truetype/dejavu/DejaVuSans", Environment.GetFolderPath(Environment.SpecialFolder.Fonts) + "/arial" })
            {
                var f = p + (face == "B" ? (p.EndsWith("-") ? "Bold" : p.EndsWith("arial") ? "bd" : "-Bold") : (p.EndsWith("-") ? "Regular" : "")) + ".ttf";
                if (File.Exists(f)) return File.ReadAllBytes(f);
            }
            return null;
        }
    }
}

namespace DevExpress.XtraSpreadsheet
{
    /// <summary>
    /// This is a plain DataGridView that never shows Document, unlike the DevExpress control, which
    /// displays and edits the workbook; the two methods only forward to it.
    /// </summary>
    public class SpreadsheetControl : System.Windows.Forms.DataGridView
    {
        public DevExpress.Spreadsheet.IWorkbook Document { get; } = new DevExpress.Spreadsheet.Workbook();
        public bool LoadDocument(string path) => Document.LoadDocument(path);
        public void SaveDocument(string path) => Document.SaveDocument(path);
    }
}
