/*
 * Lays out the delivery-slip pages of the ImpTransaction print job. LstDetailLivraison walks
 * lstLivLoc from the shared compteur field and reserves each item's height before drawing it. At a
 * page break it calls PiedDePageLivPartiel and leaves compteur on the item that did not fit, so
 * the next page call redraws that item first. The last page ends with PiedDePageLiv instead.
 * Either way a duplicate watermark is added when the delivery was already printed, or when a
 * pickup's transaction is marked printed. Labels are French unless Langue.IsAnglais() is true.
 */
using System;
using System.Drawing;
using System.Collections.Concurrent;
using System.Drawing.Printing;
using RENSATIX.Entites;
using WELMEVEX;
using System.Linq;

namespace RENSATIX
{
    /// <summary>
    /// Impression de transaction
    /// </summary>
    public partial class ImpTransaction : PrintDocument
    {
        /// <summary>
        /// Draws one page of delivery-slip items, resuming at the item index held in compteur, so
        /// every page call continues where the previous page stopped. The page ends either after
        /// the last item, with the full footer and a return that leaves HasMorePages false, or when
        /// an item other than the first on the page would push y to 900 or more, with the partial
        /// footer and HasMorePages set to true.
        /// </summary>
        private void LstDetailLivraison(PrintPageEventArgs ev)
        {
            System.Drawing.Graphics g = ev.Graphics;
            Font font = new Font("Segoe UI", 9);
            Font FntPieces = new Font("Segoe UI", 9, FontStyle.Bold);
            Font FntPiecesSouligne = new Font("Segoe UI", 9, FontStyle.Bold | FontStyle.Underline);
            SolidBrush brush = new SolidBrush(Color.Black);
            SolidBrush grey = new SolidBrush(Color.LightGray);

            // 310 is the top of the item area on every page; the same value is tested at the
            // page-break check, so the first item on a page is always drawn, however tall it is.
            int y = 310;
            string Piece = string.Concat(Langue.IsAnglais() ? "Rooms : " : "Pièces : ");
            string detailsPiece = string.Concat(Langue.IsAnglais() ? "Details : " : "Détails : ");

            // The loop is left only through one of the two returns, because HasMorePages is set to
            // true just before the break return.
            while (ev.HasMorePages == false)
            {
                // With an empty list the first call goes straight here and prints only the full
                // footer. When lstLivLoc is exhausted, HasMorePages stays false, which tells the
                // print controller this was the last page.
                if (compteur >= lstLivLoc.Count)
                {
                    PiedDePageLiv(ev);
                    // A duplicate watermark is drawn when the delivery record is flagged as
                    // printed, or when the slip is printed for a pickup (Ceuillette) and the
                    // transaction is recorded as printed.
                    if ((livraison != null && livraison.Imprime) || (appelePar == AppelePar.Ceuillette && Singleton.GetInstance.GetDatabase.GetFacturation.EstImprime(transaction.IdTransaction)))
                        g = Filigrane("*** DUPLICATA ***", g);
                    return;
                }

                LivLoc p = lstLivLoc[compteur];

                // When the line has a supplier and the parameter allows it, the supplier is added
                // to the description in parentheses, e.g. "Tile" becomes "Tile (Supplier)". This
                // changes the LivLoc object in the list itself.
                if (!string.IsNullOrWhiteSpace(p.Fournisseur) && Singleton.GetInstance.Parametre.ImpressionFournisseurSurBL != Entites.Parametre.ImpressionFournisseurBL.nePasImprimerFourn)
                    p.Description += string.Format(" ({0})", p.Fournisseur);

                // newy keeps the item's top row. The line number, product, stock, quantities,
                // locations and box counts are drawn from newy, while y moves down to reserve the
                // item's full height.
                int newy = y;
                y += font.Height;
                Rectangle rectangle = new Rectangle(30, y, 395, font.Height);
                // The wrap height is estimated from the single-line width, one extra row per 395
                // px. For example, a width of 900 gives 900 > 395 and then 505 > 395, then stops
                // at 110, so the rectangle is three rows high and y moves down two extra rows.
                SizeF size = g.MeasureString(p.Description, font);
                while (size.Width > 395)
                {
                    rectangle.Height += font.Height;
                    size.Width -= 395;
                    y += font.Height;
                }

                y += font.Height;
                // The pieces line is indented to x 40 and uses 385 px. Its height is estimated the
                // same way with the bold font, and y advances by the regular font height.
                Rectangle rectanglePiece = new Rectangle(40, y, 385, FntPieces.Height);
                size = g.MeasureString(Piece + " " + p.Pieces, FntPieces);
                while (size.Width > 385)
                {
                    rectanglePiece.Height += FntPieces.Height;
                    size.Width -= 385;
                    y += FntPieces.Height;
                }
                y += font.Height;
                Rectangle rectangleDescriptionPiece = new Rectangle(40, y, 385, font.Height);
                // The notes line is measured like the pieces line. An empty Note still takes one
                // row, because the label is always drawn.
                size = g.MeasureString(detailsPiece + " " + p.Note, font);
                while (size.Width > 385)
                {
                    rectangleDescriptionPiece.Height += font.Height;
                    size.Width -= 385;
                    y += font.Height;
                }
                y += font.Height;

                // The break is tested only after the whole item's height has been reserved, and
                // only when newy > 310, i.e. the item is not the first on the page. An item whose
                // rows would reach 900 or more is moved to the next page. An oversized first item
                // is drawn anyway and may run past 900.
                if (y >= 900 && newy > 310)
                {
                    PiedDePageLivPartiel(ev);
                    if ((livraison != null && livraison.Imprime) || (appelePar == AppelePar.Ceuillette && Singleton.GetInstance.GetDatabase.GetFacturation.EstImprime(transaction.IdTransaction)))
                        g = Filigrane("*** DUPLICATA ***", g);
                    // compteur is not incremented here, so the item that did not fit is the first
                    // one drawn on the next page.
                    ev.HasMorePages = true;
                    return;
                }

                // The line number is printed only when it is positive, and the stock number only
                // when it is greater than 1.
                if (p.Ligne > 0)
                    g.DrawString(p.Ligne.ToString(), font, brush, new Rectangle(30, newy, 60, font.Height));
                g.DrawString(p.NumeroProduit, font, brush, new Rectangle(170, newy, 170, font.Height));
                if (p.NumeroStock > 1)
                    g.DrawString(p.NumeroStock.ToString(), font, brush, new Rectangle(350, newy, 80, font.Height));
                g.DrawString(p.Description, font, brush, rectangle);
                g.DrawString(Piece + " " + p.Pieces, FntPieces, brush, rectanglePiece);
                g.DrawString(detailsPiece + " " + p.Note, font, brush, rectangleDescriptionPiece);
                if (!string.IsNullOrWhiteSpace(p.Lot))
                {
                    // The lot line is drawn at the current y, below the notes, and y grows by one
                    // row so that the next item starts beneath it.
                    g.DrawString(string.Format("LOT    : {0}", p.Lot), FntPiecesSouligne, brush, new Rectangle(40, y, 300, FntPiecesSouligne.Height));
                    y += font.Height;
                }

                // Right alignment makes the quantities end at the right edge of the 170 px column
                // that starts at x 500.
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Far;
                int idLoc = Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdLocalisationEnCommande(p.idSucc);
                // Localisation, Qte, IdLoc and Avant are parallel pipe-separated lists. The loop
                // runs once per IdLoc entry, so each of the other lists needs at least that many
                // entries. For example, Qte "3|2" with IdLoc "5|8" gives two rows and a total of
                // 5.
                string[] Localisation = p.Localisation.Split('|');
                string[] Qte = p.Qte.Split('|');
                string[] IdLoca = p.IdLoc.Split('|');
                string[] Moins = p.Avant.Split('|');
                double total = 0;
                for (int ctr = 0; ctr < IdLoca.Length; ctr++)
                {
                    if (Langue.IsAnglais())
                    {
                        // A quantity is flagged as modified only on a real delivery (livraison
                        // set) whose matching Avant value is above zero. Either way the quantity
                        // is added to total.
                        if (livraison != null && Methodes.champDouble(Moins[ctr]) > 0)
                        {
                            g.DrawString("*** Modified : " + Methodes.DecimalToString(Methodes.champDecimal(Qte[ctr])) + " (" + p.UM + ")", FntPieces, brush, new Rectangle(500, newy + font.Height * ctr, 170, font.Height), sf);
                            total += Methodes.champDouble(Qte[ctr]);
                        }
                        else
                        {
                            g.DrawString(Methodes.DecimalToString(Methodes.champDecimal(Qte[ctr])) + " (" + p.UM + ")", FntPieces, brush, new Rectangle(500, newy + font.Height * ctr, 170, font.Height), sf);
                            total += Methodes.champDouble(Qte[ctr]);
                        }
                    }
                    else
                    {
                        if (livraison != null && Methodes.champDouble(Moins[ctr]) > 0)
                        {
                            g.DrawString("*** Modifié : " + Methodes.DecimalToString(Methodes.champDecimal(Qte[ctr])) + " (" + p.UM + ")", FntPieces, brush, new Rectangle(500, newy + font.Height * ctr, 170, font.Height), sf);
                            total += Methodes.champDouble(Qte[ctr]);
                        }
                        else
                        {
                            g.DrawString(Methodes.DecimalToString(Methodes.champDecimal(Qte[ctr])) + " (" + p.UM + ")", FntPieces, brush, new Rectangle(500, newy + font.Height * ctr, 170, font.Height), sf);
                            total += Methodes.champDouble(Qte[ctr]);
                        }
                    }

                    Entites.Localisation loc = null;
                    try
                    {
                        // An IdLoc entry that is not a number raises FormatException, which is
                        // swallowed. loc stays null and the raw location text is printed instead.
                        loc = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(Convert.ToInt32(IdLoca[ctr]));
                    }
                    catch (FormatException) { }

                    // For an on-order location, the expected date from the order detail is drawn
                    // in place of the location name, spread over two rows. newy is pushed down one
                    // row, so every later location row of this item shifts down as well.
                    if (loc != null && loc.TypeDeLocalisation == Entites.Localisation.Type.enCommande)
                    {
                        DetailCommande dtlcomm = DetailCommande.GetDtlCommParIdDtlTransac(p.idLigneTransaction);
                        if (dtlcomm != null)
                        {
                            if (Langue.IsAnglais())
                            {
                                g.DrawString("EXPECTED ON : ", FntPieces, brush, new Rectangle(435, newy + font.Height * ctr, 100, font.Height));
                                // The date uses the long date format of the current culture,
                                // upper-cased.
                                g.DrawString(dtlcomm.dateLivraisonPrevue.ToLongDateString().ToUpper(), FntPieces, brush, new Rectangle(435, newy + font.Height + font.Height * ctr, 160, font.Height));
                            }
                            else
                            {
                                g.DrawString("PRÉVUE LE : ", FntPieces, brush, new Rectangle(435, newy + font.Height * ctr, 100, font.Height));
                                g.DrawString(dtlcomm.dateLivraisonPrevue.ToLongDateString().ToUpper(), FntPieces, brush, new Rectangle(435, newy + font.Height + font.Height * ctr, 160, font.Height));
                            }
                            newy += font.Height;
                        }
                        else
                            g.DrawString(Localisation[ctr], FntPieces, brush, new Rectangle(435, newy + font.Height * ctr, 150, FntPieces.Height));
                    }
                    else if (loc != null && loc.TypeDeLocalisation == Entites.Localisation.Type.enTransfert)
                    {
                        // A location in transfer takes its expected date from the transfer linked
                        // to the transaction line, laid out like the on-order case.
                        Transfert transfert = Singleton.GetInstance.GetDatabase.GetTransfert.GetTransfertParIdLigneTransac(p.idLigneTransaction);
                        if (transfert != null)
                        {
                            if (Langue.IsAnglais())
                            {
                                g.DrawString("EXPECTED ON : ", FntPieces, brush, new Rectangle(435, newy + font.Height * ctr, 100, font.Height));
                                g.DrawString(transfert.Date.ToLongDateString().ToUpper(), FntPieces, brush, new Rectangle(435, newy + font.Height + font.Height * ctr, 160, font.Height));
                            }
                            else
                            {
                                g.DrawString("PRÉVUE LE : ", FntPieces, brush, new Rectangle(435, newy + font.Height * ctr, 100, font.Height));
                                g.DrawString(transfert.Date.ToLongDateString().ToUpper(), FntPieces, brush, new Rectangle(435, newy + font.Height + font.Height * ctr, 160, font.Height));
                            }
                            newy += font.Height;
                        }
                        else
                            g.DrawString(Localisation[ctr], FntPieces, brush, new Rectangle(435, newy + font.Height * ctr, 150, FntPieces.Height));
                    }
                    else
                        g.DrawString(Localisation[ctr], FntPieces, brush, new Rectangle(435, newy + font.Height * ctr, 150, FntPieces.Height));
                }
                // The total is shown only when the quantity is split across more than one
                // location. It is placed just under the last quantity row, 1 px higher, and y
                // grows one row to make room for it.
                if (IdLoca.Length > 1)
                {
                    if (Langue.IsAnglais())
                        g.DrawString("TOTAL : " + Methodes.DecimalToString(Convert.ToDecimal(total)) + " (" + p.UM + ")", FntPieces, brush, new Rectangle(500, (newy + (font.Height * IdLoca.Length) - 1), 170, font.Height), sf);
                    else
                        g.DrawString("TOTAL : " + Methodes.DecimalToString(Convert.ToDecimal(total)) + " (" + p.UM + ")", FntPieces, brush, new Rectangle(500, (newy + (font.Height * IdLoca.Length) - 1), 170, font.Height), sf);
                    y += font.Height;
                }

                // For a delivery picked up at the supplier, the supplier comes from the
                // transaction detail line. It is drawn on the last reserved row (y minus one row)
                // in the location column.
                if (livraison != null && livraison.TypeDeLivraison == Livraisons.TypeLivraison.rammasseChezFournisseur)
                {
                    Comptabilite.Fournisseur fourn = null;
                    Transaction.Detail detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(p.idLigneTransaction);

                    if (detail != null && detail.IdFournisseur.HasValue)
                        fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(detail.IdFournisseur.Value);

                    if (fourn != null)
                    {
                        if (Langue.IsAnglais())
                            g.DrawString(string.Format("Picked up at {0}", fourn.Nom).ToUpper(), font, brush, new Rectangle(435, y - font.Height, 300, font.Height));
                        else
                            g.DrawString(string.Format("Ramassé chez {0}", fourn.Nom).ToUpper(), font, brush, new Rectangle(435, y - font.Height, 300, font.Height));
                    }
                }

                // The product and its category decide which box-count text, if any, is drawn in
                // the right-hand column at x 695.
                Entites.Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(p.NumeroProduit, null, null, true);
                Categories cat = null;
                if (produit != null)
                    cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);

                // For products sold by the box, the box count is total / PiedCarreTotal rounded to
                // four decimals, away from zero. For example, 45 / 15 gives 3.
                if (produit != null && produit.ControleQuantite == Entites.Produit.ControleDeLaQuantite.seVendALaBoite && p.PiedCarreTotal > 0)
                {
                    decimal nbreBoite = Math.Round(Convert.ToDecimal(total) / p.PiedCarreTotal, 4, MidpointRounding.AwayFromZero);
                    if (!Langue.IsAnglais())
                        g.DrawString(Methodes.DecimalToString(nbreBoite) + " Boîte(s)", font, brush, new Rectangle(695, newy, 200, font.Height));
                    else
                        g.DrawString(Methodes.DecimalToString(nbreBoite) + " Box(es)", font, brush, new Rectangle(695, newy, 200, font.Height));
                }
                else if (cat != null && cat.AffNbreBoiteLivraison &&  p.PiedCarreTotal > 0 && p.NbreUnite > 0)
                {
                    // Whole boxes and leftover units are worked out in steps. For example, total
                    // 40, PiedCarreTotal 15 and NbreUnite 6 give floor(40/15) = 2 boxes and
                    // ceil(40 − 30) = 10 remaining. That is 15/6 = 2.5 per unit, so floor(10/2.5)
                    // = 4, and the text reads "2 Box(es) and 4 unit(s)".
                    decimal nbreBoite = Math.Floor(Convert.ToDecimal(total) / p.PiedCarreTotal);
                    decimal nbreUnite = Math.Ceiling(Convert.ToDecimal(total) - (nbreBoite * p.PiedCarreTotal));
                    decimal uniteparBoite = p.PiedCarreTotal / Convert.ToDecimal(p.NbreUnite);
                    nbreUnite = Math.Floor(nbreUnite / uniteparBoite);
                    if (!Langue.IsAnglais())
                        g.DrawString(nbreBoite.ToString() + " Boîte(s) et " + nbreUnite.ToString() + " unité(s)", font, brush, new Rectangle(695, newy, 200, font.Height));
                    else
                        g.DrawString(nbreBoite.ToString() + " Box(es) and " + nbreUnite.ToString() + " unit(s)", font, brush, new Rectangle(695, newy, 200, font.Height));
                    // The second row shows how many units make one box, rounded to four decimals.
                    if (p.NbreUnite > 0)
                    {
                        if (!Langue.IsAnglais())
                            g.DrawString("(" + Methodes.DecimalToString(Math.Round(Convert.ToDecimal(p.NbreUnite), 4, MidpointRounding.AwayFromZero)) + " par boîte)", FntPieces, brush, new Rectangle(695, newy + font.Height, 200, font.Height));
                        else
                            g.DrawString("(" + Methodes.DecimalToString(Math.Round(Convert.ToDecimal(p.NbreUnite), 4, MidpointRounding.AwayFromZero)) + " per box)", FntPieces, brush, new Rectangle(695, newy + font.Height, 200, font.Height));
                    }
                    // y grows one row because this branch uses two rows, starting at newy.
                    y += font.Height;
                }

                // One blank row separates items. compteur moves on only after an item has been
                // fully drawn.
                y += font.Height;
                compteur++;
            }
        }

