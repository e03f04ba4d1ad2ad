/*
 * Reads client supplier-catalogue settings, referencing agreements, banner history, countries and
 * provinces from MySQL and turns the rows into domain objects. Each method follows the same steps:
 * build a Connexion (aimed at the given database and address, or at its default when the method
 * takes none), take its MySqlCommand, bind any parameters, set the SQL, open the command's
 * connection, read with a MySqlDataReader, close the connection and return. Single-row lookups
 * return null, or an empty string, when nothing matches, and list lookups return an empty
 * collection. Columns are read by ordinal, so the mapping depends on each table's column order.
 */
using WELMEVEX;
using MySqlConnector;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.Properties;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace RENSATIX.Entites
{
	public partial class GetDatabase
	{
		public partial class Client
		{
			#region Catalogue fournisseur
			/// <summary>
			/// Returns the supplier catalogue settings for one client, or null when the client has
			/// no row. Only the first row is mapped. Columns 0 to 2 are read as int, string and
			/// bool, and reading a NULL in any of them makes the typed Get call throw.
			/// </summary>
			public CatalogueFournisseur GetConfigurationCatalogueFournisseur(int idclient, string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					// Binding idclient as a typed parameter keeps the value out of the SQL text.
					command.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idclient;
					command.CommandText = $"select * from client_s_catalogue_fournisseur where idclient = @idClient;";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();

					CatalogueFournisseur o = null;
					if (reader.Read())
					{
						o = new CatalogueFournisseur(
							reader.GetInt32(0),
							reader.GetString(1),
							reader.GetBoolean(2));
					}

					command.Connection.Close();
					command.Parameters.Clear();

					return o;
				}
			}

			/// <summary>
			/// Uses the same column mapping as GetConfigurationCatalogueFournisseur, but the lookup
			/// is by activation key. If several rows share a key, only the first row the server
			/// returns is mapped, and with no ORDER BY that row is not fixed.
			/// </summary>
			public CatalogueFournisseur GetConfigurationCatalogueFournisseurParCle(string cleactivation, string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.Parameters.Add("@cleactivation", MySqlDbType.String).Value = cleactivation;
					command.CommandText = $"select * from client_s_catalogue_fournisseur where cle_activation = @cleactivation;";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();

					CatalogueFournisseur o = null;
					if (reader.Read())
					{
						o = new CatalogueFournisseur(
							reader.GetInt32(0),
							reader.GetString(1),
							reader.GetBoolean(2));
					}

					command.Connection.Close();
					command.Parameters.Clear();

					return o;
				}
			}

			/// <summary>
			/// Returns every activation key in the table in the order the server sends it.
			/// Duplicates are kept, and an empty table gives an empty list.
			/// </summary>
			public List<string> GetLstCleActivationCatalogueFournisseur(string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.CommandText = $"select cle_activation from client_s_catalogue_fournisseur;";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();

					List<string> cles = new List<string>();
					while (reader.Read())
					{
						cles.Add(reader.GetString(0));
					}

					command.Connection.Close();
					command.Parameters.Clear();

					return cles;
				}
			}

			/// <summary>
			/// Each row becomes a CategorieIndisponible built from the first two int columns. A
			/// client with no rows gets an empty list.
			/// </summary>
			public List<CatalogueFournisseur.CategorieIndisponible> GetLstCategorieIndisponibleParClient(int idclient, string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idclient;
					command.CommandText = $"select * from client_s_catalogue_fournisseur_categorie_indisponible where idclient = @idClient;";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();

					List<CatalogueFournisseur.CategorieIndisponible> o = new List<CatalogueFournisseur.CategorieIndisponible>();
					while (reader.Read())
						o.Add(new CatalogueFournisseur.CategorieIndisponible(reader.GetInt32(0), reader.GetInt32(1)));

					command.Connection.Close();
					command.Parameters.Clear();

					return o;
				}
			}
			#endregion

			#region EntenteReferencement

			/// <summary>
			/// Loads a client's referencing agreement, or null when there is none. The end date in
			/// column 2 may be NULL, so the constructor always gets null for it and DateFin is
			/// filled in afterwards only when a value exists.
			/// </summary>
			public EntenteReferencement GetEntenteReferencement(int idclient, string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idclient;
					command.CommandText = $"select * from client_s_entente_referencement where idclient = @idClient;";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();

					EntenteReferencement o = null;
					if (reader.Read())
					{
						o = new EntenteReferencement(
							reader.GetInt32(0),
							reader.GetDateTime(1),
							null,
							reader.GetBoolean(3),
							reader.GetDecimal(4),
							reader.GetDecimal(5));

						// GetDateTime throws on a NULL column, so this check must come first.
						// Example: a row with a start date and a NULL end date leaves DateFin
						// null.
						if (!reader.IsDBNull(2))
							o.DateFin = reader.GetDateTime(2);
					}

					command.Connection.Close();
					command.Parameters.Clear();

					return o;
				}
			}

			/// <summary>
			/// Returns the ids of clients whose agreement has no end date or ends today or later,
			/// using the server's CURDATE(). Example: date_fin yesterday is excluded and date_fin
			/// today is included. DISTINCT lists a client with several qualifying rows only once.
			/// </summary>
			public List<int> GetLstIdClientAvecEntenteReferencement(string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.CommandText = $"select distinct idclient from client_s_entente_referencement where date_fin is null or date_fin >= curdate();";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();

					List<int> o = new List<int>();
					while (reader.Read())
					{
						o.Add(reader.GetInt32(0));
					}

					command.Connection.Close();
					command.Parameters.Clear();

					return o;
				}
			}

			/// <summary>
			/// Maps product id to rebate for one client, with keys in ascending order.
			/// SortedList.Add throws ArgumentException on a repeated key, so two rows with the same
			/// idproduit for one client make the whole call fail.
			/// </summary>
			public SortedList<int, decimal> GetLstExceptionRistourneProduitParClient(int idclient, string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idclient;
					command.CommandText = $"select idproduit, ristourne from client_s_entente_referencement_produit where idclient = @idClient;";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();

					SortedList<int, decimal> o = new SortedList<int, decimal>();
					while (reader.Read())
					{
						o.Add(
							reader.GetInt32(0),
							reader.GetDecimal(1));
					}

					command.Connection.Close();
					command.Parameters.Clear();

					return o;
				}
			}

			/// <summary>
			/// Reads the same table and rows as GetLstExceptionRistourneProduitParClient but takes
			/// the referencement column. The duplicate-key rule of SortedList.Add applies here too.
			/// </summary>
			public SortedList<int, decimal> GetLstExceptionReferencementProduitParClient(int idclient, string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idclient;
					command.CommandText = $"select idproduit, referencement from client_s_entente_referencement_produit where idclient = @idClient;";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();

					SortedList<int, decimal> o = new SortedList<int, decimal>();
					while (reader.Read())
					{

						o.Add(
							reader.GetInt32(0),
							reader.GetDecimal(1));
					}

					command.Connection.Close();
					command.Parameters.Clear();

					return o;
				}
			}

			/// <summary>
			/// Category version of the rebate exceptions, keyed by idcategorie. A repeated
			/// idcategorie for the client makes Add throw.
			/// </summary>
			public SortedList<int, decimal> GetLstExceptionRistourneCategorieParClient(int idclient, string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idclient;
					command.CommandText = $"select idcategorie, ristourne from client_s_entente_referencement_categorie where idclient = @idClient;";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();

					SortedList<int, decimal> o = new SortedList<int, decimal>();
					while (reader.Read())
					{

						o.Add(
							reader.GetInt32(0),
							reader.GetDecimal(1));
					}

					command.Connection.Close();
					command.Parameters.Clear();

					return o;
				}
			}

			/// <summary>
			/// Category version of the referencing exceptions. It reads the same rows as
			/// GetLstExceptionRistourneCategorieParClient, with the same duplicate-key rule.
			/// </summary>
			public SortedList<int, decimal> GetLstExceptionReferencementCategorieParClient(int idclient, string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idclient;
					command.CommandText = $"select idcategorie, referencement from client_s_entente_referencement_categorie where idclient = @idClient;";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();

					SortedList<int, decimal> o = new SortedList<int, decimal>();
					while (reader.Read())
					{

						o.Add(
							reader.GetInt32(0),
							reader.GetDecimal(1));
					}

					command.Connection.Close();
					command.Parameters.Clear();

					return o;
				}
			}
			#endregion
			#region Historique Banniere		

			/// <summary>
			/// Always uses the Connexion default target because there are no database or address
			/// parameters. The parameter is typed with DbType.Int32 rather than MySqlDbType, and
			/// both set its type. Each history row maps from its first three columns.
			/// </summary>
			public List<HistoriqueBanniere> GetHistoriqueBanniere(int idClient)
			{
				using (Connexion connexion = new Connexion())
				{
					MySqlCommand cmd = connexion.MySqlCommande;
					cmd.Parameters.Add("@id", DbType.Int32).Value = idClient;
					cmd.CommandText = $"select * from client_s_historique_banniere where idclient = @id;";

					cmd.Connection.Open();
					MySqlDataReader reader = cmd.ExecuteReader();

					List<HistoriqueBanniere> list = new List<HistoriqueBanniere>();
					while (reader.Read())
					{
						list.Add(new HistoriqueBanniere(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2)));
					}
					cmd.Connection.Close();
					cmd.Parameters.Clear();

					return list;

				}
			}

			/// <summary>
			/// Joins each history row to typeentite to add the French and English banner
			/// descriptions for display. The inner join drops history rows whose idbanniere has no
			/// typeentite row.
			/// </summary>
			public List<HistoriqueBanniere.VirtualMode> GetHistoriqueBannierePourAffichage(int idClient)
			{
				using (Connexion connexion = new Connexion())
				{
					MySqlCommand cmd = connexion.MySqlCommande;
					cmd.Parameters.Add("@id", DbType.Int32).Value = idClient;
					cmd.CommandText = $"select h.*, ty.descriptionfr, ty.descriptionan from client_s_historique_banniere as h join typeentite as ty on ty.id = h.idbanniere where h.idclient = @id;";

					cmd.Connection.Open();
					MySqlDataReader reader = cmd.ExecuteReader();

					List<HistoriqueBanniere.VirtualMode> list = new List<HistoriqueBanniere.VirtualMode>();
					while (reader.Read())
					{
						// Ordinals 3 and 4 point at the descriptions only because h.* is assumed
						// to supply exactly three columns first. Adding a column to the history
						// table would shift them.
						var model = new HistoriqueBanniere.VirtualMode(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2));
						model.BanniereFr = reader.GetString(3);
						model.BanniereAn = reader.GetString(4);
						list.Add(model);
					}
					cmd.Connection.Close();
					cmd.Parameters.Clear();

					return list;

				}
			}

			#endregion
			#region Banniere
			/// <summary>
			/// Returns the client's current banner by following client_s.idbanniere into
			/// typeentite, or null when the client or its banner has no match. The constructor
			/// takes the columns in a different order from the table: column 1, read with GetInt16
			/// and cast to TypesEntite, goes in fourth, and columns 2 and 3 go in second and third.
			/// </summary>
			public RENSATIX.Entites.TypeEntite GetBanniereParClient(int idClient)
			{
				using (Connexion connexion = new Connexion())
				{
					MySqlCommand cmd = connexion.MySqlCommande;
					cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idClient;
					cmd.CommandText = $"SELECT ty.* FROM client_s as c join typeentite as ty on ty.id = c.idbanniere where idclient = @id;";

					cmd.Connection.Open();
					MySqlDataReader reader = cmd.ExecuteReader();
					Entites.TypeEntite banniere = null;
					if (reader.Read())
					{
						banniere = new Entites.TypeEntite(reader.GetInt32(0), reader.GetString(2), reader.GetString(3), (TypesEntite)reader.GetInt16(1), reader.GetInt32(4), reader.GetString(5), reader.GetString(6), reader.GetBoolean(7));
						banniere.Couleur = reader.GetString(6);
					}
					cmd.Connection.Close();
					cmd.Parameters.Clear();

					return banniere;
				}
			}
			#endregion
		}
		/// <summary>
		/// Lookups on the pays_s table. The class holds no state, so each call opens its own
		/// Connexion.
		/// </summary>
		public class Pays
		{
			public Pays()
			{

			}
			/// <summary>
			/// Sorts by nom_an or nom_fr according to Langue.IsAnglais() at call time. Only one of
			/// those two fixed fragments is inserted into the SQL, so no caller value reaches the
			/// text.
			/// </summary>
			public List<RENSATIX.Comptabilite.Pays> GetLstPays()
			{

				using (Connexion connexion = new Connexion())
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.CommandText = $"select * from pays_s {(Langue.IsAnglais() ? "order by nom_an" : "order by nom_fr")};";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();
					var list = new List<RENSATIX.Comptabilite.Pays>();
					while (reader.Read())
						list.Add(new RENSATIX.Comptabilite.Pays(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetInt32(4)));


					command.Connection.Close();

					return list;
				}
			}

			/// <summary>
			/// Same query and mapping as GetLstPays, but the caller passes the language and can
			/// choose the database and address. This removes the dependency on Langue.
			/// </summary>
			public List<RENSATIX.Comptabilite.Pays> GetLstPaysMobile(bool isAnglais, string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.CommandText = $"select * from pays_s {(isAnglais ? "order by nom_an" : "order by nom_fr")};";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();
					var list = new List<RENSATIX.Comptabilite.Pays>();
					while (reader.Read())
						list.Add(new RENSATIX.Comptabilite.Pays(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetInt32(4)));


					command.Connection.Close();

					return list;
				}
			}

			/// <summary>
			/// Returns the country with this idpays, or null when there is none.
			/// </summary>
			public Comptabilite.Pays GetPaysParId(int id, string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
					command.CommandText = $"select * from pays_s where idpays = @id;";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();
					RENSATIX.Comptabilite.Pays o = null;
					if (reader.Read())
						o = new Comptabilite.Pays(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetInt32(4));

					command.Connection.Close();
					command.Parameters.Clear();

					return o;
				}
			}

			/// <summary>
			/// Exact match on iso_code, with case and trailing-space handling set by the column's
			/// collation. With no ORDER BY, the first returned row wins if several match.
			/// </summary>
			public RENSATIX.Comptabilite.Pays GetPaysParIsoCode(string isoCode, string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.Parameters.Add("@isoCode", MySqlDbType.String).Value = isoCode;
					command.CommandText = $"select * from pays_s where iso_code = @isoCode;";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();
					Comptabilite.Pays o = null;
					if (reader.Read())
						o = new Comptabilite.Pays(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetInt32(4));

					command.Connection.Close();
					command.Parameters.Clear();

					return o;
				}
			}

			/// <summary>
			/// Matches the name against either the French or the English column, so either form of
			/// a name finds the country. If several rows match, only the first returned row is
			/// mapped.
			/// </summary>
			public RENSATIX.Comptabilite.Pays GetPaysParNom(string nom, string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
					command.CommandText = $"select * from pays_s where nom_fr = @nom or nom_an = @nom;";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();
					Comptabilite.Pays o = null;
					if (reader.Read())
						o = new Comptabilite.Pays(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetInt32(4));

					command.Connection.Close();
					command.Parameters.Clear();

					return o;
				}
			}

			/// <summary>
			/// Always returns the English name whatever the UI language. An unknown idPays gives an
			/// empty string rather than null, so callers cannot tell "not found" from an empty
			/// name.
			/// </summary>
			public string GetNomPays(int idPays, string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.Parameters.Add("@idPays", MySqlDbType.Int32).Value = idPays;
					command.CommandText = $"select nom_an from pays_s where idpays = @idPays;";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();
					var str = string.Empty;
					if (reader.Read())
						str = reader.GetString(0);

					command.Connection.Close();
					command.Parameters.Clear();

					return str;
				}
			}
		}
		public partial class Province
		{
			public Province()
			{
			}

			/// <summary>
			/// Returns all provinces sorted by name in the current UI language from
			/// Langue.IsAnglais(). Only the fixed column name is inserted into the SQL.
			/// </summary>
			public List<RENSATIX.Comptabilite.Province> GetLstProvinces()
			{
				using (Connexion connexion = new Connexion())
				{
					MySqlCommand command = connexion.MySqlCommande;



					command.CommandText = $"select * from province_s order by {(Langue.IsAnglais() ? "nom_an" : "nom_fr")};";


					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();
					var list = new List<RENSATIX.Comptabilite.Province>();
					while (reader.Read())
						list.Add(new RENSATIX.Comptabilite.Province(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetString(4)));


					command.Connection.Close();

					return list;
				}
			}

			/// <summary>
			/// Filters provinces by country on the default connection, sorted by the current UI
			/// language.
			/// </summary>
			public List<RENSATIX.Comptabilite.Province> GetLstProvincesParPays(int idPays)
			{
				using (Connexion connexion = new Connexion())
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.Parameters.Add("@idPays", MySqlDbType.Int32).Value = idPays;
					command.CommandText = $"select * from province_s where idpays = @idPays order by {(Langue.IsAnglais() ? "nom_an" : "nom_fr")};";
					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();
					var list = new List<RENSATIX.Comptabilite.Province>();
					while (reader.Read())
						list.Add(new RENSATIX.Comptabilite.Province(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetString(4)));


					command.Connection.Close();

					return list;
				}
			}

			/// <summary>
			/// Overload with an explicit language flag and a choice of connection target. The query
			/// and mapping are otherwise the same as the two-argument form.
			/// </summary>
			public List<RENSATIX.Comptabilite.Province> GetLstProvincesParPays(int idPays, bool isAnglais, string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.Parameters.Add("@idPays", MySqlDbType.Int32).Value = idPays;
					command.CommandText = $"select * from province_s where idpays = @idPays order by {(isAnglais ? "nom_an" : "nom_fr")};";
					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();
					var list = new List<RENSATIX.Comptabilite.Province>();
					while (reader.Read())
						list.Add(new RENSATIX.Comptabilite.Province(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetString(4)));


					command.Connection.Close();

					return list;
				}
			}

			/// <summary>
			/// Returns the province with this idprovince, or null when there is none. The five
			/// columns map in table order to the Province constructor, as in the list methods.
			/// </summary>
			public Comptabilite.Province GetProvinceParId(int id, string database = null, string address = null)
			{
				using (Connexion connexion = new Connexion(database, address))
				{
					MySqlCommand command = connexion.MySqlCommande;
					command.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
					command.CommandText = $"select * from province_s where idprovince = @id";

					command.Connection.Open();
					MySqlDataReader reader = command.ExecuteReader();
					Comptabilite.Province o = null;
					if (reader.Read())
						o = new Comptabilite.Province(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetString(4));

					command.Connection.Close();
					command.Parameters.Clear();

					return o;
				}
			}
		}
	}
}
