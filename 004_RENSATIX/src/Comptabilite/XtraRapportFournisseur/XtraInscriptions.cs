/*
 * Builds a report of supplier transfer entries with debit and credit totals. The constructor
 * applies the layout, the shared header and an optional subtitle in pParam, then binds the list.
 * It then computes both totals in code, looking up each distinct account only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Rapports;

namespace RENSATIX.Comptabilite.XtraRapportFournisseur
{
    public partial class XtraInscriptions : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraInscriptions(ReportHeader header, List<Fournisseur.Transfert.Inscription> lst) : this(header, lst, null) { }

        public XtraInscriptions(ReportHeader header, List<Fournisseur.Transfert.Inscription> lst, string sousTitre)
        {
            InitializeComponent();
            Gabarit.Entete(this, header);
            if (sousTitre != null)
                pParam.Value = sousTitre;
            DataSource = lst;
            // Each line is a debit or a credit by its sign on its account, as the general ledger of the transfer decides.
            var comptes = lst.Select(i => i.IdCompte).Distinct().ToDictionary(id => id, id => Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(id, null));
            // Lines whose account is not found count in neither total. Amounts add as absolute
            // values, so a -150.00 line judged credit adds 150.00 to the credit total.
            decimal Total(EcritureComptable.Detail.DebitCredit cote) =>
                lst.Where(i => comptes[i.IdCompte] != null && MethodesComptabilite.GetDebitCredit(i.MontantAff, comptes[i.IdCompte]) == cote).Sum(i => Math.Abs(i.MontantAff));
            tMontant.Text = Total(EcritureComptable.Detail.DebitCredit.debit).ToString("n2");
            tMontantCredit.Text = Total(EcritureComptable.Detail.DebitCredit.credit).ToString("n2");
        }
    }
}
