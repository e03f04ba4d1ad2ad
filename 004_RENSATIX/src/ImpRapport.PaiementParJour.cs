/*
 * Prints the detail section of a payment report, one row per payment grouped by day, and also
 * holds a header routine for a separate bilingual column layout. DetailPaiementParJour draws one
 * page per call and resumes from the fields compteur (index into lstPaiements) and dateEnCours
 * (the day being printed), so those fields must keep their values between pages. Rows go down the
 * page until the y position reaches 800. When the date changes, the day's totals are drawn and the
 * page ends, so each day starts on a new page. After the last payment, the final day's totals
 * close the report.
 */
using MoreLinq;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using Paiement = RENSATIX.Entites.Transaction.Paiement;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        /// <summary>
        /// Draws the rows of the current page, building each row from the transaction or sample
        /// record, client and lookup lists, and drawing per-day totals when the date changes or the
        /// list ends; ev.HasMorePages tells the printing loop whether another page follows.
        /// </summary>
        private void DetailPaiementParJour(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;

            //fonts -------------------------------
            Font printFontValue = new Font("Times New Roman", 8);
            Font printFontBold = new Font("Times New Roman", 8, FontStyle.Bold);
            Font printFontSmall = new Font("Times New Roman", 7);

            SolidBrush sb = new SolidBrush(Color.Black);
            SolidBrush sbOpac = new SolidBrush(Color.LightGray);

            //formatage des numeriques
            StringFormat formatDroiteValeur = new StringFormat();
            formatDroiteValeur.Alignment = StringAlignment.Far;

            // Rows start at y=145 on every page; 800 is used below as the bottom limit.
            int Top = 145;

            // Only the first call seeds the day; with an empty list dateEnCours keeps its prior
            // value, which the year-1 test in the final-totals branch relies on.
            if (compteur == 0 && lstPaiements.Count > 0)
                dateEnCours = lstPaiements[compteur].Date;

            // The loop exits only when a page break sets HasMorePages or through a return.
            while (ev.HasMorePages == false)
            {
                Paiement p;

                if (compteur < lstPaiements.Count)
                {
                    p = lstPaiements[compteur];

                    // A payment from a new day is not drawn here: the previous day's totals are
                    // printed first and this same payment is drawn on the next page.
                    if (dateEnCours.Date != p.Date.Date)
                    {
                        //total
                        Top += printFontValue.Height;
                        g.DrawString(string.Format("TOTAL {0}", dateEnCours.ToLongDateString().ToUpper()), printFontBold, sb, new Rectangle(290, Top, 200, printFontBold.Height));

                        // Sums cover every payment of the day, not only those on this page; a null
                        // Escompte counts as 0. Example: 100 with discount 5 and 50 with no
                        // discount give 150, 5 and 155 in the three columns.
                        g.DrawString(lstPaiements.FindAll(x => x.Date.Date == dateEnCours.Date).Sum(m => m.Montant).ToString("C"), printFontBold, sb, new Rectangle(500, Top, 80, printFontBold.Height), formatDroiteValeur);
                        g.DrawString(lstPaiements.FindAll(x => x.Date.Date == dateEnCours.Date).Sum(m => m.Escompte.HasValue ? m.Escompte.Value : 0).ToString("C"), printFontBold, sb, new Rectangle(590, Top, 80, printFontBold.Height), formatDroiteValeur);
                        g.DrawString(lstPaiements.FindAll(x => x.Date.Date == dateEnCours.Date).Sum(m => m.Montant + (m.Escompte.HasValue ? m.Escompte.Value : 0)).ToString("C"), printFontBold, sb, new Rectangle(670, Top, 80, printFontBold.Height), formatDroiteValeur);

                        Top += printFontValue.Height * 2;

                        // compteur and dateEnCours are unchanged here, so the next call enters
                        // this branch again and redraws the totals block from its start on the new
                        // page.
                        if (Top >= 800)
                        {
                            ev.HasMorePages = true;
                            return;
                        }

                        // One subtotal line for each distinct payment mode of the day, in order of
                        // first appearance; ids missing from LstModesPaiement are skipped.
                        foreach (int idModePmt in lstPaiements.FindAll(x => x.Date.Date == dateEnCours.Date)
                            .DistinctBy(m => m.IdModePaiement).Select(m => m.IdModePaiement).ToArray())
                        {
                            ModePaiement modePmt = Singleton.GetInstance.LstModesPaiement.Find(m => m.IdModePaiement == idModePmt);

                            if (modePmt == null)
                                continue;

                            if (Langue.IsAnglais())
                                g.DrawString(modePmt.DescriptionAn, printFontBold, sb, new Rectangle(290, Top, 200, printFontBold.Height));
                            else
                                g.DrawString(modePmt.DescriptionFr, printFontBold, sb, new Rectangle(290, Top, 200, printFontBold.Height));

                            g.DrawString(lstPaiements.FindAll(x => x.Date.Date == dateEnCours.Date && x.IdModePaiement == idModePmt).Sum(m => m.Montant).ToString("C"), printFontBold, sb, new Rectangle(500, Top, 80, printFontBold.Height), formatDroiteValeur);
                            Top += printFontValue.Height;

                            // break only leaves the loop; Top stays at or above 800, so the check
                            // after the loop returns.
                            if (Top >= 800)
                            {
                                ev.HasMorePages = true;
                                break;
                            }
                        }

                        Top += printFontValue.Height;

                        if (Top >= 800)
                        {
                            ev.HasMorePages = true;
                            return;
                        }

                        // Both arrays are read at indexes 0 and 1, so each call must return at
                        // least two values. Element 0 of the two arrays is summed under the
                        // Payment label and element 1 under Deposit.
                        decimal[] vValeur = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetTotalRecevableATransfererParJour(dateEnCours, idSucc);
                        decimal[] vValeurNtr = Echantillons.Paiement.GetTotalNonTransfere(dateEnCours, idSucc);

                        if (Langue.IsAnglais()) g.DrawString("Payment", printFontBold, sb, new Rectangle(290, Top, 200, printFontBold.Height));
                        else g.DrawString("Paiement", printFontBold, sb, new Rectangle(290, Top, 200, printFontBold.Height));

                        g.DrawString((vValeur[0] + vValeurNtr[0]).ToString("C"), printFontBold, sb, new Rectangle(670, Top, 80, printFontBold.Height), formatDroiteValeur);
                        Top += printFontValue.Height;

                        if (Langue.IsAnglais()) g.DrawString("Deposit", printFontBold, sb, new Rectangle(290, Top, 200, printFontBold.Height));
                        else g.DrawString("Dépôt", printFontBold, sb, new Rectangle(290, Top, 200, printFontBold.Height));

                        g.DrawString((vValeur[1] + vValeurNtr[1]).ToString("C"), printFontBold, sb, new Rectangle(670, Top, 80, printFontBold.Height), formatDroiteValeur);

                        // compteur is not advanced, so the next page begins with payment p, whose
                        // date now matches.
                        dateEnCours = p.Date.Date;
                        // Forces a new page for every day even when space remains.
                        ev.HasMorePages = true;
                        return;
                    }

                    // Shading uses the global index, so odd rows (1, 3, 5…) are grey and the
                    // pattern continues across pages.
                    if (compteur % 2 > 0)
                        g.FillRectangle(sbOpac, new Rectangle(10, Top, ev.PageBounds.Width - 50, printFontValue.Height));
                }
                else
                {
                    // All payments are drawn; only the last day's totals remain.
                    Top += printFontValue.Height;
                    // A year-1 date means no payment ever set dateEnCours; the label is then
                    // skipped, but the sum lines are still drawn.
                    if (dateEnCours.Date != new DateTime(1, 1, 1).Date)
                        g.DrawString(string.Format("TOTAL {0}", dateEnCours.ToLongDateString().ToUpper()), printFontBold, sb, new Rectangle(290, Top, 200, printFontBold.Height));

                    g.DrawString(lstPaiements.FindAll(x => x.Date.Date == dateEnCours.Date).Sum(m => m.Montant).ToString("C"), printFontBold, sb, new Rectangle(500, Top, 80, printFontBold.Height), formatDroiteValeur);
                    g.DrawString(lstPaiements.FindAll(x => x.Date.Date == dateEnCours.Date).Sum(m => m.Escompte.HasValue ? m.Escompte.Value : 0).ToString("C"), printFontBold, sb, new Rectangle(590, Top, 80, printFontBold.Height), formatDroiteValeur);
                    g.DrawString(lstPaiements.FindAll(x => x.Date.Date == dateEnCours.Date).Sum(m => m.Montant + (m.Escompte.HasValue ? m.Escompte.Value : 0)).ToString("C"), printFontBold, sb, new Rectangle(670, Top, 80, printFontBold.Height), formatDroiteValeur);

                    Top += printFontValue.Height * 2;

                    // As in the day-change branch, returning here repeats the whole final block on
                    // the next page because compteur stays past the end.
                    if (Top >= 800)
                    {
                        ev.HasMorePages = true;
                        return;
                    }

                    foreach (int idModePmt in lstPaiements.FindAll(x => x.Date.Date == dateEnCours.Date)
                        .DistinctBy(m => m.IdModePaiement).Select(m => m.IdModePaiement).ToArray())
                    {
                        ModePaiement modePmt = Singleton.GetInstance.LstModesPaiement.Find(m => m.IdModePaiement == idModePmt);

                        if (modePmt == null)
                            continue;

                        if (Langue.IsAnglais())
                            g.DrawString(modePmt.DescriptionAn, printFontBold, sb, new Rectangle(290, Top, 200, printFontBold.Height));
                        else
                            g.DrawString(modePmt.DescriptionFr, printFontBold, sb, new Rectangle(290, Top, 200, printFontBold.Height));

                        g.DrawString(lstPaiements.FindAll(x => x.Date.Date == dateEnCours.Date && x.IdModePaiement == idModePmt).Sum(m => m.Montant).ToString("C"), printFontBold, sb, new Rectangle(500, Top, 80, printFontBold.Height), formatDroiteValeur);

                        Top += printFontValue.Height;

                        if (Top >= 800)
                        {
                            ev.HasMorePages = true;
                            break;
                        }
                    }

                    Top += printFontValue.Height;

                    if (Top >= 800)
                    {
                        ev.HasMorePages = true;
                        return;
                    }

                    decimal[] v = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetTotalRecevableATransfererParJour(dateEnCours, idSucc);
                    decimal[] v1 = Echantillons.Paiement.GetTotalNonTransfere(dateEnCours, idSucc);

                    if (Langue.IsAnglais()) g.DrawString("Payment", printFontBold, sb, new Rectangle(290, Top, 200, printFontBold.Height));
                    else g.DrawString("Paiement", printFontBold, sb, new Rectangle(290, Top, 200, printFontBold.Height));

                    g.DrawString((v[0] + v1[0]).ToString("C"), printFontBold, sb, new Rectangle(670, Top, 80, printFontBold.Height), formatDroiteValeur);
                    Top += printFontValue.Height;

                    if (Langue.IsAnglais()) g.DrawString("Deposit", printFontBold, sb, new Rectangle(290, Top, 200, printFontBold.Height));
                    else g.DrawString("Dépôt", printFontBold, sb, new Rectangle(290, Top, 200, printFontBold.Height));

                    g.DrawString((v[1] + v1[1]).ToString("C"), printFontBold, sb, new Rectangle(670, Top, 80, printFontBold.Height), formatDroiteValeur);

                    // Returning without setting HasMorePages makes this the last page.
                    return;
                }

                //variables
                string sNumeroClient = string.Empty;
                string sNomClient = string.Empty;
                string sDate = string.Empty;
                string sTypeP = string.Empty;
                string sModeP = string.Empty;
                string sReference = string.Empty;

                // sModeP stays empty when the mode id has no match.
                ModePaiement mp = Singleton.GetInstance.LstModesPaiement.Find(m => m.IdModePaiement == p.IdModePaiement);

                if (mp != null && Langue.IsAnglais())
                    sModeP = mp.DescriptionAn;
                else if (mp != null && !Langue.IsAnglais())
                    sModeP = mp.DescriptionFr;

                // For a transaction payment, the date, reference and client come from the
                // transaction, and the type column shows the invoice number when IdFacture is
                // positive and found.
                if (p.ModulePaiement == Paiement.Module.transaction)
                {
                    Transaction vente = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(p.IdTransaction, null, null, true);

                    if (vente != null)
                    {
                        sDate = vente.DateTransaction.ToShortDateString();
                        sReference = vente.Reference.ToString();
                        Comptabilite.Client cl = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(vente.IdClient, null, null, true);

                        if (cl != null)
                        {
                            sNumeroClient = cl.Numero;

                            // Companies show only Nom; other clients show Prenom followed by Nom.
                            if (cl.TypeDeClient == Comptabilite.Client.TypeClient.compagnie)
                                sNomClient = cl.Nom;
                            else
                                sNomClient = cl.Prenom + " " + cl.Nom;
                        }
                    }

                    Transaction.Facture facture = null;

                    if (p.IdFacture.HasValue && p.IdFacture.Value > 0)
                        facture = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(p.IdFacture.Value, null, null);

                    if (facture != null)
                        sTypeP = facture.Numero;
                }
                else if (p.ModulePaiement == Paiement.Module.echantillon)
                {
                    // For a sample payment, the date is the sample's Sortie, the reference is its
                    // id, and the type column holds a fixed bilingual label.
                    Echantillons ech = Echantillons.GetEchantillonParId(p.IdTransaction);

                    if (ech != null)
                    {
                        sDate = ech.Sortie.ToShortDateString();
                        sReference = ech.IdEchantillon.ToString();
                        Comptabilite.Client cl = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(ech.IdClient, null, null, true);

                        if (cl != null)
                        {
                            sNumeroClient = cl.Numero;

                            if (cl.TypeDeClient == Comptabilite.Client.TypeClient.compagnie)
                                sNomClient = cl.Nom;
                            else
                                sNomClient = cl.Prenom + " " + cl.Nom;
                        }
                    }

                    if (Langue.IsAnglais())
                        sTypeP = "Sample";
                    else
                        sTypeP = "Échantillon";
                }

                // A null discount counts as 0 here, matching the totals.
                decimal escompte = p.Escompte.HasValue ? p.Escompte.Value : 0;

                // Column x positions are fixed. The amount, discount and total boxes at 500, 590
                // and 670 line up with the day totals drawn above.
                g.DrawString(sTypeP, printFontValue, sb, new Rectangle(10, Top, 70, printFontValue.Height));
                g.DrawString(sReference, printFontValue, sb, new Rectangle(80, Top, 50, printFontValue.Height));
                g.DrawString(sDate, printFontValue, sb, new Rectangle(130, Top, 80, printFontValue.Height));
                g.DrawString(sNumeroClient, printFontValue, sb, new Rectangle(210, Top, 80, printFontValue.Height));
                g.DrawString(sNomClient, printFontValue, sb, new Rectangle(290, Top, 160, printFontValue.Height));
                // Branch name in the smaller font, looked up by p.IdSuccursale.
                g.DrawString(Singleton.GetInstance.LstSuccursales.Find(m => m.numero == p.IdSuccursale).nom, printFontSmall, sb, new Rectangle(450, Top, 50, printFontSmall.Height));
                g.DrawString(p.Montant.ToString("C"), printFontValue, sb, new Rectangle(500, Top, 80, printFontValue.Height), formatDroiteValeur);
                g.DrawString(escompte.ToString("C"), printFontValue, sb, new Rectangle(590, Top, 80, printFontValue.Height), formatDroiteValeur);
                g.DrawString((p.Montant + escompte).ToString("C"), printFontValue, sb, new Rectangle(670, Top, 80, printFontValue.Height), formatDroiteValeur);
                // This is the payment's own date, while the earlier date column holds the
                // transaction or sample date.
                g.DrawString(p.Date.ToShortDateString(), printFontValue, sb, new Rectangle(770, Top, 90, printFontValue.Height));
                g.DrawString(sModeP, printFontSmall, sb, new Rectangle(860, Top, 100, printFontSmall.Height));

                // The user name column is left blank when the id is not in LstUsagers.
                Usager usager = Singleton.GetInstance.LstUsagers.Find(m => m.Id == p.IdUsager);

                if (usager != null)
                    g.DrawString(string.Format("{0} {1}", usager.Prenom.Trim(), usager.Nom.Trim()), printFontValue, sb, new Rectangle(960, Top, 200, printFontValue.Height));

                //prochain echantillons | incrementation du top
                Top += printFontValue.Height;
                // Advancing only after a row is fully drawn lets a page break resume at the next
                // payment.
                compteur++;

                // A break is asked for only while payments remain. After the last row the loop
                // continues into the final totals on the same page, whatever the current height.
                if (compteur < lstPaiements.Count)
                    if (Top >= 800)
                        ev.HasMorePages = true;
            }
        }

        /// <summary>
        /// Draws two-line column headings, each with the French label above the English one, at
        /// fixed x positions from 26 to 710.
        /// </summary>
        private void EnteteRapportPose(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;

            //fonts -------------------------------
            Font printFontTitre = new Font("Times New Roman", 11);
            Font printFontCategorie = new Font("Times New Roman", 10);

            SolidBrush sb = new SolidBrush(Color.Black);
            SolidBrush sbOpac = new SolidBrush(Color.LightGray);

            //debut zone de travail
            int Top = printFontTitre.Height * 6 + 5;
            g.DrawString("RÉF.", printFontCategorie, sb, new Rectangle(26, Top, 80, printFontTitre.Height));
            g.DrawString("REF.", printFontCategorie, sb, new Rectangle(26, Top + printFontTitre.Height, 140, printFontTitre.Height));

            g.DrawString("LIGNE", printFontCategorie, sb, new Rectangle(110, Top, 50, printFontTitre.Height));
            g.DrawString("ROW", printFontCategorie, sb, new Rectangle(110, Top + printFontTitre.Height, 40, printFontTitre.Height));

            g.DrawString("POSEUR", printFontCategorie, sb, new Rectangle(195, Top, 80, printFontTitre.Height));
            g.DrawString("FITTER", printFontCategorie, sb, new Rectangle(195, Top + printFontTitre.Height, 80, printFontTitre.Height));

            g.DrawString("FACTURE", printFontCategorie, sb, new Rectangle(470, Top, 80, printFontTitre.Height));
            g.DrawString("INVOICE", printFontCategorie, sb, new Rectangle(470, Top + printFontTitre.Height, 80, printFontTitre.Height));

            // DATE has no second line since the word is the same in both languages.
            g.DrawString("DATE", printFontCategorie, sb, new Rectangle(595, Top, 100, printFontTitre.Height));
            g.DrawString("MONTANT", printFontCategorie, sb, new Rectangle(710, Top, 100, printFontTitre.Height));
            g.DrawString("AMOUNT", printFontCategorie, sb, new Rectangle(710, Top + printFontTitre.Height, 100, printFontTitre.Height));
        }
    }
}
