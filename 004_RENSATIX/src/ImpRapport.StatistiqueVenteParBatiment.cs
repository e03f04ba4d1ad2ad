/*
 * Prints one page of a sales statistics report that groups rows by building category and, in
 * detailed mode, also by salesperson, reference and invoice. The row index compteur and the
 * current category codeCategorie, salesperson idVendeur and reference are fields of the class, so
 * they survive between PrintPage calls and each page resumes at the next unprinted row of
 * lstBatiments. Each pass of the loop does one of two things. Either it prints one row, first
 * closing the previous salesperson and category with subtotal lines and opening new headings when
 * they change, or, once every row is printed, it writes the last category total and the grand
 * total and returns. isSommaire switches between a per-transaction detailed layout and a summary
 * layout that shows each row's share of nbrTransac, and a page ends when the line position reaches
 * basDePage.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        /// <summary>
        /// Draws rows from compteur onward onto ev.Graphics until the page is full or the list runs
        /// out. Column x positions are fixed numbers, and the two layouts keep their own sets, for
        /// example 380/520/645 in summary mode against 385/515/635 in detailed mode.
        /// </summary>
        private void DetailStatistiqueVenteParBatiment( PrintPageEventArgs ev )
        {
            Graphics g = ev.Graphics;
            // fReg is the body font and also the unit of vertical spacing; fBold is used for
            // headings and totals, and fBold2 only for category headings.
            Font fReg = new Font( "Times New Roman", 8 );
            Font fBold2 = new Font( "Times New Roman", 9, FontStyle.Bold );
            Font fBold = new Font( "Times New Roman", 8, FontStyle.Bold );
            SolidBrush sb = new SolidBrush( System.Drawing.Color.Black );
            // sbLines fills the gray bands behind reference lines and behind alternate summary
            // rows.
            SolidBrush sbLines = new SolidBrush( System.Drawing.Color.LightGray );
            Pen pen = new Pen( sb );
            // sfDroit right-aligns amounts inside their rectangles so figures line up on the right
            // edge of each column.
            StringFormat sfDroit = new StringFormat();
            sfDroit.Alignment = StringAlignment.Far;
            StringFormat sfCentre = new StringFormat();
            sfCentre.Alignment = StringAlignment.Center;

            // noLigne is the y position of the next line to draw. It starts twelve body-font lines
            // down and is reset on every call, so each page begins at the same height.
            int noLigne = fReg.Height * 12;
            // The loop runs until a row sets HasMorePages; the totals branch leaves through return
            // instead, and with HasMorePages still false that page is the last.
            while ( !ev.HasMorePages )
            {
                // Reached once every row is printed, including an empty list where compteur 0
                // equals Count 0. If the last row filled the previous page, the next call comes
                // straight here and the totals start a fresh page.
                if ( compteur >= lstBatiments.Count )
                {
                    // Total du vendeur
                    if ( !isSommaire && lstBatiments.FindAll( ( Batiment b ) => b.IdVendeur == idVendeur && b.BatimentFr.Equals( codeCategorie ) ).Count > 1 )
                    {
                        // Closes the last salesperson in detailed mode, mirroring the subtotal in
                        // the row branch, because no later row will trigger it. The name comes
                        // from the first row found with that IdVendeur.
                        g.DrawString( "TOTAL " + lstBatiments.Find( ( Batiment v ) => v.IdVendeur == idVendeur ).Vendeur, fBold, sb, new Rectangle( 20, noLigne, 300, fBold.Height ) );
                        g.DrawString( lstBatiments.FindAll( ( Batiment b ) => b.IdVendeur == idVendeur && b.BatimentFr.Equals( codeCategorie ) ).Count + " TR.", fBold, sb, new Rectangle( 285, noLigne, 25, fBold.Height ), sfDroit );
                        g.DrawString( lstBatiments.FindAll( ( Batiment b ) => b.IdVendeur == idVendeur && b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal ).ToString( "C" ), fBold, sb, new Rectangle( 385, noLigne, 80, fBold.Height ), sfDroit );
                        // coutBatiment holds the margin amount, sales minus cost, and
                        // margeBatiment is that margin as a percent of sales: sales 200 and cost
                        // 150 give 50 and 25.00.
                        double coutBatiment = lstBatiments.FindAll( ( Batiment b ) => b.IdVendeur == idVendeur && b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal ) - lstBatiments.FindAll( ( Batiment b ) => b.IdVendeur == idVendeur && b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.Cout );
                        double margeBatiment = coutBatiment * 100 / lstBatiments.FindAll( ( Batiment b ) => b.IdVendeur == idVendeur && b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal );
                        g.DrawString( coutBatiment.ToString( "C" ), fBold, sb, new Rectangle( 515, noLigne, 80, fBold.Height ), sfDroit );
                        g.DrawString( margeBatiment.ToString( "F" ) + "%", fBold, sb, new Rectangle( 635, noLigne, 80, fBold.Height ), sfDroit );
                        g.DrawString( Math.Round( Convert.ToDouble( 100 * lstBatiments.FindAll( ( Batiment b ) => b.IdVendeur == idVendeur && b.BatimentFr.Equals( codeCategorie ) ).Count / lstBatiments.Count ), 2 ).ToString() + "%", fBold, sb, new Rectangle( 738, noLigne, 60, fBold.Height ), sfDroit );

                        noLigne += fReg.Height;
                    }
                    // szString stays zero for an empty list, so the spacing below then takes the
                    // one-line path.
                    SizeF szString = new SizeF();

                    // Guards the lstBatiments[compteur - 1] lookup, which would be index -1 when
                    // the list is empty.
                    if ( lstBatiments.Count > 0 )
                    {
                        // The label shows the English or French name of the last row's category,
                        // while grouping always compares BatimentFr.
                        if ( Langue.IsAnglais() )
                        {
                            szString = g.MeasureString( "TOTAL " + lstBatiments[compteur - 1].BatimentAn.ToUpper(), fReg );
                            g.DrawString( "TOTAL " + lstBatiments[compteur - 1].BatimentAn.ToUpper(), fBold, sb, new Rectangle( 10, noLigne, 300, fBold.Height * 2 ) );
                        }
                        else
                        {
                            szString = g.MeasureString( "TOTAL " + lstBatiments[compteur - 1].BatimentFr.ToUpper(), fReg );
                            g.DrawString( "TOTAL " + lstBatiments[compteur - 1].BatimentFr.ToUpper(), fBold, sb, new Rectangle( 10, noLigne, 300, fBold.Height * 2 ) );
                        }
                    }

                    // Summary mode sums NbrTransac over the category and divides by nbrTransac for
                    // its share; detailed mode counts rows instead, since each row is one
                    // transaction line.
                    if ( isSommaire )
                    {
                        g.DrawString( lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.NbrTransac ).ToString( ), fBold, sb, new Rectangle( 280, noLigne, 25, fBold.Height ), sfDroit );
                        g.DrawString( lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal ).ToString( "C" ), fBold, sb, new Rectangle( 380, noLigne, 80, fBold.Height ), sfDroit );
                        double coutBatiment = lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal ) - lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.Cout );
                        double margeBatiment = coutBatiment * 100 / lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal );
                        g.DrawString( coutBatiment.ToString( "C" ), fBold, sb, new Rectangle( 520, noLigne, 80, fBold.Height ), sfDroit );
                        g.DrawString( margeBatiment.ToString( "F" ) + "%", fBold, sb, new Rectangle( 645, noLigne, 80, fBold.Height ), sfDroit );
                        g.DrawString( Math.Round( 100 * lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.NbrTransac ) / nbrTransac, 2 ).ToString( ) + "%", fBold, sb, new Rectangle( 738, noLigne, 60, fBold.Height ), sfDroit );
                    }
                    else
                    {
                        g.DrawString( lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Count + " TR.", fBold, sb, new Rectangle( 300, noLigne, 80, fBold.Height ) );
                        g.DrawString( lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal ).ToString( "C" ), fBold, sb, new Rectangle( 385, noLigne, 80, fBold.Height ), sfDroit );

                        double coutBatiment = lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal ) - lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.Cout );
                        double margeBatiment = coutBatiment * 100 / lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal );
                        g.DrawString( coutBatiment.ToString( "C" ), fBold, sb, new Rectangle( 515, noLigne, 80, fBold.Height ), sfDroit );
                        g.DrawString( margeBatiment.ToString( "F" ) + "%", fBold, sb, new Rectangle( 635, noLigne, 80, fBold.Height ), sfDroit );
                        // The Count check keeps the integer division from dividing by zero; an
                        // empty list leaves this column blank.
                        if ( lstBatiments.Count > 0 ) g.DrawString( Math.Round( Convert.ToDouble( 100 * lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Count / lstBatiments.Count ), 2 ).ToString() + "%", fBold, sb, new Rectangle( 738, noLigne, 60, fBold.Height ), sfDroit );
                    }

                    // A category label measuring wider than 220 gets two lines of space instead of
                    // one, matching the double-height rectangle it was drawn in.
                    if ( szString.Width > 220 ) noLigne += fReg.Height * 2;
                    else noLigne += fReg.Height;
                    noLigne += fReg.Height;
                    // A rule across the full page width separates the last category total from the
                    // grand total.
                    g.DrawLine( pen, 0, noLigne, ev.PageBounds.Width, noLigne );
                    noLigne += fReg.Height;
                    g.DrawString( "GRAND TOTAL", fBold, sb, new Rectangle( 10, noLigne, 160, fBold.Height ) );
                    if ( isSommaire )
                    {
                        // The grand total applies the same sums as the category totals, but over
                        // the whole list.
                        g.DrawString( lstBatiments.Sum( ( Batiment b ) => b.NbrTransac ).ToString( ), fBold, sb, new Rectangle( 280, noLigne, 25, fBold.Height ), sfDroit );
                        g.DrawString( lstBatiments.Sum( ( Batiment b ) => b.SousTotal ).ToString( "C" ), fBold, sb, new Rectangle( 380, noLigne, 80, fBold.Height ), sfDroit );
                        double totalBatiment = lstBatiments.Sum( ( Batiment b ) => b.SousTotal ) - lstBatiments.Sum( ( Batiment b ) => b.Cout );
                        double margeGrandTotal = totalBatiment * 100 / lstBatiments.Sum( ( Batiment b ) => b.SousTotal );
                        g.DrawString( totalBatiment.ToString( "C" ), fBold, sb, new Rectangle( 520, noLigne, 80, fBold.Height ), sfDroit );
                        g.DrawString( margeGrandTotal.ToString( "F" ) + "%", fBold, sb, new Rectangle( 645, noLigne, 80, fBold.Height ), sfDroit );
                        g.DrawString( Math.Round( 100 * lstBatiments.Sum( ( Batiment b ) => b.NbrTransac ) / nbrTransac, 2 ).ToString( ) + "%", fBold, sb, new Rectangle( 738, noLigne, 60, fBold.Height ), sfDroit );
                    }
                    else
                    {
                        double totalBatiment = lstBatiments.Sum( ( Batiment b ) => b.SousTotal ) - lstBatiments.Sum( ( Batiment b ) => b.Cout );
                        double margeGrandTotal = totalBatiment * 100 / lstBatiments.Sum( ( Batiment b ) => b.SousTotal );
                        g.DrawString( lstBatiments.Count + " TR.", fBold, sb, new Rectangle( 300, noLigne, 80, fBold.Height ) );
                        g.DrawString( lstBatiments.Sum( ( Batiment b ) => b.SousTotal ).ToString( "C" ), fBold, sb, new Rectangle( 385, noLigne, 80, fBold.Height ), sfDroit );
                        g.DrawString( totalBatiment.ToString( "C" ), fBold, sb, new Rectangle( 515, noLigne, 80, fBold.Height ), sfDroit );
                        g.DrawString( margeGrandTotal.ToString( "F" ) + "%", fBold, sb, new Rectangle( 635, noLigne, 80, fBold.Height ), sfDroit );
                        // Every row is counted against itself here, so this column reads 100%
                        // whenever the list is not empty.
                        if ( lstBatiments.Count > 0 ) g.DrawString( Math.Round( Convert.ToDouble( 100 * lstBatiments.Count / lstBatiments.Count ), 2 ).ToString() + "%", fBold, sb, new Rectangle( 738, noLigne, 60, fBold.Height ), sfDroit );
                    }
                    // Returning with HasMorePages still false ends the print job after this page;
                    // compteur stays at Count.
                    return;
                }
                else if ( compteur < lstBatiments.Count )
                {
                    // l is the row printed in this pass; the group fields still describe the
                    // previous row until they are updated below.
                    Batiment l = lstBatiments[compteur];
                    // Group breaks compare l with the fields left by the previous row, so rows of
                    // one category, salesperson or reference must be adjacent in lstBatiments to
                    // get a single heading, while totals use FindAll over the whole list.
                    if ( !isSommaire )
                    {
                        // A change of salesperson or of category in detailed mode closes the
                        // previous salesperson. The
                        // subtotal line is printed only when that salesperson has more than one
                        // row in the current category, and otherwise only one blank line is added.
                        if ( idVendeur != l.IdVendeur || !codeCategorie.Equals( l.BatimentFr ) )
                        {
                            // Total du vendeur
                            if ( lstBatiments.FindAll( ( Batiment b ) => b.IdVendeur == idVendeur && b.BatimentFr.Equals( codeCategorie ) ).Count > 1 )
                            {
                                // The name is looked up by idVendeur because l already belongs to
                                // the next salesperson or category.
                                g.DrawString( "TOTAL " + lstBatiments.Find( ( Batiment v ) => v.IdVendeur == idVendeur ).Vendeur, fBold, sb, new Rectangle( 20, noLigne, 300, fBold.Height ) );
                                g.DrawString( lstBatiments.FindAll( ( Batiment b ) => b.IdVendeur == idVendeur && b.BatimentFr.Equals( codeCategorie ) ).Count + " TR.", fBold, sb, new Rectangle( 300, noLigne, 200, fBold.Height ) );
                                g.DrawString( lstBatiments.FindAll( ( Batiment b ) => b.IdVendeur == idVendeur && b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal ).ToString( "C" ), fBold, sb, new Rectangle( 385, noLigne, 80, fBold.Height ), sfDroit );
                                double coutBatiment = lstBatiments.FindAll( ( Batiment b ) => b.IdVendeur == idVendeur && b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal ) - lstBatiments.FindAll( ( Batiment b ) => b.IdVendeur == idVendeur && b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.Cout );
                                double margeBatiment = coutBatiment * 100 / lstBatiments.FindAll( ( Batiment b ) => b.IdVendeur == idVendeur && b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal );
                                g.DrawString( coutBatiment.ToString( "C" ), fBold, sb, new Rectangle( 515, noLigne, 80, fBold.Height ), sfDroit );
                                g.DrawString( margeBatiment.ToString( "F" ) + "%", fBold, sb, new Rectangle( 635, noLigne, 80, fBold.Height ), sfDroit );
                                g.DrawString( Math.Round( Convert.ToDouble( 100 * lstBatiments.FindAll( ( Batiment b ) => b.IdVendeur == idVendeur && b.BatimentFr.Equals( codeCategorie ) ).Count / lstBatiments.Count ), 2 ).ToString() + "%", fBold, sb, new Rectangle( 738, noLigne, 60, fBold.Height ), sfDroit );

                                // Two lines here against one in the else branch; the
                                // category-total step below takes one of them back in detailed
                                // mode.
                                noLigne += fReg.Height * 2;
                            }
                            else noLigne += fReg.Height;
                        }
                    }

                    // On the first row, whether this fires depends on the value codeCategorie
                    // starts with; the compteur > 0 test keeps a total from printing before any
                    // category has rows.
                    if ( !codeCategorie.Equals( l.BatimentFr ) )
                    {
                        if ( compteur > 0 )
                        {
                            // Example: after a salesperson subtotal the row branch moved down two
                            // lines and this backs up one, so the category total sits directly
                            // below that subtotal; with no subtotal it moved one line and backs up
                            // one, putting the total directly under the last row.
                            if ( !isSommaire ) noLigne -= fReg.Height; //imprime le sous total et retire le retrait de ligne a la sortie
                            SizeF szString = new SizeF();

                            if ( Langue.IsAnglais() )
                            {
                                szString = g.MeasureString( "TOTAL " + lstBatiments[compteur - 1].BatimentAn.ToUpper(), fBold );
                                g.DrawString( "TOTAL " + lstBatiments[compteur - 1].BatimentAn.ToUpper(), fBold, sb, new Rectangle( 10, noLigne, 300, fBold.Height * 2 ) );
                            }
                            else
                            {
                                szString = g.MeasureString( "TOTAL " + lstBatiments[compteur - 1].BatimentFr.ToUpper(), fBold );
                                g.DrawString( "TOTAL " + lstBatiments[compteur - 1].BatimentFr.ToUpper(), fBold, sb, new Rectangle( 10, noLigne, 300, fBold.Height * 2 ) );
                            }

                            if ( isSommaire )
                            {
                                g.DrawString( lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.NbrTransac ).ToString( ), fBold, sb, new Rectangle( 280, noLigne, 25, fBold.Height ), sfDroit );
                                g.DrawString( lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal ).ToString( "C" ), fBold, sb, new Rectangle( 380, noLigne, 80, fBold.Height ), sfDroit );
                                double coutBatiment = lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal ) - lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.Cout );
                                double margeBatiment = coutBatiment * 100 / lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal );
                                g.DrawString( coutBatiment.ToString( "C" ), fBold, sb, new Rectangle( 520, noLigne, 80, fBold.Height ), sfDroit );
                                g.DrawString( margeBatiment.ToString( "F" ) + "%", fBold, sb, new Rectangle( 645, noLigne, 80, fBold.Height ), sfDroit );
                                g.DrawString( Math.Round( 100 * lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.NbrTransac ) / nbrTransac, 2 ).ToString() + "%", fBold, sb, new Rectangle( 738, noLigne, 60, fBold.Height ), sfDroit );
                            }
                            else
                            {
                                // Detailed category totals count matching rows and compute margin
                                // and share the same way as the closing block.
                                g.DrawString( lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Count + " TR.", fBold, sb, new Rectangle( 300, noLigne, 80, fBold.Height ) );
                                g.DrawString( lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal ).ToString( "C" ), fBold, sb, new Rectangle( 385, noLigne, 80, fBold.Height ), sfDroit );
                                double coutBatiment = lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal ) - lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.Cout );
                                double margeBatiment = coutBatiment * 100 / lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Sum( ( Batiment b ) => b.SousTotal );
                                g.DrawString( coutBatiment.ToString( "C" ), fBold, sb, new Rectangle( 515, noLigne, 80, fBold.Height ), sfDroit );
                                g.DrawString( margeBatiment.ToString( "F" ) + "%", fBold, sb, new Rectangle( 635, noLigne, 80, fBold.Height ), sfDroit );
                                g.DrawString( Math.Round( Convert.ToDouble( 100 * lstBatiments.FindAll( ( Batiment b ) => b.BatimentFr.Equals( codeCategorie ) ).Count / lstBatiments.Count ), 2 ).ToString() + "%", fBold, sb, new Rectangle( 738, noLigne, 60, fBold.Height ), sfDroit );
                            }
                        }

                        // Leaves a blank line after the previous total, or before the first
                        // heading, before the new category heading.
                        noLigne += fReg.Height * 2;

                        // codeCategorie takes the French name only after the previous category's
                        // totals were computed with the old value.
                        codeCategorie = l.BatimentFr;
                        if ( Langue.IsAnglais() )
                            g.DrawString( l.BatimentAn.ToUpper(), fBold2, sb, new Rectangle( 10, noLigne, 300, fBold2.Height ) );
                        else
                            g.DrawString( l.BatimentFr.ToUpper(), fBold2, sb, new Rectangle( 10, noLigne, 300, fBold2.Height ) );
                        noLigne += fBold2.Height;

                        // If the salesperson carries over into the new category, the header step
                        // below would not fire because idVendeur is unchanged, so the header is
                        // repeated here under the new heading.
                        if ( idVendeur == l.IdVendeur )
                        {
                            g.DrawString( l.NoVendeur.PadRight( 10, ' ' ), fBold, sb, new Rectangle( 20, noLigne, 60, fBold.Height ) );
                            g.DrawString( l.Vendeur, fBold, sb, new Rectangle( 60, noLigne, 200, fBold.Height ) );
                            noLigne += fReg.Height;
                        }
                    }

                    // The new salesperson is recorded only after the subtotal above used the old
                    // idVendeur; swapping that order would total the wrong salesperson.
                    if ( !isSommaire )
                        if ( idVendeur != l.IdVendeur )
                        {
                            idVendeur = l.IdVendeur;
                            g.DrawString( l.NoVendeur.PadRight( 10, ' ' ), fBold, new SolidBrush( System.Drawing.Color.Black ), new Rectangle( 20, noLigne, 100, fBold.Height ) );
                            g.DrawString( l.Vendeur, fBold, sb, new Rectangle( 60, noLigne, 200, fBold.Height ) );
                            noLigne += fReg.Height;
                        }

                    if ( isSommaire )
                    {
                        // Odd rows get a gray band: rows 1, 3 and 5 are shaded, rows 0, 2 and 4
                        // are not.
                        if ( compteur % 2 > 0 )
                        {
                            g.FillRectangle( sbLines, new Rectangle( 20, noLigne, ev.PageBounds.Width, fReg.Height ) );
                        }
                        // In summary mode each row is one salesperson line in the body font, with
                        // no separate header.
                        g.DrawString( l.NoVendeur.PadRight( 10, ' ' ), fReg, sb, new Rectangle( 20, noLigne, 60, fReg.Height ) );
                        g.DrawString( l.Vendeur, fReg, sb, new Rectangle( 60, noLigne, 200, fReg.Height ) );
                    }

                    if ( !isSommaire )
                    {
                        // The reference band appears when the reference differs from the last one
                        // printed, which can be on an earlier page, and it advances by the larger
                        // heading font height.
                        if ( reference != l.Reference )
                        {
                            reference = l.Reference;
                            g.FillRectangle( sbLines, new Rectangle( 20, noLigne, ev.PageBounds.Width - 60, fReg.Height ) );
                            // The date uses the current culture's long format, upper-cased.
                            g.DrawString( "RÉF/REF : " + l.Reference.ToString() + " | " + l.DateTransaction.ToLongDateString().ToUpper() + " | CLIENT : " + l.Client, fBold, sb, new Rectangle( 20, noLigne, 400, fBold.Height ) );
                            noLigne += fBold2.Height;
                        }

                        // compteur == 0 is tested first, so the previous row is read only when it
                        // exists; the invoice number and date print once for a run of consecutive
                        // rows on the same invoice.
                        if ( compteur == 0 || !lstBatiments[compteur - 1].NoFacture.Equals( l.NoFacture ) )
                            g.DrawString( l.NoFacture + " | " + l.DateFacture.ToShortDateString().ToUpper() + " | ", fReg, sb, new Rectangle( 30, noLigne, 400, fBold.Height ) );

                        // Sequence, product code and category code go on every detailed row, on
                        // the same line as any invoice text.
                        g.DrawString( l.Sequence.ToString() + " " + l.CodeProduit, fReg, sb, new Rectangle( 155, noLigne, 220, fReg.Height ) );
                        g.DrawString( l.CodeCategorie, fReg, sb, new Rectangle( 340, noLigne, 25, fReg.Height ), sfDroit );
                    }

                    if ( isSommaire )
                    {
                        g.DrawString( l.NbrTransac.ToString( ), fReg, sb, new Rectangle( 280, noLigne, 25, fReg.Height ), sfDroit );
                        g.DrawString( l.SousTotal.ToString( "C" ), fReg, sb, new Rectangle( 380, noLigne, 80, fReg.Height ), sfDroit );
                        // Per-row margin: sales minus cost, then percent of sales, where F uses
                        // the culture's default number of decimals.
                        double coutBatiment = l.SousTotal - l.Cout;
                        double margeBatiment = coutBatiment * 100 / l.SousTotal;
                        g.DrawString( coutBatiment.ToString( "C" ), fReg, sb, new Rectangle( 520, noLigne, 80, fReg.Height ), sfDroit );
                        g.DrawString( margeBatiment.ToString( "F" ) + "%", fReg, sb, new Rectangle( 645, noLigne, 80, fReg.Height ), sfDroit );
                        // This row's share of the transaction total nbrTransac, rounded to two
                        // places.
                        g.DrawString( Math.Round( 100 * l.NbrTransac / nbrTransac, 2 ).ToString() + "%", fReg, sb, new Rectangle( 738, noLigne, 60, fReg.Height ), sfDroit );
                    }
                    else
                    {
                        // Detailed rows omit the transaction count and share columns shown in
                        // summary mode.
                        g.DrawString( l.SousTotal.ToString( "C" ), fReg, sb, new Rectangle( 385, noLigne, 80, fReg.Height ), sfDroit );
                        double coutBatiment = l.SousTotal - l.Cout;
                        double margeBatiment = coutBatiment * 100 / l.SousTotal;
                        g.DrawString( coutBatiment.ToString( "C" ), fReg, sb, new Rectangle( 515, noLigne, 80, fReg.Height ), sfDroit );
                        g.DrawString( margeBatiment.ToString( "F" ) + "%", fReg, sb, new Rectangle( 635, noLigne, 80, fReg.Height ), sfDroit );
                    }

                    // Each row advances one body line, whichever layout drew it.
                    noLigne += fReg.Height;

                    // Va a la page suivante s'il n'y a pas suffisamment d'espace
                    compteur++;
                    // The check follows the increment, so the next page resumes at the following
                    // row. Setting HasMorePages also ends the while loop, and the next PrintPage
                    // call restarts noLigne near the top.
                    if ( noLigne >= basDePage ) ev.HasMorePages = true;
                }
            }
        }
    }
}
