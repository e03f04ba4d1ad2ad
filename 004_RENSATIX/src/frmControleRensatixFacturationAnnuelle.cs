/*
 * Builds a billing preview for one chosen year from the per-client control records, shows it as
 * category totals and as a list of invoices whose lines can be expanded, and then turns the
 * checked invoices into accounting invoices or passes them to the e-mail form. The preview handler
 * rebuilds the shared factures list by calling GenererApercuFacture and
 * GenererApercuFactureModuleRegroupement for each client. factures_affichage then holds the rows
 * that the virtual-mode detail grid reads by index. A header and its lines share one IdFacture,
 * and a header's FactureRensatix number decides whether it can still be generated or can be sent.
 * Generating and sending both read factures_affichage, so a preview has to be built first.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using RENSATIX.CustomCtrl;
using static RENSATIX.Comptabilite.Client;
using DevExpress.XtraReports.UI;
using RENSATIX.Entites;
using MySqlConnector;
using DevExpress.XtraEditors;

namespace RENSATIX
{
    public partial class frmControleRensatixFacturationAnnuelle : QRibbonForm
    {
        #region Internal Class
        
        /// <summary>
        /// One preview row: either an invoice header or one of its billed lines, told apart by
        /// TypeDeLigne. A header and all of its lines carry the same IdFacture. Invoice totals,
        /// expansion in the grid and generation all use that shared value to collect the lines of
        /// an invoice.
        /// </summary>
        private class Facture
        {
            /// <summary>
            /// Shared by a header and its lines. The header gets the largest IdFacture already in
            /// factures plus one, so this number only orders invoices inside the current preview.
            /// It is not a database key; the real invoice number is FactureRensatix.
            /// </summary>
            public int IdFacture;
            /// <summary>
            /// Product billed on a detail line, taken from the price chart entry. During generation
            /// it selects the product record and its last stock row for the accounting line.
            /// </summary>
            public int IdProduit;
            public int IdClient;
            /// <summary>
            /// Set on headers only. It is January 1 of the chosen year for a yearly invoice, or the
            /// first day of each month for a client billed monthly. Generation uses it as the
            /// invoice date and as the FactureAnnuelle date.
            /// </summary>
            public DateTime Date;          
            public string Client;
            public string Description;
            /// <summary>
            /// Number of the accounting invoice. Null or blank means the header has not been
            /// generated yet. It is filled from a matching FactureAnnuelle when the preview is
            /// built, or from the new invoice right after generation, and it then turns the header
            /// from "to generate" into "to send".
            /// </summary>
            public string FactureRensatix;
            /// <summary>
            /// Paired with Prix, it gives the line total Math.Round(Quantite × Prix, 2, away from
            /// zero). On licence lines Quantite is a count and Prix already covers the months (5
            /// licences at 480). On flat module lines Quantite is the month count and Prix is
            /// monthly (12 at 40). The same formula serves both.
            /// </summary>
            public int Quantite;
            public decimal Prix;
            /// <summary>
            /// Free text shown in parentheses after the description in the grid and copied to the
            /// accounting line. Per-unit lines use it to show the monthly chart price in currency
            /// format, because Prix itself may already be multiplied by the number of months.
            /// </summary>
            public string Note;

            /// <summary>
            /// Check state of a header row, written by CellValuePushed and by the header
            /// double-click. The two toolbar buttons and the generation and sending loops filter
            /// factures_affichage on it together with FactureRensatix.
            /// </summary>
            public bool Selectionner;
            /// <summary>
            /// True for the single header whose lines are currently expanded in the detail grid.
            /// CellClick keeps at most one header expanded, and CellFormatting gives that header's
            /// row the highlighted colours.
            /// </summary>
            public bool EnConsultation;
            /// <summary>
            /// Places the line in the non-cloud owner summary rather than the cloud licence
            /// summary. It is set only on lines built for proprietaireNonCloud clients.
            /// </summary>
            public bool ProprietaireNonCloud;
            /// <summary>
            /// Marks the head-office lines of a grouping. The grouping summary uses it to separate
            /// the head-office amount from the merchant amount among lines filed under
            /// regroupementSynchroShopify.
            /// </summary>
            public bool BureauChefRegroupement;
            /// <summary>
            /// Category used by the summary tables. Each table sums the lines that have particular
            /// values here. A line whose value no table selects still counts in its own invoice
            /// total in the detail grid.
            /// </summary>
            public RENSATIX.Comptabilite.Client.ControleRensatix.ModuleEtLicence ModuleLicence;
            /// <summary>
            /// Set on headers only: standard, shopifyFacturerAuBF or passerelleAcombaFacturerAuBF
            /// in this form. The preview uses it to match existing FactureAnnuelle records, and
            /// generation stores it in the new record.
            /// </summary>
            public RENSATIX.Comptabilite.Client.ControleRensatix.FactureAnnuelle.TypeFacturation TypeDeFacturation;
            public TypeLigne TypeDeLigne;

            public enum TypeLigne    { entete, detail }
        }
        #endregion Internal Class

        #region Private variables

        /// <summary>
        /// Every header and line of the current preview. It is replaced by a new list at the start
        /// of each preview. Invoice totals, expansion and generation read lines from here, so lines
        /// are found even while their header is collapsed in the grid.
        /// </summary>
        List<Facture> factures;
        /// <summary>
        /// Rows shown by the virtual-mode detail grid, in display order. It holds all headers, plus
        /// the lines of the one expanded header inserted right after that header. Grid row i always
        /// reads element i, so the grid's row count has to follow this list's count.
        /// </summary>
        List<Facture> factures_affichage;

        /// <summary>
        /// Underlined font for the client and invoice-number cells of header rows, which both
        /// respond to clicks. bFont bolds the total row of each summary table and the total of the
        /// expanded header.
        /// </summary>
        private Font hFont;
        private Font bFont;

        #endregion Private variables

        #region Constructor

        public frmControleRensatixFacturationAnnuelle()
        {
            // The designer setup has to run first, because the lines below change controls that it
            // creates.
            InitializeComponent();

            hFont = new Font("Microsoft Sans Serif", 9, FontStyle.Underline);
            bFont = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);

            // Replaces the designer height of 165 with a height that fills the detail tab. Width
            // and location stay as set in the designer.
            dgvDetails.Size = new Size(1055, 549);

            // Replacing the designer's alternating style with an empty style makes alternate rows
            // inherit the default style, so these grids show no alternating row colour.
            dgvDetails.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();

            dgvProprietaireNonCloud.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvCloudRensatix.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvModule.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvVentesEnLigne.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            dgvRegroupement.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Appends to factures one header and its lines for one client and one billing period. For
        /// a solvaria head office billed for the gateway, it then adds a second header with its own
        /// line. nbre_mois is 12 for a yearly invoice or 1 for a monthly one, and most per-unit
        /// monthly prices are multiplied by it. ctrls is the full control list and is used to count
        /// or find other clients in the same grouping or with the same sharing key. Prices come
        /// only from charte_prix, and nothing is written to the database here.
        /// </summary>
        private void GenererApercuFacture(ControleRensatix ctrl,DateTime date,int nbre_mois, List<ControleRensatix.FactureAnnuelle> factures_annuelle,ControleRensatix.CharteDesPrix.VirtualMode charte_prix, List<ControleRensatix> ctrls)
        {
            #region Facture Entete

            Facture f_entet = new Facture();
            f_entet.IdFacture = 1;
            // factures is recreated empty before the first call of each preview, so the first
            // header of a preview gets 1. If the previous client's header and lines all carry 4,
            // this header gets 5. Detail lines copy the header's value and so never raise the
            // maximum on their own.
            if (factures.Count > 0)
                f_entet.IdFacture = factures.Max(f => f.IdFacture) + 1;
            f_entet.Date = date;
            f_entet.IdClient = ctrl.IdClient;
            f_entet.Client = ctrl.Client;
            f_entet.TypeDeFacturation = ControleRensatix.FactureAnnuelle.TypeFacturation.standard;
            f_entet.TypeDeLigne = Facture.TypeLigne.entete;
            // Links the header to an invoice already recorded for this client, type and exact
            // date. FactureRensatix stays null when none exists, and that null is what later marks
            // the header as still to be generated.
            ControleRensatix.FactureAnnuelle facture_annuelle = factures_annuelle.Find(f =>
                                                                   f.IdClient == ctrl.IdClient &&
                                                                   f.TypeDeFacturation == ControleRensatix.FactureAnnuelle.TypeFacturation.standard && 
                                                                   f.DateFacture.Date == date.Date);
            if (facture_annuelle != null)
                f_entet.FactureRensatix = facture_annuelle.NumeroFacture;
            factures.Add(f_entet);
            #endregion Facture Entete

            #region Facture Lignes

            // A non-cloud owner gets only the yearly licence fee, an optional mobile-access line
            // and an optional sync line, and none of them use nbre_mois. Every other client type
            // goes through the licence and module lines in the else branch.
            if (ctrl.TypeDeClient == ControleRensatix.TypeClient.proprietaireNonCloud)
            {
                #region Module Rensatix Propriétaire non cloud

                Facture f_detail_propriétaire = new Facture();
                f_detail_propriétaire.IdFacture = f_entet.IdFacture;
                f_detail_propriétaire.TypeDeLigne = Facture.TypeLigne.detail;
                f_detail_propriétaire.ProprietaireNonCloud = true;
                f_detail_propriétaire.ModuleLicence = ControleRensatix.ModuleEtLicence.licenceProprietaire;
                // The licence fee is clamped. The licence count times the chart price is compared
                // with a ceiling and a floor. Outside that range the line becomes one unit at the
                // bound. With CRM the bounds are 3999 and 1599. With a chart price of 500, 5
                // licences give 2500 and bill 5 × 500, while 10 licences give 5000 and bill 1 ×
                // 3999.
                if (ctrl.ModuleCRM)
                {
                    f_detail_propriétaire.IdProduit = charte_prix.frais_proprio_non_cloud_avec_crm.IdProduit;
                    f_detail_propriétaire.Description = charte_prix.frais_proprio_non_cloud_avec_crm.Produit;
                    decimal var = ctrl.LicenceProprietaire * charte_prix.frais_proprio_non_cloud_avec_crm.Prix;
                    if (var > new decimal(3999))
                    {
                        f_detail_propriétaire.Quantite = 1;
                        f_detail_propriétaire.Prix = 3999;
                    }
                    else if (var < new decimal(1599))
                    {
                        f_detail_propriétaire.Quantite = 1;
                        f_detail_propriétaire.Prix = 1599;
                    }
                    else
                    {
                        f_detail_propriétaire.Quantite = ctrl.LicenceProprietaire;
                        f_detail_propriétaire.Prix = charte_prix.frais_proprio_non_cloud_avec_crm.Prix;
                    }
                }
                else
                {
                    // Same clamp without CRM, using 3499 and 1499. With a chart price of 300, 4
                    // licences give 1200, which is under the floor, so the line bills 1 × 1499.
                    // With 8 licences the 2400 falls inside the range and bills 8 × 300.
                    f_detail_propriétaire.IdProduit = charte_prix.frais_proprio_non_cloud.IdProduit;
                    f_detail_propriétaire.Description = charte_prix.frais_proprio_non_cloud.Produit;
                    decimal var = ctrl.LicenceProprietaire * charte_prix.frais_proprio_non_cloud.Prix;
                    if (var > new decimal(3499))
                    {
                        f_detail_propriétaire.Quantite = 1;
                        f_detail_propriétaire.Prix = 3499;
                    }
                    else if (var < new decimal(1499))
                    {
                        f_detail_propriétaire.Quantite = 1;
                        f_detail_propriétaire.Prix = 1499;
                    }
                    else
                    {
                        f_detail_propriétaire.Quantite = ctrl.LicenceProprietaire;
                        f_detail_propriétaire.Prix = charte_prix.frais_proprio_non_cloud.Prix;
                    }
                }
                factures.Add(f_detail_propriétaire);
                // Flat yearly line of one unit at the chart price. Its accesMobileAnnuel category
                // puts it in the second row of the non-cloud summary.
                if(ctrl.AccesMobileAnnuel)
                {
                    Facture f_detail_accesmobile = new Facture();
                    f_detail_accesmobile.IdFacture = f_entet.IdFacture;
                    f_detail_accesmobile.IdProduit = charte_prix.frais_proprio_non_cloud_mobile.IdProduit;
                    f_detail_accesmobile.Description = charte_prix.frais_proprio_non_cloud_mobile.Produit;
                    f_detail_accesmobile.Quantite = 1;
                    f_detail_accesmobile.Prix = charte_prix.frais_proprio_non_cloud_mobile.Prix;
                    f_detail_accesmobile.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail_accesmobile.ProprietaireNonCloud = true;
                    f_detail_accesmobile.ModuleLicence = ControleRensatix.ModuleEtLicence.accesMobileAnnuel;
                    factures.Add(f_detail_accesmobile);
                }
                // Billed as 12 units at the monthly chart price. The non-cloud summary sums only
                // licenceProprietaire and accesMobileAnnuel, so this line shows up only in the
                // online-sales summary, which takes synchroShopify lines whatever their
                // ProprietaireNonCloud flag.
                if(ctrl.SynchroShopifyStandard)
                {
                    Facture f_detail_shopify = new Facture();
                    f_detail_shopify.IdFacture = f_entet.IdFacture;
                    f_detail_shopify.IdProduit = charte_prix.frais_shopify_standard.IdProduit;
                    f_detail_shopify.Description = charte_prix.frais_shopify_standard.Produit;
                    f_detail_shopify.Quantite = 12;
                    f_detail_shopify.Prix = charte_prix.frais_shopify_standard.Prix;
                    f_detail_shopify.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail_shopify.ProprietaireNonCloud = true;
                    f_detail_shopify.ModuleLicence = ControleRensatix.ModuleEtLicence.synchroShopify;
                    factures.Add(f_detail_shopify);
                }
                #endregion Module Rensatix Propriétaire non cloud
            }
            else
            {
                #region Licences

                // Owner licences are priced by grouping role (head office or member store of the
                // solvaria grouping, or neither). The tier changes at 20 licences. Prix is the
                // monthly rate × nbre_mois, Quantite is the licence count, and the Note shows the
                // monthly rate.
                if (ctrl.LicenceProprietaire > 0)
                {
                    // The 20-licence tier applies to the whole count: 20 licences bill all 20 at
                    // the 20-plus monthly price, and 19 bill all at the 19-or-fewer price. With a
                    // monthly price of 40 and nbre_mois 12, Prix becomes 480, and 15 licences give
                    // a line total of 7200.
                    if (ctrl.RegroupementClient == ControleRensatix.Regroupement.solvaria && ctrl.EstBureauChefRegroupement == true)
                    {
                        Facture f_detail = new Facture();

                        if (ctrl.LicenceProprietaire >= 20)
                        {
                            f_detail.IdProduit = charte_prix.frais_proprio_20_plus_solvaria_bureau_chef.IdProduit;
                            f_detail.Description = charte_prix.frais_proprio_20_plus_solvaria_bureau_chef.Produit;
                            f_detail.Prix = charte_prix.frais_proprio_20_plus_solvaria_bureau_chef.Prix * nbre_mois;
                            f_detail.Note = charte_prix.frais_proprio_20_plus_solvaria_bureau_chef.Prix.ToString("C") + " / Licence / Mois";
                            f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.licenceProprietaire20EtPlus;
                        }
                        else
                        {
                            f_detail.IdProduit = charte_prix.frais_proprio_19_moins_solvaria_bureau_chef.IdProduit;
                            f_detail.Description = charte_prix.frais_proprio_19_moins_solvaria_bureau_chef.Produit;
                            f_detail.Prix = charte_prix.frais_proprio_19_moins_solvaria_bureau_chef.Prix * nbre_mois;
                            f_detail.Note = charte_prix.frais_proprio_19_moins_solvaria_bureau_chef.Prix.ToString("C") + " / Licence / Mois";
                            f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.licenceProprietaire;
                        }

                        // The fields shared by both tiers are set after the tier choice. Both tier
                        // categories feed the same owner row of the cloud summary.
                        f_detail.IdFacture = f_entet.IdFacture;
                        f_detail.Quantite = ctrl.LicenceProprietaire;                   
                        f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                        factures.Add(f_detail);
                    }
                    else if (ctrl.RegroupementClient == ControleRensatix.Regroupement.solvaria && ctrl.EstBureauChefRegroupement == false)
                    {
                        Facture f_detail = new Facture();

                        if (ctrl.LicenceProprietaire >= 20)
                        {
                            f_detail.IdProduit = charte_prix.frais_proprio_20_plus_solvaria_marchand.IdProduit;
                            f_detail.Description = charte_prix.frais_proprio_20_plus_solvaria_marchand.Produit;
                            f_detail.Prix = charte_prix.frais_proprio_20_plus_solvaria_marchand.Prix * nbre_mois;
                            f_detail.Note = charte_prix.frais_proprio_20_plus_solvaria_marchand.Prix.ToString("C") + " / Licence / Mois";
                            f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.licenceProprietaire20EtPlus;
                        }
                        else
                        {
                            f_detail.IdProduit = charte_prix.frais_proprio_19_moins_solvaria_marchand.IdProduit;
                            f_detail.Description = charte_prix.frais_proprio_19_moins_solvaria_marchand.Produit;
                            f_detail.Prix = charte_prix.frais_proprio_19_moins_solvaria_marchand.Prix * nbre_mois;
                            f_detail.Note = charte_prix.frais_proprio_19_moins_solvaria_marchand.Prix.ToString("C") + " / Licence / Mois";
                            f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.licenceProprietaire;
                        }

                        f_detail.IdFacture = f_entet.IdFacture;
                        f_detail.Quantite = ctrl.LicenceProprietaire;                      
                        f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                        factures.Add(f_detail);
                    }
                    else
                    {
                        // Any client whose RegroupementClient is not solvaria ends here,
                        // distributors included. Owner licences have no distributor price, unlike
                        // complete and lite licences.
                        Facture f_detail = new Facture();
                        if (ctrl.LicenceProprietaire >= 20)
                        {
                            f_detail.IdProduit = charte_prix.frais_proprio_20_plus_regulier.IdProduit;
                            f_detail.Description = charte_prix.frais_proprio_20_plus_regulier.Produit;
                            f_detail.Prix = charte_prix.frais_proprio_20_plus_regulier.Prix * nbre_mois;
                            f_detail.Note = charte_prix.frais_proprio_20_plus_regulier.Prix.ToString("C") + " / Licence / Mois";
                            f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.licenceProprietaire20EtPlus;
                        }
                        else
                        {
                            f_detail.IdProduit = charte_prix.frais_proprio_19_moins_regulier.IdProduit;
                            f_detail.Description = charte_prix.frais_proprio_19_moins_regulier.Produit;
                            f_detail.Prix = charte_prix.frais_proprio_19_moins_regulier.Prix * nbre_mois;
                            f_detail.Note = charte_prix.frais_proprio_19_moins_regulier.Prix.ToString("C") + " / Licence / Mois";
                            f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.licenceProprietaire;
                        }

                        f_detail.IdFacture = f_entet.IdFacture;
                        f_detail.Quantite = ctrl.LicenceProprietaire;                  
                        f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                        factures.Add(f_detail);
                    }
                }
                // Complete licences are priced by grouping role first, then by distributor type,
                // and otherwise at the regular price. The number billed can be reduced before the
                // line is kept.
                if (ctrl.LicenceComplete > 0)
                {
                    Facture f_detail = new Facture();

                    // The grouping role is checked before the client type. So a distributor that
                    // belongs to the solvaria grouping is charged the solvaria rate, not the
                    // distributor rate.
                    if (ctrl.RegroupementClient == ControleRensatix.Regroupement.solvaria && ctrl.EstBureauChefRegroupement == true)
                    {
                        f_detail.IdProduit = charte_prix.frais_complete_solvaria_bureau_chef.IdProduit;
                        f_detail.Description = charte_prix.frais_complete_solvaria_bureau_chef.Produit;
                        f_detail.Prix = charte_prix.frais_complete_solvaria_bureau_chef.Prix * nbre_mois;
                        f_detail.Note = charte_prix.frais_complete_solvaria_bureau_chef.Prix.ToString("C") + " / Licence / Mois";
                    }
                    else if (ctrl.RegroupementClient == ControleRensatix.Regroupement.solvaria && ctrl.EstBureauChefRegroupement == false)
                    {
                        f_detail.IdProduit = charte_prix.frais_complete_solvaria_marchand.IdProduit;
                        f_detail.Description = charte_prix.frais_complete_solvaria_marchand.Produit;
                        f_detail.Prix = charte_prix.frais_complete_solvaria_marchand.Prix * nbre_mois;
                        f_detail.Note = charte_prix.frais_complete_solvaria_marchand.Prix.ToString("C") + " / Licence / Mois";
                    }
                    else if (ctrl.TypeDeClient == ControleRensatix.TypeClient.distributeur)
                    {
                        f_detail.IdProduit = charte_prix.frais_complete_distributeur.IdProduit;
                        f_detail.Description = charte_prix.frais_complete_distributeur.Produit;
                        f_detail.Prix = charte_prix.frais_complete_distributeur.Prix * nbre_mois;
                        f_detail.Note = charte_prix.frais_complete_distributeur.Prix.ToString("C") + " / Licence / Mois";
                    }
                    else if (ctrl.TypeDeClient == ControleRensatix.TypeClient.distributeurOG)
                    {
                        f_detail.IdProduit = charte_prix.frais_complete_distributeurOG.IdProduit;
                        f_detail.Description = charte_prix.frais_complete_distributeurOG.Produit;
                        f_detail.Prix = charte_prix.frais_complete_distributeurOG.Prix * nbre_mois;
                        f_detail.Note = charte_prix.frais_complete_distributeurOG.Prix.ToString("C") + " / Licence / Mois";
                    }
                    else
                    {
                        f_detail.IdProduit = charte_prix.frais_complete_regulier.IdProduit;
                        f_detail.Description = charte_prix.frais_complete_regulier.Produit;
                        f_detail.Prix = charte_prix.frais_complete_regulier.Prix * nbre_mois;
                        f_detail.Note = charte_prix.frais_complete_regulier.Prix.ToString("C") + " / Licence / Mois";
                    }


                    // The billed count is reduced before the line is added. A litepos client has
                    // one complete licence that is not charged. A head office billed for product
                    // sync (FacturerAuBFSynchroProduits), other than client 175, has three that
                    // are not charged. For example, 5 licences at such a head office bill 2, and 3
                    // or fewer bill none.
                    int nbre_Licence_complete = ctrl.LicenceComplete;
                    if (ctrl.TypeDeClient == ControleRensatix.TypeClient.litepos)
                        nbre_Licence_complete--;
                    else if(ctrl.EstBureauChefRegroupement && ctrl.FacturerAuBFSynchroProduits && ctrl.IdClient != 175)
                    {
                        nbre_Licence_complete -= 3;                       
                    }

                    // When the reduction leaves zero or less, no line is added, so the invoice and
                    // the summary get nothing for complete licences.
                    if (nbre_Licence_complete > 0)
                    {
                        f_detail.IdFacture = f_entet.IdFacture;
                        f_detail.Quantite = nbre_Licence_complete;                      
                        f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                        f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.licenceComplete;
                        factures.Add(f_detail);
                    }
                }
                // Lite licences use the same order of price choice as complete licences: grouping
                // role, then distributor type, then regular. The full count is billed, with no
                // reduction.
                if (ctrl.LicenceLite > 0)
                {
                    Facture f_detail = new Facture();

                    if (ctrl.RegroupementClient == ControleRensatix.Regroupement.solvaria && ctrl.EstBureauChefRegroupement == true)
                    {
                        f_detail.IdProduit = charte_prix.frais_lite_solvaria_bureau_chef.IdProduit;
                        f_detail.Description = charte_prix.frais_lite_solvaria_bureau_chef.Produit;
                        f_detail.Prix = charte_prix.frais_lite_solvaria_bureau_chef.Prix * nbre_mois;
                        f_detail.Note = charte_prix.frais_lite_solvaria_bureau_chef.Prix.ToString("C") + " / Licence / Mois";
                    }
                    else if (ctrl.RegroupementClient == ControleRensatix.Regroupement.solvaria && ctrl.EstBureauChefRegroupement == false)
                    {
                        f_detail.IdProduit = charte_prix.frais_lite_solvaria_marchand.IdProduit;
                        f_detail.Description = charte_prix.frais_lite_solvaria_marchand.Produit;
                        f_detail.Prix = charte_prix.frais_lite_solvaria_marchand.Prix * nbre_mois;
                        f_detail.Note = charte_prix.frais_lite_solvaria_marchand.Prix.ToString("C") + " / Licence / Mois";
                    }
                    else if (ctrl.TypeDeClient == ControleRensatix.TypeClient.distributeur)
                    {
                        f_detail.IdProduit = charte_prix.frais_lite_distributeur.IdProduit;
                        f_detail.Description = charte_prix.frais_lite_distributeur.Produit;
                        f_detail.Prix = charte_prix.frais_lite_distributeur.Prix * nbre_mois;
                        f_detail.Note = charte_prix.frais_lite_distributeur.Prix.ToString("C") + " / Licence / Mois";
                    }
                    else if (ctrl.TypeDeClient == ControleRensatix.TypeClient.distributeurOG)
                    {
                        f_detail.IdProduit = charte_prix.frais_lite_distributeurOG.IdProduit;
                        f_detail.Description = charte_prix.frais_lite_distributeurOG.Produit;
                        f_detail.Prix = charte_prix.frais_lite_distributeurOG.Prix * nbre_mois;
                        f_detail.Note = charte_prix.frais_lite_distributeurOG.Prix.ToString("C") + " / Licence / Mois";
                    }
                    else
                    {
                        f_detail.IdProduit = charte_prix.frais_lite_regulier.IdProduit;
                        f_detail.Description = charte_prix.frais_lite_regulier.Produit;
                        f_detail.Prix = charte_prix.frais_lite_regulier.Prix * nbre_mois;
                        f_detail.Note = charte_prix.frais_lite_regulier.Prix.ToString("C") + " / Licence / Mois";
                    }

                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.Quantite = ctrl.LicenceLite;                 
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.licenceLite;
                    factures.Add(f_detail);
                }
                if (ctrl.LicenceNomade > 0)
                {
                    Facture f_detail = new Facture();

                    decimal prix_nomade = charte_prix.frais_nomade_regulier.Prix;
                    int id_produit_nomade = charte_prix.frais_nomade_regulier.IdProduit;
                    string produit_nomade = charte_prix.frais_nomade_regulier.Produit;
                    ControleRensatix.ModuleEtLicence module_nomade = ControleRensatix.ModuleEtLicence.licenceNomade;
                    // The nomade tier depends on the count, and the whole count is billed at one
                    // price: 1 to 24 at the regular price, 25 to 50 at the 50EtMoins price, 51 and
                    // up at the 51EtPlus price. So 30 licences bill all 30 at the 50EtMoins price.
                    // The summary adds the three categories into one nomade row.
                    if(ctrl.LicenceNomade > 24 && ctrl.LicenceNomade < 51)
                    {
                        prix_nomade = charte_prix.frais_nomade_50EtMoins.Prix;
                        id_produit_nomade = charte_prix.frais_nomade_50EtMoins.IdProduit;
                        produit_nomade = charte_prix.frais_nomade_50EtMoins.Produit;
                        module_nomade = ControleRensatix.ModuleEtLicence.licenceNomade50EtMoins;
                    }
                    else if(ctrl.LicenceNomade > 50)
                    {
                        prix_nomade = charte_prix.frais_nomade_51EtPlus.Prix;
                        id_produit_nomade = charte_prix.frais_nomade_51EtPlus.IdProduit;
                        produit_nomade = charte_prix.frais_nomade_51EtPlus.Produit;
                        module_nomade = ControleRensatix.ModuleEtLicence.licenceNomade51EtPlus;
                    }
                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.IdProduit = id_produit_nomade;
                    f_detail.Description = produit_nomade;
                    f_detail.Quantite = ctrl.LicenceNomade;                   
                    f_detail.Prix = prix_nomade * nbre_mois;
                    f_detail.Note = prix_nomade.ToString("C") + " / Licence / Mois";
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = module_nomade;
                    factures.Add(f_detail);
                }
                // Subcontractor licences have a single price for every client type: the count
                // times the monthly price spread over nbre_mois.
                if (ctrl.LicenceSousTraitant > 0)
                {
                    Facture f_detail = new Facture();

                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.IdProduit = charte_prix.frais_soustraitant.IdProduit;
                    f_detail.Description = charte_prix.frais_soustraitant.Produit;
                    f_detail.Quantite = ctrl.LicenceSousTraitant;                   
                    f_detail.Prix = charte_prix.frais_soustraitant.Prix * nbre_mois;
                    f_detail.Note = charte_prix.frais_soustraitant.Prix.ToString("C") + " / Licence / Mois";
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.licenceSousTraitant;
                    factures.Add(f_detail);
                }
                // A litepos client gets a base line that bills nbre_mois units at the monthly
                // price. Per-licence lines instead put the months into Prix. Client 434 is billed
                // 150 per month instead of the chart price.
                if (ctrl.TypeDeClient == ControleRensatix.TypeClient.litepos)
                {
                    Facture f_detail = new Facture();

                    decimal var = charte_prix.frais_rensatix_pos.Prix;
                    if (ctrl.IdClient == 434)
                        var = 150;
                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.IdProduit = charte_prix.frais_rensatix_pos.IdProduit;
                    f_detail.Description = charte_prix.frais_rensatix_pos.Produit;
                    f_detail.Quantite = nbre_mois;                   
                    f_detail.Prix = var;
                    f_detail.Note = var.ToString("C") + " / Mois";
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.licenceRensatixPOS;
                    factures.Add(f_detail);
                }
                // Quantity counts owner, complete and lite licences. It uses the raw complete
                // count, not the reduced count billed above, and leaves out nomade and
                // subcontractor licences.
                if (ctrl.ModuleInventaireCamion)
                {
                    Facture f_detail = new Facture();

                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.IdProduit = charte_prix.frais_inventaire_camion.IdProduit;
                    f_detail.Description = charte_prix.frais_inventaire_camion.Produit;
                    f_detail.Quantite = ctrl.LicenceProprietaire + ctrl.LicenceComplete + ctrl.LicenceLite;                  
                    f_detail.Prix = charte_prix.frais_inventaire_camion.Prix * nbre_mois;
                    f_detail.Note = charte_prix.frais_inventaire_camion.Prix.ToString("C") + " / Licence (excluant nomade) / Mois";
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.inventaireCamion;
                    factures.Add(f_detail);
                }
                // For a client that is not litepos, every POS station is billed at the station
                // price. For litepos, the else branch bills only the stations beyond the first at
                // the additional-licence price. Both are filed under pos.
                if (ctrl.PostePOS > 0 && ctrl.TypeDeClient != ControleRensatix.TypeClient.litepos)
                {
                    Facture f_detail = new Facture();

                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.IdProduit = charte_prix.frais_poste_pos.IdProduit;
                    f_detail.Description = charte_prix.frais_poste_pos.Produit;
                    f_detail.Quantite = ctrl.PostePOS;                   
                    f_detail.Prix = charte_prix.frais_poste_pos.Prix * nbre_mois;
                    f_detail.Note = charte_prix.frais_poste_pos.Prix.ToString("C") + " / Poste / Mois";
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.pos;
                    factures.Add(f_detail);
                }
                else if(ctrl.PostePOS > 0 && ctrl.TypeDeClient == ControleRensatix.TypeClient.litepos)
                {
                    // The first litepos station is not billed separately: 3 stations bill 2
                    // additional, and 1 station bills none.
                    int var = ctrl.PostePOS;
                    var--;
                    if(var > 0)
                    {
                        Facture f_detail = new Facture();
                        f_detail.IdFacture = f_entet.IdFacture;
                        f_detail.IdProduit = charte_prix.frais_rensatix_pos_lic_add.IdProduit;
                        f_detail.Description = charte_prix.frais_rensatix_pos_lic_add.Produit;
                        f_detail.Quantite = var;
                        f_detail.Prix = charte_prix.frais_rensatix_pos_lic_add.Prix * nbre_mois;
                        f_detail.Note = charte_prix.frais_rensatix_pos_lic_add.Prix.ToString("C") + " / Poste / Mois";
                        f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                        f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.pos;
                        factures.Add(f_detail);
                    }
                }
                if (ctrl.PosteEasypost > 0)
                {
                    Facture f_detail = new Facture();
                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.IdProduit = charte_prix.frais_poste_easypost.IdProduit;
                    f_detail.Description = charte_prix.frais_poste_easypost.Produit;
                    f_detail.Quantite = ctrl.PosteEasypost;                   
                    f_detail.Prix = charte_prix.frais_poste_easypost.Prix * nbre_mois;
                    f_detail.Note = charte_prix.frais_poste_easypost.Prix.ToString("C") + " / Poste / Mois";
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.easypost;
                    factures.Add(f_detail);
                }
                // A non-regular client that supplies a supplier catalogue pays a flat monthly fee,
                // billed as nbre_mois units at the monthly price.
                if (ctrl.FourniCatalogueFournisseur && ctrl.TypeDeClient != ControleRensatix.TypeClient.regulier)
                {
                    Facture f_detail = new Facture();
                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.IdProduit = charte_prix.frais_fourni_catalogue.IdProduit;
                    f_detail.Description = charte_prix.frais_fourni_catalogue.Produit;
                    f_detail.Quantite = nbre_mois;                   
                    f_detail.Prix = charte_prix.frais_fourni_catalogue.Prix;
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.fourniCatalogueFournisseur;
                    factures.Add(f_detail);
                }
                // A regular client that shares its catalogue pays the inter-company price, or the
                // consultation-only price when CatalogueEnConsultationSeulement is set. Both
                // categories feed the same summary row.
                if (ctrl.FourniCatalogueFournisseur && ctrl.TypeDeClient == ControleRensatix.TypeClient.regulier)
                {
                    Facture f_detail = new Facture();
                    int id_produit_catalogue = charte_prix.frais_partage_catalogue_intercie.IdProduit;
                    string produit_catalogue = charte_prix.frais_partage_catalogue_intercie.Produit;
                    decimal prix_catalogue = charte_prix.frais_partage_catalogue_intercie.Prix;
                    ControleRensatix.ModuleEtLicence module_catalogue = ControleRensatix.ModuleEtLicence.partageCatalogueIntercie;
                    if(ctrl.CatalogueEnConsultationSeulement)
                    {
                        id_produit_catalogue = charte_prix.frais_partage_catalogue_consultation.IdProduit;
                        produit_catalogue = charte_prix.frais_partage_catalogue_consultation.Produit;
                        prix_catalogue = charte_prix.frais_partage_catalogue_consultation.Prix;
                        module_catalogue = ControleRensatix.ModuleEtLicence.catalogueEnConsultationSeulement;
                    }

                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.IdProduit = id_produit_catalogue;
                    f_detail.Description = produit_catalogue;
                    f_detail.Quantite = nbre_mois;                   
                    f_detail.Prix = prix_catalogue;
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = module_catalogue;
                    factures.Add(f_detail);
                }
                // Base sync fee as nbre_mois units at the monthly price. Extra branches for this
                // sync are billed separately, on the ShopifySuccursaleAdditionelle line further
                // down.
                if (ctrl.SynchroShopifyStandard)
                {
                    Facture f_detail = new Facture();
                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.IdProduit = charte_prix.frais_shopify_standard.IdProduit;
                    f_detail.Description = charte_prix.frais_shopify_standard.Produit;
                    f_detail.Quantite = nbre_mois;                   
                    f_detail.Prix = charte_prix.frais_shopify_standard.Prix;
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.synchroShopify;
                    factures.Add(f_detail);
                }
                if(ctrl.SynchroShopifyMultiChannel)
                {
                    Facture f_detail = new Facture();
                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.IdProduit = charte_prix.frais_shopify_multi_channel.IdProduit;
                    f_detail.Description = charte_prix.frais_shopify_multi_channel.Produit;
                    f_detail.Quantite = nbre_mois;
                    f_detail.Prix = charte_prix.frais_shopify_multi_channel.Prix;
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.synchroShopifyMultiChannel;
                    factures.Add(f_detail);
                }
                // A centralising head office pays its own monthly fee. When
                // SynchroShopifyCentraliserFacturerAuBF is set, it also pays one additional-branch
                // line for each client with the same CleDePartage that is flagged as an additional
                // branch, and each such line carries that client's name.
                if(ctrl.SynchroShopifyCentraliserBureauChef)
                {
                    Facture f_detail = new Facture();
                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.IdProduit = charte_prix.frais_shopify_centraliser_bf.IdProduit;
                    f_detail.Description = charte_prix.frais_shopify_centraliser_bf.Produit;
                    f_detail.Quantite = nbre_mois;
                    f_detail.Prix = charte_prix.frais_shopify_centraliser_bf.Prix;
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.synchroShopifyCentraliserBF;
                    factures.Add(f_detail);

                    if (ctrl.SynchroShopifyCentraliserFacturerAuBF)
                    {
                        // The search covers the whole control list, so a branch is charged here
                        // even if the preview loop skips that branch's own invoice.
                        foreach (ControleRensatix cs in ctrls.FindAll(c => c.CleDePartage == ctrl.CleDePartage && c.SynchroShopifyCentraliserSuccAdditionnelle))
                        {
                            Facture f_detail_2 = new Facture();
                            f_detail_2.IdFacture = f_entet.IdFacture;
                            f_detail_2.IdProduit = charte_prix.frais_shopify_succ_additionel.IdProduit;
                            f_detail_2.Description = charte_prix.frais_shopify_succ_additionel.Produit + " (" + cs.Client + ")";
                            f_detail_2.Quantite = nbre_mois;
                            f_detail_2.Prix = charte_prix.frais_shopify_succ_additionel.Prix;
                            f_detail_2.TypeDeLigne = Facture.TypeLigne.detail;
                            f_detail_2.ModuleLicence = ControleRensatix.ModuleEtLicence.synchroShopifySuccursaleAdditionelle;
                            factures.Add(f_detail_2);
                        }
                    }
                }
                // A branch pays its own additional-branch fee only when its head office (the first
                // control with the same CleDePartage and SynchroShopifyCentraliserBureauChef) does
                // not bill for it. This mirrors the head-office branch above, so a branch is
                // billed either here or on its head office's invoice, not on both.
                if (ctrl.SynchroShopifyCentraliserSuccAdditionnelle)
                {
                    ControleRensatix cs_BF = ctrls.Find(c => c.CleDePartage == ctrl.CleDePartage && c.SynchroShopifyCentraliserBureauChef);
                    if(!cs_BF.SynchroShopifyCentraliserFacturerAuBF)
                    {
                        Facture f_detail = new Facture();
                        f_detail.IdFacture = f_entet.IdFacture;
                        f_detail.IdProduit = charte_prix.frais_shopify_succ_additionel.IdProduit;
                        f_detail.Description = charte_prix.frais_shopify_succ_additionel.Produit;
                        f_detail.Quantite = nbre_mois;
                        f_detail.Prix = charte_prix.frais_shopify_succ_additionel.Prix;
                        f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                        f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.synchroShopifySuccursaleAdditionelle;
                        factures.Add(f_detail);
                    }
                }
                // Additional branches for the standard sync are billed as branch count × monthly
                // price × nbre_mois. With 2 branches, a monthly price of 10 and 12 months, Prix is
                // 120 and the line total is 240.
                if (ctrl.ShopifySuccursaleAdditionelle > 0 && ctrl.SynchroShopifyStandard)
                {
                    Facture f_detail = new Facture();
                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.IdProduit = charte_prix.frais_shopify_succ_additionel.IdProduit;
                    f_detail.Description = charte_prix.frais_shopify_succ_additionel.Produit;
                    f_detail.Quantite = ctrl.ShopifySuccursaleAdditionelle;
                    f_detail.Prix = charte_prix.frais_shopify_succ_additionel.Prix * nbre_mois;
                    f_detail.Note = charte_prix.frais_shopify_succ_additionel.Prix.ToString("C") + " / Succursale / Mois";
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.synchroShopifySuccursaleAdditionelle;
                    factures.Add(f_detail);
                }
                // Storage above 30 is billed in whole tranches of 20, using integer division. A
                // size of 75 gives 45 over, so 2 tranches. A size of 45 gives 15 over, so 0
                // tranches, and the line is still added with Quantite 0 and a total of zero.
                if (ctrl.CloudStorageMaxSize - 30 > 0)                
                {
                    int nbre_storage = ctrl.CloudStorageMaxSize - 30;
                    int nbre_tranche_de_20_supp = nbre_storage / 20;
                    Facture f_detail = new Facture();
                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.IdProduit = charte_prix.frais_tranche_storage_cloud_supplementaire.IdProduit;
                    f_detail.Description = charte_prix.frais_tranche_storage_cloud_supplementaire.Produit;
                    f_detail.Quantite = nbre_tranche_de_20_supp;
                    f_detail.Prix = charte_prix.frais_tranche_storage_cloud_supplementaire.Prix * nbre_mois;
                    f_detail.Note = charte_prix.frais_tranche_storage_cloud_supplementaire.Prix.ToString("C") + " / Tranche de 20gb supplémentaire";
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.storageCloud;
                    factures.Add(f_detail);
                }
                // Same condition as the three-licence reduction for complete licences. It adds a
                // product sync line billed as nbre_mois units at the monthly price.
                if (ctrl.EstBureauChefRegroupement && ctrl.FacturerAuBFSynchroProduits && ctrl.IdClient != 175)
                {
                    Facture f_detail = new Facture();
                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.IdProduit = charte_prix.frais_synchro_banniere_bureau_chef.IdProduit;
                    f_detail.Description = charte_prix.frais_synchro_banniere_bureau_chef.Produit;
                    f_detail.Quantite = nbre_mois;                    
                    f_detail.Prix = charte_prix.frais_synchro_banniere_bureau_chef.Prix;
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.synchroBanniere;
                    factures.Add(f_detail);
                }
                // A merchant in a grouping with SynchroShopifyRegroupement pays its own fee only
                // when the head office of its grouping (the first control of that grouping flagged
                // as head office) does not bill the grouping for it.
                if (ctrl.SynchroShopifyRegroupement && ctrl.EstBureauChefRegroupement == false && !ctrls.Find(c => c.RegroupementClient == ctrl.RegroupementClient && c.EstBureauChefRegroupement == true).FacturerAuBFSynchroShopify)
                {
                    // The tier depends on the size of the whole grouping, not just this merchant:
                    // the number of merchants with the sync plus the sum of their additional
                    // branches. With 20 merchants and 6 additional branches the total is 26, which
                    // reaches the 26_plus price.
                    int nbre_total_shopify = ctrls.Count(c => c.RegroupementClient == ctrl.RegroupementClient && c.EstBureauChefRegroupement == false && c.SynchroShopifyRegroupement);
                    nbre_total_shopify += ctrls.FindAll(c => c.RegroupementClient == ctrl.RegroupementClient && c.EstBureauChefRegroupement == false && c.SynchroShopifyRegroupement).Sum(c => c.ShopifySuccursaleAdditionelle);

                    // One line for the merchant itself and one for each of its additional
                    // branches. Each line is 12 units at the monthly price, with Quantite fixed at
                    // 12 rather than nbre_mois. With 2 additional branches there are 3 lines, and
                    // the last two carry the note.
                    for (int e = 0; e < ctrl.ShopifySuccursaleAdditionelle + 1; e++)
                    {
                        Facture f_detail = new Facture();

                        if (nbre_total_shopify >= 26)
                        {
                            f_detail.IdProduit = charte_prix.frais_shopify_marchand_26_plus.IdProduit;
                            f_detail.Description = charte_prix.frais_shopify_marchand_26_plus.Produit;
                            f_detail.Prix = charte_prix.frais_shopify_marchand_26_plus.Prix;
                        }
                        else
                        {
                            f_detail.IdProduit = charte_prix.frais_shopify_marchand.IdProduit;
                            f_detail.Description = charte_prix.frais_shopify_marchand.Produit;
                            f_detail.Prix = charte_prix.frais_shopify_marchand.Prix;
                        }

                        f_detail.IdFacture = f_entet.IdFacture;
                        f_detail.Quantite = 12;                    
                        f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                        f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.regroupementSynchroShopify;
                        if (e > 0)
                            f_detail.Note = "succursale additionnelle";
                        factures.Add(f_detail);
                    }
                }
                // A head office that does not bill the grouping pays only its own fee here, with
                // the tier set at 10 grouping stores. When it does bill the grouping, the preview
                // handler builds a separate invoice for it through
                // GenererApercuFactureModuleRegroupement.
                if (ctrl.SynchroShopifyRegroupement && ctrl.EstBureauChefRegroupement == true && !ctrl.FacturerAuBFSynchroShopify)
                {
                    Facture f_detail = new Facture();

                    int nbre_total_shopify = ctrls.Count(c => c.RegroupementClient == ctrl.RegroupementClient && c.EstBureauChefRegroupement == false && c.SynchroShopifyRegroupement);
                    nbre_total_shopify += ctrls.FindAll(c => c.RegroupementClient == ctrl.RegroupementClient && c.EstBureauChefRegroupement == false && c.SynchroShopifyRegroupement).Sum(c => c.ShopifySuccursaleAdditionelle);

                    if (nbre_total_shopify >= 10)
                    {
                        f_detail.IdProduit = charte_prix.frais_shopify_bureau_chef_10_plus.IdProduit;
                        f_detail.Description = charte_prix.frais_shopify_bureau_chef_10_plus.Produit;
                        f_detail.Prix = charte_prix.frais_shopify_bureau_chef_10_plus.Prix;
                    }
                    else
                    {
                        f_detail.IdProduit = charte_prix.frais_shopify_bureau_chef.IdProduit;
                        f_detail.Description = charte_prix.frais_shopify_bureau_chef.Produit;
                        f_detail.Prix = charte_prix.frais_shopify_bureau_chef.Prix;
                    }

                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.Quantite = 12;                   
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.regroupementSynchroShopify;
                    f_detail.BureauChefRegroupement = true;
                    factures.Add(f_detail);
                }
                // Monthly payment fee charged per licence of all five kinds. For a monthly payer
                // nbre_mois is 1, so each monthly invoice carries one month of it.
                if (ctrl.PaiementMensuel)
                {
                    Facture f_detail = new Facture();
                    f_detail.IdFacture = f_entet.IdFacture;
                    f_detail.IdProduit = charte_prix.frais_paiement_mensuel.IdProduit;
                    f_detail.Description = charte_prix.frais_paiement_mensuel.Produit;
                    f_detail.Quantite = ctrl.LicenceProprietaire + ctrl.LicenceComplete + ctrl.LicenceLite + ctrl.LicenceNomade + ctrl.LicenceSousTraitant;                    
                    f_detail.Prix = charte_prix.frais_paiement_mensuel.Prix * nbre_mois;
                    f_detail.Note = charte_prix.frais_paiement_mensuel.Prix.ToString("C") + " / Licence / Mois";
                    f_detail.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.fraisPaiementMensuel;
                    factures.Add(f_detail);
                }
                // The gateway fee goes on a separate invoice. Its header takes the next IdFacture
                // after everything added so far, including the main invoice's lines, so it follows
                // the main invoice in preview order.
                if (ctrl.EstBureauChefRegroupement && ctrl.FacturerAuBFPasserelleAcomba)
                {
                    #region Facture Passerelle Acomba

                    Facture f_entet_2 = new Facture();
                    f_entet_2.IdFacture = 1;
                    if (factures.Count > 0)
                        f_entet_2.IdFacture = factures.Max(f => f.IdFacture) + 1;
                    f_entet_2.Date = date;
                    f_entet_2.IdClient = ctrl.IdClient;
                    f_entet_2.Client = ctrl.Client;
                    f_entet_2.TypeDeFacturation = ControleRensatix.FactureAnnuelle.TypeFacturation.passerelleAcombaFacturerAuBF;
                    f_entet_2.TypeDeLigne = Facture.TypeLigne.entete;
                    // This lookup matches client and billing type only, not the date. Any
                    // FactureAnnuelle of this type for this client in factures_annuelle marks this
                    // header as already generated.
                    facture_annuelle = factures_annuelle.Find(f =>
                                                                  f.IdClient == ctrl.IdClient &&
                                                                  f.TypeDeFacturation == ControleRensatix.FactureAnnuelle.TypeFacturation.passerelleAcombaFacturerAuBF);
                    if (facture_annuelle != null)
                        f_entet_2.FactureRensatix = facture_annuelle.NumeroFacture;
                    factures.Add(f_entet_2);

                    Facture f_detail_2 = new Facture();
                    f_detail_2.IdFacture = f_entet_2.IdFacture;
                    f_detail_2.IdProduit = charte_prix.frais_passerelle_acomba_bureau_chef.IdProduit;
                    f_detail_2.Description = charte_prix.frais_passerelle_acomba_bureau_chef.Produit;
                    // One unit at the flat chart price, without months, filed under
                    // passerelleAcomba for the grouping summary.
                    f_detail_2.Quantite = 1;
                    f_detail_2.Prix = charte_prix.frais_passerelle_acomba_bureau_chef.Prix;
                    f_detail_2.TypeDeLigne = Facture.TypeLigne.detail;
                    f_detail_2.ModuleLicence = ControleRensatix.ModuleEtLicence.passerelleAcomba;
                    factures.Add(f_detail_2);
                    #endregion Facture Passerelle Acomba
                }
                #endregion Licences
            }

            #endregion Facture Lignes
        }

        /// <summary>
        /// Builds the separate invoice that a head office pays for its grouping's sync. It has a
        /// shopifyFacturerAuBF header, one head-office line and one line covering every merchant
        /// store. The preview handler calls it only for head offices with
        /// SynchroShopifyRegroupement and FacturerAuBFSynchroShopify, once a year or once per
        /// month. The header lookup matches client, type and exact date, the same way as the
        /// standard header.
        /// </summary>
        private void GenererApercuFactureModuleRegroupement(ControleRensatix ctrl, DateTime date, int nbre_mois, List<ControleRensatix.FactureAnnuelle> factures_annuelle, ControleRensatix.CharteDesPrix.VirtualMode charte_prix, List<ControleRensatix> ctrls)
        {
            Facture f_entet = new Facture();
            f_entet.IdFacture = 1;
            if (factures.Count > 0)
                f_entet.IdFacture = factures.Max(f => f.IdFacture) + 1;
            f_entet.Date = date;
            f_entet.IdClient = ctrl.IdClient;
            f_entet.Client = ctrl.Client;
            f_entet.TypeDeFacturation = ControleRensatix.FactureAnnuelle.TypeFacturation.shopifyFacturerAuBF;
            f_entet.TypeDeLigne = Facture.TypeLigne.entete;
            ControleRensatix.FactureAnnuelle facture_annuelle = factures_annuelle.Find(f =>
                                                                   f.IdClient == ctrl.IdClient &&
                                                                   f.TypeDeFacturation == ControleRensatix.FactureAnnuelle.TypeFacturation.shopifyFacturerAuBF && 
                                                                    f.DateFacture.Date == date.Date);
            if (facture_annuelle != null)
                f_entet.FactureRensatix = facture_annuelle.NumeroFacture;
            factures.Add(f_entet);

            // The grouping total sets both tiers. With 8 merchants and 4 additional branches the
            // total is 12. That reaches the head-office 10_plus price but stays under the 26
            // needed for the merchant 26_plus price.
            int nbre_total_shopify = ctrls.Count(c => c.RegroupementClient == ctrl.RegroupementClient && c.EstBureauChefRegroupement == false && c.SynchroShopifyRegroupement);
            nbre_total_shopify += ctrls.FindAll(c => c.RegroupementClient == ctrl.RegroupementClient && c.EstBureauChefRegroupement == false && c.SynchroShopifyRegroupement).Sum(c => c.ShopifySuccursaleAdditionelle);

            Facture f_detail = new Facture();
            if (nbre_total_shopify >= 10)
            {
                f_detail.IdProduit = charte_prix.frais_shopify_bureau_chef_10_plus.IdProduit;
                f_detail.Description = charte_prix.frais_shopify_bureau_chef_10_plus.Produit;
                // The head-office fee is one unit whose Prix is the monthly price times nbre_mois,
                // with the monthly price shown in the note.
                f_detail.Prix = charte_prix.frais_shopify_bureau_chef_10_plus.Prix * nbre_mois;
                f_detail.Note = charte_prix.frais_shopify_bureau_chef_10_plus.Prix.ToString("C") + " / Mois";
            }
            else
            {
                f_detail.IdProduit = charte_prix.frais_shopify_bureau_chef.IdProduit;
                f_detail.Description = charte_prix.frais_shopify_bureau_chef.Produit;
                f_detail.Prix = charte_prix.frais_shopify_bureau_chef.Prix * nbre_mois;
                f_detail.Note = charte_prix.frais_shopify_bureau_chef.Prix.ToString("C") + " / Mois";
            }

            f_detail.IdFacture = f_entet.IdFacture;
            f_detail.Quantite = 1;
            f_detail.TypeDeLigne = Facture.TypeLigne.detail;
            f_detail.ModuleLicence = ControleRensatix.ModuleEtLicence.regroupementSynchroShopify;
            f_detail.BureauChefRegroupement = true;
            factures.Add(f_detail);

            Facture f_detail_2 = new Facture();
            if (nbre_total_shopify >= 26)
            {
                f_detail_2.IdProduit = charte_prix.frais_shopify_marchand_26_plus.IdProduit;
                f_detail_2.Description = charte_prix.frais_shopify_marchand_26_plus.Produit;
                f_detail_2.Prix = charte_prix.frais_shopify_marchand_26_plus.Prix * nbre_mois;
                f_detail_2.Note = charte_prix.frais_shopify_marchand_26_plus.Prix.ToString("C") + " / Succursale / Mois";
            }
            else
            {
                f_detail_2.IdProduit = charte_prix.frais_shopify_marchand.IdProduit;
                f_detail_2.Description = charte_prix.frais_shopify_marchand.Produit;
                f_detail_2.Prix = charte_prix.frais_shopify_marchand.Prix * nbre_mois;
                f_detail_2.Note = charte_prix.frais_shopify_marchand.Prix.ToString("C") + " / Succursale / Mois";
            }

            f_detail_2.IdFacture = f_entet.IdFacture;
            // One line covers every merchant store. Quantite is the grouping total and Prix is the
            // monthly merchant price times nbre_mois. With 12 stores, a price of 15 and 12 months,
            // the line bills 12 × 180 = 2160.
            f_detail_2.Quantite = nbre_total_shopify;
            f_detail_2.TypeDeLigne = Facture.TypeLigne.detail;
            f_detail_2.ModuleLicence = ControleRensatix.ModuleEtLicence.regroupementSynchroShopify;
            factures.Add(f_detail_2);
        }

        #endregion Methods

        #region Event Handlers
        /// <summary>
        /// Closes the form. Nothing is saved here; generated invoices are committed by their own
        /// handler.
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Rebuilds the whole preview for the year picked in a dialog. Earlier results, selections
        /// and expansion are discarded.
        /// </summary>
        private void qitmGenererApercu_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmControleRensatixSelectionnerAnnee formAnnee = new frmControleRensatixSelectionnerAnnee();
            formAnnee.ShowDialog();
            // -1 is what the dialog leaves when no year is chosen. The handler then returns before
            // clearing anything, so the previous preview stays on screen.
            if (formAnnee.AnneeSelectionner == -1)
                return;

            this.Cursor = Cursors.AppStarting;

            int annee_selectionne = formAnnee.AnneeSelectionner;
            dgvCloudRensatix.Rows.Clear();
            dgvModule.Rows.Clear();
            dgvProprietaireNonCloud.Rows.Clear();
            dgvRegroupement.Rows.Clear();
            dgvVentesEnLigne.Rows.Clear();
            dgvDetails.Rows.Clear();
            proBar.Visible = false;

            // A new empty list makes IdFacture numbering restart at 1. The preview methods append
            // to it.
            factures = new List<Facture>();

            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();

                // The three reads share one open command: the control list for the year, the
                // FactureAnnuelle records of the year, and the price chart wrapped in VirtualMode,
                // whose fields the preview methods read.
                List<ControleRensatix> controle_rensatix_liste = Entites.Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetControleRensatixPourFacturationAnnuelle(c.MySqlCommande, annee_selectionne);
                List<ControleRensatix.FactureAnnuelle> factures_annuelle = Entites.Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetFacturesAnnuelle(c.MySqlCommande, annee_selectionne);
                ControleRensatix.CharteDesPrix.VirtualMode charte_prix = new ControleRensatix.CharteDesPrix.VirtualMode(Entites.Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetChartePourAffichage(c.MySqlCommande));

                foreach (ControleRensatix db in controle_rensatix_liste)
                {


                    // These three client ids get no invoice in the preview. They stay in
                    // controle_rensatix_liste, so grouping counts and sharing-key searches still
                    // include them.
                    if (db.IdClient == 172 || db.IdClient == 20 || db.IdClient == 239)
                        continue;

                    // A yearly payer gets one invoice dated January 1 covering 12 months. A
                    // monthly payer gets 12 invoices dated the first of each month, each with
                    // nbre_mois 1. Each month's header lookup matches its exact date, so each
                    // month is marked as generated on its own.
                    if (!db.PaiementMensuel)
                        GenererApercuFacture(db, new DateTime(annee_selectionne, 1, 1), 12, factures_annuelle, charte_prix, controle_rensatix_liste);
                    else
                    {
                        for(int i=0;i<12;i++)
                        {
                            GenererApercuFacture(db, new DateTime(annee_selectionne, i+1, 1), 1, factures_annuelle, charte_prix, controle_rensatix_liste);
                        }
                    }
                    // A head office that bills its grouping gets the extra group invoice, yearly
                    // or monthly according to FactureMensuelModuleRegroupement, independently of
                    // its own PaiementMensuel setting.
                    if (db.EstBureauChefRegroupement && db.SynchroShopifyRegroupement == true && db.FacturerAuBFSynchroShopify == true)
                    {
                        if (!db.FactureMensuelModuleRegroupement)
                            GenererApercuFactureModuleRegroupement(db, new DateTime(annee_selectionne, 1, 1), 12, factures_annuelle, charte_prix, controle_rensatix_liste);
                        else
                        {
                            for (int i = 0; i < 12; i++)
                            {
                                GenererApercuFactureModuleRegroupement(db, new DateTime(annee_selectionne, i + 1, 1), 1, factures_annuelle, charte_prix, controle_rensatix_liste);
                            }
                        }
                    }
                }


                #region Summary's Data
                // The detail grid starts collapsed: only headers are listed, and lines are
                // inserted when a header is expanded.
                factures_affichage = factures.FindAll(f => f.TypeDeLigne == Facture.TypeLigne.entete);
                var proprietaire_non_cloud = factures.FindAll(f => f.ProprietaireNonCloud);

                // Every summary amount rounds each line's Quantite × Prix to cents, half away from
                // zero, before adding, just like the line totals in the detail grid and the
                // amounts written at generation. Lines of 2 × 0.125 and 1 × 0.005 give 0.25 and
                // 0.01, so 0.26.
                var licence_proprietaire = proprietaire_non_cloud.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.licenceProprietaire).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var acces_mobile_annuel = proprietaire_non_cloud.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.accesMobileAnnuel).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var total_proprietaire_non_cloud = licence_proprietaire + acces_mobile_annuel;

                // Three rows: two labelled amounts and an unlabelled bold total row. The handler
                // clears the rows at its start, so the fixed indexes 0 to 2 are the rows just
                // added.
                dgvProprietaireNonCloud.Rows.Add(3);
                dgvProprietaireNonCloud.Rows[0].Cells[0].Value = "Frais annuel";
                dgvProprietaireNonCloud.Rows[0].Cells[1].Value = licence_proprietaire.ToString("C");
                dgvProprietaireNonCloud.Rows[1].Cells[0].Value = "Accès mobile annuel";
                dgvProprietaireNonCloud.Rows[1].Cells[1].Value = acces_mobile_annuel.ToString("C");
                dgvProprietaireNonCloud.Rows[2].Cells[1].Style.Font = bFont;
                dgvProprietaireNonCloud.Rows[2].Cells[1].Value = total_proprietaire_non_cloud.ToString("C");

                //------------------------------------------------------------------------------------------------------------------------

                var lst_cloud_rensatix = factures.FindAll(f => !f.ProprietaireNonCloud);

                // The cloud summary takes lines without ProprietaireNonCloud. Owner lines of
                // non-cloud clients share the licenceProprietaire category but stay out of this
                // row.
                var licence_proprietaire_cloud_rensatix = lst_cloud_rensatix.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.licenceProprietaire20EtPlus || f.ModuleLicence == ControleRensatix.ModuleEtLicence.licenceProprietaire).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var licence_complete = lst_cloud_rensatix.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.licenceComplete).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var licence_lite = lst_cloud_rensatix.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.licenceLite).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var licence_nomade = lst_cloud_rensatix.FindAll(f => (f.ModuleLicence == ControleRensatix.ModuleEtLicence.licenceNomade || f.ModuleLicence == ControleRensatix.ModuleEtLicence.licenceNomade50EtMoins) || f.ModuleLicence == ControleRensatix.ModuleEtLicence.licenceNomade51EtPlus).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var licence_sous_traitant = lst_cloud_rensatix.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.licenceSousTraitant).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var licence_pos = lst_cloud_rensatix.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.licenceRensatixPOS).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
               
                var total_licences = licence_proprietaire_cloud_rensatix + licence_complete + licence_lite + licence_nomade + licence_sous_traitant + licence_pos;

                dgvCloudRensatix.Rows.Add(7);
                dgvCloudRensatix.Rows[0].Cells[0].Value = "Licence Propriétaire";
                dgvCloudRensatix.Rows[0].Cells[1].Value = licence_proprietaire_cloud_rensatix.ToString("C");
                dgvCloudRensatix.Rows[1].Cells[0].Value = "Licence Complète";
                dgvCloudRensatix.Rows[1].Cells[1].Value = licence_complete.ToString("C");
                dgvCloudRensatix.Rows[2].Cells[0].Value = "Licence Lite";
                dgvCloudRensatix.Rows[2].Cells[1].Value = licence_lite.ToString("C");
                dgvCloudRensatix.Rows[3].Cells[0].Value = "Licence Nomade";
                dgvCloudRensatix.Rows[3].Cells[1].Value = licence_nomade.ToString("C");
                dgvCloudRensatix.Rows[4].Cells[0].Value = "Licence Sous-traitant";
                dgvCloudRensatix.Rows[4].Cells[1].Value = licence_sous_traitant.ToString("C");
                dgvCloudRensatix.Rows[5].Cells[0].Value = "Licence Rensatix POS";
                dgvCloudRensatix.Rows[5].Cells[1].Value = licence_pos.ToString("C");
                dgvCloudRensatix.Rows[6].Cells[1].Style.Font = bFont;
                dgvCloudRensatix.Rows[6].Cells[1].Value = total_licences.ToString("C");

                //------------------------------------------------------------------------------------------------------------------------
                var crm = factures.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.crm).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                // The module sums take every line whatever its ProprietaireNonCloud flag. A
                // category with no lines sums to zero and shows as a zero amount.
                var inventaire_camion = factures.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.inventaireCamion).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var pos = factures.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.pos).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var easypost = factures.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.easypost).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var acces_catalogue_fournisseur = factures.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.accesCatalogueFournisseur).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var fourni_catalogue_fournisseur = factures.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.fourniCatalogueFournisseur).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var partage_catalogue_intercie = factures.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.partageCatalogueIntercie || f.ModuleLicence == ControleRensatix.ModuleEtLicence.catalogueEnConsultationSeulement).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var storage_cloud = factures.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.storageCloud).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var frais_paiement_mensuel = factures.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.fraisPaiementMensuel).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));

                var total_modules = crm + inventaire_camion + pos + easypost + acces_catalogue_fournisseur + fourni_catalogue_fournisseur + partage_catalogue_intercie + storage_cloud + frais_paiement_mensuel;

                dgvModule.Rows.Add(10);
                dgvModule.Rows[0].Cells[0].Value = "CRM";
                dgvModule.Rows[0].Cells[1].Value = crm.ToString("C");
                dgvModule.Rows[1].Cells[0].Value = "Inventaire camion";
                dgvModule.Rows[1].Cells[1].Value = inventaire_camion.ToString("C");
                dgvModule.Rows[2].Cells[0].Value = "POS";
                dgvModule.Rows[2].Cells[1].Value = pos.ToString("C");
                dgvModule.Rows[3].Cells[0].Value = "Easypost";
                dgvModule.Rows[3].Cells[1].Value = easypost.ToString("C");
                dgvModule.Rows[4].Cells[0].Value = "Accès au catalogue des fournisseur";
                dgvModule.Rows[4].Cells[1].Value = acces_catalogue_fournisseur.ToString("C");
                dgvModule.Rows[5].Cells[0].Value = "Distribue son catalogue fournisseur";
                dgvModule.Rows[5].Cells[1].Value = fourni_catalogue_fournisseur.ToString("C");
                dgvModule.Rows[6].Cells[0].Value = "Partage son catalogue intercie (privée)";
                dgvModule.Rows[6].Cells[1].Value = partage_catalogue_intercie.ToString("C");
                dgvModule.Rows[7].Cells[0].Value = "Storage cloud supplémentaire";
                dgvModule.Rows[7].Cells[1].Value = storage_cloud.ToString("C");
                dgvModule.Rows[8].Cells[0].Value = "Frais administratif";
                dgvModule.Rows[8].Cells[1].Value = frais_paiement_mensuel.ToString("C");
                dgvModule.Rows[9].Cells[1].Style.Font = bFont;
                dgvModule.Rows[9].Cells[1].Value = total_modules.ToString("C");

                //------------------------------------------------------------------------------------------------------------------------
                var synchro_shopify = factures.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.synchroShopify).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                // The online-sales sums also take every line, so a non-cloud client's sync line is
                // counted here.
                var synchro_shopify_multi_channel = factures.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.synchroShopifyMultiChannel).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var synchro_shopify_centraliser_BF = factures.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.synchroShopifyCentraliserBF).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var synchro_shopify_succursale_additionnelle = factures.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.synchroShopifySuccursaleAdditionelle).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));

                var total_ventes_ligne = synchro_shopify + synchro_shopify_multi_channel + synchro_shopify_centraliser_BF + synchro_shopify_succursale_additionnelle;

                dgvVentesEnLigne.Rows.Add(5);
                dgvVentesEnLigne.Rows[0].Cells[0].Value = "Shopify";
                dgvVentesEnLigne.Rows[0].Cells[1].Value = synchro_shopify.ToString("C");
                dgvVentesEnLigne.Rows[1].Cells[0].Value = "Shopify Multi Channel";
                dgvVentesEnLigne.Rows[1].Cells[1].Value = synchro_shopify_multi_channel.ToString("C");
                dgvVentesEnLigne.Rows[2].Cells[0].Value = "Shopify centralisé (bureau chef)";
                dgvVentesEnLigne.Rows[2].Cells[1].Value = synchro_shopify_centraliser_BF.ToString("C");
                dgvVentesEnLigne.Rows[3].Cells[0].Value = "Shopify succursale additionelle";
                dgvVentesEnLigne.Rows[3].Cells[1].Value = synchro_shopify_succursale_additionnelle.ToString("C");
                dgvVentesEnLigne.Rows[4].Cells[1].Style.Font = bFont;
                dgvVentesEnLigne.Rows[4].Cells[1].Value = total_ventes_ligne.ToString("C");

                //------------------------------------------------------------------------------------------------------------------------
                var synchro_shopify_BF = factures.FindAll(f => f.BureauChefRegroupement && f.ModuleLicence == ControleRensatix.ModuleEtLicence.regroupementSynchroShopify).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                // Grouping lines are split by BureauChefRegroupement. Head-office lines from a
                // standard invoice and from a group invoice both go in the first row, and the
                // per-store merchant lines go in the second.
                var synchro_shopify_marchand = factures.FindAll(f => !f.BureauChefRegroupement && f.ModuleLicence == ControleRensatix.ModuleEtLicence.regroupementSynchroShopify).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var passerelle_acomba = factures.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.passerelleAcomba).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                var synchro_banniere = factures.FindAll(f => f.ModuleLicence == ControleRensatix.ModuleEtLicence.synchroBanniere).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero));
                
                var total_regroupement = synchro_shopify_BF + synchro_shopify_marchand + passerelle_acomba + synchro_banniere;

                dgvRegroupement.Rows.Add(5);
                dgvRegroupement.Rows[0].Cells[0].Value = "Shopify bureau chef";
                dgvRegroupement.Rows[0].Cells[1].Value = synchro_shopify_BF.ToString("C");
                dgvRegroupement.Rows[1].Cells[0].Value = "Shopify marchand";
                dgvRegroupement.Rows[1].Cells[1].Value = synchro_shopify_marchand.ToString("C");
                dgvRegroupement.Rows[2].Cells[0].Value = "Synchro produits bannière";
                dgvRegroupement.Rows[2].Cells[1].Value = synchro_banniere.ToString("C");
                dgvRegroupement.Rows[3].Cells[0].Value = "Passerelle Acomba";
                dgvRegroupement.Rows[3].Cells[1].Value = passerelle_acomba.ToString("C");
                dgvRegroupement.Rows[4].Cells[1].Style.Font = bFont;
                dgvRegroupement.Rows[4].Cells[1].Value = total_regroupement.ToString("C");

                //------------------------------------------------------------------------------------------------------------------------
                lblTotal.Text = (total_proprietaire_non_cloud + total_licences + total_modules + total_ventes_ligne + total_regroupement).ToString("C");
                #endregion Summary's Data

                #region Detail's Data
                // In virtual mode the grid stores no values. This adds one empty row per header,
                // and CellValueNeeded supplies each cell from factures_affichage by row index.
                dgvDetails.Rows.Add(factures_affichage.Count);
                dgvDetails.ClearSelection();
                #endregion Detail's Data

                // The label shows January 1 of the chosen year as a long date, even for monthly
                // invoices dated later in the year.
                lblApercu.Text = "Aperçu de la facturation client au " + new DateTime(annee_selectionne, 1, 1).ToLongDateString();
                lblApercu.Visible = true;

                // The tabs are disabled in the designer, so the grids and the invoice toolbar can
                // be used only once a preview has been built.
                customTabCtrl1.Enabled = true;

                c.MySqlCommande.Connection.Close();
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Supplies each detail-grid cell from the row with the same index in factures_affichage. A
        /// row index outside that list gets no value, which leaves the cell empty.
        /// </summary>
        private void dgvDetails_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < factures_affichage.Count)
            {
                Facture fact = factures_affichage[e.RowIndex];

                // Columns are picked by their designer Name, so renaming a column in the designer
                // leaves its cells empty without any error.
                switch (dgvDetails.Columns[e.ColumnIndex].Name)
                {
                    case "ColIdFacture":
                        if (fact.TypeDeLigne == Facture.TypeLigne.entete)
                            e.Value = fact.IdFacture;
                        break;

                    case "ColDetail":
                        if(fact.TypeDeLigne == Facture.TypeLigne.entete)
                            e.Value = fact.Client;
                        else if (fact.TypeDeLigne == Facture.TypeLigne.detail)
                        {
                            // The line description is passed through
                            // Methodes.ToLowerFirstLetterCapitalize, and the note, when it has
                            // text, is added in parentheses.
                            e.Value = Methodes.ToLowerFirstLetterCapitalize(fact.Description);
                            if (!string.IsNullOrWhiteSpace(fact.Note))
                                e.Value += " (" + fact.Note + ")";
                        }
                        break;

                    case "ColDate":
                        if (fact.TypeDeLigne == Facture.TypeLigne.entete)
                            e.Value = fact.Date.ToShortDateString();
                        break;

                    case "ColFactureRensatix":
                        if (fact.TypeDeLigne == Facture.TypeLigne.entete)
                            e.Value = fact.FactureRensatix;
                        break;

                    case "ColQuantite":
                        if (fact.TypeDeLigne == Facture.TypeLigne.detail)
                            e.Value = fact.Quantite;
                        break;

                    case "ColX":
                        if (fact.TypeDeLigne == Facture.TypeLigne.detail)
                            e.Value = "X";
                        break;

                    case "ColPrix":
                        if (fact.TypeDeLigne == Facture.TypeLigne.detail)
                            e.Value = fact.Prix.ToString("C");
                        break;

                    // A header's total is recomputed from factures each time the cell is needed,
                    // by summing the rounded totals of every detail line with its IdFacture, so
                    // collapsed lines count too. A detail line of 5 × 480 shows 2400 in currency
                    // format.
                    case "ColTotal":
                        if (fact.TypeDeLigne == Facture.TypeLigne.entete)
                        {
                            e.Value = factures.FindAll(f => f.IdFacture == fact.IdFacture && f.TypeDeLigne == Facture.TypeLigne.detail).Sum(f => Math.Round(f.Quantite * f.Prix, 2, MidpointRounding.AwayFromZero)).ToString("C");
                        }
                        else if(fact.TypeDeLigne == Facture.TypeLigne.detail)
                            e.Value = Math.Round(fact.Quantite * fact.Prix, 2, MidpointRounding.AwayFromZero).ToString("C");
                        break;

                    // Only headers expose a check value. Detail rows get a read-only text cell in
                    // this column when lines are expanded.
                    case "ColSelectionner":
                        if (fact.TypeDeLigne == Facture.TypeLigne.entete)                        
                            e.Value = fact.Selectionner;
                        break;
                }
            }
        }

        /// <summary>
        /// Styles the detail grid by row type: clickable header cells are underlined in the
        /// hot-track colour, line descriptions are indented 15 pixels, and the expanded header is
        /// highlighted.
        /// </summary>
        private void dgvDetails_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < factures_affichage.Count)
            {
                Facture fact = factures_affichage[e.RowIndex];

                if (dgvDetails.Columns[e.ColumnIndex].Name == "ColDetail" && fact.TypeDeLigne == Facture.TypeLigne.entete)
                {
                    e.CellStyle.Font = hFont;
                    e.CellStyle.ForeColor = SystemColors.HotTrack;
                }
                    
                else if (dgvDetails.Columns[e.ColumnIndex].Name == "ColDetail" && fact.TypeDeLigne == Facture.TypeLigne.detail)
                {
                    e.CellStyle.Padding = new Padding(15, 0, 0, 0);
                }
                else if (dgvDetails.Columns[e.ColumnIndex].Name == "ColFactureRensatix" && fact.TypeDeLigne == Facture.TypeLigne.entete)
                {
                    e.CellStyle.Font = hFont;
                    e.CellStyle.ForeColor = SystemColors.HotTrack;
                }
                else if (dgvDetails.Columns[e.ColumnIndex].Name == "ColTotal" && fact.TypeDeLigne == Facture.TypeLigne.entete && fact.EnConsultation)
                {
                    e.CellStyle.Font = bFont;
                     }
                // This runs after the column-specific branch, so the expanded header's whole row
                // gets the hot-track background with light text, including selected cells, whose
                // selection colours are set to the same values.
                if (fact.TypeDeLigne == Facture.TypeLigne.entete && fact.EnConsultation)
                {
                    e.CellStyle.BackColor = SystemColors.HotTrack;
                    e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                    e.CellStyle.ForeColor = SystemColors.ButtonHighlight;
                    e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                }
            }
        }

        /// <summary>
        /// Clicking a header's client cell expands or collapses its lines. Clicking a header's
        /// invoice number opens that invoice. Clicks on detail rows and on other columns do
        /// nothing.
        /// </summary>
        private void dgvDetails_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < factures_affichage.Count)
            {
                if (dgvDetails.Columns[e.ColumnIndex].Name == "ColDetail")
                {
                    Facture fact = factures_affichage[e.RowIndex];

                    if (fact.TypeDeLigne == Facture.TypeLigne.detail)
                        return;

                    // Toggling and then clearing every other header keeps at most one header
                    // expanded. Clicking the expanded header again collapses it.
                    fact.EnConsultation = !fact.EnConsultation;
                    factures_affichage.FindAll(f => f.IdFacture != fact.IdFacture).ForEach(f => f.EnConsultation = false);

                    // All lines are removed before the clicked header's lines are reinserted. The
                    // header's index is looked up after the removal, so the lines are inserted
                    // right under it.
                    factures_affichage.RemoveAll(f => f.TypeDeLigne == Facture.TypeLigne.detail);

                    if (fact.EnConsultation)
                    {
                        int idx = factures_affichage.IndexOf(fact);
                        factures_affichage.InsertRange(idx + 1, factures.FindAll(f => f.IdFacture == fact.IdFacture && f.TypeDeLigne == Facture.TypeLigne.detail));
                    }
                    // The grid's row count is brought in line with the list by adding or removing
                    // rows at the end. Values come by index, so the rows at the end are as good as
                    // any other. With 10 headers, expanding one with 4 lines gives diff 4, and 4
                    // rows are appended.
                    int diff = factures_affichage.Count - dgvDetails.RowCount;
                    if (diff > 0)
                    {
                        for (int i = 0; i < diff; i++)
                            dgvDetails.Rows.Add();
                    }
                    else if (diff < 0)
                    {
                        for (int i = 0; i < Math.Abs(diff); i++)
                            dgvDetails.Rows.RemoveAt(dgvDetails.RowCount - 1);
                    }
                    dgvDetails.Refresh();

                    // Lines get a read-only text cell in the check column so that they show no
                    // checkbox. Header rows that lost their checkbox in an earlier expansion get a
                    // new checkbox cell back.
                    for (int i = 0; i < dgvDetails.RowCount; i++)
                    {
                        if (factures_affichage[i].TypeDeLigne == Facture.TypeLigne.detail)
                        {
                            dgvDetails.Rows[i].Cells["ColSelectionner"] = new DataGridViewTextBoxCell();
                            dgvDetails.Rows[i].Cells["ColSelectionner"].ReadOnly = true;
                        }                            
                        else if (dgvDetails.Rows[i].Cells["ColSelectionner"].GetType() != typeof(DataGridViewCheckBoxCell))
                        {
                            dgvDetails.Rows[i].Cells["ColSelectionner"] = new DataGridViewCheckBoxCell();
                            dgvDetails.Rows[i].Cells["ColSelectionner"].ReadOnly = false;
                        }       
                    }
                    dgvDetails.ClearSelection();
                }
                else if (dgvDetails.Columns[e.ColumnIndex].Name == "ColFactureRensatix")
                {
                    // Opens the accounting transaction behind a generated invoice. Headers without
                    // a number are ignored.
                    Facture fact = factures_affichage[e.RowIndex];

                    if (fact.TypeDeLigne == Facture.TypeLigne.detail)
                        return;

                    if (string.IsNullOrWhiteSpace(fact.FactureRensatix))
                        return;
                    
                    this.Cursor = Cursors.AppStarting;

                    // Unlike the rest of the form, this lookup uses GetDatabase with no command
                    // argument. The transaction form is shown without blocking this one.
                    var facture = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParNumero(fact.FactureRensatix);

                    frmTransaction2 ctrl2 = new frmTransaction2(facture.IdTransaction);
                    ctrl2.Show();

                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Attaching a handler, even an empty one, stops the grid from showing its default error
        /// dialog. Cell value errors are therefore ignored.
        /// </summary>
        private void dgvDetails_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Stores a new check state in the row's Selectionner field, because in virtual mode the
        /// grid keeps no values of its own. It then updates both toolbar buttons.
        /// </summary>
        private void dgvDetails_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < factures_affichage.Count)
            {
                if (dgvDetails.Columns[e.ColumnIndex].Name == "ColSelectionner") 
                {
                    factures_affichage[e.RowIndex].Selectionner = Convert.ToBoolean(e.Value);

                    // Generate is enabled when any checked header has no invoice number, and Send
                    // when any checked header has one. A mixed selection enables both.
                    if (factures_affichage.Count(f => f.Selectionner && string.IsNullOrWhiteSpace(f.FactureRensatix)) > 0)
                        qitmGenererFacture.Enabled = true;                   
                    else
                        qitmGenererFacture.Enabled = false;

                    if (factures_affichage.Count(f => f.Selectionner && !string.IsNullOrWhiteSpace(f.FactureRensatix)) > 0)
                        qitmEnvoyerFacture.Enabled = true;                    
                    else
                        qitmEnvoyerFacture.Enabled = false;
                }
            }
        }

        /// <summary>
        /// A checkbox change stays in edit mode until the cell is left. Ending the edit on click
        /// pushes the value at once, so the buttons update as soon as the box is ticked.
        /// </summary>
        private void dgvDetails_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvDetails.IsCurrentCellDirty)
                dgvDetails.EndEdit();
        }

        /// <summary>
        /// Replaces the header text of the check column with the first image of imgColumnHeader.
        /// Data cells and other headers are painted normally.
        /// </summary>
        private void dgvDetails_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1)
                return;

            if (dgvDetails.Columns[e.ColumnIndex].Name == "ColSelectionner") 
            {
                e.PaintBackground(e.ClipBounds, false);
                Point pt = e.CellBounds.Location;  // where you want the bitmap in the cell
                // Centers the image horizontally. With the designer column width of 30 and an
                // image 16 pixels wide, it is drawn 7 pixels from the left edge. Vertically it
                // starts 7 pixels above the header's mid-height.
                int a = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                pt.X += a;
                pt.Y += (dgvDetails.Columns["ColSelectionner"].HeaderCell.Size.Height / 2) - 7;
                imgColumnHeader.Draw(e.Graphics, pt, 0);
                e.Handled = true;
            }
        }

        /// <summary>
        /// A left double-click on the check column header checks or unchecks every header row at
        /// once.
        /// </summary>
        private void dgvDetails_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) 
                return;

            if (e.Clicks == 2)
            {
                if (dgvDetails.Columns[e.ColumnIndex].Name == "ColSelectionner")
                {
                    if(factures_affichage != null && factures_affichage.Count > 0)
                    {
                        // The loop looks only at the first row, which is always a header because
                        // lines are inserted after their header. If that row is checked, every
                        // header is unchecked; otherwise every header is checked.
                        bool val = false;
                        foreach(var f in factures_affichage)
                        {
                            val = !f.Selectionner; //pour que les rows non coché deviennent tous coché
                            break;
                        }
                        foreach (var i in factures_affichage.FindAll(f => f.TypeDeLigne == Facture.TypeLigne.entete))
                        {                          
                            i.Selectionner = val;                           
                        }
                        dgvDetails.Refresh();

                        if (factures_affichage.Count(f => f.Selectionner && string.IsNullOrWhiteSpace(f.FactureRensatix)) > 0)
                            qitmGenererFacture.Enabled = true;
                        else
                            qitmGenererFacture.Enabled = false;

                        if (factures_affichage.Count(f => f.Selectionner && !string.IsNullOrWhiteSpace(f.FactureRensatix)) > 0)
                            qitmEnvoyerFacture.Enabled = true;
                        else
                            qitmEnvoyerFacture.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Turns each checked header that has no invoice number into an accounting transaction with
        /// an invoice, lines, tracking entries, totals and a customer entry, all in one database
        /// transaction.
        /// </summary>
        private void qitmGenererFacture_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string message;
            if (factures_affichage.Count(f => f.Selectionner) <= 0)
            {
                message = "Vous devez sélectionner au moins un client dans le tableau ci-dessous";
                MessageBox.Show(message, "Attention");
                return;
            }
            // Headers that already have a number are excluded by the loop filter below. The
            // message only warns the user about that.
            if (factures_affichage.Count(f => f.Selectionner && !string.IsNullOrWhiteSpace(f.FactureRensatix)) > 0)
            {
                message = "* Attention, les clients qui ont déjà une facture annuelle de générée seront ignorés. Désirez-vous générer la facturation annuelle pour tous les clients sélectionnés ?";
            }
            else
            {
                message = "Désirez-vous générer la facturation annuelle pour tous les clients sélectionnés ?";
            }            
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            this.Cursor = Cursors.AppStarting;

            proBar.Visible = true;
            proBar.Refresh();
            proBar.EditValue = 0;
            // One progress step per invoice that will actually be generated, using the same filter
            // as the loop.
            proBar.Properties.Maximum = factures_affichage.Count(f => f.Selectionner && string.IsNullOrWhiteSpace(f.FactureRensatix));

            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();

                // Every invoice of the run shares this transaction. If any call throws, Commit is
                // never reached and disposal rolls the transaction back, so no invoice of the run
                // is kept.
                using (MySqlTransaction _trans = c.MySqlCommande.Connection.BeginTransaction())
                {
                    c.MySqlCommande.Transaction = _trans;

                    // Accounting parameters are read once and reused for every customer entry of
                    // the run.
                    Entites.Parametre.Comptabilite parametre_comptabilite = new Entites.Parametre.Comptabilite(c.MySqlCommande);

                    foreach (Facture facture in factures_affichage.FindAll(f => f.Selectionner && string.IsNullOrWhiteSpace(f.FactureRensatix)))
                    {
                        RENSATIX.Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(c.MySqlCommande, facture.IdClient);
                        RENSATIX.Comptabilite.Recevable recevable = Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetRecevableParId(c.MySqlCommande, client.IdRecevable);

                        // The transaction number is taken and incremented on the same command,
                        // inside the open transaction.
                        Transaction t = new Transaction(0, Entites.Parametre.GetProchainTransactionEtIncrementerAvecMySqlTransaction(c.MySqlCommande), Auth.IdSuccursale, Auth.Usager.Id, facture.IdClient,
                                    Transaction.TypeDeTransaction.facture, DateTime.Now);
                        t.IdRecevable = client.IdRecevable;
                        t.IdDivision = 122; //Génération annuelle
                        // The client's own tax group is used when it is set and above zero;
                        // otherwise the receivable's default is used. Payment terms follow the
                        // same rule below.
                        if (client.IdTaxeGroupe != null && client.IdTaxeGroupe > 0)
                            t.IdTaxeGroupe = client.IdTaxeGroupe.Value;
                        else
                            t.IdTaxeGroupe = recevable.IdGroupeTaxeDefaut;
                        if (client.IdTermePaiement != null && client.IdTermePaiement > 0)
                            t.IdTermePaiement = client.IdTermePaiement.Value;
                        else
                            t.IdTermePaiement = recevable.IdTermePaiementDefaut;
                        t.Insert(c.MySqlCommande);

                        SuiviTransaction.Entete suiviEntete = new SuiviTransaction.Entete(c.MySqlCommande, DateTime.Now, t.IdTransaction, Auth.Usager.Id,
                                            SuiviTransaction.ActionPosee.nouvelleTransaction, t.IdSuccursale, false);
                        suiviEntete.Insert2(c.MySqlCommande);

                        // The invoice is inserted with zero totals and the preview date. Its
                        // totals are filled in by UpdateTotaux2 once all lines exist.
                        Transaction.Facture f = new Transaction.Facture(0, t.IdTransaction, Entites.Parametre.GetProchainNoFactureEtIncrementerAvecMySqlTransaction(c.MySqlCommande).ToString(), string.Empty, facture.Date, decimal.Zero, decimal.Zero, decimal.Zero,
                            string.Empty, string.Empty, null, Transaction.Facture.TypeDeFacture.globale, false, null, 0);
                        f.Insert2(c.MySqlCommande);

                        //Maj facture annuelle dans controle rensatix
                        ControleRensatix.FactureAnnuelle fa = new ControleRensatix.FactureAnnuelle(0);
                        // Records the client, billing type and date that the preview's header
                        // lookups match on, linked to the new invoice id.
                        fa.DateFacture = facture.Date;
                        fa.IdClient = facture.IdClient;
                        fa.TypeDeFacturation = facture.TypeDeFacturation;
                        fa.IdFacture = f.IdFacture;
                        fa.Insert(c.MySqlCommande);
                        //----------------------------------

                        facture.FactureRensatix = f.Numero;

                        // Lines are read from factures, not factures_affichage, so the lines of a
                        // collapsed header are included.
                        foreach (var factureDetail in factures.FindAll(ligne => ligne.IdFacture == facture.IdFacture && ligne.TypeDeLigne == Facture.TypeLigne.detail))
                        {
                            Entites.Produit p = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(c.MySqlCommande, factureDetail.IdProduit);
                            // Each line is tied to the product's last stock row and unit of
                            // measure, with the next line number of the transaction.
                            Entites.Stock lastStock = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDernierStockPourProduit(c.MySqlCommande, factureDetail.IdProduit);

                            Transaction.Detail d = new Transaction.Detail(0, t.IdTransaction, null, Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetProchaineLigne(c.MySqlCommande, t.IdTransaction));
                            d.IdFacture = f.IdFacture;
                            d.IdProduit = factureDetail.IdProduit;
                            d.IdStock = lastStock.id;
                            d.IdUniteMesure = p.uniteMesure;
                            d.QteVendue = factureDetail.Quantite;
                            d.Prix = factureDetail.Prix;
                            d.PrixRegulier = factureDetail.Prix;
                            // The accounting line takes its description from the product record in
                            // the client's language, not from the preview description. The preview
                            // note is copied as is.
                            d.Description = client.LangueDuClient == Entites.Parametre.Langue.anglais ? p.descriptionAn : p.descriptionFr;
                            d.Note = factureDetail.Note;
                            d.Insert2(c.MySqlCommande, null, null);

                            SuiviTransaction.Entete suiviEnteteDetail = new SuiviTransaction.Entete(c.MySqlCommande, DateTime.Now, t.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleLigne, t.IdSuccursale, f.Numero);
                            suiviEnteteDetail.Facture = f.Numero;
                            SuiviTransaction.Detail suiviDetail = new SuiviTransaction.Detail(DateTime.Now, d.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.venteDirecte,
                                                                                              t.IdSuccursale, t.IdTransaction, c.MySqlCommande);
                            suiviEnteteDetail.Insert2(c.MySqlCommande);
                            suiviDetail.Insert2(c.MySqlCommande);

                            // Logs the rounded line total, the same value the detail grid shows
                            // for the line.
                            Transaction.DuJour DuJour = new Transaction.DuJour(0, t.IdTransaction, DateTime.Now, decimal.Zero, Math.Round(factureDetail.Quantite * factureDetail.Prix, 2, MidpointRounding.AwayFromZero),
                               t.TypeTransaction, Transaction.DuJour.ActionPosee.nouveauDetail, t.IdSuccursale);
                            DuJour.Insert2(c.MySqlCommande);
                        }

                        // The subtotal is recomputed from the stored lines. Each line is rounded
                        // to cents after applying its discount, and missing values count as zero.
                        // For 5 units at 480 with no discount, the line is 5 × 480 = 2400.
                        List<Transaction.Detail> lstDetail = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParFacture(c.MySqlCommande, f.IdFacture);
                        decimal sousTotal = lstDetail.Sum(dd => {
                            decimal qte = dd.QteVendue.HasValue ? dd.QteVendue.Value : decimal.Zero;
                            decimal prix = dd.Prix.HasValue ? dd.Prix.Value : decimal.Zero;
                            decimal escompte = dd.Escompte.HasValue ? dd.Escompte.Value : decimal.Zero;
                            return Math.Round(qte * Math.Round(prix - (prix * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                        });

                        decimal totalChargeTaxable = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetTotauxTaxableParIdFacture(c.MySqlCommande, f.IdFacture);
                        // Taxes and their labels come from GetTotauxParSousTotal2, using the
                        // subtotal and the taxable charges of the invoice, and are then written
                        // onto the invoice.
                        RENSATIX.Entites.GetDatabase.StructTotaux s = Comptabilite.MethodesComptabilite.GetTotauxParSousTotal2(c.MySqlCommande, sousTotal, totalChargeTaxable, t.IdTransaction);
                        f.UpdateTotaux2(c.MySqlCommande, s.soustotal, s.taxe1, s.taxe2, s.libelleTaxe1, s.libelleTaxe2);
                        Comptabilite.MethodesComptabilite.GenererInscriptionClient2(c.MySqlCommande, parametre_comptabilite, recevable, client, t, f, null);

                        // Advances the bar and repaints it at once, since the loop runs on the UI
                        // thread.
                        proBar.PerformStep();
                        proBar.Update();
                    }


                    // Everything generated in the loop becomes permanent only at this point.
                    _trans.Commit();
                }
                c.MySqlCommande.Connection.Close();
            }

            this.Cursor = Cursors.Default;

            // After a run all checks are cleared and both buttons are disabled. The headers just
            // generated now show their numbers and count as ready to send.
            message = "Facturation complétée";
            MessageBox.Show(message, "Attention");
            qitmGenererFacture.Enabled = false;
            qitmEnvoyerFacture.Enabled = false;
            factures_affichage.FindAll(f => f.TypeDeLigne == Facture.TypeLigne.entete).ForEach(f => f.Selectionner = false);
            dgvDetails.Refresh();
        }

        /// <summary>
        /// Collects the checked headers that have an invoice number, groups them by client, and
        /// opens the automatic e-mail form with those clients and their invoices.
        /// </summary>
        private void qitmEnvoyerFacture_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string message;
            if (factures_affichage.Count(f => f.Selectionner) <= 0)
            {
                message = "Vous devez sélectionner au moins un client dans le tableau ci-dessous";
                MessageBox.Show(message, "Attention");
                return;
            }

            // These two messages only inform the user. The filter below keeps only checked headers
            // that already have a number.
            if (factures_affichage.Count(f => f.Selectionner && !string.IsNullOrWhiteSpace(f.FactureRensatix)) <= 0)
            {
                message = "Vous devez d'abord générer les factures avant de pouvoir les envoyer par courriel";
                MessageBox.Show(message, "Attention");
            }
            if (factures_affichage.Count(f => f.Selectionner && string.IsNullOrWhiteSpace(f.FactureRensatix)) > 0)
            {
                message = "* Attention, les clients qui n'ont pas de facture annuelle de générée seront ignorés.";
                MessageBox.Show(message, "Attention");
            }
            List<Comptabilite.Client> lstClients = new List<Comptabilite.Client>();
            List<Entites.Transaction.Facture> lstFactures = new List<Entites.Transaction.Facture>();

            this.Cursor = Cursors.AppStarting;
            frmEnvoyerCourrielAutomatique formCourriel;
            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                // The account statement report starts on January 1 of the current calendar year,
                // not the preview year. It is read once and filtered per client below.
                List<Comptabilite.Client.RapportClient> lstRapportClient = Entites.Singleton.GetInstance.GetDatabase.GetRapportClient.GetEtatDeCompte(new DateTime(DateTime.Now.Year, 1, 1), string.Empty, string.Empty, Comptabilite.Client.RapportClient.TriePar.numero, 0, false, 0, null);

                // Grouping by client gives one client entry with all of its invoices, for example
                // the 12 monthly invoices of a monthly payer.
                foreach (IGrouping<int,Facture> pair in factures_affichage.FindAll(f => f.Selectionner && !string.IsNullOrWhiteSpace(f.FactureRensatix)).GroupBy(f => f.IdClient))
                {
                    Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(c.MySqlCommande, pair.Key);
                    var lstRapportDeLaTransaction = lstRapportClient.FindAll(r => r.IdClient == pair.Key && r.TypeTransaction == Comptabilite.Client.RapportClient.Type.transaction);
                    // The client's balance is the sum of the balances of its transaction-type
                    // entries in the statement.
                    client.Solde = lstRapportDeLaTransaction.Sum(t => t.Solde);
                    // For a company client, the e-mail address becomes the first non-blank address
                    // among its accounting contacts, or empty when there is none.
                    if (client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie)
                    {
                        var lstContactDansCompta = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLstContactsParClientEtDepartement(c.MySqlCommande, pair.Key, Entites.Parametre.TypeContact.comptabilite);
                        if (lstContactDansCompta.Count(contact => !string.IsNullOrWhiteSpace(contact.Courriel)) > 0)
                            client.Courriel = lstContactDansCompta.First(contact => !string.IsNullOrWhiteSpace(contact.Courriel)).Courriel;
                        else
                            client.Courriel = string.Empty;
                    }
                    lstClients.Add(client);
                    foreach (Facture factureDeCePair in pair.ToList())
                    {

                        // Each invoice is loaded by its number, and its IdClient is set from the
                        // preview header so that it stays tied to the client it was grouped under.
                        Entites.Transaction.Facture facture = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParNumero(c.MySqlCommande, factureDeCePair.FactureRensatix);
                        facture.IdClient = factureDeCePair.IdClient;
                        lstFactures.Add(facture);
                    }
                }
                c.MySqlCommande.Connection.Close();
            }
            this.Cursor = Cursors.Default;

            // The e-mail form gets the gathered clients and invoices with January 1 of the current
            // year. It is opened modally once the connection is closed.
            formCourriel = new frmEnvoyerCourrielAutomatique(lstClients, frmEnvoyerCourrielAutomatique.Entities.client, frmEnvoyerCourrielAutomatique.PieceJointe.facture,
                                                 new DateTime(DateTime.Now.Year, 1, 1), 30, 0, false, 0, lstFactures);
            formCourriel.ShowDialog();
        }
        #endregion

    }
}
