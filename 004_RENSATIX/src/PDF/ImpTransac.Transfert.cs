/*
 * Draws a branch transfer request onto PDF pages. The content goes in three parts: a header with
 * the departure branch, date, user and column titles; a list of detail lines; and a footer with
 * the delivery mode, service provider, comment and signature lines. The methods share the partial
 * class's fields `transfert`, `lstDtlTransfert`, `compteur`, `hasMorePage` and `page`.
 * `LstDtlTransfert` resumes at `compteur` and stops once a row ends at or below y = 700 while
 * lines remain. It sets `hasMorePage` so the next page can continue from the same index. The
 * footer is drawn only on the page where the last detail line has been written.
 */
using System.Linq;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;
using RENSATIX.Entites;
using System;
using System.Drawing;
namespace RENSATIX.PDF
{
    partial class ImpTransac
    {
        /// <summary>
        /// Writes the fixed header text for the current page in English or French, depending on
        /// `Langue.IsAnglais()`. The header is placed in absolute point coordinates starting at y =
        /// 105.
        /// </summary>
        private void EnteteTransfert(PdfPage page)
        {
            PdfGraphics g = page.Graphics;

            PdfStandardFont font = new PdfStandardFont(PdfFontFamily.Helvetica, 10);
            PdfStandardFont fontBold = new PdfStandardFont(PdfFontFamily.Helvetica, 10, PdfFontStyle.Bold);
            PdfStandardFont fontItalic = new PdfStandardFont(PdfFontFamily.Helvetica, 8, PdfFontStyle.Italic);
            PdfStandardFont fontUni = new PdfStandardFont(PdfFontFamily.Helvetica, 8);

            PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
            PdfSolidBrush whiteBrush = new PdfSolidBrush(Color.White);

            if (Langue.IsAnglais())
            {
                g.DrawString("Application for transfer of branch", font, brush, new RectangleF(30, 105, 300, font.Height));
                g.DrawString("Required date", font, brush, new RectangleF(400, 105, 60, font.Height));
                g.DrawString("User", font, brush, new RectangleF(400, 105 + font.Height, 60, font.Height));
                // `this.page` is the class's page counter, not the `PdfPage` parameter. The line
                // sits four text lines below the title, at 105 + 4 × font height.
                g.DrawString("Page : " + this.page.ToString() + " | Printed the : " + DateTime.Now.ToLongDateString(), fontItalic, brush, new RectangleF(400, 105 + (font.Height * 4), 200, fontItalic.Height));
            }
            else
            {
                g.DrawString("Demande de transfert de la succursale", font, brush, new RectangleF(30, 105, 300, font.Height));
                g.DrawString("Date requise", font, brush, new RectangleF(400, 105, 60, font.Height));
                g.DrawString("Usager", font, brush, new RectangleF(400, 105 + font.Height, 60, font.Height));
                g.DrawString("Page : " + this.page.ToString() + " | Imprimé le : " + DateTime.Now.ToLongDateString(), fontItalic, brush, new RectangleF(400, 105 + (font.Height * 4), 200, fontItalic.Height));
            }
            
            // The departure branch must exist in the cached branch list, because `s.nom` is read
            // without a null check.
            Succursale s = Singleton.GetInstance.LstSuccursales.Find(x => x.numero == transfert.IdSuccursaleDepart);
            g.DrawString(s.nom, fontBold, brush, new RectangleF(30, 105 + fontBold.Height, 275, fontBold.Height));
            // Values start at x = 460, just after the 60-point-wide labels at x = 400, so the ":
            // value" lines up beside each label.
            g.DrawString(": " + transfert.Date.ToLongDateString(), font, brush, new RectangleF(460, 105, 200, font.Height));
            g.DrawString(": " + Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(transfert.IdUsager).Trim(), font, brush, new RectangleF(460, 105 + font.Height, 200, font.Height));


            // Column titles are written in white and in both languages. The French title sits on
            // the first line and the English title on the line below, at 167 + font height.
            g.DrawString("PRODUIT/STOCK", fontUni, whiteBrush, new RectangleF(15, 167, 100, fontUni.Height));
            g.DrawString("PRODUCT/STOCK", fontUni, whiteBrush, new RectangleF(15, 167 + fontUni.Height, 100, fontUni.Height));
            g.DrawString("DESCRIPTION", fontUni, whiteBrush, new RectangleF(120, 167, 100, fontUni.Height));
            g.DrawString("LOCALISATION", fontUni, whiteBrush, new RectangleF(360, 167, 100, fontUni.Height));
            g.DrawString("LOCATION", fontUni, whiteBrush, new RectangleF(360, 167 + fontUni.Height, 100, fontUni.Height));
            g.DrawString("QTÉ TRANS.", fontUni, whiteBrush, new RectangleF(440, 167, 100, fontUni.Height));
            g.DrawString("QTY TRANS.", fontUni, whiteBrush, new RectangleF(440, 167 + fontUni.Height, 100, fontUni.Height));
            g.DrawString("DESTINATION", fontUni, whiteBrush, new RectangleF(510, 167, 100, fontUni.Height));
        }

