/*
 * Computes the net balance of report rows in four age windows and fills summary cells for the
 * whole report, each seller, each receivable and each project group, showing both amounts and each
 * window's share of the total. Every window is `cycle` days wide and counted back from
 * dateImpression; invoices add their Solde and deposits subtract their Montant. The other handlers
 * turn some detail cells into clickable links. BeforePrint stores the current row in the cell's
 * Tag, PreviewMouseMove flags the brick as a link, and PreviewClick casts e.Brick.Value back to
 * RapportClient to open a drill-down report or a payment form. All handlers read the shared fields
 * objectDataSource1, dateImpression, cycle, header, typeDonnees, mdiParent, compteur and
 * groupedByVendeur.
 */
using DevExpress.Export.Xl;
using DevExpress.Spreadsheet;
using DevExpress.XtraReports.UI;
using RENSATIX.Comptabilite.XtraRapportClient.Transfert;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.Client;

namespace RENSATIX.Comptabilite.XtraRapportClient.Rapport
{
    public partial class XtraAgeDesComptes : DevExpress.XtraReports.UI.XtraReport
    {
        private void ReportFooter_BeforePrint(object sender, CancelEventArgs e)
        {
            // The newest window starts one cycle before the print day, not on it. With cycle = 30
            // and print day D, the boundaries are D-30, D-60 and D-90. With cycle = 0 all three
            // are D, so the Cycle1 and Cycle2 ranges are empty.
            DateTime dateCourant = dateImpression.AddDays(-cycle);
            DateTime dateCycle1 = dateCourant.AddDays(-cycle);
            DateTime dateCycle2 = dateCycle1.AddDays(-cycle);

            // Only rows with Flag false count in the grand totals. The seller and receivable
            // footers below do not filter on Flag, so their totals need not add up to these.
            List<RapportClient> LstRapport = ((List<RapportClient>)objectDataSource1.DataSource).FindAll(c => c.Flag == false);
            List<RapportClient> LstFacture = LstRapport.FindAll(r => r.TypeTransaction == RapportClient.Type.transaction);
            List<RapportClient> LstDepot = LstRapport.FindAll(r => r.TypeTransaction == RapportClient.Type.depot);

            // Comparisons use .Date, so the time of day is ignored and a row dated on a boundary
            // day falls in the newer window. Rows of any type other than transaction or depot are
            // left out of every window.
            decimal totalCourant = LstFacture.FindAll(r => r.Date.Date >= dateCourant.Date).Sum(r => r.Solde) - LstDepot.FindAll(r => r.Date.Date >= dateCourant.Date).Sum(r => r.Montant);
            decimal totalCycle1 = LstFacture.FindAll(r => r.Date.Date >= dateCycle1.Date && r.Date.Date < dateCourant.Date).Sum(r => r.Solde) - LstDepot.FindAll(r => r.Date.Date >= dateCycle1.Date && r.Date.Date < dateCourant.Date).Sum(r => r.Montant);
            decimal totalCycle2 = LstFacture.FindAll(r => r.Date.Date >= dateCycle2.Date && r.Date.Date < dateCycle1.Date).Sum(r => r.Solde) - LstDepot.FindAll(r => r.Date.Date >= dateCycle2.Date && r.Date.Date < dateCycle1.Date).Sum(r => r.Montant);
            decimal totalCycle3 = LstFacture.FindAll(r => r.Date.Date < dateCycle2.Date).Sum(r => r.Solde) - LstDepot.FindAll(r => r.Date.Date < dateCycle2.Date).Sum(r => r.Montant);
            // For a non-negative cycle the four ranges do not overlap and cover every date, so
            // this equals the net of all the filtered rows.
            decimal soldeTotal = totalCourant + totalCycle1 + totalCycle2 + totalCycle3;

            // Text holds the amount formatted as currency in the current culture, and Value keeps
            // the raw decimal alongside it.
            txtSoldeTotal.Text = soldeTotal.ToString("C");
            txtSoldeTotal.Value = soldeTotal;

            txtCourantTotal.Text = totalCourant.ToString("C");
            txtCourantTotal.Value = totalCourant;

            txtCycle1Total.Text = totalCycle1.ToString("C");
            txtCycle1Total.Value = totalCycle1;

            txtCycle2Total.Text = totalCycle2.ToString("C");
            txtCycle2Total.Value = totalCycle2;

            txtCycle3Total.Text = totalCycle3.ToString("C");
            txtCycle3Total.Value = totalCycle3;

            decimal pourcentageCourant = 0;
            decimal pourcentageCycle1 = 0;
            decimal pourcentageCycle2 = 0;
            decimal pourcentageCycle3 = 0;
            // Shares are computed only when the total is positive; a zero or negative total leaves
            // all four at 0 and avoids dividing by zero. Because the windows are net amounts, a
            // share can be negative or above 1. For example, windows of 1200 and -200 give a total
            // of 1000 and shares of 1.2 and -0.2, shown by P2 as 120.00 % and -20.00 %.
            if (soldeTotal > 0)
            {
                pourcentageCourant = totalCourant / soldeTotal;
                pourcentageCycle1 = totalCycle1 / soldeTotal;
                pourcentageCycle2 = totalCycle2 / soldeTotal;
                pourcentageCycle3 = totalCycle3 / soldeTotal;
            }

            txtPCourantTotal.Text = pourcentageCourant.ToString("P2");
            txtPCourantTotal.Value = pourcentageCourant;

            txtPCycle1Total.Text = pourcentageCycle1.ToString("P2");
            txtPCycle1Total.Value = pourcentageCycle1;

            txtPCycle2Total.Text = pourcentageCycle2.ToString("P2");
            txtPCycle2Total.Value = pourcentageCycle2;

            txtPCycle3Total.Text = pourcentageCycle3.ToString("P2");
            txtPCycle3Total.Value = pourcentageCycle3;
        }

