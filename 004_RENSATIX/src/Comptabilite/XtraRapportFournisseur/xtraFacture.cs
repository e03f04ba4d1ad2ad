/*
 * Builds a printable DevExpress report for one supplier document, titled as an invoice, credit or
 * entry. The constructor first calls InitializeComponent to create the bands, then binds the
 * detail lines to objectDataSource1, applies English labels when needed, and resolves the
 * document's ids against the lists passed in to fill the header. It then computes the totals,
 * negating them for credits, and adds one row per payment under the payments table's header row.
 * Each detail row's cells are bound to properties of the export Facture type through expression
 * bindings.
 */
using DevExpress.Drawing;
using DevExpress.XtraReports.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    /// <summary>
    /// Printable report of a supplier invoice, credit or entry.
    /// </summary>
    public class xtraFacture : DevExpress.XtraReports.UI.XtraReport
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private PageHeaderBand PageHeader;
        private PageFooterBand PageFooter;
        /// <summary>
        /// Keeps the designer title "FACTURE FOURNISSEUR" when the document type matches none of
        /// the three branches in the constructor.
        /// </summary>
        private XRLabel txtTitre;
        private XRLabel txtCommentaire;
        private XRTable tblHeader;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell22;
        private XRLabel xrLabel24;
        private XRPageInfo xrPageInfo2;
        private XRPageInfo xrPageInfo1;
        private XRLabel xrLabel22;
        private XRLabel xrLabel23;
        private ReportFooterBand ReportFooter;
        /// <summary>
        /// Totals block in the report footer, one label/value row per amount, with odd rows shaded
        /// by xrControlStyle1.
        /// </summary>
        private XRTable xrTable3;
        private XRTableRow xrTableRow10;
        private XRTableCell xrTableCell6;
        private XRTableCell txtSousTotal;
        private XRTableRow xrTableRow11;
        private XRTableCell xrTableCell10;
        private XRTableCell txtTransport;
        private XRTableRow xrTableRow12;
        private XRTableCell xrTableCell14;
        private XRTableCell txtRetour;
        private XRTableRow xrTableRow13;
        private XRTableCell xrTableCell18;
        private XRTableCell txtEscompte;
        private XRTableRow xrTableRow14;
        private XRTableCell lblTaxe1;
        private XRTableCell txtTaxe1;
        private XRTableRow xrTableRow15;
        private XRTableCell lblTaxe2;
        private XRTableCell txtTaxe2;
        private XRTableRow xrTableRow16;
        private XRTableCell xrTableCell28;
        private XRTableCell txtTotal;
        private XRLine xrLine1;
        private XRControlStyle xrControlStyle1;
        private XRTable xrTable4;
        private XRTableRow xrTableRow17;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell24;
        private XRTableCell xrTableCell25;
        private XRTableCell xrTableCell26;
        /// <summary>
        /// Typed to the export Facture class at design time, then given the actual detail list in
        /// the constructor.
        /// </summary>
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private XRLabel xrLabel15;
        private XRLabel txtDevise;
        private XRLabel xrLabel9;
        private XRLabel txtTermePmt;
        private XRLabel txtCompteAchat;
        private XRLabel xrLabel12;
        private XRLabel txtSuccursale;
        private XRLabel xrLabel14;
        private XRLabel xrLabel7;
        private XRLabel txtPayeA;
        private XRLabel xrLabel5;
        private XRLabel txtFournisseur;
        private XRLabel txtDate;
        private XRLabel txtNumero;
        private XRLabel xrLabel2;
        private XRLabel xrLabel1;
        private XRLabel xrLabel3;
        /// <summary>
        /// Starts with only its bold header row; payment rows are inserted at run time.
        /// </summary>
        private XRTable tblPaiements;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell11;
        private System.ComponentModel.IContainer components = null;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the xtraFacture class 
        /// for the given supplier invoice.
        /// </summary>
        public xtraFacture(Fournisseur.FactureFournisseur facture, List<Fournisseur> fournisseurs, List<TermePaiement> termesPmt, List<CompteGL> comptes, List<Devise> devises, List<Fournisseur.FactureFournisseur.Exportation.Facture> details, List<Fournisseur.FactureFournisseur.Exportation.Paiement> pmts)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which sets the source to a type only; each element
            // of details then prints as one Detail row.
            objectDataSource1.DataSource = details;
            // Runs after InitializeComponent so the English texts replace the French designer
            // defaults rather than being overwritten by them.
            ChargerTraduction();
            if (facture.TypeFacture == Fournisseur.FactureFournisseur.Type.facture)
                txtTitre.Text = Langue.IsAnglais() ? "SUPPLIER INVOICE" : "FACTURE FOURNISSEUR";
            else if (facture.TypeFacture == Fournisseur.FactureFournisseur.Type.credit)
                txtTitre.Text = Langue.IsAnglais() ? "SUPPLIER CREDIT" : "CRÉDIT FOURNISSEUR";
            else if (facture.TypeFacture == Fournisseur.FactureFournisseur.Type.inscription)
                txtTitre.Text = Langue.IsAnglais() ? "SUPPLIER ENTRY" : "INSCRIPTION FOURNISSEUR";

            // Precondition: the supplier, paid-to supplier, currency and branch must exist in
            // their lists, because their fields are read below without a null check.
            Fournisseur fournisseur = fournisseurs.Find(f => f.IdFournisseur == facture.IdFournisseur);
            Fournisseur fournisseurPaye = fournisseurs.Find(f => f.IdFournisseur == facture.IdPayeA);
            Devise devise = devises.Find(d => d.IdDevise == facture.IdDevise);
            // The branch comes from the shared singleton list rather than a parameter and is
            // matched on its number.
            Succursale succursale = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == facture.IdSuccursale);
            TermePaiement terme = null;
            // The payment term and purchase account are optional; when absent or unmatched, their
            // labels stay blank.
            if (facture.IdTermePaiement.HasValue)
                terme = termesPmt.Find(t => t.IdTermePaiement == facture.IdTermePaiement.Value);
            CompteGL compte = null;
            if (facture.IdCompteAchat > 0)
                compte = comptes.Find(c => c.IdCompteGL == facture.IdCompteAchat);

            txtNumero.Text = facture.Numero;
            txtDate.Text = facture.Date.ToLongDateString();
            txtFournisseur.Text = Methodes.ToLowerFirstLetterCapitalize(fournisseur.Nom);
            txtPayeA.Text = Methodes.ToLowerFirstLetterCapitalize(fournisseurPaye.Nom);
            txtSuccursale.Text = Methodes.ToLowerFirstLetterCapitalize(succursale.nom);
            txtDevise.Text = devise.IsoCode;
            // The rate is appended only when it differs from 1; for example, "USD" with a rate of
            // 1.35 prints "USD 1.35".
            if (facture.ExchangeRate.HasValue && facture.ExchangeRate.Value != 1) txtDevise.Text += " " + facture.ExchangeRate.Value;
            if (terme != null) txtTermePmt.Text = Methodes.ToLowerFirstLetterCapitalize(terme.Description);
            if (compte != null) txtCompteAchat.Text = Methodes.ToLowerFirstLetterCapitalize(compte.Description);
            if (!string.IsNullOrWhiteSpace(facture.Commentaire)) txtCommentaire.Text = (Langue.IsAnglais() ? "Comment : " : "Commentaire : ") + Methodes.ToLowerFirstLetterCapitalize(facture.Commentaire);

            // Tax labels come from the document itself, so ChargerTraduction leaves them
            // untranslated.
            lblTaxe1.Text = facture.LibelleTaxe1;
            lblTaxe2.Text = facture.LibelleTaxe2;

            decimal subtotal = facture.SousTotal;
            decimal transport = facture.Transport.HasValue ? facture.Transport.Value : 0;
            decimal retour = facture.FraisRetour.HasValue ? facture.FraisRetour.Value : 0;
            decimal escompte = facture.Escompte.HasValue ? facture.Escompte.Value : 0;
            decimal tvq = facture.Taxe1.HasValue ? facture.Taxe1.Value : 0;
            decimal tps = facture.Taxe2.HasValue ? facture.Taxe2.Value : 0;

            // A credit stores positive amounts, so each one is negated for display; the total is
            // negated along with them.
            if (facture.TypeFacture == Fournisseur.FactureFournisseur.Type.credit)
            {
                subtotal = subtotal * -1;
                transport = transport * -1;
                retour = retour * -1;
                escompte = escompte * -1;
                tvq = tvq * -1;
                tps = tps * -1;
            }

            txtSousTotal.Text = subtotal.ToString("C");

            // The discount is subtracted and everything else is added: 100 + 10 transport + 5
            // return − 2 discount + 5 + 10 taxes = 128, or −128 for a credit. "C" uses the current
            // culture's currency format.
            txtTotal.Text = (subtotal + transport + retour - escompte + tvq + tps).ToString("C");
            // Zero amounts leave the value cell empty, since the designer gives these cells no
            // text.
            if (transport != 0)
                txtTransport.Text = transport.ToString("C");
            if (retour != 0)
                txtRetour.Text = retour.ToString("C");

            if (escompte != 0)
                txtEscompte.Text = escompte.ToString("C");

            if (tvq != 0)
                txtTaxe1.Text = tvq.ToString("C");
            if (tps != 0)
                txtTaxe2.Text = tps.ToString("C");

            foreach (var item in pmts)
            {
                // Every new row goes directly below the header, so rows print in reverse list
                // order: payments A, B, C appear as C, B, A.
                var newRow = tblPaiements.InsertRowBelow(tblPaiements.Rows[0]);
                // Set explicitly to a regular 8 pt font, unlike the bold header cells.
                newRow.Cells[0].Font = new Font("Microsoft Sans Serif", 8);
                newRow.Cells[1].Font = new Font("Microsoft Sans Serif", 8);
                newRow.Cells[2].Font = new Font("Microsoft Sans Serif", 8);
                newRow.Cells[3].Font = new Font("Microsoft Sans Serif", 8);
                newRow.Cells[0].Text = item.Date.ToShortDateString();
                newRow.Cells[1].Text = item.Montant.ToString("C");
                newRow.Cells[2].Text = item.Escompte.ToString("C");
                newRow.Cells[3].Text = Methodes.ToLowerFirstLetterCapitalize(item.ModeDePaiement);
            }

        }

        /// <summary>
        /// Only English overrides the labels; any other language keeps the French designer texts.
        /// Cells and labels not assigned here keep their designer text in both languages.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                xrLabel1.Text = "Number";
                xrLabel5.Text = "Supplier";
                xrLabel7.Text = "Paid to";
                xrLabel9.Text = "Payment term";
                xrLabel12.Text = "Purchase account";
                xrLabel14.Text = "Branch";
                xrLabel15.Text = "Currency";

                xrTableCell1.Text = "Reference";
                xrTableCell21.Text = "Product";
                xrTableCell4.Text = "Quantity";
                xrTableCell5.Text = "Cost";

                xrLabel3.Text = "Payments";
                xrTableCell7.Text = "Amount";
                xrTableCell9.Text = "Discount";
                xrTableCell11.Text = "Payment method";

                xrTableCell6.Text = "Subtotal";
                xrTableCell10.Text = "Shipping";
                xrTableCell14.Text = "Return costs";
                xrTableCell18.Text = "Discount";

                xrLabel24.Text = "Printed on";

            }
        }

        #endregion Constructors

        /// <summary>
        /// Disposes the components container, which holds objectDataSource1, before the base report
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: margins, a Detail band holding one bound row, a page header with the
        /// document fields and column titles, a page footer with the print date and page counter,
        /// and a report footer. The Detail cells format quantity as N4, unit cost as N5 and line
        /// total as C2. The report footer is kept together and printed at the page bottom, holding
        /// the payments table and totals; its total box measures 133 high for seven 19-high rows.
        /// The data source starts as the export type only and is filled by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            XRWatermark xrWatermark1 = new XRWatermark();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            Detail = new DetailBand();
            xrTable4 = new XRTable();
            xrTableRow17 = new XRTableRow();
            xrTableCell8 = new XRTableCell();
            xrTableCell12 = new XRTableCell();
            xrTableCell16 = new XRTableCell();
            xrTableCell20 = new XRTableCell();
            xrTableCell24 = new XRTableCell();
            xrTableCell25 = new XRTableCell();
            xrTableCell26 = new XRTableCell();
            PageHeader = new PageHeaderBand();
            xrLabel15 = new XRLabel();
            txtDevise = new XRLabel();
            xrLabel9 = new XRLabel();
            txtTermePmt = new XRLabel();
            txtCompteAchat = new XRLabel();
            xrLabel12 = new XRLabel();
            txtSuccursale = new XRLabel();
            xrLabel14 = new XRLabel();
            xrLabel7 = new XRLabel();
            txtPayeA = new XRLabel();
            xrLabel5 = new XRLabel();
            txtFournisseur = new XRLabel();
            txtDate = new XRLabel();
            txtNumero = new XRLabel();
            xrLabel2 = new XRLabel();
            xrLabel1 = new XRLabel();
            txtTitre = new XRLabel();
            txtCommentaire = new XRLabel();
            tblHeader = new XRTable();
            xrTableRow1 = new XRTableRow();
            xrTableCell1 = new XRTableCell();
            xrTableCell2 = new XRTableCell();
            xrTableCell21 = new XRTableCell();
            xrTableCell23 = new XRTableCell();
            xrTableCell4 = new XRTableCell();
            xrTableCell5 = new XRTableCell();
            xrTableCell22 = new XRTableCell();
            PageFooter = new PageFooterBand();
            xrLabel24 = new XRLabel();
            xrPageInfo2 = new XRPageInfo();
            xrPageInfo1 = new XRPageInfo();
            xrLabel22 = new XRLabel();
            xrLabel23 = new XRLabel();
            ReportFooter = new ReportFooterBand();
            xrLabel3 = new XRLabel();
            tblPaiements = new XRTable();
            xrTableRow2 = new XRTableRow();
            xrTableCell3 = new XRTableCell();
            xrTableCell7 = new XRTableCell();
            xrTableCell9 = new XRTableCell();
            xrTableCell11 = new XRTableCell();
            xrLine1 = new XRLine();
            xrTable3 = new XRTable();
            xrTableRow10 = new XRTableRow();
            xrTableCell6 = new XRTableCell();
            txtSousTotal = new XRTableCell();
            xrTableRow11 = new XRTableRow();
            xrTableCell10 = new XRTableCell();
            txtTransport = new XRTableCell();
            xrTableRow12 = new XRTableRow();
            xrTableCell14 = new XRTableCell();
            txtRetour = new XRTableCell();
            xrTableRow13 = new XRTableRow();
            xrTableCell18 = new XRTableCell();
            txtEscompte = new XRTableCell();
            xrTableRow14 = new XRTableRow();
            lblTaxe1 = new XRTableCell();
            txtTaxe1 = new XRTableCell();
            xrTableRow15 = new XRTableRow();
            lblTaxe2 = new XRTableCell();
            txtTaxe2 = new XRTableCell();
            xrTableRow16 = new XRTableRow();
            xrTableCell28 = new XRTableCell();
            txtTotal = new XRTableCell();
            xrControlStyle1 = new XRControlStyle();
            objectDataSource1 = new DevExpress.DataAccess.ObjectBinding.ObjectDataSource(components);
            ((System.ComponentModel.ISupportInitialize)xrTable4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tblHeader).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tblPaiements).BeginInit();
            ((System.ComponentModel.ISupportInitialize)xrTable3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)objectDataSource1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 25F;
            TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 25F;
            BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new XRControl[] { xrTable4 });
            Detail.HeightF = 19F;
            Detail.Name = "Detail";
            // 
            // xrTable4
            // 
            xrTable4.Font = new DXFont("Microsoft Sans Serif", 8F);
            xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable4.Name = "xrTable4";
            xrTable4.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            xrTable4.Rows.AddRange(new XRTableRow[] { xrTableRow17 });
            xrTable4.SizeF = new System.Drawing.SizeF(773F, 19F);
            xrTable4.StylePriority.UseFont = false;
            xrTable4.StylePriority.UseTextAlignment = false;
            xrTable4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow17
            // 
            xrTableRow17.Cells.AddRange(new XRTableCell[] { xrTableCell8, xrTableCell12, xrTableCell16, xrTableCell20, xrTableCell24, xrTableCell25, xrTableCell26 });
            xrTableRow17.Name = "xrTableRow17";
            xrTableRow17.Weight = 1D;
            // 
            // xrTableCell8
            // 
            xrTableCell8.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[Reference]") });
            xrTableCell8.Multiline = true;
            xrTableCell8.Name = "xrTableCell8";
            xrTableCell8.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 2, 0, 0, 100F);
            xrTableCell8.StylePriority.UsePadding = false;
            xrTableCell8.Text = "xrTableCell8";
            xrTableCell8.Weight = 0.7112930297851563D;
            // 
            // xrTableCell12
            // 
            xrTableCell12.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[CodeProduit]") });
            xrTableCell12.Multiline = true;
            xrTableCell12.Name = "xrTableCell12";
            xrTableCell12.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 2, 0, 0, 100F);
            xrTableCell12.StylePriority.UsePadding = false;
            xrTableCell12.Text = "xrTableCell12";
            xrTableCell12.Weight = 1.2114224175011912D;
            // 
            // xrTableCell16
            // 
            xrTableCell16.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[GetDescriptionProduit]") });
            xrTableCell16.Multiline = true;
            xrTableCell16.Name = "xrTableCell16";
            xrTableCell16.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 2, 0, 0, 100F);
            xrTableCell16.StylePriority.UsePadding = false;
            xrTableCell16.Text = "xrTableCell16";
            xrTableCell16.Weight = 2.645374304910918D;
            // 
            // xrTableCell20
            // 
            xrTableCell20.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[UM]") });
            xrTableCell20.Multiline = true;
            xrTableCell20.Name = "xrTableCell20";
            xrTableCell20.StylePriority.UseTextAlignment = false;
            xrTableCell20.Text = "xrTableCell20";
            xrTableCell20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell20.Weight = 0.4119828651319133D;
            // 
            // xrTableCell24
            // 
            xrTableCell24.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[Quantite]") });
            xrTableCell24.Multiline = true;
            xrTableCell24.Name = "xrTableCell24";
            xrTableCell24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 3, 0, 0, 100F);
            xrTableCell24.StylePriority.UsePadding = false;
            xrTableCell24.StylePriority.UseTextAlignment = false;
            xrTableCell24.Text = "xrTableCell24";
            xrTableCell24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell24.TextFormatString = "{0:N4}";
            xrTableCell24.Weight = 0.8520502162103627D;
            // 
            // xrTableCell25
            // 
            xrTableCell25.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[GetCoutUnitaire]") });
            xrTableCell25.Multiline = true;
            xrTableCell25.Name = "xrTableCell25";
            xrTableCell25.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 3, 0, 0, 100F);
            xrTableCell25.StylePriority.UsePadding = false;
            xrTableCell25.StylePriority.UseTextAlignment = false;
            xrTableCell25.Text = "xrTableCell25";
            xrTableCell25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell25.TextFormatString = "{0:N5}";
            xrTableCell25.Weight = 0.8520507897951477D;
            // 
            // xrTableCell26
            // 
            xrTableCell26.ExpressionBindings.AddRange(new ExpressionBinding[] { new ExpressionBinding("BeforePrint", "Text", "[GetTotal]") });
            xrTableCell26.Multiline = true;
            xrTableCell26.Name = "xrTableCell26";
            xrTableCell26.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 3, 0, 0, 100F);
            xrTableCell26.StylePriority.UsePadding = false;
            xrTableCell26.StylePriority.UseTextAlignment = false;
            xrTableCell26.Text = "xrTableCell26";
            xrTableCell26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell26.TextFormatString = "{0:C2}";
            xrTableCell26.Weight = 0.8238927479274024D;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new XRControl[] {
                xrLabel15, txtDevise, xrLabel9, txtTermePmt, txtCompteAchat, xrLabel12, txtSuccursale, xrLabel14, xrLabel7, txtPayeA,
                xrLabel5, txtFournisseur, txtDate, txtNumero, xrLabel2, xrLabel1, txtTitre, txtCommentaire, tblHeader });
            PageHeader.HeightF = 235.9584F;
            PageHeader.Name = "PageHeader";
            // 
            // xrLabel15
            // 
            xrLabel15.Font = new DXFont("Arial", 9F);
            xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(355.7098F, 105.9583F);
            xrLabel15.Multiline = true;
            xrLabel15.Name = "xrLabel15";
            xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel15.SizeF = new System.Drawing.SizeF(125.4742F, 19F);
            xrLabel15.StylePriority.UseFont = false;
            xrLabel15.StylePriority.UseTextAlignment = false;
            xrLabel15.Text = "Devise";
            xrLabel15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // txtDevise
            // 
            txtDevise.BackColor = Color.White;
            txtDevise.Font = new DXFont("Arial", 8F);
            txtDevise.LocationFloat = new DevExpress.Utils.PointFloat(481.8089F, 105.9583F);
            txtDevise.Multiline = true;
            txtDevise.Name = "txtDevise";
            txtDevise.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            txtDevise.SizeF = new System.Drawing.SizeF(267.1911F, 19F);
            txtDevise.StylePriority.UseBackColor = false;
            txtDevise.StylePriority.UseFont = false;
            txtDevise.StylePriority.UsePadding = false;
            txtDevise.StylePriority.UseTextAlignment = false;
            txtDevise.Text = "Numéro";
            txtDevise.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel9
            // 
            xrLabel9.Font = new DXFont("Arial", 9F);
            xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(355.7098F, 48.95833F);
            xrLabel9.Multiline = true;
            xrLabel9.Name = "xrLabel9";
            xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel9.SizeF = new System.Drawing.SizeF(125.4742F, 19F);
            xrLabel9.StylePriority.UseFont = false;
            xrLabel9.StylePriority.UseTextAlignment = false;
            xrLabel9.Text = "Terme de paiement";
            xrLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // txtTermePmt
            // 
            txtTermePmt.BackColor = Color.White;
            txtTermePmt.Font = new DXFont("Arial", 8F);
            txtTermePmt.LocationFloat = new DevExpress.Utils.PointFloat(481.8089F, 48.95833F);
            txtTermePmt.Multiline = true;
            txtTermePmt.Name = "txtTermePmt";
            txtTermePmt.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            txtTermePmt.SizeF = new System.Drawing.SizeF(267.1911F, 19F);
            txtTermePmt.StylePriority.UseBackColor = false;
            txtTermePmt.StylePriority.UseFont = false;
            txtTermePmt.StylePriority.UsePadding = false;
            txtTermePmt.StylePriority.UseTextAlignment = false;
            txtTermePmt.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // txtCompteAchat
            // 
            txtCompteAchat.BackColor = Color.White;
            txtCompteAchat.Font = new DXFont("Arial", 8F);
            txtCompteAchat.LocationFloat = new DevExpress.Utils.PointFloat(481.8089F, 67.95832F);
            txtCompteAchat.Multiline = true;
            txtCompteAchat.Name = "txtCompteAchat";
            txtCompteAchat.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            txtCompteAchat.SizeF = new System.Drawing.SizeF(267.1911F, 19F);
            txtCompteAchat.StylePriority.UseBackColor = false;
            txtCompteAchat.StylePriority.UseFont = false;
            txtCompteAchat.StylePriority.UsePadding = false;
            txtCompteAchat.StylePriority.UseTextAlignment = false;
            txtCompteAchat.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel12
            // 
            xrLabel12.Font = new DXFont("Arial", 9F);
            xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(355.7098F, 67.95832F);
            xrLabel12.Multiline = true;
            xrLabel12.Name = "xrLabel12";
            xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel12.SizeF = new System.Drawing.SizeF(125.4742F, 19F);
            xrLabel12.StylePriority.UseFont = false;
            xrLabel12.StylePriority.UseTextAlignment = false;
            xrLabel12.Text = "Compte d'achat";
            xrLabel12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // txtSuccursale
            // 
            txtSuccursale.BackColor = Color.White;
            txtSuccursale.Font = new DXFont("Arial", 8F);
            txtSuccursale.LocationFloat = new DevExpress.Utils.PointFloat(481.8089F, 86.95831F);
            txtSuccursale.Multiline = true;
            txtSuccursale.Name = "txtSuccursale";
            txtSuccursale.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            txtSuccursale.SizeF = new System.Drawing.SizeF(267.1911F, 19F);
            txtSuccursale.StylePriority.UseBackColor = false;
            txtSuccursale.StylePriority.UseFont = false;
            txtSuccursale.StylePriority.UsePadding = false;
            txtSuccursale.StylePriority.UseTextAlignment = false;
            txtSuccursale.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel14
            // 
            xrLabel14.Font = new DXFont("Arial", 9F);
            xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(355.7098F, 86.95831F);
            xrLabel14.Multiline = true;
            xrLabel14.Name = "xrLabel14";
            xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel14.SizeF = new System.Drawing.SizeF(125.4742F, 19F);
            xrLabel14.StylePriority.UseFont = false;
            xrLabel14.StylePriority.UseTextAlignment = false;
            xrLabel14.Text = "Succursale";
            xrLabel14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel7
            // 
            xrLabel7.Font = new DXFont("Arial", 9F);
            xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 105.9583F);
            xrLabel7.Multiline = true;
            xrLabel7.Name = "xrLabel7";
            xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel7.SizeF = new System.Drawing.SizeF(100F, 19F);
            xrLabel7.StylePriority.UseFont = false;
            xrLabel7.StylePriority.UseTextAlignment = false;
            xrLabel7.Text = "Payé à";
            xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // txtPayeA
            // 
            txtPayeA.BackColor = Color.White;
            txtPayeA.Font = new DXFont("Arial", 8F);
            txtPayeA.LocationFloat = new DevExpress.Utils.PointFloat(115F, 105.9583F);
            txtPayeA.Multiline = true;
            txtPayeA.Name = "txtPayeA";
            txtPayeA.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            txtPayeA.SizeF = new System.Drawing.SizeF(185.4167F, 19F);
            txtPayeA.StylePriority.UseBackColor = false;
            txtPayeA.StylePriority.UseFont = false;
            txtPayeA.StylePriority.UsePadding = false;
            txtPayeA.StylePriority.UseTextAlignment = false;
            txtPayeA.Text = "Numéro";
            txtPayeA.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel5
            // 
            xrLabel5.Font = new DXFont("Arial", 9F);
            xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(15.00003F, 86.95831F);
            xrLabel5.Multiline = true;
            xrLabel5.Name = "xrLabel5";
            xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel5.SizeF = new System.Drawing.SizeF(100F, 19F);
            xrLabel5.StylePriority.UseFont = false;
            xrLabel5.StylePriority.UseTextAlignment = false;
            xrLabel5.Text = "Fournisseur";
            xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // txtFournisseur
            // 
            txtFournisseur.BackColor = Color.White;
            txtFournisseur.Font = new DXFont("Arial", 8F);
            txtFournisseur.LocationFloat = new DevExpress.Utils.PointFloat(115F, 86.95831F);
            txtFournisseur.Multiline = true;
            txtFournisseur.Name = "txtFournisseur";
            txtFournisseur.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            txtFournisseur.SizeF = new System.Drawing.SizeF(185.4167F, 19F);
            txtFournisseur.StylePriority.UseBackColor = false;
            txtFournisseur.StylePriority.UseFont = false;
            txtFournisseur.StylePriority.UsePadding = false;
            txtFournisseur.StylePriority.UseTextAlignment = false;
            txtFournisseur.Text = "Numéro";
            txtFournisseur.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // txtDate
            // 
            txtDate.BackColor = Color.White;
            txtDate.Font = new DXFont("Arial", 8F);
            txtDate.LocationFloat = new DevExpress.Utils.PointFloat(115F, 67.95832F);
            txtDate.Multiline = true;
            txtDate.Name = "txtDate";
            txtDate.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            txtDate.SizeF = new System.Drawing.SizeF(185.4167F, 19F);
            txtDate.StylePriority.UseBackColor = false;
            txtDate.StylePriority.UseFont = false;
            txtDate.StylePriority.UsePadding = false;
            txtDate.StylePriority.UseTextAlignment = false;
            txtDate.Text = "Numéro";
            txtDate.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // txtNumero
            // 
            txtNumero.BackColor = Color.Black;
            txtNumero.Font = new DXFont("Arial", 9.75F, DXFontStyle.Bold);
            txtNumero.ForeColor = Color.White;
            txtNumero.LocationFloat = new DevExpress.Utils.PointFloat(115F, 48.95833F);
            txtNumero.Multiline = true;
            txtNumero.Name = "txtNumero";
            txtNumero.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            txtNumero.SizeF = new System.Drawing.SizeF(185.4166F, 19F);
            txtNumero.StylePriority.UseBackColor = false;
            txtNumero.StylePriority.UseFont = false;
            txtNumero.StylePriority.UseForeColor = false;
            txtNumero.StylePriority.UsePadding = false;
            txtNumero.StylePriority.UseTextAlignment = false;
            txtNumero.Text = "Numéro";
            txtNumero.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel2
            // 
            xrLabel2.Font = new DXFont("Arial", 9F);
            xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(15.00003F, 67.95832F);
            xrLabel2.Multiline = true;
            xrLabel2.Name = "xrLabel2";
            xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel2.SizeF = new System.Drawing.SizeF(100F, 19F);
            xrLabel2.StylePriority.UseFont = false;
            xrLabel2.StylePriority.UseTextAlignment = false;
            xrLabel2.Text = "Date";
            xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrLabel1
            // 
            xrLabel1.BackColor = Color.White;
            xrLabel1.ForeColor = Color.Black;
            xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(15.00003F, 48.95833F);
            xrLabel1.Multiline = true;
            xrLabel1.Name = "xrLabel1";
            xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel1.SizeF = new System.Drawing.SizeF(100F, 19F);
            xrLabel1.StylePriority.UseBackColor = false;
            xrLabel1.StylePriority.UseForeColor = false;
            xrLabel1.StylePriority.UseTextAlignment = false;
            xrLabel1.Text = "Numéro";
            xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // txtTitre
            // 
            txtTitre.AnchorHorizontal = HorizontalAnchorStyles.Both;
            txtTitre.BorderColor = Color.FromArgb(70, 130, 180);
            txtTitre.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            txtTitre.BorderWidth = 3F;
            txtTitre.Font = new DXFont("Segoe UI", 14F);
            txtTitre.ForeColor = Color.FromArgb(70, 130, 180);
            txtTitre.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            txtTitre.Name = "txtTitre";
            txtTitre.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            txtTitre.SizeF = new System.Drawing.SizeF(773F, 40.53999F);
            txtTitre.StylePriority.UseBorderColor = false;
            txtTitre.StylePriority.UseBorders = false;
            txtTitre.StylePriority.UseBorderWidth = false;
            txtTitre.StylePriority.UseFont = false;
            txtTitre.StylePriority.UseForeColor = false;
            txtTitre.StylePriority.UsePadding = false;
            txtTitre.StylePriority.UseTextAlignment = false;
            txtTitre.Text = "FACTURE FOURNISSEUR";
            txtTitre.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // txtCommentaire
            // 
            txtCommentaire.BorderColor = Color.SteelBlue;
            txtCommentaire.Borders = DevExpress.XtraPrinting.BorderSide.None;
            txtCommentaire.CanShrink = true;
            txtCommentaire.Font = new DXFont("Segoe UI", 8F);
            txtCommentaire.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 136.3333F);
            txtCommentaire.Multiline = true;
            txtCommentaire.Name = "txtCommentaire";
            txtCommentaire.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            txtCommentaire.SizeF = new System.Drawing.SizeF(733.9999F, 57.00003F);
            txtCommentaire.StylePriority.UseBorderColor = false;
            txtCommentaire.StylePriority.UseBorders = false;
            txtCommentaire.StylePriority.UseFont = false;
            txtCommentaire.StylePriority.UseTextAlignment = false;
            txtCommentaire.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // tblHeader
            // 
            tblHeader.AnchorHorizontal = HorizontalAnchorStyles.Both;
            tblHeader.BackColor = Color.FromArgb(70, 130, 180);
            tblHeader.BorderColor = Color.FromArgb(176, 196, 222);
            tblHeader.Borders = DevExpress.XtraPrinting.BorderSide.Top;
            tblHeader.BorderWidth = 1F;
            tblHeader.Font = new DXFont("Segoe UI", 9.75F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            tblHeader.ForeColor = Color.White;
            tblHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 212.7084F);
            tblHeader.Name = "tblHeader";
            tblHeader.Rows.AddRange(new XRTableRow[] { xrTableRow1 });
            tblHeader.SizeF = new System.Drawing.SizeF(773F, 19F);
            tblHeader.StylePriority.UseBackColor = false;
            tblHeader.StylePriority.UseBorderColor = false;
            tblHeader.StylePriority.UseBorders = false;
            tblHeader.StylePriority.UseBorderWidth = false;
            tblHeader.StylePriority.UseFont = false;
            tblHeader.StylePriority.UseForeColor = false;
            tblHeader.StylePriority.UseTextAlignment = false;
            tblHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrTableRow1
            // 
            xrTableRow1.Cells.AddRange(new XRTableCell[] { xrTableCell1, xrTableCell2, xrTableCell21, xrTableCell23, xrTableCell4, xrTableCell5, xrTableCell22 });
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Weight = 1D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.BackColor = Color.SteelBlue;
            xrTableCell1.BorderColor = Color.DimGray;
            xrTableCell1.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell1.CanGrow = false;
            xrTableCell1.ForeColor = Color.White;
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTableCell1.StylePriority.UseBackColor = false;
            xrTableCell1.StylePriority.UseBorderColor = false;
            xrTableCell1.StylePriority.UseBorderDashStyle = false;
            xrTableCell1.StylePriority.UseBorders = false;
            xrTableCell1.StylePriority.UseForeColor = false;
            xrTableCell1.StylePriority.UsePadding = false;
            xrTableCell1.StylePriority.UseTextAlignment = false;
            xrTableCell1.Text = "Référence";
            xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell1.Weight = 18.871800908573963D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.BackColor = Color.SteelBlue;
            xrTableCell2.BorderColor = Color.DimGray;
            xrTableCell2.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell2.CanShrink = true;
            xrTableCell2.ForeColor = Color.White;
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTableCell2.StylePriority.UseBackColor = false;
            xrTableCell2.StylePriority.UseBorderColor = false;
            xrTableCell2.StylePriority.UseBorderDashStyle = false;
            xrTableCell2.StylePriority.UseBorders = false;
            xrTableCell2.StylePriority.UseForeColor = false;
            xrTableCell2.StylePriority.UsePadding = false;
            xrTableCell2.StylePriority.UseTextAlignment = false;
            xrTableCell2.Text = "Code";
            xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell2.Weight = 32.01833823290201D;
            // 
            // xrTableCell21
            // 
            xrTableCell21.BackColor = Color.SteelBlue;
            xrTableCell21.BorderColor = Color.DimGray;
            xrTableCell21.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell21.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell21.ForeColor = Color.White;
            xrTableCell21.Multiline = true;
            xrTableCell21.Name = "xrTableCell21";
            xrTableCell21.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            xrTableCell21.StylePriority.UseBackColor = false;
            xrTableCell21.StylePriority.UseBorderColor = false;
            xrTableCell21.StylePriority.UseBorderDashStyle = false;
            xrTableCell21.StylePriority.UseBorders = false;
            xrTableCell21.StylePriority.UseForeColor = false;
            xrTableCell21.StylePriority.UsePadding = false;
            xrTableCell21.StylePriority.UseTextAlignment = false;
            xrTableCell21.Text = "Produit";
            xrTableCell21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrTableCell21.Weight = 70.30897618756097D;
            // 
            // xrTableCell23
            // 
            xrTableCell23.BackColor = Color.SteelBlue;
            xrTableCell23.BorderColor = Color.DimGray;
            xrTableCell23.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell23.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell23.ForeColor = Color.White;
            xrTableCell23.Multiline = true;
            xrTableCell23.Name = "xrTableCell23";
            xrTableCell23.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            xrTableCell23.StylePriority.UseBackColor = false;
            xrTableCell23.StylePriority.UseBorderColor = false;
            xrTableCell23.StylePriority.UseBorderDashStyle = false;
            xrTableCell23.StylePriority.UseBorders = false;
            xrTableCell23.StylePriority.UseForeColor = false;
            xrTableCell23.StylePriority.UsePadding = false;
            xrTableCell23.StylePriority.UseTextAlignment = false;
            xrTableCell23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell23.Weight = 10.612674950124825D;
            // 
            // xrTableCell4
            // 
            xrTableCell4.BackColor = Color.SteelBlue;
            xrTableCell4.BorderColor = Color.DimGray;
            xrTableCell4.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell4.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell4.CanShrink = true;
            xrTableCell4.ForeColor = Color.White;
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            xrTableCell4.StylePriority.UseBackColor = false;
            xrTableCell4.StylePriority.UseBorderColor = false;
            xrTableCell4.StylePriority.UseBorderDashStyle = false;
            xrTableCell4.StylePriority.UseBorders = false;
            xrTableCell4.StylePriority.UseForeColor = false;
            xrTableCell4.StylePriority.UsePadding = false;
            xrTableCell4.StylePriority.UseTextAlignment = false;
            xrTableCell4.Text = "Quantité";
            xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell4.Weight = 22.551934755662852D;
            // 
            // xrTableCell5
            // 
            xrTableCell5.BackColor = Color.SteelBlue;
            xrTableCell5.BorderColor = Color.DimGray;
            xrTableCell5.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell5.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell5.CanShrink = true;
            xrTableCell5.ForeColor = Color.White;
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 3, 0, 0, 100F);
            xrTableCell5.StylePriority.UseBackColor = false;
            xrTableCell5.StylePriority.UseBorderColor = false;
            xrTableCell5.StylePriority.UseBorderDashStyle = false;
            xrTableCell5.StylePriority.UseBorders = false;
            xrTableCell5.StylePriority.UseForeColor = false;
            xrTableCell5.StylePriority.UsePadding = false;
            xrTableCell5.StylePriority.UseTextAlignment = false;
            xrTableCell5.Text = "Coût";
            xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell5.Weight = 22.55193480237252D;
            // 
            // xrTableCell22
            // 
            xrTableCell22.BackColor = Color.SteelBlue;
            xrTableCell22.BorderColor = Color.DimGray;
            xrTableCell22.BorderDashStyle = DevExpress.XtraPrinting.BorderDashStyle.DashDot;
            xrTableCell22.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell22.ForeColor = Color.White;
            xrTableCell22.Multiline = true;
            xrTableCell22.Name = "xrTableCell22";
            xrTableCell22.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 5, 0, 0, 100F);
            xrTableCell22.StylePriority.UseBackColor = false;
            xrTableCell22.StylePriority.UseBorderColor = false;
            xrTableCell22.StylePriority.UseBorderDashStyle = false;
            xrTableCell22.StylePriority.UseBorders = false;
            xrTableCell22.StylePriority.UseForeColor = false;
            xrTableCell22.StylePriority.UsePadding = false;
            xrTableCell22.StylePriority.UseTextAlignment = false;
            xrTableCell22.Text = "Total";
            xrTableCell22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell22.Weight = 21.806702897526677D;
            // 
            // PageFooter
            // 
            PageFooter.Controls.AddRange(new XRControl[] { xrLabel24, xrPageInfo2, xrPageInfo1, xrLabel22, xrLabel23 });
            PageFooter.HeightF = 35.16674F;
            PageFooter.Name = "PageFooter";
            // 
            // xrLabel24
            // 
            xrLabel24.Font = new DXFont("Segoe UI", 6.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(3.178902E-07F, 10F);
            xrLabel24.Name = "xrLabel24";
            xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel24.SizeF = new System.Drawing.SizeF(61.45841F, 12.58335F);
            xrLabel24.StylePriority.UseFont = false;
            xrLabel24.Text = "Imprimé le";
            // 
            // xrPageInfo2
            // 
            xrPageInfo2.Font = new DXFont("Segoe UI", 7F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(61.45839F, 10F);
            xrPageInfo2.Name = "xrPageInfo2";
            xrPageInfo2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrPageInfo2.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            xrPageInfo2.SizeF = new System.Drawing.SizeF(300.0002F, 12.58335F);
            xrPageInfo2.StylePriority.UseFont = false;
            xrPageInfo2.StylePriority.UseTextAlignment = false;
            xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            xrPageInfo2.TextFormatString = "{0:MMMM d, yyyy}";
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.AnchorHorizontal = HorizontalAnchorStyles.Right;
            xrPageInfo1.Font = new DXFont("Segoe UI", 12F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrPageInfo1.ForeColor = Color.DimGray;
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(673.9922F, 12.16672F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 7, 0, 0, 100F);
            xrPageInfo1.SizeF = new System.Drawing.SizeF(99.00787F, 23.00002F);
            xrPageInfo1.StylePriority.UseFont = false;
            xrPageInfo1.StylePriority.UseForeColor = false;
            xrPageInfo1.StylePriority.UsePadding = false;
            xrPageInfo1.StylePriority.UseTextAlignment = false;
            xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrPageInfo1.TextFormatString = "{0} | {1}";
            // 
            // xrLabel22
            // 
            xrLabel22.AnchorHorizontal = HorizontalAnchorStyles.Right;
            xrLabel22.Font = new DXFont("Segoe UI", 12F, DXFontStyle.Bold, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrLabel22.ForeColor = Color.FromArgb(70, 130, 180);
            xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(625.0756F, 12.16668F);
            xrLabel22.Name = "xrLabel22";
            xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel22.SizeF = new System.Drawing.SizeF(48.91663F, 23.00001F);
            xrLabel22.StylePriority.UseFont = false;
            xrLabel22.StylePriority.UseForeColor = false;
            xrLabel22.StylePriority.UseTextAlignment = false;
            xrLabel22.Text = "Page";
            xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLabel23
            // 
            xrLabel23.Font = new DXFont("Segoe UI", 6.75F, DXFontStyle.Regular, DXGraphicsUnit.Point, new DXFontAdditionalProperty[] { new DXFontAdditionalProperty("GdiCharSet", ((byte)(0))) });
            xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(0F, 22.58335F);
            xrLabel23.Name = "xrLabel23";
            xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel23.SizeF = new System.Drawing.SizeF(361.4586F, 12.58335F);
            xrLabel23.StylePriority.UseFont = false;
            xrLabel23.Text = "Produit par le progiciel Rensatix - Gestion de couvre-planchers : www.rensatix.example";
            // 
            // ReportFooter
            // 
            ReportFooter.Borders = DevExpress.XtraPrinting.BorderSide.None;
            ReportFooter.Controls.AddRange(new XRControl[] { xrLabel3, tblPaiements, xrLine1, xrTable3 });
            ReportFooter.HeightF = 162.5F;
            ReportFooter.KeepTogether = true;
            ReportFooter.Name = "ReportFooter";
            ReportFooter.PrintAtBottom = true;
            ReportFooter.StylePriority.UseBorders = false;
            // 
            // xrLabel3
            // 
            xrLabel3.BackColor = Color.White;
            xrLabel3.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrLabel3.Font = new DXFont("Arial", 9.75F, DXFontStyle.Bold);
            xrLabel3.ForeColor = Color.Black;
            xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(15.00003F, 19.99998F);
            xrLabel3.Multiline = true;
            xrLabel3.Name = "xrLabel3";
            xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrLabel3.SizeF = new System.Drawing.SizeF(434.375F, 19F);
            xrLabel3.StylePriority.UseBackColor = false;
            xrLabel3.StylePriority.UseBorders = false;
            xrLabel3.StylePriority.UseFont = false;
            xrLabel3.StylePriority.UseForeColor = false;
            xrLabel3.StylePriority.UseTextAlignment = false;
            xrLabel3.Text = "Paiements";
            xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // tblPaiements
            // 
            tblPaiements.Font = new DXFont("Microsoft Sans Serif", 8F);
            tblPaiements.LocationFloat = new DevExpress.Utils.PointFloat(14.99999F, 44.99998F);
            tblPaiements.Name = "tblPaiements";
            tblPaiements.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            tblPaiements.Rows.AddRange(new XRTableRow[] { xrTableRow2 });
            tblPaiements.SizeF = new System.Drawing.SizeF(434.375F, 19F);
            tblPaiements.StylePriority.UseFont = false;
            tblPaiements.StylePriority.UseTextAlignment = false;
            tblPaiements.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow2
            // 
            xrTableRow2.Cells.AddRange(new XRTableCell[] { xrTableCell3, xrTableCell7, xrTableCell9, xrTableCell11 });
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Weight = 1D;
            // 
            // xrTableCell3
            // 
            xrTableCell3.Font = new DXFont("Microsoft Sans Serif", 8F, DXFontStyle.Bold);
            xrTableCell3.Multiline = true;
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.StylePriority.UseFont = false;
            xrTableCell3.Text = "Date";
            xrTableCell3.Weight = 0.8125D;
            // 
            // xrTableCell7
            // 
            xrTableCell7.Font = new DXFont("Microsoft Sans Serif", 8F, DXFontStyle.Bold);
            xrTableCell7.Multiline = true;
            xrTableCell7.Name = "xrTableCell7";
            xrTableCell7.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            xrTableCell7.StylePriority.UseFont = false;
            xrTableCell7.StylePriority.UsePadding = false;
            xrTableCell7.StylePriority.UseTextAlignment = false;
            xrTableCell7.Text = "Montant";
            xrTableCell7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell7.Weight = 0.8D;
            // 
            // xrTableCell9
            // 
            xrTableCell9.Font = new DXFont("Microsoft Sans Serif", 8F, DXFontStyle.Bold);
            xrTableCell9.Multiline = true;
            xrTableCell9.Name = "xrTableCell9";
            xrTableCell9.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 5, 0, 0, 100F);
            xrTableCell9.StylePriority.UseFont = false;
            xrTableCell9.StylePriority.UsePadding = false;
            xrTableCell9.StylePriority.UseTextAlignment = false;
            xrTableCell9.Text = "Escompte";
            xrTableCell9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            xrTableCell9.Weight = 0.7999999999999999D;
            // 
            // xrTableCell11
            // 
            xrTableCell11.Font = new DXFont("Microsoft Sans Serif", 8F, DXFontStyle.Bold);
            xrTableCell11.Multiline = true;
            xrTableCell11.Name = "xrTableCell11";
            xrTableCell11.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 2, 0, 0, 100F);
            xrTableCell11.StylePriority.UseFont = false;
            xrTableCell11.StylePriority.UsePadding = false;
            xrTableCell11.Text = "Mode de paiement";
            xrTableCell11.Weight = 1.9312503051757814D;
            // 
            // xrLine1
            // 
            xrLine1.BorderColor = SystemColors.ControlDarkDark;
            xrLine1.ForeColor = Color.SteelBlue;
            xrLine1.LineWidth = 2F;
            xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrLine1.Name = "xrLine1";
            xrLine1.SizeF = new System.Drawing.SizeF(773F, 9.458351F);
            xrLine1.StylePriority.UseBorderColor = false;
            xrLine1.StylePriority.UseForeColor = false;
            // 
            // xrTable3
            // 
            xrTable3.BorderColor = Color.SteelBlue;
            xrTable3.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTable3.BorderWidth = 1F;
            xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(555.5374F, 19.99997F);
            xrTable3.Name = "xrTable3";
            xrTable3.OddStyleName = "xrControlStyle1";
            xrTable3.Rows.AddRange(new XRTableRow[] { xrTableRow10, xrTableRow11, xrTableRow12, xrTableRow13, xrTableRow14, xrTableRow15, xrTableRow16 });
            xrTable3.SizeF = new System.Drawing.SizeF(193.4626F, 133F);
            xrTable3.StylePriority.UseBorderColor = false;
            xrTable3.StylePriority.UseBorders = false;
            xrTable3.StylePriority.UseBorderWidth = false;
            xrTable3.StylePriority.UseTextAlignment = false;
            xrTable3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // xrTableRow10
            // 
            xrTableRow10.Cells.AddRange(new XRTableCell[] { xrTableCell6, txtSousTotal });
            xrTableRow10.Name = "xrTableRow10";
            xrTableRow10.Weight = 1D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.BorderColor = SystemColors.ActiveCaptionText;
            xrTableCell6.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell6.Multiline = true;
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell6.StylePriority.UseBorderColor = false;
            xrTableCell6.StylePriority.UseBorders = false;
            xrTableCell6.Text = "Sous-Total";
            xrTableCell6.Weight = 0.7752052059353419D;
            // 
            // txtSousTotal
            // 
            txtSousTotal.BorderColor = SystemColors.ActiveCaptionText;
            txtSousTotal.Borders = DevExpress.XtraPrinting.BorderSide.None;
            txtSousTotal.Font = new DXFont("Arial", 9.75F);
            txtSousTotal.Multiline = true;
            txtSousTotal.Name = "txtSousTotal";
            txtSousTotal.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            txtSousTotal.StylePriority.UseBorderColor = false;
            txtSousTotal.StylePriority.UseBorders = false;
            txtSousTotal.StylePriority.UseFont = false;
            txtSousTotal.StylePriority.UsePadding = false;
            txtSousTotal.StylePriority.UseTextAlignment = false;
            txtSousTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            txtSousTotal.Weight = 0.7861748695467533D;
            // 
            // xrTableRow11
            // 
            xrTableRow11.Cells.AddRange(new XRTableCell[] { xrTableCell10, txtTransport });
            xrTableRow11.Name = "xrTableRow11";
            xrTableRow11.Weight = 1D;
            // 
            // xrTableCell10
            // 
            xrTableCell10.BorderColor = SystemColors.ActiveCaptionText;
            xrTableCell10.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell10.Multiline = true;
            xrTableCell10.Name = "xrTableCell10";
            xrTableCell10.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell10.StylePriority.UseBorderColor = false;
            xrTableCell10.StylePriority.UseBorders = false;
            xrTableCell10.Text = "Transport";
            xrTableCell10.Weight = 0.7752052059353419D;
            // 
            // txtTransport
            // 
            txtTransport.BorderColor = SystemColors.ActiveCaptionText;
            txtTransport.Borders = DevExpress.XtraPrinting.BorderSide.None;
            txtTransport.Multiline = true;
            txtTransport.Name = "txtTransport";
            txtTransport.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            txtTransport.StylePriority.UseBorderColor = false;
            txtTransport.StylePriority.UseBorders = false;
            txtTransport.StylePriority.UsePadding = false;
            txtTransport.StylePriority.UseTextAlignment = false;
            txtTransport.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            txtTransport.Weight = 0.7861748695467533D;
            // 
            // xrTableRow12
            // 
            xrTableRow12.Cells.AddRange(new XRTableCell[] { xrTableCell14, txtRetour });
            xrTableRow12.Name = "xrTableRow12";
            xrTableRow12.Weight = 1D;
            // 
            // xrTableCell14
            // 
            xrTableCell14.BorderColor = SystemColors.ActiveCaptionText;
            xrTableCell14.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell14.Multiline = true;
            xrTableCell14.Name = "xrTableCell14";
            xrTableCell14.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell14.StylePriority.UseBorderColor = false;
            xrTableCell14.StylePriority.UseBorders = false;
            xrTableCell14.Text = "Frais de retour";
            xrTableCell14.Weight = 0.7752052059353419D;
            // 
            // txtRetour
            // 
            txtRetour.BorderColor = SystemColors.ActiveCaptionText;
            txtRetour.Borders = DevExpress.XtraPrinting.BorderSide.None;
            txtRetour.Multiline = true;
            txtRetour.Name = "txtRetour";
            txtRetour.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            txtRetour.StylePriority.UseBorderColor = false;
            txtRetour.StylePriority.UseBorders = false;
            txtRetour.StylePriority.UsePadding = false;
            txtRetour.StylePriority.UseTextAlignment = false;
            txtRetour.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            txtRetour.Weight = 0.7861748695467533D;
            // 
            // xrTableRow13
            // 
            xrTableRow13.Cells.AddRange(new XRTableCell[] { xrTableCell18, txtEscompte });
            xrTableRow13.Name = "xrTableRow13";
            xrTableRow13.Weight = 1D;
            // 
            // xrTableCell18
            // 
            xrTableCell18.BorderColor = SystemColors.ActiveCaptionText;
            xrTableCell18.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableCell18.Multiline = true;
            xrTableCell18.Name = "xrTableCell18";
            xrTableCell18.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell18.StylePriority.UseBorderColor = false;
            xrTableCell18.StylePriority.UseBorders = false;
            xrTableCell18.Text = "Escompte";
            xrTableCell18.Weight = 0.7752052059353419D;
            // 
            // txtEscompte
            // 
            txtEscompte.BorderColor = SystemColors.ActiveCaptionText;
            txtEscompte.Borders = DevExpress.XtraPrinting.BorderSide.None;
            txtEscompte.Multiline = true;
            txtEscompte.Name = "txtEscompte";
            txtEscompte.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            txtEscompte.StylePriority.UseBorderColor = false;
            txtEscompte.StylePriority.UseBorders = false;
            txtEscompte.StylePriority.UsePadding = false;
            txtEscompte.StylePriority.UseTextAlignment = false;
            txtEscompte.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            txtEscompte.Weight = 0.7861748695467533D;
            // 
            // xrTableRow14
            // 
            xrTableRow14.Cells.AddRange(new XRTableCell[] { lblTaxe1, txtTaxe1 });
            xrTableRow14.Name = "xrTableRow14";
            xrTableRow14.Weight = 1D;
            // 
            // lblTaxe1
            // 
            lblTaxe1.BorderColor = SystemColors.ActiveCaptionText;
            lblTaxe1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            lblTaxe1.Multiline = true;
            lblTaxe1.Name = "lblTaxe1";
            lblTaxe1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblTaxe1.StylePriority.UseBorderColor = false;
            lblTaxe1.StylePriority.UseBorders = false;
            lblTaxe1.Weight = 0.7752052059353419D;
            // 
            // txtTaxe1
            // 
            txtTaxe1.BorderColor = SystemColors.ActiveCaptionText;
            txtTaxe1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            txtTaxe1.Multiline = true;
            txtTaxe1.Name = "txtTaxe1";
            txtTaxe1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            txtTaxe1.StylePriority.UseBorderColor = false;
            txtTaxe1.StylePriority.UseBorders = false;
            txtTaxe1.StylePriority.UsePadding = false;
            txtTaxe1.StylePriority.UseTextAlignment = false;
            txtTaxe1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            txtTaxe1.Weight = 0.7861748695467533D;
            // 
            // xrTableRow15
            // 
            xrTableRow15.Cells.AddRange(new XRTableCell[] { lblTaxe2, txtTaxe2 });
            xrTableRow15.Name = "xrTableRow15";
            xrTableRow15.Weight = 1D;
            // 
            // lblTaxe2
            // 
            lblTaxe2.BorderColor = SystemColors.ActiveCaptionText;
            lblTaxe2.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            lblTaxe2.Multiline = true;
            lblTaxe2.Name = "lblTaxe2";
            lblTaxe2.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            lblTaxe2.StylePriority.UseBorderColor = false;
            lblTaxe2.StylePriority.UseBorders = false;
            lblTaxe2.Weight = 0.7752052059353419D;
            // 
            // txtTaxe2
            // 
            txtTaxe2.BorderColor = SystemColors.ActiveCaptionText;
            txtTaxe2.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            txtTaxe2.Multiline = true;
            txtTaxe2.Name = "txtTaxe2";
            txtTaxe2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            txtTaxe2.StylePriority.UseBorderColor = false;
            txtTaxe2.StylePriority.UseBorders = false;
            txtTaxe2.StylePriority.UsePadding = false;
            txtTaxe2.StylePriority.UseTextAlignment = false;
            txtTaxe2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            txtTaxe2.Weight = 0.7861748695467533D;
            // 
            // xrTableRow16
            // 
            xrTableRow16.Cells.AddRange(new XRTableCell[] { xrTableCell28, txtTotal });
            xrTableRow16.Name = "xrTableRow16";
            xrTableRow16.Weight = 1D;
            // 
            // xrTableCell28
            // 
            xrTableCell28.BorderColor = SystemColors.ActiveCaptionText;
            xrTableCell28.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell28.Font = new DXFont("Arial", 9.75F, DXFontStyle.Bold);
            xrTableCell28.Multiline = true;
            xrTableCell28.Name = "xrTableCell28";
            xrTableCell28.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            xrTableCell28.StylePriority.UseBorderColor = false;
            xrTableCell28.StylePriority.UseBorders = false;
            xrTableCell28.StylePriority.UseFont = false;
            xrTableCell28.Text = "Total";
            xrTableCell28.Weight = 0.7752052059353419D;
            // 
            // txtTotal
            // 
            txtTotal.BorderColor = SystemColors.ActiveCaptionText;
            txtTotal.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            txtTotal.Font = new DXFont("Arial", 9.75F, DXFontStyle.Bold);
            txtTotal.Multiline = true;
            txtTotal.Name = "txtTotal";
            txtTotal.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 100F);
            txtTotal.StylePriority.UseBorderColor = false;
            txtTotal.StylePriority.UseBorders = false;
            txtTotal.StylePriority.UseFont = false;
            txtTotal.StylePriority.UsePadding = false;
            txtTotal.StylePriority.UseTextAlignment = false;
            txtTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            txtTotal.Weight = 0.7861748695467533D;
            // 
            // xrControlStyle1
            // 
            xrControlStyle1.BackColor = SystemColors.Control;
            xrControlStyle1.Name = "xrControlStyle1";
            xrControlStyle1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // objectDataSource1
            // 
            objectDataSource1.DataSource = typeof(Fournisseur.FactureFournisseur.Exportation.Facture);
            objectDataSource1.Name = "objectDataSource1";
            // 
            // xtraFacture
            // 
            Bands.AddRange(new Band[] { TopMargin, BottomMargin, Detail, PageHeader, PageFooter, ReportFooter });
            ComponentStorage.AddRange(new System.ComponentModel.IComponent[] { objectDataSource1 });
            DataSource = objectDataSource1;
            Font = new DXFont("Arial", 9.75F);
            Margins = new DXMargins(38F, 38F, 25F, 25F);
            StyleSheet.AddRange(new XRControlStyle[] { xrControlStyle1 });
            Version = "23.2";
            xrWatermark1.Id = "Watermark1";
            Watermarks.AddRange(new DevExpress.XtraPrinting.Drawing.Watermark[] { xrWatermark1 });
            ((System.ComponentModel.ISupportInitialize)xrTable4).EndInit();
            ((System.ComponentModel.ISupportInitialize)tblHeader).EndInit();
            ((System.ComponentModel.ISupportInitialize)tblPaiements).EndInit();
            ((System.ComponentModel.ISupportInitialize)xrTable3).EndInit();
            ((System.ComponentModel.ISupportInitialize)objectDataSource1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}
