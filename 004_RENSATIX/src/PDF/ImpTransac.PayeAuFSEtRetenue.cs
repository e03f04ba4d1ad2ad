/*
 * Draws the page headers for three report PDFs: a T5018 report with an optional date range, a
 * paid-installations report and a contractual-holdbacks report. Each header method draws on the
 * PdfPage it is given. It puts a centered title in English or French according to
 * Langue.IsAnglais(), then the company name from InfoCompagnie. Below that come the class's page
 * field as the page number and today's long date. Last is a steel-blue band with
 * French-over-English column labels in white. The printed page number is whatever this.page holds
 * at call time, so the caller has to update that field before drawing each page's header.
 */
using ControlesRensatix;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Tables;
using System;
using System.Drawing;

namespace RENSATIX.PDF
{
    partial class ImpTransac
    {

        #region PDF des Transac dues au Fournisseur de Service
        /// <summary>
        /// Builds the T5018 header; du and au equal to new DateTime(1,1,1), the value of an unset
        /// DateTime, mean that end of the range is open.
        /// </summary>
        private void EnteteDetaillePayeAuFS(PdfPage page, DateTime du, DateTime au)
        {
            PdfGraphics graphics = page.Graphics;
            // Despite the names, italicFont and underlineFont are plain Helvetica at 16 and 10
            // points; only bigBoldFont sets a style.
            PdfStandardFont italicFont = new PdfStandardFont(PdfFontFamily.Helvetica, 16);
            PdfStandardFont underlineFont = new PdfStandardFont(PdfFontFamily.Helvetica, 10);
            PdfStandardFont smallFont = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont bigBoldFont = new PdfStandardFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Bold);
            PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
            PdfSolidBrush brushSteelBlue = new PdfSolidBrush(Color.SteelBlue);
            PdfSolidBrush brushWhite = new PdfSolidBrush(Color.White);
            // Center alignment only takes effect because each centered string is drawn in a
            // rectangle spanning the full page width starting at x 0.
            PdfStringFormat format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Center;
            PdfStringFormat formatRight = new PdfStringFormat();
            formatRight.Alignment = PdfTextAlignment.Right;
            if (Langue.IsAnglais())
                graphics.DrawString("REPORT FOR FORM T5018", italicFont, brush, new RectangleF(0, 10, page.Size.Width, italicFont.Height), format);
            else
                graphics.DrawString("RAPPORT POUR FEUILLET T5018", italicFont, brush, new RectangleF(0, 10, page.Size.Width, italicFont.Height), format);
            // The company name is read from a new InfoCompagnie each time a header is drawn, so
            // every page's header shows the name current at that moment.
            InfoCompagnie Info = new InfoCompagnie(null, null, true);
            graphics.DrawString(Info.Nom, underlineFont, brush, new RectangleF(10, 40, page.Size.Width, underlineFont.Height));
            // this.page is the class field, not the PdfPage parameter; dropping "this." would
            // print the PdfPage object's ToString instead of the page number.
            graphics.DrawString("Page : " + this.page.ToString(), bigBoldFont, brush, new RectangleF(10, 40 + underlineFont.Height, 60, bigBoldFont.Height));
            // ToLongDateString formats with the current culture, so the date wording follows the
            // thread culture and not Langue.
            if (Langue.IsAnglais())
                graphics.DrawString("Printed : " + DateTime.Now.ToLongDateString(), bigBoldFont, brush, new RectangleF(80, 40 + underlineFont.Height, 200, bigBoldFont.Height));
            else
                graphics.DrawString("Imprimé le : " + DateTime.Now.ToLongDateString(), bigBoldFont, brush, new RectangleF(80, 40 + underlineFont.Height, 200, bigBoldFont.Height));
            // The range text is built in up to two steps: du sets the prefix, and the au branches
            // below then either extend it or create it.
            string message = string.Empty;
            // Only the date part is compared, so a du with a time on the minimum day still counts
            // as unset.
            if (du.Date != new DateTime(1,1,1).Date)
            {
                if (Langue.IsAnglais())
                    message = "From " + du.ToLongDateString() + " ";
                else
                    message = "Du " + du.ToLongDateString() + " ";
            }
                    
