/*
 * Maps rows of the paiement_fournisseur table to PaiementFournisseur objects and back. Every
 * method works through one static ConnexionMySQL: it sets the text and parameters of the shared
 * command, runs it, and most methods then call Fermer. Readers rebuild objects from column
 * positions 0 to 15, so the table's column order must match the argument order of the long
 * constructor. Insert uses that same order for its positional VALUES list, and Update finds its
 * row by id. PayeSelon is stored as a small integer and cast back to the enum when read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RENSATIX.Entites;

namespace RENSATIX.Entites
{
    internal class PaiementFournisseur
    {

        /// <summary>
        /// Written through an Int16 parameter and read back from column 14 with GetInt16, then
        /// widened to int; both constructors and the readers treat 0 as the default.
        /// </summary>
        public int Transfere {get; set; }

        /// <summary>
        /// Key of the row; Update and Delete target rows by this value, and it is 0 in an object
        /// built by the default constructor.
        /// </summary>
        public int id { get; set; }
        public string NoFacture { get; set; }
        public string NoFournisseur { get; set; }
        public DateTime Date_Facture { get; set; }
        public string Commentaire { get; set; }
        public double TPS { get; set; }
        public double TVP { get; set; }
        public double Tps_Mod { get; set; }
        public double Tvp_Mod { get; set; }
        public bool Exemption_Tps { get; set; }
        public bool Exemption_Tvp { get; set; }
        public double Montant { get; set; }
        public double Transport { get; set; }
        public double Escompte { get; set; }

        /// <summary>
        /// Persisted in column 15 (paye_selon) as the enum's integer value and turned back into the
        /// enum by a cast on read.
        /// </summary>
        public PayeSelon PayablePayeSelon { get; set; }

        /// <summary>
        /// The stored numbers follow declaration order, bonDeCommande = 0 and factureFournisseur =
        /// 1, so reordering these members would change how existing rows are read.
        /// </summary>
        public enum PayeSelon
        {
            bonDeCommande,
            factureFournisseur
        }


        /// <summary>
        /// Static, so every instance and static call shares one command object; each method
        /// overwrites its CommandText before running it.
        /// </summary>
        static ConnexionMySQL connexion = new ConnexionMySQL();
        /// <summary>
        /// Builds a placeholder: NoFacture "0", empty strings, zero amounts, 0001-01-01 as the date
        /// and factureFournisseur as the payment basis. GetPaiement returns this object when no row
        /// matches.
        /// </summary>
        public PaiementFournisseur()
        {

            this.id = 0;
            this.NoFacture = "0";
            this.NoFournisseur = "";
            this.Date_Facture = new DateTime(0001, 01, 01);
            this.Commentaire = "";
            this.TPS = 0;
            this.TVP = 0;
            this.Tps_Mod = 0;
            this.Tvp_Mod = 0;
            this.Exemption_Tps = false;
            this.Exemption_Tvp = false;
            this.Montant = 0;
            this.Transport = 0;
            this.Escompte = 0;
            Transfere = 0;
            PayablePayeSelon = PayeSelon.factureFournisseur;
        }
        /// <summary>
        /// The idFournisseur argument goes into NoFournisseur. The arguments follow column order 0
        /// to 15, which lets the readers pass reader values straight through.
        /// </summary>
        public PaiementFournisseur(int id, string NoFacture, string idFournisseur, DateTime Date_Facture, string Commentaire, double TPS, double TVP, double Tps_Mod, double Tvp_Mod, bool Exemption_Tps, bool Exemption_Tvp, double Montant, double Transport, double Escompte, int transfere, PayeSelon paye)
        {

            this.id = id;
            this.NoFacture = NoFacture;
            this.NoFournisseur = idFournisseur;
            this.Date_Facture = Date_Facture;
            this.Commentaire = Commentaire;
            this.TPS = TPS;
            this.TVP = TVP;
            this.Tps_Mod = Tps_Mod;
            this.Tvp_Mod = Tvp_Mod;
            this.Exemption_Tps = Exemption_Tps;
            this.Exemption_Tvp = Exemption_Tvp;
            this.Montant = Montant;
            this.Transport = Transport;
            this.Escompte = Escompte;
            this.Transfere = transfere;
            PayablePayeSelon = paye;
        }

        /// <summary>
        /// Returns the default object, not null, when no row matches. For example, GetPaiement(999)
        /// with no such id gives id 0 and NoFacture "0". If several rows were returned, each one
        /// replaces the previous, so the last row read wins.
        /// </summary>
        public static PaiementFournisseur GetPaiement(int id)
        {
            connexion.Commande.CommandText = "select * from paiement_fournisseur where id=" + id + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            PaiementFournisseur p = new PaiementFournisseur();
            while (reader.Read())
            {

                // Columns 9 and 10 are read as booleans from values written as 1 or 0. Columns 14
                // and 15 are read as Int16, and column 15 is cast to PayeSelon, so a stored 1
                // becomes factureFournisseur.
                p = new PaiementFournisseur(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetDateTime(3), reader.GetString(4), reader.GetDouble(5), reader.GetDouble(6), reader.GetDouble(7), reader.GetDouble(8), reader.GetBoolean(9), reader.GetBoolean(10), reader.GetDouble(11), reader.GetDouble(12), reader.GetDouble(13), reader.GetInt16(14), (PayeSelon)reader.GetInt16(15));
            }
            connexion.Fermer();

            return p;
        }
        /// <summary>
        /// Sorts ids descending and keeps one, giving the largest id: ids 3, 7 and 12 return 12. An
        /// empty table leaves i at 0. Insert returns no id, and this is a way to read the largest
        /// one present.
        /// </summary>
        public static int GetLastId()
        {
            connexion.Commande.CommandText = "select id from paiement_fournisseur order by id desc limit 1;";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            int i = 0;
            if (reader.Read())
            {
                i = reader.GetInt32(0);
            }
            connexion.Fermer();

            return i;
        }

        /// <summary>
        /// Overwrites every column except id on the row whose id equals this.id. If no row has that
        /// id, nothing changes.
        /// </summary>
        public void Update()
        {
            connexion.Commande.Parameters.Add("@NoFacture", MySqlConnector.MySqlDbType.String).Value = NoFacture;
            connexion.Commande.Parameters.Add("@NoFournisseur", MySqlConnector.MySqlDbType.String).Value = NoFournisseur;
            connexion.Commande.Parameters.Add("@Date_Facture", MySqlConnector.MySqlDbType.DateTime).Value = Date_Facture;
            connexion.Commande.Parameters.Add("@Commentaire", MySqlConnector.MySqlDbType.String).Value = Commentaire;
            connexion.Commande.Parameters.Add("@TPS", MySqlConnector.MySqlDbType.Double).Value = TPS;
            connexion.Commande.Parameters.Add("@TVP", MySqlConnector.MySqlDbType.Double).Value = TVP;
            connexion.Commande.Parameters.Add("@Tps_Mod", MySqlConnector.MySqlDbType.Double).Value = Tps_Mod;
            connexion.Commande.Parameters.Add("@Tvp_Mod", MySqlConnector.MySqlDbType.Double).Value = Tvp_Mod;
            // The bool is sent as an integer, 1 for true and 0 for false, and GetBoolean turns it
            // back into a bool on read.
            connexion.Commande.Parameters.Add("@Exemption_Tps", MySqlConnector.MySqlDbType.Int32).Value = Exemption_Tps;
            connexion.Commande.Parameters.Add("@Exemption_Tvp", MySqlConnector.MySqlDbType.Int32).Value = Exemption_Tvp;
            connexion.Commande.Parameters.Add("@Montant", MySqlConnector.MySqlDbType.Double).Value = Montant;
            connexion.Commande.Parameters.Add("@Transport", MySqlConnector.MySqlDbType.Double).Value = Transport;
            connexion.Commande.Parameters.Add("@Escompte", MySqlConnector.MySqlDbType.Double).Value = Escompte;
            connexion.Commande.Parameters.Add("@transfere", MySqlConnector.MySqlDbType.Int16).Value = this.Transfere;
            // The enum is cast to int before storing, so factureFournisseur is written as 1 and
            // bonDeCommande as 0.
            connexion.Commande.Parameters.Add("@paye", MySqlConnector.MySqlDbType.Int16).Value = (int)PayablePayeSelon;
            connexion.Commande.CommandText = "update paiement_fournisseur set No_Facture=@NoFacture, No_Fournisseur=@NoFournisseur,Date_Facture=@Date_Facture,Commentaire=@Commentaire, TPS=@TPS, TVP=@TVP, Tps_Mod=@Tps_Mod,Tvp_Mod=@Tvp_Mod, Exemption_Tps=@Exemption_Tps, Exemption_Tvp=@Exemption_Tvp, Montant=@Montant, Transport=@Transport, Escompte=@Escompte, transfere = @transfere, paye_selon = @paye where id = " + this.id + ";";
            connexion.ExecuteNonQuery();
            connexion.Fermer();

        }
        /// <summary>
        /// Adds a new row from this object's fields. The object's own id is neither sent nor
        /// updated afterwards.
        /// </summary>
        public void Insert()
        {
            connexion.Commande.Parameters.Add("@NoFacture", MySqlConnector.MySqlDbType.String).Value = NoFacture;
            connexion.Commande.Parameters.Add("@NoFournisseur", MySqlConnector.MySqlDbType.String).Value = NoFournisseur;
            connexion.Commande.Parameters.Add("@Date_Facture", MySqlConnector.MySqlDbType.DateTime).Value = Date_Facture;
            connexion.Commande.Parameters.Add("@Commentaire", MySqlConnector.MySqlDbType.String).Value = Commentaire;
            connexion.Commande.Parameters.Add("@TPS", MySqlConnector.MySqlDbType.Double).Value = TPS;
            connexion.Commande.Parameters.Add("@TVP", MySqlConnector.MySqlDbType.Double).Value = TVP;
            connexion.Commande.Parameters.Add("@Tps_Mod", MySqlConnector.MySqlDbType.Double).Value = Tps_Mod;
            connexion.Commande.Parameters.Add("@Tvp_Mod", MySqlConnector.MySqlDbType.Double).Value = Tvp_Mod;
            connexion.Commande.Parameters.Add("@Exemption_Tps", MySqlConnector.MySqlDbType.Int32).Value = Exemption_Tps;
            connexion.Commande.Parameters.Add("@Exemption_Tvp", MySqlConnector.MySqlDbType.Int32).Value = Exemption_Tvp;
            connexion.Commande.Parameters.Add("@Montant", MySqlConnector.MySqlDbType.Double).Value = Montant;
            connexion.Commande.Parameters.Add("@Transport", MySqlConnector.MySqlDbType.Double).Value = Transport;
            connexion.Commande.Parameters.Add("@Escompte", MySqlConnector.MySqlDbType.Double).Value = Escompte;
            connexion.Commande.Parameters.Add("@transfere", MySqlConnector.MySqlDbType.Int16).Value = Transfere;
            connexion.Commande.Parameters.Add("@paye", MySqlConnector.MySqlDbType.Int16).Value = (int)PayablePayeSelon;
            // The leading null fills the id column so the database supplies it. The VALUES list is
            // positional, so its order must match the table's columns exactly.
            connexion.Commande.CommandText = "INSERT INTO paiement_fournisseur VALUES (null,@NoFacture, @NoFournisseur,@Date_Facture,@Commentaire, @TPS, @TVP, @Tps_Mod, @Tvp_Mod, @Exemption_Tps, @Exemption_Tvp, @Montant,@Transport, @Escompte, @transfere, @paye);";
            connexion.ExecuteNonQuery();
            connexion.Fermer();
        }
        /// <summary>
        /// Removes the row with this id; an id with no row simply affects nothing.
        /// </summary>
        public static void Delete(int id)
        {
            connexion.Ouvrir();
            connexion.Commande.CommandText = "delete from paiement_fournisseur where id = " + id + ";";
            connexion.ExecuteNonQuery();
            connexion.Fermer();
        }


        /// <summary>
        /// Reads every row, in the order the server returns them, into a new list; an empty table
        /// gives an empty list, not null.
        /// </summary>
        public static List<PaiementFournisseur> GetListepaiement_fournisseur()
        {
            connexion.Commande.CommandText = "select * from paiement_fournisseur;";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<PaiementFournisseur> l = new List<PaiementFournisseur>();
            while (reader.Read())
            {

                l.Add(new PaiementFournisseur(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetDateTime(3), reader.GetString(4), reader.GetDouble(5), reader.GetDouble(6), reader.GetDouble(7), reader.GetDouble(8), reader.GetBoolean(9), reader.GetBoolean(10), reader.GetDouble(11), reader.GetDouble(12), reader.GetDouble(13), reader.GetInt16(14), (PayeSelon)reader.GetInt16(15)));
            }
            connexion.Fermer();

            return l;
        }

        /// <summary>
        /// Tests HasRows without calling Read, so any matching row gives true and none gives false;
        /// the connection is closed on both branches before returning.
        /// </summary>
        public static bool IsExisting(int id)
        {
            connexion.Commande.CommandText = "select id from paiement_fournisseur where id = " + id + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            if (reader.HasRows==true)
            {

                connexion.Fermer();
                return true;
            }
            else
            {
                connexion.Fermer();
                return false;
            }


        }



        /// <summary>
        /// Looks a payment up by invoice number and supplier number together. It returns only the
        /// first matching row, or null when none match, which differs from GetPaiement's default
        /// object.
        /// </summary>
        public static PaiementFournisseur Getpaiement_fournisseurParNoFactureANdNoFourn(string NoFacture, string NoFourn)
        {
            connexion.Commande.Parameters.Add("@NoFacture", MySqlConnector.MySqlDbType.String).Value = NoFacture;
            connexion.Commande.Parameters.Add("@NoFourn", MySqlConnector.MySqlDbType.String).Value = NoFourn;
            connexion.Commande.CommandText = "select * from paiement_fournisseur where No_Facture=@NoFacture and No_Fournisseur=@NoFourn;";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            PaiementFournisseur PF = null;
            if (reader.Read())
            {

                PF = new PaiementFournisseur(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetDateTime(3), reader.GetString(4), reader.GetDouble(5), reader.GetDouble(6), reader.GetDouble(7), reader.GetDouble(8), reader.GetBoolean(9), reader.GetBoolean(10), reader.GetDouble(11), reader.GetDouble(12), reader.GetDouble(13), reader.GetInt16(14), (PayeSelon)reader.GetInt16(15));
            }
            connexion.Fermer();
            // Empties the shared command's parameter list after the read, so this method's two
            // parameters are not left on the command.
            connexion.Commande.Parameters.Clear();

            return PF;
        }

        /// <summary>
        /// Moves every row whose supplier number matches vieux over to nouveau. The match uses
        /// LIKE, so % or _ in vieux act as wildcards: "12%" matches both "123" and "1299".
        /// </summary>
        public static void UpdateNumFournisseur(string vieux, string nouveau)
        {
            connexion.Commande.Parameters.Add("@vieux", MySqlConnector.MySqlDbType.String).Value = vieux;
            connexion.Commande.Parameters.Add("@nouveau", MySqlConnector.MySqlDbType.String).Value = nouveau;
            connexion.Commande.CommandText = "update paiement_fournisseur set no_fournisseur = @nouveau where no_fournisseur like @vieux;";
            connexion.ExecuteNonQuery();
        }
    }
}
