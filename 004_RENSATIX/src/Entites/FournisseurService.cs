/*
 * Maps rows of the MySQL table fournisseurservice to FournisseurService objects and back, and
 * answers lookups and availability queries about them. Every member works through one static
 * ConnexionMySQL: a method writes SQL text and parameters into its shared Commande, executes it,
 * then calls Fermer. Readers that load a full row take columns by position 0 to 21 and pass them
 * straight into the 22-argument constructor, so the table's column order must match that argument
 * order. Enregistrer asks IsExisteParId and then calls Modifier or Ajouter; Ajouter writes the
 * generated id back so a later save updates instead of inserting again.
 */
using WELMEVEX.Acomba.PocoContext;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace RENSATIX.Entites
{
    /// <summary>
    /// One service supplier record; the id has no public setter and is filled only by the first
    /// constructor, by Ajouter after an insert, or by GetLstFournServicePourRecherche.
    /// </summary>
    public class FournisseurService
    {
        private int id;
        public int Id
        {
            get { return id; }
        }
        public TaxGroup TaxGroup { get; set; }
        private bool actif;
        public bool Actif
        {
            get { return actif; }
            set { actif = value; }
        }
        private string code;
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        private string prenom;
        public string Prenom
        {
            get { return prenom; }
            set { prenom = value; }
        }
        private string nom;
        public string Nom
        {
            get { return nom; }
            set { nom = value; }
        }
        /// <summary>
        /// Joins prenom and nom with a space and trims the ends, so an empty prenom with nom "X"
        /// gives "X" rather than " X"; a null part is treated as empty by string concatenation.
        /// </summary>
        public string Nomcomplet
        {
            get { return (prenom + " " + nom).Trim(); }
        }

        private int idType;
        public int IdType
        {
            get { return idType; }
            set { idType = value; }
        }
        private string noFournisseur;
        public string NoFournisseur
        {
            get { return noFournisseur; }
            set { noFournisseur = value; }
        }
        private int modeLivraison;
        public int ModeLivraison
        {
            get { return modeLivraison; }
            set { modeLivraison = value; }
        }
        private bool exemptionTPS;
        public bool ExemptionTPS
        {
            get { return exemptionTPS; }
            set { exemptionTPS = value; }
        }
        private bool exemptionTVP;
        public bool ExemptionTVP
        {
            get { return exemptionTVP; }
            set { exemptionTVP = value; }
        }
        public string Courriel;
        public string NoCCQ;
        public string NoTPS;
        public string NoTVQ;
        public string NoNEQ;

        /// <summary>
        /// Stored as its integer value (compagnie = 0, nas = 1) in column 19 and cast back from
        /// Int16 when read; a stored number other than 0 or 1 still casts, giving an unnamed enum
        /// value.
        /// </summary>
        public enum CompagnieOuNas { compagnie, nas };
        public string NoCompagnieOuNAS;
        public CompagnieOuNas CompagnieOuNAS;

        public int IdVehicule;
        private double escompte;

        public double Escompte
        {
            get { return escompte; }
            set { escompte = value; }
        }

        private string commentaire;
        private string noRbq;

        public string Commentaire
        {
            get { return commentaire; }
            set { commentaire = value; }
        }

        public int TermePaiement { get; set; }

        public string NoRbq
        {
            get { return noRbq; }
            set { noRbq = value; }
        }

        /// <summary>
        /// Static colors shared by every instance; nothing in this class reads them.
        /// </summary>
        public static Color CouleurIndisponible = Color.Tomato;
        public static Color CouleurOccupe = Color.FromArgb(250, 254, 145);

        /// <summary>
        /// Single connection object shared by all instances and all static methods; every query
        /// here overwrites the CommandText of this one Commande, so calls run one after another on
        /// the same state.
        /// </summary>
        protected static ConnexionMySQL connexion = new ConnexionMySQL();

        public FournisseurService()
        {
        }

        /// <summary>
        /// Full-row constructor used by every reader that loads all 22 columns; the argument order
        /// follows the table's column order from id (0) to idVehicule (21).
        /// </summary>
        public FournisseurService(int id, bool actif, string code, string prenom, string nom, int idType, string noFournisseur, int modeLivraison
            , bool exemptionTPS, bool exemptionTVP, double escompte, string RBQ, int TermePaiement, string comment, 
            string courriel, string ccq, string tps, string tvq, string neq, CompagnieOuNas compOuNas, string noCompOuNAS, int idVehicule)
        {
            this.id = id;
            this.Code = code;
            this.Nom = nom;
            this.Prenom = prenom;
            this.Actif = actif;
            this.IdType = idType;
            this.NoFournisseur = noFournisseur;
            this.ModeLivraison = modeLivraison;
            this.ExemptionTPS = exemptionTPS;
            this.ExemptionTVP = exemptionTVP;
            this.Escompte = escompte;
            this.NoRbq = RBQ;
            this.TermePaiement = TermePaiement;
            this.commentaire = comment;

            this.Courriel = courriel;
            this.NoCCQ = ccq;
            this.NoTPS = tps;
            this.NoTVQ = tvq;
            this.NoNEQ = neq;
            this.CompagnieOuNAS = compOuNas;
            this.NoCompagnieOuNAS = noCompOuNAS;
            this.IdVehicule = idVehicule;
        }

        /// <summary>
        /// Same as the full-row constructor but leaves id at 0, so Enregistrer on such an object
        /// looks up Id 0 before choosing between insert and update.
        /// </summary>
        public FournisseurService(bool actif, string code, string prenom, string nom, int idType, string noFournisseur, int modeLivraison
            , bool exemptionTPS, bool exemptionTVP, double escompte, string RBQ, int TermePaiement, string comment,
            string courriel, string ccq, string tps, string tvq, string neq, CompagnieOuNas compOuNas, string noCompOuNAS, int idVehicule)
        {
            this.Code = code;
            this.Nom = nom;
            this.Prenom = prenom;
            this.Actif = actif;
            this.IdType = idType;
            this.NoFournisseur = noFournisseur;
            this.ModeLivraison = modeLivraison;
            this.ExemptionTPS = exemptionTPS;
            this.ExemptionTVP = exemptionTVP;
            this.Escompte = escompte;
            this.NoRbq = RBQ;
            this.TermePaiement = TermePaiement;
            this.commentaire = comment;

            this.Courriel = courriel;
            this.NoCCQ = ccq;
            this.NoTPS = tps;
            this.NoTVQ = tvq;
            this.NoNEQ = neq;
            this.CompagnieOuNAS = compOuNas;
            this.NoCompagnieOuNAS = noCompOuNAS;
            this.IdVehicule = idVehicule;
        }

        /// <summary>
        /// Upsert by id: an object that already has a matching row is updated, otherwise inserted
        /// and given the new id by Ajouter.
        /// </summary>
        public void Enregistrer()
        {
            if (FournisseurService.IsExisteParId(id))
                Modifier();
            else
                Ajouter();
        }

        /// <summary>
        /// Inserts all fields as a new row and then stores the generated key in id.
        /// </summary>
        public void Ajouter()
        {
            // VALUES has no column list, so the 22 values must follow the table's physical column
            // order; NULL in the first position lets the auto-increment id column generate the
            // key.
            connexion.Commande.CommandText = "INSERT INTO fournisseurservice VALUES (NULL, @Actif, @Code, @Prenom, @Nom, @IdType, @NoFournisseur, @ModeLivraison" +
                                               ", @ExemptionTPS, @ExemptionTVP, @Escompte, @noRbq,@terme,@comment,@courriel, @ccq, @tps, @tvq, @neq, @compOuNAS, @noCompOuNAS, @camion);";

            // Booleans are stored as 0 or 1: Convert.ToInt16(true) gives 1, false gives 0; the
            // readers turn them back with Convert.ToBoolean, where any nonzero value reads as
            // true.
            connexion.Commande.Parameters.Add("@Actif", MySqlDbType.Int16).Value = Convert.ToInt16(Actif);
            connexion.Commande.Parameters.Add("@Code", MySqlDbType.String).Value = Code;
            connexion.Commande.Parameters.Add("@Prenom", MySqlDbType.String).Value = Prenom;
            connexion.Commande.Parameters.Add("@Nom", MySqlDbType.String).Value = Nom;
            connexion.Commande.Parameters.Add("@IdType", MySqlDbType.Int32).Value = IdType;
            connexion.Commande.Parameters.Add("@NoFournisseur", MySqlDbType.String).Value = NoFournisseur;
            connexion.Commande.Parameters.Add("@ModeLivraison", MySqlDbType.Int32).Value = ModeLivraison;
            connexion.Commande.Parameters.Add("@ExemptionTPS", MySqlDbType.Int16).Value = Convert.ToInt16(ExemptionTPS);
            connexion.Commande.Parameters.Add("@ExemptionTVP", MySqlDbType.Int16).Value = Convert.ToInt16(ExemptionTVP);
            connexion.Commande.Parameters.Add("@Escompte", MySqlDbType.Double).Value = Escompte;
            connexion.Commande.Parameters.Add("@terme", MySqlDbType.Int32).Value = TermePaiement;
            connexion.Commande.Parameters.Add("@noRbq", MySqlDbType.String).Value = noRbq;
            connexion.Commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;

            connexion.Commande.Parameters.Add("@courriel", MySqlDbType.String).Value = this.Courriel;
            connexion.Commande.Parameters.Add("@ccq", MySqlDbType.String).Value = this.NoCCQ;
            connexion.Commande.Parameters.Add("@tps", MySqlDbType.String).Value = this.NoTPS;
            connexion.Commande.Parameters.Add("@tvq", MySqlDbType.String).Value = this.NoTVQ;
            connexion.Commande.Parameters.Add("@neq", MySqlDbType.String).Value = this.NoNEQ;
            // The enum is sent as its integer value, matching the Int16 cast used when rows are
            // read.
            connexion.Commande.Parameters.Add("@compOuNAS", MySqlDbType.Int16).Value = (int)this.CompagnieOuNAS;
            connexion.Commande.Parameters.Add("@noCompOuNAS", MySqlDbType.String).Value = this.NoCompagnieOuNAS;
            connexion.Commande.Parameters.Add("@camion", MySqlDbType.Int32).Value = this.IdVehicule;

            connexion.ExecuteNonQuery();
            // LastInsertedId holds the key the insert just generated, as a long; it is narrowed to
            // int for the id field.
            id = Convert.ToInt32(connexion.Commande.LastInsertedId);
        }

        /// <summary>
        /// Rewrites every column of the row whose Id equals this object's id; if no row has that id
        /// the UPDATE changes nothing.
        /// </summary>
        public void Modifier()
        {
            // Column names here differ from property names in places: TermePaiement goes to
            // EntentePaiement and IdVehicule to camion, so a renamed column must be changed in
            // this text as well.
            connexion.Commande.CommandText = "UPDATE fournisseurservice SET Actif=@Actif, Code=@Code, Prenom=@Prenom, Nom=@Nom, IdType=@IdType, NoFournisseur=@NoFournisseur, ModeLivraison=@ModeLivraison" +
                                              ", ExemptionTPS=@ExemptionTPS, ExemptionTVP=@ExemptionTVP, Escompte=@Escompte, no_rbq = @noRbq" +
                                              ",EntentePaiement=@terme, commentaire = @comment, courriel = @courriel, no_ccq = @ccq, no_tps = @tps, " +
                                              "no_tvq = @tvq, no_neq = @neq, compagnie_ou_nas = @compOuNAS, nocompagnie_ou_nas = @noCompOuNAS, camion = @camion WHERE Id=@Id";

            connexion.Commande.Parameters.Add("@Id", MySqlDbType.Int32).Value = Id;
            connexion.Commande.Parameters.Add("@Actif", MySqlDbType.Int16).Value = Convert.ToInt16(Actif);
            connexion.Commande.Parameters.Add("@Code", MySqlDbType.String).Value = Code;
            connexion.Commande.Parameters.Add("@Prenom", MySqlDbType.String).Value = Prenom;
            connexion.Commande.Parameters.Add("@Nom", MySqlDbType.String).Value = Nom;
            connexion.Commande.Parameters.Add("@IdType", MySqlDbType.Int32).Value = IdType;
            connexion.Commande.Parameters.Add("@NoFournisseur", MySqlDbType.String).Value = NoFournisseur;
            connexion.Commande.Parameters.Add("@ModeLivraison", MySqlDbType.Int32).Value = ModeLivraison;
            connexion.Commande.Parameters.Add("@ExemptionTPS", MySqlDbType.Int16).Value = Convert.ToInt16(ExemptionTPS);
            connexion.Commande.Parameters.Add("@ExemptionTVP", MySqlDbType.Int16).Value = Convert.ToInt16(ExemptionTVP);
            connexion.Commande.Parameters.Add("@Escompte", MySqlDbType.Double).Value = Escompte;
            connexion.Commande.Parameters.Add("@terme", MySqlDbType.Int32).Value = TermePaiement;
            connexion.Commande.Parameters.Add("@noRbq", MySqlDbType.String).Value = noRbq;
            connexion.Commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;

            connexion.Commande.Parameters.Add("@courriel", MySqlDbType.String).Value = this.Courriel;
            connexion.Commande.Parameters.Add("@ccq", MySqlDbType.String).Value = this.NoCCQ;
            connexion.Commande.Parameters.Add("@tps", MySqlDbType.String).Value = this.NoTPS;
            connexion.Commande.Parameters.Add("@tvq", MySqlDbType.String).Value = this.NoTVQ;
            connexion.Commande.Parameters.Add("@neq", MySqlDbType.String).Value = this.NoNEQ;
            connexion.Commande.Parameters.Add("@compOuNAS", MySqlDbType.Int16).Value = (int)this.CompagnieOuNAS;
            connexion.Commande.Parameters.Add("@noCompOuNAS", MySqlDbType.String).Value = this.NoCompagnieOuNAS;
            connexion.Commande.Parameters.Add("@camion", MySqlDbType.Int32).Value = this.IdVehicule;

            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Loads every row, active or not, sorted by code, building each object with the full-row
        /// constructor; returns an empty list when the table is empty.
        /// </summary>
        public static List<FournisseurService> GetListeFournisseurService()
        {
            List<FournisseurService> listeReturn = new List<FournisseurService>();
            connexion.Commande.CommandText = "SELECT * FROM fournisseurservice order by code;";
            MySqlDataReader reader = connexion.ExecuteReader();

            while (reader.Read())
            {
                // Columns are taken by ordinal, not by name, so SELECT * must return them in this
                // order; GetString or GetInt32 on a SQL NULL column throws, so these columns are
                // expected to be non-null.
                FournisseurService nouvelObjFournisseurService = new FournisseurService(reader.GetInt32(0) //id
                    , Convert.ToBoolean(reader.GetInt16(1)) //actif
                    , reader.GetString(2) //code
                    , reader.GetString(3) //prenom
                    , reader.GetString(4) //nom
                    , reader.GetInt32(5) //idtype
                    , reader.GetString(6) //nofourn
                    , reader.GetInt32(7) //modeLivraison
                    , Convert.ToBoolean(reader.GetInt16(8)) //exemptionTPS
                    , Convert.ToBoolean(reader.GetInt16(9)) //exemptionTVP
                    , reader.GetDouble(10) //tauxescompte
                    , reader.GetString(11) //rbq
                    , reader.GetInt32(12) //terme de paiement
                    , reader.GetString(13) //comment
                    , reader.GetString(14) //courriel
                    , reader.GetString(15) //ccq
                    , reader.GetString(16) //tps
                    , reader.GetString(17) //tvq
                    , reader.GetString(18) //neq
                    , (FournisseurService.CompagnieOuNas)reader.GetInt16(19) //compOuNAS
                    , reader.GetString(20) //nocompOuNAS
                    , reader.GetInt32(21) //camion
                );


                listeReturn.Add(nouvelObjFournisseurService);
            }

            // The reader is left as returned and the connection is closed after the loop has
            // consumed all rows.
            connexion.Fermer();

            return listeReturn;
        }

        /// <summary>
        /// Same full-row loading as GetListeFournisseurService, limited to rows that have a
        /// supplier number.
        /// </summary>
        public static List<FournisseurService> GetListeFournisseurServiceDansAcombaX()
        {
            List<FournisseurService> listeReturn = new List<FournisseurService>();
            // nofournisseur <> '' drops rows with an empty number, and also rows where it is NULL,
            // since a comparison with NULL is never true in SQL.
            connexion.Commande.CommandText = "SELECT * FROM fournisseurservice where nofournisseur <> '' order by code;";
            MySqlDataReader reader = connexion.ExecuteReader();

            while (reader.Read())
            {
                FournisseurService nouvelObjFournisseurService = new FournisseurService(reader.GetInt32(0) //id
                    , Convert.ToBoolean(reader.GetInt16(1)) //actif
                    , reader.GetString(2) //code
                    , reader.GetString(3) //prenom
                    , reader.GetString(4) //nom
                    , reader.GetInt32(5) //idtype
                    , reader.GetString(6) //nofourn
                    , reader.GetInt32(7) //modeLivraison
                    , Convert.ToBoolean(reader.GetInt16(8)) //exemptionTPS
                    , Convert.ToBoolean(reader.GetInt16(9)) //exemptionTVP
                    , reader.GetDouble(10) //tauxescompte
                    , reader.GetString(11) //rbq
                    , reader.GetInt32(12) //terme de paiement
                    , reader.GetString(13) //comment
                    , reader.GetString(14) //courriel
                    , reader.GetString(15) //ccq
                    , reader.GetString(16) //tps
                    , reader.GetString(17) //tvq
                    , reader.GetString(18) //neq
                    , (FournisseurService.CompagnieOuNas)reader.GetInt16(19) //compOuNAS
                    , reader.GetString(20) //nocompOuNAS
                    , reader.GetInt32(21) //camion
                );


                listeReturn.Add(nouvelObjFournisseurService);
            }

            connexion.Fermer();

            return listeReturn;
        }


        /// <summary>
        /// Lightweight list of active suppliers (actif = 1) for search screens, reading only seven
        /// columns.
        /// </summary>
        public static List<FournisseurService> GetLstFournServicePourRecherche()
        {
            connexion.Commande.CommandText = "select code, prenom, nom, idtype, nofournisseur, id, commentaire from fournisseurservice where actif = 1;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            List<FournisseurService> lstReturn = new List<FournisseurService>();

            while (reader.Read())
            {
                // Only code, prenom, nom, idType, noFournisseur, id and commentaire are filled;
                // every other member keeps its default, so Actif reads false here even though only
                // active rows are returned.
                FournisseurService objFourservice = new FournisseurService();
                objFourservice.code = reader.GetString(0);
                objFourservice.prenom = reader.GetString(1);
                objFourservice.nom = reader.GetString(2);
                objFourservice.idType = reader.GetInt32(3);
                objFourservice.noFournisseur = reader.GetString(4);
                objFourservice.id = reader.GetInt32(5);
                objFourservice.commentaire = reader.GetString(6);
                lstReturn.Add(objFourservice);
            }

            connexion.Fermer();

            return lstReturn; 
        }

        /// <summary>
        /// True when at least one row has this Id; the answer comes from HasRows, so no row is
        /// actually read.
        /// </summary>
        public static bool IsExisteParId(int id)
        {
            connexion.Commande.CommandText = "SELECT Id FROM fournisseurservice WHERE Id=@id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;

            MySqlDataReader reader = connexion.ExecuteReader();
            bool retour = (reader.HasRows == true);
            connexion.Fermer();
            return retour;
        }

        /// <summary>
        /// Finds the supplier linked to a user through usager.idfournisseurservice and loads it
        /// with the full-row constructor.
        /// </summary>
        public static FournisseurService GetFourniSParIdUsager(int idUsager)
        {
            // The parameter is added before the text is set; order does not matter because the
            // command only binds when executed.
            connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
            connexion.Commande.CommandText = "SELECT fs.* FROM usager as u join fournisseurservice as fs on fs.id = u.idfournisseurservice WHERE u.id = @idUsager";
            MySqlDataReader reader = connexion.ExecuteReader();
            // Starts with an empty object, so a user with no linked supplier (or an unknown user)
            // yields an object with Id 0 and null strings rather than null, unlike
            // GetFournisseurServiceParId.
            FournisseurService obj = new FournisseurService();

            if (reader.Read())
            {
                obj = new FournisseurService(reader.GetInt32(0) //id
                    , Convert.ToBoolean(reader.GetInt16(1)) //actif
                    , reader.GetString(2) //code
                    , reader.GetString(3) //prenom
                    , reader.GetString(4) //nom
                    , reader.GetInt32(5) //idtype
                    , reader.GetString(6) //nofourn
                    , reader.GetInt32(7) //modeLivraison
                    , Convert.ToBoolean(reader.GetInt16(8)) //exemptionTPS
                    , Convert.ToBoolean(reader.GetInt16(9)) //exemptionTVP
                    , reader.GetDouble(10) //tauxescompte
                    , reader.GetString(11) //rbq
                    , reader.GetInt32(12) //terme de paiement
                    , reader.GetString(13) //comment
                    , reader.GetString(14) //courriel
                    , reader.GetString(15) //ccq
                    , reader.GetString(16) //tps
                    , reader.GetString(17) //tvq
                    , reader.GetString(18) //neq
                    , (FournisseurService.CompagnieOuNas)reader.GetInt16(19) //compOuNAS
                    , reader.GetString(20) //nocompOuNAS
                    , reader.GetInt32(21) //camion
                );
            }

            connexion.Fermer();
            connexion.ViderParametres();
            return obj;
        }

        /// <summary>
        /// Returns "code prenom nom" for the given id, or an empty string when no row matches.
        /// </summary>
        public static string GetCodeEtNomParIdFourn(int idPoseur)
        {
            // The id is an int, and its ToString() text is written directly into the SQL, so no
            // parameter is needed for this query.
            connexion.Commande.CommandText = "select code, prenom, nom from fournisseurservice where id = " + idPoseur.ToString() + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();

            string nomComplet = string.Empty;

            if (reader.Read())
            {
                // Parts are joined with single spaces and not trimmed: code "C1", prenom "" and
                // nom "X" give "C1  X" with two spaces.
                nomComplet = reader.GetString(0) + " " + reader.GetString(1) + " " + reader.GetString(2);
                connexion.Fermer();
                return nomComplet;
            }
            else
            {
                connexion.Fermer();
                return nomComplet;
            }
        }

        /// <summary>
        /// Returns "prenom nom" built by the database, or an empty string when the id has no row.
        /// </summary>
        public static string GetNomParIdFourn(int idPoseur)
        {
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idPoseur;
            // MySQL CONCAT returns NULL if any argument is NULL, and GetString on that NULL would
            // throw, so prenom and nom are expected to be non-null.
            connexion.Commande.CommandText = "select concat(prenom, ' ', nom) from fournisseurservice where id = @id;";

            MySqlDataReader reader = connexion.ExecuteReader();

            String nomComplet = string.Empty;
            if (reader.Read())
                nomComplet = reader.GetString(0);

            connexion.Fermer();
            connexion.ViderParametres();
            return nomComplet;
        }

        /// <summary>
        /// Reads LAST_INSERT_ID() for the current connection, which reports the key generated by
        /// the latest auto-increment insert on that connection.
        /// </summary>
        public static int GetDernierId()
        {
            // The FROM clause makes the query return one row per table row, all carrying the same
            // value; only the first is read, so the table must hold at least one row for Read to
            // give a value to GetInt32.
            connexion.Commande.CommandText = "SELECT LAST_INSERT_ID() FROM fournisseurservice";
            MySqlDataReader reader = connexion.ExecuteReader();
            reader.Read();

            int id = reader.GetInt32(0);
            connexion.Fermer();
            return id;
        }

        /// <summary>
        /// True when any row's Code matches the given text.
        /// </summary>
        public static bool IsExisteParCode(string code)
        {
            // LIKE with no wildcards behaves as equality, but % or _ inside the given code are
            // treated as pattern characters: "A_" also matches "AB".
            connexion.Commande.CommandText = "SELECT Id FROM fournisseurservice WHERE Code like @code";
            connexion.Commande.Parameters.Add("@code", MySqlDbType.String).Value = code;

            MySqlDataReader reader = connexion.ExecuteReader();
            bool retour = (reader.HasRows == true);
            connexion.Fermer();
            return retour;
        }

        /// <summary>
        /// Loads one supplier by primary key with the full-row constructor; returns null when no
        /// row has this id.
        /// </summary>
        public static FournisseurService GetFournisseurServiceParId(int id)
        {
            connexion.Commande.CommandText = "SELECT * FROM fournisseurservice WHERE Id=@id;";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;

            MySqlDataReader reader = connexion.ExecuteReader();
            FournisseurService retour = null;

            if (reader.Read())
            {
                retour = new FournisseurService(reader.GetInt32(0) //id
                    , Convert.ToBoolean(reader.GetInt16(1)) //actif
                    , reader.GetString(2) //code
                    , reader.GetString(3) //prenom
                    , reader.GetString(4) //nom
                    , reader.GetInt32(5) //idtype
                    , reader.GetString(6) //nofourn
                    , reader.GetInt32(7) //modeLivraison
                    , Convert.ToBoolean(reader.GetInt16(8)) //exemptionTPS
                    , Convert.ToBoolean(reader.GetInt16(9)) //exemptionTVP
                    , reader.GetDouble(10) //tauxescompte
                    , reader.GetString(11) //rbq
                    , reader.GetInt32(12) //terme de paiement
                    , reader.GetString(13) //comment
                    , reader.GetString(14) //courriel
                    , reader.GetString(15) //ccq
                    , reader.GetString(16) //tps
                    , reader.GetString(17) //tvq
                    , reader.GetString(18) //neq
                    , (FournisseurService.CompagnieOuNas)reader.GetInt16(19) //compOuNAS
                    , reader.GetString(20) //nocompOuNAS
                    , reader.GetInt32(21) //camion
                );
            }

            connexion.Fermer();

            return retour;

        }

        /// <summary>
        /// Finds a supplier whose Code or supplier number equals the given text and returns the
        /// first row the reader yields, or null when none match.
        /// </summary>
        public static FournisseurService GetFournisseurServiceParCodeOuNo(string code)
        {
            // The same @code parameter is compared against both columns, so a value that is one
            // supplier's code and another's number matches two rows and only the first is kept.
            connexion.Commande.CommandText = "SELECT * FROM fournisseurservice WHERE Code=@code or nofournisseur = @code;";
            connexion.Commande.Parameters.Add("@code", MySqlDbType.String).Value = code;

            MySqlDataReader reader = connexion.ExecuteReader();
            FournisseurService retour = null;

            // HasRows guards the single Read, so the constructor runs only when there is a row to
            // read.
            if (reader.HasRows)
            {
                reader.Read();
                retour = new FournisseurService(reader.GetInt32(0) //id
                    , Convert.ToBoolean(reader.GetInt16(1)) //actif
                    , reader.GetString(2) //code
                    , reader.GetString(3) //prenom
                    , reader.GetString(4) //nom
                    , reader.GetInt32(5) //idtype
                    , reader.GetString(6) //nofourn
                    , reader.GetInt32(7) //modeLivraison
                    , Convert.ToBoolean(reader.GetInt16(8)) //exemptionTPS
                    , Convert.ToBoolean(reader.GetInt16(9)) //exemptionTVP
                    , reader.GetDouble(10) //tauxescompte
                    , reader.GetString(11) //rbq
                    , reader.GetInt32(12) //terme de paiement
                    , reader.GetString(13) //comment
                    , reader.GetString(14) //courriel
                    , reader.GetString(15) //ccq
                    , reader.GetString(16) //tps
                    , reader.GetString(17) //tvq
                    , reader.GetString(18) //neq
                    , (FournisseurService.CompagnieOuNas)reader.GetInt16(19) //compOuNAS
                    , reader.GetString(20) //nocompOuNAS
                    , reader.GetInt32(21) //camion
                );
            }

            connexion.Fermer();

            return retour;
        }

        /// <summary>
        /// Returns the id of the first row whose Code or supplier number equals the text, or 0 when
        /// none match.
        /// </summary>
        public static int GetIdFournServiceParCodeOuNo(string codeOuNo)
        {
            connexion.Commande.CommandText = "SELECT id FROM fournisseurservice WHERE Code=@code or nofournisseur = @code";
            connexion.Commande.Parameters.Add("@code", MySqlDbType.String).Value = codeOuNo;
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();

            // 0 is the "not found" result here.
            int id = 0;
            if (reader.Read())
                id = reader.GetInt32(0);

            connexion.Fermer();
            connexion.ViderParametres();

            return id;
        }

        /// <summary>
        /// Like GetIdFournServiceParCodeOuNo but compares only the Code column; returns 0 when no
        /// row matches.
        /// </summary>
        public static int GetIdFournServiceParCode(string code)
        {
            connexion.Commande.CommandText = "SELECT id FROM fournisseurservice WHERE Code=@code";
            connexion.Commande.Parameters.Add("@code", MySqlDbType.String).Value = code;
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();

            int id = 0;
            if (reader.Read())
                id = reader.GetInt32(0);

            connexion.Fermer();
            connexion.ViderParametres();

            return id;
        }

        /// <summary>
        /// Finds a supplier by full name and returns the first match loaded in full, or null.
        /// </summary>
        public static FournisseurService GetFournisseurParNom(string nom)
        {
            // The database joins Prenom, a space and Nom without trimming, so a row with an empty
            // Prenom and Nom "X" stores " X" and does not match "X", even though Nomcomplet shows
            // it as "X".
            connexion.Commande.CommandText = "SELECT * FROM fournisseurservice WHERE concat(Prenom, ' ', Nom)=@nom;";
            connexion.Commande.Parameters.Add("@nom", MySqlDbType.String).Value = nom;

            MySqlDataReader reader = connexion.ExecuteReader();
            FournisseurService retour = null;

            if (reader.Read())
            {
                retour = new FournisseurService(reader.GetInt32(0) //id
                    , Convert.ToBoolean(reader.GetInt16(1)) //actif
                    , reader.GetString(2) //code
                    , reader.GetString(3) //prenom
                    , reader.GetString(4) //nom
                    , reader.GetInt32(5) //idtype
                    , reader.GetString(6) //nofourn
                    , reader.GetInt32(7) //modeLivraison
                    , Convert.ToBoolean(reader.GetInt16(8)) //exemptionTPS
                    , Convert.ToBoolean(reader.GetInt16(9)) //exemptionTVP
                    , reader.GetDouble(10) //tauxescompte
                    , reader.GetString(11) //rbq
                    , reader.GetInt32(12) //terme de paiement
                    , reader.GetString(13) //comment
                    , reader.GetString(14) //courriel
                    , reader.GetString(15) //ccq
                    , reader.GetString(16) //tps
                    , reader.GetString(17) //tvq
                    , reader.GetString(18) //neq
                    , (FournisseurService.CompagnieOuNas)reader.GetInt16(19) //compOuNAS
                    , reader.GetString(20) //nocompOuNAS
                    , reader.GetInt32(21) //camion
                );
            }

            connexion.Fermer();

            return retour;
        }

        /// <summary>
        /// Returns a two-element array holding the code at index 0 and the supplier number at index
        /// 1.
        /// </summary>
        public static string[] GetCodeEtNoFournParId(int idFournisseur)
        {
            connexion.Commande.CommandText = "select code, noFournisseur from fournisseurService where id = " + idFournisseur.ToString();
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            // The array is created with both slots null, so when no row matches the caller gets {
            // null, null }, not empty strings.
            string[] retour = new string[2];

            if (reader.Read())
            {
                retour[0] = reader.GetString(0);
                retour[1] = reader.GetString(1);
            }

            connexion.Fermer();
            return retour;
        }

        /// <summary>
        /// Returns the code for the id, or an empty string when no row matches.
        /// </summary>
        public static string GetCodeParId(int idFournisseur)
        {
            connexion.Commande.CommandText = "select code from fournisseurService where id = " + idFournisseur.ToString();
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            string retour = string.Empty;

            if (reader.Read())
            {
                retour = reader.GetString(0);
            }

            connexion.Fermer();
            return retour;
        }

        /// <summary>
        /// Availability for one supplier on one calendar day, returned as { status, types }; only
        /// the date part of dateDemandee is compared.
        /// </summary>
        public static object[] GetDisponibilite(int idFournisseur, DateTime dateDemandee)
        {
            connexion.Commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = dateDemandee;
            connexion.Commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFournisseur;

            // Column 0 adds 1 if any installation occurrence falls on that day and 2 if any
            // disponibilite period covers it, so it is 0 to 3: both cases give 3. Column 1 joins
            // the type of each assignment for that day's occurrences with '|'; GROUP_CONCAT
            // returns NULL when no rows match, and COALESCE turns that into an empty string.
            connexion.Commande.CommandText = "select " +
                "(select if (count(ins.id) > 0, 1, 0) from installationoccurence as ins where ins.idfournservice = @idFs and date(ins.Date) = date(@date)) + " +
                "(select if (count(dis.Id) > 0, 2, 0) from disponibilite as dis where dis.IdFournisseurService = @idFs and date(@date) >= date(dis.datedebut) and date(@date) <= date(dis.datefin)), " +
                "coalesce((select group_concat(ins.type separator '|') from installationoccurence as occ join installationassignation as ins on ins.id = occ.idassignation where occ.idfournservice = @idFs and date(occ.Date) = date(@date)), '');";

            MySqlDataReader reader = connexion.ExecuteReader();
            // Defaults { 0, "" } are kept if the query returns no row.
            object[] retour = new object[2] { 0, string.Empty };

            if (reader.Read())
            {
                retour[0] = reader.GetInt32(0);
                retour[1] = reader.GetString(1);
            }

            connexion.Fermer();
            connexion.ViderParametres();
            return retour;
        }

        /// <summary>
        /// Changes only the code of the row with this id; no row changes if the id does not exist.
        /// </summary>
        public static void UpdateCode(int idFs, string code)
        {
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idFs;
            connexion.Commande.Parameters.Add("@code", MySqlDbType.String).Value = code;

            connexion.Commande.CommandText = "update fournisseurservice set code = @code where id = @id;";

            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Sets the tax numbers on every row whose supplier number equals fourn, so several rows
        /// sharing one number are all updated; no row changes if none match.
        /// </summary>
        public static void UpdateNoTaxe(string fourn, string tps, string tvq)
        {
            connexion.Commande.Parameters.Add("@fourn", MySqlDbType.String).Value = fourn;
            connexion.Commande.Parameters.Add("@tps", MySqlDbType.String).Value = tps;
            connexion.Commande.Parameters.Add("@tvq", MySqlDbType.String).Value = tvq;

            connexion.Commande.CommandText = "update fournisseurservice set no_tps = @tps, no_tvq = @tvq where nofournisseur = @fourn;";

            connexion.ExecuteNonQuery();
        }
    }
}
