/*
 * Loads one tax row from taxe_s by id, optionally from another database or address passed to
 * Connexion, and maps it to a Comptabilite.Taxe, or returns null when no row matches.
 */
using RENSATIX.Comptabilite;
using MySqlConnector;
using System;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Taxe
        {
            public Taxe()
            {
            }

            public Comptabilite.Taxe GetTaxeParId(int idTaxe, string database = null, string address = null)
            {
                using (var cnn = new Connexion(database, address))
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;

                    sqlCmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idTaxe;

                    sqlCmd.CommandText = "select * from taxe_s where idtaxe = @id;";

                    cnn.MySqlCommande.Connection.Open();
                    MySqlDataReader sqlRead = cnn.MySqlCommande.ExecuteReader();

                    Comptabilite.Taxe taxe = null;
                    if (sqlRead.Read())
                    {
                        // Columns 4 and 11 may be NULL and are passed to the constructor as empty
                        // strings instead.
                        string noRegistreEntreprise = string.Empty;
                        if (!sqlRead.IsDBNull(4))
                            noRegistreEntreprise = sqlRead.GetString(4);

                        string descCompteApresEscompte = string.Empty;
                        if (!sqlRead.IsDBNull(11))
                            descCompteApresEscompte = sqlRead.GetString(11);

                        // All twelve columns are read by position in table order. Columns 6 to 8
                        // are integers, and the smallint columns 9 and 10 are turned into
                        // booleans.
                        taxe = new Comptabilite.Taxe(sqlRead.GetInt32(0), sqlRead.GetString(1), sqlRead.GetString(2), sqlRead.GetString(3),
                            noRegistreEntreprise, sqlRead.GetDecimal(5), sqlRead.GetInt32(6), sqlRead.GetInt32(7), sqlRead.GetInt32(8), Convert.ToBoolean(sqlRead.GetInt16(9)),
                            Convert.ToBoolean(sqlRead.GetInt16(10)), descCompteApresEscompte);
                    }

                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();

                    return taxe;
                }
            }
        }
    }
}
