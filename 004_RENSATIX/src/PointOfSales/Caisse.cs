/*
 * Models a cash register as a row of pos_caisse, with an id, a name and an amount, and logs
 * register movements as rows of pos_caisse_suivi through the nested SuiviCaisse. Each persistence
 * method builds its own Connexion from the optional database and address and takes its
 * MySqlCommand. It binds parameters, opens the connection, runs one statement and closes it again.
 * Both Insert methods then copy the server-generated key back into the object's id property.
 */
using MySqlConnector;
using System;
using System.Linq;

namespace RENSATIX.PointOfSales
{
    public class Caisse
    {
        public int IdCaisse { get;set; }
        public string Nom { get; set; }
        public decimal Montant { get; set; }

        public Caisse(int idcaisse, string nom, decimal montant)
        {
            this.IdCaisse = idcaisse;
            this.Nom = nom;
            this.Montant = montant;
        }

        public string MontantString
        {
            // N2 uses the current culture's separators with two decimals, so 1234.5 shows as
            // "$1,234.50" under an English culture; the dollar sign is fixed whatever the culture.
            get { return "$" + Montant.ToString("N2"); }
        }

        public void Insert(string database = null, string address = null)
        {
            using (Connexion cnn = new Connexion(database,address))
            {
                MySqlCommand cmm = cnn.MySqlCommande;

                cmm.Parameters.Add("@idcaisse", MySqlDbType.Int32).Value = this.IdCaisse;
                cmm.Parameters.Add("@nom", MySqlDbType.String).Value = this.Nom;
                cmm.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = this.Montant;

                // Values are positional and must follow the column order of pos_caisse; the null
                // in the first column leaves the key to the server, which is read back after
                // execution.
                cmm.CommandText = "insert into pos_caisse values(null, @nom, @mtn);";

                cmm.Connection.Open();
                cmm.ExecuteNonQuery();
                cmm.Connection.Close();
                cmm.Parameters.Clear();
                // LastInsertedId stays readable after the connection is closed and the parameters
                // cleared; Convert.ToInt32 throws OverflowException if the key exceeds the int
                // range.
                this.IdCaisse = Convert.ToInt32(cmm.LastInsertedId);
            }
        }

        public void Update(string database = null, string address = null)
        {
            using (Connexion cnn = new Connexion(database,address))
            {
                MySqlCommand cmm = cnn.MySqlCommande;

                cmm.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdCaisse;
                cmm.Parameters.Add("@nom", MySqlDbType.String).Value = this.Nom;
                cmm.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = this.Montant;

                // No check is made on the affected row count, so an IdCaisse that matches no row
                // returns without error.
                cmm.CommandText = "update pos_caisse set nom = @nom, montant = @mtn where idcaisse = @id;";

                cmm.Connection.Open();
                cmm.ExecuteNonQuery();
                cmm.Connection.Close();
            }
        }

        public void Delete(string database = null, string address = null)
        {
            using (Connexion cnn = new Connexion(database,address))
            {
                MySqlCommand cmm = cnn.MySqlCommande;

                cmm.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdCaisse;

                // As with Update, deleting an id that does not exist changes nothing and raises
                // nothing.
                cmm.CommandText = "delete from pos_caisse where idcaisse = @id;";

                cmm.Connection.Open();

                cmm.ExecuteNonQuery();
                cmm.Connection.Close();
            }
        }
        public class SuiviCaisse
        {
            /// <summary>
            /// Members take the integers 0, 1 and 2 in declaration order, and that integer is what
            /// gets stored, so reordering or inserting members changes the meaning of rows already
            /// saved.
            /// </summary>
            public enum ActionPosee
            {
                remboursement,
                vente,
                ajustement
            }

            public int IdSuiviCaisse { get; set; }
            public int IdCaisse { get; set; }
            public int IdSuccursale { get; set; }
            public int IdUsager { get; set; }
            public DateTime Date { get; set; }
            public decimal ValeurModifie { get; set; }
            public SuiviCaisse.ActionPosee Action { get; set; }
            public int? IdTransaction { get; set; }
            public decimal ValeurTotale { get; set; }

