/*
 * Records and lists follow-up entries about schedule events: who acted, on which client, seller,
 * service provider, status, branch and date, what action was taken and where it came from. Two
 * id-based constructors fill the fields and immediately write a row to suivi_horaire, one through
 * the shared static connection, the other through a caller-supplied command. The constructor
 * taking a transaction id and a mobile flag only fills fields and leaves the write to
 * InsertDuMobile. GetLstSuivi reads rows back through the display constructor, which keeps name
 * and label strings instead of ids. The enums are stored as integers and turned into French or
 * English labels depending on Langue.IsAnglais.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public class SuiviHoraire
    {
        #region Enum
        /// <summary>
        /// Décris l'action que fut posé sur l'horaire
        /// </summary>
        public enum Action
        {
            /// <summary>
            /// Members have implicit values 0 to 5 in declaration order (nouvelleOccurence 0,
            /// annule 1, reporte 2, changementStatut 3, changementFS 4, changementType 5). Those
            /// integers are what Insert stores and GetLstSuivi casts back, so reordering or
            /// inserting members changes the meaning of existing rows.
            /// </summary>
            nouvelleOccurence,
            annule,
            reporte,
            changementStatut,
            changementFS,
            changementType
        }

        /// <summary>
        /// Stored the same way as Action, by implicit value: horaire 0, livraison 1,
        /// livraisonEnCours 2, transaction 3.
        /// </summary>
        public enum Provenance
        {
            horaire,
            livraison,
            livraisonEnCours,
            transaction
        }
        #endregion

        #region Variables

        /// <summary>
        /// Static, so every instance and GetLstSuivi share one connection object and its command;
        /// Insert adds its parameters to that shared command.
        /// </summary>
        private static ConnexionMySQL connexion
            = new ConnexionMySQL();

        int idSuiviHoraire;
        int idUsager;
        int idTransaction;
        int idClient;
        int idVendeur;
        int idFournService;
        int idStatut;
        int idSuccursale;
        DateTime date;
        DateTime dateOccurence;
        InstallationAssignation.Type type;
        Action action;
        Provenance provenance;

        #endregion Variables

        #region Accesseurs

        /// <summary>
        /// Id du suivi d'horaire
        /// </summary>
        public int IdSuiviHoraire => idSuiviHoraire;

        /// <summary>
        /// Id du créateur du suivi
        /// </summary>
        public int IdUsager => idUsager;

        /// <summary>
        /// Id de la transaction
        /// </summary>
        public int IdTransaction => idTransaction;

        /// <summary>
        /// Id du client faisant l'objet du suivi
        /// </summary>
        public int IdClient => idClient;

        /// <summary>
        /// Id du vendeur pour l'horaire faisant l'objet du suivi
        /// </summary>
        public int IdVendeur => idVendeur;

        /// <summary>
        /// Id du fournisseur de service pour l'horaire faisant l'objet du suivi
        /// </summary>
        public int IdFournService => idFournService;

        /// <summary>
        /// Id du statut de l'horaire faisant l'objet du suivi
        /// </summary>
        public int IdStatut => idStatut;

        /// <summary>
        /// Id de la succursale visée par le suivi
        /// </summary>
        public int IdSuccursale => idSuccursale;

        /// <summary>
        /// Date où le suivi fut posé
        /// </summary>
        public DateTime Date => date;

        /// <summary>
        /// Date à laquelle l'horaire fut occurant
        /// </summary>
        public DateTime DateOccurence => dateOccurence;

        /// <summary>
        /// Type de l'horaire faisant l'objet du suivi
        /// </summary>
        public InstallationAssignation.Type TypeAssignation => type;

        /// <summary>
        /// Action qui a été posé sur l'horaire faisant l'objet du suivi
        /// </summary>
        public Action ActionPosee => action;

        public Provenance ProvientDe => provenance;

        public string Client { get; set; }
        public string Vendeur { get; set; }
        public string FournisseurService { get; set; }
        public string CodeFS { get; set; }
        public string StatutFr { get; set; }
        public string StatutAn { get; set; }

        /// <summary>
        /// Picks the English or French status label each time it is read, so the same object
        /// follows a language switch without reloading.
        /// </summary>
        public string Statut => Langue.IsAnglais() ?
            StatutAn : StatutFr;

        public string Usager { get; set; }
        public string Succursale { get; set; }

        /// <summary>
        /// Holds the transaction reference as read by GetLstSuivi, 0 when the entry has no linked
        /// transaction.
        /// </summary>
        public int Reference { get; set; }

        #endregion Accesseurs

        #region Méthodes

        /// <summary>
        /// Constructeur pour les inscrits dans la grille
        /// </summary>
        /// <param name="date"></param>
        /// <param name="client"></param>
        /// <param name="dateOcc"></param>
        /// <param name="fs"></param>
        /// <param name="action"></param>
        public SuiviHoraire(int idSuivi, DateTime date, string client, string vendeur, DateTime dateOcc,
            string fs, Action action, string statutFr, string statutAn, InstallationAssignation.Type type,
            string user, string succ, Provenance prov, int reference, string codeFs, int idSucc)
        {
            // Used by GetLstSuivi; this constructor keeps the display strings plus only the
            // follow-up id and branch id, leaves the other ids at 0, and writes nothing to the
            // database.
            idSuiviHoraire = idSuivi;
            this.date = date;
            Client = client;
            Vendeur = vendeur;
            dateOccurence = dateOcc;
            FournisseurService = fs;
            this.action = action;
            StatutFr = statutFr;
            StatutAn = statutAn;
            this.type = type;
            Usager = user;
            Succursale = succ;
            provenance = prov;
            Reference = reference;
            CodeFS = codeFs;
            idSuccursale = idSucc;
        }

        /// <summary>
        /// Constructeur pour créer une nouvelle entrée de suivi dans la bd
        /// </summary>
        /// <param name="idClient"></param>
        /// <param name="idVendeur"></param>
        /// <param name="dateOcc"></param>
        /// <param name="type"></param>
        public SuiviHoraire(int idSuivi, DateTime date, int idUser, string reference, int idClient,
            int idVendeur, int idFS, int idStatut, DateTime dateOcc, InstallationAssignation.Type type,
            int idSucc, Action action, Provenance prov)
        {
            // The transaction id starts at 0 and stays 0 whenever resolving the reference throws,
            // for example when reference is "A12" and Convert.ToInt32 raises a FormatException;
            // the entry is still written with 0.
            int idtransaction = 0;
            try
            {
                // The reference string is converted to an integer and looked up through the
                // application's singleton database access to find the matching transaction id.
                idtransaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetIdTransacParRef(Convert.ToInt32
(reference), null, null);
            }
            catch (Exception)
            {

            }

            idSuiviHoraire = idSuivi;
            this.date = date;
            idUsager = idUser;
            idTransaction = idtransaction;
            this.idClient = idClient;
            this.idVendeur = idVendeur;
            idFournService = idFS;
            this.idStatut = idStatut;
            dateOccurence = dateOcc;
            this.type = type;
            idSuccursale = idSucc;
            this.action = action;
            provenance = prov;

            // Constructing the object has the side effect of inserting it; the idSuivi passed in
            // is kept on the object but not sent, because the insert supplies null for the id
            // column.
            Insert();
        }

        /// <summary>
        /// Constructeur pour créer une nouvelle entrée de suivi dans la bd
        /// </summary>
        /// <param name="idClient"></param>
        /// <param name="idVendeur"></param>
        /// <param name="dateOcc"></param>
        /// <param name="type"></param>

        public SuiviHoraire(MySqlCommand commande, int idSuivi, DateTime date, int idUser, string reference, int idClient,
            int idVendeur, int idFS, int idStatut, DateTime dateOcc, InstallationAssignation.Type type,
            int idSucc, Action action, Provenance prov)
        {
            // Same as the previous constructor, except that the transaction lookup and the insert
            // both run on the caller's command, so they go through whatever connection that
            // command is bound to.
            int idtransaction = 0;
            try
            {
                GetDatabase2 get2 = new GetDatabase2();
                // Any exception here, including one from a non-numeric reference, leaves the
                // transaction id at 0.
                idtransaction = get2.GetFacturation.GetIdTransacParRef(commande, Convert.ToInt32(reference));
            }
            catch (Exception)
            {

            }

            idSuiviHoraire = idSuivi;
            this.date = date;
            idUsager = idUser;
            idTransaction = idtransaction;
            this.idClient = idClient;
            this.idVendeur = idVendeur;
            idFournService = idFS;
            this.idStatut = idStatut;
            dateOccurence = dateOcc;
            this.type = type;
            idSuccursale = idSucc;
            this.action = action;
            provenance = prov;

            Insert2(commande);
        }
        public SuiviHoraire(int idSuivi, DateTime date, int idUser, int idtransaction, int idClient,
    int idVendeur, int idFS, int idStatut, DateTime dateOcc, InstallationAssignation.Type type,
    int idSucc, Action action, Provenance prov,bool Mobile)
        {
            // The transaction id is taken as given rather than looked up, and nothing is inserted;
            // the caller writes the row later with InsertDuMobile.
            int idtransaction1 = idtransaction;

            idSuiviHoraire = idSuivi;
            this.date = date;
            idUsager = idUser;
            idTransaction = idtransaction1;
            this.idClient = idClient;
            this.idVendeur = idVendeur;
            idFournService = idFS;
            this.idStatut = idStatut;
            dateOccurence = dateOcc;
            this.type = type;
            idSuccursale = idSucc;
            this.action = action;
            provenance = prov;

        }
        /// <summary>
        /// Leaves every field at its default: ids 0, dates DateTime.MinValue, each enum at value 0
        /// and the string properties null.
        /// </summary>
        public SuiviHoraire()
        {

        }

        private void Insert()
        {
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Datetime).Value = date;
            connexion.Commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
            connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
            connexion.Commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
            connexion.Commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
            connexion.Commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFournService;
            connexion.Commande.Parameters.Add("@idStatut", MySqlDbType.Int32).Value = idStatut;
            // @dateOcc is typed Date while @date is Datetime: the entry's own timestamp keeps its
            // time of day, while the occurrence is a calendar day.
            connexion.Commande.Parameters.Add("@dateOcc", MySqlDbType.Date).Value = dateOccurence;
            connexion.Commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
            connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
            connexion.Commande.Parameters.Add("@action", MySqlDbType.Int16).Value = (int)action;
            connexion.Commande.Parameters.Add("@prov", MySqlDbType.Int16).Value = (int)provenance;
            // The first value is null, so the row's id is not taken from idSuiviHoraire. The rest
            // are positional and must match the table's column order, with the three enums stored
            // as integers, e.g. Action.reporte as 2.
            connexion.Commande.CommandText = "insert into suivi_horaire values(null, @date, @idUser, @idTransac, @idClient, @idVendeur, @idFs, @idStatut, @dateOcc, @type, @idSucc, @action, @prov);";

            connexion.ExecuteNonQuery();
        }

        private void Insert2(MySqlCommand commande)
        {
            // Runs the same insert as Insert but on the given command and never opens or closes
            // its connection, so the connection's state is left to the caller.
            commande.Parameters.Add("@date", MySqlDbType.Datetime).Value = date;
            commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
            commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
            commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
            commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFournService;
            commande.Parameters.Add("@idStatut", MySqlDbType.Int32).Value = idStatut;
            commande.Parameters.Add("@dateOcc", MySqlDbType.Date).Value = dateOccurence;
            commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
            commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
            commande.Parameters.Add("@action", MySqlDbType.Int16).Value = (int)action;
            commande.Parameters.Add("@prov", MySqlDbType.Int16).Value = (int)provenance;
            commande.CommandText = "insert into suivi_horaire values(null, @date, @idUser, @idTransac, @idClient," +
                " @idVendeur, @idFs, @idStatut, @dateOcc, @type, @idSucc, @action, @prov);";

            commande.ExecuteNonQuery();
            // Clearing after execution lets the caller reuse the command for its next statement
            // without these twelve parameters colliding with its own.
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Pour l'application mobile
        /// </summary>
        /// <param name="database"></param>
        /// <param name="address"></param>
        public void InsertDuMobile(string database = null, string address = null)
        {

            // Inside this block the local connexion is a new Connexion built from the optional
            // database and address. It shadows the static field, so this insert never touches the
            // shared command.
            using (Connexion connexion = new Connexion(database, address))
            {

                MySqlCommand commande = connexion.MySqlCommande;

                commande.Parameters.Add("@date", MySqlDbType.Datetime).Value = date;
                commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
                commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFournService;
                commande.Parameters.Add("@idStatut", MySqlDbType.Int32).Value = idStatut;
                commande.Parameters.Add("@dateOcc", MySqlDbType.Date).Value = dateOccurence;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                commande.Parameters.Add("@action", MySqlDbType.Int16).Value = (int)action;
                commande.Parameters.Add("@prov", MySqlDbType.Int16).Value = (int)provenance;
                commande.CommandText = "insert into suivi_horaire values(null, @date, @idUser, @idTransac, @idClient," +
                    " @idVendeur, @idFs, @idStatut, @dateOcc, @type, @idSucc, @action, @prov);";

                // The connection is opened just for this statement and closed right after it, and
                // the using block disposes the Connexion when it ends.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Converti en string l'action sur l'horaire
        /// </summary>
        /// <returns></returns>
        public string ActionPoseeToString()
        {
            // Returns the label in the current language. The same strings appear in GetLstAction,
            // GetAction maps them back and GetActionPoseeToString repeats them, so a label changed
            // here must change in all three places.
            switch (action)
            {
                case Action.annule:
                    if (Langue.IsAnglais())
                        return "Canceled";
                    else
                        return "Annulé";
                case Action.changementFS:
                    if (Langue.IsAnglais())
                        return "Change of service provider";
                    else
                        return "Changement de fournisseur de service";
                case Action.changementStatut:
                    if (Langue.IsAnglais())
                        return "Change of status";
                    else
                        return "Changement de statut";
                case Action.changementType:
                    if (Langue.IsAnglais())
                        return "Change of schedule type";
                    else
                        return "Changement de type de l'horaire";
                case Action.nouvelleOccurence:
                    if (Langue.IsAnglais())
                        return "New date to schedule";
                    else
                        return "Nouvelle date à l'horaire";
                case Action.reporte:
                    if (Langue.IsAnglais())
                        return "Postponed";
                    else
                        return "Reporté";
                // Reached only when an integer outside 0 to 5 has been cast to Action, such as a
                // stored value read back by GetLstSuivi.
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Converti en string le type de l'horaire
        /// </summary>
        /// <returns></returns>
        public string TypeToString()
        {
            // Installation and Rendez-vous carry the same label in both languages, so only the
            // other two branches check Langue.
            switch (type)
            {
                case InstallationAssignation.Type.cueillette:
                    if (Langue.IsAnglais())
                        return "Pick up";
                    else
                        return "Cueillette";
                case InstallationAssignation.Type.installation:
                    return "Installation";
                case InstallationAssignation.Type.livraison:
                    if (Langue.IsAnglais())
                        return "Delivery";
                    else
                        return "Livraison";
                case InstallationAssignation.Type.rendezvous:
                    return "Rendez-vous";
                // Any value not matched above yields an empty string.
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Converti en string l'action sur l'horaire
        /// </summary>
        /// <returns></returns>
        public string GetActionPoseeToString
        {
            // Same mapping as ActionPoseeToString, exposed as a read-only property; the two must
            // be kept identical.
            get
            {
                switch (action)
                {
                    case Action.annule:
                        if (Langue.IsAnglais())
                            return "Canceled";
                        else
                            return "Annulé";
                    case Action.changementFS:
                        if (Langue.IsAnglais())
                            return "Change of service provider";
                        else
                            return "Changement de fournisseur de service";
                    case Action.changementStatut:
                        if (Langue.IsAnglais())
                            return "Change of status";
                        else
                            return "Changement de statut";
                    case Action.changementType:
                        if (Langue.IsAnglais())
                            return "Change of schedule type";
                        else
                            return "Changement de type de l'horaire";
                    case Action.nouvelleOccurence:
                        if (Langue.IsAnglais())
                            return "New date to schedule";
                        else
                            return "Nouvelle date à l'horaire";
                    case Action.reporte:
                        if (Langue.IsAnglais())
                            return "Postponed";
                        else
                            return "Reporté";
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// Converti en string le type de l'horaire
        /// </summary>
        /// <returns></returns>
        public string GetTypeToString
        {
            // Same mapping as TypeToString, exposed as a read-only property.
            get
            {
                switch (type)
                {
                    case InstallationAssignation.Type.cueillette:
                        if (Langue.IsAnglais())
                            return "Pick up";
                        else
                            return "Cueillette";
                    case InstallationAssignation.Type.installation:
                        return "Installation";
                    case InstallationAssignation.Type.livraison:
                        if (Langue.IsAnglais())
                            return "Delivery";
                        else
                            return "Livraison";
                    case InstallationAssignation.Type.rendezvous:
                        return "Rendez-vous";
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// Labels the Provenance in the current language; Transaction reads the same in both.
        /// </summary>
        public string ProvenaceToString()
        {
            switch (provenance)
            {
                case Provenance.horaire:
                    if (Langue.IsAnglais())
                        return "Schedule";
                    else
                        return "Horaire";
                case Provenance.livraison:
                    if (Langue.IsAnglais())
                        return "Delivery slip";
                    else
                        return "Bon de livraison";
                case Provenance.livraisonEnCours:
                    if (Langue.IsAnglais())
                        return "Delivery slips in progress";
                    else
                        return "Bons de livraison en cours";
                case Provenance.transaction:
                    return "Transaction";
                default:
                    return string.Empty;
            }
        }
        #endregion Méthodes

        #region Statiques

        #region Requêtes
        /// <summary>
        /// Retourne la liste des suivis selon les paramètres
        /// </summary>
        /// <param name="idUsager"></param>
        /// <param name="action"></param>
        /// <param name="succ"></param>
        /// <param name="idFs"></param>
        /// <param name="du"></param>
        /// <param name="au"></param>
        /// <returns></returns>
        public static List<SuiviHoraire> GetLstSuivi(int idTransaction, int idUsager, int action, int succ, int idFs, DateTime du,
            DateTime au)
        {
            // A date equal to DateTime(1,1,1), the default DateTime value, means no bound; only a
            // real date adds a parameter here and a matching condition below.
            if (du.Date != new DateTime(1, 1, 1).Date)
                connexion.Commande.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
            if (au.Date != new DateTime(1, 1, 1).Date)
                connexion.Commande.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;
            // Zero or negative ids mean no filter on that column.
            if (idFs > 0)
                connexion.Commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFs;
            if (succ > 0)
                connexion.Commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = succ;
            // The action filter uses -1 as its no-filter value rather than 0, because 0 is a real
            // action, nouvelleOccurence.
            if (action > -1)
                connexion.Commande.Parameters.Add("@action", MySqlDbType.Int16).Value = action;
            if (idUsager > 0)
                connexion.Commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
            if (idTransaction > 0)
                connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;

            // Column order here is the argument order of the display constructor in the loop
            // below. A client's name is nom alone when type_client is 1, and prenom plus nom
            // otherwise. ifnull turns missing left-joined values into '' or 0, so the reader's
            // typed getters do not receive NULL for them. The inner joins to seller, client, user
            // and branch drop any follow-up whose ids have no match, and where 1 = 1 lets every
            // optional filter start with and.
            connexion.Commande.CommandText = "select h.idsuivi_horaire, h.date, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), " +
                "concat(v.prenom, ' ', v.nom), h.date_occurence, ifnull(fs.nom_affichage, ''), " +
                "h.action, ifnull(ty.descriptionfr, ''), ifnull(ty.descriptionan, ''), h.type, concat(u.prenom, ' ', u.nom), s.nom, h.provenance, ifnull(t.reference, 0)" +
                ", ifnull(fs.cle_tri, ''), h.idsuccursale " +
                " from suivi_horaire as h " +
                "join usager as v on v.id = h.idvendeur " +
                "join client_s as c on c.idclient = h.idclient " +
                " left join fournisseur_s as fs on fs.idfournisseur = h.idfourn_service " +
                " left join typeentite as ty on ty.id = h.idstatut " +
                " join usager as u on u.id = h.idusager " +
                " join succursale as s on s.numero = h.idsuccursale " +
                " left join transactions as t on t.idtransactions = h.idtransaction where 1 = 1 ";

            // Each condition is appended under the same test that added its parameter above, so
            // the two blocks must stay in step, or a placeholder is left unbound. For example,
            // idUsager 5 with action 2 and every other filter off adds only "and h.idusager =
            // @idUser and h.action = @action", listing the reporte entries recorded by user 5.
            if (idTransaction > 0)
                connexion.Commande.CommandText += "and h.idtransaction = @idTransac ";
            if (idUsager > 0)
                connexion.Commande.CommandText += "and h.idusager = @idUser ";
            if (action > -1)
                connexion.Commande.CommandText += "and h.action = @action ";
            if (succ > 0)
                connexion.Commande.CommandText += "and h.idsuccursale = @succ ";
            if (idFs > 0)
                connexion.Commande.CommandText += "and h.idfourn_service = @idFs ";
            // Only the date part of date_occurence is compared, so both bounds include their whole
            // day.
            if (du.Date != new DateTime(1, 1, 1).Date)
                connexion.Commande.CommandText += "and date(h.date_occurence) >= date(@du) ";
            if (au.Date != new DateTime(1, 1, 1).Date)
                connexion.Commande.CommandText += "and date(h.date_occurence) <= date(@au) ";

            MySqlDataReader lecteur = connexion.ExecuteReader();

            List<SuiviHoraire> lstSuivi = new List<SuiviHoraire>();
            while (lecteur.Read())
            {
                // Enum columns are read as Int16 and cast, so an out-of-range stored integer still
                // produces an object, and its label methods then return an empty string.
                lstSuivi.Add(
                    new SuiviHoraire(
                    lecteur.GetInt32(0),
                    lecteur.GetDateTime(1),
                    lecteur.GetString(2),
                    lecteur.GetString(3),
                    lecteur.GetDateTime(4),
                    lecteur.GetString(5),
                    (Action)lecteur.GetInt16(6),
                    lecteur.GetString(7),
                    lecteur.GetString(8),
                    (InstallationAssignation.Type)lecteur.GetInt16(9),
                    lecteur.GetString(10),
                    lecteur.GetString(11),
                    (Provenance)lecteur.GetInt16(12),
                    lecteur.GetInt32(13),
                    lecteur.GetString(14),
                    lecteur.GetInt32(15)
                    ));
            }

            // All rows are put into the list before Fermer and ViderParametres are called, so
            // nothing returned depends on the reader staying open.
            connexion.Fermer();
            connexion.ViderParametres();

            return lstSuivi;
        }
        #endregion Requêtes

        #region Autres
        /// <summary>
        /// Retourne tout les actions possibles en string
        /// Dépendemment de la langue
        /// </summary>
        /// <returns></returns>
        public static string[] GetLstAction()
        {
            // The order here (annulé first, reporté last) is not the enum order, so an index into
            // this array is not an Action value: index 0, Canceled, is annule, which is 1. Convert
            // a chosen label with GetAction before passing it to GetLstSuivi.
            if (Langue.IsAnglais())
                return new string[] { "Canceled", "Change of service provider", "Change of status", "Change of schedule type",
                   "New date to schedule", "Postponed" };
            else
                return new string[] { "Annulé", "Changement de fournisseur de service", "Changement de statut", "Changement de type de l'horaire",
                   "Nouvelle date à l'horaire", "Reporté" };
        }

        /// <summary>
        /// Retourne le type de l'action selon la chaîne de caractères passé en argument
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public static Action GetAction(string action)
        {
            // Accepts the label in either language, so it works whichever language produced the
            // string.
            switch (action)
            {
                case "Canceled":
                case "Annulé":
                    return Action.annule;
                case "Change of service provider":
                case "Changement de fournisseur de service":
                    return Action.changementFS;
                case "Change of status":
                case "Changement de statut":
                    return Action.changementStatut;
                case "Change of schedule type":
                case "Changement de type de l'horaire":
                    return Action.changementType;
                case "New date to schedule":
                case "Nouvelle date à l'horaire":
                    return Action.nouvelleOccurence;
                case "Postponed":
                case "Reporté":
                    return Action.reporte;
                default:
                    // Any unrecognised text, including an empty or null string, falls back to
                    // changementStatut rather than failing.
                    return Action.changementStatut;
            }
        }
        #endregion Autres

        #endregion Statiques
    }
}
