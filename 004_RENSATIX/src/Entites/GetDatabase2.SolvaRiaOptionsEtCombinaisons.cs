/*
 * Reads a merchant product's options, sub-options, option combinations, combination
 * characteristics and images from a MySQL database. Most queries come in a merchant-table form and
 * an approved-table form that both map onto the same entity types. Every Dapper-based method takes
 * an IDbConnection, opens it if it is closed and leaves it open, so several calls can share one
 * connection and the caller is responsible for closing it. Single-row lookups return the first
 * match or null, and list lookups return an empty list when nothing matches. The image reader
 * instead works on a command the caller supplies, adding its parameter and then clearing it so the
 * same command can be reused.
 */
using System.Collections.Generic;
using System.Data;
using Dapper;

namespace RENSATIX.Entites
{
	public partial class GetDatabase2
	{
		public partial class SolvaRia
		{
			/// <summary>
			/// Looks up one approved option by its own id and maps the approved id column onto
			/// IdMarchandOption, so the merchant Option type carries it. An id with no row yields
			/// null rather than an exception.
			/// </summary>
			public Solvaria_Regroupement.ProduitMarchand.Option GetOptionParOptionApprouve(System.Data.IDbConnection db, int idoption)
			{
				// Only a Closed connection is opened here, and nothing closes it afterwards, so a
				// connection that arrives open stays open across this call.
				if (db.State == System.Data.ConnectionState.Closed)
					db.Open();

				Dapper.DynamicParameters param = new Dapper.DynamicParameters();
				// Dapper binds by name, so the @idoption name here must match the placeholder in
				// the SQL below; renaming only one of them leaves the query with an unbound
				// parameter.
				param.Add("@idoption", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idoption);

				string sql = "select idapprouve_option IdMarchandOption, idproduit_marchand IdProduitMarchand, ordre Ordre, nom_fr NomFr,nom_an NomAn, idshopify_option ShopifyIDOption from produit_approuve_option where idapprouve_option = @idoption;";
				// The cast relies on Dapper's default buffered Query, which materialises results
				// into a List<T>; with buffered: false the result would be a lazy sequence and
				// this cast would throw.
				var Lst = (List<Solvaria_Regroupement.ProduitMarchand.Option>)db.Query<Solvaria_Regroupement.ProduitMarchand.Option>(sql, param: param, commandType: CommandType.Text);
				// If several rows matched, only the first is kept; an empty result becomes null,
				// which callers have to check.
				return Lst.Count > 0 ? Lst[0] : null;
			}

			/// <summary>
			/// Lists the sub-options of one merchant option, including the link to the RENSATIX
			/// sub-option id. No ORDER BY is applied, so callers that need the Ordre sequence must
			/// sort the list themselves.
			/// </summary>
			public List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> GetSousOptionsParOptionMarchand(System.Data.IDbConnection db, int idOption)
			{
				if (db.State == System.Data.ConnectionState.Closed)
					db.Open();

				Dapper.DynamicParameters param = new Dapper.DynamicParameters();
				param.Add("@idOpt", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idOption);

				string sql = "select idmarchand_sous_option IdMarchandSousOption, idmarchand_option IdMarchandOption, ordre Ordre, nom_fr NomFr, nom_an NomAn, idsous_option_rensatix IdSousOptionRensatix from produit_marchand_sous_option where idmarchand_option = @idOpt;";
				var Lst = (List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>)db.Query<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>(sql, param: param, commandType: CommandType.Text);
				return Lst;
			}

			/// <summary>
			/// Approved counterpart of the merchant sub-option list: it uses the same filter on the
			/// parent option id, applies no ordering, and returns an empty list when the option has
			/// no sub-options.
			/// </summary>
			public List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption> GetSousOptionsParOptionApprouve(System.Data.IDbConnection db, int idOption)
			{
				if (db.State == System.Data.ConnectionState.Closed)
					db.Open();

				Dapper.DynamicParameters param = new Dapper.DynamicParameters();
				param.Add("@idOpt", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idOption);

				// Approved columns are aliased to the merchant property names so one SousOption
				// type serves both tables; IdSousOptionRensatix is not selected here and keeps
				// its default.
				string sql = "select idapprouve_sous_option IdMarchandSousOption, idapprouve_option IdMarchandOption, ordre Ordre, nom_fr NomFr, nom_an NomAn from produit_approuve_sous_option where idapprouve_option = @idOpt;";
				var Lst = (List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>)db.Query<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>(sql, param: param, commandType: CommandType.Text);
				return Lst;
			}

