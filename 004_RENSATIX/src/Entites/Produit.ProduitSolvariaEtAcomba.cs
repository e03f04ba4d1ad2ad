/*
 * Reads and writes the per-product rows of three MySQL tables: produit_solvaria flags and
 * statuses, produit_acomba French and English descriptions, and produit_solvaria_changement old
 * values keyed by product and change type. Most operations come in two forms. One builds its own
 * Connexion and opens and closes the connection around a single statement. The other works on a
 * MySqlCommand supplied by the caller: it adds parameters, sets CommandText, executes, then clears
 * the parameters so the same command can serve the next call. The Acomba Insert updates the row
 * when one already exists; the changement Insert does nothing when its row already exists.
 */
using System;
using System.Linq;
using MySqlConnector;
using System.Data.Common;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class Produit
    {
        public partial class ProduitSolvaria
        {
            /// <summary>
            /// Writes eight columns of the produit_solvaria row whose idproduit equals IdProduit,
            /// on a connection created for this call. It only updates: if no row has that id, the
            /// statement matches zero rows and nothing is created. Before writing it normalizes two
            /// properties on the instance itself, so the caller sees the same values that were
            /// stored.
            /// </summary>
            public void Update(string database = null, string address = null, bool pooling = true)
            {
                #region utilite4
                // A blank or whitespace-only abbreviated name is turned into null on the instance
                // before it is bound. For example, "   " is stored as NULL, not as spaces.
                if (string.IsNullOrWhiteSpace(NomProduitAbreger))
                    NomProduitAbreger = null;
                // When the withdrawal status is nonApplicable, the withdrawal date is cleared, so
                // a stale date never goes to the database with that status.
                if (this.StatutRetrait == StatutSolvaria.nonApplicable)
                    this.DateRetrait = null;
                #endregion
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdProduit;
                    commande.Parameters.Add("@statut_retrait", MySqlDbType.Int16).Value = this.StatutRetrait;
                    commande.Parameters.Add("@date_retrait", MySqlDbType.DateTime).Value = DateRetrait;
                    commande.Parameters.Add("@vendu_en_ligne", MySqlDbType.Int16).Value = this.SeVendEnLigne;
                    commande.Parameters.Add("@nomProduitAbreger", MySqlDbType.String).Value = this.NomProduitAbreger;
                    // Convert.ToInt16 turns each of these properties into the 16-bit value bound
                    // to its column.
                    commande.Parameters.Add("@conceptF", MySqlDbType.Int16).Value = Convert.ToInt16(ConceptF);
                    commande.Parameters.Add("@horsProgramme", MySqlDbType.Int16).Value = Convert.ToInt16(HorsProgramme);
                    commande.Parameters.Add("@exclusivite", MySqlDbType.Int16).Value = Convert.ToInt16(Exclusivite);
                    commande.Parameters.Add("@nePasSync", System.Data.DbType.Int16).Value = Convert.ToInt16(NePasSynchroniserAuxMarchands);
                    // The update names eight columns and matches on idproduit only. Every @name in
                    // the SQL must match a parameter added above, or the statement fails when it
                    // runs.
                    commande.CommandText = "update produit_solvaria set statut_retrait = @statut_retrait, date_retrait = @date_retrait," +
                        "se_vend_en_ligne = @vendu_en_ligne, nom_produit_abreger = @nomProduitAbreger, concept_f = @conceptF, hors_programme = @horsProgramme, exclusif = @exclusivite, ne_pas_synchro = @nePasSync where idproduit = @id";
                    // ExecuteNonQuery needs an open connection, so it is opened here and closed
                    // right after the single statement.
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    // Removes the parameters from the command, so they are not left on it after
                    // this call.
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// The variant for a shared command. The caller must pass a command whose Connection is
            /// already open, because nothing here opens it. It applies the same normalization as
            /// the other overload. It writes only six columns: exclusif and ne_pas_synchro keep
            /// whatever value they already have in the row.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                #region utilite4
                if (string.IsNullOrWhiteSpace(NomProduitAbreger))
                    NomProduitAbreger = null;
                if (this.StatutRetrait == StatutSolvaria.nonApplicable)
                    this.DateRetrait = null;
                #endregion
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@statut_retrait", MySqlDbType.Int16).Value = this.StatutRetrait;
                commande.Parameters.Add("@date_retrait", MySqlDbType.DateTime).Value = DateRetrait;
                commande.Parameters.Add("@vendu_en_ligne", MySqlDbType.Int16).Value = this.SeVendEnLigne;
                commande.Parameters.Add("@nomProduitAbreger", MySqlDbType.String).Value = this.NomProduitAbreger;
                commande.Parameters.Add("@conceptF", MySqlDbType.Int16).Value = Convert.ToInt16(ConceptF);
                commande.Parameters.Add("@horsProgramme", MySqlDbType.Int16).Value = Convert.ToInt16(HorsProgramme);
                // Six columns this time. Exclusivite and NePasSynchroniserAuxMarchands are not
                // bound and not written.
                commande.CommandText = "update produit_solvaria set statut_retrait = @statut_retrait, date_retrait = @date_retrait," +
                    "se_vend_en_ligne = @vendu_en_ligne, nom_produit_abreger = @nomProduitAbreger, concept_f = @conceptF, hors_programme = @horsProgramme where idproduit = @id";
                commande.ExecuteNonQuery();
                // Clearing is what lets the caller reuse this command. The next method on it adds
                // @id or @idproduit again from an empty parameter list.
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Sets the abbreviated name and the two flags from the arguments rather than from the
            /// instance's properties, and leaves the instance unchanged. The other produit_solvaria
            /// columns are not touched. The command's connection must already be open.
            /// </summary>
            public void UpdateNomAbregerConceptFEtHorsProgramme(MySqlCommand commande, string nomAbreger, bool conceptF, bool horsProgramme)
            {
                #region ej
                // Only the local argument is normalized. A whitespace name is stored as NULL, and
                // the NomProduitAbreger property is not modified.
                if (string.IsNullOrWhiteSpace(nomAbreger))
                    nomAbreger = null;
                #endregion
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@nomProduitAbreger", MySqlDbType.String).Value = nomAbreger;
                // The bool arguments become 0 or 1 through Convert.ToInt16. For example, conceptF
                // = true stores 1 in concept_f, and horsProgramme = false stores 0.
                commande.Parameters.Add("@conceptF", DbType.Int16).Value = Convert.ToInt16(conceptF);
                commande.Parameters.Add("@horsProgramme", DbType.Int16).Value = Convert.ToInt16(horsProgramme);
                commande.CommandText = "update produit_solvaria set nom_produit_abreger = @nomProduitAbreger, concept_f = @conceptF, hors_programme = @horsProgramme where idproduit = @id";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// This returns true when at least one produit_solvaria row has IdProduit. Only the
            /// first row is read.
            /// </summary>
            public bool Exist(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    // Each call gets its own command from a new Connexion, so this check does not
                    // share any state with an open command the caller may hold.
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;
                    commande.CommandText = "select * from produit_solvaria where idproduit = @idproduit;";

                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    bool isExist = false;
                    if (reader.Read())
                    {
                        isExist = true;
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return isExist;
                }
            }
            /// <summary>
            /// Same existence check on a caller's command, whose connection must already be open.
            /// The reader is disposed before returning, and the parameters are cleared, so the
            /// command can run another statement right away.
            /// </summary>
            public bool Exist(MySqlCommand commande)
            {
                commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;
                commande.CommandText = "select * from produit_solvaria where idproduit = @idproduit;";

                MySqlDataReader reader = commande.ExecuteReader();
                bool isExist = false;
                if (reader.Read())
                {
                    isExist = true;
                }
                // A MySQL connection cannot run a new command while a reader is still open on it.
                // Disposing here is what allows a caller to check existence and then update or
                // insert with the same command.
                reader.Dispose();
                commande.Parameters.Clear();
                return isExist;
            }
            /// <summary>
            /// Writes only the two freeze columns, geler_cout and geler_prix, for this product's
            /// row, on a connection created for this call. No other column changes, and nothing
            /// happens if no row has IdProduit.
            /// </summary>
            public void UpdateGelerCoutEtPrix(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdProduit;
                    // GelerCout and GelerPrix are bound as they are, as 16-bit typed values,
                    // without the Convert.ToInt16 step used in Update.
                    commande.Parameters.Add("@gelercout", MySqlDbType.Int16).Value = GelerCout;
                    commande.Parameters.Add("@gelerprix", MySqlDbType.Int16).Value = GelerPrix;
                    commande.CommandText = "update produit_solvaria set geler_cout = @gelercout,geler_prix = @gelerprix where idproduit = @id";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Command-based twin of the freeze update. The caller's connection must be open, and
            /// the parameters are cleared afterwards for reuse.
            /// </summary>
            public void UpdateGelerCoutEtPrix(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@gelercout", MySqlDbType.Int16).Value = GelerCout;
                commande.Parameters.Add("@gelerprix", MySqlDbType.Int16).Value = GelerPrix;
                commande.CommandText = "update produit_solvaria set geler_cout = @gelercout,geler_prix = @gelerprix where idproduit = @id";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Writes only produit_banniere for this product's row, on its own connection.
            /// </summary>
            public void UpdateProduitBanniere(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdProduit;
                    commande.Parameters.Add("@estbanniere", MySqlDbType.Int16).Value = ProduitBanniere;
                    commande.CommandText = "update produit_solvaria set produit_banniere = @estbanniere where idproduit = @id";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Command-based twin of the banner update. It relies on a command whose connection is
            /// already open.
            /// </summary>
            public void UpdateProduitBanniere(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@estbanniere", MySqlDbType.Int16).Value = ProduitBanniere;
                commande.CommandText = "update produit_solvaria set produit_banniere = @estbanniere where idproduit = @id";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Writes six columns: statut_retrait, date_retrait, produit_banniere,
            /// se_vend_en_ligne, concept_f and hors_programme. Unlike Update, it neither binds nor
            /// normalizes the abbreviated name, and it does not write exclusif or ne_pas_synchro.
            /// </summary>
            public void UpdateStatutEtBanniere(string database = null, string address = null, bool pooling = true)
            {
                // The same rule as in Update applies: a nonApplicable status clears DateRetrait on
                // the instance before it is bound.
                if (StatutRetrait == StatutSolvaria.nonApplicable)
                    DateRetrait = null;
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdProduit;
                    commande.Parameters.Add("@statut_retrait", MySqlDbType.Int16).Value = StatutRetrait;
                    commande.Parameters.Add("@date_retrait", MySqlDbType.DateTime).Value = DateRetrait;
                    commande.Parameters.Add("@estbanniere", MySqlDbType.Int16).Value = ProduitBanniere;
                    commande.Parameters.Add("@vendu_en_ligne", MySqlDbType.Int16).Value = SeVendEnLigne;
                    commande.Parameters.Add("@conceptf", MySqlDbType.Int16).Value = ConceptF;
                    commande.Parameters.Add("@horsprogramme", MySqlDbType.Int16).Value = HorsProgramme;
                    // The second string piece starts with a comma, because the first piece ends
                    // without one after date_retrait.
                    commande.CommandText = "update produit_solvaria set statut_retrait = @statut_retrait, date_retrait = @date_retrait" +
                        ",produit_banniere = @estbanniere, se_vend_en_ligne = @vendu_en_ligne, concept_f = @conceptf, hors_programme = @horsprogramme where idproduit = @id";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Command-based twin of UpdateStatutEtBanniere. It clears DateRetrait under the same
            /// condition, and it expects the caller's connection to be open.
            /// </summary>
            public void UpdateStatutEtBanniere(MySqlCommand commande)
            {
                if (StatutRetrait == StatutSolvaria.nonApplicable)
                    DateRetrait = null;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@statut_retrait", MySqlDbType.Int16).Value = StatutRetrait;
                commande.Parameters.Add("@date_retrait", MySqlDbType.DateTime).Value = DateRetrait;
                commande.Parameters.Add("@estbanniere", MySqlDbType.Int16).Value = ProduitBanniere;
                commande.Parameters.Add("@vendu_en_ligne", MySqlDbType.Int16).Value = SeVendEnLigne;
                commande.Parameters.Add("@conceptf", MySqlDbType.Int16).Value = ConceptF;
                commande.Parameters.Add("@horsprogramme", MySqlDbType.Int16).Value = HorsProgramme;
                commande.CommandText = "update produit_solvaria set statut_retrait = @statut_retrait, date_retrait = @date_retrait" +
                    ",produit_banniere = @estbanniere, se_vend_en_ligne = @vendu_en_ligne, concept_f = @conceptf, hors_programme = @horsprogramme where idproduit = @id";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }
        /// <summary>
        /// Holds one produit_acomba row: a product id with a French and an English description. Its
        /// Insert behaves as an upsert: it checks whether the row exists, then either updates both
        /// descriptions or inserts a new row.
        /// </summary>
        public class ProduitAcomba
        {
            public int IdProduit { get; set; }
            public string DescriptionFr { get; set; }
            public string DescriptionAn { get; set; }
            #region constructeur
            /// <summary>
            /// Stores the arguments as given, with no checks. A null description is passed on as
            /// the parameter value on a later insert or update.
            /// </summary>
            public ProduitAcomba(int idproduit, string descriptionfr, string descriptionan)
            {
                this.IdProduit = idproduit;
                this.DescriptionFr = descriptionfr;
                this.DescriptionAn = descriptionan;
            }
            #endregion
            #region méthode
            /// <summary>
            /// Upsert on separate connections. Exist runs on one connection, and then either Update
            /// or the insert below runs on another. When a row already has this id, only the two
            /// description columns are rewritten.
            /// </summary>
            public void Insert(string database = null, string address = null, bool pooling = true)
            {
                if (this.Exist(database, address, pooling))
                {
                    this.Update(database, address, pooling);
                    return;
                }
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = this.IdProduit;
                    commande.Parameters.Add("@descriptionfr", MySqlDbType.String).Value = this.DescriptionFr;
                    commande.Parameters.Add("@descriptionan", MySqlDbType.String).Value = this.DescriptionAn;
                    // The insert lists no column names, so the three values fill the table's
                    // columns in their declared order. The table must therefore have exactly these
                    // three columns in this order: id, French description, English description.
                    commande.CommandText = "insert into produit_acomba values(@idproduit, @descriptionfr, @descriptionan);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Rewrites both descriptions of the row matching IdProduit. If no row matches, zero
            /// rows are affected and nothing is inserted.
            /// </summary>
            public void Update(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = this.IdProduit;
                    commande.Parameters.Add("@descriptionfr", MySqlDbType.String).Value = this.DescriptionFr;
                    commande.Parameters.Add("@descriptionan", MySqlDbType.String).Value = this.DescriptionAn;
                    commande.CommandText = "update produit_acomba set description_fr = @descriptionfr, description_an = @descriptionan where idproduit = @idproduit";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Returns true when a produit_acomba row has this id. Only the first row read matters.
            /// </summary>
            public bool Exist(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = this.IdProduit;
                    commande.CommandText = "select * from produit_acomba where idproduit = @idproduit;";

                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    bool isExist = false;
                    if (reader.Read())
                    {
                        isExist = true;
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return isExist;
                }
            }
            #endregion
            public void Insert(MySqlCommand commande)
            {
                if (Exist(commande))
                {
                    Update(commande);
                    return;
                }
                commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = this.IdProduit;
                commande.Parameters.Add("@descriptionfr", MySqlDbType.String).Value = this.DescriptionFr;
                commande.Parameters.Add("@descriptionan", MySqlDbType.String).Value = this.DescriptionAn;
                commande.CommandText = "insert into produit_acomba values(@idproduit, @descriptionfr, @descriptionan);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Command-based description update. The caller's connection must be open, and the
            /// parameters are cleared afterwards.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = this.IdProduit;
                commande.Parameters.Add("@descriptionfr", MySqlDbType.String).Value = this.DescriptionFr;
                commande.Parameters.Add("@descriptionan", MySqlDbType.String).Value = this.DescriptionAn;
                commande.CommandText = "update produit_acomba set description_fr = @descriptionfr, description_an = @descriptionan where idproduit = @idproduit";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Existence check on a shared command. It disposes the reader so the same connection
            /// can run the next statement.
            /// </summary>
            public bool Exist(MySqlCommand commande)
            {
                commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = this.IdProduit;
                commande.CommandText = "select * from produit_acomba where idproduit = @idproduit;";

                MySqlDataReader reader = commande.ExecuteReader();
                bool isExist = false;
                if (reader.Read())
                {
                    isExist = true;
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return isExist;
            }
        }

        public partial class ProduitSolvariaChangement
        {
            public string ModificationVm;
            public string AncienneValeurVm;
            public string NouvelleValeurVm;
            public int IdProduit { get; set; }
            public TypeChangement TypeDeChangement { get; set; }
            public string AncienneValeur { get; set; }
            /// <summary>
            /// Stores the product id, the old value, and the change type. Together, the id and the
            /// type identify the row in produit_solvaria_changement.
            /// </summary>
            public ProduitSolvariaChangement(int idproduit, string anciennce_valeur, TypeChangement type)
            {
                IdProduit = idproduit;
                AncienneValeur = anciennce_valeur;
                TypeDeChangement = type;
            }
            /// <summary>
            /// Inserts only when no row exists yet for this (IdProduit, TypeDeChangement) pair, and
            /// never overwrites one. For example, if old value "A" is already recorded for a
            /// product and type, a later Insert with "B" leaves "A" in place; Update is the way to
            /// replace it.
            /// </summary>
            public void Insert()
            {
                if (Exist())
                    return;
                // This class always creates its connection with Connexion(true) and offers no
                // database, address or pooling arguments.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;
                    // The enum is cast to int, so the numeric value of TypeDeChangement is what
                    // gets stored in type_changement and matched against it.
                    commande.Parameters.Add("@type_changement", MySqlDbType.Int16).Value = (int)TypeDeChangement;
                    commande.Parameters.Add("@valeur", MySqlDbType.String).Value = AncienneValeur;
                    // The positional insert assumes the table has exactly three columns, in this
                    // order: product id, change type, old value.
                    commande.CommandText = "insert into produit_solvaria_changement values(@idproduit, @type_changement,@valeur);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Overwrites ancienne_valeur for the row matching both the product id and the change
            /// type. Rows of the same product with other types are not affected.
            /// </summary>
            public void Update()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;
                    commande.Parameters.Add("@type_changement", MySqlDbType.Int16).Value = (int)TypeDeChangement;
                    commande.Parameters.Add("@valeur", MySqlDbType.String).Value = AncienneValeur;
                    commande.CommandText = "update produit_solvaria_changement set ancienne_valeur = @valeur where idproduit = @idproduit and type_changement = @type_changement";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            public void Insert(MySqlCommand commande)
            {
                if (Exist(commande))
                    return;
                commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@type_changement", MySqlDbType.Int16).Value = (int)TypeDeChangement;
                commande.Parameters.Add("@valeur", MySqlDbType.String).Value = AncienneValeur;
                commande.CommandText = "insert into produit_solvaria_changement values(@idproduit, @type_changement,@valeur);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Command-based replacement of the stored old value for this (product, type) pair.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@type_changement", MySqlDbType.Int16).Value = (int)TypeDeChangement;
                commande.Parameters.Add("@valeur", MySqlDbType.String).Value = AncienneValeur;
                commande.CommandText = "update produit_solvaria_changement set ancienne_valeur = @valeur where idproduit = @idproduit and type_changement = @type_changement";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Removes only this instance's (product, type) row, and leaves the product's other
            /// change types in place.
            /// </summary>
            public void Delete()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;
                    commande.Parameters.Add("@type_changement", MySqlDbType.Int16).Value = (int)TypeDeChangement;
                    commande.CommandText = "delete from produit_solvaria_changement where idproduit = @idproduit and type_changement = @type_changement";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Checks for a row matching both the product id and the change type. Insert relies on
            /// this check to decide whether to do nothing.
            /// </summary>
            public bool Exist()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;
                    commande.Parameters.Add("@type_changement", MySqlDbType.Int16).Value = (int)TypeDeChangement;
                    commande.CommandText = "select * from produit_solvaria_changement where idproduit = @idproduit and type_changement = @type_changement;";

                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    bool isExist = false;
                    if (reader.Read())
                    {
                        isExist = true;
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return isExist;
                }
            }
            /// <summary>
            /// Same two-key check on a caller's command. The reader is disposed so the command's
            /// connection is free for the insert that may follow.
            /// </summary>
            public bool Exist(MySqlCommand commande)
            {
                commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@type_changement", MySqlDbType.Int16).Value = (int)TypeDeChangement;
                commande.CommandText = "select * from produit_solvaria_changement where idproduit = @idproduit and type_changement = @type_changement;";

                MySqlDataReader reader = commande.ExecuteReader();
                bool isExist = false;
                if (reader.Read())
                {
                    isExist = true;
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return isExist;
            }
            /// <summary>
            /// Removes every change row for the product, whatever its type, without needing an
            /// instance.
            /// </summary>
            public static void DeleteParIdProduit(int idproduit) {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = idproduit;
                    commande.CommandText = "delete from produit_solvaria_changement where idproduit = @idproduit";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Removes the single row matching the product and the numeric change type. The type is
            /// received as an int, so callers pass the enum's numeric value, as Delete does through
            /// its cast.
            /// </summary>
            public static void DeleteParIdProduitEtType(int idproduit, int typechangement)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = idproduit;
                    commande.Parameters.Add("@type_changement", MySqlDbType.Int16).Value = typechangement;
                    commande.CommandText = "delete from produit_solvaria_changement where idproduit = @idproduit and type_changement = @type_changement";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }
    }
}
