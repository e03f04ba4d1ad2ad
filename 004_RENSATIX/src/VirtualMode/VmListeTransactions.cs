/*
 * Holds one row of a transaction list shown in a data grid. It carries identifiers, client and
 * seller names, dates, amounts and contact fields. A selection flag sits alongside a transaction
 * type whose display text comes from the transaction entity.
 */
using System;
using System.Windows.Forms;

namespace RENSATIX.VirtualMode
{
    public class VmListeTransactions
    {
        public int IdTransaction { get; set; }
        public int Reference { get; set; }
        public string Facture { get; set; }
        public string Client { get; set; }
        public string Vendeur { get; set; }
        public string Transaction { get; set; }
        public string Livraison { get; set; }
        public DateTime Date { get; set; }
        public DateTime?DateRequise { get; set; }
        public decimal SousTotal { get; set; }
        public decimal Participation { get; set; }
        public decimal Paye { get; set; }
        public string Courriel { get; set; }
        public string NumeroClient { get; set; }
        public string Telephone01 { get; set; }
        public string Telephone02 { get; set; }
        public string Telephone03 { get; set; }
        /// <summary>
        /// true si selectionner dans la datagridview
        /// </summary>
        public bool Selectionner;

        public Entites.Transaction.TypeDeTransaction Type;
        /// <summary>
        /// Computed on every read from the current Type, with null as the second argument, so
        /// changing Type changes the text at once.
        /// </summary>
        public string TypeTransactionToString
        {
            get
            {
                return Entites.Transaction.TypeTransactionToString(Type, null);
            }
        }

        public enum Selection
        {
            soumission,
            bonDeVente,
            bvInclure,
            facture,
            factureNonTrans,
            tous
        }

        /// <summary>
        /// Leaves every member at its default: DateRequise is null, the amounts are zero, the
        /// strings are null and Selectionner is false.
        /// </summary>
        public VmListeTransactions() { }

        /// <summary>
        /// Fills only the listed members, so Paye, Courriel, NumeroClient and the three phone
        /// numbers stay null or zero and Selectionner starts false. Because dateReq is a
        /// non-nullable DateTime, DateRequise always holds a value when built this way.
        /// </summary>
        public VmListeTransactions(int idTransac, int reference, string facture, DateTime date, string client, string vendeur, Entites.Transaction.TypeDeTransaction type,
            string livraison, decimal sousTotal, DateTime dateReq, decimal participation)
        {
            IdTransaction = idTransac;
            Reference = reference;
            Facture = facture;
            Date = date;
            Client = client;
            Vendeur = vendeur;
            Type = type;
            Livraison = livraison;
            SousTotal = sousTotal;
            DateRequise = dateReq;
            Participation = participation;
        }
    }
}
