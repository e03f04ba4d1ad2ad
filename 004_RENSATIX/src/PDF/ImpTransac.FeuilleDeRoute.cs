/*
 * Draws a routing sheet into a Syncfusion PDF. EnteteFeuilleDeRoute draws one page's header: a
 * title in the current language, the company name, a page counter, the vehicle, the service
 * provider, time-entry blanks and a blue bilingual column-header band. DetailRoutage then lays out
 * rows from lstDtlRoutage below that band, starting at the row indexed by the shared compteur
 * field. When a row would run past the bottom margin, it sets the shared hasMorePage flag and
 * stops, leaving compteur on the first undrawn row. Both methods use the same x positions (2, 65,
 * 230, 480, 520), so the headers line up over the row cells.
 */
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using System;
using System.Drawing;
using System.Linq;

namespace RENSATIX.PDF
{
    partial class ImpTransac
    {
        /// <summary>
        /// Draws the fixed top of a page from the routage field and the page-number field
        /// this.page. The parameter with the same name is the Syncfusion page being drawn on, and
        /// everything ends above y = 95, where DetailRoutage's rows begin.
        /// </summary>
        private void EnteteFeuilleDeRoute(PdfPage page)
        {

            #region Pdf Base Item
            PdfGraphics graphics = page.Graphics;
            PdfStandardFont font16 = new PdfStandardFont(PdfFontFamily.Helvetica, 16);
            PdfStandardFont font10 = new PdfStandardFont(PdfFontFamily.Helvetica, 10);
            PdfStandardFont font8 = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont font9i = new PdfStandardFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Italic);
            PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
            PdfSolidBrush brushBleu = new PdfSolidBrush(Color.SteelBlue);
            PdfSolidBrush brushWhite = new PdfSolidBrush(Color.White);

            PdfStringFormat format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Center;

            PdfStringFormat formatRight = new PdfStringFormat();
            formatRight.Alignment = PdfTextAlignment.Right;
            #endregion Pdf Base Item

            //Écrire un titre
            if (Langue.IsAnglais())
                graphics.DrawString(string.Format("ROUTING SHEET #{0} - {1}", routage.IdRoutage, routage.Date.ToLongDateString()), font16, brush, new RectangleF(0, 10, page.Size.Width, font16.Height), format);
            else
                graphics.DrawString(string.Format("FEUILLE DE ROUTE #{0} - {1}", routage.IdRoutage, routage.Date.ToLongDateString()), font16, brush, new RectangleF(0, 10, page.Size.Width, font16.Height), format);

            // Loads the company record here only to print its name on the left under the title.
            Entites.Parametre.InfoCompagnie infoCompagnie = new Entites.Parametre.InfoCompagnie(null, null, true);
            graphics.DrawString(infoCompagnie.Nom, font10, brush, new RectangleF(10, 40, page.Size.Width, font10.Height));
            // this.page is the class's page counter, not the PdfPage parameter, which is why the
            // explicit this. qualifier is needed.
            graphics.DrawString("Page : " + this.page.ToString(), font9i, brush, new RectangleF(10, 40 + font10.Height, 60, font9i.Height));

            // The provider and vehicle are looked up on every header call, so every page repeats
            // them. The provider's display name is printed when it is not blank; otherwise its
            // plain name is used.
            Comptabilite.Fournisseur fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(routage.IdFournisseurService, false);

            Entites.Vehicule vehicule = Entites.Vehicule.GetVehicule(routage.IdVehicule);

            if (Langue.IsAnglais())
            {
                graphics.DrawString(string.Format("Vehicle : {0}", vehicule.Nom), font10, brush, new RectangleF(0, 40, page.Size.Width, font10.Height), format);
                graphics.DrawString(string.Format("Service provider : {0} - {1}", fournisseur.Numero, string.IsNullOrWhiteSpace(fournisseur.NomAffichage) ? fournisseur.Nom : fournisseur.NomAffichage), font10, brush, new RectangleF(0, 40 + font10.Height, page.Size.Width, font10.Height), format);

                // These right-aligned lines share the full page width with the centred text, so
                // they sit at the right edge of the same rows. Departure is placed one line above
                // y = 40, and arrival on the line below it.
                graphics.DrawString("Departure time _____________", font10, brush, new RectangleF(0, 40 - font10.Height, page.Size.Width, font10.Height), formatRight);
                graphics.DrawString("Arriving time  _____________", font10, brush, new RectangleF(0, 40 + font10.Height, page.Size.Width, font10.Height), formatRight);
            }
            else
            {
                graphics.DrawString(string.Format("Véhicule : {0}", vehicule.Nom), font10, brush, new RectangleF(0, 40, page.Size.Width, font10.Height), format);
                graphics.DrawString(string.Format("Fournisseur de service : {0} - {1}", fournisseur.Numero, string.IsNullOrWhiteSpace(fournisseur.NomAffichage) ? fournisseur.Nom : fournisseur.NomAffichage), font10, brush, new RectangleF(0, 40 + font10.Height, page.Size.Width, font10.Height), format);

                graphics.DrawString("Heure de départ _____________", font10, brush, new RectangleF(0, 40 - font10.Height, page.Size.Width, font10.Height), formatRight);
                graphics.DrawString("Heure d'arrivée _____________", font10, brush, new RectangleF(0, 40 + font10.Height, page.Size.Width, font10.Height), formatRight);
            }

