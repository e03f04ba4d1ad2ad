/*
 * These methods read and maintain a transaction's groups in transactions_groupe and the
 * design/quote rows in transactions_conception_soumission that hang off a transaction's lines.
 * Each method creates its own Connexion in a using block, takes its MySqlCommande, binds typed
 * parameters, opens the connection, runs its query and closes. The methods share no state except
 * the database. The "Last…" and "Prochain…" lookups return the current maximum, or that maximum
 * plus one, so callers can number new groups, sub-groups and lines. DeleteGroupeInutilise removes
 * groups that have no detail row, then renumbers the survivors' ordre from 1.
 */
using ControlesRensatix;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static RENSATIX.Entites.Projet;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
	{
		public partial class Facturation
		{
			//Transactions_Groupe
			public RENSATIX.Entites.Transaction.Groupe GetGroupeTransactionParNom(int idTransaction, string nomGroupe, string database = null, string address = null)
			{
				// The using block disposes the Connexion even if a read throws. The database and
				// address arguments are passed through unchanged and default to null.
				using (Connexion mdr = new Connexion(database, address, true, 0, null, null))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;
					// Parameters are matched by name, so binding them before CommandText is set
					// works.
					cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransaction;
					cmd.Parameters.Add("@nom", MySqlConnector.MySqlDbType.String).Value = nomGroupe;
					// The lookup is by transaction plus group name. There is no ORDER BY, so if
					// two groups share a name, which one the single Read below returns is not
					// fixed.
					cmd.CommandText =  "select * from transactions_groupe where idtransaction = @idTransac and nom = @nom;";

					cmd.Connection.Open();

					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
					RENSATIX.Entites.Transaction.Groupe groupe = null;

					// Columns are read by position 0 to 3 into the Groupe constructor, so the
					// table's column order must match that constructor, and column 3 must not be
					// NULL for GetString.
					if (reader.Read())
						groupe = new RENSATIX.Entites.Transaction.Groupe(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3));

					cmd.Connection.Close();
					cmd.Parameters.Clear();

					// The result is null when no group matches.
					return groupe;
				}
			}
			/// <summary>
			/// Looks up a single group by idgroupe_transaction. It returns null when none exists,
			/// using the same positional mapping as the name lookup.
			/// </summary>
			public RENSATIX.Entites.Transaction.Groupe GetGroupeTransactionParId(int idGroupeTransac, string database = null, string address = null)
			{
				using (Connexion mdr = new Connexion(database, address, true, 0, null, null))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;
					cmd.Parameters.Add("@idGroupeTransac", MySqlConnector.MySqlDbType.Int32).Value = idGroupeTransac;
					cmd.CommandText = "select * from transactions_groupe where idgroupe_transaction = @idGroupeTransac;";

					cmd.Connection.Open();

					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
					RENSATIX.Entites.Transaction.Groupe groupe = null;

					if (reader.Read())
						groupe = new RENSATIX.Entites.Transaction.Groupe(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3));

					cmd.Connection.Close();
					cmd.Parameters.Clear();

					return groupe;
				}
			}
			//Renvoi la liste des groupes existants pour la transaction
			public List<RENSATIX.Entites.Transaction.Groupe> GetLstGroupeExistantParTransac(int idTransac, string database = null, string address = null)
			{
				// Returns an empty list, not null, when the transaction has no groups.
				using (Connexion mdr = new Connexion(database, address, true, 0, null, null))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

					cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
					// Ordering by ordre makes the list follow the stored display order of the
					// groups.
					cmd.CommandText = "select * from transactions_groupe where idtransaction = @idTransac order by ordre;";
					cmd.Connection.Open();

					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
					List<RENSATIX.Entites.Transaction.Groupe> lstGroupes = new List<RENSATIX.Entites.Transaction.Groupe>();

					while (reader.Read())
					{
						lstGroupes.Add(new RENSATIX.Entites.Transaction.Groupe(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3)));
					}

					cmd.Connection.Close();

					return lstGroupes;
				}
			}

			//Renvoi le prochain ordre pour un groupe d'une transaction
			public int GetProchainOrdreParTransac(int idTransac)
			{
				// This overload uses the Connexion(true) constructor and takes no database or
				// address, unlike the methods above.
				using (Connexion mdr = new Connexion(true))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

					cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
					// Sorting descending with limit 1 yields the highest ordre among the
					// transaction's groups.
					cmd.CommandText = "select ordre from transactions_groupe where idtransaction = @idTransac order by ordre desc limit 1;";
					cmd.Connection.Open();

					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
					int ordre = 0;

					if (reader.Read())
						ordre = reader.GetInt32(0);

					cmd.Connection.Close();
					cmd.Parameters.Clear();
					// The result is one past the highest order. For example, with groups at ordre
					// 1, 2 and 3 it reads 3 and returns 4; with no groups ordre stays 0 and the
					// method returns 1.
					ordre++;

					return ordre;
				}
			}
			//Supprime les groupes qui ne sont pas utilisés
			public void DeleteGroupeInutilise(int idTransac, string database = null, string address = null)
			{
				// The delete and the renumbering run on one command and one open connection, in
				// sequence.
				using (Connexion mdr = new Connexion(database, address, true, 0, null, null))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

					cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
					// The multi-table DELETE with a LEFT JOIN removes only this transaction's
					// groups for which no transactions_detail row points back through idgroupe,
					// which shows up as a null detail id.
					cmd.CommandText = "delete gr from transactions_groupe as gr " +
										"left join transactions_detail as dtl on dtl.idgroupe = gr.idgroupe_transaction " +
										"where gr.idtransaction = @idTransac and dtl.idtransactions_detail is null;";
					
					cmd.Connection.Open();

					// The delete must run before the select below, so that the renumbering sees
					// only the surviving groups.
					cmd.ExecuteNonQuery();

					//Reacomoder l'ordre des groupes restants
					cmd.Parameters.Add("@idgroupe_transaction", MySqlConnector.MySqlDbType.Int32);
					cmd.Parameters.Add("@ordre", MySqlConnector.MySqlDbType.Int32);
					// Reading the ids in the current ordre keeps the groups' relative order when
					// they are renumbered.
					cmd.CommandText = "select idgroupe_transaction from transactions_groupe where idtransaction = @idTransac order by ordre;";
					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
					List<int> lstTbl = new List<int>();

					while (reader.Read())
					{
						lstTbl.Add(reader.GetInt32(0));
					}

					// The reader must be closed before the updates run, because a MySQL connection
					// allows only one open reader at a time.
					reader.Close();

					// Each surviving group gets a new ordre. For example, if groups at 1, 2, 3
					// exist and the one at 2 was deleted, the remaining two become 1 and 2.
					cmd.CommandText = "update transactions_groupe set ordre = @ordre where idgroupe_transaction = @idgroupe_transaction;";
					int ordre = 0;

					// Each update runs as its own statement with no surrounding transaction, so a
					// failure partway leaves earlier groups already renumbered.
					foreach(int idtbl in lstTbl)
					{
						ordre++;
						cmd.Parameters["@idgroupe_transaction"].Value = idtbl;
						cmd.Parameters["@ordre"].Value = ordre;

						cmd.ExecuteNonQuery();
					}

					cmd.Connection.Close();
					cmd.Parameters.Clear();
				}
			}

			//Récupère le dernier id groupe d'une transaction
			public int GetLastIdGroupeMateriauxParIdTransaction(int idTransac)
			{
				// This method is used for numbering new material groups in the design table.
				using (Connexion mdr = new Connexion(true))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;


					cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
					cmd.Parameters.Add("@materiaux", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeCategorie.materiaux;
					// MAX is taken over materiaux rows only; installation rows for the same
					// transaction are not counted.
					cmd.CommandText = "select max(idgroupe) from transactions_conception_soumission where idtransaction = @idTransac and type_categorie = @materiaux;";
					cmd.Connection.Open();

					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
					int idgroupe = 0;

					// The aggregate always returns one row, which is NULL when nothing matches;
					// the IsDBNull check turns that case into 0.
					if (reader.Read())
						if (!reader.IsDBNull(0))
							idgroupe = reader.GetInt32(0);

					cmd.Connection.Close();

					return idgroupe;
				}
			}
			//Récupère le dernier ordre de ligne de la table de conception pour un groupe d'une transaction
			public int GetLastOrdreLigneMateriauxParGroupe(int idTransac, int idgroupe)
			{
				// This method gives the highest line order within one material group of a
				// transaction.
				using (Connexion mdr = new Connexion(true))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

					cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
					cmd.Parameters.Add("@idgroupe", MySqlConnector.MySqlDbType.Int32).Value = idgroupe;
					cmd.Parameters.Add("@materiaux", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeCategorie.materiaux;
					// The query filters on transaction, category materiaux and group together; a
					// group id that exists only under installation yields 0.
					cmd.CommandText = "select max(ordre_ligne) from transactions_conception_soumission where idtransaction = @idTransac and type_categorie = @materiaux and idgroupe = @idgroupe;";
					cmd.Connection.Open();

					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
					int idligne = 0;

					// A NULL from MAX, meaning the group has no lines, leaves the result at 0.
					if (reader.Read())
						if (!reader.IsDBNull(0))
							idligne = reader.GetInt32(0);

					cmd.Connection.Close();

					return idligne;
				}
			}

			/// <summary>
			/// Returns true as soon as any design row exists for the transaction, whatever its
			/// category or line type.
			/// </summary>
			public bool OutilConceptionEstGenere(int idTransac)
			{
				using (Connexion mdr = new Connexion(true))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

					cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
					// limit 1 stops at the first match, since only whether a row exists matters.
					cmd.CommandText = "select idtransaction from transactions_conception_soumission where idtransaction = @idTransac limit 1;";
					cmd.Connection.Open();

					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
					bool estOk = false;

					if (reader.Read())
					{
						estOk = true;
					}

					cmd.Connection.Close();

					return estOk;
				}
			}

			//Récupère le dernier ordre de ligne d'installation de la table de conception pour un groupe d'une transaction
			public int GetLastOrdreLigneInstallationParGroupe(int idTransac, int idgroupe)
			{
				// This is the installation counterpart of the material line-order lookup.
				using (Connexion mdr = new Connexion(true))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

					cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
					cmd.Parameters.Add("@idgroupe", MySqlConnector.MySqlDbType.Int32).Value = idgroupe;
					cmd.Parameters.Add("@installation", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeCategorie.installation;
					// Only installation rows of the given group are considered; the result is 0
					// when none exist.
					cmd.CommandText = "select max(ordre_ligne) from transactions_conception_soumission where idtransaction = @idTransac and type_categorie = @installation and idgroupe = @idgroupe;";
					cmd.Connection.Open();

					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
					int idligne = 0;

					if (reader.Read())
						if (!reader.IsDBNull(0))
							idligne = reader.GetInt32(0);

					cmd.Connection.Close();

					return idligne;
				}
			}

            /// <summary>
            /// Narrows the line-order lookup to one sub-group and to produits lines only.
            /// </summary>
            public int GetLastOrdreLigneInstallationParGroupeEtSousGroupe(int idTransac, int idgroupe, int idsousgroupe)
            {
                using (Connexion mdr = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                    cmd.Parameters.Add("@idgroupe", MySqlConnector.MySqlDbType.Int32).Value = idgroupe;
                    cmd.Parameters.Add("@idsousgroupe", MySqlConnector.MySqlDbType.Int32).Value = idsousgroupe;
                    cmd.Parameters.Add("@installation", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeCategorie.installation;
                    cmd.Parameters.Add("@produits", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.produits;
                    // Because of the type_ligne filter, lines of other types in the same sub-group
                    // are not counted, even if their ordre_ligne is higher.
                    cmd.CommandText = "select max(ordre_ligne) from transactions_conception_soumission "+
                        "where idtransaction = @idTransac and type_categorie = @installation and idgroupe = @idgroupe and id_sous_groupe = @idsousgroupe and type_ligne = @produits;";
                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    int idligne = 0;

                    if (reader.Read())
                        if (!reader.IsDBNull(0))
                            idligne = reader.GetInt32(0);

                    cmd.Connection.Close();

                    return idligne;
                }
            }

			//Récupère le dernier id groupe d'une transaction installation
			public int GetLastIdGroupeInstallationParIdTransaction(int idTransac)
			{
				// Returns the highest installation group id for the transaction, or 0 when it has
				// none.
				using (Connexion mdr = new Connexion(true))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

					cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
					cmd.Parameters.Add("@installation", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeCategorie.installation;
					cmd.CommandText = "select max(idgroupe) from transactions_conception_soumission where idtransaction = @idTransac and type_categorie = @installation;";
					cmd.Connection.Open();

					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
					int idgroupe = 0;

					if (reader.Read())
						if (!reader.IsDBNull(0))
							idgroupe = reader.GetInt32(0);

					cmd.Connection.Close();

					return idgroupe;
				}
			}

            /// <summary>
            /// Returns the highest sub-group id within one installation group, or 0 when the group
            /// has no rows or only NULL sub-group ids.
            /// </summary>
            public int GetLastIdSousGroupeInstallationParIdTransactionEtIdGroupe(int idTransac, int idGroupe)
            {
                using(Connexion mdr = new Connexion(true))
                { 
                MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

                cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                cmd.Parameters.Add("@idGroupe", MySqlConnector.MySqlDbType.Int32).Value = idGroupe;
                cmd.Parameters.Add("@installation", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeCategorie.installation;
                cmd.CommandText = "select max(id_sous_groupe) from transactions_conception_soumission "+
                    "where idtransaction = @idTransac and type_categorie = @installation and idgroupe = @idGroupe;";
                cmd.Connection.Open();

                MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                int idgroupe = 0;

                if (reader.Read())
                    if (!reader.IsDBNull(0))
                        idgroupe = reader.GetInt32(0);

                cmd.Connection.Close();

                return idgroupe;
                }
            }

			//Supprime les projets d'une ligne de soumission
			public void DeleteLstProjetParIdLigneDetail(int idligne, string database = null, string address = null)
			{
				// This method deletes the design rows linked to one transaction line.
				using (Connexion mdr = new Connexion(database, address, true, 0, null, null))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

					cmd.Parameters.Add("@idligne", MySqlConnector.MySqlDbType.Int32).Value = idligne;
					cmd.Parameters.Add("@produit", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.produits;
					cmd.Parameters.Add("@produitForf", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.forfaitaire;
					// The delete covers produits and forfaitaire rows of every category for that
					// line. Rows of any other line type stay in place.
					cmd.CommandText = "delete from transactions_conception_soumission " +
						" where id_ligne_transaction = @idligne and (type_ligne = @produit or type_ligne = @produitForf);";

					cmd.Connection.Open();

					// ExecuteReader is what runs the DELETE; the returned reader is never read,
					// and closing the connection ends it.
					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();

					cmd.Parameters.Clear();
					cmd.Connection.Close();
				}
			}
			//Verifie si un projet est associé à une ligne de soumission
			public bool IdLigneDetailExisteDansProjet(int idligne, string database = null, string address = null)
			{
				// Only produits rows count here, in any category; a line linked only through
				// forfaitaire rows returns false.
				using (Connexion mdr = new Connexion(database, address, true, 0, null, null))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

					cmd.Parameters.Add("@idligne", MySqlConnector.MySqlDbType.Int32).Value = idligne;
					// A single produits row in any category is enough to return true.
					cmd.Parameters.Add("@type_ligne", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.produits;
					cmd.CommandText = "select idprojet from transactions_conception_soumission " +
						 " where id_ligne_transaction = @idligne " +
						 " and type_ligne = @type_ligne limit 1;";

					cmd.Connection.Open();

					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
					bool estOk = false;

					if (reader.Read())
						estOk = true;

					cmd.Parameters.Clear();
					cmd.Connection.Close();

					return estOk;
				}
			}

			/// <summary>
			/// This check is true only when the line has a produits row in the materiaux category.
			/// </summary>
			public bool IdLigneDetailExisteDansProjetMateriaux(int idligne)
			{
				using (Connexion mdr = new Connexion(true))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

					cmd.Parameters.Add("@idligne", MySqlConnector.MySqlDbType.Int32).Value = idligne;
					cmd.Parameters.Add("@type_ligne", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.produits;
					// Adding the category filter is what separates this check from the plain
					// produits check above.
					cmd.Parameters.Add("@materiau", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeCategorie.materiaux;
					cmd.CommandText = "select idprojet from transactions_conception_soumission " +
						 " where id_ligne_transaction = @idligne " +
						 " and type_ligne = @type_ligne and type_categorie = @materiau limit 1;";

					cmd.Connection.Open();

					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
					bool estOk = false;

					if (reader.Read())
						estOk = true;

					cmd.Parameters.Clear();
					cmd.Connection.Close();

					return estOk;
				}
			}

            /// <summary>
            /// This check is true when the line has a produits or forfaitaire row in the
            /// installation category.
            /// </summary>
            public bool IdLigneDetailExisteDansProjetInstallation(int idligne)
            {
                using (Connexion mdr = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

                    cmd.Parameters.Add("@idligne", MySqlConnector.MySqlDbType.Int32).Value = idligne;
                    cmd.Parameters.Add("@produits", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.produits;
                    cmd.Parameters.Add("@forfaitaire", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.forfaitaire;
                    cmd.Parameters.Add("@installation", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeCategorie.installation;
                    cmd.CommandText = "select idprojet from transactions_conception_soumission " +
                         " where id_ligne_transaction = @idligne " +
                         " and (type_ligne = @produits || type_ligne = @forfaitaire) and type_categorie = @installation limit 1;";

                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    bool estOk = false;

                    if (reader.Read())
                        estOk = true;

                    cmd.Parameters.Clear();
                    cmd.Connection.Close();

                    return estOk;
                }
            }

			/// <summary>
			/// This check is true if any design row references the line, whatever its type or
			/// category.
			/// </summary>
			public bool IdLigneDetailExisteDansProjetSansType(int idligne)
			{
				using (Connexion mdr = new Connexion(true))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

					cmd.Parameters.Add("@idligne", MySqlConnector.MySqlDbType.Int32).Value = idligne;

					cmd.CommandText = "select idprojet from transactions_conception_soumission " +
						 " where id_ligne_transaction = @idligne limit 1;";

					cmd.Connection.Open();

					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
					bool estOk = false;

					if (reader.Read())
						estOk = true;

					cmd.Parameters.Clear();
					cmd.Connection.Close();

					return estOk;
				}
			}

			/// <summary>
			/// This matches on id_ligne_installation rather than id_ligne_transaction, so it tests
			/// an installation line instead of a transaction line.
			/// </summary>
			public bool IdInstallationDetailExisteDansProjet(int idlinstallation)
			{
				using (Connexion mdr = new Connexion(true))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

					cmd.Parameters.Add("@idins", MySqlConnector.MySqlDbType.Int32).Value = idlinstallation;
					cmd.CommandText = "select idprojet from transactions_conception_soumission " +
						 " where id_ligne_installation = @idins limit 1;";

					cmd.Connection.Open();

					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
					bool estOk = false;

					if (reader.Read())
						estOk = true;

					cmd.Parameters.Clear();
					cmd.Connection.Close();

					return estOk;
				}
			}

			//Récupère les projets d'une ligne de soumission
			public List<RENSATIX.Entites.Projet> GetLstProjetsParIdLigneTransactionEtTransaction(int idTransac, int idligneTransac)
			{
				// Returns all design rows for one line of one transaction, or an empty list when
				// none match.
				using (Connexion mdr = new Connexion(true))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

					cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
					cmd.Parameters.Add("@idligneTransac", MySqlConnector.MySqlDbType.Int32).Value = idligneTransac;
					cmd.Parameters.Add("@type_produits", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.produits;
					cmd.Parameters.Add("@type_pose", MySqlConnector.MySqlDbType.Int32).Value = (int)Entites.Projet.TypeCategorie.installation;

					// The IF keeps produits rows only when they are in sub-group 0 and keeps every
					// other line type unfiltered. For example, a produits row in sub-group 2 is
					// excluded, while a forfaitaire row in sub-group 2 is returned.
					cmd.CommandText = "SELECT  * from transactions_conception_soumission " +
										"WHERE  idtransaction = @idTransac AND id_ligne_transaction = @idligneTransac and " +
                                        "if(type_ligne = @type_produits,id_sous_groupe = 0,1=1)" +
										";";

					cmd.Connection.Open();

					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
					List<RENSATIX.Entites.Projet> lstPrj = new List<RENSATIX.Entites.Projet>();

					while (reader.Read())
					{
						// Argument order follows the Projet constructor, not the column order.
						// Column 9 is passed before column 8, columns 13 and 14 are not read and 0
						// is passed in their place, and column 19 is applied after construction.
						RENSATIX.Entites.Projet prj = new RENSATIX.Entites.Projet(
							reader.GetInt32(0),     //idprojet,
							reader.GetInt32(1),     //idtransaction,
							reader.GetInt32(2),     //idClient
							reader.GetString(3),    //nom
							reader.GetDecimal(4),   //qte
							reader.GetInt32(5),     //idtype_Prix 
							reader.GetInt32(6),     //idligne_Transaction
							(Entites.Projet.TypeLigne)reader.GetInt16(7),   //type_Ligne
							reader.GetInt32(9),      //idligne_Installation
							reader.GetInt32(8),     //idproduit
							reader.GetString(10),   //rapport
							reader.GetInt32(11),    //idligne_materiel
							(Entites.Projet.TypeCategorie)reader.GetInt16(12),    // idType_Categorie
							0,
							0,
							reader.GetBoolean(15),   //vert
							reader.GetDecimal(16),  //margeBrut
							reader.GetDecimal(17),  //margeNet
							reader.GetString(18),   //fournisseur
							reader.GetInt32(20),     //idfluctuation
							reader.GetBoolean(21)     //projetunique
							);
						// Column 19 is not a constructor argument, so it has to be set on the
						// built object.
						prj.GenererDansLaSoumission = reader.GetBoolean(19);
						lstPrj.Add(prj);
					}
					cmd.Connection.Close();
					return lstPrj;
				}
			}

			//Récupère un projet par son Id
			public RENSATIX.Entites.Projet GetProjetParIdProjet(int idprojet)
			{
				// Loads one design row by idprojet.
				using (Connexion mdr = new Connexion(true))
				{
					MySqlConnector.MySqlCommand cmd = mdr.MySqlCommande;

					cmd.Parameters.Add("@idProjet", MySqlConnector.MySqlDbType.Int32).Value = idprojet;

					cmd.CommandText = "SELECT  * from transactions_conception_soumission " +
										"WHERE  idprojet = @idProjet";

					cmd.Connection.Open();

					MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
					// prj stays null when no row matches.
					RENSATIX.Entites.Projet prj = null;

					// The loop overwrites prj on each row, so if several rows share the id the
					// last one read is returned.
					while (reader.Read())
					{
						// The column-to-argument mapping is the same as in
						// GetLstProjetsParIdLigneTransactionEtTransaction, including the swapped
						// 8/9 and the zeroed 13/14.
						prj = new RENSATIX.Entites.Projet(
							reader.GetInt32(0),     //idprojet,
							reader.GetInt32(1),     //idtransaction,
							reader.GetInt32(2),     //idClient
							reader.GetString(3),    //nom
							reader.GetDecimal(4),   //qte
							reader.GetInt32(5),     //idtype_Prix 
							reader.GetInt32(6),     //idligne_Transaction
							(Entites.Projet.TypeLigne)reader.GetInt16(7),   //type_Ligne
							reader.GetInt32(9),      //idligne_Installation
							reader.GetInt32(8),     //idproduit
							reader.GetString(10),   //rapport
							reader.GetInt32(11),    //idligne_materiel
							(Entites.Projet.TypeCategorie)reader.GetInt16(12),    // idType_Categorie
							0,
							0,
							reader.GetBoolean(15),   //vert
							reader.GetDecimal(16),  //margeBrut
							reader.GetDecimal(17),  //margeNet
							reader.GetString(18),   //fournisseur
							reader.GetInt32(20),     //idfluctuation
							reader.GetBoolean(21)     //projetunique
							);
						prj.GenererDansLaSoumission = reader.GetBoolean(19);
						// EstUnique is assigned from column 21, the same value already passed as
						// the constructor's last argument.
						prj.EstUnique = reader.GetBoolean(21);
					}
					cmd.Connection.Close();
					return prj;
				}
			}
		}
	}
}
