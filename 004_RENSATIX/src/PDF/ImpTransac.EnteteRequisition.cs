/*
 * Draws the fixed header of a requisition PDF page. It places the company logo and contact lines,
 * the requisition title and number, and the shipping lines. It adds a set of field labels in
 * English or French with their values read from the database, a framed description box, and a
 * shaded band behind the item column titles. The requisition is loaded through idRequisition, a
 * member of the partial class. The linked transaction, client, salesperson, service call and
 * supplier order are then looked up by the ids stored on it. Every position is an absolute page
 * coordinate, and most rows are stacked by multiples of a font height, so labels and values line
 * up only while both sides keep the same offsets.
 */
using DevExpress.Utils.Serializing;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using System;
using System.Drawing;
using static RENSATIX.Entites.Requisitions;

namespace RENSATIX.PDF
{
    internal partial class ImpTransac
    {
        /// <summary>
        /// Fills only the top of the given page; item rows are not drawn here, only their column
        /// titles, which sit 18 small-font lines below y = 140.
        /// </summary>
        private void EnteteRequisition(PdfPage page)
        {
            PdfGraphics gPage = page.Graphics;
            // Three Helvetica sizes are used: 9 for main text, 8 for requisition fields and column
            // titles, and 11 bold for the requisition number. Row offsets are computed from each
            // font's Height, so changing a size moves every row that uses it.
            PdfStandardFont fontBody = new PdfStandardFont(PdfFontFamily.Helvetica, 9);
            PdfStandardFont fontBodyItalic = new PdfStandardFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Italic);
            PdfStandardFont fontBodyPetit = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont fontHeader = new PdfStandardFont(PdfFontFamily.Helvetica, 11, PdfFontStyle.Bold);
            PdfSolidBrush bBlack = new PdfSolidBrush(Color.Black);
            PdfPen penBlack = new PdfPen(Color.Black);
            PdfStringFormat alignCenter = new PdfStringFormat
            {
                Alignment = PdfTextAlignment.Center
            };

            PdfImage image;
            InfoCompagnie infoCompagnie = new InfoCompagnie(null, null, true);
            // The requisition is fetched once by the class-level idRequisition, and every field
            // drawn below reads from this object.
            Requisitions aReq = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(idRequisition);

            // The active branch's stored logo is decompressed and converted to a bitmap. If there
            // is none, or any step of that conversion throws, the built-in application logo is
            // used instead, so an image is always drawn.
            try
            {
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                    image = PdfImage.FromImage((Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie)));
                else
                {
                    image = PdfImage.FromImage(Properties.Resources.LogoRensatix);
                }
            }
            catch
            {
                image = PdfImage.FromImage(Properties.Resources.LogoRensatix);
            }

            // The logo is scaled into a 200 by 100 box at the top left, which is why the contact
            // text starts at x = 220 and the framed area below starts at y = 130.
            gPage.DrawImage(image, 10, 10, 200, 100);

            // Contact lines stack at y = 20 plus n body-font heights, with n going from 0 for the
            // name to 4 for the email.
            gPage.DrawString(infoCompagnie.Nom, fontBody, bBlack, new RectangleF(220, 20, 300, fontBody.Height));

            gPage.DrawString(infoCompagnie.GetAdresse(), fontBody, bBlack, new RectangleF(220, 20 + fontBody.Height, 300, fontBody.Height));

            // formatTelephone takes this flag by reference; its value after the call is not read
            // here.
            bool bResult = true;

            gPage.DrawString(Methodes.formatTelephone(infoCompagnie.GetTelephonePrincipal(), ref bResult), fontBody, bBlack, new RectangleF(220, 20 + (fontBody.Height * 2), 300, fontBody.Height));

            gPage.DrawString(infoCompagnie.SiteWeb, fontBody, bBlack, new RectangleF(220, 20 + (fontBody.Height * 3), 300, fontBody.Height));

