/*
 * Draws fixed parts of PDF report pages with Syncfusion: a signature and totals footer for a
 * requisition, plus column headers for a purchases-versus-sales report and a stocktaking sheet,
 * with text chosen by Langue.IsAnglais(). Each drawing method paints at absolute coordinates on
 * the page it is given, so anything else drawn on that page shares the header band at y 65 to 95
 * and the footer area from y 670 down. The methods read two instance fields of the partial class:
 * idRequisition picks the requisition for the footer, and page is the page counter printed in
 * headers. FirstDateOfWeek is a separate static helper that turns a week number into that week's
 * start date.
 */
using System;
using System.Drawing;
using System.Globalization;

using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;

using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;

namespace RENSATIX.PDF {
    internal partial class ImpTransac {
        #region Méthodes privées
        /// <summary>
        /// Draws the requisition footer: three labelled lines on the left for verifier, signature
        /// and date, and on the right the transport fee, return fee and taxed total. It reads the
        /// idRequisition field, so that field must be set before the call.
        /// </summary>
        private void PiedRequisition(PdfPage page) {
            PdfGraphics g = page.Graphics;
            PdfStandardFont fnt = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont fntBold = new PdfStandardFont(PdfFontFamily.Helvetica, 8, PdfFontStyle.Bold);
            PdfSolidBrush brsh = new PdfSolidBrush(Color.Black);
            PdfPen pen = new PdfPen(Color.Black);
            PdfStringFormat format1 = new PdfStringFormat();
            format1.Alignment = PdfTextAlignment.Left;
            format1.LineAlignment = PdfVerticalAlignment.Bottom;
            PdfStringFormat format2 = new PdfStringFormat();
            format2.Alignment = PdfTextAlignment.Right;

            // Each label is drawn just under its rule. The rules are 30 points apart, at y 670,
            // 700 and 730.
            g.DrawLine(pen, 20, 670, 320, 670);
            if (Langue.IsAnglais()) {
                g.DrawString("Verified by", fntBold, brsh, new RectangleF(20, 670 + fnt.Height - 8, 300, fntBold.Height), format1);
            }
            else {
                g.DrawString("Vérifié par", fntBold, brsh, new RectangleF(20, 670 + fnt.Height - 8, 300, fntBold.Height), format1);
            }

            g.DrawLine(pen, 20, 700, 320, 700);
            g.DrawString("Signature", fntBold, brsh, new RectangleF(20, 700 + fnt.Height - 8, 300, fntBold.Height), format1);
            //Ajout signature de l'achat
            string SignatureJeton = GetSignaturePourRequisition(idRequisition);
            if (!string.IsNullOrWhiteSpace(SignatureJeton)) {
                PdfImage image = GetSignaturePNG(SignatureJeton);
                g.DrawImage(image, new RectangleF(20, 700 - fnt.Height * 2, 200, fnt.Height * 2));
            }
            g.DrawLine(pen, 20, 730, 320, 730);
			g.DrawString("Date", fntBold, brsh, new RectangleF(20, 730 + fnt.Height - 8, 300, fntBold.Height), format1);

			if (Langue.IsAnglais()) {
				g.DrawString("Transportation fee", fnt, brsh, new RectangleF(405, 700, 200, fnt.Height));
				g.DrawString("Return fee", fnt, brsh, new RectangleF(405, 700 + fnt.Height, 200, fnt.Height));
				g.DrawString("Total (taxes included)", fnt, brsh, new RectangleF(405, 700 + fnt.Height * 2, 200, fnt.Height));
			}
			else {
				g.DrawString("Frais de transport", fnt, brsh, new RectangleF(405, 700, 200, fnt.Height));
				g.DrawString("Frais de retour", fnt, brsh, new RectangleF(405, 700 + fnt.Height, 200, fnt.Height));
				g.DrawString("Total (taxes incluses)", fnt, brsh, new RectangleF(405, 700 + fnt.Height * 2, 200, fnt.Height));
			}
			// The requisition is loaded again here rather than passed in, so its fees and tax
			// rates are current when the footer is drawn.
			Requisitions requisition = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(idRequisition, null, null, true);
			// The "C" format uses the current culture's currency symbol and its decimal separator.
			g.DrawString(requisition.FraisTransport.ToString("C"), fnt, brsh, new RectangleF(500, 700, 70, fnt.Height), format2);
			g.DrawString(requisition.FraisRetour.ToString("C"), fnt, brsh, new RectangleF(500, 700 + fnt.Height, 70, fnt.Height), format2);
			// Only detail[0] is used, as the pre-fee amount. Both taxes are charged on that amount
			// plus both fees.
			decimal[] detail = Singleton.GetInstance.GetDatabase.GetRequisition.GetDetailFacture(requisition.IdRequisition, null, null);
			// Each tax is rounded to cents on its own, with midpoint values rounded away from
			// zero. Example: detail[0] 100, return fee 5 and transport fee 10 give a base of 115;
			// with a rate of 0.05, taxe1 is 5.75; with a rate of 0.09975, 11.47125 becomes taxe2
			// 11.47.
			decimal taxe1 = Math.Round((detail[0] + requisition.FraisRetour + requisition.FraisTransport) * requisition.TauxTaxe1, 2, MidpointRounding.AwayFromZero);
			decimal taxe2 = Math.Round((detail[0] + requisition.FraisRetour + requisition.FraisTransport) * requisition.TauxTaxe2, 2, MidpointRounding.AwayFromZero);
			// The total is the base plus both rounded taxes. With the example above, 115 + 5.75 +
			// 11.47 prints as 132.22.
			g.DrawString((detail[0] + requisition.FraisRetour + requisition.FraisTransport + taxe1 + taxe2).ToString("C"), fnt, brsh, new RectangleF(500, 700 + fnt.Height * 2, 70, fnt.Height), format2);
		}

