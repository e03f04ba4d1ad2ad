/*
 * Draws two Syncfusion PDF reports: a list of delivery lines that are issued, prepared or partly
 * shipped, and the header of a T5018 report of amounts per service provider. For the delivery
 * report, each page gets its header method and then its detail method, both drawing on the same
 * PdfPage. The detail method walks the class's lstLivNonExp list, using compteur as a cursor that
 * carries over from page to page. It sets hasMorePage when a page fills while rows remain, and it
 * prints grand totals once the cursor passes the last row. The header and detail methods use the
 * same column x positions.
 */
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using System;
using System.Drawing;
using System.Linq;

namespace RENSATIX.PDF
{
    partial class ImpTransac
    {

        #region "Livraison non expédiés"


        /// <summary>
        /// Draws the delivery report header: title, company name, page number, print date, optional
        /// branch name and the blue column band. The band gives each column a French label over an
        /// English label, and its x offsets match the ones the detail rows use.
        /// </summary>
        private void EnteteLivraisonNonExpedie(PdfPage page)
        {
            PdfGraphics graphics = page.Graphics;

            PdfStandardFont fonttitre = new PdfStandardFont(PdfFontFamily.Helvetica, 16);
            PdfStandardFont font = new PdfStandardFont(PdfFontFamily.Helvetica, 10);
            PdfStandardFont fontCol = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont fontSub = new PdfStandardFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Italic);

            PdfSolidBrush brushNoire = new PdfSolidBrush(Color.Black);
            PdfSolidBrush brushBleue = new PdfSolidBrush(Color.SteelBlue);
            PdfSolidBrush brushBlanche = new PdfSolidBrush(Color.White);

            PdfStringFormat format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Center;

            PdfStringFormat formatDroit = new PdfStringFormat();
            formatDroit.Alignment = PdfTextAlignment.Right;

            // Only the title, the print-date line and the note follow Langue; the band labels are
            // always bilingual.
            if (Langue.IsAnglais())
                graphics.DrawString("Delivery slips issued, prepared and partially shipped", fonttitre, brushNoire, new RectangleF(0, 10, page.Size.Width, fonttitre.Height), format);
            else
                graphics.DrawString("Rapport des bons de livraison émis, préparés et partiellement expédiés", fonttitre, brushNoire, new RectangleF(0, 10, page.Size.Width, fonttitre.Height), format);

            InfoCompagnie infoComp = new InfoCompagnie(null, null, true);

            graphics.DrawString(infoComp.Nom, font, brushNoire, new RectangleF(10, 40, page.Size.Width, font.Height));
            // this.page is the class's page counter, not the PdfPage parameter, which hides it by
            // the same name.
            graphics.DrawString("Page : " + this.page.ToString(), fontSub, brushNoire, new RectangleF(10, 40 + font.Height, 60, fontSub.Height));

            if (Langue.IsAnglais())
            {
                graphics.DrawString("Printed : " + DateTime.Now.ToLongDateString(), fontSub, brushNoire, new RectangleF(80, 40 + font.Height, 200, fontSub.Height));
                // The asterisk note explains the "* C.P. / * P.O." column in the band below.
                graphics.DrawString("* Location of the prepared order (P.O.)", fontSub, brushNoire, new RectangleF(220, 40 + font.Height, 200, fontSub.Height));
            }
            else
            {
                graphics.DrawString("Imprimé le : " + DateTime.Now.ToLongDateString(), fontSub, brushNoire, new RectangleF(80, 40 + font.Height, 200, fontSub.Height));
                graphics.DrawString("* Emplacement de la commande préparée (C.P.)", fontSub, brushNoire, new RectangleF(220, 40 + font.Height, 200, fontSub.Height));
            }

            // A branch is shown only when idSuccursale is positive and the shared succursale list
            // has an entry with that numero; otherwise this corner stays empty. The name is
            // right-aligned in a box ending 20 points before the right edge, on the same line as
            // the company name.
            if (this.idSuccursale > 0)
            {
                Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == this.idSuccursale);
                if (succ != null)
                {
                    if (Langue.IsAnglais())
                        graphics.DrawString(string.Format("Branch : {0}", succ.nom), font, brushNoire, new RectangleF(0, 40, page.Size.Width - 20, font.Height), formatDroit);
                    else
                        graphics.DrawString(string.Format("Succursale : {0}", succ.nom), font, brushNoire, new RectangleF(0, 40, page.Size.Width - 20, font.Height), formatDroit);
                }
            }



            // The band covers y 65 to 95, and the detail rows start at y 100, so changing its
            // height means moving that start too.
            graphics.DrawRectangle(brushBleue, new RectangleF(0, 65, page.Size.Width, 30));

