/*
 * Represents a saved dashboard filter, a named byte blob tied to one dashboard kind with a default
 * flag, and writes it to the dashboard_filtres table. Insert, Update and Delete each open their
 * own Connexion, bind parameters on its command, execute once, then close the connection and clear
 * the parameters.
 */
using System;
using RENSATIX.Entites;

namespace RENSATIX.CRM.Dashboard
{
    public class Filtre
    {
        public int IdFiltre { get; set; }
        public Menu TypeDashboard { get; set; }
        public string Nom { get; set; }
        public bool Defaut { get; set; }
        public byte[] Fichier { get; set; }
        /// <summary>
        /// Stored in the table as its integer value, so renumbering or reordering members would
        /// change which dashboard existing rows belong to.
        /// </summary>
        public enum Menu
        {
            bonretour = 0,
            inventaire = 1,
            appelservice = 2,
            profilclient = 3,
            lead = 4,
            achatsService = 5,
            achatsMarchandise = 6,
            notescredits = 7,
            ventes = 8,
            performanceDesVentes = 9,
            overview = 10
        }
        public Filtre(int id, Menu type, string nom, bool defaut, byte[] file)
        {
            IdFiltre = id;
            TypeDashboard = type;
            Nom = nom;
            Defaut = defaut;
            Fichier = file;
        }
        public void Insert()
        {
            using (Connexion connection = new Connexion(true))
            {
                MySqlConnector.MySqlCommand commande = connection.MySqlCommande;
                commande.Parameters.Add("@idFiltre", MySqlConnector.MySqlDbType.Int32).Value = this.IdFiltre;
                commande.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)this.TypeDashboard;
                commande.Parameters.Add("@nom", MySqlConnector.MySqlDbType.String).Value = this.Nom;
                commande.Parameters.Add("@defaut", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.Defaut);
                commande.Parameters.Add("@fichier", MySqlConnector.MySqlDbType.LongBlob).Value = this.Fichier;
                // Values are positional, so they must match the table's column order; the first
                // column gets null, leaving the new row's id to the database, and IdFiltre on this
                // object is not changed.
                commande.CommandText = "insert into dashboard_filtres values(null, @type, @nom, @defaut, @fichier);";
                // If ExecuteNonQuery throws, the Close and Parameters.Clear calls below are
                // skipped and only the using block's disposal of the Connexion runs.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        public void Update()
        {
            using (Connexion connection = new Connexion(true))
            {
                MySqlConnector.MySqlCommand commande = connection.MySqlCommande;
                commande.Parameters.Add("@idFiltre", MySqlConnector.MySqlDbType.Int32).Value = this.IdFiltre;
                commande.Parameters.Add("@defaut", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.Defaut);
                commande.Parameters.Add("@fichier", MySqlConnector.MySqlDbType.LongBlob).Value = this.Fichier;
                // Only the default flag and blob change, while name and dashboard type stay as
                // stored; an id with no matching row changes nothing and raises no error, since
                // the affected-row count is ignored.
                commande.CommandText = "update dashboard_filtres set defaut = @defaut, fichier = @fichier where id_filtre = @idFiltre;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        public void Delete()
        {
            using (Connexion connection = new Connexion(true))
            {
                MySqlConnector.MySqlCommand commande = connection.MySqlCommande;
                commande.Parameters.Add("@idFiltre", MySqlConnector.MySqlDbType.Int32).Value = this.IdFiltre;
                // Removes the row by id alone; as with Update, an id with no matching row is
                // passed over without error.
                commande.CommandText = "delete from dashboard_filtres  where id_filtre = @idFiltre;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
    }
}
