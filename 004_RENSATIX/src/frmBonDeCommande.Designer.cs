using System;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmBonDeCommande : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {

        private void dgvItem_DoubleClick(object sender, EventArgs e)
        {
            if (dgvItem.SelectedRows.Count <= 0)
                return;

            Entites.DetailCommande dtl = detailsCommande[dgvItem.SelectedRows[0].Index];

            if (dtl.TypeDeLigne == Entites.DetailCommande.TypeLigne.instruction || dtl.TypeDeLigne == Entites.DetailCommande.TypeLigne.supprime)
                return;

            Connexion oConn = new Connexion(true); oConn.MySqlCommande.Connection.Open();
            Entites.Parametre.Comptabilite lstComptabilite = new Entites.Parametre.Comptabilite(oConn.MySqlCommande);

            bool modeDeviseEtrangere = false;

            if (Convert.ToInt32(cmbDevise.SelectedValue) != lstComptabilite.IdDeviseDefaut)
                modeDeviseEtrangere = true;

            if (modeDeviseEtrangere && Methodes.champDecimal(txtTauxChange.Text) <= 0)
            {
                string message;

                if (Langue.IsAnglais())
                    message = "You must enter a currency exchange rate";
                else
                    message = "Vous devez saisir un taux de change";

                oConn.MySqlCommande.Connection.Close();
                oConn.Dispose();

                MessageBox.Show(message, "Attention");
                txtTauxChange.Focus();
            }
            else
            {
                decimal tauxChange = modeDeviseEtrangere ? Methodes.champDecimal(txtTauxChange.Text.Trim()) : 0;

                Entites.Produit produit = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(oConn.MySqlCommande, dtl.idProduit);
                dgvItem.Enabled = false;

                Entites.DetailCommande dtlCmd = Entites.Singleton.GetInstance.GetDatabase2.GetCommande.GetDetailCommandeParId(oConn.MySqlCommande, dtl.idLigneCommande);

                if (dtlCmd != null)
                {
                    if (Entites.Singleton.GetInstance.GetCrmActif)
                    {
                        suiviEnCours = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetNoteParIdLigneCommande(oConn.MySqlCommande, dtlCmd.idLigneCommande);

                        if (suiviEnCours != null && suiviEnCours.DateNote != null)
                        {
                            if (!suiviEnCours.Statut)
                            {
                                qToolProchainSuivi.Visible = true;
                                qToolProchainSuivi.Title = (Langue.IsAnglais() ? "Next follow-up on " : "Prochain suivi le ") + Convert.ToDateTime(suiviEnCours.DateNote).ToShortDateString();
                            }
                        }
                        else
                        {
                            qToolProchainSuivi.Visible = false;
                            qToolProchainSuivi.Title = "";
                        }
                    }

                    // BV
                    if (dtlCmd.SequenceBv > 0)
                    {
                        Entites.Transaction.Detail detailTransac = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(oConn.MySqlCommande, dtlCmd.SequenceBv);
                        if (detailTransac == null)
                        {
                            //Bon de vente non existant
                            string message;

                            if (Langue.IsAnglais())
                                message = "This retail line no longer exists";
                            else
                                message = "Cette ligne de détail n'existe plus";

                            oConn.MySqlCommande.Connection.Close();
                            oConn.Dispose();

                            MessageBox.Show(message, "Attention");

                            btnViderChampsDetails_Click(null, null);
                            return;
                        }
                    }

                    // Module catalogue fournisseur : vérifie s'il y a une demande pour un produit qui est en commande
                    if (Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif)
                    {
                        Comptabilite.Fournisseur.CatalogueFournisseur cleFournisseur = lstClesCatalogueFournisseur.Find(c => c.IdFournisseur == fournisseurEnCours.IdFournisseur);
                        if (Methodes.EstCatalogueConfigured(cleFournisseur))
                        {
                            Entites.CommandeFournisseur.CommandeDistributeur commandeDistributeur = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeDistributeurParId(commandeEnCours.Id);
                            if (commandeDistributeur != null)
                            {
                                Entites.DetailCommande.DemandeModification detailDemande = Entites.Singleton.GetInstance.GetDatabase2.GetCommandeFournisseur.GetDetailCommandeDemandeParId(oConn.MySqlCommande, dtlCmd.idLigneCommande);
                                if (detailDemande != null && detailDemande.StatutDeLaDemande == Entites.DetailCommande.DemandeModification.StatutDemande.demandeannulation)
                                {
                                    string message;

                                    if (Langue.IsAnglais())
                                        message = "A cancellation request has been made to the supplier for this item. Do you wish to cancel this request in order to be able to edit this item? ";
                                    else
                                        message = "Une demande de suppression a été fait au fournisseur pour ce produit en commande. Désirez-vous annuler cette demande afin de pouvoir modifier ce produit en commande?";

                                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                                    {
                                        oConn.MySqlCommande.Connection.Close();
                                        oConn.Dispose();

                                        MessageBox.Show(message, "Attention");

                                        btnViderChampsDetails_Click(null, null);
                                        return;
                                    }

                                    // Demande d'annulation pour un produit en commande pour annuler avant de modifier
                                    bool envoye = false;
                                    if (cleFournisseur.TypeFournisseur == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.grandeurflooring)
                                    {
                                        envoye = CatalalogueProduitFournisseur.CatalogueProduit.DemandeAnnulationLigneDetailFournisseur(cleFournisseur.TypeFournisseur, cleFournisseur, 0, dtlCmd.idLigneCommande, string.Empty, true);
                                    }
                                    else
                                    {
                                        envoye = CatalalogueProduitFournisseur.CatalogueProduit.DemandeAnnulationLigneDetailFournisseur(cleFournisseur.TypeFournisseur, cleFournisseur, Convert.ToInt32(commandeDistributeur.Id), dtlCmd.idLigneCommande, string.Empty, true);
                                    }

                                    if (envoye)
                                    {
                                        dtlCmd.StatutDemande = Entites.DetailCommande.DemandeModification.StatutDemande.na;
                                        detailDemande.StatutDeLaDemande = Entites.DetailCommande.DemandeModification.StatutDemande.na;
                                        detailDemande.Update();
                                    }
                                }
                            }
                        }
                    }
                }

                Entites.Transaction.Detail.DetailFournisseur dtlFrn = null;
                if (produit != null)
                {
                    txtProduit.Text = produit.numero;
                    txtProduit.Modified = true;
                    txtProduit_Validating(null, null);

                    if (annulerProductValidating)
                    {
                        annulerProductValidating = false;
                        oConn.MySqlCommande.Connection.Close();
                        oConn.Dispose();
                        return;
                    }
                }
                else
                {
                    frmNouvelItem nouvelItem;
                    txtProduit.Enabled = true;

                    if (dtlCmd != null && dtlCmd.SequenceBv > 0)
                    {
                        dtlFrn = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailFournisseur(oConn.MySqlCommande, dtlCmd.SequenceBv);
                        if (dtlFrn != null) txtProduit.Text = dtlFrn.CodeProduit;
                    }

                    SetProduitFournisseurEnCours(oConn.MySqlCommande, dtlCmd == null ? 0 : dtlCmd.SequenceBv, txtProduit.Text.Trim());

                    if (dgvItem.CurrentRow == null)
                        nouvelItem = new frmNouvelItem(txtProduit.Text, txtDescription.Text.Trim(), commandeEnCours.IdSuccursale, commandeEnCours, commandeEnCours.Fournisseur, produitFournisseurSelectionne, dtlCmd != null ? dtlCmd.SequenceBv : 0);
                    else
                    {
                        Entites.Mesure uachetaux = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dtl.idUMesure);
                        string desc = dtl.DescriptionTransaction;
                        if (string.IsNullOrWhiteSpace(desc)) desc = Langue.IsAnglais() ? dtl.DescriptionProduitAn : dtl.DescriptionProduitFr;
                        nouvelItem = new frmNouvelItem(txtProduit.Text, commandeEnCours.IdSuccursale, uachetaux != null ? uachetaux.Code : string.Empty, desc, commandeEnCours, dtl.cout, commandeEnCours.Fournisseur, produitFournisseurSelectionne, dtlCmd != null ? dtlCmd.SequenceBv : 0);
                    }

                    nouvelItem.ShowDialog();

                    if (nouvelItem.newProduit == null)
                    {
                        btnViderChampsDetails_Click(null, null);
                        oConn.MySqlCommande.Connection.Close();
                        oConn.Dispose();
                        return;
                    }
                    else
                    {
                        txtProduit.Text = nouvelItem.newProduit.numero;
                        txtProduit.Modified = true;
                        txtProduit_Validating(null, null);

                        if (dgvItem.CurrentRow != null)
                        {
                            string text = Methodes.DecimalToString(dtl.ACommander);

                            txtCommande.Text = text;
                            Entites.Categories cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == nouvelItem.newProduit.categorie);

                            if (cat != null && cat.CalculQuantite == Entites.Categories.CalculDeLaQuantite.ajusterAuMorceau)
                            {
                                txtCommande.Modified = true;
                                txtCommande_Validating(null, null);
                            }
                            else if (chkBoiteComplete.Checked || chkMultipleDe.Checked)
                            {
                                txtCommande.Modified = true;
                                txtCommande_Validating(null, null);
                            }
                        }

                        SetQteDisponibleEtPrixSuggere(nouvelItem.newProduit.PDSF.GetValueOrDefault());

                        if (dtlCmd != null) txtEtiquette.Text = dtlCmd.etiquette;
                        txtCommande.Focus();

                        //réserve chez fournisseur
                        if (dtlCmd != null && dtlCmd.TypeDeCommande == Entites.DetailCommande.Type.reserveChezFourn) chkResChezFourn.Checked = true;
                        oConn.MySqlCommande.Connection.Close();
                        oConn.Dispose();
                        return;
                    }
                }

                if (dtlCmd != null)
                {
                    if (dtlCmd.qteCommande > 0)
                    {
                        if (dtlCmd.ConversionMetreCarre != Entites.Produit.TypeConversion.na) txtCommande.Text = Methodes.DecimalToString(Convert.ToDecimal(dtlCmd.QuantiteMC));
                        else txtCommande.Text = Methodes.DecimalToString(dtlCmd.qteCommande);
                    }
                    else
                    {
                        if (dtlCmd.ConversionMetreCarre != Entites.Produit.TypeConversion.na) txtCommande.Text = Methodes.DecimalToString(Convert.ToDecimal(dtlCmd.QuantiteMC));
                        else txtCommande.Text = Methodes.DecimalToString(dtlCmd.ACommander);
                    }

                    decimal cout = Convert.ToDecimal(dtlCmd.cout);
                    decimal prix = Methodes.champDecimal(txtPrixVente.Text);
                    decimal prixFournisseur = 0;
                    decimal transport;

                    #region Si produit incorrect est déjà dans la commande, on l'ajuste au prix fournisseur

                    if (Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif)
                    {
                        Cursor = Cursors.AppStarting;
                                                
                        if (dtlCmd.qteCommande <= 0)
                        {
                            Comptabilite.Fournisseur.CatalogueFournisseur cleFournisseur = lstClesCatalogueFournisseur.Find(c => c.IdFournisseur == fournisseurEnCours.IdFournisseur);
                            bool banniere = false;
                            if (Entites.Singleton.GetInstance.RegroupementDuClient == Comptabilite.Client.ControleRensatix.Regroupement.solvaria && produit != null)
                            {
                                var prdFdCo = Entites.Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetProduitSolvaria(oConn.MySqlCommande, produit.id);
                                if (prdFdCo != null && prdFdCo.ProduitBanniere && prdFdCo.StatutRetrait == Entites.Produit.StatutSolvaria.nonApplicable)
                                {
                                    banniere = true;
                                }
                            }

                            if (cleFournisseur != null && !string.IsNullOrEmpty(cleFournisseur.CleActivation))
                            {
                                if (produit != null && produitFournisseurSelectionne != null && Methodes.ProduitFournisseurEnCoursMatchProduitEnCours(oConn.MySqlCommande, fournisseurEnCours, produitFournisseurSelectionne.CodeProduitCompagnie.ToUpper(), produit.numero.ToUpper()))
                                {
                                    if (!banniere && produitFournisseurSelectionne.Cout > 0) cout = produitFournisseurSelectionne.Cout;
                                    if (produitFournisseurSelectionne.Cout > 0) prixFournisseur = produitFournisseurSelectionne.Cout;
                                }
                                else if (produit != null)
                                {
                                    SetProduitFournisseurEnCours(oConn.MySqlCommande, dtlCmd == null ? 0 : dtlCmd.SequenceBv, produit.numero);

                                    if (!banniere && produitFournisseurSelectionne != null && produitFournisseurSelectionne.Cout > 0) cout = produitFournisseurSelectionne.Cout;
                                    if (produitFournisseurSelectionne != null && produitFournisseurSelectionne.Cout > 0) prixFournisseur = produitFournisseurSelectionne.Cout;
                                }
                            }
                        }
                        else
                        {
                            if (produit != null)
                            {
                                if (produitFournisseurSelectionne == null || (produitFournisseurSelectionne != null && !Methodes.ProduitFournisseurEnCoursMatchProduitEnCours(oConn.MySqlCommande, fournisseurEnCours, produitFournisseurSelectionne.CodeProduitCompagnie.ToUpper(), produit.numero.ToUpper())))
                                {
                                    SetProduitFournisseurEnCours(oConn.MySqlCommande, dtlCmd == null ? 0 : dtlCmd.SequenceBv, produit.numero);
                                }
                            }
                        }

                        SetQteDisponibleEtPrixSuggere(produit != null ? produit.PDSF.GetValueOrDefault() : 0);
                        Cursor = Cursors.Default;
                    }
                    #endregion

                    if (modeDeviseEtrangere)
                    { 
                        cout = dtlCmd.CoutDeviseEtrangere.HasValue ? dtlCmd.CoutDeviseEtrangere.Value : 0;
                    }

                    transport = Convert.ToDecimal(dtlCmd.fraisTransport);

                    // Convertion coût et frais transport en PMP s'il y a lieu
                    if (dtlCmd.ConversionMetreCarre == Entites.Produit.TypeConversion.pmp)
                    {
                        (bool, decimal) retCout = Methodes.ConvertirPrix(produit, cout, Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlCmd.idUMesure).TypeMesure, Entites.Mesure.TypeUniteMesure.pmp);
                        if (retCout.Item1) cout = retCout.Item2;

                        (bool, decimal) retFrais = Methodes.ConvertirPrix(produit, transport, Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlCmd.idUMesure).TypeMesure, Entites.Mesure.TypeUniteMesure.pmp);
                        if (retFrais.Item1) transport = retFrais.Item2;
                    }

                    txtCout.Text = cout.ToString("C");
                    txtEtiquette.Text = dtlCmd.etiquette;
                    txtFraisTransport.Text = transport.ToString("C");

                    if (!(produitFournisseurSelectionne != null && produitFournisseurSelectionne.PrixVenteModifie > 0) ||
                        (produit != null && !Methodes.ProduitFournisseurEnCoursMatchProduitEnCours(oConn.MySqlCommande, fournisseurEnCours, produitFournisseurSelectionne.CodeProduitCompagnie.ToUpper(), produit.numero.ToUpper())))
                        txtPrixVente.Text = dtlCmd.PrixDetail.ToString("C");

                    cmbModeLivraison.SelectedValue = dtlCmd.ModeLivraison;

                    //Commande convertie
                    lblMsgCommandeConvertie.Visible = dtlCmd.ConversionMetreCarre != Entites.Produit.TypeConversion.na;

                    // *** AFFICHE Msg COMMANDE CONVERTI
                    if (dtlCmd.ConversionMetreCarre == Entites.Produit.TypeConversion.metrecarre)
                    {
                        lblMsgCommandeConvertie.Text = "Ce produit est convertie en mètre carré à l'impression";
                        if (Langue.IsAnglais()) lblMsgCommandeConvertie.Text = "This product is converted into square meters when printed";
                    }
                    else if (dtlCmd.ConversionMetreCarre == Entites.Produit.TypeConversion.pmp)
                    {
                        lblMsgCommandeConvertie.Text = "Ce produit est convertie en PMP à l'impression";
                        if (Langue.IsAnglais()) lblMsgCommandeConvertie.Text = "This product is converted into Board foot when printed";
                    }

                    if (dtlCmd.PrixDetail == 0 && (!(produitFournisseurSelectionne != null && produitFournisseurSelectionne.PrixVenteModifie > 0)
                        || (produit != null && !Methodes.ProduitFournisseurEnCoursMatchProduitEnCours(oConn.MySqlCommande, fournisseurEnCours, produitFournisseurSelectionne.CodeProduitCompagnie.ToUpper(), produit.numero.ToUpper()))))
                    {
                        Entites.Stock stk = null;
                        if (dtlCmd.idStock > 0) stk = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(oConn.MySqlCommande, dtlCmd.idStock);
                        else stk = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(oConn.MySqlCommande, dtlCmd.idProduit);

                        if (stk != null)
                            txtPrixVente.Text = stk.PrixDetail.ToString("C");
                        else
                            txtCout_Validating(null, null);
                    }

                    if (dtlCmd.dateLivraisonPrevue == new DateTime(1, 1, 1))
                        chdDateReception.txtDate.ResetText();
                    else chdDateReception.Date = dtlCmd.dateLivraisonPrevue;

                    if (dtlCmd.TypeDeCommande == Entites.DetailCommande.Type.avisera) chkAvisera.Checked = true;
                    else if (dtlCmd.TypeDeCommande == Entites.DetailCommande.Type.backorder) chkBackOrder.Checked = true;
                    else if (dtlCmd.TypeDeCommande == Entites.DetailCommande.Type.reserveChezFourn) chkResChezFourn.Checked = true;

                    if (dtlCmd.TypeDeCommande != Entites.DetailCommande.Type.commande)
                    {
                        Entites.Rappel rpl = Entites.Rappel.GetRappelParUsagerEtDtlComm2(oConn.MySqlCommande, Auth.Usager.Id, dtlCmd.idLigneCommande, true);
                        if (rpl != null)
                        {
                            switch (Convert.ToInt32((dtlCmd.dateLivraisonPrevue - rpl.DateDeRappel).TotalDays))
                            {
                                case 10:
                                    cmbDateRappel.SelectedIndex = 0;
                                    break;
                                case 7:
                                    cmbDateRappel.SelectedIndex = 1;
                                    break;
                                case 4:
                                    cmbDateRappel.SelectedIndex = 2;
                                    break;
                                case 3:
                                    cmbDateRappel.SelectedIndex = 3;
                                    break;
                                case 2:
                                    cmbDateRappel.SelectedIndex = 4;
                                    break;
                                case 1:
                                    cmbDateRappel.SelectedIndex = 5;
                                    break;
                                case 0:
                                default:
                                    dtpRappel.Date = rpl.DateDeRappel;
                                    break;
                            }

                            txtCommentaireRappel.Text = rpl.Commentaire;
                        }
                        else
                            cmbDateRappel.SelectedIndex = cmbDateRappel.Items.Count - 1;
                    }

                    // on affiche le coût dans le BV pour comparaison
                    if (dtlCmd.SequenceBv > 0)
                    {
                        Entites.Transaction.Detail l = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(oConn.MySqlCommande, dtlCmd.SequenceBv);
                        if (l != null && (!(produitFournisseurSelectionne != null && Methodes.ProduitFournisseurEnCoursMatchProduitEnCours(oConn.MySqlCommande, fournisseurEnCours, produitFournisseurSelectionne.CodeProduitCompagnie.ToUpper(), txtProduit.Text.ToUpper())) ||
                            (produitFournisseurSelectionne.TitleAn.ToLower() != txtDescription.Text.ToLower() && produitFournisseurSelectionne.TitleFr.ToLower() != txtDescription.Text.ToLower())))
                            txtDescription.Text = l.Description;

                        // demande de modification de l'item selon le BV
                        if (dtlCmd.ConversionMetreCarre == Entites.Produit.TypeConversion.na)
                        {
                            Entites.Transaction.DemandeCommande.Detail demandeDtl = Entites.Singleton.GetInstance.GetDatabase.GetProduitACommander.GetDemandeModifNonTraite(dtlCmd.SequenceBv);
                            if (demandeDtl != null && (demandeDtl.DemandeDeModification == Entites.Transaction.DemandeCommande.DemandeModification.ajouterQuantite || demandeDtl.DemandeDeModification == Entites.Transaction.DemandeCommande.DemandeModification.enleverQuantite))
                            {
                                string message;

                                if (Langue.IsAnglais())
                                    message = "Do you want to modify the quantity ordered for that requested by the salesperson?";
                                else
                                    message = "Désirez-vous modifier la quantité commandée pour celle demandée par le vendeur ?";

                                decimal quantite = dtlCmd.qteCommande;

                                if (demandeDtl.DemandeDeModification == Entites.Transaction.DemandeCommande.DemandeModification.ajouterQuantite)
                                    quantite += demandeDtl.Quantite;
                                else if (demandeDtl.DemandeDeModification == Entites.Transaction.DemandeCommande.DemandeModification.enleverQuantite)
                                    quantite -= demandeDtl.Quantite;

                                Entites.Mesure mesure = Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlCmd.idUMesure);
                                Entites.Transaction.DemandeCommande demande = Entites.Singleton.GetInstance.GetDatabase.GetProduitACommander.GetDemande(demandeDtl.IdDemande);

                                message += Environment.NewLine + Environment.NewLine;

                                if (demandeDtl.DemandeDeModification == Entites.Transaction.DemandeCommande.DemandeModification.ajouterQuantite)
                                    message += Langue.IsAnglais() ? "Quantity to add : " : "Quantité à ajouter : ";
                                else if (demandeDtl.DemandeDeModification == Entites.Transaction.DemandeCommande.DemandeModification.enleverQuantite)
                                    message += Langue.IsAnglais() ? "Quantity to remove : " : "Quantité à enlever : ";

                                message += Methodes.DecimalToString(demandeDtl.Quantite) +" "+ mesure.Code;

                                message += ", " + (Langue.IsAnglais() ? "New quantity" : "Nouvelle quantitée") + " : " + Methodes.DecimalToString(quantite) +" "+ mesure.Code;

                                if (!string.IsNullOrWhiteSpace(demande.Commentaire))
                                {
                                    message += Environment.NewLine + Environment.NewLine;
                                    message += (Langue.IsAnglais() ? "Comment : " : "Commentaire : ") + demande.Commentaire;
                                }

                                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                {
                                    txtCommande.Text = Methodes.DecimalToString(quantite);
                                }
                            }
                            else if (demandeDtl != null && demandeDtl.DemandeDeModification == Entites.Transaction.DemandeCommande.DemandeModification.changementProduit)
                            {
                                string message;

                                if (Langue.IsAnglais())
                                    message = "Would you like to change the product of the order for the one requested by the salesperson?";
                                else
                                    message = "Désirez-vous changer le produit de la commande pour celui demandé par le vendeur ?";

                                message += Environment.NewLine + Environment.NewLine;
                                message += demandeDtl.DescriptionProduitChangement;

                                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                {
                                    if (demandeDtl.IdProduitChangement.HasValue)
                                    {
                                        Entites.Produit prdctChgmnt =  Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(demandeDtl.IdProduitChangement.Value);
                                        if (prdctChgmnt != null)
                                        {
                                            txtProduit.Text = prdctChgmnt.numero;
                                            txtProduit.Modified = true;
                                            txtProduit_Validating(null, null);

                                            if (detailsCommande != null && detailsCommande.Count(d => d.TypeDeLigne != Entites.DetailCommande.TypeLigne.instruction && d.TypeDeLigne != Entites.DetailCommande.TypeLigne.supprime) == 1)
                                            {
                                                Entites.Stock stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prdctChgmnt.id);
                                                if (stock != null && !string.IsNullOrWhiteSpace(stock.fournisseur) && fournisseurEnCours != null && stock.fournisseur != fournisseurEnCours.Numero)
                                                {
                                                    if (Langue.IsAnglais())
                                                        message = "Would you like to update the supplier of this order to that of the product requested by the salesperson?";
                                                    else
                                                        message = "Désirez-vous mettre à jour le fournisseur de cette commande pour celui du produit demandé par le vendeur ?";

                                                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                                    {
                                                        txtFournisseur.Text = stock.fournisseur;
                                                        txtFournisseur_Validating(null, null);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            txtProduit.ResetText();
                                            txtDescription.Text = demandeDtl.DescriptionProduitChangement;
                                        }
                                    }
                                    else
                                    {
                                        txtProduit.ResetText();
                                        txtDescription.Text = demandeDtl.DescriptionProduitChangement;
                                    }
                                }
                            }
                        }
                        if (l.Cout > 0 && l.Cout < Convert.ToDecimal(dtlCmd.cout) && dtlCmd.qteCommande == 0)
                        {
                            // cout BV est plus bas
                            string desc;

                            if (Langue.IsAnglais())
                            {
                                desc = string.Format("The cost in the purchase agreement ({0}) is lower than your supplier price ({1}). Do you want to import the cost from the purchase agreement ?", l.Cout.Value.ToString("C"), dtlCmd.cout.ToString("C"));
                            }
                            else
                            {
                                desc = string.Format("Le coût dans le bon de vente ({0}) est inférieur à votre prix fournisseur ({1}). Désirez-vous importer le coût du bon de vente ?", l.Cout.Value.ToString("C"), dtlCmd.cout.ToString("C"));
                            }

                            if (MessageBox.Show(desc, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                txtCout.Text = l.Cout.Value.ToString("C");
                        }
                    }
                    else
                        lblTransportNegocier.ResetText();

                }
                else
                {
                    lblTransportNegocier.ResetText();
                    if (dtl != null && dtl.qteCommande > 0)
                        txtCommande.Text = Methodes.DecimalToString(dtl.qteCommande);
                    else txtCommande.Text = Methodes.DecimalToString(dtl.ACommander);
                }

                if (dtlCmd == null || dtlCmd.qteCommande <= 0)
                {
                    bool promotion = produit != null && produit.DuPromotion.Date != new DateTime(1, 1, 1).Date ? DateTime.Now.Date >= produit.DuPromotion.Date : false;

                    if (promotion)
                    {
                        if (produit.AuPromotion.Date == new DateTime(1, 1, 1).Date)
                        {
                            if (produit.CoutPromotion > 0)
                                txtCout.Text = produit.CoutPromotion.ToString("C");
                        }
                        else if (DateTime.Now.Date <= produit.AuPromotion.Date)
                        {
                            if (produit.CoutPromotion > 0)
                                txtCout.Text = produit.CoutPromotion.ToString("C");
                        }
                    }
                }

                if (dtlCmd != null && (dtlCmd.qteRecu > 0))
                    BloquerChampDetail(false);
                else if (dtlCmd != null && dtlCmd.SequenceBv > 0 && Entites.LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransac2(oConn.MySqlCommande, dtlCmd.SequenceBv) > 0)
                    BloquerChampDetail(false);

                if (dtlCmd != null && dtlCmd.EstComptabilise2(oConn.MySqlCommande))
                    BloquerChampDetail(true);

                txtCommande.Focus();
                oConn.MySqlCommande.Connection.Close();
                oConn.Dispose();
            }
        }

        private void txtEtiquette_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                txtStyle.Focus();
        }

        private void txtStyle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                txtCouleur.Focus();

            if (e.KeyCode == Keys.Up)
                txtEtiquette.Focus();

            if (e.KeyCode == Keys.Left)
                cmboxCategorie.Focus();

            if (e.KeyCode == Keys.Right)
                txtQtePrBoite.Focus();
        }

        private void txtCouleur_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
                txtStyle.Focus();

            if (e.KeyCode == Keys.Left)
                cmboxUVente.Focus();
        }

        private void cmboxCategorie_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
                txtStyle.Focus();
        }

        private void cmboxUMesure_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
                txtCouleur.Focus();
        }

        private void txtQtePrBoite_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
                txtEtiquette.Focus();

            if (e.KeyCode == Keys.Left)
                txtStyle.Focus();

            if (e.KeyCode == Keys.Right)
                cmboxUMesure.Focus();
        }
    }
}
