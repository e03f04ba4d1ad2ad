/*
 * Draws the header and footer of a printed requisition page and turns the requisition's stored
 * signature into an image. EnteteRequisition2 loads the requisition named by the field numero and
 * adds one to laPage. It then paints the logo, company details, barcode, shipping block, the
 * labels for the chosen language and the linked transaction, client, service call and order
 * values. PiedRequisition draws the signature lines and gets the base30 signature through
 * GetSignaturePourRequisition, which GetSignaturePNG turns into an image. It then loads the
 * requisition again to print its fees and a taxed total. Both methods read numero, so it must hold
 * a valid requisition id before printing starts.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using MySqlConnector;
using jSignature.Tools;
using Svg;
using System.Drawing.Imaging;
using Image = System.Drawing.Image;

namespace RENSATIX
{
    public partial class ImpressionAutre : PrintDocument
    {
        /// <summary>
        /// Paints the upper part of the page. Each call adds one to laPage. All positions are fixed
        /// page coordinates, with rows stacked by multiples of the font heights.
        /// </summary>
        private void EnteteRequisition2(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font dataFnt = new Font("Segoe UI", 10);
            Font dataFntUnderline = new Font("Segoe UI", 10, FontStyle.Underline);
            Font dataFnt2 = new Font("Segoe UI", 9);
            Font dataFntBold = new Font("Segoe UI", 12, FontStyle.Bold);
            SolidBrush objBlack = new SolidBrush(Color.Black);
            Pen p = new Pen(Color.Black);

            PrivateFontCollection fontColection = new PrivateFontCollection();

            // The barcode font file is resolved under the application's base directory, so
            // FREE3OF9.TTF must be present in the params subfolder at run time.
            FontFamily ffam = LoadFontFamily(AppDomain.CurrentDomain.BaseDirectory + @"params\FREE3OF9.TTF", out fontColection);
            Font fontBC = new Font(ffam, 36f);

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;

            laPage += 1;

            Image image;

            Parametre.InfoCompagnie iC = new Parametre.InfoCompagnie();

            // Later lines read members of requisition without a null check, so numero must match
            // an existing requisition.
            Requisitions requisition = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(numero);

            // The branch logo is stored compressed. It is decompressed and then converted to a
            // bitmap. A null logo, or any exception during decompression or conversion, falls back
            // to the bundled logo, so a bad logo does not stop the header from printing.
            try
            {
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                {
                    image = (Bitmap)new ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                }
                else
                {
                    image = Properties.Resources.LogoRensatix;
                }
            }
            catch
            {
                image = Properties.Resources.LogoRensatix;
            }

            // The logo fills a 200×100 box at the top left. The company text column starts at
            // x=220, just to its right, and each line sits one dataFnt.Height below the previous
            // one.
            g.DrawImage(image, 10, 10, 200, 100);
            g.DrawString(iC.Nom, dataFnt, objBlack, new RectangleF(220, 20, 300, dataFnt.Height));
            g.DrawString(iC.GetAdresse(), dataFnt, objBlack, new RectangleF(220, 20 + dataFnt.Height, 300, dataFnt.Height));
            // msWhatsApp exists only because formatTelephone takes this argument by reference.
            bool msWhatsApp = true;
            g.DrawString(Methodes.formatTelephone(iC.GetTelephonePrincipal(), ref msWhatsApp), dataFnt, objBlack, new RectangleF(220, 20 + dataFnt.Height * 2, 300, dataFnt.Height));
            g.DrawString(iC.SiteWeb, dataFnt, objBlack, new RectangleF(220, 20 + dataFnt.Height * 3, 300, dataFnt.Height));
            g.DrawString(iC.Courriel, dataFnt, objBlack, new RectangleF(220, 20 + dataFnt.Height * 4, 300, dataFnt.Height));

            // In Code 39 barcodes the asterisks are the start and stop characters, so the number
            // must be wrapped in them to scan. The barcode, title and plain number are centred in
            // a 200-wide column at x=615.
            g.DrawString("*" + requisition.Numero.ToString() + "*", fontBC, objBlack, new RectangleF(615, 0, 200, fontBC.Height), stringFormat);
            g.DrawString("RÉQUISITION/REQUISITION", dataFnt, objBlack, new RectangleF(615, fontBC.Height + 5, 200, dataFnt.Height), stringFormat);
            g.DrawString(requisition.Numero.ToString(), dataFntBold, objBlack, new RectangleF(615, fontBC.Height + dataFnt.Height * 2, 200, dataFntBold.Height), stringFormat);

            // These four short lines form corner brackets at y=130 on the left and right page
            // edges. They frame the shipping block below.
            g.DrawLine(p, 10, 130, 60, 130);
            g.DrawLine(p, 10, 130, 10, 180);
            g.DrawLine(p, ev.PageBounds.Width - 50, 130, ev.PageBounds.Width - 100, 130);
            g.DrawLine(p, ev.PageBounds.Width - 50, 130, ev.PageBounds.Width - 50, 180);

            // The four Expedie lines use the 9-point font starting at y=140. The labels column at
            // x=260 and the values column at x=340 reuse the same row offsets.
            g.DrawString(requisition.Expedie1, dataFnt2, objBlack, new RectangleF(20, 140, 250, dataFnt2.Height));
            g.DrawString(requisition.Expedie2, dataFnt2, objBlack, new RectangleF(20, 140 + dataFnt2.Height, 250, dataFnt2.Height));
            g.DrawString(requisition.Expedie3, dataFnt2, objBlack, new RectangleF(20, 140 + dataFnt2.Height * 2, 250, dataFnt2.Height));
            g.DrawString(requisition.Expedie4, dataFnt2, objBlack, new RectangleF(20, 140 + dataFnt2.Height * 3, 250, dataFnt2.Height));
            g.DrawLine(p, 255, 150, 255, 150 + dataFnt2.Height * 3);

            // This draws a shaded band behind the column header row, which starts 16 text lines
            // below y=140 and is two lines tall. At an angle of 90 degrees it shades from white at
            // the top to light gray at the bottom. For example, with a dataFnt.Height of 17 the
            // band spans y=412 to y=446.
            System.Drawing.Drawing2D.LinearGradientBrush linGrBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
                new Rectangle(10, 140 + dataFnt.Height * 16, ev.PageBounds.Width - 50, dataFnt.Height * 2), Color.White, Color.LightGray, 90f
            );
            g.FillRectangle(linGrBrush, new Rectangle(10, 140 + dataFnt.Height * 16, ev.PageBounds.Width - 50, dataFnt.Height * 2));

            // Both language branches place their labels at the same coordinates. Only the text
            // differs, along with a few wider French rectangles (110 and 120) that fit the longer
            // words.
            if (Langue.IsAnglais())
            {
                g.DrawString("Reference", dataFnt2, objBlack, new RectangleF(260, 140, 100, dataFnt2.Height));
                g.DrawString("Customer", dataFnt2, objBlack, new RectangleF(260, 140 + dataFnt2.Height, 100, dataFnt2.Height));
                g.DrawString("Our rep.", dataFnt2, objBlack, new RectangleF(260, 140 + dataFnt2.Height * 2, 100, dataFnt2.Height));
                g.DrawString("Return #", dataFnt2, objBlack, new RectangleF(260, 140 + dataFnt2.Height * 3, 100, dataFnt2.Height));
                g.DrawString("Opening date", dataFnt2, objBlack, new RectangleF(595, 140, 100, dataFnt2.Height));
                g.DrawString("Closing date", dataFnt2, objBlack, new RectangleF(595, 140 + dataFnt2.Height, 100, dataFnt2.Height));
                g.DrawString("Service call #", dataFnt2, objBlack, new RectangleF(595, 140 + dataFnt2.Height * 2, 100, dataFnt2.Height));
                g.DrawString("Purchase order #", dataFnt2, objBlack, new RectangleF(595, 140 + dataFnt2.Height * 3, 110, dataFnt2.Height));
                g.DrawString("RETURN METHOD", dataFntUnderline, objBlack, new RectangleF(615, 140 + dataFnt.Height * 5, 200, dataFntUnderline.Height), stringFormat);

                // The carrier heading appears only when Transporteur has text. The carrier value
                // itself is drawn at the end of the method, one line below this heading.
                if (!String.IsNullOrWhiteSpace(requisition.Transporteur))
                    g.DrawString("CARRIER", dataFntUnderline, objBlack, new RectangleF(615, 140 + dataFnt.Height * 8, 200, dataFntUnderline.Height), stringFormat);

                // A return mode outside these three cases leaves the area under the heading blank.
                switch (requisition.ModeDeRetourDeLaRequisition)
                {
                    case Requisitions.ModeDeRetour.notreCamion:
                        g.DrawString("Our delivery truck", dataFnt, objBlack, new RectangleF(615, 140 + dataFnt.Height * 6, 200, dataFnt.Height), stringFormat);
                        break;
                    case Requisitions.ModeDeRetour.representant:
                        g.DrawString("Representative", dataFnt, objBlack, new RectangleF(615, 140 + dataFnt.Height * 6, 200, dataFnt.Height), stringFormat);
                        break;
                    case Requisitions.ModeDeRetour.transport:
                        g.DrawString("Transportation", dataFnt, objBlack, new RectangleF(615, 140 + dataFnt.Height * 6, 200, dataFnt.Height), stringFormat);
                        break;
                }

                g.DrawString("PRODUCT/STOCK", dataFnt, objBlack, new RectangleF(20, 140 + dataFnt.Height * 16, 200, dataFnt.Height));
                g.DrawString("DESCRIPTION", dataFnt, objBlack, new RectangleF(150, 140 + dataFnt.Height * 16, 200, dataFnt.Height));
                g.DrawString("QTY", dataFnt, objBlack, new RectangleF(470, 140 + dataFnt.Height * 16, 80, dataFnt.Height));
                g.DrawString("UM".ToUpper(), dataFnt, objBlack, new RectangleF(510, 140 + dataFnt.Height * 16, 60, dataFnt.Height));
                g.DrawString("TOTAL".ToUpper(), dataFnt, objBlack, new RectangleF(630, 140 + dataFnt.Height * 16, 80, dataFnt.Height));
                // This rectangle is two lines tall, so the long column title can wrap onto a
                // second line.
                g.DrawString("DEDUCT FROM INVENTORY", dataFnt, objBlack, new RectangleF(700, 140 + dataFnt.Height * 16, 100, dataFnt.Height * 2));
            }
            else
            {
                g.DrawString("Référence", dataFnt2, objBlack, new RectangleF(260, 140, 100, dataFnt2.Height));
                g.DrawString("Client", dataFnt2, objBlack, new RectangleF(260, 140 + dataFnt2.Height, 100, dataFnt2.Height));
                g.DrawString("Notre rep.", dataFnt2, objBlack, new RectangleF(260, 140 + dataFnt2.Height * 2, 100, dataFnt2.Height));
                g.DrawString("No de retour", dataFnt2, objBlack, new RectangleF(260, 140 + dataFnt2.Height * 3, 100, dataFnt2.Height));
                g.DrawString("Date d'ouverture", dataFnt2, objBlack, new RectangleF(595, 140, 100, dataFnt2.Height));
                g.DrawString("Date de fermeture", dataFnt2, objBlack, new RectangleF(595, 140 + dataFnt2.Height, 110, dataFnt2.Height));
                g.DrawString("No Appel de service", dataFnt2, objBlack, new RectangleF(595, 140 + dataFnt2.Height * 2, 120, dataFnt2.Height));
                g.DrawString("No de la commande", dataFnt2, objBlack, new RectangleF(595, 140 + dataFnt2.Height * 3, 120, dataFnt2.Height));
                g.DrawString("MODE DE RETOUR", dataFntUnderline, objBlack, new RectangleF(615, 140 + dataFnt.Height * 5, 200, dataFntUnderline.Height), stringFormat);

                if (!String.IsNullOrWhiteSpace(requisition.Transporteur))
                    g.DrawString("TRANSPORTEUR", dataFntUnderline, objBlack, new RectangleF(615, 140 + dataFnt.Height * 8, 200, dataFntUnderline.Height), stringFormat);

                // This switch mirrors the English one. An unmatched mode prints nothing.
                switch (requisition.ModeDeRetourDeLaRequisition)
                {
                    case Requisitions.ModeDeRetour.notreCamion:
                        g.DrawString("Notre camion", dataFnt, objBlack, new RectangleF(615, 140 + dataFnt.Height * 6, 200, dataFnt.Height), stringFormat);
                        break;
                    case Requisitions.ModeDeRetour.representant:
                        g.DrawString("Représentant", dataFnt, objBlack, new RectangleF(615, 140 + dataFnt.Height * 6, 200, dataFnt.Height), stringFormat);
                        break;
                    case Requisitions.ModeDeRetour.transport:
                        g.DrawString("Transport", dataFnt, objBlack, new RectangleF(615, 140 + dataFnt.Height * 6, 200, dataFnt.Height), stringFormat);
                        break;
                }

                g.DrawString("PRODUIT/STOCK", dataFnt, objBlack, new RectangleF(20, 140 + dataFnt.Height * 16, 200, dataFnt.Height));
                g.DrawString("DESCRIPTION", dataFnt, objBlack, new RectangleF(150, 140 + dataFnt.Height * 16, 200, dataFnt.Height));
                g.DrawString("QTÉ", dataFnt, objBlack, new RectangleF(470, 140 + dataFnt.Height * 16, 80, dataFnt.Height));
                g.DrawString("UM".ToUpper(), dataFnt, objBlack, new RectangleF(510, 140 + dataFnt.Height * 16, 60, dataFnt.Height));
                g.DrawString("TOTAL".ToUpper(), dataFnt, objBlack, new RectangleF(630, 140 + dataFnt.Height * 16, 80, dataFnt.Height));
                g.DrawString("DÉDUIT DE L'INVENTAIRE", dataFnt, objBlack, new RectangleF(700, 140 + dataFnt.Height * 16, 100, dataFnt.Height * 2));
            }


            // The transaction is optional. When none is found, the reference and client fields
            // stay empty. Company clients show only Nom, and other clients show "Prenom Nom".
            Transaction transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(requisition.IdTransaction);
            if (transaction != null)
            {
                Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient);
                g.DrawString(transaction.Reference.ToString(), dataFnt2, objBlack, new RectangleF(340, 140, 100, dataFnt2.Height));
                g.DrawString(client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom, dataFnt2, objBlack, new RectangleF(340, 140 + dataFnt2.Height, 250, dataFnt2.Height));
            }
            // The sales rep and the return number print whether or not a transaction exists.
            g.DrawString(Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(requisition.IdVendeur), dataFnt2, objBlack, new RectangleF(340, 140 + dataFnt2.Height * 2, 250, dataFnt2.Height));
            g.DrawString(requisition.NoRetour, dataFnt2, objBlack, new RectangleF(340, 140 + dataFnt2.Height * 3, 250, dataFnt2.Height));
            g.DrawLine(p, 590, 150, 590, 150 + dataFnt2.Height * 3);

            // A date equal to DateTime.MinValue, the default for an unset DateTime, is treated as
            // missing and left blank.
            if (requisition.DateOuverture.Date != new DateTime(1, 1, 1))
                g.DrawString(requisition.DateOuverture.ToShortDateString(), dataFnt2, objBlack, new RectangleF(715, 140, 100, dataFnt2.Height));

            if (requisition.DateFermeture.Date != new DateTime(1, 1, 1))
                g.DrawString(requisition.DateFermeture.ToShortDateString(), dataFnt2, objBlack, new RectangleF(715, 140 + dataFnt2.Height, 100, dataFnt2.Height));

            // The service call number prints only when the id resolves to an existing service
            // call.
            AppelService appel = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(requisition.IdAppelService);
            if (appel != null)
                g.DrawString(appel.numero.ToString(), dataFnt2, objBlack, new RectangleF(715, 140 + dataFnt2.Height * 2, 100, dataFnt2.Height));

            // The supplier order number prints only when the lookup returns non-blank text.
            string noCmd = CommandeFournisseur.GetCommandeNoParId(requisition.IdCommande);
            if (!String.IsNullOrWhiteSpace(noCmd))
                g.DrawString(noCmd, dataFnt2, objBlack, new RectangleF(715, 140 + dataFnt2.Height * 3, 100, dataFnt2.Height));

            // These lines draw a box from 5 to 15 text lines below y=140, between x=10 and x=590.
            // The description wraps inside a 565-wide, ten-line rectangle, and DrawString clips
            // any text beyond it.
            g.DrawLine(p, 10, 140 + dataFnt.Height * 5 - 2, 590, 140 + dataFnt.Height * 5 - 2);
            g.DrawLine(p, 10, 140 + dataFnt.Height * 5 - 2, 10, 140 + dataFnt.Height * 15);
            g.DrawLine(p, 590, 140 + dataFnt.Height * 5 - 2, 590, 140 + dataFnt.Height * 15);
            g.DrawLine(p, 10, 140 + dataFnt.Height * 15, 590, 140 + dataFnt.Height * 15);
            g.DrawString(requisition.Description, dataFnt2, objBlack, new RectangleF(20, 140 + dataFnt.Height * 5, 565, dataFnt.Height * 10));

            if (!String.IsNullOrWhiteSpace(requisition.Transporteur))
                g.DrawString(requisition.Transporteur, dataFnt, objBlack, new RectangleF(615, 140 + dataFnt.Height * 9, 200, dataFnt.Height), stringFormat);
        }

        /// <summary>
        /// Paints the lower part of the page. It draws signature lines at y=800, 850, 900 and 950,
        /// each with a caption under it. The right side holds the fee summary with a taxed total.
        /// </summary>
        private void PiedRequisition(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font dataFnt = new Font("Segoe UI", 10);
            Font dataFntItalic = new Font("Segoe UI", 9, FontStyle.Italic);
            SolidBrush objBlack = new SolidBrush(Color.Black);
            Pen p = new Pen(Color.Black);

            // format centres each caption horizontally and aligns it to the bottom of its
            // rectangle. Each caption rectangle starts dataFnt.Height minus 11 below its line.
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Far;

            // formatRight right-aligns the currency amounts against the edge of their 70-wide
            // column.
            StringFormat formatRight = new StringFormat();
            formatRight.Alignment = StringAlignment.Far;


            g.DrawLine(p, 20, 800, 320, 800);
            if (Langue.IsAnglais())
                g.DrawString("Prepared by", dataFntItalic, objBlack, new RectangleF(20, 800 + dataFnt.Height - 11, 300, dataFntItalic.Height), format);
            else
                g.DrawString("Préparé par", dataFntItalic, objBlack, new RectangleF(20, 800 + dataFnt.Height - 11, 300, dataFntItalic.Height), format);

            g.DrawLine(p, 20, 850, 320, 850);
            if (Langue.IsAnglais())
                g.DrawString("Handed over by", dataFntItalic, objBlack, new RectangleF(20, 850 + dataFnt.Height - 11, 300, dataFntItalic.Height), format);
            else
                g.DrawString("Remis par", dataFntItalic, objBlack, new RectangleF(20, 850 + dataFnt.Height - 11, 300, dataFntItalic.Height), format);

            g.DrawLine(p, 20, 900, 320, 900);
            g.DrawString("Signature", dataFntItalic, objBlack, new RectangleF(20, 900 + dataFnt.Height - 11, 300, dataFntItalic.Height), format);

            // The lookup returns an empty string when no signature row exists, and in that case no
            // image is drawn.
            string signature64 = GetSignaturePourRequisition(numero);

            if (!String.IsNullOrWhiteSpace(signature64))
            {
                Image signaturePng = GetSignaturePNG(signature64);
                // The signature is scaled into a box two text lines tall, sitting directly above
                // the Signature line at y=900.
                g.DrawImage(signaturePng, new RectangleF(20, 900 - dataFnt.Height * 2, 300, dataFnt.Height * 2));
            }

            g.DrawLine(p, 20, 950, 320, 950);
            g.DrawString("Date", dataFntItalic, objBlack, new RectangleF(20, 950 + dataFnt.Height - 11, 300, dataFntItalic.Height), format); ;

            if (Langue.IsAnglais())
            {
                g.DrawString("Transportation fee", dataFnt, objBlack, new RectangleF(470, 900, 200, dataFnt.Height));
                g.DrawString("Return fee", dataFnt, objBlack, new RectangleF(470, 900 + dataFnt.Height, 200, dataFnt.Height));
                g.DrawString("Total (taxes included)", dataFnt, objBlack, new RectangleF(470, 900 + dataFnt.Height * 2, 200, dataFnt.Height));
            }
            else
            {
                g.DrawString("Frais de transport", dataFnt, objBlack, new RectangleF(470, 900, 200, dataFnt.Height));
                g.DrawString("Frais de retour", dataFnt, objBlack, new RectangleF(470, 900 + dataFnt.Height, 200, dataFnt.Height));
                g.DrawString("Total (taxes incluses)", dataFnt, objBlack, new RectangleF(470, 900 + dataFnt.Height * 2, 200, dataFnt.Height));
            }
            // The requisition is loaded again here because this method does not share the header's
            // local variable.
            Requisitions requisition = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(numero);
            // The "C" format uses the current culture's currency symbol and decimal rules.
            g.DrawString(requisition.FraisTransport.ToString("C"), dataFnt, objBlack, new RectangleF(610, 900, 70, dataFnt.Height), formatRight);
            g.DrawString(requisition.FraisRetour.ToString("C"), dataFnt, objBlack, new RectangleF(610, 900 + dataFnt.Height, 70, dataFnt.Height), formatRight);

            // Only montants[0] is used, as the subtotal of the detail lines. Each tax is computed
            // separately on the subtotal plus both fees and rounded to cents, half away from zero.
            // For example, a subtotal of 100 with fees of 10 and 5 gives a base of 115. At a rate
            // of 0.05, tax1 is 5.75. At a rate of 0.09975, tax2 is 11.47125, which rounds to
            // 11.47. The printed total is then 132.22.
            decimal[] montants = Singleton.GetInstance.GetDatabase.GetRequisition.GetDetailFacture(requisition.IdRequisition);
            decimal montantTaxe1 = Math.Round((montants[0] + requisition.FraisRetour + requisition.FraisTransport) * requisition.TauxTaxe1, 2, MidpointRounding.AwayFromZero);
            decimal montantTaxe2 = Math.Round((montants[0] + requisition.FraisRetour + requisition.FraisTransport) * requisition.TauxTaxe2, 2, MidpointRounding.AwayFromZero);

            // The total adds the rounded taxes rather than the raw products, so it matches the sum
            // of the cent amounts.
            g.DrawString((montants[0] + requisition.FraisRetour + requisition.FraisTransport + montantTaxe1 + montantTaxe2).ToString("C"), dataFnt, objBlack, new RectangleF(610, 900 + dataFnt.Height * 2, 70, dataFnt.Height), formatRight);}

        /// <summary>
        /// Returns the base30 signature text stored for the given requisition id, or an empty
        /// string when no row matches.
        /// </summary>
        private string GetSignaturePourRequisition(int idReq)
        {
            using (Connexion uneConnexion = new Connexion(true))
            {
                MySqlCommand cmd = uneConnexion.MySqlCommande;

                // The id is bound as a typed parameter instead of being placed into the SQL text.
                cmd.Parameters.Add("@idReq", MySqlDbType.Int32).Value = idReq;

                cmd.CommandText = "select base30 from signature_requisition where idrequisition = @idReq;";
                cmd.Connection.Open();

                MySqlDataReader reader = cmd.ExecuteReader();
                string base30 = string.Empty;

                // Only the first row is read, so any additional rows for the same requisition are
                // ignored.
                if (reader.Read()) base30 = reader.GetString(0);

                cmd.Connection.Close();
                // The parameters are cleared so that the command object of this connection does
                // not keep @idReq.
                cmd.Parameters.Clear();

                return base30;
            }
        }

        /// <summary>
        /// Converts a jSignature base30 string into a raster image. The string is decoded into
        /// stroke data, written as SVG text, parsed by the Svg library, rendered to a bitmap, saved
        /// as PNG into memory and read back as an Image.
        /// </summary>
        private Image GetSignaturePNG(string sigBase30)
        {
            Base30Converter converter = new Base30Converter();
            var oSig = converter.GetData(sigBase30);
            string svg = SVGConverter.ToSVG(oSig);

            SvgDocument _svg;

            // The SVG text is encoded as ASCII bytes, so any non-ASCII characters in it would not
            // survive the trip into the parser.
            MemoryStream ms = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(svg));
            _svg = SvgDocument.Open<SvgDocument>(ms);

            // The stream is not disposed, because GDI+ requires the stream behind Image.FromStream
            // to stay open for as long as the image is in use.
            MemoryStream stream = new MemoryStream();
            // Draw renders the SVG at its own size. Resetting Position to zero lets FromStream
            // read the PNG from its first byte.
            _svg.Draw().Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            stream.Position = 0;
            Image img = Image.FromStream(stream);

            return img;
        }

    }
}
