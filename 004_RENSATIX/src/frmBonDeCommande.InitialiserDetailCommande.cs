/*
 * Turns purchase-order detail lines held in memory but not yet saved into stored order lines. For
 * each line it works out the cost, retail price, transport provision, foreign-currency cost and
 * converted quantity. The cost is tried in a fixed order: promotion, then supplier agreement for
 * the product, then category margin agreement, then stock history. Two copies of the routine
 * exist: the first uses the default database access, and the second sends every read and the save
 * through a supplied MySqlCommand. Both read shared form state (detailsCommande, commandeEnCours,
 * fournisseurEnCours, cmbDevise, txtTauxChange) and write each new line id back into the in-memory
 * detail. The file also holds two small event handlers and a check that warns when a saved line is
 * tied to an invoice line.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Serialization;

using MySqlConnector;

using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using Entite = RENSATIX.Entites;


using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmBonDeCommande : QRibbonForm
    {
        /// <summary>
        /// Cette fonction est chargée d'uniformiser les détails de commande qui sont en mémoire 
        /// avec les critères par défaut du fournisseur
        /// </summary>
        private void InitialiserDetailCommande()
        {
            // La liste de détails peut être nulle
            if (detailsCommande == null)
                return;
            // The order counts as foreign-currency whenever the selected currency id differs from
            // the accounting default; Convert.ToInt32 turns a null SelectedValue into 0, which
            // also counts as foreign unless the default is 0.
            bool deviseEtrangere = false;
            Parametre.Comptabilite orgCompta = new Parametre.Comptabilite();
            if (Convert.ToInt32(cmbDevise.SelectedValue) != orgCompta.IdDeviseDefaut)
                deviseEtrangere = true;

            // The exchange rate is read from the text box only for a foreign currency; the 0 used
            // otherwise is never applied because every use of tauxChange is guarded by
            // deviseEtrangere.
            decimal tauxChange = deviseEtrangere ?
                Methodes.champDecimal(txtTauxChange.Text.Trim())
                : 0;

            // Each pass builds and saves one new order line from one in-memory detail, then copies
            // the new id back into that detail.
            foreach (Entites.DetailCommande detail in detailsCommande)
            {
                // A line that already has an id was saved before, so skipping it lets this method
                // run again without creating duplicate order lines.
                if (detail.idLigneCommande > 0)
                    continue;

                // Instruction lines and deleted lines are never saved by this routine.
                if (detail.TypeDeLigne == Entites.DetailCommande.TypeLigne.instruction || detail.TypeDeLigne == Entites.DetailCommande.TypeLigne.supprime)
                    continue;

                // The stock record is loaded only when the detail is tied to one; a null stock
                // later makes the price and cost fall back on the product's latest stock entry.
                Stock stock = null;
                if(detail.idStock > 0)
                    stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(detail.idStock);
                // The saved line is a new entity filled field by field; only the fields copied
                // below come from the in-memory detail.
                Entites.DetailCommande commandeAsauver = new Entites.DetailCommande();
                commandeAsauver.SequenceBv = detail.SequenceBv;
                commandeAsauver.idCommande = commandeEnCours.Id;
                // When the current order has no id yet, every line is skipped and keeps
                // idLigneCommande at 0, so a later call will try it again.
                if (commandeAsauver.idCommande == 0) // Cela ne devrait jamais se produire mais certains comptes nous remonte cette erreur
                    continue;

                Detail ligneTransaction = null;
                // A non-zero SequenceBv ties the line to an invoice line; that line is kept for
                // later overrides, and the label takes the invoice transaction's reference as
                // text.
                if (commandeAsauver.SequenceBv != 0)
                {
                    // La ligne de commande provient d'une ligne de facture
                    ligneTransaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(commandeAsauver.SequenceBv);
                    commandeAsauver.etiquette = Singleton.GetInstance.GetDatabase.GetFacturation
                    .GetReferenceParTransac(ligneTransaction.IdTransaction).ToString();


                }

                // The category stays null when the product is not found, which turns off the
                // category agreement, the service flag and the store/toile override further down.
                Entites.Categories categorie = null;
                // When the product is missing, the whole pricing block is skipped and only the
                // invoice-line values (if any) feed cost and transport.
                Entites.Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.idProduit);
                if (produit != null)
                {
                    commandeAsauver.idProduit = produit.id;
                    commandeAsauver.ConversionMetreCarre = produit.ConversionMetreCarre;
                    // The category comes from the cached list LstCategories2, not from a database
                    // query.
                    categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);

                    // A cost of 0 means "not found yet": each later source is tried only while
                    // cout is still 0, so a real zero cost cannot be kept.
                    decimal cout = 0;
                    // The product's latest stock entry is fetched lazily, at most once per line,
                    // and reused for the retail price base, the fallback cost, the transport and
                    // the retail price.
                    Entites.Stock stockDernierCout = null;
                    
                    // The category margin agreement is keyed by category, current supplier and the
                    // product's manufacturer; it is null when there is no category.
                    Entites.Categories.MargeProfit ententeExt = categorie == null ? null : Singleton.GetInstance.GetDatabase.GetCategorie.GetMargeProfit(categorie.IdCategorie, fournisseurEnCours.IdFournisseur,
                        produit.Fabricant);

                    // A positive per-unit transport provision for this supplier and category wins;
                    // otherwise fraisTransport stays unset and may later be taken from stock.
                    var provisionTransport = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetDetail(fournisseurEnCours.IdFournisseur, produit.categorie);
                    if (provisionTransport != null && provisionTransport.ProvisionUnitaire > 0)
                        commandeAsauver.fraisTransport = provisionTransport.ProvisionUnitaire;


                    // DateTime(1,1,1) means "no date". The promotion applies once it has a start
                    // date that is today or earlier. Within the end date (or with no end date),
                    // any non-zero promotion cost is used. After the end date, a positive
                    // promotion cost still applies up to FinPromoCoutant.
                    if (produit.DuPromotion.Date != new DateTime(1,1,1).Date && DateTime.Now.Date >= produit.DuPromotion.Date )
                    {
                        if (produit.AuPromotion.Date == new DateTime(1, 1, 1).Date || DateTime.Now.Date <= produit.AuPromotion.Date)
                        {
                            // Here any non-zero promotion cost is taken, while the post-promotion
                            // branch below requires it to be positive.
                            if (produit.CoutPromotion != 0)
                                cout = Convert.ToDecimal(produit.CoutPromotion);
                        }
                        else if (produit.FinPromoCoutant.HasValue && DateTime.Now.Date <= produit.FinPromoCoutant.Value.Date)
                        {
                            if (produit.CoutPromotion > 0)
                            {
                                cout = Convert.ToDecimal(produit.CoutPromotion);
                            }
                        }
                    }
                    // Without a promotion cost, the cost is derived from the retail price base
                    // (PDSF) through the supplier agreements.
                    if(cout == 0)
                    {
                        // A missing or zero PDSF is replaced by the linked stock's retail price,
                        // or by the latest stock entry's retail price when no stock is linked.
                        decimal pdsf = produit.PDSF ?? 0;
                        if (pdsf == 0 && stock != null)
                            pdsf = Convert.ToDecimal(stock.PrixDetail);
                        else if (pdsf == 0 && stock == null)
                        {
                            if (stockDernierCout == null)
                                stockDernierCout = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(
                                commandeAsauver.idProduit);
                            pdsf = Convert.ToDecimal(stockDernierCout.PrixDetail);
                        }

                        // Chercher un coûtant spécifique pour ce produit dans l'entente fournisseur
                        Entites.Produit.EntenteFournisseur ententeProduit = Singleton.GetInstance.GetDatabase.GetProduit.GetEntenteFournisseur(produit.id, fournisseurEnCours.IdFournisseur);
                        // A product agreement with a PDSF discount takes priority: PDSF 100 with
                        // EscompteSurPDSF 0.25 gives 100 - 25.00 = 75, and EscompteAdditionnel
                        // 0.10 then gives 75 - 7.50 = 67.50. Without that discount, a positive net
                        // supplier price is used as is.
                        if (ententeProduit != null)
                        {
                            // Pour certains fournisseurs on a l'escompte sur le PDSF directement dans ÉRable
                            if (ententeProduit.EscompteSurPDSF > 0)
                            {
                                cout = pdsf - Math.Round(pdsf * ententeProduit.EscompteSurPDSF.Value, 2, MidpointRounding.AwayFromZero);
                                if (ententeProduit.EscompteAdditionnel != null)
                                    cout = Math.Round(cout - (cout * ententeProduit.EscompteAdditionnel.Value), 2, MidpointRounding.AwayFromZero);
                            }
                            else if(ententeProduit.PrixFournisseurNet > 0)
                            {
                                cout = ententeProduit.PrixFournisseurNet.Value;
                            }

                            // An agreement that has not started yet, or has already ended, sets
                            // the cost back to 0 so that the category agreement and stock
                            // fallbacks are tried.
                            if (ententeProduit.DateEffective != null && ententeProduit.DateEffective.Value.Date > DateTime.Now.Date)
                                cout = 0;
                            if (ententeProduit.DateFin != null && ententeProduit.DateFin.Value.Date < DateTime.Now.Date)
                                cout = 0;
                        }
                        
                        // Category agreement fallback: PDSF 80 with EscPrix 0.20 gives 64.00, and
                        // EscAdditionnel 0.05 then gives 64 - 3.20 = 60.80; with no EscPrix the
                        // cost stays 0.
                        if (cout == 0)
                        {
                            if (ententeExt != null)
                            {
                                    if (ententeExt.EscPrix.HasValue)
                                    {
                                        cout = Math.Round(pdsf - (pdsf * ententeExt.EscPrix.Value), 2, MidpointRounding.AwayFromZero);

                                        if (ententeExt.EscAdditionnel != null)
                                            cout = Math.Round(cout - (cout * ententeExt.EscAdditionnel.Value), 2, MidpointRounding.AwayFromZero);
                                }
                            }
                        }
                    }
                    // Last resort: the purchase cost of the linked stock, or of the latest stock
                    // entry. Transport is also taken from that stock when no positive provision
                    // was set above.
                    if (cout == 0)
                    {
                        // Si le coût n'est pas configuré pour ce produit, prendre le précédent entré
                        // Le coûtant est inversé au niveau du stock et du produit
                        if (stock == null)
                        {
                            if(stockDernierCout == null)
                                stockDernierCout = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(
                            commandeAsauver.idProduit);

                            cout = Convert.ToDecimal(stockDernierCout.coutAchat);

                            if (commandeAsauver.fraisTransport <= 0)
                                commandeAsauver.fraisTransport = stockDernierCout.prixTransport;

                        }
                        else
                        {
                            cout = Convert.ToDecimal(stock.coutAchat);
                            
                            if (commandeAsauver.fraisTransport <= 0)
                                commandeAsauver.fraisTransport = stock.prixTransport;
                        }
                    }
                    // The cost is kept as decimal during the calculation and converted to double
                    // only when stored.
                    commandeAsauver.cout = Convert.ToDouble(cout);
                    // idStock 0 records that the line is not tied to a stock entry.
                    if (stock == null)
                        commandeAsauver.idStock = 0;
                    else
                        commandeAsauver.idStock = stock.id;
                    // Vérifier s'il y a une majoration associée à l'entente fournisseur pour la catégorie
                    // du produit
                    if (ententeExt != null && ententeExt.MajCout != null)
                        {
                            // With a category markup, the retail price is the stock purchase cost
                            // times (1 + MajCout), not the cost worked out above. For example, 40
                            // with MajCout 0.35 gives 54.00. Without a markup, the retail price is
                            // copied from the linked stock, or else from the latest stock entry.
                            if (stock == null)
                            {
                                if (stockDernierCout == null)
                                    stockDernierCout = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(
                            commandeAsauver.idProduit);
                                commandeAsauver.PrixDetail = Convert.ToDouble(Math.Round(Convert.ToDecimal(stockDernierCout.coutAchat) * (ententeExt.MajCout.Value + 1), 2, MidpointRounding.AwayFromZero));
                            }
                            else
                            {
                                commandeAsauver.PrixDetail = Convert.ToDouble(Math.Round(Convert.ToDecimal(stock.coutAchat) * (ententeExt.MajCout.Value + 1), 2, MidpointRounding.AwayFromZero));
                            }
                        }
                        else
                            // Cas stock null pour les produits qui ne peuvent être ajoutés au stock
                            if (stock != null)
                                commandeAsauver.PrixDetail = stock.PrixDetail;
                            else if(stockDernierCout != null)
                            commandeAsauver.PrixDetail = stockDernierCout.PrixDetail;
                            else
                            {
                                // Neither stock record was loaded on the way here, so the latest
                                // stock entry is fetched now just for its retail price.
                                stockDernierCout = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(
                            commandeAsauver.idProduit);

                                commandeAsauver.PrixDetail = stockDernierCout.PrixDetail;
                            }
                }
                else if(ligneTransaction != null)
                {
                    // Without a product record, an invoice-sourced line copies the invoice line's
                    // cost and transport provision, each 0 when missing.
                    commandeAsauver.cout = ligneTransaction.Cout.HasValue? Convert.ToDouble(ligneTransaction.Cout.Value) : 0;
                    commandeAsauver.fraisTransport = ligneTransaction.ProvisionTransport.HasValue ? Convert.ToDouble(ligneTransaction.ProvisionTransport): 0;
                }
                
                // The quantity to order comes straight from the in-memory detail and drives the
                // converted quantity below.
                commandeAsauver.ACommander = detail.ACommander;
                decimal? coutDevise = null;
                decimal? QteMC = null;

                // Foreign cost is the cost times the exchange rate, rounded to 2 decimals: 12.50
                // at 1.30 gives 16.25.
                if (deviseEtrangere)
                    coutDevise = Math.Round(Convert.ToDecimal(commandeAsauver.cout) * tauxChange, 2, MidpointRounding.AwayFromZero);

                if (commandeAsauver.ConversionMetreCarre == Entites.Produit.TypeConversion.metrecarre)
                {
                    // Square-metre products divide the ordered quantity by 10.764 and round to 4
                    // decimals, so 100 becomes 9.2902. The foreign cost per unit is multiplied by
                    // the same factor, so 2.00 becomes 21.53.
                    QteMC = Math.Round(commandeAsauver.ACommander / 10.764m, 4, MidpointRounding.AwayFromZero);

                    if (coutDevise != null)
                        coutDevise = Math.Round(coutDevise.Value * 10.764m, 2, MidpointRounding.AwayFromZero);
                }
                else if (commandeAsauver.ConversionMetreCarre == Entites.Produit.TypeConversion.pmp)
                {
                    // For board-measure (pmp) products the product is reloaded, and its unit type
                    // comes from the cached LstMesures. The quantity and foreign cost are
                    // converted to pmp, and each result is kept only when its conversion reports
                    // success.
                    Entites.Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(commandeAsauver.idProduit);
                    if (prod != null)
                    {

                        var (okQte, qteSurMesure) = Methodes.ConvertirQte(prod, commandeAsauver.ACommander,
                            Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure,
                            Entites.Mesure.TypeUniteMesure.pmp, 4);
                        if (okQte)
                            QteMC = qteSurMesure;

                        if (coutDevise != null)
                        {
                            var (okCout, cout) = Methodes.ConvertirPrix(prod, coutDevise.Value,
                                Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure,
                            Entites.Mesure.TypeUniteMesure.pmp);
                            if (okCout)
                                coutDevise = cout;
                        }
                    }
                }
                // Lines not sourced from an invoice get an empty label rather than null.
                if (commandeAsauver.etiquette == null)
                    commandeAsauver.etiquette = string.Empty;
                // Service is true only for a category flagged as a service that is ordered; a
                // missing category gives false.
                if (categorie != null && categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.serviceCommandee)
                    commandeAsauver.Service = true;
                else
                    commandeAsauver.Service = false;
                commandeAsauver.idSuccursale = commandeEnCours.IdSuccursale;
                // A new line starts with nothing ordered or received, and its reception date is
                // the same empty-date value the promotion checks use.
                commandeAsauver.qteCommande = 0;
                commandeAsauver.qteRecu = 0;
                commandeAsauver.dateReception = new DateTime(1, 1, 1);
                // The unit of measure comes from the detail, but is replaced by the invoice line's
                // unit (0 when missing) just below for invoice-sourced lines.
                commandeAsauver.idUMesure = detail.idUMesure;
                commandeAsauver.CoutDeviseEtrangere = coutDevise;
                commandeAsauver.QuantiteMC = QteMC;
                // Invoice-sourced lines take several values from the invoice side, applied after
                // pricing so that they override it.
                if (ligneTransaction != null)
                {
                    commandeAsauver.idUMesure = ligneTransaction.IdUniteMesure.HasValue ? ligneTransaction.IdUniteMesure.Value : 0;

                    // For store/toile categories, the invoice line's cost and price replace the
                    // computed values, each only when present.
                    if (categorie != null && categorie.CategoriePourStoreToile)
                    {
                        if(ligneTransaction.Cout.HasValue)
                            commandeAsauver.cout = Convert.ToDouble(ligneTransaction.Cout.Value);
                        if (ligneTransaction.Prix.HasValue)
                            commandeAsauver.PrixDetail = Convert.ToDouble(ligneTransaction.Prix.Value);
                    }

                    // An unprocessed order request for this invoice line, in "reserved at
                    // supplier" status, marks the line as a supplier reservation.
                    Transaction.DemandeCommande.Detail demandeExiste = Singleton.GetInstance.GetDatabase.GetProduitACommander.GetDemandeNonTraite(ligneTransaction.IdLigneTransaction);
                    if (demandeExiste != null)
                    {
                        if (demandeExiste.Statut == Transaction.Detail.Statut.aReserveChezFournisseur)
                            commandeAsauver.TypeDeCommande = DetailCommande.Type.reserveChezFourn;
                    }

                    // The required date on the request becomes the planned delivery date; when
                    // there is none, the planned date stays unset for invoice-sourced lines.
                    var dateRequise = Singleton.GetInstance.GetDatabase.GetProduitACommander.GetDateRequiseParIdLigneTransac(ligneTransaction.IdLigneTransaction);
                    if (dateRequise != null)
                        commandeAsauver.dateLivraisonPrevue = dateRequise.Value;
                }
                else
                    commandeAsauver.dateLivraisonPrevue = detail.dateLivraisonPrevue;
                // The line is saved first and only then given its generated id; that id is copied
                // back into the detail so later calls skip it.
                commandeAsauver.Enregistrer(false);
                commandeAsauver.AttribuerIdApresCreation();

                detail.idLigneCommande = commandeAsauver.idLigneCommande;
                // For a foreign currency this handler runs once after each saved line, not once
                // per call, and receives null sender and arguments.
                if(deviseEtrangere)
                    btnDeviseEtrangere_Click(null, null);
            }
        }


        /// <summary>
        /// Cette fonction est chargée d'uniformiser les détails de commande qui sont en mémoire 
        /// avec les critères par défaut du fournisseur
        /// </summary>
        private void InitialiserDetailCommande2(MySqlCommand commande)
        {
            // La liste de détails peut être nulle
            if (detailsCommande == null)
                return;
            // Same logic as InitialiserDetailCommande, but every read and the save go through the
            // caller's MySqlCommand, so they share its connection and any transaction set on it.
            bool deviseEtrangere = false;
            // Accounting settings are also read through the supplied command.
            Parametre.Comptabilite orgCompta = new Parametre.Comptabilite(commande);
            if (Convert.ToInt32(cmbDevise.SelectedValue) != orgCompta.IdDeviseDefaut)
                deviseEtrangere = true;

            decimal tauxChange = deviseEtrangere ?
                Methodes.champDecimal(txtTauxChange.Text.Trim())
                : 0;

            // Each detail goes through the same steps as in the first method: skip saved or
            // non-product lines, compute prices, save, write the id back.
            foreach (Entites.DetailCommande detail in detailsCommande)
            {
                if (detail.idLigneCommande > 0)
                    continue;

                if (detail.TypeDeLigne == Entites.DetailCommande.TypeLigne.instruction || detail.TypeDeLigne == Entites.DetailCommande.TypeLigne.supprime)
                    continue;

                Stock stock = null;
                if (detail.idStock > 0)
                    stock = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, detail.idStock);
                Entites.DetailCommande commandeAsauver = new Entites.DetailCommande();
                commandeAsauver.SequenceBv = detail.SequenceBv;
                commandeAsauver.idCommande = commandeEnCours.Id;
                // A missing order id skips every line, leaving each one with id 0 for a later
                // call.
                if (commandeAsauver.idCommande == 0) // Cela ne devrait jamais se produire mais certains comptes nous remonte cette erreur
                    continue;

                Detail ligneTransaction = null;
                if (commandeAsauver.SequenceBv != 0)
                {
                    // La ligne de commande provient d'une ligne de facture
                    ligneTransaction = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, commandeAsauver.SequenceBv);
                    commandeAsauver.etiquette = Singleton.GetInstance.GetDatabase2.GetFacturation
                    .GetReferenceParTransac(commande, ligneTransaction.IdTransaction).ToString();


                }

                Entites.Categories categorie = null;
                Entites.Produit produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, detail.idProduit);
                if (produit != null)
                {
                    commandeAsauver.idProduit = produit.id;
                    commandeAsauver.ConversionMetreCarre = produit.ConversionMetreCarre;
                    categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);

                    // As in the first method, 0 means "no cost found yet", and the latest stock
                    // entry is loaded at most once per line.
                    decimal cout = 0;
                    Entites.Stock stockDernierCout = null;

                    Entites.Categories.MargeProfit ententeExt = categorie == null ? null : Singleton.GetInstance.GetDatabase2.GetCategorie.GetMargeProfit(commande, categorie.IdCategorie, fournisseurEnCours.IdFournisseur,
                        produit.Fabricant);




                    var provisionTransport = Singleton.GetInstance.GetDatabase2.GetProvisionTransport.GetDetail(commande, fournisseurEnCours.IdFournisseur, produit.categorie);
                    if (provisionTransport != null && provisionTransport.ProvisionUnitaire > 0)
                        commandeAsauver.fraisTransport = provisionTransport.ProvisionUnitaire;


                    // The promotion window follows the same rules as above, with DateTime(1,1,1)
                    // meaning "no date".
                    if (produit.DuPromotion.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date >= produit.DuPromotion.Date)
                    {
                        if (produit.AuPromotion.Date == new DateTime(1, 1, 1).Date || DateTime.Now.Date <= produit.AuPromotion.Date)
                        {
                            if (produit.CoutPromotion != 0)
                                cout = Convert.ToDecimal(produit.CoutPromotion);
                        }
                        else if (produit.FinPromoCoutant.HasValue && DateTime.Now.Date <= produit.FinPromoCoutant.Value.Date)
                        {
                            if (produit.CoutPromotion > 0)
                            {
                                cout = Convert.ToDecimal(produit.CoutPromotion);
                            }
                        }
                    }
                    if (cout == 0)
                    {
                        decimal pdsf = produit.PDSF ?? 0;
                        if (pdsf == 0 && stock != null)
                            pdsf = Convert.ToDecimal(stock.PrixDetail);
                        else if (pdsf == 0 && stock == null)
                        {
                            if (stockDernierCout == null)
                                stockDernierCout = Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(commande,
                                commandeAsauver.idProduit);
                            pdsf = Convert.ToDecimal(stockDernierCout.PrixDetail);
                        }

                        // Chercher un coûtant spécifique pour ce produit dans l'entente fournisseur
                        Entites.Produit.EntenteFournisseur ententeProduit = Singleton.GetInstance.GetDatabase2.GetProduit.GetEntenteFournisseur(commande, produit.id, fournisseurEnCours.IdFournisseur);
                        if (ententeProduit != null)
                        {
                            // Pour certains fournisseurs on a l'escompte sur le PDSF directement dans ÉRable
                            if (ententeProduit.EscompteSurPDSF > 0)
                            {
                                // PDSF discount then additional discount, each rounded half away
                                // from zero: 50 at 0.20 gives 40.00, then 0.10 gives 36.00.
                                cout = pdsf - Math.Round(pdsf * ententeProduit.EscompteSurPDSF.Value, 2, MidpointRounding.AwayFromZero);
                                if (ententeProduit.EscompteAdditionnel != null)
                                    cout = Math.Round(cout - (cout * ententeProduit.EscompteAdditionnel.Value), 2, MidpointRounding.AwayFromZero);
                            }
                            else if (ententeProduit.PrixFournisseurNet > 0)
                            {
                                cout = ententeProduit.PrixFournisseurNet.Value;
                            }

                            // An agreement outside its start and end dates is ignored by resetting
                            // the cost to 0.
                            if (ententeProduit.DateEffective != null && ententeProduit.DateEffective.Value.Date > DateTime.Now.Date)
                                cout = 0;
                            if (ententeProduit.DateFin != null && ententeProduit.DateFin.Value.Date < DateTime.Now.Date)
                                cout = 0;
                        }

                        if (cout == 0)
                        {
                            if (ententeExt != null)
                            {
                                if (ententeExt.EscPrix.HasValue)
                                {
                                    cout = Math.Round(pdsf - (pdsf * ententeExt.EscPrix.Value), 2, MidpointRounding.AwayFromZero);

                                    if (ententeExt.EscAdditionnel != null)
                                        cout = Math.Round(cout - (cout * ententeExt.EscAdditionnel.Value), 2, MidpointRounding.AwayFromZero);
                                }
                            }
                        }
                    }
                    // The final fallback takes the stock purchase cost and, when needed, its
                    // transport, exactly as in the first method.
                    if (cout == 0)
                    {
                        // Si le coût n'est pas configuré pour ce produit, prendre le précédent entré
                        // Le coûtant est inversé au niveau du stock et du produit
                        if (stock == null)
                        {
                            if (stockDernierCout == null)
                                stockDernierCout = Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(commande,
                            commandeAsauver.idProduit);

                            cout = Convert.ToDecimal(stockDernierCout.coutAchat);

                            if (commandeAsauver.fraisTransport <= 0)
                                commandeAsauver.fraisTransport = stockDernierCout.prixTransport;

                        }
                        else
                        {
                            cout = Convert.ToDecimal(stock.coutAchat);

                            if (commandeAsauver.fraisTransport <= 0)
                                commandeAsauver.fraisTransport = stock.prixTransport;
                        }
                    }
                    commandeAsauver.cout = Convert.ToDouble(cout);
                    if (stock == null)
                        commandeAsauver.idStock = 0;
                    else
                        commandeAsauver.idStock = stock.id;
                    // Vérifier s'il y a une majoration associée à l'entente fournisseur pour la catégorie
                    // du produit
                    if (ententeExt != null && ententeExt.MajCout != null)
                        {
                            // The markup is applied to the stock purchase cost: 20 with MajCout
                            // 0.50 gives 30.00.
                            if (stock == null)
                            {
                                if (stockDernierCout == null)
                                    stockDernierCout = Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(commande,
                            commandeAsauver.idProduit);
                                commandeAsauver.PrixDetail = Convert.ToDouble(Math.Round(Convert.ToDecimal(stockDernierCout.coutAchat) * (ententeExt.MajCout.Value + 1), 2, MidpointRounding.AwayFromZero));
                            }
                            else
                            {
                                commandeAsauver.PrixDetail = Convert.ToDouble(Math.Round(Convert.ToDecimal(stock.coutAchat) * (ententeExt.MajCout.Value + 1), 2, MidpointRounding.AwayFromZero));
                            }
                        }
                        else
                            // Cas stock null pour les produits qui ne peuvent être ajoutés au stock
                            if (stock != null)
                            commandeAsauver.PrixDetail = stock.PrixDetail;
                        else if (stockDernierCout != null)
                            commandeAsauver.PrixDetail = stockDernierCout.PrixDetail;
                        else
                        {
                            // The latest stock entry is loaded here only because no earlier step
                            // needed it.
                            stockDernierCout = Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(commande,
                        commandeAsauver.idProduit);

                            commandeAsauver.PrixDetail = stockDernierCout.PrixDetail;
                        }
                }
                else if (ligneTransaction != null)
                {
                    commandeAsauver.cout = ligneTransaction.Cout.HasValue ? Convert.ToDouble(ligneTransaction.Cout.Value) : 0;
                    commandeAsauver.fraisTransport = ligneTransaction.ProvisionTransport.HasValue ? Convert.ToDouble(ligneTransaction.ProvisionTransport) : 0;
                }

                commandeAsauver.ACommander = detail.ACommander;
                decimal? coutDevise = null;
                decimal? QteMC = null;

                // Foreign cost conversion and square-metre or pmp adjustments match the first
                // method.
                if (deviseEtrangere)
                    coutDevise = Math.Round(Convert.ToDecimal(commandeAsauver.cout) * tauxChange, 2, MidpointRounding.AwayFromZero);

                if (commandeAsauver.ConversionMetreCarre == Entites.Produit.TypeConversion.metrecarre)
                {
                    QteMC = Math.Round(commandeAsauver.ACommander / 10.764m, 4, MidpointRounding.AwayFromZero);

                    if (coutDevise != null)
                        coutDevise = Math.Round(coutDevise.Value * 10.764m, 2, MidpointRounding.AwayFromZero);
                }
                else if (commandeAsauver.ConversionMetreCarre == Entites.Produit.TypeConversion.pmp)
                {
                    Entites.Produit prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, commandeAsauver.idProduit);
                    if (prod != null)
                    {

                        var (okQte, qteSurMesure) = Methodes.ConvertirQte(prod, commandeAsauver.ACommander,
                            Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure,
                            Entites.Mesure.TypeUniteMesure.pmp, 4);
                        if (okQte)
                            QteMC = qteSurMesure;

                        if (coutDevise != null)
                        {
                            var (okCout, cout) = Methodes.ConvertirPrix(prod, coutDevise.Value,
                                Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure,
                            Entites.Mesure.TypeUniteMesure.pmp);
                            if (okCout)
                                coutDevise = cout;
                        }
                    }
                }
                if (commandeAsauver.etiquette == null)
                    commandeAsauver.etiquette = string.Empty;
                if (categorie != null && categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.serviceCommandee)
                    commandeAsauver.Service = true;
                else
                    commandeAsauver.Service = false;
                commandeAsauver.idSuccursale = commandeEnCours.IdSuccursale;
                commandeAsauver.qteCommande = 0;
                commandeAsauver.qteRecu = 0;
                commandeAsauver.dateReception = new DateTime(1, 1, 1);
                commandeAsauver.idUMesure = detail.idUMesure;
                commandeAsauver.CoutDeviseEtrangere = coutDevise;
                commandeAsauver.QuantiteMC = QteMC;
                if (ligneTransaction != null)
                {
                    commandeAsauver.idUMesure = ligneTransaction.IdUniteMesure.HasValue ? ligneTransaction.IdUniteMesure.Value : 0;

                    if (categorie != null && categorie.CategoriePourStoreToile)
                    {
                        if (ligneTransaction.Cout.HasValue)
                            commandeAsauver.cout = Convert.ToDouble(ligneTransaction.Cout.Value);
                        if (ligneTransaction.Prix.HasValue)
                            commandeAsauver.PrixDetail = Convert.ToDouble(ligneTransaction.Prix.Value);
                    }

                    Transaction.DemandeCommande.Detail demandeExiste = Singleton.GetInstance.GetDatabase2.GetProduitACommander.GetDemandeNonTraite(commande, ligneTransaction.IdLigneTransaction);
                    if (demandeExiste != null)
                    {
                        if (demandeExiste.Statut == Transaction.Detail.Statut.aReserveChezFournisseur)
                            commandeAsauver.TypeDeCommande = DetailCommande.Type.reserveChezFourn;
                    }

                    var dateRequise = Singleton.GetInstance.GetDatabase2.GetProduitACommander.GetDateRequiseParIdLigneTransac(commande, ligneTransaction.IdLigneTransaction);
                    if (dateRequise != null)
                        commandeAsauver.dateLivraisonPrevue = dateRequise.Value;
                }
                else
                    commandeAsauver.dateLivraisonPrevue = detail.dateLivraisonPrevue;
                // Saving and fetching the new id both use the supplied command, so they run on the
                // same connection as the reads above.
                commandeAsauver.Enregistrer2(commande, false);
                commandeAsauver.AttribuerIdApresCreation2(commande);

                detail.idLigneCommande = commandeAsauver.idLigneCommande;
                // This handler is called once for every saved line when the currency is foreign.
                if (deviseEtrangere)
                    btnDeviseEtrangere_Click(null, null);
            }
        }

        /// <summary>
        /// Selects all text in the sender; the cast means this handler can only be wired to TextBox
        /// controls.
        /// </summary>
        private void SelectAllEvent(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        private void CheckChangedSeVendALaBoite(object sender, EventArgs e)
        {
            // Checking the full-box option reruns the quantity validation with null arguments;
            // unchecking it does nothing here.
            if (chkBoiteComplete.Checked)
                txtCommande_Validating(null, null);
        }

        /// <summary>
        /// Cette fonction se charge de prévenir qu'un produit ne peut pas
        /// être ajouté à une commande parce que ce dernier fait déjà parti d'une commande
        /// en cours non traitée
        /// </summary>
        /// <param name="commande"></param>
        /// <returns></returns>
        private bool VerifierDetailExiste(MySqlCommand commande)
        {
            // Vérifier que le détail n'est pas déjà dans une commande qui n'est pas à l'encaissé
            // À la place, comparer avec les informations relatives à la transaction
            if (detailsCommande == null)
                return false;

            // The first detail that is both saved and tied to an invoice line shows the warning
            // and returns true, so later details are not examined.
            foreach (var detail in detailsCommande)
            {
                // Unsaved lines and lines not sourced from an invoice never trigger the warning.
                if (detail.idLigneCommande == 0 || detail.SequenceBv == 0)
                    continue;

                // The invoice line is read through the supplied command only for its description
                // in the message.
                Transaction.Detail existDetail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, detail.SequenceBv);
                string message =
                Langue.IsAnglais()
? string.Format("This product : {0} is currently in a pending order. You can not save this purchase order.", existDetail.Description)
: string.Format("Ce produit : {0} est présentement dans une commande en cours. Vous ne pouvez pas enregistrer cette commande.", existDetail.Description);
                // The message is shown in English or French according to Langue.IsAnglais, under
                // the caption "Attention".
                MessageBox.Show(message, "Attention");
                return true;
            }

            // False means no detail triggered the warning, including when the list is empty.
            return false;
        }
    }
}