        /// <summary>
        /// Opens a drill-down for the clicked row's client, chosen by typeDonnees. It uses
        /// header.FromDate, or the current time when FromDate has no value. If typeDonnees matches
        /// none of the three branches, the click does nothing.
        /// </summary>
        private void txtSolde_PreviewClick(object sender, PreviewMouseEventArgs e)
        {
            RapportClient age = (RapportClient)e.Brick.Value;

            if (typeDonnees == Donnees.facture)
            {
                // The report is treated as a project listing when the GroupHeaderProjet band is
                // still in Bands. This flag controls both the database query and which grouping
                // the statement keeps.
                bool Is_LstCompteProjet = this.Bands.Contains(GroupHeaderProjet);

                // The client number is passed as both the lower and upper bound, so the statement
                // covers that one client, sorted by number, for the branch in header and idProjet.
                List<RapportClient> LstRapport = Singleton.GetInstance.GetDatabase.GetRapportClient.GetEtatDeCompte((header.FromDate.HasValue ? header.FromDate.Value : DateTime.Now), age.NumeroClient, age.NumeroClient, RapportClient.TriePar.numero, header.IdSuccursale, Is_LstCompteProjet, idProjet);

                // Overwrites Title on this report's header field before handing it to the new
                // report. A later click or print of this report sees the changed title.
                header.Title = RapportClient.RapportsToString(RapportClient.Rapports.etatDeCompte);
                XtraEtatDeCompte Rapport = new XtraEtatDeCompte(header, LstRapport, cycle);

                // A project listing keeps the statement's project grouping and drops its
                // transaction-type grouping; otherwise the reverse.
                if (!Is_LstCompteProjet)
                    Rapport.RemoveGroupProjet();
                else Rapport.RemoveGroupTypeTransaction();

                // Only this branch calls CreateDocument before showing the form.
                Rapport.CreateDocument();
                frmPrint frm = new frmPrint(Rapport);
                frm.Show();

            }
            else if (typeDonnees == Donnees.depot)
            {
                // Deposits are fetched from the database for the same date and a single-client
                // number range, and the new report's date grouping is then removed.
                List<TransfertClient.Paiement> LstRapport = Singleton.GetInstance.GetDatabase.GetRapportClient.GetLstDepotSelonDateDu((header.FromDate.HasValue ? header.FromDate.Value : DateTime.Now), age.NumeroClient, age.NumeroClient);

                // The title's language follows Langue.IsAnglais and is upper-cased.
                header.Title = (Langue.IsAnglais() ? ("List of deposits") : ("Liste des dépôts")).ToUpper();
                xtraListePaiement Rapport = new xtraListePaiement(header, LstRapport);

                Rapport.RemoveGroupByDate();

                frmPrint frm = new frmPrint(Rapport);
                frm.Show();
            }
            else if (typeDonnees == Donnees.retenue)
            {
                // Unlike the other two branches, holdbacks come from rows already loaded in this
                // report, matched by IdClient rather than by client number.
                List<RapportClient> LstRapport = ((List<RapportClient>)objectDataSource1.DataSource).FindAll(c => c.IdClient == age.IdClient);
                header.Title = (Langue.IsAnglais() ? ("List of contractual holdback") : ("Liste des retenues contractuelles")).ToUpper();
                XtraRetenueContractuelle Rapport = new XtraRetenueContractuelle(header, LstRapport);
                frmPrint frm = new frmPrint(Rapport);
                frm.Show();
            }

        }

