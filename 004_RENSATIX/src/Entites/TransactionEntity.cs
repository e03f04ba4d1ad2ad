/*
 * Maps rows of the payment tables (transactions_paiement, transactions_paiement_detail,
 * transactions_paiement_gl and transactions_paiement_detruit) to objects nested in
 * Transaction.Paiement, and reads or writes them through MySqlConnector commands. Several write
 * methods come in pairs: one builds its own Connexion and opens and closes the connection itself,
 * while the other takes a MySqlCommand whose connection the caller has already opened, so that
 * several statements can run on one connection. Each method adds its own parameters and clears
 * them before returning, so a shared command can be reused by the next call. Detail.Insert stores
 * the generated key in IdDetail, and the Detail update methods filter on IdDetail, so they need
 * the key first. GL keeps a signed amount that SetMontant derives from debit/credit and account
 * category before Insert or Update writes it. ProfitabiliteDetail only holds values and has no
 * logic.
 */
#region ************************ USING ************************
using System;
using MySqlConnector;
using RENSATIX.Comptabilite;
using System.Data;

#endregion


namespace RENSATIX.Entites;

public partial class Transaction 
{
    #region ******************** CLASSE Paiement ********************
    public partial class Paiement
    {
        #region ******************** EXNUM ********************

        /// <summary>
        /// The ordinals are depot 0, paiement 1, remboursement 2, annule 3 and ecartCaisse 4.
        /// UpdateFacture writes the literal 1 into transactions_paiement.type, which is the ordinal
        /// of paiement, so reordering these members changes what such stored numbers mean.
        /// </summary>
        public enum Type { depot, paiement, remboursement, annule, ecartCaisse }
        public enum Module { transaction, echantillon }

        #endregion


        ///         Méthode de la classe

        #region ******************** MÉTHODES ******************** 

        /// <summary>
        /// Vérifier si le line de paiement provient de Shopify.
        /// </summary>
        /// <returns></returns>
        public bool ProvientDeShopify(MySqlCommand commande)
        {
            // Runs on the caller's command and connection, which must already be open. The command
            // must not already hold an @id parameter when this is called, because the method adds
            // one and only clears the parameters after reading.
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdPaiement;
            commande.CommandText = "select shopify_payment from transactions_paiement where idpaiement = @id;";
            // The query matches on the primary key, so it returns at most one row. When no row
            // matches, the method returns false instead of throwing.
            MySqlDataReader lecture = commande.ExecuteReader();

            bool provientDeShopify = false;

            // The flag column is read as a small integer and any non-zero value becomes true. For
            // example, 1 gives true and 0 gives false.
            if (lecture.Read()) provientDeShopify = Convert.ToBoolean(lecture.GetInt16(0));

            // The reader is disposed before returning because MySqlConnector allows only one open
            // reader per connection. An open reader would block the caller's next command on this
            // shared connection.
            lecture.Dispose();
            commande.Parameters.Clear();

            return provientDeShopify;
        }

