/*
 * Draws parts of a printed supplier invoice correction and the customer and delivery header of a
 * transaction page, using GDI+ calls on the page Graphics. The two detail routines list supplier
 * payment lines with their original extended cost, modified extended cost and difference. They
 * share class-level state with the rest of the partial class: the cursor compteur into
 * LstDtlPaiements and the last printed reference strings NoFacture and noCommande, which let each
 * new page resume where the previous one stopped. A page ends by setting ev.HasMorePages once the
 * vertical position reaches the 900 cutoff. DetailCorrectionFacture covers one invoice and closes
 * with its totals, while PeriodeDetailCorrecFacture groups lines under invoice and order headings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using static RENSATIX.Comptabilite.Taxe;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;

namespace RENSATIX
{
    public partial class ImpTransaction : PrintDocument
    {
        /// <summary>
        /// Draws one page of correction lines for invoice numero of supplier noFournisseur,
        /// starting at compteur. Each printed row advances compteur, so the next print-page call
        /// continues at the first unprinted line. When the cursor is past the end, the totals block
        /// is drawn and the method returns with HasMorePages still false, which ends the print job.
        /// </summary>
        private void DetailCorrectionFacture(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font FntRegular = new Font("Segoe UI", 7);
            Font FntBold = new Font("Segoe UI", 8, FontStyle.Bold);
            SolidBrush SldBlack = new SolidBrush(Color.Black);
            SolidBrush SldBlue = new SolidBrush(Color.LightGray);
            StringFormat StringFrmtRight = new StringFormat();
            StringFrmtRight.Alignment = StringAlignment.Far;

            // Rows begin at y = 320. The invoice heading below is drawn again on every page,
            // because this method runs once per page.
            int hauteur = 320;
            // The payment record gives the invoice date here and later the comment, transport,
            // discount and the two tax exemption flags used by the totals.
            PaiementFournisseur paiement = RENSATIX.Entites.PaiementFournisseur.Getpaiement_fournisseurParNoFactureANdNoFourn(numero, noFournisseur);
            g.DrawString("NO DE FACTURE/INVOICE NUMBER : " + numero + " -- DATE : " + paiement.Date_Facture.ToLongDateString().ToUpper(),
                         FntBold, SldBlack, new Rectangle(20, hauteur, 550, FntBold.Height));
            hauteur += FntRegular.Height;
          

            // A new page's event args start with HasMorePages false. The loop therefore runs until
            // a row pushes hauteur to 900 or more, or until the totals block returns.
            while (!ev.HasMorePages)
            {
                // Totals are drawn only after every line has been placed. They use fixed positions
                // from y = 915, below the 900 row cutoff, so they can share the last page with the
                // final rows.
                if (compteur >= LstDtlPaiements.Count)
                {
                    
                    #region Impression du sous-total *************************************************
                    Font FntTotal = new Font("Times New Roman", 8);
                    Comptabilite.Fournisseur fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(noFournisseur);
                    Groupe groupe = null;

                    // The supplier's own tax group is tried first. Its id is nullable, so a
                    // supplier without one skips this lookup.
                    if (fournisseur != null && fournisseur.IdTaxeGroupe != null)
                        groupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId((int)fournisseur.IdTaxeGroupe, null, null);

                    // Fallback when no group was found or it has no taxes. Outside the acomba
                    // accounting mode, the group comes from the default of the supplier's payable.
                    // In acomba mode, it comes from the global default parameter.
                    if (groupe == null || groupe.LstTaxes.Count == 0)
                    {
                        Parametre parametre = new Parametre(null, null, true);
                        if (parametre.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba)
                        {
                            Comptabilite.Payable payable = Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(fournisseur.IdPayable);
                            groupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(payable.IdGroupeTaxeDefaut);
                        }
                        else
                            groupe = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Singleton.GetInstance.Parametre.NoGroupeTaxeDefaut);
                    }

                    decimal taux1 = 0;
                    decimal taux2 = 0;
                    string noTaxe1 = string.Empty;
                    string noTaxe2 = string.Empty;

                    // Only groups of one or two taxes fill the rates. With any other count both
                    // rates stay 0, and the GST and PST lines print zero.
                    if (groupe.LstTaxes.Count == 1)
                    {
                        noTaxe1 = groupe.LstTaxes[0].Numero;
                        taux1 = groupe.LstTaxes[0].Taux;

                        noTaxe2 = string.Empty;
                        taux2 = 0;
                    }
                    else if (groupe.LstTaxes.Count == 2)
                    {
                        noTaxe1 = groupe.LstTaxes[0].Numero;
                        taux1 = groupe.LstTaxes[0].Taux;

                        noTaxe2 = groupe.LstTaxes[1].Numero;
                        taux2 = groupe.LstTaxes[1].Taux;
                    }

                    // Ordre 2 on the first tax means it belongs on the PST line, so the rates are
                    // swapped. Example: a single tax at 0.09975 with Ordre 2 gives taux1 = 0 and
                    // taux2 = 0.09975.
                    if (groupe.LstTaxes.Count > 0 && groupe.LstTaxes[0].Ordre == 2)
                    {
                        decimal temp = taux1;
                        taux1 = taux2;
                        taux2 = temp;
                    }



                    g.DrawString("COMMENTAIRE/COMMENT :", FntTotal, SldBlack, new Rectangle(30, 915, 540, FntTotal.Height));
                    g.DrawString(paiement.Commentaire, FntTotal, SldBlack, new Rectangle(30, 920 + FntTotal.Height, 480, FntTotal.Height * 8));
                    g.DrawString("SOUS-TOTAL/SUB TOTAL :", FntTotal, SldBlack, new Rectangle(550, 915, 300, FntTotal.Height));

                    decimal total = 0;

                    // The subtotal is the sum of the differences only, not the full invoice.
                    // Example: CoutUnit 10, CoutUnitMod 12 and QteRecut 5 add 60 − 50 = 10. Lines
                    // with no modified cost (0 or less) add nothing.
                    foreach (DetailPaiementFournisseur dtl in LstDtlPaiements)
                    {
                        if (dtl.CoutUnitMod > 0)
                            total += Convert.ToDecimal(dtl.CoutUnitMod * dtl.QteRecut - dtl.CoutUnit * dtl.QteRecut);
                    }


                    string montant = total.ToString("C");
                    SizeF t = g.MeasureString(montant, FntTotal);
                    // Right-aligns amounts to x = 800. Example: text 40 px wide gives pos = 70, so
                    // drawing starts at 760. The same offset is reused for each total line.
                    int pos = 110 - Convert.ToInt32(t.Width);
                    g.DrawString(montant, FntTotal, SldBlack, new Rectangle(690 + pos, 915, 200, FntTotal.Height));

                    g.DrawString("TPS/GST :", FntTotal, SldBlack, new Rectangle(550, 915 + FntTotal.Height, 220, FntTotal.Height));


                    decimal montantTps = 0;
                    // Tax is charged on subtotal plus transport and rounded to cents with halves
                    // away from zero. Example: (10 + 0) × 0.09975 = 0.9975, which rounds to 1.00.
                    // An exempt payment prints 0.
                    if (!paiement.Exemption_Tps)
                        montantTps = Math.Round((total + Convert.ToDecimal(paiement.Transport)) * taux1, 2, MidpointRounding.AwayFromZero);
                    montant = montantTps.ToString("C");
                    t = g.MeasureString(montant, FntTotal);
                    pos = 110 - Convert.ToInt32(t.Width);
                    g.DrawString(montant, FntTotal, SldBlack, new Rectangle(690 + pos, 915 + FntTotal.Height, 200, FntTotal.Height));

                    g.DrawString("TVP/PST :", FntTotal, SldBlack, new Rectangle(550, 915 + FntTotal.Height * 2, 220, FntTotal.Height));
                    decimal montantTvq = 0;
                    if (!paiement.Exemption_Tvp)
                        montantTvq = Math.Round((total + Convert.ToDecimal(paiement.Transport)) * taux2, 2, MidpointRounding.AwayFromZero);
                    montant = montantTvq.ToString("C");
                    t = g.MeasureString(montant, FntTotal);
                    pos = 110 - Convert.ToInt32(t.Width);
                    g.DrawString(montant, FntTotal, SldBlack, new Rectangle(690 + pos, 915 + FntTotal.Height * 2, 200, FntTotal.Height));

                    // Grand total = differences + transport − discount + both taxes. Example: 10 +
                    // 0 − 0 + 0.50 + 1.00 = 11.50.
                    decimal mnt_tot = total + Convert.ToDecimal(paiement.Transport) - Convert.ToDecimal(paiement.Escompte) + montantTps + montantTvq;
                    g.DrawString("TOTAL :", FntBold, SldBlack, new Rectangle(550, 915 + FntBold.Height * 3, 220, FntBold.Height));
                    montant = mnt_tot.ToString("C");
                    t = g.MeasureString(montant, FntBold);
                    pos = 110 - Convert.ToInt32(t.Width);
                    g.DrawString(montant, FntBold, SldBlack, new Rectangle(690 + pos, 915 + FntBold.Height * 3, 200, FntBold.Height));
                    return;

                    #endregion
                }
                else
                {
                    // compteur is the shared cursor. It is read here and advanced only after the
                    // row is fully drawn.
                    DetailPaiementFournisseur dtlPaiement = LstDtlPaiements[compteur];
                    DetailCommande dtlCommande = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(dtlPaiement.idLigneCommande, null, null);

                    string no_commande = CommandeFournisseur.GetCommandeNoParId(dtlCommande.idCommande);

                    // In this method NoFacture holds the last printed order number. A RÉF heading,
                    // with a blank line before and after it, appears only when the order changes.
                    // It is not reprinted on a new page unless the order differs.
                    if (!NoFacture.Equals(no_commande))
                    {
                        hauteur += FntRegular.Height;
                        g.DrawString("RÉF/REF : " + no_commande, FntBold, SldBlack, new Rectangle(20, hauteur, 100, FntBold.Height));
                        NoFacture = no_commande;
                        hauteur += FntRegular.Height;
                    }


                    // Odd cursor values get a light gray band behind the row, which gives
                    // alternating shading.
                    if (compteur % 2 > 0)
                    {
                        g.FillRectangle(SldBlue, new Rectangle(20, hauteur, ev.PageBounds.Width - 80, FntRegular.Height));
                    }

                    Categories cat = null;
                    Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlCommande.idProduit);

                    if (prod != null)
                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                    // A missing product leaves the description empty, but the amount columns are
                    // still drawn for the row.
                    if (prod == null)
                    {
                    }
                    else if (Langue.IsAnglais())
                    {
                        // Products whose category is in genereStock reservation mode also show the
                        // stock number in parentheses between the product number and the
                        // description. The language setting picks the English or French
                        // description.
                        if (cat  != null && cat .ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
                            g.DrawString(string.Format("{0} ({1}) {2}", prod.numero, Entites.Stock.GetNumeroParId(dtlCommande.idStock), prod.descriptionAn), FntRegular, SldBlack, new Rectangle(20, hauteur, 550, FntRegular.Height));
                        else
                            g.DrawString(string.Format("{0} {1}", prod.numero, prod.descriptionAn), FntRegular, SldBlack, new Rectangle(20, hauteur, 550, FntRegular.Height));
                    }
                    else
                    {
                        if (cat  != null && cat .ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
                            g.DrawString(string.Format("{0} ({1}) {2}", prod.numero, Entites.Stock.GetNumeroParId(dtlCommande.idStock), prod.descriptionFr), FntRegular, SldBlack, new Rectangle(20, hauteur, 550, FntRegular.Height));
                        else
                            g.DrawString(string.Format("{0} {1}", prod.numero, prod.descriptionFr), FntRegular, SldBlack, new Rectangle(20, hauteur, 550, FntRegular.Height));
                    }



                    // Original extended cost, right-aligned in the column ending at x = 610.
                    g.DrawString((dtlPaiement.QteRecut * dtlPaiement.CoutUnit).ToString("C"),
                         FntRegular, SldBlack, new Rectangle(540, hauteur, 70, FntRegular.Height), StringFrmtRight);


                    // Modified cost and difference columns appear only when a modified unit cost
                    // above zero exists. This matches the lines counted in the subtotal.
                    if (dtlPaiement.CoutUnitMod > 0)
                    {
                        
                            g.DrawString((dtlPaiement.QteRecut * dtlPaiement.CoutUnitMod).ToString("C"),
                                 FntRegular, SldBlack, new Rectangle(600, hauteur, 110, FntRegular.Height), StringFrmtRight);
                        

                        g.DrawString((dtlPaiement.QteRecut * dtlPaiement.CoutUnitMod - dtlPaiement.QteRecut * dtlPaiement.CoutUnit).ToString("C"),
                                 FntRegular, SldBlack, new Rectangle(700, hauteur, 95, FntRegular.Height), StringFrmtRight);
                    }


                    ++compteur;
                    hauteur += FntRegular.Height;
                    // The row that reaches 900 is already drawn. Setting HasMorePages stops the
                    // loop, and the next page resumes at the updated compteur.
                    if (hauteur >= 900)
                    {
                        ev.HasMorePages = true;
                    }
                }
            }
        }


        /// <summary>
        /// Draws one page of correction lines spanning several invoices. It inserts an invoice
        /// heading whenever the line's payment changes and a RÉF heading whenever its order
        /// changes. It prints no totals. When the cursor passes the end it returns without more
        /// pages.
        /// </summary>
        private void PeriodeDetailCorrecFacture(PrintPageEventArgs ev)
         {
             Graphics g = ev.Graphics;
             Font FntRegular = new Font("Segoe UI", 7);
             Font FntBold = new Font("Segoe UI", 8, FontStyle.Bold);
             SolidBrush SldBlack = new SolidBrush(Color.Black);
             SolidBrush SldBlue = new SolidBrush(Color.LightGray);
             StringFormat StringFrmtRight = new StringFormat();
             StringFrmtRight.Alignment = StringAlignment.Far;
             int hauteur = 320;

             // The loop ends either when a heading or a row nears the bottom (hauteur + 20 ≥ 900),
             // or when the list is exhausted.
             while (!ev.HasMorePages)
             {
                 if (compteur >= LstDtlPaiements.Count)
                     return;

                 DetailPaiementFournisseur dtlPaiement = LstDtlPaiements[compteur];
                 PaiementFournisseur paiement = PaiementFournisseur.GetPaiement(dtlPaiement.IdPaiementFournisseur);

                 // The page-break check happens before the heading is drawn, and it returns
                 // without advancing compteur or updating NoFacture. The same line is therefore
                 // processed again on the next page and gets its invoice heading there.
                 if (!NoFacture.Equals(paiement.NoFacture))
                 {
                     hauteur += FntRegular.Height;
                     if (hauteur + 20 >= 900)
                     {
                         ev.HasMorePages = true;
                         return;
                     }
                     g.DrawString("NO DE FACTURE/INVOICE NUMBER : " + paiement.NoFacture + " -- DATE : " + paiement.Date_Facture.ToLongDateString().ToUpper(), FntBold, SldBlack, new Rectangle(20, hauteur, 550, FntBold.Height));
                     NoFacture = paiement.NoFacture;
                     hauteur += FntRegular.Height;
                 }


                 DetailCommande dtlCommande = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(dtlPaiement.idLigneCommande, null, null);
                 string no_commande = CommandeFournisseur.GetCommandeNoParId(dtlCommande.idCommande);

                 // Same pattern as the invoice heading, tracked separately in noCommande. A change
                 // of order inside the same invoice still produces a RÉF line.
                 if (!noCommande.Equals(no_commande))
                 {
                     hauteur += FntRegular.Height;
                     if (hauteur + 20 >= 900)
                     {
                         ev.HasMorePages = true;
                         return;
                     }
                     g.DrawString("RÉF/REF : " + no_commande, FntBold, SldBlack, new Rectangle(20, hauteur, 100, FntBold.Height));
                     noCommande = no_commande;
                     hauteur += FntRegular.Height;
                 }




                 // Odd cursor values get a light gray band behind the row, as in the
                 // single-invoice listing.
                 if (compteur % 2 > 0)
                 {
                     g.FillRectangle(SldBlue, new Rectangle(20, hauteur, ev.PageBounds.Width - 80, FntRegular.Height));
                 }

                 Categories cat = null;
                 Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlCommande.idProduit);

                 if (prod != null)
                     cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                 // Unlike the single-invoice routine, the description is drawn here without first
                 // checking that the product was found.
                 if (Langue.IsAnglais())
                 {
                     if (cat != null && cat.ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
                         g.DrawString(string.Format("{0} ({1}) {2}", prod.numero, Entites.Stock.GetNumeroParId(dtlCommande.idStock), prod.descriptionAn), FntRegular, SldBlack, new Rectangle(20, hauteur, 550, FntRegular.Height));
                     else
                         g.DrawString(string.Format("{0} {1}", prod.numero, prod.descriptionAn), FntRegular, SldBlack, new Rectangle(20, hauteur, 550, FntRegular.Height));
                 }
                 else
                 {
                     if (cat != null && cat.ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
                         g.DrawString(string.Format("{0} ({1}) {2}", prod.numero, Entites.Stock.GetNumeroParId(dtlCommande.idStock), prod.descriptionFr), FntRegular, SldBlack, new Rectangle(20, hauteur, 550, FntRegular.Height));
                     else
                         g.DrawString(string.Format("{0} {1}", prod.numero, prod.descriptionFr), FntRegular, SldBlack, new Rectangle(20, hauteur, 550, FntRegular.Height));
                 }

                 {
                     // Original extended cost is always shown. The modified and difference columns
                     // below follow the same rule as the single-invoice listing.
                     g.DrawString((dtlPaiement.QteRecut * dtlPaiement.CoutUnit).ToString("C"),
                              FntRegular, SldBlack, new Rectangle(540, hauteur, 70, FntRegular.Height), StringFrmtRight);
                 }

                 if(dtlPaiement.CoutUnitMod>0)
                 {
                     g.DrawString((dtlPaiement.QteRecut * dtlPaiement.CoutUnitMod).ToString("C"),
                                 FntRegular, SldBlack, new Rectangle(600, hauteur, 110, FntRegular.Height), StringFrmtRight);

                     g.DrawString((dtlPaiement.QteRecut * dtlPaiement.CoutUnitMod - dtlPaiement.QteRecut * dtlPaiement.CoutUnit).ToString("C"),
                             FntRegular, SldBlack, new Rectangle(700, hauteur, 95, FntRegular.Height), StringFrmtRight);
                 }
                 compteur++;
                 hauteur += FntRegular.Height;
                 // The 20-pixel margin keeps a row from starting too close to 900. Once set,
                 // HasMorePages stops the loop after the current row.
                 if (hauteur + 20 >= 900)
                 {
                     ev.HasMorePages = true;
                 }
             }
         }

        /// <summary>
        /// Draws the top block of a transaction page. On the left it shows the client name, address
        /// and up to three phone numbers. On the right it shows the shipping details, then optional
        /// black bars with the delivery type and the customer order, and finally the bilingual
        /// column titles of the product table.
        /// </summary>
        private void EnteteLivraison(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font FntMedium = new Font("Segoe UI", 10);
            Font FntSmall = new Font("Segoe UI", 9);
            Font FntRegular = new Font("Segoe UI", 8);
            SolidBrush SldBlack = new SolidBrush(Color.Black);
            SolidBrush SldWhite = new SolidBrush(Color.White);
            StringFormat StringFrmtRight = new StringFormat();
            StringFrmtRight.Alignment = StringAlignment.Far;



            #region EN-TETE CLIENT et LIVRAISON

            Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient);
            List<Comptabilite.Client.Telephone> lstTelephonesClient = Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(client.IdClient);
            // The array is sized to every phone of the client. A phone type not handled by the
            // switch leaves its slot null.
            string[] telephones = new string[lstTelephonesClient.Count];
            bool verif = false;

            for (int j = 0; j < lstTelephonesClient.Count; j++)
            {
                switch (lstTelephonesClient[j].TypeTelephone)
                {
                    case Parametre.TypeTelephone.fax:
                        telephones[j] = "Télécopieur/Fax : " + Methodes.formatTelephone(lstTelephonesClient[j].Numero, ref verif);
                        break;

                    case Parametre.TypeTelephone.cellulaire:
                        telephones[j] = "Cellulaire/Mobile : " + Methodes.formatTelephone(lstTelephonesClient[j].Numero, ref verif);
                        break;

                    case Parametre.TypeTelephone.telephone:
                        telephones[j] = "Téléphone/Phone : " + Methodes.formatTelephone(lstTelephonesClient[j].Numero, ref verif);
                        break;

                    case Parametre.TypeTelephone.pagette:
                        telephones[j] = "Pagette/Pager : " + Methodes.formatTelephone(lstTelephonesClient[j].Numero, ref verif);
                        break;
                }
            }

            g.DrawString("CLIENT :", FntRegular, SldBlack, new Rectangle(30, 155, 240, FntRegular.Height));
            g.DrawString(client.Prenom + " " + client.Nom, FntRegular, SldBlack, new Rectangle(50, 160 + FntRegular.Height, 500, FntRegular.Height));
            g.DrawString(client.Adresse + " " + client.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(client.IdProvince) + "), " + client.CodePostal
                         , FntRegular, SldBlack, new Rectangle(50, 160 + FntRegular.Height * 2, 400, FntRegular.Height * 2));

            // Only the first three entries are drawn, starting four lines below y = 160 so they
            // sit under the two address lines.
            for (int j = 0; j < telephones.Length; j++)
            {
                if (j > 2) break;

                g.DrawString(telephones[j], FntRegular, SldBlack
                      , new Rectangle(50, Convert.ToInt32(160 + FntRegular.GetHeight() * (j + 4)), 340, FntRegular.Height));
            }

            // The "delivered to" block starts at y = 155. It moves down one line when a carrier
            // name is printed above it.
            int hautLivraison = 155;

            if (!string.IsNullOrWhiteSpace(transaction.ExpediePar))
            {
                g.DrawString(string.Format("EXPÉDIÉ PAR/DELIVERED BY : {0}", transaction.ExpediePar), FntRegular, SldBlack,
                            new Rectangle(420, 155, 380, FntRegular.Height));
                hautLivraison = 155 + FntRegular.Height;
            }

            g.DrawString("EXPÉDIÉ À/DELIVERED TO :", FntRegular, SldBlack,
                         new Rectangle(420, hautLivraison, 240, FntRegular.Height));

            // Only the first three shipping lines decide whether an address was entered. If only
            // ExpedieA4 is filled, "MÊME / SAME" is printed instead.
            if (!string.IsNullOrWhiteSpace(transaction.ExpedieA1) || !string.IsNullOrWhiteSpace(transaction.ExpedieA2) || !string.IsNullOrWhiteSpace(transaction.ExpedieA3))
            {
              

                List<string> LstExpedieA = new List<string>() { transaction.ExpedieA1, transaction.ExpedieA2, transaction.ExpedieA3, transaction.ExpedieA4 };
                // Blank lines are removed so the remaining ones print without gaps.
                LstExpedieA.RemoveAll(str => string.IsNullOrWhiteSpace(str));

                // Each pass prints the head of the list and removes it, so successive passes print
                // successive non-blank lines on rows 1 to 3. Example: A1 blank, A2 "x", A3 "y"
                // gives "x" on row 1 and "y" on row 2, and then the empty list stops the loop.
                for (int j = 0; j < 4 && LstExpedieA.Count > 0; j++)
                {
                    switch (j)
                    {
                        case 0:
                            g.DrawString(LstExpedieA[0], FntRegular, SldBlack,
                                         new Rectangle(440, hautLivraison + 5 + FntRegular.Height, 400, FntRegular.Height));
                            break;
                        case 1:
                            g.DrawString(LstExpedieA[0], FntRegular, SldBlack,
                                         new Rectangle(440, hautLivraison + 5 + FntRegular.Height * 2, 400, FntRegular.Height));
                            break;
                        case 2:
                            g.DrawString(LstExpedieA[0], FntRegular, SldBlack,
                                          new Rectangle(440, hautLivraison + 5 + FntRegular.Height * 3, 400, FntRegular.Height));
                            break;
                        case 3:
                            // The fourth row prints ExpedieA4 directly rather than the list head.
                            g.DrawString(transaction.ExpedieA4, FntRegular, SldBlack,
                                          new Rectangle(440, hautLivraison + 5 + FntRegular.Height * 4, 400, FntRegular.Height));
                            break;
                    }

                    LstExpedieA.RemoveAt(0);
                }
            }
            else
            {
                // No shipping lines were entered, so the shipping address is the client's own.
                g.DrawString("MÊME / SAME", FntRegular, SldBlack,
                                        new Rectangle(440, hautLivraison + 5 + FntRegular.Height, 400, FntRegular.Height));
            }

            #endregion

            if (livraison != null)
            {
                // The delivery type is measured once so the black background matches the text
                // size.
                SizeF t = g.MeasureString(livraison.TypeLivraisonToString(true), FntMedium);

                // The bar's right edge sits 50 px from the page edge. The white text is
                // right-aligned in a rectangle ending at the same x, so it lands inside the bar.
                g.FillRectangle(SldBlack, new RectangleF(ev.PageBounds.Width - 50 - t.Width, 245,
                                t.Width, t.Height));

                g.DrawString(livraison.TypeLivraisonToString(true), FntMedium, SldWhite,
                             new Rectangle(0, 245, ev.PageBounds.Width - 50, FntMedium.Height), StringFrmtRight);

            }

            // The customer order reference, labelled in the current language, is drawn as white
            // text on a black bar at the left, at the same y = 245 as the delivery type.
            if (!string.IsNullOrWhiteSpace(transaction.CommandeClient))
            {
                string commande = string.Empty;
                if (Langue.IsAnglais())
                    commande = string.Format("Customer order : {0}", transaction.CommandeClient);
                else
                    commande = string.Format("Commande client : {0}", transaction.CommandeClient);


                SizeF t = g.MeasureString(commande, FntMedium);

                g.FillRectangle(SldBlack, new RectangleF(20, 245,
                                t.Width, t.Height));

                g.DrawString(commande, FntMedium, SldWhite,
                             new RectangleF(20, 245,
                                t.Width, FntMedium.Height));
            }

      





            #region Colonnes
            // Column titles sit on two lines at y = 270, with French on top and English below
            // where they differ. Their x positions match the columns used by the detail rows.
            g.DrawString("LIGNE/LINE", FntSmall, SldBlack, new Rectangle(30, 270, 170, FntMedium.Height));
            g.DrawString("DESCRIPTION", FntSmall, SldBlack, new Rectangle(30, 270 + FntMedium.Height, 100, FntMedium.Height));

            g.DrawString("PRODUIT", FntSmall, SldBlack, new Rectangle(170, 270, 170, FntMedium.Height));
            g.DrawString("PRODUCT", FntSmall, SldBlack, new Rectangle(170, 270 + FntMedium.Height, 120, FntMedium.Height));

            g.DrawString("STOCK", FntSmall, SldBlack, new Rectangle(350, 270, 120, FntMedium.Height));
            g.DrawString("LOCALISATION", FntSmall, SldBlack, new Rectangle(435, 270, 150, FntMedium.Height));
            g.DrawString("LOCATION", FntSmall, SldBlack, new Rectangle(435, 270 + FntMedium.Height, 150, FntMedium.Height));
            g.DrawString("QUANTITÉ À LIVRER", FntSmall, SldBlack, new Rectangle(600, 270, 300, FntMedium.Height));
            g.DrawString("QUANTITY TO SHIP", FntSmall, SldBlack, new Rectangle(600, 270 + FntMedium.Height, 300, FntMedium.Height));
            #endregion
        }
    }

}
