/*
 * Draws the body of several stock reports (backorders, products on order, reservations for one
 * product, and a sales-update date banner) onto a PrintDocument page, with bilingual headers and
 * language-dependent cell text. Each report has a header method that draws column titles and a
 * detail method that draws rows from a list field, starting at y = 150. The detail methods share
 * the compteur field as the index of the next row to print; it is not reset here, so it carries
 * the position from one page event to the next. When a page fills past basDePage, the detail
 * method sets HasMorePages and returns. When the list runs out, it calls PiedDePage and returns
 * with HasMorePages still false, which ends the print job.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        #region FICHES STOCKS
        /// <summary>
        /// Draws the column titles of the backorder report ten font heights down the page, with
        /// French titles on the first line and English titles one font height below where the two
        /// differ.
        /// </summary>
        private void EnteteBo(PrintPageEventArgs ev)
        {
            Graphics graphics = ev.Graphics;
            Font fontStock = new Font("Times New Roman", 7);
            SolidBrush brushStock = new SolidBrush(Color.Black);
            StringFormat sfStock = new StringFormat();
            sfStock.Alignment = StringAlignment.Far;
            // The header sits at ten line heights of a 7-point font, so it depends on the font
            // metrics, while the detail rows start at a fixed y of 150.
            int ypos = fontStock.Height * 10;

            graphics.DrawString("PRODUIT", fontStock, brushStock, new Rectangle(20, ypos, 50, fontStock.Height));
            graphics.DrawString("PRODUCT", fontStock, brushStock, new Rectangle(20, ypos + fontStock.Height, 50, fontStock.Height));
            graphics.DrawString("DESCRIPTION", fontStock, brushStock, new Rectangle(120, ypos, 80, fontStock.Height));
            graphics.DrawString("UM", fontStock, brushStock, new Rectangle(460, ypos, 20, fontStock.Height));
            graphics.DrawString("DISPONIBLE", fontStock, brushStock, new Rectangle(495, ypos, 80, fontStock.Height));
            graphics.DrawString("AVAILABLE", fontStock, brushStock, new Rectangle(495, ypos + fontStock.Height, 80, fontStock.Height));
            graphics.DrawString("EN MAIN", fontStock, brushStock, new Rectangle(565, ypos, 60, fontStock.Height));
            graphics.DrawString("IN HAND", fontStock, brushStock, new Rectangle(565, ypos + fontStock.Height, 60, fontStock.Height));
            graphics.DrawString("RÉSERVÉ", fontStock, brushStock, new Rectangle(625, ypos, 80, fontStock.Height));
            graphics.DrawString("RESERVED", fontStock, brushStock, new Rectangle(625, ypos + fontStock.Height, 80, fontStock.Height));
            graphics.DrawString("COMMANDÉ", fontStock, brushStock, new Rectangle(690, ypos, 80, fontStock.Height));
            graphics.DrawString("ORDERED", fontStock, brushStock, new Rectangle(690, ypos + fontStock.Height, 80, fontStock.Height));
            graphics.DrawString("FOURNISSEUR", fontStock, brushStock, new Rectangle(760, ypos, 80, fontStock.Height));
            graphics.DrawString("SUPPLIER", fontStock, brushStock, new Rectangle(760, ypos + fontStock.Height, 80, fontStock.Height));
            graphics.DrawString("DATE REQUISE", fontStock, brushStock, new Rectangle(900, ypos, 100, fontStock.Height));
            graphics.DrawString("REQUIRED DATE", fontStock, brushStock, new Rectangle(900, ypos + fontStock.Height, 100, fontStock.Height));
            graphics.DrawString("SUCC.", fontStock, brushStock, new Rectangle(1010, ypos, 50, fontStock.Height));
            graphics.DrawString("BRANCH", fontStock, brushStock, new Rectangle(1010, ypos + fontStock.Height, 50, fontStock.Height));
        }

        /// <summary>
        /// Prints backorder rows from lstBO starting at index compteur until the page reaches
        /// basDePage or the list ends, one font height per row.
        /// </summary>
        private void DetailBo(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font fontStock = new Font("Times New Roman", 7);
            SolidBrush brushStock = new SolidBrush(Color.Black);
            SolidBrush brushGris = new SolidBrush(Color.LightGray);
            Pen penStock = new Pen(Color.Black);
            StringFormat sfStock = new StringFormat();
            sfStock.Alignment = StringAlignment.Far;
            StringFormat sfStockCenter = new StringFormat();
            sfStockCenter.Alignment = StringAlignment.Center;

            // Each page's rows start at y = 150, below the header area drawn by EnteteBo.
            int ypos = 150;

            // HasMorePages is false when the page event starts, so the loop keeps drawing until
            // this method sets it to request another page or returns at the end of the list.
            while (!ev.HasMorePages)
            {
                // At the end of the list the footer is drawn and HasMorePages stays false, so this
                // is the last page. An empty list prints only the footer.
                if (compteur >= lstBO.Count)
                {
                    PiedDePage(ev.Graphics);
                    return;
                }

                VirtualMode.VmBackorder bo = lstBO[compteur];

                // Rows with an odd index get a light grey band (index 1, 3, 5...). Because
                // compteur continues across pages, the banding stays consistent from one page to
                // the next.
                if (compteur % 2 > 0)
                {
                    g.FillRectangle(brushGris, new Rectangle(10, ypos, ev.PageBounds.Width - 55, fontStock.Height));
                }

                g.DrawString(bo.Produit, fontStock, brushStock, new Rectangle(10, ypos, 110, fontStock.Height));
                if (Langue.IsAnglais())
                    g.DrawString(bo.DescriptionAn, fontStock, brushStock, new Rectangle(120, ypos, 340, fontStock.Height));
                else
                    g.DrawString(bo.DescriptionFr, fontStock, brushStock, new Rectangle(120, ypos, 340, fontStock.Height));
                // The unit of measure is centred in its cell, and the four quantity columns that
                // follow are right-aligned through sfStock so their digits line up.
                g.DrawString(bo.UM, fontStock, brushStock, new Rectangle(450, ypos, 40, fontStock.Height), sfStockCenter);
                g.DrawString(Methodes.DecimalToString(bo.Disponible), fontStock, brushStock, new Rectangle(485, ypos, 70, fontStock.Height), sfStock);
                g.DrawString(Methodes.DecimalToString(bo.EnMain), fontStock, brushStock, new Rectangle(550, ypos, 60, fontStock.Height), sfStock);
                g.DrawString(Methodes.DecimalToString(bo.Reserve), fontStock, brushStock, new Rectangle(615, ypos, 65, fontStock.Height), sfStock);
                g.DrawString(Methodes.DecimalToString(bo.EnCommande), fontStock, brushStock, new Rectangle(680, ypos, 70, fontStock.Height), sfStock);
                g.DrawString(bo.Fournisseur, fontStock, brushStock, new Rectangle(760, ypos, 140, fontStock.Height));
                // The required date is formatted as a short date in the current culture.
                g.DrawString(bo.DateRequise.ToShortDateString(), fontStock, brushStock, new Rectangle(900, ypos, 140, fontStock.Height));

                // The index advances before the page check, so the row just drawn is not printed
                // again on the next page.
                compteur++;
                ypos += fontStock.Height;

                // The check runs after a row is drawn, so the last row may start just above
                // basDePage. The next page event picks up at the current compteur.
                if (ypos >= basDePage)
                {
                    ev.HasMorePages = true;
                    return;
                }
            }
        }
        #endregion

        #region FICHE PRODUIT EN COMMANDE
        /// <summary>
        /// Draws the column titles of the products-on-order report at ten line heights of a 7-point
        /// font, as French over English pairs. The last column title covers the combined
        /// ordered/received/to-receive quantity text.
        /// </summary>
        private void EnteteProduitsEnCommande(PrintPageEventArgs ev)
        {
            Graphics graphics = ev.Graphics;
            Font fontStock = new Font("Times New Roman", 7);
            SolidBrush brushStock = new SolidBrush(Color.Black);
            StringFormat sfStock = new StringFormat();
            sfStock.Alignment = StringAlignment.Far;
            int ypos = fontStock.Height * 10;

            graphics.DrawString("NUMÉRO", fontStock, brushStock, new Rectangle(10, ypos, 50, fontStock.Height));
            graphics.DrawString("NUMBER", fontStock, brushStock, new Rectangle(10, ypos + fontStock.Height, 50, fontStock.Height));
            graphics.DrawString("DESCRIPTION", fontStock, brushStock, new Rectangle(70, ypos, 80, fontStock.Height));
            graphics.DrawString("FOURNISSEUR", fontStock, brushStock, new Rectangle(260, ypos, 80, fontStock.Height));
            graphics.DrawString("SUPPLIER", fontStock, brushStock, new Rectangle(260, ypos + fontStock.Height, 60, fontStock.Height));
            graphics.DrawString("RÉF. FOURN.", fontStock, brushStock, new Rectangle(395, ypos, 100, fontStock.Height));
            graphics.DrawString("REF. SUPPLIER", fontStock, brushStock, new Rectangle(395, ypos + fontStock.Height, 80, fontStock.Height));
            graphics.DrawString("MODE DE LIV.", fontStock, brushStock, new Rectangle(480, ypos, 100, fontStock.Height));
            graphics.DrawString("DELIVERY MODE", fontStock, brushStock, new Rectangle(480, ypos + fontStock.Height, 80, fontStock.Height));
            graphics.DrawString("STATUT", fontStock, brushStock, new Rectangle(630, ypos, 100, fontStock.Height));
            graphics.DrawString("STATUS", fontStock, brushStock, new Rectangle(630, ypos + fontStock.Height, 80, fontStock.Height));
            graphics.DrawString("DATE DE COMM.", fontStock, brushStock, new Rectangle(705, ypos, 110, fontStock.Height));
            graphics.DrawString("ORDER DATE", fontStock, brushStock, new Rectangle(705, ypos + fontStock.Height, 100, fontStock.Height));
            graphics.DrawString("RÉC. PRÉVUE LE", fontStock, brushStock, new Rectangle(790, ypos, 110, fontStock.Height));
            graphics.DrawString("REC. EXPECTED", fontStock, brushStock, new Rectangle(790, ypos + fontStock.Height, 100, fontStock.Height));
            graphics.DrawString("COMMANDÉ/REÇU/À RECEVOIR", fontStock, brushStock, new Rectangle(900, ypos, 200, fontStock.Height));
            graphics.DrawString("ORDERED/RECEIVED/TO RECEIVE", fontStock, brushStock, new Rectangle(900, ypos + fontStock.Height, 200, fontStock.Height));
        }

        /// <summary>
        /// Prints on-order rows from lstEnCommandes in an 8-point font. Unlike the other detail
        /// methods, a row can span several lines when its description is wider than its 190-unit
        /// column.
        /// </summary>
        private void DetailProduitEnCommande(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font fontStock = new Font("Times New Roman", 8);
            SolidBrush brushStock = new SolidBrush(Color.Black);
            SolidBrush brushGris = new SolidBrush(Color.LightGray);
            Pen penStock = new Pen(Color.Black);
            StringFormat sfStock = new StringFormat();
            sfStock.Alignment = StringAlignment.Far;

            int ypos = 150;

            while (!ev.HasMorePages)
            {
                if (compteur >= lstEnCommandes.Count)
                {
                    PiedDePage(ev.Graphics);
                    return;
                }

                BO.EnCommande enComm = lstEnCommandes[compteur];

                // Estimates how many lines the description needs by subtracting 190 from its
                // measured width until it fits, adding one font height each time. For example, a
                // width of 450 becomes 260 and then 70, giving a three-line cell. A width of
                // exactly 190 stays on one line.
                SizeF sizeDesc = g.MeasureString(enComm.Description, fontStock);
                Rectangle rectDesc = new Rectangle(70, ypos, 190, fontStock.Height);
                while (sizeDesc.Width > 190)
                {
                    sizeDesc.Width -= 190;
                    rectDesc.Height += fontStock.Height;
                }

                if (compteur % 2 > 0)
                {
                    // rectDesc.Height is always a whole multiple of the font height, so this band
                    // covers every line of a wrapped row, not just the first.
                    g.FillRectangle(brushGris, new Rectangle(10, ypos, ev.PageBounds.Width - 55, fontStock.Height * (rectDesc.Height / fontStock.Height)));
                }

                g.DrawString(enComm.Numero, fontStock, brushStock, new Rectangle(10, ypos, 70, fontStock.Height));
                g.DrawString(enComm.Description, fontStock, brushStock, rectDesc);
                g.DrawString(enComm.Fournisseur, fontStock, brushStock, new Rectangle(260, ypos, 130, fontStock.Height));
                g.DrawString(enComm.ReferenceFourn, fontStock, brushStock, new Rectangle(395, ypos, 85, fontStock.Height));
                // The delivery mode is looked up by id in the shared list. When no entry matches,
                // Find returns null and the delivery-mode cell is left blank.
                Entites.ModeLivraison m = Entites.Singleton.GetInstance.LstModeLivraison.Find(ml => ml.IdModeLivraison == enComm.ModeLivraison);
                if (m != null)
                {
                    if (Langue.IsAnglais())
                        g.DrawString(m.Anglais, fontStock, brushStock, new Rectangle(480, ypos, 150, fontStock.Height));
                    else
                        g.DrawString(m.Francais, fontStock, brushStock, new Rectangle(480, ypos, 150, fontStock.Height));
                }
                // Four statuses get a label. "Backorder" is the same in both languages. Any other
                // status value leaves the status cell empty.
                switch (enComm.Statut)
                {
                    case Entites.DetailCommande.Type.avisera:
                        if (Langue.IsAnglais())
                            g.DrawString("Will advice", fontStock, brushStock, new Rectangle(630, ypos, 75, fontStock.Height));
                        else
                            g.DrawString("Avisera", fontStock, brushStock, new Rectangle(630, ypos, 75, fontStock.Height));
                        break;
                    case Entites.DetailCommande.Type.backorder:
                        g.DrawString("Backorder", fontStock, brushStock, new Rectangle(630, ypos, 75, fontStock.Height));
                        break;
                    case Entites.DetailCommande.Type.commande:
                        if (Langue.IsAnglais())
                            g.DrawString("Ordered", fontStock, brushStock, new Rectangle(630, ypos, 75, fontStock.Height));
                        else
                            g.DrawString("Commandé", fontStock, brushStock, new Rectangle(630, ypos, 75, fontStock.Height));
                        break;
                    case Entites.DetailCommande.Type.reserveChezFourn:
                        if (Langue.IsAnglais())
                            g.DrawString("Res. at supplier", fontStock, brushStock, new Rectangle(630, ypos, 75, fontStock.Height));
                        else
                            g.DrawString("Rés. chez fourn.", fontStock, brushStock, new Rectangle(630, ypos, 75, fontStock.Height));
                        break;
                }
                g.DrawString(enComm.DateDeCommande, fontStock, brushStock, new Rectangle(705, ypos, 85, fontStock.Height));
                g.DrawString(enComm.PrevuLe, fontStock, brushStock, new Rectangle(790, ypos, 85, fontStock.Height));
                // ToString("F") gives fixed-point numbers with the culture's default decimal
                // count, so ordered 5, received 2 and to-receive 3 show as "5.00 / 2.00 / 3.00"
                // with the local decimal separator.
                string cds = enComm.Commande.ToString("F") + " / " + enComm.Recu.ToString("F") + " / " + enComm.ARecevoir.ToString("F");
                // The combined quantities are right-aligned in a box ending at x = 1020, just left
                // of the unit of measure drawn at 1025.
                g.DrawString(cds, fontStock, brushStock, new Rectangle(820, ypos, 200, fontStock.Height), sfStock);
                g.DrawString(enComm.UM, fontStock, brushStock, new Rectangle(1025, ypos, 40, fontStock.Height));

                compteur++;
                // Advances by the full height of the row, so a three-line description moves the
                // next row down three font heights.
                ypos += fontStock.Height * (rectDesc.Height / fontStock.Height);

                if (ypos >= basDePage)
                {
                    ev.HasMorePages = true;
                    return;
                }
            }
        }
        #endregion

        #region FICHE DES RÉSERVES
        /// <summary>
        /// Draws the column titles of the reservation report in a 9-point font, then a product line
        /// near the top right. The product line shows only the product number for categories in
        /// inter reservation mode, otherwise the product and stock numbers, with the description in
        /// the current language on the line below.
        /// </summary>
        private void EnteteReserve(PrintPageEventArgs ev)
        {
            Graphics graphics = ev.Graphics;
            Font fontStock = new Font("Times New Roman", 9);
            SolidBrush brushStock = new SolidBrush(Color.Black);
            // The header starts seven 9-point line heights plus 10 units down, above the fixed y =
            // 150 where DetailReserve starts its rows.
            int ypos = fontStock.Height * 7 + 10;
            graphics.DrawString("RÉFÉRENCE", fontStock, brushStock, new Rectangle(20, ypos, 100, fontStock.Height));
            graphics.DrawString("REFERENCE", fontStock, brushStock, new Rectangle(20, ypos + fontStock.Height, 100, fontStock.Height));
            graphics.DrawString("LIGNE", fontStock, brushStock, new Rectangle(140, ypos, 60, fontStock.Height));
            graphics.DrawString("ROW", fontStock, brushStock, new Rectangle(140, ypos + fontStock.Height, 60, fontStock.Height));
            graphics.DrawString("DATE", fontStock, brushStock, new Rectangle(210, ypos, 80, fontStock.Height));
            graphics.DrawString("CLIENT", fontStock, brushStock, new Rectangle(340, ypos, 80, fontStock.Height));
            graphics.DrawString("CUSTOMER", fontStock, brushStock, new Rectangle(340, ypos + fontStock.Height, 80, fontStock.Height));
            graphics.DrawString("VENDEUR", fontStock, brushStock, new Rectangle(560, ypos, 80, fontStock.Height));
            graphics.DrawString("SALES REP.", fontStock, brushStock, new Rectangle(560, ypos + fontStock.Height, 80, fontStock.Height));
            graphics.DrawString("QTÉ REQUISE", fontStock, brushStock, new Rectangle(780, ypos, 100, fontStock.Height));
            graphics.DrawString("QTY REQUIRED", fontStock, brushStock, new Rectangle(780, ypos + fontStock.Height, 100, fontStock.Height));
            graphics.DrawString("QTÉ RÉSERVÉE", fontStock, brushStock, new Rectangle(920, ypos, 110, fontStock.Height));
            graphics.DrawString("QTY RESERVED", fontStock, brushStock, new Rectangle(920, ypos + fontStock.Height, 100, fontStock.Height));

            StringFormat sfProduit = new StringFormat();
            sfProduit.Alignment = StringAlignment.Far;

            Entites.Categories c = null;
            // When this lookup returns null, the product number and description are not drawn.
            // The category check only guards c.
            Entites.Produit p = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idProduit);
            if (p == null)
                return;
            if (p != null)
                c = Entites.Singleton.GetInstance.LstCategories2.Find(cat => cat.IdCategorie == p.categorie);
            // Both product-line layouts are right-aligned and end at x = 800 (535 + 265 and 200 +
            // 600). The inter case just uses a narrower box holding the product number alone.
            if (c != null && c.ModeDeReservation == Entites.Categories.ModeReservation.inter)
                graphics.DrawString(p.numero, fontStock, brushStock, new Rectangle(535, 52, 265, fontStock.Height), sfProduit);
            else
                graphics.DrawString("PRODUIT : " + p.numero + " STOCK : " + Entites.Stock.GetNumeroParId(idStock), fontStock, brushStock, new Rectangle(200, 52, 600, fontStock.Height), sfProduit);
            // The description goes on the line directly under the product line, right-aligned to
            // the same x = 800 edge.
            if (Langue.IsAnglais())
                graphics.DrawString(p.descriptionAn, fontStock, brushStock, new Rectangle(200, 52 + fontStock.Height, 600, fontStock.Height), sfProduit);
            else
                graphics.DrawString(p.descriptionFr, fontStock, brushStock, new Rectangle(200, 52 + fontStock.Height, 600, fontStock.Height), sfProduit);
        }
        
        /// <summary>
        /// Prints reservation rows from lstReserves. After the last row it adds a bold totals line
        /// for the required and reserved quantities over the whole list, then the footer.
        /// </summary>
        private void DetailReserve(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font fontStock = new Font("Times New Roman", 9);
            Font fontStockBold = new Font("Times New Roman", 9, FontStyle.Bold);
            SolidBrush brushStock = new SolidBrush(Color.Black);
            SolidBrush brushGris = new SolidBrush(Color.LightGray);
            Pen penStock = new Pen(Color.Black);
            StringFormat sfStock = new StringFormat();
            sfStock.Alignment = StringAlignment.Far;

            int ypos = 150;

            while (!ev.HasMorePages)
            {
                // The totals come after one blank line and sum every entry of lstReserves, not
                // just the rows on the last page. An empty list prints zero totals and the footer.
                if (compteur >= lstReserves.Count)
                {
                    ypos += fontStock.Height;
                    g.DrawString("TOTAL DES RÉSERVES", fontStockBold, brushStock, new Rectangle(560, ypos, 200, fontStockBold.Height));
                    // The total required quantity uses the same per-row formula as reqte below,
                    // with null quantities counted as zero.
                    g.DrawString(Methodes.DecimalToString(lstReserves.Sum(res => (res.QteVendue ?? 0) - (res.QteExpedie ?? 0) - (res.QteReserve ?? 0))), fontStockBold, brushStock, new Rectangle(750, ypos, 80, fontStockBold.Height), sfStock);
                    // The total reserved quantity counts a null QteReserve as zero.
                    g.DrawString(Methodes.DecimalToString(lstReserves.Sum(res => res.QteReserve ?? 0)), fontStockBold, brushStock, new Rectangle(915, ypos, 70, fontStockBold.Height), sfStock);

                    PiedDePage(ev.Graphics);
                    return;
                }

                Entites.Transaction.Detail r = lstReserves[compteur];

                if (compteur % 2 > 0)
                {
                    g.FillRectangle(brushGris, new Rectangle(10, ypos, ev.PageBounds.Width - 55, fontStock.Height));
                }

                g.DrawString(r.Reference.ToString(), fontStock, brushStock, new Rectangle(20, ypos, 130, fontStock.Height));
                // The line number is padded to at least three digits: 7 prints as "007", while
                // 1234 prints unchanged.
                g.DrawString(r.Ligne.ToString().PadLeft(3, '0'), fontStock, brushStock, new Rectangle(140, ypos, 70, fontStock.Height));
                // A row with no required date leaves the date cell empty rather than printing a
                // default date.
                if (r.DateRequise != null)
                    g.DrawString(r.DateRequise.Value.ToShortDateString(), fontStock, brushStock, new Rectangle(210, ypos, 130, fontStock.Height));
                g.DrawString(r.Client, fontStock, brushStock, new Rectangle(340, ypos, 220, fontStock.Height));
                g.DrawString(r.Vendeur, fontStock, brushStock, new Rectangle(560, ypos, 220, fontStock.Height));
                // The quantity still required is sold minus shipped minus reserved, with each null
                // taken as zero. For example, sold 10, shipped 3 and reserved 4 gives 3. It is
                // drawn with its unit of measure.
                decimal reqte = (r.QteVendue ?? 0) - (r.QteExpedie ?? 0) - (r.QteReserve ?? 0);
                g.DrawString(string.Format("{0} {1}", Methodes.DecimalToString(reqte), r.UM), fontStock, brushStock, new Rectangle(750, ypos, 80, fontStock.Height), sfStock);
                // The reserved cell stays blank when the reserved quantity is null or zero, so
                // only rows with an actual reservation show a value.
                if (r.QteReserve != null && r.QteReserve != 0)
                    g.DrawString(string.Format("{0} {1}", Methodes.DecimalToString(r.QteReserve.Value), r.UM), fontStock, brushStock, new Rectangle(915, ypos, 70, fontStock.Height), sfStock);

                compteur++;
                ypos += fontStock.Height;

                if (ypos >= basDePage)
                {
                    ev.HasMorePages = true;
                    return;
                }
            }
        }
        #endregion

        /// <summary>
        /// Draws a two-line banner centred across the full page width at y = 52: the payment date
        /// in upper case, then a phrase stating that the report covers amounts up to and less than
        /// that date.
        /// </summary>
        private void EnteteMAJVentes(PrintPageEventArgs ev)
        {
            Graphics graphics = ev.Graphics;
            Font fontStock = new Font("Times New Roman", 9);
            SolidBrush brushStock = new SolidBrush(Color.Black);

            int ypos = fontStock.Height * 7;
            StringFormat sfCenter = new StringFormat();
            sfCenter.Alignment = StringAlignment.Center;

            // Only the second banner line depends on the language. The date is drawn the same way
            // in both branches.
            if (Langue.IsAnglais())
            {

                // ToLongDateString follows the current culture's long date pattern, and ToUpper
                // then capitalises the whole string, including the month and day names.
                graphics.DrawString(DatePaiement.ToLongDateString().ToUpper(), fontStock, brushStock, new Rectangle(0, 52, ev.PageBounds.Width,
                    fontStock.Height), sfCenter);
                graphics.DrawString("and less than that date".ToUpper(), fontStock, brushStock, new Rectangle(0, 52 + fontStock.Height, ev.PageBounds.Width,
                    fontStock.Height), sfCenter);
            }
            else
            {
                graphics.DrawString(DatePaiement.ToLongDateString().ToUpper(), fontStock, brushStock, new Rectangle(0, 52, ev.PageBounds.Width,
                    fontStock.Height), sfCenter);
                graphics.DrawString("et inférieur à cette date".ToUpper(), fontStock, brushStock, new Rectangle(0, 52 + fontStock.Height, ev.PageBounds.Width,
                    fontStock.Height), sfCenter);
            }
        }
    }
}
