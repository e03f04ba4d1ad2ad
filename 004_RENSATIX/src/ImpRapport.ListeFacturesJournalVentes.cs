/*
 * Prints two paged reports for ImpRapport: a list of invoices showing each invoice's subtotal and
 * two tax amounts, and a sales journal grouped by category with sale, purchase and margin columns.
 * Each report has three parts: a header method, a row method and a totals method. Each row method
 * loads its list again on every page and resumes at the shared index compteur. It sets
 * ev.HasMorePages once the page is full and rows remain, which also ends its loop. Running sums,
 * compteur and categorieEnCours are fields that carry over from page to page, so they need to
 * start at zero or empty for a print run to begin at the first row with clean totals. The row
 * methods return the y position where drawing stopped, and the totals methods draw below a y
 * position they are given.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Transaction = RENSATIX.Entites.Transaction;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        #region liste des factures

        /// <summary>
        /// Draws the invoice-list header. The report date and a "less than that date" line are
        /// centred near the top, and one row of column titles follows. In the detailed format, a
        /// third row adds product-line titles. Titles of amount columns are right-aligned by hand:
        /// the x start is a fixed right edge minus the width that largeurTexte measures.
        /// </summary>
        private void EnteteListeFactures(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font fonte = new Font("Times New Roman", 9);
            SolidBrush couleurNoire = new SolidBrush(Color.Black);
            // Titles start seven font heights plus 10 from the top. With a 14-pixel font, ligne is
            // 108 and ligne3 is 136.
            int ligne = fonte.Height * 7 + 10;
            int ligne2 = ligne + fonte.Height;
            int ligne3 = ligne2 + fonte.Height;
            string texte = "";
            int tailleChaine;
            // The branch column title is a literal chosen by language, not a string read through
            // Langue.GetChaine.
            string succ = "SUCC.";
            if (Langue.IsAnglais())
                succ = "BRANCH";
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            // Both branches draw the date the same way at y 52; only the wording of the second
            // centred line changes with the language.
            if (Langue.IsAnglais())
            {
                graph.DrawString(DatePaiement.ToLongDateString().ToUpper(), fonte, couleurNoire, new Rectangle(0, 52, ev.PageBounds.Width, fonte.Height), format);
                graph.DrawString("and less than that date".ToUpper(), fonte, couleurNoire, new Rectangle(0, 52 + fonte.Height, ev.PageBounds.Width, fonte.Height), format);
            }
            else
            {
                graph.DrawString(DatePaiement.ToLongDateString().ToUpper(), fonte, couleurNoire, new Rectangle(0, 52, ev.PageBounds.Width, fonte.Height), format);
                graph.DrawString("et inférieur à cette date".ToUpper(), fonte, couleurNoire, new Rectangle(0, 52 + fonte.Height, ev.PageBounds.Width, fonte.Height), format);
            }
            graph.DrawString(Langue.GetChaine("Ref").ToUpper(), fonte, couleurNoire, new Rectangle(10, ligne, 80, fonte.Height));
            graph.DrawString(Langue.GetChaine("Facture").ToUpper(), fonte, couleurNoire, new Rectangle(60, ligne, 100, fonte.Height));
            graph.DrawString("DATE", fonte, couleurNoire, new Rectangle(140, ligne, 80, fonte.Height));
            graph.DrawString(Langue.GetChaine("Client").ToUpper(), fonte, couleurNoire, new Rectangle(210, ligne, 100, fonte.Height));
            graph.DrawString(Langue.GetChaine("Vendeur").ToUpper(), fonte, couleurNoire, new Rectangle(440, ligne, 100, fonte.Height));
            graph.DrawString(succ, fonte, couleurNoire, new Rectangle(600, ligne, 100, fonte.Height));
            // Example: if the subtotal title measures 60 pixels, it is drawn from x 720 so that it
            // ends at 780. That is next to the right edge of the subtotal amounts, which
            // DetailListeFactures right-aligns to end at 775.
            texte = Langue.GetChaine("SousTotal").ToUpper();
            tailleChaine = largeurTexte(texte, fonte, ev.Graphics);
            graph.DrawString(texte, fonte, couleurNoire, new Rectangle(780 - tailleChaine, ligne, 100, fonte.Height));
            texte = Langue.GetChaine("TPS").ToUpper();
            tailleChaine = largeurTexte(texte, fonte, ev.Graphics);
            graph.DrawString(texte, fonte, couleurNoire, new Rectangle(870 - tailleChaine, ligne, 100, fonte.Height));
            texte = Langue.GetChaine("TVP").ToUpper();
            tailleChaine = largeurTexte(texte, fonte, ev.Graphics);
            graph.DrawString(texte, fonte, couleurNoire, new Rectangle(960 - tailleChaine, ligne, 100, fonte.Height));
            texte = "TOTAL";
            tailleChaine = largeurTexte(texte, fonte, ev.Graphics);
            graph.DrawString(texte, fonte, couleurNoire, new Rectangle(1060 - tailleChaine, ligne, 100, fonte.Height));

            // entete details
            if (formatRapport == FormatDeRapport.Detaille)
            {
                // Only the detailed format gets this third title row. This is why
                // DetailListeFactures starts its rows lower in that format, at 160 instead of 145.
                graph.DrawString(Langue.GetChaine("Produit").ToUpper(), fonte, couleurNoire, new Rectangle(60, ligne3, 80, fonte.Height));
                graph.DrawString("STOCK", fonte, couleurNoire, new Rectangle(200, ligne3, 100, fonte.Height));
                graph.DrawString("UM", fonte, couleurNoire, new Rectangle(280, ligne3, 100, fonte.Height));
                texte = Langue.GetChaine("Commande").ToUpper();
                tailleChaine = largeurTexte(texte, fonte, ev.Graphics);
                graph.DrawString(texte, fonte, couleurNoire, new Rectangle(400 - tailleChaine, ligne3, 100, fonte.Height));
                texte = Langue.GetChaine("Expedie").ToUpper();
                tailleChaine = largeurTexte(texte, fonte, ev.Graphics);
                graph.DrawString(texte, fonte, couleurNoire, new Rectangle(500 - tailleChaine, ligne3, 100, fonte.Height));
                texte = Langue.GetChaine("Cout").ToUpper();
                tailleChaine = largeurTexte(texte, fonte, ev.Graphics);
                graph.DrawString(texte, fonte, couleurNoire, new Rectangle(600 - tailleChaine, ligne3, 100, fonte.Height));
                texte = Langue.GetChaine("Prix").ToUpper();
                tailleChaine = largeurTexte(texte, fonte, ev.Graphics);
                graph.DrawString(texte, fonte, couleurNoire, new Rectangle(700 - tailleChaine, ligne3, 100, fonte.Height));
                // The discount title is left-aligned at x 705, with a literal percent suffix.
                graph.DrawString(  Langue.GetChaine("Escompte").ToUpper() + "(%)", fonte, couleurNoire, new Rectangle(705, ligne3, 100, fonte.Height));
            }
        }

        /// <summary>
        /// Draws the invoice rows for one page, starting at list index compteur, and returns the y
        /// just below the last row drawn. It returns as soon as the list is used up. Otherwise the
        /// loop ends when it sets ev.HasMorePages, which leaves compteur pointing at the first row
        /// of the next page.
        /// </summary>
        private int DetailListeFactures(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font fonte = new Font("Times New Roman", 9);
            Font font8 = new Font("Times New Roman", 8);
            Font fonteBold = new Font("Times New Roman", 9, FontStyle.Bold);
            SolidBrush couleurNoire = new SolidBrush(Color.Black);
            SolidBrush couleurGrise = new SolidBrush(Color.LightGray);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            // Rows start at y 145, or at 160 in the detailed format so they clear the header's
            // third title row.
            int ligne = 145;
            if (formatRapport == FormatDeRapport.Detaille)
                ligne = 160;

            // The list is fetched again on every page call and compteur indexes into it. The query
            // must return the same rows in the same order each time for paging to resume at the
            // right row.
            List<Transaction.TransfertAcombaX> lst = Singleton.GetInstance.GetDatabase.GetTransfertAcombaX.GetLstFacturesPourTransfert(DatePaiement.Date, idSucc);
            // The loop stops only in two ways: the return below when the list is used up, or this
            // condition turning false after a page break is requested at the bottom.
            while (ev.HasMorePages == false)
            {
                if (compteur >= lst.Count)
                    return ligne;

                Transaction.TransfertAcombaX facture = lst[compteur];
                
                // Rows at odd indexes get a light grey band behind them. Because compteur is never
                // reset between pages, the alternating shading continues across page breaks.
                if (compteur % 2 > 0)
                {
                    graph.FillRectangle(couleurGrise, new Rectangle(10, ligne, ev.PageBounds.Width - 50, fonte.Height));
                }
                graph.DrawString(facture.Reference.ToString(), fonte, couleurNoire, new Rectangle(10, ligne, 50, fonte.Height));
                graph.DrawString(facture.NoFacture, fonte, couleurNoire, new Rectangle(60, ligne, 100, fonte.Height));
                graph.DrawString(facture.DateFacture.ToShortDateString(), fonte, couleurNoire, new Rectangle(140, ligne, 70, fonte.Height));
                // Client and seller names use the 8-point font in wider boxes (230 and 160 pixels)
                // than the other columns.
                graph.DrawString(facture.NomClient, font8, couleurNoire, new Rectangle(210, ligne, 230, font8.Height));
                graph.DrawString(facture.NomVendeur, font8, couleurNoire, new Rectangle(440, ligne, 160, font8.Height));
                
                // The branch name is found by matching the invoice's IdSuccursale against numero
                // in the cached branch list.
                Succursale NFINFO = Entites.Singleton.GetInstance.LstSuccursales.Find(s => s.numero == facture.IdSuccursale);
                graph.DrawString(NFINFO.nom, font8, couleurNoire, new Rectangle(600, ligne, 100, font8.Height));

                // The subtotal and the two tax amounts come from GetTotauxParSousTotal, which is
                // passed the invoice subtotal twice plus its transaction id. The row total is
                // their sum, computed here: 100.00 + 5.00 + 9.00 = 114.00.
                GetDatabase.StructTotaux totaux = Comptabilite.MethodesComptabilite.GetTotauxParSousTotal(facture.SousTotal, facture.SousTotal, facture.IdTransaction);
                // Amounts are right-aligned in 100-pixel boxes. The subtotal ends at x 775, the
                // taxes at 865 and 955, and the total at 1060. This places them under the header
                // titles, which end at 780, 870, 960 and 1060.
                graph.DrawString(totaux.soustotal.ToString("C"), fonte, couleurNoire, new Rectangle(675, ligne, 100, fonte.Height), format);
                graph.DrawString(totaux.taxe1.ToString("C"), fonte, couleurNoire, new Rectangle(765, ligne, 100, fonte.Height), format);
                graph.DrawString(totaux.taxe2.ToString("C"), fonte, couleurNoire, new Rectangle(855, ligne, 100, fonte.Height), format);
                decimal tt = totaux.soustotal + totaux.taxe1 + totaux.taxe2;
                graph.DrawString(tt.ToString("C"), fonte, couleurNoire, new Rectangle(960, ligne, 100, fonte.Height), format);

                // Rows are one and a half font heights apart. With a 15-pixel font that is 22.5,
                // which Convert.ToInt32 rounds to the even value 22.
                ligne += Convert.ToInt32(fonte.Height * 1.5);

                // The sums live in fields so that totalLigneFactures can print whole-report totals
                // once the last page is done.
                totalSousTotal += totaux.soustotal;
                totalTPS += totaux.taxe1;
                totalTVP += totaux.taxe2;
                totalTotal += tt;

                compteur++;
                // A new page is requested only if the next row would reach y 700 and rows remain.
                // When the last row fits, the loop runs once more and returns at the end-of-list
                // check, so HasMorePages stays false.
                if (ligne + fonte.Height >= 700 && compteur < lst.Count)
                    ev.HasMorePages = true;
            }

            return ligne;
        }

        /// <summary>
        /// Draws the report totals below the given y: a rule one bold line height lower, then the
        /// four accumulated sums in bold, in the same columns as the rows. It only reads the field
        /// sums, so its figures are whole-report totals only after every row has passed through
        /// DetailListeFactures.
        /// </summary>
        private void totalLigneFactures(PrintPageEventArgs ev, int ligne)
        {
            Graphics graph = ev.Graphics;
            Font fonteBold = new Font("Times New Roman", 9, FontStyle.Bold);
            SolidBrush couleurNoire = new SolidBrush(Color.Black);
            Pen crayon = new Pen(Color.Black);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            // The rule spans from x 10 to the page width minus 50, the same span as the grey row
            // bands.
            graph.DrawLine(crayon, 10, ligne + fonteBold.Height, ev.PageBounds.Width - 50, ligne + fonteBold.Height);
            ligne += fonteBold.Height;
            graph.DrawString("TOTAL:", fonteBold, couleurNoire, new Rectangle(60, ligne, 80, fonteBold.Height));
            graph.DrawString(totalSousTotal.ToString("C"), fonteBold, couleurNoire, new Rectangle(675, ligne, 100, fonteBold.Height), format);
            graph.DrawString(totalTPS.ToString("C"), fonteBold, couleurNoire, new Rectangle(765, ligne, 100, fonteBold.Height), format);
            graph.DrawString(totalTVP.ToString("C"), fonteBold, couleurNoire, new Rectangle(855, ligne, 100, fonteBold.Height), format);
            graph.DrawString(totalTotal.ToString("C"), fonteBold, couleurNoire, new Rectangle(960, ligne, 100, fonteBold.Height), format);
        }

        #endregion liste des factures

        #region journal des ventes

        /// <summary>
        /// Draws the sales-journal header in two rows. The first row has the category, invoice,
        /// product, branch and stock titles, dashed group titles for sales and purchases, and the
        /// ProfitBrutA and MargeProfitA titles. The second row puts a GL-number title and an amount
        /// title under each group, plus the B counterparts of the profit titles. The profit titles
        /// are right-aligned by hand to end at 965 and 1065. The date lines are centred at y 52, as
        /// in the invoice-list header.
        /// </summary>
        private void EnteteJournalVentes(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font fonte = new Font("Times New Roman", 9);
            SolidBrush couleurNoire = new SolidBrush(Color.Black);
            int ligne = fonte.Height * 7 + 10;
            int ligne2 = ligne + fonte.Height;
            string texte = "";
            int tailleChaine;
            string succ = "SUCC.";
            if (Langue.IsAnglais())
                succ = "BRANCH";

            // The first row starts seven font heights plus 10 from the top, the same as the
            // invoice-list header.
            graph.DrawString(Langue.GetChaine("CategorieAbb").ToUpper(), fonte, couleurNoire, new Rectangle(10, ligne, 80, fonte.Height));
            graph.DrawString(Langue.GetChaine("Facture").ToUpper(), fonte, couleurNoire, new Rectangle(60, ligne, 100, fonte.Height));
            graph.DrawString(Langue.GetChaine("Produit").ToUpper(), fonte, couleurNoire, new Rectangle(140, ligne, 100, fonte.Height));
            graph.DrawString(succ, fonte, couleurNoire, new Rectangle(380, ligne, 90, fonte.Height));
            // The stock title sits at x 320, left of the branch title at 380, matching where
            // DetailJournalVentes prints stock and branch for each line.
            graph.DrawString("STOCK", fonte, couleurNoire, new Rectangle(320, ligne, 300, fonte.Height));
            graph.DrawString("--------------- " + Langue.GetChaine("Vente").ToUpper() + " --------------", fonte, couleurNoire, new Rectangle(490, ligne, 200, fonte.Height));
            graph.DrawString("--------------- " + Langue.GetChaine("Achat").ToUpper() + " --------------", fonte, couleurNoire, new Rectangle(700, ligne, 200, fonte.Height));
            texte = Langue.GetChaine("ProfitBrutA").ToUpper();
            tailleChaine = largeurTexte(texte, fonte, ev.Graphics);
            graph.DrawString(texte, fonte, couleurNoire, new Rectangle(965 - tailleChaine, ligne, 100, fonte.Height));
            texte = Langue.GetChaine("MargeProfitA").ToUpper();
            tailleChaine = largeurTexte(texte, fonte, ev.Graphics);
            graph.DrawString(texte, fonte, couleurNoire, new Rectangle(1065 - tailleChaine, ligne, 100, fonte.Height));

            // Each group's GL-number title is aligned with where DetailJournalVentes prints
            // GLVente (x 490) and GLAchat (x 700).
            graph.DrawString(Langue.GetChaine("NoGL").ToUpper(), fonte, couleurNoire, new Rectangle(490, ligne2, 200, fonte.Height));
            texte = Langue.GetChaine("Montant").ToUpper();
            tailleChaine = largeurTexte(texte, fonte, ev.Graphics);
            graph.DrawString(texte, fonte, couleurNoire, new Rectangle(665 - tailleChaine, ligne2, 100, fonte.Height));
            graph.DrawString(Langue.GetChaine("NoGL").ToUpper(), fonte, couleurNoire, new Rectangle(700, ligne2, 200, fonte.Height));
            texte = Langue.GetChaine("Montant").ToUpper();
            tailleChaine = largeurTexte(texte, fonte, ev.Graphics);
            graph.DrawString(texte, fonte, couleurNoire, new Rectangle(875 - tailleChaine, ligne2, 100, fonte.Height));
            texte = Langue.GetChaine("ProfitBrutB").ToUpper();
            tailleChaine = largeurTexte(texte, fonte, ev.Graphics);
            graph.DrawString(texte, fonte, couleurNoire, new Rectangle(965 - tailleChaine, ligne2, 100, fonte.Height));
            texte = Langue.GetChaine("MargeProfitB").ToUpper();
            tailleChaine = largeurTexte(texte, fonte, ev.Graphics);
            graph.DrawString(texte, fonte, couleurNoire, new Rectangle(1065 - tailleChaine, ligne2, 100, fonte.Height));
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            if (Langue.IsAnglais())
            {
                graph.DrawString(DatePaiement.ToLongDateString().ToUpper(), fonte, couleurNoire, new Rectangle(0, 52, ev.PageBounds.Width, fonte.Height), format);
                graph.DrawString("and less than that date".ToUpper(), fonte, couleurNoire, new Rectangle(0, 52 + fonte.Height, ev.PageBounds.Width, fonte.Height), format);
            }
            else
            {
                graph.DrawString(DatePaiement.ToLongDateString().ToUpper(), fonte, couleurNoire, new Rectangle(0, 52, ev.PageBounds.Width, fonte.Height), format);
                graph.DrawString("et inférieur à cette date".ToUpper(), fonte, couleurNoire, new Rectangle(0, 52 + fonte.Height, ev.PageBounds.Width, fonte.Height), format);
            }
        }

        /// <summary>
        /// Draws one page of sales-journal lines, grouped by CodeCategorie. When a line's category
        /// differs from categorieEnCours, the previous category's subtotal is printed and its sums
        /// are reset before the new code is shown. At the end of the list it prints the last
        /// category's subtotal and leaves the loop. Otherwise it stops once it sets
        /// ev.HasMorePages. It returns the y where drawing stopped.
        /// </summary>
        private int DetailJournalVentes(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font fonte = new Font("Times New Roman", 9);
            Font fonteBold = new Font("Times New Roman", 9, FontStyle.Bold);
            SolidBrush couleurNoire = new SolidBrush(Color.Black);
            SolidBrush couleurGrise = new SolidBrush(Color.LightGray);
            Pen crayon = new Pen(Color.Black);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            int ligne = 145;
            // compteurLigne is how many font heights must still fit below the current line before
            // a page break is forced: 2 normally, or 3 in the detailed format.
            int compteurLigne = 2;
            if (formatRapport == FormatDeRapport.Detaille)
            {
                ligne = 160;
                compteurLigne = 3;
            }

            // As in the invoice list, the journal is fetched again on each page, and compteur
            // picks up where the previous page stopped.
            List<Transaction.TransfertAcombaX> lst = Singleton.GetInstance.GetDatabase.GetTransfertAcombaX.GetJournalVentes(DatePaiement.Date, idSucc);
            while (ev.HasMorePages == false)
            {
                // This branch is reached on the pass after the last line is drawn, or at once if
                // compteur is already past the end. It draws the subtotal for categorieEnCours at
                // the current y, without the +3 gap or the nonzero test used at category changes,
                // and breaks out instead of returning.
                if (compteur >= lst.Count)
                {
                    // If no category has the code categorieEnCours, the label falls back to a
                    // plain TOTAL.
                    Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.Code == categorieEnCours);
                    graph.DrawLine(crayon, 10, ligne, largeur, ligne);
                    if (categorie != null)
                    {
                        if (Langue.IsAnglais())
                            graph.DrawString(string.Format("TOTAL {0}", categorie.DescriptionAn), fonte, couleurNoire, new Rectangle(10, ligne, 300, fonte.Height));
                        else
                            graph.DrawString(string.Format("TOTAL {0}", categorie.DescriptionFr), fonte, couleurNoire, new Rectangle(10, ligne, 300, fonte.Height));
                    }
                    else
                        graph.DrawString("TOTAL", fonte, couleurNoire, new Rectangle(10, ligne, 300, fonte.Height));
                    graph.DrawString(totalJournalVente.ToString("C"), fonteBold, couleurNoire, new Rectangle(560, ligne, 100, fonteBold.Height), format);
                    graph.DrawString(totalJournalAchat.ToString("C"), fonteBold, couleurNoire, new Rectangle(770, ligne, 100, fonteBold.Height), format);
                    // Example: with sales of 200.00 and purchases of 150.00, diff is 50.00.
                    // margeBrut = 50 / 200 * 100 = 25.00, and margeBrut2 = 5000 / 150 = 33.333...,
                    // rounded to 33.33. With zero sales, margeBrut is -100 if there were purchases
                    // and 0 if both are zero. margeBrut2 stays 0 when purchases are zero, which
                    // avoids dividing by zero.
                    decimal diff = totalJournalVente - totalJournalAchat;
                    decimal margeBrut = 0;
                    decimal margeBrut2 = 0;
                    if (totalJournalVente == 0)
                    {
                        if (totalJournalAchat == 0)
                            margeBrut = 0;
                        else
                            margeBrut = -100;
                    }
                    else if (totalJournalVente != 0)
                        margeBrut = Math.Round((diff / totalJournalVente) * 100, 2, MidpointRounding.AwayFromZero);
                    if (totalJournalAchat != 0)
                        margeBrut2 = Math.Round((diff * 100) / totalJournalAchat, 2, MidpointRounding.AwayFromZero);
                    // Margins are written in N2 format with a literal percent sign, right-aligned
                    // in the two profit columns.
                    graph.DrawString(string.Format("{0}%", margeBrut.ToString("N2")), fonteBold, couleurNoire, new Rectangle(860, ligne, 100, fonteBold.Height), format);
                    graph.DrawString(string.Format("{0}%", margeBrut2.ToString("N2")), fonteBold, couleurNoire, new Rectangle(960, ligne, 100, fonteBold.Height), format);

                    break;
                }

                Transaction.TransfertAcombaX vente = lst[compteur];
                // Lines whose sale and cost are both zero are skipped entirely: they are not
                // drawn, not summed and not checked for a page break, though compteur still moves
                // past them.
                if (vente.Vendant == 0 && vente.Coutant == 0)
                {
                    compteur++;
                    continue;
                }
                if (vente.CodeCategorie != categorieEnCours)
                {
                    // The subtotal is not drawn for the very first list entry, nor when both sums
                    // being closed are zero.
                    if (compteur > 0 && (totalJournalVente != 0 || totalJournalAchat != 0))
                    {
                        // A 3-pixel gap separates the last line of the category from its subtotal
                        // rule.
                        ligne += 3;
                        Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.Code == categorieEnCours);
                        graph.DrawLine(crayon, 10, ligne, largeur, ligne);
                        if (categorie != null)
                        {
                            if (Langue.IsAnglais())
                                graph.DrawString(string.Format("TOTAL {0}", categorie.DescriptionAn), fonte, couleurNoire, new Rectangle(10, ligne, 300, fonte.Height));
                            else
                                graph.DrawString(string.Format("TOTAL {0}", categorie.DescriptionFr), fonte, couleurNoire, new Rectangle(10, ligne, 300, fonte.Height));
                        }
                        else
                            graph.DrawString("TOTAL", fonte, couleurNoire, new Rectangle(10, ligne, 300, fonte.Height));
                        graph.DrawString(totalJournalVente.ToString("C"), fonteBold, couleurNoire, new Rectangle(560, ligne, 100, fonteBold.Height), format);
                        graph.DrawString(totalJournalAchat.ToString("C"), fonteBold, couleurNoire, new Rectangle(770, ligne, 100, fonteBold.Height), format);
                        decimal diff = totalJournalVente - totalJournalAchat;
                        decimal margeBrut = 0;
                        decimal margeBrut2 = 0;
                        if (totalJournalVente == 0)
                        {
                            if (totalJournalAchat == 0)
                                margeBrut = 0;
                            else
                                margeBrut = -100;
                        }
                        else if (totalJournalVente != 0)
                            margeBrut = Math.Round((diff / totalJournalVente) * 100, 2, MidpointRounding.AwayFromZero);
                        if (totalJournalAchat != 0)
                            margeBrut2 = Math.Round((diff * 100) / totalJournalAchat, 2, MidpointRounding.AwayFromZero);
                        graph.DrawString(string.Format("{0}%", margeBrut.ToString("N2")), fonteBold, couleurNoire, new Rectangle(860, ligne, 100, fonteBold.Height), format);
                        graph.DrawString(string.Format("{0}%", margeBrut2.ToString("N2")), fonteBold, couleurNoire, new Rectangle(960, ligne, 100, fonteBold.Height), format);

                        // The per-category sums restart here. grandTotalVente and grandTotalAchat
                        // are not reset and keep accumulating for totalJournalVentes.
                        totalJournalAchat = 0;
                        totalJournalVente = 0;

                        // The subtotal is followed by two font heights of space before the new
                        // category's first line.
                        ligne += fonte.Height * 2;
                    }
                    // The category code is printed once, in the first column of the category's
                    // first line. Later lines of the same category, even on a following page,
                    // leave that column blank because categorieEnCours persists in a field.
                    graph.DrawString(vente.CodeCategorie, fonte, couleurNoire, new Rectangle(10, ligne, 80, fonte.Height));
                    categorieEnCours = vente.CodeCategorie;
                }

                // Shading follows the list index, not the count of lines drawn, so skipped zero
                // lines also count toward the alternation.
                if (compteur % 2 > 0)
                    graph.FillRectangle(couleurGrise, new Rectangle(10, ligne, largeur, fonte.Height));
                graph.DrawString(vente.NoFacture, fonte, couleurNoire, new Rectangle(60, ligne, 100, fonte.Height));
                graph.DrawString(vente.Produit, fonte, couleurNoire, new Rectangle(140, ligne, 175, fonte.Height));
                // Stock is printed only when it is above 1; values of 0 or 1 leave the cell blank.
                if (vente.Stock > 1)
                    graph.DrawString(vente.Stock.ToString(), fonte, couleurNoire, new Rectangle(320, ligne, 60, fonte.Height));
                // The branch is matched on IdSuccursale, as in the invoice list, but drawn in the
                // 9-point font.
                Succursale NFINFO = Entites.Singleton.GetInstance.LstSuccursales.Find(s => s.numero == vente.IdSuccursale);
                graph.DrawString(NFINFO.nom, fonte, couleurNoire, new Rectangle(380, ligne, 100, fonte.Height));

                graph.DrawString(vente.GLVente, fonte, couleurNoire, new Rectangle(490, ligne, 200, fonte.Height));
                graph.DrawString(vente.Vendant.ToString("C"), fonte, couleurNoire, new Rectangle(560, ligne, 100, fonte.Height), format);
                graph.DrawString(vente.GLAchat, fonte, couleurNoire, new Rectangle(700, ligne, 200, fonte.Height));
                graph.DrawString(vente.Coutant.ToString("C"), fonte, couleurNoire, new Rectangle(770, ligne, 100, fonte.Height), format);

                // Per-line margins use the subtotal formulas, except that a zero sale gives -100
                // directly. Zero-zero lines were skipped above, so a zero sale here always comes
                // with a nonzero cost. Example: a sale of 80.00 against a cost of 100.00 gives a
                // difference of -20.00, so gb is -25.00 and mb is -20.00.
                decimal difference = vente.Vendant - vente.Coutant;
                decimal gb = 0;
                decimal mb = 0;
                if (vente.Vendant == 0)
                    gb = -100;
                else
                    gb = Math.Round((difference / vente.Vendant) * 100, 2, MidpointRounding.AwayFromZero);
                if (vente.Coutant == 0)
                    mb = 0;
                else
                    mb = Math.Round((difference * 100) / vente.Coutant, 2, MidpointRounding.AwayFromZero);
                graph.DrawString(string.Format("{0}%", gb.ToString("N2")), fonte, couleurNoire, new Rectangle(860, ligne, 100, fonte.Height), format);
                graph.DrawString(string.Format("{0}%", mb.ToString("N2")), fonte, couleurNoire, new Rectangle(960, ligne, 100, fonte.Height), format);

                // Journal lines advance by one font height, tighter than the invoice list's one
                // and a half.
                ligne += fonte.Height;

                // Each line's amounts feed both the current category's sums and the grand sums.
                totalJournalVente += vente.Vendant;
                totalJournalAchat += vente.Coutant;
                grandTotalVente += vente.Vendant;
                grandTotalAchat += vente.Coutant;

                compteur++;
                // A page break happens when the next line plus compteurLigne reserved heights
                // would reach y 780 and lines remain. With a 14-pixel font and compteurLigne of 2,
                // the break comes once ligne reaches 752.
                if (ligne + fonte.Height * compteurLigne >= 780 && compteur < lst.Count)
                    ev.HasMorePages = true;
            }

            return ligne;
        }

        /// <summary>
        /// Prints the journal's grand totals two bold line heights below the given y. The two
        /// margin figures are computed from grandTotalVente and grandTotalAchat under the same zero
        /// rules as the category subtotals. For example, zero sales with purchases of 40.00 show
        /// -100.00% and -100.00%.
        /// </summary>
        private void totalJournalVentes(PrintPageEventArgs ev, int ligne)
        {
            Graphics graph = ev.Graphics;
            Font fonteBold = new Font("Times New Roman", 9, FontStyle.Bold);
            SolidBrush couleurNoire = new SolidBrush(Color.Black);
            Pen crayon = new Pen(Color.Black);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            ligne += fonteBold.Height;
            ligne += fonteBold.Height;
            graph.DrawString("TOTAL", fonteBold, couleurNoire, new Rectangle(10, ligne, 300, fonteBold.Height));
            graph.DrawString(grandTotalVente.ToString("C"), fonteBold, couleurNoire, new Rectangle(560, ligne, 100, fonteBold.Height), format);
            graph.DrawString(grandTotalAchat.ToString("C"), fonteBold, couleurNoire, new Rectangle(770, ligne, 100, fonteBold.Height), format);
            decimal diff = grandTotalVente - grandTotalAchat;
            decimal margeBrut = 0;
            decimal margeBrut2 = 0;
            if (grandTotalVente == 0)
            {
                if (grandTotalAchat == 0)
                    margeBrut = 0;
                else
                    margeBrut = -100;
            }
            else
                margeBrut = Math.Round((diff / grandTotalVente) * 100, 2, MidpointRounding.AwayFromZero);
            // The purchase-based margin stays 0 when there were no purchases, since dividing by
            // grandTotalAchat is not possible.
            if (grandTotalAchat == 0)
                margeBrut2 = 0;
            else
                margeBrut2 = Math.Round((diff * 100) / grandTotalAchat, 2, MidpointRounding.AwayFromZero);
            graph.DrawString(string.Format("{0}%", margeBrut.ToString("N2")), fonteBold, couleurNoire, new Rectangle(860, ligne, 100, fonteBold.Height), format);
            graph.DrawString(string.Format("{0}%", margeBrut2.ToString("N2")), fonteBold, couleurNoire, new Rectangle(960, ligne, 100, fonteBold.Height), format);
        }

        #endregion journal des ventes
    }
}
