/*
 * Loads, saves and lists service calls stored in the MySQL table appelservice, and links them to
 * transactions through appelservice_transaction. Most static methods share one static connexion:
 * each one sets CommandText and parameters on its Commande, runs it with ExecuteReader or
 * ExecuteNonQuery, and then calls Fermer. The full constructor takes its arguments in the same
 * order as columns 0 to 25 of appelservice, so the select * readers can map a row by position.
 * EnregistrerAppelService looks the call up by id, then either updates it or inserts it. After an
 * insert it reads back the new id and sends a notification to each member of the service-call
 * notification group. GetLstTransactionPourAppel reuses this class to carry transaction rows,
 * filling the fields grouped under the old attributes region.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using Auth = RENSATIX.Auth;
using Comptabilite = RENSATIX.Comptabilite;
using System.Drawing.Imaging;
using System.Linq;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Classe de RENSATIX pour gérer les appels de service (service après-vente)
    /// </summary>
    public partial class AppelService
    {
        /// <summary>
        /// Single instance shared by every static method except UpdateNumClient; the instance
        /// method Fermer opens its own Connexion instead.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Row key. EnregistrerAppelService uses it to choose between UPDATE and INSERT, and
        /// overwrites it with the new key after an insert.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// Written by the INSERT only: the UPDATE in EnregistrerAppelService does not list numero
        /// in its SET clause, so changing it on an existing call is not saved.
        /// </summary>
        public int numero { get; set; }
        /// <summary>
        /// Holds the client number for calls, since the search query joins it to client_s.numero.
        /// GetLstTransactionPourAppel stores a customer display name here instead.
        /// </summary>
        public string client { get; set; }
        public int reference { get; set; }
        public string reclamation { get; set; }
        /// <summary>
        /// Fermer writes 2 into this column to close a call.
        /// </summary>
        public int statut { get; set; }
        public int typeAppel { get; set; }
        /// <summary>
        /// The date fields are not nullable and the readers fill them with GetDateTime.
        /// </summary>
        public DateTime dateOuverture { get; set; }
        public DateTime dateFermeture { get; set; }
        public int representant { get; set; }
        public DateTime dateRemiseFournisseur { get; set; }
        public DateTime dateRemiseFS { get; set; }
        public int fournisseurService { get; set; }
        public string fournisseur { get; set; }
        public string factureFournisseur { get; set; }
        public double coutMateriel { get; set; }
        public double coutMO { get; set; }
        public string livraisonNom { get; set; }
        public string livraisonAdresse1 { get; set; }
        public string livraisonAdresse2 { get; set; }
        public string livraisonAdresse3 { get; set; }
        public string description { get; set; }
        public string suivi { get; set; }
        public string notePrivee { get; set; }
        public int assignation { get; set; }
        public int ouvertPar { get; set; }
        /// <summary>
        /// The only nullable date. EnregistrerAppelService writes it to column date_suivi on update
        /// and as the last INSERT value, but none of the readers here set it.
        /// </summary>
        public DateTime? dateDu { get; set; }


        #region Attributes from old AppelService
        /// <summary>
        /// Display name built by the search query; the full constructor sets it to an empty string.
        /// </summary>
        public string NomClient { get; set; }
        /// <summary>
        /// A field separate from the reference property. GetLstTransactionPourAppel fills it with
        /// the transaction's reference.
        /// </summary>
        public int Reference;
        public string NomRep { get; set; }
        /// <summary>
        /// Text forms of numero and reference, filled from the search query, which casts both
        /// columns to char.
        /// </summary>
        public string strNumero { get; set; }
        public string strReference { get; set; }
        /// <summary>
        /// The transaction fields below are filled only by GetLstTransactionPourAppel, one object
        /// per linked transaction.
        /// </summary>
        public int IdTransaction;
        public int IdGroupeTaxes;
        public int IdRecevable;
        public DateTime DateTransaction;
        public DateTime DateFacture;
        public string Facture;
        /// <summary>
        /// Read with GetDecimal from transaction.totaltransaction.
        /// </summary>
        public decimal Total;
        public Transaction.TypeDeTransaction TypeTransaction;
        public string NomFournisseur;
        public string NomClientVm;
        public int NbrTransactions;
        #endregion

        #region Constructors
        /// <summary>
        /// The parameter order matches columns 0 to 25 of appelservice as read positionally by
        /// GetListeAppelServiceParReference and the four navigation methods. It also clears
        /// NomClient and NomRep to empty strings so the display fields are never null.
        /// </summary>
        public AppelService(int id, int numero, string client, int reference, string reclamation, int statut, int typeAppel, DateTime dateOuverture, DateTime dateFermeture, int representant, DateTime dateRemiseFournisseur, DateTime dateRemiseFS, int fournisseurService, string fournisseur, string factureFournisseur, double coutMateriel, double coutMO, string livraisonNom, string livraisonAdresse1, string livraisonAdresse2, string livraisonAdresse3, string description, string suivi, string notePrivee, int assignation, int ouvertPar)
        {
            this.id = id;
            this.numero = numero;
            this.client = client;
            this.reference = reference;
            this.reclamation = reclamation;
            this.statut = statut;
            this.typeAppel = typeAppel;
            this.dateOuverture = dateOuverture;
            this.dateFermeture = dateFermeture;
            this.representant = representant;
            this.dateRemiseFournisseur = dateRemiseFournisseur;
            this.dateRemiseFS = dateRemiseFS;
            this.fournisseurService = fournisseurService;
            this.fournisseur = fournisseur;
            this.factureFournisseur = factureFournisseur;
            this.coutMateriel = coutMateriel;
            this.coutMO = coutMO;
            this.livraisonNom = livraisonNom;
            this.livraisonAdresse1 = livraisonAdresse1;
            this.livraisonAdresse2 = livraisonAdresse2;
            this.livraisonAdresse3 = livraisonAdresse3;
            this.description = description;
            this.suivi = suivi;
            this.notePrivee = notePrivee;
            this.assignation = assignation;
            this.ouvertPar = ouvertPar;
            this.NomClient = "";
            this.NomRep = "";
        }

        /// <summary>
        /// Sets only id and numero; strings stay null, numbers 0 and dates DateTime.MinValue.
        /// </summary>
        public AppelService(int id, int numero)
        {
            this.id = id;
            this.numero = numero;
        }

        /// <summary>
        /// Used by GetLstTransactionPourAppel, which then fills the transaction fields one by one.
        /// </summary>
        public AppelService()
        {

        }

        #endregion

        #region Old AppelService constructor

        /// <summary>
        /// Takes numero and reference as strings because the search query casts them to char. The
        /// numeric numero and reference properties therefore stay 0 on objects built this way.
        /// </summary>
        public AppelService(String numero, String client, String nomClient, String reference, String nomRep,
            String livNom, String liv1, String liv2, String liv3, int statut, int idTypeAppel, String noReclamation)
        {
            this.strNumero = numero;
            this.client = client;
            this.NomClient = nomClient;
            this.strReference = reference;
            this.NomRep = nomRep;
            this.livraisonNom = livNom;
            this.livraisonAdresse1 = liv1;
            this.livraisonAdresse2 = liv2;
            this.livraisonAdresse3 = liv3;
            this.statut = statut;
            this.typeAppel = idTypeAppel;
            this.reclamation = noReclamation;
        }

        #endregion

        #region Old Methods
        /// <summary>
        /// Closes this call by writing statut 2 on the row whose key is this object's id. It uses
        /// its own Connexion rather than the shared one.
        /// </summary>
        public void Fermer()
        {
            using (Connexion conn = new Connexion())
            {
                MySqlCommand commande = conn.MySqlCommande;

                // The id parameter is bound before the text is set; the order does not matter
                // because both are read only at execution.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "update appelservice set statut = 2 where id = @id;";

                // The connection is opened and closed around the single statement inside the using
                // block.
                commande.Connection.Open();
                commande.ExecuteNonQuery(); 
                commande.Connection.Close();

                // Empties the command's parameters once the update has run.
                commande.Parameters.Clear();
            }
        }


        /// <summary>
        /// Returns one entry per service call for the search screen. Because both joins are inner
        /// joins, a call whose representant has no usager row, or whose client has no client_s row,
        /// is left out.
        /// </summary>
        public static List<AppelService> GetListeAppelServicePourRecherche()
        {
            List<AppelService> lstAppelService = new List<AppelService>();
            // NomClient is nom alone when type_client is 1; otherwise it is prenom and nom joined
            // by a space, each replaced by '' when NULL. For example, prenom A and nom B give "A
            // B", while a NULL prenom gives " B" with a leading space.
            connexion.Commande.CommandText = "SELECT cast(aps.numero as char) as numero, aps.Client as client, " +
                "if (cl.type_client = 1, ifnull(cl.nom, ''), concat(ifnull(cl.prenom, ''), ' ', ifnull(cl.nom, ''))) as NomClient, " +
                "cast(aps.reference as char) as reference, " +
                "ifnull(us.nomusager,\"\") as NomRep, " +
                "aps.livraisonnom, aps.livraisonadresse1, aps.livraisonadresse2, aps.livraisonadresse3, " +
                "aps.statut, aps.TypeAppel,aps.Reclamation " +
                "FROM appelservice aps join usager us on (aps.representant = us.id) " +
                "join client_s cl on aps.Client = cl.numero;";

            // The reader columns follow the select list: 0 to 4 are numero, client, NomClient,
            // reference and NomRep; 5 to 8 are delivery fields; 9 is statut, 10 TypeAppel and 11
            // Reclamation.
            MySqlDataReader reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                // GetString is used for columns 5 to 8 and 11, which are not wrapped in ifnull, so
                // a NULL in any of them makes the read throw.
                AppelService appelService = new AppelService(
                        reader.GetString(0),
                        reader.GetString(1),
                        reader.GetString(2),
                        reader.GetString(3),
                        reader.GetString(4),
                        reader.GetString(5),
                        reader.GetString(6),
                        reader.GetString(7),
                        reader.GetString(8),
                        reader.GetInt32(9),
                        reader.GetInt32(10), reader.GetString(11));

                lstAppelService.Add(appelService);
            }
            // Fermeture de la connexion
            connexion.Fermer();

            // An empty list is returned when no row matches.
            return lstAppelService;
        }

        #endregion



        /// <summary>
        /// Méthode pour récupérer tous les appelservice sur la base de la référence
        /// </summary>
        /// <param name="reference"></param>
        /// <returns></returns>
        public static List<AppelService> GetListeAppelServiceParReference(String reference, int idTransac)
        {
            // Returns the calls whose reference equals the given text, or that are linked to
            // idTransac through appelservice_transaction. The left join keeps calls with no link,
            // group by appel.id collapses a call that matches through several link rows, and the
            // newest ids come first.
            List<AppelService> lstAppelService = new List<AppelService>();
            connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
            connexion.Commande.Parameters.Add("@reference", MySqlDbType.String).Value = reference;
            connexion.Commande.CommandText = "SELECT appel.* FROM appelservice as appel left join appelservice_transaction as lien on lien.idappelservice = appel.id " +
                "WHERE reference = @reference or lien.idtransaction = @idtransac group by appel.id order by Id desc";

            // Columns 0 to 25 of appel.* are passed by position to the full constructor, so the
            // table's column order must match that constructor.
            MySqlDataReader reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                AppelService appelService = new AppelService(
                        reader.GetInt32(0),
                        reader.GetInt32(1),
                        reader.GetString(2),
                        reader.GetInt32(3),
                        reader.GetString(4),
                        reader.GetInt32(5),
                        reader.GetInt32(6),
                        reader.GetDateTime(7),
                        reader.GetDateTime(8),
                        reader.GetInt32(9),
                        reader.GetDateTime(10),
                        reader.GetDateTime(11),
                        reader.GetInt32(12),
                        reader.GetString(13),
                        reader.GetString(14),
                        reader.GetDouble(15),
                        reader.GetDouble(16),
                        reader.GetString(17),
                        reader.GetString(18),
                        reader.GetString(19),
                        reader.GetString(20),
                        reader.GetString(21),
                        reader.GetString(22),
                        reader.GetString(23),
                        reader.GetInt32(24),
                        reader.GetInt32(25));

                lstAppelService.Add(appelService);
            }
            // Fermeture de la connexion
            connexion.Fermer();

            // An empty list is returned when neither the reference nor the transaction matches.
            return lstAppelService;
        }

        /// <summary>
        /// Méthode pour récupérer l'appelservice suivant
        /// </summary>
        /// <param name="id"></param>
        public static AppelService GetAppelServiceProchain(int id)
        {
            // Finds the call with the smallest id above the given one. For ids 8, 10 and 13, id 10
            // gives 13. For id 13 the subquery yields NULL, so no row matches and null is
            // returned.
            connexion.Commande.CommandText = "select * from appelservice where Id = (select min(Id) from appelservice where Id > @id)";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = id;
            // Reads the whole row positionally into the full constructor, as in
            // GetListeAppelServiceParReference.
            MySqlDataReader reader = connexion.ExecuteReader();
            if (reader.Read())
            {
                AppelService appelService = new AppelService(
                        reader.GetInt32(0),
                        reader.GetInt32(1),
                        reader.GetString(2),
                        reader.GetInt32(3),
                        reader.GetString(4),
                        reader.GetInt32(5),
                        reader.GetInt32(6),
                        reader.GetDateTime(7),
                        reader.GetDateTime(8),
                        reader.GetInt32(9),
                        reader.GetDateTime(10),
                        reader.GetDateTime(11),
                        reader.GetInt32(12),
                        reader.GetString(13),
                        reader.GetString(14),
                        reader.GetDouble(15),
                        reader.GetDouble(16),
                        reader.GetString(17),
                        reader.GetString(18),
                        reader.GetString(19),
                        reader.GetString(20),
                        reader.GetString(21),
                        reader.GetString(22),
                        reader.GetString(23),
                        reader.GetInt32(24),
                        reader.GetInt32(25));

                // Fermeture de la connexion
                connexion.Fermer();


                // Fermer is called on both paths, before returning the call or null.
                return appelService;
            }
            // Fermeture de la connexion
            connexion.Fermer();

            return null;
        }

        /// <summary>
        /// Méthode pour récupérer l'appelservice précédent
        /// </summary>
        /// <param name="id"></param>
        public static AppelService GetAppelServicePrecedent(int id)
        {
            // Mirror of GetAppelServiceProchain using the largest id below the given one. For ids
            // 8, 10 and 13, id 10 gives 8, and id 8 yields no row and returns null.
            connexion.Commande.CommandText = "select * from appelservice where Id = (select max(Id) from appelservice where Id < @id)";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = id;

            MySqlDataReader reader = connexion.ExecuteReader();
            if (reader.Read())
            {
                AppelService appelService = new AppelService(
                        reader.GetInt32(0),
                        reader.GetInt32(1),
                        reader.GetString(2),
                        reader.GetInt32(3),
                        reader.GetString(4),
                        reader.GetInt32(5),
                        reader.GetInt32(6),
                        reader.GetDateTime(7),
                        reader.GetDateTime(8),
                        reader.GetInt32(9),
                        reader.GetDateTime(10),
                        reader.GetDateTime(11),
                        reader.GetInt32(12),
                        reader.GetString(13),
                        reader.GetString(14),
                        reader.GetDouble(15),
                        reader.GetDouble(16),
                        reader.GetString(17),
                        reader.GetString(18),
                        reader.GetString(19),
                        reader.GetString(20),
                        reader.GetString(21),
                        reader.GetString(22),
                        reader.GetString(23),
                        reader.GetInt32(24),
                        reader.GetInt32(25));

                // Fermeture de la connexion
                connexion.Fermer();

                return appelService;
            }
            // Fermeture de la connexion
            connexion.Fermer();
            return null;

        }

        /// <summary>
        /// Méthode pour récupérer le premier appelservice
        /// </summary>
        public static AppelService GetAppelServicePremier()
        {
            // The lowest id in the table. An empty table makes min(Id) NULL, so the method returns
            // null.
            connexion.Commande.CommandText = "select * from appelservice where Id = (select min(Id) from appelservice)";

            MySqlDataReader reader = connexion.ExecuteReader();
            if (reader.Read())
            {
                AppelService appelService = new AppelService(
                        reader.GetInt32(0),
                        reader.GetInt32(1),
                        reader.GetString(2),
                        reader.GetInt32(3),
                        reader.GetString(4),
                        reader.GetInt32(5),
                        reader.GetInt32(6),
                        reader.GetDateTime(7),
                        reader.GetDateTime(8),
                        reader.GetInt32(9),
                        reader.GetDateTime(10),
                        reader.GetDateTime(11),
                        reader.GetInt32(12),
                        reader.GetString(13),
                        reader.GetString(14),
                        reader.GetDouble(15),
                        reader.GetDouble(16),
                        reader.GetString(17),
                        reader.GetString(18),
                        reader.GetString(19),
                        reader.GetString(20),
                        reader.GetString(21),
                        reader.GetString(22),
                        reader.GetString(23),
                        reader.GetInt32(24),
                        reader.GetInt32(25));

                // Fermeture de la connexion
                connexion.Fermer();

                return appelService;
            }
            // Fermeture de la connexion
            connexion.Fermer();
            return null;
        }

        /// <summary>
        /// Méthode pour récupérer le dernier appelservice
        /// </summary>
        public static AppelService GetAppelServiceDernier()
        {
            // The highest id in the table. An empty table returns null, as in
            // GetAppelServicePremier.
            connexion.Commande.CommandText = "select * from appelservice where Id = (select max(Id) from appelservice)";

            MySqlDataReader reader = connexion.ExecuteReader();
            if (reader.Read())
            {
                AppelService appelService = new AppelService(
                        reader.GetInt32(0),
                        reader.GetInt32(1),
                        reader.GetString(2),
                        reader.GetInt32(3),
                        reader.GetString(4),
                        reader.GetInt32(5),
                        reader.GetInt32(6),
                        reader.GetDateTime(7),
                        reader.GetDateTime(8),
                        reader.GetInt32(9),
                        reader.GetDateTime(10),
                        reader.GetDateTime(11),
                        reader.GetInt32(12),
                        reader.GetString(13),
                        reader.GetString(14),
                        reader.GetDouble(15),
                        reader.GetDouble(16),
                        reader.GetString(17),
                        reader.GetString(18),
                        reader.GetString(19),
                        reader.GetString(20),
                        reader.GetString(21),
                        reader.GetString(22),
                        reader.GetString(23),
                        reader.GetInt32(24),
                        reader.GetInt32(25));

                // Fermeture de la connexion
                connexion.Fermer();

                return appelService;
            }
            // Fermeture de la connexion
            connexion.Fermer();
            return null;
        }

        /// <summary>
        /// Méthode permettant de récupérer le numéro d'AS par son Id
        /// </summary>
        /// <param name="id">Id de l'appel de service</param>
        public static string GetNumeroParId(int id)
        {
            // Returns numero as a decimal string, for example 1042 gives "1042".
            connexion.Commande.CommandText = "select numero from appelservice where id = " + id + ";";

            // Exécution de la requête
            MySqlDataReader st = connexion.ExecuteReader();
            // Stays empty when no row has this id, so callers get "" rather than null.
            String aRetourner = string.Empty;

            if (st.Read())
                aRetourner = Convert.ToString(st.GetInt32(0));

            // Fermeture de la connexion
            connexion.Fermer();

            return aRetourner;
        }
        /// <summary>
        /// Méthode pour récupérer l'id d'un appelservice en le mettant à jour ou en le créant
        /// </summary>
        /// <param name="As"></param>
        /// <returns></returns>
        public static int EnregistrerAppelService(AppelService As)
        {

            // On vérifie s'il faut mettre à jour ou insérer l'appel de service
            if (Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(As.id) != null)
            {
                // Paramètres de la requête
                connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
                // Both branches bind the same 27 parameters; only the SQL text and what follows
                // differ.
                connexion.Commande.Parameters.Add("@numero", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@client", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@reference", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@reclamation", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@statut", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@typeAppel", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@dateOuverture", MySqlDbType.Date);
                connexion.Commande.Parameters.Add("@dateFermeture", MySqlDbType.Date);
                connexion.Commande.Parameters.Add("@representant", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@dateRemiseFournisseur", MySqlDbType.Date);
                connexion.Commande.Parameters.Add("@dateRemiseFS", MySqlDbType.Date);
                connexion.Commande.Parameters.Add("@fournisseurService", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@fournisseur", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@factureFournisseur", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@coutMateriel", MySqlDbType.Double);
                connexion.Commande.Parameters.Add("@coutMO", MySqlDbType.Double);
                connexion.Commande.Parameters.Add("@livraisonNom", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@livraisonAdresse1", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@livraisonAdresse2", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@livraisonAdresse3", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@description", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@suivi", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@notePrivee", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@assignation", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@ouvertPar", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@dateDu", MySqlDbType.DateTime);

                // Valeurs des paramètres
                connexion.Commande.Parameters["@id"].Value = As.id;
                connexion.Commande.Parameters["@numero"].Value = As.numero;
                connexion.Commande.Parameters["@client"].Value = As.client;
                connexion.Commande.Parameters["@reference"].Value = As.reference;
                connexion.Commande.Parameters["@reclamation"].Value = As.reclamation;
                connexion.Commande.Parameters["@statut"].Value = As.statut;
                connexion.Commande.Parameters["@typeAppel"].Value = As.typeAppel;
                connexion.Commande.Parameters["@dateOuverture"].Value = As.dateOuverture;
                connexion.Commande.Parameters["@dateFermeture"].Value = As.dateFermeture;
                connexion.Commande.Parameters["@representant"].Value = As.representant;
                connexion.Commande.Parameters["@dateRemiseFournisseur"].Value = As.dateRemiseFournisseur;
                connexion.Commande.Parameters["@dateRemiseFS"].Value = As.dateRemiseFS;
                connexion.Commande.Parameters["@fournisseurService"].Value = As.fournisseurService;
                connexion.Commande.Parameters["@fournisseur"].Value = As.fournisseur;
                connexion.Commande.Parameters["@factureFournisseur"].Value = As.factureFournisseur;
                connexion.Commande.Parameters["@coutMateriel"].Value = As.coutMateriel;
                connexion.Commande.Parameters["@coutMO"].Value = As.coutMO;
                connexion.Commande.Parameters["@livraisonNom"].Value = As.livraisonNom;
                connexion.Commande.Parameters["@livraisonAdresse1"].Value = As.livraisonAdresse1;
                connexion.Commande.Parameters["@livraisonAdresse2"].Value = As.livraisonAdresse2;
                connexion.Commande.Parameters["@livraisonAdresse3"].Value = As.livraisonAdresse3;
                connexion.Commande.Parameters["@description"].Value = As.description;
                connexion.Commande.Parameters["@suivi"].Value = As.suivi;
                connexion.Commande.Parameters["@notePrivee"].Value = As.notePrivee;
                connexion.Commande.Parameters["@assignation"].Value = As.assignation;
                connexion.Commande.Parameters["@ouvertPar"].Value = As.ouvertPar;
                connexion.Commande.Parameters["@dateDu"].Value = As.dateDu;

                // Updates every column except numero. @numero is bound but not referenced, and
                // dateDu is stored in column date_suivi.
                connexion.Commande.CommandText = "UPDATE appelservice SET client=@client,reference=@reference,reclamation=@reclamation,statut=@statut,typeAppel=@typeAppel,dateOuverture=@dateOuverture,dateFermeture=@dateFermeture,representant=@representant,dateRemiseFournisseur=@dateRemiseFournisseur,dateRemiseFS=@dateRemiseFS,fournisseurService=@fournisseurService,fournisseur=@fournisseur,factureFournisseur=@factureFournisseur,coutMateriel=@coutMateriel,coutMO=@coutMO,livraisonNom=@livraisonNom,livraisonAdresse1=@livraisonAdresse1,livraisonAdresse2=@livraisonAdresse2,livraisonAdresse3=@livraisonAdresse3,description=@description,suivi=@suivi,notePrivee=@notePrivee,assignation=@assignation,ouvertPar=@ouvertPar,date_suivi= @dateDu  WHERE Id = @id;";

                // The update branch returns the id it was given unchanged.
                connexion.ExecuteNonQuery();
                /// et on retourne son ID
                return As.id;
            }
            else
            {
                // Paramètres de la requête
                connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
                // Insert branch: reached when GetAppelServiceParId finds nothing for As.id.
                connexion.Commande.Parameters.Add("@numero", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@client", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@reference", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@reclamation", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@statut", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@typeAppel", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@dateOuverture", MySqlDbType.Date);
                connexion.Commande.Parameters.Add("@dateFermeture", MySqlDbType.Date);
                connexion.Commande.Parameters.Add("@representant", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@dateRemiseFournisseur", MySqlDbType.Date);
                connexion.Commande.Parameters.Add("@dateRemiseFS", MySqlDbType.Date);
                connexion.Commande.Parameters.Add("@fournisseurService", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@fournisseur", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@factureFournisseur", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@coutMateriel", MySqlDbType.Double);
                connexion.Commande.Parameters.Add("@coutMO", MySqlDbType.Double);
                connexion.Commande.Parameters.Add("@livraisonNom", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@livraisonAdresse1", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@livraisonAdresse2", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@livraisonAdresse3", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@description", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@suivi", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@notePrivee", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@assignation", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@ouvertPar", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@dateDu", MySqlDbType.DateTime);

                // Valeurs des paramètres
                connexion.Commande.Parameters["@id"].Value = As.id;
                connexion.Commande.Parameters["@numero"].Value = As.numero;
                connexion.Commande.Parameters["@client"].Value = As.client;
                connexion.Commande.Parameters["@reference"].Value = As.reference;
                connexion.Commande.Parameters["@reclamation"].Value = As.reclamation;
                connexion.Commande.Parameters["@statut"].Value = As.statut;
                connexion.Commande.Parameters["@typeAppel"].Value = As.typeAppel;
                connexion.Commande.Parameters["@dateOuverture"].Value = As.dateOuverture;
                connexion.Commande.Parameters["@dateFermeture"].Value = As.dateFermeture;
                connexion.Commande.Parameters["@representant"].Value = As.representant;
                connexion.Commande.Parameters["@dateRemiseFournisseur"].Value = As.dateRemiseFournisseur;
                connexion.Commande.Parameters["@dateRemiseFS"].Value = As.dateRemiseFS;
                connexion.Commande.Parameters["@fournisseurService"].Value = As.fournisseurService;
                connexion.Commande.Parameters["@fournisseur"].Value = As.fournisseur;
                connexion.Commande.Parameters["@factureFournisseur"].Value = As.factureFournisseur;
                connexion.Commande.Parameters["@coutMateriel"].Value = As.coutMateriel;
                connexion.Commande.Parameters["@coutMO"].Value = As.coutMO;
                connexion.Commande.Parameters["@livraisonNom"].Value = As.livraisonNom;
                connexion.Commande.Parameters["@livraisonAdresse1"].Value = As.livraisonAdresse1;
                connexion.Commande.Parameters["@livraisonAdresse2"].Value = As.livraisonAdresse2;
                connexion.Commande.Parameters["@livraisonAdresse3"].Value = As.livraisonAdresse3;
                connexion.Commande.Parameters["@description"].Value = As.description;
                connexion.Commande.Parameters["@suivi"].Value = As.suivi;
                connexion.Commande.Parameters["@notePrivee"].Value = As.notePrivee;
                connexion.Commande.Parameters["@assignation"].Value = As.assignation;
                connexion.Commande.Parameters["@ouvertPar"].Value = As.ouvertPar;
                connexion.Commande.Parameters["@dateDu"].Value = As.dateDu;

                // Has no column list, so the values must follow the table's column order exactly:
                // 27 of them, NULL in the first (id) position and dateDu last. The id is learned
                // afterwards from max(id).
                connexion.Commande.CommandText = "INSERT INTO appelservice VALUES(NULL,@numero,@client,@reference,@reclamation,@statut,@typeAppel,@dateOuverture,@dateFermeture,@representant,@dateRemiseFournisseur,@dateRemiseFS,@fournisseurService,@fournisseur,@factureFournisseur,@coutMateriel,@coutMO,@livraisonNom,@livraisonAdresse1,@livraisonAdresse2,@livraisonAdresse3,@description,@suivi,@notePrivee,@assignation,@ouvertPar,@dateDu);";

                connexion.ExecuteNonQuery();
                // The new key is taken as the largest id in the table right after the insert.
                connexion.Commande.CommandText = "select max(id) from appelservice;";
                // ExecuteScalar is run on Commande itself, so the connexion is opened here with
                // Ouvrir and closed with Fermer after the read.
                connexion.Ouvrir();
                // The unboxing cast needs the scalar to be an Int32; any other runtime type throws
                // InvalidCastException.
                int idAS = (int)connexion.Commande.ExecuteScalar();
                // Writes the new key back into the caller's object as well as returning it.
                As.id = idAS;
                connexion.Fermer();

                #region Gestion des Notifications
                // Sends one notification to each user of the appelService notification group,
                // skipping the user who created the call.
                foreach (Usager user in Usager.GetLstUsagerParGroupeNotif(Notification.GroupNotification.appelService))
                {
                    if (Auth.Usager.Id == user.Id)
                        continue;

                    Notification notif = new Notification();
                    // The group is set to aucun and AUsager to one user, so each notification
                    // targets a single person.
                    notif.AGroupeUsager = Notification.GroupNotification.aucun;
                    notif.AUsager = user.Id;
                    // Fetched inside the loop, so the same client is looked up once per notified
                    // user.
                    Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(As.client);

                    // The message language follows Langue.IsAnglais. A company client shows Nom
                    // only; any other client shows Prenom and Nom trimmed, so a missing first name
                    // leaves no leading space.
                    if (Langue.IsAnglais())
                        notif.Commentaire = "A service call was created by " + Auth.Usager.Prenom + " " + Auth.Usager.Nom + " for the customer " + (client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? client.Nom : (client.Prenom + " " + client.Nom).Trim());
                    else
                        notif.Commentaire = "Un appel de service a été créé par " + Auth.Usager.Prenom + " " + Auth.Usager.Nom + " pour le client " + (client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? client.Nom : (client.Prenom + " " + client.Nom).Trim());
                    notif.commentaireGlobal = string.Empty;
                    notif.Date = DateTime.Now;
                    notif.DeUsager = Auth.Usager.Id;
                    // The reference goes out as text, and idLigneTransaction carries the new
                    // call's id.
                    notif.numReference = As.reference.ToString();
                    notif.typeNotification = Notification.TypeNotification.appelService;
                    notif.idLigneTransaction = idAS;
                    notif.IdSuccursale = Auth.IdSuccursale;
                    // Saves one notification per user in the loop.
                    notif.Insert();
                }
                #endregion

                return idAS;
            }
        }

        /// <summary>
        /// Méthode pour mettre à jour le numéro de client d'un appel de service
        /// </summary>
        /// <param name="vieux"></param>
        /// <param name="nouveau"></param>
        public static void UpdateNumClient(string vieux, string nouveau, string database = null, string address = null)
        {
            // Replaces the client number on every call whose client matches vieux. It opens its
            // own Connexion with the optional database and address, so it can run against another
            // database than the shared connexion.
            using (Connexion conn = new Connexion(database, address))
            {
                MySqlCommand commande = conn.MySqlCommande;

                commande.Parameters.Add("@vieux", MySqlDbType.String).Value = vieux;
                commande.Parameters.Add("@nouveau", MySqlDbType.String).Value = nouveau;
                // The match uses LIKE, so % and _ in vieux act as wildcards: "C1%" would match
                // both "C10" and "C123". A vieux with neither character matches by equality only.
                commande.CommandText = "update appelservice set client = @nouveau where client like @vieux;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                // Empties the command's parameters after the update has run.
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Methode pour mettre à jour le numero de fournisseur dans AS
        /// </summary>
        /// <param name="vieux"></param>
        /// <param name="nouveau"></param>
        public static void UpdateNumFournisseur(string vieux, string nouveau)
        {
            // Same rename as UpdateNumClient, but on the fournisseur column through the shared
            // connexion; LIKE wildcards in vieux apply here too.
            connexion.Commande.Parameters.Add("@vieux", MySqlDbType.String).Value = vieux;
            connexion.Commande.Parameters.Add("@nouveau", MySqlDbType.String).Value = nouveau;
            connexion.Commande.CommandText = "update appelservice set fournisseur = @nouveau where fournisseur like @vieux;";

            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Méthode pour lier une appelservice à une transaction
        /// </summary>
        /// <param name="idAs">id de l'appelservice concerné</param>
        /// <param name="idTransac">id de la transaction attachée</param>
        public static void LierAsTransaction(int idAs, int idTransac)
        {
            // Adds one row to appelservice_transaction holding the call id then the transaction
            // id. The readers join on idappelservice and idtransaction.
            connexion.Commande.Parameters.Add("@idAs", MySqlDbType.Int32).Value = idAs;
            connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
            // Linking the same pair twice adds a second row. The readers then group by id so the
            // pair appears once.
            connexion.Commande.CommandText = "insert into appelservice_transaction values(@idAs, @idTransac);";

            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Méthode pour récupérer toutes les transactions liées à l'appel de service
        /// </summary>
        /// <param name="idAs"></param>
        /// <returns></returns>
        public static List<AppelService> GetLstTransactionPourAppel(int idAs)
        {
            // Returns one AppelService per transaction linked to idAs. Each object describes a
            // transaction, not a call.
            connexion.Commande.Parameters.Add("@idAs", MySqlDbType.Int32).Value = idAs;
            // The left joins keep transactions without an invoice or detail row, and group by t.id
            // collapses several detail rows into one. With no invoice, Facture is '' and
            // DateFacture is 0001-01-01, which reads as DateTime.MinValue. The customer name is
            // nom when c.type is 1, otherwise prenom and nom.
            connexion.Commande.CommandText = "select t.id, t.reference, t.datetransaction, ifnull(tf.nofacture, ''), ifnull(dtl.DateFactureRensatix,'0001-01-01'), t.totaltransaction, t.TypeTransaction, c.idgrouptaxes, if (c.type = 1, c.nom, concat(c.prenom, ' ', c.nom)) from appelservice_transaction as ast " +
                "join transaction as t on t.id = ast.idtransaction " +
                "left join transition_facturation as tf on tf.idtransaction = t.id " +
                "left join detail_transaction as dtl ON dtl.IdTransaction = t.Id " +
                "join client as c on c.numero = t.noclient " +
                "where ast.idappelservice = @idAs group by t.id;";
            MySqlDataReader lecteur = connexion.ExecuteReader();
            List<AppelService> lstTransac = new List<AppelService>();
            while (lecteur.Read())
            {
                AppelService t = new AppelService();
                // The fields are read by position in the select list order: id, reference, date,
                // invoice, invoice date, total, type, tax group and name.
                t.IdTransaction = lecteur.GetInt32(0);
                t.Reference = lecteur.GetInt32(1);
                t.DateTransaction = lecteur.GetDateTime(2);
                t.Facture = lecteur.GetString(3);
                t.DateFacture = lecteur.GetDateTime(4);
                t.Total = lecteur.GetDecimal(5);
                // The stored integer is cast directly to Transaction.TypeDeTransaction.
                t.TypeTransaction = (Transaction.TypeDeTransaction)lecteur.GetInt32(6);
                t.IdGroupeTaxes = lecteur.GetInt32(7);
                // Here client receives the customer's display name rather than a client number.
                t.client = lecteur.GetString(8);
                lstTransac.Add(t);
            }
            // Closes the connexion, then calls ViderParametres on it before returning the list,
            // which is empty when no transaction is linked.
            connexion.Fermer();
            connexion.ViderParametres();
            return lstTransac;
        }
    }
}
