/*
 * Looks up a single localisation row in three ways: the row with type 2 for a branch, a row by its
 * id, and a row by vehicle id. Each method binds its key as a typed parameter, reads at most the
 * first row, maps columns 0 to 10 by position into an Entites.Localisation and returns null when
 * nothing matches. The three mappings are identical, so a change to the localisation column order
 * must be applied to all of them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
using Dapper;
using DevExpress.XtraPrinting;
using DevExpress.XtraBars.Docking2010;
using RENSATIX.Comptabilite;
using System.Data;
using static RENSATIX.Entites.GetDatabase;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region LOCALISATION
        public partial class Localisation
        {
            /// <summary>
            /// The constructor takes no arguments and does nothing, because the lookups below keep
            /// all their data in local variables.
            /// </summary>
            public Localisation()
            {
            }

            /// <summary>
            /// Cette fonction permet de récupérer la localisation en commande d'un succursale 
            /// </summary>
            /// <param name="idSucc"></param>
            /// <returns></returns>
            public Entites.Localisation GetLocalisationEnCommande(int idSucc)
            {
                using (Connexion dbConnection = new Connexion(true))
                {
                    MySqlCommand command = dbConnection.MySqlCommande;
                    command.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    // The filter is the literal type 2 plus the branch id; if a branch has several
                    // such rows, only the first returned is used, in an order the query does not
                    // fix.
                    command.CommandText = "select * from localisation where type = 2 and idsuccursale = @idSucc;";
                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    Entites.Localisation localisation = null;

                    if (reader.Read())
                    {
                        // Column 6 is passed as null and set afterwards only when not NULL, so a
                        // location without a vehicle leaves IdVehicule unset, while every other
                        // column from 0 to 10 must be non-null.
                        localisation = new Entites.Localisation(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2),
                            (Entites.Localisation.Type)reader.GetInt32(3), reader.GetString(4), reader.GetBoolean(5), null,
                            reader.GetBoolean(7),reader.GetBoolean(8),reader.GetBoolean(9), reader.GetBoolean(10));
                        if (!reader.IsDBNull(6))
                            localisation.IdVehicule = reader.GetInt32(6);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();
                    return localisation;
                }
            }


            /// <summary>
            /// Cette méthode permet de récupérer la localisation par rapport à son id 
            /// </summary>
            /// <param name="idLoc"></param>
            /// <returns></returns>
            public Entites.Localisation GetLocalisation(int idLoc, string database = null, string address = null, int port = 0, string user = null, string pwd = null)
            {
                // This lookup forwards all five optional connection values plus the true flag to
                // Connexion; left at their defaults they are null and 0.
                using (Connexion dbConnection = new Connexion(database, address, true, port, user, pwd))
                {
                    MySqlCommand command = dbConnection.MySqlCommande;
                    command.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLoc;
                    // Only the first row read is used, and null comes back for an unknown id.
                    command.CommandText = "SELECT * FROM localisation WHERE Id = @idLoc;";
                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    Entites.Localisation localisation = null;

                    if (reader.Read())
                    {
                        localisation = new Entites.Localisation(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2),
                            (Entites.Localisation.Type)reader.GetInt32(3), reader.GetString(4), reader.GetBoolean(5), null,
                            reader.GetBoolean(7), reader.GetBoolean(8), reader.GetBoolean(9), reader.GetBoolean(10));
                        if (!reader.IsDBNull(6))
                            localisation.IdVehicule = reader.GetInt32(6);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();
                    return localisation;
                }

            }

            /// <summary>
            /// Méthode utilisée pour récupérer la localisation en fonction de l'id du véhicule 
            /// </summary>
            /// <param name="idvehicule"></param>
            /// <returns></returns>
            public Entites.Localisation GetLocalisationParIdVehicule(int idvehicule, string database = null, string address = null)
            {
                using (Connexion dbConnection = new Connexion(database, address))
                {
                    MySqlCommand command = dbConnection.MySqlCommande;
                    command.Parameters.Add("@idvehicule", MySqlDbType.Int32).Value = idvehicule;
                    // A vehicle linked to several locations yields only the first row, in an order
                    // the query does not fix, and a vehicle with no linked location gives null.
                    command.CommandText = "SELECT * FROM localisation WHERE idvehicule = @idvehicule;";
                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    Entites.Localisation localisation = null;

                    if (reader.Read())
                    {
                        // This is the same positional mapping as GetLocalisationEnCommande,
                        // including the separate null check on column 6.
                        localisation = new Entites.Localisation(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2),
                            (Entites.Localisation.Type)reader.GetInt32(3), reader.GetString(4), reader.GetBoolean(5), null,
                            reader.GetBoolean(7), reader.GetBoolean(8), reader.GetBoolean(9), reader.GetBoolean(10));
                        if (!reader.IsDBNull(6))
                            localisation.IdVehicule = reader.GetInt32(6);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();
                    return localisation;
                }
            }
        }
        #endregion
    }
}