			/// <summary>
			/// Fetches one approved sub-option by its own id and returns null when it is absent.
			/// Like the approved list query, it leaves IdSousOptionRensatix at its default value.
			/// </summary>
			public Solvaria_Regroupement.ProduitMarchand.Option.SousOption GetSousOptionParIDSousOptionApprouve(System.Data.IDbConnection db, int idSousOption)
			{
				if (db.State == System.Data.ConnectionState.Closed)
					db.Open();

				Dapper.DynamicParameters param = new Dapper.DynamicParameters();
				param.Add("@idSousOpt", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idSousOption);

				string sql = "select idapprouve_sous_option IdMarchandSousOption, idapprouve_option IdMarchandOption, ordre Ordre, nom_fr NomFr, nom_an NomAn from produit_approuve_sous_option where idapprouve_sous_option = @idSousOpt;";
				var Lst = (List<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>)db.Query<Solvaria_Regroupement.ProduitMarchand.Option.SousOption>(sql, param: param, commandType: CommandType.Text);
				return Lst.Count > 0 ? Lst[0] : null;
			}
			/// <summary>
			/// Returns every merchant combination whose master product is the given id, with the
			/// French and English names of its three sub-option slots joined in for display.
			/// </summary>
			public List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> GetCombinaisonsParProduitPourAffichage(System.Data.IDbConnection db, int idproduitmarchand)
			{
				if (db.State == System.Data.ConnectionState.Closed)
					db.Open();

				Dapper.DynamicParameters param = new Dapper.DynamicParameters();
				param.Add("@idproduitmarchand", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idproduitmarchand);

				// Left joins keep a combination even when a slot's id has no matching sub-option
				// row. For example, a combination stored as (15, 22, 0) still appears, and
				// SousOption03Fr and SousOption03An are null unless a sub-option row with id 0
				// exists.
				string sql = "select c.idmarchand_sous_option_01 IdMarchandSousOption01, c.idmarchand_sous_option_02 IdMarchandSousOption02, c.idmarchand_sous_option_03 IdMarchandSousOption03, c.idproduit_maitre IdProduitMaitre, c.code_produit CodeProduit, c.idproduit IdProduit, c.cout Cout, c.prix Prix,c.prix_comparer PrixComparer,c.poid Poid,c.um_poid UniteMesurePoid,c.desactiver Desactiver, opt01.nom_fr SousOption01Fr, opt01.nom_an SousOption01An, opt02.nom_fr SousOption02Fr, opt02.nom_an SousOption02An, opt03.nom_fr SousOption03Fr, opt03.nom_an SousOption03An from produit_marchand_sous_option_combinaison as c left join produit_marchand_sous_option as opt01 on opt01.idmarchand_sous_option = c.idmarchand_sous_option_01 left join produit_marchand_sous_option as opt02 on opt02.idmarchand_sous_option = c.idmarchand_sous_option_02 left join produit_marchand_sous_option as opt03 on opt03.idmarchand_sous_option = c.idmarchand_sous_option_03 where c.idproduit_maitre = @idproduitmarchand;";
				var Lst = (List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>)db.Query<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>(sql, param: param, commandType: CommandType.Text);
				return Lst;
			}
			/// <summary>
			/// Uses the same rows and filter as the display query but without the name joins, so
			/// the SousOption name properties stay at their defaults. The merchant table has no
			/// stock column, so IdProduitMarchandStock is not filled either.
			/// </summary>
			public List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> GetCombinaisonsParProduit(System.Data.IDbConnection db, int idproduitmarchand)
			{
				if (db.State == System.Data.ConnectionState.Closed)
					db.Open();

				Dapper.DynamicParameters param = new Dapper.DynamicParameters();
				param.Add("@idproduitmarchand", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idproduitmarchand);

				string sql = "select c.idmarchand_sous_option_01 IdMarchandSousOption01, c.idmarchand_sous_option_02 IdMarchandSousOption02, c.idmarchand_sous_option_03 IdMarchandSousOption03, c.idproduit_maitre IdProduitMaitre, c.code_produit CodeProduit, c.idproduit IdProduit, c.cout Cout, c.prix Prix,c.prix_comparer PrixComparer,c.poid Poid,c.um_poid UniteMesurePoid,c.desactiver Desactiver from produit_marchand_sous_option_combinaison as c where c.idproduit_maitre = @idproduitmarchand;";
				var Lst = (List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>)db.Query<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>(sql, param: param, commandType: CommandType.Text);
				return Lst;
			}

