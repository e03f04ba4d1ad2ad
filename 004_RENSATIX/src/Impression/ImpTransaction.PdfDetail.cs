/*
 * Lays out the detail lines of a transaction on a PDF page, continuing from where the previous
 * page stopped. For each line it looks up the product, stock and category, picks the description
 * in the client's language, and measures the description, note and parts text to work out how much
 * vertical space the line needs before anything is drawn. It then draws the line number, product
 * code, description, quantities, prices, discount percentages, box counts, note and parts. The
 * position in the list (compteur), the list itself (lstDtlEnCours) and the page flag (hasMorePage)
 * are shared with the caller, so one call fills one page. When the list runs out, it prints the
 * footer, requests a back page if a sales-conditions id is set, and prints the totals.
 */
using MySqlConnector;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;

namespace RENSATIX.Impression
{
    public partial class ImpTransaction:PrintDocument
    {
        public partial class PDF
        {
            /// <summary>
            /// Draws detail lines from lstDtlEnCours starting at compteur until the page is full or
            /// the list ends. The caller must clear hasMorePage before each call, or the loop body
            /// never runs and nothing is drawn. A line that does not fit is not counted, so the
            /// next call reprints it at the top of the new page.
            /// </summary>
            private void Detail(PdfPage page, MySqlCommand commande, RENSATIX.Comptabilite.Client client, List<Entites.EntentePrixClient.Client> ententes_produit, List<Entites.EntentePrixClient.Categorie> ententes_categorie)
            {
                PdfGraphics g = page.Graphics;
                // Font heights drive all vertical spacing below. Courier 6 is used for line
                // numbers and product codes, and Helvetica for captions, notes and the smaller
                // discount and box lines.
                PdfStandardFont fontUM = new PdfStandardFont(PdfFontFamily.Courier, 6);
                PdfStandardFont fontLigne = new PdfStandardFont(PdfFontFamily.Courier, 6, PdfFontStyle.Bold);
                PdfStandardFont fontCaption = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
                PdfStandardFont fontPetitCaption = new PdfStandardFont(PdfFontFamily.Helvetica, 7, PdfFontStyle.Italic);
                PdfStandardFont fontPetitNormalCourrier = new PdfStandardFont(PdfFontFamily.Helvetica, 7);
                PdfSolidBrush yellowColor = new PdfSolidBrush(Color.Yellow);
                PdfSolidBrush grayColor = new PdfSolidBrush(Color.LightGray);
                // Right alignment is used for every numeric column (quantities, prices,
                // percentages, totals), so values line up on their right edge inside each box.
                PdfStringFormat justificationTexteDroite = new PdfStringFormat();
                justificationTexteDroite.Alignment = PdfTextAlignment.Right;
                // Built once per call from the open command and read only for the private-brand
                // printing option below.
                Parametre parametre = new Parametre(commande,null,null,true);

                // Every call starts the detail area at y = 265, so details on each page begin at
                // the same height under the heading.
                float nextYPosition = 265;

                // Both page-break paths set hasMorePage, which ends this loop. The mid-list break
                // returns at once, while the end-of-page check lets the loop test fail.
                while (!hasMorePage)
                {
                    if (compteur < lstDtlEnCours.Count)
                    {
                        Transaction.Detail detail = lstDtlEnCours[compteur];

                        PdfSolidBrush colorMode;
                        // Contractual holdback lines are drawn in red and pushed 10 points lower
                        // than the previous line so they stand apart.
                        if (detail.RetenueContractuelle)
                        {
                            colorMode = new PdfSolidBrush(Color.Red);
                            nextYPosition = nextYPosition + 10;
                        }
                        else
                            colorMode = new PdfSolidBrush(Color.Black);

                        //****** PRODUIT *******
                        Produit produit = null;
                        // Product and stock are read from the database for each line through the
                        // same command, so a page with many lines makes many queries.
                        if (detail.IdProduit.HasValue)
                            produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, detail.IdProduit.Value);
                        //****** Stock ******
                        Stock stock = null;
                        if (detail.IdStock.HasValue)
                            stock = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, detail.IdStock.Value);
                        // stockCalcul falls back to the product's latest stock when the line has
                        // no stock of its own. It feeds only the box-count block. The line's own
                        // stock, possibly null, is still the one used for the printed number and
                        // the discount check.
                        Stock stockCalcul = stock;
                        if (stockCalcul == null && produit != null)
                            stockCalcul = Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(commande, produit.id);
                        //****** CATEGORIE *******
                        Categories categorie = null;
                        // The category comes from the cached category list and stays null when no
                        // entry matches the product's category id.
                        if (produit != null)
                            categorie = Singleton.GetInstance.LstCategories2.Find(delegate (Categories c) { return c.IdCategorie == produit.categorie; });
                        //******* ****** *******
                        string produitNumero = string.Empty, stockNumero = string.Empty;
                        if (produit != null) produitNumero = produit.numero;
                        // A stock number below 1 is treated as absent, so stockNumero stays empty
                        // and the product number is printed instead.
                        if (stock != null && (stock.numero >= 1))
                            stockNumero = stock.numero.ToString();
                        // Assembly lines show the detail's own ProduitStock text in place of a
                        // product number.
                        if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble)
                            produitNumero = detail.ProduitStock;

