/*
 * Holds two occurrence-related database operations: deleting every supplier link of an occurrence,
 * and listing schedule-consultation settings flagged for consultation. Each opens a Connexion,
 * runs its command, closes the connection and clears the parameters, as the delivery queries do.
 */
using MySqlConnector;
using System.Collections.Generic;
using static RENSATIX.Entites.Parametre;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Occurence
        {
            /// <summary>
            /// Removes every installationoccurence_fs row for the occurrence; when none exist, the
            /// statement succeeds and changes nothing.
            /// </summary>
            public void DeleteFournisseurParOccurence(int idOcc, string database = null, string address = null)
            {
                using (Connexion connection = new Connexion(database, address))
                {
                    MySqlCommand cmdMy = connection.MySqlCommande;

                    cmdMy.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                    cmdMy.CommandText = "delete from installationoccurence_fs where idoccurence = @idOcc;";

                    cmdMy.Connection.Open();
                    cmdMy.ExecuteNonQuery();
                    cmdMy.Connection.Close();

                    cmdMy.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns only rows with consulter = 1, read by column position and mapped into
            /// ConsulterHoraire objects, or an empty list when none match.
            /// </summary>
            public List<ConsulterHoraire> GetLstHoraireAutresCompagniesAConsulter(string database = null, string address = null)
            {
                using (Connexion connection = new Connexion(database, address))
                {
                    MySqlCommand cmdMy = connection.MySqlCommande;

                    cmdMy.CommandText = "select * from parametre_consulter_horaire where consulter = 1;";

                    cmdMy.Connection.Open();
                    var dr = cmdMy.ExecuteReader();

                    List<ConsulterHoraire> nomDef = new List<ConsulterHoraire>();

                    while (dr.Read())
                    {
                        // Column 0 is read as text for the constructor, and column 1 as a short
                        // converted to a boolean, where nonzero gives true.
                        ConsulterHoraire o = new ConsulterHoraire(dr.GetString(0));
                        o.Consulter = System.Convert.ToBoolean(dr.GetInt16(1));

                        nomDef.Add(o);
                    }

                    cmdMy.Connection.Close();
                    cmdMy.Parameters.Clear();

                    return nomDef;
                }
            }
        }
    }
}
