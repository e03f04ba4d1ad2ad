/*
 * Loads a user's permission records from MySQL and writes back one permission setting. The
 * accounting rights come from permission_comptabilite. The general rights come from the permission
 * table and are mapped column by column into Entites.Permission. The multi-factor configuration
 * flag is updated in that same permission table. Each call opens its own Connexion. The two read
 * methods bind columns by ordinal after SELECT *, so they depend on the exact column order of
 * their tables.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using System;
using static RENSATIX.Entites.Permission;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Permission
        /// <summary>
        /// Holds no state; an instance only gives access to the query methods.
        /// </summary>
        public class Permission
        {
            public Permission() { }
            /// <summary>
            /// Returns null when the user has no permission_comptabilite row, so callers must check
            /// for null before reading the flags. When a row exists, column 0 goes to the
            /// constructor and columns 1 to 18 become boolean rights.
            /// </summary>
            public Entites.Permission.Comptabilite GetPermissionComptable(int idUser)
            {
                using Connexion maConnection = new Connexion();
                MySqlCommand uneCommande = maConnection.MySqlCommande;
                uneCommande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUser;
                uneCommande.CommandText = "select * from permission_comptabilite where idusager = @idUser;";
                uneCommande.Connection.Open();
                MySqlDataReader dr = uneCommande.ExecuteReader();
                Entites.Permission.Comptabilite unedroitscomptable = null;
                if (dr.Read())
                {
                    // Each right is stored as a small integer: Convert.ToBoolean maps 0 to false
                    // and any other value to true.
                    unedroitscomptable = new Entites.Permission.Comptabilite(dr.GetInt32(0))
                    {
                        InscriptionsClient = Convert.ToBoolean(dr.GetInt16(1)),
                        PaiementsClient = Convert.ToBoolean(dr.GetInt16(2)),
                        EcartsCaisse = Convert.ToBoolean(dr.GetInt16(3)),
                        RapportsClient = Convert.ToBoolean(dr.GetInt16(4)),
                        BalanceCaisse = Convert.ToBoolean(dr.GetInt16(5)),
                        TransfertGLClient = Convert.ToBoolean(dr.GetInt16(6)),
                        FicheFournisseur = Convert.ToBoolean(dr.GetInt16(7)),
                        InscriptionsFournisseur = Convert.ToBoolean(dr.GetInt16(8)),
                        PaiementsFournisseur = Convert.ToBoolean(dr.GetInt16(9)),
                        AutoriserPmtAttente = Convert.ToBoolean(dr.GetInt16(10)),
                        DepotsDirectChequesLot = Convert.ToBoolean(dr.GetInt16(11)),
                        GestionInstallation = Convert.ToBoolean(dr.GetInt16(12)),
                        RapportsFournisseur = Convert.ToBoolean(dr.GetInt16(13)),
                        TransfertGLFournisseur = Convert.ToBoolean(dr.GetInt16(14)),
                        ComptabiliteGeneral = Convert.ToBoolean(dr.GetInt16(15)),
                        RapportsFinanciers = Convert.ToBoolean(dr.GetInt16(16)),
                        RetenueContractuelle = Convert.ToBoolean(dr.GetInt16(17)),
                        FacturationMultiTransaction = Convert.ToBoolean(dr.GetInt16(18))
                    };
                }
                uneCommande.Connection.Close();
                uneCommande.Parameters.Clear();
                return unedroitscomptable;
            }
            /// <summary>
            /// Unlike GetPermissionComptable, this never returns null, because a user with no row
            /// gets a default-constructed Entites.Permission. The optional database and address are
            /// passed on to Connexion.
            /// </summary>
            public Entites.Permission GetPermissionPourUsager(int idUsager, string database = null, string address = null)
            {
                using Connexion unConnexion = new Connexion(database, address);
                MySqlCommand uneCommande = unConnexion.MySqlCommande;
                uneCommande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
                uneCommande.CommandText = "SELECT * FROM permission WHERE IdUsager=@idUsager";
                uneCommande.Connection.Open();
                MySqlDataReader dr = uneCommande.ExecuteReader();
                Entites.Permission uneListePermission = null;
                // The constructor takes 144 values in the table's column order, 0 through 143.
                // Most are booleans, except column 21, cast to VendreProduitSousMarge; column 88,
                // read as a float; and column 109, read as an int. Inserting or reordering a table
                // column shifts every later ordinal. A NULL in any of these columns makes its
                // typed getter throw.
                if (dr.Read()) uneListePermission = new Entites.Permission(dr.GetInt32(0), dr.GetInt32(1), dr.GetBoolean(2), dr.GetBoolean(3), dr.GetBoolean(4), dr.GetBoolean(5), dr.GetBoolean(6), dr.GetBoolean(7),
                    dr.GetBoolean(8), dr.GetBoolean(9), dr.GetBoolean(10), dr.GetBoolean(11), dr.GetBoolean(12), dr.GetBoolean(13), dr.GetBoolean(14), dr.GetBoolean(15), dr.GetBoolean(16), dr.GetBoolean(17),
                    dr.GetBoolean(18), dr.GetBoolean(19), dr.GetBoolean(20), (VendreProduitSousMarge)dr.GetInt16(21), dr.GetBoolean(22), dr.GetBoolean(23), dr.GetBoolean(24), dr.GetBoolean(25), dr.GetBoolean(26), dr.GetBoolean(27), dr.GetBoolean(28),
                    dr.GetBoolean(29), dr.GetBoolean(30), dr.GetBoolean(31), dr.GetBoolean(32), dr.GetBoolean(33), dr.GetBoolean(34), dr.GetBoolean(35), dr.GetBoolean(36), dr.GetBoolean(37), dr.GetBoolean(38), dr.GetBoolean(39), dr.GetBoolean(40),
                    dr.GetBoolean(41), dr.GetBoolean(42), dr.GetBoolean(43), dr.GetBoolean(44), dr.GetBoolean(45), dr.GetBoolean(46), dr.GetBoolean(47), dr.GetBoolean(48), dr.GetBoolean(49), dr.GetBoolean(50), dr.GetBoolean(51), dr.GetBoolean(52), dr.GetBoolean(53), dr.GetBoolean(54), dr.GetBoolean(55), dr.GetBoolean(56), dr.GetBoolean(57), dr.GetBoolean(58), dr.GetBoolean(59), dr.GetBoolean(60),
                    dr.GetBoolean(61), dr.GetBoolean(62), dr.GetBoolean(63), dr.GetBoolean(64), dr.GetBoolean(65), dr.GetBoolean(66), dr.GetBoolean(67), dr.GetBoolean(68), dr.GetBoolean(69), dr.GetBoolean(70), dr.GetBoolean(71), dr.GetBoolean(72),
                    dr.GetBoolean(73), dr.GetBoolean(74), dr.GetBoolean(75), dr.GetBoolean(76), dr.GetBoolean(77), dr.GetBoolean(78), dr.GetBoolean(79), dr.GetBoolean(80), dr.GetBoolean(81), dr.GetBoolean(82), dr.GetBoolean(83), dr.GetBoolean(84),
                    dr.GetBoolean(85), dr.GetBoolean(86), dr.GetBoolean(87), dr.GetFloat(88), dr.GetBoolean(89), dr.GetBoolean(90), dr.GetBoolean(91), dr.GetBoolean(92), dr.GetBoolean(93), dr.GetBoolean(94), dr.GetBoolean(95), dr.GetBoolean(96), dr.GetBoolean(97), dr.GetBoolean(98),
                    dr.GetBoolean(99), dr.GetBoolean(100), dr.GetBoolean(101), dr.GetBoolean(102), dr.GetBoolean(103), dr.GetBoolean(104), dr.GetBoolean(105), dr.GetBoolean(106), dr.GetBoolean(107), dr.GetBoolean(108), dr.GetInt32(109),
                    dr.GetBoolean(110), dr.GetBoolean(111), dr.GetBoolean(112), dr.GetBoolean(113), dr.GetBoolean(114), dr.GetBoolean(115), dr.GetBoolean(116), dr.GetBoolean(117), dr.GetBoolean(118), dr.GetBoolean(119), dr.GetBoolean(120), dr.GetBoolean(121), dr.GetBoolean(122), dr.GetBoolean(123), dr.GetBoolean(124),
                    dr.GetBoolean(125), dr.GetBoolean(126), dr.GetBoolean(127), dr.GetBoolean(128), dr.GetBoolean(129), dr.GetBoolean(130), dr.GetBoolean(131), dr.GetBoolean(132), dr.GetBoolean(133), dr.GetBoolean(134), dr.GetBoolean(135), dr.GetBoolean(136), dr.GetBoolean(137), dr.GetBoolean(138), dr.GetBoolean(139), dr.GetBoolean(140), dr.GetBoolean(141), dr.GetBoolean(142), dr.GetBoolean(143));
                uneCommande.Connection.Close();
                uneCommande.Parameters.Clear();
                // Fallback for a missing row, so callers always receive an object.
                if (uneListePermission == null) return new Entites.Permission();
                return uneListePermission;
            }

            /// <summary>
            /// Writes the flag as a bit for the given user. Returns true only if the UPDATE reports
            /// at least one affected row. If the user has no permission row, it returns false and
            /// nothing is inserted.
            /// </summary>
            public bool SetMfaConfigurationAllowed(int idUsager, bool allowed, string database = null, string address = null)
            {
                using Connexion unConnexion = new Connexion(database, address);
                MySqlCommand uneCommande = unConnexion.MySqlCommande;
                uneCommande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
                uneCommande.Parameters.Add("@allowed", MySqlDbType.Bit).Value = allowed;
                uneCommande.CommandText = "UPDATE permission SET mfa_configuration_allowed=@allowed WHERE IdUsager=@idUsager;";
                uneCommande.Connection.Open();
                return uneCommande.ExecuteNonQuery() > 0;
            }

        }
        #endregion
    }
}
