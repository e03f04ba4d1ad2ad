/*
 * Reads requisitions and their detail and deduction rows from MySQL and turns them into
 * Requisitions objects. Four methods step through requisitions by id: first, last, next and
 * previous. Each method creates its own Connexion in a using block, takes its MySqlCommande, binds
 * any parameter, opens the connection, reads and closes. Header rows are mapped by column position
 * into Requisitions; detail rows are mapped into RequisitionDetail, where a few columns may be
 * NULL. When no row matches, the single-row readers return null, while the list readers return an
 * empty list.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Requisition 
        {
            #region Methode

            /// <summary>
            /// Returns the requisition with the smallest idrequisitions strictly greater than id,
            /// so gaps in ids are skipped. With ids 3, 7 and 12 and id = 7, the subquery yields 12.
            /// With id = 12 the subquery yields NULL, the equality matches no row, Read returns
            /// false and the method returns null.
            /// </summary>
            public Requisitions GetRequisitionProchain(int id)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    // Because of select *, every ordinal below depends on the table's column
                    // order, and adding or reordering columns shifts the mapping.
                    cmd.CommandText = "select * from requisitions where idrequisitions = (select min(idrequisitions) from requisitions where idrequisitions > @id)";
                    cmd.Connection.Open();

                    var lecture = cmd.ExecuteReader();
                    Requisitions req = null;
                    // Only the first row is read; any further rows are ignored.
                    if (lecture.Read()) 
                    {
                        // Columns 0 and 1 go to the constructor and the rest fill properties by
                        // ordinal. No IsDBNull checks are made here, so every one of these 26
                        // columns must be non-NULL or the typed getter throws.
                        req = new Requisitions(lecture.GetInt32(0), lecture.GetInt32(1)); req.IdFournisseur = lecture.GetInt32(2); req.IdTransaction = lecture.GetInt32(3); req.IdAppelService = lecture.GetInt32(4); req.IdCommande = lecture.GetInt32(5);
                        // The status in column 9 is read as Int16 and cast to the enum; a C# enum
                        // cast does not check that the number is a defined member, so an unknown
                        // value passes through unchanged.
                        req.IdVendeur = lecture.GetInt32(6); req.DateOuverture = lecture.GetDateTime(7); req.DateFermeture = lecture.GetDateTime(8); req.StatutDeLaRequisition = (Requisitions.Statut)lecture.GetInt16(9); req.NoCredit = lecture.GetString(10);
                        req.ModeDeRetourDeLaRequisition = (Requisitions.ModeDeRetour)lecture.GetInt16(11); req.NoRetour = lecture.GetString(12); req.FraisRetour = lecture.GetDecimal(13); req.FraisTransport = lecture.GetDecimal(14); req.TauxTaxe1 = lecture.GetDecimal(15);
                        // Columns 17 and 18 hold small integers. Convert.ToBoolean gives false for
                        // 0 and true for any other value, so 1 and 2 both become true.
                        req.TauxTaxe2 = lecture.GetDecimal(16); req.Taxe1Exempter = Convert.ToBoolean(lecture.GetInt16(17)); req.Taxe2Exempter = Convert.ToBoolean(lecture.GetInt16(18)); req.Expedie1 = lecture.GetString(19); req.Expedie2 = lecture.GetString(20);
                        req.Expedie3 = lecture.GetString(21); req.Expedie4 = lecture.GetString(22); req.Description = lecture.GetString(23); req.TransportPaye = lecture.GetDecimal(24); req.Transporteur = lecture.GetString(25);
                    }
                    cmd.Connection.Close();
                    // Parameters are cleared after the connection is closed, so the command
                    // carries no @id binding afterwards.
                    cmd.Parameters.Clear();
                    return req;
                }
            }

            /// <summary>
            /// Mirror of GetRequisitionProchain that uses max over ids strictly below id. With ids
            /// 3, 7 and 12 and id = 7, it returns requisition 3. With id = 3 or lower it returns
            /// null.
            /// </summary>
            public Requisitions GetRequisitionPrecedent(int id)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    // The subquery picks the nearest lower id, so deleted ids in between do not
                    // stop the navigation.
                    cmd.CommandText = "select * from requisitions where idrequisitions = (select max(idrequisitions) from requisitions where idrequisitions < @id)";
                    cmd.Connection.Open();

                    var lecture = cmd.ExecuteReader();
                    Requisitions req = null;
                    if (lecture.Read())
                    {
                        req = new Requisitions(lecture.GetInt32(0), lecture.GetInt32(1)); req.IdFournisseur = lecture.GetInt32(2); req.IdTransaction = lecture.GetInt32(3); req.IdAppelService = lecture.GetInt32(4); req.IdCommande = lecture.GetInt32(5);
                        req.IdVendeur = lecture.GetInt32(6); req.DateOuverture = lecture.GetDateTime(7); req.DateFermeture = lecture.GetDateTime(8); req.StatutDeLaRequisition = (Requisitions.Statut)lecture.GetInt16(9); req.NoCredit = lecture.GetString(10);
                        req.ModeDeRetourDeLaRequisition = (Requisitions.ModeDeRetour)lecture.GetInt16(11); req.NoRetour = lecture.GetString(12); req.FraisRetour = lecture.GetDecimal(13); req.FraisTransport = lecture.GetDecimal(14); req.TauxTaxe1 = lecture.GetDecimal(15);
                        req.TauxTaxe2 = lecture.GetDecimal(16); req.Taxe1Exempter = Convert.ToBoolean(lecture.GetInt16(17)); req.Taxe2Exempter = Convert.ToBoolean(lecture.GetInt16(18)); req.Expedie1 = lecture.GetString(19); req.Expedie2 = lecture.GetString(20);
                        req.Expedie3 = lecture.GetString(21); req.Expedie4 = lecture.GetString(22); req.Description = lecture.GetString(23); req.TransportPaye = lecture.GetDecimal(24); req.Transporteur = lecture.GetString(25);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return req;
                }
            }

            /// <summary>
            /// Returns the requisition with the lowest id. On an empty table, min yields NULL, no
            /// row matches and null is returned. This query binds no parameter, so nothing is
            /// cleared afterwards.
            /// </summary>
            public Requisitions GetRequisitionPremier()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    // The column mapping below is identical to the other header readers and must
                    // be kept in step with them if the table changes.
                    cmd.CommandText = "select * from requisitions where idrequisitions = (select min(idrequisitions) from requisitions)";
                    cmd.Connection.Open();

                    var lecture = cmd.ExecuteReader();
                    Requisitions req = null;
                    if (lecture.Read())
                    {
                        req = new Requisitions(lecture.GetInt32(0), lecture.GetInt32(1)); req.IdFournisseur = lecture.GetInt32(2); req.IdTransaction = lecture.GetInt32(3); req.IdAppelService = lecture.GetInt32(4); req.IdCommande = lecture.GetInt32(5);
                        req.IdVendeur = lecture.GetInt32(6); req.DateOuverture = lecture.GetDateTime(7); req.DateFermeture = lecture.GetDateTime(8); req.StatutDeLaRequisition = (Requisitions.Statut)lecture.GetInt16(9); req.NoCredit = lecture.GetString(10);
                        req.ModeDeRetourDeLaRequisition = (Requisitions.ModeDeRetour)lecture.GetInt16(11); req.NoRetour = lecture.GetString(12); req.FraisRetour = lecture.GetDecimal(13); req.FraisTransport = lecture.GetDecimal(14); req.TauxTaxe1 = lecture.GetDecimal(15);
                        req.TauxTaxe2 = lecture.GetDecimal(16); req.Taxe1Exempter = Convert.ToBoolean(lecture.GetInt16(17)); req.Taxe2Exempter = Convert.ToBoolean(lecture.GetInt16(18)); req.Expedie1 = lecture.GetString(19); req.Expedie2 = lecture.GetString(20);
                        req.Expedie3 = lecture.GetString(21); req.Expedie4 = lecture.GetString(22); req.Description = lecture.GetString(23); req.TransportPaye = lecture.GetDecimal(24); req.Transporteur = lecture.GetString(25);
                    }
                    cmd.Connection.Close();
                    return req;
                }
            }

            /// <summary>
            /// Returns the requisition with the highest id, or null when the table is empty.
            /// </summary>
            public Requisitions GetRequisitionDernier()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.CommandText = "select * from requisitions where idrequisitions = (select max(idrequisitions) from requisitions)";
                    cmd.Connection.Open();

                    var lecture = cmd.ExecuteReader();
                    Requisitions req = null;
                    if (lecture.Read())
                    {
                        req = new Requisitions(lecture.GetInt32(0), lecture.GetInt32(1)); req.IdFournisseur = lecture.GetInt32(2); req.IdTransaction = lecture.GetInt32(3); req.IdAppelService = lecture.GetInt32(4); req.IdCommande = lecture.GetInt32(5);
                        req.IdVendeur = lecture.GetInt32(6); req.DateOuverture = lecture.GetDateTime(7); req.DateFermeture = lecture.GetDateTime(8); req.StatutDeLaRequisition = (Requisitions.Statut)lecture.GetInt16(9); req.NoCredit = lecture.GetString(10);
                        req.ModeDeRetourDeLaRequisition = (Requisitions.ModeDeRetour)lecture.GetInt16(11); req.NoRetour = lecture.GetString(12); req.FraisRetour = lecture.GetDecimal(13); req.FraisTransport = lecture.GetDecimal(14); req.TauxTaxe1 = lecture.GetDecimal(15);
                        req.TauxTaxe2 = lecture.GetDecimal(16); req.Taxe1Exempter = Convert.ToBoolean(lecture.GetInt16(17)); req.Taxe2Exempter = Convert.ToBoolean(lecture.GetInt16(18)); req.Expedie1 = lecture.GetString(19); req.Expedie2 = lecture.GetString(20);
                        req.Expedie3 = lecture.GetString(21); req.Expedie4 = lecture.GetString(22); req.Description = lecture.GetString(23); req.TransportPaye = lecture.GetDecimal(24); req.Transporteur = lecture.GetString(25);
                    }
                    cmd.Connection.Close();
                    return req;
                }
            }

            /// <summary>
            /// Fetches one detail row whose idrequisitions_detail equals id, or returns null when
            /// none does.
            /// </summary>
            public Requisitions.RequisitionDetail GetDtlParId(int id)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    cmd.CommandText = "select * from requisitions_detail where idrequisitions_detail = @id;";
                    cmd.Connection.Open();

                    var lecture = cmd.ExecuteReader();
                    Requisitions.RequisitionDetail req = null;
                    if (lecture.Read())
                    {
                        // Columns 2, 7 and 8 are checked for NULL and, when NULL, leave those
                        // properties at whatever value the RequisitionDetail constructor gives
                        // them. Columns 3 to 6 have no check and must be non-NULL. Column 4
                        // becomes Deduit through Convert.ToBoolean, so any nonzero value means
                        // true.
                        req = new Requisitions.RequisitionDetail(lecture.GetInt32(0), lecture.GetInt32(1)); if (!lecture.IsDBNull(2)) req.IdStock = lecture.GetInt32(2); req.Cout = lecture.GetDecimal(3); req.Deduit = Convert.ToBoolean(lecture.GetInt16(4));
                        req.Quantite = lecture.GetDecimal(5); req.Succursale = lecture.GetInt32(6); if (!lecture.IsDBNull(7)) req.Description = lecture.GetString(7); if (!lecture.IsDBNull(8)) req.IdUniteMesure = lecture.GetInt32(8);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return req;
                }
            }

            /// <summary>
            /// Loads every detail row belonging to one requisition. The database and address
            /// arguments default to null and are passed unchanged to Connexion, unlike the header
            /// readers, which use Connexion(true).
            /// </summary>
            public List<Requisitions.RequisitionDetail> GetLstDtlParIdRequisition(int idRequisition, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idRequisition;
                    cmd.CommandText = "select * from requisitions_detail where idrequisitions = @id;";
                    cmd.Connection.Open();

                    var lecture = cmd.ExecuteReader();
                    // The list is created before reading, so a requisition with no details yields
                    // an empty list rather than null.
                    List<Requisitions.RequisitionDetail> req = new List<Requisitions.RequisitionDetail>();
                    // Rows are added in whatever order the server returns them, because the query
                    // has no ORDER BY.
                    while (lecture.Read())
                    {
                        // The mapping, including the NULL checks on columns 2, 7 and 8, matches
                        // GetDtlParId and must be changed together with it.
                        var r = new Requisitions.RequisitionDetail(lecture.GetInt32(0), lecture.GetInt32(1)); if (!lecture.IsDBNull(2)) r.IdStock = lecture.GetInt32(2); r.Cout = lecture.GetDecimal(3); r.Deduit = Convert.ToBoolean(lecture.GetInt16(4));
                        r.Quantite = lecture.GetDecimal(5); r.Succursale = lecture.GetInt32(6); if (!lecture.IsDBNull(7)) r.Description = lecture.GetString(7); if (!lecture.IsDBNull(8)) r.IdUniteMesure = lecture.GetInt32(8);
                        req.Add(r);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return req;
                }
            }

            /// <summary>
            /// Counts the detail rows of a requisition. A requisition with no rows gives 0.
            /// </summary>
            public int GetNbreProduit(int idRequisition, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idRequisition;
                    cmd.CommandText = "select count(idrequisitions_detail) from requisitions_detail where idrequisitions = @id;";
                    cmd.Connection.Open();

                    int nbre = 0;
                    // ExecuteScalar returns only the first column of the first row, which here is
                    // the count.
                    var lecture = cmd.ExecuteScalar();

                    // The connection is closed before the result is converted; the scalar is
                    // already in memory, so no open reader depends on the connection.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // COUNT in MySQL yields a 64-bit value. Convert.ToInt32 accepts it where a
                    // direct cast of the boxed value to int would fail, and the null and DBNull
                    // guard keeps nbre at 0 if no value comes back.
                    if (lecture != null && lecture.GetType() != typeof(DBNull)) nbre = Convert.ToInt32(lecture);
                    return nbre;
                }
            }

            /// <summary>
            /// Lists the deduction rows linked to one detail row by idrequisitions_detail. The
            /// result is empty, not null, when none exist.
            /// </summary>
            public List<Requisitions.DetailDeduit> GetLstDetailDeduit(int idReqDtl, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    var cmd = connexion.MySqlCommande;
                    // The parameter is named @idDtl, and the name must match the placeholder in
                    // the query text.
                    cmd.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idReqDtl;
                    cmd.CommandText = "select * from requisitions_detail_deduit where idrequisitions_detail = @idDtl;";
                    cmd.Connection.Open();

                    var lecture = cmd.ExecuteReader();
                    List<Requisitions.DetailDeduit> det = new List<Requisitions.DetailDeduit>();
                    while (lecture.Read())
                    {
                        // Each row passes columns 0 and 1 as integers and column 2 as a decimal
                        // straight to the DetailDeduit constructor, with no NULL checks, so all
                        // three columns must be non-NULL.
                        det.Add(new Requisitions.DetailDeduit(lecture.GetInt32(0), lecture.GetInt32(1), lecture.GetDecimal(2)));
                    }
                    cmd.Connection.Close();
                    // Parameters are cleared after closing, as in the other parameterised readers.
                    cmd.Parameters.Clear();
                    return det;
                }
            }
            #endregion
        }
    }
}