            // The four cases come out as follows. Both set gives "From D1 to D2". Only au set
            // gives "... to D2". Only du set gives "From D1 to ...". Neither set leaves message
            // empty, and nothing is drawn. A non-empty message at this point means du was set.
            if (au.Date != new DateTime(1, 1, 1).Date && !string.IsNullOrWhiteSpace(message))
            {
                if (Langue.IsAnglais())
                    message += "to " + au.ToLongDateString();
                else
                    message += "au " + au.ToLongDateString();
            }
            else if (au.Date != new DateTime(1, 1, 1).Date && string.IsNullOrWhiteSpace(message))
            {
                if (Langue.IsAnglais())
                    message = "... to " + au.ToLongDateString();
                else
                    message = "... au " + au.ToLongDateString();
            }
            else if (au.Date == new DateTime(1, 1, 1).Date && !string.IsNullOrWhiteSpace(message))
            {
                if (Langue.IsAnglais())
                    message += "to ...";
                else
                    message += "au ...";
            }
            // The check skips drawing when both bounds are open, so that header shows no range
            // line at all.
            if (!string.IsNullOrWhiteSpace(message))
                graphics.DrawString(message, underlineFont, brush, new RectangleF(0, 40, page.Size.Width, underlineFont.Height), format);


            // The band fills y 65 to 95 across the page width. The two label rows start at y 70
            // and 70 plus one 8-point line height, French above English, and both fit inside the
            // 30-point band.
            graphics.DrawRectangle(brushSteelBlue, new RectangleF(0, 65, page.Size.Width, 30));
            // Columns sit at x 2, 240, 440 and 540. Source order differs from left-to-right order,
            // since the sequence label at 240 is drawn after the date at 440. Only the x offsets
            // decide placement.
            graphics.DrawString("FOURNISSEUR DE SERVICE (# FOURNISSEUR ACOMBA)", smallFont, brushWhite, new RectangleF(2, 70, 300, smallFont.Height));
            graphics.DrawString("SERVICE PROVIDER (ACOMBA SUPPLIER #)", smallFont, brushWhite, new RectangleF(2, 70 + smallFont.Height, 200, smallFont.Height));
            graphics.DrawString("DATE PAIEMENT", smallFont, brushWhite, new RectangleF(440, 70, 200, smallFont.Height));
            graphics.DrawString("PAYMENT DATE", smallFont, brushWhite, new RectangleF(440, 70 + smallFont.Height, 200, smallFont.Height));
            graphics.DrawString("SÉQUENCE ACOMBA", smallFont, brushWhite, new RectangleF(240, 70, 100, smallFont.Height));
            graphics.DrawString("ACOMBA SEQUENCE", smallFont, brushWhite, new RectangleF(240, 70 + smallFont.Height, 100, smallFont.Height));
            graphics.DrawString("MONTANT", smallFont, brushWhite, new RectangleF(540, 70, 100, smallFont.Height));
            graphics.DrawString("AMOUNT", smallFont, brushWhite, new RectangleF(540, 70 + smallFont.Height, 100, smallFont.Height));
        }

        private void DetailDetaillePayeAuFS(PdfPage page)
        {
        }
        #endregion

