/*
 * Draws the heading block of a landscape statistics page of a printed report onto the page's
 * Graphics. It reads instance fields set elsewhere in the class (type, criteres, formatRapport,
 * the two dates, lstCommissions and compteur) and draws up to three parts: a centred date-range
 * line, a right-aligned note on how installations are filtered, and French and English column
 * captions whose x positions depend on the report type and format. For summary commission reports
 * it also looks up and prints the seller's name for the current commission entry. It must run
 * inside a PrintPage handler, since it draws on ev.Graphics and sizes text against ev.PageBounds.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        /// <summary>
        /// Only draws headings and returns nothing. Every caption height and vertical offset is a
        /// multiple of the font height, so changing the font size moves the whole block.
        /// </summary>
        private void EnteteStatistiqueGestionPaysage(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font fntEntete = new Font("Times New Roman", 8);
            SolidBrush sbr = new SolidBrush(Color.Black);
            StringFormat sf_libelle = new StringFormat();
            // Far alignment right-aligns text inside its rectangle and is used for the filter note
            // and seller name. sf_centre centres the date range. Column captions use the default
            // left alignment.
            sf_libelle.Alignment = StringAlignment.Far;
            StringFormat sf_centre = new StringFormat();
            sf_centre.Alignment = StringAlignment.Center;
            int yPosition;
            // Column captions start eight font heights plus 8 units down the page. For example, a
            // font height of 13 gives 13 * 8 + 8 = 112. Each two-line caption uses that row and
            // the one at 112 + 13.
            yPosition = fntEntete.Height * 8 + 8;

            // Status reports skip the date range. Other reports print both dates as long,
            // upper-cased dates in the current culture. The line is centred across the full page
            // width at y = 52 + 2 * font height.
            if (type != Rapport.statut)
                g.DrawString("DU " + dateDHoraire.ToLongDateString().ToUpper() + " AU " + dateFHoraire.ToLongDateString().ToUpper(), fntEntete, sbr, new Rectangle(0, 52 + fntEntete.Height * 2, ev.PageBounds.Width, fntEntete.Height), sf_centre);

            // The filter note shares the date line's y position. It is right-aligned in a box 265
            // wide that starts 300 units from the right edge, so it ends at Width - 35. If
            // criteres matches none of the three values, no note is drawn.
            if (criteres == Criteres.seulementPose)
            {
                // Only this note switches language with Langue.IsAnglais(). The column captions
                // below always show French above English.
                if (Langue.IsAnglais())
                    g.DrawString("ONLY INSTALLATIONS", fntEntete, sbr, new Rectangle(ev.PageBounds.Width - 300, 52 + fntEntete.Height * 2, 265, fntEntete.Height), sf_libelle);
                else
                    g.DrawString("SEULEMENT LES INSTALLATIONS", fntEntete, sbr, new Rectangle(ev.PageBounds.Width - 300, 52 + fntEntete.Height * 2, 265, fntEntete.Height), sf_libelle);
            }
            else if (criteres == Criteres.sansPose)
            {
                if (Langue.IsAnglais())
                    g.DrawString("WITHOUT INSTALLATIONS", fntEntete, sbr, new Rectangle(ev.PageBounds.Width - 300, 52 + fntEntete.Height * 2, 265, fntEntete.Height), sf_libelle);
                else
                    g.DrawString("SANS LES INSTALLATIONS", fntEntete, sbr, new Rectangle(ev.PageBounds.Width - 300, 52 + fntEntete.Height * 2, 265, fntEntete.Height), sf_libelle);
            }
            else if (criteres == Criteres.tous)
            {
                if (Langue.IsAnglais())
                    g.DrawString("INCLUDE INSTALLATIONS", fntEntete, sbr, new Rectangle(ev.PageBounds.Width - 300, 52 + fntEntete.Height * 2, 265, fntEntete.Height), sf_libelle);
                else
                    g.DrawString("INCLUANT LES INSTALLATIONS", fntEntete, sbr, new Rectangle(ev.PageBounds.Width - 300, 52 + fntEntete.Height * 2, 265, fntEntete.Height), sf_libelle);
            }

            // The caption layout depends on both type and formatRapport. Any other combination
            // leaves only the date line and the filter note on the page.
            if (type == Rapport.commissions)
            {
                if (formatRapport == FormatDeRapport.Detaille)
                {
                    // In the detailed layout, a caption spelled the same in both languages
                    // (CLIENT, ITEM, CAT, DATE, PROFIT) is drawn once on the first row. Captions
                    // that differ put the English word one font height lower in the same column.
                    g.DrawString("CLIENT", fntEntete, sbr, new Rectangle(20, yPosition, 60, fntEntete.Height));
                    g.DrawString("ÉQUIPE", fntEntete, sbr, new Rectangle(95, yPosition, 110, fntEntete.Height));
                    g.DrawString("TEAM", fntEntete, sbr, new Rectangle(95, yPosition + fntEntete.Height, 110, fntEntete.Height));
                    g.DrawString("ITEM", fntEntete, sbr, new Rectangle(205, yPosition, 50, fntEntete.Height));
                    g.DrawString("CAT", fntEntete, sbr, new Rectangle(430, yPosition, 40, fntEntete.Height));
                    g.DrawString("FACTURE", fntEntete, sbr, new Rectangle(480, yPosition, 90, fntEntete.Height));
                    g.DrawString("INVOICE", fntEntete, sbr, new Rectangle(480, yPosition + fntEntete.Height, 90, fntEntete.Height));
                    g.DrawString("DATE", fntEntete, sbr, new Rectangle(570, yPosition, 60, fntEntete.Height));
                    g.DrawString("COÛT", fntEntete, sbr, new Rectangle(650, yPosition, 60, fntEntete.Height));
                    g.DrawString("COST", fntEntete, sbr, new Rectangle(650, yPosition + fntEntete.Height, 60, fntEntete.Height));
                    g.DrawString("VENTE", fntEntete, sbr, new Rectangle(720, yPosition, 60, fntEntete.Height));
                    g.DrawString("SALES", fntEntete, sbr, new Rectangle(720, yPosition + fntEntete.Height, 60, fntEntete.Height));
                    g.DrawString("PROFIT $", fntEntete, sbr, new Rectangle(795, yPosition, 100, fntEntete.Height));
                    g.DrawString("PROFIT %", fntEntete, sbr, new Rectangle(880, yPosition, 100, fntEntete.Height));
                    g.DrawString("PARTICIPATION (%)", fntEntete, sbr, new Rectangle(950, yPosition, 110, fntEntete.Height));
                }
                else if (formatRapport == FormatDeRapport.Sommaire)
                {
                    // The summary layout has a team column plus cost, sales and profit columns,
                    // with no client, item, invoice or participation columns.
                    g.DrawString("ÉQUIPE", fntEntete, sbr, new Rectangle(20, yPosition, 110, fntEntete.Height));
                    g.DrawString("TEAM", fntEntete, sbr, new Rectangle(20, yPosition + fntEntete.Height, 110, fntEntete.Height));
                    g.DrawString("COÛT", fntEntete, sbr, new Rectangle(500, yPosition, 60, fntEntete.Height));
                    g.DrawString("COST", fntEntete, sbr, new Rectangle(500, yPosition + fntEntete.Height, 60, fntEntete.Height));
                    g.DrawString("VENTE", fntEntete, sbr, new Rectangle(600, yPosition, 60, fntEntete.Height));
                    g.DrawString("SALES", fntEntete, sbr, new Rectangle(600, yPosition + fntEntete.Height, 60, fntEntete.Height));
                    g.DrawString("PROFIT $", fntEntete, sbr, new Rectangle(680, yPosition, 100, fntEntete.Height));
                    g.DrawString("PROFIT %", fntEntete, sbr, new Rectangle(740, yPosition, 100, fntEntete.Height));

                    // The Count check keeps an empty list from being indexed. Otherwise compteur
                    // picks the entry whose seller is named.
                    if (lstCommissions.Count > 0)
                    {
                        Commissions laC = lstCommissions[compteur];
                        // The seller name is drawn one font height above the date line, in the
                        // same right-aligned box as the filter note. It comes from a database
                        // lookup of the entry's IdVendeur, called with null for the last two
                        // arguments.
                        g.DrawString(RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(laC.IdVendeur, null, null), fntEntete, sbr, new Rectangle(ev.PageBounds.Width - 300, 52 + fntEntete.Height, 265, fntEntete.Height), sf_libelle);
                    }
                }
                else if (formatRapport == FormatDeRapport.groupeParFacture)
                {
                    // The invoice-grouped layout adds transaction, invoice, invoice-date and
                    // customer columns before the money columns. It ends with participation at x =
                    // 705, further left than in the detailed layout.
                    g.DrawString("TRANSACTION", fntEntete, sbr, new Rectangle(10, yPosition, 100, fntEntete.Height));
                    g.DrawString("FACTURE", fntEntete, sbr, new Rectangle(115, yPosition, 110, fntEntete.Height));
                    g.DrawString("INVOICE", fntEntete, sbr, new Rectangle(115, yPosition + fntEntete.Height, 110, fntEntete.Height));
                    g.DrawString("DATE FACTURE", fntEntete, sbr, new Rectangle(200, yPosition, 140, fntEntete.Height));
                    g.DrawString("INVOICE DATE", fntEntete, sbr, new Rectangle(200, yPosition + fntEntete.Height, 140, fntEntete.Height));
                    g.DrawString("CLIENT", fntEntete, sbr, new Rectangle(300, yPosition, 50, fntEntete.Height));
                    // The English "CUSTOMER" gets a box 100 wide, while the French "CLIENT" above
                    // it gets 50.
                    g.DrawString("CUSTOMER", fntEntete, sbr, new Rectangle(300, yPosition + fntEntete.Height, 100, fntEntete.Height));
                    g.DrawString("COÛT", fntEntete, sbr, new Rectangle(410, yPosition, 60, fntEntete.Height));
                    g.DrawString("COST", fntEntete, sbr, new Rectangle(410, yPosition + fntEntete.Height, 60, fntEntete.Height));
                    g.DrawString("VENTE", fntEntete, sbr, new Rectangle(480, yPosition, 60, fntEntete.Height));
                    g.DrawString("SALES", fntEntete, sbr, new Rectangle(480, yPosition + fntEntete.Height, 60, fntEntete.Height));
                    g.DrawString("PROFIT $", fntEntete, sbr, new Rectangle(550, yPosition, 100, fntEntete.Height));
                    g.DrawString("PROFIT %", fntEntete, sbr, new Rectangle(630, yPosition, 100, fntEntete.Height));
                    g.DrawString("PARTICIPATION (%)", fntEntete, sbr, new Rectangle(705, yPosition, 110, fntEntete.Height));
                }
            }
            else if (type == Rapport.statut)
            {
                // The status layout lists delivered and undelivered cost and price as separate
                // columns, followed by a percentage, the salesperson and the status. No date range
                // is printed above these captions.
                g.DrawString("RÉF.", fntEntete, sbr, new Rectangle(10, yPosition, 40, fntEntete.Height));
                g.DrawString("REF.", fntEntete, sbr, new Rectangle(10, yPosition + fntEntete.Height, 40, fntEntete.Height));
                g.DrawString("DATE", fntEntete, sbr, new Rectangle(60, yPosition, 60, fntEntete.Height));
                g.DrawString("NO CLIENT", fntEntete, sbr, new Rectangle(140, yPosition, 80, fntEntete.Height));
                g.DrawString("CLIENT", fntEntete, sbr, new Rectangle(230, yPosition, 60, fntEntete.Height));
                g.DrawString("COÛT LIVRÉ", fntEntete, sbr, new Rectangle(390, yPosition, 100, fntEntete.Height));
                g.DrawString("DELIVERED COST", fntEntete, sbr, new Rectangle(390, yPosition + fntEntete.Height, 120, fntEntete.Height));
                g.DrawString("PRIX LIVRÉ", fntEntete, sbr, new Rectangle(510, yPosition, 100, fntEntete.Height));
                g.DrawString("DELIVERED PRICE", fntEntete, sbr, new Rectangle(510, yPosition + fntEntete.Height, 120, fntEntete.Height));
                g.DrawString("COÛT NON LIVRÉ", fntEntete, sbr, new Rectangle(625, yPosition, 100, fntEntete.Height));
                g.DrawString("UNDELIVERED COST", fntEntete, sbr, new Rectangle(625, yPosition + fntEntete.Height, 120, fntEntete.Height));
                g.DrawString("PRIX NON LIVRÉ", fntEntete, sbr, new Rectangle(750, yPosition, 100, fntEntete.Height));
                g.DrawString("UNDELIVERED PRICE", fntEntete, sbr, new Rectangle(750, yPosition + fntEntete.Height, 120, fntEntete.Height));
                // The "%" caption box is only 11 units wide, sized for the single symbol. The next
                // column starts at x = 910.
                g.DrawString("%", fntEntete, sbr, new Rectangle(880, yPosition, 11, fntEntete.Height));
                g.DrawString("VEND.", fntEntete, sbr, new Rectangle(910, yPosition, 40, fntEntete.Height));
                g.DrawString("S. REP.", fntEntete, sbr, new Rectangle(910, yPosition + fntEntete.Height, 50, fntEntete.Height));
                g.DrawString("STATUT", fntEntete, sbr, new Rectangle(970, yPosition, 50, fntEntete.Height));
                g.DrawString("STATUS", fntEntete, sbr, new Rectangle(970, yPosition + fntEntete.Height, 50, fntEntete.Height));
            }
        }
    }
}
