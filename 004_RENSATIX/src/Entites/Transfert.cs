/*
 * Maps stock transfers onto MySQL tables: the transfer header, its detail lines, stock links keyed
 * by transaction line or by detail line, and routing batches with their own detail rows. Each
 * nested class holds the ids of one row and binds its fields as named parameters for a single
 * insert, update or delete statement. Most methods come in two forms: one uses the static
 * connection shared by Transfert and every nested class, and the other takes a caller's
 * MySqlCommand and clears its parameters afterwards so that command can be reused. Inserts into
 * tables with a generated key copy LastInsertedId back, so parents are inserted before children
 * needing their id.
 */
using System;

namespace RENSATIX.Entites
{
    public partial class Transfert
    {
        #region Propriétés

        /// <summary>
        /// The constructor and the Insert methods are the only places that assign idTransfert.
        /// idTransaction, numero, idUsager and idStatut have getters only, so only the constructor
        /// sets them, and none of the Update methods writes them.
        /// </summary>
        private int idTransfert, idFournisseurService, idModeLivraison, idTransaction, idUsager, idSuccursaleDepart, idStatut;
        private string numero, commentaire;
        private DateTime date;
        private bool imprime;
        /// <summary>
        /// Static, so every Transfert and every nested-class instance that calls a parameterless
        /// method adds its parameters to this one connection's Commande, rather than to a command
        /// of its own.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Returns whatever id the constructor received until Insert replaces it with the key
        /// generated by the database.
        /// </summary>
        public int IdTransfert { get { return this.idTransfert; } }
        public int IdTransaction { get { return this.idTransaction; } }
        public int IdFournisseurService { get { return this.idFournisseurService; } set { idFournisseurService = value; } }
        public int IdModeLivraison { get { return this.idModeLivraison; } set { this.idModeLivraison = value; } }
        public string Numero { get { return this.numero; } }
        public string Commentaire { get { return this.commentaire; } set { this.commentaire = value; } }
        public DateTime Date { get { return this.date; } set { this.date = value; } }
        public bool Imprime { get { return this.imprime; } set { this.imprime = value; } }
        public int IdUsager { get { return this.idUsager; } }
        public int IdSuccursaleDepart { get { return this.idSuccursaleDepart; } set { idSuccursaleDepart = value; } }
        public int IdStatut { get { return this.idStatut; } }
        #endregion

        #region Constructeurs

        /// <summary>
        /// Sets only the fixed identifiers, number and status. The provider, delivery mode,
        /// comment, date, printed flag and departure branch keep their defaults (0, null,
        /// DateTime.MinValue and false) until they are set through their properties. Insert writes
        /// whatever they hold at the moment it runs, so they must be set before the insert.
        /// </summary>
        public Transfert(int idTransfert, int idTransac, string num, int idUser, int idStatut)
        {
            this.idTransfert = idTransfert;
            this.idTransaction = idTransac;
            this.numero = num;
            this.idUsager = idUser;
            this.idStatut = idStatut;
        }

        #endregion

        #region Méthodes d'instances

        #region Methode avec Command
        /// <summary>
        /// Writes a new transfert row on the shared connection. The first value is null so the
        /// database assigns the key, which is then copied into idTransfert. The value list is
        /// positional, so it must match the table's column order exactly; adding a column means
        /// editing this statement and the one in the overload that takes a command.
        /// </summary>
        public void Insert()
        {
            connexion.Commande.Parameters.Add("@numero", MySqlConnector.MySqlDbType.String).Value = this.numero;
            connexion.Commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = this.date;
            connexion.Commande.Parameters.Add("@idFs", MySqlConnector.MySqlDbType.Int32).Value = this.idFournisseurService;
            connexion.Commande.Parameters.Add("@modeLiv", MySqlConnector.MySqlDbType.Int32).Value = this.idModeLivraison;
            connexion.Commande.Parameters.Add("@comment", MySqlConnector.MySqlDbType.String).Value = this.commentaire;
            // In this statement @idTrans carries idTransaction. In Update the same parameter name
            // carries the transfer's own id.
            connexion.Commande.Parameters.Add("@idTrans", MySqlConnector.MySqlDbType.Int32).Value = this.idTransaction;
            connexion.Commande.Parameters.Add("@imp", MySqlConnector.MySqlDbType.Int16).Value = this.imprime;
            connexion.Commande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = this.idUsager;
            connexion.Commande.Parameters.Add("@depart", MySqlConnector.MySqlDbType.Int32).Value = this.idSuccursaleDepart;
            connexion.Commande.Parameters.Add("@idStatut", MySqlConnector.MySqlDbType.Int32).Value = this.idStatut;

            connexion.Commande.CommandText = "insert into transfert values(null, @numero, @date, @idFs, @modeLiv, @comment, @idTrans, @imp, @idUser, @depart, @idStatut);";

            connexion.ExecuteNonQuery();
            // LastInsertedId is a long. Convert.ToInt32 throws an OverflowException if the
            // generated key is greater than Int32.MaxValue.
            this.idTransfert = Convert.ToInt32(connexion.Commande.LastInsertedId);
        }

