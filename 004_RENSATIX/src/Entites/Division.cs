/*
 * Persists divisions and their phone numbers in MySQL. Each method opens its own Connexion in a
 * using block, fills the command's parameters, runs one command, then closes the connection and
 * clears the parameters. Insert and Update first turn blank text, non-positive country or province
 * ids and an empty logo into null, so those columns are stored as NULL. Desactiver and Reactiver
 * toggle activation separately, EstUtilise reports whether three other tables reference the
 * division, and Delete removes the division's phone rows along with it. The nested Telephone class
 * follows the same pattern for the division_telephone table.
 */
using System;
using MySqlConnector;
using static RENSATIX.Entites.Parametre;

namespace RENSATIX.Entites
{
	public class Division
	{
		#region "Propriétés"

		public int IdDivision { get; set; }
		public string Nom { get; set; }
		public string? Adresse { get; set; }
		public string? Ville { get; set; }
		public int? IdPays { get; set; }
		public int? IdProvince { get; set; }
		public string? CodePostal { get; set; }
		public string? Courriel { get; set; }
		public string? SiteWeb { get; set; }
		public byte[]? Logo { get; set; }
		/// <summary>
		/// Insert and Update never send this property: the actif column is set to 1 on insert and
		/// changed only by Desactiver and Reactiver.
		/// </summary>
		public bool Actif { get; set; }
		public  bool ImprimerNomSurDocument { get; set; }

		#endregion


		#region "Méthodes"