                        // The description box is 165 wide, the same width used to measure the
                        // description below. The note and parts boxes get their real Y later, once
                        // the description height is known.
                        RectangleF ligneLocation = new RectangleF(110, nextYPosition, 165, fontCaption.Height);
                        RectangleF noteLocation = new RectangleF(125, nextYPosition, page.Size.Width - 200, fontPetitNormalCourrier.Height);
                        RectangleF pieceLocation = new RectangleF(125, nextYPosition, page.Size.Width - 200, fontPetitNormalCourrier.Height);

                        // Writes an empty string back into the detail so the equality tests
                        // against the product descriptions below never compare against null.
                        if (detail.Description == null) detail.Description = string.Empty;
                        string description = detail.Description;
                        if (produit != null)
                        {
                            // The private-brand name replaces the description only when the option
                            // is on and the brand text for the client's language is not blank. For
                            // example, an English client whose product has only a French brand
                            // name falls through to the next test.
                            if (parametre.ImprimerMarquePrivee && ((client.LangueDuClient == Parametre.Langue.francais && !string.IsNullOrWhiteSpace(produit.marquePriveeFr)) || (client.LangueDuClient == Parametre.Langue.anglais && !string.IsNullOrWhiteSpace(produit.marquePriveeAn))))
                            {
                                if (client.LangueDuClient == Parametre.Langue.anglais) description = produit.marquePriveeAn;
                                else if (client.LangueDuClient == Parametre.Langue.francais) description = produit.marquePriveeFr;
                            }
                            else if (detail.Description == produit.descriptionFr || detail.Description == produit.descriptionAn)
                            {
                                if (client.LangueDuClient == Parametre.Langue.anglais && !string.IsNullOrWhiteSpace(produit.descriptionAn)) description = produit.descriptionAn;
                                else if (client.LangueDuClient == Parametre.Langue.francais && !string.IsNullOrWhiteSpace(produit.descriptionFr)) description = produit.descriptionFr;
                            }
                        }
                        SizeF descriptionMesures;
                        // Group total lines are measured with the "TOTAL " prefix they are drawn
                        // with, so the wrapped height matches what is printed.
                        if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.totalGroupe) descriptionMesures = fontCaption.MeasureString("TOTAL " + description, 165);
                        else descriptionMesures = fontCaption.MeasureString(description, 165);

                        // The row grows to the wrapped description height but never shrinks below
                        // one caption line.
                        if (descriptionMesures.Height > ligneLocation.Height) ligneLocation.Height = descriptionMesures.Height;