            gPage.DrawString(infoCompagnie.Courriel, fontBody, bBlack, new RectangleF(220, 20 + (fontBody.Height * 4), 300, fontBody.Height));

            // Title and number share a centred 200-wide column at x = 415; the title's top is one
            // body height plus 5, and the number's top is three body heights.
            gPage.DrawString("RÉQUISITION/REQUISITION", fontBody, bBlack, new RectangleF(415, 0 + (fontBody.Height) + 5, 200, fontBody.Height), alignCenter);

            gPage.DrawString(aReq.Numero.ToString(), fontHeader, bBlack, new RectangleF(415, 0 + (fontBody.Height) + (fontBody.Height * 2), 200, fontHeader.Height), alignCenter);

            // Two corner brackets frame the shipping area. The left one starts at (10, 130) with
            // 50-unit arms to the right and down. The right one starts at (width - 50, 130) with
            // arms to the left and down.
            gPage.DrawLine(penBlack, 10, 130, 60, 130);
            gPage.DrawLine(penBlack, 10, 130, 10, 180);

            gPage.DrawLine(penBlack, page.Size.Width - 50, 130, page.Size.Width - 100, 130);
            gPage.DrawLine(penBlack, page.Size.Width - 50, 130, page.Size.Width - 50, 180);

            // The four shipping lines Expedie1 to Expedie4 use the small font, one per line,
            // starting at y = 140 in a 250-wide box.
            gPage.DrawString(aReq.Expedie1, fontBodyPetit, bBlack, new RectangleF(20, 140, 250, fontBodyPetit.Height));
            gPage.DrawString(aReq.Expedie2, fontBodyPetit, bBlack, new RectangleF(20, 140 + fontBodyPetit.Height, 250, fontBodyPetit.Height));
            gPage.DrawString(aReq.Expedie3, fontBodyPetit, bBlack, new RectangleF(20, 140 + (fontBodyPetit.Height * 2), 250, fontBodyPetit.Height));
            gPage.DrawString(aReq.Expedie4, fontBodyPetit, bBlack, new RectangleF(20, 140 + (fontBodyPetit.Height * 3), 250, fontBodyPetit.Height));

            // A vertical separator at x = 227 divides the shipping lines from the label column
            // that starts at x = 230.
            gPage.DrawLine(penBlack, 227, 145, 227, 145 + (fontBodyPetit.Height * 3));

            // The band shades from white to light grey at 90 degrees. It spans the page width
            // minus 50 and is two body lines high at y = 140 plus 16 body heights. It is drawn
            // before the column titles, so that text lands on top of it.
            PdfLinearGradientBrush gradentBrush = new PdfLinearGradientBrush(
                new RectangleF(10, 140 + (fontBody.Height * 16), (page.Size.Width - 50), fontBody.Height * 2),
                Color.White,
                Color.LightGray,
                90f);

            gPage.DrawRectangle(gradentBrush, new RectangleF(10, 140 + (fontBody.Height * 16), (page.Size.Width - 50), fontBody.Height * 2));

