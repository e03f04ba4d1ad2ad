/*
 * Maps supplier rows of a MySQL "fournisseur" table to Fournisseur objects and writes them back.
 * Every static and instance method works through one static ConnexionMySQL, so each call loads its
 * own parameters and CommandText onto the same shared Commande before executing it. Readers copy
 * columns by position (0 to 19, plus a computed column 20 in the list queries), so the table's
 * column order is a contract with this code. To create a supplier, the caller builds an object,
 * sets its properties, calls Insert and then AttribuerIdApresCreation to learn the generated id.
 * Later edits go through Update, which keys on that id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    /// <summary>
    /// One supplier record; apart from Telephone, every field mirrors a column of the fournisseur
    /// table in the order the readers use.
    /// </summary>
    public class Fournisseur
    {
        /// <summary>
        /// Static, so every instance and every static method shares this one connection and its
        /// single command object; two calls running at the same time would be writing to the same
        /// Commande.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Only set by the constructor, by the readers, or by AttribuerIdApresCreation after an
        /// insert; Update uses it as the row key.
        /// </summary>
        private int idFournisseur;
        private int idPayerA;
        private int idGroupeTaxes;
        private int idModalitePaiement;
        private int province;

        private string numero;
        private string nom;
        private string tri;
        private string persRessource;
        private string ville;
        private string codePostal;
        private string courriel;
        private string siteWeb;
        private string adresse;
        private string noTPS;
        private string noTVQ;

        /// <summary>
        /// Stored as a small integer in the table: readers cast the Int16 column to this enum, and
        /// Insert and Update cast it back to int.
        /// </summary>
        private Parametre.Pays pays;

        private bool actif;

        private float escDefautCout;
        private float margeDefautPrix;

        /// <summary>
        /// Not a table column: only GetAllFournActif and GetAllFourn fill it, from a computed
        /// column 20. Objects from GetFourn or GetFournParId leave it null.
        /// </summary>
        public string Telephone;

        /// <summary>
        /// No setter, so outside code cannot retarget which row Update writes to.
        /// </summary>
        public int IdFournisseur //Propriété en lecture seule
        {
            get { return idFournisseur; }
        }

        public int IdPayerA //Propriété en lecture et écriture
        {
            get { return idPayerA; }
            set { idPayerA = value; }
        }

        public int IdGroupeTaxes //Propriété en lecture et écriture
        {
            get { return idGroupeTaxes; }
            set { idGroupeTaxes = value; }
        }

        public int IdModalitePaiement //Propriété en lecture et écriture
        {
            get { return idModalitePaiement; }
            set { idModalitePaiement = value; }
        }

        /// <summary>
        /// Read-only here; the stored numero is changed only through the static UpdateNumero, since
        /// Update does not write it.
        /// </summary>
        public string Numero //Propriété en lecture seule
        {
            get { return numero; }
        }

        public string Nom //Propriété en lecture et écriture
        {
            get { return nom; }
            set { nom = value; }
        }

        public string Tri //Propriété en lecture et écriture
        {
            get { return tri; }
            set { tri = value; }
        }

        public string PersRessource //Propriété en lecture et écriture
        {
            get { return persRessource; }
            set { persRessource = value; }
        }

        public string Ville //Propriété en lecture et écriture
        {
            get { return ville; }
            set { ville = value; }
        }

        public string CodePostal //Propriété en lecture et écriture
        {
            get { return codePostal; }
            set { codePostal = value; }
        }

        public string Courriel //Propriété en lecture et écriture
        {
            get { return courriel; }
            set { courriel = value; }
        }

        public string SiteWeb //Propriété en lecture et écriture
        {
            get { return siteWeb; }
            set { siteWeb = value; }
        }

        public string Adresse //Propriété en lecture et écriture
        {
            get { return adresse; }
            set { adresse = value; }
        }

        public Parametre.Pays PaysDuFourn //Propriété en lecture et écriture
        {
            get { return pays; }
            set { pays = value; }
        }

        public int Province //Propriété en lecture et écriture
        {
            get { return province; }
            set { province = value; }
        }

        public bool Actif //Propriété en lecture et écriture
        {
            get { return actif; }
            set { actif = value; }
        }
        
        public float EscDefautCout //Propriété en lecture et écriture
        {
            get { return escDefautCout; }
            set { escDefautCout = value; }
        }

        public float MargeDefautPrix //Propriété en lecture et écriture
        {
            get { return margeDefautPrix; }
            set { margeDefautPrix = value; }
        }

        public string NoTPS //Propriété en lecture et écriture
        {
            get { return noTPS; }
            set { noTPS = value; }
        }

        public string NoTVQ //Propriété en lecture et écriture
        {
            get { return noTVQ; }
            set { noTVQ = value; }
        }

        /// <summary>
        /// Takes only the id and numero; all other fields keep their defaults (null strings, 0,
        /// false) until a reader or the caller sets them. A new, unsaved supplier can be built with
        /// any id, which AttribuerIdApresCreation later overwrites.
        /// </summary>
        public Fournisseur(int idFourn, string num)
        {
            idFournisseur = idFourn;
            numero = num;
        }

        /// <summary>
        /// Looks up one supplier by its numero and returns a fully filled object, or null when no
        /// row matches. If several rows share the number, only the first one read is used.
        /// </summary>
        public static Fournisseur GetFourn(string num)
        {
            // The number goes in as a bound @num parameter, so its text is never spliced into the
            // SQL.
            connexion.Commande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = num;
            connexion.Commande.CommandText = "select * from fournisseur where numero = @num;";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader lecture = connexion.ExecuteReader();
            Fournisseur f = null;

            // Read is called once, so a missing row leaves f null and the method skips straight to
            // Fermer.
            if (lecture.Read())
            {
                // Column 0 is idfournisseur and column 1 is numero; the remaining columns are
                // copied by index, so adding or reordering table columns shifts every value below.
                f = new Fournisseur(lecture.GetInt32(0), lecture.GetString(1));
                f.nom = lecture.GetString(2);
                f.tri = lecture.GetString(3);
                f.persRessource = lecture.GetString(4);
                f.adresse = lecture.GetString(5);
                f.ville = lecture.GetString(6);
                f.codePostal = lecture.GetString(7);
                // The stored Int16 is cast straight to the enum; a value with no matching enum
                // member still casts and is kept as that number.
                f.pays = (Parametre.Pays)lecture.GetInt16(8);
                f.province = lecture.GetInt16(9);
                f.courriel = lecture.GetString(10);
                f.siteWeb = lecture.GetString(11);
                f.idPayerA = lecture.GetInt32(12);
                f.idGroupeTaxes = lecture.GetInt32(13);
                f.idModalitePaiement = lecture.GetInt32(14);
                // Convert.ToBoolean on an Int16 gives false for 0 and true for any other value, so
                // 1 (and also 2 or -1) reads as active.
                f.actif = Convert.ToBoolean(lecture.GetInt16(15));
                f.escDefautCout = lecture.GetFloat(16);
                f.margeDefautPrix = lecture.GetFloat(17);
                f.noTPS = lecture.GetString(18);
                f.noTVQ = lecture.GetString(19);
            }

            connexion.Fermer();
            return f;
        }

        /// <summary>
        /// Same mapping as GetFourn but keyed on idfournisseur; returns null when the id matches no
        /// row.
        /// </summary>
        public static Fournisseur GetFournParId(int idFourn)
        {
            // The int id is turned into text and concatenated into the query instead of being
            // bound as a parameter like the numero lookups.
            connexion.Commande.CommandText = "select * from fournisseur where idfournisseur = " + idFourn.ToString() + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader lecture = connexion.ExecuteReader();
            Fournisseur f = null;

            if (lecture.Read())
            {
                f = new Fournisseur(lecture.GetInt32(0), lecture.GetString(1));
                f.nom = lecture.GetString(2);
                f.tri = lecture.GetString(3);
                f.persRessource = lecture.GetString(4);
                f.adresse = lecture.GetString(5);
                f.ville = lecture.GetString(6);
                f.codePostal = lecture.GetString(7);
                f.pays = (Parametre.Pays)lecture.GetInt16(8);
                f.province = lecture.GetInt16(9);
                f.courriel = lecture.GetString(10);
                f.siteWeb = lecture.GetString(11);
                f.idPayerA = lecture.GetInt32(12);
                f.idGroupeTaxes = lecture.GetInt32(13);
                f.idModalitePaiement = lecture.GetInt32(14);
                f.actif = Convert.ToBoolean(lecture.GetInt16(15));
                f.escDefautCout = lecture.GetFloat(16);
                f.margeDefautPrix = lecture.GetFloat(17);
                f.noTPS = lecture.GetString(18);
                f.noTVQ = lecture.GetString(19);
            }

            connexion.Fermer();
            return f;
        }

        /// <summary>
        /// Returns only the nom column for a supplier number, or string.Empty when nothing matches,
        /// so callers cannot tell an unknown number from a stored empty name.
        /// </summary>
        public static string GetNomParNoFourn(string num)
        {
            connexion.Commande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = num;
            connexion.Commande.CommandText = "select nom from fournisseur where numero = @num;";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader lecture = connexion.ExecuteReader();
            string nom = string.Empty;

            if (lecture.Read())
                nom = lecture.GetString(0);

            connexion.Fermer();
            return nom;
        }

        /// <summary>
        /// Same as GetNomParNoFourn but looked up by id; an unknown id also yields string.Empty.
        /// </summary>
        public static string GetNomParId(int idFourn)
        {
            connexion.Commande.CommandText = "select nom from fournisseur where idfournisseur = " + idFourn.ToString() + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader lecture = connexion.ExecuteReader();
            string nom = string.Empty;

            if (lecture.Read())
                nom = lecture.GetString(0);

            connexion.Fermer();
            return nom;
        }

        /// <summary>
        /// Returns every supplier with actif = 1, sorted by numero, as a list that is empty when
        /// none match.
        /// </summary>
        public static List<Fournisseur> GetAllFournActif(bool sansFs)
        {
            // With sansFs false, column 20 joins all type 1 telephone numbers for the supplier
            // with ", ", e.g. two numbers "A" and "B" give "A, B", and ifnull turns no numbers
            // into "". With sansFs true, the left join plus "fs.id is null" keeps only suppliers
            // with no fournisseurservice row on their numero, and column 20 is a constant "".
            if (!sansFs)
                connexion.Commande.CommandText = "select f.*, ifnull((select group_concat(t.numero separator ', ') from telephone as t where t.identite = f.idfournisseur and t.type = 1), '') from fournisseur as f where f.actif = 1 order by f.numero;";
            else
                connexion.Commande.CommandText = "select f.*, '' from fournisseur as f left join fournisseurservice as fs on fs.nofournisseur = f.numero where f.actif = 1 and fs.id is null order by f.numero;";

            // Unlike the single-row readers, this method does not call Ouvrir before
            // ExecuteReader.
            MySqlConnector.MySqlDataReader lecture = connexion.ExecuteReader();
            List<Fournisseur> lFourn = new List<Fournisseur>();

            // Builds one Fournisseur per row with the same column mapping as GetFourn, then adds
            // the extra column.
            while (lecture.Read())
            {
                Fournisseur f = new Fournisseur(lecture.GetInt32(0), lecture.GetString(1));
                f.nom = lecture.GetString(2);
                f.tri = lecture.GetString(3);
                f.persRessource = lecture.GetString(4);
                f.adresse = lecture.GetString(5);
                f.ville = lecture.GetString(6);
                f.codePostal = lecture.GetString(7);
                f.pays = (Parametre.Pays)lecture.GetInt16(8);
                f.province = lecture.GetInt16(9);
                f.courriel = lecture.GetString(10);
                f.siteWeb = lecture.GetString(11);
                f.idPayerA = lecture.GetInt32(12);
                f.idGroupeTaxes = lecture.GetInt32(13);
                f.idModalitePaiement = lecture.GetInt32(14);
                f.actif = Convert.ToBoolean(lecture.GetInt16(15));
                f.escDefautCout = lecture.GetFloat(16);
                f.margeDefautPrix = lecture.GetFloat(17);
                f.noTPS = lecture.GetString(18);
                f.noTVQ = lecture.GetString(19);
                // Column 20 is the computed telephone list or the constant empty string from the
                // query, never a table field.
                f.Telephone = lecture.GetString(20);
                lFourn.Add(f);
            }

            connexion.Fermer();
            return lFourn;
        }

        /// <summary>
        /// Same as GetAllFournActif but with no actif filter, so inactive suppliers come back too,
        /// and the list is sorted by nom instead of numero.
        /// </summary>
        public static List <Fournisseur> GetAllFourn(bool sansFs)
        {
            // The two queries mirror those in GetAllFournActif: the telephone subquery for sansFs
            // false, and the exclusion of suppliers with a fournisseurservice row for sansFs true.
            if (!sansFs)
                connexion.Commande.CommandText = "select f.*, ifnull((select group_concat(t.numero separator ', ') from telephone as t where t.identite = f.idfournisseur and t.type = 1), '') from fournisseur as f order by f.nom;";
            else
                connexion.Commande.CommandText = "select f.*, '' from fournisseur as f left join fournisseurservice as fs on fs.nofournisseur = f.numero where fs.id is null order by f.nom;";

            MySqlConnector.MySqlDataReader lecture = connexion.ExecuteReader();
            List<Fournisseur> lFourn = new List<Fournisseur>();

            while (lecture.Read())
            {
                Fournisseur f = new Fournisseur(lecture.GetInt32(0), lecture.GetString(1));
                f.nom = lecture.GetString(2);
                f.tri = lecture.GetString(3);
                f.persRessource = lecture.GetString(4);
                f.adresse = lecture.GetString(5);
                f.ville = lecture.GetString(6);
                f.codePostal = lecture.GetString(7);
                f.pays = (Parametre.Pays)lecture.GetInt16(8);
                f.province = lecture.GetInt16(9);
                f.courriel = lecture.GetString(10);
                f.siteWeb = lecture.GetString(11);
                f.idPayerA = lecture.GetInt32(12);
                f.idGroupeTaxes = lecture.GetInt32(13);
                f.idModalitePaiement = lecture.GetInt32(14);
                f.actif = Convert.ToBoolean(lecture.GetInt16(15));
                f.escDefautCout = lecture.GetFloat(16);
                f.margeDefautPrix = lecture.GetFloat(17);
                f.noTPS = lecture.GetString(18);
                f.noTVQ = lecture.GetString(19);
                f.Telephone = lecture.GetString(20);
                lFourn.Add(f);
            }

            connexion.Fermer();
            return lFourn;
        }

        /// <summary>
        /// Maps a supplier number to its idfournisseur; 0 means no row matched.
        /// </summary>
        public static int GetIdFourn(string num)
        {
            connexion.Commande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = num;
            connexion.Commande.CommandText = "select idfournisseur from fournisseur where numero = @num;";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader lecture = connexion.ExecuteReader();
            int idFourn = 0;

            if (lecture.Read())
                idFourn = lecture.GetInt32(0);

            connexion.Fermer();
            // Called after Fermer, so the @num parameter added above is handled before the next
            // method loads its own.
            connexion.ViderParametres();

            return idFourn;
        }

        /// <summary>
        /// Reports whether at least one supplier row carries this number, using HasRows instead of
        /// reading any column.
        /// </summary>
        public static bool ExisteParNum(string num)
        {
            connexion.Commande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = num;
            connexion.Commande.CommandText = "select idfournisseur from fournisseur where numero = @num;";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader lecture = connexion.ExecuteReader();

            bool existe = lecture.HasRows;
            connexion.Fermer();
            return existe;
        }

        /// <summary>
        /// Writes both tax numbers for the supplier with the given numero and leaves every other
        /// column unchanged; a number that matches no row updates nothing and raises no error.
        /// </summary>
        public static void UpdateNoTaxe(string numFourn, string tps, string tvq)
        {
            connexion.Commande.Parameters.Add("@fourn", MySqlConnector.MySqlDbType.String).Value = numFourn;
            connexion.Commande.Parameters.Add("@tps", MySqlConnector.MySqlDbType.String).Value = tps;
            connexion.Commande.Parameters.Add("@tvq", MySqlConnector.MySqlDbType.String).Value = tvq;
            // All three values are bound parameters; the where clause matches on numero, so every
            // row with that number gets the same values.
            connexion.Commande.CommandText = "update fournisseur set no_tps = @tps, no_tvq = @tvq where numero = @fourn;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the idgroupe_taxes of the supplier with this number, or 0 when no row matches.
        /// </summary>
        public static int GetIdGrTax(string noFourn)
        {
            connexion.Commande.Parameters.Add("@no", MySqlConnector.MySqlDbType.String).Value = noFourn;
            connexion.Commande.CommandText = "select idgroupe_taxes from fournisseur where numero = @no;";
            MySqlConnector.MySqlDataReader lecture = connexion.ExecuteReader();

            int idGr = 0;

            if (lecture.Read())
                idGr = lecture.GetInt32(0);

            connexion.Fermer();
            connexion.ViderParametres();
            return idGr;
        }

        /// <summary>
        /// Finds a supplier number by exact name. Only the first matching row is read, so when
        /// names repeat, which one comes back depends on the database's row order.
        /// </summary>
        public static string GetNumeroFournParNom(string nom)
        {
            connexion.Commande.Parameters.Add("@nom", MySqlConnector.MySqlDbType.String).Value = nom;
            connexion.Commande.CommandText = "select numero from fournisseur where nom = @nom;";
            MySqlConnector.MySqlDataReader lecture = connexion.ExecuteReader();

            String noFourn = string.Empty;

            // A name that matches nothing leaves noFourn as string.Empty.
            if (lecture.Read())
                noFourn = lecture.GetString(0);

            connexion.Fermer();
            connexion.ViderParametres();
            return noFourn;
        }

        /// <summary>
        /// Writes this object as a new row. The insert lists no column names, so the 20 values must
        /// line up with the table's columns in order, starting with null for idfournisseur so the
        /// database picks the id.
        /// </summary>
        public void Insert()
        {            
            connexion.Commande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = numero;
            connexion.Commande.Parameters.Add("@nom", MySqlConnector.MySqlDbType.String).Value = nom;
            connexion.Commande.Parameters.Add("@tri", MySqlConnector.MySqlDbType.String).Value = tri;
            connexion.Commande.Parameters.Add("@pers", MySqlConnector.MySqlDbType.String).Value = persRessource;
            connexion.Commande.Parameters.Add("@adr", MySqlConnector.MySqlDbType.String).Value = adresse;
            connexion.Commande.Parameters.Add("@ville", MySqlConnector.MySqlDbType.String).Value = ville;
            connexion.Commande.Parameters.Add("@codePostal", MySqlConnector.MySqlDbType.String).Value = codePostal;
            // The enum is cast to int for the Int16 parameter, matching the cast used when reading
            // column 8.
            connexion.Commande.Parameters.Add("@pays", MySqlConnector.MySqlDbType.Int16).Value = (int)pays;
            connexion.Commande.Parameters.Add("@prov", MySqlConnector.MySqlDbType.Int16).Value = province;
            connexion.Commande.Parameters.Add("@courriel", MySqlConnector.MySqlDbType.String).Value = courriel;
            connexion.Commande.Parameters.Add("@site", MySqlConnector.MySqlDbType.String).Value = siteWeb;
            connexion.Commande.Parameters.Add("@idpayer", MySqlConnector.MySqlDbType.Int32).Value = idPayerA;
            connexion.Commande.Parameters.Add("@idgroupe", MySqlConnector.MySqlDbType.Int32).Value = idGroupeTaxes;
            connexion.Commande.Parameters.Add("@idmod", MySqlConnector.MySqlDbType.Int32).Value = idModalitePaiement;
            // Convert.ToInt16 on the bool stores true as 1 and false as 0, which the readers turn
            // back via Convert.ToBoolean.
            connexion.Commande.Parameters.Add("@actif", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(actif);
            connexion.Commande.Parameters.Add("@esc", MySqlConnector.MySqlDbType.Float).Value = escDefautCout;
            connexion.Commande.Parameters.Add("@marge", MySqlConnector.MySqlDbType.Float).Value = margeDefautPrix;
            connexion.Commande.Parameters.Add("@tps", MySqlConnector.MySqlDbType.String).Value = noTPS;
            connexion.Commande.Parameters.Add("@tvq", MySqlConnector.MySqlDbType.String).Value = noTVQ;

            // The object's own idFournisseur is not sent; call AttribuerIdApresCreation afterwards
            // to bring the new id into the object.
            connexion.Commande.CommandText = "insert into fournisseur values(null, @num, @nom, @tri, @pers, @adr, @ville, " +
                "@codePostal, @pays, @prov, @courriel, @site, @idpayer, @idgroupe, @idmod, @actif, @esc, @marge, @tps, @tvq);";
            connexion.ExecuteNonQuery();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Copies the highest idfournisseur now in the table into this object, meant to follow
        /// Insert. It picks up the new row only while no row with a larger id has been added in
        /// between.
        /// </summary>
        public void AttribuerIdApresCreation()
        {
            connexion.Commande.CommandText = "select max(idfournisseur) from fournisseur;";
            connexion.Ouvrir();
            // ExecuteScalar returns object and the (int) cast unboxes it, so it needs an Int32
            // result; on an empty table max() yields DBNull and the cast throws
            // InvalidCastException.
            this.idFournisseur = (int)connexion.Commande.ExecuteScalar();
            connexion.Fermer();
        }

        /// <summary>
        /// Writes every editable field back to the row whose idfournisseur equals this object's id;
        /// numero is left out and can only be changed with UpdateNumero.
        /// </summary>
        public void Update()
        {            
            connexion.Commande.Parameters.Add("@nom", MySqlConnector.MySqlDbType.String).Value = nom;
            connexion.Commande.Parameters.Add("@tri", MySqlConnector.MySqlDbType.String).Value = tri;
            connexion.Commande.Parameters.Add("@pers", MySqlConnector.MySqlDbType.String).Value = persRessource;
            connexion.Commande.Parameters.Add("@adr", MySqlConnector.MySqlDbType.String).Value = adresse;
            connexion.Commande.Parameters.Add("@ville", MySqlConnector.MySqlDbType.String).Value = ville;
            connexion.Commande.Parameters.Add("@codePostal", MySqlConnector.MySqlDbType.String).Value = codePostal;
            connexion.Commande.Parameters.Add("@pays", MySqlConnector.MySqlDbType.Int16).Value = (int)pays;
            connexion.Commande.Parameters.Add("@prov", MySqlConnector.MySqlDbType.Int16).Value = province;
            connexion.Commande.Parameters.Add("@courriel", MySqlConnector.MySqlDbType.String).Value = courriel;
            connexion.Commande.Parameters.Add("@site", MySqlConnector.MySqlDbType.String).Value = siteWeb;
            connexion.Commande.Parameters.Add("@idpayer", MySqlConnector.MySqlDbType.Int32).Value = idPayerA;
            connexion.Commande.Parameters.Add("@idgroupe", MySqlConnector.MySqlDbType.Int32).Value = idGroupeTaxes;
            connexion.Commande.Parameters.Add("@idmod", MySqlConnector.MySqlDbType.Int32).Value = idModalitePaiement;
            connexion.Commande.Parameters.Add("@actif", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(actif);
            connexion.Commande.Parameters.Add("@esc", MySqlConnector.MySqlDbType.Float).Value = escDefautCout;
            connexion.Commande.Parameters.Add("@marge", MySqlConnector.MySqlDbType.Float).Value = margeDefautPrix;
            connexion.Commande.Parameters.Add("@tps", MySqlConnector.MySqlDbType.String).Value = noTPS;
            connexion.Commande.Parameters.Add("@tvq", MySqlConnector.MySqlDbType.String).Value = noTVQ;

            // The row key is concatenated from idFournisseur, so an object whose id was never
            // assigned (for example 0 before AttribuerIdApresCreation) matches no row and the
            // update silently changes nothing.
            connexion.Commande.CommandText = "update fournisseur set nom = @nom, tri = @tri, pers_ressource = @pers, adresse = @adr, " +
                "ville = @ville, code_postal = @codePostal, pays = @pays, province = @prov, courriel = @courriel, " +
                "site_web = @site, idpayer_a = @idpayer, idgroupe_taxes = @idgroupe, idmodalite_paiement = @idmod, " +
                "actif = @actif, esc_defaut_cout = @esc, marge_defaut_prix = @marge, no_tps = @tps, no_tvq = @tvq where idfournisseur = " + 
                idFournisseur.ToString() + ";";
            connexion.ExecuteNonQuery();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Changes the numero of the row with the given id. Both values are bound parameters, and
        /// an unknown id updates no row.
        /// </summary>
        public static void UpdateNumero(int idFourn, string numero)
        {
            connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idFourn;
            connexion.Commande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = numero;

            connexion.Commande.CommandText = "update fournisseur set numero = @num where idfournisseur = @id;";
            connexion.ExecuteNonQuery();
        }
    }
}
