/*
 * Prints commission reports page by page from the shared list lstCommissions, either as a
 * per-seller or per-team summary or as an invoice-level detail. Each page handler runs once per
 * PrintPage event and resumes from the fields compteur (the next row index) and idVendeur (the
 * seller being printed), so these fields carry state from one page to the next. Rows of one seller
 * are expected to be consecutive, because only a change of IdVendeur between neighbouring rows
 * closes a seller. When a seller closes, its totals block is drawn and a new page is requested, so
 * each seller starts on a fresh page. TotalCommission computes the grand totals and the commission
 * paid, splitting the base between a general rate and per-category exception rates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using WELMEVEX;
using System.Drawing.Text;
using System.Collections;
using System.Linq;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class ImpRapport : System.Drawing.Printing.PrintDocument
    {
        #region méthodes privées

        /// <summary>
        /// Sommaire des commissions par vendeur ou équipe
        /// </summary>
        /// <param name="ev"></param>
        private void DetailCommissionsSommaire(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font fonteGras = new Font("Times New Roman", 8);
            SolidBrush brosseText = new SolidBrush(Color.Black);
            SolidBrush brossegris = new SolidBrush(Color.LightGray);
            Font miniBoldFont = new Font("Times New Roman", 8, FontStyle.Bold);
            Pen myPen = new Pen(Color.Black);
            StringFormat rightToLeft = new StringFormat();
            rightToLeft.Alignment = StringAlignment.Far;

            // Rows begin 11 font heights plus 10 units below the top of the page. This leaves the
            // top band free; the invoice detail prints the seller name there, at 52 plus one font
            // height. If Height were 13, the first row would sit at y = 153.
            int ligne = fonteGras.Height * 11 + 10;

            // Each pass draws one row. The loop stops once HasMorePages is set, either by the
            // page-bottom check or by a seller change. When the list is exhausted, the method
            // returns without setting it, which makes this the last page.
            while (!ev.HasMorePages)
            {
                if (compteur < lstCommissions.Count)
                {
                    Commissions c = lstCommissions[compteur];
                    // An IdVendeur that differs from the previous row means the previous seller's
                    // rows are all printed. Its totals go below its last row, idVendeur moves to
                    // the new seller, and the page ends. The row at compteur, not yet drawn, opens
                    // the next page.
                    if (idVendeur != c.IdVendeur && compteur != 0)
                    {
                        // TotalCommission reads idVendeur, which still names the finished seller
                        // here, so it must run before idVendeur is overwritten.
                        TotalCommission(graph, ligne, fonteGras, miniBoldFont, brosseText, rightToLeft, ev, brossegris);

                        idVendeur = c.IdVendeur;
                        ev.HasMorePages = true;
                        return;
                    }
                    // The very first row has no previous seller, so it seeds idVendeur instead of
                    // triggering a total.
                    if (compteur == 0) idVendeur = c.IdVendeur;

                    //impression en gris des lignes
                    if (compteur % 2 > 0)
                    {
                        // Striping follows the global row index compteur, so it alternates
                        // continuously across pages rather than restarting on each page.
                        graph.FillRectangle(brossegris, new Rectangle(20, ligne, ev.PageBounds.Width - 30, fonteGras.Height));
                    }

                    graph.DrawString(c.NomEquipeVendeur, fonteGras, brosseText, new Rectangle(20, ligne, 480, fonteGras.Height));
                    // Money columns are right-aligned and use the current culture's currency
                    // format.
                    graph.DrawString(c.Cout.ToString("C"), fonteGras, brosseText, new Rectangle(440, ligne, 100, fonteGras.Height), rightToLeft);
                    graph.DrawString(c.Vente.ToString("C"), fonteGras, brosseText, new Rectangle(540, ligne, 100, fonteGras.Height), rightToLeft);

                    float deviation = 0;

                    // The deviation is the margin, sale minus cost, and the percentage is that
                    // margin over the sale: Vente 200 and Cout 150 give 50 and 25.00%. This is
                    // float arithmetic, so a Vente of 0 yields an infinite or NaN percentage
                    // rather than an exception.
                    deviation = c.Vente - c.Cout;
                    float pourcentage = 0;
                    pourcentage = deviation * 100 / c.Vente;

                    graph.DrawString(deviation.ToString("C"), fonteGras, brosseText, new Rectangle(630, ligne, 100, fonteGras.Height), rightToLeft);
                    graph.DrawString(pourcentage.ToString("F") + "%", fonteGras, brosseText, new Rectangle(715, ligne, 80, fonteGras.Height), rightToLeft);

                    // compteur advances only after a row is fully drawn, so the next page resumes
                    // at the first row not yet printed.
                    compteur++;
                    ligne += fonteGras.Height;

                    // When a row reaches basDePage and rows remain, the page ends. Setting
                    // HasMorePages also ends the loop.
                    if (ligne >= basDePage && compteur < lstCommissions.Count)
                        ev.HasMorePages = true;
                }
                else
                {
                    // No rows remain, so the last seller's totals are printed. The method returns
                    // with HasMorePages false, which ends the print job.
                    TotalCommission(graph, ligne, fonteGras, miniBoldFont, brosseText, rightToLeft, ev, brossegris);
                    return;
                }
            }
        }

        /// <summary>
        /// Détail des commissions par facture
        /// </summary>
        /// <param name="ev"></param>
        private void DetailCommissionsGrouperParFacture(PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font fonteGras = new Font("Times New Roman", 8);
            SolidBrush brosseText = new SolidBrush(Color.Black);
            SolidBrush brossegris = new SolidBrush(Color.LightGray);
            Font miniBoldFont = new Font("Times New Roman", 8, FontStyle.Bold);
            Pen myPen = new Pen(Color.Black);
            StringFormat rightToLeft = new StringFormat();

            rightToLeft.Alignment = StringAlignment.Far;

            int ligne = fonteGras.Height * 11 + 10;

            while (!ev.HasMorePages)
            {
                if (compteur < lstCommissions.Count)
                { 
		   	Commissions c = lstCommissions[compteur];

                    // The seller-change rule is the same as in the summary. The difference is that
                    // the finished seller's name is first drawn in the top-right header band,
                    // since the page being closed holds that seller's rows.
                    if (idVendeur != c.IdVendeur && compteur != 0)
                    {
                        graph.DrawString(Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(idVendeur), fonteGras, brosseText,
                            new Rectangle(ev.PageBounds.Width - 300, 52 + (fonteGras.Height), 265, fonteGras.Height), rightToLeft);

                        TotalCommissionGroupeParFacture(graph, ligne, fonteGras, miniBoldFont, brosseText, rightToLeft, ev, brossegris);

                        // The page is handed to the next seller only if
                        // TotalCommissionGroupeParFacture left HasMorePages false. If it set it,
                        // idVendeur stays on the finished seller and the method returns. The next
                        // page then meets this same row and the same seller comparison again.
                        if (!ev.HasMorePages) 
                        {
                            idVendeur = c.IdVendeur;
                            ev.HasMorePages = true;
                        }

                        return;
                    }
                    if (compteur == 0) idVendeur = c.IdVendeur;
                    //impression en gris des lignes
                    if (compteur % 2 > 0)
                        graph.FillRectangle(brossegris, new Rectangle(10, ligne, ev.PageBounds.Width - 45, fonteGras.Height));

                    // The columns are reference, invoice number, short invoice date and client
                    // number, followed by right-aligned cost, sale, margin and margin percent,
                    // computed as in the summary.
                    graph.DrawString(c.Reference.ToString(), fonteGras, brosseText, new Rectangle(10, ligne, 100, fonteGras.Height));
                    graph.DrawString(c.NoFacture, fonteGras, brosseText, new Rectangle(115, ligne, 85, fonteGras.Height));
                    graph.DrawString(c.DateFacture.ToShortDateString(), fonteGras, brosseText, new Rectangle(200, ligne, 100, fonteGras.Height));
                    graph.DrawString(c.NoClient, fonteGras, brosseText, new Rectangle(300, ligne, 90, fonteGras.Height));
                    graph.DrawString(c.Cout.ToString("C"), fonteGras, brosseText, new Rectangle(340, ligne, 100, fonteGras.Height), rightToLeft);
                    graph.DrawString(c.Vente.ToString("C"), fonteGras, brosseText, new Rectangle(420, ligne, 100, fonteGras.Height), rightToLeft);

                    float deviation = 0;

                    deviation = c.Vente - c.Cout;
                    float pourcentage = 0;
                    pourcentage = deviation * 100 / c.Vente;

                    graph.DrawString(deviation.ToString("C"), fonteGras, brosseText, new Rectangle(520, ligne, 80, fonteGras.Height), rightToLeft);
                    graph.DrawString(pourcentage.ToString("F") + "%", fonteGras, brosseText, new Rectangle(600, ligne, 80, fonteGras.Height), rightToLeft);
                    // Participation is shown only when positive, scaled from a fraction to a
                    // percentage with two decimals: 0.5 prints as 50.00%. A value of zero or less
                    // leaves the column empty.
                    if (c.Participation > 0) graph.DrawString($"{(c.Participation * 100).ToString("N2")}%", fonteGras, brosseText, new Rectangle(750, ligne, 60, fonteGras.Height), rightToLeft);

                    compteur++;
                    ligne += fonteGras.Height;

                    // Before a page break in the middle of a seller, the seller name goes in the
                    // header, so every page of that seller carries it. The next page continues
                    // with the same seller.
                    if (ligne >= basDePage && compteur < lstCommissions.Count)
                    {
                        graph.DrawString(Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(idVendeur), fonteGras, brosseText,
                            new Rectangle(ev.PageBounds.Width - 300, 52 + (fonteGras.Height), 265, fonteGras.Height), rightToLeft);

                        ev.HasMorePages = true;
                    }
                }
                else
                {
                    // At the end of the list, the last seller's name and totals close the final
                    // page.
                    graph.DrawString(Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(idVendeur), fonteGras, brosseText,
                        new Rectangle(ev.PageBounds.Width - 300, 52 + (fonteGras.Height), 265, fonteGras.Height), rightToLeft);

                    TotalCommissionGroupeParFacture(graph, ligne, fonteGras, miniBoldFont, brosseText, rightToLeft, ev, brossegris);
                    return;
                }
            }
        }

        /// <summary>
        /// Draws the totals block for the seller in idVendeur, starting one font height under
        /// ligne. Because ligne is a copy, the caller's position is unchanged. Every aggregate uses
        /// the same row filter: a non-team row of this seller, any row whose IdEquipeVendeur equals
        /// this id, or a team row of this seller with IdEquipeVendeur 0. An id that also appears as
        /// an IdEquipeVendeur therefore pulls in those rows too.
        /// </summary>
        private void TotalCommission(Graphics graph, int ligne, Font font, Font miniBoldFont, SolidBrush brush, StringFormat rightToLeft, PrintPageEventArgs ev, SolidBrush grayBrush)
        {
            Pen p = new Pen(Color.Black);

            ligne += font.Height;
            graph.DrawLine(p, 20, ligne, ev.PageBounds.Width - 30, ligne);
            ligne += font.Height;

            graph.DrawString("GRAND TOTAL", miniBoldFont, brush, new Rectangle(20, ligne, 200, miniBoldFont.Height));
            // Grand totals of cost and sale over the filtered rows; each figure is summed again
            // from lstCommissions.
            graph.DrawString(
                lstCommissions.FindAll(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                    (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                        c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)))).Sum(c => c.Cout).ToString("C"),
                miniBoldFont, brush, new Rectangle(440, ligne, 100, miniBoldFont.Height), rightToLeft);
            graph.DrawString(
                lstCommissions.FindAll(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                    (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                        c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)))).Sum(c => c.Vente).ToString("C"),
                miniBoldFont, brush, new Rectangle(540, ligne, 100, miniBoldFont.Height), rightToLeft);

            // ecart is total sale minus total cost, and enPourcent is that margin as a percent of
            // total sale. A sale of 10000 and a cost of 7000 give 3000 and 30.00%.
            float ecart = lstCommissions.FindAll(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                    c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)))).Sum(c => c.Vente) -
            lstCommissions.FindAll(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                    c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)))).Sum(c => c.Cout);

            var enPourcent = ecart * 100 / lstCommissions.FindAll(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                    c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)))).Sum(c => c.Vente);

            graph.DrawString(ecart.ToString("C"), miniBoldFont, brush, new Rectangle(630, ligne, 100, miniBoldFont.Height), rightToLeft);
            graph.DrawString(enPourcent.ToString("F") + "%", miniBoldFont, brush, new Rectangle(715, ligne, 80, miniBoldFont.Height), rightToLeft);

            ligne += (2 * font.Height);

            // The stored rate is a percentage and becomes a fraction here, so 5 becomes 0.05. It
            // is multiplied by 100 again for display.
            float taux = (float)(Singleton.GetInstance.GetDatabase.GetUsager.GetTauxParUsager(idVendeur) / 100d);

            graph.DrawString("Taux de commission/Commission rate", miniBoldFont, brush, new Rectangle(20, ligne, 200, miniBoldFont.Height));	
            graph.DrawString(((taux) * 100).ToString("F") + "%", miniBoldFont, brush, new Rectangle(355, ligne, 100, miniBoldFont.Height), rightToLeft);

            ligne += miniBoldFont.Height;

            // ligneEx keeps the row of the general commissions-paid line. The TOTAL PAID amount is
            // known only after the exception categories are processed, so its box is drawn later
            // on this same row, further right.
            int ligneEx = ligne;
            graph.DrawString("Total des commissions versées/Total commissions paid", miniBoldFont, brush, new Rectangle(20, ligne, 300, miniBoldFont.Height));

            // lstEx maps a category id to its exception rate as a fraction; the rate is shown
            // times 100 and multiplied directly into the amount paid. These categories are removed
            // from the general base and paid at their own rate.
            SortedList<int, float> lstEx = Entites.Usager.GetLstExceptionCommissionParUsager(idVendeur);
            List<Commissions> lstCommissionParVendeur = GetLstCommissionParVendeur(idVendeur);
            float totalSousCatPaye = 0;
            float totalPaye = 0;
            // The first pass only sums the base of every exception category into totalSousCatPaye.
            // CommissionAppliqueSur of the first matching row decides the base for the whole
            // seller: 0 means sales, any other value means sale minus cost. If no row matches, ?.
            // yields null, the comparison with 0 is false, and the margin branch is taken.
            foreach (int idCategorie in lstEx.Keys)
            {
                string codeCategorie = Categorie.GetCodeParIdCategorie(idCategorie);
                if (lstCommissionParVendeur.Find(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                    (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                        c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0))))?.CommissionAppliqueSur == 0)
                    totalSousCatPaye += lstCommissionParVendeur.FindAll(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                    (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                        c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0))) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente);
                else
                    totalSousCatPaye += lstCommissionParVendeur.FindAll(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                    (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                        c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0))) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente) - 
                        lstCommissionParVendeur.FindAll(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                    (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                        c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0))) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Cout);
            }

            // reste is the base for the general rate. It is the filtered total, as sales or as
            // margin by the same CommissionAppliqueSur rule, less the exception categories' base.
            // In mode 0, sales of 10000 with 2000 in an exception category give reste 8000, and
            // 400 paid at 5%.
            float reste = 0;
            if (lstCommissions.Count > 0)
            {
                // Find is dereferenced here without ?., so when no row matches the seller the
                // exception is swallowed. reste then stays 0 and the general commission prints as
                // 0.
                try
                {
                    if (lstCommissions.Find(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                        (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                            c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)))).CommissionAppliqueSur == 0)
                        reste = lstCommissions.FindAll(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                        (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                            c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)))).Sum(c => c.Vente) - totalSousCatPaye;
                    else
                        reste = lstCommissions.FindAll(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                        (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                            c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)))).Sum(c => c.Vente) - 
                            lstCommissions.FindAll(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                        (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                            c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)))).Sum(c => c.Cout) - totalSousCatPaye;
                }
                catch (Exception)
                {

                }
            }
            // totalPaye starts with the general commission, and each category's commission is
            // added to it below.
            totalPaye += reste * taux;
            graph.DrawString((reste * taux).ToString("C"), miniBoldFont, brush,
                    new Rectangle(355, ligne, 100, miniBoldFont.Height), rightToLeft);
            ligne += miniBoldFont.Height;
            
            // The second pass prints one block per exception category, in ascending category id
            // order from the SortedList. Each block shows the category description, its rate, and
            // the commission on that category's own base, recomputed from zero.
            foreach (int idCategorie in lstEx.Keys)
            {
                totalSousCatPaye = 0;
                ligne += miniBoldFont.Height;
                string codeCategorie = Categorie.GetCodeParIdCategorie(idCategorie);
                // The first element returned by GetDescParIdCat serves as the category label.
                graph.DrawString("Taux/Rate " + Categorie.GetDescParIdCat(idCategorie)[0] + "", miniBoldFont, brush, new Rectangle(20, ligne, 300, miniBoldFont.Height));
                graph.DrawString((lstEx[idCategorie] * 100).ToString("F") + "%", miniBoldFont, brush,
                                new Rectangle(355, ligne, 100, miniBoldFont.Height), rightToLeft);
                if (lstCommissionParVendeur.Find(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                    (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                        c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0))))?.CommissionAppliqueSur == 0)
                    totalSousCatPaye += lstCommissionParVendeur.FindAll(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                        (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                            c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0))) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente);
                else
                    totalSousCatPaye += lstCommissionParVendeur.FindAll(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                        (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                            c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0))) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Vente) -
                            lstCommissionParVendeur.FindAll(c => ((!c.EstEquipe && c.IdVendeur == idVendeur) ||
                        (c.IdEquipeVendeur == idVendeur || (c.EstEquipe &&
                            c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0))) && c.Categorie.Equals(codeCategorie)).Sum(c => c.Cout);
                ligne += miniBoldFont.Height;
                graph.DrawString("Total des commissions versées/Total commissions paid", miniBoldFont, brush, new Rectangle(20, ligne, 300, miniBoldFont.Height));
                graph.DrawString((totalSousCatPaye * lstEx[idCategorie]).ToString("C"), miniBoldFont, brush,
                        new Rectangle(355, ligne, 100, miniBoldFont.Height), rightToLeft);
                // Continuing the example, 2000 at a rate of 0.03 adds 60, for a total paid of 460.
                totalPaye += (totalSousCatPaye * lstEx[idCategorie]);
            }

            // The grey TOTAL PAID box is drawn last, back on row ligneEx. By then totalPaye holds
            // the general commission plus every category commission.
            graph.FillRectangle(grayBrush, new Rectangle(470, ligneEx, 175, miniBoldFont.Height));
            graph.DrawString("TOTAL VERSÉ/TOTAL PAID",
                miniBoldFont, brush, new Rectangle(480, ligneEx, 200, miniBoldFont.Height));
            graph.DrawString(totalPaye.ToString("C"), miniBoldFont, brush,
            new Rectangle(630, ligneEx, 100, miniBoldFont.Height), rightToLeft);
        }
        #endregion
    }
}
