/*
 * Draws the fixed header of a transaction document onto one PDF page at absolute coordinates. It
 * shows a sold-to block, a ship-to block, a note, a three-column grid of reference fields, a
 * separator line and the bilingual column headings of the item table. Client, phone, province,
 * salesperson and payment-term data are read through the singleton database accessor. The
 * cueillette flag picks one of two heading layouts: a location column, or price, discount and
 * total columns.
 */
#region

using Google.Cloud.Storage.V1;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using Syncfusion.Drawing;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Http;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;
using Formatting = Newtonsoft.Json.Formatting;
using JsonConvert = Newtonsoft.Json.JsonConvert;
using Font = Syncfusion.Pdf.Graphics.PdfFont;
using Parametre = RENSATIX.Entites.Parametre;
using Svg;
using System.Xml;
using Microsoft.VisualBasic.PowerPacks.Printing.Compatibility.VB6;
using static RENSATIX.Entites.Singleton;

#endregion

// ReSharper disable AccessToStaticMemberViaDerivedType
// ReSharper disable ArrangeObjectCreationWhenTypeEvident
namespace RENSATIX.PDF
{
    partial class ImpTransac
    {
        private void EnteteFacture(PdfPage page, Transactionss transaction, bool cueillette)
        {
            PdfGraphics graphics = page.Graphics;
            // The 9-point font draws the address blocks. Its height is also the row step for the
            // whole grid and for the heading rows, even where the 8-point fonts do the drawing, so
            // every row advance is fonticon.Height.
            Font fonticon = new PdfStandardFont(PdfFontFamily.Helvetica, 9);
            Font font = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            Font fontbold = new PdfStandardFont(PdfFontFamily.Helvetica, 8, PdfFontStyle.Bold);
            Font fonte = new PdfStandardFont(PdfFontFamily.Helvetica, 8, PdfFontStyle.Bold | PdfFontStyle.Underline);
            PdfBrush solidBrush = new PdfSolidBrush(Color.Black);
            PdfPen pen = new PdfPen(solidBrush);
            pen.Width = 0.5f;
            // This right-aligned format is shared by the note and by the headings that sit over
            // number columns.
            PdfStringFormat format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Right;

            // The client is found by its customer number, but its phones are looked up by its
            // internal IdClient.
            Client client = GetInstance.GetDatabase.GetClient.GetClientParNumero(transaction.NoClient);
            List<Client.Telephone> lsttelephone =
                GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(client.IdClient);
            // The array has one slot per phone. A phone type that matches none of the four cases
            // leaves its slot null, and a null slot is still drawn if it falls in the first two.
            // The val flag is passed by reference, but nothing here reads it afterwards.
            string[] strPhone = new string[lsttelephone.Count];
            bool val = false;
            for (int i = 0; i < lsttelephone.Count; i++)
            {
                switch (lsttelephone[i].TypeTelephone)
                {
                    case Parametre.TypeTelephone.fax:
                        {
                            strPhone[i] = "Télécopieur/Fax : " + Methodes.formatTelephone(lsttelephone[i].Numero, ref val);
                            break;
                        }
                    case Parametre.TypeTelephone.cellulaire:
                        {
                            strPhone[i] = "Cellulaire/Mobile : " + Methodes.formatTelephone(lsttelephone[i].Numero, ref val);
                            break;
                        }
                    case Parametre.TypeTelephone.telephone:
                        {
                            strPhone[i] = "Téléphone/Phone : " + Methodes.formatTelephone(lsttelephone[i].Numero, ref val);
                            break;
                        }
                    case Parametre.TypeTelephone.pagette:
                        {
                            strPhone[i] = "Pagette/Pager : " + Methodes.formatTelephone(lsttelephone[i].Numero, ref val);
                            break;
                        }
                }
            }

            graphics.DrawString("VENDU À/SOLD TO : ", fonticon, solidBrush,
                new RectangleF(35, 102, 340, fonticon.Height));
            // Each address line has 45 spaces appended and is then cut to exactly 40 characters. A
            // 50-character name keeps only its first 40 characters, and a 10-character city is
            // padded to 40. The box is four font heights tall and starts one row below the sold-to
            // label.
            graphics.DrawString(
                (client.Prenom + " " + client.Nom + "                                             ").Substring(0, 40) +
                "\n" +
                (client.Adresse + "                                             ").Substring(0, 40) + "\n" +
                (client.Ville + " (" +
                 GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(client.IdProvince) + "), " + client.CodePostal +
                 "                                             ").Substring(0, 40),
                fonticon, solidBrush, new Rectangle(50, Convert.ToInt32(102 + (fonticon.Height * 1)), 400,
                    Convert.ToInt32(fonticon.Height * 4)));
            // At most two phones are drawn, whatever the list size. Entry i goes on row i + 4, so
            // the first two phones sit at 102 + 4h and 102 + 5h, just under the three address
            // lines.
            for (int i = 0; i < strPhone.Length; i++)
            {
                if (i > 1)
                    break;
                graphics.DrawString(strPhone[i], fonticon, solidBrush, new RectangleF(50, Convert.ToInt32(102 + (fonticon.Height * (i + 4))), 340, fonticon.Height));
            }

            // The ship-to block is a second column: the label is at x 325 and the four free-text
            // lines are at x 340, on rows 1 to 4 below y 102.
            graphics.DrawString("EXPEDIÉ À/SHIPPED TO :", fonticon, solidBrush,
                new RectangleF(325, 102, 340, fonticon.Height));
            graphics.DrawString(transaction.ExpedieA1, fonticon, solidBrush,
                new RectangleF(340, Convert.ToInt32(102 + fonticon.Height), 260, fonticon.Height));
            graphics.DrawString(transaction.ExpedieA2, fonticon, solidBrush,
                new RectangleF(340, Convert.ToInt32(102 + (fonticon.Height * 2)), 260, fonticon.Height));
            graphics.DrawString(transaction.ExpedieA3, fonticon, solidBrush,
                new RectangleF(340, Convert.ToInt32(102 + (fonticon.Height * 3)), 260, fonticon.Height));
            graphics.DrawString(transaction.ExpedieA4, fonticon, solidBrush,
                new RectangleF(340, Convert.ToInt32(102 + (fonticon.Height * 4)), 260, fonticon.Height));
            // The note is bold and underlined, right-aligned in a box running from x 150 to 20
            // points short of the page width. It is two lines tall, so longer text is clipped.
            graphics.DrawString(RENSATIX.Entites.TaxeFacture.GetNote(numero), fonte, solidBrush,
                new RectangleF(150, 62, (page.Size.Width - 20) - 150,
                               fonte.Height * 2), format);

            // The reference grid has three columns at x 30, 240 and 440, starting at y 170. Labels
            // take rows 0, 2 and 4, and their values take rows 1, 3 and 5.
            graphics.DrawString("No du client/Customer Number", fontbold, solidBrush,
                new RectangleF(30, 170, 240, fontbold.Height));

            graphics.DrawString(transaction.NoClient, font, solidBrush,
                new RectangleF(30, 170 + fonticon.Height, 240, font.Height));

            graphics.DrawString("Vendeur/Sales Person", fontbold, solidBrush,
                new RectangleF(240, 170, 240, fontbold.Height));
            // A seller id of 0 is treated as "no salesperson", and the value cell stays empty. Any
            // other id is fetched and printed by full name.
            if (transaction.IdUsagerVendeur != 0)
            {
                graphics.DrawString(
                    GetInstance.GetDatabase.GetUsager.GetUsagerParId(transaction.IdUsagerVendeur, null, null, true).NomComplet(),
                    font, solidBrush, new RectangleF(240, 170 + fonticon.Height, 240, font.Height));
            }

            graphics.DrawString("Notre TPS et TVQ/Our GST and QST", fontbold, solidBrush,
                new RectangleF(440, 170, 240, fontbold.Height));
            graphics.DrawString(Singleton.GetInstance.Parametre.NumeroTPS + " " + Singleton.GetInstance.Parametre.NumeroTVQ, font, solidBrush,
                new RectangleF(440, 170 + fonticon.Height, 240, font.Height));

            graphics.DrawString("No de commande/Order No.", fontbold, solidBrush,
                new RectangleF(30, 170 + (fonticon.Height * 2), 240, fontbold.Height));
            graphics.DrawString(transaction.CommandeClient, font, solidBrush,
                new RectangleF(30, 170 + (fonticon.Height * 3), 240, font.Height));

            graphics.DrawString("Expédié par/Picked By", fontbold, solidBrush,
                new RectangleF(240, 170 + (fonticon.Height * 2), 240, fontbold.Height));
            graphics.DrawString(transaction.ExpediePar, font, solidBrush,
                new RectangleF(240, 170 + (fonticon.Height * 3), 240, font.Height));
            graphics.DrawString("Licence R.B.Q.", fontbold, solidBrush,
                new RectangleF(440, 170 + (fonticon.Height * 2), 240, fontbold.Height));
            graphics.DrawString(Singleton.GetInstance.Parametre.LicenceRBQ, font, solidBrush,
                new RectangleF(440, 170 + (fonticon.Height * 3), 240, font.Height));

            graphics.DrawString("Date requise/Required Date", fontbold, solidBrush,
                new RectangleF(30, 170 + (fonticon.Height * 4), 240, fontbold.Height));

            // DateTime(1, 1, 1) is DateTime.MinValue, the default date, so such a required date is
            // treated as unset and nothing is printed. Other dates use the long date format of the
            // current culture.
            if (Convert.ToDateTime(transaction.DateRequise) != new DateTime(1, 1, 1))
            {
                graphics.DrawString(Convert.ToDateTime(transaction.DateRequise).ToLongDateString(), font, solidBrush,
                    new RectangleF(30, 170 + (fonticon.Height * 5), 240, font.Height));
            }

            graphics.DrawString("Notre référence/Reference No.", fontbold, solidBrush,
                new RectangleF(240, 170 + (fonticon.Height * 4), 240, fontbold.Height));
            // The reference is converted with ToString, so Reference must not be null here.
            graphics.DrawString(transaction.Reference.ToString(), font, solidBrush,
                new RectangleF(240, 170 + (fonticon.Height * 5), 240, font.Height));

            graphics.DrawString("Conditions/Terms", fontbold, solidBrush,
                new RectangleF(440, 170 + (fonticon.Height * 4), 240, fontbold.Height));
            // The terms shown are the client's own term when its id is set and the lookup finds
            // it.
            TermePaiement terme = null;
            if (client.IdTermePaiement.HasValue)
                terme = GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParId(client.IdTermePaiement.Value);

            if (terme != null)
            {
                graphics.DrawString(terme.Description, font, solidBrush,
                    new RectangleF(440, 170 + (fonticon.Height * 5), 240, font.Height));
            }
            else
            {
                // This fallback runs both when the client has no term id and when its term id
                // finds nothing. In that case the default term number from the parameters is used.
                // If that lookup also fails, the Conditions cell stays blank.
                terme = GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParNumero(GetInstance.Parametre.NoTermePaiementDefaut);
                if(terme != null)
                graphics.DrawString(terme.Description, font, solidBrush,
                    new RectangleF(440, 170 + (fonticon.Height * 5), 240, font.Height));
            }

            // The line sits at row 6 of the grid, just below the last value row, and separates the
            // reference fields from the item-table headings.
            graphics.DrawLine(pen, 21, 170 + (fonticon.Height * 6), 799, 170 + (fonticon.Height * 6));

            // Headings start at y 235. Each bilingual heading puts the French word on the first
            // row and the English word one fonticon height lower.
            graphics.DrawString("CODE", font, solidBrush, new RectangleF(25, 235, 110, font.Height));
            graphics.DrawString("DESCRIPTION", font, solidBrush, new RectangleF(110, 235, 250, font.Height));

            // The ordered, delivered and to-follow headings are right-aligned in 60-point boxes,
            // so they end at x 340, 400 and 460.
            graphics.DrawString("COMMANDÉ", font, solidBrush,
                new RectangleF(280, 235, 60, font.Height), format);
            graphics.DrawString("ORDERED", font, solidBrush,
                new RectangleF(280, 235 + fonticon.Height, 60, font.Height), format);

            graphics.DrawString("LIVRÉ", font, solidBrush,
                new RectangleF(340, 235, 60, font.Height), format);
            graphics.DrawString("DELIVERED", font, solidBrush,
                new RectangleF(340, 235 + fonticon.Height, 60, font.Height), format);

            graphics.DrawString("À SUIVRE", font, solidBrush,
                new RectangleF(400, 235, 60, font.Height), format);
            graphics.DrawString("TO FOLLOW", font, solidBrush,
                new RectangleF(400, 235 + fonticon.Height, 60, font.Height), format);
            // For a picking document (cueillette true), the unit column moves left to x 475 and a
            // 160-point location column follows at x 500. No price or total heading is drawn.
            if (cueillette)
            {

                graphics.DrawString("UM", font, solidBrush, new RectangleF(475, 235, 40, font.Height));
                graphics.DrawString("MU", font, solidBrush, new RectangleF(475, 235 + fonticon.Height, 40, font.Height));

                graphics.DrawString("LOCALISATION", font, solidBrush, new RectangleF(500, 235, 160, font.Height));
                graphics.DrawString("LOCATION", font, solidBrush,
                    new RectangleF(500, 235 + fonticon.Height, 160, font.Height));
            }
            else
            {
                // In the priced layout the unit heading sits at x 515, to the right of the
                // unit-price box, which ends at x 510.
                graphics.DrawString("UM", font, solidBrush, new RectangleF(515, 235, 40, font.Height));
                graphics.DrawString("MU", font, solidBrush, new RectangleF(515, 235 + fonticon.Height, 40, font.Height));

                graphics.DrawString("PRIX UNITÉ", font, solidBrush,
                    new RectangleF(430, 235, 80, font.Height), format);
                graphics.DrawString("UNIT PRICE", font, solidBrush,
                    new RectangleF(430, 235 + fonticon.Height, 80, font.Height), format);

                // The discount heading gets a 20-point right-aligned box from x 535 to 555. The
                // total heading is right-aligned in the box from x 540 to 600, so both end near
                // the right edge of their boxes.
                graphics.DrawString("ESC", font, solidBrush,
                    new RectangleF(535, 235, 20, font.Height), format);
                graphics.DrawString("DIS", font, solidBrush,
                    new RectangleF(535, 235 + fonticon.Height, 20, font.Height), format);

                graphics.DrawString("TOTAL", font, solidBrush,
                    new RectangleF(540, 235, 60, font.Height), format);
                graphics.DrawString("TOTAL", font, solidBrush,
                    new RectangleF(540, 235 + fonticon.Height, 60, font.Height), format);
            }
        }
    }
}