        /// <summary>
        /// The row stored in Tag is what the click handler later casts from e.Brick.Value; without
        /// it that cast would not give a RapportClient.
        /// </summary>
        private void txtSolde_BeforePrint(object sender, CancelEventArgs e)
        {
            ((XRTableCell)sender).Tag = GetCurrentRow();
        }

        private void txtSolde_PreviewMouseMove(object sender, PreviewMouseEventArgs e)
        {
            // A non-empty Url marks the brick as a link in the preview so the cell reads as
            // clickable. None of the handlers shown reads the string itself.
            e.Brick.Url = "Url";
        }

        private void xrTableCell3_PreviewMouseMove(object sender, PreviewMouseEventArgs e)
        {
            e.Brick.Url = "Url";
        }

        private void xrTableCell3_BeforePrint(object sender, CancelEventArgs e)
        {
            ((XRTableCell)sender).Tag = GetCurrentRow();
        }

        /// <summary>
        /// Opens the payment form for the clicked row's client number as an MDI child of mdiParent.
        /// It uses the same steps as xrTableCell1_PreviewClick.
        /// </summary>
        private void xrTableCell3_PreviewClick(object sender, PreviewMouseEventArgs e)
        {
            RapportClient rapport = (RapportClient)e.Brick.Value;

            frmPaiementClient frm = new frmPaiementClient(0, rapport.NumeroClient);

            frm.MdiParent = mdiParent;
            frm.Show();

        }

        private void xrTableCell1_PreviewMouseMove(object sender, PreviewMouseEventArgs e)
        {
            e.Brick.Url = "URL";
        }

        private void xrTableCell1_BeforePrint(object sender, CancelEventArgs e)
        {
            ((XRTableCell)sender).Tag = GetCurrentRow();
        }

        private void xrTableCell1_PreviewClick(object sender, PreviewMouseEventArgs e)
        {
            RapportClient rapport = (RapportClient)e.Brick.Value;

            frmPaiementClient frm = new frmPaiementClient(0, rapport.NumeroClient);

            frm.MdiParent = mdiParent;
            frm.Show();
        }

