/*
 * Loads contractor projects for a client, and multiple-project groups by id, each with its list of
 * details. Each loader runs one query on its class's own static connection, builds the parent
 * objects while the reader is open, then closes the connection. Only after that does it fetch each
 * parent's details through ProjetDetailSF or ProjetDetailSFMultiple, one extra query per parent.
 * Id is private and is exposed only through GetId.
 */
using MySqlConnector;
using RENSATIX.Calendrier;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace RENSATIX.BO
{
    public class ProjetClientSF
    {
        private static ConnexionMySQL connexion = new ConnexionMySQL();
        /// <summary>
        /// Id is set only by the constructor and is read by the loader and by callers through
        /// GetId.
        /// </summary>
        private int Id { get; set; }
        public string Num { get; set; }
        public string Nom { get; set; }
        public string NumClient { get; set; }
        public string NomClient { get; set; }
        public string Delete { get; set; }
        public List<ProjetDetailSF> lstProjetDetailContracteur { get; set; }

        public ProjetClientSF(int id, string num, string nom, string numClient, string nomClient)
        {
            Id = id;
            Num = num;
            Nom = nom;
            NumClient = numClient;
            NomClient = nomClient;
        }
        public static List<ProjetClientSF> GetListeProjetEtDetailsParClient(int idClient)
        {
            List<ProjetClientSF> temp = new List<ProjetClientSF>();

            // For a client of type 0 the name is built from first name, a space and last name;
            // other types use Nom alone. Projects come sorted by project name.
            connexion.Commande.CommandText = "SELECT t1.Id, t1.Num, t1.Nom, t2.Numero, IF(t2.type=0, CONCAT(t2.Prenom, ' ', t2.Nom), t2.Nom) AS NomClient FROM projet_contracteur AS t1 " +
                "JOIN client as t2 ON t2.id = t1.idclient " +
                "where t1.idclient =  @client " +
                "order by t1.Nom";
            connexion.Commande.Parameters.Add("@client", MySqlDbType.Int32).Value = idClient;

            MySqlDataReader dr = connexion.ExecuteReader();
            while (dr.Read())
            {
                ProjetClientSF projet = new ProjetClientSF(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetString(3), dr.GetString(4));
                temp.Add(projet);
            }
            // All parent rows are read and the connection is closed before any detail query
            // starts, so no reader stays open during those queries.
            connexion.Fermer();

            // Runs one detail query per project, so the number of round trips grows with the
            // number of projects.
            foreach (ProjetClientSF projet in temp)
            {
                projet.lstProjetDetailContracteur = ProjetDetailSF.GetListeProjetDetailReference(projet.Id);
            }

            return temp;
        }

        public int GetId()
        {
            return Id;
        }
    }

    public class ProjetClientSFMultiple
    {
        private static ConnexionMySQL connexion = new ConnexionMySQL();
        private int Id { get; set; }
        public string Num { get; set; }
        public string Nom { get; set; }
        public string Delete { get; set; }
        public List<ProjetDetailSFMultiple> lstProjetDetailMultiple { get; set; }

        public ProjetClientSFMultiple(int id, string num, string nom)
        {
            Id = id;
            Num = num;
            Nom = nom;
        }
        public static List<ProjetClientSFMultiple> GetListeProjetEtDetailsParProjet(int idProjet)
        {
            List<ProjetClientSFMultiple> projetGroupe = new List<ProjetClientSFMultiple>();

            // Filters on the project's own id, so the list holds only the rows carrying that id.
            connexion.Commande.CommandText = "SELECT t1.Id, t1.Num, t1.Nom FROM projet_multiple AS t1 where t1.id = @idprojet order by t1.Nom";
            connexion.Commande.Parameters.Add("@idprojet", MySqlDbType.Int32).Value = idProjet;

            MySqlDataReader dr = connexion.ExecuteReader();
            while (dr.Read())
            {
                ProjetClientSFMultiple projet = new ProjetClientSFMultiple(dr.GetInt32(0), dr.GetString(1), dr.GetString(2));
                projetGroupe.Add(projet);
            }
            connexion.Fermer();

            // Each group's details are loaded after the connection is closed, with one query per
            // group.
            foreach (ProjetClientSFMultiple projet in projetGroupe)
            {
                projet.lstProjetDetailMultiple = ProjetDetailSFMultiple.GetListeProjetDetailReferenceMultiple(projet.Id);
            }

            return projetGroupe;
        }

        public int GetId()
        {
            return Id;
        }
    }
}