        /// <summary>
        /// Draws the footer of a page that continues onto the next page. All rows start at y 915,
        /// below the 900 threshold used by the item loop. The transaction is found through the
        /// delivery when there is one, and otherwise by parsing reference as an integer. The
        /// transaction and its salesperson are used without null checks, so both must resolve.
        /// </summary>
        private void PiedDePageLivPartiel(PrintPageEventArgs ev)
        {
            System.Drawing.Graphics g = ev.Graphics;
            SolidBrush brush = new SolidBrush(Color.Black);
            Font FntPetit = new Font("Segoe UI", 7);
            Font font = new Font("Segoe UI", 9);
            Font fontBold = new Font("Segoe UI", 9, FontStyle.Bold);

            Transaction vente;
            if (livraison != null)
                vente = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(livraison.IdTransaction);
            else
                vente = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(reference));

            // The French labels are the defaults and are all replaced when the English language is
            // active.
            string txtfourService = "FOURNISSEUR DE SERVICE";
            string txtvendeur = "VENDEUR";
            string txtCommentaire = "COMMENTAIRE";
            string txtModeLivraison = "MODE LIVRAISON";
            string txtReference = "RÉFÉRENCE";
            string txtDateInstallation = "DATE D'INSTALLATION";
            string txtDateLivraison = "DATE DE LIVRAISON";
            string txtEmplCommandeParalleisation = "EMPL. DE LA COMMANDE PRÉP.";

