/*
 * Draws the fixed header of a bilingual profitability page onto a Syncfusion PDF page. The
 * top-right corner holds the title and the transaction reference, and the top-left holds the
 * active branch's logo and contact lines. Below them come the sold-to and shipped-to address
 * blocks, then a shaded band of column labels for the detail lines. Data comes from the
 * transactionEnCours field, the Singleton's active branch and parameters, and client, province and
 * telephone lookups through the Singleton's database. Every element sits at absolute point
 * coordinates, with text rows stacked in multiples of the 9-point font's height.
 */
#region Usings

using System;
using System.Collections.Generic;
using RENSATIX.Entites;
using System.Drawing;
using System.Drawing.Printing;
using RENSATIX.Comptabilite;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Tables;
using Syncfusion.Pdf;
using static RENSATIX.Entites.Parametre;

#endregion

namespace RENSATIX.Impression
{
    public partial class ImpTransaction : global::System.Drawing.Printing.PrintDocument
    {
        public partial class PDF
        {
            /// <summary>
            /// Draws the whole header in one pass with no return value. It expects
            /// transactionEnCours to be set and its IdClient to resolve to a client, because the
            /// client's members are read without a check.
            /// </summary>
            private void EnteteProfitabilite(PdfPage page)
            {
                PdfGraphics g = page.Graphics;
                PdfStandardFont fontTitre = new PdfStandardFont(PdfFontFamily.Helvetica, 9f);
                PdfStandardFont fontPanier = new PdfStandardFont(PdfFontFamily.Helvetica, 7f);
                PdfStandardFont fontBold = new PdfStandardFont(PdfFontFamily.Helvetica, 10, PdfFontStyle.Bold);
                PdfSolidBrush blackBrush = new PdfSolidBrush(System.Drawing.Color.Black);
                PdfPen blackPen = new PdfPen(blackBrush);
                blackPen.Width = 0.5f;
                PdfStringFormat formatDroite = new PdfStringFormat();
                formatDroite.Alignment = PdfTextAlignment.Right;
                PdfStringFormat formatCentre = new PdfStringFormat();
                formatCentre.Alignment = PdfTextAlignment.Center;

                // The title rows start one font height below y 10, leaving a blank row above them.
                // The reference then goes at four heights, which skips row three.
                g.DrawString("PROFITABILITÉ", fontTitre, blackBrush, new RectangleF(440f, 10 + fontTitre.Height, 200f, fontTitre.Height), formatCentre);

                g.DrawString("PROFITABILITY", fontTitre, blackBrush, new RectangleF(440f, 10 + fontTitre.Height * 2, 200f, fontTitre.Height), formatCentre);

                g.DrawString(transactionEnCours.Reference.ToString(), fontBold, blackBrush, new RectangleF(440f, 10 + fontTitre.Height * 4, 200f, fontBold.Height), formatCentre);

                string strLogo = string.Empty;
                strLogo = Singleton.GetInstance.SuccursaleActive.LogoPrincipal;

                string nomSociete = Singleton.GetInstance.SuccursaleActive.nom;
                string adresse = Singleton.GetInstance.SuccursaleActive.adresse;
                string telephoneSociete = Singleton.GetInstance.SuccursaleActive.GetTelephonePrincipal();
                string siteInternet = Singleton.GetInstance.SuccursaleActive.SiteWeb;

                // When the ImpNomSociete parameter is on, only the printed company name is taken
                // from a new InfoCompagnie. The address, phone and web site still come from the
                // active branch.
                if (Singleton.GetInstance.Parametre.ImpNomSociete)
                {
                    Parametre.InfoCompagnie infSociete = new Parametre.InfoCompagnie();
                    nomSociete = infSociete.Nom;
                }

                PdfImage image; // Image logo actif

                // LogoCompagnie holds compressed bytes; they are decompressed and turned into a
                // Bitmap by ImageConverter. A null logo, or any exception while decoding, falls
                // back to the built-in LogoRensatix resource.
                try
                {
                    if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                        image = PdfImage.FromImage(
                            (System.Drawing.Bitmap)
                                new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie)));
                    else
                    {
                        image = PdfImage.FromImage(global::RENSATIX.Properties.Resources.LogoRensatix);
                    }

                }
                catch
                {
                    image = PdfImage.FromImage(global::RENSATIX.Properties.Resources.LogoRensatix);
                }

