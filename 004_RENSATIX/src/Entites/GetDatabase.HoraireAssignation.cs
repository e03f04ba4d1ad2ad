/*
 * Looks up one horaire_assignation row, either by idhoraire or by idassignation, and returns it as
 * a HoraireAssignation. Each method opens its own Connexion, binds the id as an Int32 parameter,
 * runs a select *, builds the result from the first row only, and returns null when no row
 * matches.
 */
using System;
using System.Linq;
using static RENSATIX.Entites.Horaire;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Horaire
        {
            /// <summary>
            /// Only the first matching row is read; any further rows with the same idhoraire are
            /// ignored.
            /// </summary>
            public HoraireAssignation GetHoraireAssignationParIdHoraire(int idhoraire, string database = null, string address = null)
            {
                using (Connexion SQL = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = SQL.MySqlCommande;
                    //Paramètres
                    var param = cmd.Parameters.Add("@idhoraire", MySqlConnector.MySqlDbType.Int32);
                    param.Value = idhoraire;

                    cmd.CommandText = "select * from horaire_assignation where idhoraire = @idhoraire";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();

                    HoraireAssignation ha = null;


                    if (reader.Read())
                    {
                        // Reads the first two columns as integers, so this depends on the column
                        // order that select * returns for horaire_assignation.
                        ha = new HoraireAssignation(reader.GetInt32(0), reader.GetInt32(1));
                    }

                    // Closing and clearing happen only when the query succeeds; if an exception is
                    // thrown, cleanup is left to the using block's disposal of SQL.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return ha;
                }
            }
            /// <summary>
            /// Works like the lookup by idhoraire, but filters on idassignation and also returns
            /// null when no row matches.
            /// </summary>
            public HoraireAssignation GetHoraireAssignationParIdAssignation(int idassignation, string database = null, string address = null)
            {
                using (Connexion SQL = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand cmd = SQL.MySqlCommande;
                    //Paramètres
                    var param = cmd.Parameters.Add("@idassignation", MySqlConnector.MySqlDbType.Int32);
                    param.Value = idassignation;

                    cmd.CommandText = "select * from horaire_assignation where idassignation = @idassignation";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();

                    HoraireAssignation ha = null;

                    if (reader.Read())
                    {
                        ha = new HoraireAssignation(reader.GetInt32(0), reader.GetInt32(1));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return ha;
                }
            }
        }

    }
}
