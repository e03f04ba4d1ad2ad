/*
 * Lays out a dialog for choosing print and export settings, and declares a nested row class of
 * product and stock values with totals worked out from them. Each of the four toolbars holds one
 * or two items, and each item is wired to its own handler. Those handlers, and the handlers for
 * the column list, the sort label and the grouping checkbox, are defined elsewhere in the partial
 * class. The row class stores plain values, and its read-only properties recompute totals,
 * available quantity and status text each time they are read.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ControlesRensatix;
using DevExpress.XtraEditors;
using RENSATIX.Flickering;

namespace RENSATIX
{
    public partial class frmRechercheInv3Impression : QRibbonForm
    {
        /// <summary>
        /// Wrapping the setup in BeginInit/EndInit and SuspendLayout/ResumeLayout makes layout run
        /// once, after every property is set. The two date pickers and their labels are children of
        /// pnlQteVendue, so hiding or showing that panel hides or shows all of them. The progress
        /// bar also starts hidden. rdnPaysage and rdnPortrait share the form as their container, so
        /// checking one clears the other, and landscape is checked at start.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRechercheInv3Impression));
            qRibbonCaption1 = new Qios.DevSuite.Components.Ribbon.QRibbonCaption();
            lstBoxColonnes = new System.Windows.Forms.CheckedListBox();
            label1 = new System.Windows.Forms.Label();
            qtbASQuitter = new Qios.DevSuite.Components.QToolBar();
            qitmAnnuler = new Qios.DevSuite.Components.QToolItem(components);
            qToolBar1 = new Qios.DevSuite.Components.QToolBar();
            qitmImprimer = new Qios.DevSuite.Components.QToolItem(components);
            qToolBar2 = new Qios.DevSuite.Components.QToolBar();
            qitmExporterExcel = new Qios.DevSuite.Components.QToolItem(components);
            qitmExporterPdf = new Qios.DevSuite.Components.QToolItem(components);
            qToolBar3 = new Qios.DevSuite.Components.QToolBar();
            qitmExporterGabaritRensatix = new Qios.DevSuite.Components.QToolItem(components);
            progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            label2 = new System.Windows.Forms.Label();
            lblTrierPar = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            rdnPaysage = new System.Windows.Forms.RadioButton();
            rdnPortrait = new System.Windows.Forms.RadioButton();
            chkGrouperParLocalisation = new System.Windows.Forms.CheckBox();
            pnlQteVendue = new RENSATIX.Flickering.CustomPanel();
            dtpAu = new ControlesRensatix.ChoixDate();
            label7 = new System.Windows.Forms.Label();
            dtpDu = new ControlesRensatix.ChoixDate();
            label6 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(qRibbonCaption1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(progressBarControl1.Properties)).BeginInit();
            pnlQteVendue.SuspendLayout();
            SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new System.Drawing.Size(825, 28);
            qRibbonCaption1.TabIndex = 137;
            qRibbonCaption1.Text = "Paramètres impression / exportation";
            // 
            // lstBoxColonnes
            // 
            lstBoxColonnes.CheckOnClick = true;
            lstBoxColonnes.ColumnWidth = 200;
            lstBoxColonnes.FormattingEnabled = true;
            lstBoxColonnes.Location = new System.Drawing.Point(12, 182);
            lstBoxColonnes.MultiColumn = true;
            lstBoxColonnes.Name = "lstBoxColonnes";
            lstBoxColonnes.Size = new System.Drawing.Size(800, 292);
            lstBoxColonnes.TabIndex = 138;
            lstBoxColonnes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(lstBoxColonnes_ItemCheck);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(9, 166);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(111, 15);
            label1.TabIndex = 139;
            label1.Text = "Inclure / Exclure";
            // 
            // qtbASQuitter
            // 
            qtbASQuitter.Configuration.CanClose = false;
            qtbASQuitter.Configuration.CanCustomize = false;
            qtbASQuitter.Configuration.CanMove = false;
            qtbASQuitter.Location = new System.Drawing.Point(-2, 27);
            qtbASQuitter.Name = "qtbASQuitter";
            qtbASQuitter.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qtbASQuitter.RequestedPosition = 2;
            qtbASQuitter.RowIndex = 0;
            qtbASQuitter.Size = new System.Drawing.Size(91, 30);
            qtbASQuitter.TabIndex = 140;
            qtbASQuitter.ToolBarIndex = 0;
            qtbASQuitter.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qitmAnnuler });
            // 
            // qitmAnnuler
            // 
            qitmAnnuler.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmAnnuler.Icon")));
            qitmAnnuler.Title = "Annuler";
            qitmAnnuler.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(qitmAnnuler_MenuItemActivated);
            // 
            // qToolBar1
            // 
            qToolBar1.Configuration.CanClose = false;
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.Configuration.CanMove = false;
            qToolBar1.Location = new System.Drawing.Point(95, 27);
            qToolBar1.Name = "qToolBar1";
            qToolBar1.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar1.RequestedPosition = 2;
            qToolBar1.RowIndex = 0;
            qToolBar1.Size = new System.Drawing.Size(197, 30);
            qToolBar1.TabIndex = 141;
            qToolBar1.ToolBarIndex = 0;
            qToolBar1.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qitmImprimer });
            // 
            // qitmImprimer
            // 
            qitmImprimer.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmImprimer.Icon")));
            qitmImprimer.Title = "Générer à l'écran / Imprimer";
            qitmImprimer.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(qitmImprimer_MenuItemActivated);
            // 
            // qToolBar2
            // 
            qToolBar2.Configuration.CanClose = false;
            qToolBar2.Configuration.CanCustomize = false;
            qToolBar2.Configuration.CanMove = false;
            qToolBar2.Location = new System.Drawing.Point(298, 27);
            qToolBar2.Name = "qToolBar2";
            qToolBar2.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar2.RequestedPosition = 2;
            qToolBar2.RowIndex = 0;
            qToolBar2.Size = new System.Drawing.Size(250, 30);
            qToolBar2.TabIndex = 142;
            qToolBar2.ToolBarIndex = 0;
            qToolBar2.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qitmExporterExcel, qitmExporterPdf });
            // 
            // qitmExporterExcel
            // 
            qitmExporterExcel.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmExporterExcel.Icon")));
            qitmExporterExcel.Title = "Exporter en Excel";
            qitmExporterExcel.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(qitmExporterExcel_MenuItemActivated);
            // 
            // qitmExporterPdf
            // 
            qitmExporterPdf.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmExporterPdf.Icon")));
            qitmExporterPdf.Title = "Exporter en Pdf";
            qitmExporterPdf.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(qitmExporterPdf_MenuItemActivated);
            // 
            // qToolBar3
            // 
            qToolBar3.Configuration.CanClose = false;
            qToolBar3.Configuration.CanCustomize = false;
            qToolBar3.Configuration.CanMove = false;
            qToolBar3.Location = new System.Drawing.Point(554, 27);
            qToolBar3.Name = "qToolBar3";
            qToolBar3.PersistGuid = new System.Guid("8b96643c-c5f5-42c4-bec8-0bef25b0113c");
            qToolBar3.RequestedPosition = 2;
            qToolBar3.RowIndex = 0;
            qToolBar3.Size = new System.Drawing.Size(222, 30);
            qToolBar3.TabIndex = 143;
            qToolBar3.ToolBarIndex = 0;
            qToolBar3.ToolItems.AddRange(new Qios.DevSuite.Components.QMenuItem[] { qitmExporterGabaritRensatix });
            // 
            // qitmExporterGabaritRensatix
            // 
            qitmExporterGabaritRensatix.Icon = ((System.Drawing.Icon)(resources.GetObject("qitmExporterGabaritRensatix.Icon")));
            qitmExporterGabaritRensatix.Title = "Exporter dans le gabarit Rensatix";
            qitmExporterGabaritRensatix.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(qitmExporterGabaritRensatix_MenuItemActivated);
            // 
            // progressBarControl1
            // 
            progressBarControl1.Location = new System.Drawing.Point(298, 63);
            progressBarControl1.Name = "progressBarControl1";
            progressBarControl1.Properties.Step = 1;
            progressBarControl1.Size = new System.Drawing.Size(478, 18);
            progressBarControl1.TabIndex = 144;
            progressBarControl1.Visible = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new System.Drawing.Point(9, 74);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(62, 15);
            label2.TabIndex = 145;
            label2.Text = "Trier par";
            // 
            // lblTrierPar
            // 
            lblTrierPar.AutoSize = true;
            lblTrierPar.Cursor = System.Windows.Forms.Cursors.Hand;
            lblTrierPar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTrierPar.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblTrierPar.Location = new System.Drawing.Point(12, 89);
            lblTrierPar.Name = "lblTrierPar";
            lblTrierPar.Size = new System.Drawing.Size(41, 15);
            lblTrierPar.TabIndex = 146;
            lblTrierPar.Text = "label3";
            lblTrierPar.Click += new System.EventHandler(lblTrierPar_Click);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label3.Location = new System.Drawing.Point(9, 491);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(374, 13);
            label3.TabIndex = 147;
            label3.Text = "* Pour détailler les stocks, vous devez inclure la colonne « Numéro de stock »";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label4.Location = new System.Drawing.Point(9, 119);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(78, 15);
            label4.TabIndex = 148;
            label4.Text = "Orientation";
            // 
            // rdnPaysage
            // 
            rdnPaysage.AutoSize = true;
            rdnPaysage.Checked = true;
            rdnPaysage.Location = new System.Drawing.Point(15, 133);
            rdnPaysage.Name = "rdnPaysage";
            rdnPaysage.Size = new System.Drawing.Size(72, 19);
            rdnPaysage.TabIndex = 149;
            rdnPaysage.TabStop = true;
            rdnPaysage.Text = "Paysage";
            rdnPaysage.UseVisualStyleBackColor = true;
            // 
            // rdnPortrait
            // 
            rdnPortrait.AutoSize = true;
            rdnPortrait.Location = new System.Drawing.Point(107, 133);
            rdnPortrait.Name = "rdnPortrait";
            rdnPortrait.Size = new System.Drawing.Size(64, 19);
            rdnPortrait.TabIndex = 150;
            rdnPortrait.Text = "Portrait";
            rdnPortrait.UseVisualStyleBackColor = true;
            // 
            // chkGrouperParLocalisation
            // 
            chkGrouperParLocalisation.AutoSize = true;
            chkGrouperParLocalisation.Location = new System.Drawing.Point(298, 133);
            chkGrouperParLocalisation.Name = "chkGrouperParLocalisation";
            chkGrouperParLocalisation.Size = new System.Drawing.Size(157, 19);
            chkGrouperParLocalisation.TabIndex = 151;
            chkGrouperParLocalisation.Text = "Grouper par localisation";
            chkGrouperParLocalisation.UseVisualStyleBackColor = true;
            chkGrouperParLocalisation.CheckedChanged += new System.EventHandler(chkGrouperParLocalisation_CheckedChanged);
            // 
            // pnlQteVendue
            // 
            pnlQteVendue.Controls.Add(dtpAu);
            pnlQteVendue.Controls.Add(label7);
            pnlQteVendue.Controls.Add(dtpDu);
            pnlQteVendue.Controls.Add(label6);
            pnlQteVendue.Controls.Add(label5);
            pnlQteVendue.Location = new System.Drawing.Point(612, 91);
            pnlQteVendue.Name = "pnlQteVendue";
            pnlQteVendue.Size = new System.Drawing.Size(200, 76);
            pnlQteVendue.TabIndex = 152;
            pnlQteVendue.Visible = false;
            // 
            // dtpAu
            // 
            dtpAu.CalendrierOuvert = false;
            dtpAu.Date = new System.DateTime(2024, 2, 22, 0, 0, 0, 0);
            dtpAu.DateSaisie = null;
            dtpAu.DateTexte = null;
            dtpAu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dtpAu.FormatAfficheDate = null;
            dtpAu.Location = new System.Drawing.Point(50, 51);
            dtpAu.MinimumSize = new System.Drawing.Size(27, 27);
            dtpAu.Name = "dtpAu";
            dtpAu.Size = new System.Drawing.Size(146, 27);
            dtpAu.TabIndex = 4;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(13, 52);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(21, 15);
            label7.TabIndex = 3;
            label7.Text = "Au";
            // 
            // dtpDu
            // 
            dtpDu.CalendrierOuvert = false;
            dtpDu.Date = new System.DateTime(2024, 2, 22, 0, 0, 0, 0);
            dtpDu.DateSaisie = null;
            dtpDu.DateTexte = null;
            dtpDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dtpDu.FormatAfficheDate = null;
            dtpDu.Location = new System.Drawing.Point(50, 25);
            dtpDu.MinimumSize = new System.Drawing.Size(23, 23);
            dtpDu.Name = "dtpDu";
            dtpDu.Size = new System.Drawing.Size(146, 23);
            dtpDu.TabIndex = 2;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(13, 27);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(23, 15);
            label6.TabIndex = 1;
            label6.Text = "Du";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label5.Location = new System.Drawing.Point(-3, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(181, 15);
            label5.TabIndex = 0;
            label5.Text = "Qté vendue pour la période";
            // 
            // frmRechercheInv3Impression
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(825, 518);
            Controls.Add(pnlQteVendue);
            Controls.Add(chkGrouperParLocalisation);
            Controls.Add(rdnPortrait);
            Controls.Add(rdnPaysage);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(lblTrierPar);
            Controls.Add(label2);
            Controls.Add(progressBarControl1);
            Controls.Add(label1);
            Controls.Add(lstBoxColonnes);
            Controls.Add(qRibbonCaption1);
            Controls.Add(qtbASQuitter);
            Controls.Add(qToolBar1);
            Controls.Add(qToolBar2);
            Controls.Add(qToolBar3);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            Name = "frmRechercheInv3Impression";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Paramètres impression / exportation";
            ((System.ComponentModel.ISupportInitialize)(qRibbonCaption1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(progressBarControl1.Properties)).EndInit();
            pnlQteVendue.ResumeLayout(false);
            pnlQteVendue.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #region / QteVendueGroupe

        public partial class IMP
        {

            public int IdProduit { get; set; }
            public int IdStock { get; set; }

            public string NumeroProduit { get; set; }
            public string NumeroProduitFournisseur { get; set; }
            public int NumeroStock { get; set; }
            public string DescriptionFr { get; set; }
            public string DescriptionAn { get; set; }

            public string MarquePriveeFr { get; set; }
            public string MarquePriveeAn { get; set; }

            public string CodeUM { get; set; }
            public string UMFr { get; set; }
            public string UMAn { get; set; }

            public string CodeCategorie { get; set; }
            public string CategorieFr { get; set; }
            public string CategorieAn { get; set; }

            public string NumeroFournisseur { get; set; }
            public string Fournisseur { get; set; }

            public string URL { get; set; }

            public string CUP { get; set; }
            public string Couleur { get; set; }
            public string Collection { get; set; }
            public string Style { get; set; }

            public decimal Longueur { get; set; }
            public decimal Largeur { get; set; }

            public string EmballageFr { get; set; }
            public string EmballageAn { get; set; }
            public decimal NbreUniteParEmballage { get; set; }
            public decimal TotalParEmballage { get; set; }
            public decimal NbreBoiteParPalette { get; set; }
            public RENSATIX.Entites.Produit.ControleDeLaQuantite ControleQuantiteVendue { get; set; }
            public bool SeVendEnUnLot { get; set; }
            public bool PrixGeler { get; set; }
            public string LotTeinture { get; set; }
            public string Etiquette { get; set; }

            public string DerniereCommande { get; set; }
            public DateTime? DerniereReception { get; set; }
            public DateTime? PriseInventaire { get; set; }

            public bool SeVendEnLigne { get; set; }
            public bool Actif { get; set; }

            public decimal CoutUnitaire { get; set; }
            /// <summary>
            /// The total is rounded to two decimals, with midpoints rounded away from zero. For
            /// example, QteEnMain 3 × CoutUnitaire 1.235 = 3.705, which rounds to 3.71.
            /// </summary>
            public decimal CoutTotal { get { return Math.Round(QteEnMain * CoutUnitaire, 2, MidpointRounding.AwayFromZero); } }

            public decimal CoutMoyen { get; set; }
            public decimal CoutMoyenTotal { get { return Math.Round(QteEnMain * CoutMoyen, 2, MidpointRounding.AwayFromZero); } }

            public decimal ProvisionTransportUnitaire { get; set; }

            /// <summary>
            /// The per-unit sum is not rounded. The total below multiplies the same sum by
            /// QteEnMain and then rounds it, so with 2 × (1.10 + 0.25) it gives 2.70.
            /// </summary>
            public decimal CoutPlusProvision { get { return CoutUnitaire + ProvisionTransportUnitaire; } }
            public decimal CoutPlusProvisionTotal { get { return Math.Round(QteEnMain * (CoutUnitaire + ProvisionTransportUnitaire), 2, MidpointRounding.AwayFromZero); } }

            public decimal SurchargeAchat { get; set; }

            public decimal PrixUnitaire { get; set; }
            public decimal PrixUnitaireLiquidation { get; set; }
            public decimal PrixTotal { get { return Math.Round(QteEnMain * PrixUnitaire, 2, MidpointRounding.AwayFromZero); } }
            /// <summary>
            /// Both operands are already rounded totals, so the difference keeps two decimals
            /// without rounding again.
            /// </summary>
            public decimal ProfitPotentiel { get { return PrixTotal - CoutTotal; } }

            public decimal Prix1 { get; set; }
            public decimal Prix2 { get; set; }
            public decimal Prix3 { get; set; }

            public decimal CoutPromotion { get; set; }
            public decimal? EscomptePromotion { get; set; }
            public decimal PrixPromotion { get; set; }

            /// <summary>
            /// EscomptePromotion is used as a fraction of PrixUnitaire. With PrixUnitaire 20 and
            /// EscomptePromotion 0.15, the result is 20 − 3 = 17.
            /// </summary>
            public decimal PrixPromotionReel
            {
                get
                {
                    // When the discount is null, zero or negative, the stored PrixPromotion is
                    // returned unchanged.
                    if (EscomptePromotion.HasValue && EscomptePromotion.Value > 0)
                    {
                        return PrixUnitaire - (PrixUnitaire * EscomptePromotion.Value);
                    }
                    else
                        return PrixPromotion;
                }
            }

            public DateTime? DebutPromotion { get; set; }
            public DateTime? FinPromotion { get; set; }
            public DateTime? FinPromotionCoutant { get; set; }

            public string Localisation { get; set; }
            public decimal QteEnMain { get; set; }
            public decimal QteEnReserve { get; set; }
            public decimal QteEnCommande { get; set; }
            /// <summary>
            /// Reserved stock is subtracted and stock on order is added. With 10 in hand, 4
            /// reserved and 6 on order, the result is 12. The result is negative when reservations
            /// exceed the stock in hand plus the stock on order.
            /// </summary>
            public decimal QteDisponible { get { return QteEnMain - QteEnReserve + QteEnCommande; } }
            public decimal QteNonExpedier { get; set; }
            public decimal QteVendue { get; set; }

            public bool Retire { get; set; }
            public bool Discontinue { get; set; }
            public DateTime? DateRetrait { get; set; }

            /// <summary>
            /// The text is empty when Retire is false. Otherwise the language is checked again on
            /// every read, so a language change shows up the next time the property is read.
            /// </summary>
            public string StrRetire
            {
                get
                {
                    if (!Retire)
                        return string.Empty;
                    else if (Langue.IsAnglais())
                    {
                        return "WIDTHDRAWN";
                    }
                    else
                    {
                        return "RETIRÉ";
                    }
                }
            }

            /// <summary>
            /// Follows the same rule as StrRetire, but for Discontinue.
            /// </summary>
            public string StrDiscontinue
            {
                get
                {
                    if (!Discontinue)
                        return string.Empty;
                    else if (Langue.IsAnglais())
                    {
                        return "DISCONTINUED";
                    }
                    else
                    {
                        return "DISCONTINUÉ";
                    }
                }
            }

            public bool EstProduitSolvaria { get; set; }

            public string DescriptionAcombaFr { get; set; }
            public string DescriptionAcombaAn { get; set; }
            public decimal Epaisseur { get; set; }

            public decimal Poids { get; set; }
            /// <summary>
            /// The result is empty when IdUmPoids is null. Otherwise the id is cast to MesurePoid,
            /// and the enum name is returned. A value that matches no enum member gives its digits
            /// as text instead.
            /// </summary>
            public string UM_Poids { get { if (!IdUmPoids.HasValue) return string.Empty; else return ((RENSATIX.Entites.Produit.MesurePoid)IdUmPoids.Value).ToString(); } }
            public int? IdUmPoids { get; set; }

            public string NomProduitAbreger { get; set; }

            public int IdLocalisation { get; set; }
            public string EmplacementPlancher { get; set; }

            public string TypeVente { get; set; }
            public string PaysOrigine { get; set; }
            public string Fabricant { get; set; }
            public string Importateur { get; set; }

            public bool ConceptF { get; set; }

            public bool HorsProgramme { get; set; }

            public decimal? PDSF { get; set; }
            public string CodeHS { get; set; }

            public decimal? Couvrance { get; set; }
            public decimal? FacteurProcede { get; set; }

            public string Essence { get; set; }
            public string Grade { get; set; }
            public string Modele { get; set; }
            public string Surface { get; set; }

            public string Attache { get; set; }
            public string Etat { get; set; }
        }
        #endregion

    }
}
