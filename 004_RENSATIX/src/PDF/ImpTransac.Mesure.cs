/*
 * Draws a measurement sheet for one transaction onto Syncfusion PDF pages. EnteteMesure fills the
 * top of a page from the mesureSurface field: client name, address and phones, the ship-to block,
 * the comment, and bilingual column titles over a gradient band. LstDetailMesure then draws the
 * measurement lines from lstDtlMesure below that band. It shares the fields compteur and
 * hasMorePage across calls: compteur keeps the index of the next line to draw, and hasMorePage
 * stops the loop once the page is full. hasMorePage must be false on entry, otherwise no line is
 * drawn. rectangleGradue is an independent helper that paints a vertical gray gradient out of
 * solid bands.
 */
using Syncfusion.Pdf;
using Syncfusion.Pdf.Barcode;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Tables;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Drawing;
using System.Linq;

namespace RENSATIX.PDF
{
    partial class ImpTransac
    {
        /// <summary>
        /// Draws one band per gray level, from couleurMax down to couleurMin (excluded), each band
        /// epaisseur tall and spanning the page width minus 10 on each side. For example, min 200,
        /// max 250 and hauteur 100 give 50 bands 2 units tall, going from gray 250 down to 201.
        /// Because of integer division, hauteur 90 with the same range gives bands 1 unit tall, 50
        /// units in all, and any hauteur below the range gives bands of height 0.
        /// </summary>
        void rectangleGradue(PdfPage page, int couleurMin, int couleurMax, int ligne, int hauteur)
        {
            PdfGraphics g = page.Graphics;
            int couleur = couleurMax;

            // Returning here prevents a division by zero or a negative count when the range is
            // empty.
            if (couleurMin >= couleurMax)
                return;

            int epaisseur = hauteur / (couleurMax - couleurMin//Hauteur de la ligne
            );

            for (; couleur > couleurMin; couleur--)
            {
                PdfSolidBrush grayBrush = new PdfSolidBrush(color: Color.FromArgb(couleur, couleur, couleur));
                g.DrawRectangle(grayBrush, 10, ligne, page.Size.Width - 20, epaisseur);
                ligne += epaisseur;
            }
        }
        
