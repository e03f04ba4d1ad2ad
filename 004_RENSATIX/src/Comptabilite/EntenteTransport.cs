/*
 * Reads and writes a client's transport agreements in client_s_entente_transport, and formats
 * their payment mode and pickup or delivery type for display. Before each insert or update,
 * non-positive supplier, frequency and charge values are set to null on the object itself, and the
 * payment mode enum is passed as its integer value. MakeDefaultAgreement clears the default flag
 * on all of the client's rows and then sets it on one, so a single agreement of that client stays
 * flagged. VM extends the agreement with three text fields and a language-dependent label.
 */
using System;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        public partial class EntenteTransport
        {
            /// <summary>
            /// Mode de paiement
            /// </summary>
            public enum ModeDePaiement { collect, prepaid, prepaidAndCharge};

            /// <summary>
            /// Display model that inherits all agreement data and persistence, adding three text
            /// fields and the TypeToString label.
            /// </summary>
            public class VM : EntenteTransport
            {
                public string Transporteur;
                public string EntenteFr;
                public string EntenteAn;

                /// <summary>
                /// Chooses the label from both the current language and Cueillette. With English
                /// active, true gives Pickup and false gives Delivery; otherwise the French words
                /// are returned.
                /// </summary>
                public string TypeToString
                {
                    get
                    {
                        if (Langue.IsAnglais()) return Cueillette ? "Pickup" : "Delivery";
                        else return Cueillette? "Cueillette" : "Livraison";
                    }
                }

                public VM(int idEntente, int idClient) : base(idEntente, idClient) { }
            }

            /// <summary>
            /// Inserts a new agreement on its own connection. The normalisation lines change the
            /// object itself: after the call a supplier id of 0 or -1 reads back as null, and a
            /// charge of 0 becomes null while 12.50 is kept.
            /// </summary>
            public void Insert()
            {
                if (IdFournisseur != null && IdFournisseur <= 0) IdFournisseur = null; if (IdFrequence != null && IdFrequence <= 0) IdFrequence = null;
                if (ChargeTransport != null && ChargeTransport <= 0) ChargeTransport = null;
                // The enum is cast to int, so collect is passed as 0, prepaid as 1 and
                // prepaidAndCharge as 2. A null mode stays null.
                int? modePmt = null; if (ModePaiement != null) modePmt = (int)ModePaiement;
                using (Connexion maConnexion = new Connexion())
                {
                    MySqlConnector.MySqlCommand commandeMysql = maConnexion.MySqlCommande;
                    commandeMysql.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = IdClient;
                    commandeMysql.Parameters.Add("@idFourn", MySqlConnector.MySqlDbType.Int32).Value = IdFournisseur;
                    commandeMysql.Parameters.Add("@idFrequence", MySqlConnector.MySqlDbType.Int32).Value = IdFrequence;
                    commandeMysql.Parameters.Add("@modePmt", MySqlConnector.MySqlDbType.Int16).Value = modePmt;
                    commandeMysql.Parameters.Add("@charge", MySqlConnector.MySqlDbType.Decimal).Value = ChargeTransport;
                    commandeMysql.Parameters.Add("@cu", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToBoolean(Cueillette);
                    // VALUES are positional: the leading null leaves the key to the database and
                    // the trailing 0 fills the last column, so the order must match the table. The
                    // generated key is not read back, so IdEntente keeps its value.
                    commandeMysql.CommandText = "insert into client_s_entente_transport values(null,@idClient,@idFourn,@idFrequence,@modePmt,@charge,@cu,0);";
                    commandeMysql.Connection.Open();
                    commandeMysql.ExecuteNonQuery();
                    commandeMysql.Connection.Close();
                    commandeMysql.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same normalisation and insert on the caller's open command. Connection and
            /// transaction handling stay with the caller, and the parameters are cleared afterwards
            /// for reuse.
            /// </summary>
            public void Insert(MySqlConnector.MySqlCommand commande)
            {
                if (IdFournisseur != null && IdFournisseur <= 0) IdFournisseur = null; if (IdFrequence != null && IdFrequence <= 0) IdFrequence = null;
                if (ChargeTransport != null && ChargeTransport <= 0) ChargeTransport = null;
                int? modePmt = null; if (ModePaiement != null) modePmt = (int)ModePaiement;
                commande.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@idFourn", MySqlConnector.MySqlDbType.Int32).Value = IdFournisseur;
                commande.Parameters.Add("@idFrequence", MySqlConnector.MySqlDbType.Int32).Value = IdFrequence;
                commande.Parameters.Add("@modePmt", MySqlConnector.MySqlDbType.Int16).Value = modePmt;
                commande.Parameters.Add("@charge", MySqlConnector.MySqlDbType.Decimal).Value = ChargeTransport;
                commande.Parameters.Add("@cu", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToBoolean(Cueillette);
                commande.CommandText = "insert into client_s_entente_transport values(null,@idClient,@idFourn,@idFrequence,@modePmt,@charge,@cu,0);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// After the same normalisation, rewrites supplier, frequency, payment mode, charge and
            /// cueillette for the row keyed by IdEntente. IdClient and the default flag are not
            /// changed here.
            /// </summary>
            public void Update()
            {
                if (IdFournisseur != null && IdFournisseur <= 0) IdFournisseur = null; if (IdFrequence != null && IdFrequence <= 0) IdFrequence = null;
                if (ChargeTransport != null && ChargeTransport <= 0) ChargeTransport = null;
                int? modePmt = null; if (ModePaiement != null) modePmt = (int)ModePaiement;
                using (Connexion maConnexion = new Connexion())
                {
                    MySqlConnector.MySqlCommand commandeMysql = maConnexion.MySqlCommande;
                    commandeMysql.Parameters.Add("@idEnt", MySqlConnector.MySqlDbType.Int32).Value = IdEntente;
                    commandeMysql.Parameters.Add("@idFourn", MySqlConnector.MySqlDbType.Int32).Value = IdFournisseur;
                    commandeMysql.Parameters.Add("@idFrequence", MySqlConnector.MySqlDbType.Int32).Value = IdFrequence;
                    commandeMysql.Parameters.Add("@modePmt", MySqlConnector.MySqlDbType.Int16).Value = modePmt;
                    commandeMysql.Parameters.Add("@charge", MySqlConnector.MySqlDbType.Decimal).Value = ChargeTransport;
                    commandeMysql.Parameters.Add("@cu", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToBoolean(Cueillette);
                    commandeMysql.CommandText = "update client_s_entente_transport set idfournisseur = @idFourn, idfrequence = @idFrequence, mode_paiement = @modePmt, charge_transport = @charge, cueillette = @cu where idclient_entente_transport = @idEnt;";
                    commandeMysql.Connection.Open();
                    commandeMysql.ExecuteNonQuery();
                    commandeMysql.Connection.Close();
                    commandeMysql.Parameters.Clear();
                }
            }

            /// <summary>
            /// Caller-command variant of Update, with identical normalisation and statement.
            /// </summary>
            public void Update(MySqlConnector.MySqlCommand commande)
            {
                if (IdFournisseur != null && IdFournisseur <= 0) IdFournisseur = null; if (IdFrequence != null && IdFrequence <= 0) IdFrequence = null;
                if (ChargeTransport != null && ChargeTransport <= 0) ChargeTransport = null;
                int? modePmt = null; if (ModePaiement != null) modePmt = (int)ModePaiement;
                commande.Parameters.Add("@idEnt", MySqlConnector.MySqlDbType.Int32).Value = IdEntente;
                commande.Parameters.Add("@idFourn", MySqlConnector.MySqlDbType.Int32).Value = IdFournisseur;
                commande.Parameters.Add("@idFrequence", MySqlConnector.MySqlDbType.Int32).Value = IdFrequence;
                commande.Parameters.Add("@modePmt", MySqlConnector.MySqlDbType.Int16).Value = modePmt;
                commande.Parameters.Add("@charge", MySqlConnector.MySqlDbType.Decimal).Value = ChargeTransport;
                commande.Parameters.Add("@cu", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToBoolean(Cueillette);
                commande.CommandText = "update client_s_entente_transport set idfournisseur = @idFourn, idfrequence = @idFrequence, mode_paiement = @modePmt, charge_transport = @charge, cueillette = @cu where idclient_entente_transport = @idEnt;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Removes the agreement keyed by IdEntente. A key that is not stored removes nothing.
            /// </summary>
            public void Delete()
            {
                using (Connexion maConnexion = new Connexion())
                {
                    MySqlConnector.MySqlCommand commandeMysql = maConnexion.MySqlCommande;
                    commandeMysql.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdEntente;
                    commandeMysql.CommandText = "delete from client_s_entente_transport where idclient_entente_transport = @id;";
                    commandeMysql.Connection.Open();
                    commandeMysql.ExecuteNonQuery();
                    commandeMysql.Connection.Close();
                    commandeMysql.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same deletion on the caller's open command, so it can be combined with other
            /// statements on that connection.
            /// </summary>
            public void Delete(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdEntente;
                commande.CommandText = "delete from client_s_entente_transport where idclient_entente_transport = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Sends two statements in one command: first every agreement of IdClient gets defaut
            /// 0, then the one keyed by IdEntente gets 1. Reversing the order would clear the flag
            /// just set. For example, with agreements 4 and 9 of a client and IdEntente 9, row 4
            /// ends at 0 and row 9 at 1.
            /// </summary>
            public void MakeDefaultAgreement()
            {
                using (Connexion maConnexion = new Connexion())
                {
                    MySqlConnector.MySqlCommand commandeMysql = maConnexion.MySqlCommande;
                    commandeMysql.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdEntente;
                    commandeMysql.Parameters.Add("@idClient", System.Data.DbType.Int32).Value = IdClient;
                    commandeMysql.CommandText = "update client_s_entente_transport set defaut = 0 where idclient = @idClient;update client_s_entente_transport set defaut = 1 where idclient_entente_transport = @id;";
                    commandeMysql.Connection.Open();
                    commandeMysql.ExecuteNonQuery();
                    commandeMysql.Connection.Close();
                    commandeMysql.Parameters.Clear();
                }
            }

            /// <summary>
            /// Maps a nullable mode to its display text. Null, and any integer outside the three
            /// named values such as (ModeDePaiement)5, gives an empty string.
            /// </summary>
            public static string ModeDePaiementToString(ModeDePaiement? mode)
            {
                if (mode == null) return string.Empty;
                switch(mode.Value)
                {
                    case ModeDePaiement.collect:
                        return "Collect";
                    case ModeDePaiement.prepaid:
                        return "Prepaid";
                    case ModeDePaiement.prepaidAndCharge:
                        return "Prepaid & Charge";
                }
                return string.Empty;
            }
        }
    }
}
