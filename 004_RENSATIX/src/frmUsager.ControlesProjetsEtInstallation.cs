/*
 * Sets position, text and change handlers for the permission controls on several tabs of the user
 * form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmUsager : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUsager));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            #region TABS
            // 
            // qTabPage1
            // 
            this.qTabPage1.Controls.Add(this.chkFicheClient);
            this.qTabPage1.Controls.Add(this.chkClientAppelDeService);
            this.qTabPage1.Controls.Add(this.chkClientEchantillons);
            this.qTabPage1.Controls.Add(this.chkClientListeDesTransactions);
            this.qTabPage1.Controls.Add(this.chkSeulementSesTransactions);
            this.qTabPage1.Controls.Add(this.chkSoldeClient);
            this.qTabPage1.Controls.Add(this.chkListePrix);
            this.qTabPage1.Controls.Add(this.chkClientProvTrans);
            this.qTabPage1.Controls.Add(this.chkGestionProjet);
            this.qTabPage1.Controls.Add(this.chkHistorique);
            this.qTabPage1.Enabled = false;
            this.qTabPage1.Image = null;
            this.qTabPage1.ImageSize = new System.Drawing.Size(16, 16);
            this.qTabPage1.Location = new System.Drawing.Point(89, 0);
            this.qTabPage1.Name = "qTabPage1";
            this.qTabPage1.ShowCloseButton = true;
            this.qTabPage1.Size = new System.Drawing.Size(1131, 407);
            this.qTabPage1.TabIndex = 9;
            this.qTabPage1.Text = "Ventes (suite)";
            this.qTabPage1.ThemesEnabled = false;
            // chkModifierBonventeImporteLogicielEstimation
            // 
            this.chkModifierBonventeImporteLogicielEstimation.Location = new System.Drawing.Point(16, 114);
            this.chkModifierBonventeImporteLogicielEstimation.Name = "chkModifierBonventeImporteLogicielEstimation";
            this.chkModifierBonventeImporteLogicielEstimation.Size = new System.Drawing.Size(536, 39);
            this.chkModifierBonventeImporteLogicielEstimation.TabIndex = 236;
            this.chkModifierBonventeImporteLogicielEstimation.TabStop = false;
            this.chkModifierBonventeImporteLogicielEstimation.Text = "Autorisé à apporter des modifications dans un bon de vente importé à partir de v" +
    "otre logiciel d\'estimation. Peut également faire des achats au delà du coût budg" +
    "été dans la transaction.";
            this.chkModifierBonventeImporteLogicielEstimation.UseVisualStyleBackColor = true;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.Location = new System.Drawing.Point(13, 156);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(167, 15);
            this.label35.TabIndex = 235;
            this.label35.Text = "Donne accès à la fenêtre";
            // 
            // chkPaiementComptoir
            // 
            this.chkPaiementComptoir.AutoSize = true;
            this.chkPaiementComptoir.Location = new System.Drawing.Point(16, 322);
            this.chkPaiementComptoir.Name = "chkPaiementComptoir";
            this.chkPaiementComptoir.Size = new System.Drawing.Size(79, 19);
            this.chkPaiementComptoir.TabIndex = 234;
            this.chkPaiementComptoir.TabStop = false;
            this.chkPaiementComptoir.Text = "Paiement";
            this.chkPaiementComptoir.UseVisualStyleBackColor = true;
            this.chkPaiementComptoir.Visible = false;
            // 
            // chkCreationModifListePrix
            // 
            this.chkCreationModifListePrix.AutoSize = true;
            this.chkCreationModifListePrix.Location = new System.Drawing.Point(291, 201);
            this.chkCreationModifListePrix.Name = "chkCreationModifListePrix";
            this.chkCreationModifListePrix.Size = new System.Drawing.Size(234, 19);
            this.chkCreationModifListePrix.TabIndex = 233;
            this.chkCreationModifListePrix.Text = "Ajouter / modification des listes de prix";
            this.chkCreationModifListePrix.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(6, 4);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(90, 15);
            this.label19.TabIndex = 232;
            this.label19.Text = "Autorisations";
            // 
            // label20
            // 
            this.label20.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label20.Location = new System.Drawing.Point(9, 19);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(1120, 2);
            this.label20.TabIndex = 231;
            // 
            // chkModifierCoutSoum
            // 
            this.chkModifierCoutSoum.Location = new System.Drawing.Point(16, 77);
            this.chkModifierCoutSoum.Name = "chkModifierCoutSoum";
            this.chkModifierCoutSoum.Size = new System.Drawing.Size(496, 39);
            this.chkModifierCoutSoum.TabIndex = 2;
            this.chkModifierCoutSoum.TabStop = false;
            this.chkModifierCoutSoum.Text = "Modifier le coût d\'un produit dans une soumission. Il n\'est pas possible de modif" +
    "ier le coût d\'un produit dans un bon de vente ou une facture avec cette permissi" +
    "on.";
            this.chkModifierCoutSoum.UseVisualStyleBackColor = true;
            // 
            // chkCrediterFactDirecte
            // 
            this.chkCrediterFactDirecte.AutoSize = true;
            this.chkCrediterFactDirecte.Location = new System.Drawing.Point(16, 56);
            this.chkCrediterFactDirecte.Name = "chkCrediterFactDirecte";
            this.chkCrediterFactDirecte.Size = new System.Drawing.Size(258, 19);
            this.chkCrediterFactDirecte.TabIndex = 1;
            this.chkCrediterFactDirecte.TabStop = false;
            this.chkCrediterFactDirecte.Text = "Autorisé à créditer dans une facture directe";
            this.chkCrediterFactDirecte.UseVisualStyleBackColor = true;
            // 
            // chkRetourMarchandise
            // 
            this.chkRetourMarchandise.AutoSize = true;
            this.chkRetourMarchandise.Location = new System.Drawing.Point(16, 31);
            this.chkRetourMarchandise.Name = "chkRetourMarchandise";
            this.chkRetourMarchandise.Size = new System.Drawing.Size(510, 19);
            this.chkRetourMarchandise.TabIndex = 0;
            this.chkRetourMarchandise.TabStop = false;
            this.chkRetourMarchandise.Text = "Autorisé à retourner ou à créditer de la marchandise dans un bon de vente ou une" +
    " facture";
            this.chkRetourMarchandise.UseVisualStyleBackColor = true;
            // 
            // chkFicheClient
            // 
            this.chkFicheClient.AutoSize = true;
            this.chkFicheClient.Location = new System.Drawing.Point(16, 176);
            this.chkFicheClient.Name = "chkFicheClient";
            this.chkFicheClient.Size = new System.Drawing.Size(88, 19);
            this.chkFicheClient.TabIndex = 13;
            this.chkFicheClient.TabStop = false;
            this.chkFicheClient.Text = RENSATIX.Strings.en_CA.ParametreUsagers.FicheClient;
            this.chkFicheClient.UseVisualStyleBackColor = true;
            // 
            // chkClientAppelDeService
            // 
            this.chkClientAppelDeService.AutoSize = true;
            this.chkClientAppelDeService.Location = new System.Drawing.Point(16, 201);
            this.chkClientAppelDeService.Name = "chkClientAppelDeService";
            this.chkClientAppelDeService.Size = new System.Drawing.Size(115, 19);
            this.chkClientAppelDeService.TabIndex = 6;
            this.chkClientAppelDeService.TabStop = false;
            this.chkClientAppelDeService.Text = RENSATIX.Strings.en_CA.ParametreUsagers.AppelService;
            this.chkClientAppelDeService.UseVisualStyleBackColor = true;
            // 
            // chkClientEchantillons
            // 
            this.chkClientEchantillons.AutoSize = true;
            this.chkClientEchantillons.Location = new System.Drawing.Point(16, 226);
            this.chkClientEchantillons.Name = "chkClientEchantillons";
            this.chkClientEchantillons.Size = new System.Drawing.Size(93, 19);
            this.chkClientEchantillons.TabIndex = 5;
            this.chkClientEchantillons.TabStop = false;
            this.chkClientEchantillons.Text = RENSATIX.Strings.en_CA.ParametreUsagers.Echantillons;
            this.chkClientEchantillons.UseVisualStyleBackColor = true;
            // 
            // chkClientListeDesTransactions
            // 
            this.chkClientListeDesTransactions.AutoSize = true;
            this.chkClientListeDesTransactions.Location = new System.Drawing.Point(16, 251);
            this.chkClientListeDesTransactions.Name = "chkClientListeDesTransactions";
            this.chkClientListeDesTransactions.Size = new System.Drawing.Size(144, 19);
            this.chkClientListeDesTransactions.TabIndex = 7;
            this.chkClientListeDesTransactions.TabStop = false;
            this.chkClientListeDesTransactions.Text = RENSATIX.Strings.en_CA.ParametreUsagers.ListeTransac;
            this.chkClientListeDesTransactions.UseVisualStyleBackColor = true;
            // 
            // chkSeulementSesTransactions
            // 
            this.chkSeulementSesTransactions.AutoSize = true;
            this.chkSeulementSesTransactions.Location = new System.Drawing.Point(36, 272);
            this.chkSeulementSesTransactions.Name = "chkSeulementSesTransactions";
            this.chkSeulementSesTransactions.Size = new System.Drawing.Size(177, 19);
            this.chkSeulementSesTransactions.TabIndex = 29;
            this.chkSeulementSesTransactions.TabStop = false;
            this.chkSeulementSesTransactions.Text = "Seulement ses transactions";
            this.chkSeulementSesTransactions.UseVisualStyleBackColor = true;
            // 
            // chkSoldeClient
            // 
            this.chkSoldeClient.AutoSize = true;
            this.chkSoldeClient.Location = new System.Drawing.Point(16, 297);
            this.chkSoldeClient.Name = "chkSoldeClient";
            this.chkSoldeClient.Size = new System.Drawing.Size(90, 19);
            this.chkSoldeClient.TabIndex = 22;
            this.chkSoldeClient.TabStop = false;
            this.chkSoldeClient.Text = RENSATIX.Strings.en_CA.ParametreUsagers.SoldeClient;
            this.chkSoldeClient.UseVisualStyleBackColor = true;
            // 
            // chkListePrix
            // 
            this.chkListePrix.AutoSize = true;
            this.chkListePrix.Location = new System.Drawing.Point(291, 176);
            this.chkListePrix.Name = "chkListePrix";
            this.chkListePrix.Size = new System.Drawing.Size(92, 19);
            this.chkListePrix.TabIndex = 27;
            this.chkListePrix.TabStop = false;
            this.chkListePrix.Text = RENSATIX.Strings.en_CA.ParametreUsagers.ListePrix;
            this.chkListePrix.UseVisualStyleBackColor = true;
            // 
            // chkClientProvTrans
            // 
            this.chkClientProvTrans.AutoSize = true;
            this.chkClientProvTrans.Location = new System.Drawing.Point(291, 226);
            this.chkClientProvTrans.Name = "chkClientProvTrans";
            this.chkClientProvTrans.Size = new System.Drawing.Size(144, 19);
            this.chkClientProvTrans.TabIndex = 28;
            this.chkClientProvTrans.TabStop = false;
            this.chkClientProvTrans.Text = RENSATIX.Strings.en_CA.ParametreUsagers.ProvTransport;
            this.chkClientProvTrans.UseVisualStyleBackColor = true;
            // 
            // chkGestionProjet
            // 
            this.chkGestionProjet.AutoSize = true;
            this.chkGestionProjet.Location = new System.Drawing.Point(291, 251);
            this.chkGestionProjet.Name = "chkGestionProjet";
            this.chkGestionProjet.Size = new System.Drawing.Size(119, 19);
            this.chkGestionProjet.TabIndex = 31;
            this.chkGestionProjet.TabStop = false;
            this.chkGestionProjet.Text = "Gestion de projet";
            this.chkGestionProjet.UseVisualStyleBackColor = true;
            this.chkGestionProjet.CheckedChanged += new System.EventHandler(this.chkGestionProjet_CheckedChanged);
            // 
            // chkHistorique
            // 
            this.chkHistorique.AutoSize = true;
            this.chkHistorique.Location = new System.Drawing.Point(291, 276);
            this.chkHistorique.Name = "chkHistorique";
            this.chkHistorique.Size = new System.Drawing.Size(221, 19);
            this.chkHistorique.TabIndex = 17;
            this.chkHistorique.TabStop = false;
            this.chkHistorique.Text = "Historique des ventes et de l\'horaire";
            this.chkHistorique.UseVisualStyleBackColor = true;
            // 
            // qtabGestionProjets
            // 
            this.qtabGestionProjets.Controls.Add(this.chkProjetSeulementSesTaches);
            this.qtabGestionProjets.Controls.Add(this.chkProjetTache);
            this.qtabGestionProjets.Controls.Add(this.chkProjetSousTraitant);
            this.qtabGestionProjets.Controls.Add(this.chkProjetAnalyse);
            this.qtabGestionProjets.Controls.Add(this.chkProjetObservationSiAssigne);
            this.qtabGestionProjets.Controls.Add(this.chkObservationCreerModifier);
            this.qtabGestionProjets.Controls.Add(this.chkProjetCreerModifier);
            this.qtabGestionProjets.Controls.Add(this.chkProjetObservation);
            this.qtabGestionProjets.Controls.Add(this.chkProjetAvancementTravaux);
            this.qtabGestionProjets.Controls.Add(this.chkProjetNotePJ);
            this.qtabGestionProjets.Controls.Add(this.chkProjetTransactions);
            this.qtabGestionProjets.Controls.Add(this.chkDocumentContractuels);
            this.qtabGestionProjets.Controls.Add(this.lblAccessOnglet);
            this.qtabGestionProjets.Controls.Add(this.lblAutorisation);
            this.qtabGestionProjets.Controls.Add(this.lblSeparator);
            this.qtabGestionProjets.Controls.Add(this.chkProjetAccessSiParticipants);
            this.qtabGestionProjets.Controls.Add(this.chkInfoProjet);
            this.qtabGestionProjets.Image = null;
            this.qtabGestionProjets.ImageSize = new System.Drawing.Size(16, 16);
            this.qtabGestionProjets.Location = new System.Drawing.Point(89, 0);
            this.qtabGestionProjets.Name = "qtabGestionProjets";
            this.qtabGestionProjets.ShowCloseButton = true;
            this.qtabGestionProjets.Size = new System.Drawing.Size(1131, 407);
            this.qtabGestionProjets.TabIndex = 13;
            this.qtabGestionProjets.TabVisible = false;
            this.qtabGestionProjets.Text = " Gestion\r\nde projets";
            this.qtabGestionProjets.ThemesEnabled = false;
            // 
            // chkProjetSeulementSesTaches
            // 
            this.chkProjetSeulementSesTaches.AutoSize = true;
            this.chkProjetSeulementSesTaches.Enabled = false;
            this.chkProjetSeulementSesTaches.Location = new System.Drawing.Point(15, 90);
            this.chkProjetSeulementSesTaches.Name = "chkProjetSeulementSesTaches";
            this.chkProjetSeulementSesTaches.Size = new System.Drawing.Size(573, 19);
            this.chkProjetSeulementSesTaches.TabIndex = 257;
            this.chkProjetSeulementSesTaches.TabStop = false;
            this.chkProjetSeulementSesTaches.Text = "Peut voir seulement les tâches où il figure comme personne assignée ou parmi les" +
    " usagers à notifier";
            this.chkProjetSeulementSesTaches.UseVisualStyleBackColor = true;
            // 
            // chkProjetTache
            // 
            this.chkProjetTache.AutoSize = true;
            this.chkProjetTache.Location = new System.Drawing.Point(15, 309);
            this.chkProjetTache.Name = "chkProjetTache";
            this.chkProjetTache.Size = new System.Drawing.Size(66, 19);
            this.chkProjetTache.TabIndex = 256;
            this.chkProjetTache.TabStop = false;
            this.chkProjetTache.Text = "Tâches";
            this.chkProjetTache.UseVisualStyleBackColor = true;
            this.chkProjetTache.CheckedChanged += new System.EventHandler(this.chkProjetTache_CheckedChanged);
            // 
            // chkProjetSousTraitant
            // 
            this.chkProjetSousTraitant.AutoSize = true;
            this.chkProjetSousTraitant.Location = new System.Drawing.Point(256, 207);
            this.chkProjetSousTraitant.Name = "chkProjetSousTraitant";
            this.chkProjetSousTraitant.Size = new System.Drawing.Size(101, 19);
            this.chkProjetSousTraitant.TabIndex = 255;
            this.chkProjetSousTraitant.TabStop = false;
            this.chkProjetSousTraitant.Text = "Sous-traitants";
            this.chkProjetSousTraitant.UseVisualStyleBackColor = true;
            // 
            // chkProjetAnalyse
            // 
            this.chkProjetAnalyse.AutoSize = true;
            this.chkProjetAnalyse.Location = new System.Drawing.Point(256, 283);
            this.chkProjetAnalyse.Name = "chkProjetAnalyse";
            this.chkProjetAnalyse.Size = new System.Drawing.Size(68, 19);
            this.chkProjetAnalyse.TabIndex = 254;
            this.chkProjetAnalyse.TabStop = false;
            this.chkProjetAnalyse.Text = "Analyse";
            this.chkProjetAnalyse.UseVisualStyleBackColor = true;
            // 
            // chkProjetObservationSiAssigne
            // 
            this.chkProjetObservationSiAssigne.AutoSize = true;
            this.chkProjetObservationSiAssigne.Enabled = false;
            this.chkProjetObservationSiAssigne.Location = new System.Drawing.Point(15, 143);
            this.chkProjetObservationSiAssigne.Name = "chkProjetObservationSiAssigne";
            this.chkProjetObservationSiAssigne.Size = new System.Drawing.Size(625, 19);
            this.chkProjetObservationSiAssigne.TabIndex = 253;
            this.chkProjetObservationSiAssigne.TabStop = false;
            this.chkProjetObservationSiAssigne.Text = "Peut voir seulement les observations où il figure comme personne assignée ou parm" +
    "i les participants à notifier";
            this.chkProjetObservationSiAssigne.UseVisualStyleBackColor = true;
            // 
            // chkObservationCreerModifier
            // 
            this.chkObservationCreerModifier.AutoSize = true;
            this.chkObservationCreerModifier.Enabled = false;
            this.chkObservationCreerModifier.Location = new System.Drawing.Point(15, 116);
            this.chkObservationCreerModifier.Name = "chkObservationCreerModifier";
            this.chkObservationCreerModifier.Size = new System.Drawing.Size(286, 19);
            this.chkObservationCreerModifier.TabIndex = 252;
            this.chkObservationCreerModifier.TabStop = false;
            this.chkObservationCreerModifier.Text = "Peut créer, modifier ou annuler les observations";
            this.chkObservationCreerModifier.UseVisualStyleBackColor = true;
            // 
            // chkProjetCreerModifier
            // 
            this.chkProjetCreerModifier.AutoSize = true;
            this.chkProjetCreerModifier.Enabled = false;
            this.chkProjetCreerModifier.Location = new System.Drawing.Point(14, 64);
            this.chkProjetCreerModifier.Name = "chkProjetCreerModifier";
            this.chkProjetCreerModifier.Size = new System.Drawing.Size(288, 19);
            this.chkProjetCreerModifier.TabIndex = 251;
            this.chkProjetCreerModifier.TabStop = false;
            this.chkProjetCreerModifier.Text = "Peut créer ou modifier les informations du projet";
            this.chkProjetCreerModifier.UseVisualStyleBackColor = true;
            // 
            // chkProjetObservation
            // 
            this.chkProjetObservation.AutoSize = true;
            this.chkProjetObservation.Location = new System.Drawing.Point(255, 257);
            this.chkProjetObservation.Name = "chkProjetObservation";
            this.chkProjetObservation.Size = new System.Drawing.Size(91, 19);
            this.chkProjetObservation.TabIndex = 250;
            this.chkProjetObservation.TabStop = false;
            this.chkProjetObservation.Text = "Observation";
            this.chkProjetObservation.UseVisualStyleBackColor = true;
            this.chkProjetObservation.CheckedChanged += new System.EventHandler(this.chkProjetObservation_CheckedChanged);
            // 
            // chkProjetAvancementTravaux
            // 
            this.chkProjetAvancementTravaux.AutoSize = true;
            this.chkProjetAvancementTravaux.Location = new System.Drawing.Point(255, 232);
            this.chkProjetAvancementTravaux.Name = "chkProjetAvancementTravaux";
            this.chkProjetAvancementTravaux.Size = new System.Drawing.Size(158, 19);
            this.chkProjetAvancementTravaux.TabIndex = 249;
            this.chkProjetAvancementTravaux.TabStop = false;
            this.chkProjetAvancementTravaux.Text = "Avancement des travaux";
            this.chkProjetAvancementTravaux.UseVisualStyleBackColor = true;
            // 
            // chkProjetNotePJ
            // 
            this.chkProjetNotePJ.AutoSize = true;
            this.chkProjetNotePJ.Location = new System.Drawing.Point(15, 282);
            this.chkProjetNotePJ.Name = "chkProjetNotePJ";
            this.chkProjetNotePJ.Size = new System.Drawing.Size(190, 19);
            this.chkProjetNotePJ.TabIndex = 248;
            this.chkProjetNotePJ.TabStop = false;
            this.chkProjetNotePJ.Text = "Notes / Pièces jointes / Photos";
            this.chkProjetNotePJ.UseVisualStyleBackColor = true;
            // 
            // chkProjetTransactions
            // 
            this.chkProjetTransactions.AutoSize = true;
            this.chkProjetTransactions.Location = new System.Drawing.Point(14, 257);
            this.chkProjetTransactions.Name = "chkProjetTransactions";
            this.chkProjetTransactions.Size = new System.Drawing.Size(96, 19);
            this.chkProjetTransactions.TabIndex = 244;
            this.chkProjetTransactions.TabStop = false;
            this.chkProjetTransactions.Text = "Transactions";
            this.chkProjetTransactions.UseVisualStyleBackColor = true;
            // 
            // chkDocumentContractuels
            // 
            this.chkDocumentContractuels.AutoSize = true;
            this.chkDocumentContractuels.Location = new System.Drawing.Point(14, 232);
            this.chkDocumentContractuels.Name = "chkDocumentContractuels";
            this.chkDocumentContractuels.Size = new System.Drawing.Size(158, 19);
            this.chkDocumentContractuels.TabIndex = 243;
            this.chkDocumentContractuels.TabStop = false;
            this.chkDocumentContractuels.Text = "Documents contractuels";
            this.chkDocumentContractuels.UseVisualStyleBackColor = true;
            // 
            // lblAccessOnglet
            // 
            this.lblAccessOnglet.AutoSize = true;
            this.lblAccessOnglet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccessOnglet.Location = new System.Drawing.Point(12, 183);
            this.lblAccessOnglet.Name = "lblAccessOnglet";
            this.lblAccessOnglet.Size = new System.Drawing.Size(154, 15);
            this.lblAccessOnglet.TabIndex = 242;
            this.lblAccessOnglet.Text = "Donne accès à l\'onglet";
            // 
            // lblAutorisation
            // 
            this.lblAutorisation.AutoSize = true;
            this.lblAutorisation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAutorisation.Location = new System.Drawing.Point(5, 11);
            this.lblAutorisation.Name = "lblAutorisation";
            this.lblAutorisation.Size = new System.Drawing.Size(90, 15);
            this.lblAutorisation.TabIndex = 241;
            this.lblAutorisation.Text = "Autorisations";
            // 
            // lblSeparator
            // 
            this.lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparator.Location = new System.Drawing.Point(8, 26);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(1120, 2);
            this.lblSeparator.TabIndex = 240;
            // 
            // chkProjetAccessSiParticipants
            // 
            this.chkProjetAccessSiParticipants.AutoSize = true;
            this.chkProjetAccessSiParticipants.Location = new System.Drawing.Point(15, 39);
            this.chkProjetAccessSiParticipants.Name = "chkProjetAccessSiParticipants";
            this.chkProjetAccessSiParticipants.Size = new System.Drawing.Size(367, 19);
            this.chkProjetAccessSiParticipants.TabIndex = 236;
            this.chkProjetAccessSiParticipants.TabStop = false;
            this.chkProjetAccessSiParticipants.Text = "Peut voir seulement les projets sur lesquels il est un participant";
            this.chkProjetAccessSiParticipants.UseVisualStyleBackColor = true;
            // 
            // chkInfoProjet
            // 
            this.chkInfoProjet.AutoSize = true;
            this.chkInfoProjet.Location = new System.Drawing.Point(15, 207);
            this.chkInfoProjet.Name = "chkInfoProjet";
            this.chkInfoProjet.Size = new System.Drawing.Size(80, 19);
            this.chkInfoProjet.TabIndex = 239;
            this.chkInfoProjet.TabStop = false;
            this.chkInfoProjet.Text = "Info projet";
            this.chkInfoProjet.UseVisualStyleBackColor = true;
            this.chkInfoProjet.CheckedChanged += new System.EventHandler(this.chkInfoProjet_CheckedChanged);
            // 
            // qtabInstallation
            // 
            this.qtabInstallation.Controls.Add(this.groupBoxFeuilleDeTemps);
            this.qtabInstallation.Controls.Add(this.groupBoxPoincon);
            this.qtabInstallation.Controls.Add(this.groupBox3);
            this.qtabInstallation.Controls.Add(this.chkPoincon);
            this.qtabInstallation.Controls.Add(this.chkFeuilleDeTemps);
            this.qtabInstallation.Controls.Add(this.label21);
            this.qtabInstallation.Controls.Add(this.label22);
            this.qtabInstallation.Controls.Add(this.chkFeuilleRoute);
            this.qtabInstallation.Controls.Add(this.chkForcerAssBloque);
            this.qtabInstallation.Controls.Add(this.chkModifAssignations);
            this.qtabInstallation.Controls.Add(this.panInstallationUsagers);
            this.qtabInstallation.Controls.Add(this.panInstallationTypeAcces);
            this.qtabInstallation.Enabled = false;
            this.qtabInstallation.Image = null;
            this.qtabInstallation.ImageSize = new System.Drawing.Size(16, 16);
            this.qtabInstallation.Location = new System.Drawing.Point(89, 0);
            this.qtabInstallation.Name = "qtabInstallation";
            this.qtabInstallation.ShowCloseButton = true;
            this.qtabInstallation.Size = new System.Drawing.Size(1131, 407);
            this.qtabInstallation.TabIndex = 2;
            this.qtabInstallation.Text = "Horaire /\r\n Poinçon";
            this.qtabInstallation.ThemesEnabled = false;
            // 
            // groupBoxFeuilleDeTemps
            // 
            this.groupBoxFeuilleDeTemps.Controls.Add(this.chkPeutOctroyerShiftsTransactions);
            this.groupBoxFeuilleDeTemps.Controls.Add(this.chkPeutApprouverShifts);
            this.groupBoxFeuilleDeTemps.Controls.Add(this.chkPeutGererShifts);
            this.groupBoxFeuilleDeTemps.Controls.Add(this.chkPeutVoirSesShifts);
            this.groupBoxFeuilleDeTemps.Location = new System.Drawing.Point(545, 26);
            this.groupBoxFeuilleDeTemps.Name = "groupBoxFeuilleDeTemps";
            this.groupBoxFeuilleDeTemps.Size = new System.Drawing.Size(583, 137);
            this.groupBoxFeuilleDeTemps.TabIndex = 241;
            this.groupBoxFeuilleDeTemps.TabStop = false;
            this.groupBoxFeuilleDeTemps.Text = "Feuille de temps";
            // 
            // chkPeutOctroyerShiftsTransactions
            // 
            this.chkPeutOctroyerShiftsTransactions.AutoSize = true;
            this.chkPeutOctroyerShiftsTransactions.Location = new System.Drawing.Point(6, 105);
            this.chkPeutOctroyerShiftsTransactions.Name = "chkPeutOctroyerShiftsTransactions";
            this.chkPeutOctroyerShiftsTransactions.Size = new System.Drawing.Size(384, 19);
            this.chkPeutOctroyerShiftsTransactions.TabIndex = 242;
            this.chkPeutOctroyerShiftsTransactions.TabStop = false;
            this.chkPeutOctroyerShiftsTransactions.Text = "Peut octroyer / transférer les quarts de travail dans les transactions";
            this.chkPeutOctroyerShiftsTransactions.UseVisualStyleBackColor = true;
            // 
            // chkPeutApprouverShifts
            // 
            this.chkPeutApprouverShifts.AutoSize = true;
            this.chkPeutApprouverShifts.Location = new System.Drawing.Point(6, 80);
            this.chkPeutApprouverShifts.Name = "chkPeutApprouverShifts";
            this.chkPeutApprouverShifts.Size = new System.Drawing.Size(221, 19);
            this.chkPeutApprouverShifts.TabIndex = 241;
            this.chkPeutApprouverShifts.TabStop = false;
            this.chkPeutApprouverShifts.Text = "Peut approuver des quarts de travail";
            this.chkPeutApprouverShifts.UseVisualStyleBackColor = true;
            // 
            // chkPeutGererShifts
            // 
            this.chkPeutGererShifts.AutoSize = true;
            this.chkPeutGererShifts.Location = new System.Drawing.Point(6, 55);
            this.chkPeutGererShifts.Name = "chkPeutGererShifts";
            this.chkPeutGererShifts.Size = new System.Drawing.Size(331, 19);
            this.chkPeutGererShifts.TabIndex = 240;
            this.chkPeutGererShifts.TabStop = false;
            this.chkPeutGererShifts.Text = "Peut ajouter, modifier ou supprimer des quarts de travail";
            this.chkPeutGererShifts.UseVisualStyleBackColor = true;
            // 
            // chkPeutVoirSesShifts
            // 
            this.chkPeutVoirSesShifts.AutoSize = true;
            this.chkPeutVoirSesShifts.Location = new System.Drawing.Point(6, 28);
            this.chkPeutVoirSesShifts.Name = "chkPeutVoirSesShifts";
            this.chkPeutVoirSesShifts.Size = new System.Drawing.Size(253, 19);
            this.chkPeutVoirSesShifts.TabIndex = 239;
            this.chkPeutVoirSesShifts.TabStop = false;
            this.chkPeutVoirSesShifts.Text = "Peut voir uniquement ses quarts de travail";
            this.chkPeutVoirSesShifts.UseVisualStyleBackColor = true;
            // 
            // groupBoxPoincon
            // 
            this.groupBoxPoincon.Controls.Add(this.chkDepunchHeureJournee);
            this.groupBoxPoincon.Controls.Add(this.chkDepunchApresDebut);
            this.groupBoxPoincon.Controls.Add(this.chkRappelNotification);
            this.groupBoxPoincon.Controls.Add(this.label45);
            this.groupBoxPoincon.Controls.Add(this.dateTimePickerDepunchHeureJournee);
            this.groupBoxPoincon.Controls.Add(this.label44);
            this.groupBoxPoincon.Controls.Add(this.dateTimePickerDepunchApresDebutTravail);
            this.groupBoxPoincon.Controls.Add(this.label43);
            this.groupBoxPoincon.Controls.Add(this.label42);
            this.groupBoxPoincon.Controls.Add(this.dateTimePickerRappelNotification);
            this.groupBoxPoincon.Controls.Add(this.label41);
            this.groupBoxPoincon.Controls.Add(this.label40);
            this.groupBoxPoincon.Controls.Add(this.chkPoinconHoraire);
            this.groupBoxPoincon.Controls.Add(this.chkPunchObligatoireRefProjet);
            this.groupBoxPoincon.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxPoincon.Location = new System.Drawing.Point(9, 235);
            this.groupBoxPoincon.Name = "groupBoxPoincon";
            this.groupBoxPoincon.Size = new System.Drawing.Size(513, 151);
            this.groupBoxPoincon.TabIndex = 240;
            this.groupBoxPoincon.TabStop = false;
            this.groupBoxPoincon.Text = "Poinçon";
            this.groupBoxPoincon.Visible = false;
            // 
            // chkDepunchHeureJournee
            // 
            this.chkDepunchHeureJournee.AutoSize = true;
            this.chkDepunchHeureJournee.Location = new System.Drawing.Point(8, 125);
            this.chkDepunchHeureJournee.Name = "chkDepunchHeureJournee";
            this.chkDepunchHeureJournee.Size = new System.Drawing.Size(15, 14);
            this.chkDepunchHeureJournee.TabIndex = 251;
            this.chkDepunchHeureJournee.UseVisualStyleBackColor = true;
            this.chkDepunchHeureJournee.CheckedChanged += new System.EventHandler(this.chkDepunchHeureJournee_CheckedChanged);
            // 
            // chkDepunchApresDebut
            // 
            this.chkDepunchApresDebut.AutoSize = true;
            this.chkDepunchApresDebut.Location = new System.Drawing.Point(8, 101);
            this.chkDepunchApresDebut.Name = "chkDepunchApresDebut";
            this.chkDepunchApresDebut.Size = new System.Drawing.Size(15, 14);
            this.chkDepunchApresDebut.TabIndex = 250;
            this.chkDepunchApresDebut.UseVisualStyleBackColor = true;
            this.chkDepunchApresDebut.CheckedChanged += new System.EventHandler(this.chkDepunchApresDebut_CheckedChanged);
            // 
            // chkRappelNotification
            // 
            this.chkRappelNotification.AutoSize = true;
            this.chkRappelNotification.Location = new System.Drawing.Point(8, 75);
            this.chkRappelNotification.Name = "chkRappelNotification";
            this.chkRappelNotification.Size = new System.Drawing.Size(15, 14);
            this.chkRappelNotification.TabIndex = 249;
            this.chkRappelNotification.UseVisualStyleBackColor = true;
            this.chkRappelNotification.CheckedChanged += new System.EventHandler(this.chkRappelNotification_CheckedChanged);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(236, 124);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(79, 15);
            this.label45.TabIndex = 248;
            this.label45.Text = "de la journée";
            // 
            // dateTimePickerDepunchHeureJournee
            // 
            this.dateTimePickerDepunchHeureJournee.CustomFormat = " ";
            this.dateTimePickerDepunchHeureJournee.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerDepunchHeureJournee.Location = new System.Drawing.Point(171, 123);
            this.dateTimePickerDepunchHeureJournee.Name = "dateTimePickerDepunchHeureJournee";
            this.dateTimePickerDepunchHeureJournee.ShowUpDown = true;
            this.dateTimePickerDepunchHeureJournee.Size = new System.Drawing.Size(62, 21);
            this.dateTimePickerDepunchHeureJournee.TabIndex = 247;
            this.dateTimePickerDepunchHeureJournee.Value = new System.DateTime(2025, 10, 22, 11, 6, 1, 0);
            this.dateTimePickerDepunchHeureJournee.ValueChanged += new System.EventHandler(this.dateTimePickerDepunchHeureJournee_ValueChanged);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(25, 124);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(142, 15);
            this.label44.TabIndex = 246;
            this.label44.Text = "Dépoinçonner l’usager à";
            // 
            // dateTimePickerDepunchApresDebutTravail
            // 
            this.dateTimePickerDepunchApresDebutTravail.CustomFormat = " ";
            this.dateTimePickerDepunchApresDebutTravail.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerDepunchApresDebutTravail.Location = new System.Drawing.Point(157, 98);
            this.dateTimePickerDepunchApresDebutTravail.Name = "dateTimePickerDepunchApresDebutTravail";
            this.dateTimePickerDepunchApresDebutTravail.ShowUpDown = true;
            this.dateTimePickerDepunchApresDebutTravail.Size = new System.Drawing.Size(62, 21);
            this.dateTimePickerDepunchApresDebutTravail.TabIndex = 245;
            this.dateTimePickerDepunchApresDebutTravail.Value = new System.DateTime(2025, 10, 22, 11, 6, 1, 0);
            this.dateTimePickerDepunchApresDebutTravail.ValueChanged += new System.EventHandler(this.dateTimePickerDepunchApresDebutTravail_ValueChanged);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(222, 100);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(185, 15);
            this.label43.TabIndex = 244;
            this.label43.Text = "après le début du quart de travail";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(25, 99);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(132, 15);
            this.label42.TabIndex = 243;
            this.label42.Text = "Dépoinçonner l’usager";
            // 
            // dateTimePickerRappelNotification
            // 
            this.dateTimePickerRappelNotification.CustomFormat = " ";
            this.dateTimePickerRappelNotification.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerRappelNotification.Location = new System.Drawing.Point(339, 73);
            this.dateTimePickerRappelNotification.Name = "dateTimePickerRappelNotification";
            this.dateTimePickerRappelNotification.ShowUpDown = true;
            this.dateTimePickerRappelNotification.Size = new System.Drawing.Size(62, 21);
            this.dateTimePickerRappelNotification.TabIndex = 242;
            this.dateTimePickerRappelNotification.Value = new System.DateTime(2025, 10, 22, 11, 6, 1, 0);
            this.dateTimePickerRappelNotification.ValueChanged += new System.EventHandler(this.dateTimePickerRappelNotification_ValueChanged);
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(401, 66);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(109, 30);
            this.label41.TabIndex = 241;
            this.label41.Text = "après le début du quart de travail";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(25, 74);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(314, 15);
            this.label40.TabIndex = 240;
            this.label40.Text = "Envoyer une notification de rappel pour se dépoinçonner";
            // 
            // chkPoinconHoraire
            // 
            this.chkPoinconHoraire.AutoSize = true;
            this.chkPoinconHoraire.Location = new System.Drawing.Point(8, 20);
            this.chkPoinconHoraire.Name = "chkPoinconHoraire";
            this.chkPoinconHoraire.Size = new System.Drawing.Size(388, 19);
            this.chkPoinconHoraire.TabIndex = 238;
            this.chkPoinconHoraire.TabStop = false;
            this.chkPoinconHoraire.Text = "Peut seulement se poinçonner sur les références dans son horaire";
            this.chkPoinconHoraire.UseVisualStyleBackColor = true;
            // 
            // chkPunchObligatoireRefProjet
            // 
            this.chkPunchObligatoireRefProjet.AutoSize = true;
            this.chkPunchObligatoireRefProjet.Location = new System.Drawing.Point(8, 45);
            this.chkPunchObligatoireRefProjet.Name = "chkPunchObligatoireRefProjet";
            this.chkPunchObligatoireRefProjet.Size = new System.Drawing.Size(388, 19);
            this.chkPunchObligatoireRefProjet.TabIndex = 239;
            this.chkPunchObligatoireRefProjet.TabStop = false;
            this.chkPunchObligatoireRefProjet.Text = "Doit obligatoirement se poinçonner sur une référence ou un projet.";
            this.chkPunchObligatoireRefProjet.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnRafraichirEmplacement);
            this.groupBox3.Controls.Add(this.btnAjouterEmplacement);
            this.groupBox3.Controls.Add(this.btnInfoPoinconEmplacement);
            this.groupBox3.Controls.Add(this.dgvEmplacement);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(545, 169);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(583, 217);
            this.groupBox3.TabIndex = 237;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Veuillez cocher les emplacements où l\'usager peut poinçonner ";
            this.groupBox3.Visible = false;
            // 
            // btnRafraichirEmplacement
            // 
            this.btnRafraichirEmplacement.Appearance.BorderWidth = 0;
            this.btnRafraichirEmplacement.Appearance.MetallicInnerGlowWidth = 0;
            this.btnRafraichirEmplacement.Appearance.MetallicOffset = 0;
            this.btnRafraichirEmplacement.Appearance.MetallicShineIntensity = 20;
            this.btnRafraichirEmplacement.ColorScheme.ButtonBackground1.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(119)))), ((int)(((byte)(171))))), false);
            this.btnRafraichirEmplacement.ColorScheme.ButtonBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.ControlLight, false);
            this.btnRafraichirEmplacement.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.btnRafraichirEmplacement.ColorScheme.ButtonFocusedInnerGlow.SetColor("VistaBlack", System.Drawing.SystemColors.HotTrack, false);
            this.btnRafraichirEmplacement.ColorScheme.ButtonHotBackground1.SetColor("VistaBlack", System.Drawing.SystemColors.HotTrack, false);
            this.btnRafraichirEmplacement.ColorScheme.ButtonHotBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.btnRafraichirEmplacement.ColorScheme.ButtonHotBorder.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.btnRafraichirEmplacement.ColorScheme.ButtonHotText.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnRafraichirEmplacement.ColorScheme.ButtonPressedBackground1.SetColor("VistaBlack", System.Drawing.SystemColors.HotTrack, false);
            this.btnRafraichirEmplacement.ColorScheme.ButtonPressedBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.btnRafraichirEmplacement.ColorScheme.ButtonPressedBorder.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.btnRafraichirEmplacement.ColorScheme.ButtonPressedText.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnRafraichirEmplacement.ColorScheme.ButtonText.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnRafraichirEmplacement.ColorScheme.TextColor.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnRafraichirEmplacement.Configuration.FontDefinition = new Qios.DevSuite.Components.QFontDefinition(((string)(null)), true, false, false, false, 9F);
            this.btnRafraichirEmplacement.Configuration.FontDefinitionFocused = new Qios.DevSuite.Components.QFontDefinition(((string)(null)), true, false, false, false, 9F);
            this.btnRafraichirEmplacement.Configuration.FontDefinitionHot = new Qios.DevSuite.Components.QFontDefinition(((string)(null)), true, false, false, false, 9F);
            this.btnRafraichirEmplacement.Configuration.FontDefinitionPressed = new Qios.DevSuite.Components.QFontDefinition(((string)(null)), true, false, false, false, 9F);
            this.btnRafraichirEmplacement.Configuration.Padding = new Qios.DevSuite.Components.QPadding(0, 0, 1, 0);
            this.btnRafraichirEmplacement.Configuration.TextConfiguration.Visible = ((Qios.DevSuite.Components.QTristateBool)(2));
            this.btnRafraichirEmplacement.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRafraichirEmplacement.Image = global::RENSATIX.Properties.Resources.update;
            this.btnRafraichirEmplacement.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRafraichirEmplacement.Location = new System.Drawing.Point(384, 30);
            this.btnRafraichirEmplacement.Name = "btnRafraichirEmplacement";
            this.btnRafraichirEmplacement.Size = new System.Drawing.Size(192, 25);
            this.btnRafraichirEmplacement.TabIndex = 328;
            this.btnRafraichirEmplacement.Text = "Rafraîchir";
            this.btnRafraichirEmplacement.Click += new System.EventHandler(this.btnRafraichir_Click);
            // 
            // btnAjouterEmplacement
            // 
            this.btnAjouterEmplacement.Appearance.BorderWidth = 0;
            this.btnAjouterEmplacement.Appearance.MetallicInnerGlowWidth = 0;
            this.btnAjouterEmplacement.Appearance.MetallicOffset = 0;
            this.btnAjouterEmplacement.Appearance.MetallicShineIntensity = 20;
            this.btnAjouterEmplacement.ColorScheme.ButtonBackground1.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(119)))), ((int)(((byte)(171))))), false);
            this.btnAjouterEmplacement.ColorScheme.ButtonBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.ControlLight, false);
            this.btnAjouterEmplacement.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.btnAjouterEmplacement.ColorScheme.ButtonFocusedInnerGlow.SetColor("VistaBlack", System.Drawing.SystemColors.HotTrack, false);
            this.btnAjouterEmplacement.ColorScheme.ButtonHotBackground1.SetColor("VistaBlack", System.Drawing.SystemColors.HotTrack, false);
            this.btnAjouterEmplacement.ColorScheme.ButtonHotBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.btnAjouterEmplacement.ColorScheme.ButtonHotBorder.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.btnAjouterEmplacement.ColorScheme.ButtonHotText.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnAjouterEmplacement.ColorScheme.ButtonPressedBackground1.SetColor("VistaBlack", System.Drawing.SystemColors.HotTrack, false);
            this.btnAjouterEmplacement.ColorScheme.ButtonPressedBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.btnAjouterEmplacement.ColorScheme.ButtonPressedBorder.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.btnAjouterEmplacement.ColorScheme.ButtonPressedText.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnAjouterEmplacement.ColorScheme.ButtonText.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnAjouterEmplacement.ColorScheme.TextColor.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnAjouterEmplacement.Configuration.FontDefinition = new Qios.DevSuite.Components.QFontDefinition(((string)(null)), true, false, false, false, 9F);
            this.btnAjouterEmplacement.Configuration.FontDefinitionFocused = new Qios.DevSuite.Components.QFontDefinition(((string)(null)), true, false, false, false, 9F);
            this.btnAjouterEmplacement.Configuration.FontDefinitionHot = new Qios.DevSuite.Components.QFontDefinition(((string)(null)), true, false, false, false, 9F);
            this.btnAjouterEmplacement.Configuration.FontDefinitionPressed = new Qios.DevSuite.Components.QFontDefinition(((string)(null)), true, false, false, false, 9F);
            this.btnAjouterEmplacement.Configuration.Padding = new Qios.DevSuite.Components.QPadding(0, 0, 1, 0);
            this.btnAjouterEmplacement.Configuration.TextConfiguration.Visible = ((Qios.DevSuite.Components.QTristateBool)(2));
            this.btnAjouterEmplacement.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAjouterEmplacement.Image = global::RENSATIX.Properties.Resources.add;
            this.btnAjouterEmplacement.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAjouterEmplacement.Location = new System.Drawing.Point(6, 30);
            this.btnAjouterEmplacement.Name = "btnAjouterEmplacement";
            this.btnAjouterEmplacement.Size = new System.Drawing.Size(284, 25);
            this.btnAjouterEmplacement.TabIndex = 327;
            this.btnAjouterEmplacement.Text = "Ajouter / modifier des emplacements";
            this.btnAjouterEmplacement.Click += new System.EventHandler(this.btnAjouterEmplacement_Click);
            // 
            // btnInfoPoinconEmplacement
            // 
            this.btnInfoPoinconEmplacement.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInfoPoinconEmplacement.FlatAppearance.BorderSize = 0;
            this.btnInfoPoinconEmplacement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfoPoinconEmplacement.Image = ((System.Drawing.Image)(resources.GetObject("btnInfoPoinconEmplacement.Image")));
            this.btnInfoPoinconEmplacement.Location = new System.Drawing.Point(425, -2);
            this.btnInfoPoinconEmplacement.Name = "btnInfoPoinconEmplacement";
            this.btnInfoPoinconEmplacement.Size = new System.Drawing.Size(25, 23);
            this.btnInfoPoinconEmplacement.TabIndex = 324;
            this.btnInfoPoinconEmplacement.TabStop = false;
            this.btnInfoPoinconEmplacement.UseVisualStyleBackColor = true;
            this.btnInfoPoinconEmplacement.Click += new System.EventHandler(this.btnInfoPoinconEmplacement_Click);
            // 
            // dgvEmplacement
            // 
            this.dgvEmplacement.AllowUserToAddRows = false;
            this.dgvEmplacement.AllowUserToDeleteRows = false;
            this.dgvEmplacement.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.dgvEmplacement.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvEmplacement.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvEmplacement.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEmplacement.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvEmplacement.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEmplacement.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvEmplacement.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEmplacement.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColEmplacement,
            this.ColSelectionEmplacement});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEmplacement.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvEmplacement.EnableHeadersVisualStyles = false;
            this.dgvEmplacement.GridColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgvEmplacement.Location = new System.Drawing.Point(6, 59);
            this.dgvEmplacement.MultiSelect = false;
            this.dgvEmplacement.Name = "dgvEmplacement";
            this.dgvEmplacement.ReadOnly = true;
            this.dgvEmplacement.RowHeadersVisible = false;
            this.dgvEmplacement.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEmplacement.Size = new System.Drawing.Size(570, 152);
            this.dgvEmplacement.TabIndex = 323;
            this.dgvEmplacement.TabStop = false;
            this.dgvEmplacement.VirtualMode = true;
            this.dgvEmplacement.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEmplacement_CellContentClick);
            this.dgvEmplacement.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvEmplacement_CellValueNeeded);
            // 
            // ColEmplacement
            // 
            this.ColEmplacement.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColEmplacement.HeaderText = "Emplacement";
            this.ColEmplacement.Name = "ColEmplacement";
            this.ColEmplacement.ReadOnly = true;
            // 
            // ColSelectionEmplacement
            // 
            this.ColSelectionEmplacement.HeaderText = "";
            this.ColSelectionEmplacement.Name = "ColSelectionEmplacement";
            this.ColSelectionEmplacement.ReadOnly = true;
            this.ColSelectionEmplacement.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColSelectionEmplacement.Width = 30;
            // 
            // chkPoincon
            // 
            this.chkPoincon.AutoSize = true;
            this.chkPoincon.Location = new System.Drawing.Point(16, 216);
            this.chkPoincon.Name = "chkPoincon";
            this.chkPoincon.Size = new System.Drawing.Size(217, 19);
            this.chkPoincon.TabIndex = 236;
            this.chkPoincon.TabStop = false;
            this.chkPoincon.Text = "Accès au poinçon (web seulement)";
            this.chkPoincon.UseVisualStyleBackColor = true;
            this.chkPoincon.CheckedChanged += new System.EventHandler(this.chkPoincon_CheckedChanged);
            // 
            // chkFeuilleDeTemps
            // 
            this.chkFeuilleDeTemps.AutoSize = true;
            this.chkFeuilleDeTemps.Location = new System.Drawing.Point(16, 189);
            this.chkFeuilleDeTemps.Name = "chkFeuilleDeTemps";
            this.chkFeuilleDeTemps.Size = new System.Drawing.Size(266, 19);
            this.chkFeuilleDeTemps.TabIndex = 235;
            this.chkFeuilleDeTemps.TabStop = false;
            this.chkFeuilleDeTemps.Text = "Accès à la feuille de temps (web seulement)";
            this.chkFeuilleDeTemps.UseVisualStyleBackColor = true;
            this.chkFeuilleDeTemps.CheckedChanged += new System.EventHandler(this.chkFeuilleDeTemps_CheckedChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(6, 4);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(90, 15);
            this.label21.TabIndex = 234;
            this.label21.Text = "Autorisations";
            // 
            // label22
            // 
            this.label22.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label22.Location = new System.Drawing.Point(9, 19);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(1120, 2);
            this.label22.TabIndex = 233;
            // 
            // chkFeuilleRoute
            // 
            this.chkFeuilleRoute.AutoSize = true;
            this.chkFeuilleRoute.Location = new System.Drawing.Point(16, 161);
            this.chkFeuilleRoute.Name = "chkFeuilleRoute";
            this.chkFeuilleRoute.Size = new System.Drawing.Size(243, 19);
            this.chkFeuilleRoute.TabIndex = 7;
            this.chkFeuilleRoute.TabStop = false;
            this.chkFeuilleRoute.Text = "Création/Modification de feuille de route";
            this.chkFeuilleRoute.UseVisualStyleBackColor = true;
            // 
            // chkForcerAssBloque
            // 
            this.chkForcerAssBloque.AutoSize = true;
            this.chkForcerAssBloque.Location = new System.Drawing.Point(16, 135);
            this.chkForcerAssBloque.Name = "chkForcerAssBloque";
            this.chkForcerAssBloque.Size = new System.Drawing.Size(446, 19);
            this.chkForcerAssBloque.TabIndex = 6;
            this.chkForcerAssBloque.TabStop = false;
            this.chkForcerAssBloque.Text = "Peut enregistrer une date à l\'horaire même si le mode de livraison est bloqué";
            this.chkForcerAssBloque.UseVisualStyleBackColor = true;
            // 
            // chkModifAssignations
            // 
            this.chkModifAssignations.AutoSize = true;
            this.chkModifAssignations.Location = new System.Drawing.Point(16, 110);
            this.chkModifAssignations.Name = "chkModifAssignations";
            this.chkModifAssignations.Size = new System.Drawing.Size(414, 19);
            this.chkModifAssignations.TabIndex = 5;
            this.chkModifAssignations.TabStop = false;
            this.chkModifAssignations.Text = "Peut modifier toutes les dates à l\'horaire (Sinon seulement les siennes)";
            this.chkModifAssignations.UseVisualStyleBackColor = true;
            // 
            // panInstallationUsagers
            // 
            this.panInstallationUsagers.Controls.Add(this.lblFournService);
            this.panInstallationUsagers.Controls.Add(this.btnRechercherFs);
            this.panInstallationUsagers.Controls.Add(this.txtFournService);
            this.panInstallationUsagers.Controls.Add(this.radInstallationTousUsagers);
            this.panInstallationUsagers.Controls.Add(this.radInstallationsUsagerSeul);
            this.panInstallationUsagers.Location = new System.Drawing.Point(234, 26);
            this.panInstallationUsagers.Name = "panInstallationUsagers";
            this.panInstallationUsagers.Size = new System.Drawing.Size(288, 78);
            this.panInstallationUsagers.TabIndex = 3;
            // 
            // lblFournService
            // 
            this.lblFournService.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblFournService.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFournService.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFournService.Location = new System.Drawing.Point(3, 30);
            this.lblFournService.Name = "lblFournService";
            this.lblFournService.Size = new System.Drawing.Size(264, 20);
            this.lblFournService.TabIndex = 6;
            this.lblFournService.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercherFs
            // 
            this.btnRechercherFs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherFs.FlatAppearance.BorderSize = 0;
            this.btnRechercherFs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherFs.Image = ((System.Drawing.Image)(resources.GetObject("btnRechercherFs.Image")));
            this.btnRechercherFs.Location = new System.Drawing.Point(230, 4);
            this.btnRechercherFs.Name = "btnRechercherFs";
            this.btnRechercherFs.Size = new System.Drawing.Size(37, 23);
            this.btnRechercherFs.TabIndex = 5;
            this.btnRechercherFs.TabStop = false;
            this.btnRechercherFs.UseVisualStyleBackColor = true;
            this.btnRechercherFs.Click += new System.EventHandler(this.btnRechercherFs_Click);
            // 
            // txtFournService
            // 
            this.txtFournService.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFournService.Location = new System.Drawing.Point(131, 4);
            this.txtFournService.Name = "txtFournService";
            this.txtFournService.Size = new System.Drawing.Size(95, 21);
            this.txtFournService.TabIndex = 4;
            this.txtFournService.TabStop = false;
            this.txtFournService.Enter += new System.EventHandler(this.txtFournService_Enter);
            this.txtFournService.Validating += new System.ComponentModel.CancelEventHandler(this.txtFournService_Validating);
            // 
            // radInstallationTousUsagers
            // 
            this.radInstallationTousUsagers.AutoSize = true;
            this.radInstallationTousUsagers.Location = new System.Drawing.Point(3, 53);
            this.radInstallationTousUsagers.Name = "radInstallationTousUsagers";
            this.radInstallationTousUsagers.Size = new System.Drawing.Size(199, 19);
            this.radInstallationTousUsagers.TabIndex = 3;
            this.radInstallationTousUsagers.Text = "Tous les fournisseurs de service";
            this.radInstallationTousUsagers.UseVisualStyleBackColor = true;
            this.radInstallationTousUsagers.CheckedChanged += new System.EventHandler(this.radInstallationTousUsagers_CheckedChanged);
            // 
            // radInstallationsUsagerSeul
            // 
            this.radInstallationsUsagerSeul.AutoSize = true;
            this.radInstallationsUsagerSeul.Checked = true;
            this.radInstallationsUsagerSeul.Location = new System.Drawing.Point(3, 6);
            this.radInstallationsUsagerSeul.Name = "radInstallationsUsagerSeul";
            this.radInstallationsUsagerSeul.Size = new System.Drawing.Size(132, 19);
            this.radInstallationsUsagerSeul.TabIndex = 2;
            this.radInstallationsUsagerSeul.TabStop = true;
            this.radInstallationsUsagerSeul.Text = "Ce fourn. de service";
            this.radInstallationsUsagerSeul.UseVisualStyleBackColor = true;
            // 
            // panInstallationTypeAcces
            // 
            this.panInstallationTypeAcces.Controls.Add(this.chkInstallationChangementStatut);
            this.panInstallationTypeAcces.Controls.Add(this.radInstallationModificationsPermises);
            this.panInstallationTypeAcces.Controls.Add(this.radInstallationConsultation);
            this.panInstallationTypeAcces.Location = new System.Drawing.Point(13, 26);
            this.panInstallationTypeAcces.Name = "panInstallationTypeAcces";
            this.panInstallationTypeAcces.Size = new System.Drawing.Size(215, 78);
            this.panInstallationTypeAcces.TabIndex = 2;
            // 
            // chkInstallationChangementStatut
            // 
            this.chkInstallationChangementStatut.AutoSize = true;
            this.chkInstallationChangementStatut.Location = new System.Drawing.Point(31, 28);
            this.chkInstallationChangementStatut.Name = "chkInstallationChangementStatut";
            this.chkInstallationChangementStatut.Size = new System.Drawing.Size(146, 19);
            this.chkInstallationChangementStatut.TabIndex = 4;
            this.chkInstallationChangementStatut.TabStop = false;
            this.chkInstallationChangementStatut.Text = RENSATIX.Strings.en_CA.ParametreUsagers.ChangementStatut;
            this.chkInstallationChangementStatut.UseVisualStyleBackColor = true;
            // 
            // radInstallationModificationsPermises
            // 
            this.radInstallationModificationsPermises.AutoSize = true;
            this.radInstallationModificationsPermises.Location = new System.Drawing.Point(3, 53);
            this.radInstallationModificationsPermises.Name = "radInstallationModificationsPermises";
            this.radInstallationModificationsPermises.Size = new System.Drawing.Size(152, 19);
            this.radInstallationModificationsPermises.TabIndex = 1;
            this.radInstallationModificationsPermises.Text = RENSATIX.Strings.en_CA.ParametreUsagers.ModifPermises;
            this.radInstallationModificationsPermises.UseVisualStyleBackColor = true;
            this.radInstallationModificationsPermises.CheckedChanged += new System.EventHandler(this.radInstallationModificationsPermises_CheckedChanged);
            // 
            // radInstallationConsultation
            // 
            this.radInstallationConsultation.AutoSize = true;
            this.radInstallationConsultation.Checked = true;
            this.radInstallationConsultation.Location = new System.Drawing.Point(3, 6);
            this.radInstallationConsultation.Name = "radInstallationConsultation";
            this.radInstallationConsultation.Size = new System.Drawing.Size(154, 19);
            this.radInstallationConsultation.TabIndex = 0;
            this.radInstallationConsultation.TabStop = true;
            this.radInstallationConsultation.Text = RENSATIX.Strings.en_CA.ParametreUsagers.ConsultationSeulement;
            this.radInstallationConsultation.UseVisualStyleBackColor = true;
            // 
            // qtabInventaire
            // 
            this.qtabInventaire.Controls.Add(this.chkTableauFabrication);
            this.qtabInventaire.Controls.Add(this.chkCreationProcedeFabrication);
            this.qtabInventaire.Controls.Add(this.chkInventaireBonRetourClient);
            this.qtabInventaire.Controls.Add(this.label23);
            this.qtabInventaire.Controls.Add(this.label24);
            #endregion
        }
    }
}
