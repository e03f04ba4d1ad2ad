/*
 * Draws the detailed-installations section of a transaction PDF. One method draws the page header:
 * a title with the transaction reference, the sold-to client with up to two phone lines, the
 * shipped-to lines, the page number, the print date and a coloured band of column titles. The
 * other method draws one row per installation-detail line, then a summary of total cost, selling
 * price, profit, markup and gross margin. Both methods draw on the page passed in. The detail
 * method also reads and updates the class fields compteur and hasMorePage, so a run of rows can
 * stop at the foot of one page and resume from the same position.
 */
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace RENSATIX.PDF
{
    partial class ImpTransac
    {
#region Installation Détaillées

        /// <summary>
        /// Lays out a fixed header from y 0 down to y 134, in the 14-point title font and 8-point
        /// sub-header fonts. The detail rows drawn by DetailInstallationsDetaillees start at y 140,
        /// just below the column band.
        /// </summary>
        private void EnteteInstallationsDetaillees(PdfPage page)
        {

            PdfGraphics gr = page.Graphics;
            PdfStandardFont baseFont = new PdfStandardFont(PdfFontFamily.Helvetica, 14);
            PdfStandardFont fontSubHeader = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont footerBaseFont = new PdfStandardFont(PdfFontFamily.Helvetica, 7, PdfFontStyle.Italic);
            PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
            PdfSolidBrush greyBrush = new PdfSolidBrush(Color.SteelBlue);
            PdfSolidBrush whiteBrush = new PdfSolidBrush(Color.White);
            PdfPen pen = new PdfPen(brush);
            pen.Width = .5f;

            PdfStringFormat stringLeftFormat = new PdfStringFormat();
            stringLeftFormat.Alignment = PdfTextAlignment.Left;

            PdfStringFormat stringRightFormat = new PdfStringFormat();
            stringRightFormat.Alignment = PdfTextAlignment.Right;

            // Only the title and the print-date label switch with the language; the block labels
            // and column titles are always drawn in both French and English.
            if (Langue.IsAnglais())
                gr.DrawString(string.Format("DETAILED INSTALLATIONS - {0}", transaction.Reference), baseFont, brush, new RectangleF(0f, 0f, page.Size.Width, baseFont.Height), stringLeftFormat);
            else
                gr.DrawString(string.Format("INSTALLATIONS DÉTAILLÉES - {0}", transaction.Reference), baseFont, brush, new RectangleF(0f, 0f, page.Size.Width, baseFont.Height), stringLeftFormat);

            #region "Client"
            Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient, null, null, true);

            List<Client.Telephone> lstTelephones = Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(client.IdClient, null, null);

            // The array has one slot per phone record. A phone whose type matches none of the four
            // cases below leaves its slot null.
            string[] lstTelPhone = new string[lstTelephones.Count];

            // isTRU is passed by reference to every formatTelephone call, but its value is not
            // read anywhere in this method.
            bool isTRU = false;

            for (int i = 0; i < lstTelephones.Count; i++)
            {
                switch (lstTelephones[i].TypeTelephone)
                {
                    case Parametre.TypeTelephone.fax:
                        lstTelPhone[i] = "Télécopieur/Fax : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref isTRU);
                        break;
                    case Parametre.TypeTelephone.cellulaire:
                        lstTelPhone[i] = "Cellulaire/Mobile : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref isTRU);
                        break;
                    case Parametre.TypeTelephone.telephone:
                        lstTelPhone[i] = "Téléphone/Phone : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref isTRU);
                        break;
                    case Parametre.TypeTelephone.pagette:
                        lstTelPhone[i] = "Pagette/Pager : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref isTRU);
                        break;
                }
            }

            gr.DrawString("VENDU À/SOLD TO : ", fontSubHeader, brush, new RectangleF(35f, 27f, 340f, fontSubHeader.Height));
            // Each of the three lines gets 45 trailing spaces and is then cut to exactly 40
            // characters. A 13-character name becomes 40 characters with 27 spaces, and a
            // 50-character address loses its last 10. The block is drawn one font line below the
            // label, in a box four lines tall.
            gr.DrawString((client.Prenom + " " + client.Nom + "                                             ").Substring(0, 40) + "\n" +
                (client.Adresse + "                                             ").Substring(0, 40) + "\n" +
                (client.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(client.IdProvince, null, null) + "), " + client.CodePostal + "                                             ").Substring(0, 40), fontSubHeader, brush, new Rectangle(50, Convert.ToInt32(27f + (fontSubHeader.Height * 1)), 400, Convert.ToInt32(fontSubHeader.Height * 4)));


            // Phone lines go on rows 4 and 5 under the label, just below the three address rows.
            // Any phones beyond the first two are not drawn.
            for (int i = 0; i < lstTelPhone.Length; i++)
            {
                if (i > 1) break;

                gr.DrawString(lstTelPhone[i], fontSubHeader, brush, new RectangleF(50f, Convert.ToInt32(27f + (fontSubHeader.Height * (i + 4))), 340f, fontSubHeader.Height));
            }
            #endregion
            #region "Expédié à"
            // The shipped-to block sits in a second column at x 325, with its lines indented to x
            // 340. A null line is skipped, but its row stays empty so the other lines keep their
            // places.
            gr.DrawString("EXPEDIÉ À/SHIPPED TO :", fontSubHeader, brush, new RectangleF(325f, 27f, 340f, fontSubHeader.Height));

            if (transaction.ExpedieA1 != null)
                gr.DrawString(transaction.ExpedieA1, fontSubHeader, brush, new RectangleF(340f, Convert.ToInt32(27f + (fontSubHeader.Height)), 260f, fontSubHeader.Height));

            if (transaction.ExpedieA2 != null)
                gr.DrawString(transaction.ExpedieA2, fontSubHeader, brush, new RectangleF(340f, Convert.ToInt32(27f + (fontSubHeader.Height * 2)), 260f, fontSubHeader.Height));

            if (transaction.ExpedieA3 != null)
                gr.DrawString(transaction.ExpedieA3, fontSubHeader, brush, new RectangleF(340f, Convert.ToInt32(27f + (fontSubHeader.Height * 3)), 260f, fontSubHeader.Height));

            if (transaction.ExpedieA4 != null)
                gr.DrawString(transaction.ExpedieA4, fontSubHeader, brush, new RectangleF(340f, Convert.ToInt32(27f + (fontSubHeader.Height * 4)), 260f, fontSubHeader.Height));
            #endregion

            // this.page is the class's page counter, not the PdfPage parameter.
            gr.DrawString("Page : " + this.page.ToString(), footerBaseFont, brush, new RectangleF(10, 97, 60, footerBaseFont.Height));

            if (Langue.IsAnglais())
                gr.DrawString("Printed : " + DateTime.Now.ToLongDateString(), footerBaseFont, brush, new RectangleF(80, 97, 200, footerBaseFont.Height));
            else
                gr.DrawString("Imprimé le : " + DateTime.Now.ToLongDateString(), footerBaseFont, brush, new RectangleF(80, 97, 200, footerBaseFont.Height));

            // The band is filled in steel blue from y 105 to 134. Each column title is drawn in
            // white, with French on the first line and English on the second.
            gr.DrawRectangle(greyBrush, new RectangleF(0f, 105f, page.Size.Width, 29));
            gr.DrawString("PRODUIT", fontSubHeader, whiteBrush, new RectangleF(2f, 110f, 300, fontSubHeader.Height));
            gr.DrawString("PRODUCT", fontSubHeader, whiteBrush, new RectangleF(2f, 110f + fontSubHeader.Height, 200, fontSubHeader.Height));
            gr.DrawString("DESCRIPTION", fontSubHeader, whiteBrush, new RectangleF(105, 110, 100, fontSubHeader.Height));
            gr.DrawString("QUANTITÉ", fontSubHeader, whiteBrush, new RectangleF(370f, 110f, 300, fontSubHeader.Height));
            gr.DrawString("QUANTITY", fontSubHeader, whiteBrush, new RectangleF(370f, 110f + fontSubHeader.Height, 200, fontSubHeader.Height));
            gr.DrawString("COÛT", fontSubHeader, whiteBrush, new RectangleF(440, 110, 100, fontSubHeader.Height));
            gr.DrawString("COST", fontSubHeader, whiteBrush, new RectangleF(440, 110 + fontSubHeader.Height, 100, fontSubHeader.Height));
            gr.DrawString("TOTAL", fontSubHeader, whiteBrush, new RectangleF(500, 110, 100, fontSubHeader.Height));
            gr.DrawString("TOTAL", fontSubHeader, whiteBrush, new RectangleF(500, 110 + fontSubHeader.Height, 100, fontSubHeader.Height));
            gr.DrawString("VENDANT", fontSubHeader, whiteBrush, new RectangleF(540f, 110f, 100, fontSubHeader.Height));
            gr.DrawString("SELLING PRICE", fontSubHeader, whiteBrush, new RectangleF(540f, 110f + fontSubHeader.Height, 100, fontSubHeader.Height));
        }

        /// <summary>
        /// Draws rows starting at list position compteur, one font line each, until the page is
        /// full or the list is done. At the end of the list it draws the summary block.
        /// </summary>
        private void DetailInstallationsDetaillees(PdfPage page)
        {
            PdfGraphics gr = page.Graphics;
            PdfStandardFont baseFont = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont fontSubHeader = new PdfStandardFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Bold);
            PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
            PdfSolidBrush greyBrush = new PdfSolidBrush(Color.LightGray);

            PdfStringFormat stringRightFormat = new PdfStringFormat();
            stringRightFormat.Alignment = PdfTextAlignment.Right;

            PdfStringFormat stringCenterFormat = new PdfStringFormat();
            stringCenterFormat.Alignment = PdfTextAlignment.Left;

            // Rows always start at y 140 on every page, because the header occupies the space
            // above.
            float yPosition = 140;

            // The loop ends when hasMorePage becomes true, or by a return after the summary is
            // drawn or found not to fit.
            while (!hasMorePage)
            {
                // This branch is reached once every row has been drawn, either on this page or on
                // an earlier call.
                if (compteur >= lstInstallationsDetailles.Count)
                {
                    // Leaves a gap of two bold lines between the last row and the summary.
                    yPosition += fontSubHeader.Height * 2;

                    // The summary needs three lines above a 40-point bottom margin. If it doesn't
                    // fit, nothing is drawn and hasMorePage is set. Since compteur still points
                    // past the end, a later call with the flag cleared goes straight to this
                    // branch.
                    if (!(yPosition + baseFont.Height * 3 < page.Size.Height - 40))
                    {
                        hasMorePage = true;
                        return;
                    }

                    if (Langue.IsAnglais())
                    {
                        gr.DrawString("COST", fontSubHeader, brush, new RectangleF(105, yPosition, 100, fontSubHeader.Height));
                        gr.DrawString("SELLING PRICE", fontSubHeader, brush, new RectangleF(105, yPosition + fontSubHeader.Height, 200, fontSubHeader.Height));

                        gr.DrawString("MARGIN", fontSubHeader, brush, new RectangleF(370, yPosition, 100, fontSubHeader.Height));
                        gr.DrawString("GROSS PROFIT", fontSubHeader, brush, new RectangleF(370, yPosition + fontSubHeader.Height, 200, fontSubHeader.Height));
                    }
                    else
                    {
                        gr.DrawString("COÛT", fontSubHeader, brush, new RectangleF(105, yPosition, 100, fontSubHeader.Height));
                        gr.DrawString("VENDANT", fontSubHeader, brush, new RectangleF(105, yPosition + fontSubHeader.Height, 200, fontSubHeader.Height));

                        gr.DrawString("MAJORATION", fontSubHeader, brush, new RectangleF(370, yPosition, 100, fontSubHeader.Height));
                        gr.DrawString("MARGE BRUTE", fontSubHeader, brush, new RectangleF(370, yPosition + fontSubHeader.Height, 200, fontSubHeader.Height));
                    }

                    gr.DrawString("PROFIT", fontSubHeader, brush, new RectangleF(105, yPosition + (fontSubHeader.Height * 2), 100, fontSubHeader.Height));

                    // A line with no Prix counts as zero toward the selling total, the same way
                    // the per-row selling total treats it.
                    Decimal sommeCoutInstall = lstInstallationsDetailles.Sum(d => d.Quantite * d.Cout);
                    Decimal sommePrixInstall = lstInstallationsDetailles.Sum(d => d.Quantite * (d.Prix.HasValue ? d.Prix.Value : 0));
                    Decimal profit = sommePrixInstall - sommeCoutInstall;
                    Decimal majoration = 0, margebrute = 0;

                    // Markup is profit over cost, and gross margin is profit over selling price.
                    // Each stays 0 when its divisor is not positive. For example, cost 100 and
                    // price 150 give profit 50, markup 0.5 shown with P2 as 50.00 %, and margin
                    // 0.3333 shown as 33.33 %.
                    if (sommeCoutInstall > 0)
                        majoration = profit / sommeCoutInstall;

                    if (sommePrixInstall > 0)
                        margebrute = profit / sommePrixInstall;

                    gr.DrawString(sommeCoutInstall.ToString("C"), fontSubHeader, brush, new RectangleF(170, yPosition, 100, fontSubHeader.Height), stringRightFormat);
                    gr.DrawString(sommePrixInstall.ToString("C"), fontSubHeader, brush, new RectangleF(170, yPosition + fontSubHeader.Height, 100, fontSubHeader.Height), stringRightFormat);
                    gr.DrawString(profit.ToString("C"), fontSubHeader, brush, new RectangleF(170, yPosition + (fontSubHeader.Height * 2), 100, fontSubHeader.Height), stringRightFormat);

                    gr.DrawString(majoration.ToString("P2"), fontSubHeader, brush, new RectangleF(430, yPosition, 100, fontSubHeader.Height), stringRightFormat);
                    gr.DrawString(margebrute.ToString("P2"), fontSubHeader, brush, new RectangleF(430, yPosition + fontSubHeader.Height, 100, fontSubHeader.Height), stringRightFormat);

                    // Returning here ends the loop without setting hasMorePage.
                    return;
                }

                Transaction.InstallationDetaille installationdetaille = lstInstallationsDetailles[compteur];

                // Odd list positions get a light-gray stripe behind the row. The parity comes from
                // the list position, so the stripes alternate continuously across pages.
                if (compteur % 2 > 0)
                    gr.DrawRectangle(greyBrush, new RectangleF(0f, yPosition, page.Size.Width, baseFont.Height));


                gr.DrawString(installationdetaille.Produit, baseFont, brush, new RectangleF(2f, yPosition, 100, baseFont.Height));
                gr.DrawString(installationdetaille.Description, baseFont, brush, new RectangleF(105f, yPosition, 265, baseFont.Height));
                // The quantity is formatted by Methodes.DecimalToString and followed by the unit
                // of measure, right-aligned in the box from x 310 to 410.
                gr.DrawString(string.Format("{0} {1}", Methodes.DecimalToString(installationdetaille.Quantite), installationdetaille.UM), baseFont, brush, new RectangleF(310f, yPosition, 100, baseFont.Height), stringRightFormat);
                gr.DrawString(installationdetaille.Cout.ToString("C"), baseFont, brush, new RectangleF(360, yPosition, 100, baseFont.Height), stringRightFormat);
                // Extended cost is quantity times unit cost. The next column is quantity times
                // Prix, or zero when Prix is null.
                gr.DrawString((installationdetaille.Quantite * installationdetaille.Cout).ToString("C"), baseFont, brush, new RectangleF(430, yPosition, 100, baseFont.Height), stringRightFormat);
                gr.DrawString((installationdetaille.Quantite * (installationdetaille.Prix.HasValue ? installationdetaille.Prix.Value : 0)).ToString("C"), baseFont, brush, new RectangleF(500, yPosition, 100, baseFont.Height), stringRightFormat);
                yPosition += baseFont.Height;
                compteur++;

                // The page is flagged full only if more rows remain. If the last row lands at the
                // bottom, the loop continues into the summary branch, whose own fit check then
                // sets hasMorePage.
                if (yPosition >= page.Size.Height - 40 && compteur < lstInstallationsDetailles.Count)
                {
                    hasMorePage = true;
                }
            }
        }
        #endregion
    }
}