            if (Langue.IsAnglais())
            {
                txtfourService = "SERVICE PROVIDER";
                txtvendeur = "SALESPERSON";
                txtCommentaire = "COMMENT";
                txtModeLivraison = "DELIVERY MODE";
                txtReference = "REFERENCE";
                txtDateInstallation = "INSTALLATION DATE";
                txtDateLivraison = "DELIVERY DATE";
                txtEmplCommandeParalleisation = "LOCATION OF PREPARED ORDER";
            }

            // The service provider appears only for a delivery. Its display name is preferred, and
            // the plain name is used when the display name is blank.
            g.DrawString(txtfourService, font, brush, new Rectangle(30, 915, 240, font.Height));
            if (livraison != null)
            {
                Comptabilite.Fournisseur fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(livraison.IdFournService);
                if (fourn != null)
                    g.DrawString((!string.IsNullOrWhiteSpace(fourn.NomAffichage)) ? fourn.NomAffichage : fourn.Nom, font, brush, new Rectangle(220, 915, 275, font.Height));
            }

            // The salesperson's first and last names are joined and trimmed, so a missing first
            // name leaves no leading space.
            Usager us = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(vente.IdUsagerVendeur);
            g.DrawString(txtvendeur, font, brush, new Rectangle(500, 915 + (font.Height * 2), 140, font.Height));
            g.DrawString((us.Prenom + " " + us.Nom).Trim(), font, brush, new Rectangle(650, 915 + (font.Height * 2), 200, font.Height));
            // The comment label sits on the third footer row on the left. Below it the delivery
            // comment gets a four-row-high rectangle, so longer text wraps inside it.
            g.DrawString(txtCommentaire, font, brush, new Rectangle(30, 915 + font.Height * 2, 540, font.Height));
            if (livraison != null)
                g.DrawString(livraison.Commentaire, font, brush, new Rectangle(30, 915 + font.Height * 3, 450, font.Height * 4));