                        nextYPosition = nextYPosition + ligneLocation.Height;
                        // By default the printed note is the detail's note unchanged. The note
                        // block below may replace it with extra status or date text.
                        string noteImprimee = detail.Note;
                        //******** NOTE *********
                        if (!string.IsNullOrWhiteSpace(detail.Note) || (transactionEnCours != null && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.facture && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.factureDirecte && (detail.StatutDeLaCommande.HasValue || detail.DateExpedition.HasValue)))
                        {
                            string note = detail.Note;
                            // Status and date text are added only when the distributor module is
                            // active. Otherwise the note stays as typed, and space is still
                            // reserved for it.
                            if (Singleton.GetInstance.GetModuleDistributeurActif)
                            {
                                if (transactionEnCours != null && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.facture && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.factureDirecte)
                                {
                                    if (string.IsNullOrWhiteSpace(note))
                                        note = string.Empty;
                                    // A status takes priority over a bare shipping date. The date
                                    // is appended in parentheses after the status, except when the
                                    // status is avisera.
                                    if (detail.StatutDeLaCommande.HasValue)
                                    {
                                        if (!string.IsNullOrWhiteSpace(note))
                                            note += Environment.NewLine;

                                        // The status text is produced in English for English
                                        // clients and in the other language for everyone else.
                                        bool langueAnglaise = client.LangueDuClient == Parametre.Langue.anglais;
                                        note += Transaction.Detail.StatutCommandeToString(detail.StatutDeLaCommande.Value, langueAnglaise);

                                        if (detail.DateExpedition.HasValue && detail.StatutDeLaCommande.Value != Transaction.Detail.StatutCommande.avisera)
                                            note += " (" + detail.DateExpedition.Value.ToShortDateString() + ") ";
                                    }
                                    else if (detail.DateExpedition.HasValue)
                                    {
                                        // With no status, the shipping date gets its own label in
                                        // the client's language, on a new line when a note is
                                        // already present.
                                        if (!string.IsNullOrWhiteSpace(note))
                                            note += Environment.NewLine;

                                        if (client.LangueDuClient == Parametre.Langue.anglais)
                                            note += "SHIPPING DATE: " + detail.DateExpedition.Value.ToShortDateString();
                                        else
                                            note += "DATE D'EXPÉDITION: " + detail.DateExpedition.Value.ToShortDateString();
                                    }
                                }
                            }

                            // The note with the status or date text added is used for this
                            // printout only, and the detail keeps the note as typed.
                            noteImprimee = note;

                            // The note starts right under the description. The first note line
                            // advances by the small font height when a parts line follows, else by
                            // a caption height.
                            noteLocation.Y = nextYPosition;

                            if (!string.IsNullOrWhiteSpace(detail.Piece))
                                nextYPosition = nextYPosition + fontPetitNormalCourrier.Height;
                            else
                                nextYPosition = nextYPosition + fontCaption.Height;
                            // Wrapped line count is estimated from the single-line width. For
                            // example, with a usable width of 400 and a measured width of 950, the
                            // loop runs twice (950→550→150), adding two lines to both the cursor
                            // and the note box.
                            SizeF noteMesures = fontPetitNormalCourrier.MeasureString("Note : " + noteImprimee);
                            while (noteMesures.Width > page.Size.Width - 200)
                            {
                                if (!string.IsNullOrWhiteSpace(detail.Piece))
                                    nextYPosition = nextYPosition + fontPetitNormalCourrier.Height;
                                else
                                    nextYPosition = nextYPosition + (int)fontCaption.Height;
                                noteMesures.Width -= (page.Size.Width - 200);
                                noteLocation.Height += fontPetitNormalCourrier.Height;
                            }

                            // Each explicit line break in the printed note adds one more line of
                            // height. Lines made by breaks are counted here, apart from the
                            // width-based wrapping above.
                            if (!string.IsNullOrWhiteSpace(detail.Piece))
                                nextYPosition = nextYPosition + (fontPetitNormalCourrier.Height * (noteImprimee ?? "").Count(c => c == '\n'));
                            else
                                nextYPosition = nextYPosition + (fontCaption.Height * (noteImprimee ?? "").Count(c => c == '\n'));
                            noteLocation.Height = noteLocation.Height + (fontPetitNormalCourrier.Height * (noteImprimee ?? "").Count(c => c == '\n'));
                        }
                        //************* PIECE *************
                        if (!string.IsNullOrWhiteSpace(detail.Piece))
                        {
                            // The parts text uses the same width-based wrap estimate and one extra
                            // line per line break. Its advances always use the caption height.
                            pieceLocation.Y = nextYPosition;
                            nextYPosition = nextYPosition + fontCaption.Height;
                            SizeF pieceMesures = fontPetitNormalCourrier.MeasureString("Pièces : " + detail.Piece);
                            while (pieceMesures.Width > page.Size.Width - 200)
                            {
                                nextYPosition = nextYPosition + fontCaption.Height;
                                pieceMesures.Width -= (page.Size.Width - 200);
                                pieceLocation.Height += fontPetitNormalCourrier.Height;
                            }
                            nextYPosition = nextYPosition + Convert.ToInt32(fontCaption.Height * detail.Piece.Count(c => c == '\n'));
                            pieceLocation.Height = pieceLocation.Height + (fontPetitNormalCourrier.Height * detail.Piece.Count(c => c == '\n'));
                        }

