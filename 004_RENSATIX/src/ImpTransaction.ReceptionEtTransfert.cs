/*
 * Draws the detail lines of printed receiving reports for supplier orders and for stock transfers,
 * plus two footers: one for a transfer slip and one with totals for an order receipt. Everything
 * is drawn with GDI+ at fixed page coordinates. Each detail-list method is called once per page
 * with a ref counter that holds the index of the next detail line, so a later page resumes where
 * the previous one stopped. Each of these methods starts at y=310, draws lines until a page break
 * is due or the list runs out, and signals continuation through ev.HasMorePages. Both footers read
 * the order or transfer from the class members commande and transfert.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class ImpTransaction : PrintDocument
    {
        /// <summary>
        /// Prints one page of order detail lines, starting at index compteur. Each line uses a
        /// header row at vPosition, then the description on the row below, then one grey row per
        /// recorded reception, then a blank separator row. The caller keeps compteur between
        /// PrintPage calls.
        /// </summary>
        void LstDetailReception(PrintPageEventArgs ev, List<DetailCommande> lstDComm, ref int compteur)
        {
            // The detail area starts below the page header at y=310 and resets to that value on
            // every page.
            int vPosition = 310;
            var g = ev.Graphics;
            var fDetail = new Font("Segoe UI", 9);
            var bDefault = new SolidBrush(Color.Black);
            var bGris = new SolidBrush(Color.LightGray);
            var sFormat = new StringFormat();
            // Far alignment right-justifies the quantity and money columns inside their
            // rectangles.
            sFormat.Alignment = StringAlignment.Far;

            // The loop ends either through the return after the footer or when a page break sets
            // HasMorePages to true.
            while (!ev.HasMorePages)
            {
                // Once every line has been printed, the totals footer goes on this page and
                // printing stops.
                if (compteur > lstDComm.Count - 1)
                {
                    PiedDePageReception(ev, lstDComm);
                    ev.HasMorePages = false;
                    return;
                }

                var vDetail = lstDComm[compteur];
                // vCarCut is the row offset from vPosition where the reception rows will start; 2
                // means the description fits on the single row below the header.
                int vCarCut = 2;
                var rect = new Rectangle(30, vPosition + fDetail.Height, 400, fDetail.Height);
                string vNomProduit;
                // Index 1 of the returned description pair is used for English and index 0
                // otherwise.
                if (Langue.IsAnglais()) vNomProduit = Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(vDetail.idProduit)[1];
                else vNomProduit = Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(vDetail.idProduit)[0];

                // A line linked to a billing detail (SequenceBv > 0) prints that detail's
                // description instead, when the lookup finds it.
                if (vDetail.SequenceBv > 0)
                {
                    var vDetailT = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(vDetail.SequenceBv);
                    if (vDetailT != null) vNomProduit = vDetailT.Description;
                }

                var testSizeF = g.MeasureString(vNomProduit, fDetail);
                // The description box grows by one row for each 400 px of overflow. For example, a
                // 900 px name gives a height of 2 rows (500 px left), then 3 rows (100 px left),
                // and ends with vCarCut 4, so the receptions start on row 4.
                while (testSizeF.Width > rect.Width)
                {
                    rect.Height = fDetail.Height * vCarCut;
                    testSizeF.Width -= 400;
                    vCarCut++;
                }
                var noItem = Stock.GetStockNumeroParId(vDetail.idStock);
                // The stock number column stays empty when the lookup returns 0.
                if (noItem != 0) g.DrawString(noItem.ToString(), fDetail, bDefault, new Rectangle(170, vPosition, 200, fDetail.Height));
                g.DrawString(Mesure.GetCodeParId(vDetail.idUMesure), fDetail, bDefault, new Rectangle(350, vPosition, 50, fDetail.Height));
                g.DrawString(Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParId(vDetail.idProduit), fDetail, bDefault, new Rectangle(30, vPosition, 140, fDetail.Height));
                g.DrawString(vNomProduit, fDetail, bDefault, rect);
                g.DrawString(Methodes.DecimalToString(vDetail.qteCommande), fDetail, bDefault, new Rectangle(285, vPosition, 60, fDetail.Height), sFormat);
                g.DrawString(Methodes.DecimalToString(vDetail.qteRecu), fDetail, bDefault, new Rectangle(485, vPosition, 100, fDetail.Height), sFormat);
                // A line flagged as final shows FINAL instead of the remaining quantity, which is
                // ordered minus received.
                if (vDetail.ReceptionFinale) g.DrawString("FINAL", fDetail, bDefault, new Rectangle(600, vPosition, 60, fDetail.Height), sFormat);
                else g.DrawString(Methodes.DecimalToString(vDetail.qteCommande - vDetail.qteRecu), fDetail, bDefault, new Rectangle(600, vPosition, 60, fDetail.Height), sFormat);

                // vCompteur continues the row offset past the description rows and rises by one
                // for each reception row.
                var vCompteur = vCarCut;
                // Each reception of this order line gets its own shaded row with date, quantity,
                // unit cost and extended cost.
                var lstReceptions = Singleton.GetInstance.GetDatabase.GetReception.GetLstReceptionPourImpression(vDetail.idLigneCommande, Reception.TypeReception.commande);
                foreach (var recep in lstReceptions)
                {
                    g.FillRectangle(bGris, new Rectangle(21, vPosition + fDetail.Height * vCompteur, 778, fDetail.Height));
                    g.DrawString(recep.Date.ToLongDateString(), fDetail, bDefault, new Rectangle(300, vPosition + fDetail.Height * vCompteur, 180, fDetail.Height));
                    g.DrawString(Methodes.DecimalToString(recep.Quantite), fDetail, bDefault, new Rectangle(435, vPosition + fDetail.Height * vCompteur, 60, fDetail.Height), sFormat);
                    g.DrawString(recep.Cout.ToString("C"), fDetail, bDefault, new Rectangle(655, vPosition + fDetail.Height * vCompteur, 60, fDetail.Height), sFormat);
                    // Extended cost is unit cost × quantity, e.g. 2.50 × 4 = 10.00, formatted as
                    // currency for the current culture.
                    g.DrawString((Convert.ToDecimal(recep.Cout) * recep.Quantite).ToString("C"), fDetail, bDefault, new Rectangle(740, vPosition + fDetail.Height * vCompteur, 60, fDetail.Height), sFormat);
                    vCompteur++;
                }

                // Moves past the line's rows plus one blank separator row.
                vPosition += fDetail.Height * (vCompteur + 1);
                // The counter advances before the page check, so the check sees whether any lines
                // remain.
                compteur++;

                // The page breaks when fewer than six rows remain before y=900 and lines are still
                // pending; HasMorePages then ends the loop, and the next page resumes at compteur.
                // If the line just printed was the last one, no break occurs and the totals footer
                // follows on this same page.
                if (vPosition + fDetail.Height * 6 >= 900 && !(compteur > lstDComm.Count - 1))
                {
                    PiedDePageCommPartielle(ev);
                    ev.HasMorePages = true;
                }
            }
        }

        /// <summary>
        /// Uses the same paging scheme for transfer details, but each line shows at most one
        /// reception. The generic PiedDePage footer is drawn both at page breaks and at the end.
        /// </summary>
        void LstDetailReceptionTransfert(PrintPageEventArgs ev, List<Transfert.Detail> lstDtlTr, ref int compteur)
        {
            int vPosition = 310;
            var g = ev.Graphics;
            var fDetail = new Font("Segoe UI", 9);
            var bDefault = new SolidBrush(Color.Black);
            var bGris = new SolidBrush(Color.LightGray);
            var sFormat = new StringFormat();
            sFormat.Alignment = StringAlignment.Far;

            while (!ev.HasMorePages)
            {
                if (compteur > lstDtlTr.Count - 1)
                {
                    PiedDePage(ev);
                    ev.HasMorePages = false;
                    return;
                }

                var vDetail = lstDtlTr[compteur];
                // Lines without a reception are skipped: nothing is drawn and no vertical space is
                // used.
                var vRecep = Reception.GetReceptionParIdLigne(vDetail.IdDetail, Reception.TypeReception.transfert);
                if (vRecep == null) compteur++;
                else
                {
                    int vCarCut = 2;
                    var rect = new Rectangle(30, vPosition + fDetail.Height, 400, fDetail.Height);
                    string vNomProduit;
                    if (Langue.IsAnglais()) vNomProduit = Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParIdStock(vDetail.Idstock))[1];
                    else vNomProduit = Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParIdStock(vDetail.Idstock))[0];

                    // The wrap height is measured on the index 0 description, whichever language
                    // is being printed.
                    var testSizeF = g.MeasureString(Singleton.GetInstance.GetDatabase.GetProduit.GetDescProduitParId(Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParIdStock(vDetail.Idstock))[0], fDetail);
                    while (testSizeF.Width > rect.Width)
                    {
                        rect.Height = fDetail.Height * vCarCut;
                        testSizeF.Width -= 400;
                        vCarCut++;
                    }
                    var noItem = Stock.GetStockNumeroParId(vDetail.Idstock);
                    if (noItem != 0) g.DrawString(noItem.ToString(), fDetail, bDefault, new Rectangle(170, vPosition, 200, fDetail.Height));
                    // The unit comes from the product's unit, found through the stock id, not from
                    // the transfer line.
                    g.DrawString(Mesure.GetCodeParId(Singleton.GetInstance.GetDatabase.GetProduit.GetIdUniteMesureParIdProduit(Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParIdStock(vDetail.Idstock))), fDetail, bDefault, new Rectangle(300, vPosition, 50, fDetail.Height));
                    g.DrawString(Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParId(Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParIdStock(vDetail.Idstock)), fDetail, bDefault, new Rectangle(30, vPosition, 140, fDetail.Height));
                    g.DrawString(vNomProduit, fDetail, bDefault, rect);
                    g.DrawString(Methodes.DecimalToString(Convert.ToDecimal(vDetail.QteTransfere)), fDetail, bDefault, new Rectangle(370, vPosition, 60, fDetail.Height), sFormat);
                    g.DrawString(Methodes.DecimalToString(Convert.ToDecimal(vDetail.QteRecue)), fDetail, bDefault, new Rectangle(495, vPosition, 100, fDetail.Height), sFormat);
                    // The remaining quantity is transferred minus received; this list has no FINAL
                    // marker.
                    g.DrawString(Methodes.DecimalToString(Convert.ToDecimal(vDetail.QteTransfere - vDetail.QteRecue)), fDetail, bDefault, new Rectangle(600, vPosition, 60, fDetail.Height), sFormat);

                    decimal ttl_ = 0;
                    var vCompteur = vCarCut;
                    // The quantity is fetched separately by reception id, and the extended cost
                    // uses it with the reception's unit cost.
                    var vQte = Reception.GetQuantiteParIdReception(vRecep.IdReception);
                    ttl_ += vQte * Convert.ToDecimal(vRecep.Cout);

                    g.FillRectangle(bGris, new Rectangle(21, vPosition + fDetail.Height * vCompteur, 778, fDetail.Height));
                    g.DrawString(vRecep.Date.ToLongDateString(), fDetail, bDefault, new Rectangle(300, vPosition + fDetail.Height * vCompteur, 180, fDetail.Height));
                    g.DrawString(Methodes.DecimalToString(vQte), fDetail, bDefault, new Rectangle(445, vPosition + fDetail.Height * vCompteur, 60, fDetail.Height), sFormat);
                    g.DrawString(vRecep.Cout.ToString("C"), fDetail, bDefault, new Rectangle(650, vPosition + fDetail.Height * vCompteur, 60, fDetail.Height), sFormat);
                    g.DrawString((Convert.ToDecimal(vRecep.Cout) * vQte).ToString("C"), fDetail, bDefault, new Rectangle(740, vPosition + fDetail.Height * vCompteur, 60, fDetail.Height), sFormat);
                    vCompteur++;

                    // No blank separator row is added here, unlike the order list, so the next
                    // line follows the reception row directly.
                    vPosition += fDetail.Height * vCompteur;
                    compteur++;

                    // Uses the same six-row threshold before y=900; at a break the generic footer
                    // is drawn before HasMorePages ends the page.
                    if (vPosition + fDetail.Height * 6 >= 900 && !(compteur > lstDtlTr.Count - 1))
                    {
                        PiedDePage(ev);
                        ev.HasMorePages = true;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the transfer slip footer from the transfert member: a carrier signature line, the
        /// delivery mode, the carrier name, a comment and a completion line. The signature and
        /// completion labels follow the language setting.
        /// </summary>
        void PiedDePageBonDeTransfert(PrintPageEventArgs ev)
        {
            var g = ev.Graphics;
            var bDefault = new SolidBrush(Color.Black);
            var fDetail = new Font("Segoe UI", 9);
            var fDetail7 = new Font("Segoe UI", 7, FontStyle.Italic);

            g.DrawString("____________________________________________", fDetail, bDefault, new Rectangle(490, 915, 500, fDetail.Height));
            if (Langue.IsAnglais()) g.DrawString("CARRIER SIGNATURE", fDetail7, bDefault, new Rectangle(500, 930, 200, fDetail.Height));
            else g.DrawString("SIGNATURE TRANSPORTEUR", fDetail7, bDefault, new Rectangle(500, 930, 200, fDetail.Height));

            // The delivery mode is matched by id in the cached list, and nothing is printed when
            // there is no match. The prefix stays in French; only the mode name follows the
            // language.
            var vModeLivraison = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == transfert.IdModeLivraison);
            if (vModeLivraison != null)
            {
                if (Langue.IsAnglais()) g.DrawString("MODE LIVRAISON : " + vModeLivraison.Anglais.ToUpper(), fDetail, bDefault, new Rectangle(30, 915, 500, fDetail.Height));
                else g.DrawString("MODE LIVRAISON : " + vModeLivraison.Francais.ToUpper(), fDetail, bDefault, new Rectangle(30, 915, 500, fDetail.Height));
            }

            // The carrier is printed only for a positive supplier id. Its display name is used
            // unless that is blank or whitespace, in which case the plain name is used.
            if (transfert.IdFournisseurService > 0) { 
                var vService = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(transfert.IdFournisseurService, false);
                g.DrawString("TRANSPORTEUR/CARRIER : " + (!string.IsNullOrWhiteSpace(vService.NomAffichage) ? vService.NomAffichage: vService.Nom), fDetail, bDefault, new Rectangle(30, 917 + fDetail.Height, 500, fDetail.Height));
            } 

            g.DrawString("COMMENTAIRE / COMMENT : ", fDetail, bDefault, new Rectangle(30, 919 + fDetail.Height * 2, 200, fDetail.Height));
            // The comment box is three rows tall starting at row 3, so text beyond it is clipped
            // by the layout rectangle.
            g.DrawString(transfert.Commentaire, fDetail, bDefault, new Rectangle(30, 919 + fDetail.Height * 3, 700, fDetail.Height * 3));
            if (!Langue.IsAnglais())
            {
                // The completion line sits at row 7, below the comment box.
                g.DrawString("TRANS. COMPLÉTÉ LE : ____________________________________________", fDetail, bDefault, new Rectangle(30, 915 + fDetail.Height * 7, 540, fDetail.Height));
                g.DrawString("PAR : ____________________________________________", fDetail, bDefault, new Rectangle(450, 915 + fDetail.Height * 7, 340, fDetail.Height));
            }
            else
            {
                g.DrawString("TRANS. COMPLETED ON : ____________________________________________", fDetail, bDefault, new Rectangle(30, 915 + fDetail.Height * 7, 540, fDetail.Height));
                g.DrawString("BY : ____________________________________________", fDetail, bDefault, new Rectangle(450, 915 + fDetail.Height * 7, 340, fDetail.Height));
            }             
        }

        /// <summary>
        /// Draws the receiving footer. A vertical rule at x=540 separates a left block (reference,
        /// sales rep, attendant, comment) from a right block of totals computed from the order's
        /// receptions.
        /// </summary>
        void PiedDePageReception(PrintPageEventArgs ev, List<DetailCommande> lstDComm)
        {
            var g = ev.Graphics;
            var bDefault = new SolidBrush(Color.Black);
            var fDetail = new Font("Segoe UI", 9);
            var fDetailBold = new Font("Segoe UI", 9, FontStyle.Bold);
            var p = new Pen(Color.Black);
            g.DrawLine(p, 540, 900, 540, 1020);

            g.DrawString("RÉF./REF : ", fDetail, bDefault, new Rectangle(30, 915, 540, fDetail.Height));
            g.DrawString(commande.ReferenceFournisseur, fDetail, bDefault, new Rectangle(240, 915, 540, fDetail.Height));

            Transaction vFacture = null;
            // The sales rep is looked up only when the order number contains a dash: the invoice
            // is found by the internal reference, and its seller id gives the user. Otherwise the
            // label prints with no name.
            if (commande.NoCommande.Contains("-")) vFacture = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(commande.ReferenceRensatix);
            Usager vVendeur = null;
            if (vFacture != null) vVendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(vFacture.IdUsagerVendeur);
            g.DrawString("VENDEUR/SALES REP. : ", fDetail, bDefault, new Rectangle(30, 915 + fDetail.Height, 540, fDetail.Height));
            if (vVendeur != null) g.DrawString(vVendeur.Prenom + " " + vVendeur.Nom, fDetail, bDefault, new Rectangle(240, 915 + fDetail.Height, 540, fDetail.Height));

            g.DrawString("PRÉPOSÉ/ATTENDANT : ", fDetail, bDefault, new Rectangle(30, 915 + fDetail.Height * 2, 540, fDetail.Height));
            g.DrawString(commande.NomPrepose, fDetail, bDefault, new Rectangle(240, 915 + fDetail.Height * 2, 540, fDetail.Height));

            g.DrawString("COMMENTAIRE/COMMENT :", fDetail, bDefault, new Rectangle(30, 915 + fDetail.Height * 3, 540, fDetail.Height));
            g.DrawString(commande.Commentaire, fDetail, bDefault, new Rectangle(30, 920 + fDetail.Height * 4, 480, 300));

            decimal vST = 0, vTransport = 0;
            decimal vFrais = Convert.ToDecimal(commande.FraisFixe);

            // The subtotal sums cost × quantity over every reception recorded under this order
            // number, not just the lines passed in.
            var lstReceptions = Reception.GetReceptionParNumero(commande.NoCommande, Reception.TypeReception.commande);
            foreach (var recep in lstReceptions)
            {
                var vQte = Reception.GetQuantiteParIdReception(recep.IdReception);                               
                vST += Convert.ToDecimal(recep.Cout) * vQte;
                // The per-unit transport fee comes from the first detail with the same stock id
                // and is multiplied by the received quantity; for example, a fee of 1.50 on 10
                // units adds 15.00.
                var detail = lstDComm.Find(d => d.idStock == recep.IdStock);
                 if (detail != null && detail.fraisTransport > 0) vTransport += Convert.ToDecimal(detail.fraisTransport) * vQte;
            }


            var noTps = string.Empty;
            var noTvp = string.Empty;
            decimal txTps = 0, txTvp = 0;
            // The tax group comes from the supplier. If it is missing or empty, the code uses the
            // payable type's default group when accounting is not acomba and the supplier exists,
            // and the global default group otherwise.
            var vFrn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(commande.Fournisseur);
            RENSATIX.Comptabilite.Taxe.Groupe vGrp = null;
            if (vFrn != null && vFrn.IdTaxeGroupe.HasValue) vGrp = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(vFrn.IdTaxeGroupe.Value);

            if (vGrp == null || vGrp.LstTaxes.Count <= 0)
            {
                var vParam = new Parametre();
                if (vParam.GestionDeLaComptabilite != Parametre.GestionComptabilite.acomba && vFrn != null)
                {
                    var vTyp = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(vFrn.IdPayable);
                    vGrp = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(vTyp.IdGroupeTaxeDefaut);
                }
                else vGrp = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Singleton.GetInstance.Parametre.NoGroupeTaxeDefaut);
            }
            // One tax fills only the TPS slot; two taxes fill TPS and then TVP in list order. Any
            // other count leaves both rates at 0.
            if (vGrp.LstTaxes.Count == 1)
            {
                noTps = vGrp.LstTaxes[0].Numero;
                txTps = vGrp.LstTaxes[0].Taux;
                noTvp = string.Empty;
                txTvp = 0;
            }
            else if (vGrp.LstTaxes.Count == 2)
            {
                noTps = vGrp.LstTaxes[0].Numero;
                txTps = vGrp.LstTaxes[0].Taux;
                noTvp = vGrp.LstTaxes[1].Numero;
                txTvp = vGrp.LstTaxes[1].Taux;
            }

            // When the first tax has Ordre 2, the rates are exchanged; with a single tax, this
            // moves its rate to TVP and leaves TPS at 0. The Numero values are not printed below.
            if (vGrp.LstTaxes.Count > 0 && vGrp.LstTaxes[0].Ordre == 2)
            {
                var noTpsTemp = noTps;
                var txTpsTemp = txTps;
                txTps = txTvp;
                txTps = txTvp;
                noTvp = noTpsTemp;
                txTvp = txTpsTemp;
            }

            // Each rate multiplies the subtotal plus the fixed fee only; transport is printed but
            // is neither taxed nor added to the total. For example, a subtotal of 100, a fee of 10
            // and a rate of 0.05 give 5.50.
            var vTps = (vST + vFrais) * txTps;
            var vTvp = (vST + vFrais) * txTvp;            

            int GestArgentComp = 0;
            g.DrawString("SOUS-TOTAL/SUB TOTAL :", fDetail, bDefault, new Rectangle(550, 915, 300, fDetail.Height));
            var info = g.MeasureString(vST.ToString("C"), fDetail);
            // Right-aligns the amounts: the offset is 110 minus the text width, so text starting
            // at 690 + offset ends near x=800. A 60 px amount starts at 740.
            GestArgentComp = Convert.ToInt32(110 - info.Width);
            g.DrawString(vST.ToString("C"), fDetail, bDefault, new Rectangle(690 + GestArgentComp, 915, 200, fDetail.Height));

            g.DrawString("FRAIS/FEE :", fDetail, bDefault, new Rectangle(550, 915 + fDetail.Height, 220, fDetail.Height));
            info = g.MeasureString(vFrais.ToString("C"), fDetail);
            GestArgentComp = 110 - Convert.ToInt32(info.Width);
            g.DrawString(vFrais.ToString("C"), fDetail, bDefault, new Rectangle(690 + GestArgentComp, 915 + fDetail.Height, 200, fDetail.Height));

            g.DrawString("TRANSPORT :", fDetail, bDefault, new Rectangle(550, 915 + fDetail.Height * 2, 220, fDetail.Height));
            info = g.MeasureString(vTransport.ToString("C"), fDetail);
            GestArgentComp = 110 - Convert.ToInt32(info.Width);
            g.DrawString(vTransport.ToString("C"), fDetail, bDefault, new Rectangle(690 + GestArgentComp, 915 + fDetail.Height * 2, 200, fDetail.Height));

            g.DrawString("TPS/GST :", fDetail, bDefault, new Rectangle(550, 915 + fDetail.Height * 3, 220, fDetail.Height));
            info = g.MeasureString(vTps.ToString("C"), fDetail);
            GestArgentComp = 110 - Convert.ToInt32(info.Width);
            g.DrawString(vTps.ToString("C"), fDetail, bDefault, new Rectangle(690 + GestArgentComp, 915 + fDetail.Height * 3, 200, fDetail.Height));

            g.DrawString("TVP/PST :", fDetail, bDefault, new Rectangle(550, 915 + fDetail.Height * 4, 220, fDetail.Height));
            info = g.MeasureString(vTvp.ToString("C"), fDetail);
            GestArgentComp = 110 - Convert.ToInt32(info.Width);
            g.DrawString(vTvp.ToString("C"), fDetail, bDefault, new Rectangle(690 + GestArgentComp, 915 + fDetail.Height * 4, 200, fDetail.Height));


            // The total is subtotal + fee + both taxes, drawn in bold on row 6, which leaves row 5
            // blank.
            var vTotal = vST + vFrais + vTps + vTvp;
            g.DrawString("TOTAL :", fDetailBold, bDefault, new Rectangle(550, 915 + fDetail.Height * 6, 220, fDetail.Height));
            info = g.MeasureString(vTotal.ToString("C"), fDetailBold);
            GestArgentComp = 110 - Convert.ToInt32(info.Width);
            g.DrawString(vTotal.ToString("C"), fDetailBold, bDefault, new Rectangle(690 + GestArgentComp, 915 + fDetail.Height * 6, 200, fDetail.Height));

        }
    }
}
