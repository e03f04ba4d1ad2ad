/*
 * Reads and writes rows of the localisationstock table, where each row holds the quantity of one
 * stock item at one localisation, and joins the localisation table to get the succursale, shelf
 * name, type and sale-block flag. Most static methods share the one static ConnexionMySQL field:
 * each sets its command text and parameters, executes, then calls Fermer and often
 * ViderParametres, so these calls must run one after another and never overlap. Overloads that
 * take a MySqlCommand run on the caller's open command and clear its parameters afterwards, and
 * two methods open their own Connexion in a using block. Writes that change a quantity end by
 * calling Methodes.UpdateInventaireEnLigne with a succursale id and the stock id. Row readers map
 * columns by position: ls.* is read as five columns (0 id, 1 idlocalisation, 2 idstock, 3
 * quantite, 4 unread), and any joined columns start at index 5.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Classe representant un lien entre localisation et stock
    /// </summary>
    public partial class LocalisationStock
    {
        /// <summary>
        /// Id de la localisation
        /// </summary>
        public int idLocalisation { get; set; }

        /// <summary>
        /// Id de le stock
        /// </summary>
        public int idStock { get; set; }

        /// <summary>
        /// Id de la succursale ou se trouve la localisation
        /// </summary>
        public int idSuccursale { get; set; }

        /// <summary>
        /// Quantite de stock dans la localisation
        /// </summary>
        public decimal quantite { get; set; }
        
        /// <summary>
        /// Key of the row in localisationstock. It is set by the constructors, by Insert and
        /// Enregistrer from LastInsertedId, or by AttribuerIdApresCreation, and stays 0 on objects
        /// built before saving.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Shelf name taken from l.nometagere, filled only by queries that join localisation.
        /// </summary>
        public string nom { get; set; }
        
        /// <summary>
        /// Only the five-argument constructor sets this; none of the readers in this file fill it.
        /// </summary>
        public DateTime PriseInventaire { get; set; }
        
        //Constructeur
        public LocalisationStock(int Id, int idLocalisation, int idStock, decimal quantite, DateTime priseInv)
        {
            // Used when the inventory date is known; idSuccursale and nom keep their defaults.
            this.Id = Id;
            this.idLocalisation = idLocalisation;
            this.idStock = idStock;
            this.quantite = quantite;
            this.PriseInventaire = priseInv;
        }

        /// <summary>
        /// Used by the list readers, which set properties one by one from each row.
        /// </summary>
        public LocalisationStock() { }

        /// <summary>
        /// idStock comes before idLocalisation here, the reverse of the other constructors. Id
        /// stays 0 until Insert or Enregistrer sets it from the new row.
        /// </summary>
        public LocalisationStock(int idStock, int idLocalisation, decimal quantite)
        {
            this.idLocalisation = idLocalisation;
            this.idStock = idStock;
            this.quantite = quantite;
        }
        

        /// <summary>
        /// Matches the single-row readers: the arguments come from columns 0, 1, 2, 3, then the
        /// joined idsuccursale at 5 and nometagere at 6.
        /// </summary>
        public LocalisationStock(int Id, int idLocalisation, int idStock, decimal quantite, int idSuccursale, string nom)
        {
            this.Id = Id;
            this.idLocalisation = idLocalisation;
            this.idStock = idStock;
            this.quantite = quantite;
            this.idSuccursale = idSuccursale;
            this.nom = nom;
        }

        /// <summary>
        /// Same as the constructor above, but without the shelf name.
        /// </summary>
        public LocalisationStock(int Id, int idLocalisation, int idStock, decimal quantite, int idSuccursale)
        {
            this.Id = Id;
            this.idLocalisation = idLocalisation;
            this.idStock = idStock;
            this.quantite = quantite;
            this.idSuccursale = idSuccursale;
        }

        /// <summary>
        /// Quantite sous forme de string (utiliser pour afficher quantite dans Datagridview
        /// </summary>
        public string QteToString { get; set; }

        /// <summary>
        /// Si sous-stock est a True, indique que c'est un overstock
        /// </summary>
        public bool LocalisationOverStock { get; set; }

        /// <summary>
        /// QTE = Quantite Tenu en Echec
        /// Si QTE est true, Alors la localisationStock est une localisation prioritaire, le stock est a peu de quantite ou en rupture
        /// </summary>
        public bool LocalisationPrioritaire { get; set; }

        /// <summary>
        /// Indique qu'il s'agit d'une boutique, le LocStock sera toujours affiche, meme si la Qte est 0
        /// </summary>
        public bool LocalisationBoutique { get; set; }

        /// <summary>
        /// Indique que la localisation est en mode inventaire. Donc elle n'est pas faite ce mois-ci
        /// </summary>
        public bool LocalisationNonInventorie { get; set; }

        /// <summary>
        /// Ajoute en BD le LocalisationStock en parametre
        /// </summary>
        /// <param name="commande"></param>
        /// <param name="idSuccursale"></param>
        public void Insert(MySqlCommand commande, int idSuccursale, string database = null, string address = null)
        {
            // Nettoyer les params
            commande.Parameters.Add("@Quantite", MySqlDbType.Decimal).Value = quantite;
            // Parameters go onto the caller's command, so it must carry no leftover @Quantite,
            // @idStock or @idLocalisation from earlier use.
            commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
            commande.Parameters.Add("@idLocalisation", MySqlDbType.Int32).Value = idLocalisation;

            // Effectuer l'ajout en BD
            commande.CommandText =
                "INSERT INTO localisationstock (idlocalisation, idstock, quantite) " +
                "VALUES (@idLocalisation, @idStock,@Quantite);";

            // Runs on the caller's command, so opening the connection and any surrounding
            // transaction belong to the caller.
            commande.ExecuteNonQuery();
            
            // Cleared before the inventory call below reuses the same command, so that call starts
            // without these three parameters.
            commande.Parameters.Clear();
            // LastInsertedId still holds the key of the row just inserted. Convert.ToInt32 throws
            // OverflowException if that key is above int.MaxValue.
            Id = Convert.ToInt32(commande.LastInsertedId);
            // Passes the same command, database and address on, so the inventory update runs on
            // the same connection.
            Methodes.UpdateInventaireEnLigne(idSuccursale, idStock, null, database, address, commande);
        }
        
        /// <summary>
        /// Modifie en BD le LocalisationStock en parametre
        /// </summary>
        /// <param name="commande"></param>
        /// <param name="idSuccursale"></param>
        public void Update(MySqlCommand commande, int idSuccursale, string database = null, string address = null)
        {
            // Nettoyer les params
            commande.Parameters.Add("@Quantite", MySqlDbType.Decimal).Value = quantite;
            // The row is found by the (idstock, idlocalisation) pair, not by Id, so Id need not be
            // set. If no row matches, the UPDATE changes 0 rows and nothing is created.
            commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
            commande.Parameters.Add("@idLocalisation", MySqlDbType.Int32).Value = idLocalisation;

            // Effectuer la modif en BD
            commande.CommandText = "UPDATE localisationstock SET Quantite = @Quantite WHERE idstock = @idStock and idlocalisation = @idLocalisation;";

            commande.ExecuteNonQuery();
            commande.Parameters.Clear();

            // Runs even when the UPDATE matched no row.
            Methodes.UpdateInventaireEnLigne(idSuccursale, idStock, null, database, address, commande);
        }

        public void UpdateDatePriseInventaire(string database = null, string address = null)
        {
            // Uses its own Connexion built from database and address, so it neither touches nor
            // depends on the shared static connexion.
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                // Nettoyer les params
                commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
                commande.Parameters.Add("@idLocalisation", MySqlDbType.Int32).Value = idLocalisation;
                // Stamps the current local date and time; the row is matched by the (stock,
                // localisation) pair.
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now;

                // Effectuer la modif en BD
                commande.CommandText = "UPDATE localisationstock SET PriseInventaire = @date WHERE idstock = @idStock and idlocalisation = @idLocalisation;";

                // Opened only for this one statement and closed right after. The using block then
                // disposes the Connexion.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Looks up one row by its key and joins its localisation for the succursale and shelf
        /// name. Returns null when there is no such id, or when its localisation row is missing,
        /// because the join is an inner join.
        /// </summary>
        public static LocalisationStock GetLocalisationStockParId(int ceId)
        {
            // Creer la commande
            connexion.Commande.CommandText = "SELECT ls.*, l.idsuccursale, l.nometagere " +
                                             "FROM localisationstock as ls " +
                                             "join localisation as l on l.id = ls.idlocalisation " +
                                             "WHERE ls.Id = @ceId;";

            // Executer la commande
            connexion.Commande.Parameters.Add("@ceId", MySqlDbType.Int32).Value = ceId;
            // Runs on the shared connexion; the reader is not disposed here, and Fermer below ends
            // the use.
            MySqlDataReader row = connexion.ExecuteReader();

            LocalisationStock lstck = null;
            // On a trouve quelque chose
            if (row.Read())
            {
                // Column 4 of ls.* is skipped; 5 and 6 are the joined idsuccursale and nometagere.
                lstck = new LocalisationStock(row.GetInt32(0), row.GetInt32(1), row.GetInt32(2), row.GetDecimal(3), row.GetInt32(5), row.GetString(6));
            }
            // Closing then clearing parameters leaves the shared command clean for the next
            // caller.
            connexion.Fermer();
            connexion.ViderParametres();
            return lstck;
        }
        
        /// <summary>
        /// Saves locStock as an upsert on the shared connexion. An existing (localisation, stock)
        /// row gets its quantity replaced; otherwise a new row is inserted and its key is written
        /// back to locStock.Id.
        /// </summary>
        public static void Enregistrer(LocalisationStock locStock, int idSuccursale)
        {
            LocalisationStock locStockParAjaxStck01 = null;
            // This lookup clears the shared parameters when it finishes, so @Quantite added below
            // is the only parameter on the UPDATE path.
            locStockParAjaxStck01 = GetLocalisationStockParLocalisationetStock(locStock.idLocalisation, locStock.idStock);
            if (locStockParAjaxStck01 != null)
            {
                int ceId = 0;
                if (locStockParAjaxStck01.Id == 0)
                    ceId = GetLocalisationStockParLocalisationetStock(locStock.idLocalisation, locStock.idStock).Id;

                // Nettoyer les params
                connexion.Commande.Parameters.Add("@Quantite", MySqlDbType.Decimal).Value = locStock.quantite;

                // Effectuer la modif en BD
                connexion.Commande.CommandText = "UPDATE localisationstock SET Quantite = @Quantite " +
                                                 "WHERE idstock = " + locStock.idStock +
                                                 " and idlocalisation = " + locStock.idLocalisation +
                                                 ";";

                // The WHERE embeds both ids as integer literals, so only @Quantite is bound.
                connexion.ExecuteNonQuery();
            }
            else
            {
                // Nettoyer les params
                connexion.Commande.Parameters.Add("@Quantite", MySqlDbType.Decimal).Value = locStock.quantite;
                connexion.Commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = locStock.idStock;
                connexion.Commande.Parameters.Add("@idLocalisation", MySqlDbType.Int32).Value = locStock.idLocalisation ;

                // Effectuer l'ajout en BD
                connexion.Commande.CommandText = "INSERT INTO localisationstock (idlocalisation, idstock, quantite) " +
                                                 "VALUES (@idLocalisation, @idStock,@Quantite);";

                connexion.ExecuteNonQuery();

                // Id is written back only on the insert path; on the update path locStock.Id keeps
                // whatever value it had.
                locStock.Id = Convert.ToInt32(connexion.Commande.LastInsertedId);

            }
            // Both paths clear parameters and close before the inventory update, which is called
            // here with only the succursale and stock ids.
            connexion.ViderParametres();
            connexion.Fermer();
            Methodes.UpdateInventaireEnLigne(idSuccursale, locStock.idStock);
        }

        /// <summary>
        /// Same upsert as Enregistrer, but the lookup and the writes all run on the caller's
        /// already-open command through the Singleton's database object.
        /// </summary>
        public static void Enregistrer2(MySqlCommand commande, LocalisationStock locStock, int idSuccursale)
        {
            LocalisationStock locStockParAjaxStck01 = null;
            locStockParAjaxStck01 = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, locStock.idLocalisation, locStock.idStock);
            if (locStockParAjaxStck01 != null)
            {
                int ceId = 0;
                if (locStockParAjaxStck01.Id == 0)
                    ceId = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, locStock.idLocalisation, locStock.idStock).Id;

                // Nettoyer les params
                commande.Parameters.Add("@Quantite", MySqlDbType.Decimal).Value = locStock.quantite;

                // Effectuer la modif en BD
                commande.CommandText = "UPDATE localisationstock SET Quantite = @Quantite " +
                                                 "WHERE idstock = " + locStock.idStock +
                                                 " and idlocalisation = " + locStock.idLocalisation +
                                                 ";";

                commande.ExecuteNonQuery();
            }
            else
            {
                // Nettoyer les params
                commande.Parameters.Add("@Quantite", MySqlDbType.Decimal).Value = locStock.quantite;
                commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = locStock.idStock;
                commande.Parameters.Add("@idLocalisation", MySqlDbType.Int32).Value = locStock.idLocalisation;

                // Effectuer l'ajout en BD
                commande.CommandText = "INSERT INTO localisationstock (idlocalisation, idstock, quantite) " +
                                                 "VALUES (@idLocalisation, @idStock,@Quantite);";

                commande.ExecuteNonQuery();

                locStock.Id = Convert.ToInt32(commande.LastInsertedId);
            }
            // Parameters are cleared on both paths so the caller can reuse the command. The
            // connection is neither opened nor closed here.
            commande.Parameters.Clear();
            Methodes.UpdateInventaireEnLigne(idSuccursale, locStock.idStock);
        }

        /// <summary>
        /// Returns the key of the (localisation, stock) row, or 0 when none exists, so 0 means not
        /// found.
        /// </summary>
        public static int GetIdLocStockParIdStockEtIdLocalisation(int idStock, int idLocalisation)
        {
            // Creer la commande
            connexion.Commande.CommandText =
                "select id " +
                "from localisationstock " +
                "where idlocalisation = " + idLocalisation +
                " and idstock = " + idStock +";";

            // Executer la commande
            connexion.Ouvrir();
            // Opened explicitly just before; closed by Fermer below.
            MySqlDataReader row = connexion.ExecuteReader();

            int id = 0;
            if (row.Read())
                id = row.GetInt32(0);
            connexion.Fermer();
            return id;

        }
        
        /// <summary>
        /// Same lookup on the caller's open command, with the same 0 meaning not found.
        /// </summary>
        public static int GetIdLocStockParIdStockEtIdLocalisation(MySqlCommand commande, int idStock, int idLocalisation)
        {
            // Creer la commande
            commande.CommandText =
                "select id " +
                "from localisationstock " +
                "where idlocalisation = " + idLocalisation +
                " and idstock = " + idStock + ";";

            // Executer la commande
            MySqlDataReader row = commande.ExecuteReader();

            int id = 0;
            if (row.Read())
                id = row.GetInt32(0);
            // The reader is disposed so the caller can run another statement on the same
            // connection.
            row.Dispose();

            return id;
        }

        /// <summary>
        /// Fonction renvoyant le localisationStock dont le stock et la localisation correspond à ceux donnés en paramètre
        /// </summary>
        /// <param name="IdLocalisation"></param>
        /// <param name="IdStock"></param>
        /// <returns></returns>
        public static LocalisationStock GetLocalisationStockParLocalisationetStock(int idLocalisation, int idStock)
        {
            // Creer la commande
            connexion.Commande.CommandText = "SELECT ls.*, l.idsuccursale, l.nometagere " +
                                             "FROM localisationstock as ls " +
                                             "join localisation as l on l.id = ls.idlocalisation " +
                                             "WHERE l.id = @idLocalisation AND ls.IdStock = @idStock;";

            // Executer la commande
            connexion.Commande.Parameters.Add("@idLocalisation", MySqlDbType.Int32).Value = idLocalisation;
            // Filters on l.id, which equals ls.idlocalisation through the join. If more than one
            // row matched, only the first would be read.
            connexion.Commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
            // Returns null when the pair has no row. DeplacerQuantiteStock and Enregistrer rely on
            // that null to tell whether the pair already exists.
            MySqlDataReader row = connexion.ExecuteReader();

            LocalisationStock lstck = null;
            // On a trouve quelque chose
            if (row.Read())
                lstck = new LocalisationStock(row.GetInt32(0), row.GetInt32(1), row.GetInt32(2), row.GetDecimal(3), row.GetInt32(5), row.GetString(6));

            connexion.Fermer();
            connexion.ViderParametres();
            return lstck;
        }
        /// <summary>
        /// One ConnexionMySQL shared by every static and instance method above and below. Command
        /// text and parameters left on it carry over to the next call until they are cleared.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Renvoi une List de LocalisationStock dont le Stock correspond a celui passe en parametre (trie par priorite de localisation)
        /// </summary>
        /// <param name="idStock"></param>
        /// <returns></returns>
        public static List<LocalisationStock> GetLstLocalisationStockParIdStckEtSuccursale(int idStock, int idSuccursale, bool ignorerLocalisationBloqueVente)
        {
            // Creer la commande
            if(!ignorerLocalisationBloqueVente)
            connexion.Commande.CommandText = "select ls.*, l.nometagere " +
                                             "from localisationstock as ls " +
                                             "join localisation as l on l.id = ls.idlocalisation " +
                                             "and l.idsuccursale = " + idSuccursale + " " +
                                             "where ls.idstock = " + idStock + " and ls.quantite <> 0 " +
                                             "order by l.type;";
            else
            {
                // When the flag is true, localisations with bloque_vente set are excluded; when it
                // is false, every localisation of the succursale is kept. Both forms keep only
                // non-zero quantities, negatives included, ordered by l.type ascending.
                connexion.Commande.CommandText = "select ls.*, l.nometagere " +
                                                 "from localisationstock as ls " +
                                                 "join localisation as l on l.id = ls.idlocalisation " +
                                                 "and l.idsuccursale = " + idSuccursale + 
                                                 " and l.bloque_vente = 0 ";
                // The appended filter lands before " where", inside the join condition. The
                // leading spaces keep it apart from the text around it.
                if (Singleton.GetInstance.Parametre.LocRetourBloque)
                    connexion.Commande.CommandText += " and l.type <> 4 ";
                                                           
                // With LocRetourBloque on, a type 4 localisation is left out; for example rows of
                // type 1, 4 and 2 come back as type 1 then 2.
                connexion.Commande.CommandText +=      " where ls.idstock = " + idStock + " and ls.quantite <> 0 " +
                                                           "order by l.type;";
            }

            // Executer la commande
            connexion.Ouvrir();
            MySqlDataReader row = connexion.ExecuteReader();

            List<LocalisationStock> lstOu = new List<LocalisationStock>();

            while (row.Read())
            {
                var lst = new LocalisationStock();
                lst.Id = row.GetInt32(0);
                lst.idLocalisation = row.GetInt32(1);
                lst.idStock = row.GetInt32(2);
                lst.quantite = row.GetDecimal(3);
                // nom is at index 5, right after the five ls columns. idSuccursale is not filled
                // even though the query filters on it.
                lst.nom = row.GetString(5);

                // On l'ajoute a la liste
                lstOu.Add(lst);
            }

            // on retourne la liste
            connexion.Fermer();
            return lstOu;
           
        }

        /// <summary>
        /// Reads the table's next AUTO_INCREMENT value from information_schema. The filter is on
        /// table name only, and the first row read is used. Returns 0 when no row comes back.
        /// </summary>
        public static int GetAutoIncrement()
        {
            connexion.Commande.CommandText =
                "SELECT AUTO_INCREMENT FROM information_schema.TABLES WHERE TABLE_NAME = 'localisationstock';";

            MySqlDataReader row = connexion.ExecuteReader();

            int AutoIncreme = 0;
            if (row.Read())
                AutoIncreme = row.GetInt32(0);
            connexion.Fermer();
            return AutoIncreme;

        }

        public static List<LocalisationStock> GetLstLocalisationStockParIdStckEtSuccursaleSansEnCommande(int idStock, int idSuccursale, bool ignorerLocalisationBloquerVente)
        {
            // Creer la commande
            if (ignorerLocalisationBloquerVente)
            {
                // Both forms leave out localisations of type 2. This form also drops sale-blocked
                // localisations, and type 4 when LocRetourBloque is on. There is no ORDER BY, so
                // the order of the list is up to the server.
                connexion.Commande.CommandText = "select ls.*, l.nometagere " +
                                             "from localisationstock as ls " +
                                             "join localisation as l on l.id = ls.idlocalisation " +
                                                 "and l.idsuccursale = " + idSuccursale + " and l.type <> 2 " +
                                                 "and l.bloque_vente = 0 ";
                // Same placement as in the method above: the filter joins the ON clause, before "
                // where".
                if (Singleton.GetInstance.Parametre.LocRetourBloque)
                    connexion.Commande.CommandText += " and l.type <> 4 ";
                connexion.Commande.CommandText += " where ls.idstock = " + idStock + " and ls.quantite <> 0;";
            }
            else
                connexion.Commande.CommandText = "select ls.*, l.nometagere " +
                                             "from localisationstock as ls " +
                                             "join localisation as l on l.id = ls.idlocalisation " +
                                             "and l.idsuccursale = " + idSuccursale + " and l.type <> 2 " +
                                             "where ls.idstock = " + idStock + " and ls.quantite <> 0;";

            // Executer la commande
            connexion.Ouvrir();
            MySqlDataReader row = connexion.ExecuteReader();

            var lstOu = new List<LocalisationStock>();

            while (row.Read())
            {
                var lst = new LocalisationStock();
                lst.Id = row.GetInt32(0);
                lst.idLocalisation = row.GetInt32(1);
                lst.idStock = row.GetInt32(2);
                lst.quantite = row.GetDecimal(3);
                // Same positional mapping as the method above; idSuccursale is not filled.
                lst.nom = row.GetString(5);

                // On l'ajoute a la liste
                lstOu.Add(lst);
            }

            // on retourne la liste
            connexion.Fermer();
            return lstOu;

        }

        /// <summary>
        /// Returns the idlocalisation, not the row id, of the first row for the stock whose
        /// quantity is at least Quantite, across all succursales. For example, with rows at 3 and
        /// 10 and a request for 5, only the row at 10 qualifies. Returns 0 when none qualifies;
        /// with several matches, no ORDER BY fixes which one is used.
        /// </summary>
        public static int GetIdLocalisationStockParIdStockEtQuantite(int idStock, double Quantite)
        {
            // Creer la commande
            connexion.Commande.CommandText = "SELECT idlocalisation,Quantite " +
                                             "FROM localisationstock " +
                                             "WHERE Quantite >= @quantite AND IdStock = @idStock;";

            // Executer la commande
            connexion.Commande.Parameters.Add("@quantite", MySqlDbType.Double).Value = Quantite;
            // Quantite is bound as a double and compared on the server with the quantite column.
            connexion.Commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
            MySqlDataReader row = connexion.ExecuteReader();

            int idLocalisation = 0;
            if (row.Read())
            {
                idLocalisation = row.GetInt32(0);
            }
            connexion.Fermer();
            connexion.ViderParametres();

            return idLocalisation;


        }

        /// <summary>
        /// Retourne le nombre de localisations stocks différentes mais non a zero
        /// </summary>
        /// <param name="idStock"></param>
        /// <returns></returns>
        public static int GetNombreLocStockParStock(int idStock, int idSuccursale)
        {
            // Creer la commande
            if(!Singleton.GetInstance.Parametre.LocRetourBloque)
            connexion.Commande.CommandText = "select count(ls.id) " +
                                             "from localisationstock as ls " +
                                             "join localisation as l on l.id = ls.idlocalisation " +
                                             "and l.idsuccursale = " + idSuccursale +
                                             " where ls.idstock = " + idStock + " and ls.quantite <> 0;";
            else
            {
                // Counts rows of the stock in the succursale whose quantity is non-zero, negatives
                // included. With quantities 5, 0 and -2 the result is 2. With LocRetourBloque on,
                // type 4 localisations are left out.
                connexion.Commande.CommandText = "select count(ls.id) " +
                                                 "from localisationstock as ls " +
                                                 "join localisation as l on l.id = ls.idlocalisation " +
                                                 "and l.idsuccursale = " + idSuccursale + " and l.type <> 4 " +

                                                 "where ls.idstock = " + idStock + " and ls.quantite <> 0;";
            }

            // Executer la commande
            connexion.Ouvrir();
            MySqlDataReader row = connexion.ExecuteReader();

            int ceResult = 0;
            if (row.Read())
            {
                // count() always yields one row, so this read gives 0 rather than skipping when
                // nothing matches.
                ceResult = row.GetInt32(0);
            }
            connexion.Fermer();
            return ceResult;
        }

        public static int GetNombreLocStockParStockPlusGrandZero(int idStock, int idSuccursale)
        {
            // Creer la commande
            if (!Singleton.GetInstance.Parametre.LocRetourBloque)
                connexion.Commande.CommandText = "select count(ls.id) " +
                                                 "from localisationstock as ls " +
                                                 "join localisation as l on l.id = ls.idlocalisation " +
                                                 "and l.idsuccursale = " + idSuccursale +
                                                 " where ls.idstock = " + idStock + " and ls.quantite > 0;";
            else
            {
                // Same count, but only strictly positive quantities: with 5, 0 and -2 the result
                // is 1.
                connexion.Commande.CommandText = "select count(ls.id) " +
                                                 "from localisationstock as ls " +
                                                 "join localisation as l on l.id = ls.idlocalisation " +
                                                 "and l.idsuccursale = " + idSuccursale + " and l.type <> 4 " +

                                                 "where ls.idstock = " + idStock + " and ls.quantite > 0;";
            }

            // Executer la commande
            connexion.Ouvrir();
            MySqlDataReader row = connexion.ExecuteReader();

            int ceResult = 0;
            if (row.Read())
            {
                ceResult = row.GetInt32(0);
            }
            connexion.Fermer();
            return ceResult;
        }

        public void AttribuerIdApresCreation()
        {
            // max(id) spans the whole table, so Id gets the largest key of any stock, not just of
            // this object's row.
            connexion.Commande.CommandText = "select max(id) from localisationstock;";
            connexion.Ouvrir();
            // The cast unboxes the scalar as int. On an empty table max returns NULL, which
            // arrives as DBNull, and the cast does not accept it.
            Id = (int)connexion.Commande.ExecuteScalar();
            connexion.Fermer();
        }

        /// <summary>
        /// Sums the quantity of every stock item in localisation ceId and returns it formatted by
        /// Methodes.DecimalToString.
        /// </summary>
        public static string getNombreTotal(int ceId)
        {
            decimal result;
            result = 0;

            // Creer la commande
            connexion.Commande.CommandText = "select SUM(quantite) from localisationstock where idlocalisation = " + ceId + ";";

            // Executer la commande
            connexion.Ouvrir();
            MySqlDataReader row = connexion.ExecuteReader();

            // SUM over no rows is NULL. The IsDBNull test keeps result at 0 for an empty
            // localisation, so GetDecimal is never called on NULL.
            if (row.Read()
                &&
                (!row.IsDBNull(0)))
            {
                result = row.GetDecimal(0);
            }
            connexion.Fermer();

            return Methodes.DecimalToString(result);
        }
        
        public static void DeplacerQuantiteStock(LocalisationStock locStock, decimal quantiteStockDeplace, int idLocNouvelle, bool locDeplacementExiste, int idNouvelleSuccursale)
        {
            // Works from the quantity held in locStock, not a fresh read from the table.
            decimal quantiteLocalisationInitiale = locStock.quantite;

            // New source quantity, rounded to 4 decimals. For example, 10 minus 3.25 gives 6.75;
            // moving more than is held gives a negative value.
            decimal quantiteLocalisationFinale = Math.Round(quantiteLocalisationInitiale - quantiteStockDeplace, 4);

            decimal quantiteLocalisationDeplace = 0;
            decimal quantiteLocalisationExistante = 0;

            if ((locStock.idLocalisation != idLocNouvelle)
                &&
                (locDeplacementExiste)
                )
            {
                // Runs before any parameter is added, because the lookup clears the shared
                // parameters. locDeplacementExiste must be true only when the destination row
                // exists, since a null result has no quantite. For example, existing 2 plus 3.25
                // moved gives 5.25.
                quantiteLocalisationExistante = GetLocalisationStockParLocalisationetStock(idLocNouvelle, locStock.idStock).quantite;
                quantiteLocalisationDeplace = quantiteLocalisationExistante + quantiteStockDeplace;
            }

            // The source row is always updated. When idLocNouvelle equals the source localisation,
            // only this statement runs and the moved quantity is simply subtracted.
            connexion.Commande.Parameters.Add("@QuantiteUpdate", MySqlDbType.Decimal).Value = quantiteLocalisationFinale;
            connexion.Commande.Parameters.Add("@IdStockUpdate", MySqlDbType.Int32).Value = locStock.idStock;
            connexion.Commande.Parameters.Add("@IdLocalisationUpdate", MySqlDbType.Int32).Value = locStock.idLocalisation;
            // Today's date without time; it is stamped only in the cases chosen below.
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now.Date;
            // Stamps priseinventaire on the source only when its quantity before the move was zero
            // or negative.
            if (locStock.quantite <= 0)
                connexion.Commande.CommandText = "UPDATE localisationstock SET Quantite = @QuantiteUpdate, priseinventaire = @date WHERE idstock = @IdStockUpdate and idlocalisation = @IdLocalisationUpdate;";
            else
                connexion.Commande.CommandText = "UPDATE localisationstock SET Quantite = @QuantiteUpdate WHERE idstock = @IdStockUpdate and idlocalisation = @IdLocalisationUpdate;";

            // No destination row yet: a second statement is appended that inserts the moved
            // quantity with today's date as its inventory date.
            if (locStock.idLocalisation != idLocNouvelle
                &&
                locDeplacementExiste == false
                )
            {
                // Nettoyer les params
                connexion.Commande.Parameters.Add("@QuantiteInsert", MySqlDbType.Decimal).Value = quantiteStockDeplace;
                connexion.Commande.Parameters.Add("@IdStockInsert", MySqlDbType.Int32).Value = locStock.idStock;
                connexion.Commande.Parameters.Add("@IdLocalisationInsert", MySqlDbType.Int32).Value = idLocNouvelle;
                connexion.Commande.Parameters["@date"].Value = DateTime.Now.Date;
                // Effectuer l'ajout en BD
                connexion.Commande.CommandText += " INSERT INTO localisationstock (idlocalisation, idstock, quantite, priseinventaire) " +
                                                 "VALUES(@IdLocalisationInsert, @IdStockInsert, @QuantiteInsert, @date);";
            }
            else if (locStock.idLocalisation != idLocNouvelle
                     &&
                     locDeplacementExiste == true)
            {
                // Effectuer la modif en BD
                connexion.Commande.Parameters.Add("@QuantiteUpdate2", MySqlDbType.Decimal).Value = quantiteLocalisationDeplace;
                connexion.Commande.Parameters.Add("@IdStockUpdate2", MySqlDbType.Int32).Value = locStock.idStock;
                connexion.Commande.Parameters.Add("@IdLocalisationUpdate2", MySqlDbType.Int32).Value = idLocNouvelle;
                connexion.Commande.Parameters["@date"].Value = DateTime.Now.Date;
                // The destination's date is stamped only when its existing quantity was zero or
                // negative.
                if (quantiteLocalisationExistante <= 0)
                    connexion.Commande.CommandText += " UPDATE localisationstock SET Quantite = @QuantiteUpdate2, priseinventaire = @date WHERE idstock = @IdStockUpdate2 and idlocalisation = @IdLocalisationUpdate2;";
                else
                    connexion.Commande.CommandText += " UPDATE localisationstock SET Quantite = @QuantiteUpdate2 WHERE idstock = @IdStockUpdate2 and idlocalisation = @IdLocalisationUpdate2;";
            }

            // Both statements, separated by their semicolons, go to the server in this one
            // ExecuteNonQuery.
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
            // Only the destination succursale's online inventory is updated.
            Methodes.UpdateInventaireEnLigne(idNouvelleSuccursale, locStock.idStock);
        }
        
        /// <summary>
        /// Retourne la string des localisations. Parametres: Identifiant Stock et Identifiant succursale
        /// </summary>
        /// <param name="idStck"></param>
        /// <param name="idSuccursale"></param>
        /// <returns></returns>
        public static string GetLstLocalisationNom(int idStck, int idSuccursale)
        {
            // Builds a comma-separated list of shelf names, for example "A1, B3", for
            // localisations in the succursale that hold a non-zero quantity of the stock.
            connexion.Commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
            connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;

            // coalesce turns the NULL that group_concat returns over no rows into an empty string,
            // so GetString below never reads NULL. Long lists are cut at the server's
            // group_concat_max_len.
            connexion.Commande.CommandText = "select coalesce(group_concat(l.nometagere separator ', '), '') " +
                                             "from localisationstock as ls " +
                                             "join localisation as l on l.id = ls.idlocalisation " +
                                             "and l.idsuccursale = @idSucc where ls.idstock = @idStck and ls.quantite <> 0;";

            MySqlDataReader row = connexion.ExecuteReader();
            string nomLocalisation = string.Empty;
            if (row.Read())
                nomLocalisation = row.GetString(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return nomLocalisation;
        }
        
        public static void UpdatePriseInv(int idLocStck, DateTime date)
        {
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLocStck;
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
            connexion.Commande.CommandText = "update localisationstock set priseinventaire = @date where id = @id;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Same update on the caller's open command; its parameters are cleared afterwards.
        /// </summary>
        public static void UpdatePriseInv(MySqlCommand commande, int idLocStck, DateTime date)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLocStck;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
            commande.CommandText = "update localisationstock set priseinventaire = @date where id = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
        
        /// <summary>
        /// Returns the inventory date of one row by its key, or 0001-01-01 (DateTime.MinValue) when
        /// the id has no row.
        /// </summary>
        public static DateTime GetPriseInv(int idLocStck)
        {
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLocStck;
            connexion.Commande.CommandText = "select priseinventaire from localisationstock where id = @id;";
            MySqlDataReader row = connexion.ExecuteReader();
            DateTime reponse = new DateTime(1, 1, 1);
            if (row.Read())
                reponse = row.GetDateTime(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return reponse;
        }

        /// <summary>
        /// Gives the most recent inventory date of a stock across all its localisations, using its
        /// own Connexion rather than the shared field.
        /// </summary>
        public static DateTime? GetDernierePriseInv(int idStck)
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.CommandText = "select priseinventaire " +
                                       "from localisationstock " +
                                       "where idstock = @idStck " +
                                       "order by priseinventaire desc limit 1;";
                commande.Connection.Open();
                MySqlDataReader row = commande.ExecuteReader();
                DateTime? reponse = null;
                // A stored date of 0001-01-01 is treated as never inventoried and yields null, as
                // does a stock with no rows.
                if (row.Read() && row.GetDateTime(0).Date != new DateTime(1, 1, 1).Date)
                    reponse = row.GetDateTime(0);
                commande.Connection.Close();
                commande.Parameters.Clear();

                // Returning inside the using block still disposes the Connexion after the value is
                // taken.
                return reponse;
            }
        }
    }
}
