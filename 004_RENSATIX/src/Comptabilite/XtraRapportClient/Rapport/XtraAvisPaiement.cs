/*
 * Builds a payment advice report from either a customer's entries or the detail lines of a
 * supplier payment. Each constructor first runs the designer layout, then fills the title, company
 * and payment-mode texts. It then calls Lier so the five detail cells and the two totals read
 * fields of its own item type. Only after that does it set the list as the data source.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportClient.Rapport
{
    public partial class XtraAvisPaiement : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraAvisPaiement(Client client, List<Client.InscriptionClient> lst, string modePaiement)
        {
            InitializeComponent();
            pTitle.Value = Langue.IsAnglais() ? "PAYMENT ADVICE" : "AVIS DE PAIEMENT";
            pCompany.Value = client.Numero + " - " + client.Nom;
            pParam.Value = modePaiement;
            Lier("[StrNumero]", "[Date]", "[Description]", "[PaiementEnCours]", "[EscompteEnCours]");
            DataSource = lst;
        }

        public XtraAvisPaiement(Fournisseur fournisseur, List<Fournisseur.Paiement.Detail> lst, string modePaiement, int? noCheque)
        {
            InitializeComponent();
            pTitle.Value = Langue.IsAnglais() ? "PAYMENT ADVICE" : "AVIS DE PAIEMENT";
            pCompany.Value = fournisseur.Numero + " - " + fournisseur.Nom;
            // With noCheque 512, the line reads modePaiement followed by " #512"; with null, only
            // modePaiement is shown.
            pParam.Value = modePaiement + (noCheque.HasValue ? " #" + noCheque.Value : "");
            Lier("[Facture]", "[DateFacture]", "FormatString('{0:yyyy-MM-dd}', [DatePaiement])", "[Montant]", "[Escompte]");
            DataSource = lst;
        }

        /// <summary>
        /// Expects five expressions in column order; the fourth and fifth also feed the amount and
        /// discount totals, so reordering them changes which columns are summed.
        /// </summary>
        private void Lier(params string[] expressions)
        {
            DevExpress.XtraReports.UI.XRTableCell[] cellules = { cReference, cDate, cDescription, cMontant, cEscompte };
            for (int i = 0; i < cellules.Length; i++)
            {
                cellules[i].ExpressionBindings.Clear();
                cellules[i].ExpressionBindings.Add(new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", expressions[i]));
            }
            tMontant.ExpressionBindings[0].Expression = "sumSum(" + expressions[3] + ")";
            tEscompte.ExpressionBindings[0].Expression = "sumSum(" + expressions[4] + ")";
        }
    }
}