        void EnteteMesure(PdfPage page)
        {
            PdfGraphics g = page.Graphics;
            PdfStandardFont defaultFont = new PdfStandardFont(PdfFontFamily.Helvetica, 10);
            PdfStandardFont columnTitleFont = new PdfStandardFont(PdfFontFamily.Helvetica, 9);
            PdfStandardFont addressFont = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfSolidBrush blackBrush = new PdfSolidBrush(Color.Black);
            PdfPen blackPen = new PdfPen(Color.Black);

            // The transaction comes from the IdTransaction of mesureSurface, and the client comes
            // from that transaction.
            var _transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(mesureSurface.IdTransaction);

            var _client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(_transac.IdClient);
           var lstTelephones = Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(_client.IdClient);

            // The array has one slot per phone. A phone whose type matches none of the four cases
            // leaves its slot null. isValide is filled by reference but is not read afterwards in
            // this method.
            string[] stringTelephone = new string[lstTelephones.Count];
            bool isValide = false;
            for (int i = 0; i < lstTelephones.Count; i++)
            {
                switch (lstTelephones[i].TypeTelephone)
                {
                    case Parametre.TypeTelephone.fax:
                        stringTelephone[i] = "Télécopieur/Fax : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref isValide);
                        break;
                    case Parametre.TypeTelephone.cellulaire:
                        stringTelephone[i] = "Cellulaire/Mobile : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref isValide);
                        break;
                    case Parametre.TypeTelephone.telephone:
                        stringTelephone[i] = "Téléphone/Phone : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref isValide);
                        break;
                    case Parametre.TypeTelephone.pagette:
                        stringTelephone[i] = "Pagette/Pager : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref isValide);
                        break;
                }
            }

            //Écrire dans la facture PDF		
            g.DrawString("CLIENT", addressFont, blackBrush, new RectangleF(30, 110 - defaultFont.Height, 240, addressFont.Height));
            g.DrawString(_client.Prenom + " " + _client.Nom, addressFont, blackBrush, new RectangleF(50, 115 + addressFont.Height - defaultFont.Height, 220, addressFont.Height));
            g.DrawString(_client.Adresse + " " + _client.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(_client.IdProvince) + "), " + _client.CodePostal, addressFont, blackBrush, new RectangleF(50, 115 + addressFont.Height * 2 - defaultFont.Height, 220, addressFont.Height * 2));

            // Only the first two phone entries are printed, on rows 4 and 5 under the client
            // heading.
            for (int i = 0; i < stringTelephone.Length; i++)
            {
                if (i > 1)
                    break;

                g.DrawString(stringTelephone[i], addressFont, blackBrush, new RectangleF(50, Convert.ToInt32(115 + addressFont.Height * (i + 4) - defaultFont.Height), 220, addressFont.Height));
            }

            g.DrawString("EXPÉDIÉ À / DELIVERED TO :", addressFont, blackBrush, new RectangleF(320, 110 - defaultFont.Height, 240, addressFont.Height));
            // A blank first ship-to line prints "MÊME / SAME" instead. Otherwise all four lines
            // are printed, with null replaced by an empty string, and the fourth gets two rows of
            // height so it can wrap.
            if (!string.IsNullOrWhiteSpace(_transac.ExpedieA1))
            {
                g.DrawString((_transac.ExpedieA1 != null ? _transac.ExpedieA1 : string.Empty), addressFont, blackBrush, new RectangleF(340, 115 + addressFont.Height - defaultFont.Height, 220, addressFont.Height));
                g.DrawString((_transac.ExpedieA2 != null ? _transac.ExpedieA2 : string.Empty), addressFont, blackBrush, new RectangleF(340, 115 + addressFont.Height * 2 - defaultFont.Height, 220, addressFont.Height));
                g.DrawString((_transac.ExpedieA3 != null ? _transac.ExpedieA3 : string.Empty), addressFont, blackBrush, new RectangleF(340, 115 + addressFont.Height * 3 - defaultFont.Height, 220, addressFont.Height));
                g.DrawString((_transac.ExpedieA4 != null ? _transac.ExpedieA4 : string.Empty), addressFont, blackBrush, new RectangleF(340, 115 + addressFont.Height * 4 - defaultFont.Height, 220, addressFont.Height * 2));
            }
            else
                g.DrawString("MÊME / SAME", addressFont, blackBrush, new RectangleF(340, 115 + addressFont.Height - defaultFont.Height, 400, addressFont.Height));

            //Section note
            if (Langue.IsAnglais())
                g.DrawString("Comment : ", defaultFont, blackBrush, new RectangleF(2, 115 + addressFont.Height * 5, 100, defaultFont.Height));
            else
                g.DrawString("Commentaire : ", defaultFont, blackBrush, new RectangleF(2, 115 + addressFont.Height * 5, 100, defaultFont.Height));

            // The comment box starts at x 85 and is two rows of the default font tall.
            g.DrawString(mesureSurface.Commentaire, defaultFont, blackBrush, new RectangleF(85, 115 + addressFont.Height * 5, page.Size.Width - 100, defaultFont.Height * 2));


            g.DrawLine(blackPen, 0, 195, page.Size.Width, 195);

            //Ligne pour les entêtes
            PdfLinearGradientBrush gradientBrush = new PdfLinearGradientBrush(new RectangleF(0, 195, page.Size.Width, 30), new PdfColor(Color.White), new PdfColor(Color.LightGray), 90f);
            g.DrawRectangle(gradientBrush, new RectangleF(0, 195, page.Size.Width, 30));

            //Entêtes du tableau des transactions
            g.DrawString("LIGNE", columnTitleFont, blackBrush, new RectangleF(0, 200, 80, defaultFont.Height));
            g.DrawString("LINE", columnTitleFont, blackBrush, new RectangleF(0, 200 + defaultFont.Height, 80, defaultFont.Height));

            g.DrawString("DESCRIPTION", columnTitleFont, blackBrush, new RectangleF(40, 200, 100, defaultFont.Height));

            g.DrawString("QTÉ", columnTitleFont, blackBrush, new RectangleF(340, 200, 80, defaultFont.Height));
            g.DrawString("QTY", columnTitleFont, blackBrush, new RectangleF(340, 200 + defaultFont.Height, 80, defaultFont.Height));

            g.DrawString("UM", columnTitleFont, blackBrush, new RectangleF(370, 200, 80, defaultFont.Height));
            

            g.DrawString("MESURE", columnTitleFont, blackBrush, new RectangleF(410, 200, 100, defaultFont.Height));
            g.DrawString("MEASURE", columnTitleFont, blackBrush, new RectangleF(410, 200 + defaultFont.Height, 100, defaultFont.Height));

            g.DrawString("COÛT MAIN D'OEUVRE", columnTitleFont, blackBrush, new RectangleF(680, 200, 200, defaultFont.Height));
            g.DrawString("LABOUR COST", columnTitleFont, blackBrush, new RectangleF(680, 200 + defaultFont.Height, 200, defaultFont.Height));

        }
        void LstDetailMesure(PdfPage page)
        {
            PdfGraphics g = page.Graphics;
            PdfStandardFont defaultFont = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfSolidBrush blackBrush = new PdfSolidBrush(Color.Black);
            PdfPen blackPen = new PdfPen(Color.Black);
            PdfStringFormat drawFormat = new PdfStringFormat();
            drawFormat.Alignment = PdfTextAlignment.Right;
            
            // Rows start at y 240, just below the header band, which ends at y 225.
            int ligneY = 240;
            while (!hasMorePage)
            {
                // Once every line has been drawn, the loop ends without setting hasMorePage.
                if (compteur >= lstDtlMesure.Count)
                    break;

                var ligneMesure = lstDtlMesure[compteur];

                var dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(ligneMesure.IdLigneTransaction);

                // Conditions are ordered by the numeric value of TypeDeCondition, so they print in
                // a fixed order.
                var lstCondition = MesuresSurface.Conditions.GetLstConditionsParIdLigneTransac(ligneMesure.IdLigneTransaction).OrderBy(c => Convert.ToInt32(c.TypeDeCondition)).ToList();
                int nbCondition = lstCondition.Count-1;

                // The space estimate counts one extra row for each condition beyond four, clamped
                // at zero. For example, 6 conditions give 2 extra rows here.
                int nbLigneCondition = nbCondition -3;
                if (nbLigneCondition < 0)
                    nbLigneCondition = 0;

                // If the line would reach the bottom margin of four rows, the method flags a new
                // page and returns before incrementing compteur, so the next call draws this same
                // line first.
                if (ligneY + defaultFont.Height*2 + (defaultFont.Height* nbLigneCondition) > page.Size.Height - (defaultFont.Height * 4) && compteur < lstDtlMesure.Count)
                {
                    hasMorePage = true;
                    return;
                }

                g.DrawString(dtlTransac.Ligne.ToString(), defaultFont, blackBrush, new RectangleF(5, ligneY, 30, defaultFont.Height));

                // The description box is six rows tall, so long text wraps down into the space
                // used by the details and conditions.
                g.DrawString(dtlTransac.Description, defaultFont, blackBrush, new RectangleF(40, ligneY, 270, defaultFont.Height * 6));

                // A null quantity is shown as 0, right-aligned in a 45-unit column.
                g.DrawString(Methodes.DecimalToString(dtlTransac.QteVendue != null ? dtlTransac.QteVendue.Value : 0), defaultFont, blackBrush, new RectangleF(315, ligneY, 45, defaultFont.Height), drawFormat);

                string uniteMesure = string.Empty;
                Mesure mesure = null;
                // The unit code comes from the shared LstMesures by id. It stays empty when the id
                // is missing, zero, or not found.
                if (dtlTransac.IdUniteMesure.HasValue && dtlTransac.IdUniteMesure.Value > 0)
                    mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure.Value);

                if (mesure != null)
                    uniteMesure = mesure.Code;


                g.DrawString(uniteMesure, defaultFont, blackBrush, new RectangleF(370, ligneY, 40, defaultFont.Height));

                //Ligne de mesure
                g.DrawLine(blackPen, 410, ligneY + defaultFont.Height, 675, ligneY + defaultFont.Height);
                // The measure text sits on the underline drawn at the bottom of the first row. A
                // blank measure leaves only the empty line to fill in by hand.
                if (!string.IsNullOrWhiteSpace(ligneMesure.Mesure))
                    g.DrawString(ligneMesure.Mesure, defaultFont, blackBrush, new RectangleF(410, ligneY, 265, defaultFont.Height));


                //Case pour prix installation
                g.DrawRectangle(blackPen, new RectangleF(680, ligneY - defaultFont.Height, 100, defaultFont.Height * 2));
                // The labour box is drawn one row above ligneY and spans two rows. The planned
                // amount is formatted as currency using the current culture and is left out when
                // it is zero.
                if (ligneMesure.MtnInstallationPrevue != 0)
                    g.DrawString(ligneMesure.MtnInstallationPrevue.ToString("C"), defaultFont, blackBrush, new RectangleF(720, ligneY, 50, defaultFont.Height), drawFormat);

                // This moves down past the main row to the details area.
                ligneY += Convert.ToInt32(defaultFont.Height * 2);

                //Ligne de détail
                if (Langue.IsAnglais())
                    g.DrawString("Details : ", defaultFont, blackBrush, new RectangleF(340, ligneY, 80, defaultFont.Height));
                else
                    g.DrawString("Détails : ", defaultFont, blackBrush, new RectangleF(340, ligneY, 80, defaultFont.Height));
                // Two rules, one and three rows down, give the details text a three-row box
                // between x 410 and the right margin.
                g.DrawLine(blackPen, 410, ligneY + defaultFont.Height, page.Size.Width - 10, ligneY + defaultFont.Height);
                g.DrawLine(blackPen, 410, ligneY + defaultFont.Height * 3, page.Size.Width - 10, ligneY + defaultFont.Height * 3);
                if (!string.IsNullOrWhiteSpace(ligneMesure.Details))
                    g.DrawString(ligneMesure.Details, defaultFont, blackBrush, new RectangleF(410, ligneY, page.Size.Width -420, defaultFont.Height * 3));



                //Information sur les conditions
                nbCondition = 0;
                // Each condition takes one row starting at the details row: its name at x 5 and a
                // blank line from 220 to 335 for a handwritten value. The name is in English or
                // French depending on the language.
                foreach (var condition in lstCondition)
                {
                    string nom = string.Empty;
                    if (Langue.IsAnglais())
                        nom = condition.NomAnglais;
                    else
                        nom = condition.Nom;
                    g.DrawString(nom, defaultFont, blackBrush, new RectangleF(5, ligneY + defaultFont.Height * nbCondition, 200, defaultFont.Height));
                    g.DrawLine(blackPen, 220, ligneY + defaultFont.Height * nbCondition + defaultFont.Height, 335, ligneY + defaultFont.Height * nbCondition + defaultFont.Height);

                    nbCondition++;
                }


                nbLigneCondition = 0;
                // The actual advance adds one row for each condition beyond three. For example, 5
                // conditions give 6 + 2 = 8 rows.
                nbLigneCondition = nbCondition - 3;
                if (nbLigneCondition < 0)
                    nbLigneCondition = 0;

                //3 conditions * 2 lignes * la hauteur de défaultFont  = les 3 conditions
                ligneY += Convert.ToInt32(defaultFont.Height * 6 + (defaultFont.Height * nbLigneCondition));
                
                // The index moves on only after the line is fully drawn.
                compteur++;

                // After drawing, reaching the bottom margin while lines remain sets hasMorePage,
                // which also ends the while loop.
                if (ligneY >= page.Size.Height - (defaultFont.Height * 4) && compteur < lstDtlMesure.Count)
                    hasMorePage = true;
            }
        }
    }
}
