/*
 * Draws the item rows of a profitability report onto a Syncfusion PDF page, then the materials,
 * installations and overall totals beneath them. The method draws items from lstProfitabilite
 * starting at index compteur. It advances compteur as it goes, so the next page resumes at the
 * first item not yet drawn. Setting hasMorePage to true ends the loop and marks the page as full.
 * Returning after the totals leaves it false. The totals are not recomputed: they are copied as
 * text from the frmProfitabilite labels, and the rows' percentages depend on the profitSurProv
 * flag.
 */
using WELMEVEX;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using static RENSATIX.Entites.Transaction;
using System.Linq;
using DevExpress.XtraEditors;


namespace RENSATIX.Impression
{
    public partial class ImpTransaction : PrintDocument
    {
        public partial class PDF
        {
          private void DetailProfitabilite(Syncfusion.Pdf.PdfPage page)
            {
                Syncfusion.Pdf.Graphics.PdfGraphics g = page.Graphics;
                Syncfusion.Pdf.Graphics.PdfFont fNormal = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.Helvetica, 7);
                Syncfusion.Pdf.Graphics.PdfFont fBold = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.Helvetica, 7, Syncfusion.Pdf.Graphics.PdfFontStyle.Bold);
                Syncfusion.Pdf.Graphics.PdfBrush bBlack = new Syncfusion.Pdf.Graphics.PdfSolidBrush(Color.Black);
                Syncfusion.Pdf.Graphics.PdfBrush bGray = new Syncfusion.Pdf.Graphics.PdfSolidBrush(SystemColors.GradientInactiveCaption);
                Syncfusion.Pdf.Graphics.PdfBrush bGray2 = new Syncfusion.Pdf.Graphics.PdfSolidBrush(SystemColors.ButtonFace);
                Syncfusion.Pdf.Graphics.PdfStringFormat right = new Syncfusion.Pdf.Graphics.PdfStringFormat();
                right.Alignment = Syncfusion.Pdf.Graphics.PdfTextAlignment.Right;