            g.DrawString(txtModeLivraison, font, brush, new Rectangle(500, 915, 340, font.Height));
            // Without an installation occurrence the delivery's own mode is looked up in the
            // cached list. An unknown mode id finds nothing and leaves the field blank.
            if (livraison != null && livraison.IdOccurenceLivraison <= 0)
            {
                ModeLivraison mode = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == livraison.ModeDeLivraison);
                if (mode != null)
                {
                    if (Langue.IsAnglais())
                        g.DrawString(mode.Anglais, font, brush, new Rectangle(650, 915, 540, font.Height));
                    else
                        g.DrawString(mode.Francais, font, brush, new Rectangle(650, 915, 540, font.Height));
                }
            }

            g.DrawString(txtReference, font, brush, new Rectangle(500, 915 + font.Height, 340, font.Height));
            // The reference always comes from the transaction found above, even when no delivery
            // exists.
            g.DrawString(vente.Reference.ToString(), font, brush, new Rectangle(650, 915 + font.Height, 540, font.Height));

            // When the delivery has an installation occurrence, the occurrence's date and mode are
            // drawn. The mode is drawn in place of the delivery mode, which is then not drawn
            // above, and the delivery's own date goes in the installation-date field. A missing
            // occurrence throws on occ.Date.
            if (livraison != null && livraison.IdOccurenceLivraison > 0)
            {
                InstallationOccurence occ = InstallationOccurence.GetOccurenceParId(livraison.IdOccurenceLivraison);
                g.DrawString(txtDateLivraison, font, brush, new Rectangle(500, 920 + font.Height * 3, 140, font.Height * 2));
                g.DrawString(occ.Date.ToLongDateString().ToUpper(), fontBold, brush, new Rectangle(650, 920 + font.Height * 3, 200, fontBold.Height));

                g.DrawString(livraison.Date.ToLongDateString().ToUpper(), font, brush, new Rectangle(220, 915 + font.Height, 540, font.Height));

                ModeLivraison mode = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == occ.ModeLivraison);
                if (mode != null)
                {
                    if (Langue.IsAnglais())
                        g.DrawString(mode.Anglais, font, brush, new Rectangle(650, 915, 540, font.Height));
                    else
                        g.DrawString(mode.Francais, font, brush, new Rectangle(650, 915, 540, font.Height));
                }
            }
            else
            {
                if (livraison != null)
                {
                    ModeLivraison mode = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == livraison.ModeDeLivraison);
                    if (mode != null)
                    {
                        if (Langue.IsAnglais())
                            g.DrawString(mode.Anglais, font, brush, new Rectangle(650, 915, 540, font.Height));
                        else
                            g.DrawString(mode.Francais, font, brush, new Rectangle(650, 915, 540, font.Height));
                    }

                    // The delivery date is drawn in bold next to the installation-date label.
                    // Without a delivery, today's date is printed there instead.
                    g.DrawString(livraison.Date.ToLongDateString().ToUpper(), fontBold, brush, new Rectangle(220, 915 + font.Height, 540, fontBold.Height));
                }
                else
                    g.DrawString(DateTime.Now.ToLongDateString().ToUpper(), fontBold, brush, new Rectangle(220, 915 + font.Height, 540, fontBold.Height));
            }
            // The installation-date label is drawn last, on the second footer row on the left,
            // next to whichever date was placed at x 220.
            g.DrawString(txtDateInstallation, font, brush, new Rectangle(30, 915 + (font.Height), 240, font.Height));
        }
    }
}