		/// <summary>
		/// Draws the purchases-versus-sales header: the title, company name, page number, print
		/// date, a red notice line, the period text, and a blue band with two-line bilingual column
		/// titles.
		/// </summary>
		private void EnteteRapportAchatVsVente(PdfPage page, DateTime du, DateTime au) {
            PdfGraphics g = page.Graphics;
            PdfStandardFont fntTitre = new PdfStandardFont(PdfFontFamily.Helvetica, 16);
            PdfStandardFont fntGras = new PdfStandardFont(PdfFontFamily.Helvetica, 10);
            PdfStandardFont fntTableau = new PdfStandardFont(PdfFontFamily.Helvetica, 9);
            PdfStandardFont fntItalique = new PdfStandardFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Italic);
            PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
            PdfSolidBrush brushMsg = new PdfSolidBrush(Color.Red);
            PdfSolidBrush brushEnTete = new PdfSolidBrush(Color.SteelBlue);
            PdfSolidBrush brushEnTeteTxt = new PdfSolidBrush(Color.White);

            PdfStringFormat centered = new PdfStringFormat();
            centered.Alignment = PdfTextAlignment.Center;

            PdfStringFormat alignRight = new PdfStringFormat();
            alignRight.Alignment = PdfTextAlignment.Right;

            if (Langue.IsAnglais()) {
                g.DrawString("Purchases vs sales report", fntTitre, brush, new RectangleF(0, 10, page.Size.Width, fntTitre.Height), centered);
            }
            else {
                g.DrawString("Rapport des achats vs ventes", fntTitre, brush, new RectangleF(0, 10, page.Size.Width, fntTitre.Height), centered);
            }

