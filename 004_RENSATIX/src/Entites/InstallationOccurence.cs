/*
 * Represents one dated occurrence of an installation assignation, a row of the
 * installationoccurence table, and does the reads and writes for that table plus a few related
 * ones on deliveries, schedules and provider links. Static readers run a query, build an object
 * per row, and usually read the 17 table columns by position in the order the INSERT statements
 * list them. They then fill display strings such as formatClient and formatVendeur through user
 * and client lookups. Instance writers send the object's fields back in one of three ways: through
 * the shared static connexion, through a Connexion opened for that one call, or through a
 * MySqlCommand the caller owns. Status updates choose which date column to stamp from the status
 * number, and cancelling or postponing also clears the provider, time slot and order and writes a
 * bilingual note into the comment. Most methods that take a MySqlCommand clear its parameters at
 * the end, so the caller can reuse the command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;
using RENSATIX.Comptabilite;
using System.Drawing;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Mutable record of one occurrence; id is the table key and is filled by the reading
    /// constructors or by the insert methods, which replace it with the generated key.
    /// </summary>
    public class InstallationOccurence
    {
        #region Attributs
        /// <summary>
        /// Table key; Enregistrer tests it to choose between an update and an insert, and Ajouter,
        /// Insert and InsertMobile overwrite it with the key MySQL generates.
        /// </summary>
        private int id;
        /// <summary>
        /// idStatut holds a typeentite row id, not a status number; the status update methods turn
        /// it into a number, either through GetNumeroParId or through LstStatutInstallation, before
        /// choosing the SQL to run.
        /// </summary>
        private int idAssignation , idSuccursale, idFournService , idUsagerAnnulation, idStatut , modeLivraison;
        /// <summary>
        /// Starts at 1, so objects built with the parameterless constructor or the third
        /// constructor keep 1 until a reader or caller sets Ordre; cancelling and postponing write
        /// 0 to the column.
        /// </summary>
        private int ordre = 1;
        /// <summary>
        /// dateOriginale has no setter: the first two constructors copy the starting date into it,
        /// so it keeps that value when Date is later changed, while the third constructor leaves it
        /// at default(DateTime).
        /// </summary>
        private DateTime date , dateLivre , datePrepare , dateSorti , dateAnnule , dateReporte, dateChangement  , dateOriginale;
        /// <summary>
        /// Time slot of the occurrence; readers cast the integer column into it, and on delivery
        /// lines of the reference query it is replaced by the routing detail's reserved time.
        /// </summary>
        private InstallationTemps tempsReserve;
        /// <summary>
        /// Display strings set only by the readers: the reference number as text, the client's full
        /// name or raw number, and the seller's name or id as text.
        /// </summary>
        private string formatReference , formatClient , formatVendeur;
        /// <summary>
        /// commentaireAssignation is filled only by GetListeOccurenceParDatePourImpression; the
        /// Commentaire property falls back to it and the setter compares against it.
        /// </summary>
        private string commentaire , commentaireAssignation;
        /// <summary>
        /// Set by the reference readers from the ins.type column read as a 16-bit value.
        /// </summary>
        public  InstallationAssignation.Type TypeAssignation;
        /// <summary>
        /// TransactionAssocier becomes true for rows that the reference query reaches through
        /// transactions_extra rather than through the reference itself.
        /// </summary>
        public bool  Selectionne, TransactionAssocier;
        public bool CanSelect = true;
        /// <summary>
        /// noClient is set only when the client lookup finds a match; strTempsReserve is turned
        /// into an empty string before inserts so the column never receives null.
        /// </summary>
        private string noClient, noVendeur , strTempsReserve;
        /// <summary>
        /// The numeric values match the literal TypeLigne column of the reference union query: 0
        /// for the occurrence line and 1 for each delivery line.
        /// </summary>
        public enum TypeLigne { occurence = 0, livraison = 1 };
        public TypeLigne TypeDeLigne;
        /// <summary>
        /// Provider names joined with ';' by group_concat, each using nom_affichage when it is not
        /// null and nom otherwise; left null when the occurrence has no provider link.
        /// </summary>
        public string Fournisseur;
        public DateTime? NewDate = null;
        /// <summary>
        /// NumLivraison comes from the delivery number column, which is an empty literal on
        /// occurrence lines.
        /// </summary>
        public string NumLivraison, StatutDescription;
        public DateTime? DateLiv = null;
        public Livraisons.TypeLivraison TypeLiv;
        /// <summary>
        /// Compteur numbers only the occurrence lines of a reference listing from 1 upward;
        /// delivery lines keep 0.
        /// </summary>
        public int Compteur, IdOccLiv;
        #endregion

        #region Accesseur
        /// <summary>
        /// Plain key property; setting it does not touch the database, but it changes which row
        /// Enregistrer, Modifier and the update methods target.
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public string NoClient
        {
            get { return noClient; }
            set { noClient = value; }
        }
        public int IdAssignation
        {
            get { return idAssignation; }
            set { idAssignation = value; }
        }

        /// <summary>
        /// Route order of the occurrence; the insert and update methods bind it as a string
        /// parameter for the ordre column.
        /// </summary>
        public int Ordre
        {
            get { return ordre; }
            set { ordre = value; }
        }
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }
        public InstallationTemps TempsReserve
        {
            get { return tempsReserve; }
            set { tempsReserve = value; }
        }
        /// <summary>
        /// Returns the raw typeentite id stored in idStatut; GetStatut resolves it to the full
        /// entry.
        /// </summary>
        public int Statut
        {
            get { return idStatut; }
            set { idStatut = value; }
        }
        /// <summary>
        /// Read-only: only the readers in this class can set the reference text, through the field.
        /// </summary>
        public string FormatReference
        {
            get { return formatReference; }
        }
        public string FormatClient
        {
            get { return formatClient; }
        }
        public string FormatVendeur
        {
            get { return formatVendeur; }
        }
        /// <summary>
        /// Filled from h.lieu by the reference reader when the occurrence is attached to a
        /// schedule; stays null otherwise.
        /// </summary>
        public string ExpedieA { get; set; }

        public int ModeLivraison
        {
            get { return modeLivraison; }
            set { modeLivraison = value; }
        }
        /// <summary>
        /// Reading falls back to the assignation comment when the occurrence has none of its own,
        /// so Modifier and UpdateMobile, which bind this property, can write that fallback into the
        /// row.
        /// </summary>
        public string Commentaire
        {
            get
            {
                // An own comment that is null or empty counts as absent; example: commentaire ""
                // and commentaireAssignation "FRAGILE" gives "FRAGILE".
                if (this.commentaire == null || this.commentaire == "")
                {
                    // When both comments are null the property returns an empty string rather than
                    // null.
                    if (this.commentaireAssignation == null)
                        return "";
                    else
                        return this.commentaireAssignation;
                }
                else
                    return this.commentaire;
            }
            // Writing text equal to the assignation comment stores "" so the shared note is not
            // copied into the occurrence's own comment.
            set
            {
                // The trimmed value is compared; example: commentaireAssignation "FRAGILE" and
                // value " FRAGILE " stores "", and the getter still shows "FRAGILE". Null is also
                // stored as "".
                if (value == null || value.Trim() == commentaireAssignation)
                    this.commentaire = "";
                else
                    this.commentaire = value;
            }
        }
        public DateTime DateLivre
        {
            get { return dateLivre; }
            set { dateLivre = value; }
        }
        public DateTime DatePrepare
        {
            get { return datePrepare; }
            set { datePrepare = value; }
        }
        public DateTime DateSorti
        {
            get { return dateSorti; }
            set { dateSorti = value; }
        }
        public DateTime DateAnnule
        {
            get { return dateAnnule; }
            set { dateAnnule = value; }
        }
        public DateTime DateReporte
        {
            get { return dateReporte; }
            set { dateReporte = value; }

        }
        public DateTime DateChangement
        {
            get { return dateChangement; }
            set { dateChangement = value; }
        }
        /// <summary>
        /// Read-only snapshot of the date the object was built with by the first two constructors;
        /// it does not change when Date does.
        /// </summary>
        public DateTime DateOriginale
        {
            get { return dateOriginale; }
        }
        public int IdSuccursale
        {
            get { return idSuccursale; }
            set { idSuccursale = value; }
        }
        public string NoVendeur
        {
            get { return noVendeur; }
            set { noVendeur = value; }
        }

        public int IdFournService
        {
            get { return idFournService; }
            set { idFournService = value; }
        }
        public int IdUsagerAnnulation
        {
            get { return idUsagerAnnulation; }
            set { idUsagerAnnulation = value; }
        }
        /// <summary>
        /// Free-text form of the reserved time, written by Ajouter, the insert methods,
        /// UpdateTempsReserve and UpdateFsTempsReserveModeLivComment, but not by Modifier.
        /// </summary>
        public string StrTempsReserve
        {
            get { return strTempsReserve; }
            set { strTempsReserve = value; }
        }
        #endregion

        #region Constructeur
        /// <summary>
        /// Leaves every field at its default except ordre (1) and CanSelect (true); callers fill
        /// the rest through properties.
        /// </summary>
        public InstallationOccurence()
        {
        }

        /// <summary>
        /// Used by the printing reader; it takes statut after ordre and has a trailing
        /// dateReporteVers argument that is not stored.
        /// </summary>
        public InstallationOccurence(int id, int idAssignation, DateTime date, InstallationTemps temps, int ordre, int statut, int modeLivraison, int idFournisseurService, string commentaire, DateTime dateLivre, DateTime datePrepare, DateTime dateSorti, DateTime dateAnnule, DateTime dateReporte, DateTime dateChangement, DateTime dateReporteVers, string strTempsReserve)
        {
            this.id = id;
            this.idAssignation = idAssignation;
            this.date = date;
            this.tempsReserve = temps;
            this.Ordre = ordre;
            this.idStatut = statut;
            this.modeLivraison = modeLivraison;
            this.commentaire = commentaire;
            this.dateLivre = dateLivre;
            this.datePrepare = datePrepare;
            this.dateSorti = dateSorti;
            this.dateAnnule = dateAnnule;
            this.dateReporte = dateReporte;
            this.dateChangement = dateChangement;
            this.strTempsReserve = strTempsReserve;
            // dateOriginale mirrors the starting date, so later changes to Date can be compared
            // against it.
            this.dateOriginale = this.date;
        }

        /// <summary>
        /// Used by every reader that selects the full table row: argument order follows the
        /// columns, except that strtemps_reserve (15) and ordre (16) come last and idfournservice
        /// and idusagerannulation are set afterwards by the caller.
        /// </summary>
        public InstallationOccurence(int id, int idAssignation, DateTime date, InstallationTemps temps, int statut, int modeLiv, string commentaire, DateTime dateLivre, DateTime datePrepare, DateTime dateSorti, DateTime dateAnnule, DateTime dateReporte, DateTime dateChangement, string strTempsReserve, int ordre)
        {
            this.id = id;
            this.idAssignation = idAssignation;
            this.date = date;
            this.tempsReserve = temps;
            this.idStatut = statut;
            this.modeLivraison = modeLiv;
            this.commentaire = commentaire;
            this.dateLivre = dateLivre;
            this.datePrepare = datePrepare;
            this.dateSorti = dateSorti;
            this.dateAnnule = dateAnnule;
            this.dateReporte = dateReporte;
            this.dateChangement = dateChangement;
            this.strTempsReserve = strTempsReserve;
            this.Ordre = ordre;
            this.dateOriginale = this.date;
        }

        /// <summary>
        /// The only constructor that stores the provider id; it sets neither ordre, which stays 1,
        /// nor dateOriginale, which stays default(DateTime), so its callers set Ordre from a column
        /// afterwards.
        /// </summary>
        public InstallationOccurence(int id, int idAssignation, DateTime date, InstallationTemps temps, int statut, int modeLivraison, int idFournisseurService, string commentaire, DateTime dateLivre, DateTime datePrepare, DateTime dateSorti, DateTime dateAnnule, DateTime dateReporte, DateTime dateChangement, string strTempsReserve)
        {
            this.Id = id;
            IdAssignation = idAssignation;
            this.idFournService = idFournisseurService;
            this.date = date;
            this.tempsReserve = temps;
            this.idStatut = statut;
            this.modeLivraison = modeLivraison;
            this.commentaire = commentaire;
            this.dateLivre = dateLivre;
            this.datePrepare = datePrepare;
            this.dateSorti = dateSorti;
            this.dateAnnule = dateAnnule;
            this.dateReporte = dateReporte;
            this.dateChangement = dateChangement;
            this.strTempsReserve = strTempsReserve;
            
        }
        #endregion

        #region Accesseur complexe
        /// <summary>
        /// Cache for GetStatut; it stays null until the first successful lookup.
        /// </summary>
        private TypeEntite statut = null;
        /// <summary>
        /// Resolves Statut to the typeentite entry from the in-memory list the first time it is
        /// read and keeps it; changing Statut later does not refresh the cached entry.
        /// </summary>
        public TypeEntite GetStatut
        {
            get
            {
                // A cached entry is returned as is, even if idStatut has changed since.
                if (statut != null)
                    return this.statut;
                else
                {
                    // Find returns null when no entry has this id; null is not cached, so the
                    // lookup runs again on the next read.
                    this.statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == this.Statut);
                    return this.statut;
                }
            }
        }
        #endregion
        #region Function
        /// <summary>
        /// Uses the shared connexion and a bound id, and reports only whether a row exists; no
        /// column is read.
        /// </summary>
        public static bool IsExisteParId(int id)
        {
            connexion.Commande.CommandText = "SELECT Id FROM installationoccurence WHERE id=@id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = id;
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            // HasRows is read before Fermer so the answer is taken while the reader is still open.
            bool vrai = reader.HasRows;
            connexion.Fermer();
            return vrai;
        }

        /// <summary>
        /// Gets the largest key by sorting descending and taking a single row.
        /// </summary>
        public static int GetDernierId()
        {
            connexion.Commande.CommandText = "SELECT Id FROM installationoccurence ORDER BY id DESC LIMIT 1;";
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            // The result of Read is not checked, so the table is expected to hold at least one
            // row.
            reader.Read();
            int id = reader.GetInt32(0);
            connexion.Fermer();
            return id;
        }

        /// <summary>
        /// Reads the occurrences of one exact date for printing, joined to their assignation, with
        /// optional provider, seller and client filters and a sort chosen by tri.
        /// </summary>
        public static List<InstallationOccurence> GetListeOccurenceParDatePourImpression(DateTime date, int idVendeur, int idFourniS, string NumClient, int tri)
        {
            List<InstallationOccurence> toReturn = new List<InstallationOccurence>();

            // Columns 0 to 15 feed the first constructor and 16 to 21 are read after it; the
            // positions here and in the reader below must move together.
            connexion.Commande.CommandText = "SELECT o.Id, o.IdAssignation, o.Date, o.TempsReserve, o.ordre, o.Statut, o.ModeLivraison, o.idfournservice, o.Commentaire, o.DateLivre, o.DatePrepare, o.DateSorti, o.DateAnnule, o.DateReporte, o.DateChangement, o.DateReporte, a.NoReference, a.IdUsagerVendeur, a.NoClient, '', a.IdSuccursale, o.strtemps_reserve FROM installationoccurence As o JOIN installationassignation As a ON o.IdAssignation = a.Id ";
            connexion.Commande.CommandText += " WHERE  o.Date=@date";
            // Zero means no provider filter; example: idFourniS 0 and idVendeur 12 add only the
            // seller clause.
            if (idFourniS != 0)
            {
                connexion.Commande.CommandText += " AND o.idfournservice = @IdFournisseurService";
                connexion.Commande.Parameters.Add("@IdFournisseurService", MySqlDbType.Int32);
                connexion.Commande.Parameters["@IdFournisseurService"].Value = idFourniS;
            }
            if (idVendeur != 0)
            {
                connexion.Commande.CommandText += " AND a.IdUsagerVendeur = @IdUsagerVendeur";
                connexion.Commande.Parameters.Add("@IdUsagerVendeur", MySqlDbType.Int32);
                connexion.Commande.Parameters["@IdUsagerVendeur"].Value = idVendeur;
            }
            // A null, empty or blank client number adds no client clause.
            if (!String.IsNullOrWhiteSpace(NumClient))
            {
                connexion.Commande.CommandText += " AND a.NoClient = @NoClient";
                connexion.Commande.Parameters.Add("@NoClient", MySqlDbType.String);
                connexion.Commande.Parameters["@NoClient"].Value = NumClient;
            }
            // tri 1 sorts by provider, 2 by seller and 3 by client number, each after the date and
            // before ordre and id; any other value adds no ORDER BY.
            if (tri == 1)
            {
                connexion.Commande.CommandText += " ORDER BY  o.Date ASC, o.idfournservice ASC, o.Ordre ASC, o.Id ASC";
            }
            else if (tri == 2)
            {
                connexion.Commande.CommandText += " ORDER BY  o.Date ASC, a.IdUsagerVendeur ASC, o.Ordre ASC, o.Id ASC";
            }
            else if (tri == 3)
            {
                connexion.Commande.CommandText += " ORDER BY  o.Date ASC, a.NoClient ASC, o.Ordre ASC, o.Id ASC";
            }

            // The date is bound after the text is complete; MySqlConnector matches parameters by
            // name when the command runs, so the binding order does not matter.
            connexion.Commande.Parameters.Add("@date", MySqlDbType.DateTime);
            connexion.Commande.Parameters["@date"].Value = date;

                MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
                while (reader.Read())
                {
                    // The time slot goes through ToInstallationTemps, so column values other than
                    // 1 to 4 become Aucun rather than an unnamed enum value.
                    InstallationOccurence occ = new InstallationOccurence(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), ToInstallationTemps(reader.GetInt32(3)), reader.GetInt32(4), reader.GetInt32(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetString(8), reader.GetDateTime(9), reader.GetDateTime(10), reader.GetDateTime(11), reader.GetDateTime(12), reader.GetDateTime(13), reader.GetDateTime(14), reader.GetDateTime(15), reader.GetString(21));
                    //le numero de reference
                    occ.formatReference = reader.GetInt32(16).ToString();
                    //le vendeur
                    Usager vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(reader.GetInt32(17));
                    // With a user found, formatVendeur is first name plus last name, trimmed so a
                    // missing part leaves no stray space.
                    if (vendeur != null)
                    {
                        occ.formatVendeur = (vendeur.Prenom + " " +vendeur.Nom).Trim();
                        // Column 17 is an integer id, read as an integer and formatted as text.
                        occ.NoVendeur = reader.GetInt32(17).ToString();
                    }
                    else
                    {
                        // Unknown seller id: the id itself is shown as the seller so the row still
                        // prints.
                        occ.formatVendeur = reader.GetInt32(17).ToString();
                    }
                    //le client
                    occ.formatClient = "";
                    // An empty client number skips the lookup and leaves formatClient empty.
                    if (reader.GetString(18) != "")
                    {
                        Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(reader.GetString(18));
                        if (client != null)
                        {
                            occ.formatClient = (client.Prenom + " " + client.Nom).Trim();
                            // noClient is stored only when the lookup finds the client; for
                            // unknown numbers the raw number is shown but noClient stays null.
                            occ.noClient = reader.GetString(18);
                        }
                        else
                        {
                            occ.formatClient = reader.GetString(18);
                        }
                    }
                    // Stored so that the Commentaire property can fall back to it for these
                    // objects.
                    occ.commentaireAssignation = reader.GetString(19);
                    // The branch is taken from the assignation row, which the constructor does not
                    // set.
                    occ.idSuccursale = reader.GetInt32(20);

                    toReturn.Add(occ);
                }
           
            connexion.Fermer();
            return toReturn;
        }
        
        /// <summary>
        /// Reads every occurrence of one assignation; the two queries return the same rows and
        /// differ only in order, by date for users with HoraireTousUsagers and by provider first
        /// for the others.
        /// </summary>
        public static List<InstallationOccurence> GetListeOccurenceParAssignation(int idAssignation)
        {
            if (Auth.Usager.Permissions.HoraireTousUsagers)
            {
                // Column 18 (ordre) comes last so that positions 0 to 17 match the other readers
                // of this shape.
                connexion.Commande.CommandText = "SELECT o.Id, o.IdAssignation, o.Date, o.TempsReserve, o.Statut, o.ModeLivraison, o.idfournservice, o.Commentaire, o.DateLivre, o.DatePrepare, o.DateSorti, o.DateAnnule, o.DateReporte, o.DateChangement, a.NoReference, a.IdUsagerVendeur, a.NoClient, a.IdSuccursale,o.ordre FROM installationoccurence As o JOIN installationassignation As a ON o.IdAssignation = a.Id WHERE o.IdAssignation=@idAssignation ORDER BY o.Date ASC, o.Id ASC";
            }
            else
            {
                connexion.Commande.CommandText = "SELECT occ.Id, occ.IdAssignation, occ.Date, occ.TempsReserve, occ.Statut, occ.ModeLivraison, occ.idfournservice, occ.Commentaire, occ.DateLivre, occ.DatePrepare, occ.DateSorti, occ.DateAnnule, occ.DateReporte, occ.DateChangement, ins.NoReference, ins.IdUsagerVendeur, ins.NoClient, ins.IdSuccursale, occ.ordre FROM installationassignation as ins JOIN installationoccurence as occ ON occ.IdAssignation = ins.Id WHERE ins.id = @idAssignation ORDER BY occ.idfournservice ASC, occ.Date ASC, occ.Id ASC;";
            }
            connexion.Commande.Parameters.Add("@idAssignation", MySqlDbType.Int32);
            connexion.Commande.Parameters["@idAssignation"].Value = idAssignation;
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            List<InstallationOccurence> occurences = new List<InstallationOccurence>();
            while (reader.Read())
            {
                // The third constructor is used, so the provider id is kept, strTempsReserve is
                // empty and the time slot is a direct cast of the stored integer.
                InstallationOccurence occ = new InstallationOccurence(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), (InstallationTemps)reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetInt32(6), reader.GetString(7), reader.GetDateTime(8), reader.GetDateTime(9), reader.GetDateTime(10), reader.GetDateTime(11), reader.GetDateTime(12), reader.GetDateTime(13), string.Empty);
                //le numero de reference
                occ.formatReference = reader.GetInt32(14).ToString();
                //le vendeur
                Usager vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(reader.GetInt32(15));
                if (vendeur != null)
                {
                    // This reader shows the user's login name (NomUsager), while the printing
                    // reader shows the full name.
                    occ.formatVendeur = vendeur.NomUsager;
                }
                else
                {
                    occ.formatVendeur = reader.GetInt32(15).ToString();
                }
                //le client
                occ.formatClient = "";
                // Empty client number: no lookup, and formatClient stays empty.
                if (reader.GetString(16) != "")
                {
                    
                    Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(reader.GetString(16));
                    if (client != null)
                    {
                        occ.formatClient = (client.Prenom + " " + client.Nom).Trim();
                        occ.noClient = reader.GetString(16);
                    }
                    else
                    {
                        occ.formatClient = reader.GetString(16);
                    }
                }
                // Branch and order are read after construction because the third constructor takes
                // neither.
                occ.idSuccursale = reader.GetInt32(17);
                occ.Ordre = reader.GetInt32(18);

                occurences.Add(occ);
            }
            connexion.Fermer();
            return occurences;
        }
        
        /// <summary>
        /// Lists the occurrences between two dates whose assignation has exactly one occurrence,
        /// limited to the current user's providers unless the user has HoraireTousUsagers.
        /// </summary>
        public static List<InstallationOccurence> GetListeOccurenceSimpleParDates(DateTime dateDebut , DateTime dateFin)
        {
            List<InstallationOccurence> occurences = new List<InstallationOccurence>();

            if (Auth.Usager.Permissions.HoraireTousUsagers)
            {
                // The correlated count keeps single-occurrence assignations only; example: an
                // assignation with occurrences on two days is left out entirely, even if both days
                // fall in the range.
                connexion.Commande.CommandText = "SELECT o.Id, o.IdAssignation, o.Date, o.TempsReserve, o.Statut, o.ModeLivraison, o.idfournservice, o.Commentaire, o.DateLivre, o.DatePrepare, o.DateSorti, o.DateAnnule, o.DateReporte, o.DateChangement, a.NoReference, a.IdUsagerVendeur, a.NoClient,o.ordre FROM installationoccurence As o JOIN installationassignation As a ON o.IdAssignation = a.Id WHERE (o.Date >= @dateDebut AND o.Date < @dateFin) AND (select Count(id) from installationoccurence as o2 where o.IdAssignation = o2.IdAssignation) = 1 ORDER BY o.Date ASC, o.Id ASC";
            }
            else
            {
                // Restricted users see only occurrences whose provider belongs to them. The end
                // bound is exclusive because @dateFin is one day after the last day wanted.
                connexion.Commande.CommandText = "SELECT occ.Id, occ.IdAssignation, occ.Date, occ.TempsReserve, occ.Statut, occ.ModeLivraison, occ.idfournservice, occ.Commentaire, occ.DateLivre, occ.DatePrepare, occ.DateSorti, occ.DateAnnule, occ.DateReporte, occ.DateChangement, ins.NoReference, ins.IdUsagerVendeur, ins.NoClient,occ.ordre FROM fournisseurservice As fs JOIN installationoccurence As occ ON occ.idfournservice = fs.Id and date(occ.date) >= date(@dateDebut) and date(occ.date) < date(@dateFin) join installationassignation as ins on ins.id = occ.idassignation WHERE fs.idusager = @idUsager and (select Count(id) from installationoccurence as o2 where occ.IdAssignation = o2.IdAssignation) = 1 ORDER BY occ.idfournservice ASC, occ.Date ASC, occ.Id ASC";
                
                // Bound only in the restricted branch, where fs.idusager must equal the signed-in
                // user.
                connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32);
                connexion.Commande.Parameters["@idUsager"].Value = Auth.Usager.Id;
            }
            
            
            // Both bounds are Date typed, so only their date part is sent.
            connexion.Commande.Parameters.Add("@dateDebut", MySqlDbType.Date);
            connexion.Commande.Parameters.Add("@dateFin", MySqlDbType.Date);
            connexion.Commande.Parameters["@dateDebut"].Value = dateDebut;
            // The end is pushed one day later and both queries treat it as exclusive, so every
            // row on dateFin is kept. Example: 1 to 5 March returns 1 to 5 March.
            connexion.Commande.Parameters["@dateFin"].Value = dateFin.AddDays(1);
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            while (reader.Read())
            {
                // The third constructor keeps the provider id; order is set from column 17 after
                // construction.
                InstallationOccurence occ = new InstallationOccurence(
                    reader.GetInt32(0), //Id
                    reader.GetInt32(1), //IdAssignation
                    reader.GetDateTime(2), //Date
                    (InstallationTemps)reader.GetInt32(3), //TempsReserve
                    reader.GetInt32(4), //Statut
                    reader.GetInt32(5), //ModeLivraison
                    reader.GetInt32(6), //idfournservice 
                    reader.GetString(7), //Commentaire
                    reader.GetDateTime(8), //DateLivre
                    reader.GetDateTime(9), //DatePrepare
                    reader.GetDateTime(10), //DateSorti
                    reader.GetDateTime(11), //DateAnnule
                    reader.GetDateTime(12), //DateReporte
                    reader.GetDateTime(13), //DateChangement
                    string.Empty); //StrTempsReserve
                //le numero de reference
                occ.formatReference = reader.GetInt32(14).ToString();
                //le vendeur
                Usager vendeur = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(reader.GetInt32(15));
                if (vendeur != null)
                {
                    occ.formatVendeur = vendeur.NomUsager;
                }
                else
                {
                    occ.formatVendeur = (reader.GetInt32(15)).ToString();
                }
                //le client
                Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(reader.GetString(16));
                if (client != null)
                {
                    occ.formatClient = (client.Prenom + " " + client.Nom).Trim();
                    occ.noClient = reader.GetString(16);
                }
                else
                {
                    occ.formatClient = reader.GetString(16);
                }
                // Without this line the object would keep the default ordre of 1.
                occ.Ordre = reader.GetInt32(17);

                occurences.Add(occ);
            }
            connexion.Fermer();
            return occurences;
        }
        
        /// <summary>
        /// Returns the status description in the interface language for a typeentite id, or "" when
        /// no row matches.
        /// </summary>
        public static string ToStringStatut(int idStatut)
        {
            // The id is an int, so appending it to the text cannot change the shape of the
            // statement; the column is descriptionan in English and descriptionfr otherwise.
            if(Langue.IsAnglais())
                connexion.Commande.CommandText = "select descriptionan from typeentite where id = " + idStatut.ToString() + ";";
            else
                connexion.Commande.CommandText = "select descriptionfr from typeentite where id = " + idStatut.ToString() + ";";
            // Ouvrir is called explicitly here before the reader runs, as in the other methods
            // that build text from ids.
            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            string retour = string.Empty;
            // Only the first row is read; a missing id gives "".
            if (reader.Read())
                retour = reader.GetString(0);
            connexion.Fermer();
            return retour;
        }

        /// <summary>
        /// Same lookup as StatutToString but returns the short code column for this object's own
        /// idStatut.
        /// </summary>
        public string ToShortStringStatut()
        {
            connexion.Commande.CommandText = "select code from typeentite where id = " + idStatut.ToString() + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            string retour = string.Empty;
            if (reader.Read())
                retour = reader.GetString(0);
            connexion.Fermer();
            return retour;
        }

        /// <summary>
        /// Reads the HTML color stored for a status and converts it with ColorTranslator.FromHtml,
        /// which accepts forms such as "#FF0000" or a color name.
        /// </summary>
        public static Color ToCouleurStatut(int idStatut)
        {
            connexion.Commande.CommandText = "select couleur from typeentite where id = " + idStatut.ToString() + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            // White is the answer when no row matches the id.
            Color retour = Color.White;
            if (reader.Read())
                retour = ColorTranslator.FromHtml(reader.GetString(0));
            connexion.Fermer();
            return retour;
        }

        /// <summary>
        /// Same as the other ToCouleurStatut but runs on the caller's command, whose connection is
        /// expected to be open; the reader is disposed so the command can be reused right away.
        /// </summary>
        public static Color ToCouleurStatut(MySqlCommand commande, int idStatut)
        {
            commande.CommandText = "select couleur from typeentite where id = " + idStatut.ToString() + ";";
            MySqlDataReader reader = commande.ExecuteReader();
            Color retour = Color.White;
            if (reader.Read())
                retour = ColorTranslator.FromHtml(reader.GetString(0));
            reader.Dispose();
            // Clears any parameters the caller left on the command, since this query uses none.
            commande.Parameters.Clear();
            return retour;
        }

        /// <summary>
        /// Maps stored numbers to time slots: 1 before noon, 2 afternoon, 3 full day, 4 during the
        /// day; example: 3 gives JourneeComplete.
        /// </summary>
        public static InstallationTemps ToInstallationTemps(int i)
        {
            switch (i)
            {
                case 1:
                    return InstallationTemps.AvantMidi;

                case 2:
                    return InstallationTemps.ApresMidi;

                case 3:
                    return InstallationTemps.JourneeComplete;

                case 4:
                    return InstallationTemps.DansLaJournee;

                // Any other number, including 0 and negative values, becomes Aucun.
                default:
                    return InstallationTemps.Aucun;
            }
        }
      
        /// <summary>
        /// Exposes the assignation comment without the fallback logic of Commentaire; it is null
        /// unless the printing reader filled it.
        /// </summary>
        public string GetCommentaireAssignation()
        {
            return commentaireAssignation;
        }

        /// <summary>
        /// Counts the occurrences of one assignation on one calendar day; date() on both sides
        /// ignores the time part.
        /// </summary>
        public static int GetNombreOccurences(DateTime cetteDate, int cetteAssignation)
        {
            //whereclause
            connexion.Commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = cetteDate;
            connexion.Commande.Parameters.Add("@idAssignation", MySqlDbType.Int32).Value = cetteAssignation;

            //fields
            connexion.Commande.CommandText = "select count(id) from installationoccurence where idAssignation = @idAssignation and date(date) = date(@date);";
            // Parameters are bound before the text is set; both are named, so this works as in the
            // methods that set the text first.
            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            int nb = 0;
            if (reader.Read())
            {
                nb = reader.GetInt32(0);
            }
            connexion.Fermer();
            return nb;
        }
        /// <summary>
        /// Loads one row by key through the shared connexion; returns null when no row has that
        /// key.
        /// </summary>
        public static InstallationOccurence GetOccurenceParId(int ceId)
        {
            InstallationOccurence cetteOccurence = null;
            connexion.Commande.CommandText = "SELECT * FROM installationoccurence WHERE Id = @Id";
            connexion.Commande.Parameters.Add("@Id", MySqlDbType.Int32);
            connexion.Commande.Parameters["@Id"].Value = ceId;
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            if (reader.Read())
            {
                // The second constructor takes ordre from column 16 and strtemps_reserve from
                // column 15.
                cetteOccurence = new InstallationOccurence(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), (InstallationTemps)reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetDateTime(7), reader.GetDateTime(8), reader.GetDateTime(9), reader.GetDateTime(10), reader.GetDateTime(11), reader.GetDateTime(12), reader.GetString(15),  reader.GetInt32(16));
                // The provider and the cancelling user are not constructor arguments, so they are
                // copied from columns 13 and 14 here.
                cetteOccurence.idFournService = reader.GetInt32(13);
                cetteOccurence.idUsagerAnnulation = reader.GetInt32(14);
            }
            connexion.Fermer();
            return cetteOccurence;
        }

        /// <summary>
        /// Same lookup as GetOccurenceParId(int) on the caller's command; the using block closes
        /// the reader before the parameters are cleared.
        /// </summary>
        public static InstallationOccurence GetOccurenceParId(MySqlCommand commande ,int ceId)
        {
            // The @Id parameter is added and valued in one call; Clear at the end removes it for
            // the next use of the command.
            commande.Parameters.Add("@Id", MySqlDbType.Int32).Value = ceId;
            commande.CommandText = "SELECT * FROM installationoccurence WHERE Id = @Id";
            InstallationOccurence cetteOccurence = null;
            using (MySqlDataReader reader = commande.ExecuteReader())
            {
                if (reader.Read())
                {
                    cetteOccurence = new InstallationOccurence(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), (InstallationTemps)reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetDateTime(7), reader.GetDateTime(8), reader.GetDateTime(9), reader.GetDateTime(10), reader.GetDateTime(11), reader.GetDateTime(12), reader.GetString(15), reader.GetInt32(16));
                    cetteOccurence.idFournService = reader.GetInt32(13);
                    cetteOccurence.idUsagerAnnulation = reader.GetInt32(14);
                }
            }
            commande.Parameters.Clear();
            return cetteOccurence;
        }

        /// <summary>
        /// Returns every occurrence of an assignation, oldest first, as full-row objects with the
        /// provider and cancelling user filled.
        /// </summary>
        public static List<InstallationOccurence> GetLstOccurencesParAssignation(int idAssignation)
        {
            // The int id is written into the text and no parameters are used.
            connexion.Commande.CommandText = "select * from installationoccurence where idassignation = " + idAssignation.ToString() + " order by date;";
            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            List<InstallationOccurence> lstRetour = new List<InstallationOccurence>();
            while (reader.Read())
            {
                InstallationOccurence occ = new InstallationOccurence(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), (InstallationTemps)reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetDateTime(7), reader.GetDateTime(8), reader.GetDateTime(9), reader.GetDateTime(10), reader.GetDateTime(11), reader.GetDateTime(12), reader.GetString(15), reader.GetInt32(16));
                occ.idFournService = reader.GetInt32(13);
                occ.idUsagerAnnulation = reader.GetInt32(14);
                lstRetour.Add(occ);
            }
            connexion.Fermer();
            return lstRetour;
        }

        /// <summary>
        /// Returns the occurrences of an assignation on one day, comparing the column directly with
        /// the day value instead of going through date().
        /// </summary>
        public static List<InstallationOccurence> GetLstOccurencesParAssignationEtDate(int idAssignation , DateTime date)
        {
            // Only the date part of the argument is bound.
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
            connexion.Commande.CommandText = "select * from installationoccurence where idassignation = " + idAssignation.ToString() + " and date = @date;";
            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            List<InstallationOccurence> lstRetour = new List<InstallationOccurence>();
            while (reader.Read())
            {
                InstallationOccurence occ = new InstallationOccurence(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), (InstallationTemps)reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetDateTime(7), reader.GetDateTime(8), reader.GetDateTime(9), reader.GetDateTime(10), reader.GetDateTime(11), reader.GetDateTime(12),reader.GetString(15), reader.GetInt32(16));
                occ.idFournService = reader.GetInt32(13);
                occ.idUsagerAnnulation = reader.GetInt32(14);
                lstRetour.Add(occ);
            }
            connexion.Fermer();
            return lstRetour;
        }

        /// <summary>
        /// Builds pairs [occurrence, assignation] for printing a schedule over an inclusive date
        /// range, for one assignation type, without cancelled or postponed occurrences.
        /// </summary>
        public static List<object[]> GetLstOccurencesParDateEtType(DateTime debut, DateTime fin, InstallationAssignation.Type type, int idFs, string noClient, int idVendeur, frmImpressionHoraire.TrierPar trier)
        {
            // Both range ends are bound as days and compared with <= and >=, so both days are
            // kept; example: debut and fin on the same day return that day only.
            connexion.Commande.Parameters.Add("@debut", MySqlDbType.Date).Value = debut.Date;
            connexion.Commande.Parameters.Add("@fin", MySqlDbType.Date).Value = fin.Date;
            connexion.Commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
            connexion.Commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFs;
            connexion.Commande.Parameters.Add("@noClient", MySqlDbType.Int32).Value = noClient;
            connexion.Commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
            // typeentite numero 5 and 6 are the numbers this class uses for cancelled and
            // postponed statuses, so those occurrences are left out.
            connexion.Commande.CommandText = "select occ.*, ins.* from installationoccurence as occ join installationassignation as ins on ins.id = occ.idassignation and ins.type = @type join typeentite as ty on ty.id = occ.statut and ty.numero <> 5 and ty.numero <> 6 where date(occ.date) >= date(@debut) and date(occ.date) <= date(@fin) ";
            // Zero or negative provider and seller ids and a blank client number add no clause.
            if (idFs > 0) connexion.Commande.CommandText += "and occ.idfournservice = @idFs ";
            if (!string.IsNullOrWhiteSpace(noClient)) connexion.Commande.CommandText += "and ins.noclient = @noclient ";
            if (idVendeur > 0) connexion.Commande.CommandText += "and ins.idusagervendeur = @idVendeur ";
            // Each sort uses a single key; occurrences that share it come back in no set order.
            switch (trier)
            {
                case frmImpressionHoraire.TrierPar.client:
                    connexion.Commande.CommandText += "order by ins.noclient;";
                    break;
                case frmImpressionHoraire.TrierPar.date:
                    connexion.Commande.CommandText += "order by occ.date;";
                    break;
                case frmImpressionHoraire.TrierPar.fournService:
                    connexion.Commande.CommandText += "order by occ.idfournservice;";
                    break;
                case frmImpressionHoraire.TrierPar.reference:
                    connexion.Commande.CommandText += "order by ins.noreference;";
                    break;
                case frmImpressionHoraire.TrierPar.vendeur:
                    connexion.Commande.CommandText += "order by ins.idusagervendeur;";
                    break;
            }

            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            List<object[]> lstRetour = new List<object[]>();
            while (reader.Read())
            {
                // Columns 0 to 16 are the occurrence row; the assignation columns start at 17
                // because of occ.*, ins.*.
                InstallationOccurence occ = new InstallationOccurence(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), (InstallationTemps)reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetDateTime(7), reader.GetDateTime(8), reader.GetDateTime(9), reader.GetDateTime(10), reader.GetDateTime(11), reader.GetDateTime(12), reader.GetString(15), reader.GetInt32(16));
                occ.idFournService = reader.GetInt32(13);
                occ.idUsagerAnnulation = reader.GetInt32(14);
                // The constructor already set this from column 15; the second assignment writes
                // the same value.
                occ.strTempsReserve = reader.GetString(15);

                // The assignation is rebuilt from columns 17 to 24; column 20 is read as an int
                // and passed as text, and columns 23 and 24 are cast to the type and disposition
                // enums.
                InstallationAssignation ass = new InstallationAssignation(
                    reader.GetInt32(17),
                    reader.GetInt32(18),
                    reader.GetInt32(19),
                    System.Convert.ToString(reader.GetInt32(20)),
                    reader.GetInt32(21),
                    reader.GetString(22),
                    (InstallationAssignation.Type)reader.GetInt16(23),
                    (InstallationAssignation.DispositionMateriel)reader.GetInt16(24));
                // Each entry pairs the two objects in this order, so callers index 0 for the
                // occurrence and 1 for the assignation.
                lstRetour.Add(new object[] { occ, ass });
            }
            connexion.Fermer();
            // Clears the parameters this method added to the shared command so the next call
            // starts empty.
            connexion.ViderParametres();
            return lstRetour;
        }

        /// <summary>
        /// Lists the occurrences of a reference, filtered by the display type, through the shared
        /// connexion.
        /// </summary>
        public static List<InstallationOccurence> GetLstOccurencesParReference(int reference, frmLstOccurences.TypeAffiche type, bool afficherAnnuleReporte)
        {
            connexion.Commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
            connexion.Commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Today;
            // Status ids are looked up by number (1, 2, 3, 5, 6) in LstStatutInstallation; if any
            // number is missing, Find returns null and reading .Id throws.
            connexion.Commande.Parameters.Add("@att", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 1).Id;
            connexion.Commande.Parameters.Add("@blemis", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 2).Id;
            connexion.Commande.Parameters.Add("@prep", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 3).Id;
            connexion.Commande.Parameters.Add("@annule", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
            connexion.Commande.Parameters.Add("@reporte", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id;

            // The restricted types keep only statuses 1 to 3 dated today or later; ins.type 1, 0
            // and 3 select delivery, installation and pickup assignations, and
            // livraisonEtInstallation takes 0 and 1.
            if (type == frmLstOccurences.TypeAffiche.seulementLivraison)
                connexion.Commande.CommandText = "select occ.*, ins.type from (select id, type from installationassignation where noreference = @ref and type = 1) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut in (@att, @blemis, @prep) and occ.date >= @date order by occ.date;";
            else if (type == frmLstOccurences.TypeAffiche.seulementInstallation)
                connexion.Commande.CommandText = "select occ.*, ins.type from (select id, type from installationassignation where noreference = @ref and type = 0) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut in (@att, @blemis, @prep) and occ.date >= @date order by occ.date;";
            else if (type == frmLstOccurences.TypeAffiche.tous)
                connexion.Commande.CommandText = "select occ.*, ins.type from (select id, type from installationassignation where noreference = @ref) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut not in (@annule, @reporte) order by occ.date;";
            else if (type == frmLstOccurences.TypeAffiche.seulementCueillette)
                connexion.Commande.CommandText = "select occ.*, ins.type from (select id, type from installationassignation where noreference = @ref and type = 3) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut in (@att, @blemis, @prep) and occ.date >= @date order by occ.date;";
            else if (type == frmLstOccurences.TypeAffiche.livraisonEtInstallation)
                connexion.Commande.CommandText = "select occ.*, ins.type from (select id, type from installationassignation where noreference = @ref and type in (0, 1)) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut in (@att, @blemis, @prep) and occ.date >= @date order by occ.date;";
            else
            {
                // The fallback lists every assignation type and date; cancelled and postponed rows
                // are removed only when afficherAnnuleReporte is false, while tous always removes
                // them and ignores that flag.
                connexion.Commande.CommandText = "select occ.*, ins.type from (select id, type from installationassignation where noreference = @ref) as ins join installationoccurence as occ on occ.idassignation = ins.id ";
                if (!afficherAnnuleReporte) connexion.Commande.CommandText += "and occ.statut not in (@annule, @reporte) ";
                connexion.Commande.CommandText += "order by occ.date;"; 
            }

            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            List<InstallationOccurence> lstRetour = new List<InstallationOccurence>();
            while (reader.Read())
            {
                InstallationOccurence occ = new InstallationOccurence(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), (InstallationTemps)reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetDateTime(7), reader.GetDateTime(8), reader.GetDateTime(9), reader.GetDateTime(10), reader.GetDateTime(11), reader.GetDateTime(12), reader.GetString(15), reader.GetInt32(16));
                occ.idFournService = reader.GetInt32(13);
                occ.idUsagerAnnulation = reader.GetInt32(14);
                // ins.type follows the 17 occurrence columns, so it sits at position 17.
                occ.TypeAssignation = (InstallationAssignation.Type)reader.GetInt16(17);
                lstRetour.Add(occ);
            }
            connexion.Fermer();
            return lstRetour;
        }

        /// <summary>
        /// Builds one ordered list that mixes occurrence lines (TypeLigne 0) and delivery lines
        /// (TypeLigne 1) for a reference, on the caller's command and with a status list passed in.
        /// </summary>
        public static List<InstallationOccurence> GetLstOccurencesParReference(MySqlCommand commande, int reference, frmLstOccurences.TypeAffiche type, bool afficherAnnuleReporte, List<TypeEntite> lstStatuts, bool exclureTransactionAssocie)
        {
            commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
            commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Today;
            // The status list must contain numbers 1, 2, 3, 5 and 6, otherwise Find returns null
            // and the .Id read throws.
            commande.Parameters.Add("@att", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 1).Id;
            commande.Parameters.Add("@blemis", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 2).Id;
            commande.Parameters.Add("@prep", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 3).Id;
            commande.Parameters.Add("@annule", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 5).Id;
            commande.Parameters.Add("@reporte", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 6).Id;

            // Each branch is a union of three selects: the occurrence itself with its schedule
            // place and provider names, deliveries linked through idoccurence, and deliveries
            // linked through idoccurence_livraison; columns 19 to 24 are padded with literals so
            // the three parts line up.
            if (type == frmLstOccurences.TypeAffiche.seulementLivraison)
                commande.CommandText = "select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, h.lieu, (select group_concat(ifnull(f.nom_affichage, f.nom) separator ';') from installationoccurence_fs as occ_fs join fournisseur_s as f on f.idfournisseur = occ_fs.idfournisseur where occ_fs.idoccurence = occ.Id), '', 0, '', 0 TypeLigne from (select id, type from installationassignation where noreference = @ref and type = 1) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut in (@att, @blemis, @prep) and occ.date >= @date left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id left join horaire_detail as hd on hdo.idhoraire_detail = hd.idhoraire_detail left join horaire as h on h.idhoraire = hd.idhoraire " +
                "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, '', '', l.numero, ifnull(rd.temps_reserve,0), l.commentaire, 1 TypeLigne from (select id, type from installationassignation where noreference = @ref and type = 1) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut in (@att, @blemis, @prep) and occ.date >= @date join livraisons as l on l.idoccurence = occ.id left join routage_detail as rd on rd.idlivraison = l.idlivraisons " +
                "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, '', '', l.numero, ifnull(rd.temps_reserve,0), l.commentaire, 1 TypeLigne from (select id, type from installationassignation where noreference = @ref and type = 1) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut in (@att, @blemis, @prep) and occ.date >= @date join livraisons as l on l.idoccurence_livraison = occ.id left join routage_detail as rd on rd.idlivraison = l.idlivraisons order by DateOcc, IdOcc, TypeLigne;";
            else if (type == frmLstOccurences.TypeAffiche.seulementInstallation)
                commande.CommandText = "select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, h.lieu, (select group_concat(ifnull(f.nom_affichage, f.nom) separator ';') from installationoccurence_fs as occ_fs join fournisseur_s as f on f.idfournisseur = occ_fs.idfournisseur where occ_fs.idoccurence = occ.Id), '', 0, '', 0 TypeLigne from (select id, type from installationassignation where noreference = @ref and type = 0) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut in (@att, @blemis, @prep) and occ.date >= @date left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id left join horaire_detail as hd on hdo.idhoraire_detail = hd.idhoraire_detail left join horaire as h on h.idhoraire = hd.idhoraire " +
                "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, '', '', l.numero, ifnull(rd.temps_reserve,0), l.commentaire, 1 TypeLigne from (select id, type from installationassignation where noreference = @ref and type = 0) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut in (@att, @blemis, @prep) and occ.date >= @date join livraisons as l on l.idoccurence = occ.id left join routage_detail as rd on rd.idlivraison = l.idlivraisons " +
                "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, '', '', l.numero, ifnull(rd.temps_reserve,0), l.commentaire, 1 TypeLigne from (select id, type from installationassignation where noreference = @ref and type = 0) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut in (@att, @blemis, @prep) and occ.date >= @date join livraisons as l on l.idoccurence_livraison = occ.id left join routage_detail as rd on rd.idlivraison = l.idlivraisons order by DateOcc, IdOcc, TypeLigne;";
            else if (type == frmLstOccurences.TypeAffiche.tous)
                commande.CommandText = "select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, h.lieu, (select group_concat(ifnull(f.nom_affichage, f.nom) separator ';') from installationoccurence_fs as occ_fs join fournisseur_s as f on f.idfournisseur = occ_fs.idfournisseur where occ_fs.idoccurence = occ.Id), '', 0, '', 0 TypeLigne from (select id, type from installationassignation where noreference = @ref) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut not in (@annule, @reporte) left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id left join horaire_detail as hd on hdo.idhoraire_detail = hd.idhoraire_detail left join horaire as h on h.idhoraire = hd.idhoraire " +
                "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, '', '', l.numero, ifnull(rd.temps_reserve,0), l.commentaire, 1 TypeLigne from (select id, type from installationassignation where noreference = @ref) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut not in (@annule, @reporte) join livraisons as l on l.idoccurence = occ.id left join routage_detail as rd on rd.idlivraison = l.idlivraisons " +
                "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, '', '', l.numero, ifnull(rd.temps_reserve,0), l.commentaire, 1 TypeLigne from (select id, type from installationassignation where noreference = @ref) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut not in (@annule, @reporte) join livraisons as l on l.idoccurence_livraison = occ.id left join routage_detail as rd on rd.idlivraison = l.idlivraisons order by DateOcc, IdOcc, TypeLigne;";
            else if (type == frmLstOccurences.TypeAffiche.seulementCueillette)
                commande.CommandText = "select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, h.lieu, (select group_concat(ifnull(f.nom_affichage, f.nom) separator ';') from installationoccurence_fs as occ_fs join fournisseur_s as f on f.idfournisseur = occ_fs.idfournisseur where occ_fs.idoccurence = occ.Id), '', 0, '', 0 TypeLigne from (select id, type from installationassignation where noreference = @ref and type = 3) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut in (@att, @blemis, @prep) and occ.date >= @date left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id left join horaire_detail as hd on hdo.idhoraire_detail = hd.idhoraire_detail left join horaire as h on h.idhoraire = hd.idhoraire " +
                "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, '', '', l.numero, ifnull(rd.temps_reserve,0), l.commentaire, 1 TypeLigne from (select id, type from installationassignation where noreference = @ref and type = 3) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut in (@att, @blemis, @prep) and occ.date >= @date join livraisons as l on l.idoccurence = occ.id left join routage_detail as rd on rd.idlivraison = l.idlivraisons " +
                "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, '', '', l.numero, ifnull(rd.temps_reserve,0), l.commentaire, 1 TypeLigne from (select id, type from installationassignation where noreference = @ref and type = 3) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut in (@att, @blemis, @prep) and occ.date >= @date join livraisons as l on l.idoccurence_livraison = occ.id left join routage_detail as rd on rd.idlivraison = l.idlivraisons order by DateOcc, IdOcc, TypeLigne;";
            else if (type == frmLstOccurences.TypeAffiche.livraisonEtInstallation)
                commande.CommandText = "select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, h.lieu, (select group_concat(ifnull(f.nom_affichage, f.nom) separator ';') from installationoccurence_fs as occ_fs join fournisseur_s as f on f.idfournisseur = occ_fs.idfournisseur where occ_fs.idoccurence = occ.Id), '', 0, '', 0 TypeLigne from (select id, type from installationassignation where noreference = @ref and type in (0, 1)) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut in (@att, @blemis, @prep) and occ.date >= @date left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id left join horaire_detail as hd on hdo.idhoraire_detail = hd.idhoraire_detail left join horaire as h on h.idhoraire = hd.idhoraire " +
                "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, '', '', l.numero, ifnull(rd.temps_reserve,0), l.commentaire, 1 TypeLigne from (select id, type from installationassignation where noreference = @ref and type in (0, 1)) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut in (@att, @blemis, @prep) and occ.date >= @date join livraisons as l on l.idoccurence = occ.id left join routage_detail as rd on rd.idlivraison = l.idlivraisons " +
                "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, '', '', l.numero, ifnull(rd.temps_reserve,0), l.commentaire, 1 TypeLigne from (select id, type from installationassignation where noreference = @ref and type in (0, 1)) as ins join installationoccurence as occ on occ.idassignation = ins.id and occ.statut in (@att, @blemis, @prep) and occ.date >= @date join livraisons as l on l.idoccurence_livraison = occ.id left join routage_detail as rd on rd.idlivraison = l.idlivraisons order by DateOcc, IdOcc, TypeLigne;";
            else if (exclureTransactionAssocie)
            {
                // Same three parts as the fallback below, but without the two extra parts that
                // reach occurrences through linked transactions.
                commande.CommandText = "select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, h.lieu, (select group_concat(ifnull(f.nom_affichage, f.nom) separator ';') from installationoccurence_fs as occ_fs join fournisseur_s as f on f.idfournisseur = occ_fs.idfournisseur where occ_fs.idoccurence = occ.Id), '', 0, '', 0 TypeLigne from (select id, type from installationassignation where noreference = @ref) as ins join installationoccurence as occ on occ.idassignation = ins.id ";
                // The status filter is appended to the ON clause of the occurrence join, so it has
                // to come before the left joins that follow.
                if (!afficherAnnuleReporte) commande.CommandText += "and occ.statut not in (@annule, @reporte) ";
                commande.CommandText += " left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id left join horaire_detail as hd on hdo.idhoraire_detail = hd.idhoraire_detail left join horaire as h on h.idhoraire = hd.idhoraire ";

                // Delivery lines take the delivery number, the routing reserved time (0 when there
                // is no routing row) and the delivery comment in columns 21 to 23.
                commande.CommandText += "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, '', '', l.numero, ifnull(rd.temps_reserve,0), l.commentaire, 1 TypeLigne from (select id, type from installationassignation where noreference = @ref) as ins join installationoccurence as occ on occ.idassignation = ins.id ";
                if (!afficherAnnuleReporte) commande.CommandText += "and occ.statut not in (@annule, @reporte) ";
                commande.CommandText += "join livraisons as l on l.idoccurence = occ.id left join routage_detail as rd on rd.idlivraison = l.idlivraisons ";

                commande.CommandText += "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, '', '', l.numero, ifnull(rd.temps_reserve,0), l.commentaire, 1 TypeLigne from (select id, type from installationassignation where noreference = @ref) as ins join installationoccurence as occ on occ.idassignation = ins.id ";
                if (!afficherAnnuleReporte) commande.CommandText += "and occ.statut not in (@annule, @reporte) ";
                commande.CommandText += "join livraisons as l on l.idoccurence_livraison = occ.id left join routage_detail as rd on rd.idlivraison = l.idlivraisons ";

                // Sorting by date, then occurrence id, then TypeLigne puts each occurrence line
                // right before its own delivery lines.
                commande.CommandText += "order by DateOcc, IdOcc, TypeLigne;";
            }

            else
            {
                // Assigns the first part like the other branches, then appends the rest.
                commande.CommandText = "select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, h.lieu, (select group_concat(ifnull(f.nom_affichage, f.nom) separator ';') from installationoccurence_fs as occ_fs join fournisseur_s as f on f.idfournisseur = occ_fs.idfournisseur where occ_fs.idoccurence = occ.Id), '', 0, '', 0 TypeLigne from (select id, type from installationassignation where noreference = @ref) as ins join installationoccurence as occ on occ.idassignation = ins.id ";
                // Same placement rule as above: the clause goes into the ON condition of the
                // occurrence join.
                if (!afficherAnnuleReporte) commande.CommandText += "and occ.statut not in (@annule, @reporte) ";
                commande.CommandText += " left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id left join horaire_detail as hd on hdo.idhoraire_detail = hd.idhoraire_detail left join horaire as h on h.idhoraire = hd.idhoraire ";

                commande.CommandText += "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, '', '', l.numero, ifnull(rd.temps_reserve,0), l.commentaire, 1 TypeLigne from (select id, type from installationassignation where noreference = @ref) as ins join installationoccurence as occ on occ.idassignation = ins.id ";
                if (!afficherAnnuleReporte) commande.CommandText += "and occ.statut not in (@annule, @reporte) ";
                commande.CommandText += "join livraisons as l on l.idoccurence = occ.id left join routage_detail as rd on rd.idlivraison = l.idlivraisons ";

                commande.CommandText += "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 0, '', '', l.numero, ifnull(rd.temps_reserve,0), l.commentaire, 1 TypeLigne from (select id, type from installationassignation where noreference = @ref) as ins join installationoccurence as occ on occ.idassignation = ins.id ";
                if (!afficherAnnuleReporte) commande.CommandText += "and occ.statut not in (@annule, @reporte) ";
                commande.CommandText += "join livraisons as l on l.idoccurence_livraison = occ.id left join routage_detail as rd on rd.idlivraison = l.idlivraisons ";

                // Column 18 is 1 in this part: it follows transactions_extra from the transaction
                // whose reference is @ref to each extra transaction, then to the assignations
                // carrying that extra transaction's reference.
                commande.CommandText += "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 1, h.lieu, (select group_concat(ifnull(f.nom_affichage, f.nom) separator ';') from installationoccurence_fs as occ_fs join fournisseur_s as f on f.idfournisseur = occ_fs.idfournisseur where occ_fs.idoccurence = occ.Id), '', 0, '', 0 TypeLigne from transactions as t join transactions_extra as ex on ex.idtransaction_initial = t.idtransactions join transactions as t_ex on t_ex.idtransactions = ex.idtransaction_extra join installationassignation as ins on ins.noreference = t_ex.reference join installationoccurence as occ on occ.idassignation = ins.id ";
                if (!afficherAnnuleReporte) commande.CommandText += "and occ.statut not in (@annule, @reporte) ";
                // The WHERE on t.reference comes after the joins so the transaction chain starts
                // only from this reference.
                commande.CommandText += " left join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id left join horaire_detail as hd on hdo.idhoraire_detail = hd.idhoraire_detail left join horaire as h on h.idhoraire = hd.idhoraire where t.reference = @ref ";

                commande.CommandText += "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 1, '', '', l.numero, ifnull(rd.temps_reserve,0), l.commentaire, 1 TypeLigne from transactions as t join transactions_extra as ex on ex.idtransaction_initial = t.idtransactions join transactions as t_ex on t_ex.idtransactions = ex.idtransaction_extra join installationassignation as ins on ins.noreference = t_ex.reference join installationoccurence as occ on occ.idassignation = ins.id ";
                if (!afficherAnnuleReporte) commande.CommandText += "and occ.statut not in (@annule, @reporte) ";
                commande.CommandText += "join livraisons as l on l.idoccurence = occ.id left join routage_detail as rd on rd.idlivraison = l.idlivraisons where t.reference = @ref ";

                commande.CommandText += "union all select occ.id IdOcc, occ.idassignation, occ.date DateOcc, occ.tempsreserve, occ.statut, occ.modelivraison, occ.commentaire, occ.datelivre, occ.dateprepare, occ.datesorti, occ.dateannule, occ.datereporte, occ.datechangement, occ.idfournservice, occ.idusagerannulation, occ.strtemps_reserve, occ.ordre, ins.type, 1, '', '', l.numero, ifnull(rd.temps_reserve,0), l.commentaire, 1 TypeLigne from transactions as t join transactions_extra as ex on ex.idtransaction_initial = t.idtransactions join transactions as t_ex on t_ex.idtransactions = ex.idtransaction_extra join installationassignation as ins on ins.noreference = t_ex.reference join installationoccurence as occ on occ.idassignation = ins.id ";
                if (!afficherAnnuleReporte) commande.CommandText += "and occ.statut not in (@annule, @reporte) ";
                commande.CommandText += "join livraisons as l on l.idoccurence_livraison = occ.id left join routage_detail as rd on rd.idlivraison = l.idlivraisons where t.reference = @ref ";

                // One ORDER BY at the end applies to the whole union.
                commande.CommandText += "order by DateOcc, IdOcc, TypeLigne;";
            }


            MySqlDataReader reader = commande.ExecuteReader();

            // The counter advances only on occurrence lines; example: rows occurrence A, delivery
            // of A, occurrence B give A Compteur 1, B Compteur 2, and the delivery 0.
            int compteur = 1;
            List<InstallationOccurence> lstRetour = new List<InstallationOccurence>();
            while (reader.Read())
            {
                InstallationOccurence occ = new InstallationOccurence(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), (InstallationTemps)reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetDateTime(7), reader.GetDateTime(8), reader.GetDateTime(9), reader.GetDateTime(10), reader.GetDateTime(11), reader.GetDateTime(12), reader.GetString(15), reader.GetInt32(16));
                occ.idFournService = reader.GetInt32(13);
                occ.idUsagerAnnulation = reader.GetInt32(14);
                occ.TypeAssignation = (InstallationAssignation.Type)reader.GetInt16(17);
                // Column 18 is 0 or 1, so Convert.ToBoolean gives false for own rows and true for
                // rows from linked transactions.
                occ.TransactionAssocier = Convert.ToBoolean(reader.GetInt16(18));
                    // The schedule place comes from left joins and may be null when no schedule is
                    // attached.
                    if(!reader.IsDBNull(19))
                        occ.ExpedieA = reader.GetString(19);
                    // group_concat yields null when the occurrence has no provider link.
                    if (!reader.IsDBNull(20))
                        occ.Fournisseur = reader.GetString(20);
                occ.NumLivraison = reader.GetString(21);
                // The TypeLigne literal is read as a 16-bit value and cast to the enum; 0 and 1
                // match occurence and livraison.
                occ.TypeDeLigne = (InstallationOccurence.TypeLigne)reader.GetInt16(24);
                if (occ.TypeDeLigne == InstallationOccurence.TypeLigne.livraison)
                {
                    // On delivery lines the time slot and comment are replaced by the delivery's
                    // own values, so the object describes the delivery, not the occurrence.
                    occ.tempsReserve = (InstallationTemps)reader.GetInt16(22);
                    occ.commentaire = reader.GetString(23);
                }
                else
                {
                    // Occurrence lines get a running number so that delivery lines can be shown
                    // under a numbered occurrence.
                    occ.Compteur = compteur;
                    compteur++;
                }
                lstRetour.Add(occ);
            }

            reader.Dispose();
            commande.Parameters.Clear();
            return lstRetour;
        }

        /// <summary>
        /// Returns the occurrences of a reference that no delivery points to through idoccurence,
        /// using a left join and keeping rows where the delivery side is null.
        /// </summary>
        public static List<InstallationOccurence> GetLstOccurencesParReferenceNonAssigne(int reference)
        {
            // Only the idoccurence link is tested; an occurrence reached only through
            // idoccurence_livraison still counts as not assigned.
            connexion.Commande.CommandText = "select occ.* from installationassignation as ins join installationoccurence as occ on occ.idassignation = ins.id "
                + " left join livraisons as l on l.idoccurence = occ.id where ins.noreference = " + reference.ToString() + " and l.idlivraisons is null order by occ.date;";

            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            List<InstallationOccurence> lstRetour = new List<InstallationOccurence>();
            while (reader.Read())
            {
                InstallationOccurence occ = new InstallationOccurence(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), (InstallationTemps)reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetDateTime(7), reader.GetDateTime(8), reader.GetDateTime(9), reader.GetDateTime(10), reader.GetDateTime(11), reader.GetDateTime(12), reader.GetString(15),reader.GetInt32(16));
                occ.idFournService = reader.GetInt32(13);
                occ.idUsagerAnnulation = reader.GetInt32(14);
                lstRetour.Add(occ);
            }
            connexion.Fermer();
            return lstRetour;
        }

        /// <summary>
        /// Reports whether the reference has at least one occurrence that is neither cancelled nor
        /// postponed (typeentite type 7, numbers 5 and 6).
        /// </summary>
        public static bool HoraireExisteParTransaction(int reference)
        {
            connexion.Commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
            // LIMIT 1 stops the query at the first match, since only existence matters.
            connexion.Commande.CommandText = "select occ.id from installationassignation as ass join installationoccurence as occ on occ.idassignation = ass.id and occ.statut <> (select id from typeentite where type = 7 and numero = 5) and occ.statut <> (select id from typeentite where type = 7 and numero = 6) where ass.noreference = @ref limit 1;";
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            bool vrai = reader.HasRows;
            connexion.Fermer();
            connexion.ViderParametres();
            return vrai;
        }

        /// <summary>
        /// Lists the descriptions of every type 7 typeentite row in the interface language, in the
        /// order MySQL returns them, as no ORDER BY is given.
        /// </summary>
        public static List<string> GetLstInstallationStatutToString()
        {
            if (Langue.IsAnglais())
                connexion.Commande.CommandText = "select descriptionan from typeentite where type = 7";
            else
                connexion.Commande.CommandText = "select descriptionfr from typeentite where type= 7";
            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            List<string> lstRetour = new List<string>();
            while (reader.Read())
            {
                lstRetour.Add(reader.GetString(0));
            }
            connexion.Fermer();
            return lstRetour;
        }

        /// <summary>
        /// Fixed labels in this order: before noon, afternoon, during the day, full day, none; the
        /// positions do not follow the numbers used by ToInstallationTemps.
        /// </summary>
        public static List<string> GetLstTempsReserveToString()
        {
            if (Langue.IsAnglais())
                return new List<string>(new string[5] { "Before noon", "Afternoon", "During the day", "Full day", "None" });
            else
                return new List<string>(new string[5] { "Avant-midi", "Après-midi", "Durant la journée", "Journée complète", "Aucun" });
        }

        /// <summary>
        /// Covers only three slots; JourneeComplete, DansLaJournee and any other value return "".
        /// </summary>
        public static string GetTempsReserveToString(InstallationTemps temps)
        {
            switch (temps)
            {
                case InstallationTemps.AvantMidi:
                    return Langue.IsAnglais() ? "Before noon" : "Avant-midi";

                case InstallationTemps.ApresMidi:
                    return Langue.IsAnglais() ? "Afternoon" : "Après-midi";

                case InstallationTemps.Aucun:
                    return Langue.IsAnglais() ? "None" : "Aucun";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Full label set with the language given by the caller instead of Langue, which suits the
        /// mobile paths that carry the language as an argument.
        /// </summary>
        public static string TempsReserveToStringMobile(InstallationTemps temps, bool isAnglais)
        {
            switch (temps)
            {
                case InstallationTemps.ApresMidi:
                    if (isAnglais)
                        return "Afternoon";
                    return "Après-midi";

                case InstallationTemps.Aucun:
                    if (isAnglais)
                        return "None";
                    return "Aucun";

                case InstallationTemps.AvantMidi:
                    if (isAnglais)
                        return "Before noon";
                    return "Avant-midi";

                case InstallationTemps.JourneeComplete:
                    if (isAnglais)
                        return "Full day";
                    return "Journée complète";

                case InstallationTemps.DansLaJournee:
                    if (isAnglais)
                        return "During the day";
                    return "Durant la journée";

                default:
                    if (isAnglais)
                        return "None";
                    else
                        return "Aucun";
            }
        }

        /// <summary>
        /// Returns the provider of the first occurrence of an assignation on a given day, or 0 when
        /// there is none.
        /// </summary>
        public static int GetFournDuJourParAssignation(int idAssignation, DateTime dateDuJour)
        {
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = dateDuJour;
            connexion.Commande.CommandText = "select idfournservice from installationoccurence where idassignation = " + idAssignation.ToString() + " and date(date) = @date;";
            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            // 0 stands for no provider found.
            int idFourn = 0;
            if (reader.Read())
                idFourn = reader.GetInt32(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return idFourn;
        }

        /// <summary>
        /// Reads the occurrence's own stored comment, without the assignation fallback, or "" when
        /// the id is unknown.
        /// </summary>
        public static string GetCommentaireParOccurence(int idOcc)
        {
            connexion.Commande.CommandText = "select commentaire from installationoccurence where id = " + idOcc.ToString() + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            string comment = string.Empty;
            if (reader.Read())
                comment = reader.GetString(0);
            connexion.Fermer();
            return comment;
        }

        /// <summary>
        /// Returns the first occurrence of an assignation on a calendar day, or null; the
        /// assignation id is written into the join condition.
        /// </summary>
        public static InstallationOccurence GetOccurenceParAssignationEtDate(int idAss, DateTime date)
        {
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
            connexion.Commande.CommandText = "select occ.* from installationoccurence as occ join installationassignation as ins on ins.id = occ.idassignation and ins.id = " + idAss.ToString() + " where date(occ.date) = date(@date);";
            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            InstallationOccurence occ = null;
            // Only the first row is used even if several occurrences share the day.
            if (reader.Read())
            {
                occ = new InstallationOccurence(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), (InstallationTemps)reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetDateTime(7), reader.GetDateTime(8), reader.GetDateTime(9), reader.GetDateTime(10), reader.GetDateTime(11), reader.GetDateTime(12), reader.GetString(15), reader.GetInt32(16));
                occ.idFournService = reader.GetInt32(13);
                occ.idUsagerAnnulation = reader.GetInt32(14);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return occ;
        }

        /// <summary>
        /// Finds the newest occurrence, by highest id, of any assignation with this reference on
        /// the given day; returns 0 when there is none.
        /// </summary>
        public static int GetIdOccurenceParDateEtReference(DateTime date, int reference)
        {
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
            connexion.Commande.CommandText = "select occ.id from installationoccurence as occ join installationassignation as ins on ins.id = occ.idassignation and ins.noreference = " + reference.ToString() + " where date(occ.date) = date(@date) order by occ.id desc limit 1;";
            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            int idOcc = 0;
            if (reader.Read())
                idOcc = reader.GetInt32(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return idOcc;
        }

        /// <summary>
        /// Finds a pickup occurrence (assignation type 3) of the reference on that day with the
        /// same provider and status number 1, for a delivery to link to; returns 0 when none
        /// exists.
        /// </summary>
        public static int GetOccCueillettePourLivraisonNonLie(int reference, int idFs, DateTime date)
        {
            connexion.Commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
            connexion.Commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFs;
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
            // The status id is resolved in SQL from typeentite type 7, number 1, instead of from
            // the in-memory list.
            connexion.Commande.CommandText = "select occ.id from installationoccurence as occ join installationassignation as ins on ins.id = occ.idassignation and ins.noreference = @ref and ins.type = 3 where date(occ.date) = date(@date) and idfournservice = @idFs and statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 1) limit 1;";
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            int idOcc = 0;
            if (reader.Read())
                idOcc = reader.GetInt32(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return idOcc;
        }

        /// <summary>
        /// Returns the stored date of an occurrence or new DateTime(1, 1, 1) when the id is
        /// unknown, so callers can tell a miss by that value.
        /// </summary>
        public static DateTime GetDate(int idOcc)
        {
            connexion.Commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
            connexion.Commande.CommandText = "select date from installationoccurence where id = @idOcc;";
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            DateTime date = new DateTime(1, 1, 1);
            if (reader.Read())
                date = reader.GetDateTime(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return date;
        }

        /// <summary>
        /// Writes a comment for any occurrence id and stamps datechangement; the object's own
        /// fields are not involved.
        /// </summary>
        public static void UpdateCommentaire(int idOcc, string comment)
        {
            connexion.Commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
            // The change stamp is bound as a Date, so only the day is stored.
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
            connexion.Commande.Parameters.Add("@comment", MySqlDbType.String).Value = comment;
            connexion.Commande.CommandText = "update installationoccurence set commentaire = @comment, datechangement = @date where id = @idOcc;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Updates the row when the current id exists and inserts otherwise; an id with no matching
        /// row, such as on a new object, leads to an insert that replaces id with the new key.
        /// </summary>
        public int Enregistrer(int idAssignation)
        {
            int valeurRetourner;
            // Returns the key in both cases, since Modifier returns id and Ajouter returns the
            // generated key.
            if (IsExisteParId(id))
            {
                valeurRetourner = Modifier();
            }
            else
            {
                valeurRetourner = Ajouter(idAssignation);
            }
            return valeurRetourner;
        }

        /// <summary>
        /// Inserts the object as a new row for the given assignation and returns the key MySQL
        /// assigned.
        /// </summary>
        public int Ajouter(int idAssignation)
        {
            // VALUES is positional: null lets MySQL generate the key, and the following 16 values
            // must stay in the table's column order.
            connexion.Commande.CommandText = "INSERT INTO installationoccurence VALUES (null, @idAssignation, @date, @tempsReserve, @statut, @modeLivraison, @commentaire, @dateLivre, @datePrepare, @dateSorti, @dateAnnule, @dateReporte, @dateChangement, @idfourn, @idusagerann, @strTemps,@ordre);";
            connexion.Commande.Parameters.Add("@idAssignation", MySqlDbType.Int32).Value = idAssignation;
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
            connexion.Commande.Parameters.Add("@tempsReserve", MySqlDbType.Int32).Value = (int)tempsReserve;
            connexion.Commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
            connexion.Commande.Parameters.Add("@modeLivraison", MySqlDbType.Int32).Value = modeLivraison;
            connexion.Commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = commentaire;
            connexion.Commande.Parameters.Add("@dateLivre", MySqlDbType.Date).Value = dateLivre;
            connexion.Commande.Parameters.Add("@datePrepare", MySqlDbType.Date).Value = datePrepare;
            connexion.Commande.Parameters.Add("@dateSorti", MySqlDbType.Date).Value = dateSorti;
            connexion.Commande.Parameters.Add("@dateAnnule", MySqlDbType.Date).Value = dateAnnule;
            connexion.Commande.Parameters.Add("@dateReporte", MySqlDbType.Date).Value = dateReporte;
            // datechangement is always the moment of insertion, whatever the object's own
            // DateChangement holds.
            connexion.Commande.Parameters.Add("@dateChangement", MySqlDbType.Date).Value = DateTime.Now;
            connexion.Commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = idFournService;
            connexion.Commande.Parameters.Add("@idusagerann", MySqlDbType.Int32).Value = idUsagerAnnulation;
            // A null free-text slot is stored as an empty string, and the field itself is changed
            // to match.
            if (strTempsReserve == null)
                strTempsReserve = string.Empty;
            connexion.Commande.Parameters.Add("@strTemps", MySqlDbType.String).Value = strTempsReserve;
            connexion.Commande.Parameters.Add("@ordre", MySqlDbType.String).Value = Ordre;
            // The object's assignation is updated before the insert runs, so it matches the row
            // even if the caller built it without one.
            IdAssignation = idAssignation;
            connexion.ExecuteNonQuery();
            // id is taken from this command's own insert and stored on the object.
            id = Convert.ToInt32(connexion.Commande.LastInsertedId);
            return id;
        }

        /// <summary>
        /// Rewrites every column except strtemps_reserve for the row with this id and returns id;
        /// dates are bound as DateTime so their time part is kept.
        /// </summary>
        public int Modifier()
        {
            connexion.Commande.CommandText = "UPDATE installationoccurence SET IdAssignation=@idAssignation, Date=@date, TempsReserve=@tempsReserve, Statut=@statut, ModeLivraison=@modeLivraison, Commentaire=@commentaire, DateLivre=@dateLivre, DatePrepare=@datePrepare, DateSorti=@dateSorti, DateAnnule=@dateAnnule, DateReporte=@dateReporte, DateChangement=@dateChangement, idfournservice = @idfourn, idusagerannulation = @idusagerann,ordre = @ordre WHERE Id=@id;";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            connexion.Commande.Parameters.Add("@idAssignation", MySqlDbType.Int32).Value = IdAssignation;
            // Unlike Ajouter, the dates here are sent with their time of day.
            connexion.Commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
            connexion.Commande.Parameters.Add("@tempsReserve", MySqlDbType.Int32).Value = (int)TempsReserve;
            connexion.Commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
            connexion.Commande.Parameters.Add("@modeLivraison", MySqlDbType.Int32).Value = ModeLivraison;
            // The property is bound, so an empty own comment is saved as the assignation comment
            // when one is loaded.
            connexion.Commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = Commentaire;
            connexion.Commande.Parameters.Add("@dateLivre", MySqlDbType.DateTime).Value = DateLivre;
            connexion.Commande.Parameters.Add("@datePrepare", MySqlDbType.DateTime).Value = DatePrepare;
            connexion.Commande.Parameters.Add("@dateSorti", MySqlDbType.DateTime).Value = DateSorti;
            connexion.Commande.Parameters.Add("@dateAnnule", MySqlDbType.DateTime).Value = DateAnnule;
            connexion.Commande.Parameters.Add("@dateReporte", MySqlDbType.DateTime).Value = DateReporte;
            connexion.Commande.Parameters.Add("@dateChangement", MySqlDbType.DateTime).Value = DateTime.Now;
            connexion.Commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = idFournService;
            connexion.Commande.Parameters.Add("@idusagerann", MySqlDbType.Int32).Value = idUsagerAnnulation;
            connexion.Commande.Parameters.Add("@ordre", MySqlDbType.String).Value = Ordre;
            connexion.ExecuteNonQuery();
            return id;
        }

        /// <summary>
        /// Same insert as Ajouter on a Connexion opened for this call, which lets the mobile paths
        /// target another database or address.
        /// </summary>
        public int InsertMobile(int idAssignation, string database = null, string address = null)
        {
            // The using block disposes the Connexion even when the insert throws.
            using (Connexion c = new Connexion(database, address, true))
            {
                MySqlCommand commande = c.MySqlCommande;
                commande.Parameters.Add("@idAssignation", MySqlDbType.Int32).Value = idAssignation;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
            commande.Parameters.Add("@tempsReserve", MySqlDbType.Int32).Value = (int)tempsReserve;
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
            commande.Parameters.Add("@modeLivraison", MySqlDbType.Int32).Value = modeLivraison;
            // The comment is stored in upper case; commentaire must not be null here because
            // ToUpper is called on it.
            commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = commentaire.ToUpper();
            commande.Parameters.Add("@dateLivre", MySqlDbType.Date).Value = dateLivre;
            commande.Parameters.Add("@datePrepare", MySqlDbType.Date).Value = datePrepare;
            commande.Parameters.Add("@dateSorti", MySqlDbType.Date).Value = dateSorti;
            commande.Parameters.Add("@dateAnnule", MySqlDbType.Date).Value = dateAnnule;
            commande.Parameters.Add("@dateReporte", MySqlDbType.Date).Value = dateReporte;
            commande.Parameters.Add("@dateChangement", MySqlDbType.Date).Value = DateTime.Now;
            commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = idFournService;
            commande.Parameters.Add("@idusagerann", MySqlDbType.Int32).Value = idUsagerAnnulation;
            if (strTempsReserve == null)
                strTempsReserve = string.Empty;
            commande.Parameters.Add("@strTemps", MySqlDbType.String).Value = strTempsReserve;
            commande.Parameters.Add("@ordre", MySqlDbType.String).Value = Ordre;
            commande.CommandText = "INSERT INTO installationoccurence VALUES (null, @idAssignation, @date, @tempsReserve, @statut, @modeLivraison, @commentaire, @dateLivre,@datePrepare, @dateSorti, @dateAnnule, @dateReporte, @dateChangement, @idfourn, @idusagerann, @strTemps,@ordre);";
            // The connection is opened only for this one statement and closed right after.
            commande.Connection.Open();
            commande.ExecuteNonQuery();
            commande.Connection.Close();
            commande.Parameters.Clear();
            IdAssignation = idAssignation;
            // LastInsertedId stays on the command after the connection is closed, so the key can
            // still be read here.
            id = Convert.ToInt32(commande.LastInsertedId);
            return id;
            }
        }

        /// <summary>
        /// Inserts on the caller's command, whose connection (and any transaction on it) the caller
        /// owns and must have opened.
        /// </summary>
        public int Insert(MySqlCommand commande, int idAssignation)
        {
            commande.Parameters.Add("@idAssignation", MySqlDbType.Int32).Value = idAssignation;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
            commande.Parameters.Add("@tempsReserve", MySqlDbType.Int32).Value = (int)tempsReserve;
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
            commande.Parameters.Add("@modeLivraison", MySqlDbType.Int32).Value = modeLivraison;
            // Comment upper-cased as in InsertMobile; a null commentaire makes ToUpper throw.
            commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = commentaire.ToUpper();
            commande.Parameters.Add("@dateLivre", MySqlDbType.Date).Value = dateLivre;
            commande.Parameters.Add("@datePrepare", MySqlDbType.Date).Value = datePrepare;
            commande.Parameters.Add("@dateSorti", MySqlDbType.Date).Value = dateSorti;
            commande.Parameters.Add("@dateAnnule", MySqlDbType.Date).Value = dateAnnule;
            commande.Parameters.Add("@dateReporte", MySqlDbType.Date).Value = dateReporte;
            commande.Parameters.Add("@dateChangement", MySqlDbType.Date).Value = DateTime.Now;
            commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = idFournService;
            commande.Parameters.Add("@idusagerann", MySqlDbType.Int32).Value = idUsagerAnnulation;
            if (strTempsReserve == null)
                strTempsReserve = string.Empty;
            commande.Parameters.Add("@strTemps", MySqlDbType.String).Value = strTempsReserve;
            commande.Parameters.Add("@ordre", MySqlDbType.String).Value = Ordre;
            commande.CommandText = "INSERT INTO installationoccurence VALUES (null, @idAssignation, @date, @tempsReserve, @statut, @modeLivraison, @commentaire, @dateLivre,@datePrepare, @dateSorti, @dateAnnule, @dateReporte, @dateChangement, @idfourn, @idusagerann, @strTemps,@ordre);";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
            // The assignation and the new key are stored on the object after the insert, so a
            // failing insert leaves them unchanged.
            IdAssignation = idAssignation;
            id = Convert.ToInt32(commande.LastInsertedId);
            return id;
        }

        /// <summary>
        /// Same full update as Modifier, on a Connexion opened for this call, with the comment
        /// upper-cased.
        /// </summary>
        public void UpdateMobile(string database = null, string address = null)
        {
            using(Connexion c = new Connexion(database, address, true))
            {
                MySqlCommand commande = c.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            commande.Parameters.Add("@idAssignation", MySqlDbType.Int32).Value = IdAssignation;
            commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
            commande.Parameters.Add("@tempsReserve", MySqlDbType.Int32).Value = (int)TempsReserve;
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
            commande.Parameters.Add("@modeLivraison", MySqlDbType.Int32).Value = ModeLivraison;
            // The Commentaire property is used, so the assignation fallback is written when the
            // own comment is empty.
            commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = Commentaire.ToUpper();
            commande.Parameters.Add("@dateLivre", MySqlDbType.DateTime).Value = DateLivre;
            commande.Parameters.Add("@datePrepare", MySqlDbType.DateTime).Value = DatePrepare;
            commande.Parameters.Add("@dateSorti", MySqlDbType.DateTime).Value = DateSorti;
            commande.Parameters.Add("@dateAnnule", MySqlDbType.DateTime).Value = DateAnnule;
            commande.Parameters.Add("@dateReporte", MySqlDbType.DateTime).Value = DateReporte;
            commande.Parameters.Add("@dateChangement", MySqlDbType.DateTime).Value = DateTime.Now;
            commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = idFournService;
            commande.Parameters.Add("@idusagerann", MySqlDbType.Int32).Value = idUsagerAnnulation;
            commande.Parameters.Add("@ordre", MySqlDbType.String).Value = Ordre;
            commande.CommandText = "UPDATE installationoccurence SET IdAssignation=@idAssignation, Date=@date, TempsReserve=@tempsReserve, Statut=@statut, ModeLivraison=@modeLivraison, Commentaire=@commentaire, DateLivre=@dateLivre, DatePrepare=@datePrepare, DateSorti=@dateSorti, DateAnnule=@dateAnnule, DateReporte=@dateReporte, DateChangement=@dateChangement, idfournservice = @idfourn, idusagerannulation = @idusagerann, ordre = @ordre WHERE Id=@id;";
            commande.Connection.Open();
            commande.ExecuteNonQuery();
            commande.Connection.Close();
            commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Label of this object's time slot; with no language given, Langue decides.
        /// </summary>
        public string TempsReserveToString(bool? isAnglais = null)
        {
            // A caller-supplied language wins; only null reads the current interface language.
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();

            switch (tempsReserve)
            {
                case InstallationTemps.ApresMidi:
                    if (isAnglais.Value)
                        return "Afternoon";
                    return "Après-midi";

                case InstallationTemps.Aucun:
                    if (isAnglais.Value)
                        return "None";
                    return "Aucun";

                case InstallationTemps.AvantMidi:
                    if (isAnglais.Value)
                        return "Before noon";
                    return "Avant-midi";

                case InstallationTemps.JourneeComplete:
                    if (isAnglais.Value)
                        return "Full day";
                    return "Journée complète";

                case InstallationTemps.DansLaJournee:
                    if (isAnglais.Value)
                        return "During the day";
                    return "Durant la journée";

                default:
                    if (isAnglais.Value)
                        return "None";
                    else
                        return "Aucun";
            }
        }

        /// <summary>
        /// Description of this object's status in the interface language, or "" when the id is
        /// unknown.
        /// </summary>
        public string StatutToString()
        {
            if (Langue.IsAnglais())
                connexion.Commande.CommandText = "select descriptionan from typeentite where id = " + idStatut.ToString() + ";";
            else
                connexion.Commande.CommandText = "select descriptionfr from typeentite where id = " + idStatut.ToString() + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            string statut = string.Empty;
            if (reader.Read())
                statut = reader.GetString(0);
            connexion.Fermer();
            return statut;
        }

        /// <summary>
        /// Variant on the caller's command with the language passed in; only the reader is
        /// disposed, as no parameters are added.
        /// </summary>
        public string StatutToString(MySqlCommand commande, bool isAnglais)
        {
            if (isAnglais)
                commande.CommandText = "select descriptionan from typeentite where id = " + idStatut.ToString() + ";";
            else
                commande.CommandText = "select descriptionfr from typeentite where id = " + idStatut.ToString() + ";";
            MySqlDataReader reader = (MySqlDataReader)commande.ExecuteReader();
            string statut = string.Empty;
            if (reader.Read())
                statut = reader.GetString(0);
            reader.Dispose();
            return statut;
        }

        /// <summary>
        /// Writes only the time slot, its free-text form and the change stamp for this id, then
        /// clears the shared command's parameters.
        /// </summary>
        public void UpdateTempsReserve()
        {
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
            connexion.Commande.Parameters.Add("@temps", MySqlDbType.Int16).Value = (int)tempsReserve;
            connexion.Commande.Parameters.Add("@strTemps", MySqlDbType.String).Value = strTempsReserve;
            // The key is written into the text; the other values are bound.
            connexion.Commande.CommandText = "update installationoccurence set tempsreserve = @temps, datechangement = @date, strtemps_reserve = @strTemps where id = " + id.ToString() + ";";
            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Writes only the delivery mode and change stamp for this id.
        /// </summary>
        public void UpdateModeLivraison()
        {
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
            connexion.Commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = modeLivraison;
            connexion.Commande.CommandText = "update installationoccurence set modelivraison = @mode, datechangement = @date where id = " + id.ToString() + ";";
            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Saves the status held in idStatut and stamps the date column that matches its number, in
        /// a Connexion opened for this call.
        /// </summary>
        public void UpdateStatut()
        {
            // The session passed true, as the mobile paths pass true for pooling; the using block
            // disposes it after the update.
            using (Connexion session = new Connexion(true))
            {
                MySqlCommand commande = session.MySqlCommande;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
                commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = id;
                // The status number comes from GetNumeroParId, a database lookup, while
                // UpdateStatut2 uses the in-memory status list.
                switch (Singleton.GetInstance.GetDatabase.GetTypeEntite.GetNumeroParId(idStatut))
                {
                    // Leaving the factory and leaving in the vehicle both stamp datesorti.
                    case (int)InstallationAssignation.Statut.sortiUsine:
                        commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, datesorti = @date where id = @idOcc;";
                        break;

                    // These statuses change only the status and the change stamp; no milestone
                    // date is written.
                    case (int)InstallationAssignation.Statut.attente:
                    case (int)InstallationAssignation.Statut.blemis:
                    case (int)InstallationAssignation.Statut.reporte:
                    case (int)InstallationAssignation.Statut.horsDelai:
                    case (int)InstallationAssignation.Statut.refuseInstall:
                    case (int)InstallationAssignation.Statut.aRetourner:
                    case (int)InstallationAssignation.Statut.refuseSAV:
                        commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date where id = @idOcc;";
                        break;


                    // Cancelling clears the provider, time slot and order, records the cancelling
                    // user and replaces the comment with a dated note.
                    case (int)InstallationAssignation.Statut.annule:
                        // The provider links are deleted before the update, through a separate
                        // call that is not part of this session's command.
                        Singleton.GetInstance.GetDatabase.GetOccurence.DeleteFournisseurParOccurence(id);
                        // The note uses today's short date in the current culture; it replaces
                        // commentaire on the object and in the row.
                        if (Langue.IsAnglais())
                            commentaire = "*** CANCELED ON " + DateTime.Now.ToShortDateString() + " ***";
                        else
                            commentaire = "*** ANNULÉE LE " + DateTime.Now.ToShortDateString() + " ***";
                        // Zero for tempsreserve and idfournservice marks the cancelled occurrence
                        // as having no slot and no provider.
                        commande.Parameters.Add("@temps", MySqlDbType.Int16).Value = 0;
                        commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = 0;
                        commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = Auth.Usager.Id;
                        // idusagerannulation receives the signed-in user's id and ordre is set to
                        // 0 by the statement itself.
                        commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, dateannule = @date, idusagerannulation = @idUser, commentaire = @comment, tempsreserve = @temps, idfournservice = @idfourn, ordre = 0 where id = @idOcc;";
                        break;

                    // Delivered and prepared statuses each stamp their own date column with today.
                    case (int)InstallationAssignation.Statut.livree:
                        commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, datelivre = @date where id = @idOcc;";
                        break;

                    case (int)InstallationAssignation.Statut.preparee:
                        commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, dateprepare = @date where id = @idOcc;";
                        break;

                    case (int)InstallationAssignation.Statut.sortiVehicule:
                        commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, datesorti = @date where id = @idOcc;";
                        break;
                }
                // Opened just for this statement and closed after it, so no connection stays open
                // between calls.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Status update on the caller's command, with the status number taken from
        /// LstStatutInstallation.
        /// </summary>
        public void UpdateStatut2(MySqlCommand commande)
        {
            // Find must match idStatut; an unknown id gives null and reading Numero throws.
            if (Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == idStatut).Numero == (int)InstallationAssignation.Statut.annule)
            {
                // The provider links are removed through the same command before this method adds
                // its own parameters.
                Singleton.GetInstance.GetDatabase2.GetOccurence.DeleteFournisseurParOccurence(commande, id);
            }
            // Parameters are added only after the delete call has used the command.
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
            commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = id;
            // The same lookup is repeated to pick the statement for the status number.
            switch (Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == idStatut).Numero)
            {
                case (int)InstallationAssignation.Statut.attente:
                case (int)InstallationAssignation.Statut.blemis:
                case (int)InstallationAssignation.Statut.reporte:
                case (int)InstallationAssignation.Statut.horsDelai:
                case (int)InstallationAssignation.Statut.refuseInstall:
                case (int)InstallationAssignation.Statut.aRetourner:
                case (int)InstallationAssignation.Statut.refuseSAV:
                    commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date where id = @idOcc;";
                    break;


                case (int)InstallationAssignation.Statut.annule:
                    if (Langue.IsAnglais())
                        commentaire = "*** CANCELED ON " + DateTime.Now.ToShortDateString() + " ***";
                    else
                        commentaire = "*** ANNULÉE LE " + DateTime.Now.ToShortDateString() + " ***";
                    commande.Parameters.Add("@temps", MySqlDbType.Int16).Value = 0;
                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = 0;
                    commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = Auth.Usager.Id;
                    commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, dateannule = @date, idusagerannulation = @idUser, commentaire = @comment, tempsreserve = @temps, idfournservice = @idfourn, ordre = 0 where id = @idOcc;";
                    break;

                case (int)InstallationAssignation.Statut.livree:
                    commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, datelivre = @date where id = @idOcc;";
                    break;

                case (int)InstallationAssignation.Statut.preparee:
                    commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, dateprepare = @date where id = @idOcc;";
                    break;

                // Both departure statuses stamp datesorti.
                case (int)InstallationAssignation.Statut.sortiUsine:
                case (int)InstallationAssignation.Statut.sortiVehicule:
                    commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, datesorti = @date where id = @idOcc;";
                    break;
            }
            // The caller keeps the connection open; only the parameters are cleared.
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();

        }

        /// <summary>
        /// Status update for the mobile side: the caller gives the status number, user and
        /// language, and the statement runs on a Connexion opened for this call.
        /// </summary>
        public void UpdateStatutDuMobile(int idusager, int numero, bool estanglais, string database = null, string address = null , bool pooling = true)
        {
            // pooling is passed through to the Connexion, unlike the other mobile methods, which
            // always pass true.
            using(Connexion c = new Connexion(database, address, pooling))
            {
                MySqlCommand commande = c.MySqlCommande;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
                commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = id;
                // No lookup is done: the switch trusts the number the caller sent, which should
                // belong to idStatut.
                switch (numero)
                {
                    case (int)InstallationAssignation.Statut.attente:
                    case (int)InstallationAssignation.Statut.blemis:
                    case (int)InstallationAssignation.Statut.reporte:
                    case (int)InstallationAssignation.Statut.horsDelai:
                    case (int)InstallationAssignation.Statut.refuseInstall:
                    case (int)InstallationAssignation.Statut.aRetourner:
                    case (int)InstallationAssignation.Statut.refuseSAV:
                        commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date where id = @idOcc;";
                        break;


                    // Cancelling deletes the provider links through a new GetDatabase aimed at the
                    // same database and address.
                    case (int)InstallationAssignation.Statut.annule:
                        GetDatabase db = new GetDatabase();
                        db.GetOccurence.DeleteFournisseurParOccurence(id, database, address);
                        if (estanglais)
                            commentaire = "*** CANCELED ON " + DateTime.Now.ToShortDateString() + " ***";
                        else
                            commentaire = "*** ANNULÉE LE " + DateTime.Now.ToShortDateString() + " ***";
                        commande.Parameters.Add("@temps", MySqlDbType.Int16).Value = 0;
                        commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = 0;
                        commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
                        // The cancelling user is the id passed in, not Auth.Usager.
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idusager;
                        commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, dateannule = @date, idusagerannulation = @idUser, commentaire = @comment, tempsreserve = @temps, idfournservice = @idfourn,ordre = 0 where id = @idOcc;";
                        break;

                    case (int)InstallationAssignation.Statut.livree:
                        commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, datelivre = @date where id = @idOcc;";
                        break;

                    case (int)InstallationAssignation.Statut.preparee:
                        commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, dateprepare = @date where id = @idOcc;";
                        break;

                    case (int)InstallationAssignation.Statut.sortiUsine:
                    case (int)InstallationAssignation.Statut.sortiVehicule:
                        commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, datesorti = @date where id = @idOcc;";
                        break;
                }
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Mobile status update on the caller's command; a cancellation first deletes the provider
        /// links through the same command.
        /// </summary>
        public void UpdateStatutDuMobile(MySqlCommand commande, int idusager, int numero, bool estanglais)
        {
            // The number is tested before any parameter is added, so the delete runs on a command
            // that has none of them yet.
            if(numero == (int)InstallationAssignation.Statut.annule)
            {
                // A new GetDatabase2 is created for the delete instead of the Singleton one.
                GetDatabase2 db = new GetDatabase2();
                db.GetOccurence.DeleteFournisseurParOccurence(commande, id);
            }
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
            commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = id;
            switch (numero)
            {
                case (int)InstallationAssignation.Statut.attente:
                case (int)InstallationAssignation.Statut.blemis:
                case (int)InstallationAssignation.Statut.reporte:
                case (int)InstallationAssignation.Statut.horsDelai:
                case (int)InstallationAssignation.Statut.refuseInstall:
                case (int)InstallationAssignation.Statut.aRetourner:
                case (int)InstallationAssignation.Statut.refuseSAV:
                    commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date where id = @idOcc;";
                    break;


                case (int)InstallationAssignation.Statut.annule:
                    
                    if (estanglais)
                        commentaire = "*** CANCELED ON " + DateTime.Now.ToShortDateString() + " ***";
                    else
                        commentaire = "*** ANNULÉE LE " + DateTime.Now.ToShortDateString() + " ***";
                    commande.Parameters.Add("@temps", MySqlDbType.Int16).Value = 0;
                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = 0;
                    commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idusager;
                    commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, dateannule = @date, idusagerannulation = @idUser, commentaire = @comment, tempsreserve = @temps, idfournservice = @idfourn,ordre = 0 where id = @idOcc;";
                    break;

                case (int)InstallationAssignation.Statut.livree:
                    commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, datelivre = @date where id = @idOcc;";
                    break;

                case (int)InstallationAssignation.Statut.preparee:
                    commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, dateprepare = @date where id = @idOcc;";
                    break;

                case (int)InstallationAssignation.Statut.sortiUsine:
                case (int)InstallationAssignation.Statut.sortiVehicule:
                    commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, datesorti = @date where id = @idOcc;";
                    break;
            }
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Copies this occurrence's status to the other occurrences of the same assignation that
        /// lie between it and the next date carrying a delivery, then updates the linked schedule
        /// detail.
        /// </summary>
        public void UpdateStatutConnexe(Livraisons liv)
        {
            // Upper bound shared by every statement: the earliest later date, not cancelled or
            // postponed, of this assignation with a delivery linked either way; with none, the
            // fallback date plus one day leaves no limit.
            string addstring = " and date < ifnull((select sub.DateLiv from (select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id OR l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @dateLiv and occ.statut<> @ann and occ.statut<> @rep)as sub),DATE_ADD(date, INTERVAL 1 DAY));";
            connexion.Commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = id;
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
            // @dateLiv is this occurrence's date and is the lower bound of the range.
            connexion.Commande.Parameters.Add("@dateLiv", MySqlDbType.Date).Value = Date;
            connexion.Commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
            // The delivery passed in is ignored when counting deliveries, so occurrences linked
            // only to it still qualify.
            connexion.Commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = liv.IdLivraison;
            // Ids of the cancelled and postponed statuses come from the in-memory list by number.
            connexion.Commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationAssignation.Statut.annule).Id;
            connexion.Commande.Parameters.Add("@rep", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationAssignation.Statut.reporte).Id;
            // The branch is chosen by the number of the status being copied.
            switch (Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == idStatut).Numero)
            {
                // Example: occurrences on days 1 to 4, this one on day 1, another delivery on day
                // 4: days 2 and 3 receive the status, day 1 is excluded by id and day 4 by the
                // bound.
                case (int)InstallationAssignation.Statut.attente:
                case (int)InstallationAssignation.Statut.blemis:
                    // @idAss is a MySQL session variable set by the first statement; the second
                    // statement and the bound subquery read it, so both must run in the same
                    // command.
                    connexion.Commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc); update installationoccurence set statut = @statut, datechangement = @date where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @dateLiv " + addstring;
                    break;

                // Cancelling propagates without excluding already cancelled or postponed rows, and
                // clears slot, provider and order like UpdateStatut.
                case (int)InstallationAssignation.Statut.annule:

                    if (Langue.IsAnglais())
                        commentaire = "*** CANCELED ON " + DateTime.Now.ToShortDateString() + " ***";
                    else
                        commentaire = "*** ANNULÉE LE " + DateTime.Now.ToShortDateString() + " ***";
                    connexion.Commande.Parameters.Add("@temps", MySqlDbType.Int16).Value = 0;
                    connexion.Commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = 0;
                    connexion.Commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
                    // The signed-in user's id is written into the text as the cancelling user.
                    connexion.Commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut, datechangement = @date, dateannule = @date, idusagerannulation = " + Auth.Usager.Id.ToString()+ ", commentaire = @comment, tempsreserve = @temps, idfournservice = @idfourn, ordre = 0 where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and date >= @dateLiv " + addstring;
                    break;

                // The remaining statuses stamp their own date column on every occurrence in range,
                // as UpdateStatut does for one row.
                case (int)InstallationAssignation.Statut.livree:
                    connexion.Commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut, datechangement = @date, datelivre = @date where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @dateLiv " + addstring;
                    break;

                case (int)InstallationAssignation.Statut.preparee:
                    connexion.Commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut, datechangement = @date, dateprepare = @date where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @dateLiv " + addstring; 
                    break;

                case (int)InstallationAssignation.Statut.sortiVehicule:
                    connexion.Commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut, datechangement = @date, datesorti = @date where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @dateLiv " + addstring;
                    break;

                // Leaving the factory stamps datesorti, like leaving in the vehicle.
                case (int)InstallationAssignation.Statut.sortiUsine:
                    connexion.Commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut, datechangement = @date, datesorti = @date where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @dateLiv " + addstring;
                    break;
            }
            // The shared connection is opened and closed around this one execution.
            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            // Parameters are cleared before the schedule calls below use the shared command.
            connexion.ViderParametres();

            //update statut sur horaire
            bool estDansLesBonStatuts = true;
            if (estDansLesBonStatuts)
            {
                Horaire.HoraireDetail hor = null;
                // Only occurrences attached to a schedule detail get the schedule update.
                hor = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(id);
                if (hor != null)
                {
                    // The detail takes the same status id as the occurrence.
                    hor.IdStatut = idStatut;
                    hor.Update();
                    // The assignation id is reloaded from the database by key rather than read
                    // from this object.
                    int idAss = InstallationOccurence.GetOccurenceParId(id).IdAssignation;
                    // The last argument is true only for deliveries of type
                    // livraisonAvantInstallation.
                    Singleton.GetInstance.GetDatabase.GetHoraire.UpdateHoraireDtlPourLivraison(liv.IdLivraison, id, idAss, idStatut, hor.DateDebut.Date, liv.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation ? true : false);
                }
            }
        }

        /// <summary>
        /// Same propagation as UpdateStatutConnexe on the caller's command, with the schedule work
        /// done through GetDatabase2 on that command.
        /// </summary>
        public void UpdateStatutConnexe2(MySqlCommand commande, Livraisons liv)
        {
            string addstring = " and date < ifnull((select sub.DateLiv from (select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id OR l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @dateLiv and occ.statut<> @ann and occ.statut<> @rep)as sub),DATE_ADD(date, INTERVAL 1 DAY));";
            commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = id;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
            commande.Parameters.Add("@dateLiv", MySqlDbType.Date).Value = Date;
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = liv.IdLivraison;
            commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationAssignation.Statut.annule).Id;
            commande.Parameters.Add("@rep", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)InstallationAssignation.Statut.reporte).Id;
            // An idStatut missing from LstStatutInstallation makes Find return null and Numero
            // throw.
            switch (Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == idStatut).Numero)
            {
                case (int)InstallationAssignation.Statut.attente:
                case (int)InstallationAssignation.Statut.blemis:
                    commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc); update installationoccurence set statut = @statut, datechangement = @date where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @dateLiv " + addstring;
                    break;

                case (int)InstallationAssignation.Statut.annule:

                    if (Langue.IsAnglais())
                        commentaire = "*** CANCELED ON " + DateTime.Now.ToShortDateString() + " ***";
                    else
                        commentaire = "*** ANNULÉE LE " + DateTime.Now.ToShortDateString() + " ***";
                    commande.Parameters.Add("@temps", MySqlDbType.Int16).Value = 0;
                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = 0;
                    commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
                    commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut, datechangement = @date, dateannule = @date, idusagerannulation = " + Auth.Usager.Id.ToString() + ", commentaire = @comment, tempsreserve = @temps, idfournservice = @idfourn, ordre = 0 where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and date >= @dateLiv " + addstring;
                    break;

                case (int)InstallationAssignation.Statut.livree:
                    commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut, datechangement = @date, datelivre = @date where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @dateLiv " + addstring;
                    break;

                case (int)InstallationAssignation.Statut.preparee:
                    commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut, datechangement = @date, dateprepare = @date where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @dateLiv " + addstring;
                    break;

                case (int)InstallationAssignation.Statut.sortiVehicule:
                    commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut, datechangement = @date, datesorti = @date where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @dateLiv " + addstring;
                    break;

                case (int)InstallationAssignation.Statut.sortiUsine:
                    commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut, datechangement = @date, datesorti = @date where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @dateLiv " + addstring;
                    break;
            }
            // The update runs before the schedule detail is loaded, so the schedule work sees the
            // new statuses.
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();

            //update statut sur horaire
            bool estDansLesBonStatuts = true;
            if (estDansLesBonStatuts)
            {
                Horaire.HoraireDetail hor = null;
                // The schedule lookups and updates reuse the command after its parameters were
                // cleared.
                hor = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, id);
                if (hor != null)
                {
                    hor.IdStatut = idStatut;
                    hor.Update2(commande);
                    // The assignation id comes from a fresh read by key on the same command.
                    int idAss = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceParId(commande,id).IdAssignation;
                    Singleton.GetInstance.GetDatabase2.GetHoraire.UpdateHoraireDtlPourLivraison(commande, liv.IdLivraison, id, idAss, idStatut, hor.DateDebut.Date, liv.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation ? true : false);
                }
            }
        }

        /// <summary>
        /// Mobile variant of the propagation: the statuses, language and cancelling user come from
        /// the caller, and the schedule detail is updated with
        /// UpdateHoraireDtlPourLivraisonDuMobile.
        /// </summary>
        public void UpdateStatutConnexeMobile(MySqlCommand commande, Livraisons liv, List<TypeEntite> lstStatuts , bool isAnglais, int idusager)
        {
            // One GetDatabase2 instance serves the schedule calls at the end.
            GetDatabase2 db = new GetDatabase2();
            string addstring = " and date < ifnull((select sub.DateLiv from (select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id OR l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @dateLiv and occ.statut<> @ann and occ.statut<> @rep)as sub),DATE_ADD(date, INTERVAL 1 DAY));";
            commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = id;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
            commande.Parameters.Add("@dateLiv", MySqlDbType.Date).Value = Date;
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = liv.IdLivraison;
            commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == (int)InstallationAssignation.Statut.annule).Id;
            commande.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == (int)InstallationAssignation.Statut.reporte).Id;
            // The status number comes from the list passed in, which must contain idStatut.
            switch (lstStatuts.Find(s => s.Id == idStatut).Numero)
            {
                case (int)InstallationAssignation.Statut.attente:
                case (int)InstallationAssignation.Statut.blemis:
                    commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc); update installationoccurence set statut = @statut, datechangement = @date where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @dateLiv " + addstring;
                    break;

                case (int)InstallationAssignation.Statut.annule:

                    if (isAnglais)
                        commentaire = "*** CANCELED ON " + DateTime.Now.ToShortDateString() + " ***";
                    else
                        commentaire = "*** ANNULÉE LE " + DateTime.Now.ToShortDateString() + " ***";
                    commande.Parameters.Add("@temps", MySqlDbType.Int16).Value = 0;
                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = 0;
                    commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
                    // The cancelling user passed in is written into the text.
                    commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut, datechangement = @date, dateannule = @date, idusagerannulation = " + idusager.ToString() + ", commentaire = @comment, tempsreserve = @temps, idfournservice = @idfourn, ordre = 0 where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and date >= @dateLiv " + addstring;
                    break;

                case (int)InstallationAssignation.Statut.livree:
                    commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut, datechangement = @date, datelivre = @date where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @dateLiv " + addstring;
                    break;

                case (int)InstallationAssignation.Statut.preparee:
                    commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut, datechangement = @date, dateprepare = @date where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @dateLiv " + addstring;
                    break;

                case (int)InstallationAssignation.Statut.sortiVehicule:
                    commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut, datechangement = @date, datesorti = @date where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @dateLiv " + addstring;
                    break;

                case (int)InstallationAssignation.Statut.sortiUsine:
                    commande.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc);update installationoccurence set statut = @statut, datechangement = @date, datesorti = @date where id <> @idOcc and idassignation = @idAss and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 and statut <> @ann and statut <> @rep and date >= @dateLiv " + addstring;
                    break;
            }
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();

            //update statut sur horaire
            bool estDansLesBonStatuts = true;
            if (estDansLesBonStatuts)
            {
                Horaire.HoraireDetail hor = null;
                // The schedule detail is read on the same command after the status update.
                hor = db.GetHoraire.GetHoraireDetailParIdOcc(commande, id);
                if (hor != null)
                {
                    hor.IdStatut = idStatut;
                    hor.Update2(commande);
                    int idAss = db.GetOccurence.GetOccurenceParId(commande,id).IdAssignation;
                    // The status list is passed on so the schedule code can resolve the numbers
                    // the same way.
                    db.GetHoraire.UpdateHoraireDtlPourLivraisonDuMobile(commande, liv.IdLivraison, id, idAss, idStatut, hor.DateDebut.Date, lstStatuts);
                }
            }
        }

        /// <summary>
        /// Marks this occurrence as postponed to a given day, in a Connexion opened for this call;
        /// idStatut must already hold the postponed status, because it is written as is.
        /// </summary>
        public void UpdateStatutReporte(DateTime dateReporte)
        {
            //delete fournisseursservice
            Singleton.GetInstance.GetDatabase.GetOccurence.DeleteFournisseurParOccurence(this.id);

            using (Connexion session = new Connexion(true))
            {
                MySqlCommand commande = session.MySqlCommande;
                //where claus
                commande.Parameters.Add("@dateReport", MySqlDbType.Date).Value = dateReporte.Date;

                //set fields
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
                // Any id in idStatut is saved; this method does not check that it is the postponed
                // one.
                commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
                // The note carries the target day, so the row's comment tells where the work was
                // moved.
                if (Langue.IsAnglais())
                    commentaire = "*** POSTPONED TO " + dateReporte.Date.ToShortDateString() + " ***";
                else
                    commentaire = "*** REPORTÉE AU " + dateReporte.Date.ToShortDateString() + " ***";
                // Slot, provider and order are zeroed as for a cancellation.
                commande.Parameters.Add("@temps", MySqlDbType.Int16).Value = 0;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = 0;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = 0;
                commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
                // The user who postpones is stored in idusagerannulation, the same column a
                // cancellation uses.
                commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = Auth.Usager.Id;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                // datereporte receives the target day, not today; datechangement receives today.
                commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, datereporte = @dateReport, idusagerannulation = @idUser, tempsreserve = @temps, idfournservice = @idfourn, commentaire = @comment, ordre = @ordre where id = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same postponement on the caller's command; the provider links are deleted through that
        /// command first.
        /// </summary>
        public void UpdateStatutReporte(MySqlCommand commande, DateTime dateReporte)
        {
            //delete fournisseursservice
            Singleton.GetInstance.GetDatabase2.GetOccurence.DeleteFournisseurParOccurence(commande, id);

            //where claus
            commande.Parameters.Add("@dateReport", MySqlDbType.Date).Value = dateReporte.Date;

            //set fields
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
            // The status is whatever idStatut holds, as in the other overload.
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
            if (Langue.IsAnglais())
                commentaire = "*** POSTPONED TO " + dateReporte.Date.ToShortDateString() + " ***";
            else
                commentaire = "*** REPORTÉE AU " + dateReporte.Date.ToShortDateString() + " ***";
            commande.Parameters.Add("@temps", MySqlDbType.Int16).Value = 0;
            commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = 0;
            commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = 0;
            commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
            commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = Auth.Usager.Id;
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, datereporte = @dateReport, idusagerannulation = @idUser, tempsreserve = @temps, idfournservice = @idfourn, commentaire = @comment, ordre = @ordre where id = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Mobile postponement on the caller's command with user and language passed in; a new
        /// GetDatabase2 deletes the provider links first.
        /// </summary>
        public void UpdateStatutReporteMobile(MySqlCommand commande, DateTime dateReporte , int idusager , bool estanglais)
        {
            GetDatabase2 db = new GetDatabase2();
            //delete fournisseursservice
            db.GetOccurence.DeleteFournisseurParOccurence(commande, id);

            //where claus
            commande.Parameters.Add("@dateReport", MySqlDbType.Date).Value = dateReporte.Date;

            //set fields
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
            if (estanglais)
                commentaire = "*** POSTPONED TO " + dateReporte.Date.ToShortDateString() + " ***";
            else
                commentaire = "*** REPORTÉE AU " + dateReporte.Date.ToShortDateString() + " ***";
            commande.Parameters.Add("@temps", MySqlDbType.Int16).Value = 0;
            commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = 0;
            commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = 0;
            commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
            // The user passed in is recorded instead of Auth.Usager.
            commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idusager;
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, datereporte = @dateReport, idusagerannulation = @idUser, tempsreserve = @temps, idfournservice = @idfourn, commentaire = @comment, ordre = @ordre where id = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Postponement on a Connexion opened for this call with user and language passed in;
        /// unlike the other postpone methods, it leaves installationoccurence_fs rows in place.
        /// </summary>
        public void UpdateStatutReporteDuMobile(DateTime dateReporte, int idusager, bool estanglais, string database = null, string address = null)
        {
            // The using block disposes the connection even when the update throws.
            using(Connexion c = new Connexion(database , address , true))
            {
                MySqlCommand commande = c.MySqlCommande;
            //where claus
            commande.Parameters.Add("@dateReport", MySqlDbType.Date).Value = dateReporte.Date;

            //set fields
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
            commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = idStatut;
            if (estanglais)
                commentaire = "*** POSTPONED TO " + dateReporte.Date.ToShortDateString() + " ***";
            else
                commentaire = "*** REPORTÉE AU " + dateReporte.Date.ToShortDateString() + " ***";
            commande.Parameters.Add("@temps", MySqlDbType.Int16).Value = 0;
            commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = 0;
            commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = 0;
            commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
            commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idusager;
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "update installationoccurence set statut = @statut, datechangement = @date, datereporte = @dateReport, idusagerannulation = @idUser, tempsreserve = @temps, idfournservice = @idfourn, commentaire = @comment,ordre = @ordre where id = @id;";
            commande.Connection.Open();
            commande.ExecuteNonQuery();
            commande.Connection.Close();
            commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes the own comment field, not the fallback, with a change stamp, in a Connexion
        /// opened for this call.
        /// </summary>
        public void UpdateCommentaire(string database = null, string address = null)
        {
            using(Connexion c = new Connexion(database , address , true))
            {
                MySqlCommand commande = c.MySqlCommande;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
            // The raw field is bound, so an empty own comment is stored empty even when an
            // assignation comment is loaded.
            commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
                commande.CommandText = "update installationoccurence set commentaire = @comment, datechangement = @date where id = " + id.ToString() + ";";
            commande.Connection.Open();
            commande.ExecuteNonQuery();
            commande.Connection.Close();
            commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same comment update on the caller's command.
        /// </summary>
        public void UpdateCommentaire(MySqlCommand commande)
        {
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
            commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
            commande.CommandText = "update installationoccurence set commentaire = @comment, datechangement = @date where id = " + id.ToString() + ";";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Writes only the provider id and change stamp, in a Connexion opened for this call.
        /// </summary>
        public void UpdateFourn(string database = null, string address = null)
        {
            using(Connexion c = new Connexion(database, address, true))
            {
                MySqlCommand commande = c.MySqlCommande;
                //where claus
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                //values
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
                commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = idFournService;
                commande.CommandText = "update installationoccurence set idfournservice = @idfourn, datechangement = @date where id = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same provider update on the caller's command.
        /// </summary>
        public void UpdateFourn(MySqlCommand commande)
        {
            //where claus
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            //values
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;
            commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = idFournService;
            commande.CommandText = "update installationoccurence set idfournservice = @idfourn, datechangement = @date where id = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Checks whether this object's assignation already has an occurrence on the same calendar
        /// day; a saved object also finds its own row.
        /// </summary>
        public bool OccurenceExistante()
        {
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
            // date() on the column and the parameter ignores the time of day.
            connexion.Commande.CommandText = "select id from installationoccurence where idassignation = " + idAssignation.ToString() + " and date(date) = date(@date);";
            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            bool vrai = reader.HasRows;
            connexion.Fermer();
            connexion.ViderParametres();
            return vrai;
        }

        /// <summary>
        /// Same check on the caller's command; the reader is disposed before the parameters are
        /// cleared so the command can be reused.
        /// </summary>
        public bool OccurenceExistante(MySqlCommand commande)
        {
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
            commande.CommandText = "select id from installationoccurence where idassignation = " + idAssignation.ToString() + " and date(date) = date(@date);";
            MySqlDataReader reader = (MySqlDataReader)commande.ExecuteReader();
            bool vrai = reader.HasRows;
            reader.Dispose();
            commande.Parameters.Clear();
            return vrai;
        }

        /// <summary>
        /// True when some delivery points to this occurrence through idoccurence; a link through
        /// idoccurence_livraison is not counted.
        /// </summary>
        public bool LivraisonExiste()
        {
            connexion.Commande.CommandText = "select idlivraisons from livraisons where idoccurence = " + id.ToString() + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            bool vrai = reader.HasRows;
            connexion.Fermer();
            return vrai; 
        }

        /// <summary>
        /// Number of the first delivery linked through idoccurence, or "" when none.
        /// </summary>
        public string GetNumeroLivraison()
        {
            connexion.Commande.CommandText = "select numero from livraisons where idoccurence = " + id.ToString() + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = (MySqlDataReader)connexion.ExecuteReader();
            string retour = string.Empty;
            if (reader.Read())
                retour = reader.GetString(0);
            connexion.Fermer();
            return retour;
        }

        /// <summary>
        /// Writes the provider, time slot, delivery mode, comment and free-text slot, then copies
        /// provider and mode to the deliveries linked either way, in a Connexion opened for this
        /// call.
        /// </summary>
        public void UpdateFsTempsReserveModeLivComment(string database = null, string address = null)
        {
            using(Connexion c = new Connexion(database, address, true))
            {
                MySqlCommand commande = c.MySqlCommande;
                // A null free-text slot becomes "" on the object and in the row.
                if (strTempsReserve == null)
                    strTempsReserve = String.Empty;
            commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = id;
            commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFournService;
            commande.Parameters.Add("@tr", MySqlDbType.Int16).Value = (int)tempsReserve;
            commande.Parameters.Add("@modeLiv", MySqlDbType.Int32).Value = modeLivraison;
            commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
            commande.Parameters.Add("@strTr", MySqlDbType.String).Value = strTempsReserve;
            // Two statements run in one execution so the occurrence and its deliveries change
            // together in one round trip.
            commande.CommandText = "update installationoccurence set idfournservice = @idFs, tempsreserve = @tr, modelivraison = @modeLiv, commentaire = @comment, strtemps_reserve = @strTr where id = @idOcc;" +
                "update livraisons set idfourn_service = @idFs, mode = @modeLiv where idoccurence = @idOcc or idoccurence_livraison = @idOcc;";
            commande.Connection.Open();
            commande.ExecuteNonQuery();
            commande.Connection.Close();
            commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same two statements on the caller's command.
        /// </summary>
        public void UpdateFsTempsReserveModeLivComment(MySqlCommand commande)
        {
            if (strTempsReserve == null)
                strTempsReserve = String.Empty;
            commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = id;
            commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFournService;
            commande.Parameters.Add("@tr", MySqlDbType.Int16).Value = (int)tempsReserve;
            commande.Parameters.Add("@modeLiv", MySqlDbType.Int32).Value = modeLivraison;
            commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
            commande.Parameters.Add("@strTr", MySqlDbType.String).Value = strTempsReserve;
            commande.CommandText = "update installationoccurence set idfournservice = @idFs, tempsreserve = @tr, modelivraison = @modeLiv, commentaire = @comment, strtemps_reserve = @strTr where id = @idOcc;" +
                "update livraisons set idfourn_service = @idFs, mode = @modeLiv where idoccurence = @idOcc or idoccurence_livraison = @idOcc;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Writes only the route order for this id, in a Connexion opened for this call.
        /// </summary>
        public void UpdateOrdreLivraison(string database = null, string address = null)
        {
            using(Connexion c = new Connexion(database , address , true))
            {
                MySqlCommand commande = c.MySqlCommande;
                if (strTempsReserve == null)
                    strTempsReserve = String.Empty;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = id;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                // No change stamp is written, unlike most other updates.
                commande.CommandText = "update installationoccurence set ordre = @ordre where id = @idOcc;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Static label for any time slot; with no language given, Langue decides, and unknown
        /// values give "None" or "Aucun".
        /// </summary>
        public static string TempsReserveToString(InstallationTemps temps, bool? isAnglais = null)
        {
            if (isAnglais == null)
                isAnglais = Langue.IsAnglais();
            switch (temps)
            {
                case InstallationTemps.ApresMidi:
                    if (isAnglais.Value)
                        return "Afternoon";
                    return "Après-midi";

                case InstallationTemps.Aucun:
                    if (isAnglais.Value)
                        return "None";
                    return "Aucun";

                case InstallationTemps.AvantMidi:
                    if (isAnglais.Value)
                        return "Before noon";
                    return "Avant-midi";

                case InstallationTemps.JourneeComplete:
                    if (isAnglais.Value)
                        return "Full day";
                    return "Journée complète";

                case InstallationTemps.DansLaJournee:
                    if (isAnglais.Value)
                        return "During the day";
                    return "Durant la journée";
                default:
                    if (isAnglais.Value)
                        return "None";
                    else
                        return "Aucun";
            }
        }

        /// <summary>
        /// One shared command object for every method that does not take a MySqlCommand or open its
        /// own Connexion; each call replaces CommandText, so those calls must run one after
        /// another.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();
        #endregion

        
        #region class

        /// <summary>
        /// Link between an occurrence and a provider, stored as a two-column row in
        /// installationoccurence_fs.
        /// </summary>
        public class FournisseurService
        {
            public int IdOccurence { get; }
            public int IdFournisseurService { get; }

            /// <summary>
            /// Both ids are fixed at construction and cannot change afterwards.
            /// </summary>
            public FournisseurService(int idOcc, int idFS)
            {
                this.IdOccurence = idOcc;
                this.IdFournisseurService = idFS;
            }

            /// <summary>
            /// Inserts the link in a Connexion opened for this call; VALUES is positional,
            /// occurrence id first.
            /// </summary>
            public void Insert(string database = null, string address = null )
            {
                using(Connexion c = new Connexion(database , address , true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    //whereclause
                    commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = IdOccurence;
                    commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = IdFournisseurService;

                    //fields
                    commande.CommandText = "insert into installationoccurence_fs values(@idOcc, @idFs);";
                    // Opened for the insert only and closed right after.
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Same insert on the caller's command.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                //whereclause
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = IdOccurence;
                commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = IdFournisseurService;

                //fields
                commande.CommandText = "insert into installationoccurence_fs values(@idOcc, @idFs);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Deletes every provider link of this occurrence, not only the one with
            /// IdFournisseurService.
            /// </summary>
            public void DeleteParOccurence(string database = null, string address = null)
            {
                using(Connexion c = new Connexion(database , address , true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = IdOccurence;
                    // Only IdOccurence is bound; the provider id plays no part in the delete.
                    commande.CommandText = "delete from installationoccurence_fs where idoccurence = @idOcc;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
                }
            }
        }
        #endregion
    }
}
