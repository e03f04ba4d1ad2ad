/*
 * Writes three kinds of transaction sub-records to MySQL: product-set lines, truck inventory
 * headers with their detail lines, and transport settings. Each method binds the object's values
 * as named parameters, sets one SQL text, executes it and then clears the parameters. Overloads
 * that take a database and address build a short-lived Connexion and open and close its connection
 * around that single statement. Overloads that take a MySqlCommand leave the connection to the
 * caller, so that command must already have an open connection. The inventory Detail converts to
 * and from its Interfaces counterpart by copying same-named public properties and fields through
 * reflection.
 */
using System;
using System.Data;
using Interfaces;
using MySqlConnector;
using System.Windows.Forms;
using System.ComponentModel;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class EnsembleProduit
        {
            #region METHODES
            /// <summary>
            /// Inserts this line on its own connection and writes the generated key back onto the
            /// object. Empty strings and a zero price are turned into null first, so the row stores
            /// NULL instead of '' or 0. This changes the object itself: after the call, a Prix that
            /// was 0 reads back as null.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                // Only an exact empty string is replaced. A null value stays null, and
                // whitespace-only text is stored as it is.
                if (this.Description == string.Empty)
                    this.Description = null;

                if (this.Piece == string.Empty)
                    this.Piece = null;

                if (this.Note == string.Empty)
                    this.Note = null;

                // Prix is compared to 0 and then set to null, so it is a nullable number. A real
                // price of 0 can therefore never be stored; it always becomes NULL.
                if (this.Prix == 0)
                    this.Prix = null;

                // The using block disposes the Connexion when the insert finishes, including when
                // ExecuteNonQuery throws. In that case the explicit Close below is skipped.
                using (RENSATIX.Connexion objConnexion = new RENSATIX.Connexion(database, address))
                {
                    // The command comes already tied to the Connexion's connection, which stays
                    // closed until it is opened explicitly below.
                    MySqlCommand objCommand = objConnexion.MySqlCommande;
                    objCommand.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = this.IdTransaction;
                    objCommand.Parameters.Add("@idensemble", MySqlDbType.Int32).Value = this.IdEnsemble;
                    objCommand.Parameters.Add("@quantite", MySqlDbType.Decimal).Value = this.Quantite;
                    objCommand.Parameters.Add("@description", MySqlDbType.String).Value = this.Description;
                    objCommand.Parameters.Add("@piece", MySqlDbType.String).Value = this.Piece;
                    objCommand.Parameters.Add("@note", MySqlDbType.String).Value = this.Note;
                    objCommand.Parameters.Add("@prix", MySqlDbType.Decimal).Value = this.Prix;
                    // VALUES is positional. The leading null lets the auto-increment key be
                    // generated, and the rest must follow the table's column order: description,
                    // note, piece, prix. The order in which parameters were added does not matter,
                    // because they are matched by name.
                    objCommand.CommandText = "insert into transactions_ensemble_produit values(null, @idtransaction,@idensemble,@quantite,@description,@note,@piece,@prix);";

                    objCommand.Connection.Open();
                    objCommand.ExecuteNonQuery();
                    objCommand.Connection.Close();
                    // Clearing leaves the command free for another statement. LastInsertedId was
                    // set by the executed insert, so it can still be read after the parameters are
                    // gone.
                    objCommand.Parameters.Clear();

                    // Storing the new key lets later Update, UpdatePrix and Delete calls on this
                    // same object target the row just created.
                    this.IdTransactionEnsemble = (int)objCommand.LastInsertedId;

                }
            }
            /// <summary>
            /// Same insert, run on a command the caller supplies. The connection is neither opened
            /// nor closed here, so the caller can chain several statements on one connection. If
            /// ExecuteNonQuery throws, Clear is not reached and the parameters stay on the command.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (this.Description == string.Empty)
                    this.Description = null;

                if (this.Piece == string.Empty)
                    this.Piece = null;

                if (this.Note == string.Empty)
                    this.Note = null;

                if (this.Prix == 0)
                    this.Prix = null;

                // IdTransaction and IdEnsemble must already point to existing rows. No check is
                // made here; the database alone decides whether they are accepted.
                commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = this.IdTransaction;
                commande.Parameters.Add("@idensemble", MySqlDbType.Int32).Value = this.IdEnsemble;
                commande.Parameters.Add("@quantite", MySqlDbType.Decimal).Value = this.Quantite;
                commande.Parameters.Add("@description", MySqlDbType.String).Value = this.Description;
                commande.Parameters.Add("@piece", MySqlDbType.String).Value = this.Piece;
                commande.Parameters.Add("@note", MySqlDbType.String).Value = this.Note;
                commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = this.Prix;
                // Positional VALUES with the same column order as the other Insert overload; the
                // two statements must be kept identical.
                commande.CommandText = "insert into transactions_ensemble_produit values(null, @idtransaction,@idensemble,@quantite,@description,@note,@piece,@prix);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                // Reads the key produced by this command's last insert, so no other statement may
                // run on the command between ExecuteNonQuery and this read.
                this.IdTransactionEnsemble = (int)commande.LastInsertedId;
            }
            /// <summary>
            /// Rewrites quantity, description, note, piece and price of the row whose key is
            /// IdTransactionEnsemble. IdTransaction and IdEnsemble are not touched here;
            /// UpdateIdEnsemble changes the set. If no row matches, nothing changes and no error is
            /// raised, because the affected-row count is ignored.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                if (this.Description == string.Empty)
                    this.Description = null;

                if (this.Piece == string.Empty)
                    this.Piece = null;

                if (this.Note == string.Empty)
                    this.Note = null;

                if (this.Prix == 0)
                    this.Prix = null;

                using (RENSATIX.Connexion objConnexion = new RENSATIX.Connexion(database, address))
                {
                    MySqlCommand objCommand = objConnexion.MySqlCommande;

                    // The parameter names here (@qte, @desc, @pieces, @notes) only need to match
                    // this UPDATE text, not the names used by Insert.
                    objCommand.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTransactionEnsemble;
                    objCommand.Parameters.Add("@qte", MySqlDbType.Decimal).Value = this.Quantite;
                    objCommand.Parameters.Add("@desc", MySqlDbType.String).Value = this.Description;
                    objCommand.Parameters.Add("@pieces", MySqlDbType.String).Value = this.Piece;
                    objCommand.Parameters.Add("@notes", MySqlDbType.String).Value = this.Note;
                    objCommand.Parameters.Add("@prix", MySqlDbType.Decimal).Value = this.Prix;
                    // The WHERE clause relies entirely on IdTransactionEnsemble. The object must
                    // therefore have been inserted, or otherwise given its key, before calling
                    // this.
                    objCommand.CommandText = "update transactions_ensemble_produit set quantite = @qte,description = @desc,note = @notes,piece = @pieces,prix = @prix where idtransactions_ensemble = @id;";

                    objCommand.Connection.Open();
                    objCommand.ExecuteNonQuery();
                    objCommand.Connection.Close();
                    objCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same update, run on the caller's open command. Empty strings and a zero price become
            /// NULL exactly as in the connection-owning overload.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                if (this.Description == string.Empty)
                    this.Description = null;

                if (this.Piece == string.Empty)
                    this.Piece = null;

                if (this.Note == string.Empty)
                    this.Note = null;

                if (this.Prix == 0)
                    this.Prix = null;

                // The parameter set must match the UPDATE text below. The Clear call at the end
                // makes sure a leftover @id from this call cannot collide with the next statement
                // on the command.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTransactionEnsemble;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = this.Quantite;
                commande.Parameters.Add("@desc", MySqlDbType.String).Value = this.Description;
                commande.Parameters.Add("@pieces", MySqlDbType.String).Value = this.Piece;
                commande.Parameters.Add("@notes", MySqlDbType.String).Value = this.Note;
                commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = this.Prix;
                commande.CommandText = "update transactions_ensemble_produit set quantite = @qte,description = @desc,note = @notes,piece = @pieces,prix = @prix where idtransactions_ensemble = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Changes only the price column of this line. Example: with Prix = 0 the column
            /// becomes NULL and the object's Prix is null afterwards; with Prix = 12.50 the column
            /// becomes 12.50. Quantity and texts are left as stored.
            /// </summary>
            public void UpdatePrix(string database = null, string address = null)
            {
                if (this.Prix == 0)
                    this.Prix = null;

                using (RENSATIX.Connexion objConnexion = new RENSATIX.Connexion(database, address))
                {
                    MySqlCommand objCommand = objConnexion.MySqlCommande;
                    objCommand.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTransactionEnsemble;
                    objCommand.Parameters.Add("@price", MySqlDbType.Decimal).Value = this.Prix;
                    objCommand.CommandText = "update transactions_ensemble_produit set prix = @price where idtransactions_ensemble = @id;";

                    objCommand.Connection.Open();
                    objCommand.ExecuteNonQuery();
                    objCommand.Connection.Close();

                    objCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Price-only update on a caller-supplied command, with the same zero-to-NULL rule as
            /// UpdatePrix. The connection is not opened or closed here.
            /// </summary>
            public void UpdatePrix2(MySqlCommand commande, string database = null, string address = null)
            {
                if (this.Prix == 0)
                    this.Prix = null;

                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTransactionEnsemble;
                commande.Parameters.Add("@price", MySqlDbType.Decimal).Value = this.Prix;
                commande.CommandText = "update transactions_ensemble_produit set prix = @price where idtransactions_ensemble = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Moves the line to another ensemble by writing only idensemble for this row's key.
            /// Quantity, texts and price in the table stay unchanged.
            /// </summary>
            public void UpdateIdEnsemble(string database = null, string address = null)
            {
                if (this.Description == string.Empty)
                    this.Description = null;

                if (this.Piece == string.Empty)
                    this.Piece = null;

                if (this.Note == string.Empty)
                    this.Note = null;

                using (RENSATIX.Connexion objConnexion = new RENSATIX.Connexion(database, address))
                {
                    MySqlCommand objCommand = objConnexion.MySqlCommande;

                    objCommand.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTransactionEnsemble;
                    objCommand.Parameters.Add("@idens", MySqlDbType.Int32).Value = this.IdEnsemble;
                    // Only @id and @idens are bound, so these two values are the whole effect of
                    // the call on the database.
                    objCommand.CommandText = "update transactions_ensemble_produit set idensemble = @idens where idtransactions_ensemble = @id;";

                    objCommand.Connection.Open();
                    objCommand.ExecuteNonQuery();
                    objCommand.Connection.Close();
                    objCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Removes this line and the transactions_detail rows that reference it, using one
            /// batch of two statements on its own connection. The child rows are deleted before the
            /// line itself.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                if (this.Description == string.Empty)
                    this.Description = null;

                if (this.Piece == string.Empty)
                    this.Piece = null;

                if (this.Note == string.Empty)
                    this.Note = null;

                using (RENSATIX.Connexion objConnexion = new RENSATIX.Connexion(database, address))
                {
                    MySqlCommand objCommand = objConnexion.MySqlCommande;

                    objCommand.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTransactionEnsemble;
                    // Both statements share the single @id parameter, so one binding covers the
                    // whole batch. If the first statement fails, the second is not reached.
                    objCommand.CommandText = @"delete from transactions_detail where idtransactions_ensemble = @id; delete from transactions_ensemble_produit  where idtransactions_ensemble = @id;";
                    objCommand.Connection.Open();
                    objCommand.ExecuteNonQuery();
                    objCommand.Connection.Close();
                    objCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same two-statement delete on the caller's command. Its connection must already be
            /// open.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                if (this.Description == string.Empty)
                    this.Description = null;

                if (this.Piece == string.Empty)
                    this.Piece = null;

                if (this.Note == string.Empty)
                    this.Note = null;

                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTransactionEnsemble;
                // Children first, then the line, exactly as in the connection-owning Delete
                // overload.
                commande.CommandText = @"delete from transactions_detail where idtransactions_ensemble = @id; delete from transactions_ensemble_produit  where idtransactions_ensemble = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion
        }

        /// <summary>
        /// Links an original transaction and a final transaction to a user and a vehicle. Its key
        /// is IdTransactionInvCamion, which Insert fills in. The nested Detail rows point back to
        /// it through the same key.
        /// </summary>
        public class InventaireCamion
        {
            public int IdTransactionInvCamion { get; set; }
            public int IdTransactionOriginale { get; set; }
            public int IdTransactionFinale { get; set; }
            public int IdUsager { get; set; }
            public int IdVehicule { get; set; }

            /// <summary>
            /// All values are taken as given. The key passed in is replaced by Insert, so any
            /// placeholder will do before the first insert.
            /// </summary>
            public InventaireCamion(int idtransacinvcamion, int idtransacoriginale, int idtransacfinale, int idusager, int idvehicule)
            {
                this.IdTransactionInvCamion = idtransacinvcamion;
                this.IdTransactionOriginale = idtransacoriginale;
                this.IdTransactionFinale = idtransacfinale;
                this.IdUsager = idusager;
                this.IdVehicule = idvehicule;
            }

            /// <summary>
            /// Inserts the header with a null key so the database generates one, then copies that
            /// key onto the object for Update, Delete and new Detail rows.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using(Connexion objConnexion = new Connexion(database, address))
                {
                    MySqlCommand objCommand = objConnexion.MySqlCommande;
                    objCommand.Parameters.Add("@idtransactionoriginale", MySqlDbType.Int32).Value = this.IdTransactionOriginale;
                    objCommand.Parameters.Add("@idtransactionfinale", MySqlDbType.Int32).Value = this.IdTransactionFinale;
                    objCommand.Parameters.Add("@idusager", MySqlDbType.Int32).Value = this.IdUsager;
                    objCommand.Parameters.Add("@idvehicule", MySqlDbType.Int32).Value = this.IdVehicule;
                    // Positional VALUES: original transaction, final transaction, user, vehicle,
                    // following the table's column order after the key.
                    objCommand.CommandText = "insert into transactions_inventaire_camion values(null, @idtransactionoriginale,@idtransactionfinale,@idusager,@idvehicule);";

                    objCommand.Connection.Open();
                    objCommand.ExecuteNonQuery();
                    objCommand.Connection.Close();
                    objCommand.Parameters.Clear();
                    // The key is read after Close and Clear; it was recorded when the insert ran.
                    this.IdTransactionInvCamion = (int)objCommand.LastInsertedId;
                }
            }

            /// <summary>
            /// Changes only idtransaction_finale for this header. The original transaction, user
            /// and vehicle keep their stored values.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                using(Connexion objConnexion = new Connexion(database, address))
                {
                    MySqlCommand objCommand = objConnexion.MySqlCommande;
                    objCommand.Parameters.Add("@idtransacinvcamion", MySqlDbType.Int32).Value = this.IdTransactionInvCamion;
                    objCommand.Parameters.Add("@idtransactionfinale", MySqlDbType.Int32).Value = this.IdTransactionFinale;
                    objCommand.CommandText = "update transactions_inventaire_camion set idtransaction_finale = @idtransactionfinale where idtransactions_inventaire_camion = @idtransacinvcamion;";

                    objCommand.Connection.Open();
                    objCommand.ExecuteNonQuery();
                    objCommand.Connection.Close();
                    objCommand.Parameters.Clear();
                }
            }

            public void Delete(string database = null, string address = null)
            {
                using(Connexion objConnexion = new Connexion(database, address))
                {
                    MySqlCommand objCommand = objConnexion.MySqlCommande;

                    objCommand.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTransactionInvCamion;
                    objCommand.CommandText = "delete from transactions_inventaire_camion where idtransactions_inventaire_camion = @id; delete from transactions_inventaire_camion_detail  where idtransactions_inventaire_camion = @id;";
                    objCommand.Connection.Open();
                    objCommand.ExecuteNonQuery();
                    objCommand.Connection.Close();
                    objCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// One line of a truck inventory: a stock item, its quantity and location, an optional
            /// link to a transaction line and a flag telling whether the seller handled it. It
            /// belongs to its header through IdTransactionInvCamion.
            /// </summary>
            public class Detail
            {
                public int IdDetail { get; set; }
                public int IdTransactionInvCamion { get; set; }
                public int IdStock { get; set; }
                public decimal Quantite { get; set; }
                public int IdLocalisation { get; set; }
                public int IdLigneTransaction { get; set; }
                public bool TraiteParVendeur { get; set; }
                /// <summary>
                /// These public fields are never written by Insert or Update. They only travel
                /// through ToInterface and the converting constructor.
                /// </summary>
                public string CodeProduit, Description, ImgDelete, QteUM, DescriptionCategorie;

                public int IdCompteGlVente;

                /// <summary>
                /// Assigns the persisted values only. CodeProduit, Description, ImgDelete, QteUM,
                /// DescriptionCategorie and IdCompteGlVente keep their defaults (null or 0).
                /// </summary>
                public Detail(int iddetail, int idtransacinvcamion, int idstock, decimal qte, int idloc, int idlignetransac, bool traiteparvendeur)
                {
                    this.IdDetail = iddetail;
                    this.IdTransactionInvCamion = idtransacinvcamion;
                    this.IdStock = idstock;
                    this.Quantite = qte;
                    this.IdLocalisation = idloc;
                    this.IdLigneTransaction = idlignetransac;
                    this.TraiteParVendeur = traiteparvendeur;
                }

                /// <summary>
                /// Inserts the detail under its header and stores the generated key in IdDetail.
                /// IdTransactionInvCamion must already hold the header's key, for example after
                /// InventaireCamion.Insert.
                /// </summary>
                public void Insert(string database = null, string address = null)
                {
                    using(Connexion objConnexion = new Connexion(database, address))
                    {
                        MySqlCommand objCommand = objConnexion.MySqlCommande;
                        objCommand.Parameters.Add("@idtransacinvcamion", MySqlDbType.Int32).Value = this.IdTransactionInvCamion;
                        objCommand.Parameters.Add("@idstock", MySqlDbType.Int32).Value = this.IdStock;
                        objCommand.Parameters.Add("@qte", MySqlDbType.Decimal).Value = this.Quantite;
                        objCommand.Parameters.Add("@idloc", MySqlDbType.Int32).Value = this.IdLocalisation;
                        objCommand.Parameters.Add("@idlignetransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                        // The bool is stored as a small integer through Convert.ToInt16: true
                        // gives 1 and false gives 0.
                        objCommand.Parameters.Add("@traite", MySqlDbType.Int16).Value = Convert.ToInt16(this.TraiteParVendeur);
                        // Positional VALUES after the null key: header, stock, quantity, location,
                        // transaction line, treated flag.
                        objCommand.CommandText = "insert into transactions_inventaire_camion_detail values(null,@idtransacinvcamion, @idstock,@qte,@idloc,@idlignetransac,@traite);";

                        objCommand.Connection.Open();
                        objCommand.ExecuteNonQuery();
                        objCommand.Connection.Close();
                        objCommand.Parameters.Clear();
                        this.IdDetail = (int)objCommand.LastInsertedId;
                    }
                }

                /// <summary>
                /// Updates only the linked transaction line and the treated flag of this detail.
                /// Stock, quantity and location keep their stored values.
                /// </summary>
                public void Update(string database = null, string address = null)
                {
                    using(Connexion objConnexion = new Connexion(database, address))
                    {
                        MySqlCommand objCommand = objConnexion.MySqlCommande;

                        objCommand.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdDetail;
                        objCommand.Parameters.Add("@idlignetransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                        objCommand.Parameters.Add("@traite", MySqlDbType.Int16).Value = Convert.ToInt16(this.TraiteParVendeur);
                        objCommand.CommandText = "update transactions_inventaire_camion_detail set idligne_transaction = @idlignetransac,traite_vendeur = @traite where idtransactions_inventaire_camion_detail = @id;";

                        objCommand.Connection.Open();
                        objCommand.ExecuteNonQuery();
                        objCommand.Connection.Close();
                        objCommand.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Same update as Update, run on a caller-supplied command whose connection is
                /// already open, so it can be grouped with other statements.
                /// </summary>
                public void Update2(MySqlCommand commande, string database = null, string address = null)
                {
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdDetail;
                    commande.Parameters.Add("@idlignetransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                    commande.Parameters.Add("@traite", MySqlDbType.Int16).Value = Convert.ToInt16(this.TraiteParVendeur);
                    commande.CommandText = "update transactions_inventaire_camion_detail set idligne_transaction = @idlignetransac,traite_vendeur = @traite where idtransactions_inventaire_camion_detail = @id;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Deletes just this detail row by IdDetail. The header and the other details are
                /// left in place.
                /// </summary>
                public void Delete(string database = null, string address = null)
                {
                    using(Connexion objConnexion = new Connexion(database, address))
                    {
                        MySqlCommand objCommand = objConnexion.MySqlCommande;
                        objCommand.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdDetail;
                        objCommand.CommandText = "delete from transactions_inventaire_camion_detail where idtransactions_inventaire_camion_detail = @id;";
                        objCommand.Connection.Open();
                        objCommand.ExecuteNonQuery();
                        objCommand.Connection.Close();
                        objCommand.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Builds the Interfaces counterpart by reflection. Each public property of the
                /// target is filled from a public property of this object with the same name, and
                /// then public fields are matched the same way. A target member with no same-named
                /// counterpart keeps its default value.
                /// </summary>
                public Interfaces.Entites.Transaction.InventaireCamion.Detail ToInterface()
                {
                    Interfaces.Entites.Transaction.InventaireCamion.Detail objInvCamDet = new Interfaces.Entites.Transaction.InventaireCamion.Detail();

                    foreach (var prop in objInvCamDet.GetType().GetProperties())
                    {
                        var thatProp = this.GetType().GetProperty(prop.Name);
                        // Properties are matched only with properties. If one side declares a name
                        // as a field and the other as a property, that value is not copied.
                        if (thatProp != null) prop.SetValue(objInvCamDet, thatProp.GetValue(this));
                    }

                    foreach (var field in objInvCamDet.GetType().GetFields())
                    {
                        var thatField = this.GetType().GetField(field.Name);
                        // Field values are copied as they are, so the string fields end up shared
                        // between both objects. Reflection's SetValue throws if the field types do
                        // not match.
                        if (thatField != null) field.SetValue(objInvCamDet, thatField.GetValue(this));
                    }

                    return objInvCamDet;
                }

                /// <summary>
                /// constructeur qui peut permettre de convertir une interface en classe Entites
                /// </summary>
                public Detail(Interfaces.Entites.Transaction.InventaireCamion.Detail detail)
                {
                    // Reverse conversion: this object starts with default values, and each public
                    // property of Detail is filled from the incoming object's same-named property
                    // when one exists. A missing counterpart leaves 0, false or null.
                    foreach (var prop in this.GetType().GetProperties())
                    {
                        var thatProp = detail.GetType().GetProperty(prop.Name);
                        if (thatProp != null) prop.SetValue(this, thatProp.GetValue(detail));
                    }

                    // The public fields, such as CodeProduit and IdCompteGlVente, are copied the
                    // same way by name. A null detail argument makes detail.GetType() throw.
                    foreach (var field in this.GetType().GetFields())
                    {
                        var thatField = detail.GetType().GetField(field.Name);
                        if (thatField != null) field.SetValue(this, thatField.GetValue(detail));
                    }
                }


            }
        }

        public partial class Transport
        {
            /// <summary>
            /// IdTransport and IdTransaction have no setter. They are fixed by the constructor, so
            /// an insert cannot write a generated key back onto this object.
            /// </summary>
            public int IdTransport { get; }
            public int IdTransaction { get; }
            public int? IdFournisseur { get; set; }
            public int? IdFrequence { get; set; }
            /// <summary>
            /// The payment mode is nullable and is stored as the integer value of the enum, or as
            /// NULL when it has no value.
            /// </summary>
            public Comptabilite.Client.EntenteTransport.ModeDePaiement? ModePaiement { get; set; }
            public decimal? Charge { get; set; }
            public bool Cueillette { get; set; }

            /// <summary>
            /// These text fields are not written by any method here.
            /// </summary>
            public string Fournisseur, FrequenceFr, FrequenceAn;

            public Transport(int idTransport, int idTransac)
            {
                this.IdTransport = idTransport;
                this.IdTransaction = idTransac;
            }

            /// <summary>
            /// Inserts the transport settings on the caller's command. Before binding, non-positive
            /// supplier, frequency and charge values become null. Example: IdFournisseur 0 becomes
            /// NULL and Charge -5 becomes NULL. A Charge that is already null stays null, because
            /// null &lt;= 0 evaluates to false.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (this.IdFournisseur <= 0)
                    this.IdFournisseur = null;

                if (this.IdFrequence <= 0)
                    this.IdFrequence = null;

                if (this.Charge <= 0)
                    this.Charge = null;

                // The enum is converted to its integer value only when one is present, so a
                // missing mode reaches the database as NULL rather than 0.
                int? mode = null;
                if (this.ModePaiement != null)
                    mode = (int)this.ModePaiement;

                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = this.IdFournisseur;
                commande.Parameters.Add("@idFrequ", MySqlDbType.Int32).Value = this.IdFrequence;
                commande.Parameters.Add("@modePmt", MySqlDbType.Int16).Value = mode;
                commande.Parameters.Add("@charge", MySqlDbType.Decimal).Value = this.Charge;
                // Cueillette is stored as 1 for true and 0 for false.
                commande.Parameters.Add("@cu", MySqlDbType.Int16).Value = Convert.ToInt16(this.Cueillette);
                // Positional VALUES after the null key: transaction, supplier, frequency, payment
                // mode, charge, pickup flag.
                commande.CommandText = "insert into transactions_transport values(null,@idTransac,@idFourn,@idFrequ,@modePmt,@charge,@cu);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Rewrites supplier, frequency, payment mode, charge and pickup for this transport's
            /// key. Unlike Insert, values are sent as they are: an IdFournisseur or Charge of 0 is
            /// written as 0, not NULL.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                int? mode = null;
                if (this.ModePaiement != null)
                    mode = (int)this.ModePaiement;

                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTransport;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = this.IdFournisseur;
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = this.IdFrequence;
                commande.Parameters.Add("@mode", MySqlDbType.Int16).Value = mode;
                // The charge is bound with DbType.Decimal rather than MySqlDbType. It still maps
                // to a decimal parameter.
                commande.Parameters.Add("@charge", DbType.Decimal).Value = this.Charge;
                commande.Parameters.Add("@cu", MySqlDbType.Int16).Value = Convert.ToInt16(this.Cueillette);
                commande.CommandText = "update transactions_transport set idfournisseur = @idFourn, idfrequence = @idEnt, mode_paiement = @mode, charge = @charge, cueillette = @cu where idtransactions_transport = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes the cueillette argument, not the Cueillette property. The object's property
            /// keeps its old value unless the caller also sets it.
            /// </summary>
            public void UpdateCueillette(MySqlCommand commande, bool cueillette)
            {
                commande.Parameters.Add("@cu", MySqlDbType.Int16).Value = Convert.ToInt16(cueillette);
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTransport;
                commande.CommandText = "update transactions_transport set cueillette = @cu where idtransactions_transport = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Sets only the supplier column to the given id. The IdFournisseur property of this
            /// object is not updated.
            /// </summary>
            public void UpdateTransporteur(MySqlCommand commande, int idFournisseur)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTransport;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                commande.CommandText = "update transactions_transport set idfournisseur = @idFourn where idtransactions_transport = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes idEntente into the idfrequence column, the same column that Update fills from
            /// IdFrequence. The IdFrequence property itself is left unchanged.
            /// </summary>
            public void UpdateEntente(MySqlCommand commande, int idEntente)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTransport;
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = idEntente;
                commande.CommandText = "update transactions_transport set idfrequence = @idEnt where idtransactions_transport = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }
    }
}