            // InfoCompagnie is built on every call, so each page header gets the company name
            // again.
            InfoCompagnie cie = new InfoCompagnie(null, null, true);
            g.DrawString(cie.Nom, fntGras, brush, new RectangleF(10, 40, page.Size.Width, fntGras.Height));
            // this.page is the class's page-counter field. It is not the PdfPage parameter of the
            // same name, which hides the field inside this method.
            g.DrawString("Page : " + this.page.ToString(), fntItalique, brush, new RectangleF(10, 40 + fntGras.Height, 60, fntItalique.Height));
            if (Langue.IsAnglais()) {
                g.DrawString("Printed : " + DateTime.Now.ToLongDateString(), fntItalique, brush, new RectangleF(80, 40 + fntGras.Height, 200, fntItalique.Height));
                // This notice is drawn at the very top of the page (y 0), above the title. Like the
                // French text, it is given two lines of height.
                g.DrawString("*** Contains no manual adjustments and merchandise returns returned to the supplier. The field \"on hand\" represents the quantity of inventory on the last day of the current month/week. ***", fntItalique, brushMsg, new RectangleF(0, 0, page.Size.Width, fntItalique.Height * 2));
            }
            else {
                g.DrawString("Imprimé le : " + DateTime.Now.ToLongDateString(), fntItalique, brush, new RectangleF(80, 40 + fntGras.Height, 200, fntItalique.Height));
                g.DrawString("*** Ne contient pas les ajustements manuels et les retours de marchandise renvoyés au fournisseur. Le champ « En main » représente la quantité en inventaire le dernier jour du mois/semaine en cours. ***", fntItalique, brushMsg, new RectangleF(0, 0, page.Size.Width, fntItalique.Height * 2));
            }
            // A date equal to DateTime's default value (year 1, day 1) means that bound is not
            // set. Its time part is ignored, so only the date is compared.
            string strPeriod = string.Empty;
            if (du.Date != new DateTime(1, 1, 1).Date) {
                if (Langue.IsAnglais()) {
                    strPeriod = "From " + du.ToLongDateString() + " ";
                }
                else {
                    strPeriod = "Du " + du.ToLongDateString() + " ";
                }
            }
            // When both bounds are set, the result reads "From X to Y" or "Du X au Y".
            if (au.Date != new DateTime(1, 1, 1).Date && !string.IsNullOrWhiteSpace(strPeriod)) {
                if (Langue.IsAnglais()) {
                    strPeriod = strPeriod + "to " + au.ToLongDateString();
                }
                else {
                    strPeriod = strPeriod + "au " + au.ToLongDateString();
                }
            }
            else if (au.Date != new DateTime(1, 1, 1).Date && string.IsNullOrWhiteSpace(strPeriod)) {
                if (Langue.IsAnglais()) {
                    strPeriod = "... to " + au.ToLongDateString();
                }
                else {
                    strPeriod = "... au " + au.ToLongDateString();
                }
            }
            else if (au.Date == new DateTime(1, 1, 1).Date && !string.IsNullOrWhiteSpace(strPeriod)) {
                if (Langue.IsAnglais()) {
                    strPeriod += "to ...";
                }
                else {
                    strPeriod += "au ...";
                }
            }
            // With no bounds at all, no period line is drawn. It would otherwise share y 40 with
            // the company name, centered.
            if (!string.IsNullOrWhiteSpace(strPeriod)) {
                g.DrawString(strPeriod, fntGras, brush, new RectangleF(0, 40, page.Size.Width, fntGras.Height), centered);
            }

            // The blue band runs the full page width, 30 points tall from y 65. Header text starts
            // at y 70 in white, French on the first line and English below it.
            g.DrawRectangle(brushEnTete, new RectangleF(0, 65, page.Size.Width, 30));
            // Left x of each column title. A title box is 200 wide, so its text is clipped only by
            // the page edge.
            int salesVertiLeft = 685;
            int purchVertiLeft = 535;
            int onHandHoriLeft = 460;
            int supplierHoriLeft = 300;
            int productHoriLeft = 2;
            g.DrawString("PRODUIT", fntTableau, brushEnTeteTxt, new RectangleF(productHoriLeft, 70, 60, fntTableau.Height));
            g.DrawString("PRODUCT", fntTableau, brushEnTeteTxt, new RectangleF(productHoriLeft, 70 + fntTableau.Height, 60, fntTableau.Height));
            g.DrawString("DESCRIPTION", fntTableau, brushEnTeteTxt, new RectangleF(100, 70, 200, fntTableau.Height));
            g.DrawString("CATÉGORIE/CATEGORY", fntTableau, brushEnTeteTxt, new RectangleF(supplierHoriLeft, 70, 200, fntTableau.Height));
            g.DrawString("FOURNISSEUR/SUPPLIER", fntTableau, brushEnTeteTxt, new RectangleF(supplierHoriLeft, 70 + fntTableau.Height, 200, fntTableau.Height));
            g.DrawString("EN MAIN", fntTableau, brushEnTeteTxt, new RectangleF(onHandHoriLeft, 70, 200, fntTableau.Height));
            g.DrawString("ON HAND", fntTableau, brushEnTeteTxt, new RectangleF(onHandHoriLeft, 70 + fntTableau.Height, 200, fntTableau.Height));
            g.DrawString("QTÉ ACHETÉE/TOTAL", fntTableau, brushEnTeteTxt, new RectangleF(purchVertiLeft, 70, 200, fntTableau.Height));
            g.DrawString("QTY PURCHASED/TOTAL", fntTableau, brushEnTeteTxt, new RectangleF(purchVertiLeft, 70 + fntTableau.Height, 200, fntTableau.Height));
            g.DrawString("QTÉ VENDUE/TOTAL", fntTableau, brushEnTeteTxt, new RectangleF(salesVertiLeft, 70, 200, fntTableau.Height));
            g.DrawString("QTY SOLD/TOTAL", fntTableau, brushEnTeteTxt, new RectangleF(salesVertiLeft, 70 + fntTableau.Height, 200, fntTableau.Height));
        }

