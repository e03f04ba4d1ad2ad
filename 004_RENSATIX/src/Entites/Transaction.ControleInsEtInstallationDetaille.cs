/*
 * Reads and writes transaction rows in MySQL tables, and supplies display helpers for work-order
 * lines. Approuve updates or deletes a row in transactions_controle_approuve. InstallationDetaille
 * inserts, updates, partly updates, deletes and queries rows of
 * transactions_installation_detaille, and copies itself into an interface type. Most write methods
 * come in pairs: one opens and closes its own Connexion(true), and the overload taking a
 * MySqlCommand runs on a connection the caller has already opened, so several statements can share
 * it. Each method clears the command's parameters after executing, and the full writes first turn
 * zero ids, a zero price and blank text into null.
 */
using System;

namespace RENSATIX.Entites {
    public partial class Transaction {
        #region CONTROLE D'INSTALLATION

        public partial class ControleIns {
            #region APPROUVE

            /// <summary>
            /// Représente une ligne de l'aide de contrôle approuvé
            /// 
            /// 2023-04-20 : Ajout des méthodes pour mettre à jour l'ID de la commande du poseur et pour supprimer l'entité
            /// </summary>
            public partial class Approuve {
                /// <summary>
                /// Writes idCommandePoseur into the idcommande_poseur column of the row keyed by
                /// IdApprouve. Zero or negative values are written as given, and because nothing is
                /// returned, a key that matches no row goes unnoticed.
                /// </summary>
                public void UpdateIdCommandePoseur(int idCommandePoseur) {
                    using (Connexion connexion = new Connexion(true)) {
                        var commande = connexion.MySqlCommande;

                        commande.Parameters.Add("@idApp", MySqlConnector.MySqlDbType.Int32).Value = IdApprouve;
                        commande.Parameters.Add("@idComm", MySqlConnector.MySqlDbType.Int32).Value = idCommandePoseur;

                        commande.CommandText = "update transactions_controle_approuve " +
                                                   "set idcommande_poseur = @idComm " +
                                               "where idtransactions_controle_approuve = @idApp;";

                        // Every self-connecting method here follows the same steps: open, execute,
                        // close, then clear the parameters so the command is left with none of
                        // this call's names.
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Deletes the approved row keyed by IdApprouve; the object stays in memory with
                /// its values unchanged.
                /// </summary>
                public void Delete() {
                    using (Connexion connexion = new Connexion(true)) {
                        var commande = connexion.MySqlCommande;

                        commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdApprouve;

                        commande.CommandText = "delete from transactions_controle_approuve where idtransactions_controle_approuve = @id;";
                        
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                #region ENUM

                /// <summary>
                /// Type de ligne de l'aide de contrôle affichée
                /// </summary>
                public enum TypeLigne {
                    /// <summary>
                    /// Declared without explicit values, so titre is 0, detail 1 and total 2; any
                    /// code that stores or compares the numbers depends on this order.
                    /// </summary>
                    titre,
                    detail,
                    total
                }

                #endregion
            }

            #endregion
        }

        #endregion

        #region INSTALLATION

        /// <summary>
        /// Détail des  produits de l'installation
        /// 
        /// 2023-05-19 : Ajout de la méthode Insert2
        /// </summary>
        public class InstallationDetaille {
            #region GET & SET

            /// <summary>
            /// id du détail de l'installation
            /// </summary>
            public int IdInsDetaille { get; set; }
            /// <summary>
            /// id de la ligne de la transaction
            /// </summary>
            public int IdLigneTransaction { get; set; }
            /// <summary>
            /// id du produit installé
            /// </summary>
            public int? IdProduit { get; set; }
            /// <summary>
            /// id de l'unité de mesure
            /// </summary>
            public int? IdUniteMesure { get; set; }
            /// <summary>
            /// Position of the line within the installation. Insert sends it as an Int16.
            /// UpdateOrdre writes a new value to the column without changing this property.
            /// </summary>
            public int Ordre { get; set; }
            public string Description { get; set; }
            public decimal Quantite { get; set; }
            /// <summary>
            /// Written exactly as held, zero included; none of the methods turn a zero cost into
            /// null.
            /// </summary>
            public decimal Cout { get; set; }
            /// <summary>
            /// Insert, Update and UpdatePrix replace 0 with null, both on this object and in the
            /// column, so a price of exactly zero is never stored.
            /// </summary>
            public decimal? Prix { get; set; }
            public string Note { get; set; }
            public string Piece { get; set; }
            /// <summary>
            /// None of the methods here read this property. IsCoutGeler queries the column
            /// directly, and UpdateCoutGeler writes the column without setting this property.
            /// </summary>
            public bool CoutGeler { get; set; }

            #region 2024-12-09

            /// <summary>
            /// Neither Insert nor Update sends this value. UpdateBudget writes the column from its
            /// own argument and leaves this property as it was.
            /// </summary>
            public decimal? Budget { get; set; }

            #endregion

            #endregion

            #region VARIABLES

            /// <summary>
            /// Display-only fields that none of the queries here send. ToInterface's field loop
            /// copies them by name, so renaming one makes the copy skip it without an error.
            /// </summary>
            public string Produit;
            public string UM;
            public string Livraison;

            /// <summary>
            /// Delivered quantity for display; nothing in this class writes it to the database.
            /// </summary>
            public decimal QteLivre;

            /// <summary>
            /// Selection flag for the display; it is not persisted.
            /// </summary>
            public bool Selectionner;

            /// <summary>
            /// Either detail or livraison from the enum at the end of this class; ToInterface
            /// copies it by name.
            /// </summary>
            public InstallationDetaille.TypeLigne TypeDeLigne;

            #endregion

            #region CONSTRUCTEUR
            /// <summary>
            /// Permet de creer le détail des installations
            /// </summary>
            public InstallationDetaille(int idInsDtl, int idLigneTransac, int ordre) {
                // Only the keys and the order are set. The nullable ids and Prix start as null,
                // the decimals as 0 and the strings as null, so an Insert of a bare object sends a
                // null description.
                IdInsDetaille = idInsDtl;
                IdLigneTransaction = idLigneTransac;
                Ordre = ordre;
            }
            #endregion

            #region METHODES

            /// <summary>
            /// Normalises the values, inserts a new row on its own connection, then stores the
            /// generated key in IdInsDetaille. For example, IdProduit 0 and Note "  " reach the
            /// database as NULL, and both properties are also null afterwards.
            /// </summary>
            public void Insert() {
                // A zero id means no product. Turning it into null makes the column hold NULL
                // instead of 0; IdUniteMesure below follows the same rule.
                if (IdProduit != null && IdProduit == 0)
                    IdProduit = null;

                if (IdUniteMesure != null && IdUniteMesure == 0)
                    IdUniteMesure = null;

                if (Prix != null && Prix == 0)
                    Prix = null;

                // Whitespace-only or empty text becomes null, so a note of "   " is stored as NULL
                // and not as spaces.
                if (string.IsNullOrWhiteSpace(Note))
                    Note = null;

                if (string.IsNullOrWhiteSpace(Piece))
                    Piece = null;

                using (Connexion connexion = new Connexion(true)) {
                    var commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = IdProduit;
                    commande.Parameters.Add("@idUM", MySqlConnector.MySqlDbType.Int32).Value = IdUniteMesure;
                    commande.Parameters.Add("@ordre", MySqlConnector.MySqlDbType.Int16).Value = Ordre;
                    commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = Description;
                    commande.Parameters.Add("@qte", MySqlConnector.MySqlDbType.Decimal).Value = Quantite;
                    commande.Parameters.Add("@cout", MySqlConnector.MySqlDbType.Decimal).Value = Cout;
                    commande.Parameters.Add("@prix", MySqlConnector.MySqlDbType.Decimal).Value = Prix;
                    commande.Parameters.Add("@note", MySqlConnector.MySqlDbType.String).Value = Note;
                    commande.Parameters.Add("@piece", MySqlConnector.MySqlDbType.String).Value = Piece;
                    
                    // The insert names no columns, so the values must follow the table's column
                    // order. The leading null lets MySQL generate the auto-increment key, and the
                    // trailing 0 and null fill the last two columns. Adding, removing or
                    // reordering table columns changes what this statement writes.
                    commande.CommandText =
                        "insert into " +
                            "transactions_installation_detaille " +
                        "values" +
                            "(null, " +
                            "@idLigneTransac, " +
                            "@idProd, " +
                            "@idUm, " +
                            "@ordre, " +
                            "@descrip, " +
                            "@qte, " +
                            "@cout, " +
                            "@prix, " +
                            "@note, " +
                            "@piece, " +
                            "0, " +
                            "null);";

                    commande.Connection.Open();

                    commande.ExecuteNonQuery();

                    commande.Connection.Close();

                    commande.Parameters.Clear();

                    // LastInsertedId holds the key generated by the insert just run on this
                    // command. Convert.ToInt32 throws if the key is beyond the int range.
                    IdInsDetaille = Convert.ToInt32(commande.LastInsertedId);
                }
            }
            /// <summary>
            /// Permet de creer le détail des installations
            /// </summary>
            /// <param name="commande"></param>
            public void Insert2(MySqlConnector.MySqlCommand commande) {
                // Does the same work as Insert, but on the caller's command. The caller must
                // already have opened the connection and remains responsible for closing it and
                // for any transaction around it, which lets many rows be inserted through one
                // connection.
                if (IdProduit != null && IdProduit == 0)
                    IdProduit = null;

                if (IdUniteMesure != null && IdUniteMesure == 0)
                    IdUniteMesure = null;

                if (Prix != null && Prix == 0)
                    Prix = null;

                if (string.IsNullOrWhiteSpace(Note))
                    Note = null;

                if (string.IsNullOrWhiteSpace(Piece))
                    Piece = null;

                commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@idUM", MySqlConnector.MySqlDbType.Int32).Value = IdUniteMesure;
                commande.Parameters.Add("@ordre", MySqlConnector.MySqlDbType.Int16).Value = Ordre;
                commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = Description;
                commande.Parameters.Add("@qte", MySqlConnector.MySqlDbType.Decimal).Value = Quantite;
                commande.Parameters.Add("@cout", MySqlConnector.MySqlDbType.Decimal).Value = Cout;
                commande.Parameters.Add("@prix", MySqlConnector.MySqlDbType.Decimal).Value = Prix;
                commande.Parameters.Add("@note", MySqlConnector.MySqlDbType.String).Value = Note;
                commande.Parameters.Add("@piece", MySqlConnector.MySqlDbType.String).Value = Piece;

                commande.CommandText =
                     "insert into " +
                         "transactions_installation_detaille " +
                     "values" +
                         "(null, " +
                         "@idLigneTransac, " +
                         "@idProd, " +
                         "@idUm, " +
                         "@ordre, " +
                         "@descrip, " +
                         "@qte, " +
                         "@cout, " +
                         "@prix, " +
                         "@note, " +
                         "@piece, " +
                         "0, " +
                         "null);";

                // The connection is neither opened nor closed here; it must already be open, or
                // ExecuteNonQuery throws.
                commande.ExecuteNonQuery();

                // Clearing leaves the shared command ready for the caller's next statement. If the
                // execute throws, this step is skipped and the parameters stay on the caller's
                // command.
                commande.Parameters.Clear();

                // The key is read right after this insert, before the caller runs any other insert
                // on the command, so it belongs to this row.
                IdInsDetaille = Convert.ToInt32(commande.LastInsertedId);
            }
            /// <summary>
            /// Overwrites the editable columns of the row keyed by IdInsDetaille, applying the same
            /// zero and blank normalisation as Insert. Ordre and the budget are left out and change
            /// only through UpdateOrdre and UpdateBudget. IdInsDetaille must already hold the row's
            /// key, whether set by Insert or passed to the constructor.
            /// </summary>
            public void Update() {
                if (IdProduit != null && IdProduit == 0)
                    IdProduit = null;

                if (IdUniteMesure != null && IdUniteMesure == 0)
                    IdUniteMesure = null;

                if (Prix != null && Prix == 0)
                    Prix = null;

                if (string.IsNullOrWhiteSpace(Note))
                    Note = null;

                if (string.IsNullOrWhiteSpace(Piece))
                    Piece = null;

                using (Connexion connexion = new Connexion(true)) {
                    var commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@idDtl", MySqlConnector.MySqlDbType.Int32).Value = IdInsDetaille;
                    commande.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = IdProduit;
                    commande.Parameters.Add("@idUM", MySqlConnector.MySqlDbType.Int32).Value = IdUniteMesure;
                    commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = Description;
                    commande.Parameters.Add("@qte", MySqlConnector.MySqlDbType.Decimal).Value = Quantite;
                    commande.Parameters.Add("@cout", MySqlConnector.MySqlDbType.Decimal).Value = Cout;
                    commande.Parameters.Add("@prix", MySqlConnector.MySqlDbType.Decimal).Value = Prix;
                    commande.Parameters.Add("@note", MySqlConnector.MySqlDbType.String).Value = Note;
                    commande.Parameters.Add("@piece", MySqlConnector.MySqlDbType.String).Value = Piece;
                    // Le coût geler doit être mis a jour séparément

                    commande.CommandText =
                        "update " +
                            "transactions_installation_detaille " +
                        "set " +
                            "idproduit = @idProd, " +
                            "idunite_mesure = @idUm, " +
                            "description = @descrip, " +
                            "quantite = @qte, " +
                            "cout = @cout, " +
                            "prix = @prix, " +
                            "note = @note, " +
                            "piece = @piece " +
                        "where " +
                            "idtransactions_installation_detaille = @idDtl;";

                    // Opened only after the command text and parameters are ready, so the
                    // connection is held just for the single execute.
                    commande.Connection.Open();

                    commande.ExecuteNonQuery();

                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Permet de mettre à jour le détail des installations
            /// </summary>
            /// <param name="commande"></param>
            public void Update(MySqlConnector.MySqlCommand commande) {
                // Same update as the parameterless Update, but on the caller's already opened
                // command, for batching with other statements.
                if (IdProduit != null && IdProduit == 0)
                    IdProduit = null;

                if (IdUniteMesure != null && IdUniteMesure == 0)
                    IdUniteMesure = null;

                if (Prix != null && Prix == 0)
                    Prix = null;

                if (string.IsNullOrWhiteSpace(Note))
                    Note = null;

                if (string.IsNullOrWhiteSpace(Piece))
                    Piece = null;

                commande.Parameters.Add("@idDtl", MySqlConnector.MySqlDbType.Int32).Value = IdInsDetaille;
                commande.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = IdProduit;
                commande.Parameters.Add("@idUM", MySqlConnector.MySqlDbType.Int32).Value = IdUniteMesure;
                commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = Description;
                commande.Parameters.Add("@qte", MySqlConnector.MySqlDbType.Decimal).Value = Quantite;
                commande.Parameters.Add("@cout", MySqlConnector.MySqlDbType.Decimal).Value = Cout;
                commande.Parameters.Add("@prix", MySqlConnector.MySqlDbType.Decimal).Value = Prix;
                commande.Parameters.Add("@note", MySqlConnector.MySqlDbType.String).Value = Note;
                commande.Parameters.Add("@piece", MySqlConnector.MySqlDbType.String).Value = Piece;
                // Le coût geler doit être mis a jour séparément

                commande.CommandText =
                    "update " +
                        "transactions_installation_detaille " +
                    "set " +
                        "idproduit = @idProd, " +
                        "idunite_mesure = @idUm, " +
                        "description = @descrip, " +
                        "quantite = @qte, " +
                        "cout = @cout, " +
                        "prix = @prix, " +
                        "note = @note, " +
                        "piece = @piece " +
                    "where " +
                        "idtransactions_installation_detaille = @idDtl;";

                // The caller's connection stays open after this; only the parameters are cleared.
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }
            /// <summary>
            /// Writes the budget column of this row from totalVendant and turns zero into NULL. For
            /// example, 1250.50 is stored as given, while 0 and null both end up NULL.
            /// </summary>
            public void UpdateBudget(decimal? totalVendant) {
                // Comparing a null decimal? with 0 gives false, so null passes through unchanged
                // and is still written as NULL.
                if (totalVendant == 0)
                    totalVendant = null;

                using (Connexion connexion = new Connexion(true)) {
                    var commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdInsDetaille;
                    commande.Parameters.Add("@budget", MySqlConnector.MySqlDbType.Decimal).Value = totalVendant;

                    commande.CommandText = "update transactions_installation_detaille set budget = @budget where idtransactions_installation_detaille = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Same budget write on the caller's open command; the Budget property is not changed
            /// here either.
            /// </summary>
            public void UpdateBudget(MySqlConnector.MySqlCommand commande, decimal? totalVendant) {
                if (totalVendant == 0)
                    totalVendant = null;

                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdInsDetaille;
                commande.Parameters.Add("@budget", MySqlConnector.MySqlDbType.Decimal).Value = totalVendant;

                commande.CommandText = "update transactions_installation_detaille set budget = @budget where idtransactions_installation_detaille = @id;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Permet de bloquer/debloquer le cout des installations
            /// </summary>
            public void UpdateCoutGeler(bool state) {
                // Sets the lock column of this row to state on a fresh connection.
                using (Connexion connexion = new Connexion(true)) {
                    var commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdInsDetaille;
                    // The bool goes into an Int16-typed parameter. IsCoutGeler reads the column
                    // back with GetInt16 and treats any nonzero value as locked.
                    commande.Parameters.Add("@lock", MySqlConnector.MySqlDbType.Int16).Value = state;

                    commande.CommandText = "update transactions_installation_detaille set cout_geler = @lock where idtransactions_installation_detaille = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Méthode pout ajuster l'ordre des détails d'une installation
            /// </summary>
            /// <param name="ordre">Ordre à donner au détail</param>
            public void UpdateOrdre(int ordre) {
                // Writes the ordre argument to the column but leaves the Ordre property unchanged,
                // so the caller must set it too if the object is used again.
                using (Connexion connexion = new Connexion(true)) {
                    var commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@idDtl", MySqlConnector.MySqlDbType.Int32).Value = IdInsDetaille;
                    commande.Parameters.Add("@ordre", MySqlConnector.MySqlDbType.Int32).Value = ordre;

                    commande.CommandText = "update transactions_installation_detaille set ordre = @ordre where idtransactions_installation_detaille = @idDtl;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Méthode pout mettre à jour la description des détails d'une installation
            /// </summary>
            public void UpdateDescription() {
                // Writes Description as held. Unlike Note and Piece, blank text is not turned into
                // null here or in the other writes.
                using (Connexion connexion = new Connexion(true)) {
                    var commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@idDtl", MySqlConnector.MySqlDbType.Int32).Value = IdInsDetaille;
                    commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = Description;

                    commande.CommandText = "update transactions_installation_detaille set description = @descrip where idtransactions_installation_detaille = @idDtl;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Méthode pout mettre à jour la quantite des détails d'une installation
            /// </summary>
            public void UpdateQte() {
                // Writes only the quantity column, from Quantite, for the row keyed by
                // IdInsDetaille.
                using (Connexion connexion = new Connexion(true)) {
                    var commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@idDtl", MySqlConnector.MySqlDbType.Int32).Value = IdInsDetaille;
                    commande.Parameters.Add("@qte", MySqlConnector.MySqlDbType.Decimal).Value = Quantite;

                    commande.CommandText = "update transactions_installation_detaille set quantite = @qte where idtransactions_installation_detaille = @idDtl;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Méthode pout mettre à jour le cout des détails d'une installation
            /// </summary>
            public void UpdateCout() {
                // Writes only the cost column. A zero cost is stored as 0, unlike a zero price.
                using (Connexion connexion = new Connexion(true)) {
                    var commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@idDtl", MySqlConnector.MySqlDbType.Int32).Value = IdInsDetaille;
                    commande.Parameters.Add("@cout", MySqlConnector.MySqlDbType.Decimal).Value = Cout;

                    commande.CommandText = "update transactions_installation_detaille set cout = @cout where idtransactions_installation_detaille = @idDtl;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Méthode pout mettre à jour le cout des détails d'une installation
            /// </summary>
            public void UpdateCout(MySqlConnector.MySqlCommand commande) {
                // Same cost write on the caller's already opened command.
                commande.Parameters.Add("@idDtl", MySqlConnector.MySqlDbType.Int32).Value = IdInsDetaille;
                commande.Parameters.Add("@cout", MySqlConnector.MySqlDbType.Decimal).Value = Cout;

                commande.CommandText = "update transactions_installation_detaille set cout = @cout where idtransactions_installation_detaille = @idDtl;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Méthode pout mettre à jour le prix des détails d'une installation
            /// </summary>
            public void UpdatePrix() {
                // Applies the same rule as Insert: 0 becomes null on the object before it is
                // written, so the column gets NULL.
                if (Prix != null && Prix == 0)
                    Prix = null;

                using (Connexion connexion = new Connexion(true)) {
                    var commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@idDtl", MySqlConnector.MySqlDbType.Int32).Value = IdInsDetaille;
                    commande.Parameters.Add("@prix", MySqlConnector.MySqlDbType.Decimal).Value = Prix;

                    commande.CommandText = "update transactions_installation_detaille set prix = @prix where idtransactions_installation_detaille = @idDtl;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Méthode pout mettre à jour le prix des détails d'une installation
            /// </summary>
            public void UpdatePrix(MySqlConnector.MySqlCommand commande) {
                // Same price normalisation as UpdatePrix, run on the caller's open command.
                if (Prix != null && Prix == 0)
                    Prix = null;

                commande.Parameters.Add("@idDtl", MySqlConnector.MySqlDbType.Int32).Value = IdInsDetaille;
                commande.Parameters.Add("@prix", MySqlConnector.MySqlDbType.Decimal).Value = Prix;

                commande.CommandText = "update transactions_installation_detaille set prix = @prix where idtransactions_installation_detaille = @idDtl;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Deletes the row keyed by IdInsDetaille on its own connection. The object keeps its
            /// key and values.
            /// </summary>
            public void Delete() {
                using (Connexion connexion = new Connexion(true)) {
                    var commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@idDetail", MySqlConnector.MySqlDbType.Int32).Value = IdInsDetaille;
                    
                    commande.CommandText = "delete from transactions_installation_detaille where idtransactions_installation_detaille = @idDetail;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Same delete run on the caller's open command, so it can share a connection or
            /// transaction with other statements.
            /// </summary>
            public void Delete(MySqlConnector.MySqlCommand commande) {
                commande.Parameters.Add("@idDetail", MySqlConnector.MySqlDbType.Int32).Value = IdInsDetaille;

                commande.CommandText = "delete from transactions_installation_detaille where idtransactions_installation_detaille = @idDetail;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Retourne le montant des factures reçu du fournisseur pour cet installation.
            /// </summary>
            public decimal GetMontantInstallationPaye() {
                // Returns the total montant_paye of the supplier invoice detail lines linked to
                // this installation row through idinstallation_detaille.
                using (Connexion connexion = new Connexion(true)) {
                    var commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdInsDetaille;

                    commande.CommandText = "select sum(montant_paye) from fournisseur_s_facture_detail where idinstallation_detaille = @id;";

                    commande.Connection.Open();
                    var reader = commande.ExecuteReader();

                    decimal montant = 0;
                    // SUM over no matching rows returns one row holding NULL, so the result stays
                    // 0. Two lines paying 300 and 200 give 500.
                    if (reader.Read() && !reader.IsDBNull(0))
                        montant = reader.GetDecimal(0);

                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    return montant;
                }
            }
            /// <summary>
            /// Vérifie si le cout sur cette installation détaille est geler. Les cout geler ne peuvent être modifier.
            /// </summary>
            public bool IsCoutGeler() {
                // Reads the lock flag from the database instead of the CoutGeler property. If the
                // row is locked, it also shows a warning dialog before returning true.
                bool geler = false;

                using (Connexion connexion = new Connexion(true)) {
                    var commande = connexion.MySqlCommande;

                    commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = IdInsDetaille;

                    commande.CommandText = "select cout_geler from transactions_installation_detaille where idtransactions_installation_detaille = @id;";

                    commande.Connection.Open();
                    var reader = commande.ExecuteReader();

                    // If no row matches the key, geler stays false. Otherwise any nonzero stored
                    // value counts as locked.
                    if (reader.Read())
                        geler = Convert.ToBoolean(reader.GetInt16(0));

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }

                // The message box is a side effect of a query method, so calling this from code
                // without a UI still tries to open a dialog.
                if (geler) {
                    string msg;

                    // The message language follows Langue.IsAnglais; the English text is used when
                    // it returns true, and the French text otherwise.
                    if (Langue.IsAnglais())
                        msg = "You can not modify or credit this installation because it has been locked by a controller";

                    else
                        msg = "Vous ne pouvez pas modifier ou créditer cette installation car elle a été barré pas un contrôleur";

                    System.Windows.Forms.MessageBox.Show(msg, "Attention");
                }

                return geler;
            }
            /// <summary>
            /// Convertie la classe entité en interface
            /// </summary>
            public Interfaces.Entites.Transaction.InstallationDetaille ToInterface() {
                // Builds the interface object with the keys and order first, then copies matching
                // members by reflection.
                var x = new Interfaces.Entites.Transaction.InstallationDetaille(IdInsDetaille, IdLigneTransaction, Ordre);

                // Each public property of the interface type takes the value of the same-named
                // public property here. Names with no match are skipped. A property that matches
                // by name but has a different type, or has no setter, makes SetValue throw.
                foreach (var item in x.GetType().GetProperties()) {
                    var pro = GetType().GetProperty(item.Name);
                    if (pro != null)
                        item.SetValue(x, pro.GetValue(this));
                }

                // GetFields returns only public fields, so Produit, UM, Livraison, QteLivre,
                // Selectionner and TypeDeLigne are copied, following the same skip-or-throw rule
                // as the property loop.
                foreach (var item in x.GetType().GetFields()) {
                    var pro = GetType().GetField(item.Name);
                    if (pro != null)
                        item.SetValue(x, pro.GetValue(this));
                }

                return x;
            }
            #endregion

            #region ENUM

            /// <summary>
            /// Type de ligne de l'aide d'installation affichée
            /// </summary>
            public enum TypeLigne {
                detail,
                livraison
            }
            #endregion
        }

        #endregion

        public partial class BonDeTravail {
            #region GET & SET

            #region CLES PRIMAIRES
            public int IdBonDeTravail { get; set; }
            public int IdLivraison { get; set; }
            public int IdDetailInstallation { get; set; }
            public int IdDetailControle { get; set; }
            #endregion

            /// <summary>
            /// Public fields with no database write in this class; they are filled through the
            /// display constructor.
            /// </summary>
            public int IdLigneTransaction;

            public int IdProduit;
            public string Produit;
            public string Description;
            public string UM;
            public decimal Quantite { get; set; }
            /// <summary>
            /// Contient la quantite du bdt precedant si celui-ci a été annuler
            /// </summary>
            public decimal? QuantitePrecedente { get; set; }
            /// <summary>
            /// QteVendue and QteALivrer are not read or set by any member shown here.
            /// QteVendueString displays Quantite instead.
            /// </summary>
            public decimal QteVendue;
            public decimal QteLivre;
            public decimal QteALivrer;
            public string DetailCoupe { get; set; }
            public string Pieces { get; set; }
            #endregion

            public bool Selectionner;

            public BonDeTravail.TypeLigne TypeDeLigne;

            #region CONSTRUCTEUR
            /// <summary>
            /// Leaves every key at 0 and every string null, for callers that fill the members
            /// themselves.
            /// </summary>
            public BonDeTravail() { }

            /// <summary>
            /// Sets only the four keys; the quantities stay 0, so the string properties return
            /// empty.
            /// </summary>
            public BonDeTravail(int idBonTravail, int idLiv, int idDtlIns, int idDtlCtrl) {
                IdBonDeTravail = idBonTravail;
                IdLivraison = idLiv;
                IdDetailInstallation = idDtlIns;
                IdDetailControle = idDtlCtrl;
            }

            /// <summary>
            /// Builds a display line. IdBonDeTravail and IdLivraison stay 0, and QuantitePrecedente
            /// stays null.
            /// </summary>
            public BonDeTravail(int idLigneTransac, int idDtlIns, int idDtlCtrl, int idProd, string prod, string descrip, decimal qte, string um, decimal livrer, TypeLigne type) {
                IdLigneTransaction = idLigneTransac;
                IdDetailInstallation = idDtlIns;
                IdDetailControle = idDtlCtrl;
                IdProduit = idProd;
                this.Produit = prod;
                Description = descrip;
                Quantite = qte;
                UM = um;
                QteLivre = livrer;
                TypeDeLigne = type;
            }
            #endregion

            #region PROPRIETES

            /// <summary>
            /// Quantity still to deliver. With Quantite 10 and QteLivre 4 it is 6; when delivery
            /// exceeds the quantity it goes negative, for example 10 - 12 = -2.
            /// </summary>
            public decimal Balance {
                get { return (Quantite - QteLivre); }
            }

            #region STRING

            public string BalanceString {
                get {
                    // When Quantite is 0 or negative, the text is empty, so lines without a
                    // quantity show blanks. Otherwise the number is formatted by
                    // Methodes.DecimalToString and followed by a space and UM.
                    if (Quantite > 0)
                        return $"{Methodes.DecimalToString(Balance)} {UM}";
                    return string.Empty;
                }
            }

            /// <summary>
            /// Uses Quantite, not the QteVendue field, and returns an empty string under the same
            /// Quantite &gt; 0 guard.
            /// </summary>
            public string QteVendueString {
                get {
                    if (Quantite > 0)
                        return $"{Methodes.DecimalToString(Quantite)} {UM}";
                    return string.Empty;
                }
            }

            /// <summary>
            /// Shows QteLivre, but only when Quantite is positive, so a delivered amount on a
            /// zero-quantity line is not displayed.
            /// </summary>
            public string QteLivreString {
                get {
                    if (Quantite > 0)
                        return $"{Methodes.DecimalToString(QteLivre)} {UM}";
                    return string.Empty;
                }
            }
            #endregion
            #endregion
        }
    }
}
