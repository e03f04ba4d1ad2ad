/*
 * Loads project search rows and per-project transaction rows from MySQL for display. Each class
 * keeps its own static ConnexionMySQL, and every method follows the same steps on it: add any
 * parameter to the shared command, set CommandText, read all rows with ExecuteReader, then call
 * Fermer and return the filled list. ProjetClientRecherche lists contracteur or multiple projects
 * with client numbers and names, either all of them, filtered by exact number or name, or limited
 * to one client. ProjetDetailSF and ProjetDetailSFMultiple turn transaction rows into display
 * strings, with dates shortened and totals formatted as currency.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENSATIX.BO;

namespace RENSATIX.BO
{
    /// <summary>
    /// One project search row: the project's id, number and name, plus the client number and
    /// display name, which for a multiple project are comma-joined lists.
    /// </summary>
    public class ProjetClientRecherche
    {
        /// <summary>
        /// Chooses the table queried: only multiple selects projet_multiple, and every other value,
        /// contracteur included, falls to the projet_contracteur query.
        /// </summary>
        public enum TypeProjet
        {
            contracteur = 1,
            multiple = 2
        }

        /// <summary>
        /// Shared by all static methods of this class, so each call writes its CommandText and
        /// parameters onto this one command object before reading.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        public int Id { get; set; }

        public string Num { get; set; }

        public string Nom { get; set; }

        public string NumClient { get; set; }

        public string NomClient { get; set; }

        public List<ProjetDetailSF> lstProjetDetail { get; set; }



        public ProjetClientRecherche(int id, string num, string nom, string numClient, string nomClient)
        {
            Id = id;
            Num = num;
            Nom = nom;
            NumClient = numClient;
            NomClient = nomClient;
        }

        /// <summary>
        /// Returns every project of the given kind, sorted by name, with no parameter. For
        /// multiple, the LEFT JOINs keep projects that have no client, and GROUP BY t1.Id folds a
        /// project's clients into one row: clients numbered A1 and B2 give Numero 'A1, B2'. A
        /// project with no client gets one null-joined row, which COALESCE turns into ''. For
        /// contracteur, a missing client likewise yields '' for both fields, since CONCAT with a
        /// NULL part gives NULL.
        /// </summary>
        public static List<ProjetClientRecherche> GetListeProjet(ProjetClientRecherche.TypeProjet typeProjet)
        {
            List<ProjetClientRecherche> lst = new List<ProjetClientRecherche>();

            if (typeProjet == ProjetClientRecherche.TypeProjet.multiple)
                connexion.Commande.CommandText = "SELECT t1.Id, t1.Num, t1.Nom, group_concat(COALESCE(t3.Numero, '') SEPARATOR ', ') AS Numero, group_concat(COALESCE(CONCAT(t3.Prenom, ' ', t3.Nom), '') SEPARATOR ', ') AS NomClient FROM projet_multiple AS t1 LEFT JOIN projet_multiple_client AS t2 ON t1.id = t2.idprojetmultiple LEFT JOIN client_s as t3 ON t3.idclient = t2.idclient GROUP BY t1.Id order by t1.Nom";
            else
                connexion.Commande.CommandText = "SELECT t1.Id, t1.Num, t1.Nom, COALESCE(t2.Numero, '') AS Numero, COALESCE(CONCAT(t2.Prenom, ' ', t2.Nom), '') AS NomClient FROM projet_contracteur AS t1 LEFT JOIN client_s AS t2 ON t1.idClient = t2.Idclient order by t1.Nom";

            using (var read = connexion.ExecuteReader())
            {
                while (read.Read())
                {
                    // Columns are read by position in SELECT order (Id, Num, Nom, Numero,
                    // NomClient), and GetString on Num or Nom needs those columns to be non-NULL.
                    ProjetClientRecherche projetClientRecherche = new ProjetClientRecherche(read.GetInt32(0), read.GetString(1), read.GetString(2), read.GetString(3), read.GetString(4));
                    lst.Add(projetClientRecherche);
                }
            }

            connexion.Fermer();

            return lst;
        }

        public static List<ProjetClientRecherche> GetListeProjetFilter(ProjetClientRecherche.TypeProjet typeProjet, string filter)
        {
            List<ProjetClientRecherche> lst = new List<ProjetClientRecherche>();
            connexion.Commande.Parameters.Add("@filter", MySqlConnector.MySqlDbType.String).Value = filter;
            if (typeProjet == ProjetClientRecherche.TypeProjet.multiple)
                connexion.Commande.CommandText = "SELECT t1.Id, t1.Num, t1.Nom, group_concat(COALESCE(t3.Numero, '') SEPARATOR ', ') AS Numero, group_concat(COALESCE(CONCAT(t3.Prenom, ' ', t3.Nom), '') SEPARATOR ', ') AS NomClient FROM projet_multiple AS t1 LEFT JOIN projet_multiple_client AS t2 ON t1.id = t2.idprojetmultiple LEFT JOIN client_s as t3 ON t3.idclient = t2.idclient WHERE t1.Num = @filter OR t1.Nom = @filter GROUP BY t1.Id order by t1.Nom";
            else
                connexion.Commande.CommandText = "SELECT t1.Id, t1.Num, t1.Nom, COALESCE(t2.Numero, '') AS Numero, COALESCE(CONCAT(t2.Prenom, ' ', t2.Nom), '') AS NomClient FROM projet_contracteur AS t1 LEFT JOIN client_s AS t2 ON t1.idClient = t2.Idclient WHERE t1.Num = @filter OR t1.Nom = @filter order by t1.Nom";

            using (var read = connexion.ExecuteReader())
            {
                while (read.Read())
                {
                    ProjetClientRecherche projetClientRecherche = new ProjetClientRecherche(read.GetInt32(0), read.GetString(1), read.GetString(2), read.GetString(3), read.GetString(4));
                    lst.Add(projetClientRecherche);
                }
            }

            connexion.Fermer();

            return lst;
        }


        /// <summary>
        /// Lists the projects of the given kind linked to one client. The WHERE on the client id
        /// drops rows where the LEFT JOIN found no client, so projects without that client are
        /// excluded. For multiple, the filter applies before GROUP BY, so Numero and NomClient hold
        /// only the chosen client's values, not all clients of the project.
        /// </summary>
        public static List<ProjetClientRecherche> GetListeProjetParIdClient(ProjetClientRecherche.TypeProjet typeProjet, int idClient)
        {

            List<ProjetClientRecherche> lst = new List<ProjetClientRecherche>();
            connexion.Commande.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;

            // Client display name: when type_client is 1, only nom; otherwise prenom, a space and
            // nom, with each NULL part replaced by ''. For example, prenom NULL and nom 'X' with
            // type_client 2 give ' X'.
            if (typeProjet == ProjetClientRecherche.TypeProjet.multiple)
                connexion.Commande.CommandText = "SELECT t1.Id, t1.Num, t1.Nom, group_concat(ifnull(t3.Numero, '') SEPARATOR ', ') AS Numero, group_concat(ifnull(if (t3.type_client = 1, ifnull(t3.nom, ''), concat(ifnull(t3.prenom, ''), ' ', ifnull(t3.nom, ''))), '') SEPARATOR ', ') AS NomClient FROM projet_multiple AS t1 LEFT JOIN projet_multiple_client AS t2 ON t1.id = t2.idprojetmultiple LEFT JOIN client_s as t3 ON t3.idclient = t2.idclient WHERE t3.idclient = @idClient GROUP BY t1.Id order by t1.Nom";
            else
                connexion.Commande.CommandText = "SELECT t1.Id, t1.Num, t1.Nom, COALESCE(t2.Numero, '') AS Numero, if (t2.type_client = 1, ifnull(t2.nom, ''), concat(ifnull(t2.prenom, ''), ' ', ifnull(t2.nom, ''))) AS NomClient FROM projet_contracteur AS t1 LEFT JOIN client_s AS t2 ON t1.idClient = t2.Idclient WHERE t2.Idclient = @idClient order by t1.Nom";

            using (var read = connexion.ExecuteReader())
            {
                while (read.Read())
                {
                    ProjetClientRecherche projetClientRecherche = new ProjetClientRecherche(read.GetInt32(0), read.GetString(1), read.GetString(2), read.GetString(3), read.GetString(4));
                    lst.Add(projetClientRecherche);
                }
            }

            connexion.Fermer();
            return lst;
        }
    }

    /// <summary>
    /// One transaction row of a contracteur project, held as display strings. IdProjet is kept
    /// privately, and the constructor leaves Delete unset.
    /// </summary>
    public class ProjetDetailSF
    {
        int IdProjet;
        public string Reference { get; set; }
        public string DateTrans { get; set; }
        public string TotalTrans { get; set; }
        public string TypeTrans { get; set; }
        public string VendeurNom { get; set; }
        public string Delete { get; set; }
        public ProjetDetailSF(int idProjet, string reference, string dateTrans, string totalTrans, string typeTrans, string vendeurNom)
        {
            IdProjet = idProjet;
            Reference = reference;
            DateTrans = dateTrans;
            TotalTrans = totalTrans;
            TypeTrans = typeTrans;
            VendeurNom = vendeurNom;
        }

        private static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Lists the transactions attached to one contracteur project, one row per transaction. The
        /// inner joins drop transactions whose seller id matches no usager row. Column 0 is t1.Id,
        /// which equals ceProjet on every row because of the WHERE.
        /// </summary>
        public static List<ProjetDetailSF> GetListeProjetDetailReference(int ceProjet)
        {
            List<ProjetDetailSF> lstProjetDetail = new List<ProjetDetailSF>();

            // Line total = quantity × (price − price × discount), so discount is a fraction: 2
            // units at 50.00 with 0.10 gives 2 × 45.00 = 90.00. A sale with no detail lines sums
            // to 0.
            connexion.Commande.CommandText = "SELECT t1.Id, t2.Reference, t2.Date_Transaction, ifnull((select sum(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)))) from transactions_detail as dtl where dtl.idtransaction = t2.idtransactions), 0), t2.Type_Transaction, CONCAT(t3.Prenom, ' ', t3.Nom) AS VendeurNom FROM projet_contracteur AS t1 JOIN transactions AS t2 ON t1.Id = t2.IdProjet_contracteur JOIN usager AS t3 ON t2.IdUsager_Vendeur = t3.Id WHERE t1.Id = @projet;";
            connexion.Commande.Parameters.Add("@projet", MySqlConnector.MySqlDbType.Int32).Value = ceProjet;

            using (var read = connexion.ExecuteReader())
            {
                while (read.Read())
                {
                    int IdProjet = read.GetInt32(0);
                    string reference = read.GetString(1);
                    // The date keeps only its day part and prints in the current culture's short
                    // form. The computed total prints in the current culture's currency format
                    // with two decimals, so 90 becomes 90.00 with the local symbol. The type is
                    // read as a 16-bit integer, cast to Notification.TypeTransaction and turned
                    // into text by Transactionss.TypeTransactionToString.
                    ProjetDetailSF projetDetailSF = new ProjetDetailSF(IdProjet, reference, read.GetDateTime(2).Date.ToShortDateString(), read.GetDecimal(3).ToString("C2"), Transactionss.TypeTransactionToString((RENSATIX.Entites.Notification.TypeTransaction)read.GetInt16(4)), read.GetString(5));

                    lstProjetDetail.Add(projetDetailSF);
                }

            }

            connexion.Fermer();

            return lstProjetDetail;

        }

    }

    /// <summary>
    /// One transaction row of a multiple project, which adds the client of that transaction to the
    /// fields ProjetDetailSF carries.
    /// </summary>
    public class ProjetDetailSFMultiple
    {
        int IdProjet;
        public string Reference { get; set; }

        public string NumClient { get; set; }

        public string NomClient { get; set; }
        public string DateTrans { get; set; }
        public string TotalTrans { get; set; }
        public string TypeTrans { get; set; }
        public string VendeurNom { get; set; }
        public string Delete { get; set; }
        public ProjetDetailSFMultiple(int idProjet, string reference, string numClient, string nomClient, string dateTrans, string totalTrans, string typeTrans, string vendeurNom)
        {
            IdProjet = idProjet;
            Reference = reference;
            NumClient = numClient;
            NomClient = nomClient;
            DateTrans = dateTrans;
            TotalTrans = totalTrans;
            TypeTrans = typeTrans;
            VendeurNom = vendeurNom;
        }

        private static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Lists the transactions of one multiple project through projet_multiple_client, which
        /// links each transaction to its client. All joins are inner, so a link with no matching
        /// transaction, client or seller row yields no row. A client of type 0 gets prenom and nom,
        /// and any other type gets only nom. The total is read as stored in TotalTransaction rather
        /// than summed from detail lines.
        /// </summary>
        public static List<ProjetDetailSFMultiple> GetListeProjetDetailReferenceMultiple(int ceProjet)
        {
            List<ProjetDetailSFMultiple> lstProjetDetail = new List<ProjetDetailSFMultiple>();

            connexion.Commande.CommandText = "SELECT t1.Id, t3.Reference, t4.Numero, IF(t4.type=0, CONCAT(t4.Prenom, ' ', t4.Nom), t4.Nom) AS NomClient, t3.DateTransaction, t3.TotalTransaction, t3.TypeTransaction, CONCAT(t5.Prenom, ' ', t5.Nom) AS VendeurNom FROM projet_multiple AS t1 JOIN projet_multiple_client AS t2 ON t1.Id = t2.IdProjetMultiple JOIN transaction AS t3 ON t2.IdTransaction = t3.Id JOIN client AS t4 ON t4.Id = t2.IdClient JOIN usager AS t5 ON t3.IdUsagerVendeur = t5.Id  where t1.Id=@projet";
            connexion.Commande.Parameters.Add("@projet", MySqlConnector.MySqlDbType.Int32).Value = ceProjet;

            using (var read = connexion.ExecuteReader())
            {
                while (read.Read())
                {
                    int IdProjet = read.GetInt32(0);
                    string reference = read.GetString(1);
                    string numClient = read.GetString(2);
                    string nomCLient = read.GetString(3);
                    // Columns are read by position: Id, Reference, Numero, NomClient, date, total,
                    // type and seller, formatted the same way as in ProjetDetailSF.
                    ProjetDetailSFMultiple projetDetailSFMultiple = new ProjetDetailSFMultiple(IdProjet, reference, numClient, nomCLient, read.GetDateTime(4).Date.ToShortDateString(), read.GetDecimal(5).ToString("C2"), Transactionss.TypeTransactionToString((RENSATIX.Entites.Notification.TypeTransaction)read.GetInt16(6)), read.GetString(7));

                    lstProjetDetail.Add(projetDetailSFMultiple);
                }

            }

            connexion.Fermer();

            return lstProjetDetail;

        }
    }
}
