/*
 * Credits part or all of an invoiced line from a mobile return by writing a negative line onto a
 * return transaction and invoice, which are either created or reused. The same command carries
 * every read and write. Control runs from setting up the return transaction and invoice, to
 * building the credit line with its prices and stock handling, to audit rows and the daily journal
 * entry, to a return record chosen by the product category. It ends by recomputing invoice totals
 * with any contractual holdback and by creating or updating the client accounting entry. A second
 * helper picks a language-specific product description for a detail line.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Returns three ids: the return transaction, the new credit line, and the Retour row,
        /// which is 0 when no category branch creates one. For most lines, quantite is a quantity.
        /// For an installation line sold with quantity 1, quantite is a credit amount instead.
        /// Passing the id of an existing transaction in idNouvelleTransac lets several credited
        /// lines build up on one return transaction and its invoice. The lookups at the top throw
        /// InvalidOperationException before anything is written if the source line, client or
        /// receivable cannot be loaded.
        /// </summary>
        public static int[] RetourFactureMobile(MySqlCommand commande, Entites.Transaction transac, int idLigneTransac, decimal quantite, int idNouvelleTransac, frmTransaction2 frmTransac, string comment, int idsuccursale, bool isAnglais, int idusager, int? idnotificationretourproduit = null, decimal qteDejaRelocalise = 0, string database = null, string address = null)
        {
            // Stays -1 and is used as the sold and shipped quantity of an installation credit
            // line, so that line counts as one negative unit.
            int noRetour = -1;

            Entites.GetDatabase2 getter = new Entites.GetDatabase2();
            // Parameters are loaded through the same command, and their return-location flag and
            // accounting mode are read later.
            Entites.Parametre param = new Entites.Parametre(commande);

            Entites.Transaction.Detail detTransacFacture = getter.GetFacturation.GetDetailParId(commande, idLigneTransac);

            if (detTransacFacture == null) throw new InvalidOperationException("La ligne de transaction à créditer est introuvable.");

            Entites.Transaction.Facture facture = null;
            var client = getter.GetClient.GetClientParId(commande, transac.IdClient);
            var recevable = getter.GetRecevable.GetRecevableParId(commande, transac.IdRecevable);
            if (client == null) throw new InvalidOperationException("Le client de la transaction à créditer est introuvable.");
            if (recevable == null) throw new InvalidOperationException("Le compte recevable de la transaction à créditer est introuvable.");

            // When this lookup returns null, a new return transaction is created below. Otherwise
            // the existing one and its invoice are reused.
            Entites.Transaction transacRetour = getter.GetFacturation.GetTransactionParId(commande, idNouvelleTransac);

            decimal coutreel, fret, montantPrix, montantEscompte, montantVendre, montantCredit;
            Entites.Transaction.Detail detRetour;
            Entites.Produit produit;
            Entites.Categories categorie;
            bool creerMouvInventaire;
            int idLocalisationRetour;
            List<Entites.Categories> lstCategorie;
            List<Entites.TypeEntite> lstStatutInstallation;
            Entites.SuiviTransaction.Detail suiviDetail;
            string noteLigneRetour = string.Empty;
            Entites.SuiviTransaction.Detail suiviDetailCredit;
            Entites.SuiviTransaction.Entete suiviEntete;
            Entites.Transaction.Facture facturetemp;
            Entites.Transaction.DuJour dujour;
            int no = 0;
            Entites.ProjetContracteur projetContracteur;

            if (transacRetour == null)
            {
                // The numbering call used depends on whether the command is enlisted in a
                // MySqlTransaction. Header fields such as shipping, receivable, tax group, payment
                // terms, project and banner are copied from the original transaction so that the
                // credit matches it.
                transacRetour = new Entites.Transaction(0, commande.Transaction == null ? Entites.Parametre.GetProchainTransactionEtIncrementer(commande) : Entites.Parametre.GetProchainTransactionEtIncrementerAvecMySqlTransaction(commande),
                     transac.IdSuccursale, transac.IdUsagerVendeur, transac.IdClient, Entites.Transaction.TypeDeTransaction.factureDirecte, DateTime.Now);
                transacRetour.IdTypeVente = transac.IdTypeVente;
                transacRetour.CommandeClient = transac.CommandeClient;
                transacRetour.ExpedieA1 = transac.ExpedieA1;
                transacRetour.ExpedieA2 = transac.ExpedieA2;
                transacRetour.ExpedieA3 = transac.ExpedieA3;
                transacRetour.ExpedieA4 = transac.ExpedieA4;
                transacRetour.ExpediePar = transac.ExpediePar;
                transacRetour.DateRequise = new DateTime(1, 1, 1);
                transacRetour.IdRecevable = transac.IdRecevable;
                transacRetour.IdTaxeGroupe = transac.IdTaxeGroupe;
                transacRetour.IdTermePaiement = transac.IdTermePaiement;
                transacRetour.IdDivision = transac.IdDivision;
                transacRetour.IdProjetContracteur = transac.IdProjetContracteur;
                transacRetour.IdReferenceClient = transac.IdReferenceClient;
                transacRetour.IdBanniere = transac.IdBanniere;
                transacRetour.DoitSePoinconnerDansLaZoneGPS = transac.DoitSePoinconnerDansLaZoneGPS;
                transacRetour.Insert(commande);

                // generation direct facture
                int noFacture = commande.Transaction == null ? Entites.Parametre.GetProchainNoFactureEtIncrementer(commande) : Entites.Parametre.GetProchainNoFactureEtIncrementerAvecMySqlTransaction(commande);
                // The invoice is created with zero totals. Its real subtotal and taxes are written
                // near the end by UpdateTotaux2, once the credit line exists.
                facture = new Entites.Transaction.Facture(0, transacRetour.IdTransaction, noFacture.ToString(), null,
                    DateTime.Now, decimal.Zero, decimal.Zero, decimal.Zero, string.Empty,
                    string.Empty, null, Entites.Transaction.Facture.TypeDeFacture.globale, null, null, 0);
                facture.InsertMobile(commande, isAnglais);

                // This tracking header is keyed on the original transaction but carries the new
                // return invoice number.
                var suiviTransac = new Entites.SuiviTransaction.Entete(DateTime.Now, transac.IdTransaction, transac.IdClient, transac.IdUsagerVendeur,
                transac.Reference, transac.TypeTransaction, decimal.Zero, decimal.Zero, idusager, Entites.SuiviTransaction.ActionPosee.nouvelleTransaction, idsuccursale, facture.Numero);
                if (facture != null)
                {
                    suiviTransac.SousTotal = facture.SousTotal;
                    suiviTransac.TotalPaye = getter.GetPaiementClient.GetTotalPayeParFacture(commande, facture.IdFacture);
                }
                suiviTransac.Facture = facture.Numero;

                suiviTransac.Insert2(commande);

                // Links the original transaction to the return transaction. The Exist check keeps
                // repeated calls from inserting a second link.
                Entites.Transaction.Extra extra = new Entites.Transaction.Extra(transac.IdTransaction, transacRetour.IdTransaction);
                if (!extra.Exist(commande)) extra.Insert(commande);
            }
            else facture = getter.GetFacturation.GetFactureParIdTransaction(commande, transacRetour.IdTransaction);
            ///////////////////////////////////////END TRANSAC///////////////////////////////////////
            ///////////////////////////////////////START DETAIL//////////////////////////////////////
            coutreel = detTransacFacture.Cout != null ? detTransacFacture.Cout.Value : decimal.Zero;
            // Missing cost, freight, price or discount count as zero, so the amounts below stay
            // defined for lines that have no pricing.
            fret = detTransacFacture.ProvisionTransport != null ? detTransacFacture.ProvisionTransport.Value : decimal.Zero;
            montantPrix = detTransacFacture.Prix != null ? detTransacFacture.Prix.Value : decimal.Zero;
            montantEscompte = detTransacFacture.Escompte != null ? detTransacFacture.Escompte.Value : decimal.Zero;

            // The discount is a fraction of the price. For example, a price of 100 with a discount
            // of 0.15 gives 100 - 15.00 = 85.
            if (montantEscompte > 0) montantPrix -= System.Math.Round(montantPrix * montantEscompte, 2, System.MidpointRounding.AwayFromZero);

            // Both amounts are negative because this is a credit. For quantite 2, a net price of
            // 85, a cost of 40 and freight of 5, montantCredit is -170.00 and montantVendre is -(2
            // × 45) = -90.00.
            montantCredit = System.Math.Round(quantite * montantPrix, 2, System.MidpointRounding.AwayFromZero) * -1;
            montantVendre = System.Math.Round(quantite * (coutreel + fret), 2, System.MidpointRounding.AwayFromZero) * -1;

            // The credit line belongs to the return transaction and invoice, and takes the next
            // free line number on that transaction.
            detRetour = new Entites.Transaction.Detail(0, transacRetour.IdTransaction, facture.IdFacture, getter.GetFacturation.GetProchaineLigne(commande, transacRetour.IdTransaction));
            detRetour.IdProduit = detTransacFacture.IdProduit;
            detRetour.IdStock = detTransacFacture.IdStock;
            detRetour.Description = detTransacFacture.Description;
            detRetour.IdFournisseur = detTransacFacture.IdFournisseur;
            detRetour.IdUniteMesure = detTransacFacture.IdUniteMesure;
            detRetour.Cout = detTransacFacture.Cout;
            detRetour.ProvisionTransport = detTransacFacture.ProvisionTransport;
            detRetour.Escompte = montantEscompte;
            detRetour.Piece = detTransacFacture.Piece;
            detRetour.ProvisionTransport = detTransacFacture.ProvisionTransport;
            detRetour.PrixRegulier = detTransacFacture.PrixRegulier;
            detRetour.SurchargeAchat = detTransacFacture.SurchargeAchat;

            produit = null;
            categorie = null;
            if (detTransacFacture.IdProduit != null) produit = getter.GetProduit.GetProduitParId(commande, detTransacFacture.IdProduit.Value);
            if (produit != null) categorie = getter.GetCategorie.GetCategorieParId(commande, produit.categorie);
            // An installation line sold as a single unit is credited by amount. nouvqte is the
            // share of the price being returned and scales the cost the same way. For example,
            // price 500 and quantite 125 give 0.25, so a cost of 200 becomes 50. The line is then
            // quantity -1 at price 125, with credit -125 and sale value -(50 + fret).
            if (categorie != null && categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.installation && detTransacFacture.QteVendue == 1)
            {
                decimal nouvqte = System.Math.Round(quantite / montantPrix, 2, System.MidpointRounding.AwayFromZero);
                coutreel = System.Math.Round(coutreel * nouvqte, 2, System.MidpointRounding.AwayFromZero);
                detRetour.Cout = coutreel;
                detRetour.QteVendue = noRetour;
                detRetour.QteExpedie = noRetour;
                detRetour.Prix = quantite;
                detRetour.PrixRegulier = quantite;
                detRetour.Escompte = null;
                montantVendre = (coutreel + fret) * -1;
                montantCredit = quantite * -1;
            }
            else
            {
                // In the ordinary case the line keeps the original unit price and discount and has
                // a negative quantity, so it lowers the invoice total when summed.
                detRetour.QteVendue = quantite * -1;
                detRetour.QteExpedie = quantite * -1;
                detRetour.Prix = detTransacFacture.Prix;
            }
            if (isAnglais) detRetour.Note = "Credited from reference " + transac.Reference;
            else detRetour.Note = "Crédité de la référence " + transac.Reference;

            // The original invoice number is added to the note only when the source line has a
            // positive invoice id and that invoice can be loaded.
            if (detTransacFacture.IdFacture != null && detTransacFacture.IdFacture.Value > 0)
            {
                var factureOriginal = getter.GetFacturation.GetFactureParId(commande, detTransacFacture.IdFacture.Value);
                if (factureOriginal != null) detRetour.Note += string.Format(" / {0} {1}", isAnglais ? "Invoice" : "Facture", factureOriginal.Numero);
            }

            // Stock is moved later by the Retour branch unless the return creates its own stock
            // entry here.
            creerMouvInventaire = true;
            idLocalisationRetour = getter.GetLocalisation.GetIdLocalisationRetour(commande, idsuccursale);
            // For categories with no reservation that generate stock on return, a new stock record
            // is created for the returned goods and the credit line points to it. Turning
            // creerMouvInventaire off stops the later branch from also adding quantity to the
            // original stock.
            if (categorie != null && categorie.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable && categorie.RetourEnInv == Entites.Categories.Retour.genereStock)
            {
                detRetour.IdStock = CreerNouveauStockPourRetourMobile(commande, detTransacFacture.IdProduit.Value, detTransacFacture.IdStock.Value, quantite,
                    detTransacFacture.IdLigneTransaction, Entites.MouvementInv.Provenance.facture, transac, idLocalisationRetour, idsuccursale, idusager, idnotificationretourproduit,
                    database, address);
                creerMouvInventaire = false;
            }
            // The line is inserted before the tracking rows because they need its
            // IdLigneTransaction.
            detRetour.Insert2(commande, null, null);

            // The category list and installation statuses are loaded once and shared by both
            // tracking rows and by the accounting call at the end.
            lstCategorie = getter.GetCategorie.GetLstCategorie(commande);
            lstStatutInstallation = getter.GetTypeEntite.GetListeType(commande, Entites.TypesEntite.StatutInstallation);
            suiviDetail = new Entites.SuiviTransaction.Detail(DateTime.Now, detRetour.IdLigneTransaction, idusager, Entites.SuiviTransaction.ActionPosee.nouvelleLigne, idsuccursale, detRetour.IdTransaction, detRetour, getter.GetFacturation.GetPrioriteParIdLigneTransac(commande, detRetour.IdLigneTransaction), param.LocRetourBloque, lstCategorie, lstStatutInstallation, isAnglais, param, commande);
            suiviDetail.Insert2(commande);

            if (isAnglais) noteLigneRetour = " - This retail line includes a credit (Ref. " + transacRetour.Reference + ").";
            else noteLigneRetour = " - Cette ligne de détail comporte un crédit (Réf. " + transacRetour.Reference + ").";
            // The credit remark is added to the original line's note only if the result fits in
            // 255 characters. If it would be longer, the note is left as it is and no update is
            // sent.
            if ((detTransacFacture.Note == null ? 0 : detTransacFacture.Note.Length) + noteLigneRetour.Length <= 255)
            {
                if (detTransacFacture.Note != null) detTransacFacture.Note += noteLigneRetour; else detTransacFacture.Note = noteLigneRetour;
                detTransacFacture.UpdateNote(commande);
            }

            // A second tracking row records the return against the original line, with the
            // credited quantity stored as a negative value.
            suiviDetailCredit = new Entites.SuiviTransaction.Detail(DateTime.Now, detTransacFacture.IdLigneTransaction, idusager, Entites.SuiviTransaction.ActionPosee.retourMarchandise, idsuccursale, detTransacFacture.IdTransaction, detTransacFacture, getter.GetFacturation.GetPrioriteParIdLigneTransac(commande, detTransacFacture.IdLigneTransaction), param.LocRetourBloque, lstCategorie, lstStatutInstallation, isAnglais, param, commande);
            suiviDetailCredit.ValeurModifie = quantite * -1;
            suiviDetailCredit.Insert2(commande);

            suiviEntete = new Entites.SuiviTransaction.Entete(DateTime.Now, transacRetour.IdTransaction, transacRetour.IdClient, transacRetour.IdUsagerVendeur,
                transacRetour.Reference, transacRetour.TypeTransaction, facture.SousTotal, decimal.Zero, idusager,
                Entites.SuiviTransaction.ActionPosee.nouvelleLigne, idsuccursale, facture.Numero);
            suiviEntete.Facture = facture.Numero;
            // The invoice is reloaded by number so that the tracked subtotal and amount paid come
            // from the stored row. If that lookup returns null, the in-memory subtotal and a zero
            // amount paid are kept.
            facturetemp = getter.GetFacturation.GetFactureParNumero(commande, facture.Numero);
            if (facturetemp != null)
            {
                suiviEntete.SousTotal = facturetemp.SousTotal;
                suiviEntete.TotalPaye = getter.GetPaiementClient.GetTotalPayeParFacture(commande, facturetemp.IdFacture);
            }
            suiviEntete.Insert2(commande);

            // The daily journal receives the negative cost value and the negative credit amount
            // worked out above, including the installation override.
            dujour = new Entites.Transaction.DuJour(0, transacRetour.IdTransaction, DateTime.Now, montantVendre,
                montantCredit, transacRetour.TypeTransaction, Entites.Transaction.DuJour.ActionPosee.retourMarchandise, transacRetour.IdSuccursale);
            dujour.Insert2(commande, null, null);

            ///////////////////////////////////////END DETAIL////////////////////////////////////////
            ///////////////////////////////////////START AUTRE INSERT////////////////////////////////
            if (categorie != null && (categorie.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire))
            {
                // The return amount is stored as a positive value even though the credit line
                // amounts are negative.
                Entites.Transaction.Retour retour = new Entites.Transaction.Retour(0, detTransacFacture.IdLigneTransaction, detRetour.IdLigneTransaction, quantite, System.Math.Abs(montantCredit), Entites.Transaction.Retour.Type.quantite,
                    DateTime.Now, idusager, idsuccursale, comment, idnotificationretourproduit);
                retour.Insert(commande);
                no = retour.IdRetour;

                if (creerMouvInventaire)
                {
                    // Only the part not already relocated is put back into the return location.
                    // For example, quantite 5 with 2 already relocated adds 3. If all 5 were
                    // already relocated, nothing is moved and no movement row is written.
                    if (qteDejaRelocalise == 0m || quantite - qteDejaRelocalise > 0)
                    {
                        Entites.Stock.ModifierQuantite2(commande, detTransacFacture.IdStock.Value, idLocalisationRetour, idsuccursale, quantite - qteDejaRelocalise, database, address);
                        Entites.MouvementInv mouvInv = new Entites.MouvementInv(detTransacFacture.IdProduit.Value, detTransacFacture.IdStock.Value, transac.Reference.ToString(), string.Empty,
                           Convert.ToDouble(quantite - qteDejaRelocalise), Entites.MouvementInv.Provenance.bv, Entites.MouvementInv.ActionPosee.modifier, idsuccursale, idLocalisationRetour, true);

                        mouvInv.InsertDuMobile2(commande, idusager);
                    };
                }
            }
            else if (categorie != null && categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.installation && detTransacFacture.QteVendue == 1)
            {
                // A flat return stores a quantity of zero, and quantite is stored as the credited
                // amount.
                Entites.Transaction.Retour retour = new Entites.Transaction.Retour(0, detTransacFacture.IdLigneTransaction, detRetour.IdLigneTransaction, decimal.Zero, quantite, Entites.Transaction.Retour.Type.forfaitaire,
                    DateTime.Now, idusager, idsuccursale, comment, idnotificationretourproduit);
                retour.Insert(commande);
                no = retour.IdRetour;
            }
            else if (categorie != null && categorie.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.installation && detTransacFacture.QteVendue > 1)
            {
                Entites.Transaction.Retour retour = new Entites.Transaction.Retour(0, detTransacFacture.IdLigneTransaction, detRetour.IdLigneTransaction, quantite, System.Math.Abs(montantCredit), Entites.Transaction.Retour.Type.quantite,
                    DateTime.Now, idusager, idsuccursale, comment, idnotificationretourproduit);
                retour.Insert(commande);
                no = retour.IdRetour;
            }


            projetContracteur = null;
            if (transacRetour.IdProjetContracteur != null) projetContracteur = getter.GetProjet.GetProjet(commande, transacRetour.IdProjetContracteur.Value);
            // The invoice is summed again over all its lines, skipping holdback lines, so the
            // holdback is based only on real lines. Each line's net price is rounded before the
            // quantity is applied. For example, -2 × round(100 - 15) = -170.00.
            var lstDetailFacture = getter.GetFacturation.GetLstDetailParFacture(commande, facture.IdFacture);
            var totalAvecRetenue = lstDetailFacture.FindAll(d => !d.RetenueContractuelle)
                                                    .Sum(dd => {
                                                        decimal qtesDetail = dd.QteVendue.HasValue ? dd.QteVendue.Value : decimal.Zero;
                                                        decimal pxDetail = dd.Prix.HasValue ? dd.Prix.Value : decimal.Zero;
                                                        decimal escDetail = dd.Escompte.HasValue ? dd.Escompte.Value : decimal.Zero;
                                                        return System.Math.Round(qtesDetail * System.Math.Round(pxDetail - (pxDetail * escDetail), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                                                        }
                                                    );
            decimal montantRetenue = 0;
            decimal pourcentageRetenue = 0;

            // A project's holdback rate is used when the transaction has a project. Because of the
            // else-if, a project with no rate also stops the client's rate from being used. In
            // both cases a holdback account must be set on the receivable.
            if (projetContracteur != null)
            {
                if (projetContracteur.RetenueContractuelle != null && projetContracteur.RetenueContractuelle > 0 &&
                                     recevable.IdCompteRetenueContractuelle != null && recevable.IdCompteRetenueContractuelle > 0)
                {
                    pourcentageRetenue = projetContracteur.RetenueContractuelle.Value;
                    // The holdback follows the sign of the total. On a credit invoice it is
                    // negative; for example, -170.00 × 0.05 = -8.50.
                    montantRetenue = System.Math.Round(totalAvecRetenue * pourcentageRetenue, 2, MidpointRounding.AwayFromZero);
                }
            }
            else if (client.RetenueContractuelle != null && client.RetenueContractuelle.Value > decimal.Zero &&
                                recevable.IdCompteRetenueContractuelle != null && recevable.IdCompteRetenueContractuelle > 0)
            {
                pourcentageRetenue = client.RetenueContractuelle.Value;
                montantRetenue = System.Math.Round(totalAvecRetenue * pourcentageRetenue, 2, MidpointRounding.AwayFromZero);
            }

            // The holdback is taken off both the overall total and the taxable total before taxes
            // are worked out. As a result, with a negative holdback both totals move by its
            // absolute value in the positive direction.
            var totalTaxablesAvantRetenue = getter.GetFacturation.GetTotauxTaxableParIdFacture(commande, facture.IdFacture);
            totalAvecRetenue -= montantRetenue;
            totalTaxablesAvantRetenue -= montantRetenue;
            Entites.GetDatabase.StructTotaux totaux = Comptabilite.MethodesComptabilite.GetTotauxParSousTotal2(commande, totalAvecRetenue, totalTaxablesAvantRetenue, transac.IdTransaction);
            facture.UpdateTotaux2(commande, totaux.soustotal, totaux.taxe1, totaux.taxe2, totaux.libelleTaxe1, totaux.libelleTaxe2);

            // The invoice's holdback rate is written only when a rate was found, so an invoice
            // with no holdback keeps its stored value.
            if (pourcentageRetenue != decimal.Zero) facture.UpdateRetenue(commande, pourcentageRetenue);
            if (montantRetenue != decimal.Zero && recevable.IdCompteRetenueContractuelle != null && recevable.IdCompteRetenueContractuelle > 0)
            {
                // Each invoice has one holdback line, which is created the first time and then
                // updated. Its price is always the absolute amount, and the quantity carries the
                // sign: -1 for a positive holdback and 1 for a negative one. For example, -8.50
                // becomes quantity 1 at price 8.50.
                Entites.Transaction.Detail detRetenu = getter.GetFacturation.GetRetenueParFacture(commande, facture.IdFacture);
                if (detRetenu == null)
                {
                    detRetenu = new Entites.Transaction.Detail(0, transacRetour.IdTransaction, facture.IdFacture, getter.GetFacturation.GetProchaineLigne(commande, transacRetour.IdTransaction));
                    detRetenu.QteVendue = montantRetenue > 0 ? -1 : 1;
                    detRetenu.Cout = System.Math.Abs(montantRetenue);
                    detRetenu.Prix = detRetenu.PrixRegulier = System.Math.Abs(montantRetenue);
                    // The label follows the client's language, not the isAnglais flag used for the
                    // other notes.
                    detRetenu.Description = (client.LangueDuClient == Entites.Parametre.Langue.anglais ? "CONTRACTUAL HOLDBACK " : "RETENUE CONTRACTUELLE ") + PourcentageToString(pourcentageRetenue);
                    detRetenu.RetenueContractuelle = true;
                    detRetenu.TypeLigne = Entites.Transaction.Detail.TypeDeLigne.detail;
                    detRetenu.Insert2(commande, null, null);
                }
                else
                {
                    detRetenu.QteVendue = montantRetenue > 0 ? -1 : 1;
                    detRetenu.Cout = System.Math.Abs(montantRetenue);
                    detRetenu.Prix = detRetenu.PrixRegulier = System.Math.Abs(montantRetenue);
                    detRetenu.UpdateVendueCoutPrixEtPrixReg(commande);
                }

                // The holdback summary row is linked to the holdback line's id, so it must be
                // written after that line exists.
                Entites.Transaction.RetenueContractuelle retenueContractuelle = getter.GetFacturation.GetRetenueContractuelleParFacture(commande, facture.IdFacture);
                if (retenueContractuelle == null)
                {
                    retenueContractuelle = new Entites.Transaction.RetenueContractuelle(0, facture.IdFacture);
                    retenueContractuelle.IdLigneTransaction = detRetenu.IdLigneTransaction;
                    retenueContractuelle.RetenuePourcentage = pourcentageRetenue;
                    retenueContractuelle.RetenueMontant = montantRetenue;
                    retenueContractuelle.Insert(commande);
                }
                else
                {
                    retenueContractuelle.RetenuePourcentage = pourcentageRetenue;
                    retenueContractuelle.RetenueMontant = montantRetenue;
                    retenueContractuelle.Update(commande);
                }
            }

            // The client accounting entry is generated or modified unless accounting is handled in
            // Acomba mode.
            if (param.GestionDeLaComptabilite != Entites.Parametre.GestionComptabilite.acomba)
            {

                Comptabilite.Client.InscriptionClient inscriptionclient = getter.GetInscriptionClient.GetInscriptionParIdFacture(commande, facture.IdFacture);
                // A new entry for the return invoice reuses the exchange rate of the original
                // invoice's entry when one exists, and otherwise passes null. An existing entry is
                // updated and keeps its own exchange rate.
                if (inscriptionclient == null) 
                {
                    Comptabilite.Client.InscriptionClient inscriptionClientOriginal = null;
                    if (detTransacFacture.IdFacture != null) inscriptionClientOriginal = getter.GetInscriptionClient.GetInscriptionParIdFacture(commande, detTransacFacture.IdFacture.Value);
                    Comptabilite.MethodesComptabilite.GenererInscriptionClientMobile(commande, transacRetour, facture, inscriptionClientOriginal?.ExchangeRate, lstCategorie);
                }
                else Comptabilite.MethodesComptabilite.ModifierInscriptionClientMobile(commande, transacRetour, facture, inscriptionclient.ExchangeRate, lstCategorie); // si on a une inscription client on doit la maj avec les nouvelles données
            }
            ///////////////////////////////////////END AUTRE INSERT///////////////////////////////////
            return new int[] { transacRetour.IdTransaction, detRetour.IdLigneTransaction, no };
        }

        /// <summary>
        /// Opens its own connection instead of using a caller's command, so it runs outside any
        /// transaction in progress.
        /// </summary>
        public static string GetDescriptionProduit(int idProduit, bool marquePrivee, Entites.DetailTransaction dtlTransac, Entites.Parametre.Langue langueClient)
        {
            string[] donnees = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
            using (Connexion connex = new Connexion())
            {
                MySqlCommand commande = connex.MySqlCommande;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select descriptionfr, descriptionan, marquepriveefr, marquepriveean from produit where id = @idProd;";
                commande.Connection.Open();
                MySqlDataReader reader = commande.ExecuteReader();

                // Only the first row is read. If there is no row, the four slots keep the values
                // they were initialised with.
                if (reader.Read())
                {
                    donnees[0] = reader.GetString(0);
                    donnees[1] = reader.GetString(1);
                    donnees[2] = reader.GetString(2);
                    donnees[3] = reader.GetString(3);
                }
                commande.Connection.Close();
                commande.Parameters.Clear();
            }

            // The stored description is swapped for a localised one only when the line still shows
            // one of the product's two catalogue descriptions. A description edited on the line is
            // returned as it stands.
            if (dtlTransac.Description == donnees[0] || dtlTransac.Description == donnees[1])
            {
                if (langueClient == Entites.Parametre.Langue.anglais)
                {
                    // A private-label description is preferred when marquePrivee is set and that
                    // column is not blank, and otherwise the standard description in the same
                    // language is used. For example, an English client with marquePrivee set and a
                    // blank English private label gets the English catalogue description.
                    if (marquePrivee && !String.IsNullOrWhiteSpace(donnees[3])) return donnees[3];
                    else return donnees[1];
                }
                else if (langueClient == Entites.Parametre.Langue.francais)
                {
                    if (marquePrivee && !String.IsNullOrWhiteSpace(donnees[2])) return donnees[2];
                    else return donnees[0];
                }
                else return dtlTransac.Description;
            }
            else return dtlTransac.Description;
        }
    }
}
