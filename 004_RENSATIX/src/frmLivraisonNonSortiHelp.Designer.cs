namespace RENSATIX
{
    partial class frmLivraisonNonSortiHelp
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLivraisonNonSortiHelp));
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lblLivraison = new System.Windows.Forms.Label();
            this.btnStandard = new System.Windows.Forms.Button();
            this.btnLivraisonAvantInstallation = new System.Windows.Forms.Button();
            this.lblLivraisonAvantInstallation = new System.Windows.Forms.Label();
            this.btnCueilletteUlterieur = new System.Windows.Forms.Button();
            this.lblCueilletteUlterieur = new System.Windows.Forms.Label();
            this.btnCueilletteRemiseParVous = new System.Windows.Forms.Button();
            this.lblCueilletteRemiseParVous = new System.Windows.Forms.Label();
            this.btnCueilletteRemiseParEntrepot = new System.Windows.Forms.Button();
            this.lblCueilletteRemiseParEntrepot = new System.Windows.Forms.Label();
            this.btnClientRamasseChezFourn = new System.Windows.Forms.Button();
            this.lblClientRamasseChezFourn = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.lblInstallation = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(715, 28);
            this.qRibbonCaption1.TabIndex = 20;
            this.qRibbonCaption1.Text = "Aide";
            // 
            // lblLivraison
            // 
            this.lblLivraison.AutoSize = true;
            this.lblLivraison.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLivraison.Location = new System.Drawing.Point(60, 91);
            this.lblLivraison.Name = "lblLivraison";
            this.lblLivraison.Size = new System.Drawing.Size(334, 15);
            this.lblLivraison.TabIndex = 21;
            this.lblLivraison.Text = "Oblige l\'utilisateur à céduler son livreur à l\'horaire.";
            // 
            // btnStandard
            // 
            this.btnStandard.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnStandard.FlatAppearance.BorderSize = 0;
            this.btnStandard.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnStandard.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnStandard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStandard.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStandard.Image = ((System.Drawing.Image)(resources.GetObject("btnStandard.Image")));
            this.btnStandard.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStandard.Location = new System.Drawing.Point(23, 46);
            this.btnStandard.Name = "btnStandard";
            this.btnStandard.Size = new System.Drawing.Size(355, 42);
            this.btnStandard.TabIndex = 22;
            this.btnStandard.TabStop = false;
            this.btnStandard.Text = "Livraison";
            this.btnStandard.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStandard.UseVisualStyleBackColor = true;
            // 
            // btnLivraisonAvantInstallation
            // 
            this.btnLivraisonAvantInstallation.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnLivraisonAvantInstallation.FlatAppearance.BorderSize = 0;
            this.btnLivraisonAvantInstallation.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLivraisonAvantInstallation.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLivraisonAvantInstallation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLivraisonAvantInstallation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLivraisonAvantInstallation.Image = ((System.Drawing.Image)(resources.GetObject("btnLivraisonAvantInstallation.Image")));
            this.btnLivraisonAvantInstallation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLivraisonAvantInstallation.Location = new System.Drawing.Point(23, 198);
            this.btnLivraisonAvantInstallation.Name = "btnLivraisonAvantInstallation";
            this.btnLivraisonAvantInstallation.Size = new System.Drawing.Size(355, 42);
            this.btnLivraisonAvantInstallation.TabIndex = 24;
            this.btnLivraisonAvantInstallation.TabStop = false;
            this.btnLivraisonAvantInstallation.Text = "Livraison avant installation";
            this.btnLivraisonAvantInstallation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLivraisonAvantInstallation.UseVisualStyleBackColor = true;
            // 
            // lblLivraisonAvantInstallation
            // 
            this.lblLivraisonAvantInstallation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLivraisonAvantInstallation.Location = new System.Drawing.Point(60, 243);
            this.lblLivraisonAvantInstallation.Name = "lblLivraisonAvantInstallation";
            this.lblLivraisonAvantInstallation.Size = new System.Drawing.Size(643, 36);
            this.lblLivraisonAvantInstallation.TabIndex = 23;
            this.lblLivraisonAvantInstallation.Text = "Oblige l\'utilisateur à céduler son livreur et par la suite son fournisseur de service à l\'horaire. Départage clairement la livraison de l\'installation à l\'aide de deux dates distinctes.";
            // 
            // btnCueilletteUlterieur
            // 
            this.btnCueilletteUlterieur.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnCueilletteUlterieur.FlatAppearance.BorderSize = 0;
            this.btnCueilletteUlterieur.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCueilletteUlterieur.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCueilletteUlterieur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCueilletteUlterieur.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCueilletteUlterieur.Image = ((System.Drawing.Image)(resources.GetObject("btnCueilletteUlterieur.Image")));
            this.btnCueilletteUlterieur.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCueilletteUlterieur.Location = new System.Drawing.Point(23, 296);
            this.btnCueilletteUlterieur.Name = "btnCueilletteUlterieur";
            this.btnCueilletteUlterieur.Size = new System.Drawing.Size(355, 42);
            this.btnCueilletteUlterieur.TabIndex = 26;
            this.btnCueilletteUlterieur.TabStop = false;
            this.btnCueilletteUlterieur.Text = "Cueillette à venir";
            this.btnCueilletteUlterieur.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCueilletteUlterieur.UseVisualStyleBackColor = true;
            // 
            // lblCueilletteUlterieur
            // 
            this.lblCueilletteUlterieur.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCueilletteUlterieur.Location = new System.Drawing.Point(60, 341);
            this.lblCueilletteUlterieur.Name = "lblCueilletteUlterieur";
            this.lblCueilletteUlterieur.Size = new System.Drawing.Size(643, 32);
            this.lblCueilletteUlterieur.TabIndex = 25;
            this.lblCueilletteUlterieur.Text = "Oblige l\'utilisateur à céduler sa cueillette à l\'horaire. Est enregistrée dans l\'onglet cueillette de l\'horaire.";
            // 
            // btnCueilletteRemiseParVous
            // 
            this.btnCueilletteRemiseParVous.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnCueilletteRemiseParVous.FlatAppearance.BorderSize = 0;
            this.btnCueilletteRemiseParVous.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCueilletteRemiseParVous.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCueilletteRemiseParVous.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCueilletteRemiseParVous.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCueilletteRemiseParVous.Image = ((System.Drawing.Image)(resources.GetObject("btnCueilletteRemiseParVous.Image")));
            this.btnCueilletteRemiseParVous.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCueilletteRemiseParVous.Location = new System.Drawing.Point(23, 398);
            this.btnCueilletteRemiseParVous.Name = "btnCueilletteRemiseParVous";
            this.btnCueilletteRemiseParVous.Size = new System.Drawing.Size(536, 42);
            this.btnCueilletteRemiseParVous.TabIndex = 28;
            this.btnCueilletteRemiseParVous.TabStop = false;
            this.btnCueilletteRemiseParVous.Text = "Cueillette immédiate remise par l\'usager en cours";
            this.btnCueilletteRemiseParVous.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCueilletteRemiseParVous.UseVisualStyleBackColor = true;
            // 
            // lblCueilletteRemiseParVous
            // 
            this.lblCueilletteRemiseParVous.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCueilletteRemiseParVous.Location = new System.Drawing.Point(60, 443);
            this.lblCueilletteRemiseParVous.Name = "lblCueilletteRemiseParVous";
            this.lblCueilletteRemiseParVous.Size = new System.Drawing.Size(643, 55);
            this.lblCueilletteRemiseParVous.TabIndex = 27;
            this.lblCueilletteRemiseParVous.Text = "N\'est pas cédulée à l\'horaire et le statut de la livraison tombe automatiquement à " +
    "« Expédié ». Le personnel de l\'entrepôt n\'est pas impliqué dans le processus de pré" +
    "paration de ce bon de livraison.";
            // 
            // btnCueilletteRemiseParEntrepot
            // 
            this.btnCueilletteRemiseParEntrepot.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnCueilletteRemiseParEntrepot.FlatAppearance.BorderSize = 0;
            this.btnCueilletteRemiseParEntrepot.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCueilletteRemiseParEntrepot.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCueilletteRemiseParEntrepot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCueilletteRemiseParEntrepot.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCueilletteRemiseParEntrepot.Image = ((System.Drawing.Image)(resources.GetObject("btnCueilletteRemiseParEntrepot.Image")));
            this.btnCueilletteRemiseParEntrepot.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCueilletteRemiseParEntrepot.Location = new System.Drawing.Point(23, 510);
            this.btnCueilletteRemiseParEntrepot.Name = "btnCueilletteRemiseParEntrepot";
            this.btnCueilletteRemiseParEntrepot.Size = new System.Drawing.Size(454, 42);
            this.btnCueilletteRemiseParEntrepot.TabIndex = 30;
            this.btnCueilletteRemiseParEntrepot.TabStop = false;
            this.btnCueilletteRemiseParEntrepot.Text = "Cueillette immédiate remise par l\'entrepôt";
            this.btnCueilletteRemiseParEntrepot.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCueilletteRemiseParEntrepot.UseVisualStyleBackColor = true;
            // 
            // lblCueilletteRemiseParEntrepot
            // 
            this.lblCueilletteRemiseParEntrepot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCueilletteRemiseParEntrepot.Location = new System.Drawing.Point(60, 555);
            this.lblCueilletteRemiseParEntrepot.Name = "lblCueilletteRemiseParEntrepot";
            this.lblCueilletteRemiseParEntrepot.Size = new System.Drawing.Size(643, 31);
            this.lblCueilletteRemiseParEntrepot.TabIndex = 29;
            this.lblCueilletteRemiseParEntrepot.Text = "N\'est pas cédulée à l\'horaire mais le statut de la livraison reste à « B.L. émis " +
    "». Le personnel de l\'entrepôt est impliqué dans le processus de ce bon de livraiso" +
    "n.";
            // 
            // btnClientRamasseChezFourn
            // 
            this.btnClientRamasseChezFourn.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnClientRamasseChezFourn.FlatAppearance.BorderSize = 0;
            this.btnClientRamasseChezFourn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClientRamasseChezFourn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClientRamasseChezFourn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClientRamasseChezFourn.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClientRamasseChezFourn.Image = ((System.Drawing.Image)(resources.GetObject("btnClientRamasseChezFourn.Image")));
            this.btnClientRamasseChezFourn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClientRamasseChezFourn.Location = new System.Drawing.Point(23, 610);
            this.btnClientRamasseChezFourn.Name = "btnClientRamasseChezFourn";
            this.btnClientRamasseChezFourn.Size = new System.Drawing.Size(550, 42);
            this.btnClientRamasseChezFourn.TabIndex = 32;
            this.btnClientRamasseChezFourn.TabStop = false;
            this.btnClientRamasseChezFourn.Text = "Cueillette ramassée chez le fournisseur";
            this.btnClientRamasseChezFourn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnClientRamasseChezFourn.UseVisualStyleBackColor = true;
            // 
            // lblClientRamasseChezFourn
            // 
            this.lblClientRamasseChezFourn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientRamasseChezFourn.Location = new System.Drawing.Point(60, 655);
            this.lblClientRamasseChezFourn.Name = "lblClientRamasseChezFourn";
            this.lblClientRamasseChezFourn.Size = new System.Drawing.Size(643, 47);
            this.lblClientRamasseChezFourn.TabIndex = 31;
            this.lblClientRamasseChezFourn.Text = resources.GetString("lblClientRamasseChezFourn.Text");
            // 
            // button1
            // 
            this.button1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(23, 123);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(355, 42);
            this.button1.TabIndex = 34;
            this.button1.TabStop = false;
            this.button1.Text = "Installation";
            this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // lblInstallation
            // 
            this.lblInstallation.AutoSize = true;
            this.lblInstallation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstallation.Location = new System.Drawing.Point(60, 168);
            this.lblInstallation.Name = "lblInstallation";
            this.lblInstallation.Size = new System.Drawing.Size(435, 15);
            this.lblInstallation.TabIndex = 33;
            this.lblInstallation.Text = "Oblige l\'utilisateur à céduler son fournisseur de service à l\'horaire.";
            // 
            // frmLivraisonNonSortiHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(715, 720);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblInstallation);
            this.Controls.Add(this.btnClientRamasseChezFourn);
            this.Controls.Add(this.lblClientRamasseChezFourn);
            this.Controls.Add(this.btnCueilletteRemiseParEntrepot);
            this.Controls.Add(this.lblCueilletteRemiseParEntrepot);
            this.Controls.Add(this.btnCueilletteRemiseParVous);
            this.Controls.Add(this.lblCueilletteRemiseParVous);
            this.Controls.Add(this.btnCueilletteUlterieur);
            this.Controls.Add(this.lblCueilletteUlterieur);
            this.Controls.Add(this.btnLivraisonAvantInstallation);
            this.Controls.Add(this.lblLivraisonAvantInstallation);
            this.Controls.Add(this.btnStandard);
            this.Controls.Add(this.lblLivraison);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLivraisonNonSortiHelp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aide";
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label lblLivraison;
        private System.Windows.Forms.Button btnStandard;
        private System.Windows.Forms.Button btnLivraisonAvantInstallation;
        private System.Windows.Forms.Label lblLivraisonAvantInstallation;
        private System.Windows.Forms.Button btnCueilletteUlterieur;
        private System.Windows.Forms.Label lblCueilletteUlterieur;
        private System.Windows.Forms.Button btnCueilletteRemiseParVous;
        private System.Windows.Forms.Label lblCueilletteRemiseParVous;
        private System.Windows.Forms.Button btnCueilletteRemiseParEntrepot;
        private System.Windows.Forms.Label lblCueilletteRemiseParEntrepot;
        private System.Windows.Forms.Button btnClientRamasseChezFourn;
        private System.Windows.Forms.Label lblClientRamasseChezFourn;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lblInstallation;
    }
    #endregion
}