        #region PDF des Trans payées au FS
        private void DetailPayeAuFS(PdfPage page)
        {
        }
        /// <summary>
        /// Same title, company, page and date layout as the T5018 header but with no date-range
        /// line, followed by a six-column band.
        /// </summary>
        private void EnteteInstallationsPayees(PdfPage page)
        {
            PdfGraphics graphics = page.Graphics;
            PdfStandardFont italicFont = new PdfStandardFont(PdfFontFamily.Helvetica, 16);
            PdfStandardFont underlineFont = new PdfStandardFont(PdfFontFamily.Helvetica, 10);
            PdfStandardFont smallFont = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont bigBoldFont = new PdfStandardFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Bold);
            PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
            PdfSolidBrush brushSteelBlue = new PdfSolidBrush(Color.SteelBlue);
            PdfSolidBrush brushWhite = new PdfSolidBrush(Color.White);
            PdfStringFormat format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Center;
            PdfStringFormat formatRight = new PdfStringFormat();
            formatRight.Alignment = PdfTextAlignment.Right;
            // ToUpper runs at draw time with the current culture, so the French title keeps its
            // accents in capitals, for example "PAYÉES".
            if (Langue.IsAnglais())
                graphics.DrawString("Paid installations report".ToUpper(), italicFont, brush, new RectangleF(0, 10, page.Size.Width, italicFont.Height), format);
            else
                graphics.DrawString("Rapport des installations payées".ToUpper(), italicFont, brush, new RectangleF(0, 10, page.Size.Width, italicFont.Height), format);
            // Like the other headers, each call builds a fresh InfoCompagnie with the same
            // arguments for the name.
            InfoCompagnie Info = new InfoCompagnie(null, null, true);
            graphics.DrawString(Info.Nom, underlineFont, brush, new RectangleF(10, 40, page.Size.Width, underlineFont.Height));
            graphics.DrawString("Page : " + this.page.ToString(), bigBoldFont, brush, new RectangleF(10, 40 + underlineFont.Height, 60, bigBoldFont.Height));
            if (Langue.IsAnglais())
                graphics.DrawString("Printed : " + DateTime.Now.ToLongDateString(), bigBoldFont, brush, new RectangleF(80, 40 + underlineFont.Height, 200, bigBoldFont.Height));
            else
                graphics.DrawString("Imprimé le : " + DateTime.Now.ToLongDateString(), bigBoldFont, brush, new RectangleF(80, 40 + underlineFont.Height, 200, bigBoldFont.Height));

            
            // The band uses the same position and height as the other headers, so body content
            // laid out below y 95 fits under any of the three.
            graphics.DrawRectangle(brushSteelBlue, new RectangleF(0, 65, page.Size.Width, 30));
            // Columns run at x 2, 65, 125, 340, 450 and 610. The amount label's 100-point
            // rectangle ends at x 710, so the page has to be at least that wide for it to show in
            // full.
            graphics.DrawString("RÉFÉRENCE", smallFont, brushWhite, new RectangleF(2, 70, 60, smallFont.Height));
            graphics.DrawString("REFERENCE", smallFont, brushWhite, new RectangleF(2, 70 + smallFont.Height, 60, smallFont.Height));
            graphics.DrawString("LIGNE", smallFont, brushWhite, new RectangleF(65, 70, 200, smallFont.Height));
            graphics.DrawString("ROW", smallFont, brushWhite, new RectangleF(65, 70 + smallFont.Height, 200, smallFont.Height));
            graphics.DrawString("FOURNISSEUR DE SERVICE", smallFont, brushWhite, new RectangleF(125, 70, 200, smallFont.Height));
            graphics.DrawString("SERVICE PROVIDER", smallFont, brushWhite, new RectangleF(125, 70 + smallFont.Height, 200, smallFont.Height));
            graphics.DrawString("FACTURE F.S.", smallFont, brushWhite, new RectangleF(340, 70, 100, smallFont.Height));
            graphics.DrawString("S.P. INVOICE", smallFont, brushWhite, new RectangleF(340, 70 + smallFont.Height, 100, smallFont.Height));
            graphics.DrawString("DATE FACTURE", smallFont, brushWhite, new RectangleF(450, 70, 100, smallFont.Height));
            graphics.DrawString("INVOICE DATE", smallFont, brushWhite, new RectangleF(450, 70 + smallFont.Height, 100, smallFont.Height));
            graphics.DrawString("MONTANT", smallFont, brushWhite, new RectangleF(610, 70, 100, smallFont.Height));
            graphics.DrawString("AMOUNT", smallFont, brushWhite, new RectangleF(610, 70 + smallFont.Height, 100, smallFont.Height));
        }

        #endregion

        #region PDF des retenues
        /// <summary>
        /// Holdbacks header: same top block as the others with no date range, then five labelled
        /// columns.
        /// </summary>
        private void EnteteRetenue(PdfPage page)
        {
            PdfGraphics graphics = page.Graphics;
            PdfStandardFont italicFont = new PdfStandardFont(PdfFontFamily.Helvetica, 16);
            PdfStandardFont underlineFont = new PdfStandardFont(PdfFontFamily.Helvetica, 10);
            PdfStandardFont smallFont = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont bigBoldFont = new PdfStandardFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Bold);
            PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
            PdfSolidBrush brushSteelBlue = new PdfSolidBrush(Color.SteelBlue);
            PdfSolidBrush brushWhite = new PdfSolidBrush(Color.White);
            PdfStringFormat format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Center;
           
            // Titles are literal capitals here, unlike the paid-installations header, which
            // upper-cases at runtime.
            if (Langue.IsAnglais())
                graphics.DrawString("CONTRACTUAL HOLDBACKS REPORT", italicFont, brush, new RectangleF(0, 10, page.Size.Width, italicFont.Height), format);
            else
                graphics.DrawString("RAPPORT DES RETENUES CONTRACTUELLES", italicFont, brush, new RectangleF(0, 10, page.Size.Width, italicFont.Height), format);
            InfoCompagnie Info = new InfoCompagnie(null, null, true);
            graphics.DrawString(Info.Nom, underlineFont, brush, new RectangleF(10, 40, page.Size.Width, underlineFont.Height));
            graphics.DrawString("Page : " + this.page.ToString(), bigBoldFont, brush, new RectangleF(10, 40 + underlineFont.Height, 60, bigBoldFont.Height));
            if (Langue.IsAnglais())
                graphics.DrawString("Printed : " + DateTime.Now.ToLongDateString(), bigBoldFont, brush, new RectangleF(80, 40 + underlineFont.Height, 200, bigBoldFont.Height));
            else
                graphics.DrawString("Imprimé le : " + DateTime.Now.ToLongDateString(), bigBoldFont, brush, new RectangleF(80, 40 + underlineFont.Height, 200, bigBoldFont.Height));

            // Labels start at x 2, 70, 160, 240 and 540. The holdback amount is pushed right,
            // leaving an unlabelled gap after the customer name column, which starts at 240 with a
            // 100-point rectangle.
            graphics.DrawRectangle(brushSteelBlue, new RectangleF(0, 65, page.Size.Width, 30));
            // The French label gets a 300-point rectangle and the English one 200 points. These
            // widths only cap how far each string can extend, and both labels are short.
            graphics.DrawString("FACTURE", smallFont, brushWhite, new RectangleF(2, 70, 300, smallFont.Height));
            graphics.DrawString("INVOICE", smallFont, brushWhite, new RectangleF(2, 70 + smallFont.Height, 200, smallFont.Height));
            graphics.DrawString("DATE FACTURE", smallFont, brushWhite, new RectangleF(70, 70, 100, smallFont.Height));
            graphics.DrawString("INVOICE DATE", smallFont, brushWhite, new RectangleF(70, 70 + smallFont.Height, 100, smallFont.Height));
            graphics.DrawString("CLIENT", smallFont, brushWhite, new RectangleF(160, 70, 300, smallFont.Height));
            graphics.DrawString("CUSTOMER", smallFont, brushWhite, new RectangleF(160, 70 + smallFont.Height, 200, smallFont.Height));
            graphics.DrawString("NOM CLIENT", smallFont, brushWhite, new RectangleF(240, 70, 100, smallFont.Height));
            graphics.DrawString("CUSTOMER NAME", smallFont, brushWhite, new RectangleF(240, 70 + smallFont.Height, 100, smallFont.Height));
            graphics.DrawString("RETENUE", smallFont, brushWhite, new RectangleF(540, 70, 100, smallFont.Height));
            graphics.DrawString("HOLDBACK", smallFont, brushWhite, new RectangleF(540, 70 + smallFont.Height, 100, smallFont.Height));
        }

        private void DetailRetenue(PdfPage page)
        {
        }
        #endregion

    }
}