        private void LstDetailVenteVsAchat(PdfPage page, bool parSemaine) {
        }

        /// <summary>
        /// Returns the start date of week weekOfYear in year, using the culture's first day of week
        /// and its week rule. weekOfYear counts from 1, and 0 or negative values give dates in
        /// earlier weeks.
        /// </summary>
        public static DateTime FirstDateOfWeek(int year, int weekOfYear, CultureInfo ci) {
            DateTime jan1 = new DateTime(year, 1, 1);
            // DayOfWeek runs from 0 (Sunday) to 6, so the offset lies from -6 to 6. A positive
            // offset moves forward to the next week start; a negative one moves back into the
            // previous year.
            int daysOffset = (int)ci.DateTimeFormat.FirstDayOfWeek - (int)jan1.DayOfWeek;

            // With Monday first and the year's first day a Thursday, the offset is 1 - 4 = -3, so
            // firstWeekDay is the Monday three days before that first day.
            DateTime firstWeekDay = jan1.AddDays(daysOffset);

            // Gives the week number of the year's first day under the culture's rule. Under some
            // rules it can be 52 or 53, because that day still belongs to the previous year's last
            // week.
            int firstWeek = ci.Calendar.GetWeekOfYear(jan1, ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
            // The count is shifted down one when the week that holds the first day counts as week
            // 1 or as a late week, and firstWeekDay is at most three days before it. In the
            // Thursday example, week 1 becomes 0, so the method returns that Monday. With a
            // Friday, the offset is -4 and no shift is made, so week 1 gives that Monday plus 7
            // days.
            if ((firstWeek <= 1 || firstWeek >= 52) && daysOffset >= -3) {
                weekOfYear -= 1;
            }
            // Adds whole weeks from the anchor week start.
            return firstWeekDay.AddDays(weekOfYear * 7);
        }

        /// <summary>
        /// Draws the stocktaking header: the uppercase title, page number, print date, start date,
        /// and a blue band with column titles. Unlike the sales report, it shows no company name
        /// and no notice line.
        /// </summary>
        private void EntetePriseInventaire(PdfPage page, DateTime debut) {
            PdfGraphics g = page.Graphics;
            PdfStandardFont fntTitre = new PdfStandardFont(PdfFontFamily.Helvetica, 16);
            PdfStandardFont fntGras = new PdfStandardFont(PdfFontFamily.Helvetica, 10);
            PdfStandardFont fntTableau = new PdfStandardFont(PdfFontFamily.Helvetica, 9);
            PdfStandardFont fntItalique = new PdfStandardFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Italic);
            PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
            PdfSolidBrush brushEnTete = new PdfSolidBrush(Color.SteelBlue);
            PdfSolidBrush brushEnTeteTxt = new PdfSolidBrush(Color.White);

            PdfStringFormat centered = new PdfStringFormat();
            centered.Alignment = PdfTextAlignment.Center;

            PdfStringFormat alignRight = new PdfStringFormat();
            alignRight.Alignment = PdfTextAlignment.Right;

            if (Langue.IsAnglais()) {
                // ToUpper uses the current culture's casing rules.
                g.DrawString("Stocktaking".ToUpper(), fntTitre, brush, new RectangleF(0, 10, page.Size.Width, fntTitre.Height), centered);
            }
            else {
                g.DrawString("Prise de l'inventaire".ToUpper(), fntTitre, brush, new RectangleF(0, 10, page.Size.Width, fntTitre.Height), centered);
            }

            // this.page here is again the page-counter field, not the parameter.
            g.DrawString("Page : " + this.page.ToString(), fntItalique, brush, new RectangleF(10, 40 + fntGras.Height, 60, fntItalique.Height));
            if (Langue.IsAnglais()) {
                g.DrawString("Printed : " + DateTime.Now.ToLongDateString(), fntItalique, brush, new RectangleF(80, 40 + fntGras.Height, 200, fntItalique.Height));
            }
            else {
                g.DrawString("Imprimé le : " + DateTime.Now.ToLongDateString(), fntItalique, brush, new RectangleF(80, 40 + fntGras.Height, 200, fntItalique.Height));
            }
            // The start date is always written here, so this line is drawn on every page.
            string strPeriod = string.Empty;
            if (Langue.IsAnglais()) {
                strPeriod = "Beginning date " + debut.ToLongDateString();
            }
            else {
                strPeriod = "Date de début " + debut.ToLongDateString();
            }
            if (!string.IsNullOrWhiteSpace(strPeriod)) {
                g.DrawString(strPeriod, fntGras, brush, new RectangleF(0, 40, page.Size.Width, fntGras.Height), centered);
            }

            // This band has the same place and size as the sales report band: full width, 30 tall,
            // starting at y 65.
            g.DrawRectangle(brushEnTete, new RectangleF(0, 65, page.Size.Width, 30));
            // Left x of each column title, from the right-most column (branch) to the description.
            // The product title is drawn at x 2.
            int succursaleColDe = 710;
            int reLocationColDe = 600;
            int qtyReeleColDe = 480;
            int localisationColDe = 400;
            int categorieColDe = 300;
            int productoColDe = 110;

            g.DrawString("PRODUIT/STOCK", fntTableau, brushEnTeteTxt, new RectangleF(2, 70, 100, fntTableau.Height));
            g.DrawString("PRODUCT/STOCK", fntTableau, brushEnTeteTxt, new RectangleF(2, 70 + fntTableau.Height, 100, fntTableau.Height));
            g.DrawString("DESCRIPTION", fntTableau, brushEnTeteTxt, new RectangleF(productoColDe, 70, 200, fntTableau.Height));
            g.DrawString("CATÉGORIE", fntTableau, brushEnTeteTxt, new RectangleF(categorieColDe, 70, 200, fntTableau.Height));
            g.DrawString("CATEGORY", fntTableau, brushEnTeteTxt, new RectangleF(categorieColDe, 70 + fntTableau.Height, 200, fntTableau.Height));
            g.DrawString("LOCALISATION", fntTableau, brushEnTeteTxt, new RectangleF(localisationColDe, 70, 200, fntTableau.Height));
            g.DrawString("LOCATION", fntTableau, brushEnTeteTxt, new RectangleF(localisationColDe, 70 + fntTableau.Height, 200, fntTableau.Height));
            g.DrawString("QTÉ/QTÉ RÉELLE", fntTableau, brushEnTeteTxt, new RectangleF(qtyReeleColDe, 70, 200, fntTableau.Height));
            g.DrawString("QTY/ACTUAL QTY", fntTableau, brushEnTeteTxt, new RectangleF(qtyReeleColDe, 70 + fntTableau.Height, 200, fntTableau.Height));
            g.DrawString("RELOCALISATION", fntTableau, brushEnTeteTxt, new RectangleF(reLocationColDe, 70, 200, fntTableau.Height));
            g.DrawString("RELOCATION", fntTableau, brushEnTeteTxt, new RectangleF(reLocationColDe, 70 + fntTableau.Height, 200, fntTableau.Height));
            g.DrawString("SUCCURSALE", fntTableau, brushEnTeteTxt, new RectangleF(succursaleColDe, 70, 200, fntTableau.Height));
            g.DrawString("BRANCH", fntTableau, brushEnTeteTxt, new RectangleF(succursaleColDe, 70 + fntTableau.Height, 200, fntTableau.Height));
        }
        #endregion
    }
}
