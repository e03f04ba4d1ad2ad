using Qios.DevSuite.Components;
using System;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private void dgvDetail_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1 && (e.Button == System.Windows.Forms.MouseButtons.Right))
            {
                //on garde la ligne selectionnée avant d'ouvrir le menu
                if (dgvDetail.SelectedCells.Count == 1)
                    dgvDetail.ClearSelection();

                dgvDetail.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;

                mnuRetourMarchandise.Enabled = false;
                mnuCrediterInstallation.Enabled = false;
                mnuDemarreBonRetour.Visible = false;
                mnuModifierApresAvoirCommander.Enabled = false;
                mnuAjouterAuGroupe.Enabled = mnuRetirerDuGroupe.Enabled = true;

                Entites.Transaction.Detail dtl = null;

                if (dgvDetail.SelectedCells.Count == 1)
                    dtl = lstDetail[e.RowIndex];//obtenir la ligne en cours

                mnuDiminuerDansEnsemble.Visible = mnuAjouterDansEnsemble.Visible = toolStripSeparator5.Visible = false;

                //on peut demander un bon de retour si les conditions suivantes sont rencontrer 
                if (Entites.Singleton.GetInstance.GetModuleDistributeurActif
                    && transactionEnCours != null
                    && transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.annule
                    && transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission)
                    mnuDemarreBonRetour.Visible = true;

                if (Auth.Usager != null && !Auth.Usager.Permissions.BonRetourClient)
                    mnuDemarreBonRetour.Enabled = false;
                else if (Auth.UsagerComptoir != null && !Auth.UsagerComptoir.Permissions.BonRetourClient)
                    mnuDemarreBonRetour.Enabled = false;

                if (dtl != null && dtl.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail)
                {
                    //on regarde si cette ligne est un ajustement pour restocker un produit qui a été retourner.
                    //si c'est le cas on n'affiche que certaine option pour le menu contextuel.
                    if (dtl.QteVendue != null && dtl.QteVendue < 0
                        && dtl.IdProduit != null
                        && dtl.Prix == null
                        && dtl.StatutEnCours != null && dtl.StatutEnCours.Count(s => s == Entites.Transaction.Detail.Statut.retourne || s == Entites.Transaction.Detail.Statut.crediter) > 0)
                    {

                        Entites.Parametre p = new Entites.Parametre();
                        if (p.IdProduitAjustementRetourMarchandise == dtl.IdProduit.Value)
                        {
                            //concerne un retour
                            //tout les menus doivent etre deactiver
                            mnuReserveUlterieure.Enabled = false;
                            mnuDiviserLigne.Enabled = false;
                            mnuModifierPriorite.Enabled = false;
                            mnuCrediterInstallation.Enabled = false;
                            mnuRetourMarchandise.Enabled = false;
                            mnuDiminuerDansEnsemble.Visible = false;
                            if (Auth.Usager.Permissions.DetruireLigneDetail)
                                mnuSupprimerDtl.Visible = true;
                            else
                                mnuSupprimerDtl.Visible = false;
                            mnuAjouterDansEnsemble.Enabled = false;
                            mnuAjouterDansEnsemble.Visible = false;
                            mnuDiminuerDansEnsemble.Enabled = false;
                            mnuAjouterAuGroupe.Enabled = mnuRetirerDuGroupe.Enabled = true;

                            mnuCtxTblDetail.Show(Cursor.Position);
                            return;
                        }
                    }

                    Entites.Produit prod = null;
                    Entites.Categories cat = null;

                    if (dtl.IdProduit != null)
                    {
                        prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId((int)dtl.IdProduit, null, null, true);

                    }

                    if (prod != null)
                    {
                        cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    }

                    //active le menu de retour marchandise 
                    if (cat != null
                        && (cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonApplicable
                        || cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.nonGestionInventaire)
                        && dtl.QteExpedie != null
                        && dtl.QteExpedie > 0)
                    {
                        decimal decTotRetourne = Entites.Singleton.GetInstance.GetDatabase.GetRetour.GetTotalRetourne(dtl.IdLigneTransaction);
                        if (decTotRetourne < (dtl.QteVendue ?? 0))
                            mnuRetourMarchandise.Enabled = true;
                    }
                    else if (cat != null
                        && cat.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.installation
                        && dtl.IdFacture != null
                        && dtl.IdFacture > 0
                        && dtl.StatutEnCours.Count(s => s == Entites.Transaction.Detail.Statut.facture) > 0)
                        mnuCrediterInstallation.Enabled = true;

                    if (dtl.StatutEnCours != null &&
                        dtl.StatutEnCours.Count(s => s == Entites.Transaction.Detail.Statut.commande || s == Entites.Transaction.Detail.Statut.avisera || s == Entites.Transaction.Detail.Statut.backorder) > 0)
                    {
                        mnuModifierApresAvoirCommander.Enabled = true;
                    }

                    if (Auth.Usager.Permissions.DetruireLigneDetail)
                        mnuSupprimerDtl.Visible = true;
                    else
                        mnuSupprimerDtl.Visible = false;

                    //appartenir a une transaction d'ensemble ?
                    //si c'est le parent
                    if (dtl.IdTransactionEnsemble != null)
                    {
                        Entites.Transaction.Detail parent = lstDetail.Find(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble);

                        Entites.Parametre para = new Entites.Parametre();
                        if (parent.PrixVente != 0 && dtl.IdProduit != null && dtl.IdProduit == para.IdProduitAjustementEnsembleProduit && lstDetail.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble).Count > 1)
                        {
                            mnuSupprimerDtl.Visible = false;
                        }
                    }

                    //activer le menu de modification de priorité si il reste des réservations
                    if (typeEnCours == Entites.Transaction.TypeDeTransaction.bonDeVente && cat != null
                        && cat.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable
                        && dtl.IdStock != null && dtl.IdStock > 0
                        && ((dtl.QteVendue ?? 0) - (dtl.QteExpedie ?? 0)) > 0
                        && !prod.IgnorerReserve)
                        mnuModifierPriorite.Enabled = true;
                    else
                        mnuModifierPriorite.Enabled = false;


                    if (typeEnCours == Entites.Transaction.TypeDeTransaction.bonDeVente && cat != null
                        && (((dtl.QteExpedie ?? 0) > 0) ||//les lignes qui ont une qté expédié doivent pouvoir etre Divisée.
                        (cat.ModeDeReservation == Entites.Categories.ModeReservation.nonApplicable
                        && cat.AucuneIncidenceEnInv != Entites.Categories.AucuneIncidenceInv.nonGestionInventaire //produit de service ou consigne ou nomenclature n'a pas besoin de diviser sa ligne)
                        || (dtl.StatutEnCours.Count(s => s == Entites.Transaction.Detail.Statut.enAttente) > 0
                        || dtl.StatutEnCours.Count(s => s == Entites.Transaction.Detail.Statut.reserveEnInv) > 0
                        || dtl.StatutEnCours.Count(s => s == Entites.Transaction.Detail.Statut.Preserve) > 0)))
                        && !Entites.Singleton.GetInstance.GetDatabase.GetInstallationDetaille.UtiliseInstallationDetailleParIdLigneTransac(dtl.IdLigneTransaction)
                        && !dtl.EstFacturerMultiTransaction()
                        && dtl.IdFacture == null)
                        mnuDiviserLigne.Enabled = true;
                    else
                        mnuDiviserLigne.Enabled = false;

                    if (dtl.IdProduit != null && dtl.IdProduit > 0 && dtl.IdProduit == Entites.Singleton.GetInstance.Parametre.IdProduitSurchargeAchat)
                        mnuDiviserLigne.Enabled = false; // on peut plus diviser une ligne d'ajustement sucharge.

                    //activer le menu de reservation ulterieure si il reste des réservations
                    if (typeEnCours == Entites.Transaction.TypeDeTransaction.bonDeVente
                        && cat != null
                        && cat.ModeDeReservation != Entites.Categories.ModeReservation.nonApplicable
                        && ((dtl.QteVendue ?? 0) - (dtl.QteExpedie ?? 0)) > 0
                        && (dtl.QteReserve ?? 0) < ((dtl.QteVendue ?? 0) - (dtl.QteExpedie ?? 0))
                        && !prod.IgnorerReserve)
                        mnuReserveUlterieure.Enabled = true;
                    else
                        mnuReserveUlterieure.Enabled = false;

                    mnuCtxTblDetail.Show(Cursor.Position);
                }
                else if (dtl != null && dtl.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble)
                {
                    mnuReserveUlterieure.Enabled = false;
                    mnuDiviserLigne.Enabled = false;
                    mnuModifierPriorite.Enabled = false;
                    mnuCrediterInstallation.Enabled = false;
                    mnuRetourMarchandise.Enabled = false;
                    mnuDiminuerDansEnsemble.Visible = false;
                    mnuAjouterDansEnsemble.Visible = true;
                    mnuAjouterDansEnsemble.Enabled = true;
                    toolStripSeparator5.Visible = false;
                    mnuAjouterDansEnsemble.Text = "Ajouter un produit";
                    if (Langue.IsAnglais())
                        mnuAjouterDansEnsemble.Text = "Add an item";

                    if (Auth.Usager.Permissions.DetruireLigneDetail)
                        mnuSupprimerDtl.Visible = true;
                    else
                        mnuSupprimerDtl.Visible = false;

                    mnuCtxTblDetail.Show(Cursor.Position);

                }
                else if (dtl == null && dgvDetail.SelectedCells.Count > 0
                    && Entites.Singleton.GetInstance.GetModuleDistributeurActif
                    && transactionEnCours != null
                    && transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.annule
                    && transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission)
                {
                    mnuReserveUlterieure.Enabled = false;
                    mnuDiviserLigne.Enabled = false;
                    mnuModifierPriorite.Enabled = false;
                    mnuCrediterInstallation.Enabled = false;
                    mnuRetourMarchandise.Enabled = false;
                    mnuDiminuerDansEnsemble.Visible = false;
                    mnuSupprimerDtl.Visible = false;
                    mnuAjouterDansEnsemble.Enabled = false;
                    mnuAjouterDansEnsemble.Visible = false;
                    mnuDiminuerDansEnsemble.Enabled = false;
                    mnuAjouterAuGroupe.Enabled = mnuRetirerDuGroupe.Enabled = false;

                    mnuCtxTblDetail.Show(Cursor.Position);
                }
                else
                {
                    mnuDiminuerDansEnsemble.Visible = mnuAjouterDansEnsemble.Visible = toolStripSeparator5.Visible = false;
                }
            }
        }

        private void mnuAjouterAuGroupe_Click(object sender, EventArgs e)
        {
            frmGroupe frmGrp = new frmGroupe(transactionEnCours.IdTransaction);
            frmGrp.ShowDialog();

            if (frmGrp.IdGroupeTransaction > 0)
            {
                Cursor = Cursors.AppStarting;

                foreach (DataGridViewCell cell in dgvDetail.SelectedCells)
                {
                    if (lstDetail[cell.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.titreGroupe
                        || lstDetail[cell.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.totalGroupe)
                        continue;

                    Entites.Transaction.Detail dtlTmp = null;
                    if (lstDetail[cell.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.note)
                        dtlTmp = lstDetail.Find(d => d.IdLigneTransaction == lstDetail[cell.RowIndex].IdLigneTransaction
                                                                && d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail);
                    else if (lstDetail[cell.RowIndex].TypeLigne == Entites.Transaction.Detail.TypeDeLigne.noteensemble)
                        dtlTmp = lstDetail.Find(d => d.IdTransactionEnsemble == lstDetail[cell.RowIndex].IdTransactionEnsemble
                                                                && d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble);
                    else
                        dtlTmp = lstDetail[cell.RowIndex];

                    if (dtlTmp != null && dtlTmp.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail
                        && dtlTmp.IdTransactionEnsemble != null)
                    {
                        //rien faire, on applique pas les groupes en visuel sur les enfants de lignes d'ensembles
                    }
                    else if (dtlTmp != null && dtlTmp.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble
                         && dtlTmp.IdTransactionEnsemble != null)
                    {
                        //on applique les groupes en visuel sur la ligne d'ensemble si il est selectionner, 
                        // si c'est un de ses enfants qui est selectionner il va chercher le parent.

                        dtlTmp.UpdateGroupeTransactionEnsemble(frmGrp.IdGroupeTransaction);
                    }
                    else if (dtlTmp != null)
                        dtlTmp.UpdateGroupe(frmGrp.IdGroupeTransaction);

                }

                Entites.Singleton.GetInstance.GetDatabase.GetFacturation.DeleteGroupeInutilise(transactionEnCours.IdTransaction);
                Entites.Singleton.GetInstance.GetDatabase.GetFacturation.ResequencerNumeroDeLigne(transactionEnCours.IdTransaction);

                qitmRafraichir_MenuItemActivated(null, null);
            }
        }

    }
}
