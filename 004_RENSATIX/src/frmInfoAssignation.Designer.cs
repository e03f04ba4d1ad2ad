namespace RENSATIX
{
    partial class frmInfoAssignation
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

        private void InitializeComponent()
        {
            this.qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            this.lblClient = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblFS = new System.Windows.Forms.Label();
            this.lblVendeur = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblReference = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblModeLivraison = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblTempsReserve = new System.Windows.Forms.Label();
            this.lblStatut = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblCommentaire = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.panelNotRDV = new System.Windows.Forms.Panel();
            this.panelRDV = new System.Windows.Forms.Panel();
            this.labelUsager = new System.Windows.Forms.Label();
            this.lblUsagerTxt = new System.Windows.Forms.Label();
            this.labelParticipants = new System.Windows.Forms.Label();
            this.lblParticipantsTxt = new System.Windows.Forms.Label();
            this.labelLieu = new System.Windows.Forms.Label();
            this.lblLieuTxt = new System.Windows.Forms.Label();
            this.labelStatut = new System.Windows.Forms.Label();
            this.lblStatutTxt = new System.Windows.Forms.Label();
            this.labelTempsReserve = new System.Windows.Forms.Label();
            this.lblTempsReserverTxt = new System.Windows.Forms.Label();
            this.labelDateRDV = new System.Windows.Forms.Label();
            this.labelRDVtxt = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblBonPreparation = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).BeginInit();
            this.panelNotRDV.SuspendLayout();
            this.panelRDV.SuspendLayout();
            this.SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            this.qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            this.qRibbonCaption1.Name = "qRibbonCaption1";
            this.qRibbonCaption1.Size = new System.Drawing.Size(466, 23);
            this.qRibbonCaption1.TabIndex = 102;
            this.qRibbonCaption1.Text = "Détails";
            // 
            // lblClient
            // 
            this.lblClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblClient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblClient.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClient.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblClient.Location = new System.Drawing.Point(0, 23);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(466, 32);
            this.lblClient.TabIndex = 103;
            this.lblClient.Text = "CLIENT EXEMPLE";
            this.lblClient.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 17);
            this.label1.TabIndex = 104;
            this.label1.Text = "Fourn. de service";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 17);
            this.label2.TabIndex = 105;
            this.label2.Text = "Vendeur";
            // 
            // lblFS
            // 
            this.lblFS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblFS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFS.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblFS.Location = new System.Drawing.Point(150, 43);
            this.lblFS.Name = "lblFS";
            this.lblFS.Size = new System.Drawing.Size(304, 21);
            this.lblFS.TabIndex = 106;
            this.lblFS.Text = "Jean Exemple";
            // 
            // lblVendeur
            // 
            this.lblVendeur.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblVendeur.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVendeur.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblVendeur.Location = new System.Drawing.Point(150, 72);
            this.lblVendeur.Name = "lblVendeur";
            this.lblVendeur.Size = new System.Drawing.Size(304, 21);
            this.lblVendeur.TabIndex = 107;
            this.lblVendeur.Text = "Marie Exemple";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 17);
            this.label3.TabIndex = 108;
            this.label3.Text = "Référence";
            // 
            // lblReference
            // 
            this.lblReference.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblReference.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblReference.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblReference.Location = new System.Drawing.Point(150, 101);
            this.lblReference.Name = "lblReference";
            this.lblReference.Size = new System.Drawing.Size(304, 21);
            this.lblReference.TabIndex = 109;
            this.lblReference.Text = "72223";
            // 
            // lblDate
            // 
            this.lblDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate.Location = new System.Drawing.Point(265, 10);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(189, 18);
            this.lblDate.TabIndex = 110;
            this.lblDate.Text = "10 Novembre 2010";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblModeLivraison
            // 
            this.lblModeLivraison.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblModeLivraison.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblModeLivraison.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblModeLivraison.Location = new System.Drawing.Point(150, 235);
            this.lblModeLivraison.Name = "lblModeLivraison";
            this.lblModeLivraison.Size = new System.Drawing.Size(304, 21);
            this.lblModeLivraison.TabIndex = 116;
            this.lblModeLivraison.Text = "Livraison";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 236);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(119, 17);
            this.label5.TabIndex = 115;
            this.label5.Text = "Mode de livraison";
            // 
            // lblTempsReserve
            // 
            this.lblTempsReserve.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblTempsReserve.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTempsReserve.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTempsReserve.Location = new System.Drawing.Point(150, 206);
            this.lblTempsReserve.Name = "lblTempsReserve";
            this.lblTempsReserve.Size = new System.Drawing.Size(304, 21);
            this.lblTempsReserve.TabIndex = 114;
            this.lblTempsReserve.Text = "Avant-midi";
            // 
            // lblStatut
            // 
            this.lblStatut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblStatut.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStatut.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblStatut.Location = new System.Drawing.Point(150, 177);
            this.lblStatut.Name = "lblStatut";
            this.lblStatut.Size = new System.Drawing.Size(304, 21);
            this.lblStatut.TabIndex = 113;
            this.lblStatut.Text = "En attente";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 207);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(103, 17);
            this.label8.TabIndex = 112;
            this.label8.Text = "Temps réservé";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 178);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 17);
            this.label9.TabIndex = 111;
            this.label9.Text = "Statut";
            // 
            // lblCommentaire
            // 
            this.lblCommentaire.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblCommentaire.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCommentaire.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblCommentaire.Location = new System.Drawing.Point(18, 338);
            this.lblCommentaire.Name = "lblCommentaire";
            this.lblCommentaire.Size = new System.Drawing.Size(436, 76);
            this.lblCommentaire.TabIndex = 117;
            this.lblCommentaire.Text = "Lorem ipsum dolor sit amet, consectetur adipiscing elit. Integer imperdiet, erat et ornare condimentum, mauris libero venenatis magna, et interdum arcu leo non neque.";
            this.lblCommentaire.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblType.Location = new System.Drawing.Point(147, 10);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(75, 17);
            this.lblType.TabIndex = 118;
            this.lblType.Text = "Installation";
            // 
            // panelNotRDV
            // 
            this.panelNotRDV.Controls.Add(this.label4);
            this.panelNotRDV.Controls.Add(this.lblBonPreparation);
            this.panelNotRDV.Controls.Add(this.lblDate);
            this.panelNotRDV.Controls.Add(this.lblType);
            this.panelNotRDV.Controls.Add(this.label1);
            this.panelNotRDV.Controls.Add(this.label2);
            this.panelNotRDV.Controls.Add(this.lblModeLivraison);
            this.panelNotRDV.Controls.Add(this.lblFS);
            this.panelNotRDV.Controls.Add(this.label5);
            this.panelNotRDV.Controls.Add(this.lblVendeur);
            this.panelNotRDV.Controls.Add(this.lblTempsReserve);
            this.panelNotRDV.Controls.Add(this.label3);
            this.panelNotRDV.Controls.Add(this.lblStatut);
            this.panelNotRDV.Controls.Add(this.lblReference);
            this.panelNotRDV.Controls.Add(this.label8);
            this.panelNotRDV.Controls.Add(this.label9);
            this.panelNotRDV.Location = new System.Drawing.Point(0, 58);
            this.panelNotRDV.Name = "panelNotRDV";
            this.panelNotRDV.Size = new System.Drawing.Size(457, 276);
            this.panelNotRDV.TabIndex = 119;
            // 
            // panelRDV
            // 
            this.panelRDV.Controls.Add(this.labelUsager);
            this.panelRDV.Controls.Add(this.lblUsagerTxt);
            this.panelRDV.Controls.Add(this.labelParticipants);
            this.panelRDV.Controls.Add(this.lblParticipantsTxt);
            this.panelRDV.Controls.Add(this.labelLieu);
            this.panelRDV.Controls.Add(this.lblLieuTxt);
            this.panelRDV.Controls.Add(this.labelStatut);
            this.panelRDV.Controls.Add(this.lblStatutTxt);
            this.panelRDV.Controls.Add(this.labelTempsReserve);
            this.panelRDV.Controls.Add(this.lblTempsReserverTxt);
            this.panelRDV.Controls.Add(this.labelDateRDV);
            this.panelRDV.Controls.Add(this.labelRDVtxt);
            this.panelRDV.Location = new System.Drawing.Point(476, 58);
            this.panelRDV.Name = "panelRDV";
            this.panelRDV.Size = new System.Drawing.Size(457, 232);
            this.panelRDV.TabIndex = 120;
            // 
            // labelUsager
            // 
            this.labelUsager.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelUsager.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelUsager.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelUsager.Location = new System.Drawing.Point(138, 42);
            this.labelUsager.Name = "labelUsager";
            this.labelUsager.Size = new System.Drawing.Size(304, 21);
            this.labelUsager.TabIndex = 130;
            this.labelUsager.Text = "Avant-midi";
            // 
            // lblUsagerTxt
            // 
            this.lblUsagerTxt.AutoSize = true;
            this.lblUsagerTxt.Location = new System.Drawing.Point(12, 43);
            this.lblUsagerTxt.Name = "lblUsagerTxt";
            this.lblUsagerTxt.Size = new System.Drawing.Size(54, 17);
            this.lblUsagerTxt.TabIndex = 129;
            this.lblUsagerTxt.Text = "Usager";
            // 
            // labelParticipants
            // 
            this.labelParticipants.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelParticipants.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelParticipants.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelParticipants.Location = new System.Drawing.Point(139, 160);
            this.labelParticipants.Name = "labelParticipants";
            this.labelParticipants.Size = new System.Drawing.Size(304, 64);
            this.labelParticipants.TabIndex = 128;
            this.labelParticipants.Text = "Avant-midi";
            // 
            // lblParticipantsTxt
            // 
            this.lblParticipantsTxt.AutoSize = true;
            this.lblParticipantsTxt.Location = new System.Drawing.Point(12, 161);
            this.lblParticipantsTxt.Name = "lblParticipantsTxt";
            this.lblParticipantsTxt.Size = new System.Drawing.Size(82, 17);
            this.lblParticipantsTxt.TabIndex = 127;
            this.lblParticipantsTxt.Text = "Participants";
            // 
            // labelLieu
            // 
            this.labelLieu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelLieu.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelLieu.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelLieu.Location = new System.Drawing.Point(138, 130);
            this.labelLieu.Name = "labelLieu";
            this.labelLieu.Size = new System.Drawing.Size(304, 21);
            this.labelLieu.TabIndex = 126;
            this.labelLieu.Text = "Avant-midi";
            // 
            // lblLieuTxt
            // 
            this.lblLieuTxt.AutoSize = true;
            this.lblLieuTxt.Location = new System.Drawing.Point(12, 130);
            this.lblLieuTxt.Name = "lblLieuTxt";
            this.lblLieuTxt.Size = new System.Drawing.Size(35, 17);
            this.lblLieuTxt.TabIndex = 125;
            this.lblLieuTxt.Text = "Lieu";
            // 
            // labelStatut
            // 
            this.labelStatut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelStatut.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelStatut.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelStatut.Location = new System.Drawing.Point(138, 101);
            this.labelStatut.Name = "labelStatut";
            this.labelStatut.Size = new System.Drawing.Size(304, 21);
            this.labelStatut.TabIndex = 124;
            this.labelStatut.Text = "Avant-midi";
            // 
            // lblStatutTxt
            // 
            this.lblStatutTxt.AutoSize = true;
            this.lblStatutTxt.Location = new System.Drawing.Point(11, 102);
            this.lblStatutTxt.Name = "lblStatutTxt";
            this.lblStatutTxt.Size = new System.Drawing.Size(45, 17);
            this.lblStatutTxt.TabIndex = 123;
            this.lblStatutTxt.Text = "Statut";
            // 
            // labelTempsReserve
            // 
            this.labelTempsReserve.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelTempsReserve.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelTempsReserve.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelTempsReserve.Location = new System.Drawing.Point(138, 71);
            this.labelTempsReserve.Name = "labelTempsReserve";
            this.labelTempsReserve.Size = new System.Drawing.Size(304, 21);
            this.labelTempsReserve.TabIndex = 122;
            this.labelTempsReserve.Text = "Avant-midi";
            // 
            // lblTempsReserverTxt
            // 
            this.lblTempsReserverTxt.AutoSize = true;
            this.lblTempsReserverTxt.Location = new System.Drawing.Point(12, 72);
            this.lblTempsReserverTxt.Name = "lblTempsReserverTxt";
            this.lblTempsReserverTxt.Size = new System.Drawing.Size(103, 17);
            this.lblTempsReserverTxt.TabIndex = 121;
            this.lblTempsReserverTxt.Text = "Temps réservé";
            // 
            // labelDateRDV
            // 
            this.labelDateRDV.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDateRDV.Location = new System.Drawing.Point(255, 9);
            this.labelDateRDV.Name = "labelDateRDV";
            this.labelDateRDV.Size = new System.Drawing.Size(189, 18);
            this.labelDateRDV.TabIndex = 119;
            this.labelDateRDV.Text = "10 Novembre 2010";
            this.labelDateRDV.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelRDVtxt
            // 
            this.labelRDVtxt.AutoSize = true;
            this.labelRDVtxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRDVtxt.Location = new System.Drawing.Point(137, 9);
            this.labelRDVtxt.Name = "labelRDVtxt";
            this.labelRDVtxt.Size = new System.Drawing.Size(92, 17);
            this.labelRDVtxt.TabIndex = 120;
            this.labelRDVtxt.Text = "Rendez-vous";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 131);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(130, 17);
            this.label4.TabIndex = 119;
            this.label4.Text = "Bon de préparation";
            // 
            // lblBonPreparation
            // 
            this.lblBonPreparation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblBonPreparation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBonPreparation.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblBonPreparation.Location = new System.Drawing.Point(150, 130);
            this.lblBonPreparation.Name = "lblBonPreparation";
            this.lblBonPreparation.Size = new System.Drawing.Size(304, 21);
            this.lblBonPreparation.TabIndex = 120;
            this.lblBonPreparation.Text = "72223";
            // 
            // frmInfoAssignation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 423);
            this.ControlBox = false;
            this.Controls.Add(this.panelRDV);
            this.Controls.Add(this.panelNotRDV);
            this.Controls.Add(this.lblCommentaire);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.qRibbonCaption1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmInfoAssignation";
            this.Text = "Détails";
            this.VisibleChanged += new System.EventHandler(this.frmInfoAssignation_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.qRibbonCaption1)).EndInit();
            this.panelNotRDV.ResumeLayout(false);
            this.panelNotRDV.PerformLayout();
            this.panelRDV.ResumeLayout(false);
            this.panelRDV.PerformLayout();
            this.ResumeLayout(false);
        }

        private Qios.DevSuite.Components.Ribbon.QRibbonCaption qRibbonCaption1;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblFS;
        private System.Windows.Forms.Label lblVendeur;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblReference;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblModeLivraison;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblTempsReserve;
        private System.Windows.Forms.Label lblStatut;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblCommentaire;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Panel panelNotRDV;
        private System.Windows.Forms.Panel panelRDV;
        private System.Windows.Forms.Label labelDateRDV;
        private System.Windows.Forms.Label labelRDVtxt;
        private System.Windows.Forms.Label labelTempsReserve;
        private System.Windows.Forms.Label lblTempsReserverTxt;
        private System.Windows.Forms.Label labelStatut;
        private System.Windows.Forms.Label lblStatutTxt;
        private System.Windows.Forms.Label labelLieu;
        private System.Windows.Forms.Label lblLieuTxt;
        private System.Windows.Forms.Label labelParticipants;
        private System.Windows.Forms.Label lblParticipantsTxt;
        private System.Windows.Forms.Label labelUsager;
        private System.Windows.Forms.Label lblUsagerTxt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblBonPreparation;
    }
}
