/*
 * Draws the body rows of several paged reports onto a PrintDocument page: amounts updated by
 * period, supplier transport agreements, invoice history and products to order. Each method is
 * called once per printed page and resumes from the shared field compteur, which counts the items
 * already handled across calls. A method requests another page by setting ev.HasMorePages to true
 * once the vertical position passes a limit. The header methods draw bilingual column titles at
 * fixed x positions that the matching detail methods reuse. The period report also accumulates
 * running totals in fields, so those totals carry over from one page to the next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.Entites.Compte;
using System.ComponentModel;
using static RENSATIX.Entites.GroupTaxes;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        /// <summary>
        /// Rapport décrivant les modifications de CALCUL de montant
        /// 
        /// Le montant peut etre modifié :
        /// 
        ///     *Changement de taxe sur une ventes
        ///     *Changement de produit sur une vente
        ///     
        /// 
        /// </summary>
        /// <param name="ev"></param>
        /// <returns></returns>
        private int DetailMAJVentes(PrintPageEventArgs ev)
        {
            // Starts at y 145, or at 160 in the detailed format. dispColonneur is the number of
            // font lines kept free above the 1000 cut-off before the loop stops filling the page.
            Graphics g = ev.Graphics;
            Font font = new Font("Times New Roman", 9);
            Font fontGras = new Font("Times New Roman", 9, FontStyle.Bold);
            SolidBrush solid = new SolidBrush(Color.Black);
            SolidBrush fondGris = new SolidBrush(Color.LightGray);
            Pen point = new Pen(Color.Black);
            int position = 145;
            string texte = "";
            int largeur;
            int dispColonneur = 2;
            if (formatRapport == FormatDeRapport.Detaille)
            {
                position = 160;
                dispColonneur = 3;

            }

            // The list is re-sorted on every page, and compteur indexes into this sorted copy.
            // OrderBy is a stable sort, so when CeRapport is unchanged, each page resumes at the
            // same record that the previous page stopped before.
            List<MAJRapport> lstRapport = CeRapport.OrderBy(x => x.Periode).ToList();

            // These account numbers are left out of grandTotalVente only. They still count in
            // totalMontant and in the totals for each account.
            List<String> lstAexclure = GroupeTaxeTaxe.GetLstNumCompteVente();

            int cmpteur = lstRapport.Count;
            if (cmpteur > 0)
            {
                // The loop starts at compteur, the record after the last one printed on the
                // previous page. The count cmpteur is fixed for this call.
                for (int index = compteur ; index < cmpteur; index++)
                {

                    // Records with a period of 0 or less are not printed or totalled, but compteur
                    // still moves past them. Because the list is sorted by period, any such
                    // records come first.
                    if (lstRapport[index].Periode > 0)
                    {

                        // periodeEnCours is a field, so a period that began on the previous page
                        // is not treated as new when its records continue on this page.
                        if (lstRapport[index].Periode != periodeEnCours)
                        {

                            var periodePrecedente = periodeEnCours;
                            periodeEnCours = lstRapport[index].Periode;

                            // The previous period is closed only if one was already open.
                            if (periodePrecedente != 0)
                            {

                                // Closes the previous period. Each account with a nonzero amount
                                // in slot 0 of its array gets a line with its description, its
                                // number and the amount aligned to the right at x 600, and slot 0
                                // is then reset to zero for the next period. Slot 1 is left alone
                                // because it holds the total for the whole report.
                                foreach (string keySync in lstCompteEtTotal.Keys)
                                {
                                    if ((decimal)lstCompteEtTotal[keySync].GetValue(0) != 0)
                                    {
                                        position += font.Height;

                                        texte = Compte.GetDescriptionParNumero(keySync);
                                        g.DrawString(texte, font, solid, new Rectangle(10, position, 200, font.Height));

                                        texte = keySync;
                                        g.DrawString(texte, font, solid, new Rectangle(200, position, 200, font.Height));

                                        texte = Convert.ToDecimal(lstCompteEtTotal[keySync].GetValue(0)).ToString("C");
                                        // largeurTexte gives the text width. Placing the rectangle
                                        // at 600 minus that width aligns the amount's right edge
                                        // at x 600. For example, a 40-unit-wide amount is drawn
                                        // from x 560.
                                        largeur = largeurTexte(texte, font, ev.Graphics);
                                        g.DrawString(texte, font, solid, new Rectangle(600 - largeur, position, largeur, font.Height));
                                        position += font.Height;
                                        lstCompteEtTotal[keySync].SetValue(decimal.Zero, 0);
                                    }
                                }


                                position += font.Height;

                                texte = "TOTAL";
                                g.DrawString(texte, fontGras, solid, new Rectangle(10, position, 200, font.Height));

                                texte = totalMontant.ToString("C");
                                largeur = largeurTexte(texte, font, ev.Graphics);
                                g.DrawString(texte, fontGras, solid, new Rectangle(300 - largeur, position, largeur, font.Height));
                                position += font.Height;
                                // this.largeur is the class field, not the local largeur. The
                                // separator is drawn one font line below the current position.
                                g.DrawLine(point, 10, position + font.Height, this.largeur, position + font.Height);
                                position += font.Height;
                                // The period total is reset only here, after it has been printed.
                                // Records of the new period then add to it from zero.
                                totalMontant = 0;
                            }
                            position += font.Height;
                            texte = "Montants mis à jour pour la période " + lstRapport[index].Periode.ToString();
                            g.DrawString(texte, font, solid, new Rectangle(10, position, 300, font.Height));


                            // Leaves one blank line between the period title and the first account
                            // line of that period.
                            position += font.Height * 2;
                        }

                        // The lookup expects each record's CompteGL to be a key of
                        // lstCompteEtTotal already. Slot 0 collects the current period's amount
                        // and slot 1 the amount for the whole report. For example, 50 and then 25
                        // on the same account in one period leave 75 in both slots, and a later
                        // period's 10 leaves 10 in slot 0 and 85 in slot 1.
                        decimal[] montantParComptes = lstCompteEtTotal[lstRapport[index].CompteGL];

                        montantParComptes[0] = montantParComptes[0] + lstRapport[index].Montant;

                        montantParComptes[1] = montantParComptes[1] + lstRapport[index].Montant;

                        // Writes the updated array back under its account key.
                        lstCompteEtTotal[lstRapport[index].CompteGL] = montantParComptes;

                        totalMontant = totalMontant + lstRapport[index].Montant;

                        if (!lstAexclure.Contains(lstRapport[index].CompteGL))
                        {
                            grandTotalVente = grandTotalVente + lstRapport[index].Montant;
                        }
                    }
                    // compteur advances for every record examined, including skipped records with
                    // non-positive periods, so the next page never re-reads them.
                    compteur++;

                    // Stops filling the page once dispColonneur more lines would reach y 1000. For
                    // example, with position 980, a font height of 14 and dispColonneur 2, 980 +
                    // 28 = 1008, so the loop breaks. Totals are printed only after the loop, so
                    // this margin is what leaves room for them.
                    if (position + (font.Height * dispColonneur) >= 1000)
                    {
                        break;
                    }

                }

                // Records remain while compteur is still a valid index. In that case another page
                // is requested, and the totals of the open period wait for that page.
                if (compteur <= this.CeRapport.Count - 1)
                {
                    ev.HasMorePages = true;
                }
                else
                {
                    // On the last page, prints the open period's accounts and total the same way
                    // as the period close above.
                    foreach (string keySync in lstCompteEtTotal.Keys)
                    {
                        if ((decimal)lstCompteEtTotal[keySync].GetValue(0) != 0)
                        {

                            position += font.Height;

                            texte = Compte.GetDescriptionParNumero(keySync).ToString();
                            g.DrawString(texte, font, solid, new Rectangle(10, position, 200, font.Height));

                            texte = keySync;
                            g.DrawString(texte, font, solid, new Rectangle(200, position, 200, font.Height));

                            texte = Convert.ToDecimal(lstCompteEtTotal[keySync].GetValue(0)).ToString("C");
                            largeur = largeurTexte(texte, font, ev.Graphics);
                            g.DrawString(texte, font, solid, new Rectangle(600 - largeur, position, largeur, font.Height));
                            position += font.Height;
                        }
                    }

                    position += font.Height;

                    texte = "TOTAL";
                    g.DrawString(texte, fontGras, solid, new Rectangle(10, position, 200, font.Height));

                    texte = totalMontant.ToString("C");
                    largeur = largeurTexte(texte, font, ev.Graphics);
                    g.DrawString(texte, fontGras, solid, new Rectangle(600 - largeur, position, largeur, font.Height));

                    ev.HasMorePages = false;
                }
            }
            // On an empty report, HasMorePages is still at its default of false, so only this
            // grand total block is printed. On a report that spans several pages, the block
            // appears only on the final page.
            if (!ev.HasMorePages)
            {
                position += font.Height * 2;

                // grandTotalVente holds only amounts on accounts missing from lstAexclure, summed
                // over every page.
                texte = "Montant total transféré vers Acomba (avant taxes) : ".ToUpper();
                largeur = largeurTexte(texte, font, ev.Graphics);
                g.DrawString(texte, fontGras, solid, new Rectangle(10, position, largeur, font.Height));

                texte = grandTotalVente.ToString("C");
                largeur = largeurTexte(texte, font, ev.Graphics);
                g.DrawString(texte, fontGras, solid, new Rectangle(600 - largeur, position, largeur, font.Height));
                position += font.Height;

                // Lists each account with its total for the whole report, from slot 1, which is
                // never reset in this method.
                foreach (string keySync in lstCompteEtTotal.Keys)
                {
                    if ((decimal)lstCompteEtTotal[keySync].GetValue(1) != 0)
                    {
                        position += font.Height;

                        texte = Compte.GetDescriptionParNumero(keySync).ToString();
                        g.DrawString(texte, fontGras, solid, new Rectangle(10, position, 200, fontGras.Height));

                        texte = keySync + "                    " + "TOTAL";
                        g.DrawString(texte, fontGras, solid, new Rectangle(200, position, 200, fontGras.Height));

                        texte = Convert.ToDecimal(lstCompteEtTotal[keySync].GetValue(1)).ToString("C");
                        largeur = largeurTexte(texte, font, ev.Graphics);
                        g.DrawString(texte, fontGras, solid, new Rectangle(600 - largeur, position, largeur, fontGras.Height));
                    }
                }
            }
            // Returns the y position below the last line drawn, so the caller knows where this
            // page's content ends.
            return position;
        }

        ////=== Détails Transbordement ===// 
        private void DetailTr(PrintPageEventArgs ev)
        {
            // The column titles are drawn on every page at y 108, in French on the first line and
            // English on the second. The rows start at y 150.
            Graphics g = ev.Graphics;
            Font font = new Font("Times New Roman", 9);
            Font fontGras = new Font("Times New Roman", 9, FontStyle.Bold);

            SolidBrush solid = new SolidBrush(Color.Black);
            SolidBrush fondGris = new SolidBrush(Color.SteelBlue);

            Pen point = new Pen(Color.Black);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            g.DrawString("FOURNISSEUR/CATÉGORIE", font, solid, new Rectangle(20, 108, 300, font.Height));
            g.DrawString("SUPPLIER/CATEGORY", font, solid, new Rectangle(20, 108 + font.Height, 300, font.Height));

            g.DrawString("PROVISION UNITAIRE", font, solid, new Rectangle(280, 108, 140, font.Height));
            g.DrawString("UNIT PROVISION", font, solid, new Rectangle(280, 108 + font.Height, 140, font.Height));

            g.DrawString("ENTENTE", font, solid, new Rectangle(445, 108, 100, font.Height));
            g.DrawString("AGREEMENT", font, solid, new Rectangle(445, 108 + font.Height, 100, font.Height));

            g.DrawString("FRÉQUENCE", font, solid, new Rectangle(545, 108, 100, font.Height));
            g.DrawString("FREQUENCY", font, solid, new Rectangle(545, 108 + font.Height, 100, font.Height));

            g.DrawString("SURCHARGE ACHAT", font, solid, new Rectangle(660, 108, 150, font.Height));
            g.DrawString("PURCHASE SURCHARGE", font, solid, new Rectangle(660, 108 + font.Height, 150, font.Height));

            int position = 150;

            // The supplier, category and frequency lists are fetched again from the database on
            // every page. compteur indexes into the supplier list, so that list must come back in
            // the same order on each call.
            List<Comptabilite.Fournisseur> lstFournisseurs = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseur(true, null, null, true);

            List<Categories> lstCategories = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategorie(null, null, true);

            List<TypeEntite> lstFrequences = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.FrequenceEF, null, null, true);

            // Fills the page one supplier block at a time, until a block ends past basDePage or
            // the suppliers run out.
            while (!ev.HasMorePages)
            {
                if (compteur < lstFournisseurs.Count)
                {
                    Comptabilite.Fournisseur CeFourn = lstFournisseurs[compteur];

                    // Makes two queries for each supplier: its agreement and its detail lines.
                    Entente Cetente = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetEntenteParFourn(CeFourn.IdFournisseur);
                    List<Entente.Detail> lstDetails = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetLstDetailParFourn(CeFourn.IdFournisseur);

                    // A supplier that has neither an agreement nor any detail lines is skipped
                    // without using any space on the page.
                    if (Cetente == null && lstDetails.Count <= 0)
                    {
                        compteur++;
                        continue;
                    }

                    // The supplier name is drawn with the SteelBlue brush, even though the
                    // variable is named fondGris.
                    g.DrawString(CeFourn.Nom, fontGras, fondGris, new Rectangle(20, position, 400, fontGras.Height));

                    // The agreement's purchase surcharge is shown as a percentage with two
                    // decimals only when it is present and nonzero. For example, 0.035 prints as
                    // 3.50 % in the current culture's format.
                    if (Cetente != null && Cetente.SurchargeAchat.HasValue && Cetente.SurchargeAchat.Value != decimal.Zero)
                    {
                        string surcharge = Cetente.SurchargeAchat.Value.ToString("P2");
                        // new DateTime(1, 1, 1) is DateTime.MinValue, so an unset date adds no
                        // date in parentheses.
                        if (Cetente.DateSurcharge.HasValue && Cetente.DateSurcharge.Value.Date != new DateTime(1, 1, 1).Date)
                            surcharge += string.Format(" ({0})", Cetente.DateSurcharge.Value.ToShortDateString());

                        g.DrawString(surcharge, fontGras, solid, new Rectangle(660, position, 150, fontGras.Height));
                    }

                    position += font.Height;

                    if (Cetente != null && !string.IsNullOrWhiteSpace(Cetente.JourLivraison))
                    {
                        // The delivery-day text starts one bold line below the name, in a box 20
                        // units narrower than the visible area. Each time the measured width is
                        // still larger than the box, the loop takes one box width away and adds a
                        // line. For example, text 1.5 times the box width goes through one pass:
                        // the height becomes 3 lines, and position then advances by 4 lines. Text
                        // that fits still advances position by 3 lines.
                        int multiligne = 3;
                        Rectangle recLivraison = new Rectangle(25, position + fontGras.Height, Convert.ToInt32(ZoneVisible(g).Width - 20), font.Height);
                        SizeF tailleLivraison = g.MeasureString(Cetente.JourLivraison, font);
                        while (tailleLivraison.Width > recLivraison.Width)
                        {
                            recLivraison.Height = font.Height * multiligne;
                            tailleLivraison.Width = tailleLivraison.Width - (ZoneVisible(g).Width - 20);
                            multiligne++;
                        }

                        g.DrawString(Cetente.JourLivraison, font, solid, recLivraison);

                        position += font.Height * multiligne;
                    }

                    // Each detail takes one line. The amounts are right-aligned by format inside
                    // their rectangles, and an amount of zero leaves its column blank.
                    foreach (Entente.Detail dtl in lstDetails)
                    {
                        if (dtl.ProvisionUnitaire != 0)
                            g.DrawString(dtl.ProvisionUnitaire.ToString("C"), font, solid, new Rectangle(245, position, 160, font.Height), format);

                        if (dtl.ProvisionFixe != 0)
                            g.DrawString(dtl.ProvisionFixe.ToString("C"), font, solid, new Rectangle(360, position, 160, font.Height), format);

                        // Langue.IsAnglais() chooses between the English and French descriptions
                        // of the category and the frequency.
                        if (Langue.IsAnglais())
                        {
                            // Find returns null when a category is not in the active list, and
                            // that case is handled here as it is for frequencies, with ?.
                            // and an empty-string fallback.
                            g.DrawString(lstCategories.Find(delegate (Categories f) { return f.IdCategorie == dtl.IdCategorie; })?.DescriptionAn ?? string.Empty, fontGras, solid, new Rectangle(25, position, 160, fontGras.Height));
                            // A frequency ID of 0 or less means no frequency, and nothing is drawn
                            // in that column.
                            if (dtl.IdFrequence > 0)
                                g.DrawString(lstFrequences.Find(delegate (TypeEntite f) { return f.Id == dtl.IdFrequence; })?.DescriptionAn ?? string.Empty, font, solid, new Rectangle(545, position, 200, font.Height));
                        }
                        else
                        {
                            g.DrawString(lstCategories.Find(delegate (Categories f) { return f.IdCategorie == dtl.IdCategorie; })?.DescriptionFr ?? string.Empty, fontGras, solid, new Rectangle(25, position, 160, fontGras.Height));
                            if (dtl.IdFrequence > 0)
                                g.DrawString(lstFrequences.Find(delegate (TypeEntite f) { return f.Id == dtl.IdFrequence; })?.DescriptionFr ?? string.Empty, font, solid, new Rectangle(545, position, 200, font.Height));
                        }

                        // A detail with no surcharge draws an empty string, so its surcharge
                        // column stays blank.
                        string surcharge = string.Empty;
                        if (dtl.SurchargeAchat.HasValue)
                        {
                            surcharge = dtl.SurchargeAchat.Value.ToString("P2");
                            if (dtl.DateSurcharge.Date != new DateTime(1, 1, 1).Date)
                                surcharge += string.Format(" ({0})", dtl.DateSurcharge.ToShortDateString());
                        }
                        g.DrawString(surcharge, font, solid, new Rectangle(660, position, 150, font.Height));

                        position += font.Height;
                    }

                    // Adds one blank line after each supplier block.
                    position += font.Height;

                    compteur++;

                    // The page break is checked only after a whole supplier block, so one block is
                    // never split across pages but can run past basDePage.
                    if (position >= basDePage)
                    {
                        ev.HasMorePages = true;
                    }
                }
                else
                    return;

            }

        }

        #region Historiques

        /// <summary>
        /// Draws bilingual column titles in a 7-point font, starting at ten font lines minus 5. The
        /// x positions match the columns used by DetailHistoriqueFacture.
        /// </summary>
        private void EnteteHistoriqueFacture(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font font = new Font("Times New Roman", 7);
            SolidBrush solid = new SolidBrush(Color.Black);

            int position = font.Height * 10 - 5;

            g.DrawString("LIGNE", font, solid, new Rectangle(20, position, 100, font.Height));
            g.DrawString("LINE", font, solid, new Rectangle(20, position + font.Height, 100, font.Height));

            g.DrawString("RÉFÉRENCE", font, solid, new Rectangle(60, position, 70, font.Height));
            g.DrawString("REFERENCE", font, solid, new Rectangle(60, position + font.Height, 70, font.Height));

            g.DrawString("PRODUIT", font, solid, new Rectangle(130, position, 80, font.Height));
            g.DrawString("PRODUCT", font, solid, new Rectangle(130, position + font.Height, 80, font.Height));

            g.DrawString("DESCRIPTION", font, solid, new Rectangle(200, position, 80, font.Height));

            g.DrawString("DATE", font, solid, new Rectangle(430, position, 60, font.Height));

            g.DrawString("USAGER", font, solid, new Rectangle(530, position, 80, font.Height));
            g.DrawString("USER", font, solid, new Rectangle(530, position + font.Height, 80, font.Height));

            g.DrawString("ACTION", font, solid, new Rectangle(620, position, 110, font.Height));

            g.DrawString("PROVENANCE", font, solid, new Rectangle(740, position, 100, font.Height));
            g.DrawString("FROM", font, solid, new Rectangle(740, position + font.Height, 100, font.Height));

            g.DrawString("AVANT", font, solid, new Rectangle(860, position, 80, font.Height));
            g.DrawString("BEFORE", font, solid, new Rectangle(860, position + font.Height, 110, font.Height));

            g.DrawString("APRÈS", font, solid, new Rectangle(940, position, 100, font.Height));
            g.DrawString("AFTER", font, solid, new Rectangle(940, position + font.Height, 100, font.Height));
            g.DrawString("SUCC.", font, solid, new Rectangle(1010, position, 100, font.Height));
            g.DrawString("BRANCH", font, solid, new Rectangle(1010, position + font.Height, 100, font.Height));

        }

        private void DetailHistoriqueFacture(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font font = new Font("Times New Roman", 8);
            SolidBrush solid = new SolidBrush(Color.Black);
            SolidBrush fondGris = new SolidBrush(Color.LightGray);

            // compteur indexes lstHistoriqueFactures and keeps its value between pages.
            int position = 150;

            while (!ev.HasMorePages)
            {
                if (compteur < lstHistoriqueFactures.Count)
                {
                    HistoriqueFacture hist = lstHistoriqueFactures[compteur];

                    // Every entry at an odd index gets a gray band. compteur carries on across
                    // pages, so the alternation continues unbroken onto the next page. When a
                    // comment follows, the band is two lines tall so that it also covers the
                    // comment line.
                    if (compteur % 2 > 0)
                    {
                        if (string.IsNullOrWhiteSpace(hist.Commentaire))
                            g.FillRectangle(fondGris, new Rectangle(10, position, ev.PageBounds.Width - 55, font.Height));
                        else
                            g.FillRectangle(fondGris, new Rectangle(10, position, ev.PageBounds.Width - 55, font.Height * 2));
                    }

                    // A line number or reference of 0 or less is left blank.
                    if (hist.SequenceLigne > 0)
                        g.DrawString(hist.SequenceLigne.ToString(), font, solid, new Rectangle(15, position, 45, font.Height));

                    if (hist.Reference > 0)
                        g.DrawString(hist.Reference.ToString(), font, solid, new Rectangle(60, position, 70, font.Height));

                    g.DrawString(hist.CodeProd, font, solid, new Rectangle(130, position, 70, font.Height));
                    g.DrawString(hist.Description, font, solid, new Rectangle(200, position, 230, font.Height));

                    g.DrawString(hist.Date.ToString("dd/MM/yyyy HH:mm"), font, solid, new Rectangle(430, position, 100, font.Height));
                    // The user name is looked up from hist.id.
                    g.DrawString(Usager.GetNomUsagerParId(hist.id), font, solid, new Rectangle(530, position, 90, font.Height));

                    g.DrawString(hist.ActionPoseeToString(), font, solid, new Rectangle(620, position, 120, font.Height));

                    g.DrawString(hist.ProvenanceToString(), font, solid, new Rectangle(740, position, 120, font.Height));

                    g.DrawString(hist.Avant, font, solid, new Rectangle(860, position, 80, font.Height));
                    g.DrawString(hist.Apres, font, solid, new Rectangle(940, position, 70, font.Height));

                    g.DrawString(hist.idSuccursale.ToString(), font, solid, new Rectangle(1025, position, 40, font.Height));

                    // A non-blank comment is printed on its own extra line, nearly the full page
                    // width, under the entry.
                    if (!string.IsNullOrWhiteSpace(hist.Commentaire))
                    {
                        position += font.Height;
                        
                        g.DrawString(hist.Commentaire, font, solid, new Rectangle(15, position, ev.PageBounds.Width - 60, font.Height));
                    }


                    // compteur is advanced before the page check, so the next page starts at the
                    // following entry. An entry is never reprinted.
                    compteur++;
                    position += font.Height;
                    if (position >= basDePage)
                    {
                        ev.HasMorePages = true;
                    }
                }
                else
                    return;
            }

        }
        #endregion
        #region Produits à Commander

        /// <summary>
        /// Draws bilingual column titles in a 7-point font, starting at ten font lines minus 5. The
        /// detail rows are drawn under the same x positions.
        /// </summary>
        private void EnteteProduitACommander(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font font = new Font("Times New Roman", 7);
            SolidBrush solid = new SolidBrush(Color.Black);

            int position = font.Height * 10 - 5;

            g.DrawString("RÉF.", font, solid, new Rectangle(15, position, 70, font.Height));
            g.DrawString("REF.", font, solid, new Rectangle(15, position + font.Height, 70, font.Height));

            g.DrawString("PRODUIT", font, solid, new Rectangle(50, position, 80, font.Height));
            g.DrawString("PRODUCT", font, solid, new Rectangle(50, position + font.Height, 80, font.Height));
            
            g.DrawString("COMMENTAIRE", font, solid, new Rectangle(170, position, 80, font.Height));
            g.DrawString("COMMENT", font, solid, new Rectangle(170, position + font.Height, 80, font.Height));

            g.DrawString("QUANTITÉ", font, solid, new Rectangle(540, position, 60, font.Height));
            g.DrawString("QUANTITY", font, solid, new Rectangle(540, position + font.Height, 60, font.Height));

            g.DrawString("DATE DE NOTIF.", font, solid, new Rectangle(610, position, 80, font.Height));
            g.DrawString("DATE OF NOTIF.", font, solid, new Rectangle(610, position + font.Height, 80, font.Height));

            g.DrawString("DATE PRÉVUE", font, solid, new Rectangle(700, position, 110, font.Height));
            g.DrawString("EXPECTED DATE", font, solid, new Rectangle(700, position + font.Height, 110, font.Height));

            g.DrawString("FOURNISSEUR", font, solid, new Rectangle(800, position, 100, font.Height));
            g.DrawString("SUPPLIER", font, solid, new Rectangle(800, position + font.Height, 100, font.Height));

            g.DrawString("USAGER", font, solid, new Rectangle(940, position, 80, font.Height));
            g.DrawString("USER", font, solid, new Rectangle(940, position + font.Height, 110, font.Height));
        }

        private void DetailProduitACommander(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            // fontBold is an 8-point regular font, one size larger than font. It is not a bold
            // face.
            Font fontBold = new Font("Times New Roman", 8);
            Font font = new Font("Times New Roman", 7);
            SolidBrush solid = new SolidBrush(Color.Black);
            SolidBrush fondGris = new SolidBrush(Color.LightGray);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            int position = 150;

            // NoDemande holds the request ID of the previous row. It is a local variable, so it
            // starts again at 0 on every page.
            int NoDemande = 0;

            while (!ev.HasMorePages)
            {
                if (compteur < lstACommander.Count)
                {
                    ProduitACommander CeProd = lstACommander[compteur];

                    // The first row of the whole report always opens a gray band. On later rows, a
                    // change of IdDemande adds a blank line and a new band. On a continuation
                    // page, the first row is compared with 0, so unless its IdDemande is 0 it also
                    // gets a blank line and a band at the top of the page.
                    if (compteur == 0)
                    {
                        NoDemande = CeProd.IdDemande;
                        g.FillRectangle(fondGris, new Rectangle(15, position, ev.PageBounds.Width - 55, fontBold.Height));
                    }
                    else
                    {
                        if (CeProd.IdDemande != NoDemande)
                        {
                            position += fontBold.Height;
                            NoDemande = CeProd.IdDemande;
                            g.FillRectangle(fondGris, new Rectangle(15, position, ev.PageBounds.Width - 55, fontBold.Height));
                        }
                    }

                    // Header rows show the reference, comment, required date, notification date
                    // and user. Detail rows show the product, comment, quantity with its unit and
                    // supplier. Rows of any other type only use up a line.
                    if (CeProd.TypeDeLigne == ProduitACommander.TypeLigne.entete)
                    {
                        g.DrawString(CeProd.Reference.ToString(), fontBold, solid, new Rectangle(15, position, 35, fontBold.Height));

                        
                        g.DrawString(CeProd.Commentaire, font, solid, new Rectangle(170, position, 370, font.Height));

                        g.DrawString(CeProd.DateRequise.ToLongDateString(), fontBold, solid, new Rectangle(700, position, 100, fontBold.Height));
                        // A notification date equal to DateTime.MinValue means no notification,
                        // and that column stays empty.
                        if (CeProd.DateNotif.Date != new DateTime(1, 1, 1).Date)
                            g.DrawString(CeProd.DateNotif.ToLongDateString(), fontBold, solid, new Rectangle(610, position, 90, fontBold.Height));
                        g.DrawString(CeProd.Vendeur, fontBold, solid, new Rectangle(940, position, 100, fontBold.Height));
                    }
                    else if (CeProd.TypeDeLigne == ProduitACommander.TypeLigne.detail)
                    {
                        g.DrawString(CeProd.Produit, font, solid, new Rectangle(50, position, 120, font.Height));

                        g.DrawString(CeProd.Commentaire, font, solid, new Rectangle(170, position, 370, font.Height));

                        // The quantity and its unit are right-aligned, ending at x 590.
                        // Methodes.DecimalToString formats the quantity.
                        g.DrawString(string.Format("{0} {1}", Methodes.DecimalToString(CeProd.Qte), CeProd.UM), fontBold, solid, new Rectangle(520, position, 70, fontBold.Height), format);

                        g.DrawString(CeProd.Fournisseur, fontBold, solid, new Rectangle(800, position, 140, fontBold.Height));
                    }

                    // Every row, of any type, advances compteur and takes exactly one fontBold
                    // line. The page break is checked after each row.
                    compteur++;
                    position += fontBold.Height;

                    if (position >= basDePage)
                    {
                        ev.HasMorePages = true;
                    }
                }
                else
                    return;
            }
        }
        #endregion
    }
}
