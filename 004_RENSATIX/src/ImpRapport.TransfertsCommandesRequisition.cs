/*
 * Draws the column headers and body rows for several reports printed through a PrintDocument:
 * products to transfer, unconfirmed purchase orders, a transaction list, and the header of a
 * requisition report. Each report has a header method that prints labels at fixed x positions and
 * a detail method that prints rows from a list field starting at a fixed y. The detail methods
 * share the class fields compteur, basDePage and the report lists. compteur is the index of the
 * next row to print and is never reset here, so each page's call resumes where the previous page
 * stopped. A detail method requests another page by setting ev.HasMorePages once the row position
 * reaches basDePage, and returns with it false when its list is used up, which ends the print job.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;
using RENSATIX.VirtualMode;
using System.Linq;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class ImpRapport : System.Drawing.Printing.PrintDocument
    {
        /// <summary>
        /// Prints two header lines per column, French on top and English one font height below. The
        /// x positions line up with the columns drawn by DetailProduitATransferer.
        /// </summary>
        private void EnteteProduitATransférer(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;

            Font headerFont = new Font("Times New Roman", 7);

            SolidBrush blackBrush = new SolidBrush(Color.Black);

            // Places the header from the font height so it scales with the font. For example, a
            // height of 11 gives 11 * 10 - 5 = 105.
            int y_pos_header = (headerFont.Height * 10) - 5;

            g.DrawString("RÉF.", headerFont, blackBrush, new Rectangle(15, y_pos_header, 70, headerFont.Height));
            g.DrawString("REF.", headerFont, blackBrush, new Rectangle(15, y_pos_header + headerFont.Height, 70, headerFont.Height));
            g.DrawString("PRODUIT", headerFont, blackBrush, new Rectangle(50, y_pos_header, 80, headerFont.Height));
            g.DrawString("PRODUCT", headerFont, blackBrush, new Rectangle(50, y_pos_header + headerFont.Height, 80, headerFont.Height));
            g.DrawString("COMMENTAIRE", headerFont, blackBrush, new Rectangle(170, y_pos_header, 80, headerFont.Height));
            g.DrawString("COMMENT", headerFont, blackBrush, new Rectangle(170, y_pos_header + headerFont.Height, 80, headerFont.Height));
            g.DrawString("QUANTITÉ", headerFont, blackBrush, new Rectangle(540, y_pos_header, 60, headerFont.Height));
            g.DrawString("QUANTITY", headerFont, blackBrush, new Rectangle(540, y_pos_header + headerFont.Height, 60, headerFont.Height));
            g.DrawString("DATE DE NOTIF.", headerFont, blackBrush, new Rectangle(610, y_pos_header, 80, headerFont.Height));
            g.DrawString("DATE OF NOTIF.", headerFont, blackBrush, new Rectangle(610, y_pos_header + headerFont.Height, 80, headerFont.Height));
            g.DrawString("DATE PRÉVUE", headerFont, blackBrush, new Rectangle(700, y_pos_header, 110, headerFont.Height));
            g.DrawString("EXPECTED DATE", headerFont, blackBrush, new Rectangle(700, y_pos_header + headerFont.Height, 110, headerFont.Height));
            g.DrawString("SUCCURSALE DÉSIRÉE", headerFont, blackBrush, new Rectangle(800, y_pos_header, 100, headerFont.Height));
            g.DrawString("DESIRED BRANCH", headerFont, blackBrush, new Rectangle(800, y_pos_header + headerFont.Height, 100, headerFont.Height));
            g.DrawString("USAGER", headerFont, blackBrush, new Rectangle(940, y_pos_header, 80, headerFont.Height));
            g.DrawString("USER", headerFont, blackBrush, new Rectangle(940, y_pos_header + headerFont.Height, 110, headerFont.Height));
        }

        /// <summary>
        /// Prints rows of lstATransferer from compteur onward until the list ends or the page
        /// fills. Rows are drawn differently by line type, and each group of rows with the same
        /// IdDemande is marked by a light gray band.
        /// </summary>
        private void DetailProduitATransferer(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;

            Font detailFont = new Font("Times New Roman", 8);
            Font noteFont = new Font("Times New Roman", 7);

            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SolidBrush grayBrush = new SolidBrush(Color.LightGray);

            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Far;

            int y_pos_detail = 150;

            // This is a local, so it starts at 0 on every page. On a later page, the first row
            // starts a new gray band unless its IdDemande is 0.
            var idDemande = 0;

            // The loop ends when a row pushes y_pos_detail to basDePage, which sets HasMorePages.
            // It also ends through the return when the list is exhausted.
            while (!ev.HasMorePages)
            {
                if (compteur >= lstATransferer.Count() )
                {
                    return;
                }

                var transfert = lstATransferer[compteur];
                // The first row of the whole report always opens a band. Later rows open one only
                // when the request id changes, after a blank line.
                if (compteur == 0)
                {
                    idDemande = transfert.IdDemande;
                    g.FillRectangle(grayBrush, new Rectangle(15, y_pos_detail, ev.PageBounds.Width - 55, detailFont.Height));
                }
                else if (transfert.IdDemande != idDemande)
                {
                    y_pos_detail += detailFont.Height;
                    idDemande = transfert.IdDemande;
                    g.FillRectangle(grayBrush, new Rectangle(15, y_pos_detail, ev.PageBounds.Width - 55, detailFont.Height));
                }

                if (transfert.TypeDeLigne == Entites.Transaction.ProduitATransferer.Detail.TypeLigne.detail)
                {
                    g.DrawString(transfert.Reference.ToString(), detailFont, blackBrush, new Rectangle(15, y_pos_detail, 35, detailFont.Height));
                    g.DrawString(transfert.CommentaireInstruction, noteFont, blackBrush, new Rectangle(170, y_pos_detail, 370, noteFont.Height));

                    // A DateNotif on 1/1/1 is DateTime's default value and is left blank instead
                    // of printed.
                    if(transfert.DateNotif.Date != new DateTime(1,1,1).Date)
                        g.DrawString(transfert.DateNotif.ToLongDateString(), detailFont, blackBrush, new Rectangle(610, y_pos_detail, 90, detailFont.Height));
                    g.DrawString(transfert.DateRequise.ToLongDateString(), detailFont, blackBrush, new Rectangle(700, y_pos_detail, 100, detailFont.Height));
                    g.DrawString(transfert.SuccursaleCible, detailFont, blackBrush, new Rectangle(800, y_pos_detail, 140, detailFont.Height));
                    g.DrawString(transfert.Vendeur, detailFont, blackBrush, new Rectangle(940, y_pos_detail, 100, detailFont.Height));
                }
                else if (transfert.TypeDeLigne == Entites.Transaction.ProduitATransferer.Detail.TypeLigne.priorite)
                {
                    g.DrawString(transfert.Produit, noteFont, blackBrush, new Rectangle(50, y_pos_detail, 120, noteFont.Height));
                    g.DrawString(transfert.CommentaireInstruction, noteFont, blackBrush, new Rectangle(170, y_pos_detail, 370, noteFont.Height));
                    // The quantity and unit are right-aligned with strFormat inside a 50-wide box
                    // ending at x 580.
                    g.DrawString($"{Methodes.DecimalToString(transfert.Quantite)} {transfert.UM}", detailFont, blackBrush, new Rectangle(530, y_pos_detail, 50, detailFont.Height), strFormat);
                }

                // compteur advances before the page check, so the row just drawn is not repeated
                // on the next page.
                compteur += 1;
                y_pos_detail += detailFont.Height;

                if (y_pos_detail >= basDePage)
                {
                    ev.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// Prints the bilingual column headers for the unconfirmed order list, with English one
        /// line below French. The x positions match DetailCommandesNonConfirmees.
        /// </summary>
        private void EnteteCommandesNonConfirmees(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;

            Font headerFont = new Font("Times New Roman", 8);

            SolidBrush blackBrush = new SolidBrush(Color.Black);

            int y_pos_header = ((headerFont.Height * 8) + 3);

            g.DrawString("COMMANDE", headerFont, blackBrush, new Rectangle(10, y_pos_header, 80, headerFont.Height));
            g.DrawString("PURCHASE ORDER", headerFont, blackBrush, new Rectangle(10, y_pos_header + headerFont.Height, 110, headerFont.Height));
            g.DrawString("DATE DE COMM.", headerFont, blackBrush, new Rectangle(130, y_pos_header, 100, headerFont.Height));
            g.DrawString("ORDER DATE", headerFont, blackBrush, new Rectangle(130, y_pos_header + headerFont.Height, 100, headerFont.Height));
            g.DrawString("RÉCEPTION PRÉVUE", headerFont, blackBrush, new Rectangle(250, y_pos_header, 140, headerFont.Height));
            g.DrawString("EXPECTED RECEPTION", headerFont, blackBrush, new Rectangle(250, y_pos_header + headerFont.Height, 140, headerFont.Height));
            g.DrawString("FOURNISSEUR", headerFont, blackBrush, new Rectangle(405, y_pos_header, 100, headerFont.Height));
            g.DrawString("SUPPLIER", headerFont, blackBrush, new Rectangle(405, y_pos_header + headerFont.Height, 100, headerFont.Height));
            g.DrawString("USAGER", headerFont, blackBrush, new Rectangle(660, y_pos_header, 80, headerFont.Height));
            g.DrawString("USER", headerFont, blackBrush, new Rectangle(660, y_pos_header + headerFont.Height, 80, headerFont.Height));
            g.DrawString("SUCC. À LIVRER", headerFont, blackBrush, new Rectangle(900, y_pos_header, 125, headerFont.Height));
            g.DrawString("BRANCH TO DELIVER", headerFont, blackBrush, new Rectangle(900, y_pos_header + headerFont.Height, 125, headerFont.Height));
        }

        /// <summary>
        /// Prints lstCommandes rows from compteur onward. Each order takes one line of fields, plus
        /// a wrapped comment block when it has a comment. Vertical spacing is scaled by the number
        /// of text rows the comment needs.
        /// </summary>
        private void DetailCommandesNonConfirmees(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;

            Font detailFont = new Font("Times New Roman", 8);

            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SolidBrush grayBrush = new SolidBrush(Color.LightGray);

            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Far;

            int y_pos_detail = 150;

            while (!ev.HasMorePages)
            {
                if (compteur >= lstCommandes.Count())
                {
                    return;
                }

                var commande = lstCommandes[compteur];

                // nbRanger counts the rows one order occupies. It stays 1 when there is no
                // comment.
                int nbRanger = 1;

                // rect is the box for the comment and spans the printable width, PageBounds.Width
                // - 55. It grows one font height per extra wrapped row.
                Rectangle rect = new Rectangle(15, y_pos_detail, ev.PageBounds.Width - 55, detailFont.Height);

                if (!string.IsNullOrWhiteSpace(commande.Commentaire))
                {
                    SizeF sizeString = g.MeasureString(commande.Commentaire, detailFont);

                    // Estimates how many lines the comment wraps to by subtracting the usable
                    // width until the rest fits. With a width of 850 and a measured comment of
                    // 2000, the steps are 2000 to 1150 (rows 2), then 1150 to 300 (rows 3), giving
                    // a rect three lines tall.
                    while (sizeString.Width > ev.PageBounds.Width - 55)
                    {
                        sizeString.Width = sizeString.Width - (ev.PageBounds.Width - 55);
                        rect.Height += detailFont.Height;
                        nbRanger++;
                    }
                }

                g.DrawString(commande.NoCommande, detailFont, blackBrush, new Rectangle(10, y_pos_detail, 120, detailFont.Height));
                g.DrawString(commande.Date.ToLongDateString().ToUpper(), detailFont, blackBrush, new Rectangle(130, y_pos_detail, 120, detailFont.Height));
                g.DrawString(commande.DateReceptionPrevue.ToLongDateString().ToUpper(), detailFont, blackBrush, new Rectangle(250, y_pos_detail, 155, detailFont.Height));
                // Fournisseur, StrUsager and StrSuccursale must be non-null because ToUpper is
                // called on them directly.
                g.DrawString(commande.Fournisseur.ToUpper(), detailFont, blackBrush, new Rectangle(405, y_pos_detail, 255, detailFont.Height));
                g.DrawString(commande.StrUsager.ToUpper(), detailFont, blackBrush, new Rectangle(660, y_pos_detail, 240, detailFont.Height));
                g.DrawString(commande.StrSuccursale.ToUpper(), detailFont, blackBrush, new Rectangle(900, y_pos_detail, 240, detailFont.Height));

                if(!string.IsNullOrWhiteSpace(commande.Commentaire))
                { 
                // The comment is drawn below the order line with 5 extra units of spacing. rect is
                // moved to that position before drawing.
                y_pos_detail += detailFont.Height + 5;
                    rect.Y = y_pos_detail;

                    // Langue.IsAnglais chooses the language of the label before the comment text.
                    if (Langue.IsAnglais())
                        g.DrawString("Comment : " + commande.Commentaire, detailFont, blackBrush, rect);
                    else
                        g.DrawString("Commentaire : " + commande.Commentaire, detailFont, blackBrush, rect);
                }

                compteur++;
                // Advances two font heights per row counted in nbRanger. This leaves room for the
                // order line and its comment, plus spacing.
                y_pos_detail += detailFont.Height * 2 * nbRanger;

                // Unlike the other detail methods, this one only asks for another page if orders
                // remain. A full last page therefore still ends the job.
                if (y_pos_detail >= basDePage && compteur < lstCommandes.Count())
                {
                    ev.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// Prints the transaction list headers. Some columns, such as DATE, CLIENT and TYPE, have
        /// only one label line.
        /// </summary>
        private void EnteteListeTransaction(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font headerFont = new Font("Times New Roman", 8);

            SolidBrush blackBrush = new SolidBrush(Color.Black);

            int y_pos_header = (headerFont.Height * 8);

            g.DrawString("RÉF.", headerFont, blackBrush, new Rectangle(20, y_pos_header, 30, headerFont.Height));
            g.DrawString("REF.", headerFont, blackBrush, new Rectangle(20, y_pos_header + headerFont.Height, 30, headerFont.Height));
            g.DrawString("FACTURE", headerFont, blackBrush, new Rectangle(60, y_pos_header, 70, headerFont.Height));
            g.DrawString("INVOICE", headerFont, blackBrush, new Rectangle(60, y_pos_header + headerFont.Height, 70, headerFont.Height));
            g.DrawString("DATE", headerFont, blackBrush, new Rectangle(115, y_pos_header, 60, headerFont.Height));
            g.DrawString("CLIENT", headerFont, blackBrush, new Rectangle(185, y_pos_header, 60, headerFont.Height));
            g.DrawString("VENDEUR", headerFont, blackBrush, new Rectangle(410, y_pos_header, 80, headerFont.Height));
            g.DrawString("SALES REP.", headerFont, blackBrush, new Rectangle(410, y_pos_header + headerFont.Height, 90, headerFont.Height));
            g.DrawString("SOUS-TOTAL", headerFont, blackBrush, new Rectangle(480, y_pos_header, 90, headerFont.Height));
            g.DrawString("SUBTOTAL", headerFont, blackBrush, new Rectangle(480, y_pos_header + headerFont.Height, 90, headerFont.Height));
            g.DrawString("TYPE", headerFont, blackBrush, new Rectangle(560, y_pos_header, 60, headerFont.Height));
            g.DrawString("EXPÉDIÉ À", headerFont, blackBrush, new Rectangle(595, y_pos_header, 80, headerFont.Height));
            g.DrawString("DELIVERED TO", headerFont, blackBrush, new Rectangle(595, y_pos_header + headerFont.Height, 100, headerFont.Height));
        }

        /// <summary>
        /// Prints lstTransac rows with alternating gray shading, then prints the grand total of
        /// SousTotal once every row has been drawn.
        /// </summary>
        private void DetailListeTransaction(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;

            Font detailFont = new Font("Times New Roman", 8);
            Font detailFontBold = new Font("Times New Roman", 8, FontStyle.Bold);

            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SolidBrush grayBrush = new SolidBrush(Color.LightGray);

            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Far;

            int y_pos_detail = 160;

            while (!ev.HasMorePages)
            {
                // When the list is exhausted, the total is drawn one bold line below the last row
                // and the method returns without requesting another page. If the last row filled
                // the page, HasMorePages was already set, so the next page's call prints only the
                // total at the top.
                if (compteur >= lstTransac.Count())
                {
                    y_pos_detail += detailFontBold.Height;
                    // The total and each subtotal are formatted with "C", the current culture's
                    // currency format, and right-aligned so they end at x 555.
                    g.DrawString(lstTransac.Sum(t => t.SousTotal).ToString("C"), detailFontBold, blackBrush, new Rectangle(450, y_pos_detail, 105, detailFontBold.Height), strFormat);

                    return;
                }

                var transaction = lstTransac[compteur];
                // Parity comes from compteur, not from the row's position on the page, so the
                // shading pattern continues across page breaks.
                bool isOdd = (compteur % 2) > 0;
                if (isOdd)
                    g.FillRectangle(grayBrush, new Rectangle(10, y_pos_detail, ev.PageBounds.Width - 55, detailFont.Height));

                g.DrawString(transaction.Reference.ToString(), detailFont, blackBrush, new Rectangle(10, y_pos_detail, 40, detailFont.Height));
                // A blank Facture leaves the invoice column empty.
                if(!string.IsNullOrWhiteSpace(transaction.Facture))
                    g.DrawString(transaction.Facture, detailFont, blackBrush, new Rectangle(60, y_pos_detail, 60, detailFont.Height));
                g.DrawString(transaction.Date.ToShortDateString(), detailFont, blackBrush, new Rectangle(115, y_pos_detail, 70, detailFont.Height));
                g.DrawString(transaction.Client, detailFont, blackBrush, new Rectangle(185, y_pos_detail, 255, detailFont.Height));
                g.DrawString(transaction.Vendeur, detailFont, blackBrush, new Rectangle(410, y_pos_detail, 60, detailFont.Height));
                g.DrawString(transaction.SousTotal.ToString("C"), detailFont, blackBrush, new Rectangle(475, y_pos_detail, 80, detailFont.Height), strFormat);
                g.DrawString(transaction.Transaction, detailFont, blackBrush, new Rectangle(565, y_pos_detail, 30, detailFont.Height));
                g.DrawString(transaction.Livraison, detailFont, blackBrush, new Rectangle(595, y_pos_detail, 600, detailFont.Height));

                compteur++;
                y_pos_detail += detailFont.Height;

                if (y_pos_detail >= basDePage)
                {
                    ev.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// Prints the requisition report header as four stacked bold rows. The first row holds
        /// transaction, supplier, description and status. The next three rows hold client with
        /// products, date, and salesperson in the second column.
        /// </summary>
        private void EnteteRapportRequisition(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;

            Font headerFont = new Font("Times New Roman", 9, FontStyle.Bold);

            SolidBrush blackBrush = new SolidBrush(Color.Black);

            // For example, a bold font height of 15 gives 15 * 7 + 10 = 115 for the first header
            // row. Each later row sits one font height lower.
            int y_pos_header = ((headerFont.Height * 7) + 10);

            g.DrawString("TRANS.", headerFont, blackBrush, new Rectangle(1, y_pos_header, 55, headerFont.Height));
            g.DrawString("FOURNISSEUR", headerFont, blackBrush, new Rectangle(60, y_pos_header, 150, headerFont.Height));
            g.DrawString("DESCRIPTION / AUTRES DÉTAILS", headerFont, blackBrush, new Rectangle(220, y_pos_header, 300, headerFont.Height));
            g.DrawString("STATUT", headerFont, blackBrush, new Rectangle(710, y_pos_header, 100, headerFont.Height));
            y_pos_header += headerFont.Height;
            g.DrawString("CLIENT", headerFont, blackBrush, new Rectangle(60, y_pos_header, 150, headerFont.Height));
            g.DrawString("PRODUITS", headerFont, blackBrush, new Rectangle(250, y_pos_header, 300, headerFont.Height));
            y_pos_header += headerFont.Height;
            g.DrawString("DATE", headerFont, blackBrush, new Rectangle(60, y_pos_header, 150, headerFont.Height));
            y_pos_header += headerFont.Height;
            g.DrawString("VENDEUR", headerFont, blackBrush, new Rectangle(60, y_pos_header, 200, headerFont.Height));
        }
    }
}
