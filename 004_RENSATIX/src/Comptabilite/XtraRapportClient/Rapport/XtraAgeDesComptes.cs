/*
 * Builds an accounts aging report from a list of client ledger records, splitting net balances
 * into a current bucket, two older buckets each cycle days wide, and one bucket for anything
 * older. The constructor flags zero-balance clients in place, binds the list to the object data
 * source, and removes the columns and bands that the chosen sort, branch count and receivable
 * count make unneeded. While printing, the client group header recomputes the bucket totals from
 * the bound list, hides zero-balance groups and stripes rows. The page header labels the buckets
 * from the same cycle. Public methods let callers remove further bands or add page breaks.
 */
using RENSATIX.Entites;
using RENSATIX.Rapports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using static RENSATIX.Comptabilite.Client.RapportClient;

namespace RENSATIX.Comptabilite.XtraRapportClient.Rapport
{
    public partial class XtraAgeDesComptes : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Length in days of each aging bucket: the current bucket and cycles 1 and 2 each reach
        /// this many days further back from the print date, and cycle 3 holds everything older.
        /// With 0, every boundary equals the print date, so only current and cycle 3 can hold
        /// records.
        /// </summary>
        private int cycle;
        /// <summary>
        /// Counts the client group headers that actually printed and is used only to alternate the
        /// row background. Cancelled zero-balance groups do not advance it.
        /// </summary>
        private int compteur;        
        private int idProjet;
        /// <summary>
        /// When true, client totals are also restricted to the current row's salesperson number, so
        /// a client served by several salespeople gets a separate total under each one.
        /// </summary>
        private bool groupedByVendeur;
        /// <summary>
        /// Reference date for aging, taken from the header's FromDate. All bucket boundaries are
        /// counted back from it and compared by calendar day only, ignoring time of day.
        /// </summary>
        private DateTime dateImpression;
        private ReportHeader header;
        private System.Windows.Forms.Form mdiParent;
        private Donnees typeDonnees;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.XRLabel txtTitre;
        private DevExpress.XtraReports.Parameters.Parameter pCompany;
        private DevExpress.XtraReports.Parameters.Parameter pDate;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.Parameters.Parameter pCriteria;
        private DevExpress.XtraReports.UI.XRTable tblHeader;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell lblTypeTransaction;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell lblSolde;
        private DevExpress.XtraReports.UI.XRTableCell lblCourant;
        private DevExpress.XtraReports.UI.XRTableCell lblCycle1;
        private DevExpress.XtraReports.UI.XRTableCell lblCycle2;
        private DevExpress.XtraReports.UI.XRTableCell lblCycle3;
        private DevExpress.XtraReports.UI.XRTableCell lblDevise;
        private DevExpress.DataAccess.ObjectBinding.ObjectDataSource objectDataSource1;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel24;
        private DevExpress.XtraReports.UI.XRLabel xrLabel23;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderRecevable;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderClient;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell txtSolde;
        private DevExpress.XtraReports.UI.XRTableCell txtCourant;
        private DevExpress.XtraReports.UI.XRTableCell txtCycle1;
        private DevExpress.XtraReports.UI.XRTableCell txtCycle2;
        private DevExpress.XtraReports.UI.XRTableCell txtCycle3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell txtSoldeTotal;
        private DevExpress.XtraReports.UI.XRTableCell txtCourantTotal;
        private DevExpress.XtraReports.UI.XRTableCell txtCycle1Total;
        private DevExpress.XtraReports.UI.XRTableCell txtCycle2Total;
        private DevExpress.XtraReports.UI.XRTableCell txtCycle3Total;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell txtPSoldeTotal;
        private DevExpress.XtraReports.UI.XRTableCell txtPCourantTotal;
        private DevExpress.XtraReports.UI.XRTableCell txtPCycle1Total;
        private DevExpress.XtraReports.UI.XRTableCell txtPCycle2Total;
        private DevExpress.XtraReports.UI.XRTableCell txtPCycle3Total;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        private DevExpress.XtraReports.Parameters.Parameter pTitle;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        private DevExpress.XtraReports.UI.GroupHeaderBand groupHeaderVendeur;
        private DevExpress.XtraReports.UI.GroupFooterBand FooterVendeur;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell20;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell21;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell22;
        private DevExpress.XtraReports.UI.XRTableCell txtSoldeTotalVendeur;
        private DevExpress.XtraReports.UI.XRTableCell txtCourantTotalVendeur;
        private DevExpress.XtraReports.UI.XRTableCell txtCycle1TotalVendeur;
        private DevExpress.XtraReports.UI.XRTableCell txtCycle2TotalVendeur;
        private DevExpress.XtraReports.UI.XRTableCell txtCycle3TotalVendeur;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell28;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell29;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell30;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell31;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell32;
        private DevExpress.XtraReports.UI.XRTableCell txtPSoldeTotalVendeur;
        private DevExpress.XtraReports.UI.XRTableCell txtPCourantTotalVendeur;
        private DevExpress.XtraReports.UI.XRTableCell txtPCycle1TotalVendeur;
        private DevExpress.XtraReports.UI.XRTableCell txtPCycle2TotalVendeur;
        private DevExpress.XtraReports.UI.XRTableCell txtPCycle3TotalVendeur;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell38;
        private DevExpress.XtraReports.UI.GroupFooterBand footerRecevable;
        private DevExpress.XtraReports.UI.XRTable xrTable4;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell23;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell24;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell25;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell26;
        private DevExpress.XtraReports.UI.XRTableCell txtSoldeTotalRecevable;
        private DevExpress.XtraReports.UI.XRTableCell txtCourantTotalRecevable;
        private DevExpress.XtraReports.UI.XRTableCell txtCycle1TotalRecevable;
        private DevExpress.XtraReports.UI.XRTableCell txtCycle2TotalRecevable;
        private DevExpress.XtraReports.UI.XRTableCell txtCycle3TotalRecevable;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell37;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell39;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell40;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell41;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell42;
        private DevExpress.XtraReports.UI.XRTableCell txtPSoldeTotalRecevable;
        private DevExpress.XtraReports.UI.XRTableCell txtPCourantTotalRecevable;
        private DevExpress.XtraReports.UI.XRTableCell txtPCycle1TotalRecevable;
        private DevExpress.XtraReports.UI.XRTableCell txtPCycle2TotalRecevable;
        private DevExpress.XtraReports.UI.XRTableCell txtPCycle3TotalRecevable;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell48;
        private DevExpress.XtraReports.UI.XRLabel txtSuccursale;
        private DevExpress.XtraReports.UI.XRLabel lblSuccursale;
        private DevExpress.XtraReports.Parameters.Parameter pSuccursale;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeaderProjet;
        private DevExpress.XtraReports.UI.XRTable xrTable5;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow9;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell27;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell33;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell34;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell35;
        private DevExpress.XtraReports.UI.XRTableCell txtSoldeProjet;
        private DevExpress.XtraReports.UI.XRTableCell txtCourantProjet;
        private DevExpress.XtraReports.UI.XRTableCell txtCycle1Projet;
        private DevExpress.XtraReports.UI.XRTableCell txtCycle2Projet;
        private DevExpress.XtraReports.UI.XRTableCell txtCycle3Projet;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell47;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// lstInscriptions is bound as is and FlagCustomer sets Flag on its records, so the
        /// caller's list sees those changes. header.FromDate must hold a value, since reading Value
        /// on an empty nullable throws InvalidOperationException.
        /// </summary>
        public XtraAgeDesComptes(ReportHeader header, List<Client.RapportClient> lstInscriptions, int cycle, System.Windows.Forms.Form mdiParent, Client.RapportClient.TriePar triePar, bool groupedByVendeur, Donnees typeDonnees, int idProjet)
        {
            InitializeComponent();
            this.xrLabel23.Text = Methodes.ReportFooterFinePrints();
            this.idProjet = idProjet;
            this.cycle = cycle;
            this.groupedByVendeur = groupedByVendeur;
            this.typeDonnees = typeDonnees;
            // Hook up an event to handle the PageSettingsChanged event.
            this.PrintingSystem.PageSettingsChanged +=
                new EventHandler(delegate (object sender, EventArgs e)
                {
                    // Copies the paper kind and orientation chosen in the print settings back onto
                    // the report, then regenerates the document so the layout follows them.
                    this.PaperKind = PrintingSystem.PageSettings.PaperKind;
                    this.Landscape = PrintingSystem.PageSettings.Landscape;
                    // Recreate the report document.
                    CreateDocument();
                }
            );
            // Must be set before FlagCustomer runs, because FlagCustomer computes its bucket
            // boundaries from dateImpression and cycle.
            dateImpression = header.FromDate.Value;
            FlagCustomer(ref lstInscriptions);
            // Runs before the sort-specific column setup below, so for a sort-key ordering the
            // Sort Key caption set there replaces the Salesperson caption set here.
            ChargerTraduction();
            this.header = header;
            this.mdiParent = mdiParent;
            pCompany.Value = header.Company;
            pDate.Value = header.FromDate.Value;
            pCriteria.Value = header.Statut;
            pTitle.Value = header.Title;
            pSuccursale.Value = header.Branch;
            // GroupHeaderClient_BeforePrint casts this data source back to a List of
            // RapportClient, so the assigned object must stay that type.
            objectDataSource1.DataSource = lstInscriptions;
            // With exactly one active branch that is not a warehouse, the branch caption and value
            // are hidden. With zero or several such branches they stay visible.
            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut && s.EstEntrepot == false) == 1)
            {
                this.lblSuccursale.Visible = false;
                this.txtSuccursale.Visible = false;
            }
            List<Recevable> lstRecevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables(true);
            // A single receivable makes the receivable grouping redundant, so its header band is
            // removed. With none or several, the band stays.
            if (lstRecevable.Count == 1)
            {
                this.Bands.Remove(GroupHeaderRecevable);
            }
            List<Devise> lstDevise = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
            // The currency column is dropped from the header table and from every data and total
            // table in all cases, so the column handling below works on tables without it.
            tblHeader.DeleteColumn(lblDevise);
            xrTable1.DeleteColumn(xrTableCell9);
            xrTable2.DeleteColumn(xrTableCell12);
            xrTable3.DeleteColumn(xrTableCell28);
            xrTable4.DeleteColumn(xrTableCell37);
            xrTable5.DeleteColumn(xrTableCell47);
            // For any sort other than salesperson number or sort key, both extra columns are
            // removed from the header, the client row, the report totals, the receivable footer
            // and the project header. The salesperson footer table xrTable3 keeps its cells.
            if (triePar != TriePar.numeroVendeur && triePar != TriePar.cleTri)
            {
                tblHeader.DeleteColumn(xrTableCell8);
                tblHeader.DeleteColumn(xrTableCell10);

                xrTable1.DeleteColumn(xrTableCell11);
                xrTable1.DeleteColumn(xrTableCell13);

                xrTable2.DeleteColumn(xrTableCell17);
                xrTable2.DeleteColumn(xrTableCell14);

                xrTable4.DeleteColumn(xrTableCell23);
                xrTable4.DeleteColumn(xrTableCell24);

                xrTable5.DeleteColumn(xrTableCell27);
                xrTable5.DeleteColumn(xrTableCell33);
            }
            else if (triePar == TriePar.cleTri)
            {
                // For a sort-key ordering, one extra column is kept and repurposed: its header
                // caption becomes Sort Key and the client row cell xrTableCell11 is rebound to the
                // CleTri field. The rebinding replaces the cell's first expression binding, so
                // xrTableCell11 must already have at least one.
                tblHeader.DeleteColumn(xrTableCell10);
                xrTable1.DeleteColumn(xrTableCell13);
                xrTable2.DeleteColumn(xrTableCell17);
                xrTable5.DeleteColumn(xrTableCell27);
                xrTable4.DeleteColumn(xrTableCell24);
                xrTableCell8.Text = Langue.IsAnglais() ? "Sort Key" : "Clé de tri";
                xrTableCell11.ExpressionBindings[0].Expression = "[CleTri]";
            }
            // Starts at zero so that the first printed client row gets the Window background.
            compteur = 0;
        }

        /// <summary>
        /// Overrides captions only when English is active. Otherwise the existing captions are left
        /// unchanged.
        /// </summary>
        private void ChargerTraduction()
        {
            if (RENSATIX.Langue.IsAnglais())
            {
                this.lblTypeTransaction.Text = "Customer #";
                this.xrTableCell2.Text = "Customer";
                this.lblSolde.Text = "Balance";
                this.lblCourant.Text = "Current";
                this.lblDevise.Text = "Currency";
                this.xrLabel1.Text = "Dated of";
                this.xrLabel24.Text = "Printed on";
                this.xrTableCell8.Text = "Salesperson";
                this.lblSuccursale.Text = "Branch";
            }
        }

        /// <summary>
        /// Fonction qui flag les clients répartis entre chaque cycle seulement s'il sont à zéro
        /// </summary>
        /// <param name="lst">Liste des inscriptions</param>
        private void FlagCustomer(ref List<Client.RapportClient> lst)
        {
            // Boundaries step back from dateImpression by cycle days each. For example, with cycle
            // 15 and print day D: dateCourant is D-15, dateCycle1 is D-30 and dateCycle2 is D-45.
            // A record dated D-20 falls in cycle 1, and one dated exactly D-15 counts as current
            // because every lower bound is inclusive.
            DateTime dateCourant = dateImpression.AddDays(-cycle); // Courant
            DateTime dateCycle1 = dateCourant.AddDays(-cycle); // Cycle 1 j à < j-15
            DateTime dateCycle2 = dateCycle1.AddDays(-cycle); // Cycle 2 j-15 à < j-30
            // Grouping is by client only, across every receivable and salesperson, so Flag
            // reflects the client's overall net balance.
            IEnumerable<IGrouping<int, Client.RapportClient>> lstClient = lst.GroupBy(c => c.IdClient);
            foreach (IGrouping<int, Client.RapportClient> grpInscription in lstClient)
            {
                List<Client.RapportClient> inscriptions = grpInscription.ToList();
                // Records of any other type add nothing to the totals, but they are still flagged
                // below when the client nets to zero.
                List<Client.RapportClient> inscriptionsTransaction = inscriptions.FindAll(r => r.TypeTransaction == Client.RapportClient.Type.transaction);
                List<Client.RapportClient> inscriptionsDepot = inscriptions.FindAll(r => r.TypeTransaction == Client.RapportClient.Type.depot);
                // Each bucket is the transactions' Solde minus the deposits' Montant. The four
                // date ranges are contiguous and cover every date, so their sum is the client's
                // whole net balance. For example, transactions of 100 and 50 with a deposit of 150
                // net to 0, and the client is flagged.
                decimal totalcourant = inscriptionsTransaction.FindAll(r => r.Date.Date >= dateCourant.Date).Sum(r => r.Solde) -
                                       inscriptionsDepot.FindAll(r => r.Date.Date >= dateCourant.Date).Sum(r => r.Montant);
                decimal totalcycle1 = inscriptionsTransaction.FindAll(r => r.Date.Date >= dateCycle1.Date && r.Date.Date < dateCourant.Date).Sum(r => r.Solde) -
                                      inscriptionsDepot.FindAll(r => r.Date.Date >= dateCycle1.Date && r.Date.Date < dateCourant.Date).Sum(r => r.Montant);
                decimal totalcycle2 = inscriptionsTransaction.FindAll(r => r.Date.Date >= dateCycle2.Date && r.Date.Date < dateCycle1.Date).Sum(r => r.Solde) -
                                      inscriptionsDepot.FindAll(r => r.Date.Date >= dateCycle2.Date && r.Date.Date < dateCycle1.Date).Sum(r => r.Montant);
                decimal totalcycle3 = inscriptionsTransaction.FindAll(r => r.Date.Date < dateCycle2.Date).Sum(r => r.Solde) -
                                      inscriptionsDepot.FindAll(r => r.Date.Date < dateCycle2.Date).Sum(r => r.Montant);
                // Only a net of exactly zero flags the client; a negative (credit) balance does
                // not. Records are never reset to false here.
                if (totalcourant + totalcycle1 + totalcycle2 + totalcycle3 == 0)
                    inscriptions.ForEach(c => c.Flag = true);
            }
        }

        /// <summary>
        /// Permet d'ajouter un saut de page au changement de numéro de vendeur
        /// </summary>
        public void PageBreakSalespersonGroup()
        {
            // The page break is placed before the salesperson header band, so each salesperson
            // after the first starts on a new page with its header.
            this.groupHeaderVendeur.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
        }

        /// <summary>
        /// Permet d'enlever le groupement par numéro de vendeur
        /// </summary>
        public void RemoveSalespersonGroupBand()
        {
            // Removing this header drops the salesperson grouping level. The salesperson footer is
            // a separate band, removed by RemoveSalespersonFooter.
            this.Bands.Remove(this.groupHeaderVendeur);
        }

        /// <summary>
        /// Permet d'enlever le footer du groupement par numéro de vendeur
        /// </summary>
        public void RemoveSalespersonFooter()
        {
            this.Bands.Remove(this.FooterVendeur);
        }

        /// <summary>
        /// Removes the receivable group footer band, so no subtotal per receivable is printed.
        /// </summary>
        public void RemoveReceivableFooter()
        {
            this.Bands.Remove(this.footerRecevable);
        }

        /// <summary>
        /// Removes the project group header band from the report layout.
        /// </summary>
        public void RemoveProjectHeader()
        {
            this.Bands.Remove(this.GroupHeaderProjet);
        }

        private void GroupHeaderClient_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The record under this group header supplies the client, receivable and salesperson
            // keys. When it is null, the cells are left as they are.
            Client.RapportClient enCours = (Client.RapportClient)GetCurrentRow();
            if (enCours != null)
            {
                // These are the same boundaries as in FlagCustomer, recomputed from the same
                // dateImpression and cycle so both places bucket records identically.
                DateTime dateCourant = dateImpression.AddDays(-cycle); // Courant
                DateTime dateCycle1 = dateCourant.AddDays(-cycle); // Cycle 1 j à < j-15
                DateTime dateCycle2 = dateCycle1.AddDays(-cycle); // Cycle 2 j-15 à < j-30
                List<Client.RapportClient> lstInscriptions;
                // Without salesperson grouping, the totals cover one client within one receivable.
                // Each header print rescans the whole bound list.
                if (groupedByVendeur == false)
                {
                    lstInscriptions = ((List<Client.RapportClient>)objectDataSource1.DataSource).FindAll(r => r.IdClient == enCours.IdClient && r.IdRecevable == enCours.IdRecevable);
                }
                else
                {
                    // With salesperson grouping, the filter adds the salesperson number to match
                    // the extra group level, so the totals belong to that salesperson only.
                    lstInscriptions = ((List<Client.RapportClient>)objectDataSource1.DataSource).FindAll(r => r.IdClient == enCours.IdClient && r.IdRecevable == enCours.IdRecevable && r.NumeroVendeur == enCours.NumeroVendeur);
                }
                List<Client.RapportClient> lstInscriptionsTransaction = lstInscriptions.FindAll(r => r.TypeTransaction == Client.RapportClient.Type.transaction);
                List<Client.RapportClient> lstInscriptionsDepot = lstInscriptions.FindAll(r => r.TypeTransaction == Client.RapportClient.Type.depot);
                decimal totalcourant = lstInscriptionsTransaction.FindAll(r => r.Date.Date >= dateCourant.Date).Sum(r => r.Solde) -
                                       lstInscriptionsDepot.FindAll(r => r.Date.Date >= dateCourant.Date).Sum(r => r.Montant);
                decimal totalcycle1 = lstInscriptionsTransaction.FindAll(r => r.Date.Date >= dateCycle1.Date && r.Date.Date < dateCourant.Date).Sum(r => r.Solde) -
                                      lstInscriptionsDepot.FindAll(r => r.Date.Date >= dateCycle1.Date && r.Date.Date < dateCourant.Date).Sum(r => r.Montant);
                decimal totalcycle2 = lstInscriptionsTransaction.FindAll(r => r.Date.Date >= dateCycle2.Date && r.Date.Date < dateCycle1.Date).Sum(r => r.Solde) -
                                      lstInscriptionsDepot.FindAll(r => r.Date.Date >= dateCycle2.Date && r.Date.Date < dateCycle1.Date).Sum(r => r.Montant);
                decimal totalcycle3 = lstInscriptionsTransaction.FindAll(r => r.Date.Date < dateCycle2.Date).Sum(r => r.Solde) -
                                      lstInscriptionsDepot.FindAll(r => r.Date.Date < dateCycle2.Date).Sum(r => r.Montant);
                // This test is per client and receivable, plus salesperson when grouped, so it can
                // differ from the per-client Flag set in FlagCustomer.
                if (totalcourant + totalcycle1 + totalcycle2 + totalcycle3 == 0)
                {
                    // Cancelling stops this group header from printing, so a client whose filtered
                    // net balance is zero does not appear.
                    e.Cancel = true;
                }
                else
                {

                    // Each cell gets both its text, formatted as currency in the current culture,
                    // and its numeric Value. The balance is the sum of the four buckets.
                    txtSolde.Text = (totalcourant + totalcycle1 + totalcycle2 + totalcycle3).ToString("C");
                    txtSolde.Value = totalcourant + totalcycle1 + totalcycle2 + totalcycle3;
                    txtCourant.Text = (totalcourant).ToString("C");
                    txtCourant.Value = totalcourant;
                    txtCycle1.Text = (totalcycle1).ToString("C");
                    txtCycle1.Value = totalcycle1;
                    txtCycle2.Text = (totalcycle2).ToString("C");
                    txtCycle2.Value = totalcycle2;
                    txtCycle3.Text = (totalcycle3).ToString("C");
                    txtCycle3.Value = totalcycle3;
                    // Odd counts use the Control colour and even counts use Window, so the first
                    // printed client is on Window and rows alternate. The colour is set on the
                    // whole table, which is reprinted for each client.
                    if (compteur % 2 > 0)
                        xrTable1.BackColor = System.Drawing.SystemColors.Control;
                    else
                        xrTable1.BackColor = System.Drawing.SystemColors.Window;
                    compteur = compteur + 1;
                }
            }
        }

        /// <summary>
        /// Builds the aging column captions from cycle so they match the ranges used in the totals.
        /// With cycle 15 they read 16 - 30 days, 31 - 45 days and 46 days +, which leaves records
        /// aged 0 to 15 days in the current column.
        /// </summary>
        private void PageHeader_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            lblCycle1.Text = (cycle + 1) + " - " + (cycle * 2) + " " + (Langue.IsAnglais() ? "days" : "jours");
            lblCycle2.Text = (cycle * 2 + 1) + " - " + (cycle * 3) + " " + (Langue.IsAnglais() ? "days" : "jours");
            lblCycle3.Text = (cycle * 3 + 1) + " " + (Langue.IsAnglais() ? "days +" : "jours +");
        }
    }
}
