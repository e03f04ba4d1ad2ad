using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Flickering;
using System;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmAuthentification
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAuthentification));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.btnSeConnecter = new Qios.DevSuite.Components.QButton();
            this.btnRensatix8 = new Qios.DevSuite.Components.QButton();
            this.lblVersionWeb = new System.Windows.Forms.Label();
            this.lblConnexionMessage = new System.Windows.Forms.Label();
            this.picErreur = new System.Windows.Forms.PictureBox();
            this.qGlobalColorSchemeManager1 = new Qios.DevSuite.Components.QGlobalColorSchemeManager(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pcRetourLogin = new System.Windows.Forms.PictureBox();
            this.lblSecuriteConnexion = new System.Windows.Forms.Label();
            this.pcLock = new System.Windows.Forms.PictureBox();
            this.pcLoading = new System.Windows.Forms.PictureBox();
            this.pnlSuccursales = new RENSATIX.Flickering.CustomPanel();
            this.cmbSuccursale = new System.Windows.Forms.ComboBox();
            this.label = new System.Windows.Forms.Label();
            this.pnlConnexion = new RENSATIX.Flickering.CustomPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMotDePasse = new System.Windows.Forms.TextBox();
            this.lblCourriel = new System.Windows.Forms.Label();
            this.txtCourriel = new System.Windows.Forms.TextBox();
            this.btnAfficherMotDePasse = new System.Windows.Forms.PictureBox();
            this.pnlCompagnies = new RENSATIX.Flickering.CustomPanel();
            this.btnRechercherCompagnies = new System.Windows.Forms.Button();
            this.cmbCompagnies = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picErreur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcRetourLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcLock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcLoading)).BeginInit();
            this.pnlSuccursales.SuspendLayout();
            this.pnlConnexion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAfficherMotDePasse)).BeginInit();
            this.pnlCompagnies.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(417, 28);
            this.qRibbonCaption1.TabIndex = 0;
            this.qRibbonCaption1.TabStop = false;
            this.qRibbonCaption1.Text = "Connexion";
            // 
            // btnSeConnecter
            // 
            this.btnSeConnecter.Appearance.BorderWidth = 0;
            this.btnSeConnecter.Appearance.MetallicInnerGlowWidth = 0;
            this.btnSeConnecter.Appearance.MetallicOffset = 0;
            this.btnSeConnecter.Appearance.MetallicShineIntensity = 20;
            this.btnSeConnecter.ColorScheme.ButtonBackground1.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(119)))), ((int)(((byte)(171))))), false);
            this.btnSeConnecter.ColorScheme.ButtonBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.ControlLight, false);
            this.btnSeConnecter.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.btnSeConnecter.ColorScheme.ButtonFocusedInnerGlow.SetColor("VistaBlack", System.Drawing.SystemColors.HotTrack, false);
            this.btnSeConnecter.ColorScheme.ButtonHotBackground1.SetColor("VistaBlack", System.Drawing.SystemColors.HotTrack, false);
            this.btnSeConnecter.ColorScheme.ButtonHotBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.btnSeConnecter.ColorScheme.ButtonHotBorder.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.btnSeConnecter.ColorScheme.ButtonHotText.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnSeConnecter.ColorScheme.ButtonPressedBackground1.SetColor("VistaBlack", System.Drawing.SystemColors.HotTrack, false);
            this.btnSeConnecter.ColorScheme.ButtonPressedBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.btnSeConnecter.ColorScheme.ButtonPressedBorder.SetColor("VistaBlack", System.Drawing.Color.Transparent, false);
            this.btnSeConnecter.ColorScheme.ButtonPressedText.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnSeConnecter.ColorScheme.ButtonText.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnSeConnecter.ColorScheme.TextColor.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnSeConnecter.Configuration.FontDefinition = new Qios.DevSuite.Components.QFontDefinition(null, true, false, false, false, ((float)(12)));
            this.btnSeConnecter.Configuration.FontDefinitionFocused = new Qios.DevSuite.Components.QFontDefinition(null, true, false, false, false, ((float)(12)));
            this.btnSeConnecter.Configuration.FontDefinitionHot = new Qios.DevSuite.Components.QFontDefinition(null, true, false, false, false, ((float)(12)));
            this.btnSeConnecter.Configuration.FontDefinitionPressed = new Qios.DevSuite.Components.QFontDefinition(null, true, false, false, false, ((float)(12)));
            this.btnSeConnecter.Configuration.Padding = new Qios.DevSuite.Components.QPadding(0, 0, 1, 0);
            this.btnSeConnecter.Configuration.TextConfiguration.Visible = (Qios.DevSuite.Components.QTristateBool)(2);
            this.btnSeConnecter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSeConnecter.Image = null;
            this.btnSeConnecter.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSeConnecter.Location = new System.Drawing.Point(57, 298);
            this.btnSeConnecter.Name = "btnSeConnecter";
            this.btnSeConnecter.Size = new System.Drawing.Size(306, 35);
            this.btnSeConnecter.TabIndex = 4;
            this.btnSeConnecter.Text = "Connexion";
            this.btnSeConnecter.Click += new System.EventHandler(this.btnOK);
            // 
            // btnRensatix8
            // 
            this.btnRensatix8.Appearance.MetallicInnerGlowWidth = 0;
            this.btnRensatix8.Appearance.MetallicOffset = 0;
            this.btnRensatix8.Appearance.MetallicShineIntensity = 20;
            this.btnRensatix8.ColorScheme.ButtonBackground1.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(229)))), ((int)(((byte)(243))))), false);
            this.btnRensatix8.ColorScheme.ButtonBackground2.SetColor("VistaBlack", System.Drawing.Color.White, false);
            this.btnRensatix8.ColorScheme.ButtonBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(119)))), ((int)(((byte)(171))))), false);
            this.btnRensatix8.ColorScheme.ButtonFocusedInnerGlow.SetColor("VistaBlack", System.Drawing.SystemColors.HotTrack, false);
            this.btnRensatix8.ColorScheme.ButtonHotBackground1.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(211)))), ((int)(((byte)(236))))), false);
            this.btnRensatix8.ColorScheme.ButtonHotBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.btnRensatix8.ColorScheme.ButtonHotBorder.SetColor("VistaBlack", System.Drawing.SystemColors.HotTrack, false);
            this.btnRensatix8.ColorScheme.ButtonHotText.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(55)))), ((int)(((byte)(90))))), false);
            this.btnRensatix8.ColorScheme.ButtonPressedBackground1.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(195)))), ((int)(((byte)(230))))), false);
            this.btnRensatix8.ColorScheme.ButtonPressedBackground2.SetColor("VistaBlack", System.Drawing.SystemColors.Window, false);
            this.btnRensatix8.ColorScheme.ButtonPressedBorder.SetColor("VistaBlack", System.Drawing.SystemColors.HotTrack, false);
            this.btnRensatix8.ColorScheme.ButtonPressedText.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(55)))), ((int)(((byte)(90))))), false);
            this.btnRensatix8.ColorScheme.ButtonText.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(55)))), ((int)(((byte)(90))))), false);
            this.btnRensatix8.ColorScheme.TextColor.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(55)))), ((int)(((byte)(90))))), false);
            this.btnRensatix8.Configuration.FontDefinition = new Qios.DevSuite.Components.QFontDefinition(null, true, false, false, false, ((float)(11)));
            this.btnRensatix8.Configuration.FontDefinitionFocused = new Qios.DevSuite.Components.QFontDefinition(null, true, false, false, false, ((float)(11)));
            this.btnRensatix8.Configuration.FontDefinitionHot = new Qios.DevSuite.Components.QFontDefinition(null, true, false, false, false, ((float)(11)));
            this.btnRensatix8.Configuration.FontDefinitionPressed = new Qios.DevSuite.Components.QFontDefinition(null, true, false, false, false, ((float)(11)));
            this.btnRensatix8.Configuration.Padding = new Qios.DevSuite.Components.QPadding(0, 0, 1, 0);
            this.btnRensatix8.Configuration.TextConfiguration.Visible = (Qios.DevSuite.Components.QTristateBool)(2);
            this.btnRensatix8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRensatix8.Image = null;
            this.btnRensatix8.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRensatix8.Location = new System.Drawing.Point(57, 343);
            this.btnRensatix8.Name = "btnRensatix8";
            this.btnRensatix8.Size = new System.Drawing.Size(306, 35);
            this.btnRensatix8.TabIndex = 5;
            this.btnRensatix8.Text = "Ouvrir et installer Rensatix 8.0";
            this.btnRensatix8.Click += new System.EventHandler(this.btnRensatix8_Click);
            // 
            // lblVersionWeb
            // 
            this.lblVersionWeb.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersionWeb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(55)))), ((int)(((byte)(90)))));
            this.lblVersionWeb.Location = new System.Drawing.Point(57, 381);
            this.lblVersionWeb.Name = "lblVersionWeb";
            this.lblVersionWeb.Size = new System.Drawing.Size(306, 18);
            this.lblVersionWeb.TabIndex = 46;
            this.lblVersionWeb.Text = "Accéder à la version Web";
            this.lblVersionWeb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConnexionMessage
            // 
            this.lblConnexionMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConnexionMessage.ForeColor = System.Drawing.Color.Red;
            this.lblConnexionMessage.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblConnexionMessage.Location = new System.Drawing.Point(57, 250);
            this.lblConnexionMessage.Name = "lblConnexionMessage";
            this.lblConnexionMessage.Size = new System.Drawing.Size(315, 45);
            this.lblConnexionMessage.TabIndex = 8;
            // 
            // picErreur
            // 
            this.picErreur.Image = global::RENSATIX.Properties.Resources.erreur;
            this.picErreur.Location = new System.Drawing.Point(16, 262);
            this.picErreur.Name = "picErreur";
            this.picErreur.Size = new System.Drawing.Size(32, 32);
            this.picErreur.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picErreur.TabIndex = 9;
            this.picErreur.TabStop = false;
            this.picErreur.Visible = false;
            // 
            // qGlobalColorSchemeManager1
            // 
            this.qGlobalColorSchemeManager1.Global.CurrentTheme = "VistaBlack";
            this.qGlobalColorSchemeManager1.Global.InheritCurrentThemeFromWindows = false;
            this.qGlobalColorSchemeManager1.Global.RibbonFormBackground1.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224))))), false);
            this.qGlobalColorSchemeManager1.Global.RibbonFormBackground2.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224))))), false);
            this.qGlobalColorSchemeManager1.Global.RibbonFormBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70))))), false);
            this.qGlobalColorSchemeManager1.Global.RibbonFormInactiveBackground1.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224))))), false);
            this.qGlobalColorSchemeManager1.Global.RibbonFormInactiveBackground2.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(219)))), ((int)(((byte)(224))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBackground1.ColorReference = "@TabPageBackground1";
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBackground2.ColorReference = "@TabPageBackground1";
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBorder.SetColor("Default", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonActiveBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBackground1.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBackground2.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("Default", System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(234)))), ((int)(((byte)(226))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(234)))), ((int)(((byte)(226))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(234)))), ((int)(((byte)(226))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(234)))), ((int)(((byte)(226))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("HighContrast", System.Drawing.SystemColors.Control, false);
            this.qGlobalColorSchemeManager1.Global.TabButtonBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBackground1.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBackground2.SetColor("HighContrast", System.Drawing.SystemColors.ActiveCaption, false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBorder.SetColor("Default", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabButtonHotBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabControlBackground1.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabControlBackground2.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabControlBorder.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabControlContentBackground1.ColorReference = "@TabStripBackground1";
            this.qGlobalColorSchemeManager1.Global.TabControlContentBackground2.ColorReference = "@TabStripBackground2";
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("Default", System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(157)))), ((int)(((byte)(169))))), false);
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(157)))), ((int)(((byte)(169))))), false);
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(157)))), ((int)(((byte)(169))))), false);
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(157)))), ((int)(((byte)(169))))), false);
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("HighContrast", System.Drawing.SystemColors.ControlDark, false);
            this.qGlobalColorSchemeManager1.Global.TabControlContentBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(157)))), ((int)(((byte)(169))))), false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground1.SetColor("LunaBlue", System.Drawing.SystemColors.Control, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground1.SetColor("LunaOlive", System.Drawing.SystemColors.Control, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground1.SetColor("LunaSilver", System.Drawing.SystemColors.Control, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground1.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241))))), false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground2.SetColor("Default", System.Drawing.Color.White, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground2.SetColor("LunaBlue", System.Drawing.Color.White, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground2.SetColor("LunaOlive", System.Drawing.Color.White, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground2.SetColor("LunaSilver", System.Drawing.Color.White, false);
            this.qGlobalColorSchemeManager1.Global.TabPageBackground2.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241))))), false);
            this.qGlobalColorSchemeManager1.Global.TabPageBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripBackground1.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabStripBackground2.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabStripBorder.SetColor("Default", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBackground1.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBackground2.ColorReference = "@Transparent";
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBorder.SetColor("Default", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBorder.SetColor("LunaBlue", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBorder.SetColor("LunaOlive", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBorder.SetColor("LunaSilver", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            this.qGlobalColorSchemeManager1.Global.TabStripNavigationAreaBorder.SetColor("VistaBlack", System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(167)))), ((int)(((byte)(180))))), false);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 45);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(384, 91);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 32;
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.Window;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(16, 137);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(385, 2);
            this.label3.TabIndex = 33;
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Visible = false;
            // 
            // pcRetourLogin
            // 
            this.pcRetourLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pcRetourLogin.Image = ((System.Drawing.Image)(resources.GetObject("pcRetourLogin.Image")));
            this.pcRetourLogin.Location = new System.Drawing.Point(16, 300);
            this.pcRetourLogin.Name = "pcRetourLogin";
            this.pcRetourLogin.Size = new System.Drawing.Size(32, 32);
            this.pcRetourLogin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pcRetourLogin.TabIndex = 42;
            this.pcRetourLogin.TabStop = false;
            this.pcRetourLogin.Visible = false;
            this.pcRetourLogin.Click += new System.EventHandler(this.pcRetourLogin_Click);
            // 
            // lblSecuriteConnexion
            // 
            this.lblSecuriteConnexion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecuriteConnexion.ForeColor = System.Drawing.Color.Black;
            this.lblSecuriteConnexion.Location = new System.Drawing.Point(112, 275);
            this.lblSecuriteConnexion.Name = "lblSecuriteConnexion";
            this.lblSecuriteConnexion.Size = new System.Drawing.Size(237, 18);
            this.lblSecuriteConnexion.TabIndex = 43;
            this.lblSecuriteConnexion.Text = "Sécurisation de la connexion en cours ...";
            this.lblSecuriteConnexion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSecuriteConnexion.Visible = false;
            // 
            // pcLock
            // 
            this.pcLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pcLock.Image = ((System.Drawing.Image)(resources.GetObject("pcLock.Image")));
            this.pcLock.Location = new System.Drawing.Point(91, 276);
            this.pcLock.Name = "pcLock";
            this.pcLock.Size = new System.Drawing.Size(16, 16);
            this.pcLock.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pcLock.TabIndex = 44;
            this.pcLock.TabStop = false;
            this.pcLock.Visible = false;
            // 
            // pcLoading
            // 
            this.pcLoading.Cursor = System.Windows.Forms.Cursors.Default;
            this.pcLoading.Image = ((System.Drawing.Image)(resources.GetObject("pcLoading.Image")));
            this.pcLoading.Location = new System.Drawing.Point(480, 263);
            this.pcLoading.Name = "pcLoading";
            this.pcLoading.Size = new System.Drawing.Size(32, 32);
            this.pcLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pcLoading.TabIndex = 45;
            this.pcLoading.TabStop = false;
            this.pcLoading.Visible = false;
            // 
            // pnlSuccursales
            // 
            this.pnlSuccursales.Controls.Add(this.cmbSuccursale);
            this.pnlSuccursales.Controls.Add(this.label);
            this.pnlSuccursales.Location = new System.Drawing.Point(467, 108);
            this.pnlSuccursales.Name = "pnlSuccursales";
            this.pnlSuccursales.Size = new System.Drawing.Size(326, 55);
            this.pnlSuccursales.TabIndex = 41;
            // 
            // cmbSuccursale
            // 
            this.cmbSuccursale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursale.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSuccursale.FormattingEnabled = true;
            this.cmbSuccursale.Location = new System.Drawing.Point(13, 25);
            this.cmbSuccursale.Name = "cmbSuccursale";
            this.cmbSuccursale.Size = new System.Drawing.Size(306, 23);
            this.cmbSuccursale.TabIndex = 2;
            this.cmbSuccursale.SelectedIndexChanged += new System.EventHandler(this.cmbSuccursale_SelectedIndexChanged);
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(119)))), ((int)(((byte)(171)))));
            this.label.Location = new System.Drawing.Point(10, 5);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(85, 15);
            this.label.TabIndex = 14;
            this.label.Text = "Succursales";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlConnexion
            // 
            this.pnlConnexion.Controls.Add(this.label1);
            this.pnlConnexion.Controls.Add(this.txtMotDePasse);
            this.pnlConnexion.Controls.Add(this.lblCourriel);
            this.pnlConnexion.Controls.Add(this.txtCourriel);
            this.pnlConnexion.Controls.Add(this.btnAfficherMotDePasse);
            this.pnlConnexion.Location = new System.Drawing.Point(43, 142);
            this.pnlConnexion.Name = "pnlConnexion";
            this.pnlConnexion.Size = new System.Drawing.Size(362, 93);
            this.pnlConnexion.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(119)))), ((int)(((byte)(171)))));
            this.label1.Location = new System.Drawing.Point(11, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 15);
            this.label1.TabIndex = 5;
            this.label1.Text = "Mot de passe";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMotDePasse
            // 
            this.txtMotDePasse.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMotDePasse.Location = new System.Drawing.Point(14, 68);
            this.txtMotDePasse.Name = "txtMotDePasse";
            this.txtMotDePasse.Size = new System.Drawing.Size(306, 21);
            this.txtMotDePasse.TabIndex = 1;
            this.txtMotDePasse.UseSystemPasswordChar = true;
            this.txtMotDePasse.TextChanged += new System.EventHandler(this.txtMotDePasse_TextChanged);
            // 
            // lblCourriel
            // 
            this.lblCourriel.AutoSize = true;
            this.lblCourriel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCourriel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(119)))), ((int)(((byte)(171)))));
            this.lblCourriel.Location = new System.Drawing.Point(11, 6);
            this.lblCourriel.Name = "lblCourriel";
            this.lblCourriel.Size = new System.Drawing.Size(58, 15);
            this.lblCourriel.TabIndex = 4;
            this.lblCourriel.Text = "Courriel";
            this.lblCourriel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCourriel
            // 
            this.txtCourriel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCourriel.Location = new System.Drawing.Point(14, 24);
            this.txtCourriel.Name = "txtCourriel";
            this.txtCourriel.Size = new System.Drawing.Size(306, 21);
            this.txtCourriel.TabIndex = 0;
            this.txtCourriel.TextChanged += new System.EventHandler(this.txtCourriel_TextChanged);
            this.txtCourriel.Validating += new System.ComponentModel.CancelEventHandler(this.txtNomUtilisateur_Validating);
            // 
            // btnAfficherMotDePasse
            // 
            this.btnAfficherMotDePasse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAfficherMotDePasse.Image = global::RENSATIX.Properties.Resources.eye;
            this.btnAfficherMotDePasse.Location = new System.Drawing.Point(325, 66);
            this.btnAfficherMotDePasse.Name = "btnAfficherMotDePasse";
            this.btnAfficherMotDePasse.Size = new System.Drawing.Size(24, 24);
            this.btnAfficherMotDePasse.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnAfficherMotDePasse.TabIndex = 10;
            this.btnAfficherMotDePasse.TabStop = false;
            this.btnAfficherMotDePasse.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAfficherMotDePasse_MouseDown);
            this.btnAfficherMotDePasse.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAfficherMotDePasse_MouseUp);
            // 
            // pnlCompagnies
            // 
            this.pnlCompagnies.Controls.Add(this.btnRechercherCompagnies);
            this.pnlCompagnies.Controls.Add(this.cmbCompagnies);
            this.pnlCompagnies.Controls.Add(this.label2);
            this.pnlCompagnies.Location = new System.Drawing.Point(467, 45);
            this.pnlCompagnies.Name = "pnlCompagnies";
            this.pnlCompagnies.Size = new System.Drawing.Size(378, 57);
            this.pnlCompagnies.TabIndex = 40;
            // 
            // btnRechercherCompagnies
            // 
            this.btnRechercherCompagnies.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRechercherCompagnies.FlatAppearance.BorderSize = 0;
            this.btnRechercherCompagnies.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRechercherCompagnies.Image = global::RENSATIX.Properties.Resources.magnifier;
            this.btnRechercherCompagnies.Location = new System.Drawing.Point(325, 25);
            this.btnRechercherCompagnies.Name = "btnRechercherCompagnies";
            this.btnRechercherCompagnies.Size = new System.Drawing.Size(23, 23);
            this.btnRechercherCompagnies.TabIndex = 294;
            this.btnRechercherCompagnies.TabStop = false;
            this.btnRechercherCompagnies.UseVisualStyleBackColor = true;
            this.btnRechercherCompagnies.Visible = false;
            this.btnRechercherCompagnies.Click += new System.EventHandler(this.btnRechercherCompagnies_Click);
            // 
            // cmbCompagnies
            // 
            this.cmbCompagnies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCompagnies.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCompagnies.FormattingEnabled = true;
            this.cmbCompagnies.Location = new System.Drawing.Point(13, 25);
            this.cmbCompagnies.Name = "cmbCompagnies";
            this.cmbCompagnies.Size = new System.Drawing.Size(306, 23);
            this.cmbCompagnies.TabIndex = 15;
            this.cmbCompagnies.SelectedIndexChanged += new System.EventHandler(this.cmbCompagnies_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(119)))), ((int)(((byte)(171)))));
            this.label2.Location = new System.Drawing.Point(10, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 15);
            this.label2.TabIndex = 12;
            this.label2.Text = "Compagnies";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmAuthentification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 410);
            this.ColorScheme.InheritCurrentThemeFromGlobal = false;
            this.ColorScheme.RibbonFormBackground1.SetColor("Default", System.Drawing.SystemColors.Window, false);
            this.ColorScheme.RibbonFormBackground2.SetColor("Default", System.Drawing.SystemColors.Window, false);
            this.Controls.Add(this.pcLoading);
            this.Controls.Add(this.pcLock);
            this.Controls.Add(this.lblSecuriteConnexion);
            this.Controls.Add(this.pnlSuccursales);
            this.Controls.Add(this.pcRetourLogin);
            this.Controls.Add(this.pnlConnexion);
            this.Controls.Add(this.picErreur);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblConnexionMessage);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnSeConnecter);
            this.Controls.Add(this.btnRensatix8);
            this.Controls.Add(this.lblVersionWeb);
            this.Controls.Add(this.qRibbonCaption1);
            this.Controls.Add(this.pnlCompagnies);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAuthentification";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connexion";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.frmAuthentification_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picErreur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcRetourLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcLock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcLoading)).EndInit();
            this.pnlSuccursales.ResumeLayout(false);
            this.pnlSuccursales.PerformLayout();
            this.pnlConnexion.ResumeLayout(false);
            this.pnlConnexion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAfficherMotDePasse)).EndInit();
            this.pnlCompagnies.ResumeLayout(false);
            this.pnlCompagnies.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public bool NouvelleCompagnie;

        public bool ApplicationExit;

        private QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.TextBox txtMotDePasse;
        private System.Windows.Forms.TextBox txtCourriel;
        private System.Windows.Forms.Label lblCourriel;
        private System.Windows.Forms.Label label1;
        private QButton btnSeConnecter;
        private QButton btnRensatix8;
        private System.Windows.Forms.Label lblVersionWeb;
        private Label lblConnexionMessage;
        private PictureBox picErreur;
        private Label label2;
        private Label label;
        private Label label3;
        private QGlobalColorSchemeManager qGlobalColorSchemeManager1;
        private ComboBox cmbCompagnies;
        private ComboBox cmbSuccursale;
        private PictureBox pictureBox1;
        private CustomPanel pnlCompagnies;
        private CustomPanel pnlSuccursales;
        private CustomPanel pnlConnexion;
        private frmAuthentification.Etape etapeEnCours;
        private PictureBox pcRetourLogin;
        private Label lblSecuriteConnexion;
        private PictureBox pcLock;
        private PictureBox pcLoading;
        private PictureBox btnAfficherMotDePasse;
        private Button btnRechercherCompagnies;

    }
}
