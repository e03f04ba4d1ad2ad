// Membres de GetDatabase.AppelService appelés par ImpressionAutre (impression d'une réparation) : la réparation et ses lignes de pièces.
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class AppelService
        {
            // Réparation par son id (null si elle n'existe pas).
            public Reparations GetReparationParId(int idReparation)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    // The repair id is the only input, bound before the command text is set.
                    cmd.Parameters.Add("@idRep", MySqlDbType.Int32).Value = idReparation;
                    cmd.CommandText = "select idreparations, idappelservice, idfournisseurservice, idassignation, details from reparations where idreparations = @idRep;";
                    // ExecuteReader needs an open connection, so it is opened by hand here, unlike
                    // the Dapper calls.
                    cmd.Connection.Open();
                    Reparations rep = null;
                    // Only the first row is read. Only details is checked for NULL and becomes an
                    // empty string; the other four columns go straight to GetInt32.
                    using (var reader = cmd.ExecuteReader())
                        if (reader.Read())
                            rep = new Reparations(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.IsDBNull(4) ? string.Empty : reader.GetString(4));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return rep;
                }
            }

            // Lignes de pièces d'une réparation, lues dans l'ordre des colonnes de l'insertion (id, réparation, stock, quantité, déduit, succursale).
            public List<Reparations.Detail> GetLstDtlParIdReparation(int idReparation)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idRep", MySqlDbType.Int32).Value = idReparation;
                    // select * ties the ordinals read below to the table's column order, so adding
                    // or reordering columns shifts every read.
                    cmd.CommandText = "select * from reparations_details where idrep = @idRep order by idreparations_details;";
                    cmd.Connection.Open();
                    var lst = new List<Reparations.Detail>();
                    // Rows arrive in id order, and no match gives an empty list. Column 4 goes
                    // through Convert.ToInt32, so a bool or numeric value both map: 1 is true, 0
                    // is false.
                    using (var reader = cmd.ExecuteReader())
                        while (reader.Read())
                            lst.Add(new Reparations.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDecimal(3), Convert.ToInt32(reader.GetValue(4)) != 0, reader.GetInt32(5)));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
        }
    }
}
