/*
 * Draws parts of printed documents onto a PrintPageEventArgs page: the detail lines and footers of
 * a supplier order, and the header of a transfer receipt. LstDetailCommande draws order lines
 * starting from a shared counter. When the list runs out it draws the full footer
 * PiedDePageCommande, with weights and totals. When the next line would come too close to the
 * footer area near y = 900, it draws the shorter PiedDePageCommPartielle and sets HasMorePages.
 * The footers and the header read class fields such as commande, transfert, devise,
 * deviseEtrangere, fournisseur and langue. EnteteReceptionTransfert draws the branch names and the
 * column headings for a transfer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class ImpTransaction : PrintDocument
    {

        #region Commande

        /// <summary>
        /// Prints order lines from index compteur onward until the page is full or the list ends.
        /// compteur is passed by reference, so its advanced value outlives the call and a later
        /// call resumes at the first unprinted line. lstDComm must not be null. Each line takes two
        /// text rows plus any wrapped lines, and the whole list is used for the weight totals.
        /// </summary>
        private void LstDetailCommande(PrintPageEventArgs ev,List<Entites.DetailCommande> lstDComm, ref int compteur)
        {
            Graphics g = ev.Graphics;
            Font fonte = new Font("Segoe UI", 8);
            Font fonteBold = new Font("Segoe UI", 7, FontStyle.Bold);
            SolidBrush bb = new SolidBrush(Color.Black);
            SolidBrush gris = new SolidBrush(Color.LightGray);
            SolidBrush blanc = new SolidBrush(Color.White);
            SolidBrush noir = new SolidBrush(Color.Black);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            StringFormat m_center = new StringFormat();
            m_center.Alignment = StringAlignment.Center;

            // Vertical cursor in page units, starting below the page header. Each printed line
            // moves it down by its measured height plus one font row.
            Single y = 310;
            // The loop ends only when a page break sets HasMorePages. Reaching the end of the list
            // leaves through the return below instead.
            while (!ev.HasMorePages)
            {
                // All lines are printed, so the final footer goes on this page. For an empty list
                // this happens on the first pass, with both weights at zero.
                if (compteur > lstDComm.Count - 1)
                {
                    // Line weight is qteCommande * Poid in the line's own weight unit, converted
                    // per line before summing. For example, 3 units weighing 2 each give 6 in that
                    // unit, converted to kg, and separately to lb on the next line.
                    decimal poidKg = lstDComm.Sum(p => Methodes.PoidToKilogram(p.qteCommande * p.Poid, p.MesurePoid));
                    decimal poidLB = lstDComm.Sum(p => Methodes.PoidToPound(p.qteCommande * p.Poid, p.MesurePoid));
                    PiedDePageCommande(ev, poidKg, poidLB);
                    ev.HasMorePages = false;
                    return;
                }

                Entites.DetailCommande dc = lstDComm[compteur];
                
                // prod may be null. The category predicate checks prod first, so cat is null
                // whenever prod is.
                Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dc.idProduit);
                Entites.Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => prod != null && c.IdCategorie == prod.categorie);
                string description = string.Empty;

                if (prod != null)
                {                     
                    // Default text is the product description in the document language, or empty
                    // when the product is not found.
                    description = langue == Entites.Parametre.Langue.anglais ? prod.descriptionAn : prod.descriptionFr;
                }

                // For service-ordered categories, a description typed on the order line replaces
                // the product's text.
                if (cat != null && cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.serviceCommandee && !string.IsNullOrEmpty(dc.Description))
                {
                    description = dc.Description;
                }

                // A positive SequenceBv links the line to a transaction detail. That detail's
                // description wins when there is no product, or when it matches neither the French
                // nor the English product description. In both cases it also overrides the service
                // text chosen above.
                if (dc.SequenceBv > 0)
                {
                    Entites.Transaction.Detail det = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(dc.SequenceBv);

                    if (det != null && prod == null)
                    {
                        description = det.Description;
                    }
                    else if (det != null && det.Description != prod.descriptionFr && det.Description != prod.descriptionAn)
                    {
                        description = det.Description;
                    }

                    //Fabrication
                    if (Entites.Singleton.GetInstance.GetModuleFabricationActif)
                    {
                        // The fabrication procedures are read through a separate connection, which
                        // is opened just for this query and then closed and disposed.
                        Connexion connexion = new Connexion(true);
                        connexion.MySqlCommande.Connection.Open();
                        List<Entites.Transaction.Detail.DetailProcedeFabrication> lstFab = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstProcedeParIdTransactionDetail(connexion.MySqlCommande, dc.SequenceBv, langue == Entites.Parametre.Langue.anglais, true);
                        connexion.MySqlCommande.Connection.Close();
                        connexion.Dispose();

                        if (lstFab.Count > 0)
                        {
                            // Each procedure adds a new line with "   + " and its optional extra
                            // in parentheses. Because the block itself starts with a newline and
                            // another is added before it, a blank line separates it from the
                            // description. Example: "Table" with one procedure "Sanding", option
                            // "fine", becomes "Table", an empty line, then "   + Sanding (fine)".
                            string procedeFab = string.Empty;
                            foreach (var item in lstFab)
                            {
                                procedeFab += Environment.NewLine;

                                procedeFab += "   + " + item.DescriptionProcede;
                                if (!string.IsNullOrWhiteSpace(item.OptionSupplementaire))
                                    procedeFab += " (" + item.OptionSupplementaire + ")";
                            }
                            description += Environment.NewLine + procedeFab;
                        }
                    }
                }

                // The description wraps in a 270-wide box on the second row of the line, and its
                // height is measured so long text grows the row.
                RectangleF r = new RectangleF(30, y + fonte.Height, 270, fonte.Height);
                SizeF tailleTexte = g.MeasureString(description, fonte, 270);
                r.Height = tailleTexte.Height;

                // The label wraps the same way in a 140-wide box at x = 390, also on the second
                // row.
                RectangleF r2 = new RectangleF(390, y + fonte.Height, 140, fonte.Height);
                tailleTexte = g.MeasureString(dc.etiquette, fonte, 140);
                r2.Height = tailleTexte.Height;

                // The row height is the taller of the two wrapped blocks, so neither block
                // overlaps the next line.
                Single hauteur = r.Height;
                if (r2.Height > hauteur)
                    hauteur = r2.Height;

                // Odd-numbered lines get a grey band covering both rows, giving alternating
                // shading across pages because compteur runs over the whole list.
                if (compteur % 2 != 0)
                {
                    g.FillRectangle(gris, new RectangleF(21, y, 778, hauteur + fonte.Height));
                }

                // The stock number is shown only when identical products are not grouped on the
                // order. A value of 0 is treated as no stock and left blank.
                if (!Entites.Singleton.GetInstance.Parametre.GrouperProduitIdentiqueBC)
                {
                    int numeroStock = Entites.Stock.GetStockNumeroParId(dc.idStock);
                    if (numeroStock != 0)
                        g.DrawString(numeroStock.ToString(), fonte, bb, new RectangleF(170, y, 200, fonte.Height));
                }

                // The code column shows the product number unless this order's supplier has its
                // own code for the product.
                string codeFourn =string.Empty;
                if (prod != null) codeFourn = prod.numero;
                if (fournisseur != null && prod != null)
                {
                    Entites.Produit.ProduitFournisseur prodFourn = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitFournisseur(prod.id, fournisseur.IdFournisseur);
                    if (prodFourn != null) codeFourn = prodFourn.CodeFournisseur;
                }

                string um = string.Empty;
                Entites.Mesure mesure = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dc.idUMesure);
                if (mesure != null) um = mesure.Code;                
                // When a square-metre conversion applies, both quantity and unit are replaced. A
                // missing QuantiteMC prints as 0.
                decimal quantite = dc.qteCommande;
                if (dc.ConversionMetreCarre != Entites.Produit.TypeConversion.na)
                {
                    quantite = dc.QuantiteMC.HasValue ? dc.QuantiteMC.Value : 0;
                    um = Entites.Produit.TypeConversionToUMStringImpression(dc.ConversionMetreCarre, Langue.IsAnglais());
                }
                g.DrawString(um, fonte, bb, new RectangleF(350, y, 50, fonte.Height));

                g.DrawString(codeFourn, fonte, bb, new RectangleF(30, y, 140, fonte.Height));
                g.DrawString(description, fonte, bb, r);
                g.DrawString(Methodes.DecimalToString(quantite), fonte, bb, new RectangleF(285, y, 60, fonte.Height), format);

                g.DrawString(dc.etiquette, fonte, bb, r2);
                // Builds the packaging text (boxes, units, weight) shown right-aligned under the
                // quantity.
                string boiteNbreUnite = string.Empty;
                if (cat != null && cat.AffNbreBoiteLivraison)
                {
                    Entites.Stock stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dc.idStock);
                    // Packaging is shown only for a real container count, skipping the case of one
                    // container holding 0 or 1 unit. Example: ContenantTotal 1 with NbreUnite 12
                    // is shown, while ContenantTotal 1 with NbreUnite 1 is skipped.
                    if (stock != null && stock.ContenantTotal > 0 && (stock.ContenantTotal != 1 || (stock.NbreUnite != 0 && stock.NbreUnite != 1)))
                    {
                        Methodes.stCalcul calcul = Methodes.CalculDeLaQuantite(stock.ContenantTotal, stock.NbreUnite, dc.qteCommande);

                        string nbreBoiteUnite = string.Empty;

                        // "Bte" is used only for a French-language supplier. A null supplier falls
                        // to "Box". The unit suffix is "Un" in both branches.
                        if (fournisseur != null && fournisseur.Langue == Entites.Parametre.Langue.francais)
                            nbreBoiteUnite = calcul.Boite.ToString() + " Bte";
                        else
                            nbreBoiteUnite = calcul.Boite.ToString() + " Box";

                        if (calcul.Unite != 0)
                        {

                            if (fournisseur != null && fournisseur.Langue == Entites.Parametre.Langue.francais)
                                nbreBoiteUnite += ", " + calcul.Unite.ToString() + " Un";
                            else
                                nbreBoiteUnite += ", " + calcul.Unite.ToString() + " Un";
                        }
                        boiteNbreUnite = nbreBoiteUnite;
                    }
                }
                // Adds the line weight in kg, separated from any box text by a space.
                if (dc.Poid > 0)
                {
                    if (!string.IsNullOrWhiteSpace(boiteNbreUnite))
                        boiteNbreUnite += " ";
                    boiteNbreUnite += Methodes.PoidToKilogram(dc.qteCommande * dc.Poid, dc.MesurePoid).ToString() + " kg";
                }
                if (!string.IsNullOrWhiteSpace(boiteNbreUnite))
                {
                    // Drawn on the second row, right-aligned so it ends at x = 370.
                    g.DrawString(boiteNbreUnite, fonte, bb, new RectangleF(280, y + fonte.Height, 90, fonte.Height), format);
                }

                // Status column on the first row. A regular order shows its expected delivery date
                // unless the date is the default DateTime (year 1), which means no date. Any other
                // type prints nothing here.
                switch (dc.TypeDeCommande)
                {
                    case Entites.DetailCommande.Type.avisera:
                        g.DrawString("Avisera / Will advise", fonte, bb, new RectangleF(390, y, 225, fonte.Height));
                        break;
                    case Entites.DetailCommande.Type.backorder:
                        g.DrawString("Backorder", fonte, bb, new RectangleF(390, y, 225, fonte.Height));
                        break;
                    case Entites.DetailCommande.Type.commande:
                        if (dc.dateLivraisonPrevue.Date != new DateTime(1, 1, 1).Date)
                            g.DrawString(dc.dateLivraisonPrevue.ToLongDateString(), fonte, bb, new RectangleF(390, y, 225, fonte.Height));
                        break;
                }

                //Mode livraison
                Entites.ModeLivraison ml = Entites.Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == dc.ModeLivraison);
                // A known delivery mode is printed as white bold centred text in a black box two
                // rows high at x = 530, in the document language.
                if (ml != null)
                {
                    g.FillRectangle(noir, new RectangleF(530, y, 130, fonte.Height * 2));
                    if (Langue.IsAnglais())
                        g.DrawString(ml.Anglais, fonteBold, blanc, new RectangleF(530, y, 130, fonte.Height * 2), m_center);
                    else
                        g.DrawString(ml.Francais, fonteBold, blanc, new RectangleF(530, y, 130, fonte.Height * 2), m_center);
                }

                // The unit cost is in home currency, unless the order uses a foreign currency. In
                // that case the foreign cost is used, with 0 when it is null.
                decimal cout = Convert.ToDecimal(dc.cout);
                if (deviseEtrangere)
                {
                    cout = dc.CoutDeviseEtrangere.GetValueOrDefault();
                }

                //prix
                if (!Entites.Singleton.GetInstance.Parametre.NePasImprimerCoutEtTotauxBonCommande)
                {
                    // The symbol comes from the order currency, or from the current culture when
                    // there is none. The extended amount uses quantite, which is the converted
                    // square-metre quantity when a conversion applies.
                    string symbol = devise != null ? devise.Symbol : System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
                    g.DrawString(cout.ToString("C", Methodes.GetCultureWithCurrencySymbol(symbol)), fonte, bb, new RectangleF(660, y, 60, fonte.Height), format);
                    g.DrawString((cout * quantite).ToString("C", Methodes.GetCultureWithCurrencySymbol(symbol)), fonte, bb, new RectangleF(740, y, 60, fonte.Height), format);
                }

                // The request instruction linked to the transaction line is printed as a
                // full-width note under the row. y is first moved down two rows, so the note and
                // the following lines sit lower.
                if (inclureNote && dc.SequenceBv > 0)
                {
                    Entites.Transaction.DemandeCommande.Detail demande = Entites.Singleton.GetInstance.GetDatabase.GetProduitACommander.GetDemandeParIdLigneTransac(dc.SequenceBv);
                    if (demande != null && !string.IsNullOrWhiteSpace(demande.Instruction))
                    {
                        y += fonte.Height * 2;
                        // Placed at y + hauteur minus one row, spanning the page width less 30 on
                        // each side. Its height is measured so the note can wrap.
                        RectangleF rInstruction = new RectangleF(30, y + hauteur - fonte.Height, ev.PageBounds.Width - 60, fonte.Height);
                        tailleTexte = g.MeasureString(string.Format("Note : {0}", demande.Instruction), fonte, ev.PageBounds.Width - 60);
                        rInstruction.Height = tailleTexte.Height;
                        g.DrawString(string.Format("Note : {0}", demande.Instruction), fonte, bb, rInstruction);
                    }
                }

                // Moves past this line: one row for the first text row plus the measured height of
                // the wrapped blocks.
                y += fonte.Height + hauteur;
                compteur++;

                //Calcul si la ligne suivant peut-être mise sur la même page
                if ((y + (fonte.Height * 4)) >= 900 && compteur <= (lstDComm.Count - 1))
                {
                    // A page break happens when fewer than four rows remain above y = 900 and
                    // lines remain. For example, with a row height of 12, y = 860 gives 908, so
                    // the break is taken. The partial footer fills the bottom, and HasMorePages
                    // ends the loop. If the last line fits, the next pass prints the final footer
                    // on this page instead.
                    PiedDePageCommPartielle(ev);
                    ev.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// Pied de page de la commande
        /// </summary>
        private void PiedDePageCommande(PrintPageEventArgs ev, decimal poidKG, decimal poidLB)
        {
            Graphics g = ev.Graphics;
            SolidBrush bb = new SolidBrush(Color.Black);
            Font fonte = new Font("Segoe UI", 9);
            Font fonteBold = new Font("Segoe UI", 9, FontStyle.Bold);

            Pen p = new Pen(Color.Black);

            // A vertical divider at x = 540 separates the comments block on the left from the
            // totals block on the right.
            g.DrawLine(p, 540, 900, 540, 1020);

            #region Partie commentaires

            //Référence fournisseur
            g.DrawString("RÉF. FOURN./REF VENDOR : ", fonte, bb, new Rectangle(30, 920 - fonte.Height, 540, fonte.Height));
            g.DrawString(commande.ReferenceFournisseur, fonte, bb, new Rectangle(300, 920 - fonte.Height, 540, fonte.Height));

            //Préposé fournisseur
            g.DrawString("PRÉPOSÉ FOURN./ATTENDANT VENDOR : ", fonte, bb, new Rectangle(30, 920, 540, fonte.Height));
            g.DrawString(commande.NomPrepose, fonte, bb, new Rectangle(300, 920, 540, fonte.Height));

            //Poid
            g.DrawString("POID/WEIGHT : ", fonte, bb, new Rectangle(30, 920 + fonte.Height, 540, fonte.Height));
            // The total weight is shown in both kg and lb with two decimals, from the values
            // summed over the whole order.
            g.DrawString(poidKG.ToString("N2") + " kg / " + poidLB.ToString("N2") + " lb", fonte, bb, new Rectangle(300, 920 + fonte.Height, 540, fonte.Height));

            //Qui fait la commande
            g.DrawString("VENDEUR/SALES REP. : ", fonte, bb, new Rectangle(30, 920 + fonte.Height * 2, 540, fonte.Height));
            // The salesperson and the supplying user are stored as user ids and converted to names
            // here.
            g.DrawString(Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(commande.Vendeur), fonte, bb, new Rectangle(300, 920 + fonte.Height * 2, 540, fonte.Height));

            //Approvisionnement
            g.DrawString("APPROVISIONNEMENT/SUPPLYING : ", fonte, bb, new Rectangle(30, 920 + fonte.Height * 3, 540, fonte.Height));
            g.DrawString(Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(commande.Usager), fonte, bb, new Rectangle(300, 920 + fonte.Height * 3, 540, fonte.Height));

            //Commentaires
            g.DrawString("COMMENTAIRE/COMMENT :", fonte, bb, new Rectangle(30, 920 + fonte.Height * 4, 540, fonte.Height));
            // The comment gets a box 480 wide and three rows high, so longer text beyond that area
            // is not shown.
            g.DrawString(commande.Commentaire, fonte, bb, new Rectangle(30, 920 + fonte.Height * 5, 480, fonte.Height * 3));

            #endregion

            #region Partie total

            // The whole totals block is skipped when the setting hides costs and totals on orders,
            // matching the hidden prices on the lines.
            if (!Entites.Singleton.GetInstance.Parametre.NePasImprimerCoutEtTotauxBonCommande)
            {
                string symbol = devise != null ? devise.Symbol : System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;

                g.DrawString("SOUS-TOTAL/SUB TOTAL :", fonte, bb, new Rectangle(550, 915, 300, fonte.Height));
                // The totals come from the order. The foreign-currency flag is taken from
                // frmBonDeCommande.DeviseSelectionner, not from the deviseEtrangere field used
                // elsewhere here.
                Entites.CommandeFournisseur.stTotaux t = Methodes.CalculerTotauxCommande(commande, true, frmBonDeCommande.DeviseSelectionner.deviseEtrangere);
                SizeF taille = g.MeasureString(t.SousTotal.ToString("C", Methodes.GetCultureWithCurrencySymbol(symbol)), fonte);
                // Manual right alignment: the amount starts at 690 + (110 − measured width), so it
                // ends near x = 800. Example: a width of 50 starts the text at 750.
                int espace = 110 - Convert.ToInt32(taille.Width);
                g.DrawString(t.SousTotal.ToString("C", Methodes.GetCultureWithCurrencySymbol(symbol)), fonte, bb, new Rectangle(690 + espace, 915, 200, fonte.Height));

                g.DrawString("FRAIS/FEE :", fonte, bb, new Rectangle(550, 915 + fonte.Height, 220, fonte.Height));
                taille = g.MeasureString(commande.FraisFixe.ToString("C", Methodes.GetCultureWithCurrencySymbol(symbol)), fonte);
                espace = 110 - Convert.ToInt32(taille.Width);
                g.DrawString(commande.FraisFixe.ToString("C", Methodes.GetCultureWithCurrencySymbol(symbol)), fonte, bb, new Rectangle(690 + espace, 915 + fonte.Height, 200, fonte.Height));


                // Taxes are listed only in home currency, formatted with the current culture's
                // currency. In foreign currency the total label carries the ISO code, so devise
                // must be set in that case.
                if (!deviseEtrangere)
                {
                    g.DrawString("TPS/GST :", fonte, bb, new Rectangle(550, 915 + fonte.Height * 3, 220, fonte.Height));
                    taille = g.MeasureString(t.Taxe1.ToString("C"), fonte);
                    espace = 110 - Convert.ToInt32(taille.Width);
                    g.DrawString(t.Taxe1.ToString("C"), fonte, bb, new Rectangle(690 + espace, 915 + fonte.Height * 3, 200, fonte.Height));

                    g.DrawString("TVP/PST :", fonte, bb, new Rectangle(550, 915 + fonte.Height * 4, 220, fonte.Height));
                    taille = g.MeasureString(t.Taxe2.ToString("C"), fonte);
                    espace = 110 - Convert.ToInt32(taille.Width);
                    g.DrawString(t.Taxe2.ToString("C"), fonte, bb, new Rectangle(690 + espace, 915 + fonte.Height * 4, 200, fonte.Height));

                    g.DrawString("TOTAL :", fonteBold, bb, new Rectangle(550, 915 + fonte.Height * 6, 220, fonte.Height));
                }
                else
                {
                    g.DrawString("TOTAL " + devise.IsoCode + " :", fonteBold, bb, new Rectangle(550, 915 + fonte.Height * 6, 220, fonte.Height));
                }

                // The total always adds the subtotal, fixed fee and both taxes, including in
                // foreign currency where the taxes are not listed. Example: 100 + 10 + 5 + 9.98 =
                // 124.98.
                decimal total = t.SousTotal + Convert.ToDecimal(commande.FraisFixe) + t.Taxe1 + t.Taxe2;

                taille = g.MeasureString(total.ToString("C", Methodes.GetCultureWithCurrencySymbol(symbol)), fonteBold);
                espace = 110 - Convert.ToInt32(taille.Width);
                g.DrawString(total.ToString("C", Methodes.GetCultureWithCurrencySymbol(symbol)), fonteBold, bb, new Rectangle(690 + espace, 915 + fonte.Height * 6, 200, fonte.Height));
            }

            #endregion
        }

        /// <summary>
        /// Pied de page de la commande partielle
        /// </summary>
        private void PiedDePageCommPartielle(PrintPageEventArgs ev)
        {
            // Prints the same left-side block as the full footer on pages that continue. The
            // divider, weight and totals are left out, and the row where the weight would be stays
            // empty.
            Graphics g = ev.Graphics;
            SolidBrush bb = new SolidBrush(Color.Black);

            Font fonte = new Font("Segoe UI", 9);
            Font fonteBold = new Font("Segoe UI", 9, FontStyle.Bold);

            //Référence fournisseur
            g.DrawString("RÉF. FOURN./REF VENDOR : ", fonte, bb, new Rectangle(30, 920 - fonte.Height, 540, fonte.Height));
            g.DrawString(commande.ReferenceFournisseur, fonte, bb, new Rectangle(300, 920 - fonte.Height, 540, fonte.Height));

            //Préposé fournisseur
            g.DrawString("PRÉPOSÉ FOURN./ATTENDANT VENDOR : ", fonte, bb, new Rectangle(30, 920, 540, fonte.Height));
            g.DrawString(commande.NomPrepose, fonte, bb, new Rectangle(300, 920, 540, fonte.Height));           


            //Qui fait la commande
            g.DrawString("VENDEUR/SALES REP. : ", fonte, bb, new Rectangle(30, 920 + fonte.Height * 2, 540, fonte.Height));
            g.DrawString(Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(commande.Vendeur), fonte, bb, new Rectangle(300, 920 + fonte.Height * 2, 540, fonte.Height));

            //Approvisionnement
            g.DrawString("APPROVISIONNEMENT/SUPPLYING : ", fonte, bb, new Rectangle(30, 920 + fonte.Height * 3, 540, fonte.Height));
            g.DrawString(Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(commande.Usager), fonte, bb, new Rectangle(300, 920 + fonte.Height * 3, 540, fonte.Height));

            //Commentaires
            g.DrawString("COMMENTAIRE/COMMENT :", fonte, bb, new Rectangle(30, 920 + fonte.Height * 4, 540, fonte.Height));
            g.DrawString(commande.Commentaire, fonte, bb, new Rectangle(30, 920 + fonte.Height * 5, 480, fonte.Height * 3));
        }

        #endregion

        #region Transfert

        /// <summary>
        /// Draws the transfer receipt header: the departure and destination branch names in upper
        /// case, then two-row column headings at y = 270, French above English. Row spacing uses
        /// the 10-point font height although the headings are drawn in 9 point.
        /// </summary>
        private void EnteteReceptionTransfert(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font fonte = new Font("Segoe UI", 10);
            Font fonteCode = new Font("Segoe UI", 9);
            SolidBrush bb = new SolidBrush(Color.Black);

            //Départ
            g.DrawString("DÉPART/DEPARTURE :", fonte, bb, new Rectangle(30, 155, 240, fonte.Height));
            // The departure branch name is looked up from the transfer's departure branch id.
            g.DrawString(Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(transfert.IdSuccursaleDepart).ToUpper(), fonte, bb, new Rectangle(50, 160 + fonte.Height, 400, fonte.Height));

            //Destination
            g.DrawString("DESTINATION :", fonte, bb, new Rectangle(420, 155, 240, fonte.Height));
            // The destination is looked up through the transfer id.
            g.DrawString(Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetSuccursaleDestination(transfert.IdTransfert).ToUpper(), fonte, bb, new Rectangle(440, 160 + fonte.Height, 400, fonte.Height));

            //Code
            g.DrawString("CODE", fonteCode, bb, new Rectangle(30, 270, 60, fonte.Height));
            g.DrawString("DESCRIPTION", fonteCode, bb, new Rectangle(30, 270 + fonte.Height, 100, fonte.Height));

            //No. de stock
            g.DrawString("NO. DE STOCK", fonteCode, bb, new Rectangle(170, 270, 120, fonte.Height));
            g.DrawString("STOCK NUMBER", fonteCode, bb, new Rectangle(170, 270 + fonte.Height, 120, fonte.Height));

            //Quantité
            g.DrawString("UM", fonteCode, bb, new Rectangle(300, 270, 35, fonte.Height));
            g.DrawString("MU", fonteCode, bb, new Rectangle(300, 270 + fonte.Height, 35, fonte.Height));

            //Transféré
            g.DrawString("TRANSFÉRÉ", fonteCode, bb, new Rectangle(340, 270, 100, fonte.Height));
            g.DrawString("TRANSFERRED", fonteCode, bb, new Rectangle(340, 270 + fonte.Height, 100, fonte.Height));

            //Price
            g.DrawString("PRIX", fonteCode, bb, new Rectangle(670, 270, 60, fonte.Height));
            g.DrawString("PRICE", fonteCode, bb, new Rectangle(670, 270 + fonte.Height, 80, fonte.Height));

            //Montant
            g.DrawString("MONTANT", fonteCode, bb, new Rectangle(730, 270, 120, fonte.Height));
            g.DrawString("AMOUNT", fonteCode, bb, new Rectangle(730, 270 + fonte.Height, 120, fonte.Height));

            //Reçu
            g.DrawString("TOTAL REÇU", fonteCode, bb, new Rectangle(515, 270, 90, fonte.Height));
            g.DrawString("TOTAL REC.", fonteCode, bb, new Rectangle(515, 270 + fonte.Height, 100, fonte.Height));

            //À venir
            g.DrawString("À VENIR", fonteCode, bb, new Rectangle(600, 270, 120, fonte.Height));
            g.DrawString("TO COME", fonteCode, bb, new Rectangle(600, 270 + fonte.Height, 120, fonte.Height));

            //Reçu
            g.DrawString("REÇU", fonteCode, bb, new Rectangle(440, 270, 100, fonte.Height));
            g.DrawString("RECEIVED", fonteCode, bb, new Rectangle(440, 270 + fonte.Height, 100, fonte.Height));
        }

        #endregion


    }
}