			/// <summary>
			/// Approved-table display query. Besides the sub-option names, it follows the
			/// combination's stock id to its stock row and then to that row's merchant product.
			/// </summary>
			public List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> GetCombinaisonsApprouveParProduitPourAffichage(System.Data.IDbConnection db, int idproduitmarchand)
			{
				if (db.State == System.Data.ConnectionState.Closed)
					db.Open();

				Dapper.DynamicParameters param = new Dapper.DynamicParameters();
				param.Add("@idproduitmarchand", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idproduitmarchand);

				// MySQL's if() takes the merchant product's code_produit when the two-step left
				// join finds a product, and otherwise falls back to the combination's own
				// code_produit. For example, a combination with no stock row, or a stock row with
				// no matching product, shows its own code. The approved sub-option ids are aliased
				// to the merchant property names so one Combinaison type serves both tables.
				string sql = "select c.idapprouve_sous_option_01 IdMarchandSousOption01, c.idapprouve_sous_option_02 IdMarchandSousOption02, c.idapprouve_sous_option_03 IdMarchandSousOption03, c.idproduit_maitre IdProduitMaitre, if(pm.code_produit is null,c.code_produit,pm.code_produit) CodeProduit, c.idproduit IdProduit,c.idproduit_marchand_stock IdProduitMarchandStock, c.cout Cout, c.prix Prix,c.prix_comparer PrixComparer,c.poid Poid,c.um_poid UniteMesurePoid,c.desactiver Desactiver, opt01.nom_fr SousOption01Fr, opt01.nom_an SousOption01An, opt02.nom_fr SousOption02Fr, opt02.nom_an SousOption02An, opt03.nom_fr SousOption03Fr, opt03.nom_an SousOption03An from produit_approuve_sous_option_combinaison as c left join produit_approuve_sous_option as opt01 on opt01.idapprouve_sous_option = c.idapprouve_sous_option_01 left join produit_approuve_sous_option as opt02 on opt02.idapprouve_sous_option = c.idapprouve_sous_option_02 left join produit_approuve_sous_option as opt03 on opt03.idapprouve_sous_option = c.idapprouve_sous_option_03 left join produit_marchand_stock as pms on pms.idproduit_marchand_stock = c.idproduit_marchand_stock left join produit_marchand as pm on pm.id_produit_marchand = pms.idproduit_marchand where c.idproduit_maitre = @idproduitmarchand;";
				var Lst = (List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>)db.Query<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>(sql, param: param, commandType: CommandType.Text);
				return Lst;
			}
			/// <summary>
			/// Returns the raw approved combinations for a master product, with the stock id but no
			/// joins. CodeProduit is therefore always the combination's own code here, unlike in
			/// the display query.
			/// </summary>
			public List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> GetCombinaisonsParProduitApprouve(System.Data.IDbConnection db, int idproduitmarchand)
			{
				if (db.State == System.Data.ConnectionState.Closed)
					db.Open();

				Dapper.DynamicParameters param = new Dapper.DynamicParameters();
				param.Add("@idproduitmarchand", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idproduitmarchand);

				string sql = "select c.idapprouve_sous_option_01 IdMarchandSousOption01, c.idapprouve_sous_option_02 IdMarchandSousOption02, c.idapprouve_sous_option_03 IdMarchandSousOption03, c.idproduit_maitre IdProduitMaitre, c.code_produit CodeProduit, c.idproduit IdProduit,c.idproduit_marchand_stock IdProduitMarchandStock, c.cout Cout, c.prix Prix,c.prix_comparer PrixComparer,c.poid Poid,c.um_poid UniteMesurePoid,c.desactiver Desactiver from produit_approuve_sous_option_combinaison as c where c.idproduit_maitre = @idproduitmarchand;";
				var Lst = (List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>)db.Query<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>(sql, param: param, commandType: CommandType.Text);
				return Lst;
			}
			/// <summary>
			/// Returns the same columns as the plain approved query, limited to combinations whose
			/// first sub-option id is exactly 0. The 02 and 03 variants below differ only in which
			/// slot is tested.
			/// </summary>
			public List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> GetCombinaisonsApprouveParProduitEtIdSousOption01AZero(System.Data.IDbConnection db, int idproduitmarchand)
			{
				if (db.State == System.Data.ConnectionState.Closed)
					db.Open();

				Dapper.DynamicParameters param = new Dapper.DynamicParameters();
				param.Add("@idproduitmarchand", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idproduitmarchand);

				// The unqualified idapprouve_sous_option_01 resolves to c because the query reads
				// a single table.
				string sql = "select c.idapprouve_sous_option_01 IdMarchandSousOption01, c.idapprouve_sous_option_02 IdMarchandSousOption02, c.idapprouve_sous_option_03 IdMarchandSousOption03, c.idproduit_maitre IdProduitMaitre, c.code_produit CodeProduit, c.idproduit IdProduit,c.idproduit_marchand_stock IdProduitMarchandStock, c.cout Cout, c.prix Prix,c.prix_comparer PrixComparer,c.poid Poid,c.um_poid UniteMesurePoid,c.desactiver Desactiver from produit_approuve_sous_option_combinaison as c  where c.idproduit_maitre = @idproduitmarchand and idapprouve_sous_option_01 = 0;";
				var Lst = (List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>)db.Query<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>(sql, param: param, commandType: CommandType.Text);
				return Lst;
			}
			/// <summary>
			/// The slot filters are independent, so a combination stored as (0, 0, 7) is returned
			/// both by the 01 variant and by this 02 variant; merging their results yields
			/// duplicates unless the caller removes them.
			/// </summary>
			public List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> GetCombinaisonsApprouveParProduitEtIdSousOption02AZero(System.Data.IDbConnection db, int idproduitmarchand)
			{
				if (db.State == System.Data.ConnectionState.Closed)
					db.Open();

				Dapper.DynamicParameters param = new Dapper.DynamicParameters();
				param.Add("@idproduitmarchand", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idproduitmarchand);

				string sql = "select c.idapprouve_sous_option_01 IdMarchandSousOption01, c.idapprouve_sous_option_02 IdMarchandSousOption02, c.idapprouve_sous_option_03 IdMarchandSousOption03, c.idproduit_maitre IdProduitMaitre, c.code_produit CodeProduit, c.idproduit IdProduit,c.idproduit_marchand_stock IdProduitMarchandStock, c.cout Cout, c.prix Prix,c.prix_comparer PrixComparer,c.poid Poid,c.um_poid UniteMesurePoid,c.desactiver Desactiver from produit_approuve_sous_option_combinaison as c  where c.idproduit_maitre = @idproduitmarchand and idapprouve_sous_option_02 = 0;";
				var Lst = (List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>)db.Query<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>(sql, param: param, commandType: CommandType.Text);
				return Lst;
			}
			/// <summary>
			/// Third-slot variant. Like the other two, it returns an empty list when no combination
			/// of the product has 0 in this slot.
			/// </summary>
			public List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> GetCombinaisonsApprouveParProduitEtIdSousOption03AZero(System.Data.IDbConnection db, int idproduitmarchand)
			{
				if (db.State == System.Data.ConnectionState.Closed)
					db.Open();

				Dapper.DynamicParameters param = new Dapper.DynamicParameters();
				param.Add("@idproduitmarchand", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idproduitmarchand);

				string sql = "select c.idapprouve_sous_option_01 IdMarchandSousOption01, c.idapprouve_sous_option_02 IdMarchandSousOption02, c.idapprouve_sous_option_03 IdMarchandSousOption03, c.idproduit_maitre IdProduitMaitre, c.code_produit CodeProduit, c.idproduit IdProduit,c.idproduit_marchand_stock IdProduitMarchandStock, c.cout Cout, c.prix Prix,c.prix_comparer PrixComparer,c.poid Poid,c.um_poid UniteMesurePoid,c.desactiver Desactiver from produit_approuve_sous_option_combinaison as c where c.idproduit_maitre = @idproduitmarchand and idapprouve_sous_option_03 = 0;";
				var Lst = (List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>)db.Query<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>(sql, param: param, commandType: CommandType.Text);
				return Lst;
			}

