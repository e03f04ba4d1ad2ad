/*
 * Persists payment-terminal records to the terminal_paiement table and describes terminal kinds.
 * Each instance method opens its own Connexion for the given database and address and binds the
 * object's properties as parameters on that connection's MySqlCommand. It then opens, executes and
 * closes the connection. Update and UpdateActif split the row: Update writes every column except
 * actif, and UpdateActif writes only actif. EstUtilise checks whether other tables reference the
 * terminal by id, and the static helpers label a terminal kind or group kinds by payment company.
 */
using MySqlConnector;
using System;

namespace RENSATIX.Entites
{
    public class TerminalPaiement
    {
        /// <summary>
        /// Kinds of terminal, stored as their integer value in the type column, so renumbering a
        /// member changes the meaning of rows already saved.
        /// </summary>
        public enum Type
        {
            pandapay = 0,
            verifoneglobalpayment = 1,
            verifonemonarksolution = 2
        }
        public int IdTerminal
        {
            get;
            set;
        }
        public string NomTerminal
        {
            get;
            set;
        }
        public TerminalPaiement.Type TypeTerminal
        {
            get;
            set;
        }
        public int IdSuccursale
        {
            get;
            set;
        }
        public string TerminalID
        {
            get;
            set;
        }
        public string AuthKey
        {
            get;
            set;
        }
        /// <summary>
        /// Written to the merchant_id column; Insert and Update replace a blank or whitespace-only
        /// value with null before saving.
        /// </summary>
        public string MerchandID
        {
            get;
            set;
        }
        public string RegisterID
        {
            get;
            set;
        }
        public bool Actif
        {
            get;
            set;
        }
        /// <summary>
        /// Copies each argument into its property without any check; the id is ignored by Insert,
        /// which lets the database assign it.
        /// </summary>
        public TerminalPaiement(int id, string nom, TerminalPaiement.Type type, int idsuccursale, string terminalid, string auth, string merchandid, string registerid, bool actif)
        {
            this.IdTerminal = id;
            this.NomTerminal = nom;
            this.TypeTerminal = type;
            this.IdSuccursale = idsuccursale;
            this.TerminalID = terminalid;
            this.AuthKey = auth;
            this.MerchandID = merchandid;
            this.RegisterID = registerid;
            this.Actif = actif;
        }
        /// <summary>
        /// Blank merchant and register ids become null on this object itself, so they are stored as
        /// SQL NULL rather than empty strings.
        /// </summary>
        public void Insert(string database = null, string address = null)
        {
            if (String.IsNullOrWhiteSpace(this.MerchandID))
                this.MerchandID = null;
            if (String.IsNullOrWhiteSpace(this.RegisterID))
                this.RegisterID = null;
            using (Connexion con = new Connexion(database, address))
            {
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@nom", MySqlDbType.String).Value = this.NomTerminal;
                cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = ((int)(this.TypeTerminal));
                cmd.Parameters.Add("@idsucc", MySqlDbType.Int32).Value = this.IdSuccursale;
                cmd.Parameters.Add("@terminalid", MySqlDbType.String).Value = this.TerminalID;
                cmd.Parameters.Add("@auth", MySqlDbType.String).Value = this.AuthKey;
                cmd.Parameters.Add("@merchantid", MySqlDbType.String).Value = this.MerchandID;
                cmd.Parameters.Add("@registerid", MySqlDbType.String).Value = this.RegisterID;
                cmd.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(this.Actif);
                // Values are positional, so their order must match the table's column order; the
                // leading null leaves the id to the database.
                cmd.CommandText = "insert into terminal_paiement values(null, @nom, @type,@idsucc, @terminalid, @auth,@merchantid,@registerid,@actif);";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }
        /// <summary>
        /// Rewrites every column except actif for the row whose idterminal equals IdTerminal; if no
        /// row matches, nothing changes and no error is raised here.
        /// </summary>
        public void Update(string database = null, string address = null)
        {
            // Same blank-to-null rule as Insert, so both paths store missing ids the same way.
            if (String.IsNullOrWhiteSpace(this.MerchandID))
                this.MerchandID = null;
            if (String.IsNullOrWhiteSpace(this.RegisterID))
                this.RegisterID = null;
            using (Connexion con = new Connexion(database, address))
            {
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTerminal;
                cmd.Parameters.Add("@nom", MySqlDbType.String).Value = this.NomTerminal;
                cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = ((int)(this.TypeTerminal));
                cmd.Parameters.Add("@idsucc", MySqlDbType.Int32).Value = this.IdSuccursale;
                cmd.Parameters.Add("@terminalid", MySqlDbType.String).Value = this.TerminalID;
                cmd.Parameters.Add("@auth", MySqlDbType.String).Value = this.AuthKey;
                cmd.Parameters.Add("@merchantid", MySqlDbType.String).Value = this.MerchandID;
                cmd.Parameters.Add("@registerid", MySqlDbType.String).Value = this.RegisterID;
                cmd.CommandText = "update terminal_paiement set nom = @nom, type = @type,idsuccursale = @idsucc, terminalid = @terminalid,authkey = @auth, merchant_id = @merchantid, registerid = @registerid where idterminal = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }
        /// <summary>
        /// Saves only the active flag, as 1 for true and 0 for false via Convert.ToInt16, leaving
        /// the other columns as they are.
        /// </summary>
        public void UpdateActif(string database = null, string address = null)
        {
            using (Connexion con = new Connexion(database, address))
            {
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTerminal;
                cmd.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(this.Actif);
                cmd.CommandText = "update terminal_paiement set actif = @actif where idterminal = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }
        /// <summary>
        /// Removes the row by id alone; it does not call EstUtilise first.
        /// </summary>
        public void Delete(string database = null, string address = null)
        {
            using (Connexion con = new Connexion(database, address))
            {
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTerminal;
                cmd.CommandText = "delete from terminal_paiement where idterminal = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }
        /// <summary>
        /// Returns true when at least one row in the settlement samples, payment samples or payment
        /// transactions tables points at this terminal's id.
        /// </summary>
        public bool EstUtilise(string database = null, string address = null)
        {
            using (Connexion con = new Connexion(database, address))
            {
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTerminal;
                // UNION ALL keeps duplicate rows, and the trailing LIMIT 1 applies to the whole
                // union, so at most one row comes back; only its presence matters.
                cmd.CommandText = "select 1 from echantillons_reglement where id_terminal_paiement = @id union all select 1 from echantillons_paiement where id_terminal_paiement = @id union all select 1 from transactions_paiement where id_terminal_paiement = @id limit 1;";
                cmd.Connection.Open();
                MySqlDataReader rdr = cmd.ExecuteReader();
                // HasRows is read before the connection closes, so the result is taken while the
                // reader is still usable.
                bool rtn = rdr.HasRows;
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return rtn;
            }
        }
        /// <summary>
        /// Maps each kind to a display label; any integer cast to Type outside the three members
        /// falls through to an empty string.
        /// </summary>
        public static string GetTypeTerminalToString(TerminalPaiement.Type type)
        {
            switch (type)
            {
                case TerminalPaiement.Type.pandapay:
                    return "Dejavoo (Monark Solutions)";
                case TerminalPaiement.Type.verifoneglobalpayment:
                    return "Verifone (Global Payments)";
                case TerminalPaiement.Type.verifonemonarksolution:
                    return "Verifone (Monark Solutions)";
            }
            return String.Empty;
        }
        /// <summary>
        /// Two kinds count as the same company when they are equal or are the pair pandapay and
        /// verifonemonarksolution in either order. For example, (pandapay, verifonemonarksolution)
        /// gives true, and (pandapay, verifoneglobalpayment) gives false.
        /// </summary>
        public static bool MemeCompagnieDePaiement(TerminalPaiement.Type type, TerminalPaiement.Type type2)
        {
            if ((type == TerminalPaiement.Type.pandapay && type2 == TerminalPaiement.Type.verifonemonarksolution) || (type == TerminalPaiement.Type.verifonemonarksolution && type2 == TerminalPaiement.Type.pandapay) || type == type2)
                return true;
            return false;
        }
    }
}
