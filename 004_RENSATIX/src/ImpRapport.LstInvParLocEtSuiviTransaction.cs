using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using static RENSATIX.frmRapportInventaire;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
#if false // déjà déclaré dans ImpRapport.cs
        private List<Inventaire> lstInventaire;

        private int compteur;
        public int basDePage;

        private int invLocation;
        private bool ExclureCoutants;
        private bool ToutesSuccursales;
#endif

        /// <summary>
        /// Prints inventory rows from where the previous page stopped; compteur and invLocation are
        /// fields, so they survive across PrintPage calls and hold the position. Each location
        /// starts with a title, and the previous location's totals are printed before the next
        /// title.
        /// </summary>
        private void DetailLstInvParLoc(PrintPageEventArgs ev)
        {
            var g = ev.Graphics;
            var DetailFont = new Font("Times New Roman", 8);
            var TitreFont = new Font("Times New Roman", 13, FontStyle.Bold);
            var TitreSousTotalFont = new Font("Times New Roman", 9, FontStyle.Bold);
            var BrushNoir = new SolidBrush(Color.Black);
            var BrushGray = new SolidBrush(Color.LightGray);
            var PenNoir = new Pen(Color.Black);

            var stringFormatDroite = new StringFormat();
            stringFormatDroite.Alignment = StringAlignment.Far;

            int y = 150;

            // HasMorePages starts false on every page and is set to true only by the
            // bottom-of-page test, so this loop draws rows until the page is full or the list
            // ends.
            while (!ev.HasMorePages)
            {
                // Break rather than return, so the grand-total block after the loop still runs on
                // the page where the list ends.
                if (!(compteur < lstInventaire.Count)) break;

                var inv = lstInventaire[compteur];

                // A new location is detected only when IdLoc differs from the previous row's, so
                // rows of one location must be next to each other in lstInventaire, or its title
                // and total will appear more than once.
                if (invLocation != inv.IdLoc)
                {
                    // Zero means no location has been printed yet, so no total is owed before the
                    // first title. This relies on no real location having IdLoc 0.
                    if (invLocation != 0)
                    {
                        g.DrawString("TOTAL " + Localisation.GetLocalisationNomParId(invLocation) + ": ", TitreSousTotalFont, BrushNoir, new Rectangle(15, y, 140, TitreSousTotalFont.Height));

                        // The totals sum every row of the location in the whole list, not only the
                        // rows printed on this page, so they stay right when a location is split
                        // across pages. Each total scans the full list, so the cost grows with
                        // list size times the number of locations.
                        g.DrawString(string.Format("{0:f2}", lstInventaire.Where(t => t.IdLoc == invLocation).Sum(x => x.Quantite)), TitreSousTotalFont, BrushNoir, new Rectangle(570, y, 70, TitreSousTotalFont.Height), stringFormatDroite);
                        // The cost column is left out here and on each row when ExclureCoutants is
                        // set; quantity and price totals are always printed.
                        if (!ExclureCoutants) g.DrawString(lstInventaire.Where(t => t.IdLoc == invLocation).Sum(x => x.Quantite * x.CoutAchat).ToString("C2"), TitreSousTotalFont, BrushNoir, new Rectangle(815, y, 100, TitreSousTotalFont.Height), stringFormatDroite);
                        g.DrawString(lstInventaire.Where(t => t.IdLoc == invLocation).Sum(x => x.Quantite * x.Prix).ToString("C2"), TitreSousTotalFont, BrushNoir, new Rectangle(925, y, 120, TitreSousTotalFont.Height), stringFormatDroite);

                        // Two detail-line heights of space after a total, the same gap used after
                        // a title.
                        y += DetailFont.Height * 2;
                    }

                    // With ToutesSuccursales the branch name is looked up from the location's
                    // branch id and added after the location name.
                    if (ToutesSuccursales) g.DrawString(Localisation.GetLocalisationNomParId(inv.IdLoc) + " - " + Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdSuccursaleParIdLoc(inv.IdLoc), null, null), TitreFont, BrushNoir, new Rectangle(15, y, 500, TitreFont.Height));
                    else g.DrawString(Localisation.GetLocalisationNomParId(inv.IdLoc), TitreFont, BrushNoir, new Rectangle(15, y, 500, TitreFont.Height));

                    y += DetailFont.Height * 2;

                    // Recorded after the title is drawn, so the next row of the same location
                    // skips the title.
                    invLocation = inv.IdLoc;
                }

                // Odd row indexes get a gray band. The index is global, not per page, so the
                // banding continues across pages.
                if (compteur % 2 > 0)
                {
                    // Background gris
                    g.FillRectangle(BrushGray, new Rectangle(15, y, ev.PageBounds.Width - 65, DetailFont.Height));
                }

                g.DrawString(inv.NumeroProduit, DetailFont, BrushNoir, new Rectangle(15, y, 150, DetailFont.Height));
                // English descriptions get a 245-wide box and French ones 265.
                if (Langue.IsAnglais())
                    g.DrawString(inv.DescriptionAnProduit, DetailFont, BrushNoir, new Rectangle(155, y, 245, DetailFont.Height));
                else
                    g.DrawString(inv.DescriptionFrProduit, DetailFont, BrushNoir, new Rectangle(155, y, 265, DetailFont.Height));

                if (Langue.IsAnglais())
                    g.DrawString(inv.DescriptionAnCategorie, DetailFont, BrushNoir, new Rectangle(430, y, 140, DetailFont.Height));
                else
                    g.DrawString(inv.DescriptionFrCategorie, DetailFont, BrushNoir, new Rectangle(430, y, 140, DetailFont.Height));

                g.DrawString(Methodes.DecimalToString(inv.Quantite), DetailFont, BrushNoir, new Rectangle(570, y, 70, DetailFont.Height), stringFormatDroite);
                g.DrawString(inv.UniteMesure, DetailFont, BrushNoir, new Rectangle(640, y, 45, DetailFont.Height), stringFormatDroite);
                g.DrawString(inv.Fournisseur, DetailFont, BrushNoir, new Rectangle(715, y, 120, DetailFont.Height));
                if (!ExclureCoutants) g.DrawString((inv.Quantite * inv.CoutAchat).ToString("C2"), DetailFont, BrushNoir, new Rectangle(815, y, 100, DetailFont.Height), stringFormatDroite);
                g.DrawString((inv.Quantite * inv.Prix).ToString("C2"), DetailFont, BrushNoir, new Rectangle(925, y, 120, DetailFont.Height), stringFormatDroite);

                // Advance before the page-full test so the next page starts at the following row.
                compteur++;
                y += DetailFont.Height;

                // Stops 25 units above basDePage to leave room for a total line. If a location
                // title is due on the next row, it is drawn first on the next page; a total of the
                // location just ended is printed there too, before that title.
                if (y >= basDePage - 25)
                {
                    if (compteur < lstInventaire.Count) ev.HasMorePages = true;
                }
            }

            // TOTAL 

            if (!(compteur < lstInventaire.Count))
            {
                g.DrawString("TOTAL " + Localisation.GetLocalisationNomParId(invLocation) + ": ", TitreSousTotalFont, BrushNoir, new Rectangle(15, y, 140, TitreSousTotalFont.Height));

                g.DrawString(string.Format("{0:f2}", lstInventaire.Where(t => t.IdLoc == invLocation).Sum(x => x.Quantite)), TitreSousTotalFont, BrushNoir, new Rectangle(570, y, 70, TitreSousTotalFont.Height), stringFormatDroite);
                if (!ExclureCoutants) g.DrawString(lstInventaire.Where(t => t.IdLoc == invLocation).Sum(x => x.Quantite * x.CoutAchat).ToString("C2"), TitreSousTotalFont, BrushNoir, new Rectangle(815, y, 100, TitreSousTotalFont.Height), stringFormatDroite);
                g.DrawString(lstInventaire.Where(t => t.IdLoc == invLocation).Sum(x => x.Quantite * x.Prix).ToString("C2"), TitreSousTotalFont, BrushNoir, new Rectangle(925, y, 120, TitreSousTotalFont.Height), stringFormatDroite);
            }
        }

