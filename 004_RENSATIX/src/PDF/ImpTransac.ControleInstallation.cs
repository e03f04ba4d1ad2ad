/*
 * Draws the installation control report as PDF pages, using the Syncfusion drawing API.
 * EnteteControleInstallation paints the fixed top of a page: a bilingual title, the client and
 * shipping blocks, the page number, the print date and a coloured band of column headings.
 * DetailControleInstallation then writes rows of lstControleIns from y 140 downward, and a summary
 * block once every row is written. Both methods rely on class fields shared across calls:
 * transaction, page, lstControleIns, compteur and hasMorePage. compteur keeps the next row index
 * from one page to the next, and hasMorePage reports that the current page filled up.
 */
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using System;
using System.Collections.Generic;


using System.Drawing;
using System.Linq;
using Syncfusion.Pdf.Tables;
using Qios.DevSuite.Components;
using Syncfusion.Pdf.Grid;
using RENSATIX.Comptabilite;

namespace RENSATIX.PDF
{
    partial class ImpTransac
    {
        /// <summary>
        /// Builds its own fonts, brushes and formats on each call and draws only at fixed
        /// coordinates. Nothing it draws depends on the detail rows, so it can be called for every
        /// page.
        /// </summary>
        private void EnteteControleInstallation(PdfPage page)
        {
            PdfGraphics graphics;

            PdfStandardFont fontTitreRapport;
            PdfStandardFont fontCourant;
            PdfStandardFont fontPetit;

            PdfSolidBrush brushNoir;
            PdfSolidBrush brushEnteteTableau;
            PdfSolidBrush brushBlanc;

            PdfPen penNoir;

            PdfStringFormat columnTextRight;
            PdfStringFormat columnTextCenter;

            graphics = page.Graphics;

            /////////////////////////////////////////////////////////////
            /// Fonts
            fontTitreRapport = new PdfStandardFont(PdfFontFamily.Helvetica, 14);
            fontCourant = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            fontPetit = new PdfStandardFont(PdfFontFamily.Helvetica, 7, PdfFontStyle.Italic);

            /////////////////////////////////////////////////////////////
            /// BrushToWrite
            brushNoir = new PdfSolidBrush(Color.Black);
            brushEnteteTableau = new PdfSolidBrush(Color.SteelBlue);
            brushBlanc = new PdfSolidBrush(Color.White);

            /////////////////////////////////////////////////////////////
            /// Pen (traits, contour, trame)
            penNoir = new PdfPen(brushNoir);
            penNoir.Width = 0.5f;

            /////////////////////////////////////////////////////////////
            /// Alignement
            columnTextRight = new PdfStringFormat();
            // Although named columnTextRight, this format centers text; here it centers the title
            // across the full page width.
            columnTextRight.Alignment = PdfTextAlignment.Center;
            columnTextCenter = new PdfStringFormat();
            // This format right-aligns text, but the header never uses it.
            columnTextCenter.Alignment = PdfTextAlignment.Right;

            //////////////////////////////////////////////////////////////
            /// Titre principal
            if (Langue.IsAnglais())
                graphics.DrawString(string.Format("INSTALLATION MANAGEMENT - {0}",transaction.Reference), fontTitreRapport, brushNoir,
                    new RectangleF(0, 0, page.Size.Width, fontTitreRapport.Height),
                    columnTextRight);
            else
                graphics.DrawString(
                    string.Format("CONTRÔLE DES INSTALLATIONS - {0}", transaction.Reference), fontTitreRapport, brushNoir,
                    new RectangleF(0, 0, page.Size.Width, fontTitreRapport.Height),
                    columnTextRight);

            /////////////////////////////////////////////////////////////
            /// Ligne de vendu à / expédié à
            Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient, null, null, true);
            // The phones are looked up by the IdClient of the loaded client record, not directly
            // by transaction.IdClient.
            List<Comptabilite.Client.Telephone> lstTelephone = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(client.IdClient, null, null);
            // The array has one slot per phone. A phone whose type matches no case below leaves
            // its slot null at the same index.
            string[] TelStrings = new string[lstTelephone.Count];