            // Only the labels depend on the language; the values drawn after this branch are
            // shared. Both branches use identical coordinates, so a label moved in one must be
            // moved in the other.
            if (Langue.IsAnglais())
            {
                gPage.DrawString("Reference", fontBodyPetit, bBlack, new RectangleF(230, 140, 100, fontBodyPetit.Height));
                gPage.DrawString("Customer", fontBodyPetit, bBlack, new RectangleF(230, 140 + fontBodyPetit.Height, 100, fontBodyPetit.Height));
                gPage.DrawString("Our rep.", fontBodyPetit, bBlack, new RectangleF(230, 140 + (fontBodyPetit.Height * 2), 100, fontBodyPetit.Height));
                gPage.DrawString("Return #", fontBodyPetit, bBlack, new RectangleF(230, 140 + (fontBodyPetit.Height * 3), 100, fontBodyPetit.Height));

                gPage.DrawString("Opening date", fontBodyPetit, bBlack, new RectangleF(410, 140, 100, fontBodyPetit.Height));
                gPage.DrawString("Closing date", fontBodyPetit, bBlack, new RectangleF(410, 140 + fontBodyPetit.Height, 100, fontBodyPetit.Height));
                gPage.DrawString("Service call #", fontBodyPetit, bBlack, new RectangleF(410, 140 + (fontBodyPetit.Height * 2), 100, fontBodyPetit.Height));
                gPage.DrawString("Purchase order #", fontBodyPetit, bBlack, new RectangleF(410, 140 + (fontBodyPetit.Height * 3), 110, fontBodyPetit.Height));

                // In the right-hand column, centred in 200 units at x = 400, the return-method
                // heading sits at 5 body heights and the chosen mode at 6. The carrier heading is
                // at 8, and the carrier name, drawn at the end of the method, is at 9.
                gPage.DrawString("RETURN METHOD", fontBodyItalic, bBlack, new RectangleF(400, 140 + (fontBody.Height * 5), 200, fontBodyItalic.Height), alignCenter);

                // The carrier heading appears only when Transporteur has non-whitespace text, the
                // same test that guards drawing the carrier name at the end.
                if (!string.IsNullOrWhiteSpace(aReq.Transporteur))
                    gPage.DrawString("CARRIER", fontBodyItalic, bBlack, new RectangleF(400, 140 + (fontBody.Height * 8), 200, fontBodyItalic.Height), alignCenter);

                // A ModeDeRetour value other than the three listed leaves the line under the
                // heading blank.
                switch (aReq.ModeDeRetourDeLaRequisition)
                {
                    case ModeDeRetour.notreCamion:
                        gPage.DrawString("Our delivery truck", fontBody, bBlack, new RectangleF(400, 140 + (fontBody.Height * 6), 200, fontBody.Height), alignCenter);
                        break;
                    case ModeDeRetour.representant:
                        gPage.DrawString("Representative", fontBody, bBlack, new RectangleF(400, 140 + (fontBody.Height * 6), 200, fontBody.Height), alignCenter);
                        break;
                    case ModeDeRetour.transport:
                        gPage.DrawString("Transportation", fontBody, bBlack, new RectangleF(400, 140 + (fontBody.Height * 6), 200, fontBody.Height), alignCenter);
                        break;
                }

                // The column titles sit at x = 20, 110, 340, 370, 450 and 500. The last title gets
                // a 60-wide box two lines high, so its longer text can wrap onto a second line.
                gPage.DrawString("PRODUCT/STOCK", fontBodyPetit, bBlack, new RectangleF(20, 140 + (fontBodyPetit.Height * 18), 200, fontBodyPetit.Height));
                gPage.DrawString("DESCRIPTION", fontBodyPetit, bBlack, new RectangleF(110, 140 + (fontBodyPetit.Height * 18), 200, fontBodyPetit.Height));
                gPage.DrawString("QTY", fontBodyPetit, bBlack, new RectangleF(340, 140 + (fontBodyPetit.Height * 18), 80, fontBodyPetit.Height));
                gPage.DrawString("UM".ToUpper(), fontBodyPetit, bBlack, new RectangleF(370, 140 + (fontBodyPetit.Height * 18), 60, fontBodyPetit.Height));
                gPage.DrawString("TOTAL".ToUpper(), fontBodyPetit, bBlack, new RectangleF(450, 140 + (fontBodyPetit.Height * 18), 80, fontBodyPetit.Height));
                gPage.DrawString("DEDUCT FROM INVENTORY", fontBodyPetit, bBlack, new RectangleF(500, 140 + (fontBodyPetit.Height * 18), 60, fontBodyPetit.Height * 2));
            }
            else
            {
                // French labels use exactly the same positions as the English ones above.
                gPage.DrawString("Référence", fontBodyPetit, bBlack, new RectangleF(230, 140, 100, fontBodyPetit.Height));
                gPage.DrawString("Client", fontBodyPetit, bBlack, new RectangleF(230, 140 + fontBodyPetit.Height, 100, fontBodyPetit.Height));
                gPage.DrawString("Notre rep.", fontBodyPetit, bBlack, new RectangleF(230, 140 + (fontBodyPetit.Height * 2), 100, fontBodyPetit.Height));
                gPage.DrawString("No de retour", fontBodyPetit, bBlack, new RectangleF(230, 140 + (fontBodyPetit.Height * 3), 100, fontBodyPetit.Height));

                gPage.DrawString("Date d'ouverture", fontBodyPetit, bBlack, new RectangleF(410, 140, 100, fontBodyPetit.Height));
                gPage.DrawString("Date de fermeture", fontBodyPetit, bBlack, new RectangleF(410, 140 + fontBodyPetit.Height, 110, fontBodyPetit.Height));
                gPage.DrawString("No Appel de service", fontBodyPetit, bBlack, new RectangleF(410, 140 + (fontBodyPetit.Height * 2), 120, fontBodyPetit.Height));
                gPage.DrawString("No de la commande", fontBodyPetit, bBlack, new RectangleF(410, 140 + (fontBodyPetit.Height * 3), 120, fontBodyPetit.Height));

                gPage.DrawString("MODE DE RETOUR", fontBodyItalic, bBlack, new RectangleF(400, 140 + (fontBody.Height * 5), 200, fontBodyItalic.Height), alignCenter);

                if (!string.IsNullOrWhiteSpace(aReq.Transporteur))
                    gPage.DrawString("TRANSPORTEUR", fontBodyItalic, bBlack, new RectangleF(400, 140 + (fontBody.Height * 8), 200, fontBodyItalic.Height), alignCenter);

                switch (aReq.ModeDeRetourDeLaRequisition)
                {
                    case ModeDeRetour.notreCamion:
                        gPage.DrawString("Notre camion", fontBody, bBlack, new RectangleF(400, 140 + (fontBody.Height * 6), 200, fontBody.Height), alignCenter);
                        break;
                    case ModeDeRetour.representant:
                        gPage.DrawString("Représentant", fontBody, bBlack, new RectangleF(400, 140 + (fontBody.Height * 6), 200, fontBody.Height), alignCenter);
                        break;
                    case ModeDeRetour.transport:
                        gPage.DrawString("Transport", fontBody, bBlack, new RectangleF(400, 140 + (fontBody.Height * 6), 200, fontBody.Height), alignCenter);
                        break;
                }

                gPage.DrawString("PRODUIT/STOCK", fontBodyPetit, bBlack, new RectangleF(20, 140 + (fontBodyPetit.Height * 18), 200, fontBodyPetit.Height));
                gPage.DrawString("DESCRIPTION", fontBodyPetit, bBlack, new RectangleF(110, 140 + (fontBodyPetit.Height * 18), 200, fontBodyPetit.Height));
                gPage.DrawString("QTÉ", fontBodyPetit, bBlack, new RectangleF(340, 140 + (fontBodyPetit.Height * 18), 80, fontBodyPetit.Height));
                gPage.DrawString("UM".ToUpper(), fontBodyPetit, bBlack, new RectangleF(370, 140 + (fontBodyPetit.Height * 18), 60, fontBodyPetit.Height));
                gPage.DrawString("TOTAL".ToUpper(), fontBodyPetit, bBlack, new RectangleF(450, 140 + (fontBodyPetit.Height * 18), 80, fontBodyPetit.Height));
                gPage.DrawString("DÉDUIT DE L'INVENTAIRE", fontBodyPetit, bBlack, new RectangleF(500, 140 + (fontBodyPetit.Height * 18), 60, fontBodyPetit.Height * 2));


            }
            // Reference and customer name appear only when the requisition's IdTransaction
            // resolves to a transaction; the customer is then fetched by that transaction's
            // IdClient.
            Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(aReq.IdTransaction);
            if (transac != null)
            {
                Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transac.IdClient);

