/*
 * Maps one row of the reception table to an object and moves it to and from MySQL. Each insert,
 * update and lookup comes in two forms: one opens its own Connexion, and one works on a
 * MySqlCommand from the caller, which must already have an open connection. The caller-command
 * forms clear their parameters at the end so the same command can go on to the next call. Rows are
 * read by column position, in the order the insert writes them, so the insert statement and the
 * readers must change together. Insert puts the new key back on the object, and Update then uses
 * that key to find the row.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public class Reception
    {
        /// <summary>
        /// Stored as its integer value in the type column: commande is 0 and transfert is 1. Every
        /// query writes or filters by that number, so reordering the members would change what
        /// existing rows mean.
        /// </summary>
        public enum TypeReception
        {
            commande,
            transfert
        }

        /// <summary>
        /// Database key. The constructor sets it, Insert or AttribuerIdApresCreation overwrites it,
        /// and Update reads it to choose the row to change.
        /// </summary>
        int idReception;
        int idLigne;
        int idStock;
        string numero;
        string lotTeinture;
        DateTime date;
        double cout;
        double fraisTransport;
        TypeReception typeReception;

        /// <summary>
        /// No insert, update or select in this class writes or reads this field.
        /// GetQuantiteParIdReception returns its sum as a value and does not fill this field.
        /// </summary>
        public decimal Quantite;

        public int IdReception
        {
            get
            {
                return this.idReception;
            }
        }

        public int IdLigne
        {
            get
            {
                return this.idLigne;
            }
        }

        public int IdStock
        {
            get
            {
                return this.idStock;
            }
        }

        public string Numero
        {
            get
            {
                return this.numero;
            }
        }

        /// <summary>
        /// Null until set. The insert methods replace null with an empty string before binding.
        /// </summary>
        public string LotTeinture
        {
            get
            {
                return this.lotTeinture;
            }
            set
            {
                this.lotTeinture = value;
            }
        }

        public DateTime Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
            }
        }

        public double Cout
        {
            get
            {
                return this.cout;
            }
            set
            {
                this.cout = value;
            }
        }

        public double FraisTransport
        {
            get
            {
                return this.fraisTransport;
            }
            set
            {
                this.fraisTransport = value;
            }
        }

        public TypeReception TypeDeReception
        {
            get
            {
                return this.typeReception;
            }
        }

        //constructeur
        public Reception(int idRec, string num, int idLigne, int idStock, TypeReception type)
        {
            // Fields not taken here keep their defaults until the properties or the readers below
            // set them: date is DateTime.MinValue, cout and fraisTransport are 0, and lotTeinture
            // is null.
            this.idReception = idRec;
            this.idLigne = idLigne;
            this.idStock = idStock;
            this.numero = num;
            this.typeReception = type;
        }

        public void Insert()
        {
            // An empty string is stored instead of NULL because the readers call GetString on
            // column 6, and that call needs a non-null value.
            if (this.LotTeinture == null)
                LotTeinture = String.Empty;

            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commande = cnx.MySqlCommande;
                commande.Parameters.Add("@ligne", MySqlDbType.Int32).Value = this.idLigne;
                commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = this.idStock;
                commande.Parameters.Add("@numero", MySqlDbType.String).Value = this.numero;
                commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = this.lotTeinture;
                // Only the calendar day is bound. A value of 14:30 on some day is stored as that
                // day with no time, and the readers get it back at midnight.
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = this.date.Date;
                commande.Parameters.Add("@cout", MySqlDbType.Double).Value = this.cout;
                commande.Parameters.Add("@transport", MySqlDbType.Double).Value = this.fraisTransport;
                // The enum is sent as its number, so transfert goes in as 1.
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)this.typeReception;
                // Values are positional. Column 0 gets null so the database assigns the key;
                // columns 1 to 8 then get numero, ligne, date, idStock, cout, lotTeinture,
                // transport and type. The readers use these same indices.
                commande.CommandText = "insert into reception values(null, @numero, @ligne, @date, @idStock, @cout, @lotTeinture, @transport, @type);";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                // Reads the key the database assigned to the new row, so a later Update targets
                // that row.
                this.idReception = Convert.ToInt32(commande.LastInsertedId);
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Runs the same insert on the caller's command. This method does not open or close
        /// anything, so several inserts can share one connection the caller controls.
        /// </summary>
        public void Insert(MySqlCommand commande)
        {
            if (this.LotTeinture == null)
                LotTeinture = String.Empty;

            commande.Parameters.Add("@ligne", MySqlDbType.Int32).Value = this.idLigne;
            commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = this.idStock;
            commande.Parameters.Add("@numero", MySqlDbType.String).Value = this.numero;
            commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = this.lotTeinture;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = this.date.Date;
            commande.Parameters.Add("@cout", MySqlDbType.Double).Value = this.cout;
            commande.Parameters.Add("@transport", MySqlDbType.Double).Value = this.fraisTransport;
            commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)this.typeReception;
            commande.CommandText = "insert into reception values(null, @numero, @ligne, @date, @idStock, @cout, @lotTeinture, @transport, @type);";
            commande.ExecuteNonQuery();
            this.idReception = Convert.ToInt32(commande.LastInsertedId);
            // Clearing lets the caller pass the same command to the next method without adding
            // @ligne and the other names a second time.
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Same insert as Insert(), but against the database and address given, or the defaults
        /// when they are null. A null dye lot is saved as an empty string, as in Insert().
        /// </summary>
        public void InsertMobile(string database = null, string address = null)
        {
            // Null is replaced with an empty string for the same reason as in Insert: the readers
            // expect a string in column 6.
            if (this.LotTeinture == null)
                LotTeinture = String.Empty;

            using (Connexion cnx = new Connexion(database, address, true))
            {
                MySqlCommand commande = cnx.MySqlCommande;
                commande.Parameters.Add("@ligne", MySqlDbType.Int32).Value = this.idLigne;
                commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = this.idStock;
                commande.Parameters.Add("@numero", MySqlDbType.String).Value = this.numero;
                commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = this.lotTeinture;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = this.date.Date;
                commande.Parameters.Add("@cout", MySqlDbType.Double).Value = this.cout;
                commande.Parameters.Add("@transport", MySqlDbType.Double).Value = this.fraisTransport;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)this.typeReception;
                commande.CommandText = "insert into reception values(null, @numero, @ligne, @date, @idStock, @cout, @lotTeinture, @transport, @type)";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
                // Puts the assigned key on the object, as Insert does.
                this.idReception = Convert.ToInt32(commande.LastInsertedId);
            }
        }

        /// <summary>
        /// Rewrites only the date, cost, dye lot and transport fee of the row whose key is
        /// idReception. The number, line, stock and type keep their inserted values. If no row has
        /// that key, ExecuteNonQuery affects zero rows and nothing changes.
        /// </summary>
        public void Update()
        {
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commande = cnx.MySqlCommande;                
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.idReception;
                // The inserts replace a null lot with an empty string; this method binds
                // lotTeinture without that replacement.
                commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = this.lotTeinture;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = this.date.Date;
                commande.Parameters.Add("@cout", MySqlDbType.Double).Value = this.cout;
                commande.Parameters.Add("@transport", MySqlDbType.Double).Value = this.fraisTransport;
                commande.CommandText = "update reception set date = @date, cout = @cout, lotTeinture = @lotTeinture, fraistransport = @transport where idreception = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same update on the caller's open command. Parameters are cleared afterwards so the
        /// command can be reused.
        /// </summary>
        public void Update(MySqlCommand commande)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.idReception;
            commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = this.lotTeinture;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = this.date.Date;
            commande.Parameters.Add("@cout", MySqlDbType.Double).Value = this.cout;
            commande.Parameters.Add("@transport", MySqlDbType.Double).Value = this.fraisTransport;
            commande.CommandText = "update reception set date = @date, cout = @cout, lotTeinture = @lotTeinture, fraistransport = @transport where idreception = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        public void UpdateMobile(string database = null, string address = null)
        {
            using (Connexion cnx = new Connexion(database, address, true))
            {
                MySqlCommand commande = cnx.MySqlCommande;
                commande.Parameters.Add("@idReception", MySqlDbType.Int32).Value = this.idReception;
                commande.Parameters.Add("@ligne", MySqlDbType.Int32).Value = this.idLigne;
                commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = this.idStock;
                commande.Parameters.Add("@numero", MySqlDbType.String).Value = this.numero;
                commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = this.lotTeinture;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = this.date.Date;
                commande.Parameters.Add("@cout", MySqlDbType.Double).Value = this.cout;
                commande.Parameters.Add("@transport", MySqlDbType.Double).Value = this.fraisTransport;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)this.typeReception;
                commande.CommandText = "update reception set date = @date, cout = @cout, lotTeinture = @lotTeinture, fraistransport = @transport where idreception = @idReception;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Takes the largest key in the whole table as this object's id. On an empty table MAX
        /// returns NULL, ExecuteScalar returns DBNull, and the cast to int throws.
        /// </summary>
        public void AttribuerIdApresCreation()
        {
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commande = cnx.MySqlCommande;
                commande.CommandText = "select max(idreception) from reception;";
                commande.Connection.Open();
                this.idReception = (int)commande.ExecuteScalar();
                commande.Connection.Close();
            }
        }

        /// <summary>
        /// Same lookup on the caller's open command. No parameters are added, so there is nothing
        /// to clear.
        /// </summary>
        public void AttribuerIdApresCreation(MySqlCommand commande)
        {
            commande.CommandText = "select max(idreception) from reception;";
            this.idReception = (int)commande.ExecuteScalar();
        }

        //Obtenir par numéro
        public static List<Reception> GetReceptionParNumero(string numero, Reception.TypeReception type)
        {
            // Returns every row whose numero matches and whose type equals the given value, or an
            // empty list when none do. Numero is compared with LIKE, so a value without % or _
            // matches only equal numbers, while R% matches every number starting with R.
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commande = cnx.MySqlCommande;

                commande.Parameters.Add("@num", MySqlDbType.String).Value = numero;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                commande.CommandText = "select * from reception where numero like @num and type = @type;";
                commande.Connection.Open();
                MySqlDataReader reader = commande.ExecuteReader();

                List<Reception> receptions = new List<Reception>();

                while (reader.Read())
                {
                    // The constructor takes column 0 as the id, 1 as numero, 2 as ligne, 4 as
                    // stock and 8 as type. The other columns are written straight into the fields
                    // below.
                    Reception TempRec = new Reception(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), reader.GetInt32(4), (Reception.TypeReception)reader.GetInt16(8));
                    TempRec.date = reader.GetDateTime(3);
                    TempRec.cout = reader.GetDouble(5);
                    TempRec.lotTeinture = reader.GetString(6);
                    TempRec.fraisTransport = reader.GetDouble(7);   
                    receptions.Add(TempRec);
                }
                commande.Connection.Close();
                commande.Parameters.Clear();
                return receptions;
            }
        }

        //OBTENIR QUANTITE PAR ID RECEPTION
        public static decimal GetQuantiteParIdReception(int idreception)
        {
            // Adds up the quantite of the reception_loc rows that carry this reception key; for
            // example, rows of 2.5 and 1.5 give 4. SUM over no rows yields NULL, so the IsDBNull
            // check makes a reception with no rows return 0 instead of throwing.
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commande = cnx.MySqlCommande;

                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idreception;
                commande.CommandText = "select sum(quantite) from reception_loc where idreception = @id;";
                commande.Connection.Open();
                MySqlDataReader reader = commande.ExecuteReader();
                decimal valeur = 0;

                if (reader.Read() && !reader.IsDBNull(0))
                    valeur = reader.GetDecimal(0);

                commande.Connection.Close();
                commande.Parameters.Clear();
                return valeur;
            }
        }

        //Obtenir par id ligne
        public static Reception GetReceptionParIdLigne(int idLigne, Reception.TypeReception type)
        {
            // Looks up a reception by line and type on its own connection.
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commande = cnx.MySqlCommande;

                commande.Parameters.Add("@idLigne", MySqlDbType.Int32).Value = idLigne;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                commande.CommandText = "select * from reception where idligne = @idLigne and type = @type;";
                commande.Connection.Open();
                MySqlDataReader reader = commande.ExecuteReader();

                Reception TempRec = null;

                // Only the first matching row is read. If several rows share the line and type,
                // the rest are ignored, and null is returned when no row matches.
                if (reader.Read())
                {
                    TempRec = new Reception(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), reader.GetInt32(4), (Reception.TypeReception)reader.GetInt16(8));
                    TempRec.date = reader.GetDateTime(3);
                    TempRec.cout = reader.GetDouble(5);
                    TempRec.lotTeinture = reader.GetString(6);
                    TempRec.fraisTransport = reader.GetDouble(7);
                }
                commande.Connection.Close();
                commande.Parameters.Clear();
                return TempRec;
            }
        }

        //Obtenir par id ligne
        public static List<Reception> GetReceptionParIdLigne(MySqlCommand commande, int idLigne, Reception.TypeReception type)
        {
            // Returns all rows for the line and type, using the caller's open command. The reader
            // is disposed before returning because a MySQL connection can have only one open
            // reader, so the command can run again afterwards.
            commande.Parameters.Add("@idLigne", MySqlDbType.Int32).Value = idLigne;
            commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
            commande.CommandText = "select * from reception where idligne = @idLigne and type = @type;";
            MySqlDataReader reader = commande.ExecuteReader();

            List<Reception> receptions = new List<Reception>();

            while (reader.Read())
            {
                Reception TempRec = new Reception(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2), reader.GetInt32(4), (Reception.TypeReception)reader.GetInt16(8));
                TempRec.date = reader.GetDateTime(3);
                TempRec.cout = reader.GetDouble(5);
                TempRec.lotTeinture = reader.GetString(6);
                TempRec.fraisTransport = reader.GetDouble(7);
                receptions.Add(TempRec);
            }
            reader.Dispose();
            commande.Parameters.Clear();
            return receptions;
        }
    }
}
