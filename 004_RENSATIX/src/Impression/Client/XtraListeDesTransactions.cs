/*
 * Builds the transaction list from prepared rows: the constructor applies the shared header,
 * orientation and reference binding before binding the rows, and each RemoveColumn method hands
 * Gabarit.RetirerColonnes the suffix shared by one column's header, detail and total cells, such
 * as Client for hClient, cClient and tClient.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Impression.Client
{
    public partial class XtraListeDesTransactions : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraListeDesTransactions(ReportHeader header, List<VirtualMode.VmListeTransactions> lst, VirtualMode.VmListeTransactions.Selection selection, bool paysage)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            Landscape = paysage;
            // The tables are laid out 900 wide for landscape in the designer; AjusterLargeur runs
            // only for portrait output.
            if (!paysage) Gabarit.AjusterLargeur(this);
            // Invoices are identified by their invoice number rather than the transaction reference.
            if (selection == VirtualMode.VmListeTransactions.Selection.facture || selection == VirtualMode.VmListeTransactions.Selection.factureNonTrans)
                cReference.ExpressionBindings[0].Expression = "[Facture]";
            // Each row feeds the detail bindings, and the report footer sums SousTotal and Paye
            // over the whole report.
            DataSource = lst;
        }

        public void RemoveColumnClient()
        {
            Gabarit.RetirerColonnes(this, "Client");
        }

        public void RemoveColumnDateRequise()
        {
            Gabarit.RetirerColonnes(this, "DateRequise");
        }

        public void RemoveColumnDateTransac()
        {
            // The suffix follows the cell names, not the data: these cells bind [Date].
            Gabarit.RetirerColonnes(this, "DateTransac");
        }

        public void RemoveColumnExpedier()
        {
            // The Expedier cells bind [Livraison].
            Gabarit.RetirerColonnes(this, "Expedier");
        }

        public void RemoveColumnReference()
        {
            Gabarit.RetirerColonnes(this, "Reference");
        }

        public void RemoveColumnSousTotal()
        {
            Gabarit.RetirerColonnes(this, "SousTotal");
        }

        public void RemoveColumnTotalPayer()
        {
            Gabarit.RetirerColonnes(this, "TotalPayer");
        }

        public void RemoveColumnTypeTransac()
        {
            Gabarit.RetirerColonnes(this, "TypeTransac");
        }

        public void RemoveColumnVendeur()
        {
            Gabarit.RetirerColonnes(this, "Vendeur");
        }

        public void RemoveColumnCourriel()
        {
            Gabarit.RetirerColonnes(this, "Courriel");
        }

        public void RemoveColumnNumeroClient()
        {
            Gabarit.RetirerColonnes(this, "NumeroClient");
        }

        /// <summary>
        /// Telephone matches the cell names; the bound field is Telephone01.
        /// </summary>
        public void RemoveColumnTelephone()
        {
            Gabarit.RetirerColonnes(this, "Telephone");
        }
    }
}