			/// <summary>
			/// Lists the filter characteristics attached to one merchant combination. The
			/// combination is identified by its three sub-option ids, not by a combination id.
			/// </summary>
			public List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique> GetCaracteristiqueParCombinaisonMarchand(System.Data.IDbConnection db, int idSousOption01, int idSousOption02, int idSousOption03)
			{
				if (db.State == System.Data.ConnectionState.Closed)
					db.Open();

				Dapper.DynamicParameters param = new Dapper.DynamicParameters();
				param.Add("@idOpt01", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idSousOption01);
				param.Add("@idOpt02", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idSousOption02);
				param.Add("@idOpt03", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idSousOption03);

				// All three ids must match exactly. For a combination stored as (12, 40, 0),
				// passing (12, 40, 0) finds its rows, while passing (12, 40, 5) returns an empty
				// list. Rows come back unordered even though Ordre is selected.
				string sql = "select idmarchand_sous_option_01 IdMarchandSousOption01, idmarchand_sous_option_02 IdMarchandSousOption02, idmarchand_sous_option_03 IdMarchandSousOption03, id_caracteristique_filtre IdCaracteristiqueFiltre, nom_fr NomFr, nom_an NomAn,ordre Ordre from produit_marchand_sous_option_combinaison_caracteristique where idmarchand_sous_option_01 = @idOpt01 and idmarchand_sous_option_02 = @idOpt02 and idmarchand_sous_option_03 = @idOpt03;";
				var Lst = (List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique>)db.Query<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique>(sql, param: param, commandType: CommandType.Text);
				return Lst;
			}