#if false // déjà déclaré dans ImpRapport.cs
        public List<SuiviTransaction.Entete> LstSuiviTransac;
        public List<SuiviTransaction.Detail> LstSuiviTransacDtl;
        public string Reference;
#endif

        /// <summary>
        /// Draws the bilingual column headings for the transaction header trail; the x positions
        /// here must match the ones used in DetailLstSuiviTransaction.
        /// </summary>
        private void EnteteSuiviTransaction(PrintPageEventArgs ev)
        {
            var g = ev.Graphics;
            var DetailFont = new Font("Times New Roman", 8);
            var BrushNoir = new SolidBrush(Color.Black);
            var stringFormatDroite = new StringFormat();
            stringFormatDroite.Alignment = StringAlignment.Far;

            // Right-aligned in a box that ends 55 units from the page's right edge.
            g.DrawString("RÉFÉRENCE/REFERENCE : " + Reference, DetailFont, BrushNoir, new Rectangle(0, 52, ev.PageBounds.Width - 55, DetailFont.Height), stringFormatDroite);

            // Headings start eight detail lines down, each with a French line over an English one.
            int y = DetailFont.Height * 8 + 2;
            g.DrawString("DATE/HEURE", DetailFont, BrushNoir, new Rectangle(10, y, 80, DetailFont.Height));
            g.DrawString("DATE/HOUR", DetailFont, BrushNoir, new Rectangle(10, y + DetailFont.Height, 80, DetailFont.Height));
            g.DrawString("CLIENT", DetailFont, BrushNoir, new Rectangle(110, y, 100, DetailFont.Height));
            g.DrawString("CUSTOMER", DetailFont, BrushNoir, new Rectangle(110, y + DetailFont.Height, 100, DetailFont.Height));
            g.DrawString("VENDEUR", DetailFont, BrushNoir, new Rectangle(220, y, 100, DetailFont.Height));
            g.DrawString("SALEPERSON", DetailFont, BrushNoir, new Rectangle(220, y + DetailFont.Height, 100, DetailFont.Height));
            g.DrawString("FACTURE", DetailFont, BrushNoir, new Rectangle(320, y, 100, DetailFont.Height));
            g.DrawString("INVOICE", DetailFont, BrushNoir, new Rectangle(320, y + DetailFont.Height, 100, DetailFont.Height));
            g.DrawString("PAIEMENT", DetailFont, BrushNoir, new Rectangle(390, y, 100, DetailFont.Height));
            g.DrawString("PAYMENT", DetailFont, BrushNoir, new Rectangle(390, y + DetailFont.Height, 100, DetailFont.Height));
            g.DrawString("ACTION POSÉE", DetailFont, BrushNoir, new Rectangle(470, y, 200, DetailFont.Height));
            g.DrawString("PERFORMED ACTION", DetailFont, BrushNoir, new Rectangle(470, y + DetailFont.Height, 200, DetailFont.Height));
            g.DrawString("SOUS-TOTAL", DetailFont, BrushNoir, new Rectangle(700, y, 100, DetailFont.Height));
            g.DrawString("SUB-TOTAL", DetailFont, BrushNoir, new Rectangle(700, y + DetailFont.Height, 100, DetailFont.Height));
            g.DrawString("TOTAL PAYÉ", DetailFont, BrushNoir, new Rectangle(790, y, 100, DetailFont.Height));
            g.DrawString("TOTAL PAID", DetailFont, BrushNoir, new Rectangle(790, y + DetailFont.Height, 100, DetailFont.Height));
            g.DrawString("STATUT", DetailFont, BrushNoir, new Rectangle(880, y, 100, DetailFont.Height));
            g.DrawString("STATUS", DetailFont, BrushNoir, new Rectangle(880, y + DetailFont.Height, 100, DetailFont.Height));
            g.DrawString("USAGER", DetailFont, BrushNoir, new Rectangle(960, y, 100, DetailFont.Height));
            g.DrawString("USER", DetailFont, BrushNoir, new Rectangle(960, y + DetailFont.Height, 100, DetailFont.Height));
            g.DrawString("S", DetailFont, BrushNoir, new Rectangle(1045, y, 100, DetailFont.Height));
            g.DrawString("B", DetailFont, BrushNoir, new Rectangle(1045, y + DetailFont.Height, 100, DetailFont.Height));
        }

        /// <summary>
        /// Column headings for the line-detail trail, matching the x positions in
        /// DetailLstSuiviTransactionDtl.
        /// </summary>
        private void EnteteSuiviTransactionDtl(PrintPageEventArgs ev)
        {
            var g = ev.Graphics;
            var DetailFont = new Font("Times New Roman", 8);
            var BrushNoir = new SolidBrush(Color.Black);
            var stringFormatDroite = new StringFormat();
            stringFormatDroite.Alignment = StringAlignment.Far;

            g.DrawString("RÉFÉRENCE/REFERENCE : " + Reference, DetailFont, BrushNoir, new Rectangle(0, 52, ev.PageBounds.Width - 55, DetailFont.Height), stringFormatDroite);

            int y = DetailFont.Height * 8 + 2;
            g.DrawString("DATE/HEURE", DetailFont, BrushNoir, new Rectangle(10, y, 80, DetailFont.Height));
            g.DrawString("DATE/HOUR", DetailFont, BrushNoir, new Rectangle(10, y + DetailFont.Height, 80, DetailFont.Height));
            g.DrawString("LIGNE", DetailFont, BrushNoir, new Rectangle(110, y, 100, DetailFont.Height));
            g.DrawString("LINE", DetailFont, BrushNoir, new Rectangle(110, y + DetailFont.Height, 100, DetailFont.Height));
            g.DrawString("PROD.STOCK", DetailFont, BrushNoir, new Rectangle(160, y, 100, DetailFont.Height));
            g.DrawString("PROD./STOCK", DetailFont, BrushNoir, new Rectangle(160, y + DetailFont.Height, 100, DetailFont.Height));
            g.DrawString("MODIFIÉ", DetailFont, BrushNoir, new Rectangle(300, y, 100, DetailFont.Height));
            g.DrawString("MODIFIED", DetailFont, BrushNoir, new Rectangle(300, y + DetailFont.Height, 100, DetailFont.Height));
            g.DrawString("QTÉ COMM./EXP./RÉS.", DetailFont, BrushNoir, new Rectangle(370, y, 200, DetailFont.Height));
            g.DrawString("QTY ORD./DEL./RES.", DetailFont, BrushNoir, new Rectangle(370, y + DetailFont.Height, 200, DetailFont.Height));
            g.DrawString("COÛT", DetailFont, BrushNoir, new Rectangle(530, y, 200, DetailFont.Height));
            g.DrawString("COST", DetailFont, BrushNoir, new Rectangle(530, y + DetailFont.Height, 200, DetailFont.Height));
            g.DrawString("PRIX", DetailFont, BrushNoir, new Rectangle(600, y, 200, DetailFont.Height));
            g.DrawString("PRICE", DetailFont, BrushNoir, new Rectangle(600, y + DetailFont.Height, 200, DetailFont.Height));
            g.DrawString("ESC.", DetailFont, BrushNoir, new Rectangle(655, y, 200, DetailFont.Height));
            g.DrawString("DIS.", DetailFont, BrushNoir, new Rectangle(655, y + DetailFont.Height, 200, DetailFont.Height));
            g.DrawString("TOTAL", DetailFont, BrushNoir, new Rectangle(710, y, 100, DetailFont.Height));
            g.DrawString("ACTION POSÉE", DetailFont, BrushNoir, new Rectangle(770, y, 200, DetailFont.Height));
            g.DrawString("PERFORMED ACTION", DetailFont, BrushNoir, new Rectangle(770, y + DetailFont.Height, 200, DetailFont.Height));
            g.DrawString("USAGER", DetailFont, BrushNoir, new Rectangle(960, y, 100, DetailFont.Height));
            g.DrawString("USER", DetailFont, BrushNoir, new Rectangle(960, y + DetailFont.Height, 100, DetailFont.Height));
            g.DrawString("S", DetailFont, BrushNoir, new Rectangle(1045, y, 100, DetailFont.Height));
            g.DrawString("B", DetailFont, BrushNoir, new Rectangle(1045, y + DetailFont.Height, 100, DetailFont.Height));
        }

        /// <summary>
        /// Prints the line-detail trail from compteur onward. Like the inventory report, it depends
        /// on compteur being kept between pages.
        /// </summary>
        private void DetailLstSuiviTransactionDtl(PrintPageEventArgs ev)
        {
            var g = ev.Graphics;
            var DetailFont = new Font("Times New Roman", 8);
            var BrushNoir = new SolidBrush(Color.Black);
            var BrushGray = new SolidBrush(Color.LightGray);
            var stringFormatDroite = new StringFormat();
            stringFormatDroite.Alignment = StringAlignment.Far;

            int y = 150;

            while (!ev.HasMorePages)
            {
                if (!(compteur < LstSuiviTransacDtl.Count)) return;

                var suivi = LstSuiviTransacDtl[compteur];

                if (compteur % 2 > 0)
                {
                    // Background gris
                    g.FillRectangle(BrushGray, new Rectangle(15, y, ev.PageBounds.Width - 55, DetailFont.Height));
                }

                g.DrawString(suivi.Date.ToString(), DetailFont, BrushNoir, new Rectangle(10, y, 100, DetailFont.Height)); 
                g.DrawString(suivi.Ligne.ToString(), DetailFont, BrushNoir, new Rectangle(115, y, 50, DetailFont.Height)); 
                g.DrawString(suivi.ProduitStock, DetailFont, BrushNoir, new Rectangle(160, y, 140, DetailFont.Height)); 

                // The modified value is shown in a format that depends on the action: currency for
                // price, freight and cost changes, a percent for discounts, and a plain number for
                // quantity and line actions. Other actions leave it blank.
                string valeurSuivi = string.Empty;
                switch (suivi.Action)
                {
                    case SuiviTransaction.ActionPosee.changementPrix:
                    case SuiviTransaction.ActionPosee.changementFraisTransport:
                    case SuiviTransaction.ActionPosee.changementCout:
                        valeurSuivi = suivi.ValeurModifie.ToString("C");
                        break;

                    case SuiviTransaction.ActionPosee.changementEscompte:
                        // G29 drops trailing zeros, so a decimal 15.50 shows as 15.5%. The value
                        // is printed as stored, with no multiplication by 100, unlike the Escompte
                        // column.
                        valeurSuivi = suivi.ValeurModifie.ToString("G29") + "%";
                        break;

                    case SuiviTransaction.ActionPosee.changementQte:
                    case SuiviTransaction.ActionPosee.ligneDivisee:
                    case SuiviTransaction.ActionPosee.retourMarchandise:
                    case SuiviTransaction.ActionPosee.commanderNonConfirme:
                    case SuiviTransaction.ActionPosee.commanderConfirme:
                    case SuiviTransaction.ActionPosee.commandeRecu:
                    case SuiviTransaction.ActionPosee.transfertEnCours:
                    case SuiviTransaction.ActionPosee.transfertRecu:
                    case SuiviTransaction.ActionPosee.livraison:
                    case SuiviTransaction.ActionPosee.livraisonDetruite:
                    case SuiviTransaction.ActionPosee.nouvelleLigne:
                    case SuiviTransaction.ActionPosee.ligneDetruite:
                    case SuiviTransaction.ActionPosee.ligneModifiee:
                        valeurSuivi = suivi.ValeurModifie.ToString("G29");
                        break;
                    case SuiviTransaction.ActionPosee.aCommander:
                    case SuiviTransaction.ActionPosee.aTransferer:
                    default:
                        break;
                }

                g.DrawString(valeurSuivi, DetailFont, BrushNoir, new Rectangle(295, y, 65, DetailFont.Height), stringFormatDroite); 
                g.DrawString(suivi.QteComm.ToString("G29") + " / " + suivi.QteExp.ToString("G29") + " / " + suivi.QteRes.ToString("G29"), DetailFont, BrushNoir, new Rectangle(370, y, 90, DetailFont.Height), stringFormatDroite); // Commander / expédié / Réservé
                g.DrawString(suivi.UM, DetailFont, BrushNoir, new Rectangle(465, y, 25, DetailFont.Height)); 
                g.DrawString(suivi.Cout.ToString("C"), DetailFont, BrushNoir, new Rectangle(500, y, 65, DetailFont.Height), stringFormatDroite); 
                g.DrawString(suivi.PrixUnitaire.ToString("C"), DetailFont, BrushNoir, new Rectangle(575, y, 65, DetailFont.Height), stringFormatDroite); 
                // Escompte is kept as a fraction and shown times 100, so 0.15 prints 15%. It is
                // left blank when it is zero.
                if (suivi.Escompte != 0) g.DrawString((suivi.Escompte * 100).ToString("G29") + "%", DetailFont, BrushNoir, new Rectangle(655, y, 35, DetailFont.Height)); 
                // The discounted unit price is rounded to cents first, then multiplied by the
                // ordered quantity and rounded again, away from zero. For example, price 9.99 with
                // discount 0.15 gives 8.4915, rounded to 8.49; times 3 gives 25.47.
                g.DrawString(Math.Round(Convert.ToDecimal(suivi.QteComm) * (Math.Round(suivi.PrixUnitaire - (suivi.PrixUnitaire * suivi.Escompte), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero).ToString("C"), DetailFont, BrushNoir, new Rectangle(690, y, 65, DetailFont.Height), stringFormatDroite); 
                g.DrawString(suivi.ActionPoseeToString(), DetailFont, BrushNoir, new Rectangle(770, y, 190, DetailFont.Height)); 
                g.DrawString(suivi.Usager, DetailFont, BrushNoir, new Rectangle(960, y, 85, DetailFont.Height)); 
                g.DrawString(suivi.IdSuccursale.ToString(), DetailFont, BrushNoir, new Rectangle(1045, y, 10, DetailFont.Height));

                compteur++;
                y += DetailFont.Height;
                // A new page is asked for only when rows remain, so an exact fit does not print an
                // empty trailing page. A return at the top covers the case of nothing left.
                if (y >= basDePage)
                    if (compteur < LstSuiviTransacDtl.Count) ev.HasMorePages = true;
            }
        }

        /// <summary>
        /// Prints the header trail from compteur onward, using the same paging scheme as the detail
        /// trail.
        /// </summary>
        private void DetailLstSuiviTransaction(PrintPageEventArgs ev)
        {
            var g = ev.Graphics;
            var DetailFont = new Font("Times New Roman", 8);
            var BrushNoir = new SolidBrush(Color.Black);
            var BrushGray = new SolidBrush(Color.LightGray);
            var stringFormatDroite = new StringFormat();
            stringFormatDroite.Alignment = StringAlignment.Far;

            int y = 150;

            while (!ev.HasMorePages)
            {
                if (!(compteur < LstSuiviTransac.Count)) return;

                var suivi = LstSuiviTransac[compteur];

                if (compteur % 2 > 0)
                {
                    // Background gris
                    g.FillRectangle(BrushGray, new Rectangle(15, y, ev.PageBounds.Width - 55, DetailFont.Height));
                }

                g.DrawString(suivi.Date.ToString(), DetailFont, BrushNoir, new Rectangle(10, y, 100, DetailFont.Height));
                g.DrawString(suivi.Client, DetailFont, BrushNoir, new Rectangle(110, y, 110, DetailFont.Height));
                g.DrawString(suivi.Vendeur, DetailFont, BrushNoir, new Rectangle(220, y, 100, DetailFont.Height));
                g.DrawString(suivi.Facture, DetailFont, BrushNoir, new Rectangle(320, y, 70, DetailFont.Height));
                // A payment of zero is left blank instead of printing zero dollars.
                if (suivi.Paiement != 0) g.DrawString(suivi.Paiement.ToString("C"), DetailFont, BrushNoir, new Rectangle(390, y, 70, DetailFont.Height), stringFormatDroite);
                g.DrawString(suivi.ActionPoseeToString(), DetailFont, BrushNoir, new Rectangle(470, y, 230, DetailFont.Height));
                g.DrawString(suivi.SousTotal.ToString("C"), DetailFont, BrushNoir, new Rectangle(700, y, 75, DetailFont.Height), stringFormatDroite);
                g.DrawString(suivi.TotalPaye.ToString("C"), DetailFont, BrushNoir, new Rectangle(790, y, 75, DetailFont.Height), stringFormatDroite);
                g.DrawString(suivi.TypeTransacToString(), DetailFont, BrushNoir, new Rectangle(880, y, 80, DetailFont.Height));
                g.DrawString(suivi.Usager, DetailFont, BrushNoir, new Rectangle(960, y, 85, DetailFont.Height));
                g.DrawString(suivi.IdSuccursale.ToString(), DetailFont, BrushNoir, new Rectangle(1045, y, 10, DetailFont.Height));

                compteur++;
                y += DetailFont.Height;
                if (y >= basDePage)
                    if (compteur < LstSuiviTransac.Count) ev.HasMorePages = true;
            }
        }
    }
}
