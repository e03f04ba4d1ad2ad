/*
 * Loads one user from the usager table by id and builds an Entites.Usager from the row. The
 * constructor takes most columns by position. Entites.Usager.MapAdditionalFields then reads
 * further fields from the same reader before the connection is closed.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using System;
using System.Text;
using static RENSATIX.Entites.Usager;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Usager
        public partial class Usager
        {
            public Usager()
            {
            }
            /// <summary>
            /// Returns null when no user has the id. Column 25 is not passed, and column 35 is
            /// replaced by null. Only columns 21 and 32 to 34 are NULL-checked: column 21 becomes 0
            /// and the others become a null TimeSpan?.
            /// </summary>
            public Entites.Usager GetUsagerParId(int id, string database = null, string address = null, bool pooling = true)
            {
                using Connexion maConnection = new Connexion(database, address, pooling);
                MySqlCommand uneCommande = maConnection.MySqlCommande;
                uneCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                uneCommande.CommandText = "SELECT * FROM usager WHERE Id=@id";
                uneCommande.Connection.Open();
                MySqlDataReader dr = uneCommande.ExecuteReader();
                Entites.Usager unUsagers = null;
                if (dr.Read())
                {
                    unUsagers = new Entites.Usager(dr.GetInt32(0), dr.GetString(1), dr.GetInt32(2), dr.GetString(3), dr.GetString(4), Convert.ToBoolean(dr.GetInt16(5)), Convert.ToBoolean(dr.GetInt16(6)), dr.GetString(7), dr.GetDouble(8), (DefaultMenu)dr.GetInt32(9), dr.GetString(10), dr.GetString(11), dr.GetString(12), dr.GetBoolean(13), dr.GetInt32(14), dr.GetBoolean(15), Convert.ToBoolean(dr.GetInt16(16)), Convert.ToBoolean(dr.GetInt16(17)), dr.GetInt32(18), Convert.ToBoolean(dr.GetInt16(19)), dr.GetString(20), dr.IsDBNull(21) ? 0 : dr.GetInt32(21), dr.GetString(22), dr.GetInt16(23), dr.GetString(24), dr.GetString(26), (PlatformeCourriel)dr.GetInt16(27), dr.GetString(28), (Visibilite)dr.GetInt16(29), (License)dr.GetInt16(30), (TypeEmploye)dr.GetInt16(31), dr.IsDBNull(32) ? null as TimeSpan? : dr.GetTimeSpan(32), dr.IsDBNull(33) ? null as TimeSpan? : dr.GetTimeSpan(33), dr.IsDBNull(34) ? null as TimeSpan? : dr.GetTimeSpan(34), null, Convert.ToBoolean(dr.GetInt16(36)));
                }
                // Runs while the reader is still on the row and before Close, and is skipped when
                // no row was found.
                if (unUsagers != null) Entites.Usager.MapAdditionalFields(unUsagers, dr);
                uneCommande.Connection.Close();
                uneCommande.Parameters.Clear();
                return unUsagers;
            }
        }
        #endregion
    }
}