        /// <summary>
        /// Same insert as the parameterless overload, but run on the caller's command. The caller
        /// owns that command and its connection.
        /// </summary>
        public void Insert(MySqlConnector.MySqlCommand commande)
        {
            commande.Parameters.Add("@numero", MySqlConnector.MySqlDbType.String).Value = this.numero;
            commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = this.date;
            commande.Parameters.Add("@idFs", MySqlConnector.MySqlDbType.Int32).Value = this.idFournisseurService;
            commande.Parameters.Add("@modeLiv", MySqlConnector.MySqlDbType.Int32).Value = this.idModeLivraison;
            commande.Parameters.Add("@comment", MySqlConnector.MySqlDbType.String).Value = this.commentaire;
            commande.Parameters.Add("@idTrans", MySqlConnector.MySqlDbType.Int32).Value = this.idTransaction;
            commande.Parameters.Add("@imp", MySqlConnector.MySqlDbType.Int16).Value = this.imprime;
            commande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = this.idUsager;
            commande.Parameters.Add("@depart", MySqlConnector.MySqlDbType.Int32).Value = this.idSuccursaleDepart;
            commande.Parameters.Add("@idStatut", MySqlConnector.MySqlDbType.Int32).Value = this.idStatut;

            commande.CommandText = "insert into transfert values(null, @numero, @date, @idFs, @modeLiv, @comment, @idTrans, @imp, @idUser, @depart, @idStatut);";

            commande.ExecuteNonQuery();
            // The id is read before the parameters are cleared. The caller gets back a command
            // with no parameters whose CommandText is still this insert.
            this.idTransfert = Convert.ToInt32(commande.LastInsertedId);
            // Clearing lets the next method that receives this same command add its own parameter
            // names without finding these ones already present.
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Rewrites only the editable columns (date, provider, delivery mode, comment and departure
        /// branch) of the row whose key equals idTransfert. The number, transaction, user, status
        /// and printed flag stay as stored. The object therefore needs its real id, either from the
        /// constructor or from Insert. With idTransfert at 0, the where clause targets key 0.
        /// </summary>
        public void Update()
        {
            // @idTrans is the transfer's own key here, not the transaction id it carries in
            // Insert.
            connexion.Commande.Parameters.Add("@idTrans", MySqlConnector.MySqlDbType.Int32).Value = this.idTransfert;
            connexion.Commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = this.date;
            connexion.Commande.Parameters.Add("@idFs", MySqlConnector.MySqlDbType.Int32).Value = this.idFournisseurService;
            connexion.Commande.Parameters.Add("@modeLiv", MySqlConnector.MySqlDbType.Int32).Value = this.idModeLivraison;
            connexion.Commande.Parameters.Add("@comment", MySqlConnector.MySqlDbType.String).Value = this.commentaire;
            connexion.Commande.Parameters.Add("@depart", MySqlConnector.MySqlDbType.Int32).Value = this.idSuccursaleDepart;

            connexion.Commande.CommandText = "update transfert set date = @date, idfournisseurservice = @idFs, mode_livraison = @modeLiv, commentaire = @comment, idsuccursale_depart = @depart where idtransfert = @idTrans;";

            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Same update as the parameterless overload, run on the caller's command and cleared
        /// afterwards.
        /// </summary>
        public void Update(MySqlConnector.MySqlCommand commande)
        {
            commande.Parameters.Add("@idTrans", MySqlConnector.MySqlDbType.Int32).Value = this.idTransfert;
            commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = this.date;
            commande.Parameters.Add("@idFs", MySqlConnector.MySqlDbType.Int32).Value = this.idFournisseurService;
            commande.Parameters.Add("@modeLiv", MySqlConnector.MySqlDbType.Int32).Value = this.idModeLivraison;
            commande.Parameters.Add("@comment", MySqlConnector.MySqlDbType.String).Value = this.commentaire;
            commande.Parameters.Add("@depart", MySqlConnector.MySqlDbType.Int32).Value = this.idSuccursaleDepart;

            commande.CommandText = "update transfert set date = @date, idfournisseurservice = @idFs, mode_livraison = @modeLiv, commentaire = @comment, idsuccursale_depart = @depart where idtransfert = @idTrans;";

            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Writes only the printed flag, so printing can be recorded without resending the other
        /// columns. Convert.ToInt16 turns true into 1 and false into 0.
        /// </summary>
        public void UpdateImprime()
        {
            connexion.Commande.Parameters.Add("@idTrans", MySqlConnector.MySqlDbType.Int32).Value = this.idTransfert;
            connexion.Commande.Parameters.Add("@imp", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.imprime);

            connexion.Commande.CommandText = "update transfert set imprime = @imp where idtransfert = @idTrans;";

            connexion.ExecuteNonQuery();
        }

        #endregion
        #endregion

        #region Sous classes
        /// <summary>
        /// One line of a transfer: a stock item moving from a departure location and branch to a
        /// destination location and branch, with a sent quantity and a received quantity. Objects
        /// built with the four-id constructor are the ones meant for the insert and update methods.
        /// Objects built with the long constructor carry display text and leave the detail,
        /// transaction-line and stock ids at 0.
        /// </summary>
        public class Detail
        {

            #region Propriétés

            public int Ligne; // Cette propriété servira seulement pour l'affichage dans le GRID
            /// <summary>
            /// idDetail is set by the four-id constructor and replaced by the generated key after
            /// Insert. Every Update, Delete and UpdateStck call selects its row by idDetail.
            /// </summary>
            private int idDetail, idTransfert, idLigneTransaction, idStock, idLocalisationDepart, idLocalisationDestination, idSuccursaleDepart, idSuccursaleDestination;
            private float qteTransfere, qteRecue;
            private bool finale;
            public int IdStatut;
            public string NumeroTransfert; // Ne sert pour l'insertion, uniquement pour l'affichage
            public string SuccursaleDepart;
            public string Produit;
            public string Description;
            public string SuccursaleDestination;
            public string UM;
            public DateTime DateReceptionPrevue;

            /// <summary>
            /// UpdateLocPreparation is the only method here that reads this value, and it turns a 0
            /// into null before writing.
            /// </summary>
            public int? IdLocalisationPreparation { get; set; } // mettre le ? rends l'attribut "nullable". Ne peut pas être null normalement.
            public string Responsable;

            /// <summary>
            /// Names the two kinds of row a list of Detail objects can hold. Only the display
            /// constructor assigns TypeDeLigne, so objects built with the four-id constructor keep
            /// the first value, entete.
            /// </summary>
            public enum TypeLigne
            {
                entete, detail
            }

            public TypeLigne TypeDeLigne;

            public int IdDetail { get { return this.idDetail; } }
            public int IdTransfert { get { return this.idTransfert; } }
            public int IdLigneTransaction { get { return this.idLigneTransaction; } }
            public int Idstock { get { return this.idStock; } set { idStock = value; } }
            public int IdLocalisationDepart { get { return this.idLocalisationDepart; } set { this.idLocalisationDepart = value; } }
            public int IdLocalisationDestination { get { return this.idLocalisationDestination; } set { this.idLocalisationDestination = value; } }
            public int IdSuccursaleDepart { get { return this.idSuccursaleDepart; } set { this.idSuccursaleDepart = value; } }
            public int IdSuccursaleDestination { get { return this.idSuccursaleDestination; } set { this.idSuccursaleDestination = value; } }
            public float QteTransfere { get { return this.qteTransfere; } set { this.qteTransfere = value; } }
            public float QteRecue { get { return this.qteRecue; } set { this.qteRecue = value; } }
            public bool Finale { get { return this.finale; } set { this.finale = value; } }

            #endregion

            #region Constructeurs

            /// <summary>
            /// Locations, branches and the sent quantity must be set through the properties before
            /// Insert. QteRecue starts at 0 and Finale starts at false.
            /// </summary>
            public Detail(int idDetail, int idTransfert, int idLigneTransac, int idStck)
            {
                this.idDetail = idDetail;
                this.idTransfert = idTransfert;
                this.idLigneTransaction = idLigneTransac;
                this.idStock = idStck;
            }

            /// <summary>
            /// Fills display fields only. idDetail, idLigneTransaction, idStock and every location
            /// and branch id stay at 0, so calling Update, Delete or UpdateStck on such an object
            /// would target idtransfert_detail = 0.
            /// </summary>
            public Detail(int idTrans, string numTrans, DateTime dateRec, string succDepart, string prod, string descrip, float qteTrans, float qteRecu, string succDestination, string um, int ligne, string responsable, int idStatut, TypeLigne type)
            {
                this.idTransfert = idTrans;
                this.NumeroTransfert = numTrans;
                this.DateReceptionPrevue = dateRec;
                this.SuccursaleDepart = succDepart;
                this.Produit = prod;
                this.Description = descrip;
                this.qteTransfere = qteTrans;
                this.qteRecue = qteRecu;
                this.SuccursaleDestination = succDestination;
                this.UM = um;
                this.Ligne = ligne;
                this.Responsable = responsable;
                this.IdStatut = idStatut;
                this.TypeDeLigne = type;
            }
            #endregion

            #region Méthodes d'instances

            #region Methode avec Command
            /// <summary>
            /// Creates a transfert_detail row linked to idTransfert, which must already hold the
            /// parent's generated key. QteRecue and Finale are not bound here: the statement ends
            /// with the literals 0, 0 and null. The received quantity and the finale flag are
            /// written later by Update.
            /// </summary>
            public void Insert()
            {
                connexion.Commande.Parameters.Add("@idTrans", MySqlConnector.MySqlDbType.Int32).Value = this.idTransfert;
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = this.idLigneTransaction;
                connexion.Commande.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = this.idStock;
                connexion.Commande.Parameters.Add("@idLocDepart", MySqlConnector.MySqlDbType.Int32).Value = this.idLocalisationDepart;
                connexion.Commande.Parameters.Add("@idLocDesti", MySqlConnector.MySqlDbType.Int32).Value = this.idLocalisationDestination;
                connexion.Commande.Parameters.Add("@idSuccDepart", MySqlConnector.MySqlDbType.Int32).Value = this.idSuccursaleDepart;
                connexion.Commande.Parameters.Add("@idSuccDesti", MySqlConnector.MySqlDbType.Int32).Value = this.idSuccursaleDestination;
                connexion.Commande.Parameters.Add("@qteTrans", MySqlConnector.MySqlDbType.Float).Value = this.qteTransfere;

                // The value list is positional and follows the table's column order. The leading
                // null lets the database generate idtransfert_detail.
                connexion.Commande.CommandText = "insert into transfert_detail values(null, @idTrans, @idLigneTransac, @idStck, @idLocDepart, @idLocDesti, @idSuccDepart, @idSuccDesti, @qteTrans, 0, 0, null);";

                connexion.ExecuteNonQuery();
                // The generated key replaces the id given to the constructor, so a later Update or
                // Delete on this same object finds the new row.
                this.idDetail = Convert.ToInt32(connexion.Commande.LastInsertedId);
            }

            /// <summary>
            /// Same insert as the parameterless overload, run on the caller's command.
            /// </summary>
            public void Insert(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idTrans", MySqlConnector.MySqlDbType.Int32).Value = this.idTransfert;
                commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = this.idLigneTransaction;
                commande.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = this.idStock;
                commande.Parameters.Add("@idLocDepart", MySqlConnector.MySqlDbType.Int32).Value = this.idLocalisationDepart;
                commande.Parameters.Add("@idLocDesti", MySqlConnector.MySqlDbType.Int32).Value = this.idLocalisationDestination;
                commande.Parameters.Add("@idSuccDepart", MySqlConnector.MySqlDbType.Int32).Value = this.idSuccursaleDepart;
                commande.Parameters.Add("@idSuccDesti", MySqlConnector.MySqlDbType.Int32).Value = this.idSuccursaleDestination;
                commande.Parameters.Add("@qteTrans", MySqlConnector.MySqlDbType.Float).Value = this.qteTransfere;

                commande.CommandText = "insert into transfert_detail values(null, @idTrans, @idLigneTransac, @idStck, @idLocDepart, @idLocDesti, @idSuccDepart, @idSuccDesti, @qteTrans, 0, 0, null);";

                commande.ExecuteNonQuery();
                // Clear only empties the parameter list. LastInsertedId comes from the execution
                // that just ran, so reading it after Clear still returns this row's key.
                commande.Parameters.Clear();
                this.idDetail = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Rewrites both locations, both branches, both quantities and the finale flag for the
            /// row idDetail. The transfer, transaction-line and stock ids are left untouched;
            /// UpdateStck changes the stock id. Example: QteTransfere 10, QteRecue 7 and Finale
            /// true store qte_transfere 10, qte_recue 7 and finale 1.
            /// </summary>
            public void Update()
            {
                connexion.Commande.Parameters.Add("@idDtltrans", MySqlConnector.MySqlDbType.Int32).Value = this.idDetail;
                connexion.Commande.Parameters.Add("@idLocDepart", MySqlConnector.MySqlDbType.Int32).Value = this.idLocalisationDepart;
                connexion.Commande.Parameters.Add("@idLocDesti", MySqlConnector.MySqlDbType.Int32).Value = this.idLocalisationDestination;
                connexion.Commande.Parameters.Add("@idSuccDepart", MySqlConnector.MySqlDbType.Int32).Value = this.idSuccursaleDepart;
                connexion.Commande.Parameters.Add("@idSuccDesti", MySqlConnector.MySqlDbType.Int32).Value = this.idSuccursaleDestination;
                connexion.Commande.Parameters.Add("@qteTrans", MySqlConnector.MySqlDbType.Float).Value = this.qteTransfere;
                connexion.Commande.Parameters.Add("@recue", MySqlConnector.MySqlDbType.Float).Value = this.qteRecue;
                // The bool is sent as 1 or 0 through Convert.ToInt16.
                connexion.Commande.Parameters.Add("@final", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.finale);

                connexion.Commande.CommandText = "update transfert_detail set idlocalisation_depart = @idLocDepart, idlocalisation_destination = @idLocDesti, idsuccursale_depart = @idSuccDepart, idsuccursale_destination = @idSuccDesti, qte_transfere = @qteTrans, qte_recue = @recue, finale = @final where idtransfert_detail = @idDtlTrans;";

                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Same update as the parameterless overload, run on the caller's command and cleared
            /// afterwards.
            /// </summary>
            public void Update(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idDtltrans", MySqlConnector.MySqlDbType.Int32).Value = this.idDetail;
                commande.Parameters.Add("@idLocDepart", MySqlConnector.MySqlDbType.Int32).Value = this.idLocalisationDepart;
                commande.Parameters.Add("@idLocDesti", MySqlConnector.MySqlDbType.Int32).Value = this.idLocalisationDestination;
                commande.Parameters.Add("@idSuccDepart", MySqlConnector.MySqlDbType.Int32).Value = this.idSuccursaleDepart;
                commande.Parameters.Add("@idSuccDesti", MySqlConnector.MySqlDbType.Int32).Value = this.idSuccursaleDestination;
                commande.Parameters.Add("@qteTrans", MySqlConnector.MySqlDbType.Float).Value = this.qteTransfere;
                commande.Parameters.Add("@recue", MySqlConnector.MySqlDbType.Float).Value = this.qteRecue;
                commande.Parameters.Add("@final", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.finale);

                commande.CommandText = "update transfert_detail set idlocalisation_depart = @idLocDepart, idlocalisation_destination = @idLocDesti, idsuccursale_depart = @idSuccDepart, idsuccursale_destination = @idSuccDesti, qte_transfere = @qteTrans, qte_recue = @recue, finale = @final where idtransfert_detail = @idDtlTrans;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Deletes only the transfert_detail row whose key is idDetail. Rows in
            /// transfertdirect_stock that use the same detail id are removed through
            /// StockDirect.Delete, not here.
            /// </summary>
            public void Delete()
            {
                connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = this.idDetail;

                connexion.Commande.CommandText = "delete from transfert_detail where idtransfert_detail = @id";

                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Same delete as the parameterless overload, run on the caller's command and cleared
            /// afterwards.
            /// </summary>
            public void Delete(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = this.idDetail;

                commande.CommandText = "delete from transfert_detail where idtransfert_detail = @id";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Changes only the stock id of an existing line. Assign Idstock first and then call
            /// this; the quantities and locations are not resent.
            /// </summary>
            public void UpdateStck()
            {
                connexion.Commande.Parameters.Add("@idDtl", MySqlConnector.MySqlDbType.Int32).Value = this.idDetail;
                connexion.Commande.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = this.idStock;

                connexion.Commande.CommandText = "update transfert_detail set idstock = @idStck where idtransfert_detail = @idDtl;";

                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Same stock update as the parameterless overload, run on the caller's command and
            /// cleared afterwards.
            /// </summary>
            public void UpdateStck(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idDtl", MySqlConnector.MySqlDbType.Int32).Value = this.idDetail;
                commande.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = this.idStock;

                commande.CommandText = "update transfert_detail set idstock = @idStck where idtransfert_detail = @idDtl;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Exists only in the form that takes a command. A value of 0 is treated as no
            /// location. Examples: 0 becomes null on the object itself before binding, so the
            /// parameter carries null; 12 is written as 12; null stays null.
            /// </summary>
            public void UpdateLocPreparation(MySqlConnector.MySqlCommand commande)
            {
                // Controle de sécurité pour éviter que les bobos se rendent à la BD.

                if (this.IdLocalisationPreparation != null && this.IdLocalisationPreparation == 0)
                {
                    this.IdLocalisationPreparation = null;
                }

                // Parameters are added after the 0-to-null step, so the bound value is the one
                // after that step.
                commande.Parameters.Add("@idDtl", MySqlConnector.MySqlDbType.Int32).Value = this.idDetail;
                commande.Parameters.Add("@idloc_preparation", MySqlConnector.MySqlDbType.Int32).Value = IdLocalisationPreparation;

                commande.CommandText = "update transfert_detail set idlocalisation_preparation = @idloc_preparation where idtransfert_detail = @idDtl;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// A row of transfert_stock that ties a transaction line to a stock id and to IdVieuxStock.
        /// The table has no generated key, so Insert reads nothing back, and all three values come
        /// from the constructor.
        /// </summary>
        public class Stock
        {
            #region Propriétés

            private int idLigneTransaction, idStock, idVieuxStock;

            public int IdLigneTransaction { get { return this.idLigneTransaction; } }
            public int IdStock { get { return this.idStock; } }
            public int IdVieuxStock { get { return this.idVieuxStock; } }

            #endregion

            #region Constructeurs

            public Stock(int idLigneTransac, int idStck, int idVieuxStck)
            {
                this.idLigneTransaction = idLigneTransac;
                this.idStock = idStck;
                this.idVieuxStock = idVieuxStck;
            }

            #endregion

            #region Méthodes d'instances

            #region Methode avec Command
            /// <summary>
            /// Three positional values with no null placeholder, so the table must have exactly
            /// these three columns in this order.
            /// </summary>
            public void Insert()
            {
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = this.idLigneTransaction;
                connexion.Commande.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = this.idStock;
                connexion.Commande.Parameters.Add("@idVieuxStck", MySqlConnector.MySqlDbType.Int32).Value = this.idVieuxStock;

                connexion.Commande.CommandText = "insert into transfert_stock values(@idLigneTransac, @idStck, @idVieuxStck);";

                connexion.ExecuteNonQuery();
            }

            public void Insert(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = this.idLigneTransaction;
                commande.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = this.idStock;
                commande.Parameters.Add("@idVieuxStck", MySqlConnector.MySqlDbType.Int32).Value = this.idVieuxStock;

                commande.CommandText = "insert into transfert_stock values(@idLigneTransac, @idStck, @idVieuxStck);";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void Delete()
            {
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = this.idLigneTransaction;

                connexion.Commande.CommandText = "delete from transfert_stock where idlignetransaction = @idLigneTransac;";

                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Same delete as the parameterless overload, run on the caller's command and cleared
            /// afterwards.
            /// </summary>
            public void Delete(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = this.idLigneTransaction;

                commande.CommandText = "delete from transfert_stock where idlignetransaction = @idLigneTransac;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Same shape as Stock, but the link is keyed by a transfer detail line and stored in
        /// transfertdirect_stock.
        /// </summary>
        public class StockDirect
        {
            #region Propriétés

            private int idDtlTransfert, idStock, idVieuxStock;

            public int IdDtlTransfert { get { return this.idDtlTransfert; } }
            public int IdStock { get { return this.idStock; } }
            public int IdVieuxStock { get { return this.idVieuxStock; } }

            #endregion

            #region Constructeurs

            public StockDirect(int idDtltrans, int idStck, int idVieuxStck)
            {
                this.idDtlTransfert = idDtltrans;
                this.idStock = idStck;
                this.idVieuxStock = idVieuxStck;
            }

            #endregion

            #region Méthodes d'instances
            #region Methode avec Command
            /// <summary>
            /// Positional insert of the three constructor values. Nothing is generated or read
            /// back.
            /// </summary>
            public void Insert()
            {
                connexion.Commande.Parameters.Add("@idDtlTrans", MySqlConnector.MySqlDbType.Int32).Value = this.idDtlTransfert;
                connexion.Commande.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = this.idStock;
                connexion.Commande.Parameters.Add("@idVieuxStck", MySqlConnector.MySqlDbType.Int32).Value = this.idVieuxStock;

                connexion.Commande.CommandText = "insert into transfertdirect_stock values(@idDtlTrans, @idStck, @idVieuxStck);";

                connexion.ExecuteNonQuery();
            }

            public void Insert(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idDtlTrans", MySqlConnector.MySqlDbType.Int32).Value = this.idDtlTransfert;
                commande.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = this.idStock;
                commande.Parameters.Add("@idVieuxStck", MySqlConnector.MySqlDbType.Int32).Value = this.idVieuxStock;

                commande.CommandText = "insert into transfertdirect_stock values(@idDtlTrans, @idStck, @idVieuxStck);";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Filters only on the detail id, so it removes every transfertdirect_stock row for
            /// that detail line, whatever their stock ids.
            /// </summary>
            public void Delete()
            {
                connexion.Commande.Parameters.Add("@idDtlTrans", MySqlConnector.MySqlDbType.Int32).Value = this.idDtlTransfert;

                connexion.Commande.CommandText = "delete from transfertdirect_stock where idtransfert_detail = @idDtlTrans;";

                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Same delete as the parameterless overload, run on the caller's command and cleared
            /// afterwards.
            /// </summary>
            public void Delete(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idDtlTrans", MySqlConnector.MySqlDbType.Int32).Value = this.idDtlTransfert;

                commande.CommandText = "delete from transfertdirect_stock where idtransfert_detail = @idDtlTrans;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// Header of a routing batch in transfert_routage, holding its date and user. Unlike the
        /// other classes here, it writes only through a caller-supplied command and never uses the
        /// shared connection.
        /// </summary>
        public class Routage
        {
            #region Propriétés
            public int IdRoutage { get; set; }
            public DateTime DateRoutage { get; set; }
            public int IdUsager { get; set; }

            /// <summary>
            /// Not stored by Insert; it is only used to build NumeroRoutage.
            /// </summary>
            public string NomUsager;
            #endregion
            #region Constructeur
            public Routage(int idroutage, DateTime date, int idusager)
            {
                this.IdRoutage = idroutage;
                this.DateRoutage = date;
                this.IdUsager = idusager;
            }

            /// <summary>
            /// Built on each read from the id and the name. Example: IdRoutage 42 and NomUsager
            /// "ops" give "42 - ops". A null NomUsager gives "42 - ", because string concatenation
            /// treats null as empty.
            /// </summary>
            public string NumeroRoutage
            {
                get
                {
                    return this.IdRoutage.ToString() + " - " + this.NomUsager;
                }
            }

            /// <summary>
            /// The date is bound as DateTime, whereas the transfer header binds its date as Date.
            /// The id passed to the constructor is ignored: the leading null lets the database
            /// assign the key, and IdRoutage is overwritten with it.
            /// </summary>
            public void Insert(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@dateroutage", MySqlConnector.MySqlDbType.DateTime).Value = DateRoutage;
                commande.Parameters.Add("@idusager", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;

                commande.CommandText = "insert into transfert_routage values(null, @dateroutage, @idusager);";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                // Read after Clear; this still works because LastInsertedId comes from the
                // execution, not the parameter list. Copy this value into each
                // Routage.Detail.IdRoutage before inserting the details.
                this.IdRoutage = Convert.ToInt32(commande.LastInsertedId);
            }
            #endregion

            /// <summary>
            /// One row of transfert_routage_detail. It ties a routing batch to a delivery, a
            /// transaction line, a stock location, a transfer detail and a transfer, and holds a
            /// received flag in memory.
            /// </summary>
            public class Detail
            {
                #region Propriété
                public int IdRoutageDetail { get; set; }
                public int IdRoutage { get; set; }
                public int IdLivraison { get; set; }
                public int IdLigneTransaction { get; set; }
                public int IdLocalisationStock { get; set; }
                public int IdTransfertDetail { get; set; }
                public int IdTransfert { get; set; }
                public bool Receptionne { get; set; }

                #endregion

                #region Constructeur
                public Detail(int idroutagedetail, int idroutage, int idliv, int idlignetransac, int idlocstock, int idtransfertdtl, int idtransfert, bool receptionne)
                {
                    this.IdRoutageDetail = idroutagedetail;
                    this.IdRoutage = idroutage;
                    this.IdLivraison = idliv;
                    this.IdLigneTransaction = idlignetransac;
                    this.IdLocalisationStock = idlocstock;
                    this.IdTransfertDetail = idtransfertdtl;
                    this.IdTransfert = idtransfert;
                    this.Receptionne = receptionne;
                }
                #endregion

                #region Méthodes d'instance

                #region Methode avec Command

                /// <summary>
                /// Writes receptionne as the literal 0, whatever the Receptionne property holds, so
                /// every new routing detail starts as not received. The two static
                /// UpdateReceptionne methods change it afterwards. IdRoutage must already hold the
                /// parent batch's generated key.
                /// </summary>
                public void Insert(MySqlConnector.MySqlCommand commande)
                {
                    commande.Parameters.Add("@idroutage", MySqlConnector.MySqlDbType.Int32).Value = this.IdRoutage;
                    commande.Parameters.Add("@idlivraison", MySqlConnector.MySqlDbType.Int32).Value = this.IdLivraison;
                    commande.Parameters.Add("@idlignetransaction", MySqlConnector.MySqlDbType.Int32).Value = this.IdLigneTransaction;
                    commande.Parameters.Add("@idlocstock", MySqlConnector.MySqlDbType.Int32).Value = this.IdLocalisationStock;
                    commande.Parameters.Add("@idtransfertdtl", MySqlConnector.MySqlDbType.Int32).Value = this.IdTransfertDetail;
                    commande.Parameters.Add("@idtransfert", MySqlConnector.MySqlDbType.Int32).Value = this.IdTransfert;

                    commande.CommandText = "insert into transfert_routage_detail values(null, @idroutage, @idlivraison, @idlignetransaction, @idlocstock, @idtransfertdtl, @idtransfert, 0);";

                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                    // Replaces the constructor's IdRoutageDetail with the generated key, so a
                    // later Delete on this same object removes the row just inserted.
                    this.IdRoutageDetail = Convert.ToInt32(commande.LastInsertedId);
                }

                /// <summary>
                /// Deletes one routing detail by its own key; the parent batch row is left in
                /// place.
                /// </summary>
                public void Delete(MySqlConnector.MySqlCommand commande)
                {
                    commande.Parameters.Add("@idroutagedtl", MySqlConnector.MySqlDbType.Int32).Value = this.IdRoutageDetail;

                    commande.CommandText = "delete from transfert_routage_detail where idroutage_detail = @idroutagedtl;";

                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Static, so a row can be marked by its key without building a Detail object.
                /// Example: valeur true writes receptionne = 1 for that one row.
                /// </summary>
                public static void UpdateReceptionne(MySqlConnector.MySqlCommand commande, int iddetail_routage, bool valeur)
                {
                    commande.Parameters.Add("@idroutagedtl", MySqlConnector.MySqlDbType.Int32).Value = iddetail_routage;
                    commande.Parameters.Add("@valeur", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(valeur);
                    commande.CommandText = "update transfert_routage_detail set receptionne = @valeur where idroutage_detail = @idroutagedtl;";

                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Matches on the pair of transaction line and delivery instead of the row key, so
                /// every routing detail with that pair is updated, even across several routing
                /// batches. Zero matches simply changes nothing.
                /// </summary>
                public static void UpdateReceptionne(MySqlConnector.MySqlCommand commande, int idlignetransaction, int idlivraison, bool valeur)
                {
                    commande.Parameters.Add("@idlignetransaction", MySqlConnector.MySqlDbType.Int32).Value = idlignetransaction;
                    commande.Parameters.Add("@idlivraison", MySqlConnector.MySqlDbType.Int32).Value = idlivraison;
                    // Same bool-to-Int16 conversion as the other overload: true is sent as 1 and
                    // false as 0.
                    commande.Parameters.Add("@valeur", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(valeur);
                    commande.CommandText = "update transfert_routage_detail set receptionne = @valeur where idlignetransaction = @idlignetransaction and idlivraison = @idlivraison;";

                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                #endregion
                #endregion
            }
        }

        #endregion
    }
}
