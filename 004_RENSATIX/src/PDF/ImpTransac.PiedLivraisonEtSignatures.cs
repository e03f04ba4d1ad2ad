/*
 * Draws the footers of delivery documents and the detail lines of requisitions onto Syncfusion PDF
 * pages, reading supplier, seller, delivery mode, location and product data through the shared
 * Singleton database accessor. The footer methods read the `livraison` and `transaction` fields
 * and stack their rows downward from y=675 in steps of the 8-point font height. The full delivery
 * footer also reads a stored base30 signature from MySQL, chosen by `appelePar`. It turns that
 * signature into strokes, then SVG, PNG and a PdfImage, and places it on the client signature
 * line. DetailRequisition paginates with the `compteur` and `hasMorePage` fields: each call
 * resumes at line `compteur` and stops when the page fills. Filigrane rotates the given graphics
 * by -45 degrees and writes a watermark word.
 */
using jSignature.Tools;
using MySqlConnector;
using RENSATIX.Entites;
using static RENSATIX.Entites.Requisitions;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Svg;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using Transaction = RENSATIX.Entites.Transaction;

namespace RENSATIX.PDF
{
    partial class ImpTransac
    {
        /// <summary>
        /// Footer for a partial delivery: the same two columns as PiedDePageLiv, but with no
        /// signature lines or signature image. The left column holds supplier, seller and comment,
        /// and the right column starts at x=340.
        /// </summary>
        private void PiedDePageLivPartiel(PdfPage page)
        {
            PdfGraphics graphics = page.Graphics;
            PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
            PdfStandardFont _fontMotLoi = new PdfStandardFont(PdfFontFamily.Helvetica, 7);
            PdfStandardFont _font = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont _fontBold = new PdfStandardFont(PdfFontFamily.Helvetica, 8, PdfFontStyle.Bold);

            graphics.DrawString("FOURNISSEUR DE SERVICE : ", _font, brush, new RectangleF(30, 675, 240, _font.Height));
            
            if (livraison != null)
            {
                // The supplier is looked up by the delivery's service-supplier id, and
                // NomAffichage is printed when it is not blank, otherwise Nom.
                var fournisseurService = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(livraison.IdFournService, false);

                if (fournisseurService != null)
                    graphics.DrawString(!string.IsNullOrWhiteSpace(fournisseurService.NomAffichage) ? fournisseurService.NomAffichage : fournisseurService.Nom, _font, brush, new RectangleF(170, 675, 150, _font.Height));
            }

            // The seller's name joins first and last name, and Trim removes the joining space when
            // one part is empty: Prenom "" and Nom "Roy" give " Roy", printed as "Roy".
            var reservePar = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(transaction.IdUsagerVendeur, null, null);
            graphics.DrawString("VENDEUR : ", _font, brush, new RectangleF(30, 675 + _font.Height, 240, _font.Height));
            graphics.DrawString((reservePar.Prenom + " " + reservePar.Nom).Trim(), _font, brush, new RectangleF(170, 675 + _font.Height, 150, _font.Height));
            graphics.DrawString("COMMENTAIRE / COMMENT : ", _font, brush, new RectangleF(30, 675 + _font.Height * 2, 540, _font.Height));
            // The comment starts two rows below its label, at row 4 against the label's row 2, in
            // a box 290 wide and four rows tall so long text can wrap.
            if (livraison != null)
                graphics.DrawString(livraison.Commentaire, _font, brush, new RectangleF(30, 675 + _font.Height * 4, 290, _font.Height * 4));
            graphics.DrawString("MODE LIVRAISON : ", _font, brush, new RectangleF(340, 675, 340, _font.Height));
            if (livraison != null)
            {
                // The delivery mode is found in the cached LstModeLivraison list by id, and its
                // English or French label is picked from the current language.
                var mode = Entites.Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == livraison.ModeDeLivraison);
                if (mode != null)
                {
                    if (Langue.IsAnglais())
                        graphics.DrawString(mode.Anglais, _font, brush, new RectangleF(485, 675, 540, _font.Height));
                    else
                        graphics.DrawString(mode.Francais, _font, brush, new RectangleF(485, 675, 540, _font.Height));
                }
            }

            graphics.DrawString("NO RÉFÉRENCE : ", _font, brush, new RectangleF(340, 675 + _font.Height, 340, _font.Height));
            graphics.DrawString(transaction.Reference.ToString(), _font, brush, new RectangleF(485, 675 + _font.Height, 540, _font.Height));

