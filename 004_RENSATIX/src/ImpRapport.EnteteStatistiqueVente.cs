/*
 * Draws the column-heading band of the sales statistics report onto a print page. It has a
 * portrait layout and a landscape layout; the landscape one sets the chosen period beside the same
 * period one year earlier. Both methods only draw and return nothing. They read the report kind
 * (type), the summary flag (isSommaire), the installation criterion, the search kind and value,
 * and the two period dates from instance fields of ImpRapport. Each call builds its own fonts,
 * brush and formats and places every label in a hard-coded pixel rectangle, so moving a heading
 * means editing its rectangle by hand. Bilingual labels take two rows, with French on top and
 * English below.
 */
#region Using

using System;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

#endregion

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        #region Stat vente

        /// <summary>
        /// Portrait heading. It draws the date range, then the optional criterion and search lines
        /// at the top right, then a left label block and the metric headings chosen by type and
        /// isSommaire. A type matching none of the tested values gets only the date, criterion and
        /// search lines.
        /// </summary>
        private void EnteteStatistiqueVente(PrintPageEventArgs ev)
        {

            Graphics g = ev.Graphics;


            // The font variable names do not give the sizes used: Arial8 is 10 pt, Arial7 is 7 pt
            // and Arial6 is 8 pt, all Times New Roman. Row spacing below comes from each font's
            // Height, so changing a size moves every row that uses that font.
            Font Arial8 = new Font("Times New Roman", 10);

            Font Arial7 = new Font("Times New Roman", 7);

            Font Arial6 = new Font("Times New Roman", 8);

            SolidBrush blackBrush = new SolidBrush(Color.Black);




            // Far alignment right-aligns text inside its rectangle, so a right-aligned label ends
            // at x + width whatever its length. For example, the summary COÛT heading at x 200,
            // width 80 ends at 280.
            StringFormat drawFormatR = new StringFormat();
            drawFormatR.Alignment = StringAlignment.Far;

            // Center alignment is used only for the date line, which is centred across the full
            // page width.
            StringFormat drawFormatRC = new StringFormat();
            drawFormatRC.Alignment = StringAlignment.Center;

            // Top of the heading rows: six 10 pt lines plus 10 pixels down. With a font height of
            // 16 pixels this is 16 * 6 + 10 = 106 and the English row sits at 122. The date line
            // drawn next is at 52 + 2 * 16 = 84, above both.
            int yPos = Arial8.Height * 6 + 10;

            // Début et fin des dates
            g.DrawString("DU " + dateDHoraire.ToLongDateString().ToUpper() + " AU " + dateFHoraire.ToLongDateString().ToUpper(), Arial8, blackBrush, new Rectangle(0, 52 + (Arial8.Height * 2), ev.PageBounds.Width, Arial8.Height), drawFormatRC);

            // Critères
            if (criteres == Criteres.seulementPose)
                g.DrawString("SEULEMENT LES INSTALLATIONS", Arial8, blackBrush, new Rectangle(535, 52, 265, Arial8.Height), drawFormatR);
            else if (criteres == Criteres.sansPose)
                g.DrawString("SANS LES INSTALLATIONS", Arial8, blackBrush, new Rectangle(535, 52, 265, Arial8.Height), drawFormatR);

            // Ligne de recherche
            if (!string.IsNullOrWhiteSpace(ValeurRecherche))
            {
                // Only runs when the search value has non-whitespace text. It prints one line
                // below row 52, in the same right-aligned box from x 535 to 800 as the criterion,
                // and any other search kind prints nothing. The criterion line above only prints
                // for the two installation filters, so any other criteria value leaves row 52
                // empty.
                if (RecherchePar == Recherche.client)
                    g.DrawString("CLIENT : " + ValeurRecherche, Arial8, blackBrush, new Rectangle(535, 52 + Arial8.Height, 265, Arial8.Height), drawFormatR);
                else if (RecherchePar == Recherche.codePostal)
                    g.DrawString("CODE POSTAL : " + ValeurRecherche, Arial8, blackBrush, new Rectangle(535, 52 + Arial8.Height, 265, Arial8.Height), drawFormatR);
                else if (RecherchePar == Recherche.fournisseur)
                    g.DrawString("FOURNISSEUR : " + ValeurRecherche, Arial8, blackBrush, new Rectangle(535, 52 + Arial8.Height, 265, Arial8.Height), drawFormatR);
            }

            // Boîte du résumé
            if ((type == Rapport.statistiqueVente || type == Rapport.statsVenteParCategorie) && isSommaire)
            {

                // For sales-rep and per-category reports the seller label block is drawn only in
                // summary mode. In detail mode, the combined VENDEUR/SALES REP. label further down
                // takes its place.
                g.DrawString("VENDEUR", Arial8, blackBrush, new Rectangle(10, yPos, 80, Arial8.Height));
                g.DrawString("SALES REP.", Arial8, blackBrush, new Rectangle(10, yPos + Arial8.Height, 80, Arial8.Height));
            }
            else if (type == Rapport.statsVenteParBatiment && isSommaire)
            {

                // The building-type label is also summary-only; detail mode uses BÂTIMENT/BUILDING
                // instead.
                g.DrawString("TYPE DE BÂTIMENT", Arial8, blackBrush, new Rectangle(30, yPos, 200, Arial8.Height));
                g.DrawString("TYPE OF BUILDING", Arial8, blackBrush, new Rectangle(30, yPos + Arial8.Height, 200, Arial8.Height));
            }
            else if (type == Rapport.statsVenteParProduit)
            {

                // The product report gets NO ITEM and DESCRIPTION in the 8 pt font whether or not
                // isSommaire is set. In detail mode these two are the only column headings drawn
                // for products, since the else branch below has no product case.
                g.DrawString("NO ITEM", Arial6, blackBrush, new Rectangle(10, yPos, 100, Arial8.Height));
                g.DrawString("DESCRIPTION", Arial6, blackBrush, new Rectangle(130, yPos, 100, Arial8.Height));
            }

            // Summary mode draws a heading pair for each metric. The else branch draws the detail
            // layout, with invoice and item columns added before the metrics.
            if (isSommaire)
            {
                if (type == Rapport.statistiqueVente || type == Rapport.statsVenteParCategorie)
                {

                    // Sales-rep and category summary: these headings are right-aligned, so cost,
                    // sale, profit, gross profit % and margin % end at 280, 390, 500, 635 and 790.
                    // PROFIT $ has no English row.
                    g.DrawString("COÛT", Arial8, blackBrush, new Rectangle(200, yPos, 80, Arial8.Height), drawFormatR);
                    g.DrawString("COST", Arial8, blackBrush, new Rectangle(200, yPos + Arial8.Height, 80, Arial8.Height), drawFormatR);
                    g.DrawString("VENTE", Arial8, blackBrush, new Rectangle(305, yPos, 85, Arial8.Height), drawFormatR);
                    g.DrawString("SALE", Arial8, blackBrush, new Rectangle(305, yPos + Arial8.Height, 85, Arial8.Height), drawFormatR);
                    g.DrawString("PROFIT $", Arial8, blackBrush, new Rectangle(405, yPos, 95, Arial8.Height), drawFormatR);
                    g.DrawString("PROFIT BRUT %", Arial8, blackBrush, new Rectangle(515, yPos, 120, Arial8.Height), drawFormatR);
                    g.DrawString("GROSS PROFIT %", Arial8, blackBrush, new Rectangle(515, yPos + Arial8.Height, 120, Arial8.Height), drawFormatR);
                    g.DrawString("MARGE PROFIT %", Arial8, blackBrush, new Rectangle(655, yPos, 135, Arial8.Height), drawFormatR);
                    g.DrawString("MARGIN PROFIT %", Arial8, blackBrush, new Rectangle(655, yPos + Arial8.Height, 135, Arial8.Height), drawFormatR);

                }
                else if (type == Rapport.statsVenteParBatiment)
                {

                    // Building summary headings have no StringFormat, so they are left-aligned and
                    // start at x 280, 360, 510, 640 and 775. NBRE and the lone % have a single
                    // row.
                    g.DrawString("NBRE", Arial8, blackBrush, new Rectangle(280, yPos, 200, Arial8.Height));
                    g.DrawString("VENTE AVANT TX", Arial8, blackBrush, new Rectangle(360, yPos, 130, Arial8.Height));
                    g.DrawString("SALE BEFORE TX", Arial8, blackBrush, new Rectangle(360, yPos + Arial8.Height, 130, Arial8.Height));
                    g.DrawString("PROFIT BRUT $", Arial8, blackBrush, new Rectangle(510, yPos, 130, Arial8.Height));
                    g.DrawString("$ GROSS PROFIT", Arial8, blackBrush, new Rectangle(510, yPos + Arial8.Height, 130, Arial8.Height));
                    g.DrawString("PROFIT BRUT %", Arial8, blackBrush, new Rectangle(640, yPos, 130, Arial8.Height));
                    g.DrawString("% GROSS PROFIT", Arial8, blackBrush, new Rectangle(640, yPos + Arial8.Height, 130, Arial8.Height));
                    g.DrawString("%", Arial8, blackBrush, new Rectangle(775, yPos, 80, Arial8.Height));

                }
                else if (type == Rapport.statsVenteParProduit)
                {

                    // The product summary switches to the 7 pt font and steps its second row by
                    // Arial7.Height, while the NO ITEM label above used 8 pt. With the smaller
                    // text, six metric pairs fit between x 370 and 840.
                    g.DrawString("QTÉ VENDUE", Arial7, blackBrush, new Rectangle(370, yPos, 90, Arial7.Height));
                    g.DrawString("QTY SOLD", Arial7, blackBrush, new Rectangle(370, yPos + Arial7.Height, 90, Arial7.Height));
                    g.DrawString("VENTE", Arial7, blackBrush, new Rectangle(455, yPos, 60, Arial7.Height));
                    g.DrawString("SALE", Arial7, blackBrush, new Rectangle(455, yPos + Arial7.Height, 60, Arial7.Height));
                    g.DrawString("COÛT", Arial7, blackBrush, new Rectangle(505, yPos, 60, Arial7.Height));
                    g.DrawString("COST", Arial7, blackBrush, new Rectangle(505, yPos + Arial7.Height, 60, Arial7.Height));
                    g.DrawString("PROFIT BRUT $", Arial7, blackBrush, new Rectangle(550, yPos, 100, Arial7.Height));
                    g.DrawString("$ GROSS PROFIT", Arial7, blackBrush, new Rectangle(550, yPos + Arial7.Height, 100, Arial7.Height));
                    g.DrawString("PROFIT BRUT %", Arial7, blackBrush, new Rectangle(640, yPos, 100, Arial7.Height));
                    g.DrawString("% GROSS PROFIT", Arial7, blackBrush, new Rectangle(640, yPos + Arial7.Height, 100, Arial7.Height));
                    g.DrawString("MARGE PROFIT %", Arial7, blackBrush, new Rectangle(730, yPos, 100, Arial7.Height));
                    g.DrawString("% MARGIN PROFIT", Arial7, blackBrush, new Rectangle(730, yPos + Arial7.Height, 110, Arial7.Height));


                }
            }
            else
            {
                // Detail headings for sales-rep and category reports: the left column carries the
                // seller on its first row and the invoice on its second, followed by item number
                // and category.
                if (type == Rapport.statistiqueVente || type == Rapport.statsVenteParCategorie)
                {

                    // Moves this layout 3 pixels lower than the summary one; no other branch
                    // shifts. Since yPos is local, the change lasts only for the rest of this
                    // call.
                    yPos += 3;
                    g.DrawString("VENDEUR/SALES REP.", Arial7, blackBrush, new Rectangle(10, yPos, 160, Arial7.Height));
                    g.DrawString("FACTURE/INVOICE", Arial7, blackBrush, new Rectangle(10, yPos + Arial7.Height, 160, Arial7.Height));
                    g.DrawString("NO ITEM", Arial7, blackBrush, new Rectangle(145, yPos, 100, Arial7.Height));
                    // CAT. spans x 390 to 430, which overlaps the COÛT box starting at 400. The
                    // two texts stay apart because COÛT is right-aligned to x 470.
                    g.DrawString("CAT.", Arial7, blackBrush, new Rectangle(390, yPos, 40, Arial7.Height));
                    g.DrawString("COÛT", Arial7, blackBrush, new Rectangle(400, yPos, 70, Arial7.Height), drawFormatR);
                    g.DrawString("COST", Arial7, blackBrush, new Rectangle(400, yPos + Arial7.Height, 70, Arial7.Height), drawFormatR);
                    g.DrawString("VENTE", Arial7, blackBrush, new Rectangle(470, yPos, 70, Arial7.Height), drawFormatR);
                    g.DrawString("SALE", Arial7, blackBrush, new Rectangle(470, yPos + Arial7.Height, 70, Arial7.Height), drawFormatR);
                    g.DrawString("PROFIT $", Arial7, blackBrush, new Rectangle(535, yPos, 70, Arial7.Height), drawFormatR);
                    g.DrawString("PROFIT BRUT %", Arial7, blackBrush, new Rectangle(575, yPos, 120, Arial7.Height), drawFormatR);
                    g.DrawString("GROSS PROFIT %", Arial7, blackBrush, new Rectangle(575, yPos + Arial7.Height, 120, Arial7.Height), drawFormatR);
                    g.DrawString("MARGE PROFIT %", Arial7, blackBrush, new Rectangle(680, yPos, 120, Arial7.Height), drawFormatR);
                    g.DrawString("MARGIN PROFIT %", Arial7, blackBrush, new Rectangle(680, yPos + Arial7.Height, 120, Arial7.Height), drawFormatR);

                }
                else if (type == Rapport.statsVenteParBatiment)
                {

                    // Building detail headings stay in the 10 pt font, left-aligned and without
                    // the 3-pixel shift, so they start exactly at yPos.
                    g.DrawString("BÂTIMENT/BUILDING", Arial8, blackBrush, new Rectangle(10, yPos, 160, Arial8.Height));
                    g.DrawString("FACTURE/INVOICE", Arial8, blackBrush, new Rectangle(10, yPos + Arial8.Height, 160, Arial8.Height));
                    g.DrawString("NO ITEM", Arial8, blackBrush, new Rectangle(180, yPos, 100, Arial8.Height));
                    g.DrawString("CAT.", Arial8, blackBrush, new Rectangle(340, yPos, 40, Arial8.Height));
                    g.DrawString("VENTE AVANT TX", Arial8, blackBrush, new Rectangle(385, yPos, 130, Arial8.Height));
                    g.DrawString("SALE BEFORE TX", Arial8, blackBrush, new Rectangle(385, yPos + Arial8.Height, 130, Arial8.Height));
                    g.DrawString("PROFIT BRUT $", Arial8, blackBrush, new Rectangle(525, yPos, 130, Arial8.Height));
                    g.DrawString("$ GROSS PROFIT", Arial8, blackBrush, new Rectangle(525, yPos + Arial8.Height, 130, Arial8.Height));
                    g.DrawString("PROFIT BRUT %", Arial8, blackBrush, new Rectangle(645, yPos, 130, Arial8.Height));
                    g.DrawString("% GROSS PROFIT", Arial8, blackBrush, new Rectangle(645, yPos + Arial8.Height, 130, Arial8.Height));
                    g.DrawString("%", Arial8, blackBrush, new Rectangle(780, yPos, 80, Arial8.Height));

                }
            }

        }

        /// <summary>
        /// Landscape heading for the year-over-year comparison, with every label in the 7 pt font.
        /// When isSommaire is set, each metric group is drawn twice: a left group near the selected
        /// period's date line and a right group near the prior-year date line. When it is false,
        /// only the dates, criterion, search and left label lines are drawn.
        /// </summary>
        private void EnteteStatistiqueVentePaysage(PrintPageEventArgs ev)
        {

            Graphics g = ev.Graphics;

            Font Arial7 = new Font("Times New Roman", 7);

            SolidBrush blackBrush = new SolidBrush(Color.Black);

            StringFormat drawFormatR = new StringFormat();
            drawFormatR.Alignment = StringAlignment.Far;

            // Heading rows start ten 7 pt lines down. With a font height of 11 pixels that is 110,
            // with the English row at 121. The date lines then fall at 11 * 12 + 12 = 144, just
            // below both heading rows.
            int yPos = Arial7.Height * 10;

            // Début et fin des dates
            if (type != Rapport.statsVenteParProduit)
            {
                // Non-product reports place the selected period at x 280 and the prior-year period
                // at x 760. ToLongDateString follows the current culture, so day and month names
                // print in that language before ToUpper.
                g.DrawString("DU " + dateDHoraire.ToLongDateString().ToUpper() + " AU " + dateFHoraire.ToLongDateString().ToUpper(), Arial7, blackBrush, new Rectangle(280, Arial7.Height * 12 + 12, 300, Arial7.Height));
                // AddYears(-1) gives the same span one year back, and a 29 February date becomes
                // 28 February. This line uses +10 rather than +12, so it sits two pixels higher
                // than the current-period line.
                g.DrawString("DU " + dateDHoraire.AddYears(-1).ToLongDateString().ToUpper() + " AU " + dateFHoraire.AddYears(-1).ToLongDateString().ToUpper(), Arial7, blackBrush, new Rectangle(760, Arial7.Height * 12 + 10, 300, Arial7.Height));
            }
            else
            {
                // Product reports move the two date lines to x 500 and 800, both at the +12
                // offset.
                g.DrawString("DU " + dateDHoraire.ToLongDateString().ToUpper() + " AU " + dateFHoraire.ToLongDateString().ToUpper(), Arial7, blackBrush, new Rectangle(500, Arial7.Height * 12 + 12, 300, Arial7.Height));
                g.DrawString("DU " + dateDHoraire.AddYears(-1).ToLongDateString().ToUpper() + " AU " + dateFHoraire.AddYears(-1).ToLongDateString().ToUpper(), Arial7, blackBrush, new Rectangle(800, Arial7.Height * 12 + 12, 300, Arial7.Height));
            }

            // Critères
            if (criteres == Criteres.seulementPose)
                g.DrawString("SEULEMENT LES INSTALLATIONS", Arial7, blackBrush, new Rectangle(795, 52, 265, Arial7.Height), drawFormatR);
            else if (criteres == Criteres.sansPose)
                g.DrawString("SANS LES INSTALLATIONS", Arial7, blackBrush, new Rectangle(795, 52, 265, Arial7.Height), drawFormatR);
            else if (RecherchePar == Recherche.fournisseur)
                g.DrawString("FOURNISSEUR : " + ValeurRecherche, Arial7, blackBrush, new Rectangle(795, 52, 265, Arial7.Height), drawFormatR);

            // Ligne de recherche
            if (!string.IsNullOrWhiteSpace(ValeurRecherche))
            {
                // The supplier search is not handled here. It sits in the criterion chain above on
                // row 52, so it appears only when neither installation filter is set, and it
                // prints even when the value is blank. Client and postal-code searches go on the
                // next row and need a non-blank value.
                if (RecherchePar == Recherche.client)
                    g.DrawString("CLIENT : " + ValeurRecherche, Arial7, blackBrush, new Rectangle(795, 52 + Arial7.Height, 265, Arial7.Height), drawFormatR);
                else if (RecherchePar == Recherche.codePostal)
                    g.DrawString("CODE POSTAL : " + ValeurRecherche, Arial7, blackBrush, new Rectangle(795, 52 + Arial7.Height, 265, Arial7.Height), drawFormatR);
            }

            // Boîte du résumé
            if (type == Rapport.statistiqueVente || type == Rapport.statsVenteParCategorie)
            {

                // The left label block is chosen by type alone, with no isSommaire test as in
                // portrait, so it also appears in detail mode.
                g.DrawString("VENDEUR", Arial7, blackBrush, new Rectangle(10, yPos, 80, Arial7.Height));
                g.DrawString("SALES REP.", Arial7, blackBrush, new Rectangle(10, yPos + Arial7.Height, 80, Arial7.Height));
            }
            else if (type == Rapport.statsVenteParBatiment)
            {

                g.DrawString("TYPE DE BÂTIMENT", Arial7, blackBrush, new Rectangle(30, yPos, 200, Arial7.Height));
                g.DrawString("TYPE OF BUILDING", Arial7, blackBrush, new Rectangle(30, yPos + Arial7.Height, 200, Arial7.Height));
            }
            else if (type == Rapport.statsVenteParProduit)
            {

                // DESCRIPTION starts at x 110 here, against 130 in the portrait layout.
                g.DrawString("NO ITEM", Arial7, blackBrush, new Rectangle(10, yPos, 100, Arial7.Height));
                g.DrawString("DESCRIPTION", Arial7, blackBrush, new Rectangle(110, yPos, 100, Arial7.Height));
            }

            // There is no else branch, so detail mode draws no metric headings in landscape.
            if (isSommaire)
            {
                if (type == Rapport.statistiqueVente || type == Rapport.statsVenteParCategorie)
                {

                    // Left comparison group: right-aligned headings ending at 245, 325, 410, 505
                    // and 600.
                    g.DrawString("COÛT", Arial7, blackBrush, new Rectangle(170, yPos, 75, Arial7.Height), drawFormatR);
                    g.DrawString("COST", Arial7, blackBrush, new Rectangle(170, yPos + Arial7.Height, 75, Arial7.Height), drawFormatR);
                    g.DrawString("VENTE", Arial7, blackBrush, new Rectangle(250, yPos, 75, Arial7.Height), drawFormatR);
                    g.DrawString("SALE", Arial7, blackBrush, new Rectangle(250, yPos + Arial7.Height, 75, Arial7.Height), drawFormatR);
                    g.DrawString("PROFIT $", Arial7, blackBrush, new Rectangle(335, yPos, 75, Arial7.Height), drawFormatR);
                    g.DrawString("PROFIT BRUT %", Arial7, blackBrush, new Rectangle(385, yPos, 120, Arial7.Height), drawFormatR);
                    g.DrawString("GROSS PROFIT %", Arial7, blackBrush, new Rectangle(385, yPos + Arial7.Height, 120, Arial7.Height), drawFormatR);
                    g.DrawString("MARGE PROFIT %", Arial7, blackBrush, new Rectangle(480, yPos, 120, Arial7.Height), drawFormatR);
                    g.DrawString("MARGIN PROFIT %", Arial7, blackBrush, new Rectangle(480, yPos + Arial7.Height, 120, Arial7.Height), drawFormatR);

                    // The right group repeats the same five metrics. Most are shifted 440 pixels
                    // right (610 versus 170) and the margin column 445, so they end at 685, 765,
                    // 850, 945 and 1045.
                    g.DrawString("COÛT", Arial7, blackBrush, new Rectangle(610, yPos, 75, Arial7.Height), drawFormatR);
                    g.DrawString("COST", Arial7, blackBrush, new Rectangle(610, yPos + Arial7.Height, 75, Arial7.Height), drawFormatR);
                    g.DrawString("VENTE", Arial7, blackBrush, new Rectangle(690, yPos, 75, Arial7.Height), drawFormatR);
                    g.DrawString("SALE", Arial7, blackBrush, new Rectangle(690, yPos + Arial7.Height, 75, Arial7.Height), drawFormatR);
                    g.DrawString("PROFIT $", Arial7, blackBrush, new Rectangle(775, yPos, 75, Arial7.Height), drawFormatR);
                    g.DrawString("PROFIT BRUT %", Arial7, blackBrush, new Rectangle(825, yPos, 120, Arial7.Height), drawFormatR);
                    g.DrawString("GROSS PROFIT %", Arial7, blackBrush, new Rectangle(825, yPos + Arial7.Height, 120, Arial7.Height), drawFormatR);
                    g.DrawString("MARGE PROFIT %", Arial7, blackBrush, new Rectangle(925, yPos, 120, Arial7.Height), drawFormatR);
                    g.DrawString("MARGIN PROFIT %", Arial7, blackBrush, new Rectangle(925, yPos + Arial7.Height, 120, Arial7.Height), drawFormatR);


                }
                else if (type == Rapport.statsVenteParBatiment)
                {

                    // Building group: NBRE is left-aligned from x 300, while the other headings
                    // right-align and end at 430, 530, 630 and 675.
                    g.DrawString("NBRE", Arial7, blackBrush, new Rectangle(300, yPos, 60, Arial7.Height));
                    g.DrawString("VENTE AVANT TX", Arial7, blackBrush, new Rectangle(330, yPos, 100, Arial7.Height), drawFormatR);
                    g.DrawString("SALE BEFORE TX", Arial7, blackBrush, new Rectangle(330, yPos + Arial7.Height, 100, Arial7.Height), drawFormatR);
                    g.DrawString("PROFIT BRUT $", Arial7, blackBrush, new Rectangle(410, yPos, 120, Arial7.Height), drawFormatR);
                    g.DrawString("$ GROSS PROFIT", Arial7, blackBrush, new Rectangle(410, yPos + Arial7.Height, 120, Arial7.Height), drawFormatR);
                    g.DrawString("PROFIT BRUT %", Arial7, blackBrush, new Rectangle(530, yPos, 100, Arial7.Height), drawFormatR);
                    g.DrawString("% GROSS PROFIT", Arial7, blackBrush, new Rectangle(530, yPos + Arial7.Height, 100, Arial7.Height), drawFormatR);
                    g.DrawString("%", Arial7, blackBrush, new Rectangle(595, yPos, 80, Arial7.Height), drawFormatR);

                    // The prior-year building group repeats these headings 395 pixels further
                    // right (300 to 695), with the % heading shifted by 385. They end at 825, 925,
                    // 1025 and 1060.
                    g.DrawString("NBRE", Arial7, blackBrush, new Rectangle(695, yPos, 60, Arial7.Height));
                    g.DrawString("VENTE AVANT TX", Arial7, blackBrush, new Rectangle(725, yPos, 100, Arial7.Height), drawFormatR);
                    g.DrawString("SALE BEFORE TX", Arial7, blackBrush, new Rectangle(725, yPos + Arial7.Height, 100, Arial7.Height), drawFormatR);
                    g.DrawString("PROFIT BRUT $", Arial7, blackBrush, new Rectangle(805, yPos, 120, Arial7.Height), drawFormatR);
                    g.DrawString("$ GROSS PROFIT", Arial7, blackBrush, new Rectangle(805, yPos + Arial7.Height, 120, Arial7.Height), drawFormatR);
                    g.DrawString("PROFIT BRUT %", Arial7, blackBrush, new Rectangle(925, yPos, 100, Arial7.Height), drawFormatR);
                    g.DrawString("% GROSS PROFIT", Arial7, blackBrush, new Rectangle(925, yPos + Arial7.Height, 100, Arial7.Height), drawFormatR);
                    g.DrawString("%", Arial7, blackBrush, new Rectangle(980, yPos, 80, Arial7.Height), drawFormatR);

                }
                else if (type == Rapport.statsVenteParProduit)
                {

                    // CAT is drawn once, before the left product group, and all product headings
                    // are left-aligned. Unlike the portrait product summary, there is no
                    // quantity-sold column.
                    g.DrawString("CAT", Arial7, blackBrush, new Rectangle(300, yPos, 30, Arial7.Height));

                    g.DrawString("VENTE", Arial7, blackBrush, new Rectangle(340, yPos, 60, Arial7.Height));
                    g.DrawString("SALE", Arial7, blackBrush, new Rectangle(340, yPos + Arial7.Height, 60, Arial7.Height));
                    g.DrawString("COÛT", Arial7, blackBrush, new Rectangle(390, yPos, 60, Arial7.Height));
                    g.DrawString("COST", Arial7, blackBrush, new Rectangle(390, yPos + Arial7.Height, 60, Arial7.Height));
                    g.DrawString("PROFIT BRUT $", Arial7, blackBrush, new Rectangle(430, yPos, 100, Arial7.Height));
                    g.DrawString("$ GROSS PROFIT", Arial7, blackBrush, new Rectangle(430, yPos + Arial7.Height, 100, Arial7.Height));
                    g.DrawString("PROFIT BRUT %", Arial7, blackBrush, new Rectangle(510, yPos, 100, Arial7.Height));
                    g.DrawString("% GROSS PROFIT", Arial7, blackBrush, new Rectangle(510, yPos + Arial7.Height, 100, Arial7.Height));
                    g.DrawString("MARGE PROFIT %", Arial7, blackBrush, new Rectangle(595, yPos, 100, Arial7.Height));
                    g.DrawString("% MARGIN PROFIT", Arial7, blackBrush, new Rectangle(595, yPos + Arial7.Height, 100, Arial7.Height));

                    // The right product group repeats the five pairs. The first three are shifted
                    // 370 pixels and the last two 375 and 380, so the margin heading's box ends at
                    // x 1075.
                    g.DrawString("VENTE", Arial7, blackBrush, new Rectangle(710, yPos, 60, Arial7.Height));
                    g.DrawString("SALE", Arial7, blackBrush, new Rectangle(710, yPos + Arial7.Height, 60, Arial7.Height));
                    g.DrawString("COÛT", Arial7, blackBrush, new Rectangle(760, yPos, 60, Arial7.Height));
                    g.DrawString("COST", Arial7, blackBrush, new Rectangle(760, yPos + Arial7.Height, 60, Arial7.Height));
                    g.DrawString("PROFIT BRUT $", Arial7, blackBrush, new Rectangle(800, yPos, 100, Arial7.Height));
                    g.DrawString("$ GROSS PROFIT", Arial7, blackBrush, new Rectangle(800, yPos + Arial7.Height, 100, Arial7.Height));
                    g.DrawString("PROFIT BRUT %", Arial7, blackBrush, new Rectangle(885, yPos, 100, Arial7.Height));
                    g.DrawString("% GROSS PROFIT", Arial7, blackBrush, new Rectangle(885, yPos + Arial7.Height, 100, Arial7.Height));
                    g.DrawString("MARGE PROFIT %", Arial7, blackBrush, new Rectangle(975, yPos, 100, Arial7.Height));
                    g.DrawString("% MARGIN PROFIT", Arial7, blackBrush, new Rectangle(975, yPos + Arial7.Height, 100, Arial7.Height));

                }
            }

        }

        #endregion
    }
}
