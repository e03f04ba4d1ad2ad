using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.Entites;

namespace RENSATIX
{
    partial class frmBonDeCommande
    {
        private void cmboxUVente_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmboxUVente.SelectedIndex == -1)
            {
                lblPiedCarreTotal.ResetText();
                lblUM.ResetText();
            }
            else
            {
                Mesure uniteVente = Entites.Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(Convert.ToInt32(cmboxUVente.SelectedValue));

                if (uniteVente != null)
                {
                    lblPiedCarreTotal.Text = Methodes.ToLowerFirstLetterCapitalize(uniteVente.Code + " total");
                    Produit produitEncours = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduit.Text.Trim());

                    if (produitEncours != null && produitEncours.ConversionMetreCarre != Produit.TypeConversion.na)
                        lblUM.Text = (Produit.TypeConversionToUMString(produitEncours.ConversionMetreCarre, Langue.IsAnglais()));
                    else
                        lblUM.Text = uniteVente.Code;

                    if (!chargementProduitEnCours)
                        if ((Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif)
                            && produitFournisseurSelectionne != null && Methodes.ProduitFournisseurEnCoursMatchProduitEnCours(fournisseurEnCours, produitFournisseurSelectionne.CodeProduitCompagnie.ToUpper(), txtProduit.Text.ToUpper()) && (uniteVente.TypeMesure == Mesure.TypeUniteMesure.piedcarre || uniteVente.TypeMesure == Mesure.TypeUniteMesure.piedlineraire || uniteVente.TypeMesure == Mesure.TypeUniteMesure.vergecarre))
                        {
                            CatalalogueProduitFournisseur.CatalogueProduit.Product produit = new CatalalogueProduitFournisseur.CatalogueProduit.Product();
                            produit.CodeUM = produitFournisseurSelectionne.CodeUM;
                            produit.MSRP = produitFournisseurSelectionne.MSRP;
                            produit.Cout = produitFournisseurSelectionne.Cout;
                            produit.QteTotal = produitFournisseurSelectionne.QteTotal;
                            produit.CodeProduitCompagnie = produitFournisseurSelectionne.CodeProduitCompagnie;
                            produit.Largeur = produitFournisseurSelectionne.Largeur;

                            if (uniteVente != null && produitFournisseurSelectionne.TypeMesure != uniteVente.TypeMesure)
                            {
                                CatalalogueProduitFournisseur.frmConversionPrixCout conversion = new CatalalogueProduitFournisseur.frmConversionPrixCout(Methodes.champDecimal(txtLargeur.Text), Methodes.champDecimal(txtPiedCarreTotal.Text), lblPiedCarreTotal.Text, uniteVente.TypeMesure, produitFournisseurSelectionne.TypeMesure, Langue.IsAnglais() ? uniteVente.CodeAn : uniteVente.Code, produitFournisseurSelectionne.CodeUM);
                                conversion.ShowDialog();

                                if (conversion.Cancel)
                                    return;

                                txtPiedCarreTotal.Text = Methodes.DecimalToString(conversion.QteTotale);

                                
                                if (produitFournisseurSelectionne.TypeMesure == Mesure.TypeUniteMesure.piedlineraire || uniteVente.TypeMesure==Mesure.TypeUniteMesure.piedlineraire)
                                {
                                    txtLargeur.Text = Methodes.DecimalToString(conversion.Largeur);//On ne modifie pas la largeur de l'article lorsque c'est un piedcarre, vergecarre, boite
                                }
                                
                            }
                            else
                            {
                                string msgQteTotal = $"Assurez-vous de mettre à jour la quantité totale de ce produit";
                                if (Langue.IsAnglais())
                                {
                                    msgQteTotal = $"Make sure to update the total quantity for this item";
                                }

                                System.Windows.Forms.MessageBox.Show(msgQteTotal, "Attention");
                            }


                            Methodes.GetReelCostEtPrix(ref produit, produit.CodeUM, uniteVente, Methodes.champDecimal(txtPiedCarreTotal.Text), Methodes.champDecimal(txtLargeur.Text),
                                produitFournisseurSelectionne.TypeMesure);

                            if (Methodes.champDecimal(txtCout.Text) != produit.Cout)
                            {
                                txtCout.Text = produit.Cout.ToString("C2");
                                txtCout.Modified = true;
                                txtCout_Validating(null, null);
                            }
                        }
                }
            }
        }

        private void txtPrixVente_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtPrixVente.Modified)
                return;

            decimal value = Methodes.champDecimal(txtPrixVente.Text);

            if (value < 0)
                value = 0;

            txtPrixVente.Text = value.ToString("C");
            txtPrixVente.Modified = false;
        }

        private void txtQtePrBoite_Validating(object sender, CancelEventArgs e)
        {
            decimal quantiteCommande = Methodes.champDecimal(txtQtePrBoite.Text.Trim());

            if (quantiteCommande < 0)
                quantiteCommande = 0;

            decimal valeur = Methodes.champDecimal(txtCommande.Text);
            Categories categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Convert.ToInt32(cmboxCategorie.SelectedValue));
            Methodes.AjusterQuantite(chkBoiteComplete.Checked, chkMultipleDe.Checked, chkMultipleDe.Checked ? Methodes.champDecimal(txtMultipleDe.Text) : Methodes.champDecimal(txtPiedCarreTotal.Text), Methodes.champDecimal(txtQtePrBoite.Text),
                categorie, ref valeur);

            txtCommande.Text = Methodes.DecimalToString(valeur);

            txtQtePrBoite.Text = Methodes.DecimalToString(quantiteCommande);
        }

        private void txtPiedCarreTotal_Validating(object sender, CancelEventArgs e)
        {
            decimal quantiteCommande = Methodes.champDecimal(txtPiedCarreTotal.Text.Trim());

            if (quantiteCommande < 0)
                quantiteCommande = 0;

            decimal valeur = Methodes.champDecimal(txtCommande.Text);
            Categories categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Convert.ToInt32(cmboxCategorie.SelectedValue));
            Methodes.AjusterQuantite(chkBoiteComplete.Checked, chkMultipleDe.Checked, chkMultipleDe.Checked ? Methodes.champDecimal(txtMultipleDe.Text) : Methodes.champDecimal(txtPiedCarreTotal.Text), Methodes.champDecimal(txtQtePrBoite.Text),
                categorie, ref valeur);

            txtCommande.Text = Methodes.DecimalToString(valeur);

            txtPiedCarreTotal.Text = Methodes.DecimalToString(quantiteCommande);
        }

        private void chkCommandeConfirme_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCommandeConfirme.Checked)
            {
                //*****MISE À JOUR DES QUANTITÉS COMMANDÉES*******
                qitmEnregistrer_MenuItemActivated(null, null);

                if (commandeEnCours != null && commandeEnCours.Id > 0)
                {
                    List<DetailCommande> lstDetailCommande = new List<DetailCommande>();
                    IEnumerable<DetailCommande> lstDetail = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetLstDetailParCommande(commandeEnCours.Id);
                    foreach (DetailCommande detail in lstDetail)
                    {
                        if (detail.qteCommande > 0)
                            lstDetailCommande.Add(detail);
                    }

                    if (lstDetailCommande.Count > 0)
                    {
                        frmConfirmerReceptionPrevue confirmerReceptionPrevue = new frmConfirmerReceptionPrevue(lstDetailCommande, commandeEnCours, frmConfirmerReceptionPrevue.Fonction.commandeConfirmer);
                        confirmerReceptionPrevue.ShowDialog();

                        if (confirmerReceptionPrevue.Resultat == frmConfirmerReceptionPrevue.ActionPrise.annule)
                        {
                            chkCommandeConfirme.Checked = false;
                            qitmEnregistrer_MenuItemActivated(null, null);
                        }
                    }

                    AfficherDetail(Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetLstDetailPourAffichage(commandeEnCours.Id, Langue.IsAnglais(), GetIdFournisseur()));

                    this.cmbAdresseLivraison.Enabled = false;
                    this.cmbAdresseExpedition.Enabled = false;
                }
            }
            else
            {
                this.cmbAdresseExpedition.Enabled = true;
                this.cmbAdresseLivraison.Enabled = true;
            }
        }

        private void chkAvisera_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAvisera.Checked)
            {
                chkBackOrder.Checked = false;
                chkResChezFourn.Checked = false;

                if (Langue.IsAnglais())
                    lblReceptionPrevueLe.Text = "Approximate date";
                else
                    lblReceptionPrevueLe.Text = "Date approximative";

                grpRappel.Visible = true;
            }
            else
            {
                lblReceptionPrevueLe.Text = Langue.GetChaine("ReceptionPrevueLe");
                grpRappel.Visible = false;
            }
        }

        private void chkBoiteComplete_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoiteComplete.Checked)
                chkMultipleDe.Checked = false;

            if (chkBoiteComplete.Checked && Methodes.champDouble(txtPiedCarreTotal.Text) <= 0)
            {
                txtPiedCarreTotal.Focus();
                txtPiedCarreTotal.BackColor = Util.GetCouleurTextbox;
            }
        }

        private void txtPiedCarreTotal_TextChanged(object sender, EventArgs e)
        {
            txtPiedCarreTotal.BackColor = System.Drawing.SystemColors.Window;
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            txtDescription.BackColor = System.Drawing.SystemColors.Window;
        }

        private void txtProduit_TextChanged(object sender, EventArgs e)
        {
            txtProduit.BackColor = System.Drawing.SystemColors.Window;
        }

        private void txtProduit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '*' || e.KeyChar == '%')
                e.Handled = true;
        }

        private void dgvItem_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1 && e.Button == MouseButtons.Right && commandeEnCours != null && e.RowIndex < detailsCommande.Count)
            {
                DetailCommande detailCommandeActuel = detailsCommande[e.RowIndex];
                if (detailCommandeActuel != null && detailCommandeActuel.TypeDeLigne != DetailCommande.TypeLigne.instruction && detailCommandeActuel.TypeDeLigne != DetailCommande.TypeLigne.supprime)
                {
                    Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detailCommandeActuel.idProduit, null, null, true);
                    if (prod == null)
                    {
                        mnuRepeterCommande.Enabled = false;
                        mnuDiviserLaCommande.Enabled = false;
                    }
                    else
                    {
                        mnuRepeterCommande.Enabled = true;
                        mnuDiviserLaCommande.Enabled = true;
                    }

                    Categories categorie = null;
                    if(prod != null)
                        categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                    if (categorie == null || categorie.ModeDeReservation != Categories.ModeReservation.genereStock)
                    {
                        mnuRepeterCommande.Enabled = false;
                        mnuDiviserLaCommande.Enabled = false;
                    }
                    else
                    {
                        mnuRepeterCommande.Enabled = true;
                        mnuDiviserLaCommande.Enabled = true;
                    }

                    if (commandeEnCours.ReferenceRensatix > 0)
                        mnuRepeterCommande.Enabled = false;

                    if (detailCommandeActuel.SequenceBv > 0 || detailCommandeActuel.qteCommande <= 0 || detailCommandeActuel.qteRecu > 0)
                        mnuRepeterCommande.Enabled = false;

                    if (detailCommandeActuel.ReceptionFinale || detailCommandeActuel.qteRecu >= detailCommandeActuel.qteCommande)
                        mnuDiviserLaCommande.Enabled = false;

                    if (Auth.Usager.Permissions.Administrator)
                        mnuModifierSurcharge.Enabled = true;
                    else
                        mnuModifierSurcharge.Enabled = false;

                    dgvItem.ClearSelection();
                    dgvItem.Rows[e.RowIndex].Cells[Math.Max(e.ColumnIndex, 0)].Selected = true;
                    contextMenuStrip1.Show(System.Windows.Forms.Cursor.Position);
                }
            }
        }

        private void mnuRepeterCommande_Click(object sender, EventArgs e)
        {
            if (dgvItem.SelectedRows.Count > 0)
            {
                DetailCommande detailCommandeActuel = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(detailsCommande[dgvItem.SelectedRows[0].Index].idLigneCommande);

                if (detailCommandeActuel != null && detailCommandeActuel.SequenceBv <= 0)
                {
                    Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detailCommandeActuel.idProduit);
                    if (prod == null)
                        return;

                    Categories categorie = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    if (categorie == null)
                        return;

                    Stock stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(detailCommandeActuel.idStock);
                    if (stock == null)
                        return;

                    Parametre.Comptabilite comptabilite = new Parametre.Comptabilite();
                    bool surCommande = false;
                    if (Convert.ToInt32(cmbDevise.SelectedValue) != comptabilite.IdDeviseDefaut)
                        surCommande = true;

                    if (surCommande && Methodes.champDecimal(txtTauxChange.Text) <= 0)
                    {
                        string msg;
                        if (Langue.IsAnglais())
                            msg = "You must enter a currency exchange rate";
                        else
                            msg = "Vous devez saisir un taux de change";
                        MessageBox.Show(msg, "Attention");
                        txtTauxChange.Focus();
                        return;
                    }

                    decimal tauxDeChange = surCommande ? Methodes.champDecimal(txtTauxChange.Text.Trim()) : 0;

                    string questionUtil;
                    string titreBox;
                    if (Langue.IsAnglais())
                    {
                        questionUtil = "Please enter the desired number of copies";
                        titreBox = "Repeat this order";
                    }
                    else
                    {
                        questionUtil = "Veuillez saisir le nombre de copie désirée";
                        titreBox = "Répéter la commande";
                    }

                    string strNbreCopies = Microsoft.VisualBasic.Interaction.InputBox(questionUtil, titreBox);
                    if (string.IsNullOrWhiteSpace(strNbreCopies))
                        return;

                    int nbreCopies = 0;
                    try
                    {
                        nbreCopies = Convert.ToInt32(strNbreCopies);
                    }
                    catch (FormatException) { }
                    if (nbreCopies <= 0)
                        return;

                    for (int i = 0; i < nbreCopies; i++)
                    {
                        DetailCommande newDetail = detailCommandeActuel;
                        newDetail.ACommander = 0;
                        newDetail.dateReception = new DateTime(01, 01, 0001);
                        newDetail.qteRecu = 0;
                        newDetail.ReceptionFinale = false;
                        if (categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                            newDetail.idStock = Copier(prod, newDetail, stock, surCommande, tauxDeChange).id;

                        newDetail.Enregistrer(false);
                    }

                    commandeEnCours.UpdateCommande();

                    AfficherDetail(Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetLstDetailPourAffichage(commandeEnCours.Id, Langue.IsAnglais(), GetIdFournisseur()));

                    CommandeFournisseur.stTotaux totaux = Methodes.CalculerTotauxCommande(commandeEnCours, false, DeviseSelectionner.deviseEtrangere);
                    txtSousTotal.Text = totaux.SousTotal.ToString("C");
                    txtTransport.Text = totaux.Provision.ToString("C");
                    txtTotalTaxe1.Text = totaux.Taxe1.ToString("C");
                    txtTotalTaxe2.Text = totaux.Taxe2.ToString("C");
                    txtTotal.Text = CalculerTotal().ToString("C");
                }
            }
        }

        private void cmbModeLivraison_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbModeLivraison.BackColor = System.Drawing.SystemColors.Window;
        }

        private void chkResChezFourn_CheckedChanged(object sender, EventArgs e)
        {
            if (chkResChezFourn.Checked)
            {
                chkBackOrder.Checked = false;
                chkAvisera.Checked = false;

                if (Langue.IsAnglais())
                    lblReceptionPrevueLe.Text = "Approximate date";
                else
                    lblReceptionPrevueLe.Text = "Date approximative";

                grpRappel.Visible = true;
            }
            else
            {
                lblReceptionPrevueLe.Text = Langue.GetChaine("ReceptionPrevueLe");
                grpRappel.Visible = false;
            }
        }

        private void qitmRapport_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (Methodes.EstUnique<frmRapportInventaire>())
            {
                frmRapportInventaire wfrm = new frmRapportInventaire();
                wfrm.MdiParent = this.MdiParent;
                wfrm.Show();
            }
        }

        private void chkParCourriel_CheckedChanged(object sender, EventArgs e)
        {
            if (chkParCourriel.Checked)
            {
                chkParTelephone.Checked = false;
                chkParPortail.Checked = false;
            }
        }

        private void chkParTelephone_CheckedChanged(object sender, EventArgs e)
        {
            if (chkParTelephone.Checked)
            {
                chkParCourriel.Checked = false;
                chkParPortail.Checked = false;
            }
        }

        private void chkParPortail_CheckedChanged(object sender, EventArgs e)
        {
            if (chkParPortail.Checked)
            {
                chkParCourriel.Checked = false;
                chkParTelephone.Checked = false;
            }
        }

        private void dgvItem_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void chkMultipleDe_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMultipleDe.Checked)
            {
                chkBoiteComplete.Checked = false;
                txtMultipleDe.Enabled = true;
            }
            else
                txtMultipleDe.Enabled = false;

            if (chkMultipleDe.Checked && Methodes.champDouble(txtMultipleDe.Text) <= 0)
            {
                txtMultipleDe.Focus();
                txtMultipleDe.BackColor = Util.GetCouleurTextbox;
            }
        }

        private void mnuModifierSurcharge_Click(object sender, EventArgs e)
        {
            if (dgvItem.SelectedRows.Count > 0)
            {
                DetailCommande detailCommandeActuel = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(detailsCommande[dgvItem.SelectedRows[0].Index].idLigneCommande);

                if (detailCommandeActuel != null)
                {
                    string msgBox = "Modifier la surcharge";
                    if (Langue.IsAnglais())
                        msgBox = "Edit the surcharge";
                    string msgUtil = "Veuillez saisir la surcharge désirée";
                    if (Langue.IsAnglais())
                        msgUtil = "Please enter the desired surcharge";

                    frmInputBox wfrm = new frmInputBox(msgBox, msgUtil, "$", detailCommandeActuel.SurchargeAchat is null ? 0 : detailCommandeActuel.SurchargeAchat.Value);
                    wfrm.ShowDialog();

                    if (wfrm.Answer is null)
                        return;

                    detailCommandeActuel.UpdateSurcharge(wfrm.Answer.Value);
                }
            }
        }

        private void grpRappel_VisibleChanged(object sender, EventArgs e)
        {
            if (!grpRappel.Visible)
            {
                cmbDateRappel.SelectedIndex = -1;
                dtpRappel.Date = DateTime.Now;
                txtCommentaireRappel.ResetText();
            }
            else
            {
                cmbDateRappel.SelectedIndex = 6;
            }
        }

        private void qToolProchainSuivi_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (suiviEnCours != null)
            {
                CRM.frmCompletionSuivi frm = new CRM.frmCompletionSuivi(suiviEnCours, true);
                frm.ShowDialog();

                Entites.Singleton.GetInstance.GetDatabase.GetCrm.UpdateActivite(Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(suiviEnCours.IdActivite));

                DetailCommande detailCommandeActuel = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(detailsCommande[dgvItem.SelectedRows[0].Index].idLigneCommande);
                if (detailCommandeActuel != null)
                {
                    if (Entites.Singleton.GetInstance.GetCrmActif)
                    {
                        suiviEnCours = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetNoteParIdLigneCommande(detailCommandeActuel.idLigneCommande);
                        if (suiviEnCours != null && suiviEnCours.DateNote != null)
                        {
                            if (!suiviEnCours.Statut)
                            {
                                qToolProchainSuivi.Visible = true;
                                qToolProchainSuivi.Title = (Langue.IsAnglais() ? "Next follow-up on " : "Prochain suivi le ") + suiviEnCours.DateNote.Value.ToShortDateString();
                            }
                        }
                        else
                        {
                            qToolProchainSuivi.Visible = false;
                            qToolProchainSuivi.Title = "";
                        }
                    }
                }
            }
        }

        private void txtNbreBoiteParPalette_Validating(object sender, CancelEventArgs e)
        {
            decimal nbreBoite = Methodes.champDecimal(txtNbreBoiteParPalette.Text.Trim());

            if (nbreBoite < 0)
                nbreBoite = 0;

            txtNbreBoiteParPalette.Text = Methodes.DecimalToString(nbreBoite);
        }

        private void lblCommande_Click(object sender, EventArgs e)
        {
            if (lblCommande.Cursor != System.Windows.Forms.Cursors.Hand || fournisseurEnCours == null)
                return;

            Produit produitEnCours = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduit.Text.Trim());
            if (produitEnCours == null)
                return;
            
            DetailCommande wdetailCde = null;
            if(dgvItem.SelectedRows.Count > 0)
                wdetailCde = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(detailsCommande[dgvItem.SelectedRows[0].Index].idLigneCommande);

            Categories cat = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(produitEnCours.categorie);
            Stock stk = new Stock();
            stk.NbreUnite = Methodes.champDecimal(txtQtePrBoite.Text);
            stk.ContenantTotal = Methodes.champDecimal(txtPiedCarreTotal.Text);
            stk.BoiteParPalette = Methodes.champDecimal(txtNbreBoiteParPalette.Text.Trim());
            produitEnCours.Epaisseur = Methodes.champDecimal(txtEpaisseur.Text.Trim());
            produitEnCours.Couvrance = Methodes.champDecimal(txtCouvrance.Text.Trim());
            produitEnCours.Largeur = (float)Methodes.champDecimal(txtLargeur.Text.Trim());
            produitEnCours.Longueur = (float)Methodes.champDecimal(txtLongueur.Text.Trim());
            string msg = "Veuillez saisir la quantité à commander";
            if (Langue.IsAnglais())
                msg = "Please enter the quantity to order";
            decimal qteACommande = Methodes.champDecimal(txtCommande.Text.Trim());
            if (produitEnCours.ConversionMetreCarre == Produit.TypeConversion.metrecarre)//Si fourni à la boite puis vendu au métrecarre
                qteACommande = Math.Round(qteACommande * 10.764m, 4, MidpointRounding.AwayFromZero);

            else if (produitEnCours.ConversionMetreCarre == Produit.TypeConversion.pmp)//Si fourni au pmp puis vendu au piedlineraire
            {
                var (found3, convertedValue4) = Methodes.ConvertirQte(produitEnCours, qteACommande, Mesure.TypeUniteMesure.pmp, Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == produitEnCours.uniteMesure).TypeMesure);
                if (found3)
                    qteACommande = convertedValue4;
            }

            Produit.TypeConversion ancienTypeConv = produitEnCours.ConversionMetreCarre;

            frmChoixBoiteQuantite frm = new frmChoixBoiteQuantite(msg, produitEnCours, stk, cat, qteACommande, false, frmChoixBoiteQuantite.Provenance.commandefournisseur, wdetailCde);
            frm.ShowDialog();

            lblMsgCommandeConvertie.Visible = produitEnCours.ConversionMetreCarre != Produit.TypeConversion.na;

            if (frm.Cancel)
                return;

            if (produitEnCours.ConversionMetreCarre != Produit.TypeConversion.na)
            {
                txtCommande.Text = Methodes.DecimalToString(frm.QteSaisieMC);

                //Conversion du prix et des frais si on a changer de type de conversion à pied lineraire
                if (ancienTypeConv != produitEnCours.ConversionMetreCarre && produitEnCours.ConversionMetreCarre == Produit.TypeConversion.pmp)
                {
                    decimal valCout = Methodes.champDecimal(txtCout.Text);
                    var (found2, convertedValue2) = Methodes.ConvertirPrix(produitEnCours, valCout, Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == produitEnCours.uniteMesure).TypeMesure, Mesure.TypeUniteMesure.pmp);
                    if (found2)
                        valCout = convertedValue2;
                    txtCout.Validating -= txtCout_Validating;
                    txtCout.Text = valCout.ToString("c");
                    txtCout.Validating += txtCout_Validating;

                    decimal valTransport = Methodes.champDecimal(txtFraisTransport.Text);
                    var (found, convertedValue) = Methodes.ConvertirPrix(produitEnCours, valTransport, Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == produitEnCours.uniteMesure).TypeMesure, Mesure.TypeUniteMesure.pmp);
                    if (found)
                        valTransport = convertedValue;
                    txtFraisTransport.Validating -= txtFraisTransport_Validating;
                    txtFraisTransport.Text = valTransport.ToString("c");
                    txtFraisTransport.Validating += txtFraisTransport_Validating;
                }

            }
            else
                txtCommande.Text = Methodes.DecimalToString(frm.QteSaisie);


            chargementProduitEnCours = true;
            cmboxUVente_SelectedIndexChanged(null, null);
            chargementProduitEnCours = false;
            txtCommande.Modified = true;
            txtCommande_Validating(null, null);
        }

        private void lblDescription_Click(object sender, EventArgs e)
        {
            if (!txtDescription.Enabled)
                return;

            frmDescription wfrm = new frmDescription(txtDescription.Text.Trim(), frmDescription.Action.saisieDescription);
            wfrm.ShowDialog();

            if (!string.IsNullOrWhiteSpace(wfrm.NouvelleDescription))
                txtDescription.Text = wfrm.NouvelleDescription;
        }

        private void txtDescription_EnabledChanged(object sender, EventArgs e)
        {
            if (!txtDescription.Enabled)
            {
                lblDescription.ForeColor = System.Drawing.SystemColors.ControlText;
                lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f);
                lblDescription.Cursor = System.Windows.Forms.Cursors.Default;
            }
            else
            {
                lblDescription.ForeColor = System.Drawing.SystemColors.HotTrack;
                lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Underline);
                lblDescription.Cursor = System.Windows.Forms.Cursors.Hand;
            }
        }
    }
}
