/*
 * Prints supplier purchases per product as PrintDocument pages, showing either the purchase total
 * or the transport provision depending on isProvisionTransport. DetailAchatsParProduit lists each
 * supplier's amount for the period and its share of the grand total.
 * DetailAchatsParProduitComparatif shows the same period beside the same dates one year earlier,
 * with a variation column. Both compute their grand totals once, then resume on each page event
 * from the shared fields compteur (product index) and compteur2 (row index within that product).
 * The Entete methods draw the banner with the period and the column titles, in French or English.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using Font = System.Drawing.Font;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX;

public partial class ImpRapport : System.Drawing.Printing.PrintDocument
{
    /// <summary>
    /// Prints as many product blocks as fit on one page, with current-period columns on the left
    /// half and previous-year columns on the right half; the print loop keeps calling it while
    /// HasMorePages is set.
    /// </summary>
    private void DetailAchatsParProduitComparatif(System.Drawing.Printing.PrintPageEventArgs ev)
    {
        Graphics g = ev.Graphics;// Obtenir les propriétés graphiques de la page
        Font fontStandard = new Font("Times New Roman", 9);// Formatage du texte
        Font fontTitre = new Font("Times New Roman", 12, FontStyle.Bold);
        Font fontText = new Font("Times New Roman", 9, FontStyle.Bold);
        System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Color.Black);
        System.Drawing.SolidBrush brushGrey = new System.Drawing.SolidBrush(Color.LightGray);
        basDePage -= 50;// Hauteur en position Y de la page (-50 pour impression semi auto)

        System.Drawing.StringFormat format = new System.Drawing.StringFormat();
        format.Alignment = StringAlignment.Center;

        System.Drawing.StringFormat formatRight = new System.Drawing.StringFormat();
        formatRight.Alignment = StringAlignment.Far;

        int ligne = fontStandard.Height;// Le multiplicateur d'interligne

        // Replaces the value set just above, so detail rows start 12 line heights down and leave
        // room for the header band.
        ligne = fontStandard.Height * 12;

        List<Produit> lstProduits = new List<Produit>();
        // The product list is rebuilt on every page call, so its order must stay stable between
        // calls or compteur would point to a different product on the next page.
        if (lstIdProduits.Count == 0)
            lstProduits = Singleton.GetInstance.GetDatabase.GetProduit.getLstProduitsActifsCommandes();
        else
        {
            foreach (int idProd in lstIdProduits)
            {
                lstProduits.Add(Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idProd, null, null, true, 0, null, null));
            }
        }

        // totalTotal and totalTotalAnterieure accumulate with +=, so without this flag every page
        // call would add the sums again and inflate every percentage.
        if (!totalDejaCalcule)
        {
            foreach (Produit p in lstProduits)
            {
                // The field summed here must match the one shown per row and per product below, or
                // the percentages would not add up against the grand total.
                if (!isProvisionTransport)
                {
                    totalTotal += ImpRapport.AchatParProduit.getAchatParProduit(idSucc, idFournisseur, idCategorie, dateDebut, dateFin, p.id).Sum(x => x.total);
                    // AddYears(-1) moves both bounds back one year; a bound on February 29 becomes
                    // February 28.
                    totalTotalAnterieure += ImpRapport.AchatParProduit.getAchatParProduit(idSucc, idFournisseur, idCategorie, dateDebut.AddYears(-1), dateFin.AddYears(-1), p.id).Sum(x => x.total);
                }
                else
                {
                    totalTotal += ImpRapport.AchatParProduit.getAchatParProduit(idSucc, idFournisseur, idCategorie, dateDebut, dateFin, p.id).Sum(x => x.provisionTransport);
                    totalTotalAnterieure += ImpRapport.AchatParProduit.getAchatParProduit(idSucc, idFournisseur, idCategorie, dateDebut.AddYears(-1), dateFin.AddYears(-1), p.id).Sum(x => x.provisionTransport);

                }
            }
            totalDejaCalcule = true;
        }

        while (!ev.HasMorePages)
        {
            if (!(compteur < lstProduits.Count)) { return; }
            Produit prod = lstProduits[compteur];
            List<AchatParProduit> lstAchats = new List<AchatParProduit>();
            lstAchats = AchatParProduit.getAchatParProduit(idSucc, idFournisseur, idCategorie, dateDebut, dateFin, prod.id);

            List<AchatParProduit> lstAchatsAnt = new List<AchatParProduit>();
            lstAchatsAnt = AchatParProduit.getAchatParProduit(idSucc, idFournisseur, idCategorie, dateDebut.AddYears(-1), dateFin.AddYears(-1), prod.id);

            //regroupe et trie les fournisseurs de vente ET d'achat par fournisseur
            List<int> lstIdFournComparatif = new List<int>();
            // Gives suppliers found in either period, ordered by name, with each id once, so a
            // supplier that bought in only one of the two years still gets a row.
            lstIdFournComparatif = lstAchats.Union(lstAchatsAnt).OrderBy(x => x.nom).Select(x => x.idFourn).Distinct().ToList();

            // The product title is drawn twice, once above each half. It is drawn again at the top
            // of a continuation page when a product is split.
            if (lstAchats.Count != 0 || lstAchatsAnt.Count != 0)
            {
                ligne += fontStandard.Height * 2;
                g.DrawString(prod.Description + " (" + prod.numero + ")", fontTitre, brush, new Rectangle(15, ligne, 450, fontTitre.Height));
                g.DrawString(prod.Description + " (" + prod.numero + ")", fontTitre, brush, new Rectangle(600, ligne, 450, fontTitre.Height));
                ligne += fontStandard.Height * 2;
            }

            bool allRowsPrinted = true;
            // Starts at compteur2 so a product that ran past the previous page resumes at its
            // first unprinted supplier.
            for (int i = compteur2; i < lstIdFournComparatif.Count; i++)
            {
                decimal? tot = 0;
                decimal? totAnnt = 0;
                // A supplier with no current-period row keeps tot at 0, and only the first
                // matching row's amount is used.
                if ((lstAchats.Where(x=>x.idFourn == lstIdFournComparatif[i]).FirstOrDefault() ) != null)
                {
                    if (!isProvisionTransport)
                        tot = lstAchats.Where(x => x.idFourn == lstIdFournComparatif[i]).First().total;
                    else
                        tot = lstAchats.Where(x => x.idFourn == lstIdFournComparatif[i]).First().provisionTransport;
                }
                if (lstAchatsAnt.Where(x => x.idFourn == lstIdFournComparatif[i]).FirstOrDefault() != null) { 
                    if (!isProvisionTransport)
                        totAnnt = lstAchatsAnt.Where(x => x.idFourn == lstIdFournComparatif[i]).First().total;
                    else
                        totAnnt = lstAchatsAnt.Where(x => x.idFourn == lstIdFournComparatif[i]).First().provisionTransport;
                }

                decimal perc = 0;
                decimal percAnt = 0;
                if (this.totalTotal != 0)
                {
                    // Share of this supplier in the period grand total, e.g. tot 250 against
                    // totalTotal 1000 gives 25.00; a zero grand total leaves 0.
                    perc = (decimal)tot / this.totalTotal * 100;
                }
                if (this.totalTotalAnterieure != 0)
                {
                    percAnt = (decimal)totAnnt / this.totalTotalAnterieure * 100;
                }

                // Grey bands follow the supplier index i, not the page row, so the striping
                // continues unbroken across a page break.
                if (i % 2 != 0)
                {
                    g.FillRectangle(brushGrey, new Rectangle(45, ligne, 375, fontStandard.Height));
                }


                // One database lookup per row; a supplier that is not found prints an empty name
                // while its amounts are still shown.
                Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(lstIdFournComparatif[i], false, null, null);
                g.DrawString(fourn != null ? fourn.Nom : string.Empty, fontStandard, brush, new Rectangle(50, ligne, 350, fontStandard.Height));
                g.DrawString(tot.Value.ToString("C2"), fontStandard, brush, new Rectangle(100, ligne, 200, fontStandard.Height), formatRight);
                g.DrawString(perc.ToString("F") + "%", fontStandard, brush, new Rectangle(315, ligne, 100, fontStandard.Height), formatRight);
                // Variation against last year, e.g. tot 120 and totAnnt 100 give 20.00, and tot 80
                // gives -20.00 in red; a zero previous amount prints N/A instead of dividing by
                // zero.
                if (totAnnt != 0)
                {
                    decimal diff = 0;
                    diff = ((decimal)tot - (decimal)totAnnt) / (decimal)totAnnt * 100;
                    if (diff < 0)
                        g.DrawString(diff.ToString("F") + "%", fontStandard, new SolidBrush(Color.Red), new Rectangle(450, ligne, 100, fontStandard.Height), formatRight);
                    else
                        g.DrawString(diff.ToString("F") + "%", fontStandard, brush, new Rectangle(450, ligne, 100, fontStandard.Height), formatRight);
                }
                else
                {
                    g.DrawString("N/A", fontStandard, brush, new Rectangle(450, ligne, 100, fontStandard.Height), formatRight);
                }

                if (i % 2 != 0)
                    g.FillRectangle(brushGrey, new Rectangle(635, ligne, 375, fontStandard.Height));
                g.DrawString(fourn != null ? fourn.Nom : string.Empty, fontStandard, brush, new Rectangle(640, ligne, 350, fontStandard.Height));
                // Shows 0.00 in currency format when the supplier had no purchases in the previous
                // year.
                g.DrawString(totAnnt.Value.ToString("C2"), fontStandard, brush, new Rectangle(690, ligne, 200, fontStandard.Height), formatRight);
                g.DrawString(percAnt.ToString("F") + "%", fontStandard, brush, new Rectangle(905, ligne, 100, fontStandard.Height), formatRight);
                ligne += fontStandard.Height;

                // The last row of a product is always printed even past basDePage, so the product
                // subtotal below stays on the same page as its last row.
                if (ligne >= basDePage && i != lstIdFournComparatif.Count - 1)
                {
                    this.compteur2 = i + 1;
                    allRowsPrinted = false;
                    break;
                }
            }
            // The subtotal and the move to the next product happen only once every supplier row of
            // the current product has been printed.
            if (allRowsPrinted) {
                if (lstAchats.Count != 0 || lstAchatsAnt.Count != 0)
                {
                    ligne += fontStandard.Height;
                    decimal totalTotalProd;
                    if (!isProvisionTransport)
                        totalTotalProd = lstAchats.Select(x => x.total).Sum();
                    else
                        totalTotalProd = lstAchats.Select(x => x.provisionTransport).Sum();
                    // The rectangle ends at x=300 with right alignment, the same right edge as the
                    // supplier amounts at 100+200.
                    g.DrawString(totalTotalProd.ToString("C2"), fontText, brush, new Rectangle(100, ligne, 200, fontStandard.Height), formatRight);
                    // A zero grand total prints 0.00% instead of dividing by zero.
                    if (this.totalTotal != 0)
                    {
                        g.DrawString((totalTotalProd / this.totalTotal * 100).ToString("F") + "%", fontText, brush, new Rectangle(315, ligne, 100, fontText.Height), formatRight);
                    }
                    else
                    {
                        g.DrawString(0.ToString("F") + "%", fontText, brush, new Rectangle(315, ligne, 100, fontText.Height), formatRight);
                    }
                    decimal totalTotalProdAnt;
                    if (!isProvisionTransport)
                        totalTotalProdAnt = lstAchatsAnt.Select(x => x.total).Sum();
                    else
                        totalTotalProdAnt = lstAchatsAnt.Select(x => x.provisionTransport).Sum();
                    g.DrawString(totalTotalProdAnt.ToString("C2"), fontText, brush, new Rectangle(690, ligne, 200, fontStandard.Height), formatRight);
                    if (this.totalTotalAnterieure != 0)
                    {
                        g.DrawString((totalTotalProdAnt / this.totalTotalAnterieure * 100).ToString("F") + "%", fontText, brush, new Rectangle(905, ligne, 100, fontText.Height), formatRight);
                    }
                    else
                    {
                        g.DrawString(0.ToString("F") + "%", fontText, brush, new Rectangle(905, ligne, 100, fontText.Height), formatRight);
                    }
                    // Same variation rule as for the rows: e.g. 900 now against 1200 before gives
                    // -25.00 in red, and 0 before gives N/A.
                    if (totalTotalProdAnt != 0)
                    {
                        decimal diff = 0;
                        diff = (totalTotalProd - totalTotalProdAnt) / totalTotalProdAnt * 100;
                        if (diff < 0)
                            g.DrawString(diff.ToString("F") + "%", fontText, new SolidBrush(Color.Red), new Rectangle(450, ligne, 100, fontText.Height), formatRight);
                        else
                            g.DrawString(diff.ToString("F") + "%", fontText, brush, new Rectangle(450, ligne, 100, fontText.Height), formatRight);
                    }
                    else
                    {
                        g.DrawString("N/A", fontText, brush, new Rectangle(450, ligne, 100, fontText.Height), formatRight);
                    }
                    ligne += fontStandard.Height * 2;
                }
                // compteur2 is reset so the next product starts at its first supplier.
                this.compteur++;//passe produit suivant
                compteur2 = 0;
            }

            // Reached on the page where the last product finishes; the next loop pass returns, so
            // the grand total is drawn only once.
            if (compteur == lstProduits.Count)
            {
                ligne += fontStandard.Height;
                g.DrawString("GRAND TOTAL: ", fontTitre, brush, new Rectangle(15, ligne, 150, fontTitre.Height));
                // The rectangles 0..300 and 590..890 right-align the totals with the amount
                // columns that end at 300 and at 690+200.
                g.DrawString(totalTotal.ToString("C2"), fontTitre, brush, new Rectangle(0, ligne, 300, fontTitre.Height), formatRight);
                g.DrawString(totalTotalAnterieure.ToString("C2"), fontTitre, brush, new Rectangle(590, ligne, 300, fontTitre.Height), formatRight);
                if (totalTotalAnterieure != 0)
                {
                    decimal diff = 0;
                    diff = (totalTotal - totalTotalAnterieure) / totalTotalAnterieure * 100;
                    if (diff < 0)
                        g.DrawString(diff.ToString("F") + "%", fontTitre, new SolidBrush(Color.Red), new Rectangle(450, ligne, 100, fontTitre.Height), formatRight);
                    else
                        g.DrawString(diff.ToString("F") + "%", fontTitre, brush, new Rectangle(450, ligne, 100, fontTitre.Height), formatRight);

                }
                else
                {
                    g.DrawString("N/A", fontTitre, brush, new Rectangle(450, ligne, 100, fontTitre.Height), formatRight);
                }
            }
            // compteur < Count is still true when a product was cut mid-list, so the page
            // continues; after the final product no further page is asked for.
            if (ligne >= basDePage && compteur < lstProduits.Count)
            {
                ev.HasMorePages = true;
            }

        }
    }

    /// <summary>
    /// Draws a steel-blue band 8 line heights down (11 pt font) with white text: the period centred
    /// across the page, plus the supplier, amount and global percent titles on the same line.
    /// </summary>
    private void EnteteAchatsParProduit(System.Drawing.Printing.PrintPageEventArgs ev)
    {
        Graphics g = ev.Graphics;

        Font FontStandart = new Font("Times New Roman", 11);
        Font FontMoindre = new Font("Times New Roman", 7, FontStyle.Italic);
        System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Color.Black);

        System.Drawing.StringFormat format = new System.Drawing.StringFormat();
        format.Alignment = StringAlignment.Center;

        int ligne = FontStandart.Height * 8;
        g.FillRectangle(new SolidBrush(Color.SteelBlue), new Rectangle(50, ligne - 10, 745, FontStandart.Height + 20));
        string[] entete = { "PERIOD FROM ", " TO " };
        if (!Langue.IsAnglais())
            entete = new string[] { "PÉRIODE DU ", " AU " };
        // The date order follows the language: e.g. the 5th of March prints as 03/05/yyyy in
        // English and 05-03-yyyy in French.
        string dateFormat = "MM/dd/yyyy";
        if (!Langue.IsAnglais()) dateFormat = "dd-MM-yyyy";
        g.DrawString(entete[0] + dateDebut.ToString(dateFormat) + entete[1] + dateFin.ToString(dateFormat), FontStandart, new SolidBrush(Color.White), new Rectangle(5, ligne, ev.PageBounds.Width - 45, FontStandart.Height), format);

        if (!Langue.IsAnglais())
            g.DrawString("FOURNISSEUR", FontStandart, new SolidBrush(Color.White), new Rectangle(90, ligne, 120, FontStandart.Height));
        else
            g.DrawString("SUPPLIER", FontStandart, new SolidBrush(Color.White), new Rectangle(90, ligne, 120, FontStandart.Height));
        // The amount title is TOTAL or PROVISION, matching the field that the detail methods sum.
        if (!isProvisionTransport)
            g.DrawString("TOTAL", FontStandart, new SolidBrush(Color.White), new Rectangle(600, ligne, 100, FontStandart.Height));
        else
            g.DrawString("PROVISION", FontStandart, new SolidBrush(Color.White), new Rectangle(570, ligne, 100, FontStandart.Height));
        if (!Langue.IsAnglais())
            g.DrawString("% GLOBAL", FontStandart, new SolidBrush(Color.White), new Rectangle(675, ligne, 100, FontStandart.Height));
        else
            g.DrawString("GLOBAL %", FontStandart, new SolidBrush(Color.White), new Rectangle(675, ligne, 100, FontStandart.Height));
    }

    /// <summary>
    /// Single-period version: one row per entry returned by getAchatParProduit, with its amount and
    /// its share of the grand total, paged the same way as the comparative report.
    /// </summary>
    private void DetailAchatsParProduit(System.Drawing.Printing.PrintPageEventArgs ev)
    {
        Graphics g = ev.Graphics;// Obtenir les propriétés graphiques de la page
        Font fontStandard = new Font("Times New Roman", 11);// Formatage du texte
        Font fontTitre = new Font("Times New Roman", 13, FontStyle.Bold);
        Font fontText = new Font("Times New Roman", 11, FontStyle.Bold);
        System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Color.Black);
        System.Drawing.SolidBrush brushGrey = new System.Drawing.SolidBrush(Color.LightGray);
        basDePage -= 50;// Hauteur en position Y de la page (-50 pour impression semi auto)

        System.Drawing.StringFormat format = new System.Drawing.StringFormat();
        format.Alignment = StringAlignment.Center;

        System.Drawing.StringFormat formatRight = new System.Drawing.StringFormat();
        formatRight.Alignment = StringAlignment.Far;

        int ligne = fontStandard.Height;// Le multiplicateur d'interligne

        // Starts 11 line heights down with the larger 11 pt font, below the header band.
        ligne = fontStandard.Height * 11;

        List<Produit> lstProduits = new List<Produit>();
        if (lstIdProduits.Count == 0)
            lstProduits = Singleton.GetInstance.GetDatabase.GetProduit.getLstProduitsActifsCommandes();
        else
        {
            foreach (int idProd in lstIdProduits)
            {
                lstProduits.Add(Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idProd, null, null, true, 0, null, null));
            }
        }

        // Only the current-period total is needed here, and the flag again keeps later page calls
        // from adding it again.
        if (!totalDejaCalcule)
        {
            foreach (Produit p in lstProduits)
            {
                if (!isProvisionTransport)
                    totalTotal += ImpRapport.AchatParProduit.getAchatParProduit(idSucc, idFournisseur, idCategorie, dateDebut, dateFin, p.id).Sum(x => x.total);
                else
                    totalTotal += ImpRapport.AchatParProduit.getAchatParProduit(idSucc, idFournisseur, idCategorie, dateDebut, dateFin, p.id).Sum(x => x.provisionTransport);
            }

            totalDejaCalcule = true;
        }

        while (!ev.HasMorePages)
        {
            if (!(compteur < lstProduits.Count)) { return; }
            Produit prod = lstProduits[compteur];
            List<AchatParProduit> lstVentes = new List<AchatParProduit>();
            lstVentes = AchatParProduit.getAchatParProduit(idSucc, idFournisseur, idCategorie, dateDebut, dateFin, prod.id);

            if (lstVentes.Count != 0)
            {
                g.DrawString(prod.Description + " (" + prod.numero + ")", fontTitre, brush, new Rectangle(50, ligne, ev.PageBounds.Width, fontTitre.Height));
                ligne += fontStandard.Height * 2;
            }

            bool allRowsPrinted = true;
            // Rows are printed in the order getAchatParProduit returns them, one row per entry,
            // with no grouping by supplier.
            for (int i = compteur2; i < lstVentes.Count; i++)
            {
                if (i % 2 != 0)
                {
                    g.FillRectangle(brushGrey, new Rectangle(85, ligne, 680, fontStandard.Height));
                }

                decimal perc = 0;
                // A zero grand total leaves the share at 0 instead of dividing by zero; e.g. 75
                // out of 300 gives 25.00.
                if (totalTotal != 0)
                {
                    if (!isProvisionTransport)
                        perc = lstVentes[i].total / totalTotal * 100;
                    else
                        perc = lstVentes[i].provisionTransport / totalTotal * 100;
                }
                Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(lstVentes[i].idFourn, false, null, null);
                g.DrawString(fourn != null ? fourn.Nom : string.Empty, fontStandard, brush, new Rectangle(90, ligne, 500, fontStandard.Height));
                if (!isProvisionTransport)
                    g.DrawString(lstVentes[i].total.ToString("C2"), fontStandard, brush, new Rectangle(150, ligne, 500, fontStandard.Height), formatRight);
                else
                    g.DrawString(lstVentes[i].provisionTransport.ToString("C2"), fontStandard, brush, new Rectangle(150, ligne, 500, fontStandard.Height), formatRight);
                g.DrawString(perc.ToString("F") + "%", fontStandard, brush, new Rectangle(660, ligne, 100, fontStandard.Height), formatRight);
                ligne += fontStandard.Height;

                // As in the comparative version, the last row of a product is printed even past
                // basDePage, so its subtotal follows on the same page.
                if (ligne >= basDePage && i != lstVentes.Count - 1)
                {
                    this.compteur2 = i + 1;
                    allRowsPrinted = false;
                    break;
                }
            }
            if (allRowsPrinted) {
                if (lstVentes.Count != 0)
                {
                    decimal totalTotalProd;
                    if (!isProvisionTransport)
                        totalTotalProd = lstVentes.Select(x => x.total).Sum();
                    else
                        totalTotalProd = lstVentes.Select(x => x.provisionTransport).Sum();
                    // The product's share of the grand total, e.g. 450 out of 1800 gives 25.00; it
                    // stays 0 when the grand total is 0.
                    decimal percTotalTotalProd = 0;
                    if (totalTotal != 0)
                    {
                        percTotalTotalProd = totalTotalProd / totalTotal * 100;
                    }
                    ligne += fontStandard.Height;
                    g.DrawString(totalTotalProd.ToString("C2"), fontText, brush, new Rectangle(150, ligne, 500, fontText.Height), formatRight);
                    g.DrawString(percTotalTotalProd.ToString("F") + "%", fontText, brush, new Rectangle(660, ligne, 100, fontText.Height), formatRight);
                    ligne += fontStandard.Height * 2;
                }
                this.compteur++;//passe produit suivant
                compteur2 = 0;
            }
            
            // The grand total sits right under the last subtotal, and its share is printed as a
            // fixed 100.00%.
            if (compteur == lstProduits.Count)
            {
                g.DrawString("GRAND TOTAL: ", fontTitre, brush, new Rectangle(50, ligne, 150, fontTitre.Height));
                g.DrawString(totalTotal.ToString("C2"), fontTitre, brush, new Rectangle(150, ligne, 500, fontTitre.Height), formatRight);
                g.DrawString(100.ToString("F") + "%", fontTitre, brush, new Rectangle(660, ligne, 100, fontTitre.Height), formatRight);
            }
            // HasMorePages is set only while products remain, which ends the while loop and lets
            // the print loop call this method again for the next page.
            if (ligne >= basDePage && compteur < lstProduits.Count)
            {
                ev.HasMorePages = true;
            }

        }
    }
    /// <summary>
    /// Draws the same steel-blue band with white category, provision, accounted and difference
    /// titles; the period is drawn in black three line heights below the band instead of inside it.
    /// </summary>
    private void EnteteProvisionParFourn(System.Drawing.Printing.PrintPageEventArgs ev)
    {
        Graphics g = ev.Graphics;

        Font FontStandart = new Font("Times New Roman", 11);
        Font FontMoindre = new Font("Times New Roman", 7, FontStyle.Italic);
        System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Color.Black);

        System.Drawing.StringFormat format = new System.Drawing.StringFormat();
        format.Alignment = StringAlignment.Center;

        int ligne = FontStandart.Height * 8;
        g.FillRectangle(new SolidBrush(Color.SteelBlue), new Rectangle(50, ligne - 10, 745, FontStandart.Height + 20));
        string[] entete = { "PERIOD FROM ", " TO " };
        if (!Langue.IsAnglais())
            entete = new string[] { "PÉRIODE DU ", " AU " };
        string dateFormat = "MM/dd/yyyy";
        if (!Langue.IsAnglais()) dateFormat = "dd-MM-yyyy";
        g.DrawString(entete[0] + dateDebut.ToString(dateFormat) + entete[1] + dateFin.ToString(dateFormat), FontStandart, brush, new Rectangle(5, ligne + FontStandart.Height * 3, ev.PageBounds.Width - 45, FontStandart.Height), format);


        if (!Langue.IsAnglais())
            g.DrawString("CATÉGORIE", FontStandart, new SolidBrush(Color.White), new Rectangle(90, ligne, 120, FontStandart.Height));
        else
            g.DrawString("CATEGORY", FontStandart, new SolidBrush(Color.White), new Rectangle(90, ligne, 120, FontStandart.Height));


        g.DrawString("PROVISION", FontStandart, new SolidBrush(Color.White), new Rectangle(370, ligne, 100, FontStandart.Height));

        if (!Langue.IsAnglais())
            g.DrawString("COMPTABILISÉ", FontStandart, new SolidBrush(Color.White), new Rectangle(500, ligne, 150, FontStandart.Height));
        else
            g.DrawString("ACCOUNTED", FontStandart, new SolidBrush(Color.White), new Rectangle(500, ligne, 150, FontStandart.Height));
        if (!Langue.IsAnglais())
            g.DrawString("DIFFÉRENCE (%)", FontStandart, new SolidBrush(Color.White), new Rectangle(650, ligne, 150, FontStandart.Height));
        else
            g.DrawString("DIFFERENCE (%)", FontStandart, new SolidBrush(Color.White), new Rectangle(650, ligne, 150, FontStandart.Height));
    }
}
