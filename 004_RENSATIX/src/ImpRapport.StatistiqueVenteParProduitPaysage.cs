/*
 * Draws the body of a landscape sales statistics report that lists each product's current sales
 * beside its matching previous-period sales, grouped by category with a subtotal per category and
 * a grand total at the end. The method runs once per printed page and keeps its place in fields
 * shared with the rest of the class: compteur indexes lstProduits, codeCategorie holds the
 * category in progress, changement records that a category total was already printed before a page
 * break, and lstProduitsPrecedents shrinks as previous-period rows are printed.
 * lstProduitsPrecedentsMirroir is only read here, so previous-period totals stay available after
 * rows are removed. Current-period figures go in columns x=295–600 and previous-period figures in
 * columns x=665–980.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        /// <summary>
        /// Prints rows until the page is full or every product is printed. Each row reads sale,
        /// cost, profit (sale minus cost), gross margin (profit ×100 / sale) and markup (profit
        /// ×100 / cost). For example, sale 200 and cost 150 give profit 50, gross margin 25.00% and
        /// markup 33.33%.
        /// </summary>
        private void DetailStatistiqueVenteParProduitPaysage(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            // Row text uses 7-point Times New Roman, category headers 8-point bold, and totals
            // 7-point bold. All row offsets below are multiples of these font heights.
            Font fEntete = new Font("Times New Roman", 7);
            Font fTitre = new Font("Times New Roman", 8, FontStyle.Bold);
            Font fGras = new Font("Times New Roman", 7, FontStyle.Bold);

            SolidBrush sbNoir = new SolidBrush(Color.Black);
            SolidBrush sbGris = new SolidBrush(Color.LightGray);

            Pen stylo = new Pen(sbNoir);

            // strFormat right-aligns money and percentage columns. strFormat2 centres the category
            // code in the row cells of the current-period product.
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Far;
            StringFormat strFormat2 = new StringFormat();
            strFormat2.Alignment = StringAlignment.Center;

            // The first row starts 14 body-line heights down the page, because posLigne is a local
            // variable reset on every call. Only compteur and the lists carry progress between
            // pages.
            int posLigne = fEntete.Height * 14;
            // Each pass of the loop prints at most one category change and one product row. The
            // loop is left through a return, either when the report is finished or after
            // HasMorePages is set to true.
            while (!ev.HasMorePages)
            {
                // This is the end state: every current product was visited and every
                // previous-period row was removed. The last category's subtotal and the grand
                // total are printed here, and no page-height check is made first.
                if (compteur >= lstProduits.Count && lstProduitsPrecedents.Count == 0)
                {
                    if (Langue.IsAnglais())
                        g.DrawString("TOTAL " + Categorie.GetDescParIdCat(Categorie.GetCategorieIdParCode(codeCategorie))[1], fGras, sbNoir, new Rectangle(160, posLigne, 300, fGras.Height));
                    else
                        g.DrawString("TOTAL " + Categorie.GetDescParIdCat(Categorie.GetCategorieIdParCode(codeCategorie))[0], fGras, sbNoir, new Rectangle(160, posLigne, 300, fGras.Height));

                    // The previous-period subtotal is summed from the mirror list, so it still
                    // counts rows already removed from lstProduitsPrecedents.
                    double venteTotal = Enumerable.Sum(lstProduitsPrecedentsMirroir.FindAll(p => p.CodeCategorie.Equals(codeCategorie)), p => p.Vente);
                    double coutTotal = Enumerable.Sum(lstProduitsPrecedentsMirroir.FindAll(p => p.CodeCategorie.Equals(codeCategorie)), p => p.Cout);
                    g.DrawString(venteTotal.ToString("C"), fGras, sbNoir, new Rectangle(665, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(coutTotal.ToString("C"), fGras, sbNoir, new Rectangle(715, posLigne, 80, fEntete.Height), strFormat);
                    double benefice = venteTotal - coutTotal;
                    // Gross margin is computed before the zero-cost guard, so it uses the real
                    // cost. A zero sale makes this a double division that gives a non-finite
                    // value, not an exception.
                    double ratioMargeBrut = benefice * 100 / venteTotal;
                    // A zero cost is replaced by 0.01 only for the markup division. With sale 200
                    // and cost 0, profit is 200 and markup prints as 2,000,000.00%.
                    if (coutTotal == 0)
                        coutTotal = 0.01;
                    double ratioMarge = benefice * 100 / coutTotal;
                    g.DrawString(benefice.ToString("C"), fGras, sbNoir, new Rectangle(800, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(ratioMargeBrut.ToString("F") + "%", fGras, sbNoir, new Rectangle(885, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(ratioMarge.ToString("F") + "%", fGras, sbNoir, new Rectangle(980, posLigne, 80, fEntete.Height), strFormat);

                    // The current-period subtotal for the same category is summed over lstProduits
                    // and drawn in the left-hand block of columns on the same line.
                    venteTotal = Enumerable.Sum(lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie)), p => p.Vente);
                    coutTotal = Enumerable.Sum(lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie)), p => p.Cout);
                    g.DrawString(venteTotal.ToString("C"), fGras, sbNoir, new Rectangle(295, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(coutTotal.ToString("C"), fGras, sbNoir, new Rectangle(350, posLigne, 80, fEntete.Height), strFormat);
                    benefice = venteTotal - coutTotal;
                    ratioMargeBrut = benefice * 100 / venteTotal;
                    if (coutTotal == 0)
                        coutTotal = 0.01;
                    ratioMarge = benefice * 100 / coutTotal;
                    g.DrawString(benefice.ToString("C"), fGras, sbNoir, new Rectangle(425, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(ratioMargeBrut.ToString("F") + "%", fGras, sbNoir, new Rectangle(510, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(ratioMarge.ToString("F") + "%", fGras, sbNoir, new Rectangle(600, posLigne, 80, fEntete.Height), strFormat);

                    // The three extra line heights leave a gap between the last category total and
                    // the grand total.
                    posLigne += fEntete.Height * 2;

                    posLigne += fEntete.Height;
                    g.DrawString("GRAND TOTAL", fGras, sbNoir, new Rectangle(160, posLigne, 200, fGras.Height));
                    // The grand total for the previous period covers the whole mirror list with no
                    // category filter.
                    venteTotal = Enumerable.Sum(lstProduitsPrecedentsMirroir, p => p.Vente);
                    coutTotal = Enumerable.Sum(lstProduitsPrecedentsMirroir, p => p.Cout);
                    g.DrawString(venteTotal.ToString("C"), fGras, sbNoir, new Rectangle(665, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(coutTotal.ToString("C"), fGras, sbNoir, new Rectangle(715, posLigne, 80, fEntete.Height), strFormat);
                    benefice = venteTotal - coutTotal;
                    ratioMargeBrut = benefice * 100 / venteTotal;
                    if (coutTotal == 0)
                        coutTotal = 0.01;
                    ratioMarge = benefice * 100 / coutTotal;
                    g.DrawString(benefice.ToString("C"), fGras, sbNoir, new Rectangle(800, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(ratioMargeBrut.ToString("F") + "%", fGras, sbNoir, new Rectangle(885, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(ratioMarge.ToString("F") + "%", fGras, sbNoir, new Rectangle(980, posLigne, 80, fEntete.Height), strFormat);

                    // The grand total for the current period covers every entry of lstProduits.
                    venteTotal = Enumerable.Sum(lstProduits, p => p.Vente);
                    coutTotal = Enumerable.Sum(lstProduits, p => p.Cout);
                    g.DrawString(venteTotal.ToString("C"), fGras, sbNoir, new Rectangle(295, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(coutTotal.ToString("C"), fGras, sbNoir, new Rectangle(350, posLigne, 80, fEntete.Height), strFormat);
                    benefice = venteTotal - coutTotal;
                    ratioMargeBrut = benefice * 100 / venteTotal;
                    if (coutTotal == 0)
                        coutTotal = 0.01;
                    ratioMarge = benefice * 100 / coutTotal;
                    g.DrawString(benefice.ToString("C"), fGras, sbNoir, new Rectangle(425, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(ratioMargeBrut.ToString("F") + "%", fGras, sbNoir, new Rectangle(510, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(ratioMarge.ToString("F") + "%", fGras, sbNoir, new Rectangle(600, posLigne, 80, fEntete.Height), strFormat);

                    // The method returns without setting HasMorePages, so this page is the last
                    // one printed.
                    return;
                }

                // produit is null once compteur has passed the end of lstProduits. From then on,
                // only leftover previous-period rows are printed.
                ImpProduit produit = null;

                if (compteur < lstProduits.Count)
                    produit = lstProduits[compteur];

                ImpProduit prodPrec = null;

                // A current product is paired with the previous-period entry that has the same
                // CodeProduit, which may be null if there is none. Without a current product, the
                // first remaining previous entry is taken. The list cannot be empty here, because
                // that case returned above.
                if (produit != null)
                    prodPrec = lstProduitsPrecedents.Find(v => v.CodeProduit.Equals(produit.CodeProduit));
                else
                    prodPrec = lstProduitsPrecedents[0];
                // The current product opens a new category, so the old category has to be closed
                // before the new header is printed.
                if (produit != null && !codeCategorie.Equals(produit.CodeCategorie))
                {
                    // The flush and subtotal are skipped for the very first product, which has no
                    // earlier category. They are also skipped when changement shows the subtotal
                    // was printed just before a page break.
                    if (compteur > 0 && !changement)
                    {
                        // compteur2 continues the grey/white alternation from the main row
                        // counter, so the flushed rows keep the same striping.
                        int compteur2 = compteur;
                        // Previous-period products of the closing category that had no matching
                        // current product are still in the list. They are printed now, with
                        // figures only in the previous-period columns.
                        foreach (var produitPrec in lstProduitsPrecedents.FindAll(c => c.CodeCategorie.Equals(codeCategorie)))
                        {
                            if (compteur2 % 2 > 0)
                                g.FillRectangle(sbGris, new Rectangle(10, posLigne, ev.PageBounds.Width - 55, fEntete.Height));

                            g.DrawString(produitPrec.CodeProduit, fEntete, sbNoir, new Rectangle(10, posLigne, 100, fEntete.Height));
                            if (Langue.IsAnglais())
                                g.DrawString(produitPrec.DescriptionAn, fEntete, sbNoir, new Rectangle(110, posLigne, 190, fEntete.Height));
                            else
                                g.DrawString(produitPrec.DescriptionFr, fEntete, sbNoir, new Rectangle(110, posLigne, 190, fEntete.Height));
                            g.DrawString(produitPrec.CodeCategorie, fEntete, sbNoir, new Rectangle(305, posLigne, 20, fEntete.Height), strFormat);

                            g.DrawString(produitPrec.Vente.ToString("C"), fEntete, sbNoir, new Rectangle(665, posLigne, 80, fEntete.Height), strFormat);
                            g.DrawString(produitPrec.Cout.ToString("C"), fEntete, sbNoir, new Rectangle(715, posLigne, 80, fEntete.Height), strFormat);
                            double beneficeProduit = produitPrec.Vente - produitPrec.Cout;
                            double ratioMargeBrutProduit = beneficeProduit * 100 / produitPrec.Vente;
                            // The 0.01 replacement is written back to the entity's Cout property.
                            // The markup is therefore computed against 0.01 instead of dividing by
                            // zero.
                            if (produitPrec.Cout == 0) produitPrec.Cout = 0.01f;
                            double ratioMargeProduit = beneficeProduit * 100 / produitPrec.Cout;
                            g.DrawString(beneficeProduit.ToString("C"), fEntete, sbNoir, new Rectangle(800, posLigne, 80, fEntete.Height), strFormat);
                            g.DrawString(ratioMargeBrutProduit.ToString("F") + "%", fEntete, sbNoir, new Rectangle(885, posLigne, 80, fEntete.Height), strFormat);
                            g.DrawString(ratioMargeProduit.ToString("F") + "%", fEntete, sbNoir, new Rectangle(980, posLigne, 80, fEntete.Height), strFormat);

                            posLigne += fEntete.Height;
                            compteur2++;
                        }

                        // The flushed rows are removed so that the fallback at the top of the loop
                        // cannot pick them again.
                        lstProduitsPrecedents.RemoveAll(p => p.CodeCategorie.Equals(codeCategorie));
                        // The subtotal label takes its category from the last current product
                        // printed, at compteur - 1. That product belongs to the category being
                        // closed.
                        if (Langue.IsAnglais())
                            g.DrawString("TOTAL " + Categorie.GetDescParIdCat(lstProduits[compteur - 1].IdCategorie)[1], fGras, sbNoir, new Rectangle(160, posLigne, 300, fGras.Height));
                        else
                            g.DrawString("TOTAL " + Categorie.GetDescParIdCat(lstProduits[compteur - 1].IdCategorie)[0], fGras, sbNoir, new Rectangle(160, posLigne, 300, fGras.Height));

                        // This is the same subtotal pair as in the end state: previous-period sums
                        // from the mirror list and current-period sums from lstProduits, both
                        // filtered on the closing codeCategorie.
                        double venteTotal = Enumerable.Sum(lstProduitsPrecedentsMirroir.FindAll(p => p.CodeCategorie.Equals(codeCategorie)), p => p.Vente);
                        double coutTotal = Enumerable.Sum(lstProduitsPrecedentsMirroir.FindAll(p => p.CodeCategorie.Equals(codeCategorie)), p => p.Cout);
                        g.DrawString(venteTotal.ToString("C"), fGras, sbNoir, new Rectangle(665, posLigne, 80, fEntete.Height), strFormat);
                        g.DrawString(coutTotal.ToString("C"), fGras, sbNoir, new Rectangle(715, posLigne, 80, fEntete.Height), strFormat);
                        double benefice = venteTotal - coutTotal;
                        double ratioMargeBrut = benefice * 100 / venteTotal;
                        if (coutTotal == 0)
                            coutTotal = 0.01;
                        double ratioMarge = benefice * 100 / coutTotal;
                        g.DrawString(benefice.ToString("C"), fGras, sbNoir, new Rectangle(800, posLigne, 80, fEntete.Height), strFormat);
                        g.DrawString(ratioMargeBrut.ToString("F") + "%", fGras, sbNoir, new Rectangle(885, posLigne, 80, fEntete.Height), strFormat);
                        g.DrawString(ratioMarge.ToString("F") + "%", fGras, sbNoir, new Rectangle(980, posLigne, 80, fEntete.Height), strFormat);

                        venteTotal = Enumerable.Sum(lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie)), p => p.Vente);
                        coutTotal = Enumerable.Sum(lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie)), p => p.Cout);
                        g.DrawString(venteTotal.ToString("C"), fGras, sbNoir, new Rectangle(295, posLigne, 80, fEntete.Height), strFormat);
                        g.DrawString(coutTotal.ToString("C"), fGras, sbNoir, new Rectangle(350, posLigne, 80, fEntete.Height), strFormat);
                        benefice = venteTotal - coutTotal;
                        ratioMargeBrut = benefice * 100 / venteTotal;
                        if (coutTotal == 0)
                            coutTotal = 0.01;
                        ratioMarge = benefice * 100 / coutTotal;
                        g.DrawString(benefice.ToString("C"), fGras, sbNoir, new Rectangle(425, posLigne, 80, fEntete.Height), strFormat);
                        g.DrawString(ratioMargeBrut.ToString("F") + "%", fGras, sbNoir, new Rectangle(510, posLigne, 80, fEntete.Height), strFormat);
                        g.DrawString(ratioMarge.ToString("F") + "%", fGras, sbNoir, new Rectangle(600, posLigne, 80, fEntete.Height), strFormat);


                        // Two title-line heights separate the subtotal from the next category
                        // header.
                        posLigne += fTitre.Height * 2;
                    }

                    // A new header needs room for at least one row. If posLigne is within 100
                    // units of basDePage, the page ends here, and compteur is left unchanged so
                    // the same product starts the next page.
                    if (posLigne >= basDePage - 100)
                    {
                        ev.HasMorePages = true;
                        // changement tells the next call that the old category's flush and
                        // subtotal are already printed. The next page then starts directly with
                        // the new category header.
                        changement = true;
                        return;
                    }

                    // From here on codeCategorie names the new category. The header is printed
                    // with index 1 of the description when the language is English and index 0
                    // otherwise.
                    changement = false;
                    codeCategorie = produit.CodeCategorie;

                    if (Langue.IsAnglais())
                        g.DrawString(codeCategorie + " " + Categorie.GetDescParIdCat(produit.IdCategorie)[1], fTitre, sbNoir, new Rectangle(30, posLigne, 300, fTitre.Height));
                    else
                        g.DrawString(codeCategorie + " " + Categorie.GetDescParIdCat(produit.IdCategorie)[0], fTitre, sbNoir, new Rectangle(30, posLigne, 300, fTitre.Height));

                    // posLigne moves past the header, so the product row is drawn below it.
                    posLigne += fTitre.Height;
                }
                else if(prodPrec != null && !codeCategorie.Equals(prodPrec.CodeCategorie))
                {
                    // This branch runs when the current product is absent or stays in the current
                    // category, but the paired previous-period entry belongs to another category.
                    // The category change is then driven by prodPrec, with the same flush,
                    // subtotal and page-break steps as above.
                    if(compteur > 0 && !changement)
                    {
                        int compteur2 = compteur;
                        // Unmatched previous-period rows of the closing category are printed here
                        // too, before the totals.
                        foreach (var produitPrec in lstProduitsPrecedents.FindAll(c => c.CodeCategorie.Equals(codeCategorie)))
                        {
                            if (compteur2 % 2 > 0)
                                g.FillRectangle(sbGris, new Rectangle(10, posLigne, ev.PageBounds.Width - 55, fEntete.Height));
                            g.DrawString(produitPrec.CodeProduit, fEntete, sbNoir, new Rectangle(10, posLigne, 100, fEntete.Height));
                            if (Langue.IsAnglais())
                                g.DrawString(produitPrec.DescriptionAn, fEntete, sbNoir, new Rectangle(110, posLigne, 190, fEntete.Height));
                            else
                                g.DrawString(produitPrec.DescriptionFr, fEntete, sbNoir, new Rectangle(110, posLigne, 190, fEntete.Height));
                            g.DrawString(produitPrec.CodeCategorie, fEntete, sbNoir, new Rectangle(305, posLigne, 20, fEntete.Height), strFormat);

                            // In this flush, Cout is drawn at x=665 and Vente at x=715.
                            g.DrawString(produitPrec.Cout.ToString("C"), fEntete, sbNoir, new Rectangle(665, posLigne, 80, fEntete.Height), strFormat);
                            g.DrawString(produitPrec.Vente.ToString("C"), fEntete, sbNoir, new Rectangle(715, posLigne, 80, fEntete.Height), strFormat);
                            double beneficeProduit = produitPrec.Vente - produitPrec.Cout;
                            double ratioMargeBrutProduit = beneficeProduit * 100 / produitPrec.Vente;
                            if (produitPrec.Cout == 0) produitPrec.Cout = 0.01f;
                            double ratioMargeProduit = beneficeProduit * 100 / produitPrec.Cout;
                            g.DrawString(beneficeProduit.ToString("C"), fEntete, sbNoir, new Rectangle(800, posLigne, 80, fEntete.Height), strFormat);
                            g.DrawString(ratioMargeBrutProduit.ToString("F") + "%", fEntete, sbNoir, new Rectangle(885, posLigne, 80, fEntete.Height), strFormat);
                            g.DrawString(ratioMargeProduit.ToString("F") + "%", fEntete, sbNoir, new Rectangle(980, posLigne, 80, fEntete.Height), strFormat);

                            posLigne += fEntete.Height;
                            compteur2++;
                        }

                        // The flushed rows are dropped from the working list, while the mirror
                        // list keeps them for the totals computed next.
                        lstProduitsPrecedents.RemoveAll(p => p.CodeCategorie.Equals(codeCategorie));
                        // The label's category comes from prodPrec.IdCategorie. The summed figures
                        // are filtered on codeCategorie, which has not been changed yet at this
                        // point.
                        if (Langue.IsAnglais())
                            g.DrawString("TOTAL " + Categorie.GetDescParIdCat(prodPrec.IdCategorie)[1], fGras, sbNoir, new Rectangle(160, posLigne, 300, fGras.Height));
                        else
                            g.DrawString("TOTAL " + Categorie.GetDescParIdCat(prodPrec.IdCategorie)[0], fGras, sbNoir, new Rectangle(160, posLigne, 300, fGras.Height));

                        double venteTotal = Enumerable.Sum(lstProduitsPrecedentsMirroir.FindAll(p => p.CodeCategorie.Equals(codeCategorie)), p => p.Vente);
                        double coutTotal = Enumerable.Sum(lstProduitsPrecedentsMirroir.FindAll(p => p.CodeCategorie.Equals(codeCategorie)), p => p.Cout);
                        g.DrawString(venteTotal.ToString("C"), fGras, sbNoir, new Rectangle(665, posLigne, 80, fEntete.Height), strFormat);
                        g.DrawString(coutTotal.ToString("C"), fGras, sbNoir, new Rectangle(715, posLigne, 80, fEntete.Height), strFormat);
                        double benefice = venteTotal - coutTotal;
                        double ratioMargeBrut = benefice * 100 / venteTotal;
                        if (coutTotal == 0)
                            coutTotal = 0.01;
                        double ratioMarge = benefice * 100 / coutTotal;
                        g.DrawString(benefice.ToString("C"), fGras, sbNoir, new Rectangle(800, posLigne, 80, fEntete.Height), strFormat);
                        g.DrawString(ratioMargeBrut.ToString("F") + "%", fGras, sbNoir, new Rectangle(885, posLigne, 80, fEntete.Height), strFormat);
                        g.DrawString(ratioMarge.ToString("F") + "%", fGras, sbNoir, new Rectangle(980, posLigne, 80, fEntete.Height), strFormat);

                        venteTotal = Enumerable.Sum(lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie)), p => p.Vente);
                        coutTotal = Enumerable.Sum(lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie)), p => p.Cout);
                        g.DrawString(venteTotal.ToString("C"), fGras, sbNoir, new Rectangle(295, posLigne, 80, fEntete.Height), strFormat);
                        g.DrawString(coutTotal.ToString("C"), fGras, sbNoir, new Rectangle(350, posLigne, 80, fEntete.Height), strFormat);
                        benefice = venteTotal - coutTotal;
                        ratioMargeBrut = benefice * 100 / venteTotal;
                        if (coutTotal == 0)
                            coutTotal = 0.01;
                        ratioMarge = benefice * 100 / coutTotal;
                        g.DrawString(benefice.ToString("C"), fGras, sbNoir, new Rectangle(425, posLigne, 80, fEntete.Height), strFormat);
                        g.DrawString(ratioMargeBrut.ToString("F") + "%", fGras, sbNoir, new Rectangle(510, posLigne, 80, fEntete.Height), strFormat);
                        g.DrawString(ratioMarge.ToString("F") + "%", fGras, sbNoir, new Rectangle(600, posLigne, 80, fEntete.Height), strFormat);

                        posLigne += fTitre.Height * 2;
                    }

                    // This page-end test works like the one in the first branch. changement keeps
                    // the next call from printing the subtotal again.
                    if(posLigne >= basDePage - 100)
                    {
                        ev.HasMorePages = true;
                        changement = true;
                        return;
                    }

                    changement = false;
                    // The new category code is taken from the previous-period entry, because there
                    // may be no current product here.
                    codeCategorie = prodPrec.CodeCategorie;

                    if (Langue.IsAnglais())
                        g.DrawString(codeCategorie + " " + Categorie.GetDescParIdCat(prodPrec.IdCategorie)[1], fTitre, sbNoir, new Rectangle(30, posLigne, 300, fTitre.Height));
                    else
                        g.DrawString(codeCategorie + " " + Categorie.GetDescParIdCat(prodPrec.IdCategorie)[0], fTitre, sbNoir, new Rectangle(30, posLigne, 300, fTitre.Height));

                    posLigne += fTitre.Height;
                }

                // Rows with an odd compteur get a light grey background across the page width,
                // minus a right margin of 55.
                if (compteur % 2 > 0)
                    g.FillRectangle(sbGris, new Rectangle(10, posLigne, ev.PageBounds.Width - 55, fEntete.Height));

                // When only a previous-period entry remains, its code, description and category
                // fill the identifying columns that a current product would otherwise use.
                if(produit == null && prodPrec != null)
                {
                    g.DrawString(prodPrec.CodeProduit, fEntete, sbNoir, new Rectangle(10, posLigne, 100, fEntete.Height));
                    if (Langue.IsAnglais())
                        g.DrawString(prodPrec.DescriptionAn, fEntete, sbNoir, new Rectangle(110, posLigne, 190, fEntete.Height));
                    else
                        g.DrawString(prodPrec.DescriptionFr, fEntete, sbNoir, new Rectangle(110, posLigne, 190, fEntete.Height));
                    g.DrawString(prodPrec.CodeCategorie, fEntete, sbNoir, new Rectangle(305, posLigne, 20, fEntete.Height), strFormat2);
                }

                // Previous-period figures fill the right-hand block. In this block, Cout is drawn
                // at x=665 and Vente at x=715.
                if (prodPrec != null)
                {
                    g.DrawString(prodPrec.Cout.ToString("C"), fEntete, sbNoir, new Rectangle(665, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(prodPrec.Vente.ToString("C"), fEntete, sbNoir, new Rectangle(715, posLigne, 80, fEntete.Height), strFormat);
                    double benefice = prodPrec.Vente - prodPrec.Cout;
                    double ratioMargeBrut = benefice * 100 / prodPrec.Vente;
                    // As in the flush loops, a zero cost is overwritten with 0.01 on the entity
                    // before the markup division.
                    if (prodPrec.Cout == 0) prodPrec.Cout = 0.01f;
                    double ratioMarge = benefice * 100 / prodPrec.Cout;
                    g.DrawString(benefice.ToString("C"), fEntete, sbNoir, new Rectangle(800, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(ratioMargeBrut.ToString("F") + "%", fEntete, sbNoir, new Rectangle(885, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(ratioMarge.ToString("F") + "%", fEntete, sbNoir, new Rectangle(980, posLigne, 80, fEntete.Height), strFormat);
                }
                // The current product's code, description and category are printed, then its
                // figures in the left-hand block. Vente goes at x=295 and Cout at x=350.
                if (produit != null)
                {
                    g.DrawString(produit.CodeProduit, fEntete, sbNoir, new Rectangle(10, posLigne, 100, fEntete.Height));
                    if (Langue.IsAnglais())
                        g.DrawString(produit.DescriptionAn, fEntete, sbNoir, new Rectangle(110, posLigne, 190, fEntete.Height));
                    else
                        g.DrawString(produit.DescriptionFr, fEntete, sbNoir, new Rectangle(110, posLigne, 190, fEntete.Height));
                    g.DrawString(produit.CodeCategorie, fEntete, sbNoir, new Rectangle(305, posLigne, 20, fEntete.Height), strFormat2);

                    g.DrawString(produit.Cout.ToString("C"), fEntete, sbNoir, new Rectangle(350, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(produit.Vente.ToString("C"), fEntete, sbNoir, new Rectangle(295, posLigne, 80, fEntete.Height), strFormat);
                    double benefice = produit.Vente - produit.Cout;
                    double ratioMargeBrut = benefice * 100 / produit.Vente;
                    // This replacement also writes back to the product, so later current-period
                    // cost sums over lstProduits include the 0.01.
                    if (produit.Cout == 0) produit.Cout = 0.01f;
                    double ratioMarge = benefice * 100 / produit.Cout;
                    g.DrawString(benefice.ToString("C"), fEntete, sbNoir, new Rectangle(425, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(ratioMargeBrut.ToString("F") + "%", fEntete, sbNoir, new Rectangle(510, posLigne, 80, fEntete.Height), strFormat);
                    g.DrawString(ratioMarge.ToString("F") + "%", fEntete, sbNoir, new Rectangle(600, posLigne, 80, fEntete.Height), strFormat);
                }

                // compteur moves forward even when produit was null. In that phase it keeps
                // growing past lstProduits.Count while the previous-period rows are drained.
                posLigne += fEntete.Height;
                compteur++;

                // The printed previous-period entry is removed so it is not flushed again at its
                // category's close, and so the end state is reached once the list is empty.
                if(prodPrec != null)
                    lstProduitsPrecedents.Remove(prodPrec);

                // An ordinary row uses the full page height up to basDePage, unlike the 100-unit
                // reserve kept before a category header. compteur has already moved forward, so
                // the next page resumes at the next product.
                if (posLigne >= basDePage)
                {
                    ev.HasMorePages = true;
                    return;
                }
            }
        }
    }
}