                        //********************* ****** *************************
                        if (nextYPosition >= 670)
                        {
                            PiedDePage(page, commande);
                            g.DrawString("AUTRES PAGES...", fontCaption, colorMode, new RectangleF(550, 915 + (fontCaption.Height * 3), 220, fontCaption.Height));
                            g.DrawString("MORE PAGES...", fontCaption, colorMode, new RectangleF(550, 915 + (fontCaption.Height * 4), 220, fontCaption.Height));
                            hasMorePage = true;
                            return;
                        }
                        else
                        {
                            // Group title and total rows are filled in yellow across the page
                            // width, behind the text drawn afterwards.
                            if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.totalGroupe || detail.TypeLigne == Transaction.Detail.TypeDeLigne.titreGroupe)
                                g.DrawRectangle(yellowColor, new RectangleF(20, ligneLocation.Y, page.Size.Width, ligneLocation.Height));

                            // Detail lines that use a detailed installation get a gray background,
                            // but only when that display option is on. This costs one database
                            // check per line.
                            if (afficherDtlIns && (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail && RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInstallationDetaille.UtiliseInstallationDetailleParIdLigneTransac(detail.IdLigneTransaction)))
                                g.DrawRectangle(grayColor, new RectangleF(20, ligneLocation.Y, page.Size.Width, ligneLocation.Height));

