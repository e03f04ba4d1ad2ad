/*
 * Keeps one client activity record and writes it to the client_s_activite table through the
 * command that a Connexion supplies. Insert adds a row and copies the key the database generated
 * back into IdActivite. Update rewrites the row whose key equals IdActivite, so that id must first
 * come from Insert or from the constructor. Both methods first turn a transaction id of zero or
 * below into null.
 */
using MySqlConnector;
using System;
using System.Windows.Forms;


namespace RENSATIX.CRM
{
    public class Activite
    {
        public int IdActivite { get; set; }
        public string Detail { get; set; }
        public int IdClient { get; set; }
        public int IdUsager { get; set; }
        public int? IdTransaction { get; set; }
        public int? Reference { get; set; }

        /// <summary>
        /// Reference is not set here and stays null.
        /// </summary>
        public Activite(int idActivite, string detail, int idClient, int idUsager, int? idTransaction)
        {
            this.IdActivite = idActivite;
            this.Detail = detail;
            this.IdClient = idClient;
            this.IdUsager = idUsager;
            this.IdTransaction = idTransaction;
        }

        public void Insert()
        {
            // A comparison with a null int? is false, so null stays null. A value of 0 or -3
            // becomes null, while 7 is kept. The property itself is changed, not only the value
            // sent to the database.
            if (IdTransaction <= 0) IdTransaction = null;
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand sqlCommande = connexion.MySqlCommande;
                sqlCommande.Parameters.Add("@detail", MySqlDbType.String).Value = this.Detail;
                sqlCommande.Parameters.Add("@idusager", MySqlDbType.String).Value = this.IdUsager;
                sqlCommande.Parameters.Add("@idclient", MySqlDbType.String).Value = this.IdClient;
                sqlCommande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = this.IdTransaction;

                // The values are positional, so their order must match the table's columns. The
                // leading null leaves the key to the database, which LastInsertedId then reports.
                sqlCommande.CommandText = "insert into client_s_activite values(null,@detail,@idclient,@idusager,@idtransaction);";
                sqlCommande.Connection.Open();
                sqlCommande.ExecuteNonQuery();
                sqlCommande.Connection.Close();
                sqlCommande.Parameters.Clear();

                // LastInsertedId is a long. Convert.ToInt32 throws OverflowException for a key
                // above Int32.MaxValue.
                this.IdActivite = Convert.ToInt32(sqlCommande.LastInsertedId);
            }
        }

        public void Update()
        {
            if (IdTransaction <= 0) IdTransaction = null;
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand sqlCommande = connexion.MySqlCommande;
                sqlCommande.Parameters.Add("@idactivite", MySqlDbType.String).Value = this.IdActivite;
                sqlCommande.Parameters.Add("@detail", MySqlDbType.String).Value = this.Detail;
                sqlCommande.Parameters.Add("@idusager", MySqlDbType.String).Value = this.IdUsager;
                sqlCommande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = this.IdTransaction;

                // The row's client is left as it is. Only the detail, user and transaction are
                // rewritten, for the row matched on IdActivite.
                sqlCommande.CommandText = "update client_s_activite set detail = @detail,id_usager = @idusager,id_transaction = @idtransaction where idactivite = @idactivite ";
                sqlCommande.Connection.Open();
                sqlCommande.ExecuteNonQuery();
                sqlCommande.Connection.Close();
                sqlCommande.Parameters.Clear();
            }
        }

        public class Suivi
        {


            public Suivi()
            {

            }

            public int IdActivite { get; set; }

        }

    }


}
