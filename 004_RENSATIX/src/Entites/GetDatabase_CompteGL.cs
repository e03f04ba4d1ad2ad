/*
 * Loads general-ledger accounts from the accounting database's comptes_gl table and turns each row
 * into a RENSATIX.Comptabilite.CompteGL, or answers yes/no questions about one account. Every
 * method builds its own Connexion with isCompta true and sets text and parameters on its
 * MySqlCommande. It then opens the connection, reads with a MySqlDataReader and closes the
 * connection itself. Most list methods share one positional mapping: columns 0 to 8 feed the
 * constructor, and columns 9 to 17 are assigned afterwards. The search methods build their SQL by
 * appending fixed clauses in order: the where part first, then the and filters, and order by last.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using RENSATIX.Comptabilite;

namespace RENSATIX.Entites;

public partial class GetDatabase
{
	public partial class CompteGL
	{
		/// <summary>
		/// Returns every row of comptes_gl, each mapped to a CompteGL by column position. There is
		/// no order by, so rows come in whatever order the server gives; an empty table yields an
		/// empty list.
		/// </summary>
		public List<RENSATIX.Comptabilite.CompteGL> GetLstCompteGL()
		{
			using Connexion connexion = new Connexion(isCompta: true);
			MySqlCommand mySqlCommande = connexion.MySqlCommande;
			mySqlCommande.CommandText = "select * from comptes_gl;";
			// The connection is opened only after the command text is set, and it is closed by
			// hand near the end. The using declaration disposes the Connexion when the method
			// exits.
			mySqlCommande.Connection!.Open();
			MySqlDataReader mySqlDataReader = mySqlCommande.ExecuteReader();
			List<RENSATIX.Comptabilite.CompteGL> list = new List<RENSATIX.Comptabilite.CompteGL>();
			// Each Read advances one row. The indexes below assume select * returns the comptes_gl
			// columns in table order, so adding or reordering a column shifts every index.
			while (mySqlDataReader.Read())
			{
				// Columns 7 and 8 may be NULL, so each is tested before GetInt32, which throws on
				// DBNull; a NULL leaves the nullable int null for the constructor.
				int? idInstitutionFinanciere = null;
				if (!mySqlDataReader.IsDBNull(7))
				{
					idInstitutionFinanciere = mySqlDataReader.GetInt32(7);
				}
				int? idCentraleDeTraitement = null;
				if (!mySqlDataReader.IsDBNull(8))
				{
					idCentraleDeTraitement = mySqlDataReader.GetInt32(8);
				}
				// Columns 0 to 6 are read without a null check, so a NULL in any of them throws
				// here. Column 3 is a small integer cast to the Categorie enum. Columns 4 and 6
				// hold flags turned into bool by Convert.ToBoolean, where 0 gives false and any
				// nonzero value, such as 1, gives true.
				RENSATIX.Comptabilite.CompteGL compteGL = new RENSATIX.Comptabilite.CompteGL(mySqlDataReader.GetInt32(0), mySqlDataReader.GetString(1), mySqlDataReader.GetString(2), (RENSATIX.Comptabilite.CompteGL.Categorie)mySqlDataReader.GetInt16(3), Convert.ToBoolean(mySqlDataReader.GetInt16(4)), mySqlDataReader.GetInt32(5), Convert.ToBoolean(mySqlDataReader.GetInt16(6)), idInstitutionFinanciere, idCentraleDeTraitement);
				// Column 9 is also read with no null check, as a 0/1 flag.
				compteGL.DefautDepotDirect = Convert.ToBoolean(mySqlDataReader.GetInt16(9));
				// Columns 10 and 11 are assigned to IdInstitutionFinanciere and
				// IdCentraleDeTraitement after the constructor received columns 7 and 8. When they
				// are non-null, these are the values the object ends with.
				if (!mySqlDataReader.IsDBNull(10))
				{
					compteGL.IdInstitutionFinanciere = mySqlDataReader.GetInt32(10);
				}
				if (!mySqlDataReader.IsDBNull(11))
				{
					compteGL.IdCentraleDeTraitement = mySqlDataReader.GetInt32(11);
				}
				// Columns 12 to 17 are optional; each is assigned only when not NULL, so a NULL
				// leaves that property as the constructor set it.
				if (!mySqlDataReader.IsDBNull(12))
				{
					compteGL.NumeroOrganismeEmetteur = mySqlDataReader.GetString(12);
				}
				if (!mySqlDataReader.IsDBNull(13))
				{
					compteGL.NumeroSuccursale = mySqlDataReader.GetString(13);
				}
				if (!mySqlDataReader.IsDBNull(14))
				{
					compteGL.NumeroCompte = mySqlDataReader.GetString(14);
				}
				if (!mySqlDataReader.IsDBNull(15))
				{
					compteGL.UrlTraitementEnLigne = mySqlDataReader.GetString(15);
				}
				if (!mySqlDataReader.IsDBNull(16))
				{
					compteGL.UsernameDepotDirect = mySqlDataReader.GetString(16);
				}
				if (!mySqlDataReader.IsDBNull(17))
				{
					compteGL.NumeroFichierDDFournisseur = mySqlDataReader.GetInt32(17);
				}
				list.Add(compteGL);
			}
			// Parameters.Clear empties the command's collection after the connection is closed;
			// this method adds none itself.
			connexion.MySqlCommande.Connection.Close();
			connexion.MySqlCommande.Parameters.Clear();
			return list;
		}

		/// <summary>
		/// Same mapping as GetLstCompteGL, limited to rows with compte_bancaire = 1. With
		/// seulementActif true the text is "select * from comptes_gl where compte_bancaire = 1 and
		/// actif = 1;", and with false it ends after compte_bancaire = 1.
		/// </summary>
		public List<RENSATIX.Comptabilite.CompteGL> GetLstCompteBancaire(bool seulementActif)
		{
			using Connexion connexion = new Connexion(isCompta: true);
			MySqlCommand mySqlCommande = connexion.MySqlCommande;
			// Only one of two fixed strings is interpolated, chosen by the bool, so no caller text
			// reaches the SQL.
			mySqlCommande.CommandText = $"select * from comptes_gl where compte_bancaire = 1{(seulementActif ? " and actif = 1" : string.Empty)};";
			mySqlCommande.Connection!.Open();
			MySqlDataReader mySqlDataReader = mySqlCommande.ExecuteReader();
			List<RENSATIX.Comptabilite.CompteGL> list = new List<RENSATIX.Comptabilite.CompteGL>();
			while (mySqlDataReader.Read())
			{
				int? idInstitutionFinanciere = null;
				if (!mySqlDataReader.IsDBNull(7))
				{
					idInstitutionFinanciere = mySqlDataReader.GetInt32(7);
				}
				int? idCentraleDeTraitement = null;
				if (!mySqlDataReader.IsDBNull(8))
				{
					idCentraleDeTraitement = mySqlDataReader.GetInt32(8);
				}
				// Same positional mapping as in GetLstCompteGL; the indexes must stay in step
				// across all these readers.
				RENSATIX.Comptabilite.CompteGL compteGL = new RENSATIX.Comptabilite.CompteGL(mySqlDataReader.GetInt32(0), mySqlDataReader.GetString(1), mySqlDataReader.GetString(2), (RENSATIX.Comptabilite.CompteGL.Categorie)mySqlDataReader.GetInt16(3), Convert.ToBoolean(mySqlDataReader.GetInt16(4)), mySqlDataReader.GetInt32(5), Convert.ToBoolean(mySqlDataReader.GetInt16(6)), idInstitutionFinanciere, idCentraleDeTraitement);
				compteGL.DefautDepotDirect = Convert.ToBoolean(mySqlDataReader.GetInt16(9));
				if (!mySqlDataReader.IsDBNull(10))
				{
					compteGL.IdInstitutionFinanciere = mySqlDataReader.GetInt32(10);
				}
				if (!mySqlDataReader.IsDBNull(11))
				{
					compteGL.IdCentraleDeTraitement = mySqlDataReader.GetInt32(11);
				}
				if (!mySqlDataReader.IsDBNull(12))
				{
					compteGL.NumeroOrganismeEmetteur = mySqlDataReader.GetString(12);
				}
				if (!mySqlDataReader.IsDBNull(13))
				{
					compteGL.NumeroSuccursale = mySqlDataReader.GetString(13);
				}
				if (!mySqlDataReader.IsDBNull(14))
				{
					compteGL.NumeroCompte = mySqlDataReader.GetString(14);
				}
				if (!mySqlDataReader.IsDBNull(15))
				{
					compteGL.UrlTraitementEnLigne = mySqlDataReader.GetString(15);
				}
				if (!mySqlDataReader.IsDBNull(16))
				{
					compteGL.UsernameDepotDirect = mySqlDataReader.GetString(16);
				}
				if (!mySqlDataReader.IsDBNull(17))
				{
					compteGL.NumeroFichierDDFournisseur = mySqlDataReader.GetInt32(17);
				}
				list.Add(compteGL);
			}
			connexion.MySqlCommande.Connection.Close();
			connexion.MySqlCommande.Parameters.Clear();
			return list;
		}

		/// <summary>
		/// Search list of lighter CompteGL objects carrying the currency ISO code, sorted by
		/// numero. A null or blank numero or description, or an idCategorie below 0, turns that
		/// filter off. With affInactif true and no other argument, every account that has a
		/// matching devise row is returned.
		/// </summary>
		public List<RENSATIX.Comptabilite.CompteGL> GetLstCompteGLPourRecherche(bool affInactif, string numero = null, string description = null, int idCategorie = -1)
		{
			using Connexion connexion = new Connexion(isCompta: true);
			MySqlCommand mySqlCommande = connexion.MySqlCommande;
			if (!string.IsNullOrWhiteSpace(numero))
			{
				// The trailing % makes a prefix match: numero "10" becomes "10%", which matches
				// 10, 100 or 1050 but not 210.
				mySqlCommande.Parameters.Add("@num", MySqlDbType.String).Value = $"{numero}%";
			}
			// Parameters are added before the text is built, under the same conditions as the
			// matching clauses below, so each placeholder that appears in the text has a value.
			if (idCategorie > -1)
			{
				mySqlCommande.Parameters.Add("@idCat", MySqlDbType.Int16).Value = idCategorie;
			}
			// where 1 = 1 is always true and lets each optional filter be appended as "and ...",
			// whichever of them are present. The trailing space on each fragment keeps the
			// appended clauses apart.
			mySqlCommande.CommandText = "select c.idcomptes_gl, c.numero, c.description, c.categorie, d.iso_code, c.compte_bancaire, c.actif from comptes_gl as c join devise as d on d.iddevise = c.iddevise where 1 = 1 ";
			if (!affInactif)
			{
				mySqlCommande.CommandText += "and actif = 1 ";
			}
			if (!string.IsNullOrWhiteSpace(numero))
			{
				mySqlCommande.CommandText += "and numero like @num ";
			}
			if (idCategorie > -1)
			{
				mySqlCommande.CommandText += "and categorie = @idCat ";
			}
			if (!string.IsNullOrWhiteSpace(description))
			{
				// The description is split on spaces, empty pieces dropped, and each word becomes
				// its own parameter joined with and. "frais  banque" gives @desc0 = "%frais%" and
				// @desc1 = "%banque%", so only descriptions containing both words, in any order,
				// match.
				string[] array = description.Split(new string[1] { " " }, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < array.Length; i++)
				{
					mySqlCommande.Parameters.Add($"@desc{i}", MySqlDbType.String).Value = $"%{array[i]}%";
					mySqlCommande.CommandText = mySqlCommande.CommandText + $"and description like @desc{i} ";
				}
			}
			// order by is appended last, after every where clause.
			mySqlCommande.CommandText += "order by numero;";
			mySqlCommande.Connection!.Open();
			MySqlDataReader mySqlDataReader = mySqlCommande.ExecuteReader();
			List<RENSATIX.Comptabilite.CompteGL> list = new List<RENSATIX.Comptabilite.CompteGL>();
			while (mySqlDataReader.Read())
			{
				// This select returns seven columns, so the mapping differs. Column 4 is the
				// devise iso_code string and column 5 the compte_bancaire flag, both passed to a
				// six-argument constructor; column 6, actif, is set afterwards.
				RENSATIX.Comptabilite.CompteGL compteGL = new RENSATIX.Comptabilite.CompteGL(mySqlDataReader.GetInt32(0), mySqlDataReader.GetString(1), mySqlDataReader.GetString(2), (RENSATIX.Comptabilite.CompteGL.Categorie)mySqlDataReader.GetInt16(3), mySqlDataReader.GetString(4), Convert.ToBoolean(mySqlDataReader.GetInt16(5)));
				compteGL.Actif = Convert.ToBoolean(mySqlDataReader.GetInt16(6));
				list.Add(compteGL);
			}
			connexion.MySqlCommande.Connection.Close();
			return list;
		}

		/// <summary>
		/// Lists accounts in the default currency, and also in idDeviseEtrangere when it is
		/// positive. It takes the same numero, categorie and description filters as
		/// GetLstCompteGLPourRecherche, and rows are mapped like GetLstCompteGL. numero and
		/// description have no defaults here, but null or blank still disables them.
		/// </summary>
		public List<RENSATIX.Comptabilite.CompteGL> GetLstCompteGLPourEcriture(bool affInactif, string numero, string description, int idCategorie, int idDeviseDefault, int idDeviseEtrangere)
		{
			using Connexion connexion = new Connexion(isCompta: true);
			MySqlCommand mySqlCommande = connexion.MySqlCommande;
			// @idDevDefault is always bound because every form of the where clause uses it;
			// @idDevEtrangere is bound only when the or branch below is written.
			mySqlCommande.Parameters.Add("@idDevDefault", MySqlDbType.Int32).Value = idDeviseDefault;
			if (idDeviseEtrangere > 0)
			{
				mySqlCommande.Parameters.Add("@idDevEtrangere", MySqlDbType.Int32).Value = idDeviseEtrangere;
			}
			if (!string.IsNullOrWhiteSpace(numero))
			{
				mySqlCommande.Parameters.Add("@num", MySqlDbType.String).Value = $"{numero}%";
			}
			if (idCategorie > -1)
			{
				mySqlCommande.Parameters.Add("@idCat", MySqlDbType.Int16).Value = idCategorie;
			}
			mySqlCommande.CommandText = "select * from comptes_gl ";
			if (idDeviseEtrangere > 0)
			{
				// The parentheses keep the or inside one condition, so the and filters appended
				// later apply to both currencies. Without them, "and actif = 1" would bind only to
				// the second currency test. Example: idDeviseDefault 1 and idDeviseEtrangere 3
				// give accounts in 1 or 3, while idDeviseEtrangere 0 gives accounts in 1 only.
				mySqlCommande.CommandText += "where (iddevise = @idDevDefault or iddevise = @idDevEtrangere) ";
			}
			else
			{
				mySqlCommande.CommandText += "where iddevise = @idDevDefault ";
			}
			if (!affInactif)
			{
				mySqlCommande.CommandText += "and actif = 1 ";
			}
			if (!string.IsNullOrWhiteSpace(numero))
			{
				mySqlCommande.CommandText += "and numero like @num ";
			}
			if (idCategorie > -1)
			{
				mySqlCommande.CommandText += "and categorie = @idCat ";
			}
			if (!string.IsNullOrWhiteSpace(description))
			{
				string[] array = description.Split(new string[1] { " " }, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < array.Length; i++)
				{
					mySqlCommande.Parameters.Add($"@desc{i}", MySqlDbType.String).Value = $"%{array[i]}%";
					mySqlCommande.CommandText = mySqlCommande.CommandText + $"and description like @desc{i} ";
				}
			}
			mySqlCommande.CommandText += "order by numero;";
			mySqlCommande.Connection!.Open();
			MySqlDataReader mySqlDataReader = mySqlCommande.ExecuteReader();
			List<RENSATIX.Comptabilite.CompteGL> list = new List<RENSATIX.Comptabilite.CompteGL>();
			while (mySqlDataReader.Read())
			{
				int? idInstitutionFinanciere = null;
				if (!mySqlDataReader.IsDBNull(7))
				{
					idInstitutionFinanciere = mySqlDataReader.GetInt32(7);
				}
				int? idCentraleDeTraitement = null;
				if (!mySqlDataReader.IsDBNull(8))
				{
					idCentraleDeTraitement = mySqlDataReader.GetInt32(8);
				}
				RENSATIX.Comptabilite.CompteGL compteGL = new RENSATIX.Comptabilite.CompteGL(mySqlDataReader.GetInt32(0), mySqlDataReader.GetString(1), mySqlDataReader.GetString(2), (RENSATIX.Comptabilite.CompteGL.Categorie)mySqlDataReader.GetInt16(3), Convert.ToBoolean(mySqlDataReader.GetInt16(4)), mySqlDataReader.GetInt32(5), Convert.ToBoolean(mySqlDataReader.GetInt16(6)), idInstitutionFinanciere, idCentraleDeTraitement);
				compteGL.DefautDepotDirect = Convert.ToBoolean(mySqlDataReader.GetInt16(9));
				if (!mySqlDataReader.IsDBNull(10))
				{
					compteGL.IdInstitutionFinanciere = mySqlDataReader.GetInt32(10);
				}
				if (!mySqlDataReader.IsDBNull(11))
				{
					compteGL.IdCentraleDeTraitement = mySqlDataReader.GetInt32(11);
				}
				if (!mySqlDataReader.IsDBNull(12))
				{
					compteGL.NumeroOrganismeEmetteur = mySqlDataReader.GetString(12);
				}
				if (!mySqlDataReader.IsDBNull(13))
				{
					compteGL.NumeroSuccursale = mySqlDataReader.GetString(13);
				}
				if (!mySqlDataReader.IsDBNull(14))
				{
					compteGL.NumeroCompte = mySqlDataReader.GetString(14);
				}
				if (!mySqlDataReader.IsDBNull(15))
				{
					compteGL.UrlTraitementEnLigne = mySqlDataReader.GetString(15);
				}
				if (!mySqlDataReader.IsDBNull(16))
				{
					compteGL.UsernameDepotDirect = mySqlDataReader.GetString(16);
				}
				if (!mySqlDataReader.IsDBNull(17))
				{
					compteGL.NumeroFichierDDFournisseur = mySqlDataReader.GetInt32(17);
				}
				list.Add(compteGL);
			}
			connexion.MySqlCommande.Connection.Close();
			return list;
		}

		public List<RENSATIX.Comptabilite.CompteGL> GetLstCompteGLPourSoldeOuverture()
		{
			using Connexion connexion = new Connexion(isCompta: true);
			MySqlCommand mySqlCommande = connexion.MySqlCommande;
			mySqlCommande.Parameters.Add("@actif", MySqlDbType.Int16).Value = 0;
			mySqlCommande.Parameters.Add("@passif", MySqlDbType.Int16).Value = 1;
			mySqlCommande.Parameters.Add("@capital", MySqlDbType.Int16).Value = 2;
			mySqlCommande.CommandText = "select * from comptes_gl where categorie = @actif or categorie = @passif or categorie = @capital order by numero;";
			mySqlCommande.Connection!.Open();
			MySqlDataReader mySqlDataReader = mySqlCommande.ExecuteReader();
			List<RENSATIX.Comptabilite.CompteGL> list = new List<RENSATIX.Comptabilite.CompteGL>();
			while (mySqlDataReader.Read())
			{
				int? idInstitutionFinanciere = null;
				if (!mySqlDataReader.IsDBNull(7))
				{
					idInstitutionFinanciere = mySqlDataReader.GetInt32(7);
				}
				int? idCentraleDeTraitement = null;
				if (!mySqlDataReader.IsDBNull(8))
				{
					idCentraleDeTraitement = mySqlDataReader.GetInt32(8);
				}
				RENSATIX.Comptabilite.CompteGL compteGL = new RENSATIX.Comptabilite.CompteGL(mySqlDataReader.GetInt32(0), mySqlDataReader.GetString(1), mySqlDataReader.GetString(2), (RENSATIX.Comptabilite.CompteGL.Categorie)mySqlDataReader.GetInt16(3), Convert.ToBoolean(mySqlDataReader.GetInt16(4)), mySqlDataReader.GetInt32(5), Convert.ToBoolean(mySqlDataReader.GetInt16(6)), idInstitutionFinanciere, idCentraleDeTraitement);
				compteGL.DefautDepotDirect = Convert.ToBoolean(mySqlDataReader.GetInt16(9));
				if (!mySqlDataReader.IsDBNull(10))
				{
					compteGL.IdInstitutionFinanciere = mySqlDataReader.GetInt32(10);
				}
				if (!mySqlDataReader.IsDBNull(11))
				{
					compteGL.IdCentraleDeTraitement = mySqlDataReader.GetInt32(11);
				}
				if (!mySqlDataReader.IsDBNull(12))
				{
					compteGL.NumeroOrganismeEmetteur = mySqlDataReader.GetString(12);
				}
				if (!mySqlDataReader.IsDBNull(13))
				{
					compteGL.NumeroSuccursale = mySqlDataReader.GetString(13);
				}
				if (!mySqlDataReader.IsDBNull(14))
				{
					compteGL.NumeroCompte = mySqlDataReader.GetString(14);
				}
				if (!mySqlDataReader.IsDBNull(15))
				{
					compteGL.UrlTraitementEnLigne = mySqlDataReader.GetString(15);
				}
				if (!mySqlDataReader.IsDBNull(16))
				{
					compteGL.UsernameDepotDirect = mySqlDataReader.GetString(16);
				}
				if (!mySqlDataReader.IsDBNull(17))
				{
					compteGL.NumeroFichierDDFournisseur = mySqlDataReader.GetInt32(17);
				}
				list.Add(compteGL);
			}
			connexion.MySqlCommande.Connection.Close();
			connexion.MySqlCommande.Parameters.Clear();
			return list;
		}

		/// <summary>
		/// Applies the same category filter, limited to accounts that have entry lines in periods
		/// of exercise idExercice. Debit and credit totals are computed in SQL for each account.
		/// </summary>
		public List<RENSATIX.Comptabilite.CompteGL> GetLstCompteGLPourSoldeOuverturePourBV(int idExercice)
		{
			using Connexion connexion = new Connexion(isCompta: true);
			MySqlCommand mySqlCommande = connexion.MySqlCommande;
			mySqlCommande.Parameters.Add("@idExerc", MySqlDbType.Int32).Value = idExercice;
			mySqlCommande.Parameters.Add("@actif", MySqlDbType.Int16).Value = 0;
			mySqlCommande.Parameters.Add("@passif", MySqlDbType.Int16).Value = 1;
			mySqlCommande.Parameters.Add("@capital", MySqlDbType.Int16).Value = 2;
			// Lines with debit_credit 0 add to Debit and lines with 1 add to Credit; ifnull turns
			// a NULL sum into 0. The exercise test sits in the join condition, so the or chain in
			// the where clause does not bypass it. Inner joins drop accounts with no lines in that
			// exercise, and having Debit + Credit <> 0 also drops accounts whose amounts total
			// zero. Lines of 500 debit and 200 credit give Debit 500 and Credit 200, so the
			// account is kept.
			mySqlCommande.CommandText = "select c.*, ifnull(sum(if (dtl.debit_credit = 0, dtl.montant, 0)),0) Debit, ifnull(sum(if (dtl.debit_credit = 1, dtl.montant, 0)),0) Credit from comptes_gl as c join ecriture_comptable_detail as dtl on dtl.idcompte = c.idcomptes_gl join ecriture_comptable as e on e.idecriture_comptable = dtl.idecriture join exercice_periode as p on p.idexercice_periode = e.idperiode and p.idexercice = @idExerc  where c.categorie = @actif or c.categorie = @passif or c.categorie = @capital group by dtl.idcompte having Debit + Credit <> 0 order by numero;";
			mySqlCommande.Connection!.Open();
			MySqlDataReader mySqlDataReader = mySqlCommande.ExecuteReader();
			List<RENSATIX.Comptabilite.CompteGL> list = new List<RENSATIX.Comptabilite.CompteGL>();
			// Debit and Credit follow c.* at positions 18 and 19 and are never read; only the
			// comptes_gl columns are mapped.
			while (mySqlDataReader.Read())
			{
				int? idInstitutionFinanciere = null;
				if (!mySqlDataReader.IsDBNull(7))
				{
					idInstitutionFinanciere = mySqlDataReader.GetInt32(7);
				}
				int? idCentraleDeTraitement = null;
				if (!mySqlDataReader.IsDBNull(8))
				{
					idCentraleDeTraitement = mySqlDataReader.GetInt32(8);
				}
				RENSATIX.Comptabilite.CompteGL compteGL = new RENSATIX.Comptabilite.CompteGL(mySqlDataReader.GetInt32(0), mySqlDataReader.GetString(1), mySqlDataReader.GetString(2), (RENSATIX.Comptabilite.CompteGL.Categorie)mySqlDataReader.GetInt16(3), Convert.ToBoolean(mySqlDataReader.GetInt16(4)), mySqlDataReader.GetInt32(5), Convert.ToBoolean(mySqlDataReader.GetInt16(6)), idInstitutionFinanciere, idCentraleDeTraitement);
				compteGL.DefautDepotDirect = Convert.ToBoolean(mySqlDataReader.GetInt16(9));
				if (!mySqlDataReader.IsDBNull(10))
				{
					compteGL.IdInstitutionFinanciere = mySqlDataReader.GetInt32(10);
				}
				if (!mySqlDataReader.IsDBNull(11))
				{
					compteGL.IdCentraleDeTraitement = mySqlDataReader.GetInt32(11);
				}
				if (!mySqlDataReader.IsDBNull(12))
				{
					compteGL.NumeroOrganismeEmetteur = mySqlDataReader.GetString(12);
				}
				if (!mySqlDataReader.IsDBNull(13))
				{
					compteGL.NumeroSuccursale = mySqlDataReader.GetString(13);
				}
				if (!mySqlDataReader.IsDBNull(14))
				{
					compteGL.NumeroCompte = mySqlDataReader.GetString(14);
				}
				if (!mySqlDataReader.IsDBNull(15))
				{
					compteGL.UrlTraitementEnLigne = mySqlDataReader.GetString(15);
				}
				if (!mySqlDataReader.IsDBNull(16))
				{
					compteGL.UsernameDepotDirect = mySqlDataReader.GetString(16);
				}
				if (!mySqlDataReader.IsDBNull(17))
				{
					compteGL.NumeroFichierDDFournisseur = mySqlDataReader.GetInt32(17);
				}
				list.Add(compteGL);
			}
			connexion.MySqlCommande.Connection.Close();
			connexion.MySqlCommande.Parameters.Clear();
			return list;
		}

		/// <summary>
		/// Full chart of accounts sorted by numero, each account also carrying its currency ISO
		/// code. The inner join leaves out any account whose iddevise has no devise row.
		/// </summary>
		public List<RENSATIX.Comptabilite.CompteGL> GetCharteDesComptes()
		{
			using Connexion connexion = new Connexion(isCompta: true);
			MySqlCommand mySqlCommande = connexion.MySqlCommande;
			mySqlCommande.CommandText = "select c.*, d.iso_code from comptes_gl as c join devise as d on d.iddevise = c.iddevise order by c.numero;";
			mySqlCommande.Connection!.Open();
			MySqlDataReader mySqlDataReader = mySqlCommande.ExecuteReader();
			List<RENSATIX.Comptabilite.CompteGL> list = new List<RENSATIX.Comptabilite.CompteGL>();
			while (mySqlDataReader.Read())
			{
				int? idInstitutionFinanciere = null;
				if (!mySqlDataReader.IsDBNull(7))
				{
					idInstitutionFinanciere = mySqlDataReader.GetInt32(7);
				}
				int? idCentraleDeTraitement = null;
				if (!mySqlDataReader.IsDBNull(8))
				{
					idCentraleDeTraitement = mySqlDataReader.GetInt32(8);
				}
				RENSATIX.Comptabilite.CompteGL compteGL = new RENSATIX.Comptabilite.CompteGL(mySqlDataReader.GetInt32(0), mySqlDataReader.GetString(1), mySqlDataReader.GetString(2), (RENSATIX.Comptabilite.CompteGL.Categorie)mySqlDataReader.GetInt16(3), Convert.ToBoolean(mySqlDataReader.GetInt16(4)), mySqlDataReader.GetInt32(5), Convert.ToBoolean(mySqlDataReader.GetInt16(6)), idInstitutionFinanciere, idCentraleDeTraitement);
				compteGL.DefautDepotDirect = Convert.ToBoolean(mySqlDataReader.GetInt16(9));
				if (!mySqlDataReader.IsDBNull(10))
				{
					compteGL.IdInstitutionFinanciere = mySqlDataReader.GetInt32(10);
				}
				if (!mySqlDataReader.IsDBNull(11))
				{
					compteGL.IdCentraleDeTraitement = mySqlDataReader.GetInt32(11);
				}
				if (!mySqlDataReader.IsDBNull(12))
				{
					compteGL.NumeroOrganismeEmetteur = mySqlDataReader.GetString(12);
				}
				if (!mySqlDataReader.IsDBNull(13))
				{
					compteGL.NumeroSuccursale = mySqlDataReader.GetString(13);
				}
				if (!mySqlDataReader.IsDBNull(14))
				{
					compteGL.NumeroCompte = mySqlDataReader.GetString(14);
				}
				if (!mySqlDataReader.IsDBNull(15))
				{
					compteGL.UrlTraitementEnLigne = mySqlDataReader.GetString(15);
				}
				if (!mySqlDataReader.IsDBNull(16))
				{
					compteGL.UsernameDepotDirect = mySqlDataReader.GetString(16);
				}
				if (!mySqlDataReader.IsDBNull(17))
				{
					compteGL.NumeroFichierDDFournisseur = mySqlDataReader.GetInt32(17);
				}
				// iso_code follows c.*, so it sits at position 18, right after the last comptes_gl
				// column read (17). A column added to comptes_gl would shift it.
				compteGL.Devise = mySqlDataReader.GetString(18);
				list.Add(compteGL);
			}
			connexion.MySqlCommande.Connection.Close();
			connexion.MySqlCommande.Parameters.Clear();
			return list;
		}

		/// <summary>
		/// Returns true when at least one account has exactly this numero. No like or wildcard is
		/// used, so "10" does not match "100". Only HasRows is checked and no row is read.
		/// </summary>
		public bool ExistParNumero(string num)
		{
			using Connexion connexion = new Connexion(isCompta: true);
			MySqlCommand mySqlCommande = connexion.MySqlCommande;
			mySqlCommande.Parameters.Add("@num", MySqlDbType.String).Value = num;
			mySqlCommande.CommandText = "select idcomptes_gl from comptes_gl where numero = @num;";
			mySqlCommande.Connection!.Open();
			bool hasRows = mySqlCommande.ExecuteReader().HasRows;
			mySqlCommande.Connection!.Close();
			mySqlCommande.Parameters.Clear();
			return hasRows;
		}

		/// <summary>
		/// Returns the compte_bancaire flag of the account with this id as a bool. An id with no
		/// row gives false, the same answer as for a non-bank account.
		/// </summary>
		public bool EstCompteBancaire(int idCompteGL)
		{
			using Connexion connexion = new Connexion(isCompta: true);
			MySqlCommand mySqlCommande = connexion.MySqlCommande;
			mySqlCommande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = idCompteGL;
			mySqlCommande.CommandText = "select compte_bancaire from comptes_gl where idcomptes_gl = @idCompte;";
			mySqlCommande.Connection!.Open();
			MySqlDataReader mySqlDataReader = mySqlCommande.ExecuteReader();
			bool result = false;
			if (mySqlDataReader.Read())
			{
				result = Convert.ToBoolean(mySqlDataReader.GetInt16(0));
			}
			connexion.MySqlCommande.Connection!.Close();
			connexion.MySqlCommande.Parameters.Clear();
			return result;
		}
	}
}
