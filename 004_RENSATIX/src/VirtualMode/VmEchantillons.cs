/*
 * Reads échantillons records from MySQL as flat summary objects for display, one object per
 * echantillons id through GROUP BY. Four static methods each set SQL text on one shared static
 * ConnexionMySQL, read 13 columns by index, and pass them in order to the constructor. The methods
 * share the same column list and differ in filters: records with at least one detail whose retour
 * is '0001-01-01', the same restricted to one succursale, all records, and one client's records.
 * The client-name expression, the phone source and the ordering also vary between methods.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.VirtualMode
{
    /// <summary>
    /// Public fields are filled only by the constructor from query columns; no method writes back
    /// to the database.
    /// </summary>
    public class VmEchantillons
    {
        public int IdEchan;
        public int Succursale;
        /// <summary>
        /// For type_client 1 only nom is used; otherwise it is prenom, a space, then nom, with NULL
        /// parts as empty strings. GetLstEchantillonsParClient always uses the prenom-nom form.
        /// </summary>
        public string Client;
        /// <summary>
        /// Every product of the record's detail rows, joined with " | ".
        /// </summary>
        public string Produit;
        /// <summary>
        /// ModePaiementFr and ModePaiementAn are both read from coalesce(mode.nom, ''), so they
        /// hold the same text, which is empty when the left join finds no mode.
        /// </summary>
        public string ModePaiementFr;
        public string ModePaiementAn;
        public string Pieces;
        public string Usager;
        /// <summary>
        /// Phone numbers joined with " | ", or empty when there are none; which table and which
        /// types are read depends on the method.
        /// </summary>
        public string Telephones;
        public DateTime Sortie;
        public bool Appele;
        /// <summary>
        /// True when column 11 is nonzero, meaning a detail with retour '0001-01-01' exists for the
        /// record; otherwise coalesce gives 0, which becomes false.
        /// </summary>
        public bool NonRetourne;
        public decimal Depot;

        // Connexion à la base de donnée
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Argument order matches the column index order used by every loader; the retourne
        /// argument is stored in NonRetourne.
        /// </summary>
        public VmEchantillons(int idEchan, string client, DateTime sortie, string produit, decimal depot, string modePaiementFr, string modePaiementAn, string pieces, string user, bool appele, int succ, bool retourne, string tels)
        {
            this.IdEchan = idEchan;
            this.Client = client;
            this.Sortie = sortie;
            this.Produit = produit;
            this.Depot = depot;
            this.ModePaiementFr = modePaiementFr;
            this.ModePaiementAn = modePaiementAn;
            this.Pieces = pieces;
            this.Usager = user;
            this.Appele = appele;
            this.Succursale = succ;
            this.NonRetourne = retourne;
            this.Telephones = tels;
        }


        #region GETTERS

        /// <summary>
        /// Méthode qui retourne la liste des échantillons non retournés
        /// </summary>
        /// <returns>Liste d'échantillons</returns>
        public static List<VmEchantillons> GetLstEchantillonsNonRetournes()
        {
            // On ajoute le nom de la procédure
            connexion.Commande.CommandText = ("select e.idechantillons, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), e.sortie, (select group_concat(dtl.produit separator ' | ') from echantillons_detail as dtl where dtl.idechantillons = e.idechantillons), e.depot, coalesce(mode.nom, ''), coalesce(mode.nom, ''), e.pieces, u.nomusager, e.appele, e.succursale, coalesce((select dtl2.idechantillons_detail from echantillons_detail as dtl2 where dtl2.retour = '0001-01-01' and dtl2.idechantillons = dtl.idechantillons limit 1), 0), coalesce((select group_concat(t.numero separator ' | ') from telephone as t where t.identite = e.idclient and t.type = 0), '') from echantillons_detail as dtl join echantillons as e on e.idechantillons = dtl.idechantillons join client_s as c on c.idclient = e.idclient left join mode_paiement_s as mode on mode.idmode_paiement = e.mode_paiement join usager as u on u.id = e.idusager where dtl.retour = '0001-01-01' group by e.idechantillons order by dtl.retour;");

            // On fait une requête SQL
            MySqlConnector.MySqlDataReader dr = connexion.ExecuteReader();

            // On remplie la liste
            List<VmEchantillons> lst = new List<VmEchantillons>();
            // Column 9 (appele) is read as Int16 and column 11 as Int32, and each is turned into a
            // bool that is true when the value is nonzero.
            while (dr.Read())
            {
                lst.Add(new VmEchantillons(dr.GetInt32(0), dr.GetString(1), dr.GetDateTime(2), dr.GetString(3), dr.GetDecimal(4), dr.GetString(5), dr.GetString(6), dr.GetString(7), dr.GetString(8), Convert.ToBoolean(dr.GetInt16(9)), dr.GetInt32(10), Convert.ToBoolean(dr.GetInt32(11)), dr.GetString(12)));
            }

            // On ferme la connexion
            connexion.Fermer();

            return lst;
        }


        /// <summary>
        /// Méthode qui retourne la liste des échantillons non retournés par succursale
        /// </summary>
        /// <param name="succ">Numéro de la succursale</param>
        /// <returns>Liste d'échantillons</returns>
        public static List<VmEchantillons> GetLstEchantillonsNonRetournesParSucc(int succ)
        {
            // On ajoute les paramètres à la commande
            connexion.Commande.Parameters.Add("@succ", MySqlConnector.MySqlDbType.Int32).Value = succ;

            // On ajoute le nom de la procédure
            connexion.Commande.CommandText = ("select e.idechantillons, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), e.sortie, (select group_concat(dtl.produit separator ' | ') from echantillons_detail as dtl where dtl.idechantillons = e.idechantillons), e.depot, coalesce(mode.nom, ''), coalesce(mode.nom, ''), e.pieces, u.nomusager, e.appele, e.succursale, coalesce((select dtl2.idechantillons_detail from echantillons_detail as dtl2 where dtl2.retour = '0001-01-01' and dtl2.idechantillons = dtl.idechantillons limit 1), 0), coalesce((select group_concat(t.numero separator ' | ') from telephone as t where t.identite = e.idclient and t.type = 0), '') from echantillons_detail as dtl join echantillons as e on e.idechantillons = dtl.idechantillons and e.succursale = @succ join client_s as c on c.idclient = e.idclient left join mode_paiement_s as mode on mode.idmode_paiement = e.mode_paiement join usager as u on u.id = e.idusager where dtl.retour = '0001-01-01' group by e.idechantillons order by dtl.retour;");

            // On fait une requête SQL
            MySqlConnector.MySqlDataReader dr = connexion.ExecuteReader();

            // On remplie la liste
            List<VmEchantillons> lst = new List<VmEchantillons>();
            while (dr.Read())
            {
                lst.Add(new VmEchantillons(dr.GetInt32(0), dr.GetString(1), dr.GetDateTime(2), dr.GetString(3), dr.GetDecimal(4), dr.GetString(5), dr.GetString(6), dr.GetString(7), dr.GetString(8), Convert.ToBoolean(dr.GetInt16(9)), dr.GetInt32(10), Convert.ToBoolean(dr.GetInt32(11)), dr.GetString(12)));
            }

            // On ferme la connexion
            connexion.Fermer();

            return lst;
        }


        /// <summary>
        /// Méthode qui retourne la liste d'échantillons
        /// </summary>
        /// <returns>Liste des échantillons</returns>
        public static List<VmEchantillons> GetLstEchantillons()
        {
            // On ajoute le nom de la procédure
            connexion.Commande.CommandText = ("select e.idechantillons, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), e.sortie, (select group_concat(dtl.produit separator ' | ') from echantillons_detail as dtl where dtl.idechantillons = e.idechantillons), e.depot, coalesce(mode.nom, ''), coalesce(mode.nom, ''), e.pieces, u.nomusager, e.appele, e.succursale, coalesce((select dtl2.idechantillons_detail from echantillons_detail as dtl2 where dtl2.retour = '0001-01-01' and dtl2.idechantillons = dtl.idechantillons limit 1), 0), coalesce((select group_concat(t.numero separator ' | ') from  client_s_telephone as t where t.idclient = e.idclient and t.type = 0), '') from echantillons_detail as dtl join echantillons as e on e.idechantillons = dtl.idechantillons join client_s as c on c.idclient = e.idclient left join mode_paiement_s as mode on mode.idmode_paiement = e.mode_paiement join usager as u on u.id = e.idusager group by e.idechantillons;");

            // On fait une requête SQL
            MySqlConnector.MySqlDataReader dr = connexion.ExecuteReader();

            // On remplie la liste
            List<VmEchantillons> lst = new List<VmEchantillons>();
            // The reader is opened before the try; the finally block then closes it and the
            // connection even if a column conversion throws during mapping.
            try
            {
            while (dr.Read())
            {
                lst.Add(new VmEchantillons(dr.GetInt32(0), dr.GetString(1), dr.GetDateTime(2), dr.GetString(3), dr.GetDecimal(4), dr.GetString(5), dr.GetString(6), dr.GetString(7), dr.GetString(8), Convert.ToBoolean(dr.GetInt16(9)), dr.GetInt32(10), Convert.ToBoolean(dr.GetInt32(11)), dr.GetString(12)));
            }

            }
            finally
            {
                dr.Close();
                // On ferme la connexion
                connexion.Fermer();
            }

            return lst;
        }


        /// <summary>
        /// Méthode qui retourne la liste des échantillons par id du client
        /// </summary>
        /// <param name="idClient">Id du client</param>
        /// <returns>Liste des échantillons</returns>
        public static List<VmEchantillons> GetLstEchantillonsParClient(int idClient)
        {
            // On ajoute les paramètres à la commande
            connexion.Commande.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;

            // On ajoute le nom de la procédure
            connexion.Commande.CommandText = ("select e.idechantillons, concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')), e.sortie, (select group_concat(dtl.produit separator ' | ') from echantillons_detail as dtl where dtl.idechantillons = e.idechantillons), e.depot, coalesce(mode.nom, ''), coalesce(mode.nom, ''), e.pieces, u.nomusager, e.appele, e.succursale, coalesce((select dtl2.idechantillons_detail from echantillons_detail as dtl2 where dtl2.retour = '0001-01-01' and dtl2.idechantillons = dtl.idechantillons limit 1), 0), coalesce((select group_concat(t.numero separator ' | ') from client_s_telephone as t where t.idclient = e.idclient), '') from echantillons_detail as dtl join echantillons as e on e.idechantillons = dtl.idechantillons join client_s as c on c.idclient = e.idclient left join mode_paiement_s as mode on mode.idmode_paiement = e.mode_paiement join usager as u on u.id = e.idusager where e.idclient = @idClient group by e.idechantillons order by dtl.retour;");

            // On fait une requête SQL
            MySqlConnector.MySqlDataReader dr = connexion.ExecuteReader();

            // On remplie la liste
            List<VmEchantillons> lst = new List<VmEchantillons>();
            try
            {
            while (dr.Read())
            {
                lst.Add(new VmEchantillons(dr.GetInt32(0), dr.GetString(1), dr.GetDateTime(2), dr.GetString(3), dr.GetDecimal(4), dr.GetString(5), dr.GetString(6), dr.GetString(7), dr.GetString(8), Convert.ToBoolean(dr.GetInt16(9)), dr.GetInt32(10), Convert.ToBoolean(dr.GetInt32(11)), dr.GetString(12)));
            }

            }
            finally
            {
                dr.Close();
                // On ferme la connexion
                connexion.Fermer();
            }
            // Removes @idClient from the shared command; it sits after the finally block, so it
            // runs only when reading finished without an exception.
            connexion.ViderParametres();

            return lst;
        }
        #endregion
    }
}
