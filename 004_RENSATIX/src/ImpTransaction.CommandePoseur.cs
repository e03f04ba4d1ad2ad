/*
 * Draws the pages of an installer order, with its client and ship-to blocks, the detail rows, the
 * comment, and the totals and signature footer. The header method draws the address blocks and
 * column titles, and it reloads the shared `transaction` field from `reference` as it does so. The
 * detail method draws rows starting at index `compteur`. That index is a field, so each later page
 * resumes where the previous one stopped, and the method sets `HasMorePages` once Y passes 900.
 * After the last row, the same method prints the comment and then calls the footer, so the footer
 * is drawn only on the page where the comment fits.
 */
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace RENSATIX {
    public partial class ImpTransaction : PrintDocument {
        /// <summary>
        /// Overwrites the `transaction` field with the transaction found by `reference`, and reads
        /// the client and its phone list from it, before drawing anything.
        /// </summary>
        private void EnteteCommandePoseur(PrintPageEventArgs ev) {
            Graphics grWith = ev.Graphics;
            Font fontTextGras = new("Segoe UI", 10);
            Font fontText = new("Segoe UI", 9);
            Font fontSmall = new("Segoe UI", 8);
            SolidBrush aBrush = new(Color.Black);
            transaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(reference));

            Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient, null, null, true);
            List<Comptabilite.Client.Telephone> LstTelephoneClient = Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(client.IdClient);

            // The array has one slot per phone. A phone whose type matches none of the four cases
            // below leaves its slot null.
            string[] lstTelephones = new string[LstTelephoneClient.Count];
            // A single flag is passed by ref to every `formatTelephone` call, so every call shares
            // the same variable.
            bool telephoneFormate = false;
            for (int k = 0; k < LstTelephoneClient.Count; k++) {
                switch (LstTelephoneClient[k].TypeTelephone) {
                    case Entites.Parametre.TypeTelephone.fax:
                        lstTelephones[k] = "Télécopieur/Fax : " + Methodes.formatTelephone(LstTelephoneClient[k].Numero, ref telephoneFormate);
                        break;
                    case Entites.Parametre.TypeTelephone.cellulaire:
                        lstTelephones[k] = "Cellulaire/Mobile : " + Methodes.formatTelephone(LstTelephoneClient[k].Numero, ref telephoneFormate);
                        break;
                    case Entites.Parametre.TypeTelephone.telephone:
                        lstTelephones[k] = "Téléphone/Phone : " + Methodes.formatTelephone(LstTelephoneClient[k].Numero, ref telephoneFormate);
                        break;
                    case Entites.Parametre.TypeTelephone.pagette:
                        lstTelephones[k] = "Pagette/Pager : " + Methodes.formatTelephone(LstTelephoneClient[k].Numero, ref telephoneFormate);
                        break;
                }
            }

            Entites.Parametre Param = new((string)null, (string)null, true);

            // When the setting is on, the client block is drawn on the left, with its name on row
            // 1 and its address on rows 1 to 2 below y = 160. Phones start at row 4, so with a
            // line height h, phone 0 lands at 160 + 4h.
            if (Param.AfficherClientCommandeFS) {
                grWith.DrawString("CLIENT :", fontSmall, aBrush, new Rectangle(30, 155, 240, fontSmall.Height));
                grWith.DrawString(string.Concat(client.Prenom, " ", client.Nom), fontSmall, aBrush, new Rectangle(50, 160 + fontSmall.Height, 500, fontSmall.Height));
                grWith.DrawString(string.Concat(client.Adresse, " ", client.Ville, " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(client.IdProvince), "), ", client.CodePostal), fontSmall, aBrush, new Rectangle(50, 160 + fontSmall.Height * 2, 400, fontSmall.Height * 2));
                for (int p = 0; p < lstTelephones.Length; p++) {
                    // At most three phones are printed (p = 0, 1 and 2), whatever the list length.
                    if (p > 2)
                        break;
                    grWith.DrawString(lstTelephones[p], fontSmall, aBrush, new Rectangle(50, Convert.ToInt32(160f + fontSmall.GetHeight() * (p + 4)), 340, fontSmall.Height));
                }
            }

            grWith.DrawString("EXPÉDIÉ À/DELIVERED TO :", fontSmall, aBrush, new Rectangle(420, 155, 240, fontSmall.Height));
            if (!string.IsNullOrWhiteSpace(transaction.ExpedieA1)) {
                grWith.DrawString(transaction.ExpedieA1, fontSmall, aBrush, new Rectangle(440, 160 + fontSmall.Height, 400, fontSmall.Height));
                grWith.DrawString(transaction.ExpedieA2, fontSmall, aBrush, new Rectangle(440, 160 + fontSmall.Height * 2, 400, fontSmall.Height));
                grWith.DrawString(transaction.ExpedieA3, fontSmall, aBrush, new Rectangle(440, 160 + fontSmall.Height * 3, 400, fontSmall.Height));
                grWith.DrawString(transaction.ExpedieA4, fontSmall, aBrush, new Rectangle(440, 160 + fontSmall.Height * 4, 400, fontSmall.Height));
            } else if (!Param.AfficherClientCommandeFS) {
                grWith.DrawString(string.Concat(client.Adresse, " ", client.Ville, " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(client.IdProvince), "), ", client.CodePostal), fontSmall, aBrush, new Rectangle(440, 160 + fontSmall.Height * 2, 400, fontSmall.Height * 2));
                for (int u = 0; u < lstTelephones.Length; u++) {
                    if (u > 2)
                        break;
                    grWith.DrawString(lstTelephones[u], fontSmall, aBrush, new Rectangle(440, Convert.ToInt32(160f + fontSmall.GetHeight() * (u + 4)), 340, fontSmall.Height));
                }
            } else {
                grWith.DrawString("MÊME / SAME", fontSmall, aBrush, new Rectangle(440, 160 + fontSmall.Height, 400, fontSmall.Height));
            }

            // Column titles sit at y = 270 as two stacked lines, French over English. Row spacing
            // uses the 10 pt font's height even though the text is drawn in 9 pt.
            grWith.DrawString("LIGNE", fontText, aBrush, new Rectangle(20, 270, 170, fontTextGras.Height));
            grWith.DrawString("LINE", fontText, aBrush, new Rectangle(20, 270 + fontTextGras.Height, 170, fontTextGras.Height));

            grWith.DrawString("CODE", fontText, aBrush, new Rectangle(75, 270, 100, fontTextGras.Height));


            grWith.DrawString("INSTALLATION", fontText, aBrush, new Rectangle(140, 270, 100, fontTextGras.Height));
            grWith.DrawString("DÉTAILS/DETAILS", fontText, aBrush, new Rectangle(140, 270 + fontTextGras.Height, 100, fontTextGras.Height));
            // Order type decides whether the column beside the details is titled as a quantity or
            // as hours.
            if (CommandePoseur.TypeCommande == CommandePoseur.Type.commande) {
                grWith.DrawString("QUANTITÉ", fontText, aBrush, new Rectangle(560, 270, 150, fontTextGras.Height));
                grWith.DrawString("QUANTITY", fontText, aBrush, new Rectangle(560, 270 + fontTextGras.Height, 150, fontTextGras.Height));
            } else {
                grWith.DrawString("HEURE", fontText, aBrush, new Rectangle(560, 270, 150, fontTextGras.Height));
                grWith.DrawString("HOUR", fontText, aBrush, new Rectangle(560, 270 + fontTextGras.Height, 150, fontTextGras.Height));
            }

            // Price and total titles appear only when prices are printed, matching the value
            // columns drawn per row.
            if (ImprimerPrix) {
                grWith.DrawString("PRIX", fontText, aBrush, new Rectangle(700, 270, 300, fontTextGras.Height));
                grWith.DrawString("PRICE", fontText, aBrush, new Rectangle(700, 270 + fontTextGras.Height, 300, fontTextGras.Height));
                grWith.DrawString("TOTAL", fontText, aBrush, new Rectangle(760, 270, 300, fontTextGras.Height));
            }

        }
        /// <summary>
        /// Draws rows from Y = 325 until `HasMorePages` is set or the footer has been drawn.
        /// Because `compteur` is a field, a call for the next page starts at the first row not yet
        /// printed.
        /// </summary>
        private void LstDetailCommandePoseur(PrintPageEventArgs ev) {
            Graphics grWith = ev.Graphics;
            Font fontText = new("Segoe UI", 8);
            SolidBrush aBrush = new(Color.Black);
            Pen aPen = new(Color.Black);
            StringFormat formatage = new();
            formatage.Alignment = StringAlignment.Far;
            int Y = 325;

            while (!ev.HasMorePages) {
                // Every row is printed at this point. The comment's wrapped height is estimated by
                // subtracting the usable width from the measured width, one line at a time. For
                // example, with a usable width of 790 and a measured width of 2000: 2000 → 1210 →
                // 420 gives two extra lines, so the box is 3 lines tall.
                if (compteur >= LstDtlCommandePoseur.Count) {
                    SizeF szeCommentaire = grWith.MeasureString(CommandePoseur.Commentaire.Replace("\n", ""), fontText);
                    Rectangle rtc = new Rectangle(20, Y + fontText.Height, ev.PageBounds.Width - 60, fontText.Height);
                    while (szeCommentaire.Width > (ev.PageBounds.Width - 60)) {
                        szeCommentaire.Width = szeCommentaire.Width - (ev.PageBounds.Width - 60);
                        rtc.Height += fontText.Height;
                    }

                    // If the comment would start too low, a new page is requested without
                    // advancing `compteur`. The next call then falls straight into this branch at
                    // Y = 325 and prints the comment and footer there.
                    if (Y >= 900 + fontText.Height) {
                        ev.HasMorePages = true;
                        return;
                    } else {
                        grWith.DrawString("COMMENTAIRE/COMMENT", fontText, aBrush, new Rectangle(20, Y, 300, fontText.Height));
                        // Replaces newlines with spaces in the order object itself, so the change
                        // persists after printing.
                        if (CommandePoseur.Commentaire.Contains("\n"))
                            CommandePoseur.Commentaire = CommandePoseur.Commentaire.Replace("\n", " ");
                        grWith.DrawString(CommandePoseur.Commentaire, fontText, aBrush, rtc);
                        PiedPageCommandePoseur(ev);
                        return;
                    }
                }

                // Each row draws line number, code, right-aligned quantity, unit (orders only)
                // and, optionally, unit price and line total, all on the row's starting Y.
                CommandePoseur.Detail dtl = LstDtlCommandePoseur[compteur];
                grWith.DrawString(dtl.Ligne.ToString(), fontText, aBrush, new Rectangle(20, Y, 40, fontText.Height));
                grWith.DrawString(dtl.Code, fontText, aBrush, new Rectangle(75, Y, 65, fontText.Height));
                grWith.DrawString(Methodes.DecimalToString(dtl.Quantite), fontText, aBrush, new Rectangle(560, Y, 60, fontText.Height), formatage);
                if (CommandePoseur.TypeCommande == CommandePoseur.Type.commande) grWith.DrawString(dtl.UM, fontText, aBrush, new Rectangle(625, Y, 75, fontText.Height));
                if (ImprimerPrix) {
                    grWith.DrawString(dtl.Cout.ToString("C"), fontText, aBrush, new Rectangle(675, Y, 60, fontText.Height), formatage);
                    // Line total is quantity × unit cost, rounded to cents with halves away from
                    // zero. For example, 2.5 × 10.05 = 25.125 prints as 25.13.
                    grWith.DrawString(Math.Round(Convert.ToDecimal(dtl.Quantite) * dtl.Cout, 2, MidpointRounding.AwayFromZero).ToString("C"), fontText, aBrush, new Rectangle(740, Y, 60, fontText.Height), formatage);
                }

                // Wrap estimate for the installation text is one extra line per 420 px of measured
                // width beyond the first. For example, a width of 900 goes 900 → 480 → 60, so the
                // box grows to 3 lines and Y advances by 2 lines. The box keeps the original top;
                // only later elements shift down.
                SizeF sze = grWith.MeasureString(dtl.Installation, fontText);
                Rectangle rtcInstallation = new Rectangle(140, Y, 420, fontText.Height);
                while (sze.Width > 420) {
                    Y += fontText.Height;
                    sze.Width = sze.Width - 420;
                    rtcInstallation.Height += fontText.Height;
                }

                grWith.DrawString(dtl.Installation, fontText, aBrush, rtcInstallation);
                sze = grWith.MeasureString(dtl.Details, fontText);
                // Details start one line plus 5 px below the current Y. That Y already includes
                // the lines added for a wrapped installation text, so both texts get their own
                // space.
                Rectangle rtcDetails = new Rectangle(140, Y + fontText.Height + 5, 420, fontText.Height);
                while (sze.Width > 420) {
                    Y += fontText.Height;
                    sze.Width = sze.Width - 420;
                    rtcDetails.Height += fontText.Height;
                }

                grWith.DrawString(dtl.Details, fontText, aBrush, rtcDetails);
                // Each row consumes three lines plus 5 px past whatever wrapping added.
                Y += fontText.Height * 3 + 5;
                compteur = compteur + 1;
                // A page break is requested only when rows remain. If this was the last row, the
                // loop continues on the same page into the comment branch, which makes its own
                // check against 900 + one line.
                if (Y >= 900 && compteur < LstDtlCommandePoseur.Count)
                    ev.HasMorePages = true;
            }
        }
        private void PiedPageCommandePoseur(PrintPageEventArgs ev) {
            Graphics grWith = ev.Graphics;
            Font fontText = new("Segoe UI", 10);
            Font fontTextSmall = new("Segoe UI", 6);
            SolidBrush aBrush = new(Color.Black);
            StringFormat formatage = new();
            formatage.Alignment = StringAlignment.Far;
            StringFormat fmt = new();
            fmt.Alignment = StringAlignment.Center;
            // Supplier and transaction come from the order's own ids, not from the `transaction`
            // field that the header loads by `reference`.
            Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(CommandePoseur.IdFournisseurService, false, null, null);
            Entites.Transaction trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(CommandePoseur.IdTransaction, null, null, true);
            // Tax group is chosen in a fixed order. The transaction's group is used first. If that
            // is missing or has no taxes, the fallback is the supplier's payable default group,
            // unless the accounting mode is acomba, in which case the application's default group
            // is used.
            if (ImprimerPrix && CommandePoseur.TypeCommande == CommandePoseur.Type.commande) {
                Comptabilite.Taxe.Groupe Taxe = null;
                Taxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(trans.IdTaxeGroupe);
                if (Taxe == null || !(Taxe.LstTaxes.Count > 0)) {
                    Entites.Parametre Param = new((string)null, (string)null, true);
                    if (Param.GestionDeLaComptabilite != Entites.Parametre.GestionComptabilite.acomba) {
                        Payable payable = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(fournisseur.IdPayable);
                        Taxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(payable.IdGroupeTaxeDefaut);
                    } else
                        Taxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Singleton.GetInstance.Parametre.NoGroupeTaxeDefaut);
                }

                string NoTaxe1 = string.Empty, NoTaxe2 = string.Empty;
                decimal Taux1 = new decimal(0), Taux2 = new decimal(0);
                // Only groups holding exactly one or two taxes are used. Any other count leaves
                // both numbers empty and both rates at zero.
                if (Taxe?.LstTaxes.Count == 1) {
                    NoTaxe1 = Taxe.LstTaxes[0].Numero;
                    Taux1 = Convert.ToDecimal(Taxe.LstTaxes[0].Taux);
                } else if (Taxe?.LstTaxes.Count == 2) {
                    NoTaxe1 = Taxe.LstTaxes[0].Numero;
                    Taux1 = Convert.ToDecimal(Taxe.LstTaxes[0].Taux);
                    NoTaxe2 = Taxe.LstTaxes[1].Numero;
                    Taux2 = Convert.ToDecimal(Taxe.LstTaxes[1].Taux);
                }

                // When the first tax has Ordre 2, the two slots are swapped so the order-1 tax
                // prints first. With a single such tax, it moves to the second slot and the first
                // slot becomes empty with a zero rate.
                if (Taxe?.LstTaxes.Count > 0 && Taxe.LstTaxes[0].Ordre == 2) {
                    string NoTaxeTemporaire = NoTaxe1;
                    decimal TauxTemporaire = Taux1;
                    NoTaxe1 = NoTaxe2;
                    Taux1 = Taux2;
                    NoTaxe2 = NoTaxeTemporaire;
                    Taux2 = TauxTemporaire;
                }

                // Subtotal sums unrounded line amounts and rounds once, so it can differ by a cent
                // from adding the printed line totals. Rates are multiplied directly, for example
                // 100.00 × 0.05 = 5.00 and 100.00 × 0.09975 = 9.975 → 9.98, giving a total of
                // 114.98.
                decimal decSousTotal = Math.Round(LstDtlCommandePoseur.Sum(dtl => dtl.Cout * Convert.ToDecimal(dtl.Quantite)), 2, MidpointRounding.AwayFromZero);
                decimal decTaxe1 = Math.Round(decSousTotal * Taux1, 2, MidpointRounding.AwayFromZero);
                decimal decTaxe2 = Math.Round(decSousTotal * Taux2, 2, MidpointRounding.AwayFromZero);
                grWith.DrawString("SOUS-TOTAL/SUB TOTAL", fontText, aBrush, new Rectangle(550, 925, 300, fontText.Height));
                grWith.DrawString(decSousTotal.ToString("C"), fontText, aBrush, new Rectangle(720, 925, 80, fontText.Height), formatage);
                grWith.DrawString(NoTaxe1, fontText, aBrush, new Rectangle(550, 925 + fontText.Height, 220, fontText.Height));
                grWith.DrawString(decTaxe1.ToString("C"), fontText, aBrush, new Rectangle(720, 925 + fontText.Height, 80, fontText.Height), formatage);
                // The second tax line is drawn only when it has a number. Its amount is still
                // added to the total below, where it is zero if no rate was set.
                if (!string.IsNullOrWhiteSpace(NoTaxe2)) {
                    grWith.DrawString(NoTaxe2, fontText, aBrush, new Rectangle(550, 925 + fontText.Height * 2, 220, fontText.Height));
                    grWith.DrawString(decTaxe2.ToString("C"), fontText, aBrush, new Rectangle(720, 925 + fontText.Height * 2, 80, fontText.Height), formatage);
                }

                grWith.DrawString("TOTAL", fontText, aBrush, new Rectangle(550, 925 + fontText.Height * 3, 220, fontText.Height));
                grWith.DrawString(Math.Round(decSousTotal + decTaxe1 + decTaxe2, 2, MidpointRounding.AwayFromZero).ToString("C"), fontText, aBrush, new Rectangle(720, 925 + fontText.Height * 3, 80, fontText.Height), formatage);
            } else if (ImprimerPrix && CommandePoseur.TypeCommande == CommandePoseur.Type.heure) {
                // Hourly orders show the summed quantities as hours with two decimals, plus the
                // summed cost rounded to cents. No tax is applied.
                decimal decNbHeures = LstDtlCommandePoseur.Sum(dtl => dtl.Quantite);
                decimal decTotalHeures = Math.Round(LstDtlCommandePoseur.Sum(dtl => dtl.Cout * Convert.ToDecimal(dtl.Quantite)), 2, MidpointRounding.AwayFromZero);
                grWith.DrawString("TOTAL HEURE/TOTAL HOUR", fontText, aBrush, new Rectangle(550, 925, 300, fontText.Height));
                grWith.DrawString(decNbHeures.ToString("N2"), fontText, aBrush, new Rectangle(720, 925, 80, fontText.Height), formatage);
                grWith.DrawString("TOTAL", fontText, aBrush, new Rectangle(550, 925 + fontText.Height, 220, fontText.Height));
                grWith.DrawString(decTotalHeures.ToString("C"), fontText, aBrush, new Rectangle(720, 925 + fontText.Height, 80, fontText.Height), formatage);
            }

            // The left column shows the labels for supplier, work period and salesperson, chosen
            // by interface language.
            if (!Langue.IsAnglais())
            {
                grWith.DrawString("Fourn. de service : ", fontText, aBrush, new Rectangle(20, 925, 300, fontText.Height));
                grWith.DrawString("Période des travaux : ", fontText, aBrush, new Rectangle(20, 925 + fontText.Height, 300, fontText.Height));
                grWith.DrawString("Vendeur : ", fontText, aBrush, new Rectangle(20, 925 + fontText.Height * 2, 300, fontText.Height));
            } else {
                grWith.DrawString("Service provider : ", fontText, aBrush, new Rectangle(20, 925, 300, fontText.Height));
                grWith.DrawString("Duration of work : ", fontText, aBrush, new Rectangle(20, 925 + fontText.Height, 300, fontText.Height));
                grWith.DrawString("Salesperson : ", fontText, aBrush, new Rectangle(20, 925 + fontText.Height * 2, 300, fontText.Height));
            }

            // The value column starts after the width of a longer label that is measured but never
            // drawn. This keeps values to the right of every drawn label in both languages.
            SizeF szeTextePaiement = Langue.IsAnglais() ? grWith.MeasureString("Expected delivery date : ", fontText) : grWith.MeasureString("Date de livraison prévue : ", fontText);
            string strSalesperson = string.Empty;
            string strPeriodeTravaux = string.Empty;
            // Salesperson name stays empty when no user matches the transaction's seller id.
            var trvs = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(trans.IdUsagerVendeur, null, null, true);
            if (trvs != null)
                strSalesperson = trvs.Prenom + " " + trvs.Nom;
            // Work period allows open ends. A missing start or end prints as "...", and when both
            // dates are missing the text stays empty.
            if (Langue.IsAnglais()) {
                if ((CommandePoseur.DebutTravaux != null) & (CommandePoseur.FinTravaux != null))
                    strPeriodeTravaux = string.Concat(
                        "From ",
                        CommandePoseur.DebutTravaux.Value.ToShortDateString(),
                        " to ",
                        CommandePoseur.FinTravaux.Value.ToShortDateString());
                else if (CommandePoseur.DebutTravaux != null)
                    strPeriodeTravaux = string.Concat(
                        "From ",
                        CommandePoseur.DebutTravaux.Value.ToShortDateString(),
                        " to ...");
                else if (CommandePoseur.FinTravaux != null)
                    strPeriodeTravaux = string.Concat(
                        "... to ",
                        CommandePoseur.FinTravaux.Value.ToShortDateString());
            } else {
                if ((CommandePoseur.DebutTravaux != null) & (CommandePoseur.FinTravaux != null))
                    strPeriodeTravaux = string.Concat(
                        "Du ",
                        CommandePoseur.DebutTravaux.Value.ToShortDateString(),
                        " au ",
                        CommandePoseur.FinTravaux.Value.ToShortDateString());
                else if (CommandePoseur.DebutTravaux != null)
                    strPeriodeTravaux = string.Concat(
                        "Du ",
                        CommandePoseur.DebutTravaux.Value.ToShortDateString(),
                        " au ...");
                else if (CommandePoseur.FinTravaux != null)
                    strPeriodeTravaux = string.Concat(
                        "... Au ",
                        CommandePoseur.FinTravaux.Value.ToShortDateString());
            }

            // Display name is used when it has text; otherwise the supplier's legal name is used.
            string nomAffichage = !string.IsNullOrWhiteSpace(fournisseur.NomAffichage) ? fournisseur.NomAffichage : fournisseur.Nom;
            if (string.IsNullOrWhiteSpace(nomAffichage))
                nomAffichage = fournisseur.Nom;

            grWith.DrawString(
                nomAffichage,
                fontText,
                aBrush,
                new RectangleF(20.0F + szeTextePaiement.Width + 5.0F, 925.0F, 300.0F, fontText.Height));
            grWith.DrawString(
                strPeriodeTravaux,
                fontText,
                aBrush,
                new RectangleF(20.0F + szeTextePaiement.Width + 5.0F, 925.0F + fontText.Height, 300.0F, fontText.Height));
            grWith.DrawString(
                strSalesperson,
                fontText,
                aBrush,
                new RectangleF(20.0F + szeTextePaiement.Width + 5.0F, 925.0F + fontText.Height * 2, 300.0F, fontText.Height));
            // Page number comes from the `page` field, which this method only reads.
            grWith.DrawString("Page : " + page.ToString(), fontText, aBrush, new Rectangle(20, 925 + fontText.Height * 3, 100, fontText.Height));
            string strConditions = string.Empty;
            bool first = true;
            // Conditions are joined with " • " between them, without a leading separator. An empty
            // list gives an empty string.
            foreach (var lstConditions in CommandePoseur.Conditions.GetLstConditions()) {
                if (first) {
                    strConditions = lstConditions.Description;
                    first = false;
                } else
                    strConditions = strConditions + " • " + lstConditions.Description;
            }
            // Conditions print centered in 6 pt text, in a box four small lines tall, starting
            // five footer lines plus 5 px below y = 925.
            grWith.DrawString(strConditions, fontTextSmall, aBrush, new Rectangle(10, 925 + fontText.Height * 5 + 5, ev.PageBounds.Width - 60, fontTextSmall.Height * 4), fmt);
        }
    }
}
