/*
 * VmProjet holds one display row for a project linked to a transaction: the project number and
 * name, client, reference, date, subtotal, seller, tax group and NbrePorte. It also carries the
 * transaction type from Transaction.TypeDeTransaction, and a TypeLigne value marks the row as
 * entete or detail. The constructor only copies each argument into its public field, with no
 * checks.
 */
using RENSATIX.Entites;
using System;

namespace RENSATIX.VirtualMode
{
    public class VmProjet
    {
        public int IdProjet;
        public int IdTransaction;
        public int IdGrTaxe;
        public int Reference;
        public int NbrePorte;
        public string NoProjet;
        public string NomProjet;
        public string Client;
        public string Vendeur;
        public DateTime Date;
        public decimal SousTotal;
        /// <summary>
        /// This uses the nested enum of the Transaction entity, unlike TypeDeLigne, which is
        /// declared in this class.
        /// </summary>
        public Transaction.TypeDeTransaction TypeTransaction;
        public TypeLigne TypeDeLigne;

        public VmProjet(int idProj, int idTransac, string noProj, string nomProj, string client, int reference, DateTime date, decimal st, Transaction.TypeDeTransaction typeTransac, string vendeur, int idGrTaxe, int nbrePorte, TypeLigne type)
        {
            IdProjet = idProj;
            IdTransaction = idTransac;
            NoProjet = noProj;
            NomProjet = nomProj;
            Client = client;
            Reference = reference;
            Date = date;
            SousTotal = st;
            TypeTransaction = typeTransac;
            Vendeur = vendeur;
            IdGrTaxe = idGrTaxe;
            NbrePorte = nbrePorte;
            TypeDeLigne = type;
        }

        /// <summary>
        /// This is separate from VmProduitRetourne.TypeLigne even though its members match, so the
        /// two enums cannot be assigned to each other.
        /// </summary>
        public enum TypeLigne : int
        {
            entete,
            detail
        }
    }
}
