/*
 * Stores a labelled type record (type, French and English descriptions, number, code, colour and
 * delivery flag) in the typeentite table through MySqlConnector. Enregistrer chooses between an
 * update and an insert by first asking IsExisteParId whether a row with the current id exists. The
 * methods without parameters open and close their own connection through Connexion. The overloads
 * that take a MySqlCommand run on the caller's command and never open or close its connection.
 * After an insert, the id field is replaced by the key the database generated, so a later
 * Enregistrer updates that row instead of adding another one.
 */
using System;
using System.Data.Common;
using MySqlConnector;

namespace RENSATIX.Entites
{
	public partial class TypeEntite
	{
		private int id;

		private TypesEntite type;

		private string descriptionFr;

		private string descriptionAn;

		private int numero;

		private string code;

		private string couleur;

		/// <summary>
		/// Numbering starts at 1, so blemis is 2, pret is 3 and so on up to prealablement_commande,
		/// which is 10.
		/// </summary>
		public enum Numerotation { enatt = 1, blemis, pret, expedie, annule, reporte, prealablement_expedie, prealablement_pret, complete, prealablement_commande }

		public int Id
        {
			get { return id; }
			set { id = value;}
        }
		public TypesEntite Type
		{
			get { return type; }
			set { type = value; }
		}
		/// <summary>
		/// Read-only and chosen at each read by Langue.IsAnglais(). It returns null if the
		/// description for the active language was never set.
		/// </summary>
		public string Description
		{
			get
			{
				if (Langue.IsAnglais())
				{
					return descriptionAn;
				}
				else
				{
					return descriptionFr;
				}
			}
		}
		public string DescriptionFr
		{
			get { return descriptionFr; }
			// Null and empty values are ignored, so the property cannot clear a description. The
			// constructor writes the fields directly and can store null or "".
			set { if (value != null && value != "") { descriptionFr = value; } }
		}
		public string DescriptionAn
		{
			get { return descriptionAn; }
			set { if (value != null && value != "") descriptionAn = value; }
		}
		public int Numero
		{
			get { return numero; }
			set { numero = value; }
		}
		public string Code
		{
			get { return code; }
			set { code = value; }
		}
		public string Couleur
		{
			get { return couleur; }
			set { couleur = value; }
		}

		public bool EstLivraison { get; set; }
		/// <summary>
		/// Leaves both descriptions null until Enregistrer turns them into "".
		/// </summary>
		public TypeEntite() { }
		public TypeEntite(int id, string descriptionFr, string descriptionAn, TypesEntite type, int numero, string code, string couleur,bool estlivraison = false)
		{
			this.id = id; 
			this.descriptionFr = descriptionFr;
			this.descriptionAn = descriptionAn;
			this.type = type;
			Numero = numero;
			this.code = code;
			this.couleur = couleur;
			EstLivraison = estlivraison;
		}

		/// <summary>
		/// Nulls are replaced on the fields, not through the setters, because the setters ignore
		/// "". Without this, the Trim calls in Ajouter would throw on a null description. For a new
		/// instance whose id is 0, Ajouter runs unless a row with Id 0 already exists.
		/// </summary>
		public void Enregistrer()
		{
			if (DescriptionAn == null)
				descriptionAn = "";
			if (DescriptionFr == null)
				descriptionFr = "";
			if (IsExisteParId(id))
			{
				Modifier();
			}
			else
			{
				Ajouter();
			}
		}
		/// <summary>
		/// Unlike Ajouter, this does not skip blank descriptions and does not replace null
		/// descriptions.
		/// </summary>
		public void Insert()
		{
			if(couleur == null) couleur = string.Empty;

			using (Connexion connex = new Connexion(true))
			{
				MySqlCommand commande = connex.MySqlCommande;
				commande.Parameters.Add("@Type", MySqlDbType.Int32).Value = (int)type;
				commande.Parameters.Add("@DescriptionFr", MySqlDbType.String).Value = DescriptionFr;
				commande.Parameters.Add("@DescriptionAn", MySqlDbType.String).Value = DescriptionAn;
				commande.Parameters.Add("@Numero", MySqlDbType.Int32).Value = Numero;
				commande.Parameters.Add("@Code", MySqlDbType.String).Value = Code;
				// The boolean is sent as 0 or 1.
				commande.Parameters.Add("@estLiv", MySqlDbType.Int16).Value = Convert.ToInt16(EstLivraison);
				commande.Parameters.Add("@couleur", MySqlDbType.String).Value = couleur;
				// The columns are given by position: the Id slot receives NULL, then type, the two
				// descriptions, number, code, colour and delivery flag, in table order.
				commande.CommandText = "INSERT INTO typeentite VALUES (NULL, @Type, @DescriptionFr, @DescriptionAn, @Numero, @Code, @couleur,@estLiv)";

				commande.Connection.Open();
				commande.ExecuteNonQuery();
				commande.Connection.Close();

				commande.Parameters.Clear();

				// Reads the generated key from the command after execution and writes it back into
				// id.
				id = Convert.ToInt32(commande.LastInsertedId);

			}
		}