                gPage.DrawString(transac.Reference.ToString(), fontBodyPetit, bBlack, new RectangleF(285, 140, 100, fontBodyPetit.Height));
                // A company customer shows only Nom; any other type shows Prenom, a space, then
                // Nom.
                gPage.DrawString(client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom, fontBodyPetit, bBlack, new RectangleF(285, 140 + fontBodyPetit.Height, 120, fontBodyPetit.Height));
            }
            // The salesperson name comes from IdVendeur and is drawn whether or not a transaction
            // was found.
            gPage.DrawString(Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(aReq.IdVendeur), fontBodyPetit, bBlack, new RectangleF(285, 140 + (fontBodyPetit.Height * 2), 120, fontBodyPetit.Height));

            gPage.DrawString(aReq.NoRetour, fontBodyPetit, bBlack, new RectangleF(285, 140 + (fontBodyPetit.Height * 3), 120, fontBodyPetit.Height));

            // A second separator at x = 407 divides the value column at x = 285 from the date and
            // number labels at x = 410.
            gPage.DrawLine(penBlack, 407, 145, 407, 145 + (fontBodyPetit.Height * 3));

            // The DateTime default, 1 January of year 1, is treated as unset and leaves the cell
            // blank. Comparing .Date ignores the time of day, and the short date format follows
            // the current culture.
            if (aReq.DateOuverture.Date != new DateTime(1, 1, 1))
                gPage.DrawString(aReq.DateOuverture.ToShortDateString(), fontBodyPetit, bBlack, new RectangleF(515, 140, 100, fontBodyPetit.Height));

            if (aReq.DateFermeture.Date != new DateTime(1, 1, 1))
                gPage.DrawString(aReq.DateFermeture.ToShortDateString(), fontBodyPetit, bBlack, new RectangleF(515, 140 + fontBodyPetit.Height, 100, fontBodyPetit.Height));

            // The service call number is drawn only when the lookup by IdAppelService returns an
            // object.
            var appelService = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(aReq.IdAppelService);

            if (appelService != null)
                gPage.DrawString(appelService.numero.ToString(), fontBodyPetit, bBlack, new RectangleF(515, 140 + (fontBodyPetit.Height * 2), 100, fontBodyPetit.Height));

            // The supplier order number is looked up from IdCommande; a null, empty or whitespace
            // result leaves the cell blank.
            var noCommande = CommandeFournisseur.GetCommandeNoParId(aReq.IdCommande);

            if (!string.IsNullOrWhiteSpace(noCommande))
                gPage.DrawString(noCommande, fontBodyPetit, bBlack, new RectangleF(515, 140 + (fontBodyPetit.Height * 3), 100, fontBodyPetit.Height));

            // These four lines frame the description box from x = 10 to 407. It runs from 2 units
            // above 5 body heights down to 15 body heights below y = 140.
            gPage.DrawLine(penBlack, 10, 140 + (fontBody.Height * 5) - 2, 407, 140 + (fontBody.Height * 5) - 2);
            gPage.DrawLine(penBlack, 10, 140 + (fontBody.Height * 5) - 2, 10, 140 + fontBody.Height * 15);
            gPage.DrawLine(penBlack, 407, 140 + (fontBody.Height * 5) - 2, 407, 140 + fontBody.Height * 15);
            gPage.DrawLine(penBlack, 10, 140 + fontBody.Height * 15, 407, 140 + fontBody.Height * 15);

            // The description is laid out in a 385-wide box ten body lines high that starts inside
            // the frame drawn above.
            gPage.DrawString(aReq.Description, fontBodyPetit, bBlack, new RectangleF(20, 140 + fontBody.Height * 5, 385, fontBody.Height * 10));

            // The carrier name is centred one body line below the carrier heading, under the same
            // non-whitespace condition.
            if (!string.IsNullOrWhiteSpace(aReq.Transporteur))
                gPage.DrawString(aReq.Transporteur, fontBody, bBlack, new RectangleF(400, 140 + (fontBody.Height * 9), 200, fontBodyItalic.Height), alignCenter);
        }

    }
}