            // The date label sits in a box only 100 wide and two rows tall so it wraps onto two
            // lines; the bold value is drawn at row 3, level with the second line.
            // ToLongDateString follows the current culture, and when there is no delivery today's
            // date is printed.
            graphics.DrawString("DATE DE LIVRAISON SHIPPING DATE : ", _font, brush, new RectangleF(340, 680 + _font.Height * 2, 100, _font.Height * 2));
            if (livraison != null)
                graphics.DrawString(livraison.Date.ToLongDateString().ToUpper(), _fontBold, brush, new RectangleF(485, 680 + _font.Height * 3, 200, _fontBold.Height));
            else
                graphics.DrawString(DateTime.Now.ToLongDateString().ToUpper(), _fontBold, brush, new RectangleF(485, 680 + _font.Height * 3, 200, _fontBold.Height));
            // The prepared-order location label uses the smaller 7-point font at row 5.
            if (!Langue.IsAnglais())
                graphics.DrawString("EMPL. DE LA COMMANDE PRÉPARÉE : ", _fontMotLoi, brush, new RectangleF(340, 675 + _font.Height * 5, 540, _fontMotLoi.Height));
            else
                graphics.DrawString("LOCATION OF THE PREPARED ORDER : ", _fontMotLoi, brush, new RectangleF(340, 675 + _font.Height * 5, 540, _fontMotLoi.Height));
        }
        /// <summary>
        /// Footer for a full delivery or pickup: the partial-delivery layout plus the client and
        /// handover signature lines at row 9, with a captured signature drawn over the client line.
        /// </summary>
        private void PiedDePageLiv(PdfPage page)
        {
            PdfGraphics graphics = page.Graphics;
            PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
            PdfStandardFont _fontMotLoi = new PdfStandardFont(PdfFontFamily.Helvetica, 7);
            PdfStandardFont _font = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont _fontBold = new PdfStandardFont(PdfFontFamily.Helvetica, 8, PdfFontStyle.Bold);

            graphics.DrawString("FOURNISSEUR DE SERVICE : ", _font, brush, new RectangleF(30, 675, 240, _font.Height));

            if (livraison != null)
            {
                var fournisseurService = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(livraison.IdFournService, false);

                if (fournisseurService != null)
                    graphics.DrawString(!string.IsNullOrWhiteSpace(fournisseurService.NomAffichage) ? fournisseurService.NomAffichage : fournisseurService.Nom, _font, brush, new RectangleF(170, 675, 150, _font.Height));
            }
            
            var reservePar = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(transaction.IdUsagerVendeur, null, null);

            graphics.DrawString("VENDEUR : ", _font, brush, new RectangleF(30, 675 + _font.Height, 240, _font.Height));
            graphics.DrawString((reservePar.Prenom + " " + reservePar.Nom).Trim(), _font, brush, new RectangleF(170, 675 + _font.Height, 150, _font.Height));
            graphics.DrawString("COMMENTAIRE / COMMENT : ", _font, brush, new RectangleF(30, 675 + _font.Height * 2, 540, _font.Height));
            if (livraison != null)
                graphics.DrawString(livraison.Commentaire, _font, brush, new RectangleF(30, 675 + _font.Height * 4, 290, _font.Height * 4));
            graphics.DrawString("MODE LIVRAISON : ", _font, brush, new RectangleF(340, 675, 340, _font.Height));
            if (livraison != null)
            {
                var mode = Entites.Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == livraison.ModeDeLivraison);
                // Unlike the partial footer, a mode whose id is zero or less is not printed even
                // when it is found in the list.
                if (mode != null && mode.IdModeLivraison > 0)
                {
                    if (Langue.IsAnglais())
                        graphics.DrawString(mode.Anglais, _font, brush, new RectangleF(485, 675, 540, _font.Height));
                    else
                        graphics.DrawString(mode.Francais, _font, brush, new RectangleF(485, 675, 540, _font.Height));
                }
            }
            
            graphics.DrawString("NO RÉFÉRENCE : ", _font, brush, new RectangleF(340, 675 + _font.Height, 340, _font.Height));
            graphics.DrawString(transaction.Reference.ToString(), _font, brush, new RectangleF(485, 675 + _font.Height, 540, _font.Height));

