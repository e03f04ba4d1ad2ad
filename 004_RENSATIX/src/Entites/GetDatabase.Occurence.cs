/*
 * Reads installation occurrences and their assignations from MySQL through the shared Connexion
 * helper. Each method opens its own Connexion in a using block and binds typed parameters on that
 * connection's MySqlCommand. It then opens the connection, reads the result with a
 * MySqlDataReader, and closes the connection and clears the parameters before returning.
 * GetOccurence builds its SQL text in steps, adding a supplier filter only when the supplier list
 * is non-empty. The other methods run fixed queries keyed by an id or a reference. When no row
 * matches, the result is an empty list, null, false or DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;
using RENSATIX.Comptabilite;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Occurence
        {
            #region CONSTRUCTEUR

            /// <summary>
            /// The query methods below keep nothing in instance fields between calls; each one
            /// builds and disposes its own connection.
            /// </summary>
            public Occurence() { }
            #endregion

            /// <summary>
            /// Retourne une list des occurences lié a la reference, la liste des fournisseurs et à la date
            /// </summary>
            /// <param name="reference">numéro de la référence</param>
            /// <param name="lstFourns">liste des fournisseurss</param>
            /// <param name="date">date</param>
            public List<InstallationOccurence> GetOccurence(int reference, List<RENSATIX.Comptabilite.Fournisseur> lstFourns, DateTime date,
								InstallationAssignation.Type type)
            {
                // The using block disposes the Connexion even if a query throws; the explicit
                // Close further down only runs on the success path.
                using (Connexion databaseConnection = new Connexion())
                {
                    // Parameters added to this command stay on it until Parameters.Clear at the
                    // end of the block.
                    MySqlCommand myQuery = databaseConnection.MySqlCommande;
                    myQuery.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                    // Only the calendar day is bound, and the SQL also wraps both sides in date(),
                    // so an occurrence at 14:30 matches a date argument at 08:00 on the same day.
                    myQuery.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
										// The enum is cast to its int value and sent as a 16-bit
										// parameter, matching the GetInt16 read of the assignation
										// type column elsewhere in this class.
										myQuery.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;

										// Bound even when the list is empty; in that case the
										// supplier clause is not appended and the value goes
										// unused.
										myQuery.Parameters.Add("@nbreFs", MySqlDbType.Int32).Value = lstFourns.Count;

                    // Keeps occurrences on the given day whose assignation has the given reference
                    // and type, and whose statut equals the typeentite id for type 7 with numero
                    // 1, 2 or 3. The text ends with a space so the supplier clause can be
                    // appended.
                    myQuery.CommandText = "select occ.* from installationoccurence as occ " +
												"join installationassignation as ins on ins.id = occ.idassignation and ins.noreference = @ref and ins.type = @type " +
												"where date(occ.date) = date(@date) and (occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 1) or occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 2) or occ.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 3)) ";

                    // Counts, for each occurrence, its installationoccurence_fs rows whose
                    // supplier is in the list, and keeps the occurrence only if that count equals
                    // the list size. Example: suppliers {4, 9} build "occFs.idfournisseur = 4 or
                    // occFs.idfournisseur = 9"; an occurrence linked to 4, 9 and 12 gives count 2
                    // and is kept, while one linked only to 4 gives 1 and is dropped. A list
                    // holding the same supplier twice gives @nbreFs = 2, but each of that
                    // supplier's rows is counted once.
                    if (lstFourns.Count > 0)
                    {
												myQuery.CommandText += "and (select count(occFs.idoccurence) from installationoccurence_fs as occFs where occFs.idoccurence = occ.id and (";
												// Lets the first id go in without a leading "or".
												bool first = true;
                        foreach (RENSATIX.Comptabilite.Fournisseur item in lstFourns)
                        {
														if (first)
															{ myQuery.CommandText += $"occFs.idfournisseur = {item.IdFournisseur} "; first = false; }
														else
															myQuery.CommandText += $"or occFs.idfournisseur = {item.IdFournisseur} ";
                        }
                        // Closes the OR group and the subquery, then compares the count with the
                        // list size.
                        myQuery.CommandText += ")) = @nbreFs;";
                    }

                    myQuery.Connection.Open();

                    MySqlDataReader myReader = myQuery.ExecuteReader();

                    List<InstallationOccurence> lst = new List<InstallationOccurence>();
                    while (myReader.Read())
                    {
                        // Columns are read by position from occ.*, so this depends on the
                        // installationoccurence column order. Columns 0 to 12, 15 and 16 go to the
                        // constructor, and 13 and 14 are set just below. Each typed Get call needs
                        // a non-null value in its column.
                        InstallationOccurence occ = new InstallationOccurence(myReader.GetInt32(0), // ID
                                                                              myReader.GetInt32(1), // idassignation
                                                                              myReader.GetDateTime(2), // date
                                                                              (InstallationTemps)myReader.GetInt32(3), // IndexTemps
                                                                              myReader.GetInt32(4), // statut
                                                                              myReader.GetInt32(5), // FrequenceJour
                                                                              myReader.GetString(6), // Notes
                                                                              myReader.GetDateTime(7), // TempsCreation
                                                                              myReader.GetDateTime(8), // TempsMaJ
                                                                              myReader.GetDateTime(9), // TempsSuppr
                                                                              myReader.GetDateTime(10), // TempsRappel
                                                                              myReader.GetDateTime(11), // TempsDemande
                                                                              myReader.GetDateTime(12), // TempsAnnulationChantier
                                                                              myReader.GetString(15), // NomEmployeSuppression
                                                                              myReader.GetInt32(16)); // NomUsager
                        occ.IdFournService = myReader.GetInt32(13);
                        occ.IdUsagerAnnulation = myReader.GetInt32(14);
												// The type is not read from the row; it is copied
												// from the argument, which the join already required
												// the assignation to match.
												occ.TypeAssignation = type;

                        lst.Add(occ);
                    }

                    // Clearing the parameters leaves the connection's command without the bound
                    // values, ready for the next query's Parameters.Add calls.
                    myQuery.Connection.Close();
                    myQuery.Parameters.Clear();

                    return lst;
                }
            }

						/// <summary>
						/// Retourne une assignation par son id d'occurence
						/// </summary>
						/// <param name="idOcc">numéro d'occurence</param>
						/// <returns>Retourne null si pas d'assignation</returns>
						public InstallationAssignation GetAssignationParIdOccurence(int idOcc, string database = null, string address = null)
						{
							// The optional database and address are passed to Connexion as named
							// arguments without change.
							using (Connexion databaseConnection = new Connexion(database: database, address: address))
							{
								MySqlCommand myQuery = databaseConnection.MySqlCommande;
								myQuery.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;

								// Joins from the occurrence to its assignation and returns only
								// the assignation's columns.
								myQuery.CommandText = "select ass.* from installationoccurence as occ join installationassignation as ass on ass.id = occ.idassignation where occ.id = @idOcc;";

								myQuery.Connection.Open();

								MySqlDataReader myReader = myQuery.ExecuteReader();

								InstallationAssignation ass = null;
								// Only the first row is read. Column 3 is read as an integer and
								// handed over as its decimal string, e.g. 42 becomes "42". Columns
								// 6 and 7 are read as Int16 and cast to the two enums.
								if (myReader.Read())
									ass = new InstallationAssignation(myReader.GetInt32(0),
										myReader.GetInt32(1),
										myReader.GetInt32(2),
										Convert.ToString(myReader.GetInt32(3)),
										myReader.GetInt32(4),
										myReader.GetString(5),
										(InstallationAssignation.Type)myReader.GetInt16(6),
										(InstallationAssignation.DispositionMateriel)myReader.GetInt16(7));

								myQuery.Connection.Close();
								myQuery.Parameters.Clear();

								return ass;
							}
						}

						/// <summary>
						/// Retourne une assignation par son id
						/// </summary>
						/// <param name="idAss">numéro d'assigantion</param>
						/// <returns>Retourne null si pas d'assignation</returns>
						public InstallationAssignation GetAssignationParId(int idAss, string database = null, string address = null)
						{
							using (Connexion databaseConnection = new Connexion(database: database, address: address))
							{
								MySqlCommand myQuery = databaseConnection.MySqlCommande;
								myQuery.Parameters.Add("@id", MySqlDbType.Int32).Value = idAss;

								// The row mapping below is the same as in
								// GetAssignationParIdOccurence, so both depend on the same
								// installationassignation column order.
								myQuery.CommandText = "SELECT * FROM installationassignation WHERE Id=@id";

								myQuery.Connection.Open();

								MySqlDataReader myReader = myQuery.ExecuteReader();

								InstallationAssignation ass = null;
								if (myReader.Read())
									ass = new InstallationAssignation(myReader.GetInt32(0),
										myReader.GetInt32(1),
										myReader.GetInt32(2),
										Convert.ToString(myReader.GetInt32(3)),
										myReader.GetInt32(4),
										myReader.GetString(5),
										(InstallationAssignation.Type)myReader.GetInt16(6),
										(InstallationAssignation.DispositionMateriel)myReader.GetInt16(7));

								myQuery.Connection.Close();
								myQuery.Parameters.Clear();

								return ass;
							}
						}

						/// <summary>
						/// Retourne si au moins une occurence existe pour cette transaction, hors statuts 5 et 6
						/// </summary>
						/// <param name="reference">numéro de la transaction</param>
						public bool HoraireExisteParTransaction(int reference, string database = null, string address = null)
						{
							using (Connexion databaseConnection = new Connexion(database: database, address: address))
							{
								MySqlCommand myQuery = databaseConnection.MySqlCommande;
								myQuery.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;

								// Excludes occurrences whose statut is the typeentite id for type
								// 7 with numero 5 or 6. limit 1 is enough because only existence
								// is tested.
								myQuery.CommandText = "select occ.id from installationassignation as ass join installationoccurence as occ on occ.idassignation = ass.id and occ.statut <> (select id from typeentite where type = 7 and numero = 5) and occ.statut <> (select id from typeentite where type = 7 and numero = 6) where ass.noreference = @ref limit 1;";

								myQuery.Connection.Open();

								MySqlDataReader myReader = myQuery.ExecuteReader();
								// HasRows reports whether the result has any row without calling
								// Read.
								bool horaireExists = myReader.HasRows;

								myQuery.Connection.Close();
								myQuery.Parameters.Clear();

								return horaireExists;
							}
						}


						/// <summary>
						/// Retourne la date d'une occurence par son id
						/// </summary>
						/// <param name="idOcc">id de l'occurence</param>
						public DateTime GetDateInstallationOccParId(int idOcc)
						{
							using (Connexion databaseConnection = new Connexion())
							{
								MySqlCommand myQuery = databaseConnection.MySqlCommande;
								myQuery.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;

								myQuery.CommandText = "select ioc.Date from installationoccurence as ioc where ioc.Id = @idOcc;";

								myQuery.Connection.Open();

								MySqlDataReader myReader = myQuery.ExecuteReader();

								// A missing id yields DateTime.MinValue, so callers must test for
								// that value; null is never returned.
								DateTime date = DateTime.MinValue;
								if (myReader.Read())
									date = myReader.GetDateTime(0);

								myQuery.Connection.Close();
								myQuery.Parameters.Clear();

								return date;
							}
						}
		}
	}
}
