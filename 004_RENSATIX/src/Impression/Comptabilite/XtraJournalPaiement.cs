/*
 * Prints a journal of client payments as a DevExpress report. The designer binds one detail row
 * per payment and groups rows by DatePaye. This class fills the header parameters, switches
 * captions to English when needed, and fills the totals tables in two BeforePrint handlers: one
 * for each date group and one at report end. Each handler first rebuilds its table from the row
 * and sizes captured in the constructor. That matters because a page-settings change calls
 * CreateDocument again, which runs the handlers once more.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using RENSATIX.Entites;
using RENSATIX.Rapports;
using Paiement = RENSATIX.Comptabilite.Client.TransfertClient.Paiement;
#endregion

namespace RENSATIX.Impression.Comptabilite
{
    public partial class XtraJournalPaiement : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Report start date and branch id from the header; ReportFooter_BeforePrint passes both to
        /// the totals queries, and the group footer uses the branch id.
        /// </summary>
        DateTime date;
        int idSuccursale;
        XRTableRow rowTemplate;
        float tblHeight;
        XRTableRow rowTotauxTemplate;
        float tblTotauxHeight;
        XRTableRow rowAnnulesTemplate;
        float tblAnnulesHeight;
        PointF lblAnnulesLocation;
        PointF tblAnnulesLocation;

        public XtraJournalPaiement(ReportHeader header, List<Paiement> lstPaiements)
        {
            InitializeComponent();
            // Copies the new paper kind and orientation back onto the report, then rebuilds the
            // document so the layout matches the chosen page.
            PrintingSystem.PageSettingsChanged += (sender, e) => {
                PaperKind = PrintingSystem.PageSettings.PaperKind; 
                Landscape = PrintingSystem.PageSettings.Landscape;
                CreateDocument();
            };
            xrLabel23.Text = Methodes.ReportFooterFinePrints();
            ChargerTraduction();
            pTitle.Value = header.Title;
            pBranch.Value = header.Branch;
            pCompany.Value = header.Company;
            // header.FromDate must have a value here; reading .Value on an empty nullable throws
            // before the data source is assigned.
            if (Langue.IsAnglais()) pDate.Value = string.Format("{0} and less than this date", header.FromDate.Value.ToLongDateString());
            else pDate.Value = string.Format("{0} et inférieure à cette date", header.FromDate.Value.ToLongDateString());
            // Assigns the list to the ObjectDataSource field, which shares the alias name
            // Paiement; both BeforePrint handlers cast this same object back to List<Paiement>.
            Paiement.DataSource = lstPaiements;
            date = header.FromDate.Value;
            idSuccursale = header.IdSuccursale;

            // Captured before any BeforePrint handler inserts rows, so the footers can
            // rebuild their tables from these single designer rows, heights and positions.
            rowTemplate = tblTotauxGroupe.Rows[0];
            tblHeight = tblTotauxGroupe.HeightF;
            rowTotauxTemplate = tblTotaux.Rows[0];
            tblTotauxHeight = tblTotaux.HeightF;
            rowAnnulesTemplate = tblPaiementsAnnules.Rows[0];
            tblAnnulesHeight = tblPaiementsAnnules.HeightF;
            lblAnnulesLocation = xrLabel9.LocationF;
            tblAnnulesLocation = tblPaiementsAnnules.LocationF;
        }

        private void ChargerTraduction()
        {
            // Only English overrides anything; in every other case the French captions set in the
            // designer stay.
            if (Langue.IsAnglais())
            {
                xrTableCell1.Text = "Invoice";
                xrTableCell40.Text = "Ref.";
                xrTableCell2.Text = "Date ref.";
                xrTableCell3.Text = "Customer";
                xrTableCell4.Text = "Customer name";
                xrTableCell7.Text = "Amount";
                xrTableCell5.Text = "Discount";
                xrTableCell6.Text = "Payment";
                xrTableCell8.Text = "Date paid";
                xrTableCell9.Text = "Pmt method";
                xrTableCell10.Text = "User";
                xrLabel24.Text = "Printed on";
                xrLabel10.Text = "Excludes discount";
                xrLabel11.Text = "Includes discount";
                xrLabel5.Text = "Excludes discount";
                xrLabel6.Text = "Includes discount";
                xrLabel7.Text = "Payment";
                xrLabel12.Text = "Payment";
                xrLabel13.Text = "Deposit";
                xrLabel8.Text = "Deposit";
                xrLabel9.Text = "Cancelled transferred payments";
            }
        }

        /// <summary>
        /// Removing both bands drops the per-date page break and the per-date totals, leaving only
        /// the report footer totals; the change is seen the next time the document is built.
        /// </summary>
        public void DisableGroupByDate()
        {
            Bands.Remove(GroupHeader1);
            Bands.Remove(GroupFooter1);
        }

        private void ReportFooter_BeforePrint(object sender, CancelEventArgs e)
        {
            // Restores the designer state (one row, original height, original positions) so a
            // rebuilt document does not stack rows or offsets from the previous pass.
            tblTotaux.Rows.Clear();
            tblTotaux.HeightF = tblTotauxHeight;
            tblTotaux.Rows.Add(rowTotauxTemplate);
            tblPaiementsAnnules.Rows.Clear();
            tblPaiementsAnnules.HeightF = tblAnnulesHeight;
            tblPaiementsAnnules.Rows.Add(rowAnnulesTemplate);
            xrLabel9.LocationF = lblAnnulesLocation;
            tblPaiementsAnnules.LocationF = tblAnnulesLocation;

            List<Paiement> lstPaiement = (List<Paiement>)Paiement.DataSource;
            // With no list, only the reset template rows remain and the transfer, deposit and
            // cancelled sections are not filled.
            if (lstPaiement == null) return;

            int i = 0;
            float hauteurTotaux = tblTotaux.HeightF;
            // One total row per payment mode across the whole list; each sum uses Montant only,
            // which is why this block is captioned as excluding the discount.
            var result = lstPaiement.GroupBy(p => p.IdModePaiement);
            foreach (var group in result)
            {
                XRTableRow row;
                if (i == 0)
                {
                    row = tblTotaux.Rows[0];
                }
                else
                {
                    // Every new row goes directly under row 0, so rows after the first appear in
                    // reverse group order: modes A, B, C print as A, C, B.
                    row = tblTotaux.InsertRowBelow(tblTotaux.Rows[0]);
                }

                string descriptionMode = string.Empty;
                ModePaiement mode = Singleton.GetInstance.LstModesPaiement.Find(m => m.IdModePaiement == group.Key);
                // An id with no match in LstModesPaiement leaves the caption empty, but its amount
                // still prints.
                if (mode != null) descriptionMode = Langue.IsAnglais() ? mode.DescriptionAn : mode.DescriptionFr;
                row.Cells[0].Text = descriptionMode;
                row.Cells[1].Text = lstPaiement.FindAll(p => p.IdModePaiement == group.Key).Sum(m => m.Montant).ToString("C");

                // The label and cancelled-payments table move only from the third mode onward, by
                // the reset table height each time. For example, 4 modes move them by 2 × 17.71 ≈
                // 35.4.
                if (i > 1)
                {
                    xrLabel9.LocationF = new PointF(xrLabel9.LocationF.X, xrLabel9.LocationF.Y + hauteurTotaux);
                    tblPaiementsAnnules.LocationF = new PointF(tblPaiementsAnnules.LocationF.X, tblPaiementsAnnules.LocationF.Y + hauteurTotaux);
                }

                i++;
            }

            // Both arrays are read at index 0 (payments) and index 1 (deposits), and each pair is
            // added before formatting as currency.
            decimal[] transferts = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetTotalRecevableATransferer(date, idSuccursale);
            decimal[] depots = Entites.Echantillons.Paiement.GetTotalNonTransfere(date, idSuccursale);
            lblPaiement.Text = (transferts[0] + depots[0]).ToString("C");
            lblDepot.Text = (transferts[1] + depots[1]).ToString("C");
            i = 0;
            // This call takes no date or branch, so the cancelled list does not follow the
            // report's filters.
            List<Entites.Transaction.Paiement.Detruit> lstDetruit = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstDetruitNonTraite();
            // An empty list blanks only the caption; the template row stays in place.
            if (lstDetruit.Count == 0) xrLabel9.Text = string.Empty;
            else
            {
                foreach (Entites.Transaction.Paiement.Detruit p in lstDetruit)
                {
                    XRTableRow row;
                    if (i == 0)
                    {
                        row = tblPaiementsAnnules.Rows[0];
                    }
                    else
                    {
                        row = tblPaiementsAnnules.InsertRowBelow(tblPaiementsAnnules.Rows[0]);
                    }

                    // Cell 2 is not filled; cells 0, 1 and 3 to 5 take invoice, reference, client
                    // number, name and amount.
                    row.Cells[0].Text = p.Facture;
                    row.Cells[1].Text = p.Reference.ToString();
                    row.Cells[3].Text = p.NoClient;
                    row.Cells[4].Text = p.NomClient;
                    row.Cells[5].Text = p.Montant.ToString("C");
                    i++;
                }
            }
        }

        private void GroupFooter1_BeforePrint(object sender, CancelEventArgs e)
        {
            tblTotauxGroupe.Rows.Clear();
            tblTotauxGroupe.HeightF = tblHeight;
            tblTotauxGroupe.Rows.Add(rowTemplate);
            List<Paiement> lstPaiement = (List<Paiement>)Paiement.DataSource;
            if (lstPaiement == null) return;

            // When the footer prints, the current row belongs to the date group that just ended;
            // its DatePaye selects which payments are summed.
            Paiement enCours = (Paiement)GetCurrentRow();
            if (enCours == null) return;

            int i = 0;
            // Modes come from the whole list, not just this date, so a mode with no payment that
            // day still gets a row with a zero amount.
            var result = lstPaiement.GroupBy(p => p.IdModePaiement);
            foreach (var group in result)
            {
                XRTableRow row;
                if (i == 0)
                    row = tblTotauxGroupe.Rows[0];
                else
                    row = tblTotauxGroupe.InsertRowBelow(tblTotauxGroupe.Rows[0]);

                string descriptionMode = string.Empty;
                ModePaiement mode = Singleton.GetInstance.LstModesPaiement.Find(m => m.IdModePaiement == group.Key);

                if (mode != null) descriptionMode = Langue.IsAnglais() ? mode.DescriptionAn : mode.DescriptionFr;

                row.Cells[0].Text = descriptionMode;
                // Dates must be equal exactly, time included, to match the group's DatePaye value.
                row.Cells[1].Text = lstPaiement.FindAll(p => p.IdModePaiement == group.Key && p.DatePaye == enCours.DatePaye).Sum(m => m.Montant).ToString("C");
                i++;
            }
            // Same pairing as the report footer (index 0 payments, index 1 deposits), but limited
            // to this group's date.
            decimal[] transferts = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetTotalRecevableATransfererParJour(enCours.DatePaye, idSuccursale);
            decimal[] depots = Entites.Echantillons.Paiement.GetTotalNonTransfere(enCours.DatePaye, idSuccursale);
            lblPaiementGroupe.Text = (transferts[0] + depots[0]).ToString("C");
            lblDepotGroupe.Text = (transferts[1] + depots[1]).ToString("C");
        }
    }
}