			/// <summary>
			/// Approved counterpart with the same exact three-id match. The approved id columns are
			/// aliased to the merchant property names so the same Caracteristique type is filled.
			/// </summary>
			public List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique> GetCaracteristiqueParCombinaisonApprouve(System.Data.IDbConnection db, int idSousOption01, int idSousOption02, int idSousOption03)
			{
				if (db.State == System.Data.ConnectionState.Closed)
					db.Open();

				Dapper.DynamicParameters param = new Dapper.DynamicParameters();
				param.Add("@idOpt01", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idSousOption01);
				param.Add("@idOpt02", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idSousOption02);
				param.Add("@idOpt03", dbType: System.Data.DbType.Int32, direction: System.Data.ParameterDirection.Input, value: idSousOption03);

				string sql = "select idapprouve_sous_option_01 IdMarchandSousOption01, idapprouve_sous_option_02 IdMarchandSousOption02, idapprouve_sous_option_03 IdMarchandSousOption03, id_caracteristique_filtre IdCaracteristiqueFiltre, nom_fr NomFr, nom_an NomAn,ordre Ordre from produit_approuve_sous_option_combinaison_caracteristique where idapprouve_sous_option_01 = @idOpt01 and idapprouve_sous_option_02 = @idOpt02 and idapprouve_sous_option_03 = @idOpt03;";
				var Lst = (List<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique>)db.Query<Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique>(sql, param: param, commandType: CommandType.Text);
				return Lst;
			}
			/// <summary>
			/// Loads a merchant product's images in ordre sequence through a MySqlConnector command
			/// instead of Dapper, with the rows read and decompressed one by one. Nothing here
			/// opens the command's connection, so the caller must provide one that is already open.
			/// </summary>
			public List<Solvaria_Regroupement.ProduitMarchand.Image> GetLstImageProduitMarchand(MySqlConnector.MySqlCommand commande, int idproduitmarchand)
			{
				// The parameter is added to the command's existing collection, so the command has
				// to arrive without an @idproduitmarchand parameter; the Clear at the end restores
				// that state for the next call.
				commande.Parameters.Add("@idproduitmarchand", MySqlConnector.MySqlDbType.Int32).Value = idproduitmarchand;

				commande.CommandText = "select * from produit_marchand_image where idproduit_marchand = @idproduitmarchand order by ordre;";
				// The columns are read by position, so the table's column order must stay: id,
				// product id, image bytes, MIME type, alt text, ordre, RENSATIX image id. Adding
				// or reordering columns in produit_marchand_image shifts every field below.
				var reader = commande.ExecuteReader();

				List<Solvaria_Regroupement.ProduitMarchand.Image> Lst = new List<Solvaria_Regroupement.ProduitMarchand.Image>();

				while (reader.Read())
				{
					// Column 4 (alt text) is the only column checked for NULL, because GetString
					// throws on NULL. Every other column is read directly, so a NULL in any of
					// them raises an exception.
					string altText = null;

					if (!reader.IsDBNull(4))
						altText = reader.GetString(4);

					Solvaria_Regroupement.ProduitMarchand.Image image = new Solvaria_Regroupement.ProduitMarchand.Image()
					{
						IdMarchandImage = reader.GetInt32(0),
						IdProduitMarchand = reader.GetInt32(1),
						ByteImage = (byte[])reader.GetValue(2),
						MimeType = reader.GetString(3),
						AltText = altText,
						Ordre = reader.GetInt32(5),
						IdImageRensatix = reader.GetInt32(6)
					};

					// Decompression is attempted on every image. If it throws, the exception is
					// swallowed and ByteImage keeps the raw bytes read from column 2, so the image
					// is still returned.
					try
					{
						image.ByteImage = Methodes.DeCompressByteArray(image.ByteImage);
					}
					catch { }

					// Images are appended in reader order, so the list keeps the ordre sequence
					// produced by the SQL.
					Lst.Add(image);
				}

				// The reader has to be disposed before the same connection can run another query.
				// The parameters are then cleared so the next call on this command does not add a
				// second @idproduitmarchand.
				reader.Dispose();
				commande.Parameters.Clear();

				return Lst;
			}
		}
	}
}
