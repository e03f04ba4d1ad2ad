/*
 * Builds the header and the detail rows of a bilingual supplier purchase order as a Syncfusion
 * PDF, drawing every element at fixed page coordinates. EnteteCommande fills the top band
 * (supplier block, ship-to block, optional shipping note and two-line column captions ending near
 * y 190), and DetailCommande draws item rows from y 210 downward. The two methods share the
 * partial class's state: fournisseur, appelePar, devise, deviseEtrangere, inclureNote, and the row
 * cursor compteur with the hasMorePage flag. DetailCommande resumes at compteur, stops when the
 * page is full by setting hasMorePage, and draws the weight-total footer only once the last row
 * has been placed.
 */
using Syncfusion.Pdf;
using Syncfusion.Pdf.Barcode;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using System.Drawing;
using Syncfusion.Pdf.Parsing;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Comptabilite;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX.PDF
{
    partial class ImpTransac
    {
        /// <summary>
        /// Draws the order header on one page; fournisseur is dereferenced right away, so it must
        /// be set before this is called.
        /// </summary>
        private void EnteteCommande(PdfPage page, CommandeFournisseur commande)
        {
            PdfGraphics graphics = page.Graphics;
            PdfStandardFont police = new PdfStandardFont(PdfFontFamily.Helvetica, 9);
            PdfStandardFont police2 = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont police3 = new PdfStandardFont(PdfFontFamily.Helvetica, 7, PdfFontStyle.Bold);
            PdfSolidBrush brushNoir = new PdfSolidBrush(new PdfColor(Color.Black));
            float y = 105;
            bool isCompteurNecessaire = false;

            PdfStringFormat format = new PdfStringFormat();
            format.LineAlignment = PdfVerticalAlignment.Middle;
            format.Alignment = PdfTextAlignment.Right;

            List<Fournisseur.Telephone> lstPhone = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstTelephonesParFournisseur(fournisseur.IdFournisseur);
            // Holds one labelled string per stored phone; a phone whose type matches none of the
            // four cases leaves its slot null.
            String[] stPhone = new String[lstPhone.Count];
            for (int j = 0; j < lstPhone.Count; j++)
            {
                switch (lstPhone[j].TypeTelephone)
                {
                    case Parametre.TypeTelephone.fax:
                        stPhone[j] = "Télécopieur/Fax : " + Methodes.formatTelephone(lstPhone[j].Numero, ref isCompteurNecessaire);
                        break;
                    case Parametre.TypeTelephone.cellulaire:
                        stPhone[j] = "Cellulaire/Mobile : " + Methodes.formatTelephone(lstPhone[j].Numero, ref isCompteurNecessaire);
                        break;
                    case Parametre.TypeTelephone.telephone:
                        stPhone[j] = "Téléphone/Phone : " + Methodes.formatTelephone(lstPhone[j].Numero, ref isCompteurNecessaire);
                        break;
                    case Parametre.TypeTelephone.pagette:
                        stPhone[j] = "Pagette/Pager : " + Methodes.formatTelephone(lstPhone[j].Numero, ref isCompteurNecessaire);
                        break;
                }
            }

            graphics.DrawString("COMMANDÉ À/ORDER TO :", police, brushNoir, new RectangleF(30, 95, 240, police.Height));
            graphics.DrawString(fournisseur.Nom.ToUpper(), police, brushNoir, new RectangleF(50, y + police.Height, 200, police.Height));
            String adrCompl = fournisseur.Adresse + Environment.NewLine + fournisseur.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(fournisseur.IdProvince) + "), " + fournisseur.CodePostal;
            // Only the first phone is appended because the loop breaks once i reaches 1; if that
            // first slot is null, only the newline is added.
            for (int i = 0; i < stPhone.Length; i++)
            {
                if (i > 0) break;

                adrCompl += Environment.NewLine + stPhone[i];
            }
            graphics.DrawString(adrCompl, police, brushNoir, new RectangleF(50, y + police.Height * 2, 200, police.Height * 5));

            // Reset because the same flag was passed by reference to formatTelephone for every
            // supplier phone above.
            isCompteurNecessaire = false;
            String stAdrLivr = string.Empty;
            String stAdrLivr2 = string.Empty;
            String stAdrLivr3 = string.Empty;
            CommandeFournisseur.AdresseLivraison adresseLivraison = Singleton.GetInstance.GetDatabase.GetCommande.GetAdresseLivraison(commande.Id);
            // When the order has no stored shipping address, the company name and the ordering
            // branch's address are used instead. Find returns null when no branch matches
            // commande.IdSuccursale, and then only the company name is printed.
            if (adresseLivraison == null)
            {
                InfoCompagnie infoComp = new InfoCompagnie();
                var succursale = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == commande.IdSuccursale);
                stAdrLivr = infoComp.Nom.ToUpper();
                if (succursale != null)
                {
                    stAdrLivr2 = succursale.adresse.ToUpper() + " " + succursale.Ville;
                    stAdrLivr3 = succursale.GetTelephonePrincipal().ToUpper();
                    stAdrLivr2 += ", " + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(succursale.IdProvince).ToUpper();
                    stAdrLivr2 += " " + succursale.CodePostal.ToUpper();
                }
            }
            else
            {
                stAdrLivr = adresseLivraison.AdresseLivraison1;
                stAdrLivr2 = adresseLivraison.AdresseLivraison2;
                stAdrLivr3 = adresseLivraison.AdresseLivraison3;
            }
            // Stored shipping-address lines may be null, so each one is turned into an empty
            // string before the text is joined and drawn.
            if (stAdrLivr == null) stAdrLivr = String.Empty;
            if (stAdrLivr2 == null) stAdrLivr2 = String.Empty;
            if (stAdrLivr3 == null) stAdrLivr3 = String.Empty;


            graphics.DrawString("EXPÉDIÉ À/SHIPPED TO :", police, brushNoir, new RectangleF(380, 95, 240, police.Height));
            // For warehouse pickup or carrier delivery, the mode's text (in the application
            // language) replaces the address in a three-line box.
            if (commande.ModeExpedition == CommandeFournisseur.ModeDExpedition.cueilletteentrepot || commande.ModeExpedition == CommandeFournisseur.ModeDExpedition.livraisonHodTransporteur)
                graphics.DrawString(CommandeFournisseur.ModeExpeditionToString(commande.ModeExpedition, Langue.IsAnglais()), police, brushNoir, new RectangleF(390, y + police.Height, 200, police.Height * 3));
            else
            {
                graphics.DrawString(stAdrLivr, police, brushNoir, new RectangleF(390, y + police.Height, 200, police.Height));
                graphics.DrawString(stAdrLivr2 + Environment.NewLine + stAdrLivr3, police, brushNoir, new RectangleF(390, y + police.Height * 2, 200, police.Height * 4));
            }

            if (!string.IsNullOrWhiteSpace(commande.CommentaireExpedition))
            {
                // The note uses the right-aligned, vertically centred format, so it ends at x 590
                // on the sixth text line below y 105, under both address blocks.
                graphics.DrawString(@"NOTE: " + commande.CommentaireExpedition, police3, brushNoir, new RectangleF(220, y + police.Height * 5, 370, police.Height), format);
            }

            // Each column caption is two lines at y 178, French above and English below, lined up
            // with the x positions DetailCommande uses for its values.
            graphics.DrawString("CODE", police2, brushNoir, new RectangleF(30, 178, 60, police2.Height));
            graphics.DrawString("DESCRIPTION", police2, brushNoir, new RectangleF(30, 178 + police2.Height, 100, police2.Height));

            graphics.DrawString("NO. DE STOCK", police2, brushNoir, new RectangleF(130, 178, 120, police2.Height));
            graphics.DrawString("STOCK NUMBER", police2, brushNoir, new RectangleF(130, 178 + police2.Height, 120, police2.Height));

            graphics.DrawString("UM", police2, brushNoir, new RectangleF(270, 178, 35, police2.Height));
            graphics.DrawString("MU", police2, brushNoir, new RectangleF(270, 178 + police2.Height, 35, police2.Height));

            graphics.DrawString("COMMANDÉ", police2, brushNoir, new RectangleF(220, 178, 100, police2.Height));
            graphics.DrawString("ORDERED", police2, brushNoir, new RectangleF(220, 178 + police2.Height, 90, police2.Height));

            graphics.DrawString("PRIX", police2, brushNoir, new RectangleF(505, 178, 60, police2.Height));
            graphics.DrawString("PRICE", police2, brushNoir, new RectangleF(505, 178 + police2.Height, 80, police2.Height));

            graphics.DrawString("MONTANT", police2, brushNoir, new RectangleF(550, 178, 120, police2.Height));
            graphics.DrawString("AMOUNT", police2, brushNoir, new RectangleF(550, 178 + police2.Height, 120, police2.Height));

            // The tag, expected-date and delivery-mode captions appear only when the document is
            // printed as a purchase order.
            if (appelePar == AppelePar.BonDeCommande)
            {
                graphics.DrawString("ÉTIQUETTE/TAG", police2, brushNoir, new RectangleF(300, 178, 120, police2.Height));
                graphics.DrawString("PRÉVU LE/RECEPTION DATE", police2, brushNoir, new RectangleF(300, 178 + police2.Height, 200, police2.Height));
                graphics.DrawString("MODE DE LIV.", police2, brushNoir, new RectangleF(420, 178, 100, police2.Height));
                graphics.DrawString("DELIVERY MODE", police2, brushNoir, new RectangleF(420, 178 + police2.Height, 100, police2.Height));
            }
        }

        /// <summary>
        /// Draws item rows for one page, starting at lstDtlComm[compteur] and advancing compteur
        /// per row, so a later call continues where this page stopped.
        /// </summary>
        private void DetailCommande(PdfPage page, List<DetailCommande> lstDtlComm, CommandeFournisseur commande)
        {
            PdfGraphics graphics = page.Graphics;
            PdfStandardFont police = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfStandardFont police2 = new PdfStandardFont(PdfFontFamily.Helvetica, 7, PdfFontStyle.Bold);
            PdfStandardFont police3 = new PdfStandardFont(PdfFontFamily.Helvetica, 6.5f, PdfFontStyle.Bold);
            PdfSolidBrush brushNoir = new PdfSolidBrush(new PdfColor(Color.Black));
            PdfSolidBrush brushGrisPale = new PdfSolidBrush(new PdfColor(Color.LightGray));
            PdfSolidBrush brushBlanc = new PdfSolidBrush(Color.White);
            PdfSolidBrush brushNoir2 = new PdfSolidBrush(Color.Black);

            PdfStringFormat format = new PdfStringFormat();
            format.Alignment = PdfTextAlignment.Right;

            PdfStringFormat formatCenter = new PdfStringFormat();
            formatCenter.Alignment = PdfTextAlignment.Center;

            // Rows start at 210, just below the two caption lines drawn at 178 by EnteteCommande.
            float y = 210;
            // The loop only runs while hasMorePage is false; it is left by a break, either after
            // the footer or when the page is full.
            while (!hasMorePage)
            {
                //INFORMATION DU PRODUIT
                if (compteur >= lstDtlComm.Count)
                {
                    // Each line weighs quantity times unit weight, converted from its own measure,
                    // e.g. 10 ordered × 2.5 per unit = 25 in that unit before conversion.
                    decimal kgTotal = lstDtlComm.Sum(p => Methodes.PoidToKilogram(p.qteCommande * p.Poid, p.MesurePoid));
                    decimal lbTotal = lstDtlComm.Sum(p => Methodes.PoidToPound(p.qteCommande * p.Poid, p.MesurePoid));
                    PiedDePageCommande(page, commande, kgTotal, lbTotal);
                    break;
                }

                DetailCommande dc = lstDtlComm[compteur];
                Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dc.idProduit);

                // The predicate tests prod, so a missing product always yields a null category.
                var categorie = Singleton.GetInstance.LstCategories2.Find(c => prod != null && c.IdCategorie == prod.categorie);

                // Precedence: product description in the supplier's language, then the line's own
                // text for ordered-service categories, then the sale line's text when the product
                // is missing or that text differs from both product descriptions.
                String description = string.Empty;
                if (prod != null)
                    description = fournisseur.Langue == Parametre.Langue.anglais ? prod.descriptionAn : prod.descriptionFr;

                if (categorie != null && categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee && !string.IsNullOrEmpty(dc.Description))
                {
                    description = dc.Description;
                }

                if (dc.SequenceBv > 0)
                {
                    Entites.Transaction.Detail detailBv = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(dc.SequenceBv);
                    if (detailBv != null && prod == null)
                        description = detailBv.Description;
                    else if (detailBv != null && detailBv.Description != prod.descriptionFr && detailBv.Description != prod.descriptionAn)
                        description = detailBv.Description;

                    // With the manufacturing module on, the sale line's processes are read over a
                    // separate connection and appended one per line as "   + process (option)".
                    if (Singleton.GetInstance.GetModuleFabricationActif)
                    {
                        Connexion service = new Connexion(true);
                        service.MySqlCommande.Connection.Open();
                        List<Entites.Transaction.Detail.DetailProcedeFabrication> lstProc = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstProcedeParIdTransactionDetail(service.MySqlCommande, dc.SequenceBv, fournisseur.Langue == Parametre.Langue.anglais, true);
                        service.MySqlCommande.Connection.Close();
                        service.Dispose();
                        if (lstProc.Count > 0)
                        {
                            string descriptionImprimeeAvecProc = string.Empty;
                            foreach (var procComm in lstProc)
                            {
                                descriptionImprimeeAvecProc += Environment.NewLine;
                                descriptionImprimeeAvecProc += @"   + " + procComm.DescriptionProcede;
                                if (!string.IsNullOrWhiteSpace(procComm.OptionSupplementaire))
                                    descriptionImprimeeAvecProc += " (" + procComm.OptionSupplementaire + ")";

                            }
                            // descriptionImprimeeAvecProc already starts with a newline, so
                            // together with this one an empty line separates the description from
                            // the process list.
                            description += Environment.NewLine + descriptionImprimeeAvecProc;
                        }
                    }

                }
                SizeF taille;

                // Description and tag boxes take the measured height of their wrapped text at
                // widths 190 and 110; the row height hauteur is the taller of the two.
                RectangleF rectaDesc = new RectangleF(30, y + police.Height, 190, police.Height);
                taille = police.MeasureString(description, 190);
                rectaDesc.Height = taille.Height;

                RectangleF rectaEtiquette = new RectangleF(300, y + police.Height, 110, police.Height);
                taille = police.MeasureString(dc.etiquette, 110);
                rectaEtiquette.Height = taille.Height;

                float hauteur = rectaDesc.Height;
                if (rectaEtiquette.Height > hauteur)
                    hauteur = rectaEtiquette.Height;

                // Shading depends on the overall line index, not on the row's place on the page,
                // so the alternation carries on across pages; the band covers the first text line
                // plus the wrapped box.
                if (compteur % 2 != 0) // PAIR
                {
                    graphics.DrawRectangle(brushGrisPale, new RectangleF(21, y, page.Size.Width - 40, hauteur + police.Height));
                }

                // Stock numbers are printed only when identical products are not grouped, and a
                // returned 0 prints nothing.
                if (!Singleton.GetInstance.Parametre.GrouperProduitIdentiqueBC)
                {
                    int stkNum = Stock.GetStockNumeroParId(dc.idStock);
                    if (stkNum != 0)
                        graphics.DrawString(stkNum.ToString(), police, brushNoir, new RectangleF(130, y, 200, police.Height));
                }

                // The supplier's own product code replaces the internal product number when a
                // product-supplier link exists.
                String numProdFourn = string.Empty;
                if (prod != null)
                    numProdFourn = prod.numero;

                if (fournisseur != null && prod != null)
                {
                    Produit.ProduitFournisseur prodFourn = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitFournisseur(prod.id, fournisseur.IdFournisseur);
                    if (prodFourn != null)
                        numProdFourn = prodFourn.CodeFournisseur;
                }

                String mesure = string.Empty;
                var uMesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == dc.idUMesure);
                if (uMesure != null)
                    mesure = uMesure.Code;

                decimal quantite = dc.qteCommande;
                if (dc.ConversionMetreCarre != Produit.TypeConversion.na)
                {
                    quantite = dc.QuantiteMC != null ? dc.QuantiteMC.Value : 0;
                    mesure = Produit.TypeConversionToUMStringImpression(dc.ConversionMetreCarre, Langue.IsAnglais());
                }

                graphics.DrawString(mesure, police, brushNoir, new RectangleF(270, y, 50, police.Height));
                graphics.DrawString(numProdFourn, police, brushNoir, new RectangleF(30, y, 140, police.Height));
                graphics.DrawString(description, police, brushNoir, rectaDesc);
                graphics.DrawString(Methodes.DecimalToString(quantite), police, brushNoir, new RectangleF(205, y, 60, police.Height), format);
                graphics.DrawString(dc.etiquette, police, brushNoir, rectaEtiquette);

                string descBoiteUnit = string.Empty;
                // The stock's packaging must be more than a single plain unit: ContenantTotal 1
                // with NbreUnite 0 or 1 is skipped, while 1 with 12 or 6 with any count passes.
                if (categorie != null && categorie.AffNbreBoiteLivraison)
                {
                    Stock stk = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dc.idStock);
                    if (stk != null && stk.ContenantTotal > 0 && (stk.ContenantTotal != 1 || (stk.NbreUnite != 0 && stk.NbreUnite != 1)))
                    {
                        // The Boite and Unite parts of the result are printed as "n Bte/Box" plus
                        // ", n Un" when Unite is non-zero.
                        Methodes.stCalcul res = Methodes.CalculDeLaQuantite(stk.ContenantTotal, stk.NbreUnite, dc.qteCommande);

                        string bt = string.Empty;
                        if (fournisseur != null && fournisseur.Langue == Parametre.Langue.francais)
                            bt = res.Boite + " Bte";
                        else
                            bt = res.Boite + " Box";

                        if (res.Unite != 0)
                        {
                            if (fournisseur != null && fournisseur.Langue == Parametre.Langue.francais)
                                bt += ", " + res.Unite + " Un";
                            else
                                bt += ", " + res.Unite + " Un";
                        }
                        descBoiteUnit = bt;
                    }
                }

                // The weight in kg is appended after the box text, separated by one space, and
                // only for lines with a positive unit weight.
                if (dc.Poid > 0)
                {
                    if (!string.IsNullOrWhiteSpace(descBoiteUnit))
                        descBoiteUnit += " ";
                    descBoiteUnit += Methodes.PoidToKilogram(dc.qteCommande * dc.Poid, dc.MesurePoid) + " kg";
                }

                if (!string.IsNullOrWhiteSpace(descBoiteUnit))
                {
                    // Box and weight text goes on the row's second line, right-aligned to end at x
                    // 280.
                    graphics.DrawString(descBoiteUnit, police, brushNoir, new RectangleF(220, y + police.Height, 60, police.Height), format);
                }

                // The status column shows a fixed label for will-advise and backorder lines; an
                // ordered line shows its expected date only when the date is not the DateTime
                // default.
                switch (dc.TypeDeCommande)
                {
                    case Entites.DetailCommande.Type.avisera:
                        graphics.DrawString("Avisera / Will advise", police, brushNoir, new RectangleF(300, y, 225, police.Height));
                        break;
                    case Entites.DetailCommande.Type.backorder:
                        graphics.DrawString("Backorder", police, brushNoir, new RectangleF(300, y, 225, police.Height));
                        break;
                    case Entites.DetailCommande.Type.commande:
                        if (dc.dateLivraisonPrevue.Date != new DateTime(1, 1, 1).Date)
                            graphics.DrawString(dc.dateLivraisonPrevue.ToLongDateString().ToUpper(), police, brushNoir, new RectangleF(300, y, 225, police.Height));
                        break;
                }

                // The delivery mode is drawn as white text on a filled black box, and its language
                // follows the application setting rather than the supplier's language used for
                // descriptions.
                var modeLivraison = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == dc.ModeLivraison);
                if (modeLivraison != null)
                {
                    graphics.DrawRectangle(brushNoir2, new RectangleF(410, y, 80, police.Height * 2));
                    if (Langue.IsAnglais())
                        graphics.DrawString(modeLivraison.Anglais, police3, brushBlanc, new RectangleF(410, y, 80, police.Height * 2), formatCenter);
                    else
                        graphics.DrawString(modeLivraison.Francais, police3, brushBlanc, new RectangleF(410, y, 80, police.Height * 2), formatCenter);
                }

                // In foreign currency the price is CoutDeviseEtrangere, or 0 when it is null.
                decimal prix = Convert.ToDecimal(dc.cout);
                if (deviseEtrangere)
                {
                    prix = dc.CoutDeviseEtrangere ?? 0;
                }
                // The amount is price times the possibly converted quantity, e.g. 12.50 × 4 =
                // 50.00, shown with the order currency's symbol or the current culture's symbol.
                if (!Singleton.GetInstance.Parametre.NePasImprimerCoutEtTotauxBonCommande)
                {
                    string curencySybol = devise != null ? devise.Symbol : System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
                    graphics.DrawString(prix.ToString("C", Methodes.GetCultureWithCurrencySymbol(curencySybol)), police, brushNoir, new RectangleF(470, y, 60, police.Height), format);
                    graphics.DrawString((prix * quantite).ToString("C", Methodes.GetCultureWithCurrencySymbol(curencySybol)), police, brushNoir, new RectangleF(530, y, 60, police.Height), format);
                }

                // A non-empty instruction on the sale line moves y down two rounded line heights
                // and is drawn below the row; its measured height is not added to y beyond that.
                if (inclureNote && dc.SequenceBv > 0)
                {
                    Entites.Transaction.DemandeCommande.Detail detailBV = Singleton.GetInstance.GetDatabase.GetProduitACommander.GetDemandeParIdLigneTransac(dc.SequenceBv);
                    if (detailBV != null && !string.IsNullOrWhiteSpace(detailBV.Instruction))
                    {
                        y += Convert.ToInt32(police.Height) * 2;
                        RectangleF rectaNote = new RectangleF(30, y + hauteur - police.Height, page.Size.Width - 60, police.Height);
                        taille = police.MeasureString(string.Format("Note : {0}", detailBV.Instruction), page.Size.Width - 60);
                        rectaNote.Height = taille.Height;

                        graphics.DrawString(string.Format("Note : {0}", detailBV.Instruction), police, brushNoir, rectaNote);
                    }
                }

                // Moves to the next row: one line height plus the taller wrapped box.
                y += police.Height + hauteur;
                compteur++;

                // Stops once fewer than four line heights remain above y 690; compteur is already
                // advanced, so the next page starts with the following row.
                if (y + (police.Height * 4) >= 690)
                {
                    hasMorePage = true;
                    break;
                }
            }
        }
    }
}
