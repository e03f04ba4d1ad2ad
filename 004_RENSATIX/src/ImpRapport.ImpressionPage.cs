/*
 * Prints ImpRapport's many report kinds one page at a time through the standard PrintDocument loop
 * that Print() starts. Before each page, OnQueryPageSettings adjusts the paper for the Mono
 * preview. OnPrintPage then sets up Mono scaling, draws the shared page header and footer, and
 * uses the field type to choose a section header and a detail routine. The fields formatRapport,
 * isComparatif, unJourParPage and DefaultPageSettings.Landscape narrow that choice further.
 * e.HasMorePages, as the detail step leaves it, decides whether the loop calls again and whether
 * report totals are drawn, so the detail step must come before the totals.
 */
using System.Drawing;
using System.Drawing.Printing;
using RENSATIX.VirtualMode;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;
using System.Linq.Expressions;

namespace RENSATIX
{
    public partial class ImpRapport : PrintDocument
    {
        /// <summary>
        /// Called once per printed page; the print loop keeps calling it while e.HasMorePages is
        /// true, so every Detail method must resume where the previous page stopped rather than
        /// restart.
        /// </summary>
        // Sous Mono, le Graphics de l'imprimante a une zone visible vide (0 × 0) : la page en tient lieu.
        RectangleF ZoneVisible(Graphics g) => System.Type.GetType("Mono.Runtime") != null ? (RectangleF)DefaultPageSettings.Bounds : g.VisibleClipBounds;