		public void Insert()
		{
			if (string.IsNullOrWhiteSpace(Adresse)) Adresse = null;
			if (string.IsNullOrWhiteSpace(Ville)) Ville = null;
			// Zero or negative ids mean no selection: IdPays 0 becomes null and is stored as NULL,
			// not as a reference to id 0.
			if (IdPays is not null && IdPays <= 0) { IdPays = null; }
			if (IdProvince is not null && IdProvince <= 0) { IdProvince = null; }
			if (string.IsNullOrWhiteSpace(CodePostal)) CodePostal = null;
			if (string.IsNullOrWhiteSpace(Courriel)) Courriel = null;
			if (string.IsNullOrWhiteSpace(SiteWeb)) SiteWeb = null;
			// A zero-length array is stored as NULL, the same as having no logo.
			if (Logo is not null && Logo.Length == 0) Logo = null;


			using (Connexion c = new(true))
			{
				MySqlCommand? com = c.MySqlCommande!;

				com.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
				com.Parameters.Add("@adr", MySqlDbType.String).Value = Adresse;
				com.Parameters.Add("@ville", MySqlDbType.String).Value = Ville;
				com.Parameters.Add("@idPays", MySqlDbType.Int32).Value = IdPays;
				com.Parameters.Add("@idProv", MySqlDbType.Int32).Value = IdProvince;
				com.Parameters.Add("@codePostal", MySqlDbType.String).Value = CodePostal;
				com.Parameters.Add("@courriel", MySqlDbType.String).Value = Courriel;
				com.Parameters.Add("@siteWeb", MySqlDbType.String).Value = SiteWeb;
				com.Parameters.Add("@logo", MySqlDbType.LongBlob).Value = Logo;
				// Convert.ToInt16 maps true to 1 and false to 0.
				com.Parameters.Add("@impNom", MySqlDbType.Int16).Value = Convert.ToInt16(ImprimerNomSurDocument);
				// Positional values: null for the generated id, then the fields in column order,
				// with the literal 1 making every new division active.
				com.CommandText = "insert into division values(null" +
					",@nom,@adr,@ville,@idPays,@idProv,@codePostal,@courriel,@siteWeb,@logo,1,@impNom);";

				com.Connection!.Open();
				com.ExecuteNonQuery();
				// Reads the key generated by this insert, so later Update, Delete and phone rows
				// can refer to this division.
				IdDivision = Convert.ToInt32(com.LastInsertedId);
				com.Connection.Close();
				com.Parameters.Clear();
			}
		}
		public void Update()
		{
			if (string.IsNullOrWhiteSpace(Adresse)) Adresse = null;
			if (string.IsNullOrWhiteSpace(Ville)) Ville = null;
			if (IdPays is not null && IdPays <= 0) { IdPays = null; }
			if (IdProvince is not null && IdProvince <= 0) { IdProvince = null; }
			if (string.IsNullOrWhiteSpace(CodePostal)) CodePostal = null;
			if (string.IsNullOrWhiteSpace(Courriel)) Courriel = null;
			if (string.IsNullOrWhiteSpace(SiteWeb)) SiteWeb = null;
			if (Logo is not null && Logo.Length == 0) Logo = null;

			using (Connexion c = new(true))
			{
				MySqlCommand? com = c.MySqlCommande!;

				com.Parameters.Add("@id", MySqlDbType.Int32).Value = IdDivision;
				com.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
				com.Parameters.Add("@adr", MySqlDbType.String).Value = Adresse;
				com.Parameters.Add("@ville", MySqlDbType.String).Value = Ville;
				com.Parameters.Add("@idPays", MySqlDbType.Int32).Value = IdPays;
				com.Parameters.Add("@idProv", MySqlDbType.Int32).Value = IdProvince;
				com.Parameters.Add("@codePostal", MySqlDbType.String).Value = CodePostal;
				com.Parameters.Add("@courriel", MySqlDbType.String).Value = Courriel;
				com.Parameters.Add("@siteWeb", MySqlDbType.String).Value = SiteWeb;
				com.Parameters.Add("@logo", MySqlDbType.LongBlob).Value = Logo;
				com.Parameters.Add("@impNom", MySqlDbType.Int16).Value = Convert.ToInt16(ImprimerNomSurDocument);
				// Rewrites every stored field except actif, so a deactivated division stays
				// deactivated after an update.
				com.CommandText = "update division set nom = @nom, adresse = @adr, ville = @ville, idpays = @idPays" +
					", idprovince = @idProv, code_postal = @codePostal, courriel = @courriel, site_web = @siteWeb" +
					", logo = @logo, imprimer_nom_sur_document = @impNom where iddivision = @id;";

				com.Connection!.Open();
				com.ExecuteNonQuery();
				com.Connection.Close();
				com.Parameters.Clear();
			}
		}
		public bool EstUtilise()
		{
			using (Connexion c = new(true))
			{
				MySqlCommand? com = c.MySqlCommande!;

				com.Parameters.Add("@id", MySqlDbType.Int32).Value = IdDivision;
				// UNION ALL over the three tables that carry iddivision. The trailing LIMIT 1
				// applies to the whole union, so one reference anywhere is enough for HasRows to
				// return true.
				com.CommandText = "select iddivision from transactions where iddivision = @id " +
					"union all " +
					"select iddivision from usager_division where iddivision = @id " +
					"union all " +
					"select iddivision from client_s_division where iddivision = @id limit 1;";

				com.Connection!.Open();
				MySqlDataReader? rdr = com.ExecuteReader();
				bool retour = rdr.HasRows;
				com.Connection.Close();
				com.Parameters.Clear();

				return retour;
			}
		}

		/// <summary>
		/// Sets actif to 0 but keeps the row and anything that references it; Reactiver sets it
		/// back to 1.
		/// </summary>
		public void Desactiver()
		{
			using (Connexion c = new(true))
			{
				MySqlCommand? com = c.MySqlCommande!;

				com.Parameters.Add("@id", MySqlDbType.Int32).Value = IdDivision;
				com.CommandText = "update division set actif = 0 where iddivision = @id;";

				com.Connection!.Open();
				com.ExecuteNonQuery();
				com.Connection.Close();
				com.Parameters.Clear();
			}
		}

