/*
 * Maps rows of the vehicule table to Vehicule objects and writes them back through MySqlConnector.
 * The readers turn NULL columns into markers: "" for addresses, DateTime.MinValue for the
 * departure time, and 0 for costs, weight and pallets. Insert and Update turn those markers, and
 * any number that is not positive, back into NULL, so reading a row and saving it keeps empty
 * columns empty. Calls use one of three paths: a static ConnexionMySQL shared by every call that
 * uses it, a Connexion built per call from optional database and address names, or a MySqlCommand
 * supplied by the caller.
 */
using MySqlConnector;

using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Each property reads and writes a private field declared below. The normalization in Insert
    /// and Update goes through the properties, and the parameters then read the same fields, so
    /// they see the normalized values.
    /// </summary>
    public class Vehicule
    {
        /// <summary>
        /// Read-only outside the class. It is set only by the constructor, by Insert or by
        /// AttribuerIdApresCreation.
        /// </summary>
        public int IdVehicule { get { return idVehicule; } }
        public string Nom { get { return nom; } set { nom = value; } }
        public int IdSuccursale { get { return idSuccursale; } set { idSuccursale = value; } }
        public string AdresseDepart { get { return adresseDepart; } set { adresseDepart = value; } }
        public string AdresseArrivee { get { return adresseArrivee; } set { adresseArrivee = value; } }
        public DateTime? HeureDepart { get { return heureDepart; } set { heureDepart = value; } }
        public decimal? CoutParHeure { get { return coutParHeure; } set { coutParHeure = value; } }
        public decimal? CoutParKm { get { return coutParKm; } set { coutParKm = value; } }
        public decimal? PoidsMax { get { return poidsMax; } set { poidsMax = value; } }
        public int? PalettesMax { get { return palettesMax; } set { palettesMax = value; } }

        /// <summary>
        /// Update, UpdateAdresses and the readers use this id as the key. Insert does not send it
        /// and replaces it with the key the database generates.
        /// </summary>
        public Vehicule(int idVehicule)
        {
            this.idVehicule = idVehicule;
        }

        #region fonctions
        /// <summary>
        /// No SQL statement in this class reads or writes this property, so its value lives only on
        /// the object.
        /// </summary>
        public int IdFournisseur { get; set; }

        public void Insert(string database = null, string address = null)
        {
            // Turns invalid input and the readers' markers back into NULL. For example, a NULL
            // poids_max is read as 0 and written back here as NULL, and a cost of -5 is also
            // stored as NULL.
            if (CoutParHeure != null && CoutParHeure <= 0) CoutParHeure = null;
            if (CoutParKm != null && CoutParKm <= 0) CoutParKm = null;
            if (PoidsMax != null && PoidsMax <= 0) PoidsMax = null;
            if (PalettesMax != null && PalettesMax <= 0) PalettesMax = null;
            if (string.IsNullOrWhiteSpace(AdresseDepart)) AdresseDepart = null;
            if (string.IsNullOrWhiteSpace(AdresseArrivee)) AdresseArrivee = null;
            // DateTime.MinValue is the value the readers put in place of a NULL heure_depart, so
            // it maps back to NULL.
            if (HeureDepart != null && HeureDepart == DateTime.MinValue) HeureDepart = null;

            // A new Connexion is built for each call, and database and address are passed through
            // as given, null by default.
            using (Connexion connexion = new Connexion(database: database, address: address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSuccursale;
                commande.Parameters.Add("@adresse_depart", MySqlDbType.String).Value = adresseDepart;
                commande.Parameters.Add("@adresse_arrivee", MySqlDbType.String).Value = adresseArrivee;
                commande.Parameters.Add("@heure_depart", MySqlDbType.DateTime).Value = heureDepart;
                commande.Parameters.Add("@cout_par_heure", MySqlDbType.Decimal).Value = coutParHeure;
                commande.Parameters.Add("@cout_par_km", MySqlDbType.Decimal).Value = coutParKm;
                commande.Parameters.Add("@poids_max", MySqlDbType.Decimal).Value = poidsMax;
                commande.Parameters.Add("@palettes_max", MySqlDbType.Int32).Value = palettesMax;
                // The column list leaves out idvehicule, so the key comes from the database and is
                // read back through LastInsertedId.
                commande.CommandText = "INSERT INTO vehicule (nom, idsuccursale, adresse_depart, adresse_arrivee, heure_depart, cout_par_heure, cout_par_km, poids_max, palettes_max) VALUES (@nom, @succ, @adresse_depart, @adresse_arrivee, @heure_depart, @cout_par_heure, @cout_par_km, @poids_max, @palettes_max);";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                idVehicule = (int)commande.LastInsertedId;
                // Setting this flag makes AttribuerIdApresCreation return early, so that method
                // keeps this key instead of replacing it with MAX(idvehicule).
                idAttribueParInsert = true;
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Applies the same normalization as Insert, then writes every column except the key.
        /// </summary>
        public void Update(string database = null, string address = null)
        {
            if (CoutParHeure != null && CoutParHeure <= 0) CoutParHeure = null;
            if (CoutParKm != null && CoutParKm <= 0) CoutParKm = null;
            if (PoidsMax != null && PoidsMax <= 0) PoidsMax = null;
            if (PalettesMax != null && PalettesMax <= 0) PalettesMax = null;
            if (string.IsNullOrWhiteSpace(AdresseDepart)) AdresseDepart = null;
            if (string.IsNullOrWhiteSpace(AdresseArrivee)) AdresseArrivee = null;
            if (HeureDepart != null && HeureDepart == DateTime.MinValue) HeureDepart = null;

            using (Connexion connexion = new Connexion(database: database, address: address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSuccursale;
                commande.Parameters.Add("@adresse_depart", MySqlDbType.String).Value = adresseDepart;
                commande.Parameters.Add("@adresse_arrivee", MySqlDbType.String).Value = adresseArrivee;
                commande.Parameters.Add("@heure_depart", MySqlDbType.DateTime).Value = heureDepart;
                commande.Parameters.Add("@cout_par_heure", MySqlDbType.Decimal).Value = coutParHeure;
                commande.Parameters.Add("@cout_par_km", MySqlDbType.Decimal).Value = coutParKm;
                commande.Parameters.Add("@poids_max", MySqlDbType.Decimal).Value = poidsMax;
                commande.Parameters.Add("@palettes_max", MySqlDbType.Int32).Value = palettesMax;
                // The key comes from the constructor, Insert or AttribuerIdApresCreation. With an id
                // that matches no row, the statement changes nothing and raises no error.
                commande.Parameters.Add("@idvehicule", MySqlDbType.Int32).Value = idVehicule;
                commande.CommandText = "UPDATE vehicule SET nom = @nom, idsuccursale = @succ, adresse_depart = @adresse_depart, adresse_arrivee = @adresse_arrivee, heure_depart = @heure_depart, " +
                    "cout_par_heure = @cout_par_heure, cout_par_km = @cout_par_km, poids_max = @poids_max, palettes_max = @palettes_max WHERE idvehicule = @idvehicule;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Met à jour uniquement les adresses de départ et d'arrivée du véhicule.
        /// </summary>
        public void UpdateAdresses(string database = null, string address = null)
        {
            // Only the addresses are normalized here, because costs, weight, pallets and departure
            // time are not written by this statement.
            if (string.IsNullOrWhiteSpace(AdresseDepart)) AdresseDepart = null;
            if (string.IsNullOrWhiteSpace(AdresseArrivee)) AdresseArrivee = null;

            using (Connexion connexion = new Connexion(database: database, address: address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                // A null address is sent as DBNull.Value, so a blank address clears the column.
                commande.Parameters.Add("@adresse_depart", MySqlDbType.String).Value = (object)adresseDepart ?? DBNull.Value;
                commande.Parameters.Add("@adresse_arrivee", MySqlDbType.String).Value = (object)adresseArrivee ?? DBNull.Value;
                commande.Parameters.Add("@idvehicule", MySqlDbType.Int32).Value = idVehicule;
                commande.CommandText = "UPDATE vehicule SET adresse_depart = @adresse_depart, adresse_arrivee = @adresse_arrivee WHERE idvehicule = @idvehicule;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Keeps the id given by Insert when this object was inserted. Otherwise takes the highest
        /// idvehicule present in the table. If the table is empty, MAX returns NULL and the cast to
        /// int throws.
        /// </summary>
        public void AttribuerIdApresCreation()
        {
            if (idAttribueParInsert) return;
            // Uses the shared static command and overwrites whatever CommandText an earlier call
            // left on it.
            connexion.Commande.CommandText = "select max(idvehicule) from vehicule;";
            connexion.Ouvrir();
            idVehicule = (int)connexion.Commande.ExecuteScalar();
            connexion.Fermer();
        }
        /// <summary>
        /// Reads every row through the shared static connection, and an empty table gives an empty
        /// list. Columns are read by position, so the code depends on this table order: idvehicule,
        /// nom, idsuccursale, adresse_depart, adresse_arrivee, heure_depart, cout_par_heure,
        /// cout_par_km, poids_max, palettes_max.
        /// </summary>
        public static List<Vehicule> GetLstVehicules()
        {
            connexion.Commande.CommandText = "SELECT * FROM vehicule;";
            MySqlDataReader reader = connexion.ExecuteReader();
            List<Vehicule> vehicules = new List<Vehicule>();

            while (reader.Read())
            {
                Vehicule veh = new Vehicule(reader.GetInt32(0));
                // nom and idsuccursale are read without an IsDBNull check, so a NULL in either
                // column throws.
                veh.nom = reader.GetString(1);
                veh.idSuccursale = reader.GetInt32(2);
                veh.adresseDepart = reader.IsDBNull(3) ? "" : reader.GetString(3);
                veh.adresseArrivee = reader.IsDBNull(4) ? "" : reader.GetString(4);
                // A NULL time becomes DateTime.MinValue and a NULL number becomes 0, and Insert
                // and Update map these back to NULL.
                veh.heureDepart = reader.IsDBNull(5) ? DateTime.MinValue : reader.GetDateTime(5);
                veh.coutParHeure = reader.IsDBNull(6) ? 0 : reader.GetDecimal(6);
                veh.coutParKm = reader.IsDBNull(7) ? 0 : reader.GetDecimal(7);
                veh.poidsMax = reader.IsDBNull(8) ? 0 : reader.GetDecimal(8);
                veh.palettesMax = reader.IsDBNull(9) ? 0 : reader.GetInt32(9);
                vehicules.Add(veh);
            }

            connexion.Fermer();
            return vehicules;
        }

        /// <summary>
        /// Uses the same positional mapping as GetLstVehicules, but on a connection built for this
        /// call. Rows are sorted by the stored nom, and each name is then rebuilt to show its
        /// branch.
        /// </summary>
        public static List<Vehicule> GetLstVehiculesPourCmb(string database = null, string address = null)
        {
            using (Connexion connexion = new Connexion(database: database, address: address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.CommandText = "SELECT * FROM vehicule ORDER BY nom;";
                commande.Connection.Open();
                MySqlDataReader reader = commande.ExecuteReader();
                List<Vehicule> vehicules = new List<Vehicule>();

                while (reader.Read())
                {
                    Vehicule veh = new Vehicule(reader.GetInt32(0));
                    veh.nom = reader.GetString(1);
                    veh.idSuccursale = reader.GetInt32(2);
                    veh.adresseDepart = reader.IsDBNull(3) ? "" : reader.GetString(3);
                    veh.adresseArrivee = reader.IsDBNull(4) ? "" : reader.GetString(4);
                    veh.heureDepart = reader.IsDBNull(5) ? DateTime.MinValue : reader.GetDateTime(5);
                    veh.coutParHeure = reader.IsDBNull(6) ? 0 : reader.GetDecimal(6);
                    veh.coutParKm = reader.IsDBNull(7) ? 0 : reader.GetDecimal(7);
                    veh.poidsMax = reader.IsDBNull(8) ? 0 : reader.GetDecimal(8);
                    veh.palettesMax = reader.IsDBNull(9) ? 0 : reader.GetInt32(9);

                    // Mettre à jour le nom avec la succursale dynamiquement
                    if (veh.idSuccursale > 0)
                    {
                        // The branch is looked up in the in-memory list held by Singleton,
                        // matching numero to idSuccursale. The name stays as stored when no entry
                        // matches or idSuccursale is not positive.
                        var succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == veh.idSuccursale);
                        if (succ != null)
                        {
                            // Extraire la partie avant le séparateur '|' s'il existe
                            string baseNom = veh.nom.Split('|')[0].Trim();
                            // For example, a stored "Camion 3 | Ancien" with a branch named "Nord"
                            // splits to "Camion 3 ", trims to "Camion 3" and becomes "Camion 3 |
                            // Nord". A name with no '|' is kept whole, and applying this twice
                            // gives the same result.
                            veh.nom = baseNom + " | " + succ.nom;
                        }
                    }

                    vehicules.Add(veh);
                }

                // The reader is disposed before the connection is closed, after the whole list has
                // been built in memory.
                reader.Dispose();

                commande.Parameters.Clear();
                commande.Connection.Close();
                return vehicules;
            }
        }

        /// <summary>
        /// Returns null when no row has this id. Only the first row read is mapped.
        /// </summary>
        public static Vehicule GetVehicule(int id)
        {
            connexion.Commande.CommandText = "SELECT * FROM vehicule WHERE idvehicule = " + id.ToString() + ";";
            MySqlDataReader reader = connexion.ExecuteReader();
            Vehicule veh = null;
            if (reader.Read())
            {
                veh = new Vehicule(reader.GetInt32(0));
                veh.nom = reader.GetString(1);
                veh.idSuccursale = reader.GetInt32(2);
                veh.adresseDepart = reader.IsDBNull(3) ? "" : reader.GetString(3);
                veh.adresseArrivee = reader.IsDBNull(4) ? "" : reader.GetString(4);
                veh.heureDepart = reader.IsDBNull(5) ? DateTime.MinValue : reader.GetDateTime(5);
                veh.coutParHeure = reader.IsDBNull(6) ? 0 : reader.GetDecimal(6);
                veh.coutParKm = reader.IsDBNull(7) ? 0 : reader.GetDecimal(7);
                veh.poidsMax = reader.IsDBNull(8) ? 0 : reader.GetDecimal(8);
                veh.palettesMax = reader.IsDBNull(9) ? 0 : reader.GetInt32(9);
            }
            connexion.Fermer();
            return veh;
        }
        /// <summary>
        /// Runs on a command the caller owns, and its connection must already be open, since this
        /// method neither opens nor closes it. Parameters on the command are cleared before and
        /// after the query, so the caller must add its own again afterwards.
        /// </summary>
        public static Vehicule GetVehicule(MySqlCommand commande, int id)
        {
            commande.Parameters.Clear();
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            commande.CommandText = "SELECT * FROM vehicule WHERE idvehicule = @id;";
            MySqlDataReader reader = commande.ExecuteReader();
            Vehicule veh = null;
            if (reader.Read())
            {
                veh = new Vehicule(reader.GetInt32(0));
                veh.nom = reader.GetString(1);
                veh.idSuccursale = reader.GetInt32(2);
                veh.adresseDepart = reader.IsDBNull(3) ? "" : reader.GetString(3);
                veh.adresseArrivee = reader.IsDBNull(4) ? "" : reader.GetString(4);
                veh.heureDepart = reader.IsDBNull(5) ? DateTime.MinValue : reader.GetDateTime(5);
                veh.coutParHeure = reader.IsDBNull(6) ? 0 : reader.GetDecimal(6);
                veh.coutParKm = reader.IsDBNull(7) ? 0 : reader.GetDecimal(7);
                veh.poidsMax = reader.IsDBNull(8) ? 0 : reader.GetDecimal(8);
                veh.palettesMax = reader.IsDBNull(9) ? 0 : reader.GetInt32(9);
            }
            // Disposing the reader frees the caller's connection for its next command, since
            // MySqlConnector allows only one open reader per connection.
            reader.Dispose();
            commande.Parameters.Clear();
            return veh;
        }
        /// <summary>
        /// Returns string.Empty when no row matches the id.
        /// </summary>
        public static string GetNomVehiculeParId(int id)
        {
            connexion.Commande.CommandText = "select nom from vehicule where idvehicule = " + id.ToString() + ";";
            MySqlDataReader reader = connexion.ExecuteReader();
            string result = string.Empty;
            if (reader.Read()) result = reader.GetString(0);
            connexion.Fermer();
            return result;
        }
        public static Vehicule GetVehiculeParNom(string nom)
        {
            // Clears parameters left on the shared command before adding @nom. If several rows
            // share the name, only the first row returned is mapped.
            connexion.Commande.Parameters.Clear();
            connexion.Commande.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
            connexion.Commande.CommandText = "SELECT * FROM vehicule WHERE nom = @nom;";
            MySqlDataReader reader = connexion.ExecuteReader();
            Vehicule veh = null;
            if (reader.Read())
            {
                veh = new Vehicule(reader.GetInt32(0));
                veh.nom = reader.GetString(1);
                veh.idSuccursale = reader.GetInt32(2);
                veh.adresseDepart = reader.IsDBNull(3) ? "" : reader.GetString(3);
                veh.adresseArrivee = reader.IsDBNull(4) ? "" : reader.GetString(4);
                veh.heureDepart = reader.IsDBNull(5) ? DateTime.MinValue : reader.GetDateTime(5);
                veh.coutParHeure = reader.IsDBNull(6) ? 0 : reader.GetDecimal(6);
                veh.coutParKm = reader.IsDBNull(7) ? 0 : reader.GetDecimal(7);
                veh.poidsMax = reader.IsDBNull(8) ? 0 : reader.GetDecimal(8);
                veh.palettesMax = reader.IsDBNull(9) ? 0 : reader.GetInt32(9);
            }
            connexion.Fermer();
            return veh;
        }
        #endregion
        #region champs
        /// <summary>
        /// One instance is shared by every static reader and by AttribuerIdApresCreation, and each
        /// call overwrites its CommandText.
        /// </summary>
        private static readonly ConnexionMySQL connexion = new ConnexionMySQL();

        private int idVehicule;
        /// <summary>
        /// Stays false until Insert runs on this object, and only AttribuerIdApresCreation reads
        /// it.
        /// </summary>
        private bool idAttribueParInsert;
        private int idSuccursale;
        private string nom;
        private string adresseDepart;
        private string adresseArrivee;
        private DateTime? heureDepart;
        private decimal? coutParHeure;
        private decimal? coutParKm;
        private decimal? poidsMax;
        private int? palettesMax;
        #endregion
    }
}
