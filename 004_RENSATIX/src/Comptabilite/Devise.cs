/*
 * Represents a currency and writes it to the devise table. Values are read-only after
 * construction, so ActiverDevise and DesactiverDevise change only the stored row and leave this
 * object's Activer and account ids as they were. Activation sets both account links and the flag
 * together, and deactivation clears all three together. EstUtilise reports whether any
 * ecriture_comptable, payable, recevable or taxe_s row still refers to the currency.
 */
using System;
using System.Linq;
using System.Data.Common;
using MySqlConnector;

namespace RENSATIX.Comptabilite
{
    public partial class Devise
    {
        public int IdDevise { get; }
        public string IsoCode { get; }
        public string Symbol { get; }
        public string DescriptionFr { get; }
        public string DescriptionAn { get; }
        public int? IdCompteVariation { get; }
        public int? IdCompteGainsPertes { get; }
        public bool Activer { get; }

        /// <summary>
        /// Text shown in a list as "ISO (symbol)": IsoCode "CAD" with Symbol "$" gives "CAD ($)".
        /// It is empty only when both are blank, so a single blank part still prints, as in "CAD
        /// ()".
        /// </summary>
        public string ComboBoxDisplayMember
        {
            get
            {
                if (String.IsNullOrWhiteSpace(IsoCode) && String.IsNullOrWhiteSpace(Symbol))
                    return string.Empty;
                else
                    return String.Format("{0} ({1})", IsoCode, Symbol);
            }
        }

        public Devise(int idDev, string iso, string symbol, string descripFr, string descripAn, int? idCompteVar, int? idCompteGainsPertes, bool activer)
        {
            IdDevise = idDev;            
            IsoCode = iso;
            Symbol = symbol;
            DescriptionFr = descripFr;
            DescriptionAn = descripAn;
            IdCompteVariation = idCompteVar;
            IdCompteGainsPertes = idCompteGainsPertes;
            Activer = activer;
        }

        /// <summary>
        /// Values are positional, and the leading null lets the server generate the key. That key
        /// is not read back, so IdDevise keeps its constructor value after the insert.
        /// </summary>
        public void Insert()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@iso", MySqlDbType.String).Value = this.IsoCode;
                cmd.Parameters.Add("@symbol", MySqlDbType.String).Value = this.Symbol;
                cmd.Parameters.Add("@descripFr", MySqlDbType.String).Value = this.DescriptionFr;
                cmd.Parameters.Add("@descripAn", MySqlDbType.String).Value = this.DescriptionAn;
                cmd.Parameters.Add("@idCompteVar", MySqlDbType.Int32).Value = this.IdCompteVariation;
                cmd.Parameters.Add("@idCompteGainsPertes", MySqlDbType.Int32).Value = this.IdCompteGainsPertes;
                // The flag is written as 0 or 1.
                cmd.Parameters.Add("@act", MySqlDbType.Int16).Value = Convert.ToInt16(this.Activer);
                cmd.CommandText = "insert into devise values(null, @iso, @symbol, @descripFr, @descripAn, @idCompteVar, @idCompteGainsPertes, @act);";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Links the currency to the two given account ids and sets activer to 1 in a single
        /// update.
        /// </summary>
        public void ActiverDevise(int idCompteVariation, int idCompteGainsPertes)
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@idDev", MySqlDbType.Int32).Value = this.IdDevise;
                cmd.Parameters.Add("@idVar", MySqlDbType.Int32).Value = idCompteVariation;
                cmd.Parameters.Add("@idGains", MySqlDbType.Int32).Value = idCompteGainsPertes;
                cmd.CommandText = "update devise set idcompte_variation = @idVar, idcompte_gains_perte = @idGains, activer = 1 where iddevise = @idDev;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Clears both account links and sets activer to 0, which reverses ActiverDevise in a
        /// single update.
        /// </summary>
        public void DesactiverDevise()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@idDev", MySqlDbType.Int32).Value = this.IdDevise;
                cmd.CommandText = "update devise set idcompte_variation = null, idcompte_gains_perte = null, activer = 0 where iddevise = @idDev;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// A trailing LIMIT 1 after an unparenthesised UNION ALL applies to the whole union in
        /// MySQL, so at most one row comes back. HasRows is true as soon as any of the four tables
        /// holds this currency id.
        /// </summary>
        public bool EstUtilise()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdDevise;
                cmd.CommandText = "select iddevise from ecriture_comptable where iddevise = @id union all select idpayable from payable where iddevise = @id union all select idrecevable from recevable where iddevise = @id union all select idtaxe from taxe_s where iddevise = @id limit 1;";
                cmd.Connection.Open();
                MySqlDataReader sdr = cmd.ExecuteReader();
                bool result = sdr.HasRows;
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return result;
            }
        }
    }
}
