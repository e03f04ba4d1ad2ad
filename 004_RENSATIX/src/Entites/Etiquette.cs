/*
 * Lays out and paints one printed label per page, either for a stock item or, through a second
 * overload, for a requisition, on top of the framework print-document pipeline. Print raises
 * OnBeginPrint, which chooses between the large layout and the small one (a label side equal to
 * 1), then OnPrintPage, which picks the paint overload. Each paint fills five parallel instance
 * lists in which index i always belongs to the same field: label rectangles, content rectangles,
 * captions, content strings and starting fonts. SetHauteursRectangles or
 * SetHauteursRectanglesPetit then shrinks and grows heights until the stack fills the page height,
 * the Aligner methods restack positions after every change, and SetFontForSize lowers each font by
 * 0.1 point until its text fits its box. A static Delete removes a database row by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Text;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Derives from PrintDocument so the printing framework calls OnBeginPrint and OnPrintPage; all
    /// layout state lives in instance fields that the paint overloads append to and the sizing
    /// helpers change in place, so those helpers only work after a paint overload has filled the
    /// lists.
    /// </summary>
    public class Etiquette : PrintDocument
    {
        /// <summary>
        /// Backing field for PrinterFont; the constructor also stores this same font as
        /// listFonts[0], the starting size for label text. Replacing it through the setter does not
        /// replace listFonts[0], which keeps the reference added at construction.
        /// </summary>
        private Font _font;
        private Requisitions requisition;
        /// <summary>
        /// Added as listFonts[1]; the large layout starts the product-number and stock-number
        /// contents from it, and the requisition overload sizes its barcode row from its line
        /// height.
        /// </summary>
        private Font _StockFont = new Font("Verdana", 100, FontStyle.Bold);
        /// <summary>
        /// Added as listFonts[2]; starting font for every other field, and the font whose line
        /// height gives each caption its first height before fitting.
        /// </summary>
        private Font boldPrinterFont = new Font("Verdana", 100, FontStyle.Bold);
        /// <summary>
        /// Page height and width in drawing units, recomputed by each paint overload and read by
        /// every layout helper; the small layout swaps them when ett.largeur is 1.
        /// </summary>
        float printHeight;
        float printWidth;
        /// <summary>
        /// Always set to 0 by the paint overloads, so a test such as X == leftMargin means a row
        /// starting at the left edge, and printWidth - leftMargin is the full page width.
        /// </summary>
        float leftMargin;
        /// <summary>
        /// Index, in the parallel lists, of the stock-number and product-number entries, or -1 when
        /// absent. SetFontForSize leaves those entries unwrapped, and SetHauteursRectangles pins
        /// their height to 10% of the page when both are present or 20% when only one is.
        /// </summary>
        private int localisationNumStock = -1;
        private int localisationNumProduit = -1;
        /// <summary>
        /// Number of field positions the paint loop scans, from 1 to 18; a field whose position in
        /// ett falls outside that range is never placed.
        /// </summary>
        private const int QUANTITE_DE_PROPRIETES = 18;
        /// <summary>
        /// Y used for a first row that has no previous rectangle to sit under; reset to 0 on each
        /// paint and also used as the top by AlignerRectanglesPetit.
        /// </summary>
        private float CONSTANTE_DE_MARGIN_TOP = 0;
        /// <summary>
        /// Set on each paint to 3% of printWidth, rounded; for a 384-unit width that is 11.52,
        /// rounded to 12.
        /// </summary>
        private int CONSTANTE_CHAR_LIMITE = 0;
        /// <summary>
        /// Content rectangles; index i here matches index i in listeDeLabel, listeLabels,
        /// listeFontPourEspaces and listeContenu, and the sizing and drawing loops rely on that
        /// pairing to match a box with its text and font.
        /// </summary>
        private List<RectangleF> listeDeProprietesChoisies = new List<RectangleF>();
        /// <summary>
        /// Caption rectangles, one per content rectangle in the large layouts; the barcode gets a
        /// zero-size placeholder at Y -1 so the indexes stay paired. The small layout adds nothing
        /// here.
        /// </summary>
        private List<RectangleF> listeDeLabel = new List<RectangleF>();
        /// <summary>
        /// Caption text per row, an empty string for the barcode row.
        /// </summary>
        private List<string> listeLabels = new List<string>();
        /// <summary>
        /// Starting font for each content entry before SetFontForSize shrinks it: listFonts[1] for
        /// the number rows, listFonts[3] for the barcode, listFonts[2] for the rest.
        /// </summary>
        private List<Font> listeFontPourEspaces = new List<Font>();
        /// <summary>
        /// Display text per row; SetFontForSize rewrites entries in place when it rewraps them in
        /// the large layout.
        /// </summary>
        private List<string> listeContenu = new List<string>();
        /// <summary>
        /// True when ett.largeur or ett.longueur is 1; selects the three-column small layout, which
        /// has no separate caption boxes, instead of the caption-over-content layout.
        /// </summary>
        private bool isPetitEtiquette = false;
        /// <summary>
        /// White bands covering the page above and below the barcode cell in the small layout,
        /// painted right after the barcode text.
        /// </summary>
        private List<RectangleF> listeContourCodeBarre = new List<RectangleF>();
        /// <summary>
        /// Holds the collection that owns the barcode font family while fonts made from it are in use.
        /// </summary>
        private PrivateFontCollection fontsCodeBarre;
        /// <summary>
        /// Back step from a loop position to a list index: at position i the previous entry is
        /// listeDeProprietesChoisies[i - 2] and the new entry lands at index i - 1. At i = 1 the
        /// index is -1, the indexer throws ArgumentOutOfRangeException and each field's catch
        /// places the entry at the top margin. This arithmetic matches the lists only when every
        /// earlier position added exactly one entry.
        /// </summary>
        private const int OFFSET_DE_J = 2;
        /// <summary>
        /// Index of the barcode entry in the lists, or -1 when none; used to give it its own
        /// format, its fixed height and its font limits.
        /// </summary>
        private int LocalisationCodeBarre = -1;

        public Stock s { get; set; }
        public LocalisationStock loc { get; set; }
        public string printer { get; set; }
        /// <summary>
        /// Label template: each of its field members holds a position from 1 to 18, or another
        /// value to leave the field out, and largeur and longueur give the label size that
        /// paintEtiquettes multiplies by about 96 to get drawing units.
        /// </summary>
        public EtiquetteStock ett { get; set; }

        Produit p { get; set; }
        /// <summary>
        /// Fonts by role: [0] regular 100 point, [1] and [2] the two bold 100-point fonts, and [3]
        /// the barcode font appended by the first paint of the instance. Code reads these by fixed
        /// index, so the order in which they are added matters.
        /// </summary>
        List<Font> listFonts { get; set; }
        public Font PrinterFont
        {
            get { return _font; }
            set { _font = value; }
        }

        /// <summary>
        /// Leaves ett, p and listFonts unset; the stock paint overload reads all three, so printing
        /// a stock label goes through the four-argument constructor.
        /// </summary>
        public Etiquette() { }

        /// <summary>
        /// Reads s.idProduit before anything else, so s must not be null; the product found through
        /// the database singleton becomes p.
        /// </summary>
        public Etiquette(Stock s, LocalisationStock loc, string printer, EtiquetteStock ett)
        {
            this.loc = loc;
            this.s = s;
            this.printer = printer;
            this.ett = ett;
            p = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(s.idProduit);
            // A product that is not found is replaced by a placeholder with fixed test values, so
            // the layout still has text for every product field instead of reading a null product.
            if(p == null)
            {
                p = new Produit("TEST", "DESCRIPTION", "DESCRIPTION", "TEST MARQUE", "TESTE MARQUE", 1, 1, 99.99, 99.99, "");
            }
            // Insertion order fixes the indexes the rest of the class reads: 0 is the regular font
            // also held in _font, 1 is _StockFont and 2 is boldPrinterFont.
            listFonts = new List<Font>();
            listFonts.Add(_font = new Font("Verdana", 100));
            listFonts.Add(_StockFont);
            listFonts.Add(boldPrinterFont);
        }

        /// <summary>
        /// Runs once when Print starts, before any page is painted; the base call raises the
        /// BeginPrint event first.
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            // For a 1 by 3 label largeur is 1, so the flag turns on and the page is laid out in
            // small mode; when ett is null the flag keeps its current value.
            if(ett != null && (ett.largeur == 1 || ett.longueur == 1))
            {
                isPetitEtiquette = true;
            }
            // Recreates the regular font only if PrinterFont was set to null; listFonts[0] keeps
            // its own reference either way.
            if (_font == null)
                _font = new Font("Verdana", 100);
        }

        /// <summary>
        /// Paints the single page; HasMorePages stays at its default of false, so each print job
        /// ends after this page.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            // A non-null requisition selects the requisition overload; otherwise the stock
            // overload receives the Localisation matching loc, or an empty Localisation when loc
            // is null.
            if(requisition != null)
                paintEtiquettes(e.Graphics);
            else if (loc != null)
            {
                paintEtiquettes(e.Graphics, ett, Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(loc.idLocalisation));
            }
            else
                paintEtiquettes(e.Graphics, ett, new Localisation());
        }

        /// <summary>
        /// Builds a document for one stock item, points it at the named printer and prints it
        /// through Print, which invokes OnBeginPrint and OnPrintPage, then disposes the document.
        /// </summary>
        public static void PrintDocument(Stock s, LocalisationStock loc, string printer, EtiquetteStock ett)
        {
            Produit p = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(s.idProduit);
            Etiquette doc = new Etiquette(s, loc, printer, ett);
            doc.PrinterSettings.PrinterName = printer;
            doc.Print();
            doc.Dispose();
        }

        /// <summary>
        /// Height of Text as its line count times the font's line height, ignoring width and
        /// wrapping: "A\nB" with a 20-unit font gives 2 × 20 = 40, and an empty string still counts
        /// as one line. A null Text throws on Split.
        /// </summary>
        public int GetStringHeight(Font fontMesure, string Text)
        {
            int nbLines = Text.Split('\n').Length;
            int fontHeights = fontMesure.Height * nbLines;
            return fontHeights;
        }
        /// <summary>
        /// Loads one font file into a new private collection and returns its first family; the
        /// collection is handed back through fontCollection because the returned family, and every
        /// font made from it, depends on that collection staying alive.
        /// </summary>
        public FontFamily LoadFontFamily(string fileName, out PrivateFontCollection fontCollection)
        {
            fontCollection = new PrivateFontCollection();
            fontCollection.AddFontFile(fileName);
            return fontCollection.Families[0];
        }
       
        /// <summary>
        /// Shrinks a font 0.1 point at a time until its text fits a box, and returns the result.
        /// Captions are measured against espaceAMesurer with texte, contents against
        /// espaceAMesurerContenu with texteContenu, both at the given indexes. In the large layout
        /// it first rewraps every ordinary content string in place, so listeContenu changes as a
        /// side effect. When shrinking reaches a size of zero or less, the Font constructor throws
        /// ArgumentException and the last valid font is returned.
        /// </summary>
        public Font SetFontForSize(Font policeAChanger, ref List<string> texte, List<string> texteContenu, ref List<RectangleF> espaceAMesurer, ref List<RectangleF> espaceAMesurerContenu, bool isContent, int indexTexte, int indexRectangle)
        {
            //try size of the rectangle to set the size of the actual text to maximum
            // get the min value since we take the minimal dimension of printer page
            // we do not know if the rectangle is horizontal or vertical
            float minMeasurement = 0;

            // Worked case: a 384 by 192 page gives minMeasurement 192, the base for the 2.5%
            // caption size and the 10% margins below.
            if(printWidth > printHeight)
            {
                minMeasurement = printHeight;
            }
            else { minMeasurement = printWidth; }

            try
            {
                if (isPetitEtiquette)
                {
                    if (!isContent)
                    {
                        // Small-layout captions skip measuring and take 2.5% of the smaller page
                        // side: 192 × 0.025 = 4.8 points.
                        policeAChanger = new Font(policeAChanger.FontFamily, (float)(minMeasurement * 0.025), policeAChanger.Style);
                    }
                    else
                    {
                        // The barcode may be taller than its cell by up to 10% of the smaller side
                        // (19.2 units when that side is 192), since the height test subtracts that
                        // amount; its width only has to exceed the measured text.
                        if(indexRectangle == LocalisationCodeBarre)
                        {
                            while (espaceAMesurerContenu[indexRectangle].Width <= TextRenderer.MeasureText(texteContenu[indexTexte], policeAChanger).Width ||
                                espaceAMesurerContenu[indexRectangle].Height <= GetStringHeight(policeAChanger, texteContenu[indexTexte]) - (minMeasurement * 0.1))
                            {
                                policeAChanger = new Font(policeAChanger.FontFamily, policeAChanger.Size - 0.1f, policeAChanger.Style);
                            }
                        }
                        else
                        {
                            // Other small-layout contents need 10% of the smaller side spare in
                            // width: in a 96-unit cell with minMeasurement 192, the text must
                            // measure under 76.8 units.
                            while (espaceAMesurerContenu[indexRectangle].Width <= TextRenderer.MeasureText(texteContenu[indexTexte], policeAChanger).Width + (minMeasurement * 0.1) ||
                                espaceAMesurerContenu[indexRectangle].Height <= GetStringHeight(policeAChanger, texteContenu[indexTexte]))
                            {
                                policeAChanger = new Font(policeAChanger.FontFamily, (policeAChanger.Size - 0.1f), policeAChanger.Style);
                            }
                        }
                    }
                }
                else
                {
                    // Rewraps every content string except the two number rows and the barcode,
                    // whatever index is being fitted. Because FormatStringGrand strips newlines
                    // first, each call rewraps from the flat text rather than stacking new breaks
                    // on old ones.
                    for(int i = 0; i < espaceAMesurerContenu.Count; i++)
                    {
                        if(i != localisationNumStock && i != localisationNumProduit && i != LocalisationCodeBarre)
                        {
                        // A caption narrower than the page marks a half-width row; the wrap width
                        // comes from the caption rectangle, so a 192-unit caption gives 192 ×
                        // 0.045 = 8.64, rounded to 9 characters.
                        if (espaceAMesurer[i].Width != printWidth)
                        {
                            texteContenu[i] = FormatStringGrand(texteContenu[i], espaceAMesurer[i], true);
                        }
                        else { texteContenu[i] = FormatStringGrand(texteContenu[i], espaceAMesurer[i], false); }
                        }
                    }

                    if (!isContent)
                    {
                        // Captions need only fit the width and height of their box, with no extra
                        // margin; the index passed in selects both the text and the box.
                        while (espaceAMesurer[indexRectangle].Width <= TextRenderer.MeasureText(texte[indexTexte], policeAChanger).Width ||
                                espaceAMesurer[indexRectangle].Height <= GetStringHeight(policeAChanger, texte[indexTexte]))
                        {
                            policeAChanger = new Font(policeAChanger.FontFamily, (policeAChanger.Size - 0.1f), policeAChanger.Style);
                        }
                    }
                    else
                    {
                        if (indexRectangle == LocalisationCodeBarre)
                        {
                            // The barcode also stops only at 70 points or below: a font starting
                            // at 100 loses 0.1 per pass until it is at most 70 and also fits its
                            // cell with the 10% width margin.
                            while (espaceAMesurerContenu[indexRectangle].Width <= TextRenderer.MeasureText(texteContenu[indexTexte], policeAChanger).Width + (minMeasurement * 0.1) ||
                            espaceAMesurerContenu[indexRectangle].Height <= GetStringHeight(policeAChanger, texteContenu[indexTexte])
                            || policeAChanger.Size > 70)
                            {
                                policeAChanger = new Font(policeAChanger.FontFamily, policeAChanger.Size - 0.1f, policeAChanger.Style);
                            }
                        }
                        else
                        {
                            while (espaceAMesurerContenu[indexRectangle].Width <= TextRenderer.MeasureText(texteContenu[indexTexte], policeAChanger).Width + (minMeasurement * 0.1) ||
                            espaceAMesurerContenu[indexRectangle].Height <= GetStringHeight(policeAChanger, texteContenu[indexTexte]))
                            {
                                policeAChanger = new Font(policeAChanger.FontFamily, policeAChanger.Size - 0.1f, policeAChanger.Style);
                            }
                        }
                    }
                }
                return policeAChanger;
            }
            catch (ArgumentException)
            {
                // The Font constructor throws ArgumentException for a size of zero or less; the
                // variable still holds the last font built, which is returned as the smallest one
                // tried.
                return policeAChanger;
            }
        }

        /// <summary>
        /// Fits the large-layout stack to the page height in small steps. The shrink phase trims
        /// heights while the last content row ends at or below the page bottom; the grow phase then
        /// adds 0.1% per pass while it ends above it and a pass still moves it. Every pass ends
        /// with AlignerRectangles, so Bottom values reflect the new heights. Both lists must be
        /// non-empty, since the loops read their last element.
        /// </summary>
        public void SetHauteursRectangles()
        {
            // These are the field lists themselves, not copies: List is a reference type, so every
            // write below lands directly in listeDeProprietesChoisies and listeDeLabel.
            List<RectangleF> listeRectangles = listeDeProprietesChoisies;
            List<RectangleF> listeLabs = listeDeLabel;

            // Example: a last row ending at 400 on a 384-unit page keeps this loop running; each
            // pass trims about 0.1% from each height and restacks, until the last bottom falls
            // below 384.
            while (listeRectangles[listeRectangles.Count - 1].Bottom >= printHeight)
            {
                // Iterates a snapshot from ToList because assigning by index inside the loop
                // changes the list, and List<T> rejects changes made while it is itself being
                // enumerated.
                foreach (RectangleF rect in listeLabs.ToList())
                {
                    float deltaHeight = (float)(rect.Height * 0.001);
                    // Finds the row by its Y; FindIndex returns the first match, so rows must keep
                    // distinct Y values for each rectangle to be written back at its own index.
                    int positionDansLaDataBase = listeDeLabel.FindIndex(foo => foo.Y == rect.Y);
                    // Half-width captions take their content's current height so caption and
                    // content on one row match; full-width captions shrink by 0.13% instead, and
                    // the barcode's zero-width placeholder is left as it is.
                    if (listeLabs[positionDansLaDataBase].Width != printWidth && listeLabs[positionDansLaDataBase].Width != 0)
                    {
                        listeLabs[positionDansLaDataBase] = new RectangleF(rect.X, rect.Y, rect.Width, listeRectangles[positionDansLaDataBase].Height);
                    }
                    else if(listeLabs[positionDansLaDataBase].Width != 0)
                    {
                        listeLabs[positionDansLaDataBase] = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height - (deltaHeight * 1.3f));
                    }
                   
                }

                foreach (RectangleF rect in listeRectangles.ToList())
                {
                    float deltaHeight = (float)(rect.Height * 0.001);
                    int positionDansLaDataBase = listeDeProprietesChoisies.FindIndex(foo => foo.Y == rect.Y);
                    // Zero-height rows are skipped, so an empty content box stays at 0 instead of
                    // being trimmed further.
                    if (listeRectangles[positionDansLaDataBase].Height != 0)
                    {
                        listeRectangles[positionDansLaDataBase] = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height - deltaHeight);
                    }

                    // The barcode is pinned to 11% of the page height whatever the shrink does,
                    // for example 0.11 × 384 = 42.24 units.
                    if (positionDansLaDataBase == LocalisationCodeBarre)
                    {
                        listeRectangles[positionDansLaDataBase] = new RectangleF(rect.X, rect.Y, rect.Width, (float)(printHeight * (0.11)));
                    }
                    if (positionDansLaDataBase == localisationNumProduit || positionDansLaDataBase == localisationNumStock)
                    {
                        // With both number rows placed each gets 10% of the page height, 38.4 on a
                        // 384 page; a single number row gets 20%, 76.8.
                        if (localisationNumProduit != -1 && localisationNumStock != -1)
                        {
                            listeRectangles[positionDansLaDataBase] = new RectangleF(rect.X, rect.Y, rect.Width, (float)(printHeight * (0.1)));
                        }
                        else
                        {
                            listeRectangles[positionDansLaDataBase] = new RectangleF(rect.X, rect.Y, rect.Width, (float)(printHeight * (0.2)));
                        }
                    }
                }
                AlignerRectangles(ref listeLabs, ref listeRectangles);
            }

            double dernierBottom = 0;
            // dernierBottom stops the grow phase when a pass leaves the last bottom unchanged, as
            // when every height is 0 and 0.1% of it adds nothing. The loop ends on the first pass
            // that reaches the page height, so the stack can finish slightly past it.
            while (listeRectangles[listeRectangles.Count - 1].Bottom < printHeight && listeRectangles[listeRectangles.Count - 1].Bottom != dernierBottom)
            {
                dernierBottom = listeRectangles[listeRectangles.Count - 1].Bottom;

                foreach (RectangleF rect in listeRectangles.ToList())
                {
                    int positionDansLaDataBase = listeDeProprietesChoisies.FindIndex(foo => foo.Y == rect.Y);
                    float deltaHeight = (float)(rect.Height * 0.001);
                    // Every row grows by 0.1% of its height, barcode and number rows included; the
                    // guarded assignment just below writes the same value again.
                    listeRectangles[positionDansLaDataBase] = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height + deltaHeight);

                    if (positionDansLaDataBase != LocalisationCodeBarre )
                    {
                        if (positionDansLaDataBase != localisationNumProduit && positionDansLaDataBase != localisationNumStock)
                        {

                            listeRectangles[positionDansLaDataBase] = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height + deltaHeight);
                        }
                    }

                    // Leaves the pass early only on an exact match with the page height;
                    // restacking happens after the pass, so within it only the last row's own
                    // height change moves that Bottom.
                    if (listeRectangles[listeRectangles.Count - 1].Bottom == printHeight)
                    {
                        break;
                    }
                }
                AlignerRectangles(ref listeLabs, ref listeRectangles);
            }

            // Reassigns the same list objects, then restacks once more so positions match the
            // final heights.
            listeDeLabel = listeLabs;
            listeDeProprietesChoisies = listeRectangles;
            AlignerRectangles(ref listeDeLabel, ref listeDeProprietesChoisies);

        }

        /// <summary>
        /// Fits the small-layout grid to the page height. Full-width rows, counted as those exactly
        /// printWidth - leftMargin wide, and the barcode get an equal share of 80% of the page
        /// height; other cells shrink by 0.1% per pass while the last bottom is at or below the
        /// page bottom, then every cell but the barcode grows by 0.1% per pass.
        /// AlignerRectanglesPetit restacks after every pass.
        /// </summary>
        public void SetHauteursRectanglesPetit()
        {
            List<RectangleF> listeRectangles = listeDeProprietesChoisies;

            // Example: two full-width rows on a 96-unit page each get 96 × 0.8 / 2 = 38.4 units,
            // reapplied on every shrink pass; the barcode, being full width, is itself part of
            // this count.
            int nbRectGrand = 0;
            foreach (RectangleF rectseb in listeRectangles)
            {
                if (rectseb.Width == printWidth - leftMargin)
                {
                    nbRectGrand += 1;
                }
            }

            while (listeRectangles[listeRectangles.Count - 1].Bottom >= printHeight)
            {
                
                foreach (RectangleF rect in listeRectangles.ToList())
                {
                    // Cells in one grid row share the same Y, so the lookup matches X as well to
                    // find the right cell.
                    int positionDansLaDataBase = listeDeProprietesChoisies.FindIndex(foo => foo.Y == rect.Y && foo.X == rect.X);

                    if (positionDansLaDataBase == LocalisationCodeBarre)
                    {
                        listeRectangles[positionDansLaDataBase] = new RectangleF(rect.X, rect.Y, rect.Width, printHeight * (0.8f / nbRectGrand));
                    }
                    else if (listeRectangles[positionDansLaDataBase].Width == printWidth - leftMargin)
                    {
                        listeRectangles[positionDansLaDataBase] = new RectangleF(rect.X, rect.Y, rect.Width, printHeight * (0.8f / nbRectGrand));
                    }
                    else if (positionDansLaDataBase != LocalisationCodeBarre)
                    {
                        // Other cells lose 0.1% of their height per pass; a 100-unit cell loses
                        // 0.1 units.
                        float deltaHeight = (float)(rect.Height * 0.001);
                        listeRectangles[positionDansLaDataBase] = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height - deltaHeight);
                    }

                }

                AlignerRectanglesPetit(ref listeRectangles);
            }

            double dernierBottom = 0;
            // This grow loop runs until the last bottom passes printHeight. Like the large
            // layout, it stops on a pass that changes nothing.
            while (listeRectangles[listeRectangles.Count - 1].Bottom <= printHeight && listeRectangles[listeRectangles.Count - 1].Bottom != dernierBottom)
            {
                dernierBottom = listeRectangles[listeRectangles.Count - 1].Bottom;
                foreach (RectangleF rect in listeRectangles.ToList())
                {
                    int positionDansLaDataBase = listeDeProprietesChoisies.FindIndex(foo => foo.Y == rect.Y && foo.X == rect.X);


                    // The barcode keeps its fixed share during growth, so only the other cells
                    // take up the leftover space.
                    if (positionDansLaDataBase != LocalisationCodeBarre)
                    {
                        float deltaHeight = (float)(rect.Height * 0.001);
                        listeRectangles[positionDansLaDataBase] = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height + deltaHeight);
                    }

                }
                AlignerRectanglesPetit(ref listeRectangles);
            }
            
            // Same list object; the final restack aligns positions with the final heights.
            listeDeProprietesChoisies = listeRectangles;
            AlignerRectanglesPetit(ref listeDeProprietesChoisies);
        }

        /// <summary>
        /// Width in pixels of the string rendered with the font, measured through TextRenderer as
        /// the fitting loops do.
        /// </summary>
        public int GetLargeurString(Font fontAMesurer, string stringAMesurer)
        {
            return TextRenderer.MeasureText(stringAMesurer, fontAMesurer).Width;
        }

        /// <summary>
        /// Stacks the small-layout grid: the first entry goes to the top-left corner, an entry
        /// starting at the left margin opens a new row at the previous entry's bottom, and any
        /// other entry shares the previous entry's Y. Example: cells at X 0, 96 and 192 with
        /// heights 20, 25 and 15 all sit at one Y, and the next left-margin cell starts 15 below
        /// it, at the third cell's bottom rather than the tallest cell's.
        /// </summary>
        public void AlignerRectanglesPetit(ref List<RectangleF> listeContenuAPositionne)
        {
            for (int i = 0; i < listeContenuAPositionne.Count; i++)
            {
                if (i == 0)
                {
                    listeContenuAPositionne[i] = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, listeContenuAPositionne[i].Width, listeContenuAPositionne[i].Height);
                }
                else
                {
                    if (listeContenuAPositionne[i].X == leftMargin)
                    {
                        listeContenuAPositionne[i] = new RectangleF(listeContenuAPositionne[i].X, listeContenuAPositionne[i - 1].Bottom, listeContenuAPositionne[i].Width, listeContenuAPositionne[i].Height);
                    }
                    else
                    {
                        listeContenuAPositionne[i] = new RectangleF(listeContenuAPositionne[i].X, listeContenuAPositionne[i - 1].Y, listeContenuAPositionne[i].Width, listeContenuAPositionne[i].Height);
                    }
                }

            }
        }
        /// <summary>
        /// Stacks the large layout: caption i starts at 0 for the first row or at content i - 1's
        /// bottom, and its content goes under it when the content starts at the left margin,
        /// otherwise beside it at the same Y. Example: a caption 20 high and full-width content 30
        /// high give content Y 20 and next caption Y 50. The caption list must be at least as long
        /// as the content list.
        /// </summary>
        public void AlignerRectangles(ref List<RectangleF> labelsARepositionner, ref List<RectangleF> listeContenuAPositionne)
        {
            for (int i = 0; i < listeContenuAPositionne.Count; i++)
            {
                if (i == 0)
                {
                    labelsARepositionner[i] = new RectangleF(labelsARepositionner[i].X, 0, labelsARepositionner[i].Width, labelsARepositionner[i].Height);
                    if (listeContenuAPositionne[i].X == leftMargin)
                    {
                        listeContenuAPositionne[i] = new RectangleF(listeContenuAPositionne[i].X, labelsARepositionner[i].Bottom, listeContenuAPositionne[i].Width, listeContenuAPositionne[i].Height);
                    }
                    else
                    {
                        listeContenuAPositionne[i] = new RectangleF(listeContenuAPositionne[i].X, labelsARepositionner[i].Y, listeContenuAPositionne[i].Width, listeContenuAPositionne[i].Height);
                    }
                }
                else
                {
                    // The barcode's zero-size caption placeholder is moved here too, so the
                    // barcode content, whose X is 0, lands directly under the previous content.
                    labelsARepositionner[i] = new RectangleF(labelsARepositionner[i].X, listeContenuAPositionne[i - 1].Bottom, labelsARepositionner[i].Width, labelsARepositionner[i].Height);

                    if (listeContenuAPositionne[i].X == leftMargin)
                    {
                        listeContenuAPositionne[i] = new RectangleF(listeContenuAPositionne[i].X, labelsARepositionner[i].Bottom, listeContenuAPositionne[i].Width, listeContenuAPositionne[i].Height);
                    }
                    else
                    {
                        listeContenuAPositionne[i] = new RectangleF(listeContenuAPositionne[i].X, labelsARepositionner[i].Y, listeContenuAPositionne[i].Width, listeContenuAPositionne[i].Height);
                    }
                }

            }
        }

        /// <summary>
        /// Returns the X for the next cell of the three-column small grid from the previous cell. A
        /// full-width previous cell, a GrandeLigne request or a previous cell reaching the right
        /// edge start a new row at the left margin; otherwise the next column is printWidth / 3 or
        /// printWidth / 3 × 2, so a 288-unit page has columns at 0, 96 and 192. Widths are compared
        /// after rounding to 4 decimals and the middle-column X after rounding to whole units; any
        /// other X yields 0.
        /// </summary>
        private float GetXPetitEtiquette(RectangleF prevRectangle, bool GrandeLigne)
        {
            if ((Math.Round(prevRectangle.Width - leftMargin, 4) == Math.Round(printWidth - leftMargin, 4) || GrandeLigne) || prevRectangle.Right >= printWidth)
            {
                return leftMargin;
            }
            else if (prevRectangle.X == leftMargin)
            {
                return printWidth / 3;
            }
            else if (Math.Round(prevRectangle.X, 0) == Math.Round(printWidth / 3, 0))
            {
                return printWidth / 3 * 2;
            }
            return 0;
        }

        /// <summary>
        /// Companion to GetXPetitEtiquette: a new row, starting at the previous bottom, begins
        /// after a third-column cell, a GrandeLigne request or a full-width left-margin cell;
        /// otherwise the cell shares the previous Y.
        /// </summary>
        private float GetYPetitEtiquette(RectangleF prevRectangle, bool GrandeLigne)
        {
            if ((prevRectangle.X == printWidth / 3 * 2 || GrandeLigne) || (prevRectangle.X == leftMargin && Math.Round(prevRectangle.Width - leftMargin, 4) == Math.Round(printWidth - leftMargin, 4)))
            {
                return prevRectangle.Bottom;
            }
            else
                return prevRectangle.Y;
        }

        /// <summary>
        /// Wraps by counting characters against 95% of the rectangle width, rounded. Word lengths,
        /// without spaces, accumulate; once the total reaches the limit a newline goes before the
        /// word and the count restarts. Example: width 10 gives limit 10, and "alpha beta gamma"
        /// (16 characters) totals 5, 9, then 14 at gamma, giving "alpha beta \ngamma". Text no
        /// longer than the limit comes back unchanged.
        /// </summary>
        private string FormatStringPetit(string texte, RectangleF rect)
        {
            texte.Replace("\n", "");
            int maxCharagePerLine = Convert.ToInt32(Math.Round(rect.Width * 0.95, 0));
            //si ca dépasse la largeur
            if (texte.Length > maxCharagePerLine)
            {

                string[] texteAFormater = texte.Split(' ');
                texte = "";
                int testpos = 0;
                for (int i = 0; i < texteAFormater.Length; i++)
                {

                    testpos += texteAFormater[i].Length;
                    if (testpos > 0 && testpos >= maxCharagePerLine && i != 0)
                    {
                        texteAFormater[i] = new string(texteAFormater[i].Insert(0, "\n").ToCharArray());
                        testpos = 0;

                    }

                }
                for (int i = 0; i < texteAFormater.Length; i++)
                {
                    if (i == 0)
                    {
                        texte += texteAFormater[i];
                    }
                    else
                    {
                        if (texteAFormater[i] != "\n")
                        {
                            texte = texte + " " + texteAFormater[i];
                        }
                    }

                }
            }
            return texte;

        }

        /// <summary>
        /// Wraps text for the large layout with a limit of 4.5% of the rectangle width in
        /// characters, rounded; both branches compute the same limit, so isPetitChamp does not
        /// change the result. Null becomes empty and existing newlines are removed first, so a
        /// string wrapped by an earlier call is rewrapped from its flat form.
        /// </summary>
        private string FormatStringGrand(string texte, RectangleF rect, bool isPetitChamp)
        {
            if (texte == null)
                texte = string.Empty;
            texte = texte.Replace("\n", "");
            int maxCharagePerLine;
            if(!isPetitChamp)
            {
                maxCharagePerLine = Convert.ToInt32(Math.Round(rect.Width * 0.045, 0));

            } else { maxCharagePerLine = Convert.ToInt32(Math.Round(rect.Width * 0.045, 0)); }
            //si ca dépasse la largeur
            if (texte.Length > maxCharagePerLine)
            {
                String[] texteAFormater = texte.Split(' ');
                texte = "";
                int testpos = 0;
                // Each word after the first gets its leading space, and that space counts; when
                // the running count reaches the limit the newline goes before the space and the
                // count restarts at 0. Example: limit 9 and "the quick brown fox jumps over" give
                // "the\n quick brown\n fox jumps\n over".
                for (int i = 0; i < texteAFormater.Length; i++)
                {
                    if (i != 0)
                    {
                        texteAFormater[i] = new string(texteAFormater[i].Insert(0, " ").ToCharArray());
                    }
                    testpos += texteAFormater[i].Length;
                    if (texteAFormater.Length != 0 && testpos > 0 && testpos >= maxCharagePerLine && i != 0)
                    {
                        texteAFormater[i] = new string(texteAFormater[i].Insert(0, "\n").ToCharArray());
                        testpos = 0;
                    }

                }

                for (int i = 0; i < texteAFormater.Length; i++)
                {
                    if (i == 0)
                    {
                        texte += texteAFormater[i];
                    }
                    else
                    {
                        if (texteAFormater[i] != "\n")
                        {
                            texte += texteAFormater[i];
                        }

                    }
                }


            }
            return texte;
        }

        #region Conditions to print all paint often

        /// <summary>
        /// Builds and paints one stock label. Sizes come from ett, the loop over positions 1 to 18
        /// appends one entry per placed field to the parallel lists in position order, then the
        /// large or small branch fits heights, fits fonts and draws fills, text and outlines.
        /// Returns the page size plus 16 in width and 38 in height.
        /// </summary>
        public Size paintEtiquettes(Graphics g, EtiquetteStock ett, Localisation localisation)
        {
            bool alternanceStock = Convert.ToBoolean(ett.alternanceStock);
            
            // Repeats the OnBeginPrint check so the layout choice also holds when this is called
            // outside a print job.
            if (ett.largeur == 1 || ett.longueur == 1)
            {
                isPetitEtiquette = true;
            }

            if (_font == null)
                _font = new Font("Verdana", 100);

            // Length drives height and width drives width; 0.03937 and 3.7795277 combine to a
            // factor of about 96, so a longueur of 4 gives 4 / 0.03937 × 3.7795277 ≈ 384 units.
            printHeight = (float)ett.longueur /0.03937f* 3.7795277f;
            printWidth = (float)ett.largeur / 0.03937f * 3.7795277f;
            leftMargin = 0;

            CONSTANTE_DE_MARGIN_TOP = 0;
            CONSTANTE_CHAR_LIMITE = Convert.ToInt32(Math.Round(printWidth * 0.03, 0));
            #region labels strings
            // Captions come in English or French depending on Langue.IsAnglais; the rectangles
            // declared beside them are filled only when their field is placed.
            string ProduitLabel = Langue.IsAnglais() ? "PRODUCT CODE" : "# PRODUIT";
            RectangleF numProduitContour = new RectangleF();
            RectangleF numProduitContenu = new RectangleF();
            string StockLabel = Langue.IsAnglais() ? "STOCK NUMBER" : "# STOCK";
            RectangleF numStockContour = new RectangleF();
            RectangleF numStockContenu = new RectangleF();
            string DescAn = Langue.IsAnglais() ? "EN DESCRIPTION" : "DESCRIPTION-AN";
            RectangleF laDescriptionContour = new RectangleF();
            RectangleF laDescriptionContenu = new RectangleF();
            string DescFr = Langue.IsAnglais() ? "FR DESCRIPTION" : "DESCRIPTION-FR";
            RectangleF laDescriptionFRContour = new RectangleF();
            RectangleF laDescriptionFRContenu = new RectangleF();
            string Marquefr = Langue.IsAnglais() ? "FR PRIVATE BRAND" : "MARQUE-FR";
            RectangleF laMarqueFRContour = new RectangleF();
            RectangleF laMarqueFRContenu = new RectangleF();
            string MarqueAn = Langue.IsAnglais() ? "EN PRIVATE BRAND" : "MARQUE-AN";
            RectangleF laMarqueANContour = new RectangleF();
            RectangleF laMarqueANContenu = new RectangleF();
            string QuantiteEnMain = Langue.IsAnglais() ? "ON HAND" : "EN MAIN";
            RectangleF laQuantiteEnMainContour = new RectangleF();
            RectangleF laQuantiteEnMainContenu = new RectangleF();
            string QuantiteDeDepart = Langue.IsAnglais() ? "STARTING QTY" : "QTÉ DE DÉPART";
            RectangleF laQuantiteDebutContour = new RectangleF();
            RectangleF laQuantiteDebutContenu = new RectangleF();
            string Localisations = Langue.IsAnglais() ? "LOCATION" : "LOCALISATION";
            RectangleF laLocalisationContour = new RectangleF();
            RectangleF laLocalisationContenu = new RectangleF();
            string UniteMesure = Langue.IsAnglais() ? "UNIT OF MEASURE" : "UNITÉ DE MESURE";
            RectangleF leUniteMesureContour = new RectangleF();
            RectangleF leUniteMesureContenu = new RectangleF();
            string Etiquettes = Langue.IsAnglais() ? "LABEL" : "ÉTIQUETTE";
            RectangleF laEtiquetteContour = new RectangleF();
            RectangleF laEtiquetteContenu = new RectangleF();
            string DateReception = Langue.IsAnglais() ? "RECEPTION DATE" : "DATE RÉCEPTION";
            RectangleF laDateReceptionContour = new RectangleF();
            RectangleF laDateReceptionContenu = new RectangleF();
            string Categories = Langue.IsAnglais() ? "CATEGORY" : "CATÉGORIE";
            RectangleF lesCategoriesContour = new RectangleF();
            RectangleF lesCategoriesContenu = new RectangleF();
            string lesFournisseurs = Langue.IsAnglais() ? "SUPPLIER" : "FOURNISSEUR";
            RectangleF leFournisseurContour = new RectangleF();
            RectangleF leFournisseurContenu = new RectangleF();
            string LotTeinture = Langue.IsAnglais() ? "DYE LOT" : "LOT DE TEINTURE";
            RectangleF leLotTeintureContour = new RectangleF();
            RectangleF leLotTeintureContenu = new RectangleF();
            string PrixVente = Langue.IsAnglais() ? "RETAIL PRICE" : "PRIX VENTE";
            RectangleF lePrixVenteContour = new RectangleF();
            RectangleF lePrixVenteContenu = new RectangleF();
            RectangleF leCodeBarre = new RectangleF();
            // The barcode family is loaded from the params folder under the application base
            // directory, and AddFontFile throws when that file is not found. The collection is
            // kept in fontsCodeBarre, and the new font is appended to listFonts, where it is index
            // 3 only on the first paint of this instance.
            PrivateFontCollection fonts = new PrivateFontCollection();
            FontFamily family = LoadFontFamily(AppDomain.CurrentDomain.BaseDirectory + "params\\FREE3OF9.TTF", out fonts);
            fontsCodeBarre = fonts;
            Font CodeBarresFont = new Font(family, 100);
            listFonts.Add(CodeBarresFont);

            #endregion

            if (!isPetitEtiquette)
            {
                // Each position i places at most one field: the else-if chain is tested in this
                // order, so if two template fields share a position only the first one in the
                // chain is placed, and a position no field uses adds nothing.
                for (int i = 1; i <= QUANTITE_DE_PROPRIETES; i += 1)
                {
                    #region Categories
                    if (ett.categorie == i)
                    {
                        try
                        {
                            // Half-width caption starting under the previous content at index i -
                            // 2; at position 1 that index is -1 and the catch puts it at the top
                            // margin. Its first height is the line height of listFonts[2]. Y
                            // values here are provisional, since AlignerRectangles restacks every
                            // row later.
                            lesCategoriesContour = new RectangleF(leftMargin, listeDeProprietesChoisies[i - OFFSET_DE_J].Y + listeDeProprietesChoisies[i - OFFSET_DE_J].Height, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], Categories));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            lesCategoriesContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], Categories));
                        }

                        // The content sits in the right half beside its caption, with a first
                        // height of one line of listFonts[2].
                        lesCategoriesContenu = new RectangleF(lesCategoriesContour.X + lesCategoriesContour.Width,
                                              lesCategoriesContour.Y, printWidth / 2 - leftMargin, listFonts[2].Height);
                        listeFontPourEspaces.Add(listFonts[2]);
                        // Category code found by matching p.categorie in the singleton's category
                        // list; an empty string keeps the lists aligned when nothing matches.
                        Categories c = Singleton.GetInstance.LstCategories2.Find(cat => cat.IdCategorie == p.categorie);
                        if (c != null)
                        {
                            listeContenu.Add(c.Code);
                        }
                        else
                        {
                            listeContenu.Add(string.Empty);
                        }

                        listeLabels.Add(Categories);
                        listeDeLabel.Add(lesCategoriesContour);
                        listeDeProprietesChoisies.Add(lesCategoriesContenu);
                    }
                    #endregion
                    #region Code Barre
                    else if (ett.codeBarre == i)
                    {
                        try
                        {
                            // The barcode spans the full page width from X 0 and has no caption
                            // box; its first height is one line of the barcode font.
                            leCodeBarre = new RectangleF(0, listeDeProprietesChoisies[i - OFFSET_DE_J].Bottom, printWidth, listFonts[3].Height);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            leCodeBarre = new RectangleF(0, CONSTANTE_DE_MARGIN_TOP, printWidth, listFonts[3].Height);
                        }
                        listeLabels.Add("");
                        // Barcode text is the stock number between asterisks, so numero 1234 gives
                        // "*1234*"; a null numero, or one of 1 or below, uses the product number
                        // looked up by stock id instead.
                        if (s.numero == null || s.numero <= 1)
                            listeContenu.Add("*" + Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParIdStock(s.id) + "*");
                        else
                            listeContenu.Add("*" + s.numero + "*");
                        // i - OFFSET_DE_J + 1 = i - 1 is the index this entry takes, valid when
                        // every earlier position added one entry.
                        LocalisationCodeBarre = i - OFFSET_DE_J + 1;
                        // Zero-size placeholder caption so listeDeLabel and listeLabels stay
                        // index-matched with the contents.
                        listeDeLabel.Add(new RectangleF(0, -1, 0, 0));
                        listeFontPourEspaces.Add(listFonts[3]);
                        listeDeProprietesChoisies.Add(leCodeBarre);
                    }
                    #endregion
                    #region Date Reception
                    else if (ett.dateReception == i)
                    {
                        try
                        {
                            laDateReceptionContour = new RectangleF(leftMargin, listeDeProprietesChoisies[i - OFFSET_DE_J].Y + listeDeProprietesChoisies[i - OFFSET_DE_J].Height, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], DateReception));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laDateReceptionContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], DateReception));
                        }
                        laDateReceptionContenu = new RectangleF(laDateReceptionContour.X + laDateReceptionContour.Width, laDateReceptionContour.Y, printWidth / 2 - leftMargin, listFonts[2].Height);
                        listeLabels.Add(DateReception);
                        listeContenu.Add(s.dateReception.ToShortDateString());
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeLabel.Add(laDateReceptionContour);
                        listeDeProprietesChoisies.Add(laDateReceptionContenu);
                    }
                    #endregion
                    #region Description An
                    else if (ett.descAn == i)
                    {
                        try
                        {
                            // Full-width fields put the caption across the page and the content on
                            // its own row below, at the left margin; AlignerRectangles keeps that
                            // arrangement because the content's X equals leftMargin.
                            laDescriptionContour = new RectangleF(leftMargin, listeDeProprietesChoisies[i - OFFSET_DE_J].Y + listeDeProprietesChoisies[i - OFFSET_DE_J].Height, printWidth, GetStringHeight(listFonts[2], DescAn));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laDescriptionContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth - leftMargin, GetStringHeight(listFonts[2], DescAn));
                        }
                        laDescriptionContenu = new RectangleF(leftMargin, laDescriptionContour.Y + laDescriptionContour.Height, printWidth - leftMargin, listFonts[2].Height);
                        listeLabels.Add(DescAn);
                        listeContenu.Add(p.descriptionAn);
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeLabel.Add(laDescriptionContour);
                        listeDeProprietesChoisies.Add(laDescriptionContenu);
                    }
                    #endregion
                    #region Description Fr
                    else if (ett.descFr == i)
                    {
                        try
                        {
                            laDescriptionFRContour = new RectangleF(leftMargin, listeDeProprietesChoisies[i - OFFSET_DE_J].Y + listeDeProprietesChoisies[i - OFFSET_DE_J].Height, printWidth, GetStringHeight(listFonts[2], DescFr));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laDescriptionFRContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth - leftMargin, GetStringHeight(listFonts[2], DescFr));
                        }
                        laDescriptionFRContenu = new RectangleF(leftMargin, laDescriptionFRContour.Y + laDescriptionFRContour.Height, printWidth - leftMargin, listFonts[2].Height);
                        listeLabels.Add(DescFr);
                        listeContenu.Add(p.descriptionFr);
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeLabel.Add(laDescriptionFRContour);
                        listeDeProprietesChoisies.Add(laDescriptionFRContenu);
                    }
                    #endregion
                    #region Etiquette
                    else if (ett.etiquette == i)
                    {
                        try
                        {
                            laEtiquetteContour = new RectangleF(leftMargin, listeDeProprietesChoisies[i - OFFSET_DE_J].Y + listeDeProprietesChoisies[i - OFFSET_DE_J].Height, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], Etiquettes));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laEtiquetteContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], Etiquettes));
                        }
                        laEtiquetteContenu = new RectangleF(laEtiquetteContour.X + laEtiquetteContour.Width, laEtiquetteContour.Y, printWidth / 2 - leftMargin, listFonts[2].Height);
                        listeLabels.Add(Etiquettes);
                        listeContenu.Add(s.etiquette);
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeLabel.Add(laEtiquetteContour);
                        listeDeProprietesChoisies.Add(laEtiquetteContenu);
                    }
                    #endregion
                    #region Fournisseur
                    else if (ett.fournisseur == i)
                    {
                        try
                        {
                            leFournisseurContour = new RectangleF(leftMargin, listeDeProprietesChoisies[i - OFFSET_DE_J].Y + listeDeProprietesChoisies[i - OFFSET_DE_J].Height, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], lesFournisseurs));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            leFournisseurContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], lesFournisseurs));
                        }
                        leFournisseurContenu = new RectangleF(leFournisseurContour.X + leFournisseurContour.Width, leFournisseurContour.Y, printWidth / 2 - leftMargin, listFonts[2].Height);
                        listeLabels.Add(lesFournisseurs);
                        listeContenu.Add(s.fournisseur);
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeLabel.Add(leFournisseurContour);
                        listeDeProprietesChoisies.Add(leFournisseurContenu);
                    }
                    #endregion
                    #region Localisation
                    else if (ett.localisation == i)
                    {
                        try
                        {
                            laLocalisationContour = new RectangleF(leftMargin, listeDeProprietesChoisies[i - OFFSET_DE_J].Y + listeDeProprietesChoisies[i - OFFSET_DE_J].Height, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], Localisations));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laLocalisationContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], Localisations));
                        }
                        laLocalisationContenu = new RectangleF(laLocalisationContour.X + laLocalisationContour.Width, laLocalisationContour.Y, printWidth / 2 - leftMargin, listFonts[2].Height);
                        listeLabels.Add(Localisations);
                        if (localisation != null)
                        {
                            listeContenu.Add(localisation.Nom);
                        }
                        else
                        {
                            listeContenu.Add("N/A");
                        }
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeLabel.Add(laLocalisationContour);
                        listeDeProprietesChoisies.Add(laLocalisationContenu);
                    }
                    #endregion
                    #region Lot de teinture
                    else if (ett.lotTeinture == i)
                    {
                        try
                        {
                            leLotTeintureContour = new RectangleF(leftMargin, listeDeProprietesChoisies[i - OFFSET_DE_J].Y + listeDeProprietesChoisies[i - OFFSET_DE_J].Height, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], LotTeinture));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            leLotTeintureContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], LotTeinture));
                        }
                        leLotTeintureContenu = new RectangleF(leLotTeintureContour.X + leLotTeintureContour.Width, leLotTeintureContour.Y, printWidth / 2 - leftMargin, listFonts[2].Height);
                        listeLabels.Add(LotTeinture);
                        listeContenu.Add(s.lotTeinture);
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeLabel.Add(leLotTeintureContour);
                        listeDeProprietesChoisies.Add(leLotTeintureContenu);
                    }
                    #endregion
                    #region Marque AN
                    else if (ett.marquePriveeAn == i)
                    {
                        try
                        {
                            laMarqueANContour = new RectangleF(leftMargin, listeDeProprietesChoisies[i - OFFSET_DE_J].Y + listeDeProprietesChoisies[i - OFFSET_DE_J].Height, printWidth, GetStringHeight(listFonts[2], MarqueAn));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laMarqueANContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth - leftMargin, GetStringHeight(listFonts[2], MarqueAn));
                        }
                        laMarqueANContenu = new RectangleF(leftMargin, laMarqueANContour.Y + laMarqueANContour.Height, printWidth - leftMargin, listFonts[2].Height);
                        listeLabels.Add(MarqueAn);
                        listeContenu.Add(p.marquePriveeAn);
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeLabel.Add(laMarqueANContour);
                        listeDeProprietesChoisies.Add(laMarqueANContenu);
                    }
                    #endregion
                    #region Marque FR
                    else if (ett.marquePriveeFr == i)
                    {
                        try
                        {
                            laMarqueFRContour = new RectangleF(leftMargin, listeDeProprietesChoisies[i - OFFSET_DE_J].Y + listeDeProprietesChoisies[i - OFFSET_DE_J].Height, printWidth, GetStringHeight(listFonts[2], Marquefr));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laMarqueFRContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth - leftMargin, GetStringHeight(listFonts[2], Marquefr));
                        }
                        laMarqueFRContenu = new RectangleF(leftMargin, laMarqueFRContour.Y + laMarqueFRContour.Height, printWidth - leftMargin, listFonts[2].Height);

                        listeLabels.Add(Marquefr);
                        listeContenu.Add(p.marquePriveeFr);
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeLabel.Add(laMarqueFRContour);
                        listeDeProprietesChoisies.Add(laMarqueFRContenu);
                    }
                    #endregion
                    #region ProduitNum
                    else if (ett.numProduit == i || ett.alternanceStock == i && (s.numero == 0 || s.numero == 1))
                    {
                        // Reads as (alternanceStock != 0 and numero is 0) or numero is 1 or
                        // alternanceStock is 0; when false, the position adds no entry to any
                        // list.
                        if ((ett.alternanceStock != 0 && s.numero == 0 || s.numero == 1) || ett.alternanceStock == 0)
                        {
                            try
                            {
                                numProduitContour = new RectangleF(leftMargin, listeDeProprietesChoisies[i - 2].Y + listeDeProprietesChoisies[i - 2].Height, printWidth, GetStringHeight(listFonts[2], ProduitLabel));
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                numProduitContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth - leftMargin, GetStringHeight(listFonts[2], ProduitLabel));
                            }

                            numProduitContenu = new RectangleF(leftMargin, numProduitContour.Y + numProduitContour.Height, printWidth - leftMargin, listFonts[1].Height);
                            // Records the list index of the product-number row, which
                            // SetFontForSize and SetHauteursRectangles treat apart from the other
                            // rows.
                            localisationNumProduit = i - OFFSET_DE_J + 1;
                            listeLabels.Add(ProduitLabel);
                            listeContenu.Add(p.numero);
                            listeFontPourEspaces.Add(listFonts[1]);
                            listeDeLabel.Add(numProduitContour);
                            listeDeProprietesChoisies.Add(numProduitContenu);
                        }
                    }
                    #endregion
                    #region Stock Num
                    else if (ett.numStock == i || ett.alternanceStock == i && (s.numero != 0 || s.numero != 1))
                    {
                        if ((ett.alternanceStock != 0 && s.numero != 0 || s.numero != 1) || ett.alternanceStock == 0)
                        {
                            try
                            {
                                numStockContour = new RectangleF(leftMargin, listeDeProprietesChoisies[i - 2].Y + listeDeProprietesChoisies[i - 2].Height, printWidth, GetStringHeight(listFonts[2], StockLabel));
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                numStockContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth - leftMargin, GetStringHeight(listFonts[2], StockLabel));
                            }

                            numStockContenu = new RectangleF(leftMargin, numProduitContour.Y + numProduitContour.Height, printWidth - leftMargin, listFonts[1].Height);
                            listeLabels.Add(StockLabel);
                            // Records the stock-number row's index for the same special handling
                            // as the product-number row.
                            localisationNumStock = i - OFFSET_DE_J + 1;
                            listeContenu.Add(s.numero.ToString());
                            listeFontPourEspaces.Add(listFonts[1]);
                            listeDeLabel.Add(numStockContour);
                            listeDeProprietesChoisies.Add(numStockContenu);
                        }
                    }
                    #endregion
                    #region Quantite debut
                    else if (ett.qteDebut == i)
                    {
                        try
                        {
                            laQuantiteDebutContour = new RectangleF(leftMargin, listeDeProprietesChoisies[i - OFFSET_DE_J].Y + listeDeProprietesChoisies[i - OFFSET_DE_J].Height, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], QuantiteDeDepart));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laQuantiteDebutContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], QuantiteDeDepart));
                        }

                        laQuantiteDebutContenu = new RectangleF(laQuantiteDebutContour.X + laQuantiteDebutContour.Width,
                                              laQuantiteDebutContour.Y, printWidth / 2 - leftMargin, listFonts[2].Height);

                        listeLabels.Add(QuantiteDeDepart);
                        listeContenu.Add(s.quantiteDebut.ToString());
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeLabel.Add(laQuantiteDebutContour);
                        listeDeProprietesChoisies.Add(laQuantiteDebutContenu);
                    }
                    #endregion
                    #region Quantitee en main
                    else if (ett.qteEnMain == i)
                    {
                        try
                        {
                            laQuantiteEnMainContour = new RectangleF(leftMargin, listeDeProprietesChoisies[i - OFFSET_DE_J].Y + listeDeProprietesChoisies[i - OFFSET_DE_J].Height, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], QuantiteEnMain));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laQuantiteEnMainContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], QuantiteEnMain));
                        }

                        laQuantiteEnMainContenu = new RectangleF(laQuantiteEnMainContour.X + laQuantiteEnMainContour.Width,
                                              laQuantiteEnMainContour.Y, printWidth / 2 - leftMargin, listFonts[2].Height);
                        listeLabels.Add(QuantiteEnMain);
                        // On-hand quantity comes from loc.quantite only when loc is set and its
                        // Localisation is found in the database; otherwise the content is "N/A".
                        if (loc != null && Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(loc.idLocalisation) != null)
                        {
                            listeContenu.Add(loc.quantite.ToString());
                        }
                        else
                        {
                            listeContenu.Add("N/A");
                        }
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeLabel.Add(laQuantiteEnMainContour);
                        listeDeProprietesChoisies.Add(laQuantiteEnMainContenu);
                    }
                    #endregion
                    #region Unite de mesure
                    else if (ett.uniteMesure == i)
                    {
                        try
                        {
                            leUniteMesureContour = new RectangleF(leftMargin, listeDeProprietesChoisies[i - OFFSET_DE_J].Y + listeDeProprietesChoisies[i - OFFSET_DE_J].Height, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], UniteMesure));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            leUniteMesureContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], UniteMesure));
                        }

                        leUniteMesureContenu = new RectangleF(leUniteMesureContour.X + leUniteMesureContour.Width,
                                              leUniteMesureContour.Y, printWidth / 2 - leftMargin, listFonts[2].Height);

                        listeLabels.Add(UniteMesure);
                        listeContenu.Add(Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(p.uniteMesure).Code);
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeLabel.Add(leUniteMesureContour);
                        listeDeProprietesChoisies.Add(leUniteMesureContenu);
                    }
                    #endregion
                    #region Prix de vente
                    else if (ett.prixVente == i)
                    {
                        try
                        {
                            lePrixVenteContour = new RectangleF(leftMargin, listeDeProprietesChoisies[i - OFFSET_DE_J].Y + listeDeProprietesChoisies[i - OFFSET_DE_J].Height, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], PrixVente));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            lePrixVenteContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 2 - leftMargin, GetStringHeight(listFonts[2], PrixVente));
                        }
                        lePrixVenteContenu = new RectangleF(lePrixVenteContour.X + lePrixVenteContour.Width, lePrixVenteContour.Y, printWidth / 2 - leftMargin, listFonts[2].Height);
                        listeLabels.Add(PrixVente);
                        // Retail price from s, or from the latest stock of the product when s is
                        // null; "C" formats with the current culture's currency, so 12.5 shows as
                        // $12.50 under en-US, and a stock that is not found shows 0 in the same
                        // format.
                        Stock stockwell = null;
                        if (s != null)
                            stockwell = s;
                        else
                            stockwell = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(p.id);
                        if (stockwell != null)
                            listeContenu.Add(stockwell.PrixDetail.ToString("C"));
                        else
                            listeContenu.Add((0).ToString("C"));
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeLabel.Add(lePrixVenteContour);
                        listeDeProprietesChoisies.Add(lePrixVenteContenu);
                    }
                    #endregion
                }
                // Centered format for full-width contents, a centered LineLimit format for the
                // barcode, which shows only lines that fit whole, and the default format for
                // captions and half-width contents.
                StringFormat stringFormatrLab = new StringFormat();
                stringFormatrLab.Alignment = StringAlignment.Center;

                StringFormat codeBarreformat = new StringFormat(StringFormatFlags.LineLimit);
                codeBarreformat.Alignment = StringAlignment.Center;

                StringFormat stringFormatrCont = new StringFormat();
                // Heights are fitted, caption heights are then replaced by the measured height of
                // their fitted font, and the stack is fitted again so the contents absorb the
                // difference.
                SetHauteursRectangles();

                for (int i = 0; i < listeDeLabel.Count; i++)
                {
                    // Caption fonts start from listFonts[0]; the zero-height barcode placeholder
                    // keeps its height of 0.
                    Font policeChangee = SetFontForSize(listFonts[0], ref listeLabels, listeContenu, ref listeDeLabel, ref listeDeProprietesChoisies, false, i, i);
                    if (listeDeLabel[i].Height != 0)
                        listeDeLabel[i] = new RectangleF(listeDeLabel[i].X, listeDeLabel[i].Y, listeDeLabel[i].Width, GetStringHeight(policeChangee, listeLabels[i]));
                }

                SetHauteursRectangles();

                for (int i = 0; i < listeDeLabel.Count; i++)
                {
                    // Fonts are fitted again against the final rectangles, since the second height
                    // pass changed them.
                    Font policeChangee = SetFontForSize(listFonts[0], ref listeLabels, listeContenu, ref listeDeLabel, ref listeDeProprietesChoisies, false, i, i);

                    g.FillRectangle(Brushes.White, listeDeLabel[i]);
                    RectangleF rectseb = listeDeLabel[i];
                    // Draws into a copy 10 units wider; the stored rectangle, used for the white
                    // fill and the outline, keeps its width.
                    rectseb.Width += 10;
                    g.DrawString(listeLabels[i], policeChangee, Brushes.Black, rectseb, stringFormatrCont);
                }
                for (int i = 0; i < listeDeProprietesChoisies.Count; i++)
                {
                    Font policeChangee = SetFontForSize(listeFontPourEspaces[i], ref listeLabels, listeContenu, ref listeDeLabel, ref listeDeProprietesChoisies, true, i, i);

                    // Half-width contents (X not 0) use the default format; the barcode uses the
                    // centered LineLimit format; the remaining contents at X 0, the full-width
                    // rows, are centered.
                    if (listeDeProprietesChoisies[i].X != 0)
                    {
                        g.FillRectangle(Brushes.White, listeDeProprietesChoisies[i]);
                        g.DrawString(listeContenu[i], policeChangee, Brushes.Black, listeDeProprietesChoisies[i], stringFormatrCont);
                    }
                    else if (i == LocalisationCodeBarre)
                    {
                        g.FillRectangle(Brushes.White, listeDeProprietesChoisies[i]);
                        g.DrawString(listeContenu[i], policeChangee, Brushes.Black, listeDeProprietesChoisies[i], codeBarreformat);
                    }
                    else
                    {
                        g.FillRectangle(Brushes.White, listeDeProprietesChoisies[i]);
                        g.DrawString(listeContenu[i], policeChangee, Brushes.Black, listeDeProprietesChoisies[i], stringFormatrLab);
                    }
                }

                // Thin outlines around every content and caption box, followed by a 2-unit border
                // around the whole page.
                foreach (RectangleF rect in listeDeProprietesChoisies)
                {
                    Pen pen = new Pen(Color.Black, 0.5f);
                    g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                }
                foreach (RectangleF rect in listeDeLabel)
                {
                    Pen pen = new Pen(Color.Black, 0.5f);
                    g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                }
                Pen penBordure = new Pen(Color.Black, 2);
                g.DrawRectangle(penBordure, 0, 0, printWidth, printHeight);

                // Example: a 384 by 192 page returns 400 by 230.
                Size pageSize = new Size(Convert.ToInt32(printWidth) + 16, Convert.ToInt32(printHeight) + 38);
                return pageSize;
            }
            else
            {
                // Swaps printWidth and printHeight without a temporary, and only when largeur is
                // 1: width 96 and height 288 pass through width 384, then end as width 288 and
                // height 96.
                if (ett.largeur == 1)
                {
                    printWidth += printHeight;
                    printHeight = printWidth - printHeight;
                    printWidth -= printHeight;
                }

                // Same positional scan as the large branch but with no caption boxes: each content
                // carries a short prefix such as "CAT:" or "LOC: ", cells are a third of the page
                // wide, and GetXPetitEtiquette and GetYPetitEtiquette place each cell after the
                // previous one. Fields that pass true for GrandeLigne take a full row.
                for (int i = 1; i <= QUANTITE_DE_PROPRIETES; i += 1)
                {
                    #region Categories
                    if (ett.categorie == i)
                    {
                        try
                        {
                            // Third-width cell placed after the previous entry; its first height
                            // is one line of listFonts[2] per line of the measured text.
                            lesCategoriesContour = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], false), GetYPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], false), printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], "CAT:" + p.categorie));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            lesCategoriesContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], "CAT:" + p.descriptionAn));
                        }

                        listeFontPourEspaces.Add(listFonts[2]);
                        listeContenu.Add("CAT:" + p.categorie);
                        listeDeProprietesChoisies.Add(lesCategoriesContour);
                    }
                    #endregion
                    #region CodeBarre
                    else if (ett.codeBarre == i)
                    {
                        try
                        {
                            // The barcode passes true so it always starts its own row, and it
                            // spans the full page width.
                            leCodeBarre = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], true), GetYPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], true), printWidth, listFonts[3].Height);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            leCodeBarre = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth, listFonts[3].Height);
                        }
                        if (s.numero == null || s.numero <= 1)
                            listeContenu.Add("*" + Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParIdStock(s.id) + "*");
                        else
                            listeContenu.Add("*" + s.numero + "*");
                        LocalisationCodeBarre = i - OFFSET_DE_J + 1;
                        listeFontPourEspaces.Add(listFonts[3]);
                        listeDeProprietesChoisies.Add(leCodeBarre);

                    }
                    #endregion
                    #region Date reception
                    else if (ett.dateReception == i)
                    {
                        try
                        {
                            laDateReceptionContenu = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], false), GetYPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], false), printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], "DATERECU: " + s.dateReception));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laDateReceptionContenu = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], "DATERECU: " + p.descriptionAn));
                        }

                        listeContenu.Add(s.dateReception.ToShortDateString().ToString());
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeProprietesChoisies.Add(laDateReceptionContenu);
                    }
                    #endregion
                    #region Description An
                    else if (ett.descAn == i)
                    {
                        try
                        {
                            laDescriptionContenu = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], true), GetYPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], true), printWidth - leftMargin, GetStringHeight(listFonts[2], "DESC: " + p.descriptionAn));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laDescriptionContenu = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth - leftMargin, GetStringHeight(listFonts[2], "DESC: " + p.descriptionAn));

                        }

                        listeContenu.Add("DESC:" + p.descriptionAn);
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeProprietesChoisies.Add(laDescriptionContenu);
                    }
                    #endregion
                    #region Description Fr
                    else if (ett.descFr == i)
                    {
                        try
                        {
                            laDescriptionFRContenu = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], true), GetYPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], true), printWidth - leftMargin, GetStringHeight(listFonts[2], "DESC:" + p.descriptionFr));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laDescriptionFRContenu = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth - leftMargin, GetStringHeight(listFonts[2], "DESC:" + p.descriptionFr));
                        }

                        listeContenu.Add("DESC:" + p.descriptionFr);

                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeProprietesChoisies.Add(laDescriptionFRContenu);
                    }
                    #endregion
                    #region Etiquette
                    else if (ett.etiquette == i)
                    {
                        try
                        {
                            laEtiquetteContenu = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], true), GetYPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], true), printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], s.etiquette ?? ""));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laEtiquetteContenu = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], s.etiquette ?? ""));

                        }

                        listeContenu.Add(s.etiquette);
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeProprietesChoisies.Add(laEtiquetteContenu);
                    }
                    #endregion
                    #region Fournisseur
                    else if (ett.fournisseur == i)
                    {
                        try
                        {
                            leFournisseurContenu = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], false), GetYPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], false), printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], s.fournisseur ?? ""));

                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            leFournisseurContenu = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], s.etiquette ?? ""));

                        }

                        listeContenu.Add(s.fournisseur);
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeProprietesChoisies.Add(leFournisseurContenu);
                    }
                    #endregion
                    #region Localisation
                    else if (ett.localisation == i)
                    {
                        // A null location is replaced by one named "N/A", so the height measure
                        // and the content below always have a name to show.
                        if (localisation == null || localisation.Nom == "N/A")
                        {
                            localisation = new Localisation();
                            localisation.Nom = "N/A";

                        }

                        try
                        {
                            laLocalisationContenu = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - 2], false), GetYPetitEtiquette(listeDeProprietesChoisies[i - 2], false), printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], "LOC: " + localisation.Nom));

                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laLocalisationContenu = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], "LOC: " + localisation.Nom));

                        }

                        if (localisation != null)
                        {
                            listeContenu.Add("LOC: " + localisation.Nom);
                        }
                        else
                        {
                            listeContenu.Add("LOC:N/A");
                        }

                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeProprietesChoisies.Add(laLocalisationContenu);
                    }
                    #endregion
                    #region Lot de teimture
                    else if (ett.lotTeinture == i)
                    {
                        try
                        {
                            leLotTeintureContenu = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - 2], false), GetYPetitEtiquette(listeDeProprietesChoisies[i - 2], false), printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], "LOT: " + s.lotTeinture));

                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            leLotTeintureContenu = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], "LOT: " + s.lotTeinture));

                        }

                        listeContenu.Add("LOT: " + s.lotTeinture);

                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeProprietesChoisies.Add(leLotTeintureContenu);
                    }
                    #endregion
                    #region Marque AN
                    else if (ett.marquePriveeAn == i)
                    {
                        try
                        {
                            laMarqueANContenu = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - 2], true), GetYPetitEtiquette(listeDeProprietesChoisies[i - 2], true), printWidth - leftMargin, GetStringHeight(listFonts[2], p.marquePriveeAn ?? ""));

                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laMarqueANContenu = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth - leftMargin, GetStringHeight(listFonts[2], p.marquePriveeAn ?? ""));

                        }

                        listeContenu.Add(p.marquePriveeAn ?? "");
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeProprietesChoisies.Add(laMarqueANContenu);
                    }
                    #endregion
                    #region Marque FR
                    else if (ett.marquePriveeFr == i)
                    {
                        try
                        {
                            laMarqueFRContenu = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - 2], true), GetYPetitEtiquette(listeDeProprietesChoisies[i - 2], true), printWidth - leftMargin, GetStringHeight(listFonts[2], p.marquePriveeFr ?? ""));

                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laMarqueFRContenu = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth - leftMargin, GetStringHeight(listFonts[2], p.marquePriveeFr ?? ""));

                        }

                        listeContenu.Add(p.marquePriveeFr ?? "");
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeProprietesChoisies.Add(laMarqueFRContenu);
                    }
                    #endregion
                    #region ProduitNum
                    else if (ett.numProduit == i || ett.alternanceStock == i && (s.numero == 0 || s.numero == 1))
                    {
                        if ((ett.alternanceStock != 0 && s.numero == 0 || s.numero == 1) || ett.alternanceStock == 0)
                        {
                            try
                            {
                                numProduitContenu = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], true), GetYPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], true), printWidth - leftMargin, GetStringHeight(listFonts[1], "#PROD: " + p.numero));
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                numProduitContenu = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth - leftMargin, GetStringHeight(listFonts[1], "#PROD: " + p.numero));
                            }

                            listeContenu.Add("#PROD: " + p.numero);
                            // Same index bookkeeping as in the large branch, so the fitting
                            // methods can find the number rows.
                            localisationNumProduit = i - OFFSET_DE_J + 1;
                            listeFontPourEspaces.Add(listFonts[1]);
                            listeDeProprietesChoisies.Add(numProduitContenu);
                        }
                    }
                    #endregion
                    #region Stock num
                    else if (ett.numStock == i || ett.alternanceStock == i && (s.numero != 0 || s.numero != 1))
                    {
                        if ((ett.alternanceStock != 0 && s.numero != 0 || s.numero != 1) || ett.alternanceStock == 0)
                        {
                            try
                            {
                                numStockContenu = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], true), GetYPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], true), printWidth - leftMargin, GetStringHeight(listFonts[1], "#STOCK: " + s.numero.ToString()));
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                numStockContenu = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth - leftMargin, GetStringHeight(listFonts[1], "#STOCK: " + s.numero.ToString()));
                            }

                            listeContenu.Add("#STOCK: " + s.numero);
                            localisationNumStock = i - OFFSET_DE_J + 1;
                            listeFontPourEspaces.Add(listFonts[1]);
                            listeDeProprietesChoisies.Add(numStockContenu);
                        }
                    }
                    #endregion
                    #region Quantite deput
                    else if (ett.qteDebut == i)
                    {
                        try
                        {
                            laQuantiteDebutContenu = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - 2], false), GetYPetitEtiquette(listeDeProprietesChoisies[i - 2], false), printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], "QTEDEBUT: " + s.quantiteDebut.ToString()));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laQuantiteDebutContenu = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], "QTEDEBUT: " + s.quantiteDebut.ToString()));
                        }

                        listeContenu.Add("QTEDEBUT: " + s.quantiteDebut.ToString());

                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeProprietesChoisies.Add(laQuantiteDebutContenu);
                    }
                    #endregion
                    #region Quantite en main
                    else if (ett.qteEnMain == i)
                    {
                        // The measured text is "N/A" unless a named location exists and loc is
                        // null or has id 0, in which case it is the on-hand count for
                        // Auth.IdSuccursale. This only sets the cell's first height; the displayed
                        // text is that count whenever localisation is non-null, and "ENMAIN:N/A"
                        // otherwise.
                        string texteAVerifier = "N/A";
                        if (localisation != null && localisation.Nom != "N/A")
                        {
                            localisation = new Localisation();
                            if(loc == null || loc.idLocalisation == 0)
                                texteAVerifier = Stock.GetEnMainParSucc(s.id, Auth.IdSuccursale, Singleton.GetInstance.Parametre.LocRetourBloque).ToString();
                        }
                        try
                        {
                            laQuantiteEnMainContenu = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], false), GetYPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], false), printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], "ENMAIN: " + texteAVerifier));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            laQuantiteEnMainContenu = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], "ENMAIN: " + texteAVerifier));
                        }

                        if (localisation != null)
                        {
                            listeContenu.Add("ENMAIN: " + Stock.GetEnMainParSucc(s.id, Auth.IdSuccursale, Singleton.GetInstance.Parametre.LocRetourBloque));
                        }
                        else
                        {
                            listeContenu.Add("ENMAIN:N/A");
                        }
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeProprietesChoisies.Add(laQuantiteEnMainContenu);
                    }
                    #endregion
                    #region Unite de mesure
                    else if (ett.uniteMesure == i)
                    {
                        try
                        {
                            leUniteMesureContenu = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], false), GetYPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], false), printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], "UM: " + p.uniteMesure));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            leUniteMesureContenu = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], "UM: " + p.uniteMesure));
                        }

                        listeContenu.Add("UM: " + p.uniteMesure);
                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeProprietesChoisies.Add(leUniteMesureContenu);
                    }
                    #endregion
                    #region Prix vente
                    else if (ett.prixVente == i)
                    {
                        // Price comes from s; when s is null, a placeholder stock with price 9.99
                        // supplies both the measured text and the displayed text.
                        Stock stockwell = null;
                        if (s != null)
                            stockwell = s;
                        else
                            s = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(p.id);
                        try
                        {
                            if (stockwell == null)
                            {
                                stockwell = new Stock();
                                stockwell.PrixDetail = 9.99;

                            }

                            lePrixVenteContenu = new RectangleF(GetXPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], false), GetYPetitEtiquette(listeDeProprietesChoisies[i - OFFSET_DE_J], false), printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], "PRIX: " + stockwell.PrixDetail.ToString("C")));
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            lePrixVenteContenu = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 3 - leftMargin, GetStringHeight(listFonts[2], "PRIX: " + stockwell.PrixDetail.ToString("C")));
                        }

                        listeContenu.Add("PRIX: " + stockwell.PrixDetail.ToString("C"));

                        listeFontPourEspaces.Add(listFonts[2]);
                        listeDeProprietesChoisies.Add(lePrixVenteContenu);
                    }
                    #endregion
                }

                StringFormat codeBarreformat = new StringFormat(StringFormatFlags.LineLimit);
                codeBarreformat.Alignment = StringAlignment.Center;
                StringFormat stringFormatrCont = new StringFormat();
                stringFormatrCont.LineAlignment = StringAlignment.Near;
                // Fit, restack, then fit again, so the second pass starts from positions
                // consistent with the heights of the first.
                SetHauteursRectanglesPetit();
                AlignerRectanglesPetit(ref listeDeProprietesChoisies);
                SetHauteursRectanglesPetit();
                // The barcode is drawn first, centered on its cell's horizontal midpoint and
                // starting at the cell's top with the LineLimit format; the white bands above and
                // below it are then filled, and the other cells, filled white and drawn
                // afterwards, cover whatever part of the barcode reaches into them.
                for (int i = 0; i < listeDeProprietesChoisies.Count; i++)
                {
                    if (i == LocalisationCodeBarre)
                    {
                        g.DrawString(listeContenu[i], SetFontForSize(listeFontPourEspaces[i], ref listeLabels, listeContenu, ref listeDeLabel, ref listeDeProprietesChoisies, true, i, i), Brushes.Black, listeDeProprietesChoisies[i].Width / 2, listeDeProprietesChoisies[i].Y, codeBarreformat);
                        // The bands run across the barcode's width, from the page top to the
                        // barcode's top and from its bottom to the page bottom.
                        listeContourCodeBarre.Add(new RectangleF(0, 0, listeDeProprietesChoisies[i].Width, listeDeProprietesChoisies[i].Y));
                        listeContourCodeBarre.Add(new RectangleF(0, listeDeProprietesChoisies[i].Bottom, listeDeProprietesChoisies[i].Width, printHeight - listeDeProprietesChoisies[i].Bottom));
                        foreach (RectangleF rect in listeContourCodeBarre)
                        {
                            g.FillRectangle(Brushes.White, rect);
                        }

                    }
                }
                for (int i = 0; i < listeDeProprietesChoisies.Count; i++)
                {
                    if (i != LocalisationCodeBarre)
                    {
                        g.FillRectangle(Brushes.White, listeDeProprietesChoisies[i]);
                        RectangleF rectseb = listeDeProprietesChoisies[i];
                        rectseb.Width += 10;
                        // Text is drawn top-aligned into a copy 10 units wider, while the font is
                        // fitted against the stored cell.
                        g.DrawString(listeContenu[i], SetFontForSize(listeFontPourEspaces[i], ref listeLabels, listeContenu, ref listeDeLabel, ref listeDeProprietesChoisies, true, i, i), Brushes.Black, rectseb, stringFormatrCont);
                    }
                }

                foreach (RectangleF rect in listeDeProprietesChoisies)
                {
                    Pen pen = new Pen(Color.Black, 0.5f);
                    g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                }
                foreach (RectangleF rect in listeDeLabel)
                {
                    Pen pen = new Pen(Color.Black, 2f);
                    g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                }

                Pen penBordure = new Pen(Color.Black, 2);
                g.DrawRectangle(penBordure, 0f, 0f, printWidth, printHeight);

                // Same page-size padding as the large branch: width plus 16 and height plus 38.
                Size pageSize = new Size(Convert.ToInt32(printWidth) + 16, Convert.ToInt32(printHeight) + 38);
                return pageSize;
            }
        }
        #endregion

        #region Conditions to print all paint rarely
        /// <summary>
        /// Paints a requisition label with fixed French captions: requisition number, ship-to
        /// lines, company name, product count, return number and a barcode of the requisition
        /// number. The page size comes from the graphics clip rather than a template, and in the
        /// large branch every text is drawn with listFonts[0] without fitting. It reads the
        /// requisition field, which must be set.
        /// </summary>
        public Size paintEtiquettes(Graphics g)
        {
            // Falls back to a 70-point font when none is set; the drawing below still uses
            // listFonts[0].
            if (_font == null)
                _font = new Font("Segoe UI", 70);

            // Reads the printable clip in inches, converts it with the same factor of about 96
            // used elsewhere, so 4 inches give about 384 units, then switches back to display
            // units for drawing.
            g.PageUnit = GraphicsUnit.Inch;
            printHeight = (float)g.VisibleClipBounds.Height / 0.03937f * 3.7795277f;
            printWidth = (float)g.VisibleClipBounds.Width / 0.03937f * 3.7795277f;

            g.PageUnit = GraphicsUnit.Display;
            leftMargin = 0;

            CONSTANTE_DE_MARGIN_TOP = 0;
            CONSTANTE_CHAR_LIMITE = Convert.ToInt32(Math.Round(printWidth * 0.03, 0));
            #region labels strings
            string ProduitLabel = "# DE RÉQUISITION";
            string StockLabel = "DE";
            string DescAn = "FOURNISSEUR";
            string DescFr = "NOMBRE DE PRODUIT";
            RectangleF laDescriptionFRContour = new RectangleF();
            RectangleF laDescriptionFRContenu = new RectangleF();
            string Marquefr = "RMA";
            RectangleF laDateReceptionContour = new RectangleF();
            RectangleF laDateReceptionContenu = new RectangleF();
            RectangleF lesCategoriesContour = new RectangleF();
            RectangleF lesCategoriesContenu = new RectangleF();
            RectangleF leFournisseurContour = new RectangleF();
            RectangleF leFournisseurContenu = new RectangleF();
            RectangleF lePrixVenteContour = new RectangleF();
            RectangleF lePrixVenteContenu = new RectangleF();
            RectangleF leCodeBarre = new RectangleF();
            PrivateFontCollection fonts = new PrivateFontCollection();
            // Loads and appends the barcode font as the stock overload does; here the collection
            // is held only by the local fonts variable.
            FontFamily family = LoadFontFamily(AppDomain.CurrentDomain.BaseDirectory + "params\\FREE3OF9.TTF", out fonts);
            Font CodeBarresFont = new Font(family, 100);
            listFonts.Add(CodeBarresFont);

            #endregion
            if (!isPetitEtiquette)
            {

                try
                {
                    // 1 - OFFSET_DE_J is -1, so the indexer always throws here and the first row
                    // starts at the top margin; its content is placed 10 units lower.
                    lesCategoriesContour = new RectangleF(leftMargin, listeDeProprietesChoisies[1 - OFFSET_DE_J].Y + listeDeProprietesChoisies[1 - OFFSET_DE_J].Height + 10, printWidth / 2 - leftMargin, GetStringHeight(listFonts[0], ProduitLabel));

                }
                catch (ArgumentOutOfRangeException)
                {
                    lesCategoriesContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 2 - leftMargin, GetStringHeight(listFonts[0], ProduitLabel));
                }

                lesCategoriesContenu = new RectangleF(lesCategoriesContour.X + lesCategoriesContour.Width,
                                      lesCategoriesContour.Y + 10, printWidth / 2 - leftMargin, listFonts[0].Height);
                listeFontPourEspaces.Add(listFonts[0]);
                listeContenu.Add(requisition.Numero.ToString());


                listeLabels.Add(ProduitLabel);
                listeDeLabel.Add(lesCategoriesContour);
                listeDeProprietesChoisies.Add(lesCategoriesContenu);

                #region Fournisseur
                try
                {
                    // Index 0 is the requisition-number content, so this caption starts under it.
                    leFournisseurContour = new RectangleF(leftMargin, listeDeProprietesChoisies[2 - OFFSET_DE_J].Y + listeDeProprietesChoisies[2 - OFFSET_DE_J].Height, printWidth / 2 - leftMargin, GetStringHeight(listFonts[0], DescAn));
                }
                catch (ArgumentOutOfRangeException)
                {
                    leFournisseurContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 2 - leftMargin, GetStringHeight(listFonts[0], DescAn));
                }

                leFournisseurContenu = new RectangleF(leFournisseurContour.X + leFournisseurContour.Width, leFournisseurContour.Y, printWidth / 2 - leftMargin, listFonts[0].Height);
                listeFontPourEspaces.Add(listFonts[0]);
                // The four ship-to lines joined by newlines, so they draw on separate lines inside
                // one content box.
                string FournisseurAAfficher = requisition.Expedie1 + "\n" + requisition.Expedie2 + "\n" + requisition.Expedie3 + "\n" + requisition.Expedie4;
                listeContenu.Add(FournisseurAAfficher);


                listeLabels.Add(DescAn);
                listeDeLabel.Add(leFournisseurContour);
                listeDeProprietesChoisies.Add(leFournisseurContenu);
                #endregion
                #region Compagnie
                try
                {
                    // Index 1 is the ship-to content, so the company row starts under it.
                    laDateReceptionContour = new RectangleF(leftMargin, listeDeProprietesChoisies[1].Y + listeDeProprietesChoisies[1].Height, printWidth / 2 - leftMargin, GetStringHeight(listFonts[0], StockLabel));

                }
                catch (ArgumentOutOfRangeException)
                {
                    laDateReceptionContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 2 - leftMargin, GetStringHeight(listFonts[0], StockLabel));
                }

                laDateReceptionContenu = new RectangleF(laDateReceptionContour.X + laDateReceptionContour.Width, laDateReceptionContour.Y, printWidth / 2 - leftMargin, listFonts[0].Height);
                listeFontPourEspaces.Add(listFonts[0]);
                // Company name read from a new Parametre.InfoCompagnie instance.
                Parametre.InfoCompagnie infoCompagnie = new Parametre.InfoCompagnie();
                listeContenu.Add(infoCompagnie.Nom);


                listeLabels.Add(StockLabel);
                listeDeLabel.Add(laDateReceptionContour);
                listeDeProprietesChoisies.Add(laDateReceptionContenu);
                #endregion

                #region Bas ton document
                try
                {
                    // The list holds three entries at this point, so index 5 throws and the catch
                    // puts this row at the top margin; SetHauteursRectangles restacks every row
                    // before drawing.
                    lePrixVenteContour = new RectangleF(leftMargin, listeDeProprietesChoisies[5].Y + listeDeProprietesChoisies[5].Height, printWidth / 2 - leftMargin, GetStringHeight(listFonts[0], DescFr));

                }
                catch (ArgumentOutOfRangeException)
                {
                    lePrixVenteContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 2 - leftMargin, GetStringHeight(listFonts[0], DescFr));
                }

                lePrixVenteContenu = new RectangleF(lePrixVenteContour.X + lePrixVenteContour.Width, lePrixVenteContour.Y, printWidth / 2 - leftMargin, listFonts[0].Height);
                listeFontPourEspaces.Add(listFonts[0]);

                // Product count for the requisition, fetched from the database by IdRequisition.
                listeContenu.Add(Singleton.GetInstance.GetDatabase.GetRequisition.GetNbreProduit(requisition.IdRequisition).ToString());


                listeLabels.Add(DescFr);
                listeDeLabel.Add(lePrixVenteContour);
                listeDeProprietesChoisies.Add(lePrixVenteContenu);


                try
                {
                    // The list holds four entries here, so index 5 throws and this row also starts
                    // at the top margin until the restack.
                    laDescriptionFRContour = new RectangleF(leftMargin, listeDeProprietesChoisies[5].Y + listeDeProprietesChoisies[5].Height, printWidth / 2 - leftMargin, GetStringHeight(listFonts[0], Marquefr));

                }
                catch (ArgumentOutOfRangeException)
                {
                    laDescriptionFRContour = new RectangleF(leftMargin, CONSTANTE_DE_MARGIN_TOP, printWidth / 2 - leftMargin, GetStringHeight(listFonts[0], Marquefr));
                }

                laDescriptionFRContenu = new RectangleF(laDescriptionFRContour.X + laDescriptionFRContour.Width, laDescriptionFRContour.Y, printWidth / 2 - leftMargin, listFonts[0].Height);
                listeFontPourEspaces.Add(listFonts[0]);
                listeContenu.Add(requisition.NoRetour);


                listeLabels.Add(Marquefr);
                listeDeLabel.Add(laDescriptionFRContour);
                listeDeProprietesChoisies.Add(laDescriptionFRContenu);
                #endregion

                #region CodeBarre
                try
                {
                    // With five entries in the list, index 6 throws and the barcode starts at the
                    // top margin, full width and one line of listFonts[1] high.
                    leCodeBarre = new RectangleF(0, listeDeProprietesChoisies[6].Bottom, printWidth, listFonts[1].Height);
                }
                catch (ArgumentOutOfRangeException)
                {
                    leCodeBarre = new RectangleF(0, CONSTANTE_DE_MARGIN_TOP, printWidth, listFonts[1].Height);
                }
                // Placeholder caption and empty caption text keep the lists paired, as in the
                // stock overload.
                listeLabels.Add("");
                listeContenu.Add("*" + requisition.Numero + "*");
                LocalisationCodeBarre = 1;

                listeDeLabel.Add(new RectangleF(0, -1, 0, 0));
                listeFontPourEspaces.Add(listFonts[1]);
                listeDeProprietesChoisies.Add(leCodeBarre);
                #endregion
                StringFormat stringFormatrLab = new StringFormat();
                stringFormatrLab.Alignment = StringAlignment.Center;

                StringFormat codeBarreformat = new StringFormat(StringFormatFlags.LineLimit);
                codeBarreformat.Alignment = StringAlignment.Center;


                StringFormat stringFormatrCont = new StringFormat();
                // Two height-fitting passes with no font fitting in between; the drawing loops
                // then use listFonts[0] at its full size for every caption and content.
                SetHauteursRectangles();
                SetHauteursRectangles();
                for (int i = 0; i < listeDeLabel.Count; i++)
                {
                    g.FillRectangle(Brushes.White, listeDeLabel[i]);
                    g.DrawString(listeLabels[i], listFonts[0], Brushes.Black, listeDeLabel[i], stringFormatrCont);
                }
                for (int i = 0; i < listeDeProprietesChoisies.Count; i++)
                {
                    if (listeDeProprietesChoisies[i].X != 0)
                    {
                        g.FillRectangle(Brushes.White, listeDeProprietesChoisies[i]);
                        g.DrawString(listeContenu[i], listFonts[0], Brushes.Black, listeDeProprietesChoisies[i], stringFormatrCont);
                    }
                    else if (i == LocalisationCodeBarre)
                    {
                        g.FillRectangle(Brushes.White, listeDeProprietesChoisies[i]);
                        g.DrawString(listeContenu[i], listFonts[0], Brushes.Black, listeDeProprietesChoisies[i], codeBarreformat);
                    }
                    else
                    {
                        g.FillRectangle(Brushes.White, listeDeProprietesChoisies[i]);
                        g.DrawString(listeContenu[i], listFonts[0], Brushes.Black, listeDeProprietesChoisies[i], stringFormatrLab);
                    }
                }


                foreach (RectangleF rect in listeDeProprietesChoisies)
                {
                    Pen pen = new Pen(Color.Black, 0.5f);
                    g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                }
                foreach (RectangleF rect in listeDeLabel)
                {
                    Pen pen = new Pen(Color.Black, 0.5f);
                    g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                }
                Pen penBordure = new Pen(Color.Black, 2);
                g.DrawRectangle(penBordure, 0, 0, printWidth, printHeight);

                Size pageSize = new Size(Convert.ToInt32(printWidth) + 16, Convert.ToInt32(printHeight) + 38);

                return pageSize;
            }
            else
            {
                // This branch reads ett for the swap and lays out whatever entries the lists
                // already hold, since this overload builds entries only in its large branch.
                if (ett.largeur == 1)
                {
                    printWidth += printHeight;
                    printHeight = printWidth - printHeight;
                    printWidth -= printHeight;
                }
                StringFormat codeBarreformat = new StringFormat(StringFormatFlags.LineLimit);
                codeBarreformat.Alignment = StringAlignment.Center;
                StringFormat stringFormatrCont = new StringFormat();
                stringFormatrCont.LineAlignment = StringAlignment.Near;
                SetHauteursRectanglesPetit();
                AlignerRectanglesPetit(ref listeDeProprietesChoisies);
                SetHauteursRectanglesPetit();
                // Same barcode-first drawing order as the stock overload's small branch, with the
                // white bands masking the area above and below it.
                for (int i = 0; i < listeDeProprietesChoisies.Count; i++)
                {
                    if (i == LocalisationCodeBarre)
                    {
                        g.DrawString(listeContenu[i], SetFontForSize(listeFontPourEspaces[i], ref listeLabels, listeContenu, ref listeDeLabel, ref listeDeProprietesChoisies, true, i, i), Brushes.Black, listeDeProprietesChoisies[i].Width / 2, listeDeProprietesChoisies[i].Y, codeBarreformat);
                        listeContourCodeBarre.Add(new RectangleF(0, 0, listeDeProprietesChoisies[i].Width, listeDeProprietesChoisies[i].Y));
                        listeContourCodeBarre.Add(new RectangleF(0, listeDeProprietesChoisies[i].Bottom, listeDeProprietesChoisies[i].Width, printHeight - listeDeProprietesChoisies[i].Bottom));
                        foreach (RectangleF rect in listeContourCodeBarre)
                        {
                            g.FillRectangle(Brushes.White, rect);
                        }

                    }
                }
                // The other cells are fitted and drawn into their stored rectangles, without the
                // 10-unit widening used in the stock overload.
                for (int i = 0; i < listeDeProprietesChoisies.Count; i++)
                {
                    if (i != LocalisationCodeBarre)
                    {
                        g.FillRectangle(Brushes.White, listeDeProprietesChoisies[i]);
                        g.DrawString(listeContenu[i], SetFontForSize(listeFontPourEspaces[i], ref listeLabels, listeContenu, ref listeDeLabel, ref listeDeProprietesChoisies, true, i, i), Brushes.Black, listeDeProprietesChoisies[i], stringFormatrCont);
                    }
                }

                foreach (RectangleF rect in listeDeProprietesChoisies)
                {
                    Pen pen = new Pen(Color.Black, 0.5f);
                    g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                }
                foreach (RectangleF rect in listeDeLabel)
                {
                    Pen pen = new Pen(Color.Black, 2);
                    g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                }

                Pen penBordure = new Pen(Color.Black, 2);
                g.DrawRectangle(penBordure, 0, 0, printWidth, printHeight);

                Size pageSize = new Size(Convert.ToInt32(printWidth) + 16, Convert.ToInt32(printHeight) + 38);

                return pageSize;
            }
        }
        #endregion

        /// <summary>
        /// Removes the modelestock row with the given id through a parameterized command, so the id
        /// is sent as a parameter value rather than spliced into the SQL text.
        /// </summary>
        public static void Delete(int id)
        {
            ConnexionMySQL conn = new ConnexionMySQL();
            conn.Commande.CommandText = "delete from modelestock where id = @id;";
            var parametreId = conn.Commande.CreateParameter();
            parametreId.ParameterName = "@id";
            parametreId.Value = id;
            conn.Commande.Parameters.Add(parametreId);
            conn.ExecuteNonQuery();
        }
    }
}