            public SuiviCaisse(int idsuivicaisse, int idcaisse, int idsuccursale, int idusager, DateTime date,
                SuiviCaisse.ActionPosee action, decimal valeurModifie, int? idtransaction, decimal total)
            {
                this.IdSuiviCaisse = idsuivicaisse;
                this.IdCaisse = idcaisse;
                this.IdSuccursale = idsuccursale;
                this.IdUsager = idusager;
                this.Date = date;
                this.ValeurModifie = valeurModifie;
                this.Action = action;
                this.IdTransaction = idtransaction;
                this.ValeurTotale = total;
            }
            public string TotalString
            {
                get { return "$" + ValeurTotale.ToString("N2"); }
            }
            public string ValeurModifieString
            {
                get { return "$" + ValeurModifie.ToString("N2"); }
            }

            public void Insert(string database = null, string address = null)
            {
                // A transaction id of 0 is treated as "no transaction" and becomes null, so the
                // object itself is changed before any row is written.
                if (this.IdTransaction == 0)
                {
                    this.IdTransaction = null;
                }

                using (Connexion cnn = new Connexion(database,address))
                {
                    MySqlCommand cmm = cnn.MySqlCommande;

                    cmm.Parameters.Add("@idcaisse", MySqlDbType.Int32).Value = this.IdCaisse;
                    cmm.Parameters.Add("@idsucc", MySqlDbType.Int32).Value = this.IdSuccursale;
                    cmm.Parameters.Add("@idusager", MySqlDbType.Int32).Value = this.IdUsager;
                    cmm.Parameters.Add("@date", MySqlDbType.DateTime).Value = this.Date;
                    // The enum is stored as its integer value, 0 to 2, in a small integer
                    // parameter.
                    cmm.Parameters.Add("@action", MySqlDbType.Int16).Value = (int)this.Action;
                    cmm.Parameters.Add("@valmodifie", MySqlDbType.Decimal).Value = this.ValeurModifie;
                    cmm.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = this.IdTransaction;
                    cmm.Parameters.Add("@valtotale", MySqlDbType.Decimal).Value = this.ValeurTotale;

                    // Positional values again: the order must match the columns of
                    // pos_caisse_suivi, with the null first column left for the generated key.
                    cmm.CommandText = "insert into pos_caisse_suivi values(null, @idcaisse, @idsucc, @idusager, @date, @action, @valmodifie,@idtransaction,@valtotale);";

                    cmm.Connection.Open();
                    cmm.ExecuteNonQuery();
                    cmm.Connection.Close();
                    cmm.Parameters.Clear();
                    // Same key read-back as in Caisse.Insert, so the instance carries its new
                    // IdSuiviCaisse once the call returns.
                    this.IdSuiviCaisse = Convert.ToInt32(cmm.LastInsertedId);
                }
            }

            /// <summary>
            /// Gives the English label when isAnglais is true and the French one otherwise; a value
            /// outside the three members, such as (ActionPosee)5, yields an empty string.
            /// </summary>
            public static string ActionPoseeToString(ActionPosee action, bool isAnglais)
            {
                switch (action)
                {
                    case ActionPosee.ajustement:
                        return isAnglais ? "Adjustment" : "Ajustement";
                    case ActionPosee.vente:
                        return isAnglais ? "Sale" : "Vente";
                    case ActionPosee.remboursement:
                        return isAnglais ? "Refund" : "Remboursement";
                    default:
                        return string.Empty;

                }
            }

            /// <summary>
            /// These display fields are set neither by the constructor nor by Insert, so they stay
            /// null until the caller assigns them.
            /// </summary>
            public string ActionPoseeString;
            public string NomUsager;
            public string Succursale;
            public string DateString;
            public string HeureString;
            public string Reference;
        }
    }
}