                // The logo is stretched into a fixed 135 by 60 box whatever its proportions. The
                // four contact lines sit to its right at x 155, one font height apart.
                g.DrawImage(image, 10f, 10f, 135f, 60f);
                g.DrawString(nomSociete.ToUpper(), fontTitre, blackBrush, new RectangleF(155f, 10f, 440f, fontTitre.Height));
                g.DrawString(adresse, fontTitre, blackBrush,
                    new RectangleF(155f, 10f + fontTitre.Height, 440f, fontTitre.Height));
                g.DrawString("Téléphone/Phone : " + telephoneSociete, fontTitre, blackBrush,
                    new RectangleF(155f, 10f + fontTitre.Height * 2, 440f, fontTitre.Height));
                g.DrawString(siteInternet, fontTitre, blackBrush,
                new RectangleF(155f, 10f + fontTitre.Height * 3, 440f, fontTitre.Height));

                // Two L-shaped corner marks frame the address area from y 95 to 140, set 20 points
                // in from each edge. The right-hand pair is computed from the page width.
                g.DrawLine(blackPen, 20f, 95f, 60f, 95f);
                g.DrawLine(blackPen, 20f, 95f, 20f, 140f);

                g.DrawLine(blackPen, page.Size.Width - 60, 95f, page.Size.Width - 20, 95f);
                g.DrawLine(blackPen, page.Size.Width - 20, 95f, page.Size.Width - 20, 140f);

                RENSATIX.Comptabilite.Client cli = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transactionEnCours.IdClient);

                g.DrawString("VENDU À/SOLD TO : ", fontTitre, blackBrush, new RectangleF(35f, 102, 340f, fontTitre.Height));

                // Each of the three lines gets 45 spaces appended and is then cut to exactly 40
                // characters. A long name is truncated, and Substring never runs short. For
                // example, "Jean Tremblay" (13 characters) becomes 58 characters, then 40. The
                // rectangle is four rows tall for three lines.
                g.DrawString((cli.Prenom + " " + cli.Nom + "                                             ").Substring(0,40) + "\n" +
                             (cli.Adresse + "                                             ").Substring(0, 40) + "\n" +
                             (cli.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(cli.IdProvince) + "), " +
                              cli.CodePostal + "                                             ").Substring(0, 40),
                    fontTitre, blackBrush,
                    new Rectangle(50, Convert.ToInt32(102f + fontTitre.Height * 1), 400, Convert.ToInt32(fontTitre.Height * 4)));

                // Builds one label per phone of the client. A type outside the four cases leaves
                // its slot null. The same numeroSecondeSense flag is passed by ref to every
                // formatTelephone call, so any change one call makes is seen by the next.
                List<RENSATIX.Comptabilite.Client.Telephone> lstTel = Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(cli.IdClient);
                string[] lignes = new string[lstTel.Count];
                bool numeroSecondeSense = false;

                for (int i = 0; i < lstTel.Count; i++)
                {
                    switch (lstTel[i].TypeTelephone)
                    {
                        case TypeTelephone.fax:
                            lignes[i] = "Télécopieur/Fax : " + Methodes.formatTelephone(lstTel[i].Numero, ref numeroSecondeSense);
                            break;
                        case TypeTelephone.cellulaire:
                            lignes[i] = "Cellulaire/Mobile : " + Methodes.formatTelephone(lstTel[i].Numero, ref numeroSecondeSense);
                            break;
                        case TypeTelephone.telephone:
                            lignes[i] = "Téléphone/Phone : " + Methodes.formatTelephone(lstTel[i].Numero, ref numeroSecondeSense);
                            break;
                        case TypeTelephone.pagette:
                            lignes[i] = "Pagette/Pager : " + Methodes.formatTelephone(lstTel[i].Numero, ref numeroSecondeSense);
                            break;
                    }
                }

                // Only the first two labels are drawn, under the sold-to block at rows 4 and 5.
                // With a font height h, row i sits at 102 + h·(i+4), rounded to a whole point by
                // Convert.ToInt32.
                for (int i = 0; i < lignes.Length; i++)
                {
                    if (i > 1)
                        break;
                    g.DrawString(lignes[i], fontTitre, blackBrush,
                    new RectangleF(50f, Convert.ToInt32(102f + fontTitre.Height * (i + 4)), 340f, fontTitre.Height));
                }

                // The shipped-to block mirrors the sold-to one further right, with its label at x
                // 325 and its lines at x 340.
                g.DrawString("EXPEDIÉ À/SHIPPED TO :", fontTitre, blackBrush, new RectangleF(325f, 102, 340f, fontTitre.Height));

                //Expedié à
                if (transactionEnCours.ExpedieA1 != null)
                    g.DrawString(transactionEnCours.ExpedieA1, fontTitre, blackBrush,
                    new RectangleF(340f, Convert.ToInt32(102f + fontTitre.Height * 1), 260f, fontTitre.Height));

                // Each ExpedieA line has a fixed row from 1 to 4. A null line is simply skipped,
                // leaving a gap instead of moving the later lines up.
                if (transactionEnCours.ExpedieA2 != null)
                    g.DrawString(transactionEnCours.ExpedieA2, fontTitre, blackBrush,
                    new RectangleF(340f, Convert.ToInt32(102f + fontTitre.Height * 2), 260f, fontTitre.Height));

