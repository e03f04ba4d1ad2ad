using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region FONCTIONS/METHODES (REFORMATAGE FORM)

        /// <summary>
        /// Modifier le si le client est pour les bons de vente
        /// </summary>
        private void AfficherBonDeVente()
        {
            if (Langue.IsAnglais())
            {
                Text = "Purchase agreement";
                qitmCopierSoumission.Title  = "Copy in quotation";
            }
            else
            {
                Text = "Bon de vente";
                qitmCopierSoumission.Title = "Copier en soumission";
            }
            qToolBarSoumBV.Visible = false;//je ferme soumission/BV ici car la propriété ToolBarVisible Dans DevExpress ne fonctionne pas.
            tabAppelService.TabVisible = true;
            tabPaiement.TabVisible = true;
            tabTransacAssociee.TabVisible = true;//j'initialise l'affichage de mes onglets.


            // Only active branches are counted, so inactive ones never make transfers available.
            // With one or no active branch the transfer menu is hidden, but the column's
            // visibility is left as it was.
            if (Entites.Singleton.GetInstance.LstSuccursales.Count(s => s.statut) > 1)
            {
                qitmTransfert.Visible = true;
                ColTransfert.Visible = true;//j'affiche le menu transfert si plus d'une succursale active ou j'afficher la  colonne de transfert
            }
            else qitmTransfert.Visible = false;


            ColQteExpedie.Visible = true;
            ColQteReserve.Visible = true;
            ColCommander.Visible = true;
            ColLivrer.Visible = true;
            // When manufacturing is inactive the column is not hidden here, so it keeps its
            // earlier state.
            if (Singleton.GetInstance.GetModuleFabricationActif)
                ColFabrication.Visible = true;
            ColFacturer.Visible = true;
            ColStatut.Visible = true;
            qMenuPrincipal.BackColor = Color.DarkGoldenrod;
            qMenuPrincipal.BackColor2 = Color.Gold;

            qitmRenverserFacture.Enabled = false;
            qitmRetrograder.Enabled = true;//on peut retrograder le bon de vente.
            qitmSupprimerPriorite.Visible = true;//pour les bon de vente seulement on peut supprimer la priorite.
            qitmSupprimerLignesDetail.Enabled = true;//on peut supprimer des lignes sur un bon de vente.
            qitmRecalculerSurchargeAchat.Enabled = true;//on peut recalcurer les surcharge achat.
            cmbSuccursaleSelectionnee.Visible = true;//pour les bon de vente on choisi la succursale ou on faire l'operation.
            label58.Visible = true;
            label23.Visible = true;
            lblStock.Visible = true;
            label2.Visible = true;//label de la succursale et le lblStock.
            cmbFacture.Visible = true;//pour les facture on permet de choisir sur quelle BV on fait la facture.
            qitmMesurer.Enabled = true;//on peut appeler l'outil de mesureur si BV actif.
            qitmLigneVide.Enabled = true;//pour chaque transaction on peut insérer une ligne vide
            qitmAjouterAuGroupe.Enabled = true;
            qitmRetirerDuGroupe.Enabled = true;
            qitmAffLignesNonFact.Visible = true;//on propose aux bon de vente de seulement afficher les lignes non facturer.
            qitmSoumissionMultiple.Visible = false;
            qitmCopierSoumission.Visible = true;
            qitmCommandePoseur.Enabled = true;

            qitmImportationTPL.Visible = false;
            qitmImportationExcel.Visible = false;

            qitmOuvrirGeoLocTransaction.Image = Properties.Resources.map_add;

            // The order column is only ever turned on here, never off, so with a lesser licence it
            // keeps its previous visibility.
            if (Auth.Usager.Licence == Entites.Usager.License.complete) ColCommandeFS.Visible = true;

            // The distributor module replaces the measuring tool with the notify and confirm-order
            // commands.
            if (Singleton.GetInstance.GetModuleDistributeurActif)
            {
                ColMesurer.Visible = false;
                qitmMesurer.Visible = false;
                qitmAvisera.Visible = true;
                qitmConfirmerCommande.Visible = true;
            }

            // This runs last so the lite-POS restrictions override everything enabled above.
            DesactiverFonctionsPourClientLitePos();
        }

        /// <summary>
        /// modifier si on a a faire à une facture.
        /// </summary>
        private void AfficherFacture()
        {
            if (Langue.IsAnglais())
            {
                // Other types leave the window title unchanged.
                if (typeEnCours == Transaction.TypeDeTransaction.facture) Text = "Invoice";
                else if (typeEnCours == Transaction.TypeDeTransaction.factureDirecte) Text = "Cash sale"; //New invoice version.
                else if (typeEnCours == Transaction.TypeDeTransaction.complete) Text = "Transaction billed through the multi-transaction billing tool"; //for "Multi-transaction billing".
                qitmCopierSoumission.Title = "Copy in quotation";
            }
            else
            {
                if (typeEnCours == Transaction.TypeDeTransaction.facture) Text = "Facture";
                else if (typeEnCours == Transaction.TypeDeTransaction.factureDirecte) Text = "Facture directe"; //Nouvelle version de facture.
                else if (typeEnCours == Transaction.TypeDeTransaction.complete) Text = "Transaction facturée à travers l'outil de facturation multi-transaction"; //Pour "Facturation multi transaction".
                qitmCopierSoumission.Title = "Copier en soumission";
            }
            // Multi-transaction billing uses the application colours, and other invoice types use
            // red. A cancelled type keeps its existing menu colours here.
            if (typeEnCours == Transaction.TypeDeTransaction.complete)//Si je suis en facturation multi transaction,
            {
                qMenuPrincipal.BackColor = Methodes.GetCouleurRensatix2();
                qMenuPrincipal.BackColor2 = Methodes.GetCouleurRensatix();
            }
            else if (typeEnCours != Transaction.TypeDeTransaction.annule)
            {
                qMenuPrincipal.BackColor = Color.DarkRed;
                qMenuPrincipal.BackColor2 = Color.LightCoral;
            }
            qToolBarSoumBV.Visible = false;//je ferme soumission/BV ici car la propriété ToolBarVisible Dans DevExpress ne fonctionne pas.
            tabAppelService.TabVisible = true;
            tabPaiement.TabVisible = true;
            tabTransacAssociee.TabVisible = true;//j'initialise l'affichage de mes onglets.


            if (Entites.Singleton.GetInstance.LstSuccursales.Count(s => s.statut) > 1)
            {
                qitmTransfert.Visible = true;
                ColTransfert.Visible = true;//j'affiche le menu transfert si plus d'une succursale active ou j'afficher la  colonne de transfert
            }
            else qitmTransfert.Visible = false;

            ColQteExpedie.Visible = true;
            ColQteReserve.Visible = true;
            ColCommander.Visible = true;
            ColLivrer.Visible = true;
            if (Singleton.GetInstance.GetModuleFabricationActif)
                ColFabrication.Visible = true;
            ColFacturer.Visible = true;
            ColStatut.Visible = true;

            qitmRenverserFacture.Enabled = true;//on peut renverser la facture.
            qitmRetrograder.Enabled = true;//on pourra retrograder quand je serais dans les facture.
            qitmSupprimerPriorite.Visible = false;//on désactive la suspression de la priorité.
            qitmSupprimerLignesDetail.Enabled = false;//on peut desactiver la suppression des lignes sur chaque facture.
            qitmRecalculerSurchargeAchat.Enabled = false;//on désactive le recalcul des surcharges achat.
            cmbSuccursaleSelectionnee.Visible = true;//on peut laisser visible la liste de la succursale en cour par contre on peut pas changer la succursale d'une facture déja appliquer.
            label58.Visible = true;
            label23.Visible = true;
            lblStock.Visible = true;
            label2.Visible = true;//label de la succursale et le lblStock.
            cmbFacture.Visible = true;//pour les facture on permet de choisir sur quelle BV on fait la facture.
            qitmLigneVide.Enabled = false;//je désactive aussi l'inclusion de ligne vide.
            qitmAjouterAuGroupe.Enabled = false;//je désactive manipulations de groupes d'items.
            qitmRetirerDuGroupe.Enabled = false;//je désactive manipulations de groupes d'items.
            // The transfer item may have just been made visible above, but it is always disabled
            // for invoices.
            qitmTransfert.Enabled = false;//je désactive aussi le transfert de facture car on ne peux pas transferer une facture.
            qitmMesurer.Enabled = false;//on peut pas appelé l'outil de mesureur si Facture actif.
            qitmFacturer.Enabled = false;//je désactive le facturer si je passe les facture.
            qitmAffLignesNonFact.Visible = false;
            qitmSoumissionMultiple.Visible = false;
            qitmCopierSoumission.Visible = true;
            qitmCommandePoseur.Enabled = true;
            qitmImprimerRecu.Visible = true;

            qitmImportationTPL.Visible = false;
            qitmImportationExcel.Visible = false;

            qitmOuvrirGeoLocTransaction.Image = Properties.Resources.map_add;

            if (Auth.Usager.Licence == Entites.Usager.License.complete) ColCommandeFS.Visible = true;

            if (Singleton.GetInstance.GetModuleDistributeurActif)
            {
                ColMesurer.Visible = false;
                qitmMesurer.Visible = false;
                qitmAvisera.Visible = true;
                qitmConfirmerCommande.Visible = true;
            }

            DesactiverFonctionsPourClientLitePos();
        }

        /// <summary>
        /// fonction pour afficher les transactions qui on ete annuler...la facture ou BV seront ouverte en mode readonly
        /// </summary>
        private void AfficherAnnuler()
        {
            if (Langue.IsAnglais()) Text = "Transaction canceled";
            else Text = "Transaction annulée";
            qToolBarSoumBV.Visible = false;//je ferme soumission/BV ici car la propriété ToolBarVisible Dans DevExpress ne fonctionne pas.
            tabAppelService.TabVisible = false;
            tabPaiement.TabVisible = false;
            tabTransacAssociee.TabVisible = false;//j'initialise l'affichage de mes onglets.

            // Unlike the other modes, the transfer column is not shown here. It is hidden further
            // down.
            if (Entites.Singleton.GetInstance.LstSuccursales.Count(s => s.statut) > 1) qitmTransfert.Visible = true;
            else qitmTransfert.Visible = false;

            ColQteExpedie.Visible = true;
            ColQteReserve.Visible = true;
            ColCommander.Visible = true;
            ColLivrer.Visible = true;
            if (Singleton.GetInstance.GetModuleFabricationActif)
                ColFabrication.Visible = true;
            ColFacturer.Visible = true;
            ColStatut.Visible = true;

            // Gray, the same colour at both ends of the gradient, marks a cancelled transaction.
            qMenuPrincipal.BackColor = Color.FromArgb(0x53, 0x53, 0x53);
            qMenuPrincipal.BackColor2 = Color.FromArgb(0x53, 0x53, 0x53);

            qitmRenverserFacture.Enabled = false;//on ne peut pas renverser la facture.
            qitmRetrograder.Enabled = false;//on ne peut pas retrograder une transaction annulée.
            qitmSupprimerPriorite.Visible = false;//on désactive la suspression de la priorité.
            qitmSupprimerLignesDetail.Enabled = false;//on peut désactiver la suppression des lignes sur chaque facture.
            qitmRecalculerSurchargeAchat.Enabled = false;//on désactive le recalcul des surcharges achat.
            cmbSuccursaleSelectionnee.Visible = true;//on peut laisser visible la liste de la succursale en cour par contre on peut pas changer la succursale d'une facture déja appliquer.
            label58.Visible = true;
            label23.Visible = true;
            lblStock.Visible = true;
            label2.Visible = true;//label de la succursale et le lblStock.
            cmbFacture.Visible = true;//pour les facture on permet de choisir sur quelle BV on fait la facture.
            qitmLigneVide.Enabled = false;//je désactive aussi l'inclusion de ligne vide.
            qitmAjouterAuGroupe.Enabled = false;//je désactive manipulations de groupes d'items.
            qitmRetirerDuGroupe.Enabled = false;//je désactive manipulations de groupes d'items.
            qitmTransfert.Enabled = false;//je désactive aussi le transfert de facture car on ne peux pas transferer une facture.
            qitmMesurer.Enabled = false;//on peut pas appelé l'outil de mesureur si Facture actif.
            qitmFacturer.Enabled = false;//je désactive le facturer si je passe les facture.
            qitmAffLignesNonFact.Visible = false;
            qitmSoumissionMultiple.Visible = false;
            qitmCopierSoumission.Visible = false;
            // Hidden unconditionally, even when the distributor module would show it in the other
            // modes.
            qitmConfirmerCommande.Visible = false;
            qitmCommandePoseur.Enabled = true;
            ColCommandeFS.Visible = false;
            ColTransfert.Visible = false;

            qitmImportationTPL.Visible = false;
            qitmImportationExcel.Visible = false;

            DesactiverFonctionsPourClientLitePos();
        }

        /// <summary>
        /// reinitialiser les champs des clients
        /// </summary>
        private void ReinitialiserClient()
        {
            // Default accounting parameters supply the receivable the cleared customer falls back
            // to.
            Entites.Parametre.Comptabilite param = new Entites.Parametre.Comptabilite(null, null);

            lblNomClient.ResetText();
            lblNomClient2.ResetText();
            lblPersRess.ResetText();
            lblAdresse.ResetText();
            lblVille.ResetText();
            lblProvince.ResetText();
            lblCodePostal.ResetText();
            lblTelephone.ResetText();
            lblCourriel.ResetText();
            lblCredit.ResetText();
            lblRetenueClient.ResetText();

            lblNoteClient.ResetText();//j'efface la note du client
            lstExemptionTaxes.Items.Clear();//je réinitialise la liste des exemptions de taxes

            lblCompteOuvert.Visible = false;
            lblBanniere.ResetText();
            lblFactureA.ResetText();


            // Handlers are detached while values are set in code so the change events do not
            // cascade into each other. Each one is reattached right after, so later user changes
            // still trigger it.
            cmbRecevable.SelectedIndexChanged -= cmbRecevable_SelectedIndexChanged;//je desactive le code pour eviter les referances circulaire
            // The receivable must be selected first, because the payment term and tax group below
            // are read from its default values.
            cmbRecevable.SelectedValue = param.IdRecevableDefaut;//j'initialise mon combo recevable qui va selectionner automatiquement une terme de paiement ainsi qu'un groupe de taxe par defaut.
            cmbRecevable.SelectedIndexChanged += cmbRecevable_SelectedIndexChanged;//je reactiver le code pour toute suite d'evenement.

            lblModalitePaiement.SelectedIndexChanged -= lblModalitePaiement_SelectedIndexChanged;
            // This cast assumes the default receivable id matched an item in the list. With no
            // match SelectedItem is null and the cast yields null before the property access.
            lblModalitePaiement.SelectedValue = ((Comptabilite.Recevable)cmbRecevable.SelectedItem).IdTermePaiementDefaut;//TERME DE PAIEMENT
            lblModalitePaiement.SelectedIndexChanged += lblModalitePaiement_SelectedIndexChanged;

            lblGroupeTaxe.SelectedIndexChanged -= lblGroupeTaxe_SelectedIndexChanged;
            lblGroupeTaxe.SelectedValue = ((Comptabilite.Recevable)cmbRecevable.SelectedItem).IdGroupeTaxeDefaut;//GROUPE DE TAXE
            lblGroupeTaxe.SelectedIndexChanged += lblGroupeTaxe_SelectedIndexChanged;
        }

        /// <summary>
        /// fonction qui va me permettre de debloquer les  champs 
        /// </summary>
        private void DebloquerChamps(Entites.Parametre param)
        {
            txtProduit.Enabled = true;
            btnRechercherProduit.Enabled = true;
            txtDescription.Enabled = true;
            txtQte.Enabled = true;
            txtCout.Enabled = true;
            txtPrix.Enabled = true;
            txtEscompte.Enabled = true;
            txtNote.Enabled = true;
            btnPieces.Enabled = true;
            txtFournisseur.Enabled = true;
            btnRechercherFourn.Enabled = true;
            btnEnregistrerLigneDetail.Enabled = true;
            btnReinitialiserLigneDetail.Enabled = true;
            btnSupprimerLigneDetail.Enabled = true;
            cmbUM.Enabled = true;

            qitmCourriel.Enabled = true;
            qitmImprimer.Enabled = true;
            qitmImprimerRecu.Enabled = true;
            tabInventaire.TabEnabled = true;
            tabActivite.TabEnabled = true;
            qToolBar5.Enabled = true;
            qToolBar4.Enabled = true;
            qToolBar2.Enabled = true;
            qToolBar3.Enabled = true;

            txtClient.Enabled = true;
            btnRechercherClient.Enabled = true;
            btnCreerModifierClient.Enabled = true;
            txtVendeur.Enabled = true;
            btnRechercherVendeur.Enabled = true;
            txtUsagerRedirection.Enabled = true;
            btnUsagerRedirection.Enabled = true;
            txtProjet.Enabled = true;
            txtNbrePorte.Enabled = true;
            btnRechercherProjet.Enabled = true;
            cmbSuccursale.Enabled = true;
            qToolBar7.Enabled = true;


            btnInstallationDetaille.Enabled = true;
            txtPieces.Enabled = true;
            dtpDateRequise.Enabled = true;
            pnlStatutCommande.Enabled = true;
            EnableLblPrixClick(true);
            // With CRM active the activity tools are enabled and the reminder item is hidden.
            // Without CRM the reminder replaces them and the notes tab is enabled instead.
            if (Singleton.GetInstance.GetCrmActif)//Si le  CRM Active.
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
            if (!Singleton.GetInstance.GetCrmActif) tabNote.TabEnabled = true;
            // The confirm-order item is hidden for any type other than invoice, direct invoice or
            // sales order. For those three it is left as the display method set it.
            if (transactionEnCours != null && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.facture && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.factureDirecte && transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.bonDeVente)
                qitmConfirmerCommande.Visible = false;

            // A non-null online order id greater than zero swaps in the refund and order-invoice
            // items and hides quote generation and template import. Zero and null both take the
            // else branch, which hides the two online-order items again.
            if (transactionEnCours.IdCommandeEnLigne.HasValue && transactionEnCours.IdCommandeEnLigne.Value > 0)//Commande en ligne Shopfiy - RemboursementPaypal - EnvoyerFactureShopify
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





            // Type-specific commands are set after the general unlock above, so each branch
            // narrows what was just enabled.
            if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission)
            {
                qitmFacturer.Enabled = false;
                qitmLivrer.Enabled = false;
                qitmCommander.Enabled = false;
                qitmTransfert.Enabled = false;
                qitmCommandePoseur.Enabled = false;
                qToolBarSoumBV.Enabled = true;
                qitmFabrication.Enabled = false;
                tabTransacAssociee.TabEnabled = true;
                qitmCueilletteEntrepotAuto.Enabled = false;


            }
            else if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
            {
                tabPaiement.TabEnabled = true;
                tabAppelService.TabEnabled = true;
                tabTransacAssociee.TabEnabled = true;
                qitmFacturer.Enabled = true;
                qitmLivrer.Enabled = true;
                qitmCommander.Enabled = true;
                qitmTransfert.Enabled = true;
                qitmCommandePoseur.Enabled = true;
                qitmCueilletteEntrepotAuto.Enabled = true;
                qitmPreparer.Enabled = true;
                qitmLivraisonAuto.Enabled = true;
                qitmFabrication.Enabled = true;

                // The permission test runs after the branch has enabled invoicing, so the
                // restriction wins.
                if (Auth.Usager.Permissions.NePeutPasFacturer) qitmFacturer.Enabled = false;//si l'usager traitant l'inventaière ne peut pas facturer on lui enleve l'option de facturer.
            }
            else
            {
                tabPaiement.TabEnabled = true;
                tabAppelService.TabEnabled = true;
                tabTransacAssociee.TabEnabled = true;
                qitmFacturer.Enabled = false;
                qitmLivrer.Enabled = true;
                qitmCommander.Enabled = true;
                qitmFabrication.Enabled = false;
                qitmTransfert.Enabled = false;
                qitmCommandePoseur.Enabled = true;
                // The required date is locked for every type other than quote and sales order.
                dtpDateRequise.Enabled = false;
                qitmCueilletteEntrepotAuto.Enabled = false;
                qitmPreparer.Enabled = false;
                qitmLivraisonAuto.Enabled = false;

                // typeEnCours is tested here rather than TypeTransaction. A direct invoice cannot
                // change either branch selector.
                if(typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                {
                    cmbSuccursale.Enabled = false;
                    cmbSuccursaleSelectionnee.Enabled = false;
                }

                // The seller lock applies only to non-direct transactions in this branch. A direct
                // invoice keeps the seller editable even without the change-after-invoice
                // permission.
                if (!Auth.Usager.Permissions.ChangerVendeurApresFacture && !(transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.factureDirecte))//si l'usager n'a pas le droit de changer le vendeur apres facture, on verifie si on facture un facture direct pour pouvoir continuer a changer le vendeur.
                {
                    txtVendeur.Enabled = false;
                    btnRechercherVendeur.Enabled = false;
                }
            }

            //peinture des client bloquer au credit selon si transaction déjà payée ou pas:
            List<Transaction.Paiement> lstPaiements = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstPaiementsParTransac(transactionEnCours.IdTransaction, null, null);
            // Only payments posted to the ledger count, each as amount plus its discount, and a
            // null discount adds zero. For example, posted payments of 100 with a discount of 5
            // and of -105 total 0, so the customer stays editable.
            decimal totalPaiements = lstPaiements.FindAll(p => p.InscritAuGL).Sum(p => p.Montant + (p.Escompte.HasValue ? p.Escompte.Value : 0));
            // Both conditions must hold before the customer is locked. Posted payments that cancel
            // out to zero leave the customer editable, and so does a transaction with no posted
            // payment at all.
            if ((lstPaiements.Count(p => p.InscritAuGL) > 0) && (totalPaiements != 0))
            {
                txtClient.Enabled = false;
                btnRechercherClient.Enabled = false;
                btnCreerModifierClient.Enabled = false;
            }

            // Ledger posting outranks the type checks below. When it is true, customer, seller,
            // tax group, receivable and shipping fields are locked for every transaction type, and
            // detail lines are locked only for the two invoice types.
            bool estTransfereAuGL = Singleton.GetInstance.GetDatabase.GetFacturation.EstTransfereAuGL(transactionEnCours.IdTransaction, null, null);
            if (estTransfereAuGL)
            {
                txtClient.Enabled = false;
                btnRechercherClient.Enabled = false;
                btnCreerModifierClient.Enabled = false;
                txtVendeur.Enabled = false;
                btnRechercherVendeur.Enabled = false;
                lblGroupeTaxe.Enabled = false;
                cmbRecevable.Enabled = false;
                btnEntenteDeTransport.Enabled = false;
                lblExpediaA.Enabled = false;
                txtRetenueFacture.Enabled = false;
                if (typeEnCours == Transaction.TypeDeTransaction.facture || typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                {
                    txtProduit.Enabled = false;
                    btnRechercherProduit.Enabled = false;
                    txtDescription.Enabled = false;
                    txtQte.Enabled = false;
                    txtCout.Enabled = false;
                    txtPrix.Enabled = false;
                    txtEscompte.Enabled = false;
                    EnableLblPrixClick(false);
                    txtNote.Enabled = false;
                    btnPieces.Enabled = false;
                    txtFournisseur.Enabled = false;
                    btnRechercherFourn.Enabled = false;
                    btnEnregistrerLigneDetail.Enabled = false;
                    btnReinitialiserLigneDetail.Enabled = false;
                    btnSupprimerLigneDetail.Enabled = false;
                    cmbUM.Enabled = false;
                    pnlStatutCommande.Enabled = false;
                }
            }
            else
            {
                // Without ledger posting, an ordinary invoice or a cancelled transaction still
                // loses line editing. A direct invoice that has not been posted keeps its detail
                // lines editable.
                if (typeEnCours == Transaction.TypeDeTransaction.facture || typeEnCours == Transaction.TypeDeTransaction.annule)
                {
                    txtProduit.Enabled = false;
                    btnRechercherProduit.Enabled = false;
                    txtDescription.Enabled = false;
                    txtQte.Enabled = false;
                    txtCout.Enabled = false;
                    txtPrix.Enabled = false;
                    txtEscompte.Enabled = false;
                    EnableLblPrixClick(false);
                    txtNote.Enabled = false;
                    btnPieces.Enabled = false;
                    txtFournisseur.Enabled = false;
                    btnRechercherFourn.Enabled = false;
                    btnEnregistrerLigneDetail.Enabled = false;
                    btnReinitialiserLigneDetail.Enabled = false;
                    btnSupprimerLigneDetail.Enabled = false;
                    cmbUM.Enabled = false;
                    btnInstallationDetaille.Enabled = false;
                    // The invoice holdback stays editable only while no holdback has been applied
                    // to this transaction.
                    if (Singleton.GetInstance.GetDatabase.GetFacturation.RetenueAppliquerSurTransaction(transactionEnCours.IdTransaction))
                        txtRetenueFacture.Enabled = false;
                    else
                        txtRetenueFacture.Enabled = true;
                    // Only a cancelled transaction also locks customer, seller, the cancel command
                    // and the whole detail grid. This makes the screen read-only.
                    if (typeEnCours == Transaction.TypeDeTransaction.annule)
                    {
                        txtClient.Enabled = false;
                        btnRechercherClient.Enabled = false;
                        btnCreerModifierClient.Enabled = false;
                        txtVendeur.Enabled = false;
                        btnRechercherVendeur.Enabled = false;
                        qitmAnnulerTransaction.Enabled = false;
                        dgvDetail.Enabled = false;
                    }
                }
            }
            // This runs after the type branches, so it re-enables the payment terms, receivable
            // and tax group that nothing above set, unless the transaction is posted to the
            // ledger.
            if (!estTransfereAuGL)//les transac transfere au GL ne peuvent changer de recevable et groupe de taxe.
            {
                lblModalitePaiement.Enabled = true;
                cmbRecevable.Enabled = true;
                lblGroupeTaxe.Enabled = true;
            }

            // The permission check comes last so it overrides the re-enable above. Without general
            // accounting rights, or with no signed-in user, these three fields are always
            // read-only, even on unposted transactions.
            if (Auth.Usager == null || !Auth.Usager.Permissions.ComptabiliteGeneral)
            {
                lblModalitePaiement.Enabled = false;
                cmbRecevable.Enabled = false;
                lblGroupeTaxe.Enabled = false;
            }

            // Online orders keep the tax group read-only whatever the user's permissions are.
            if (transactionEnCours.IdCommandeEnLigne.HasValue && transactionEnCours.IdCommandeEnLigne.Value > 0)
            {
                lblGroupeTaxe.Enabled = false;
            }
            if (Singleton.GetInstance.GetModuleDistributeurActif)
            {
                txtExpediePar.Enabled = false;
            }
            else
            {
                btnEntenteDeTransport.Visible = false;
            }


            // Must stay last so the lite-POS limits override every enable made above.
            DesactiverFonctionsPourClientLitePos();
        }
        #endregion
    }
}