                // Every page, including continuation pages, starts its first row at this vertical
                // position.
                float y = 193.5f;
                // The loop stops only when hasMorePage becomes true or a return is reached. If the
                // flag is already true on entry, nothing is drawn.
                while (hasMorePage == false)
                {
                    decimal coutNetTemp = 0;
                    decimal prixNetTemp = 0;
                    decimal profitNetTemp = 0;

                    if (compteur < lstProfitabilite.Count)
                    {
                        ProfitabiliteDetail detail = lstProfitabilite[compteur];
                        // Net cost is quantity times (cost + provision), rounded half away from
                        // zero. For example, qty 3, cost 10.005 and provision 0.5 give 3 × 10.505
                        // = 31.515, which rounds to 31.52.
                        coutNetTemp = Math.Round(detail.QteVendue * (detail.Cout + detail.Provision), 2, MidpointRounding.AwayFromZero);
                        // The discounted unit price is rounded before it is multiplied by the
                        // quantity. For example, price 20 with a 0.15 discount gives 17.00, and 3
                        // × 17.00 = 51.00, so the net profit is 51.00 − 31.52 = 19.48.
                        prixNetTemp = Math.Round(detail.QteVendue * Math.Round(detail.Prix - (detail.Prix * detail.Escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                        profitNetTemp = prixNetTemp - coutNetTemp;

                        // yTemp keeps the row's top edge. This matters because y moves down when
                        // the description wraps.
                        float yTemp = y;
                        if (detail.Description == null)
                            detail.Description = string.Empty;

                        // A null description is treated as empty so that it can be measured. An
                        // empty description gives a single-line row.
                        RectangleF rec = new RectangleF(5f, y, 165f, fNormal.Height);
                        SizeF s = fNormal.MeasureString(detail.Description);
                        // This estimates the number of wrapped lines by peeling off 165-point
                        // widths. For example, a width of 400 adds two extra lines (400 → 235 →
                        // 70), so the row is three lines tall.
                        while (s.Width > 165)
                        {
                            y += fNormal.Height;
                            s.Width = s.Width - 165;
                            rec.Height = rec.Height + fNormal.Height;
                        }

                        // Rows with an odd index get a shaded band across the page width, which
                        // alternates the row backgrounds.
                        if (compteur % 2 > 0)
                            g.DrawRectangle(bGray2, new RectangleF(5, yTemp, page.Size.Width, rec.Height));

                        g.DrawString(detail.Description, fNormal, bBlack, rec);
                        // The gray column backgrounds start 3 points above the text and are 3
                        // points taller, so adjacent rows' bands touch.
                        g.DrawRectangle(bGray, new RectangleF(170, yTemp - 3, 45, rec.Height + 3));
                        g.DrawString(String.Format("{0} {1}", Methodes.DecimalToString(detail.QteVendue), detail.UM), fNormal, bBlack, new RectangleF(170, yTemp, 45, fNormal.Height), right);
                        // The unit cost, provision and net cost columns are drawn only for users
                        // allowed to see product costs. Profit and percentages are still shown to
                        // other users.
                        if (Auth.Usager.Permissions.VoirCoutProduits)
                        {
                            g.DrawString(detail.Cout.ToString("C"), fNormal, bBlack, new RectangleF(200, yTemp, 60, fNormal.Height), right);
                            g.DrawRectangle(bGray, new RectangleF(275, yTemp - 3, 45, rec.Height + 3));
                            if (detail.Provision != 0)
                                g.DrawString(detail.Provision.ToString("C"), fNormal, bBlack, new RectangleF(275, yTemp, 45, fNormal.Height), right);
                            g.DrawString(coutNetTemp.ToString("C"), fNormal, bBlack, new RectangleF(315, yTemp, 60, fNormal.Height), right);
                        }
                        g.DrawRectangle(bGray, new RectangleF(376, yTemp - 3, 56, rec.Height + 3));
                        g.DrawString(detail.Prix.ToString("C"), fNormal, bBlack, new RectangleF(376, yTemp, 56, fNormal.Height), right);
                        g.DrawString(prixNetTemp.ToString("C"), fNormal, bBlack, new RectangleF(413, yTemp, 70, fNormal.Height), right);
                        g.DrawString(profitNetTemp.ToString("C"), fNormal, bBlack, new RectangleF(460, yTemp, 70, fNormal.Height), right);
                        g.DrawRectangle(bGray, new RectangleF(533, yTemp - 3, 34, rec.Height + 3));
                        // In normal mode this column shows net profit / net cost, for example
                        // 19.48 / 31.52 = 61.80%. It is left blank when the net cost is zero or
                        // negative.
                        if (coutNetTemp > 0 && profitSurProv == false)
                            g.DrawString(string.Format("{0:P2}", profitNetTemp / coutNetTemp), fNormal, bBlack, new RectangleF(530, yTemp, 37, fNormal.Height), right);
                        else if(profitSurProv == true)
                        {
                            // In profitSurProv mode the markup is per unit and ignores quantity
                            // and discount. For example, (20 − 0.5 − 10) / 10 = 95.00%. This
                            // requires a positive unit cost.
                            if (detail.Cout > 0)
                            {
                                decimal marge = (detail.Prix -detail.Provision- detail.Cout) / detail.Cout;
                                g.DrawString(string.Format("{0:P2}", marge), fNormal, bBlack, new RectangleF(530, yTemp, 37, fNormal.Height), right);
                            }
                        }
                        // In normal mode this column shows net profit / net price, for example
                        // 19.48 / 51.00 = 38.20%. It is left blank when the net price is not
                        // positive.
                        if (prixNetTemp > 0 && profitSurProv == false)
                            g.DrawString(string.Format("{0:P2}", profitNetTemp / prixNetTemp), fNormal, bBlack, new RectangleF(542, yTemp, 60, fNormal.Height), right);
                        else if (profitSurProv == true)
                        {
                            // In profitSurProv mode the margin is (price − provision − cost) /
                            // price, for example 9.5 / 20 = 47.50%. It needs a positive price.
                            if (detail.Prix > 0)
                            {
                                decimal marge = (detail.Prix - detail.Provision- detail.Cout) / detail.Prix;
                                g.DrawString(string.Format("{0:P2}", marge), fNormal, bBlack, new RectangleF(542, yTemp, 60, fNormal.Height), right);
                            }
                        }


                        // This adds row spacing below the last line of the row. The extra wrapped
                        // lines were already added inside the measuring loop.
                        y += fNormal.Height + 3;
                        compteur++;

                        // The limit of 760 is the bottom of the drawable area. A new page is
                        // requested only if items remain. Otherwise the next iteration falls into
                        // the totals branch on this same page.
                        if (y >= 760)
                            if (compteur < lstProfitabilite.Count)
                                hasMorePage = true;
                    }
                    else
                    {
                        // This branch runs once every row has been drawn, either on the page
                        // holding the last row or on a later page.
                        y += fNormal.Height;
                        // The totals block needs room for about four bold lines. If it does not
                        // fit, the method asks for another page and returns. Because compteur
                        // already equals the item count, that next page draws only the totals.
                        if (y + (fBold.Height * 4f) > 760)
                        {
                            hasMorePage = true;
                            return;
                        }

                        // Only this label switches between English and French. The other totals
                        // labels are fixed strings.
                        if (Langue.IsAnglais())
                            g.DrawString("Materials".ToUpper(), fBold, bBlack, new RectangleF(5, y, 100, fBold.Height));
                        else
                            g.DrawString("Matériaux".ToUpper(), fBold, bBlack, new RectangleF(5, y, 100, fBold.Height));

                        // The totals are the label texts from the profitability form, so they show
                        // exactly what the form displays. The cost total follows the same
                        // permission check as the cost columns.
                        if (Auth.Usager.Permissions.VoirCoutProduits)
                            g.DrawString(frmProfitabilite.lblCoutMateriaux.Text, fBold, bBlack, new RectangleF(295, y, 80, fBold.Height), right);
                        g.DrawString(frmProfitabilite.txtTotalMateriaux.Text, fBold, bBlack, new RectangleF(403, y, 80, fBold.Height), right);
                        g.DrawString(frmProfitabilite.lblProfitMateriaux.Text, fBold, bBlack, new RectangleF(450, y, 80, fBold.Height), right);
                        g.DrawString(frmProfitabilite.lblMajorationMateriaux.Text, fBold, bBlack, new RectangleF(530, y, 37, fBold.Height), right);
                        g.DrawString(frmProfitabilite.lblMargeBruteMateriaux.Text, fBold, bBlack, new RectangleF(542, y, 60, fBold.Height), right);

                        y += fBold.Height;
                        // The installations line uses the same column positions as the materials
                        // line, placed one bold line lower.
                        g.DrawString("Installations".ToUpper(), fBold, bBlack, new RectangleF(5, y, 100, fBold.Height));
                        if (Auth.Usager.Permissions.VoirCoutProduits)
                            g.DrawString(frmProfitabilite.lblCoutInstallations.Text, fBold, bBlack, new RectangleF(295, y, 80, fBold.Height), right);
                        g.DrawString(frmProfitabilite.txtTotalInstallations.Text, fBold, bBlack, new RectangleF(403, y, 80, fBold.Height), right);
                        g.DrawString(frmProfitabilite.lblProfitInstallation.Text, fBold, bBlack, new RectangleF(450, y, 80, fBold.Height), right);
                        g.DrawString(frmProfitabilite.lblMajorationInstallation.Text, fBold, bBlack, new RectangleF(530, y, 37, fBold.Height), right);
                        g.DrawString(frmProfitabilite.lblMargeBruteInstallation.Text, fBold, bBlack, new RectangleF(542, y, 60, fBold.Height), right);

                        y += fBold.Height;
                        // This is the overall total line. After it the method returns with
                        // hasMorePage still false, which tells the caller that the report is
                        // finished.
                        g.DrawString("Total".ToUpper(), fBold, bBlack, new RectangleF(5, y, 100, fBold.Height));
                        if (Auth.Usager.Permissions.VoirCoutProduits)
                            g.DrawString(frmProfitabilite.lblCoutTotal.Text, fBold, bBlack, new RectangleF(295, y, 80, fBold.Height), right);
                        g.DrawString(frmProfitabilite.txtTotal.Text, fBold, bBlack, new RectangleF(403, y, 80, fBold.Height), right);
                        g.DrawString(frmProfitabilite.lblProfitTotal.Text, fBold, bBlack, new RectangleF(450, y, 80, fBold.Height), right);
                        g.DrawString(frmProfitabilite.lblMajorationTotal.Text, fBold, bBlack, new RectangleF(530, y, 37, fBold.Height), right);
                        g.DrawString(frmProfitabilite.lblMargeBruteTotal.Text, fBold, bBlack, new RectangleF(542, y, 60, fBold.Height), right);
                        return;
                    }
                }
            }
        }
    }
}