                            // && binds tighter than ||, so the padded line number (3 → "03")
                            // prints for detail lines outside an assembly and for assembly lines
                            // themselves. Lines inside an assembly print the assembly's line label
                            // instead.
                            if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail && detail.IdTransactionEnsemble == null || detail.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble)
                                g.DrawString(detail.Ligne.ToString().PadLeft(2, '0'), fontLigne, colorMode, new RectangleF(10, ligneLocation.Y + 2, 110, fontLigne.Height));
                            else if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail && detail.IdTransactionEnsemble != null)
                            {
                                g.DrawString(detail.LigneTransactionEnsemble, fontLigne, colorMode, new RectangleF(10, ligneLocation.Y + 2, 110, fontLigne.Height));
                            }
                            if (client.ImprimerCodeProduit)
                            {
                                SizeF ligneMesures = fontUM.MeasureString(produitNumero);
                                // A product number wider than 80 points wraps inside the
                                // double-height box used without the distributor setting, so one
                                // extra small line is reserved.
                                if (ligneMesures.Width > 80) nextYPosition = nextYPosition + fontUM.Height;

                                // Without the distributor setting, a stock number replaces the
                                // product number. With it, the product number is printed and the
                                // stock number goes on the next small line, which reserves that
                                // line.
                                if (!Singleton.GetInstance.Parametre.Distributeur)
                                {
                                    if (!string.IsNullOrWhiteSpace(stockNumero))
                                        g.DrawString(stockNumero, fontUM, colorMode, new RectangleF(25, ligneLocation.Y + 2, 90, fontUM.Height));
                                    else
                                        g.DrawString(produitNumero, fontUM, colorMode, new RectangleF(25, ligneLocation.Y + 2, 80, fontUM.Height * 2));
                                }
                                else
                                {
                                    g.DrawString(produitNumero, fontUM, colorMode, new RectangleF(25, ligneLocation.Y + 2, 90, fontUM.Height));
                                    if (!string.IsNullOrWhiteSpace(stockNumero))
                                    {
                                        nextYPosition += fontUM.Height;
                                        g.DrawString(stockNumero, fontUM, colorMode, new RectangleF(25, ligneLocation.Y + 2 + fontUM.Height, 90, fontUM.Height));
                                    }
                                }
                            }

                            // The description and value columns are drawn only when there is a
                            // description, a quantity sold or a price. Otherwise only the line
                            // number, code, note and parts appear.
                            if (!string.IsNullOrWhiteSpace(description) || detail.QteVendue.HasValue || detail.Prix.HasValue)
                            {
                                if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.totalGroupe)
                                    g.DrawString("TOTAL " + description, fontCaption, colorMode, ligneLocation);
                                else
                                    g.DrawString(description, fontCaption, colorMode, ligneLocation);
                                if (afficherQte)
                                {

                                    if (detail.QteVendue.HasValue)
                                        g.DrawString(Methodes.DecimalToString(detail.QteVendue.Value), fontCaption, colorMode, new RectangleF(280, ligneLocation.Y, 60, fontCaption.Height), justificationTexteDroite);
                                    //******* QUANTITE *******

                                    //Dans Contenant2, la quantité expédiée indique un pourcentage plutôt qu'une quantité. Ne l'affiche pas.
                                    if (detail.QteExpedie.HasValue && detail.TypeLigne != Transaction.Detail.TypeDeLigne.qteFacturerEnPrc)
                                    {
                                        g.DrawString(Methodes.DecimalToString(detail.QteExpedie.Value), fontCaption, colorMode, new RectangleF(330, ligneLocation.Y, 60, fontCaption.Height), justificationTexteDroite);
                                    }
                                    // Dans Contenant2, on indique qu'on ne doit plus facturer un certain pourcentage de la quantité sur un produit. Affiche donc avec le symbole de pourcentage adapté.
                                    else if (detail.QteExpedie.HasValue && detail.TypeLigne == Transaction.Detail.TypeDeLigne.qteFacturerEnPrc)
                                    {
                                        // For percentage-billing lines, QteExpedie holds a
                                        // percentage number and is divided by 100 before
                                        // formatting. For example, 25 becomes 0.25.
                                        g.DrawString(Methodes.PourcentageToString(detail.QteExpedie.Value / 100), fontCaption, colorMode, new RectangleF(330, ligneLocation.Y, 60, fontCaption.Height), justificationTexteDroite);
                                    }

                                    if (detail.UM != null && detail.QteVendue.HasValue)
                                        g.DrawString(detail.UM, fontPetitNormalCourrier, colorMode, new RectangleF(280, ligneLocation.Y, 25, fontPetitNormalCourrier.Height));
                                    //******* UNITE MESURE *******
                                }
                                // Prices are shown for priced line types when afficherPrix is set.
                                // Holdback lines enter this block even when prices are hidden,
                                // which is why afficherPrix is tested again inside.
                                if (afficherPrix && (
                                    detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail
                                    || detail.TypeLigne == Transaction.Detail.TypeDeLigne.forfaitaire
                                    || detail.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble
                                    || detail.TypeLigne == Transaction.Detail.TypeDeLigne.installationDetaille
                                    || detail.TypeLigne == Transaction.Detail.TypeDeLigne.qteFacturerEnPrc) 
                                    || detail.RetenueContractuelle)
                                {
                                    decimal escompte;
                                    escompte = 0;
                                    // The stored discount is a percentage number. For example, 15
                                    // becomes 0.15 here.
                                    if (detail.Escompte.HasValue)
                                        escompte = detail.Escompte.Value / 100;

                                    if (detail.PrixRegulier.HasValue && afficherPrix)
                                        g.DrawString(detail.PrixRegulier.Value.ToString("C"), fontCaption, colorMode, new RectangleF(359, ligneLocation.Y, 80, fontCaption.Height), justificationTexteDroite);


                                    // A missing regular price counts as 0, so the later
                                    // prixRegulier > prix2 test fails for any positive net price
                                    // and no agreement discount is shown.
                                    decimal prixRegulier = detail.PrixRegulier.HasValue ? detail.PrixRegulier.Value : 0;
                                    // The net unit price is rounded to cents, with halves away
                                    // from zero. For example, Prix 19.99 with Escompte 15 gives
                                    // 19.99 − 2.9985 = 16.9915 → 16.99.
                                    decimal prix2 = Math.Round((detail.Prix ?? 0) - ((detail.Prix ?? 0) * escompte), 2, MidpointRounding.AwayFromZero);
                                    // A zero net price prints neither the unit price nor the line
                                    // total. Otherwise the total is drawn even when afficherPrix
                                    // is off, as on a holdback line.
                                    if (prix2 != 0)
                                    {
                                        if (afficherPrix)
                                            g.DrawString(prix2.ToString("C"), fontCaption, colorMode, new RectangleF(460, ligneLocation.Y, 80, fontCaption.Height), justificationTexteDroite);
                                        g.DrawString(detail.Total.ToString("C"), fontCaption, colorMode, new RectangleF(535, ligneLocation.Y, 60, fontCaption.Height), justificationTexteDroite);
                                    }
                                    //**************** ESCOMPTE *****************
                                    if (detail.Escompte.HasValue)
                                    {
                                        // An explicit line discount always wins. Agreement
                                        // discounts are looked up only when the line has none and
                                        // a product is known.
                                        g.DrawString(Methodes.PourcentageToString(detail.Escompte.Value / 100), fontCaption, colorMode, new RectangleF(432, ligneLocation.Y, 40, fontCaption.Height), justificationTexteDroite);
                                    }
                                    else if ((produit != null))
                                    {
                                        // Client agreements for this product are kept when already
                                        // in effect and not expired. An agreement counts as
                                        // expired only if it is flagged to expire and its end date
                                        // is before today.
                                        List<Entites.EntentePrixClient.Client> ententesClients = ententes_produit.FindAll(delegate (Entites.EntentePrixClient.Client en) { return en.IdProduit == produit.id; });
                                        ententesClients.RemoveAll(delegate (Entites.EntentePrixClient.Client ent) { return ent.EntrerEnVigueur.Date > DateTime.Now.Date; });
                                        ententesClients.RemoveAll(delegate (Entites.EntentePrixClient.Client ent) { return ent.EntenteExpire == true && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date; });

                                        // Category agreements must match the product's category
                                        // and manufacturer, with a null manufacturer compared as
                                        // an empty string. The same in-effect and expiry filters
                                        // then apply.
                                        List<Entites.EntentePrixClient.Categorie> ententesCategories = ententes_categorie.FindAll(delegate (Entites.EntentePrixClient.Categorie en) { return en.IdCategorie == produit.categorie && en.Fabricant == (produit.Fabricant == null ? string.Empty : produit.Fabricant); });
                                        ententesCategories.RemoveAll(delegate (Entites.EntentePrixClient.Categorie ent) { return ent.EntrerEnVigueur.Date > DateTime.Now.Date; });
                                        ententesCategories.RemoveAll(delegate (Entites.EntentePrixClient.Categorie ent) { return ent.EntenteExpire == true && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date; });
                                        ententesCategories.RemoveAll(delegate (Entites.EntentePrixClient.Categorie ent) { return string.IsNullOrWhiteSpace(ent.Fabricant) == false && ent.Fabricant != (produit.Fabricant == null ? string.Empty : produit.Fabricant); });

                                        Entites.EntentePrixClient.Client ententeClient = null;
                                        Entites.EntentePrixClient.Categorie ententeCategorie = null;
                                        // When several agreements survive, the first in list order
                                        // is used, so the order of the lists passed in decides
                                        // which one is shown.
                                        if (ententesClients.Count > 0) ententeClient = ententesClients.First();
                                        if (ententesCategories.Count > 0) ententeCategorie = ententesCategories.First();

                                        // A client agreement takes precedence over a category
                                        // agreement. If it carries a special price or a non-zero
                                        // price type, no percentage is shown and the category
                                        // agreement is not consulted.
                                        if (ententeClient != null)
                                        {
                                            if (ententeClient.PrixSpecial.HasValue || ententeClient.TypePrix != 0) { }
                                            else if (ententeClient.Escompte.HasValue)
                                            {
                                                // The agreement percentage is printed only when the
                                                // rabais check passes and the regular price is above
                                                // the net price, so the discount shows only where it
                                                // lowered the price.
                                                if (Methodes.ValiderSiRabaisClientAppliquer(commande, client.IdClient, produit, stock, prix2) && (prixRegulier > prix2))
                                                {
                                                    g.DrawString(Methodes.PourcentageToString(ententeClient.Escompte.Value), fontCaption, colorMode, new RectangleF(432, ligneLocation.Y, 40, fontCaption.Height), justificationTexteDroite);
                                                    // Second and third discounts go on a smaller italic
                                                    // line under the first, as "+" then the second, with
                                                    // " + " and the third when present.
                                                    if (ententeClient.Escompte02.HasValue)
                                                    {
                                                        string escompte02String = Methodes.PourcentageToString(ententeClient.Escompte02.Value);
                                                        if (ententeClient.Escompte03.HasValue)
                                                            escompte02String += " + " + Methodes.PourcentageToString(ententeClient.Escompte03.Value);

                                                        g.DrawString("+" + escompte02String, fontPetitCaption, colorMode, new RectangleF(432, ligneLocation.Y + fontPetitCaption.Height, 40, fontPetitCaption.Height), justificationTexteDroite);
                                                    }

                                                    // The extra discount line takes vertical space. The
                                                    // note and parts boxes were placed earlier, so they
                                                    // are shifted down by the same amount to stay below
                                                    // it.
                                                    nextYPosition = nextYPosition + fontCaption.Height;
                                                    noteLocation.Y = noteLocation.Y + fontCaption.Height;
                                                    pieceLocation.Y = pieceLocation.Y + fontCaption.Height;
                                                }
                                            }
                                        }
                                        else if (ententeCategorie != null)
                                        {
                                            // A category agreement with a non-zero price type
                                            // shows no percentage. Otherwise its discounts are
                                            // printed and shifted the same way as the client
                                            // agreement's.
                                            if (ententeCategorie.TypePrix != 0) { }
                                            else if (ententeCategorie.Escompte.HasValue)
                                            {
                                                if (Methodes.ValiderSiRabaisClientAppliquer(commande, client.IdClient, produit, stock, prix2) && (prixRegulier > prix2))
                                                {
                                                    g.DrawString(Methodes.PourcentageToString(ententeCategorie.Escompte.Value), fontCaption, colorMode, new RectangleF(432, ligneLocation.Y, 40, fontCaption.Height), justificationTexteDroite);
                                                    if (ententeCategorie.Escompte2.HasValue)
                                                    {
                                                        string escompte02String = Methodes.PourcentageToString(ententeCategorie.Escompte2.Value);
                                                        if (ententeCategorie.Escompte3.HasValue)
                                                            escompte02String += " + " + Methodes.PourcentageToString(ententeCategorie.Escompte3.Value);

                                                        g.DrawString("+" + escompte02String, fontPetitCaption, colorMode, new RectangleF(432, ligneLocation.Y + fontPetitCaption.Height, 40, fontPetitCaption.Height), justificationTexteDroite);
                                                    }

                                                    nextYPosition = nextYPosition + fontCaption.Height;
                                                    noteLocation.Y = noteLocation.Y + fontCaption.Height;
                                                    pieceLocation.Y = pieceLocation.Y + fontCaption.Height;
                                                }
                                            }
                                        }
                                    }
                                    //********** ********* **********
                                }
                                else if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.totalGroupe)
                                {
                                    // Group totals print at x 540 unless the customer-file mode is
                                    // on, and always reserve one extra caption line.
                                    if (!afficherDossierClient)
                                        g.DrawString(detail.Total.ToString("C"), fontCaption, colorMode, new RectangleF(540, ligneLocation.Y, 60, fontCaption.Height), justificationTexteDroite);

                                    nextYPosition = nextYPosition + fontCaption.Height;
                                }
                            }
                            //***** NBRE DE BOITE A LIVRER ******
                            if (afficherQte && categorie != null && categorie.AffNbreBoiteLivraison == true && stockCalcul != null && stockCalcul.ContenantTotal > 0 && detail.QteVendue.HasValue && detail.QteVendue.Value > 0)
                            {
                                // A stock with a container total of 1 and a unit count of 0 or 1
                                // has nothing to break down, so no box text is printed.
                                if (stockCalcul.ContenantTotal != 1 || (stockCalcul.NbreUnite != 0 && stockCalcul.NbreUnite != 1))
                                {
                                    Methodes.stCalcul calcul = Methodes.CalculDeLaQuantite(stockCalcul.ContenantTotal, stockCalcul.NbreUnite, detail.QteVendue.Value);
                                    string texte = string.Empty;
                                    if (client != null && client.LangueDuClient == Parametre.Langue.francais)
                                        texte = calcul.Boite.ToString() + " Bte";
                                    else
                                        texte = calcul.Boite.ToString() + " Box";

                                    // The units part is appended only when the calculation leaves
                                    // a non-zero unit remainder.
                                    if (calcul.Unite != 0)
                                    {
                                        if (client != null && client.LangueDuClient == Parametre.Langue.francais)
                                            texte = texte + ", " + calcul.Unite.ToString() + " Un";
                                        else
                                            texte = texte + ", " + calcul.Unite.ToString() + " Un";
                                    }

                                    // The box text goes one small line below the row in the
                                    // quantity area, and the cursor, note and parts boxes move
                                    // down by that line.
                                    g.DrawString(texte, fontPetitCaption, colorMode, new RectangleF(270, ligneLocation.Y + fontPetitCaption.Height, 70, fontPetitCaption.Height), justificationTexteDroite);

                                    nextYPosition = nextYPosition + fontPetitCaption.Height;
                                    noteLocation.Y = noteLocation.Y + fontPetitCaption.Height;
                                    pieceLocation.Y = pieceLocation.Y + fontPetitCaption.Height;
                                }
                            }
                            //***********************************
                            if (!string.IsNullOrWhiteSpace(noteImprimee))
                                g.DrawString("Note : " + noteImprimee, fontPetitNormalCourrier, colorMode, noteLocation); //****** NOTE ****
                            if (!string.IsNullOrWhiteSpace(detail.Piece))
                                g.DrawString("Pièces : " + detail.Piece, fontPetitNormalCourrier, colorMode, pieceLocation); //****** PIECE ****
                            // ligneCourante controls the normal blank line after a row, and
                            // isLigneTransactionBlanche forces one.
                            bool ligneCourante = true;
                            //****** INTERLIGNE ******
                            bool isLigneTransactionBlanche = false;
                            // The last line has no next line to look at, so it always gets the
                            // normal spacing.
                            if ((compteur + 1) < lstDtlEnCours.Count)
                            {
                                // A detail or process line followed by a process line gets no
                                // blank line, so a product and its manufacturing steps stay
                                // together.
                                if (((detail.TypeLigne == Transaction.Detail.TypeDeLigne.detail || detail.TypeLigne == Transaction.Detail.TypeDeLigne.procedeFabrication)
                                    && lstDtlEnCours[compteur + 1].TypeLigne == Transaction.Detail.TypeDeLigne.procedeFabrication))
                                {
                                    ligneCourante = false;
                                }

                                // The last process line before a different kind of line forces a
                                // blank line, even in single spacing, to close the group.
                                if (detail.TypeLigne == Transaction.Detail.TypeDeLigne.procedeFabrication
                                    && lstDtlEnCours[compteur + 1].TypeLigne != Transaction.Detail.TypeDeLigne.procedeFabrication)
                                {
                                    isLigneTransactionBlanche = true;
                                }
                            }

                            // Because && binds tighter than ||, a blank line is added when double
                            // spacing applies to a normal line, or whenever a process group ends.
                            if (!simpleInterLigne && ligneCourante || isLigneTransactionBlanche)
                                nextYPosition = nextYPosition + fontCaption.Height;
                            //******* ********** *******
                        }
                        //******** ****** ********
                        compteur++;
                        //********** ******** **********
                        if ((nextYPosition + (fontCaption.Height * 3)) >= 680 && compteur < lstDtlEnCours.Count)
                        {
                            PiedDePage(page, commande);
                            g.DrawString("AUTRES PAGES...", fontCaption, colorMode, new RectangleF(400, 695, 100, fontCaption.Height));
                            g.DrawString("MORE PAGES...", fontCaption, colorMode, new RectangleF(400, 695 + fontCaption.Height, 100, fontCaption.Height));
                            hasMorePage = true;
                        }
                    }
                    else
                    {
                        // Reached on a call that starts or continues with no details left. The
                        // footer is printed and, when a sales-conditions id is set, a back page is
                        // requested through ImprimerVerso and hasMorePage.
                        PiedDePage(page, commande);
                        if (idConditionVenteVersoUtilise > 0)
                        {
                            ImprimerVerso = true;
                            hasMorePage = true;
                        }
                        // Totals are drawn after the footer, unless customer-file mode is on.
                        if (!afficherDossierClient)
                            CalculerTotaux(page, commande, client);
                        return;
                    }
                }
            }
        }
    }
}