        /// <summary>
        /// Seller subtotal: it uses rows sharing both IdRecevable and NumeroVendeur with the
        /// current row, then applies the same windows and share rule as the report footer. It
        /// returns without changing the cells when there is no current row.
        /// </summary>
        private void FooterVendeur_BeforePrint(object sender, CancelEventArgs e)
        {
            RapportClient enCours = (RapportClient)GetCurrentRow();

            if (enCours == null) return;

            DateTime dateCourant = dateImpression.AddDays(-cycle);
            DateTime dateCycle1 = dateCourant.AddDays(-cycle);
            DateTime dateCycle2 = dateCycle1.AddDays(-cycle);

            List<RapportClient> LstRapportClient = (List<RapportClient>)objectDataSource1.DataSource;


            List<RapportClient> LstFacture = LstRapportClient.FindAll(r => r.TypeTransaction == RapportClient.Type.transaction && r.IdRecevable == enCours.IdRecevable && r.NumeroVendeur == enCours.NumeroVendeur);
            List<RapportClient> LstDepot = LstRapportClient.FindAll(r => r.TypeTransaction == RapportClient.Type.depot && r.IdRecevable == enCours.IdRecevable && r.NumeroVendeur == enCours.NumeroVendeur);

            decimal totalCourant = LstFacture.FindAll(r => r.Date.Date >= dateCourant.Date).Sum(r => r.Solde) - LstDepot.FindAll(r => r.Date.Date >= dateCourant.Date).Sum(r => r.Montant);
            decimal totalCycle1 = LstFacture.FindAll(r => r.Date.Date >= dateCycle1.Date && r.Date.Date < dateCourant.Date).Sum(r => r.Solde) - LstDepot.FindAll(r => r.Date.Date >= dateCycle1.Date && r.Date.Date < dateCourant.Date).Sum(r => r.Montant);
            decimal totalCycle2 = LstFacture.FindAll(r => r.Date.Date >= dateCycle2.Date && r.Date.Date < dateCycle1.Date).Sum(r => r.Solde) - LstDepot.FindAll(r => r.Date.Date >= dateCycle2.Date && r.Date.Date < dateCycle1.Date).Sum(r => r.Montant);
            decimal totalCycle3 = LstFacture.FindAll(r => r.Date.Date < dateCycle2.Date).Sum(r => r.Solde) - LstDepot.FindAll(r => r.Date.Date < dateCycle2.Date).Sum(r => r.Montant);

            decimal soldeTotal = totalCourant + totalCycle1 + totalCycle2 + totalCycle3;

            txtSoldeTotalVendeur.Text = soldeTotal.ToString("C");
            txtSoldeTotalVendeur.Value = soldeTotal;

            txtCourantTotalVendeur.Text = totalCourant.ToString("C");
            txtCourantTotalVendeur.Value = totalCourant;

            txtCycle1TotalVendeur.Text = totalCycle1.ToString("C");
            txtCycle1TotalVendeur.Value = totalCycle1;

            txtCycle2TotalVendeur.Text = totalCycle2.ToString("C");
            txtCycle2TotalVendeur.Value = totalCycle2;

            txtCycle3TotalVendeur.Text = totalCycle3.ToString("C");
            txtCycle3TotalVendeur.Value = totalCycle3;

            decimal pourcentageCourant = 0;
            decimal pourcentageCycle1 = 0;
            decimal pourcentageCycle2 = 0;
            decimal pourcentageCycle3 = 0;
            if (soldeTotal > 0)
            {
                pourcentageCourant = totalCourant / soldeTotal;
                pourcentageCycle1 = totalCycle1 / soldeTotal;
                pourcentageCycle2 = totalCycle2 / soldeTotal;
                pourcentageCycle3 = totalCycle3 / soldeTotal;
            }

            txtPCourantTotalVendeur.Text = pourcentageCourant.ToString("P2");
            txtPCourantTotalVendeur.Value = pourcentageCourant;

            txtPCycle1TotalVendeur.Text = pourcentageCycle1.ToString("P2");
            txtPCycle1TotalVendeur.Value = pourcentageCycle1;

            txtPCycle2TotalVendeur.Text = pourcentageCycle2.ToString("P2");
            txtPCycle2TotalVendeur.Value = pourcentageCycle2;

            txtPCycle3TotalVendeur.Text = pourcentageCycle3.ToString("P2");
            txtPCycle3TotalVendeur.Value = pourcentageCycle3;
        }

