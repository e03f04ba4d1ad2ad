/*
 * Manages the usager_groupe link table, whose rows pair a user id with a group id; judging from
 * the insert and from GetListeGroupeParUsager, the first column holds the user and the second the
 * group. IsExisteParId checks a pair through its own Connexion created in a using block, passing
 * its optional database and addressip on to the constructor, while the other methods use the
 * static connexion shared by the class. EnregistrerUsagerGroupe and SupprimerUsagerGroupe call
 * IsExisteParId first, so a pair is inserted only when absent and deleted only when present.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GroupeUsager
    {
        /// <summary>
        /// Shared by every method except IsExisteParId; each of them adds parameters to its
        /// Commande and ends with Fermer.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();

        public int idGroupe;
        public int idUsager;

        #region  Constructeur
        public GroupeUsager()
        {

        }

        public GroupeUsager(int idGroupe, int idUsager)
        {
            this.idGroupe = idGroupe;
            this.idUsager = idUsager;
        }

        #endregion

        /// <summary>
        /// Returns one entry per group the user belongs to, or an empty list when the user is in
        /// none.
        /// </summary>
        public static List<GroupeUsager> GetListeGroupeParUsager(int idUsager)
        {
            List<GroupeUsager> liste = new List<GroupeUsager>();

            RENSATIX.Entites.GroupeUsager.connexion.Commande.CommandText = "SELECT * FROM usager_groupe Where idusager = @idUsager1";

            #region remplissage du commande de recherche
            RENSATIX.Entites.GroupeUsager.connexion.Commande.Parameters.Add("@idUsager1", MySqlDbType.Int32);
            RENSATIX.Entites.GroupeUsager.connexion.Commande.Parameters["@idUsager1"].Value = idUsager;
            #endregion Fin de remplissage de la commande

            MySqlDataReader reader = connexion.ExecuteReader();
            GroupeUsager comp = null;
            while (reader.Read())
            {
                // Column 1 is read as the group and column 0 as the user, then passed in the
                // constructor's (idGroupe, idUsager) order.
                comp = new GroupeUsager(reader.GetInt32(1), reader.GetInt32(0));
                liste.Add(comp);
            }
            connexion.Fermer();
            return liste;
        }
        /// <summary>
        /// HasRows answers the question without reading any row; the parameters are cleared before
        /// the using block disposes the Connexion.
        /// </summary>
        public static bool IsExisteParId(int idGroupe, int idUsager, string database = null, string addressip = null)
        {
            using (Connexion ConnexionProcedure = new Connexion(database, addressip))
            {

                MySqlCommand Commande = ConnexionProcedure.MySqlCommande;
                #region remplissage du commande de recherche
                Commande.Parameters.Add("@idGroupes", MySqlDbType.Int32).Value = idGroupe;
                Commande.Parameters.Add("@idUsagers", MySqlDbType.Int32).Value = idUsager;
                #endregion Fin de remplissage de la commande
                Commande.CommandText = "SELECT IdGroupe FROM usager_groupe WHERE IdGroupe=@idGroupes AND Idusager = @idUsagers";
                // The connection is opened here because the command runs directly on the
                // MySqlCommand.
                Commande.Connection.Open();
                MySqlDataReader reader = Commande.ExecuteReader();
                bool Existe = reader.HasRows;
                Commande.Connection.Close();
                Commande.Parameters.Clear();
                return Existe;
            }
        }
        public static void EnregistrerUsagerGroupe(int idGroupeUsager, int idUsager)
        {
            bool existe = IsExisteParId(idGroupeUsager, idUsager);
            if (!existe)
            {
                // Ouvrir comes first because ExecuteNonQuery is called on Commande directly;
                // Fermer below runs whether or not a row was inserted.
                connexion.Ouvrir();
                connexion.Commande.Parameters.Add("@idGroupe", MySqlDbType.Int32).Value = idGroupeUsager;
                connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
                // VALUES lists the user before the group, matching the column order read in
                // GetListeGroupeParUsager.
                RENSATIX.Entites.GroupeUsager.connexion.Commande.CommandText = "INSERT INTO usager_groupe VALUES(@idUsager,@idGroupe);";
                RENSATIX.Entites.GroupeUsager.connexion.Commande.ExecuteNonQuery();
            }
            connexion.Fermer();
        }
        /// <summary>
        /// Deletes the link only when IsExisteParId finds it, so removing an absent pair changes
        /// nothing.
        /// </summary>
        public static void SupprimerUsagerGroupe(int idGroupeUsager, int idUsager)
        {
            bool existe = IsExisteParId(idGroupeUsager, idUsager);
            if(existe) { 
                connexion.Ouvrir();
                connexion.Commande.Parameters.Add("@idGroupe", MySqlDbType.Int32).Value = idGroupeUsager;
                connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
                RENSATIX.Entites.GroupeUsager.connexion.Commande.CommandText = "DELETE FROM usager_groupe where idusager = @idUsager AND idGroupe = @idGroupe ";
                RENSATIX.Entites.GroupeUsager.connexion.Commande.ExecuteNonQuery();
            }
            connexion.Fermer();
        }

    }
}