            // One flag is passed by ref to every formatTelephone call, so any value a call sets
            // carries over to the next number.
            bool isNotMask = false;
            for (int i = 0; i < lstTelephone.Count; i++)
            {
                // The labels are always bilingual, whatever the Langue setting.
                switch (lstTelephone[i].TypeTelephone)
                {
                    case Entites.Parametre.TypeTelephone.fax:
                        TelStrings[i] = "Télécopieur/Fax : " + Methodes.formatTelephone(lstTelephone[i].Numero, ref isNotMask);
                        break;
                    case Entites.Parametre.TypeTelephone.cellulaire:
                        TelStrings[i] = "Cellulaire/Mobile : " + Methodes.formatTelephone(lstTelephone[i].Numero, ref isNotMask);
                        break;
                    case Entites.Parametre.TypeTelephone.telephone:
                        TelStrings[i] = "Téléphone/Phone : " + Methodes.formatTelephone(lstTelephone[i].Numero, ref isNotMask);
                        break;
                    case Entites.Parametre.TypeTelephone.pagette:
                        TelStrings[i] = "Pagette/Pager : " + Methodes.formatTelephone(lstTelephone[i].Numero, ref isNotMask);
                        break;
                    default:
                        break;
                }
            }

            //Dessiner la chaine Vendu à/Sold to
            graphics.DrawString("VENDU À/SOLD TO : ", fontCourant, brushNoir, new RectangleF(35, 27, 340, fontCourant.Height));

            //préparer le client
            string clientString = (client.Prenom + " " + client.Nom + "                                             ").Substring(0, 40) + "\n" +
                (client.Adresse + "                                             ").Substring(0, 40) + "\n" +
                (client.Ville + " (" + Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(client.IdProvince, null, null) + "), " + client.CodePostal + "                                             ").Substring(0, 40);

            // Each of the three client lines was padded with a run of spaces and cut to 40
            // characters, so short values are padded and long ones truncated. For example, a
            // 50-character address keeps its first 40. The padding guarantees that Substring(0,
            // 40) never runs past the end. The box starts one font row below the label and is four
            // rows tall.
            graphics.DrawString(clientString, fontCourant, brushNoir,
                new Rectangle(50, Convert.ToInt32(27 + fontCourant.Height), 400, Convert.ToInt32(fontCourant.Height * 4)));

            // Only the first two phone entries are drawn, on rows 4 and 5 below y 27, under the
            // three client lines. Any further numbers are dropped.
            for (int i = 0; i < TelStrings.Length; i++)
            {
                if (i > 1)
                {
                    break;
                }
                graphics.DrawString(TelStrings[i], fontCourant, brushNoir, new RectangleF(50, Convert.ToInt32(27 + fontCourant.Height * (i + 4)), 340, fontCourant.Height));
            }

            /////////////////////
            graphics.DrawString("EXPEDIÉ À/SHIPPED TO :", fontCourant, brushNoir,
                new RectangleF(325, 27, 340, fontCourant.Height));


            // Each shipping line has its own fixed row, 1 to 4 below the label. A null line is
            // skipped and leaves its row blank rather than moving later lines up.
            if (transaction.ExpedieA1 != null)
                graphics.DrawString(transaction.ExpedieA1, fontCourant, brushNoir, new RectangleF(340, Convert.ToInt32(27 + fontCourant.Height), 260, fontCourant.Height));

            if (transaction.ExpedieA2 != null)
                graphics.DrawString(transaction.ExpedieA2, fontCourant, brushNoir, new RectangleF(340, Convert.ToInt32(27 + fontCourant.Height * 2), 260, fontCourant.Height));

            if (transaction.ExpedieA3 != null)
                graphics.DrawString(transaction.ExpedieA3, fontCourant, brushNoir, new RectangleF(340, Convert.ToInt32(27 + fontCourant.Height * 3), 260, fontCourant.Height));

