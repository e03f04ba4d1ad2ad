/*
 * VmProduitRetourne holds one display row for a returned product: the return id, date, client,
 * delivery address, product, quantity, unit and branch. Each row is tagged entete or detail
 * through TypeLigne. The reference, line and transaction id are nullable, so a row can carry none
 * of them, and the constructor copies every argument into its property unchanged.
 */
using System;
using RENSATIX.Entites;

namespace RENSATIX.VirtualMode
{
    public class VmProduitRetourne
    {
        public int IdRetour { get; set; }
        public DateTime DateRetour { get; set; }
        public string Client { get; set; }
        public string AdresseLivraison { get; set; }
		public string Produit{ get; set; }
		public string SuccursaleRetour { get; set; }
        public string UM { get; set; }
		public int? Reference { get; set; }
		public int? Ligne { get; set; }
        public int? IdTransaction { get; set; }
        public decimal Quantite { get; set; }
        public TypeLigne TypeDeLigne { get; set; }

		public VmProduitRetourne(int idRetour, int? idTransac, DateTime dateRetour, string client, string adr, int? reference, int? ligne, string prod, decimal qte, string um, string succ, TypeLigne type)
		{
			IdRetour = idRetour;
            IdTransaction = idTransac;
            DateRetour = dateRetour;
			Client = client;
			AdresseLivraison = adr;
			Reference = reference;
			Ligne = ligne;
			Produit = prod;
			Quantite = qte;
			UM = um;
            SuccursaleRetour = succ;
			TypeDeLigne = type;
		}

		/// <summary>
		/// The values are stored as int, starting at 0 for entete, and the constructor receives one
		/// of them for each row.
		/// </summary>
		public enum TypeLigne : int
        {
			entete,
			detail
        }
	}
}