        /// <summary>
        /// Flags the payment row as reversed (renverser = 1) on the caller's open connection. If no
        /// row has this IdPaiement, nothing changes and no error is raised. The in-memory object is
        /// not modified.
        /// </summary>
        public void RenverserPaiement(MySqlCommand commande)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdPaiement;
            commande.CommandText = "update transactions_paiement set renverser = 1 where idpaiement = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Loads idmode_paiement for this IdPaiement into the IdModePaiement property. It uses the
        /// caller's open command and follows the same add, read, dispose and clear sequence as
        /// ProvientDeShopify.
        /// </summary>
        public void GetIdModePaiement(MySqlCommand commande)
        {
            commande.Parameters.Add("@id", DbType.Int32).Value = IdPaiement;
            commande.CommandText = "select idmode_paiement from transactions_paiement where idpaiement = @id;";
            MySqlDataReader lecture = commande.ExecuteReader();

            // If no row matches, IdModePaiement is left as it was, so the caller cannot tell a
            // missing row from an unchanged value.
            if (lecture.Read()) IdModePaiement = lecture.GetInt32(0);

            lecture.Dispose();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Returns the label in English or French depending on Langue.IsAnglais(). For example,
        /// Type.remboursement gives "Refund" in English and "Remboursement" otherwise.
        /// </summary>
        public static string TypeToString(Type? type)
        {
            // A null type gets its own label ("Sample" / "Échantillon") and is not treated as an
            // error. This is checked before the switch because a null matches none of the cases.
            if (type == null) return Langue.IsAnglais() ? "Sample" : "Échantillon";

            switch (type)
            {
                case Type.depot:
                    return Langue.IsAnglais() ? "Deposit" : "Dépôt";
                case Type.paiement:
                    return Langue.IsAnglais() ? "Payment" : "Paiement";
                case Type.remboursement:
                    return Langue.IsAnglais() ? "Refund" : "Remboursement";
                case Type.annule:
                    return Langue.IsAnglais() ? "Canceled" : "Annulé";
                case Type.ecartCaisse:
                    return Langue.IsAnglais() ? "Balance discrepancy" : "Écart de caisse";
            }
            // Reached only for a numeric value that is not a declared member, such as (Type)9. It
            // returns an empty string rather than throwing.
            return string.Empty;
        }

        #endregion ******************** MÉTHODES ******************** 


        #region ******************** CLASSE Detail ********************
        public partial class Detail
        {
            ///         Construction de la classe

            #region ******************** PROPRIÉTÉS ********************

            /// <summary>
            /// Sert à récupérer la valeur de l'id de la ligne detail de
            /// transaction_paiement.
            /// </summary>
            public int IdDetail { get; set; }

            /// <summary>
            /// Sert à récupérer la valeur de l'id du paiement associé au
            /// détail payé.
            /// </summary>
            public int IdPaiement { get; }

            /// <summary>
            /// Sert à récupérer la valeur de l'id de la transaction, si un
            /// paiement est fait sur une transaction (facture ou soumission).
            /// </summary>
            public int? IdTransaction { get; set; }

            /// <summary>
            /// Sert à récupérer la valeur de l'id de transaciton, si un paiement
            /// est fait pour une transaction qui n'a pas encore été transformé
            /// en facture dans Acomba.
            /// </summary>
            public int? IdFacture { get; set; }

            /// <summary>
            /// Sert à récupérer la valeur de l'id du client, si le paiement est
            /// fait pour un client.
            /// </summary>
            public int? IdInscriptionClient { get; set; }

            /// <summary>
            /// Sert à récupérer le montant qui a été payé.
            /// </summary>
            public decimal Montant { get; set; }

            /// <summary>
            /// Contient le montant de l'escompte, s'il y a lieu.
            /// </summary>
            public decimal? Escompte { get; set; }

            /// <summary>
            /// Contient le numéro acomba de la facture qui a été payée.
            /// </summary>
            public string NumeroAcomba { get; set; }

            /// <summary>
            /// Contient le montant utilisé d'un compte client.
            /// </summary>
            public decimal? UsedAmount { get; set; }

            /// <summary>
            /// A public field, not a property. The constructor does not set it and the Insert and
            /// Update methods do not write it, so it stays null unless a caller assigns it.
            /// </summary>
            public decimal? ExchangeRateFacture;

            #endregion ******************** PROPRIÉTÉS ********************


            #region ******************** CONSTRUCTEUR ********************

            /// <summary>
            /// Copies the arguments as given, with no validation. Zero or blank values are turned
            /// into nulls only later, in Insert. For a row that is not stored yet, idDtl is
            /// replaced by the generated key after Insert.
            /// </summary>
            public Detail(int idDtl, int idPaiement, int? idTransac, int? idFacture, int? idInsClient, decimal mtn, decimal? esc, string numAcomba, decimal? usedAmt)
            {
                IdDetail = idDtl;
                IdPaiement = idPaiement;
                IdTransaction = idTransac;
                IdFacture = idFacture;
                IdInscriptionClient = idInsClient;
                Montant = mtn;
                Escompte = esc;
                NumeroAcomba = numAcomba;
                UsedAmount = usedAmt;
            }

            #endregion ******************** CONSTRUCTEUR ********************


            ///         Méthodes de la classe

            #region ******************** INSERTION ********************

            /// <summary>
            /// Insère le détail du paiement. Pose le nécessaire pour ouvrir la
            /// connection à la bd.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                #region ***** Nulls *****
                // Turns "absent" values into nulls before binding, and the property itself is
                // changed so the object matches what was written. For example, IdFacture = 0
                // becomes null and Escompte = 0 becomes null. A property that is already null
                // stays null, because null <= 0 is false for nullable ints.
                if (IdTransaction <= 0) IdTransaction = null;
                if (IdFacture <= 0) IdFacture = null;
                if (IdInscriptionClient <= 0) IdInscriptionClient = null;
                if (Escompte == 0) Escompte = null;
                if (string.IsNullOrWhiteSpace(NumeroAcomba)) NumeroAcomba = null;
                #endregion

                // Opens a connection of its own for this one insert, built from the optional
                // database and address arguments, and disposes it when the block ends.
                using (Connexion connexion = new Connexion(database, address))
                {
                    /// <remarks>
                    /// Insertion dans transactions_paiement_detail
                    /// </remarks>
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idPaiement", MySqlDbType.Int32).Value = IdPaiement;
                    commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                    commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInscriptionClient;
                    commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                    commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;
                    commande.Parameters.Add("@numAcom", MySqlDbType.String).Value = NumeroAcomba;
                    // The VALUES list is positional, with no column list. Its order must match the
                    // column order of transactions_paiement_detail exactly. The first null lets
                    // the table generate the key, and the last column is always inserted as null.
                    // UsedAmount is not written here.
                    commande.CommandText = "insert into transactions_paiement_detail " +
                                                   "values(null, @idPaiement, @idTransac, @idFact, @idIns, " +
                                                            "@mtn, @esc, @numAcom, null);";
                    // The connection is opened only after all parameters are bound and closed
                    // right after reading the key. LastInsertedId belongs to the command that ran
                    // the insert, so it must be read before that command runs another statement.
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();

                    ///     Insertion de la clé primaire dans la propriété 
                    IdDetail = Convert.ToInt32(commande.LastInsertedId);

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Insère le détail du paiement en utilisant la commande
            /// fait dans une classe externe. 
            /// </summary>
            /// <param name="commande">Commande mariadb.</param>
            public void Insert(MySqlCommand commande, string database = null, string address = null)
            {
                #region ***** Nulls *****
                // Applies the same null rules as the other Insert. This overload never opens,
                // closes or disposes anything: the caller's command must already have an open
                // connection, and the database and address arguments are not used in its body.
                if (IdTransaction <= 0) IdTransaction = null;
                if (IdFacture <= 0) IdFacture = null;
                if (IdInscriptionClient <= 0) IdInscriptionClient = null;
                if (Escompte == 0) Escompte = null;
                if (string.IsNullOrWhiteSpace(NumeroAcomba)) NumeroAcomba = null;
                #endregion

                /// <remarks>
                /// Insertion dans transactions_paiement_detail
                /// </remarks>
                commande.Parameters.Add("@idPaiement", MySqlDbType.Int32).Value = IdPaiement;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInscriptionClient;
                commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;
                commande.Parameters.Add("@numAcom", MySqlDbType.String).Value = NumeroAcomba;
                commande.CommandText = "insert into transactions_paiement_detail " +
                                              "values(null, @idPaiement, @idTransac, @idFact, @idIns, " +
                                                            "@mtn, @esc, @numAcom, null);";
                // LastInsertedId is read after Parameters.Clear(), which is fine because clearing
                // parameters does not reset the id returned by the last executed statement.
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                ///     Insertion de la clé primaire dans la propriété 
                IdDetail = Convert.ToInt32(commande.LastInsertedId);
            }

            #endregion ******************** INSERTION ********************


            #region ******************** UPDATE ********************
            /// <summary>
            /// Updatae l'id facture et l'id client
            /// </summary>
            public void UpdateFacture(int idFact, int idIns, string database = null, string address = null)
            {
                // Sets idfacture on this detail row, using the IdDetail key. It then sets the
                // parent payment's type to 1 (Type.paiement) through a join from that detail row.
                // For example, idFact = 42 and idIns = 7 writes both columns, while idIns = 0
                // writes only idfacture and leaves the client column as it is. The in-memory
                // IdFacture and IdInscriptionClient are not updated.
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdDetail;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;
                    commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = idIns;
                    // Both branches bind @idIns, but only the first statement refers to it. The
                    // second branch leaves that parameter unused, which is harmless.
                    if (idIns > 0)
                        commande.CommandText = "update transactions_paiement_detail set idfacture = @idFact, idinscription_client = @idIns " +
                                                "where idtransactions_paiement_detail = @id; " +
                                                "update transactions_paiement as p " +
                                                "join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement " +
                                                "and dtl.idtransactions_paiement_detail = @id set p.type = 1;";
                    else
                        commande.CommandText = "update transactions_paiement_detail set idfacture = @idFact " +
                                                "where idtransactions_paiement_detail = @id; " +
                                                "update transactions_paiement as p " +
                                                "join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement " +
                                                "and dtl.idtransactions_paiement_detail = @id set p.type = 1;";

                    // Both statements run in one ExecuteNonQuery call on the same open connection.
                    // The type update joins on the detail key, so it affects only the payment that
                    // owns this detail.
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Updatae l'id facture et l'id client
            /// avec un commandeSql
            /// </summary>
            public void UpdateFacture(MySqlCommand commande, int idFact, int idIns)
            {
                // Same two statements as the other UpdateFacture, but on the caller's open
                // command. The caller can group it with other statements on that connection
                // without reopening it.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdDetail;
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;
                commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = idIns;
                if (idIns > 0)
                    commande.CommandText = "update transactions_paiement_detail set idfacture = @idFact, " +
                                            "idinscription_client = @idIns where idtransactions_paiement_detail = @id; " +
                                            "update transactions_paiement as p " +
                                            "join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement " +
                                            "and dtl.idtransactions_paiement_detail = @id set p.type = 1;";
                else
                    commande.CommandText = "update transactions_paiement_detail set idfacture = @idFact " +
                                            "where idtransactions_paiement_detail = @id; " +
                                            "update transactions_paiement as p " +
                                            "join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement " +
                                            "and dtl.idtransactions_paiement_detail = @id set p.type = 1;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

            }
            /// <summary>
            /// Modifie le montant associé à une ligne transactions_details sélectionner.
            /// </summary>
            public void UpdateMontant(string database = null, string address = null)
            {
                // Writes the current Montant property, not an argument, so callers must assign
                // Montant before calling. IdDetail must hold the stored key, otherwise no row is
                // updated.
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                    commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                    commande.CommandText = "update transactions_paiement_detail set montant = @mtn where idtransactions_paiement_detail = @idDtl;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Modifie le montant associé à une ligne transactions_details sélectionner avec un mysqlcommand.
            /// </summary>
            public void UpdateMontant(MySqlCommand commande)
            {
                // Same update on the caller's open command. The parameters are cleared afterwards
                // so the command can be reused.
                commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                commande.CommandText = "update transactions_paiement_detail set montant = @mtn where idtransactions_paiement_detail = @idDtl;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Modifie le montant associé à une used amount d'un compte client.
            /// </summary>
            public void UpdateUsedAmount(decimal used_amount)
            {
                // Stores the used_amount argument in the row keyed by IdDetail, with a default
                // Connexion (no database or address). The UsedAmount property is left unchanged,
                // so the object and the row can differ after this call.
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdDetail;
                    commande.Parameters.Add("@usedAmt", MySqlDbType.Decimal).Value = used_amount;
                    commande.CommandText = "update transactions_paiement_detail set used_amount = @usedAmt where idtransactions_paiement_detail = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Update le id de transaction associé au numéro facture
            /// </summary>
            public void UpdateIdTransactionIdFacture(int idTransaction, int idFacture)
            {
                // Overwrites both idtransaction and idfacture for this detail row with the
                // arguments, using a default Connexion. It does not apply the Insert null rules,
                // so passing 0 stores 0, and the in-memory IdTransaction and IdFacture are not
                // updated.
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                    commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                    commande.Parameters.Add("@idFacture", MySqlDbType.Int32).Value = idFacture;
                    commande.CommandText = "update transactions_paiement_detail set idtransaction = @idTransac, " +
                                                    "idfacture = @idFacture " +
                                            "where idtransactions_paiement_detail = @idDtl;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            #endregion ******************** UPDATE ********************

            public bool Exist()
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    // SQL "=" never matches NULL, so a null IdTransaction, IdFacture or
                    // NumeroAcomba makes the query find no row and Exist returns false.
                    commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                    commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                    commande.Parameters.Add("@acom", MySqlDbType.String).Value = NumeroAcomba;
                    commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = Escompte;

                    ///         Requête de base
                    commande.CommandText = "select dtl.idpaiement from transactions_paiement_detail as dtl " +
                                                    "join transactions_paiement as pmt on pmt.idpaiement = dtl.idpaiement and pmt.annule is null " +
                                           "where dtl.idtransaction = @idTransac and dtl.idfacture = @idFact " +
                                                    "and dtl.montant = @mtn and dtl.numero_acomba = @acom /*and dtl.escompte = @esc*/;";

                    commande.Connection.Open();

                    MySqlDataReader lecture = commande.ExecuteReader();
                    // Only HasRows is used; no values are read. The result is captured before the
                    // connection is closed and the Connexion is disposed.
                    bool exists = lecture.HasRows;

                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    return exists;
                }
            }

        }
        #endregion ******************** CLASSE Detail ********************

        #region ******************** CLASSE GL ********************
        /// <summary>
        /// One accounting line (GL) tied to a payment and to one of its details, stored in
        /// transactions_paiement_gl. Its amount is kept private and signed. SetMontant decides the
        /// sign and GetMontant returns it either signed or as an absolute value.
        /// </summary>
        public class GL
        {
            ///         Construction de la classe

            #region ******************** PROPRIÉTÉS ********************

            /// <summary>
            /// Sert à conserver les données de la clé primaire de la table
            /// transactions_paiement_gl dans le champ IdTransactions_paiement_gl.
            /// </summary>
            public int IdGL { get; }

            /// <summary>
            /// Key of the owning transactions_paiement row, written as the second column on insert.
            /// </summary>
            public int IdPaiement { get; }

            /// <summary>
            /// Key of the transactions_paiement_detail row this line belongs to, for example the
            /// IdDetail obtained after Detail.Insert.
            /// </summary>
            public int IdPaiementDetail { get; }

            /// <summary>
            /// Sert à conserver la valeur du compte comptable de la table
            /// transaction_paiement_gl. champ nommer "idcompte".
            /// </summary>
            public int IdCompte { get; }

            /// <summary>
            /// Sert à conserver l'ordre vers lequel les items seront imprimé sur
            /// le journal d'écriture comptable.
            /// </summary>
            public int Ordre { get; }

            /// <summary>
            /// Sert à conserver le montant du compte comptable GL qui devra
            /// s'ajustée dans l'écriture comptable, basé sur le montant payé par
            /// le clent. 
            /// </summary>
            private decimal montant;

            /// <summary>
            /// Sert à conserver l'état du champ débit/crédit. Sera intégré dans
            /// les données de la table transaction_paiement_gl champ
            /// "debit_credit".
            /// </summary>
            public Comptabilite.EcritureComptable.Detail.DebitCredit EcritureDebitCredit { get; }

            /// <summary>
            /// Written as 0 or 1 in the last column on insert, through Convert.ToInt16 of the bool.
            /// </summary>
            public bool CompteControle { get; }

            #endregion ******************** PROPRIÉTÉS ********************


            #region ******************** CONSTRUCTEUR ********************

            /// <summary>
            /// Takes mtn as given, with no sign rule. Call SetMontant afterwards to get an amount
            /// signed by debit/credit and account category.
            /// </summary>
            public GL(int idGl, int idPmt, int idPmtDtl, int idCompte, int ordre, decimal mtn, Comptabilite.EcritureComptable.Detail.DebitCredit dbtcdt, bool compteCtrl)
            {
                IdGL = idGl;
                IdPaiement = idPmt;
                IdPaiementDetail = idPmtDtl;
                IdCompte = idCompte;
                Ordre = ordre;
                montant = mtn;
                EcritureDebitCredit = dbtcdt;
                CompteControle = compteCtrl;
            }

            #endregion ******************** CONSTRUCTEUR ********************


            ///         Méthodes de la classe

            #region ******************** INSERTION ********************

            /// <summary>
            /// Insère la ligne GL du paiement. Pose le nécessaire pour ouvrir la
            /// connection à la bd.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                // Inserts the line with its own connection. Unlike Detail.Insert, it does not read
                // LastInsertedId, so IdGL keeps the value given to the constructor.
                using (Connexion connexion = new Connexion(database, address))
                {
                    /// <remarks>
                    /// Insertion dans transactions_paiement_gl
                    /// </remarks>
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;
                    commande.Parameters.Add("@idPmtDtl", MySqlDbType.Int32).Value = IdPaiementDetail;
                    commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompte;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                    commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                    // The debit/credit enum is stored as its integer value, so the enum order must
                    // match the stored codes.
                    commande.Parameters.Add("@dbtcdt", MySqlDbType.Int16).Value = (int)EcritureDebitCredit;
                    commande.Parameters.Add("@compteCtrl", MySqlDbType.Int16).Value = Convert.ToInt16(CompteControle);
                    commande.CommandText = "insert into transactions_paiement_gl " +
                                            "values(null, @idPmt, @idPmtDtl, @idCompte, @ordre, @mtn, @dbtcdt, @compteCtrl);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Same positional insert on the caller's already open command. It is useful to write
            /// all GL lines of a payment on one connection.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                /// <remarks>
                /// Insertion dans transactions_paiement_gl
                /// </remarks>
                commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;
                commande.Parameters.Add("@idPmtDtl", MySqlDbType.Int32).Value = IdPaiementDetail;
                commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompte;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                commande.Parameters.Add("@dbtcdt", MySqlDbType.Int16).Value = (int)EcritureDebitCredit;
                commande.Parameters.Add("@compteCtrl", MySqlDbType.Int16).Value = Convert.ToInt16(CompteControle);
                commande.CommandText = "insert into transactions_paiement_gl " +
                                        "values(null, @idPmt, @idPmtDtl, @idCompte, @ordre, @mtn, @dbtcdt, @compteCtrl);";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            #endregion ******************** INSERTION ********************


            #region ******************** MÉTHODES ********************

            /// <summary>
            /// With pos = true, returns the absolute value, for example -25 gives 25. With pos =
            /// false, it returns the signed stored value, for example -25.
            /// </summary>
            public decimal GetMontant(bool pos)
            {
                if (pos) return Math.Abs(montant);
                else return montant;
            }

            /// <summary>
            /// Signs the amount: it is positive when the side matches the account's normal balance
            /// and negative otherwise. Debits are normal for actif and depenses, and credits for
            /// capitaux, passif and revenus. For example, a debit of 100 to a revenus account gives
            /// -100, a credit of 100 to it gives 100, and a debit of -30 to an actif account gives
            /// 30. It does not change EcritureDebitCredit.
            /// </summary>
            public void SetMontant(decimal mtn, Comptabilite.EcritureComptable.Detail.DebitCredit debitcredit, Comptabilite.CompteGL.Categorie categorie)
            {
                if (debitcredit == Comptabilite.EcritureComptable.Detail.DebitCredit.debit)
                {
                    // For a debit on another category, the value is forced to be negative or zero:
                    // a positive mtn is negated and a zero or negative mtn is kept as is.
                    if (categorie == Comptabilite.CompteGL.Categorie.actif
                        || categorie == Comptabilite.CompteGL.Categorie.depenses)
                        montant = Math.Abs(mtn);
                    else if (mtn > 0) montant = mtn * -1;
                    else montant = mtn;
                }
                else if (debitcredit == Comptabilite.EcritureComptable.Detail.DebitCredit.credit)
                {
                    // For a credit on another category, such as actif, the value is forced to be
                    // negative or zero. For example, a credit of 50 gives -50.
                    if (categorie == Comptabilite.CompteGL.Categorie.capitaux
                        || categorie == Comptabilite.CompteGL.Categorie.passif
                        || categorie == Comptabilite.CompteGL.Categorie.revenus)
                            montant = Math.Abs(mtn);
                    else if (mtn > 0) montant = mtn * -1;
                    else montant = mtn;
                }
            }

            #endregion ******************** MÉTHODES ********************

            #region ******************** UPDATE ********************
            /// <summary>
            /// Rewrites the account, the debit/credit code and the current montant of the row keyed
            /// by IdGL, with a default Connexion. It is typically preceded by SetMontant. The
            /// IdCompte and EcritureDebitCredit properties are get-only and keep their old values
            /// in memory.
            /// </summary>
            public void Update(int idCompte, Comptabilite.EcritureComptable.Detail.DebitCredit dbt_cdt)
            {
                using (Connexion connexion = new Connexion())
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdGL;
                    commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = idCompte;
                    commande.Parameters.Add("@dbt_cdt", MySqlDbType.Int16).Value = (int)dbt_cdt;
                    commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                    commande.CommandText = "update transactions_paiement_gl " +
                                            "set idcompte = @idCompte, montant = @mtn, " +
                                                    "debit_credit = @dbt_cdt " +
                                            "where idtransactions_paiement_gl = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Same update on the caller's open command. IdGL must be the stored key, which Insert
            /// does not fill, so it has to come from the constructor.
            /// </summary>
            public void Update(MySqlCommand commande, int idCompte, Comptabilite.EcritureComptable.Detail.DebitCredit dbt_cdt)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdGL;
                commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = idCompte;
                commande.Parameters.Add("@dbt_cdt", MySqlDbType.Int16).Value = (int)dbt_cdt;
                commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                commande.CommandText = "update transactions_paiement_gl " +
                                        "set idcompte = @idCompte, montant = @mtn, " +
                                                "debit_credit = @dbt_cdt " +
                                        "where idtransactions_paiement_gl = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion UPDATE
        }
        #endregion GL

        #region ****************** CLASSE Détruit ******************
        /// <summary>
        /// Classe qui sert dans le cas de l'annulation de transaction à entrer
        /// les paiements d'un client dont la transaction a été annulée ou effacée.
        /// </summary>
        public class Detruit
        {
            #region ******************** PROPRIÉTÉS ********************

            /// <summary>
            /// These get-only values are set only by the first constructor. The display constructor
            /// leaves them at 0, null or false.
            /// </summary>
            public int IdPaiementDetruit { get; }

            public int IdTransaction { get; }

            public int? IdFacture { get; set; }

            public decimal Montant { get; }

            public bool Traite { get; }

            #endregion ******************** PROPRIÉTÉS ********************


            /// <summary>
            /// Information du paiement associé à la ligne dans le tableau transaction_paiement_detail.
            /// </summary>
            public string NoClient;
            /// <summary>
            /// These display fields are set only by the second constructor and are not written by
            /// Insert.
            /// </summary>
            public string NomClient;
            public string RaisonAnnulation;
            public string Facture;
            public int Reference;


            #region ******************** CONSTRUCTEUR ********************

            /// <summary>
            /// Builds a destroyed-payment row from stored values. Insert uses only IdTransaction,
            /// IdFacture, Montant and Traite.
            /// </summary>
            public Detruit(int idPmtDetruit, int idTransac, int? idFact, decimal mtn, bool traite)
            {
                IdPaiementDetruit = idPmtDetruit;
                IdTransaction = idTransac;
                IdFacture = idFact;
                Montant = mtn;
                Traite = traite;
            }

            /// <summary>
            /// Builds a display entry for a customer payment whose transaction was canceled or
            /// deleted. IdTransaction stays 0 and Traite stays false, so calling Insert on such an
            /// object would store those defaults.
            /// </summary>
            public Detruit(string noClient, string nomClient, string fact,
                    decimal mtn, string annulation, int reference)
            {
                NoClient = noClient;
                NomClient = nomClient;
                Facture = fact;
                Montant = mtn;
                RaisonAnnulation = annulation;
                Reference = reference;
            }

            #endregion ******************** CONSTRUCTEUR ********************

            #region ******************** INSERTION ********************

            /// <summary>
            /// Insère le paiement détruit dans transactions_paiement_detruit.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                #region ***** Nulls *****
                // IdFacture of 0 or less becomes null before insert, matching the null rules in
                // Detail.Insert.
                if (IdFacture <= 0) IdFacture = null;
                #endregion

                using (Connexion connexion = new Connexion(database, address))
                {
                    /// <remarks>
                    /// Insertion dans transactions_paiement_detruit
                    /// </remarks>
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                    commande.Parameters.Add("@Mtn", MySqlDbType.Decimal).Value = Montant;
                    // Traite is already a bool, and it is bound to a small-integer column. The
                    // first value is null, so the key is generated by the table, and no key is
                    // read back after the insert.
                    commande.Parameters.Add("@traite", MySqlDbType.Int16).Value = Convert.ToBoolean(Traite);
                    commande.CommandText = "insert into transactions_paiement_detruit values(null, @idTransac, @idFact, @Mtn, @traite);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            #endregion ******************** INSERTION ********************
        }
        #endregion CLASSE Detruit
    }
    #endregion ******************** CLASSE Paiement ********************
    
    #region CLASSE PROFITABILITE
    /// <summary>
    /// Classe qui pemet à calculer la profitabilité.
    /// Regroupe toutes les données pour chaque ligne avec l'ensemble
    /// </summary>
    public partial class ProfitabiliteDetail
    {
        /// <summary>
        /// Public fields with no behavior. Unassigned ones keep their defaults (0, null or false),
        /// so a consumer cannot tell "zero" from "not loaded" for the non-nullable numbers.
        /// </summary>
        public int IdLigneTransaction;
        public int IdProduit;
        public int IdStock;
        public int IdGroupe;
        public int IdFacture;
        public int IdCategorie;
        public int IdInstallationDetaille;
        public int? Ligne;
        public string Description;
        public string UM;
        public decimal QteVendue;
        public decimal Cout;
        public decimal Provision;
        public decimal Escompte;
        public decimal Prix;
        public decimal PrixModifiable;
        public decimal CoutantFacture;
        public decimal VendantFacture;
        public decimal PrixDetailStock;
        public decimal MtnPayeFourn;
        /// <summary>
        /// These budget-related values are nullable, unlike the cost and price fields above, so
        /// null stays distinct from 0.
        /// </summary>
        public decimal? Budget;
        public decimal? Octroye;
        public decimal? OctroyePaye;
        public decimal? OctroyeEngage;
        public Detail.TypeDeLigne TypeLigne;
        public bool Modifie;
        public bool Selectionner;
        public bool EnsembleGele;
        public bool CoutGeler;
        public bool EstUneDepense;

        /// <summary>
        /// Together with LigneEnsemble, these link a line to its group (ensemble).
        /// IdTransactionEnsemble is nullable, so a line without a group can keep it null.
        /// </summary>
        public int? IdTransactionEnsemble;
        public string LigneEnsemble;
    }
    #endregion CLASSE PROFITABILITE
}
