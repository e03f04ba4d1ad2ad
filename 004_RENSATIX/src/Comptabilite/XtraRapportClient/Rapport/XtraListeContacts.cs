/*
 * Builds a landscape client contact list. The constructor fills the footer text, translates the
 * headers, copies the header values into the report parameters, binds the client list, and removes
 * the banner column unless sorting is by banner. While printing, each number cell keeps the
 * current client row in its Tag, and clicking that cell in preview opens the client form for that
 * client.
 */
using DevExpress.XtraReports.UI;
using RENSATIX.Rapports;
using System.Collections.Generic;

namespace RENSATIX.Comptabilite.XtraRapportClient.Rapport
{
    public partial class XtraListeContacts : XtraReport
    {
        
        public XtraListeContacts(ReportHeader header, List<Client> lstClients, Client.RapportClient.TriePar trierPar)
        {
            InitializeComponent();
            xrLabel23.Text = Methodes.ReportFooterFinePrints();
            ChargerTraduction();
            pCompany.Value = header.Company;
            pParam.Value = header.Reference;
            pTitle.Value = header.Title;
            objectDataSource1.DataSource = lstClients;
            if (trierPar != Client.RapportClient.TriePar.banniere)
            {
                // The header cell and the detail cell are removed together so the two tables keep
                // matching columns.
                tblHeader.DeleteColumn(xrTableCell13);
                xrTable1.DeleteColumn(xrTableCell14);
            }
        }

        private void ChargerTraduction()
        {
            // Only English replaces the designer header texts; any other language keeps them.
            if (Langue.IsAnglais())
            {
                lblTypeTransaction.Text = "Number";
                xrTableCell2.Text = "Name";
                lblReference.Text = "Address";
                lblTermePaiement.Text = "Prov/Sta";
                xrTableCell11.Text = "Department";
                xrTableCell1.Text = "Email";
                xrTableCell3.Text = "Phone";
                xrLabel24.Text = "Printed on";
                xrTableCell13.Text = "Buying group / Region";
            }
        }

        private void xrTableCell4_PreviewMouseMove(object sender, PreviewMouseEventArgs e)
        {
            e.Brick.Url = "URL";
        }

        /// <summary>
        /// The Tag gets the client being printed; its brick carries it as Value, which PreviewClick
        /// reads back.
        /// </summary>
        private void xrTableCell4_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ((XRTableCell)sender).Tag = GetCurrentRow();
        }

        private void xrTableCell4_PreviewClick(object sender, PreviewMouseEventArgs e)
        {
            Client client = (Client)e.Brick.Value;
            // A null Value means no client is attached, so nothing opens.
            if (client == null) return;
            frmClient frm = new frmClient(frmClient.Module.client, client.Numero, frmClient.ActionApresEnregistrement.aucun);
            frm.ShowDialog();
        }
    }
}