        /// <summary>
        /// Draws detail lines from `lstDtlTransfert`, starting at index `compteur`, until the list
        /// is exhausted or the page is full. The loop runs only while `hasMorePage` is false, so
        /// nothing is drawn if it is already true on entry.
        /// </summary>
        private void LstDtlTransfert(PdfPage page)
        {
            PdfGraphics g = page.Graphics;

            PdfStandardFont fontUni = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont fontUniItalic = new PdfStandardFont(PdfFontFamily.Helvetica, 8, PdfFontStyle.Italic);

            PdfSolidBrush brush = new PdfSolidBrush(Color.Black);

            PdfStringFormat alignRight = new PdfStringFormat();
            alignRight.Alignment = PdfTextAlignment.Right;

            // The first row starts at y = 200, below the column titles.
            float y = 200;

            while (!hasMorePage)
            {
                // When every line has been drawn, the footer goes on this same page and the method
                // ends. This is the only path that draws the footer.
                if (compteur >= lstDtlTransfert.Count)
                {
                    PiedPageTransfert(page);
                    return;
                }

                Transfert.Detail det = lstDtlTransfert[compteur];
                // The stock, the product for that stock and its unit of measure are all loaded per
                // line. `prod` and `mesure` are dereferenced later without null checks.
                Stock stk = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(det.Idstock);
                Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(det.Idstock);
                Mesure mesure = Singleton.GetInstance.LstMesures.Find(x => x.Id == prod.uniteMesure);
                // `z` keeps the row's top edge for the fixed columns, while `y` keeps advancing as
                // the description, box count and note take extra lines.
                float z = y;

                RectangleF nomProduit = new RectangleF(120, z, 240, fontUni.Height);
                Transaction.Detail detail = null;
                string strDescri = string.Empty;

                // A positive `IdLigneTransaction` means the line comes from a billing transaction.
                // Its description and note are used in that case; otherwise the product's English
                // or French description is used and there is no note.
                if (det.IdLigneTransaction > 0)
                {
                    detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(det.IdLigneTransaction);
                    strDescri = detail.Description;
                }
                else
                {
                    if (Langue.IsAnglais())
                        strDescri = prod.descriptionAn;
                    else
                        strDescri = prod.descriptionFr;
                }

                SizeF txtDescriptionSize = fontUni.MeasureString(strDescri);

                // Counts wrapped lines in the 240-point description column by repeatedly
                // subtracting 240. For example, a 500-point description becomes 260, then 20, so
                // it adds two lines to `y` and gives `nomProduit` a height of three lines.
                while (txtDescriptionSize.Width > 240)
                {
                    txtDescriptionSize.Width -= 240;
                    y += fontUni.Height;
                    nomProduit.Height += fontUni.Height;
                }

                // The note spans nearly the page width and starts one line below the (possibly
                // wrapped) description. Its height grows the same way, using `page.Size.Width -
                // 20` as the line width.
                RectangleF txtNote = new RectangleF(15, y + fontUni.Height, page.Size.Width - 20, fontUni.Height);
                if (detail != null && !string.IsNullOrWhiteSpace(detail.Note))
                {
                    txtDescriptionSize = fontUni.MeasureString(detail.Note);

                    while (txtDescriptionSize.Width > page.Size.Width - 20)
                    {
                        txtDescriptionSize.Width = txtDescriptionSize.Width - (page.Size.Width - 20);
                        y += fontUni.Height;
                        txtNote.Height += fontUni.Height;
                    }
                }

                bool isExpanded = false;

                // A stock number of 0 means the product number is printed in the first column
                // instead of a stock number.
                if (stk.numero == 0)
                    g.DrawString(prod.numero, fontUni, brush, new RectangleF(15, z, 105, fontUni.Height));
                else
                {
                    Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    // For categories whose return-to-inventory mode is `genereStock`, the number
                    // of the old stock recorded for this transfer is shown when such a record
                    // exists. That record is looked up by transaction line id, or by detail id for
                    // a direct transfer; otherwise the current stock number is shown.
                    if (categorie != null && categorie.RetourEnInv == Categories.Retour.genereStock)
                    {
                        if(det.IdLigneTransaction > 0)
                        {
                            Transfert.Stock transfert = Singleton.GetInstance.GetDatabase.GetTransfert.GetStock(det.IdLigneTransaction);
                            if (transfert != null)
                                g.DrawString(Stock.GetNumeroParId(transfert.IdVieuxStock).ToString(), fontUni, brush, new RectangleF(15, z, 105, fontUni.Height));
                            else
                                g.DrawString(stk.numero.ToString(), fontUni, brush, new RectangleF(15, z, 105, fontUni.Height));
                        }
                        else
                        {
                            Transfert.StockDirect transfert = Singleton.GetInstance.GetDatabase.GetTransfert.GetStockDirect(det.IdDetail);
                            if (transfert != null)
                                g.DrawString(Stock.GetNumeroParId(transfert.IdVieuxStock).ToString(), fontUni, brush, new RectangleF(15, z, 105, fontUni.Height));
                            else
                                g.DrawString(stk.numero.ToString(), fontUni, brush, new RectangleF(15, z, 105, fontUni.Height));
                        }
                    }
                    else
                        g.DrawString(stk.numero.ToString(), fontUni, brush, new RectangleF(15, z, 105, fontUni.Height));

                    // In `genereStock` reservation mode, the product number goes on a second line
                    // under the stock number. If the description took only one line, the note is
                    // pushed down one line so it does not overlap, and `isExpanded` records that
                    // this shift has already been done.
                    if(categorie != null && categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                    {
                        g.DrawString(prod.numero, fontUni, brush, new RectangleF(15, z + fontUni.Height, 105, fontUni.Height));
                        if (nomProduit.Height / fontUni.Height == 1)
                        {
                            txtNote.Y += fontUni.Height;
                            isExpanded = true;
                        }
                    }
                }

                if (Langue.IsAnglais())
                    g.DrawString(strDescri, fontUni, brush, nomProduit);
                else
                    g.DrawString(strDescri, fontUni, brush, nomProduit);

                string strInfo = string.Empty;

                // An optional italic quantity summary is right-aligned under the description
                // block, at `z + nomProduit.Height`. It takes one extra line, and the note moves
                // down unless it was already moved for the product number.
                if (prod != null && stk != null)
                {
                    Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    
                    if (prod.ControleQuantite == Produit.ControleDeLaQuantite.seVendALaBoite && stk.ContenantTotal > 0)
                    {
                        // Box count is the quantity divided by the container total, rounded to 4
                        // decimals with midpoint away from zero. For example, 30 / 12 gives
                        // 2.5000.
                        decimal nbrbte = Math.Round(System.Convert.ToDecimal(det.QteTransfere) / stk.ContenantTotal, 4, MidpointRounding.AwayFromZero);
                        
                        if (!Langue.IsAnglais())
                            strInfo = Methodes.DecimalToString(nbrbte) + " Boîte(s)";
                        else
                            strInfo = Methodes.DecimalToString(nbrbte) + " Box(es)";
                        
                        g.DrawString(strInfo, fontUniItalic, brush, new RectangleF(120, z + nomProduit.Height, 230, fontUniItalic.Height), alignRight);
                        if(!isExpanded)
                            txtNote.Y += fontUni.Height;

                        y += fontUni.Height;
                    }
                    else if (cat != null && cat.AffNbreBoiteLivraison && stk.ContenantTotal > 0 && stk.NbreUnite > 0)
                    {
                        // Splits the transferred quantity into whole boxes and units from the
                        // container total and units per box. The units-per-box figure is appended
                        // to the text after rounding to 4 decimals.
                        Methodes.stCalcul calcul = Methodes.CalculDeLaQuantite(Convert.ToDecimal(stk.ContenantTotal), Convert.ToDecimal(stk.NbreUnite), Convert.ToDecimal(det.QteTransfere));
                        if (!Langue.IsAnglais())
                            strInfo = calcul.Boite + " Boîte(s) et " + calcul.Unite + " unité(s)";
                        else
                            strInfo = calcul.Boite + " Box(es) and " + calcul.Unite + " unit(s)";

                        if (stk.NbreUnite > 0)
                        {
                            if (!Langue.IsAnglais())
                                strInfo += " (" + Methodes.DecimalToString(Math.Round(stk.NbreUnite, 4, MidpointRounding.AwayFromZero)) + " par boîte)";
                            else
                                strInfo += " (" + Methodes.DecimalToString(Math.Round(stk.NbreUnite, 4, MidpointRounding.AwayFromZero)) + " per box)";
                        }

                        g.DrawString(strInfo, fontUniItalic, brush, new RectangleF(120, z + nomProduit.Height, 230, fontUniItalic.Height), alignRight);
                        if (!isExpanded)
                            txtNote.Y += fontUni.Height;

                        y += fontUni.Height;
                    }
                }

                g.DrawString(Localisation.GetLocalisationNomParId(det.IdLocalisationDepart), fontUni, brush, new RectangleF(360, z, 80, fontUni.Height));
                // Quantity is formatted with two decimals and right-aligned so that it ends at x =
                // 475. The unit code follows it at x = 480.
                g.DrawString(det.QteTransfere.ToString("N2"), fontUni, brush, new RectangleF(400, z, 75, fontUni.Height), alignRight);
                g.DrawString(mesure.Code, fontUni, brush, new RectangleF(480, z, 20, fontUni.Height));
                g.DrawString(Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(det.IdSuccursaleDestination), fontUni, brush, new RectangleF(510, z, 300, fontUni.Height));

                // The note is drawn only for transaction-based lines that have non-blank note
                // text, and it adds one line to `y`.
                if (detail != null && !string.IsNullOrWhiteSpace(detail.Note))
                {
                    g.DrawString(string.Format("Note : {0}", detail.Note), fontUni, brush, txtNote);
                    y += fontUni.Height;
                }

                // The line is counted as done before the page-full check, so the next page resumes
                // at the following detail. Each row ends with a gap of two line heights.
                compteur++;
                y += fontUni.Height * 2;
                // The 700-point limit matches the footer's top rule. If the last line crosses it,
                // `hasMorePage` stays false, and the next iteration draws the footer on this page.
                if (y >= 700 && compteur < lstDtlTransfert.Count)
                {
                    hasMorePage = true;
                }
            }
        }

        /// <summary>
        /// Draws the footer under a rule at y = 700. The supplier label and name appear only when a
        /// supplier is found for `IdFournisseurService`, and the delivery mode value appears only
        /// when its id is in the cached list.
        /// </summary>
        private void PiedPageTransfert(PdfPage page)
        {
            PdfGraphics g = page.Graphics;

            PdfStandardFont fontUni = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont subFontUni = new PdfStandardFont(PdfFontFamily.Helvetica, 6, PdfFontStyle.Italic);

            PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
            PdfPen pen = new PdfPen(brush, 0.5f);

            g.DrawLine(pen, 10, 700, page.Size.Width - 20, 700);

            Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(transfert.IdFournisseurService);

            if (Langue.IsAnglais())
            {
                g.DrawString("Delivery mode", fontUni, brush, new RectangleF(15, 710, 80, fontUni.Height));
                if (fournisseur != null)
                    g.DrawString("Service provider", fontUni, brush, new RectangleF(15, 710 + fontUni.Height, 100, fontUni.Height));
                g.DrawString("Comment", fontUni, brush, new RectangleF(15, 710 + (fontUni.Height * 2), 60, fontUni.Height));
            }
            else
            {
                g.DrawString("Mode de livraison", fontUni, brush, new RectangleF(15, 710, 80, fontUni.Height));
                if (fournisseur != null)
                    g.DrawString("Fourn. de service", fontUni, brush, new RectangleF(15, 710 + fontUni.Height, 100, fontUni.Height));
                g.DrawString("Commentaire", fontUni, brush, new RectangleF(15, 710 + (fontUni.Height * 2), 60, fontUni.Height));
            }

            ModeLivraison livraison = Singleton.GetInstance.LstModeLivraison.Find(x => x.IdModeLivraison == transfert.IdModeLivraison);
            if(livraison != null)
            {
                if(Langue.IsAnglais())
                    g.DrawString(": " + livraison.Anglais, fontUni, brush, new RectangleF(85, 710, 200, fontUni.Height));
                else
                    g.DrawString(": " + livraison.Francais, fontUni, brush, new RectangleF(85, 710, 200, fontUni.Height));
            }

            // Shows the supplier's display name when it is not blank, otherwise its regular name.
            if (fournisseur != null)
                g.DrawString(": " + ((!string.IsNullOrWhiteSpace(fournisseur.NomAffichage)) ? fournisseur.NomAffichage : fournisseur.Nom), fontUni, brush, new RectangleF(85, 710 + fontUni.Height, 200, fontUni.Height));
            // The comment box starts on the fourth footer line and is three lines tall, 400 points
            // wide.
            g.DrawString(transfert.Commentaire, fontUni, brush, new RectangleF(15, 710 + (fontUni.Height * 3), 400, fontUni.Height * 3));
            // Three signature rules sit on the right side, 25 points apart. Each caption is placed
            // 2 points below its rule.
            g.DrawLine(pen, 425, 720, 585, 720);
            g.DrawLine(pen, 425, 745, 585, 745);
            g.DrawLine(pen, 425, 770, 585, 770);

            if (Langue.IsAnglais())
            {
                g.DrawString("Signature of carrier", subFontUni, brush, new RectangleF(430, 722, 200, subFontUni.Height));
                g.DrawString("Transfer completed the", subFontUni, brush, new RectangleF(430, 747, 200, subFontUni.Height));
                g.DrawString("Transfer completed by", subFontUni, brush, new RectangleF(430, 772, 200, subFontUni.Height));
            }
            else
            {
                g.DrawString("Signature du transporteur", subFontUni, brush, new RectangleF(430, 722, 200, subFontUni.Height));
                g.DrawString("Transfert complété le", subFontUni, brush, new RectangleF(430, 747, 200, subFontUni.Height));
                g.DrawString("Transfert complété par", subFontUni, brush, new RectangleF(430, 772, 200, subFontUni.Height));
            }
        }
    }
}
