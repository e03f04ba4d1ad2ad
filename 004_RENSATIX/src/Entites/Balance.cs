/*
 * Stores and loads a daily cash count for a branch: an integer field per coin and bill
 * denomination, a starting amount, a petty-cash purchase amount and the register's identifying
 * text. The static methods query the balance table through one shared connexion object. Each one
 * sets the command text and parameters, reads rows by column position into the 21-argument
 * constructor, then calls Fermer. Enregistrer is the save entry point: it calls Existe with the
 * object's date and branch, then either updates by id or falls back to Nouveau, which inserts the
 * row and reads back an id. Lookups that find nothing return a Balance built by the empty
 * constructor rather than null.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    /// <summary>
    /// One row of the balance table: eleven integer denomination fields, two Single amounts, four
    /// strings and the ids, date and branch number that locate it.
    /// </summary>
    public class Balance
    {
        #region "Properties"
        public int id { get; set; }
        public int idUsager { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Property order from here to AchatPetiteCaisse matches the column positions every reader
        /// below uses and the positional VALUES list of the INSERT. For example, Sous5 is column 3
        /// and AchatPetiteCaisse is column 20.
        /// </summary>
        public int Sous5 { get; set; }
        public int Sous10 { get; set; }
        public int Sous25 { get; set; }
        public int Sous50 { get; set; }
        public int Dollard1 { get; set; }
        public int Dollard2 { get; set; }
        public int Dollard5 { get; set; }
        public int Dollard10 { get; set; }
        public int Dollard20 { get; set; }
        public int Dollard50 { get; set; }
        public int Dollard100 { get; set; }
        /// <summary>
        /// Single values are read back with GetFloat and bound as MySqlDbType.Float.
        /// </summary>
        public Single MontantDepart { get; set; }
        public string Folio { get; set; }
        public string NumIdCaisse { get; set; }
        public string NomMembre { get; set; }
        public string NomCaisseMembre { get; set; }
        public int NumeroSuccursale { get; set; }
        public Single AchatPetiteCaisse { get; set; }
        #endregion

        #region "Member data"
        /// <summary>
        /// Shared by every static and instance method of Balance. Each call rewrites CommandText on
        /// this one object, so a call's command is replaced if another call starts before it
        /// finishes.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();
        #endregion

        #region "Constructeurs"
        /// <summary>
        /// Produces the value the lookups return when no row matches: id 0, zero counts, empty
        /// strings, and Date set to the current date and time. An id of 0 therefore marks that
        /// nothing was read.
        /// </summary>
        public Balance()
        {
            id = 0;
            idUsager = 0;
            Date = DateTime.Now;
            Sous5 = 0;
            Sous10 = 0;
            Sous25 = 0;
            Sous50 = 0;
            Dollard1 = 0;
            Dollard2 = 0;
            Dollard5 = 0;
            Dollard10 = 0;
            Dollard20 = 0;
            Dollard50 = 0;
            Dollard100 = 0;
            MontantDepart = 0;
            Folio = "";
            NumIdCaisse = "";
            NomMembre = "";
            NomCaisseMembre = "";
            NumeroSuccursale = 0;
            AchatPetiteCaisse = 0;
        }
        /// <summary>
        /// Arguments follow the balance column order, which lets each reader pass GetInt32(0)
        /// through GetFloat(20) straight in.
        /// </summary>
        public Balance(int id, int idUsager, DateTime Date, int Sous5, int Sous10, int Sous25, int Sous50, int Dollard1, int Dollard2, int Dollard5, int Dollard10, int Dollard20, int Dollard50, int Dollard100, Single MontantDepart, String Folio, String NumIdCaisse, String NomMembre, String NomCaisseMembre, int NumeroSuccursale, Single AchatPetiteCaisse)
        {
            this.id = id;
            this.idUsager = idUsager;
            this.Date = Date;
            this.Sous5 = Sous5;
            this.Sous10 = Sous10;
            this.Sous25 = Sous25;
            this.Sous50 = Sous50;
            this.Dollard1 = Dollard1;
            this.Dollard2 = Dollard2;
            this.Dollard5 = Dollard5;
            this.Dollard10 = Dollard10;
            this.Dollard20 = Dollard20;
            this.Dollard50 = Dollard50;
            this.Dollard100 = Dollard100;
            this.MontantDepart = MontantDepart;
            this.Folio = Folio;
            this.NumIdCaisse = NumIdCaisse;
            this.NomMembre = NomMembre;
            this.NomCaisseMembre = NomCaisseMembre;
            this.NumeroSuccursale = NumeroSuccursale;
            this.AchatPetiteCaisse = AchatPetiteCaisse;
        }
        #endregion

        #region "Methods"
        /// <summary>
        /// True when at least one balance row has this date, whatever its branch.
        /// </summary>
        public static bool Existe(DateTime date)
        {
            //Ouvrir la connexion
            connexion.Commande.CommandText = "SELECT id FROM balance WHERE date=@date";
            // Unlike getBalance(DateTime), this binds the full DateTime rather than date.Date.
            connexion.Commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = date;
            MySqlConnector.MySqlDataReader data = connexion.ExecuteReader();
            // Read succeeds on the first matching row, so one match or many both give true.
            if (data.Read())
            {
                //Fermer la connexion
                connexion.Fermer();
                return true;
            }
            else
            {
                //Fermer la connexion
                connexion.Fermer();
                return false;
            }
        }
        /// <summary>
        /// Same test narrowed to one branch; Enregistrer uses it to choose between UPDATE and
        /// INSERT.
        /// </summary>
        public static bool Existe(DateTime date, int numeroSuccursale)
        {
            //Ouvrir la connexion
            connexion.Commande.CommandText = "SELECT id FROM balance WHERE date=@date AND NumeroSuccursale=@numeroSuccursale";
            connexion.Commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = date;
            connexion.Commande.Parameters.Add("@numeroSuccursale", MySqlConnector.MySqlDbType.Int32).Value = numeroSuccursale;
            MySqlConnector.MySqlDataReader data = connexion.ExecuteReader();
            if (data.Read())
            {
                //Fermer la connexion
                connexion.Fermer();
                return true;
            }
            else
            {
                //Fermer la connexion
                connexion.Fermer();
                return false;
            }
        }
        /// <summary>
        /// Loads by primary key. With no match it returns the empty-constructor Balance (id 0, Date
        /// set to now) rather than null.
        /// </summary>
        public static Balance getBalance(int id)
        {
            //Ouvrir la connexion
            connexion.Commande.CommandText = "SELECT * FROM balance WHERE id=@id";
            connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = id;
            MySqlConnector.MySqlDataReader data = connexion.ExecuteReader();
            // This default is kept when Read fails, so the method never returns null.
            Balance balance = new Balance();
            if (data.Read())
            {
                // Column positions map to constructor arguments one to one: 0 id, 1 idUsager, 2
                // Date, 3 to 13 the eleven denomination fields, 14 MontantDepart, 15 to 18 the
                // four strings, 19 NumeroSuccursale, 20 AchatPetiteCaisse.
                balance = new Balance(data.GetInt32(0),
                    data.GetInt32(1),
                    data.GetDateTime(2),
                    data.GetInt32(3),
                    data.GetInt32(4),
                    data.GetInt32(5),
                    data.GetInt32(6),
                    data.GetInt32(7),
                    data.GetInt32(8),
                    data.GetInt32(9),
                    data.GetInt32(10),
                    data.GetInt32(11),
                    data.GetInt32(12),
                    data.GetInt32(13),
                    data.GetFloat(14),
                    data.GetString(15),
                    data.GetString(16),
                    data.GetString(17),
                    data.GetString(18),
                    data.GetInt32(19),
                    data.GetFloat(20));
            }
            //Fermer la connexion
            connexion.Fermer();
            return balance;
        }
        /// <summary>
        /// Returns only the first row read for this date, across all branches. When several
        /// branches share the date, which one comes first depends on the order the database returns
        /// rows.
        /// </summary>
        public static Balance getBalance(DateTime date)
        {
            //Ouvrir la connexion
            connexion.Commande.CommandText = "SELECT * FROM balance WHERE date=@date";
            // date.Date drops the time of day before the value is bound.
            connexion.Commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = date.Date;
            MySqlConnector.MySqlDataReader data = connexion.ExecuteReader();
            Balance balance = new Balance();
            if (data.Read())
            {
                balance = new Balance(data.GetInt32(0),
                    data.GetInt32(1),
                    data.GetDateTime(2),
                    data.GetInt32(3),
                    data.GetInt32(4),
                    data.GetInt32(5),
                    data.GetInt32(6),
                    data.GetInt32(7),
                    data.GetInt32(8),
                    data.GetInt32(9),
                    data.GetInt32(10),
                    data.GetInt32(11),
                    data.GetInt32(12),
                    data.GetInt32(13),
                    data.GetFloat(14),
                    data.GetString(15),
                    data.GetString(16),
                    data.GetString(17),
                    data.GetString(18),
                    data.GetInt32(19),
                    data.GetFloat(20));
            }
            //Fermer la connexion
            connexion.Fermer();
            return balance;
        }
        /// <summary>
        /// Merges every branch's balance for one date into a single Balance. Each denomination
        /// field, MontantDepart and AchatPetiteCaisse is summed; for example, branches holding 3
        /// and 4 in Dollard20 give 7. Folio, NumIdCaisse, NomMembre and NomCaisseMembre come from
        /// the succursale row numbered 1, and NumeroSuccursale is fixed to 1.
        /// </summary>
        public static Balance getBalanceToutesLesSuccursales(DateTime date)
        {
            //Ouvrir la connexion
            connexion.Commande.CommandText = "SELECT id, idUsager, Date, SUM(5Sous), SUM(10Sous), SUM(25Sous), SUM(50Sous), SUM(1Dollard), SUM(2Dollard), SUM(5Dollard), SUM(10Dollard), SUM(20Dollard), SUM(50Dollard), SUM(100Dollard), SUM(MontantDepart), (SELECT Folio FROM succursale WHERE Numero = 1), (SELECT NumIdCaisse FROM succursale WHERE Numero = 1), (SELECT NomMembre FROM succursale WHERE Numero = 1), (SELECT NomCaisseMembre FROM succursale WHERE Numero = 1), 1 as NumeroSuccursale, SUM(AchatPetiteCaisse) FROM rensatix.balance WHERE Date = @date GROUP BY Date; ";
            // GROUP BY Date over a single date gives at most one row, so one Read is enough; with
            // no rows the default Balance is returned.
            connexion.Commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = date.Date;
            MySqlConnector.MySqlDataReader data = connexion.ExecuteReader();
            Balance balance = new Balance();
            if (data.Read())
            {
                balance = new Balance(data.GetInt32(0),
                    data.GetInt32(1),
                    data.GetDateTime(2),
                    data.GetInt32(3),
                    data.GetInt32(4),
                    data.GetInt32(5),
                    data.GetInt32(6),
                    data.GetInt32(7),
                    data.GetInt32(8),
                    data.GetInt32(9),
                    data.GetInt32(10),
                    data.GetInt32(11),
                    data.GetInt32(12),
                    data.GetInt32(13),
                    data.GetFloat(14),
                    data.GetString(15),
                    data.GetString(16),
                    data.GetString(17),
                    data.GetString(18),
                    data.GetInt32(19),
                    data.GetFloat(20));
            }
            //Fermer la connexion
            connexion.Fermer();
            return balance;
        }
        /// <summary>
        /// Builds one Balance per row for the date, in reader order, so each branch's count comes
        /// back separately; the list is empty when none match.
        /// </summary>
        public static List<Balance> getListeBalances(DateTime date)
        {
            List<Balance> balances = new List<Balance>();
            //Ouvrir la connexion
            connexion.Commande.CommandText = "SELECT * FROM balance WHERE Date=@date";
            connexion.Commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = date;
            MySqlConnector.MySqlDataReader data = connexion.ExecuteReader();
            // This loop reads until the reader is exhausted, unlike the single-row lookups that
            // stop after one Read.
            while (data.Read())
            {
                balances.Add(new Balance(data.GetInt32(0),
                    data.GetInt32(1),
                    data.GetDateTime(2),
                    data.GetInt32(3),
                    data.GetInt32(4),
                    data.GetInt32(5),
                    data.GetInt32(6),
                    data.GetInt32(7),
                    data.GetInt32(8),
                    data.GetInt32(9),
                    data.GetInt32(10),
                    data.GetInt32(11),
                    data.GetInt32(12),
                    data.GetInt32(13),
                    data.GetFloat(14),
                    data.GetString(15),
                    data.GetString(16),
                    data.GetString(17),
                    data.GetString(18),
                    data.GetInt32(19),
                    data.GetFloat(20)));
            }
            //Fermer la connexion
            connexion.Fermer();
            return balances;
        }
        /// <summary>
        /// Loads the row for one date and one branch, the same pair Enregistrer checks with Existe;
        /// returns the default Balance when absent.
        /// </summary>
        public static Balance getBalance(DateTime date, int numeroSuccursale)
        {
            //Ouvrir la connexion
            connexion.Commande.CommandText = "SELECT * FROM balance WHERE date=@date AND NumeroSuccursale=@numeroSuccursale";
            connexion.Commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = date.Date;
            connexion.Commande.Parameters.Add("@numeroSuccursale", MySqlConnector.MySqlDbType.Int32).Value = numeroSuccursale;
            MySqlConnector.MySqlDataReader data = connexion.ExecuteReader();
            Balance balance = new Balance();
            if (data.Read())
            {
                balance = new Balance(data.GetInt32(0),
                    data.GetInt32(1),
                    data.GetDateTime(2),
                    data.GetInt32(3),
                    data.GetInt32(4),
                    data.GetInt32(5),
                    data.GetInt32(6),
                    data.GetInt32(7),
                    data.GetInt32(8),
                    data.GetInt32(9),
                    data.GetInt32(10),
                    data.GetInt32(11),
                    data.GetInt32(12),
                    data.GetInt32(13),
                    data.GetFloat(14),
                    data.GetString(15),
                    data.GetString(16),
                    data.GetString(17),
                    data.GetString(18),
                    data.GetInt32(19),
                    data.GetFloat(20));
            }
            //Fermer la connexion
            connexion.Fermer();
            return balance;
        }
        /// <summary>
        /// Inserts this object as a new row, binding every property including id, then replaces id
        /// with a value read from the table.
        /// </summary>
        public void Nouveau()
        {
            try
            {
                //Ouvrir la connexion
                connexion.Commande.CommandText = @"INSERT INTO balance VALUES (@id, @idUsager, @Date, @5Sous, @10Sous, @25Sous, @50Sous, @1Dollard, @2Dollard, @5Dollard, @10Dollard, @20Dollard, @50Dollard, @100Dollard, @MontantDepart, @Folio, @NumIdCaisse, @NomMembre, @NomCaisseMembre, @NumeroSuccursale, @AchatPetiteCaisse);";
                // VALUES is positional, so these parameters must follow the table's column order.
                // The @5Sous-style names mirror the column names used in the UPDATE.
                connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = id;
                connexion.Commande.Parameters.Add("@idUsager", MySqlConnector.MySqlDbType.Int32).Value = idUsager;
                connexion.Commande.Parameters.Add("@Date", MySqlConnector.MySqlDbType.Date).Value = Date;
                connexion.Commande.Parameters.Add("@5Sous", MySqlConnector.MySqlDbType.Int32).Value = Sous5;
                connexion.Commande.Parameters.Add("@10Sous", MySqlConnector.MySqlDbType.Int32).Value = Sous10;
                connexion.Commande.Parameters.Add("@25Sous", MySqlConnector.MySqlDbType.Int32).Value = Sous25;
                connexion.Commande.Parameters.Add("@50Sous", MySqlConnector.MySqlDbType.Int32).Value = Sous50;
                connexion.Commande.Parameters.Add("@1Dollard", MySqlConnector.MySqlDbType.Int32).Value = Dollard1;
                connexion.Commande.Parameters.Add("@2Dollard", MySqlConnector.MySqlDbType.Int32).Value = Dollard2;
                connexion.Commande.Parameters.Add("@5Dollard", MySqlConnector.MySqlDbType.Int32).Value = Dollard5;
                connexion.Commande.Parameters.Add("@10Dollard", MySqlConnector.MySqlDbType.Int32).Value = Dollard10;
                connexion.Commande.Parameters.Add("@20Dollard", MySqlConnector.MySqlDbType.Int32).Value = Dollard20;
                connexion.Commande.Parameters.Add("@50Dollard", MySqlConnector.MySqlDbType.Int32).Value = Dollard50;
                connexion.Commande.Parameters.Add("@100Dollard", MySqlConnector.MySqlDbType.Int32).Value = Dollard100;
                connexion.Commande.Parameters.Add("@MontantDepart", MySqlConnector.MySqlDbType.Float).Value = MontantDepart;
                connexion.Commande.Parameters.Add("@Folio", MySqlConnector.MySqlDbType.String).Value = Folio;
                connexion.Commande.Parameters.Add("@NumIdCaisse", MySqlConnector.MySqlDbType.String).Value = NumIdCaisse;
                connexion.Commande.Parameters.Add("@NomMembre", MySqlConnector.MySqlDbType.String).Value = NomMembre;
                connexion.Commande.Parameters.Add("@NomCaisseMembre", MySqlConnector.MySqlDbType.String).Value = NomCaisseMembre;
                connexion.Commande.Parameters.Add("@NumeroSuccursale", MySqlConnector.MySqlDbType.Int32).Value = NumeroSuccursale;
                connexion.Commande.Parameters.Add("@AchatPetiteCaisse", MySqlConnector.MySqlDbType.Float).Value = AchatPetiteCaisse;
                connexion.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // On failure the connection is closed and a new Exception carrying only the
                // message is thrown. The original exception type and stack trace are not passed
                // on, and the id read-back below is skipped.
                connexion.Fermer();
                throw new Exception(e.Message);
            }
            //Fermer la connexion
            connexion.Fermer();
            // After the insert, id is replaced by the highest id in the table, which is taken to
            // be the row just written. If no row is read, id keeps the value it was inserted with.
            connexion.Commande.CommandText = "SELECT id FROM balance ORDER BY id DESC LIMIT 1;";
            MySqlConnector.MySqlDataReader data = connexion.ExecuteReader();
            if (data.Read())
            {
                id = data.GetInt32(0);

            }
            //Fermer la connexion
            connexion.Fermer();
        }
        /// <summary>
        /// Save entry point: updates the stored row when a balance already exists for this Date and
        /// NumeroSuccursale, and otherwise inserts through Nouveau.
        /// </summary>
        public void Enregistrer()
        {
            // Existence is judged by date and branch, but the UPDATE below matches on id. So id
            // must already hold the stored row's id, as it does in a Balance obtained from
            // getBalance.
            if (Existe(this.Date, this.NumeroSuccursale))
            {
                try
                {
                    //Ouvrir la connexion
                    connexion.Commande.CommandText = @"UPDATE balance SET idUsager=@idUsager,Date=@Date,5Sous=@5Sous,10Sous=@10Sous,25Sous=@25Sous,50Sous=@50Sous,1Dollard=@1Dollard,2Dollard=@2Dollard,5Dollard=@5Dollard,10Dollard=@10Dollard,20Dollard=@20Dollard,50Dollard=@50Dollard,100Dollard=@100Dollard,MontantDepart=@MontantDepart,Folio=@Folio,NumIdCaisse=@NumIdCaisse,NomMembre=@NomMembre,NomCaisseMembre=@NomCaisseMembre,NumeroSuccursale=@NumeroSuccursale,AchatPetiteCaisse=@AchatPetiteCaisse WHERE id=@id;";
                    // Every column is rewritten from this object, Date and NumeroSuccursale
                    // included.
                    connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = id;
                    connexion.Commande.Parameters.Add("@idUsager", MySqlConnector.MySqlDbType.Int32).Value = idUsager;
                    connexion.Commande.Parameters.Add("@Date", MySqlConnector.MySqlDbType.Date).Value = Date;
                    connexion.Commande.Parameters.Add("@5Sous", MySqlConnector.MySqlDbType.Int32).Value = Sous5;
                    connexion.Commande.Parameters.Add("@10Sous", MySqlConnector.MySqlDbType.Int32).Value = Sous10;
                    connexion.Commande.Parameters.Add("@25Sous", MySqlConnector.MySqlDbType.Int32).Value = Sous25;
                    connexion.Commande.Parameters.Add("@50Sous", MySqlConnector.MySqlDbType.Int32).Value = Sous50;
                    connexion.Commande.Parameters.Add("@1Dollard", MySqlConnector.MySqlDbType.Int32).Value = Dollard1;
                    connexion.Commande.Parameters.Add("@2Dollard", MySqlConnector.MySqlDbType.Int32).Value = Dollard2;
                    connexion.Commande.Parameters.Add("@5Dollard", MySqlConnector.MySqlDbType.Int32).Value = Dollard5;
                    connexion.Commande.Parameters.Add("@10Dollard", MySqlConnector.MySqlDbType.Int32).Value = Dollard10;
                    connexion.Commande.Parameters.Add("@20Dollard", MySqlConnector.MySqlDbType.Int32).Value = Dollard20;
                    connexion.Commande.Parameters.Add("@50Dollard", MySqlConnector.MySqlDbType.Int32).Value = Dollard50;
                    connexion.Commande.Parameters.Add("@100Dollard", MySqlConnector.MySqlDbType.Int32).Value = Dollard100;
                    connexion.Commande.Parameters.Add("@MontantDepart", MySqlConnector.MySqlDbType.Float).Value = MontantDepart;
                    connexion.Commande.Parameters.Add("@Folio", MySqlConnector.MySqlDbType.String).Value = Folio;
                    connexion.Commande.Parameters.Add("@NumIdCaisse", MySqlConnector.MySqlDbType.String).Value = NumIdCaisse;
                    connexion.Commande.Parameters.Add("@NomMembre", MySqlConnector.MySqlDbType.String).Value = NomMembre;
                    connexion.Commande.Parameters.Add("@NomCaisseMembre", MySqlConnector.MySqlDbType.String).Value = NomCaisseMembre;
                    connexion.Commande.Parameters.Add("@NumeroSuccursale", MySqlConnector.MySqlDbType.Int32).Value = NumeroSuccursale;
                    connexion.Commande.Parameters.Add("@AchatPetiteCaisse", MySqlConnector.MySqlDbType.Float).Value = AchatPetiteCaisse;
                    connexion.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    // Same wrap-and-rethrow as in Nouveau: the connection is closed first and only
                    // the message survives.
                    connexion.Fermer();
                    throw new Exception(e.Message);
                }
                //Fermer la connexion
                connexion.Fermer();
            }
            else
            {
                // Nouveau also refreshes id, so a later Enregistrer with the same date and branch
                // takes the UPDATE path using the id read back here.
                Nouveau();
            }
        }
        #endregion

    }
}
