/*
 * Builds the list of lines for a quote, sale, invoice, registration or multi-transaction and
 * outputs it as a DevExpress report to a printer, a PDF file, an in-memory PDF or an e-mail draft.
 * ImprimerTransaction first picks one source for the lines from the identifiers it is given. It
 * then reshapes that list in a fixed order: it collapses or drops product-set components, removes
 * note lines, adds spacer lines, merges lines that share a stock location and inserts installation
 * and process sub-lines. The finished list goes to ImprimerTransactionGenererXtraReport, and the
 * choix value selects the output branch. Every database step shares one MySQL command opened at
 * the start.
 */
using WELMEVEX;
using DevExpress.Pdf;
using Microsoft.Win32;
using MySqlConnector;
using RENSATIX;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.Comptabilite.XtraRapportFacturation;
using RENSATIX.Entites;
using static RENSATIX.Entites.GetDatabase2;
using static RENSATIX.Entites.Produit.Fabrication;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using InscriptionClient = RENSATIX.Comptabilite.Client.InscriptionClient;
using Facture = RENSATIX.Entites.Transaction.Facture;
using EcritureComptable = RENSATIX.Comptabilite.EcritureComptable;

namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Exactly one line source is used, checked in this order: idFacture above zero, then
        /// inscription, then transaction, then multiTransaction. A byte array is returned only for
        /// Choix.pdfMs; every other path returns null. directory_path and filename are passed
        /// through to EnregistrerPdfXtraReport, and the non-Outlook e-mail path overwrites
        /// directory_path.
        /// </summary>
        public static byte[] ImprimerTransaction(Entites.Transaction transaction, int idFacture,
            frmImpTransaction.Choix choix,
            bool impSeulementGroupe, int? idConditionVente, int? idConditionVenteVerso,
            PrinterSettings ps, bool impQte, bool impPrix, bool simpleInterLigne,
            bool detaillerInstallation, bool impDossierClient, bool impStoreToile, bool impProcedeFabrication, bool apercuFacture,
            InscriptionClient inscription = null, Entites.Transaction.MultiTransaction multiTransaction = null,
            string directory_path = "", string filename = ""
            )
        {
            // Fixed quantity of 1, used for lump-sum lines and percentage-billed lines.
            int QtyOne = 1;
            // The command on this connection is shared by every query below and by the report
            // builders. Disposal at the end of the using block covers the early returns in the PDF
            // and e-mail branches.
            using (Connexion connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();
                // Both lists start empty so that the filters below and the report builder still
                // receive a list when there is no transaction, as with a registration-only print.
                List<Entites.EntentePrixClient.Client> lstEntenteProduitClient = new List<Entites.EntentePrixClient.Client>();
                List<Entites.EntentePrixClient.Categorie> lstEntenteCategorieClient = new List<Entites.EntentePrixClient.Categorie>();
                if (transaction != null)
                {
                    lstEntenteProduitClient = Singleton.GetInstance.GetDatabase2.GetFacturation.GetEntenteProduitParClient(connexion.MySqlCommande, transaction.IdClient);
                    lstEntenteCategorieClient = Singleton.GetInstance.GetDatabase2.GetFacturation.GetEntenteCategorieParClient(connexion.MySqlCommande, transaction.IdClient);
                }
                // Drops price agreements whose start date is after today. Only the date part is
                // compared, so an agreement starting today is kept.
                lstEntenteProduitClient.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
                // An agreement is dropped as expired only when it is flagged to expire, has an end
                // date, and that end date is before today. One ending today still applies, and one
                // flagged without an end date never expires here.
                lstEntenteProduitClient.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);
                lstEntenteCategorieClient.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
                lstEntenteCategorieClient.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);

                Entites.Transaction.Facture facture = null;
                List<Entites.Transaction.Detail> lstDetails = new List<Entites.Transaction.Detail>();
                // A positive invoice id takes priority over every other source, even when a
                // transaction or registration is also given.
                if (idFacture > 0)
                {
                    facture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(connexion.MySqlCommande, idFacture);
                    // For a lump-sum invoice the lines are not read from the transaction. Each
                    // stored lump-sum entry is turned into a synthetic Detail line.
                    if (facture.Type == Entites.Transaction.Facture.TypeDeFacture.forfaitaire && transaction != null)
                    {
                        // Sequence numbers for the synthetic lines start at 1 and rise by one per
                        // entry.
                        int i = 1;
                        lstDetails = new List<Entites.Transaction.Detail>();

                        foreach (Entites.Transaction.Forfaitaire forfaitaire in Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetLstDtlForfaitaireParFacture(connexion.MySqlCommande, idFacture))
                        {
                            Entites.Transaction.Detail dtl = new Entites.Transaction.Detail(0, transaction.IdTransaction, forfaitaire.IdFacture, i);
                            dtl.Cout = forfaitaire.Cout;
                            dtl.Description = forfaitaire.Description;
                            dtl.Prix = forfaitaire.Prix;
                            // By default a lump-sum entry prints as one unit, so its total equals
                            // its price.
                            dtl.QteVendue = QtyOne;
                            dtl.PrixVente = forfaitaire.Prix;
                            dtl.Total = forfaitaire.Prix;
                            dtl.TypeLigne = RENSATIX.Entites.Transaction.Detail.TypeDeLigne.forfaitaire;
                            dtl.Note = forfaitaire.Note;
                            // Only the retenueContractuelle lump-sum type marks the line as a
                            // contractual holdback.
                            dtl.RetenueContractuelle = forfaitaire.TypeForfaitaire == Entites.Transaction.Forfaitaire.Type.retenueContractuelle ? true : false;
                            // For custom-description, set and group entries the stored quantity
                            // replaces 1, and a null quantity becomes 0. For example, Quantite 3
                            // and Prix 12.50 give a total of 37.50, while a null quantity gives a
                            // total of 0.
                            if (forfaitaire.TypeForfaitaire == Entites.Transaction.Forfaitaire.Type.descriptionPerso || forfaitaire.TypeForfaitaire == Entites.Transaction.Forfaitaire.Type.ensemble || forfaitaire.TypeForfaitaire == Entites.Transaction.Forfaitaire.Type.groupe)
                            {
                                dtl.QteVendue = forfaitaire.Quantite.GetValueOrDefault();
                                dtl.Total = forfaitaire.Quantite.GetValueOrDefault() * forfaitaire.Prix;
                            }
                            i++;
                            lstDetails.Add(dtl);
                        }
                    }
                    else if (facture.Type == Entites.Transaction.Facture.TypeDeFacture.multiFacturationParQuantite ||
                             facture.Type == Entites.Transaction.Facture.TypeDeFacture.multiFacturationParPourcentage ||
                             multiTransaction != null)
                    {
                        int i = 1;
                        lstDetails = new List<Entites.Transaction.Detail>();
                        using (Connexion connexion2 = new Connexion(true))
                        {
                            connexion2.MySqlCommande.Connection.Open();
                            foreach (Entites.Transaction.MultiTransaction.VMRechercheDetailTransac detail in Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetDetailsPourAffichageParFacture(connexion.MySqlCommande, idFacture))
                            {
                                // The line is tied to the multi-transaction id, not to a
                                // transaction id, and carries the invoice id and a sequence number
                                // that starts at 1.
                                Entites.Transaction.Detail dtl = new Entites.Transaction.Detail(0, detail.IdMultiTransaction, idFacture, i);

                                decimal? quantiteVendue = detail.QuantiteVendue;
                                decimal quantiteFacturer = detail.QuantiteFacturer;
                                decimal prix = detail.Prix;
                                // A holdback line has no quantity sold, and its unit price is the
                                // stored holdback amount.
                                if (detail.RetenueContractuelle)
                                {
                                    quantiteVendue = null;
                                    prix = detail.RetenueMontant.Value;
                                }
                                else if (!detail.RetenueContractuelle && detail.ModeFacturation == Facture.TypeDeFacture.multiFacturationParPourcentage)
                                {
                                    quantiteVendue = QtyOne;
                                    quantiteFacturer = detail.QuantiteFacturer / 100;
                                    // The discounted unit price is rounded to cents before it is
                                    // multiplied, and the product is rounded again. Both roundings
                                    // send midpoints away from zero.
                                    prix = Math.Round(detail.QuantiteVendue * Math.Round(detail.Prix - (detail.Prix * detail.Escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                                }

                                // A holdback line gets a fixed English or French label followed by
                                // the invoice's holdback percentage. Other lines keep their own
                                // description.
                                dtl.Description = !detail.RetenueContractuelle ? detail.Description : (Langue.IsAnglais() ? "CONTRACTUAL HOLDBACK " : "RETENUE CONTRACTUELLE ") + PourcentageToString(facture.RetenueContractuelle.Value);
                                dtl.QteVendue = quantiteVendue;
                                dtl.QteExpedie = quantiteFacturer;
                                dtl.Prix = prix;
                                dtl.PrixVente = prix;
                                dtl.PrixRegulier = prix;
                                // The total is taken as stored and is not recomputed from the
                                // quantity and price set above.
                                dtl.Total = detail.TotalAFacturer;
                                // Quantity-billed lines and holdback lines print as ordinary
                                // detail lines. Other lines print with the billed quantity shown
                                // as a percentage.
                                dtl.TypeLigne = detail.ModeFacturation == Facture.TypeDeFacture.multiFacturationParQuantite || detail.RetenueContractuelle ? RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail : RENSATIX.Entites.Transaction.Detail.TypeDeLigne.qteFacturerEnPrc;
                                dtl.RetenueContractuelle = detail.RetenueContractuelle;
                                // In percentage mode the unit and regular prices are blanked,
                                // including on a holdback line, so only PrixVente keeps the
                                // computed amount.
                                if (detail.ModeFacturation == Facture.TypeDeFacture.multiFacturationParPourcentage)
                                {
                                    dtl.Prix = null;
                                    dtl.PrixRegulier = null;
                                }
                                i++;
                                lstDetails.Add(dtl);
                            }
                            connexion2.MySqlCommande.Connection.Close();
                        }
                    }
                    else
                        lstDetails = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParFacturePourAffichage(connexion.MySqlCommande, transaction.IdTransaction, idFacture);
                }
                else if (inscription != null)
                {
                    // Registration lines are built from the registration's accounting entries,
                    // numbered from 1.
                    int i = 1;
                    lstDetails = new List<Entites.Transaction.Detail>();
                    // Tax accounts are loaded so that tax entries can be left out of the printed
                    // lines.
                    List<Comptabilite.Taxe> lstTaxes = Singleton.GetInstance.GetDatabase2.GetTaxe.GetLstTaxe(connexion.MySqlCommande);
                    List<InscriptionClient.Detail> lstDtlIns = Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetLstDetailParInscription(connexion.MySqlCommande, inscription.IdInscriptionClient);
                    foreach (InscriptionClient.Detail dtl_ins in lstDtlIns)
                    {
                        // The entry with Ordre 1 is skipped and never printed as a line.
                        if (dtl_ins.Ordre == 1)
                            continue;
                        // Entries posted to an account that some tax uses as its collected-tax
                        // account are skipped, so taxes do not appear as detail lines.
                        if (lstTaxes.Exists(tx => tx.IdComptePercue == dtl_ins.IdCompte))
                            continue;
                        Entites.Transaction.Detail dtl = new Entites.Transaction.Detail(0, 0, null, i);
                        dtl.Description = dtl_ins.DescriptionCompte;
                        dtl.Prix = dtl_ins.GetMontant(true);
                        // The sign of the line comes from the entry side: a credit prints quantity
                        // 1 and a debit prints -1. For example, a debit of 40.00 gives a total of
                        // -40.00.
                        dtl.QteVendue = dtl_ins.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit ? 1 : -1;
                        dtl.PrixVente = dtl_ins.GetMontant(true);
                        dtl.PrixRegulier = dtl_ins.GetMontant(true);
                        dtl.Total = Math.Round(dtl.QteVendue.Value * dtl_ins.GetMontant(true), 2, MidpointRounding.AwayFromZero);                        
                        dtl.TypeLigne = Entites.Transaction.Detail.TypeDeLigne.detail;
                        i++;
                        lstDetails.Add(dtl);
                    }
                }
                else if (transaction != null)
                {
                    // A transaction without an invoice prints all of its display lines.
                    lstDetails = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParTransacPourAffichage(connexion.MySqlCommande, transaction.IdTransaction);
                }
                else if (multiTransaction != null)
                {
                    // A multi-transaction without an invoice is built like the multi-billing
                    // invoice path but reads every detail of the multi-transaction. Here holdback
                    // lines keep their own description and price.
                    int i = 1;
                    lstDetails = new List<Entites.Transaction.Detail>();
                    using (Connexion connexion2 = new Connexion(true))
                    {
                        connexion2.MySqlCommande.Connection.Open();
                        foreach (Entites.Transaction.MultiTransaction.VMRechercheDetailTransac detail in Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetDetailsPourAffichage(connexion.MySqlCommande, multiTransaction.IdMultiTransaction))
                        {
                            Entites.Transaction.Detail dtl = new Entites.Transaction.Detail(0, detail.IdMultiTransaction, idFacture, i);
                            decimal qteVendue = detail.QuantiteVendue;
                            decimal qte = detail.QuantiteFacturer;
                            decimal prix = detail.Prix;
                            // The percentage conversion is the same as on the invoice path. For
                            // example, QuantiteFacturer 40 becomes 0.40 and the price becomes the
                            // rounded discounted extension.
                            if (detail.ModeFacturation == Facture.TypeDeFacture.multiFacturationParPourcentage)
                            {
                                qteVendue = 1;
                                qte = detail.QuantiteFacturer / 100;
                                prix = Math.Round(detail.QuantiteVendue * Math.Round(detail.Prix - (detail.Prix * detail.Escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                            }

                            dtl.Description = detail.Description;
                            dtl.QteVendue = qteVendue;
                            dtl.QteExpedie = qte;
                            dtl.Prix = prix;
                            dtl.PrixVente = prix;
                            dtl.PrixRegulier = prix;
                            dtl.Total = detail.TotalAFacturer;
                            // Here the holdback flag does not affect the line type; only the
                            // billing mode chooses between detail and qteFacturerEnPrc.
                            dtl.TypeLigne = detail.ModeFacturation == Facture.TypeDeFacture.multiFacturationParQuantite ? RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail : RENSATIX.Entites.Transaction.Detail.TypeDeLigne.qteFacturerEnPrc;
                            dtl.RetenueContractuelle = detail.RetenueContractuelle;
                            if (detail.ModeFacturation == Facture.TypeDeFacture.multiFacturationParPourcentage)
                            {
                                dtl.Prix = null;
                                dtl.PrixRegulier = null;
                            }
                            i++;
                            lstDetails.Add(dtl);
                        }
                        connexion2.MySqlCommande.Connection.Close();
                    }
                }

                // Product-set header lines are collected into a separate list first, because
                // lstDetails is modified inside the loop and cannot be enumerated at the same
                // time.
                List<Entites.Transaction.Detail> lstDetails2 = lstDetails.FindAll(d => d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.ensemble && d.IdTransactionEnsemble.HasValue);
                foreach (Entites.Transaction.Detail dtl in lstDetails2)
                {
                    // Two lookups map the line's set entry to its set definition, whose flag
                    // decides how the set prints.
                    Ensemble_produits.EnsembleProduit ensembleProduit = Singleton.GetInstance.GetDatabase2.GetEnsembleProduit.GetEnsembleProduitParId(connexion.MySqlCommande, Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionEnsembleProduitParIdTransactionEnsemble(connexion.MySqlCommande, dtl.IdTransactionEnsemble.Value).IdEnsemble);
                    // When the set prints in detail, only its header line is removed and the
                    // component lines stay.
                    if (ensembleProduit.ImpressionDetailleFacturation)
                    {
                        lstDetails.RemoveAll(d => d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.ensemble && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble);
                    }
                    else
                    {
                        // Otherwise the header is kept and its total is rebuilt from the
                        // components, each rounded to cents. For example, 2 × 3.335 gives 6.67 and
                        // 1 × 5.00 gives 5.00, so the total is 11.67; with a header quantity of 2
                        // the price is 5.84.
                        Entites.Transaction.Detail dtlEnsemble = lstDetails.Find(d => d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.ensemble && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble);
                        dtlEnsemble.Total = Math.Round(lstDetails.FindAll(d => d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble).Sum(t => Math.Round((t.QteVendue.HasValue ? t.QteVendue.Value : decimal.Zero) * t.PrixVente, 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero);
                        // The unit price is recomputed only when the header has a non-zero
                        // quantity, which avoids a division by zero; otherwise the stored price
                        // stays.
                        if (dtlEnsemble.QteVendue.HasValue && dtlEnsemble.QteVendue.Value != decimal.Zero)
                            dtlEnsemble.Prix = Math.Round(dtlEnsemble.Total / dtlEnsemble.QteVendue.Value, 2, MidpointRounding.AwayFromZero);
                        dtlEnsemble.ProduitStock = ensembleProduit.CodeEnsemble;

                        // The component lines are then removed, so the set prints as one line that
                        // carries the set code.
                        lstDetails.RemoveAll(d => d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble);
                    }
                }

                // Note and set-note lines are never printed as lines by this method.
                lstDetails.RemoveAll(d => d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.note || d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.noteensemble);
                Parametre param = new Parametre(connexion.MySqlCommande, null, null, true);
                // When a return-adjustment product is configured, its unpriced lines with a
                // negative quantity are removed. Priced or positive lines of that product remain.
                if (param.IdProduitAjustementRetourMarchandise > 0)
                {
                    lstDetails.RemoveAll(d => d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail && d.IdProduit == param.IdProduitAjustementRetourMarchandise && !d.Prix.HasValue && d.QteVendue.HasValue && d.QteVendue.Value < decimal.Zero);
                }

                // Adds an empty installationDetaille line right after every group total as a
                // spacer. IndexOf is recomputed for each total because earlier insertions shift
                // the later positions.
                if (simpleInterLigne)
                {
                    List<Entites.Transaction.Detail> lstTotalGroupe = lstDetails.FindAll(d => d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.totalGroupe);
                    foreach (Entites.Transaction.Detail totGrp in lstTotalGroupe)
                    {
                        int ndx = lstDetails.IndexOf(totGrp);
                        lstDetails.Insert(ndx + 1, new Entites.Transaction.Detail() { TypeLigne = RENSATIX.Entites.Transaction.Detail.TypeDeLigne.installationDetaille });
                    }
                }

                // Group-only printing keeps only the group-total lines, which also drops the
                // spacers added just above.
                if (impSeulementGroupe)
                {
                    // Ungrouped detail lines (null or zero group) are captured before the removal
                    // so that their totals can still be printed.
                    List<Entites.Transaction.Detail> lstDetsansGroupe = lstDetails.FindAll(d => (!d.IdGroupe.HasValue || d.IdGroupe.Value == 0) && d.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail);
                    lstDetails.RemoveAll(d => d.TypeLigne != RENSATIX.Entites.Transaction.Detail.TypeDeLigne.totalGroupe);
                    if (lstDetsansGroupe.Count > 0)
                    {
                        // Their sum goes into one extra group-total line labelled MISCELLANEOUS or
                        // DIVERS, appended at the end with sequence 0.
                        Entites.Transaction.Detail dtl = new Entites.Transaction.Detail(0, transaction.IdTransaction, idFacture, 0);
                        if (Langue.IsAnglais())  dtl.Description = "miscellaneous".ToUpper(); else dtl.Description = "divers".ToUpper();
                        dtl.TypeLigne = RENSATIX.Entites.Transaction.Detail.TypeDeLigne.totalGroupe;
                        dtl.Total = lstDetsansGroupe.Sum(d => d.Total);
                        lstDetails.Add(dtl);
                    }
                }
                else if (detaillerInstallation)
                {
                    // Installation sub-lines are gathered per parent line and inserted after the
                    // loop, because inserting while enumerating lstDetails would throw.
                    Dictionary<Entites.Transaction.Detail, List<Entites.Transaction.Detail>> lstInstallations = new Dictionary<Entites.Transaction.Detail, List<Entites.Transaction.Detail>>();
                    Dictionary<Entites.Transaction.Detail, List<Entites.Transaction.Detail>> lstInstallationsSep = new Dictionary<Entites.Transaction.Detail, List<Entites.Transaction.Detail>>();
                    foreach (Entites.Transaction.Detail detail in lstDetails)
                    {
                        Entites.Produit prod = null;
                        Categories categorie = null;
                        // Only lines with a positive product id can have installation details.
                        if (!detail.IdProduit.HasValue || detail.IdProduit.Value <= 0)
                            continue;
                        prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(connexion.MySqlCommande, detail.IdProduit.Value);
                        if (prod == null)
                            continue;
                        categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                        // Only products whose category is marked as installation in inventory are
                        // expanded.
                        if (categorie == null || categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.installation)
                            continue;
                        List<Entites.Transaction.InstallationDetaille> lstInstallationDetaille = Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(connexion.MySqlCommande, detail.IdLigneTransaction, false);
                        // A parent with installation details loses its quantity, prices and total.
                        // Its amount is then carried by the sub-lines, so it is not counted twice.
                        if (lstInstallationDetaille.Count > 0)
                        {
                            detail.QteVendue = null;
                            detail.PrixRegulier = null;
                            detail.Prix = null;
                            detail.PrixVente = default(decimal);
                            detail.Total = default(decimal);
                            List<Entites.Transaction.Detail> lstInstallDetail = new List<Entites.Transaction.Detail>();
                            foreach (Entites.Transaction.InstallationDetaille installationDetaille in lstInstallationDetaille)
                            {
                                Entites.Transaction.Detail detailInDetail = new Entites.Transaction.Detail(0, detail.IdTransaction, detail.IdFacture, 0);
                                detailInDetail.ProduitStock = installationDetaille.Produit;
                                detailInDetail.Description = installationDetaille.Description;
                                detailInDetail.QteVendue = installationDetaille.Quantite;
                                detailInDetail.UM = installationDetaille.UM;
                                detailInDetail.Note = installationDetaille.Note;
                                detailInDetail.Piece = installationDetaille.Piece;
                                // A missing installation price prints as zero. The sub-line total
                                // is the quantity times that price, rounded to cents; for example,
                                // 2.5 × 18.00 gives 45.00.
                                detailInDetail.Prix = installationDetaille.Prix.HasValue ? installationDetaille.Prix.Value : decimal.Zero;
                                detailInDetail.PrixVente = installationDetaille.Prix.HasValue ? installationDetaille.Prix.Value : decimal.Zero;
                                detailInDetail.Total = Math.Round(installationDetaille.Quantite * (installationDetaille.Prix.HasValue ? installationDetaille.Prix.Value : decimal.Zero), 2, MidpointRounding.AwayFromZero);
                                detailInDetail.TypeLigne = Entites.Transaction.Detail.TypeDeLigne.installationDetaille;
                                lstInstallDetail.Add(detailInDetail);
                            }
                            lstInstallations.Add(detail, lstInstallDetail);
                        }
                    }

                    // Each set of sub-lines is inserted right after its parent. The parent's
                    // position is looked up again each time because earlier insertions move it.
                    foreach (KeyValuePair<Entites.Transaction.Detail, List<Entites.Transaction.Detail>> item in lstInstallations)
                        lstDetails.InsertRange(lstDetails.IndexOf(item.Key) + 1, item.Value);
                    foreach (KeyValuePair<Entites.Transaction.Detail, List<Entites.Transaction.Detail>> item in lstInstallationsSep)
                        lstDetails.InsertRange(lstDetails.IndexOf(item.Key) + 1, item.Value);
                }

                // Groupe les produits pour stocklocalistaion
                List<StockLocalisation> lstStockLocalisationTransaction = new List<StockLocalisation>();
                // Only with the manufacturing module active and a transaction present are lines
                // that share a stock location merged into one line.
                if (Singleton.GetInstance.GetModuleFabricationActif && transaction != null)
                {
                    lstStockLocalisationTransaction = Singleton.GetInstance.GetDatabase2.GetFabrication.GetLstStockLocalisationParIdTransaction(connexion.MySqlCommande, transaction.IdTransaction);
                    // Candidates are detail lines whose stock id appears among the transaction's
                    // stock locations.
                    List<Entites.Transaction.Detail> detailsFabrication = lstDetails.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && d.IdStock.HasValue && lstStockLocalisationTransaction.Exists(slt => slt.IdStock == d.IdStock.Value));

                    // Picks the transaction line a stock item belongs to: the location matching
                    // both the stock and this line, or else the first location for that stock.
                    // First cannot fail here, because every candidate's stock was found in the
                    // list.
                    Func<Entites.Transaction.Detail, int> getIdLigneTransactionFabrication = d =>
                    {
                        StockLocalisation stockLocalisation = lstStockLocalisationTransaction.FirstOrDefault(slt => slt.IdStock == d.IdStock.Value && slt.IdLigneTransaction == d.IdLigneTransaction);
                        if (stockLocalisation == null)
                            stockLocalisation = lstStockLocalisationTransaction.First(slt => slt.IdStock == d.IdStock.Value);
                        return stockLocalisation.IdLigneTransaction;
                    };

                    // Lines merge only when product, description, price, discount, group and that
                    // resolved line id are all equal. Single-line groups are left unchanged.
                    var groupes = detailsFabrication
                        .GroupBy(d => new
                        {
                            d.IdProduit,
                            d.Description,
                            d.Prix,
                            d.Escompte,
                            d.IdGroupe,
                            IdLigneTransactionFabrication = getIdLigneTransactionFabrication(d)
                        })
                        .Where(g => g.Count() > 1)
                        .ToList();

                    foreach (var groupe in groupes)
                    {
                        // The kept line is preferably one whose own line id matches a location for
                        // its stock; otherwise it is the first line of the group.
                        Entites.Transaction.Detail detailGroupe = groupe.FirstOrDefault(d => lstStockLocalisationTransaction.Exists(slt => slt.IdStock == d.IdStock.Value && slt.IdLigneTransaction == d.IdLigneTransaction));
                        if (detailGroupe == null)
                            detailGroupe = groupe.First();

                        // Quantities are summed with nulls counted as zero, and stay null only
                        // when every line in the group is null. For example, lines of 1 and 2
                        // become 3, and their totals are added.
                        detailGroupe.QteVendue = groupe.Any(d => d.QteVendue.HasValue) ? groupe.Sum(d => d.QteVendue.GetValueOrDefault()) : (decimal?)null;
                        detailGroupe.QteExpedie = groupe.Any(d => d.QteExpedie.HasValue) ? groupe.Sum(d => d.QteExpedie.GetValueOrDefault()) : (decimal?)null;
                        detailGroupe.Total = groupe.Sum(d => d.Total);

                        // The distinct stock codes are listed in the note. For example, codes A
                        // and B give "Stock #: A, B", added on a new line after any existing note.
                        if (String.IsNullOrEmpty(detailGroupe.Note))
                            detailGroupe.Note = $"Stock #: {string.Join(", ", groupe.Where(d => !string.IsNullOrEmpty(d.ProduitStock)).Select(d => d.ProduitStock).Distinct())}";
                        else
                            detailGroupe.Note += $"{Environment.NewLine}Stock #: {string.Join(", ", groupe.Where(d => !string.IsNullOrEmpty(d.ProduitStock)).Select(d => d.ProduitStock).Distinct())}";

                        // The other lines of the group are removed from the list, so only the
                        // merged line prints.
                        foreach (Entites.Transaction.Detail detail in groupe.Where(d => d != detailGroupe).ToList())
                            lstDetails.Remove(detail);
                    }
                }

                // Process sub-lines are gathered per parent and inserted after the loop, for the
                // same reason as the installation lines.
                if (impProcedeFabrication)
                {
                    Dictionary<Entites.Transaction.Detail, List<Entites.Transaction.Detail>> lstDetailPF = new Dictionary<Entites.Transaction.Detail, List<Entites.Transaction.Detail>>();
                    foreach (Entites.Transaction.Detail detail in lstDetails)
                    {
                        if (detail.TypeLigne != RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail)
                            continue;
                        // Only detail lines that name processes to manufacture are looked up.
                        if (string.IsNullOrWhiteSpace(detail.ProcedesAFabriquer))
                            continue;
                        List<Entites.Transaction.Detail.DetailProcedeFabrication> lstProduitEncours = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstProcedeParIdTransactionDetail(connexion.MySqlCommande, detail.IdLigneTransaction, Langue.IsAnglais(), true);
                        if (lstProduitEncours.Count <= 0)
                            continue;
                        List<Entites.Transaction.Detail> lstDetailProcede = new List<Entites.Transaction.Detail>();
                        foreach (Entites.Transaction.Detail.DetailProcedeFabrication detailProduitEncours in lstProduitEncours)
                        {
                            Entites.Transaction.Detail dtlPE = new Entites.Transaction.Detail(0, detail.IdTransaction, detail.IdFacture, 0);
                            dtlPE.ProduitStock = detailProduitEncours.Code;
                            // Each process prints as an indented "   + " line, with any extra
                            // option in parentheses, and carries no quantity or price.
                            dtlPE.Description = "   + " + detailProduitEncours.DescriptionProcede;
                            if (!string.IsNullOrWhiteSpace(detailProduitEncours.OptionSupplementaire))
                                dtlPE.Description += " (" + detailProduitEncours.OptionSupplementaire + ")";
                            dtlPE.TypeLigne=  Entites.Transaction.Detail.TypeDeLigne.procedeFabrication;
                            lstDetailProcede.Add(dtlPE);
                        }

                        lstDetailPF.Add(detail, lstDetailProcede);
                    }

                    foreach (KeyValuePair<Entites.Transaction.Detail, List<Entites.Transaction.Detail>> item in lstDetailPF)
                        lstDetails.InsertRange(lstDetails.IndexOf(item.Key) + 1, item.Value);
                }

                // In normal printing with single spacing, an empty detail line is also placed
                // after each group total, appended when the total is the last line.
                if (!impSeulementGroupe && simpleInterLigne)
                {
                    List<Entites.Transaction.Detail> ListTotauxGroupe = lstDetails.FindAll(l => l.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.totalGroupe);
                    foreach (Entites.Transaction.Detail totalOutillageSecurity in ListTotauxGroupe)
                    {
                        int index = lstDetails.IndexOf(totalOutillageSecurity);
                        if (index + 1 >= lstDetails.Count)
                            lstDetails.Add(new Entites.Transaction.Detail { TypeLigne = RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail });
                        else
                            lstDetails.Insert(index + 1, new Entites.Transaction.Detail { TypeLigne = RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail });
                    }
                }

                // With no back-page terms template the id stays 0 and no terms page is added.
                int idTemplateCondVenteVerso = 0;
                if (idConditionVenteVerso.HasValue)
                    idTemplateCondVenteVerso = idConditionVenteVerso.Value;

                if (choix == frmImpTransaction.Choix.imprimante)
                {
                    // The last flag given to the report builder is true only when the printer name
                    // does not contain PDF, compared in upper case.
                    DevExpress.XtraReports.UI.XtraReport xrFacture = ImprimerTransactionGenererXtraReport(connexion.MySqlCommande,
                        lstDetails, impQte, impPrix, impDossierClient, impSeulementGroupe, idConditionVente.GetValueOrDefault(), transaction, idFacture, inscription,
                        lstEntenteProduitClient, lstEntenteCategorieClient, simpleInterLigne, Singleton.GetInstance.GetModuleDistributeurActif, Singleton.GetInstance.SuccursaleActive, !ps.PrinterName.ToUpper().Contains("PDF"), multiTransaction);
                    if (idTemplateCondVenteVerso > 0)
                    {
                        Comptabilite.Template condVenteVerso = Singleton.GetInstance.GetDatabase2.GetTemplate.GetTemplate(connexion.MySqlCommande, idTemplateCondVenteVerso);
                        // The report must be created before its pages can be read or rearranged.
                        xrFacture.CreateDocument();
                        // On a duplex printer that is set to a specific two-sided mode, each
                        // invoice page is followed by its own terms page, so every sheet carries
                        // the terms on its back.
                        if ((ps.CanDuplex && ps.Duplex != Duplex.Default) && (ps.Duplex != Duplex.Simplex))
                        {
                            PageList pl = new PageList(xrFacture.PrintingSystem.PrintingDocument);
                            foreach (DevExpress.XtraPrinting.Page pageFact in xrFacture.Pages)
                            {
                                // A fresh terms report is loaded from the template's stored XML
                                // layout for each invoice page, and only its first page is used.
                                XtraConditionsDeVenteVerso xtraCondVente = new XtraConditionsDeVenteVerso(false);
                                using (MemoryStream ms = new MemoryStream(condVenteVerso.Fichier))
                                {
                                    xtraCondVente.LoadLayoutFromXml(ms, false);
                                }
                                xtraCondVente.CreateDocument();
                                pl.Add(pageFact);
                                pl.Add(xtraCondVente.Pages[0]);
                            }
                            // The report's pages are replaced by the interleaved list.
                            xrFacture.Pages.Clear();
                            xrFacture.Pages.AddRange(pl);
                        }
                        else
                        {
                            // Without duplex, one terms page is appended once after the last
                            // invoice page.
                            XtraConditionsDeVenteVerso xtraCondVente = new XtraConditionsDeVenteVerso(false);
                            using (MemoryStream ms = new MemoryStream(condVenteVerso.Fichier))
                            {
                                xtraCondVente.LoadLayoutFromXml(ms, false);
                            }
                            xtraCondVente.CreateDocument();
                            xrFacture.Pages.Add(xtraCondVente.Pages[0]);
                        }
                    }

                    // One Print call is made per requested copy, on the named printer.
                    for (int i = 0; i < ps.Copies; i++)
                    {
                        xrFacture.Print(ps.PrinterName);
                    }

                    List<Entites.Transaction.Detail.PJ> lstStoreToile = new List<Entites.Transaction.Detail.PJ>();
                    // Attached fabric-awning files are looked up only for a transaction when that
                    // option is set.
                    if (transaction != null & impStoreToile)
                        lstStoreToile = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstPJParTransaction(connexion.MySqlCommande, transaction.IdTransaction);
                    if (impStoreToile && lstStoreToile.Count > 0)
                    {
                        // Each attached file is printed as a PDF with settings taken from the same
                        // printer settings.
                        PdfPrinterSettings pdfPrinterSettings = new PdfPrinterSettings(ps);
                        foreach (Entites.Transaction.Detail.PJ pj in lstStoreToile)
                        {
                            // The bytes are copied into a stream that is rewound to the start so
                            // the viewer reads the whole document.
                            using (MemoryStream str = new MemoryStream())
                            {
                                str.Write(pj.File, 0, pj.File.Length);
                                str.Flush();
                                str.Position = 0;
                                DevExpress.XtraPdfViewer.PdfViewer pdfViewer = new DevExpress.XtraPdfViewer.PdfViewer();
                                pdfViewer.LoadDocument(str);
                                pdfViewer.Print(pdfPrinterSettings);
                            }
                        }
                    }
                }
                else if (choix == frmImpTransaction.Choix.pdf || choix == frmImpTransaction.Choix.pdfMs)
                {
                    // The PDF paths build the report with the last flag false, whatever printer is
                    // set.
                    DevExpress.XtraReports.UI.XtraReport xrFacture = ImprimerTransactionGenererXtraReport(connexion.MySqlCommande, lstDetails, impQte, impPrix, impDossierClient,
                        impSeulementGroupe, idConditionVente.GetValueOrDefault(), transaction, idFacture, inscription,
                        lstEntenteProduitClient, lstEntenteCategorieClient, simpleInterLigne,
                        Singleton.GetInstance.GetModuleDistributeurActif, Singleton.GetInstance.SuccursaleActive, false, multiTransaction);

                    // The file is saved through EnregistrerPdfXtraReport with the caller's
                    // directory and name, with the choice value, the attachment flag and the
                    // back-page template id passed on.
                    EnregistrerPdfXtraReport(connexion.MySqlCommande, xrFacture, transaction, multiTransaction, facture, inscription, filename, directory_path, choix, impStoreToile, idConditionVenteVerso.GetValueOrDefault());

                    connexion.MySqlCommande.Connection.Close();

                    // Only pdfMs also exports the report to memory and returns the PDF bytes to
                    // the caller.
                    if (choix == frmImpTransaction.Choix.pdfMs)
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            xrFacture.ExportToPdf(ms, null);
                            ms.Flush();
                            return ms.ToArray();
                        }
                    }
                    return null;
                }
                else if (choix == frmImpTransaction.Choix.courriel)
                {
                    // The recipient client comes from the transaction, or else from the
                    // registration.
                    Comptabilite.Client dev = null;
                    if (transaction != null)
                        dev = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(connexion.MySqlCommande, transaction.IdClient);
                    else if (inscription != null)
                        dev = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(connexion.MySqlCommande, inscription.IdClient);

                    List<Note_PJ> lstPJObligatoire = new List<Note_PJ>();
                    // When the transaction has notes with attachments, the user picks which to
                    // send in a dialog, and only the checked ones are kept.
                    if (transaction != null)
                    {
                        List<Note_PJ> lstNotePieceJointe = Singleton.GetInstance.GetDatabase.GetFacturation.GetNotesPJPourTransactionPieceJointe(transaction.IdTransaction);
                        if (lstNotePieceJointe.Count > 0)
                        {
                            frmTransactionPieceJointe frm = new frmTransactionPieceJointe(transaction.IdTransaction, 0, transaction.Reference.ToString(), frmTransactionPieceJointe.ModeAppel.Transaction);
                            frm.ShowDialog();
                            lstPJObligatoire = frm.lstPieceJointe.FindAll(p => p.Selectionner);
                        }
                    }

                        frmCourrielClient frmCourrielClient = new frmCourrielClient(dev);
                        frmCourrielClient.ShowDialog();

                        // If the e-mail dialog closes with no address chosen, nothing is saved or
                        // sent and null is returned.
                        if (frmCourrielClient.CourrielSelectionne == null || frmCourrielClient.CourrielSelectionne.Count <= 0)
                            return null;

                        // The document number is the invoice number, else the transaction
                        // reference, else the registration number.
                        string docName = string.Empty;
                        if (facture != null)
                            docName = facture.Numero;
                        else if (transaction != null)
                            docName = transaction.Reference.ToString();
                        else if (inscription != null)
                            docName = inscription.Numero.ToString();
                        // The prefix depends on the language and the document kind: invoice I/F,
                        // quote Q/S, sale PA/BV. For example, French invoice 1234 gives the
                        // subject F1234.
                        string typeDocName = string.Empty;
                        if (transaction != null)
                        {
                            if (idFacture > 0)
                                typeDocName = Langue.IsAnglais() ? "I" : "F";
                            else if (transaction.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                                typeDocName = Langue.IsAnglais() ? "Q" : "S";
                            else if (transaction.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
                                typeDocName = Langue.IsAnglais() ? "PA" : "BV";
                            else if (transaction.TypeTransaction == Transaction.TypeDeTransaction.facture || transaction.TypeTransaction == Transaction.TypeDeTransaction.factureDirecte)
                                typeDocName = Langue.IsAnglais() ? "I" : "F";
                        }
                        else if (inscription != null)
                            typeDocName = Langue.IsAnglais() ? "I" : "F";

                        // The mail platform is read from the second entry of the mail settings
                        // file, and only when its first entry is not blank; otherwise the user
                        // platform stays.
                        Parametre.PlatformeCourriel platformeCourriel = Parametre.PlatformeCourriel.usager;
                        string[] appCourriel = LireFichierCourriel();
                        if (!string.IsNullOrWhiteSpace(appCourriel[0]))
                        {
                            Enum.TryParse(appCourriel[1], out platformeCourriel);
                        }

                        DevExpress.XtraReports.UI.XtraReport xrFacture = ImprimerTransactionGenererXtraReport(connexion.MySqlCommande, lstDetails, impQte, impPrix, impDossierClient,
                            impSeulementGroupe, idConditionVente.GetValueOrDefault(), transaction, idFacture, inscription,
                            lstEntenteProduitClient, lstEntenteCategorieClient, simpleInterLigne,
                            Singleton.GetInstance.GetModuleDistributeurActif, Singleton.GetInstance.SuccursaleActive, false, multiTransaction);

                        string pdfFile;
                        // With integrated Outlook the PDF is saved with the caller's path and
                        // name, and an empty result stops the method with null.
                        if (platformeCourriel == Parametre.PlatformeCourriel.outlookIntegrer)
                        {
                            pdfFile = EnregistrerPdfXtraReport(connexion.MySqlCommande, xrFacture, transaction, multiTransaction, facture, inscription, filename, directory_path, frmImpTransaction.Choix.pdf, impStoreToile, idConditionVenteVerso.GetValueOrDefault());
                            if (string.IsNullOrWhiteSpace(pdfFile))
                                return null;
                        }
                        else
                        {
                            // Any other platform writes the PDF to the system temp folder,
                            // replacing directory_path.
                            directory_path = Path.GetTempPath();
                            pdfFile = EnregistrerPdfXtraReport(connexion.MySqlCommande, xrFacture, transaction, multiTransaction, facture, inscription, filename, directory_path, frmImpTransaction.Choix.pdf, impStoreToile, idConditionVenteVerso.GetValueOrDefault());
                        }
                        // The chosen mandatory attachments, if any, are sent together with the
                        // PDF; otherwise only the PDF is attached.
                        if (lstPJObligatoire.Count > 0)
                            OuvrirClientDeMessagerieAvecPJs(frmCourrielClient.CourrielSelectionne, typeDocName + docName, string.Empty, pdfFile, lstPJObligatoire, false);
                        else
                            OuvrirClientDeMessagerie(frmCourrielClient.CourrielSelectionne, typeDocName + docName, pdfFile, false);
                }

                // Closes the shared connection for the printer and e-mail paths before null is
                // returned.
                connexion.MySqlCommande.Connection.Close();
            }
            return null;
        }

    }
}