            //Entête du tableau
            graphics.DrawRectangle(brushBleu, new RectangleF(0, 65, page.Size.Width, 30));

            // Each column header is printed in French on top and English underneath, in white on
            // the blue band that spans y = 65 to 95.
            graphics.DrawString("LIVRAISON", font8, brushWhite, new RectangleF(2, 70, 300, font8.Height));
            graphics.DrawString("DELIVERY", font8, brushWhite, new RectangleF(2, 70 + font8.Height, 200, font8.Height));
            graphics.DrawString("CLIENT", font8, brushWhite, new RectangleF(65, 70, 100, font8.Height));
            graphics.DrawString("CUSTOMER", font8, brushWhite, new RectangleF(65, 70 + font8.Height, 100, font8.Height));
            graphics.DrawString("ADRESSE", font8, brushWhite, new RectangleF(230, 70, 300, font8.Height));
            graphics.DrawString("ADDRESS", font8, brushWhite, new RectangleF(230, 70 + font8.Height, 200, font8.Height));
            graphics.DrawString("HEURE", font8, brushWhite, new RectangleF(480, 70, 100, font8.Height));
            graphics.DrawString("HOUR", font8, brushWhite, new RectangleF(480, 70 + font8.Height, 100, font8.Height));
            graphics.DrawString("COMMENTAIRE", font8, brushWhite, new RectangleF(520, 70, 100, font8.Height));
            graphics.DrawString("COMMENT", font8, brushWhite, new RectangleF(520, 70 + font8.Height, 100, font8.Height));
        }

