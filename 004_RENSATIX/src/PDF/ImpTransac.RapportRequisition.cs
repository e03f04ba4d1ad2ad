using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using RENSATIX.Entites;

namespace RENSATIX.PDF
{
    internal partial class ImpTransac
    {
#if false // déjà déclaré dans ImpTransac.cs
        private bool hasMorePage;
        private int page;
        private int compteur;
        private List<Requisitions> lstRequisitions;
        private Comptabilite.Fournisseur fournisseur;
#endif

        private void EnteteRapportRequisition(Syncfusion.Pdf.PdfPage page, DateTime du, DateTime au, string fournisseur, ImpRapport.StatutRequisition statut)
        {
            var g = page.Graphics;
            var font = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.Helvetica, 16);
            var fontInfoCompagnie = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.Helvetica, 10);
            var fontDetail = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.Helvetica, 9);
            var fontSousDetail = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.Helvetica, 9, Syncfusion.Pdf.Graphics.PdfFontStyle.Italic);

            var blackBrush = new Syncfusion.Pdf.Graphics.PdfSolidBrush(Color.Black);
            var steelBlueBrush = new Syncfusion.Pdf.Graphics.PdfSolidBrush(Color.SteelBlue);
            var whiteBrush = new Syncfusion.Pdf.Graphics.PdfSolidBrush(Color.White);

            var centre = new Syncfusion.Pdf.Graphics.PdfStringFormat();
            centre.Alignment = Syncfusion.Pdf.Graphics.PdfTextAlignment.Center;

            var du_au_format = new Syncfusion.Pdf.Graphics.PdfStringFormat();
            du_au_format.Alignment = Syncfusion.Pdf.Graphics.PdfTextAlignment.Right;

            /////////ENTÊTE DU RAPPORT/////////
            if (Langue.IsAnglais())
                g.DrawString("Merchandise return report", font, blackBrush, new RectangleF(0, 10, page.Size.Width, font.Height), centre);
            else
                g.DrawString("Rapport des bons de retour", font, blackBrush, new RectangleF(0, 10, page.Size.Width, font.Height), centre);

            // The company name comes from a new InfoCompagnie each time a page header is drawn.
            Entites.Parametre.InfoCompagnie ic = new Parametre.InfoCompagnie();
            g.DrawString(ic.Nom, fontInfoCompagnie, blackBrush, new RectangleF(10, 40, page.Size.Width, fontInfoCompagnie.Height));
            // this.page is the page counter kept by the class; the parameter named page is the
            // Syncfusion page being drawn.
            g.DrawString("Page : " + this.page.ToString(), fontSousDetail, blackBrush, new RectangleF(10, 40 + fontInfoCompagnie.Height, 60, fontSousDetail.Height));

            if (Langue.IsAnglais())
                g.DrawString("Printed : " + DateTime.Now.ToLongDateString(), fontSousDetail, blackBrush, new RectangleF(80, 40 + fontInfoCompagnie.Height, 200, fontSousDetail.Height));
            else
                g.DrawString("Imprimé le : " + DateTime.Now.ToLongDateString(), fontSousDetail, blackBrush, new RectangleF(80, 40 + fontInfoCompagnie.Height, 200, fontSousDetail.Height));

            string du_au = String.Empty;
            // DateTime's default value, 1/1/0001, means the bound is not set. Missing bounds print
            // as "..." and if both are missing no range is printed.
            if (du.Date != new DateTime(1, 1, 1).Date)
            {
                if (Langue.IsAnglais())
                    du_au = "From " + du.ToLongDateString() + " ";
                else
                    du_au = "Du " + du.ToLongDateString() + " ";
            }
            // The else-if chain covers three cases: both bounds set, only the end set, and only
            // the start set.
            if (au.Date != new DateTime(1, 1, 1).Date && !String.IsNullOrWhiteSpace(du_au))
                if (Langue.IsAnglais())
                    du_au = du_au + "to " + au.ToLongDateString();
                else
                    du_au = du_au + "au " + au.ToLongDateString();
            else if (au.Date != new DateTime(1, 1, 1).Date && String.IsNullOrWhiteSpace(du_au))
                if (Langue.IsAnglais())
                    du_au = "... to " + au.ToLongDateString();
                else
                    du_au = "... au " + au.ToLongDateString();
            else if (au.Date == new DateTime(1, 1, 1).Date && !String.IsNullOrWhiteSpace(du_au))
                if (Langue.IsAnglais())
                    du_au += "to ...";
                else
                    du_au += "au ...";
            if (!String.IsNullOrWhiteSpace(du_au))
                g.DrawString(du_au, fontInfoCompagnie, blackBrush, new RectangleF(0, 40, page.Size.Width, fontInfoCompagnie.Height), centre);

            // Any status other than these four prints no status line.
            switch (statut)
            {
                case ImpRapport.StatutRequisition.EnTransit:
                    if (RENSATIX.Langue.IsAnglais())
                        g.DrawString("Status : In transit", fontInfoCompagnie, blackBrush, new RectangleF(0, 40 + fontInfoCompagnie.Height, page.Size.Width, fontInfoCompagnie.Height), centre);
                    else
                        g.DrawString("Statut : En transit", fontInfoCompagnie, blackBrush, new RectangleF(0, 40 + fontInfoCompagnie.Height, page.Size.Width, fontInfoCompagnie.Height), centre);
                    break;
                case ImpRapport.StatutRequisition.Ferme:
                    if (RENSATIX.Langue.IsAnglais())
                        g.DrawString("Status : Close", fontInfoCompagnie, blackBrush, new RectangleF(0, 40 + fontInfoCompagnie.Height, page.Size.Width, fontInfoCompagnie.Height), centre);
                    else
                        g.DrawString("Statut : Fermer", fontInfoCompagnie, blackBrush, new RectangleF(0, 40 + fontInfoCompagnie.Height, page.Size.Width, fontInfoCompagnie.Height), centre);
                    break;
                case ImpRapport.StatutRequisition.Ouvert:
                    if (RENSATIX.Langue.IsAnglais())
                        g.DrawString("Status : Open", fontInfoCompagnie, blackBrush, new RectangleF(0, 40 + fontInfoCompagnie.Height, page.Size.Width, fontInfoCompagnie.Height), centre);
                    else
                        g.DrawString("Statut : Ouvert", fontInfoCompagnie, blackBrush, new RectangleF(0, 40 + fontInfoCompagnie.Height, page.Size.Width, fontInfoCompagnie.Height), centre);
                    break;
                case ImpRapport.StatutRequisition.Tous:
                    if (RENSATIX.Langue.IsAnglais())
                        g.DrawString("Status : All", fontInfoCompagnie, blackBrush, new RectangleF(0, 40 + fontInfoCompagnie.Height, page.Size.Width, fontInfoCompagnie.Height), centre);
                    else
                        g.DrawString("Statut : Tous", fontInfoCompagnie, blackBrush, new RectangleF(0, 40 + fontInfoCompagnie.Height, page.Size.Width, fontInfoCompagnie.Height), centre);
                    break;
            }
            // The supplier name is right-aligned on the same line as the status, 10 points in from
            // the right edge.
            if (!String.IsNullOrWhiteSpace(fournisseur))
                g.DrawString(fournisseur, fontInfoCompagnie, blackBrush, new RectangleF(0, 40 + fontInfoCompagnie.Height, page.Size.Width - 10, fontInfoCompagnie.Height), du_au_format);

            // These column x positions (2, 55, 150, 490, 540, 610, 745) must line up with the
            // positions used to draw the detail rows.
            g.DrawRectangle(steelBlueBrush, new RectangleF(0, 65, page.Size.Width, 30));
            g.DrawString("NUMÉRO", fontDetail, whiteBrush, new RectangleF(2, 70, 60, fontDetail.Height));
            g.DrawString("NUMBER", fontDetail, whiteBrush, new RectangleF(2, 70 + fontDetail.Height, 60, fontDetail.Height));

            g.DrawString("DATE OUVERTURE", fontDetail, whiteBrush, new RectangleF(55, 70, 200, fontDetail.Height));
            g.DrawString("STARTING DATE", fontDetail, whiteBrush, new RectangleF(55, 70 + fontDetail.Height, 200, fontDetail.Height));

            g.DrawString("PRODUIT", fontDetail, whiteBrush, new RectangleF(150, 70, 200, fontDetail.Height));
            g.DrawString("PRODUCT", fontDetail, whiteBrush, new RectangleF(150, 70 + fontDetail.Height, 200, fontDetail.Height));

            g.DrawString("QTÉ", fontDetail, whiteBrush, new RectangleF(490, 70, 200, fontDetail.Height));
            g.DrawString("QTY", fontDetail, whiteBrush, new RectangleF(490, 70 + fontDetail.Height, 200, fontDetail.Height));

            g.DrawString("R.M.A", fontDetail, whiteBrush, new RectangleF(540, 70, 200, fontDetail.Height));

            g.DrawString("FOURNISSEUR", fontDetail, whiteBrush, new RectangleF(610, 70, 200, fontDetail.Height));
            g.DrawString("SUPPLIER", fontDetail, whiteBrush, new RectangleF(610, 70 + fontDetail.Height, 200, fontDetail.Height));

            g.DrawString("STATUT", fontDetail, whiteBrush, new RectangleF(745, 70, 60, fontDetail.Height));
            g.DrawString("STATUS", fontDetail, whiteBrush, new RectangleF(745, 70 + fontDetail.Height, 60, fontDetail.Height));
        }


        private void LstDetailRapportRequisition(Syncfusion.Pdf.PdfPage page)
        {
            var g = page.Graphics;
            var fontDetail = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.Helvetica, 8);
            var fontSousDetail = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.Helvetica, 8, Syncfusion.Pdf.Graphics.PdfFontStyle.Bold);

            var blackBrush = new Syncfusion.Pdf.Graphics.PdfSolidBrush(Color.Black);
            var graybrush = new Syncfusion.Pdf.Graphics.PdfSolidBrush(Color.LightGray);

            var alignedright = new Syncfusion.Pdf.Graphics.PdfStringFormat();
            alignedright.Alignment = Syncfusion.Pdf.Graphics.PdfTextAlignment.Right;

            // The first row starts at 100, below the header band, which spans 65 to 95.
            float y = 100;
            // Each call fills one page and resumes at compteur; the loop stops when the list is
            // exhausted or when hasMorePage is set, and the caller is expected to reset
            // hasMorePage before drawing the next page.
            while (!this.hasMorePage)
            {
                if (this.compteur >= this.lstRequisitions.Count)
                    break;

                var requisition = this.lstRequisitions[this.compteur];

                float max_n_line_description_produit = 0;
                SizeF size;
                // The details are read here to measure the row and read again below to draw it, so
                // both passes assume the same list and the same product lookups.
                foreach (var detail in Singleton.GetInstance.GetDatabase.GetRequisition.GetLstDtlParIdRequisition(requisition.IdRequisition))
                {
                    Produit produit = null;
                    if (detail.IdStock.HasValue)
                        produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck((detail.IdStock.Value));

                    if (produit != null)
                    {
                        string descriptionProduit = String.Empty;
                        if (RENSATIX.Langue.IsAnglais())
                            descriptionProduit = produit.descriptionAn;
                        else
                            descriptionProduit = produit.descriptionFr;

                        size = fontDetail.MeasureString(descriptionProduit);
                        max_n_line_description_produit += fontDetail.Height;
                        // This estimates the wrapped height of a product description in the
                        // 320-wide product column by adding one line per 320 points of measured
                        // width. For example, a text 700 wide gives 3 lines. It must use the same
                        // rule as the drawing loop below, or the shading and spacing will not
                        // match what is drawn.
                        while (size.Width > 320)
                        {
                            max_n_line_description_produit += fontDetail.Height;
                            size.Width -= 320;
                        }


                    }

                }
                // A return with no products, or none that resolve to a product, still reserves one
                // line so the row height never collapses.
                if (max_n_line_description_produit == 0)
                    max_n_line_description_produit = fontDetail.Height;

                //Vérifier la hauteur de la description
                var rect_description = new RectangleF(2, y + (fontSousDetail.Height * 2) + (max_n_line_description_produit - fontDetail.Height), page.Size.Width, fontSousDetail.Height);
                // The note prints across the full page width in bold, so its height grows by one
                // bold line for every page width its measured text spans.
                size = fontSousDetail.MeasureString(requisition.Description);
                while (size.Width > page.Size.Width - 2)
                {
                    rect_description.Height += fontSousDetail.Height;
                    size.Width = size.Width - (page.Size.Width - 2);
                }

                //Si on arrive au bout de la page
                if (y > 100 && y + (fontSousDetail.Height * 2) + rect_description.Height + (max_n_line_description_produit - fontDetail.Height) >= page.Size.Height - 20)
                {
                    this.hasMorePage = true;
                    break; //On quitte
                }

                // Odd positions in the overall list are shaded, so the alternation continues
                // correctly across page breaks.
                if (this.compteur % 2 > 0)
                    g.DrawRectangle(graybrush, new RectangleF(0, y, page.Size.Width, (fontDetail.Height * 3) + rect_description.Height + (max_n_line_description_produit - fontDetail.Height)));

                g.DrawString(requisition.Numero.ToString(), fontDetail, blackBrush, new RectangleF(2, y, 50, fontDetail.Height));
                g.DrawString(requisition.DateOuverture.ToShortDateString(), fontDetail, blackBrush, new RectangleF(55, y, 65, fontDetail.Height));

                // y2 moves down through the product lines, while y stays at the top of the row for
                // the number, date, RMA, supplier and status columns.
                float y2 = y;
                foreach (Requisitions.RequisitionDetail detail in Singleton.GetInstance.GetDatabase.GetRequisition.GetLstDtlParIdRequisition(requisition.IdRequisition))
                {
                    Produit prod = null;
                    if (detail.IdStock.HasValue)
                        prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck((detail.IdStock.Value));

                    if (prod != null)
                    {
                        string descriptionProduit = String.Empty;
                        if (RENSATIX.Langue.IsAnglais())
                            descriptionProduit = prod.descriptionAn;
                        else
                            descriptionProduit = prod.descriptionFr;

                        var rect = new RectangleF(150, y2, 320, fontDetail.Height);
                        size = fontDetail.MeasureString(descriptionProduit);
                        // Each extra wrapped line pushes y2 down before the text is drawn. The
                        // quantity and unit are still aligned to rect.Y, which is the first line
                        // of the description.
                        while (size.Width > 320)
                        {
                            rect.Height += fontDetail.Height;
                            y2 += fontDetail.Height;
                            size.Width -= 320;
                        }

                        g.DrawString(descriptionProduit, fontDetail, blackBrush, rect);
                        g.DrawString(detail.Quantite.ToString("N2"), fontDetail, blackBrush, new RectangleF(445, rect.Y, 60, fontDetail.Height), alignedright);
                        var unitemesure = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure);
                        if (unitemesure != null)
                            g.DrawString(unitemesure.Code, fontDetail, blackBrush, new RectangleF(510, rect.Y, 20, fontDetail.Height));
                        y2 += fontDetail.Height;
                    }
                }

                g.DrawString(requisition.NoRetour, fontDetail, blackBrush, new RectangleF(540, y, 70, fontDetail.Height));

                var fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(requisition.IdFournisseur);
                if (fournisseur != null)
                    g.DrawString(fournisseur.Nom, fontDetail, blackBrush, new RectangleF(610, y, 135, fontDetail.Height));
                switch (requisition.StatutDeLaRequisition)
                {
                    case Requisitions.Statut.enTransit:
                        if (Langue.IsAnglais())
                            g.DrawString("In transit", fontDetail, blackBrush, new RectangleF(745, y, 100, fontDetail.Height));
                        else
                            g.DrawString("En transit", fontDetail, blackBrush, new RectangleF(745, y, 100, fontDetail.Height));
                        break;
                    case Requisitions.Statut.ferme:
                        if (Langue.IsAnglais())
                            g.DrawString("Close", fontDetail, blackBrush, new RectangleF(745, y, 100, fontDetail.Height));
                        else
                            g.DrawString("Fermer", fontDetail, blackBrush, new RectangleF(745, y, 100, fontDetail.Height));
                        break;
                    case Requisitions.Statut.ouvert:
                        if (Langue.IsAnglais())
                            g.DrawString("Open", fontDetail, blackBrush, new RectangleF(745, y, 100, fontDetail.Height));
                        else
                            g.DrawString("Ouvert", fontDetail, blackBrush, new RectangleF(745, y, 100, fontDetail.Height));
                        break;
                }

                g.DrawString(requisition.Description, fontSousDetail, blackBrush, rect_description);

                this.compteur += 1; //Prochaine commande

                // The advance matches the height of the shaded rectangle: three detail lines plus
                // the note, plus the extra product lines beyond the first.
                y += rect_description.Height + (fontDetail.Height * 3) + max_n_line_description_produit - fontDetail.Height;

                // After advancing, a page that is full is marked as continuing only if there are
                // returns left to print.
                if (y >= page.Size.Height - 20)
                {
                    if (this.compteur < this.lstRequisitions.Count)
                    {
                        this.hasMorePage = true;
                        break; //On quitte
                    }
                    else { this.hasMorePage = false; break; }
                }
            }
        }


    }
}
