/*
 * Records what changed on one transaction line and saves the fabrication processes that go with
 * it. majDtlCommande opens its own connection and compares each current value of a line with the
 * original value the caller passes in. From that it writes tracking records, daily ledger (DuJour)
 * amounts and, when needed, a notification that the quantity changed after a supplier order. When
 * the shipping check reports the transaction is not entirely shipped, it also removes "ready to
 * invoice" notifications and system notes. The smaller helpers save process rows, add process cost
 * and price into running totals with unit conversion, insert geolocation, and supply match
 * predicates for list searches.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Auth;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using SuiviTransaction = RENSATIX.Entites.SuiviTransaction;
using ActionPosee = RENSATIX.Entites.SuiviTransaction.ActionPosee;
using Facture = RENSATIX.Entites.Transaction.Facture;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Every insert below shares helper.MySqlCommande, so all records for one call go through
        /// the same connection. The caller supplies the pre-edit values. nouveau picks between
        /// logging a whole new line and logging field-by-field differences. facture, when not null,
        /// ties the header records to that invoice number. autorisePar adds an "authorized by"
        /// header only when it is greater than zero.
        /// </summary>
        private void majDtlCommande(Detail dtl, decimal? qteVendueOriginal, decimal? coutOriginal, decimal? fTransportOriginal, decimal? prixOriginal, decimal? escompteOriginal, bool nouveau, Facture facture, int? idproduitOriginal, int? idStockOriginal, int autorisePar)
        {
            using (Connexion helper = new Connexion(true))
            {
                // The connection is opened once here and closed only at the end of the method,
                // after every insert and delete below has run.
                helper.MySqlCommande.Connection.Open();

                // Each null value is treated as 0, so a missing quantity, cost, freight, price or
                // discount adds nothing to the totals computed below.
                decimal qte = dtl.QteVendue ?? 0;
                decimal qteOriginale = qteVendueOriginal ?? 0;

                decimal cout = dtl.Cout ?? 0;
                decimal coutOriginale = coutOriginal ?? 0;

                decimal ft = dtl.ProvisionTransport ?? 0;
                decimal fTOriginale = fTransportOriginal ?? 0;

                decimal prix = dtl.Prix ?? 0;
                decimal prixOriginale = prixOriginal ?? 0;

                decimal escompte = dtl.Escompte ?? 0;
                decimal escompteOriginale = escompteOriginal ?? 0;

                // The discounted unit price is rounded to cents before it is multiplied by the
                // quantity. Example: price 19.99 with discount 0.15 gives 19.99 - 2.9985 =
                // 16.9915, which rounds to 16.99. With quantity 3 the result is 50.97.
                decimal sousTotal = Math.Round(qte * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                // Cost total is quantity times unit cost plus freight provision. Example: qty 3,
                // cost 8.20, freight 0.50 gives 26.10.
                decimal frTotal = Math.Round(qte * (cout + ft), 2, MidpointRounding.AwayFromZero);

                // The same formulas are applied to the original values, so the differences used
                // further down are true before/after deltas.
                decimal sousTotalOriginal = Math.Round(qteOriginale * Math.Round(prixOriginale - (prixOriginale * escompteOriginale), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                decimal frTotalOriginal = Math.Round(qteOriginale * (coutOriginale + fTOriginale), 2, MidpointRounding.AwayFromZero);

                if (nouveau)
                {
                    SuiviTransaction.Entete suiviE2;
                    SuiviTransaction.Entete? suiviPar = null;
                    SuiviTransaction.Detail suiviDetail;

                    // The two branches differ only in the last argument of the header constructors
                    // and in the detail action. Without an invoice the action is nouvelleLigne;
                    // with an invoice it is venteDirecte.
                    if (facture == null)
                    {
                        suiviE2 = new SuiviTransaction.Entete(helper.MySqlCommande, DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, false);
                        suiviDetail = new SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helper.MySqlCommande);

                        if (autorisePar > 0)
                        {
                            suiviPar = new SuiviTransaction.Entete(helper.MySqlCommande, DateTime.Now, transactionEnCours.IdTransaction, autorisePar, ActionPosee.autorisePar, transactionEnCours.IdSuccursale, false);

                        }
                    }
                    else
                    {
                        suiviE2 = new SuiviTransaction.Entete(helper.MySqlCommande, DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, facture.Numero);
                        // The invoice number is passed to the constructor and is also assigned to
                        // Facture directly.
                        suiviE2.Facture = facture.Numero;

                        suiviDetail = new SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, ActionPosee.venteDirecte, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helper.MySqlCommande);

                        if (autorisePar > 0)
                        {
                            suiviPar = new SuiviTransaction.Entete(helper.MySqlCommande, DateTime.Now, transactionEnCours.IdTransaction, autorisePar, ActionPosee.autorisePar, transactionEnCours.IdSuccursale, facture.Numero);
                        }
                    }

                    // The header is inserted before the detail. The optional authorizer header is
                    // inserted last, after any ledger entry.
                    suiviE2.Insert2(helper.MySqlCommande);
                    suiviDetail.Insert2(helper.MySqlCommande);

                    // Quotes (soumission) never reach the daily ledger, and a line whose totals
                    // are both zero writes no entry. A new line records its full totals, not a
                    // delta.
                    if (transactionEnCours.TypeTransaction != TypeDeTransaction.soumission && (sousTotal != 0 || frTotal != 0))
                    {
                        DuJour d = new DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, frTotal, sousTotal, transactionEnCours.TypeTransaction, DuJour.ActionPosee.nouveauDetail, transactionEnCours.IdSuccursale);
                        d.Insert2(helper.MySqlCommande, null, null);
                    }

                    if (suiviPar != null)
                        suiviPar?.Insert2(helper.MySqlCommande);
                }
                else
                {
                    // These are nullable comparisons, so null versus 0 counts as a change. A
                    // change to cost alone does not produce this sousTotalModifie header. It is
                    // handled in the cost region below.
                    if (qteVendueOriginal != dtl.QteVendue || prixOriginal != dtl.Prix || escompteOriginal != dtl.Escompte)
                    {
                        SuiviTransaction.Entete suiviE = new SuiviTransaction.Entete(helper.MySqlCommande, DateTime.Now, transactionEnCours.IdTransaction, RENSATIX.Auth.Usager.Id, ActionPosee.sousTotalModifie, transactionEnCours.IdSuccursale, false);

                        suiviE.Insert2(helper.MySqlCommande);

                        // A quantity change takes precedence and records both the cost delta and
                        // the sales delta. Example: qty 3→5 at 16.99 gives sousTotal 84.95 - 50.97
                        // = 33.98. The else branch handles price or discount changes only, with a
                        // zero cost delta.
                        if (transactionEnCours.TypeTransaction != TypeDeTransaction.soumission && qteVendueOriginal != dtl.QteVendue)
                        {
                            DuJour d = new DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, frTotal - frTotalOriginal, sousTotal - sousTotalOriginal, transactionEnCours.TypeTransaction, DuJour.ActionPosee.modificationQte, transactionEnCours.IdSuccursale);
                            d.Insert2(helper.MySqlCommande, null, null);
                        }
                        else if (transactionEnCours.TypeTransaction != TypeDeTransaction.soumission && (prixOriginal != dtl.Prix || escompteOriginal != dtl.Escompte))
                        {
                            DuJour d = new DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0, sousTotal - sousTotalOriginal, transactionEnCours.TypeTransaction, DuJour.ActionPosee.modificationPrix, transactionEnCours.IdSuccursale);
                            d.Insert2(helper.MySqlCommande, null, null);
                        }
                    }

                }


                // For an existing line, each changed field gets its own tracking detail, written
                // in the order of the regions below.
                if (!nouveau)
                {
                    SuiviTransaction.Detail suiviDtl;

                    #region Changement Produit
                    // Product and stock changes are exclusive. When the product changed, a stock
                    // change on the same save is not recorded.
                    if (idproduitOriginal != dtl.IdProduit)
                    {
                        suiviDtl = new SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, ActionPosee.changementProduit, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helper.MySqlCommande);
                        suiviDtl.Insert2(helper.MySqlCommande);
                    }
                    #endregion

                    #region Changement Stock
                    else if (idStockOriginal != dtl.IdStock)
                    {
                        suiviDtl = new SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, ActionPosee.changementStock, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helper.MySqlCommande);
                        suiviDtl.Insert2(helper.MySqlCommande);
                    }
                    #endregion

                    #region Changement Quantité
                    if (qteVendueOriginal != dtl.QteVendue)
                    {
                        suiviDtl = new SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, ActionPosee.changementQte, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helper.MySqlCommande);
                        // The recorded value is new minus original. Example: 3→5 records 2.
                        suiviDtl.ValeurModifie = (dtl.QteVendue ?? 0) - (qteVendueOriginal ?? 0);
                        suiviDtl.Insert2(helper.MySqlCommande);

                        // The notification is built only when FaitPartieDuneCommande2 is true and
                        // the matching order detail exists.
                        if (dtl.FaitPartieDuneCommande2(helper.MySqlCommande))
                        {
                            DetailCommande? det = Singleton.GetInstance.GetDatabase2.GetCommandeFournisseur.GetDtlCommParIdDtlTransac(helper.MySqlCommande, dtl.IdLigneTransaction);

                            // Only a drop below the quantity already ordered is reported. An
                            // increase, or a quantity still at or above the order, writes only the
                            // tracking record.
                            if (det != null && ((dtl.QteVendue ?? 0)) < Convert.ToDecimal(det.qteCommande))
                            {
                                Mesure mes = Singleton.GetInstance.LstMesures.Find(m => m.Id == (dtl.IdUniteMesure ?? 0));
                                Entites.Notification notif2 = new Entites.Notification();
                                Produit prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(helper.MySqlCommande, dtl.IdProduit!.Value);

                                // The message language follows Langue.IsAnglais. Both messages
                                // show the original and new quantities with the unit code of the
                                // line.
                                if (Langue.IsAnglais())
                                    notif2.Commentaire = $"The quantity of this product {prod.numero} (Line {dtl.Ligne}) : {prod.descriptionAn} has changed after the purchase order. The quantity was changed from {Methodes.DecimalToString(qteVendueOriginal ?? 0)} {mes.Code} to {Methodes.DecimalToString(dtl.QteVendue ?? 0)} {mes.Code}.";
                                else
                                    notif2.Commentaire = $"La quantité de ce produit {prod.numero} (Ligne {dtl.Ligne}) : {prod.descriptionFr} a été modifié après la commande. La quantité a été modifié de {Methodes.DecimalToString(qteVendueOriginal ?? 0)} {mes.Code} à {Methodes.DecimalToString(dtl.QteVendue ?? 0)} {mes.Code}.";

                                notif2.AGroupeUsager = Entites.Notification.GroupNotification.retourMarchandise;
                                notif2.commentaireGlobal = string.Empty;
                                notif2.Date = DateTime.Now;
                                notif2.DeUsager = Auth.Usager.Id;
                                notif2.idLigneTransaction = dtl.IdLigneTransaction;
                                notif2.IdSuccursale = transactionEnCours.IdSuccursale;
                                notif2.numReference = transactionEnCours.Reference.ToString();
                                notif2.typeNotification = Entites.Notification.TypeNotification.qteModifieApresCommande;
                                notif2.IdTransacPrincipale = transactionEnCours.IdTransaction;

                                // The sign is the reverse of the tracking value at 133: original
                                // minus new. A drop from 5 to 3 is stored as 2, converted to
                                // float.
                                notif2.ValeurModifie = (float)(((qteVendueOriginal.HasValue ? qteVendueOriginal.Value : 0) - (dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0)));

                                notif2.Insert2(helper.MySqlCommande);
                            }
                        }
                    }
                    #endregion

                    #region Changement Cout
                    if (coutOriginal != dtl.Cout)
                    {
                        suiviDtl = new SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, ActionPosee.changementCout, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helper.MySqlCommande);
                        suiviDtl.ValeurModifie = (dtl.Cout ?? 0) - (coutOriginal ?? 0);
                        suiviDtl.Insert2(helper.MySqlCommande);

                        // The ledger gets a cost-only delta only when the quantity is unchanged,
                        // because a quantity change already recorded the cost delta at 96.
                        // Example: cost 8.20→9.00 at qty 3 with freight 0.50 gives 29.10 - 26.10 =
                        // 3.00.
                        if (transactionEnCours.TypeTransaction != TypeDeTransaction.soumission && qteVendueOriginal == dtl.QteVendue)
                        {
                            DuJour d = new DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, frTotal - frTotalOriginal, 0, transactionEnCours.TypeTransaction, DuJour.ActionPosee.modificationCout, transactionEnCours.IdSuccursale);
                            d.Insert2(helper.MySqlCommande, null, null);
                        }
                    }
                    #endregion

                    #region Changement Prix
                    // A price change is only tracked here. Its ledger amount was already written
                    // in the branch at 99 or 94.
                    if (prixOriginal != dtl.Prix)
                    {
                        suiviDtl = new SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, ActionPosee.changementPrix, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helper.MySqlCommande);
                        suiviDtl.ValeurModifie = (dtl.Prix ?? 0) - (prixOriginal ?? 0);
                        suiviDtl.Insert2(helper.MySqlCommande);
                    }
                    #endregion

                    #region Changement Escompte
                    if (escompteOriginal != dtl.Escompte)
                    {
                        suiviDtl = new SuiviTransaction.Detail(DateTime.Now, dtl.IdLigneTransaction, Auth.Usager.Id, ActionPosee.changementEscompte, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helper.MySqlCommande);
                        // The discount is held as a fraction and logged in percentage points.
                        // Example: 0.10→0.15 records 5.
                        suiviDtl.ValeurModifie = ((dtl.Escompte ?? 0) * 100) - ((escompteOriginal ?? 0) * 100);
                        suiviDtl.Insert2(helper.MySqlCommande);
                    }
                    #endregion
                }

                // This cleanup runs for new and existing lines alike, whenever IsEntirelyShipped
                // returns false for the transaction and the active branch.
                if (!Singleton.GetInstance.GetDatabase2.GetFacturation.IsEntirelyShipped(helper.MySqlCommande, transactionEnCours.IdTransaction, Singleton.GetInstance.SuccursaleActive))
                {
                    // Notifications of type dossierPretAFacturer are removed by the transaction
                    // reference.
                    Singleton.GetInstance.GetDatabase2.GetNotification.SupprimerNotifParRefEtType(helper.MySqlCommande, transactionEnCours.Reference.ToString(), Entites.Notification.TypeNotification.dossierPretAFacturer);

                    // The CRM cleanup runs only when the CRM is active. Activities come from
                    // GetLstActivitesToUpdatePourTransac for this client and transaction.
                    if (Singleton.GetInstance.GetCrmActif)
                    {
                        List<RENSATIX.Comptabilite.Client.Activite> lstAct = Singleton.GetInstance.GetDatabase2.GetClient.GetLstActivitesToUpdatePourTransac(helper.MySqlCommande, transactionEnCours.IdClient, transactionEnCours.IdTransaction, 1);

                        foreach (var act in lstAct)
                        {

                            // Notes, meetings and phone meetings are skipped. Every other activity
                            // has its pretafacturer system notes deleted and is then updated
                            // through updateActivite2.
                            if (act.Categorie != RENSATIX.Comptabilite.Client.Activite.Category.note
                                    && act.Categorie != RENSATIX.Comptabilite.Client.Activite.Category.rencontre
                                    && act.Categorie != RENSATIX.Comptabilite.Client.Activite.Category.rencontreTelephonique)
                            {
                                List<RENSATIX.Comptabilite.Client.Note> lstnote = Singleton.GetInstance.GetDatabase2.GetClient.GetLstNoteParIdActivite(helper.MySqlCommande, act.IdActivite);

                                foreach (var note in lstnote)
                                {
                                    if (note.NoteDuSysteme == RENSATIX.Comptabilite.Client.Note.NoteSysteme.pretafacturer)
                                    {
                                        note.Delete2(helper.MySqlCommande, null, null);
                                    }
                                }

                                Methodes.updateActivite2(helper.MySqlCommande, act);
                            }
                        }
                    }
                }

                // Closing happens only on this normal path. The using block disposes helper
                // afterwards.
                helper.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// A process with a positive IdTransactionDetailProcede is updated. Otherwise it is
        /// attached to the line, inserted, and procedeajoute is set to true. The flag is never
        /// reset here, so the caller must start it at false. When a product fabrication exists, a
        /// linked Procede row is also inserted, using p.IdTransactionDetailProcede as it reads
        /// after the insert.
        /// </summary>
        private void EnregistrerProcedeDetail(Detail.DetailProcedeFabrication p, Detail dtl, Produit.Fabrication? fabproduit, Connexion helper, ref bool procedeajoute)
        {
            if (p.IdTransactionDetailProcede > 0)
                p.Update(helper.MySqlCommande);
            else
            {
                procedeajoute = true;
                p.IdTransactionDetail = dtl.IdLigneTransaction;
                p.Insert(helper.MySqlCommande);

                if (fabproduit != null)
                {
                    Produit.Fabrication.Procede procede = new Produit.Fabrication.Procede(fabproduit.IdFabricationProduit, p.IdProcedeFabrication, false, p.IdTransactionDetailProcede, p.OptionSupplementaire, null, false, null, false, string.Empty, 0);
                    procede.Insert(helper.MySqlCommande);
                }
            }
        }

        /// <summary>
        /// Same update-or-insert logic as EnregistrerProcedeDetail, except that it neither sets
        /// IdTransactionDetail nor reports the insert. p must already point to its line.
        /// </summary>
        private void EnregistrerProcede(Detail.DetailProcedeFabrication p, Produit.Fabrication? fabproduit, Connexion helper)
        {
            if (p.IdTransactionDetailProcede > 0)
                p.Update(helper.MySqlCommande);
            else
            {
                p.Insert(helper.MySqlCommande);

                if (fabproduit != null)
                {
                    Produit.Fabrication.Procede procede = new Produit.Fabrication.Procede(fabproduit.IdFabricationProduit, p.IdProcedeFabrication, false, p.IdTransactionDetailProcede, p.OptionSupplementaire, null, false, null, false, string.Empty, 0);
                    procede.Insert(helper.MySqlCommande);
                }
            }
        }

        /// <summary>
        /// Adds one process's cost and price to the running totals passed by reference.
        /// </summary>
        private void AjouterCoutPrixProcede(Detail.DetailProcedeFabrication p, Produit prod, ref decimal coutactuel1, ref decimal prixactuel1)
        {
            // When the process unit differs from the product unit, cost and price are each
            // converted between the two measure types. A value is replaced only when its
            // conversion reports success; otherwise the unconverted value is added.
            if (p.IdUniteMesure != prod.uniteMesure)
            {
                decimal cout = p.Cout;
                decimal prix = p.Prix;

                (bool coutConverti, decimal nouveauCout) = Methodes.ConvertirPrix(prod, cout, Singleton.GetInstance.LstMesures.Find(m => m.Id == p.IdUniteMesure).TypeMesure, Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure, 2, 0, 0, 0);

                if (coutConverti)
                    cout = nouveauCout;

                (bool prixConverti, decimal nouveauPrix) = Methodes.ConvertirPrix(prod, prix, Singleton.GetInstance.LstMesures.Find(m => m.Id == p.IdUniteMesure).TypeMesure, Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure, 2, 0, 0, 0);

                if (prixConverti)
                    prix = nouveauPrix;

                // Both amounts are scaled by FacteurMultipleProcede, which defaults to 1 when
                // null. Example: cost 4 with factor 2.5 adds 10; with no factor it adds 4.
                coutactuel1 += cout * prod.FacteurMultipleProcede.GetValueOrDefault(1);
                prixactuel1 += prix * prod.FacteurMultipleProcede.GetValueOrDefault(1);
            }
            else
            {
                // With matching units the raw process cost and price are scaled by the same
                // factor.
                coutactuel1 += p.Cout * prod.FacteurMultipleProcede.GetValueOrDefault(1);
                prixactuel1 += p.Prix * prod.FacteurMultipleProcede.GetValueOrDefault(1);
            }
        }

        private void InsererGeolocalisation(GeolocalisationTransaction p, int idTransaction, MySqlCommand commande)
        {
            // A new record with id 0 is built from p's latitude and longitude and tied to
            // idTransaction, so p's own ids are not reused.
            GeolocalisationTransaction geo = new GeolocalisationTransaction(0, idTransaction, p.Latitude, p.Longitude);
            geo.Insert(commande);
        }

        private bool EstLigneCalculeeShopify(ShopifySync.Poco.GraphQL.Lineitems.Node l, long shopify_id) => l.id == "gid://shopify/CalculatedLineItem/" + shopify_id.ToString();

        private bool EstGroupeDuDetail(Groupe g, Detail dtl) => g.IdGroupe == dtl.IdGroupe;

        /// <summary>
        /// Compares against the old ensemble id. dtl.IdTransactionEnsemble must have a value, or
        /// .Value throws.
        /// </summary>
        private bool EstEnsembleDuDetail(EnsembleProduit ens, Detail dtl) => ens.VieuxIdTransactionEnsemble == dtl.IdTransactionEnsemble!.Value;

        private bool EstProjetDuDetail(Entites.Projet p, Detail dtl) => p.IdLigneTransaction == dtl.IdLigneTransaction;

        /// <summary>
        /// Groups are matched by name, not by id, so two different groups with the same name match.
        /// </summary>
        private bool EstMemeNomGroupe(Groupe g, Groupe vieuxGr) => g.Nom == vieuxGr.Nom;

        private bool EstCategorieDuProduit(Categories c, Produit prod) => c.IdCategorie == prod.categorie;
    }
}
