/*
 * Records the quantity delivered for one transaction detail line at one stock location. It keeps
 * the database and the grid's view-model list in step along the way. It makes sure a
 * location-stock record exists, then inserts, updates or moves the delivery-location row. It then
 * corrects the line's shipped total, creates an inventory movement and a tracking entry, and
 * refreshes the detail and header rows in lstDetails. Finally it advances the status of any
 * installation occurrence linked to the delivery. It relies on form state (idLivraison, idTransac,
 * lstDetails, dgvDetail, cmbLocalisation), so the delivery and the grid rows must already be
 * loaded.
 */
using DevExpress.XtraPrinting;
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using System;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    {
        #region "Methodes"
        #region "Commande"

        /// <summary>
        /// qte replaces the quantity held at the target location rather than adding to it. The
        /// exception is a move onto a location that already has a row, where qte is added to that
        /// row's quantity.
        /// </summary>
        private void EnregistrerDtlServiceCommande(decimal qte, Transaction.Detail dtlTransac, LocalisationStock locStck)
        {
            // With no location-stock given, one is created with quantity 0 for the line's stock
            // and the location chosen in the combo, and saved under that location's branch. The
            // combo must hold a value, because of the int casts.
            if (locStck == null)
            {
                Localisation loco = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation((int)cmbLocalisation.SelectedValue);
                locStck = new LocalisationStock((int)dtlTransac.IdStock, (int)cmbLocalisation.SelectedValue, 0);
                LocalisationStock.Enregistrer(locStck, loco.IdSuccursale);
            }
            bool modifOccur = true;
            // idLocStck starts as the target location, but a selected detail row with a non-zero
            // shipped quantity overrides it. The lookup then finds the row being edited, and a
            // mismatch with locStck.Id means the quantity is being moved to another location.
            int idLocStck = locStck.Id;
            VmLivraison vmLocalisationSelectionner = null;
            if (dgvDetail.SelectedRows.Count > 0)
            {
                vmLocalisationSelectionner = lstDetails[dgvDetail.SelectedRows[0].Index];
                if (vmLocalisationSelectionner.TypeDeLigne == VmLivraison.TypeLigne.detail && vmLocalisationSelectionner.QteExp != 0)
                    idLocStck = vmLocalisationSelectionner.IdLocStock;

            }

            // The delivery-location row is keyed by delivery, transaction line and location-stock
            // id; null means nothing has been delivered there yet.
            LivraisonsLocalisation livLoc = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonLoc(idLivraison, dtlTransac.IdLigneTransaction, idLocStck);

            decimal qteAvant = 0;
            bool nouvelleLigne = false;
            bool supprimerQte0 = false;
            if (livLoc != null)
            {
                // qteAvant holds the quantity previously recorded, so that it can be taken back
                // out of the line's shipped total below.
                qteAvant = livLoc.QteLivree;
                // Move case: the old row is deleted and the target location's row is looked up to
                // receive the quantity.
                if (idLocStck != locStck.Id)
                {
                    livLoc.Delete();
                    LivraisonsLocalisation livLocSupprime = livLoc;
                    //On enregistre sur une nouvelle localisation
                    livLoc = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonLoc(idLivraison, dtlTransac.IdLigneTransaction, locStck.Id);

                    if (livLoc != null)
                    {
                        // Example: the target holds 3, the old row held 2 and qte is 5, so Avant
                        // becomes 5 and QteLivree becomes 8. The movement below then uses 5 - 8 =
                        // -3.
                        livLoc.Avant = livLoc.QteLivree + qteAvant;
                        livLoc.QteLivree += qte;
                        livLoc.Update();

                        //fusionner la quantite de la ligne a supprimer pour l'afficher dans la nouvelle ligne
                        
                        VmLivraison vmTempo = lstDetails.Find(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction && d.IdLocStock == locStck.Id && d.TypeDeLigne == VmLivraison.TypeLigne.detail);
                        // The grid row for the target location absorbs qte, and the old location's
                        // detail row is dropped from lstDetails so that only the merged row is
                        // shown.
                        if (vmTempo != null)
                            vmTempo.QteExp += qte;

                        lstDetails.RemoveAll(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction && d.IdLocStock == idLocStck && d.TypeDeLigne == VmLivraison.TypeLigne.detail); // on supprime la ligne remplacer pour l'affichage dans le grid (le tout dans le meme but)
                        
                        // Because the grid was already adjusted by the merge, this flag skips the
                        // later grid update.
                        supprimerQte0 = true;

                        //fin de fusion  
                    }
                    else
                    {
                        //Si on a pas la localisation de disponible il faut la crée
                        livLoc = new LivraisonsLocalisation(idLivraison, dtlTransac.IdLigneTransaction, locStck.Id);
                        // No row exists at the target, so a new one is inserted. It carries over
                        // the pieces and cut details of the deleted row and keeps the old quantity
                        // as Avant.
                        livLoc.QteLivree = qte;
                        livLoc.Avant = qteAvant;
                        livLoc.Pieces = livLocSupprime.Pieces;
                        livLoc.DetailCoupe = livLocSupprime.DetailCoupe;
                        livLoc.Insert();
                    }
                }
                else
                {
                    // Same location: the old quantity moves to Avant and qte replaces it. For
                    // example, 4 becomes 6, and the movement below is 4 - 6 = -2.
                    livLoc.Avant = livLoc.QteLivree;
                    livLoc.QteLivree = qte;
                    livLoc.Update();
                }

            }
            else
            {
                livLoc = new LivraisonsLocalisation(idLivraison, dtlTransac.IdLigneTransaction, locStck.Id);
                livLoc.QteLivree = qte;
                // Pieces and notes come from the selected grid row when there is one, whatever its
                // row type, and otherwise from the transaction detail itself.
                if (vmLocalisationSelectionner != null)
                {
                    livLoc.Pieces= vmLocalisationSelectionner.Pieces;
                    livLoc.DetailCoupe= vmLocalisationSelectionner.Notes;
                }
                else
                {
                    livLoc.Pieces = dtlTransac.Piece;
                    livLoc.DetailCoupe = dtlTransac.Note;
                }
                livLoc.Insert();
                // nouvelleLigne chooses the "creer" inventory movement below instead of the
                // "modifier" one.
                nouvelleLigne = true;
            }
            // A null shipped total counts as 0, the old quantity is removed and the new one is
            // added. For example, 10 - 4 + 6 = 12.
            dtlTransac.QteExpedie = dtlTransac.QteExpedie ?? 0;
            dtlTransac.QteExpedie -= qteAvant;
            dtlTransac.QteExpedie += qte;
            dtlTransac.QteExpedie = dtlTransac.QteExpedie ?? 0;
            dtlTransac.UpdateExpedie();

            // A new row produces a movement of -qte. The other branch uses Avant - QteLivree, the
            // signed change of the row that was updated or inserted.
            if (nouvelleLigne)
            {
                MouvementInv mouv = new MouvementInv(
                (int)dtlTransac.IdProduit, (int)dtlTransac.IdStock,
                Livraisons.GetNumeroParLivraison(idLivraison),
                string.Empty,
                Convert.ToDouble(qte) * -1,
                MouvementInv.Provenance.livraison,
                MouvementInv.ActionPosee.creer,
               Singleton.GetInstance.GetDatabase.GetFacturation.GetIdSuccursaleParTransac(dtlTransac.IdTransaction),
               locStck.idLocalisation);
            }
            else
            {
                MouvementInv mouv = new MouvementInv(
                    (int)dtlTransac.IdProduit,
                    (int)dtlTransac.IdStock,
                    Livraisons.GetNumeroParLivraison(idLivraison),
                    string.Empty, 
                    Convert.ToDouble((livLoc.Avant - livLoc.QteLivree)),
                    MouvementInv.Provenance.livraison, 
                    MouvementInv.ActionPosee.modifier,
                    Singleton.GetInstance.GetDatabase.GetFacturation.GetIdSuccursaleParTransac(dtlTransac.IdTransaction),
                    locStck.idLocalisation);
            }


            // A tracking entry is written for every call, with qte as the modified value and the
            // branch of the line's transaction.
            SuiviTransaction.Detail modif = new SuiviTransaction.Detail(
                DateTime.Now,
                dtlTransac.IdLigneTransaction,
                Auth.Usager.Id,
                SuiviTransaction.ActionPosee.livraison,
                Singleton.GetInstance.GetDatabase.GetFacturation.GetIdSuccursaleParTransac(dtlTransac.IdTransaction),
                dtlTransac.IdTransaction);

            modif.ValeurModifie = qte;
            modif.Insert();

            // The selected detail row is edited in place. Otherwise a new detail row is built,
            // after any existing detail row for the same line and location-stock is removed, so
            // the grid never shows duplicates.
            if (!supprimerQte0)//on update la ligne pour que la nouvelle qte s'affiche dans le dgv (mais ne pas créer de nouvelle ligne si pareil)
            {
                if (vmLocalisationSelectionner != null && vmLocalisationSelectionner.TypeDeLigne == VmLivraison.TypeLigne.detail)
                {
                    vmLocalisationSelectionner.IdLocStock = locStck.Id;
                    vmLocalisationSelectionner.QteExp = qte;
                    vmLocalisationSelectionner.QteALiv = 0;
                    vmLocalisationSelectionner.Localisation = Localisation.GetLocalisationNomParId(locStck.idLocalisation);
                    vmLocalisationSelectionner.Notes = livLoc.DetailCoupe;
                    vmLocalisationSelectionner.Pieces = livLoc.Pieces;
                }
                else
                {
                    string codeMesure = string.Empty;
                    // The unit code comes from the cached measure list and stays empty when the
                    // line's unit is not found.
                    Mesure mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure);

                    if (mesure != null)
                        codeMesure = mesure.Code;

                    // The branch stays 0 when the location cannot be loaded.
                    int idSuccLocalisation = 0;
                    Localisation localisationTempo = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(locStck.idLocalisation);
                    if (localisationTempo != null)
                        idSuccLocalisation = localisationTempo.IdSuccursale;

                    VmLivraison vmDetail = new VmLivraison
                    (dtlTransac.IdLigneTransaction,
                    locStck.Id, //IdLocStck
                    dtlTransac.Ligne.ToString(), //Ligne
                    string.Empty,
                    string.Empty, 
                    string.Empty, 
                    0,
                    qte,
                    0, 
                    Localisation.GetLocalisationNomParId(locStck.idLocalisation), //nomLoco
                    string.Empty, 
                    livLoc.DetailCoupe, 
                    new DateTime(), 
                    idSuccLocalisation, //idsucc
                    VmLivraison.TypeLigne.detail, //Type
                    livLoc.Pieces,
                    (dtlTransac.IdFournisseur.HasValue) ? (int)dtlTransac.IdFournisseur : 0, codeMesure,
                    VmLivraison.Detaille.aucuneVentilation);

                    lstDetails.RemoveAll(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.IdLocStock == locStck.Id && vm.TypeDeLigne == VmLivraison.TypeLigne.detail);
                    lstDetails.Add(vmDetail);
                }
            }


            // The header row for the line shows the new shipped total and the remaining quantity
            // to deliver. For example, 20 sold and 12 shipped leaves 8.
            VmLivraison vmDetailEntete = lstDetails.Find(vm => vm.IdLigneTransaction == dtlTransac.IdLigneTransaction && vm.TypeDeLigne == VmLivraison.TypeLigne.entete);
            vmDetailEntete.QteExp = Convert.ToDecimal(dtlTransac.QteExpedie);
            vmDetailEntete.QteALiv = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0);

            // The delivery is reloaded to read the ids of its linked installation occurrences.
            Livraisons liv = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);

            // Occurrence tied through IdOccurence: it changes only when its status equals the
            // type-entity id looked up for installation number 1. It is then set to the id for
            // number 2, and the status is persisted on it and on its related records.
            if (liv.IdOccurence > 0)
            {
                InstallationOccurence occ = InstallationOccurence.GetOccurenceParId(liv.IdOccurence);
                //CI
                if (occ != null && occ.Statut == Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(1))
                {
                    occ.Statut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(2);
                    occ.UpdateStatut();
                    occ.UpdateStatutConnexe(liv);

                    // modifOccur is true for the whole method, so the schedule detail of the
                    // occurrence, when one exists, always receives the new status.
                    if (modifOccur)
                    {
                        Horaire.HoraireDetail hDetail = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                        if (hDetail != null)
                        {
                            hDetail.IdStatut = occ.Statut;
                            hDetail.Update();
                        }
                    }

                    InstallationAssignation assignation = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occ.IdAssignation);
                    // The schedule tracking entry takes its reference from the form's idTransac,
                    // its client id from the assignation's client number, and the vendor, type and
                    // branch from the assignation.
                    new SuiviHoraire(
                   0,
                     DateTime.Now,
                     Auth.Usager.Id,
                     Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(idTransac, null, null).ToString(),
                     Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assignation.NoClient), assignation.IdUsagerVendeur,
                     occ.IdFournService,
                     occ.Statut, occ.Date, assignation.TypeDAssignation, assignation.IdSuccursale, SuiviHoraire.Action.changementStatut, SuiviHoraire.Provenance.livraison);
                }

            }

            // Occurrence tied through IdOccurenceLivraison: it goes through the same status
            // change, schedule update and tracking entry as the first occurrence.
            if (liv.IdOccurenceLivraison > 0)
            {
                InstallationOccurence occ = InstallationOccurence.GetOccurenceParId(liv.IdOccurenceLivraison);
                //LIV
                if (occ != null && occ.Statut == Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(1))
                {
                    occ.Statut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation(2);
                    occ.UpdateStatut();
                    occ.UpdateStatutConnexe(liv);
                    if (modifOccur)
                    {
                        Horaire.HoraireDetail hDetail = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                        if (hDetail != null)
                        {
                            hDetail.IdStatut = occ.Statut;
                            hDetail.Update();
                        }
                    }
                    InstallationAssignation assignation = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occ.IdAssignation);
                    new SuiviHoraire(
                       0,
                        DateTime.Now,
                        Auth.Usager.Id,
                        Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(idTransac, null, null).ToString(),
                        Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assignation.NoClient), assignation.IdUsagerVendeur,
                        occ.IdFournService,
                        occ.Statut, occ.Date, assignation.TypeDAssignation, assignation.IdSuccursale, SuiviHoraire.Action.changementStatut, SuiviHoraire.Provenance.livraison);
                }

            }
        }

        #endregion

        #endregion
    }

}