        private void GroupHeaderProjet_BeforePrint(object sender, CancelEventArgs e)
        {
            RapportClient enCours = (RapportClient)GetCurrentRow();

            if (enCours == null) return;

            // The band is hidden when the client has no row with IdProjet above 0. Setting Cancel
            // does not return: the totals below still run, and nothing later sets Cancel back to
            // false.
            if (((List<RapportClient>)objectDataSource1.DataSource).Count(r => r.IdClient == enCours.IdClient && r.IdProjet > 0) <= 0)
                e.Cancel = true;

            DateTime dateCourant = dateImpression.AddDays(-cycle);
            DateTime dateCycle1 = dateCourant.AddDays(-cycle);
            DateTime dateCycle2 = dateCycle1.AddDays(-cycle);
            List<RapportClient> LstRapport;
            // When grouped by seller, the project rows must also match the current NumeroVendeur,
            // so each seller gets its own project subtotal.
            if (!groupedByVendeur)
                LstRapport = ((List<RapportClient>)objectDataSource1.DataSource).FindAll(r => r.IdClient == enCours.IdClient && r.IdRecevable == enCours.IdRecevable && r.IdProjet == enCours.IdProjet);
            else LstRapport = ((List<RapportClient>)objectDataSource1.DataSource).FindAll(r => r.IdClient == enCours.IdClient && r.IdRecevable == enCours.IdRecevable && r.NumeroVendeur == enCours.NumeroVendeur && r.IdProjet == enCours.IdProjet);

            List<RapportClient> LstFacture = LstRapport.FindAll(r => r.TypeTransaction == RapportClient.Type.transaction);
            List<RapportClient> LstDepot = LstRapport.FindAll(r => r.TypeTransaction == RapportClient.Type.depot);

            decimal totalCourant = LstFacture.FindAll(r => r.Date.Date >= dateCourant.Date).Sum(r => r.Solde) - LstDepot.FindAll(r => r.Date.Date >= dateCourant.Date).Sum(r => r.Montant);
            decimal totalCycle1 = LstFacture.FindAll(r => r.Date.Date >= dateCycle1.Date && r.Date.Date < dateCourant.Date).Sum(r => r.Solde) - LstDepot.FindAll(r => r.Date.Date >= dateCycle1.Date && r.Date.Date < dateCourant.Date).Sum(r => r.Montant);
            decimal totalCycle2 = LstFacture.FindAll(r => r.Date.Date >= dateCycle2.Date && r.Date.Date < dateCycle1.Date).Sum(r => r.Solde) - LstDepot.FindAll(r => r.Date.Date >= dateCycle2.Date && r.Date.Date < dateCycle1.Date).Sum(r => r.Montant);
            decimal totalCycle3 = LstFacture.FindAll(r => r.Date.Date < dateCycle2.Date).Sum(r => r.Solde) - LstDepot.FindAll(r => r.Date.Date < dateCycle2.Date).Sum(r => r.Montant);

            // A project whose net is exactly zero is hidden. Unlike the footers, no percentages
            // are computed here.
            if ((totalCourant + totalCycle1 + totalCycle2 + totalCycle3) == 0)
                e.Cancel = true;
            else
            {
                txtSoldeProjet.Text = (totalCourant + totalCycle1 + totalCycle2 + totalCycle3).ToString("C");
                txtSoldeProjet.Value = (totalCourant + totalCycle1 + totalCycle2 + totalCycle3);

                txtCourantProjet.Text = totalCourant.ToString("C");
                txtCourantProjet.Value = totalCourant;

                txtCycle1Projet.Text = totalCycle1.ToString("C");
                txtCycle1Projet.Value = totalCycle1;

                txtCycle2Projet.Text = totalCycle2.ToString("C");
                txtCycle2Projet.Value = totalCycle2;

                txtCycle3Projet.Text = totalCycle3.ToString("C");
                txtCycle3Projet.Value = totalCycle3;


                // Alternates the project row background on compteur. For compteur = 2, (2-1)%2 = 1
                // gives Control; for compteur = 3 it is 0, giving Window. For compteur = 0, C#
                // gives -1, which also gives Window.
                if ((compteur - 1) % 2 > 0)
                    this.xrTable5.BackColor = System.Drawing.SystemColors.Control;
                else this.xrTable5.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        /// <summary>
        /// Receivable subtotal: it uses every row with the current IdRecevable regardless of seller
        /// or Flag, with the same windows and share rule as the other footers.
        /// </summary>
        private void footerRecevable_BeforePrint(object sender, CancelEventArgs e)
        {
            RapportClient enCours = (RapportClient)GetCurrentRow();

            if (enCours == null) return;

            DateTime dateCourant = dateImpression.AddDays(-cycle);
            DateTime dateCycle1 = dateCourant.AddDays(-cycle);
            DateTime dateCycle2 = dateCycle1.AddDays(-cycle);

            List<RapportClient> LstRapportClient = (List<RapportClient>)objectDataSource1.DataSource;

            List<RapportClient> LstFacture = LstRapportClient.FindAll(r => r.TypeTransaction == RapportClient.Type.transaction && r.IdRecevable == enCours.IdRecevable);
            List<RapportClient> LstDepot = LstRapportClient.FindAll(r => r.TypeTransaction == RapportClient.Type.depot && r.IdRecevable == enCours.IdRecevable);

            decimal totalCourant = LstFacture.FindAll(r => r.Date.Date >= dateCourant.Date).Sum(r => r.Solde) - LstDepot.FindAll(r => r.Date.Date >= dateCourant.Date).Sum(r => r.Montant);
            decimal totalCycle1 = LstFacture.FindAll(r => r.Date.Date >= dateCycle1.Date && r.Date.Date < dateCourant.Date).Sum(r => r.Solde) - LstDepot.FindAll(r => r.Date.Date >= dateCycle1.Date && r.Date.Date < dateCourant.Date).Sum(r => r.Montant);
            decimal totalCycle2 = LstFacture.FindAll(r => r.Date.Date >= dateCycle2.Date && r.Date.Date < dateCycle1.Date).Sum(r => r.Solde) - LstDepot.FindAll(r => r.Date.Date >= dateCycle2.Date && r.Date.Date < dateCycle1.Date).Sum(r => r.Montant);
            decimal totalCycle3 = LstFacture.FindAll(r => r.Date.Date < dateCycle2.Date).Sum(r => r.Solde) - LstDepot.FindAll(r => r.Date.Date < dateCycle2.Date).Sum(r => r.Montant);

            decimal soldeTotal = totalCourant + totalCycle1 + totalCycle2 + totalCycle3;

            txtSoldeTotalRecevable.Text = soldeTotal.ToString("C");
            txtSoldeTotalRecevable.Value = soldeTotal;

            txtCourantTotalRecevable.Text = totalCourant.ToString("C");
            txtCourantTotalRecevable.Value = totalCourant;

            txtCycle1TotalRecevable.Text = totalCycle1.ToString("C");
            txtCycle1TotalRecevable.Value = totalCycle1;

            txtCycle2TotalRecevable.Text = totalCycle2.ToString("C");
            txtCycle2TotalRecevable.Value = totalCycle2;

            txtCycle3TotalRecevable.Text = totalCycle3.ToString("C");
            txtCycle3TotalRecevable.Value = totalCycle3;

            decimal pourcentageCourant = 0;
            decimal pourcentageCycle1 = 0;
            decimal pourcentageCycle2 = 0;
            decimal pourcentageCycle3 = 0;
            if (soldeTotal > 0)
            {
                pourcentageCourant = totalCourant / soldeTotal;
                pourcentageCycle1 = totalCycle1 / soldeTotal;
                pourcentageCycle2 = totalCycle2 / soldeTotal;
                pourcentageCycle3 = totalCycle3 / soldeTotal;
            }

            txtPCourantTotalRecevable.Text = pourcentageCourant.ToString("P2");
            txtPCourantTotalRecevable.Value = pourcentageCourant;

            txtPCycle1TotalRecevable.Text = pourcentageCycle1.ToString("P2");
            txtPCycle1TotalRecevable.Value = pourcentageCycle1;

            txtPCycle2TotalRecevable.Text = pourcentageCycle2.ToString("P2");
            txtPCycle2TotalRecevable.Value = pourcentageCycle2;

            txtPCycle3TotalRecevable.Text = pourcentageCycle3.ToString("P2");
            txtPCycle3TotalRecevable.Value = pourcentageCycle3;
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base report
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
