/*
 * Maps a contractor project and its dependent records to MySQL rows through parameterized insert,
 * update and delete statements. The dependent records are geolocation, work and observation types,
 * tasks, notes with attachments and users, assignments, buildings, levels, units, unit progress,
 * and observations with their attachments, comments and links. Most methods take a caller-supplied
 * MySqlCommand, add parameters, set CommandText, execute and clear the parameters, so one command
 * can serve a chain of writes. Inserts that produce a key copy LastInsertedId back into the
 * object. Only the project itself also has overloads that build and dispose their own Connexion.
 */
using WELMEVEX;
using MailKit.Search;
using MySqlConnector;
using System;
using System.Data;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Holds one row of projet_contracteur. Each nested class below holds one row of a related
    /// table tied to the project, either directly by IdProjet or through buildings, levels and
    /// units. The auto-properties are what Insert and Update write. The public string fields under
    /// them are read or written by no method in this class.
    /// </summary>
    public class ProjetContracteur
    {
        #region PROPRIÉTÉS
        /// <summary>
        /// Stays 0 until Insert sets it from LastInsertedId or a loader supplies it. Update and
        /// Delete select the row by this value alone.
        /// </summary>
        public int Id { get; set; }
        public string Num { get; set; }
        public string Nom { get; set; }
        public int IdClient { get; set; }
        /// <summary>
        /// Nullable count. Insert and Update turn zero or negative into null before binding, so 0
        /// is never written: 0 becomes null, -1 becomes null, 24 stays 24.
        /// </summary>
        public int? NbrePorte { get; set; }
        /// <summary>
        /// Bound as its enum position through Convert.ToInt16: encours 0, ferme 1, ensoumission 2.
        /// A project built with the two-argument constructor carries encours, the default 0.
        /// </summary>
        public Statut StatutProjet { get; set; }
        /// <summary>
        /// Written by Insert only. Update's SET list leaves the stored creation date and IdUsager
        /// as first inserted.
        /// </summary>
        public DateTime? DateCreation { get; set; }
        public int IdUsager { get; set; }
        public string Adresse { get; set; }
        public string Ville { get; set; }
        public string CodePostal { get; set; }
        public int IdPays { get; set; }
        public int IdProvince { get; set; }
        /// <summary>
        /// Bound as an Int16, 1 for true and 0 for false.
        /// </summary>
        public bool PunchInZone { get; set; }
        /// <summary>
        /// Same nulling rule as NbrePorte: 0m and -1m become null before binding, 5.5m is kept.
        /// </summary>
        public decimal? RetenueContractuelle { get; set; }

        //ATTRIBUT POUR LE LOAD
        public string Client;
        /// <summary>
        /// Like Client just above, these display strings are neither bound nor read by Insert,
        /// Update or Delete. Whatever code fills them must keep them in step with the properties,
        /// because saving never refreshes them.
        /// </summary>
        public string NoClient;
        public string PourcentageCompletion;
        public string StrDateCreation;
        public string StrStatut;
        public string StrAdresse;
        #endregion

        #region CONSTRUCTEURS
        /// <summary>
        /// Sets only Id and Nom. Every other property keeps its default: 0, null, false, and
        /// encours for the status. That is enough for Delete, which reads only Id. An Insert from
        /// this object would write those defaults.
        /// </summary>
        public ProjetContracteur(int id, string nom)
        {
            Id = id;
            Nom = nom;
        }
        /// <summary>
        /// Copies each argument into its property in the same order that Insert's VALUES list uses
        /// after the key. Nullable arguments are stored as given and only normalised later by
        /// Insert or Update.
        /// </summary>
        public ProjetContracteur(int id, string num, string nom, int idClient, int? nbrePorte, Statut statut, DateTime? datecreation, int idusager, string adresse, string ville, string codepostal, int idpays, int idprovince, bool punch_in_zone, decimal? retenue)
        {
            Id = id;
            Num = num;
            Nom = nom;
            IdClient = idClient;
            NbrePorte = nbrePorte;
            StatutProjet = statut;
            DateCreation = datecreation;
            IdUsager = idusager;
            Adresse = adresse;
            Ville = ville;
            CodePostal = codepostal;
            IdPays = idpays;
            IdProvince = idprovince;
            PunchInZone = punch_in_zone;
            RetenueContractuelle = retenue;
        }
        #endregion

        #region MÉTHODES
        /// <summary>
        /// Inserts the project on a connection of its own. The Connexion is built from the optional
        /// database and address and disposed when the method ends. The command's connection is
        /// opened only around ExecuteNonQuery, and the generated key is copied into Id. Use the
        /// MySqlCommand overload when the row must be written alongside other rows on one command.
        /// </summary>
        public void Insert(string database = null, string address = null)
        {

            // With a nullable, <= is false when the value is null, so null stays null. Zero or
            // negative becomes null and a positive count is kept. The change is made on the object
            // itself, so callers see the normalised value afterwards.
            if (NbrePorte <= 0)
                NbrePorte = null;

            // Same rule for the retention amount: 0m or -2m turn into null, 10m is kept, and null
            // stays null.
            if (RetenueContractuelle <= 0)
                RetenueContractuelle = null;

            // The using declaration disposes the Connexion when the method returns, including when
            // ExecuteNonQuery throws.
            using var db = new Connexion(database, address, true);

            // The statement runs on the command that Connexion exposes. Parameters are added fresh
            // below and cleared once the statement has run.
            var commande = db.MySqlCommande;

            commande.Parameters.Add("@num", MySqlDbType.String).Value = Num;
            commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
            commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
            commande.Parameters.Add("@nbrePorte", MySqlDbType.Int32).Value = NbrePorte;
            // The enum goes in as its position, so ferme is bound as 1. Reordering the Statut
            // members would change the meaning of rows already stored.
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = Convert.ToInt16(StatutProjet);
            commande.Parameters.Add("@datecreation", MySqlDbType.DateTime).Value = DateCreation;
            commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
            commande.Parameters.Add("@adresse", MySqlDbType.String).Value = Adresse;
            commande.Parameters.Add("@ville", MySqlDbType.String).Value = Ville;
            commande.Parameters.Add("@codepostal", MySqlDbType.String).Value = CodePostal;
            commande.Parameters.Add("@idpays", MySqlDbType.Int32).Value = IdPays;
            commande.Parameters.Add("@idprovince", MySqlDbType.Int32).Value = IdProvince;
            commande.Parameters.Add("@punch_in_zone", MySqlDbType.Int16).Value = Convert.ToInt16(PunchInZone);
            commande.Parameters.Add("@retenue", DbType.Decimal).Value = RetenueContractuelle;

            // VALUES has no column list, so its fifteen entries must follow the table's column
            // order exactly. The leading null lets MySQL assign the auto-increment key, which
            // LastInsertedId reports afterwards.
            commande.CommandText = "INSERT INTO projet_contracteur VALUES(null,@num,@nom,@idclient, @nbrePorte,@statut,@datecreation,@idusager,@adresse,@ville,@codepostal,@idpays,@idprovince,@punch_in_zone,@retenue);";
            // The connection is opened for this one statement and closed right after. If
            // ExecuteNonQuery throws, the Close and Clear below are skipped and only the using
            // disposal runs.
            commande.Connection.Open();
            commande.ExecuteNonQuery();
            commande.Connection.Close();
            commande.Parameters.Clear();
            // LastInsertedId holds the key MySQL generated for the row just inserted. Reading it
            // after Clear is fine, because Clear only empties the parameter list.
            Id = Convert.ToInt32(commande.LastInsertedId);

        }
        /// <summary>
        /// Runs the same insert on a command the caller owns. The connection is neither opened nor
        /// closed here, so it must already be open, and the caller decides what else runs on that
        /// command before and after.
        /// </summary>
        public void Insert(MySqlCommand commande)
        {

            // Same normalisation as the other overload, so a zero count never reaches the database
            // whichever Insert is used.
            if (NbrePorte <= 0)
                NbrePorte = null;

            if (RetenueContractuelle <= 0)
                RetenueContractuelle = null;


            // The command should arrive with no leftover parameters. Each method in this file
            // clears its own parameters after running, which keeps that true between chained
            // calls.
            commande.Parameters.Add("@num", MySqlDbType.String).Value = Num;
            commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
            commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
            commande.Parameters.Add("@nbrePorte", MySqlDbType.Int32).Value = NbrePorte;
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = Convert.ToInt16(StatutProjet);
            commande.Parameters.Add("@datecreation", MySqlDbType.DateTime).Value = DateCreation;
            commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
            commande.Parameters.Add("@adresse", MySqlDbType.String).Value = Adresse;
            commande.Parameters.Add("@ville", MySqlDbType.String).Value = Ville;
            commande.Parameters.Add("@codepostal", MySqlDbType.String).Value = CodePostal;
            commande.Parameters.Add("@idpays", MySqlDbType.Int32).Value = IdPays;
            commande.Parameters.Add("@idprovince", MySqlDbType.Int32).Value = IdProvince;
            commande.Parameters.Add("@punch_in_zone", MySqlDbType.Int16).Value = Convert.ToInt16(PunchInZone);
            commande.Parameters.Add("@retenue", DbType.Decimal).Value = RetenueContractuelle;

            // The text must stay identical to the other Insert overload. A column added to
            // projet_contracteur needs a new value in both positional lists.
            commande.CommandText = "INSERT INTO projet_contracteur VALUES(null,@num,@nom,@idclient, @nbrePorte,@statut,@datecreation,@idusager,@adresse,@ville,@codepostal,@idpays,@idprovince,@punch_in_zone,@retenue);";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
            // Id now holds the new key, so rows created next on the same command can be given it
            // as their IdProjet.
            Id = Convert.ToInt32(commande.LastInsertedId);

        }
        /// <summary>
        /// Rewrites every editable column of the row whose key is Id, on a connection of its own.
        /// DateCreation and IdUsager are not in the SET list, so the stored creation date and
        /// creator never change through this method. An Id that matches no row makes the statement
        /// change nothing.
        /// </summary>
        public void Update(string database = null, string address = null)
        {
            if (NbrePorte <= 0)
                NbrePorte = null;

            if (RetenueContractuelle <= 0)
                RetenueContractuelle = null;

            using var db = new Connexion(database, address, true);

            var commande = db.MySqlCommande;

            // @id selects the row, so the object must carry the key set by Insert or by whatever
            // loaded it.
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = Id;
            commande.Parameters.Add("@num", MySqlDbType.String).Value = Num;
            commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
            commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
            commande.Parameters.Add("@nbrePorte", MySqlDbType.Int32).Value = NbrePorte;
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = Convert.ToInt16(StatutProjet);
            commande.Parameters.Add("@adresse", MySqlDbType.String).Value = Adresse;
            commande.Parameters.Add("@ville", MySqlDbType.String).Value = Ville;
            commande.Parameters.Add("@codepostal", MySqlDbType.String).Value = CodePostal;
            commande.Parameters.Add("@idpays", MySqlDbType.Int32).Value = IdPays;
            commande.Parameters.Add("@idprovince", MySqlDbType.Int32).Value = IdProvince;
            commande.Parameters.Add("@punch_in_zone", MySqlDbType.Int16).Value = Convert.ToInt16(PunchInZone);
            commande.Parameters.Add("@retenue", DbType.Decimal).Value = RetenueContractuelle;

            // The SET list uses the table's real column names, such as nbre_porte, code_postal and
            // retenue_contractuelle. The parameters keep names closer to the properties.
            commande.CommandText = "" +
                                   "UPDATE projet_contracteur " +
                                   "SET num=@num,nom=@nom, idclient = @idclient, nbre_porte = @nbrePorte, " +
                                   "statut = @statut, adresse = @adresse, ville = @ville, code_postal = @codepostal, " +
                                   "idpays = @idpays, idprovince = @idprovince, punch_in_zone = @punch_in_zone, " +
                                   "retenue_contractuelle = @retenue " +
                                   "WHERE Id = @id;";

            // As in Insert, the connection is opened only for this statement and closed right
            // after it.
            commande.Connection.Open();
            commande.ExecuteNonQuery();
            commande.Connection.Close();
            commande.Parameters.Clear();

        }
        /// <summary>
        /// Same update on a caller-owned command that is already open. Nothing about the connection
        /// is changed here.
        /// </summary>
        public void Update(MySqlCommand commande)
        {

            // Same null rules as every other write of the project, so 0 never reaches nbre_porte
            // or retenue_contractuelle whichever overload is called.
            if (NbrePorte <= 0)
                NbrePorte = null;

            if (RetenueContractuelle <= 0)
                RetenueContractuelle = null;

            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = Id;
            commande.Parameters.Add("@num", MySqlDbType.String).Value = Num;
            commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
            commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
            commande.Parameters.Add("@nbrePorte", MySqlDbType.Int32).Value = NbrePorte;
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = Convert.ToInt16(StatutProjet);
            commande.Parameters.Add("@adresse", MySqlDbType.String).Value = Adresse;
            commande.Parameters.Add("@ville", MySqlDbType.String).Value = Ville;
            commande.Parameters.Add("@codepostal", MySqlDbType.String).Value = CodePostal;
            commande.Parameters.Add("@idpays", MySqlDbType.Int32).Value = IdPays;
            commande.Parameters.Add("@idprovince", MySqlDbType.Int32).Value = IdProvince;
            commande.Parameters.Add("@punch_in_zone", MySqlDbType.Int16).Value = Convert.ToInt16(PunchInZone);
            commande.Parameters.Add("@retenue", DbType.Decimal).Value = RetenueContractuelle;

            commande.CommandText = "" +
                                   "UPDATE projet_contracteur " +
                                   "SET num=@num,nom=@nom, idclient = @idclient, nbre_porte = @nbrePorte, " +
                                   "statut = @statut, adresse = @adresse, ville = @ville, code_postal = @codepostal, " +
                                   "idpays = @idpays, idprovince = @idprovince, punch_in_zone = @punch_in_zone, " +
                                   "retenue_contractuelle = @retenue " +
                                   "WHERE Id = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();

        }
        /// <summary>
        /// Removes the project and its dependent rows in one multi-statement command keyed only by
        /// Id, on a connection of its own. No other property is read, so an object from the
        /// two-argument constructor is enough.
        /// </summary>
        public void Delete(string database = null, string address = null)
        {
            using var db = new Connexion(database, address, true);

            var commande = db.MySqlCommande;
            // @idProj is bound once and referenced by every statement of the script that follows.
            commande.Parameters.Add("@idProj", MySqlDbType.Int32).Value = Id;
            // Order matters wherever a delete finds its rows through joins. Note attachments are
            // reached through their notes, so they go before the notes. Unit evolutions and
            // observation attachments are reached through units and levels, so they go before
            // observations, units and levels. Units go before their levels. Reversed, those joins
            // would match nothing and the rows would stay. Transactions are kept, but their
            // project link is set to null.
            commande.CommandText = "delete from projet_contracteur where id = @idProj; " +
                "UPDATE transactions SET IdProjet_contracteur = null WHERE IdProjet_contracteur = @idProj;" +
                "delete from projet_contracteur_tache where idprojet = @idProj;" +
                "delete pj from projet_contracteur_note_pj as pj join projet_contracteur_note as n on pj.idnote = n.idnote where n.idprojet = @idProj;" +
                "delete from projet_contracteur_note where idprojet = @idProj;" +
                "delete from projet_contracteur_assignation where idprojet = @idProj;" +
                "delete pcue from projet_contracteur_unite_evolution as pcue join " +
                " projet_contracteur_unite as pcu on pcu.idprojet_unite = pcue.idprojet_unite " +
                "join projet_contracteur_niveau as pcn on pcn.idprojet_niveau = pcu.idprojet_niveau " +
                "where pcn.idprojet = @idProj;" +
                "delete pcuon from projet_contracteur_unite_observation_notepj as pcuon join " +
                "projet_contracteur_unite_observation as pcuo on pcuo.idobservation = pcuon.idobservation " +
                "join " +
                " projet_contracteur_unite as pcu on pcu.idprojet_unite = pcuo.idprojet_unite " +
                "join projet_contracteur_niveau as pcn on pcn.idprojet_niveau = pcu.idprojet_niveau where pcn.idprojet = @idProj;" +
                "delete pcuo from projet_contracteur_unite_observation as pcuo join " +
                " projet_contracteur_unite as pcu on pcu.idprojet_unite = pcuo.idprojet_unite " +
                "join projet_contracteur_niveau as pcn on pcn.idprojet_niveau = pcu.idprojet_niveau where pcn.idprojet = @idProj;" +
                "delete pcu from projet_contracteur_unite as pcu join " +
                "projet_contracteur_niveau as pcn on pcn.idprojet_niveau = pcu.idprojet_niveau where pcn.idprojet = @idProj;" +
                "delete from projet_contracteur_niveau where idprojet = @idProj;" +
                "delete from projet_contracteur_geolocalisation where idprojet = @idProj;"+
                "delete from projet_contracteur_batiment where idprojet = @idProj;";
            // Every statement of the script goes through this one ExecuteNonQuery, on a connection
            // opened only for it.
            commande.Connection.Open();
            commande.ExecuteNonQuery();
            commande.Connection.Close();
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Same cascading script on a caller-owned, already open command, so it can run alongside
        /// other writes. Keep the two scripts identical when a dependent table is added to either.
        /// </summary>
        public void Delete(MySqlCommand commande)
        {
            commande.Parameters.Add("@idProj", MySqlDbType.Int32).Value = Id;
            // Same statement order as the other Delete: rows reached through joins are deleted
            // before the rows the joins go through.
            commande.CommandText = "delete from projet_contracteur where id = @idProj; " +
                "UPDATE transactions SET IdProjet_contracteur = null WHERE IdProjet_contracteur = @idProj;" +
                "delete from projet_contracteur_tache where idprojet = @idProj;" +
                "delete pj from projet_contracteur_note_pj as pj join projet_contracteur_note as n on pj.idnote = n.idnote where n.idprojet = @idProj;" +
                "delete from projet_contracteur_note where idprojet = @idProj;" +
                "delete from projet_contracteur_assignation where idprojet = @idProj;" +
                "delete pcue from projet_contracteur_unite_evolution as pcue join " +
                " projet_contracteur_unite as pcu on pcu.idprojet_unite = pcue.idprojet_unite " +
                "join projet_contracteur_niveau as pcn on pcn.idprojet_niveau = pcu.idprojet_niveau " +
                "where pcn.idprojet = @idProj;" +
                "delete pcuon from projet_contracteur_unite_observation_notepj as pcuon join " +
                "projet_contracteur_unite_observation as pcuo on pcuo.idobservation = pcuon.idobservation " +
                "join " +
                " projet_contracteur_unite as pcu on pcu.idprojet_unite = pcuo.idprojet_unite " +
                "join projet_contracteur_niveau as pcn on pcn.idprojet_niveau = pcu.idprojet_niveau where pcn.idprojet = @idProj;" +
                "delete pcuo from projet_contracteur_unite_observation as pcuo join " +
                " projet_contracteur_unite as pcu on pcu.idprojet_unite = pcuo.idprojet_unite " +
                "join projet_contracteur_niveau as pcn on pcn.idprojet_niveau = pcu.idprojet_niveau where pcn.idprojet = @idProj;" +
                "delete pcu from projet_contracteur_unite as pcu join " +
                "projet_contracteur_niveau as pcn on pcn.idprojet_niveau = pcu.idprojet_niveau where pcn.idprojet = @idProj;" +
                "delete from projet_contracteur_niveau where idprojet = @idProj;" +
                "delete from projet_contracteur_geolocalisation where idprojet = @idProj;" +
                "delete from projet_contracteur_batiment where idprojet = @idProj;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Turns a project status into its English or French label. When isAnglais is null, the
        /// language comes from Langue.IsAnglais(); passing a value overrides it. For example,
        /// (ferme, true) gives "Finished" and (ferme, false) gives "Fermé". A value outside the
        /// three members, such as (Statut)5, reaches default and yields an empty string.
        /// </summary>
        public static string StatutToString(Statut statut, bool? isAnglais = null)
        {
            if (!isAnglais.HasValue)
                isAnglais = Langue.IsAnglais();

            switch (statut)
            {
                case Statut.encours:
                    return isAnglais.Value ? "In progress" : "En cours";
                case Statut.ensoumission:
                    return isAnglais.Value ? "In quotation" : "En soumission";
                case Statut.ferme:
                    return isAnglais.Value ? "Finished" : "Fermé";
                default:
                    return string.Empty;
            }
        }

        #endregion

        #region SOUS CLASSES

        /// <summary>
        /// One coordinate pair attached to a project and, optionally, to one of its buildings. Only
        /// Insert is offered, so changes mean inserting a new row.
        /// </summary>
        public class Geolocalisation
        {
            #region PROPRIÉTÉS
            public int IdGeolocalisation { get; set; }
            public int IdProjet { get; set; }
            public decimal Longitude { get; set; }
            public decimal Latitude { get; set; }
            /// <summary>
            /// Null means the point belongs to the project as a whole. Insert then binds
            /// DBNull.Value explicitly.
            /// </summary>
            public int? IdProjetBatiment { get; set; }
            #endregion
            #region CONSTRUCTEURS
            /// <summary>
            /// Leaves every value at its default, so the properties must be set by initialiser or
            /// setters before Insert.
            /// </summary>
            public Geolocalisation()
            {

            }
            public Geolocalisation(int idgeoloc, int idprojet, decimal longitude, decimal latitude, int? idprojetBatiment)
            {
                IdGeolocalisation = idgeoloc;
                IdProjet = idprojet;
                Longitude = longitude;
                Latitude = latitude;
                IdProjetBatiment = idprojetBatiment;
            }
            #endregion
            #region MÉTHODES
            /// <summary>
            /// Unlike most inserts in this file, this one names its columns. The order of the
            /// values, longitude before latitude, follows that list rather than the table layout.
            /// The generated key is copied into IdGeolocalisation.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idprojet", MySqlDbType.Int32).Value = IdProjet;
                // The (object) cast gives the ?? operator a common type for int? and DBNull. With
                // it, a null building id binds as DBNull.Value.
                commande.Parameters.Add("@idprojet_batiment", MySqlDbType.Int32).Value = IdProjetBatiment ?? (object)DBNull.Value;
                commande.Parameters.Add("@long", MySqlDbType.Decimal).Value = Longitude;
                commande.Parameters.Add("@lat", MySqlDbType.Decimal).Value = Latitude;
                commande.CommandText = "INSERT INTO projet_contracteur_geolocalisation (idprojet, longitude, latitude, idprojet_batiment) VALUES (@idprojet, @long, @lat, @idprojet_batiment);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                IdGeolocalisation = Convert.ToInt32(commande.LastInsertedId);
            }
            #endregion
        }

        /// <summary>
        /// A work type row of projet_type_travail, with French and English labels, an active flag,
        /// an out-of-zone punching flag, a tag and an optional owning project. ContributionProjet
        /// is carried by the object but written by none of its methods. The contribution column
        /// written in this file is the one on Tache.
        /// </summary>
        public class TypeTravail
        {
            #region PROPRIÉTÉS
            public int IdTypeTravail { get; set; }
            public string DescriptionFr { get; set; }
            public string DescriptionAn { get; set; }
            public bool Actif { get; set; }
            public bool PoinconnerHorsZone { get; set; }
            public string Tag { get; set; }
            /// <summary>
            /// Null means the type is not tied to one project, and Insert then binds DBNull.Value.
            /// Update never changes it.
            /// </summary>
            public int? IdProjet { get; set; }
            public decimal? ContributionProjet { get; set; }
            #endregion
            #region CONSTRUCTEURS
            public TypeTravail()
            {

            }
            public TypeTravail(int idtypetravail, string descriptionfr, string descriptionan, bool actif, bool poinconnerHorsZone, string tag, int? idprojet)
            {
                IdTypeTravail = idtypetravail;
                DescriptionFr = descriptionfr;
                DescriptionAn = descriptionan;
                Actif = actif;
                PoinconnerHorsZone = poinconnerHorsZone;
                Tag = tag;
                IdProjet = idprojet;
            }
            /// <summary>
            /// Same as the seven-argument constructor, with the contribution value added.
            /// </summary>
            public TypeTravail(int idtypetravail, string descriptionfr, string descriptionan, bool actif, bool poinconnerHorsZone, string tag, int? idprojet, decimal? contributionProjet)
            {
                IdTypeTravail = idtypetravail;
                DescriptionFr = descriptionfr;
                DescriptionAn = descriptionan;
                Actif = actif;
                PoinconnerHorsZone = poinconnerHorsZone;
                Tag = tag;
                IdProjet = idprojet;
                ContributionProjet = contributionProjet;
            }
            #endregion
            #region MÉTHODES
            /// <summary>
            /// Inserts a new work type that is always active: the actif column gets the literal 1
            /// and the Actif property is not read. The Bit parameter takes the bool directly. The
            /// generated key is copied into IdTypeTravail.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@descfr", MySqlDbType.String).Value = DescriptionFr;
                commande.Parameters.Add("@descan", MySqlDbType.String).Value = DescriptionAn;
                commande.Parameters.Add("@poinconnerhorszone", MySqlDbType.Bit).Value = PoinconnerHorsZone;
                // A null tag binds as DBNull.Value. The (object) cast is what lets ?? combine a
                // string with DBNull.
                commande.Parameters.Add("@tag", MySqlDbType.VarChar).Value = Tag ?? (object)DBNull.Value;
                // The conditional needs the (object) cast so both branches share a type. A null
                // IdProjet binds as DBNull.Value, and a value such as 8 binds as 8.
                commande.Parameters.Add("@idprojet", MySqlDbType.Int32).Value = IdProjet == null ? (object)DBNull.Value : IdProjet;

                commande.CommandText = " INSERT INTO projet_type_travail (descriptionfr, descriptionan, actif, poinconnerhorszone, tag, idprojet) VALUES (@descfr, @descan, 1, @poinconnerhorszone, @tag, @idprojet);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                IdTypeTravail = Convert.ToInt32(commande.LastInsertedId);
            }
            /// <summary>
            /// Changes only the two labels, the out-of-zone flag and the tag of the row keyed by
            /// IdTypeTravail. actif and idprojet are left alone; the active flag has its own
            /// UpdateActif.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                commande.Parameters.Add("@idtypetravail", MySqlDbType.Int32).Value = IdTypeTravail;
                commande.Parameters.Add("@descfr", MySqlDbType.String).Value = DescriptionFr;
                commande.Parameters.Add("@descan", MySqlDbType.String).Value = DescriptionAn;
                commande.Parameters.Add("@poinconnerhorszone", MySqlDbType.Bit).Value = PoinconnerHorsZone;
                commande.Parameters.Add("@tag", MySqlDbType.VarChar).Value = Tag ?? (object)DBNull.Value;
                commande.CommandText = " UPDATE projet_type_travail SET descriptionfr = @descfr, descriptionan = @descan, poinconnerhorszone = @poinconnerhorszone, tag = @tag WHERE idtype_travail = @idtypetravail;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Writes only the active flag, as 1 or 0, so deactivating a type keeps its row and
            /// labels for existing references.
            /// </summary>
            public void UpdateActif(MySqlCommand commande)
            {
                commande.Parameters.Add("@idtypetravail", MySqlDbType.Int32).Value = IdTypeTravail;
                commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Actif);
                commande.CommandText = "update projet_type_travail set actif = @actif where idtype_travail = @idtypetravail;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion
        }

        /// <summary>
        /// An observation type with French and English labels and an active flag, stored in
        /// projet_type_observation. It follows the same insert, update and activate pattern as
        /// TypeTravail, without a tag or a project.
        /// </summary>
        public class TypeObservation
        {
            #region PROPRIÉTÉS
            public int IdTypeObservation { get; set; }
            public string DescriptionFr { get; set; }
            public string DescriptionAn { get; set; }
            public bool Actif { get; set; }
            #endregion
            #region CONSTRUCTEURS
            public TypeObservation(int idtypeobs, string descriptionfr, string descriptionan, bool actif)
            {
                IdTypeObservation = idtypeobs;
                DescriptionFr = descriptionfr;
                DescriptionAn = descriptionan;
                Actif = actif;
            }
            #endregion
            #region MÉTHODES
            /// <summary>
            /// New types are inserted active through the literal 1 in VALUES, whatever Actif holds.
            /// The null key lets MySQL assign it. The positional values must follow the table
            /// order: key, French label, English label, active.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idtypeobs", MySqlDbType.Int32).Value = IdTypeObservation;
                commande.Parameters.Add("@descfr", MySqlDbType.String).Value = DescriptionFr;
                commande.Parameters.Add("@descan", MySqlDbType.String).Value = DescriptionAn;
                commande.CommandText = "INSERT INTO projet_type_observation VALUES(null,@descfr,@descan,1);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                IdTypeObservation = Convert.ToInt32(commande.LastInsertedId);
            }
            /// <summary>
            /// Changes the two labels only. The active flag goes through UpdateActif.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                commande.Parameters.Add("@idtypeobs", MySqlDbType.Int32).Value = IdTypeObservation;
                commande.Parameters.Add("@descfr", MySqlDbType.String).Value = DescriptionFr;
                commande.Parameters.Add("@descan", MySqlDbType.String).Value = DescriptionAn;
                commande.CommandText = "update projet_type_observation set descriptionfr = @descfr, descriptionan = @descan where idtype_observation = @idtypeobs;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Writes only the active flag, as 1 or 0, for the row keyed by IdTypeObservation.
            /// </summary>
            public void UpdateActif(MySqlCommand commande)
            {
                commande.Parameters.Add("@idtypeobs", MySqlDbType.Int32).Value = IdTypeObservation;
                commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Actif);
                commande.CommandText = "update projet_type_observation set actif = @actif where idtype_observation = @idtypeobs;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion
        }
        /// <summary>
        /// Links a project to a work type with an optional contribution value. The row is
        /// identified by the pair (IdProjet, IdTypeTravail), which Update and Delete both match on,
        /// and no generated key is read back.
        /// </summary>
        public class Tache
        {
            #region PROPRIÉTÉS
            public int IdProjet { get; set; }
            public int IdTypeTravail { get; set; }
            public decimal? ContributionProjet { get; set; }
            #endregion
            #region CONSTRUCTEURS
            public Tache()
            {

            }
            public Tache(int idproj, int idtypeins, decimal? contributionProjet)
            {
                IdProjet = idproj;
                IdTypeTravail = idtypeins;
                ContributionProjet = contributionProjet;
            }
            #endregion
            #region MÉTHODES
            /// <summary>
            /// Only an exact zero contribution becomes null; a negative value is written as given.
            /// For example, 0m becomes null, -2m stays -2 and 15m stays 15. A null contribution
            /// compares false with 0 and stays null.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {

                if (ContributionProjet == 0)
                    ContributionProjet = null;

                commande.Parameters.Add("@idproj", MySqlDbType.Int32).Value = IdProjet;
                commande.Parameters.Add("@idtypetravail", MySqlDbType.Int32).Value = IdTypeTravail;
                commande.Parameters.Add("@contributionprojet", MySqlDbType.Decimal).Value = ContributionProjet;
                commande.CommandText = "INSERT INTO projet_contracteur_tache " +
                                       " (idprojet, idtype_travail, contributionprojet)" +
                                       " VALUES(@idproj, @idtypetravail, @contributionprojet);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Removes only the link row that matches both ids. The work type itself stays in
            /// projet_type_travail.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idproj", MySqlDbType.Int32).Value = IdProjet;
                commande.Parameters.Add("@idtypetravail", MySqlDbType.Int32).Value = IdTypeTravail;
                commande.CommandText = "DELETE FROM projet_contracteur_tache " +
                                       " WHERE idprojet = @idproj AND idtype_travail = @idtypetravail;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Rewrites only the contribution of the pair, with the same zero-to-null rule as
            /// Insert. The pair itself cannot change here, so moving a task to another work type
            /// means Delete and then Insert.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                if (ContributionProjet == 0)
                    ContributionProjet = null;

                commande.Parameters.Add("@idproj", MySqlDbType.Int32).Value = IdProjet;
                commande.Parameters.Add("@idtypetravail", MySqlDbType.Int32).Value = IdTypeTravail;
                commande.Parameters.Add("@contributionprojet", MySqlDbType.Decimal).Value = ContributionProjet;
                commande.CommandText = "UPDATE projet_contracteur_tache" +
                                       " SET contributionprojet = @contributionprojet" +
                                       " WHERE idprojet = @idproj AND idtype_travail = @idtypetravail;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion
        }
        /// <summary>
        /// A note on a project that can also act as an assignable task: it has a type, a privacy
        /// flag, an optional assignee, a task status and completion fields. Attachments and
        /// per-user links are nested classes keyed by IdNote. A note must therefore be inserted
        /// first, so IdNote holds the key they need.
        /// </summary>
        public class Note
        {
            #region PROPRIÉTÉS
            public int IdNote { get; set; }
            public int IdProjet { get; set; }
            public string Titre { get; set; }
            public string Details { get; set; }
            public int IdUsager { get; set; }
            /// <summary>
            /// Bound by Insert as held, with no MinValue check. Update keeps the stored date.
            /// </summary>
            public DateTime DateCreation { get; set; }
            public TypeNote TypeDeNote { get; set; }
            public bool NotePrivee { get; set; }
            /// <summary>
            /// Zero or negative means unassigned, and Insert and Update turn it into null: 0
            /// becomes null, 7 stays 7.
            /// </summary>
            public int? IdUsagerAssignation { get; set; }
            public StatutTache Statut { get; set; }
            /// <summary>
            /// DateTime.MinValue is treated like null by Insert and Update, so a default DateTime
            /// never reaches date_complete.
            /// </summary>
            public DateTime? DateComplete { get; set; }
            public int? IdUsagerCompletePar { get; set; }

            /// <summary>
            /// Neither of these two values is bound by any method of Note.
            /// </summary>
            public string ReferenceTransaction { get; set; }
            public int IdTransaction { get; set; }

            //ATTRIBUT POUR LE LOAD
            public string NomUsager;
            public string StrDateCreation;
            public string ImageEnteteGP;
            public string StatutStr;
            public string StrNomPersonneAssigne;
            public string NomProjet;
            /// <summary>
            /// Bound as its position through Convert.ToInt16: na 0, documentcontractuel 1,
            /// soustraitant 2, tache 3, noteetsoustraitant 4. New members must be appended so
            /// stored rows keep their meaning.
            /// </summary>
            public enum TypeNote
            {
                na,
                documentcontractuel,
                soustraitant,
                tache,
                noteetsoustraitant
            }

            /// <summary>
            /// Stored the same way: na 0, enattente 1, complete 2, annule 3. Inside Note, the
            /// property named Statut has this type, not ProjetContracteur.Statut.
            /// </summary>
            public enum StatutTache
            {
                na,
                enattente,
                complete,
                annule
            }
            #endregion
            #region CONSTRUCTEURS
            /// <summary>
            /// Sets only the title. Every other property keeps its default: IdNote 0, DateCreation
            /// DateTime.MinValue, TypeDeNote na and Statut na.
            /// </summary>
            public Note(string titre)
            {
                Titre = titre;
            }
            public Note(int idnote, int idprojet, string titre, string details, int idusager, DateTime datecreation, TypeNote typenote, bool noteprive, int? idusagerassignation, StatutTache statut, DateTime? dateComplete, int? idusagercompletepar)
            {
                IdNote = idnote;
                IdProjet = idprojet;
                Titre = titre;
                Details = details;
                IdUsager = idusager;
                DateCreation = datecreation;
                TypeDeNote = typenote;
                NotePrivee = noteprive;
                IdUsagerAssignation = idusagerassignation;
                Statut = statut;
                DateComplete = dateComplete;
                IdUsagerCompletePar = idusagercompletepar;
            }

            #endregion
            #region MÉTHODES
            /// <summary>
            /// Normalises the optional ids and the completion date, then inserts twelve positional
            /// values that must follow the table's column order. The generated key is read back
            /// into IdNote, so attachments and user links can be inserted next on the same command.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {

                // Null stays null because the comparison is false. Zero or negative becomes null,
                // and the same check follows for the completing user.
                if (IdUsagerAssignation <= 0)
                    IdUsagerAssignation = null;

                if (IdUsagerCompletePar <= 0)
                    IdUsagerCompletePar = null;

                // Only DateComplete gets this check. DateCreation is bound as held, so callers
                // must set it before inserting.
                if (DateComplete == DateTime.MinValue)
                    DateComplete = null;

                commande.Parameters.Add("@idproj", MySqlDbType.Int32).Value = IdProjet;
                commande.Parameters.Add("@titre", MySqlDbType.String).Value = Titre;
                commande.Parameters.Add("@details", MySqlDbType.String).Value = Details;
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                commande.Parameters.Add("@date_note", MySqlDbType.DateTime).Value = DateCreation;
                commande.Parameters.Add("@typenote", MySqlDbType.Int16).Value = Convert.ToInt16(TypeDeNote);
                commande.Parameters.Add("@noteprivee", MySqlDbType.Int16).Value = Convert.ToInt16(NotePrivee);
                commande.Parameters.Add("@idusager_destination", MySqlDbType.Int32).Value = IdUsagerAssignation;
                commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = Convert.ToInt16(Statut);
                commande.Parameters.Add("@idusager_complete", MySqlDbType.Int32).Value = IdUsagerCompletePar;
                commande.Parameters.Add("@datecompletion", MySqlDbType.DateTime).Value = DateComplete;

                commande.CommandText = "INSERT INTO projet_contracteur_note VALUES(null,@idproj,@titre,@details,@idusager,@date_note,@typenote,@noteprivee, @idusager_destination, @statut, @idusager_complete, @datecompletion );";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                IdNote = Convert.ToInt32(commande.LastInsertedId);
            }
            /// <summary>
            /// Rewrites the title, details, privacy, assignee, status and completion fields of the
            /// note keyed by IdNote. The project, author, creation date and note type are not
            /// touched; the type has its own UpdateTypeNote.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                if (IdUsagerAssignation <= 0)
                    IdUsagerAssignation = null;

                if (IdUsagerCompletePar <= 0)
                    IdUsagerCompletePar = null;

                if (DateComplete == DateTime.MinValue)
                    DateComplete = null;

                commande.Parameters.Add("@idnote", MySqlDbType.Int32).Value = IdNote;
                commande.Parameters.Add("@titre", MySqlDbType.String).Value = Titre;
                commande.Parameters.Add("@details", MySqlDbType.String).Value = Details;
                commande.Parameters.Add("@noteprivee", MySqlDbType.Int16).Value = Convert.ToInt16(NotePrivee);
                // This parameter fills the column idusager_assignation; the parameter and column
                // names differ.
                commande.Parameters.Add("@idusager_destination", MySqlDbType.Int32).Value = IdUsagerAssignation;
                commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = Convert.ToInt16(Statut);
                commande.Parameters.Add("@idusager_complete", MySqlDbType.Int32).Value = IdUsagerCompletePar;
                commande.Parameters.Add("@datecompletion", MySqlDbType.DateTime).Value = DateComplete;
                commande.CommandText = "update projet_contracteur_note set titre = @titre,details = @details, noteprivee = @noteprivee,idusager_assignation = @idusager_destination, statut = @statut, idusager_complete = @idusager_complete, date_complete = @datecompletion where idnote = @idnote;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Writes only type_note, so a note can be reclassified without sending its other
            /// fields again.
            /// </summary>
            public void UpdateTypeNote(MySqlCommand commande)
            {
                commande.Parameters.Add("@idnote", MySqlDbType.Int32).Value = IdNote;
                commande.Parameters.Add("@typenote", MySqlDbType.Int16).Value = Convert.ToInt16(TypeDeNote);
                commande.CommandText = "update projet_contracteur_note set type_note = @typenote where idnote = @idnote;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Removes the note and the attachments that point to it by IdNote, all in one command.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idnote", MySqlDbType.Int32).Value = IdNote;
                commande.CommandText = "delete pj from projet_contracteur_note_pj as pj where pj.idnote = @idnote; delete from projet_contracteur_note where idnote = @idnote;delete from projet_contracteur_note_pj where idnote = @idnote;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Same language rule as the project's StatutToString: a null isAnglais defers to
            /// Langue.IsAnglais(). For example, (complete, false) gives "Complété". Both na and any
            /// value outside the enum give an empty string.
            /// </summary>
            public static string StatutToString(StatutTache statut, bool? isAnglais = null)
            {
                if (!isAnglais.HasValue)
                    isAnglais = Langue.IsAnglais();

                switch (statut)
                {
                    case StatutTache.na:
                        return string.Empty;
                    case StatutTache.enattente:
                        return isAnglais.Value ? "Pending" : "En attente";
                    case StatutTache.complete:
                        return isAnglais.Value ? "Completed" : "Complété";
                    case StatutTache.annule:
                        return isAnglais.Value ? "Canceled" : "Annulé";
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// A file attached to a note, held as its name, its extension and its raw bytes. Only
            /// IdNotePJ has a setter, because Insert writes the generated key back into it. The
            /// other values are fixed at construction.
            /// </summary>
            public class PieceJointe
            {
                #region PROPRIÉTÉS
                public int IdNotePJ { get; set; }
                public int IdNote { get; }
                public string Nom { get; }
                /// <summary>
                /// The whole file is held in memory and bound as a LongBlob by Insert.
                /// </summary>
                public byte[] PieceJointe_Blob { get; }
                public string Extension { get; }
                #endregion
                #region CONSTRUCTEURS
                public PieceJointe(int idPj, int idNote, string nom, byte[] pj_blob, string extension)
                {
                    IdNotePJ = idPj;
                    IdNote = idNote;
                    Nom = nom;
                    PieceJointe_Blob = pj_blob;
                    Extension = extension;
                }
                #endregion
                #region MÉTHODES
                /// <summary>
                /// Raises the command timeout to 90 seconds for the LongBlob upload, then sets it
                /// to 30 afterwards, whatever it was before. If ExecuteNonQuery throws, neither the
                /// Clear nor that reset runs. The caller's command then keeps this method's
                /// parameters and the 90-second timeout.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                    commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                    commande.Parameters.Add("@pj", MySqlDbType.LongBlob).Value = PieceJointe_Blob;
                    commande.Parameters.Add("@ext", MySqlDbType.String).Value = Extension;
                    // Positional values: key, note, name, bytes, extension.
                    commande.CommandText = "insert into projet_contracteur_note_pj values(null, @idNote, @nom, @pj, @ext);";
                    commande.CommandTimeout = 90;
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                    commande.CommandTimeout = 30;
                    IdNotePJ = Convert.ToInt32(commande.LastInsertedId);
                }
                /// <summary>
                /// Deletes one attachment by its own key, leaving the note and its other
                /// attachments in place.
                /// </summary>
                public void Delete(MySqlCommand commande)
                {
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdNotePJ;
                    commande.CommandText = "delete from projet_contracteur_note_pj where idnote_pj = @id; ";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                #endregion
            }

            /// <summary>
            /// Pairs a note with a user in projet_contracteur_note_usager. The pair is the whole
            /// identity, so Delete matches both ids and Insert reads back no key.
            /// </summary>
            public class Usager
            {
                #region PROPRIÉTÉS
                public int IdNote { get; set; }
                public int IdUsager { get; set; }
                #endregion
                #region CONSTRUCTEURS
                public Usager(int idnote, int idusager)
                {
                    IdNote = idnote;
                    IdUsager = idusager;
                }
                #endregion
                #region MÉTHODES
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idnote", MySqlDbType.Int32).Value = IdNote;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                    // Positional values: note id first, then user id.
                    commande.CommandText = "INSERT INTO projet_contracteur_note_usager VALUES(@idnote,@idusager);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                public void Delete(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idnote", MySqlDbType.Int32).Value = IdNote;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                    commande.CommandText = "delete from projet_contracteur_note_usager where idnote = @idnote and idusager = @idusager;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// A person assigned to a project, either linked through IdEmployeFourn or described by
        /// free-text name, email, title, phone and extension. ChargeProjet is a flag stored with
        /// the row.
        /// </summary>
        public class Assignation
        {
            #region PROPRIÉTÉS
            public int IdAssignation { get; set; }
            public int IdProjet { get; set; }
            public int? IdEmployeFourn { get; set; }
            public string Nom { get; set; }
            public string Courriel { get; set; }
            public string Titre { get; set; }
            public string Telephone { get; set; }
            public string Poste { get; set; }
            public bool ChargeProjet { get; set; }
            #endregion
            #region CONSTRUCTEURS
            public Assignation(int idass, int idproj, int? idemployefournisseur, string nom, string courriel, string titre, string telephone, string poste, bool chargeprojet)
            {
                IdAssignation = idass;
                IdProjet = idproj;
                IdEmployeFourn = idemployefournisseur;
                Nom = nom;
                Courriel = courriel;
                Titre = titre;
                Telephone = telephone;
                Poste = poste;
                ChargeProjet = chargeprojet;
            }
            #endregion
            #region MÉTHODES
            /// <summary>
            /// Turns blank optional values into null before binding. An IdEmployeFourn of 0 or less
            /// becomes null. Any text that is null, empty or whitespace only also becomes null, so
            /// "" and "   " both turn into null while " A1 " is kept as is. The normalised values
            /// stay on the object.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (IdEmployeFourn <= 0)
                    IdEmployeFourn = null;

                if (string.IsNullOrWhiteSpace(Nom)) Nom = null;
                if (string.IsNullOrWhiteSpace(Courriel)) Courriel = null;
                if (string.IsNullOrWhiteSpace(Titre)) Titre = null;
                if (string.IsNullOrWhiteSpace(Telephone)) Telephone = null;
                if (string.IsNullOrWhiteSpace(Poste)) Poste = null;

                commande.Parameters.Add("@idproj", MySqlDbType.Int32).Value = IdProjet;
                commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = IdEmployeFourn;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                commande.Parameters.Add("@courriel", MySqlDbType.String).Value = Courriel;
                commande.Parameters.Add("@titre", MySqlDbType.String).Value = Titre;
                commande.Parameters.Add("@telephone", MySqlDbType.String).Value = Telephone;
                commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                commande.Parameters.Add("@chargeprojet", MySqlDbType.Int16).Value = ChargeProjet;
                // Nine positional values after which LastInsertedId gives the new IdAssignation.
                commande.CommandText = "INSERT INTO projet_contracteur_assignation VALUES(null,@idproj,@idfourn,@nom,@courriel,@titre,@telephone,@poste,@chargeprojet);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                IdAssignation = Convert.ToInt32(commande.LastInsertedId);
            }
            /// <summary>
            /// Applies the same blank-to-null rule, then rewrites every field except the project of
            /// the row keyed by IdAssignation. Titre is written to the column named fonction.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                if (IdEmployeFourn <= 0)
                    IdEmployeFourn = null;

                if (string.IsNullOrWhiteSpace(Nom)) Nom = null;
                if (string.IsNullOrWhiteSpace(Courriel)) Courriel = null;
                if (string.IsNullOrWhiteSpace(Titre)) Titre = null;
                if (string.IsNullOrWhiteSpace(Telephone)) Telephone = null;
                if (string.IsNullOrWhiteSpace(Poste)) Poste = null;

                commande.Parameters.Add("@idass", MySqlDbType.Int32).Value = IdAssignation;
                commande.Parameters.Add("@idproj", MySqlDbType.Int32).Value = IdProjet;
                commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = IdEmployeFourn;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                commande.Parameters.Add("@courriel", MySqlDbType.String).Value = Courriel;
                commande.Parameters.Add("@titre", MySqlDbType.String).Value = Titre;
                commande.Parameters.Add("@telephone", MySqlDbType.String).Value = Telephone;
                commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                commande.Parameters.Add("@chargeprojet", MySqlDbType.Int16).Value = ChargeProjet;
                commande.CommandText = "update projet_contracteur_assignation set idfourn_employe = @idfourn," +
                                       "nom = @nom,courriel = @courriel,fonction = @titre,telephone = @telephone, poste = @poste, charge_projet = @chargeprojet where idassignation = @idass;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Deletes the row by IdAssignation only. None of the other properties affect which row
            /// is removed.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                if (IdEmployeFourn <= 0)
                    IdEmployeFourn = null;

                commande.Parameters.Add("@idass", MySqlDbType.Int32).Value = IdAssignation;
                commande.CommandText = "delete from projet_contracteur_assignation where idassignation = @idass;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion
        }

        /// <summary>
        /// A named building of a project. Levels refer to it through IdProjetBatiment, and Delete
        /// removes those levels and their units along with it.
        /// </summary>
        public class Batiment
        {
            #region PROPRIÉTÉS
            public int IdProjetBatiment { get; set; }
            public int IdProjet { get; set; }
            public string Nom { get; set; }

            //ATTRIBUT POUR LE LOAD
            public bool AUneZone { get; set; }
            #endregion
            #region CONSTRUCTEURS
            public Batiment(int idbatiment, int idprojet, string nom)
            {
                IdProjetBatiment = idbatiment;
                IdProjet = idprojet;
                Nom = nom;
            }
            /// <summary>
            /// Display value, like AUneZone above. No method here writes either one to the
            /// database.
            /// </summary>
            public string PourcentageAvancement { get; set; }
            #endregion
            #region MÉTHODES
            /// <summary>
            /// Positional values: key, project, name. The generated key is copied into
            /// IdProjetBatiment, so levels can be inserted under it next on the same command.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idproj", MySqlDbType.Int32).Value = IdProjet;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                commande.CommandText = "INSERT INTO projet_contracteur_batiment VALUES(null,@idproj,@nom);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                IdProjetBatiment = Convert.ToInt32(commande.LastInsertedId);
            }
            /// <summary>
            /// Renames the building. The owning project never changes here.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                commande.Parameters.Add("@idprojbatiment", MySqlDbType.Int32).Value = IdProjetBatiment;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                commande.CommandText = "update projet_contracteur_batiment set nom = @nom where idprojet_batiment = @idprojbatiment;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Deletes the building, then the units reached through its levels, then the levels.
            /// Units must go before levels because their delete finds them by joining on the level
            /// rows. In the other order the join would match nothing and the units would stay.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idprojbatiment", MySqlDbType.Int32).Value = IdProjetBatiment;
                commande.CommandText = "delete from projet_contracteur_batiment where idprojet_batiment = @idprojbatiment;" +
                    "delete pcu from projet_contracteur_unite as pcu join projet_contracteur_niveau as pcn on pcn.idprojet_niveau = pcu.idprojet_niveau" +
                    " where pcn.idprojet_batiment = @idprojbatiment;" +
                    "delete from projet_contracteur_niveau where idprojet_batiment = @idprojbatiment;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion
        }
        /// <summary>
        /// A level of a building, ordered among its siblings by Ordre. It carries both IdProjet and
        /// IdProjetBatiment. That is what lets the project's Delete reach units by project and the
        /// building's Delete reach them by building.
        /// </summary>
        public class Niveau
        {
            #region PROPRIÉTÉS
            public int IdProjetNiveau { get; set; }
            public int IdProjet { get; set; }
            public string Nom { get; set; }
            public int IdProjetBatiment { get; set; }
            public int Ordre { get; set; }

            //ATTRIBUT POUR LE LOAD
            public string PourcentageAvancement;
            public string NomNiveau;
            public string NomBatiment;
            public string NbreUnite;
            public string NbreZone;
            #endregion
            #region CONSTRUCTEURS
            public Niveau(int idprojetniveau, int idproj, string nom, int idbatiment, int ordre)
            {
                IdProjetNiveau = idprojetniveau;
                IdProjet = idproj;
                Nom = nom;
                IdProjetBatiment = idbatiment;
                Ordre = ordre;
            }
            #endregion
            #region MÉTHODES
            /// <summary>
            /// Positional values: key, project, name, building, order. The generated key is copied
            /// into IdProjetNiveau so units can be inserted under it.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idproj", MySqlDbType.Int32).Value = IdProjet;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                commande.Parameters.Add("@idbatiment", MySqlDbType.Int32).Value = IdProjetBatiment;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                commande.CommandText = "INSERT INTO projet_contracteur_niveau VALUES(null,@idproj,@nom,@idbatiment,@ordre);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                IdProjetNiveau = Convert.ToInt32(commande.LastInsertedId);
            }
            /// <summary>
            /// Renames the level. Its position changes only through UpdateOrdre, and its building
            /// never changes.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                commande.Parameters.Add("@idprojniveau", MySqlDbType.Int32).Value = IdProjetNiveau;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                commande.CommandText = "update projet_contracteur_niveau set nom = @nom where idprojet_niveau = @idprojniveau;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Writes one level's Ordre. To swap two levels, call it on each so both rows get their
            /// new values. Nothing here keeps the order values unique or contiguous.
            /// </summary>
            public void UpdateOrdre(MySqlCommand commande)
            {
                commande.Parameters.Add("@idprojniveau", MySqlDbType.Int32).Value = IdProjetNiveau;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                commande.CommandText = "update projet_contracteur_niveau set ordre = @ordre where idprojet_niveau = @idprojniveau;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Deletes the level, then its units, both by idprojet_niveau directly. Unlike the
            /// building delete, the order of the two statements does not matter here.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idprojniveau", MySqlDbType.Int32).Value = IdProjetNiveau;
                commande.CommandText = "delete from projet_contracteur_niveau where idprojet_niveau = @idprojniveau;delete from projet_contracteur_unite where idprojet_niveau = @idprojniveau;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// A unit inside a level; Zone is stored as 1 or 0. Per-work-type progress and
            /// observations refer to it through IdProjetUnite.
            /// </summary>
            public class Unite
            {
                #region PROPRIÉTÉS
                public int IdProjetUnite { get; set; }
                public int IdProjetNiveau { get; set; }
                public string Nom { get; set; }
                public bool Zone { get; set; }

                //ATTRIBUT POUR LE LOAD
                public string NomNiveau;
                public string PourcentageAvancement;
                public string NomBatiment_Niveau;
                #endregion
                #region CONSTRUCTEURS
                public Unite(int idprojunite, int idprojniveau, string nom, bool zone)
                {
                    IdProjetUnite = idprojunite;
                    IdProjetNiveau = idprojniveau;
                    Nom = nom;
                    Zone = zone;
                }
                #endregion
                #region MÉTHODES
                /// <summary>
                /// Positional values: key, level, name, zone flag. The generated key is copied into
                /// IdProjetUnite.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idprojniveau", MySqlDbType.Int32).Value = IdProjetNiveau;
                    commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                    commande.Parameters.Add("@zone", MySqlDbType.Int16).Value = Convert.ToInt16(Zone);
                    commande.CommandText = "INSERT INTO projet_contracteur_unite VALUES(null,@idprojniveau,@nom,@zone);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                    IdProjetUnite = Convert.ToInt32(commande.LastInsertedId);
                }
                /// <summary>
                /// Renames the unit. Zone and the level are not changed by this statement.
                /// </summary>
                public void Update(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idprojunite", MySqlDbType.Int32).Value = IdProjetUnite;
                    commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                    commande.CommandText = "update projet_contracteur_unite set nom = @nom where idprojet_unite = @idprojunite;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                /// <summary>
                /// Deletes only the unit row, by its own key.
                /// </summary>
                public void Delete(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idprojunite", MySqlDbType.Int32).Value = IdProjetUnite;
                    commande.CommandText = "delete from projet_contracteur_unite where idprojet_unite = @idprojunite;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Progress of one work type on one unit, keyed by the pair (IdProjetUnite,
                /// IdTypeTravail). EvolutionPourcentage holds the value, and no generated key is
                /// read back.
                /// </summary>
                public class Evolution
                {
                    #region PROPRIÉTÉS
                    public int IdProjetUnite { get; set; }
                    public int IdTypeTravail { get; set; }
                    public decimal EvolutionPourcentage { get; set; }
                    #endregion
                    #region CONSTRUCTEURS
                    public Evolution(int idprojunite, int idtypetravail, decimal evolution)
                    {
                        IdProjetUnite = idprojunite;
                        IdTypeTravail = idtypetravail;
                        EvolutionPourcentage = evolution;
                    }
                    #endregion
                    #region MÉTHODES
                    /// <summary>
                    /// Three positional values: unit, work type, progress value.
                    /// </summary>
                    public void Insert(MySqlCommand commande)
                    {
                        commande.Parameters.Add("@idprojunite", MySqlDbType.Int32).Value = IdProjetUnite;
                        commande.Parameters.Add("@idtypeins", MySqlDbType.Int32).Value = IdTypeTravail;
                        commande.Parameters.Add("@evolution", MySqlDbType.Decimal).Value = EvolutionPourcentage;
                        commande.CommandText = "INSERT INTO projet_contracteur_unite_evolution VALUES(@idprojunite,@idtypeins,@evolution);";
                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }
                    /// <summary>
                    /// Changes only the progress value of an existing pair. If no row has this
                    /// pair, nothing is updated, so the first value for a pair must go through
                    /// Insert.
                    /// </summary>
                    public void Update(MySqlCommand commande)
                    {
                        commande.Parameters.Add("@idprojunite", MySqlDbType.Int32).Value = IdProjetUnite;
                        commande.Parameters.Add("@idtypetravail", MySqlDbType.Int32).Value = IdTypeTravail;
                        commande.Parameters.Add("@evolution", MySqlDbType.Decimal).Value = EvolutionPourcentage;
                        commande.CommandText = "update projet_contracteur_unite_evolution set evolution = @evolution where idprojet_unite = @idprojunite and idtype_travail = @idtypetravail;";
                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }
                    /// <summary>
                    /// Removes the progress row matching both ids. The unit and the work type stay.
                    /// </summary>
                    public void Delete(MySqlCommand commande)
                    {
                        commande.Parameters.Add("@idprojunite", MySqlDbType.Int32).Value = IdProjetUnite;
                        commande.Parameters.Add("@idtypetravail", MySqlDbType.Int32).Value = IdTypeTravail;
                        commande.CommandText = "delete from projet_contracteur_unite_evolution where idprojet_unite = @idprojunite and idtype_travail = @idtypetravail;";
                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }
                    #endregion
                }
                /// <summary>
                /// An observation raised on a unit, which can also be a task. Its status takes one
                /// of the values of the nested Statut enum. The in-progress, approval and
                /// completion steps each have an optional date and user. It can also point to an
                /// assigned person and an observation type. Attachments, comments, participants,
                /// work types and extra units are separate nested classes keyed by IdObservation.
                /// </summary>
                public class Observation
                {
                    #region PROPRIÉTÉS
                    public int IdObservation { get; set; }
                    public int IdProjetUnite { get; set; }
                    public string Note { get; set; }
                    public int IdUsager { get; set; }
                    public DateTime DateCreation { get; set; }
                    public DateTime? DateEnCours { get; set; }
                    public DateTime? DateApprobation { get; set; }
                    public DateTime? DateComplete { get; set; }
                    /// <summary>
                    /// Zero or negative means nobody, and Insert and Update turn it into null. The
                    /// same rule applies to IdTypeObservation and the three step user ids.
                    /// </summary>
                    public int? IdAssignationIntervenant { get; set; }
                    public bool EstUneTache { get; set; }
                    /// <summary>
                    /// Its type is the nested Observation.Statut below, not
                    /// ProjetContracteur.Statut, because inside this class the nested enum hides
                    /// the outer one.
                    /// </summary>
                    public Statut StatutApprobation { get; set; }
                    /// <summary>
                    /// Written by Insert only; Update leaves the stored evolution unchanged.
                    /// </summary>
                    public decimal EvolutionPourcentage { get; set; }
                    public int IdTypeTravail { get; set; }
                    public int? IdTypeObservation { get; set; }
                    public int? IdUsagerEnCours { get; set; }
                    public int? IdUsagerApprobation { get; set; }
                    public int? IdUsagerComplete { get; set; }
                    /// <summary>
                    /// Bound as 1 or 0 by both Insert and Update.
                    /// </summary>
                    public bool NotifierChargeProjet { get; set; }
                    /// <summary>
                    /// Stored along with IdProjetUnite on insert. Update changes neither.
                    /// </summary>
                    public int IdProjet { get; set; }

                    /// <summary>
                    /// Attributs pour le load fait le code
                    /// </summary>
                    public string NomUsager;
                    public string StrDateCreation;
                    public string StrEvolution;
                    public string StrStatut;
                    public string StrEmploye;
                    public string CouleurStatut;
                    public string NomProjet;
                    public string NomUnite;
                    public string NomNiveau;
                    public string NomBatiment;
                    public string DescriptionTravail;
                    public string DescriptionObservation;
                    /// <summary>
                    /// Stored as its position: na 0, enattente 1, encours 2, approbation 3,
                    /// completeparphoto 4, annule 5, completeenpersonne 6. New members must be
                    /// appended to keep stored rows valid.
                    /// </summary>
                    public enum Statut
                    {
                        na,
                        enattente,
                        encours,
                        approbation,
                        completeparphoto,
                        annule,
                        completeenpersonne
                    }
                    #endregion
                    #region CONSTRUCTEURS
                    /// <summary>
                    /// Takes every value in the same order as Insert's VALUES list, with the key
                    /// first.
                    /// </summary>
                    public Observation(int idobservation, int idprojunite, string note, int idusager, DateTime dateCreation, DateTime? dateencours, DateTime? dateapprobation, DateTime? datecomplete, int? idassignationintervenant, bool estunetache, Statut statut, decimal evolution, int idtypetravail, int? idtypeobservation, int? idusager_encours, int? idusager_approbation, int? idusager_complete, bool notifierchargeprojet, int idprojet)
                    {
                        IdObservation = idobservation;
                        IdProjetUnite = idprojunite;
                        Note = note;
                        IdUsager = idusager;
                        DateCreation = dateCreation;
                        DateEnCours = dateencours;
                        DateApprobation = dateapprobation;
                        DateComplete = datecomplete;
                        IdAssignationIntervenant = idassignationintervenant;
                        EstUneTache = estunetache;
                        StatutApprobation = statut;
                        EvolutionPourcentage = evolution;
                        IdTypeTravail = idtypetravail;
                        IdTypeObservation = idtypeobservation;
                        IdUsagerEnCours = idusager_encours;
                        IdUsagerApprobation = idusager_approbation;
                        IdUsagerComplete = idusager_complete;
                        NotifierChargeProjet = notifierchargeprojet;
                        IdProjet = idprojet;
                    }
                    #endregion
                    #region MÉTHODES
                    /// <summary>
                    /// Normalises the optional dates and ids, then inserts nineteen positional
                    /// values, the key first as null. The generated key is read into IdObservation,
                    /// so attachments, comments and links can be inserted next on the same command.
                    /// </summary>
                    public void Insert(MySqlCommand commande)
                    {
                        // DateTime.MinValue, the default of DateTime, counts as no date. A step
                        // not yet reached can therefore carry either null or MinValue, and both
                        // are written as null.
                        if (DateEnCours == DateTime.MinValue)
                            DateEnCours = null;

                        if (DateApprobation == DateTime.MinValue)
                            DateApprobation = null;

                        if (DateComplete == DateTime.MinValue)
                            DateComplete = null;


                        // For example, IdAssignationIntervenant 0 becomes null and 12 stays 12;
                        // null stays null. The four checks after it apply the same rule.
                        if (IdAssignationIntervenant <= 0)
                            IdAssignationIntervenant = null;

                        if (IdTypeObservation <= 0)
                            IdTypeObservation = null;

                        if (IdUsagerEnCours <= 0)
                            IdUsagerEnCours = null;

                        if (IdUsagerApprobation <= 0)
                            IdUsagerApprobation = null;

                        if (IdUsagerComplete <= 0)
                            IdUsagerComplete = null;

                        commande.Parameters.Add("@idprojunite", MySqlDbType.Int32).Value = IdProjetUnite;
                        commande.Parameters.Add("@note", MySqlDbType.String).Value = Note;
                        commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                        commande.Parameters.Add("@datecreation", MySqlDbType.DateTime).Value = DateCreation;
                        commande.Parameters.Add("@dateencours", MySqlDbType.DateTime).Value = DateEnCours;
                        commande.Parameters.Add("@dateapprobation", MySqlDbType.DateTime).Value = DateApprobation;
                        commande.Parameters.Add("@datecomplete", MySqlDbType.DateTime).Value = DateComplete;
                        commande.Parameters.Add("@idassignationintervenant", MySqlDbType.Int32).Value = IdAssignationIntervenant;
                        commande.Parameters.Add("@est_tache", MySqlDbType.Int16).Value = Convert.ToInt16(EstUneTache);
                        commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = Convert.ToInt16(StatutApprobation);
                        commande.Parameters.Add("@evolution", MySqlDbType.Decimal).Value = EvolutionPourcentage;
                        commande.Parameters.Add("@idtypetravail", MySqlDbType.Int32).Value = IdTypeTravail;
                        commande.Parameters.Add("@idtypeobservation", MySqlDbType.Int32).Value = IdTypeObservation;
                        commande.Parameters.Add("@idusagerencours", MySqlDbType.Int32).Value = IdUsagerEnCours;
                        commande.Parameters.Add("@idusagerapprobation", MySqlDbType.Int32).Value = IdUsagerApprobation;
                        commande.Parameters.Add("@idusagercomplete", MySqlDbType.Int32).Value = IdUsagerComplete;
                        commande.Parameters.Add("@notifier_charger_projet", MySqlDbType.Int16).Value = Convert.ToInt16(NotifierChargeProjet);
                        commande.Parameters.Add("@idprojet", MySqlDbType.Int32).Value = IdProjet;

                        commande.CommandText = "INSERT INTO projet_contracteur_unite_observation " +
                                               "VALUES(null," +
                                               "@idprojunite,@note,@idusager,@datecreation,@dateencours,@dateapprobation,@datecomplete,@idassignationintervenant,@est_tache,@statut,@evolution,@idtypetravail,@idtypeobservation,@idusagerencours,@idusagerapprobation,@idusagercomplete,@notifier_charger_projet,@idprojet);";
                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                        IdObservation = Convert.ToInt32(commande.LastInsertedId);
                    }

                    /// <summary>
                    /// Applies the same normalisation as Insert, then rewrites several fields of
                    /// the row keyed by IdObservation: the note, step dates and users, assignee,
                    /// status, work type, observation type and notify flag. The unit, author,
                    /// creation date, task flag, progress and project stay as inserted.
                    /// </summary>
                    public void Update(MySqlCommand commande)
                    {
                        if (DateEnCours == DateTime.MinValue)
                            DateEnCours = null;

                        if (DateApprobation == DateTime.MinValue)
                            DateApprobation = null;

                        if (DateComplete == DateTime.MinValue)
                            DateComplete = null;


                        if (IdAssignationIntervenant <= 0)
                            IdAssignationIntervenant = null;

                        if (IdTypeObservation <= 0)
                            IdTypeObservation = null;

                        if (IdUsagerEnCours <= 0)
                            IdUsagerEnCours = null;

                        if (IdUsagerApprobation <= 0)
                            IdUsagerApprobation = null;

                        if (IdUsagerComplete <= 0)
                            IdUsagerComplete = null;

                        commande.Parameters.Add("@idobservation", MySqlDbType.Int32).Value = IdObservation;
                        commande.Parameters.Add("@note", MySqlDbType.String).Value = Note;
                        commande.Parameters.Add("@dateencours", MySqlDbType.DateTime).Value = DateEnCours;
                        commande.Parameters.Add("@dateapprobation", MySqlDbType.DateTime).Value = DateApprobation;
                        commande.Parameters.Add("@datecomplete", MySqlDbType.DateTime).Value = DateComplete;
                        commande.Parameters.Add("@idassignationintervenant", MySqlDbType.Int32).Value = IdAssignationIntervenant;
                        commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = Convert.ToInt16(StatutApprobation);
                        commande.Parameters.Add("@idtypetravail", MySqlDbType.Int32).Value = IdTypeTravail;
                        commande.Parameters.Add("@idtypeobservation", MySqlDbType.Int32).Value = IdTypeObservation;
                        commande.Parameters.Add("@idusagerencours", MySqlDbType.Int32).Value = IdUsagerEnCours;
                        commande.Parameters.Add("@idusagerapprobation", MySqlDbType.Int32).Value = IdUsagerApprobation;
                        commande.Parameters.Add("@idusagercomplete", MySqlDbType.Int32).Value = IdUsagerComplete;
                        commande.Parameters.Add("@notifier_charger_projet", MySqlDbType.Int16).Value = Convert.ToInt16(NotifierChargeProjet);

                        commande.CommandText = "update projet_contracteur_unite_observation set note = @note,date_encours = @dateencours,date_approbation = @dateapprobation, date_complete = @datecomplete,idassignationintervenant = @idassignationintervenant, statut = @statut, idtype_travail = @idtypetravail, idtype_observation = @idtypeobservation,idusager_encours = @idusagerencours,idusager_approbation = @idusagerapprobation,idusager_complete = @idusagercomplete,notifier_charge_projet = @notifier_charger_projet where idobservation = @idobservation;";
                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }
                    /// <summary>
                    /// Same language rule as the other StatutToString methods. For example,
                    /// (approbation, true) gives "To be approved" and (completeenpersonne, false)
                    /// gives "Approuvé en personne". na, or any value outside the enum, gives an
                    /// empty string. The cases are matched by member, so their order in the switch
                    /// does not matter.
                    /// </summary>
                    public static string StatutToString(Statut statut, bool? isAnglais = null)
                    {
                        if (!isAnglais.HasValue)
                            isAnglais = Langue.IsAnglais();

                        switch (statut)
                        {
                            case Statut.na:
                                return string.Empty;
                            case Statut.enattente:
                                return isAnglais.Value ? "Pending" : "En attente";
                            case Statut.encours:
                                return isAnglais.Value ? "In progress" : "En cours";
                            case Statut.approbation:
                                return isAnglais.Value ? "To be approved" : "À approuver";
                            case Statut.completeparphoto:
                                return isAnglais.Value ? "Approved by picture" : "Approuvé par photo";
                            case Statut.completeenpersonne:
                                return isAnglais.Value ? "Approved in person" : "Approuvé en personne";
                            case Statut.annule:
                                return isAnglais.Value ? "Canceled" : "Annulé";
                            default:
                                return string.Empty;
                        }
                    }
                    #endregion
                    /// <summary>
                    /// A file attached to an observation, optionally tied to one of its comments.
                    /// It also carries the PourApprobation flag and a MIME type. Image is for
                    /// display and is written by no method here.
                    /// </summary>
                    public class NotePJ
                    {
                        #region PROPRIÉTÉS
                        public int IdNotePJ { get; set; }
                        public int? IdCommentaire { get; set; }
                        public int IdObservation { get; set; }
                        public string Nom { get; set; }
                        public byte[] PieceJointe_Blob { get; set; }
                        public string Extension { get; set; }
                        public bool PourApprobation { get; set; }
                        public string MimeType { get; set; }
                        #endregion
                        #region ATTRIBUTS POUR LE LOAD
                        public string Image { get; set; }
                        #endregion
                        #region CONSTRUCTEURS
                        public NotePJ(int idnotepj, int idobservation, int? idcomment, string nom, byte[] pj_blob, string extension, bool pourapprobation, string mime_type)
                        {
                            IdNotePJ = idnotepj;
                            IdObservation = idobservation;
                            IdCommentaire = idcomment;
                            Nom = nom;
                            PieceJointe_Blob = pj_blob;
                            Extension = extension;
                            PourApprobation = pourapprobation;
                            MimeType = mime_type;
                        }
                        #endregion
                        #region MÉTHODES
                        /// <summary>
                        /// An IdCommentaire of zero or less becomes null, leaving the file tied to
                        /// the observation only. Like the note attachment, it raises the timeout to
                        /// 90 seconds for the LongBlob and sets it to 30 afterwards. A throw from
                        /// ExecuteNonQuery skips both that reset and the parameter clear.
                        /// </summary>
                        public void Insert(MySqlCommand commande)
                        {
                            if (IdCommentaire <= 0)
                                IdCommentaire = null;

                            commande.Parameters.Add("@idobservation", MySqlDbType.Int32).Value = IdObservation;
                            commande.Parameters.Add("@idcommentaire", MySqlDbType.Int32).Value = IdCommentaire;
                            commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                            commande.Parameters.Add("@pj", MySqlDbType.LongBlob).Value = PieceJointe_Blob;
                            commande.Parameters.Add("@ext", MySqlDbType.String).Value = Extension;
                            commande.Parameters.Add("@approbation", MySqlDbType.Int16).Value = PourApprobation;
                            commande.Parameters.Add("@mime_type", MySqlDbType.String).Value = MimeType;
                            // Positional values: key, observation, comment, name, bytes,
                            // extension, approval flag, MIME type.
                            commande.CommandText = "insert into projet_contracteur_unite_observation_notepj values(null, @idobservation,@idcommentaire, @nom, @pj, @ext, @approbation,@mime_type);";
                            commande.CommandTimeout = 90;
                            commande.ExecuteNonQuery();
                            commande.Parameters.Clear();
                            commande.CommandTimeout = 30;
                            IdNotePJ = Convert.ToInt32(commande.LastInsertedId);
                        }

                        /// <summary>
                        /// Deletes one attachment by its own key, leaving the observation and its
                        /// other files.
                        /// </summary>
                        public void Delete(MySqlCommand commande)
                        {
                            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdNotePJ;
                            commande.CommandText = "delete from projet_contracteur_unite_observation_notepj where idnote_pj = @id;";
                            commande.ExecuteNonQuery();
                            commande.Parameters.Clear();
                        }
                        #endregion
                    }
                    /// <summary>
                    /// A dated comment by a user on an observation. Attachments can point to it
                    /// through NotePJ.IdCommentaire, so insert the comment first when both are
                    /// created together.
                    /// </summary>
                    public class Commentaire
                    {
                        #region PROPRIÉTÉS
                        public int IdCommentaire { get; set; }
                        public int IdObservation { get; set; }
                        public int IdUsager { get; set; }
                        public DateTime DateCreation { get; set; }
                        public string Note { get; set; }

                        /// <summary>
                        /// ATTRIBUTS POUR LE LOAD
                        /// </summary>
                        public string NomUsager;
                        public string StrDateCreation;
                        #endregion
                        #region CONSTRUCTEURS
                        public Commentaire(int idcommentaire, int idobservation, int idusager, DateTime date, string note)
                        {
                            IdCommentaire = idcommentaire;
                            IdObservation = idobservation;
                            IdUsager = idusager;
                            DateCreation = date;
                            Note = note;
                        }
                        #endregion
                        #region MÉTHODES
                        /// <summary>
                        /// Positional values: key, observation, user, date, text. The generated key
                        /// is copied into IdCommentaire. Comments have no Update, so editing one
                        /// means Delete and then Insert, which gives it a new key.
                        /// </summary>
                        public void Insert(MySqlCommand commande)
                        {
                            commande.Parameters.Add("@idobservation", MySqlDbType.Int32).Value = IdObservation;
                            commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                            commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateCreation;
                            commande.Parameters.Add("@note", MySqlDbType.String).Value = Note;
                            commande.CommandText = "insert into projet_contracteur_unite_observation_commentaire values(null,@idobservation, @idusager,@date, @note);";
                            commande.ExecuteNonQuery();
                            commande.Parameters.Clear();
                            IdCommentaire = Convert.ToInt32(commande.LastInsertedId);
                        }

                        /// <summary>
                        /// Deletes only the comment row, by its own key.
                        /// </summary>
                        public void Delete(MySqlCommand commande)
                        {
                            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdCommentaire;
                            commande.CommandText = "delete from projet_contracteur_unite_observation_commentaire where idcommentaire = @id;";
                            commande.ExecuteNonQuery();
                            commande.Parameters.Clear();
                        }
                        #endregion
                    }

                    /// <summary>
                    /// Links an observation to an Assignation row. The pair is the whole identity,
                    /// so Delete matches both ids and Insert reads back no key.
                    /// </summary>
                    public class Participant
                    {
                        #region PROPRIÉTÉS
                        public int IdObservation { get; set; }
                        public int IdAssignation { get; set; }
                        #endregion
                        #region CONSTRUCTEURS
                        public Participant(int idobservation, int idassignation)
                        {
                            IdObservation = idobservation;
                            IdAssignation = idassignation;
                        }
                        #endregion
                        #region MÉTHODES
                        public void Insert(MySqlCommand commande)
                        {
                            commande.Parameters.Add("@idobs", MySqlDbType.Int32).Value = IdObservation;
                            commande.Parameters.Add("@idass", MySqlDbType.Int32).Value = IdAssignation;
                            commande.CommandText = "INSERT INTO projet_contracteur_unite_observation_participant VALUES(@idobs,@idass);";
                            commande.ExecuteNonQuery();
                            commande.Parameters.Clear();
                        }
                        public void Delete(MySqlCommand commande)
                        {
                            commande.Parameters.Add("@idobs", MySqlDbType.Int32).Value = IdObservation;
                            commande.Parameters.Add("@idass", MySqlDbType.Int32).Value = IdAssignation;
                            commande.CommandText = "delete from projet_contracteur_unite_observation_participant where idobservation = @idobs and idassignation = @idass;";
                            commande.ExecuteNonQuery();
                            commande.Parameters.Clear();
                        }
                        #endregion
                    }

                    /// <summary>
                    /// Links an observation to a work type, with the pair as identity. Inside
                    /// Observation this name hides ProjetContracteur.TypeTravail, so code here that
                    /// means the work type row itself must qualify the name.
                    /// </summary>
                    public class TypeTravail
                    {
                        #region PROPRIÉTÉS
                        public int IdObservation { get; set; }
                        public int IdTypeTravail { get; set; }
                        #endregion
                        #region CONSTRUCTEURS
                        public TypeTravail(int idobservation, int idtypetravail)
                        {
                            IdObservation = idobservation;
                            IdTypeTravail = idtypetravail;
                        }
                        #endregion
                        #region PROPRIÉTÉS POUR LE LOAD
                        /// <summary>
                        /// Display name of the linked work type; Insert and Delete do not read it.
                        /// </summary>
                        public string NomTypeTravail { get; set; }
                        #endregion
                        #region MÉTHODES
                        public void Insert(MySqlCommand commande)
                        {
                            commande.Parameters.Add("@idobs", MySqlDbType.Int32).Value = IdObservation;
                            commande.Parameters.Add("@idtypetravail", MySqlDbType.Int32).Value = IdTypeTravail;
                            commande.CommandText = "INSERT INTO projet_contracteur_unite_observation_typetravail VALUES(@idobs,@idtypetravail);";
                            commande.ExecuteNonQuery();
                            commande.Parameters.Clear();
                        }
                        public void Delete(MySqlCommand commande)
                        {
                            commande.Parameters.Add("@idobs", MySqlDbType.Int32).Value = IdObservation;
                            commande.Parameters.Add("@idtypetravail", MySqlDbType.Int32).Value = IdTypeTravail;
                            commande.CommandText = "delete from projet_contracteur_unite_observation_typetravail where idobservation = @idobs and idtypetravail = @idtypetravail;";
                            commande.ExecuteNonQuery();
                            commande.Parameters.Clear();
                        }
                        #endregion
                    }

                    /// <summary>
                    /// Links an observation to a unit through
                    /// projet_contracteur_unite_observation_unite. This is separate from the
                    /// Observation's own IdProjetUnite column, and the pair is the identity, as for
                    /// the other link classes.
                    /// </summary>
                    public class ObservationUnite
                    {
                        #region PROPRIÉTÉS
                        public int IdObservation { get; set; }
                        public int IdProjetUnite { get; set; }
                        #endregion
                        #region CONSTRUCTEURS
                        public ObservationUnite(int idobservation, int idprojetunite)
                        {
                            IdObservation = idobservation;
                            IdProjetUnite = idprojetunite;
                        }
                        #endregion
                        #region PROPRIÉTÉS POUR LE LOAD
                        /// <summary>
                        /// Display name of the linked unit; neither method here reads it.
                        /// </summary>
                        public string NomProjetUnite { get; set; }
                        #endregion
                        #region MÉTHODES
                        public void Insert(MySqlCommand commande)
                        {
                            commande.Parameters.Add("@idobs", MySqlDbType.Int32).Value = IdObservation;
                            commande.Parameters.Add("@idunite", MySqlDbType.Int32).Value = IdProjetUnite;
                            commande.CommandText = "INSERT INTO projet_contracteur_unite_observation_unite VALUES(@idobs,@idunite);";
                            commande.ExecuteNonQuery();
                            commande.Parameters.Clear();
                        }
                        public void Delete(MySqlCommand commande)
                        {
                            commande.Parameters.Add("@idobs", MySqlDbType.Int32).Value = IdObservation;
                            commande.Parameters.Add("@idunite", MySqlDbType.Int32).Value = IdProjetUnite;
                            commande.CommandText = "DELETE FROM projet_contracteur_unite_observation_unite WHERE idobservation = @idobs AND idprojet_unite = @idunite;";
                            commande.ExecuteNonQuery();
                            commande.Parameters.Clear();
                        }
                        #endregion
                    }
                }
                #endregion
            }
            #endregion
        }


        /// <summary>
        /// Project status stored by position. Unlike the nested status enums it has no na member,
        /// so the default value 0 means encours.
        /// </summary>
        public enum Statut
        {
            encours,
            ferme,
            ensoumission
        }
        #endregion
    }
}
