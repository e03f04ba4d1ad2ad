/*
 * Reads and writes rows of the installationassignation table, each tying a branch, an order, a
 * reference number, a seller user, a client number, an assignation type and a material
 * disposition. Writes come in three styles: through the static shared connexion, through a
 * Connexion built per call from an optional database and address, or through a MySqlCommand whose
 * connection the caller has already opened. Every read maps columns 0 to 7 by position through the
 * full constructor, and inserts use a positional value list, so both depend on the table's column
 * order. The reference is held as a string but stored as an integer, with 0 standing for no
 * reference. The list readers narrow results to the current user's service provider unless the
 * user's permissions allow all schedules.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    /// <summary>
    /// installation assignation est un lien entre le entitetype installation, utilisateur et le no de reference
    /// si le no de reference n'est pas specifié, on assigne 0
    /// </summary>
    public class InstallationAssignation
    {
        /// <summary>
        /// One command object shared by every static method and by EnregistrerAssignation,
        /// AjouterAssignation and ModifierAssignation; its CommandText and parameter list persist
        /// between calls, so each method sets the text, adds its parameters, runs, then closes and
        /// clears the parameters for the next caller.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Stored as a smallint in the type column by its numeric value: installation 0, livraison
        /// 1, rendezvous 2, cueillette 3.
        /// </summary>
        public enum Type
        {
            installation, 
            livraison, 
            rendezvous, 
            cueillette
        }

        /// <summary>
        /// Stored in the disposition_materiel column as 0, 1 or 2, following declaration order.
        /// </summary>
        public enum DispositionMateriel
        {
            na,
            materielSurPlace,
            aRamasserParFS
        }

        // Numero du statut d'installation (TypeEntite), tel que le lisent les appelants :
        // 1 attente, 2 BL émis, 3 préparée, 4 sortie du véhicule (7 sa variante), 5 annulée, 6 reportée, 9 livrée.
        public enum Statut
        {
            attente = 1, blemis = 2, preparee = 3, sortiVehicule = 4, annule = 5, reporte = 6, sortiUsine = 7, livree = 9,
            /// <summary>
            /// Values after horsDelai continue by one: refuseInstall is 12, aRetourner 13 and
            /// refuseSAV 14.
            /// </summary>
            horsDelai = 11, refuseInstall, aRetourner, refuseSAV
        }

        private int id;
        public int Id { get => id; set => id = value; }

        private int idSuccursale;
        public int IdSuccursale { get => idSuccursale; set => idSuccursale = value; }

        private int ordre;
        public int Ordre { get => ordre; set => ordre = value; }

        private string noReference;
        public string NoReference { get => noReference; set => noReference = value; }

        private int idUsagerVendeur;
        public int IdUsagerVendeur { get => idUsagerVendeur; set => idUsagerVendeur = value; }

        private string noClient;
        public string NoClient { get => noClient; set => noClient = value; }

        private Type type;
        /// <summary>
        /// Backed by the type field, which every write method reads directly rather than through
        /// this property.
        /// </summary>
        public Type TypeDAssignation { get => type; set => type = value; }

        public DispositionMateriel DispositionDuMateriel { get; set; }

        /// <summary>
        /// type est 0 pour installation, 1 pour livraison et 2 pour rendez-vous
        /// </summary>
        public InstallationAssignation() { }
        /// <summary>
        /// Sets every field; the reference arrives as the string form of the stored integer, and
        /// the write methods turn an empty or whitespace reference back into "0" before converting
        /// it.
        /// </summary>
        public InstallationAssignation(int id, int idSuccursale, int ordre, string noReference, int idUsagerVendeur, string noClient, Type type, DispositionMateriel dispositionMateriel)
        {
            Id = id; IdSuccursale = idSuccursale; NoReference = noReference; IdUsagerVendeur = idUsagerVendeur; NoClient = noClient; Ordre = ordre; this.type = type;
            DispositionDuMateriel = dispositionMateriel;
            // Example: a row read with noreference 0 yields NoReference "", and saving that object
            // writes 0 again, so the round trip keeps the stored value.
            if(this.noReference == "0") this.noReference = string.Empty;
        }

        #region methode d'instance
        /// <summary>
        /// Upserts by id: checks the table for the current id through the shared connexion, then
        /// either updates that row and returns the same id, or inserts a new row and returns the id
        /// the database assigned. The id field of this object is not changed on the insert path, so
        /// callers must keep the returned value.
        /// </summary>
        public  int EnregistrerAssignation()
        {
            int idRetour = 0;
            if (IsExisteParId(id))
            {
                ModifierAssignation();
                idRetour = id;
            }else
            {
                idRetour = AjouterAssignation();
            }

            return idRetour;
        }
        public  int AjouterAssignation()
        {
            // VALUES is positional with null in the id position so the database generates the key;
            // the list must follow the table's column order.
            connexion.Commande.CommandText = "INSERT INTO installationassignation VALUES (null, @idSuccursale, @ordre, @noReference, @idUsagerVendeur, @noClient, @type, @mat);";
            // Blank references become "0" on the object itself, so after saving, NoReference reads
            // "0" rather than empty.
            if (string.IsNullOrWhiteSpace(noReference)) noReference = "0";
            // Conversion happens before any parameter is added; a non-numeric reference such as
            // "A12" throws FormatException and a number beyond Int32 range throws
            // OverflowException, leaving the command text set but no parameters added.
            int noReferenceEntier = Convert.ToInt32(NoReference);
            // The branch comes from the logged-in session, not from the IdSuccursale property, and
            // ordre is always written as 1, so a new row ignores those two values of the object.
            connexion.Commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = Auth.IdSuccursale;
            connexion.Commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = 1;
            connexion.Commande.Parameters.Add("@noReference", MySqlDbType.Int32).Value = noReferenceEntier;
            connexion.Commande.Parameters.Add("@idUsagerVendeur", MySqlDbType.Int32).Value = IdUsagerVendeur;
            connexion.Commande.Parameters.Add("@noClient", MySqlDbType.Text).Value = NoClient;
            connexion.Commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (short)type;
            connexion.Commande.Parameters.Add("@mat", MySqlDbType.Int16).Value = (int)DispositionDuMateriel;
            
            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            // LastInsertedId belongs to this command's own insert.
            int idInsere = Convert.ToInt32(connexion.Commande.LastInsertedId);
            connexion.Fermer();
            // Clearing after closing leaves the shared command without parameters for the next
            // method that adds its own.
            connexion.ViderParametres();

            // Returns the id of the row created by this insert.
            return idInsere;
        }
        /// <summary>
        /// Overwrites every column of the row whose Id equals this object's id, using the object's
        /// own branch and order, unlike the insert; if no row has that id the statement changes
        /// nothing and raises no error.
        /// </summary>
        public  void ModifierAssignation()
        {
            connexion.Commande.CommandText = "UPDATE installationassignation SET IdSuccursale=@idSuccursale, Ordre=@ordre, NoReference=@noReference, IdUsagerVendeur=@idUsagerVendeur, NoClient=@noClient, type = @type, disposition_materiel = @mat WHERE Id=@id;";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            connexion.Commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = IdSuccursale;
            connexion.Commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
            if (string.IsNullOrWhiteSpace(noReference)) noReference = "0";
            connexion.Commande.Parameters.Add("@noReference", MySqlDbType.Int32).Value = Convert.ToInt32(NoReference);
            connexion.Commande.Parameters.Add("@idUsagerVendeur", MySqlDbType.Int32).Value = IdUsagerVendeur;
            connexion.Commande.Parameters.Add("@noClient", MySqlDbType.Text).Value = NoClient;
            connexion.Commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (short)type;
            connexion.Commande.Parameters.Add("@mat", MySqlDbType.Int16).Value = (int)DispositionDuMateriel;

            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
        }
        /// <summary>
        /// Changes only type and disposition_materiel of the row with this id, on a Connexion built
        /// for this call from the optional database and address and disposed by the using block.
        /// </summary>
        public void UpdateTypeHoraireEtDispositionMateriel(string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address))
            {
                MySqlCommand commande = c.MySqlCommande;
                commande.Parameters.Add("@idAss", MySqlDbType.Int32).Value = id;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (short)type;
                commande.Parameters.Add("@mat", MySqlDbType.Int16).Value = (short)DispositionDuMateriel;
                commande.CommandText = "update installationassignation set type = @type, disposition_materiel = @mat where id = @idAss;";

                // The connection is opened just for this statement and closed again before the
                // Connexion is disposed.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();

            }
        }
        /// <summary>
        /// Same update as the other overload but on a command supplied by the caller, whose
        /// connection must already be open since this method neither opens nor closes it; clearing
        /// the parameters afterwards lets the caller reuse the command for its next statement.
        /// </summary>
        public void UpdateTypeHoraireEtDispositionMateriel(MySqlCommand commande)
        {
            commande.Parameters.Add("@idAss", MySqlDbType.Int32).Value = id;
            commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (short)type;
            commande.Parameters.Add("@mat", MySqlDbType.Int16).Value = (short)DispositionDuMateriel;
            commande.CommandText = "update installationassignation set type = @type, disposition_materiel = @mat where id = @idAss;";

            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
        
        /// <summary>
        /// Inserts a new row on its own Connexion with the branch passed in and ordre fixed at 1,
        /// then stores the generated key in the id field so later UpdateMobile or Update calls
        /// target the new row.
        /// </summary>
        public  void InsertMobile(int idSuccursaleEnCours, string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address))
            {
                MySqlCommand commande = c.MySqlCommande;

                commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursaleEnCours;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = 1;
                if (string.IsNullOrWhiteSpace(noReference)) noReference = "0";
                commande.Parameters.Add("@noReference", MySqlDbType.Int32).Value = Convert.ToInt32(NoReference);
                commande.Parameters.Add("@idUsagerVendeur", MySqlDbType.Int32).Value = IdUsagerVendeur;
                commande.Parameters.Add("@noClient", MySqlDbType.Text).Value = NoClient;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (short)type;
                commande.Parameters.Add("@mat", MySqlDbType.Int16).Value = (int)DispositionDuMateriel;
                commande.CommandText = "INSERT INTO installationassignation VALUES (null, @idSuccursale, @ordre, @noReference, @idUsagerVendeur, @noClient, @type, @mat);";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();

                // The generated key is taken from the command that ran the insert and written into
                // this object, unlike AjouterAssignation which only returns it.
                id = Convert.ToInt32(commande.LastInsertedId);
            }
        }
        /// <summary>
        /// Insert variant for a caller that manages the connection: it expects the command's
        /// connection to be open, runs the insert, clears the parameters and records the generated
        /// key in id, so several writes can share one connection.
        /// </summary>
        public void Insert(MySqlCommand commande, int idSuccursaleEnCours)
        {
                commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursaleEnCours;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = 1;
                if (string.IsNullOrWhiteSpace(noReference)) noReference = "0";
                commande.Parameters.Add("@noReference", MySqlDbType.Int32).Value = Convert.ToInt32(NoReference);
                commande.Parameters.Add("@idUsagerVendeur", MySqlDbType.Int32).Value = IdUsagerVendeur;
                commande.Parameters.Add("@noClient", MySqlDbType.Text).Value = NoClient;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (short)type;
                commande.Parameters.Add("@mat", MySqlDbType.Int16).Value = (int)DispositionDuMateriel;
                commande.CommandText = "INSERT INTO installationassignation VALUES (null, @idSuccursale, @ordre, @noReference, @idUsagerVendeur, @noClient, @type, @mat);";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                id = Convert.ToInt32(commande.LastInsertedId);
        }

        /// <summary>
        /// Full update like ModifierAssignation but on a Connexion created for this call, writing
        /// the object's IdSuccursale and Ordre as they are.
        /// </summary>
        public  void UpdateMobile(string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address))
            {
                MySqlCommand commande = c.MySqlCommande;

                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                if (string.IsNullOrWhiteSpace(noReference)) noReference = "0";
                commande.Parameters.Add("@noReference", MySqlDbType.Int32).Value = Convert.ToInt32(NoReference);
                commande.Parameters.Add("@idUsagerVendeur", MySqlDbType.Int32).Value = IdUsagerVendeur;
                commande.Parameters.Add("@noClient", MySqlDbType.Text).Value = NoClient;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (short)type;
                commande.Parameters.Add("@mat", MySqlDbType.Int16).Value = (int)DispositionDuMateriel;
                commande.CommandText = "UPDATE installationassignation SET IdSuccursale=@idSuccursale, Ordre=@ordre, NoReference=@noReference, IdUsagerVendeur=@idUsagerVendeur, NoClient=@noClient, type = @type, disposition_materiel = @mat WHERE Id=@id;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Full update on the caller's already-open command; parameters are cleared afterwards but
        /// CommandText stays set until the caller replaces it.
        /// </summary>
        public void Update(MySqlCommand commande)
        {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                if (string.IsNullOrWhiteSpace(noReference)) noReference = "0";
                commande.Parameters.Add("@noReference", MySqlDbType.Int32).Value = Convert.ToInt32(NoReference);
                commande.Parameters.Add("@idUsagerVendeur", MySqlDbType.Int32).Value = IdUsagerVendeur;
                commande.Parameters.Add("@noClient", MySqlDbType.Text).Value = NoClient;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                commande.Parameters.Add("@mat", MySqlDbType.Int16).Value = (int)DispositionDuMateriel;
                commande.CommandText = "UPDATE installationassignation SET IdSuccursale=@idSuccursale, Ordre=@ordre, NoReference=@noReference, IdUsagerVendeur=@idUsagerVendeur, NoClient=@noClient, type = @type, disposition_materiel = @mat WHERE Id=@id;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
        }
        #endregion

        #region methode de classe
        /// <summary>
        /// Returns true when at least one row has the given id, using the shared connexion and
        /// closing it afterwards.
        /// </summary>
        public static bool IsExisteParId(int id)
        {
            connexion.Commande.CommandText = "SELECT Id FROM installationassignation WHERE id=@id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = id;

            MySqlDataReader reader = connexion.ExecuteReader();
            bool estDansLaBd = reader.HasRows;
            connexion.Fermer();
            return estDansLaBd;
        }
        /// <summary>
        /// Returns the largest id present in the table. On an empty table Read returns false and
        /// GetInt32 then throws, since there is no current row.
        /// </summary>
        public static int GetDernierId()
        {
            connexion.Commande.CommandText = "SELECT Id FROM installationassignation ORDER BY id DESC LIMIT 1;";
            MySqlDataReader reader = connexion.ExecuteReader();
            reader.Read();
            int id = reader.GetInt32(0);
            connexion.Fermer();
            return id;
        }

        /// <summary>
        /// retourne une liste d'assignation pour une date selon les permissions. 
        /// </summary>
        public static List<InstallationAssignation> GetLstAssignationPourUneDate(DateTime date, Type type, bool afficherAnnule)
        {
            // date.Date drops the time of day, and the SQL compares date(occ.date), so an
            // occurrence at any hour of that day matches.
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
            connexion.Commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;

            // Users allowed to see every schedule get all assignations of the type with an
            // occurrence on the date; others only get those whose occurrence is assigned to the
            // service provider linked to their user record through usager.idfournisseurservice.
            if (Auth.Usager.Permissions.HoraireTousUsagers)
            {
                connexion.Commande.CommandText = "select ass.* from installationassignation as ass join installationoccurence as occ on occ.idassignation = ass.id ";
                // When cancelled ones are hidden, these conditions are appended to the join's ON
                // clause, before the WHERE, and exclude occurrences whose status is the typeentite
                // of type 7 with numero 5 or 6, the annule and reporte numbers of Statut.
                if(!afficherAnnule) connexion.Commande.CommandText += "and occ.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5) and occ.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 6) ";
                // group by ass.id makes an assignation with several occurrences that day appear
                // once; rows are sorted by order, then reference number.
                connexion.Commande.CommandText += "where date(occ.date) = date(@date) and ass.type = @type group by ass.id order by ordre, noreference;";

            }
            else
            {
                connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = Auth.Usager.Id;
                // The date filter sits in the occurrence join here, and the text is built so the
                // optional status conditions land in the same ON clause before the assignation
                // join is appended.
                connexion.Commande.CommandText = "select ass.* from usager as u join fournisseurservice as fs on fs.id = u.idfournisseurservice join installationoccurence as occ on occ.idfournservice = fs.id and date(occ.date) = date(@date) ";
                if (!afficherAnnule) connexion.Commande.CommandText += "and occ.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5) and occ.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 6) ";
                connexion.Commande.CommandText += "join installationassignation as ass on ass.id = occ.IdAssignation and ass.type = @type where u.id = @idUsager group by ass.id order by ordre, noreference;";
            }

            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            List<InstallationAssignation> liste = new List<InstallationAssignation>();
            while (reader.Read())
            {

                // Columns are read by position: 0 id, 1 branch, 2 order, 3 reference as an integer
                // turned into a string, 4 seller, 5 client number, 6 type, 7 disposition; the
                // constructor then turns a reference of 0 into an empty string.
                InstallationAssignation v = new InstallationAssignation(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), Convert.ToString(reader.GetInt32(3)), reader.GetInt32(4), reader.GetString(5), (Type)reader.GetInt16(6), (DispositionMateriel)reader.GetInt16(7));
                liste.Add(v);
            }

            connexion.Fermer();
            // Clearing the shared parameters here matters because @date, @type and possibly
            // @idUsager were added before the command text was chosen.
            connexion.ViderParametres();
            return liste;
        }

        /// <summary>
        /// retourne une liste d'assignation dans une periode donnee
        /// </summary>
        public static List<InstallationAssignation> GetLstAssignationParPeriode(DateTime debut, DateTime fin)
        {
            // Both bounds are inclusive and compared on dates only, so debut and fin on the same
            // day return that day's assignations; unlike the per-date list there is no type filter
            // and cancelled or postponed occurrences are kept.
            connexion.Commande.Parameters.Add("@dateDebut", MySqlDbType.Date).Value = debut.Date;
            connexion.Commande.Parameters.Add("@dateFin", MySqlDbType.Date).Value = fin.Date;



            // One row per assignation even when it has occurrences on several days of the period;
            // ordering uses an occurrence date of each group, then order and reference.
            if (Auth.Usager.Permissions.HoraireTousUsagers)
                connexion.Commande.CommandText = "select ins.* from installationoccurence as occ join installationassignation as ins on ins.id = occ.IdAssignation where date(occ.date) >= date(@dateDebut) and date(occ.date) <= date(@dateFin) group by ins.id order by occ.date, ins.ordre, ins.noreference;";
            else
            {
                connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = Auth.Usager.Id;
                // Restricted users are matched here through fournisseurservice.idusager, a
                // different link from the usager.idfournisseurservice join used by the per-date
                // list.
                connexion.Commande.CommandText = "select ins.* from installationoccurence as occ join installationassignation as ins on ins.id = occ.IdAssignation join fournisseurservice as fs on fs.id = occ.idfournservice where date(occ.date) >= date(@dateDebut) and date(occ.date) <= date(@dateFin) and fs.idusager = @idUsager group by ins.id order by occ.date, ins.ordre, ins.noreference;";
            }

            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            List<InstallationAssignation> liste = new List<InstallationAssignation>();
            while (reader.Read())
            {
                InstallationAssignation v = new InstallationAssignation(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), Convert.ToString(reader.GetInt32(3)), reader.GetInt32(4), reader.GetString(5),(Type)reader.GetInt16(6), (DispositionMateriel)reader.GetInt16(7));
                liste.Add(v);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return liste;
        }

        /// <summary>
        /// retourne l'assignation selon son id sans verifier les permissions
        /// </summary>
        public static InstallationAssignation GetAssignationParIdSansVerifierPermission(int id)
        {
            // Returns null when no row has this id, so callers must check before use.
            connexion.Commande.CommandText = "SELECT * FROM installationassignation WHERE Id=@id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;

            MySqlDataReader reader = connexion.ExecuteReader();
            InstallationAssignation ass = null;
            if (reader.Read())
            {
                ass = new InstallationAssignation(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), Convert.ToString(reader.GetInt32(3)), reader.GetInt32(4), reader.GetString(5), (Type)reader.GetInt16(6), (DispositionMateriel)reader.GetInt16(7));
            }
            connexion.Fermer();
            return ass;
        }

        /// <summary>
        /// retourne la date d'un occurence par une assignation. si une assignation a plus d'une occurence, retourne la premiere occurence seulement.
        /// </summary>
        public static DateTime GetDateParAssignation(int idAss)
        {
            // group by ins.id keeps one row for the assignation, hence a single date even when it
            // has several occurrences.
            connexion.Commande.CommandText = "select occ.date from installationassignation as ins join installationoccurence as occ on occ.idassignation = ins.id where ins.id = @idAss group by ins.id;";
            connexion.Commande.Parameters.Add("@idAss", MySqlDbType.Int32).Value = idAss;

            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            // DateTime.Now is the fallback when the assignation does not exist or has no
            // occurrence, so a caller cannot tell it apart from a real date equal to now.
            DateTime date = DateTime.Now;
            if (reader.Read())
                date = reader.GetDateTime(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return date;
        }

        /// <summary>
        /// Reads only the type column of one row through the shared connexion.
        /// </summary>
        public static Type GetTypeParAssignation(int idAss)
        {
            connexion.Commande.CommandText = "select type from installationassignation where id = @idAss;";
            connexion.Commande.Parameters.Add("@idAss", MySqlDbType.Int32).Value = idAss;

            MySqlDataReader reader = connexion.ExecuteReader();
            // installation (0) is also what a missing id returns, so it cannot be told apart from
            // a real installation.
            Type type =  Type.installation;
            if (reader.Read())
                type = (Type)reader.GetInt16(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return type;
        }

        /// <summary>
        /// Builds a new array on each call, with English labels when Langue reports English and
        /// French ones otherwise.
        /// </summary>
        public static string[] GetLstTypeToString()
        {
            if(Langue.IsAnglais())
                return new string[] { "Installation", "Delivery", "Pick up", "Rendez-vous" };

            return new string[] { "Installation", "Livraison", "Cueillette", "Rendez-vous" };
        }


        /// <summary>
        /// Sets the seller on every row carrying this reference, not just one; because blank
        /// references are saved as 0, calling it with reference 0 changes all rows that have no
        /// reference.
        /// </summary>
        public static void UpdateVendeurParReference(int reference, int idVendeur, string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address))
            {
                MySqlCommand commande = c.MySqlCommande;
                commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
                commande.CommandText = "update installationassignation set idusagervendeur = @idVendeur where noreference = @ref;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same reach as UpdateVendeurParReference: every row with the reference gets the new
        /// client number, including all unreferenced rows when reference is 0.
        /// </summary>
        public static void UpdateClientParReference(int reference, string client, string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address))
            {
                MySqlCommand commande = c.MySqlCommande;
                commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                commande.Parameters.Add("@client", MySqlDbType.Text).Value = client;
                commande.CommandText = "update installationassignation set noclient = @client where noreference = @ref; ";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Renames a client number across all rows. The match uses LIKE, so % and _ in vieux act as
        /// wildcards: vieux "12%" would also rewrite "123" and "12B"; without them it behaves as an
        /// equality test under the column's collation.
        /// </summary>
        public static void UpdateNumClient(string vieux, string nouveau, string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address))
            {
                MySqlCommand commande = c.MySqlCommande;
                commande.Parameters.Add("@vieux", MySqlDbType.Text).Value = vieux;
                commande.Parameters.Add("@nouveau", MySqlDbType.Text).Value = nouveau;
                commande.CommandText = "update installationassignation set noclient = @nouveau where noclient like @vieux;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Reads the language from Langue on each call; "Installation" is the same in both
        /// languages, and any value outside the four enum members, such as one cast from an
        /// unexpected stored number, gives an empty string.
        /// </summary>
        public static string GetTypeToString(Type type)
        {
            switch (type)
            {
                case Type.cueillette:
                    if(Langue.IsAnglais()) return "Pick up";
                    return "Cueillette";
                case Type.installation:
                    return "Installation";
                case Type.livraison:
                    if (Langue.IsAnglais()) return "Delivery";
                    return "Livraison";
                case Type.rendezvous:
                    if (Langue.IsAnglais()) return "Appointment";
                    return "Rendez-vous";
                default: return string.Empty;
            }
        }
        /// <summary>
        /// Same mapping with the language passed in, for callers that decide it themselves rather
        /// than relying on Langue.
        /// </summary>
        public static string GetTypeToString(Type type, bool estanglais)
        {
            switch (type)
            {
                case Type.cueillette:
                    if (estanglais) return "Pick up";
                    return "Cueillette";
                case Type.installation:
                    return "Installation";
                case Type.livraison:
                    if (estanglais) return "Delivery";
                    return "Livraison";
                case Type.rendezvous:
                    if (estanglais) return "Appointment";
                    return "Rendez-vous";
                default: return string.Empty;
            }
        }
        /// <summary>
        /// na shows "N/A" in both languages; the other two labels depend on Langue, and undefined
        /// values give an empty string.
        /// </summary>
        public static string DispositionDuMaterielToString(DispositionMateriel dispositionMateriel)
        {
            switch (dispositionMateriel)
            {
                case DispositionMateriel.na: return "N/A";
                case DispositionMateriel.aRamasserParFS: return Langue.IsAnglais() ? "To pick up by the s.p." : "À ramasser par le f.s.";
                case DispositionMateriel.materielSurPlace: return Langue.IsAnglais() ? "Material on site" : "Matériel sur place";
                default: return string.Empty;
            }
        }
        #endregion
    }
}
