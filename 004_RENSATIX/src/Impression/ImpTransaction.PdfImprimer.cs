/*
 * Renders Syncfusion PDF documents for transactions and profitability reports, and converts a
 * jSignature base30 signature into a bitmap. Both printing methods create a Letter document with
 * 5-point margins and add pages in a loop driven by the shared hasMorePage flag, incrementing the
 * shared page counter for each page. The transaction method finds the client through whichever of
 * transactionEnCours, inscriptionEnCours or multiTransaction is set. Each page is then either a
 * conditions-of-sale verso image or the header and detail, with a watermark when idFacture is -5.
 */
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Comptabilite.XtraRapportFacturation;
using RENSATIX.Entites;
using Transaction = RENSATIX.Entites.Transaction;
using Image = System.Drawing.Image;

namespace RENSATIX.Impression
{
    public partial class ImpTransaction : System.Drawing.Printing.PrintDocument
    {
        public partial class PDF
        {
            public PdfDocument ImprimerTransaction(MySqlCommand commande, List<Entites.EntentePrixClient.Client> ententes_produit, List<Entites.EntentePrixClient.Categorie> ententes_categorie)
            {
                PdfDocument pdfDoc = new PdfDocument();

                pdfDoc.PageSettings.Size = PdfPageSize.Letter;
                pdfDoc.PageSettings.Margins.All = 5;


                // The fields are checked in this order and the first non-null one supplies the
                // client id; client stays null when none is set.
                RENSATIX.Comptabilite.Client client = null;


                if (transactionEnCours != null)
                    client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transactionEnCours.IdClient);
                else if (inscriptionEnCours != null)
                    client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, inscriptionEnCours.IdClient);
                else if (multiTransaction != null)
                    client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, multiTransaction.IdClient);

                // The flag is set only to enter the loop and is cleared at the start of each pass,
                // so another page is added only if something during the pass sets it back to true.
                hasMorePage = true;
                while (hasMorePage)
                {
                    hasMorePage = false;
                    // The page field is not reset here, so numbering continues from whatever value
                    // it held before this call.
                    this.page++;
                    PdfPage page = pdfDoc.Pages.Add();

                    // A verso page is drawn only when it is requested and a positive template id
                    // is available; otherwise the page gets the header and detail.
                    if (ImprimerVerso && idConditionVenteVersoUtilise > 0)
                    {
                        Template template = Singleton.GetInstance.GetDatabase2.GetTemplate.GetTemplate(commande, idConditionVenteVersoUtilise);
                        XtraConditionsDeVenteVerso condition = new XtraConditionsDeVenteVerso(false);
                        using (MemoryStream ms = new MemoryStream(template.Fichier))
                        {
                            condition.LoadLayoutFromXml(ms, false);
                            using (MemoryStream image = new MemoryStream())
                            {
                                DevExpress.XtraPrinting.ImageExportOptions opt = new DevExpress.XtraPrinting.ImageExportOptions();
                                // The layout is rasterized at 400 dpi so the image stays sharp
                                // when stretched over a whole Letter page.
                                opt.Resolution = 400;
                                condition.ExportToImage(image, opt);

                                PdfImage graphiccod = PdfImage.FromStream(image);

                                if (graphiccod != null)
                                {
                                    // The image is drawn from (5,5) and stretched to the page size
                                    // minus 15 in each dimension, ignoring its own aspect ratio.
                                    page.Graphics.DrawImage(graphiccod, 5, 5, page.Size.Width - 15, page.Size.Height - 15);
                                }
                            }
                        }
                        // Clearing the flag makes any later pass in this loop take the header and
                        // detail branch.
                        ImprimerVerso = false;
                    }
                    else
                    {
                        Entete(page, commande, client);
                        Detail(page, commande, client, ententes_produit, ententes_categorie);

                        // Drawn after Entete and Detail, so the semi-transparent text lies over
                        // the page content.
                        if (idFacture == -5)
                        {
                            PdfGraphics g = page.Graphics;
                            g.SetTransparency(0.25f);

                            // The rotation applies to the page graphics, so the point (-300, 450)
                            // is in rotated coordinates.
                            g.RotateTransform(-50.0f);
                            g.DrawString(client.LangueDuClient == Parametre.Langue.anglais ? "PRO FORMA" : "PROFORMA", new PdfStandardFont(PdfFontFamily.Helvetica, 76), PdfPens.Red, PdfBrushes.Red, new PointF(-300, 450));
                        }
                    }
                }

                return pdfDoc;
            }


            public PdfDocument ImprimerProfitabilite(Transaction transac, List<Transaction.ProfitabiliteDetail> lstProf, bool profitSurProv, frmProfitabilite frm)
            {
                // The page methods receive only the page, so the arguments are stored in fields
                // before the loop starts.
                transactionEnCours = transac;
                lstProfitabilite = lstProf;
                this.profitSurProv = profitSurProv;
                frmProfitabilite = frm;
                PdfDocument pdfDoc = new PdfDocument();

                pdfDoc.PageSettings.Size = PdfPageSize.Letter;
                pdfDoc.PageSettings.Margins.All = 5;

                hasMorePage = true;
                while (hasMorePage)
                {
                    hasMorePage = false;
                    this.page++;
                    PdfPage page = pdfDoc.Pages.Add();

                    EnteteProfitabilite(page);
                    DetailProfitabilite(page);
                }

                return pdfDoc;
            }

            // Returns a Bitmap of a signature
            private Image GetSignaturePNG(string sigBase30)
            {
                // The base30 text becomes stroke arrays, then SVG markup, then an SVG document
                // rendered to a bitmap and round-tripped through PNG.
                jSignature.Tools.Base30Converter converter = new jSignature.Tools.Base30Converter();

                int[][][] _data30 = converter.GetData(sigBase30);
                string svg = jSignature.Tools.SVGConverter.ToSVG(_data30);
                Svg.SvgDocument svgdoc;
                Bitmap bitmap;
                using (MemoryStream stream = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(svg)))
                {
                    svgdoc = Svg.SvgDocument.Open<Svg.SvgDocument>(stream, (Dictionary<string, string>)null);
                    // Image.FromStream needs its stream kept open for the life of the image, so
                    // the returned image is a copy made while this stream is still open.
                    using (MemoryStream memoryStream = new MemoryStream()) {
                        bitmap = svgdoc.Draw();
                        bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);

                        // The stream is rewound after Save so Image.FromStream reads the PNG from
                        // its first byte.
                        memoryStream.Position = 0;
                        using (Image img = Image.FromStream(memoryStream))
                            return new Bitmap(img);
                    }
                }
            }
        }
    }
}
