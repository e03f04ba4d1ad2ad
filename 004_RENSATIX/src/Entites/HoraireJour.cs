/*
 * Loads installation schedule entries from the vHoraire view into HoraireJour objects. It also
 * converts the half-day slot between its stored integer, its enum and its display label. Both
 * query methods share one static ConnexionMySQL: they set its command text and parameters, call
 * ExecuteReader, read columns 0 to 18 by position into the full constructor, then call Fermer.
 * GetListeInstallationsParDate serves one day, filtered by the user's permission.
 * GetListeInstallationsPourImpression builds a filtered, sorted query for reports.
 * ToInstallationTemps turns the stored slot number into the enum held in tempsReserve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public class HoraireJour
    {
        #region HORAIREjour
        /// <summary>
        /// A single connection object shared by both query methods. Each method sets a new
        /// CommandText, then adds its parameters before executing.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();
        /// <summary>
        /// The default of 1 applies only to the parameterless constructor; the full constructor
        /// overwrites it with the stored order.
        /// </summary>
        public int ordre = 1;
        public int id;
        public int idAssignation;
        public int reference;
        public int idUsagerVendeur;
        public int idFournisseurService;
        public int succursale;
        public InstallationTemps tempsReserve;
        public int idStatut;
        public int modeLivraison;
        public DateTime date;
        public DateTime dateLivre;
        public DateTime datePrepare;
        public DateTime dateSorti;
        public DateTime dateAnnule;
        public DateTime dateReporte;
        public DateTime dateChangement;
        public string commentaire = "";

        /// <summary>
        /// These are display strings, separate from the numeric modeLivraison and the enum
        /// tempsReserve; nothing in this class fills them.
        /// </summary>
        public string ModeLivraison;
        public string StrTempsReserve;
        public string noClient = "";

        /// <summary>
        /// The parameter order matches the vHoraire column order used by both readers. Note that
        /// statut goes to idStatut, idSuccursale goes to succursale, and commentaireO goes to
        /// commentaire.
        /// </summary>
        public HoraireJour(int id,
                                int idAssignation,
                                DateTime date,
                                InstallationTemps tempsReserve,
                                int ordre,
                                int statut,
                                int modeLivraison,
                                int idFournisseurService,
                                string commentaireO,
                                DateTime dateLivre,
                                DateTime datePrepare,
                                DateTime dateSorti,
                                DateTime dateAnnule,
                                DateTime dateReporte,
                                DateTime dateChangement,
                                string noReference,
                                int idUsagerVendeur,
                                string noClient,
                                int idSuccursale)
        {
            this.id = id;
            this.idAssignation = idAssignation;
            this.date = date;
            this.tempsReserve = tempsReserve;
            this.ordre = ordre;
            this.idStatut = statut;
            this.modeLivraison = modeLivraison;
            this.idFournisseurService = idFournisseurService;
            this.commentaire = commentaireO;
            this.dateLivre = dateLivre;
            this.datePrepare = datePrepare;
            this.dateSorti = dateSorti;
            this.dateAnnule = dateAnnule;
            this.dateReporte = dateReporte;
            this.dateChangement = dateChangement;
            // noReference arrives as text and goes through Methodes.champDouble. The int cast then
            // drops any fractional part, so a value of 12.9 becomes 12.
            this.reference = (int)Methodes.champDouble(noReference);
            this.idUsagerVendeur = idUsagerVendeur;
            this.noClient = noClient;
            this.succursale = idSuccursale;
        }


        /// <summary>
        /// Leaves every field at its default: ordre is 1, commentaire and noClient are empty, and
        /// all dates are DateTime.MinValue.
        /// </summary>
        public HoraireJour()
        {

        }

        /// <summary>
        /// Returns the day's entries sorted by ordre, or an empty list when nothing matches.
        /// </summary>
        public static List<HoraireJour> GetListeInstallationsParDate(DateTime date)
        {
            List<HoraireJour> liste = new List<HoraireJour>();

            // Users with HoraireTousUsagers see every entry whose Date equals the given DateTime
            // exactly, time included. Other users see only entries whose fournisseurservice row
            // has their user id, matched on the calendar day alone.
            if (Auth.Usager.Permissions.HoraireTousUsagers)
            {
                connexion.Commande.CommandText = "SELECT * from vHoraire WHERE Date=@date order by ordre";
            }
            else
            {
                // Selecting h.* keeps only the vhoraire columns, so ordinals 0 to 18 read below
                // mean the same thing in both branches.
                connexion.Commande.CommandText =
                "SELECT h.* from fournisseurservice as fs join vhoraire as h on h.idfournisseurservice = fs.id " +
                "and date(h.Date) = date(@date) where fs.idusager = @idUsager order by ordre";

                connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32);
                connexion.Commande.Parameters["@idUsager"].Value = Auth.Usager.Id;
            }

            connexion.Commande.Parameters.Add("@date", MySqlDbType.DateTime);
            connexion.Commande.Parameters["@date"].Value = date;

            MySqlDataReader datareader = connexion.ExecuteReader();

            if (datareader.HasRows)
            {
                while (datareader.Read())
                {
                    // Reads by position, so the view's column order must stay as listed. A NULL in
                    // any of these columns makes the typed getter throw.
                    HoraireJour horaire = new HoraireJour(
                        datareader.GetInt32(0),
                        datareader.GetInt32(1),
                        datareader.GetDateTime(2),
                        ToInstallationTemps(datareader.GetInt32(3)),
                        datareader.GetInt32(4),
                        datareader.GetInt32(5),
                        datareader.GetInt32(6),
                        datareader.GetInt32(7),
                        datareader.GetString(8),
                        datareader.GetDateTime(9),
                        datareader.GetDateTime(10),
                        datareader.GetDateTime(11),
                        datareader.GetDateTime(12),
                        datareader.GetDateTime(13),
                        datareader.GetDateTime(14),
                        datareader.GetString(15),
                        datareader.GetInt32(16),
                        datareader.GetString(17),
                        datareader.GetInt32(18));

                    liste.Add(horaire);
                }
            }
            // Fermer runs once every row has been copied into the list.
            connexion.Fermer();

            return liste;
        }

        /// <summary>
        /// Filters on a single date or a date range, plus an optional client, service provider and
        /// seller, then sorts according to the report type.
        /// </summary>
        public static List<HoraireJour> GetListeInstallationsPourImpression
            (DateTime dateD, DateTime dateF, string noClient, int idVendeur, int idFournisseurS, ImpRapport.Horaire type)
        {
            List<HoraireJour> liste = new List<HoraireJour>();

            // Each optional condition is appended as "condition AND ", and the final " 1=1 "
            // closes the chain, so any combination of filters gives valid SQL. For example, equal
            // dates, noClient "0", idFournisseurS 0 and idVendeur 5 give WHERE
            // date(Date)=date(@dateD) AND idUsagerVendeur=@idUsagerVendeur AND 1=1 order by Date.
            connexion.Commande.CommandText = "SELECT * from vHoraire WHERE ";

            // Equal dates use the single-day test. Otherwise both bounds are inclusive and
            // compared by calendar day, so the whole of dateF is included.
            if (dateD == dateF)
            {
                connexion.Commande.Parameters.Add("@dateD", MySqlDbType.Date).Value = dateD.Date;
                connexion.Commande.CommandText += " date(Date)=date(@dateD) AND ";
            }
            else
            {
                connexion.Commande.Parameters.Add("@dateD", MySqlDbType.Date).Value = dateD.Date;
                connexion.Commande.Parameters.Add("@dateF", MySqlDbType.Date).Value = dateF.Date;
                connexion.Commande.CommandText += " date(Date)>=date(@dateD) AND date(Date)<=date(@dateF) AND ";
            }

            // Both "0" and the empty string mean all clients, so no client condition is added.
            if (noClient != "0" && noClient != "")
            {
                connexion.Commande.Parameters.Add("@NoClient", MySqlDbType.String).Value = noClient;
                connexion.Commande.CommandText += " NoClient=@NoClient AND ";
            }

            if (idFournisseurS != 0)
            {
                connexion.Commande.Parameters.Add("@idFournS", MySqlDbType.Int32).Value = idFournisseurS;
                connexion.Commande.CommandText += " idFournisseurService=@idFournS AND ";
            }

            if (idVendeur != 0)
            {
                connexion.Commande.Parameters.Add("@idUsagerVendeur", MySqlDbType.Int32).Value = idVendeur;
                connexion.Commande.CommandText += " idUsagerVendeur=@idUsagerVendeur AND ";
            }

            connexion.Commande.CommandText += " 1=1 ";

            // Date and DateADate sort the same way; a type not listed here leaves the query with
            // no ORDER BY.
            switch (type)
            {
                case ImpRapport.Horaire.Date:
                    connexion.Commande.CommandText += " order by Date";
                    break;

                case ImpRapport.Horaire.Client:
                    connexion.Commande.CommandText += " order by NoClient";
                    break;

                case ImpRapport.Horaire.DateADate:
                    connexion.Commande.CommandText += " order by Date";
                    break;

                case ImpRapport.Horaire.FService:
                    connexion.Commande.CommandText += " order by idFournisseurService";
                    break;

                case ImpRapport.Horaire.Vendeur:
                    connexion.Commande.CommandText += " order by idUsagerVendeur";
                    break;
            }

            MySqlDataReader datareader = connexion.ExecuteReader();

            // There is no HasRows check here: an empty result simply skips the loop and returns an
            // empty list.
            while (datareader.Read())
            {
                HoraireJour horaire = new HoraireJour(
                    datareader.GetInt32(0),
                    datareader.GetInt32(1),
                    datareader.GetDateTime(2),
                    ToInstallationTemps(datareader.GetInt32(3)),
                    datareader.GetInt32(4),
                    datareader.GetInt32(5),
                    datareader.GetInt32(6),
                    datareader.GetInt32(7),
                    datareader.GetString(8),
                    datareader.GetDateTime(9),
                    datareader.GetDateTime(10),
                    datareader.GetDateTime(11),
                    datareader.GetDateTime(12),
                    datareader.GetDateTime(13),
                    datareader.GetDateTime(14),
                    datareader.GetString(15),
                    datareader.GetInt32(16),
                    datareader.GetString(17),
                    datareader.GetInt32(18));
                liste.Add(horaire);
            }
            connexion.Fermer();

            return liste;
        }

        /// <summary>
        /// The inverse of ToInstallationTemps: AvantMidi gives 1, ApresMidi gives 2 and
        /// JourneeComplete gives 3. Aucun or any other value gives 0.
        /// </summary>
        public static int ToValeurTemps(InstallationTemps temps)
        {
            switch (temps)
            {

                case InstallationTemps.AvantMidi:
                    return 1;


                case InstallationTemps.ApresMidi:
                    return 2;


                case InstallationTemps.JourneeComplete:
                    return 3;


                default:
                    return 0;
            }
        }

        /// <summary>
        /// French labels for the three slots; Aucun or any other value gives an empty string.
        /// </summary>
        public static string ToStringTemps(InstallationTemps temps)
        {
            switch (temps)
            {

                case InstallationTemps.AvantMidi:
                    return "Avant-midi";


                case InstallationTemps.ApresMidi:
                    return "Après-midi";


                case InstallationTemps.JourneeComplete:
                    return "Journée";


                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps the stored slot number to the enum. Zero or any unknown number, such as 7, becomes
        /// Aucun, so ToValeurTemps(ToInstallationTemps(7)) returns 0.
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

                default:
                    return InstallationTemps.Aucun;
            }
        }
        #endregion
    }
}
