/*
 * Loads the installation schedule for one reference number from MySQL. SelonHoraire puts the
 * reference into a MySQL session variable, joins assignments to their occurrences and service
 * suppliers, and orders the rows by date. It turns each row's date into long-date text and its
 * status id into a French or English description taken from the global Singleton. It uses its own
 * static connection and closes it after reading.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.BO
{
    public class Horaire
    {
        private static ConnexionMySQL connexion = new ConnexionMySQL();
        public int Ref { get; set; }
        public string Date { get; set; }
        public string FournS { get; set; }
        public string Statut { get; set; }
        public string Commentaire { get; set; }
        public Horaire() { }

        public static List<Horaire> SelonHoraire(int reference)
        {
            // The integer reference is concatenated into a "set @ref" statement that runs in the
            // same batch as the select using it, so this query adds no command parameter.
            connexion.Commande.CommandText = "set @ref = " + reference + ";" +
                                   "select o.date, fourn.nofournisseur, o.statut, o.commentaire " +
                                   "from installationassignation as a " +
                                   "join installationoccurence as o on o.idassignation = a.id " +
                                   "join fournisseurservice as fourn on fourn.id = o.idfournservice " +
                                   "where a.noreference = @ref order by o.date";
            connexion.Ouvrir();
            MySqlDataReader dr = connexion.ExecuteReader();
            List<Horaire> lst = new List<Horaire>();
            while (dr.Read())
            {
                Horaire hor = new Horaire();
                hor.Ref = reference;
                // A zero date gives empty text; any other date uses the current culture's long
                // date format.
                if (dr.GetDateTime(0) == new DateTime(1, 1, 1))
                    hor.Date = string.Empty;
                else
                    hor.Date = dr.GetDateTime(0).ToLongDateString();
                hor.FournS = dr.GetString(1);
                // GetDescriptionParId returns a pair in which index 1 is read as English and index
                // 0 as French.
                if (Langue.IsAnglais()) hor.Statut = Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(dr.GetInt32(2))[1];
                else hor.Statut = Entites.Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(dr.GetInt32(2))[0];
                hor.Commentaire = dr.GetString(3);
                lst.Add(hor);
            }
            connexion.Fermer();
            return lst;
        }
    }
}
