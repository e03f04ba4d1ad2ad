/*
 * Holds one row of the reparation table and reads and writes it through a single static
 * ConnexionMySQL. The constructor's argument order matches the table's column order, so every
 * reader builds an object from ordinals 0 to 10, and both inserts list the values in that same
 * order after a NULL id. The readers fetch all repairs of a service call, one repair by id, or the
 * first, last, next or previous repair of a call, which lets a caller step through a call's
 * repairs by id. EnregistrerReparation updates an existing row or inserts a new one, while
 * EnregistrerTransfert always inserts. AttribuerIdApresCreation fills the id afterwards, since
 * neither insert reads it back.
 */
using System;
using System.Collections.Generic;
using System.Security.Policy;

namespace RENSATIX.Entites
{
    public class Reparation
    {
        /// <summary>
        /// Key of the row: EnregistrerReparation uses it to choose between update and insert, and
        /// the inserts ignore it because the database assigns a new one.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// Id of the service call that owns the repair; the list and navigation queries all filter
        /// on it.
        /// </summary>
        public int appelDeService { get; set; }
        public DateTime dateCreation { get; set; }
        public DateTime dateReparation { get; set; }
        public int fournisseurService { get; set; }
        public double quantite { get; set; }
        public string materiaux { get; set; }
        public int produit { get; set; }
        public string detail { get; set; }
        public int stock { get; set; }
        public int deduit { get; set; }

        /// <summary>
        /// Shared by every static method and by AttribuerIdApresCreation, so each call replaces the
        /// text of the same command.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Arguments appear in table column order: id, service call, creation date, repair date,
        /// service supplier, quantity, materials, product, detail, stock and deduit.
        /// </summary>
        public Reparation(int id, int appelDeService, DateTime dateCreation, DateTime dateReparation,
            int fournisseurService, double quantite, string materiaux, int produit, string detail, int stock, int deduit)
        {
            this.id = id;
            this.appelDeService = appelDeService;
            this.dateCreation = dateCreation;
            this.dateReparation = dateReparation;
            this.fournisseurService = fournisseurService;
            this.quantite = quantite;
            this.materiaux = materiaux;
            this.produit = produit;
            this.detail = detail;
            this.stock = stock;
            this.deduit = deduit;
        }

        /// <summary>
        /// Leaves every field at its default: numbers 0, dates at DateTime.MinValue and strings
        /// null.
        /// </summary>
        public Reparation()
        {

        }

