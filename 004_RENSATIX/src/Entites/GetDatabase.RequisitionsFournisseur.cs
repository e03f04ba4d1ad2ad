/*
 * Reads rows of requisition_fournisseur into RequisitionFournisseur objects: one looked up by
 * numero, one by idrequisition_fournisseur, and the one with the smallest id. A fourth method
 * counts the rows. Every method builds its own Connexion from the optional database and address,
 * then sets the parameters and SQL, opens, reads at most one row, closes and clears the parameters
 * before the using block disposes the connexion. The three lookups map select * by column
 * position, so the table's column order must match the indexes read.
 */
using MySqlConnector;
using System;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        /// <summary>
        /// Reads supplier return requisitions; lookups return null when no row matches.
        /// </summary>
        public partial class RequisitionsFournisseur
        {
            #region Constructeur
            
            public RequisitionsFournisseur() { }

            #endregion

            #region methode

            /// <summary>
            /// Null database and address are passed unchanged to Connexion, which decides the
            /// target. The result is null when no requisition has this number.
            /// </summary>
            public RequisitionFournisseur GetRequisitionFournisseurParNum(int num, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address)) 
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@num", MySqlDbType.Int32).Value = num;
                    // Matches on the numero column, not the primary key; if several rows share a
                    // number, only the first one the server returns is used.
                    cmd.CommandText = "select * from requisition_fournisseur where numero = @num;";
                    cmd.Connection.Open();

                    var lecture = cmd.ExecuteReader();
                    RequisitionFournisseur req = null;
                    if (lecture.Read()) 
                    {
                        // The constructor receives nulls for the nullable columns 4 to 6 and 9 to
                        // 14, which are then filled only when not NULL; columns 0 to 3, 7, 8 and
                        // 15 must be non-null or the getter throws.
                        req = new RequisitionFournisseur(lecture.GetInt32(0), lecture.GetInt32(1), lecture.GetInt32(2), lecture.GetDateTime(3), null, null, null, (RequisitionFournisseur.Status)lecture.GetInt16(7), (RequisitionFournisseur.ModeDeRetour)lecture.GetInt16(8), null, null, null, null, null, null, lecture.GetInt32(15));
                        // Each optional property is assigned only for a non-null column, so
                        // otherwise it keeps what the constructor made of its null argument.
                        // Columns 7 and 8 are read as Int16 and cast to Status and ModeDeRetour. A
                        // stored value outside either enum still casts without error.
                        if (!lecture.IsDBNull(4)) req.DateFermeture = lecture.GetDateTime(4);
                        if (!lecture.IsDBNull(5)) req.DateEnCours = lecture.GetDateTime(5);
                        if (!lecture.IsDBNull(6)) req.DateEnTransit = lecture.GetDateTime(6);
                        if (!lecture.IsDBNull(9)) req.Transporteur = lecture.GetString(9);
                        if (!lecture.IsDBNull(10)) req.ExpedieA1 = lecture.GetString(10);
                        if (!lecture.IsDBNull(11)) req.ExpedieA2 = lecture.GetString(11);
                        if (!lecture.IsDBNull(12)) req.ExpedieA3 = lecture.GetString(12);
                        if (!lecture.IsDBNull(13)) req.ExpedieA4 = lecture.GetString(13);
                        if (!lecture.IsDBNull(14)) req.Description = lecture.GetString(14);
                    }
                    cmd.Connection.Close();
                    // Clearing the parameters leaves the connexion's command without @num once the
                    // method returns.
                    cmd.Parameters.Clear();
                    return req;
                }
            }

            /// <summary>
            /// Uses the same mapping as the lookup by number, but matches on
            /// idrequisition_fournisseur. Returns null when no row has the id.
            /// </summary>
            public RequisitionFournisseur GetRequisitionFournisseurParId(int id, string database = null, string address = null, bool pooling = true)
            {
                // The pooling flag is forwarded to Connexion so this lookup can be run with
                // pooling turned off.
                using (Connexion connexion = new Connexion(database, address, pooling)) 
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    cmd.CommandText = "select * from requisition_fournisseur where idrequisition_fournisseur = @id;";
                    cmd.Connection.Open();

                    var lecture = cmd.ExecuteReader();
                    RequisitionFournisseur req = null;
                    if (lecture.Read())
                    {
                        // This positional mapping is repeated in all three lookups, so a change to
                        // the table's column order must be made in each of them.
                        req = new RequisitionFournisseur(lecture.GetInt32(0), lecture.GetInt32(1), lecture.GetInt32(2), lecture.GetDateTime(3), null, null, null, (RequisitionFournisseur.Status)lecture.GetInt16(7), (RequisitionFournisseur.ModeDeRetour)lecture.GetInt16(8), null, null, null, null, null, null, lecture.GetInt32(15));
                        if (!lecture.IsDBNull(4)) req.DateFermeture = lecture.GetDateTime(4);
                        if (!lecture.IsDBNull(5)) req.DateEnCours = lecture.GetDateTime(5);
                        if (!lecture.IsDBNull(6)) req.DateEnTransit = lecture.GetDateTime(6);
                        if (!lecture.IsDBNull(9)) req.Transporteur = lecture.GetString(9);
                        if (!lecture.IsDBNull(10)) req.ExpedieA1 = lecture.GetString(10);
                        if (!lecture.IsDBNull(11)) req.ExpedieA2 = lecture.GetString(11);
                        if (!lecture.IsDBNull(12)) req.ExpedieA3 = lecture.GetString(12);
                        if (!lecture.IsDBNull(13)) req.ExpedieA4 = lecture.GetString(13);
                        if (!lecture.IsDBNull(14)) req.Description = lecture.GetString(14);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return req;
                }
            }

            /// <summary>
            /// count(column) skips rows whose idrequisition_fournisseur is NULL, and an empty table
            /// gives 0.
            /// </summary>
            public int GetNbreRequisitionFournisseur(string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address)) 
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.CommandText = "select count(idrequisition_fournisseur) from requisition_fournisseur;";
                    cmd.Connection.Open();

                    // count() always returns exactly one row, so Read succeeds whenever the query
                    // runs; it is read as Int32, which assumes the count fits.
                    var lecture = cmd.ExecuteReader();
                    int nbre = 0;
                    if (lecture.Read()) nbre = lecture.GetInt32(0);
                    // No parameter was added, so there is nothing to clear before returning.
                    cmd.Connection.Close();
                    return nbre;
                }
            }

            /// <summary>
            /// Returns the requisition with the smallest idrequisition_fournisseur: with ids 4, 9
            /// and 12 it is the row with 4.
            /// </summary>
            public RequisitionFournisseur GetRequisitionFournisseurPremier(string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address)) 
                {
                    var cmd = connexion.MySqlCommande;
                    // An empty table makes min() NULL, so no row matches and null is returned.
                    cmd.CommandText = "select * from requisition_fournisseur where idrequisition_fournisseur = (select min(idrequisition_fournisseur) from requisition_fournisseur);";
                    cmd.Connection.Open();
                    
                    var lecture = cmd.ExecuteReader();
                    RequisitionFournisseur req = null;
                    if (lecture.Read()) 
                    {
                        // Uses the same positional mapping and NULL handling as the two lookups
                        // above.
                        req = new RequisitionFournisseur(lecture.GetInt32(0), lecture.GetInt32(1), lecture.GetInt32(2), lecture.GetDateTime(3), null, null, null, (RequisitionFournisseur.Status)lecture.GetInt16(7), (RequisitionFournisseur.ModeDeRetour)lecture.GetInt16(8), null, null, null, null, null, null, lecture.GetInt32(15));
                        if (!lecture.IsDBNull(4)) req.DateFermeture = lecture.GetDateTime(4);
                        if (!lecture.IsDBNull(5)) req.DateEnCours = lecture.GetDateTime(5);
                        if (!lecture.IsDBNull(6)) req.DateEnTransit = lecture.GetDateTime(6);
                        if (!lecture.IsDBNull(9)) req.Transporteur = lecture.GetString(9);
                        if (!lecture.IsDBNull(10)) req.ExpedieA1 = lecture.GetString(10);
                        if (!lecture.IsDBNull(11)) req.ExpedieA2 = lecture.GetString(11);
                        if (!lecture.IsDBNull(12)) req.ExpedieA3 = lecture.GetString(12);
                        if (!lecture.IsDBNull(13)) req.ExpedieA4 = lecture.GetString(13);
                        if (!lecture.IsDBNull(14)) req.Description = lecture.GetString(14);
                    }
                    cmd.Connection.Close();
                    // Parameters.Clear removes nothing here, since this query takes no parameter.
                    cmd.Parameters.Clear();
                    return req;
                }
            }

            #endregion
        }
    }
}