		public void Reactiver()
		{
			using (Connexion c = new(true))
			{
				MySqlCommand? com = c.MySqlCommande!;

				com.Parameters.Add("@id", MySqlDbType.Int32).Value = IdDivision;
				com.CommandText = "update division set actif = 1 where iddivision = @id;";

				com.Connection!.Open();
				com.ExecuteNonQuery();
				com.Connection.Close();
				com.Parameters.Clear();
			}
		}

		public void Delete()
		{
			using (Connexion c = new(true))
			{
				MySqlCommand? com = c.MySqlCommande!;

				com.Parameters.Add("@id", MySqlDbType.Int32).Value = IdDivision;
				// Two statements in one command: the division's phone rows are removed before the
				// division itself, so none is left pointing at a missing division. Rows in the
				// tables EstUtilise checks are not touched.
				com.CommandText = "delete from division_telephone where iddivision = @id; delete from division where iddivision = @id;";

				com.Connection!.Open();
				com.ExecuteNonQuery();
				com.Connection.Close();
				com.Parameters.Clear();
			}
		}

		#endregion


		#region "Ajout telephone"

		/// <summary>
		/// A phone number linked to its division through IdDivision and stored in
		/// division_telephone.
		/// </summary>
		public class Telephone
		{
			#region "Propriétés"

			public int IdTelephone { get; set; }
			public int IdDivision { get; set; }
			public string Numero { get; set; }
			public string? Poste { get; set; }
			public TypeTelephone TypeTelephone { get; set; }

			#endregion

			#region "Constructeur"

			/// <summary>
			/// Stores the values as given; Insert later replaces IdTelephone with the generated
			/// key.
			/// </summary>
			public Telephone(int idTel, int idDivision, string num, string poste, Parametre.TypeTelephone type)
			{
				IdTelephone = idTel;
				IdDivision = idDivision;
				Numero = num;
				Poste = poste;
				TypeTelephone = type;
			}

			#endregion


			public void Insert()
			{
				// A blank extension is stored as NULL.
				if (string.IsNullOrWhiteSpace(Poste)) Poste = null;
				using (Connexion c = new(true))
				{
					MySqlCommand com = c.MySqlCommande!;
					com.Parameters.Add("@idDiv", MySqlDbType.Int32).Value = IdDivision;
					com.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
					com.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
					// The enum is stored as its numeric value, so a member with value 2 is written
					// as 2.
					com.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeTelephone;
					// The row is linked by IdDivision, which for a new division is only known
					// after Division.Insert has stored its generated key.
					com.CommandText = "insert into division_telephone values(null, @idDiv, @num, @poste, @type);";

					com.Connection!.Open();
					com.ExecuteNonQuery();
					com.Connection.Close();
					com.Parameters.Clear();
					// Captures the generated key, so Update and Delete on this object target the
					// new row.
					IdTelephone = Convert.ToInt32(com.LastInsertedId);
				}

			}

			public void Update()
			{
				if (string.IsNullOrWhiteSpace(Poste)) Poste = null;
				using (Connexion c = new(true))
				{
					MySqlCommand com = c.MySqlCommande!;
					com.Parameters.Add("@idTel", MySqlDbType.Int32).Value = IdTelephone;
					com.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
					com.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
					com.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeTelephone;
					// The owning division is not in the SET list, so this update cannot move a
					// number to another division.
					com.CommandText = "update division_telephone set numero = @num, poste = @poste, type = @type where iddivision_telephone = @idTel;";

					com.Connection!.Open();
					com.ExecuteNonQuery();
					com.Connection.Close();
					com.Parameters.Clear();

				}
			}

			public void Delete()
			{
				using (Connexion c = new(true))
				{
					MySqlCommand com = c.MySqlCommande!;
					com.Parameters.Add("@idTel", MySqlDbType.Int32).Value = IdTelephone;
					// Removes only this number; Division.Delete removes all of a division's
					// numbers at once.
					com.CommandText = "delete from division_telephone where iddivision_telephone = @idTel;";

					com.Connection!.Open();
					com.ExecuteNonQuery();
					com.Connection.Close();
					com.Parameters.Clear();
				}
			}

		}

		#endregion

	}


}
