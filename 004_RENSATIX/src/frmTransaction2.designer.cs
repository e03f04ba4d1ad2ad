using Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmTransaction2
    {
        private void DebloquerChamps2(MySqlConnector.MySqlCommand commande, Entites.Parametre param)
        {
            this.txtProduit.Enabled = true;
            this.btnRechercherProduit.Enabled = true;
            this.txtDescription.Enabled = true;
            this.txtQte.Enabled = true;
            this.txtCout.Enabled = true;
            this.txtPrix.Enabled = true;
            this.txtEscompte.Enabled = true;
            this.txtNote.Enabled = true;
            this.btnPieces.Enabled = true;
            this.txtFournisseur.Enabled = true;
            this.btnRechercherFourn.Enabled = true;
            this.btnEnregistrerLigneDetail.Enabled = true;
            this.btnReinitialiserLigneDetail.Enabled = true;
            this.btnSupprimerLigneDetail.Enabled = true;
            this.cmbUM.Enabled = true;
            this.qitmCourriel.Enabled = true;
            this.qitmImprimer.Enabled = true;
            this.qitmImprimerRecu.Enabled = true;
            this.tabInventaire.TabEnabled = true;
            this.tabActivite.TabEnabled = true;
            this.qToolBar5.Enabled = true;
            this.qToolBar4.Enabled = true;
            this.qToolBar2.Enabled = true;
            this.qToolBar3.Enabled = true;
            this.txtClient.Enabled = true;
            this.btnRechercherClient.Enabled = true;
            this.btnCreerModifierClient.Enabled = true;
            this.txtVendeur.Enabled = true;
            this.btnRechercherVendeur.Enabled = true;
            this.txtUsagerRedirection.Enabled = true;
            this.btnUsagerRedirection.Enabled = true;
            this.txtProjet.Enabled = true;
            this.txtNbrePorte.Enabled = true;
            this.btnRechercherProjet.Enabled = true;
            this.cmbSuccursale.Enabled = true;
            this.qToolBar7.Enabled = true;
            this.btnInstallationDetaille.Enabled = true;
            this.txtPieces.Enabled = true;
            this.dtpDateRequise.Enabled = true;
            pnlStatutCommande.Enabled = true;
            EnableLblPrixClick(true);
            if (Entites.Singleton.GetInstance.GetCrmActif)
            {
                qToolActiviteUp.Enabled = true;
                qToolNote.Enabled = true;
                qToolRDV.Enabled = true;
                qToolProchainSuivi.Enabled = true;
                qitmRappel.Visible = false;
            }
            else
            {
                qToolActiviteUp.Visible = false;
                qToolNote.Visible = false;
                qToolRDV.Visible = false;
                qToolProchainSuivi.Visible = false;
                qitmRappel.Visible = true;
                qitmRappel.Enabled = true;
            }
            qToolGestionProjet.Enabled = true;

            if (!Entites.Singleton.GetInstance.GetCrmActif)
                tabNote.TabEnabled = true;

            if (transactionEnCours != null &&
                transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.facture &&
                transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.factureDirecte &&
                transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.bonDeVente)
            {
                qitmConfirmerCommande.Visible = false;
            }

            if (transactionEnCours.IdCommandeEnLigne.HasValue && transactionEnCours.IdCommandeEnLigne.Value > 0)
            {
                qitmRemboursementPaypal.Visible = true;
                qitmEnvoyerFactureShopify.Visible = true;
                qitmGenererSoum.Visible = false;
                qitmImportationTPL.Visible = false;
            }
            else
            {
                qitmRemboursementPaypal.Visible = false;
                qitmEnvoyerFactureShopify.Visible = false;
            }

            if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission)
            {
                this.qitmFacturer.Enabled = false;
                this.qitmLivrer.Enabled = false;
                this.qitmCommander.Enabled = false;
                this.qitmTransfert.Enabled = false;
                this.qitmCommandePoseur.Enabled = false;
                this.qToolBarSoumBV.Enabled = true;
                this.qitmFabrication.Enabled = false;
                this.tabTransacAssociee.TabEnabled = true;
                this.qitmCueilletteEntrepotAuto.Enabled = false;
            }
            else if (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente)
            {
                this.tabPaiement.TabEnabled = true;
                this.tabAppelService.TabEnabled = true;
                this.tabTransacAssociee.TabEnabled = true;
                this.qitmFacturer.Enabled = true;
                this.qitmLivrer.Enabled = true;
                this.qitmCommander.Enabled = true;
                this.qitmTransfert.Enabled = true;
                this.qitmCommandePoseur.Enabled = true;
                this.qitmCueilletteEntrepotAuto.Enabled = true;
                qitmPreparer.Enabled = true;
                qitmLivraisonAuto.Enabled = true;
                this.qitmFabrication.Enabled = true;
                if (Auth.Usager.Permissions.NePeutPasFacturer) this.qitmFacturer.Enabled = false;
            }
            else
            {
                this.tabPaiement.TabEnabled = true;
                this.tabAppelService.TabEnabled = true;
                this.tabTransacAssociee.TabEnabled = true;
                this.qitmFacturer.Enabled = false;
                this.qitmLivrer.Enabled = true;
                this.qitmCommander.Enabled = true;
                this.qitmTransfert.Enabled = false;
                this.qitmCommandePoseur.Enabled = true;
                this.dtpDateRequise.Enabled = false;
                this.qitmCueilletteEntrepotAuto.Enabled = false;
                qitmPreparer.Enabled = false;
                qitmLivraisonAuto.Enabled = false;
                this.qitmFabrication.Enabled = false;
                if (typeEnCours == Entites.Transaction.TypeDeTransaction.factureDirecte)
                {
                    this.cmbSuccursale.Enabled = false;
                    this.cmbSuccursaleSelectionnee.Enabled = false;
                }

                if (!Auth.Usager.Permissions.ChangerVendeurApresFacture && transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.factureDirecte)
                {
                    this.txtVendeur.Enabled = false;
                    this.btnRechercherVendeur.Enabled = false;
                }

            }

            List<Entites.Transaction.Paiement> paiements = Entites.Singleton.GetInstance.GetDatabase2.GetPaiementClient.GetLstPaiementsParTransac(commande, transactionEnCours.IdTransaction);
            decimal montantPayementAvecEscompte = paiements.FindAll(p => p.InscritAuGL).Sum(p => p.Montant + ((p.Escompte.HasValue ? p.Escompte.Value : 0)));
            if (paiements.Count(p => p.InscritAuGL) > 0 && montantPayementAvecEscompte != 0)
            {
                this.txtClient.Enabled = false;
                this.btnRechercherClient.Enabled = false;
                this.btnCreerModifierClient.Enabled = false;
            }

            bool estTransfereAuGL = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.EstTransfereAuGL(commande, transactionEnCours.IdTransaction);

            if (estTransfereAuGL)
            {
                this.txtClient.Enabled = false;
                this.btnRechercherClient.Enabled = false;
                this.btnCreerModifierClient.Enabled = false;
                this.txtVendeur.Enabled = false;
                this.btnRechercherVendeur.Enabled = false;
                this.lblGroupeTaxe.Enabled = false;
                this.cmbRecevable.Enabled = false;
                txtRetenueFacture.Enabled = false;

                if (typeEnCours == Entites.Transaction.TypeDeTransaction.facture || typeEnCours == Entites.Transaction.TypeDeTransaction.factureDirecte)
                {
                    this.txtProduit.Enabled = false;
                    this.btnRechercherProduit.Enabled = false;
                    this.txtDescription.Enabled = false;
                    this.txtQte.Enabled = false;
                    this.txtCout.Enabled = false;
                    this.txtPrix.Enabled = false;
                    this.txtEscompte.Enabled = false;
                    this.txtNote.Enabled = false;
                    this.btnPieces.Enabled = false;
                    this.txtFournisseur.Enabled = false;
                    this.btnRechercherFourn.Enabled = false;
                    this.btnEnregistrerLigneDetail.Enabled = false;
                    this.btnReinitialiserLigneDetail.Enabled = false;
                    this.btnSupprimerLigneDetail.Enabled = false;
                    this.cmbUM.Enabled = false;
                    this.btnEntenteDeTransport.Enabled = false;
                    lblExpediaA.Enabled = false;

                    pnlStatutCommande.Enabled = false;
                    EnableLblPrixClick(false);
                }
            }
            else if (!(typeEnCours != Entites.Transaction.TypeDeTransaction.facture && typeEnCours != Entites.Transaction.TypeDeTransaction.annule) ||
                      typeEnCours == Entites.Transaction.TypeDeTransaction.complete)
            {
                this.txtProduit.Enabled = false;
                this.btnRechercherProduit.Enabled = false;
                this.txtDescription.Enabled = false;
                this.txtQte.Enabled = false;
                this.txtCout.Enabled = false;
                this.txtPrix.Enabled = false;
                this.txtEscompte.Enabled = false;
                this.txtNote.Enabled = false;
                this.btnPieces.Enabled = false;
                this.txtFournisseur.Enabled = false;
                this.btnRechercherFourn.Enabled = false;
                this.btnEnregistrerLigneDetail.Enabled = false;
                this.btnReinitialiserLigneDetail.Enabled = false;
                this.btnSupprimerLigneDetail.Enabled = false;
                this.cmbUM.Enabled = false;
                EnableLblPrixClick(false);
                qitmGenererSoum.Enabled = false;
                if (Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.RetenueAppliquerSurTransaction(commande, transactionEnCours.IdTransaction))
                    txtRetenueFacture.Enabled = false;
                else txtRetenueFacture.Enabled = true;
                if (typeEnCours == Entites.Transaction.TypeDeTransaction.annule || typeEnCours == Entites.Transaction.TypeDeTransaction.complete)
                {
                    this.txtClient.Enabled = false;
                    this.btnRechercherClient.Enabled = false;
                    this.btnCreerModifierClient.Enabled = false;
                    this.txtVendeur.Enabled = false;
                    this.btnRechercherVendeur.Enabled = false;
                    this.qitmAnnulerTransaction.Enabled = false;
                    this.dgvDetail.Enabled = false;
                }
            }

            if (!estTransfereAuGL)
            {
                this.lblModalitePaiement.Enabled = true;
                this.cmbRecevable.Enabled = true;
                this.lblGroupeTaxe.Enabled = true;
            }

            if (Auth.Usager == null || !Auth.Usager.Permissions.ComptabiliteGeneral)
            {
                this.lblModalitePaiement.Enabled = false;
                this.cmbRecevable.Enabled = false;
                this.lblGroupeTaxe.Enabled = false;
            }

            if (transactionEnCours.IdCommandeEnLigne.HasValue && transactionEnCours.IdCommandeEnLigne.Value > 0)
            {
                lblGroupeTaxe.Enabled = false;
            }

            if (Entites.Singleton.GetInstance.GetModuleDistributeurActif)
                this.txtExpediePar.Enabled = false;
            else this.btnEntenteDeTransport.Visible = false;

            DesactiverFonctionsPourClientLitePos();
        }

        private void BloquerChamps()
        {
            this.txtProduit.Enabled = false;
            this.btnRechercherProduit.Enabled = false;
            this.txtDescription.Enabled = false;
            this.txtQte.Enabled = false;
            this.txtCout.Enabled = false;
            this.txtPrix.Enabled = false;
            this.txtEscompte.Enabled = false;
            this.txtNote.Enabled = false;
            this.btnPieces.Enabled = false;
            this.txtFournisseur.Enabled = false;
            this.btnRechercherFourn.Enabled = false;
            this.btnEnregistrerLigneDetail.Enabled = false;
            this.btnReinitialiserLigneDetail.Enabled = false;
            this.btnSupprimerLigneDetail.Enabled = false;
            this.cmbUM.Enabled = false;
            this.btnInstallationDetaille.Enabled = false;
            this.txtPieces.Enabled = false;
            pnlStatutCommande.Enabled = false;
            EnableLblPrixClick(false);
            this.qToolBar5.Enabled = false;
            this.qToolBar4.Enabled = false;
            this.qToolBar2.Enabled = false;
            this.qToolBar3.Enabled = false;
            this.qToolBar7.Enabled = false;
            this.qToolBarSoumBV.Enabled = false;
            this.tabPaiement.TabEnabled = false;
            this.tabAppelService.TabEnabled = false;
            this.tabTransacAssociee.TabEnabled = false;
            this.qitmFacturer.Enabled = false;
            this.qitmLivrer.Enabled = false;
            this.qitmCommander.Enabled = false;
            this.qitmTransfert.Enabled = false;
            this.qitmCommandePoseur.Enabled = false;
            this.qitmCueilletteEntrepotAuto.Enabled = false;
            this.qitmFabrication.Enabled = false;
            this.qitmCourriel.Enabled = false;
            this.qitmImprimer.Enabled = false;
            this.qitmImprimerRecu.Enabled = false;
            this.tabInventaire.TabEnabled = false;
            this.tabActivite.TabEnabled = false;
            this.tabNote.TabEnabled = false;
        }

        private void ReinitialiserNouvelleLigne(string produit, bool reinitialiserAjoutDansEnsemble = true)
        {
            this.txtProduit.Text = produit;
            this.lblStock.ResetText();
            this.txtDescription.ResetText();
            this.txtQte.ResetText();
            this.txtCout.ResetText();
            this.txtPrix.ResetText();
            this.txtEscompte.ResetText();
            this.txtNote.ResetText();
            this.btnPieces.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtFournisseur.ResetText();
            this.txtFournisseur.Tag = null;
            this.txtCout.Visible = false;
            this.txtQte.Enabled = true;
            ReinitialiserTabInventaire();
            this.tabControlAdv1.SelectedTab = this.tabEntete;
            this.txtProduit.BackColor = System.Drawing.SystemColors.Window;
            this.cmbUM.SelectedIndex = 0;
            this.cmbUM.Enabled = true;
            this.txtCout.Enabled = true;
            this.txtPieces.ResetText();
            detailEnCours = null;
            this.cmbSuccursaleSelectionnee.SelectedIndex = -1;

            this.txtProduit.Enabled = true;
            this.btnRechercherProduit.Enabled = true;
            this.txtDescription.Enabled = true;
            this.txtFournisseur.Enabled = true;
            this.btnRechercherFourn.Enabled = true;
            QteReserveParSucc = null;
            lblChangerQteApresComm.Font = new System.Drawing.Font("Micorsoft Sans Serif", 9, System.Drawing.FontStyle.Regular);
            lblChangerQteApresComm.ForeColor = System.Drawing.SystemColors.ControlText;
            lblChangerQteApresComm.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtPrix.BackColor = System.Drawing.SystemColors.Window;
            this.lstLocSelectionne = null;
            btnInstallationDetaille.Visible = false;
            this.lstInstallationDetaille = null;
            this.lstProcedes = null;
            this.txtProduit.Enabled = true;
            this.txtDescription.Enabled = true;
            this.txtNote.Enabled = true;
            this.txtPieces.Enabled = true;
            this.btnInstallationDetaille.Enabled = true;
            this.btnStoreToile.Visible = false;
            this.pdf_store = null;
            this.produitFournisseur = null;

            pnlStatutCommande.Enabled = true;
            cmbStatutCommande.SelectedValue = 0;
            dtpDateExpedition.Date = DateTime.Now;
            dtpDateExpedition.txtDate.ResetText();

            if (reinitialiserAjoutDansEnsemble)
            {
                this.idTransactionEnsembleMenuEnCours = null;
            }

            if (!idTransactionEnsembleMenuEnCours.HasValue)
            {
                this.dgvDetail.Enabled = true;
                this.dgvDetail.ClearSelection();
                this.dgvDetail.ForeColor = System.Drawing.SystemColors.ControlText;
                this.txtPrix.Enabled = true;
                this.txtEscompte.Enabled = true;
                EnableLblPrixClick(true);
            }

            this.btnInstallationDetaille.Visible = true;
            this.btnInstallationDetaille.Image = global::RENSATIX.Properties.Resources.recherche_d_ensemble_de_produits_16_x_161;
            if (Langue.IsAnglais())
                toolTip1.SetToolTip(this.btnInstallationDetaille, "Set of products search");
            else toolTip1.SetToolTip(this.btnInstallationDetaille, "Recherche d'ensemble de produits");
            this.lstEnsembleDetails = new List<Ensemble_produits.EnsembleProduit.Detail>();
        }

        private void ReinitialiserTabInventaire()
        {
            this.dgvInventaire.Rows.Clear();
            this.lblLotTeinture.ResetText();
            this.chkSeVendABoite.Checked = false;
            this.lblStock.ResetText();
            this.lblNbreUnite.ResetText();
            this.lblTypeContenant.ResetText();
            this.chkAjusterMorceau.Checked = false;
            this.lblPrixRegulier.ResetText();
            this.lblPiedCarreTotal.ResetText();
            this.lblPiedCarreTotal2.ResetText();
            this.lblLongueur.ResetText();
            this.lblLargeur.ResetText();
            this.lblPromotion.Visible = false;
            this.lblPeriodePromotion.Visible = false;
            dgvPriorite.Rows.Clear();
            lstPriorite = null;
            this.pnlPriorite.Visible = false;
            this.pnlInventaire.Visible = true;
            lblRabaisClientEntente.Visible = false;
            lblRabaisClient.Visible = false;
            lblCodeProduit.ResetText();
            chkMultipleDe.Checked = false;

            lblPrix1.ResetText();
            lblPrix2.ResetText();
            lblPrix3.ResetText();
            lblPDSF.ResetText();

            if (Langue.IsAnglais())
            {
                lblRabaisClient.Text = "PRICE AGREEMENT";
                lblLot.Text = "Dye lot";
                chkMultipleDe.Text = "Sells in multiples of";
            }
            else
            {
                lblRabaisClient.Text = "ENTENTE DE PRIX";
                lblLot.Text = "Lot de teinture";
                chkMultipleDe.Text = "Se vend en multiple de";
            }
        }
    }
}
