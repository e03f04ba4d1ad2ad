/*
 * Draws the approved-work report for the current transaction onto Syncfusion PDF pages.
 * EnteteTravauxApprouves paints the top of a page: title, sold-to client details fetched from the
 * database, ship-to lines, page and print date, a coloured column band, and optional folder
 * fields. DetailTravauxApprouves then prints rows from lstTravauxApprouve, starting at index
 * compteur. It stops when the list runs out or when it sets hasMorePage because the page is nearly
 * full. That leaves compteur on the next unprinted row, so the two methods share that state with
 * the rest of the class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;

namespace RENSATIX.PDF
{
    internal partial class ImpTransac
    {
        /// <summary>
        /// Each of the five string parameters is optional. When it is not null or whitespace it
        /// prints at x=500 on its own fixed line below y=27, so a skipped one leaves a blank line
        /// rather than moving the later ones up.
        /// </summary>
        private void EnteteTravauxApprouves(Syncfusion.Pdf.PdfPage page, string insDossier, string produit, string fournisseurService, string dateAppro, string periode)
        {
            Syncfusion.Pdf.Graphics.PdfGraphics g = page.Graphics;
            Syncfusion.Pdf.Graphics.PdfStandardFont titreFont = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.TimesRoman, 14);
            // statFont.Height is the line unit for the whole header: each header row sits at 27 +
            // statFont.Height * n.
            Syncfusion.Pdf.Graphics.PdfStandardFont statFont = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.TimesRoman, 8);
            Syncfusion.Pdf.Graphics.PdfStandardFont miniFont = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.TimesRoman, 7, Syncfusion.Pdf.Graphics.PdfFontStyle.Italic);

            Syncfusion.Pdf.Graphics.PdfSolidBrush blackBrush = new Syncfusion.Pdf.Graphics.PdfSolidBrush(new Syncfusion.Pdf.Graphics.PdfColor(Color.Black));
            // Despite its name, this brush is SteelBlue; it paints the column band drawn further
            // down, with white text on top.
            Syncfusion.Pdf.Graphics.PdfSolidBrush greyBrush = new Syncfusion.Pdf.Graphics.PdfSolidBrush(new Syncfusion.Pdf.Graphics.PdfColor(Color.SteelBlue));
            Syncfusion.Pdf.Graphics.PdfSolidBrush whiteBrush = new Syncfusion.Pdf.Graphics.PdfSolidBrush(new Syncfusion.Pdf.Graphics.PdfColor(Color.White));

            Syncfusion.Pdf.Graphics.PdfStringFormat justifyFormat = new Syncfusion.Pdf.Graphics.PdfStringFormat();
            // Centred over a rectangle as wide as the page, so the title is horizontally centred
            // at the very top.
            justifyFormat.Alignment = Syncfusion.Pdf.Graphics.PdfTextAlignment.Center;

            if (Langue.IsAnglais())
                g.DrawString(string.Format("APPROUVED WORK - {0}", transaction.Reference), titreFont, blackBrush, new RectangleF(0, 00, page.Size.Width, titreFont.Height), justifyFormat);
            else
                g.DrawString(string.Format("TRAVAUX APPROUVÉS - {0}", transaction.Reference), titreFont, blackBrush, new RectangleF(0, 00, page.Size.Width, titreFont.Height), justifyFormat);

            // The client comes from transaction.IdClient, and that client's phone list is loaded
            // next.
            Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient);
            List<Comptabilite.Client.Telephone> lstTelephone = Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(client.IdClient);
            // The array has one slot per phone. A phone whose type matches no case below keeps a
            // null slot.
            string[] strTelephone = new string[lstTelephone.Count];
            // The same variable is passed by ref to every formatTelephone call, so any value one
            // call writes is what the next call receives.
            bool toutesLesParties = false;
            for (int i = 0; i < lstTelephone.Count; i++)
            {
                switch (lstTelephone[i].TypeTelephone)
                {
                    case Parametre.TypeTelephone.fax:
                        strTelephone[i] = string.Format("Télécopieur/Fax : {0}", Methodes.formatTelephone(lstTelephone[i].Numero, ref toutesLesParties)); break;
                    case Parametre.TypeTelephone.cellulaire:
                        strTelephone[i] = string.Format("Cellulaire/Mobile : {0}", Methodes.formatTelephone(lstTelephone[i].Numero, ref toutesLesParties)); break;
                    case Parametre.TypeTelephone.telephone:
                        strTelephone[i] = string.Format("Téléphone/Phone : {0}", Methodes.formatTelephone(lstTelephone[i].Numero, ref toutesLesParties)); break;
                    case Parametre.TypeTelephone.pagette:
                        strTelephone[i] = string.Format("Pagette/Pager : {0}", Methodes.formatTelephone(lstTelephone[i].Numero, ref toutesLesParties)); break;
                    default: break;
                }
            }

            g.DrawString("VENDU À/SOLD TO : ", statFont, blackBrush, new RectangleF(35, 27, 340, statFont.Height));
            // Each of the three lines is padded with spaces and then cut to exactly 40 characters.
            // For example, a 52-character address prints only its first 40 characters. The block
            // starts one line below the "SOLD TO" label.
            g.DrawString(((client.Prenom + " " + client.Nom + "                                             ").Substring(0, 40) + "\n" +
                         (client.Adresse + "                                             ").Substring(0, 40) + "\n" +
                         (client.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(client.IdProvince, null, null) + "), " + client.CodePostal + "                                             ").Substring(0, 40)), statFont, blackBrush, new Rectangle(50, Convert.ToInt32(27 + (statFont.Height * 1)), 400, Convert.ToInt32(statFont.Height * 4)));
            for (int i = 0; i < strTelephone.Length; i++)
            {
                if (i > 1) break;
                g.DrawString(strTelephone[i], statFont, blackBrush, new RectangleF(50, Convert.ToInt32(27 + (statFont.Height * (i + 4))), 340, statFont.Height));
            }
            g.DrawString("EXPEDIÉ À/SHIPPED TO :", statFont, blackBrush, new RectangleF(325, 27, 340, statFont.Height));
            // Each ship-to line has a fixed row from 1 to 4, so a null line leaves its row empty.
            if (transaction.ExpedieA1 != null) g.DrawString(transaction.ExpedieA1, statFont, blackBrush, new RectangleF(340, Convert.ToInt32(27 + (statFont.Height * 1)), 260, statFont.Height));
            if (transaction.ExpedieA2 != null) g.DrawString(transaction.ExpedieA2, statFont, blackBrush, new RectangleF(340, Convert.ToInt32(27 + (statFont.Height * 2)), 260, statFont.Height));
            if (transaction.ExpedieA3 != null) g.DrawString(transaction.ExpedieA3, statFont, blackBrush, new RectangleF(340, Convert.ToInt32(27 + (statFont.Height * 3)), 260, statFont.Height));
            if (transaction.ExpedieA4 != null) g.DrawString(transaction.ExpedieA4, statFont, blackBrush, new RectangleF(340, Convert.ToInt32(27 + (statFont.Height * 4)), 260, statFont.Height));

            // this.page is the class's page-number field, not the PdfPage parameter of the same
            // name that shadows it here.
            g.DrawString("Page : " + this.page.ToString(), miniFont, blackBrush, new RectangleF(10, 97, 60, miniFont.Height));
            if (Langue.IsAnglais())
                g.DrawString("Printed : " + DateTime.Now.ToLongDateString(), miniFont, blackBrush, new RectangleF(80, 97, 200, miniFont.Height));
            else
                g.DrawString("Imprimé le : " + DateTime.Now.ToLongDateString(), miniFont, blackBrush, new RectangleF(80, 97, 200, miniFont.Height));

            // The band runs from y=105 to y=134 across the full width. Each column title has its
            // French label on the first row (y=110) and its English label one line below.
            g.DrawRectangle(greyBrush, new RectangleF(0, 105, page.Size.Width, 29));
            g.DrawString("COMMANDE F.S.", statFont, whiteBrush, new RectangleF(2, 110, 300, statFont.Height));
            g.DrawString("S.P. WORK ORDER", statFont, whiteBrush, new RectangleF(2, 110 + statFont.Height, 200, statFont.Height));
            g.DrawString("F.S.", statFont, whiteBrush, new RectangleF(90, 110, 100, statFont.Height));
            g.DrawString("S.P.", statFont, whiteBrush, new RectangleF(90, 110 + statFont.Height, 100, statFont.Height));
            g.DrawString("RBQ", statFont, whiteBrush, new RectangleF(200, 110, 300, statFont.Height));
            g.DrawString("RBQ", statFont, whiteBrush, new RectangleF(200, 110 + statFont.Height, 200, statFont.Height));
            g.DrawString("PÉRIODE TRAVAUX", statFont, whiteBrush, new RectangleF(295, 110, 100, statFont.Height));
            g.DrawString("WORK PERIOD", statFont, whiteBrush, new RectangleF(295, 110 + statFont.Height, 100, statFont.Height));
            g.DrawString("DESCRIPTION", statFont, whiteBrush, new RectangleF(380, 110, 100, statFont.Height));
            g.DrawString("COMMENTAIRE/COMMENT", statFont, whiteBrush, new RectangleF(380, 110 + statFont.Height, 120, statFont.Height));
            // The quantity, cost, approved and balance headings sit above right-aligned value
            // boxes in DetailTravauxApprouves whose right edges are 635, 675, 730 and 780.
            g.DrawString("QUANTITÉ", statFont, whiteBrush, new RectangleF(595, 110, 100, statFont.Height));
            g.DrawString("QUANTITY", statFont, whiteBrush, new RectangleF(595, 110 + statFont.Height, 100, statFont.Height));
            g.DrawString("COÛT", statFont, whiteBrush, new RectangleF(650, 110, 100, statFont.Height));
            g.DrawString("COST", statFont, whiteBrush, new RectangleF(650, 110 + statFont.Height, 100, statFont.Height));
            g.DrawString("APPROUVÉ", statFont, whiteBrush, new RectangleF(685, 110, 100, statFont.Height));
            g.DrawString("APPROVED", statFont, whiteBrush, new RectangleF(685, 110 + statFont.Height, 100, statFont.Height));
            g.DrawString("BALANCE", statFont, whiteBrush, new RectangleF(740, 110, 100, statFont.Height));

            if (!string.IsNullOrWhiteSpace(insDossier))
            {
                g.DrawString(insDossier, statFont, blackBrush, new RectangleF(500, 27, 500, statFont.Height));
            }

            if (!string.IsNullOrWhiteSpace(produit))
            {
                g.DrawString(produit, statFont, blackBrush, new RectangleF(500, 27 + statFont.Height, 500, statFont.Height));
            }

            if (!string.IsNullOrWhiteSpace(fournisseurService))
            {
                g.DrawString(fournisseurService, statFont, blackBrush, new RectangleF(500, 27 + statFont.Height * 2, 500, statFont.Height));
            }

            if (!string.IsNullOrWhiteSpace(dateAppro))
            {
                // The label and the date are upper-cased together.
                if (Langue.IsAnglais())
                    g.DrawString(string.Format("Date of approval : {0}", dateAppro).ToUpper(), statFont, blackBrush, new RectangleF(500, 27 + statFont.Height * 3, 500, statFont.Height));
                else
                    g.DrawString(string.Format("Date d'approbation : {0}", dateAppro).ToUpper(), statFont, blackBrush, new RectangleF(500, 27 + statFont.Height * 3, 500, statFont.Height));
            }

            if (!string.IsNullOrWhiteSpace(periode))
            {
                if (Langue.IsAnglais())
                    g.DrawString(string.Format("Work period : {0}", periode).ToUpper(), statFont, blackBrush, new RectangleF(500, 27 + statFont.Height * 4, 500, statFont.Height));
                else
                    g.DrawString(string.Format("Période des travaux : {0}", periode).ToUpper(), statFont, blackBrush, new RectangleF(500, 27 + statFont.Height * 4, 500, statFont.Height));
            }
        }

        /// <summary>
        /// Lays out rows from y=140 downward, and each row's TypeDeLigne picks its layout: a bold
        /// title, a detail line with every column, or a total. The float position is the running
        /// vertical cursor. Each branch moves it by the number of lines its text is estimated to
        /// take.
        /// </summary>
        private void DetailTravauxApprouves(Syncfusion.Pdf.PdfPage page)
        {
            Syncfusion.Pdf.Graphics.PdfGraphics g = page.Graphics;
            Syncfusion.Pdf.Graphics.PdfStandardFont statFont = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.TimesRoman, 8);
            Syncfusion.Pdf.Graphics.PdfStandardFont boldFont = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.TimesRoman, 9, Syncfusion.Pdf.Graphics.PdfFontStyle.Bold);

            Syncfusion.Pdf.Graphics.PdfSolidBrush blackBrush = new Syncfusion.Pdf.Graphics.PdfSolidBrush(new Syncfusion.Pdf.Graphics.PdfColor(Color.Black));
            Syncfusion.Pdf.Graphics.PdfSolidBrush greyBrush = new Syncfusion.Pdf.Graphics.PdfSolidBrush(new Syncfusion.Pdf.Graphics.PdfColor(Color.LightGray));

            Syncfusion.Pdf.Graphics.PdfPen pen = new Syncfusion.Pdf.Graphics.PdfPen(new Syncfusion.Pdf.Graphics.PdfColor(Color.Black));

            Syncfusion.Pdf.Graphics.PdfStringFormat rightAlignFormat = new Syncfusion.Pdf.Graphics.PdfStringFormat();
            rightAlignFormat.Alignment = Syncfusion.Pdf.Graphics.PdfTextAlignment.Right;

            // Starts at 140, just below the header band, which ends at 134.
            float position = 140;

            while (!hasMorePage)
            {
                // This is the normal exit once every row has been drawn; the loop condition
                // handles the page-full exit.
                if (compteur >= lstTravauxApprouve.Count) return;

                RENSATIX.Entites.Transaction.ControleIns.Approuve approuve = lstTravauxApprouve[compteur];
                if (approuve.TypeDeLigne == RENSATIX.Entites.Transaction.ControleIns.Approuve.TypeLigne.titre)
                {
                    RectangleF rectDescription = new RectangleF(380, position, 210, boldFont.Height);
                    // Estimates how many lines the title wraps to: measured single-line width plus
                    // 40, one extra line per 210 points beyond the first. For example, a width of
                    // 400 becomes 440, then 230 after one extra line, then 20, so the title takes
                    // 2 lines.
                    SizeF taille = boldFont.MeasureString(approuve.Description);
                    taille.Width += 40;
                    while (taille.Width > 210)
                    {
                        position += boldFont.Height;
                        taille.Width -= 210;
                        rectDescription.Height += boldFont.Height;
                    }
                    // When the title fits on one line, the cursor moves past it here, because the
                    // loop above did not move it.
                    if (rectDescription.Height == boldFont.Height) position += boldFont.Height;
                    RectangleF rectCommentaire = new RectangleF(380, position, 210, statFont.Height);
                    taille = statFont.MeasureString(approuve.Commentaire);
                    // The comment gets the same wrap estimate without the 40-point allowance.
                    while (taille.Width > 210)
                    {
                        position += statFont.Height;
                        taille.Width -= 210;
                        rectCommentaire.Height += statFont.Height;
                    }
                    g.DrawString(approuve.Description, boldFont, blackBrush, rectDescription);
                    g.DrawString(approuve.Commentaire, statFont, blackBrush, rectCommentaire);
                }
                else if (approuve.TypeDeLigne == RENSATIX.Entites.Transaction.ControleIns.Approuve.TypeLigne.detail)
                {
                    // hauteurRect keeps the row's top, so every column and the shading line up
                    // even after position moves for wrapping.
                    float hauteurRect = position;
                    RectangleF rectDescription = new RectangleF(380, position, 210, statFont.Height);
                    SizeF taille = statFont.MeasureString(approuve.Description);
                    taille.Width += 40;
                    while (taille.Width > 210)
                    {
                        position += statFont.Height;
                        taille.Width -= 210;
                        rectDescription.Height += statFont.Height;
                    }
                    if (rectDescription.Height == statFont.Height) position += statFont.Height;
                    // Unlike the title branch, the comment box starts one extra line below the
                    // cursor.
                    RectangleF rectCommentaire = new RectangleF(380, position + statFont.Height, 210, statFont.Height);
                    taille = statFont.MeasureString(approuve.Commentaire);
                    while (taille.Width > 210)
                    {
                        position += statFont.Height;
                        taille.Width -= 210;
                        rectCommentaire.Height += statFont.Height;
                    }

                    // Shading depends on the list index, so title and total rows also count toward
                    // the alternation. Detail rows at odd indexes get a light-gray background as
                    // tall as the description and comment boxes together.
                    if (compteur % 2 > 0)
                        g.DrawRectangle(greyBrush, new RectangleF(0, hauteurRect, page.Size.Width, rectDescription.Height + rectCommentaire.Height));
                    g.DrawString(approuve.NumeroCommandeFS, statFont, blackBrush, new RectangleF(2, hauteurRect, 85, statFont.Height));
                    g.DrawString(approuve.FournisseurService, statFont, blackBrush, new RectangleF(90, hauteurRect, 105, statFont.Height * 2));
                    g.DrawString(approuve.RBQ, statFont, blackBrush, new RectangleF(200, hauteurRect, 200, statFont.Height));
                    string dates = string.Empty;
                    // DateTime(1,1,1) is the default DateTime and is treated as unset. With both
                    // dates set the column shows "start - end"; with only one, "..." stands for
                    // the other; with neither, it stays empty.
                    if ((approuve.DebutTravaux.Date != new System.DateTime(1, 1, 1).Date) && (approuve.FinTravaux.Date != new System.DateTime(1, 1, 1).Date)) dates = string.Format("{0} - {1}", approuve.DebutTravaux.ToShortDateString(), approuve.FinTravaux.ToShortDateString());
                    else if (approuve.DebutTravaux.Date != new System.DateTime(1, 1, 1).Date) dates = string.Format("{0} - ...", approuve.DebutTravaux.ToShortDateString());
                    else if (approuve.FinTravaux.Date != new System.DateTime(1, 1, 1).Date) dates = string.Format("... - {0}", approuve.FinTravaux.ToShortDateString());
                    g.DrawString(dates, statFont, blackBrush, new RectangleF(295, hauteurRect, 80, statFont.Height * 2));
                    g.DrawString(approuve.Description, statFont, blackBrush, rectDescription);
                    g.DrawString(approuve.Commentaire, statFont, blackBrush, rectCommentaire);
                    // Quantity and unit are right-aligned in a box ending at x=635, under the
                    // quantity heading.
                    g.DrawString(string.Format("{0} {1}", Methodes.DecimalToString(approuve.Quantite), approuve.UM), statFont, blackBrush, new RectangleF(535, hauteurRect, 100, statFont.Height), rightAlignFormat);
                    g.DrawString(approuve.Prix.ToString("C"), statFont, blackBrush, new RectangleF(575, hauteurRect, 100, statFont.Height), rightAlignFormat);
                    // The amount is Quantite × Prix rounded to 2 decimals with midpoints away from
                    // zero. For example, 3 × 0.125 = 0.375 gives 0.38. It is formatted as currency
                    // in the current culture.
                    g.DrawString(Math.Round((approuve.Quantite * approuve.Prix), 2, MidpointRounding.AwayFromZero).ToString("C"), statFont, blackBrush, new RectangleF(630, hauteurRect, 100, statFont.Height), rightAlignFormat);
                    // Rows whose description and comment together take more than two lines get one
                    // more line of spacing.
                    if ((rectDescription.Height + rectCommentaire.Height) > statFont.Height * 2) position += statFont.Height;
                }
                else if (approuve.TypeDeLigne == RENSATIX.Entites.Transaction.ControleIns.Approuve.TypeLigne.total)
                {
                    // A total row prints Prix in the amount column and Balance one bold line lower
                    // under the balance column. It then draws a rule two bold lines below the
                    // cursor and adds one extra line of spacing.
                    g.DrawString(approuve.Prix.ToString("C"), boldFont, blackBrush, new RectangleF(630, position, 100, boldFont.Height), rightAlignFormat);
                    g.DrawString(approuve.Balance.ToString("C"), boldFont, blackBrush, new RectangleF(680, position + boldFont.Height, 100, boldFont.Height), rightAlignFormat);
                    g.DrawLine(pen, 2, position + boldFont.Height * 2, page.Size.Width, position + boldFont.Height * 2);
                    position += statFont.Height;
                }
                // Every row, whatever its type, is followed by two more lines of spacing before
                // the next row.
                position += statFont.Height * 2;
                compteur++;
                // A page break is flagged only when the cursor is within 40 points of the page
                // bottom and rows remain. If the last row fills the page, the next pass returns at
                // the end-of-list check instead.
                if ((position >= page.Size.Height - 40) && (compteur < lstTravauxApprouve.Count)) hasMorePage = true;
            }
        }

    }
}