            graphics.DrawString("DATE DE LIVRAISON SHIPPING DATE : ", _font, brush, new RectangleF(340, 680 + _font.Height * 2, 100, _font.Height * 2));
            if (livraison != null)
                graphics.DrawString(livraison.Date.ToLongDateString().ToUpper(), _fontBold, brush, new RectangleF(485, 680 + _font.Height * 3, 200, _fontBold.Height));
            else
                graphics.DrawString(DateTime.Now.ToLongDateString().ToUpper(), _fontBold, brush, new RectangleF(485, 680 + _font.Height * 3, 200, _fontBold.Height));
            if (!Langue.IsAnglais())
                graphics.DrawString("EMPL. DE LA COMMANDE PRÉPARÉE : ", _fontMotLoi, brush, new RectangleF(340, 675 + _font.Height * 5, 540, _fontMotLoi.Height));
            else
                graphics.DrawString("LOCATION OF THE PREPARED ORDER : ", _fontMotLoi, brush, new RectangleF(340, 675 + _font.Height * 5, 540, _fontMotLoi.Height));
            graphics.DrawString("SIGNATURE CLIENT : ____________________________________________", _font, brush, new RectangleF(30,  675 + _font.Height * 9, 540, _font.Height));
            graphics.DrawString("REMIS PAR : ____________________________________________", _font, brush, new RectangleF(320, 675 + _font.Height * 9, 340, _font.Height));
            // `appelePar` picks the signature source: a delivery reads by delivery id, a pickup
            // reads by transaction id, and any other value draws no image. The image goes at
            // x=115, row 8, three rows tall, so it covers the client signature line drawn at row
            // 9.
            if (appelePar == AppelePar.livraison)
            {
                // This branch reads livraison.IdLivraison, so it relies on `livraison` being set
                // whenever `appelePar` is livraison.
                string sigBase30 = GetSignaturePourLiv(livraison.IdLivraison);
                // An empty string means no signature row was found, and then the blank signature
                // line is left as is.
                if (!string.IsNullOrWhiteSpace(sigBase30))
                {
                    PdfImage pdiSig = GetSignaturePNG(sigBase30);
                    page.Graphics.DrawImage(pdiSig, new RectangleF(115, 675 + _font.Height * 8, 200, _font.Height * 3));
                }
            }
            else if (appelePar == AppelePar.ceuillette)
            {
                string sigBase30 = GetSignaturePourCueil(transaction.IdTransaction);
                if (!string.IsNullOrWhiteSpace(sigBase30))
                {
                    PdfImage pdiSig = GetSignaturePNG(sigBase30);
                    page.Graphics.DrawImage(pdiSig, new RectangleF(115, 675 + _font.Height * 8, 200, _font.Height * 3));
                }
            }
        }
        /// <summary>
        /// Draws `Mot` as a large, semi-transparent, rotated watermark on `g` and returns the same
        /// graphics object.
        /// </summary>
        private PdfGraphics Filigrane(string Mot, PdfGraphics g)
        {
            PdfStandardFont font = new PdfStandardFont(PdfFontFamily.TimesRoman, 50);
            // Gray is fully opaque, so halving its alpha (255 / 2 = 127) draws the text at about
            // half opacity.
            PdfSolidBrush brush = new PdfSolidBrush(Color.FromArgb(Color.Gray.A / 2, Color.Gray.R, Color.Gray.G, Color.Gray.B));
            SizeF sizeFiligrane = font.MeasureString(Mot);
            int Mult = 1;
            
            RectangleF layoutArea = new RectangleF(-300, 475, 700, font.Height);
            // Counts how many 700-wide lines the word needs by subtracting one line width per
            // pass. For a measured width of 1500: 1500 > 700 leaves 800 and Mult = 2, then 800 >
            // 700 leaves 100 and Mult = 3, so the box is three font heights tall.
            while (sizeFiligrane.Width > layoutArea.Width)
            {
                layoutArea.Height = font.Height * Mult;
                sizeFiligrane.Width = sizeFiligrane.Width - layoutArea.Width;
                Mult++;
            }

            // The rotation stays on `g` after it is returned, so any later drawing on the same
            // graphics is rotated as well.
            g.RotateTransform(-45);
            g.DrawString(Mot, font, brush, new RectangleF(-300, 475, 700, font.Height * Mult));
            return g;
        }
        /// <summary>
        /// Returns the base30 signature stored for a delivery, or an empty string when no row
        /// matches. Only the first row is read.
        /// </summary>
        private string GetSignaturePourLiv(int idLiv)
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand command = connexion.MySqlCommande;
                command.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                command.CommandText = "select base30 from signature_livraison where idlivraison = @idLiv;";
                // The connection is opened here because the Connexion wrapper hands over a command
                // whose connection is still closed. It is closed again before the value is
                // returned.
                command.Connection.Open();
                MySqlDataReader dr = command.ExecuteReader();
                string sig = string.Empty;
                if (dr.Read())
                    sig = dr.GetString(0);
                command.Connection.Close();
                // Parameters are cleared after the read, so a later use of the same command does
                // not find @idLiv already added.
                command.Parameters.Clear();
                return sig;
            }
        }
        /// <summary>
        /// Same lookup as GetSignaturePourLiv, but reads the pickup signature by transaction id
        /// from signature_cueillette.
        /// </summary>
        private string GetSignaturePourCueil(int idTransac)
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand command = connexion.MySqlCommande;
                command.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                command.CommandText = "select base30 from signature_cueillette where idtransaction = @idTransac;";
                command.Connection.Open();
                MySqlDataReader dr = command.ExecuteReader();
                string sig = string.Empty;
                if (dr.Read())
                    sig = dr.GetString(0);
                command.Connection.Close();
                command.Parameters.Clear();
                return sig;
            }
        }
        /// <summary>
        /// Same lookup pattern, keyed by requisition id in signature_requisition.
        /// </summary>
        private string GetSignaturePourRequisition(int idReq)
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand command = connexion.MySqlCommande;
                command.Parameters.Add("@idReq", MySqlDbType.Int32).Value = idReq;
                command.CommandText = "select base30 from signature_requisition where idrequisition = @idReq;";
                command.Connection.Open();
                MySqlDataReader dr = command.ExecuteReader();
                string sig = string.Empty;
                if (dr.Read())
                    sig = dr.GetString(0);
                command.Connection.Close();
                command.Parameters.Clear();
                return sig;
            }
        }
        /// <summary>
        /// Turns a jSignature base30 string into a PDF image: GetData decodes it into stroke
        /// coordinate arrays, ToSVG builds SVG markup, and Svg parses that markup from ASCII bytes.
        /// Draw then renders it to a bitmap, which is saved as PNG into memory and loaded by
        /// Syncfusion.
        /// </summary>
        private PdfImage GetSignaturePNG(string sigBase30)
        {
            Base30Converter b30C = new Base30Converter();
            int[][][] data = b30C.GetData(sigBase30);
            string svgString = SVGConverter.ToSVG(data);
            SvgDocument svgDoc;
            using (MemoryStream stream = new MemoryStream(Encoding.ASCII.GetBytes(svgString)))
            {
                svgDoc = SvgDocument.Open<SvgDocument>(stream);
            }

            MemoryStream memoryStream = new MemoryStream();
            svgDoc.Draw().Save(memoryStream, ImageFormat.Png);
            PdfImage img = PdfImage.FromStream(memoryStream);
            return img;
        }
        /// <summary>
        /// Lines of the requisition detail
        /// </summary>
        private void DetailRequisition(PdfPage page)
        {
            // Draws the requisition's detail lines from index `compteur` onward, one per pass.
            // Each line holds its number, item number, quantity, unit, line total, deducted
            // quantities and a wrapped description.
            float position = 0;
            PdfGraphics graphics = page.Graphics;
            PdfStandardFont _font = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
            List<RequisitionDetail> lstDetail = Entites.Singleton.GetInstance.GetDatabase.GetRequisition.GetLstDtlParIdRequisition(idRequisition, null, null);
            PdfStringFormat _format = new PdfStringFormat();
            _format.Alignment = PdfTextAlignment.Right;
            // The first line starts below the header block, 125 + 15 points plus 21 font heights
            // from the top.
            position = 125 + 15 + _font.Height * 21;
            bool langue = Langue.IsAnglais();
            // If `hasMorePage` is already true on entry, nothing is drawn, so it has to be cleared
            // before the next page's call. The method also returns as soon as every line has been
            // drawn.
            while (!hasMorePage)
            {
                if (!(compteur < lstDetail.Count))
                    return;
                RequisitionDetail detail = lstDetail[compteur];
                int ajustPosition = 0;
                Stock stock = null;
                // Lookups chain stock, then product, then unit. The unit comes from the product
                // when one exists, otherwise from the line's own IdUniteMesure, and it stays null
                // when neither is available.
                if (detail.IdStock.HasValue)
                    stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(lstDetail[compteur].IdStock.Value, null, null, true, 0);
                Produit produit = null;
                if (stock != null)
                    produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(stock.id, null, null);
                Mesure uniteMesure = null;
                if (produit != null)
                    uniteMesure = Entites.Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(produit.uniteMesure, null, null);
                else if (detail.IdUniteMesure.HasValue)
                    uniteMesure = Entites.Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(detail.IdUniteMesure.Value, null, null);
                graphics.DrawString((compteur + 1).ToString().ToUpper(), _font, brush, new RectangleF(10, position, 20, _font.Height));
                // The item number is the stock number when it is positive, otherwise the product
                // number, otherwise nothing is printed.
                if (stock != null && stock.numero > 0)
                    graphics.DrawString(stock.numero.ToString().ToUpper(), _font, brush, new RectangleF(20, position, 90, _font.Height));
                else if (produit != null)
                    graphics.DrawString(produit.numero.ToString().ToUpper(), _font, brush, new RectangleF(20, position, 90, _font.Height));
                // The quantity is right-aligned with the "f" format, which gives two decimals in
                // the current culture.
                graphics.DrawString(detail.Quantite.ToString("f"), _font, brush, new RectangleF(295, position, 60, _font.Height), _format);
                if (uniteMesure != null)
                    graphics.DrawString(uniteMesure.Code.ToString().ToUpper(), _font, brush, new RectangleF(370, position, 35, _font.Height));
                // The line total is quantity times unit cost, formatted as currency in the current
                // culture, for example 2.5 × 4.00 = 10.00.
                graphics.DrawString((Convert.ToDecimal(detail.Quantite) * detail.Cout).ToString("C").ToUpper(), _font, brush, new RectangleF(405, position, 70, _font.Height), _format);
                // A deducted line lists one "location : quantity" row per deduction at x=500,
                // stacked from the line's top. `ajustPosition` counts these rows for the spacing
                // applied later.
                if (detail.Deduit)
                {
                    List<DetailDeduit> detailDeduits = Entites.Singleton.GetInstance.GetDatabase.GetRequisition.GetLstDetailDeduit(detail.IdRequisitionDetail, null, null);
                    foreach (DetailDeduit dedu in detailDeduits)
                    {
                        graphics.DrawString(Localisation.GetLocalisationNomParId(dedu.IdLocalisation) + " : " + Methodes.DecimalToString(dedu.Quantite), _font, brush, new RectangleF(500, position + _font.Height * ajustPosition, 300, _font.Height));
                        ajustPosition++;
                    }
                }
                // The description is cut into 30-character pieces, one row each, 15 points apart,
                // and only the last piece is uppercased. For example, 65 characters give pieces of
                // 30, 30 and 5, so there are three rows and position grows by 45. Without a
                // product, the line's own Description is used.
                if (!langue)
                {
                    bool descriptionOver1 = false;
                    string txt = produit != null ? produit.descriptionFr : detail.Description;
                    while (!descriptionOver1)
                    {
                        if (txt.Length > 30)
                        {
                            graphics.DrawString(txt.Substring(0, 30), _font, brush, new RectangleF(110, position, 230, _font.Height));
                            txt = txt.Remove(0, 30);
                            position += 15;
                        }
                        else
                        {
                            graphics.DrawString(txt.ToUpper(), _font, brush, new RectangleF(110, position, 230, _font.Height));
                            position += 15;
                            descriptionOver1 = true;
                        }
                    }
                }
                else
                {
                    bool descriptionOver1 = false;
                    string txt = produit != null ? produit.descriptionAn : detail.Description;
                    while (!descriptionOver1)
                    {
                        if (txt.Length > 30)
                        {
                            graphics.DrawString(txt.Substring(0, 30), _font, brush, new RectangleF(110, position, 230, _font.Height));
                            txt = txt.Remove(0, 30);
                            position += 15;
                        }
                        else
                        {
                            graphics.DrawString(txt.ToUpper(), _font, brush, new RectangleF(110, position, 230, _font.Height));
                            position += 15;
                            descriptionOver1 = true;
                        }
                    }
                }
                compteur += 1;
                // Advances past the deducted rows beyond the first one, then adds a 15-point gap.
                // With three deductions this adds two font heights plus 15; with none,
                // ajustPosition - 1 is -1, so one font height is taken back.
                position = position + _font.Height * (ajustPosition - 1) + 15;
                // Past y=620 with lines still to draw, `hasMorePage` ends the loop. `compteur`
                // already points at the next line, so the next call resumes there on a new page.
                if (position > 620 && compteur < lstDetail.Count)
                    hasMorePage = true;
            }
        }
    }
}
