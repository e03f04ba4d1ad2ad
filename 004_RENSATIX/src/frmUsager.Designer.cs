#pragma warning disable 1591

namespace RENSATIX
{
    public partial class frmUsager 
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUsager));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.qtabInventaire.Controls.Add(this.chkUpdateSolvaria);
            this.qtabInventaire.Controls.Add(this.chkAchats);
            this.qtabInventaire.Controls.Add(this.chkPriseInv);
            this.qtabInventaire.Controls.Add(this.chkConsultation);
            this.qtabInventaire.Controls.Add(this.chkCreationCodes);
            this.qtabInventaire.Controls.Add(this.chkInventaire);
            this.qtabInventaire.Controls.Add(this.chkEntreeDonnees);
            this.qtabInventaire.Controls.Add(this.chkAjustement);
            this.qtabInventaire.Controls.Add(this.chkInventaireDeduireQteRequisition);
            this.qtabInventaire.Controls.Add(this.chkInventaireBonRequisition);
            this.qtabInventaire.Controls.Add(this.chkInventaireVoirCoutProduits);
            this.qtabInventaire.Controls.Add(this.chkInventaireBonDeCommande);
            this.qtabInventaire.Controls.Add(this.chkInventaireImportation);
            this.qtabInventaire.Controls.Add(this.chkInventaireTransfert);
            this.qtabInventaire.Controls.Add(this.chkInventaireProduitsCommande);
            this.qtabInventaire.Controls.Add(this.chkInventaireReception);
            this.qtabInventaire.Controls.Add(this.chkInventaireAjustementAnnuel);
            this.qtabInventaire.Controls.Add(this.chkInventaireListeAnnuelle);
            this.qtabInventaire.Controls.Add(this.chkInventaireRoulement);
            this.qtabInventaire.Enabled = false;
            this.qtabInventaire.Image = null;
            this.qtabInventaire.ImageSize = new System.Drawing.Size(16, 16);
            this.qtabInventaire.Location = new System.Drawing.Point(89, 0);
            this.qtabInventaire.Name = "qtabInventaire";
            this.qtabInventaire.ShowCloseButton = true;
            this.qtabInventaire.Size = new System.Drawing.Size(1131, 407);
            this.qtabInventaire.TabIndex = 4;
            this.qtabInventaire.Text = "Inventaire";
            this.qtabInventaire.ThemesEnabled = false;
            // 
            // chkTableauFabrication
            // 
            this.chkTableauFabrication.AutoSize = true;
            this.chkTableauFabrication.Location = new System.Drawing.Point(17, 231);
            this.chkTableauFabrication.Name = "chkTableauFabrication";
            this.chkTableauFabrication.Size = new System.Drawing.Size(148, 19);
            this.chkTableauFabrication.TabIndex = 239;
            this.chkTableauFabrication.TabStop = false;
            this.chkTableauFabrication.Text = "Tableau de fabrication";
            this.chkTableauFabrication.UseVisualStyleBackColor = true;
            // 
            // chkCreationProcedeFabrication
            // 
            this.chkCreationProcedeFabrication.AutoSize = true;
            this.chkCreationProcedeFabrication.Location = new System.Drawing.Point(17, 206);
            this.chkCreationProcedeFabrication.Name = "chkCreationProcedeFabrication";
            this.chkCreationProcedeFabrication.Size = new System.Drawing.Size(226, 19);
            this.chkCreationProcedeFabrication.TabIndex = 238;
            this.chkCreationProcedeFabrication.TabStop = false;
            this.chkCreationProcedeFabrication.Text = "Création des procédés de fabrication";
            this.chkCreationProcedeFabrication.UseVisualStyleBackColor = true;
            // 
            // chkInventaireBonRetourClient
            // 
            this.chkInventaireBonRetourClient.AutoSize = true;
            this.chkInventaireBonRetourClient.Location = new System.Drawing.Point(297, 206);
            this.chkInventaireBonRetourClient.Name = "chkInventaireBonRetourClient";
            this.chkInventaireBonRetourClient.Size = new System.Drawing.Size(132, 19);
            this.chkInventaireBonRetourClient.TabIndex = 237;
            this.chkInventaireBonRetourClient.TabStop = false;
            this.chkInventaireBonRetourClient.Text = "Bon de retour client";
            this.chkInventaireBonRetourClient.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(6, 4);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(90, 15);
            this.label23.TabIndex = 236;
            this.label23.Text = "Autorisations";
            // 
            // label24
            // 
            this.label24.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label24.Location = new System.Drawing.Point(9, 19);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(1120, 2);
            this.label24.TabIndex = 235;
            // 
            // chkUpdateSolvaria
            // 
            this.chkUpdateSolvaria.AutoSize = true;
            this.chkUpdateSolvaria.Location = new System.Drawing.Point(297, 231);
            this.chkUpdateSolvaria.Name = "chkUpdateSolvaria";
            this.chkUpdateSolvaria.Size = new System.Drawing.Size(264, 19);
            this.chkUpdateSolvaria.TabIndex = 233;
            this.chkUpdateSolvaria.TabStop = false;
            this.chkUpdateSolvaria.Text = "M\'avertir des mises à jour du regroupement";
            this.chkUpdateSolvaria.UseVisualStyleBackColor = true;
            this.chkUpdateSolvaria.Visible = false;
            // 
            // chkAchats
            // 
            this.chkAchats.AutoSize = true;
            this.chkAchats.Location = new System.Drawing.Point(297, 181);
            this.chkAchats.Name = "chkAchats";
            this.chkAchats.Size = new System.Drawing.Size(132, 19);
            this.chkAchats.TabIndex = 16;
            this.chkAchats.TabStop = false;
            this.chkAchats.Text = "Rapport des achats";
            this.chkAchats.UseVisualStyleBackColor = true;
            // 
            // chkPriseInv
            // 
            this.chkPriseInv.AutoSize = true;
            this.chkPriseInv.Location = new System.Drawing.Point(16, 181);
            this.chkPriseInv.Name = "chkPriseInv";
            this.chkPriseInv.Size = new System.Drawing.Size(133, 19);
            this.chkPriseInv.TabIndex = 21;
            this.chkPriseInv.TabStop = false;
            this.chkPriseInv.Text = "Prise de l\'inventaire";
            this.chkPriseInv.UseVisualStyleBackColor = true;
            // 
            // chkConsultation
            // 
            this.chkConsultation.AutoSize = true;
            this.chkConsultation.Location = new System.Drawing.Point(16, 31);
            this.chkConsultation.Name = "chkConsultation";
            this.chkConsultation.Size = new System.Drawing.Size(173, 19);
            this.chkConsultation.TabIndex = 20;
            this.chkConsultation.TabStop = false;
            this.chkConsultation.Text = "Consultation de l\'inventaire";
            this.chkConsultation.UseVisualStyleBackColor = true;
            // 
            // chkCreationCodes
            // 
            this.chkCreationCodes.AutoSize = true;
            this.chkCreationCodes.Location = new System.Drawing.Point(16, 81);
            this.chkCreationCodes.Name = "chkCreationCodes";
            this.chkCreationCodes.Size = new System.Drawing.Size(131, 19);
            this.chkCreationCodes.TabIndex = 19;
            this.chkCreationCodes.TabStop = false;
            this.chkCreationCodes.Text = Strings.en_CA.ParametreUsagers.CreationCode;
            this.chkCreationCodes.UseVisualStyleBackColor = true;
            // 
            // chkInventaire
            // 
            this.chkInventaire.AutoSize = true;
            this.chkInventaire.Location = new System.Drawing.Point(297, 156);
            this.chkInventaire.Name = "chkInventaire";
            this.chkInventaire.Size = new System.Drawing.Size(149, 19);
            this.chkInventaire.TabIndex = 15;
            this.chkInventaire.TabStop = false;
            this.chkInventaire.Text = "Rapport de l\'inventaire";
            this.chkInventaire.UseVisualStyleBackColor = true;
            // 
            // chkEntreeDonnees
            // 
            this.chkEntreeDonnees.AutoSize = true;
            this.chkEntreeDonnees.Location = new System.Drawing.Point(16, 106);
            this.chkEntreeDonnees.Name = "chkEntreeDonnees";
            this.chkEntreeDonnees.Size = new System.Drawing.Size(136, 19);
            this.chkEntreeDonnees.TabIndex = 18;
            this.chkEntreeDonnees.TabStop = false;
            this.chkEntreeDonnees.Text = Strings.en_CA.ParametreUsagers.EntreeDonnees;
            this.chkEntreeDonnees.UseVisualStyleBackColor = true;
            // 
            // chkAjustement
            // 
            this.chkAjustement.AutoSize = true;
            this.chkAjustement.Location = new System.Drawing.Point(16, 56);
            this.chkAjustement.Name = "chkAjustement";
            this.chkAjustement.Size = new System.Drawing.Size(166, 19);
            this.chkAjustement.TabIndex = 17;
            this.chkAjustement.TabStop = false;
            this.chkAjustement.Text = "Ajustement de l\'inventaire";
            this.chkAjustement.UseVisualStyleBackColor = true;
            // 
            // chkInventaireDeduireQteRequisition
            // 
            this.chkInventaireDeduireQteRequisition.AutoSize = true;
            this.chkInventaireDeduireQteRequisition.Location = new System.Drawing.Point(313, 56);
            this.chkInventaireDeduireQteRequisition.Name = "chkInventaireDeduireQteRequisition";
            this.chkInventaireDeduireQteRequisition.Size = new System.Drawing.Size(149, 19);
            this.chkInventaireDeduireQteRequisition.TabIndex = 16;
            this.chkInventaireDeduireQteRequisition.TabStop = false;
            this.chkInventaireDeduireQteRequisition.Text = Strings.en_CA.ParametreUsagers.BonReqDeduire;
            this.chkInventaireDeduireQteRequisition.UseVisualStyleBackColor = true;
            // 
            // chkInventaireBonRequisition
            // 
            this.chkInventaireBonRequisition.AutoSize = true;
            this.chkInventaireBonRequisition.Location = new System.Drawing.Point(297, 31);
            this.chkInventaireBonRequisition.Name = "chkInventaireBonRequisition";
            this.chkInventaireBonRequisition.Size = new System.Drawing.Size(164, 19);
            this.chkInventaireBonRequisition.TabIndex = 15;
            this.chkInventaireBonRequisition.TabStop = false;
            this.chkInventaireBonRequisition.Text = "Bon de retour fournisseur";
            this.chkInventaireBonRequisition.UseVisualStyleBackColor = true;
            // 
            // chkInventaireVoirCoutProduits
            // 
            this.chkInventaireVoirCoutProduits.AutoSize = true;
            this.chkInventaireVoirCoutProduits.Location = new System.Drawing.Point(297, 81);
            this.chkInventaireVoirCoutProduits.Name = "chkInventaireVoirCoutProduits";
            this.chkInventaireVoirCoutProduits.Size = new System.Drawing.Size(156, 19);
            this.chkInventaireVoirCoutProduits.TabIndex = 14;
            this.chkInventaireVoirCoutProduits.TabStop = false;
            this.chkInventaireVoirCoutProduits.Text = Strings.en_CA.ParametreUsagers.VoirCoutProduit;
            this.chkInventaireVoirCoutProduits.UseVisualStyleBackColor = true;
            // 
            // chkInventaireBonDeCommande
            // 
            this.chkInventaireBonDeCommande.AutoSize = true;
            this.chkInventaireBonDeCommande.Location = new System.Drawing.Point(16, 131);
            this.chkInventaireBonDeCommande.Name = "chkInventaireBonDeCommande";
            this.chkInventaireBonDeCommande.Size = new System.Drawing.Size(131, 19);
            this.chkInventaireBonDeCommande.TabIndex = 10;
            this.chkInventaireBonDeCommande.TabStop = false;
            this.chkInventaireBonDeCommande.Text = Strings.en_CA.ParametreUsagers.BonCommande;
            this.chkInventaireBonDeCommande.UseVisualStyleBackColor = true;
            // 
            // chkInventaireImportation
            // 
            this.chkInventaireImportation.AutoSize = true;
            this.chkInventaireImportation.Location = new System.Drawing.Point(575, 106);
            this.chkInventaireImportation.Name = "chkInventaireImportation";
            this.chkInventaireImportation.Size = new System.Drawing.Size(146, 19);
            this.chkInventaireImportation.TabIndex = 7;
            this.chkInventaireImportation.TabStop = false;
            this.chkInventaireImportation.Text = "Importation de produit";
            this.chkInventaireImportation.UseVisualStyleBackColor = true;
            this.chkInventaireImportation.Visible = false;
            // 
            // chkInventaireTransfert
            // 
            this.chkInventaireTransfert.AutoSize = true;
            this.chkInventaireTransfert.Location = new System.Drawing.Point(297, 131);
            this.chkInventaireTransfert.Name = "chkInventaireTransfert";
            this.chkInventaireTransfert.Size = new System.Drawing.Size(170, 19);
            this.chkInventaireTransfert.TabIndex = 6;
            this.chkInventaireTransfert.TabStop = false;
            this.chkInventaireTransfert.Text = Strings.en_CA.ParametreUsagers.TransfertsInterSucc;
            this.chkInventaireTransfert.UseVisualStyleBackColor = true;
            // 
            // chkInventaireProduitsCommande
            // 
            this.chkInventaireProduitsCommande.AutoSize = true;
            this.chkInventaireProduitsCommande.Location = new System.Drawing.Point(575, 81);
            this.chkInventaireProduitsCommande.Name = "chkInventaireProduitsCommande";
            this.chkInventaireProduitsCommande.Size = new System.Drawing.Size(154, 19);
            this.chkInventaireProduitsCommande.TabIndex = 5;
            this.chkInventaireProduitsCommande.TabStop = false;
            this.chkInventaireProduitsCommande.Text = Strings.en_CA.ParametreUsagers.ProduitsComm;
            this.chkInventaireProduitsCommande.UseVisualStyleBackColor = true;
            this.chkInventaireProduitsCommande.Visible = false;
            // 
            // chkInventaireReception
            // 
            this.chkInventaireReception.AutoSize = true;
            this.chkInventaireReception.Location = new System.Drawing.Point(16, 156);
            this.chkInventaireReception.Name = "chkInventaireReception";
            this.chkInventaireReception.Size = new System.Drawing.Size(82, 19);
            this.chkInventaireReception.TabIndex = 4;
            this.chkInventaireReception.TabStop = false;
            this.chkInventaireReception.Text = Strings.en_CA.ParametreUsagers.Reception;
            this.chkInventaireReception.UseVisualStyleBackColor = true;
            // 
            // chkInventaireAjustementAnnuel
            // 
            this.chkInventaireAjustementAnnuel.AutoSize = true;
            this.chkInventaireAjustementAnnuel.Location = new System.Drawing.Point(575, 31);
            this.chkInventaireAjustementAnnuel.Name = "chkInventaireAjustementAnnuel";
            this.chkInventaireAjustementAnnuel.Size = new System.Drawing.Size(128, 19);
            this.chkInventaireAjustementAnnuel.TabIndex = 9;
            this.chkInventaireAjustementAnnuel.TabStop = false;
            this.chkInventaireAjustementAnnuel.Text = Strings.en_CA.ParametreUsagers.AjustementAnnuel;
            this.chkInventaireAjustementAnnuel.UseVisualStyleBackColor = true;
            this.chkInventaireAjustementAnnuel.Visible = false;
            // 
            // chkInventaireListeAnnuelle
            // 
            this.chkInventaireListeAnnuelle.AutoSize = true;
            this.chkInventaireListeAnnuelle.Location = new System.Drawing.Point(575, 56);
            this.chkInventaireListeAnnuelle.Name = "chkInventaireListeAnnuelle";
            this.chkInventaireListeAnnuelle.Size = new System.Drawing.Size(103, 19);
            this.chkInventaireListeAnnuelle.TabIndex = 8;
            this.chkInventaireListeAnnuelle.TabStop = false;
            this.chkInventaireListeAnnuelle.Text = Strings.en_CA.ParametreUsagers.ListeAnnuelle;
            this.chkInventaireListeAnnuelle.UseVisualStyleBackColor = true;
            this.chkInventaireListeAnnuelle.Visible = false;
            // 
            // chkInventaireRoulement
            // 
            this.chkInventaireRoulement.AutoSize = true;
            this.chkInventaireRoulement.Location = new System.Drawing.Point(297, 106);
            this.chkInventaireRoulement.Name = "chkInventaireRoulement";
            this.chkInventaireRoulement.Size = new System.Drawing.Size(153, 19);
            this.chkInventaireRoulement.TabIndex = 2;
            this.chkInventaireRoulement.TabStop = false;
            this.chkInventaireRoulement.Text = Strings.en_CA.ParametreUsagers.RoulementInv;
            this.chkInventaireRoulement.UseVisualStyleBackColor = true;
            // 
            // qTabComptabilité
            // 
            this.qTabComptabilité.Controls.Add(this.chkFacturationMultiTransaction);
            this.qTabComptabilité.Controls.Add(this.chkRetenueContractuelle);
            this.qTabComptabilité.Controls.Add(this.label25);
            this.qTabComptabilité.Controls.Add(this.label27);
            this.qTabComptabilité.Controls.Add(this.chkGestion);
            this.qTabComptabilité.Controls.Add(this.chkStatistique);
            this.qTabComptabilité.Controls.Add(this.chkComptabiliteGeneral);
            this.qTabComptabilité.Controls.Add(this.chkRapportsFinanciers);
            this.qTabComptabilité.Controls.Add(this.Comptabilité);
            this.qTabComptabilité.Controls.Add(this.chkRapportsFournisseur);
            this.qTabComptabilité.Controls.Add(this.chkTransfertGLFournisseur);
            this.qTabComptabilité.Controls.Add(this.chkDepotsDirectCheques);
            this.qTabComptabilité.Controls.Add(this.chkGestionInstallations);
            this.qTabComptabilité.Controls.Add(this.chkAutoriserPaiementsFournisseur);
            this.qTabComptabilité.Controls.Add(this.chkPaiementsFournisseur);
            this.qTabComptabilité.Controls.Add(this.chkInscriptionsFournisseur);
            this.qTabComptabilité.Controls.Add(this.chkFicheFournisseur);
            this.qTabComptabilité.Controls.Add(this.chkBalanceDeCaisse);
            this.qTabComptabilité.Controls.Add(this.chkTransfertGLClient);
            this.qTabComptabilité.Controls.Add(this.chkRapportsClient);
            this.qTabComptabilité.Controls.Add(this.ChkEcartsCaisse);
            this.qTabComptabilité.Controls.Add(this.chkPaiementsClient);
            this.qTabComptabilité.Controls.Add(this.chkInscriptionsClient);
            this.qTabComptabilité.Controls.Add(this.label4);
            this.qTabComptabilité.Controls.Add(this.label3);
            this.qTabComptabilité.Enabled = false;
            this.qTabComptabilité.Image = null;
            this.qTabComptabilité.ImageSize = new System.Drawing.Size(16, 16);
            this.qTabComptabilité.Location = new System.Drawing.Point(89, 0);
            this.qTabComptabilité.Name = "qTabComptabilité";
            this.qTabComptabilité.ShowCloseButton = true;
            this.qTabComptabilité.Size = new System.Drawing.Size(1131, 407);
            this.qTabComptabilité.TabIndex = 7;
            this.qTabComptabilité.Text = "Comptabilité";
            this.qTabComptabilité.ThemesEnabled = false;
            // 
            // chkFacturationMultiTransaction
            // 
            this.chkFacturationMultiTransaction.AutoSize = true;
            this.chkFacturationMultiTransaction.Location = new System.Drawing.Point(29, 254);
            this.chkFacturationMultiTransaction.Name = "chkFacturationMultiTransaction";
            this.chkFacturationMultiTransaction.Size = new System.Drawing.Size(181, 19);
            this.chkFacturationMultiTransaction.TabIndex = 240;
            this.chkFacturationMultiTransaction.TabStop = false;
            this.chkFacturationMultiTransaction.Text = "Facturation multi-transaction";
            this.chkFacturationMultiTransaction.UseVisualStyleBackColor = true;
            // 
            // chkRetenueContractuelle
            // 
            this.chkRetenueContractuelle.AutoSize = true;
            this.chkRetenueContractuelle.Location = new System.Drawing.Point(29, 229);
            this.chkRetenueContractuelle.Name = "chkRetenueContractuelle";
            this.chkRetenueContractuelle.Size = new System.Drawing.Size(146, 19);
            this.chkRetenueContractuelle.TabIndex = 239;
            this.chkRetenueContractuelle.TabStop = false;
            this.chkRetenueContractuelle.Text = "Retenue contractuelle";
            this.chkRetenueContractuelle.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(6, 4);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(90, 15);
            this.label25.TabIndex = 238;
            this.label25.Text = "Autorisations";
            // 
            // label27
            // 
            this.label27.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label27.Location = new System.Drawing.Point(9, 19);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(1120, 2);
            this.label27.TabIndex = 237;
            // 
            // chkGestion
            // 
            this.chkGestion.AutoSize = true;
            this.chkGestion.Location = new System.Drawing.Point(641, 208);
            this.chkGestion.Name = "chkGestion";
            this.chkGestion.Size = new System.Drawing.Size(239, 34);
            this.chkGestion.TabIndex = 223;
            this.chkGestion.TabStop = false;
            this.chkGestion.Text = "Rapport de gestion\r\n     - Accès aux transactions du jour web";
            this.chkGestion.UseVisualStyleBackColor = true;
            // 
            // chkStatistique
            // 
            this.chkStatistique.AutoSize = true;
            this.chkStatistique.Location = new System.Drawing.Point(29, 204);
            this.chkStatistique.Name = "chkStatistique";
            this.chkStatistique.Size = new System.Drawing.Size(131, 19);
            this.chkStatistique.TabIndex = 20;
            this.chkStatistique.TabStop = false;
            this.chkStatistique.Text = "Rapport des ventes";
            this.chkStatistique.UseVisualStyleBackColor = true;
            // 
            // chkComptabiliteGeneral
            // 
            this.chkComptabiliteGeneral.AutoSize = true;
            this.chkComptabiliteGeneral.Location = new System.Drawing.Point(641, 79);
            this.chkComptabiliteGeneral.Name = "chkComptabiliteGeneral";
            this.chkComptabiliteGeneral.Size = new System.Drawing.Size(271, 124);
            this.chkComptabiliteGeneral.TabIndex = 18;
            this.chkComptabiliteGeneral.TabStop = false;
            this.chkComptabiliteGeneral.Text = resources.GetString("chkComptabiliteGeneral.Text");
            this.chkComptabiliteGeneral.UseVisualStyleBackColor = true;
            // 
            // chkRapportsFinanciers
            // 
            this.chkRapportsFinanciers.AutoSize = true;
            this.chkRapportsFinanciers.Location = new System.Drawing.Point(641, 54);
            this.chkRapportsFinanciers.Name = "chkRapportsFinanciers";
            this.chkRapportsFinanciers.Size = new System.Drawing.Size(132, 19);
            this.chkRapportsFinanciers.TabIndex = 17;
            this.chkRapportsFinanciers.TabStop = false;
            this.chkRapportsFinanciers.Text = "Rapports financiers";
            this.chkRapportsFinanciers.UseVisualStyleBackColor = true;
            // 
            // Comptabilité
            // 
            this.Comptabilité.AutoSize = true;
            this.Comptabilité.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Comptabilité.Location = new System.Drawing.Point(625, 31);
            this.Comptabilité.Name = "Comptabilité";
            this.Comptabilité.Size = new System.Drawing.Size(88, 15);
            this.Comptabilité.TabIndex = 16;
            this.Comptabilité.Text = "Comptabilité";
            // 
            // chkRapportsFournisseur
            // 
            this.chkRapportsFournisseur.AutoSize = true;
            this.chkRapportsFournisseur.Location = new System.Drawing.Point(308, 204);
            this.chkRapportsFournisseur.Name = "chkRapportsFournisseur";
            this.chkRapportsFournisseur.Size = new System.Drawing.Size(76, 19);
            this.chkRapportsFournisseur.TabIndex = 15;
            this.chkRapportsFournisseur.TabStop = false;
            this.chkRapportsFournisseur.Text = "Rapports";
            this.chkRapportsFournisseur.UseVisualStyleBackColor = true;
            // 
            // chkTransfertGLFournisseur
            // 
            this.chkTransfertGLFournisseur.AutoSize = true;
            this.chkTransfertGLFournisseur.Location = new System.Drawing.Point(308, 229);
            this.chkTransfertGLFournisseur.Name = "chkTransfertGLFournisseur";
            this.chkTransfertGLFournisseur.Size = new System.Drawing.Size(151, 19);
            this.chkTransfertGLFournisseur.TabIndex = 14;
            this.chkTransfertGLFournisseur.TabStop = false;
            this.chkTransfertGLFournisseur.Text = "Transfert au grand livre";
            this.chkTransfertGLFournisseur.UseVisualStyleBackColor = true;
            // 
            // chkDepotsDirectCheques
            // 
            this.chkDepotsDirectCheques.AutoSize = true;
            this.chkDepotsDirectCheques.Location = new System.Drawing.Point(308, 154);
            this.chkDepotsDirectCheques.Name = "chkDepotsDirectCheques";
            this.chkDepotsDirectCheques.Size = new System.Drawing.Size(261, 19);
            this.chkDepotsDirectCheques.TabIndex = 13;
            this.chkDepotsDirectCheques.TabStop = false;
            this.chkDepotsDirectCheques.Text = "Envoie des dépôts directs et chèques en lot";
            this.chkDepotsDirectCheques.UseVisualStyleBackColor = true;
            // 
            // chkGestionInstallations
            // 
            this.chkGestionInstallations.AutoSize = true;
            this.chkGestionInstallations.Location = new System.Drawing.Point(308, 179);
            this.chkGestionInstallations.Name = "chkGestionInstallations";
            this.chkGestionInstallations.Size = new System.Drawing.Size(159, 19);
            this.chkGestionInstallations.TabIndex = 12;
            this.chkGestionInstallations.TabStop = false;
            this.chkGestionInstallations.Text = "Gestion des installations";
            this.chkGestionInstallations.UseVisualStyleBackColor = true;
            // 
            // chkAutoriserPaiementsFournisseur
            // 
            this.chkAutoriserPaiementsFournisseur.AutoSize = true;
            this.chkAutoriserPaiementsFournisseur.Location = new System.Drawing.Point(308, 129);
            this.chkAutoriserPaiementsFournisseur.Name = "chkAutoriserPaiementsFournisseur";
            this.chkAutoriserPaiementsFournisseur.Size = new System.Drawing.Size(211, 19);
            this.chkAutoriserPaiementsFournisseur.TabIndex = 11;
            this.chkAutoriserPaiementsFournisseur.TabStop = false;
            this.chkAutoriserPaiementsFournisseur.Text = "Autoriser les paiements en attente";
            this.chkAutoriserPaiementsFournisseur.UseVisualStyleBackColor = true;
            // 
            // chkPaiementsFournisseur
            // 
            this.chkPaiementsFournisseur.AutoSize = true;
            this.chkPaiementsFournisseur.Location = new System.Drawing.Point(308, 104);
            this.chkPaiementsFournisseur.Name = "chkPaiementsFournisseur";
            this.chkPaiementsFournisseur.Size = new System.Drawing.Size(85, 19);
            this.chkPaiementsFournisseur.TabIndex = 10;
            this.chkPaiementsFournisseur.TabStop = false;
            this.chkPaiementsFournisseur.Text = "Paiements";
            this.chkPaiementsFournisseur.UseVisualStyleBackColor = true;
            // 
            // chkInscriptionsFournisseur
            // 
            this.chkInscriptionsFournisseur.AutoSize = true;
            this.chkInscriptionsFournisseur.Location = new System.Drawing.Point(308, 79);
            this.chkInscriptionsFournisseur.Name = "chkInscriptionsFournisseur";
            this.chkInscriptionsFournisseur.Size = new System.Drawing.Size(193, 19);
            this.chkInscriptionsFournisseur.TabIndex = 9;
            this.chkInscriptionsFournisseur.TabStop = false;
            this.chkInscriptionsFournisseur.Text = "Factures, crédits et inscriptions";
            this.chkInscriptionsFournisseur.UseVisualStyleBackColor = true;
            // 
            // chkFicheFournisseur
            // 
            this.chkFicheFournisseur.AutoSize = true;
            this.chkFicheFournisseur.Location = new System.Drawing.Point(308, 54);
            this.chkFicheFournisseur.Name = "chkFicheFournisseur";
            this.chkFicheFournisseur.Size = new System.Drawing.Size(176, 19);
            this.chkFicheFournisseur.TabIndex = 8;
            this.chkFicheFournisseur.TabStop = false;
            this.chkFicheFournisseur.Text = "Fiche fournisseur / employé";
            this.chkFicheFournisseur.UseVisualStyleBackColor = true;
            // 
            // chkBalanceDeCaisse
            // 
            this.chkBalanceDeCaisse.AutoSize = true;
            this.chkBalanceDeCaisse.Location = new System.Drawing.Point(29, 154);
            this.chkBalanceDeCaisse.Name = "chkBalanceDeCaisse";
            this.chkBalanceDeCaisse.Size = new System.Drawing.Size(126, 19);
            this.chkBalanceDeCaisse.TabIndex = 7;
            this.chkBalanceDeCaisse.TabStop = false;
            this.chkBalanceDeCaisse.Text = "Balance de caisse";
            this.chkBalanceDeCaisse.UseVisualStyleBackColor = true;
            // 
            // chkTransfertGLClient
            // 
            this.chkTransfertGLClient.AutoSize = true;
            this.chkTransfertGLClient.Location = new System.Drawing.Point(29, 179);
            this.chkTransfertGLClient.Name = "chkTransfertGLClient";
            this.chkTransfertGLClient.Size = new System.Drawing.Size(151, 19);
            this.chkTransfertGLClient.TabIndex = 6;
            this.chkTransfertGLClient.TabStop = false;
            this.chkTransfertGLClient.Text = "Transfert au grand livre";
            this.chkTransfertGLClient.UseVisualStyleBackColor = true;
            // 
            // chkRapportsClient
            // 
            this.chkRapportsClient.AutoSize = true;
            this.chkRapportsClient.Location = new System.Drawing.Point(29, 129);
            this.chkRapportsClient.Name = "chkRapportsClient";
            this.chkRapportsClient.Size = new System.Drawing.Size(76, 19);
            this.chkRapportsClient.TabIndex = 5;
            this.chkRapportsClient.TabStop = false;
            this.chkRapportsClient.Text = "Rapports";
            this.chkRapportsClient.UseVisualStyleBackColor = true;
            // 
            // ChkEcartsCaisse
            // 
            this.ChkEcartsCaisse.AutoSize = true;
            this.ChkEcartsCaisse.Location = new System.Drawing.Point(29, 104);
            this.ChkEcartsCaisse.Name = "ChkEcartsCaisse";
            this.ChkEcartsCaisse.Size = new System.Drawing.Size(109, 19);
            this.ChkEcartsCaisse.TabIndex = 4;
            this.ChkEcartsCaisse.TabStop = false;
            this.ChkEcartsCaisse.Text = "Écart de caisse";
            this.ChkEcartsCaisse.UseVisualStyleBackColor = true;
            // 
            // chkPaiementsClient
            // 
            this.chkPaiementsClient.AutoSize = true;
            this.chkPaiementsClient.Location = new System.Drawing.Point(29, 79);
            this.chkPaiementsClient.Name = "chkPaiementsClient";
            this.chkPaiementsClient.Size = new System.Drawing.Size(85, 19);
            this.chkPaiementsClient.TabIndex = 3;
            this.chkPaiementsClient.TabStop = false;
            this.chkPaiementsClient.Text = "Paiements";
            this.chkPaiementsClient.UseVisualStyleBackColor = true;
            // 
            // chkInscriptionsClient
            // 
            this.chkInscriptionsClient.AutoSize = true;
            this.chkInscriptionsClient.Location = new System.Drawing.Point(29, 54);
            this.chkInscriptionsClient.Name = "chkInscriptionsClient";
            this.chkInscriptionsClient.Size = new System.Drawing.Size(88, 19);
            this.chkInscriptionsClient.TabIndex = 2;
            this.chkInscriptionsClient.TabStop = false;
            this.chkInscriptionsClient.Text = "Inscriptions";
            this.chkInscriptionsClient.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(290, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 15);
            this.label4.TabIndex = 1;
            this.label4.Text = "Fournisseur";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(13, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 15);
            this.label3.TabIndex = 0;
            this.label3.Text = "Client";
            // 
            // qtabParametres
            // 
            this.qtabParametres.Controls.Add(this.chkPosteFabrication);
            this.qtabParametres.Controls.Add(this.chkParametresEmployes);
            this.qtabParametres.Controls.Add(this.label28);
            this.qtabParametres.Controls.Add(this.label29);
            this.qtabParametres.Controls.Add(this.chkImportationProduit);
            this.qtabParametres.Controls.Add(this.chkImporterDeAcombaX);
            this.qtabParametres.Controls.Add(this.chkLocalisation);
            this.qtabParametres.Controls.Add(this.chkGestionEtiquette);
            this.qtabParametres.Controls.Add(this.chkFournS);
            this.qtabParametres.Controls.Add(this.chkFournisseur);
            this.qtabParametres.Controls.Add(this.chkParametresTablesDeDonnees);
            this.qtabParametres.Controls.Add(this.chkParametreRabaisClients);
            this.qtabParametres.Controls.Add(this.chkParametreCoutDeTransport);
            this.qtabParametres.Controls.Add(this.chkParametresCategoriesProduits);
            this.qtabParametres.Controls.Add(this.chkParametresUsagers);
            this.qtabParametres.Controls.Add(this.chkParametresSysteme);
            this.qtabParametres.Enabled = false;
            this.qtabParametres.Image = null;
            this.qtabParametres.ImageSize = new System.Drawing.Size(16, 16);
            this.qtabParametres.Location = new System.Drawing.Point(89, 0);
            this.qtabParametres.Name = "qtabParametres";
            this.qtabParametres.ShowCloseButton = true;
            this.qtabParametres.Size = new System.Drawing.Size(1131, 407);
            this.qtabParametres.TabIndex = 3;
            this.qtabParametres.Text = "Paramètres";
            this.qtabParametres.ThemesEnabled = false;
            // 
            // chkPosteFabrication
            // 
            this.chkPosteFabrication.AutoSize = true;
            this.chkPosteFabrication.Location = new System.Drawing.Point(16, 172);
            this.chkPosteFabrication.Name = "chkPosteFabrication";
            this.chkPosteFabrication.Size = new System.Drawing.Size(140, 19);
            this.chkPosteFabrication.TabIndex = 240;
            this.chkPosteFabrication.TabStop = false;
            this.chkPosteFabrication.Text = "Postes de fabrication";
            this.chkPosteFabrication.UseVisualStyleBackColor = true;
            // 
            // chkParametresEmployes
            // 
            this.chkParametresEmployes.AutoSize = true;
            this.chkParametresEmployes.Location = new System.Drawing.Point(16, 86);
            this.chkParametresEmployes.Name = "chkParametresEmployes";
            this.chkParametresEmployes.Size = new System.Drawing.Size(80, 19);
            this.chkParametresEmployes.TabIndex = 239;
            this.chkParametresEmployes.TabStop = false;
            this.chkParametresEmployes.Text = "Employés";
            this.chkParametresEmployes.UseVisualStyleBackColor = true;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(6, 4);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(90, 15);
            this.label28.TabIndex = 238;
            this.label28.Text = "Autorisations";
            // 
            // label29
            // 
            this.label29.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label29.Location = new System.Drawing.Point(9, 19);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(1120, 2);
            this.label29.TabIndex = 237;
            // 
            // chkImportationProduit
            // 
            this.chkImportationProduit.AutoSize = true;
            this.chkImportationProduit.Location = new System.Drawing.Point(291, 144);
            this.chkImportationProduit.Name = "chkImportationProduit";
            this.chkImportationProduit.Size = new System.Drawing.Size(146, 19);
            this.chkImportationProduit.TabIndex = 14;
            this.chkImportationProduit.TabStop = false;
            this.chkImportationProduit.Text = "Importation de produit";
            this.chkImportationProduit.UseVisualStyleBackColor = true;
            // 
            // chkImporterDeAcombaX
            // 
            this.chkImporterDeAcombaX.AutoSize = true;
            this.chkImporterDeAcombaX.Location = new System.Drawing.Point(291, 222);
            this.chkImporterDeAcombaX.Name = "chkImporterDeAcombaX";
            this.chkImporterDeAcombaX.Size = new System.Drawing.Size(145, 19);
            this.chkImporterDeAcombaX.TabIndex = 13;
            this.chkImporterDeAcombaX.TabStop = false;
            this.chkImporterDeAcombaX.Text = Strings.en_CA.ParametreUsagers.ImporterAcombax;
            this.chkImporterDeAcombaX.UseVisualStyleBackColor = true;
            // 
            // chkLocalisation
            // 
            this.chkLocalisation.AutoSize = true;
            this.chkLocalisation.Location = new System.Drawing.Point(291, 115);
            this.chkLocalisation.Name = "chkLocalisation";
            this.chkLocalisation.Size = new System.Drawing.Size(162, 19);
            this.chkLocalisation.TabIndex = 12;
            this.chkLocalisation.TabStop = false;
            this.chkLocalisation.Text = Strings.en_CA.ParametreUsagers.GestionLoc;
            this.chkLocalisation.UseVisualStyleBackColor = true;
            // 
            // chkGestionEtiquette
            // 
            this.chkGestionEtiquette.AutoSize = true;
            this.chkGestionEtiquette.Location = new System.Drawing.Point(291, 86);
            this.chkGestionEtiquette.Name = "chkGestionEtiquette";
            this.chkGestionEtiquette.Size = new System.Drawing.Size(138, 19);
            this.chkGestionEtiquette.TabIndex = 11;
            this.chkGestionEtiquette.TabStop = false;
            this.chkGestionEtiquette.Text = Strings.en_CA.ParametreUsagers.CreationEtiquette;
            this.chkGestionEtiquette.UseVisualStyleBackColor = true;
            // 
            // chkFournS
            // 
            this.chkFournS.AutoSize = true;
            this.chkFournS.Location = new System.Drawing.Point(16, 251);
            this.chkFournS.Name = "chkFournS";
            this.chkFournS.Size = new System.Drawing.Size(155, 19);
            this.chkFournS.TabIndex = 10;
            this.chkFournS.TabStop = false;
            this.chkFournS.Text = Strings.en_CA.ParametreUsagers.FS;
            this.chkFournS.UseVisualStyleBackColor = true;
            this.chkFournS.Visible = false;
            // 
            // chkFournisseur
            // 
            this.chkFournisseur.AutoSize = true;
            this.chkFournisseur.Location = new System.Drawing.Point(16, 222);
            this.chkFournisseur.Name = "chkFournisseur";
            this.chkFournisseur.Size = new System.Drawing.Size(97, 19);
            this.chkFournisseur.TabIndex = 9;
            this.chkFournisseur.TabStop = false;
            this.chkFournisseur.Text = Strings.en_CA.ParametreUsagers.Fournisseurs;
            this.chkFournisseur.UseVisualStyleBackColor = true;
            this.chkFournisseur.Visible = false;
            // 
            // chkParametresTablesDeDonnees
            // 
            this.chkParametresTablesDeDonnees.AutoSize = true;
            this.chkParametresTablesDeDonnees.Location = new System.Drawing.Point(291, 29);
            this.chkParametresTablesDeDonnees.Name = "chkParametresTablesDeDonnees";
            this.chkParametresTablesDeDonnees.Size = new System.Drawing.Size(125, 19);
            this.chkParametresTablesDeDonnees.TabIndex = 5;
            this.chkParametresTablesDeDonnees.TabStop = false;
            this.chkParametresTablesDeDonnees.Text = Strings.en_CA.ParametreUsagers.TableDonnees;
            this.chkParametresTablesDeDonnees.UseVisualStyleBackColor = true;
            // 
            // chkParametreRabaisClients
            // 
            this.chkParametreRabaisClients.AutoSize = true;
            this.chkParametreRabaisClients.Location = new System.Drawing.Point(291, 58);
            this.chkParametreRabaisClients.Name = "chkParametreRabaisClients";
            this.chkParametreRabaisClients.Size = new System.Drawing.Size(140, 19);
            this.chkParametreRabaisClients.TabIndex = 4;
            this.chkParametreRabaisClients.TabStop = false;
            this.chkParametreRabaisClients.Text = "Entente de prix client";
            this.chkParametreRabaisClients.UseVisualStyleBackColor = true;
            // 
            // chkParametreCoutDeTransport
            // 
            this.chkParametreCoutDeTransport.AutoSize = true;
            this.chkParametreCoutDeTransport.Location = new System.Drawing.Point(16, 144);
            this.chkParametreCoutDeTransport.Name = "chkParametreCoutDeTransport";
            this.chkParametreCoutDeTransport.Size = new System.Drawing.Size(144, 19);
            this.chkParametreCoutDeTransport.TabIndex = 3;
            this.chkParametreCoutDeTransport.TabStop = false;
            this.chkParametreCoutDeTransport.Text = Strings.en_CA.ParametreUsagers.ProvTransport;
            this.chkParametreCoutDeTransport.UseVisualStyleBackColor = true;
            // 
            // chkParametresCategoriesProduits
            // 
            this.chkParametresCategoriesProduits.AutoSize = true;
            this.chkParametresCategoriesProduits.Location = new System.Drawing.Point(16, 115);
            this.chkParametresCategoriesProduits.Name = "chkParametresCategoriesProduits";
            this.chkParametresCategoriesProduits.Size = new System.Drawing.Size(149, 19);
            this.chkParametresCategoriesProduits.TabIndex = 2;
            this.chkParametresCategoriesProduits.TabStop = false;
            this.chkParametresCategoriesProduits.Text = Strings.en_CA.ParametreUsagers.CatProd;
            this.chkParametresCategoriesProduits.UseVisualStyleBackColor = true;
            // 
            // chkParametresUsagers
            // 
            this.chkParametresUsagers.AutoSize = true;
            this.chkParametresUsagers.Location = new System.Drawing.Point(16, 58);
            this.chkParametresUsagers.Name = "chkParametresUsagers";
            this.chkParametresUsagers.Size = new System.Drawing.Size(72, 19);
            this.chkParametresUsagers.TabIndex = 1;
            this.chkParametresUsagers.TabStop = false;
            this.chkParametresUsagers.Text = Strings.en_CA.ParametreUsagers.Usagers;
            this.chkParametresUsagers.UseVisualStyleBackColor = true;
            // 
            // chkParametresSysteme
            // 
            this.chkParametresSysteme.AutoSize = true;
            this.chkParametresSysteme.Location = new System.Drawing.Point(16, 29);
            this.chkParametresSysteme.Name = "chkParametresSysteme";
            this.chkParametresSysteme.Size = new System.Drawing.Size(73, 19);
            this.chkParametresSysteme.TabIndex = 0;
            this.chkParametresSysteme.TabStop = false;
            this.chkParametresSysteme.Text = Strings.en_CA.ParametreUsagers.Systeme;
            this.chkParametresSysteme.UseVisualStyleBackColor = true;
            // 
            // qtabOutils
            // 
            this.qtabOutils.Controls.Add(this.chkEnlever);
            this.qtabOutils.Controls.Add(this.chkAjouter);
            this.qtabOutils.Enabled = false;
            this.qtabOutils.Image = null;
            this.qtabOutils.ImageSize = new System.Drawing.Size(16, 16);
            this.qtabOutils.Location = new System.Drawing.Point(89, 0);
            this.qtabOutils.Name = "qtabOutils";
            this.qtabOutils.ShowCloseButton = true;
            this.qtabOutils.Size = new System.Drawing.Size(1131, 407);
            this.qtabOutils.TabIndex = 6;
            this.qtabOutils.TabVisible = false;
            this.qtabOutils.Text = "Outils";
            this.qtabOutils.ThemesEnabled = false;
            // 
            // chkEnlever
            // 
            this.chkEnlever.Location = new System.Drawing.Point(3, 46);
            this.chkEnlever.Name = "chkEnlever";
            this.chkEnlever.Size = new System.Drawing.Size(246, 22);
            this.chkEnlever.TabIndex = 11;
            this.chkEnlever.TabStop = false;
            this.chkEnlever.Text = Strings.en_CA.ParametreUsagers.Enlever;
            this.chkEnlever.UseVisualStyleBackColor = true;
            // 
            // chkAjouter
            // 
            this.chkAjouter.Location = new System.Drawing.Point(3, 17);
            this.chkAjouter.Name = "chkAjouter";
            this.chkAjouter.Size = new System.Drawing.Size(246, 22);
            this.chkAjouter.TabIndex = 10;
            this.chkAjouter.TabStop = false;
            this.chkAjouter.Text = Strings.en_CA.ParametreUsagers.Ajouter;
            this.chkAjouter.UseVisualStyleBackColor = true;
            // 
            // tabCrm
            // 
            this.tabCrm.Controls.Add(this.chkPeutModifierSuivisClient);
            this.tabCrm.Controls.Add(this.label30);
            this.tabCrm.Controls.Add(this.label31);
            this.tabCrm.Controls.Add(this.btnRechercheUsagers);
            this.tabCrm.Controls.Add(this.labNomUsagerActivite);
            this.tabCrm.Controls.Add(this.label12);
            this.tabCrm.Controls.Add(this.txtUsagerResponsable);
            this.tabCrm.Controls.Add(this.chkTableauBord);
            this.tabCrm.Image = null;
            this.tabCrm.ImageSize = new System.Drawing.Size(16, 16);
            this.tabCrm.Location = new System.Drawing.Point(89, 0);
            this.tabCrm.Name = "tabCrm";
            this.tabCrm.ShowCloseButton = true;
            this.tabCrm.Size = new System.Drawing.Size(1131, 407);
            this.tabCrm.TabIndex = 10;
            this.tabCrm.Text = "CRM";
            this.tabCrm.ThemesEnabled = false;
            // 
            // chkPeutModifierSuivisClient
            // 
            this.chkPeutModifierSuivisClient.AutoSize = true;
            this.chkPeutModifierSuivisClient.Location = new System.Drawing.Point(16, 61);
            this.chkPeutModifierSuivisClient.Name = "chkPeutModifierSuivisClient";
            this.chkPeutModifierSuivisClient.Size = new System.Drawing.Size(212, 19);
            this.chkPeutModifierSuivisClient.TabIndex = 240;
            this.chkPeutModifierSuivisClient.Text = "Autorisé à modifier les suivis client";
            this.chkPeutModifierSuivisClient.UseVisualStyleBackColor = true;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.Location = new System.Drawing.Point(6, 4);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(90, 15);
            this.label30.TabIndex = 238;
            this.label30.Text = "Autorisations";
            // 
            // label31
            // 
            this.label31.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label31.Location = new System.Drawing.Point(9, 19);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(1120, 2);
            this.label31.TabIndex = 237;
            // 
            // btnRechercheUsagers
            // 
            this.btnRechercheUsagers.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercheUsagers.FlatAppearance.BorderSize = 0;
            this.btnRechercheUsagers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercheUsagers.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercheUsagers.Image")));
            this.btnRechercheUsagers.Location = new System.Drawing.Point(292, 96);
            this.btnRechercheUsagers.Name = "btnRechercheUsagers";
            this.btnRechercheUsagers.Size = new System.Drawing.Size(23, 23);
            this.btnRechercheUsagers.TabIndex = 232;
            this.btnRechercheUsagers.TabStop = false;
            this.btnRechercheUsagers.UseVisualStyleBackColor = true;
            this.btnRechercheUsagers.Click += new System.EventHandler(this.btnRechercheUsagers_Click);
            // 
            // labNomUsagerActivite
            // 
            this.labNomUsagerActivite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labNomUsagerActivite.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labNomUsagerActivite.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labNomUsagerActivite.Location = new System.Drawing.Point(327, 97);
            this.labNomUsagerActivite.Name = "labNomUsagerActivite";
            this.labNomUsagerActivite.Size = new System.Drawing.Size(282, 21);
            this.labNomUsagerActivite.TabIndex = 4;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(13, 93);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(155, 52);
            this.label12.TabIndex = 2;
            this.label12.Text = "Responsable des suivis non traités (recevra les notifications)";
            // 
            // txtUsagerResponsable
            // 
            this.txtUsagerResponsable.Location = new System.Drawing.Point(174, 97);
            this.txtUsagerResponsable.Name = "txtUsagerResponsable";
            this.txtUsagerResponsable.Size = new System.Drawing.Size(112, 21);
            this.txtUsagerResponsable.TabIndex = 1;
            this.txtUsagerResponsable.TextChanged += new System.EventHandler(this.txtUsagerResponsable_TextChanged);
            this.txtUsagerResponsable.Validating += new System.ComponentModel.CancelEventHandler(this.txtUsagerResponsable_Validating);
            // 
            // chkTableauBord
            // 
            this.chkTableauBord.AutoSize = true;
            this.chkTableauBord.Location = new System.Drawing.Point(16, 31);
            this.chkTableauBord.Name = "chkTableauBord";
            this.chkTableauBord.Size = new System.Drawing.Size(116, 19);
            this.chkTableauBord.TabIndex = 0;
            this.chkTableauBord.Text = "Tableau de bord";
            this.chkTableauBord.UseVisualStyleBackColor = true;
            // 
            // tabVisibilite
            // 
            this.tabVisibilite.Controls.Add(this.label32);
            this.tabVisibilite.Controls.Add(this.label33);
            this.tabVisibilite.Controls.Add(this.groupBox6);
            this.tabVisibilite.Image = null;
            this.tabVisibilite.ImageSize = new System.Drawing.Size(16, 16);
            this.tabVisibilite.Location = new System.Drawing.Point(89, 0);
            this.tabVisibilite.Name = "tabVisibilite";
            this.tabVisibilite.ShowCloseButton = true;
            this.tabVisibilite.Size = new System.Drawing.Size(1131, 407);
            this.tabVisibilite.TabIndex = 11;
            this.tabVisibilite.TabVisible = false;
            this.tabVisibilite.Text = "Visibilité";
            this.tabVisibilite.ThemesEnabled = false;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(6, 4);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(62, 15);
            this.label32.TabIndex = 238;
            this.label32.Text = "Visibilité";
            // 
            // label33
            // 
            this.label33.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label33.Location = new System.Drawing.Point(9, 19);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(1120, 2);
            this.label33.TabIndex = 237;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rdxTous);
            this.groupBox6.Controls.Add(this.btnInfoSiegeSocial);
            this.groupBox6.Controls.Add(this.btnInfoRegroupement);
            this.groupBox6.Controls.Add(this.rdxRegroupement);
            this.groupBox6.Controls.Add(this.rdxSiegeSocial);
            this.groupBox6.Location = new System.Drawing.Point(9, 22);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(167, 95);
            this.groupBox6.TabIndex = 236;
            this.groupBox6.TabStop = false;
            // 
            // rdxTous
            // 
            this.rdxTous.AutoSize = true;
            this.rdxTous.Location = new System.Drawing.Point(8, 61);
            this.rdxTous.Name = "rdxTous";
            this.rdxTous.Size = new System.Drawing.Size(52, 19);
            this.rdxTous.TabIndex = 292;
            this.rdxTous.Text = "Tous";
            this.rdxTous.UseVisualStyleBackColor = true;
            // 
            // btnInfoSiegeSocial
            // 
            this.btnInfoSiegeSocial.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfoSiegeSocial.FlatAppearance.BorderSize = 0;
            this.btnInfoSiegeSocial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoSiegeSocial.Image = ((System.Drawing.Image)(resources.GetObject("btnInfoSiegeSocial.Image")));
            this.btnInfoSiegeSocial.Location = new System.Drawing.Point(124, 36);
            this.btnInfoSiegeSocial.Name = "btnInfoSiegeSocial";
            this.btnInfoSiegeSocial.Size = new System.Drawing.Size(21, 21);
            this.btnInfoSiegeSocial.TabIndex = 291;
            this.btnInfoSiegeSocial.TabStop = false;
            this.btnInfoSiegeSocial.UseVisualStyleBackColor = true;
            this.btnInfoSiegeSocial.Click += new System.EventHandler(this.btnInfoSiegeSocial_Click);
            // 
            // btnInfoRegroupement
            // 
            this.btnInfoRegroupement.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfoRegroupement.FlatAppearance.BorderSize = 0;
            this.btnInfoRegroupement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoRegroupement.Image = ((System.Drawing.Image)(resources.GetObject("btnInfoRegroupement.Image")));
            this.btnInfoRegroupement.Location = new System.Drawing.Point(124, 11);
            this.btnInfoRegroupement.Name = "btnInfoRegroupement";
            this.btnInfoRegroupement.Size = new System.Drawing.Size(21, 21);
            this.btnInfoRegroupement.TabIndex = 290;
            this.btnInfoRegroupement.TabStop = false;
            this.btnInfoRegroupement.UseVisualStyleBackColor = true;
            this.btnInfoRegroupement.Click += new System.EventHandler(this.btnInfoRegroupement_Click);
            // 
            // rdxRegroupement
            // 
            this.rdxRegroupement.AutoSize = true;
            this.rdxRegroupement.Checked = true;
            this.rdxRegroupement.Location = new System.Drawing.Point(8, 11);
            this.rdxRegroupement.Name = "rdxRegroupement";
            this.rdxRegroupement.Size = new System.Drawing.Size(108, 19);
            this.rdxRegroupement.TabIndex = 1;
            this.rdxRegroupement.TabStop = true;
            this.rdxRegroupement.Text = "Regroupement";
            this.rdxRegroupement.UseVisualStyleBackColor = true;
            // 
            // rdxSiegeSocial
            // 
            this.rdxSiegeSocial.AutoSize = true;
            this.rdxSiegeSocial.Location = new System.Drawing.Point(8, 36);
            this.rdxSiegeSocial.Name = "rdxSiegeSocial";
            this.rdxSiegeSocial.Size = new System.Drawing.Size(92, 19);
            this.rdxSiegeSocial.TabIndex = 0;
            this.rdxSiegeSocial.Text = "Siège social";
            this.rdxSiegeSocial.UseVisualStyleBackColor = true;
            // 
            // tabCommande
            // 
            this.tabCommande.Controls.Add(this.label34);
            this.tabCommande.Controls.Add(this.lstCategories);
            this.tabCommande.Controls.Add(this.label16);
            this.tabCommande.Controls.Add(this.label15);
            this.tabCommande.Controls.Add(this.label14);
            this.tabCommande.Image = null;
            this.tabCommande.ImageSize = new System.Drawing.Size(16, 16);
            this.tabCommande.Location = new System.Drawing.Point(89, 0);
            this.tabCommande.Name = "tabCommande";
            this.tabCommande.ShowCloseButton = true;
            this.tabCommande.Size = new System.Drawing.Size(1131, 407);
            this.tabCommande.TabIndex = 12;
            this.tabCommande.TabVisible = false;
            this.tabCommande.Text = "Commande";
            this.tabCommande.ThemesEnabled = false;
            // 
            // label34
            // 
            this.label34.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label34.Location = new System.Drawing.Point(10, 19);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(1120, 2);
            this.label34.TabIndex = 238;
            // 
            // lstCategories
            // 
            this.lstCategories.CheckOnClick = true;
            this.lstCategories.FormattingEnabled = true;
            this.lstCategories.Location = new System.Drawing.Point(17, 71);
            this.lstCategories.Name = "lstCategories";
            this.lstCategories.Size = new System.Drawing.Size(520, 324);
            this.lstCategories.TabIndex = 3;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(14, 45);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(388, 13);
            this.label16.TabIndex = 2;
            this.label16.Text = "* Ne pas selectionner de catégories de produit si l\'usager n\'a aucunes restrictio" +
    "ns";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(15, 27);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(374, 15);
            this.label15.TabIndex = 1;
            this.label15.Text = "Quelles catégories de produit cet usager a le droit de commander ?";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(6, 4);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(287, 15);
            this.label14.TabIndex = 0;
            this.label14.Text = "Tableau de bord des produits à commander";
            // 
            // qtabRapports
            // 
            this.qtabRapports.Enabled = false;
            this.qtabRapports.Image = null;
            this.qtabRapports.ImageSize = new System.Drawing.Size(16, 16);
            this.qtabRapports.Location = new System.Drawing.Point(89, 0);
            this.qtabRapports.Name = "qtabRapports";
            this.qtabRapports.ShowCloseButton = true;
            this.qtabRapports.Size = new System.Drawing.Size(1131, 407);
            this.qtabRapports.TabIndex = 5;
            this.qtabRapports.TabVisible = false;
            this.qtabRapports.Text = "Rapports";
            this.qtabRapports.ThemesEnabled = false;
            // 
            // qtabVendeur
            // 
            this.qtabVendeur.Controls.Add(this.txtTauxCommissions);
            this.qtabVendeur.Controls.Add(this.label8);
            this.qtabVendeur.Controls.Add(this.dgvExceptionCat);
            this.qtabVendeur.Controls.Add(this.lblExceptionCategorie);
            this.qtabVendeur.Controls.Add(this.cmdAjouterException);
            this.qtabVendeur.Controls.Add(this.groupBox5);
            this.qtabVendeur.Controls.Add(this.lblTauxCommission);
            this.qtabVendeur.Controls.Add(this.lblPC);
            this.qtabVendeur.Image = null;
            this.qtabVendeur.ImageSize = new System.Drawing.Size(16, 16);
            this.qtabVendeur.Location = new System.Drawing.Point(0, 23);
            this.qtabVendeur.Name = "qtabVendeur";
            this.qtabVendeur.ShowCloseButton = true;
            this.qtabVendeur.Size = new System.Drawing.Size(1226, 459);
            this.qtabVendeur.TabIndex = 2;
            this.qtabVendeur.Text = "Vendeur";
            this.qtabVendeur.ThemesEnabled = false;
            // 
            // txtTauxCommissions
            // 
            this.txtTauxCommissions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtTauxCommissions.Location = new System.Drawing.Point(140, 22);
            this.txtTauxCommissions.MaxLength = 255;
            this.txtTauxCommissions.Name = "txtTauxCommissions";
            this.txtTauxCommissions.Size = new System.Drawing.Size(56, 20);
            this.txtTauxCommissions.TabIndex = 8;
            this.txtTauxCommissions.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTauxCommissions.Validating += new System.ComponentModel.CancelEventHandler(this.txtTauxCommissions_Validating);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(17, 58);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(118, 15);
            this.label8.TabIndex = 219;
            this.label8.Text = "Commission calculé";
            // 
            // dgvExceptionCat
            // 
            this.dgvExceptionCat.AllowUserToAddRows = false;
            this.dgvExceptionCat.AllowUserToDeleteRows = false;
            this.dgvExceptionCat.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvExceptionCat.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvExceptionCat.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvExceptionCat.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvExceptionCat.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvExceptionCat.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvExceptionCat.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvExceptionCat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExceptionCat.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCat,
            this.ColTauxException,
            this.ColDelete});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvExceptionCat.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvExceptionCat.EnableHeadersVisualStyles = false;
            this.dgvExceptionCat.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvExceptionCat.Location = new System.Drawing.Point(255, 41);
            this.dgvExceptionCat.MultiSelect = false;
            this.dgvExceptionCat.Name = "dgvExceptionCat";
            this.dgvExceptionCat.RowHeadersVisible = false;
        }
    }
}
#pragma warning restore 1591
