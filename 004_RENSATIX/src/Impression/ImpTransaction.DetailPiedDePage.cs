/*
 * Prints the detail rows and the footer of a transaction on a PrintDocument page, in French or
 * English depending on the client. Detail walks lstDtlEnCours from the shared index compteur,
 * which survives between page calls. For each row it loads the product, stock and category, moves
 * the running height lignY down, and draws the codes, description, quantities, prices, discounts,
 * container count, note and parts. When a row would pass y 900 it calls PiedDePage, writes a
 * continuation label and requests another page, so the next call resumes at the same index. After
 * the last row it draws the footer, may request a verso page, and computes totals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using RENSATIX.Entites;
using System.Linq;
using MySqlConnector;
using Image = System.Drawing.Image;

namespace RENSATIX.Impression
{
    /// <summary>
    /// Classe utiliser pour afficher une aperçue des impressions avant / directement sur l'imprimante
    /// </summary>
    public partial class ImpTransaction : PrintDocument
    {
        #region Fonction privées
        /// <summary>
        /// Lays out one page of rows. Each row begins at lignY with a description box at x 115, 270
        /// wide, whose height grows to fit the wrapped text. The note, parts and extra discount
        /// lines add height below it. The method leaves in three ways: it returns after the footer
        /// on overflow, it returns after totals at the end of the list, or the loop stops because
        /// the near-bottom check set HasMorePages.
        /// </summary>
        private void Detail(PrintPageEventArgs ev, RENSATIX.Comptabilite.Client client)
        {
            Graphics g = ev.Graphics;
            // Fonts, brushes and the right-aligned format are created again on every page call and
            // are shared by every row drawn on that page.
            Font FontDetail = new Font("Consolas", 6);
            Font FontDetailBold = new Font("Consolas", 6, FontStyle.Bold);
            Font FontSmall = new Font("Segoe UI", 8);
            Font FontItalicInfoPlus = new Font("Segoe UI", 7, FontStyle.Italic);
            Font FontPetit = new Font("Segoe UI", 7);
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SolidBrush yellowBrush = new SolidBrush(Color.Yellow);
            SolidBrush liliBrush = new SolidBrush(Color.LightGray);

            StringFormat alignementDroit = new StringFormat();
            alignementDroit.Alignment = StringAlignment.Far;

            // The setting read here decides whether private-label names replace the product
            // description.
            Parametre prm = new Parametre(commande, null, null, true);

            // The first row sits below the header: 307 plus six FontSmall lines. For example, a
            // line height of 15 would start the rows at 397.
            float lignY = 307 + (FontSmall.GetHeight() * 6);

            // The loop only ends when HasMorePages becomes true. The check after each row sets it
            // without returning; the two other exits return directly.
            while (!ev.HasMorePages)
            {
                // All rows are consumed, so this page carries the last footer.
                if (compteur >= lstDtlEnCours.Count)
                {
                    PiedDePage(ev);

                    // A verso conditions template on a printer that cannot print two-sided gets
                    // its own extra page. ImprimerVerso is set so that page can be told apart.
                    if (idConditionVenteVersoUtilise > 0 && !PrinterSettings.CanDuplex)
                    {
                        ImprimerVerso = true;
                        ev.HasMorePages = true;
                    }

                    // In client-file mode no totals are computed or drawn.
                    if (!afficherDossierClient)
                        CalculerTotaux(ev, client);

                 
                    return;
                }
                // A line can have no product and no stock (for example free text), so prod and stk
                // may both be null from here on.
                Transaction.Detail dtl = lstDtlEnCours[compteur];
                // Every row makes its own database reads for the product and the stock.
                Produit prod = dtl.IdProduit.HasValue ? Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtl.IdProduit.Value) : null;
                Stock stk = dtl.IdStock.HasValue ? Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, dtl.IdStock.Value) : null;
                // stkContenant falls back to the product's latest stock and is used only for the
                // container breakdown. stk stays null, so no stock number is printed.
                Stock stkContenant = stk;
                if (stkContenant == null && prod != null)
                    stkContenant = Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(commande, prod.id);
                Categories cate = null;
                // The category is looked up by the product's category id. It stays null for lines
                // without a product, which turns off the container breakdown.
                if (prod != null)
                    cate = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                string codeProdAffiche = string.Empty;
                string codeStkAffiche = string.Empty;
                if (prod != null)
                    codeProdAffiche = prod.numero;
                // A stock number is shown only when it is 1 or more. Otherwise the product code is
                // printed instead.
                if (stk != null && stk.numero >= 1)
                    codeStkAffiche = stk.numero.ToString();
                // For a set ("ensemble") line, the code column shows the line's own ProduitStock
                // text and not a product number.
                if (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble)
                    codeProdAffiche = dtl.ProduitStock;

                // All three boxes start at the current lignY. noteBox and pieceBox get their real
                // Y later, once the description height is known.
                RectangleF descriptionbox = new RectangleF(115, lignY, 270, FontSmall.Height);
                // The note and parts boxes are 200 units narrower than the page. The wrap estimate
                // below uses the same width.
                RectangleF noteBox = new RectangleF(125, lignY, ev.PageBounds.Width - 200, FontPetit.Height);
                RectangleF pieceBox = new RectangleF(125, lignY, ev.PageBounds.Width - 200, FontPetit.Height);

                // The description has three cases. With private labels enabled and a label filled
                // in for the client's language, that label is printed. If the line still holds
                // either stored product description, it is swapped for the description in the
                // client's language when that one is not blank. Otherwise the text typed on the
                // line is kept.
                string desc = dtl.Description;
                if (prod != null)
                {
                    if (prm.ImprimerMarquePrivee && ((client.LangueDuClient == Parametre.Langue.francais && !string.IsNullOrWhiteSpace(prod.marquePriveeFr)) || (client.LangueDuClient == Parametre.Langue.anglais && !string.IsNullOrWhiteSpace(prod.marquePriveeAn))))
                    {
                        if (client.LangueDuClient == Parametre.Langue.anglais)
                            desc = prod.marquePriveeAn;
                        else if (client.LangueDuClient == Parametre.Langue.francais)
                            desc = prod.marquePriveeFr;
                    }
                    else if (dtl.Description == prod.descriptionFr || dtl.Description == prod.descriptionAn)
                    {
                        if (client.LangueDuClient == Parametre.Langue.anglais && !string.IsNullOrWhiteSpace(prod.descriptionAn))
                            desc = prod.descriptionAn;
                        else if (client.LangueDuClient == Parametre.Langue.francais && !string.IsNullOrWhiteSpace(prod.descriptionFr))
                            desc = prod.descriptionFr;
                    }
                }
                // Height is measured at the same 270 width and with the same "TOTAL " prefix used
                // when drawing, so the box matches the printed text.
                SizeF tailleDesc;
                if (dtl.TypeLigne != Transaction.Detail.TypeDeLigne.totalGroupe)
                    tailleDesc = g.MeasureString(desc, FontSmall, 270);
                else
                    tailleDesc = g.MeasureString("TOTAL " + desc, FontSmall, 270);


                // The box only grows from its one-line minimum. lignY then moves past it so the
                // note and parts start below.
                if (tailleDesc.Height > descriptionbox.Height)
                    descriptionbox.Height = tailleDesc.Height;
                lignY += descriptionbox.Height;

                // The printed note starts as the typed note. The status and shipping text is added
                // only to this copy.
                string noteImprimee = dtl.Note;
                //NOTE                
                if (!string.IsNullOrWhiteSpace(dtl.Note) ||
                    (transactionEnCours != null && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.facture &&
                     transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.factureDirecte && (dtl.StatutDeLaCommande.HasValue || dtl.DateExpedition.HasValue)) //dans le cas de factures on a déjà les informations des expéditions donc on les ajoutes pas dans la note
                    )
                {
                    // The block is also entered for non-invoice lines that have only a status or a
                    // shipping date. Invoices already show shipping information, so it is not
                    // repeated in the note.
                    string note = dtl.Note;

                    // Status and shipping text are added only when the distributor module is on.
                    // Otherwise the note stays exactly as typed.
                    if (Singleton.GetInstance.GetModuleDistributeurActif &&
                        transactionEnCours != null && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.facture
                        && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.factureDirecte)
                    {
                        // A whitespace-only note becomes empty, so the status text starts the note
                        // instead of following stray spaces.
                        if (string.IsNullOrWhiteSpace(note))
                            note = string.Empty;

                        if (dtl.StatutDeLaCommande.HasValue)
                        {
                            if (!string.IsNullOrWhiteSpace(note))
                                note += Environment.NewLine;

                            // The status text is translated by the client's language, not by the
                            // language of the application.
                            Boolean isAnglais = client.LangueDuClient == Parametre.Langue.anglais ? true : false;
                            note += Transaction.Detail.StatutCommandeToString(dtl.StatutDeLaCommande.Value, isAnglais);

                            // The shipping date follows the status in parentheses, for example
                            // "status (date)". Status avisera gets no date.
                            if (dtl.DateExpedition.HasValue && dtl.StatutDeLaCommande.Value != Transaction.Detail.StatutCommande.avisera)
                                note += " (" + dtl.DateExpedition.Value.ToShortDateString() + ") ";
                        }

                        else if (dtl.DateExpedition.HasValue)
                        {
                            if (!string.IsNullOrWhiteSpace(note))
                                note += Environment.NewLine;

                            // A date with no status becomes its own labeled line in the client's
                            // language.
                            if (client.LangueDuClient == Parametre.Langue.anglais)
                                note += "SHIPPING DATE: " + dtl.DateExpedition.Value.ToShortDateString();
                            else
                                note += "DATE D'EXPÉDITION: " + dtl.DateExpedition.Value.ToShortDateString();

                        }
                    }

                    // The built note is used for this printout only, and the line keeps the note
                    // as typed.
                    noteImprimee = note;

                    // The note goes directly under the description. Each estimated note line
                    // advances lignY by a FontPetit line when the row also has parts, and by a
                    // FontSmall line otherwise.
                    noteBox.Y = lignY;
                    if (!string.IsNullOrWhiteSpace(dtl.Piece))
                        lignY += FontPetit.Height;
                    else
                        lignY += FontSmall.Height;

                    // Wrapping is estimated, not measured. The note is measured on one line, and
                    // one line is added for each full available width it still exceeds. For
                    // example, 1.5 times the width gives one extra line and 2.5 times gives two.
                    tailleDesc = g.MeasureString("Note : " + noteImprimee, FontPetit);
                    while (tailleDesc.Width > ev.PageBounds.Width - 200)
                    {
                        if (!string.IsNullOrWhiteSpace(dtl.Piece))
                            lignY += FontPetit.Height;
                        else
                            lignY += FontSmall.Height;
                        tailleDesc.Width -= ev.PageBounds.Width - 200;
                        noteBox.Height += FontPetit.Height;
                    }
                    //Ajoute de la hauteur s'il y a des saut de ligne dans le descriptionString
                    if (!string.IsNullOrWhiteSpace(dtl.Piece))
                        lignY += FontPetit.Height * (noteImprimee.Count(c => c == '\n'));
                    else
                        lignY += Convert.ToInt32(FontSmall.Height * (noteImprimee.Count(c => c == '\n')));
                    noteBox.Height += FontPetit.Height * (noteImprimee.Count(c => c == '\n'));
                }

                //PIECE            
                if (!string.IsNullOrWhiteSpace(dtl.Piece))
                {
                    // The parts text sits under the note, or under the description when there is
                    // no note. It uses the same wrap estimate, except lignY always steps by
                    // FontSmall while the box grows by FontPetit.
                    pieceBox.Y = lignY;

                    lignY += FontSmall.Height;
                    tailleDesc = g.MeasureString("Pièces : " + dtl.Piece, FontPetit);
                    while (tailleDesc.Width > ev.PageBounds.Width - 200)
                    {
                        lignY += FontSmall.Height;
                        tailleDesc.Width -= ev.PageBounds.Width - 200;
                        pieceBox.Height += FontPetit.Height;
                    }
                    lignY += FontSmall.Height * (dtl.Piece.Count(c => c == '\n'));
                    pieceBox.Height += FontPetit.Height * (dtl.Piece.Count(c => c == '\n'));
                }

               

                //NOUVELLE PAGE
                if (lignY >= 900)
                {
                    // Overflow is checked after layout and before any drawing. The row is not
                    // drawn and compteur is not advanced, so the same row is laid out again at the
                    // top of the next page.
                    PiedDePage(ev);
                    // Bilingual continuation labels go at three and four FontSmall lines below y
                    // 915, inside the footer area.
                    g.DrawString("AUTRES PAGES...", FontSmall, blackBrush, new Rectangle(550, 915 + (FontSmall.Height * 3), 220, FontSmall.Height));
                    g.DrawString("MORE PAGES...", FontSmall, blackBrush, new Rectangle(550, 915 + (FontSmall.Height * 4), 220, FontSmall.Height));
                    ev.HasMorePages = true;
                    return;
                }

                //COU
                if (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble || dtl.TypeLigne == Transaction.Detail.TypeDeLigne.totalGroupe)
                    g.FillRectangle(yellowBrush, new RectangleF(20, descriptionbox.Y, ev.PageBounds.Width - 70, descriptionbox.Height));

                // Detail lines that use detailed installation get a light gray band when
                // afficherDtlIns is on. This costs one more database query per such row.
                if (afficherDtlIns && dtl.TypeLigne == Transaction.Detail.TypeDeLigne.detail && Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.UtiliseInstallationDetailleParIdLigneTransac(commande, dtl.IdLigneTransaction))
                    g.FillRectangle(liliBrush, new RectangleF(20, descriptionbox.Y, ev.PageBounds.Width - 70, descriptionbox.Height));



                // Numéros de ligne
                if (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble || (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.detail && !dtl.IdTransactionEnsemble.HasValue))
                {
                    // Line numbers are padded to two digits, so 7 prints as "07". Detail lines
                    // inside a set print their composite LigneTransactionEnsemble instead.
                    g.DrawString(dtl.Ligne.ToString().PadLeft(2, '0'), FontDetailBold, blackBrush, new RectangleF(5, descriptionbox.Y + 2, 110, FontDetailBold.Height));
                }
                else if (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.detail && dtl.IdTransactionEnsemble.HasValue)
                {
                    g.DrawString(dtl.LigneTransactionEnsemble, FontDetailBold, blackBrush, new RectangleF(5, descriptionbox.Y + 2, 110, FontDetailBold.Height));
                }

                // Numéros de produit
                if (client.ImprimerCodeProduit)
                {
                    // Outside distributor mode only one code is printed: the stock number if
                    // present, otherwise the product code in a box two lines tall. In distributor
                    // mode the product code comes first and the stock number goes on the next
                    // line, which pushes lignY down by one FontDetail line.
                    if (!Singleton.GetInstance.Parametre.Distributeur)
                    {
                        if (!string.IsNullOrWhiteSpace(codeStkAffiche))
                            g.DrawString(codeStkAffiche, FontDetail, blackBrush, new RectangleF(20, descriptionbox.Y + 2, 500, FontDetail.Height));
                        else
                            g.DrawString(codeProdAffiche, FontDetail, blackBrush, new RectangleF(20, descriptionbox.Y + 2, 100, FontDetail.Height * 2));
                    }
                    else
                    {
                        g.DrawString(codeProdAffiche, FontDetail, blackBrush, new RectangleF(20, descriptionbox.Y + 2, 100, FontDetail.Height));
                        if (!string.IsNullOrWhiteSpace(codeStkAffiche))
                        {
                            lignY += FontDetail.Height;
                            g.DrawString(codeStkAffiche, FontDetail, blackBrush, new RectangleF(20, descriptionbox.Y + 2 + FontDetail.Height, 500, FontDetail.Height));
                        }
                    }
                }

                // A row with no text, no quantity and no price draws nothing in its columns,
                // though it still takes its height and spacing.
                if (!string.IsNullOrWhiteSpace(desc) || dtl.QteVendue.HasValue || dtl.Prix.HasValue)
                {
                    // Description du produit
                    if (dtl.TypeLigne != Transaction.Detail.TypeDeLigne.totalGroupe)
                        g.DrawString(desc, FontSmall, blackBrush, descriptionbox);
                    else
                        g.DrawString(string.Format("TOTAL {0}", desc), FontSmall, blackBrush, descriptionbox);

                    //QTÉS
                    if (afficherQte)
                    {
                        // Quantity columns, right-aligned: sold at 415, shipped at 480. The unit
                        // of measure at 390 appears only when a sold quantity exists.
                        if (dtl.QteVendue.HasValue)
                            g.DrawString(dtl.QteVendue.Value.DecimalToString(), FontSmall, blackBrush, new RectangleF(415, descriptionbox.Y, 60, FontSmall.Height), alignementDroit);

                        if (dtl.QteExpedie.HasValue && dtl.TypeLigne != Transaction.Detail.TypeDeLigne.qteFacturerEnPrc)
                        {
                            g.DrawString(dtl.QteExpedie.Value.DecimalToString(), FontSmall, blackBrush, new RectangleF(480, descriptionbox.Y, 60, FontSmall.Height), alignementDroit);
                        }
                        else if (dtl.QteExpedie.HasValue && dtl.TypeLigne == Transaction.Detail.TypeDeLigne.qteFacturerEnPrc)
                        {
                            // On percentage-billed lines QteExpedie holds a percentage, so it is
                            // divided by 100 before formatting; 25 becomes 0.25.
                            g.DrawString((dtl.QteExpedie.Value / 100).PourcentageToString(), FontSmall, blackBrush, new RectangleF(480, descriptionbox.Y, 60, FontSmall.Height), alignementDroit);
                        }

                        if (dtl.QteVendue.HasValue)
                            g.DrawString(dtl.UM, FontSmall, blackBrush, new RectangleF(390, descriptionbox.Y, 30, FontSmall.Height));
                    }



                    // Escompte, prix et total
                    if (afficherPrix && (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.detail || dtl.TypeLigne == Transaction.Detail.TypeDeLigne.forfaitaire || dtl.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble || dtl.TypeLigne == Transaction.Detail.TypeDeLigne.installationDetaille || dtl.TypeLigne == Transaction.Detail.TypeDeLigne.qteFacturerEnPrc) || dtl.RetenueContractuelle)
                    {
                        // A contractual-retention line enters this block even when prices are
                        // hidden. The afficherPrix test only applies to the listed line types.
                        // Escompte is a percentage and is turned into a fraction here.
                        decimal escompteClient = 0;
                        if (dtl.Escompte.HasValue)
                            escompteClient = dtl.Escompte.Value / 100;

                        // afficherPrix is checked again because retention lines can arrive here
                        // without it.
                        if (dtl.PrixRegulier.HasValue && afficherPrix)
                            g.DrawString(dtl.PrixRegulier.Value.ToString("C"), FontSmall, blackBrush, new RectangleF(530, descriptionbox.Y, 80, FontSmall.Height), alignementDroit);

                        decimal prixregulier = dtl.PrixRegulier.HasValue ? dtl.PrixRegulier.Value : 0;
                        // The net unit price is the price minus the line discount, rounded to
                        // cents with midpoints away from zero. For example, 19.99 at 15 gives
                        // 19.99 minus 2.9985, which is 16.9915, shown as 16.99.
                        decimal prixSpecial = Math.Round(dtl.Prix.GetValueOrDefault() - (dtl.Prix.GetValueOrDefault() * escompteClient), 2, MidpointRounding.AwayFromZero);

                        // A zero net price hides both the unit price and the total. The total
                        // printed is the stored dtl.Total and is not recomputed from the net
                        // price.
                        if (prixSpecial != 0)
                        {
                            //Prix de chaque item
                            if (afficherPrix)
                                g.DrawString(prixSpecial.ToString("C"), FontSmall, blackBrush, new RectangleF(645, descriptionbox.Y, 85, FontSmall.Height), alignementDroit);

                            //Total de chaque item
                            g.DrawString(dtl.Total.ToString("C"), FontSmall, blackBrush, new RectangleF(730, descriptionbox.Y, 68, FontSmall.Height), alignementDroit);
                        }
                        //Escompte pour le détail
                        if (dtl.Escompte.HasValue)
                        {
                            // A discount on the line itself takes the 605 column. Only without one
                            // does the code look for agreement discounts.
                            g.DrawString((dtl.Escompte.Value / 100).PourcentageToString(), FontSmall, blackBrush, new RectangleF(605, descriptionbox.Y, 40, FontSmall.Height), alignementDroit);
                        }
                        //Escompte Specifique
                        else
                        {
                            if (prod != null)
                            {
                                // The product agreements kept are those for this product that are
                                // already in effect and not expired. Expiry counts only when
                                // EntenteExpire is set and an end date exists. Dates are compared
                                // by day against today.
                                List<EntentePrixClient.Client> lstEntenteCli = ententes_produit.FindAll(en => en.IdProduit == prod.id);
                                lstEntenteCli.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
                                lstEntenteCli.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);

                                // Category agreements must match the product's category and
                                // manufacturer. A null product manufacturer is compared as an
                                // empty string.
                                List<EntentePrixClient.Categorie> lstEntenteCategorie = ententes_categorie.FindAll(en => en.IdCategorie == prod.categorie && en.Fabricant == (prod.Fabricant == null ? string.Empty : prod.Fabricant));
                                lstEntenteCategorie.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
                                lstEntenteCategorie.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);
                                lstEntenteCategorie.RemoveAll(ent => !string.IsNullOrWhiteSpace(ent.Fabricant) && ent.Fabricant != (prod.Fabricant == null ? string.Empty : prod.Fabricant));

                                EntentePrixClient.Client cliSpecial = null;
                                EntentePrixClient.Categorie cateSpecial = null;

                                // The first remaining agreement in each list is used. A product
                                // agreement takes precedence over any category agreement.
                                if (lstEntenteCli.Count > 0)
                                    cliSpecial = lstEntenteCli.First();
                                if (lstEntenteCategorie.Count > 0)
                                    cateSpecial = lstEntenteCategorie.First();

                                if (cliSpecial != null)
                                {
                                    // Agreements with a special price or a price type other than
                                    // na show no discount column here. A plain discount is shown
                                    // only when ValiderSiRabaisClientAppliquer accepts it and the
                                    // regular price is above the net price.
                                    if (cliSpecial.PrixSpecial.HasValue || cliSpecial.TypePrix != EntentePrixClient.TypeDePrix.na)
                                    {
                                    }
                                    else if (cliSpecial.Escompte.HasValue && Methodes.ValiderSiRabaisClientAppliquer(commande, client.IdClient, prod, stk, prixSpecial))
                                    {
                                        if (prixregulier > prixSpecial)
                                        {
                                            g.DrawString(cliSpecial.Escompte.Value.PourcentageToString(), FontSmall, blackBrush, new RectangleF(605, descriptionbox.Y, 40, FontSmall.Height), alignementDroit);
                                            // Second and third discounts are drawn in italics
                                            // under the first, as "+a + b".
                                            if (cliSpecial.Escompte02.HasValue)
                                            {
                                                string escompte02 = cliSpecial.Escompte02.Value.PourcentageToString();
                                                if (cliSpecial.Escompte03.HasValue)
                                                    escompte02 += " + " + cliSpecial.Escompte03.Value.PourcentageToString();
                                                g.DrawString("+" + escompte02, FontItalicInfoPlus, blackBrush, new RectangleF(605, descriptionbox.Y + FontItalicInfoPlus.Height, 40, FontItalicInfoPlus.Height), alignementDroit);
                                            }

                                            // The extra line moves lignY, the description box and
                                            // the note box down one FontSmall line. This happens
                                            // even when only the first discount was drawn.
                                            lignY += FontSmall.Height;
                                            descriptionbox.Y += FontSmall.Height;
                                            noteBox.Y += FontSmall.Height;
                                        }
                                    }
                                }
                                else if (cateSpecial != null)
                                {
                                    if (cateSpecial.TypePrix != EntentePrixClient.TypeDePrix.na)
                                    {
                                    }
                                    else if (cateSpecial.Escompte.HasValue && Methodes.ValiderSiRabaisClientAppliquer(commande, client.IdClient, prod, stk, prixSpecial))
                                    {
                                        if (prixregulier > prixSpecial)
                                        {
                                            // Same display as the product branch, but the
                                            // second-discount box starts at 585 and is 60 wide.
                                            g.DrawString(cateSpecial.Escompte.Value.PourcentageToString(), FontSmall, blackBrush, new RectangleF(605, descriptionbox.Y, 40, FontSmall.Height), alignementDroit);
                                            if (cateSpecial.Escompte2.HasValue)
                                            {
                                                string escompte02 = cateSpecial.Escompte2.Value.PourcentageToString();
                                                if (cateSpecial.Escompte3.HasValue)
                                                    escompte02 += " + " + cateSpecial.Escompte3.Value.PourcentageToString();
                                                g.DrawString("+" + escompte02, FontItalicInfoPlus, blackBrush, new RectangleF(585, descriptionbox.Y + FontItalicInfoPlus.Height, 60, FontItalicInfoPlus.Height), alignementDroit);

                                                // In this branch the row moves down only when a
                                                // second discount was drawn.
                                                lignY += FontSmall.Height;
                                                descriptionbox.Y += FontSmall.Height;
                                                noteBox.Y += FontSmall.Height;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.totalGroupe)
                    {
                        // Group total lines show the stored total unless in client-file mode.
                        // Either way they reserve one extra line.
                        if (!afficherDossierClient)
                            g.DrawString(dtl.Total.ToString("C"), FontSmall, blackBrush, new RectangleF(730, descriptionbox.Y, 68, FontSmall.Height), alignementDroit);
                        lignY += FontSmall.Height;
                    }
                }



                //Barre contenant
                if (afficherQte && cate != null && cate.AffNbreBoiteLivraison && stkContenant != null && stkContenant.ContenantTotal > 0 && dtl.QteVendue.HasValue && dtl.QteVendue.Value > 0)
                {
                    // No breakdown is shown when a single container holds 0 or 1 unit, since there
                    // is nothing to split. The check before this also needs the category flag, a
                    // positive container total and a positive sold quantity.
                    if (stkContenant.ContenantTotal != 1 || (stkContenant.NbreUnite != 0 && stkContenant.NbreUnite != 1))
                    {
                        // CalculDeLaQuantite splits the sold quantity into Boite and Unite. The
                        // text reads "n Bte" in French and "n Box" otherwise, followed by ", n Un"
                        // when units are not zero.
                        Methodes.stCalcul calc = Methodes.CalculDeLaQuantite(stkContenant.ContenantTotal, stkContenant.NbreUnite, dtl.QteVendue.Value);
                        string affichage = string.Empty;
                        if (client != null && client.LangueDuClient == Parametre.Langue.francais)
                            affichage = calc.Boite.ToString() + " Bte";
                        else
                            affichage = calc.Boite.ToString() + " Box";
                        if (calc.Unite != 0)
                            if (client != null && client.LangueDuClient == Parametre.Langue.francais)
                                affichage += ", " + calc.Unite.ToString() + " Un";
                            else
                                affichage += ", " + calc.Unite.ToString() + " Un";


                        // The breakdown is drawn in italics under the quantity column. The row,
                        // including the note that follows, is then pushed down one italic line.
                        g.DrawString(affichage, FontItalicInfoPlus, blackBrush, new RectangleF(400, descriptionbox.Y + FontItalicInfoPlus.Height, 75, FontItalicInfoPlus.Height), alignementDroit);
                        lignY += FontItalicInfoPlus.Height;
                        descriptionbox.Y += FontItalicInfoPlus.Height;
                        noteBox.Y += FontItalicInfoPlus.Height;
                    }
                }


                // Note
                if (!string.IsNullOrWhiteSpace(noteImprimee))
                    g.DrawString("Note : " + noteImprimee, FontPetit, blackBrush, noteBox);

                // Piece
                if (!string.IsNullOrWhiteSpace(dtl.Piece))
                    g.DrawString("Pièces : " + dtl.Piece, FontPetit, blackBrush, pieceBox);


                // A blank line follows each row unless simpleInterLigne is set. A detail or
                // process row directly followed by a manufacturing-process row sticks to it with
                // no gap. The last process row of a run always gets the gap. The last row of the
                // list keeps the default.
                bool notCollage = true;
                bool notCollageProcedeFab = false;
                if (compteur + 1 < lstDtlEnCours.Count)
                {
                    if ((dtl.TypeLigne == Transaction.Detail.TypeDeLigne.detail || dtl.TypeLigne == Transaction.Detail.TypeDeLigne.procedeFabrication) && lstDtlEnCours[compteur + 1].TypeLigne == Transaction.Detail.TypeDeLigne.procedeFabrication)
                    {
                        notCollage = false;
                    }
                    if (dtl.TypeLigne == Transaction.Detail.TypeDeLigne.procedeFabrication && !(lstDtlEnCours[compteur + 1].TypeLigne == Transaction.Detail.TypeDeLigne.procedeFabrication))
                    {
                        notCollageProcedeFab = true;
                    }
                }


                if ((!simpleInterLigne && notCollage) || notCollageProcedeFab)
                    lignY += FontSmall.Height;

                // The index advances only after the row is fully drawn, which is how the next page
                // call knows where to resume.
                compteur++;

                // If fewer than three FontSmall lines remain before 900 and rows are left, the
                // page is closed here. The loop condition then ends the loop. When the list is
                // exhausted this is skipped, so the end branch draws the final footer on the same
                // page.
                if ((lignY + FontSmall.Height * 3) >= 900 && compteur < lstDtlEnCours.Count)
                {
                    PiedDePage(ev);
                    g.DrawString("AUTRES PAGES...", FontSmall, blackBrush, new Rectangle(550, 915 + (FontSmall.Height * 3), 220, FontSmall.Height));
                    g.DrawString("MORE PAGES...", FontSmall, blackBrush, new Rectangle(550, 915 + (FontSmall.Height * 4), 220, FontSmall.Height));
                    ev.HasMorePages = true;
                }
            }
        }
        /// <summary>
        /// Draws everything from y 880 to the bottom of the page. It runs at every page break and
        /// at the end, so its database reads and template rendering happen once per page.
        /// </summary>
        private void PiedDePage(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            // Despite its name, this is a 10-point regular font. It is used for the signature row
            // and the transport line.
            Font FontSmallBold = new Font("Segoe UI", 10, FontStyle.Regular);
            Font FontTinyA = new Font("Segoe UI", 6, FontStyle.Regular);
            Pen penBlack = new Pen(Color.Black);

            StringFormat alignementDroit = new StringFormat();
            alignementDroit.Alignment = StringAlignment.Far;

            SolidBrush blackBrush = new SolidBrush(Color.Black);

            // Ligne centrale 
            g.DrawLine(penBlack, 540, 900, 540, 1020);

            // A band from y 1000, 80 tall, shades from white at the top to light gray below (90
            // degrees).
            System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, (1000), (ev.PageBounds.Width), 80), Color.White, Color.LightGray, 90.0f);
            g.FillRectangle(brush, new Rectangle(0, (1000), (ev.PageBounds.Width), 80));

            // A positive conditions template id loads the stored layout and renders it to an image
            // at 400 dpi. The image is scaled into 530 by 110 at (10, 905).
            if (idConditionVenteUtilise > 0)
            {
                RENSATIX.Comptabilite.Template template = Singleton.GetInstance.GetDatabase2.GetTemplate.GetTemplate(commande, idConditionVenteUtilise);
                RENSATIX.Comptabilite.XtraRapportFacturation.XtraConditionsDeVente template2 = new RENSATIX.Comptabilite.XtraRapportFacturation.XtraConditionsDeVente(false);
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(template.Fichier))
                {
                    template2.LoadLayoutFromXml(ms, false);
                    using (System.IO.MemoryStream ms2 = new System.IO.MemoryStream())
                    {
                        DevExpress.XtraPrinting.ImageExportOptions imgOptions = new DevExpress.XtraPrinting.ImageExportOptions();
                        imgOptions.Resolution = 400;
                        template2.ExportToImage(ms2, imgOptions);

                        // The exported bytes become a Bitmap, which is disposed right after
                        // drawing.
                        Bitmap bmp = (Bitmap)new ImageConverter().ConvertFrom(ms2.ToArray());
                        if (bmp != null)
                        {
                            g.DrawImage(bmp, 10, 905, 530, 110);
                        }
                        bmp?.Dispose();
                    }
                }
            }
            
            string signatureImage = string.Empty;
            string dateSignature = string.Empty;
            if (transactionEnCours != null)
            {
                // The result holds the signature image string at index 0 and the date at index 1.
                // Convert.ToString turns a null object into an empty string, which leads to the
                // blank-line branch.
                object[] sign = Singleton.GetInstance.GetDatabase2.GetFacturation.GetSignatureTransactionParIdTransaction(commande, transactionEnCours.IdTransaction);
                signatureImage = Convert.ToString(sign[0]);
                dateSignature = Convert.ToString(sign[1]);
            }
            // A stored signature is drawn as an image, 190 wide, between its label and the date.
            // Without one, underscores leave room to sign by hand. Both sit six lines below y 920.
            if (!string.IsNullOrWhiteSpace(signatureImage))
            {
                using (Image image = GetSignaturePNG(signatureImage))
                {
                    g.DrawString("SIGNATURE : ", FontSmallBold, blackBrush, new Rectangle(10, 920 + (FontSmallBold.Height * 6), 95, FontSmallBold.Height));
                    g.DrawImage(image, new Rectangle(105, 920 + (FontSmallBold.Height * 6), 190, FontSmallBold.Height));
                    g.DrawString("DATE : " + dateSignature, FontSmallBold, blackBrush, new Rectangle(295, 920 + (FontSmallBold.Height * 6), 255, FontSmallBold.Height));
                }
            }
            else
            {
                g.DrawString("SIGNATURE : __________________________________  DATE : _____________________________", FontSmallBold, blackBrush, new Rectangle(10, 920 + (FontSmallBold.Height * 6), 540, FontSmallBold.Height));
            }

            // Ligne sup
            g.DrawLine(penBlack, 20, 900, 800, 900);

            // Fine print, the page counter and the name of the signed-in user share the bottom
            // row. Different right edges keep them from overlapping.
            g.DrawString((Methodes.ReportFooterFinePrints(null)), FontTinyA, blackBrush, new Rectangle(17, 1045 + FontTinyA.Height, 600, FontTinyA.Height));


            g.DrawString("Page : " + page.ToString(), FontTinyA, blackBrush, new Rectangle(0, 1045 + FontTinyA.Height, ev.PageBounds.Width - 265, FontTinyA.Height), alignementDroit);
            // The "printed by" label follows the application's language, not the client's.
            if (Langue.IsAnglais())
                g.DrawString("Printed by : " + Auth.Usager.Prenom + " " + Auth.Usager.Nom, FontTinyA, blackBrush, new Rectangle(0, 1045 + FontTinyA.Height, ev.PageBounds.Width - 50, FontTinyA.Height), alignementDroit);
            else
                g.DrawString("Imprimé par : " + Auth.Usager.Prenom + " " + Auth.Usager.Nom, FontTinyA, blackBrush, new Rectangle(0, 1045 + FontTinyA.Height, ev.PageBounds.Width - 50, FontTinyA.Height), alignementDroit);

            // In distributor mode, a transport agreement is written at y 880, just above the top
            // rule, in the application's language.
            if (Singleton.GetInstance.GetModuleDistributeurActif && transactionEnCours != null)
            {
                Entites.Transaction.Transport transport = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransportPourAffichage(commande, transactionEnCours.IdTransaction);
                if (transport != null)
                    g.DrawString((Langue.IsAnglais()) ? "Transport Agreement : " + transport.FrequenceAn : "Entente de transport : " + transport.FrequenceFr, FontSmallBold, blackBrush, new Rectangle(10, 880, ev.PageBounds.Width - 50, FontSmallBold.Height));
            }
        }
        #endregion
    }
}