                if (transactionEnCours.ExpedieA3 != null)
                    g.DrawString(transactionEnCours.ExpedieA3, fontTitre, blackBrush,
                    new RectangleF(340f, Convert.ToInt32(102f + fontTitre.Height * 3), 260f, fontTitre.Height));

                if (transactionEnCours.ExpedieA4 != null)
                    g.DrawString(transactionEnCours.ExpedieA4, fontTitre, blackBrush,
                    new RectangleF(340f, Convert.ToInt32(102f + fontTitre.Height * 4), 260f, fontTitre.Height));

                // This rule separates the header from the detail band. It runs to a fixed x 799
                // rather than using page.Size.Width as the corner marks do.
                g.DrawLine(blackPen, 5f, 167f, ((float)799f), 167f);

                // The 90-degree gradient shades the 20-point-high band vertically, from white to
                // light gray. The column labels below are drawn on top of it.
                PdfLinearGradientBrush linearBrushPanier = new PdfLinearGradientBrush(new RectangleF(5f, 170f, 778f, 20f), Color.White, Color.LightGray, 90);
                g.DrawRectangle(linearBrushPanier, new RectangleF(5f, 170f, 778f, 20f));

                // Most labels are two-line pairs, with French on top and English one fontTitre
                // height lower. The larger title font's height is used, not fontPanier's.
                g.DrawString("DESCRIPTION", fontPanier, blackBrush,
                    new RectangleF(5f, 170f, 110f, fontPanier.Height));

                // With right alignment, a label's right edge is x + width. Here that gives 215,
                // and the next columns end at 260, 325, 375, 432, 483, 530, 565 and 602.
                g.DrawString("QTÉ", fontPanier, blackBrush,
                    new RectangleF(175f, 170f, 40f, fontPanier.Height), formatDroite);
                g.DrawString("QTY", fontPanier, blackBrush,
                   new RectangleF(175f, 170f + fontTitre.Height, 40f, fontPanier.Height), formatDroite);

                g.DrawString("COÛT UNIT.", fontPanier, blackBrush,
                    new RectangleF(200f, 170f, 60f, fontPanier.Height), formatDroite);
                g.DrawString("UNIT COST", fontPanier, blackBrush,
                   new RectangleF(200f, 170f + fontTitre.Height, 60f, fontPanier.Height), formatDroite);

                g.DrawString("PROVSION UNIT.", fontPanier, blackBrush,
                    new RectangleF(265f, 170f, 60f, fontPanier.Height), formatDroite);
                g.DrawString("UNIT PROVISION", fontPanier, blackBrush,
                   new RectangleF(265f, 170f + fontTitre.Height, 60f, fontPanier.Height), formatDroite);

                g.DrawString("COÛT TOTAL", fontPanier, blackBrush,
                   new RectangleF(315f, 170f, 60f, fontPanier.Height), formatDroite);
                g.DrawString("TOTAL COST", fontPanier, blackBrush,
                   new RectangleF(315f, 170f + fontTitre.Height, 60f, fontPanier.Height), formatDroite);

                g.DrawString("PRIX VENTE", fontPanier, blackBrush,
                   new RectangleF(362f, 170f, 70f, fontPanier.Height), formatDroite);
                g.DrawString("SELLING PRICE", fontPanier, blackBrush,
                   new RectangleF(362f, 170f + fontTitre.Height, 70f, fontPanier.Height), formatDroite);

                g.DrawString("PRIX TOTAL", fontPanier, blackBrush,
                   new RectangleF(413f, 170f, 70f, fontPanier.Height), formatDroite);
                g.DrawString("TOTAL PRICE", fontPanier, blackBrush,
                   new RectangleF(413f, 170f + fontTitre.Height, 70f, fontPanier.Height), formatDroite);

                // PROFIT is the one column with a single label row.
                g.DrawString("PROFIT", fontPanier, blackBrush,
                   new RectangleF(460f, 170f, 70f, fontPanier.Height), formatDroite);

                g.DrawString("MAJ.", fontPanier, blackBrush,
                   new RectangleF(515f, 170f, 50f, fontPanier.Height), formatDroite);
                g.DrawString("MARKUP", fontPanier, blackBrush,
                   new RectangleF(515f, 170f + fontTitre.Height, 50f, fontPanier.Height), formatDroite);

                g.DrawString("P. BRUTE", fontPanier, blackBrush,
                   new RectangleF(532f, 170f, 70f, fontPanier.Height), formatDroite);
                g.DrawString("GROSS P.", fontPanier, blackBrush,
                   new RectangleF(532f, 170f + fontTitre.Height, 70f, fontPanier.Height), formatDroite);
            }
        }
    }
}
