/*
 * Reads blocked agenda periods from the agenda_bloquer table. One method lists the periods that
 * end today or later. The other tells whether a date falls inside a period that suspends a given
 * kind of schedule. Each method opens its own Connexion, runs one query and closes the connection
 * before returning.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
	public partial class GetDatabase
	{
		public class AgendaBloquer
		{
			public AgendaBloquer() { }
            /// <summary>
            /// Keeps any period whose end date (au) is today or later, including periods that have
            /// already started. The comparison uses dates only, so time of day is ignored, and the
            /// latest end date comes first.
            /// </summary>
            public List<Entites.AgendaBloquer> GetLstAgendaBloquerAVenir()
            {
                using Connexion maConnection = new Connexion();
                MySqlCommand uneCommande = maConnection.MySqlCommande;
                uneCommande.CommandText = "select * from agenda_bloquer where date(au) >= date(curdate()) order by au desc;";
                uneCommande.Connection.Open();
                MySqlDataReader dr = uneCommande.ExecuteReader();
                List<Entites.AgendaBloquer> lst = new List<Entites.AgendaBloquer>();
                while (dr.Read())
                {
                    // Columns are read by position, so the table's column order must match: 0 is
                    // the id, 1 and 2 are the two date-times, 3 is text, 4 to 7 are comment flags
                    // and 8 to 11 are suspension flags.
                    Entites.AgendaBloquer uneAgenda = new Entites.AgendaBloquer(dr.GetInt32(0), dr.GetDateTime(1), dr.GetDateTime(2), dr.GetString(3));
                    // The flags are stored as small integers, and Convert.ToBoolean turns any
                    // non-zero value into true.
                    uneAgenda.CommentaireInstallation = Convert.ToBoolean(dr.GetInt16(4));
                    uneAgenda.CommentaireLivraison = Convert.ToBoolean(dr.GetInt16(5));
                    uneAgenda.CommentaireCueillette = Convert.ToBoolean(dr.GetInt16(6));
                    uneAgenda.CommentaireRendezVous = Convert.ToBoolean(dr.GetInt16(7));
                    uneAgenda.SuspendreInstallation = Convert.ToBoolean(dr.GetInt16(8));
                    uneAgenda.SuspendreLivraison = Convert.ToBoolean(dr.GetInt16(9));
                    uneAgenda.SuspendreCueillette = Convert.ToBoolean(dr.GetInt16(10));
                    uneAgenda.SuspendreRendezVous = Convert.ToBoolean(dr.GetInt16(11));
                    lst.Add(uneAgenda);

                }
                uneCommande.Connection.Close();
                return lst;
            }
            /// <summary>
            /// Returns true when at least one period covers the date, with both bounds inclusive,
            /// and has the suspension flag for the requested type set. For example, a period from
            /// the 10th to the 12th blocks the 12th but not the 13th.
            /// </summary>
            public bool Bloquer(DateTime date, InstallationAssignation.Type typeHoraire, string database = null, string address = null)
            {
                using Connexion maConnection = new Connexion(database, address);
                MySqlCommand uneCommande = maConnection.MySqlCommande;
                // Only the date part is bound, so the time of day passed in never changes the
                // answer.
                uneCommande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                uneCommande.CommandText = "select idagenda_bloquer from agenda_bloquer where date(@date) >= date(du) and date(@date) <= date(au) ";
                // A type outside these four cases adds no flag filter, so any period covering the
                // date counts as blocking.
                switch (typeHoraire)
                {
                    case InstallationAssignation.Type.cueillette:
                        uneCommande.CommandText += "and suspendre_cueillette = 1;";
                        break;
                    case InstallationAssignation.Type.installation:
                        uneCommande.CommandText += "and suspendre_installation = 1;";
                        break;
                    case InstallationAssignation.Type.livraison:
                        uneCommande.CommandText += "and suspendre_livraison = 1;";
                        break;
                    case InstallationAssignation.Type.rendezvous:
                        uneCommande.CommandText += "and suspendre_rendez_vous = 1;";
                        break;
                }
                uneCommande.Connection.Open();
                MySqlDataReader dr = uneCommande.ExecuteReader();
                // Only the presence of a row matters, and the selected ids are never read.
                bool toReturn = dr.HasRows;
                uneCommande.Connection.Close();
                uneCommande.Parameters.Clear();
                return toReturn;
            }

        }

    }
}
