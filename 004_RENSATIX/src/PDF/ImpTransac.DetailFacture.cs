/*
 * Draws the line-item body and footer of an invoice-style document onto a Syncfusion PDF page.
 * detailFacture reads the detail list from the class-level counter compteur onward. It skips lines
 * that do not belong to the current document number, draws group headers and subtotals, and
 * estimates wrapped heights to move down the page. When the page fills, it draws the footer and a
 * bilingual "more pages" notice, sets hasMorePage and stops, leaving compteur, groupeEnCours and
 * totalGroupe set so a later call can continue. After the last line it closes the open group,
 * draws the footer and, unless building a picking slip, the totals; PiedFacture draws the footer
 * itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using System.Windows.Forms;

namespace RENSATIX.PDF
{
    partial class ImpTransac
    {
        /// <summary>
        /// cueillette hides prices and the final totals, quantites adds the
        /// ordered/shipped/back-order columns, details adds unit price, discount and line total,
        /// and seulementGroupes hides most per-line text so that group headers and subtotals
        /// remain.
        /// </summary>
        void detailFacture(PdfPage page, List<DetailTransaction> lstDtlTransac, bool cueillette, Notification.TypeTransaction typeTransac, bool quantites, bool details, Transactionss transaction, bool seulementGroupes)
        {
            PdfGraphics graphics = page.Graphics;
            PdfStandardFont fontDetailsFacture = new PdfStandardFont(PdfFontFamily.Helvetica, 8f);
            PdfStandardFont fontDetailsFactureNumero = new PdfStandardFont(PdfFontFamily.Courier, 6, PdfFontStyle.Bold);
            PdfStandardFont fontNumero = new PdfStandardFont(PdfFontFamily.Courier, 6f);
            PdfStandardFont fontNote = new PdfStandardFont(PdfFontFamily.Helvetica, 7f, PdfFontStyle.Italic);
            PdfStandardFont fontNote2 = new PdfStandardFont(PdfFontFamily.Helvetica, 7f);
            PdfSolidBrush blackBrush = new PdfSolidBrush(Color.Black);
            PdfSolidBrush grayBrush = new PdfSolidBrush(Color.LightGray);
            PdfPen whitePen = new PdfPen(new PdfColor(Color.White));
            PdfStringFormat rightFormat = new PdfStringFormat()
            {
                Alignment = PdfTextAlignment.Right,
            };

            // Rows start at y = 265 and must stay above 670, where PiedFacture starts its footer
            // divider.
            float yPosition = 265;

            DetailTransaction detailFacture;
            Produit produit;
            Stock stock;
            string numeroProduit;
            string numeroDistributeur;
            RectangleF rectDescriptionProduit;
            RectangleF rectNotes;
            RectangleF rectPiece;

            // The client is read once, only to get its language for product descriptions further
            // down.
            Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(transaction.NoClient);

            while (!hasMorePage)
            {
                // The list is exhausted, so the page is finished here rather than by the overflow
                // checks below.
                if (compteur >= lstDtlTransac.Count)
                {
                    // A group was still open when the list ended, so its subtotal has not been
                    // printed yet.
                    if (groupeEnCours != 0)
                    {
                        //Affiche le total du groupe
                        graphics.DrawRectangle(grayBrush, new RectangleF(10, yPosition, 800, fontDetailsFacture.Height));
                        string groupeTotal = "TOTAL " + GroupeTransaction.getNomDuGroupe(transaction.Id, groupeEnCours);
                        graphics.DrawString(groupeTotal, fontDetailsFacture, blackBrush, new RectangleF(20, yPosition, 475, fontDetailsFacture.Height));
                        graphics.DrawString(totalGroupe.ToString("C"), fontDetailsFacture, blackBrush, new RectangleF(540, yPosition, 60, fontDetailsFacture.Height), rightFormat);
                        totalGroupe = 0;
                    }

                    // Ungrouped lines are only listed one by one when seulementGroupes is false,
                    // so in group-only mode their sum is printed as a "miscellaneous" total.
                    if (seulementGroupes && lstDtlTransac.Count(dtl => dtl.Groupe == 0) > 0)
                    {
                        //Affiche le total du groupe divers si seulement groupes
                        yPosition += Convert.ToInt32(fontDetailsFacture.Height * 2);
                        graphics.DrawRectangle(grayBrush, new RectangleF(10, yPosition, 800, fontDetailsFacture.Height));
                        if( Langue.IsAnglais() )
                        graphics.DrawString("Total miscellaneous".ToUpper(), fontDetailsFacture, blackBrush, new RectangleF(20, yPosition, 475, fontDetailsFacture.Height));
                        else
                        graphics.DrawString("Total Divers".ToUpper(), fontDetailsFacture, blackBrush, new RectangleF(20, yPosition, 475, fontDetailsFacture.Height));
                        // Uses the same skip filter as the loop below, and each line adds qty ×
                        // (price − price × discount, rounded to cents), rounded again to cents;
                        // e.g. qty 3, price 10.00, discount 0.125 gives 10.00 − 1.25 = 8.75, then
                        // 26.25.
                        graphics.DrawString(lstDtlTransac.FindAll(d => d.Groupe == 0 && !((appelePar == AppelePar.Facture && numero.Contains("-") && numero != d.NoFacture) || (numero != d.NoFacture && d.Statut == 20) || (Transactionsss.EstForfaitaire(d.IdTransaction) && d.Statut != 20))).Sum(dd => Math.Round(Convert.ToDecimal(dd.QteCommande) * Math.Round(dd.Prix - (dd.Prix * dd.EscomptePourcentage), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero)).ToString("C"), fontDetailsFacture, blackBrush, new RectangleF(540, yPosition, 60, fontDetailsFacture.Height), rightFormat);
                    }

                    PiedFacture(page);

                    // Picking slips carry no money totals.
                    if (!cueillette)
                        calculerTotaux(page, lstDtlTransac, transaction);

                    return;
                }

                detailFacture = lstDtlTransac[compteur];

                // A line is skipped when an invoice with a dashed number is printed and the line
                // has another invoice number, when a status-20 line has another invoice number, or
                // when EstForfaitaire holds for its transaction and its status is not 20.
                if ((appelePar == AppelePar.Facture &&
                    numero.Contains("-") &&
                    numero != detailFacture.NoFacture) ||
                    (
                    numero != detailFacture.NoFacture &&
                    detailFacture.Statut == 20
                    ) ||
                    (
                    Transactionsss.EstForfaitaire(detailFacture.IdTransaction) &&
                    detailFacture.Statut != 20
                    ))
                {
                    // Advancing before continue keeps a skipped line from being examined forever.
                    compteur++;
                    continue;
                }

                produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detailFacture.IdProduit);
                stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(detailFacture.IdStock);

                numeroProduit = string.Empty;
                numeroDistributeur = string.Empty;

                // A missing product or stock record leaves the matching number empty instead of
                // failing.
                if (produit != null)
                {
                    numeroProduit = produit.numero;
                }
                if (stock != null)
                {
                    // A stock number above 1 replaces the product number, or goes to the separate
                    // distributor slot when the Distributeur setting is on.
                    if (stock.numero > 1)
                    {
                        if (!Singleton.GetInstance.Parametre.Distributeur)
                            numeroProduit = stock.numero.ToString();
                        else
                            numeroDistributeur = stock.numero.ToString();
                    }
                }

                // A new non-zero group starts: the previous group's subtotal is drawn first on the
                // same gray band, then a header for the new group.
                if (detailFacture.Groupe != 0 && detailFacture.Groupe != groupeEnCours)
                {
                    graphics.DrawRectangle(grayBrush, new RectangleF(10, yPosition, 800, fontDetailsFacture.Height));

                    if (groupeEnCours != 0)
                    {
                        //Affiche le total du groupe
                        string groupeTotal = "TOTAL " + GroupeTransaction.getNomDuGroupe(transaction.Id, groupeEnCours);
                        graphics.DrawString(groupeTotal, fontDetailsFacture, blackBrush, new RectangleF(20, yPosition, 475, fontDetailsFacture.Height));
                        graphics.DrawString(totalGroupe.ToString("C"), fontDetailsFacture, blackBrush, new RectangleF(540, yPosition, 60, fontDetailsFacture.Height), rightFormat);
                        totalGroupe = 0;

                        // The white line splits the subtotal band from the gap that follows.
                        yPosition += (int)fontDetailsFacture.Height;
                        graphics.DrawLine(whitePen, 20, yPosition, 799, yPosition);
                    }

                    //Affiche le nom du groupe
                    yPosition += Convert.ToInt32(fontDetailsFacture.Height * 2);
                    graphics.DrawRectangle(grayBrush, new RectangleF(10, yPosition, 800, fontDetailsFacture.Height));
                    string nomGroupe = "GROUPE : " + GroupeTransaction.getNomDuGroupe(transaction.Id, detailFacture.Groupe);
                    graphics.DrawString(nomGroupe, fontDetailsFacture, blackBrush, new RectangleF(20, yPosition, page.Size.Width, fontDetailsFacture.Height));
                    yPosition += (int)fontDetailsFacture.Height;
                }

                // Product lines get their description rebuilt in the client's language, and the
                // list's own object is changed, not a copy.
                if (detailFacture.IdProduit > 0)
                    detailFacture.Description = Methodes.GetDescriptionProduit(detailFacture.IdProduit, true, detailFacture, client.LangueDuClient);

                // The three rectangles start at the current row; their heights grow below as
                // wrapping is estimated, while the description keeps this starting Y.
                rectDescriptionProduit = new RectangleF(110, yPosition, 170, fontDetailsFacture.Height);
                rectNotes = new RectangleF(125, yPosition, page.Size.Width - 200, fontNote2.Height);
                rectPiece = new RectangleF(125, yPosition, page.Size.Width - 200, fontNote2.Height);

                if (!seulementGroupes)
                {
                    // Wrapping is estimated rather than measured: 40 points of margin are added,
                    // and each 170-point excess adds a row; e.g. text 300 wide becomes 340, one
                    // pass reduces it to 170, so the description gets two rows.
                    SizeF taillePhrase = fontDetailsFacture.MeasureString(detailFacture.Description);
                    taillePhrase.Width += 40;

                    // This row is the description's first row.
                    yPosition += (int)fontDetailsFacture.Height;

                    while (taillePhrase.Width > 170)
                    {
                        yPosition += (int)fontDetailsFacture.Height;
                        taillePhrase.Width = taillePhrase.Width - 170;
                        rectDescriptionProduit.Height += fontDetailsFacture.Height;
                    }

                    // The note starts on the row after the description, and its rows step by the
                    // note font height when a parts text follows, otherwise by the larger detail
                    // font height.
                    if (detailFacture.Note != "")
                    {
                        rectNotes.Y = yPosition;

                        if (!string.IsNullOrWhiteSpace(detailFacture.Piece))
                            yPosition += (int)fontNote2.Height;
                        else
                            yPosition += (int)fontDetailsFacture.Height;

                        taillePhrase = fontNote2.MeasureString("Note : " + detailFacture.Note);

                        // Same estimate as the description, using the page width minus 200 as the
                        // wrap width.
                        while (taillePhrase.Width > page.Size.Width - 200)
                        {
                            if (!string.IsNullOrWhiteSpace(detailFacture.Piece))
                                yPosition += (int)fontNote2.Height;
                            else
                                yPosition += (int)fontDetailsFacture.Height;

                            taillePhrase.Width = taillePhrase.Width - (page.Size.Width - 200);
                            rectNotes.Height += fontNote2.Height;
                        }
                    }

                    // The parts text always steps by the detail font height and starts below any
                    // note.
                    if (detailFacture.Piece != "")
                    {
                        rectPiece.Y = yPosition;
                        yPosition += (int)fontDetailsFacture.Height;
                        taillePhrase = fontNote2.MeasureString("Pièces : " + detailFacture.Piece);

                        while (taillePhrase.Width > page.Size.Width - 200)
                        {
                            yPosition += (int)fontDetailsFacture.Height;
                            taillePhrase.Width = taillePhrase.Width - (page.Size.Width - 200);
                            rectPiece.Height += fontNote2.Height;
                        }
                    }
                }

                // Checked before anything is drawn for this line: compteur is not advanced, so
                // this same line is laid out again from the top of the following page.
                if (yPosition >= 670)
                {
                    PiedFacture(page);

                    graphics.DrawString("AUTRES PAGES...", fontDetailsFacture, blackBrush, new RectangleF(550, 915 + fontDetailsFacture.Height * 3, 220, fontDetailsFacture.Height));
                    graphics.DrawString("MORE PAGES...", fontDetailsFacture, blackBrush, new RectangleF(550, 915 + fontDetailsFacture.Height * 4, 220, fontDetailsFacture.Height));
                    hasMorePage = true;
                    return;
                }

                // Grouped lines feed the running subtotal instead of showing a sequence number;
                // ungrouped lines show it padded to two digits, e.g. 7 prints as "07".
                if (detailFacture.Groupe != 0)
                {
                    groupeEnCours = detailFacture.Groupe;
                    totalGroupe += detailFacture.Total;
                }
                else
                    graphics.DrawString(detailFacture.Sequence.ToString().PadLeft(2, '0'), fontDetailsFactureNumero, blackBrush, new RectangleF(10, rectDescriptionProduit.Y, 110, fontDetailsFactureNumero.Height));

                // The product number column is only used when the ImprimerNoFacture setting is
                // off.
                if (!Singleton.GetInstance.Parametre.ImprimerNoFacture && !seulementGroupes)
                {
                    graphics.DrawString(numeroProduit, fontNumero, blackBrush, new RectangleF(25, rectDescriptionProduit.Y, 90, fontNumero.Height));
                    
                    //Si on est un distributeur, on doit aussi afficher le numéro de distributeur
                    if (Singleton.GetInstance.Parametre.Distributeur &&
                        !string.IsNullOrWhiteSpace(numeroDistributeur))
                    {
                        // The distributor number goes on a second row under the product number, so
                        // the row position moves down one more line.
                        graphics.DrawString(numeroDistributeur, fontNumero, blackBrush, new RectangleF(25, rectDescriptionProduit.Y + fontNumero.Height, 90, fontNumero.Height));
                        yPosition += Convert.ToInt32(fontDetailsFacture.Height);
                    }
                }

                if (!string.IsNullOrWhiteSpace(detailFacture.Description) && !seulementGroupes)
                {
                    graphics.DrawString(detailFacture.Description, fontDetailsFacture, blackBrush, rectDescriptionProduit);

                    if (quantites)
                    {
                        graphics.DrawString(Methodes.DecimalToString(Convert.ToDecimal(detailFacture.QteCommande)), fontDetailsFacture, blackBrush, new RectangleF(280, rectDescriptionProduit.Y, 60, fontDetailsFacture.Height), rightFormat);
                        graphics.DrawString(Methodes.DecimalToString(Convert.ToDecimal(detailFacture.QteExpedie)), fontDetailsFacture, blackBrush, new RectangleF(340, rectDescriptionProduit.Y, 60, fontDetailsFacture.Height), rightFormat);
                        graphics.DrawString(Methodes.DecimalToString(Convert.ToDecimal(detailFacture.QteASuivre)), fontDetailsFacture, blackBrush, new RectangleF(400, rectDescriptionProduit.Y, 60, fontDetailsFacture.Height), rightFormat);
                    }
                    // Picking slips show quantities and unit but no prices.
                    if (cueillette)
                    {
                    }
                    else if (details)
                    {
                        // The discount amount is rounded to cents before being subtracted; e.g.
                        // 19.99 at 0.15 gives 2.9985, rounded to 3.00, so 16.99 prints.
                        decimal prix = detailFacture.Prix - Math.Round((detailFacture.Prix * detailFacture.EscomptePourcentage), 2, MidpointRounding.AwayFromZero);
                        graphics.DrawString(prix.ToString("C"), fontDetailsFacture, blackBrush, new RectangleF(430, rectDescriptionProduit.Y, 80, fontDetailsFacture.Height), rightFormat);

                        if (detailFacture.EscomptePourcentage > 0)
                            graphics.DrawString((detailFacture.EscomptePourcentage * 100).ToString("G29") + "%", fontDetailsFacture, blackBrush, new RectangleF(515, rectDescriptionProduit.Y, 40, fontDetailsFacture.Height), rightFormat);

                        graphics.DrawString(detailFacture.Total.ToString("C"), fontDetailsFacture, blackBrush, new RectangleF(540, rectDescriptionProduit.Y, 60, fontDetailsFacture.Height), rightFormat);
                    }

                    if (quantites || cueillette || details)
                        graphics.DrawString(Mesure.GetCodeParId(detailFacture.IdUniteMesure), fontDetailsFacture, blackBrush, new RectangleF(515, rectDescriptionProduit.Y, 30, fontDetailsFacture.Height));
                }

                // The regular price goes on the row under the line, so the row position and the
                // note and parts rectangles all move down one row to stay below it.
                if (details && detailFacture.EscomptePourcentage > 0)
                {
                    if (Langue.IsAnglais())
                    {
                        graphics.DrawString("Reg. price : ", fontNote, blackBrush, new RectangleF(400, rectDescriptionProduit.Y + fontDetailsFacture.Height, 63, fontNote.Height), rightFormat);
                    }
                    else
                    {
                        graphics.DrawString("Prix rég. : ", fontNote, blackBrush, new RectangleF(400, rectDescriptionProduit.Y + fontDetailsFacture.Height, 63, fontNote.Height), rightFormat);
                    }

                    graphics.DrawString(detailFacture.Prix.ToString("C"), fontNote, blackBrush, new RectangleF(430, rectDescriptionProduit.Y + fontDetailsFacture.Height, 80, fontNote.Height), rightFormat);
                    yPosition += (int)fontDetailsFacture.Height;
                    rectNotes.Y += fontDetailsFacture.Height;
                    rectPiece.Y += fontDetailsFacture.Height;
                }

                if (detailFacture.Note != "" && !seulementGroupes)
                {
                    graphics.DrawString("Note : " + detailFacture.Note, fontNote2, blackBrush, rectNotes);
                }
                if (detailFacture.Piece != "" && !seulementGroupes)
                {
                    graphics.DrawString("Pièces : " + detailFacture.Piece, fontNote2, blackBrush, rectPiece);
                }

                // Advanced only after the line is fully drawn, unlike the early exit above.
                compteur++;

                // Looks ahead: if fewer than three rows remain before 680, the page ends after
                // this line, and setting hasMorePage ends the loop without a return.
                if (yPosition + fontDetailsFacture.Height * 3 >= 680)
                {
                    PiedFacture(page);

                    graphics.DrawString("AUTRES PAGES...", fontDetailsFacture, blackBrush, new RectangleF(400, 695, 100, fontDetailsFacture.Height));
                    graphics.DrawString("MORE PAGES...", fontDetailsFacture, blackBrush, new RectangleF(400, 695 + fontDetailsFacture.Height, 100, fontDetailsFacture.Height));
                    hasMorePage = true;
                }
            }
        }

        /// <summary>
        /// Footer drawn on every page, between y = 670 and about y = 775, under the space that
        /// detailFacture keeps free.
        /// </summary>
        void PiedFacture(PdfPage page)
        {
            PdfGraphics graphics = page.Graphics;
            PdfStandardFont font8 = new PdfStandardFont(PdfFontFamily.TimesRoman, 8f);
            PdfStandardFont font6 = new PdfStandardFont(PdfFontFamily.TimesRoman, 6f);
            PdfSolidBrush blackBrush = new PdfSolidBrush(Color.Black);
            PdfPen solidpen = new PdfPen(blackBrush);
            solidpen.Width = 0.5f;
            graphics.DrawLine(solidpen, 340, 670, 340, 775);

            textesImpression texte = textesImpression.GetTexteDefaut();
            RichTextBox rtfBox = new RichTextBox();
            // Doubled backslashes in the stored text are collapsed to single ones before it is
            // loaded as RTF, and the control's parsed RTF is what gets rendered.
            rtfBox.Rtf = texte.Texte.Replace("\\\\", "\\");

            // The RTF is drawn as a 325 × 80 bitmap in the left footer area, left of the divider
            // at x = 340.
            PdfImage image = PdfImage.FromRtf(rtfBox.Rtf, 325, 80, PdfImageType.Bitmap);
            graphics.DrawImage(image, 10, 675);

            // Signature and date blanks go below the RTF block, followed by a bilingual line
            // confirming materials and labour.
            graphics.DrawString("SIGNATURE : __________________________________  DATE : ______________", font8, blackBrush, new RectangleF(10, 754, 540, font8.Height));
            graphics.DrawString("je confirme la conformité: matériaux et m.o./ i confirm the accordance of materials & labour".ToUpper(), font6, blackBrush, new RectangleF(10, 758 + font8.Height, 540, font8.Height));
        }
    }
}