        // Sous Mono, l'aperçu fait ses pages du format du papier sans tenir compte de l'orientation : une page à l'italienne
        // lui est donnée sur un papier aux côtés inversés, en portrait, de sorte que sa page ait la largeur du rapport.
        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {
            // The base call comes first, so the Mono swap below is applied on top of whatever
            // QueryPageSettings handlers set.
            base.OnQueryPageSettings(e);
            // The Mono runtime is detected by looking up its type by name. The swap needs all
            // three conditions, so real printing on Mono and every run on other runtimes keep the
            // page settings unchanged.
            if (System.Type.GetType("Mono.Runtime") != null && PrintController.IsPreview && e.PageSettings.Landscape)
            {
                // The paper is read from e.PageSettings, so the change affects only this page's
                // settings.
                var papier = e.PageSettings.PaperSize;
                // PaperSize takes name, width, height, so passing Height then Width swaps the
                // sides. For example, Letter at 850 × 1100 hundredths of an inch becomes 1100 ×
                // 850, and the portrait preview page is 1100 wide, like the landscape report.
                e.PageSettings.PaperSize = new PaperSize(papier.PaperName, papier.Height, papier.Width);
                // Landscape is cleared so the preview does not rotate the already swapped paper,
                // which would bring its width back to 850.
                e.PageSettings.Landscape = false;
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // Row count returned by the detail step of the invoice, sales journal and payment
            // lists, and handed to their total methods. The other reports leave it at 0.
            int nbLigne = 0;
            // Sous Mono, l'imprimante place le texte en points quelle que soit l'unité de la page, mais en découpe le
            // rectangle dans cette unité : on dessine en points, à l'échelle des centièmes de pouce de la page
            // (à l'impression seulement : l'aperçu dessine sur une image, où le texte des rectangles disparaîtrait).
            if (System.Type.GetType("Mono.Runtime") != null && !PrintController.IsPreview)
            {
                // Set before base.OnPrintPage and all drawing, so event handlers, headers and
                // details share the same units and transform.
                e.Graphics.PageUnit = GraphicsUnit.Point;
                // Coordinates are written in hundredths of an inch, and 0.72 turns them into
                // points. For example, x = 100 (one inch) becomes 72 points, which is still one
                // inch on paper.
                e.Graphics.ScaleTransform(0.72f, 0.72f);
            }
            // Raises the PrintPage event for any external handlers, after the Mono transform is in
            // place.
            base.OnPrintPage(e);
            // Labels and status reports lay out their whole page themselves, so they get no page
            // count and no common header or footer.
            if (type != Rapport.etiquettes && type != Rapport.statut)
            {
                // page is a field that persists between calls, so it counts pages across the whole
                // print run. It is incremented before the header is drawn, so the header sees the
                // number of the page being printed.
                page += 1;
                // Orientation comes from DefaultPageSettings, the same flag the statistics cases
                // test, and the header is given the page width in e.PageBounds.
                if (!DefaultPageSettings.Landscape)
                    Entete(e.Graphics, e.PageBounds.Width);
                else
                    EntetePaysage(e.Graphics, e.PageBounds.Width);
                // The footer is drawn on every counted page, in either orientation.
                PiedDePage(e.Graphics);
            }
            // type picks the report. In most cases the section header is drawn before the detail,
            // since the detail prints its rows below it.
            switch (type)
            {
                case Rapport.qteMinimale:
                    EnteteQteMinimale(e);
                    DetailQteMinimale(e);
                    break;
                case Rapport.listeFactures:
                    EnteteListeFactures(e);
                    nbLigne = DetailListeFactures(e);
                    // HasMorePages is read after the detail step, so the totals appear only on the
                    // last page, using this page's row count.
                    if (!e.HasMorePages)
                    {
                        totalLigneFactures(e, nbLigne);
                    }
                    break;
                case Rapport.journalVentes:
                    EnteteJournalVentes(e);
                    nbLigne = DetailJournalVentes(e);
                    if (!e.HasMorePages)
                    {
                        totalJournalVentes(e, nbLigne);
                    }
                    break;
                case Rapport.listeEncaissements:
                    // unJourParPage switches to the per-day payment layout, which has no total
                    // call here.
                    if (!unJourParPage)
                    {
                        EnteteEncaissement(e);
                        nbLigne = DetailEncaissement(e);
                        if (!e.HasMorePages)
                        {
                            totalEncaissement(e, nbLigne);
                        }
                    }
                    else
                    {
                        EntetePaiementParJour(e);
                        DetailPaiementParJour(e);
                    }
                    break;
                case Rapport.listeTransactionsPoseur:
                    EnteteRapportPose(e);
                    DetailRapportPose2(e);
                    break;
                case Rapport.Horaire:
                    EnteteRapportHoraire(e);
                    DetailRapportHoraire(e);
                    break;
                case Rapport.statistiqueVente:
                    // Each statistics report chooses a portrait or a landscape pair, so header and
                    // detail always share one orientation. The same pattern follows for category,
                    // building and product.
                    if (!DefaultPageSettings.Landscape)
                    {
                        EnteteStatistiqueVente(e);
                        DetailStatistiqueVente(e);
                    }
                    else
                    {
                        EnteteStatistiqueVentePaysage(e);
                        DetailStatistiqueVentePaysage(e);
                    }
                    break;
                case Rapport.statsVenteParCategorie:
                    if (!DefaultPageSettings.Landscape)
                    {
                        EnteteStatistiqueVente(e);
                        DetailStatistiqueVenteParCat(e);
                    }
                    else
                    {
                        EnteteStatistiqueVentePaysage(e);
                        DetailStatistiqueVenteParCatPaysage(e);
                    }
                    break;
                case ImpRapport.Rapport.statsVenteParBatiment:
                    if (!DefaultPageSettings.Landscape)
                    {
                        EnteteStatistiqueVente(e);
                        DetailStatistiqueVenteParBatiment(e);
                    }
                    else
                    {
                        EnteteStatistiqueVentePaysage(e);
                        DetailStatistiqueVenteParBatimentPaysage(e);
                    }
                    break;
                case ImpRapport.Rapport.statsVenteParProduit:
                    if (!DefaultPageSettings.Landscape)
                    {
                        EnteteStatistiqueVente(e);
                        DetailStatistiqueVenteParProduit(e);
                    }
                    else
                    {
                        EnteteStatistiqueVentePaysage(e);
                        DetailStatistiqueVenteParProduitPaysage(e);
                    }
                    break;
                case Rapport.evaluationInventaire:
                    EnteteEvaluationInventaire(e);
                    DetailsEvaluationInventaire(e);
                    break;
                case Rapport.commissions:
                    EnteteStatistiqueGestionPaysage(e);
                    // The three formats share one landscape header. Any other formatRapport value
                    // leaves only that header on the page.
                    if (formatRapport == FormatDeRapport.Detaille)
                        DetailCommissions(e);
                    else if (formatRapport == FormatDeRapport.Sommaire)
                        DetailCommissionsSommaire(e);
                    else if (formatRapport == FormatDeRapport.groupeParFacture)
                        DetailCommissionsGrouperParFacture(e);
                    break;
                case Rapport.venteDuJour:
                    EnteteVenteDuJour(e);
                    DetailVenteDuJour(e);
                    break;
                case Rapport.statut:
                    EnteteStatut(e);
                    DetailStatut(e);
                    break;
                case Rapport.mouvementInv:
                    EnteteMouvement(e);
                    DetailMouvement(e);
                    break;
                case Rapport.BO:
                    EnteteBo(e);
                    DetailBo(e);
                    break;
                case Rapport.produitEnCommande:
                    EnteteProduitsEnCommande(e);
                    DetailProduitEnCommande(e);
                    break;
                case Rapport.reserve:
                    EnteteReserve(e);
                    DetailReserve(e);
                    break;
                case Rapport.transport:
                    // Transport has no section header here; DetailTr draws the whole body.
                    DetailTr(e);
                    break;
                case Rapport.historiqueFacture:
                    EnteteHistoriqueFacture(e);
                    DetailHistoriqueFacture(e);
                    break;
                case Rapport.produitACommander:
                    EnteteProduitACommander(e);
                    DetailProduitACommander(e);
                    break;
                case Rapport.listeDesTransactions:
                    EnteteListeTransaction(e);
                    DetailListeTransaction(e);
                    break;
                case Rapport.MAJVentes:
                    EnteteMAJVentes(e);
                    DetailMAJVentes(e);
                    break;
                case Rapport.Requisition:
                    EnteteRapportRequisition(e);
                    // Unlike most cases, the detail step returns the continuation flag, which is
                    // assigned directly to HasMorePages. The same value is also kept in the field
                    // dernierePage.
                    e.HasMorePages = DetailRapportRequisition(e);
                    dernierePage = e.HasMorePages;
                    break;
                case Rapport.AppelService:
                    EnteteAppelService(e);
                    // Same pattern as the requisition report: the returned flag drives the loop
                    // and is copied into dernierePage.
                    e.HasMorePages = DetailAppelService(e);
                    dernierePage = e.HasMorePages;
                    break;
                case Rapport.balanceCaisse:
                    EnteteBalanceCaisse(e);
                    DetailBalanceCaisse(e);
                    break;
                case Rapport.etiquettes:
                    etiquettes(e, texteAImprimer);
                    break;
                case ImpRapport.Rapport.evaluationInvParStock:
                    // The summary format prints its detail without a section header. The detailed
                    // format uses EnteteEvaluationInv, which the per-category detailed case
                    // shares.
                    if (formatRapport == ImpRapport.FormatDeRapport.Sommaire)
                        DetailEvaluationInvParStock(e);
                    else
                    {
                        EnteteEvaluationInv(e);
                        DetailEvaluationInvParStockDetaille(e);
                    }
                    break;
                case ImpRapport.Rapport.evaluationInvParCategorie:
                    if (formatRapport == ImpRapport.FormatDeRapport.Sommaire)
                    {
                        EnteteEvaluationInvParCategorie(e);
                        DetailEvaluationInvParCategorie(e);
                    }
                    else
                    {
                        EnteteEvaluationInv(e);
                        DetailEvaluationInvParCatDetaille(e);
                    }
                    break;
                case ImpRapport.Rapport.evaluationInvPourUneCategorie:
                    if (formatRapport == ImpRapport.FormatDeRapport.Sommaire)
                        DetailEvaluationInvPourUneCat(e);
                    break;
                // The three inventory-list variants share one header and the per-product detail.
                case Rapport.listeInventaire:
                case ImpRapport.Rapport.listeInventaireParCategorie:
                case ImpRapport.Rapport.listeInventairePourUneCategorie:
                    EnteteLstInv(e);
                    DetailLstInvParProduit(e);
                    break;
                case ImpRapport.Rapport.listeInventaireParLocalisation:
                    EnteteLstInvParLoc(e);
                    DetailLstInvParLoc(e);
                    break;
                case Rapport.lstEchantillons:
                    EnteteLstEchantillonsNonRetournes(e);
                    DetailLstEchantillonsNonRetournes(e);
                    break;
                case Rapport.suiviTransaction:
                    EnteteSuiviTransaction(e);
                    DetailLstSuiviTransaction(e);
                    break;
                case Rapport.suiviTransactionDetail:
                    EnteteSuiviTransactionDtl(e);
                    DetailLstSuiviTransactionDtl(e);
                    break;
                case Rapport.livraisonNonSorti:
                    EnteteLivraisonNonSorti(e);
                    DetailLstLivraisonNonSorti(e);
                    break;
                case Rapport.rapportAchatsParFourn:
                    // isComparatif swaps in the comparative header and detail pair. The product,
                    // category and transport-provision reports below follow the same rule.
                    if (!isComparatif)
                    {
                        EnteteAchatsParFourn(e);
                        DetailAchatsParFourn(e);
                    }
                    else
                    {
                        EnteteAchatsParFournComparatif(e);
                        DetailAchatsParFournComparatif(e);
                    }
                    break;
                case Rapport.rapportAchatsParProduit:
                    if (!isComparatif)
                    {
                        EnteteAchatsParProduit(e);
                        DetailAchatsParProduit(e);
                    }
                    else
                    {
                        EnteteAchatsParProduitComparatif(e);
                        DetailAchatsParProduitComparatif(e);
                    }
                    break;
                case Rapport.rapportAchatsParCategorie:
                    if (!isComparatif)
                    {
                        EnteteAchatsParCategorie(e);
                        DetailAchatsParCategorie(e);
                    }
                    else
                    {
                        EnteteAchatsParCategorieComparatif(e);
                        DetailAchatsParCategorieComparatif(e);
                    }
                    break;
                case Rapport.commandesNonConfirmees:
                    EnteteCommandesNonConfirmees(e);
                    DetailCommandesNonConfirmees(e);
                    break;
                case ImpRapport.Rapport.rapportProvisionTransportParFourn:
                    if (!isComparatif)
                    {
                        EnteteProvisionParFourn(e);
                        DetailProvisionParFourn(e);
                    }
                    else
                    {
                        EnteteProvisionParFournComparatif(e);
                        DetailProvisionParFournComparatif(e);
                    }
                    break;
                case Rapport.aTransferer:
                    EnteteProduitATransférer(e);
                    DetailProduitATransferer(e);
                    break;
            }
        }
        /// <summary>
        /// Print runs the standard PrintDocument loop, raising QueryPageSettings and PrintPage for
        /// each page until HasMorePages is false.
        /// </summary>
        public void ImprimerQteMinimale()
        {
            Print();
        }

        /// <summary>
        /// Same call as ImprimerQteMinimale. The report printed depends only on the fields set
        /// beforehand, type above all.
        /// </summary>
        public void Imprimer()
        {
            Print();
        }
    }
}