        #region GET
        /// <summary>
        /// Returns the call's repairs in ascending id order, or an empty list when the call has
        /// none.
        /// </summary>
        public static List<Reparation> GetListeReparation(int appelDeService)
        {
            List<Reparation> listeRep = new List<Reparation>();
            connexion.Commande.CommandText = "SELECT * FROM reparation where appelDeService = @appelDeService order by id";
            connexion.Commande.Parameters.Add("@appelDeService", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters["@appelDeService"].Value = appelDeService;
            MySqlConnector.MySqlDataReader repReader = connexion.ExecuteReader();
            while (repReader.Read())
            {
                // Ordinal 5 is read as a double to match quantite. Because GetString and GetInt32
                // do not accept NULL, a NULL in any of these columns throws while reading.
                Reparation rep = new Reparation(repReader.GetInt32(0), repReader.GetInt32(1), repReader.GetDateTime(2),
                    repReader.GetDateTime(3), repReader.GetInt32(4), repReader.GetDouble(5), repReader.GetString(6),
                    repReader.GetInt32(7), repReader.GetString(8), repReader.GetInt32(9), repReader.GetInt32(10));

                listeRep.Add(rep);
            }
            connexion.Fermer();

            return listeRep;
        }

        public static Reparation GetReparationParId(int id)
        {
            connexion.Commande.Parameters.Clear();
            connexion.Commande.CommandText = "SELECT * FROM reparation WHERE id = @id";
            connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = id;
            MySqlConnector.MySqlDataReader repReader = connexion.ExecuteReader();
            Reparation rep = null;
            if (repReader.Read())
            {
                rep = new Reparation(repReader.GetInt32(0), repReader.GetInt32(1), repReader.GetDateTime(2),
                    repReader.GetDateTime(3), repReader.GetInt32(4), repReader.GetDouble(5), repReader.GetString(6),
                    repReader.GetInt32(7), repReader.GetString(8), repReader.GetInt32(9), repReader.GetInt32(10));
                // Fermer runs on both branches before returning, so the shared connexion is closed
                // whether or not a row was found.
                connexion.Fermer();
                return rep;
            }
            else
            {
                connexion.Fermer();
                return null;
            }
        }

        public static Reparation GetReparationProchain(int id, int appelDeService)
        {
            // Picks the smallest id above the given one within the same call, and the given id
            // need not exist itself. With ids 4, 7 and 12 for call 3, id 7 or id 8 gives the
            // repair with id 12. Id 12 makes the subquery NULL, which matches no row, so the
            // method returns null.
            connexion.Commande.CommandText = "select * from reparation where Id = (select min(Id) from reparation where Id > @id and appelDeService = @appelDeService)";
            connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@appelDeService", MySqlConnector.MySqlDbType.VarChar);
            connexion.Commande.Parameters["@id"].Value = id;
            connexion.Commande.Parameters["@appelDeService"].Value = appelDeService;
            MySqlConnector.MySqlDataReader repReader = connexion.ExecuteReader();
            Reparation rep = null;
            if (repReader.Read())
            {
                rep = new Reparation(repReader.GetInt32(0), repReader.GetInt32(1), repReader.GetDateTime(2),
                    repReader.GetDateTime(3), repReader.GetInt32(4), repReader.GetDouble(5), repReader.GetString(6),
                    repReader.GetInt32(7), repReader.GetString(8), repReader.GetInt32(9), repReader.GetInt32(10));
                connexion.Fermer();
                return rep;
            }
            else
            {
                connexion.Fermer();
                return null;
            }
        }

        public static Reparation GetReparationPrecedent(int id, int appelDeService)
        {
            // Mirror of the next-repair query using the largest smaller id: with ids 4, 7 and 12
            // for one call, id 7 gives 4 and id 4 gives null.
            connexion.Commande.CommandText = "select * from reparation where Id = (select max(Id) from reparation where Id < @id and appelDeService = @appelDeService)";
            connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@appelDeService", MySqlConnector.MySqlDbType.VarChar);
            connexion.Commande.Parameters["@id"].Value = id;
            connexion.Commande.Parameters["@appelDeService"].Value = appelDeService;
            MySqlConnector.MySqlDataReader repReader = connexion.ExecuteReader();
            Reparation rep = null;
            if (repReader.Read())
            {
                rep = new Reparation(repReader.GetInt32(0), repReader.GetInt32(1), repReader.GetDateTime(2),
                    repReader.GetDateTime(3), repReader.GetInt32(4), repReader.GetDouble(5), repReader.GetString(6),
                    repReader.GetInt32(7), repReader.GetString(8), repReader.GetInt32(9), repReader.GetInt32(10));
                connexion.Fermer();
                return rep;
            }
            else
            {
                connexion.Fermer();
                return null;
            }
        }

        public static Reparation GetReparationPremier(int appelDeService)
        {
            // Lowest id of the call; when the call has no repairs, min over no rows is NULL, no
            // row matches, and the method returns null.
            connexion.Commande.CommandText = "select * from reparation where Id = (select min(Id) from reparation where appelDeService = @appelDeService)";
            connexion.Commande.Parameters.Add("@appelDeService", MySqlConnector.MySqlDbType.VarChar);
            connexion.Commande.Parameters["@appelDeService"].Value = appelDeService;
            MySqlConnector.MySqlDataReader repReader = connexion.ExecuteReader();
            Reparation rep = null;
            if (repReader.Read())
            {
                rep = new Reparation(repReader.GetInt32(0), repReader.GetInt32(1), repReader.GetDateTime(2),
                    repReader.GetDateTime(3), repReader.GetInt32(4), repReader.GetDouble(5), repReader.GetString(6),
                    repReader.GetInt32(7), repReader.GetString(8), repReader.GetInt32(9), repReader.GetInt32(10));
                connexion.Fermer();
                return rep;
            }
            else
            {
                connexion.Fermer();
                return null;
            }
        }

        public static Reparation GetReparationDernier(int appelDeService)
        {
            // Highest id of the call, so for ids 4, 7 and 12 it returns the repair with id 12, and
            // null when the call has none.
            connexion.Commande.CommandText = "select * from reparation where Id = (select max(Id) from reparation where appelDeService = @appelDeService)";
            connexion.Commande.Parameters.Add("@appelDeService", MySqlConnector.MySqlDbType.VarChar);
            connexion.Commande.Parameters["@appelDeService"].Value = appelDeService;
            MySqlConnector.MySqlDataReader repReader = connexion.ExecuteReader();
            Reparation rep = null;
            if (repReader.Read())
            {
                rep = new Reparation(repReader.GetInt32(0), repReader.GetInt32(1), repReader.GetDateTime(2),
                    repReader.GetDateTime(3), repReader.GetInt32(4), repReader.GetDouble(5), repReader.GetString(6),
                    repReader.GetInt32(7), repReader.GetString(8), repReader.GetInt32(9), repReader.GetInt32(10));
                connexion.Fermer();
                return rep;
            }
            else
            {
                connexion.Fermer();
                return null;
            }
        }
        #endregion
        #region SET
        public static void EnregistrerReparation(Reparation Rep)
        {
            // A row found by this id is updated in place. An unknown id, such as 0 on an object
            // built with the parameterless constructor, leads to an insert where the database
            // assigns the id and Rep.id is left unchanged.
            if (GetReparationParId(Rep.id) != null)
            {
                int id = GetReparationParId(Rep.id).id;
                connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@appelDeService", MySqlConnector.MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@dateCreation", MySqlConnector.MySqlDbType.DateTime);
                connexion.Commande.Parameters.Add("@dateReparation", MySqlConnector.MySqlDbType.DateTime);
                connexion.Commande.Parameters.Add("@fournisseurService", MySqlConnector.MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@quantite", MySqlConnector.MySqlDbType.Double);
                connexion.Commande.Parameters.Add("@materiaux", MySqlConnector.MySqlDbType.VarChar);
                connexion.Commande.Parameters.Add("@produit", MySqlConnector.MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@stock", MySqlConnector.MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@deduit", MySqlConnector.MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@detail", MySqlConnector.MySqlDbType.VarChar);

                connexion.Commande.Parameters["@id"].Value = Rep.id;
                connexion.Commande.Parameters["@appelDeService"].Value = Rep.appelDeService;
                connexion.Commande.Parameters["@dateCreation"].Value = Rep.dateCreation;
                connexion.Commande.Parameters["@dateReparation"].Value = Rep.dateReparation;
                connexion.Commande.Parameters["@fournisseurService"].Value = Rep.fournisseurService;
                connexion.Commande.Parameters["@quantite"].Value = Rep.quantite;
                connexion.Commande.Parameters["@materiaux"].Value = Rep.materiaux;
                connexion.Commande.Parameters["@produit"].Value = Rep.produit;
                connexion.Commande.Parameters["@stock"].Value = Rep.stock;
                connexion.Commande.Parameters["@deduit"].Value = Rep.deduit;
                connexion.Commande.Parameters["@detail"].Value = Rep.detail;

                // Every column but the id is overwritten, so a null or default field on Rep
                // replaces the stored value; the WHERE on @id limits the change to one row.
                connexion.Commande.CommandText = "UPDATE reparation SET appelDeService=@appelDeService," +
                    "dateCreation=@dateCreation,dateReparation=@dateReparation,fournisseurService=@fournisseurService,quantite=@quantite,materiaux=@materiaux," +
                    "produit=@produit,detail=@detail,stock=@stock,deduit=@deduit  WHERE Id = @id;";
                connexion.ExecuteNonQuery();
            }
            else
            {
                connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@appelDeService", MySqlConnector.MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@dateCreation", MySqlConnector.MySqlDbType.DateTime);
                connexion.Commande.Parameters.Add("@dateReparation", MySqlConnector.MySqlDbType.DateTime);
                connexion.Commande.Parameters.Add("@fournisseurService", MySqlConnector.MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@quantite", MySqlConnector.MySqlDbType.Double);
                connexion.Commande.Parameters.Add("@materiaux", MySqlConnector.MySqlDbType.VarChar);
                connexion.Commande.Parameters.Add("@produit", MySqlConnector.MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@stock", MySqlConnector.MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@deduit", MySqlConnector.MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@detail", MySqlConnector.MySqlDbType.VarChar);

                connexion.Commande.Parameters["@id"].Value = Rep.id;
                connexion.Commande.Parameters["@appelDeService"].Value = Rep.appelDeService;
                connexion.Commande.Parameters["@dateCreation"].Value = Rep.dateCreation;
                connexion.Commande.Parameters["@dateReparation"].Value = Rep.dateReparation;
                connexion.Commande.Parameters["@fournisseurService"].Value = Rep.fournisseurService;
                connexion.Commande.Parameters["@quantite"].Value = Rep.quantite;
                connexion.Commande.Parameters["@materiaux"].Value = Rep.materiaux;
                connexion.Commande.Parameters["@produit"].Value = Rep.produit;
                connexion.Commande.Parameters["@stock"].Value = Rep.stock;
                connexion.Commande.Parameters["@deduit"].Value = Rep.deduit;
                connexion.Commande.Parameters["@detail"].Value = Rep.detail;

                // The NULL first value lets the database assign the id. The remaining values must
                // follow the table's column order, the same order the readers use through the
                // constructor.
                connexion.Commande.CommandText = "INSERT INTO reparation VALUES(NULL,@appelDeService,@dateCreation,@dateReparation,@fournisseurService,@quantite,@materiaux,@produit,@detail,@stock,@deduit);";
                connexion.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Always inserts, even when Rep.id matches an existing row, giving a separate row with the
        /// same values and a new id; Rep.id is not updated.
        /// </summary>
        public static void EnregistrerTransfert(Reparation Rep)
        {
            connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@appelDeService", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@dateCreation", MySqlConnector.MySqlDbType.DateTime);
            connexion.Commande.Parameters.Add("@dateReparation", MySqlConnector.MySqlDbType.DateTime);
            connexion.Commande.Parameters.Add("@fournisseurService", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@quantite", MySqlConnector.MySqlDbType.Double);
            connexion.Commande.Parameters.Add("@materiaux", MySqlConnector.MySqlDbType.VarChar);
            connexion.Commande.Parameters.Add("@produit", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@detail", MySqlConnector.MySqlDbType.VarChar);
            connexion.Commande.Parameters.Add("@stock", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@deduit", MySqlConnector.MySqlDbType.Int32);

            connexion.Commande.Parameters["@id"].Value = Rep.id;
            connexion.Commande.Parameters["@appelDeService"].Value = Rep.appelDeService;
            connexion.Commande.Parameters["@dateCreation"].Value = Rep.dateCreation;
            connexion.Commande.Parameters["@dateReparation"].Value = Rep.dateReparation;
            connexion.Commande.Parameters["@fournisseurService"].Value = Rep.fournisseurService;
            connexion.Commande.Parameters["@quantite"].Value = Rep.quantite;
            connexion.Commande.Parameters["@materiaux"].Value = Rep.materiaux;
            connexion.Commande.Parameters["@produit"].Value = Rep.produit;
            connexion.Commande.Parameters["@detail"].Value = Rep.detail;
            connexion.Commande.Parameters["@stock"].Value = Rep.stock;
            connexion.Commande.Parameters["@deduit"].Value = Rep.deduit;

            connexion.Commande.CommandText = "INSERT INTO reparation VALUES(NULL,@appelDeService,@dateCreation,@dateReparation,@fournisseurService,@quantite,@materiaux,@produit,@detail,@stock,@deduit);";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Sets this id to the highest id in the whole table, not just among this call's repairs.
        /// It therefore names a just-inserted row only if no other insert happened in between. On
        /// an empty table max returns NULL, and the cast to int throws.
        /// </summary>
        public void AttribuerIdApresCreation()
        {
            connexion.Commande.CommandText = "select max(id) from reparation;";
            connexion.Ouvrir();
            this.id = (int)connexion.Commande.ExecuteScalar();
            connexion.Fermer();
        }
        #endregion
    }
}
