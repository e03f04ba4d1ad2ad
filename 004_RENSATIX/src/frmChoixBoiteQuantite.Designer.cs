namespace RENSATIX
{
    partial class frmChoixBoiteQuantite
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChoixBoiteQuantite));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAnnuler = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmConfirmer = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmActiverConversionM2 = new Qios.DevSuite.Components.QToolItem(this.components);
            this.txtBoites = new System.Windows.Forms.TextBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMorceaux = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblEquivalence = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblQteBoite = new System.Windows.Forms.Label();
            this.lblPiedCarreTotal = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblEquivalenceM2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblQteBoiteM2 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtQteM2 = new System.Windows.Forms.TextBox();
            this.qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            this.txtPalette = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            this.qitmAjouterQte = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qitmEnleverQte = new Qios.DevSuite.Components.QToolItem(this.components);
            this.qToolBar6 = new Qios.DevSuite.Components.QToolBar();
            this.qitmActiverConversion = new Qios.DevSuite.Components.QToolItem(this.components);
            this.lblEquivalencePL = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblQteBoitePL = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtQtePL = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.customPanel2 = new RENSATIX.Flickering.CustomPanel();
            this.rdxBoite = new System.Windows.Forms.RadioButton();
            this.rdxQuantite = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.customPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(587, 28);
            this.qRibbonCaption1.TabIndex = 103;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = " ";
            // 
            // qToolBar1
            // 
            this.qToolBar1.Configuration.CanClose = false;
            this.qToolBar1.Configuration.CanCustomize = false;
            this.qToolBar1.Configuration.CanMove = false;
            this.qToolBar1.Location = new System.Drawing.Point(0, 26);
            this.qToolBar1.Name = "qToolBar1";
            this.qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar1.RequestedPosition = 2;
            this.qToolBar1.RowIndex = 0;
            this.qToolBar1.Size = new System.Drawing.Size(165, 30);
            this.qToolBar1.TabIndex = 284;
            this.qToolBar1.Text = "Outils";
            this.qToolBar1.ToolBarIndex = 0;
            this.qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAnnuler,
            this.qitmConfirmer});
            // 
            // qitmAnnuler
            // 
            this.qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            this.qitmAnnuler.Title = "Fermer";
            this.qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAnnuler_MenuItemActivated);
            // 
            // qitmConfirmer
            // 
            this.qitmConfirmer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmConfirmer.Icon")));
            this.qitmConfirmer.Title = "Confirmer";
            this.qitmConfirmer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmConfirmer_MenuItemActivated);
            // 
            // qitmActiverConversionM2
            // 
            this.qitmActiverConversionM2.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmActiverConversionM2.Icon")));
            this.qitmActiverConversionM2.Title = "Activer la conversion mètre carré";
            this.qitmActiverConversionM2.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmActiverConversionM2_MenuItemActivated);
            // 
            // txtBoites
            // 
            this.txtBoites.Location = new System.Drawing.Point(146, 176);
            this.txtBoites.Name = "txtBoites";
            this.txtBoites.Size = new System.Drawing.Size(140, 21);
            this.txtBoites.TabIndex = 2;
            this.txtBoites.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBoites.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBoites_KeyDown);
            this.txtBoites.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoites_KeyPress);
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(16, 76);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(560, 30);
            this.lblMessage.TabIndex = 285;
            this.lblMessage.Text = "Veuillez saisir la quantité";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(40, 179);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 15);
            this.label4.TabIndex = 319;
            this.label4.Text = "Boîte(s)";
            // 
            // txtMorceaux
            // 
            this.txtMorceaux.Location = new System.Drawing.Point(146, 202);
            this.txtMorceaux.Name = "txtMorceaux";
            this.txtMorceaux.Size = new System.Drawing.Size(140, 21);
            this.txtMorceaux.TabIndex = 3;
            this.txtMorceaux.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMorceaux.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMorceaux_KeyDown);
            this.txtMorceaux.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMorceaux_KeyPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(40, 205);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 15);
            this.label5.TabIndex = 321;
            this.label5.Text = "Morceau(x)";
            // 
            // lblEquivalence
            // 
            this.lblEquivalence.AutoEllipsis = true;
            this.lblEquivalence.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblEquivalence.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEquivalence.Location = new System.Drawing.Point(428, 202);
            this.lblEquivalence.Name = "lblEquivalence";
            this.lblEquivalence.Size = new System.Drawing.Size(140, 21);
            this.lblEquivalence.TabIndex = 319;
            this.lblEquivalence.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(316, 205);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(69, 15);
            this.lblTotal.TabIndex = 318;
            this.lblTotal.Text = "Total en Pi²";
            // 
            // lblQteBoite
            // 
            this.lblQteBoite.AutoEllipsis = true;
            this.lblQteBoite.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblQteBoite.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblQteBoite.Location = new System.Drawing.Point(428, 176);
            this.lblQteBoite.Name = "lblQteBoite";
            this.lblQteBoite.Size = new System.Drawing.Size(140, 21);
            this.lblQteBoite.TabIndex = 317;
            this.lblQteBoite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPiedCarreTotal
            // 
            this.lblPiedCarreTotal.AutoSize = true;
            this.lblPiedCarreTotal.Location = new System.Drawing.Point(316, 179);
            this.lblPiedCarreTotal.Name = "lblPiedCarreTotal";
            this.lblPiedCarreTotal.Size = new System.Drawing.Size(99, 15);
            this.lblPiedCarreTotal.TabIndex = 283;
            this.lblPiedCarreTotal.Text = "Pi² total par boîte";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(16, 253);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(214, 15);
            this.label2.TabIndex = 324;
            this.label2.Text = "Saisir la quantité en mètre carré";
            // 
            // lblEquivalenceM2
            // 
            this.lblEquivalenceM2.AutoEllipsis = true;
            this.lblEquivalenceM2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblEquivalenceM2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEquivalenceM2.Location = new System.Drawing.Point(428, 305);
            this.lblEquivalenceM2.Name = "lblEquivalenceM2";
            this.lblEquivalenceM2.Size = new System.Drawing.Size(140, 21);
            this.lblEquivalenceM2.TabIndex = 330;
            this.lblEquivalenceM2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(316, 308);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 15);
            this.label6.TabIndex = 329;
            this.label6.Text = "Total en M²";
            // 
            // lblQteBoiteM2
            // 
            this.lblQteBoiteM2.AutoEllipsis = true;
            this.lblQteBoiteM2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblQteBoiteM2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblQteBoiteM2.Location = new System.Drawing.Point(428, 279);
            this.lblQteBoiteM2.Name = "lblQteBoiteM2";
            this.lblQteBoiteM2.Size = new System.Drawing.Size(140, 21);
            this.lblQteBoiteM2.TabIndex = 328;
            this.lblQteBoiteM2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(316, 282);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(99, 15);
            this.label9.TabIndex = 327;
            this.label9.Text = "M² total par boîte";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(40, 282);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 15);
            this.label10.TabIndex = 331;
            this.label10.Text = "Quantité";
            // 
            // txtQteM2
            // 
            this.txtQteM2.Enabled = false;
            this.txtQteM2.Location = new System.Drawing.Point(146, 279);
            this.txtQteM2.Name = "txtQteM2";
            this.txtQteM2.Size = new System.Drawing.Size(140, 21);
            this.txtQteM2.TabIndex = 4;
            this.txtQteM2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQteM2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQteM2_KeyPress);
            // 
            // qToolBar2
            // 
            this.qToolBar2.Configuration.CanClose = false;
            this.qToolBar2.Configuration.CanCustomize = false;
            this.qToolBar2.Configuration.CanMove = false;
            this.qToolBar2.Location = new System.Drawing.Point(171, 26);
            this.qToolBar2.Name = "qToolBar2";
            this.qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar2.RequestedPosition = 2;
            this.qToolBar2.RowIndex = 0;
            this.qToolBar2.Size = new System.Drawing.Size(232, 30);
            this.qToolBar2.TabIndex = 333;
            this.qToolBar2.Text = "Outils";
            this.qToolBar2.ToolBarIndex = 0;
            this.qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmActiverConversionM2});
            this.qToolBar2.Visible = false;
            // 
            // txtPalette
            // 
            this.txtPalette.Location = new System.Drawing.Point(146, 150);
            this.txtPalette.Name = "txtPalette";
            this.txtPalette.Size = new System.Drawing.Size(140, 21);
            this.txtPalette.TabIndex = 1;
            this.txtPalette.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPalette.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPalette_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(40, 152);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 15);
            this.label3.TabIndex = 335;
            this.label3.Text = "Palette(s)";
            // 
            // qToolBar3
            // 
            this.qToolBar3.Configuration.CanClose = false;
            this.qToolBar3.Configuration.CanCustomize = false;
            this.qToolBar3.Configuration.CanMove = false;
            this.qToolBar3.Location = new System.Drawing.Point(409, 26);
            this.qToolBar3.Name = "qToolBar3";
            this.qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            this.qToolBar3.RequestedPosition = 2;
            this.qToolBar3.RowIndex = 0;
            this.qToolBar3.Size = new System.Drawing.Size(159, 30);
            this.qToolBar3.TabIndex = 336;
            this.qToolBar3.Text = "Outils";
            this.qToolBar3.ToolBarIndex = 0;
            this.qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmAjouterQte,
            this.qitmEnleverQte});
            this.qToolBar3.Visible = false;
            // 
            // qitmAjouterQte
            // 
            this.qitmAjouterQte.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAjouterQte.Icon")));
            this.qitmAjouterQte.Title = "Ajouter";
            this.qitmAjouterQte.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmAjouterQte_MenuItemActivated);
            // 
            // qitmEnleverQte
            // 
            this.qitmEnleverQte.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmEnleverQte.Icon")));
            this.qitmEnleverQte.Title = "Enlever";
            this.qitmEnleverQte.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmEnleverQte_MenuItemActivated);
            // 
            // qToolBar6
            // 
            this.qToolBar6.Configuration.CanClose = false;
            this.qToolBar6.Configuration.CanCustomize = false;
            this.qToolBar6.Configuration.CanFloat = false;
            this.qToolBar6.Configuration.CanMove = false;
            this.qToolBar6.Configuration.ExpandOnItemClick = true;
            this.qToolBar6.Location = new System.Drawing.Point(418, 137);
            this.qToolBar6.Name = "qToolBar6";
            this.qToolBar6.PersistGuid = new System.Guid("1b8f556a-5962-4b19-945a-0b91bbff478f");
            this.qToolBar6.RequestedPosition = 263;
            this.qToolBar6.RowIndex = 0;
            this.qToolBar6.Size = new System.Drawing.Size(169, 30);
            this.qToolBar6.TabIndex = 337;
            this.qToolBar6.Text = "qToolBar6";
            this.qToolBar6.ToolBarIndex = 1;
            this.qToolBar6.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] {
            this.qitmActiverConversion});
            this.qToolBar6.Visible = false;
            // 
            // qitmActiverConversion
            // 
            this.qitmActiverConversion.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmActiverConversion.Icon")));
            this.qitmActiverConversion.Title = "Activer la conversion";
            this.qitmActiverConversion.ToolTip = "Activer la conversion";
            // 
            // lblEquivalencePL
            // 
            this.lblEquivalencePL.AutoEllipsis = true;
            this.lblEquivalencePL.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblEquivalencePL.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblEquivalencePL.Location = new System.Drawing.Point(428, 401);
            this.lblEquivalencePL.Name = "lblEquivalencePL";
            this.lblEquivalencePL.Size = new System.Drawing.Size(140, 21);
            this.lblEquivalencePL.TabIndex = 343;
            this.lblEquivalencePL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(316, 404);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 15);
            this.label7.TabIndex = 342;
            this.label7.Text = "Total en PL";
            // 
            // lblQteBoitePL
            // 
            this.lblQteBoitePL.AutoEllipsis = true;
            this.lblQteBoitePL.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.lblQteBoitePL.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblQteBoitePL.Location = new System.Drawing.Point(428, 375);
            this.lblQteBoitePL.Name = "lblQteBoitePL";
            this.lblQteBoitePL.Size = new System.Drawing.Size(140, 21);
            this.lblQteBoitePL.TabIndex = 341;
            this.lblQteBoitePL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(316, 378);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(99, 15);
            this.label11.TabIndex = 340;
            this.label11.Text = "PL total par unité";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(40, 378);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 15);
            this.label12.TabIndex = 344;
            this.label12.Text = "Quantité";
            // 
            // txtQtePL
            // 
            this.txtQtePL.Enabled = false;
            this.txtQtePL.Location = new System.Drawing.Point(146, 375);
            this.txtQtePL.Name = "txtQtePL";
            this.txtQtePL.Size = new System.Drawing.Size(140, 21);
            this.txtQtePL.TabIndex = 338;
            this.txtQtePL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtQtePL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtQtePL_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(16, 349);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(221, 15);
            this.label13.TabIndex = 339;
            this.label13.Text = "Saisir la quantité en pied linéaire";
            // 
            // customPanel2
            // 
            this.customPanel2.Controls.Add(this.rdxBoite);
            this.customPanel2.Controls.Add(this.rdxQuantite);
            this.customPanel2.Location = new System.Drawing.Point(43, 116);
            this.customPanel2.Name = "customPanel2";
            this.customPanel2.Size = new System.Drawing.Size(184, 28);
            this.customPanel2.TabIndex = 323;
            // 
            // rdxBoite
            // 
            this.rdxBoite.AutoSize = true;
            this.rdxBoite.Checked = true;
            this.rdxBoite.Location = new System.Drawing.Point(105, 4);
            this.rdxBoite.Name = "rdxBoite";
            this.rdxBoite.Size = new System.Drawing.Size(74, 19);
            this.rdxBoite.TabIndex = 322;
            this.rdxBoite.TabStop = true;
            this.rdxBoite.Text = "Par boîte";
            this.rdxBoite.UseVisualStyleBackColor = true;
            this.rdxBoite.Visible = false;
            this.rdxBoite.CheckedChanged += new System.EventHandler(this.rdxBoite_CheckedChanged);
            // 
            // rdxQuantite
            // 
            this.rdxQuantite.AutoSize = true;
            this.rdxQuantite.Location = new System.Drawing.Point(8, 4);
            this.rdxQuantite.Name = "rdxQuantite";
            this.rdxQuantite.Size = new System.Drawing.Size(91, 19);
            this.rdxQuantite.TabIndex = 3;
            this.rdxQuantite.Text = "Par quantité";
            this.rdxQuantite.UseVisualStyleBackColor = true;
            this.rdxQuantite.Visible = false;
            this.rdxQuantite.CheckedChanged += new System.EventHandler(this.rdxQuantite_CheckedChanged);
            // 
            // frmChoixBoiteQuantite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(587, 440);
            this.Controls.Add(this.lblEquivalencePL);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblQteBoitePL);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.txtQtePL);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtPalette);
            this.Controls.Add(this.lblEquivalenceM2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblQteBoiteM2);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtQteM2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblEquivalence);
            this.Controls.Add(this.customPanel2);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblQteBoite);
            this.Controls.Add(this.lblPiedCarreTotal);
            this.Controls.Add(this.txtMorceaux);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtBoites);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.qToolBar1);
            this.Controls.Add(this.qToolBar2);
            this.Controls.Add(this.qToolBar3);
            this.Controls.Add(this.qToolBar6);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmChoixBoiteQuantite";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " ";
            this.Shown += new System.EventHandler(this.frmChoixBoiteQuantite_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.customPanel2.ResumeLayout(false);
            this.customPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private Qios.DevSuite.Components.QToolBar qToolBar1;
        private Qios.DevSuite.Components.QToolItem qitmAnnuler;
        private Qios.DevSuite.Components.QToolItem qitmConfirmer;
        private System.Windows.Forms.TextBox txtBoites;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.RadioButton rdxQuantite;
        private System.Windows.Forms.Label lblQteBoite;
        private System.Windows.Forms.Label lblPiedCarreTotal;
        private System.Windows.Forms.Label lblEquivalence;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMorceaux;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rdxBoite;
        private RENSATIX.Flickering.CustomPanel customPanel2;
        private Qios.DevSuite.Components.QToolItem qitmActiverConversionM2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblEquivalenceM2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblQteBoiteM2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtQteM2;
        private Qios.DevSuite.Components.QToolBar qToolBar2;
        private System.Windows.Forms.TextBox txtPalette;
        private System.Windows.Forms.Label label3;
        private Qios.DevSuite.Components.QToolBar qToolBar3;
        private Qios.DevSuite.Components.QToolItem qitmAjouterQte;
        private Qios.DevSuite.Components.QToolItem qitmEnleverQte;
        private Qios.DevSuite.Components.QToolBar qToolBar6;
        private Qios.DevSuite.Components.QToolItem qitmActiverConversion;
        private System.Windows.Forms.Label lblEquivalencePL;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblQteBoitePL;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtQtePL;
        private System.Windows.Forms.Label label13;
    }
}
