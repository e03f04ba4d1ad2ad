/*
 * Stores one supplier-and-category pair with three float rates and writes it to the import_produit
 * table through one static MySQL connection shared by every instance. The pair is fixed at
 * construction and serves as the row key, while the rates are set through properties before Insert
 * or Update. Exist reports whether that key already has a row, so a caller can pick Insert or
 * Update.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Entites
{
	public class ImportProduit
	{
		private int idFournisseur;
		private int idCategorie;
		private float escCout;
		private float escSuppCout;
		private float margePrix;
		/// <summary>
		/// Shared by all instances, so calls on different objects must not overlap on its command
		/// and parameters.
		/// </summary>
		private static ConnexionMySQL connexion = new ConnexionMySQL();

		public int IdFournisseur => idFournisseur;
		public int IdCategorie => idCategorie;
        public float EscCout { get => escCout; set => escCout = value; }
        public float EscSuppCout { get => escSuppCout; set => escSuppCout = value; }
        public float MargePrix { get => margePrix; set => margePrix = value; }

		public ImportProduit(int idFourn, int idCat)
        {
			idFournisseur = idFourn;
			idCategorie = idCat;
        }

		public void Insert()
        {
			connexion.Commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
			connexion.Commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;
			connexion.Commande.Parameters.Add("@esc", MySqlDbType.Float).Value = escCout;
			connexion.Commande.Parameters.Add("@escSupp", MySqlDbType.Float).Value = escSuppCout;
			connexion.Commande.Parameters.Add("@marge", MySqlDbType.Float).Value = margePrix;
			// The values list names no columns, so the five parameters must follow the table's own
			// column order.
			connexion.Commande.CommandText = "insert into import_produit values(@idFourn, @idCat, @esc, @escSupp, @marge);";
			connexion.ExecuteNonQuery();

		}

		public void Update()
        {
			connexion.Commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
			connexion.Commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;
			connexion.Commande.Parameters.Add("@esc", MySqlDbType.Float).Value = escCout;
			connexion.Commande.Parameters.Add("@escSupp", MySqlDbType.Float).Value = escSuppCout;
			connexion.Commande.Parameters.Add("@marge", MySqlDbType.Float).Value = margePrix;
			// Supplier and category only select the row; the three rates are the only values
			// changed.
			connexion.Commande.CommandText = "update import_produit set esc_cout = @esc, esc_supp_cout = @escSupp, marge_prix = @marge where idfournisseur = @idFourn and idcategorie = @idCat;";
			connexion.ExecuteNonQuery();
		}

		public bool Exist()
        {
			connexion.Commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
			connexion.Commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;
			connexion.Commande.CommandText = "select idfournisseur from import_produit where idfournisseur = @idFourn and idcategorie = @idCat;";
			var reader = connexion.ExecuteReader();
			// HasRows is read before the parameters are cleared and the connection closed, since
			// the reader depends on that connection.
			bool existe = reader.HasRows;
			connexion.ViderParametres();
			connexion.Fermer();
			return existe;
        }
    }

	[Serializable]
	public class Info
	{
		public byte[] K, I, L, C;
		public List<string> M;
		public Info()
		{

		}
	}
}
