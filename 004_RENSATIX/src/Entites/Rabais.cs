using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Classe rabais
    /// </summary>
    public class Rabais
    {   /// <summary>
        /// Numéro unique du rabais
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// Numéro du rabais 
        /// Plusieurs rabais peuvent avoir le même idRabais car il
        /// représente l'en-tête du rabais pour un client 
        /// </summary>
        public int idRabais { get; set; }
        /// <summary>
        /// Id de la catégorie
        /// </summary>
        public int Categorie { get; set; }
        /// <summary>
        /// Le pourcentage du rabais
        /// </summary>
        public double Pourcent { get; set; }

        /// <summary>
        /// Code de la catégorie pour le rapport
        /// </summary>
        public string catCode { get; set; }  

        /// <summary>
        /// Le prix du rabais (optionelle)
        /// </summary>
        public int Prix { get; set; }
        /// <summary>
        /// Constructeur d'un rabais
        /// </summary>
        /// <param name="id">Numéro unique du rabais</param>
        /// <param name="idRabais">Numéro du rabais non unique tant que ces différents produits</param>
        /// <param name="Categorie">Id de la catégorie</param>
        /// <param name="Pourcent">Pourcentage du rabais</param>
        /// <param name="prix">prix du rabais</param>
        /// <param name="catCode">Code de la catégorie pour le rapport</param>
        public Rabais(int id, int idRabais, int Categorie, double Pourcent, int prix, string catCode)
        {
            this.id = id;
            this.idRabais = idRabais;
            this.Categorie = Categorie;
            this.Pourcent = Pourcent;
            this.Prix = prix;
            this.catCode = catCode;
        }
        /// <summary>
        /// Constructeur d'un rabais
        /// </summary>
        /// <param name="id">Numéro unique du rabais</param>
        /// <param name="idRabais">Numéro du rabais non unique tant que ces différents produits</param>
        /// <param name="Categorie">Id de la catégorie</param>
        /// <param name="Pourcent">Pourcentage du rabais</param>
        public Rabais(int id, int idRabais, int Categorie, double Pourcent)
        {
            this.id = id;
            this.idRabais = idRabais;
            this.Categorie = Categorie;
            this.Pourcent = Pourcent;
        }



        /// <summary>
        /// Constructeur vide
        /// </summary>
        public Rabais() { }

        /// <summary>
        /// Liste de tout les rabais
        /// </summary>
        public static List<Rabais> GetListeRabais()
        {
            List<Rabais> lstRab = new List<Rabais>();
            // Inner join on the category, so discounts whose category no longer exists are left
            // out. Sorting by header, then by code, keeps each client's lines together.
            connexion.Commande.CommandText = "SELECT rabaisclient.*,categories.Code FROM rabaisclient,categories where rabaisclient.Categorie=categories.idcategories order by idRabais,Code";

            MySqlDataReader reader = connexion.ExecuteReader();

            while (reader.Read())
            {
                // Columns 0 to 4 come from rabaisclient in table order, and column 5 is the
                // category code; a NULL code makes GetString throw.
                Rabais rabTemp = new Rabais(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDouble(3), reader.GetInt32(4),reader.GetString(5));
                lstRab.Add(rabTemp);
            }
            connexion.Fermer();

            return lstRab;
        }

        /// <summary>
        /// Liste des rabais d'une en-tête (pour le rapport des rabais)
        /// </summary>
        public static List<Rabais> GetListeRabaisParIdEntete(int idRabais)
        {
            List<Rabais> lstRab = new List<Rabais>();
            connexion.Commande.Parameters.Clear();

            // Code is unqualified; this works only while rabaisclient has no Code column of its
            // own.
            connexion.Commande.CommandText = "SELECT rabaisclient.*,Code FROM rabaisclient,categories WHERE IdRabais = @idRabais and rabaisclient.Categorie=categories.idcategories order by Code";
            connexion.Commande.Parameters.Add("@idRabais", MySqlDbType.Int32);
            connexion.Commande.Parameters["@idRabais"].Value = idRabais;

            MySqlDataReader reader = connexion.ExecuteReader();

            while (reader.Read())
            {
                Rabais rabTemp = new Rabais(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDouble(3), reader.GetInt32(4),reader.GetString(5));
                lstRab.Add(rabTemp);
            }
            connexion.Fermer();

            return lstRab;
        }

        /// <summary>
        /// Méthode pour obtenir un rabais par son Id
        /// </summary>
        public static Rabais GetRabaisParId(int id)
        {
            connexion.Commande.Parameters.Clear();

            connexion.Commande.CommandText = "SELECT * FROM rabaisclient WHERE id = @id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = id;

            MySqlDataReader reader = connexion.ExecuteReader();
            Rabais rabTemp = null;

            if (reader.Read())//si le id entré en paramètre existe, on crée le rabais
            {
                // This constructor leaves catCode null, because the query does not join
                // categories.
                rabTemp =  new Rabais(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDouble(3));
                rabTemp.Prix = reader.GetInt32(4);
                connexion.Fermer();
                return rabTemp;
            }
            connexion.Fermer();
            return null;
        }

        /// <summary>
        /// Méthode pour obtenir le rabais selon l'IdRabais et la catégorie
        /// </summary>
        public static Rabais GetLeRabais(int idRabais, int categorie)
        {
            connexion.Commande.Parameters.Clear();

            // Only the first row is used when a header has several lines for the same category.
            connexion.Commande.CommandText = "SELECT * FROM rabaisclient WHERE idRabais = @idRabais and categorie = @categorie";
            connexion.Commande.Parameters.Add("@idRabais", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@categorie", MySqlDbType.Int32);

            connexion.Commande.Parameters["@idRabais"].Value = idRabais;
            connexion.Commande.Parameters["@categorie"].Value = categorie;

            MySqlDataReader reader = connexion.ExecuteReader();
            Rabais rabTemp = null;

            if (reader.Read())//si le rabais existe, on le crée
            {
                rabTemp = new Rabais(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDouble(3));
                rabTemp.Prix = reader.GetInt32(4);
                connexion.Fermer();
                return rabTemp;
            }
            connexion.Fermer();
            return null;
        }

        /// <summary>
        /// Méthode pour enregistrer un rabais
        /// </summary>
        /// <param name="rab">rabais à enregistrer</param>
        public static void EnregistrerRabais(Rabais rab)
        {
            // Each check calls GetRabaisParId, which clears parameters and runs its own query, so
            // the lookup runs twice before the update.
            if (GetRabaisParId(rab.id) != null)
            {
                int id = GetRabaisParId(rab.id).id;
                //Le rabais est déja dans la base de donnée, on le mets à jour.
                connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = rab.id;
                connexion.Commande.Parameters.Add("@idRabais", MySqlDbType.Int32).Value = rab.idRabais;
                connexion.Commande.Parameters.Add("@Categorie", MySqlDbType.Int32).Value = rab.Categorie;
                connexion.Commande.Parameters.Add("@Pourcent", MySqlDbType.Double).Value = rab.Pourcent;
                connexion.Commande.Parameters.Add("@prix", MySqlDbType.Int32).Value = rab.Prix;
                connexion.Commande.CommandText = "UPDATE rabaisclient SET idRabais=@idRabais,Categorie=@Categorie,Pourcent=@Pourcent, prix = @prix  WHERE Id = @id;";

                connexion.ExecuteNonQuery();
            }
            else
            { 
                //le rabais n'est pas dans la base de donnée, on l'ajoute.
                connexion.Commande.Parameters.Add("@idRabais", MySqlDbType.Int32).Value = rab.idRabais;
                connexion.Commande.Parameters.Add("@Categorie", MySqlDbType.Int32).Value = rab.Categorie;
                connexion.Commande.Parameters.Add("@Pourcent", MySqlDbType.Double).Value = rab.Pourcent;
                connexion.Commande.Parameters.Add("@prix", MySqlDbType.Int32).Value = rab.Prix;
                // The database assigns the id; the new id is not returned to the caller.
                connexion.Commande.CommandText = "INSERT INTO rabaisclient VALUES(null,@idRabais,@Categorie,@Pourcent,@prix);";

                connexion.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Méthode poour supprimer les rabais selon un noClient
        /// </summary>
        /// <param name="noClient">numéro du client</param>
        public static void SupprimerRabaisPourUnClient(string noClient)
        {
            connexion.Commande.Parameters.Add("@client", MySqlDbType.VarChar).Value = noClient;
            // Only the first header whose client matches the LIKE pattern is deleted. If none
            // matches, id stays 0 and the deletes target id 0.
            connexion.Commande.CommandText = "select id from rabaisentete where client like @client";
            connexion.Ouvrir();
            MySqlDataReader dr = connexion.ExecuteReader();
            int id = 0;
            if (dr.Read())
                id = dr.GetInt32(0);
            connexion.Fermer();
            // Parameters are cleared so that "@client" is not sent with the delete batch.
            connexion.ViderParametres();
            // The header and its lines are deleted in one batch; id is an int, so concatenation
            // cannot inject text.
            connexion.Commande.CommandText = "delete from rabaisentete where id = " + id + ";" +
                                             "delete from rabaisclient where idrabais = " + id + ";";

            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
        }

        private static ConnexionMySQL connexion = new ConnexionMySQL();
    }
}