            graphics.DrawString("LIVRAISON", fontCol, brushBlanche, new RectangleF(2, 70, 60, fontCol.Height));
            graphics.DrawString("DELIVERY", fontCol, brushBlanche, new RectangleF(2, 70 + fontCol.Height, 60, fontCol.Height));

            graphics.DrawString("DATE LIV.", fontCol, brushBlanche, new RectangleF(65, 70, 200, fontCol.Height));
            graphics.DrawString("DEL. DATE", fontCol, brushBlanche, new RectangleF(65, 70 + fontCol.Height, 200, fontCol.Height));

            graphics.DrawString("DATE INST.", fontCol, brushBlanche, new RectangleF(125, 70, 200, fontCol.Height));
            graphics.DrawString("INST. DATE", fontCol, brushBlanche, new RectangleF(125, 70 + fontCol.Height, 200, fontCol.Height));

            graphics.DrawString("STATUT", fontCol, brushBlanche, new RectangleF(190, 70, 200, fontCol.Height));
            graphics.DrawString("STATUS", fontCol, brushBlanche, new RectangleF(190, 70 + fontCol.Height, 200, fontCol.Height));

            graphics.DrawString("* C.P.", fontCol, brushBlanche, new RectangleF(265, 70, 200, fontCol.Height));
            graphics.DrawString("* P.O.", fontCol, brushBlanche, new RectangleF(265, 70 + fontCol.Height, 200, fontCol.Height));

            graphics.DrawString("PRODUIT/STOCK", fontCol, brushBlanche, new RectangleF(340, 70, 100, fontCol.Height));
            graphics.DrawString("PRODUCT/STOCK", fontCol, brushBlanche, new RectangleF(340, 70 + fontCol.Height, 100, fontCol.Height));

            graphics.DrawString("DESCIRPTION", fontCol, brushBlanche, new RectangleF(450, 70, 100, fontCol.Height));
            graphics.DrawString("DESCRIPTION", fontCol, brushBlanche, new RectangleF(450, 70 + fontCol.Height, 100, fontCol.Height));

            // This label sits at 610, while the detail quantity is right-aligned in the 585–665
            // box and its unit is drawn at 670.
            graphics.DrawString("QTÉ LIVRÉE", fontCol, brushBlanche, new RectangleF(610, 70, 100, fontCol.Height));
            graphics.DrawString("DELIVERED QTY", fontCol, brushBlanche, new RectangleF(610, 70 + fontCol.Height, 100, fontCol.Height));