            if (transaction.ExpedieA4 != null)
                graphics.DrawString(transaction.ExpedieA4, fontCourant, brushNoir, new RectangleF(340, Convert.ToInt32(27 + fontCourant.Height * 4), 260, fontCourant.Height));

            // this.page is the class field, not the PdfPage parameter of the same name, which
            // shadows it.
            graphics.DrawString("Page : " + this.page.ToString(), fontPetit, brushNoir, new RectangleF(10, 97, 60, fontPetit.Height));
            
            // ToLongDateString formats the date with the current culture, so only the prefix
            // follows Langue.
            if (Langue.IsAnglais())
                graphics.DrawString("Printed : " + DateTime.Now.ToLongDateString(), fontPetit, brushNoir, new RectangleF(80, 97, 200, fontPetit.Height));
            else
                graphics.DrawString("Imprimé le : " + DateTime.Now.ToLongDateString(), fontPetit, brushNoir, new RectangleF(80, 97, 200, fontPetit.Height));

            // The filled band runs from y 105 to 134. The white two-line headings are placed
            // inside it, and detail rows begin just below it at y 140.
            graphics.DrawRectangle(brushEnteteTableau, new RectangleF(0, 105, page.Size.Width, 29));
            graphics.DrawString("PRODUIT", fontCourant, brushBlanc, new RectangleF(2, 110, 300, fontCourant.Height));
            graphics.DrawString("PRODUCT", fontCourant, brushBlanc, new RectangleF(2, 110 + fontCourant.Height, 200, fontCourant.Height));
            graphics.DrawString("DESCRIPTION", fontCourant, brushBlanc, new RectangleF(105, 110, 100, fontCourant.Height));
            graphics.DrawString("QUANTITÉ", fontCourant, brushBlanc, new RectangleF(370, 110, 300, fontCourant.Height));
            graphics.DrawString("QUANTITY", fontCourant, brushBlanc, new RectangleF(370, 110 + fontCourant.Height, 200, fontCourant.Height));
            graphics.DrawString("PRIX", fontCourant, brushBlanc, new RectangleF(440, 110, 100, fontCourant.Height));
            graphics.DrawString("PRICE", fontCourant, brushBlanc, new RectangleF(440, 110 + fontCourant.Height, 100, fontCourant.Height));
            graphics.DrawString("TOTAL", fontCourant, brushBlanc, new RectangleF(500, 110, 100, fontCourant.Height));
            graphics.DrawString("TOTAL", fontCourant, brushBlanc, new RectangleF(500, 110 + fontCourant.Height, 100, fontCourant.Height));
            graphics.DrawString("VENDANT", fontCourant, brushBlanc, new RectangleF(540, 110, 100, fontCourant.Height));
            graphics.DrawString("SELLING PRICE", fontCourant, brushBlanc, new RectangleF(540, 110 + fontCourant.Height, 100, fontCourant.Height));
        }

        /// <summary>
        /// Each call fills one page. It starts at row compteur and advances it, and it stops when
        /// the page is full or after it draws the totals. Its amount and percentage columns use
        /// columnTextCenter, which right-aligns them within their boxes.
        /// </summary>
        private void DetailControleInstallation(PdfPage page)
        {
            PdfGraphics graphics;

            PdfStandardFont fontCourant;
            PdfStandardFont fontTotal;

            PdfSolidBrush brushNoir;
            PdfSolidBrush brushTrame;
            PdfStringFormat columnTextRight;
            PdfStringFormat columnTextCenter;

            graphics = page.Graphics;

            fontCourant = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            fontTotal = new PdfStandardFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Bold);

            brushNoir = new PdfSolidBrush(Color.Black);
            brushTrame = new PdfSolidBrush(Color.LightGray);

            columnTextRight = new PdfStringFormat();
            columnTextRight.Alignment = PdfTextAlignment.Center;
            columnTextCenter = new PdfStringFormat();
            columnTextCenter.Alignment = PdfTextAlignment.Right;

