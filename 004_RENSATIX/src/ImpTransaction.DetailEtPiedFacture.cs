/*
 * Draws the item-detail body, footer and totals of a transaction printout one page at a time
 * through PrintDocument page events. detailFacture walks the transaction's detail rows starting
 * from the class field compteur and skips rows that do not belong to the requested invoice. It
 * estimates wrapped line counts, prints group headers and subtotals, and breaks the page when the
 * vertical cursor nears y 900. On a page break or at the end it calls PiedFacture for the footer
 * band, and on the last page calculerTotaux prints subtotal, taxes, total, payments and balance.
 * compteur, groupeEnCours, dblTotalGroupe and compteurPaiement persist between page events, so
 * each page resumes where the previous one stopped, while small helpers measure text and draw a
 * diagonal watermark.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using Syncfusion.Pdf.Parsing;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class ImpTransaction : PrintDocument
    {
        /// <summary>
        /// Prints rows starting at compteur until the page fills, and sets ev.HasMorePages to
        /// request another page. The outer while ends when a page break sets that flag or the end
        /// branch returns. Rows are reloaded and re-sorted on every page, so compteur indexes the
        /// same sorted order each time.
        /// </summary>
        private void detailFacture(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font fontD = new Font("Consolas", 6);
            Font fontG = new Font("Consolas", 6, FontStyle.Bold);
            Font font = new Font("Segoe UI", 8);
            Font italic = new Font("Segoe UI", 7, FontStyle.Italic);
            Font police = new Font("Segoe UI", 7);
            // The detail area starts below the header, at 300 plus six body-line heights.
            // Everything below uses this value as the running vertical cursor.
            int Ycourant = (int)(300 + font.GetHeight() * 6);
            SolidBrush brush = new SolidBrush(Color.Black);
            SolidBrush brushGris = new SolidBrush(Color.LightGray);
            Pen pen = new Pen(Color.White);

            // Right-to-left direction makes numbers drawn with this format hug the right edge of
            // their rectangle, which aligns the quantity and price columns.
            StringFormat format = new StringFormat(StringFormatFlags.DirectionRightToLeft);

            List<DetailTransaction> donnees = DetailTransaction.GetListeDetailTransactionParIdTransaction(TransactionClient.IdTransaction);
            // Sorting by group, then sequence, keeps each group's rows together. The subtotal
            // logic relies on this, because a group's total is printed when the first row of a
            // different group appears.
            donnees = donnees.OrderBy(order => order.Groupe).ThenBy(order => order.Sequence).ToList();

            Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(TransactionClient.IdClient);

            while (!ev.HasMorePages)
            {
                if (compteur < donnees.Count)
                {
                    DetailTransaction det = donnees[compteur];

                    // A row is skipped without drawing when any of these holds: a split invoice
                    // (number containing "-") is printed and the row belongs to another invoice;
                    // the not-yet-invoiced lines are printed and the row carries an invoice number
                    // other than empty or "0"; the row has status 20 and another invoice number;
                    // or the transaction is flat-rate, its details are hidden, and the row is not
                    // status 20. The same test is repeated in the miscellaneous total at the end.
                    if ((appelePar == AppelePar.facture && NoFacture.Contains("-") && NoFacture != det.NoFacture) || (NoFacture == Langue.GetChaine("LignesNF") && det.NoFacture != "" && det.NoFacture != "0") || (det.NoFacture != NoFacture && det.Statut == 20) || (Transactionsss.EstForfaitaire(TransactionClient.IdTransaction) && !afficherDtlForfaitaire && !(det.Statut == 20)))
                    {
                        compteur++;
                        continue;
                    }

                    // The product number is the default row label. A stock number above 1 replaces
                    // it, or, for distributors, is kept apart and printed on a second line under
                    // the product number.
                    Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(det.IdProduit);
                    Stock stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(det.IdStock);
                    string noteDet = string.Empty;
                    string noteDetProd = string.Empty;
                    if (produit != null)
                        noteDet = produit.numero;
                    if (stock != null)
                    {
                        if (stock.numero > 1)
                        {
                            if (!Singleton.GetInstance.Parametre.Distributeur)
                                noteDet = stock.numero.ToString();
                            else
                                noteDetProd = stock.numero.ToString();
                        }
                    }


                    // A row that opens a new non-zero group first closes the previous group, if
                    // any, with its subtotal band. It then draws the new group's header, unless
                    // only group totals are printed.
                    if (det.Groupe != 0 && det.Groupe != groupeEnCours)
                    {
                        int top;
                        if (groupeEnCours != 0)
                            top = font.Height * 2;
                        else
                            top = font.Height;
                        g.FillRectangle(brushGris, new Rectangle(10, Ycourant, 800, font.Height));
                        if (groupeEnCours != 0)
                        {
                            string TotalAffiche = "TOTAL " + GroupeTransaction.getNomDuGroupe(TransactionClient.IdTransaction, groupeEnCours);
                            g.DrawString(TotalAffiche, font, brush, new Rectangle(20, Ycourant, 700, font.Height));
                            // dblTotalGroupe holds the running sum of det.Total for the current
                            // group and is cleared once printed.
                            g.DrawString(dblTotalGroupe.ToString("C"), font, brush, new Rectangle(730, Ycourant, 110, font.Height));
                            dblTotalGroupe = 0;
                            // Advances one line for the subtotal plus one blank line before the
                            // next header.
                            Ycourant = Ycourant + (int)font.GetHeight();
                            Ycourant += font.Height;
                            g.DrawLine(pen, 20, Ycourant, 799, Ycourant);
                        }

                        if (!seulementGroupes)
                        {

                            //L'entête du groupe
                            g.FillRectangle(brushGris, new Rectangle(10, Ycourant, 800, font.Height));
                            string NomGroupe = "GROUPE : " + GroupeTransaction.getNomDuGroupe(TransactionClient.IdTransaction, det.Groupe);
                            g.DrawString(NomGroupe.ToString(), font, brush, new Rectangle(20, Ycourant, ev.PageBounds.Width, font.Height));
                            Ycourant = Ycourant + (int)font.GetHeight();
                        }

                    }
                    // groupeEnCours is kept across pages, so a group that continues on a new page
                    // keeps accumulating and gets no second header.
                    if (det.Groupe != 0)
                    {
                        groupeEnCours = det.Groupe;
                        dblTotalGroupe += det.Total;
                    }

                    // Product rows get their description rebuilt in the client's language; rows
                    // without a product keep their stored text.
                    if (det.IdProduit > 0)
                        det.Description = Methodes.GetDescriptionProduit(det.IdProduit, true, det, client.LangueDuClient);

                    // The description column starts at x 115 and is 295 wide. The note and pieces
                    // boxes start at 125 and span the page width minus 200.
                    Rectangle Rect = new Rectangle(115, Ycourant, 295, font.Height);

                    Rectangle RectNote = new Rectangle(125, Ycourant, ev.PageBounds.Width - 200, police.Height);
                    Rectangle RectPiece = new Rectangle(125, Ycourant, ev.PageBounds.Width - 200, police.Height);

                    if (!seulementGroupes)
                    {

                        // Wrapping is estimated, not laid out: one line, plus one more per 295
                        // pixels of overflow. Example: a 700-pixel description goes 700→405→110,
                        // giving two extra lines, so three lines and a Rect.Height of three font
                        // heights.
                        SizeF SizeCapture = g.MeasureString(det.Description, font);
                        Ycourant += font.Height;

                        while (SizeCapture.Width > 295)
                        {

                            Ycourant += font.Height;
                            SizeCapture.Width -= 295;
                            Rect.Height += font.Height;

                        }

                        // The note box is placed at the current cursor. The cursor then moves one
                        // line, plus one per overflow of the box width. The step uses the small
                        // font's height when pieces follow and the body font height otherwise, so
                        // a note sits tighter above a pieces line.
                        if (det.Note != "")
                        {
                            //Texte des sous-entrées
                            RectNote.Y = Ycourant;
                            if (!string.IsNullOrWhiteSpace(det.Piece))
                                Ycourant += police.Height;
                            else
                                Ycourant += font.Height;
                            SizeCapture = g.MeasureString("Note : " + det.Note, police);

                            while (SizeCapture.Width > ev.PageBounds.Width - 200)
                            {
                                if (!string.IsNullOrWhiteSpace(det.Piece))
                                    Ycourant += police.Height;
                                else
                                    Ycourant += font.Height;
                                SizeCapture.Width = SizeCapture.Width - (ev.PageBounds.Width - 200);
                                RectNote.Height += police.Height;
                            }
                        }

                        //Texte des sous-entrées
                        if (det.Piece != "")
                        {
                            // The pieces box follows the note (or the description) in the same
                            // way, always stepping by the body font height.
                            RectPiece.Y = Ycourant;
                            Ycourant += font.Height;
                            SizeCapture = g.MeasureString("Pièces : " + det.Piece, police);
                            while (SizeCapture.Width > ev.PageBounds.Width - 200)
                            {
                                Ycourant += font.Height;
                                SizeCapture.Width = SizeCapture.Width - (ev.PageBounds.Width - 200);
                                RectPiece.Height += police.Height;
                            }
                        }
                    }

                    // The measured row would cross y 900, where the footer starts, so none of it
                    // is drawn. Its total is removed from the group sum because compteur is not
                    // advanced, and the same row is added again on the next page.
                    if (Ycourant >= 900)
                    {
                        if (det.Groupe != 0)
                            dblTotalGroupe -= det.Total;
                        PiedFacture(ev);
                        // The continuation notice is printed in both French and English below the
                        // totals area.
                        g.DrawString("AUTRES PAGES...", font, brush, new Rectangle(550, 915 + font.Height * 3, 220, font.Height));
                        g.DrawString("MORE PAGES...", font, brush, new Rectangle(550, 915 + font.Height * 4, 220, font.Height));
                        ev.HasMorePages = true;
                        return;
                    }
                    else
                    {
                        //Affichage de la séquence du détail
                        if (det.Groupe == 0 && !seulementGroupes)
                            g.DrawString(det.Sequence.ToString().PadLeft(2, '0'), fontG, brush, new Rectangle(5, Rect.Y, 110, fontG.Height));

                        //Affichage du numéro du produit
                        if (!Singleton.GetInstance.Parametre.ImprimerNoFacture && !seulementGroupes)
                        {
                            g.DrawString(noteDet, fontD, brush, new Rectangle(20, Rect.Y, 500, fontD.Height));
                            if (Singleton.GetInstance.Parametre.Distributeur && !string.IsNullOrWhiteSpace(noteDetProd))
                            {
                                g.DrawString(noteDetProd, fontD, brush, new Rectangle(20, Rect.Y + fontD.Height, 500, fontD.Height));
                                Ycourant += font.Height;
                            }
                        }

                        //Affichage de la description du produit
                        if (!string.IsNullOrWhiteSpace(det.Description) && !seulementGroupes)
                        {
                            g.DrawString(det.Description, font, brush, Rect);

                            // Ordered, shipped and remaining quantities go in three right-aligned
                            // 60-pixel columns at x 410, 480 and 550. The unit code goes at 690
                            // unless the picking layout uses that column.
                            if (Quantites)
                            {
                                g.DrawString(Methodes.DecimalToString(Convert.ToDecimal(det.QteCommande)), font, brush, new Rectangle(410, Rect.Y, 60, font.Height), format);
                                g.DrawString(Methodes.DecimalToString(Convert.ToDecimal(det.QteExpedie)), font, brush, new Rectangle(480, Rect.Y, 60, font.Height), format);
                                g.DrawString(Methodes.DecimalToString(Convert.ToDecimal(det.QteASuivre)), font, brush, new Rectangle(550, Rect.Y, 60, font.Height), format);
                                if (!Ceuillette)
                                    g.DrawString(Mesure.GetCodeParId(det.IdUniteMesure), police, brush, new Rectangle(690, Rect.Y, 30, police.Height));
                            }

                            // The picking layout moves the unit code to 620 and shows the shipped
                            // quantity as boxes at x 695. For products sold by the box, the
                            // quantity is divided by the box content and rounded to four places:
                            // 30 shipped with a content of 12 gives 2.5 boxes.
                            if (Ceuillette)
                            {
                                g.DrawString(Mesure.GetCodeParId(det.IdUniteMesure), police, brush, new Rectangle(620, Rect.Y, 30, police.Height));

                                Produit produitE = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(det.IdProduit);
                                Stock stockE = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(det.IdStock);

                                if (produitE != null && stockE != null && produitE.ControleQuantite == Produit.ControleDeLaQuantite.seVendALaBoite && stockE.ContenantTotal > 0)
                                {
                                    decimal decNombreBoit = Math.Round(Math.Abs(Convert.ToDecimal(det.QteExpedie)) / stockE.ContenantTotal, 4, MidpointRounding.AwayFromZero);
                                    if (!Langue.IsAnglais())
                                        g.DrawString(Methodes.DecimalToString(decNombreBoit) + " Boîte(s)", font, brush, new Rectangle(695, Rect.Y, 200, font.Height));
                                    else
                                        g.DrawString(Methodes.DecimalToString(decNombreBoit) + " Box(es)", font, brush, new Rectangle(695, Rect.Y, 200, font.Height));
                                }
                                else if (det.Categorie != null && det.Categorie.CalculerQteBoite && produitE != null && stockE != null && stockE.ContenantTotal > 0 && stockE.NbreUnite > 0)
                                {
                                    // For categories that compute boxes, the quantity is split
                                    // into whole boxes and remaining units. Example: 30 shipped,
                                    // content 12, 4 units per box gives boxes floor(30/12)=2 and
                                    // remainder ceil(30-24)=6. The content per unit is 12/4=3, so
                                    // units are floor(6/3)=2, printed as "2 Boîte(s) et 2
                                    // unité(s)" with "(4 par boîte)" on the next line.
                                    decimal decNombreBoit = Math.Floor(Math.Abs(Convert.ToDecimal(det.QteExpedie)) / stockE.ContenantTotal);
                                    decimal decResteQteUnite = Math.Ceiling(Math.Abs(Convert.ToDecimal(det.QteExpedie)) - decNombreBoit * stockE.ContenantTotal);
                                    decimal decQteUniteDansBoit = stockE.ContenantTotal / stockE.NbreUnite;
                                    decResteQteUnite = Math.Floor(decResteQteUnite / decQteUniteDansBoit);

                                    if (!Langue.IsAnglais())
                                        g.DrawString(decNombreBoit.ToString() + " Boîte(s) et " + decResteQteUnite.ToString() + " unité(s)", font, brush, new Rectangle(695, Rect.Y, 200, font.Height));
                                    else
                                        g.DrawString(decNombreBoit.ToString() + " Box(es) and " + decResteQteUnite.ToString() + " unit(s)", font, brush, new Rectangle(695, Rect.Y, 200, font.Height));

                                    if (stockE.NbreUnite > 0)
                                    {
                                        if (!Langue.IsAnglais())
                                            g.DrawString("(" + Methodes.DecimalToString(Math.Round(stockE.NbreUnite, 4, MidpointRounding.AwayFromZero)) + " par boîte)", font, brush, new Rectangle(695, Rect.Y + font.Height, 200, font.Height));
                                        else
                                            g.DrawString("(" + Methodes.DecimalToString(Math.Round(stockE.NbreUnite, 4, MidpointRounding.AwayFromZero)) + " per box)", font, brush, new Rectangle(695, Rect.Y + font.Height, 200, font.Height));
                                    }

                                }
                            }

                            if (Details && !Ceuillette)
                            {
                                g.DrawString(Mesure.GetCodeParId(det.IdUniteMesure), police, brush, new Rectangle(690, Rect.Y, 30, police.Height));
                                // The shown unit price is the price less its discount rounded to
                                // cents: 10.00 at 0.15 gives 8.50. The percentage is truncated, so
                                // 0.125 shows "12%". The line total is det.Total as stored, not
                                // recomputed here.
                                decimal decPrix = det.Prix - Math.Round(det.Prix * det.EscomptePourcentage, 2, MidpointRounding.AwayFromZero);
                                g.DrawString(decPrix.ToString("C"), font, brush, new Rectangle(620, Rect.Y, 60, font.Height), format);
                                if (det.EscomptePourcentage > 0)
                                    g.DrawString(Math.Truncate(det.EscomptePourcentage * 100).ToString() + "%", font, brush, new Rectangle(700, Rect.Y, 40, font.Height), format);
                                g.DrawString(det.Total.ToString("C"), font, brush, new Rectangle(730, Rect.Y, 68, font.Height), format);
                            }
                        }

                        // With a discount, the regular price is printed on an extra line below,
                        // right-aligned in the price column. The label is placed so that its
                        // measured width plus 10 ends at x 625. The cursor and both note and
                        // pieces boxes move down one line to make room.
                        if (Details && det.EscomptePourcentage > 0)
                        {
                            if (Langue.IsAnglais())
                            {
                                int larg = largeurTexte("Reg. price : ", italic, ev.Graphics);
                                g.DrawString("Reg. price : ", italic, brush, new Rectangle(625 - larg, Rect.Y + font.Height, 63, italic.Height));
                            }
                            else
                            {
                                int larg = largeurTexte("Prix rég. : ", italic, ev.Graphics);
                                g.DrawString("Prix rég. : ", font, brush, new Rectangle(625 - larg, Rect.Y + font.Height, 63, italic.Height));
                            }
                            g.DrawString(det.Prix.ToString("C"), italic, brush, new Rectangle(620, Rect.Y + font.Height, 60, italic.Height), format);
                            Ycourant += font.Height;
                            RectNote.Y += font.Height;
                            RectPiece.Y += font.Height;
                        }

                        //Affichage de la note s'il y en a une
                        if (!string.IsNullOrWhiteSpace(det.Note) && !seulementGroupes)
                        {
                            g.DrawString("Note : " + det.Note, police, brush, RectNote);
                        }

                        //Affichage du numéro des pièces s'il y en a
                        if (!string.IsNullOrWhiteSpace(det.Piece) && !seulementGroupes)
                        {
                            g.DrawString("Pièces : " + det.Piece, police, brush, RectPiece);
                        }

                        // A blank line is added after each row unless single spacing is chosen.
                        if (!simpleInterLigne)
                            Ycourant += font.Height;

                        // compteur advances only once a row is fully drawn, so a page break before
                        // this point reprints the row on the next page.
                        compteur++;

                        // Breaks the page early when fewer than three lines remain above y 900,
                        // provided at least two rows remain; HasMorePages then ends the outer
                        // loop. With exactly one row left, it is tried on this page and falls to
                        // the break at the 900 test if it does not fit.
                        if (Ycourant + font.Height * 3 >= 900 && compteur < donnees.Count - 1)
                        {
                            PiedFacture(ev);
                            g.DrawString("AUTRES PAGES...", font, brush, new Rectangle(550, 915 + font.Height * 3, 220, font.Height));
                            g.DrawString("MORE PAGES...", font, brush, new Rectangle(550, 915 + font.Height * 4, 220, font.Height));
                            ev.HasMorePages = true;
                        }
                    }
                }
                else
                {
                    // All rows are printed. The last open group gets its subtotal band here,
                    // because no following row triggers it.
                    if (groupeEnCours != 0)
                    {
                        g.FillRectangle(brushGris, new Rectangle(10, Ycourant, 800, font.Height));
                        string TotalAffiche = "TOTAL " + GroupeTransaction.getNomDuGroupe(TransactionClient.IdTransaction, groupeEnCours);
                        g.DrawString(TotalAffiche, font, brush, new Rectangle(20, Ycourant, 700, font.Height));
                        g.DrawString(dblTotalGroupe.ToString("C"), font, brush, new Rectangle(730, Ycourant, 110, font.Height));
                        dblTotalGroupe = 0;
                    }

                    // In groups-only mode, ungrouped rows are summed into a miscellaneous line,
                    // using the same skip test as the row loop. Each row counts quantity ordered
                    // times the discounted unit price rounded to cents, then rounded again: 3 at
                    // 10.00 with a 0.15 discount counts 3 × 8.50 = 25.50.
                    if (seulementGroupes && donnees.Count(dtl => dtl.Groupe == 0) > 0)
                    {
                        Ycourant += font.Height * 2;
                        g.FillRectangle(brushGris, new Rectangle(10, Ycourant, 800, font.Height));
                        if (Langue.IsAnglais())
                            g.DrawString("Total miscellaneous".ToUpper(), font, brush, new Rectangle(20, Ycourant, 700, font.Height));
                        else
                            g.DrawString("Total Divers".ToUpper(), font, brush, new Rectangle(20, Ycourant, 700, font.Height));
                        g.DrawString(donnees.FindAll(d => d.Groupe == 0 && !((appelePar == AppelePar.facture && NoFacture.Contains("-") && NoFacture != d.NoFacture) || (NoFacture == Langue.GetChaine("LignesNF") && d.NoFacture != "" && d.NoFacture != "0") || (d.NoFacture != NoFacture && d.Statut == 20) || (Transactionsss.EstForfaitaire(TransactionClient.IdTransaction) && !afficherDtlForfaitaire && !(d.Statut == 20)))).Sum(dd => Math.Round(Convert.ToDecimal(dd.QteCommande) * Math.Round(dd.Prix - dd.Prix * dd.EscomptePourcentage, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero)).ToString("C"), font, brush, new Rectangle(730, Ycourant, 110, font.Height));
                    }

                    // HasMorePages is cleared here, but calculerTotaux can set it back to true
                    // when the payment list needs another page. The picking layout prints no
                    // totals.
                    PiedFacture(ev);
                    ev.HasMorePages = false;
                    if (!Ceuillette)
                        calculerTotaux(ev);
                    return;
                }
            }
        }

        #region "Pied de facture"

        /// <summary>
        /// Draws the footer band used on every page: a divider at x 540 from y 900 to 1020, the
        /// default footer text to its left through the RTF printer, a signature and date line, and
        /// the page number near the top right. It reads page but does not change it.
        /// </summary>
        private void PiedFacture(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font policeB = new Font("Segoe UI", 10, FontStyle.Regular);
            Font policeP = new Font("Segoe UI", 7, FontStyle.Regular);
            Pen pen = new Pen(Color.Black);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            g.DrawLine(pen, 540, 900, 540, 1020);

            SolidBrush brush = new SolidBrush(Color.Black);

            //Affichage du pied de facture ////////////////////

            textesImpression txtImpression;

            txtImpression = textesImpression.GetTexteDefaut();

            ImpressionRTF.ImpressionRTF richTxtMsgPied = new ImpressionRTF.ImpressionRTF();

            // Each doubled backslash in the stored text is collapsed to one before the text is
            // given to the RTF control as markup.
            richTxtMsgPied.Rtf = txtImpression.Texte.Replace(@"\\", @"\");
            richTxtMsgPied.Print(0, richTxtMsgPied.Rtf.Length, ev, 905, 1015, 10, 540);

            g.DrawString("SIGNATURE : __________________________________  DATE : ______________", policeB, brush, new Rectangle(10, 920 + policeB.Height * 6, 540, policeB.Height));

            // The page number is right-aligned in a 40-pixel box ending at x 800, at y 325, above
            // the detail area.
            g.DrawString("Page : " + page.ToString(), policeP, brush, new Rectangle(760, 325, 40, policeP.Height), format);

        }

        #endregion

        /// <summary>
        /// Prints the totals block right of the divider, then either payments and balance or a
        /// quote validity notice. Amounts arrive in an object array read as [0] subtotal, [1] first
        /// tax, [2] second tax, and [3] and [4] their labels. The casts require the three amounts
        /// to be decimals.
        /// </summary>
        private void calculerTotaux(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font policeB = new Font("Segoe UI", 9, FontStyle.Bold);
            Font policeI = new Font("Segoe UI", 9, FontStyle.Italic);
            Font police = new Font("Segoe UI", 8);
            Font policeP = new Font("Segoe UI", 7);

            Pen pen = new Pen(Color.Black);
            SolidBrush brush = new SolidBrush(Color.Black);
            object[] prix;
            // A stored invoice is read directly when this is not a quote or sales slip and the
            // invoice number exists. With no number, or for a sales slip, the whole transaction is
            // totalled. Otherwise per-invoice tax records are used if present, else the
            // transaction totals.
            if (TransactionClient.TypeTransaction != Transaction.TypeDeTransaction.soumission && appelePar != AppelePar.bonDeVente && !string.IsNullOrWhiteSpace(NoFacture) && Entites.Facture.Exist(NoFacture))
            {
                Facture fact = Facture.GetFacture(NoFacture);
                prix = new object[] { fact.SousTotal, fact.Taxe1, fact.Taxe2, fact.LibelleTaxe1, fact.LibelleTaxe2 };
            }
            else if (string.IsNullOrWhiteSpace(NoFacture) || appelePar == AppelePar.bonDeVente)
            {
                prix = Transactionsss.GetTotaux(TransactionClient.IdTransaction);
            }
            else
            {
                if (!TaxeFacture.Exist(NoFacture))
                    prix = Transactionsss.GetTotaux(TransactionClient.IdTransaction);
                else
                    prix = Transactionsss.GetTotauxPourFacture(TransactionClient.IdTransaction, NoFacture);
            }


            int Ajustement;

            g.DrawString("SOUS-TOTAL/SUB TOTAL :", police, brush, new Rectangle(550, 905, 300, police.Height));
            SizeF size = g.MeasureString(((decimal)prix[0]).ToString("C"), police);
            // Amounts are right-aligned by hand at x = 690 + (110 − width), so the text ends at x
            // 800. Example: a 45-pixel amount starts at 755.
            Ajustement = Convert.ToInt32(110 - size.Width);
            g.DrawString(((decimal)prix[0]).ToString("C"), police, brush, new Rectangle(690 + Ajustement, 905, 200, police.Height));

            g.DrawString(prix[3]?.ToString() + " : ", police, brush, new Rectangle(550, 905 + police.Height, 220, police.Height));
            size = g.MeasureString(((decimal)prix[1]).ToString("C"), police);
            Ajustement = 110 - Convert.ToInt32(size.Width);
            g.DrawString(((decimal)prix[1]).ToString("C"), police, brush, new Rectangle(690 + Ajustement, 905 + police.Height, 200, police.Height));

            // The second tax row is drawn only when its label is non-empty, which assumes prix[4]
            // is a string.
            if ((string)prix[4] != "")
            {
                g.DrawString(prix[4]?.ToString() + " : ", police, brush, new Rectangle(550, 905 + police.Height * 2, 220, police.Height));
                size = g.MeasureString(((decimal)prix[2]).ToString("C"), police);
                Ajustement = 110 - Convert.ToInt32(size.Width);
                g.DrawString(((decimal)prix[2]).ToString("C"), police, brush, new Rectangle(690 + Ajustement, 905 + police.Height * 2, 200, police.Height));
            }

            // The total always includes the second tax amount, even when its row is hidden.
            decimal total = (decimal)prix[0] + (decimal)prix[1] + (decimal)prix[2];
            g.DrawString("TOTAL :", police, brush, new Rectangle(550, 905 + police.Height * 3, 220, police.Height));
            size = g.MeasureString(total.ToString("C"), police);
            Ajustement = 110 - Convert.ToInt32(size.Width);
            g.DrawString(total.ToString("C"), police, brush, new Rectangle(690 + Ajustement, 905 + police.Height * 3, 200, police.Height));

            if (appelePar != AppelePar.soumission)
            {

                // The balance uses paiementTotal, which counts either all payments on the
                // transaction reference or only those tied to a split invoice.
                decimal paye = paiementTotal(TransactionClient.Reference);

                int size2 = 905 + police.Height * 5;

                // The payment list follows the same choice as the totals, minus the stored-invoice
                // branch: by reference, or by invoice when per-invoice tax records exist.
                List<Paiement> paiemenets;
                if (string.IsNullOrWhiteSpace(NoFacture) || appelePar == AppelePar.bonDeVente)
                    paiemenets = Paiement.GetListePaiementParReference(TransactionClient.Reference);
                else
                {
                    if (!TaxeFacture.Exist(NoFacture))
                        paiemenets = Paiement.GetListePaiementParReference(TransactionClient.Reference);
                    else
                        paiemenets = Paiement.GetListePaiementParFacture(NoFacture);
                }
                // The longest payment type name sets the offset of the date column, so dates line
                // up.
                string TypePlusLong = string.Empty;

                foreach (Paiement paie in paiemenets)
                {
                    if (paie.TypePaiement.Length > TypePlusLong.Length)
                        TypePlusLong = paie.TypePaiement;
                }

                SizeF sizeP = g.MeasureString(TypePlusLong, policeP);

                int cpt = 0;
                // compteurPaiement persists across pages, while cpt counts payments on this page.
                // After five on a page, with more remaining, another page is requested. Example:
                // eight payments print 0–4 on the first pass (compteurPaiement 5, cpt 5, 5 < 8)
                // and 5–7 on the next.
                while (compteurPaiement < paiemenets.Count)
                {
                    g.DrawString(paiemenets[compteurPaiement].TypePaiement.ToLowerInvariant(), policeP, brush, new Rectangle(550, size2, 220, policeP.Height));
                    g.DrawString("  " + paiemenets[compteurPaiement].DatePMT.ToShortDateString(), policeP, brush, new Rectangle(550 + Convert.ToInt32(sizeP.Width), size2, 220, policeP.Height));
                    size = g.MeasureString(paiemenets[compteurPaiement].Montant.ToString("C"), policeP);
                    Ajustement = 110 - Convert.ToInt32(size.Width);
                    g.DrawString(paiemenets[compteurPaiement].Montant.ToString("C"), policeP, brush, new Rectangle(690 + Ajustement, size2, 200, policeP.Height));
                    size2 += policeP.Height;
                    compteurPaiement++;
                    cpt++;
                    if (compteurPaiement > 4 && cpt > 4 && compteurPaiement < paiemenets.Count)
                    {
                        ev.HasMorePages = true;
                        break;
                    }
                }

                // The balance due is total minus paid, printed in bold at the bottom; it is
                // negative when overpaid.
                decimal decSolde = total - paye;

                g.DrawString("À PAYER/DUE :", policeB, brush, new Rectangle(550, 915 + police.Height * 9, 220, policeB.Height));
                size = g.MeasureString(decSolde.ToString("C"), policeB);
                Ajustement = 110 - Convert.ToInt32(size.Width);
                g.DrawString(decSolde.ToString("C"), policeB, brush, new Rectangle(690 + Ajustement, 915 + police.Height * 9, 200, policeB.Height));
            }
            else
            {
                // Quotes show a 30-day validity notice instead of payments.
                if (Langue.IsAnglais())
                    g.DrawString("* This quotation is valid for a period of 30 days", police, brush, new Rectangle(550, 905 + police.Height * 7, 260, police.Height * 2));
                else
                    g.DrawString("* Cette soumission est valide pour une période de 30 jours", police, brush, new Rectangle(550, 905 + police.Height * 7, 260, police.Height * 2));
            }
        }

        /// <summary>
        /// Returns the paid amount subtracted from the total. The total by transaction reference is
        /// always fetched, but it is replaced by the invoice-specific sum when printing for a split
        /// invoice (number containing "-"). The reference argument is used only in that case.
        /// </summary>
        private decimal paiementTotal(int reference)
        {
            decimal paye = new decimal();
            decimal paiement = Paiement.GetTotalPayeParReference(TransactionClient.Reference);

            if (appelePar == AppelePar.facture && NoFacture.Contains("-") && NoFacture != "")
            {
                paye = Paiement.GetTotalPaiementParFacture(NoFacture, reference);
            }
            else
            {
                paye = paiement;
            }

            return paye;

        }

        /// <summary>
        /// Loads a font family without installing it on the system
        /// </summary>
        /// <param name="fileName">Path name to the file containing the font</param>
        /// <param name="fontCollection">Private font collection to install the font in</param>
        /// <returns>FontFamily object</returns>
        private FontFamily LoadFontFamily(string fileName, out System.Drawing.Text.PrivateFontCollection fontCollection)
        {
            // The collection goes back to the caller through the out parameter, so it stays
            // reachable as long as the caller holds it.
            fontCollection = new System.Drawing.Text.PrivateFontCollection();
            fontCollection.AddFontFile(fileName);
            // Sous Mono (libgdiplus avec Pango), une police d'une collection privée n'a pas de métriques : on prend la même
            // police installée sous son nom (scripts/services.sh l'installe).
            if (Type.GetType("Mono.Runtime") != null)
                return new FontFamily(fontCollection.Families[0].Name);
            // Only the first family found in the file is returned.
            return fontCollection.Families[0];
        }

        #region "Filigrane"

        /// <summary>
        /// Returns the measured text width, truncated to whole pixels, plus 10 pixels of padding.
        /// It is used to place labels that must end at a given x.
        /// </summary>
        private int largeurTexte(string leTexte, Font font, Graphics g)
        {
            return (int)g.MeasureString(leTexte, font).Width + 10;
        }
        /// <summary>
        /// Draws a word as a diagonal, half-transparent watermark and returns the same Graphics.
        /// </summary>
        private Graphics Filigrane(string Mot, Graphics g)
        {
            Font font = new Font("Times New Roman", 50, FontStyle.Regular);
            // Half of gray's alpha: 255/2 is 127 in integer division, so the watermark is about
            // half transparent.
            SolidBrush brush = new SolidBrush(Color.FromArgb(Color.Gray.A / 2, Color.Gray.R, Color.Gray.G, Color.Gray.B));
            SizeF size = g.MeasureString(Mot, font);
            // The height grows by one line per 700 pixels of overflow. A 1500-pixel word goes
            // 1500→800→100, so cptSize ends at 3 and the word is drawn three lines high.
            int cptSize = 1;
            Rectangle Rect = new Rectangle(-450, 650, 700, font.Height);
            while (size.Width > Rect.Width)
            {
                Rect.Height = font.Height * cptSize;
                size.Width -= Rect.Width;
                cptSize += 1;
            }
            // Rotating by -45 degrees tilts the text upward. With an identity transform
            // beforehand, the start point (-450, 650) maps to about (141, 778), inside the page.
            // ResetTransform then clears the whole transform for later drawing, including any that
            // was set before the call.
            g.RotateTransform(-45);
            g.DrawString(Mot, font, brush, new Rectangle(-450, 650, 700, font.Height * cptSize));
            g.ResetTransform();
            return g;
        }
        #endregion


    }

}
