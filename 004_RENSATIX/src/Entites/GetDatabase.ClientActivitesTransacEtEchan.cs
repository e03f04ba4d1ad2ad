/*
 * Loads one client's activities from client_s_activite, keeping only rows with type_activite 1 or
 * 3 and a categorie other than 1 or 3, and builds an Activite from each row by column position.
 * The command comes from a Connexion wrapper, which is opened, read to the end, closed and has its
 * parameters cleared before the list returns.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Client
        {
            #region Objet Activité

            /// <summary>
            /// Récupérer les activités d'un client
            /// </summary>
            public List<Comptabilite.Client.Activite> GetLstActiviteParIdClientTransacEtEchan(int idClient)
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    // The client id is bound as a parameter rather than concatenated into the SQL
                    // text.
                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    cmd.CommandText = "SELECT * from client_s_activite as a " +
                        "where a.idclient = @idClient " +
                        "and (a.type_activite = 1 or a.type_activite = 3) " +
                        "and a.categorie != 3 and a.categorie != 1 ";
                    cmd.Connection.Open();
                    MySqlDataReader myReader = cmd.ExecuteReader();
                    List<Comptabilite.Client.Activite> list = new List<Comptabilite.Client.Activite>();
                    while (myReader.Read())
                    {
                        // Fields are read by ordinal from SELECT *, so the table's column order
                        // must match these indexes; column 2 is passed before column 1.
                        Comptabilite.Client.Activite tmp = new Comptabilite.Client.Activite(
                       myReader.GetInt32(0),
                       myReader.GetInt32(2),
                       myReader.GetInt32(1),
                       (Comptabilite.Client.Activite.Category)myReader.GetInt16(3),
                       (Comptabilite.Client.Activite.Status)myReader.GetInt16(4),
                       (Comptabilite.Client.Activite.TypeActivite)myReader.GetInt16(7),
                       myReader.GetDateTime(5),
                       myReader.GetInt32(8));
                        // DateDu keeps its default value when column 6 is NULL.
                        if (!myReader.IsDBNull(6))
                        {
                            tmp.DateDu = myReader.GetDateTime(6);
                        }
                        // Columns 9 and 10 are read without a null check, so each returned row
                        // must hold values there.
                        tmp.Details_note = myReader.GetString(9);
                        tmp.IdNote = myReader.GetInt32(10);
                        list.Add(tmp);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return list;
                }
            }
            #endregion
        }
    }
}
