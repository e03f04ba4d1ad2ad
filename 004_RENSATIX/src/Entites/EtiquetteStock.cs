/*
 * Maps rows of the MySQL table modelestock, which holds label models with their dimensions, an
 * owning user and a set of integer settings, to EtiquetteStock objects and back. Every static
 * method shares the one static ConnexionMySQL: each sets CommandText and parameters on its single
 * command, runs a reader or a non-query, then calls Fermer. Rows are read and inserted by column
 * position, so the table's 25 columns must stay in the order the full constructor takes its
 * arguments, with Id first. Enregistrer saves a model by updating it if its id is found and
 * inserting it otherwise. CreerModelesParDefaut seeds four shared models through Enregistrer,
 * while Insert opens its own Connexion for a given database and address.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using System.Linq;

namespace RENSATIX.Entites
{
    public class EtiquetteStock
    {
        /// <summary>
        /// One connection object serves every static method below, so they all write CommandText
        /// and parameters onto the same command. Calls must therefore run one after another: a call
        /// made while another still has a reader or parameters pending would share that command.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();

        public string nomModele { get; set; }
        public double largeur { get; set; }
        public double longueur { get; set; }
        /// <summary>
        /// The queries treat -1 as a model shared by all users; GetEtiquettesPourUsager returns
        /// these along with the user's own models, and the default models are saved with this
        /// value.
        /// </summary>
        public int idUsager { get; set; }
        public int numProduit { get; set; }
        public int numStock { get; set; }
        /// <summary>
        /// Saved in the DescriptionAn column, and descFr in DescriptionFr, as the UPDATE in
        /// Enregistrer shows.
        /// </summary>
        public int descAn { get; set; }
        public int descFr { get; set; }
        public int fournisseur { get; set; }
        public int lotTeinture { get; set; }
        public int localisation { get; set; }
        public int qteDebut { get; set; }
        public int qteEnMain { get; set; }
        public int uniteMesure { get; set; }
        public int categorie { get; set; }
        public int etiquette { get; set; }
        public int codeBarre { get; set; }
        public int dateReception { get; set; }
        public int marquePriveeAn { get; set; }
        public int marquePriveeFr { get; set; }
        /// <summary>
        /// Stays 0 on a model built without an id until Insert or Enregistrer assigns the key of
        /// the inserted row.
        /// </summary>
        public int id { get; set; }
        public int limiteProprietes { get; set; }
        public int prixVente { get; set; }
        /// <summary>
        /// Saved in and read from the ImprimanteParDefaut column, which GetNomImprimanteParId also
        /// reads.
        /// </summary>
        public string imprimante { get; set; }
        public int alternanceStock { get; set; }

        /// <summary>
        /// Takes its arguments in the table's column order, which lets the readers pass columns 0
        /// to 24 straight through, e.g. column 21 becomes prixVente and column 22 becomes
        /// limiteProprietes.
        /// </summary>
        public EtiquetteStock(int id, string nomModele, double largeur, double longueur, int idUsager, int numProduit, int numStock,
                                int descAn, int descFr, int fournisseur, int lotTeinture, int localisation, int qteDebut, int qteEnMain, int uniteMesure,
                                int categorie, int etiquette, int codeBarre, int dateReception, int marquePriveeAn, int marquePriveeFr, int prixVente,
                                int limiteProprietes, string imprimante, int alternanceStock)
        {
            this.id = id;
            this.nomModele = nomModele;
            this.largeur = largeur;
            this.longueur = longueur;
            this.idUsager = idUsager;
            this.numProduit = numProduit;
            this.numStock = numStock;
            this.descAn = descAn;
            this.descFr = descFr;
            this.fournisseur = fournisseur;
            this.lotTeinture = lotTeinture;
            this.localisation = localisation;
            this.qteDebut = qteDebut;
            this.qteEnMain = qteEnMain;
            this.uniteMesure = uniteMesure;
            this.categorie = categorie;
            this.etiquette = etiquette;
            this.codeBarre = codeBarre;
            this.dateReception = dateReception;
            this.marquePriveeAn = marquePriveeAn;
            this.marquePriveeFr = marquePriveeFr;
            this.limiteProprietes = limiteProprietes;
            this.prixVente = prixVente;
            this.imprimante = imprimante;
            this.alternanceStock = alternanceStock;
        }

        /// <summary>
        /// Builds a model that is not yet stored: id keeps its default 0, so Enregistrer finds no
        /// existing row for it and inserts it.
        /// </summary>
        public EtiquetteStock(string nomModele, double largeur, double longueur, int idUsager, int numProduit, int numStock, int descAn, int descFr,
            int fournisseur, int lotTeinture, int localisation, int qteDebut, int qteEnMain, int uniteMesure, int categorie, int etiquette, int codeBarre,
            int dateReception, int marquePriveeAn, int marquePriveeFr, int prixVente, int limiteProprietes, string imprimante, int alternanceStock)
        {

            this.nomModele = nomModele;
            this.largeur = largeur;
            this.longueur = longueur;
            this.idUsager = idUsager;
            this.numProduit = numProduit;
            this.numStock = numStock;
            this.descAn = descAn;
            this.descFr = descFr;
            this.fournisseur = fournisseur;
            this.lotTeinture = lotTeinture;
            this.localisation = localisation;
            this.qteDebut = qteDebut;
            this.qteEnMain = qteEnMain;
            this.uniteMesure = uniteMesure;
            this.categorie = categorie;
            this.etiquette = etiquette;
            this.codeBarre = codeBarre;
            this.dateReception = dateReception;
            this.marquePriveeAn = marquePriveeAn;
            this.marquePriveeFr = marquePriveeFr;
            this.limiteProprietes = limiteProprietes;
            this.prixVente = prixVente;
            this.imprimante = imprimante;
            this.alternanceStock = alternanceStock;
        }

        /// <summary>
        /// Lightweight form for name lists; every other property keeps its default (0, 0.0 or
        /// null), so the object must not be saved.
        /// </summary>
        public EtiquetteStock(int id, string nom)
        {
            this.id = id;
            this.nomModele = nom;
        }


        /// <summary>
        /// Inserts this model through its own Connexion rather than the shared one, so the database
        /// and address can be chosen per call; the using block disposes that connection afterwards.
        /// It returns the new key and also stores it in id.
        /// </summary>
        public int Insert(string database = null, string address = null)
        {
            using (Connexion connexion = new Connexion(database, address))
            {
                var cmd = connexion.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32);
                cmd.Parameters.Add("@nomModele", MySqlDbType.String);
                cmd.Parameters.Add("@largeur", MySqlDbType.Double);
                cmd.Parameters.Add("@longueur", MySqlDbType.Double);
                cmd.Parameters.Add("@idUsager", MySqlDbType.Int32);
                cmd.Parameters.Add("@numProduit", MySqlDbType.Int32);
                cmd.Parameters.Add("@numStock", MySqlDbType.Int32);
                cmd.Parameters.Add("@descAn", MySqlDbType.Int32);
                cmd.Parameters.Add("@descFr", MySqlDbType.Int32);
                cmd.Parameters.Add("@fournisseur", MySqlDbType.Int32);
                cmd.Parameters.Add("@lotTeinture", MySqlDbType.Int32);
                cmd.Parameters.Add("@localisation", MySqlDbType.Int32);
                cmd.Parameters.Add("@qteDebut", MySqlDbType.Int32);
                cmd.Parameters.Add("@qteEnMain", MySqlDbType.Int32);
                cmd.Parameters.Add("@uniteMesure", MySqlDbType.Int32);
                cmd.Parameters.Add("@categorie", MySqlDbType.Int32);
                cmd.Parameters.Add("@etiquette", MySqlDbType.Int32);
                cmd.Parameters.Add("@codeBarre", MySqlDbType.Int32);
                cmd.Parameters.Add("@dateReception", MySqlDbType.Int32);
                cmd.Parameters.Add("@marquePriveeAn", MySqlDbType.Int32);
                cmd.Parameters.Add("@marquePriveeFr", MySqlDbType.Int32);
                cmd.Parameters.Add("@prixVente", MySqlDbType.Int32);
                cmd.Parameters.Add("@limiteProprietes", MySqlDbType.Int32);
                cmd.Parameters.Add("@imprimante", MySqlDbType.String);
                cmd.Parameters.Add("@alternanceStock", MySqlDbType.Int32);

                cmd.Parameters["@id"].Value = id;
                cmd.Parameters["@nomModele"].Value = nomModele;
                cmd.Parameters["@largeur"].Value = largeur;
                cmd.Parameters["@longueur"].Value = longueur;
                cmd.Parameters["@idUsager"].Value = idUsager;
                cmd.Parameters["@numProduit"].Value = numProduit;
                cmd.Parameters["@numStock"].Value = numStock;
                cmd.Parameters["@descAn"].Value = descAn;
                cmd.Parameters["@descFr"].Value = descFr;
                cmd.Parameters["@fournisseur"].Value = fournisseur;
                cmd.Parameters["@lotTeinture"].Value = lotTeinture;
                cmd.Parameters["@localisation"].Value = localisation;
                cmd.Parameters["@qteDebut"].Value = qteDebut;
                cmd.Parameters["@qteEnMain"].Value = qteEnMain;
                cmd.Parameters["@uniteMesure"].Value = uniteMesure;
                cmd.Parameters["@categorie"].Value = categorie;
                cmd.Parameters["@etiquette"].Value = etiquette;
                cmd.Parameters["@codeBarre"].Value = codeBarre;
                cmd.Parameters["@dateReception"].Value = dateReception;
                cmd.Parameters["@marquePriveeAn"].Value = marquePriveeAn;
                cmd.Parameters["@marquePriveeFr"].Value = marquePriveeFr;
                cmd.Parameters["@prixVente"].Value = prixVente;
                cmd.Parameters["@limiteProprietes"].Value = limiteProprietes;
                cmd.Parameters["@imprimante"].Value = imprimante;
                cmd.Parameters["@alternanceStock"].Value = alternanceStock;

                // The leading null lets the database generate the Id column, and the remaining 24
                // values follow the table's column order, so adding or moving a column breaks this
                // statement.
                cmd.CommandText = "INSERT INTO modelestock VALUES(null,@nomModele,@largeur,@longueur,@idUsager,@numProduit,@numStock,@descAn,@descFr" +
                              ",@fournisseur,@lotTeinture,@localisation,@qteDebut,@qteEnMain,@uniteMesure,@categorie,@etiquette,@codeBarre,@dateReception" +
                              ",@marquePriveeAn,@marquePriveeFr,@prixVente,@limiteProprietes,@imprimante,@alternanceStock);";
                // The connection is opened explicitly here and closed as soon as the statement has
                // run.
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                // LastInsertedId is kept on the command after execution, so reading it after Close
                // still gives the key generated for this INSERT.
                id = Convert.ToInt32(cmd.LastInsertedId);
                return id;
            }
        }

        /// <summary>
        /// Returns the model whose Id matches, or null when no row matches, e.g. for the id 0 of a
        /// model never saved. Enregistrer relies on that null to choose between UPDATE and INSERT.
        /// </summary>
        public static EtiquetteStock GetEtiquetteParId(int id)
        {
            // The comparison is written parameter first; it matches the same rows as Id = @id.
            connexion.Commande.CommandText = "SELECT * FROM modelestock WHERE @id = Id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = id;
            MySqlDataReader reader = connexion.ExecuteReader();

            while (reader.Read())
            {
                // Each column is read with the getter of its constructor type (double for columns
                // 2 and 3, string for 1 and 23, int for the rest). A NULL in any column makes its
                // typed getter throw instead of giving a default.
                EtiquetteStock etiquette = new EtiquetteStock(reader.GetInt32(0), reader.GetString(1), reader.GetDouble(2), reader.GetDouble(3), reader.GetInt32(4),
                                    reader.GetInt32(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), reader.GetInt32(9),
                                    reader.GetInt32(10), reader.GetInt32(11), reader.GetInt32(12), reader.GetInt32(13), reader.GetInt32(14),
                                    reader.GetInt32(15), reader.GetInt32(16), reader.GetInt32(17), reader.GetInt32(18), reader.GetInt32(19),
                                    reader.GetInt32(20), reader.GetInt32(21), reader.GetInt32(22), reader.GetString(23), reader.GetInt32(24));
                // Only the first row read is used: the connection is closed and the method returns
                // inside the loop.
                connexion.Fermer();
                return etiquette;

            }
            // Reached only when the reader has no row.
            connexion.Fermer();
            return null;
        }

        /// <summary>
        /// Returns the name of every model, for every user, with no ORDER BY, so the order is
        /// whatever the database returns.
        /// </summary>
        public static List<string> GetLstNomEtiquette()
        {
            connexion.Commande.CommandText = "SELECT nommodele FROM modelestock;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            List<string> lstnoms = new List<string>();
            while (reader.Read())
            {
                lstnoms.Add(reader.GetString(0));
            }
            connexion.Fermer();
            return lstnoms;
        }

        /// <summary>
        /// Unlike GetLstNomEtiquette, this sorts by name and pairs each name with its Id, using the
        /// two-argument constructor so only id and nomModele are filled.
        /// </summary>
        public static List<EtiquetteStock> GetLstEtiquetteIdEtNom()
        {
            connexion.Commande.CommandText = "SELECT id, nommodele FROM modelestock order by nommodele;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            List<EtiquetteStock> lstnoms = new List<EtiquetteStock>();
            while (reader.Read())
            {
                lstnoms.Add(new EtiquetteStock(reader.GetInt32(0), reader.GetString(1)));
            }
            connexion.Fermer();
            return lstnoms;
        }

        /// <summary>
        /// Seeds the shared models once: they are saved only while no model with IdUsager -1
        /// exists, so a second call after seeding does nothing.
        /// </summary>
        public static void CreerModelesParDefaut()
        {
            // With -1 as argument both conditions of the query test IdUsager = -1, so the count
            // covers shared models only.
            if (GetEtiquettesPourUsager(-1).Count() == 0)
            {
                // The model name's numbers match its dimensions: here largeur 4 and longueur 4,
                // and below 4 by 5, 4 by 6 and 1 by 3. Each model is shared (idUsager -1), with
                // imprimante "" and alternanceStock 1; id stays 0, so Enregistrer inserts it.
                Enregistrer(new EtiquetteStock("RENSATIX 4X4", 4, 4, -1, 0, 0, 2, 0, 3, 4, 5, 0, 6, 7, 8, 0, 9, 0, 0, 0, 0, 0, "", 1));
                Enregistrer(new EtiquetteStock("RENSATIX 4X5", 4, 5, -1, 0, 0, 2, 0, 3, 4, 5, 0, 6, 7, 8, 0, 9, 0, 0, 0, 0, 0, "", 1));
                Enregistrer(new EtiquetteStock("RENSATIX 4X6", 4, 6, -1, 0, 0, 2, 0, 3, 4, 5, 0, 6, 7, 8, 0, 9, 0, 0, 0, 0, 0, "", 1));
                Enregistrer(new EtiquetteStock("RENSATIX 1X3", 1, 3, -1, 0, 0, 2, 0, 3, 4, 5, 0, 6, 7, 8, 0, 9, 0, 0, 0, 0, 0, "", 1));
            }
        }

        /// <summary>
        /// Returns the user's own models followed in query order by the shared ones, as full
        /// objects; for idUsager 5 it returns rows whose IdUsager is 5 or -1, and an empty list if
        /// there are none.
        /// </summary>
        public static List<EtiquetteStock> GetEtiquettesPourUsager(int idUsager)
        {

            List<EtiquetteStock> lst = new List<EtiquetteStock>();
            // Unlike the other readers, this method and GetEtiquetteParId do not call Ouvrir
            // before ExecuteReader.
            connexion.Commande.CommandText = "SELECT * FROM modelestock WHERE IdUsager = @idUsager OR IdUsager = -1";
            connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32);
            connexion.Commande.Parameters["@idUsager"].Value = idUsager;
            MySqlDataReader reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                EtiquetteStock etiquette = new EtiquetteStock(reader.GetInt32(0), reader.GetString(1), reader.GetDouble(2), reader.GetDouble(3), reader.GetInt32(4),
                                    reader.GetInt32(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), reader.GetInt32(9),
                                    reader.GetInt32(10), reader.GetInt32(11), reader.GetInt32(12), reader.GetInt32(13), reader.GetInt32(14),
                                    reader.GetInt32(15), reader.GetInt32(16), reader.GetInt32(17), reader.GetInt32(18), reader.GetInt32(19),
                                    reader.GetInt32(20), reader.GetInt32(21), reader.GetInt32(22), reader.GetString(23), reader.GetInt32(24));
                lst.Add(etiquette);
            }
            connexion.Fermer();

            return lst;


        }

        /// <summary>
        /// Saves the model: an existing Id is updated in place, otherwise a new row is inserted and
        /// its key is written back into ett.id, so later saves of the same object update instead of
        /// inserting again.
        /// </summary>
        public static void Enregistrer(EtiquetteStock ett)
        {
            // This lookup runs first because it uses the shared command too: it sets its own
            // CommandText and closes the connection before this method fills in the save
            // parameters.
            EtiquetteStock etiquettefromdb = GetEtiquetteParId(ett.id);
            // The same 25 parameters serve both statements below; only the UPDATE uses @id, while
            // the INSERT passes null for the Id column.
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@nomModele", MySqlDbType.String);
            connexion.Commande.Parameters.Add("@largeur", MySqlDbType.Double);
            connexion.Commande.Parameters.Add("@longueur", MySqlDbType.Double);
            connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@numProduit", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@numStock", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@descAn", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@descFr", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@fournisseur", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@lotTeinture", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@localisation", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@qteDebut", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@qteEnMain", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@uniteMesure", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@categorie", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@etiquette", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@codeBarre", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@dateReception", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@marquePriveeAn", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@marquePriveeFr", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@prixVente", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@limiteProprietes", MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@imprimante", MySqlDbType.String);
            connexion.Commande.Parameters.Add("@alternanceStock", MySqlDbType.Int32);

            connexion.Commande.Parameters["@id"].Value = ett.id;
            connexion.Commande.Parameters["@nomModele"].Value = ett.nomModele;
            connexion.Commande.Parameters["@largeur"].Value = ett.largeur;
            connexion.Commande.Parameters["@longueur"].Value = ett.longueur;
            connexion.Commande.Parameters["@idUsager"].Value = ett.idUsager;
            connexion.Commande.Parameters["@numProduit"].Value = ett.numProduit;
            connexion.Commande.Parameters["@numStock"].Value = ett.numStock;
            connexion.Commande.Parameters["@descAn"].Value = ett.descAn;
            connexion.Commande.Parameters["@descFr"].Value = ett.descFr;
            connexion.Commande.Parameters["@fournisseur"].Value = ett.fournisseur;
            connexion.Commande.Parameters["@lotTeinture"].Value = ett.lotTeinture;
            connexion.Commande.Parameters["@localisation"].Value = ett.localisation;
            connexion.Commande.Parameters["@qteDebut"].Value = ett.qteDebut;
            connexion.Commande.Parameters["@qteEnMain"].Value = ett.qteEnMain;
            connexion.Commande.Parameters["@uniteMesure"].Value = ett.uniteMesure;
            connexion.Commande.Parameters["@categorie"].Value = ett.categorie;
            connexion.Commande.Parameters["@etiquette"].Value = ett.etiquette;
            connexion.Commande.Parameters["@codeBarre"].Value = ett.codeBarre;
            connexion.Commande.Parameters["@dateReception"].Value = ett.dateReception;
            connexion.Commande.Parameters["@marquePriveeAn"].Value = ett.marquePriveeAn;
            connexion.Commande.Parameters["@marquePriveeFr"].Value = ett.marquePriveeFr;
            connexion.Commande.Parameters["@prixVente"].Value = ett.prixVente;
            connexion.Commande.Parameters["@limiteProprietes"].Value = ett.limiteProprietes;
            connexion.Commande.Parameters["@imprimante"].Value = ett.imprimante;
            connexion.Commande.Parameters["@alternanceStock"].Value = ett.alternanceStock;

            // A found row means the id already exists, so every column except Id is overwritten
            // with the object's values.
            if (etiquettefromdb != null)
            {
                // Columns are named here, so unlike the INSERT this statement does not depend on
                // their order, only on their names.
                connexion.Commande.CommandText = "UPDATE modelestock SET NomModele = @nomModele, Largeur = @largeur, Longueur = @longueur, IdUsager = @idUsager, NumProduit = @numProduit, " +
                    "NumStock = @numStock, DescriptionAn = @descAn, DescriptionFr = @descFr,Fournisseur = @fournisseur, LotTeinture = @lotTeinture, Localisation = @localisation, " +
                    "QteDebut = @qteDebut, QteEnMain = @qteEnMain, UniteMesure = @uniteMesure, Categorie = @categorie, " +
                    "Etiquette = @etiquette, CodeBarre = @codeBarre, DateReception = @dateReception, MarquePriveeAn = @marquePriveeAn, " +
                    "MarquePriveeFr = @marquePriveeFr, PrixVente = @prixVente, LimiteProprietes = @limiteProprietes," +
                    "ImprimanteParDefaut = @imprimante, AlternanceStock = @alternanceStock  WHERE Id = @id;";
                connexion.ExecuteNonQuery();
            }
            else
            {
                // Same positional statement as in Insert, with null letting the database generate
                // Id.
                connexion.Commande.CommandText = "INSERT INTO modelestock VALUES(null,@nomModele,@largeur,@longueur,@idUsager,@numProduit,@numStock,@descAn,@descFr" +
                    ",@fournisseur,@lotTeinture,@localisation,@qteDebut,@qteEnMain,@uniteMesure,@categorie,@etiquette,@codeBarre,@dateReception" +
                    ",@marquePriveeAn,@marquePriveeFr,@prixVente,@limiteProprietes,@imprimante,@alternanceStock);";
                connexion.ExecuteNonQuery();
                // The new key is taken as the largest Id in the table rather than from the
                // command, so it matches this row only if nothing else inserted after it.
                ett.id = GetLastId();

            }
        }

        /// <summary>
        /// Returns the name of the model with this Id, or string.Empty when no row matches. The id
        /// is an int, so it is concatenated into the SQL as digits.
        /// </summary>
        public static string GetNomParId(int idEtiquette)
        {
            connexion.Commande.CommandText = "select nommodele from modelestock where id = " + idEtiquette + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            string result = string.Empty;
            if (reader.Read())
                result = reader.GetString(0);
            connexion.Fermer();
            return result;
        }


        /// <summary>
        /// Returns the Id of the first model whose name matches, or 0 when none does.
        /// </summary>
        public static int GetIdParNom(string nomEtiquette)
        {

            connexion.Commande.Parameters.Add("@nom", MySqlDbType.String).Value = nomEtiquette;
            // LIKE treats % and _ in the given name as wildcards, so a name holding them can match
            // other models; without them it behaves as an equality test under the column's
            // collation.
            connexion.Commande.CommandText = "select id from modelestock where nommodele like @nom;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            int result = 0;
            if (reader.Read())
                result = reader.GetInt32(0);
            connexion.Fermer();
            return result;
        }

        /// <summary>
        /// Returns the stored ImprimanteParDefaut of the model with this Id, or string.Empty when
        /// no row matches.
        /// </summary>
        public static string GetNomImprimanteParId(int idEtiquette)
        {
            connexion.Commande.CommandText = "select imprimantepardefaut from modelestock where id = " + idEtiquette + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            string result = string.Empty;
            if (reader.Read())
                result = reader.GetString(0);
            connexion.Fermer();
            return result;
        }

        /// <summary>
        /// Returns the first model whose name matches by LIKE as a full object, or null when none
        /// matches.
        /// </summary>
        public static EtiquetteStock GetEtiquetteParNomModele(string nom)
        {
            connexion.Commande.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
            connexion.Commande.CommandText = "select * from modelestock where nommodele like @nom;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            EtiquetteStock ett = null;
            if (reader.Read())
            {
                ett = new EtiquetteStock(reader.GetInt32(0), reader.GetString(1), reader.GetDouble(2), reader.GetDouble(3), reader.GetInt32(4),
                                    reader.GetInt32(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), reader.GetInt32(9),
                                    reader.GetInt32(10), reader.GetInt32(11), reader.GetInt32(12), reader.GetInt32(13), reader.GetInt32(14),
                                    reader.GetInt32(15), reader.GetInt32(16), reader.GetInt32(17), reader.GetInt32(18), reader.GetInt32(19),
                                    reader.GetInt32(20), reader.GetInt32(21), reader.GetInt32(22), reader.GetString(23), reader.GetInt32(24));
            }
            connexion.Fermer();
            // Called after the connection is closed, on the command every static method shares,
            // once the @nom parameter has served its query.
            connexion.ViderParametres();
            return ett;
        }

        /// <summary>
        /// Returns the largest Id in modelestock; Enregistrer calls it right after its INSERT to
        /// learn the new row's key.
        /// </summary>
        public static int GetLastId()
        {
            connexion.Commande.CommandText = "select max(id) from modelestock;";
            connexion.Ouvrir();
            // The unboxing cast requires ExecuteScalar to return a boxed int; on an empty table
            // MAX returns NULL, which comes back as DBNull and makes the cast throw
            // InvalidCastException.
            int result = (int)(connexion.Commande.ExecuteScalar());
            connexion.Fermer();
            return result;
        }

    }

}
