/*
 * Reads and writes rows of the groupetransaction table, each holding an id, a transaction id, an
 * order number within that transaction and a name. Every method goes through the one static
 * connexion shared by all instances: it adds parameters to connexion.Commande, sets its
 * CommandText, runs it and then calls Fermer, so a method that reuses it, as getOrdreDuGroupe
 * does, closes the earlier command first. A group is found either by its Id or by the pair
 * (IdTransaction, Ordre); Enregistrer uses the pair to choose between update and insert, while
 * Modifier and Delete use Id. getOrdreDuGroupe can create a missing group by name, giving it the
 * next order through GetDernierOrdre and saving it with Enregistrer.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    class GroupeTransaction
    {
        /// <summary>
        /// Single connection wrapper shared by every method and every instance; its Commande
        /// carries the parameters and text of whichever query runs next.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();
        /// <summary>
        /// Id is the key used by Modifier, Delete and GetOrdreParId; Ordre numbers groups within
        /// one IdTransaction and, together with IdTransaction, is the key used by Existe and
        /// Enregistrer.
        /// </summary>
        public int Id;
        public int IdTransaction;
        public int Ordre;
        public string Nom;

        #region  Constructeur
        /// <summary>
        /// Leaves every field at its default, for callers such as getOrdreDuGroupe that fill the
        /// fields before calling Enregistrer.
        /// </summary>
        public GroupeTransaction()
        {

        }

        public GroupeTransaction(int id, int idTransaction, int ordre, string nom)
        {
            Id = id;
            IdTransaction = idTransaction;
            Ordre = ordre;
            Nom = nom;
        }

        #endregion

        /// <summary>
        /// Builds one entity per row of the given transaction; returns an empty list when no row
        /// matches.
        /// </summary>
        public static List<GroupeTransaction> GetListeParIdTransaction(int idTransaction)
        {
            List<GroupeTransaction> liste = new List<GroupeTransaction>();

            #region remplissage du commande de recherche
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32);
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters["@idTransaction"].Value = idTransaction;

            #endregion Fin de remplissage de la commande


            RENSATIX.Entites.GroupeTransaction.connexion.Commande.CommandText = "SELECT * FROM groupetransaction where idTransaction = @idTransaction";
            MySqlDataReader reader = connexion.ExecuteReader();
            GroupeTransaction comp = null;
            while (reader.Read())
            {
                // SELECT * is read by position, so the table's first four columns must be Id,
                // IdTransaction, Ordre and Nom in that order, matching the constructor arguments.
                comp = new GroupeTransaction(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3));
                liste.Add(comp);
            }
            connexion.Fermer();
            return liste;
        }

        /// <summary>
        /// Returns the name of the group at the given order in the transaction; only the first
        /// matching row is read, and when none matches the initial value of nomGroupe comes back
        /// unchanged.
        /// </summary>
        public static string getNomDuGroupe(int idTransaction, int ordre)
        {

            #region remplissage du commande de recherche
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = ordre;
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idTransaction;
            #endregion Fin de remplissage de la commande


            connexion.Commande.CommandText = "SELECT nom FROM groupetransaction Where IdTransaction = @idTransaction and ordre=@ordre;";
            String nomGroupe = "";
            MySqlDataReader reader = connexion.ExecuteReader();
            if (reader.Read())
            {
                nomGroupe = reader.GetString(0);
            }
            connexion.Fermer();
            return nomGroupe;
        }
        /// <summary>
        /// Returns true when at least one row has this (idTransaction, ordre) pair; pasTrouve
        /// becomes true on the first row read.
        /// </summary>
        public static bool Existe(int idTransaction, int ordre)
        {

            // CommandText is set before the parameters here; the order does not matter, since both
            // are applied only when ExecuteReader runs.
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.CommandText = "SELECT Id FROM groupetransaction WHERE IdTransaction=@idTransaction and Ordre = @ordre;";
            #region remplissage du commande de recherche
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idTransaction;
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = ordre;

            #endregion Fin de remplissage de la commande

            MySqlDataReader reader = connexion.ExecuteReader();
            Boolean pasTrouve = false;
            if (reader.Read())
            {
                pasTrouve = true;
            }

            RENSATIX.Entites.GroupeTransaction.connexion.Fermer();
            return pasTrouve;
        }
        /// <summary>
        /// Enregistre l'entite
        /// </summary>
        public void Enregistrer()
        {

            // The choice between update and insert rests on (IdTransaction, Ordre), not on Id. The
            // update then targets the same pair, so it reaches the row found by Existe even when
            // Id is not loaded.
            if (Existe(IdTransaction, Ordre))
            {
                // The WHERE pair is the same pair being written, so this statement only changes
                // Nom and leaves IdTransaction and Ordre as they were.
                RENSATIX.Entites.GroupeTransaction.connexion.Commande.CommandText = "UPDATE groupetransaction SET IdTransaction=@idTransaction,Ordre=@ordre,Nom=@nom WHERE IdTransaction=@idTransaction and Ordre=@ordre;";
                #region remplisage des parametres
                RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = Id;
                RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = IdTransaction;
                RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                #endregion

                RENSATIX.Entites.GroupeTransaction.connexion.ExecuteNonQuery();
            }
            else
            {
                // No column list is given, so the four values must follow the table's column
                // order, with null for the first column.
                RENSATIX.Entites.GroupeTransaction.connexion.Commande.CommandText = "INSERT INTO groupetransaction VALUES (null, @idTransaction, @ordre, @nom);";
                #region remplisage des parametres
                RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = IdTransaction;
                RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                #endregion
                RENSATIX.Entites.GroupeTransaction.connexion.ExecuteNonQuery();
                RENSATIX.Entites.GroupeTransaction.connexion.Fermer();

                #region recherche du ID de la derniere insertion
                // Id receives the largest id in the whole table, read right after the insert, not
                // an id filtered by IdTransaction or Ordre.
                RENSATIX.Entites.GroupeTransaction.connexion.Commande.CommandText = "select max(id) from groupetransaction;";
                // Ouvrir is needed because the scalar query is run through Commande.ExecuteScalar
                // directly rather than through a connexion method.
                RENSATIX.Entites.GroupeTransaction.connexion.Ouvrir();
                Id = (int)RENSATIX.Entites.GroupeTransaction.connexion.Commande.ExecuteScalar();
                #endregion
            }
            // Closes the connection for both branches; the update branch reaches this point
            // without closing it earlier.
            RENSATIX.Entites.GroupeTransaction.connexion.Fermer();
        }

        /// <summary>
        /// Updates by Id, so Id must hold the row's key, as loaded by GetListeParIdTransaction or
        /// GetOrdreParId or set by the insert in Enregistrer; unlike Enregistrer, it can move a row
        /// to another transaction or order.
        /// </summary>
        public void Modifier()
        {
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.CommandText = "UPDATE groupetransaction SET IdTransaction=@idTransaction,Ordre=@ordre,Nom=@nom WHERE id=@id;";
            #region remplisage des parametres
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = Id;
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = IdTransaction;
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
            #endregion
            RENSATIX.Entites.GroupeTransaction.connexion.ExecuteNonQuery();
            RENSATIX.Entites.GroupeTransaction.connexion.Fermer();
        }

        /// <summary>
        /// Supprime le groupe
        /// </summary>
        public void Delete()
        {
            // Id is written into the SQL text instead of being passed as a parameter.
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.CommandText = "delete from groupetransaction where id = " + Id + ";";
            RENSATIX.Entites.GroupeTransaction.connexion.ExecuteNonQuery();
        }


        /// <summary>
        /// Returns the order of the group named leNom in the transaction, reading only the first
        /// match; when none exists it returns 0, or, if creer is true, creates the group at the
        /// next order and returns that order.
        /// </summary>
        public static int getOrdreDuGroupe(int idTransaction, string leNom, bool creer)
        {
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@leNom", MySqlDbType.String);
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters["@leNom"].Value = leNom;
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32);
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters["@idTransaction"].Value = idTransaction;
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.CommandText = "SELECT * FROM groupetransaction Where IdTransaction = @idTransaction and Nom=@leNom;";
            int ordreGroupe = 0;

            MySqlDataReader reader = connexion.ExecuteReader();
            if (reader.Read())
            {
                // Column 2 of SELECT * is Ordre.
                ordreGroupe = reader.GetInt32(2);

            }
            else if (creer)
            {
                // The reader must be closed before GetDernierOrdre and Enregistrer reuse the same
                // shared connexion.
                connexion.Fermer();
                Entites.GroupeTransaction newGroupe = new Entites.GroupeTransaction();

                newGroupe.IdTransaction = idTransaction;
                // With orders 1, 2 and 3 already in the transaction, GetDernierOrdre gives 3 and
                // the group gets 4; with none it gets 0 + 1 = 1. Because the pair is new, Existe
                // inside Enregistrer returns false and Enregistrer inserts.
                newGroupe.Ordre = Entites.GroupeTransaction.GetDernierOrdre(idTransaction) + 1;
                newGroupe.Nom = leNom;

                // The order is taken before saving; Enregistrer fills Id on newGroupe, but this
                // method returns only the order.
                ordreGroupe = newGroupe.Ordre;
                newGroupe.Enregistrer();

            }
            connexion.Fermer();
            return ordreGroupe;
        }
        /// <summary>
        /// Returns the highest Ordre for the transaction, or 0 when it has no groups, which makes 1
        /// the first order handed out by getOrdreDuGroupe.
        /// </summary>
        public static int GetDernierOrdre(int idTransaction)
        {
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idTransaction;
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.CommandText = "SELECT Ordre FROM groupetransaction WHERE Idtransaction = @idTransaction ORDER BY Ordre DESC LIMIT 1;";

            MySqlDataReader reader = connexion.ExecuteReader();
            int i = 0;
            if (reader.Read())
            {
                i = reader.GetInt32(0);
            }
            RENSATIX.Entites.GroupeTransaction.connexion.Fermer();
            return i;
        }
        /// <summary>
        /// Returns the Id of the first group with this name in the transaction, or 0 when none
        /// matches; the local ordreGroupe holds that Id, not an order.
        /// </summary>
        public static int getIdDuGroupe(int idTransaction, string leNom)
        {
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@leNom", MySqlDbType.String);
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters["@leNom"].Value = leNom;
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32);
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters["@idTransaction"].Value = idTransaction;
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.CommandText = "SELECT Id FROM groupetransaction Where IdTransaction = @idTransaction and Nom=@leNom;";
            int ordreGroupe = 0;

            MySqlDataReader reader = connexion.ExecuteReader();
            if (reader.Read())
            {
                ordreGroupe = reader.GetInt32(0);

            }

            connexion.Fermer();
            return ordreGroupe;
        }

        /// <summary>
        /// Returns the whole entity with this Id, not just its order, or null when no row matches,
        /// so callers must check for null.
        /// </summary>
        public static GroupeTransaction GetOrdreParId(int idgroupe)
        {
            GroupeTransaction groupeTransaction =null;
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.Parameters.Add("@idgroupe", MySqlDbType.Int32).Value = idgroupe;
            RENSATIX.Entites.GroupeTransaction.connexion.Commande.CommandText = "SELECT * FROM groupetransaction WHERE Id = @idgroupe;";
            MySqlDataReader reader = connexion.ExecuteReader();
            if (reader.Read())
            {
                 groupeTransaction= new GroupeTransaction(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3));
            }
            connexion.Fermer();
            return groupeTransaction;
        }
    }

}
