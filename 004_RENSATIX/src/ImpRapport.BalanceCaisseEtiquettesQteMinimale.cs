/*
 * Draws three kinds of printed output onto print pages: a cash-register balance, shop labels that
 * pair readable text with a barcode-font string, and a paged report of minimum stock quantities.
 * Every method draws through the page's Graphics at fixed coordinates and reads state held
 * elsewhere in the partial class, such as balance, direction, succursale, ceFournisseur,
 * lstQteMinimale, compteur, basDePage, largeur and type. The quantity report spans pages:
 * DetailQteMinimale starts at the row index in compteur, advances it per row, and sets
 * HasMorePages so the print loop calls it again. compteur therefore carries over between pages,
 * and a print starts at the first row only when compteur is zero.
 */
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
using ModePaiement = RENSATIX.Comptabilite.ModePaiement;


namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        #region Impression de la balance de caisse
        /// <summary>
        /// Prints the balance in three blocks. The first block lists coin and bill counts in two
        /// side-by-side columns. The second lists each payment method with its amount, followed by
        /// one cheque line. The last block holds the closing totals. The vertical position only
        /// grows, except for one reset that aligns the second column with the first.
        /// </summary>
        public void DetailBalanceCaisse(PrintPageEventArgs ev)
        {
            Graphics myGraphics = ev.Graphics;
            Font myFont = new Font("Times New Roman", 10);
            Font myFont2 = new Font("Times New Roman", 10, FontStyle.Bold);
            Font myFont3 = new Font("Times New Roman", 9, FontStyle.Italic);
            SolidBrush myBtush = new SolidBrush(Color.Black);
            SolidBrush myBtush2 = new SolidBrush(Color.LightGray);
            // Collects the cash in the drawer. The coin and bill totals go in first, then every
            // payment that is not a cheque. Cheques are kept apart in montantCheque.
            decimal totalMontantComptant = 0;

            // Coin counts are multiplied by double literals before the conversion.
            // Convert.ToDecimal on a double keeps 15 significant digits, so 3 × .10 =
            // 0.30000000000000004 becomes 0.3.
            decimal total5cents = Convert.ToDecimal(balance.Sous5 * .05);
            decimal total10cents = Convert.ToDecimal(balance.Sous10 * .10);
            decimal total25cents = Convert.ToDecimal(balance.Sous25 * .25);
            // A one-dollar count is already its own value, so it needs no multiplication.
            decimal total1d = balance.Dollard1;
            decimal total2d = (decimal)(balance.Dollard2 * 2);
            decimal total5d = (decimal)(balance.Dollard5 * 5);
            decimal total10d = (decimal)(balance.Dollard10 * 10);
            decimal total20d = (decimal)(balance.Dollard20 * 20);
            decimal total50d = (decimal)(balance.Dollard50 * 50);
            decimal total100d = (decimal)(balance.Dollard100 * 100);

            // At this point the sum holds only coins and bills. For example, 10 × 25¢ plus 3 × 20$
            // gives 62.50.
            totalMontantComptant = totalMontantComptant + total5cents + total10cents + total25cents + total1d + total2d + total5d + total10d + total20d + total50d + total100d;

            // Right alignment makes each amount end at the right edge of its 170-wide box. That
            // edge is x = 330 for the left column and x = 680 for the right column.
            StringFormat sFormat = new StringFormat();
            sFormat.Alignment = StringAlignment.Far;

            // Each row first advances by one font height and then draws. The first row therefore
            // sits at 125 plus one line.
            int positionTexte = 125;
            positionTexte += myFont.Height;
            // The count and its label go at x = 10. The amount box starts at 160 and overlaps the
            // label box, but right alignment pushes the amount to the far end.
            myGraphics.DrawString(balance.Sous5.ToString() + " X 5¢", myFont, myBtush, new Rectangle(10, positionTexte, 170, myFont.Height));
            myGraphics.DrawString(total5cents.ToString("C2"), myFont, myBtush, new Rectangle(160, positionTexte, 170, myFont.Height), sFormat);

            positionTexte += myFont.Height;
            myGraphics.DrawString(balance.Sous10.ToString() + " X 10¢", myFont, myBtush, new Rectangle(10, positionTexte, 170, myFont.Height));
            myGraphics.DrawString(total10cents.ToString("C2"), myFont, myBtush, new Rectangle(160, positionTexte, 170, myFont.Height), sFormat);

            positionTexte += myFont.Height;
            myGraphics.DrawString(balance.Sous25.ToString() + " X 25¢", myFont, myBtush, new Rectangle(10, positionTexte, 170, myFont.Height));
            myGraphics.DrawString(total25cents.ToString("C2"), myFont, myBtush, new Rectangle(160, positionTexte, 170, myFont.Height), sFormat);

            positionTexte += myFont.Height;
            myGraphics.DrawString(balance.Dollard1.ToString() + " X 1$", myFont, myBtush, new Rectangle(10, positionTexte, 170, myFont.Height));
            myGraphics.DrawString(total1d.ToString("C2"), myFont, myBtush, new Rectangle(160, positionTexte, 170, myFont.Height), sFormat);

            positionTexte += myFont.Height;
            myGraphics.DrawString(balance.Dollard2.ToString() + " X 2$", myFont, myBtush, new Rectangle(10, positionTexte, 170, myFont.Height));
            myGraphics.DrawString(total2d.ToString("C2"), myFont, myBtush, new Rectangle(160, positionTexte, 170, myFont.Height), sFormat);

            // Going back to 125 starts the bill column at x = 360, level with the first coin row.
            positionTexte = 125;
            positionTexte += myFont.Height;
            myGraphics.DrawString(balance.Dollard5.ToString() + " X 5$", myFont, myBtush, new Rectangle(360, positionTexte, 170, myFont.Height));
            myGraphics.DrawString(total5d.ToString("C2"), myFont, myBtush, new Rectangle(510, positionTexte, 170, myFont.Height), sFormat);

            positionTexte += myFont.Height;
            myGraphics.DrawString(balance.Dollard10.ToString() + " X 10$", myFont, myBtush, new Rectangle(360, positionTexte, 170, myFont.Height));
            myGraphics.DrawString(total10d.ToString("C2"), myFont, myBtush, new Rectangle(510, positionTexte, 170, myFont.Height), sFormat);

            positionTexte += myFont.Height;
            myGraphics.DrawString(balance.Dollard20.ToString() + " X 20$", myFont, myBtush, new Rectangle(360, positionTexte, 170, myFont.Height));
            myGraphics.DrawString(total20d.ToString("C2"), myFont, myBtush, new Rectangle(510, positionTexte, 170, myFont.Height), sFormat);

            positionTexte += myFont.Height;
            myGraphics.DrawString(balance.Dollard50.ToString() + " X 50$", myFont, myBtush, new Rectangle(360, positionTexte, 170, myFont.Height));
            myGraphics.DrawString(total50d.ToString("C2"), myFont, myBtush, new Rectangle(510, positionTexte, 170, myFont.Height), sFormat);

            positionTexte += myFont.Height;
            myGraphics.DrawString(balance.Dollard100.ToString() + " X 100$", myFont, myBtush, new Rectangle(360, positionTexte, 170, myFont.Height));
            myGraphics.DrawString(total100d.ToString("C2"), myFont, myBtush, new Rectangle(510, positionTexte, 170, myFont.Height), sFormat);

            positionTexte += myFont.Height;
            myGraphics.DrawString("Total", myFont, myBtush, new Rectangle(360, positionTexte, 170, myFont.Height));
            // This adds the denominations again instead of reading totalMontantComptant. Both
            // values are still equal here, because no payment method has been added yet.
            myGraphics.DrawString((total5cents + total10cents + total25cents + total1d + total2d + total5d + total10d + total20d + total50d + total100d).ToString("C2"), myFont, myBtush, new Rectangle(510, positionTexte, 170, myFont.Height), sFormat);

            // The right column has six rows (five bills plus Total) and the left has five.
            // Continuing from the right column's position clears both columns before the 25-pixel
            // gap.
            positionTexte += myFont.Height + 25;
            decimal montantCheque = 0;

            // The detail lines of this balance are read by its id. Each line's payment mode is
            // looked up by idTypePaiement. A mode that is not a cheque gets its own row and adds
            // to the cash total. Cheque amounts only add to montantCheque.
            List<DetailBalance> listeDetailBalance = DetailBalance.getListeDetailBalance(balance.id);
            foreach (DetailBalance detailBalance in listeDetailBalance)
            {
                ModePaiement ceModePaiment = Singleton.GetInstance.GetDatabase.GetModePaiement.GetModePaiementParId(detailBalance.idTypePaiement);
                if (ceModePaiment.TypeDePaiement != ModePaiement.Type.cheque)
                {
                    myGraphics.DrawString(ceModePaiment.Nom, myFont, myBtush, new Rectangle(10, positionTexte, 170, myFont.Height));
                    myGraphics.DrawString(Methodes.champDouble(detailBalance.Montant).ToString("C2"), myFont, myBtush, new Rectangle(160, positionTexte, 170, myFont.Height), sFormat);
                    positionTexte += myFont.Height;

                    totalMontantComptant += detailBalance.Montant;
                }
                else
                    montantCheque += detailBalance.Montant;
            }

            // Only the cheque label follows the interface language; the other labels below are
            // always in French.
            string chequeTexte = "";
            if (Langue.IsAnglais())
                chequeTexte = "Check";
            else
                chequeTexte = "Chèques";

            myGraphics.DrawString(chequeTexte, myFont, myBtush, new Rectangle(10, positionTexte, 170, myFont.Height));
            myGraphics.DrawString(montantCheque.ToString("C2"), myFont, myBtush, new Rectangle(160, positionTexte, 170, myFont.Height), sFormat);

            positionTexte += myFont.Height + 25;
            // The overall total is the cash total plus the cheques. For example, 350.00 cash and
            // 150.00 in cheques print 500.00.
            myGraphics.DrawString("Montant total: ", myFont, myBtush, new Rectangle(10, positionTexte, 170, myFont.Height));
            string montantTotalTexte = Methodes.champDouble(montantCheque + totalMontantComptant).ToString("C2");

            myGraphics.DrawString(montantTotalTexte, myFont, myBtush, new Rectangle(160, positionTexte, 170, myFont.Height), sFormat);

            positionTexte += myFont.Height;
            myGraphics.DrawString("Montant de départ: ", myFont, myBtush, new Rectangle(10, positionTexte, 170, myFont.Height));
            // The starting float is shown net of petty-cash purchases: 200.00 start minus 20.00
            // petty cash prints 180.00.
            string montantDepartTexte = Methodes.champDouble(balance.MontantDepart - balance.AchatPetiteCaisse).ToString("C2");
            myGraphics.DrawString(montantDepartTexte, myFont, myBtush, new Rectangle(160, positionTexte, 170, myFont.Height), sFormat);

            positionTexte += myFont.Height;
            myGraphics.DrawString("TOTAL: ", myFont, myBtush, new Rectangle(10, positionTexte, 170, myFont.Height));
            // The final figure is the overall total minus the net starting float. With the numbers
            // above, 500.00 − 180.00 = 320.00. It uses the culture's default currency format "C"
            // rather than "C2".
            string grandTotal = (montantCheque + totalMontantComptant - (Convert.ToDecimal(balance.MontantDepart) - Convert.ToDecimal(balance.AchatPetiteCaisse))).ToString("C");
            myGraphics.DrawString(grandTotal, myFont, myBtush, new Rectangle(160, positionTexte, 170, myFont.Height), sFormat);
        }
        #endregion

        #region Étiquettes pour boutique
        /// <summary>
        /// Prints one label for strEtiquette. The text is drawn in Arial Black and, below it, the
        /// same text wrapped in asterisks is drawn with the font loaded from FREE3OF9.TTF. Both are
        /// shrunk where needed so they fit. Pages wider than 300 and taller than 100 also get a
        /// frame and, optionally, arrows.
        /// </summary>
        public void etiquettes(PrintPageEventArgs ev, string strEtiquette)
        {
            Font fontPetite = null;
            SolidBrush sbBlack = new SolidBrush(Color.Black);
            Pen myPen = new Pen(Color.Black);
            Graphics myGraphics = ev.Graphics;

            // Small and large pages follow different paths below. A page that is wide but short
            // (or narrow but tall) counts as small, so it gets the small fonts and the "else"
            // layout branch at line 159.
            if (ev.PageBounds.Width <= 300 || ev.PageBounds.Height <= 100)
                fontPetite = new Font("Arial Black", 32);
            else
                fontPetite = new Font("Arial Black", 100);

            // The barcode font file is read from the params folder under the application's base
            // directory. LoadFontFamily hands back both the family and its collection.
            System.Drawing.Text.PrivateFontCollection fonts = new System.Drawing.Text.PrivateFontCollection();
            FontFamily ff = LoadFontFamily(AppDomain.CurrentDomain.BaseDirectory + @"params\" + "FREE3OF9.TTF", out fonts);

            Font myFontC39N = null;
            // Uses the same size test as the text font: 40 points on small pages, 80 on large
            // ones.
            if (ev.PageBounds.Width <= 300 || ev.PageBounds.Height <= 100)
                myFontC39N = new Font(ff, 40);
            else
                myFontC39N = new Font(ff, 80);

            // This test is the exact inverse of the small-page test above, so each label takes
            // exactly one of the two branches.
            if (ev.PageBounds.Width > 300 && ev.PageBounds.Height > 100)
            {
                myGraphics.PageUnit = GraphicsUnit.Display;
                StringFormat sFormat = new StringFormat();
                sFormat.Alignment = StringAlignment.Center;
                sFormat.LineAlignment = StringAlignment.Center;

                // These four lines draw a frame whose corners are (20, 20) and (Width − 40, Height
                // − 40).
                myGraphics.DrawLine(myPen, 20, 20, ev.PageBounds.Width - 40, 20);
                myGraphics.DrawLine(myPen, 20, 20, 20, ev.PageBounds.Height - 40);
                myGraphics.DrawLine(myPen, ev.PageBounds.Width - 40, 20, ev.PageBounds.Width - 40, ev.PageBounds.Height - 40);
                myGraphics.DrawLine(myPen, 20, ev.PageBounds.Height - 40, ev.PageBounds.Width - 40, ev.PageBounds.Height - 40);
                // The arrows are two 40-wide vertical strokes, one near the left edge (x = 80) and
                // one near the right edge (x = Width − 100). For haut the arrowhead is placed at
                // the start point, at the top, y = 200. For every other direction it is placed at
                // the end point, near the bottom.
                if (direction != Direction.aucune)
                {
                    Pen myPen2 = new Pen(Color.Black, 40);
                    if (direction == Direction.haut)
                    {
                        myPen2.StartCap = LineCap.ArrowAnchor;
                        myPen2.EndCap = LineCap.Square;
                        myGraphics.DrawLine(myPen2, 80, 200, 80, ev.PageBounds.Height - 80);
                        myGraphics.DrawLine(myPen2, ev.PageBounds.Width - 100, 200, ev.PageBounds.Width - 100, ev.PageBounds.Height - 80);
                    }
                    else
                    {
                        myPen2.StartCap = LineCap.Square;
                        myPen2.EndCap = LineCap.ArrowAnchor;
                        myGraphics.DrawLine(myPen2, 80, 240, 80, ev.PageBounds.Height - 40);
                        myGraphics.DrawLine(myPen2, ev.PageBounds.Width - 100, 240, ev.PageBounds.Width - 100, ev.PageBounds.Height - 40);
                    }
                }
                // Starts at 100, the same size as the large-page font, and steps down by 2 until
                // the text fits within the page width minus 10. For example, text that is too wide
                // at 100 is measured again at 98, 96 and so on.
                int tailleMax = 100;
                SizeF sz2 = myGraphics.MeasureString(strEtiquette, fontPetite);
                while (sz2.Width > ev.PageBounds.Width - 10)
                {
                    tailleMax -= 2;
                    fontPetite = new Font("Arial Black", tailleMax);
                    sz2 = myGraphics.MeasureString(strEtiquette, fontPetite);
                }

                // The box is centred vertically but raised by 50, which places the text above the
                // middle of the page. The barcode below uses an offset of +90.
                myGraphics.DrawString(strEtiquette, fontPetite, sbBlack, new Rectangle(0, -50, ev.PageBounds.Width, ev.PageBounds.Height), sFormat);


                // Adds the asterisks before measuring, so the barcode's width check includes them.
                strEtiquette = "*" + strEtiquette + "*";
                sz2 = myGraphics.MeasureString(strEtiquette, myFontC39N);
                tailleMax = 80;
                // The barcode shrinks until it is 350 wide or less. This fixed limit does not
                // depend on the page width.
                while (sz2.Width > 350)
                {
                    tailleMax -= 2;
                    myFontC39N = new Font(ff, tailleMax);
                    sz2 = myGraphics.MeasureString(strEtiquette, myFontC39N);
                }
                myGraphics.DrawString(strEtiquette, myFontC39N, sbBlack, new Rectangle(0, 90, ev.PageBounds.Width, ev.PageBounds.Height), sFormat);
            }
            else
            {
                // On a small page the text shrinks from 32 until it fits the full page width. The
                // barcode stays at 40 points and is not measured.
                myGraphics.PageUnit = GraphicsUnit.Display;
                StringFormat sFormat = new StringFormat();
                sFormat.Alignment = StringAlignment.Center;
                sFormat.LineAlignment = StringAlignment.Center;

                int tailleMax = 32;
                SizeF sz2 = myGraphics.MeasureString(strEtiquette, fontPetite);
                while (sz2.Width > ev.PageBounds.Width)
                {
                    tailleMax -= 2;
                    fontPetite = new Font("Arial Black", tailleMax);
                    sz2 = myGraphics.MeasureString(strEtiquette, fontPetite);
                }

                // The −25 and +25 offsets place the text just above the centre and the barcode
                // just below it.
                myGraphics.DrawString(strEtiquette, fontPetite, sbBlack, new Rectangle(0, -25, ev.PageBounds.Width, ev.PageBounds.Height), sFormat);


                strEtiquette = "*" + strEtiquette + "*";
                myGraphics.DrawString(strEtiquette, myFontC39N, sbBlack, new Rectangle(0, 25, ev.PageBounds.Width, ev.PageBounds.Height), sFormat);
            }
        }
        #endregion

        #region Impression des quantités minimales
        /// <summary>
        /// Draws the report header. Three lines of selection criteria (quantity basis, branch,
        /// supplier) sit beside a light-gray bar at x = 474. Below them, each column heading is
        /// printed over two lines at y = 105, French above English. The heading x positions roughly
        /// match the data columns drawn by DetailQteMinimale.
        /// </summary>
        private void EnteteQteMinimale(PrintPageEventArgs ev)
        {
            Graphics myGraphics = ev.Graphics;
            Font myFont = new Font("Times New Roman", 11);
            Font myFont2 = new Font("Times New Roman", 10);
            SolidBrush myBtush = new SolidBrush(Color.Black);
            SolidBrush myBtush2 = new SolidBrush(Color.LightGray);

            myGraphics.FillRectangle(myBtush2, new Rectangle(474, 60, 6, myFont.Height * 3));
            // selonEnMainOuDispo is appended after the translated, upper-cased title.
            myGraphics.DrawString(Langue.GetChaine("impSelonQuantite").ToUpper() + " " + selonEnMainOuDispo, myFont, myBtush, new Rectangle(480, 50, 300, myFont.Height));
            myGraphics.DrawString(Langue.GetChaine("Succursale").ToUpper() + " : " + succursale.ToUpper(), myFont, myBtush, new Rectangle(480, 50 + myFont.Height, 500, myFont.Height));
            // With a supplier chosen, its Numero is printed in a box two lines tall. Otherwise the
            // translated word for "all" is shown.
            if (ceFournisseur != null)
                myGraphics.DrawString(Langue.GetChaine("Fournisseur").ToUpper() + " : " + ceFournisseur.Numero, myFont, myBtush, new Rectangle(480, 50 + myFont.Height * 2, 320, myFont.Height * 2));
            else
                myGraphics.DrawString(Langue.GetChaine("Fournisseur").ToUpper() + " : " + Langue.GetChaine("Tous").ToUpper(), myFont, myBtush, new Rectangle(480, 50 + myFont.Height * 2, 320, myFont.Height));

            myGraphics.DrawString("CODE", myFont2, myBtush, new Rectangle(26, 105, 80, myFont.Height));
            myGraphics.DrawString("DESCRIPTION", myFont2, myBtush, new Rectangle(26, 105 + myFont.Height, 140, myFont.Height));
            myGraphics.DrawString("UM", myFont2, myBtush, new Rectangle(200, 105, 40, myFont.Height));
            myGraphics.DrawString("MU", myFont2, myBtush, new Rectangle(200, 105 + myFont.Height, 40, myFont.Height));
            myGraphics.DrawString("MIN/MAX", myFont2, myBtush, new Rectangle(240, 105, 100, myFont.Height));
            myGraphics.DrawString("EN MAIN", myFont2, myBtush, new Rectangle(330, 105, 80, myFont.Height));
            myGraphics.DrawString("IN HAND", myFont2, myBtush, new Rectangle(330, 105 + myFont.Height, 80, myFont.Height));
            myGraphics.DrawString("RÉSERVÉ", myFont2, myBtush, new Rectangle(415, 105, 80, myFont.Height));
            myGraphics.DrawString("RESERVED", myFont2, myBtush, new Rectangle(415, 105 + myFont.Height, 100, myFont.Height));
            myGraphics.DrawString("COMMANDÉ", myFont2, myBtush, new Rectangle(510, 105, 100, myFont.Height));
            myGraphics.DrawString("ORDERED", myFont2, myBtush, new Rectangle(510, 105 + myFont.Height, 100, myFont.Height));
            myGraphics.DrawString("DISPONIBLE", myFont2, myBtush, new Rectangle(610, 105, 100, myFont.Height));
            myGraphics.DrawString("AVAILABLE", myFont2, myBtush, new Rectangle(610, 105 + myFont.Height, 100, myFont.Height));
            myGraphics.DrawString("À COMM.", myFont2, myBtush, new Rectangle(710, 105, 100, myFont.Height));
            myGraphics.DrawString("TO ORDER", myFont2, myBtush, new Rectangle(710, 105 + myFont.Height, 100, myFont.Height));
        }
        /// <summary>
        /// Prints rows of lstQteMinimale starting at compteur until the page is full. It then sets
        /// HasMorePages to match whether any rows remain.
        /// </summary>
        private void DetailQteMinimale(PrintPageEventArgs ev)
        {
            Graphics myGraphics = ev.Graphics;
            Font myFont = new Font("Times New Roman", 10);
            Font myFont2 = new Font("Times New Roman", 10, FontStyle.Bold);
            Font myFont3 = new Font("Times New Roman", 9, FontStyle.Italic);
            SolidBrush myBtush = new SolidBrush(Color.Black);
            SolidBrush myBtush2 = new SolidBrush(Color.LightGray);
            string fournisseurCourant = string.Empty;
            int positionTexte = 160;
            int paireImpaire = 0;
            int decalageTexte = 0;
            // Detects the all-branches report by a case-insensitive match with the translated
            // impTouteSuccursale string. The same test is repeated for each row below.
            if (succursale.ToUpper().Equals(Langue.GetChaine("impTouteSuccursale").ToUpper()))
            {
                List<string> listeNomSuccursale = Singleton.GetInstance.GetDatabase.GetSuccursale.GetListeNomSuccursale();
                int longueur = 0;
                string leMot = string.Empty;
                // Picks the branch name with the most characters, not the widest one when drawn;
                // on a tie the first name is kept. Its italic width plus 5 becomes decalageTexte.
                // This puts every description after a branch name at the same x. For example,
                // between "Nord" and "Centre-ville", "Centre-ville" is measured.
                foreach (string nomSuccursale in listeNomSuccursale)
                {
                    if (nomSuccursale.Length > longueur)
                    {
                        longueur = nomSuccursale.Length;
                        leMot = nomSuccursale;
                    }
                }
                SizeF szz = myGraphics.MeasureString(leMot, myFont3);
                decalageTexte = Convert.ToInt32(szz.Width) + 5;
            }


            // compteur holds the index of the first row not yet printed. It is advanced inside the
            // loop, so the loop variable and compteur move together.
            for (int i = compteur; i < lstQteMinimale.Count; i++)
            {
                QteMinimale quantiteMinimale = lstQteMinimale[i];
                // Supplier headings appear only when no single supplier is selected. A heading is
                // printed each time a row's supplier number differs, ignoring case, from the
                // previous one. A supplier whose rows are not next to each other therefore gets
                // more than one heading. fournisseurCourant starts empty on each page, so the
                // first row of every page repeats its heading.
                if (ceFournisseur == null)
                {
                    if (quantiteMinimale.Fournisseur.ToUpper() != fournisseurCourant.ToUpper())
                    {
                        // If the lookup finds no supplier, only the number is printed, followed by
                        // an empty name.
                        Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(quantiteMinimale.Fournisseur);
                        myGraphics.DrawString(quantiteMinimale.Fournisseur.ToUpper() + "   |   " + (fournisseur != null ? fournisseur.Nom : string.Empty), myFont2, myBtush, new Rectangle(26, positionTexte + 5, 400, myFont2.Height));
                        fournisseurCourant = quantiteMinimale.Fournisseur.ToUpper();
                        positionTexte += myFont2.Height + 5;
                        // Resetting the counter makes the first row under each heading unshaded.
                        paireImpaire = 0;
                    }
                }
                // Odd-numbered rows get a gray band covering both of their lines across the
                // 773-wide table.
                if (paireImpaire % 2 > 0)
                {
                    myGraphics.FillRectangle(myBtush2, new Rectangle(26, positionTexte, 773, myFont.Height * 2));
                }
                myGraphics.DrawString(quantiteMinimale.Produit, myFont, myBtush, new Rectangle(26, positionTexte, 170, myFont.Height));
                // The description language follows the interface. In the all-branches report the
                // branch name is drawn first in italics, then " - " and the description starting
                // at decalageTexte.
                if (Langue.IsAnglais())
                {
                    if (succursale.ToUpper().Equals(Langue.GetChaine("impTouteSuccursale").ToUpper()))
                    {
                        SizeF szz = myGraphics.MeasureString(quantiteMinimale.Succursale, myFont3);
                        myGraphics.DrawString(quantiteMinimale.Succursale, myFont3, myBtush, new Rectangle(26, positionTexte + myFont.Height, Convert.ToInt32(szz.Width) + 1, myFont3.Height));
                        myGraphics.DrawString(" - " + quantiteMinimale.ProdDescriptionAn, myFont, myBtush, new Rectangle(26 + decalageTexte, positionTexte + myFont.Height, 800, myFont.Height));
                    }
                    else
                        myGraphics.DrawString(quantiteMinimale.ProdDescriptionAn, myFont, myBtush, new Rectangle(26, positionTexte + myFont.Height, 800, myFont.Height));
                }
                else
                {
                    if (succursale.ToUpper().Equals(Langue.GetChaine("impTouteSuccursale").ToUpper()))
                    {
                        SizeF szz = myGraphics.MeasureString(quantiteMinimale.Succursale, myFont3);
                        myGraphics.DrawString(quantiteMinimale.Succursale, myFont3, myBtush, new Rectangle(26, positionTexte + myFont.Height, Convert.ToInt32(szz.Width) + 1, myFont3.Height));
                        myGraphics.DrawString(" - " + quantiteMinimale.ProdDescriptionFr, myFont, myBtush, new Rectangle(26 + decalageTexte, positionTexte + myFont.Height, 800, myFont.Height));
                    }
                    else
                        myGraphics.DrawString(quantiteMinimale.ProdDescriptionFr, myFont, myBtush, new Rectangle(26, positionTexte + myFont.Height, 800, myFont.Height));
                }
                // Right-to-left direction with the default alignment pushes each number against
                // the right edge of its box, so each numeric column is right-aligned.
                StringFormat sFormat = new StringFormat(StringFormatFlags.DirectionRightToLeft);
                myGraphics.DrawString(quantiteMinimale.UM, myFont, myBtush, new Rectangle(200, positionTexte, 40, myFont.Height));
                // Minimum goes through Methodes.DecimalToString, while Maximum is formatted with
                // N2. The two are joined by a slash.
                myGraphics.DrawString(Methodes.DecimalToString(quantiteMinimale.Minimum) + "/" + quantiteMinimale.Maximum.ToString("N2"), myFont, myBtush, new Rectangle(215, positionTexte, 100, myFont.Height), sFormat);
                myGraphics.DrawString(Methodes.DecimalToString(quantiteMinimale.EnMain), myFont, myBtush, new Rectangle(330, positionTexte, 45, myFont.Height), sFormat);
                myGraphics.DrawString(Methodes.DecimalToString(quantiteMinimale.Reserve), myFont, myBtush, new Rectangle(415, positionTexte, 55, myFont.Height), sFormat);
                myGraphics.DrawString(Methodes.DecimalToString(quantiteMinimale.Commande), myFont, myBtush, new Rectangle(510, positionTexte, 60, myFont.Height), sFormat);
                myGraphics.DrawString(Methodes.DecimalToString(quantiteMinimale.Disponible), myFont, myBtush, new Rectangle(610, positionTexte, 60, myFont.Height), sFormat);
                myGraphics.DrawString(Methodes.DecimalToString(quantiteMinimale.ACommander), myFont, myBtush, new Rectangle(710, positionTexte, 50, myFont.Height), sFormat);
                // Each row uses two text lines plus a 3-pixel gap.
                positionTexte += myFont.Height * 2 + 3;
                paireImpaire++;
                compteur++;
                // The page ends once the next position, plus a bold line and 5 pixels, reaches
                // 1000. compteur was already advanced, so the next page does not repeat the row
                // just printed.
                if (positionTexte + myFont2.GetHeight() + 5 >= 1000)
                {
                    break;
                }
            }

            // With 50 rows and compteur at 20 after a page, 20 ≤ 49 asks for another page. Once
            // compteur reaches 50, the print ends.
            if (compteur <= lstQteMinimale.Count - 1)
                ev.HasMorePages = true;
            else
                ev.HasMorePages = false;
        }
        #endregion


        /// <summary>
        /// Draws a footer band 80 high at basDePage and largeur wide, shaded from white to light
        /// gray at a 90-degree angle. The fine print sits 55 pixels into the band. The C/M/D legend
        /// is added only for the mouvementInv report.
        /// </summary>
        public void PiedDePage(Graphics graph)
        {
            Font myFont = new Font("Times New Roman", 7);
            SolidBrush myBtush = new SolidBrush(Color.Black);

            System.Drawing.Drawing2D.LinearGradientBrush brushDegrade = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(10, basDePage, largeur, 80), Color.White, Color.LightGray, 90);
            graph.FillRectangle(brushDegrade, new Rectangle(10, basDePage, largeur, 80));
            graph.DrawString(Methodes.ReportFooterFinePrints(), myFont, myBtush, new Rectangle(17, basDePage + 55, 600, myFont.Height));
            if (type == Rapport.mouvementInv)
                graph.DrawString("C : Créé/created | M : Modifié/Modified | D : Détruit/Deleted", myFont, myBtush, new Rectangle(640, basDePage + 55, 600, myFont.Height));
        }

        /// <summary>
        /// Returns the measured width, truncated to an int, plus 10 pixels of padding. For example,
        /// 123.7 gives 133.
        /// </summary>
        private int largeurTexte(string leTexte, Font font, Graphics g)
        {
            return (int)g.MeasureString(leTexte, font).Width + 10;
        }
    }

}
