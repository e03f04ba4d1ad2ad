/*
 * Draws the totals area and the buyer block of a transaction PDF page with Syncfusion graphics.
 * CalculerTotaux takes the subtotal and two taxes from exactly one source, chosen in this order:
 * idFacture, transactionEnCours, inscriptionEnCours, then multiTransaction. It then draws
 * subtotal, taxes, total, the payments received and the balance due near the bottom of the page.
 * The payment list starts from the shared field compteurPaiement and advances it. When the list
 * overflows, it sets hasMorePage and clears ImprimerVerso, so a later call resumes at the next
 * unprinted payment. ImprimerVenduA draws the name, address, phones and optional client at the top
 * left.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace RENSATIX.Impression
{
    public partial class ImpTransaction : PrintDocument    
    {

        public partial class PDF
        {

            /// <summary>
            /// Reads stored invoice values or recomputes totals from database rows, depending on
            /// which source is set. It draws every result at fixed coordinates. It also checks the
            /// receivable's currency only to decide whether the total labels carry an ISO code.
            /// </summary>
            private void CalculerTotaux(Syncfusion.Pdf.PdfPage page, MySqlConnector.MySqlCommand commande, RENSATIX.Comptabilite.Client client)
            {
                Syncfusion.Pdf.Graphics.PdfGraphics graph = page.Graphics;
                Syncfusion.Pdf.Graphics.PdfStandardFont fontBold = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.TimesRoman, 8, Syncfusion.Pdf.Graphics.PdfFontStyle.Bold);
                Syncfusion.Pdf.Graphics.PdfStandardFont font_plus_petit = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.TimesRoman, 7);
                Syncfusion.Pdf.Graphics.PdfStandardFont font_small = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.TimesRoman, 8);
                Syncfusion.Pdf.Graphics.PdfSolidBrush brush = new Syncfusion.Pdf.Graphics.PdfSolidBrush(Color.Black);
                Syncfusion.Pdf.Graphics.PdfSolidBrush brush_red = new Syncfusion.Pdf.Graphics.PdfSolidBrush(Color.Red);
                // Amounts are drawn in a 60-wide box at x 540 with this right alignment, so every
                // figure ends at x 600 under the labels that start at x 380.
                Syncfusion.Pdf.Graphics.PdfStringFormat format_right = new Syncfusion.Pdf.Graphics.PdfStringFormat();
                format_right.Alignment = Syncfusion.Pdf.Graphics.PdfTextAlignment.Right;

                // ---------------------------------------------------------------
                // Calcul des totaux dont la taxe peut changer
                // ---------------------------------------------------------------

                Entites.GetDatabase.StructTotaux totaux = new Entites.GetDatabase.StructTotaux();
                // Only the branches for an invoice, a transaction or an inscription read the
                // amount already paid. The multiTransaction branch leaves it at 0. It is
                // subtracted from the total to give the balance due.
                decimal paiementMontant = 0;
                Boolean conversion = false;
                RENSATIX.Comptabilite.Devise devise = null;
                RENSATIX.Comptabilite.Recevable recevable = null;
                // The receivable is looked up in the same order as the totals branches below. The
                // multiTransaction case uses the client's receivable.
                if (transactionEnCours != null) recevable = Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, transactionEnCours.IdRecevable);
                else if (inscriptionEnCours != null) recevable = Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, inscriptionEnCours.IdRecevable);
                else if (multiTransaction != null) recevable = Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, client.IdRecevable);
                if (recevable != null)
                {
                    Entites.Parametre.Comptabilite parComptabilite = new Entites.Parametre.Comptabilite(commande);
                    // A receivable in a currency other than the default only changes the TOTAL and
                    // DUE labels, which get the currency's IsoCode. Amounts are still formatted
                    // with the current culture's "C" format and are not converted here.
                    if (parComptabilite.IdDeviseDefaut != recevable.IdDevise)
                    {
                        conversion = true;
                        devise = Entites.Singleton.GetInstance.GetDatabase2.GetDevise.GetDeviseParId(commande, recevable.IdDevise);
                    }
                }

                // A set invoice id wins over every other source. Subtotal, taxes and their labels
                // come straight from the stored invoice, and the paid amount is summed for that
                // invoice.
                if (idFacture > 0)
                {
                    Entites.Transaction.Facture facture_affichee = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(commande, idFacture);
                    totaux = new Entites.GetDatabase.StructTotaux(facture_affichee.SousTotal, facture_affichee.Taxe1, facture_affichee.Taxe2,
                        facture_affichee.LibelleTaxe1, facture_affichee.LibelleTaxe2);
                    paiementMontant = Entites.Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetTotalPayeParFacture(commande, idFacture);
                    // The holdback is only handled when the invoice has a rate above zero. A null
                    // or zero rate draws nothing at y 660.
                    if (facture_affichee.RetenueContractuelle.HasValue && facture_affichee.RetenueContractuelle.Value > 0M)
                    {
                        // Chooses between two displays. The first shows an informational holdback
                        // amount. The second shows the subtotal before a holdback line that is
                        // already part of the invoice.
                        Boolean appliquerSurfacParamMultitrans = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.RetenueAppliquerSurFacture(commande, idFacture);
                        if (appliquerSurfacParamMultitrans == false)
                        {
                            // The holdback and each tax on it are rounded separately to cents,
                            // away from zero. For example, subtotal 1000.00 at rate 0.10 gives
                            // 100.00. With rates 0.05 and 0.09975 the taxes are 5.00 and 9.98
                            // (9.975 rounds up), for 114.98 in all.
                            decimal retenueContractuelle = Math.Round(totaux.soustotal * facture_affichee.RetenueContractuelle.Value, 2, MidpointRounding.AwayFromZero);
                            decimal retenueTaxe = 0;
                            RENSATIX.Comptabilite.Taxe.Groupe groupe = Entites.Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, transactionEnCours.IdTaxeGroupe);
                            if (groupe != null)
                            {
                                foreach (RENSATIX.Comptabilite.Taxe t in groupe.LstTaxes)
                                    retenueTaxe += Math.Round(retenueContractuelle * t.Taux, 2, MidpointRounding.AwayFromZero);
                            }
                            string libelleRetenue;
                            if (client.LangueDuClient == Entites.Parametre.Langue.anglais)
                                libelleRetenue = string.Format("Eligible for contractual holdback : {0:C} * {1:P} + {2:C} (tx) = {3}", totaux.soustotal, facture_affichee.RetenueContractuelle.Value, retenueTaxe, (retenueContractuelle + retenueTaxe).ToString("C"));
                            else
                                libelleRetenue = string.Format("Admissible à la retenue contractuelle : {0:C} * {1:P} + {2:C} (tx) = {3}", totaux.soustotal, facture_affichee.RetenueContractuelle.Value, retenueTaxe, (retenueContractuelle + retenueTaxe).ToString("C"));
                            // Drawn on the line at y 660, right-aligned to 12 units from the page
                            // edge, just above the totals block that starts at y 680.
                            graph.DrawString(libelleRetenue, font_plus_petit, brush,
                                new RectangleF(0, 660, page.Size.Width - 12, font_plus_petit.Height), format_right);
                        }
                        else
                        {
                            // Stays 0 when no holdback line or price is found, and then nothing is
                            // drawn. A multi-transaction invoice takes quantity billed times
                            // holdback amount. Otherwise the invoice detail gives quantity sold
                            // times price.
                            decimal retenueApplicable = 0M;
                            if (facture_affichee.IdMultiTransaction > 0)
                            {
                                Entites.Transaction.MultiTransaction.Detail RC = Entites.Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetRetenueContractuelle(commande, facture_affichee.IdMultiTransaction);
                                if (RC != null && RC.RetenueMontant.HasValue)
                                    retenueApplicable = RC.QuantiteFacturer * RC.RetenueMontant.Value;
                            }
                            else
                            {
                                Entites.Transaction.Detail RC = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetRetenueParFacture(commande, idFacture);
                                if (RC != null && RC.Prix.HasValue)
                                    retenueApplicable = RC.QteVendue.Value * RC.Prix.Value;
                            }
                            if (retenueApplicable != 0)
                            {
                                // The holdback amount is taken away from the stored subtotal. For
                                // example, subtotal 900.00 and retenueApplicable -100.00 give
                                // 1000.00.
                                decimal soustotal_avant_retenue = totaux.soustotal - retenueApplicable;
                                string libelle;
                                if (client.LangueDuClient == Entites.Parametre.Langue.anglais)
                                    libelle = "* Subtotal before holdback";
                                else
                                    libelle = "* Sous-total avant retenue";
                                // The red note uses the same label column (x 380) and amount
                                // column (x 540 to 600) as the totals, one row above them.
                                graph.DrawString(libelle, font_plus_petit, brush_red,
                                    new RectangleF(380, 660, 300, font_plus_petit.Height));
                                graph.DrawString(soustotal_avant_retenue.ToString("C"), font_plus_petit, brush_red,
                                    new RectangleF(540, 660, 60, font_plus_petit.Height), format_right);
                            }
                        }
                    }
                }
                else if (transactionEnCours != null)
                {
                    // Totals come precomputed for the transaction. Exemptions are then applied by
                    // zeroing the matching tax.
                    totaux = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotaux(commande, transactionEnCours.IdTransaction);
                    paiementMontant = Entites.Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetTotalPayeParTransac(commande, transactionEnCours.IdTransaction);

                    // calculer les exemptions de taxe
                    foreach (RENSATIX.Comptabilite.Client.Exemption exemp in Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLstExemptionParClient(commande, transactionEnCours.IdClient))
                    {
                        RENSATIX.Comptabilite.Taxe taxeApplicable = Entites.Singleton.GetInstance.GetDatabase2.GetTaxe.GetTaxeParId(commande, exemp.IdTaxe);
                        // An exemption matches a tax by abbreviation text, not by id. Because of
                        // the else-if, one exemption zeroes at most one of the two taxes. An
                        // abbreviation matching neither label leaves the totals unchanged.
                        if (taxeApplicable.Abreviation == totaux.libelleTaxe1) totaux.taxe1 = 0;
                        else if (taxeApplicable.Abreviation == totaux.libelleTaxe2) totaux.taxe2 = 0;
                    }
                    // Receivable exemptions are applied after the client's, with the same
                    // abbreviation match. Zeroing a tax twice has no further effect.
                    foreach (RENSATIX.Comptabilite.Recevable.Exemption exemp in Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetLstExemptionParRecevable(commande, transactionEnCours.IdRecevable))
                    {
                        RENSATIX.Comptabilite.Taxe taxeApplicable = Entites.Singleton.GetInstance.GetDatabase2.GetTaxe.GetTaxeParId(commande, exemp.IdTaxe);
                        if (taxeApplicable.Abreviation == totaux.libelleTaxe1) totaux.taxe1 = 0;
                        else if (taxeApplicable.Abreviation == totaux.libelleTaxe2) totaux.taxe2 = 0;
                    }
                }
                else if (inscriptionEnCours != null)
                {
                    // For an inscription, the subtotal and taxes are rebuilt from the accounting
                    // entry lines instead of being read as stored totals.
                    paiementMontant = Entites.Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetTotalPayeParInscription(commande, inscriptionEnCours.IdInscriptionClient);
                    if (recevable == null) recevable = Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, inscriptionEnCours.IdRecevable);


                    // calculer totaux - sous-total et taxes à l'aide de l'écriture comptable
                    List<RENSATIX.Comptabilite.Client.InscriptionClient.Detail> lstDetails = Entites.Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetLstDetailParInscription(commande, inscriptionEnCours.IdInscriptionClient);
                    List<RENSATIX.Comptabilite.Taxe> lstTaxes = Entites.Singleton.GetInstance.GetDatabase2.GetTaxe.GetLstTaxe(commande);
                    decimal montant_debit = 0, montant_credit = 0, taxe1 = 0, taxe2 = 0;
                    // Maps a tax collection account id to the summed amount posted on it, and
                    // holds at most two distinct accounts.
                    Dictionary<int, decimal> taxesParCompte = new Dictionary<int, decimal>();
                    foreach (RENSATIX.Comptabilite.Client.InscriptionClient.Detail ecr in lstDetails)
                    {
                        // Lines whose Ordre is 1 take no part in either the subtotal or the taxes.
                        if (ecr.Ordre == 1) continue;
                        // A line counts as tax when its account is some tax's collection account
                        // and that account is already tracked or fewer than two are tracked. A
                        // third distinct tax account falls through to the debit/credit subtotal.
                        // For example, accounts 10, 11 and 12 give keys 10 and 11, while 12 is
                        // added to the subtotal.
                        if (lstTaxes.Count(t => t.IdComptePercue == ecr.IdCompte) > 0 && (taxesParCompte.ContainsKey(ecr.IdCompte) || taxesParCompte.Count < 2))
                        {
                            // Tax lines are summed with GetMontant(false), while subtotal lines
                            // use GetMontant(true).
                            if (taxesParCompte.ContainsKey(ecr.IdCompte)) taxesParCompte[ecr.IdCompte] += ecr.GetMontant(false);
                            else taxesParCompte.Add(ecr.IdCompte, ecr.GetMontant(false));
                        }
                        else
                        {
                            if (ecr.EcritureDebitCredit == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit)
                                montant_debit += ecr.GetMontant(true);
                            else if (ecr.EcritureDebitCredit == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit)
                                montant_credit += ecr.GetMontant(true);
                        }
                    }
                    // The subtotal is credits minus debits. For example, credits 500.00 and 200.00
                    // with a debit of 50.00 give 650.00.
                    totaux.soustotal = montant_credit - montant_debit;

                    // prendre les taxes
                    RENSATIX.Comptabilite.Taxe.Groupe groupeTaxe = null;
                    if (inscriptionEnCours.IdTaxeGroupe > 0)
                        groupeTaxe = Entites.Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, inscriptionEnCours.IdTaxeGroupe);
                    if (groupeTaxe != null)
                    {
                        // Accounts belonging to the inscription's tax group go to taxe1 or taxe2
                        // by the tax's Ordre. Each matched account is removed from the map, so it
                        // is not counted again below. A group tax with an Ordre other than 1 or 2
                        // is removed without being added anywhere.
                        foreach (RENSATIX.Comptabilite.Taxe t in groupeTaxe.LstTaxes)
                        {
                            if (taxesParCompte.ContainsKey(t.IdComptePercue))
                            {
                                if (t.Ordre == 1)
                                {
                                    taxe1 += taxesParCompte[t.IdComptePercue];
                                    totaux.libelleTaxe1 = t.Abreviation;
                                }
                                else if (t.Ordre == 2)
                                {
                                    taxe2 += taxesParCompte[t.IdComptePercue];
                                    totaux.libelleTaxe2 = t.Abreviation;
                                }
                                taxesParCompte.Remove(t.IdComptePercue);
                            }
                        }
                    }
                    // Accounts left after the group pass fill taxe1 first, then taxe2, in the
                    // dictionary's enumeration order. ordre restarts at 1 whatever the group pass
                    // assigned, so a leftover amount adds into taxe1 and can replace its label. A
                    // tax not found in lstTaxes keeps the previous label.
                    int ordre = 1;
                    foreach (KeyValuePair<int, decimal> pair in taxesParCompte)
                    {
                        RENSATIX.Comptabilite.Taxe t = lstTaxes.Find(x => x.IdComptePercue == pair.Key);
                        if (ordre == 1)
                        {
                            taxe1 += pair.Value;
                            if (t != null) totaux.libelleTaxe1 = t.Abreviation;
                        }
                        else
                        {
                            taxe2 += pair.Value;
                            if (t != null) totaux.libelleTaxe2 = t.Abreviation;
                        }
                        ordre++;
                    }
                    totaux.taxe1 = taxe1;
                    totaux.taxe2 = taxe2;
                }
                else if (multiTransaction != null)
                {
                    // calculer les totaux
                    foreach (Entites.Transaction.MultiTransaction.VMRechercheDetailTransac articleSelection in Entites.Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetDetailsPourAffichage(commande, multiTransaction.IdMultiTransaction))
                    {
                        // In transactions mode, each row's TotalAFacturer is added as is.
                        // Otherwise the row's billing mode decides how its share is computed, and
                        // rows in any other mode add nothing.
                        if (multiTransaction.Mode == Entites.Transaction.MultiTransaction.ModeTransaction.transactions)
                        {
                            totaux.soustotal += articleSelection.TotalAFacturer;
                        }
                        else if (articleSelection.ModeFacturation == Entites.Transaction.Facture.TypeDeFacture.multiFacturationParQuantite)
                        {
                            // The discount is rounded to cents before the quantity is applied. For
                            // example, Prix 20.00 with Escompte 0.15 gives a 3.00 discount and
                            // 17.00 net. QuantiteFacturer 3 then adds 51.00.
                            decimal Prix_sans_escompte = articleSelection.Prix - Math.Round(articleSelection.Prix * articleSelection.Escompte, 2, MidpointRounding.AwayFromZero);
                            totaux.soustotal += Math.Round(articleSelection.QuantiteFacturer * Prix_sans_escompte, 2, MidpointRounding.AwayFromZero);
                        }
                        else if (articleSelection.ModeFacturation == Entites.Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage)
                        {
                            decimal Prix_sans_escompte = articleSelection.Prix - Math.Round(articleSelection.Prix * articleSelection.Escompte, 2, MidpointRounding.AwayFromZero);
                            decimal prix_de_la_vente = Math.Round(articleSelection.QuantiteVendue * Prix_sans_escompte, 2, MidpointRounding.AwayFromZero);
                            // Here QuantiteFacturer holds a percentage of the sale. For example,
                            // 25 becomes 0.25, and the sale of 10 at 17.00 (170.00) adds 42.50.
                            decimal pourcentageDeQte = articleSelection.QuantiteFacturer / 100;
                            totaux.soustotal += Math.Round(pourcentageDeQte * prix_de_la_vente, 2, MidpointRounding.AwayFromZero);
                        }
                    }

                    // calculer les taxes
                    RENSATIX.Comptabilite.Taxe.Groupe groupeTaxe = Entites.Singleton.GetInstance.GetDatabase2.GetTaxe.GetGroupeParId(commande, multiTransaction.IdGroupeTaxe);
                    // The group's tax list is loaded on demand when it has not been filled yet.
                    if (groupeTaxe.LstTaxes == null)
                        groupeTaxe.GetLstTaxe(commande);
                    // Only the first two taxes of the group are used, each applied to the whole
                    // subtotal and rounded to cents. For example, 1000.00 at 0.05 and 0.09975
                    // gives 50.00 and 99.75. A group with fewer taxes leaves the missing ones at
                    // their default.
                    for (int i = 0; i < 2; ++i)
                    {
                        if (i == 0 && groupeTaxe.LstTaxes.Count > 0)
                        {
                            totaux.taxe1 = Math.Round(totaux.soustotal * groupeTaxe.LstTaxes[0].Taux, 2, MidpointRounding.AwayFromZero);
                            totaux.libelleTaxe1 = groupeTaxe.LstTaxes[0].Abreviation;
                        }
                        else if (i == 1 && groupeTaxe.LstTaxes.Count > 1)
                        {
                            totaux.taxe2 = Math.Round(totaux.soustotal * groupeTaxe.LstTaxes[1].Taux, 2, MidpointRounding.AwayFromZero);
                            totaux.libelleTaxe2 = groupeTaxe.LstTaxes[1].Abreviation;
                        }
                    }

                    // appliquer les exemptions
                    foreach (RENSATIX.Comptabilite.Client.Exemption exemp in Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLstExemptionParClient(commande, multiTransaction.IdClient))
                    {
                        // Exemptions are then applied to the computed taxes, matched by
                        // abbreviation as in the transaction branch.
                        RENSATIX.Comptabilite.Taxe taxeApplicable = Entites.Singleton.GetInstance.GetDatabase2.GetTaxe.GetTaxeParId(commande, exemp.IdTaxe);
                        if (taxeApplicable.Abreviation == totaux.libelleTaxe1) totaux.taxe1 = 0;
                        else if (taxeApplicable.Abreviation == totaux.libelleTaxe2) totaux.taxe2 = 0;
                    }
                    foreach (RENSATIX.Comptabilite.Recevable.Exemption exemp in Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetLstExemptionParRecevable(commande, client.IdRecevable))
                    {
                        // Receivable exemptions for a multi-transaction come from the client's
                        // receivable.
                        RENSATIX.Comptabilite.Taxe taxeApplicable = Entites.Singleton.GetInstance.GetDatabase2.GetTaxe.GetTaxeParId(commande, exemp.IdTaxe);
                        if (taxeApplicable.Abreviation == totaux.libelleTaxe1) totaux.taxe1 = 0;
                        else if (taxeApplicable.Abreviation == totaux.libelleTaxe2) totaux.taxe2 = 0;
                    }
                }

                // Sous-total, taxes, total
                graph.DrawString("SOUS-TOTAL/SUB TOTAL :", font_small, brush, new RectangleF(380, 680, 300, font_small.Height));
                // The totals block uses rows of the 8-point font from y 680: row 0 subtotal, row 1
                // first tax, row 2 second tax and row 3 total.
                graph.DrawString(totaux.soustotal.ToString("C"), font_small, brush,
                    new RectangleF(540, 680, 60, font_small.Height), format_right);
                graph.DrawString(totaux.libelleTaxe1 + " : ", font_small, brush,
                    new RectangleF(380, 680 + (font_small.Height) * 1, 220, font_small.Height));
                graph.DrawString(totaux.taxe1.ToString("C"), font_small, brush,
                    new RectangleF(540, 680 + (font_small.Height) * 1, 60, font_small.Height), format_right);
                // The second tax row is only drawn when its label is non-empty, but taxe2 is still
                // added into the total below.
                if (totaux.libelleTaxe2 != "")
                {
                    graph.DrawString(totaux.libelleTaxe2 + " : ", font_small, brush,
                        new RectangleF(380, 680 + (font_small.Height) * 2, 220, font_small.Height));
                    graph.DrawString(totaux.taxe2.ToString("C"), font_small, brush,
                        new RectangleF(540, 680 + (font_small.Height) * 2, 60, font_small.Height), format_right);
                }
                // For example, 1000.00 + 50.00 + 99.75 gives 1149.75.
                decimal total = totaux.soustotal + totaux.taxe1 + totaux.taxe2;
                graph.DrawString(conversion ? "TOTAL (" + devise.IsoCode + ") :" : "TOTAL :", font_small, brush, new RectangleF(380, 680 + (font_small.Height) * 3, 220, font_small.Height));
                graph.DrawString(total.ToString("C"), font_small, brush,
                    new RectangleF(540, 680 + (font_small.Height) * 3, 60, font_small.Height), format_right);

                // Liste des potentiels paiements
                if ((transactionEnCours != null && transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission) || inscriptionEnCours != null)
                {
                    // Payment lines start at row 5 of the 8-point grid, which leaves row 4 blank
                    // under the total.
                    float Y = (float)(680 + font_small.Height * 5);

                    // Payments are read in the same source order as the totals: invoice, then
                    // transaction, then inscription.
                    List<Entites.Transaction.Paiement> paiements = new List<Entites.Transaction.Paiement>();
                    if (idFacture > 0)
                        paiements = Entites.Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstPaiementsParFacture(commande, idFacture);
                    else if (transactionEnCours != null)
                        paiements = Entites.Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstPaiementsParTransac(commande, transactionEnCours.IdTransaction);
                    else if (inscriptionEnCours != null)
                        paiements = Entites.Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstPaiementsParInscriptionClient(commande, inscriptionEnCours.IdInscriptionClient);

                    // The longest payment mode name is found so that the date column can start
                    // after it. Its width, measured below, offsets every date.
                    string modePaiementLePlusGrandNom = string.Empty;
                    foreach (Entites.Transaction.Paiement p in paiements)
                    {
                        string modepaiement = string.Empty;
                        RENSATIX.Comptabilite.ModePaiement mode = Entites.Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(commande, p.IdModePaiement);
                        if (mode != null) modepaiement = mode.Nom;
                        if (modepaiement.Length > modePaiementLePlusGrandNom.Length) modePaiementLePlusGrandNom = modepaiement;
                    }
                    SizeF mesure = font_plus_petit.MeasureString(modePaiementLePlusGrandNom);
                    // Counts lines drawn in this call, while compteurPaiement counts payments
                    // printed over all pages.
                    int countpaiementaffiche2 = 0;
                    // Starts at compteurPaiement, so a later page continues where the previous one
                    // stopped. For example, with 6 payments and a start at 0, after the fourth
                    // line compteurPaiement and the call counter are both 4 and 4 < 6. The loop
                    // breaks and asks for another page, which starts at payment 4.
                    while (compteurPaiement < paiements.Count)
                    {
                        string modepaiement = string.Empty;
                        RENSATIX.Comptabilite.ModePaiement mode = Entites.Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(commande, paiements[compteurPaiement].IdModePaiement);
                        if (mode != null) modepaiement = mode.Nom;
                        graph.DrawString(modepaiement.ToLowerInvariant(), font_plus_petit, brush, new RectangleF(380, Y, 220, font_plus_petit.Height));
                        // The five leading spaces and the measured width of the longest mode name
                        // line the dates up in one column.
                        graph.DrawString("     " + paiements[compteurPaiement].Date.ToShortDateString(), font_plus_petit, brush, new RectangleF(380 + mesure.Width, Y, 220, font_plus_petit.Height));
                        graph.DrawString(paiements[compteurPaiement].Montant.ToString("C"), font_plus_petit, brush,
                            new RectangleF(540, Y, 60, font_plus_petit.Height), format_right);
                        Y += font_plus_petit.Height;
                        compteurPaiement++;
                        countpaiementaffiche2++;

                        // A break here clears ImprimerVerso and sets hasMorePage, so the print run
                        // produces another page with the remaining payments.
                        if (compteurPaiement > 3 && countpaiementaffiche2 > 3 && compteurPaiement < paiements.Count)
                        {
                            hasMorePage = true;
                            ImprimerVerso = false;
                            break;
                        }
                    }
                    // Cash discrepancies are listed after the payments only for an invoice. They
                    // share the same row position and both counters.
                    if (idFacture > 0)
                    {
                        List<Entites.Transaction.Paiement> ecartsDeCaisse = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstEcartDeCaissePourAffichageParFacture(commande, idFacture);
                        foreach (Entites.Transaction.Paiement p in ecartsDeCaisse)
                        {
                            // The label language comes from Langue.IsAnglais(), not from the
                            // client's language used for the holdback text.
                            graph.DrawString((Langue.IsAnglais() ? p.ModePaiementAn : p.ModePaiementFr).ToLowerInvariant(), font_plus_petit, brush, new RectangleF(380, Y, 220, font_plus_petit.Height));
                            graph.DrawString("     " + p.Date.ToShortDateString(), font_plus_petit, brush, new RectangleF(380 + mesure.Width, Y, 220, font_plus_petit.Height));
                            graph.DrawString(p.Montant.ToString("C"), font_plus_petit, brush,
                                new RectangleF(540, Y, 60, font_plus_petit.Height), format_right);
                            Y += font_plus_petit.Height;
                            compteurPaiement++;
                            countpaiementaffiche2++;

                            if (compteurPaiement > 3 && countpaiementaffiche2 > 3 && compteurPaiement < paiements.Count)
                            {
                                hasMorePage = true;
                                ImprimerVerso = false;
                                break;
                            }
                        }
                    }

                    // ------------ Solde à payer ---------------
                    decimal soldeAPayer = total - paiementMontant;
                    // The balance due is total minus the amount already paid. For example, 1149.75
                    // − 500.00 gives 649.75. It is drawn bold at the fixed row 9, below the
                    // payment lines that start at row 5.
                    graph.DrawString(conversion ? "À PAYER/DUE (" + devise.IsoCode + ") :" : "À PAYER/DUE :", fontBold, brush, new RectangleF(380, 680 + (font_small.Height) * 9, 220, fontBold.Height));
                    graph.DrawString(soldeAPayer.ToString("C"), fontBold, brush,
                        new RectangleF(540, 680 + (font_small.Height) * 9, 60, fontBold.Height), format_right);
                }
            }

            /// <summary>
            /// Draws the bilingual header, the buyer's name and address block and up to two phone
            /// lines from y 102. When a client is passed, it also adds a client line.
            /// </summary>
            private void ImprimerVenduA(MySqlConnector.MySqlCommand commande, Syncfusion.Pdf.Graphics.PdfGraphics graph, RENSATIX.Comptabilite.Client venduA, RENSATIX.Comptabilite.Client client, Syncfusion.Pdf.Graphics.PdfStandardFont font, Syncfusion.Pdf.Graphics.PdfSolidBrush brush, Entites.Transaction.TypeDeTransaction type_transaction)
            {
                // calculer nom venduA
                string nomVenduA = (venduA.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie ? venduA.Nom : venduA.Prenom + " " + venduA.Nom);

                // calculer les telephone
                List<RENSATIX.Comptabilite.Client.Telephone> lstt = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLstTelephonesParClient(commande, venduA.IdClient);
                // The array has one entry per phone. Each known type gets a bilingual prefix
                // before the formatted number, while a type not listed in the switch leaves its
                // entry null.
                string[] LstTelephones = new string[lstt.Count];
                // Passed by ref to each formatTelephone call and not read afterwards in this
                // method.
                bool stringBienFormate = false;
                for (int i = 0; i < lstt.Count; ++i)
                {
                    switch (lstt[i].TypeTelephone)
                    {
                        case Entites.Parametre.TypeTelephone.fax:
                            LstTelephones[i] = ("Télécopieur/Fax : " + Methodes.formatTelephone(lstt[i].Numero, ref stringBienFormate));
                            break;
                        case Entites.Parametre.TypeTelephone.cellulaire:
                            LstTelephones[i] = ("Cellulaire/Mobile : " + Methodes.formatTelephone(lstt[i].Numero, ref stringBienFormate));
                            break;
                        case Entites.Parametre.TypeTelephone.telephone:
                            LstTelephones[i] = ("Téléphone/Phone : " + Methodes.formatTelephone(lstt[i].Numero, ref stringBienFormate));
                            break;
                        case Entites.Parametre.TypeTelephone.pagette:
                            LstTelephones[i] = ("Pagette/Pager : " + Methodes.formatTelephone(lstt[i].Numero, ref stringBienFormate));
                            break;
                        default:
                            break;
                    }
                }

                // imprimer les textes
                graph.DrawString(type_transaction == Entites.Transaction.TypeDeTransaction.facture ? "FACTURÉ À / INVOICED TO" : "VENDU À / SOLD TO : ", font, brush, new RectangleF(35, 102, 340, font.Height));
                // Each line is padded with spaces and then cut to exactly 50 characters (name) or
                // 40 characters (address, city line). The block is drawn one row below the header,
                // in a box 400 wide and four font rows tall.
                graph.DrawString((nomVenduA + "                                                 ").Substring(0, 50)
                        + "\n" + (venduA.Adresse + "                                             ").Substring(0, 40)
                        + "\n" + (venduA.Ville + " (" + Entites.Singleton.GetInstance.GetDatabase2.GetProvince.GetNomProvinceParId(commande, venduA.IdProvince) + "), "
                               + venduA.CodePostal + "                                             ").Substring(0, 40),
                        font, brush, new Rectangle(50, Convert.ToInt32(102 + font.Height * 1), 400, Convert.ToInt32(font.Height * 4)));

                // imprimer les téléphones
                for (int i = 0; i < LstTelephones.Length; i++)
                {
                    // Phones start at row 4. With a client, only the first phone is drawn, because
                    // row 5 holds the client line. Without a client, up to two phones fill rows 4
                    // and 5.
                    if (client != null && i > 0)
                    {
                        break;
                    }
                    else if (client == null && i > 1)
                    {
                        break;
                    }
                    graph.DrawString(LstTelephones[i], font, brush,
                        new RectangleF(50, Convert.ToInt32(102 + (font.Height) * (i + 4)), 340, font.Height));
                }

                // imprimer le client
                if (client != null)
                    graph.DrawString("Client/Customer : " + Methodes.ToLowerFirstLetterCapitalize(client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom), font, brush,
                        new RectangleF(50, Convert.ToInt32(102 + (font.Height) * 5), 340, font.Height));

            }
        }


    }

}