            #region "Contenu"
            // The starting y sits just under the header band that EnteteControleInstallation
            // draws.
            float posY = 140;

            // The loop runs only while hasMorePage is false. If the flag is already true on entry,
            // nothing is drawn. Setting the flag inside the loop ends it.
            while (!hasMorePage)
            {
                // All rows have been written, so the summary is drawn. A two-row gap is left
                // first.
                if (compteur >= lstControleIns.Count)
                {
                    //Total de la page
                    posY += fontTotal.Height * 2;
                    // If the three summary rows would reach within 40 points of the page bottom,
                    // the method sets hasMorePage and leaves without drawing them. compteur stays
                    // at Count, so a later call goes straight back to this branch and draws the
                    // summary at the top of that page.
                    if (posY + fontCourant.Height * 3 >= page.Size.Height - 40)
                    {
                        hasMorePage = true;
                        break;
                    }
                    if (Langue.IsAnglais())
                    {
                        graphics.DrawString("PRICE", fontTotal, brushNoir, new RectangleF(105, posY, 100, fontTotal.Height));
                        graphics.DrawString("SELLING PRICE", fontTotal, brushNoir, new RectangleF(105, posY + fontTotal.Height, 200, fontTotal.Height));
                        graphics.DrawString("MARGIN", fontTotal, brushNoir, new RectangleF(370, posY, 100, fontTotal.Height));
                        graphics.DrawString("GROSS PROFIT", fontTotal, brushNoir, new RectangleF(370, posY + fontTotal.Height, 200, fontTotal.Height));
                    }
                    else
                    {
                        graphics.DrawString("PRIX", fontTotal, brushNoir, new RectangleF(105, posY, 100, fontTotal.Height));
                        graphics.DrawString("VENDANT", fontTotal, brushNoir, new RectangleF(105, posY + fontTotal.Height, 200, fontTotal.Height));
                        graphics.DrawString("MAJORATION", fontTotal, brushNoir, new RectangleF(370, posY, 100, fontTotal.Height));
                        graphics.DrawString("MARGE BRUTE", fontTotal, brushNoir, new RectangleF(370, posY + fontTotal.Height, 200, fontTotal.Height));
                    }
                    graphics.DrawString("PROFIT", fontTotal, brushNoir, new RectangleF(105, posY + fontTotal.Height * 2, 100, fontTotal.Height));

                    // Only rows of type total are summed, so detail rows do not add to these
                    // figures twice. Detail rows are already counted through the total rows.
                    decimal totalPrix = lstControleIns.FindAll(d => d.TypeDeLigne == Entites.Transaction.ControleIns.Detail.TypeLigne.total).Sum(d => d.Cout);
                    decimal totalVendant = lstControleIns.FindAll(d => d.TypeDeLigne == Entites.Transaction.ControleIns.Detail.TypeLigne.total).Sum(d => d.Vendant);

                    decimal diff = totalVendant - totalPrix;
                    // Each ratio stays 0 when its divisor is not positive, which avoids dividing
                    // by zero. For example, a price of 800 and a selling total of 1000 give diff
                    // 200, a markup of 200/800 = 25.00% and a margin of 200/1000 = 20.00%.
                    decimal profitMajoration = 0, profitMarge = 0;
                    if (totalPrix > 0) profitMajoration = diff / totalPrix;
                    if (totalVendant > 0) profitMarge = diff / totalVendant;

                    // The amounts are right-aligned in boxes from x 170 to 270, next to the labels
                    // at x 105. The percentages appear at x 430 beside the markup and margin
                    // labels.
                    graphics.DrawString(totalPrix.ToString("C"), fontTotal, brushNoir, new RectangleF(170, posY, 100, fontTotal.Height), columnTextCenter);
                    graphics.DrawString(totalVendant.ToString("C"), fontTotal, brushNoir, new RectangleF(170, posY + fontTotal.Height, 100, fontTotal.Height), columnTextCenter);
                    graphics.DrawString(diff.ToString("C"), fontTotal, brushNoir, new RectangleF(170, posY + fontTotal.Height * 2, 100, fontTotal.Height), columnTextCenter);
                    graphics.DrawString(profitMajoration.ToString("P2"), fontTotal, brushNoir, new RectangleF(430, posY, 100, fontTotal.Height), columnTextCenter);
                    graphics.DrawString(profitMarge.ToString("P2"), fontTotal, brushNoir, new RectangleF(430, posY + fontTotal.Height, 100, fontTotal.Height), columnTextCenter);

                    break;
                }

                // compteur indexes the whole list, so title, detail and total rows all advance it.
                Entites.Transaction.ControleIns.Detail ligne = lstControleIns[compteur];

                // A title row takes two row heights: one here and one from the common step after
                // the branches.
                if (ligne.TypeDeLigne == Entites.Transaction.ControleIns.Detail.TypeLigne.titre)
                {
                    graphics.DrawString(ligne.Description, fontTotal, brushNoir,
                              new RectangleF(105, posY, 265, fontTotal.Height));
                    posY += fontCourant.Height;
                }
                else if (ligne.TypeDeLigne == Entites.Transaction.ControleIns.Detail.TypeLigne.detail)
                {
                    // Stripes follow odd list indexes, not the count of detail rows shown, so
                    // titles and totals can shift the pattern. The stripe is drawn before the text
                    // so that the text stays on top.
                    if (compteur % 2 > 0)
                        graphics.DrawRectangle(brushTrame, new RectangleF(0, posY, page.Size.Width, fontCourant.Height));

                    graphics.DrawString(ligne.Produit, fontCourant, brushNoir, new RectangleF(2, posY, 100, fontCourant.Height));
                    graphics.DrawString(ligne.Description, fontCourant, brushNoir, new RectangleF(105, posY, 265, fontCourant.Height));
                    // The quantity is shown with its unit and right-aligned to end at x 410, and
                    // the unit cost ends at x 460.
                    graphics.DrawString(string.Format("{0} {1}", Methodes.DecimalToString(ligne.Quantite), ligne.UM), fontCourant, brushNoir, new RectangleF(310, posY, 100, fontCourant.Height), columnTextCenter);
                    graphics.DrawString(ligne.Cout.ToString("C"), fontCourant, brushNoir, new RectangleF(360, posY, 100, fontCourant.Height), columnTextCenter);
                    // These are extended amounts. For example, a quantity of 3 at a cost of 10 and
                    // a selling price of 15 shows 30 and 45.
                    graphics.DrawString((ligne.Quantite * ligne.Cout).ToString("C"), fontCourant, brushNoir, new RectangleF(430, posY, 100, fontCourant.Height), columnTextCenter);
                    graphics.DrawString((ligne.Quantite * ligne.Vendant).ToString("C"), fontCourant, brushNoir, new RectangleF(500, posY, 100, fontCourant.Height), columnTextCenter);
                }
                else if (ligne.TypeDeLigne == Entites.Transaction.ControleIns.Detail.TypeLigne.total)
                {
                    // A total row shows the stored Cout and Vendant of that row, not a sum of the
                    // detail rows above it. Like a title row, it takes two row heights.
                    graphics.DrawString(ligne.Cout.ToString("C"), fontTotal, brushNoir, new RectangleF(430, posY, 100, fontTotal.Height), columnTextCenter);
                    graphics.DrawString(ligne.Vendant.ToString("C"), fontTotal, brushNoir, new RectangleF(500, posY, 100, fontTotal.Height), columnTextCenter);
                    posY += fontCourant.Height;
                }
                // Every row type, including any unlisted one, moves at least one row down and
                // advances compteur.
                posY += fontCourant.Height;
                compteur++;

                // The page break is flagged only while rows remain. When the last row lands near
                // the bottom, the loop goes on to the summary branch, whose own room check decides
                // whether the summary fits.
                if (posY >= page.Size.Height - 40 && compteur < lstControleIns.Count)
                    hasMorePage = true;
            }
            #endregion
        }
    }
}
