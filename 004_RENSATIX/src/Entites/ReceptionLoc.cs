/*
 * Maps rows of the reception_loc table, each a quantity of one reception placed at one location
 * with a transferred flag, to objects, and writes them back. Every write, delete and lookup comes
 * in two forms. One form builds its own Connexion and opens and closes the connection itself. The
 * other takes a MySqlCommand whose connection the caller has already opened, so several calls can
 * share that connection. Each method clears the command's parameters when it finishes, so the same
 * command can be passed to the next call.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public class ReceptionLoc
    {
        /// <summary>
        /// Key of the row. It is set by the constructor and replaced by the generated key after
        /// either Insert overload.
        /// </summary>
        private int idReceptionLoc;
        private int idReception;
        private int idLocalisation;
        /// <summary>
        /// Starts at 0 and false until they are set through the properties or read from the
        /// database.
        /// </summary>
        private decimal quantite;
        private bool transfere;

        /// <summary>
        /// Only the Insert methods write this value. Update does not write the location column, so
        /// changing it on a saved object is not stored.
        /// </summary>
        public int IdLocalisation {
            get
            {
                return idLocalisation;
            }
            set
            {
                idLocalisation = value;
            }
        }

        /// <summary>
        /// Both identifiers are read-only from outside, so a row's reception cannot be changed
        /// through this class.
        /// </summary>
        public int IdReception { get => idReception; }

        public int IdReceptionLoc { get => idReceptionLoc; }

        public decimal Quantite {
            get
            {
                return quantite;
            }
            set
            {
                quantite = value;
            }
        }

        public bool Transfere {
            get
            {
                return transfere;
            }
            set
            {
                transfere = value;
            }
        }

        /// <summary>
        /// Quantity and transferred flag are left at their defaults and must be set before
        /// inserting.
        /// </summary>
        public ReceptionLoc(int idRecLoc, int idRec, int idLoc)
        {
            idReceptionLoc = idRecLoc;
            idReception = idRec;
            idLocalisation = idLoc;
        }

        /// <summary>
        /// Opens and closes its own connection. It then reads back the generated key so that Update
        /// and Delete target the new row.
        /// </summary>
        public void Insert()
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idReception", MySqlDbType.Int32).Value = idReception;
                commande.Parameters.Add("@idLocalisation", MySqlDbType.Int32).Value = idLocalisation;
                commande.Parameters.Add("@quantite", MySqlDbType.Decimal).Value = quantite;
                // The flag is stored as a small integer, 1 for true and 0 for false.
                commande.Parameters.Add("@trans", MySqlDbType.Int16).Value = Convert.ToInt16(transfere);

                // The positional values list depends on the table's column order. The leading null
                // lets the database generate the key.
                commande.CommandText = "insert into reception_loc values(null, @idReception, @idLocalisation, @quantite, @trans);";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                idReceptionLoc = Convert.ToInt32(commande.LastInsertedId);
                commande.Connection.Close();
                // Clearing lets the same command be reused without these parameter names already
                // present.
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Expects the caller's command to have an open connection. It does not open or close
        /// anything, which lets several inserts run on one connection.
        /// </summary>
        public void Insert(MySqlCommand commande)
        {
            commande.Parameters.Add("@idReception", MySqlDbType.Int32).Value = idReception;
            commande.Parameters.Add("@idLocalisation", MySqlDbType.Int32).Value = idLocalisation;
            commande.Parameters.Add("@quantite", MySqlDbType.Decimal).Value = quantite;
            commande.Parameters.Add("@trans", MySqlDbType.Int16).Value = Convert.ToInt16(transfere);

            commande.CommandText = "insert into reception_loc values(null, @idReception, @idLocalisation, @quantite, @trans);";
            commande.ExecuteNonQuery();
            idReceptionLoc = Convert.ToInt32(commande.LastInsertedId);
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Connects through the given database and address instead of the default connection.
        /// Unlike Insert, it does not read back the generated key, so IdReceptionLoc keeps its
        /// constructor value.
        /// </summary>
        public void InsertMobile(string database = null, string address = null)
        {
            using (Connexion connexion = new Connexion(database, address, true, 0, null, null))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idReception", MySqlDbType.Int32).Value = idReception;
                commande.Parameters.Add("@idLocalisation", MySqlDbType.Int32).Value = idLocalisation;
                commande.Parameters.Add("@quantite", MySqlDbType.Decimal).Value = quantite;
                commande.Parameters.Add("@trans", MySqlDbType.Int16).Value = Convert.ToInt16(transfere);

                commande.CommandText = "insert into reception_loc values(null, @idReception, @idLocalisation, @quantite, @trans);";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes only quantity and transferred flag for the row whose key is idReceptionLoc.
        /// Reception and location stay as stored.
        /// </summary>
        public void Update()
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idReceptionLoc;
                commande.Parameters.Add("@quantite", MySqlDbType.Double).Value = quantite;
                commande.Parameters.Add("@trans", MySqlDbType.Int16).Value = Convert.ToInt16(transfere);

                commande.CommandText = "update reception_loc set quantite = @quantite, transfere = @trans where idreception_loc = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same update on the caller's open command. The caller keeps ownership of the connection.
        /// </summary>
        public void Update(MySqlCommand commande)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idReceptionLoc;
            commande.Parameters.Add("@quantite", MySqlDbType.Double).Value = quantite;
            commande.Parameters.Add("@trans", MySqlDbType.Int16).Value = Convert.ToInt16(transfere);

            commande.CommandText = "update reception_loc set quantite = @quantite, transfere = @trans where idreception_loc = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Removes the row matching idReceptionLoc through its own connection.
        /// </summary>
        public void Delete()
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idReceptionLoc;

                commande.CommandText = "delete from reception_loc where idreception_loc = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Deletes through the caller's open command without opening or closing it.
        /// </summary>
        public void Delete(MySqlCommand commande)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idReceptionLoc;

            commande.CommandText = "delete from reception_loc where idreception_loc = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Returns true when at least one supplier invoice detail points at this row and its
        /// invoice is not reversed (renverser = 0) and has a type other than 1. Invoices of type 1
        /// or reversed invoices do not count.
        /// </summary>
        public bool EstComptabilise(MySqlCommand commande)
        {
            // The parameter is named @idRec but carries this row's own key, matched against
            // dtl.idreception_loc.
            commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idReceptionLoc;
            commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 1;

            commande.CommandText = "select dtl.idfacture_detail from fournisseur_s_facture_detail as dtl " +
                "join fournisseur_s_facture as f on f.idfacture = dtl.idfacture and f.renverser = 0 and f.type <> @type" +
                " where dtl.idreception_loc = @idRec;";

            MySqlDataReader dr = commande.ExecuteReader();
            bool hasRows = dr.HasRows;
            // The reader is disposed before returning so the caller's command and connection can
            // run another query.
            dr.Dispose();
            commande.Parameters.Clear();

            return hasRows;
        }

        /// <summary>
        /// Loads every location row of one reception. It returns an empty list when the reception
        /// has none.
        /// </summary>
        public static List<ReceptionLoc> GetLstReceptionLocParIdReception(int idReception)
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idReception;

                commande.CommandText = "select * from reception_loc where idreception = @id;";
                commande.Connection.Open();

                MySqlDataReader dr = commande.ExecuteReader();

                List<ReceptionLoc> lstReceptionLoc = new List<ReceptionLoc>();
                while (dr.Read())
                {
                    // Columns are read by position from select *: 0 key, 1 reception, 2 location,
                    // 3 quantity, 4 transferred flag.
                    ReceptionLoc receptionLoc = new ReceptionLoc(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2));

                    receptionLoc.quantite = dr.GetDecimal(3);
                    // Any nonzero stored value becomes true.
                    receptionLoc.transfere = Convert.ToBoolean(dr.GetInt16(4));

                    lstReceptionLoc.Add(receptionLoc);
                }
                commande.Connection.Close();
                commande.Parameters.Clear();
                return lstReceptionLoc;
            }
        }

        /// <summary>
        /// Same lookup on the caller's open command. The reader is disposed, not the connection, so
        /// the command stays usable.
        /// </summary>
        public static List<ReceptionLoc> GetLstReceptionLocParIdReception(MySqlCommand commande, int idReception)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idReception;

            commande.CommandText = "select * from reception_loc where idreception = @id;";

            MySqlDataReader dr = commande.ExecuteReader();

            List<ReceptionLoc> lstReceptionLoc = new List<ReceptionLoc>();
            while (dr.Read())
            {
                ReceptionLoc receptionLoc = new ReceptionLoc(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2));

                receptionLoc.quantite = dr.GetDecimal(3);
                receptionLoc.transfere = Convert.ToBoolean(dr.GetInt16(4));

                lstReceptionLoc.Add(receptionLoc);
            }
            dr.Dispose();
            commande.Parameters.Clear();
            return lstReceptionLoc;
        }

        /// <summary>
        /// Returns one object per location, holding the summed quantity of all reception rows
        /// reached through order lines whose sequence_bv equals the argument. For example, rows of
        /// 2 and 3 at location 5 yield one object with quantity 5.
        /// </summary>
        public static List<ReceptionLoc> GetLstReceptionLocPourLivraisonParIdLigneTransac(int idLigneTransac)
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                // The sum is cast to decimal(12,4) so GetDecimal can read it. Key, reception and
                // transferred columns are not aggregated, so each comes from a single row of its
                // group.
                commande.CommandText = "select dtl.idreception_loc, dtl.idreception, dtl.idlocalisation, cast(sum(dtl.quantite) as decimal(12,4)), dtl.transfere" +
                    " from detail_commande as c" +
                    " join reception as r on r.idligne = c.idlignecommande" +
                    " join reception_loc as dtl on dtl.idreception = r.idreception" +
                    " where c.sequence_bv = @idLigneTransac group by dtl.idlocalisation;";

                commande.Connection.Open();

                MySqlDataReader dr = commande.ExecuteReader();

                List<ReceptionLoc> lstReceptionLoc = new List<ReceptionLoc>();
                while (dr.Read())
                {
                    ReceptionLoc receptionLoc = new ReceptionLoc(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2));

                    receptionLoc.quantite = dr.GetDecimal(3);
                    receptionLoc.transfere = Convert.ToBoolean(dr.GetInt16(4));

                    lstReceptionLoc.Add(receptionLoc);
                }
                commande.Connection.Close();
                commande.Parameters.Clear();
                return lstReceptionLoc;
            }
        }

        /// <summary>
        /// Finds the reception location row with the highest key among all receptions of order
        /// lines for the given stock id.
        /// </summary>
        public static ReceptionLoc GetDerniereReceptionLocParIdStck(int idStck)
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

                commande.CommandText = "select dtl.* from detail_commande as c" +
                    " join reception as r on r.idligne = c.idlignecommande" +
                    " join reception_loc as dtl on dtl.idreception = r.idreception" +
                    " where c.idstock = @idStck order by dtl.idreception_loc desc limit 1;";
                commande.Connection.Open();

                MySqlDataReader dr = commande.ExecuteReader();

                // Stays null when no row matches, so callers must check for null.
                ReceptionLoc receptionLoc = null;
                if (dr.Read())
                {
                    receptionLoc = new ReceptionLoc(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2));

                    receptionLoc.quantite = dr.GetDecimal(3);
                    receptionLoc.transfere = Convert.ToBoolean(dr.GetInt16(4));
                }
                commande.Connection.Close();
                commande.Parameters.Clear();
                return receptionLoc;
            }
        }
    }
}
