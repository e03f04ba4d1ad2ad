/*
 * Loads the shared data that supplier reports draw on, and turns supplier invoice and payment type
 * values into French or English labels. The constructor runs all its lookups through the single
 * MySqlCommand it is given. They fetch the default currency id, the currency, payable and payment
 * method lists, and the count of branches that are not warehouses, plus a footer in the chosen
 * language. Every property has a private setter, so the values stay as loaded.
 */
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using WELMEVEX;
using RENSATIX.Entites;
using static RENSATIX.Comptabilite.Fournisseur.FactureFournisseur;

namespace RENSATIX.Comptabilite
{
    public sealed class SupplierReportContext
    {
        public bool English { get; private set; }
        public List<Devise> Currencies { get; private set; }
        public List<Payable> Payables { get; private set; }
        public List<ModePaiement> PaymentMethods { get; private set; }
        public int ActiveBranchCount { get; private set; }
        public string Footer { get; private set; }
        public int DefaultCurrencyId { get; private set; }

        public SupplierReportContext(MySqlCommand command, bool english)
        {
            this.English = english;

            GetDatabase2 database = new GetDatabase2();

            this.DefaultCurrencyId = new RENSATIX.Entites.Parametre.Comptabilite(command, null, null).IdDeviseDefaut;
            this.Currencies = database.GetDevise.GetLstDeviseActive(command);
            this.Payables = database.GetPayable.GetLstPayables(command, true);
            this.PaymentMethods = database.GetModePaiement.GetLstModePaiement(command, false);
            // Counts only the branches whose EstEntrepot is false. For example, three branches,
            // one of them marked EstEntrepot, give 2.
            this.ActiveBranchCount = database.GetSuccursale.GetLstSuccursales(command, true).Count(s => !s.EstEntrepot);
            this.Footer = Methodes.ReportFooterFinePrints(english ? Entites.Parametre.Langue.anglais : Entites.Parametre.Langue.francais);
        }

        /// <summary>
        /// The entry flag is checked before the type, so a credit passed with entry true is
        /// labelled Entry or Inscription. Types other than inscription, credit and facture yield an
        /// empty string.
        /// </summary>
        public static string InvoiceType(Fournisseur.FactureFournisseur.Type type, bool entry, bool english)
        {
            if (entry || type == Fournisseur.FactureFournisseur.Type.inscription) return english ? "Entry" : "Inscription";
            if (type == Fournisseur.FactureFournisseur.Type.credit) return english ? "Credit" : "Crédit";

            return type == Fournisseur.FactureFournisseur.Type.facture ? english ? "Invoice" : "Facture" : "";
        }

        /// <summary>
        /// Enum values outside the three cases yield an empty string instead of throwing.
        /// </summary>
        public static string PaymentType(Fournisseur.Paiement.Type type, bool english)
        {
            switch (type)
            {
                case Fournisseur.Paiement.Type.paiement: return english ? "Payment" : "Paiement";
                case Fournisseur.Paiement.Type.depot: return english ? "Deposit" : "Dépôt";
                case Fournisseur.Paiement.Type.remboursement: return english ? "Reimbursement" : "Remboursement";
                default: return "";
            }
        }
    }
}
