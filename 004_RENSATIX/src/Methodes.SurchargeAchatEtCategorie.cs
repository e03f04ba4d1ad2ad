/*
 * Computes the purchase surcharge of a sales transaction and keeps it as a single line for the
 * surcharge product set in Parametre, and moves a product to another category while adjusting its
 * stock records. CalculerSurchargeAchat sums, in SQL, each line's net amount times its stored
 * surcharge rate. It then updates, deletes or inserts the surcharge line, writes daily and
 * tracking entries, and for invoices recomputes the invoice totals and client entry. The two
 * MiseAJourTauxSurcharge methods write the per-line rate that this sum reads, so they need to run
 * first for the rate to be current. ChangerLaCategorie merges or splits stock records when the
 * reservation mode changes. All methods share the caller's MySqlCommand, and the statements shown
 * here clear its parameters after running.
 */
using WELMEVEX;
using Google.Apis.Storage.v1;
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Does nothing unless a surcharge product id above 0 is set, the transaction has no
        /// online-order id and that product exists. The surcharge line always has quantity pp (1)
        /// and a price equal to the whole surcharge, so its unit price is the total.
        /// </summary>
        public static void CalculerSurchargeAchat(MySqlCommand commande, int idTransaction, Transaction transactionEnCours, int idusager, List<Entites.Categories> lstcats, List<TypeEntite> lstStatutIns, bool isAnglais)
        {
            // Quantity written on the surcharge line, whether it is updated or inserted.
            int pp = 1;
            GetDatabase2 gdb = new GetDatabase2();

            // Settings are read through the same command, and so on the same connection, as the
            // writes that follow.
            Entites.Parametre parametre = new Entites.Parametre(commande, null, null, true);

            if (parametre.IdProduitSurchargeAchat > 0 && !transactionEnCours.IdCommandeEnLigne.HasValue)
            {
                Produit prod = gdb.GetProduit.GetProduitParId(commande, parametre.IdProduitSurchargeAchat);

                if (prod != null)
                {
                    // These parameters stay on the shared command only until the reader is done;
                    // the Clear below lets later helper calls start with an empty parameter list.
                    commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = idTransaction;
                    commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = parametre.IdProduitSurchargeAchat;
                    commande.Parameters.Add("@date_transaction", MySqlDbType.Date).Value = transactionEnCours.DateTransaction.Date;
                    // Each counted line adds qte × prix × (1 − escompte) × surcharge_achat, with a
                    // null discount or rate taken as 0. For example, qte 2, prix 10.00, escompte
                    // 0.1 and rate 0.05 give 2 × 10 × 0.9 × 0.05 = 0.90. The surcharge line itself
                    // is left out so it is not charged on itself, and lines that have a return row
                    // are skipped by the LEFT JOIN null test. With no matching rows the outer
                    // IFNULL yields 0.
                    commande.CommandText = @"SELECT IFNULL( SUM( td.qte_vendue * td.prix * (1 - IFNULL(td.escompte, 0)) * IFNULL(td.surcharge_achat, 0) ), 0 ) FROM transactions_detail td LEFT JOIN transactions_retour r ON r.idlignetransaction_retourne = td.idtransactions_detail WHERE td.idtransaction = @idtransaction AND  (td.idproduit IS NULL OR td.idproduit != @idproduit) AND r.idlignetransaction_retourne IS NULL;";// idproduit != idproduitSurcharge

                    // The reader is disposed before any other statement runs, since a connection
                    // can't execute a new command while a reader is still open.
                    MySqlDataReader Mreader = commande.ExecuteReader();

                    decimal newPrixSurAchat = 0;

                    // Rounded to cents, away from zero: 0.905 becomes 0.91. A missing row leaves
                    // 0.
                    if (Mreader.Read()) newPrixSurAchat = Math.Round(Mreader.GetDecimal(0), 2, MidpointRounding.AwayFromZero);

                    Mreader.Dispose();
                    commande.Parameters.Clear();

                    // A positive id means the transaction already holds a surcharge line;
                    // otherwise one may be inserted below.
                    int idLigneTransactionDuProduit = gdb.GetFacturation.GetIdLigneTransactionDansTransaction(commande, parametre.IdProduitSurchargeAchat, idTransaction);

                    Transaction.Detail detail = null;

                    if (idLigneTransactionDuProduit > 0)
                    {
                        detail = gdb.GetFacturation.GetDetailParId(commande, idLigneTransactionDuProduit);

                        // An existing surcharge line already attached to an invoice is left as it
                        // is, except on a direct invoice.
                        if (detail.IdFacture != null && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.factureDirecte) return;

                        decimal qtevendueini = detail.QteVendue.GetValueOrDefault();
                        decimal prixini = detail.Prix.GetValueOrDefault();
                        decimal prixvenduini = detail.Prix.GetValueOrDefault(); ;
                        // The old line total is qte × round(prix − prix × escompte / 100), rounded
                        // to cents. With qte 1, prix 0.90 and no discount it is 0.90. It is
                        // compared with the new total to decide whether anything is logged.
                        decimal totalini = Math.Round(qtevendueini * Math.Round(prixini - prixvenduini * (detail.Escompte.GetValueOrDefault() / 100), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                        decimal qtevendueinitial = detail.QteVendue.GetValueOrDefault();
                        decimal prixventeinitial = detail.Prix.GetValueOrDefault(); ;

                        // The line is refreshed from the product and the new amount: quantity 1,
                        // no cost, and the surcharge as both price and regular price.
                        detail.Description = prod.Description;
                        detail.QteVendue = pp;
                        detail.Cout = null;
                        detail.Prix = newPrixSurAchat;
                        detail.IdProduit = parametre.IdProduitSurchargeAchat;
                        detail.IdStock = gdb.GetStock.GetStockParIdProduit(commande, prod.id).id;
                        detail.IdUniteMesure = prod.uniteMesure;
                        detail.PrixRegulier = newPrixSurAchat;

                        // The regular price is always written, but the full update runs only for a
                        // positive amount, because a zero amount leads to deleting the line
                        // further down.
                        detail.UpdatePrixRegulier(commande, newPrixSurAchat);
                        if (newPrixSurAchat > 0) detail.Update2(commande);

                        bool HasBeenModified = false;
                        int nextline = gdb.GetFacturation.GetProchaineLigne(commande, idTransaction) - 1;
                        if (nextline != detail.Ligne)
                        {
                            if (newPrixSurAchat > 0)
                            {
                                detail.Ligne = nextline + 1;
                                detail.UpdateLigne2(commande, detail.Ligne);
                            }
                            HasBeenModified = true;
                        }

                        decimal qtevendueDiff = detail.QteVendue.GetValueOrDefault();
                        decimal prixDiff = detail.Prix.GetValueOrDefault();
                        decimal prixventeDiff = detail.Prix.GetValueOrDefault();
                        // The new total uses the same formula as totalini. With quantity 1 and no
                        // discount it equals the new price, e.g. 1.25.
                        decimal totalModif = Math.Round(qtevendueDiff * Math.Round(prixDiff - prixventeDiff * (detail.Escompte.GetValueOrDefault() / 100), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                        bool productSupressed = false;

                        // Logging, deletion of a zero line and invoice recalculation happen only
                        // when the total actually changed.
                        if (totalModif != totalini)
                        {
                            GetDatabase.StructPriorite structPriorite = new GetDatabase.StructPriorite();
                            if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                            {
                                // Quotes (soumission) get no daily entry. Other types record the
                                // difference, e.g. 1.25 − 0.90 = 0.35.
                                Transaction.DuJour duJour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0, (totalModif - totalini), transactionEnCours.TypeTransaction, Transaction.DuJour.ActionPosee.modificationPrix, transactionEnCours.IdSuccursale);
                                duJour.Insert2(commande);
                            }

                            detail.IdCategorie = prod.categorie;
                            detail.Categorie = lstcats.Find(c => c.IdCategorie == prod.categorie);
                            // The category is set first so the tracking entry carries it.
                            // ValeurModifie is old price minus new price, e.g. 0.90 − 1.25 =
                            // −0.35.
                            SuiviTransaction.Detail suiviTransaction = new SuiviTransaction.Detail(DateTime.Now, detail.IdLigneTransaction, idusager, SuiviTransaction.ActionPosee.changementPrix, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, detail, structPriorite, parametre.LocRetourBloque, lstcats, lstStatutIns, isAnglais, parametre, commande)
                            {
                                ValeurModifie = prixventeinitial - (detail.Prix ?? 0),
                            };
                            suiviTransaction.Insert2(commande);

                            // A zero or negative surcharge removes the line only after it has been
                            // logged. The flag stops the second delete check below from deleting
                            // it again.
                            if (newPrixSurAchat <= 0 && !productSupressed)
                            {
                                detail.Delete(commande, idusager);
                                productSupressed = true;
                            }

                            // For regular and direct invoices, the invoice subtotal is rebuilt
                            // from all of its lines, so it includes the surcharge line as just
                            // written or deleted.
                            if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.facture || transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.factureDirecte)
                            {
                                Transaction.Facture facture = gdb.GetFacturation.GetFactureParIdTransaction(commande, transactionEnCours.IdTransaction);

                                if (facture != null)
                                {
                                    List<Transaction.Detail> lstDetailsFacture = gdb.GetFacturation.GetLstDetailParFacture(commande, facture.IdFacture);

                                    // Somme de Prix*QteVendue pour chaque Detail
                                    decimal newSousTotal = lstDetailsFacture.Sum(dd => {
                                        decimal dd_qteVendue2 = dd.QteVendue ?? 0;
                                        decimal dd_prix2 = dd.Prix ?? 0;
                                        decimal dd_escompte2 = dd.Escompte ?? 0;
                                        // Each line adds qte × round(prix − prix × escompte), with
                                        // escompte used as a fraction here. For example, qte 2,
                                        // prix 10.00 and escompte 0.1 give 2 × 9.00 = 18.00.
                                        return Math.Round(dd_qteVendue2 * Math.Round(dd_prix2 - dd_prix2 * dd_escompte2, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                                    });

                                    decimal totauxTaxable = gdb.GetFacturation.GetTotauxTaxableParIdFacture(commande, facture.IdFacture);
                                    // Taxes are derived from the new subtotal and the invoice's
                                    // taxable total. UpdateTotaux2 then stores the subtotal, both
                                    // taxes and their labels.
                                    GetDatabase.StructTotaux strucTotaux = MethodesComptabilite.GetTotauxParSousTotal2(commande, newSousTotal, totauxTaxable, transactionEnCours.IdTransaction);
                                    facture.UpdateTotaux2(commande, strucTotaux.soustotal, strucTotaux.taxe1, strucTotaux.taxe2, strucTotaux.libelleTaxe1, strucTotaux.libelleTaxe2);

                                    // Unless the accounting setting equals the acomba value, the
                                    // client's accounting entry is adjusted using the exchange
                                    // rate found on the invoice's existing client entry.
                                    if (parametre.GestionDeLaComptabilite != Entites.Parametre.GestionComptabilite.acomba)
                                    {
                                        Entites.Parametre.Comptabilite comptabilite = new Entites.Parametre.Comptabilite(commande);

                                        Comptabilite.Recevable recevable = gdb.GetRecevable.GetRecevableParId(commande, transactionEnCours.IdRecevable);

                                        Comptabilite.Client.InscriptionClient inscriptionClient = gdb.GetInscriptionClient.GetInscriptionParIdFacture(commande, facture.IdFacture);

                                        MethodesComptabilite.ModifierInscriptionClientMobile(commande, transactionEnCours, facture, inscriptionClient.ExchangeRate, lstcats);
                                    }
                                }
                            }
                        }


                        // This covers a zero amount when the total did not change, e.g. an
                        // existing line that was already 0, which the block above skipped.
                        if (newPrixSurAchat <= 0 && !productSupressed)
                        {
                            detail.Delete(commande, idusager);
                            productSupressed = true;
                        }

                        // Resequence line if modification in the sale
                        if (HasBeenModified)
                        {
                            // Runs after any move or deletion so that line numbers are consistent
                            // again.
                            gdb.GetFacturation.ResequencerNumeroDeLigne(commande, idTransaction);
                        }

                    }
                    else if (newPrixSurAchat > 0) // Insert new Transaction.Detail
                    {
                        // A new line with id 0 and no invoice, numbered after the current last
                        // line so the surcharge lands at the end.
                        detail = new Transaction.Detail(0, transactionEnCours.IdTransaction, null, gdb.GetFacturation.GetProchaineLigne(commande, idTransaction));

                        detail.Description = prod.Description;
                        detail.QteVendue = pp;
                        detail.Cout = null;
                        detail.Prix = Math.Round(newPrixSurAchat, 2, MidpointRounding.AwayFromZero);

                        detail.IdProduit = parametre.IdProduitSurchargeAchat;
                        detail.IdStock = gdb.GetStock.GetStockParIdProduit(commande, prod.id).id;
                        detail.IdUniteMesure = prod.uniteMesure;
                        detail.PrixRegulier = newPrixSurAchat; ;

                        // The line is stored before the daily entry, the invoice link, the shipped
                        // quantity and the tracking entries, all of which refer to it.
                        detail.Insert2(commande);

                        if (transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                        {
                            decimal dd_qteVendue = detail.QteVendue ?? 0;
                            decimal dd_prix = detail.Prix ?? 0;
                            decimal dd_escompte = detail.Escompte ?? 0;
                            // Here the discount is divided by 100. A fresh line has no discount,
                            // so the total equals the rounded price.
                            decimal total = Math.Round(dd_qteVendue * Math.Round(dd_prix - dd_prix * (dd_escompte / 100), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                            Transaction.DuJour duJour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0, total, transactionEnCours.TypeTransaction, Transaction.DuJour.ActionPosee.nouveauDetail, transactionEnCours.IdSuccursale);
                            duJour.Insert2(commande);
                        }

                        Transaction.Facture facture = null;
                        if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.facture || transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.factureDirecte)
                        {
                            facture = gdb.GetFacturation.GetFactureParIdTransaction(commande, transactionEnCours.IdTransaction);

                            // On an invoice the new line is attached to it. On a direct invoice
                            // the full quantity is also marked as shipped.
                            if (facture != null) detail.UpdateFacture2(commande, facture.IdFacture);

                            if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.factureDirecte)
                            {
                                detail.QteExpedie = detail.QteVendue;
                                detail.UpdateExpedie2(commande);
                            }

                            if (facture != null)
                            {
                                List<Transaction.Detail> lstDetailsFacture = gdb.GetFacturation.GetLstDetailParFacture(commande, facture.IdFacture);

                                // Somme de Prix*QteVendue pour chaque Detail
                                decimal newSousTotal = lstDetailsFacture.Sum(dd => {
                                    decimal dd_qteVendue2 = dd.QteVendue ?? 0;
                                    decimal dd_prix2 = dd.Prix ?? 0;
                                    decimal dd_escompte2 = dd.Escompte ?? 0;
                                    // Same per-line subtotal as in the update branch: qte ×
                                    // round(prix − prix × escompte), rounded to cents.
                                    return Math.Round(dd_qteVendue2 * Math.Round(dd_prix2 - dd_prix2 * dd_escompte2, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                                });

                                decimal totauxTaxable = gdb.GetFacturation.GetTotauxTaxableParIdFacture(commande, facture.IdFacture);
                                GetDatabase.StructTotaux strucTotaux = MethodesComptabilite.GetTotauxParSousTotal2(commande, newSousTotal, totauxTaxable, transactionEnCours.IdTransaction);
                                facture.UpdateTotaux2(commande, strucTotaux.soustotal, strucTotaux.taxe1, strucTotaux.taxe2, strucTotaux.libelleTaxe1, strucTotaux.libelleTaxe2);

                                // The client entry is adjusted here under the same
                                // accounting-setting condition as in the update branch.
                                if (parametre.GestionDeLaComptabilite != Entites.Parametre.GestionComptabilite.acomba)
                                {
                                    Entites.Parametre.Comptabilite comptabilite = new Entites.Parametre.Comptabilite(commande);

                                    Comptabilite.Recevable recevable = gdb.GetRecevable.GetRecevableParId(commande, transactionEnCours.IdRecevable);

                                    Comptabilite.Client.InscriptionClient inscriptionClient = gdb.GetInscriptionClient.GetInscriptionParIdFacture(commande, facture.IdFacture);

                                    MethodesComptabilite.ModifierInscriptionClientMobile(commande, transactionEnCours, facture, inscriptionClient.ExchangeRate, lstcats);
                                }
                            }
                        }

                        detail.IdCategorie = prod.categorie;
                        detail.Categorie = lstcats.Find(c => c.IdCategorie == prod.categorie);
                        GetDatabase.StructPriorite structPriorite = new GetDatabase.StructPriorite();
                        SuiviTransaction.Entete suiviTransactionEntete;
                        SuiviTransaction.Detail suiviTransaction;
                        // Without an invoice, the header is built with false and the detail action
                        // is nouvelleLigne. With an invoice, the header gets the invoice number
                        // and the detail action is venteDirecte. The header is inserted before the
                        // detail.
                        if (facture == null)
                        {
                            suiviTransactionEntete = new SuiviTransaction.Entete(commande, DateTime.Now, transactionEnCours.IdTransaction, idusager, SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, false);
                            suiviTransaction = new SuiviTransaction.Detail(DateTime.Now, detail.IdLigneTransaction, idusager, SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, detail, structPriorite, parametre.LocRetourBloque, lstcats, lstStatutIns, isAnglais, parametre, commande);
                        }
                        else
                        {
                            suiviTransactionEntete = new SuiviTransaction.Entete(commande, DateTime.Now, transactionEnCours.IdTransaction, idusager, SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, facture.Numero);
                            suiviTransactionEntete.Facture = facture.Numero;
                            suiviTransaction = new SuiviTransaction.Detail(DateTime.Now, detail.IdLigneTransaction, idusager, SuiviTransaction.ActionPosee.venteDirecte, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, detail, structPriorite, parametre.LocRetourBloque, lstcats, lstStatutIns, isAnglais, parametre, commande);
                        }
                        suiviTransactionEntete.Insert2(commande);
                        suiviTransaction.Insert2(commande);
                    }
                }
            }
        }

        /// <summary>
        /// For one line, the rate comes from the supplier-and-category agreement if that rate
        /// exists and has no date or a date already reached. Otherwise it comes from the
        /// supplier-wide agreement under the same rule, and otherwise 0. NULLIF then stores 0 as
        /// NULL. For example, a category rate of 0.05 dated in the future and a supplier rate of
        /// 0.03 with no date give 0.03. A line with no supplier gets NULL, which the surcharge sum
        /// reads as 0.
        /// </summary>
        public static void MiseAJourTauxSurchargeSurLigneTransaction(MySqlCommand commande, Entites.Parametre param, int idlignetransaction)
        {
            if (param.IdProduitSurchargeAchat > 0)
            {
                commande.Parameters.Add("@idlignetransaction", MySqlDbType.Int32).Value = idlignetransaction;
                commande.CommandText = @"UPDATE transactions_detail td
                                            LEFT JOIN produit p ON p.Id = td.idproduit
                                            LEFT JOIN entente_fournisseur_detail efd ON efd.idfournisseur = td.idfournisseur AND efd.idcategorie = p.CategorieProduit
                                            LEFT JOIN entente_fournisseur ef ON ef.idfournisseur = td.idfournisseur
                                            SET td.surcharge_achat = NULLIF( COALESCE( IF( efd.surcharge_achat IS NOT NULL AND (efd.date_surcharge IS NULL OR CURDATE() >= efd.date_surcharge), efd.surcharge_achat, NULL ), IF( ef.surcharge_achat IS NOT NULL AND (ef.date_surcharge IS NULL OR CURDATE() >= ef.date_surcharge), ef.surcharge_achat, NULL ), 0 ), 0 )
                                            WHERE td.idtransactions_detail = @idlignetransaction;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Applies the same rate rule as the single-line version, written with CASE, to every line
        /// of the transaction, including the surcharge line, which the sum excludes anyway.
        /// </summary>
        public static void MiseAJourTauxSurchargeSurTransaction(MySqlCommand commande, Entites.Parametre param, int idtransaction)
        {
            if (param.IdProduitSurchargeAchat > 0)
            {
                commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = idtransaction;
                commande.CommandText = @"UPDATE transactions_detail td
                                            LEFT JOIN produit p ON p.Id = td.idproduit
                                            LEFT JOIN entente_fournisseur_detail efd ON efd.idfournisseur = td.idfournisseur AND efd.idcategorie = p.CategorieProduit
                                            LEFT JOIN entente_fournisseur ef ON ef.idfournisseur = td.idfournisseur
                                            SET td.surcharge_achat = NULLIF( COALESCE(
                                                    CASE WHEN efd.surcharge_achat IS NOT NULL AND (efd.date_surcharge IS NULL OR CURDATE() >= efd.date_surcharge) THEN efd.surcharge_achat END, CASE WHEN ef.surcharge_achat IS NOT NULL AND (ef.date_surcharge IS NULL OR CURDATE() >= ef.date_surcharge) THEN ef.surcharge_achat END, 0 ), 0 )
                                            WHERE td.idtransaction = @idtransaction;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// If both categories share a reservation mode, or the move is between reserveQteDisponible
        /// and nonApplicable, only the category changes. Leaving genereStock merges the product's
        /// stock records into one, while entering it from either other mode adds a second record.
        /// Any other pair of modes leaves the product untouched. In every branch the category
        /// update comes last.
        /// </summary>
        public static void ChangerLaCategorie(MySqlCommand commande, Entites.Produit produit, Entites.Categories categorie_actuelle, Entites.Categories nouvelle_categorie)
        {
            if ((categorie_actuelle.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable && nouvelle_categorie.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable) || (categorie_actuelle.ModeDeReservation == Entites.Categories.ModeReservation.genereStock && nouvelle_categorie.ModeDeReservation == Entites.Categories.ModeReservation.genereStock) || (categorie_actuelle.ModeDeReservation == Entites.Categories.ModeReservation.reserveQteDisponible && nouvelle_categorie.ModeDeReservation == Entites.Categories.ModeReservation.reserveQteDisponible) || (categorie_actuelle.ModeDeReservation == Entites.Categories.ModeReservation.reserveQteDisponible && nouvelle_categorie.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable) || (categorie_actuelle.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable && nouvelle_categorie.ModeDeReservation == Entites.Categories.ModeReservation.reserveQteDisponible))
            {
                produit.UpdateCategorie(commande, nouvelle_categorie.IdCategorie);
            }
            else if (categorie_actuelle.ModeDeReservation == Entites.Categories.ModeReservation.genereStock && nouvelle_categorie.ModeDeReservation == Entites.Categories.ModeReservation.reserveQteDisponible)
            {
                List<Entites.Stock> stocks = Singleton.GetInstance.GetDatabase2.GetStock.GetLstStockParProduit(commande, produit.id);
                // The stock record with the highest id is kept; all the others are merged into it.
                Entites.Stock stcDefaut = stocks.Find(s => s.id == stocks.Max(ss => ss.id));
                foreach (Entites.Stock s in stocks)
                {
                    if (s.id == stcDefaut.id) continue;
                    // An online-stock row of a removed record moves to the kept record if the kept
                    // one has none, and is otherwise deleted. Image rows are handled the same way.
                    // Then the record itself is deleted, with the kept id passed along.
                    if (StockEnLigneExist(commande, s.id))
                    {
                        if (!StockEnLigneExist(commande, stcDefaut.id)) UpdateStockEnLigne(commande, s.id, stcDefaut.id);
                        else DeleteStockEnLigne(commande, s.id);
                    }
                    if (ImageShopifyExist(commande, s.id))
                    {
                        if (!ImageShopifyExist(commande, stcDefaut.id)) UpdateImageShopify(commande, s.id, stcDefaut.id);
                        else DeleteImageShopify(commande, s.id);
                    }
                    DeleteStock(commande, s.id, stcDefaut.id);
                }

                // The kept record is renumbered to 0.
                UpdateNumeroStock(commande, stcDefaut.id, 0);
                // The average cost becomes the kept record's purchase cost; the branch that moves
                // to nonApplicable sets it to 0 instead.
                UpdateCoutMoyen(commande, produit.id, stcDefaut.coutAchat);

                System.Collections.Generic.List<LocalisationStock> list = GetLocalisationStock(commande, stcDefaut.id);
                // Location rows of the kept record are grouped by location. Any location with more
                // than one row is replaced by a single row holding the sum, e.g. rows of 3 and 2
                // at one location become one row of 5.
                IEnumerable<IGrouping<int, LocalisationStock>> groupedData = list.GroupBy(l => l.idLocalisation);
                foreach (IGrouping<int, LocalisationStock> group in groupedData)
                {
                    if (group.ToList().Count <= 1) continue; // Skip if only one entry exists

                    decimal quantiteSum = group.ToList().Sum(l => l.quantite);
                    DeleteLocalisationStock(commande, stcDefaut.id, group.Key);
                    InsertLocalisationStock(commande, stcDefaut.id, group.Key, quantiteSum);
                }

                produit.UpdateCategorie(commande, nouvelle_categorie.IdCategorie);
            }
            else if (categorie_actuelle.ModeDeReservation == Entites.Categories.ModeReservation.genereStock && nouvelle_categorie.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable)
            {
                List<Entites.Stock> stocks = Singleton.GetInstance.GetDatabase2.GetStock.GetLstStockParProduit(commande, produit.id);
                Entites.Stock stcDefaut = stocks.Find(s => s.id == stocks.Max(ss => ss.id));
                foreach (Entites.Stock s in stocks)
                {
                    if (s.id == stcDefaut.id) continue;
                    if (StockEnLigneExist(commande, s.id))
                    {
                        if (!StockEnLigneExist(commande, stcDefaut.id)) UpdateStockEnLigne(commande, s.id, stcDefaut.id);
                        else DeleteStockEnLigne(commande, s.id);
                    }
                    if (ImageShopifyExist(commande, s.id))
                    {
                        if (!ImageShopifyExist(commande, stcDefaut.id)) UpdateImageShopify(commande, s.id, stcDefaut.id);
                        else DeleteImageShopify(commande, s.id);
                    }
                    DeleteStock(commande, s.id, stcDefaut.id);
                }

                // Same renumbering to 0 as in the reserveQteDisponible branch.
                UpdateNumeroStock(commande, stcDefaut.id, 0);

                UpdateCoutMoyen(commande, produit.id, 0d);

                System.Collections.Generic.List<LocalisationStock> list = GetLocalisationStock(commande, stcDefaut.id);
                IEnumerable<IGrouping<int, LocalisationStock>> groupedData = list.GroupBy(l => l.idLocalisation);
                foreach (IGrouping<int, LocalisationStock> group in groupedData)
                {
                    if (group.ToList().Count <= 1) continue; // Skip if only one entry exists

                    decimal quantiteSum = group.ToList().Sum(l => l.quantite);
                    DeleteLocalisationStock(commande, stcDefaut.id, group.Key);
                    InsertLocalisationStock(commande, stcDefaut.id, group.Key, quantiteSum);
                }

                produit.UpdateCategorie(commande, nouvelle_categorie.IdCategorie);
            }
            else if ((categorie_actuelle.ModeDeReservation == Entites.Categories.ModeReservation.reserveQteDisponible || categorie_actuelle.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable) && nouvelle_categorie.ModeDeReservation == Entites.Categories.ModeReservation.genereStock)
            {
                // The product's stock record gets the next stock number, which is taken and
                // incremented. The same object is then given numero 1 and id 0 and passed to
                // EnregistrerStock2, so the product has two stock records afterwards.
                Entites.Stock stc = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParIdProduit(commande, produit.id);
                UpdateNumeroStock(commande, stc.id, Entites.Parametre.GetProchainNoStockEtIncrementer(null, null));
                stc.numero = 1;
                stc.id = 0;
                Entites.Stock.EnregistrerStock2(commande, stc);
                produit.UpdateCategorie(commande, nouvelle_categorie.IdCategorie);
            }
        }
        /// <summary>
        /// Sets numero on the single stock row with the given id, then clears the command's
        /// parameters for the next statement.
        /// </summary>
        private static void UpdateNumeroStock(MySqlCommand commande, int idStck, int numero)
        {
            commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
            commande.Parameters.Add("@num", MySqlDbType.Int32).Value = numero;
            commande.CommandText = @"update stock set numero = @num where id = @idStck;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Writes categorieproduit directly on one product row, without the stock handling that
        /// ChangerLaCategorie does.
        /// </summary>
        private static void UpdateCategorieProduit(MySqlCommand commande, int idProd, int idCat)
        {
            commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
            commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
            commande.CommandText = @"update produit set categorieproduit = @idCat where id = @idProd;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
    }
}
