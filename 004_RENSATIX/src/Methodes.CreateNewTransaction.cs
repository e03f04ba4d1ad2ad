/*
 * Builds a reversing transaction for an existing invoice and writes its lines and customer
 * accounting entry. CreateNewTransaction inserts the new transaction header and returns it.
 * CreateNewTransactionLine reads the source invoice's lines, copies its groups, and inserts one
 * negated line per source line on the new invoice. For each line it also writes notes, tracking
 * rows, contractual holdback records, stock adjustments and return records. CreateNewCustomerEntry
 * then reads those new lines back to compute totals and taxes and to generate the client entry, so
 * it has to run after the lines exist. Every query and insert goes through the same MySqlCommand
 * passed in by the caller.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using RENSATIX.Entites;
using static RENSATIX.Entites.GetDatabase2;
using System.Linq;
using Produit = RENSATIX.Entites.Produit;
using Stock = RENSATIX.Entites.Stock;
using Notification = RENSATIX.Entites.Notification;

namespace RENSATIX
{
    public static partial class Methodes
    {

        #region CreateNewTransaction

        /// <summary>
        /// Returns the inserted header. Most header fields are copied from the multi-transaction,
        /// and the reference comes from a parameter counter that is read and incremented through
        /// the same command. A contractor project is attached only when exactly one project is
        /// linked to the multi-transaction; with zero or several projects the id stays 0.
        /// </summary>
        public static Transaction CreateNewTransaction(MySqlCommand commande, int idClient, int idRecevable, Transaction.MultiTransaction transaction,Transaction.TypeDeTransaction typeTransaction)
        {
            var ProjetsPotentiels = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetProjetsParTransaction(commande, transaction.IdMultiTransaction);

            // The first constructor argument is 0 and DateRequise is forced to null. The returned
            // object is where the later methods read IdTransaction, Reference, IdSuccursale,
            // IdTaxeGroupe, IdClient and IdRecevable from.
            Transaction nouvelleTransaction = new Transaction(0, Parametre.GetProchainTransactionEtIncrementerAvecMySqlTransaction(commande), transaction.IdSuccursale, Auth.Usager.Id, idClient, typeTransaction, DateTime.Now)
            {
                CommandeClient = transaction.CommandeClient,
                ExpedieA1 = transaction.ExpedieA1,
                ExpedieA2 = transaction.ExpedieA2,
                ExpedieA3 = transaction.ExpedieA3,
                DateRequise = null,
                IdRecevable = idRecevable,
                IdTaxeGroupe = transaction.IdGroupeTaxe,
                IdTermePaiement = transaction.IdTermePaiement,
                IdProjetContracteur = ProjetsPotentiels.Count == 1 ? ProjetsPotentiels.First().Id : 0
            };
            // The header is inserted before any line is created, because the line method attaches
            // groups and lines to nouvelleTransaction.IdTransaction.
            nouvelleTransaction.Insert(commande);
            return nouvelleTransaction;
        }

        #endregion CreateNewTransaction

        #region CreateNewTransactionLine

        /// <summary>
        /// Source lines come from one of three places: the multi-transaction display details, the
        /// flat-rate details of a flat-rate invoice, or the stored detail lines.
        /// referenceTransaction only appears in note and notification text. inclureNote chooses
        /// between adding credit notes and copying the original notes. factureOriginalForfaitaire
        /// is read only when inclureNote is false. Stock handling is skipped entirely when
        /// actionPosee is renverserEtCopier.
        /// </summary>
        public static void CreateNewTransactionLine(MySqlCommand commande, int referenceTransaction, Transaction nouvelleTransaction, Transaction.Facture facture, Transaction.Facture nouvelleFacture, frmMsgRenverserFacture.Action actionPosee, bool inclureNote, int idSuccursale,  Transaction.Facture factureOriginalForfaitaire = null)
        {
            // Lines built from multi-transaction and flat-rate data are one unit each, priced at
            // the whole amount, so Total equals Prix.
            int QteVendue = 1;
            // Quantity given to a credited installation line that was sold as a single unit.
            int qtevendueDrop = -1;
            // Old groups of the source transaction and their copies on the new transaction. Both
            // lists stay empty in the multi-transaction branch, so those credit lines get no
            // group.
            var LstGroupes = new List<Transaction.Groupe>();
            var NouvellesLstGroupes = new List<Transaction.Groupe>();
            List<Transaction.Detail> lstDtlFacture = new List<Transaction.Detail>();

            if (facture.IdMultiTransaction > 0) 
            {
                // Line numbers for the built details start at 1 and follow the order returned by
                // the display query.
                int ligne = 1;
                foreach (var dtlMultiFacture in Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetDetailsPourAffichage(commande, facture.IdMultiTransaction))
                {
                    lstDtlFacture.Add(new Transaction.Detail(0, facture.IdMultiTransaction, facture.IdFacture, ligne)
                    {
                        IdProduit = dtlMultiFacture.IdProduit,
                        Description = dtlMultiFacture.Description,
                        Prix = dtlMultiFacture.TotalAFacturer,
                        QteVendue = QteVendue,
                        PrixVente = dtlMultiFacture.TotalAFacturer,
                        Total = dtlMultiFacture.TotalAFacturer,
                        TypeLigne = Transaction.Detail.TypeDeLigne.detail,
                        PrixRegulier = dtlMultiFacture.TotalAFacturer
                    });
                    ligne++;
                }
            }
            else
            {
                // For a regular invoice, the stored lines are reused as they are, including
                // IdStock, IdGroupe and quantities.
                if (facture.Type != Transaction.Facture.TypeDeFacture.forfaitaire)
                    lstDtlFacture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParFacture(commande, facture.IdFacture);
                else
                {
                    // Each flat-rate detail becomes a detail line of type forfaitaire.
                    // IdDtlForfaitaire is set here, and the note step below uses it to tell these
                    // lines apart. RetenueContractuelle is true only for details of the
                    // contractual holdback type.
                    int ajoueLigne = 1;
                    foreach (Transaction.Forfaitaire dtlForfaitaire in Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetLstDtlForfaitaireParFacture(commande, facture.IdFacture))
                    {
                        Transaction.Detail dtlTransTemp = new Transaction.Detail(0, facture.IdTransaction, dtlForfaitaire.IdFacture, ajoueLigne)
                        {
                            IdDtlForfaitaire = dtlForfaitaire.IdDetail,
                            Cout = dtlForfaitaire.Cout,
                            Description = dtlForfaitaire.Description,
                            Prix = dtlForfaitaire.Prix,
                            QteVendue = QteVendue,
                            PrixVente = dtlForfaitaire.Prix,
                            Total = dtlForfaitaire.Prix,
                            Note = dtlForfaitaire.Note,
                            TypeLigne = Transaction.Detail.TypeDeLigne.forfaitaire,
                            PrixRegulier = dtlForfaitaire.Prix,
                            RetenueContractuelle = dtlForfaitaire.TypeForfaitaire == Transaction.Forfaitaire.Type.retenueContractuelle ? true : false
                        };
                        ajoueLigne++;

                        lstDtlFacture.Add(dtlTransTemp);
                    }
                }
                // Groups are copied in both non-multi branches with the same order and name. A
                // credit line is later mapped to its new group by name, not by id.
                LstGroupes = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstGroupeExistantParTransac(commande, facture.IdTransaction);
                foreach (Transaction.Groupe gr in LstGroupes)
                {
                    Transaction.Groupe nouveauGroupe = new Transaction.Groupe(0, nouvelleTransaction.IdTransaction, gr.Ordre, gr.Nom);
                    nouveauGroupe.Insert(commande);
                    NouvellesLstGroupes.Add(nouveauGroupe);
                }
            }
            
            // Each source line produces exactly one inserted credit line. The continue statements
            // further down only skip the rest of the stock handling, because the line has already
            // been inserted by then.
            foreach (Transaction.Detail dtl in lstDtlFacture)
            {
                Produit prod = null;
                Categories CatInvProd = null;
                decimal qteRetourne = 0;
                
                // Non-flat-rate lines get the credit note appended to the source line itself.
                // Flat-rate lines get it on their flat-rate detail. When inclureNote is false, the
                // else branch is entered but does nothing.
                if (dtl.IdDtlForfaitaire <= 0 & inclureNote)
                {
                    var note = Langue.IsAnglais() ? $" - This retail line includes a credit (Ref. {nouvelleTransaction.Reference.ToString()})." : $" - Cette ligne de détail comporte un crédit (Réf. {nouvelleTransaction.Reference.ToString()}).";
                    // If the combined length would exceed 255 characters, the note is skipped
                    // entirely, not truncated. For example, an existing 240-character note plus a
                    // note of about 60 characters gives 300, so nothing is written.
                    if (!((dtl.Note?.Length ?? 0) + note.Length > 255))
                    {
                        if (dtl.Note != null)
                            dtl.Note += note;
                        else
                            dtl.Note = note;
                        dtl.UpdateNote(commande);
                    }
                }
                else
                {
                    if(inclureNote)
                    {
                        var dtlForfaitaire = Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetDetailForfaitaireParId(commande, dtl.IdDtlForfaitaire);

                        var note = Langue.IsAnglais() ? $" - This retail line includes a credit (Ref. {nouvelleTransaction.Reference.ToString()})." : $" - Cette ligne de détail comporte un crédit (Réf. {nouvelleTransaction.Reference.ToString()}).";
                        // The same rule applies with a 1000-character limit for flat-rate details.
                        if (!((dtlForfaitaire.Note?.Length ?? 0) + note.Length > 1000))
                        {
                            if (dtlForfaitaire.Note != null)
                                dtlForfaitaire.Note += note;
                            else
                                dtlForfaitaire.Note = note;
                            dtlForfaitaire.UpdateNote(commande);
                        }
                    }
                    
                }

                // The line number is asked from the database on every pass, after the previous
                // credit line was inserted.
                Transaction.Detail dtlRetour = new Transaction.Detail(0, nouvelleTransaction.IdTransaction, nouvelleFacture.IdFacture, Singleton.GetInstance.GetDatabase2.GetFacturation.GetProchaineLigne(commande, nouvelleTransaction.IdTransaction));

                Transaction.Groupe MatchingGr = null;
                // The source line's group is looked up among the old groups, then the new group
                // with the same name is used. If names repeat, Find returns the first one. With no
                // match, IdGroupe is left unset.
                var VieuxGr = LstGroupes.Find(g => g.IdGroupe == dtl.IdGroupe);

                if (VieuxGr != null)
                {
                    MatchingGr = NouvellesLstGroupes.Find(g => g.Nom == VieuxGr.Nom);
                    if (MatchingGr != null)
                        dtlRetour.IdGroupe = MatchingGr.IdGroupe;
                }

                // These fields are copied unchanged. Prix, QteVendue and QteExpedie are set
                // further down depending on stock and category.
                dtlRetour.IdProduit = dtl.IdProduit;
                dtlRetour.IdStock = dtl.IdStock;
                dtlRetour.Description = dtl.Description;
                dtlRetour.IdFournisseur = dtl.IdFournisseur;
                dtlRetour.IdUniteMesure = dtl.IdUniteMesure;
                dtlRetour.Cout = dtl.Cout;
                dtlRetour.Escompte = dtl.Escompte;
                dtlRetour.ProvisionTransport = dtl.ProvisionTransport;
                dtlRetour.Piece = dtl.Piece;
                dtlRetour.PrixRegulier = dtl.PrixRegulier;
                dtlRetour.RetenueContractuelle = dtl.RetenueContractuelle;

                // With inclureNote, the credit line carries a note naming the original reference.
                // Without it, the original line's note is reused after cutting off any credit
                // marker added by an earlier credit.
                if (inclureNote)
                {
                    if (Langue.IsAnglais())
                        dtlRetour.Note = "Credited from reference " + referenceTransaction.ToString();
                    else
                        dtlRetour.Note = "Crédité de la référence " + referenceTransaction.ToString();
                }
                    
                else
                {
                    if (factureOriginalForfaitaire != null && factureOriginalForfaitaire.Type == Transaction.Facture.TypeDeFacture.forfaitaire)
                    {
                        var lstOriginalForfaitaire = Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetLstDtlForfaitaireParFacture(commande, factureOriginalForfaitaire.IdFacture);
                        if (lstOriginalForfaitaire != null)
                        {
                            if (dtlRetour.Ligne == 1 && lstOriginalForfaitaire.Count > 0 && lstOriginalForfaitaire[0].Note != null)
                            {
                                var noteInclureSuppr = lstOriginalForfaitaire[0].Note;
                                // Remove(index) drops the marker and everything after it. For
                                // example, "Install - Cette ligne de détail comporte un crédit
                                // (Réf. 12)." becomes "Install".
                                var index = lstOriginalForfaitaire[0].Note.IndexOf(" - This retail line includes");
                                if (index >= 0)
                                    noteInclureSuppr = lstOriginalForfaitaire[0].Note.Remove(index);
                                index = lstOriginalForfaitaire[0].Note.IndexOf(" - Cette ligne de détail comporte");
                                if (index >= 0)
                                    noteInclureSuppr = lstOriginalForfaitaire[0].Note.Remove(index);
                                dtlRetour.Note = noteInclureSuppr;
                            }
                            else if (dtlRetour.Ligne == 2 && lstOriginalForfaitaire.Count > 1 && lstOriginalForfaitaire[1].Note != null)
                            {
                                var noteInclureSuppr = lstOriginalForfaitaire[1].Note;
                                var index = lstOriginalForfaitaire[1].Note.IndexOf(" - This retail line includes");
                                if (index >= 0)
                                    noteInclureSuppr = lstOriginalForfaitaire[1].Note.Remove(index);
                                index = lstOriginalForfaitaire[1].Note.IndexOf(" - Cette ligne de détail comporte");
                                if (index >= 0)
                                    noteInclureSuppr = lstOriginalForfaitaire[1].Note.Remove(index);
                                dtlRetour.Note = noteInclureSuppr;
                            }
                        }
                    }
                    else
                    {
                        // For other invoices, the original line is found in the source transaction
                        // by its Ligne number.
                        var lstOriginalDetail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParTransac(commande, facture.IdTransaction);

                        if (lstOriginalDetail != null)
                        {
                            var dtlOriginal = lstOriginalDetail.Find(d => d.Ligne == dtl.Ligne);

                            if (dtlOriginal != null && dtlOriginal.Note != null)
                            {
                                var noteInclureSuppr = dtlOriginal.Note;
                                var index = dtlOriginal.Note.IndexOf(" - This retail line includes");
                                if (index >= 0)
                                    noteInclureSuppr = dtlOriginal.Note.Remove(index);
                                index = dtlOriginal.Note.IndexOf(" - Cette ligne de détail comporte");
                                if (index >= 0)
                                    noteInclureSuppr = dtlOriginal.Note.Remove(index);
                                dtlRetour.Note = noteInclureSuppr;
                            }
                        }
                    }
                }
                // The original invoice number is appended after " / " only when inclureNote is
                // set. For example, "Credited from reference 1234 / Invoice " followed by the
                // number.
                if (dtl.IdFacture != null && dtl.IdFacture > 0)
                {
                    var lstFactureOriginale = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(commande, (int)dtl.IdFacture);
                    if (lstFactureOriginale != null && inclureNote)
                        dtlRetour.Note += $" / {(Langue.IsAnglais() ? "Invoice" : "Facture")} {lstFactureOriginale.Numero}";
                }

                // Only stock lines load the product and category. CatInvProd stays null for other
                // lines, and the stock block below also requires IdStock > 0, so it is read only
                // when it was set.
                if (dtl.IdStock != null && dtl.IdStock > 0)
                {
                    qteRetourne = Singleton.GetInstance.GetDatabase2.GetRetour.GetTotalRetourne(commande, dtl.IdLigneTransaction); //recupere les quantités retourné                        
                    prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, (int)dtl.IdProduit);
                    CatInvProd = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                    //si ce n'est pas une catégorie d'installation
                    if (CatInvProd.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.installation)
                    {

                        // Non-installation stock lines are negated. For example, QteVendue 3 and
                        // QteExpedie 3 become -3 and -3, at the same unit price.
                        dtlRetour.QteVendue = (dtl.QteVendue ?? 0) * -1;
                        dtlRetour.QteExpedie = (dtl.QteExpedie ?? 0) * -1;
                        dtlRetour.Prix = dtl.Prix;
                    }
                    //c'est une catégorie d'installation
                    else
                    {
                        // An installation line sold as a single unit is credited as -1 at the
                        // discounted unit price, so the discount is folded into Prix. For example,
                        // Prix 100 and Escompte 0.15 give 100 - 100 * 0.15 = 85.00. The credit line's
                        // Escompte is then cleared so the discount is not applied again.
                        if ((dtl.QteVendue ?? 0) == 1)
                        {
                            decimal Prix = dtl.Prix ?? 0;
                            // Escompte is already a fraction here. For example, 0.15.
                            decimal Escompte = dtl.Escompte ?? 0;
                            dtlRetour.QteVendue = qtevendueDrop;
                            dtlRetour.Prix = Math.Round(Prix - Prix * Escompte, 2, MidpointRounding.AwayFromZero);
                            dtlRetour.Escompte = 0;
                        }
                        else
                        {
                            // An installation line with a quantity other than 1 keeps its price
                            // and discount, and only the quantity is negated.
                            dtlRetour.Prix = dtl.Prix;
                            dtlRetour.QteVendue = (dtl.QteVendue ?? 0) * -1;
                        }
                    }
                }
                else
                {
                    // Lines without stock are negated the same way. QteExpedie is not set here.
                    dtlRetour.Prix = dtl.Prix;
                    dtlRetour.QteVendue = (dtl.QteVendue ?? 0) * -1;
                }

                // The tracking rows read dtlRetour.IdLigneTransaction, so they are written after
                // the line insert.
                dtlRetour.Insert2(commande);
                SuiviTransaction.Detail AjoutSuivi = new SuiviTransaction.Detail(DateTime.Now, dtlRetour.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleLigne, nouvelleTransaction.IdSuccursale, dtlRetour.IdTransaction, commande);
                AjoutSuivi.Insert2(commande);
                // A header tracking row is written for every credit line, so a credit of n lines
                // adds n header rows.
                SuiviTransaction.Entete AjoutSuiviEntete = new SuiviTransaction.Entete(commande, DateTime.Now, nouvelleTransaction.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleLigne, nouvelleTransaction.IdSuccursale, nouvelleTransaction.StrFacture);
                AjoutSuiviEntete.Facture = nouvelleTransaction.StrFacture;
                AjoutSuiviEntete.Insert2(commande);

                //la dtl était contractuelle et la qté est + donc c'est une refacturation de retenue contractuel
                if (dtl.RetenueContractuelle && (dtlRetour.QteVendue ?? 0) > 0)
                {
                    // An existing holdback on the source line is deleted first. Only when there is
                    // none is a previously reversed holdback billed again against the new line and
                    // invoice.
                    if (dtl.RetenueExiste(commande))
                        dtl.DeleteRetenue(commande);
                    else if (dtl.RetenueRenverserExiste(commande))
                        dtl.RetenueRenverserRefacturer(commande, dtlRetour.IdLigneTransaction, nouvelleFacture.IdFacture);

                }

                else if (dtl.RetenueContractuelle && (dtlRetour.QteVendue ?? 0) < 0)
                {
                    // A negative credit line either deletes the billed holdback, linked to the new
                    // line, or records a new holdback on the new invoice. Its amount is the credit
                    // line's unit Prix, not quantity times price.
                    if (dtl.RetenueFacturerExiste(commande))
                        dtl.DeleteRetenueFacturer(commande, dtlRetour.IdLigneTransaction);
                    else
                    {
                        Transaction.RetenueContractuelle RetenueRenverser = new Transaction.RetenueContractuelle(0, nouvelleFacture.IdFacture);
                        RetenueRenverser.IdLigneTransaction = dtlRetour.IdLigneTransaction;
                        RetenueRenverser.RetenueMontant = dtlRetour.Prix ?? 0;
                        RetenueRenverser.Insert(commande);
                    }
                }

                #region ajustementStock

                //recrée un stock pour l'article quand la catégorie est retournable ou dependant
                //et que la quantité updaté n'est pas 0
                if (dtl.IdStock != null && dtl.IdStock > 0 && dtl.QteVendue != null && dtl.QteVendue != 0 && (actionPosee != frmMsgRenverserFacture.Action.renverserEtCopier))
                {
                    // Covers categories with a reservation mode and categories without inventory
                    // management. Installation categories go to the else branch.
                    if (CatInvProd.ModeDeReservation != Categories.ModeReservation.nonApplicable ||
                        CatInvProd.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                    {
                        // The quantity to reverse is the quantity sold minus what was already
                        // returned. For example, 5 sold and 2 returned give 3. With 5 returned the
                        // result is 0 and the line is skipped. A negative sale of -2 with nothing
                        // returned gives -2 and goes on.
                        decimal qteRenverser = (dtl.QteVendue ?? 0) - qteRetourne;
                        if ((dtl.QteVendue ?? 0) > 0 && qteRenverser <= 0)
                            continue;
                        else if ((dtl.QteVendue ?? 0) < 0 && qteRenverser >= 0)
                            continue;

                        // The discount is rounded to cents before it is subtracted. For example,
                        // Prix 19.99 and Escompte 0.10 give 1.999, rounded to 2.00, so the unit
                        // price is 17.99.
                        decimal unitaireAprEscompte = dtl.Prix ?? 0;
                        decimal escompte = dtl.Escompte ?? 0;
                        if (escompte > 0)
                            unitaireAprEscompte -= Math.Round(unitaireAprEscompte * escompte, 2, MidpointRounding.AwayFromZero);

                        // With the example above and 3 units, this is 3 × 17.99 × -1 = -53.97.
                        // Math.Abs is applied where it is stored.
                        Decimal CoutAuRetour = qteRenverser * unitaireAprEscompte * -1; //-1 pour representer le retour

                        int IdLocalisationRetour;

                        // Returned goods go to the return location of the branch passed in.
                        IdLocalisationRetour = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdLocalisationRetour(commande, idSuccursale);
                        // A genereStock category creates a new stock record and repoints the
                        // credit line to it. Other returnable categories add qteRenverser to the
                        // existing stock at the return location and build a movement.
                        // Non-returnable categories change no stock.
                        if (CatInvProd.RetourEnInv == Categories.Retour.genereStock)
                        {
                            dtlRetour.IdStock = CreerNouveauStockPourRetour2(commande, (int)dtlRetour.IdProduit, (int)dtlRetour.IdStock, qteRenverser, dtlRetour.IdLigneTransaction, MouvementInv.Provenance.refacturer, nouvelleTransaction, IdLocalisationRetour, idSuccursale);
                            dtlRetour.UpdateStock2(commande);
                        }
                        else if (CatInvProd.RetourEnInv != Categories.Retour.nonRetournable)
                        {
                            Stock.ModifierQuantite2(commande, (int)dtlRetour.IdStock, IdLocalisationRetour, idSuccursale, qteRenverser);

                            MouvementInv unMouv = new MouvementInv(commande, (int)dtlRetour.IdProduit, (int)dtlRetour.IdStock, nouvelleTransaction.Reference.ToString(), String.Empty,
                                Convert.ToDouble(qteRenverser), MouvementInv.Provenance.bv, MouvementInv.ActionPosee.modifier, idSuccursale, IdLocalisationRetour);
                        }

                        // A return record and a notification are written only for a positive
                        // reversed quantity. Negative sale lines adjust stock but record no
                        // return.
                        if (qteRenverser > 0)
                        {
                            Transaction.Retour nouvelleQuantiteRetour = new Transaction.Retour(0, dtl.IdLigneTransaction, dtlRetour.IdLigneTransaction, qteRenverser, Math.Abs(CoutAuRetour), Transaction.Retour.Type.nonRetourne, DateTime.Now, Auth.Usager.Id, idSuccursale, null, null);
                            nouvelleQuantiteRetour.Insert(commande);

                            // The notification goes to the merchandise-return user group, with no
                            // single target user (AUsager 0). It carries the original reference
                            // and the source transaction id.
                            Notification notif = new Notification();
                            notif.AGroupeUsager = Notification.GroupNotification.retourMarchandise;
                            notif.AUsager = 0;
                            if (Langue.IsAnglais())
                                notif.Commentaire = $"Merchandise return was done on line {dtlRetour.Ligne} by {Auth.Usager.Prenom} {Auth.Usager.Nom} | {dtlRetour.Description}";
                            else
                                notif.Commentaire = $"Un retour de marchandise a été fait ligne {dtlRetour.Ligne} par {Auth.Usager.Prenom} {Auth.Usager.Nom} | {dtlRetour.Description}";
                            notif.commentaireGlobal = string.Empty;
                            notif.Date = DateTime.Now;
                            notif.DeUsager = Auth.Usager.Id;
                            notif.idLigneTransaction = dtlRetour.IdLigneTransaction;
                            notif.numReference = referenceTransaction.ToString();
                            notif.typeNotification = Notification.TypeNotification.groupeRetourMarchandise;
                            notif.IdTransacPrincipale = facture.IdTransaction;
                            notif.IdSuccursale = idSuccursale;
                            notif.Insert2(commande);
                        }
                    }
                    else if (CatInvProd.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.installation)
                    {
                        //Autre cas : On traite la facture ligne par ligne dans le cas d'une installation. => la quantité négative de la nouvelle facture ne doit pas annuler la première ligne de celle-ci.

                        decimal prix = dtlRetour.Prix ?? 0;
                        // For a single-unit installation line, Prix already has the discount
                        // folded in and Escompte was cleared, so no discount is taken twice. For
                        // example, Prix 85 and quantity -1 give a cost of 85.
                        decimal escompte = dtlRetour.Escompte ?? 0;
                        if (escompte > 0)
                            prix -= Math.Round(prix * escompte, 2, MidpointRounding.AwayFromZero);
                        decimal coutlignenonretournable = Math.Abs(dtlRetour.QteVendue ?? 0) * prix;
                        // A single unit with a positive price is recorded as returned with
                        // quantity 0. More than one unit is recorded as not returned, with the
                        // sold quantity. These records use Auth.IdSuccursale rather than
                        // idSuccursale.
                        if (dtl.QteVendue == 1 && dtlRetour.Prix > 0)
                        {
                            Transaction.Retour nouvelleQuantiteRetour = new Transaction.Retour(0, dtl.IdLigneTransaction, dtlRetour.IdLigneTransaction, Convert.ToDecimal(0), Math.Abs(coutlignenonretournable), Transaction.Retour.Type.retourne, DateTime.Now, Auth.Usager.Id, Auth.IdSuccursale, null, null);
                            nouvelleQuantiteRetour.Insert(commande);
                        }
                        else if (Math.Abs(dtlRetour.QteVendue ?? 0) > 1)
                        {
                            Transaction.Retour nouvelleQuantiteRetour = new Transaction.Retour(0, dtl.IdLigneTransaction, dtlRetour.IdLigneTransaction, Math.Abs(dtl.QteVendue ?? 0), Math.Abs(coutlignenonretournable), Transaction.Retour.Type.nonRetourne, DateTime.Now, Auth.Usager.Id, Auth.IdSuccursale, null, null);
                            nouvelleQuantiteRetour.Insert(commande);
                        }
                    }
                }
                #endregion
            }
        }
        #endregion

        #region CreateNewCustomerEntry
        /// <summary>
        /// Returns the subtotal it computes from the new invoice's stored lines. It also updates
        /// the invoice totals and taxes and generates the customer entry, so it must run after
        /// CreateNewTransactionLine.
        /// </summary>
        public static decimal CreateNewCustomerEntry(MySqlCommand commande, Transaction nouvelleTransaction, Transaction.Facture nouvelleFacture, Transaction.Facture facture)
        {
            var dtlFactureAuxTotaux = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParFacture(commande, nouvelleFacture.IdFacture);
            // The discounted unit price is rounded to cents, then multiplied by the quantity and
            // rounded again. Null fields count as 0. For example, quantity -3, Prix 19.99 and
            // Escompte 0.10 give 17.99 × -3 = -53.97.
            decimal soustotal = dtlFactureAuxTotaux.Sum(dd =>
            {
                decimal qteVendue = dd.QteVendue == null ? 0 : (decimal)dd.QteVendue;
                decimal prix = dd.Prix == null ? 0 : (decimal)dd.Prix;
                decimal escompte = dd.Escompte == null ? 0 : (decimal)dd.Escompte;
                return Math.Round(qteVendue * Math.Round(prix - prix * escompte, 2, MidpointRounding.AwayFromZero),2, MidpointRounding.AwayFromZero);
            });
            // The taxable base is read separately from the database; it is not derived from
            // soustotal.
            decimal totalTaxable = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotauxTaxableParIdFacture(commande, nouvelleFacture.IdFacture);

            // Taxes depend on the new transaction's tax group, client and receivable. The invoice
            // is then updated with the returned subtotal, taxes and tax labels.
            GetDatabase.StructTotaux totaux = Comptabilite.MethodesComptabilite.GetTotauxParSousTotal2(commande, soustotal, totalTaxable, nouvelleTransaction.IdTaxeGroupe,nouvelleTransaction.IdClient, nouvelleTransaction.IdRecevable);
            nouvelleFacture.UpdateTotaux2(commande, totaux.soustotal, totaux.taxe1, totaux.taxe2, totaux.libelleTaxe1, totaux.libelleTaxe2);
            Parametre.Comptabilite comptaSysteme = new Parametre.Comptabilite(commande, null, null);
            var RecevableLie = Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(commande, nouvelleTransaction.IdRecevable);
            Comptabilite.Client UnClient = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, nouvelleTransaction.IdClient);

            // The original invoice's customer entry supplies the exchange rate, so the new entry
            // is generated at the same rate as the invoice it reverses.
            var inscriptionClient = Singleton.GetInstance.GetDatabase2.GetInscriptionClient.GetInscriptionParIdFacture(commande, facture.IdFacture);
            Comptabilite.MethodesComptabilite.GenererInscriptionClient2(commande, comptaSysteme, RecevableLie, UnClient, nouvelleTransaction, nouvelleFacture, inscriptionClient.ExchangeRate);


            // The locally summed subtotal is returned, not totaux.soustotal.
            return soustotal;
        }

        #endregion



    }
}
