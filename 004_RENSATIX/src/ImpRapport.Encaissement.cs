/*
 * Prints the collections report as part of a PrintDocument: a column header with the payment date,
 * one shaded or plain row per payment, and a closing totals block. The totals block includes a
 * breakdown by payment mode, receivable and sample totals, and cancelled payments.
 * DetailEncaissement resumes at the shared field compteur on each page and adds to the fields
 * totalMontant, totalEscompte and lesPaiements. totalEncaissement prints those same fields, so its
 * figures are complete only once every row has been drawn. Each method sets ev.HasMorePages when
 * space runs out, so PrintPage is raised again. EntetePaiementParJour draws a similar header with
 * fixed bilingual labels and a right-aligned date taken from lstPaiements or dateEnCours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        /// <summary>
        /// Draws the column titles for the collections list and, centred near the top, the payment
        /// date with a line saying the report covers payments before that date. Titles come from
        /// Langue.GetChaine, except the branch title, which is chosen directly by language.
        /// </summary>
        private void EnteteEncaissement(PrintPageEventArgs ev)
        {
            var gfx = ev.Graphics;
            System.Drawing.Font font = new System.Drawing.Font("Times New Roman", 8);
            System.Drawing.SolidBrush _brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

            // The title row sits seven font lines plus 20 units down the page. Detail rows start
            // at the fixed y of 145 in DetailEncaissement.
            int y = font.Height * 7 + 20;
            //****** Entête
            
            string texte = "";
            int largeurTxt;
            // The branch title is picked here by language, not read from Langue.GetChaine like the
            // other titles.
            string branch = "Succ.";
            if (Langue.IsAnglais()) branch = "Branch";
            gfx.DrawString(Langue.GetChaine("Facture").ToUpper(), font, _brush, new Rectangle(10, y, 60, font.Height));
            gfx.DrawString(Langue.GetChaine("Ref").ToUpper(), font, _brush, new Rectangle(80, y, 100, font.Height));
            gfx.DrawString(Langue.GetChaine("DateRef").ToUpper(), font, _brush, new Rectangle(130, y, 90, font.Height));
            gfx.DrawString(Langue.GetChaine("Client").ToUpper(), font, _brush, new Rectangle(210, y, 90, font.Height));
            gfx.DrawString(Langue.GetChaine("NomClient").ToUpper(), font, _brush, new Rectangle(290, y, 250, font.Height));
            gfx.DrawString(branch.ToUpper(), font, _brush, new Rectangle(450, y, 100, font.Height));
            // The three money titles are right-aligned by subtracting their measured width from a
            // fixed right edge (590, 680, 760), the same edges the detail amounts use. For
            // example, a title 40 units wide starting at 590 - 40 = 550 ends at 590.
            texte = Langue.GetChaine("Montant").ToUpper();
            largeurTxt = largeurTexte(texte, font, ev.Graphics);
            gfx.DrawString(texte, font, _brush, new Rectangle(590 - largeurTxt, y, 100, font.Height));
            texte = Langue.GetChaine("Escompte").ToUpper();
            largeurTxt = largeurTexte(texte, font, ev.Graphics);
            gfx.DrawString(texte, font, _brush, new Rectangle(680 - largeurTxt, y, 100, font.Height));
            texte = Langue.GetChaine("Encaissement").ToUpper();
            largeurTxt = largeurTexte(texte, font, ev.Graphics);
            gfx.DrawString(texte, font, _brush, new Rectangle(760 - largeurTxt, y, 110, font.Height));
            gfx.DrawString(Langue.GetChaine("DatePaye").ToUpper(), font, _brush, new Rectangle(770, y, 200, font.Height));
            gfx.DrawString(Langue.GetChaine("ModePMT").ToUpper(), font, _brush, new Rectangle(860, y, 200, font.Height));
            gfx.DrawString(Langue.GetChaine("Usager").ToUpper(), font, _brush, new Rectangle(960, y, 200, font.Height));
            //****** Date

            System.Drawing.StringFormat strlG = new System.Drawing.StringFormat();
            // Centring over the full page width puts the date line in the middle of the sheet.
            strlG.Alignment = System.Drawing.StringAlignment.Center;
            // Both branches print the same long date at y 52; only the wording of the second line
            // differs by language.
            if (Langue.IsAnglais())
            {
                gfx.DrawString(DatePaiement.ToLongDateString().ToUpper(), font, _brush, new Rectangle(0, 52, ev.PageBounds.Width, font.Height), strlG);
                gfx.DrawString("and less than that date".ToUpper(), font, _brush, new Rectangle(0, 52 + font.Height, ev.PageBounds.Width, font.Height), strlG);
            }
            else
            {
                gfx.DrawString(DatePaiement.ToLongDateString().ToUpper(), font, _brush, new Rectangle(0, 52, ev.PageBounds.Width, font.Height), strlG);
                gfx.DrawString("et inférieur à cette date".ToUpper(), font, _brush, new Rectangle(0, 52 + font.Height, ev.PageBounds.Width, font.Height), strlG);
            }
        }

        /// <summary>
        /// Draws as many payment rows as fit on the page, starting at index compteur, and returns
        /// the y just below the last row drawn. While drawing, it adds to the report totals and the
        /// per-mode breakdown and sets ev.HasMorePages. The payment list is fetched and filtered
        /// again on every call, so compteur stays meaningful only if that list comes back in the
        /// same order each time.
        /// </summary>
        private int DetailEncaissement(PrintPageEventArgs ev)
        {
            System.Drawing.Graphics g = ev.Graphics;
            // Dessiner LISTE
            System.Drawing.Font fontP = new System.Drawing.Font("Times New Roman", 8);
            System.Drawing.Font fontPP = new System.Drawing.Font("Times New Roman", 7);
            System.Drawing.SolidBrush _brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.SolidBrush _brushGray = new System.Drawing.SolidBrush(System.Drawing.Color.LightGray);

            // Rows begin at y 145 below the title row. nbLignes is never changed, so every row and
            // every space check uses a height of one font line.
            int y = 145;
            int nbLignes = 1;
            string texte = "";
            List<RENSATIX.Entites.Transaction.Paiement> listePaiements = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstPaiementPourImpMAJ(DatePaiement);
            // An idSucc of zero or less keeps payments from all branches; a positive value keeps
            // only that branch.
            if (idSucc > 0)
            {
                listePaiements = listePaiements.Where(succ => succ.IdSuccursale == idSucc).ToList();
            }

            if (listePaiements != null)
            {
                // Starting at compteur skips the rows already printed on earlier pages.
                for (int i = compteur; i < listePaiements.Count; i++)
                {
                    // Every field starts empty, so a missing user, mode, transaction, sample or
                    // client prints as a blank cell instead of failing.
                    string noCLient = "", reference = "", date = "", nom = "", param5 = "", chaineRef = string.Empty, modePaiement = string.Empty, refTransaction = string.Empty;
                    // The user column shows the full name from NomComplet, or stays blank if the
                    // id matches no user.
                    RENSATIX.Entites.Usager usager = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(listePaiements[i].IdUsager);
                    if (usager != null)
                    {
                        param5 = usager.NomComplet();
                    }

                    //mode de Paiement
                    RENSATIX.Entites.ModePaiement mPaiement = RENSATIX.Entites.Singleton.GetInstance.LstModesPaiement.Find(m => m.IdModePaiement == listePaiements[i].IdModePaiement);
                    // The mode description follows the report language. An id absent from
                    // LstModesPaiement leaves modePaiement empty, and the breakdown then falls
                    // back to the raw id.
                    if (mPaiement != null && Langue.IsAnglais() == true) modePaiement = mPaiement.DescriptionAn;
                    else if (mPaiement != null && Langue.IsAnglais() == false) modePaiement = mPaiement.DescriptionFr;

                    // Only two payment modules are handled. A payment from any other module keeps
                    // empty reference, date and client fields, but its amounts still print and
                    // count toward the totals.
                    if (listePaiements[i].ModulePaiement == Entites.Transaction.Paiement.Module.transaction)
                    {
                        //Transaction
                        Entites.Transaction transaction = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(listePaiements[i].IdTransaction);
                        if (transaction != null)
                        {
                            //Date transaction
                            date = transaction.DateTransaction.ToShortDateString();
                            //Référence transaction
                            refTransaction = transaction.Reference.ToString();
                            //client transaction
                            RENSATIX.Comptabilite.Client leClient = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient);
                            if (leClient != null)
                            {
                                noCLient = leClient.Numero;
                                // Companies show only Nom; any other client type shows Prenom
                                // followed by Nom.
                                if (leClient.TypeDeClient == Comptabilite.Client.TypeClient.compagnie) nom = leClient.Nom;
                                else nom = leClient.Prenom + " " + leClient.Nom;
                            }
                        }
                        //facture
                        Entites.Transaction.Facture facture = null;
                        // An invoice is looked up only for a positive IdFacture; otherwise the
                        // invoice column stays blank.
                        if (listePaiements[i].IdFacture.HasValue && listePaiements[i].IdFacture.Value  > 0) facture = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(listePaiements[i].IdFacture.Value, null, null);
                        if (facture != null) reference = facture.Numero;
                    }
                    else if (listePaiements[i].ModulePaiement == Entites.Transaction.Paiement.Module.echantillon)
                    {
                        //Echantillon
                        Entites.Echantillons echantillon = RENSATIX.Entites.Echantillons.GetEchantillonParId(listePaiements[i].IdTransaction);
                        if (echantillon != null)
                        {
                            //Date etchantillon
                            date = echantillon.Sortie.ToShortDateString();
                            //Référence etchantillon
                            refTransaction = echantillon.IdEchantillon.ToString();
                            //client etchantillon
                            Comptabilite.Client leClient = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(echantillon.IdClient);
                            if (leClient != null)
                            {
                                noCLient = leClient.Numero;
                                if (leClient.TypeDeClient == Comptabilite.Client.TypeClient.compagnie) nom = leClient.Nom;
                                else nom = leClient.Prenom + " " + leClient.Nom;
                            }
                        }
                        // Sample payments show a fixed word in the invoice column instead of an
                        // invoice number.
                        if (Langue.IsAnglais()) reference = "Sample";
                        else reference = "Échantillon";
                    }

                    // The row index i counts over the whole list, not the page, so the grey
                    // banding alternates correctly across page breaks.
                    if (i % 2 > 0)
                    {
                        // The band spans from x 10 across largeur - 8 units and is filled before
                        // the text so the text stays on top.
                        g.FillRectangle(_brushGray, new Rectangle(10, y, largeur - 8, fontP.Height * nbLignes));
                    }
                    g.DrawString(reference, fontP, _brush, new Rectangle(10, y, 80, fontP.Height));
                    g.DrawString(refTransaction, fontP, _brush, new Rectangle(80, y, 100, fontP.Height));
                    g.DrawString(date, fontP, _brush, new Rectangle(130, y, 100, fontP.Height));
                    g.DrawString(noCLient, fontP, _brush, new Rectangle(210, y, 200, fontP.Height));
                    // Names and branch ids use the smaller 7-point font inside a 160-unit cell to
                    // fit longer client names.
                    g.DrawString(nom, fontPP, _brush, new Rectangle(290, y, 160, fontPP.Height));
                    g.DrawString(listePaiements[i].IdSuccursale.ToString(), fontPP, _brush, new Rectangle(450, y, 100, fontPP.Height));
                    // Currency values are formatted with "C" under the current culture, then
                    // right-aligned at 590 like their title.
                    texte = listePaiements[i].Montant.ToString("C");
                    int largeurTxt = largeurTexte(texte, fontP, ev.Graphics);
                    g.DrawString(texte, fontP, _brush, new Rectangle(590 - largeurTxt, y, 100, fontP.Height));
                    // A null discount counts as zero.
                    decimal escompte = listePaiements[i].Escompte.HasValue ? listePaiements[i].Escompte.Value : 0;
                    texte = escompte.ToString("C");
                    largeurTxt = largeurTexte(texte, fontP, ev.Graphics);
                    g.DrawString(texte, fontP, _brush, new Rectangle(680 - largeurTxt, y, 100, fontP.Height));
                    // The third money column is amount plus discount. For example, a 95.00 payment
                    // with a 5.00 discount shows 100.00.
                    texte = (listePaiements[i].Montant + escompte).ToString("C");
                    largeurTxt = largeurTexte(texte, fontP, ev.Graphics);
                    g.DrawString(texte, fontP, _brush, new Rectangle(760 - largeurTxt, y, 100, fontP.Height));
                    g.DrawString(listePaiements[i].Date.ToShortDateString(), fontP, _brush, new Rectangle(770, y, 100, fontP.Height));
                    g.DrawString(modePaiement, fontP, _brush, new Rectangle(860, y, 80, fontP.Height));
                    g.DrawString(param5, fontP, _brush, new Rectangle(960, y, 80, fontP.Height));
                    // Each row moves y down by exactly one 8-point line, even where the row used
                    // the 7-point font.
                    y += fontP.Height;

                    // These totals are class fields and are not reset here, so they keep adding up
                    // across every page of the print run.
                    totalMontant += listePaiements[i].Montant;
                    totalEscompte += escompte;

                    //il peut ne pas y avoir de mode de paiement dans la facture
                    string libelleMode = string.IsNullOrEmpty(modePaiement) ? listePaiements[i].IdModePaiement.ToString() : modePaiement;
                    // Groups amounts by payment-mode label in lesPaiements: column 0 holds the
                    // mode id, column 1 the label and column 2 the running total as currency text.
                    // Slots fill in order. A payment whose label matches none of 20 already filled
                    // slots is not added to the breakdown. Only Montant is grouped, never the
                    // discount.
                    for (int m = 0; m < 20; m++)
                    {
                        // The first empty slot means the label has not been seen yet, so a new
                        // group opens with this payment's amount.
                        if (lesPaiements[m, 1] == null || lesPaiements[m, 1] == "")
                        {
                            decimal montantPaiement = listePaiements[i].Montant;
                            lesPaiements[m, 0] = listePaiements[i].IdModePaiement.ToString();
                            lesPaiements[m, 1] = libelleMode;
                            lesPaiements[m, 2] = montantPaiement.ToString("C");
                            break;
                        }
                        else if (lesPaiements[m, 1] == libelleMode)
                        {
                            // For an existing label, the stored currency text is turned back into
                            // a number with Methodes.champDecimal, the amount is added and the
                            // result is formatted again. For example, a stored 10.00 plus a 5.00
                            // payment becomes 15.00.
                            decimal montantLigne = Methodes.champDecimal(lesPaiements[m, 2]);
                            montantLigne += listePaiements[i].Montant;
                            lesPaiements[m, 2] = montantLigne.ToString("C");
                            break;
                        }
                    }
                    // compteur moves forward only after a row is fully drawn and counted, so the
                    // next page resumes at the first row not yet printed.
                    compteur++;
                    // Printing stops once another row would reach y 800. The row just drawn is
                    // already counted.
                    if (y + fontP.Height * nbLignes >= 800)
                    {
                        break;
                    }
                }
                // Rows remain, so another page is needed.
                if (compteur < listePaiements.Count) ev.HasMorePages = true;
                else
                {
                    // Every row is printed but the page is full, so another page is still
                    // requested. On it the loop draws no rows and returns 145, which leaves room
                    // for the totals.
                    if (compteur >= listePaiements.Count && y + fontP.Height * nbLignes >= 800)
                    {
                        ev.HasMorePages = true;
                    }
                    else
                    {
                        ev.HasMorePages = false;
                    }
                }
            }
            // The returned y is the top of the first free line below the rows.
            return y;
        }

        /// <summary>
        /// Prints the totals block starting below ligne. At each stage it checks the 700 limit:
        /// once the block would start at or below it, the method sets ev.HasMorePages and stops
        /// drawing. The money totals and per-mode lines read the fields filled by
        /// DetailEncaissement.
        /// </summary>
        private void totalEncaissement(PrintPageEventArgs ev, int ligne)
        {
            // Dessiner TOTAL
            if (ligne >= 700)
            {
                // There is no room for even the first totals line, so the whole block moves to the
                // next page.
                ev.HasMorePages = true;
            }
            else
            {
                System.Drawing.Graphics g = ev.Graphics;
                System.Drawing.Font fontGGB = new System.Drawing.Font("Times New Roman", 9, System.Drawing.FontStyle.Bold);
                System.Drawing.Font fontP = new System.Drawing.Font("Times New Roman", 8);
                System.Drawing.Font fontPP = new System.Drawing.Font("Times New Roman", 7);
                System.Drawing.SolidBrush _brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                System.Drawing.Pen noir = new System.Drawing.Pen(System.Drawing.Color.Black);
                string texte = "";
                // A rule is drawn one bold line below the last row, from x 10 to largeur, and the
                // totals go just under it.
                g.DrawLine(noir, 10, ligne + fontGGB.Height, largeur, ligne + fontGGB.Height);
                ligne += fontGGB.Height;
                texte = totalMontant.ToString("C");
                int largeurTxt = largeurTexte(texte, fontGGB, ev.Graphics);
                // The bold totals end at 595, 685 and 765, five units right of the detail column
                // edges, which leaves room for the wider bold font.
                g.DrawString(texte, fontGGB, _brush, new Rectangle(595 - largeurTxt, ligne, 100, fontGGB.Height));
                texte = totalEscompte.ToString("C");
                largeurTxt = largeurTexte(texte, fontGGB, ev.Graphics);
                g.DrawString(texte, fontGGB, _brush, new Rectangle(685 - largeurTxt, ligne, 100, fontGGB.Height));
                texte = (totalMontant + totalEscompte).ToString("C");
                largeurTxt = largeurTexte(texte, fontGGB, ev.Graphics);
                g.DrawString(texte, fontGGB, _brush, new Rectangle(765 - largeurTxt, ligne, 100, fontGGB.Height));

                // Two blank bold lines separate the totals from the breakdown.
                ligne += fontGGB.Height * 2;

                // This label sits at x 290 on the same line as the first mode row. It notes that
                // the per-mode amounts were built from Montant only, without the discount.
                if (Langue.IsAnglais()) g.DrawString("Excludes Discount", fontGGB, _brush, new Rectangle(290, ligne, 300, fontGGB.Height));
                else g.DrawString("Exclue l'escompte", fontGGB, _brush, new Rectangle(290, ligne, 300, fontGGB.Height));

                //Paiement par mode de paiement
                for (int i = 0; i < 20; i++)
                {
                    // Slots are filled in order without gaps, so the first empty label marks the
                    // end of the breakdown.
                    if (lesPaiements[i, 1] == null || lesPaiements[i, 1] == "")
                    {
                        break;
                    }
                    g.DrawString(lesPaiements[i, 1], fontGGB, _brush, new Rectangle(10, ligne, 120, fontGGB.Height));
                    texte = lesPaiements[i, 2];
                    largeurTxt = largeurTexte(texte, fontGGB, ev.Graphics);
                    // Per-mode amounts are already formatted text and are right-aligned to end at
                    // x 250.
                    g.DrawString(texte, fontGGB, _brush, new Rectangle(250 - largeurTxt, ligne, 100, fontGGB.Height));
                    ligne += fontGGB.Height;
                }
                // Another two-line gap comes before the receivable figures, then space is checked
                // again.
                ligne += fontGGB.Height*2;

                if (ligne >= 700)
                {
                    ev.HasMorePages = true;
                }
                else
                {
                    //Montant dans les échantillons des paiements
                    decimal[] totalSample = Entites.Singleton.GetInstance.GetDatabase.GetPaiementClient.GetTotalRecevableATransferer(DatePaiement, idSucc);
                    decimal[] TotalEchantillons = Echantillons.Paiement.GetTotalNonTransfere(DatePaiement, idSucc);

                    if (Langue.IsAnglais())
                    {
                        // The label at x 290 notes that these figures include the discount, unlike
                        // the per-mode lines above.
                        g.DrawString("Payment", fontGGB, _brush, new Rectangle(10, ligne, 120, fontGGB.Height));
                        g.DrawString("Includes discount", fontGGB, _brush, new Rectangle(290, ligne, 300, fontGGB.Height));
                    }
                    else
                    {
                        g.DrawString("Paiement", fontGGB, _brush, new Rectangle(10, ligne, 120, fontGGB.Height));
                        g.DrawString("Inclut l'escompte", fontGGB, _brush, new Rectangle(290, ligne, 300, fontGGB.Height));
                    }
                    largeurTxt = largeurTexte((totalSample[0] + TotalEchantillons[0]).ToString("C"), fontGGB, ev.Graphics);
                    g.DrawString((totalSample[0] + TotalEchantillons[0]).ToString("C"), fontGGB, _brush, new Rectangle(250 - largeurTxt, ligne, 100, fontGGB.Height));
                    ligne += fontGGB.Height;
                    if (Langue.IsAnglais()) g.DrawString("Deposit", fontGGB, _brush, new Rectangle(10, ligne, 120, fontGGB.Height));
                    else g.DrawString("Dépôt", fontGGB, _brush, new Rectangle(10, ligne, 120, fontGGB.Height));
                    largeurTxt = largeurTexte((totalSample[1] + TotalEchantillons[1]).ToString("C"), fontGGB, ev.Graphics);
                    g.DrawString((totalSample[1] + TotalEchantillons[1]).ToString("C"), fontGGB, _brush, new Rectangle(250 - largeurTxt, ligne, 100, fontGGB.Height));

                    //Paiements annulés
                    List<Entites.Transaction.Paiement.Detruit> listeDetruit = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstDetruitNonTraite();

                    // The cancelled-payments section prints only when GetLstDetruitNonTraite
                    // returns at least one entry.
                    if (listeDetruit.Count > 0)
                    {
                        ligne += fontGGB.Height*2;
                        // The section title needs the line to be above 700. After that, every
                        // cancelled payment is drawn on this page with no further space check.
                        if (ligne >= 700)
                        {
                            ev.HasMorePages = true;
                        }
                        else
                        {
                            if (Langue.IsAnglais()) g.DrawString("CANCELLED TRANSFERRED PAYMENTS", fontP, _brush, new Rectangle(10, ligne, 400, fontP.Height));
                            else g.DrawString("PAIEMENTS TRANSFÉRÉS ANNULÉS", fontP, _brush, new Rectangle(10, ligne, 400, fontP.Height));
                            ligne += fontP.Height * 2;

                            // Each cancelled payment shows its invoice, client number, trimmed
                            // client name and amount in the same columns as the detail rows. The
                            // cancellation reason and the reference follow.
                            foreach (Entites.Transaction.Paiement.Detruit detruit in listeDetruit)
                            {
                                g.DrawString(detruit.Facture, fontP, _brush, new Rectangle(10, ligne, 80, fontP.Height));
                                g.DrawString(detruit.NoClient, fontP, _brush, new Rectangle(210, ligne, 200, fontP.Height));
                                g.DrawString(detruit.NomClient.Trim(), fontPP, _brush, new Rectangle(290, ligne, 160, fontPP.Height));
                                texte = detruit.Montant.ToString("C");
                                largeurTxt = largeurTexte(texte, fontP, ev.Graphics);
                                g.DrawString(texte, fontP, _brush, new Rectangle(595 - largeurTxt, ligne, 100, fontP.Height));
                                // The discount title's width, measured in the bold font, sets
                                // where the cancellation reason starts: 680 minus that width. The
                                // reason's rectangle runs the full page width so long text is not
                                // cut short.
                                texte = Langue.GetChaine("Escompte").ToUpper();
                                largeurTxt = largeurTexte(texte, fontGGB, ev.Graphics);
                                g.DrawString(detruit.RaisonAnnulation, fontP, _brush, new Rectangle(680 - largeurTxt, ligne, ev.PageBounds.Width, fontP.Height));
                                g.DrawString(detruit.Reference.ToString(), fontP, _brush, new Rectangle(80, ligne, 100, fontP.Height));
                                // Each row moves down by one bold line height, even though the row
                                // text uses the smaller fonts.
                                ligne += fontGGB.Height;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws the title row with fixed English or French labels, the centred payment date with
        /// its "less than" line, and a right-aligned date on that second line. On the first page
        /// (compteur zero) that date is the first payment's date in lstPaiements; on later pages it
        /// is dateEnCours. Nothing is drawn there when lstPaiements is empty.
        /// </summary>
        private void EntetePaiementParJour(PrintPageEventArgs ev)
        {
            var gfx = ev.Graphics;
            System.Drawing.Font font = new System.Drawing.Font("Times New Roman", 8);
            System.Drawing.SolidBrush _brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

            System.Drawing.StringFormat strlG = new System.Drawing.StringFormat();
            strlG.Alignment = System.Drawing.StringAlignment.Center;
            // Far alignment right-aligns the extra date inside a rectangle that ends 60 units from
            // the right edge of the page.
            System.Drawing.StringFormat strlD = new System.Drawing.StringFormat();
            strlD.Alignment = System.Drawing.StringAlignment.Far;
            int y = font.Height * 7 + 20;
            //****** Entête
            if (Langue.IsAnglais()==true)
            {
                gfx.DrawString("INVOICE", font, _brush, new Rectangle(10, y, 60, font.Height));
                gfx.DrawString("REF.", font, _brush, new Rectangle(80, y, 100, font.Height));
                gfx.DrawString("REF. DATE", font, _brush, new Rectangle(130, y, 90, font.Height));
                gfx.DrawString("CUSTOMER", font, _brush, new Rectangle(210, y, 90, font.Height));
                gfx.DrawString("CUSTOMER NAME", font, _brush, new Rectangle(290, y, 250, font.Height));
                gfx.DrawString("BRANCH", font, _brush, new Rectangle(450, y, 100, font.Height));
                // Unlike EnteteEncaissement, the amount, discount and payment titles here are
                // left-aligned at fixed positions rather than right-aligned to the value edges.
                gfx.DrawString("AMOUNT", font, _brush, new Rectangle(520, y, 100, font.Height));
                gfx.DrawString("DISCOUNT", font, _brush, new Rectangle(610, y, 100, font.Height));
                gfx.DrawString("PAYMENT", font, _brush, new Rectangle(690, y, 110, font.Height));
                gfx.DrawString("DATE PAID", font, _brush, new Rectangle(770, y, 200, font.Height));
                gfx.DrawString("PYMT METHOD", font, _brush, new Rectangle(860, y, 200, font.Height));
                gfx.DrawString("USER", font, _brush, new Rectangle(960, y, 200, font.Height));

                //****** Date
                gfx.DrawString(DatePaiement.ToLongDateString().ToUpper(), font, _brush, new Rectangle(0, 52, ev.PageBounds.Width, font.Height), strlG);
                // The extra date shares this line's y with the "less than" text but is
                // right-aligned, so both can appear on the same line.
                gfx.DrawString("and less than that date".ToUpper(), font, _brush, new Rectangle(0, 52 + font.Height, ev.PageBounds.Width, font.Height), strlG);
                //Date d'impression
                if (compteur == 0 && lstPaiements.Count > 0) gfx.DrawString(lstPaiements[compteur].Date.ToLongDateString(), font, _brush, new Rectangle(0, 52 + font.Height, ev.PageBounds.Width - 60, font.Height), strlD);
                else if (lstPaiements.Count > 0) gfx.DrawString(dateEnCours.ToLongDateString(), font, _brush, new Rectangle(0, 52 + font.Height, ev.PageBounds.Width - 60, font.Height), strlD);
            }
            else
            {
                // The French branch draws the same layout with French labels at identical
                // positions.
                gfx.DrawString("FACTURE", font, _brush, new Rectangle(10, y, 60, font.Height));
                gfx.DrawString("RÉF.", font, _brush, new Rectangle(80, y, 100, font.Height));
                gfx.DrawString("DATE RÉF.", font, _brush, new Rectangle(130, y, 90, font.Height));
                gfx.DrawString("CLIENT", font, _brush, new Rectangle(210, y, 90, font.Height));
                gfx.DrawString("NOM DU CLIENT", font, _brush, new Rectangle(290, y, 250, font.Height));
                gfx.DrawString("SUCC.", font, _brush, new Rectangle(450, y, 100, font.Height));
                gfx.DrawString("MONTANT", font, _brush, new Rectangle(520, y, 100, font.Height));
                gfx.DrawString("ESCOMPTE", font, _brush, new Rectangle(610, y, 100, font.Height));
                gfx.DrawString("PAIEMENT", font, _brush, new Rectangle(690, y, 110, font.Height));
                gfx.DrawString("DATE PAYÉ", font, _brush, new Rectangle(770, y, 200, font.Height));
                gfx.DrawString("MODE DE PMT", font, _brush, new Rectangle(860, y, 200, font.Height));
                gfx.DrawString("USAGER", font, _brush, new Rectangle(960, y, 200, font.Height));

                //****** Date
                gfx.DrawString(DatePaiement.ToLongDateString().ToUpper(), font, _brush, new Rectangle(0, 52, ev.PageBounds.Width, font.Height), strlG);
                gfx.DrawString("et inférieur à cette date".ToUpper(), font, _brush, new Rectangle(0, 52 + font.Height, ev.PageBounds.Width, font.Height), strlG);

                //Date d'impression
                if (compteur == 0 && lstPaiements.Count > 0) gfx.DrawString(lstPaiements[compteur].Date.ToLongDateString(), font, _brush, new Rectangle(0, 52 + font.Height, ev.PageBounds.Width - 60, font.Height), strlD);
                else if (lstPaiements.Count > 0) gfx.DrawString(dateEnCours.ToLongDateString(), font, _brush, new Rectangle(0, 52 + font.Height, ev.PageBounds.Width - 60, font.Height), strlD);
            }
        }
    }
}
