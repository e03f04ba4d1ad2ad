using System;
using System.Linq;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Phone number of a client or a supplier; IdEntite is interpreted according to TypeDEntite.
    /// </summary>
    class Telephones
    {
        /// <summary>
        /// Indique le type de l'entite auquel le telephone est lie, Fournisseur ou Client
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// Stored as its ordinal (client = 0, fournisseur = 1), so the member order must not
            /// change.
            /// </summary>
            client,
            fournisseur
        }
        private static ConnexionMySQL connexion = new ConnexionMySQL();
        private int idTelephone;
        private int idEntite;
        private string typeTelephone;
        private string numero;
        private string poste;
        private Type type;
        public int IdTelephone
        {
            get
            {
                return this.idTelephone;
            }
        }
        public int IdEntite
        {
            get
            {
                return this.idEntite;
            }
        }
        public Type TypeDEntite
        {
            get
            {
                return this.type;
            }
        }
        public string TypeTelephone
        {
            get
            {
                return this.typeTelephone;
            }
            set
            {
                this.typeTelephone = value;
            }
        }
        public string Numero
        {
            get
            {
                return this.numero;
            }
            set
            {
                this.numero = value;
            }
        }
        public string Poste
        {
            get
            {
                return this.poste;
            }
            set
            {
                this.poste = value;
            }
        }

        /// <summary>
        /// The id passed here is only meaningful for existing rows; after Insert it must be set
        /// with AttribuerIdApresCreation.
        /// </summary>
        public Telephones(int idTel, int idEntite, Type type)
        {
            this.idTelephone = idTel;
            this.idEntite = idEntite;
            this.type = type;
        }
        /// <summary>
        /// Cree ce telephone(methode a utiliser lorsqu'on a pas de data reader ouvert sur le Connection)
        /// </summary>
        public void Insert()
        {
            connexion.Commande.Parameters.Add("@idEntite", MySqlConnector.MySqlDbType.Int32).Value = idEntite;
            connexion.Commande.Parameters.Add("@typeTel", MySqlConnector.MySqlDbType.String).Value = typeTelephone;
            connexion.Commande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = numero;
            connexion.Commande.Parameters.Add("@poste", MySqlConnector.MySqlDbType.String).Value = poste;
            connexion.Commande.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)type;
            // Positional values: auto id, phone type, number, extension, entity type, entity id,
            // matching the telephone table's column order.
            connexion.Commande.CommandText = "insert into telephone values(null, @typeTel, @num, @poste, @type, @idEntite);";
            connexion.ExecuteNonQuery();
            connexion.ViderParametres();
        }
        /// <summary>
        /// Met a jour ce telephone(methode a utiliser lorsqu'on a pas de data reader ouvert sur le Connection)
        /// </summary>
        public void Update()
        {
            connexion.Commande.Parameters.Add("@typeTel", MySqlConnector.MySqlDbType.String).Value = typeTelephone;
            connexion.Commande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = numero;
            connexion.Commande.Parameters.Add("@poste", MySqlConnector.MySqlDbType.String).Value = poste;
            // idTelephone is an int, so concatenating it cannot inject text, but an id still 0 or
            // unset updates no row.
            connexion.Commande.CommandText = "update telephone set type_telephone = @typeTel, numero = @num, poste = @poste where idtelephone = " + idTelephone + ";";
            connexion.ExecuteNonQuery();
            connexion.ViderParametres();
        }
        /// <summary>
        /// Attribue l'id a ce telephone qui vient d'etre insere
        /// </summary>
        public void AttribuerIdApresCreation()
        {
            connexion.Commande.CommandText = "select max(idtelephone) from telephone;";
            connexion.Ouvrir();
            // On an empty table MAX returns NULL and the cast to int throws.
            idTelephone = (int)connexion.Commande.ExecuteScalar();
            connexion.Fermer();
        }
        /// <summary>
        /// Efface ce telephone de la base de donnees
        /// </summary>
        public void Delete()
        {
            // Deletes only by id, so the id must have been loaded or assigned after creation
            // first.
            connexion.Commande.CommandText = "delete from telephone where idtelephone = " + idTelephone + ";";
            connexion.ExecuteNonQuery();
        }
    }
}
