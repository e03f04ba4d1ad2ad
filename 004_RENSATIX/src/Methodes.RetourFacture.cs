/*
 * Records the return of a quantity or an amount from an existing invoice line as a credit on a
 * direct-invoice transaction. The credit transaction is either loaded from idNouvelleTransac or
 * created from the original's header, along with its invoice, a tracking entry and a link record.
 * A negative detail line is then built from the original line, and tracking entries and a daily
 * movement are written. Depending on the product's category, a return record is added and stock
 * goes back to the branch's return location. Invoice totals, any contractual holdback and the
 * customer accounting entry are recomputed before the form is refreshed.
 */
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
        /// quantite is the positive quantity returned, except for a single-unit installation line,
        /// where it is used as a dollar amount. The result holds the credit transaction id, the new
        /// line id and the return id, which is 0 when no return record is made. Passing the
        /// returned transaction id back as idNouvelleTransac adds further lines to the same credit
        /// invoice.
        /// </summary>
        private static int[] RetourFacture(RENSATIX.Entites.Transaction transac, int idLigneTransac, decimal quantite, int idNouvelleTransac, frmTransaction2 frmTransac, string comment, int idSuccursale, int? idnotificationretourproduit = null, decimal qteDejaRelocalise = 0)
        {
            // Used as the sold and shipped quantity of a flat-rate return on a single-unit
            // installation line.
            int qteRetourForfait = -1;
            RENSATIX.Entites.Parametre parametre = new RENSATIX.Entites.Parametre(null, null, true);
            // The original line being credited. Its fields are dereferenced below without a null
            // check.
            RENSATIX.Entites.Transaction.Detail parIdLigne = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(idLigneTransac, null, null, 0, null, null);
            RENSATIX.Entites.Transaction.Facture facture = null;
            RENSATIX.Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transac.IdClient, null, null, true);
            RENSATIX.Comptabilite.Recevable recevableParId = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(transac.IdRecevable, null, null);
            RENSATIX.Entites.Transaction transactionParId = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idNouvelleTransac, null, null, true);
            // Null when idNouvelleTransac matches no transaction, which makes this the first line
            // of a new credit.
            if (transactionParId == null)
            {
                // Draws and increments the next transaction reference. Header fields are copied so
                // the credit keeps the original's customer, receivable, taxes, terms, project and
                // shipping data.
                transactionParId = new RENSATIX.Entites.Transaction(0, RENSATIX.Entites.Parametre.GetProchainTransactionEtIncrementer(), transac.IdSuccursale, transac.IdUsagerVendeur, transac.IdClient, RENSATIX.Entites.Transaction.TypeDeTransaction.factureDirecte, DateTime.Now);
                transactionParId.IdTypeVente = transac.IdTypeVente;
                transactionParId.CommandeClient = transac.CommandeClient;
                transactionParId.ExpedieA1 = transac.ExpedieA1;
                transactionParId.ExpedieA2 = transac.ExpedieA2;
                transactionParId.ExpedieA3 = transac.ExpedieA3;
                transactionParId.ExpedieA4 = transac.ExpedieA4;
                transactionParId.ExpediePar = transac.ExpediePar;
                // Set to 1 January of year 1, which equals DateTime.MinValue, rather than left
                // null.
                transactionParId.DateRequise = new DateTime?(new DateTime(1, 1, 1));
                transactionParId.IdRecevable = transac.IdRecevable;
                transactionParId.IdTaxeGroupe = transac.IdTaxeGroupe;
                transactionParId.IdTermePaiement = transac.IdTermePaiement;
                transactionParId.IdDivision = transac.IdDivision;
                transactionParId.IdProjetContracteur = transac.IdProjetContracteur;
                transactionParId.IdReferenceClient = transac.IdReferenceClient;
                transactionParId.IdBanniere = transac.IdBanniere;
                transactionParId.DoitSePoinconnerDansLaZoneGPS = transac.DoitSePoinconnerDansLaZoneGPS;
                // Inserted before the invoice because the invoice is built with the new
                // IdTransaction.
                transactionParId.Insert(null, null);
                string numeroFacture = RENSATIX.Entites.Parametre.GetProchainNoFactureEtIncrementer().ToString();
                // Takes the next invoice number. Totals start at zero and are filled in by
                // UpdateTotaux further down.
                facture = new RENSATIX.Entites.Transaction.Facture(0, transactionParId.IdTransaction, numeroFacture, null, DateTime.Now, decimal.Zero, decimal.Zero, decimal.Zero, string.Empty, string.Empty, null, default(RENSATIX.Entites.Transaction.Facture.TypeDeFacture), null, null, 0);
                facture.Insert();
                RENSATIX.Entites.SuiviTransaction.Entete entete = new RENSATIX.Entites.SuiviTransaction.Entete(DateTime.Now, transactionParId.IdTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleTransaction, Auth.IdSuccursale, facture.Numero, null, null);
                entete.Facture = facture.Numero;
                entete.Insert();
                // Links the original transaction to the credit. The Exist check avoids inserting
                // the same pair twice.
                RENSATIX.Entites.Transaction.Extra extra = new RENSATIX.Entites.Transaction.Extra(transac.IdTransaction, transactionParId.IdTransaction);
                if (!extra.Exist(null, null))
                    extra.Insert(null, null);
            }
            else
            {
                // Later returns onto the same credit transaction reuse its invoice.
                facture = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParIdTransaction(transactionParId.IdTransaction, null, null);
            }
            // Missing cost, transport, price or discount count as zero in the amounts below.
            decimal cout = parIdLigne.Cout.HasValue ? parIdLigne.Cout.Value : decimal.Zero;
            decimal provisionTransport = parIdLigne.ProvisionTransport.HasValue ? parIdLigne.ProvisionTransport.Value : decimal.Zero;
            decimal prix = parIdLigne.Prix.HasValue ? parIdLigne.Prix.Value : decimal.Zero;
            decimal escompte = parIdLigne.Escompte.HasValue ? parIdLigne.Escompte.Value : decimal.Zero;
            // The discount is a fraction. For example, price 100 with discount 0.15 becomes 100 -
            // 15.00 = 85.
            if (escompte > decimal.Zero)
                prix -= Math.Round(prix * escompte, 2, MidpointRounding.AwayFromZero);
            // Amounts are negated because this is a credit. For example, quantite 2 at 85 gives
            // -170.00, and cost 40 plus transport 2.5 gives -85.00.
            decimal montantPrix = Math.Round(quantite * prix, 2, MidpointRounding.AwayFromZero) * decimal.MinusOne;
            decimal montantCout = Math.Round(quantite * (cout + provisionTransport), 2, MidpointRounding.AwayFromZero) * decimal.MinusOne;
            // The line number comes from GetProchaineLigne on the credit transaction, and the line
            // is attached to its invoice.
            RENSATIX.Entites.Transaction.Detail detail = new RENSATIX.Entites.Transaction.Detail(0, transactionParId.IdTransaction, new int?(facture.IdFacture), Singleton.GetInstance.GetDatabase.GetFacturation.GetProchaineLigne(transactionParId.IdTransaction, null, null));
            detail.IdProduit = parIdLigne.IdProduit;
            detail.IdStock = parIdLigne.IdStock;
            detail.Description = parIdLigne.Description;
            detail.IdFournisseur = parIdLigne.IdFournisseur;
            detail.IdUniteMesure = parIdLigne.IdUniteMesure;
            detail.Cout = parIdLigne.Cout;
            detail.ProvisionTransport = parIdLigne.ProvisionTransport;
            // Stored as a non-null value even when it is zero.
            detail.Escompte = new decimal?(escompte);
            detail.Piece = parIdLigne.Piece;
            detail.ProvisionTransport = parIdLigne.ProvisionTransport;
            detail.PrixRegulier = parIdLigne.PrixRegulier;
            detail.SurchargeAchat = parIdLigne.SurchargeAchat;
            RENSATIX.Entites.Produit produit = null;
            RENSATIX.Entites.Categories categories = null;
            if (parIdLigne.IdProduit.HasValue)
                produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(parIdLigne.IdProduit.Value, null, null, true, 0, null, null);
            if (produit != null)
                categories = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
            // A single-unit installation is an installation category whose original line sold
            // exactly one unit. QteVendue.Value is read only when the category matches.
            bool installationUnitaire = categories != null
                && categories.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.installation
                && parIdLigne.QteVendue.Value == decimal.One;
            if (installationUnitaire)
            {
                // Here quantite is an amount, and cost is scaled by its share of the price. For
                // example, quantite 250 on price 1000 gives ratio 0.25, so cost 600 becomes 150.
                // The line is then -1 unit at 250, with no discount, so the daily amounts are -250
                // and -(150 + transport).
                decimal ratio = Math.Round(quantite / prix, 2, MidpointRounding.AwayFromZero);
                cout = Math.Round(cout * ratio, 2, MidpointRounding.AwayFromZero);
                detail.Cout = new decimal?(cout);
                detail.QteVendue = new decimal?(qteRetourForfait);
                detail.QteExpedie = new decimal?(qteRetourForfait);
                detail.Prix = new decimal?(quantite);
                detail.PrixRegulier = new decimal?(quantite);
                detail.Escompte = null;
                montantCout = (cout + provisionTransport) * decimal.MinusOne;
                montantPrix = quantite * decimal.MinusOne;
            }
            else
            {
                // Quantities go negative and the original undiscounted price is kept, because the
                // discount is stored separately on the line.
                detail.QteVendue = new decimal?(quantite * decimal.MinusOne);
                detail.QteExpedie = new decimal?(quantite * decimal.MinusOne);
                detail.Prix = parIdLigne.Prix;
            }
            // The note follows the current user's language. The holdback description further down
            // follows the customer's language instead.
            if (Langue.IsAnglais())
                detail.Note = "Credited from reference " + transac.Reference.ToString();
            else
                detail.Note = "Crédité de la référence " + transac.Reference.ToString();
            // Appends the original invoice number, but only when the credited line had been
            // invoiced.
            if (parIdLigne.IdFacture.HasValue && parIdLigne.IdFacture.Value > 0)
            {
                RENSATIX.Entites.Transaction.Facture factureParId = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(parIdLigne.IdFacture.Value, null, null);
                if (factureParId != null)
                    detail.Note += string.Format(" / {0} {1}", Langue.IsAnglais() ? "Invoice" : "Facture", factureParId.Numero);
            }
            // Stays true while the goods go back into the original stock record. It becomes false
            // when a new stock record is created for the return.
            bool retourEnStock = true;
            // With the default reservation mode and a category that generates stock on return, a
            // new stock record is created and the credit line points to it instead. This path
            // needs both IdProduit and IdStock to have values.
            if (categories != null && categories.ModeDeReservation == default(RENSATIX.Entites.Categories.ModeReservation) && categories.RetourEnInv == RENSATIX.Entites.Categories.Retour.genereStock)
            {
                detail.IdStock = new int?(CreerNouveauStockPourRetour(parIdLigne.IdProduit.Value, parIdLigne.IdStock.Value, quantite, parIdLigne.IdLigneTransaction, RENSATIX.Entites.MouvementInv.Provenance.facture, transac, idSuccursale, idnotificationretourproduit));
                retourEnStock = false;
            }
            // Inserted only after IdStock is final, so the stored line carries the stock chosen
            // above.
            detail.Insert(null, null);
            RENSATIX.Entites.SuiviTransaction.Detail detail2 = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, detail.IdLigneTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleLigne, Auth.IdSuccursale, detail.IdTransaction);
            detail2.Insert();
            // A marker note for the original line, carrying the credit's reference.
            string noteCredit = !Langue.IsAnglais() ? " - Cette ligne de détail comporte un crédit (Réf. " + transactionParId.Reference.ToString() + ")." : " - This retail line includes a credit (Ref. " + transactionParId.Reference.ToString() + ").";
            // The marker is appended only if the resulting note stays within 255 characters. For
            // example, an existing 240-character note plus a marker of about 50 characters is left
            // unchanged. The tracking entry below is written either way.
            if ((parIdLigne.Note != null ? parIdLigne.Note.Length : 0) + noteCredit.Length <= 255)
            {
                if (parIdLigne.Note != null)
                    parIdLigne.Note += noteCredit;
                else
                    parIdLigne.Note = noteCredit;
                parIdLigne.UpdateNote(null, null);
            }
            // Tracks the return on the original line with a negative quantity, filed under the
            // idSuccursale argument rather than the user's branch.
            RENSATIX.Entites.SuiviTransaction.Detail detail3 = new RENSATIX.Entites.SuiviTransaction.Detail(DateTime.Now, parIdLigne.IdLigneTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.retourMarchandise, idSuccursale, parIdLigne.IdTransaction);
            detail3.ValeurModifie = quantite * decimal.MinusOne;
            detail3.Insert();
            RENSATIX.Entites.SuiviTransaction.Entete entete1 = new RENSATIX.Entites.SuiviTransaction.Entete(DateTime.Now, transactionParId.IdTransaction, Auth.Usager.Id, RENSATIX.Entites.SuiviTransaction.ActionPosee.nouvelleLigne, transactionParId.IdSuccursale, facture.Numero, null, null);
            entete1.Facture = facture.Numero;
            entete1.Insert();
            // The daily movement uses the negative cost and price amounts computed above,
            // including the installation override.
            RENSATIX.Entites.Transaction.DuJour duJour = new RENSATIX.Entites.Transaction.DuJour(0, transactionParId.IdTransaction, DateTime.Now, montantCout, montantPrix, transactionParId.TypeTransaction, RENSATIX.Entites.Transaction.DuJour.ActionPosee.retourMarchandise, transac.IdSuccursale);
            duJour.Insert(null, null);
            int idRetour = 0;
            // A quantity return record is made for categories with an applicable reservation mode
            // or without inventory management. Stock is put back only inside this branch.
            if (categories != null && (categories.ModeDeReservation != RENSATIX.Entites.Categories.ModeReservation.nonApplicable || categories.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
            {
                RENSATIX.Entites.Transaction.Retour retour = new RENSATIX.Entites.Transaction.Retour(0, parIdLigne.IdLigneTransaction, detail.IdLigneTransaction, quantite, Math.Abs(montantPrix), RENSATIX.Entites.Transaction.Retour.Type.quantite, DateTime.Now, Auth.Usager.Id, idSuccursale, comment, idnotificationretourproduit);
                retour.Insert(null, null);
                idRetour = retour.IdRetour;
                if (retourEnStock)
                {
                    // Only the part not already relocated is restocked. For example, quantite 5
                    // with 2 already relocated adds 3, and with 5 already relocated nothing is
                    // added.
                    if (qteDejaRelocalise == decimal.Zero || quantite - qteDejaRelocalise > decimal.Zero)
                    {
                        // Adds the quantity to the original stock record at the return location of
                        // the given branch.
                        RENSATIX.Entites.Stock.ModifierQuantite(parIdLigne.IdStock.Value, Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdLocalisationRetour(idSuccursale, null, null), idSuccursale, quantite - qteDejaRelocalise);
                        RENSATIX.Entites.MouvementInv mouvementInv = new RENSATIX.Entites.MouvementInv(parIdLigne.IdProduit.Value, parIdLigne.IdStock.Value, transac.Reference.ToString(), string.Empty, Convert.ToDouble(quantite - qteDejaRelocalise), RENSATIX.Entites.MouvementInv.Provenance.bv, RENSATIX.Entites.MouvementInv.ActionPosee.modifier, idSuccursale, Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdLocalisationRetour(idSuccursale, null, null));
                    }
                }
            }
            else
            {
                // Outside the branch above, only installation categories get a return record. Any
                // other category leaves idRetour at 0.
                bool estInstallation = categories != null && categories.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.installation;
                if (estInstallation && parIdLigne.QteVendue.Value == decimal.One)
                {
                    // A flat-rate return records quantity 0 and uses quantite as the returned
                    // amount.
                    RENSATIX.Entites.Transaction.Retour retour = new RENSATIX.Entites.Transaction.Retour(0, parIdLigne.IdLigneTransaction, detail.IdLigneTransaction, decimal.Zero, quantite, RENSATIX.Entites.Transaction.Retour.Type.forfaitaire, DateTime.Now, Auth.Usager.Id, idSuccursale, comment, idnotificationretourproduit);
                    retour.Insert(null, null);
                    idRetour = retour.IdRetour;
                }
                else if (estInstallation && parIdLigne.QteVendue.Value > decimal.One)
                {
                    // An installation line sold in several units is returned by quantity, as in
                    // the branch above.
                    RENSATIX.Entites.Transaction.Retour retour = new RENSATIX.Entites.Transaction.Retour(0, parIdLigne.IdLigneTransaction, detail.IdLigneTransaction, quantite, Math.Abs(montantPrix), RENSATIX.Entites.Transaction.Retour.Type.quantite, DateTime.Now, Auth.Usager.Id, idSuccursale, comment, idnotificationretourproduit);
                    retour.Insert(null, null);
                    idRetour = retour.IdRetour;
                }
            }
            RENSATIX.Entites.ProjetContracteur projet = null;
            if (transactionParId.IdProjetContracteur.HasValue)
                projet = Singleton.GetInstance.GetDatabase.GetProjet.GetProjet(transactionParId.IdProjetContracteur.Value, null, null);
            // The subtotal is recomputed from every line of the credit invoice, including the one
            // just inserted, and holdback lines are left out.
            List<RENSATIX.Entites.Transaction.Detail> detailParFacture = Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDetailParFacture(facture.IdFacture, null, null);
            decimal sousTotal = detailParFacture.FindAll(d => !d.RetenueContractuelle).Sum(dd =>
            {
                decimal qteVendue = dd.QteVendue.HasValue ? dd.QteVendue.Value : decimal.Zero;
                decimal prixLigne = dd.Prix.HasValue ? dd.Prix.Value : decimal.Zero;
                decimal escompteLigne = dd.Escompte.HasValue ? dd.Escompte.Value : decimal.Zero;
                // Each line is rounded as round(qty × round(price − price × discount)). For
                // example, -2 × round(100 − 15) = -170, and a flat-rate installation line gives -1
                // × 250 = -250.
                return Math.Round(qteVendue * Math.Round(prixLigne - prixLigne * escompteLigne, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
            });
            decimal montantRetenue = decimal.Zero;
            decimal pourcentageRetenue = decimal.Zero;
            // Whenever the transaction has a project, the project's percentage is used and the
            // client's is ignored, even if the project has none. Both paths also need a holdback
            // account on the receivable.
            if (projet != null)
            {
                if (projet.RetenueContractuelle > decimal.Zero && recevableParId.IdCompteRetenueContractuelle > 0)
                {
                    pourcentageRetenue = projet.RetenueContractuelle.Value;
                    // The percentage is a fraction. For example, subtotal -170 at 0.10 gives a
                    // holdback of -17.00, which leaves -153 after the subtraction below.
                    montantRetenue = Math.Round(sousTotal * pourcentageRetenue, 2, MidpointRounding.AwayFromZero);
                }
            }
            else
            {
                if (client.RetenueContractuelle.HasValue && client.RetenueContractuelle.Value > decimal.Zero && recevableParId.IdCompteRetenueContractuelle > 0)
                {
                    pourcentageRetenue = client.RetenueContractuelle.Value;
                    montantRetenue = Math.Round(sousTotal * pourcentageRetenue, 2, MidpointRounding.AwayFromZero);
                }
            }
            // The taxable total comes from the stored invoice lines and is reduced by the same
            // holdback as the subtotal.
            decimal totalTaxable = Singleton.GetInstance.GetDatabase.GetFacturation.GetTotauxTaxableParIdFacture(facture.IdFacture, true, null, null);
            sousTotal -= montantRetenue;
            totalTaxable -= montantRetenue;
            // Taxes are computed from the reduced totals, passing the original transaction's id.
            RENSATIX.Entites.GetDatabase.StructTotaux totauxParSousTotal = MethodesComptabilite.GetTotauxParSousTotal(sousTotal, totalTaxable, transac.IdTransaction);
            facture.UpdateTotaux(totauxParSousTotal.soustotal, totauxParSousTotal.taxe1, totauxParSousTotal.taxe2, totauxParSousTotal.libelleTaxe1, totauxParSousTotal.libelleTaxe2, null, null);
            // The percentage is saved only when one applies. Otherwise any stored value is left as
            // it is.
            if (pourcentageRetenue != decimal.Zero)
                facture.UpdateRetenue(pourcentageRetenue);
            if (montantRetenue != decimal.Zero && recevableParId.IdCompteRetenueContractuelle > 0)
            {
                // Each invoice keeps a single holdback line, which is created the first time and
                // updated afterwards.
                RENSATIX.Entites.Transaction.Detail retenueParFacture = Singleton.GetInstance.GetDatabase.GetFacturation.GetRetenueParFacture(facture.IdFacture);
                if (retenueParFacture == null)
                {
                    retenueParFacture = new RENSATIX.Entites.Transaction.Detail(0, transactionParId.IdTransaction, new int?(facture.IdFacture), Singleton.GetInstance.GetDatabase.GetFacturation.GetProchaineLigne(transactionParId.IdTransaction, null, null));
                    // The sign goes into the quantity and the price stays positive. A credit
                    // holdback of -17 gives quantity +1 at 17, which offsets the negative
                    // holdback.
                    retenueParFacture.QteVendue = new decimal?((decimal)(montantRetenue > decimal.Zero ? -1 : 1));
                    retenueParFacture.Cout = new decimal?(Math.Abs(montantRetenue));
                    retenueParFacture.PrixRegulier = new decimal?(Math.Abs(montantRetenue));
                    retenueParFacture.Prix = retenueParFacture.PrixRegulier;
                    retenueParFacture.Description = (client.LangueDuClient == RENSATIX.Entites.Parametre.Langue.anglais ? "CONTRACTUAL HOLDBACK " : "RETENUE CONTRACTUELLE ") + PourcentageToString(pourcentageRetenue);
                    retenueParFacture.RetenueContractuelle = true;
                    retenueParFacture.TypeLigne = RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail;
                    retenueParFacture.Insert(null, null);
                }
                else
                {
                    retenueParFacture.QteVendue = new decimal?((decimal)(montantRetenue > decimal.Zero ? -1 : 1));
                    retenueParFacture.Cout = new decimal?(Math.Abs(montantRetenue));
                    retenueParFacture.PrixRegulier = new decimal?(Math.Abs(montantRetenue));
                    retenueParFacture.Prix = retenueParFacture.PrixRegulier;
                    retenueParFacture.UpdateVendueCoutPrixEtPrixReg();
                }
                // The holdback record points to the holdback line and mirrors its percentage and
                // amount.
                RENSATIX.Entites.Transaction.RetenueContractuelle contractuelleParFacture = Singleton.GetInstance.GetDatabase.GetFacturation.GetRetenueContractuelleParFacture(facture.IdFacture);
                if (contractuelleParFacture == null)
                {
                    contractuelleParFacture = new RENSATIX.Entites.Transaction.RetenueContractuelle(0, facture.IdFacture);
                    contractuelleParFacture.IdLigneTransaction = retenueParFacture.IdLigneTransaction;
                    contractuelleParFacture.RetenuePourcentage = pourcentageRetenue;
                    contractuelleParFacture.RetenueMontant = montantRetenue;
                    contractuelleParFacture.Insert();
                }
                else
                {
                    contractuelleParFacture.RetenuePourcentage = pourcentageRetenue;
                    contractuelleParFacture.RetenueMontant = montantRetenue;
                    contractuelleParFacture.Update();
                }
            }
            // When the credit invoice has no accounting entry yet, one is generated using the
            // exchange rate of the original invoice's entry, or null if that entry does not exist.
            // Otherwise the existing entry is modified and keeps its own rate.
            RENSATIX.Comptabilite.Client.InscriptionClient inscriptionParIdFacture = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParIdFacture(facture.IdFacture, null, null);
            if (inscriptionParIdFacture == null)
            {
                RENSATIX.Comptabilite.Client.InscriptionClient inscriptionClient = null;
                if (parIdLigne.IdFacture.HasValue)
                    inscriptionClient = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetInscriptionParIdFacture(parIdLigne.IdFacture.Value, null, null);
                decimal? ratio = inscriptionClient != null ? inscriptionClient.ExchangeRate : null;
                MethodesComptabilite.GenererInscriptionClient(transactionParId, facture, ratio);
            }
            else
                MethodesComptabilite.ModifierInscriptionClient(transactionParId, facture, inscriptionParIdFacture.ExchangeRate);
            // The form is optional. When one is given, it is refreshed to show the credit
            // transaction.
            if (frmTransac != null)
                frmTransac.AfficherTransaction(transactionParId.Reference, true);
            // The order is the credit transaction id, then the new line id, then the return id.
            return new int[3]
            {
                transactionParId.IdTransaction,
                detail.IdLigneTransaction,
                idRetour
            };
        }
    }
}
