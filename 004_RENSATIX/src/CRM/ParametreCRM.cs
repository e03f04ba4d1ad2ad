using MySqlConnector;
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace RENSATIX.CRM
{
    public class ParametreCrm
    {

        /// <summary>
        /// The members are in increasing order of duration, from 15 minutes to 24 hours. If this
        /// enum is stored or bound by its integer value, reordering it changes the meaning of
        /// existing values.
        /// </summary>
        public enum Interval { min_15, min_30, min_45, min_60, min_120, min_180, hr_24 }

        /// <summary>
        /// Id de la table parametrecrm
        /// Doit toujours être 1
        /// </summary>
        public int IdParametre { get; set; }
        /// <summary>
        /// Nombre de Jours à reporter lorsque clic droit - reporter lors de la Soummission
        /// </summary>
        public int NbrJoursDateRappelSoumission { get; set; }
        /// <summary>
        /// Usager représentant générique des Crm
        /// </summary>
        public int Idusager_Representant { get; set; }
        /// <summary>
        /// Nombre de jours pour que l'échantillon affiche une notification dans l'onglet suivi
        /// </summary>
        public int NbrJoursDateEchantillon { get; set; }
        /// <summary>
        /// Nombre de jours pour que l'appel de service affiche une notification dans l'onglet suivi
        /// </summary>
        public int NbrJoursDateRappelAppelService { get; set; }
        /// <summary>
        /// Nombre de jours que les requisitions restent affichées dans l'onlget suivi
        /// </summary>
        public int NbrJoursAffOuvertReq { get; set; }
        /// <summary>
        /// Nombre de jours que les requisitions restent affichées dans l'onglet suivi
        /// </summary>
        public int NbrJoursAffEnCoursReq { get; set; }
        /// <summary>
        /// Nombre de jours que les requisitions restent allumées dans l'onglet suivi
        /// </summary>
        public int NbrJoursAffEnTransitReq { get; set; }
        /// <summary>
        /// Status SOUMISSION
        /// </summary>
        public Comptabilite.Client.Activite.Status StatutSoumission { get; set; }
        /// <summary>
        /// Envoyer une notification de relance de soumission entre le la date de clôture - le nombre de jours choisi et la date de cloture
        /// </summary>
        public int NbrJoursEnvoyerNotif { get; set; }
        /// <summary>
        /// Usager principal qui prend en charge les activités, suivis, relances, notif, etc...
        /// </summary>
        public int IdUsager_responsableSuivis { get; set; }
        /// <summary>
        /// Nombre de jours de base pour le reporter du bon de Commande
        /// </summary>
        public int NbrJoursDateRappelBV { get; set; }
        /// <summary>
        /// Status du Bon de Commande
        /// </summary>
        public Comptabilite.Client.Activite.Status StatutBV { get; set; }
        /// <summary>
        /// Reporter de X jours lorsqu'aucune activité planifié (utilisé lorsque clic droit - reporter dans l'onglet consultation)
        /// </summary>
        public int NbrJoursReporterTransactionConsultation { get; set; }
        /// <summary>
        /// Idusager generique pour le groupe de permission Surveillance requisitions
        /// </summary>
        public int Idusager_RepresentantRequisitions { get; set; }
        /// <summary>
        /// Idusager responsable de la réception des requisitiosn non-lue depuis X jours
        /// </summary>
        public int Idusager_ResponsableASE { get; set; }
        /// <summary>
        /// Nombre de jours avant la date d'attribution de la requisition à valider si elle n'a pas été ouverte.
        /// </summary>
        public int NbrJoursAvantDateRequise { get; set; }
        /// <summary>
        /// Nombre de jours pour envoyer une notif aux employés ASE lorsqu'une transaction est de type requisition.
        /// </summary>
        public int NbrJoursEnvoyerNotifASE { get; set; }
        /// <summary>
        /// Chemin du fichier thunderbird a raffraichir
        /// </summary>
        public string DisqueDurPstFile { get; set; }
        /// <summary>
        /// Planifier le refresh aux X minutes | Heures
        /// </summary>
        public Interval IntervalTachePlanifiePstFile { get; set; }
        /// <summary>
        /// Timestamp du dernier raffraichissement 
        /// </summary>
        public DateTime? DernierRefreshPSTFile { get; set; }
        /// <summary>
        /// Nombre de jours des courriels (parametres_crm.nbrjours_courriels)
        /// </summary>
        public int DateCourriel { get; set; }
        /// <summary>
        /// Id client magasin en BC (dans notre base=organigramme.idclient_epg)
        /// </summary>
        public int IdClientMagasinBC { get; set; }

        /// <summary>
        /// intervalEstNull permet de savoir si intervalTachePlanifier a été convertis en Interval avec succès.
        /// </summary>
        public bool intervalEstNull;

        /// <summary>
        /// The constructor only copies arguments into properties. The interval, the mail-file path
        /// and the last-refresh time are left at their defaults: the first enum member, null, and
        /// null.
        /// </summary>
        public ParametreCrm(int id, int reportJours, int idusager_rep, int echantillonAff, int ouvertReq, int encoursReq, int entransitReq, int daterappelAppelService, Comptabilite.Client.Activite.Status stat, int nbrjoursNotif, int idusager_responsable, int joursBV, Comptabilite.Client.Activite.Status statBV, int reporterTransactionConsultation, int responsableASE, int representant_req, int datereqSpecifie, int nbrjoursNotifASE, int dateCourriel, int id_client_magasin)
        {
            this.IdParametre = id;
            this.NbrJoursDateRappelSoumission = reportJours;
            this.Idusager_Representant = idusager_rep;
            this.NbrJoursDateEchantillon = echantillonAff;
            this.NbrJoursAffOuvertReq = ouvertReq;
            this.NbrJoursAffEnCoursReq = encoursReq;
            this.NbrJoursAffEnTransitReq = entransitReq;
            this.NbrJoursDateRappelAppelService = daterappelAppelService;
            this.StatutSoumission = stat;
            this.NbrJoursEnvoyerNotif = nbrjoursNotif;
            this.IdUsager_responsableSuivis = idusager_responsable;
            this.NbrJoursDateRappelBV = joursBV;
            this.StatutBV = statBV;
            this.NbrJoursReporterTransactionConsultation = reporterTransactionConsultation;
            this.NbrJoursAvantDateRequise = datereqSpecifie;
            this.Idusager_ResponsableASE = responsableASE;
            this.Idusager_RepresentantRequisitions = representant_req;
            this.NbrJoursEnvoyerNotifASE = nbrjoursNotifASE;
            // intervalEstNull starts out false here because this constructor does not take an
            // interval value.
            this.intervalEstNull = false;
            this.DateCourriel = dateCourriel;
            this.IdClientMagasinBC = id_client_magasin;
        }


        public void Update()
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idParametre", MySqlDbType.Int32).Value = this.IdParametre;
                commande.Parameters.Add("@nbrJoursReporter", MySqlDbType.Int32).Value = this.NbrJoursDateRappelSoumission;
                commande.Parameters.Add("@idusager_rep", MySqlDbType.Int32).Value = this.Idusager_Representant;
                commande.Parameters.Add("@dateEchantillon", MySqlDbType.Int32).Value = this.NbrJoursDateEchantillon;
                commande.Parameters.Add("@dateAppelService", MySqlDbType.Int32).Value = this.NbrJoursDateRappelAppelService;
                commande.Parameters.Add("@dateOuvert", MySqlDbType.Int32).Value = this.NbrJoursAffOuvertReq;
                commande.Parameters.Add("@dateEnCours", MySqlDbType.Int32).Value = this.NbrJoursAffEnCoursReq;
                commande.Parameters.Add("@dateEntransit", MySqlDbType.Int32).Value = this.NbrJoursAffEnTransitReq;
                // The two statuses are stored as their integer enum values, so changing the order
                // or values of Activite.Status changes what existing rows mean.
                commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = (int)this.StatutSoumission;
                commande.Parameters.Add("@nbrJoursNotif", MySqlDbType.Int32).Value = this.NbrJoursEnvoyerNotif;
                commande.Parameters.Add("@idusager_responsable", MySqlDbType.Int32).Value = this.IdUsager_responsableSuivis;
                commande.Parameters.Add("@statutBV", MySqlDbType.Int32).Value = (int)this.StatutBV;
                commande.Parameters.Add("@nbrJoursReporterBV", MySqlDbType.Int32).Value = this.NbrJoursDateRappelBV;
                commande.Parameters.Add("@nbrJoursReporterTransactionConsult", MySqlDbType.Int32).Value = this.NbrJoursReporterTransactionConsultation;
                commande.Parameters.Add("@idusager_representant_req", MySqlDbType.Int32).Value = this.Idusager_RepresentantRequisitions;
                commande.Parameters.Add("@nbrJoursEnvoyerNotifASE", MySqlDbType.Int32).Value = this.NbrJoursEnvoyerNotifASE;
                commande.Parameters.Add("@idusager_responsableASE", MySqlDbType.Int32).Value = this.Idusager_ResponsableASE;
                commande.Parameters.Add("@nbrJoursAvantDateReq", MySqlDbType.Int32).Value = this.NbrJoursAvantDateRequise;
                commande.Parameters.Add("@dateCourriel", MySqlDbType.Int32).Value = this.DateCourriel;
                commande.Parameters.Add("@idclientBC", MySqlDbType.Int32).Value = this.IdClientMagasinBC;
                // IdParametre is expected to always be 1, so this updates the single settings row.
                // If no row has that id, nothing is updated and no error is raised.
                // IntervalTachePlanifiePstFile, DisqueDurPstFile and DernierRefreshPSTFile are not
                // part of this statement.
                commande.CommandText = "update parametres_crm set nbrJours_reporter = @nbrJoursReporter, idusager_representant = @idusager_rep, " + 
                    "echantillon_dateapparition = @dateEchantillon, nbrJours_encours = @dateEnCours, nbrJours_ouvert = @dateOuvert ,nbrJours_entransit = @dateEntransit, " +
                    "nbrJours_daterappel_appelservice = @dateAppelService, statut = @statut,nbrJours_envoyer_notif = @nbrJoursNotif," +
                    "idusager_responsable_suivis = @idusager_responsable,nbrJours_reporterBV = @nbrJoursReporterBV,statutBV = @statutBV," +
                    "nbrJoursReporterTransaction = @nbrJoursReporterTransactionConsult,idusager_responsableASE = @idusager_responsableASE " +
                    ",idusager_representant_requisitions = @idusager_representant_req,nbrJoursAvantDateRequise = @nbrJoursAvantDateReq,"+
                    "nbrJoursEnvoyerNotifASE = @nbrJoursEnvoyerNotifASE,nbrjours_courriels = @dateCourriel,id_client_magasin = @idclientBC where idparametres_crm = @idParametre;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Returns the display label for the selected UI language. Hour and day labels start with
        /// two spaces, which may be there to line up with the minute labels in a list. A value
        /// outside the enum returns an empty string.
        /// </summary>
        public static string IntervalToString(Interval interval)
        {
            switch (interval)
            {
                case Interval.min_15:
                    return "15 minutes";
                case Interval.min_30:
                    return "30 minutes";
                case Interval.min_45:
                    return "45 minutes";
                case Interval.min_60:
                    return Langue.IsAnglais() ? "  1 hour" : "  1 heure";
                case Interval.min_120:
                    return Langue.IsAnglais() ? "  2 hours" : "  2 heures";
                case Interval.min_180:
                    return Langue.IsAnglais() ? "  3 hours" : "  3 heures";
                case Interval.hr_24:
                    return Langue.IsAnglais() ? "  1 day" : "  1 jour";
            }
            return string.Empty;
        }
        /// <summary>
        /// Per-user preference row from parametres_crm_usagers. A row is created on first access.
        /// </summary>
        public class ParamUsager
        {
            /// <summary>
            /// organigramme.idusager
            /// </summary>
            public int IdUsager { get; }

            /// <summary>
            /// table parametres_crm_usagers.idparam
            /// </summary>
            public int IdParametre { get; }

            /// <summary>
            /// Tries de l'onglet "notes". "false" = les plus récents en premier
            /// </summary>
            public bool SortList { get; set; }

            public ParamUsager(int idusager)
            {
                this.IdUsager = idusager;
                using(Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = this.IdUsager;
                    commande.CommandText = "select * from parametres_crm_usagers where idusager = @idUser;";
                    commande.Connection.Open();
                    MySqlDataReader rdr = commande.ExecuteReader();
                    // When the user has no row yet, one is created with the default sort. After
                    // this constructor, IdParametre always refers to an existing row.
                    if (rdr.Read())
                    {
                        this.IdParametre = rdr.GetInt32(0);
                        // The third column of select * is read as a 16-bit integer and converted
                        // to bool, so any value other than 0 means true. This relies on the column
                        // order of parametres_crm_usagers.
                        this.SortList = System.Convert.ToBoolean(rdr.GetInt16(2));
                    }
                    else
                    {
                        // The reader must be disposed before ExecuteNonQuery, because a connection
                        // cannot run a second command while a reader is still open on it.
                        rdr.Dispose();
                        // The insert gives values for every column in table order: a generated id,
                        // the user, and 0 for the sort flag. If a column is added to
                        // parametres_crm_usagers, this statement must be changed. The 0 must match
                        // SortList = false below.
                        commande.CommandText = "insert into parametres_crm_usagers values(null, @idUser, 0);";
                        commande.ExecuteNonQuery();
                        this.SortList = false;
                        // LastInsertedId is a long and is narrowed to int here. Convert.ToInt32
                        // throws OverflowException if the id goes beyond int range.
                        this.IdParametre = System.Convert.ToInt32(commande.LastInsertedId);
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }    
            }

            //Constructeur utiliser avec la liste pour eviter d'ouvrir et de refermer la connection constamment pour chaque usager.
            public ParamUsager(MySqlCommand commande, int idusager)
            {
                this.IdUsager = idusager;
                commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = this.IdUsager;
                commande.CommandText = "select * from parametres_crm_usagers where idusager = @idUser;";
                MySqlDataReader rdr = commande.ExecuteReader();
                if (rdr.Read())
                {
                    this.IdParametre = rdr.GetInt32(0);
                    this.SortList = System.Convert.ToBoolean(rdr.GetInt16(2));
                }
                else
                {
                    rdr.Dispose();
                    commande.CommandText = "insert into parametres_crm_usagers values(null, @idUser, 0);";
                    commande.ExecuteNonQuery();
                    this.SortList = false;
                    this.IdParametre = System.Convert.ToInt32(commande.LastInsertedId);
                }
                // On the insert path the reader was already disposed, so it is disposed a second
                // time here. In both paths the reader must be closed before the caller reuses the
                // command.
                rdr.Dispose();
                commande.Parameters.Clear();
            }

            public void Update()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdParametre;
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = this.IdUsager;
                    // The bool is stored as 0 or 1, matching the way the constructors read it
                    // back.
                    commande.Parameters.Add("@notes_croissant", MySqlDbType.Int32).Value = System.Convert.ToInt16(this.SortList);
                    // Filtering on both idparam and idusager means the update only changes the row
                    // loaded for this user.
                    commande.CommandText = "update parametres_crm_usagers set notes_ordre_croissant = @notes_croissant where idparam = @id and idusager = @idUser;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// A mail file registered for a user. Name and path are fixed after construction.
        /// </summary>
        public class FichierPST
        {
            /// <summary>
            /// table parametres_crm_fichier_pst.idparametres_crm_fichier_pst
            /// </summary>
            public int IdFichierPST { get; }
            /// <summary>
            /// table parametres_crm_fichier_pst.nom_fichier
            /// </summary>
            public string NomFichier { get; }
            /// <summary>
            /// organigramme.idusager
            /// </summary>
            public int IdUsager { get; set; }
            public string NomUsager;
            /// <summary>
            /// table parametres_crm_fichier_pst.chemin_fichier
            /// </summary>
            public string CheminFichier { get; }

            public FichierPST(int id, string nom, string chemin) : this(id, nom, chemin, 0) { }

            public FichierPST(int id, string nom, string chemin, int idusager)
            {
                this.IdFichierPST = id;
                this.NomFichier = nom;
                this.CheminFichier = chemin;
                this.IdUsager = idusager;
            }


            public void Insert()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@nom", MySqlDbType.String).Value = this.NomFichier;
                    commande.Parameters.Add("@chemin", MySqlDbType.String).Value = this.CheminFichier;
                    // The platform value is taken from the current session user through
                    // Auth.Usager. It does not come from this object's IdUsager, so it follows
                    // whoever is logged in when Insert runs.
                    commande.Parameters.Add("@platforme", MySqlDbType.Int16).Value = (int)Auth.Usager.PlatformeCourrielUsager;
                    commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = this.IdUsager;
                    // This is a positional insert with a generated id followed by name, path,
                    // platform and user, so the column order of the table must match.
                    commande.CommandText = "insert into parametres_crm_fichier_thunderbird values(null, @nom, @chemin,@platforme,@idUsager);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            public bool Exist()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@nom", MySqlDbType.String).Value = this.NomFichier;
                    // This and the insert use parametres_crm_fichier_thunderbird. The column named
                    // in the Delete statement is idparametres_crm_fichier_pst.
                    commande.CommandText = "select * from parametres_crm_fichier_thunderbird where nom_fichier = @nom;";
                    commande.Connection.Open();
                    MySqlDataReader rdr = commande.ExecuteReader();
                    // Only HasRows is checked, so any number of rows with the same nom_fichier
                    // counts as existing. The reader is not read, and it is left for the
                    // connection close and the using block.
                    bool hasRows = rdr.HasRows;
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return hasRows;
                }
            }

            public bool ExistChemin()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@chemin", MySqlDbType.String).Value = this.CheminFichier;
                    commande.CommandText = "select * from parametres_crm_fichier_thunderbird where chemin_fichier = @chemin;";
                    commande.Connection.Open();
                    MySqlDataReader rdr = commande.ExecuteReader();
                    bool hasRows = rdr.HasRows;
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return hasRows;
                }
            }

            public void Delete()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdFichierPST;
                    commande.CommandText = "delete from parametres_crm_fichier_thunderbird where idparametres_crm_fichier_pst = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear(); 
                }
            }
        }

        /// <summary>
        /// Links a user to an e-mail address. DeleteCourriels uses the address it is given, not
        /// this object's Courriel.
        /// </summary>
        public class PermissionCourriel
        {
            /// <summary>
            /// table parametre_permission_courriels.ipdermission
            /// </summary>
            public int IdPermission { get; set; }
            /// <summary>
            /// organigramme.idusager
            /// </summary>
            public int IdUsager { get; set; }
            public string NomUsager { get; set; }
            public string Courriel { get; set; }

            public PermissionCourriel(int id, int idusager, string nomUsager, string courriel)
            {
                this.IdPermission = id;
                this.IdUsager = idusager;
                this.NomUsager = nomUsager;
                this.Courriel = courriel;
            }

            public void Insert()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = this.IdUsager;
                    commande.Parameters.Add("@nomusager", MySqlDbType.String).Value = this.NomUsager;
                    commande.Parameters.Add("@courriel", MySqlDbType.String).Value = this.Courriel;
                    commande.CommandText = "insert into parametre_permission_courriels values(null,@idusager,@nomusager,@courriel);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    // After Insert, IdPermission holds the generated id, so Update and Delete on
                    // the same object target the new row.
                    this.IdPermission = System.Convert.ToInt32(commande.LastInsertedId);
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            public void Update()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idpermission", MySqlDbType.Int32).Value = this.IdPermission;
                    commande.Parameters.Add("@courriel", MySqlDbType.String).Value = this.Courriel;
                    // Only the e-mail address is updated. IdUsager and NomUsager changes are not
                    // saved by this method.
                    commande.CommandText = "update parametre_permission_courriels set courriel = @courriel where idpermission = @idpermission;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            public void Delete()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idpermission", MySqlDbType.Int32).Value = this.IdPermission;
                    commande.CommandText = "delete from parametre_permission_courriels where idpermission = @idpermission;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            public void DeleteCourriels(string courriel)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@courriel", MySqlDbType.String).Value = courriel;
                    commande.Parameters.Add("@motif", MySqlDbType.String).Value = Regex.Escape(courriel);
                    // Attachments are deleted before the e-mails because the first statement finds
                    // them by joining on courriels; once the courriels rows are gone, their
                    // courriels_pj rows can no longer be matched. Both statements are sent in one
                    // command, so the two WHERE clauses must stay identical. The REGEXP match
                    // catches the given address inside destinataires only when it stands alone,
                    // bounded by characters that cannot belong to an address. An empty string is
                    // not treated specially.
                    commande.CommandText = "delete pj.* FROM courriels_pj as pj join courriels as c on c.idmessage = pj.messageID where c.email_envoyeur = @courriel or c.destinataires REGEXP CONCAT('(^|[^A-Za-z0-9._%+-])', @motif, '($|[^A-Za-z0-9._%+-])');" +
                        "delete FROM courriels where email_envoyeur = @courriel or destinataires REGEXP CONCAT('(^|[^A-Za-z0-9._%+-])', @motif, '($|[^A-Za-z0-9._%+-])');";
                    // The delete can scan every stored e-mail with a pattern match, so the
                    // timeout is set far above the default. The value is in seconds, so 99999 is
                    // about 27.8 hours.
                    commande.CommandTimeout = 99999;
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        
        }
    }
}