        /// <summary>
        /// Draws rows until the list ends or the page fills. A row whose height would push y to or
        /// past 40 points above the page bottom is not drawn; hasMorePage is set and compteur is
        /// left unchanged, so a later call draws that row first.
        /// </summary>
        private void DetailRoutage(PdfPage page)
        {
            PdfGraphics graphics = page.Graphics;
            PdfStandardFont fontnor = new PdfStandardFont(PdfFontFamily.Helvetica, 9);
            PdfStandardFont fontBold = new PdfStandardFont(PdfFontFamily.Helvetica, 10, PdfFontStyle.Bold);
            PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
            PdfSolidBrush brushGray = new PdfSolidBrush(Color.LightGray);

            PdfStringFormat formatRight = new PdfStringFormat();
            formatRight.Alignment = PdfTextAlignment.Right;

            PdfStringFormat format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Center;

            // Starts just below the header band drawn by EnteteFeuilleDeRoute, which ends at y =
            // 95.
            float y = 100;
            // Reset to -1 on each call, so the first row on every page prints its time-section
            // heading, even when it continues the previous page's section.
            int idReserveTemps = -1;
            while (!hasMorePage)
            {
                // Once every row has been drawn, this returns with hasMorePage still false.
                if (compteur >= lstDtlRoutage.Count)
                    return;

                VirtualMode.VmHoraireDuJour virtualModeRouteDtl = lstDtlRoutage[compteur];

                //En-tête de section
                if ((int)virtualModeRouteDtl.TempsReserve != idReserveTemps)
                {
                    // The heading is printed only when TempsReserve differs from the previous
                    // row's value, so the list must be grouped by that value to get one heading
                    // per section.
                    graphics.DrawString(virtualModeRouteDtl.TempsReserveToString().ToUpper(), fontBold, brush, new RectangleF(0, y, page.Size.Width, fontBold.Height), format);
                    y += fontBold.Height + 5;
                    idReserveTemps = (int)virtualModeRouteDtl.TempsReserve;
                }

                // Each cell's top is fixed at the current y here. The wrap loop below moves y but
                // not these rectangles, so all cells of a row draw at this same top.
                RectangleF rectClient = new RectangleF(65, y, 160, fontnor.Height);
                RectangleF rectAdresse = new RectangleF(230, y, 250, fontnor.Height);
                RectangleF rectCommentaire = new RectangleF(520, y, page.Size.Width - 530, fontnor.Height);

                // Line breaks are replaced in the list items themselves, so each cell's text wraps
                // only by width.
                if (virtualModeRouteDtl.Client != null)
                    virtualModeRouteDtl.Client = virtualModeRouteDtl.Client.Replace("\n", " ");
                if (virtualModeRouteDtl.ExpediaA != null)
                    virtualModeRouteDtl.ExpediaA = virtualModeRouteDtl.ExpediaA.Replace("\n", " ");
                if (virtualModeRouteDtl.AdresseClient != null)
                    virtualModeRouteDtl.AdresseClient = virtualModeRouteDtl.AdresseClient.Replace("\n", " ");
                if (virtualModeRouteDtl.Commentaire != null)
                    virtualModeRouteDtl.Commentaire = virtualModeRouteDtl.Commentaire.Replace("\n", " ");

                SizeF tailleTexte = fontnor.MeasureString(virtualModeRouteDtl.Client ?? string.Empty);
                // Approximates how many lines the customer name wraps to in its 160-point column;
                // for example, a 400-point-wide name loops twice, adding two line heights to y and
                // to rectClient.
                while (tailleTexte.Width > 160f)
                {
                    y += (int)fontnor.Height;
                    tailleTexte.Width -= 160f;
                    rectClient.Height += fontnor.Height;
                }

                // The address column shows ExpediaA when it has text and otherwise the customer
                // address; an empty string replaces a null so that MeasureString and DrawString
                // always get text.
                string transporteurExpediteA = !string.IsNullOrWhiteSpace(virtualModeRouteDtl.ExpediaA) ? virtualModeRouteDtl.ExpediaA : virtualModeRouteDtl.AdresseClient;
                if (transporteurExpediteA == null)
                    transporteurExpediteA = string.Empty;
                tailleTexte = fontnor.MeasureString(transporteurExpediteA, 250);
                if (tailleTexte.Height > rectAdresse.Height)
                    rectAdresse.Height = tailleTexte.Height;
                if (!string.IsNullOrWhiteSpace(virtualModeRouteDtl.Commentaire))
                {
                    // The comment column's width is whatever remains right of x = 530. For
                    // example, a 612-point-wide page leaves 82 points.
                    tailleTexte = fontnor.MeasureString(virtualModeRouteDtl.Commentaire, page.Size.Width - 530);
                    if (tailleTexte.Height > rectCommentaire.Height)
                        rectCommentaire.Height = tailleTexte.Height;
                }


                // y advances by the taller of the address and comment cells. On top of the
                // customer-name wrap lines already added, this gives the row's extent before
                // spacing.
                if (rectAdresse.Height >= rectCommentaire.Height)
                    y += rectAdresse.Height;
                else if (rectCommentaire.Height > rectAdresse.Height)
                    y += rectCommentaire.Height;

                // With an 800-point page, a row whose bottom reaches 760 stops the page here.
                // Nothing is drawn and compteur is not incremented.
                if (y >= page.Size.Height - 40)
                {
                    hasMorePage = true;
                    return;
                }



                // hlimit is the tallest of the three cells, used only to size the shading band.
                float hlimit = rectClient.Height;
                if (rectAdresse.Height > hlimit)
                    hlimit = rectAdresse.Height;
                if (rectCommentaire.Height > hlimit)
                    hlimit = rectCommentaire.Height;

                // Odd-indexed rows get a light-gray band reaching 5 points above and below the
                // cells. It is drawn before the text so the text stays on top.
                if (compteur % 2 > 0)
                    graphics.DrawRectangle(brushGray, new RectangleF(0, rectClient.Y - 5, page.Size.Width, hlimit + 10));

                // The first column shows "order - delivery". When there is no delivery text it
                // falls back to the reference, and it is left blank when the reference is not
                // positive.
                if (!string.IsNullOrWhiteSpace(virtualModeRouteDtl.Livraison))
                    graphics.DrawString(string.Format("{0} - {1}", virtualModeRouteDtl.Ordre, virtualModeRouteDtl.Livraison), fontnor, brush, new RectangleF(2, rectClient.Y, 70, fontnor.Height));
                else if (virtualModeRouteDtl.Reference > 0)
                    graphics.DrawString(string.Format("{0} - {1}", virtualModeRouteDtl.Ordre, virtualModeRouteDtl.Reference), fontnor, brush, new RectangleF(2, rectClient.Y, 70, fontnor.Height));

                graphics.DrawString(virtualModeRouteDtl.Client ?? string.Empty, fontnor, brush, rectClient);
                graphics.DrawString(transporteurExpediteA, fontnor, brush, rectAdresse);
                if (virtualModeRouteDtl.Heure != null)
                    graphics.DrawString(virtualModeRouteDtl.Heure, fontnor, brush, new RectangleF(480, rectClient.Y, 40, fontnor.Height));
                // The comment goes into the rectangle measured above, whose height may exceed one
                // line.
                graphics.DrawString(virtualModeRouteDtl.Commentaire, fontnor, brush, rectCommentaire);

                // Adds two line heights of spacing between rows.
                y += fontnor.Height * 2;

                compteur++;
                // After a row is drawn, the page is marked full only if rows remain. Otherwise the
                // next loop pass returns at the list-end check with hasMorePage still false.
                if (y >= page.Size.Height - 40 && compteur < lstDtlRoutage.Count)
                    hasMorePage = true;
            }
        }
    }
}