            graphics.DrawString("SUCCURSALE", fontCol, brushBlanche, new RectangleF(695, 70, 100, fontCol.Height));
            graphics.DrawString("BRANCH", fontCol, brushBlanche, new RectangleF(695, 70 + fontCol.Height, 100, fontCol.Height));


        }


        /// <summary>
        /// Draws rows from lstLivNonExp starting at compteur. It returns only after drawing the
        /// totals, and otherwise stops when hasMorePage is set because the page is full. The loop
        /// has no other exit, so hasMorePage must be false on entry or nothing is drawn.
        /// </summary>
        private void DetailLivraisonNonExpedie(PdfPage page)
        {
            PdfGraphics graphics = page.Graphics;

            PdfStandardFont font = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont fontLiv = new PdfStandardFont(PdfFontFamily.Helvetica, 8, PdfFontStyle.Bold);

            PdfSolidBrush brushNoire = new PdfSolidBrush(Color.Black);
            PdfSolidBrush brushGris = new PdfSolidBrush(Color.LightGray);

            PdfStringFormat formatDroit = new PdfStringFormat();
            formatDroit.Alignment = PdfTextAlignment.Right;


            // Rows start at 100, five points under the header band that ends at 95.
            float ligneY = 100;
            while (!this.hasMorePage)
            {
                // Once the cursor reaches the end, one blank line is skipped and the totals are
                // drawn. The sums run over the whole list, not just this page, so they appear
                // once, on the last page. An empty list prints zero totals on the first page. "C"
                // formats each sum in the current culture's currency.
                if (this.compteur >= this.lstLivNonExp.Count)
                {
                    ligneY += font.Height;
                    graphics.DrawString("Total", fontLiv, brushNoire, new RectangleF(2, ligneY, 100, fontLiv.Height));
                    graphics.DrawString("Coût : ", fontLiv, brushNoire, new RectangleF(190, ligneY, 100, fontLiv.Height));
                    graphics.DrawString("Prix : ", fontLiv, brushNoire, new RectangleF(340, ligneY, 100, fontLiv.Height));
                    graphics.DrawString(this.lstLivNonExp.Sum(l => l.QteLivre * l.Cout).ToString("C"), fontLiv, brushNoire, new RectangleF(190, ligneY, 80, fontLiv.Height), formatDroit);
                    graphics.DrawString(this.lstLivNonExp.Sum(l => l.QteLivre * l.Prix).ToString("C"), fontLiv, brushNoire, new  RectangleF(340, ligneY, 80, fontLiv.Height), formatDroit);
                    return;
                }

                LivraisonNonExpedie livNExp = this.lstLivNonExp[compteur];
                // ligne keeps the row's top for every column, while ligneY is pushed down for each
                // extra description line.
                float ligne = ligneY;
                RectangleF RectDesc = new RectangleF(450, ligneY, 155, font.Height);
                SizeF sizeDesc;
                if (Langue.IsAnglais())
                    sizeDesc = font.MeasureString(livNExp.DescriptionAn);
                else
                    sizeDesc = font.MeasureString(livNExp.DescriptionFr);

                // Estimates how many lines the description wraps to by taking one 155-point column
                // width off per extra line. Example: a 400-point text goes 400 → 245 → 90, which
                // adds two lines, so the row is three font heights tall.
                while (sizeDesc.Width > 155f)
                {
                    sizeDesc.Width -= 155f;
                    RectDesc.Height += font.Height;
                    ligneY += font.Height;
                }

                // Odd-numbered rows get a light gray band over the full row height, wrapped
                // description lines included. It is drawn before the text so the text stays on
                // top.
                if (compteur % 2 > 0)
                    graphics.DrawRectangle(brushGris, new RectangleF(0, ligne, page.Size.Width, RectDesc.Height));

                graphics.DrawString(livNExp.Livraison, font, brushNoire, new RectangleF(2, ligne, 63, font.Height));
                // A default DateTime (year 1) means there is no delivery date, so the cell is left
                // blank; the installation date below has no such check.
                if (livNExp.DateLivraison.Date != new DateTime(1, 1, 1).Date)
                    graphics.DrawString(livNExp.DateLivraison.ToShortDateString(), font, brushNoire, new RectangleF(65, ligne, 60, font.Height));

                graphics.DrawString(livNExp.DateInstallation.ToShortDateString(), font, brushNoire, new RectangleF(125, ligne, 60, font.Height));

                if (Langue.IsAnglais())
                    graphics.DrawString(livNExp.StatutAn, font, brushNoire, new RectangleF(190, ligne, 100, font.Height));
                else
                    graphics.DrawString(livNExp.StatutFr, font, brushNoire, new RectangleF(190, ligne, 100, font.Height));

                graphics.DrawString(livNExp.EmplCommandePrepare, font, brushNoire, new RectangleF(265, ligne, 75, font.Height));
                graphics.DrawString(livNExp.Produit, font, brushNoire, new RectangleF(340, ligne, 110, font.Height));

                // RectDesc is taller than one line when the description wraps, so the whole text
                // fits in the rows reserved above.
                if (Langue.IsAnglais())
                    graphics.DrawString(livNExp.DescriptionAn, font, brushNoire, RectDesc);
                else
                    graphics.DrawString(livNExp.DescriptionFr, font, brushNoire, RectDesc);

                // The quantity is right-aligned so it ends at 665, just before the unit drawn at
                // 670.
                graphics.DrawString(Methodes.DecimalToString(livNExp.QteLivre), font, brushNoire, new RectangleF(585, ligne, 80, font.Height), formatDroit);
                graphics.DrawString(livNExp.Um, font, brushNoire, new RectangleF(670, ligne, 20, font.Height));
                graphics.DrawString(livNExp.Succursale, font, brushNoire, new RectangleF(695, ligne, 300, font.Height));

                // This advances one line for the row's first line; extra description lines were
                // already added in the wrap loop.
                ligneY += font.Height;
                // compteur is increased before the page-end test, so the next page resumes on the
                // following row, and a page that ends exactly on the last row does not ask for
                // another.
                this.compteur++;

                //COND DE FINI DE LA PAGE
                if (ligneY >= page.Size.Height - 40 && this.compteur < this.lstLivNonExp.Count)
                    this.hasMorePage = true;

            }



        }

        #endregion



        #region "Paye au FS"

        /// <summary>
        /// Draws the T5018 report header: title, company name, page number, print date, the period
        /// given by du and au, and a two-column band. A du or au equal to the default DateTime is
        /// treated as an open bound.
        /// </summary>
        private void EntetePayeAuFS(PdfPage page, DateTime du, DateTime au)
        {
            PdfGraphics graphics = page.Graphics;

            PdfStandardFont fonttitre = new PdfStandardFont(PdfFontFamily.Helvetica, 16);
            PdfStandardFont font = new PdfStandardFont(PdfFontFamily.Helvetica, 10);
            PdfStandardFont fontCol = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont fontSub = new PdfStandardFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Italic);

            PdfSolidBrush brushNoire = new PdfSolidBrush(Color.Black);
            PdfSolidBrush brushBleue = new PdfSolidBrush(Color.SteelBlue);
            PdfSolidBrush brushBlanche = new PdfSolidBrush(Color.White);

            PdfStringFormat format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Center;

            PdfStringFormat formatDroit = new PdfStringFormat();
            formatDroit.Alignment = PdfTextAlignment.Right;

            if (Langue.IsAnglais())
                graphics.DrawString("REPORT FOR FORM T5018", fonttitre, brushNoire, new RectangleF(0, 10, page.Size.Width, fonttitre.Height), format);
            else
                graphics.DrawString("RAPPORT POUR FEUILLET T5018", fonttitre, brushNoire, new RectangleF(0, 10, page.Size.Width, fonttitre.Height), format);

            // The company name comes from an InfoCompagnie built the same way as in the delivery
            // header.
            InfoCompagnie infoComp = new InfoCompagnie(null, null, true);

            graphics.DrawString(infoComp.Nom, font, brushNoire, new RectangleF(10, 40, page.Size.Width, font.Height));
            graphics.DrawString("Page : " + this.page.ToString(), fontSub, brushNoire, new RectangleF(10, 40 + font.Height, 60, fontSub.Height));

            if (Langue.IsAnglais())
                graphics.DrawString("Printed : " + DateTime.Now.ToLongDateString(), fontSub, brushNoire, new RectangleF(80, 40 + font.Height, 200, fontSub.Height));
            else
                graphics.DrawString("Imprimé le : " + DateTime.Now.ToLongDateString(), fontSub, brushNoire, new RectangleF(80, 40 + font.Height, 200, fontSub.Height));


            // date stays empty unless at least one bound is set, and an empty date is not drawn.
            string date = string.Empty;

            // The du text ends with a space so that the "au"/"to" appended below reads correctly.
            if (du.Date != new DateTime(1, 1, 1).Date)
            {
                if (Langue.IsAnglais())
                    date = "From " + du.ToLongDateString() + " ";
                else
                    date = "Du " + du.ToLongDateString() + " ";
            }

            // Three cases build the text: both bounds give "Du X au Y", only au gives "... au Y",
            // and only du gives "Du X au ...". With neither bound, none of these branches runs.
            if (au.Date != new DateTime(1, 1, 1).Date && !string.IsNullOrWhiteSpace(date))
            {
                if (Langue.IsAnglais())
                    date += "to " + au.ToLongDateString();
                else
                    date += "au " + au.ToLongDateString();
            }
            else if (au.Date != new DateTime(1, 1, 1).Date && string.IsNullOrWhiteSpace(date))
            {
                if (Langue.IsAnglais())
                    date = "... to " + au.ToLongDateString();
                else
                    date = "... au " + au.ToLongDateString();
            }
            else if (au.Date == new DateTime(1, 1, 1).Date && !string.IsNullOrWhiteSpace(date))
            {
                if (Langue.IsAnglais())
                    date += "to ...";
                else
                    date += "au ...";
            }

            // The period is centered across the page on the same line as the company name at the
            // left.
            if (!string.IsNullOrWhiteSpace(date))
                graphics.DrawString(date, font, brushNoire, new RectangleF(0, 40, page.Size.Width, font.Height), format);

            // The band has the same geometry as in the delivery report, so detail drawing for this
            // report can also start at y 100.
            graphics.DrawRectangle(brushBleue, new RectangleF(0, 65, page.Size.Width, 30));

           

            graphics.DrawString("FOURNISSEUR DE SERVICE (# FOURNISSEUR ACOMBA)", fontCol, brushBlanche, new RectangleF(2, 70, 300, fontCol.Height));
            graphics.DrawString("SERVICE PROVIDER (ACOMBA SUPPLIER #)", fontCol, brushBlanche, new RectangleF(2, 70 + fontCol.Height, 200, fontCol.Height));


            // The amount column label sits at 540, far to the right of the wide provider column
            // that starts at 2.
            graphics.DrawString("MONTANT", fontCol, brushBlanche, new RectangleF(540, 70, 100, fontCol.Height));
            graphics.DrawString("AMOUNT", fontCol, brushBlanche, new RectangleF(540, 70 + fontCol.Height, 100, fontCol.Height));
        }


        #endregion




    }
}
