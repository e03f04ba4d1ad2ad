/*
 * Sets placement, text and handlers for inventory, notification, environment and custom-email
 * controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmSysteme2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region private
        /// <summary>
        /// Images and long label texts load from the form's resources.
        /// </summary>
        private void InitializeComponentPart10()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSysteme2));
            label113.TabIndex = 278;
            label113.Text = "Impression d'étiquettes à la réception";
            // 
            // rdnImpEtiManu
            // 
            rdnImpEtiManu.AutoSize = true;
            rdnImpEtiManu.Location = new System.Drawing.Point(130, 25);
            rdnImpEtiManu.Name = "rdnImpEtiManu";
            rdnImpEtiManu.Size = new System.Drawing.Size(77, 19);
            rdnImpEtiManu.TabIndex = 1;
            rdnImpEtiManu.Text = "Manuelle";
            rdnImpEtiManu.UseVisualStyleBackColor = true;
            // 
            // rdnImpEtiAuto
            // 
            rdnImpEtiAuto.AutoSize = true;
            rdnImpEtiAuto.Location = new System.Drawing.Point(10, 25);
            rdnImpEtiAuto.Name = "rdnImpEtiAuto";
            rdnImpEtiAuto.Size = new System.Drawing.Size(94, 19);
            rdnImpEtiAuto.TabIndex = 0;
            rdnImpEtiAuto.Text = "Automatique";
            rdnImpEtiAuto.UseVisualStyleBackColor = true;
            // 
            // grbRechercheInventaire
            // 
            grbRechercheInventaire.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grbRechercheInventaire.Controls.Add(label111);
            grbRechercheInventaire.Controls.Add(chkAfficherStockSansQte);
            grbRechercheInventaire.Controls.Add(chkAfficherStockInactif);
            grbRechercheInventaire.Location = new System.Drawing.Point(548, 145);
            grbRechercheInventaire.Name = "grbRechercheInventaire";
            grbRechercheInventaire.Size = new System.Drawing.Size(480, 70);
            grbRechercheInventaire.TabIndex = 276;
            // 
            // label111
            // 
            label111.AutoSize = true;
            label111.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label111.Location = new System.Drawing.Point(-3, 0);
            label111.Name = "label111";
            label111.Size = new System.Drawing.Size(171, 15);
            label111.TabIndex = 277;
            label111.Text = "Recherche de l'inventaire";
            // 
            // chkAfficherStockSansQte
            // 
            chkAfficherStockSansQte.AutoSize = true;
            chkAfficherStockSansQte.Location = new System.Drawing.Point(10, 45);
            chkAfficherStockSansQte.Name = "chkAfficherStockSansQte";
            chkAfficherStockSansQte.Size = new System.Drawing.Size(219, 19);
            chkAfficherStockSansQte.TabIndex = 8;
            chkAfficherStockSansQte.Text = RENSATIX.Strings.en_CA.ParametreSystem.AvecQteDispoSeulement;
            chkAfficherStockSansQte.UseVisualStyleBackColor = true;
            // 
            // chkAfficherStockInactif
            // 
            chkAfficherStockInactif.AutoSize = true;
            chkAfficherStockInactif.Location = new System.Drawing.Point(10, 25);
            chkAfficherStockInactif.Name = "chkAfficherStockInactif";
            chkAfficherStockInactif.Size = new System.Drawing.Size(172, 19);
            chkAfficherStockInactif.TabIndex = 7;
            chkAfficherStockInactif.Text = RENSATIX.Strings.en_CA.ParametreSystem.IgnorerProduitInactif;
            chkAfficherStockInactif.UseVisualStyleBackColor = true;
            // 
            // lblMessageEntrepot
            // 
            lblMessageEntrepot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblMessageEntrepot.Location = new System.Drawing.Point(20, 376);
            lblMessageEntrepot.Name = "lblMessageEntrepot";
            lblMessageEntrepot.Size = new System.Drawing.Size(453, 35);
            lblMessageEntrepot.TabIndex = 275;
            lblMessageEntrepot.Text = "*** Ne pas définir d'entrepôt si chaque succursales ont leur propre entrepôt. S'applique principalement si l'entreprise fonctionne avec des points de vente sans entrepôt.";
            // 
            // cmbSuccursaleCommande
            // 
            cmbSuccursaleCommande.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSuccursaleCommande.Enabled = false;
            cmbSuccursaleCommande.FormattingEnabled = true;
            cmbSuccursaleCommande.Location = new System.Drawing.Point(23, 350);
            cmbSuccursaleCommande.Name = "cmbSuccursaleCommande";
            cmbSuccursaleCommande.Size = new System.Drawing.Size(273, 23);
            cmbSuccursaleCommande.TabIndex = 274;
            // 
            // lblEntrepotPrincipalInventaire
            // 
            lblEntrepotPrincipalInventaire.AutoSize = true;
            lblEntrepotPrincipalInventaire.Location = new System.Drawing.Point(20, 332);
            lblEntrepotPrincipalInventaire.Name = "lblEntrepotPrincipalInventaire";
            lblEntrepotPrincipalInventaire.Size = new System.Drawing.Size(321, 15);
            lblEntrepotPrincipalInventaire.TabIndex = 273;
            lblEntrepotPrincipalInventaire.Text = "Entrepôt principal des réceptions d'achat de marchandise";
            // 
            // label109
            // 
            label109.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label109.Location = new System.Drawing.Point(20, 282);
            label109.Name = "label109";
            label109.Size = new System.Drawing.Size(436, 34);
            label109.TabIndex = 272;
            label109.Text = "*** Si aucune succursale par défaut n'est configurée, la succursale sélectionnée lors de la création du bon de commande sera utilisée ***";
            // 
            // cmbSuccAFactCommande
            // 
            cmbSuccAFactCommande.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSuccAFactCommande.FormattingEnabled = true;
            cmbSuccAFactCommande.Location = new System.Drawing.Point(23, 256);
            cmbSuccAFactCommande.Name = "cmbSuccAFactCommande";
            cmbSuccAFactCommande.Size = new System.Drawing.Size(273, 23);
            cmbSuccAFactCommande.TabIndex = 271;
            cmbSuccAFactCommande.TabStop = false;
            // 
            // label110
            // 
            label110.Location = new System.Drawing.Point(20, 223);
            label110.Name = "label110";
            label110.Size = new System.Drawing.Size(506, 33);
            label110.TabIndex = 270;
            label110.Text = "Succursale à facturer pour les commandes d'achat de marchandise. Les informations de cette succursale se retrouveront dans l'en-tête du bon de commande envoyé au fournisseur.";
            // 
            // customPanel3
            // 
            customPanel3.Controls.Add(chkCacherCoutBonCommande);
            customPanel3.Controls.Add(chkCouleurCategorieHoraire);
            customPanel3.Controls.Add(label173);
            customPanel3.Controls.Add(label172);
            customPanel3.Controls.Add(label140);
            customPanel3.Controls.Add(txtMargeProfit);
            customPanel3.Controls.Add(lblInventairePrixVente);
            customPanel3.Controls.Add(chkInventaireArrondir99cents);
            customPanel3.Controls.Add(chkIgnorerTR);
            customPanel3.Controls.Add(chkNePasAffMinimunDsBO);
            customPanel3.Controls.Add(chkGrouperProduitBC);
            customPanel3.Location = new System.Drawing.Point(14, 5);
            customPanel3.Name = "customPanel3";
            customPanel3.Size = new System.Drawing.Size(1056, 134);
            customPanel3.TabIndex = 282;
            // 
            // chkCacherCoutBonCommande
            // 
            chkCacherCoutBonCommande.AutoSize = true;
            chkCacherCoutBonCommande.Location = new System.Drawing.Point(544, 57);
            chkCacherCoutBonCommande.Name = "chkCacherCoutBonCommande";
            chkCacherCoutBonCommande.Size = new System.Drawing.Size(467, 19);
            chkCacherCoutBonCommande.TabIndex = 333;
            chkCacherCoutBonCommande.TabStop = false;
            chkCacherCoutBonCommande.Text = "Ne pas afficher le coût et le total à l'impression du bon de commande fournisseur";
            chkCacherCoutBonCommande.UseVisualStyleBackColor = true;
            // 
            // chkCouleurCategorieHoraire
            // 
            chkCouleurCategorieHoraire.Location = new System.Drawing.Point(3, 95);
            chkCouleurCategorieHoraire.Name = "chkCouleurCategorieHoraire";
            chkCouleurCategorieHoraire.Size = new System.Drawing.Size(433, 35);
            chkCouleurCategorieHoraire.TabIndex = 332;
            chkCouleurCategorieHoraire.TabStop = false;
            chkCouleurCategorieHoraire.Text = "Afficher la couleur des catégories horaire dans l'horaire hebdomadaire au lieu de la couleur du statut";
            chkCouleurCategorieHoraire.UseVisualStyleBackColor = true;
            // 
            // label173
            // 
            label173.AutoSize = true;
            label173.Location = new System.Drawing.Point(407, 22);
            label173.Name = "label173";
            label173.Size = new System.Drawing.Size(18, 15);
            label173.TabIndex = 330;
            label173.Tag = "PrixVenteDefaut";
            label173.Text = "%";
            // 
            // label172
            // 
            label172.AutoSize = true;
            label172.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label172.Location = new System.Drawing.Point(6, 42);
            label172.Name = "label172";
            label172.Size = new System.Drawing.Size(349, 13);
            label172.TabIndex = 329;
            label172.Tag = "";
            label172.Text = "* Si rien n'est indiqué dans la catégorie ce paramètre sera pris en compte";
            // 
            // label140
            // 
            label140.AutoSize = true;
            label140.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label140.Location = new System.Drawing.Point(0, 0);
            label140.Name = "label140";
            label140.Size = new System.Drawing.Size(145, 15);
            label140.TabIndex = 328;
            label140.Text = "Paramètres généraux";
            // 
            // txtMargeProfit
            // 
            txtMargeProfit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtMargeProfit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtMargeProfit.ForeColor = System.Drawing.SystemColors.WindowText;
            txtMargeProfit.Location = new System.Drawing.Point(279, 20);
            txtMargeProfit.Name = "txtMargeProfit";
            txtMargeProfit.Size = new System.Drawing.Size(122, 21);
            txtMargeProfit.TabIndex = 250;
            txtMargeProfit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtMargeProfit.Validating += txtMargeProfit_Validating;
            // 
            // lblInventairePrixVente
            // 
            lblInventairePrixVente.AutoSize = true;
            lblInventairePrixVente.Location = new System.Drawing.Point(6, 22);
            lblInventairePrixVente.Name = "lblInventairePrixVente";
            lblInventairePrixVente.Size = new System.Drawing.Size(267, 15);
            lblInventairePrixVente.TabIndex = 248;
            lblInventairePrixVente.Tag = "PrixVenteDefaut";
            lblInventairePrixVente.Text = "Taux de majoration par défaut sur le coûtant net";
            // 
            // chkInventaireArrondir99cents
            // 
            chkInventaireArrondir99cents.AutoSize = true;
            chkInventaireArrondir99cents.Location = new System.Drawing.Point(3, 71);
            chkInventaireArrondir99cents.Name = "chkInventaireArrondir99cents";
            chkInventaireArrondir99cents.Size = new System.Drawing.Size(116, 19);
            chkInventaireArrondir99cents.TabIndex = 249;
            chkInventaireArrondir99cents.Text = RENSATIX.Strings.en_CA.ParametreSystem.Arrondir;
            chkInventaireArrondir99cents.UseVisualStyleBackColor = true;
            // 
            // chkIgnorerTR
            // 
            chkIgnorerTR.Location = new System.Drawing.Point(544, 4);
            chkIgnorerTR.Name = "chkIgnorerTR";
            chkIgnorerTR.Size = new System.Drawing.Size(433, 51);
            chkIgnorerTR.TabIndex = 268;
            chkIgnorerTR.TabStop = false;
            chkIgnorerTR.Text = "Ignorer le temps réservé lors de la conception des feuilles de route (Lorsque ce paramètre est activé, le système ne vous oblige pas à saisir un temps réservé pour chaque livraison)";
            chkIgnorerTR.UseVisualStyleBackColor = true;
            // 
            // chkNePasAffMinimunDsBO
            // 
            chkNePasAffMinimunDsBO.AutoSize = true;
            chkNePasAffMinimunDsBO.Location = new System.Drawing.Point(544, 107);
            chkNePasAffMinimunDsBO.Name = "chkNePasAffMinimunDsBO";
            chkNePasAffMinimunDsBO.Size = new System.Drawing.Size(462, 19);
            chkNePasAffMinimunDsBO.TabIndex = 267;
            chkNePasAffMinimunDsBO.TabStop = false;
            chkNePasAffMinimunDsBO.Text = "Ne pas afficher les produits avec un minimum/maximum dans le rapport des BO";
            chkNePasAffMinimunDsBO.UseVisualStyleBackColor = true;
            // 
            // chkGrouperProduitBC
            // 
            chkGrouperProduitBC.AutoSize = true;
            chkGrouperProduitBC.Location = new System.Drawing.Point(544, 81);
            chkGrouperProduitBC.Name = "chkGrouperProduitBC";
            chkGrouperProduitBC.Size = new System.Drawing.Size(465, 19);
            chkGrouperProduitBC.TabIndex = 269;
            chkGrouperProduitBC.TabStop = false;
            chkGrouperProduitBC.Text = "Grouper les produits identiques à l'impression du bon de commande fournisseur";
            chkGrouperProduitBC.UseVisualStyleBackColor = true;
            // 
            // tabNotification
            // 
            tabNotification.Controls.Add(grpNotifLivraison);
            tabNotification.Controls.Add(grpNotifFacturation);
            tabNotification.Controls.Add(label129);
            tabNotification.Image = null;
            tabNotification.ImageSize = new System.Drawing.Size(16, 16);
            tabNotification.Location = new System.Drawing.Point(0, 23);
            tabNotification.Name = "tabNotification";
            tabNotification.ShowCloseButton = true;
            tabNotification.Size = new System.Drawing.Size(1070, 497);
            tabNotification.TabIndex = 7;
            tabNotification.Text = "Notification";
            tabNotification.ThemesEnabled = false;
            // 
            // grpNotifLivraison
            // 
            grpNotifLivraison.Controls.Add(label131);
            grpNotifLivraison.Controls.Add(label122);
            grpNotifLivraison.Controls.Add(label123);
            grpNotifLivraison.Controls.Add(label124);
            grpNotifLivraison.Controls.Add(label125);
            grpNotifLivraison.Controls.Add(label126);
            grpNotifLivraison.Controls.Add(chkNotifierVendeurLivraison);
            grpNotifLivraison.Controls.Add(chkActiverGroupeNotifLivraison);
            grpNotifLivraison.Location = new System.Drawing.Point(20, 193);
            grpNotifLivraison.Name = "grpNotifLivraison";
            grpNotifLivraison.Size = new System.Drawing.Size(919, 201);
            grpNotifLivraison.TabIndex = 4;
            // 
            // label131
            // 
            label131.AutoSize = true;
            label131.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label131.Location = new System.Drawing.Point(0, 0);
            label131.Name = "label131";
            label131.Size = new System.Drawing.Size(337, 15);
            label131.TabIndex = 7;
            label131.Text = "Responsable du suivi des préparations et livraisons";
            // 
            // label122
            // 
            label122.AutoSize = true;
            label122.Location = new System.Drawing.Point(42, 171);
            label122.Name = "label122";
            label122.Size = new System.Drawing.Size(457, 15);
            label122.TabIndex = 8;
            label122.Text = "- Livraison reportée (Cette notification est envoyée lorsqu'une livraison est reportée)";
            // 
            // label123
            // 
            label123.Location = new System.Drawing.Point(42, 140);
            label123.Name = "label123";
            label123.Size = new System.Drawing.Size(871, 31);
            label123.TabIndex = 7;
            label123.Text = resources.GetString("label123.Text");
            // 
            // label124
            // 
            label124.AutoSize = true;
            label124.Location = new System.Drawing.Point(42, 125);
            label124.Name = "label124";
            label124.Size = new System.Drawing.Size(775, 15);
            label124.TabIndex = 6;
            label124.Text = "- Livraison expédiée (Cette notification est envoyée lorsqu'un ou plusieurs produits partiellement expédiés sont finalement expédiés en entier)";
            // 
            // label125
            // 
            label125.AutoSize = true;
            label125.Location = new System.Drawing.Point(42, 108);
            label125.Name = "label125";
            label125.Size = new System.Drawing.Size(634, 15);
            label125.TabIndex = 5;
            label125.Text = "- Livraison non expédiée (Cette notification est envoyée lorsqu'un ou plusieurs produits sont partiellement expédiés)";
            // 
            // label126
            // 
            label126.AutoSize = true;
            label126.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label126.Location = new System.Drawing.Point(19, 91);
            label126.Name = "label126";
            label126.Size = new System.Drawing.Size(132, 15);
            label126.TabIndex = 4;
            label126.Text = "Notifications comprises";
            // 
            // chkNotifierVendeurLivraison
            // 
            chkNotifierVendeurLivraison.AutoSize = true;
            chkNotifierVendeurLivraison.Enabled = false;
            chkNotifierVendeurLivraison.Location = new System.Drawing.Point(20, 58);
            chkNotifierVendeurLivraison.Name = "chkNotifierVendeurLivraison";
            chkNotifierVendeurLivraison.Size = new System.Drawing.Size(424, 19);
            chkNotifierVendeurLivraison.TabIndex = 1;
            chkNotifierVendeurLivraison.TabStop = false;
            chkNotifierVendeurLivraison.Text = "Toujours notifier les vendeurs même si le groupe de notification est activé";
            chkNotifierVendeurLivraison.UseVisualStyleBackColor = true;
            // 
            // chkActiverGroupeNotifLivraison
            // 
            chkActiverGroupeNotifLivraison.AutoSize = true;
            chkActiverGroupeNotifLivraison.Location = new System.Drawing.Point(20, 33);
            chkActiverGroupeNotifLivraison.Name = "chkActiverGroupeNotifLivraison";
            chkActiverGroupeNotifLivraison.Size = new System.Drawing.Size(195, 19);
            chkActiverGroupeNotifLivraison.TabIndex = 0;
            chkActiverGroupeNotifLivraison.TabStop = false;
            chkActiverGroupeNotifLivraison.Text = "Activer le groupe de notification";
            chkActiverGroupeNotifLivraison.UseVisualStyleBackColor = true;
            chkActiverGroupeNotifLivraison.CheckedChanged += chkActiverGroupeNotifLivraison_CheckedChanged;
            // 
            // grpNotifFacturation
            // 
            grpNotifFacturation.Controls.Add(label130);
            grpNotifFacturation.Controls.Add(label127);
            grpNotifFacturation.Controls.Add(label128);
            grpNotifFacturation.Controls.Add(chkNotifierVendeurFacturation);
            grpNotifFacturation.Controls.Add(chkActiverGroupeNotifFacturation);
            grpNotifFacturation.Location = new System.Drawing.Point(20, 20);
            grpNotifFacturation.Name = "grpNotifFacturation";
            grpNotifFacturation.Size = new System.Drawing.Size(919, 144);
            grpNotifFacturation.TabIndex = 3;
            // 
            // label130
            // 
            label130.AutoSize = true;
            label130.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label130.Location = new System.Drawing.Point(0, 0);
            label130.Name = "label130";
            label130.Size = new System.Drawing.Size(199, 15);
            label130.TabIndex = 6;
            label130.Text = "Responsable de la facturation";
            // 
            // label127
            // 
            label127.AutoSize = true;
            label127.Location = new System.Drawing.Point(40, 110);
            label127.Name = "label127";
            label127.Size = new System.Drawing.Size(811, 15);
            label127.TabIndex = 3;
            label127.Text = "- Dossier prêt à être facturé (Cette notification est envoyée lorsque tous les produits du bon de vente sont livrés et tous les bons de livraison expédiés)";
            // 
            // label128
            // 
            label128.AutoSize = true;
            label128.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label128.Location = new System.Drawing.Point(17, 93);
            label128.Name = "label128";
            label128.Size = new System.Drawing.Size(132, 15);
            label128.TabIndex = 2;
            label128.Text = "Notifications comprises";
            // 
            // chkNotifierVendeurFacturation
            // 
            chkNotifierVendeurFacturation.AutoSize = true;
            chkNotifierVendeurFacturation.Enabled = false;
            chkNotifierVendeurFacturation.Location = new System.Drawing.Point(20, 58);
            chkNotifierVendeurFacturation.Name = "chkNotifierVendeurFacturation";
            chkNotifierVendeurFacturation.Size = new System.Drawing.Size(424, 19);
            chkNotifierVendeurFacturation.TabIndex = 1;
            chkNotifierVendeurFacturation.TabStop = false;
            chkNotifierVendeurFacturation.Text = "Toujours notifier les vendeurs même si le groupe de notification est activé";
            chkNotifierVendeurFacturation.UseVisualStyleBackColor = true;
            // 
            // chkActiverGroupeNotifFacturation
            // 
            chkActiverGroupeNotifFacturation.AutoSize = true;
            chkActiverGroupeNotifFacturation.Location = new System.Drawing.Point(20, 33);
            chkActiverGroupeNotifFacturation.Name = "chkActiverGroupeNotifFacturation";
            chkActiverGroupeNotifFacturation.Size = new System.Drawing.Size(195, 19);
            chkActiverGroupeNotifFacturation.TabIndex = 0;
            chkActiverGroupeNotifFacturation.TabStop = false;
            chkActiverGroupeNotifFacturation.Text = "Activer le groupe de notification";
            chkActiverGroupeNotifFacturation.UseVisualStyleBackColor = true;
            chkActiverGroupeNotifFacturation.CheckedChanged += chkActiverGroupeNotifFacturation_CheckedChanged;
            // 
            // label129
            // 
            label129.AutoSize = true;
            label129.Location = new System.Drawing.Point(17, 466);
            label129.Name = "label129";
            label129.Size = new System.Drawing.Size(1014, 15);
            label129.TabIndex = 5;
            label129.Text = "*** En activant un groupe de notification, les vendeurs ne recevront plus les notifications faisant parties de ce groupe à moins d'avoir activer le paramètre « Toujours notifier les vendeurs »";
            // 
            // tabEnvironnement
            // 
            tabEnvironnement.Controls.Add(btnCalculerLatence);
            tabEnvironnement.Controls.Add(lblEnvironnementConfiguration);
            tabEnvironnement.Controls.Add(grpRepertoires);
            tabEnvironnement.Controls.Add(grbCheminsAcces);
            tabEnvironnement.Image = null;
            tabEnvironnement.ImageSize = new System.Drawing.Size(16, 16);
            tabEnvironnement.Location = new System.Drawing.Point(0, 23);
            tabEnvironnement.Name = "tabEnvironnement";
            tabEnvironnement.ShowCloseButton = true;
            tabEnvironnement.Size = new System.Drawing.Size(1070, 497);
            tabEnvironnement.TabIndex = 8;
            tabEnvironnement.Text = "Environnement";
            tabEnvironnement.ThemesEnabled = false;
            // 
            // btnCalculerLatence
            // 
            btnCalculerLatence.Image = null;
            btnCalculerLatence.Location = new System.Drawing.Point(34, 469);
            btnCalculerLatence.Name = "btnCalculerLatence";
            btnCalculerLatence.Size = new System.Drawing.Size(120, 23);
            btnCalculerLatence.TabIndex = 350;
            btnCalculerLatence.TabStop = false;
            btnCalculerLatence.Text = "Calculer la latence";
            btnCalculerLatence.Click += btnCalculerLatence_Click;
            // 
            // lblEnvironnementConfiguration
            // 
            lblEnvironnementConfiguration.AutoSize = true;
            lblEnvironnementConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblEnvironnementConfiguration.ForeColor = System.Drawing.Color.Red;
            lblEnvironnementConfiguration.Location = new System.Drawing.Point(7, 13);
            lblEnvironnementConfiguration.Name = "lblEnvironnementConfiguration";
            lblEnvironnementConfiguration.Size = new System.Drawing.Size(564, 15);
            lblEnvironnementConfiguration.TabIndex = 317;
            lblEnvironnementConfiguration.Text = "Veuillez noter que les répertoires et les applications doivent être configurés par usager\r\n";
            // 
            // grpRepertoires
            // 
            grpRepertoires.Controls.Add(lblInfoListePrix);
            grpRepertoires.Controls.Add(chkListePrixMode);
            grpRepertoires.Controls.Add(pnlListeDePrix);
            grpRepertoires.Controls.Add(btnApplyDirectoriesAllUsers);
            grpRepertoires.Controls.Add(label132);
            grpRepertoires.Controls.Add(txtPiecesJointes);
            grpRepertoires.Controls.Add(lblEnvironnementPiecesJointes);
            grpRepertoires.Controls.Add(btnPiecesJointes);
            grpRepertoires.Location = new System.Drawing.Point(20, 47);
            grpRepertoires.Name = "grpRepertoires";
            grpRepertoires.Size = new System.Drawing.Size(1039, 132);
            grpRepertoires.TabIndex = 5;
            // 
            // lblInfoListePrix
            // 
            lblInfoListePrix.AutoSize = true;
            lblInfoListePrix.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblInfoListePrix.Location = new System.Drawing.Point(62, 47);
            lblInfoListePrix.Name = "lblInfoListePrix";
            lblInfoListePrix.Size = new System.Drawing.Size(773, 15);
            lblInfoListePrix.TabIndex = 321;
            lblInfoListePrix.Text = "Veuillez garder ce paramètre décocher si vous êtes un client Cloud. Ce paramètre est utile si vous utilisez la solution Rensatix sur un serveur.";
            // 
            // chkListePrixMode
            // 
            chkListePrixMode.AutoSize = true;
            chkListePrixMode.Location = new System.Drawing.Point(14, 25);
            chkListePrixMode.Name = "chkListePrixMode";
            chkListePrixMode.Size = new System.Drawing.Size(308, 19);
            chkListePrixMode.TabIndex = 319;
            chkListePrixMode.Text = "Utiliser les listes de prix avec un répertoire Windows";
            chkListePrixMode.UseVisualStyleBackColor = true;
            chkListePrixMode.CheckedChanged += chkListePrixMode_CheckedChanged;
            // 
            // pnlListeDePrix
            // 
            pnlListeDePrix.Controls.Add(txtListeDePrix);
            pnlListeDePrix.Controls.Add(lblEnvironnementListeDesPrix);
            pnlListeDePrix.Controls.Add(btnListeDePrix);
            pnlListeDePrix.Location = new System.Drawing.Point(3, 71);
            pnlListeDePrix.Name = "pnlListeDePrix";
            pnlListeDePrix.Size = new System.Drawing.Size(951, 25);
            pnlListeDePrix.TabIndex = 318;
            pnlListeDePrix.Visible = false;
            // 
            // txtListeDePrix
            // 
            txtListeDePrix.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtListeDePrix.Location = new System.Drawing.Point(121, 1);
            txtListeDePrix.Name = "txtListeDePrix";
            txtListeDePrix.ReadOnly = true;
            txtListeDePrix.Size = new System.Drawing.Size(756, 21);
            txtListeDePrix.TabIndex = 319;
            // 
            // lblEnvironnementListeDesPrix
            // 
            lblEnvironnementListeDesPrix.AutoSize = true;
            lblEnvironnementListeDesPrix.Location = new System.Drawing.Point(8, 4);
            lblEnvironnementListeDesPrix.Name = "lblEnvironnementListeDesPrix";
            lblEnvironnementListeDesPrix.Size = new System.Drawing.Size(79, 15);
            lblEnvironnementListeDesPrix.TabIndex = 320;
            lblEnvironnementListeDesPrix.Text = "Liste des prix";
            // 
            // btnListeDePrix
            // 
            btnListeDePrix.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnListeDePrix.Cursor = System.Windows.Forms.Cursors.Hand;
            btnListeDePrix.FlatAppearance.BorderSize = 0;
            btnListeDePrix.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnListeDePrix.Image = (System.Drawing.Image)resources.GetObject("btnListeDePrix.Image");
            btnListeDePrix.Location = new System.Drawing.Point(885, -2);
            btnListeDePrix.Name = "btnListeDePrix";
            btnListeDePrix.Size = new System.Drawing.Size(38, 27);
            btnListeDePrix.TabIndex = 321;
            btnListeDePrix.UseVisualStyleBackColor = true;
            btnListeDePrix.Click += btnListeDePrix_Click;
            // 
            // btnApplyDirectoriesAllUsers
            // 
            btnApplyDirectoriesAllUsers.Image = null;
            btnApplyDirectoriesAllUsers.Location = new System.Drawing.Point(520, 3);
            btnApplyDirectoriesAllUsers.Name = "btnApplyDirectoriesAllUsers";
            btnApplyDirectoriesAllUsers.Size = new System.Drawing.Size(360, 23);
            btnApplyDirectoriesAllUsers.TabIndex = 318;
            btnApplyDirectoriesAllUsers.TabStop = false;
            btnApplyDirectoriesAllUsers.Text = "Appliquer la configuration des répertoires à tous les usagers";
            btnApplyDirectoriesAllUsers.Click += btnApplyDirectoriesAllUsers_Click;
            // 
            // label132
            // 
            label132.AutoSize = true;
            label132.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label132.Location = new System.Drawing.Point(0, 0);
            label132.Name = "label132";
            label132.Size = new System.Drawing.Size(82, 15);
            label132.TabIndex = 6;
            label132.Text = "Répertoires";
            // 
            // txtPiecesJointes
            // 
            txtPiecesJointes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtPiecesJointes.Location = new System.Drawing.Point(124, 100);
            txtPiecesJointes.Name = "txtPiecesJointes";
            txtPiecesJointes.ReadOnly = true;
            txtPiecesJointes.Size = new System.Drawing.Size(756, 21);
            txtPiecesJointes.TabIndex = 3;
            txtPiecesJointes.Visible = false;
            // 
            // lblEnvironnementPiecesJointes
            // 
            lblEnvironnementPiecesJointes.Location = new System.Drawing.Point(11, 97);
            lblEnvironnementPiecesJointes.Name = "lblEnvironnementPiecesJointes";
            lblEnvironnementPiecesJointes.Size = new System.Drawing.Size(114, 31);
            lblEnvironnementPiecesJointes.TabIndex = 10;
            lblEnvironnementPiecesJointes.Text = "Pièces jointes et photos";
            lblEnvironnementPiecesJointes.Visible = false;
            // 
            // btnPiecesJointes
            // 
            btnPiecesJointes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnPiecesJointes.Cursor = System.Windows.Forms.Cursors.Hand;
            btnPiecesJointes.FlatAppearance.BorderSize = 0;
            btnPiecesJointes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPiecesJointes.Image = (System.Drawing.Image)resources.GetObject("btnPiecesJointes.Image");
            btnPiecesJointes.Location = new System.Drawing.Point(888, 97);
            btnPiecesJointes.Name = "btnPiecesJointes";
            btnPiecesJointes.Size = new System.Drawing.Size(38, 27);
            btnPiecesJointes.TabIndex = 17;
            btnPiecesJointes.UseVisualStyleBackColor = true;
            btnPiecesJointes.Visible = false;
            btnPiecesJointes.Click += btnPiecesJointes_Click;
            // 
            // grbCheminsAcces
            // 
            grbCheminsAcces.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grbCheminsAcces.Controls.Add(pnlOutlookIntegrer);
            grbCheminsAcces.Controls.Add(btnOutlookIntegrer);
            grbCheminsAcces.Controls.Add(lblConfigurationCourrielManuelle);
            grbCheminsAcces.Controls.Add(lblMsgInfoCourriel);
            grbCheminsAcces.Controls.Add(btnEmClient);
            grbCheminsAcces.Controls.Add(btnThunderbird);
            grbCheminsAcces.Controls.Add(btnOutlook);
            grbCheminsAcces.Controls.Add(lblSelectionnerAppMessagerie);
            grbCheminsAcces.Controls.Add(btnTesterApplicationCourriel);
            grbCheminsAcces.Controls.Add(lblEmailSurCePoste);
            grbCheminsAcces.Controls.Add(pnlCourrielEnvironnement);
            grbCheminsAcces.Controls.Add(pnlApplicationsAutres);
            grbCheminsAcces.Location = new System.Drawing.Point(16, 185);
            grbCheminsAcces.Name = "grbCheminsAcces";
            grbCheminsAcces.Size = new System.Drawing.Size(922, 0);
            grbCheminsAcces.TabIndex = 4;
            // 
            // pnlOutlookIntegrer
            // 
            pnlOutlookIntegrer.Controls.Add(lblDefaultAppDocumentation);
            pnlOutlookIntegrer.Controls.Add(lblOuvrirDefaultAppWindow);
            pnlOutlookIntegrer.Controls.Add(lblOutlookIntegrerMsg01);
            pnlOutlookIntegrer.Location = new System.Drawing.Point(7, 41);
            pnlOutlookIntegrer.Name = "pnlOutlookIntegrer";
            pnlOutlookIntegrer.Size = new System.Drawing.Size(755, 33);
            pnlOutlookIntegrer.TabIndex = 355;
            pnlOutlookIntegrer.Visible = false;
            // 
            // lblDefaultAppDocumentation
            // 
            lblDefaultAppDocumentation.AutoSize = true;
            lblDefaultAppDocumentation.Cursor = System.Windows.Forms.Cursors.Hand;
            lblDefaultAppDocumentation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDefaultAppDocumentation.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblDefaultAppDocumentation.Location = new System.Drawing.Point(9, 18);
            lblDefaultAppDocumentation.Name = "lblDefaultAppDocumentation";
            lblDefaultAppDocumentation.Size = new System.Drawing.Size(132, 13);
            lblDefaultAppDocumentation.TabIndex = 355;
            lblDefaultAppDocumentation.Text = "* Documentation Microsoft";
            lblDefaultAppDocumentation.Click += lblDefaultAppDocumentation_Click;
            // 
            // lblOuvrirDefaultAppWindow
            // 
            lblOuvrirDefaultAppWindow.AutoSize = true;
            lblOuvrirDefaultAppWindow.Cursor = System.Windows.Forms.Cursors.Hand;
            lblOuvrirDefaultAppWindow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblOuvrirDefaultAppWindow.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblOuvrirDefaultAppWindow.Location = new System.Drawing.Point(595, 5);
            lblOuvrirDefaultAppWindow.Name = "lblOuvrirDefaultAppWindow";
            lblOuvrirDefaultAppWindow.Size = new System.Drawing.Size(39, 13);
            lblOuvrirDefaultAppWindow.TabIndex = 354;
            lblOuvrirDefaultAppWindow.Text = "Vérifier";
            lblOuvrirDefaultAppWindow.Click += lblOuvrirDefaultAppWindow_Click;
            // 
            // lblOutlookIntegrerMsg01
            // 
            lblOutlookIntegrerMsg01.AutoSize = true;
            lblOutlookIntegrerMsg01.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblOutlookIntegrerMsg01.Location = new System.Drawing.Point(9, 3);
            lblOutlookIntegrerMsg01.Name = "lblOutlookIntegrerMsg01";
            lblOutlookIntegrerMsg01.Size = new System.Drawing.Size(578, 15);
            lblOutlookIntegrerMsg01.TabIndex = 0;
            lblOutlookIntegrerMsg01.Text = "* Assurez-vous que votre application de courriel par défaut, pour le protocol MAILTO, soit Outlook (new) ->";
            // 
            // btnOutlookIntegrer
            // 
            btnOutlookIntegrer.Image = null;
            btnOutlookIntegrer.Location = new System.Drawing.Point(346, 114);
            btnOutlookIntegrer.Name = "btnOutlookIntegrer";
            btnOutlookIntegrer.Size = new System.Drawing.Size(220, 23);
            btnOutlookIntegrer.TabIndex = 354;
            btnOutlookIntegrer.TabStop = false;
            btnOutlookIntegrer.Text = "Outlook intégré (Windows 10 - 11)";
            btnOutlookIntegrer.Click += btnOutlookIntegrer_Click;
            // 
            // lblConfigurationCourrielManuelle
            // 
            lblConfigurationCourrielManuelle.AutoSize = true;
            lblConfigurationCourrielManuelle.Cursor = System.Windows.Forms.Cursors.Hand;
            lblConfigurationCourrielManuelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblConfigurationCourrielManuelle.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblConfigurationCourrielManuelle.Location = new System.Drawing.Point(602, 154);
            lblConfigurationCourrielManuelle.Name = "lblConfigurationCourrielManuelle";
            lblConfigurationCourrielManuelle.Size = new System.Drawing.Size(114, 13);
            lblConfigurationCourrielManuelle.TabIndex = 353;
            lblConfigurationCourrielManuelle.Text = "Configuration manuelle";
            lblConfigurationCourrielManuelle.Click += lblConfigurationCourrielManuelle_Click;
            // 
            // lblMsgInfoCourriel
            // 
            lblMsgInfoCourriel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblMsgInfoCourriel.Location = new System.Drawing.Point(16, 142);
            lblMsgInfoCourriel.Name = "lblMsgInfoCourriel";
            lblMsgInfoCourriel.Size = new System.Drawing.Size(774, 32);
            lblMsgInfoCourriel.TabIndex = 352;
            lblMsgInfoCourriel.Text = resources.GetString("lblMsgInfoCourriel.Text");
            // 
            // btnEmClient
            // 
            btnEmClient.Image = null;
            btnEmClient.Location = new System.Drawing.Point(247, 114);
            btnEmClient.Name = "btnEmClient";
            btnEmClient.Size = new System.Drawing.Size(93, 23);
            btnEmClient.TabIndex = 351;
            btnEmClient.TabStop = false;
            btnEmClient.Text = "eM Client";
            btnEmClient.Click += btnEmClient_Click;
            // 
            // btnThunderbird
            // 
            btnThunderbird.Image = null;
            btnThunderbird.Location = new System.Drawing.Point(148, 114);
            btnThunderbird.Name = "btnThunderbird";
            btnThunderbird.Size = new System.Drawing.Size(93, 23);
            btnThunderbird.TabIndex = 350;
            btnThunderbird.TabStop = false;
            btnThunderbird.Text = "Thunderbird";
            btnThunderbird.Click += btnThunderbird_Click;
            // 
            // btnOutlook
            // 
            btnOutlook.Image = null;
            btnOutlook.Location = new System.Drawing.Point(19, 114);
            btnOutlook.Name = "btnOutlook";
            btnOutlook.Size = new System.Drawing.Size(120, 23);
            btnOutlook.TabIndex = 349;
            btnOutlook.TabStop = false;
            btnOutlook.Text = "Outlook Office 365";
            btnOutlook.Click += btnOutlook_Click;
            // 
            // lblSelectionnerAppMessagerie
            // 
            lblSelectionnerAppMessagerie.AutoSize = true;
            lblSelectionnerAppMessagerie.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblSelectionnerAppMessagerie.Location = new System.Drawing.Point(4, 90);
            lblSelectionnerAppMessagerie.Name = "lblSelectionnerAppMessagerie";
            lblSelectionnerAppMessagerie.Size = new System.Drawing.Size(403, 15);
            lblSelectionnerAppMessagerie.TabIndex = 348;
            lblSelectionnerAppMessagerie.Text = "Sélectionner l'application de messagerie utilisée sur ce poste";
            // 
            // btnTesterApplicationCourriel
            // 
            btnTesterApplicationCourriel.Image = null;
            btnTesterApplicationCourriel.Location = new System.Drawing.Point(18, 18);
            btnTesterApplicationCourriel.Name = "btnTesterApplicationCourriel";
            btnTesterApplicationCourriel.Size = new System.Drawing.Size(360, 23);
            btnTesterApplicationCourriel.TabIndex = 347;
            btnTesterApplicationCourriel.TabStop = false;
            btnTesterApplicationCourriel.Text = "Tester le fonctionnement avec";
            btnTesterApplicationCourriel.Visible = false;
            btnTesterApplicationCourriel.Click += btnTesterApplicationCourriel_Click;
            // 
            // lblEmailSurCePoste
            // 
            lblEmailSurCePoste.AutoSize = true;
            lblEmailSurCePoste.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblEmailSurCePoste.ForeColor = System.Drawing.Color.Red;
            lblEmailSurCePoste.Location = new System.Drawing.Point(-3, 0);
            lblEmailSurCePoste.Name = "lblEmailSurCePoste";
            lblEmailSurCePoste.Size = new System.Drawing.Size(343, 15);
            lblEmailSurCePoste.TabIndex = 346;
            lblEmailSurCePoste.Text = "Application de messagerie configurée sur ce poste : ";
            lblEmailSurCePoste.Visible = false;
            // 
            // pnlCourrielEnvironnement
            // 
            pnlCourrielEnvironnement.Controls.Add(btnApplyApplicationsAllUsers);
            pnlCourrielEnvironnement.Controls.Add(label133);
            pnlCourrielEnvironnement.Controls.Add(rdnEMClient);
            pnlCourrielEnvironnement.Controls.Add(txtCourrielEnvironnement);
            pnlCourrielEnvironnement.Controls.Add(rdnThunderbird);
            pnlCourrielEnvironnement.Controls.Add(lblEnvironnementCourriel);
            pnlCourrielEnvironnement.Controls.Add(rdnOutlook);
            pnlCourrielEnvironnement.Controls.Add(btnCourriel);
            pnlCourrielEnvironnement.Controls.Add(label87);
            pnlCourrielEnvironnement.Location = new System.Drawing.Point(801, 135);
            pnlCourrielEnvironnement.Name = "pnlCourrielEnvironnement";
            pnlCourrielEnvironnement.Size = new System.Drawing.Size(323, 114);
            pnlCourrielEnvironnement.TabIndex = 33;
            pnlCourrielEnvironnement.Visible = false;
            // 
            // btnApplyApplicationsAllUsers
            // 
            btnApplyApplicationsAllUsers.Image = null;
            btnApplyApplicationsAllUsers.Location = new System.Drawing.Point(432, 48);
            btnApplyApplicationsAllUsers.Name = "btnApplyApplicationsAllUsers";
            btnApplyApplicationsAllUsers.Size = new System.Drawing.Size(360, 23);
            btnApplyApplicationsAllUsers.TabIndex = 338;
            btnApplyApplicationsAllUsers.TabStop = false;
            btnApplyApplicationsAllUsers.Text = "Appliquer la configuration des applications à tous les usagers";
            btnApplyApplicationsAllUsers.Click += btnApplyApplicationsAllUsers_Click;
            // 
            // label133
            // 
            label133.AutoSize = true;
            label133.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label133.Location = new System.Drawing.Point(53, 67);
            label133.Name = "label133";
            label133.Size = new System.Drawing.Size(132, 15);
            label133.TabIndex = 7;
            label133.Text = "Applications (*.exe)";
            // 
            // rdnEMClient
            // 
            rdnEMClient.AutoSize = true;
            rdnEMClient.Location = new System.Drawing.Point(295, 29);
            rdnEMClient.Name = "rdnEMClient";
            rdnEMClient.Size = new System.Drawing.Size(77, 19);
            rdnEMClient.TabIndex = 31;
            rdnEMClient.Text = "eM Client";
            rdnEMClient.UseVisualStyleBackColor = true;
            rdnEMClient.CheckedChanged += rdnEMClient_CheckedChanged;
            // 
            // txtCourrielEnvironnement
            // 
            txtCourrielEnvironnement.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtCourrielEnvironnement.Location = new System.Drawing.Point(116, 3);
            txtCourrielEnvironnement.Name = "txtCourrielEnvironnement";
            txtCourrielEnvironnement.ReadOnly = true;
            txtCourrielEnvironnement.Size = new System.Drawing.Size(161, 21);
            txtCourrielEnvironnement.TabIndex = 6;
            // 
            // rdnThunderbird
            // 
            rdnThunderbird.AutoSize = true;
            rdnThunderbird.Location = new System.Drawing.Point(197, 29);
            rdnThunderbird.Name = "rdnThunderbird";
            rdnThunderbird.Size = new System.Drawing.Size(92, 19);
            rdnThunderbird.TabIndex = 30;
            rdnThunderbird.Text = "Thunderbird";
            rdnThunderbird.UseVisualStyleBackColor = true;
            rdnThunderbird.CheckedChanged += rdnThunderbird_CheckedChanged;
            // 
            // lblEnvironnementCourriel
            // 
            lblEnvironnementCourriel.AutoSize = true;
            lblEnvironnementCourriel.Location = new System.Drawing.Point(12, 6);
            lblEnvironnementCourriel.Name = "lblEnvironnementCourriel";
            lblEnvironnementCourriel.Size = new System.Drawing.Size(49, 15);
            lblEnvironnementCourriel.TabIndex = 13;
            lblEnvironnementCourriel.Text = "Outlook";
            // 
            // rdnOutlook
            // 
            rdnOutlook.AutoSize = true;
            rdnOutlook.Checked = true;
            rdnOutlook.Location = new System.Drawing.Point(124, 29);
            rdnOutlook.Name = "rdnOutlook";
            rdnOutlook.Size = new System.Drawing.Size(67, 19);
            rdnOutlook.TabIndex = 29;
            rdnOutlook.TabStop = true;
            rdnOutlook.Text = "Outlook";
            rdnOutlook.UseVisualStyleBackColor = true;
            rdnOutlook.CheckedChanged += rdnOutlook_CheckedChanged;
            // 
            // btnCourriel
            // 
            btnCourriel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnCourriel.Cursor = System.Windows.Forms.Cursors.Hand;
            btnCourriel.FlatAppearance.BorderSize = 0;
            btnCourriel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCourriel.Image = (System.Drawing.Image)resources.GetObject("btnCourriel.Image");
            btnCourriel.Location = new System.Drawing.Point(281, 1);
            btnCourriel.Name = "btnCourriel";
            btnCourriel.Size = new System.Drawing.Size(38, 27);
            btnCourriel.TabIndex = 20;
            btnCourriel.UseVisualStyleBackColor = true;
            btnCourriel.Click += btnCourriel_Click;
            // 
            // label87
            // 
            label87.Location = new System.Drawing.Point(12, 21);
            label87.Name = "label87";
            label87.Size = new System.Drawing.Size(96, 34);
            label87.TabIndex = 28;
            label87.Text = "Application de messagerie";
            label87.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlApplicationsAutres
            // 
            pnlApplicationsAutres.Controls.Add(txtRepertoireNuage);
            pnlApplicationsAutres.Controls.Add(lblEnvironnementRepertoireNuage);
            pnlApplicationsAutres.Controls.Add(btnRepertoireNuage);
            pnlApplicationsAutres.Controls.Add(txtLecteurDeTextes);
            pnlApplicationsAutres.Controls.Add(lblEnvironnementLecteurDeTextes);
            pnlApplicationsAutres.Controls.Add(btnTableur);
            pnlApplicationsAutres.Controls.Add(btnLecteurDeTextes);
            pnlApplicationsAutres.Controls.Add(lblEnvironnementExcel);
            pnlApplicationsAutres.Controls.Add(txtTableur);
            pnlApplicationsAutres.Location = new System.Drawing.Point(4, 255);
            pnlApplicationsAutres.Name = "pnlApplicationsAutres";
            pnlApplicationsAutres.Size = new System.Drawing.Size(926, 98);
            pnlApplicationsAutres.TabIndex = 32;
            pnlApplicationsAutres.Visible = false;
            // 
            // txtRepertoireNuage
            // 
            txtRepertoireNuage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtRepertoireNuage.Location = new System.Drawing.Point(116, 3);
            txtRepertoireNuage.Name = "txtRepertoireNuage";
            txtRepertoireNuage.ReadOnly = true;
            txtRepertoireNuage.Size = new System.Drawing.Size(764, 21);
            txtRepertoireNuage.TabIndex = 5;
            // 
            // lblEnvironnementRepertoireNuage
            // 
            lblEnvironnementRepertoireNuage.AutoSize = true;
            lblEnvironnementRepertoireNuage.Location = new System.Drawing.Point(11, 6);
            lblEnvironnementRepertoireNuage.Name = "lblEnvironnementRepertoireNuage";
            lblEnvironnementRepertoireNuage.Size = new System.Drawing.Size(44, 15);
            lblEnvironnementRepertoireNuage.TabIndex = 12;
            lblEnvironnementRepertoireNuage.Text = "Nuage";
            // 
            // btnRepertoireNuage
            // 
            btnRepertoireNuage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnRepertoireNuage.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRepertoireNuage.FlatAppearance.BorderSize = 0;
            btnRepertoireNuage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnRepertoireNuage.Image = (System.Drawing.Image)resources.GetObject("btnRepertoireNuage.Image");
            btnRepertoireNuage.Location = new System.Drawing.Point(883, 1);
            btnRepertoireNuage.Name = "btnRepertoireNuage";
            btnRepertoireNuage.Size = new System.Drawing.Size(38, 27);
            btnRepertoireNuage.TabIndex = 19;
            btnRepertoireNuage.UseVisualStyleBackColor = true;
            btnRepertoireNuage.Click += btnRepertoireNuage_Click;
            // 
            // txtLecteurDeTextes
            // 
            txtLecteurDeTextes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtLecteurDeTextes.Location = new System.Drawing.Point(116, 34);
            txtLecteurDeTextes.Name = "txtLecteurDeTextes";
            txtLecteurDeTextes.ReadOnly = true;
            txtLecteurDeTextes.Size = new System.Drawing.Size(764, 21);
            txtLecteurDeTextes.TabIndex = 21;
            // 
            // lblEnvironnementLecteurDeTextes
            // 
            lblEnvironnementLecteurDeTextes.AutoSize = true;
            lblEnvironnementLecteurDeTextes.Location = new System.Drawing.Point(11, 37);
            lblEnvironnementLecteurDeTextes.Name = "lblEnvironnementLecteurDeTextes";
            lblEnvironnementLecteurDeTextes.Size = new System.Drawing.Size(36, 15);
            lblEnvironnementLecteurDeTextes.TabIndex = 22;
            lblEnvironnementLecteurDeTextes.Text = "Word";
            // 
            // btnTableur
            // 
            btnTableur.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnTableur.Cursor = System.Windows.Forms.Cursors.Hand;
            btnTableur.FlatAppearance.BorderSize = 0;
            btnTableur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnTableur.Image = (System.Drawing.Image)resources.GetObject("btnTableur.Image");
            btnTableur.Location = new System.Drawing.Point(883, 63);
            btnTableur.Name = "btnTableur";
            btnTableur.Size = new System.Drawing.Size(38, 27);
            btnTableur.TabIndex = 27;
            btnTableur.UseVisualStyleBackColor = true;
            btnTableur.Click += btnTableur_Click;
            // 
            // btnLecteurDeTextes
            // 
            btnLecteurDeTextes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnLecteurDeTextes.Cursor = System.Windows.Forms.Cursors.Hand;
            btnLecteurDeTextes.FlatAppearance.BorderSize = 0;
            btnLecteurDeTextes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnLecteurDeTextes.Image = (System.Drawing.Image)resources.GetObject("btnLecteurDeTextes.Image");
            btnLecteurDeTextes.Location = new System.Drawing.Point(883, 32);
            btnLecteurDeTextes.Name = "btnLecteurDeTextes";
            btnLecteurDeTextes.Size = new System.Drawing.Size(38, 27);
            btnLecteurDeTextes.TabIndex = 23;
            btnLecteurDeTextes.UseVisualStyleBackColor = true;
            btnLecteurDeTextes.Click += btnLecteurDeTextes_Click;
            // 
            // lblEnvironnementExcel
            // 
            lblEnvironnementExcel.AutoSize = true;
            lblEnvironnementExcel.Location = new System.Drawing.Point(11, 68);
            lblEnvironnementExcel.Name = "lblEnvironnementExcel";
            lblEnvironnementExcel.Size = new System.Drawing.Size(37, 15);
            lblEnvironnementExcel.TabIndex = 26;
            lblEnvironnementExcel.Text = "Excel";
            // 
            // txtTableur
            // 
            txtTableur.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtTableur.Location = new System.Drawing.Point(116, 65);
            txtTableur.Name = "txtTableur";
            txtTableur.ReadOnly = true;
            txtTableur.Size = new System.Drawing.Size(764, 21);
            txtTableur.TabIndex = 25;
            // 
            // tabCourrielPersonnalise
            // 
            tabCourrielPersonnalise.Controls.Add(pnlCourrielPersonnalisesPourTous);
            tabCourrielPersonnalise.Controls.Add(lblSupprimerEntenteDePrixClient);
            tabCourrielPersonnalise.Controls.Add(lblModifierEntenteDePrixClient);
            tabCourrielPersonnalise.Controls.Add(lblNouveauEntentePrixClient);
            tabCourrielPersonnalise.Controls.Add(lblEntentePrixCourrielPerso);
            tabCourrielPersonnalise.Controls.Add(lblCourrielPersoConfiguration);
            tabCourrielPersonnalise.Controls.Add(lblSupprimerAvisPaiementFourn);
            tabCourrielPersonnalise.Controls.Add(lblModifierAvisPaiementFourn);
            tabCourrielPersonnalise.Controls.Add(lblNouvelAvisPaiementFourn);
            tabCourrielPersonnalise.Controls.Add(label156);
            tabCourrielPersonnalise.Controls.Add(lblSupprimerEtatDeCompte);
            tabCourrielPersonnalise.Controls.Add(lblModifierEtatDeCompte);
            tabCourrielPersonnalise.Controls.Add(lblNouvelleEtatDeCompteClient);
            tabCourrielPersonnalise.Controls.Add(label155);
            tabCourrielPersonnalise.Image = null;
            tabCourrielPersonnalise.ImageSize = new System.Drawing.Size(16, 16);
            tabCourrielPersonnalise.Location = new System.Drawing.Point(0, 23);
            tabCourrielPersonnalise.Name = "tabCourrielPersonnalise";
            tabCourrielPersonnalise.ShowCloseButton = true;
            tabCourrielPersonnalise.Size = new System.Drawing.Size(1070, 497);
            tabCourrielPersonnalise.TabIndex = 11;
            tabCourrielPersonnalise.Text = "Courriel personnalisé";
            tabCourrielPersonnalise.ThemesEnabled = false;
            // 
            // pnlCourrielPersonnalisesPourTous
            // 
            pnlCourrielPersonnalisesPourTous.Controls.Add(lblCourrielPersoConfiguration2);
            pnlCourrielPersonnalisesPourTous.Controls.Add(lblDemandeService);
            pnlCourrielPersonnalisesPourTous.Controls.Add(lblSupprimerDemandeService);
            pnlCourrielPersonnalisesPourTous.Controls.Add(lblNouveauDemandeService);
            pnlCourrielPersonnalisesPourTous.Controls.Add(lblModifierDemandeService);
            pnlCourrielPersonnalisesPourTous.Location = new System.Drawing.Point(3, 117);
            pnlCourrielPersonnalisesPourTous.Name = "pnlCourrielPersonnalisesPourTous";
            pnlCourrielPersonnalisesPourTous.Size = new System.Drawing.Size(687, 71);
            pnlCourrielPersonnalisesPourTous.TabIndex = 351;
            // 
            // lblCourrielPersoConfiguration2
            // 
            lblCourrielPersoConfiguration2.AutoSize = true;
            lblCourrielPersoConfiguration2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCourrielPersoConfiguration2.ForeColor = System.Drawing.Color.Red;
            lblCourrielPersoConfiguration2.Location = new System.Drawing.Point(4, 11);
            lblCourrielPersoConfiguration2.Name = "lblCourrielPersoConfiguration2";
            lblCourrielPersoConfiguration2.Size = new System.Drawing.Size(465, 15);
            lblCourrielPersoConfiguration2.TabIndex = 351;
            lblCourrielPersoConfiguration2.Text = "Le courriel personnalisé ci-dessous est configuré pour tous les usagers";
            // 
            // lblDemandeService
            // 
            lblDemandeService.AutoSize = true;
            lblDemandeService.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblDemandeService.Location = new System.Drawing.Point(28, 37);
            lblDemandeService.Name = "lblDemandeService";
            lblDemandeService.Size = new System.Drawing.Size(120, 15);
            lblDemandeService.TabIndex = 347;
            lblDemandeService.Text = "Demande de service";
            // 
            // lblSupprimerDemandeService
            // 
            lblSupprimerDemandeService.AutoSize = true;
            lblSupprimerDemandeService.Cursor = System.Windows.Forms.Cursors.Hand;
            lblSupprimerDemandeService.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblSupprimerDemandeService.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblSupprimerDemandeService.Location = new System.Drawing.Point(198, 39);
            lblSupprimerDemandeService.Name = "lblSupprimerDemandeService";
            lblSupprimerDemandeService.Size = new System.Drawing.Size(60, 13);
            lblSupprimerDemandeService.TabIndex = 350;
            lblSupprimerDemandeService.Text = "(Supprimer)";
            lblSupprimerDemandeService.Click += lblSupprimerDemandeService_Click;
            // 
            // lblNouveauDemandeService
            // 
            lblNouveauDemandeService.AutoSize = true;
            lblNouveauDemandeService.Cursor = System.Windows.Forms.Cursors.Hand;
            lblNouveauDemandeService.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblNouveauDemandeService.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblNouveauDemandeService.Location = new System.Drawing.Point(320, 39);
            lblNouveauDemandeService.Name = "lblNouveauDemandeService";
            lblNouveauDemandeService.Size = new System.Drawing.Size(57, 13);
            lblNouveauDemandeService.TabIndex = 348;
            lblNouveauDemandeService.Text = "(Nouveau)";
        }

        #endregion
    }
}
