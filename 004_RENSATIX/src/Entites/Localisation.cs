/*
 * Maps rows of the MySQL localisation table to Localisation objects and holds the static reads and
 * updates on that table. Every read builds the object from columns 0 to 10 in table order and sets
 * the nullable vehicle id in column 6 afterwards. Most static methods share one static
 * ConnexionMySQL, whose command text and parameters stay in place between calls until
 * ViderParametres runs. Delete and the bulk Update methods each open their own disposable
 * Connexion instead. Insert and GetLocalisationNomParId2 run on a command the caller supplies, and
 * the caller keeps ownership of that command's connection.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.Entites
{
    public class Localisation
    {
        private int idSuccursale;
        private int id;
        private string nom;
        private string anglais;
        /// <summary>
        /// Stored in the Type column as the enum's integer value, through the (short) casts in
        /// Insert and Enregistrer.
        /// </summary>
        private Type type;
        /// <summary>
        /// Shared by every instance and by every static method below, so its command text and
        /// parameter list carry over from one call to the next.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();
        /// <summary>
        /// NomSuccursale, Quantite, ValeurInventaire and Selectionne are plain fields that none of
        /// the queries here fills. Only NomSuccursale is read, by NomAvecSuccursale.
        /// </summary>
        public string NomSuccursale;
        public decimal Quantite;
        public decimal ValeurInventaire;
        public bool Selectionne;

        /// <summary>
        /// The values are numbered implicitly from 0 in declaration order: localisation=0,
        /// commandePrepare=1, enCommande=2, … transfertRecu=7, enfabrication=8. The SQL below
        /// filters on these numbers directly, so reordering or inserting members changes which rows
        /// the queries match.
        /// </summary>
        public enum Type
        {
            localisation,
            commandePrepare,
            enCommande,
            parDefault,
            retour,
            enTransfert,
            ACommander,
            transfertRecu,
            enfabrication
        }

        public int IdSuccursale { get => idSuccursale; set => idSuccursale = value; }
        public string Nom { get => nom; set => nom = value; }
        /// <summary>
        /// Falls back to nom when the English text is blank or the current language is not English.
        /// For example, with nom "Étagère A" and anglais "Shelf A", the getter returns "Shelf A"
        /// only under English and "Étagère A" otherwise.
        /// </summary>
        public string Anglais { get => (string.IsNullOrWhiteSpace(anglais) || !Langue.IsAnglais()) ? nom : anglais; set => anglais = value; }
        public int Id
        {
            get
            {
                return id;
            }
        }

        public Type TypeDeLocalisation { get => type; set => type = value; }
        public bool BloqueALaVente { get; set; }
        public int? IdVehicule { get; set; }
        public bool LocalisationPOS { get; set; }
        public bool LocalisationOverStock { get; set; }
        public bool LocalisationPrioritaire { get; set; }
        public bool LocalisationNonInventorie { get; set; }
        /// <summary>
        /// Joins the location name and the branch name with one space, after passing the branch
        /// name through Methodes.ToLowerFirstLetterCapitalize.
        /// </summary>
        public string NomAvecSuccursale => string.Format("{0} {1}", this.nom, Methodes.ToLowerFirstLetterCapitalize(NomSuccursale));

        public Localisation() { }

        /// <summary>
        /// Takes the column values in the same order as the localisation table. The read methods
        /// pass null for idVehicule and set it afterwards only when column 6 is not NULL.
        /// </summary>
        public Localisation(int Id, int idSuccursale, string nomEtagere, Type type, string anglais, bool bloqueVente, int? idVehicule, bool loc_pos, bool loc_overstock, bool loc_prioritaire, bool loc_non_inventorie)
        {
            this.id = Id;
            this.idSuccursale = idSuccursale;
            this.nom = nomEtagere;
            this.type = type;
            this.anglais = anglais;
            this.BloqueALaVente = bloqueVente;
            this.IdVehicule = idVehicule;
            this.LocalisationPOS = loc_pos;
            this.LocalisationOverStock = loc_overstock;
            this.LocalisationPrioritaire = loc_prioritaire;
            this.LocalisationNonInventorie = loc_non_inventorie;

            // The *Mobile properties start as copies of the constructor arguments and are
            // independent auto-properties afterwards. Changing Nom later does not change
            // NomMobile. The parameterless constructor leaves them at their defaults.
            this.IdMobile = Id;
            this.IdSuccursaleMobile = idSuccursale;
            this.NomMobile = nomEtagere;
            this.TypeDeLocalisationMobile = type;
            this.AnglaisMobile = anglais;
        }

        public int IdMobile { get; set; }
        public int IdSuccursaleMobile { get; set; }
        public string NomMobile { get; set; }
        public Type TypeDeLocalisationMobile { get; set; }
        public string AnglaisMobile { get; set; }

        /// <summary>
        /// Assigns the largest id currently in the localisation table to this instance through the
        /// shared static connection. Insert gets its id from LastInsertedId instead.
        /// </summary>
        public void AttribuerIdApresCreation()
        {
            connexion.Commande.CommandText = "select max(id) from localisation;";
            connexion.Ouvrir();
            MySqlDataReader r = connexion.ExecuteReader();
            if (r.Read())
            {
                this.id = r.GetInt32(0);
            }
            connexion.Fermer();
        }

        /// <summary>
        /// Runs on the caller's command and connection. The positional INSERT supplies null for the
        /// first column so the database generates the id, which is then copied back into this.id.
        /// </summary>
        public void Insert(MySqlCommand commande)
        {
            commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = this.idSuccursale;
            commande.Parameters.Add("@nomLocalisation", MySqlDbType.String).Value = this.nom;
            commande.Parameters.Add("@Type", MySqlDbType.Int32).Value = (short)type;
            commande.Parameters.Add("@anglais", MySqlDbType.String).Value = anglais;
            commande.Parameters.Add("@bloqueVente", MySqlDbType.Int16).Value = Convert.ToInt16(BloqueALaVente);
            // A vehicle id of 0 is stored as NULL, the same as an unset (null) IdVehicule.
            commande.Parameters.Add("@idVehicule", MySqlDbType.Int32).Value = IdVehicule == 0 ? null : IdVehicule;
            commande.Parameters.Add("@locPOS", MySqlDbType.Int16).Value = Convert.ToInt16(LocalisationPOS);
            commande.Parameters.Add("@locOverStock", MySqlDbType.Int16).Value = Convert.ToInt16(LocalisationOverStock);
            commande.Parameters.Add("@locPrioritaire", MySqlDbType.Int16).Value = Convert.ToInt16(LocalisationPrioritaire);
            commande.Parameters.Add("@locNonInventorie", MySqlDbType.Int16).Value = Convert.ToInt16(LocalisationNonInventorie);
            commande.CommandText = "INSERT INTO `localisation` VALUES(null,@idSuccursale,@nomLocalisation,@Type,@anglais,@bloqueVente,@idVehicule,@locPOS,@locOverStock,@locPrioritaire,@locNonInventorie);";
            commande.ExecuteNonQuery();
            // Parameters are cleared so the caller's command can be reused with the same parameter
            // names without a duplicate-name clash.
            commande.Parameters.Clear();
            this.id = (int)commande.LastInsertedId;
        }

        /// <summary>
        /// Uses its own Connexion, opened and closed around the single DELETE and disposed by the
        /// using block. The shared static connection is not touched.
        /// </summary>
        public void Delete()
        {
            using (Connexion connexion = new Connexion(true))
            {
                var Commande = connexion.MySqlCommande;
                Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.id;
                Commande.CommandText = "delete from localisation where id = @id";
                Commande.Connection.Open();
                Commande.ExecuteNonQuery();
                Commande.Connection.Close();
                Commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Returns the name to display for one id, or an empty string when no row matches. The
        /// English column is used only for ACommander, enCommande, enTransfert and enfabrication,
        /// and only when the interface language is English. Every other type always returns nom.
        /// </summary>
        public static string GetLocalisationNomParId(int idLocalisation)
        {
            connexion.Commande.CommandText = "SELECT * FROM localisation WHERE Id = @id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLocalisation;

            var r = connexion.ExecuteReader();
            Localisation localisation = null;

            if (r.Read())
            {
                // Column 6 may be NULL, so it is read separately with IsDBNull instead of being
                // passed to the constructor.
                localisation = new Localisation(r.GetInt32(0), r.GetInt32(1), r.GetString(2), (Type)r.GetInt32(3), r.GetString(4), r.GetBoolean(5), null, r.GetBoolean(7), r.GetBoolean(8), r.GetBoolean(9), r.GetBoolean(10));
                if (!r.IsDBNull(6))
                    localisation.IdVehicule = r.GetInt32(6);
            }

            connexion.Fermer();
            connexion.ViderParametres();
            // The double negation reads as "type is ACommander, enCommande or enTransfert, or type
            // is enfabrication". This returns the raw anglais column, not the Anglais property, so
            // there is no fallback to nom when that column is empty.
            if (localisation != null &&
                (!(localisation.type != Type.ACommander && localisation.type != Type.enCommande && localisation.type != Type.enTransfert)
                    || localisation.type == Type.enfabrication)) return Langue.IsAnglais() ? localisation.anglais : localisation.nom;
            else if (localisation != null) return localisation.nom;
            else return string.Empty;
        }

        /// <summary>
        /// Same lookup and same language rule as GetLocalisationNomParId, but on the caller's open
        /// command. The reader is disposed and the parameters are cleared so the command can run
        /// again, while the connection is left open for the caller.
        /// </summary>
        public static string GetLocalisationNomParId2(MySqlCommand commande, int idLocalisation, bool? isAnglais = null)
        {
            commande.CommandText = "SELECT * FROM localisation WHERE Id = @id";
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLocalisation;

            var r = commande.ExecuteReader();
            Localisation localisation = null;

            if (r.Read())
            {
                localisation = new Localisation(r.GetInt32(0), r.GetInt32(1), r.GetString(2), (Type)r.GetInt32(3), r.GetString(4), r.GetBoolean(5), null, r.GetBoolean(7), r.GetBoolean(8), r.GetBoolean(9), r.GetBoolean(10));
                if (!r.IsDBNull(6))
                    localisation.IdVehicule = r.GetInt32(6);
            }

            r.Dispose();
            commande.Parameters.Clear();
            if (localisation != null &&
                (!(localisation.type != Type.ACommander && localisation.type != Type.enCommande && localisation.type != Type.enTransfert)
                    || localisation.type == Type.enfabrication)) {
                // A non-null isAnglais overrides the current interface language. For example,
                // passing false returns nom even when the interface is in English.
                if (isAnglais == null) isAnglais = Langue.IsAnglais();
                return isAnglais.Value? localisation.anglais : localisation.nom;
            }
            else if (localisation != null) return localisation.nom;
            else return string.Empty;
        }

        /// <summary>
        /// Matches the given text against either the French or the English name in one branch, and
        /// returns the id of the first row read or 0 when none matches. Because the comparison uses
        /// LIKE, % and _ in nomLocalisation act as wildcards.
        /// </summary>
        public static int GetLocalisationIdParNomEtSucc(string nomLocalisation, int idSucc)
        {
            connexion.Commande.Parameters.Add("@nom", MySqlDbType.String).Value = nomLocalisation;
            connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
            connexion.Commande.CommandText = "SELECT id FROM localisation WHERE (nometagere like @nom or anglais like @nom) and IdSuccursale=@idSucc;";

            var r = connexion.ExecuteReader();

            int id = 0;
            if (r.Read())
                id = r.GetInt32(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return id;
        }

        /// <summary>
        /// Lists the locations whose Type is 1 (commandePrepare) or 7 (transfertRecu), sorted by
        /// name. An idSucc of 0 or less drops the branch filter and returns these types for all
        /// branches.
        /// </summary>
        public static List<Localisation> GetListeLocalisationsPlancher(int idSucc)
        {
            // The parameter is added and the AND clause appended under the same condition, so the
            // two always stay in step.
            if (idSucc > 0) connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
            connexion.Commande.CommandText = "SELECT * FROM localisation WHERE (Type = 1 or Type = 7) ";
            if (idSucc > 0) connexion.Commande.CommandText += "and idsuccursale = @idSucc ";
            connexion.Commande.CommandText += "order by nometagere asc;";
            var r = connexion.ExecuteReader();

            List<Localisation> liste = new List<Localisation>();

            while (r.Read())
            {
                var localisation = new Localisation(r.GetInt32(0), r.GetInt32(1), r.GetString(2), (Type)r.GetInt32(3), r.GetString(4), r.GetBoolean(5), null, r.GetBoolean(7), r.GetBoolean(8), r.GetBoolean(9), r.GetBoolean(10));
                if (!r.IsDBNull(6))
                    localisation.IdVehicule = r.GetInt32(6);
                liste.Add(localisation);
            }

            connexion.Fermer();
            return liste;
        }

        /// <summary>
        /// Lists the locations in one branch that hold a quantity above zero of the given stock
        /// item. Types 2 (enCommande), 5 (enTransfert) and 7 (transfertRecu) are excluded.
        /// </summary>
        public static List<Localisation> GetListeLocalisationsParIdSuccEtIdStockPlusGrandZero(int idSucc, int idStock)
        {
            connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
            connexion.Commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
            // With SELECT * over a join, MySQL returns the localisation columns first, so indexes
            // 0 to 10 still refer to t1. The localisationstock columns follow them and are not
            // read.
            connexion.Commande.CommandText = "SELECT * FROM localisation AS t1 JOIN localisationstock AS t2 ON t1.id = t2.IdLocalisation WHERE t2.IdStock = @idStock AND t1.IdSuccursale = @idSucc AND t2.Quantite > 0 and t1.type <> 2 and t1.type <> 5 and t1.type <> 7 order by nometagere asc;";
            var r = connexion.ExecuteReader();

            List<Localisation> liste = new List<Localisation>();

            while (r.Read())
            {
                var localisation = new Localisation(r.GetInt32(0), r.GetInt32(1), r.GetString(2), (Type)r.GetInt32(3), r.GetString(4), r.GetBoolean(5), null, r.GetBoolean(7), r.GetBoolean(8), r.GetBoolean(9), r.GetBoolean(10));
                if (!r.IsDBNull(6))
                    localisation.IdVehicule = r.GetInt32(6);
                liste.Add(localisation);
            }

            connexion.Fermer();
            connexion.ViderParametres();
            return liste;
        }

        /// <summary>
        /// Updates the row when a lookup by loc.id finds a location, and inserts a new row
        /// otherwise.
        /// </summary>
        public static void Enregistrer(Localisation loc)
        {
            Localisation localisation = null;
            localisation = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(loc.id, null, null, 0, null, null);
            if (localisation != null)
            {
                connexion.Commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = loc.idSuccursale;
                connexion.Commande.Parameters.Add("@nomLocalisation", MySqlDbType.String).Value = loc.nom;
                connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = localisation.id;
                connexion.Commande.Parameters.Add("@Type", MySqlDbType.Int32).Value = (short)loc.type;
                connexion.Commande.Parameters.Add("@bloqueVente", MySqlDbType.Int16).Value = Convert.ToInt16(loc.BloqueALaVente);
                connexion.Commande.Parameters.Add("@idVehicule", MySqlDbType.Int32).Value = loc.IdVehicule == 0 ? null : loc.IdVehicule;
                connexion.Commande.Parameters.Add("@locPOS", MySqlDbType.Int16).Value = Convert.ToInt16(loc.LocalisationPOS);
                connexion.Commande.Parameters.Add("@locOverStock", MySqlDbType.Int16).Value = Convert.ToInt16(loc.LocalisationOverStock);
                connexion.Commande.Parameters.Add("@locPrioritaire", MySqlDbType.Int16).Value = Convert.ToInt16(loc.LocalisationPrioritaire);
                connexion.Commande.Parameters.Add("@locNonInventorie", MySqlDbType.Int16).Value = Convert.ToInt16(loc.LocalisationNonInventorie);
                // The UPDATE rewrites every column except anglais, so the English name stays as
                // stored. The WHERE clause uses the id of the row that the lookup returned.
                connexion.Commande.CommandText = "UPDATE `localisation` SET  NomEtagere=@nomLocalisation,IdSuccursale=@idSuccursale,Type=@Type,bloque_vente = @bloqueVente,idvehicule = @idVehicule, localisation_pos = @locPOS,localisation_overstock = @locOverStock, localisation_prioritaire = @locPrioritaire, localisation_noninventorie = @locNonInventorie  WHERE Id = @id;";
                connexion.ExecuteNonQuery();
            }
            else
            {
                connexion.Commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = loc.idSuccursale;
                connexion.Commande.Parameters.Add("@nomLocalisation", MySqlDbType.String).Value = loc.nom;
                connexion.Commande.Parameters.Add("@Type", MySqlDbType.Int32).Value = (short)loc.type;
                connexion.Commande.Parameters.Add("@anglais", MySqlDbType.String).Value = loc.anglais;
                connexion.Commande.Parameters.Add("@bloqueVente", MySqlDbType.Int16).Value = Convert.ToInt16(loc.BloqueALaVente);
                connexion.Commande.Parameters.Add("@idVehicule", MySqlDbType.Int32).Value = loc.IdVehicule == 0 ? null : loc.IdVehicule;
                connexion.Commande.Parameters.Add("@locPOS", MySqlDbType.Int16).Value = Convert.ToInt16(loc.LocalisationPOS);
                connexion.Commande.Parameters.Add("@locOverStock", MySqlDbType.Int16).Value = Convert.ToInt16(loc.LocalisationOverStock);
                connexion.Commande.Parameters.Add("@locPrioritaire", MySqlDbType.Int16).Value = Convert.ToInt16(loc.LocalisationPrioritaire);
                connexion.Commande.Parameters.Add("@locNonInventorie", MySqlDbType.Int16).Value = Convert.ToInt16(loc.LocalisationNonInventorie);
                // Same positional INSERT as Insert, but on the shared static connection. The
                // generated id is not written back to loc.
                connexion.Commande.CommandText = "INSERT INTO `localisation` VALUES(null,@idSuccursale,@nomLocalisation,@Type,@anglais,@bloqueVente,@idVehicule,@locPOS,@locOverStock,@locPrioritaire,@locNonInventorie);";
                connexion.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Sets Type to commandePrepare (1) when valeur is true, or to localisation (0) when it is
        /// false, for every id in the list in one UPDATE statement.
        /// </summary>
        public static void UpdateLocalisationsCommandePreparees(bool valeur, List<int> lstIdLocalisation)
        {
            using (Connexion connexion = new Connexion(true))
            {
                var Commande = connexion.MySqlCommande;
                var type = valeur ? Localisation.Type.commandePrepare : Localisation.Type.localisation;
                Commande.Parameters.Add("@value", MySqlDbType.Int16).Value = Convert.ToInt16(type);
                Commande.CommandText = "update localisation set Type = @value where";
                bool premierPassage = true;
                foreach (int id in lstIdLocalisation)
                {
                    // @value is already in the parameter list, so numbering starts at @id1. For
                    // example, ids [12, 40] build "where Id = @id1 or Id = @id2".
                    string nomParametre = "@id" + Commande.Parameters.Count;
                    Commande.Parameters.Add(nomParametre, MySqlDbType.Int32).Value = id;
                    if (premierPassage)
                        Commande.CommandText += " Id = " + nomParametre;
                    else
                        Commande.CommandText += " or Id = " + nomParametre;
                    premierPassage = false;
                }
                Commande.Connection.Open();
                Commande.ExecuteNonQuery();
                Commande.Connection.Close();
                Commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Sets bloque_vente to valeur for each listed id. Blocking a location from sale also
        /// clears localisation_pos, so the two flags are not both set by this call. Passing false
        /// clears only bloque_vente.
        /// </summary>
        public static void UpdateLocalisationsIndisponibleVente(bool valeur, List<int> lstIdLocalisation)
        {
            using (Connexion connexion = new Connexion(true))
            {
                var Commande = connexion.MySqlCommande;
                Commande.Parameters.Add("@value", MySqlDbType.Int16).Value = Convert.ToInt16(valeur);
                Commande.CommandText = "update localisation set bloque_vente = @value ";
                if (valeur) Commande.CommandText += ", localisation_pos = 0";
                Commande.CommandText += " where ";
                bool premierPassage = true;
                foreach (int id in lstIdLocalisation)
                {
                    string nomParametre = "@id" + Commande.Parameters.Count;
                    Commande.Parameters.Add(nomParametre, MySqlDbType.Int32).Value = id;
                    if (premierPassage)
                        Commande.CommandText += " Id = " + nomParametre;
                    else
                        Commande.CommandText += " or Id = " + nomParametre;
                    premierPassage = false;
                }
                Commande.Connection.Open();
                Commande.ExecuteNonQuery();
                Commande.Connection.Close();
                Commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Mirror of UpdateLocalisationsIndisponibleVente: turning POS on also clears bloque_vente,
        /// and turning it off leaves bloque_vente unchanged.
        /// </summary>
        public static void UpdateLocalisationsPos(bool valeur, List<int> lstIdLocalisation)
        {
            using (Connexion connexion = new Connexion(true))
            {
                var Commande = connexion.MySqlCommande;
                Commande.Parameters.Add("@value", MySqlDbType.Int16).Value = Convert.ToInt16(valeur);
                Commande.CommandText = "update localisation set localisation_pos = @value ";
                if (valeur) Commande.CommandText += ", bloque_vente = 0";
                Commande.CommandText += " where ";
                bool premierPassage = true;
                foreach (int id in lstIdLocalisation)
                {
                    string nomParametre = "@id" + Commande.Parameters.Count;
                    Commande.Parameters.Add(nomParametre, MySqlDbType.Int32).Value = id;
                    if (premierPassage)
                        Commande.CommandText += " Id = " + nomParametre;
                    else
                        Commande.CommandText += " or Id = " + nomParametre;
                    premierPassage = false;
                }
                Commande.Connection.Open();
                Commande.ExecuteNonQuery();
                Commande.Connection.Close();
                Commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Turning the priority flag on also clears localisation_overstock on the same rows.
        /// Turning it off changes only localisation_prioritaire.
        /// </summary>
        public static void UpdateLocalisationsPrioritaire(bool valeur, List<int> lstIdLocalisation)
        {
            using (Connexion connexion = new Connexion(true))
            {
                var Commande = connexion.MySqlCommande;
                Commande.Parameters.Add("@value", MySqlDbType.Int16).Value = Convert.ToInt16(valeur);
                Commande.CommandText = "update localisation set localisation_prioritaire = @value ";
                if (valeur) Commande.CommandText += ", localisation_overstock = 0";
                Commande.CommandText += " where ";
                bool premierPassage = true;
                foreach (int id in lstIdLocalisation)
                {
                    string nomParametre = "@id" + Commande.Parameters.Count;
                    Commande.Parameters.Add(nomParametre, MySqlDbType.Int32).Value = id;
                    if (premierPassage)
                        Commande.CommandText += " Id = " + nomParametre;
                    else
                        Commande.CommandText += " or Id = " + nomParametre;
                    premierPassage = false;
                }
                Commande.Connection.Open();
                Commande.ExecuteNonQuery();
                Commande.Connection.Close();
                Commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Mirror of UpdateLocalisationsPrioritaire: turning overstock on clears
        /// localisation_prioritaire, so these two updates never leave both flags set by their own
        /// action.
        /// </summary>
        public static void UpdateLocalisationsOverstock(bool valeur, List<int> lstIdLocalisation)
        {
            using (Connexion connexion = new Connexion(true))
            {
                var Commande = connexion.MySqlCommande;
                Commande.Parameters.Add("@value", MySqlDbType.Int16).Value = Convert.ToInt16(valeur);
                Commande.CommandText = "update localisation set localisation_overstock = @value ";
                if (valeur) Commande.CommandText += ", localisation_prioritaire = 0";
                Commande.CommandText += " where ";
                bool premierPassage = true;
                foreach (int id in lstIdLocalisation)
                {
                    string nomParametre = "@id" + Commande.Parameters.Count;
                    Commande.Parameters.Add(nomParametre, MySqlDbType.Int32).Value = id;
                    if (premierPassage)
                        Commande.CommandText += " Id = " + nomParametre;
                    else
                        Commande.CommandText += " or Id = " + nomParametre;
                    premierPassage = false;
                }
                Commande.Connection.Open();
                Commande.ExecuteNonQuery();
                Commande.Connection.Close();
                Commande.Parameters.Clear();
            }
        }
    }
}
