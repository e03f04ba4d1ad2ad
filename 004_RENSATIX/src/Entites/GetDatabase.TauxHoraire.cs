/*
 * Reads hourly rates from taux_horaire, mapping columns 0 to 2 into id, description and rate. It
 * also pushes a rate onto the matching rows of fournisseur_s_taux_horaire. Lookups by id or by
 * description return null when nothing matches and the first row read when several do. The full
 * list comes back sorted by description. Each call opens and disposes its own Connexion.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        /// <summary>
        /// Has no fields; each method stands alone and can be called in any order.
        /// </summary>
        public class TauxHoraire
        {
            public TauxHoraire() { }

            /// <summary>
            /// Returns the rate with the given id, or null when no row has it.
            /// </summary>
            public Comptabilite.TauxHoraire GetTaux(int id)
            {
                using (Connexion database = new Connexion(true))
                {
                    MySqlCommand command = database.MySqlCommande;
                    command.Parameters.Add("@id", MySqlDbType.String).Value = id;
                    command.CommandText = "select * from taux_horaire where idtaux_horaire = @id;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Comptabilite.TauxHoraire taux = null;

                    if (reader.Read())
                    {
                        taux = new Comptabilite.TauxHoraire();
                        taux.IdTauxHoraire = reader.GetInt32(0);
                        taux.Description = reader.GetString(1);
                        taux.Taux = reader.GetDecimal(2);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return taux;
                }
            }

            /// <summary>
            /// Returns the rate whose description equals the argument, as the server's string
            /// comparison decides. With duplicate descriptions only the first row read is returned,
            /// and null when none match.
            /// </summary>
            public Comptabilite.TauxHoraire GetTauxParDescription(string descrip)
            {
                using (Connexion database = new Connexion(true))
                {
                    MySqlCommand command = database.MySqlCommande;
                    command.Parameters.Add("@descrip", MySqlDbType.String).Value = descrip;
                    command.CommandText = "select * from taux_horaire where description = @descrip;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Comptabilite.TauxHoraire taux = null;

                    if (reader.Read())
                    {
                        taux = new Comptabilite.TauxHoraire();
                        taux.IdTauxHoraire = reader.GetInt32(0);
                        taux.Description = reader.GetString(1);
                        taux.Taux = reader.GetDecimal(2);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return taux;
                }
            }

            /// <summary>
            /// Returns every rate sorted by description. The list is empty when the table has no
            /// rows.
            /// </summary>
            public List<Comptabilite.TauxHoraire> GetLstTauxHoraire()
            {
                using (Connexion database = new Connexion(true))
                {
                    MySqlCommand command = database.MySqlCommande;
                    command.CommandText = "select * from taux_horaire order by description;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    List<Comptabilite.TauxHoraire> tauxHoraires = new List<Comptabilite.TauxHoraire>();

                    while (reader.Read())
                    {
                        Comptabilite.TauxHoraire taux = new Comptabilite.TauxHoraire();
                        taux.IdTauxHoraire = reader.GetInt32(0);
                        taux.Description = reader.GetString(1);
                        taux.Taux = reader.GetDecimal(2);
                        tauxHoraires.Add(taux);
                    }
                    command.Connection.Close();

                    return tauxHoraires;
                }
            }

            /// <summary>
            /// Copies a rate onto every row of fournisseur_s_taux_horaire whose description equals
            /// the given one, without touching taux_horaire. For example, a description shared by
            /// three rows sets taux_horaire to 45.00 on all three. When no row matches, nothing
            /// changes and no error is raised.
            /// </summary>
            public void UpdateTauxHoraireEmploye(string description_taux, decimal taux)
            {
                using (Connexion database = new Connexion(true))
                {
                    MySqlCommand command = database.MySqlCommande;
                    command.Parameters.Add("@descrip", MySqlDbType.String).Value = description_taux;
                    command.Parameters.Add("@taux", MySqlDbType.Decimal).Value = taux;
                    command.CommandText = "update fournisseur_s_taux_horaire set taux_horaire = @taux where description = @descrip;";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
        }
    }
}
