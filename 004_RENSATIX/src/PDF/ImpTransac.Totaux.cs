/*
 * Draws the totals block of a transaction PDF page: subtotal, one or two tax lines, total, and
 * then either a 30-day validity note for quotations or the payments list with the amount still
 * due. Totals come from a stored invoice, from invoice tax records or from the transaction itself,
 * depending on the transaction type, appelePar and numero. Payment rows resume from the shared
 * counter compteurPaiement, which is not reset here, and hasMorePage is set when rows remain.
 * paiementTotal supplies the amount already paid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using System.Drawing.Imaging;
using System.Windows.Forms;

using RENSATIX.Entites;

namespace RENSATIX.PDF
{
    /// <summary>
    /// Classe pour l'impression des transaction en format pdf suite au changement majeur du systeme d'impression des transaction
    /// </summary>
    partial class ImpTransac
    {
        /// <summary>
        /// Calculer la position du sous-total, totaux, et paiement, et les afficher a l'ecran
        /// </summary>
        private void calculerTotaux(PdfPage page, List<DetailTransaction> lstDtlTransac, Transactionss transaction)
        {
            PdfGraphics g = page.Graphics;
            PdfStandardFont fontTotalBold = new PdfStandardFont(PdfFontFamily.TimesRoman, 8, PdfFontStyle.Bold);
            PdfStandardFont fontTotal = new PdfStandardFont(PdfFontFamily.TimesRoman, 8);
            PdfStandardFont fontPaiement = new PdfStandardFont(PdfFontFamily.TimesRoman, 7);
            PdfSolidBrush brushFont = new PdfSolidBrush(Color.Black);
            PdfPen penTotal = new PdfPen(brushFont);
            PdfStringFormat formatTotaux = new PdfStringFormat();
            formatTotaux.Alignment = PdfTextAlignment.Right;


            // The code below reads this array as subtotal, first tax, second tax (all decimal),
            // then the first and second tax labels (strings).
            object[] totaux;
            // A stored invoice is used only when the transaction is not a quotation, the caller is
            // not a sales slip, and numero names an existing invoice.
            if (transaction.CeTypeTransaction != Notification.TypeTransaction.soumission && appelePar != AppelePar.BonDeVente && !string.IsNullOrWhiteSpace(numero) && Facture.Exist(numero))
            {
                Facture f = Facture.GetFacture(numero);
                totaux = new object[] { f.SousTotal, f.Taxe1, f.Taxe2, f.LibelleTaxe1, f.LibelleTaxe2 };
            }
            else if (!string.IsNullOrWhiteSpace(numero) && appelePar != AppelePar.BonDeVente && appelePar != AppelePar.soumission)
            {
                // Invoice-specific totals apply only when tax records exist for this number;
                // otherwise the whole transaction is totalled.
                if (TaxeFacture.Exist(numero))
                    totaux = Transactionsss.GetTotauxPourFacture(transaction.Id, numero);
                else
                    totaux = Transactionsss.GetTotaux(transaction.Id);
            }
            else
            {
                totaux = Transactionsss.GetTotaux(transaction.Id);
            }

            // Rows step down by one fontTotal height from y=680: row 0 subtotal, row 1 first tax,
            // row 2 second tax, row 3 total; amounts are right-aligned in a 60-wide box at x=530.
            g.DrawString("SOUS-TOTAL/SUB TOTAL :", fontTotal, brushFont,
                                new RectangleF(380, 680, 300, fontTotal.Height));

            g.DrawString(((decimal)totaux[0]).ToString("C"), fontTotal, brushFont,
                                new RectangleF(530, 680, 60, fontTotal.Height), formatTotaux);

            g.DrawString(totaux[3] + " : ", fontTotal, brushFont,
                                new RectangleF(380, 680 + (fontTotal.Height * 1), 220, fontTotal.Height));
            g.DrawString(((decimal)totaux[1]).ToString("C"), fontTotal, brushFont,
                                new RectangleF(530, 680 + (fontTotal.Height * 1), 60, fontTotal.Height), formatTotaux);

            // The second tax row is drawn only when its label is non-empty, but its amount is
            // still added into the total below.
            if (((string)totaux[4]) != "")
            {
                g.DrawString(totaux[4] + " : ", fontTotal, brushFont,
                                    new RectangleF(380, 680 + (fontTotal.Height * 2), 220, fontTotal.Height));
                g.DrawString(((decimal)totaux[2]).ToString("C"), fontTotal, brushFont,
                                    new RectangleF(530, 680 + (fontTotal.Height * 2), 60, fontTotal.Height), formatTotaux);
            }

            // For example 100.00 + 5.00 + 9.975 gives 114.975, shown with the current culture's
            // currency format.
            decimal total = (decimal)totaux[0] + (decimal)totaux[1] + (decimal)totaux[2];
            g.DrawString("TOTAL :", fontTotal, brushFont,
                             new RectangleF(380, 680 + (fontTotal.Height * 3), 220, fontTotal.Height));
            g.DrawString(total.ToString("C"), fontTotal, brushFont,
                            new RectangleF(530, 680 + (fontTotal.Height * 3), 60, fontTotal.Height), formatTotaux);

            if (transaction.CeTypeTransaction == Notification.TypeTransaction.soumission)
            {
                if (Langue.IsAnglais())
                    g.DrawString("* This quotation is valid for a period of 30 days", fontTotal, brushFont,
                                new RectangleF(380, 680 + (fontTotal.Height * 7), 260, fontTotal.Height * 2));
                else
                    g.DrawString("* Cette soumission est valide pour une période de 30 jours", fontTotal, brushFont,
                                   new RectangleF(380, 680 + (fontTotal.Height * 7), 260, fontTotal.Height * 2));
            }
            else
            {
                // Amount already paid, subtracted from the total at the end to give the amount
                // due.
                decimal payeTotal = paiementTotal(transaction.Reference);

                // Payment rows start at row 5, leaving row 4 empty under the total.
                float heightAPayer = 680 + (fontTotal.Height * 5);

                List<Paiement> liste;
                // Payments are listed by invoice only when a number is set, the caller is not a
                // sales slip and tax records exist for that number; every other case lists them by
                // transaction reference.
                if (string.IsNullOrWhiteSpace(numero) || appelePar == AppelePar.BonDeVente)
                    liste = Paiement.GetListePaiementParReference(transaction.Reference);
                else
                {
                    if (!TaxeFacture.Exist(numero))
                        liste = Paiement.GetListePaiementParReference(transaction.Reference);
                    else
                        liste = Paiement.GetListePaiementParFacture(numero);
                }

                // The longest payment type name sets where the date column starts, so every date
                // lines up just after the widest name.
                string longString = string.Empty;
                foreach (var item in liste)
                {
                    if (item.TypePaiement.Length > longString.Length)
                        longString = item.TypePaiement;
                }

                SizeF tailleNomPmt = fontPaiement.MeasureString(longString);

                // compteur counts rows drawn on this page, while compteurPaiement is the position
                // in the whole list.
                int compteur = 0;
                while (compteurPaiement < liste.Count)
                {
                    g.DrawString(liste[compteurPaiement].TypePaiement.ToLowerInvariant(), fontPaiement, brushFont,
                                     new RectangleF(380, heightAPayer, 220, fontPaiement.Height));

                    g.DrawString("     " + liste[compteurPaiement].DatePMT.ToShortDateString(), fontPaiement, brushFont,
                                new RectangleF(380 + tailleNomPmt.Width, heightAPayer, 220, fontPaiement.Height));

                    g.DrawString(liste[compteurPaiement].Montant.ToString("C"), fontPaiement, brushFont,
                                     new RectangleF(530, heightAPayer, 60, fontPaiement.Height), formatTotaux);

                    heightAPayer += fontPaiement.Height;

                    compteurPaiement++;
                    compteur++;

                    // Stops after four rows on this page when more remain: with 6 payments
                    // starting at 0, after the fourth row both counters are 4 and 4 < 6, so
                    // hasMorePage is set. With exactly 4 payments the loop ends normally.
                    if (compteurPaiement > 3 && compteur > 3 && compteurPaiement < liste.Count)
                    {
                        hasMorePage = true;
                        break;
                    }
                }

                // The due line sits at row 9, below rows 5 to 8 used by up to four payments.
                decimal total_r = total - payeTotal;
                g.DrawString("À PAYER/DUE :", fontTotalBold, brushFont,
                                new RectangleF(380, 680 + (fontTotal.Height * 9), 220, fontTotalBold.Height));
                g.DrawString(total_r.ToString("C"), fontTotalBold, brushFont,
                                new RectangleF(530, 680 + (fontTotal.Height * 9), 60, fontTotalBold.Height), formatTotaux);
            }
        }

        /// <summary>
        /// Trouver la somme des paiements pour un montant
        /// </summary>
        private decimal paiementTotal(int reference)
        {
            // Fetches the total paid by reference first; it becomes the result unless the invoice
            // case applies.
            decimal somme = new decimal();
            decimal total = Paiement.GetTotalPayeParReference(reference);

            // Only an invoice call whose number contains a hyphen uses the amount paid against
            // that invoice and reference.
            if (appelePar == AppelePar.Facture && !string.IsNullOrEmpty(numero) && numero.Contains("-"))
            {
                somme = Paiement.GetTotalPaiementParFacture(numero, reference);
            }
            else
            {
                somme = total;
            }

            return somme;
        }

        /// <summary>
        /// Donner la largeur de la zone de dessin, plus une marge
        /// </summary>
        private int largeurTexte(string leTexte, PdfStandardFont font, PdfGraphics g)
        {
            // The result comes from the page graphics size, not from the text or font, with 10
            // added as the margin.
            SizeF length = g.Size;
            return (int)length.Width + 10;
        }
    }
}