		/// <summary>
		/// The caller's command must already have an open connection. Clearing the parameters
		/// afterwards lets the same command run the next statement without duplicate names.
		/// </summary>
		public void Insert(MySqlCommand commande)
		{
			if (couleur == null) couleur = string.Empty;

			commande.Parameters.Add("@Type", MySqlDbType.Int32).Value = (int)type;
			commande.Parameters.Add("@DescriptionFr", MySqlDbType.String).Value = DescriptionFr;
			commande.Parameters.Add("@DescriptionAn", MySqlDbType.String).Value = DescriptionAn;
			commande.Parameters.Add("@Numero", MySqlDbType.Int32).Value = Numero;
			commande.Parameters.Add("@Code", MySqlDbType.String).Value = Code;
			commande.Parameters.Add("@estLiv", MySqlDbType.Int16).Value = Convert.ToInt16(EstLivraison);
			commande.Parameters.Add("@couleur", MySqlDbType.String).Value = couleur;
			commande.CommandText = "INSERT INTO typeentite VALUES (NULL, @Type, @DescriptionFr, @DescriptionAn, @Numero, @Code, @couleur,@estLiv)";

			commande.ExecuteNonQuery();

			commande.Parameters.Clear();

			id = Convert.ToInt32(commande.LastInsertedId);

		}

		public void Ajouter()
		{
			// Inserts only when at least one description is not blank. For example, with Fr "  "
			// and An "" nothing is written and id keeps its value.
			if (descriptionAn.Trim() != "" || descriptionFr.Trim() != "")
			{
				if (couleur == null) couleur = string.Empty;
				using (Connexion connex = new Connexion(true))
				{
					MySqlCommand commande = connex.MySqlCommande;
					commande.Parameters.Add("@Type", MySqlDbType.Int32).Value = (int)type;
					commande.Parameters.Add("@DescriptionFr", MySqlDbType.String).Value = DescriptionFr;
					commande.Parameters.Add("@DescriptionAn", MySqlDbType.String).Value = DescriptionAn;
					commande.Parameters.Add("@Numero", MySqlDbType.Int32).Value = Numero;
					commande.Parameters.Add("@Code", MySqlDbType.String).Value = Code;
					commande.Parameters.Add("@estLiv", MySqlDbType.Int16).Value = Convert.ToInt16(EstLivraison);
					commande.Parameters.Add("@couleur", MySqlDbType.String).Value = couleur;
					commande.CommandText = "INSERT INTO typeentite VALUES (NULL, @Type, @DescriptionFr, @DescriptionAn, @Numero, @Code, @couleur,@estLiv)";

					commande.Connection.Open();
					commande.ExecuteNonQuery();
					// Here the key is read before the connection is closed.
					id = Convert.ToInt32(commande.LastInsertedId);
					commande.Connection.Close();

					commande.Parameters.Clear();
				}
			}
		}

		public void Modifier()
		{
			if(couleur == null) couleur = string.Empty;
			using (Connexion connex = new Connexion(true))
			{
				MySqlCommand commande = connex.MySqlCommande;
				commande.Parameters.Add("@Id", MySqlDbType.Int32).Value = Id;
				commande.Parameters.Add("@DescriptionFr", MySqlDbType.String).Value = DescriptionFr;
				commande.Parameters.Add("@DescriptionAn", MySqlDbType.String).Value = DescriptionAn;
				commande.Parameters.Add("@Numero", MySqlDbType.Int32).Value = Numero;
				commande.Parameters.Add("@Code", MySqlDbType.String).Value = Code;
				commande.Parameters.Add("@estLiv", MySqlDbType.Int16).Value = Convert.ToInt16(EstLivraison);
				commande.Parameters.Add("@couleur", MySqlDbType.String).Value = couleur;
				// Type is not in the SET list, so an update never changes a row's type. If no row
				// has this Id, the statement changes nothing and raises no error.
				commande.CommandText = "UPDATE typeentite SET DescriptionFr=@DescriptionFr, DescriptionAn=@DescriptionAn, Numero=@Numero, Code=@Code, couleur = @couleur,est_livraison = @estLiv WHERE Id=@Id";

				commande.Connection.Open();
				commande.ExecuteNonQuery();
				commande.Connection.Close();

				commande.Parameters.Clear();
			}
		}

		/// <summary>
		/// Same update on the caller's command, whose connection must already be open.
		/// </summary>
		public void Modifier(MySqlCommand commande)
		{
			if (couleur == null) couleur = string.Empty;

			commande.Parameters.Add("@Id", MySqlDbType.Int32).Value = Id;
			commande.Parameters.Add("@DescriptionFr", MySqlDbType.String).Value = DescriptionFr;
			commande.Parameters.Add("@DescriptionAn", MySqlDbType.String).Value = DescriptionAn;
			commande.Parameters.Add("@Numero", MySqlDbType.Int32).Value = Numero;
			commande.Parameters.Add("@Code", MySqlDbType.String).Value = Code;
			commande.Parameters.Add("@estLiv", MySqlDbType.Int16).Value = Convert.ToInt16(EstLivraison);
			commande.Parameters.Add("@couleur", MySqlDbType.String).Value = couleur;
			commande.CommandText = "UPDATE typeentite SET DescriptionFr=@DescriptionFr, DescriptionAn=@DescriptionAn, Numero=@Numero, Code=@Code, couleur = @couleur,est_livraison = @estLiv WHERE Id=@Id";

			commande.ExecuteNonQuery();

			commande.Parameters.Clear();

		}

		/// <summary>
		/// Checks the id passed in, not the instance's field. It returns true when the query yields
		/// at least one row.
		/// </summary>
		public bool IsExisteParId(int id)
		{
			using (Connexion connex = new Connexion(true))
			{
				MySqlCommand commande = connex.MySqlCommande;
				commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
				commande.CommandText = "SELECT Id FROM typeentite WHERE Id=@id";

				commande.Connection.Open();
				MySqlDataReader reader = commande.ExecuteReader();

				bool resultat = reader.HasRows;

				commande.Connection.Close();
				commande.Parameters.Clear();

				return resultat;
			}
		}
		/// <summary>
		/// Text follows the current language, as Description does.
		/// </summary>
		public override string ToString()
		{
			return Description;
		}
	}
}
