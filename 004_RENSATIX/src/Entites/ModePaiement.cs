/*
 * Loads payment methods from mode_paiement_s: all of them, those linked to one payable or one
 * receivable, one by id, or the name of the one with a given card type. Whole rows are selected
 * and the first six columns are read by position, so the constructor mapping depends on the
 * table's column order. Each method opens the connection of a new Connexion, reads, and closes it.
 * The lookups by id and by card type can target another database or address through the optional
 * arguments passed to Connexion.
 */
using RENSATIX.Comptabilite;
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public class ModePaiement
        {
            public ModePaiement()
            {
            }

            /// <summary>
            /// With seulementActif false, inactive methods are included too. Both variants sort by
            /// name.
            /// </summary>
            public List<Comptabilite.ModePaiement> GetLstModePaiement(bool seulementActif)
            {
                using (var cnn = new Connexion())
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;

                    if (!seulementActif)
                        sqlCmd.CommandText = "select * from mode_paiement_s order by nom;";
                    else
                        sqlCmd.CommandText = "select * from mode_paiement_s where actif = 1 order by nom;";

                    cnn.MySqlCommande.Connection.Open();
                    MySqlDataReader sqlRead = cnn.MySqlCommande.ExecuteReader();

                    List<Comptabilite.ModePaiement> lstMP = new List<Comptabilite.ModePaiement>();
                    // The columns map in order: id, name, type enum from a smallint, active flag,
                    // card type enum, and a nullable decimal in column 5 that is passed as null
                    // when the column is NULL.
                    while (sqlRead.Read())
                        lstMP.Add(new Comptabilite.ModePaiement(sqlRead.GetInt32(0), sqlRead.GetString(1),
                            (Comptabilite.ModePaiement.Type)sqlRead.GetInt16(2), Convert.ToBoolean(sqlRead.GetInt16(3)),
                            (Comptabilite.ModePaiement.TypeDeCarte)sqlRead.GetInt16(4),
                            sqlRead.IsDBNull(5) ? null : sqlRead.GetDecimal(5)));

                    cnn.MySqlCommande.Connection.Close();

                    return lstMP;
                }
            }

            /// <summary>
            /// Returns the methods linked to one payable through payable_mode_paiement. When
            /// seulementActif is true, both the link row (p.actif) and the method itself (m.actif)
            /// must be active. m.* keeps the same column positions, so the mapping is the same as
            /// in GetLstModePaiement.
            /// </summary>
            public List<Comptabilite.ModePaiement> GetLstModePaiementParIdPayable(int idPay, bool seulementActif)
            {
                using (var cnn = new Connexion())
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;

                    sqlCmd.Parameters.Add("@idPay", MySqlDbType.Int32).Value = idPay;

                    if (!seulementActif)
                        sqlCmd.CommandText = "select m.* from mode_paiement_s as m join payable_mode_paiement as p " +
                            "on p.idmode_paiement = m.idmode_paiement and p.idpayable = @idPay order by m.nom;";
                    else
                        sqlCmd.CommandText = "select m.* from mode_paiement_s as m join payable_mode_paiement as p " +
                            "on p.idmode_paiement = m.idmode_paiement and p.idpayable = @idPay and p.actif = 1 " +
                            "where m.actif = 1 order by m.nom;";

                    cnn.MySqlCommande.Connection.Open();
                    MySqlDataReader sqlRead = cnn.MySqlCommande.ExecuteReader();

                    List<Comptabilite.ModePaiement> lstMP = new List<Comptabilite.ModePaiement>();
                    while (sqlRead.Read())
                        lstMP.Add(new Comptabilite.ModePaiement(sqlRead.GetInt32(0), sqlRead.GetString(1),
                            (Comptabilite.ModePaiement.Type)sqlRead.GetInt16(2), Convert.ToBoolean(sqlRead.GetInt16(3)),
                            (Comptabilite.ModePaiement.TypeDeCarte)sqlRead.GetInt16(4),
                            sqlRead.IsDBNull(5) ? null : sqlRead.GetDecimal(5)));

                    cnn.MySqlCommande.Connection.Close();

                    return lstMP;
                }
            }

            /// <summary>
            /// Returns null when no row has that id. The id is the key column, so at most the first
            /// row read is used.
            /// </summary>
            public Comptabilite.ModePaiement GetModePaiementParId(int idMP, string database = null, string address = null)
            {
                using (var cnn = new Connexion(database, address))
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;

                    sqlCmd.Parameters.Add("@idMP", MySqlDbType.Int32).Value = idMP;

                    sqlCmd.CommandText = "select * from mode_paiement_s where idmode_paiement = @idMP;";

                    cnn.MySqlCommande.Connection.Open();
                    MySqlDataReader sqlRead = cnn.MySqlCommande.ExecuteReader();

                    Comptabilite.ModePaiement modePaiement = null;
                    if (sqlRead.Read())
                        modePaiement = new Comptabilite.ModePaiement(sqlRead.GetInt32(0), sqlRead.GetString(1),
                            (Comptabilite.ModePaiement.Type)sqlRead.GetInt16(2), Convert.ToBoolean(sqlRead.GetInt16(3)),
                            (Comptabilite.ModePaiement.TypeDeCarte)sqlRead.GetInt16(4), sqlRead.IsDBNull(5) ? null : sqlRead.GetDecimal(5));

                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();

                    return modePaiement;
                }
            }

            /// <summary>
            /// Finds a method by exact name among those linked to one receivable in
            /// recevable_mode_paiement. It returns null when none matches and the first row read
            /// when several do. The link's active state is not checked.
            /// </summary>
            public Comptabilite.ModePaiement GetModePaiementParnom(string nom, int idRecevable)
            {
                using (var cnn = new Connexion())
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;

                    sqlCmd.Parameters.Add("@rec", System.Data.DbType.Int32).Value = idRecevable;
                    sqlCmd.Parameters.Add("@nom", MySqlDbType.String).Value = nom;

                    sqlCmd.CommandText = "select mp.* from mode_paiement_s as mp join recevable_mode_paiement as r " +
                        "on r.idrecevable = @rec and r.idmode_paiement = mp.idmode_paiement where mp.nom = @nom;";

                    cnn.MySqlCommande.Connection.Open();
                    MySqlDataReader sqlRead = cnn.MySqlCommande.ExecuteReader();

                    Comptabilite.ModePaiement modePaiement = null;
                    if (sqlRead.Read())
                        modePaiement = new Comptabilite.ModePaiement(sqlRead.GetInt32(0), sqlRead.GetString(1),
                            (Comptabilite.ModePaiement.Type)sqlRead.GetInt16(2), Convert.ToBoolean(sqlRead.GetInt16(3)),
                            (Comptabilite.ModePaiement.TypeDeCarte)sqlRead.GetInt16(4), sqlRead.IsDBNull(5) ? null : sqlRead.GetDecimal(5));

                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();

                    return modePaiement;
                }
            }

            /// <summary>
            /// Returns string.Empty when no method has this card type. When several do, the first
            /// row read wins, and with no ORDER BY which row that is is not fixed.
            /// </summary>
            public string GetNomModePaiementParTypeDeCarte(Comptabilite.ModePaiement.TypeDeCarte type, string database = null, string address = null)
            {
                using (var cnn = new Connexion(database, address))
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;

                    sqlCmd.Parameters.Add("@type", MySqlDbType.Int32).Value = (int)type;

                    sqlCmd.CommandText = "select nom from mode_paiement_s where type_carte = @type;";

                    cnn.MySqlCommande.Connection.Open();
                    MySqlDataReader sqlRead = cnn.MySqlCommande.ExecuteReader();

                    string nomMP = string.Empty;
                    if (sqlRead.Read())
                        nomMP = sqlRead.GetString(0);

                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();

                    return nomMP;
                }
            }
        }
    }
}
