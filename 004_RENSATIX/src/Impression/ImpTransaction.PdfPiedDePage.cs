/*
 * Draws the footer block of an invoice PDF page. The block holds a conditions-of-sale picture
 * rendered from a stored report layout, then either a captured signature with its date or blank
 * signature and date lines, then a fine-print row, separator lines, the page number and the
 * printing user. When the distributor module is active, it also draws a transport agreement line.
 * Database reads go through the supplied MySqlCommand. The method relies on the enclosing class
 * fields idConditionVenteUtilise, transactionEnCours and page being set before it runs.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using RENSATIX.Entites;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using Syncfusion.Pdf.Graphics;
using Face = Syncfusion.Pdf.Graphics.PdfFont;
using Brush = Syncfusion.Pdf.Graphics.PdfBrush;
using MySqlConnector;

using Font = System.Drawing.Font;
using Image = System.Drawing.Image;


namespace RENSATIX.Impression
{
    public partial class ImpTransaction : PrintDocument
    {
        public partial class PDF
        {
            private void PiedDePage(PdfPage page, MySqlCommand commande)
            {


                PdfGraphics graphics = page.Graphics;
                PdfStandardFont font = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
                PdfStandardFont fontFootPrint = new PdfStandardFont(PdfFontFamily.Helvetica, 5, PdfFontStyle.Italic);
                PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
                PdfPen pen = new PdfPen(brush);
                pen.Width = 0.5F;
                PdfStringFormat format = new PdfStringFormat();
                // This right alignment is passed only to the page-number and printed-by strings;
                // every other string uses the default alignment.
                format.Alignment = PdfTextAlignment.Right;


                // Conditions de vente
                if (idConditionVenteUtilise > 0)
                {

                    // The template is looked up by the selected conditions id, and its Fichier
                    // bytes hold the XML layout loaded below.
                    RENSATIX.Comptabilite.Template template = Singleton.GetInstance.GetDatabase2.GetTemplate.GetTemplate(commande, idConditionVenteUtilise);

                    RENSATIX.Comptabilite.XtraRapportFacturation.XtraConditionsDeVente etat = new RENSATIX.Comptabilite.XtraRapportFacturation.XtraConditionsDeVente(false);

                    // Charger le fichier XML dans un Stream
                    using (Stream stream = new MemoryStream(template.Fichier))
                    {
                        //Charger le layout dans le rapport
                        etat.LoadLayoutFromXml(stream, false);
                        using (var ms = new MemoryStream())
                        {
                            /*  Convert to image*/
                            DevExpress.XtraPrinting.ImageExportOptions options = new DevExpress.XtraPrinting.ImageExportOptions();
                            // The report is rasterised at 400 dpi and then shrunk into a 335 by 85
                            // box, which keeps the text legible.
                            options.Resolution = 400;
                            etat.ExportToImage(ms, options);
                            PdfImage image = PdfImage.FromStream(ms);
                            if (image != null)
                            {
                                // The box spans x 10 to 345 and y 672 to 757, starting just under
                                // the horizontal rule at 670 and left of the vertical rule at 340.
                                graphics.DrawImage(image, 10, 672, 335, 85);
                            }

                        }
                    }
                }

      

                string signature = string.Empty;
                string format_date = string.Empty;
                if (transactionEnCours != null)
                {
                    // Element 0 holds the stored signature and element 1 the preformatted date.
                    // Convert.ToString turns null or DBNull into an empty string, so a missing
                    // signature falls through to the blank-line branch.
                    object[] result = Singleton.GetInstance.GetDatabase2.GetFacturation.GetSignatureTransactionParIdTransaction(commande, transactionEnCours.IdTransaction); //Recupere signature
                    signature = Convert.ToString(result[0]);
                    format_date = Convert.ToString(result[1]);
                }

                if (!String.IsNullOrWhiteSpace(signature))
                {
                    // The System.Drawing image is disposed once it has been converted and drawn
                    // onto the page.
                    using (Image imgsig = GetSignaturePNG(signature))
                    {
                        graphics.DrawString("SIGNATURE : ", font, brush, new RectangleF(10, 765, 95, font.Height));
                        // The signature is squeezed to the height of one text line, between the
                        // label at x 10 and the date at x 265.
                        graphics.DrawImage(PdfImage.FromImage(imgsig), new RectangleF(70, 765, 190, font.Height));
                        graphics.DrawString("DATE : " + format_date, font, brush, new RectangleF(265, 765, 255, font.Height));
                    }
                }
                else
                {
                    // This branch runs when there is no current transaction or no stored
                    // signature.
                    graphics.DrawString("SIGNATURE : __________________________________  DATE : ________________________", font, brush, new RectangleF(10, 765, 540, font.Height));
                }



                //Fine print -- ligne du bas toujours présente
                graphics.DrawString(Methodes.ReportFooterFinePrints(), fontFootPrint, brush, new RectangleF(17, page.Size.Height - 17, 600, fontFootPrint.Height));


                // ----------------- Totaux---------------------Fait via les autres fonctions --------------------
                graphics.DrawLine(pen, 10, 670, 800, 670);
                // This vertical rule runs from 670 to 775 and splits the left block (conditions
                // and signature) from the totals area.
                graphics.DrawLine(pen, 340, 670, 340, 775);

                // Page présente perpétuellement
                graphics.DrawString(string.Format("Page : {0}", this.page.ToString()), fontFootPrint, brush, new RectangleF(0, page.Size.Height - 17, page.Size.Width - 205, fontFootPrint.Height), format);


                //Imprime par : NOM Prenom
                if (RENSATIX.Langue.IsAnglais())
                    graphics.DrawString(string.Format("Printed by : {0} {1}", Auth.Usager.Prenom, Auth.Usager.Nom), fontFootPrint, brush, new RectangleF(0, page.Size.Height - 17, page.Size.Width - 20, fontFootPrint.Height), format);
                else
                    graphics.DrawString(string.Format("Imprimé par : {0} {1}", Auth.Usager.Prenom, Auth.Usager.Nom), fontFootPrint, brush, new RectangleF(0, page.Size.Height - 17, page.Size.Width - 20, fontFootPrint.Height), format);




                // Nothing is drawn here unless the module is active and a transaction is loaded. A
                // null transport also draws nothing.
                if (Singleton.GetInstance.GetModuleDistributeurActif && transactionEnCours != null)// Module distributeur agence
                {
                    Entites.Transaction.Transport transport = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransportPourAffichage(commande, transactionEnCours.IdTransaction);
                    if (transport != null)
                        graphics.DrawString(RENSATIX.Langue.IsAnglais() ? "Transport Agreement : " + transport.FrequenceAn : "Entente de transport : " + transport.FrequenceFr, font, brush, new RectangleF(10F, 660, page.Size.Width - 205, font.Height)); // -205 pour recul apres avoir ajouter le enreg loterie
                }
            }

            private void calculerTotauxVieux(PdfPage page)
            {
            }

        }// Fin classe Pdf 
    }
}
